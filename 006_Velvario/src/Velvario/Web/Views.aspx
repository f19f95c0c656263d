<%@ Page Language="c#" AutoEventWireup="true" Inherits="Velvario.Web.Views" EnableSessionState="True" %>
<%@ Reference Page="~/Open.aspx" %>
<%@ Register TagPrefix="uc1" TagName="ViewBar" Src="Utils/ViewBar.ascx" %>
<html xmlns="http://www.w3.org/1999/xhtml">

<head>
	<title><%=title%></title>
	<meta name="GENERATOR" content="Microsoft Visual Studio .NET 7.1" />
	<link rel="stylesheet" type="text/css" href="<%=Session["sThemePath"]%>theme.css" />
	<link rel="stylesheet" type="text/css" href="<%=Session["sThemePath"]%>epc.css" />
	<link rel="stylesheet" type="text/css" href="<%=Session["sThemePath"]%>theme_xp.css">
	<style type="text/css">
	    .CoverDiv[class]{background-image:url(<%=Session["sThemePath"]%>div_semitransparent.png');
    }
    .CoverDiv[class]{background-image:url(<%=Session["sThemePath"]%>div_semitransparent.png';
    }
</style>
	<script language="javascript" src="scripts/jquery.min.js"></script>
	<script language="javascript" src="scripts/default.js"></script>
	<script language="JavaScript" type="text/javascript" src="scripts/animframes.js"></script>
	<script language="javascript" src="jsmenu.aspx?mppfile=<%=HttpUtility.UrlEncode(mppfile)%>"></script>
	<iframe name="frmOpen" src="Open.aspx?lang=<%=DefaultLanguage%>&mppfile=<%=mppfile%>" style="height:0;width:0;border-width:0px;" border="0" frameborder="0" framespacing="0" scrolling="no" noresize='noresize' hspace='0' vspace='0' marginwidth='0' marginheight='0'></iframe>
	<script language="javascript" type="text/javascript">
		mppf = '<%=strEscapedFileName%>'; 
		<%=pass%>;
		// global variables (used when the user changes the zoom factor) 
		ZoomingForm = false;
		ColumnsForm = false;
		LastView = '<%=defaultView%>';
		LastLowerView = '<%=defaultLowerView%>';
		DefaultLowerView = LastLowerView;
		LastLowerPage = '<%=defaultLowerViewPage%>';
		LastViewName = '<%=Utils.EscapeSQL(defaultViewName)%>';
		LastPage = '<%=defaultViewPage%>';
		LastLowerViewName = '<%=Utils.EscapeSQL(HttpUtility.UrlEncode(defaultLowerViewName))%>';
		DefaultLowerViewName = LastLowerViewName;
		LastMpp = mppf;
		ResourceGraphOption = ""; // used for the dropdown in ResourceGraph 
		
		isWindowSplit = <%=isWindowSplit.ToString().ToLower()%>;
		
		HPPMode = <%=Global.HPPMode.ToString().ToLower()%>;
		
		var TasksCount = <%=TasksCount.ToString()%>;
		var ResourcesCount = <%=ResourcesCount.ToString()%>;
		DateFormat = <%=DateFormat%>;
		var ToolsFormWindowSize = '<%=Tools.RequiredWindowSize%>';		
		var PageSetupFormWindowSize = '<%=Velvario.Web.Print.PageSetup.RequiredWindowSize%>';
		var PrintFormWindowSize = '585,315';
		var SendEmailFormWindowSize = '465,170';
		
		var activeframeid = 'frmViews';
		
		var fileError = '<%=HttpUtility.JavaScriptStringEncode(Request.QueryString["fileerror"])%>';

		// *** VIEWS INDEX ***
		ViewIndex = new Array();
		<%
		int i = 0;
		string ViewNameType = "";
		if ( HViews != null )
		{
			foreach ( string ViewName in HViews.Keys )
			{
				ViewNameType = Velvario.Web.Views.NameOfScreenType_get( mFile.Views[ViewName].ScreenType );
				%>SetViewsArray( ViewIndex, <%=i%>, '<%=Utils.EscapeSQL( ViewName )%>', 1, '<%=ViewNameType%>' );
		<%
				i ++;
			}
		}
		%>
		nViewIndex = <%=i%>;

		// *** PAGINATION ***
		CreatePagination(<%=PaginationTasksLimit.ToString()%>, <%=PaginationResourcesLimit.ToString()%>);
		
		<%
		if ( HViews != null )
		{
			foreach ( string ViewName in  HViews.Keys )
			{
				Velvario.ZENBETRO.Mpp.ScreenTypes mppt = this.mFile.Views[ViewName].ScreenType;
				switch ( mppt )
				{
					case Velvario.ZENBETRO.Mpp.ScreenTypes.GANTT_CHART:
					case Velvario.ZENBETRO.Mpp.ScreenTypes.TASK_SHEET:
					case Velvario.ZENBETRO.Mpp.ScreenTypes.TASK_USAGE:			
				%>Pagination[ Pagination.length ] = new newPagination( '<%=Utils.EscapeSQL(ViewName)%>', 0, PaginationTasksLimit, 0, true );
		<%
					break;
					case Velvario.ZENBETRO.Mpp.ScreenTypes.RESOURCE_SHEET:
					case Velvario.ZENBETRO.Mpp.ScreenTypes.RESOURCE_GRAPH:
				%>Pagination[ Pagination.length ] = new newPagination( '<%=Utils.EscapeSQL(ViewName)%>', 0, PaginationResourcesLimit, 0, false );
		<%
					break;
				}
			}
		}
		%>
		
		// *** TIMESCALES ***
		<%=jsTimescales.ToString()%>;
		
		// *** UNIT TYPES ***
		<%=jsUnitsTypesChars%>;

		var iWidth = 350, iHeight = 30, iTop = 22;
		
		function CheckFile()
		{
		    SetH();
			if ( fileError == 'true' )
			{
				alert('<%=lang.ValueForKey("kException_InvalidFile").Replace("\n","\\n").Replace("'","\\'")%>' + '\n\n' + '<%=HttpUtility.JavaScriptStringEncode(Request.QueryString["url"])%>');
				location.href = 'Default.aspx?sid=<%=Session.SessionID%>';
			}
			OVContextMenu = CreateContextMenu();
			OVContextMenu.width = 150;
			OVContextMenu.bgcolor = '<%=Session["menu_backcolor"]%>'; 
			OVContextMenu.bgimage = 'Images/BackItemContextMenu.gif';
			OVContextMenu.cellheight = 24;
			OVContextMenu.cellsize = 16;
			OVContextMenu.imgheight = 16;
			OVContextMenu.imgwidth = 16;
			OVContextMenu.fontFamily = 'Tahoma';
			OVContextMenu.fontColor = 'Darkblue';
			OVContextMenu.fontUnderline = false;
			OVContextMenu.iSpacing = 3;
			<%=jsTrialMessage%>

			var sticky = false;
			var timeout = 500; // milliseconds
			var closetimer	= 0;
			var ddmenuitem	= 0;
			var skipWait = <%=SkipWait.ToString().ToLower()%>;
			
			showMenu( 'context', iTop + 2, 132, true ); // give the browser some time to init the menu
			
            <% if ( ShowItemBool("ViewBar") ) { %>
		    $("#dBar").height($("#clist").height() + 43);
            $("#dLogo").height($("#clist").height() + 43);
            <% } %>
        }
        
        function ReSetH()
        {
            <% if ( ShowItemBool("ViewBar") ) { %>
            $("#dBar").height($("#clist").height() + 43);
            $("#dLogo").height($("#clist").height() + 43);
            <% } %>
            ReSetHTimescale();
            $("#flTop").height($("#dTop").height() + ('<%=Session["viewbar_backcolor"]%>' == '003366' ? 100 : 60)); /* Only Applies to the hidden frame */
        }
        
	</script>
</head>
<body class="LoginBody" leftmargin="0" topmargin="0" rightmargin="0" bottommargin="0" hscroll='no' text="#000000" scroll='no' loop="-1" onload="CheckFile();init();load_cursor();<%=jsResourcePool%><%=jsExternalLinks%>" onresize="Resize();" onunload="handleSession();">
	<form id="frmMainForm" method="post" runat="server">
		<asp:ScriptManager ID="PageScriptManager" runat="server" EnablePageMethods="true" EnablePartialRendering="true"></asp:ScriptManager>
		<% if ( jsTrialMessage != "" ) { %><div id="divTrial"></div><script language="javascript" type="text/javascript">DisplayTrial();</script><% } %>
		<table width="100%" cellpadding="0" cellspacing="0" border="0">
			<tr <%=ShowItem("Title")%> >
				<td valign="top">
					<table border="0" cellpadding="0" cellspacing="0" width="100%" id="Table2" style="height:20;" bgcolor="<%=Session["viewbar_backcolor"]%>" background="<%=Session["sThemePath"]%>var_pat1.gif">
					<tr>
						<td><img alt="" src="Images/pix.gif" width="5" style="height:24;" /></td>
						<td class="Title" style="height:24;" width="100%" valign="middle">
							<span id="ProjectTitle">HPV Web/Server 2010 <%=strProjectName != "" ? "- " + strProjectName : ""%> 
							</span>
							<% if ( Convert.ToBoolean(Session["ShowLinkOnTop"]) ) { %>
							- <a href="<%=lblLabelOnTop.Text%>" style="color: white; font-size: xx-small; font-weight: normal;"><asp:Label id="lblLabelOnTop" runat="server" ForeColor="White" Font-Size="XXSmall" Visible="false"><b>Link</b></asp:Label></a>
							<% } %>
						</td>
						<td width="50" align="right" valign="middle" nowrap><nobr><b><a id="ShareLink" href="" class="Title" style="color: white; font-size: xx-small; visibility:hidden"><%=Utils.LangValue( lang, "kProject_Share" )%></a></b>&nbsp;&nbsp;&nbsp;</nobr></td>
						<td width="50" align="right" valign="middle" nowrap><nobr><b><a href="LogOff.aspx" class="Title" style="color: white; font-size: xx-small;"><%=Utils.LangValue( lang, "kFile_LogOff" )%></a></b>&nbsp;&nbsp;&nbsp;</nobr></td>
					</tr>
					</table>
				</td>
			</tr>
			<tr <%=ShowItem("Menu")%> >
				<td bgcolor="<%=Session["menu_backcolor"]%>" style="height:24px;width:100%;" class="Tool_Class">
					<div id="men" align="left"></div>
					<script language="JavaScript" type="text/javascript">
					    cmDraw ('men', animMenu, 'hbr', cmThemeOffice, 'ThemeOffice');
					</script>
				</td>
			</tr>
			<tr <%=ShowItem("Toolbar")%> >
				<script language="JavaScript" type="text/javascript">
				    var sThemePath = "<%=Session["sThemePath"]%>";
				</script>
				<td bgcolor="<%=Session["menu_backcolor"]%>" style="height:24px;" class="Tool_Class">
					<table cellpadding="0" cellspacing="0" style="height:24px;width:100%;border-width:0px;">
					    <tr>
						    <td valign="top">
						        <img alt="" src="<%=Session["sThemePath"]%>left_toolbar.gif" style="height:24;width:6px;" />
						    </td>
						    <td valign="middle" style="height:24;" id="tool" align="left">
						    </td>
						    <td valign="top">
						        <img alt="" src="<%=Session["sThemePath"]%>right_toolbar.gif" height=24 width=6 />
						    </td>
						</tr>
					</table>
				</td>
			</tr>
			<tr>
				<td valign="top">
			<table width="100%" cellpadding="0" cellspacing="0" border="0" height="100%">
				<tr>
					<td rowspan="2" valign="top"<%=ShowItem("ViewBar")%> bgcolor="<%=Session["viewbar_backcolor"]%>">
		            <div id="dBar" style="height:100%;">
		                <div id="clist" style="height:100%;visibility:hidden;">
		                    <uc1:ViewBar id="lstViewBar" runat="server"></uc1:ViewBar>
		                </div>
		            </div>
					</td>
					<td id="tdViews" valign="top" width="100%"></td>
				</tr>
				<tr>
					<td valign="bottom">
	                <table width="100%" cellpadding="0" cellspacing="0" border="0">
	                    <tr>
	                        <td colspan="2" bgcolor="<%=Session["viewbar_backcolor"]%>"><div id="dLogo"></div></td>
	                    </tr>
	                    <% if ( Application["ApplicationMode"].ToString().ToUpper() != "BRAMETIX" ) { %>
	                    <tr>
	                        <td id="tCopy" align="center" colspan="2" bgcolor="<%=Session["menu_backcolor"]%>"></td>
	                    </tr>
	                    <% } %>
	                </table>
	            </td>
	        </tr>
	    </table>
    </td>    
</tr>
</table>

<div id="context" style="position:absolute;top:120;left:110;visibility:hidden;"></div>
	</form>
</body>
</html>

<%@ Page language="c#" AutoEventWireup="true" Inherits="Velvario.Web.Print.PrintTop" 
EnableSessionState="true" %>
<HTML>
<HEAD>
    <title>Print Preview</title>
	</HEAD>
	<body bgcolor="silver">
		<LINK href="../<%=Session["sThemePath"]%>printpreview.css" type="text/css" rel="Stylesheet">
		<SCRIPT language="javascript" type="text/javascript" src="updown.js"></SCRIPT>
		<SCRIPT language="javascript" type="text/javascript">
		var lines = <%=Lines%>;
		var columns = <%=Columns%>;
		var numberofpages = <%=NumberOfPages%>;
		var pagewidth = <%=PageWidth%>;
		var pageheight = <%=PageHeight%>;
		var pageindex = 1;
		var loaded = false;
		
		var PreviewState_Zoom = 0;
		var PreviewState_OnePage = 1;
		var PreviewState_MultiplePages = 2;
		
		var msgPopup = '<%=mpp.Lang.ValueForKey("kPrintPreview_PopupBlockerMsg")%>';
		var msgPrintRangeExample = '<%=mpp.Lang.ValueForKey("kPrintPreview_PrintRangeExample")%>';
		var msgWait = '<b>' + '<%=mpp.Lang.ValueForKey("kPrintPreview_PleaseWait")%>...' + '</b>';
		var msgPages = '<%=mpp.Lang.ValueForKey("kPrintPreview_PagesMsg")%>';
		var msgPageIndex = '<%=mpp.Lang.ValueForKey("kPrintPreview_PagesIndexMsg")%>';
		
		function checknumber()
		{
			if(isNaN(document.getElementById('pageindex').value))
			{
				alert("<%=mpp.Lang.ValueForKey("kPrintPreview_NumberError")%>");
			}
		}
		
		function goleft()
		{
			if( getdiv( 'leftimg' ).src.indexOf('dis') != -1 )
				return;
				
			if( (pageindex - 1) % columns != 0 && pageindex - 1 >= 1 )
				setpageindex( pageindex - 1 );
			else
				alert("<%=mpp.Lang.ValueForKey("kPrintPreview_NotPossible")%>");
		}
		
		function goright()
		{
			if( getdiv( 'rightimg' ).src.indexOf('dis') != -1 )
				return;
				
			if( pageindex % columns != 0 && pageindex + 1 <= numberofpages  )
				setpageindex( pageindex + 1 );
			else
				alert("<%=mpp.Lang.ValueForKey("kPrintPreview_NotPossible")%>");
		}
		
		function godown()
		{
			if( getdiv( 'bottomimg' ).src.indexOf('dis') != -1 )
				return;
			
			if( pageindex + columns <= numberofpages )
				setpageindex( pageindex + columns );
			else
				alert("<%=mpp.Lang.ValueForKey("kPrintPreview_NotPossible")%>");
		}
		
		function goup()
		{
			if( getdiv( 'topimg' ).src.indexOf('dis') != -1 )
				return;
			
			if( pageindex - columns >= 1 )
				setpageindex( pageindex - columns );
			else
				alert("<%=mpp.Lang.ValueForKey("kPrintPreview_NotPossible")%>");
		}
		</SCRIPT>
		
		<SCRIPT language="javascript" type="text/javascript">
			document.body.scroll = "no";
		</SCRIPT>
		<!-- SESSION AND WINDOW NAME OF THIS PAGE -->
		<SCRIPT language="javascript" type="text/javascript">
			if( window.name != "" )
				Session.window.name = window.name;
				
			Session.id = "<%=Session.SessionID%>";
		</SCRIPT>
		
		<!-- ADVANCED SETTINGS -->
        <INPUT type="hidden" name="titlebarname" value="<%=Velvario.Web.Print.PageSetup.RequiredWindowSize %>">
        
		<SCRIPT language="javascript" type="text/javascript">
			function submitpreview()
			{
				var form = document.forms[ 0 ];
				var session = "<%=Session.SessionID%>";
				
				makeRequest( 'printpreview.aspx?id=' + session + '&pagenumberformat=' + pagenumberformat + 
					'&PaginationHAlignment=' + getdiv( 'PaginationHAlignment' ).innerText + '&PaginationVAlignment=' + getdiv( 'PaginationVAlignment' ).innerText + 
					'&PaginationHOffset=' + getdiv( 'PaginationHOffset' ).innerText + '&PaginationVOffset=' + getdiv( 'PaginationVOffset' ).innerText + 
					'&chkdatetimedisplay=' + getdiv( 'chkdatetimedisplay' ).checked + '&chkboundaries=' + getdiv( 'chkboundaries' ).checked +
					'&chkusefitting=' + getdiv( 'chkusefitting' ).checked + '&extraitems=' + encodeURIComponent( JSON.encode( Session.extraitems ) ) +
					'&additionalrows=' + encodeURIComponent( JSON.encode( Session.additionalrows ) ) );
				
	  			getdivfromdoc(document, 'divTop').innerHTML = msgWait;
				document.location.href = document.location.href;
			}
		</SCRIPT>
		
		<INPUT type="hidden" name="pageindex" value="" id="pageindex" onKeypress="checknumber();">
		<INPUT type="hidden" name="instance" value="0" id="instance">
		<INPUT type="hidden" name="lastky" id="lastky">
		<INPUT type="hidden" name="key_id" id="key_id">
		
		<!-- BUTTONPANEL-->
			<TABLE cellSpacing="1" cellPadding="0" width="100%" border="0" bgcolor="silver">
				<TR class="tr" onmouseout="buttonout(this);">
					<TD><IMG height="1" src="pix.gif" width="30"></TD>
					<TD>&nbsp;&nbsp;</TD>
					<TD class="button" onmouseover="buttonover(this);" title="<%=mpp.Lang.ValueForKey("kPrintPreview_PageLeft")%>" style="WIDTH: 25px"
						onclick="goleft();buttonclick(this);" onmouseout="buttonout(this);" valign="middle"><IMG id="leftimg" src="left_en.gif"></TD>
					<TD class="button" onmouseover="buttonover(this);" title="<%=mpp.Lang.ValueForKey("kPrintPreview_PageRight")%>" style="WIDTH: 25px"
						onclick="goright();buttonclick(this);" onmouseout="buttonout(this);" valign="middle"><IMG id="rightimg" src="right_en.gif"></TD>
					<TD class="button" onmouseover="buttonover(this);" title="<%=mpp.Lang.ValueForKey("kPrintPreview_PageDown")%>" style="WIDTH: 25px"
						onclick="godown();buttonclick(this);" onmouseout="buttonout(this);" valign="middle"><IMG id="bottomimg" src="bottom_en.gif"></TD>
					<TD class="button" onmouseover="buttonover(this);" title="<%=mpp.Lang.ValueForKey("kPrintPreview_PageUp")%>" style="WIDTH: 25px" onclick="goup();buttonclick(this);"
						onmouseout="buttonout(this);" valign="middle"><IMG id="topimg" src="top_en.gif"></TD>
					<TD><IMG height="1" src="pix.gif" width="30"></TD>
					<TD><%=mpp.Lang.ValueForKey("kPrintPreview_Page")%>&nbsp;</TD>
					<TD class="button" onmouseover="buttonover(this);" title="<%=mpp.Lang.ValueForKey("kPrintPreview_Zoom")%>"
						style="WIDTH: 25px" onclick="zoom();" onmouseout="buttonout(this);" valign="middle"><IMG src="zoom.gif"></TD>
					<TD class="button" id="buttonone" onmouseover="buttonover(this);" title="<%=mpp.Lang.ValueForKey("kPrintPreview_OnePage")%>" style="WIDTH: 25px"
						onclick="onepage();" onmouseout="buttonout(this);" valign="middle"><IMG src="one_page.gif"></TD>
					<TD class="button" id="buttonmultiple" onmouseover="buttonover(this);" title="<%=mpp.Lang.ValueForKey("kPrintPreview_MultiplePages")%>" style="WIDTH: 25px"
						onclick="multiplepage();" onmouseout="buttonout(this);" valign="middle"><IMG src="multiple_page.gif"></TD>
					<TD><IMG height="1" src="pix.gif" width="40"></TD>
					<TD nowrap class="button" onmouseover="buttonover(this);" title="" onclick="pagesetupform();" onmouseout="buttonout(this);"
						valign="middle">&nbsp;&nbsp;<%=mpp.Lang.ValueForKey("kPrintPreview_PageSetup")%>&nbsp;&nbsp;</TD>
					<TD nowrap class="button" onmouseover="buttonover(this);" title="" onclick="printform();" onmouseout="buttonout(this);"
						valign="middle">&nbsp;&nbsp;<%=mpp.Lang.ValueForKey("kPrintPreview_Print")%>&nbsp;&nbsp;</TD>
					<TD nowrap class="button" onmouseover="buttonover(this);" title="" onclick="EmailAddressForm();" onmouseout="buttonout(this);"
						valign="middle">&nbsp;&nbsp;&nbsp;<%=mpp.Lang.ValueForKey("kFile_SendByEmail")%>&nbsp;&nbsp;&nbsp;</TD>
					<TD nowrap class="button" onmouseover="buttonover(this);" title="" onclick="window.close();" onmouseout="buttonout(this);"
						valign="middle">&nbsp;&nbsp;<%=mpp.Lang.ValueForKey("kPrintPreview_Close")%>&nbsp;&nbsp;</TD>
					<TD><IMG height="1" src="pix.gif" width="200"></TD>
					<TD><%=mpp.Lang.ValueForKey("kPrintPreview_DisplayMax")%></TD>
					<TD nowrap><SELECT id="size" onchange="wait(msgWait);setmaxsize(this.options[this.options.selectedIndex].value);">
							<OPTION value="50000000">50M</OPTION>
							<OPTION value="15000000"<%=16 * PageWidth * PageHeight < 15000000 ? " style=\"FONT-WEIGHT: bold\" selected" : ""%>>15M</OPTION>
							<OPTION value="5000000">5M</OPTION>
							<OPTION value="500000">500K</OPTION>
							<OPTION value="150000">150K</OPTION>
						</SELECT>
						<%=mpp.Lang.ValueForKey("kPrintPreview_ThumbSize")%> :
						<SPAN id="thumbnailsize"></SPAN>x<SPAN id="thumbnailsize_hight"></SPAN>
					</TD>
					<TD><IMG height="1" src="pix.gif" width="30"></TD>
					<TD width="99%"><SPAN id="divTop"><B><%=mpp.Lang.ValueForKey("kPrintPreview_PleaseWait")%>...</B></SPAN></TD>
				</TR>
				<TR class="tr" onmouseout="buttonout(this);">
					<TD colspan="24"><IMG style="FILTER: alpha(opacity=75); Z-INDEX: 3; LEFT: 0px; VISIBILITY: visible; POSITION: absolute; TOP: 60px"
							height="16" width="100%" src="blackcoverdark.gif"></TD>
				</TR>
			</TABLE>
			
		<SCRIPT language="javascript" type="text/javascript">setFontSizes();</SCRIPT>
		
		<!-- FRAME -->
		<IFRAME id="preview" width="100%" height="100%" scrolling="no" src="printonepage.aspx?<%=HttpUtility.HtmlAttributeEncode(Request.QueryString.ToString())%>&amp;index=1" frameborder="0"></IFRAME>
		
		<FORM id="Form1" method="post" runat="server">
		</FORM>
	</BODY>
</HTML>

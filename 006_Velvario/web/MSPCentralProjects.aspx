<%@ Page Language="c#" AutoEventWireup="true" Inherits="Velvario.Web.MSPCentralProjects" EnableSessionState="True" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN" >
<HTML>
	<HEAD>
		<TITLE><%=Title%></TITLE>
		<LINK rel="stylesheet" type="text/css" href="<%=Session["sThemePath"]%>epc.css">
		<STYLE>
			.Content { FONT-WEIGHT: normal; FONT-SIZE: 8.25pt; COLOR: black; FONT-STYLE: normal; FONT-FAMILY: 'Microsoft Sans Serif' }
			.RowSelected { background-color: <%=Session["menu_backcolor"].ToString()%>; font-weight: bold; }
		</STYLE>
		<SCRIPT type="text/javascript">
			// the project the user chose (its ID on the server), -1 while none is
			var iSelRow = -1;
			function SetRow(id)
			{
				if (iSelRow != -1) document.getElementById('trPrj' + iSelRow).className = '';
				iSelRow = id;
				document.getElementById('trPrj' + id).className = 'RowSelected';
			}
			function Validate()
			{
				if (iSelRow == -1)
				{
					alert( '<%=Utils.LangValueAp(lang, "kFRMODBC_CP_Alert")%>' );
					return;
				}
				document.getElementById('Operation').value = "OPEN";
				document.getElementById('ProjectID').value = iSelRow;
				document.getElementById('frmOpenODBC').submit();
			}
		</SCRIPT>
	</HEAD>
	<BODY class="header3">
	<form id="frmOpenODBC" method="post" runat="server">
	<input type="hidden" id="SortByField" runat="server" value="" />
	<input type="hidden" id="SortByType" runat="server" value="" />
	<input type="hidden" id="ProjectID" runat="server" value="-1" />
	<input type="hidden" id="Operation" runat="server" value="" />
	<%-- the projects of Project Server that the session's logon may open --%>
	<DIV style="OVERFLOW: auto; HEIGHT: 200px; BACKGROUND-COLOR: white">
		<TABLE id="tblProjects" class="Content" cellpadding="0" cellspacing="0" border="0" width="100%">
			<TR>
				<TD class="header3" width="10%"><%=Utils.LangValueAp(lang, "kFRMODBC_CP_ID")%></TD>
				<TD class="header3" width="50%"><%=Utils.LangValueAp(lang, "kFRMODBC_CP_ProjectName")%></TD>
				<TD class="header3" width="40%"><%=Utils.LangValueAp(lang, "kFRMODBC_CP_LastUpdate")%></TD>
			</TR>
			<% foreach (Velvario.ZENBETRO.Mpp.MPPCentral.Project project in Projects) { %>
			<TR id="trPrj<%=project.ID%>" onclick="SetRow(<%=project.ID%>)">
				<TD nowrap>&nbsp;<%=project.ID%>&nbsp;</TD>
				<TD nowrap>&nbsp;<%=HttpUtility.HtmlEncode(project.Name)%>&nbsp;</TD>
				<TD nowrap>&nbsp;<%=project.LastModified%>&nbsp;</TD>
			</TR>
			<% } %>
		</TABLE>
	</DIV>
	<TABLE cellpadding="4" cellspacing="0" border="0" width="100%">
		<TR>
			<TD align="left"><INPUT type="button" value='<%=Utils.LangValueAp(lang, "kCancel")%>' style="width: 80px" onclick="window.close();"></TD>
			<TD align="right"><input type="button" id="btnOpen" runat="server" value="Open" style="width: 80px" onclick="Validate();" /></TD>
		</TR>
	</TABLE>
	</form>
	</BODY>
</HTML>

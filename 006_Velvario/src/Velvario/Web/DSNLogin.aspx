<%@ Page language="c#" AutoEventWireup="true" Inherits="Velvario.Web.DSNLogin" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN" >
<HTML>
	<HEAD>
		<TITLE>
			<%=Title%></TITLE>
		<LINK id="css" rel="stylesheet" type="text/css" href="<% =Session["sThemePath"] %>epc.css">
		<STYLE>
			.Content { FONT-WEIGHT: normal; FONT-SIZE: 8.25pt; COLOR: black; FONT-STYLE: normal; FONT-FAMILY: 'Microsoft Sans Serif'; TEXT-ALIGN: justify }
		</STYLE>
		<SCRIPT language="javascript">
			
			var lng = '<%=HttpUtility.JavaScriptStringEncode(Request["lng"])%>';

			// the projects of the data source, in this window
			function OpenProjects() { location.href = 'DSNProjects.aspx'; }
			
			function Validate()
			{
				if ( frmDSNLogin.txtLoginName.value == "" )
				{
					alert( '<%=Utils.LangValue(lang, "kFRMODBC_AlertName")%>' );
					frmDSNLogin.txtLoginName.focus();
					return false;
				}
				if ( frmDSNLogin.txtPassword.value == "" )
				{
					alert( '<%=Utils.LangValue(lang, "kFRMODBC_AlertPpassword")%>' );
					frmDSNLogin.txtPassword.focus();
					return false;
				}
				return true;
			}
		</SCRIPT>
	</HEAD>
	<BODY>
		<FORM id="frmDSNLogin" onsubmit="return(Validate());" method="post" runat="server">
			<DIV style="LEFT: 20px; POSITION: absolute; TOP: 9px; BACKGROUND-COLOR: <%=Session["header_backcolor"].ToString()%>"><asp:label id="lblDataSource" cssclass="Content" runat="server">Data Source</asp:label></DIV>
			<TABLE style="BORDER-RIGHT: 2px groove; BORDER-TOP: 2px groove; BORDER-LEFT: 2px groove; BORDER-BOTTOM: 2px groove"
				height="40" cellspacing="0" cellpadding="0" width="225" border="0">
				<TR>
					<TD valign="middle">&nbsp;<asp:label id="lblDSN" cssclass="Content" runat="server">Label</asp:label></TD>
				</TR>
			</TABLE>
			<BR>
			<DIV style="LEFT: 20px; POSITION: absolute; TOP: 61px; BACKGROUND-COLOR: <%=Session["header_backcolor"].ToString()%>"><asp:label id="lblAuthorization" cssclass="Content" runat="server">Authorization</asp:label></DIV>
			<TABLE style="BORDER-RIGHT: 2px groove; BORDER-TOP: 2px groove; BORDER-LEFT: 2px groove; BORDER-BOTTOM: 2px groove"
				height="76" cellspacing="0" cellpadding="0" width="225" border="0">
				<TR>
					<TD valign="middle" nowrap><asp:label id="lblLoginName" cssclass="Content" runat="server">Login Name:</asp:label></TD>
					<TD valign="middle"><asp:textbox id="txtLoginName" runat="server" Width="100px"></asp:textbox></TD>
				</TR>
				<TR>
					<TD valign="middle" nowrap>&nbsp;<asp:label id="lblPassword" cssclass="Content" runat="server">Password:</asp:label></TD>
					<TD valign="middle"><asp:textbox id="txtPassword" runat="server" Width="100px" TextMode="Password"></asp:textbox></TD>
				</TR>
			</TABLE>
			<BR>
			<TABLE cellspacing="0" cellpadding="0" width="225" border="0">
				<TR>
					<TD align="left"><INPUT type="button" id="btnCancel" name="btnCancel" value='<%=Utils.LangValueAp(lang, "kCancel")%>' style="WIDTH: 80px" onclick="window.close();"></TD>
					<TD align="right"><INPUT type="submit" id="btnOK" name="btnOK" value="OK" style="WIDTH: 80px" runat="server"></TD>
				</TR>
			</TABLE>
		</FORM>
	</BODY>
</HTML>

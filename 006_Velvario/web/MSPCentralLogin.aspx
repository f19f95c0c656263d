<%@ Page Language="c#" AutoEventWireup="false" Inherits="Velvario.Web.MSPCentralLogin" EnableSessionState="True" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN" >
<HTML>
	<HEAD>
		<TITLE><%=Title%></TITLE>
		<LINK rel="stylesheet" type="text/css" href="<%=Session["sThemePath"]%>epc.css">
		<SCRIPT type="text/javascript">
			// the projects of the server, in this window
			function OpenProjects() { location.href = 'MSPCentralProjects.aspx'; }
		</SCRIPT>
	</HEAD>
	<BODY>
		<form id="frmMSPCentralLogin" method="post" runat="server">
			<input type="hidden" id="txtLogonUser" runat="server" />
			<%-- the logon: Windows account or Project Server account, name and password --%>
			<TABLE cellpadding="2" cellspacing="0" border="0">
				<TR>
					<TD><asp:Label id="lblAuthType" runat="server" /></TD>
					<TD><select id="cboAuthType" runat="server"></select></TD>
				</TR>
				<TR>
					<TD><asp:Label id="lblUsername" runat="server" /></TD>
					<TD><asp:TextBox id="txtUsername" runat="server" /></TD>
				</TR>
				<TR>
					<TD><asp:Label id="lblPassword" runat="server" /></TD>
					<TD><asp:TextBox id="txtPassword" runat="server" TextMode="Password" /></TD>
				</TR>
				<TR>
					<TD colspan="2"><asp:CheckBox id="chkRememberMe" runat="server" /></TD>
				</TR>
				<TR>
					<TD colspan="2" align="right"><asp:Button id="btnLogin" runat="server" /></TD>
				</TR>
			</TABLE>
		</form>
	</BODY>
</HTML>

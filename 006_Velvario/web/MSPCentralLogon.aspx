<%@ Page Language="c#" AutoEventWireup="true" Inherits="Velvario.Web.MSPCentralLogon" EnableSessionState="True" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN" >
<HTML>
	<HEAD>
		<TITLE><%=Title%></TITLE>
		<LINK rel="stylesheet" type="text/css" href="<%=Session["sThemePath"]%>epc.css">
	</HEAD>
	<BODY>
		<form id="Form1" method="post" runat="server">
			<%-- the logon to the Project Server of the browser's settings (cookie MSPCProjectServerURL); its projects come next (MSPCentralProjects) --%>
			<TABLE cellpadding="2" cellspacing="0" border="0">
				<TR><TD colspan="2"><asp:Label id="lblServer" runat="server" /></TD></TR>
				<TR><TD><asp:Label id="lblUsername" runat="server" /></TD><TD><asp:TextBox id="txtUsername" runat="server" /></TD></TR>
				<TR><TD><asp:Label id="lblPassword" runat="server" /></TD><TD><asp:TextBox id="txtPassword" runat="server" TextMode="Password" /></TD></TR>
				<TR><TD colspan="2"><asp:Label id="lblError" runat="server" ForeColor="Red" /></TD></TR>
				<TR><TD colspan="2" align="right"><asp:Button id="btnGo" runat="server" Text="OK" /> <asp:Button id="btnCancel" runat="server" /></TD></TR>
			</TABLE>
		</form>
	</BODY>
</HTML>

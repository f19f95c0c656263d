<%@ Page Language="c#" AutoEventWireup="true" Inherits="Velvario.Web.ServerLinkLogon" EnableSessionState="True" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN" >
<HTML>
	<HEAD>
		<TITLE><%=Title%></TITLE>
		<LINK rel="stylesheet" type="text/css" href="<%=Session["sThemePath"]%>epc.css">
		<SCRIPT type="text/javascript">
			// the folder can be reached: the server folder page shows it again
			function OK()
			{
				if (window.opener != null) window.opener.location.reload();
				window.close();
			}
		</SCRIPT>
	</HEAD>
	<BODY>
		<form id="FormLogon" method="post" runat="server">
			<%-- the logon to a network folder: its share, user, password and domain --%>
			<TABLE cellpadding="2" cellspacing="0" border="0">
				<TR><TD><asp:Label id="labelPath" runat="server" /></TD><TD><asp:TextBox id="textPath" runat="server" Width="250px" /></TD></TR>
				<TR><TD><asp:Label id="labelUser" runat="server" /></TD><TD><asp:TextBox id="textUser" runat="server" /></TD></TR>
				<TR><TD><asp:Label id="labelPassword" runat="server" /></TD><TD><asp:TextBox id="textPassword" runat="server" TextMode="Password" /></TD></TR>
				<TR><TD><asp:Label id="labelDomain" runat="server" /></TD><TD><asp:TextBox id="textDomain" runat="server" /></TD></TR>
				<TR><TD colspan="2" align="right"><asp:Button id="buttonOK" runat="server" OnClick="buttonOK_Click" />
					<asp:Button id="buttonCancel" runat="server" /></TD></TR>
			</TABLE>
		</form>
	</BODY>
</HTML>

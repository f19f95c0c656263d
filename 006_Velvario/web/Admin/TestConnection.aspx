<%@ Page Language="c#" AutoEventWireup="true" Inherits="Velvario.Web.Admin.TestConnection" EnableSessionState="True" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN" >
<HTML>
	<HEAD>
		<TITLE><%=Title%></TITLE>
		<LINK rel="stylesheet" type="text/css" href="../<%=Session["sThemePath"]%>epc.css">
		<SCRIPT type="text/javascript">
			// the server folder (type SL) refuses this account: the logon of the network folders
			function ServerLinkLogon()
			{
				window.open('../ServerLinkLogon.aspx?Item=' + encodeURIComponent('<%=HttpUtility.JavaScriptStringEncode(Request["path"] + "")%>'), 'ServerLinkLogon', 'width=400,height=220');
			}
		</SCRIPT>
	</HEAD>
	<BODY>
		<form id="frmTest" method="post" runat="server">
			<%-- the test of a server folder (type SL) or of Project Server (type PC) at path: a wait, then its result --%>
			<SCRIPT type="text/javascript">document.frmTest = document.getElementById('frmTest');</SCRIPT>
			<asp:Label id="labelTest" runat="server" /><BR>
			<INPUT type="button" value="<%=mOK%>" onclick="window.close();">
		</form>
	</BODY>
</HTML>

<%@ Page Language="c#" AutoEventWireup="true" Inherits="Velvario.Web.LogOff" EnableSessionState="True" %>
<%-- the main page header's Log Off: the session ends and the browser goes to the page web.config
     names (LogOff_RedirectTo); with ?UserOnly only the session's user is let go --%>
<html>
	<head>
		<title>Log Off</title>
	</head>
	<body>
		<form id="Form1" method="post" runat="server">
		</form>
	</body>
</html>

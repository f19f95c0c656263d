<%@ Page Language="c#" AutoEventWireup="true" Inherits="Velvario.Web.About" EnableSessionState="True" %>
<%-- Help > About: the build and what the licence allows --%>
<html>
<head>
	<title><%= Utils.LangValue(lang, "kHelp_About") %></title>
	<link href="<%= Session["sThemePath"] %>epc.css" type="text/css" rel="stylesheet">
</head>
<body>
	<form id="frmAbout" method="post" runat="server">
		<p><b>Velvario Project Viewer</b> <%= mVersion %></p>
		<p><%= lang.ValueForKey("kFRMAbout_Copy") %></p>
		<p><asp:Label id="lblTrial" runat="server" Visible="false" /><br>
			<asp:Label id="lblSessions" runat="server" Visible="false" /></p>
		<p align="right"><input type="button" value="OK" style="width:75px" onclick="window.close();"></p>
	</form>
</body>
</html>

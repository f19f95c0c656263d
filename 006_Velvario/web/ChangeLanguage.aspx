<%@ Page Language="c#" AutoEventWireup="true" Inherits="Velvario.Web.ChangeLanguage" EnableSessionState="True" %>
<%-- Tools > Language: the languages of Languages/; OK makes the chosen one the session's (the
     lng cookie, as Default.aspx keeps it) and reads the open project (query mppfile) in it --%>
<html>
<head>
	<title><%= Title %></title>
	<link href="<%= Session["sThemePath"] %>epc.css" type="text/css" rel="stylesheet">
	<script type="text/javascript">
		// the main page is shown again in the new language
		function SetLanguage()
		{
			if (window.opener) window.opener.location.reload();
			window.close();
		}
	</script>
</head>
<body>
	<form id="FormLanguage" method="post" runat="server">
		<asp:Label id="label" runat="server" />
		<asp:DropDownList id="dropDownListLanguages" runat="server" Width="200px" /><br>
		<asp:Label id="labelWait" runat="server" style="display:none" /><br>
		<asp:Button id="buttonOK" runat="server" Width="75px" OnClick="buttonOK_Click" OnClientClick="document.getElementById('labelWait').style.display = '';" />
		<asp:Button id="buttonCancel" runat="server" Width="75px" UseSubmitBehavior="false" />
	</form>
</body>
</html>

<%@ Page Language="c#" AutoEventWireup="true" Inherits="Velvario.Web.SubprojectPassword" EnableSessionState="True" %>
<%-- opened by the main page (PrepareView) while a sub-project of the open project asks for its
     password: query TaskID, the unique ID of the task it is inserted under --%>
<html>
<head>
	<title><%= Title %></title>
	<link href="<%= Session["sThemePath"] %>epc.css" type="text/css" rel="stylesheet">
</head>
<body>
	<form id="FormPassword" method="post" runat="server">
		<asp:Label id="labelPath" runat="server" /><br>
		<asp:Label id="labelPassword" runat="server" />
		<asp:TextBox id="textPassword" runat="server" TextMode="Password" Width="150px" /><br>
		<asp:Button id="buttonOk" runat="server" Width="75px" OnClick="buttonOk_Click" />
		<asp:Button id="buttonCancel" runat="server" Width="75px" OnClick="buttonCancel_Click" />
	</form>
</body>
</html>

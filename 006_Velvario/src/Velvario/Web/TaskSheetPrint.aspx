<%@ Page Language="C#" AutoEventWireup="true" Inherits="Velvario.Web.TaskSheetPrint" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD XHTML 1.0 Strict//ES"  "http://www.w3.org/TR/1999/REC-html401-19991224/loose.dtd">
<html>
	<head>
		<title>NFocus Web</title>
	</head>
	<body MS_POSITIONING="GridLayout">
		<form id="Form1" method="post" runat="server">
			<asp:PlaceHolder id="Pages" EnableViewState="False" Runat="server"></asp:PlaceHolder>
		</form>
	</body>
</html>

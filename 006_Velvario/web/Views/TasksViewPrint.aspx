<%@ Page Language="c#" AutoEventWireup="false" Inherits="Velvario.Web.TasksViewPrint" EnableSessionState="True" %>
<HTML>
	<HEAD>
		<title>Print/Pdf</title>
		<style>
			.TitleText { HEIGHT: 10pt; BACKGROUND-COLOR: lightblue; TEXT-ALIGN: center; }
			.NormalText { HEIGHT: 10pt; BACKGROUND-COLOR: ivory; TEXT-ALIGN: center; }
		</style>
	</HEAD>
	<body style="background-color: white;">
		<form id="Form1" method="post" runat="server"><%=mError%>
			<asp:PlaceHolder id="objHolder" runat="server" />
		</form>
	</body>
</HTML>

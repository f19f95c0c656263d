<%@ Page language="c#" AutoEventWireup="true" Inherits="Velvario.Web.Print.Migrated_SendEmail" ResponseEncoding="UTF-8" %>
<HTML>
	<HEAD>
	</HEAD>
	<body>
		<FORM  id="Form1" method="post" runat="server">
		</FORM>
	</body>
</HTML>

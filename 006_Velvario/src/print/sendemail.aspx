<%@ Page language="c#" Codebehind="SendEmail.aspx.cs" AutoEventWireup="false" Inherits="Velvario.Web.Print.Migrated_SendEmail" EnableSessionState="false" ResponseEncoding="UTF-8" %>
<HTML>
	</HEAD>
	<body>
		<FORM  id="Form1" method="post" runat="server">
		</FORM>
	</body>
</HTML>

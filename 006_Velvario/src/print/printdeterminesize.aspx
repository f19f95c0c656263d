<%@ Page language="c#" Codebehind="PrintDetermineSize.aspx.cs" AutoEventWireup="false" Inherits="Velvario.Web.Print.PrintDetermineSize" EnableSessionState="true" %>
<HTML>
  <head>
    <title>Document</title>
  </head>
  <body>
	
    <form id="Form1" method="post" runat="server">
	<DIV id="divContainer" style="FONT: 11px Arial"></DIV>
	</form>
	
  </body>
</HTML>

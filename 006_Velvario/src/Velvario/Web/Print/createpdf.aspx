<%@ Page language="C#" AutoEventWireup="true" Inherits="Velvario.Web.Print.CreatePDF" %>
<HTML>
  <head>
	<title>Create PDF File</title>
	<meta name="GENERATOR" Content="Microsoft Visual Studio .NET 7.1">
	<meta name="CODE_LANGUAGE" Content="C#">
	<meta name="vs_defaultClientScript" content="JavaScript">
	<meta name="vs_targetSchema" content="http://schemas.microsoft.com/intellisense/ie5">
	<SCRIPT language=javascript type=text/javascript>
		function PrintPDF()
		{
			w = window.open('<%="../Files/Cache/" + PDFFileName%>' );
			w.focus();
			window.close();
		}
    
    function SendEmail()
    {
		window.location.href = "sendemail.aspx" + window.location.search + "&PDFFileName=<%=PDFFileName%>";
	}
	</SCRIPT>
  </head>
  <body>
	<form id="Form1" method="post" runat="server">
		<TABLE align="center" height="100%" style="font-weight: bold; font-size: 10pt; font-family: Verdana;">
			<TR>
				<TD align="right" valign="middle"><%=mpp.Lang.ValueForKey("kFile_SendByEmail_Wait") %></TD>
			</TD></TR></TABLE>
  </form>
  </body>
</HTML>

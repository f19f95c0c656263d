<%@ Page Language="c#" AutoEventWireup="true" Inherits="Velvario.Web.Print.PrintZoom" EnableSessionState="True" %>
<%-- the zoom of the print preview (the frame of printpages.aspx): page "index" at its size, scrolled in
     the frame; a double click shows one page again --%>
<HTML>
<HEAD>
	<title>Zoom</title>
</HEAD>
<body bgcolor="#c0c0c0" leftmargin="0" topmargin="0" ondblclick="parent.onepage();">
	<form id="Form1" method="post" runat="server">
		<DIV style="OVERFLOW: auto; WIDTH: 100%; HEIGHT: 100%" align="center">
			<IMG id="page" src="PrintPage.aspx?index=<%=Velvario.Web.Print.PageSetup.intParse(Request["index"], 1)%>" border="1">
		</DIV>
	</form>
</body>
</HTML>

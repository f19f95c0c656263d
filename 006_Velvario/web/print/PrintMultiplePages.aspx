<%@ Page Language="c#" AutoEventWireup="true" Inherits="Velvario.Web.Print.PrintMultiplePages" EnableSessionState="True" %>
<%-- the multiple pages of the print preview (the frame of printpages.aspx): every page, "columns" to a
     row, as thumbnails of "width" x "height"; a click shows that page --%>
<HTML>
<HEAD>
	<title>Multiple Pages</title>
</HEAD>
<body bgcolor="#c0c0c0">
	<form id="Form1" method="post" runat="server">
		<DIV style="OVERFLOW: auto; WIDTH: 100%; HEIGHT: 100%">
		<TABLE cellspacing="8" cellpadding="0" border="0" align="center">
			<TR>
			<% int pages = Velvario.Web.Print.PageSetup.intParse(Request["numberofpages"], 1), columns = Math.Max(1, Velvario.Web.Print.PageSetup.intParse(Request["columns"], 1));
			   for (int i = 1; i <= pages; i++) { %>
				<TD><IMG src="PrintPage.aspx?index=<%=i%>" width="<%=Velvario.Web.Print.PageSetup.intParse(Request["width"], 100)%>" height="<%=Velvario.Web.Print.PageSetup.intParse(Request["height"], 140)%>"
					border="1" title="<%=i%>" onclick="parent.setpageindex(<%=i%>);parent.onepage();"></TD>
				<%=i % columns == 0 && i < pages ? "</TR><TR>" : ""%>
			<% } %>
			</TR>
		</TABLE>
		</DIV>
	</form>
</body>
</HTML>

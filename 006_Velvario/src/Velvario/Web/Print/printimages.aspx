<%@ Import Namespace="System.IO" %>
<%@ Page language="c#" inherits="Velvario.Web.Print.PrintImages" src="~/print/PrintImages.aspx.cs" %>
<%@ Reference Page="~/print/printpage.aspx" %>
<HTML>
	<HEAD>
		<title>Images</title>
		<link rel="stylesheet" type="text/css" href="../css/print.css">
	</HEAD>
	<body bottommargin="0" leftmargin="0" topmargin="0" rightmargin="0" marginheight="0" marginwidth="0" onload="init();">
	  <form id="Form1" method="post" runat="server">
		<SCRIPT language="javascript" type="text/javascript">
			var pages = [ <%=  pages %> ];
			var EnableJavaScript = <%= EnableJavaScript? "true" : "false" %>;
			if( EnableJavaScript )
			{
				alert(<%= pages.ToString() %>);
				<%= imagesHTML %>
			}
		</script>
	  </form>
	</body>
</HTML>

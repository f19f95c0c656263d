<%@ Import Namespace="System.IO" %>
<%@ Page language="c#" AutoEventWireup="true" inherits="Velvario.Web.Print.PrintImages" %>
<HTML>
	<HEAD>
		<title>Images</title>
		<link rel="stylesheet" type="text/css" href="../css/print.css">
	</HEAD>
	<body bottommargin="0" leftmargin="0" topmargin="0" rightmargin="0" marginheight="0" marginwidth="0" onload="window.print();">
	  <form id="Form1" method="post" runat="server">
		<SCRIPT language="javascript" type="text/javascript">
			var pages = [ <%=  pages %> ];
			var EnableJavaScript = <%= EnableJavaScript? "true" : "false" %>;
			if( EnableJavaScript )
			{
				for( var i = 0; i < pages.length; i++ )
					document.write( '<IMG src="PrintPage.aspx?index=' + pages[ i ] + '&rnd=' + Math.random() + '" class="' + ( i + 1 == pages.length ? 'imgpdflast' : 'imgpdfnormal' ) + '"><BR>' );
			}
		</script>
		<%= EnableJavaScript ? "" : imagesHTML.ToString() %>
	  </form>
	</body>
</HTML>

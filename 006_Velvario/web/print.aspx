<%@ Page Language="c#" AutoEventWireup="true" Inherits="Velvario.Web.Migrated_print" ClassName="ASP.print_aspx_runtime" EnableSessionState="True" %>
<%-- prints the images of a print (query ImageURL, Start, then the image suffixes) and tells the
     page setup; the class ASP.NET makes of it is named apart from print.aspx.cs's generated one --%>
<HTML>
	<HEAD>
		<title>Print</title>
	</HEAD>
	<BODY>
		<form id="Form1" method="post" runat="server">
			<SCRIPT language="javascript">
				message = "<%=PageSetup%>";
				if( message != "Page Setup settings:\n" )
					alert( message );
				window.print();
			</SCRIPT>
		</form>
	</BODY>
</HTML>

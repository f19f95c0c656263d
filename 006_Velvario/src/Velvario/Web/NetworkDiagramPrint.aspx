<%@ Page language="c#" AutoEventWireup="true" Inherits="Velvario.Web.NetworkDiagramPrint" EnableSessionState="true" %>
<!DOCTYPE html public "-//W3C//DTD XHTML 1.0 Strict//EN"  "http://www.w3.org/TR/xhtml1/DTD/xhtml1-strict.dtd">
<HTML>
<style type="text/css" media="print">
	.page-footer{ /*fixed table footer*/
		display: table-footer-group;
	}
	.NextPage
	{page-break-before: always;}
</style>
	<body bgColor="white">
			<form id="Form1" method="post" runat="server">
			<%if (mError != ""){%>
			<DIV align="center"><%=mError%></DIV>
			<%}%><asp:Placeholder id="objHolder" runat="server"/>
		</form>
	</BODY>
</HTML>

<%@ Page Language="c#" AutoEventWireup="true" Inherits="Velvario.Web.printsystem" EnableSessionState="True" %>
<%-- the print window of a view: the header (print and close) above the view's print page --%>
<HTML>
<HEAD>
	<title>Print</title>
</HEAD>
<frameset rows="40,*" border="0">
	<frame name="frmPrintHeader" src="<%=HttpUtility.HtmlAttributeEncode(sHeader)%>" scrolling="no" />
	<frame name="frmPrintPage" src="<%=HttpUtility.HtmlAttributeEncode(sPage)%>" />
</frameset>
</HTML>

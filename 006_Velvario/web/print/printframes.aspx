<%@ Page Language="c#" AutoEventWireup="true" Inherits="Velvario.Web.Print.PrintFrames" EnableSessionState="True" %>
<%-- the print preview window: the preview of the pages (printpages.aspx) for the view or report of the query --%>
<HTML>
<HEAD>
	<title>Print preview</title>
	<SCRIPT language="javascript" type="text/javascript">
		function myOnLoad()
		{
			<%=jsOnStart%>;
		}
	</SCRIPT>
</HEAD>
<frameset rows="*" onload="myOnLoad();">
	<frame name="frmPrintPages" src="printpages.aspx<%=HttpUtility.HtmlAttributeEncode(Request.Url.Query)%>" scrolling="no" />
</frameset>
</HTML>

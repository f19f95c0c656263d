<%@ Page Language="c#" AutoEventWireup="true" Inherits="Velvario.Web.ResourceSheetView" EnableSessionState="True" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.01 Transitional//EN">
<html>
<head>
	<title><%=HttpUtility.HtmlEncode(strProjectName)%></title>
	<link rel="stylesheet" type="text/css" href="<%=strLocation%><%=HttpUtility.HtmlAttributeEncode(System.Convert.ToString(Session["sThemePath"]))%>theme.css" />
	<script type="text/javascript" src="../scripts/views.js"></script>
</head>
<body topmargin="0" leftmargin="0" onkeydown="<%=sKeyDownEvent%>" onkeyup="<%=sKeyUpEvent%>" onclick="ActivateView();">
	<form id="Form1" method="post" runat="server">
		<asp:ScriptManager ID="PageScriptManager" runat="server" EnablePageMethods="true" />
		<% if (mError != "") { %>
		<font color="red" face="Verdana" size="-1"><%=HttpUtility.HtmlEncode(mError)%></font>
		<% } %>
		<%-- the table of the view: a header row, then one row per resource --%>
		<asp:Table id="tableRes" runat="server" CellPadding="0" CellSpacing="0" CssClass="NormalText" />
	</form>
</body>
</html>

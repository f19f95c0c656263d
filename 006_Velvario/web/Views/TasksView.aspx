<%@ Page Language="c#" AutoEventWireup="true" Inherits="Velvario.Web.Migrated_TasksView" EnableSessionState="True" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.01 Transitional//EN">
<html>
<head>
	<title><%=HttpUtility.HtmlEncode(strProjectName)%></title>
	<link rel="stylesheet" type="text/css" href="<%=strLocation%><%=HttpUtility.HtmlAttributeEncode(System.Convert.ToString(Session["sThemePath"]))%>theme.css" />
	<script type="text/javascript" src="../scripts/views.js"></script>
</head>
<body topmargin="0" leftmargin="0" onkeydown="<%=sKeyDownEvent%>" onkeyup="<%=sKeyUpEvent%>" onclick="ActivateView();">
	<form id="frmTasksView" method="post" runat="server">
		<asp:ScriptManager ID="PageScriptManager" runat="server" EnablePageMethods="true" EnablePartialRendering="true" />
		<% if (mError != "") { %>
		<font color="red" face="Verdana" size="-1"><%=HttpUtility.HtmlEncode(mError)%></font>
		<% } %>
		<table class="NormalText" id="TasksHolder" cellspacing="0" cellpadding="0" align="left" border="0">
			<tbody id="TasksHolderBody" class="lefttop">
				<tr id="item_0" height="<%=sHeaderHeight%>"><%=sbHeader%></tr>
				<%=sbDisplay%>
			</tbody>
		</table>
	</form>
	<%=JavascriptToEnableCapabilitiesInPage%>
</body>
</html>

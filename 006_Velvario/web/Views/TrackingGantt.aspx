<%@ Page Language="c#" AutoEventWireup="true" Inherits="Velvario.Web.TrackingGantt" EnableSessionState="True" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.01 Frameset//EN">
<html>
<head>
	<title><%=HttpUtility.HtmlEncode(mpp != null ? mpp.ProjectHeader.ProjectTab : "")%></title>
	<%-- the commands of the Gantt chart for the main page's menus (its frames, inside this frameset, do not reach it) --%>
	<% if (Request.QueryString["ViewType"] != "lower") { %><%=JavascriptToEnableCapabilitiesInPage%><% } %>
</head>
<%-- the Gantt chart: the task sheet on the left, the bars on the right (the split of the view) --%>
<frameset id="frmGantt" cols="<%=Split%>,*" border="4" framespacing="4">
	<frame name="frmGanttTasks" id="frmGanttTasks" src="TasksView.aspx<%=HttpUtility.HtmlAttributeEncode(Request.Url.Query)%>" scrolling="auto" />
	<frame name="frmGanttChart" id="frmGanttChart" src="TrackingGanttView1.aspx<%=HttpUtility.HtmlAttributeEncode(Request.Url.Query)%>" scrolling="auto" />
</frameset>
</html>

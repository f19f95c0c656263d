<%@ Page Language="c#" AutoEventWireup="true" Inherits="Velvario.Web.NetworkDiagramView" EnableSessionState="True" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.01 Transitional//EN">
<html>
<head>
	<title>Network Diagram</title>
	<link rel="stylesheet" type="text/css" href="../<%=HttpUtility.HtmlAttributeEncode(System.Convert.ToString(Session["sThemePath"]))%>theme.css" />
	<script type="text/javascript" src="../scripts/views.js"></script>
	<script type="text/javascript">
		// the diagram's page methods: a box selected (its image drawn again), a summary
		// expanded or collapsed, the boxes drawn again
		function SelectTask(e, uid, selected)
		{
			if (SelectedTask != -1 && SelectedTask != uid)
				PageMethods.SelectTask({ ItemUniqueID: SelectedTask, Refresh: false }, ShowTask);
			SetSelectedTask(uid);
			PageMethods.SelectTask({ ItemUniqueID: uid, Refresh: selected }, ShowTask);
		}
		function ShowTask(packet)
		{
			var img = document.getElementById('task_' + packet.ItemUniqueID);
			if (packet.Accept && img != null) img.src = packet.InnerHTML;
		}
		function ExpandTask(uid)
		{
			PageMethods.ExpandTask(uid, function (accepted) { if (accepted) RefreshDiagram(); });
		}
		function RefreshDiagram()
		{
			PageMethods.RefreshView(true, function (packet) { if (packet.Accept) document.getElementById('diagram').innerHTML = packet.InnerHTML; });
		}
		function TaskDepend(first, second) { }
	</script>
</head>
<body topmargin="0" leftmargin="0" onclick="ActivateView();" onmousedown="<%=OnMouseDown%>" onmouseup="<%=OnMouseUp%>">
	<form id="Form1" method="post" runat="server">
		<asp:ScriptManager ID="PageScriptManager" runat="server" EnablePageMethods="true" />
		<% if (mError != "") { %>
		<font color="red" face="Verdana" size="-1"><%=HttpUtility.HtmlEncode(mError)%></font>
		<% } %>
		<%-- a box per task (an image of GenerateImage) and the lines between predecessors and successors --%>
		<div id="diagram" style="position:relative"><%=Velvario.Web.NetworkDiagramView.Draw(true)%></div>
	</form>
</body>
</html>

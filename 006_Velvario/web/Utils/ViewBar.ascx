<%@ Control Language="c#" AutoEventWireup="true" Inherits="Velvario.Web.ViewBar" %>
<table id="tblViewBar" cellpadding="0" cellspacing="0" border="0" width="100%">
<% for (int i = 0; i < Items.Count; i++) { Velvario.Web.ViewBarItem item = Items[i]; %>
	<tr>
		<td class="ViewBarItem" align="center" title="<%= HttpUtility.HtmlAttributeEncode(item.ToolTip) %>"
			onclick="<%= item.OpenInNewWindow ? "new_window('" + item.Action + ".aspx?mppfile=' + mppf, '" + item.Action + "', " + item.NewWindowWidth + ", " + item.NewWindowHeight + ");" : "SwitchView('" + item.Action + "', mppf, '" + Velvario.Web.Utils.EscapeSQL(HttpUtility.UrlEncode(item.Title)) + "');" %>">
			<img src="Images/<%= item.ImageName %>" width="32" height="32" alt="" /><br />
			<span class="ViewBarText"><%= HttpUtility.HtmlEncode(item.Title) %></span>
		</td>
	</tr>
<% } %>
</table>
<script type="text/javascript">
	// the view bar is filled on the server; nothing to start here
</script>

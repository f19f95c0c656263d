<%@ Page Language="c#" AutoEventWireup="true" Inherits="Velvario.Web.ResourceGraphView" EnableSessionState="True" %>
<%@ Import Namespace="Velvario.ZENBETRO.Mpp" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.01 Transitional//EN">
<html>
<head>
	<title><%=HttpUtility.HtmlEncode(strProjectName)%></title>
	<link rel="stylesheet" type="text/css" href="<%=strLocation%><%=HttpUtility.HtmlAttributeEncode(System.Convert.ToString(Session["sThemePath"]))%>theme.css" />
	<script type="text/javascript" src="../scripts/views.js"></script>
	<script type="text/javascript">
		// shows the graph of another resource
		function ResourceGraphOption(uid)
		{
			location.href = 'ResourceGraphView.aspx?<%=HttpUtility.JavaScriptStringEncode(QueryWithoutResourceGraphOption)%>&ResourceGraphOption=' + uid;
		}
	</script>
</head>
<body topmargin="0" leftmargin="0" onclick="ActivateView();">
	<form id="frmResourceGraphView" method="post" runat="server">
		<% if (mError != "") { %>
		<font color="red" face="Verdana" size="-1"><%=HttpUtility.HtmlEncode(mError)%></font>
		<% } %>
		<% if (mHasResources) { %>
		<%-- the resource and its peak units per step of the zoom (1 day, 3 days, a week, a month) --%>
		<table cellpadding="2" cellspacing="0" border="0" class="NormalText">
			<tr>
				<td valign="top" nowrap>
					<select id="lstResources" onchange="ResourceGraphOption(this.value);">
					<% foreach (Resource r in Resources) if (!r.IsNull) { %>
						<option value="<%=r.UniqueID%>"<%=r.UniqueID.ToString() == mResourceUniqueID ? " selected" : ""%>><%=HttpUtility.HtmlEncode(r.Name)%></option>
					<% } %>
					</select>
					<br />Max. Units: <span id="maxUnits"><%=Math.Round(mMaxUnits * 100)%>%</span>
				</td>
				<td valign="bottom">
					<table id="tblGraph" cellpadding="0" cellspacing="1" border="0">
						<tr valign="bottom">
						<% double pixelsPerUnit = MaxResourceValue > 0.00001 ? 150.0 / MaxResourceValue : 0;
						   System.Collections.ArrayList steps = new System.Collections.ArrayList();
						   // the steps in the order of their dates (the list is keyed by "year_month_day" texts)
						   for (DateTime d = ocdate; aAllocationZoom != null && d <= edate; d = ResourceGraphView.EndOfZoomStep(d, Zoom))
							   steps.Add(aAllocationZoom[d.Year + "_" + d.Month + "_" + d.Day]);
						   foreach (ResourceGraphView.Allocation a in steps) {
							double over = Math.Max(0, a.Value - mMaxUnits), under = a.Value - over; %>
							<td width="<%=ColumnWidthInPixels%>" title="<%=a.Start.ToString("d")%>: <%=Math.Round(a.Value * 100)%>%"><% if (over > 0) { %><img src="../Images/RGOverAllocatedBar.gif" width="<%=ColumnWidthInPixels - 1%>" height="<%=Math.Max(1, (int)Math.Round(over * pixelsPerUnit))%>" /><br /><% } %><img src="../Images/<%=under > 0 ? "RGAllocatedBar.gif" : "pix.gif"%>" width="<%=ColumnWidthInPixels - 1%>" height="<%=Math.Max(1, (int)Math.Round(under * pixelsPerUnit))%>" /></td>
						<% } %>
						</tr>
						<tr>
						<% foreach (ResourceGraphView.Allocation a in steps) { %>
							<td class="RGValue" align="center"><%=a.Value > 0 ? Math.Round(a.Value * 100).ToString() + "%" : ""%></td>
						<% } %>
						</tr>
					</table>
				</td>
			</tr>
		</table>
		<% } %>
	</form>
</body>
</html>

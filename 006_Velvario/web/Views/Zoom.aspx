<%@ Page Language="c#" AutoEventWireup="true" Inherits="Velvario.Web.Migrated_Zoom" EnableSessionState="True" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN" >
<html>
	<head>
		<title><%=m_zoom%></title>
		<link rel="stylesheet" type="text/css" href="../<%=Session["sThemePath"]%>epc.css">
		<script type="text/javascript">
		// pixels a day of each timescale unit at 100 %
		var <%=jsTimescale%>;
		var panels = { NetworkDiagramView: 'Network', TaskUsageView: 'TaskUsage', ResourceUsageView: 'ResourceUsage', ResourceGraphView: 'ResourceGraph' };
		// the Gantt chart's periods named; the panel of the view asked for (View=), else of the view the main page shows
		function init()
		{
			var periods = ['<%=m_1week%>', '<%=m_2weeks%>', '<%=m_1month%>', '<%=m_1year%>'];
			for (var i = 0; i < periods.length; i++) document.getElementById('SelectZoomGantt').options[i].text = periods[i];
			var view = '<%=HttpUtility.JavaScriptStringEncode(View)%>';
			if (view == '' && window.opener != null && window.opener.LastPage != null) view = panels[window.opener.LastPage] || 'Gantt';
			if (document.getElementById('panel' + view) == null) view = 'Gantt';
			document.getElementById('panel' + view).style.display = '';
		}
		// the view of the main page again at the chosen zoom: the Gantt chart's timescale is
		// fitted to the chosen period (days), the other views take their zoom
		function _Submit(view)
		{
			var main = window.opener, value = document.getElementById('SelectZoom' + view).value, query = '&Zoom=' + value;
			if (view == 'Gantt')
			{
				var days = parseInt(value), bottom = (days <= 14) ? 'd' : (days <= 31) ? 'w' : 'm', middle = (days <= 14) ? 'w' : (days <= 31) ? 'm' : 'y', perDay = 1;
				for (var i = 0; i < PixelsPerDay.length; i++) if (PixelsPerDay[i][0] == bottom) perDay = PixelsPerDay[i][1];
				var width = (main != null && main.ViewFrame != null) ? main.ViewFrame('frmViews').clientWidth / 2 : 500;
				query = '&TsSize=' + Math.max(20, Math.min(300, Math.round(100 * width / (days * perDay)))) + '&MiddleUnits=' + middle + '&BottomUnits=' + bottom;
			}
			if (main != null && main.ViewFrame != null)
				main.ViewFrame('frmViews').src = 'Views/' + main.LastPage + '.aspx?mppfile=' + main.mppf + (main.pass ? '&pass=' + main.pass : '') + '&ViewName=' + main.LastViewName + query;
			window.close();
		}
		</script>
	</head>
	<body onload="init();">
		<form id="Form1" method="post" runat="server">
			<div id="panelNetwork" style="display:none"><%=m_zoomto%>
				<select id="SelectZoomNetwork" runat="server"><option value="25">25%</option><option value="50">50%</option><option value="75">75%</option><option value="100" selected>100%</option><option value="150">150%</option><option value="200">200%</option></select>
				<input type="button" id="cmdOK1" runat="server" onclick="_Submit('Network');" /><input type="button" id="cmdCancel1" runat="server" onclick="window.close();" />
			</div>
			<div id="panelGantt" style="display:none"><%=m_zoomto%>
				<select id="SelectZoomGantt" runat="server"><option value="7"></option><option value="14"></option><option value="30"></option><option value="365"></option></select>
				<input type="button" id="cmdOK2" runat="server" onclick="_Submit('Gantt');" /><input type="button" id="cmdCancel2" runat="server" onclick="window.close();" />
			</div>
			<%-- the usage views and the graph: columns of 1, 3, 7 or 28 days --%>
			<div id="panelTaskUsage" style="display:none"><%=m_zoomto%>
				<select id="SelectZoomTaskUsage" runat="server"><option value="1">1</option><option value="2">3</option><option value="3">7</option><option value="4">28</option></select>
				<input type="button" id="cmdOK3" runat="server" onclick="_Submit('TaskUsage');" /><input type="button" id="cmdCancel3" runat="server" onclick="window.close();" />
			</div>
			<div id="panelResourceUsage" style="display:none"><%=m_zoomto%>
				<select id="SelectZoomResourceUsage" runat="server"><option value="1">1</option><option value="2">3</option><option value="3">7</option><option value="4">28</option></select>
				<input type="button" id="cmdOK4" runat="server" onclick="_Submit('ResourceUsage');" /><input type="button" id="cmdCancel4" runat="server" onclick="window.close();" />
			</div>
			<div id="panelResourceGraph" style="display:none"><%=m_zoomto%>
				<select id="SelectZoomResourceGraph" runat="server"><option value="1">1</option><option value="2">3</option><option value="3">7</option><option value="4">28</option></select>
				<input type="button" id="cmdOK5" runat="server" onclick="_Submit('ResourceGraph');" /><input type="button" id="cmdCancel5" runat="server" onclick="window.close();" />
			</div>
		</form>
	</body>
</html>

<%@ Page Language="c#" AutoEventWireup="true" Inherits="Velvario.Web.TimeScale" EnableSessionState="True" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN" >
<html>
	<head>
		<title><%=kTimescale%></title>
		<link rel="stylesheet" type="text/css" href="<%=Session["sThemePath"]%>epc.css">
		<script type="text/javascript">
		// the tiers' units from the largest (y) to the smallest (h) and their pixels a day
		<%=jsUnitsTypesChars%>;
		var tiers = ['top', 'middle', 'bottom'];
		function Select(name) { return document.getElementById('DropDownList_' + name); }
		function showtab(tier)
		{
			for (var i = 0; i < tiers.length; i++)
				document.getElementById('tab_' + tiers[i]).style.display = (tiers[i] == tier) ? '' : 'none';
		}
		// a tier's units may not be smaller than those of the tier below it: the change is
		// refused and the last good choice comes back
		function UnitsChange(tier, history)
		{
			var top = Select('Top_Units').selectedIndex, middle = Select('Middle_Units').selectedIndex, bottom = Select('Bottom_Units').selectedIndex;
			var show = parseInt(Select('Show').value);
			if ((show == 3 && top > middle) || (show >= 2 && middle > bottom))
			{
				alert('<%=kFRMTimescale_ErrMsg%>');
				Select(tier + '_Units').selectedIndex = parseInt(document.getElementById(history).value);
			}
			else document.getElementById(history).value = Select(tier + '_Units').selectedIndex;
		}
		function TopUnits_change() { UnitsChange('Top', 'history_tu'); }
		function MiddleUnits_change() { UnitsChange('Middle', 'history_mu'); }
		function BottomUnits_change() { UnitsChange('Bottom', 'history_bu'); }
		function TopCount_change() { document.getElementById('history_tc').value = Select('Top_Count').selectedIndex; }
		function MiddleCount_change() { document.getElementById('history_mc').value = Select('Middle_Count').selectedIndex; }
		function BottomCount_change() { document.getElementById('history_bc').value = Select('Bottom_Count').selectedIndex; }
		function Show_change()
		{
			var show = parseInt(Select('Show').value);
			document.getElementById('toptab_lnk').style.visibility = (show == 3) ? 'visible' : 'hidden';
			document.getElementById('bottomtab_lnk').style.visibility = (show >= 2) ? 'visible' : 'hidden';
			showtab('middle');
		}
		// the width of the smallest tier's unit at the chosen size
		function doPreview()
		{
			var show = parseInt(Select('Show').value), tier = (show >= 2) ? 'Bottom' : 'Middle', units = Select(tier + '_Units').value, perDay = 0;
			for (var i = 0; i < UnitsTypesChars.length; i++) if (UnitsTypesChars[i][0] == units) perDay = UnitsTypesChars[i][1];
			document.getElementById('preview').innerHTML = '<%=kFRMTimescale_Preview%>: ' + Select(tier + '_Units').options[Select(tier + '_Units').selectedIndex].text + ' x ' + Select(tier + '_Count').value
				+ ' = ' + Math.round(perDay * parseInt(Select(tier + '_Count').value) * parseInt(Select('Size').value) / 100) + ' px';
		}
		// the view of the main page again, with these tiers, which the main page keeps for the view
		function _Submit()
		{
			var main = window.opener, t = (main != null && main.ViewTimescale != null) ? main.ViewTimescale() : null;
			var query = '&TsSize=' + Select('Size').value + '&NumTiers=' + Select('Show').value;
			var names = ['Top', 'Middle', 'Bottom'];
			if (t != null) { t.Size = parseInt(Select('Size').value); t.Show = parseInt(Select('Show').value); }
			for (var i = 0; i < names.length; i++)
			{
				query += '&' + names[i] + 'Units=' + Select(names[i] + '_Units').value + '&' + names[i] + 'Count=' + Select(names[i] + '_Count').value;
				if (t != null) { t[names[i] + 'Units'] = Select(names[i] + '_Units').value; t[names[i] + 'Count'] = parseInt(Select(names[i] + '_Count').value); }
			}
			if (main != null && main.ViewFrame != null)
				main.ViewFrame('frmViews').src = 'Views/' + main.LastPage + '.aspx?mppfile=' + main.mppf + (main.pass ? '&pass=' + main.pass : '') + '&ViewName=' + main.LastViewName + query;
			window.close();
		}
		</script>
	</head>
	<body onload="showtab('middle');doPreview();">
		<form id="frmTimescale" method="post" runat="server">
			<input type="hidden" id="history_tu" runat="server" /><input type="hidden" id="history_tc" runat="server" />
			<input type="hidden" id="history_mu" runat="server" /><input type="hidden" id="history_mc" runat="server" />
			<input type="hidden" id="history_bu" runat="server" /><input type="hidden" id="history_bc" runat="server" />
			<table cellpadding="4" cellspacing="0" border="0" style="width:100%">
				<tr>
					<td><asp:HyperLink id="toptab_lnk" runat="server" /></td>
					<td><asp:HyperLink id="middletab_lnk" runat="server" /></td>
					<td><asp:HyperLink id="bottomtab_lnk" runat="server" /></td>
				</tr>
				<tr id="tab_top"><td colspan="3"><%=kFRMTimescale_TopTierForm%><br />
					<%=kFRMTimescale_Units%> <asp:DropDownList id="DropDownList_Top_Units" runat="server" />
					<%=kFRMTimescale_Count%> <asp:DropDownList id="DropDownList_Top_Count" runat="server" /></td></tr>
				<tr id="tab_middle"><td colspan="3"><%=kFRMTimescale_MiddleTierForm%><br />
					<%=kFRMTimescale_Units%> <asp:DropDownList id="DropDownList_Middle_Units" runat="server" />
					<%=kFRMTimescale_Count%> <asp:DropDownList id="DropDownList_Middle_Count" runat="server" /></td></tr>
				<tr id="tab_bottom"><td colspan="3"><%=kFRMTimescale_BottomTierForm%><br />
					<%=kFRMTimescale_Units%> <asp:DropDownList id="DropDownList_Bottom_Units" runat="server" />
					<%=kFRMTimescale_Count%> <asp:DropDownList id="DropDownList_Bottom_Count" runat="server" /></td></tr>
				<tr><td colspan="3">
					<%=kFRMTimescale_Show%> <asp:DropDownList id="DropDownList_Show" runat="server" />
					<%=kFRMTimescale_Size%> <asp:DropDownList id="DropDownList_Size" runat="server" /></td></tr>
				<tr><td colspan="3"><div id="preview" style="height:<%=sHeight%>px"></div></td></tr>
				<tr><td colspan="3" align="right">
					<input type="button" value="<%=kOK%>" onclick="_Submit();" />
					<input type="button" value="<%=kCancel%>" onclick="window.close();" /></td></tr>
			</table>
		</form>
	</body>
</html>

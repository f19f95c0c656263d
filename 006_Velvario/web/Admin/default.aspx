<%@ Page Language="c#" AutoEventWireup="true" Inherits="Velvario.Web.Admin._Default1" EnableSessionState="True" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN" >
<HTML>
	<HEAD>
		<TITLE><%=Title%></TITLE>
		<LINK rel="stylesheet" type="text/css" href="../<%=Session["sThemePath"]%>epc.css">
		<SCRIPT type="text/javascript">
		// the lists go back to the server in the hidden text boxes: the menu keys shown and hidden
		// ("-" before each), the server folders ("*" before each), the allowed data sources (",")
		function Join(id, before, separator)
		{
			var list = document.getElementById(id), items = [];
			for (var i = 0; i < list.options.length; i++) items.push(before + list.options[i].value);
			return items.join(separator);
		}
		function Collect()
		{
			document.getElementById('textShow').value = Join('listMenuEnabled', '-', '');
			document.getElementById('textHide').value = Join('listMenuDisabled', '-', '');
			document.getElementById('textServerLink').value = Join('listMPPPath', '*', '');
			document.getElementById('textAllow').value = Join('listODBCAllow', '', ',');
			// no entry is sent chosen: the server knows only the entries it listed (it fails on the others)
			var lists = ['listMenuEnabled', 'listMenuDisabled', 'listMPPPath', 'listODBCAllow', 'listODBCDeny'];
			for (var i = 0; i < lists.length; i++) document.getElementById(lists[i]).selectedIndex = -1;
			return true;
		}
		// the ODBC tab: all data sources (ODBC_USE yes), or those allowed (ODBC_ALLOWED_DSN_LIST) and the others
		function ShowDSN(all)
		{
			var lists = { listODBCAllow: all ? <%=AllDSNList%> : <%=AllowDSNList%>, listODBCDeny: all ? [] : <%=DenyDSNList%> };
			for (var id in lists)
			{
				var list = document.getElementById(id);
				list.options.length = 0;
				for (var i = 0; i < lists[id].length; i++) list.options.add(new Option(lists[id][i], lists[id][i]));
				list.disabled = all;
			}
		}
		// moves the selected entries of one list to another
		function Move(from, to)
		{
			var a = document.getElementById(from), b = document.getElementById(to);
			for (var i = a.options.length - 1; i >= 0; i--)
				if (a.options[i].selected) { b.appendChild(a.options[i]); }
		}
		function AddPath()
		{
			var text = document.getElementById('textMPPPath');
			if (text.value == '') return;
			var o = document.createElement('option');
			o.value = o.text = text.value;
			document.getElementById('listMPPPath').appendChild(o);
			text.value = '';
		}
		function RemovePath() { var l = document.getElementById('listMPPPath'); if (l.selectedIndex >= 0) l.remove(l.selectedIndex); }
		// the chosen server folder (or the one typed) tried by TestConnection.aspx
		function TestPath()
		{
			var l = document.getElementById('listMPPPath'), path = (l.selectedIndex >= 0) ? l.options[l.selectedIndex].value : document.getElementById('textMPPPath').value;
			if (path != '') window.open('TestConnection.aspx?type=SL&path=' + encodeURIComponent(path), 'TestConnection', 'width=350,height=150');
		}
		</SCRIPT>
	</HEAD>
	<BODY>
		<form id="frmAdmin" method="post" runat="server" onsubmit="return Collect();">
		<%-- the settings of web.config, in the administrator's tabs; <%=ConectedUsers%> sessions are open --%>
		<p class="Content"><%=ConectedUsers%></p>
		<fieldset><legend><%=TabNames[0]%></legend><table class="Content">
			<tr title="<%=HttpUtility.HtmlAttributeEncode(ShortDescriptions[0].ToolTip)%>"><td colspan="2"><asp:CheckBox id="checkLoadSubprojects" runat="server" /></td></tr>
			<tr title="<%=HttpUtility.HtmlAttributeEncode(ShortDescriptions[1].ToolTip)%>"><td colspan="2"><asp:CheckBox id="checkAllowNetworkPaths" runat="server" /></td></tr>
			<tr title="<%=HttpUtility.HtmlAttributeEncode(ShortDescriptions[2].ToolTip)%>"><td colspan="2"><asp:CheckBox id="checkDisableCaching" runat="server" /></td></tr>
			<tr><td colspan="2"><b><%=lblTitlePrint%></b></td></tr>
			<tr title="<%=HttpUtility.HtmlAttributeEncode(ShortDescriptions[3].ToolTip)%>"><td colspan="2"><asp:CheckBox id="checkPrintOptimization" runat="server" /></td></tr>
			<tr title="<%=HttpUtility.HtmlAttributeEncode(ShortDescriptions[4].ToolTip)%>"><td><asp:Label id="labelMaxPrintJobs" runat="server" /></td><td><asp:TextBox id="textMaxPrintJobs" runat="server" /></td></tr>
			<tr title="<%=HttpUtility.HtmlAttributeEncode(ShortDescriptions[5].ToolTip)%>"><td><asp:Label id="labelDefaultPrintPages" runat="server" /></td><td><asp:TextBox id="textDefaultPrintPages" runat="server" /></td></tr>
			<tr title="<%=HttpUtility.HtmlAttributeEncode(ShortDescriptions[6].ToolTip)%>"><td colspan="2"><asp:CheckBox id="checkUseSessionTimeout" runat="server" /></td></tr>
			<tr title="<%=HttpUtility.HtmlAttributeEncode(ShortDescriptions[7].ToolTip)%>"><td><asp:Label id="labelSessionTimeout" runat="server" /></td><td><asp:TextBox id="textSessionTimeout" runat="server" /></td></tr>
			<tr title="<%=HttpUtility.HtmlAttributeEncode(ShortDescriptions[8].ToolTip)%>"><td><asp:Label id="labelApplicationURL" runat="server" /></td><td><asp:TextBox id="textApplicationURL" runat="server" /></td></tr>
			<tr title="<%=HttpUtility.HtmlAttributeEncode(ShortDescriptions[9].ToolTip)%>"><td><asp:Label id="labelExitRedirect" runat="server" /></td><td><asp:TextBox id="textExitRedirect" runat="server" /></td></tr>
		</table></fieldset>
		<fieldset><legend><%=TabNames[1]%></legend><table class="Content">
			<tr title="<%=HttpUtility.HtmlAttributeEncode(ShortDescriptions[10].ToolTip)%>"><td colspan="2"><asp:CheckBox id="checkUsePagination" runat="server" /></td></tr>
			<tr title="<%=HttpUtility.HtmlAttributeEncode(ShortDescriptions[11].ToolTip)%>"><td><asp:Label id="lblMaxTask" runat="server" /></td><td><asp:TextBox id="textMaxTask" runat="server" /></td></tr>
			<tr title="<%=HttpUtility.HtmlAttributeEncode(ShortDescriptions[12].ToolTip)%>"><td><asp:Label id="lblMaxResource" runat="server" /></td><td><asp:TextBox id="textMaxResource" runat="server" /></td></tr>
			<tr title="<%=HttpUtility.HtmlAttributeEncode(ShortDescriptions[13].ToolTip)%>"><td colspan="2"><asp:CheckBox id="checkShowBarFormat" runat="server" /></td></tr>
			<tr title="<%=HttpUtility.HtmlAttributeEncode(ShortDescriptions[14].ToolTip)%>"><td colspan="2"><asp:CheckBox id="checkShowTitle" runat="server" /></td></tr>
			<tr title="<%=HttpUtility.HtmlAttributeEncode(ShortDescriptions[15].ToolTip)%>"><td colspan="2"><asp:CheckBox id="checkShowMenu" runat="server" /></td></tr>
			<tr title="<%=HttpUtility.HtmlAttributeEncode(ShortDescriptions[16].ToolTip)%>"><td colspan="2"><asp:CheckBox id="checkShowToolbar" runat="server" /></td></tr>
			<tr title="<%=HttpUtility.HtmlAttributeEncode(ShortDescriptions[17].ToolTip)%>"><td colspan="2"><asp:CheckBox id="checkShowViewBar" runat="server" /></td></tr>
			<tr><td colspan="2"><b><%=lblTitleResouceUsage%></b></td></tr>
			<tr title="<%=HttpUtility.HtmlAttributeEncode(ShortDescriptions[18].ToolTip)%>"><td colspan="2"><asp:CheckBox id="checkMergeResources" runat="server" /></td></tr>
			<tr title="<%=HttpUtility.HtmlAttributeEncode(ShortDescriptions[19].ToolTip)%>"><td><asp:Label id="labelWeeksDisplayed" runat="server" /></td><td><asp:TextBox id="txtNrWeeksDisplayed" runat="server" /></td></tr>
			<tr title="<%=HttpUtility.HtmlAttributeEncode(ShortDescriptions[20].ToolTip)%>"><td colspan="2"><asp:CheckBox id="checkCurrentDateWeek" runat="server" /></td></tr>
			<tr title="<%=HttpUtility.HtmlAttributeEncode(ShortDescriptions[21].ToolTip)%>"><td colspan="2"><asp:CheckBox id="checkShowUnassigned" runat="server" /></td></tr>
			<tr title="<%=HttpUtility.HtmlAttributeEncode(ShortDescriptions[22].ToolTip)%>"><td colspan="2"><asp:CheckBox id="checkUseHierarchical" runat="server" /></td></tr>
		</table></fieldset>
		<fieldset><legend><%=TabNames[2]%></legend><table class="Content">
			<tr title="<%=HttpUtility.HtmlAttributeEncode(ShortDescriptions[23].ToolTip)%>"><td><asp:Label id="labelSMTPServer" runat="server" /></td><td><asp:TextBox id="textSMTPServer" runat="server" /></td></tr>
			<tr title="<%=HttpUtility.HtmlAttributeEncode(ShortDescriptions[24].ToolTip)%>"><td><asp:Label id="labelMailFrom" runat="server" /></td><td><asp:TextBox id="textMailFrom" runat="server" /></td></tr>
			<tr title="<%=HttpUtility.HtmlAttributeEncode(ShortDescriptions[25].ToolTip)%>"><td><asp:Label id="labelMailBody" runat="server" /></td><td><asp:TextBox id="textMailBody" runat="server" TextMode="MultiLine" Rows="4" Width="300px" /></td></tr>
		</table></fieldset>
		<fieldset><legend><%=TabNames[3]%></legend><table class="Content">
			<tr title="<%=HttpUtility.HtmlAttributeEncode(ShortDescriptions[26].ToolTip)%>"><td><asp:Label id="labelShow" runat="server" /><br /><asp:ListBox id="listMenuEnabled" runat="server" SelectionMode="Multiple" Rows="10" /></td>
				<td><input type="button" value="&gt;" onclick="Move('listMenuEnabled', 'listMenuDisabled');" /><br /><input type="button" value="&lt;" onclick="Move('listMenuDisabled', 'listMenuEnabled');" /></td>
				<td><asp:Label id="labelHide" runat="server" /><br /><asp:ListBox id="listMenuDisabled" runat="server" SelectionMode="Multiple" Rows="10" /></td></tr>
		</table>
		<asp:TextBox id="textShow" runat="server" style="DISPLAY:none" /><asp:TextBox id="textHide" runat="server" style="DISPLAY:none" /></fieldset>
		<fieldset><legend><%=TabNames[4]%></legend><table class="Content">
			<tr title="<%=HttpUtility.HtmlAttributeEncode(ShortDescriptions[27].ToolTip)%>"><td><asp:Label id="labelDefaultLanguage" runat="server" /></td><td><asp:DropDownList id="DropListDefaultLanuage" runat="server" /></td></tr>
			<tr title="<%=HttpUtility.HtmlAttributeEncode(ShortDescriptions[28].ToolTip)%>"><td><asp:Label id="labelTheme" runat="server" /></td><td><asp:DropDownList id="DropListThemes" runat="server" /></td></tr>
			<tr title="<%=HttpUtility.HtmlAttributeEncode(ShortDescriptions[29].ToolTip)%>"><td colspan="2"><asp:CheckBox id="checkShowLinkOnTop" runat="server" /></td></tr>
		</table></fieldset>
		<fieldset><legend><%=TabNames[5]%></legend><table class="Content">
			<tr title="<%=HttpUtility.HtmlAttributeEncode(ShortDescriptions[30].ToolTip)%>"><td><asp:Label id="labelMPPPath" runat="server" /><br /><asp:ListBox id="listMPPPath" runat="server" Rows="5" Width="300px" /></td></tr>
			<tr><td><asp:TextBox id="textMPPPath" runat="server" Width="300px" /> <input type="button" value="<%=lblAdd%>" onclick="AddPath();" /> <input type="button" value="<%=lblRemove%>" onclick="RemovePath();" /> <input type="button" value="<%=lblTestConnection%>" onclick="TestPath();" /></td></tr>
		</table>
		<asp:TextBox id="textServerLink" runat="server" style="DISPLAY:none" /></fieldset>
		<fieldset><legend><%=TabNames[6]%></legend><table class="Content">
			<tr title="<%=HttpUtility.HtmlAttributeEncode(ShortDescriptions[31].ToolTip)%>"><td colspan="3"><asp:RadioButton id="radioAllDSN" runat="server" GroupName="radioDSN" onclick="ShowDSN(true);" /> <asp:RadioButton id="radioAllowedDSN" runat="server" GroupName="radioDSN" onclick="ShowDSN(false);" /></td></tr>
			<tr><td><asp:Label id="labelAlow" runat="server" /><br /><asp:ListBox id="listODBCAllow" runat="server" SelectionMode="Multiple" Rows="6" /></td>
				<td><input type="button" value="&gt;" onclick="Move('listODBCAllow', 'listODBCDeny');" /><br /><input type="button" value="&lt;" onclick="Move('listODBCDeny', 'listODBCAllow');" /></td>
				<td><asp:Label id="labelDeny" runat="server" /><br /><asp:ListBox id="listODBCDeny" runat="server" SelectionMode="Multiple" Rows="6" /></td></tr>
		</table>
		<asp:TextBox id="textAllow" runat="server" style="DISPLAY:none" /></fieldset>
		<SCRIPT type="text/javascript">document.getElementById(<%=radioDSNAll%> ? 'radioAllDSN' : 'radioAllowedDSN').checked = true; ShowDSN(<%=radioDSNAll%>);</SCRIPT>
		<fieldset><legend><%=TabNames[7]%></legend><table class="Content">
			<tr title="<%=HttpUtility.HtmlAttributeEncode(ShortDescriptions[32].ToolTip)%>"><td><asp:Label id="labelSharePointUserName" runat="server" /></td><td><asp:TextBox id="textSharePointUserName" runat="server" /></td></tr>
			<tr><td><asp:Label id="labelSharePointPassword" runat="server" /></td><td><asp:TextBox id="textSharePointPassword" runat="server" TextMode="Password" /></td></tr>
		</table></fieldset>
		<asp:Button id="btnOK" runat="server" />
		<input type="button" value="<%=mCancel%>" onclick="window.close();" />
		</form>
	</BODY>
</HTML>

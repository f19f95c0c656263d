<%@ Page Language="c#" AutoEventWireup="true" Inherits="Velvario.Web.TaskInformation" EnableSessionState="True" %>
<%-- Project > Task Information and a view's double-click on a task (OpenTaskInfo): query
     mppfile, TaskUniqueID and tab (1 General, 2 Predecessors, 3 Resources, 4 Advanced, 5 Notes,
     6 Custom Fields). The controls are those of the generated ASP.taskinformation_aspx. --%>
<!DOCTYPE html public "-//w3c//dtd html 4.0 transitional//en" >
<html>
<head>
	<title><%= Title %></title>
	<link rel="stylesheet" type="text/css" href="<%= Session["sThemePath"] %>epc.css" />
	<script type="text/javascript">
		var tabindex = <%= TabIndex %>;
		var taskUniqueId = <%= TaskUniqueId %>;
		function SelectTab(n)
		{
			for (var i = 1; i <= 6; i++)
			{
				document.getElementById('panel' + i).style.display = (i == n) ? 'block' : 'none';
				document.getElementById('tab' + i).style.fontWeight = (i == n) ? 'bold' : 'normal';
			}
			document.getElementById('txtTab').value = n;
		}
		// the viewer shows the task; OK closes the dialog as Cancel does
		function changeTask() { window.close(); }
	</script>
</head>
<body style="background-color:<%= GetBackGroundColor() %>" onload="SelectTab(tabindex);">
	<form id="frmTaskInformation" method="post" runat="server">
		<asp:ScriptManager ID="PageScriptManager" runat="server" EnablePageMethods="true" />
		<div id="tabs">
			<span id="tab1" onclick="SelectTab(1)"><asp:Label ID="lblTabGeneral" runat="server" Text="General" /></span> |
			<span id="tab2" onclick="SelectTab(2)"><asp:Label ID="lblTabPredecessors" runat="server" Text="Predecessors" /></span> |
			<span id="tab3" onclick="SelectTab(3)"><asp:Label ID="lblTabResources" runat="server" Text="Resources" /></span> |
			<span id="tab4" onclick="SelectTab(4)"><asp:Label ID="lblTabAdvanced" runat="server" Text="Advanced" /></span> |
			<span id="tab5" onclick="SelectTab(5)"><asp:Label ID="lblTabNotes" runat="server" Text="Notes" /></span> |
			<span id="tab6" onclick="SelectTab(6)"><asp:Label ID="lblTabCustom" runat="server" Text="Custom Fields" /></span>
		</div>
		<div id="panel1">
			<asp:Label ID="lblName" runat="server" Text="Name:" /> <asp:TextBox ID="txtName" runat="server" Width="280px" ReadOnly="true" />
			<asp:Label ID="lblDuration" runat="server" Text="Duration: " /> <asp:TextBox ID="txtDuration" runat="server" ReadOnly="true" />
			<asp:CheckBox ID="chkEstimated" runat="server" Text="Estimated" Enabled="false" /><br>
			<asp:Label ID="lblPercent" runat="server" Text="Percent complete:" /> <asp:TextBox ID="txtPercent" runat="server" ReadOnly="true" />
			<asp:Label ID="lblPriority" runat="server" Text="Priority: " /> <asp:TextBox ID="txtPriority" runat="server" ReadOnly="true" /><br>
			<asp:Label ID="lblDates" runat="server" Text="Dates" /><br>
			<asp:Label ID="lblStart" runat="server" Text="Start:" /> <asp:TextBox ID="txtStart" runat="server" ReadOnly="true" />
			<asp:Label ID="lblFinish" runat="server" Text="Finish:" /> <asp:TextBox ID="txtFinish" runat="server" ReadOnly="true" /><br>
			<asp:CheckBox ID="chkHide" runat="server" Text="Hide task bar" Enabled="false" />
			<asp:CheckBox ID="chkRollup" runat="server" Text="Roll up Gantt bar to summary" Enabled="false" />
		</div>
		<div id="panel2">
			<asp:Label ID="lblNameP" runat="server" Text="Name:" /> <asp:TextBox ID="txtNameP" runat="server" Width="280px" ReadOnly="true" />
			<asp:Label ID="lblDurationP" runat="server" Text="Duration: " /> <asp:TextBox ID="txtDurationP" runat="server" ReadOnly="true" />
			<asp:CheckBox ID="chkEstimatedP" runat="server" Text="Estimated" Enabled="false" /><br>
			<asp:Label ID="lblPredecessors" runat="server" Text="Predecessors:" />
			<asp:Table ID="tblPredeccesors" runat="server" style="width:100%;" CellSpacing="0">
				<asp:TableHeaderRow>
					<asp:TableHeaderCell ID="tblID" runat="server" Width="50px" Text="ID" />
					<asp:TableHeaderCell ID="tblName" runat="server" Text="Task Name" />
					<asp:TableHeaderCell ID="tblPType" runat="server" Width="200px" Text="Type" />
					<asp:TableHeaderCell ID="tblLag" runat="server" Width="80px" Text="Lag" />
				</asp:TableHeaderRow>
			</asp:Table>
		</div>
		<div id="panel3">
			<asp:Label ID="lblNameR" runat="server" Text="Name:" /> <asp:TextBox ID="txtNameR" runat="server" Width="280px" ReadOnly="true" />
			<asp:Label ID="lblDurationR" runat="server" Text="Duration: " /> <asp:TextBox ID="txtDurationR" runat="server" ReadOnly="true" />
			<asp:CheckBox ID="chkEstimatedR" runat="server" Text="Estimated" Enabled="false" /><br>
			<asp:Label ID="lblRessources" runat="server" Text="Resources:" />
			<asp:Table ID="tblResources" runat="server" style="width:100%;" CellSpacing="0">
				<asp:TableHeaderRow>
					<asp:TableHeaderCell ID="tblResource" runat="server" Text="Resource Name" />
					<asp:TableHeaderCell ID="tblAssignment" runat="server" Width="200px" Text="Assignment Owner" />
					<asp:TableHeaderCell ID="tblUnits" runat="server" Width="100px" Text="Units" />
					<asp:TableHeaderCell ID="tblCost" runat="server" Width="100px" Text="Cost" />
				</asp:TableHeaderRow>
			</asp:Table>
		</div>
		<div id="panel4">
			<asp:Label ID="lblNameA" runat="server" Text="Name:" /> <asp:TextBox ID="txtNameA" runat="server" Width="280px" ReadOnly="true" />
			<asp:Label ID="lblDurationA" runat="server" Text="Duration: " /> <asp:TextBox ID="txtDurationA" runat="server" ReadOnly="true" />
			<asp:CheckBox ID="chkEstimatedA" runat="server" Text="Estimated" Enabled="false" /><br>
			<asp:Label ID="lblConstrain" runat="server" Text="Constrain task" /><br>
			<asp:Label ID="lblDeadline" runat="server" Text="Deadline:" /> <asp:TextBox ID="txtDeadline" runat="server" ReadOnly="true" />
			<asp:Label ID="lblType" runat="server" Text="Constrain type:" /> <asp:TextBox ID="txtType" runat="server" ReadOnly="true" />
			<asp:Label ID="lblDate" runat="server" Text="Constrain date:" /> <asp:TextBox ID="txtDate" runat="server" ReadOnly="true" /><br>
			<asp:Label ID="lblTask" runat="server" Text="Task type:" /> <asp:TextBox ID="txtTask" runat="server" ReadOnly="true" />
			<asp:Label ID="lblCalendar" runat="server" Text="Calendar:" /> <asp:TextBox ID="txtCalendar" runat="server" ReadOnly="true" />
			<asp:Label ID="lblWBS" runat="server" Text="WBS code:" /> <asp:TextBox ID="txtWBS" runat="server" ReadOnly="true" /><br>
			<asp:CheckBox ID="chkMilestone" runat="server" Text="Mark task as milestone" Enabled="false" />
		</div>
		<div id="panel5">
			<asp:Label ID="lblNameN" runat="server" Text="Name:" /> <asp:TextBox ID="txtNameN" runat="server" Width="280px" ReadOnly="true" />
			<asp:Label ID="lblDurationN" runat="server" Text="Duration: " /> <asp:TextBox ID="txtDurationN" runat="server" ReadOnly="true" />
			<asp:CheckBox ID="chkEstimatedN" runat="server" Text="Estimated" Enabled="false" /><br>
			<asp:Label ID="lblNotes" runat="server" Text="Notes:" /><br>
			<asp:TextBox ID="txtNotes" runat="server" TextMode="MultiLine" ReadOnly="true" style="width:100%; height:200px;" />
		</div>
		<div id="panel6">
			<asp:Label ID="lblNameC" runat="server" Text="Name:" /> <asp:TextBox ID="txtNameC" runat="server" Width="280px" ReadOnly="true" />
			<asp:Label ID="lblDurationC" runat="server" Text="Duration: " /> <asp:TextBox ID="txtDurationC" runat="server" ReadOnly="true" />
			<asp:CheckBox ID="chkEstimatedC" runat="server" Text="Estimated" Enabled="false" /><br>
			<asp:Label ID="lblCustom" runat="server" Text="Custom Fields" />
			<asp:Table ID="tblCustom" runat="server" style="width:100%;" CellSpacing="0">
				<asp:TableHeaderRow>
					<asp:TableHeaderCell ID="tblField" runat="server" Text="Custom Field Name" />
					<asp:TableHeaderCell ID="tblValue" runat="server" Text="Value" />
				</asp:TableHeaderRow>
			</asp:Table>
		</div>
		<%= mError %>
		<div style="text-align:right;">
			<asp:TextBox ID="txtTab" runat="server" style="display:none;" />
			<asp:Button ID="btnOK" runat="server" Width="80px" Text="OK" UseSubmitBehavior="false" OnClientClick="javascript:changeTask();return;" />
			<asp:Button ID="btnCancel" runat="server" Width="80px" Text="Cancel" UseSubmitBehavior="false" OnClientClick="javascript:window.close();return;" />
		</div>
	</form>
</body>
</html>

<%@ Page Language="c#" AutoEventWireup="true" Inherits="Views_taskdetailsformview" EnableSessionState="True" %>
<%@ Register TagPrefix="FormView" TagName="TaskFormBottomPanel" Src="~/Utils/TaskFormBottomPanel.ascx" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.01 Transitional//EN">
<html>
<head>
	<title>Task Details Form</title>
	<link rel="stylesheet" type="text/css" href="../<%=HttpUtility.HtmlAttributeEncode(System.Convert.ToString(Session["sThemePath"]))%>theme.css" />
	<script type="text/javascript" src="../scripts/views.js"></script>
</head>
<body topmargin="0" leftmargin="0" onclick="ActivateView();SetSelectedTask(<%=SelectedTask == null ? 0 : SelectedTask.UniqueID%>);" style="background-color:<%=Session["header_backcolor"]%>">
	<form id="frmTaskDetailsFormView" method="post" runat="server">
		<% if (mError != "") { %>
		<font color="red" face="Verdana" size="-1"><%=HttpUtility.HtmlEncode(mError)%></font>
		<% } %>
		<table style="width:100%;height:100%">
		<tr><td style="width:100%">
			<%-- the task: name, duration; its current, baseline or actual dates; constraint, priority, type, WBS code, percent complete --%>
			<asp:Panel ID="pnlTopPanel" runat="server" Width="100%">
				<asp:Label ID="lblTaskName" runat="server" Font-Size="XX-Small" />
				<asp:TextBox ID="txtTaskName" runat="server" Width="30%" ReadOnly="true" />&nbsp;
				<asp:Label ID="lblDuration" runat="server" Font-Size="XX-Small" />
				<asp:TextBox ID="txtDuration" runat="server" Width="10%" ReadOnly="true" />&nbsp;
				<asp:CheckBox ID="chkEffortDriven" runat="server" Font-Size="XX-Small" Enabled="false" />
				<asp:Button ID="btnPrevious" runat="server" OnClick="btnPrevious_Click" />
				<asp:Button ID="btnNext" runat="server" OnClick="btnNext_Click" />
				<table style="width:100%"><tr>
				<td><fieldset><legend id="grbDates" runat="server" style="font-size:xx-small"></legend>
					<asp:Label ID="lblStart" runat="server" Font-Size="XX-Small" />
					<asp:DropDownList ID="cmbStart" runat="server" />
					<asp:Label ID="lblFinish" runat="server" Font-Size="XX-Small" />
					<asp:DropDownList ID="cmbFinish" runat="server" />
					<asp:RadioButtonList ID="rdlRadioList" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" Font-Size="XX-Small" OnSelectedIndexChanged="rdlRadioList_SelectedIndexChanged">
						<asp:ListItem Selected="True">Current</asp:ListItem>
						<asp:ListItem>Baseline</asp:ListItem>
						<asp:ListItem>Actual</asp:ListItem>
					</asp:RadioButtonList>
				</fieldset></td>
				<td><fieldset><legend id="grbConstraint" runat="server" style="font-size:xx-small"></legend>
					<asp:DropDownList ID="cmbConstraint" runat="server" />
					<asp:Label ID="lblDate" runat="server" Font-Size="XX-Small" />
					<asp:DropDownList ID="cmbDate" runat="server" />
				</fieldset></td>
				</tr></table>
				<asp:Label ID="lblPriority" runat="server" Font-Size="XX-Small" />
				<asp:TextBox ID="txtPriority" runat="server" Width="7%" ReadOnly="true" />&nbsp;
				<asp:Label ID="lblTaskType" runat="server" Font-Size="XX-Small" />
				<asp:DropDownList ID="cmbTaskType" runat="server" />&nbsp;
				<asp:Label ID="lblWBSCode" runat="server" Font-Size="XX-Small" />
				<asp:TextBox ID="txtWBSCode" runat="server" Width="10%" ReadOnly="true" />&nbsp;
				<asp:Label ID="lblPercentComplete" runat="server" Font-Size="XX-Small" />
				<asp:TextBox ID="txtPercentComplete" runat="server" Width="7%" ReadOnly="true" />
			</asp:Panel>
		</td></tr>
		<tr><td style="width:100%;height:100%">
			<FormView:TaskFormBottomPanel ID="pnlBottomPanel" runat="server" />
		</td></tr>
		</table>
	</form>
</body>
</html>

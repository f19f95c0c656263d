<%@ Page Language="c#" AutoEventWireup="true" Inherits="Velvario.Web.ProjectInformation" EnableSessionState="True" %>
<%-- Project > Project Information: the open project's dates, schedule, calendar and priority
     (query mppfile) --%>
<html>
<head>
	<title><%= m_ProjInfo %></title>
	<link href="<%= Session["sThemePath"] %>epc.css" type="text/css" rel="stylesheet">
</head>
<body>
	<form id="frmProjectInformation" method="post" runat="server">
		<table>
			<tr><td><asp:Label id="lblStartDate" runat="server" /></td><td><asp:TextBox id="txtStartDate" runat="server" ReadOnly="true" /></td>
				<td><asp:Label id="lblCurrentDate" runat="server" /></td><td><asp:TextBox id="txtCurrentDate" runat="server" ReadOnly="true" /></td></tr>
			<tr><td><asp:Label id="lblFinishDate" runat="server" /></td><td><asp:TextBox id="txtFinishDate" runat="server" ReadOnly="true" /></td>
				<td><asp:Label id="lblStatusDate" runat="server" /></td><td><asp:TextBox id="txtStatusDate" runat="server" ReadOnly="true" /></td></tr>
			<tr><td><asp:Label id="lblSchedule" runat="server" /></td><td><asp:TextBox id="txtSchedule" runat="server" ReadOnly="true" /></td>
				<td><asp:Label id="lblCalendar" runat="server" /></td><td><asp:TextBox id="txtCalendar" runat="server" ReadOnly="true" /></td></tr>
			<tr><td colspan="2"><asp:Label id="lblTasksBegin" runat="server" /></td>
				<td><asp:Label id="lblPriority" runat="server" /></td><td><asp:TextBox id="txtPriority" runat="server" ReadOnly="true" /></td></tr>
		</table>
		<%= mError %>
		<p align="right"><input type="button" value="OK" style="width:75px" onclick="window.close();"></p>
	</form>
</body>
</html>

<%@ Page Language="c#" AutoEventWireup="true" Inherits="Velvario.Web.CalendarView" EnableSessionState="True" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.01 Transitional//EN">
<html>
<head>
	<title><%=HttpUtility.HtmlEncode(mpp != null ? mpp.ProjectHeader.ProjectTab : "")%></title>
	<link rel="stylesheet" type="text/css" href="../<%=HttpUtility.HtmlAttributeEncode(System.Convert.ToString(Session["sThemePath"]))%>theme.css" />
	<script type="text/javascript" src="../scripts/views.js"></script>
</head>
<body topmargin="0" leftmargin="0" onclick="ActivateView();">
	<form id="frmCalendar" method="post" runat="server">
		<% if (mError != "") { %>
		<font color="red" face="Verdana" size="-1"><%=HttpUtility.HtmlEncode(mError)%></font>
		<% } %>
		<%-- the month: previous and next month, the month and the year to show --%>
		<table cellspacing="0" cellpadding="2" border="0" class="NormalText">
			<tr>
				<td><asp:ImageButton id="btnPrev" runat="server" CommandName="Prev" ImageUrl="../Images/CalPrev.gif" AlternateText="&lt;" /></td>
				<td><asp:Label id="lblHeaderMonthTitle" runat="server" CssClass="CalMonthTitle" /></td>
				<td><asp:ImageButton id="btnNext" runat="server" CommandName="Next" ImageUrl="../Images/CalNext.gif" AlternateText="&gt;" /></td>
				<td><asp:DropDownList id="lstHeaderMonth" runat="server" AutoPostBack="true" /></td>
				<td><asp:DropDownList id="lstHeaderYear" runat="server" AutoPostBack="true" /></td>
			</tr>
		</table>
		<%-- a row of day names, then per week a row of dates and a row of task bars --%>
		<asp:Table id="tblData" runat="server" />
	</form>
</body>
</html>

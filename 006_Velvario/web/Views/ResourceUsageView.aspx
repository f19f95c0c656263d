<%@ Page Language="c#" AutoEventWireup="false" Inherits="Velvario.Web.ResourceUsageView" EnableSessionState="True" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.01 Transitional//EN">
<html>
<head>
	<title>Resource Usage</title>
	<link rel="stylesheet" type="text/css" href="../<%=HttpUtility.HtmlAttributeEncode(System.Convert.ToString(Session["sThemePath"]))%>theme.css" />
	<script type="text/javascript" src="../scripts/views.js"></script>
	<script type="text/javascript">
		// shows the page of weeks that holds the date (a date of the item's work)
		function FindPage(date)
		{
			document.getElementById('txtFindPage').value = date;
			document.forms[0].submit();
		}
	</script>
</head>
<body topmargin="0" leftmargin="0" onclick="ActivateView();">
	<form id="frmResourceUsage" method="post" runat="server">
		<input type="hidden" id="txtFindPage" runat="server" />
		<table id="tblMain" runat="server">
			<tr>
				<td valign="top">
					<%-- the pages of weeks, between the previous and next page --%>
					<table cellpadding="0" cellspacing="0" border="0" width="100%">
						<tr>
							<td width="16"><asp:ImageButton id="btnPrev" runat="server" CommandName="PAGE" ImageUrl="../Images/CalPrev.gif" AlternateText="&lt;" /></td>
							<td><asp:Table id="tblPages" runat="server" /></td>
							<td width="16"><asp:ImageButton id="btnNext" runat="server" CommandName="PAGE" ImageUrl="../Images/CalNext.gif" AlternateText="&gt;" /></td>
						</tr>
					</table>
				</td>
			</tr>
			<tr>
				<td valign="top" height="100%">
					<%-- per resource its work, then per assignment, in the columns of the timescale --%>
					<asp:Table id="tblRU" runat="server" />
				</td>
			</tr>
		</table>
	</form>
</body>
</html>

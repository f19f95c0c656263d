<%@ Page Language="c#" AutoEventWireup="true" Inherits="Views_resourcenameformview" EnableSessionState="True" %>
<%@ Register TagPrefix="FormView" TagName="ResourceFormBottomPanel" Src="~/Utils/ResourceFormBottomPanel.ascx" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.01 Transitional//EN">
<html>
<head>
	<title>Resource Name Form</title>
	<link rel="stylesheet" type="text/css" href="../<%=HttpUtility.HtmlAttributeEncode(System.Convert.ToString(Session["sThemePath"]))%>theme.css" />
	<script type="text/javascript" src="../scripts/views.js"></script>
</head>
<body topmargin="0" leftmargin="0" onclick="ActivateView();" style="background-color:<%=Session["header_backcolor"]%>">
	<form id="frmResourceNameFormView" method="post" runat="server">
		<% if (mError != "") { %>
		<font color="red" face="Verdana" size="-1"><%=HttpUtility.HtmlEncode(mError)%></font>
		<% } %>
		<table style="width:100%;height:100%">
		<tr><td style="width:100%">
			<asp:Panel ID="pnlTopPanel" runat="server" Width="100%">
				<asp:Label ID="lblResourceName" runat="server" Font-Size="XX-Small" />
				<asp:TextBox ID="txtResourceName" runat="server" Width="40%" ReadOnly="true" />&nbsp;
				<asp:Button ID="btnPrevious" runat="server" OnClick="btnPrevious_Click" />
				<asp:Button ID="btnNext" runat="server" OnClick="btnNext_Click" />
			</asp:Panel>
		</td></tr>
		<tr><td style="width:100%;height:100%">
			<FormView:ResourceFormBottomPanel ID="pnlBottomPanel" runat="server" />
		</td></tr>
		</table>
	</form>
</body>
</html>

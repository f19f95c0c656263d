<%@ Page Language="c#" AutoEventWireup="true" Inherits="Velvario.Web.Migrated_HideColumn" EnableSessionState="True" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN" >
<html>
	<head>
		<title><%=sTitle%></title>
		<link rel="stylesheet" type="text/css" href="<%=Session["sThemePath"]%>epc.css">
		<script type="text/javascript">
		// the view is prepared again without the column, then shown
		function _Submit()
		{
			if (window.opener != null && window.opener.RefreshView != null) window.opener.RefreshView();
			window.close();
		}
		</script>
	</head>
	<body>
		<form id="Form1" method="post" runat="server">
			<table style="width:100%" cellpadding="0" cellspacing="0" border="0">
				<tr style="width:100%">
					<td style="width:100%;padding-left:10px">
						<asp:DropDownList id="dropDownColumns" runat="server" Font-Names="MS Sans Serif" Font-Size="8.25pt" Width="272px" Height="21px" />
					</td>
				</tr>
				<tr style="width:100%;height:20px;">
					<td style="width:100%; height: 20px"></td>
				</tr>
				<tr style="width:100%">
					<td style="width:100%;padding-left:10px">
						<asp:Button id="buttonOK" runat="server" Text="OK" OnClick="buttonOK_Click" Width="80px" Height="23px" Font-Names="MS Sans Serif" Font-Size="8.25pt" />
					    <asp:Button id="buttonCancel" runat="server" Text="Cancel" Width="80px" Height="23px" Font-Names="MS Sans Serif" Font-Size="8.25pt" />
				    </td>
				</tr>
			</table>
		</form>
	</body>
</html>

<%@ Page Language="c#" AutoEventWireup="true" Inherits="Layout" EnableSessionState="True" %>
<%-- Format > Layout: Layout.aspx?mppfile=NAME, the Gantt chart's links, bar dates, bar height,
     roll-up, rounding and splits. OK sets them on the view; the main page then prepares it again. --%>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN" >
<HTML>
	<HEAD>
		<title><%=lblTitle%></title>
		<LINK rel="stylesheet" type="text/css" href="<%=Session["sThemePath"]%>epc.css">
		<SCRIPT type="text/javascript" language="JavaScript">
		// hide roll-up bars only goes with always roll up
		function chkAllwaysRollupClick()
		{
			document.getElementById('chkHideRollup').disabled = !document.getElementById('chkAllwaysRollup').checked;
		}
		</SCRIPT>
	</HEAD>
	<body>
		<form id="frmLayout" method="post" runat="server">
			<TABLE cellSpacing="0" cellPadding="3" border="0">
				<TR><TD colspan="2"><%=lblLinks%></TD></TR>
				<TR>
					<TD colspan="2">
						<asp:RadioButtonList id="rblLinks" runat="server" RepeatDirection="Horizontal">
							<asp:ListItem Value="0">None</asp:ListItem>
							<asp:ListItem Value="1">L-shaped</asp:ListItem>
							<asp:ListItem Value="2">S-shaped</asp:ListItem>
						</asp:RadioButtonList></TD>
				</TR>
				<TR><TD colspan="2"><%=lblBars%></TD></TR>
				<TR>
					<TD><asp:Label id="lblDateFormat" runat="server" /></TD>
					<TD><asp:DropDownList id="ddlDateFormat" runat="server" /></TD>
				</TR>
				<TR>
					<TD><asp:Label id="lblBarHeight" runat="server" /></TD>
					<TD><asp:DropDownList id="ddlBarHeight" runat="server" /></TD>
				</TR>
				<TR><TD colspan="2"><asp:CheckBox id="chkAllwaysRollup" runat="server" /></TD></TR>
				<TR><TD colspan="2"><asp:CheckBox id="chkHideRollup" runat="server" /></TD></TR>
				<TR><TD colspan="2"><asp:CheckBox id="chkRoundBars" runat="server" /></TD></TR>
				<TR><TD colspan="2"><asp:CheckBox id="chkShowSplits" runat="server" /></TD></TR>
				<TR>
					<TD colspan="2" align="right">
						<asp:Button id="btnOk" runat="server" Width="80px" OnClick="btnOK_Click" />
						<input type="button" value="<%=HttpUtility.HtmlAttributeEncode(lang != null ? lang.ValueForKey("kCancel") : "Cancel")%>" style="width:80px" onclick="window.close();" /></TD>
				</TR>
			</TABLE>
		</form>
	</body>
</HTML>

<%@ Page Language="c#" AutoEventWireup="true" Inherits="Velvario.Web.FilterValues" EnableSessionState="True" %>
<%-- The values of an interactive filter (the view's NewFilter), one prompt row after the other:
     FilterValues.aspx?mppfile=NAME, opened by the main page's FilterValues(). OK on the last row
     sets the filter on the view; Final() has the main page prepare the view again. --%>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN" >
<HTML>
	<HEAD>
		<title><%=HttpUtility.HtmlEncode(Title)%></title>
		<LINK rel="stylesheet" type="text/css" href="<%=Session["sThemePath"]%>epc.css">
		<SCRIPT type="text/javascript" language="JavaScript">
		function Final()
		{
			try
			{
				var v = window.opener;
				v.RefreshView();
			}
			catch (e)
			{
			}
			window.close();
		}
		</SCRIPT>
	</HEAD>
	<body>
		<form id="Form1" method="post" runat="server">
			<asp:Label id="labelCount" runat="server" style="display:none">0</asp:Label>
			<TABLE cellSpacing="0" cellPadding="4" border="0">
				<TR>
					<TD><asp:Label id="Label1" runat="server" style="FONT-SIZE:8.25pt; FONT-FAMILY:'MS Sans Serif'" /></TD>
					<TD><asp:TextBox id="TextBox1" runat="server" Width="200px" /><asp:DropDownList id="DropDownList1" runat="server" Width="200px" /></TD>
				</TR>
				<TR>
					<TD><asp:Label id="Label2" runat="server" style="FONT-SIZE:8.25pt; FONT-FAMILY:'MS Sans Serif'" /></TD>
					<TD><asp:TextBox id="TextBox2" runat="server" Width="200px" /><asp:DropDownList id="DropDownList2" runat="server" Width="200px" /></TD>
				</TR>
				<TR>
					<TD colSpan="2" align="right">
						<asp:Button id="buttonOK" runat="server" Text="OK" Width="80px" OnClick="buttonOK_Click" style="FONT-SIZE:8.25pt; FONT-FAMILY:'MS Sans Serif'" />
						<asp:Button id="buttonCancel" runat="server" Text="Cancel" Width="80px" style="FONT-SIZE:8.25pt; FONT-FAMILY:'MS Sans Serif'" /></TD>
				</TR>
			</TABLE>
		</form>
	</body>
</HTML>

<%@ Page Language="c#" AutoEventWireup="true" Inherits="Velvario.Web.ColumnDefinition" EnableSessionState="True" %>
<%-- Insert > Column: ColumnDefinition.aspx?mppfile=NAME[&after=INDEX of the column to insert after];
     a column header's double-click: ColumnDefinition.aspx?mppfile=NAME&column=INDEX (edits it).
     OK changes the active view's table; the main page then prepares the view again. --%>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN" >
<HTML>
	<HEAD>
		<TITLE><%=sColumnDefinition%></TITLE>
		<LINK rel="stylesheet" type="text/css" href="<%=Session["sThemePath"]%>epc.css">
		<SCRIPT type="text/javascript" language="JavaScript">
		function _Submit()
		{
			try
			{
				var v = window.opener;
				v.RefreshView();
				window.close();
			}
			catch (e)
			{
			}
		}
		</SCRIPT>
	</HEAD>
	<BODY>
		<form id="Form1" method="post" runat="server">
			<TABLE cellSpacing="0" cellPadding="2" border="0">
				<TR>
					<TD><asp:Label id="labelFieldName" runat="server" style="FONT-SIZE:8.25pt; FONT-FAMILY:'MS Sans Serif'">Field name</asp:Label></TD>
					<TD colspan="2"><asp:DropDownList id="dropDownFields" runat="server" Width="272px" style="FONT-SIZE:8.25pt; FONT-FAMILY:'MS Sans Serif'" /></TD>
				</TR>
				<% if (insert) { %>
				<TR>
					<TD><asp:Label id="labelInsertAfter" runat="server" style="FONT-SIZE:8.25pt; FONT-FAMILY:'MS Sans Serif'">Insert after</asp:Label></TD>
					<TD colspan="2"><asp:DropDownList id="dropDownColumns" runat="server" Width="272px" style="FONT-SIZE:8.25pt; FONT-FAMILY:'MS Sans Serif'" /></TD>
				</TR>
				<% } else { %>
				<TR>
					<TD><asp:Label id="labelMoveAfter" runat="server" style="FONT-SIZE:8.25pt; FONT-FAMILY:'MS Sans Serif'">Move after</asp:Label></TD>
					<TD colspan="2"><asp:DropDownList id="dropdownlistCol" runat="server" Width="272px" style="FONT-SIZE:8.25pt; FONT-FAMILY:'MS Sans Serif'" /></TD>
				</TR>
				<% } %>
				<TR>
					<TD><asp:Label id="labelTitle" runat="server" style="FONT-SIZE:8.25pt; FONT-FAMILY:'MS Sans Serif'">Title</asp:Label></TD>
					<TD colspan="2"><asp:TextBox id="textBoxTitle" runat="server" Width="272px" style="FONT-SIZE:8.25pt; FONT-FAMILY:'MS Sans Serif'" /></TD>
				</TR>
				<TR>
					<TD><asp:Label id="labelAlignTitle" runat="server" style="FONT-SIZE:8.25pt; FONT-FAMILY:'MS Sans Serif'">Align title</asp:Label></TD>
					<TD colspan="2"><asp:DropDownList id="dropDownTitle" runat="server" Width="272px" style="FONT-SIZE:8.25pt; FONT-FAMILY:'MS Sans Serif'" /></TD>
				</TR>
				<TR>
					<TD><asp:Label id="labelAlignData" runat="server" style="FONT-SIZE:8.25pt; FONT-FAMILY:'MS Sans Serif'">Align data</asp:Label></TD>
					<TD colspan="2"><asp:DropDownList id="dropDownData" runat="server" Width="272px" style="FONT-SIZE:8.25pt; FONT-FAMILY:'MS Sans Serif'" /></TD>
				</TR>
				<TR>
					<TD><asp:Label id="labelWidth" runat="server" style="FONT-SIZE:8.25pt; FONT-FAMILY:'MS Sans Serif'">Width</asp:Label></TD>
					<TD colspan="2"><asp:TextBox id="textBoxWidth" runat="server" Width="32px" style="FONT-SIZE:8.25pt; FONT-FAMILY:'MS Sans Serif'" />&nbsp;&nbsp;&nbsp;&nbsp;
						<asp:CheckBox id="checkBoxWrapping" runat="server" Text="Header Text Wrapping" style="FONT-SIZE:8.25pt; FONT-FAMILY:'MS Sans Serif'" /></TD>
				</TR>
				<TR>
					<TD></TD>
					<TD><asp:Button id="buttonOK" runat="server" Text="OK" Width="80px" Height="23px" OnClick="buttonOK_Click" style="FONT-SIZE:8.25pt; FONT-FAMILY:'MS Sans Serif'" /></TD>
					<TD><asp:Button id="buttonCancel" runat="server" Text="Cancel" Width="80px" Height="23px" style="FONT-SIZE:8.25pt; FONT-FAMILY:'MS Sans Serif'" /></TD>
				</TR>
			</TABLE>
		</form>
	</BODY>
</HTML>

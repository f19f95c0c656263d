<%@ Page Language="c#" AutoEventWireup="true" Inherits="Velvario.Web.MoreFilters" EnableSessionState="True" %>
<%-- Project > Filtered For > More Filters: MoreFilters.aspx?mppfile=NAME. Apply (or Highlight) sets
     the filter on the active view; the main page then prepares the view again, or first asks for
     the values of an interactive filter. --%>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN" >
<HTML>
	<HEAD>
		<title><%=Title%></title>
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
		// an interactive filter: the main page asks for its values (FilterValues.aspx)
		function _Prompt()
		{
			try
			{
				var v = window.opener;
				v.FilterValues();
				window.close();
			}
			catch (e)
			{
			}
		}
		</SCRIPT>
	</HEAD>
	<body rightmargin="0" bottommargin="0">
		<form id="Form1" method="post" runat="server">
			<TABLE cellSpacing="0" cellPadding="2" border="0">
				<TR>
					<TD style="HEIGHT: 27px" width="100">
						<asp:Label id="labelFilter" runat="server" style="FONT-SIZE:8.25pt; FONT-FAMILY:'MS Sans Serif'">Filters:</asp:Label></TD>
					<TD style="HEIGHT: 27px">
						<asp:RadioButton id="radioButtonTask" runat="server" Text="Task" GroupName="filter" AutoPostBack="True" OnCheckedChanged="radioButtonTask_CheckedChanged" style="FONT-SIZE:8.25pt; FONT-FAMILY:'MS Sans Serif'" /></TD>
					<TD style="HEIGHT: 27px" colSpan="2">
						<asp:RadioButton id="radioButtonResource" runat="server" Text="Resource" GroupName="filter" AutoPostBack="True" OnCheckedChanged="radioButtonResource_CheckedChanged" style="FONT-SIZE:8.25pt; FONT-FAMILY:'MS Sans Serif'" /></TD>
				</TR>
				<TR>
					<TD style="HEIGHT: 172px" colSpan="4">
						<asp:ListBox id="listBoxFilters" runat="server" Width="264px" Height="184px" style="FONT-SIZE:8.25pt; FONT-FAMILY:'MS Sans Serif'" /></TD>
				</TR>
				<TR>
					<TD style="HEIGHT: 30px">
						<asp:Button id="buttonHighlight" runat="server" Text="Highlight" Width="80px" OnClick="buttonHighlight_Click" style="FONT-SIZE:8.25pt; FONT-FAMILY:'MS Sans Serif'" /></TD>
					<TD style="HEIGHT: 30px">&nbsp;
						<asp:Button id="buttonApply" runat="server" Text="Apply" Width="80px" OnClick="buttonApply_Click" style="FONT-SIZE:8.25pt; FONT-FAMILY:'MS Sans Serif'" /></TD>
					<TD style="HEIGHT: 30px"></TD>
					<TD style="HEIGHT: 30px">
						<asp:Button id="buttonCancel" runat="server" Text="Cancel" Width="80px" style="FONT-SIZE:8.25pt; FONT-FAMILY:'MS Sans Serif'" /></TD>
				</TR>
			</TABLE>
		</form>
	</body>
</HTML>

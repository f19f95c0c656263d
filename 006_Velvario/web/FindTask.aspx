<%@ Page Language="c#" AutoEventWireup="true" Inherits="Velvario.Web.FindTask" EnableSessionState="True" %>
<%-- Edit > Find: FindTask.aspx?mppfile=NAME[&PagIndex=1-based page shown&PagPerPage=rows a page].
     Find Next posts back; the task found is selected in the main page's view (GoToTask). --%>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN" >
<HTML>
	<HEAD>
		<TITLE><%=Title%></TITLE>
		<LINK href="<%=Session["sThemePath"]%>theme.css" type="text/css" rel="stylesheet">
		<LINK href="<%=Session["sThemePath"]%>epc.css" type="text/css" rel="stylesheet">
		<script type="text/javascript" src="scripts/util.js"></script>
		<script type="text/javascript">
		// Enter in the text to find: Find Next
		function doKey(e)
		{
			if (e.keyCode == 13) { e.preventDefault(); document.getElementById('Button_FindNext').click(); }
		}
		// the task found: row index on its page of the view, the page (1-based) to open or -1
		function GoToTask(index, PageIndex)
		{
			DoGoToTask(index, <%=TaskYOffsetInPage%>, PageIndex);
		}
		</script>
	</HEAD>
	<BODY>
		<form id="Form1" method="post" runat="server">
			<TABLE class="Header3" id="Table1" cellspacing="1" cellpadding="1" border="0">
				<TR><TD style="Height:10px" colspan="3"></TD></TR>
				<TR>
					<TD width="100" nowrap><asp:Label id="Label_FindWhat" runat="server">Find what:</asp:Label></TD>
					<TD colspan="2"><asp:TextBox id="TextBox_What" runat="server" Width="290px" /></TD>
				</TR>
				<TR>
					<TD nowrap><asp:Label id="Label_Lookinfield" runat="server">Look in field:</asp:Label></TD>
					<TD>
						<asp:DropDownList id="DropDownList_Field" runat="server">
							<asp:ListItem Value="ID">ID</asp:ListItem>
							<asp:ListItem Value="Name" Selected="True">Name</asp:ListItem>
							<asp:ListItem Value="Notes">Notes</asp:ListItem>
							<asp:ListItem Value="ResourceNames">Resource Names</asp:ListItem>
						</asp:DropDownList></TD>
					<TD><P align="right"><%=lang.ValueForKey("kFindFile_Test")%>
						<asp:DropDownList id="DropDownList_Test" runat="server">
							<asp:ListItem Value="equals">equals</asp:ListItem>
							<asp:ListItem Value="does not equal">does not equal</asp:ListItem>
							<asp:ListItem Value="contains" Selected="True">contains</asp:ListItem>
							<asp:ListItem Value="does not contain">does not contain</asp:ListItem>
						</asp:DropDownList></P></TD>
				</TR>
				<TR>
					<TD nowrap><asp:Label id="Label_Search" runat="server">Search:</asp:Label></TD>
					<TD>
						<asp:DropDownList id="DropDownList_Search" runat="server">
							<asp:ListItem Value="Down">Down</asp:ListItem>
							<asp:ListItem Value="Up">Up</asp:ListItem>
						</asp:DropDownList>&nbsp;</TD>
					<TD><asp:CheckBox id="CheckBox_MatchCase" runat="server" Text="Match case" /></TD>
				</TR>
				<TR><TD style="Height:10px" colspan="3"></TD></TR>
				<TR>
					<TD colspan="3"><P align="right">
						<asp:Label id="divstatus" runat="server" Width="220px" />
						&nbsp;<asp:Button id="Button_FindNext" runat="server" Text="Find next" OnClick="Button_FindNext_Click" />&nbsp;
						<asp:Button id="Button_Close" runat="server" Text="Close" CausesValidation="False" /></P></TD>
				</TR>
				<TR>
					<TD colspan="3" valign="top" height="60"><asp:Label id="Label_Found" runat="server" ForeColor="Red" Font-Bold="True" />&nbsp;</TD>
				</TR>
			</TABLE>
			<SCRIPT language="javascript">
				document.getElementById("TextBox_What").focus();
				<%=onload%>
			</SCRIPT>
		</form>
	</BODY>
</HTML>

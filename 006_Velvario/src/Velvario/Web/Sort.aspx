<%@ Page language="c#" AutoEventWireup="true" Inherits="Velvario.Web.Sort" %>
<HTML>
	<HEAD>
		<LINK href="<%=Session["sThemePath"]%>epc.css" type="text/css" rel="stylesheet">
		<SCRIPT type="text/javascript">
		// the view is prepared again with the sort just stored, then shown
		function _Submit()
		{
			if (window.opener != null && window.opener.RefreshView != null) window.opener.RefreshView();
			window.close();
		}
		</SCRIPT>
	</HEAD>
	<body>
		<form id="Form1" method="post" runat="server">
			<TABLE id="Table1" style="Z-INDEX: 101; LEFT: 8px; WIDTH: 368px; POSITION: absolute; TOP: 8px; HEIGHT: 272px"
				height="272" cellSpacing="0" cellPadding="0" width="368" border="0">
				<TR>
					<TD style="WIDTH: 142px; HEIGHT: 2px"><asp:label id="label_SortBy" runat="server" style="font-family:'MS Sans Serif'; font-size:8.25pt;">Sort By</asp:label></TD>
					<TD style="WIDTH: 131px; HEIGHT: 2px"></TD>
					<TD style="HEIGHT: 2px"></TD>
				</TR>
				<TR>
					<TD style="WIDTH: 142px; HEIGHT: 18px"><asp:dropdownlist id="dropDown_SortBy" runat="server" style="font-family:'MS Sans Serif'; font-size:8.25pt; width:136px; height:21px;"></asp:dropdownlist></TD>
					<TD style="WIDTH: 131px; HEIGHT: 18px">&nbsp;
						<asp:radiobutton id="radioButton_SortBy_Ascending" runat="server" Text="Ascending" GroupName="field1" style="font-family:'MS Sans Serif'; font-size:8.25pt;"></asp:radiobutton></TD>
					<TD style="HEIGHT: 18px"><asp:button id="button_Sort" runat="server" Text="Sort" style="font-family:'MS Sans Serif'; font-size:8.25pt; width:75px; height:23px;" OnClick="button_Sort_Click"></asp:button></TD>
				</TR>
				<TR>
					<TD style="WIDTH: 142px; HEIGHT: 9px"></TD>
					<TD style="WIDTH: 131px; HEIGHT: 9px">&nbsp;
						<asp:radiobutton id="radioButton_SortBy_Descending" runat="server" Text="Descending" GroupName="field1" style="font-family:'MS Sans Serif'; font-size:8.25pt;"></asp:radiobutton></TD>
					<TD style="HEIGHT: 9px"><asp:button id="button_Reset" runat="server" Text="Reset" style="font-family:'MS Sans Serif'; font-size:8.25pt; width:75px; height:23px;" OnClick="button_Reset_Click"></asp:button></TD>
				</TR>
				<TR>
					<TD style="WIDTH: 142px; HEIGHT: 6px"><asp:label id="label_ThenBy1" runat="server" style="font-family:'MS Sans Serif'; font-size:8.25pt;">Then By</asp:label></TD>
					<TD style="WIDTH: 131px; HEIGHT: 6px"></TD>
					<TD style="HEIGHT: 6px"><asp:button id="button_Cancel" runat="server" Text="Cancel" style="font-family:'MS Sans Serif'; font-size:8.25pt; width:75px; height:23px;"></asp:button></TD>
				</TR>
				<TR>
					<TD style="WIDTH: 142px; HEIGHT: 6px"><asp:dropdownlist id="dropDown_ThenBy1" runat="server" style="font-family:'MS Sans Serif'; font-size:8.25pt; width:136px; height:21px;"></asp:dropdownlist></TD>
					<TD style="WIDTH: 131px; HEIGHT: 6px">&nbsp;
						<asp:radiobutton id="radioButton_ThenBy1_Ascending" runat="server" Text="Ascending" GroupName="field2" style="font-family:'MS Sans Serif'; font-size:8.25pt;"></asp:radiobutton></TD>
					<TD style="HEIGHT: 6px"></TD>
				</TR>
				<TR>
					<TD style="WIDTH: 142px; HEIGHT: 23px"></TD>
					<TD style="WIDTH: 131px; HEIGHT: 23px">&nbsp;
						<asp:radiobutton id="radioButton_ThenBy1_Descending" runat="server" Text="Descending" GroupName="field2" style="font-family:'MS Sans Serif'; font-size:8.25pt;"></asp:radiobutton></TD>
					<TD style="HEIGHT: 23px"></TD>
				</TR>
				<TR>
					<TD style="WIDTH: 142px; HEIGHT: 1px"><asp:label id="label_ThenBy2" runat="server" style="font-family:'MS Sans Serif'; font-size:8.25pt;">Then By</asp:label></TD>
					<TD style="WIDTH: 131px; HEIGHT: 14px"></TD>
					<TD style="HEIGHT: 1px"></TD>
				</TR>
				<TR>
					<TD style="WIDTH: 142px; HEIGHT: 7px"><asp:dropdownlist id="dropDown_ThenBy2" runat="server" style="font-family:'MS Sans Serif'; font-size:8.25pt; width:136px; height:21px;"></asp:dropdownlist></TD>
					<TD style="WIDTH: 131px; HEIGHT: 7px">&nbsp;
						<asp:radiobutton id="radioButton_ThenBy2_Ascending" runat="server" Text="Ascending" GroupName="field3" style="font-family:'MS Sans Serif'; font-size:8.25pt;"></asp:radiobutton></TD>
					<TD style="HEIGHT: 7px"></TD>
				</TR>
				<TR>
					<TD style="WIDTH: 142px; HEIGHT: 22px"></TD>
					<TD style="WIDTH: 131px; HEIGHT: 22px">&nbsp;
						<asp:radiobutton id="radioButton_ThenBy2_Descending" runat="server" Text="Descending" GroupName="field3" style="font-family:'MS Sans Serif'; font-size:8.25pt;"></asp:radiobutton></TD>
					<TD style="HEIGHT: 22px"></TD>
				</TR>
				<TR>
					<TD style="WIDTH: 142px; HEIGHT: 16px" colSpan="3"><asp:checkbox id="checkBoxRenumberTasks" runat="server" Width="360px" Text="Permanently renumber tasks" style="font-family:'MS Sans Serif'; font-size:8.25pt;" Enabled="False"></asp:checkbox></TD>
					<TD style="HEIGHT: 16px"></TD>
					<TD style="HEIGHT: 16px"></TD>
				</TR>
				<TR>
					<TD style="WIDTH: 142px; HEIGHT: 16px" colSpan="3"><asp:checkbox id="checkBoxKeepOutlineStructure" runat="server" Width="360px" Text="Keep outline structure" style="font-family:'MS Sans Serif'; font-size:8.25pt;"></asp:checkbox></TD>
					<TD style="HEIGHT: 16px"></TD>
					<TD style="HEIGHT: 16px"></TD>
				</TR>
			</TABLE>
		</form>
	</body>
</HTML>

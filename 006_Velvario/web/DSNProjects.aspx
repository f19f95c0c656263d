<%@ Page Language="c#" AutoEventWireup="true" Inherits="Velvario.Web.DSNProjects" EnableSessionState="True" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN" >
<HTML>
	<HEAD>
		<TITLE><%=Title%></TITLE>
		<LINK rel="stylesheet" type="text/css" href="<%=Session["sThemePath"]%>epc.css">
		<STYLE>
			.Content { FONT-WEIGHT: normal; FONT-SIZE: 8.25pt; COLOR: black; FONT-STYLE: normal; FONT-FAMILY: 'Microsoft Sans Serif'; TEXT-ALIGN: justify }
			.RowClear {}
			.RowOver { background-color: <%=Session["menu_backcolor"].ToString()%>; }
			.RowSelected { background-color: <%=Session["menu_backcolor"].ToString()%>; font-weight: bold; }
		</STYLE>
		<SCRIPT type="text/javascript">
			// the project the user chose (PROJ_ID), -1 while none is
			var iSelRow = -1;
			function SetRow(id, state)
			{
				var row = document.getElementById('trPrj' + id);
				if (state == 3)
				{
					if (iSelRow != -1) document.getElementById('trPrj' + iSelRow).className = 'RowClear';
					iSelRow = id;
					row.className = 'RowSelected';
				}
				else if (id != iSelRow)
					row.className = (state == 1) ? 'RowOver' : 'RowClear';
			}
			function SetState(cell, state) { cell.style.cursor = (state == 1) ? 'pointer' : 'default'; }
			// sorts the list by a column; a second click on the same column reverses it
			function SortBy(field)
			{
				var f = document.getElementById('frmOpenODBC');
				f.SortByType.value = (f.SortByField.value == field && f.SortByType.value != 'DESC') ? 'DESC' : 'ASC';
				f.SortByField.value = field;
				f.Operation.value = 'SORT';
				f.submit();
			}
			function Validate()
			{
				if (iSelRow == -1)
				{
					alert( '<%=Utils.LangValueAp(lang, "kFRMODBC_CP_Alert")%>' );
					return;
				}
				document.getElementById('Operation').value = "OPEN";
				document.getElementById('ProjectID').value = iSelRow;
				document.getElementById('frmOpenODBC').submit();
			}
		</SCRIPT>
	</HEAD>
	<BODY class="header3">
	<form id="frmOpenODBC" method="post" runat="server">
	<input type="hidden" id="SortByField" runat="server" value="" />
	<input type="hidden" id="SortByType" runat="server" value="" />
	<input type="hidden" id="ProjectID" runat="server" value="-1" />
	<input type="hidden" id="Operation" runat="server" value="" />
	<TABLE cellpadding="4" cellspacing="0" border="0" width="100%">
	<TR>
		<TD>
			<TABLE cellpadding="0" cellspacing="0" border="0" width="100%">
			<TR>
				<TD bgcolor="<%=Session["header_backcolor"].ToString()%>" nowrap align="left"><DIV style="FONT-SIZE: 8.25pt; FONT-FAMILY: 'Microsoft Sans Serif';"><%=Utils.LangValueAp(lang, "kFRMODBC_CP_OpenProject")%>&nbsp;&nbsp;&nbsp;</DIV></TD>
				<TD width="100%">&nbsp;</TD>
			</TR>
			</TABLE>
		</TD>
	</TR>
	<TR>
		<TD>
			<TABLE cellpadding="0" cellspacing="0" border="0" width="100%" height="30">
			<TR>
				<TD class="Content"><%=Utils.LangValueAp(lang, "kFRMODBC_CP_DataSource")%></TD>
				<TD align="right"><asp:TextBox id="txtDataSource" runat="server" Width="475px" /></TD>
			</TR>
			</TABLE>
		</TD>
	</TR>
	<TR>
		<TD>
			<%-- the projects of the database: a row per project of MSP_PROJECTS --%>
			<DIV style="OVERFLOW: auto; HEIGHT: 200px; BACKGROUND-COLOR: white">
				<TABLE id="tblProjects" cellpadding="0" cellspacing="0" border="0" width="100%">
					<TR>
						<TD class="header3" width="10%" id="colID" onclick="SortBy('PROJ_ID');" 
							onmouseover="SetState(this, 1);" onmouseout="SetState(this, 2);"><%=Utils.LangValueAp(lang, "kFRMODBC_CP_ID")%> <%=GetSortIndicator("PROJ_ID")%></TD>
						<TD class="header3" width="40%" id="colProjectName" onclick="SortBy('PROJ_NAME');" 
							onmouseover="SetState(this, 1);" onmouseout="SetState(this, 2);"><%=Utils.LangValueAp(lang, "kFRMODBC_CP_ProjectName")%> <%=GetSortIndicator("PROJ_NAME")%></TD>
						<TD class="header3" width="25%" id="colOwner" onclick="SortBy('PROJ_PROP_AUTHOR');" 
							onmouseover="SetState(this, 1);" onmouseout="SetState(this, 2);"><%=Utils.LangValueAp(lang, "kFRMODBC_CP_Owner")%> <%=GetSortIndicator("PROJ_PROP_AUTHOR")%></TD>
						<TD class="header3" width="25%" id="colLastUpdate" onclick="SortBy('PROJ_LAST_SAVED');" 
							onmouseover="SetState(this, 1);" onmouseout="SetState(this, 2);"><%=Utils.LangValueAp(lang, "kFRMODBC_CP_LastUpdate")%> <%=GetSortIndicator("PROJ_LAST_SAVED")%></TD>
					</TR>
					<% for (int i = 0; dvProjects != null && i < dvProjects.Count; i++) { System.Data.DataRowView row = dvProjects[i]; %>
					<TR id="trPrj<%=row["PROJ_ID"]%>" class="RowClear" onmouseover="SetRow(<%=row["PROJ_ID"]%>, 1)" onmouseout="SetRow(<%=row["PROJ_ID"]%>, 2)" onclick="SetRow(<%=row["PROJ_ID"]%>, 3)">
						<TD class="Content" nowrap>&nbsp;<%=row["PROJ_ID"]%>&nbsp;</TD>
						<TD class="Content" nowrap>&nbsp;<%=HttpUtility.HtmlEncode(Convert.ToString(row["PROJ_NAME"]))%>&nbsp;</TD>
						<TD class="Content" nowrap>&nbsp;<%=HttpUtility.HtmlEncode(Convert.ToString(row["PROJ_PROP_AUTHOR"]))%>&nbsp;</TD>
						<TD class="Content" nowrap>&nbsp;<%=row["PROJ_LAST_SAVED"]%>&nbsp;</TD>
					</TR>
					<% } %>
				</TABLE>
			</DIV>
		</TD>
	</TR>
	<TR>
		<TD>
			<TABLE cellpadding="0" cellspacing="0" border="0" width="100%">
			<TR>
				<TD align="left"><INPUT type="button" value='<%=Utils.LangValueAp(lang, "kCancel")%>' style="width: 80px" onclick="window.close();"></TD>
				<TD align="right"><input type="button" id="btnOpen" runat="server" value="Open" style="width: 80px" onclick="Validate();" /></TD>
			</TR>
			</TABLE>
		</TD>
	</TR>
	</TABLE>
	</form>
	</BODY>
</HTML>

<%@ Page Language="c#" AutoEventWireup="true" Inherits="Velvario.Web.DSNAdmin" EnableSessionState="True" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN" >
<HTML>
	<HEAD>
		<TITLE><%=Utils.LangValueAp(lang, "kFRMODBC")%></TITLE>
		<LINK rel="stylesheet" type="text/css" href="<%=Session["sThemePath"]%>epc.css">
		<STYLE>
			.Content { FONT-WEIGHT: normal; FONT-SIZE: 8.25pt; COLOR: black; FONT-STYLE: normal; FONT-FAMILY: 'Microsoft Sans Serif' }
		</STYLE>
		<SCRIPT type="text/javascript">
			// the next step, in this window: the login of the data source, or its projects
			function OpenLogin() { location.href = 'DSNLogin.aspx'; }
			function OpenProjects() { location.href = 'DSNProjects.aspx'; }
			// sorts the data sources by a column (0 name, 1 driver); a second click reverses it
			function SortBy(index)
			{
				var f = document.getElementById('frmDSNAdmin');
				f.SortBy_Type.value = (f.SortBy_Field.value == index && f.SortBy_Type.value == 'asc') ? 'desc' : 'asc';
				f.SortBy_Field.value = index;
				f.submit();
			}
		</SCRIPT>
	</HEAD>
	<BODY>
		<form id="frmDSNAdmin" method="post" runat="server">
			<input type="hidden" id="SortBy_Field" runat="server" value="0" />
			<input type="hidden" id="SortBy_Type" runat="server" value="asc" />
			<%-- the system data sources (from the registry's ODBC.INI: none where the system has no such registry) --%>
			<TABLE id="tblDSN" class="Content" cellpadding="2" cellspacing="0" border="1" width="100%">
				<TR>
					<TD class="header3">&nbsp;</TD>
					<TD class="header3" onclick="SortBy(0);"><%=Utils.LangValueAp(lang, "kFRMODBC_DataSource")%> <%=GetSortIndicator(0)%></TD>
					<TD class="header3" onclick="SortBy(1);">Driver <%=GetSortIndicator(1)%></TD>
				</TR>
				<% foreach (string[] dsn in colSystemDSN) { %>
				<TR>
					<TD><input type="radio" name="DSN" value="<%=HttpUtility.HtmlAttributeEncode(dsn[0])%>" /></TD>
					<TD><%=HttpUtility.HtmlEncode(dsn[0])%></TD>
					<TD><%=HttpUtility.HtmlEncode(dsn[1])%></TD>
				</TR>
				<% } %>
			</TABLE>
			<BR>
			<%-- the installed drivers: name, version, company, file, date --%>
			<TABLE id="tblDrivers" class="Content" cellpadding="2" cellspacing="0" border="1" width="100%">
				<% foreach (string[] driver in colDrivers) { %>
				<TR><% foreach (string item in driver) { %><TD><%=HttpUtility.HtmlEncode(item)%></TD><% } %></TR>
				<% } %>
			</TABLE>
			<BR>
			<TABLE cellspacing="0" cellpadding="0" width="100%" border="0">
				<TR>
					<TD align="left"><INPUT type="button" value='<%=Utils.LangValueAp(lang, "kCancel")%>' style="WIDTH: 80px" onclick="window.close();"></TD>
					<TD align="right"><INPUT type="submit" id="btnOk" value="OK" style="WIDTH: 80px" runat="server"></TD>
				</TR>
			</TABLE>
		</form>
	</BODY>
</HTML>

<%@ Page Language="c#" AutoEventWireup="false" Inherits="Velvario.Web.PaginationPageSize" EnableSessionState="True" %>
<%-- The rows of a page of the view: PaginationPageSize.aspx?PerPage=ROWS NOW&Units=WHAT THE ROWS ARE
     (e.g. resources). OK opens the main page's view again at its first page of that many rows. --%>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN" >
<HTML>
	<HEAD>
		<title><%=Units%></title>
		<LINK rel="stylesheet" type="text/css" href="<%=Session["sThemePath"]%>theme.css">
		<LINK rel="stylesheet" type="text/css" href="<%=Session["sThemePath"]%>epc.css">
		<SCRIPT type="text/javascript" language="JavaScript">
		// digits only; Enter is OK
		function doKey(e)
		{
			if (e.keyCode == 13) { e.preventDefault(); dook(); }
			else if (e.charCode != 0 && (e.charCode < 48 || e.charCode > 57)) e.preventDefault();
		}
		function dook()
		{
			var rows = parseInt(document.getElementById('Text1').value, 10), main = window.opener;
			if (isNaN(rows) || rows < 1) return;
			var p = (main != null && main.ViewPagination != null) ? main.ViewPagination() : null;
			if (p != null) { p.PerPage = rows; p.PageIndex = 0; main._OpenView(main.ViewName()); }
			window.close();
		}
		</SCRIPT>
	</HEAD>
	<BODY onload="document.getElementById('Text1').focus();">
		<form id="Form1" method="post" runat="server" action="javascript:dook();">
			<TABLE cellSpacing="0" cellPadding="4" border="0" width="100%">
				<TR>
					<TD class="Header3" align="center"><FONT face="MS Sans Serif" size="1"><%=Units%>
						&nbsp;for one page</FONT>
					</TD>
				</TR>
				<TR>
					<TD class="Header3" align="center" valign="middle">
						<input type="text" id="Text1" name="Text1" runat="server" size="2" autocomplete="off" onkeypress="javascript:doKey(event);" style="WIDTH: 48px; HEIGHT: 22px" />
						<input type="button" value="OK" onclick="dook();" />
						<input type="button" value="Cancel" onclick="window.close();" /></TD>
				</TR>
			</TABLE>
		</form>
	</BODY>
</HTML>

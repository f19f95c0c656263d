<%@ Page Language="C#" ResponseEncoding="UTF-8" ErrorPage="ErrorPage.aspx" Inherits="Velvario.Web.PageSetupRange" %>
<%@ Import Namespace="Velvario.ZENBETRO.Mpp" %>
<HTML>
	<HEAD>
		<title>Page Setup - Print Range</title>
		<%@ Import Namespace="Velvario.Web" %>
		<link class="client" href='<%=Session["sThemePath"]%>epc.css' 
type=text/css rel=stylesheet>
		<script language="javascript">
		var PagesCount = <%=Count %>;
		var RadioSelected = <%=Radio %>;
		var Start  = <%=Start %>;
		var Finish = <%=Finish %>;
		var Safe   = <%=Safe %>;
		function Load()
		{
			<% if( Empty == false ){ %>
			document.FormPages.textPageStart.value  = Start;
			document.FormPages.textPageFinish.value = Finish;
			document.FormPages.checkAll.checked = RadioSelected == 1 ;
			document.FormPages.checkRange.checked = RadioSelected == 2 ;
			<% } %>
		}
		</script>
	</HEAD>
	<body>
		<% if( Empty==false ){ %><form id="FormPages" method="post" runat="server">
			<TABLE cellSpacing="0" cellPadding="2" border="0">
				<TR>
					<TD style="WIDTH: 20px"><INPUT id="checkAll" type="radio" name="radioPages" value="1"></TD>
					<TD style="FONT-SIZE: 8.25pt; FONT-FAMILY: 'Microsoft Sans Serif'" colSpan="5"><asp:Label id="labelAll" runat="server"></asp:Label></TD>
				</TR>
				<TR>
					<TD style="WIDTH: 20px"><INPUT id="checkRange" type="radio" name="radioPages" value="2"></TD>
					<TD style="FONT-SIZE: 8.25pt; FONT-FAMILY: 'Microsoft Sans Serif'"><asp:Label id="labelRange" runat="server"></asp:Label></td>
					<TD style="FONT-SIZE: 8.25pt; WIDTH: 50px; FONT-FAMILY: 'Microsoft Sans Serif'"><asp:Label id="labelFrom" runat="server"></asp:Label></TD>
					<TD><INPUT id="textPageStart" style="WIDTH: 50px" type="text" name="textPageStart"></TD>
					<TD style="FONT-SIZE: 8.25pt; WIDTH: 30px; FONT-FAMILY: 'Microsoft Sans Serif'"><asp:Label id="labelTo" runat="server"></asp:Label></TD>
					<TD><INPUT id="textPageFinish" style="WIDTH: 50px" type="text" name="textPageFinish"></TD>
				</TR>
			</TABLE>
		</form>
		<% } %>
	</body>
</HTML>

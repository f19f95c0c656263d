<%@ Page Language="cs" ResponseEncoding="UTF-8" ErrorPage="ErrorPage.aspx" compilerOptions="/d:PROJECTWEB /d:WINWORD /d:DEBUG /d:TRACE /optimize- /warnaserror-" Inherits="Velvario.Web.MoreTables" %>
<%@ Import Namespace="Velvario.ZENBETRO.Mpp" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN" >
<HTML>
	<HEAD>
		<title><%=sMoreTables %></title>
		<%@ Import Namespace="Velvario.Web" %>
		<link href="<%=Session["sThemePath"]%>epc.css" type="text/css" rel="stylesheet">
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
	<body>
		<form id="Form1" method="post" runat="server">
			<TABLE id="Table1" cellSpacing="1" cellPadding="1" border="0">
				<TR>
					<TD style="WIDTH: 58px; HEIGHT: 27px">
						<asp:Label id="labelTables" style="font-family:'MS Sans Serif'; font-size:8.25pt;" runat="server">Tables:</asp:Label></TD>
					<TD style="WIDTH: 65px; HEIGHT: 27px">
						<asp:RadioButton id="radioButtonTask" style="font-family:'MS Sans Serif'; font-size:8.25pt;" runat="server" Text="Task" GroupName="filter" AutoPostBack="True" OnCheckedChanged="radioButtonTask_CheckedChanged"></asp:RadioButton></TD>
					<TD style="HEIGHT: 27px" colSpan="2">
						<asp:RadioButton id="radioButtonResource" style="font-family:'MS Sans Serif'; font-size:8.25pt;" runat="server" Text="Resource" GroupName="filter" AutoPostBack="True" OnCheckedChanged="radioButtonResource_CheckedChanged"></asp:RadioButton></TD>
				</TR>
				<TR>
					<TD style="HEIGHT: 172px" width="20" colSpan="4">
						<asp:ListBox id="listBoxTables" style="font-family:'MS Sans Serif'; font-size:8.25pt; width:216px; height:184px" runat="server"></asp:ListBox></TD>
				</TR>
				<TR>
					<TD style="WIDTH: 123px; HEIGHT: 30px" width="123" colSpan="2">
						<asp:Button id="buttonApply" style="font-family:'MS Sans Serif'; font-size:8.25pt; width:80px; height:23px" runat="server" Text="Apply" OnClick="buttonApply_Click"></asp:Button></TD>
					<TD style="WIDTH: 89px; HEIGHT: 30px">&nbsp;
						<asp:Button id="buttonCancel" style="font-family:'MS Sans Serif'; font-size:8.25pt; width:80px; height:23px" runat="server" Text="Cancel"></asp:Button></TD>
					<TD style="WIDTH: 2px; HEIGHT: 30px" colSpan="2"></TD>
				</TR>
			</TABLE>
		</form>
	</body>
</HTML>

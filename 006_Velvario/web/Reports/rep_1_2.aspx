<%@ Page Language="C#" AutoEventWireup="true" Inherits="Velvario.Web.frmrep_1_2" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN" >
<html>
  <head>
    <title>Project Viewer - "<%=HttpUtility.HtmlEncode(strProjectName)%>"</title><LINK rel="stylesheet" type="text/css" href="../<%=Session["sThemePath"]%>epc.css">
  </head>
  <body>
	<form id="frmRep_1_2" runat="server">
		<DIV align="center">
		<TABLE width="780" border="0" cellpadding="0" cellspacing="15">
		<TR><TD align="center" class="ReportHeader"><BR><%=HttpUtility.HtmlEncode(strProjectName)%></TD></TR>
		<TR>
			<TD align="center" class="ReportSubHeader">
				<BR>Top Level Tasks as of <%=strDate%><br><br>
				<TABLE class="ReportText" cellpadding="0" cellspacing="2">
				<TR>
					<TD class='ReportTextCenter' nowrap> ID </TD>
					<TD class='ReportTextLeft' nowrap> Task Name </TD>
					<TD class='ReportTextRight' nowrap> Duration </TD>
					<TD class='ReportTextRight' nowrap> Start </TD>
					<TD class='ReportTextRight' nowrap> Finish </TD>
					<TD class='ReportTextRight' nowrap> % Comp. </TD>
					<TD class='ReportTextCenter' nowrap> Cost </TD>
					<TD class='ReportTextRight' nowrap> Work </TD>
				</TR>
				<%=DisplayTasks()%>
				</TABLE>
			</TD>
		</TR>
		</TABLE>
		</DIV>
	</form>
  </body>
</html>

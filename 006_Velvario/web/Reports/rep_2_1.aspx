<%@ Page Language="C#" AutoEventWireup="true" Inherits="Velvario.Web.rep_2_1" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN" > 

<html>
  <head>
    <title>Project Viewer - "<%=HttpUtility.HtmlEncode(strProjectName)%>"</title><LINK rel="stylesheet" type="text/css" href="../<%=Session["sThemePath"]%>epc.css">
  </head>
  <body>
	
		<DIV align="center">
		<TABLE width="780" border="0" cellpadding="0" cellspacing="15" id="Table1">
		<TR>
			<TD align="center" class="ReportHeader">
				<BR>
				<%=HttpUtility.HtmlEncode(strProjectName)%>
			</TD>
		</TR>
		<TR>
			<TD align="center" class="ReportSubHeader">
				<BR>
				Unstarted Tasks as of <%=strDate%><br><br>
				<DIV align="center">
				<TABLE class="ReportText" cellpadding="0" cellspacing="2" id="Table1">
				<TR>
					<TD class='ReportTextCenter' nowrap> ID </TD>
					<TD><IMG src='../Images/pix.gif' width='50' height='1'></TD>
					<TD class='ReportTextLeft' nowrap> Title </TD>
					<TD class='ReportTextRight' nowrap> Duration </TD>
					<TD class='ReportTextRight' nowrap> Start </TD>
					<TD class='ReportTextRight' nowrap> Finish </TD>
					<TD class='ReportTextLeft' nowrap> Predecessors </TD>
					<TD class='ReportTextLeft' nowrap> Resources </TD>

				</TR>
				<%=DisplayTasks()%>
				</TABLE>
			</TD>
		</TR>
		</TABLE>
		</DIV>
	
  </body>
</html>

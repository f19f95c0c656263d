<%@ Page Language="C#" AutoEventWireup="true" Inherits="Reports_rep_4_1" %>

<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN" >

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>Project Viewer - "<%=HttpUtility.HtmlEncode(strProjectName)%>"</title>
    <meta name="GENERATOR" content="Microsoft Visual Studio .NET 7.1" />
    <meta name="CODE_LANGUAGE" content="C#" />
    <meta name="vs_defaultClientScript" content="JavaScript" />
    <meta name="vs_targetSchema" content="http://schemas.microsoft.com/intellisense/ie5" />
	<meta http-equiv="Pragma" content="no-cache" />
	<meta http-equiv="Expires" content="-1" />
	<link rel="stylesheet" type="text/css" href="../<%=Session["sThemePath"]%>epc.css" />
</head>
<body>
    <form id="rep_4_1" runat="server">
    <div align="left">
    <table width="780" border="0" cellpadding="0" cellspacing="15" id="Table1">
		<tr>
			<td align="center" class="ReportHeader">
				<br />
				<%=HttpUtility.HtmlEncode(strProjectName)%>
			</td>
		</tr>
		<tr>
			<td align="center" class="ReportSubHeader">
				<br />
				WhoDoesWhatWhen as of <%=strDate%>
				<br /><br /><br />
			</td>
		</tr>
	</table>
	<%=DisplayReport()%>
    </div>
    </form>
</body>
</html>

<%@ Page Language="c#" AutoEventWireup="true" Inherits="Velvario.Web.TaskUsageView" EnableSessionState="True" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN" >
<html>
	<head>
		<title>Project Viewer - <%=HttpUtility.HtmlEncode(strProjectName)%></title>
		<link rel="stylesheet" type="text/css" href="<%=strLocation%><%=Session["sThemePath"]%>theme.css" />
		<script type="text/javascript" src="../scripts/views.js"></script>
	</head>
	<body topmargin="0" leftmargin="0" onclick="ActivateView();">
	<form id="frmTaskUsageView" method="post" runat="server">
		<div align="center">
		<span id="tasks">
		<% if (mError != "") { %>
		<font color="red" face="Verdana" size="-1"><%=mError%></font>
		<% } %>
		<table width="100%" cellpadding="0" cellspacing="0" border="0" class="NormalText">
		<%-- the links to the pages of weeks (each page starts on its first day) --%>
		<tr>
			<td colspan="4" class="Header3"><img alt="" src='<%=ImagesPath%>pix.gif' width='1' height='18' border='0' /></td>
			<td class="Header3">
				<div id="pgTop">
				&nbsp;&nbsp;&nbsp;<%=m_Pages%>&nbsp;&nbsp;&nbsp;
				<% int pageDays = (Zoom == 2) ? 42 : (Zoom == 3) ? 98 : (Zoom == 4) ? 392 : 14;
				   mDisplay = sdate.AddDays(-1 * System.Convert.ToInt32(sdate.DayOfWeek));
				   for (i = 0; i < mPages; i++) { %>
						<a href="TaskUsageView.aspx?CPage=<%=i%>&<%=Utils.QueryStringWithout(Request, "CPage")%>" style="color: <%=(i.ToString() == mCurrentPage) ? "blue" : "black"%>;"><b><%=FDS(mDisplay)%></b></a>&nbsp;&nbsp;&nbsp;
				<%	mDisplay = mDisplay.AddDays(pageDays); } %>
				</div>
			</td>
		</tr>
		<tr>
			<td width="1%" align="center" nowrap class="Header3">&nbsp;#&nbsp;</td>
			<td width="15%" align="center" nowrap class="Header3">&nbsp;<%=m_Name%>&nbsp;</td>
			<td width="14%" align="center" nowrap class="Header3">&nbsp;<%=m_Work%>&nbsp;</td>
			<td width="14%" align="center" nowrap class="Header3">&nbsp;<%=m_Details%>&nbsp;</td>
			<td bgcolor="<%=Session["header_backcolor"].ToString()%>" valign="top">
				<%-- the timescale: two halves of seven columns (days, or 3, 7 or 28 days by the zoom) --%>
				<table border="0" cellpadding="0" cellspacing="0" class="GCHeaderText" width="100%">
				<tr>
				<%
				System.DateTime headerDate = sdate.AddDays(System.Convert.ToInt32(mCurrentPage) * pageDays);
				edate = sdate.AddDays(pageDays + System.Convert.ToInt32(mCurrentPage) * pageDays);
				if (headerDate.Year > 1990)
					cdate = headerDate.AddDays(-1 * System.Convert.ToInt32(headerDate.DayOfWeek));
				bool[] workDay = new bool[14];
				System.DateTime _cdate = cdate;
				int wd = 0;
				for (int half = 0; half < 2 && mpp != null; half++)
				{
					string[] DayLabel = new string[] { "S", "M", "T", "W", "T", "F", "S" };
					string daysLabels = "";
					if (Zoom != 1)
						for (int d = 0; d < 7; d++)
						{
							System.DateTime labelDate = cdate.AddDays(d * pageDays / 14);
							DayLabel[d] = mts[labelDate.Month - 1] + ", " + labelDate.Day;
						}
					for (int d = 0; d < 7; d++)
					{
						workDay[wd++] = CheckDayIsWorking(_cdate);
						_cdate = _cdate.AddDays(1);
						daysLabels += "&D" + d + "=" + DayLabel[d];
					}
				%>
					<td valign="top" width="357" height="29" align="left">
						&nbsp;&nbsp;&nbsp;<%=mts[cdate.Month - 1] + " " + cdate.Day + ", " + cdate.Year%>
						<br /><img alt="" src='GenerateImage.aspx?What=TUHeader&Width=357&Height=12<%=daysLabels%>' border='0' />
					</td>
				<%	cdate = cdate.AddDays(pageDays / 2);
				} %>
					<td valign="top" align="left" width="100%">&nbsp;</td>
				</tr>
				</table>
			</td>
		</tr>
		<%-- the data: per task its work, then per assignment, summed in the columns --%>
		<%
		if (mTasks != null)
		{
			int index;
			int indexPagCount = 0;
			// the rows of the earlier pages (a page does not start with another task's assignments)
			for (index = 0; PaginationIndex > 0 && index < mTasks.Length && mTasks[index] != null && (indexPagCount < PaginationIndex || (indexPagCount == PaginationIndex && mTasks[index].IsResource)); index++)
				if (mTasks[index] != null && !mTasks[index].IsResource)
					indexPagCount++;
			for (int pagCount = 0; index < mTasks.Length && mTasks[index] != null && (pagCount < PaginationPerPage || mTasks[index].IsResource); index++)
			{
				if (!mTasks[index].IsResource)
					pagCount++;
				TaskClass row = mTasks[index];
				string open = !row.IsResource ? "OpenTaskInfo(" + row.TaskUniqueID + ");" : "OpenAssignmentInfo(" + row.TaskUniqueID + ");";
				string cls = !row.IsResource ? "NormalText" : "TUNormalTextResource";
				string color = !row.IsHighlighted ? "black" : "blue";
		%>
		<tr onclick='<%=!row.IsResource ? "SetSelectedTask(" + row.TaskUniqueID + ");" : ""%>' <%=row.Bold%>>
			<td class="Header3" align="center" nowrap>&nbsp;<%=row.TaskVisibleID%>&nbsp;</td>
			<td onDblclick='<%=open%>' class="<%=cls%>" style="COLOR: <%=color%>" nowrap><%=row.Offset%>&nbsp;<%=Server.HtmlEncode(row.TaskName)%>&nbsp;</td>
			<td onDblclick='<%=open%>' class="<%=cls%>" style="COLOR: <%=color%>" align="center" nowrap>&nbsp;<%=row.TaskWorkReadFromMPPFormatedString%>&nbsp;</td>
			<td class="<%=!row.IsResource ? "TUNormalTextTask" : "TUNormalTextResource"%>" align="center" nowrap>&nbsp;<%=row.Detail%>&nbsp;</td>
			<td width="100%" valign="top">
				<table border="0" cellpadding="0" cellspacing="0" class="GCHeaderText" width="100%" height="100%">
				<tr>
				<%
				int columnDays = (Zoom == 2) ? 3 : (Zoom == 3) ? 7 : (Zoom == 4) ? 28 : 1;
				cdate = sdate.AddDays(-1 * System.Convert.ToInt32(sdate.DayOfWeek) + System.Convert.ToInt32(mCurrentPage) * columnDays * 14);
				for (int tDay = 0; tDay < 14; tDay++)
				{
					bool isException = (Zoom == 1 && !workDay[tDay]);
					float finalHours = 0f;
					string typeR = "";
					bool hasHours = false;
					for (int day = 1; day <= columnDays; day++)
					{
						key = cdate.Year + "_" + cdate.Month + "_" + cdate.Day;
						if (row.Days[key] != null)
						{
							aDay = (DayClass)row.Days[key];
							finalHours += aDay.Hours;
							typeR = aDay.ResourceType;
							if (aDay.HoursFormated != "") hasHours = true;
						}
						cdate = cdate.AddDays(1);
					}
				%><td class="<%=!isException ? (!row.IsResource ? "TUNormalTextTask" : "TUNormalTextResource") : "TUNormalTextWeekday"%>" align="right">
					<img alt="" src='<%=ImagesPath%>pix.gif' width='49' height='4' /><br />
					<font class="<%=!row.IsResource ? "TUInsideTask" : "TUInsideResource"%>" color=black><%=!hasHours ? "&nbsp;" : FormatResource(finalHours, typeR)%></font></td><%
				} %>
					<td valign="top" width="100%">&nbsp;</td>
				</tr>
				</table>
			</td>
		</tr>
		<%	}
		} %>
		<tr>
			<td height="100%">&nbsp;</td>
		</tr>
		</table>
		</span>
		</div>
		<%=sb.ToString()%>
	</form>
	</body>
</html>

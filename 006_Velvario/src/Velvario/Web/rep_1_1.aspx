<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="rep_1_1.aspx.cs" Inherits="Velvario.Web.rep_1_1" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN" >
<HTML>
	<HEAD>
		<title>Project Viewer - "<%=Server.HtmlEncode(txtProject)%>"</title>
		<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
		<meta http-equiv="Content-Language" content="en-us">
		<link rel="stylesheet" type="text/css" href="../<%=Session["sThemePath"]%>epc.css">
	</HEAD>
	<body>
		<form method="post" runat="server">
			<DIV align="center">
				<TABLE width="780" border="0" cellpadding="0" cellspacing="15">
					<TR>
						<TD align="center" class="ReportHeader" colspan="2">
							<BR>
							<%=Server.HtmlEncode(txtProject)%>
						</TD>
					</TR>
					<TR>
						<TD align="center" class="ReportSubHeader" colspan="2">
							<BR>
							Project Summary as of
							<%=strDate%>
							<BR>
						</TD>
					</TR>
					<TR>
						<TD align="center" colspan="2">
							<TABLE class="Report" width="100%">
								<TR>
									<TD align="left" width="25%" class="ReportText">&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;Start:</TD>
									<TD align="right" width="25%" class="ReportText"><%=mDates_Start%>&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;</TD>
									<TD align="left" width="25%" class="ReportText">&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;Finish:</TD>
									<TD align="right" width="25%" class="ReportText"><%=mDates_Finish%>&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;</TD>
								</TR>
								<TR>
									<TD align="left" width="25%" class="ReportText">&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;Baseline Start:</TD>
									<TD align="right" width="25%" class="ReportText"><%=mDates_BaselineStart%>&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;</TD>
									<TD align="left" width="25%" class="ReportText">&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;Baseline Finish:</TD>
									<TD align="right" width="25%" class="ReportText"><%=mDates_BaselineFinish%>&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;</TD>
								</TR>
								<TR>
									<TD align="left" width="25%" class="ReportText">&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;Actual Start:</TD>
									<TD align="right" width="25%" class="ReportText"><%=mDates_ActualStart%>&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;</TD>
									<TD align="left" width="25%" class="ReportText">&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;Actual Finish:</TD>
									<TD align="right" width="25%" class="ReportText"><%=mDates_ActualFinish%>&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;</TD>
								</TR>
								<TR>
									<TD align="left" width="25%" class="ReportText">&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;Start Variance:</TD>
									<TD align="right" width="25%" class="ReportText"><%=mDates_StartVariance%>&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;</TD>
									<TD align="left" width="25%" class="ReportText">&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;Finish Variance:</TD>
									<TD align="right" width="25%" class="ReportText"><%=mDates_FinishVariance%>&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;</TD>
								</TR>
								<TR>
									<TD align="left" width="25%" class="ReportText">&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;Duration:</TD>
									<TD align="right" width="25%" class="ReportText"><%=mDur_Scheduled%>&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;</TD>
									<TD align="left" width="25%" class="ReportText">&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;Remaining:</TD>
									<TD align="right" width="25%" class="ReportText"><%=mDur_Remaining%>&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;</TD>
								</TR>
								<TR>
									<TD align="left" width="25%" class="ReportText">&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;Baseline:</TD>
									<TD align="right" width="25%" class="ReportText"><%=mDur_Baseline%>&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;</TD>
									<TD align="left" width="25%" class="ReportText">&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;Actual:</TD>
									<TD align="right" width="25%" class="ReportText"><%=mDur_Actual%>&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;</TD>
								</TR>
								<TR>
									<TD align="left" width="25%" class="ReportText">&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;Variance:</TD>
									<TD align="right" width="25%" class="ReportText"><%=mDur_Variance%>&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;</TD>
									<TD align="left" width="25%" class="ReportText">&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;Percent Complete:</TD>
									<TD align="right" width="25%" class="ReportText"><%=mDur_PercComplete%>&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;</TD>
								</TR>
								<TR>
									<TD align="left" width="25%" class="ReportText">&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;Work:</TD>
									<TD align="right" width="25%" class="ReportText"><%=mWrk_Scheduled%>&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;</TD>
									<TD align="left" width="25%" class="ReportText">&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;Remaining:</TD>
									<TD align="right" width="25%" class="ReportText"><%=mWrk_Remaining%>&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;</TD>
								</TR>
								<TR>
									<TD align="left" width="25%" class="ReportText">&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;Baseline:</TD>
									<TD align="right" width="25%" class="ReportText"><%=mWrk_Baseline%>&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;</TD>
									<TD align="left" width="25%" class="ReportText">&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;Actual:</TD>
									<TD align="right" width="25%" class="ReportText"><%=mWrk_Actual%>&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;</TD>
								</TR>
								<TR>
									<TD align="left" width="25%" class="ReportText">&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;Variance:</TD>
									<TD align="right" width="25%" class="ReportText"><%=mWrk_Variance%>&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;</TD>
									<TD align="left" width="25%" class="ReportText">&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;Percent Complete:</TD>
									<TD align="right" width="25%" class="ReportText"><%=mWrk_PercComplete%>&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;</TD>
								</TR>
								<TR>
									<TD align="left" width="25%" class="ReportText">&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;Cost:</TD>
									<TD align="right" width="25%" class="ReportText"><%=mCosts_Scheduled%>&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;</TD>
									<TD align="left" width="25%" class="ReportText">&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;Remaining:</TD>
									<TD align="right" width="25%" class="ReportText"><%=mCosts_Remaining%>&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;</TD>
								</TR>
								<TR>
									<TD align="left" width="25%" class="ReportText">&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;Baseline:</TD>
									<TD align="right" width="25%" class="ReportText"><%=mCosts_Baseline%>&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;</TD>
									<TD align="left" width="25%" class="ReportText">&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;Actual:</TD>
									<TD align="right" width="25%" class="ReportText"><%=mCosts_Actual%>&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;</TD>
								</TR>
								<TR>
									<TD align="left" width="25%" class="ReportText">&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;Variance:</TD>
									<TD align="right" width="25%" class="ReportText"><%=mCosts_Variance%>&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;</TD>
									<TD align="left" width="25%" class="ReportText">&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;Tasks not started:</TD>
									<TD align="right" width="25%" class="ReportText"><%=mTask_NotStarted%>&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;</TD>
								</TR>
								<TR>
									<TD align="left" width="25%" class="ReportText" nowrap>&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;Tasks 
										in progress:</TD>
									<TD align="right" width="25%" class="ReportText"><%=mTask_InProgress%>&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;</TD>
								</TR>
								<TR>
									<TD align="left" width="25%" class="ReportText" nowrap>&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;Tasks 
										completed:</TD>
									<TD align="right" width="25%" class="ReportText"><%=mTask_Completed%>&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;</TD>
								</TR>
								<TR>
									<TD align="left" width="25%" class="ReportText">&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;Total tasks:</TD>
									<TD align="right" width="25%" class="ReportText"><%=mTask_Total%>&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;</TD>
								</TR>
								<TR>
									<TD align="left" width="25%" class="ReportText">&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;Work resources:</TD>
									<TD align="right" width="25%" class="ReportText"><%=mRes_Work%>&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;</TD>
								</TR>
								<TR>
									<TD align="left" width="25%" class="ReportText">&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;Overallocated resources:</TD>
									<TD align="right" width="25%" class="ReportText"><%=mRes_Overallocated%>&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;</TD>
								</TR>
								<TR>
									<TD align="left" width="25%" class="ReportText">&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;Material resources:</TD>
									<TD align="right" width="25%" class="ReportText"><%=mRes_Material%>&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;</TD>
								</TR>
								<TR>
									<TD align="left" width="25%" class="ReportText">&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;Total resources:</TD>
									<TD align="right" width="25%" class="ReportText"><%=mRes_Total%>&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;</TD>
								</TR>
							</TABLE>
						</TD>
					</TR>
				</TABLE>
			</DIV>
		</form>
	</body>
</HTML>

<%@ Page Language="C#" Inherits="Velvario.Web.sreports" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN" >
<html xmlns="http://www.w3.org/1999/xhtml">
	<head>
		<title><%=sm_chooserep%> - <%=ReportName%></title>
		 
		<link rel="stylesheet" type="text/css" href="<%=Session["sThemePath"]%>" />

	<script language="JavaScript" type="text/javascript">
			var newWindow
			var mWindow=null;
			var mWindow2=null;
			var mWindow3=null;
			var mWindow4;
			var popupBlockerMsg = "<%=lang.ValueForKey("kPrintPreview_PopupBlockerMsg")%>";
			
			document.oncontextmenu=new Function("return false;")

			function MM_reloadPage(init) {  //reloads the window if Nav4 resized
				if (init==true) with (navigator) {if ((appName=="Netscape")&&(parseInt(appVersion)==4)) {
					document.MM_pgW=innerWidth; document.MM_pgH=innerHeight; onresize=MM_reloadPage; }}
				else if (innerWidth!=document.MM_pgW || innerHeight!=document.MM_pgH) location.reload();
			}
			MM_reloadPage(true);

		// the report n (1 to 6) of the category: its page in Reports/ where it has one (Who Does What
		// When, report 2 of the assignments, is rep_4_1), otherwise the print preview of the report by
		// its name, with the values its filter asks for (Value1, Value2): the resource of the To Do
		// List, the dates of Tasks Starting Soon and of Should Have Started Tasks, from the boxes below
		var ReportPages = { '1_1': '1_1', '1_2': '1_2', '2_1': '2_1', '2_3': '2_3', '2_4': '2_4', '4_2': '4_1' };
		function OpenReport(msg,msg2,n)
		{
		    var page = '<%=ReportID%>_' + n, file = '<%=HttpUtility.UrlEncode(mppfile).Replace("'", "%27")%>';
		    var values = msg == repToDoList ? ['ddlResources'] : msg == repTasksStartingSoon ? ['txtStartAfter', 'txtStartBefore'] : msg == repShouldHaveStartedTasks ? ['txtStartBy'] : [];
		    for (var i = 0; i < values.length; i++)
		        msg2 += '&Value' + (i + 1) + '=' + encodeURIComponent(document.getElementById(values[i]).value);
		    mWindow =window.open(ReportPages[page] ? 'Reports/rep_' + ReportPages[page] + '.aspx?mppfile=' + file : 'print/prepare.aspx?mppfile=' + file + '&Report=true&ReportName=' + msg2,'ReportWindow','status=yes,menubar=no,toolbar=yes,left=0,top=0,width=' + (screen.availWidth-30)  + ',height=' + (screen.availHeight-90));
		    if (mWindow == null)
		    {
		        alert(popupBlockerMsg);
		        return;
		    }
		    mWindow.moveTo(0, 0);
		    mWindow.resizeTo(screen.availWidth,screen.availHeight);
		}
		
		var repToDoList = '<%=Velvario.Web.Utils.LangValueAp(lang, "kFRMRep_ToDoList")%>';
		var repShouldHaveStartedTasks = '<%=Velvario.Web.Utils.LangValueAp(lang, "kFRMRep_ShouldHaveStartedTasks")%>';
		var repTasksStartingSoon = '<%=Velvario.Web.Utils.LangValueAp(lang, "kFRMRep_TasksStartingSoon")%>';
		
		function OpenReportFilter2(msg,msg2)
		{
		    var srow = '&amp;start_rowv='+document.getElementById('txtStartBy').value;
            var erow = '&amp;end_rowv='+document.getElementById('txtStartAfter').value;

		    mWindow3 = window.open('eplanviewwaitingpage.aspx?RepName=_EplanView2_ByRow','ReportWaitingPageWindow','status=yes,menubar=no,width=350,height=125,screenX=' + ((screen.width-350)/2) + ',screenY=' + ((screen.height-125)/2))
		    mWindow =window.open('PrintReports.aspx?RepName=_EplanView2_ByRow' + msg + '&columnfolder=' + msg2 + srow+erow,'ReportWindow','status=yes,menubar=no,toolbar=yes,left=0,top=0,width=' + (screen.availWidth-30)  + ',height=' + (screen.availHeight-90));
		    if (mWindow == null)
		    {
		        alert(popupBlockerMsg);
		        return;
		    }
		    mWindow.moveTo(0, 0);
		    mWindow.resizeTo(screen.availWidth,screen.availHeight);
		    timerID = setInterval("OnTimer()", 500);
		    thread_rsm = 3;		
		}
		
        function OpenReportCalendar(msg,msg2)
        {
            
            var srow = document.getElementById('txtStartBy').value;
            var erow = document.getElementById('txtStartAfter').value;
        
            document.location = 'repcalendar.aspx?txtProject=' + '<%=HttpUtility.UrlEncode(mppfile).Replace("'", "%27")%>' + '&lng=' + '<%=HttpUtility.UrlEncode(lang.Language).Replace("'", "%27")%>' + '&sourcerow=' + srow + '&kind=' + msg2;
        }
		</script>
	
		<style type="text/css">
		    .ReportName
		    {
		        word-wrap: break-word;
		        word-break:        break-all;
		        color: blue;
		    }
		</style>
	</head>
	
	<body class="PageBody">
	<form id="frmSReports" method="post" runat="server">
	    <table width="90%" cellspacing="0" cellpadding="0" border="0">
	        <tr>
                <td align="center" class="PageHeader" colspan="2">
                    Column Criteria
                </td>
            </tr>

            <tr>
                <td  align="center" class="PageSubHeader" colspan="2">
                </td>
            </tr>
	        <tr>
	            <td align='center' valign='top' colspan="2">
	                <%if (ReportsDetails[ReportID, 0] != "")
    { 
						%>
					                <a href="javascript:OpenReport('<%=ReportsDetails[ReportID, 0]%>','<%=HttpUtility.UrlEncode(ReportsDetails[ReportID, 0])%>',1);"><img alt="" src="RepImages/rep_<%=ReportID%>_1.gif" width="94" height="74" border="0" /></a>
					                <%
												}
												else
												{
														%>
					                &nbsp;<%
												}
														%>
					                </td>
					                <td width="33%" align="center" valign="middle" height="45%">
						                <%if (ReportsDetails[ReportID, 1] != "")
        { 
						%>
						                <a href="javascript:OpenReport('<%=ReportsDetails[ReportID, 1]%>','<%=HttpUtility.UrlEncode(ReportsDetails[ReportID, 1])%>',2);"><img alt="" src="RepImages/rep_<%=ReportID%>_2.gif" width="94" height="74" border="0" /></a>
					                <%
												}
												else
												{
														%>
					                &nbsp;<%
												}
														%>
					                </td>
				                    <td width="33%" align="center" valign="middle" height="45%">
					                    <%if (ReportsDetails[ReportID, 2] != "")
        { 
						%>
					                    <a href="javascript:OpenReport('<%=ReportsDetails[ReportID, 2]%>','<%=HttpUtility.UrlEncode(ReportsDetails[ReportID, 2])%>',3);"><img alt="" src="RepImages/rep_<%=ReportID%>_3.gif" width="94" height="74" border="0" /></a>
					                    <%
												}
												else
												{
														%>
					                    &nbsp;<%
												}
														%>
					                    </td>
			                        </tr>
	                                <tr>
                                        <td class="ReportName" align="center" valign="top" height="5%"><%=ReportsDetails[ReportID, 0]%></td>
                                        <td class="ReportName" align="center" valign="top" height="5%"><%=ReportsDetails[ReportID, 1]%></td>
                                        <td class="ReportName" align="center" valign="top" height="5%"><%=ReportsDetails[ReportID, 2]%></td>
                                    </tr>

                                    <tr>
				                        <td width="33%" align="center" valign="middle" height="45%">
	                                        <%if (ReportsDetails[ReportID, 3] != "")
        {
						%>
	                                        <a href="javascript:OpenReport('<%=ReportsDetails[ReportID, 3]%>','<%=HttpUtility.UrlEncode(ReportsDetails[ReportID, 3])%>',4);"><img alt="" src="RepImages/rep_<%=ReportID%>_4.gif" width="94" height="74" border="0" /></a>
	                                        <%
												}
												else
												{
														%>
	                                        &nbsp;<%
												}
														%>
	                                    </td>
					                    <td width="33%" align="center" valign="middle" height="45%">
	                                        <%if (ReportsDetails[ReportID, 4] != "")
        {
						%>
	                                        <a href="javascript:OpenReport('<%=ReportsDetails[ReportID, 4]%>','<%=HttpUtility.UrlEncode(ReportsDetails[ReportID, 4])%>',5);"><img alt="" src="RepImages/rep_<%=ReportID%>_5.gif" width="94" height="74" border="0" /></a>
	                                        <%
												}
												else
												{
														%>
	                                        &nbsp;<%
												}
														%>
	                                    </td>
					                    <td width="33%" align="center" valign="middle" height="45%">
	                                        <%if (ReportsDetails[ReportID, 5] != "")
        {
						%>
	                                        <a href="javascript:OpenReport('<%=ReportsDetails[ReportID, 5]%>','<%=HttpUtility.UrlEncode(ReportsDetails[ReportID, 5])%>',6);"><img alt="" src="RepImages/rep_<%=ReportID%>_6.gif" width="94" height="74" border="0" /></a>
	                                        <%
												}
												else
												{
														%>
	                                        &nbsp;<%
												}
														%>
	                                    </td>
	                                    </tr>

	                                    <tr>
                                        <td class="ReportName" align="center" valign="top" height="5%"><%=ReportsDetails[ReportID, 3]%></td>
                                        <td class="ReportName" align="center" valign="top" height="5%"><%=ReportsDetails[ReportID, 4]%></td>
                                        <td class="ReportName" align="center" valign="top" height="5%"><%=ReportsDetails[ReportID, 5]%></td>
		                            </tr>
		                            <tr><td colspan ="3">&nbsp;</div></tr>
		                            <tr>
				                        <td align="center" colspan="3">
				                            <input type="button" size="33" name="btnView" value="   <%=m_close%>   " onclick="document.location = 'reports.aspx?txtProject=<%=HttpUtility.UrlEncode(txtProject).Replace("'", "%27")%>&amp;mppfile=<%=HttpUtility.UrlEncode(mppfile).Replace("'", "%27")%>';">
			                            </td>
			                        </tr>
                                    <tr>
                                        <td align="center" colspan="3">
                                            <asp:DropDownList ID="ddlResources" runat="server" Width="100%"></asp:DropDownList>
                                        </td>
                                    </tr>
                                    <tr>
                                        <td style="font-size:x-small" colspan="2">
                                            Show tasks starting after:
                                        </td></tr>
                                    <tr><td align="center" colspan="2">
                                            <input style="width:60%" id="txtStartAfter" type="text" runat="server" />
                </td></tr>
                <tr><td colspan="2" style="font-size:x-small">
                    And before:
                </td></tr>
                <tr><td align="center" colspan="2">
                    <input style="width:60%" id="txtStartBefore" type="text" runat="server" />
                                        </td></tr>
                                    <tr>
                                        <td align="center">
			                                <input type="button" size="33" name="btnView2" value="Key Tasks" onclick="javascript:OpenReportFilter2('_2','_Key');">
                                        </td>                                                                                    
                                        <td align="center">
			                                <input type="button" size="33" name="btnView2" value="Completed Tasks" onclick="javascript:OpenReportFilter2('_2','_Completed');">
                                        </td>                                                                                    
                                        <td align="center">
			                                <input type="button" size="33" name="btnView2" value="Current Tasks" onclick="javascript:OpenReportFilter2('_2','_Current');">
                                        </td>                                                                                    
                                        <td align="center">
			                                <input type="button" size="33" name="btnView3" value="Resource Over Allocated" onclick="javascript:OpenReportFilter2('_3','_Resource');">
                                        </td>                                                                                    
                                        <td align="center">
			                                <input type="button" size="33" name="btnView2" value="Late Tasks" onclick="javascript:OpenReportFilter2('_2','_Late');">
                                        </td>                                                                                                                                                                                                                       
                                        <td align="center">
			                                <input type="button" size="33" name="btnView2" value="All Tasks" onclick="javascript:OpenReportFilter2('_2','_None');">
                                        </td>        
                                        <td align="center">
			                                <input type="button" size="33" name="btnView2" value="Notes" onclick="javascript:OpenReportFilter2('_2','_Notes');">
                                        </td>                                                                                                                                                                 
                                    </tr>
                                    <tr><td align="center" colspan="2">
                                            <input style="width:60%" id="txtStartBy" type="text" runat="server" />
                                        </td></tr>
                                    <tr>
                                        <td colspan="2" style="font-size:x-small;">
                                            Calendar:
                                        </td>
                                        <td align="center">
			                                <input type="button" size="33" name="btnView4" value="View" onclick="javascript:OpenReportCalendar('_4','_Calendar');">
                                        </td>         
                                        <td colspan="2" style="font-size:x-small;">
                                            Calendar Past Due:
                                        </td>
                                        <td align="center">
			                                <input type="button" size="33" name="btnView5" value="View" onclick="javascript:OpenReportCalendar('_5','_CalendarPastDue');">
                                        </td>
                                    </tr>
	    </table>
	</form>
	</body>
</html>

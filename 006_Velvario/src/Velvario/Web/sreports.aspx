<%@ Page Title="" language="c#" Codebehind="sreports.aspx.cs" AutoEventWireup="false" Inherits="Velvario.Web.sreports" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "https://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="https://www.w3.org/1999/xhtml" >
  <head>
    <title>SReports</title>
    <link href="<%= Session["sThemePath"]%>theme.css" type="text/css" rel="stylesheet">
	<link href="<%=Session["sThemePath"]%>reports.css" type="text/css" rel="stylesheet">
    <script language="javascript" src="release.js"></script>
 <script language="javascript">
var sm_chooserep = "<%=sm_chooserep%>";
var m_close = "<%=m_close%>";

  function submitme()
  {
    timeid=CHART.timeid;
    if(timeid!="")clearTimeout(timeid);
  	var gsbox, dtbox;
  	  	gsbox = document.frmSReports.TimeInt;
  	  	dtbox = document.frmSReports.FromDate;
  	if (gsbox.selectedIndex=="5" && dtbox.value=="")
  	{
  	  	alert("<%=lang.GetStr("kFRMRep_Alert_FromDate")%>");
  	  	return false;
  	}
    var m, s, sname, ssel, dname, dsel, smessage;
    var chart, prev ;
	chart = 0;
	prev = "<%=ReportsDetails[4, 3]%>";

  	ssel=document.getElementById("ddlResources");
  	dsel=document.getElementById("ddlDataType");
  	sname=ssel.options[ssel.selectedIndex].text;
  	dname=dsel.options[dsel.selectedIndex].text;
	document.getElementById('grname').value=dname ;
  	switch(document.frmSReports.rep.value)
  	{
    		case "1":
			document.frmSReports.action="SReportWizard1.aspx";
			break;
		case "2":
			document.frmSReports.action="SReportWizard2.aspx";
			break;
		case "3":
			document.frmSReports.action="SReportWizard3.aspx";
			break;
		case "4":
			document.frmSReports.action="SReportWizard4.aspx";
			break;
    }

	document.frmSReports.submit();
	
    if(chart == 1)
    {
      	chartinterval = 3000 ;
      	if (prev != "undefined")
      		chartinterval = 10000 ;
      	if (document.all)
      		{
      		timeid= setTimeout("AddImage()"  , chartinterval);
      		}
      	else
      	{
      		timeid= setTimeout("window.event='-1';AddImage()"  , chartinterval);
      	}

    }
    return true;
          }
    function CloseWin()
      {
	clearTimeout(timeid);
        top.close();
        return false;
          }


  function cercamacro(ctl)
  {
  	switch(ctl.field)
  	{
	case 0:
  		ctl.title="";      //  1 ProjectSummary
		ctl.help="";   

        if (ctl.checked) {
            ctl.rep[1].disabled = true;
            ctl.rep[2].disabled = true;
            ctl.rep[3].disabled = false;
            ctl.rep[4].disabled = true;
            ctl.rep[5].disabled = true;
            ctl.rep.selectedhelp = ctl.help;
        }
        break;
    case 1:
        ctl.title = "<%=ReportsDetails[1, 0]%>";  //   2 OverviewReport ->  ProjectSummary
        ctl.help = "<%=lang.GetStr("kFRMRep_HELP_ProjectSummary")%>";

        if (ctl.checked) {
            ctl.rep[0].disabled = false;
            ctl.rep[2].disabled = true;
            ctl.rep[3].disabled = true;
            ctl.rep[4].disabled = true;
            ctl.rep[5].disabled = true;
            ctl.rep.selectedhelp = ctl.help;
        }
        break;
    case 2:
        ctl.title = "<%=ReportsDetails[1, 1]%>";    //   3 OverviewReport ->  TopLevelTasks
        ctl.help = "<%=lang.GetStr("kFRMRep_HELP_TopLevelTasks")%>";
        if (ctl.checked) {
            ctl.rep[0].disabled = false;
            ctl.rep[1].disabled = true;
            ctl.rep[3].disabled = true;
            ctl.rep[4].disabled = true;
            ctl.rep[5].disabled = true;
            ctl.rep.selectedhelp = ctl.help;
        }
        break;
    case 3:
        ctl.title = "<%=ReportsDetails[1, 2]%>";     //   4 OverviewReport ->  CriticalTasks
        ctl.help = "<%=lang.GetStr("kFRMRep_HELP_CriticalTasks")%>";
        if (ctl.checked) {
            ctl.rep[0].disabled = false;
            ctl.rep[1].disabled = true;
            ctl.rep[2].disabled = true;
            ctl.rep[4].disabled = true;
            ctl.rep[5].disabled = true;
            ctl.rep.selectedhelp = ctl.help;
        }
        break;
    case 4:
        ctl.title = "<%=ReportsDetails[1, 3]%>";     //   5 OverviewReport ->  Milestones
        ctl.help = "<%=lang.GetStr("kFRMRep_HELP_MileStones")%>";
        if (ctl.checked) {
            ctl.rep[0].disabled = false;
            ctl.rep[1].disabled = true;
            ctl.rep[2].disabled = true;
            ctl.rep[3].disabled = true;
            ctl.rep[5].disabled = true;
            ctl.rep.selectedhelp = ctl.help;
        }
        break;
    case 45:
        ctl.title = "<%=ReportsDetails[1, 4]%>";     // 46 OverviewReport ->  Working Days
        ctl.help = "<%=lang.GetStr("kFRMRep_HELP_WorkingDays")%>";
        if (ctl.checked) {
            ctl.rep[0].disabled = false;
            ctl.rep[1].disabled = true;
            ctl.rep[2].disabled = true;
            ctl.rep[3].disabled = true;
            ctl.rep[4].disabled = true;
            ctl.rep.selectedhelp = ctl.help;
        }
        break;
    case 5:
        ctl.title = "<%=ReportsDetails[2, 0]%>";    //   6 StatusReports ->  NotStartedResults
        ctl.help = "<%=lang.GetStr("kFRMRep_HELP_UnstartedTasks")%>";
        if (ctl.checked) {
            ctl.rep[6].disabled = false;
            ctl.rep[7].disabled = true;
            ctl.rep[8].disabled = true;
            ctl.rep[9].disabled = true;
            ctl.rep[10].disabled = true;
            ctl.rep[11].disabled = true;
            ctl.rep.selectedhelp = ctl.help;
        }
        break;
    case 6:
        ctl.title = "<%=ReportsDetails[2, 1]%>";    //   7 StatusReports ->  StartedSoonResults
        ctl.help = "<%=lang.GetStr("kFRMRep_HELP_HaveNotStarteTasks")%>";
        if (ctl.checked) {
            ctl.rep[5].disabled = false;
            ctl.rep[7].disabled = true;
            ctl.rep[8].disabled = true;
            ctl.rep[9].disabled = true;
            ctl.rep[10].disabled = true;
            ctl.rep[11].disabled = true;
            ctl.rep.selectedhelp = ctl.help;
        }
        break;
    case 7:
        ctl.title = "<%=ReportsDetails[2, 2]%>";    //   8 StatusReports ->  InProgressTasks
        ctl.help = "<%=lang.GetStr("kFRMRep_HELP_InProgressTasks")%>";
        if (ctl.checked) {
            ctl.rep[5].disabled = false;
            ctl.rep[6].disabled = true;
            ctl.rep[8].disabled = true;
            ctl.rep[9].disabled = true;
            ctl.rep[10].disabled = true;
            ctl.rep[11].disabled = true;
            ctl.rep.selectedhelp = ctl.help;
        }
        break;
    case 8:
        ctl.title = "<%=ReportsDetails[2, 3]%>";    //   9 StatusReports ->  CompletedResults
        ctl.help = "<%=lang.GetStr("kFRMRep_HELP_CompletedTasks")%>";
        if (ctl.checked) {
            ctl.rep[5].disabled = false;
            ctl.rep[6].disabled = true;
            ctl.rep[7].disabled = true;
            ctl.rep[9].disabled = true;
            ctl.rep[10].disabled = true;
            ctl.rep[11].disabled = true;
            ctl.rep.selectedhelp = ctl.help;
        }
        break;
    case 9:
        ctl.title = "<%=ReportsDetails[2, 4]%>";    //  10 StatusReports ->  ShouldHaveStartedTasksResults
        ctl.help = "<%=lang.GetStr("kFRMRep_HELP_ShouldHaveStartedTasks")%>";
        if (ctl.checked) {
            ctl.rep[5].disabled = false;
            ctl.rep[6].disabled = true;
            ctl.rep[7].disabled = true;
            ctl.rep[8].disabled = true;
            ctl.rep[10].disabled = true;
            ctl.rep[11].disabled = true;
            ctl.rep.selectedhelp = ctl.help;
        }
        break;
    case 10:
        ctl.title = "<%=ReportsDetails[2, 5]%>";   //  11 StatusReports ->  SlippingTasksResults
        ctl.help = "<%=lang.GetStr("kFRMRep_HELP_SlippingTasks")%>";
        if (ctl.checked) {
            ctl.rep[5].disabled = false;
            ctl.rep[6].disabled = true;
            ctl.rep[7].disabled = true;
            ctl.rep[8].disabled = true;
            ctl.rep[9].disabled = true;
            ctl.rep[11].disabled = true;
            ctl.rep.selectedhelp = ctl.help;
        }
        break;
    case 11:
        ctl.title = "<%=ReportsDetails[3, 0]%>";    //  35 CostReports ->  BudgetTasksResults
        ctl.help = "<%=lang.GetStr("kFRMRep_HELP_OverbudgetTask")%>";
        if (ctl.checked) {
            ctl.rep[5].disabled = false;
            ctl.rep[6].disabled = true;
            ctl.rep[7].disabled = true;
            ctl.rep[8].disabled = true;
            ctl.rep[9].disabled = true;
            ctl.rep[10].disabled = true;
            ctl.rep.selectedhelp = ctl.help;
        }
        break;
    case 12:
        ctl.title = "<%=ReportsDetails[3, 1]%>";  //  36 CostReports ->  OverbudgetTasksResults
        ctl.help = "<%=lang.GetStr("kFRMRep_HELP_BudgetTask")%>";
        if (ctl.checked) {
            ctl.rep[0].disabled = false;
            ctl.rep[6].disabled = true;
            ctl.rep[7].disabled = true;
            ctl.rep[8].disabled = true;
            ctl.rep[9].disabled = true;
            ctl.rep[10].disabled = true;
            ctl.rep.selectedhelp = ctl.help;
        }
        break;
    case 13:
        ctl.title = "<%=ReportsDetails[3, 2]%>";    //  37 CostReports ->  OverbudgetResourcesResults
        ctl.help = "<%=lang.GetStr("kFRMRep_HELP_OverbudgetResources")%>";
        if (ctl.checked) {
            ctl.rep[0].disabled = false;
            ctl.rep[5].disabled = true;
            ctl.rep[7].disabled = true;
            ctl.rep[8].disabled = true;
            ctl.rep[9].disabled = true;
            ctl.rep[10].disabled = true;
            ctl.rep.selectedhelp = ctl.help;
        }
        break;
    case 14:
        ctl.title = "<%=ReportsDetails[4, 0]%>";    //  13 ResourceReports ->  WhoDoesWhatResults
        ctl.help = "<%=lang.GetStr("kFRMRep_HELP_WhoDoesWhat")%>";
        if (ctl.checked) {
            ctl.rep[0].disabled = false;
            ctl.rep[5].disabled = true;
            ctl.rep[6].disabled = true;
            ctl.rep[8].disabled = true;
            ctl.rep[9].disabled = true;
            ctl.rep[10].disabled = true;
            ctl.rep.selectedhelp = ctl.help;
        }
        break;
    case 15:
        ctl.title = "<%=ReportsDetails[4, 1]%>";    //  14 ResourceReports ->  WhoDoesWhatWhenResults
        ctl.help = "<%=lang.GetStr("kFRMRep_HELP_WhoDoesWhatWhen")%>";
        if (ctl.checked) {
            ctl.rep[0].disabled = false;
            ctl.rep[5].disabled = true;
            ctl.rep[6].disabled = true;
            ctl.rep[7].disabled = true;
            ctl.rep[9].disabled = true;
            ctl.rep[10].disabled = true;
            ctl.rep.selectedhelp = ctl.help;
        }
        break;
    case 16:
        ctl.title = "<%=ReportsDetails[4, 2]%>";    //  15 ResourceReports ->  ToDoListResults
        ctl.help = "<%=lang.GetStr("kFRMRep_HELP_ToDoList")%>";
        if (ctl.checked) {
            ctl.rep[0].disabled = false;
            ctl.rep[5].disabled = true;
            ctl.rep[6].disabled = true;
            ctl.rep[7].disabled = true;
            ctl.rep[8].disabled = true;
            ctl.rep[10].disabled = true;
            ctl.rep.selectedhelp = ctl.help;
        }
        break;
    case 17:
        ctl.title = "<%=ReportsDetails[4, 3]%>";    //  16 ResourceReports ->  OverallocatedResourceResults
        ctl.help = "<%=lang.GetStr("kFRMRep_HELP_OverallocatedResource")%>";
        if (ctl.checked) {
            ctl.rep[0].disabled = false;
            ctl.rep[5].disabled = true;
            ctl.rep[6].disabled = true;
            ctl.rep[7].disabled = true;
            ctl.rep[8].disabled = true;
            ctl.rep[9].disabled = true;
            ctl.rep.selectedhelp = ctl.help;
        }
        break;
    case 18:
        ctl.title = "<%=Utils.LangValue(lang, "kFRMRep_EarnedValue")%>";    //  24 ResourceReports ->  EarnedValue
        ctl.help = "<%=Utils.LangValue(lang, "kFRMRep_HELP_EarnedValue")%>";
        if (ctl.checked) {
            ctl.rep[11].disabled = true;
            ctl.rep.selectedhelp = ctl.help;
        }
        break;
	  }
  }

  function MakeReportSel(t, i)
  {
  	sel=document.getElementById("ddlReports");
  	
    	sel.title=t;
    	switch(i)
    	{
    		case 0:		
			sel.help="";
			break;
    		case 1:		
				ctl.title="<%=ReportsDetails[1, 0]%>";   //  1 ProjectSummary
				ctl.help="<%=lang.GetStr("kFRMRep_HELP_ProjectSummary")%>";
				document.all['chart1'].style.visibility="visible";
				document.all['chart2'].style.visibility="visible";
				document.all['chart3'].style.visibility="visible";
				document.all['chart4'].style.visibility="visible";
				document.all['chart5'].style.visibility="visible";
				document.all['chart6'].style.visibility="visible";
				document.all['chart7'].style.visibility="visible";
				break;
    		case 2:		
				ctl.title="<%=ReportsDetails[1, 0]%>";  //   2 OverviewReport ->  ProjectSummary
				ctl.help="<%=lang.GetStr("kFRMRep_HELP_ProjectSummary")%>";
				document.all['chart1'].style.visibility="visible";
                document.all['chart2'].style.visibility="visible";
                document.all['chart3'].style.visibility="visible";
                document.all['chart4'].style.visibility="visible";
                document.all['chart5'].style.visibility="visible";
				break;
    		case 3:		
				ctl.title="<%=ReportsDetails[1, 1]%>";    //   3 OverviewReport ->  TopLevelTasks
				ctl.help="<%=lang.GetStr("kFRMRep_HELP_TopLevelTasks")%>";
				break;
    		case 4:		
				ctl.title="<%=ReportsDetails[1, 2]%>";     //   4 OverviewReport ->  CriticalTasks
				ctl.help="<%=lang.GetStr("kFRMRep_HELP_CriticalTasks")%>";
				break;
    		case 5:		
				ctl.title="<%=ReportsDetails[1, 3]%>";     //   5 OverviewReport ->  Milestones
				ctl.help="<%=lang.GetStr("kFRMRep_HELP_MileStones")%>";
				break;
    		case 46:	
				ctl.title="<%=ReportsDetails[1, 4]%>";     // 46 OverviewReport ->  Working Days
				ctl.help="<%=lang.GetStr("kFRMRep_HELP_WorkingDays")%>";
				break;
    		case 6:		
				ctl.title="<%=ReportsDetails[2, 0]%>";    //   6 StatusReports ->  NotStartedResults
				ctl.help="<%=lang.GetStr("kFRMRep_HELP_UnstartedTasks")%>";
				break;
    		case 7:		
				ctl.title="<%=ReportsDetails[2, 1]%>";    //   7 StatusReports ->  StartedSoonResults
				ctl.help="<%=lang.GetStr("kFRMRep_HELP_HaveNotStarteTasks")%>";
				break;
    		case 8:		
				ctl.title="<%=ReportsDetails[2, 2]%>";    //   8 StatusReports ->  InProgressTasks
                ctl.help = "<%=lang.GetStr("kFRMRep_HELP_InProgressTasks")%>";
                document.all['chart3'].style.visibility="visible";
                document.all['chart4'].style.visibility="visible";
				break;
    		case 9:		
				ctl.title="<%=ReportsDetails[2, 3]%>";    //   9 StatusReports ->  CompletedResults
				ctl.help="<%=lang.GetStr("kFRMRep_HELP_CompletedTasks")%>";
				break;
    		case 10:	
				ctl.title="<%=ReportsDetails[2, 4]%>";    //  10 StatusReports ->  ShouldHaveStartedTasksResults
				ctl.help="<%=lang.GetStr("kFRMRep_HELP_ShouldHaveStartedTasks")%>";
				break;
    		case 11:	
				ctl.title="<%=ReportsDetails[2, 5]%>";   //  11 StatusReports ->  SlippingTasksResults
				ctl.help="<%=lang.GetStr("kFRMRep_HELP_SlippingTasks")%>";
				break;
    		case 35:	
				ctl.title="<%=ReportsDetails[3, 0]%>";    //  35 CostReports ->  BudgetTasksResults
				ctl.help="<%=lang.GetStr("kFRMRep_HELP_OverbudgetTask")%>";
				break;
    		case 36:	
				ctl.title="<%=ReportsDetails[3, 1]%>";  //  36 CostReports ->  OverbudgetTasksResults
				ctl.help="<%=lang.GetStr("kFRMRep_HELP_BudgetTask")%>";
				break;
    		case 37:	
				ctl.title="<%=ReportsDetails[3, 2]%>";    //  37 CostReports ->  OverbudgetResourcesResults
				ctl.help="<%=lang.GetStr("kFRMRep_HELP_OverbudgetResources")%>";
				break;
    		case 13:	
				ctl.title="<%=ReportsDetails[4, 0]%>";    //  13 ResourceReports ->  WhoDoesWhatResults
				ctl.help="<%=lang.GetStr("kFRMRep_HELP_WhoDoesWhat")%>";
				break;
    		case 14:	
				ctl.title="<%=ReportsDetails[4, 1]%>";    //  14 ResourceReports ->  WhoDoesWhatWhenResults
				ctl.help="<%=lang.GetStr("kFRMRep_HELP_WhoDoesWhatWhen")%>";
				break;
    		case 15:	
				ctl.title="<%=ReportsDetails[4, 2]%>";    //  15 ResourceReports ->  ToDoListResults
				ctl.help="<%=lang.GetStr("kFRMRep_HELP_ToDoList")%>";
				break;
    		case 16:	
				ctl.title="<%=ReportsDetails[4, 3]%>";    //  16 ResourceReports ->  OverallocatedResourceResults
				ctl.help="<%=lang.GetStr("kFRMRep_HELP_OverallocatedResource")%>";
				break;
    		case 18:	
				ctl.title="<%=Utils.LangValue(lang, "kFRMRep_EarnedValue") %>";    //  24 ResourceReports ->  EarnedValue
				ctl.help="<%=Utils.LangValue(lang, "kFRMRep_HELP_EarnedValue")%>";
				break;
  		default:
				sel.title="Unknown Report : UNDER CONSTRUCTION" ;
  	}
  	return true ;
  }

  function updateDates()
  {
  	if( document.frmSReports.TimeInt.selectedIndex == "7" )
  	{
  		<%--#if false--%>
  		today = new Date();
  		today.setHours(0,0,0,0) ;
  		st = new Date(Date.parse("<%=((MPPFile) this.Session["mpp"]).SummaryStart.ToString("d")%>"));
  		ft = new Date(Date.parse("<%=((MPPFile) this.Session["mpp"]).SummaryFinish.ToString("d")%>"));
  		if (today < st)
  			st = today ;
  		if (today > ft)
  			ft = today;
  		
  		document.getElementById('FromDate').value = Date.parse( st ) ;
  		document.getElementById('ToDate').value = Date.parse( ft ) ;
  		<%--#endif--%>
  	}
  	else
  	{
		document.getElementById('FromDate').value = "";
		document.getElementById('ToDate').value = "";
		
		<%--#if false--%>
  		today = new Date();
  		left = 0 ;
  		right = -1 ;
  		if(document.frmSReports.TimeInt.selectedIndex == "0")
  		{
  			left = 6 ;
  		}
  		else if(document.frmSReports.TimeInt.selectedIndex == "1")
  		{
  			right = 1 ;
  			left = 5 ;
  		}
  		else if(document.frmSReports.TimeInt.selectedIndex == "2")
  		{
  			right = 2 ;
  			left = 4 ;
  		}
  		else if(document.frmSReports.TimeInt.selectedIndex == "3")
  		{
  			right = 3 ;
  			left = 3 ;
  		}
  		else if(document.frmSReports.TimeInt.selectedIndex == "4")
  		{
  			right = 4 ;
  			left = 2 ;
  		}
  		else if(document.frmSReports.TimeInt.selectedIndex == "5")
  		{
  			right = 5 ;
  			left = 1 ;
  		}
  		else
  		{
  			right = 6 ;
  			left = 0 ;
  		}
  		document.getElementById('FromDate').value = Date.parse( today.incDate(left) ) ;
  		document.getElementById('ToDate').value = Date.parse( today.incDate(right) ) ;
  		//-1 = 3 month fa
  		//0 = 1 month fa
  		//1 = 1 week fa
  		//2 = oggi
  		//3 = 1 week avanti
  		//4 = 1 month avanti
  		//5 = personalizzato
  		<%--#endif--%>
  	}

  }
  

function RepSel(rep, name)
{
  CHART.timeid=null;

  sel1=document.getElementById("ddlReports")
  document.frmSReports.Report.value=sel1.options[sel1.selectedIndex].text
  document.frmSReports.rep.value=rep;
  sel2=document.getElementById("ddlResources");
  document.frmSReports.Resource.value=sel2.options[sel2.selectedIndex].text
  document.getElementById("txtProject").value=opener.txtName.value;


  sel1.title="";
  document.all['chart1'].style.visibility="hidden";
  document.all['chart2'].style.visibility="hidden";
  document.all['chart3'].style.visibility="hidden";
  document.all['chart4'].style.visibility="hidden";
  document.all['chart5'].style.visibility="hidden";
  document.all['chart6'].style.visibility="hidden";
  document.all['chart7'].style.visibility="hidden";

  sel1.help="";

  xmlDoc =  Sarissa.getDomDocument();

  xmlDoc.async="false"


    
  
  xmlDoc.load("ReportList.xml");

  var niante = "<%=lang.GetStr("kFRMRep_Nothing")%>";
  
  var node=xmlDoc.getElementsByTagName("Report");

  for(var i=0; i<node.length; i++)
  {
    if(node[i].getAttribute("ID")==rep ||      node[i].getAttribute("name") == name)
    {
      var title = node[i].getElementsByTagName("title");
      var help = node[i].getElementsByTagName("help");
      sel1.options[i].selected=true;
      sel1.title=title[0].text;
      sel1.help=help[0].text;
      sel1.ID=rep;
      break;
    }
  }
}

  // onLoad event for frmSReports
  function frmSReports_onLoad() 
  {
    RepSel(<%=ReportID%>, '<%=ReportName%>');
    updateDates();
  }

function AddImage() {
    document.CHART.CHARTIMG.src = "<%=ApplicationInstance.LangPath(lang.Code)%>reports/histo.jpg?" + parseInt(Math.random() * 9 + "0" + Math.random() * 9 + "0");
}

 </script>
</head>
<body runat="server" class="sreports_fivepx">
	<FORM id="frmSReports" name="frmSReports" action="SreportWizard4.aspx" method="post" onsubmit="javascript:submitme()">
<div id="container">
  <div id="mainbody">
			<table id="tblCharts" style="visibility:hidden" cellspacing="0" cellpadding="0" border="0">
				<tr>
					<td class="chart-back" vAlign="middle" align="center" width="100%">
                        <div id="chart1" style="FLOAT: left; POSITION: relative; VISIBILITY: hidden">
						    <table height="200" cellspacing="0" cellpadding="0" border="0">
							    <tr>
								    <td vAlign="bottom">
                                        <img src="images/pie4.gif">
								    </td>
								    <td vAlign="bottom">
									    <IMG  height="0" src="images/blue.jpg" width="24">
								    </td>
								    <td vAlign="bottom">
                                        <img src="images/pie1.gif">
								    </td>
								    <td vAlign="bottom">
                                        <img src="images/pie2.gif">
								    </td>
							    </tr>
						    </table>
                        </div>
                        <div id="chart2" style="FLOAT: left; POSITION: relative; VISIBILITY: hidden">
						    <table height="200" cellspacing="0" cellpadding="0" border="0">
							    <tr>
								    <td vAlign="bottom">
                                        <img src="images/start_milestones.gif">
								    </td>
							    </tr>
						    </table>
                        </div>
                        <div id="chart3" style="FLOAT: left; POSITION: relative; VISIBILITY: hidden">
						    <table height="200" cellspacing="0" cellpadding="0" border="0">
							    <tr>
								    <td vAlign="bottom">
                                        <img src="images/incomplete_tasks.gif">
								    </td>
								    <td vAlign="bottom">
                                        <img src="images/in_progress.gif">
								    </td>
							    </tr>
						    </table>
                        </div>
                        <div id="chart4"  style="FLOAT: left; POSITION: relative; VISIBILITY: hidden">
						    <table height="200" cellspacing="0" cellpadding="0" border="0">
							    <tr>
								    <td vAlign="bottom">
                                        <img src="images/completed_tasks.gif">
								    </td>
							    </tr>
						    </table>
                        </div>
                        <div id="chart5" style="FLOAT: left; POSITION: relative; VISIBILITY: hidden">
						    <table height="200" cellspacing="0" cellpadding="0" border="0">
							    <tr>
								    <td vAlign="bottom">
                                        <img src="images/CompleteNotes.gif">
								    </td>
							    </tr>
						    </table>
                        </div>
                        <div id="chart6" style="FLOAT: left; POSITION: relative; VISIBILITY: hidden">
						    <table height="200" cellspacing="0" cellpadding="0" border="0">
							    <tr>
								    <td vAlign="bottom">
                                        <img src="images/IncompleteNotes.gif">
								    </td>
							    </tr>
						    </table>
                        </div>
                        <div id="chart7" style="FLOAT: left; POSITION: relative; VISIBILITY: hidden">
						    <table height="200" cellspacing="0" cellpadding="0" border="0">
							    <tr>
								    <td vAlign="bottom">
                                        <img src="images/SlippingNotes.gif">
								    </td>
							    </tr>
						    </table>
                        </div>
					</td>					
				</tr>
			</table>
            <div id="boxes">
			<table cellspacing="0" cellpadding="0" border="0" width="100%">
				<tr>
					<td noWrap align="left" colspan="2" valign="top"><SELECT id="ddlReports" style="width:100%;" onchange="MakeReportSel(this.selectedOptions[0].title, this.ID)">
							<OPTGROUP label="-  <%=Utils.LangValue(lang, "kFRMReports_Overview")%>  -">
								<OPTION title="" value="1"><%=ReportsDetails[1, 0]%></OPTION>
								<OPTION title="" value="2">&nbsp;&nbsp;&nbsp;&nbsp;<%=ReportsDetails[1, 0]%></OPTION>
								<OPTION title="" value="3">&nbsp;&nbsp;&nbsp;&nbsp;<%=ReportsDetails[1, 1]%></OPTION>
								<OPTION title="" value="4">&nbsp;&nbsp;&nbsp;&nbsp;<%=ReportsDetails[1, 2]%></OPTION>
								<OPTION title="" value="5">&nbsp;&nbsp;&nbsp;&nbsp;<%=ReportsDetails[1, 3]%></OPTION>
								<OPTION title="" value="46">&nbsp;&nbsp;&nbsp;&nbsp;<%=ReportsDetails[1, 4]%></OPTION>
							</OPTGROUP>
							<OPTGROUP label="-  <%=Utils.LangValue(lang, "kFRMRep_StatusReports")%>  -">
								<OPTION title="" value="6">&nbsp;&nbsp;&nbsp;&nbsp;<%=ReportsDetails[2, 0]%></OPTION>
								<OPTION title="" value="7">&nbsp;&nbsp;&nbsp;&nbsp;<%=ReportsDetails[2, 1]%></OPTION>
								<OPTION title="" value="8">&nbsp;&nbsp;&nbsp;&nbsp;<%=ReportsDetails[2, 2]%></OPTION>
								<OPTION title="" value="9">&nbsp;&nbsp;&nbsp;&nbsp;<%=ReportsDetails[2, 3]%></OPTION>
								<OPTION title="" value="10">&nbsp;&nbsp;&nbsp;&nbsp;<%=ReportsDetails[2, 4]%></OPTION>
								<OPTION title="" value="11">&nbsp;&nbsp;&nbsp;&nbsp;<%=ReportsDetails[2, 5]%></OPTION>
							</OPTGROUP>
							<OPTGROUP label="-  <%=Utils.LangValue(lang, "kFRMRep_CostReports")%>  -">
								<OPTION title="" value="35">&nbsp;&nbsp;&nbsp;&nbsp;<%=ReportsDetails[3, 0]%></OPTION>
								<OPTION title="" value="36">&nbsp;&nbsp;&nbsp;&nbsp;<%=ReportsDetails[3, 1]%></OPTION>
								<OPTION title="" value="37">&nbsp;&nbsp;&nbsp;&nbsp;<%=ReportsDetails[3, 2]%></OPTION>
								<OPTION title="" value="18">&nbsp;&nbsp;&nbsp;&nbsp;<%=ReportsDetails[3, 3]%></OPTION>
							</OPTGROUP>
							<OPTGROUP label="-  <%=Utils.LangValue(lang, "kFRMRep_ResourceReports")%>  -">
								<OPTION title="" value="13">&nbsp;&nbsp;&nbsp;&nbsp;<%=ReportsDetails[4, 0]%></OPTION>
								<OPTION title="" value="14">&nbsp;&nbsp;&nbsp;&nbsp;<%=ReportsDetails[4, 1]%></OPTION>
								<OPTION title="" value="15">&nbsp;&nbsp;&nbsp;&nbsp;<%=ReportsDetails[4, 2]%></OPTION>
								<OPTION title="" value="16">&nbsp;&nbsp;&nbsp;&nbsp;<%=ReportsDetails[4, 3]%></OPTION>
							</OPTGROUP>
						</SELECT></td>
				</tr>
				<tr>
					<td noWrap align="left" colspan="2" valign="top">
                    <SELECT id="ddlResources" name="ddlResources" style="WIDTH:100%">
						<OPTION value="-1" selected><%=Utils.LangValue(lang, "kFRMRep_SelRes")%></OPTION>
					    </SELECT>
					 </td>
				</tr>
				<tr>
					<td noWrap align="left"><%=Utils.LangValue(lang, "kFRMRep_Data")%>:</td>
					<td noWrap align="right" class="chart-back"><select id="ddlDataType" style="WIDTH:100%" name="TipoDato">
							<option value="0" selected><%=Utils.LangValue(lang, "kFRMRep_Work")%></option>
							<option value="1"><%=Utils.LangValue(lang, "kFRMRep_BaselineTotalWork")%></option>
							<option value="2"><%=Utils.LangValue(lang, "kFRMRep_Cost")%></option>
							<option value="3"><%=Utils.LangValue(lang, "kFRMRep_BaselineTotalCost")%></option>
						</select></td>
				</tr>
                <tr>
					<td noWrap align="left">&nbsp;</td>
					<td noWrap align="right">&nbsp;</td>
				</tr>
			</table>
            </div>
  </div>
		<input type="hidden" name="mppfile" value="<%=mppfile%>">
		<input id="txtProject" name="txtProject" type="hidden" value="<%=txtProject%>">
		<INPUT id="grname" name="grname" type="hidden">
		<input type="hidden" name="Report" value="1">
		<input type="hidden" name="rep" value="1">
		<input type="hidden" name="Resource">
		<input type="hidden" name="Helps" value="">
		<input type="hidden" name="Submit" value="">
		<%-- HIDDEN --%>
		<input type="hidden" name="FromDate">
		<input type="hidden" name="ToDate">
<div id="footer">
  <input type="image" id="btnShowGraphs" name="btnShowGraphs" src="images/sh_gra_bt.gif" alt="Show Graphs">
  <img src="images/close_bt.gif" onClick="CloseWin()" alt="" width="53" height="21" border="0">
</div>
</div>
	</FORM>

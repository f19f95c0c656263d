<%@ Assembly Name="Velvario.Web" %>
<%@ Assembly Name="Velvario.ZENBETRO" %>
<%@ Import Namespace="System.Collections.Generic" %>
<%@ Import Namespace="Velvario.ZENBETRO" %>
<%@ Import Namespace="Velvario.Web" %>
<%@ Import Namespace="Velvario.Print" %> 
<%@ Import Namespace="WebSupergoo.ABCpdf5" %>

<%@ Page Language = "C#" Trace="false" Debug = "true" AutoEventWireup="true" Inherits="CustomReports" %>

<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN" >
<html xmlns="http://www.w3.org/1999/xhtml">
	<head>
		<title><%= lang.ValueForKeyJS("kFRMReports_Custom") %></title>
		<link rel="StyleSheet" href="<%=Session["sThemePath"]%>epc.css" type="text/css" />
		<script type="text/javascript" src="scripts/jquery.min.js"></script>
		<script type="text/javascript" src="scripts/default.js"></script>
		
		<script language="javascript">
		  var kPopupBlockerMsg = '<%=lang.ValueForKey("kPrintPreview_PopupBlockerMsg")%>';
		  var kToDoList = '<%=System.Web.HttpUtility.UrlEncode(Velvario.Web.Utils.LangValueAp(lang, "kFRMRep_ToDoList"))%>';
		  var kShouldHaveStartedTasks = '<%=System.Web.HttpUtility.UrlEncode(Velvario.Web.Utils.LangValueAp(lang, "kFRMRep_ShouldHaveStartedTasks"))%>';
		  var kTasksStartingSoon = '<%=System.Web.HttpUtility.UrlEncode(Velvario.Web.Utils.LangValueAp(lang, "kFRMRep_TasksStartingSoon"))%>';
		  
		  function printpreview(isOpenXml)
		  {
			var mReport = $('#lstReports option[value="'+ $('#lstReports').val() +'"]').text();
			var s = 'print/prepare.aspx?mppfile=<%=System.Web.HttpUtility.JavaScriptStringEncode(mppfile)%>' + '&lng=' + '<%=lang.Language%>' + '&Report=true&ReportName=' + mReport;
			new_window( s, "preview", '' ); 
		  }
		  
		  function pagesetup()
		  {
		    var mReport = document.getElementById('lstReports').options[document.getElementById('lstReports').selectedIndex].text;
			var s = 'print/prepare.aspx?mppfile=<%=System.Web.HttpUtility.JavaScriptStringEncode(mppfile)%>&lng=<%=lang.Language%>&Report=true&ReportName=' + mReport + '&redirect=PageSetup';
			new_window( s, "pagesetup", <%=Velvario.Web.Print.PageSetup.RequiredWindowSize%> );
		}
		
		function print(IncludePath)
		{
			var listbox = document.getElementById('lstReports');
	        var mReport = listbox.options[listbox.selectedIndex].text;
			var s = (IncludePath?'print/':'') + 'prepare.aspx?mppfile=<%=System.Web.HttpUtility.JavaScriptStringEncode(mppfile)%>&lng=<%=lang.Language%>';
			if(document.getElementById('ddlResources').selectedIndex > 0)
			{
				// Apply resource date filter
				var ddlResources = document.getElementById('ddlResources');
				if(document.getElementById('ddlResources').selectedIndex > 0)
				{
					s += ("&resourceName=" + encodeURIComponent(ddlResources.options[ddlResources.selectedIndex].text));
				}
			}
			if(document.getElementById('txtStartAfter').value != '')
			{
				// Apply activity start filters
				s += ("&txtStartAfter=" + document.getElementById('txtStartAfter').value);
			}
			if(document.getElementById('txtStartBefore').value != '')
			{
				// Apply activity start filters
				s += ("&txtStartBefore=" + document.getElementById('txtStartBefore').value);
			}
			if(document.getElementById('txtStartBy').value != '')
			{
				// Apply activity start filters
				s += ("&txtStartBy=" + document.getElementById('txtStartBy').value);
			}
			if(document.getElementById('lstReports').options[document.getElementById('lstReports').selectedIndex].value == '("Gantt Chart", "Gantt Chart", "00000.xsl")')
			{
				//Call Gantt Chart Printing Utility
				top.frames[1].WriteInTempFile('<PJ3><Command><Print type="3" /></Command></PJ3>', true);
			}
			else
			{
                    s += "&ReportName=" + mReport;
                    if (IncludePath) {
                        s += "&Report=true";
                    } else {
                        s += "&redirect=print";
                    }
                    var win = document.getElementById("winPrint");
                    win.src = s;
			}
		}
		  
		  var mppfile = '<%=System.Web.HttpUtility.JavaScriptStringEncode(mppfile)%>';
		  
		  function printreport(format)
		  {
		    print(true);
		  }
		  
		  function printcheck()
		  {
		    print(false);
		  }
		</script>
	</head>
	<body  marginwidth="0" marginheight="0" leftmargin="0" topmargin="0">
	<iframe id="winPrint" name="winPrint" src="" style="display:none;"></iframe>
		<form id="frmCustomReports" runat="server">
    <div style="width:100%;height:100%;z-index:0">
    <table style="width:100%;height:100%;" cellpadding="5" border="0" cellspacing="0" class="header3">
    <tr>
    <td style="width:75%">
        <span title="<%= lang.ValueForKeyJS("kFRMReports")%>" ></span>
    </td>
    <td></td>
    </tr>
    <tr>
    <td>
        <asp:ListBox Width="100%" Height="240px" id="lstReports" runat="server"></asp:ListBox>
    </td>
    <td>
        <table style="width:100%;height:100%">
        <tr>
        <td>
            <input style="width:100%" id="btnPreview" value="<%=lang.ValueForKeyJS("kPreview").Replace("&amp;", "")%>" type="button" onclick="printpreview(true);" />
        </td>
        </tr>
        <tr>
        <td>
            <input style="width:100%" id="btnPageSetup" value="<%=lang.ValueForKeyJS("kFile_PageSetup").Replace("&amp;", "")%>" type="button" onclick="pagesetup(true);" />
        </td>
        </tr>
        <tr>
        <td>
            <input style="width:100%" id="btnPrint" value="<%=lang.ValueForKeyJS("kFRMPrint").Replace("&amp;", "")%>" type="button" onclick="printreport(null);" />
        </td>
        </tr>
        <tr>
        <td>
            <input style="width:100%" id="btnCancel" value="<%=lang.ValueForKeyJS("kCancel").Replace("&amp;", "")%>" type="button" onclick="document.location = 'reports.aspx?txtProject=<%: System.Web.HttpUtility.JavaScriptStringEncode(txtProject)%>&amp;mppfile=<%: System.Web.HttpUtility.JavaScriptStringEncode(mppfile)%>';" />
        </td>
        </tr>
        <tr>
        <td>
            <asp:DropDownList id="ddlResources" Width="100%" runat="server"></asp:DropDownList>
        </td>
        </tr>
        <tr><td colspan="2" style="font-size:xx-small">
            Started after:
        </td></tr>
        <tr><td align="center" colspan="2">
            <input style="width:60%" id="txtStartAfter" type="text" runat="server" />
        </td></tr>
        <tr><td colspan="2" style="font-size:xx-small">
            And before:
        </td></tr>
        <tr><td align="center" colspan="2">
            <input style="width:60%" id="txtStartBefore" type="text" runat="server" />
        </td></tr>
        <tr><td colspan="2" style="font-size:xx-small">
            Starting by:
        </td></tr>
        <tr><td align="center" colspan="2">
            <input style="width:60%" id="txtStartBy" type="text" runat="server" />
        </td></tr>
        <tr><td colspan="2">
            <input style="width:100%" id="btnapply" value="Apply" type="button" onclick="printcheck();" />
        </td></tr>
        </table>
    </td>
    </tr>
    </table>
    </div>
</form>
</body>
</html>

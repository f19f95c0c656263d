<%@ Page Language="c#" AutoEventWireup="true" Inherits="Velvario.Web.TrackingGanttView1" EnableSessionState="True" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.01 Transitional//EN">
<html>
<head>
	<title><%=HttpUtility.HtmlEncode(strProjectName)%></title>
	<link rel="stylesheet" type="text/css" href="<%=strLocation%><%=HttpUtility.HtmlAttributeEncode(System.Convert.ToString(Session["sThemePath"]))%>theme.css" />
	<script type="text/javascript" src="../scripts/views.js"></script>
	<script type="text/javascript">
		<%=sbJSBarHeight.ToString()%>
		<%=sbJSBarHeightProgressive.ToString()%>
	</script>
</head>
<body onclick="ActivateView();" topmargin="0" leftmargin="0" style="OVERFLOW: scroll" onload="startup();">
	<form id="frmTrackingGanttView" method="post" runat="server">
		<asp:ScriptManager ID="PageScriptManager" runat="server" EnablePageMethods="true" EnablePartialRendering="true" />
		<div style="z-index:100;position:absolute;left:20;top:6;background-color:Maroon" id="loading"><font color="white">Loading...</font></div>
		<div align="center">
		<span id="tasks">
		<% if (mError != "") { %>
		<font color="red" face="Verdana" size="-1"><%=HttpUtility.HtmlEncode(mError)%></font>
		<% } %>
		<table width="100%" cellpadding="0" cellspacing="0" border="0" id="TasksHolder" class="NormalText">
		<% int iHeaderHeight = (sHeaderHeight == "" ? 0 : int.Parse(sHeaderHeight)) + 2; %>
		<tr>
			<td bgcolor="#ECE9D8" width="100%" height="<%=iHeaderHeight%>" valign="top" colspan="2" align="left">
				<%=sSpacer%>
				<div id="divheader" style="z-index: 99; position: absolute; top:0; background-color: #ece9d8">
					<table border="0" width="100%" height="<%=sHeaderHeight%>" cellpadding="0" cellspacing="0" class="GCHeaderText" id="GCHeader">
						<tr><%=sHeader%></tr>
					</table>
				</div>
			</td>
		</tr>
		<tr>
			<td colspan="2" valign="top" align="left">
				<table cellpadding="0" cellspacing="0" border="0" width="100%" background="<%=GCBack%>" style='background-position: left top;'>
					<tbody id="TasksHolderBody">
					<%=sDisplay%>
					</tbody>
				</table>
			</td>
		</tr>
		</table>
		</span>
		</div>
	</form>
	<script type="text/javascript">
	if (document.body.clientWidth < 64 && parent.document.getElementById('frmGantt') != null)
	{
		parent.document.getElementById('frmGantt').cols = '*,64';
	}
	</script>
</body>
</html>

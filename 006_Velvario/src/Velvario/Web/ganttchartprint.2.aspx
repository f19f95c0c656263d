<%@ Page language="c#" Codebehind="GanttChartPrint.aspx.cs" AutoEventWireup="True" Inherits="Velvario.Web.GanttChartPrint" ResponseEncoding="UTF-8" RequestEncoding="UTF-8" CodePage="65001" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN" >
<HTML>
	<HEAD>
		<TITLE><%=Title%></TITLE>
<style>
#previewedimage {
   width: 536px;
   height: 255px;
}
#ZoomPreview {
   width: 536px;
   height: 255px;
}
.Control {
    text-align:center;
    cursor:pointer;
}
</style>
		<STYLE type="text/css">@import url("<%=Session["sThemePath"]%>style.css");</STYLE>
		<script>
			var timeToWait = 20000;
			function PingServer()
			{
				setTimeout("callServer()", timeToWait);
			}
			function callServer() {
				var pingID = document.getElementById('PingID');
				if (pingID != null)
				{
					pingID.src = '../PING.aspx' + '?dummy=' + (new Date()).getTime();
					pingID.style.visible = false;
				}
				PingServer(); //RECURSE!!!
			}

			function CloseChart()
			{
				 targetDiv = document.getElementById('objHolder');
				 targetDiv.innerHTML = "<button style='width:380' onClick='CloseChart()' id='btnBack'!!!>Back!!</button>";
				 
			}
		</script>
		
	</HEAD>
	<BODY MS_POSITIONING="FlowLayout">
	<!-- #INCLUDE FILE="zoom.aspx" -->	
		<form id="Form1" method="post" runat="server">
			<% if (mError != "") 
			{%>
			<DIV align="center"><%=mError%></DIV>
			<%}%><asp:PlaceHolder id="objHolder" runat="server"></asp:PlaceHolder>
		</form>
	</BODY>
</HTML>

<%@ Page language="c#" AutoEventWireup="true" Inherits="Velvario.Web.ResourceSheetPrint" %>
<HTML>
	<HEAD>
		<meta http-equiv="Content-Type" content="text/html; charset=iso-8859-1">
		<meta http-equiv="Cache-Control" content="no-cache,no-store">
		<meta http-equiv="Expires" content="-1">
		<meta http-equiv="Pragma" content="no-cache">
		<style>
			P.pageEnd {page-break-after: always}
		</style>
		<script language="javascript">
		//<![CDATA[
		function PrintDocument()
		{
			document.body.onload = print; 
			print(); 
		}
		
		function onBeforePrint()
		{
		}
		// Checks browser version, print documet if IE5.5 or Higher 
		
		var msie55
		function VersionControl()
		{ 
			
			navn = navigator.appName
			var navv = navigator.appVersion; 
			var AgentName = navv.indexOf("MSIE")+1; 
			var strMajorVersion; 
			var strMinorVersion;  

			if (AgentName==0)
			{alert ("Usted no está utilizando IE");window.close();};
			
			strMinorVersion  = navv.substring(AgentName+4,AgentName+7);
			strMajorVersion = parseFloat(strMinorVersion);
			
			
			if (strMajorVersion>=5.5) 
			{
				window.opener.focus();
			}
			else
			{
				alert ("Esta función requiere Internet Explorer 5.0 o superior.");window.close();
			};
		}
		//]]>
	    </script>
	</HEAD>
	<body bgColor="white" MS_POSITIONING="GridLayout" onload="VersionControl()">
		<form id="Form1" method="post" runat="server">
			<asp:placeholder id="Pages" enableviewstate="False" Runat="server"></asp:placeholder>
		</form>
	</body>
</HTML>

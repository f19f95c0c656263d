<%@ Page Language="c#" AutoEventWireup="true" Inherits="Velvario.Web.Actions" EnableSessionState="True" %>
<%-- actions without page methods (query mppfile, action, subaction, onload); the print dialog
     (print/printform.aspx) asks it the number of pages of a timescale: action=querynumberofpages --%>
<HTML>
<BODY>
	<form id="Form1" method="post" runat="server">
	</form>
</BODY>
</HTML>

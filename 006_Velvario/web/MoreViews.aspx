<%@ Page Language="c#" AutoEventWireup="true" Inherits="Velvario.Web.MoreViews" EnableSessionState="True" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN" >
<HTML>
	<HEAD>
		<title><%=sMoreViews%></title>
		<link rel="stylesheet" type="text/css" href="<%=Session["sThemePath"]%>epc.css">
		<SCRIPT type="text/javascript" language="JavaScript">
		function _Submit()
		{
			try
			{
				var v = window.opener;
				v.SwitchView( '<%=HttpUtility.JavaScriptStringEncode(mpage)%>', '<%=HttpUtility.JavaScriptStringEncode(mppfile)%>', '<%=HttpUtility.JavaScriptStringEncode(Utils.EscapeSQL(viewname))%>');
				window.close();
			}
			catch (e)
			{
			}
		}
		</SCRIPT>
	</HEAD>
	<body>
		<form id="Form1" method="post" runat="server">
			<TABLE cellspacing="0" cellpadding="0" border="0">
				<TR>
					<TD style="WIDTH: 10px; HEIGHT: 23px"></TD>
					<TD style="WIDTH: 116px; HEIGHT: 23px"><asp:Label id="labelViews" runat="server" style="font-family:'MS Sans Serif'; font-size:8.25pt;">Views:</asp:Label></TD>
					<TD style="WIDTH: 117px; HEIGHT: 23px"></TD>
				</TR>
				<TR>
					<TD style="WIDTH: 10px; HEIGHT: 168px"></TD>
					<TD style="WIDTH: 233px; HEIGHT: 168px" colSpan="2">
						<asp:ListBox id="listBoxViews" runat="server" style="font-family:'MS Sans Serif'; font-size:8.25pt; width:224px; height:165px"></asp:ListBox></TD>
					<TD style="HEIGHT: 168px"></TD>
				</TR>
				<TR>
					<TD style="WIDTH: 10px"></TD>
					<TD style="WIDTH: 116px">&nbsp;&nbsp;&nbsp;&nbsp;
						<asp:Button id="buttonApply" runat="server" Text="Apply" OnClick="buttonApply_Click" style="font-family:'MS Sans Serif'; font-size:8.25pt; width:75px; height:23px"></asp:Button></TD>
					<TD style="WIDTH: 117px">
						<asp:Button id="buttonCancel" runat="server" Text="Cancel" style="font-family:'MS Sans Serif'; font-size:8.25pt; width:75px; height:23px"></asp:Button></TD>
				</TR>
			</TABLE>
		</form>
	</body>
</HTML>

<%@ Page Language="c#" AutoEventWireup="true" Inherits="Velvario.Web.Print.EmailAddress" EnableSessionState="True" %>
<%-- the e-mail address of the print's PDF: prepare.aspx then makes the PDF (createpdf.aspx) and sends it (sendemail.aspx) --%>
<HTML>
<HEAD>
	<title><%=mpp.Lang.ValueForKey("kFile_SendByEmail")%></title>
	<LINK href="../<%=Session["sThemePath"]%>theme.css" type="text/css" rel="stylesheet">
	<SCRIPT language="javascript" type="text/javascript">
		function getdiv(id)
		{
			return document.getElementById(id);
		}
		function SendEmail()
		{
			if( getdiv('email').value.indexOf('@') < 1 )
			{
				alert( '<%=mpp.Lang.ValueForKey("kEmail_Text1")%>.' );
				return;
			}
			window.location.href = "prepare.aspx" + window.location.search + "&redirect=emailform" + "&emailaddress=" + encodeURIComponent(getdiv('email').value);
		}
	</SCRIPT>
</HEAD>
<body onload="getdiv('email').focus();">
	<form id="Form1" method="post" runat="server" onsubmit="SendEmail();return false;">
		<P>&nbsp;</P>
		<P align="center"><%=mpp.Lang.ValueForKey("kFile_SendByEmail_ScriptPrompt")%></P>
		<P align="center"><asp:TextBox id="email" runat="server" CssClass="textboxUpDown" style="WIDTH:200px;" /></P>
		<asp:Button id="ButtonOK" runat="server" Text="ButtonOK" style="DISPLAY:none" OnClick="ButtonOK_Click" />
		<TABLE cellspacing="3" cellpadding="0" border="0" align="center">
			<TR valign="middle">
				<TD nowrap width="100" class="button" onclick="SendEmail();"><%=mpp.Lang.ValueForKey("kFile_SendByEmail_Send")%></TD>
				<TD width="50px">&nbsp;</TD>
				<TD nowrap width="100" class="button" onclick="window.close();"><%=mpp.Lang.ValueForKey("kCancel_na")%></TD>
			</TR>
		</TABLE>
	</form>
</body>
</HTML>

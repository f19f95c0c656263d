<%@ Assembly Name="Velvario.Web" %>
<%@ Assembly Name="Velvario.ZENBETRO" %>
<%@ Import Namespace="System.Collections.Generic" %>
<%@ Import Namespace="Velvario.ZENBETRO" %>
<%@ Import Namespace="Velvario.Web" %>
<%@ Import Namespace="Velvario.Print" %> 
<%@ Page Language = "C#" Trace="false" Debug = "true" AutoEventWireup="true" Inherits="Velvario.Web.OpenSubproject" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN" >
<HTML>
<HEAD>
		<title>Open Subproject</title>
		<LINK type="text/css" rel="stylesheet" href="<%=Session["sThemePath"]%>epc.css">
		<SCRIPT language="javascript">
		
		// the sub-project is loaded: the main page shows the view again with its tasks
		function RefreshView()
		{
			var main = window.opener || window.parent;
			if (main && main != window && main.RefreshView) main.RefreshView();
			if (window.opener) window.close();
		}
		function names()
		{
			document.getElementById('cmdOpen').value = '<%=kOpen%>';
		}
		</SCRIPT>
	</HEAD>
	<BODY onclick="if(event.target == table8){window.close();}" marginwidth="0" marginheight="0"
		leftmargin="0" topmargin="0" onload="names();CheckData();">
		<FORM id="frmOpenSubProj" method="post" runat="server">
		<TABLE id="tblPassword" cellSpacing="1" cellPadding="1" border="0" width="395" runat="server">
			<TR>
					<TD>
						<IMG src="Images/pix.gif" width="52" height="10"><asp:Label id="Label_Password" ForeColor=Black Runat="server" font-Size=XSmall visible="False"></asp:Label>
						<asp:TextBox id="TextBox_Password" visible="False" Runat="server" Width="154" TextMode="Password"></asp:TextBox>
						<asp:Label id="Label_PasswordInfo" ForeColor=Red Runat="server" Visible="False"></asp:Label>
					</TD>
			</TR>
		</TABLE>
			<TABLE id="tblSubProject" cellSpacing="0" cellPadding="0" width="100%" border="0" runat="server">
				<TR>
					<TD align="center" valign="middle">
						<TABLE cellpadding="5" cellspacing="0" border="0">
							<TR>
								<TD class="text" colspan="2" align="center"><%=kFRMOpenSubprj_PleaseSelect%></TD>
							</TR>
							<TR>
								<TD align="right" class="text"><%=mSPFile%></TD>
								<TD><INPUT id="txtSPFile" type="file" size="30" name="txtSPFile" runat="server"></TD>
							</TR>
						</TABLE>
					</TD>
				</TR>
			</TABLE>
			<TABLE id="tblAction" cellSpacing="0" cellPadding="0" width="395" border="0" runat="server">
				<TR>
					<TD align="right"><INPUT type="button" name="cmdCancel" value='<%=kCancel%>' style="WIDTH:80px" onclick="window.close();"></TD>
					<TD align="right"><asp:button id="cmdOpen" runat="server" Width="80px" onclick="cmdOpen_Click"></asp:button></TD>
				</TR>
				<TR>
					<TD colSpan="2"><%=mError%></TD>
				</TR>
			</TABLE>
		</FORM>
	</BODY>
</HTML>

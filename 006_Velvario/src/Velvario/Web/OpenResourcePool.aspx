<%@ Page EnableViewState="false" EnableSessionState="true" Language="c#" Inherits="Velvario.Web.OpenResourcePool"%>
<HTML>
	<HEAD>
		<title>Resource Pool</title>
		<LINK href="<%=Session["sThemePath"]%>StyleSheet.css" type="text/css" rel="styleSheet">
		<script language='javascript' src='Include/utils.js'></script>
		<script type="text/javascript">
			// the pool is loaded: the main page opens the project again, its resources the pool's
			function Open(url) { window.opener.location.href = url; window.close(); }
			function DoNotOpen() { window.close(); }
		</script>
	</HEAD>
	<BODY onkeydown="return PreventKeyDown();" MS_POSITIONING="FlowLayout" bgcolor="#fffee8">
		<SCRIPT Language="JavaScript">
			// Redirect the Ctrl-key back to this page.
			function CtrlKeyCallback( e ) { ExecPopUpCommand( e, 'HousaApp', 'FRClose', false ); }
			NSResourcePoolDefaultCtrlKeyCallback = CtrlKeyCallback;
		</SCRIPT>

		<FORM id="frmOpenResourcePool" method="post" runat="server">
		<input type="hidden" id="txtScreen" name="txtScreen" runat="server" value="Screen_1"/>
			<TABLE id="tblResourcePool" cellspacing="1" cellpadding="5" width="350" border="0">
				<TR>
					<TD>
						<!-- Fake Spacer -->
						<IMG src="Images/pix.gif" width="1" height="115" border="0" />
					
						<!-- Screen_1 -->
						<TABLE id="tblSelection" runat="server" cellspacing="0" cellpadding="0" width="350" border="0" style="Z-INDEX: 1; LEFT: 6px; POSITION: absolute; TOP: 6px">
							<TR>
								<TD><asp:label id="lblFileShares" runat="server" CssClass="Content"><% =Text1 %></asp:label><BR>
							</TD>
							</TR>
							<TR>
								<TD>
								<asp:label id="lblYouCan" runat="server" CssClass="Content"><% =Text5 %></asp:label>
								<BR>
								<BR>
								<asp:radiobutton id="rdoOpen" runat="server" Text="<%=Text2 %>" GroupName="rdoResPool" Checked="True" CssClass="Content"></asp:radiobutton>
								<BR>
								<asp:radiobutton id="rdoDoNotOpen" runat="server" Text="<%=Text3 %>" GroupName="rdoResPool" CssClass="Content"></asp:radiobutton>
								<BR><BR>
							</TD>
							</TR>
						</TABLE>
						
						<!-- Screen_2 -->
						<TABLE id="tblChooseResPool" runat="server" cellspacing="0" cellpadding="0" width="350" border="0" style="Z-INDEX: 1; LEFT: 6px; POSITION: absolute; TOP: 6px">
						<TR>
							<TD><asp:label id="lblPleaseSelect" runat="server" CssClass="Content"><% =Text4 %></asp:label><BR><BR><BR></TD>
						</TR>
						<TR>
							<TD>
								<asp:label id="lblResPool" runat="server" CssClass="Content"></asp:label>
								<input type="file" id="txtResPool" name="txtResPool" runat="server" size="50" >
								<BR><BR>
							</TD>
						</TR>
						</TABLE>
						
					</TD>
				</TR>
				<TR>
					<TD align="center"><asp:button id="btnOK" runat="server" Text="OK" Width="75px"></asp:button>&nbsp;&nbsp;&nbsp;
						<asp:button id="btnCancel" runat="server" Text="Cancel" Width="75px"></asp:button></TD>
				</TR>
			</TABLE>
		</FORM>
	</BODY>
</HTML>

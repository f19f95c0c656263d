<%@ Page language="c#" CodeBehind="Default.aspx.cs" AutoEventWireup="false" Inherits="Velvario.Web.Default" %>
<HTML>
	<HEAD>
		<LINK href="<%= Session["sThemePath"] %>" type="text/css" rel="stylesheet">
		<SCRIPT language="javascript" src="scripts/default.js"></SCRIPT>
		<SCRIPT language="javascript">
			var defaultLanguage = '<%= DefaultLanguage %>';
		</SCRIPT>
	</HEAD>
	<BODY bgcolor="#ffffff" leftmargin="0" topmargin="0" ms_positioning="GridLayout">
		<DIV align="center"><!-- cookie <%= Request.Cookies["lng"] != null ? HttpUtility.HtmlEncode(Request.Cookies["lng"].Value) : "null" %> -->
			<form id="frmDefault" method="post" encType="multipart/form-data" runat="server">
				<TABLE>
					<TR>
						<TD>
							<B><FONT><%= mVersion %>
												</FONT></B>
											<BR>
											View <I>any</I> MS Project File - <I>Anywhere</I><BR>
											<BR>
											<asp:Label id="lblTrial" runat="server" Visible="False" ForeColor="White" Font-Size="X-Small">Trial Version.</asp:Label><BR>
											<asp:Label id="lblSessions" runat="server" Visible="True" ForeColor="White" Font-Size="X-Small"><B>
													0</B> Opened Sessions </asp:Label>
						</TD>
					</TR>
					<TR>
						<TD><%= Problem %><%= mError %></TD>
								</TR>
								<TR>
									<TD><%= ToUse %>
									</TD>
									<TD>
										<P align="center"><asp:Label id="Label_Licence" runat="server" ForeColor="Red" Font-Size="X-Small"><%= YourLicense %></asp:Label>&nbsp;&nbsp;&nbsp;
											<INPUT id="registerbtn" title="Register" onclick="new_window('License.aspx', 'Register', 800, 350);" type="button" value="Register" runat="server">
										</P>
										<TABLE id="tblPassword" cellSpacing="1" cellPadding="1" border="0" runat="server">
											<TR>
												<TD class="text" style="TEXT-ALIGN: left"><asp:Label id="Label_Password" runat="server" Visible="False" ForeColor="Black"><%= TypePassword %></asp:Label><asp:TextBox id="TextBox_Password" runat="server" Visible="False" Width="300px" TextMode="Password"></asp:TextBox><BR>
													<asp:Label id="Label_PasswordInfo" runat="server" Visible="False" ForeColor="Red"></asp:Label></TD>
											</TR>
										</TABLE>
										<TABLE id="tblProject" cellSpacing="0" cellPadding="0" width="250" border="0" runat="server">
											<TR>
												<TD class="text" align="center" colSpan="2"><%= MoreInfo %>
												</TD>
											</TR>
											<TR>
												<TD class="text" style="FONT-SIZE: xx-small; COLOR: red; HEIGHT: 12px" align="center" colSpan="2"><%= mViewsString %></TD>
											</TR>
											<TR>
												<TD class="text" vAlign="middle" noWrap align="right">
													<P>MPP File:</P>
												</TD>
												<TD vAlign="middle"><INPUT id="txtMPPFile" type="file" size="50" name="txtMPPFile" runat="server"></TD>
											</TR>
											<TR align="right">
												<TD colSpan="2">
													<P><SPAN class="BottomText"><%= AfterSelecting %></SPAN></P>
												</TD>
											</TR>
										</TABLE>
										<P align="right"><asp:Button id="btnCancel" runat="server" Visible="False" Text="Cancel"></asp:Button>&nbsp;<INPUT id="cmdSubmit" type="submit" value="View Project" name="cmdSubmit" runat="server">
										<BR>
										</P>
										<P class="BottomText" align="center"><%= BestViewed %></P>
									</TD>
								</TR>
				</TABLE>
			</form>
		</DIV>
	</BODY>
</HTML>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="License.aspx.cs" Inherits="Velvario.Web.License" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>License</title>
    <link href="Include/site2.css" type="text/css" rel="stylesheet" />
	<SCRIPT language="javascript">
	function CloseWindow()
	{
		opener.window.location.href = opener.window.location.href;
		window.close();
	}	
	</SCRIPT>
</head>
<body>
    <form id="form1" runat="server">
    <div>
    <TABLE cellspacing="6" cellpadding="6" align="center">
				<TR>
					<TD align="center" bgcolor="#000000" colspan="2"><FONT color="whitesmoke" 
						style="font-size: x-small;">HPV Web/Server 2010 [<%= Session["Version"] %>]</FONT></TD>
				</TR>
				<TR>
					<TD valign="middle"><asp:Image id="Image1" runat="server" ImageUrl="Images/projectviewerlogo.jpg"></asp:Image></TD>
					<TD align="center">
					    <P>
					        <asp:Label id="lblError" runat="server" Font-Bold="True" ForeColor="Red"></asp:Label>
					    </P>
						<P>
						    <asp:Label id="lblLicenseTypeText" runat="server" Font-Bold="True"></asp:Label>
							<asp:Label id="lblLicenseType" runat="server" Font-Bold="True"></asp:Label>
						</P>
						    <asp:Label id="lblGetLicense" runat="server" Font-Bold="True"></asp:Label>
						<P>
							<asp:TextBox id="tbKey" runat="server" Font-Names="Courier New"></asp:TextBox>
							<asp:Button id="btnAccept" runat="server" Text="Accept" OnClick="btnAccept_Click"></asp:Button><BR>
							<asp:Label id="lblNotValid" runat="server" Font-Bold="True" ForeColor="Red" Visible="False"></asp:Label>
							<BR>
							<asp:RequiredFieldValidator id="rfvKey" runat="server" ErrorMessage="" ControlToValidate="tbKey"></asp:RequiredFieldValidator>
						</P>
					</TD>
				</TR>
				<TR>
					<TD>&nbsp;</TD>
					<TD align="center">
                        <asp:HyperLink id="hlClose" runat="server"></asp:HyperLink>
					</TD>
				</TR>
			</TABLE>
    </div>
    </form>
</body>
</html>

<%@ Page Language="c#" AutoEventWireup="false" Inherits="Velvario.Web.Open" %>
<html>
<head>
	<title><%= Title %></title>
	<link href="<%= Session["sThemePath"] %>theme.css" type="text/css" rel="stylesheet" />
	<script type="text/javascript">
		// hands the uploaded file to the main page, which opens it through its page methods
		function Open(mppfile, pass)
		{
			if (window.parent && window.parent != window && window.parent.OpenFile)
				window.parent.OpenFile(mppfile, pass);
			else
				location.href = 'Views.aspx?mppfile=' + encodeURIComponent(mppfile) + (pass ? '&pass=' + pass : '');
		}
	</script>
</head>
<body class="LoginBody">
	<form id="frmDefault" method="post" enctype="multipart/form-data" action="Open.aspx?open=true" runat="server">
		<table id="tblAction" cellspacing="1" cellpadding="1" border="0" runat="server">
			<tr>
				<td class="text"><b><%= Title %></b> <%= mVersion %></td>
			</tr>
			<tr>
				<td class="text"><%= Problem %><%= mError %></td>
			</tr>
		</table>
		<table id="tblPassword" cellspacing="1" cellpadding="1" border="0" runat="server">
			<tr>
				<td class="text"><asp:Label id="Label_Password" runat="server" Visible="False" ForeColor="Black"><%= TypePassword %></asp:Label>
					<asp:TextBox id="TextBox_Password" runat="server" Visible="False" Width="300px" TextMode="Password"></asp:TextBox><br />
					<asp:Label id="Label_PasswordInfo" runat="server" Visible="False" ForeColor="Red"></asp:Label></td>
			</tr>
		</table>
		<table id="tblProject" cellspacing="0" cellpadding="0" border="0" runat="server">
			<tr>
				<td class="text" colspan="2"><%= MoreInfo %></td>
			</tr>
			<tr>
				<td class="text" align="right">MPP File:</td>
				<td><input id="txtMPPFile" type="file" size="50" name="txtMPPFile" runat="server" /></td>
			</tr>
			<tr>
				<td class="BottomText" colspan="2"><%= AfterSelecting %></td>
			</tr>
		</table>
		<p align="right"><asp:Button id="btnCancel" runat="server" Visible="False" Text="Cancel"></asp:Button>&nbsp;<input id="cmdSubmit" type="submit" value="View Project" name="cmdSubmit" runat="server" /></p>
	</form>
</body>
</html>

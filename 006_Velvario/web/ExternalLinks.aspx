<%@ Page Language="c#" AutoEventWireup="true" Inherits="ExternalLinks" EnableSessionState="True" %>
<%-- Tools > Links Between Projects, opened by the main page when the open project's links to
     tasks of other projects show differences: the links by tab, with the differences; Accept
     takes the selected link's, All every link's, and a file chosen for the selected link's
     project computes them against that file. Rebuilt from the generated class
     ASP.externallinks_aspx (src/ASP/ExternalLinks.aspx.cs). --%>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN" >
<html>
<head>
	<title><%= Title %></title>
	<link href="<%= Session["sThemePath"] %>epc.css" type="text/css" rel="stylesheet">
	<script type="text/javascript">
		// a row of a table: its link is the one Accept and a chosen file act on
		function OnRowClick(row, task, content, path)
		{
			var rows = document.getElementsByTagName('tr');
			for (var i = 0; i < rows.length; i++)
				if (rows[i].id && rows[i].id.indexOf('tab') == 0) rows[i].style.backgroundColor = 'white';
			row.style.backgroundColor = '#C0C0FF';
			document.getElementById('hidden_selectedRow').value = row.id;
			document.getElementById(content).value = task + (path != '' ? ' (' + path + ')' : '');
		}
		function onAccept() { document.body.style.cursor = 'wait'; }
		function onAcceptAll() { document.body.style.cursor = 'wait'; }
		// the main page shows the project as the accepted links left it
		function onClose()
		{
			if (window.opener && window.opener.RefreshView) window.opener.RefreshView();
			window.close();
		}
	</script>
</head>
<body>
	<form id="ExternalLinksForm" method="post" enctype="multipart/form-data" runat="server">
		<b><%= mpp.Lang.ValueForKey("kFRMExternalLinks_PredecessorsTab") %></b>
		<asp:TextBox id="tbPredecessorsContent" runat="server" Width="100%" ReadOnly="true" />
		<asp:Panel runat="server" ScrollBars="Vertical" Width="100%" Height="120px">
			<asp:Table id="tabPredecessorsView" runat="server" CssClass="table" BackColor="White" BorderWidth="1px" BorderStyle="Inset" GridLines="None" Width="100%">
				<asp:TableHeaderRow BackColor="Control" Height="16px">
					<asp:TableHeaderCell Width="5%"><%= mID %></asp:TableHeaderCell>
					<asp:TableHeaderCell Width="25%"><%= mTask %></asp:TableHeaderCell>
					<asp:TableHeaderCell Width="20%"><%= mType %></asp:TableHeaderCell>
					<asp:TableHeaderCell Width="15%"><%= mDate %></asp:TableHeaderCell>
					<asp:TableHeaderCell Width="15%"><%= mCompleted %></asp:TableHeaderCell>
					<asp:TableHeaderCell Width="20%"><%= mDifferences %></asp:TableHeaderCell>
				</asp:TableHeaderRow>
			</asp:Table>
		</asp:Panel>
		<b><%= mpp.Lang.ValueForKey("kFRMExternalLinks_SuccessorsTab") %></b>
		<asp:TextBox id="tbSuccessorsContent" runat="server" Width="100%" ReadOnly="true" />
		<asp:Panel runat="server" ScrollBars="Vertical" Width="100%" Height="120px">
			<asp:Table id="tabSuccessorsView" runat="server" CssClass="table" BackColor="White" BorderWidth="1px" BorderStyle="Inset" GridLines="None" Width="100%">
				<asp:TableHeaderRow BackColor="Control" Height="16px">
					<asp:TableHeaderCell Width="5%"><%= mID %></asp:TableHeaderCell>
					<asp:TableHeaderCell Width="25%"><%= mTask %></asp:TableHeaderCell>
					<asp:TableHeaderCell Width="20%"><%= mType %></asp:TableHeaderCell>
					<asp:TableHeaderCell Width="15%"><%= mDate %></asp:TableHeaderCell>
					<asp:TableHeaderCell Width="15%"><%= mCompleted %></asp:TableHeaderCell>
					<asp:TableHeaderCell Width="20%"><%= mDifferences %></asp:TableHeaderCell>
				</asp:TableHeaderRow>
			</asp:Table>
		</asp:Panel>
		<p align="right"><%= mpp.Lang.ValueForKey("kFRMExternalLinks_Path") %>
			<asp:FileUpload id="btnFileUpload" runat="server" Width="100%" /></p>
		<p align="right">
			<asp:Button id="btnAccept" runat="server" Width="90px" OnClick="btnAccept_Click" />
			<asp:Button id="btnAcceptAll" runat="server" Width="90px" OnClick="btnAcceptAll_Click" />
			<asp:Button id="btnClose" runat="server" Width="90px" UseSubmitBehavior="false" OnClientClick="onClose();" />
		</p>
		<input id="hidden_selectedRow" type="text" style="display:none" runat="server" />
	</form>
</body>
</html>

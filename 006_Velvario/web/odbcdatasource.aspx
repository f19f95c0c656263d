<%@ Page Language="c#" AutoEventWireup="false" Inherits="Velvario.Web.OdbcDataSource" EnableSessionState="True" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN" >
<HTML>
	<HEAD>
		<TITLE>ODBC Data Source</TITLE>
		<LINK rel="stylesheet" type="text/css" href="<%=Session["sThemePath"]%>epc.css">
		<SCRIPT type="text/javascript">
			function IsSomethingSelected() { return document.getElementById('ListBoxSources').selectedIndex >= 0; }
			function AlertNothingSelected() { alert('Choose an item of the list.'); }
		</SCRIPT>
	</HEAD>
	<BODY>
		<form id="Form1" method="post" runat="server">
			<%-- a wizard: a data source (user or system DSN; drivers are only listed), its login where it asks one, then a project of it --%>
			<asp:Panel id="PanelWhole" runat="server">
				<asp:Button id="ButtonTabUserDSN" runat="server" Text="User DSN" />
				<asp:Button id="ButtonTabSystemDSN" runat="server" Text="System DSN" />
				<asp:Button id="ButtonTabDrivers" runat="server" Text="Drivers" />
				<asp:Button id="ButtonTabPassword" runat="server" Text="Login" />
				<asp:Button id="ButtonTabChooseProject" runat="server" Text="Project" />
				<asp:Panel id="PanelTabs" runat="server">
					<asp:ListBox id="ListBoxSources" runat="server" Rows="10" Width="100%" />
				</asp:Panel>
				<asp:Panel id="PanelNamePassword" runat="server">
					<asp:Label id="LabelUsername" runat="server" Text="User name" /> <asp:TextBox id="TextBoxUserName" runat="server" /><br />
					<asp:Label id="LabelPassword" runat="server" Text="Password" /> <asp:TextBox id="TextBoxPassword" runat="server" TextMode="Password" />
				</asp:Panel>
				<asp:Label id="LabelMessage" runat="server" /><br />
				<asp:Button id="ButtonOk" runat="server" Text="OK" />
				<asp:Button id="ButtonCancel" runat="server" Text="Cancel" />
				<asp:Button id="ButtonTryAgain" runat="server" Text="Try again" />
			</asp:Panel>
		</form>
	</BODY>
</HTML>

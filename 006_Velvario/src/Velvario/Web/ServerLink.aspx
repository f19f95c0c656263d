<%@ Page trace="false" Inherits="Velvario.Web.ServerLink" language="C#" codebehind="ServerLink.aspx.cs" %>
<%@ import Namespace="Velvario.ZENBETRO.Mpp" %>
<%@ import Namespace="Velvario.PrintEngine" %>
<%@ import Namespace="WebSupergoo.ABCpdf5" %>
<%@ import Namespace="Velvario.Web" %>
<html>
	<head>
		<title>
			<%=Title %>
		</title>
		<link href='<%=Session["sThemePath"]%>epc.css' type="text/css" rel="stylesheet" />
		<script language="javascript" type="text/javascript">
		
		var lng = '<%=HttpUtility.JavaScriptStringEncode(Request["lng"])%>';
		var selected = -1;
		// a row of the list (a server folder, a folder or a project file): selected, or opened;
		// a folder shows its contents, a file opens in the main page (OpenFile), a folder that
		// refuses this account asks for its logon (ServerLinkLogon.aspx)
		function SelectRow(n) {
			if (selected >= 0) document.getElementById('Row' + selected).style.backgroundColor = '';
			selected = n;
			document.getElementById('Row' + n).style.backgroundColor = '<%=Session["menu_backcolor"].ToString()%>';
		}
		function Submit(path, n) {
			var accessType = <%=AccessType%>;
			if (accessType != null && accessType[n] == 1)
				window.open('ServerLinkLogon.aspx?Item=' + path, 'ServerLinkLogon', 'width=400,height=220');
			else
				location.href = 'ServerLink.aspx?Item=' + path + '&lng=' + lng;
		}
		function Open_Click() { if (selected >= 0) document.getElementById('Row' + selected).ondblclick(); }
		function Workspace_Back() { history.back(); }
		function OpenFile(name) {
			window.opener.location.href = 'Views.aspx?mppfile=' + encodeURIComponent(name);
			window.close();
		}
		function Loaded() {
			var accessType = <%=AccessType%>;
			document.getElementById('buttonBack').disabled = ('<%=Item%>');
			document.getElementById('tdBack').style.backgroundColor = '<%=Session["menu_backcolor"].ToString()%>';
		}
		</script>
	</head>
	<body onload="Loaded();">
		<form id="FormBrowser" method="post" runat="server">
			<table border="0" id="tableFormBrowser">
				<tr>
					<td noWrap style="width:71px" id="tdBack"><input id="buttonBack" type="button" value="Back" style="width: 71px" onclick="Workspace_Back();" class="Button" /></td>
				</tr>
			</table>
			<asp:Table id="tableHeader" CellSpacing="1" CellPadding="1" Width="128" CssClass="THeader" Runat="server" />
			<asp:Table id="tableBrowser" CellSpacing="0" CellPadding="0" Height="94" Width="152" Runat="server" />
			<table border="0" cellpadding="3" cellspacing="3" id="tableFooter">
				<tr>
					<td style="text-align: center" noWrap id="tdOpen"><input type="button" id="buttonOpen" onclick="Open_Click();" class="Button" value='<%=Utils.LangValue(lang, "kOpen")%>' /></td>
					<td style="text-align: center" noWrap id="tdCancel"><input id="buttonCancel" type="button" value='<%=Utils.LangValueAp(lang, "kCancel")%>' onclick="window.close();" class="Button" /></td>
				</tr>
			</table>
		</form>
	</body>
</html>

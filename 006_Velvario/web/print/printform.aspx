<%@ Page Language="c#" AutoEventWireup="true" Inherits="Velvario.Web.Print.PrintForm" EnableSessionState="True" %>
<%-- the Print dialog of the print preview: page range, copies and the timescale of the print;
     OK prints the page images (printimages.aspx) --%>
<HTML>
<HEAD>
	<title><%=mpp.Lang.ValueForKey("kPrintPreview_Print")%></title>
	<LINK href="../<%=Session["sThemePath"]%>theme.css" type="text/css" rel="stylesheet">
	<SCRIPT language="javascript" type="text/javascript">
		var loaded = false;
		var totalpages = <%=print != null ? print.NumberOfPages : 0%>;
		function getdiv(id)
		{
			return document.getElementById(id);
		}
		function SetImageCollate()
		{
		}
		// the number of pages for the timescale chosen (Actions.aspx?action=querynumberofpages)
		function SendQueryAJAX()
		{
			var dates = getdiv('RadioButtonTimescaleDates').checked;
			var timescale = [ dates ? 1 : 0, getdiv('CheckBoxLeftColumns').checked ? 1 : 0,
				getdiv('TextBoxTimescaleFromYear').value, getdiv('DropDownListTimescaleFromMonth').value, getdiv('TextBoxTimescaleFromDay').value,
				getdiv('TextBoxTimescaleToYear').value, getdiv('DropDownListTimescaleToMonth').value, getdiv('TextBoxTimescaleToDay').value ].join(',');
			var request = new XMLHttpRequest();
			request.open('GET', '../Actions.aspx' + window.location.search + '&action=querynumberofpages&timescale=' + encodeURIComponent(timescale), false);
			request.send(null);
			var pages = parseInt(request.responseText);
			if( isNaN(pages) )
				alert(request.responseText);
			else
			{
				totalpages = pages;
				getdiv('TextBoxRangeTo').value = pages;
			}
		}
		function PrintPages()
		{
			var pages = getdiv('RadioButtonRangeAll').checked ? '1-' + totalpages : getdiv('TextBoxRangeFrom').value + '-' + getdiv('TextBoxRangeTo').value;
			window.location.href = 'printimages.aspx' + window.location.search + '&pages=' + encodeURIComponent(pages) + '&totalpages=' + totalpages +
				'&copies=' + getdiv('TextBoxCopies').value + '&collate=' + (getdiv('CheckBoxCollate').checked ? 1 : 0);
			return false;
		}
	</SCRIPT>
</HEAD>
<body onload="loaded = true;">
	<form id="Form1" method="post" runat="server">
		<TABLE cellspacing="4" cellpadding="0" border="0" style="FONT-SIZE: 8pt; FONT-FAMILY: Verdana">
			<TR>
				<TD><asp:RadioButton id="RadioButtonRangeAll" runat="server" GroupName="Range" /></TD>
				<TD><asp:RadioButton id="RadioButtonRangePages" runat="server" GroupName="Range" />
					<asp:TextBox id="TextBoxRangeFrom" runat="server" Width="40px" Text="1" /> -
					<asp:TextBox id="TextBoxRangeTo" runat="server" Width="40px" /></TD>
			</TR>
			<TR>
				<TD>#<asp:TextBox id="TextBoxCopies" runat="server" Width="40px" Text="1" /></TD>
				<TD><asp:CheckBox id="CheckBoxCollate" runat="server" Checked="true" /></TD>
			</TR>
			<TR>
				<TD><asp:RadioButton id="RadioButtonTimescaleAll" runat="server" GroupName="Timescale" /></TD>
				<TD><asp:RadioButton id="RadioButtonTimescaleDates" runat="server" GroupName="Timescale" />
					<asp:DropDownList id="DropDownListTimescaleFromMonth" runat="server" />
					<asp:TextBox id="TextBoxTimescaleFromDay" runat="server" Width="25px" />
					<asp:TextBox id="TextBoxTimescaleFromYear" runat="server" Width="40px" /> -
					<asp:DropDownList id="DropDownListTimescaleToMonth" runat="server" />
					<asp:TextBox id="TextBoxTimescaleToDay" runat="server" Width="25px" />
					<asp:TextBox id="TextBoxTimescaleToYear" runat="server" Width="40px" /></TD>
			</TR>
			<TR>
				<TD colspan="2"><asp:CheckBox id="CheckBoxLeftColumns" runat="server" /></TD>
			</TR>
			<TR>
				<TD colspan="2" align="center"><asp:Button id="ButtonOk" runat="server" OnClientClick="return PrintPages();" /></TD>
			</TR>
		</TABLE>
	</form>
</body>
</HTML>

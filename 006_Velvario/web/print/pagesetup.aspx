<%@ Page Language="c#" AutoEventWireup="true" Inherits="Velvario.Web.Print.Migrated_PageSetup" EnableSessionState="True" %>
<%-- Page Setup of the image print (print/prepare.aspx?redirect=PageSetup opens it): the page,
     margins, header, footer, legend and view settings of the view or report being printed. The
     server keeps the settings of the print (LoadFromControls); paper, orientation, units and
     margins are the HPV* cookies that the print pages read (PrinterSettingsWeb). --%>
<HTML>
<HEAD>
	<title>Page Setup</title>
	<LINK href="<%=Session["sThemePath"]%>theme.css" type="text/css" rel="stylesheet">
	<SCRIPT language="javascript" type="text/javascript">
		var loaded = false;
		var margins = ['Top', 'Left', 'Right', 'Bottom'];
		function getdiv(id) { return document.getElementById(id); }
		function GetCookie(name)
		{
			var m = document.cookie.match(new RegExp('(^|; )' + name + '=([^;]*)'));
			return m ? unescape(m[2]) : null;
		}
		function SetCookie(name, value) { document.cookie = name + '=' + escape(value) + '; path=/'; }
		// the plain markup has no drawing of the margins to redraw
		function SetMarginsTable() {}
		function LoadCookies()
		{
			if (GetCookie('HPVPageSize') != null) getdiv('DropDownListPaperSize').value = GetCookie('HPVPageSize');
			getdiv(GetCookie('HPVPageOrientationLanscape') == 'true' ? 'RadioButtonOrientationLandscape' : 'RadioButtonOrientationPortrait').checked = true;
			getdiv(GetCookie('HPVPageUnitsCentimeters') == 'true' ? 'RadioButtonUnitsCentimeters' : 'RadioButtonUnitsInches').checked = true;
			for (var i = 0; i < margins.length; i++)
				getdiv('TextBoxMargins' + margins[i]).value = GetCookie('HPVMargins' + margins[i]) || '1';
			PreviewHF('Header');
			PreviewHF('Footer');
			loaded = true;
		}
		// the header or footer as it prints (headerpreview.aspx draws the texts it reads from cookies)
		function PreviewHF(part)
		{
			var sides = ['Left', 'Center', 'Right'];
			for (var i = 0; i < sides.length; i++)
				SetCookie('HPVRtf' + part + '_' + sides[i], getdiv('TextArea' + part + sides[i]).value);
			getdiv(part + 'Preview').src = 'headerpreview.aspx?part=' + part.toLowerCase() + '&rnd=' + Math.random();
		}
		function SaveCookies()
		{
			SetCookie('HPVPageSize', getdiv('DropDownListPaperSize').value);
			SetCookie('HPVPageOrientationLanscape', getdiv('RadioButtonOrientationLandscape').checked ? 'true' : 'false');
			SetCookie('HPVPageUnitsCentimeters', getdiv('RadioButtonUnitsCentimeters').checked ? 'true' : 'false');
			for (var i = 0; i < margins.length; i++)
				SetCookie('HPVMargins' + margins[i], getdiv('TextBoxMargins' + margins[i]).value);
		}
	</SCRIPT>
</HEAD>
<BODY onload="LoadCookies();">
<form id="Form1" method="post" runat="server" onsubmit="SaveCookies();">
<fieldset><legend>Page</legend>
	<asp:RadioButton id="RadioButtonOrientationPortrait" GroupName="Orientation" runat="server" />
	<asp:RadioButton id="RadioButtonOrientationLandscape" GroupName="Orientation" runat="server" /><br>
	<asp:RadioButton id="RadioButtonScalingAdjust" GroupName="Scaling" runat="server" /> <asp:TextBox id="TextBoxScaling" Columns="4" runat="server" /> %<br>
	<asp:RadioButton id="RadioButtonScalingFitTo" GroupName="Scaling" runat="server" />
	<asp:TextBox id="TextBoxFitToWide" Columns="3" runat="server" /> x <asp:TextBox id="TextBoxFitToTall" Columns="3" runat="server" /><br>
	<asp:DropDownList id="DropDownListPaperSize" runat="server" />
	<asp:TextBox id="TextBoxFirstPageNumber" Columns="4" runat="server" />
</fieldset>
<fieldset><legend>Margins</legend>
	<asp:RadioButton id="RadioButtonUnitsCentimeters" GroupName="Units" runat="server" />
	<asp:RadioButton id="RadioButtonUnitsInches" GroupName="Units" runat="server" /><br>
	<asp:TextBox id="TextBoxMarginsTop" Columns="4" runat="server" /> <asp:TextBox id="TextBoxMarginsLeft" Columns="4" runat="server" />
	<asp:TextBox id="TextBoxMarginsRight" Columns="4" runat="server" /> <asp:TextBox id="TextBoxMarginsBottom" Columns="4" runat="server" /><br>
	<asp:RadioButton id="RadioButtonBordersEveryPage" GroupName="Borders" runat="server" />
	<asp:RadioButton id="RadioButtonBordersOuterPages" GroupName="Borders" runat="server" />
	<asp:RadioButton id="RadioButtonBordersNone" GroupName="Borders" runat="server" />
</fieldset>
<fieldset><legend>Header</legend>
	<textarea id="TextAreaHeaderLeft" rows="2" runat="server" onchange="PreviewHF('Header');"></textarea> <textarea id="TextAreaHeaderCenter" rows="2" runat="server" onchange="PreviewHF('Header');"></textarea>
	<textarea id="TextAreaHeaderRight" rows="2" runat="server" onchange="PreviewHF('Header');"></textarea><br>
	<asp:Label id="LabelHeaderGeneral" runat="server" /> <asp:DropDownList id="DropDownHeaderGeneral" runat="server" />
	<asp:Label id="LabelHeaderProjectFields" runat="server" /> <asp:DropDownList id="DropDownHeaderProjectFields" runat="server" /><br>
	<IMG id="HeaderPreview" src="headerpreview.aspx?part=header">
</fieldset>
<fieldset><legend>Footer</legend>
	<textarea id="TextAreaFooterLeft" rows="2" runat="server" onchange="PreviewHF('Footer');"></textarea> <textarea id="TextAreaFooterCenter" rows="2" runat="server" onchange="PreviewHF('Footer');"></textarea>
	<textarea id="TextAreaFooterRight" rows="2" runat="server" onchange="PreviewHF('Footer');"></textarea><br>
	<asp:Label id="LabelFooterGeneral" runat="server" /> <asp:DropDownList id="DropDownFooterGeneral" runat="server" />
	<asp:Label id="LabelFooterProjectFields" runat="server" /> <asp:DropDownList id="DropDownFooterProjectFields" runat="server" /><br>
	<IMG id="FooterPreview" src="headerpreview.aspx?part=footer">
</fieldset>
<fieldset><legend>Legend</legend>
	<asp:RadioButton id="RadioButtonLegendEveryPage" GroupName="Legend" runat="server" />
	<asp:RadioButton id="RadioButtonLegendLegendPage" GroupName="Legend" runat="server" />
	<asp:RadioButton id="RadioButtonLegendNone" GroupName="Legend" runat="server" />
</fieldset>
<fieldset><legend>View</legend>
	<asp:CheckBox id="CheckBoxPrintAllColumns" runat="server" />
	<asp:CheckBox id="CheckBoxPrintFirstColumns" runat="server" /> <asp:TextBox id="TextBoxPrintNumberOfColumns" Columns="3" runat="server" /><br>
	<asp:CheckBox id="CheckBoxPrintNotes" runat="server" /> <asp:CheckBox id="CheckBoxPrintBlankPages" runat="server" /><br>
	<asp:RadioButton id="RadioButtonTimescaleAll" GroupName="Timescale" runat="server" />
	<asp:RadioButton id="RadioButtonTimescaleDates" GroupName="Timescale" runat="server" />
	<asp:DropDownList id="DropDownListTimescaleFromMonths" runat="server" /> <asp:TextBox id="TextBoxTimescaleFromDay" Columns="2" runat="server" /> <asp:TextBox id="TextBoxTimescaleFromYear" Columns="4" runat="server" /> -
	<asp:DropDownList id="DropDownListTimescaleToMonths" runat="server" /> <asp:TextBox id="TextBoxTimescaleToDay" Columns="2" runat="server" /> <asp:TextBox id="TextBoxTimescaleToYear" Columns="4" runat="server" /><br>
	<asp:RadioButton id="RadioButtonViewCalendarMonthsPerPage1" GroupName="Months" Text="1" runat="server" />
	<asp:RadioButton id="RadioButtonViewCalendarMonthsPerPage2" GroupName="Months" Text="2" runat="server" />
	<asp:CheckBox id="CheckBoxViewCalendarTitle" runat="server" /> <asp:CheckBox id="CheckBoxViewCalendarShowAditionalTasks" runat="server" />
	<asp:RadioButton id="RadioButtonViewCalendarAditinalAfterEveryPage" GroupName="Additional" runat="server" />
	<asp:RadioButton id="RadioButtonViewCalendarAditionalAfterLastPage" GroupName="Additional" runat="server" />
</fieldset>
<asp:Button id="ButtonPrintPreview" runat="server" /> <asp:Button id="ButtonOk" runat="server" /> <asp:Button id="ButtonPrint" runat="server" />
</form>
</BODY>
</HTML>

<%@ Page Language="c#" AutoEventWireup="false" Inherits="Velvario.Web.printsetup" EnableSessionState="True" %>
<%-- Page Setup of the print of a view (HTML print): paper, orientation, margins, the tasks and
     dates to print; OK keeps the page in cookies for the print pages and opens printsystem.aspx --%>
<HTML>
<HEAD>
	<title>Page Setup</title>
	<LINK href="<%=Session["sThemePath"]%>theme.css" type="text/css" rel="stylesheet">
	<SCRIPT language="javascript" type="text/javascript">
		// paper sizes of DropDownList_Size in inches (the last one is the custom size)
		var papers = [ [16.54, 23.39], [11.69, 16.54], [8.27, 11.69], [5.83, 8.27], [8.5, 11], [11, 17] ];
		function getdiv(id)
		{
			return document.getElementById(id);
		}
		function SetCookie(name, value)
		{
			document.cookie = name + '=' + escape(value) + '; path=/';
		}
		function DoPrint()
		{
			var size = getdiv('DropDownList_Size').selectedIndex;
			var w = size < papers.length ? papers[size][0] : parseFloat(getdiv('TextBox_CustomX').value);
			var h = size < papers.length ? papers[size][1] : parseFloat(getdiv('TextBox_CustomY').value);
			var landscape = getdiv('DropDownList_Orientation').selectedIndex == 1;
			if( landscape == (w < h) ) { var t = w; w = h; h = t; }
			// the print pages read the margins in inches
			var unit = getdiv('DropDownList_Margins').value;
			var inches = unit == 'c' ? 1 / 2.54 : unit == 'm' ? 1 / 25.4 : 1;
			SetCookie('PageFormat', 'Custom Size');
			SetCookie('PageOrientation', landscape ? 'l' : 'p');
			SetCookie('PageWidth', w);
			SetCookie('PageHeight', h);
			SetCookie('PageMarginLeft', parseFloat(getdiv('txtLeft').value) * inches);
			SetCookie('PageMarginRight', parseFloat(getdiv('txtRight').value) * inches);
			SetCookie('PageMarginTop', parseFloat(getdiv('txtTop').value) * inches);
			SetCookie('PageMarginBottom', parseFloat(getdiv('txtBottom').value) * inches);
			var query = 'spage=' + encodeURIComponent('<%=HttpUtility.JavaScriptStringEncode(URL ?? "")%>') + '&Zoom2=<%=Zoom2%>&mppfile=<%=HttpUtility.JavaScriptStringEncode(mppfile ?? "")%>&r=0&s=0&f=0';
			if( getdiv('RadioButton_TaskRange_Selected') != null && getdiv('RadioButton_TaskRange_Selected').checked )
				query += '&TaskRangeFrom=' + getdiv('DropDownList_TaskRange_From').value + '&TaskRangeTo=' + getdiv('DropDownList_TaskRange_To').value;
			if( getdiv('RadioButton_DateRange_Selected') != null && getdiv('RadioButton_DateRange_Selected').checked )
				query += '&DateRangeFrom=' + getdiv('TextBox_DateRange_From_M').value + '/' + getdiv('TextBox_DateRange_From_D').value + '/' + getdiv('TextBox_DateRange_From_Y').value +
					'&DateRangeTo=' + getdiv('TextBox_DateRange_To_M').value + '/' + getdiv('TextBox_DateRange_To_D').value + '/' + getdiv('TextBox_DateRange_To_Y').value;
			query += '&MarginsUnit=' + unit;
			if( getdiv('CheckBox_TaskNotes').checked ) query += '&TaskNotes=true';
			if( getdiv('ShareView').checked ) query += '&ShareView=true';
			window.open('printsystem.aspx?' + query, 'Print');
			window.close();
		}
	</SCRIPT>
</HEAD>
<body>
	<form id="Form1" method="post" runat="server">
		<DIV align="center" style="color:red"><%=mError%></DIV>
		<TABLE cellspacing="3" cellpadding="0" border="0" style="FONT-SIZE: 8pt; FONT-FAMILY: Verdana">
			<TR><TD colspan="4"><b><asp:Label id="Label_Pagesetup" runat="server" /></b> <asp:Label id="Label_PageSetup_M1" runat="server" /></TD></TR>
			<TR>
				<TD><asp:Label id="Label_PageSetup_PaperSize" runat="server" /></TD>
				<TD><asp:DropDownList id="DropDownList_Size" runat="server">
					<asp:ListItem>A2</asp:ListItem><asp:ListItem>A3</asp:ListItem><asp:ListItem>A4</asp:ListItem><asp:ListItem>A5</asp:ListItem>
					<asp:ListItem>Letter</asp:ListItem><asp:ListItem>11 x 17 inches</asp:ListItem><asp:ListItem>Custom</asp:ListItem>
				</asp:DropDownList></TD>
				<TD colspan="2"><asp:TextBox id="TextBox_CustomX" runat="server" Width="40px" /> x <asp:TextBox id="TextBox_CustomY" runat="server" Width="40px" /></TD>
			</TR>
			<TR>
				<TD><asp:Label id="Label_PageSetup_Orientation" runat="server" /></TD>
				<TD><asp:DropDownList id="DropDownList_Orientation" runat="server"><asp:ListItem Value="0">Portrait</asp:ListItem><asp:ListItem Value="1">Landscape</asp:ListItem></asp:DropDownList></TD>
				<TD colspan="2"><asp:Label id="Label_PageSetup_M2" runat="server" /> <asp:Label id="Label_PageSetup_M3" runat="server" /></TD>
			</TR>
			<TR>
				<TD><asp:Label id="Label_Margins" runat="server" /></TD>
				<TD><asp:DropDownList id="DropDownList_Margins" runat="server"><asp:ListItem Value="i">Inches</asp:ListItem><asp:ListItem Value="c">Centimeters</asp:ListItem><asp:ListItem Value="m">Millimeters</asp:ListItem></asp:DropDownList></TD>
				<TD colspan="2"><asp:Label id="Label_PageSetup_Margins_Message1" runat="server" /></TD>
			</TR>
			<TR>
				<TD><asp:Label id="lblLeft" runat="server" /> <asp:TextBox id="txtLeft" runat="server" Width="40px" /></TD>
				<TD><asp:Label id="lblRight" runat="server" /> <asp:TextBox id="txtRight" runat="server" Width="40px" /></TD>
				<TD><asp:Label id="lblTop" runat="server" /> <asp:TextBox id="txtTop" runat="server" Width="40px" /></TD>
				<TD><asp:Label id="lblBottom" runat="server" /> <asp:TextBox id="txtBottom" runat="server" Width="40px" /></TD>
			</TR>
			<TR style="display:<%=AdvancedPrintTasksRangeOnly%>">
				<TD><asp:Label id="Label_TaskRange" runat="server" /></TD>
				<TD colspan="3"><asp:RadioButton id="RadioButton_TaskRange_All" runat="server" GroupName="TaskRange" Checked="true" />
					<asp:RadioButton id="RadioButton_TaskRange_Selected" runat="server" GroupName="TaskRange" /> <asp:Label id="Label_TaskRange_Message1" runat="server" /><br>
					<asp:Label id="Label_From" runat="server" /> <asp:DropDownList id="DropDownList_TaskRange_From" runat="server" />
					<asp:Label id="Label_To" runat="server" /> <asp:DropDownList id="DropDownList_TaskRange_To" runat="server" /></TD>
			</TR>
			<TR style="display:<%=AdvancedPrintDateRangeOnly%>">
				<TD><asp:Label id="Label_DateRange" runat="server" /></TD>
				<TD colspan="3"><asp:RadioButton id="RadioButton_DateRange_All" runat="server" GroupName="DateRange" Checked="true" />
					<asp:RadioButton id="RadioButton_DateRange_Selected" runat="server" GroupName="DateRange" /> <asp:Label id="Label_DateRange_Message1" runat="server" /><br>
					<asp:Label id="Label_Start" runat="server" /> <asp:TextBox id="TextBox_DateRange_From_M" runat="server" Width="25px" />/<asp:TextBox id="TextBox_DateRange_From_D" runat="server" Width="25px" />/<asp:TextBox id="TextBox_DateRange_From_Y" runat="server" Width="40px" />
					<asp:Label id="Label_Finish" runat="server" /> <asp:TextBox id="TextBox_DateRange_To_M" runat="server" Width="25px" />/<asp:TextBox id="TextBox_DateRange_To_D" runat="server" Width="25px" />/<asp:TextBox id="TextBox_DateRange_To_Y" runat="server" Width="40px" /></TD>
			</TR>
			<TR>
				<TD colspan="2" style="display:<%=AdvancedPrintTasksNotes%>"><asp:CheckBox id="CheckBox_TaskNotes" runat="server" /></TD>
				<TD colspan="2"><asp:CheckBox id="ShareView" runat="server" /></TD>
			</TR>
			<TR style="display:<%=DisplayAutomatic%>">
				<TD colspan="4"><asp:RadioButton id="RadioButton_AsItIs" runat="server" GroupName="Fit" Checked="true" /> <asp:RadioButton id="RadioButton_Automatic" runat="server" GroupName="Fit" />
					<asp:TextBox id="TextBox_Pages" runat="server" Width="25px" /> x <asp:TextBox id="TextBox_Pagesy" runat="server" Width="25px" />
					<asp:TextBox id="TextBoxSM" runat="server" Width="25px" /><asp:TextBox id="TextBoxSD" runat="server" Width="25px" /><asp:TextBox id="TextBoxSY" runat="server" Width="40px" />
					<asp:TextBox id="TextBoxFM" runat="server" Width="25px" /><asp:TextBox id="TextBoxFD" runat="server" Width="25px" /><asp:TextBox id="TextBoxFY" runat="server" Width="40px" /></TD>
			</TR>
			<TR>
				<TD colspan="4" align="center">
					<INPUT id="btnAdvancedPrint" type="button" runat="server" onclick="window.location.href = window.location.href + '&AdvancedPrint=true';">
					<INPUT id="btnOk" type="button" runat="server" onclick="DoPrint();">
					<INPUT id="btnCancel" type="button" runat="server" onclick="window.close();">
					<asp:Button id="Btn_Print" runat="server" Visible="false" /><asp:Button id="Button_Print" runat="server" Visible="false" />
				</TD>
			</TR>
		</TABLE>
	</form>
</body>
</HTML>

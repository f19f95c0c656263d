<%@ Page Language="c#" AutoEventWireup="true" Inherits="Velvario.Web.PageSetup" EnableSessionState="True" %>
<%-- Page Setup of a view's print window (header.aspx's Page Setup; query mppfile, type, r, s, f):
     paper, orientation and margins in the cookies the print pages read, and for a Gantt chart the
     pages to print (PageSetupRange.aspx); OK lays the print window out again --%>
<HTML>
<HEAD>
	<title><%=Title%></title>
	<LINK href="<%=Session["sThemePath"]%>theme.css" type="text/css" rel="stylesheet">
	<SCRIPT language="javascript" type="text/javascript">
		// paper sizes in inches
		var papers = { 'A3': [11.69, 16.54], 'A4': [8.27, 11.69], 'A5': [5.83, 8.27], 'Letter': [8.5, 11], 'Legal': [8.5, 14], 'Tabloid': [11, 17] };
		var margins = ['Top', 'Left', 'Right', 'Bottom'];
		function getdiv(id) { return document.getElementById(id); }
		function GetCookie(name)
		{
			var m = document.cookie.match(new RegExp('(^|; )' + name + '=([^;]*)'));
			return m ? unescape(m[2]) : null;
		}
		function SetCookie(name, value) { document.cookie = name + '=' + escape(value) + '; path=/'; }
		function Load()
		{
			if (papers[GetCookie('PageFormat')] != null) getdiv('paper').value = GetCookie('PageFormat');
			getdiv(GetCookie('PageOrientation') == 'p' ? 'portrait' : 'landscape').checked = true;
			for (var i = 0; i < margins.length; i++)
				getdiv('margin' + margins[i]).value = GetCookie('PageMargin' + margins[i]) || '1';
			Range();
		}
		// the Gantt chart's pages for this paper (PageSetupRange.aspx: o1 height, o2 width, o3-o6 the
		// left, right, top and bottom margins in inches, o10 the notes), and the range chosen
		function Range()
		{
			var size = papers[getdiv('paper').value], landscape = getdiv('landscape').checked;
			window.frames['range'].location.href = 'PageSetupRange.aspx?mppfile=<%=HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(Request["mppfile"] ?? ""))%>&T=1' +
				'&R=<%=Velvario.Web.Print.PageSetup.intParse(Request["r"], 0)%>&S=<%=Velvario.Web.Print.PageSetup.intParse(Request["s"], 0)%>&F=<%=Velvario.Web.Print.PageSetup.intParse(Request["f"], 0)%>' +
				'&o1=' + size[landscape ? 0 : 1] + '&o2=' + size[landscape ? 1 : 0] + '&o3=' + getdiv('marginLeft').value + '&o4=' + getdiv('marginRight').value +
				'&o5=' + getdiv('marginTop').value + '&o6=' + getdiv('marginBottom').value + '&o10=' + (GetCookie('PrintNotes') || '');
		}
		function Arg(query, name, value)
		{
			var re = new RegExp('([?&])' + name + '=[^&]*');
			return re.test(query) ? query.replace(re, '$1' + name + '=' + value) : query + '&' + name + '=' + value;
		}
		function OK()
		{
			var size = papers[getdiv('paper').value], landscape = getdiv('landscape').checked;
			SetCookie('PageFormat', getdiv('paper').value);
			SetCookie('PageOrientation', landscape ? 'l' : 'p');
			SetCookie('PageWidth', size[landscape ? 1 : 0]);
			SetCookie('PageHeight', size[landscape ? 0 : 1]);
			for (var i = 0; i < margins.length; i++)
				SetCookie('PageMargin' + margins[i], getdiv('margin' + margins[i]).value);
			var print = window.opener != null ? window.opener.top : null;
			if (print != null)
			{
				var url = print.location.href;
				// the pages of a Gantt chart: all (r=1) or from s to f (r=2)
				var range = window.frames['range'] != null ? window.frames['range'].document.forms['FormPages'] : null;
				if (range != null)
				{
					url = Arg(url, 'r', range.checkRange.checked ? 2 : 1);
					url = Arg(url, 's', range.textPageStart.value);
					url = Arg(url, 'f', range.textPageFinish.value);
				}
				print.location.href = url;
			}
			window.close();
		}
	</SCRIPT>
</HEAD>
<body onload="Load();">
	<form id="FormPageSetup" method="post" runat="server">
		<TABLE cellspacing="3" cellpadding="0" border="0" style="FONT-SIZE: 8pt; FONT-FAMILY: Verdana">
			<TR><TD><%=Velvario.Web.Utils.LangValue(lang, "kFRMPageSetup_Page_PaperSize")%></TD>
				<TD colspan="3"><SELECT id="paper" onchange="Range();"><OPTION>A3</OPTION><OPTION>A4</OPTION><OPTION>A5</OPTION><OPTION selected>Letter</OPTION><OPTION>Legal</OPTION><OPTION>Tabloid</OPTION></SELECT></TD></TR>
			<TR><TD><%=Velvario.Web.Utils.LangValue(lang, "kFRMPageSetup_Page_Orientation")%></TD>
				<TD colspan="3"><INPUT type="radio" name="orientation" id="portrait" onclick="Range();"><%=Velvario.Web.Utils.LangValue(lang, "kFRMPageSetup_Page_Portait")%>
					<INPUT type="radio" name="orientation" id="landscape" onclick="Range();"><%=Velvario.Web.Utils.LangValue(lang, "kFRMPageSetup_Page_Landscape")%></TD></TR>
			<TR><TD colspan="4"><%=Velvario.Web.Utils.LangValue(lang, "kFRMPageSetup_Margins")%> (<%=Velvario.Web.Utils.LangValue(lang, "kFRMUnits_Inches")%>)</TD></TR>
			<TR><TD><%=Velvario.Web.Utils.LangValue(lang, "kFRMPageSetup_Margins_Top")%> <INPUT id="marginTop" size="4" onchange="Range();"></TD>
				<TD><%=Velvario.Web.Utils.LangValue(lang, "kFRMPageSetup_Margins_Left")%> <INPUT id="marginLeft" size="4" onchange="Range();"></TD>
				<TD><%=Velvario.Web.Utils.LangValue(lang, "kFRMPageSetup_Margins_Right")%> <INPUT id="marginRight" size="4" onchange="Range();"></TD>
				<TD><%=Velvario.Web.Utils.LangValue(lang, "kFRMPageSetup_Margins_Bottom")%> <INPUT id="marginBottom" size="4" onchange="Range();"></TD></TR>
			<TR><TD colspan="4"><IFRAME name="range" frameborder="0" width="100%" height="70"></IFRAME></TD></TR>
			<TR><TD colspan="4" align="center">
				<INPUT type="button" value="<%=Velvario.Web.Utils.LangValue(lang, "kOK", 1, false)%>" onclick="OK();">
				<INPUT type="button" value="<%=Velvario.Web.Utils.LangValue(lang, "kCancel", 1, false)%>" onclick="window.close();"></TD></TR>
		</TABLE>
	</form>
</body>
</HTML>

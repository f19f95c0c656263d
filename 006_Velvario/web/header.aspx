<%@ Page Language="c#" AutoEventWireup="true" Inherits="Velvario.Web.Migrated_header" EnableSessionState="True" %>
<!DOCTYPE html public "-//w3c//dtd html 4.0 transitional//en" >
<HTML>
<HEAD>
<TITLE>Project Viewer</TITLE>
<LINK rel="stylesheet" type="text/css" href='<%=Session["sThemePath"]%>theme.css'>
<SCRIPT type="text/javascript">
	// the header frame of the print preview: print the pages frame, open the page setup, go back
	function Print()
	{
		if (top.frames.length > 1) { top.frames[1].focus(); top.frames[1].print(); } else window.print();
	}
	function new_window(url, name, width, height)
	{
		var w = window.open(url, name, 'width=' + width + ',height=' + height + ',resizable=yes,scrollbars=yes');
		if (w) w.focus();
		return w;
	}
	// the page setup of this print window (PageSetup.aspx), with its file and its Gantt page range
	function PrintArg(name)
	{
		var m = top.location.search.match(new RegExp('[?&]' + name + '=([^&]*)'));
		return m ? m[1] : '';
	}
	function PageSetup()
	{
		new_window("PageSetup.aspx?mppfile=" + PrintArg('mppfile') + "&type=PageSetup&r=" + PrintArg('r') + "&s=" + PrintArg('s') + "&f=" + PrintArg('f'), 'PageSetup', '520', '330');
	}
	function Back()
	{
		<% if (PageSetup) { %>
		new_window("PageSetup.aspx?mppfile=" + top.opener.LastMpp + "&lng=" + top.opener.ChoosenLanguageName + "&type=PageSetup", 'PageSetup', '400', '300');
		<% } else { %>
		if ( top.window.history.length > 0 )
		{
			top.window.history.back();
		}
		else 
		{
			alert('<%=m_na%>');
		}
		<% } %>
	}
</SCRIPT>
</HEAD>
<BODY topmargin="0" leftmargin="0">
<TABLE width="100%" cellpadding="2" cellspacing="0" border="0">
<TR>
	<TD><DIV><MARQUEE id="wait" behavior="alternate" scrollamount="2"><SCRIPT type="text/javascript">
		document.write('<%=m_wait%>');
	</SCRIPT></DIV></MARQUEE></TD>
	<TD align="right">
		<A class="menu" href="javascript:Print();">&nbsp;<%=m_print%>&nbsp;</A>
		&nbsp;&nbsp;&nbsp;
		<A class="menu" href="javascript:PageSetup();">&nbsp;<%=m_pagesetup%>&nbsp;</A>	
		&nbsp;&nbsp;&nbsp;
		<A class="menu" href="javascript:Back();">&nbsp;<%=m_close%>&nbsp;</A>&nbsp;&nbsp;&nbsp;		
	</TD>
</TR>
</TABLE>

</BODY>

</HTML>

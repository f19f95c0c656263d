<%@ Page Language="c#" AutoEventWireup="true" Inherits="Velvario.Web.Reports" EnableSessionState="True" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN" >
<HTML>
	<HEAD>
		<TITLE><%=m_reports%></TITLE>
		<LINK rel="stylesheet" type="text/css" href="<%=Session["sThemePath"]%>epc.css">
	</HEAD>
	<BODY>
		<form id="frmReports" method="post" runat="server">
			<%-- View > Reports: the categories (sreports.aspx shows the reports of one, rep 1 to 4) and the custom reports --%>
			<%=mError%>
			<TABLE class="Content" cellpadding="6" cellspacing="0" border="0">
				<TR><TD><a href="sreports.aspx?mppfile=<%=HttpUtility.UrlEncode(mppfile)%>&amp;txtProject=<%=txtProject%>&amp;rep=1&amp;rname=<%=HttpUtility.UrlEncode(m_overview)%>"><%=m_overview%></a></TD></TR>
				<TR><TD><a href="sreports.aspx?mppfile=<%=HttpUtility.UrlEncode(mppfile)%>&amp;txtProject=<%=txtProject%>&amp;rep=2&amp;rname=<%=HttpUtility.UrlEncode(m_currentact)%>"><%=m_currentact%></a></TD></TR>
				<TR><TD><a href="sreports.aspx?mppfile=<%=HttpUtility.UrlEncode(mppfile)%>&amp;txtProject=<%=txtProject%>&amp;rep=3&amp;rname=<%=HttpUtility.UrlEncode(m_costs)%>"><%=m_costs%></a></TD></TR>
				<TR><TD><a href="sreports.aspx?mppfile=<%=HttpUtility.UrlEncode(mppfile)%>&amp;txtProject=<%=txtProject%>&amp;rep=4&amp;rname=<%=HttpUtility.UrlEncode(m_assignments)%>"><%=m_assignments%></a></TD></TR>
				<TR><TD><a href="CustomReports.aspx?mppfile=<%=HttpUtility.UrlEncode(mppfile)%>"><%=m_custom%></a></TD></TR>
				<TR><TD align="right"><INPUT type="button" value="<%=m_close%>" onclick="window.close();"></TD></TR>
			</TABLE>
		</form>
	</BODY>
</HTML>

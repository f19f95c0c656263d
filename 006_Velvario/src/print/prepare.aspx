<%@ Page language="c#" AutoEventWireup="true" Inherits="Velvario.Web.Print.Prepare" %>

<HTML>
<HEAD>
	<title>Preprint_OK</title>
	<script language="javascript">
	
	function myOnLoad()
	{
		<%=jsOnStart%>;
	}
	</script>

</HEAD>
  <body onload="myOnLoad();">
    <form id="Form1" method="post" runat="server">
	</form>
	<TABLE width="100%" height="100%">
		<TR valign="middle">
			<TD align="center" style="FONT-SIZE: 10pt; FONT-FAMILY: Verdana"><B><%=((Session["MPP"] as Velvario.ZENBETRO.Mpp.MPPFile)).Lang.ValueForKey("kPrintPreview_PleaseWait")%></B></TD>
		</TR>
	</TABLE>
  </body>
</HTML>

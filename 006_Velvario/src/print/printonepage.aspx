<%@ Page language="c#" AutoEventWireup="true" Inherits="Velvario.Web.Print.PrintOnePage" EnableSessionState="true" %>
<SCRIPT language="javascript" type="text/javascript">
<!--
	r = 0;
	c = 0;
	window.resizeCounter = 0;
	
	var goup = true, godown = true, goright = true, goleft = true;
-->
</SCRIPT>
<HTML>
  <head>
	<script language="javascript" type="text/javascript">
	// one page of the print preview (the frame of print/printpages.aspx): the page image fits the frame's height
	function zoom() { parent.zoom(); }
	function resizewindow()
	{
		var img = document.getElementById('page');
		img.height = Math.max(50, document.body.clientHeight - 110);
		img.width = Math.round(img.height * parent.pagewidth / parent.pageheight);
		document.getElementById('divcover').style.width = (img.width + 46) + 'px';
	}
	</script>
  </head>
  <body ondblclick="zoom();" bgcolor="#c0c0c0" leftmargin="0" rightmargin="0" topmargin="0" bottommargin="0" marginheight="0" marginwidth="0" onresize="resizewindow();">
		<FORM  id="Form1" method="post" runat="server">
	  <DIV id="divcover" style="FONT-WEIGHT: bold; FONT-SIZE: 16px; FILTER: alpha(opacity=80); Z-INDEX: 3; LEFT: 0px; VISIBILITY: visible; WIDTH: 316px; POSITION: absolute; TOP: 50px">
	  <TABLE height="100%" width="316" border="0">    
		    <TR>
			    <TD align="middle" bgcolor="#000000" height="32" width="22"><IMG id="topleftarrow" src="disuppernew.gif"></TD>
			    <TD align="middle" bgcolor="#000000" height="32" width="270"><IMG id="topimg" src="disupper.gif" onclick="parent.goup();"></TD>
			    <TD align="middle" bgcolor="#000000" height="32" width="22"><IMG id="toprightarrow" src="disupper.gif"></TD>
		    </TR>
		    <TR>
			    <TD bgcolor="#000000" height="100%" width="22"><IMG id="leftimg" src="disleft.gif" onclick="parent.goleft();"></TD>
			    <TD height="100%" width="270" id="previewcell"><IMG id="page" src="PrintPage.aspx?index=<%=Velvario.Web.Print.PageSetup.intParse(Request["index"], 1)%>" width="270" onload="resizewindow();"></TD>
			    <TD align="right" bgcolor="#000000" height="100%" width="22"><IMG id="rightimg" src="disright.gif" onclick="parent.goright();"></TD>
		    </TR>
		    <TR>
			    <TD align="middle" bgcolor="#000000" height="22" width="22"><IMG id="leftbottomarrow" src="dismidlowernew.gif"></TD>
			    <TD align="middle" bgcolor="#000000" height="22" width="155"><IMG id="bottomimg" src="dismidlower.gif" onclick="parent.godown();"></TD>
			    <TD align="middle" bgcolor="#000000" height="22" width="22"><IMG id="rightbottomarrow" src="dismidlower.gif"></TD>
		    </TR>
	  </TABLE>
	  </DIV>
	  <DIV id="divmiddle" style="FILTER: alpha(opacity=30); Z-INDEX: 6; LEFT: 0px; VISIBILITY: visible; WIDTH: 0px; POSITION: absolute; TOP: 17px">
	  <TABLE height="100%" width="100%" border="0" cellpadding="0" cellspacing="0">
		    <TR>
			    <TD align="middle" bgcolor="#000000" height="100%" width="1"><IMG height="100%" src="pix.gif" width="100%"></TD>
		    </TR>
	  </TABLE>
	  </DIV>
	  <DIV id="divmiddle_height" style="OVERFLOW:hidden; FILTER: alpha(opacity=30); Z-INDEX: 9; LEFT: 0px; VISIBILITY: visible; WIDTH: 0px; POSITION: absolute; TOP: 17px">
	  <TABLE height="100%" width="100%" border="0" cellpadding="0" cellspacing="0">
		    <TR>
			    <TD align="middle" bgcolor="#000000" height="100%" width="1"><IMG height="100%" src="pix.gif" width="100%"></TD>
		    </TR>
	  </TABLE>
	  </DIV>
	  </FORM>	
  </body>
</HTML>

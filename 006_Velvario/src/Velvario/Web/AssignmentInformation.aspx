<%@ Page Inherits="Velvario.Web.AssignmentInformation" language="c#" Codebehind="AssignmentInformation.aspx.cs" %>
<%@ Import Namespace="System.Drawing" %>
<%@ Import Namespace="Velvario.ZENBETRO.Mpp" %>
<HTML>
<HEAD>
	<title><%=Title%></title>
	<META http-equiv="Content-Type" content="text/html; charset=unicode">
	<link href="http://<%=Request.ServerVariables["SERVER_NAME"].ToString()%><%=Request.ApplicationPath%>/Themes/base/epc.css" type="text/css" rel="stylesheet">
	<script type="text/javascript" src="Include/utils.js"></script>
	<script type="text/javascript">
	function btnCancel_Click() {
		window.parent.returnValue = -1;
		window.close();
	}
	function Loaded() {
	EnableButton("btnOK");
	}

	var lng = '<%=HttpUtility.JavaScriptStringEncode(Request["lng"])%>';
	</script>
</HEAD>
<body onload="Loaded();">
<form id="frmAssignmentInformation" method="post" runat="server">
  <table style="BORDER-RIGHT: #a6a6a6 1px outset; BORDER-LEFT: #a6a6a6 1px outset; BORDER-BOTTOM: #a6a6a6 1px solid" borderColor="#a6a6a6" cellSpacing="0" cellPadding="0" border="0">
    <tr>
      <td colSpan="3" height="21"></td>
    </tr>
    <tr>
      <td width="9"></td>
      <td>
        <table cellSpacing="0" cellPadding="0" border="0">
          <tr>
            <td width="2" bgColor="#f0efe1"><img src="<%=Session["sImagePath"]%>Transparent1x1.gif" width="2" height="1"></td>
            <td bgColor="#f0efe1"><asp:Label ID="lblTabGeneral" Runat="server" CssClass="Caption">General</asp:Label></td>
            <td width="5" height="22" bgColor="#f0efe1"><img src="<%=Session["sImagePath"]%>Transparent1x1.gif" width="5" height="1"></td>
            <td bgColor="#f0efe1"><asp:Label ID="lblTabTracking" Runat="server" CssClass="Caption">Tracking</asp:Label></td>
            <td width="5" height="22" bgColor="#f0efe1"><img src="<%=Session["sImagePath"]%>Transparent1x1.gif" width="5" height="1"></td>
            <td bgColor="#f0efe1"><asp:Label ID="lblTabNotes" Runat="server" CssClass="Caption">Notes</asp:Label></td>
            <td width="5" height="22" bgColor="#f0efe1"><img src="<%=Session["sImagePath"]%>Transparent1x1.gif" width="5" height="1"></td>
          </tr>
        </table>
      </td>
      <td width="9"></td>
    </tr>
    <tr>
      <td width="9"></td>
      <td>
<div runat="server" id="divTabGeneral" style="display: block;">
		<table width="518" cellSpacing="0" cellPadding="0" border="0">
		  <tr>
			<td width="7" height="7"><img src="<%=Session["sImagePath"]%>Round_Corner1.gif" width="7" height="7"></td>
			<td height="7" width="93%" background="<%=Session["sImagePath"]%>gray_Horizontal.gif"></td>
			<td width="7" height="7"><img src="<%=Session["sImagePath"]%>Round_Corner2.gif" width="7" height="7"></td>
		  </tr>
		  <tr>
			<td background="<%=Session["sImagePath"]%>gray_Vertical.gif" width="7"></td>
			<td valign="top" background="<%=Session["sImagePath"]%>gray_Back.gif">
        <table border="0">
          <tr height="28">
            <td noWrap><asp:Label ID="lblTask" Runat="server" style="font-size: 8pt" width="65">Task:</asp:Label></td>
            <td width="65%" noWrap><asp:TextBox ID="txtTask" Enabled="False" Runat="server" width="100%" style="background-color: #f0efe1; font-size: 8pt;"></asp:TextBox></td>
            <td></td>
            <td width="35%" noWrap><asp:Label ID="lblResource" Runat="server" style="font-size: 8pt" width="65">Resource:</asp:Label></td>
            <td><asp:TextBox ID="txtResource" Enabled="False" Runat="server" width="100%" style="background-color: #f0efe1; font-size: 8pt"></asp:TextBox></td>
          </tr>
          <tr height="28">
            <td><asp:Label ID="lblWork" Runat="server" style="font-size: 8pt" width="65">Work:</asp:Label></td>
            <td><asp:TextBox ID="txtWork" Enabled="False" Runat="server" width="100%" style="background-color: #f0efe1; font-size: 8pt"></asp:TextBox></td>
            <td></td>
            <td noWrap><asp:Label ID="lblUnits" Runat="server" style="font-size: 8pt" width="65">Units:</asp:Label></td>
            <td><asp:TextBox ID="txtUnits" Enabled="False" Runat="server" width="100%" style="background-color: #f0efe1; font-size: 8pt"></asp:TextBox></td>
          </tr>
          <tr height="28">
            <td><asp:Label ID="lblContour" Runat="server" style="font-size: 8pt" width="65">Contour:</asp:Label></td>
            <td noWrap><asp:TextBox ID="txtContour" Enabled="False" Runat="server" width="100%" style="background-color: #f0efe1; font-size: 8pt"></asp:TextBox></td>
            <td></td>
            <td width="35%" noWrap><asp:Label ID="lblStart" Runat="server" style="font-size: 8pt" width="65">Start:</asp:Label></td>
            <td><asp:TextBox ID="txtStart" Enabled="False" Runat="server" width="100%" style="background-color: #f0efe1; font-size: 8pt"></asp:TextBox></td>
          </tr>
          <tr height="28">
            <td><asp:Label ID="lblBooking" Runat="server" style="font-size: 8pt" width="65">Booking:</asp:Label></td>
            <td><asp:TextBox ID="txtBooking" Enabled="False" Runat="server" width="100%" style="background-color: #f0efe1; font-size: 8pt"></asp:TextBox></td>
            <td></td>
            <td width="35%" noWrap><asp:Label ID="lblFinish" Runat="server" style="font-size: 8pt" width="65">Finish:</asp:Label></td>
            <td><asp:TextBox ID="txtFinish" Enabled="False" runat="server" width="100%" style="background-color: #f0efe1; font-size: 8pt"></asp:TextBox></td>
          </tr>
          <tr height="28">
            <td noWrap><asp:Label ID="lblCost" Runat="server" style="font-size: 8pt" width="65">Cost:</asp:Label></td>
            <td><asp:TextBox ID="txtCost" Enabled="False" runat="server" width="100%" style="background-color: #f0efe1; font-size: 8pt"></asp:TextBox></td>
            <td></td>
            <td width="35%" noWrap><asp:Label ID="lblRate" Runat="server" style="font-size: 8pt" width="65">Rate:</asp:Label></td>
            <td><asp:TextBox ID="txtRate" Enabled="False" runat="server" width="100%" style="background-color: #f0efe1; font-size: 8pt"></asp:TextBox></td>
          </tr>
          <tr height="28">
            <td noWrap><asp:Label ID="lblOwner" Runat="server" style="font-size: 8pt" width="65">Owner:</asp:Label></td>
            <td><asp:TextBox ID="txtOwner" Enabled="False" runat="server" width="100%" style="background-color: #f0efe1; font-size: 8pt"></asp:TextBox></td>
            <td></td>
            <td noWrap></td>
            <td></td>
          </tr>
        </table>
			</td>
			<td background="<%=Session["sImagePath"]%>gray_Vertical.gif" width="7"></td>
		  </tr>
		  <tr>
			<td width="7" height="7"><img src="<%=Session["sImagePath"]%>Round_Corner3.gif" width="7" height="7"></td>
			<td height="7" background="<%=Session["sImagePath"]%>gray_Horizontal.gif"></td>
			<td height="7" width="7"><img src="<%=Session["sImagePath"]%>Round_Corner4.gif" width="7" height="7"></td>
		  </tr>
		</table>
		<br>
        <table>
          <tr height="28">
            <td noWrap><asp:Label ID="lblTaskT" Runat="server" style="font-size: 8pt" width="65">Task:</asp:Label></td>
            <td><asp:TextBox ID="txtTaskT" Enabled="False" runat="server" width="100%" style="background-color: #f0efe1; font-size: 8pt"></asp:TextBox></td>
            <td></td>
            <td noWrap><asp:Label ID="lblResourceT" Runat="server" style="font-size: 8pt" width="65">Resource:</asp:Label></td>
            <td><asp:TextBox ID="txtResourceT" Enabled="False" runat="server" width="100%" style="background-color: #f0efe1; font-size: 8pt"></asp:TextBox></td>
          </tr>
          <tr height="28">
            <td noWrap><asp:Label ID="lblWorkT" Runat="server" style="font-size: 8pt" width="65">Work:</asp:Label></td>
            <td><asp:TextBox ID="txtWorkT" Enabled="False" runat="server" width="100%" style="background-color: #f0efe1; font-size: 8pt"></asp:TextBox></td>
            <td></td>
            <td noWrap><asp:Label ID="lblPercent" Runat="server" width="65"></asp:Label></td>
            <td><asp:TextBox ID="txtPercent" Enabled="False" Runat="server" width="100%" style="background-color: #f0efe1; font-size: 8pt"></asp:TextBox></td>
          </tr>
        </table>
        <br>
		<table width="518" cellSpacing="0" cellPadding="0" border="0">
		  <tr>
			<td width="7" height="7"><img src="<%=Session["sImagePath"]%>Round_Corner1.gif" width="7" height="7"></td>
			<td height="7" width="93%" background="<%=Session["sImagePath"]%>gray_Horizontal.gif"></td>
			<td width="7" height="7"><img src="<%=Session["sImagePath"]%>Round_Corner2.gif" width="7" height="7"></td>
		  </tr>
		  <tr>
			<td noWrap background="<%=Session["sImagePath"]%>gray_Vertical.gif" width="7"></td>
			<td valign="top" background="<%=Session["sImagePath"]%>gray_Back.gif" noWrap>
        <table>
          <tr height="28">
            <td align="right"><asp:Label ID="lblActual" Runat="server" style="font-size: 8pt" width="65">Actual:</asp:Label></td>
            <td><asp:TextBox ID="txtActual" Enabled="False" Runat="server" width="100%" style="background-color: #f0efe1; font-size: 8pt"></asp:TextBox></td>
            <td noWrap><asp:Label ID="lblRemaining" Runat="server" style="font-size: 8pt" width="65">Remaining:</asp:Label></td>
            <td><asp:TextBox ID="txtRemaining" Enabled="False" Runat="server" width="100%" style="background-color: #f0efe1; font-size: 8pt"></asp:TextBox></td>
          </tr>
          <tr height="28">
            <td><asp:Label ID="lblAStart" Runat="server" style="font-size: 8pt" width="65">A Start:</asp:Label></td>
            <td><asp:TextBox ID="txtAStart" Enabled="False" Runat="server" width="100%" style="background-color: #f0efe1; font-size: 8pt"></asp:TextBox></td>
            <td><asp:Label ID="lblAFinish" Runat="server" style="font-size: 8pt" width="65">A Finish:</asp:Label></td>
            <td><asp:TextBox ID="txtAFinish" Enabled="False" Runat="server" width="100%" style="background-color: #f0efe1; font-size: 8pt"></asp:TextBox></td>
          </tr>
          <tr height="28">
            <td><asp:Label ID="lblACost" Runat="server" style="font-size: 8pt" width="65">A Cost:</asp:Label></td>
            <td><asp:TextBox ID="txtACost" Enabled="False" Runat="server" width="100%" style="background-color: #f0efe1; font-size: 8pt"></asp:TextBox></td>
            <td><asp:Label ID="lblRateT" Runat="server" style="font-size: 8pt" width="65">Rate:</asp:Label></td>
            <td><asp:TextBox ID="txtRateT" Enabled="False" Runat="server" width="100%" style="background-color: #f0efe1; font-size: 8pt"></asp:TextBox></td>
          </tr>
        </table>
			</td>
			<td noWrap background="<%=Session["sImagePath"]%>gray_Vertical.gif" width="7"></td>
		  </tr>
		  <tr>
			<td width="7" height="7"><img src="<%=Session["sImagePath"]%>Round_Corner3.gif" width="7" height="7"></td>
			<td height="7" background="<%=Session["sImagePath"]%>gray_Horizontal.gif"></td>
			<td width="7" height="7"><img src="<%=Session["sImagePath"]%>Round_Corner4.gif" width="7" height="7"></td>
		  </tr>
		</table>
</div>
<div runat="server" id="divTabTracking" style="display: block;">
		<table width="518" cellSpacing="0" cellPadding="0" border="0">
		  <tr>
			<td width="7" height="7"><img src="<%=Session["sImagePath"]%>Round_Corner1.gif" width="7" height="7"></td>
			<td height="7" width="93%" background="<%=Session["sImagePath"]%>gray_Horizontal.gif"></td>
			<td width="7" height="7"><img src="<%=Session["sImagePath"]%>Round_Corner2.gif" width="7" height="7"></td>
		  </tr>
		  <tr>
			<td noWrap background="<%=Session["sImagePath"]%>gray_Vertical.gif" width="7"></td>
			<td valign="top" background="<%=Session["sImagePath"]%>gray_Back.gif" noWrap>
        <table>
          <tr height="28">
            <td noWrap><asp:Label ID="lblTaskN" Runat="server" style="font-size: 8pt" width="65">Task:</asp:Label></td>
            <td noWrap><asp:TextBox ID="txtTaskN" Enabled="False" Runat="server" width="100%" style="background-color: #f0efe1; font-size: 8pt"></asp:TextBox></td>
          </tr>
          <tr height="28">
            <td noWrap><asp:Label ID="lblResourceN" Runat="server" style="font-size: 8pt" width="65">Resource:</asp:Label></td>
            <td noWrap><asp:TextBox ID="txtResourceN" Enabled="False" Runat="server" width="100%" style="background-color: #f0efe1; font-size: 8pt"></asp:TextBox></td>
          </tr>
          <tr height="28">
            <td noWrap><asp:Label ID="lblNotes" Runat="server" style="font-size: 8pt" width="65">Notes:</asp:Label></td>
            <td noWrap>
              <asp:TextBox id="txtNotes" Runat="server" style="FONT-SIZE: 8pt" Width="404px" Height="75px" BackColor="#F0EFE1" TextMode="MultiLine" Enabled="False" wrap="true" readonly="true" cssclass="Dialog"></asp:TextBox>
            </td>
          </tr>
        </table>				
			</td>
			<td noWrap background="<%=Session["sImagePath"]%>gray_Vertical.gif" width="7"></td>
		  </tr>
		  <tr>
			<td width="7" height="7"><img src="<%=Session["sImagePath"]%>Round_Corner3.gif" width="7" height="7"></td>
			<td height="7" background="<%=Session["sImagePath"]%>gray_Horizontal.gif"></td>
			<td width="7" height="7"><img src="<%=Session["sImagePath"]%>Round_Corner4.gif" width="7" height="7"></td>
		  </tr>
		</table>
</div>
<div runat="server" id="divTabNotes" style="display: block;">
		<table width="518" cellSpacing="0" cellPadding="0" border="0">
		  <tr>
			<td width="7" height="7"><img src="<%=Session["sImagePath"]%>Round_Corner1.gif" width="7" height="7"></td>
			<td height="7" width="93%" background="<%=Session["sImagePath"]%>gray_Horizontal.gif"></td>
			<td width="7" height="7"><img src="<%=Session["sImagePath"]%>Round_Corner2.gif" width="7" height="7"></td>
		  </tr>
		  <tr>
			<td noWrap background="<%=Session["sImagePath"]%>gray_Vertical.gif" width="7"></td>
			<td valign="top" background="<%=Session["sImagePath"]%>gray_Back.gif" noWrap>
        <table>
          <tr height="28">
            <td noWrap><asp:Label ID="Label1" Runat="server" style="font-size: 8pt" width="65">Task:</asp:Label></td>
            <td noWrap><asp:TextBox ID="Textbox1" Enabled="False" Runat="server" width="100%" style="background-color: #f0efe1; font-size: 8pt"></asp:TextBox></td>
            <td noWrap width="10"></td>
            <td noWrap><asp:Label ID="Label2" Runat="server" style="font-size: 8pt" width="65">Resource:</asp:Label></td>
            <td noWrap><asp:TextBox ID="Textbox2" Enabled="False" Runat="server" width="100%" style="background-color: #f0efe1; font-size: 8pt"></asp:TextBox></td>
          </tr>
        </table>				
			</td>
			<td noWrap background="<%=Session["sImagePath"]%>gray_Vertical.gif" width="7"></td>
		  </tr>
		  <tr>
			<td width="7" height="7"><img src="<%=Session["sImagePath"]%>Round_Corner3.gif" width="7" height="7"></td>
			<td height="7" background="<%=Session["sImagePath"]%>gray_Horizontal.gif"></td>
			<td width="7" height="7"><img src="<%=Session["sImagePath"]%>Round_Corner4.gif" width="7" height="7"></td>
		  </tr>
		</table>
</div>
<br>
<table>
  <tr>
	<td width="40%" height="22"><img src="<%=Session["sImagePath"]%>Transparent1x1.gif" width="1" height="1"></td>
    <td width="20%"><asp:Button ID="btnOK" Runat="server" CssClass="Button" style="WIDTH: 75px" OnClientClick="window.parent.returnValue = 1;window.close();return false;"></asp:Button></td>
    <td width="20%"></td>
    <td width="20%"><input id="btnCancel" class="Button" style="WIDTH: 75px" type="button" value="Cancel" onclick="btnCancel_Click()"></td>
	<td width="40%" height="22"><img src="<%=Session["sImagePath"]%>Transparent1x1.gif" width="1" height="1"></td>
  </tr>
  <tr>
    <td width="40%"><img src="<%=Session["sImagePath"]%>Transparent1x1.gif" width="1" height="1"></td>
  </tr>
</table>
        <asp:TextBox ID="txtTab" Runat="server" style="display: none"></asp:TextBox>
      </td>
      <td width="9"></td>
    </tr>
    <tr>
      <td colSpan="3" height="7"></td>
    </tr>
  </table>
</form>
</body>
</HTML>

<%@ Page Language="c#" AutoEventWireup="true" Inherits="Views_resourceformview" EnableSessionState="true" %>
<%@ Register TagPrefix="FormView" TagName="ResourceFormBottomPanel" src="~/Utils/ResourceFormBottomPanel.ascx" %>
<%@ Import namespace="Velvario.ZENBETRO.Mpp" %>

<!DOCTYPE html public "-//w3c//dtd html 4.0 transitional//en" >
<html xmlns="http://www.w3.org/1999/xhtml">
	<head>
		<title>Resource Form</title>
		<link rel="stylesheet" type="text/css" href="../<%=Session["sThemePath"]%>theme.css" />
		<script type="text/javascript" src="../scripts/views.js"></script>
	</head>
	<body topmargin="0" leftmargin="0" onclick="ActivateView();SetSelectedResource(<%=SelectedResource==null?0:SelectedResource.UniqueID %>);" style="background-color:<%=Session["header_backcolor"]%>">
    <form id="frmResourceFormView" method="post" runat="server">
		<% if (mError != "") { %>
		<font color="red" face="Verdana" size="-1"><%=HttpUtility.HtmlEncode(mError)%></font>
		<% } %>
     <table style="width:100%;height:100%">
     <tr style="width:100%;height:10%;">
     <td style="width:100%">
     <asp:Panel id="pnlTopPanel" Height="100%" Width=100% runat="server">
                    <table style="width:100%;height:100%">
                        <tr style="width:100%;height:20%;">
                            <td style="width:100%">
                                <asp:Label Font-Size="XX-Small" id="lblResourceName" runat="server"></asp:Label>
                                <asp:TextBox Width="25%" ReadOnly="true" id="txtResourceName" runat="server"></asp:TextBox>&nbsp;&nbsp;
                                <asp:Label Font-Size="XX-Small" id="lblInitials" runat="server"></asp:Label>
                                <asp:TextBox Width="7%" ReadOnly="true" id="txtInitials" runat="server"></asp:TextBox>&nbsp;&nbsp;
                                <asp:Label Font-Size="XX-Small" id="lblMaxUnits" runat="server"></asp:Label>
                                <asp:TextBox Width="7%" ReadOnly="true" id="txtMaxUnits" runat="server"></asp:TextBox>&nbsp;&nbsp;
                                <asp:Button width="10%" OnClick="btnPrevious_Click" runat="server" id="btnPrevious"></asp:Button>
                                <asp:Button width="10%" OnClick="btnNext_Click" runat="server" id="btnNext"></asp:Button>
                            </td>
                        </tr>
                        <tr>
                            <td style="width:100%">
                                    <fieldset>
                                        <legend id="grbCosts" runat="server" style="font-size:xx-small"></legend>
                                            <table style="width:100%">
                                                <tr>
                                                <td style="width:20%">
                                                    <asp:Label Font-Size="XX-Small" id="lblStdRate" runat="server"></asp:Label>
                                                </td>
                                                <td style="width:30%">
                                                    <asp:TextBox Width="100%" ReadOnly="true" id="txtStdRate" runat="server"></asp:TextBox>
                                                </td>
                                                <td style="width:20%">
                                                    <asp:Label Font-Size="XX-Small" id="lblPerUse" runat="server"></asp:Label>
                                                </td>
                                                <td style="width:30%">
                                                    <asp:TextBox Width="100%" ReadOnly="true" id="txtPerUse" runat="server"></asp:TextBox>
                                                </td>
                                            </tr>
                                            <tr>
                                                <td>
                                                    <asp:Label Font-Size="XX-Small" id="lblOvtRate" runat="server"></asp:Label>
                                                </td>
                                                <td style="width:30%">
                                                    <asp:TextBox Width="100%" ReadOnly="true" id="txtOvtRate" runat="server"></asp:TextBox>
                                                </td>
                                                <td style="width:20%">
                                                    <asp:Label Font-Size="XX-Small" id="lblAccrueAt" runat="server"></asp:Label>
                                                </td>
                                                <td style="width:30%">
                                                    <asp:TextBox Width="100%" ReadOnly="true" id="txtAccrueAt" runat="server"></asp:TextBox>
                                                </td>
                                            </tr>
                                            <tr>
                                                <td>
                                                    <asp:Label Font-Size="XX-Small" ID="lblBaseCal" runat="server"></asp:Label>    
                                            </td>
                                            <td style="width:80%">
                                                <asp:TextBox Width="100%" ReadOnly="true" id="txtBaseCal" runat="server"></asp:TextBox>
                                            </td>
                                            </tr>
                                            <tr>
                                                <td>
                                                    <asp:Label Font-Size="XX-Small" ID="lblGroup" runat="server"></asp:Label>    
                                            </td>
                                            <td style="width:80%">
                                                <asp:TextBox Width="100%" ReadOnly="true" id="txtGroup" runat="server"></asp:TextBox>
                                            </td>
                                            </tr>
                                            <tr>
                                                <td>
                                                    <asp:Label Font-Size="XX-Small" ID="lblCode" runat="server"></asp:Label>    
                                            </td>
                                            <td style="width:80%">
                                                <asp:TextBox Width="100%" ReadOnly="true" id="txtCode" runat="server"></asp:TextBox>
                                            </td>
                                            </tr>
                                        </table>
                                    </fieldset>
                            </td>
                        </tr>
                        
                        
                    </table>
    </asp:Panel>
            </td>
        </tr>
        <tr><td style="width:100%;height:100%">
        <FormView:ResourceFormBottomPanel id="pnlBottomPanel" runat="Server">
        </FormView:ResourceFormBottomPanel>
        </td></tr>
    </table>
    </form>
</body>
</html>

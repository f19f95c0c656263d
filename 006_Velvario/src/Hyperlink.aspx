<%@ Page Language="C#" AutoEventWireup="true" Inherits="Hyperlink" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>Project Viewer - Hyperlink</title>
    <meta name="GENERATOR" content="Microsoft Visual Studio .NET 7.1">
    <meta name="CODE_LANGUAGE" content="C#">
    <meta name="vs_defaultClientScript" content="JavaScript">
    <meta name="vs_targetSchema" content="http://schemas.microsoft.com/intellisense/ie5">
    <link rel="stylesheet" type="text/css" href="<% =Session["sThemePath"] %>epc.css" />
</head>
<body class="header3">
    <script language="javascript" type="text/javascript">
    function cmdYes_Click()
    {
        window.open("<%=HttpUtility.JavaScriptStringEncode(HyperLink)%>");
        window.close();
    }
    function cmdNo_Click()
    {
        window.close();
    }
    </script>
    <form id="form1" runat="server">
    <asp:Table id="Table1" runat="server" width="100%" height="100%" cellpadding="10" cellspacing="10">
        <asp:TableRow runat="server">
            <asp:TableCell runat="server" columnspan="3"><%=HyperLinkWarning%></asp:TableCell>
        </asp:TableRow>
        <asp:TableRow runat="server">
            <asp:TableCell runat="server"></asp:TableCell>
            <asp:TableCell runat="server"><asp:Button id="cmdYes" runat="server" onclientclick="cmdYes_Click()"></asp:Button></asp:TableCell>
            <asp:TableCell runat="server"><asp:Button id="cmdNo" runat="server" onclientclick="cmdNo_Click()"></asp:Button></asp:TableCell>
            <asp:TableCell runat="server"></asp:TableCell>
        </asp:TableRow>
    </asp:Table>                   
    </form>
</body>
</html>

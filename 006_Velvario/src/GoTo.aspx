<%@ Page language="c#" Codebehind="GoTo.aspx.cs" AutoEventWireup="true" Inherits="GoTo" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
		<title><%=Title%></title>
		<meta name="GENERATOR" Content="Microsoft Visual Studio .NET 7.1">
		<meta name="CODE_LANGUAGE" Content="C#">
		<meta name="vs_defaultClientScript" content="JavaScript">
		<meta name="vs_targetSchema" content="http://schemas.microsoft.com/intellisense/ie5">
		<LINK href="<%=Session["sThemePath"]%>theme.css" type="text/css" rel="stylesheet">
		<LINK href="<%=Session["sThemePath"]%>selectlink.css" type="text/css" rel="stylesheet">
		<script language="javascript" src="scripts/util.js"></script>
		<script language="javascript">
		function GoToTask(index, PageIndex)
		{
			if(PageIndex!=null && PageIndex > 0)
			{
				//prima serve cambiare pagina: the main page's view opens that page, then shows the task
				DoGoToTask(index, <%= TaskYOffsetInPage%>, PageIndex);
				return ;
			}
			DoGoToTask(index, <%= TaskYOffsetInPage%>);
		}
		</script>
</head>
<body class="header3" style="border:0px;">
    <form id="Form1" method="post" runat="server" style="border:0px;">
			<TABLE ID="Table_GoTo" cellSpacing="0" cellPadding="0" border="0">
				<TR>
					<TD class="selected-back" align="left" colspan="2" valign="center" height="25">&nbsp;</TD>
				</TR>
				<tr>
					<td align="left">
						<asp:label id="Label_ID" runat="server">ID:</asp:label>
				</td>
				<td align="right">
				    <asp:textbox id="TextBox_ID" runat="server"></asp:textbox>
					</td>
				</tr>
				<TR>
					<TD colSpan="2" align="left">&nbsp;</TD>
				</TR>
				<TR class="normal-back">
					<TD colSpan="2" align="right">
                    <asp:button id="btnOk" runat="server" Width="80px" Text="ok" OnClick="btnOK_Click"></asp:button>                    
                    &nbsp;
                    <asp:button id="btnCancel" runat="server" Width="80px" Text="Cancel" OnClientClick="window.close();"></asp:button>  
                </td>
            </tr>
        </TABLE>
        <script language="javascript">
			document.getElementById("Label_ID").focus();
			<%= onload %>
		</script>
        
    </form>
</body>
</html>

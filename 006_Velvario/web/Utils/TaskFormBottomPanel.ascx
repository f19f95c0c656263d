<%@ Control Language="C#" AutoEventWireup="true" Inherits="Utils_TaskFormBottomPanel" %>
<asp:Panel ID="pnlBottomPanel" runat="server" Height="100%" Width="100%">
    <asp:Panel ID="pnlMenuPanel" runat="server" Width="100%" HorizontalAlign="Right">
    <asp:DropDownList ID="ddlMainMenu" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlMainMenu_SelectedIndexChanged">
        <asp:ListItem>Resources &amp; Predecessors</asp:ListItem>
        <asp:ListItem>Resources &amp; Successors</asp:ListItem>
        <asp:ListItem>Predecessors &amp; Successors</asp:ListItem>
        <asp:ListItem>Resource Schedule</asp:ListItem>
        <asp:ListItem>Resource Work</asp:ListItem>
        <asp:ListItem>Resource Cost</asp:ListItem>
        <asp:ListItem>Notes</asp:ListItem>
        <asp:ListItem>Objects</asp:ListItem>
    </asp:DropDownList>
    </asp:Panel>
    <asp:Panel ID="pnlListsPanel" runat="server" Width="100%">
    <asp:MultiView ID="tabBottomPanel" runat="server" ActiveViewIndex="0">
        <asp:View ID="tabResourcesAndPredecessors" runat="server">
            <table style="width:100%;height:100%">
            <tr>
            <td style="width:50%;height:100%">
            <asp:GridView ID="lstRandPResources" runat="server" BorderColor="Black" Font-Size="XX-Small" GridLines="Vertical" Height="100%" Width="100%" HeaderStyle-BackColor="ActiveBorder" RowStyle-BackColor="White" />
            </td>
            <td style="width:50%;height:100%">
             <asp:GridView ID="lstRandPPredecessors" runat="server" BorderColor="Black" Font-Size="XX-Small" GridLines="Vertical" Height="100%" Width="100%" HeaderStyle-BackColor="ActiveBorder" RowStyle-BackColor="White" />
            </td>
            </tr>
            </table>
        </asp:View>
        <asp:View ID="tabResourcesAndSuccessors" runat="server">
            <table style="width:100%;height:100%">
            <tr>
            <td style="width:50%;height:100%">
            <asp:GridView ID="lstRandSResources" runat="server" BorderColor="Black" Font-Size="XX-Small" GridLines="Vertical" Height="100%" Width="100%" HeaderStyle-BackColor="ActiveBorder" RowStyle-BackColor="White" />
            </td>
            <td style="width:50%;height:100%">
             <asp:GridView ID="lstRandSSuccessors" runat="server" BorderColor="Black" Font-Size="XX-Small" GridLines="Vertical" Height="100%" Width="100%" HeaderStyle-BackColor="ActiveBorder" RowStyle-BackColor="White" />
            </td>
            </tr>
            </table>
        </asp:View>
        <asp:View ID="tabPredecessorsAndSuccessors" runat="server">
            <table style="width:100%;height:100%">
            <tr>
            <td style="width:50%;height:100%">
            <asp:GridView ID="lstPandSPredecessors" runat="server" BorderColor="Black" Font-Size="XX-Small" GridLines="Vertical" Height="100%" Width="100%" HeaderStyle-BackColor="ActiveBorder" RowStyle-BackColor="White" />
            </td>
            <td style="width:50%;height:100%">
             <asp:GridView ID="lstPandSSuccessors" runat="server" BorderColor="Black" Font-Size="XX-Small" GridLines="Vertical" Height="100%" Width="100%" HeaderStyle-BackColor="ActiveBorder" RowStyle-BackColor="White" />
            </td>
            </tr>
            </table>
        </asp:View>
        <asp:View ID="tabResourceSchedule" runat="server">
            <table style="width:100%;height:100%">
            <tr>
            <td style="width:100%;height:100%">
             <asp:GridView ID="lstResourceSchedule" runat="server" BorderColor="Black" Font-Size="XX-Small" GridLines="Vertical" Height="100%" Width="100%" HeaderStyle-BackColor="ActiveBorder" RowStyle-BackColor="White" />
            </td>
            </tr>
            </table>
        </asp:View>
        <asp:View ID="tabResourceWork" runat="server">
            <table style="width:100%;height:100%">
            <tr>
            <td style="width:100%;height:100%">
             <asp:GridView ID="lstResourceWork" runat="server" BorderColor="Black" Font-Size="XX-Small" GridLines="Vertical" Height="100%" Width="100%" HeaderStyle-BackColor="ActiveBorder" RowStyle-BackColor="White" />
            </td>
            </tr>
            </table>
        </asp:View>
        <asp:View ID="tabResourceCost" runat="server">
            <table style="width:100%;height:100%">
            <tr>
            <td style="width:100%;height:100%">
             <asp:GridView ID="lstResourceCost" runat="server" BorderColor="Black" Font-Size="XX-Small" GridLines="Vertical" Height="100%" Width="100%" HeaderStyle-BackColor="ActiveBorder" RowStyle-BackColor="White" />
            </td>
            </tr>
            </table>
        </asp:View>
        <asp:View ID="tabNotes" runat="server">
            <table style="width:100%;height:100%">
            <tr>
            <td style="width:100%;height:100%">
                <asp:TextBox ID="txtNotes" runat="server" Width="100%" Height="200px" TextMode="MultiLine" />
            </td>
            </tr>
            </table>
        </asp:View>
        <asp:View ID="tabObjects" runat="server">
            <table style="width:100%;height:100%">
            <tr>
            <td style="width:100%;height:100%">
            </td>
            </tr>
            </table>
        </asp:View>
    </asp:MultiView>
    </asp:Panel>
</asp:Panel>

/*
 * Builds the fixed control tree of the task-form bottom panel: a right-aligned drop-down menu
 * above a MultiView of eight Views, most of which wrap one or two styled GridViews and one of
 * which holds a multi-line notes box. FrameworkInitialize starts the build by calling the tree
 * builder, which calls one builder per container, and each of those calls the builders for its
 * children and attaches them in markup order. Every builder stores its control in the matching
 * field inherited from Utils_TaskFormBottomPanel, so the code-behind can bind data to the grids
 * and switch views by reading those fields. The order of the eight menu items must stay aligned
 * with the order of the eight Views, because the selection handler turns a list index straight
 * into a view index.
 */
namespace ASP {
    using System;
    using System.Web;
    using System.Web.Caching;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;


    /// <summary>
    /// Concrete type for ~/Utils/TaskFormBottomPanel.ascx; it derives from the code-behind class,
    /// so the control fields it fills (ddlMainMenu, the grids, the Views, txtNotes) and the
    /// selection handler it wires are inherited from Utils_TaskFormBottomPanel rather than declared
    /// here.
    /// </summary>
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class utils_taskformbottompanel_ascx : global::Utils_TaskFormBottomPanel {
        
        /// <summary>
        /// Shared by all instances of this control: it is false until the first constructor call
        /// has loaded the string resource, and after that every new instance skips the load.
        /// </summary>
        private static bool @__initialized;

        /// <summary>
        /// Holds the string resource read by the first instance; FrameworkInitialize hands this
        /// same object to each instance, so all instances share one copy instead of each reading
        /// its own.
        /// </summary>
        private static object @__stringResource;

        /// <summary>
        /// Sets the app-relative path before anything else, so relative URLs inside the control
        /// resolve from the ~/Utils/ folder, then loads the shared string resource only on the
        /// first construction.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public utils_taskformbottompanel_ascx() {
            this.AppRelativeVirtualPath = "~/Utils/TaskFormBottomPanel.ascx";
            // The static flag makes the read happen once; later instances find __initialized
            // already true and reuse the cached object in FrameworkInitialize.
            if ((global::ASP.utils_taskformbottompanel_ascx.@__initialized == false)) {
                global::ASP.utils_taskformbottompanel_ascx.@__stringResource = this.ReadStringResource();
                global::ASP.utils_taskformbottompanel_ascx.@__initialized = true;
            }
        }

        /// <summary>
        /// Menu entry at index 0; only Text is set, so the item's Value falls back to the same
        /// text, but the selection handler reads SelectedIndex, so position in the list is what
        /// counts.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.ListItem @__BuildControl__control3() {
            global::System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.ListItem();
            @__ctrl.Text = "Resources & Predecessors";
            return @__ctrl;
        }

        /// <summary>
        /// Menu entry at index 1; selecting it binds the successor grids and shows the second View,
        /// tabResourcesAndSuccessors.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.ListItem @__BuildControl__control4() {
            global::System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.ListItem();
            @__ctrl.Text = "Resources & Successors";
            return @__ctrl;
        }

        /// <summary>
        /// Menu entry at index 2; it pairs with tabPredecessorsAndSuccessors, the third View added
        /// to the MultiView.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.ListItem @__BuildControl__control5() {
            global::System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.ListItem();
            @__ctrl.Text = "Predecessors & Successors";
            return @__ctrl;
        }

        /// <summary>
        /// Menu entry at index 3; it pairs with tabResourceSchedule, the fourth View.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.ListItem @__BuildControl__control6() {
            global::System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.ListItem();
            @__ctrl.Text = "Resource Schedule";
            return @__ctrl;
        }

        /// <summary>
        /// Menu entry at index 4; it pairs with tabResourceWork, the fifth View.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.ListItem @__BuildControl__control7() {
            global::System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.ListItem();
            @__ctrl.Text = "Resource Work";
            return @__ctrl;
        }

        /// <summary>
        /// Menu entry at index 5; it pairs with tabResourceCost, the sixth View.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.ListItem @__BuildControl__control8() {
            global::System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.ListItem();
            @__ctrl.Text = "Resource Cost";
            return @__ctrl;
        }

        /// <summary>
        /// Menu entry at index 6; it pairs with tabNotes, the seventh View holding the notes text
        /// box.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.ListItem @__BuildControl__control9() {
            global::System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.ListItem();
            @__ctrl.Text = "Notes";
            return @__ctrl;
        }

        /// <summary>
        /// Menu entry at index 7; it pairs with tabObjects, the eighth and last View.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.ListItem @__BuildControl__control10() {
            global::System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.ListItem();
            @__ctrl.Text = "Objects";
            return @__ctrl;
        }

        /// <summary>
        /// Fills the drop-down's item collection in a fixed order, index 0 through 7. Example: the
        /// fourth Add (control6) gives "Resource Schedule" index 3, which the handler turns into
        /// ActiveViewIndex 3, the fourth View added to tabBottomPanel. Reordering these Adds
        /// without also reordering the Views and the handler's index checks would pair a menu entry
        /// with the wrong grid.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control2(global::System.Web.UI.WebControls.ListItemCollection @__ctrl) {
            global::System.Web.UI.WebControls.ListItem @__ctrl3;
            @__ctrl3 = this.@__BuildControl__control3();
            @__ctrl.Add(@__ctrl3);
            global::System.Web.UI.WebControls.ListItem @__ctrl4;
            @__ctrl4 = this.@__BuildControl__control4();
            @__ctrl.Add(@__ctrl4);
            global::System.Web.UI.WebControls.ListItem @__ctrl5;
            @__ctrl5 = this.@__BuildControl__control5();
            @__ctrl.Add(@__ctrl5);
            global::System.Web.UI.WebControls.ListItem @__ctrl6;
            @__ctrl6 = this.@__BuildControl__control6();
            @__ctrl.Add(@__ctrl6);
            global::System.Web.UI.WebControls.ListItem @__ctrl7;
            @__ctrl7 = this.@__BuildControl__control7();
            @__ctrl.Add(@__ctrl7);
            global::System.Web.UI.WebControls.ListItem @__ctrl8;
            @__ctrl8 = this.@__BuildControl__control8();
            @__ctrl.Add(@__ctrl8);
            global::System.Web.UI.WebControls.ListItem @__ctrl9;
            @__ctrl9 = this.@__BuildControl__control9();
            @__ctrl.Add(@__ctrl9);
            global::System.Web.UI.WebControls.ListItem @__ctrl10;
            @__ctrl10 = this.@__BuildControl__control10();
            @__ctrl.Add(@__ctrl10);
        }

        /// <summary>
        /// Creates the menu drop-down and assigns it to ddlMainMenu before configuring it, so the
        /// code-behind field refers to this exact instance.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.DropDownList @__BuildControlddlMainMenu() {
            global::System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.DropDownList();
            this.ddlMainMenu = @__ctrl;
            // Applies the page's stylesheet-theme skin first, so the explicit property assignments
            // that follow take precedence over any values the skin supplies; every builder below
            // that calls ApplyStyleSheetSkin keeps this same order.
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "ddlMainMenu";
            // AutoPostBack posts the form as soon as the user picks an item, which is what raises
            // SelectedIndexChanged on the server without a separate submit button.
            @__ctrl.AutoPostBack = true;
            // Passes the drop-down's own Items collection, so the eight entries are added directly
            // to this list.
            this.@__BuildControl__control2(@__ctrl.Items);
            // Wires the selection to ddlMainMenu_SelectedIndexChanged in the code-behind, which
            // binds the chosen data and switches tabBottomPanel.
            @__ctrl.SelectedIndexChanged += new System.EventHandler(this.ddlMainMenu_SelectedIndexChanged);
            return @__ctrl;
        }

        /// <summary>
        /// Builds the full-width, right-aligned strip that holds only the menu drop-down; children
        /// are attached through IParserAccessor the same way markup parsing attaches them, with
        /// whitespace literals on each side of the drop-down.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.Panel @__BuildControlpnlMenuPanel() {
            global::System.Web.UI.WebControls.Panel @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Panel();
            this.pnlMenuPanel = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "pnlMenuPanel";
            @__ctrl.Width = new global::System.Web.UI.WebControls.Unit(100, global::System.Web.UI.WebControls.UnitType.Percentage);
            @__ctrl.HorizontalAlign = global::System.Web.UI.WebControls.HorizontalAlign.Right;
            global::System.Web.UI.IParserAccessor @__parser;
            @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n    "));
            global::System.Web.UI.WebControls.DropDownList @__ctrl11;
            @__ctrl11 = this.@__BuildControlddlMainMenu();
            @__parser.AddParsedSubObject(@__ctrl11);
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n    "));
            return @__ctrl;
        }

        /// <summary>
        /// Header style for lstRandPResources: the system ActiveBorder colour, which is the header
        /// colour of every grid in this control.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control11(global::System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = global::System.Drawing.SystemColors.ActiveBorder;
        }
        
        /// <summary>
        /// Row style for lstRandPResources: a white background, which is the row colour of every
        /// grid in this control.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control12(global::System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = global::System.Drawing.Color.White;
        }
        
        /// <summary>
        /// Left grid of the resources-and-predecessors View, bound by RandPResources in the
        /// code-behind. No columns or data source are set here, so with GridView's default
        /// AutoGenerateColumns the columns come from whatever data is bound.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.GridView @__BuildControllstRandPResources() {
            global::System.Web.UI.WebControls.GridView @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.GridView();
            // Stored in the field before styling so the code-behind reaches this exact instance
            // when it binds data.
            this.lstRandPResources = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "lstRandPResources";
            @__ctrl.BorderColor = global::System.Drawing.Color.Black;
            @__ctrl.Font.Size = global::System.Web.UI.WebControls.FontUnit.XXSmall;
            // Vertical grid lines only, extra-small font and a black border give all nine grids
            // the same compact look.
            @__ctrl.GridLines = global::System.Web.UI.WebControls.GridLines.Vertical;
            // Height and width of 100% make the grid fill the table cell it is placed in, here a
            // cell half the table's width.
            @__ctrl.Height = new global::System.Web.UI.WebControls.Unit(100, global::System.Web.UI.WebControls.UnitType.Percentage);
            @__ctrl.Width = new global::System.Web.UI.WebControls.Unit(100, global::System.Web.UI.WebControls.UnitType.Percentage);
            // The two helpers change the grid's existing HeaderStyle and RowStyle objects in place
            // rather than replacing them.
            this.@__BuildControl__control11(@__ctrl.HeaderStyle);
            this.@__BuildControl__control12(@__ctrl.RowStyle);
            return @__ctrl;
        }

        /// <summary>
        /// Header colour for lstRandPPredecessors, matching every other grid's header.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control13(global::System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = global::System.Drawing.SystemColors.ActiveBorder;
        }
        
        /// <summary>
        /// White data rows for lstRandPPredecessors.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control14(global::System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = global::System.Drawing.Color.White;
        }
        
        /// <summary>
        /// Right grid of the first View, bound by RandPResources to incident.Predecessors(); it is
        /// styled the same way as its left neighbour.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.GridView @__BuildControllstRandPPredecessors() {
            global::System.Web.UI.WebControls.GridView @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.GridView();
            this.lstRandPPredecessors = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "lstRandPPredecessors";
            @__ctrl.BorderColor = global::System.Drawing.Color.Black;
            @__ctrl.Font.Size = global::System.Web.UI.WebControls.FontUnit.XXSmall;
            @__ctrl.GridLines = global::System.Web.UI.WebControls.GridLines.Vertical;
            @__ctrl.Height = new global::System.Web.UI.WebControls.Unit(100, global::System.Web.UI.WebControls.UnitType.Percentage);
            @__ctrl.Width = new global::System.Web.UI.WebControls.Unit(100, global::System.Web.UI.WebControls.UnitType.Percentage);
            this.@__BuildControl__control13(@__ctrl.HeaderStyle);
            this.@__BuildControl__control14(@__ctrl.RowStyle);
            return @__ctrl;
        }

        /// <summary>
        /// First View, index 0, and the one shown by default: a full-size table with one row of two
        /// cells, each 50% wide, with the resources grid on the left and the predecessors grid on
        /// the right. The table markup is split into literals around the grids, so the opening and
        /// closing tags sit in different literals and must stay balanced if the layout is edited.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.View @__BuildControltabResourcesAndPredecessors() {
            global::System.Web.UI.WebControls.View @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.View();
            this.tabResourcesAndPredecessors = @__ctrl;
            @__ctrl.ID = "tabResourcesAndPredecessors";
            global::System.Web.UI.IParserAccessor @__parser;
            @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            // Opening markup up to the first cell; the left grid goes between this literal and the
            // next.
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n            <table style=\"width:100%;height:100%\">\r\n            <tr>\r\n            <td " +
                        "style=\"width:50%;height:100%\">\r\n            "));
            global::System.Web.UI.WebControls.GridView @__ctrl15;
            @__ctrl15 = this.@__BuildControllstRandPResources();
            @__parser.AddParsedSubObject(@__ctrl15);
            // Closes the left cell and opens the right one, which receives the predecessors grid.
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n            </td>\r\n            <td style=\"width:50%;height:100%\">\r\n             "));
            global::System.Web.UI.WebControls.GridView @__ctrl16;
            @__ctrl16 = this.@__BuildControllstRandPPredecessors();
            @__parser.AddParsedSubObject(@__ctrl16);
            // Closes the right cell, the row and the table; nothing else is added to this View.
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n            </td>\r\n            </tr>\r\n            </table>\r\n        "));
            return @__ctrl;
        }

        /// <summary>
        /// Header colour for lstRandSResources.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control15(global::System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = global::System.Drawing.SystemColors.ActiveBorder;
        }
        
        /// <summary>
        /// White data rows for lstRandSResources.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control16(global::System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = global::System.Drawing.Color.White;
        }
        
        /// <summary>
        /// Left grid of the second View, bound by RandSResources to
        /// incident.ResourceAndSuccessors().
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.GridView @__BuildControllstRandSResources() {
            global::System.Web.UI.WebControls.GridView @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.GridView();
            this.lstRandSResources = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "lstRandSResources";
            @__ctrl.BorderColor = global::System.Drawing.Color.Black;
            @__ctrl.Font.Size = global::System.Web.UI.WebControls.FontUnit.XXSmall;
            @__ctrl.GridLines = global::System.Web.UI.WebControls.GridLines.Vertical;
            @__ctrl.Height = new global::System.Web.UI.WebControls.Unit(100, global::System.Web.UI.WebControls.UnitType.Percentage);
            @__ctrl.Width = new global::System.Web.UI.WebControls.Unit(100, global::System.Web.UI.WebControls.UnitType.Percentage);
            this.@__BuildControl__control15(@__ctrl.HeaderStyle);
            this.@__BuildControl__control16(@__ctrl.RowStyle);
            return @__ctrl;
        }

        /// <summary>
        /// Header colour for lstRandSSuccessors.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control17(global::System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = global::System.Drawing.SystemColors.ActiveBorder;
        }
        
        /// <summary>
        /// White data rows for lstRandSSuccessors.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control18(global::System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = global::System.Drawing.Color.White;
        }
        
        /// <summary>
        /// Right grid of the second View, bound by RandSResources to incident.Successors().
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.GridView @__BuildControllstRandSSuccessors() {
            global::System.Web.UI.WebControls.GridView @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.GridView();
            this.lstRandSSuccessors = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "lstRandSSuccessors";
            @__ctrl.BorderColor = global::System.Drawing.Color.Black;
            @__ctrl.Font.Size = global::System.Web.UI.WebControls.FontUnit.XXSmall;
            @__ctrl.GridLines = global::System.Web.UI.WebControls.GridLines.Vertical;
            @__ctrl.Height = new global::System.Web.UI.WebControls.Unit(100, global::System.Web.UI.WebControls.UnitType.Percentage);
            @__ctrl.Width = new global::System.Web.UI.WebControls.Unit(100, global::System.Web.UI.WebControls.UnitType.Percentage);
            this.@__BuildControl__control17(@__ctrl.HeaderStyle);
            this.@__BuildControl__control18(@__ctrl.RowStyle);
            return @__ctrl;
        }

        /// <summary>
        /// Second View, index 1, with the same two-cell 50/50 layout as the first: the
        /// resources-and-successors grid on the left and the successors grid on the right.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.View @__BuildControltabResourcesAndSuccessors() {
            global::System.Web.UI.WebControls.View @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.View();
            this.tabResourcesAndSuccessors = @__ctrl;
            @__ctrl.ID = "tabResourcesAndSuccessors";
            global::System.Web.UI.IParserAccessor @__parser;
            @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n            <table style=\"width:100%;height:100%\">\r\n            <tr>\r\n            <td " +
                        "style=\"width:50%;height:100%\">\r\n            "));
            global::System.Web.UI.WebControls.GridView @__ctrl19;
            @__ctrl19 = this.@__BuildControllstRandSResources();
            @__parser.AddParsedSubObject(@__ctrl19);
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n            </td>\r\n            <td style=\"width:50%;height:100%\">\r\n             "));
            global::System.Web.UI.WebControls.GridView @__ctrl20;
            @__ctrl20 = this.@__BuildControllstRandSSuccessors();
            @__parser.AddParsedSubObject(@__ctrl20);
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n            </td>\r\n            </tr>\r\n            </table>\r\n        "));
            return @__ctrl;
        }

        /// <summary>
        /// Header colour for lstPandSPredecessors.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control19(global::System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = global::System.Drawing.SystemColors.ActiveBorder;
        }
        
        /// <summary>
        /// White data rows for lstPandSPredecessors.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control20(global::System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = global::System.Drawing.Color.White;
        }
        
        /// <summary>
        /// Left grid of the third View; the handler binds incident.Predecessors() to it, the same
        /// source as lstRandPPredecessors but a separate control with its own rows.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.GridView @__BuildControllstPandSPredecessors() {
            global::System.Web.UI.WebControls.GridView @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.GridView();
            this.lstPandSPredecessors = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "lstPandSPredecessors";
            @__ctrl.BorderColor = global::System.Drawing.Color.Black;
            @__ctrl.Font.Size = global::System.Web.UI.WebControls.FontUnit.XXSmall;
            @__ctrl.GridLines = global::System.Web.UI.WebControls.GridLines.Vertical;
            @__ctrl.Height = new global::System.Web.UI.WebControls.Unit(100, global::System.Web.UI.WebControls.UnitType.Percentage);
            @__ctrl.Width = new global::System.Web.UI.WebControls.Unit(100, global::System.Web.UI.WebControls.UnitType.Percentage);
            this.@__BuildControl__control19(@__ctrl.HeaderStyle);
            this.@__BuildControl__control20(@__ctrl.RowStyle);
            return @__ctrl;
        }

        /// <summary>
        /// Header colour for lstPandSSuccessors.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control21(global::System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = global::System.Drawing.SystemColors.ActiveBorder;
        }
        
        /// <summary>
        /// White data rows for lstPandSSuccessors.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control22(global::System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = global::System.Drawing.Color.White;
        }
        
        /// <summary>
        /// Right grid of the third View, bound to incident.Successors(), the same source as
        /// lstRandSSuccessors.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.GridView @__BuildControllstPandSSuccessors() {
            global::System.Web.UI.WebControls.GridView @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.GridView();
            this.lstPandSSuccessors = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "lstPandSSuccessors";
            @__ctrl.BorderColor = global::System.Drawing.Color.Black;
            @__ctrl.Font.Size = global::System.Web.UI.WebControls.FontUnit.XXSmall;
            @__ctrl.GridLines = global::System.Web.UI.WebControls.GridLines.Vertical;
            @__ctrl.Height = new global::System.Web.UI.WebControls.Unit(100, global::System.Web.UI.WebControls.UnitType.Percentage);
            @__ctrl.Width = new global::System.Web.UI.WebControls.Unit(100, global::System.Web.UI.WebControls.UnitType.Percentage);
            this.@__BuildControl__control21(@__ctrl.HeaderStyle);
            this.@__BuildControl__control22(@__ctrl.RowStyle);
            return @__ctrl;
        }

        /// <summary>
        /// Third View, index 2: predecessors on the left and successors on the right in the same
        /// 50/50 table.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.View @__BuildControltabPredecessorsAndSuccessors() {
            global::System.Web.UI.WebControls.View @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.View();
            this.tabPredecessorsAndSuccessors = @__ctrl;
            @__ctrl.ID = "tabPredecessorsAndSuccessors";
            global::System.Web.UI.IParserAccessor @__parser;
            @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n            <table style=\"width:100%;height:100%\">\r\n            <tr>\r\n            <td " +
                        "style=\"width:50%;height:100%\">\r\n             "));
            global::System.Web.UI.WebControls.GridView @__ctrl23;
            @__ctrl23 = this.@__BuildControllstPandSPredecessors();
            @__parser.AddParsedSubObject(@__ctrl23);
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n            </td>\r\n            <td style=\"width:50%;height:100%\">\r\n             "));
            global::System.Web.UI.WebControls.GridView @__ctrl24;
            @__ctrl24 = this.@__BuildControllstPandSSuccessors();
            @__parser.AddParsedSubObject(@__ctrl24);
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n            </td>\r\n            </tr>\r\n            </table>\r\n        "));
            return @__ctrl;
        }

        /// <summary>
        /// Header colour for lstResourceSchedule.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control23(global::System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = global::System.Drawing.SystemColors.ActiveBorder;
        }
        
        /// <summary>
        /// White data rows for lstResourceSchedule.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control24(global::System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = global::System.Drawing.Color.White;
        }
        
        /// <summary>
        /// Only grid of the fourth View, bound by ResourceSchedule to incident.ResourceSchedule().
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.GridView @__BuildControllstResourceSchedule() {
            global::System.Web.UI.WebControls.GridView @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.GridView();
            this.lstResourceSchedule = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "lstResourceSchedule";
            @__ctrl.BorderColor = global::System.Drawing.Color.Black;
            @__ctrl.Font.Size = global::System.Web.UI.WebControls.FontUnit.XXSmall;
            @__ctrl.GridLines = global::System.Web.UI.WebControls.GridLines.Vertical;
            @__ctrl.Height = new global::System.Web.UI.WebControls.Unit(100, global::System.Web.UI.WebControls.UnitType.Percentage);
            @__ctrl.Width = new global::System.Web.UI.WebControls.Unit(100, global::System.Web.UI.WebControls.UnitType.Percentage);
            this.@__BuildControl__control23(@__ctrl.HeaderStyle);
            this.@__BuildControl__control24(@__ctrl.RowStyle);
            return @__ctrl;
        }

        /// <summary>
        /// Fourth View, index 3: a table with a single cell 100% wide, so the one grid takes the
        /// whole row instead of half of it.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.View @__BuildControltabResourceSchedule() {
            global::System.Web.UI.WebControls.View @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.View();
            this.tabResourceSchedule = @__ctrl;
            @__ctrl.ID = "tabResourceSchedule";
            global::System.Web.UI.IParserAccessor @__parser;
            @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n            <table style=\"width:100%;height:100%\">\r\n            <tr>\r\n            <td " +
                        "style=\"width:100%;height:100%\">\r\n             "));
            global::System.Web.UI.WebControls.GridView @__ctrl25;
            @__ctrl25 = this.@__BuildControllstResourceSchedule();
            @__parser.AddParsedSubObject(@__ctrl25);
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n            </td>\r\n            </tr>\r\n            </table>\r\n        "));
            return @__ctrl;
        }

        /// <summary>
        /// Header colour for lstResourceWork.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control25(global::System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = global::System.Drawing.SystemColors.ActiveBorder;
        }
        
        /// <summary>
        /// White data rows for lstResourceWork.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control26(global::System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = global::System.Drawing.Color.White;
        }
        
        /// <summary>
        /// Only grid of the fifth View, bound by ResourceWork to incident.ResourceWork().
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.GridView @__BuildControllstResourceWork() {
            global::System.Web.UI.WebControls.GridView @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.GridView();
            this.lstResourceWork = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "lstResourceWork";
            @__ctrl.BorderColor = global::System.Drawing.Color.Black;
            @__ctrl.Font.Size = global::System.Web.UI.WebControls.FontUnit.XXSmall;
            @__ctrl.GridLines = global::System.Web.UI.WebControls.GridLines.Vertical;
            @__ctrl.Height = new global::System.Web.UI.WebControls.Unit(100, global::System.Web.UI.WebControls.UnitType.Percentage);
            @__ctrl.Width = new global::System.Web.UI.WebControls.Unit(100, global::System.Web.UI.WebControls.UnitType.Percentage);
            this.@__BuildControl__control25(@__ctrl.HeaderStyle);
            this.@__BuildControl__control26(@__ctrl.RowStyle);
            return @__ctrl;
        }

        /// <summary>
        /// Fifth View, index 4, using the same single full-width cell layout as the schedule View.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.View @__BuildControltabResourceWork() {
            global::System.Web.UI.WebControls.View @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.View();
            this.tabResourceWork = @__ctrl;
            @__ctrl.ID = "tabResourceWork";
            global::System.Web.UI.IParserAccessor @__parser;
            @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n            <table style=\"width:100%;height:100%\">\r\n            <tr>\r\n            <td " +
                        "style=\"width:100%;height:100%\">\r\n             "));
            global::System.Web.UI.WebControls.GridView @__ctrl27;
            @__ctrl27 = this.@__BuildControllstResourceWork();
            @__parser.AddParsedSubObject(@__ctrl27);
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n            </td>\r\n            </tr>\r\n            </table>\r\n        "));
            return @__ctrl;
        }

        /// <summary>
        /// Header colour for lstResourceCost.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control27(global::System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = global::System.Drawing.SystemColors.ActiveBorder;
        }
        
        /// <summary>
        /// White data rows for lstResourceCost.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control28(global::System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = global::System.Drawing.Color.White;
        }
        
        /// <summary>
        /// Only grid of the sixth View, bound by ResourceCost to incident.ResourceCost().
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.GridView @__BuildControllstResourceCost() {
            global::System.Web.UI.WebControls.GridView @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.GridView();
            this.lstResourceCost = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "lstResourceCost";
            @__ctrl.BorderColor = global::System.Drawing.Color.Black;
            @__ctrl.Font.Size = global::System.Web.UI.WebControls.FontUnit.XXSmall;
            @__ctrl.GridLines = global::System.Web.UI.WebControls.GridLines.Vertical;
            @__ctrl.Height = new global::System.Web.UI.WebControls.Unit(100, global::System.Web.UI.WebControls.UnitType.Percentage);
            @__ctrl.Width = new global::System.Web.UI.WebControls.Unit(100, global::System.Web.UI.WebControls.UnitType.Percentage);
            this.@__BuildControl__control27(@__ctrl.HeaderStyle);
            this.@__BuildControl__control28(@__ctrl.RowStyle);
            return @__ctrl;
        }

        /// <summary>
        /// Sixth View, index 5, using the single full-width cell layout.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.View @__BuildControltabResourceCost() {
            global::System.Web.UI.WebControls.View @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.View();
            this.tabResourceCost = @__ctrl;
            @__ctrl.ID = "tabResourceCost";
            global::System.Web.UI.IParserAccessor @__parser;
            @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n            <table style=\"width:100%;height:100%\">\r\n            <tr>\r\n            <td " +
                        "style=\"width:100%;height:100%\">\r\n             "));
            global::System.Web.UI.WebControls.GridView @__ctrl29;
            @__ctrl29 = this.@__BuildControllstResourceCost();
            @__parser.AddParsedSubObject(@__ctrl29);
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n            </td>\r\n            </tr>\r\n            </table>\r\n        "));
            return @__ctrl;
        }

        /// <summary>
        /// Notes editor: full width, a fixed 200 pixels high, and MultiLine so it renders as a
        /// textarea; Notes() in the code-behind sets its Text from the incident.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.TextBox @__BuildControltxtNotes() {
            global::System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.TextBox();
            this.txtNotes = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "txtNotes";
            @__ctrl.Width = new global::System.Web.UI.WebControls.Unit(100, global::System.Web.UI.WebControls.UnitType.Percentage);
            @__ctrl.Height = new global::System.Web.UI.WebControls.Unit(200, global::System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.TextMode = global::System.Web.UI.WebControls.TextBoxMode.MultiLine;
            return @__ctrl;
        }

        /// <summary>
        /// Seventh View, index 6, wrapping txtNotes in the same one-cell table used by the
        /// single-grid Views.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.View @__BuildControltabNotes() {
            global::System.Web.UI.WebControls.View @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.View();
            this.tabNotes = @__ctrl;
            @__ctrl.ID = "tabNotes";
            global::System.Web.UI.IParserAccessor @__parser;
            @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n            <table style=\"width:100%;height:100%\">\r\n            <tr>\r\n            <td " +
                        "style=\"width:100%;height:100%\">\r\n                "));
            global::System.Web.UI.WebControls.TextBox @__ctrl30;
            @__ctrl30 = this.@__BuildControltxtNotes();
            @__parser.AddParsedSubObject(@__ctrl30);
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n            </td>\r\n            </tr>\r\n            </table>\r\n        "));
            return @__ctrl;
        }

        /// <summary>
        /// Eighth View, index 7: the table has one empty cell and no server controls, so only
        /// tabObjects itself is stored by this builder.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.View @__BuildControltabObjects() {
            global::System.Web.UI.WebControls.View @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.View();
            this.tabObjects = @__ctrl;
            @__ctrl.ID = "tabObjects";
            global::System.Web.UI.IParserAccessor @__parser;
            @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n            <table style=\"width:100%;height:100%\">\r\n            <tr>\r\n            <td " +
                        "style=\"width:100%;height:100%\">\r\n            </td>\r\n            </tr>\r\n            </table>\r\n        "));
            return @__ctrl;
        }

        /// <summary>
        /// Builds the MultiView that the menu drives. It adds the eight Views in order 0 to 7, the
        /// same order as the menu items. ActiveViewIndex is set to 0 before any View is added, so
        /// the resources-and-predecessors View is the one rendered until the handler assigns
        /// another index.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.MultiView @__BuildControltabBottomPanel() {
            global::System.Web.UI.WebControls.MultiView @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.MultiView();
            this.tabBottomPanel = @__ctrl;
            @__ctrl.ID = "tabBottomPanel";
            @__ctrl.ActiveViewIndex = 0;
            global::System.Web.UI.IParserAccessor @__parser;
            @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n        "));
            global::System.Web.UI.WebControls.View @__ctrl31;
            @__ctrl31 = this.@__BuildControltabResourcesAndPredecessors();
            @__parser.AddParsedSubObject(@__ctrl31);
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n        "));
            global::System.Web.UI.WebControls.View @__ctrl32;
            @__ctrl32 = this.@__BuildControltabResourcesAndSuccessors();
            @__parser.AddParsedSubObject(@__ctrl32);
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n        "));
            global::System.Web.UI.WebControls.View @__ctrl33;
            @__ctrl33 = this.@__BuildControltabPredecessorsAndSuccessors();
            @__parser.AddParsedSubObject(@__ctrl33);
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n        "));
            global::System.Web.UI.WebControls.View @__ctrl34;
            @__ctrl34 = this.@__BuildControltabResourceSchedule();
            @__parser.AddParsedSubObject(@__ctrl34);
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n        "));
            global::System.Web.UI.WebControls.View @__ctrl35;
            @__ctrl35 = this.@__BuildControltabResourceWork();
            @__parser.AddParsedSubObject(@__ctrl35);
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n        "));
            global::System.Web.UI.WebControls.View @__ctrl36;
            @__ctrl36 = this.@__BuildControltabResourceCost();
            @__parser.AddParsedSubObject(@__ctrl36);
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n        "));
            global::System.Web.UI.WebControls.View @__ctrl37;
            @__ctrl37 = this.@__BuildControltabNotes();
            @__parser.AddParsedSubObject(@__ctrl37);
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n        "));
            global::System.Web.UI.WebControls.View @__ctrl38;
            @__ctrl38 = this.@__BuildControltabObjects();
            @__parser.AddParsedSubObject(@__ctrl38);
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n    "));
            return @__ctrl;
        }

        /// <summary>
        /// Wraps the MultiView in a full-width panel that sits below the menu strip.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.Panel @__BuildControlpnlListsPanel() {
            global::System.Web.UI.WebControls.Panel @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Panel();
            this.pnlListsPanel = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "pnlListsPanel";
            @__ctrl.Width = new global::System.Web.UI.WebControls.Unit(100, global::System.Web.UI.WebControls.UnitType.Percentage);
            global::System.Web.UI.IParserAccessor @__parser;
            @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n    "));
            global::System.Web.UI.WebControls.MultiView @__ctrl39;
            @__ctrl39 = this.@__BuildControltabBottomPanel();
            @__parser.AddParsedSubObject(@__ctrl39);
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n    "));
            return @__ctrl;
        }

        /// <summary>
        /// Outer container filling its parent in both directions; it holds the menu panel first and
        /// the lists panel second, so the drop-down renders above the Views.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.Panel @__BuildControlpnlBottomPanel() {
            global::System.Web.UI.WebControls.Panel @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Panel();
            this.pnlBottomPanel = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "pnlBottomPanel";
            @__ctrl.Height = new global::System.Web.UI.WebControls.Unit(100, global::System.Web.UI.WebControls.UnitType.Percentage);
            @__ctrl.Width = new global::System.Web.UI.WebControls.Unit(100, global::System.Web.UI.WebControls.UnitType.Percentage);
            global::System.Web.UI.IParserAccessor @__parser;
            @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n    "));
            global::System.Web.UI.WebControls.Panel @__ctrl40;
            @__ctrl40 = this.@__BuildControlpnlMenuPanel();
            @__parser.AddParsedSubObject(@__ctrl40);
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n    "));
            global::System.Web.UI.WebControls.Panel @__ctrl41;
            @__ctrl41 = this.@__BuildControlpnlListsPanel();
            @__parser.AddParsedSubObject(@__ctrl41);
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n    "));
            return @__ctrl;
        }

        /// <summary>
        /// Attaches the outer panel and a trailing newline literal to the user control itself; this
        /// is the point where the built tree joins the control's Controls collection.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlTree(global::ASP.utils_taskformbottompanel_ascx @__ctrl) {
            global::System.Web.UI.WebControls.Panel @__ctrl42;
            @__ctrl42 = this.@__BuildControlpnlBottomPanel();
            global::System.Web.UI.IParserAccessor @__parser;
            @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl42);
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n"));
        }

        /// <summary>
        /// Runs when the control is set up, before its Init and Load phases: base setup first, then
        /// the shared string resource is attached to this instance, then the tree is built. As a
        /// result every child control and field exists by the time Page_Load and the selection
        /// handler in the code-behind run.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // Points this instance at the string resource cached by the first constructor call,
            // before any child is built.
            this.SetStringResourcePointer(global::ASP.utils_taskformbottompanel_ascx.@__stringResource, 0);
            this.@__BuildControlTree(this);
        }
    }
}

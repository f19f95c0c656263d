/*
 * Builds this bottom-panel user control's whole child tree in code. FrameworkInitialize calls
 * __BuildControlTree, which builds from the top down. Each builder creates one control, stores it
 * in an inherited field, adds its children through IParserAccessor and returns it to its parent's
 * builder. The finished tree is an outer full-size panel holding two parts: a right-aligned menu
 * panel with an auto-posting five-item drop-down, and a lists panel whose MultiView has five
 * views, three of which wrap a styled GridView. The static string resource is loaded by the first
 * constructor call and then shared by every instance.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Velvario.ZENBETRO;
using System.Web.UI.WebControls.Expressions;
using DataAccess;
using Velvario.ZENBETRO.DAL;

namespace ASP
{
    /// <summary>
    /// The concrete control type. It declares no control fields or handlers of its own:
    /// ddlMainMenu, the panels, views, grids and ddlMainMenu_SelectedIndexChanged all come from
    /// Utils_ResourceFormBottomPanel, and the builders below fill them in.
    /// </summary>
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class utils_resourceformbottompanel_ascx : Utils_ResourceFormBottomPanel
    {
        
        /// <summary>
        /// Static, so one flag serves every instance in the application domain. It records whether
        /// __stringResource has been loaded, so ReadStringResource runs only until a load succeeds.
        /// </summary>
        private static bool __initialized;
        
        /// <summary>
        /// Holds what ReadStringResource returned, kept as a plain object. FrameworkInitialize
        /// passes it to SetStringResourcePointer at offset 0 for each instance.
        /// </summary>
        private static global::System.Object __stringResource;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public utils_resourceformbottompanel_ascx() {
            // Tells the template control which .ascx it comes from. TemplateSourceDirectory, and
            // with it the resolution of relative URLs, is derived from this path.
            this.AppRelativeVirtualPath = "~/Utils/ResourceFormBottomPanel.ascx";
            // The check and the set are separate steps. The first constructed instance reads the
            // resource, and later instances see the flag and skip the read.
            if ((global::ASP.utils_resourceformbottompanel_ascx.__initialized == false)) {
                global::ASP.utils_resourceformbottompanel_ascx.__stringResource = this.ReadStringResource();
                // The flag is set only after the read returns. If ReadStringResource throws, the
                // flag stays false and the next construction tries again.
                global::ASP.utils_resourceformbottompanel_ascx.__initialized = true;
            }
        }
        
        /// <summary>
        /// This method and the four after it each return a new ListItem with only Text set. Because
        /// Value is left unset, reading ListItem.Value returns the Text, so each entry's value is
        /// its label.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.ListItem __BuildControl__control3() {
            global::System.Web.UI.WebControls.ListItem __ctrl;
            __ctrl = new global::System.Web.UI.WebControls.ListItem();

            
            __ctrl.Text = "Resource Schedule";
            return __ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.ListItem __BuildControl__control4() {
            global::System.Web.UI.WebControls.ListItem __ctrl;
            __ctrl = new global::System.Web.UI.WebControls.ListItem();

            
            __ctrl.Text = "Resource Work";
            return __ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.ListItem __BuildControl__control5() {
            global::System.Web.UI.WebControls.ListItem __ctrl;
            __ctrl = new global::System.Web.UI.WebControls.ListItem();

            
            __ctrl.Text = "Resource Cost";
            return __ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.ListItem __BuildControl__control6() {
            global::System.Web.UI.WebControls.ListItem __ctrl;
            __ctrl = new global::System.Web.UI.WebControls.ListItem();

            
            __ctrl.Text = "Notes";
            return __ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.ListItem __BuildControl__control7() {
            global::System.Web.UI.WebControls.ListItem __ctrl;
            __ctrl = new global::System.Web.UI.WebControls.ListItem();

            
            __ctrl.Text = "Objects";
            return __ctrl;
        }
        
        /// <summary>
        /// Fills the drop-down's item collection in a fixed order, giving indices 0 to 4: Resource
        /// Schedule, Resource Work, Resource Cost, Notes, Objects. The views added in
        /// __BuildControltabBottomPanel follow the same order, so list position 2 and view index 2
        /// both stand for Resource Cost.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control2(System.Web.UI.WebControls.ListItemCollection __ctrl) {

            global::System.Web.UI.WebControls.ListItem __ctrl1 = this.__BuildControl__control3();

            __ctrl.Add(__ctrl1);

            global::System.Web.UI.WebControls.ListItem __ctrl2 = this.__BuildControl__control4();

            __ctrl.Add(__ctrl2);

            global::System.Web.UI.WebControls.ListItem __ctrl3 = this.__BuildControl__control5();

            __ctrl.Add(__ctrl3);

            global::System.Web.UI.WebControls.ListItem __ctrl4 = this.__BuildControl__control6();

            __ctrl.Add(__ctrl4);

            global::System.Web.UI.WebControls.ListItem __ctrl5 = this.__BuildControl__control7();

            __ctrl.Add(__ctrl5);
        }
        
        /// <summary>
        /// The field is assigned first, so ddlMainMenu points at the live control even while it is
        /// still being configured. ApplyStyleSheetSkin runs before the explicit settings below, so
        /// any stylesheet-theme skin values are applied first and then overridden by these.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.DropDownList __BuildControlddlMainMenu() {
            global::System.Web.UI.WebControls.DropDownList __ctrl;
            __ctrl = new global::System.Web.UI.WebControls.DropDownList();

            this.ddlMainMenu = __ctrl;
            __ctrl.ApplyStyleSheetSkin(this.Page);
            __ctrl.ID = "ddlMainMenu";
            // With AutoPostBack on, changing the selection submits the form right away.
            // SelectedIndexChanged is then raised during that postback.
            __ctrl.AutoPostBack = true;
            // Items are added before the handler is attached. Filling the list therefore raises no
            // change event, and the initial selection is index 0, Resource Schedule.
            this.__BuildControl__control2(__ctrl.Items);
            // The selection-change event is routed to the inherited
            // ddlMainMenu_SelectedIndexChanged. What the event does lives entirely in that method.
            __ctrl.SelectedIndexChanged += new System.EventHandler(this.ddlMainMenu_SelectedIndexChanged);
            return __ctrl;
        }
        
        /// <summary>
        /// The menu strip spans the full width and right-aligns its content, so the drop-down sits
        /// at the right edge. Its only real child is ddlMainMenu, with whitespace literals on
        /// either side.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Panel __BuildControlpnlMenuPanel() {
            global::System.Web.UI.WebControls.Panel __ctrl;
            __ctrl = new global::System.Web.UI.WebControls.Panel();

            this.pnlMenuPanel = __ctrl;
            __ctrl.ApplyStyleSheetSkin(this.Page);
            __ctrl.ID = "pnlMenuPanel";
            __ctrl.Width = new System.Web.UI.WebControls.Unit(100D, System.Web.UI.WebControls.UnitType.Percentage);
            __ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Right;
            // AddParsedSubObject appends children in call order. The newline-and-space literals
            // reproduce the markup's whitespace between elements in the rendered output.
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));

            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n    "));

            global::System.Web.UI.WebControls.DropDownList __ctrl1 = this.__BuildControlddlMainMenu();

            __parser.AddParsedSubObject(__ctrl1);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n    "));

            return __ctrl;
        }
        
        /// <summary>
        /// Header rows of the first grid get the system ActiveBorder colour. The same header and
        /// row colour pair is repeated for the other two grids.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control8(System.Web.UI.WebControls.TableItemStyle __ctrl) {

            __ctrl.BackColor = global::System.Drawing.SystemColors.ActiveBorder;
        }
        
        /// <summary>
        /// Data rows of the first grid get a plain white background, against the ActiveBorder
        /// header.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control9(System.Web.UI.WebControls.TableItemStyle __ctrl) {

            __ctrl.BackColor = global::System.Drawing.Color.White;
        }
        
        /// <summary>
        /// Builds the schedule grid: black border, extra-extra-small font, vertical lines only,
        /// filling its cell. No columns or data source are set here. With AutoGenerateColumns at
        /// its default of true, the columns come from whatever data gets bound.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.GridView __BuildControllstResourceSchedule() {
            global::System.Web.UI.WebControls.GridView __ctrl;
            __ctrl = new global::System.Web.UI.WebControls.GridView();

            this.lstResourceSchedule = __ctrl;
            __ctrl.ApplyStyleSheetSkin(this.Page);
            __ctrl.ID = "lstResourceSchedule";
            __ctrl.BorderColor = global::System.Drawing.Color.Black;
            __ctrl.Font.Size = System.Web.UI.WebControls.FontUnit.XXSmall;
            __ctrl.GridLines = System.Web.UI.WebControls.GridLines.Vertical;
            // A percentage height only takes effect when the enclosing elements have a height. The
            // wrapping table and cell in the view builder are both set to 100% for this reason.
            __ctrl.Height = new System.Web.UI.WebControls.Unit(100D, System.Web.UI.WebControls.UnitType.Percentage);
            __ctrl.Width = new System.Web.UI.WebControls.Unit(100D, System.Web.UI.WebControls.UnitType.Percentage);
            this.__BuildControl__control8(__ctrl.HeaderStyle);
            this.__BuildControl__control9(__ctrl.RowStyle);
            return __ctrl;
        }
        
        /// <summary>
        /// Builds the first view of the MultiView. It wraps the schedule grid in a one-row,
        /// one-cell table sized 100% by 100%, so the grid can stretch to the view's area.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.View __BuildControltabResourceSchedule() {
            global::System.Web.UI.WebControls.View __ctrl;
            __ctrl = new global::System.Web.UI.WebControls.View();

            this.tabResourceSchedule = __ctrl;
            __ctrl.ID = "tabResourceSchedule";
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));

            // The opening literal leaves the table and cell open. The closing literal added right
            // after the grid must close them, or the rendered HTML nests wrongly.
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n            <table style=\"width:100%;height:100%\">\r\n            <tr>\r\n            <" +
                        "td style=\"width:100%;height:100%\">\r\n             "));

            global::System.Web.UI.WebControls.GridView __ctrl1 = this.__BuildControllstResourceSchedule();

            __parser.AddParsedSubObject(__ctrl1);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n            </td>\r\n            </tr>\r\n            </table>\r\n        "));

            return __ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control10(System.Web.UI.WebControls.TableItemStyle __ctrl) {

            __ctrl.BackColor = global::System.Drawing.SystemColors.ActiveBorder;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control11(System.Web.UI.WebControls.TableItemStyle __ctrl) {

            __ctrl.BackColor = global::System.Drawing.Color.White;
        }
        
        /// <summary>
        /// Same settings as the schedule grid, applied to lstResourceWork, with its own pair of
        /// header and row style builders.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.GridView __BuildControllstResourceWork() {
            global::System.Web.UI.WebControls.GridView __ctrl;
            __ctrl = new global::System.Web.UI.WebControls.GridView();

            this.lstResourceWork = __ctrl;
            __ctrl.ApplyStyleSheetSkin(this.Page);
            __ctrl.ID = "lstResourceWork";
            __ctrl.BorderColor = global::System.Drawing.Color.Black;
            __ctrl.Font.Size = System.Web.UI.WebControls.FontUnit.XXSmall;
            __ctrl.GridLines = System.Web.UI.WebControls.GridLines.Vertical;
            __ctrl.Height = new System.Web.UI.WebControls.Unit(100D, System.Web.UI.WebControls.UnitType.Percentage);
            __ctrl.Width = new System.Web.UI.WebControls.Unit(100D, System.Web.UI.WebControls.UnitType.Percentage);
            this.__BuildControl__control10(__ctrl.HeaderStyle);
            this.__BuildControl__control11(__ctrl.RowStyle);
            return __ctrl;
        }
        
        /// <summary>
        /// Second view, index 1. It uses the same one-cell table wrapper as the schedule view,
        /// around the work grid.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.View __BuildControltabResourceWork() {
            global::System.Web.UI.WebControls.View __ctrl;
            __ctrl = new global::System.Web.UI.WebControls.View();

            this.tabResourceWork = __ctrl;
            __ctrl.ID = "tabResourceWork";
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));

            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n            <table style=\"width:100%;height:100%\">\r\n            <tr>\r\n            <" +
                        "td style=\"width:100%;height:100%\">\r\n             "));

            global::System.Web.UI.WebControls.GridView __ctrl1 = this.__BuildControllstResourceWork();

            __parser.AddParsedSubObject(__ctrl1);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n            </td>\r\n            </tr>\r\n            </table>\r\n        "));

            return __ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control12(System.Web.UI.WebControls.TableItemStyle __ctrl) {

            __ctrl.BackColor = global::System.Drawing.SystemColors.ActiveBorder;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control13(System.Web.UI.WebControls.TableItemStyle __ctrl) {

            __ctrl.BackColor = global::System.Drawing.Color.White;
        }
        
        /// <summary>
        /// Same settings as the other two grids, applied to lstResourceCost.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.GridView __BuildControllstResourceCost() {
            global::System.Web.UI.WebControls.GridView __ctrl;
            __ctrl = new global::System.Web.UI.WebControls.GridView();

            this.lstResourceCost = __ctrl;
            __ctrl.ApplyStyleSheetSkin(this.Page);
            __ctrl.ID = "lstResourceCost";
            __ctrl.BorderColor = global::System.Drawing.Color.Black;
            __ctrl.Font.Size = System.Web.UI.WebControls.FontUnit.XXSmall;
            __ctrl.GridLines = System.Web.UI.WebControls.GridLines.Vertical;
            __ctrl.Height = new System.Web.UI.WebControls.Unit(100D, System.Web.UI.WebControls.UnitType.Percentage);
            __ctrl.Width = new System.Web.UI.WebControls.Unit(100D, System.Web.UI.WebControls.UnitType.Percentage);
            this.__BuildControl__control12(__ctrl.HeaderStyle);
            this.__BuildControl__control13(__ctrl.RowStyle);
            return __ctrl;
        }
        
        /// <summary>
        /// Third view, index 2. It uses the same table wrapper, around the cost grid.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.View __BuildControltabResourceCost() {
            global::System.Web.UI.WebControls.View __ctrl;
            __ctrl = new global::System.Web.UI.WebControls.View();

            this.tabResourceCost = __ctrl;
            __ctrl.ID = "tabResourceCost";
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));

            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n            <table style=\"width:100%;height:100%\">\r\n            <tr>\r\n            <" +
                        "td style=\"width:100%;height:100%\">\r\n             "));

            global::System.Web.UI.WebControls.GridView __ctrl1 = this.__BuildControllstResourceCost();

            __parser.AddParsedSubObject(__ctrl1);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n            </td>\r\n            </tr>\r\n            </table>\r\n        "));

            return __ctrl;
        }
        
        /// <summary>
        /// Fourth view, index 3. It holds only an empty full-size table as one literal and has no
        /// server controls, so there is nothing in it to bind or fill.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.View __BuildControltabNotes() {
            global::System.Web.UI.WebControls.View __ctrl;
            __ctrl = new global::System.Web.UI.WebControls.View();

            this.tabNotes = __ctrl;
            __ctrl.ID = "tabNotes";
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));

            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n            <table style=\"width:100%;height:100%\">\r\n            <tr>\r\n            <" +
                        "td style=\"width:100%;height:100%\">\r\n             \r\n            </td>\r\n" +
                        "            </tr>\r\n            </table>\r\n        "));

            return __ctrl;
        }
        
        /// <summary>
        /// Fifth view, index 4. Like the notes view, it is a single literal with an empty table
        /// cell and no server controls.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.View __BuildControltabObjects() {
            global::System.Web.UI.WebControls.View __ctrl;
            __ctrl = new global::System.Web.UI.WebControls.View();

            this.tabObjects = __ctrl;
            __ctrl.ID = "tabObjects";
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));

            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n            <table style=\"width:100%;height:100%\">\r\n            <tr>\r\n            <" +
                        "td style=\"width:100%;height:100%\">\r\n            </td>\r\n            </tr>\r" +
                        "\n            </table>\r\n        "));

            return __ctrl;
        }
        
        /// <summary>
        /// The MultiView renders only its active view. Views get their indices from the order they
        /// are added: schedule 0, work 1, cost 2, notes 3, objects 4.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.MultiView __BuildControltabBottomPanel() {
            global::System.Web.UI.WebControls.MultiView __ctrl;
            __ctrl = new global::System.Web.UI.WebControls.MultiView();

            this.tabBottomPanel = __ctrl;
            __ctrl.ID = "tabBottomPanel";
            // Set before any view is added. MultiView keeps this index until its views exist, so
            // the schedule view is active on first render.
            __ctrl.ActiveViewIndex = 0;
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));

            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n        "));

            global::System.Web.UI.WebControls.View __ctrl1 = this.__BuildControltabResourceSchedule();

            __parser.AddParsedSubObject(__ctrl1);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n        "));

            global::System.Web.UI.WebControls.View __ctrl2 = this.__BuildControltabResourceWork();

            __parser.AddParsedSubObject(__ctrl2);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n        "));

            global::System.Web.UI.WebControls.View __ctrl3 = this.__BuildControltabResourceCost();

            __parser.AddParsedSubObject(__ctrl3);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n        "));

            global::System.Web.UI.WebControls.View __ctrl4 = this.__BuildControltabNotes();

            __parser.AddParsedSubObject(__ctrl4);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n        "));

            global::System.Web.UI.WebControls.View __ctrl5 = this.__BuildControltabObjects();

            __parser.AddParsedSubObject(__ctrl5);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n    "));

            return __ctrl;
        }
        
        /// <summary>
        /// The lists panel spans the full width and holds the MultiView as its only control. It
        /// sets no height of its own.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Panel __BuildControlpnlListsPanel() {
            global::System.Web.UI.WebControls.Panel __ctrl;
            __ctrl = new global::System.Web.UI.WebControls.Panel();

            this.pnlListsPanel = __ctrl;
            __ctrl.ApplyStyleSheetSkin(this.Page);
            __ctrl.ID = "pnlListsPanel";
            __ctrl.Width = new System.Web.UI.WebControls.Unit(100D, System.Web.UI.WebControls.UnitType.Percentage);
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));

            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n    "));

            global::System.Web.UI.WebControls.MultiView __ctrl1 = this.__BuildControltabBottomPanel();

            __parser.AddParsedSubObject(__ctrl1);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n    "));

            return __ctrl;
        }
        
        /// <summary>
        /// The outermost panel fills both dimensions of its container. The menu panel is added
        /// before the lists panel, so the drop-down renders above the grids.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Panel __BuildControlpnlBottomPanel() {
            global::System.Web.UI.WebControls.Panel __ctrl;
            __ctrl = new global::System.Web.UI.WebControls.Panel();

            this.pnlBottomPanel = __ctrl;
            __ctrl.ApplyStyleSheetSkin(this.Page);
            __ctrl.ID = "pnlBottomPanel";
            __ctrl.Height = new System.Web.UI.WebControls.Unit(100D, System.Web.UI.WebControls.UnitType.Percentage);
            __ctrl.Width = new System.Web.UI.WebControls.Unit(100D, System.Web.UI.WebControls.UnitType.Percentage);
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));

            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n    "));

            global::System.Web.UI.WebControls.Panel __ctrl1 = this.__BuildControlpnlMenuPanel();

            __parser.AddParsedSubObject(__ctrl1);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n    "));

            global::System.Web.UI.WebControls.Panel __ctrl2 = this.__BuildControlpnlListsPanel();

            __parser.AddParsedSubObject(__ctrl2);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n    "));

            return __ctrl;
        }
        
        /// <summary>
        /// Adds the outer panel as this control's single child. Everything else hangs below it
        /// through the nested builders.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlTree(global::ASP.utils_resourceformbottompanel_ascx __ctrl) {

            global::System.Web.UI.WebControls.Panel __ctrl1 = this.__BuildControlpnlBottomPanel();
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));

            __parser.AddParsedSubObject(__ctrl1);
        }
        
        /// <summary>
        /// The order matters. The base initialization runs first, the shared string resource is
        /// attached next, and the control tree is built last. As a result, the inherited control
        /// fields are filled once FrameworkInitialize returns, before the page lifecycle goes
        /// further.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(global::ASP.utils_resourceformbottompanel_ascx.__stringResource, 0);
            this.__BuildControlTree(this);
        }
    }
}

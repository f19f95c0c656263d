/*
 * Builds and renders an assignment information page as a three-tab form (General, Tracking, Notes)
 * of labelled text boxes, with a hidden text box and an OK button below. The constructor fills two
 * static members once per type: the page's string resource and its wrapped file dependencies.
 * FrameworkInitialize then points the page at that resource, builds the control tree and turns on
 * request validation. __BuildControlTree hangs a single HtmlForm off the page, and
 * __BuildControlfrmAssignmentInformation fills it in strict markup order, calling one builder per
 * control that also stores the control in a base-class field. __Render__control1 writes the
 * surrounding HTML document and renders that form inside it.
 */
namespace ASP {
    using System.Runtime.CompilerServices;
    using System.Web;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    
    
    /// <summary>
    /// Page class for AssignmentInformation.aspx. It builds the three-tab layout of labelled text
    /// boxes on top of Velvario.Web.AssignmentInformation, which declares the control fields
    /// assigned here.
    /// </summary>
    [CompilerGlobalScopeAttribute()]
    public class assignmentinformation_aspx : Velvario.Web.AssignmentInformation, System.Web.IHttpHandler {
        
        /// <summary>
        /// Set by the first constructor after both statics below are filled; later instances see
        /// true and skip the resource read and dependency wrapping.
        /// </summary>
        private static bool __initialized;
        
        /// <summary>
        /// String resource shared by every instance of the page. FrameworkInitialize passes it to
        /// SetStringResourcePointer, and the CreateResourceBasedLiteralControl and
        /// WriteUTF8ResourceString calls read slices of it by offset and length, so it must be
        /// loaded before any of those run.
        /// </summary>
        private static object __stringResource;
        
        /// <summary>
        /// Wrapped form of the two paths listed in the constructor; FrameworkInitialize registers
        /// it on every instance so the page depends on both the markup file and its code file.
        /// </summary>
        private static object __fileDependencies;

        /// <summary>
        /// Runs per instance: the virtual path and script timeout are set every time, while the
        /// shared statics are filled only while __initialized is still false.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public assignmentinformation_aspx() {
            string[] dependencies;
            // Assigned before anything else so the page knows its own app-relative location on
            // every construction, not just the first.
            this.AppRelativeVirtualPath = "~/AssignmentInformation.aspx";
            if (((assignmentinformation_aspx.__initialized == false) 
                        == true)) {
                // Loaded first inside the one-time block because FrameworkInitialize hands this
                // value to SetStringResourcePointer, and the form builder and render method read
                // markup from it.
                assignmentinformation_aspx.__stringResource = this.ReadStringResource();
                // Exactly two entries: the .aspx markup file and its .aspx.cs code file.
                dependencies = new string[2];
                dependencies[0] = "~/AssignmentInformation.aspx";
                dependencies[1] = "~/AssignmentInformation.aspx.cs";
                assignmentinformation_aspx.__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                // Raised only after both statics hold values, so a later instance that skips this
                // block still finds them filled.
                assignmentinformation_aspx.__initialized = true;
            }
            // Outside the one-time block, so the timeout is applied on each construction, not
            // inherited from the first.
            this.Server.ScriptTimeout = 30000000;
        }

        /// <summary>
        /// Creates the caption of the first tab, stores it in lblTabGeneral so the base page can
        /// reach it, and returns it for the form builder to place inside the tab1 div.
        /// ApplyStyleSheetSkin runs before ID and Text so values set afterwards take precedence
        /// over any stylesheet-theme skin. The unselectable attribute keeps the caption text from
        /// being highlighted when the tab is clicked in browsers that honour it.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label __BuildControllblTabGeneral() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblTabGeneral = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblTabGeneral";
            @__ctrl.Text = "General";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("unselectable", "on");
            return @__ctrl;
        }
        
        /// <summary>
        /// Caption of the second tab, built the same way as lblTabGeneral; the form builder puts it
        /// in the tab2 div, whose onclick passes 2 to SelectTab.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label __BuildControllblTabTracking() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblTabTracking = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblTabTracking";
            @__ctrl.Text = "Tracking";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("unselectable", "on");
            return @__ctrl;
        }

        /// <summary>
        /// Caption of the third tab, placed in the tab3 div. It is the last control of the tab
        /// strip; the markup after it, up to the first General-tab label, comes from the string
        /// resource.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label __BuildControllblTabNotes() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblTabNotes = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblTabNotes";
            @__ctrl.Text = "Notes";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("unselectable", "on");
            return @__ctrl;
        }
        
        /// <summary>
        /// First label of the General tab. lblTaskT and lblTaskN carry the same "Task:" text on the
        /// other tabs, so only the field and ID tell the three apart.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label __BuildControllblTask() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblTask = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblTask";
            @__ctrl.Text = "Task:";
            return @__ctrl;
        }

        /// <summary>
        /// General-tab task box, fixed at 320 pixels because it sits in a cell spanning three
        /// columns; txtResource uses the same width so the two full-width rows line up.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox __BuildControltxtTask() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtTask = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtTask";
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Pixel(320);
            return @__ctrl;
        }
        
        /// <summary>
        /// Label for the second full-width row of the General tab.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label __BuildControllblResource() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblResource = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblResource";
            @__ctrl.Text = "Resource:";
            return @__ctrl;
        }
        
        /// <summary>
        /// Same 320-pixel width as txtTask, matching the other three-column cell.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox __BuildControltxtResource() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtResource = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtResource";
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Pixel(320);
            return @__ctrl;
        }
        
        /// <summary>
        /// Left-hand label of the first two-column row on the General tab, paired with Units on the
        /// right.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label __BuildControllblWork() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblWork = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblWork";
            @__ctrl.Text = "Work:";
            return @__ctrl;
        }
        
        /// <summary>
        /// No width is set, so its size comes from the skin or the browser default, unlike the
        /// full-width task and resource boxes.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox __BuildControltxtWork() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtWork = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtWork";
            return @__ctrl;
        }
        
        /// <summary>
        /// Right-hand label of the Work row.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label __BuildControllblUnits() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblUnits = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblUnits";
            @__ctrl.Text = "Units:";
            return @__ctrl;
        }
        
        /// <summary>
        /// Right-hand box of the Work row; like the other paired boxes it has no explicit width.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox __BuildControltxtUnits() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtUnits = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtUnits";
            return @__ctrl;
        }
        
        /// <summary>
        /// Label of the only General-tab row with a single field; the form builder follows its box
        /// with two empty cells to keep the four-column grid.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label __BuildControllblContour() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblContour = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblContour";
            @__ctrl.Text = "Work contour:";
            return @__ctrl;
        }
        
        /// <summary>
        /// Box for the single-field contour row.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox __BuildControltxtContour() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtContour = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtContour";
            return @__ctrl;
        }

        /// <summary>
        /// Left-hand label of the row paired with Booking type.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label __BuildControllblStart() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblStart = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblStart";
            @__ctrl.Text = "Start:";
            return @__ctrl;
        }
        
        /// <summary>
        /// Left-hand box of the Start row.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox __BuildControltxtStart() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtStart = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtStart";
            return @__ctrl;
        }
        
        /// <summary>
        /// Right-hand label of the Start row.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label __BuildControllblBooking() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblBooking = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblBooking";
            @__ctrl.Text = "Booking type:";
            return @__ctrl;
        }
        
        /// <summary>
        /// Right-hand box of the Start row.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox __BuildControltxtBooking() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtBooking = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtBooking";
            return @__ctrl;
        }
        
        /// <summary>
        /// Left-hand label of the row paired with Cost.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label __BuildControllblFinish() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblFinish = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblFinish";
            @__ctrl.Text = "Finish:";
            return @__ctrl;
        }
        
        /// <summary>
        /// Left-hand box of the Finish row.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox __BuildControltxtFinish() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtFinish = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtFinish";
            return @__ctrl;
        }
        
        /// <summary>
        /// Right-hand label of the Finish row.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label __BuildControllblCost() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblCost = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblCost";
            @__ctrl.Text = "Cost:";
            return @__ctrl;
        }
        
        /// <summary>
        /// Right-hand box of the Finish row.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox __BuildControltxtCost() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtCost = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtCost";
            return @__ctrl;
        }
        
        /// <summary>
        /// Left-hand label of the last General-tab row, paired with the owner field.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label __BuildControllblRate() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblRate = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblRate";
            @__ctrl.Text = "Cost rate table:";
            return @__ctrl;
        }
        
        /// <summary>
        /// Left-hand box of the last General-tab row.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox __BuildControltxtRate() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtRate = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtRate";
            return @__ctrl;
        }
        
        /// <summary>
        /// Right-hand label of the last General-tab row.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label __BuildControllblOwner() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblOwner = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblOwner";
            @__ctrl.Text = "Assignment Owner:";
            return @__ctrl;
        }
        
        /// <summary>
        /// Last control of the General tab; the markup that closes this tab and opens the Tracking
        /// tab follows it from the string resource.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox __BuildControltxtOwner() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtOwner = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtOwner";
            return @__ctrl;
        }
        
        /// <summary>
        /// First label of the Tracking tab. The T suffix gives this tab its own fields, so the base
        /// page can fill lblTaskT and txtTaskT independently of the General-tab pair.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label __BuildControllblTaskT() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblTaskT = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblTaskT";
            @__ctrl.Text = "Task:";
            return @__ctrl;
        }
        
        /// <summary>
        /// Tracking-tab task box, 320 pixels wide for its three-column cell, matching txtTask and
        /// txtTaskN.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox __BuildControltxtTaskT() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtTaskT = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtTaskT";
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Pixel(320);
            return @__ctrl;
        }
        
        /// <summary>
        /// Label for the Tracking tab's second full-width row.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label __BuildControllblResourceT() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblResourceT = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblResourceT";
            @__ctrl.Text = "Resource:";
            return @__ctrl;
        }
        
        /// <summary>
        /// Tracking-tab resource box, same 320-pixel width as the other resource boxes.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox __BuildControltxtResourceT() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtResourceT = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtResourceT";
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Pixel(320);
            return @__ctrl;
        }
        
        /// <summary>
        /// Left-hand label of the first paired row on the Tracking tab.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label __BuildControllblWorkT() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblWorkT = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblWorkT";
            @__ctrl.Text = "Work:";
            return @__ctrl;
        }
        
        /// <summary>
        /// Left-hand box of the Tracking tab's work row.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox __BuildControltxtWorkT() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtWorkT = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtWorkT";
            return @__ctrl;
        }
        
        /// <summary>
        /// Right-hand label of the Tracking tab's work row.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label __BuildControllblPercent() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblPercent = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblPercent";
            @__ctrl.Text = "% Work complete:";
            return @__ctrl;
        }
        
        /// <summary>
        /// Right-hand box of the work row; any range for the value is left to the code that fills
        /// or reads it.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox __BuildControltxtPercent() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtPercent = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtPercent";
            return @__ctrl;
        }
        
        /// <summary>
        /// Left-hand label of the row paired with Remaining work.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label __BuildControllblActual() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblActual = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblActual";
            @__ctrl.Text = "Actual work:";
            return @__ctrl;
        }
        
        /// <summary>
        /// Left-hand box of the Actual work row.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox __BuildControltxtActual() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtActual = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtActual";
            return @__ctrl;
        }
        
        /// <summary>
        /// Right-hand label of the Actual work row.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label __BuildControllblRemaining() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblRemaining = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblRemaining";
            @__ctrl.Text = "Remaining work:";
            return @__ctrl;
        }
        
        /// <summary>
        /// Right-hand box of the Actual work row.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox __BuildControltxtRemaining() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtRemaining = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtRemaining";
            return @__ctrl;
        }

        /// <summary>
        /// Label of a single-field row; the form builder pads its box with two empty cells.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label __BuildControllblAStart() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblAStart = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblAStart";
            @__ctrl.Text = "Actual start:";
            return @__ctrl;
        }
        
        /// <summary>
        /// Box for the actual start row.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox __BuildControltxtAStart() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtAStart = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtAStart";
            return @__ctrl;
        }
        
        /// <summary>
        /// Label of the second single-field row on the Tracking tab, also padded with two empty
        /// cells.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label __BuildControllblAFinish() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblAFinish = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblAFinish";
            @__ctrl.Text = "Actual finish:";
            return @__ctrl;
        }
        
        /// <summary>
        /// Box for the actual finish row.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox __BuildControltxtAFinish() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtAFinish = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtAFinish";
            return @__ctrl;
        }
        
        /// <summary>
        /// Left-hand label of the last Tracking-tab row, paired with a second cost rate table
        /// field.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label __BuildControllblACost() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblACost = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblACost";
            @__ctrl.Text = "Actual cost:";
            return @__ctrl;
        }
        
        /// <summary>
        /// Left-hand box of the last Tracking-tab row.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox __BuildControltxtACost() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtACost = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtACost";
            return @__ctrl;
        }
        
        /// <summary>
        /// Right-hand label of the last Tracking-tab row; its caption repeats lblRate's, but it is
        /// a separate field.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label __BuildControllblRateT() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblRateT = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblRateT";
            @__ctrl.Text = "Cost rate table:";
            return @__ctrl;
        }
        
        /// <summary>
        /// Last control of the Tracking tab; the markup after it, which opens the Notes tab's
        /// table, comes from the string resource.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox __BuildControltxtRateT() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtRateT = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtRateT";
            return @__ctrl;
        }
        
        /// <summary>
        /// First label of the Notes tab, the third "Task:" caption on the page, with its own
        /// N-suffixed field.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label __BuildControllblTaskN() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblTaskN = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblTaskN";
            @__ctrl.Text = "Task:";
            return @__ctrl;
        }
        
        /// <summary>
        /// Notes-tab task box, 320 pixels wide like the other task boxes.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox __BuildControltxtTaskN() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtTaskN = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtTaskN";
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Pixel(320);
            return @__ctrl;
        }
        
        /// <summary>
        /// Label of the Notes tab's second and last table row.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label __BuildControllblResourceN() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblResourceN = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblResourceN";
            @__ctrl.Text = "Resource:";
            return @__ctrl;
        }
        
        /// <summary>
        /// Notes-tab resource box, 320 pixels wide; the table is closed straight after this
        /// control.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox __BuildControltxtResourceN() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtResourceN = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtResourceN";
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Pixel(320);
            return @__ctrl;
        }
        
        /// <summary>
        /// Caption placed outside the table, in a 10-pixel-high indented div above the notes box.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label __BuildControllblNotes() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblNotes = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblNotes";
            @__ctrl.Text = "Notes:";
            return @__ctrl;
        }
        
        /// <summary>
        /// Renders as a multi-line, read-only box. The inline style of 140 pixels high and full
        /// width matches the 140-pixel padded div the form builder wraps it in, so changing one
        /// means changing the other.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox __BuildControltxtNotes() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtNotes = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtNotes";
            @__ctrl.TextMode = System.Web.UI.WebControls.TextBoxMode.MultiLine;
            @__ctrl.ReadOnly = true;
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "height:140px; width:100%;");
            return @__ctrl;
        }
        
        /// <summary>
        /// Kept out of view by an inline display:none style, but it still renders as a form field
        /// and posts back with the form. It shares the bottom bar with the OK button.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox __BuildControltxtTab() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtTab = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtTab";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "display:none;");
            return @__ctrl;
        }
        
        /// <summary>
        /// 80-pixel OK button. OnClientClick puts the window.close() script on its client-side
        /// click, so the browser runs it when the button is pressed.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Button __BuildControlbtnOK() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.btnOK = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnOK";
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Pixel(80);
            @__ctrl.Text = "OK";
            @__ctrl.OnClientClick = "javascript:window.close();";
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the page's only form and fills it in document order: the tab strip, the three tab
        /// bodies, the notes area, then the bottom bar. Literal markup and controls alternate, and
        /// each literal opens or closes the table cells its neighbouring control sits in, so
        /// moving, adding or removing a control means editing the literals on both sides of it.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControlfrmAssignmentInformation() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.frmAssignmentInformation = @__ctrl;
            @__ctrl.ID = "frmAssignmentInformation";
            // The form posts back to the page, so the text boxes' values, including the hidden
            // txtTab, travel with each submit.
            @__ctrl.Method = "post";

            // Children are added through the parser interface, in the same order they will render.
            global::System.Web.UI.IParserAccessor __parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));

            // Opens the outer div with the font settings and the tab strip. Each tab div calls
            // SelectTab with its own number: 1 for General, 2 for Tracking, 3 for Notes.
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\t\t\t<div style=\"font-family:Microsoft Sans Serif; font-size:9pt;\">\r\n\t\t\t " +
                        "   <div id=\"tabs\" align=\"left\" style=\"height:22px; width:100%;\">\r\n\t\t\t      " +
                        "  <div id=\"tab1\" class=\"TabButton\" onclick=\"SelectTab(1)\">"));
            // Each builder both returns the control and sets its base-class field, so by the time
            // the form is built every named field is filled.
            System.Web.UI.WebControls.Label __ctrl1 = this.__BuildControllblTabGeneral();
            __parser.AddParsedSubObject(__ctrl1);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</div>\r\n\t\t\t      "  +
                        "  <div id=\"tab2\" class=\"TabButton\" onclick=\"SelectTab(2)\">"));
            System.Web.UI.WebControls.Label __ctrl2 = this.__BuildControllblTabTracking();
            __parser.AddParsedSubObject(__ctrl2);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</div>\r\n\t\t\t      "  +
                        "  <div id=\"tab3\" class=\"TabButton\" onclick=\"SelectTab(3)\">"));
            System.Web.UI.WebControls.Label __ctrl3 = this.__BuildControllblTabNotes();
            __parser.AddParsedSubObject(__ctrl3);
            // The markup between the tab strip and the first General-tab label is a slice of the
            // shared string resource, not an inline literal, which is why the string resource must
            // be set before this method runs.
            __parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(168634, 605, true));
            System.Web.UI.WebControls.Label __ctrl4 = this.__BuildControllblTask();
            __parser.AddParsedSubObject(__ctrl4);
            // The literal after each label closes the label's cell and opens the next; colspan 3
            // gives the task and resource boxes the whole width of the four-column row.
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n\t\t        <td colspan=\"3\">"));
            System.Web.UI.WebControls.TextBox __ctrl5 = this.__BuildControltxtTask();
            __parser.AddParsedSubObject(__ctrl5);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n\t\t        </tr>\r\n\t\t        <tr>\r\n\t\t        <td>"));
            System.Web.UI.WebControls.Label __ctrl6 = this.__BuildControllblResource();
            __parser.AddParsedSubObject(__ctrl6);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n\t\t        <td colspan=\"3\">"));
            System.Web.UI.WebControls.TextBox __ctrl7 = this.__BuildControltxtResource();
            __parser.AddParsedSubObject(__ctrl7);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n\t\t        </tr> \r\n\t\t        <tr>\r\n\t\t        <td>"));
            System.Web.UI.WebControls.Label __ctrl8 = this.__BuildControllblWork();
            __parser.AddParsedSubObject(__ctrl8);
            // Paired rows use four plain cells: label, box, label, box.
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n\t\t        <td>"));
            System.Web.UI.WebControls.TextBox __ctrl9 = this.__BuildControltxtWork();
            __parser.AddParsedSubObject(__ctrl9);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n\t\t        <td>"));
            System.Web.UI.WebControls.Label __ctrl10 = this.__BuildControllblUnits();
            __parser.AddParsedSubObject(__ctrl10);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n\t\t        <td>"));
            System.Web.UI.WebControls.TextBox __ctrl11 = this.__BuildControltxtUnits();
            __parser.AddParsedSubObject(__ctrl11);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n\t\t        </tr>\r\n\t\t        <tr>\r\n\t\t        <td>"));
            System.Web.UI.WebControls.Label __ctrl12 = this.__BuildControllblContour();
            __parser.AddParsedSubObject(__ctrl12);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n\t\t        <td>"));
            System.Web.UI.WebControls.TextBox __ctrl13 = this.__BuildControltxtContour();
            __parser.AddParsedSubObject(__ctrl13);
            // The contour row has one field, so two empty cells fill out the four columns before
            // the next row opens.
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n\t\t        <td></td>\r\n\t\t        <td></td>\r\n\t\t        </tr>\r\n\t\t   " +
                        "     <tr>\r\n\t\t        <td>"));
            System.Web.UI.WebControls.Label __ctrl14 = this.__BuildControllblStart();
            __parser.AddParsedSubObject(__ctrl14);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n\t\t        <td>"));
            System.Web.UI.WebControls.TextBox __ctrl15 = this.__BuildControltxtStart();
            __parser.AddParsedSubObject(__ctrl15);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n\t\t        <td>"));
            System.Web.UI.WebControls.Label __ctrl16 = this.__BuildControllblBooking();
            __parser.AddParsedSubObject(__ctrl16);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n\t\t        <td>"));
            System.Web.UI.WebControls.TextBox __ctrl17 = this.__BuildControltxtBooking();
            __parser.AddParsedSubObject(__ctrl17);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n\t\t        </tr>\r\n\t\t        <tr>\r\n\t\t        <td>"));
            System.Web.UI.WebControls.Label __ctrl18 = this.__BuildControllblFinish();
            __parser.AddParsedSubObject(__ctrl18);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n\t\t        <td>"));
            System.Web.UI.WebControls.TextBox __ctrl19 = this.__BuildControltxtFinish();
            __parser.AddParsedSubObject(__ctrl19);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n\t\t        <td>"));
            System.Web.UI.WebControls.Label __ctrl20 = this.__BuildControllblCost();
            __parser.AddParsedSubObject(__ctrl20);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n\t\t        <td>"));
            System.Web.UI.WebControls.TextBox __ctrl21 = this.__BuildControltxtCost();
            __parser.AddParsedSubObject(__ctrl21);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n\t\t        </tr>\r\n\t\t        <tr>\r\n\t\t        <td>"));
            System.Web.UI.WebControls.Label __ctrl22 = this.__BuildControllblRate();
            __parser.AddParsedSubObject(__ctrl22);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n\t\t        <td>"));
            System.Web.UI.WebControls.TextBox __ctrl23 = this.__BuildControltxtRate();
            __parser.AddParsedSubObject(__ctrl23);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n\t\t        <td>"));
            System.Web.UI.WebControls.Label __ctrl24 = this.__BuildControllblOwner();
            __parser.AddParsedSubObject(__ctrl24);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n\t\t        <td>"));
            System.Web.UI.WebControls.TextBox __ctrl25 = this.__BuildControltxtOwner();
            __parser.AddParsedSubObject(__ctrl25);
            // A second resource slice separates the last General-tab control from the Tracking
            // tab's first label.
            __parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(169239, 388, true));
            System.Web.UI.WebControls.Label __ctrl26 = this.__BuildControllblTaskT();
            __parser.AddParsedSubObject(__ctrl26);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n\t\t        <td colspan=\"3\">"));
            System.Web.UI.WebControls.TextBox __ctrl27 = this.__BuildControltxtTaskT();
            __parser.AddParsedSubObject(__ctrl27);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n\t\t        </tr>\r\n\t\t        <tr>\r\n\t\t        <td>"));
            System.Web.UI.WebControls.Label __ctrl28 = this.__BuildControllblResourceT();
            __parser.AddParsedSubObject(__ctrl28);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n\t\t        <td colspan=\"3\">"));
            System.Web.UI.WebControls.TextBox __ctrl29 = this.__BuildControltxtResourceT();
            __parser.AddParsedSubObject(__ctrl29);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n\t\t        </tr> \r\n\t\t        <tr>\r\n\t\t        <td>"));
            System.Web.UI.WebControls.Label __ctrl30 = this.__BuildControllblWorkT();
            __parser.AddParsedSubObject(__ctrl30);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n\t\t        <td>"));
            System.Web.UI.WebControls.TextBox __ctrl31 = this.__BuildControltxtWorkT();
            __parser.AddParsedSubObject(__ctrl31);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n\t\t        <td>"));
            System.Web.UI.WebControls.Label __ctrl32 = this.__BuildControllblPercent();
            __parser.AddParsedSubObject(__ctrl32);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n\t\t        <td>"));
            System.Web.UI.WebControls.TextBox __ctrl33 = this.__BuildControltxtPercent();
            __parser.AddParsedSubObject(__ctrl33);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n\t\t        </tr>\r\n\t\t        <tr>\r\n\t\t        <td>"));
            System.Web.UI.WebControls.Label __ctrl34 = this.__BuildControllblActual();
            __parser.AddParsedSubObject(__ctrl34);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n\t\t        <td>"));
            System.Web.UI.WebControls.TextBox __ctrl35 = this.__BuildControltxtActual();
            __parser.AddParsedSubObject(__ctrl35);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n\t\t        <td>"));
            System.Web.UI.WebControls.Label __ctrl36 = this.__BuildControllblRemaining();
            __parser.AddParsedSubObject(__ctrl36);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n\t\t        <td>"));
            System.Web.UI.WebControls.TextBox __ctrl37 = this.__BuildControltxtRemaining();
            __parser.AddParsedSubObject(__ctrl37);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n\t\t        </tr>\r\n\t\t        <tr>\r\n\t\t        <td>"));
            System.Web.UI.WebControls.Label __ctrl38 = this.__BuildControllblAStart();
            __parser.AddParsedSubObject(__ctrl38);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n\t\t        <td>"));
            System.Web.UI.WebControls.TextBox __ctrl39 = this.__BuildControltxtAStart();
            __parser.AddParsedSubObject(__ctrl39);
            // Single-field row on the Tracking tab, padded with two empty cells like the contour
            // row.
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n\t\t        <td></td>\r\n\t\t        <td></td>\r\n\t\t        </tr>\r\n\t\t        <" +
                        "tr>\r\n\t\t        <td>"));
            System.Web.UI.WebControls.Label __ctrl40 = this.__BuildControllblAFinish();
            __parser.AddParsedSubObject(__ctrl40);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n\t\t        <td>"));
            System.Web.UI.WebControls.TextBox __ctrl41 = this.__BuildControltxtAFinish();
            __parser.AddParsedSubObject(__ctrl41);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n\t\t        <td></td>\r\n\t\t        <td></td>\r\n\t\t        </tr>\r\n\t\t        <" +
                        "tr>\r\n\t\t        <td>"));
            System.Web.UI.WebControls.Label __ctrl42 = this.__BuildControllblACost();
            __parser.AddParsedSubObject(__ctrl42);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n\t\t        <td>"));
            System.Web.UI.WebControls.TextBox __ctrl43 = this.__BuildControltxtACost();
            __parser.AddParsedSubObject(__ctrl43);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n\t\t        <td>"));
            System.Web.UI.WebControls.Label __ctrl44 = this.__BuildControllblRateT();
            __parser.AddParsedSubObject(__ctrl44);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n\t\t        <td>"));
            System.Web.UI.WebControls.TextBox __ctrl45 = this.__BuildControltxtRateT();
            __parser.AddParsedSubObject(__ctrl45);
            // A third resource slice sits between the Tracking tab's last box and the Notes tab's
            // first label.
            __parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(169627, 379, true));
            System.Web.UI.WebControls.Label __ctrl46 = this.__BuildControllblTaskN();
            __parser.AddParsedSubObject(__ctrl46);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n\t\t        <td colspan=\"3\">"));
            System.Web.UI.WebControls.TextBox __ctrl47 = this.__BuildControltxtTaskN();
            __parser.AddParsedSubObject(__ctrl47);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n\t\t        </tr>\r\n\t\t        <tr>\r\n\t\t        <td>"));
            System.Web.UI.WebControls.Label __ctrl48 = this.__BuildControllblResourceN();
            __parser.AddParsedSubObject(__ctrl48);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n\t\t        <td colspan=\"3\">"));
            System.Web.UI.WebControls.TextBox __ctrl49 = this.__BuildControltxtResourceN();
            __parser.AddParsedSubObject(__ctrl49);
            // Closes the Notes tab's table and opens the small indented div that holds the notes
            // caption.
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n\t\t        </tr> \r\n\t\t        </table>\r\n\t\t        \r\n\t\t     " +
                        "   <div style=\"height:10px; text-indent:10px;\">\r\n\t\t        "));
            System.Web.UI.WebControls.Label __ctrl50 = this.__BuildControllblNotes();
            __parser.AddParsedSubObject(__ctrl50);
            // The notes box sits in a 140-pixel div with 10 pixels of padding, matching the height
            // in txtNotes' own style.
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\t\t        </div>\r\n\t\t        \r\n\t\t      " +
                        "  <div style=\"height:140px; padding:10px;\">\r\n\t\t        \r\n\t\t        "));
            System.Web.UI.WebControls.TextBox __ctrl51 = this.__BuildControltxtNotes();
            __parser.AddParsedSubObject(__ctrl51);
            // Closes the tab body divs, adds a 5-pixel image spacer, and opens the right-aligned
            // bottom bar holding txtTab and the OK button.
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\t\t        \r\n\t\t        </div>\r\n\t\t        " +
                        "\r\n\t\t        </div>\r\n\t\t        \r\n\t\t\t</div>\r\n\t\t\t    " +
                        "\r\n\t\t\t    <img height=\"5\" src=\"Images/pix.gif\" width=\"1\">\r\n\t\t        " +
                        "<div style=\"height:28px; text-align:right;\">\r\n\t\t        "));
            System.Web.UI.WebControls.TextBox __ctrl52 = this.__BuildControltxtTab();
            __parser.AddParsedSubObject(__ctrl52);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\t\t\t\t\t\t\t"));
            System.Web.UI.WebControls.Button __ctrl53 = this.__BuildControlbtnOK();
            __parser.AddParsedSubObject(__ctrl53);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\t\t        </div>\r\n\t\t    </div>\r\n\t\t"));
            // Returns the filled form to __BuildControlTree, which adds it as the page's only
            // child.
            return @__ctrl;
        }
        
        /// <summary>
        /// Assembles the page: culture first, then the form as the page's sole child, then a render
        /// delegate. Because the form is the only child, __Render__control1 can reach it as
        /// Controls[0].
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControlTree(assignmentinformation_aspx @__ctrl) {
            // Called before any control exists, so the culture is in place while the builders run.
            this.InitializeCulture();
            System.Web.UI.HtmlControls.HtmlForm __ctrl1 = this.__BuildControlfrmAssignmentInformation();
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            __parser.AddParsedSubObject(__ctrl1);
            // Replaces the page's default child rendering with __Render__control1, so the form
            // appears only where that method renders it, wrapped in the document markup it writes.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Render__control1));
        }
        
        /// <summary>
        /// Writes the HTML document around the form: doctype, head, title, stylesheet link and
        /// script, then the form, then the closing body and html tags. parameterContainer is the
        /// page itself, whose only child is the form.
        /// </summary>
        private void __Render__control1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            __w.Write("\r\n<!DOCTYPE html public \"-//w3c//dtd html 4.0 transitional//en\" >\r\n<HTM" +
                    "L>\r\n\t<HEAD>\r\n\t\t<title>\r\n\t\t\t");
            // The page's Title is written as it stands inside the title element.
            __w.Write(this.Title);
            // Markup between the title and the theme path comes from the string resource, by
            // offset and length.
            this.WriteUTF8ResourceString(__w, 170006, 403, true);
            // The session value is written directly in front of the epc.css file name, so it acts
            // as the folder prefix of the stylesheet link.
            __w.Write(this.Session["sThemePath"]);
            __w.Write("epc.css\">\r\n\t\t<script type=\"text/javascript\">\r\n\t    var tabindex = ");
            // The TabIndex value becomes the initial value of the client-side tabindex variable in
            // the page script.
            __w.Write(this.TabIndex);
            // The rest of the script and the opening of the body come from a larger resource
            // slice.
            this.WriteUTF8ResourceString(__w, 170409, 1635, true);
            // Renders the form here; without this call the form and every control in it would be
            // missing from the output, because the render delegate replaced the default child
            // rendering.
            parameterContainer.Controls[0].RenderControl(__w);
            __w.Write("\r\n\t</body>\r\n</HTML>\r\n");
        }
        
        /// <summary>
        /// Sets up each page instance in a fixed order: resource pointer, control tree, file
        /// dependencies, request validation.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // Must precede __BuildControlTree, because the form builder's resource-based literals
            // read from this resource.
            this.SetStringResourcePointer(assignmentinformation_aspx.__stringResource, 0);
            // Builds the whole control tree and fills the base-class control fields before any
            // later page event can use them.
            this.__BuildControlTree(this);
            // Registers the two wrapped paths the first constructor stored.
            this.AddWrappedFileDependencies(assignmentinformation_aspx.__fileDependencies);
            // Turns on validation of request input such as form values, query string and cookies,
            // so their values are checked when they are read.
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// Returns a fixed value that ASP.NET uses to identify this page type, for example when
        /// matching view state to the page that created it.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            return -1753008410;
        }
        
        /// <summary>
        /// Handles the request through the base page's processing pipeline, which runs
        /// FrameworkInitialize, the page events and rendering.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}

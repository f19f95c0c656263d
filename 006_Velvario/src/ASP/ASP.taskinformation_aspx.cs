/*
 * Builds and renders a tabbed task-information page. The constructor fills three static fields
 * once, and FrameworkInitialize hands them to each page instance before it calls
 * __BuildControlTree. That method has __BuildControlfrmTaskInformation build the form, which calls
 * one small builder per label, text box, check box, button or table and adds each result, with
 * literal HTML in between, in page order. Every builder also stores its control in an inherited
 * field so code-behind can reach it. At render time __Render__control1 writes the head and script
 * around the form, which it renders as the page's first child control.
 */
#pragma warning disable 1591

namespace ASP
{
    
    
    /// <summary>
    /// Page class based on Velvario.Web.TaskInformation, which declares the control fields assigned
    /// below and the members TabIndex, TaskUniqueId and GetBackGroundColor used in rendering;
    /// implementing IHttpHandler lets the runtime send requests straight to ProcessRequest.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class taskinformation_aspx : global::Velvario.Web.TaskInformation, global::System.Web.IHttpHandler {
        
        /// <summary>
        /// Shared by every instance of this page; the first constructor to run sets it to true, and
        /// later constructors see true and skip reloading the two static fields below.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Holds the result of ReadStringResource; FrameworkInitialize passes it to
        /// SetStringResourcePointer so every CreateResourceBasedLiteralControl and
        /// WriteUTF8ResourceString offset in this class indexes into this one resource.
        /// </summary>
        private static object @__stringResource;
        
        /// <summary>
        /// Wrapped list of the page's two source paths, built once in the constructor and
        /// registered on each instance by AddWrappedFileDependencies in FrameworkInitialize.
        /// </summary>
        private static object @__fileDependencies;
        
        /// <summary>
        /// Sets the page's virtual path on every instance, loads the shared string resource and
        /// dependency list only for the first instance, and raises the script timeout; the statics
        /// must be filled before FrameworkInitialize runs, since it reads both of them.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public taskinformation_aspx() {
            string[] dependencies;
            // Set per instance, before the static block, so the path is in place for the
            // dependency wrapping and for anything that resolves app-relative URLs against this
            // page.
            this.AppRelativeVirtualPath = "~/TaskInformation.aspx";
            // One-time branch: on the first construction the flag is false, so both statics get
            // filled; every later instance finds true and reuses the same objects.
            if ((global::ASP.taskinformation_aspx.@__initialized == false)) {
                // Loads the resource whose slices later supply the long literal HTML runs and the
                // head and script text written during rendering.
                global::ASP.taskinformation_aspx.@__stringResource = this.ReadStringResource();
                // Two entries: the page markup and its code-behind, so a change to either file is
                // tracked as a change to this page.
                dependencies = new string[2];
                dependencies[0] = "~/TaskInformation.aspx";
                dependencies[1] = "~/TaskInformation.aspx.cs";
                // Stores the wrapped form of the paths, which is what AddWrappedFileDependencies
                // expects later.
                global::ASP.taskinformation_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                // Set only after both statics above are assigned, so an instance that sees true
                // finds the resource and dependencies already filled.
                global::ASP.taskinformation_aspx.@__initialized = true;
            }
            // ScriptTimeout is in seconds, so 30,000,000 allows about 347 days (30,000,000 /
            // 86,400 ≈ 347.2) before a request on this page is cut off; it is set again on every
            // construction.
            this.Server.ScriptTimeout = 30000000;
        }
        
        /// <summary>
        /// Creates the page's ScriptManager; EnablePageMethods lets client script call static page
        /// methods marked as web methods, and EnablePartialRendering allows partial-page updates
        /// through update panels.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.ScriptManager @__BuildControlPageScriptManager() {
            global::System.Web.UI.ScriptManager @__ctrl;
            @__ctrl = new global::System.Web.UI.ScriptManager();
            
            #line 2 "TaskInformation.aspx"
            // Stored in the inherited field before its properties are set, so the field and the
            // control placed in the tree are the same object.
            this.PageScriptManager = @__ctrl;
            
            #line default
            #line hidden
            // The ID given here is the one code-behind and client script see for this control; the
            // ScriptManager gets no skin applied, unlike the other controls built below.
            @__ctrl.ID = "PageScriptManager";
            @__ctrl.EnablePageMethods = true;
            @__ctrl.EnablePartialRendering = true;
            return @__ctrl;
        }
        
        /// <summary>
        /// Label inside the first tab button; the form builder places it in the div whose onclick
        /// calls SelectTab(1).
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Label @__BuildControllblTabGeneral() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            
            #line 4 "TaskInformation.aspx"
            this.lblTabGeneral = @__ctrl;
            
            #line default
            #line hidden
            // The stylesheet skin is applied before ID and Text are set, so these explicit values
            // override whatever the skin supplies for the same properties.
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblTabGeneral";
            // After the text is set, the attribute unselectable="on" is written as a raw HTML
            // attribute through IAttributeAccessor, because Label has no property for it; in
            // browsers that honor it, clicking the tab does not select its caption.
            @__ctrl.Text = "General";

            #line 4 "TaskInformation.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("unselectable", "on");

            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Caption for the second tab button, placed by the form builder inside the div whose
        /// onclick calls SelectTab(2); built the same way as the first tab label, skin first and
        /// then ID and text.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Label @__BuildControllblTabPredecessors() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            
            #line 5 "TaskInformation.aspx"
            this.lblTabPredecessors = @__ctrl;
            
            #line default
            #line hidden
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblTabPredecessors";
            // Same unselectable attribute as the other tab captions follows this text, so all six
            // tab buttons behave alike when clicked.
            @__ctrl.Text = "Predecessors";

            #line 5 "TaskInformation.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("unselectable", "on");

            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Caption for the third tab button (SelectTab(3)); its text "Resources" matches the
        /// resource list shown further down in the form.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Label @__BuildControllblTabResources() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            
            #line 6 "TaskInformation.aspx"
            this.lblTabResources = @__ctrl;
            
            #line default
            #line hidden
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblTabResources";
            @__ctrl.Text = "Resources";

            #line 6 "TaskInformation.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("unselectable", "on");

            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Caption for the fourth tab button (SelectTab(4)); the constrain, calendar, WBS and
        /// milestone fields follow later in the form.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Label @__BuildControllblTabAdvanced() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            
            #line 7 "TaskInformation.aspx"
            this.lblTabAdvanced = @__ctrl;
            
            #line default
            #line hidden
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblTabAdvanced";
            @__ctrl.Text = "Advanced";

            #line 7 "TaskInformation.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("unselectable", "on");

            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Caption for the fifth tab button (SelectTab(5)), whose content includes the multi-line
        /// notes box.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Label @__BuildControllblTabNotes() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            
            #line 8 "TaskInformation.aspx"
            this.lblTabNotes = @__ctrl;
            
            #line default
            #line hidden
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblTabNotes";
            @__ctrl.Text = "Notes";

            #line 8 "TaskInformation.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("unselectable", "on");

            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Caption for the sixth and last tab button (SelectTab(6)); its text equals lblCustom's,
        /// the heading above the custom-field table.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Label @__BuildControllblTabCustom() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            
            #line 9 "TaskInformation.aspx"
            this.lblTabCustom = @__ctrl;
            
            #line default
            #line hidden
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblTabCustom";
            // After this caption the unselectable attribute is set as on the other five; the form
            // builder then inserts a resource-based literal right after this label, before the
            // first field label.
            @__ctrl.Text = "Custom Fields";

            #line 9 "TaskInformation.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("unselectable", "on");

            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// First field label after the tab strip; the form follows it with a non-breaking space and
        /// then txtName, which sets the gap between label and box.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Label @__BuildControllblName() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            
            #line 12 "TaskInformation.aspx"
            this.lblName = @__ctrl;
            
            #line default
            #line hidden
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblName";
            @__ctrl.Text = "Name:";
            return @__ctrl;
        }
        
        /// <summary>
        /// Single-line name box; like every text box here it gets the skin first, then ID, then an
        /// explicit width.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.TextBox @__BuildControltxtName() {
            global::System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.TextBox();
            
            #line 13 "TaskInformation.aspx"
            this.txtName = @__ctrl;
            
            #line default
            #line hidden
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtName";
            // Unit(280D, Pixel) renders as width:280px, so this width overrides any width the skin
            // sets, because it is assigned after ApplyStyleSheetSkin.
            @__ctrl.Width = new global::System.Web.UI.WebControls.Unit(280D, global::System.Web.UI.WebControls.UnitType.Pixel);
            return @__ctrl;
        }
        
        /// <summary>
        /// Duration caption; its text already ends in a space, and the form adds a non-breaking
        /// space after it, so two spaces separate it from txtDuration.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Label @__BuildControllblDuration() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            
            #line 14 "TaskInformation.aspx"
            this.lblDuration = @__ctrl;
            
            #line default
            #line hidden
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblDuration";
            @__ctrl.Text = "Duration: ";
            return @__ctrl;
        }
        
        /// <summary>
        /// Duration box with no width set, so its width comes from the skin or the browser default,
        /// unlike the 280px name boxes.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.TextBox @__BuildControltxtDuration() {
            global::System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.TextBox();
            
            #line 15 "TaskInformation.aspx"
            this.txtDuration = @__ctrl;
            
            #line default
            #line hidden
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtDuration";
            return @__ctrl;
        }
        
        /// <summary>
        /// Check box placed right after txtDuration in the same table cell, separated by a
        /// non-breaking space; its Text becomes the label rendered next to the box.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.CheckBox @__BuildControlchkEstimated() {
            global::System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.CheckBox();
            
            #line 16 "TaskInformation.aspx"
            this.chkEstimated = @__ctrl;
            
            #line default
            #line hidden
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "chkEstimated";
            @__ctrl.Text = "Estimated";
            return @__ctrl;
        }
        
        /// <summary>
        /// Caption for the percent box; it starts a new table row, since the form closes the
        /// previous row just before it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Label @__BuildControllblPercent() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            
            #line 18 "TaskInformation.aspx"
            this.lblPercent = @__ctrl;
            
            #line default
            #line hidden
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblPercent";
            @__ctrl.Text = "Percent complete:";
            return @__ctrl;
        }
        
        /// <summary>
        /// Percent box given the same 280px width as txtName, so the two stack as equal-width boxes
        /// in the first column.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.TextBox @__BuildControltxtPercent() {
            global::System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.TextBox();
            
            #line 19 "TaskInformation.aspx"
            this.txtPercent = @__ctrl;
            
            #line default
            #line hidden
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtPercent";
            @__ctrl.Width = new global::System.Web.UI.WebControls.Unit(280D, global::System.Web.UI.WebControls.UnitType.Pixel);
            return @__ctrl;
        }
        
        /// <summary>
        /// Priority caption, sharing a row with the percent fields in the next cell.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Label @__BuildControllblPriority() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            
            #line 21 "TaskInformation.aspx"
            this.lblPriority = @__ctrl;
            
            #line default
            #line hidden
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblPriority";
            @__ctrl.Text = "Priority: ";
            return @__ctrl;
        }
        
        /// <summary>
        /// Priority box without an explicit width; its value is only a string here, with no parsing
        /// in this class.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.TextBox @__BuildControltxtPriority() {
            global::System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.TextBox();
            
            #line 22 "TaskInformation.aspx"
            this.txtPriority = @__ctrl;
            
            #line default
            #line hidden
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtPriority";
            return @__ctrl;
        }
        
        /// <summary>
        /// Heading that the form places just before a new table holding the start and finish
        /// fields.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Label @__BuildControllblDates() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            
            #line 26 "TaskInformation.aspx"
            this.lblDates = @__ctrl;
            
            #line default
            #line hidden
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblDates";
            @__ctrl.Text = "Dates";
            return @__ctrl;
        }
        
        /// <summary>
        /// Start caption, the first cell of the dates table row.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Label @__BuildControllblStart() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            
            #line 29 "TaskInformation.aspx"
            this.lblStart = @__ctrl;
            
            #line default
            #line hidden
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblStart";
            @__ctrl.Text = "Start:";
            return @__ctrl;
        }
        
        /// <summary>
        /// Start box; the form puts it in its own cell between lblStart and lblFinish.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.TextBox @__BuildControltxtStart() {
            global::System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.TextBox();
            
            #line 30 "TaskInformation.aspx"
            this.txtStart = @__ctrl;
            
            #line default
            #line hidden
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtStart";
            return @__ctrl;
        }
        
        /// <summary>
        /// Finish caption, third cell of the dates row.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Label @__BuildControllblFinish() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            
            #line 32 "TaskInformation.aspx"
            this.lblFinish = @__ctrl;
            
            #line default
            #line hidden
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblFinish";
            @__ctrl.Text = "Finish:";
            return @__ctrl;
        }
        
        /// <summary>
        /// Finish box; a resource-based literal follows it in the form, closing this part before
        /// chkHide.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.TextBox @__BuildControltxtFinish() {
            global::System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.TextBox();
            
            #line 33 "TaskInformation.aspx"
            this.txtFinish = @__ctrl;
            
            #line default
            #line hidden
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtFinish";
            return @__ctrl;
        }
        
        /// <summary>
        /// Check box followed in the form by a row break and then chkRollup.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.CheckBox @__BuildControlchkHide() {
            global::System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.CheckBox();
            
            #line 35 "TaskInformation.aspx"
            this.chkHide = @__ctrl;
            
            #line default
            #line hidden
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "chkHide";
            @__ctrl.Text = "Hide task bar";
            return @__ctrl;
        }
        
        /// <summary>
        /// Last control before the P-suffixed fields; a resource-based literal follows it in the
        /// form.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.CheckBox @__BuildControlchkRollup() {
            global::System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.CheckBox();
            
            #line 37 "TaskInformation.aspx"
            this.chkRollup = @__ctrl;
            
            #line default
            #line hidden
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "chkRollup";
            @__ctrl.Text = "Roll up Gantt bar to summary";
            return @__ctrl;
        }
        
        /// <summary>
        /// First of a P-suffixed name/duration/estimated set placed just before the predecessors
        /// list; it repeats the captions and layout of lblName, lblDuration and chkEstimated with
        /// distinct IDs, so each set needs its own field.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Label @__BuildControllblNameP() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            
            #line 41 "TaskInformation.aspx"
            this.lblNameP = @__ctrl;
            
            #line default
            #line hidden
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblNameP";
            @__ctrl.Text = "Name:";
            return @__ctrl;
        }
        
        /// <summary>
        /// P-suffixed name box, 280px wide like txtName; its distinct ID keeps it apart from
        /// txtName in code-behind and in posted form data.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.TextBox @__BuildControltxtNameP() {
            global::System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.TextBox();
            
            #line 42 "TaskInformation.aspx"
            this.txtNameP = @__ctrl;
            
            #line default
            #line hidden
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtNameP";
            @__ctrl.Width = new global::System.Web.UI.WebControls.Unit(280D, global::System.Web.UI.WebControls.UnitType.Pixel);
            return @__ctrl;
        }
        
        /// <summary>
        /// P-suffixed duration caption with the same trailing space as lblDuration.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Label @__BuildControllblDurationP() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            
            #line 44 "TaskInformation.aspx"
            this.lblDurationP = @__ctrl;
            
            #line default
            #line hidden
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblDurationP";
            @__ctrl.Text = "Duration: ";
            return @__ctrl;
        }
        
        /// <summary>
        /// P-suffixed duration box, left without an explicit width like txtDuration.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.TextBox @__BuildControltxtDurationP() {
            global::System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.TextBox();
            
            #line 45 "TaskInformation.aspx"
            this.txtDurationP = @__ctrl;
            
            #line default
            #line hidden
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtDurationP";
            return @__ctrl;
        }
        
        /// <summary>
        /// P-suffixed estimated check box; the form follows it by closing the table and opening the
        /// 10px header div for lblPredecessors.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.CheckBox @__BuildControlchkEstimatedP() {
            global::System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.CheckBox();
            
            #line 46 "TaskInformation.aspx"
            this.chkEstimatedP = @__ctrl;
            
            #line default
            #line hidden
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "chkEstimatedP";
            @__ctrl.Text = "Estimated";
            return @__ctrl;
        }
        
        /// <summary>
        /// Heading placed in a 10px-tall indented div directly above the scrolling box that holds
        /// tblPredeccesors.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Label @__BuildControllblPredecessors() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            
            #line 50 "TaskInformation.aspx"
            this.lblPredecessors = @__ctrl;
            
            #line default
            #line hidden
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblPredecessors";
            @__ctrl.Text = "Predecessors:";
            return @__ctrl;
        }
        
        /// <summary>
        /// First predecessor column header; the HeaderCell class styles it, and Unit(50D, Pixel)
        /// fixes it at 50px.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.TableHeaderCell @__BuildControltblID() {
            global::System.Web.UI.WebControls.TableHeaderCell @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.TableHeaderCell();
            
            #line 51 "TaskInformation.aspx"
            this.tblID = @__ctrl;
            
            #line default
            #line hidden
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.CssClass = "HeaderCell";
            @__ctrl.ID = "tblID";
            @__ctrl.Width = new global::System.Web.UI.WebControls.Unit(50D, global::System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.Text = "ID";
            return @__ctrl;
        }
        
        /// <summary>
        /// Task name column header with no width, so it takes the space the fixed columns leave:
        /// with 50 + 200 + 80 = 330px fixed, a 900px-wide table leaves 570px here.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.TableHeaderCell @__BuildControltblName() {
            global::System.Web.UI.WebControls.TableHeaderCell @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.TableHeaderCell();
            
            #line 52 "TaskInformation.aspx"
            this.tblName = @__ctrl;
            
            #line default
            #line hidden
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.CssClass = "HeaderCell";
            @__ctrl.ID = "tblName";
            @__ctrl.Text = "Task Name";
            return @__ctrl;
        }
        
        /// <summary>
        /// Type column header fixed at 200px.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.TableHeaderCell @__BuildControltblPType() {
            global::System.Web.UI.WebControls.TableHeaderCell @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.TableHeaderCell();
            
            #line 53 "TaskInformation.aspx"
            this.tblPType = @__ctrl;
            
            #line default
            #line hidden
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.CssClass = "HeaderCell";
            @__ctrl.ID = "tblPType";
            @__ctrl.Width = new global::System.Web.UI.WebControls.Unit(200D, global::System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.Text = "Type";
            return @__ctrl;
        }
        
        /// <summary>
        /// Lag column header fixed at 80px, the last of the four columns.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.TableHeaderCell @__BuildControltblLag() {
            global::System.Web.UI.WebControls.TableHeaderCell @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.TableHeaderCell();
            
            #line 54 "TaskInformation.aspx"
            this.tblLag = @__ctrl;
            
            #line default
            #line hidden
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.CssClass = "HeaderCell";
            @__ctrl.ID = "tblLag";
            @__ctrl.Width = new global::System.Web.UI.WebControls.Unit(80D, global::System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.Text = "Lag";
            return @__ctrl;
        }
        
        /// <summary>
        /// Fills the header row's cell collection; the Add order (ID, Task Name, Type, Lag) is the
        /// column order, so moving a call moves that column.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control4(global::System.Web.UI.WebControls.TableCellCollection @__ctrl) {
            global::System.Web.UI.WebControls.TableHeaderCell @__ctrl1;

            #line 51 "TaskInformation.aspx"
            @__ctrl1 = this.@__BuildControltblID();

            #line default
            #line hidden
            @__ctrl.Add(@__ctrl1);

            #line 52 "TaskInformation.aspx"
            @__ctrl1 = this.@__BuildControltblName();

            #line default
            #line hidden
            @__ctrl.Add(@__ctrl1);

            #line 53 "TaskInformation.aspx"
            @__ctrl1 = this.@__BuildControltblPType();

            #line default
            #line hidden
            @__ctrl.Add(@__ctrl1);

            #line 54 "TaskInformation.aspx"
            @__ctrl1 = this.@__BuildControltblLag();

            #line default
            #line hidden
            @__ctrl.Add(@__ctrl1);
        }
        
        /// <summary>
        /// Builds the predecessor table's header row: skin first, then its cells through
        /// __BuildControl__control4.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.TableHeaderRow @__BuildControl__control3() {
            global::System.Web.UI.WebControls.TableHeaderRow @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.TableHeaderRow();
            @__ctrl.ApplyStyleSheetSkin(this);
            this.@__BuildControl__control4(@__ctrl.Cells);
            return @__ctrl;
        }
        
        /// <summary>
        /// Adds the single header row to the table's Rows; this is the only row the table has when
        /// it is built.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control2(global::System.Web.UI.WebControls.TableRowCollection @__ctrl) {
            global::System.Web.UI.WebControls.TableHeaderRow @__ctrl1;

            #line 50 "TaskInformation.aspx"
            @__ctrl1 = this.@__BuildControl__control3();

            #line default
            #line hidden
            @__ctrl.Add(@__ctrl1);
        }
        
        /// <summary>
        /// Predecessor table: the style attribute sets width:100% so it fills the 200px-high
        /// scrolling div around it, and its rows come from __BuildControl__control2.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Table @__BuildControltblPredeccesors() {
            global::System.Web.UI.WebControls.Table @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Table();
            
            #line 50 "TaskInformation.aspx"
            this.tblPredeccesors = @__ctrl;
            
            #line default
            #line hidden
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "tblPredeccesors";

            #line 50 "TaskInformation.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width:100%;");

            #line default
            #line hidden
            // CellSpacing 0 renders cellspacing="0", so adjacent header cells sit flush with no
            // gap between them.
            @__ctrl.CellSpacing = 0;
            this.@__BuildControl__control2(@__ctrl.Rows);
            return @__ctrl;
        }
        
        /// <summary>
        /// R-suffixed copy of the name caption, placed just before the resources list, with its own
        /// ID and field.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Label @__BuildControllblNameR() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            
            #line 58 "TaskInformation.aspx"
            this.lblNameR = @__ctrl;
            
            #line default
            #line hidden
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblNameR";
            @__ctrl.Text = "Name:";
            return @__ctrl;
        }
        
        /// <summary>
        /// R-suffixed name box, 280px wide.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.TextBox @__BuildControltxtNameR() {
            global::System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.TextBox();
            
            #line 59 "TaskInformation.aspx"
            this.txtNameR = @__ctrl;
            
            #line default
            #line hidden
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtNameR";
            @__ctrl.Width = new global::System.Web.UI.WebControls.Unit(280D, global::System.Web.UI.WebControls.UnitType.Pixel);
            return @__ctrl;
        }
        
        /// <summary>
        /// R-suffixed duration caption.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Label @__BuildControllblDurationR() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            
            #line 61 "TaskInformation.aspx"
            this.lblDurationR = @__ctrl;
            
            #line default
            #line hidden
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblDurationR";
            @__ctrl.Text = "Duration: ";
            return @__ctrl;
        }
        
        /// <summary>
        /// R-suffixed duration box without an explicit width.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.TextBox @__BuildControltxtDurationR() {
            global::System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.TextBox();
            
            #line 62 "TaskInformation.aspx"
            this.txtDurationR = @__ctrl;
            
            #line default
            #line hidden
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtDurationR";
            return @__ctrl;
        }
        
        /// <summary>
        /// R-suffixed estimated check box; the form closes the table after it and opens the header
        /// div for lblRessources.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.CheckBox @__BuildControlchkEstimatedR() {
            global::System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.CheckBox();
            
            #line 63 "TaskInformation.aspx"
            this.chkEstimatedR = @__ctrl;
            
            #line default
            #line hidden
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "chkEstimatedR";
            @__ctrl.Text = "Estimated";
            return @__ctrl;
        }
        
        /// <summary>
        /// The ID and field are spelled lblRessources while the text reads "Resources:";
        /// code-behind must use the ID as spelled here.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Label @__BuildControllblRessources() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            
            #line 67 "TaskInformation.aspx"
            this.lblRessources = @__ctrl;
            
            #line default
            #line hidden
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblRessources";
            @__ctrl.Text = "Resources:";
            return @__ctrl;
        }
        
        /// <summary>
        /// Resource name column header with no width, so it absorbs the width left over by the
        /// three fixed columns.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.TableHeaderCell @__BuildControltblResource() {
            global::System.Web.UI.WebControls.TableHeaderCell @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.TableHeaderCell();
            
            #line 68 "TaskInformation.aspx"
            this.tblResource = @__ctrl;
            
            #line default
            #line hidden
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.CssClass = "HeaderCell";
            @__ctrl.ID = "tblResource";
            @__ctrl.Text = "Resource Name";
            return @__ctrl;
        }
        
        /// <summary>
        /// Assignment owner column header fixed at 200px.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.TableHeaderCell @__BuildControltblAssignment() {
            global::System.Web.UI.WebControls.TableHeaderCell @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.TableHeaderCell();
            
            #line 69 "TaskInformation.aspx"
            this.tblAssignment = @__ctrl;
            
            #line default
            #line hidden
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.CssClass = "HeaderCell";
            @__ctrl.ID = "tblAssignment";
            @__ctrl.Width = new global::System.Web.UI.WebControls.Unit(200D, global::System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.Text = "Assignment Owner";
            return @__ctrl;
        }
        
        /// <summary>
        /// Units column header fixed at 100px.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.TableHeaderCell @__BuildControltblUnits() {
            global::System.Web.UI.WebControls.TableHeaderCell @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.TableHeaderCell();
            
            #line 70 "TaskInformation.aspx"
            this.tblUnits = @__ctrl;
            
            #line default
            #line hidden
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.CssClass = "HeaderCell";
            @__ctrl.ID = "tblUnits";
            @__ctrl.Width = new global::System.Web.UI.WebControls.Unit(100D, global::System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.Text = "Units";
            return @__ctrl;
        }
        
        /// <summary>
        /// Cost column header fixed at 100px; together with the two above, 400px is fixed, so in an
        /// 800px table the resource name column gets 400px.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.TableHeaderCell @__BuildControltblCost() {
            global::System.Web.UI.WebControls.TableHeaderCell @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.TableHeaderCell();
            
            #line 71 "TaskInformation.aspx"
            this.tblCost = @__ctrl;
            
            #line default
            #line hidden
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.CssClass = "HeaderCell";
            @__ctrl.ID = "tblCost";
            @__ctrl.Width = new global::System.Web.UI.WebControls.Unit(100D, global::System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.Text = "Cost";
            return @__ctrl;
        }
        
        /// <summary>
        /// Adds the four resource header cells in column order: Resource Name, Assignment Owner,
        /// Units, Cost.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control7(global::System.Web.UI.WebControls.TableCellCollection @__ctrl) {
            global::System.Web.UI.WebControls.TableHeaderCell @__ctrl1;

            #line 68 "TaskInformation.aspx"
            @__ctrl1 = this.@__BuildControltblResource();

            #line default
            #line hidden
            @__ctrl.Add(@__ctrl1);

            #line 69 "TaskInformation.aspx"
            @__ctrl1 = this.@__BuildControltblAssignment();

            #line default
            #line hidden
            @__ctrl.Add(@__ctrl1);

            #line 70 "TaskInformation.aspx"
            @__ctrl1 = this.@__BuildControltblUnits();

            #line default
            #line hidden
            @__ctrl.Add(@__ctrl1);

            #line 71 "TaskInformation.aspx"
            @__ctrl1 = this.@__BuildControltblCost();

            #line default
            #line hidden
            @__ctrl.Add(@__ctrl1);
        }
        
        /// <summary>
        /// Builds the resource table's header row, applying the skin before adding cells.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.TableHeaderRow @__BuildControl__control6() {
            global::System.Web.UI.WebControls.TableHeaderRow @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.TableHeaderRow();
            @__ctrl.ApplyStyleSheetSkin(this);
            this.@__BuildControl__control7(@__ctrl.Cells);
            return @__ctrl;
        }
        
        /// <summary>
        /// Places that header row as the only row of tblResources at build time.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control5(global::System.Web.UI.WebControls.TableRowCollection @__ctrl) {
            global::System.Web.UI.WebControls.TableHeaderRow @__ctrl1;

            #line 67 "TaskInformation.aspx"
            @__ctrl1 = this.@__BuildControl__control6();

            #line default
            #line hidden
            @__ctrl.Add(@__ctrl1);
        }
        
        /// <summary>
        /// Resource table, set up like tblPredeccesors: full width through the style attribute,
        /// zero cell spacing, one header row.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Table @__BuildControltblResources() {
            global::System.Web.UI.WebControls.Table @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Table();
            
            #line 67 "TaskInformation.aspx"
            this.tblResources = @__ctrl;
            
            #line default
            #line hidden
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "tblResources";

            #line 67 "TaskInformation.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width:100%;");

            #line default
            #line hidden
            @__ctrl.CellSpacing = 0;
            this.@__BuildControl__control5(@__ctrl.Rows);
            return @__ctrl;
        }
        
        /// <summary>
        /// A-suffixed name caption, placed before the constrain fields.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Label @__BuildControllblNameA() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            
            #line 75 "TaskInformation.aspx"
            this.lblNameA = @__ctrl;
            
            #line default
            #line hidden
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblNameA";
            @__ctrl.Text = "Name:";
            return @__ctrl;
        }
        
        /// <summary>
        /// A-suffixed name box, 280px wide.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.TextBox @__BuildControltxtNameA() {
            global::System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.TextBox();
            
            #line 76 "TaskInformation.aspx"
            this.txtNameA = @__ctrl;
            
            #line default
            #line hidden
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtNameA";
            @__ctrl.Width = new global::System.Web.UI.WebControls.Unit(280D, global::System.Web.UI.WebControls.UnitType.Pixel);
            return @__ctrl;
        }
        
        /// <summary>
        /// A-suffixed duration caption.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Label @__BuildControllblDurationA() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            
            #line 78 "TaskInformation.aspx"
            this.lblDurationA = @__ctrl;
            
            #line default
            #line hidden
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblDurationA";
            @__ctrl.Text = "Duration: ";
            return @__ctrl;
        }
        
        /// <summary>
        /// A-suffixed duration box.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.TextBox @__BuildControltxtDurationA() {
            global::System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.TextBox();
            
            #line 79 "TaskInformation.aspx"
            this.txtDurationA = @__ctrl;
            
            #line default
            #line hidden
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtDurationA";
            return @__ctrl;
        }
        
        /// <summary>
        /// A-suffixed estimated check box; a resource-based literal follows it before lblConstrain.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.CheckBox @__BuildControlchkEstimatedA() {
            global::System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.CheckBox();
            
            #line 80 "TaskInformation.aspx"
            this.chkEstimatedA = @__ctrl;
            
            #line default
            #line hidden
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "chkEstimatedA";
            @__ctrl.Text = "Estimated";
            return @__ctrl;
        }
        
        /// <summary>
        /// Heading above the table of deadline, constrain type, constrain date, task type,
        /// calendar, WBS and milestone fields.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Label @__BuildControllblConstrain() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            
            #line 84 "TaskInformation.aspx"
            this.lblConstrain = @__ctrl;
            
            #line default
            #line hidden
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblConstrain";
            @__ctrl.Text = "Constrain task";
            return @__ctrl;
        }
        
        /// <summary>
        /// Deadline caption, first cell of that table's first row.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Label @__BuildControllblDeadline() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            
            #line 87 "TaskInformation.aspx"
            this.lblDeadline = @__ctrl;
            
            #line default
            #line hidden
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblDeadline";
            @__ctrl.Text = "Deadline:";
            return @__ctrl;
        }
        
        /// <summary>
        /// Deadline box; a resource-based literal follows it and leads into lblType.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.TextBox @__BuildControltxtDeadline() {
            global::System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.TextBox();
            
            #line 88 "TaskInformation.aspx"
            this.txtDeadline = @__ctrl;
            
            #line default
            #line hidden
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtDeadline";
            return @__ctrl;
        }
        
        /// <summary>
        /// Caption reading "Constrain type:" for txtType.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Label @__BuildControllblType() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            
            #line 90 "TaskInformation.aspx"
            this.lblType = @__ctrl;
            
            #line default
            #line hidden
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblType";
            @__ctrl.Text = "Constrain type:";
            return @__ctrl;
        }
        
        /// <summary>
        /// Constrain type box; its value is free text here, not a choice from a list.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.TextBox @__BuildControltxtType() {
            global::System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.TextBox();
            
            #line 91 "TaskInformation.aspx"
            this.txtType = @__ctrl;
            
            #line default
            #line hidden
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtType";
            return @__ctrl;
        }
        
        /// <summary>
        /// Constrain date caption, sharing a row with the constrain type fields.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Label @__BuildControllblDate() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            
            #line 93 "TaskInformation.aspx"
            this.lblDate = @__ctrl;
            
            #line default
            #line hidden
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblDate";
            @__ctrl.Text = "Constrain date:";
            return @__ctrl;
        }
        
        /// <summary>
        /// Constrain date box; a resource-based literal follows and leads to lblTask.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.TextBox @__BuildControltxtDate() {
            global::System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.TextBox();
            
            #line 94 "TaskInformation.aspx"
            this.txtDate = @__ctrl;
            
            #line default
            #line hidden
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtDate";
            return @__ctrl;
        }
        
        /// <summary>
        /// Task type caption, followed in its row by txtTask and an empty two-column cell.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Label @__BuildControllblTask() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            
            #line 96 "TaskInformation.aspx"
            this.lblTask = @__ctrl;
            
            #line default
            #line hidden
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblTask";
            @__ctrl.Text = "Task type:";
            return @__ctrl;
        }
        
        /// <summary>
        /// Task type box.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.TextBox @__BuildControltxtTask() {
            global::System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.TextBox();
            
            #line 97 "TaskInformation.aspx"
            this.txtTask = @__ctrl;
            
            #line default
            #line hidden
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtTask";
            return @__ctrl;
        }
        
        /// <summary>
        /// Calendar caption, alone in its row with txtCalendar.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Label @__BuildControllblCalendar() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            
            #line 99 "TaskInformation.aspx"
            this.lblCalendar = @__ctrl;
            
            #line default
            #line hidden
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblCalendar";
            @__ctrl.Text = "Calendar:";
            return @__ctrl;
        }
        
        /// <summary>
        /// Calendar box.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.TextBox @__BuildControltxtCalendar() {
            global::System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.TextBox();
            
            #line 100 "TaskInformation.aspx"
            this.txtCalendar = @__ctrl;
            
            #line default
            #line hidden
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtCalendar";
            return @__ctrl;
        }
        
        /// <summary>
        /// WBS code caption, alone in its row with txtWBS.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Label @__BuildControllblWBS() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            
            #line 102 "TaskInformation.aspx"
            this.lblWBS = @__ctrl;
            
            #line default
            #line hidden
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblWBS";
            @__ctrl.Text = "WBS code:";
            return @__ctrl;
        }
        
        /// <summary>
        /// WBS code box.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.TextBox @__BuildControltxtWBS() {
            global::System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.TextBox();
            
            #line 103 "TaskInformation.aspx"
            this.txtWBS = @__ctrl;
            
            #line default
            #line hidden
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtWBS";
            return @__ctrl;
        }
        
        /// <summary>
        /// Milestone check box in a cell spanning two columns; a resource-based literal follows it
        /// before the N-suffixed fields.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.CheckBox @__BuildControlchkMilestone() {
            global::System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.CheckBox();
            
            #line 105 "TaskInformation.aspx"
            this.chkMilestone = @__ctrl;
            
            #line default
            #line hidden
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "chkMilestone";
            @__ctrl.Text = "Mark task as milestone";
            return @__ctrl;
        }
        
        /// <summary>
        /// N-suffixed name caption, placed before the notes box.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Label @__BuildControllblNameN() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            
            #line 109 "TaskInformation.aspx"
            this.lblNameN = @__ctrl;
            
            #line default
            #line hidden
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblNameN";
            @__ctrl.Text = "Name:";
            return @__ctrl;
        }
        
        /// <summary>
        /// N-suffixed name box, 280px wide.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.TextBox @__BuildControltxtNameN() {
            global::System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.TextBox();
            
            #line 110 "TaskInformation.aspx"
            this.txtNameN = @__ctrl;
            
            #line default
            #line hidden
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtNameN";
            @__ctrl.Width = new global::System.Web.UI.WebControls.Unit(280D, global::System.Web.UI.WebControls.UnitType.Pixel);
            return @__ctrl;
        }
        
        /// <summary>
        /// N-suffixed duration caption.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Label @__BuildControllblDurationN() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            
            #line 112 "TaskInformation.aspx"
            this.lblDurationN = @__ctrl;
            
            #line default
            #line hidden
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblDurationN";
            @__ctrl.Text = "Duration: ";
            return @__ctrl;
        }
        
        /// <summary>
        /// N-suffixed duration box.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.TextBox @__BuildControltxtDurationN() {
            global::System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.TextBox();
            
            #line 113 "TaskInformation.aspx"
            this.txtDurationN = @__ctrl;
            
            #line default
            #line hidden
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtDurationN";
            return @__ctrl;
        }
        
        /// <summary>
        /// N-suffixed estimated check box; the form closes the table after it and opens the header
        /// div for lblNotes.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.CheckBox @__BuildControlchkEstimatedN() {
            global::System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.CheckBox();
            
            #line 114 "TaskInformation.aspx"
            this.chkEstimatedN = @__ctrl;
            
            #line default
            #line hidden
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "chkEstimatedN";
            @__ctrl.Text = "Estimated";
            return @__ctrl;
        }
        
        /// <summary>
        /// Notes heading, placed in the 10px div above the 200px padded area that holds txtNotes.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Label @__BuildControllblNotes() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            
            #line 118 "TaskInformation.aspx"
            this.lblNotes = @__ctrl;
            
            #line default
            #line hidden
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblNotes";
            @__ctrl.Text = "Notes:";
            return @__ctrl;
        }
        
        /// <summary>
        /// Notes box: MultiLine mode renders a textarea, and the style attribute set after it gives
        /// a 200px height and full width.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.TextBox @__BuildControltxtNotes() {
            global::System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.TextBox();
            
            #line 120 "TaskInformation.aspx"
            this.txtNotes = @__ctrl;
            
            #line default
            #line hidden
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtNotes";
            // The TextMode setting is what turns the box into a textarea, so the height and width
            // style that follows applies to a multi-line area.
            @__ctrl.TextMode = global::System.Web.UI.WebControls.TextBoxMode.MultiLine;

            #line 120 "TaskInformation.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "height:200px; width:100%;");

            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// C-suffixed name caption, placed before the custom-field table.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Label @__BuildControllblNameC() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            
            #line 125 "TaskInformation.aspx"
            this.lblNameC = @__ctrl;
            
            #line default
            #line hidden
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblNameC";
            @__ctrl.Text = "Name:";
            return @__ctrl;
        }
        
        /// <summary>
        /// C-suffixed name box, 280px wide.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.TextBox @__BuildControltxtNameC() {
            global::System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.TextBox();
            
            #line 126 "TaskInformation.aspx"
            this.txtNameC = @__ctrl;
            
            #line default
            #line hidden
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtNameC";
            @__ctrl.Width = new global::System.Web.UI.WebControls.Unit(280D, global::System.Web.UI.WebControls.UnitType.Pixel);
            return @__ctrl;
        }
        
        /// <summary>
        /// C-suffixed duration caption.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Label @__BuildControllblDurationC() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            
            #line 128 "TaskInformation.aspx"
            this.lblDurationC = @__ctrl;
            
            #line default
            #line hidden
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblDurationC";
            @__ctrl.Text = "Duration: ";
            return @__ctrl;
        }
        
        /// <summary>
        /// C-suffixed duration box.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.TextBox @__BuildControltxtDurationC() {
            global::System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.TextBox();
            
            #line 129 "TaskInformation.aspx"
            this.txtDurationC = @__ctrl;
            
            #line default
            #line hidden
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtDurationC";
            return @__ctrl;
        }
        
        /// <summary>
        /// C-suffixed estimated check box; the form closes the table after it and opens the header
        /// div for lblCustom.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.CheckBox @__BuildControlchkEstimatedC() {
            global::System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.CheckBox();
            
            #line 130 "TaskInformation.aspx"
            this.chkEstimatedC = @__ctrl;
            
            #line default
            #line hidden
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "chkEstimatedC";
            @__ctrl.Text = "Estimated";
            return @__ctrl;
        }
        
        /// <summary>
        /// Heading above the custom-field list, with the same text as the sixth tab caption.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Label @__BuildControllblCustom() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            
            #line 134 "TaskInformation.aspx"
            this.lblCustom = @__ctrl;
            
            #line default
            #line hidden
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblCustom";
            @__ctrl.Text = "Custom Fields";
            return @__ctrl;
        }
        
        /// <summary>
        /// Custom field name column header with no width.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.TableHeaderCell @__BuildControltblField() {
            global::System.Web.UI.WebControls.TableHeaderCell @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.TableHeaderCell();
            
            #line 135 "TaskInformation.aspx"
            this.tblField = @__ctrl;
            
            #line default
            #line hidden
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.CssClass = "HeaderCell";
            @__ctrl.ID = "tblField";
            @__ctrl.Text = "Custom Field Name";
            return @__ctrl;
        }
        
        /// <summary>
        /// Value column header, also with no width, so the two columns share the table width
        /// between them.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.TableHeaderCell @__BuildControltblValue() {
            global::System.Web.UI.WebControls.TableHeaderCell @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.TableHeaderCell();
            
            #line 136 "TaskInformation.aspx"
            this.tblValue = @__ctrl;
            
            #line default
            #line hidden
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.CssClass = "HeaderCell";
            @__ctrl.ID = "tblValue";
            @__ctrl.Text = "Value";
            return @__ctrl;
        }
        
        /// <summary>
        /// Adds the two custom-field header cells in column order: name, then value.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control10(global::System.Web.UI.WebControls.TableCellCollection @__ctrl) {
            global::System.Web.UI.WebControls.TableHeaderCell @__ctrl1;

            #line 135 "TaskInformation.aspx"
            @__ctrl1 = this.@__BuildControltblField();

            #line default
            #line hidden
            @__ctrl.Add(@__ctrl1);

            #line 136 "TaskInformation.aspx"
            @__ctrl1 = this.@__BuildControltblValue();

            #line default
            #line hidden
            @__ctrl.Add(@__ctrl1);
        }
        
        /// <summary>
        /// Builds the custom table's header row, skin first, then its cells.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.TableHeaderRow @__BuildControl__control9() {
            global::System.Web.UI.WebControls.TableHeaderRow @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.TableHeaderRow();
            @__ctrl.ApplyStyleSheetSkin(this);
            this.@__BuildControl__control10(@__ctrl.Cells);
            return @__ctrl;
        }
        
        /// <summary>
        /// Adds that row as the only row of tblCustom at build time.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control8(global::System.Web.UI.WebControls.TableRowCollection @__ctrl) {
            global::System.Web.UI.WebControls.TableHeaderRow @__ctrl1;

            #line 134 "TaskInformation.aspx"
            @__ctrl1 = this.@__BuildControl__control9();

            #line default
            #line hidden
            @__ctrl.Add(@__ctrl1);
        }
        
        /// <summary>
        /// Custom-field table, set up like the other two lists: full width through the style
        /// attribute, zero cell spacing, one header row.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Table @__BuildControltblCustom() {
            global::System.Web.UI.WebControls.Table @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Table();
            
            #line 134 "TaskInformation.aspx"
            this.tblCustom = @__ctrl;
            
            #line default
            #line hidden
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "tblCustom";

            #line 134 "TaskInformation.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width:100%;");

            #line default
            #line hidden
            @__ctrl.CellSpacing = 0;
            this.@__BuildControl__control8(@__ctrl.Rows);
            return @__ctrl;
        }
        
        /// <summary>
        /// Text box hidden by display:none; it renders as an input that still posts its value with
        /// the form but takes no space on the page.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.TextBox @__BuildControltxtTab() {
            global::System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.TextBox();
            
            #line 160 "TaskInformation.aspx"
            this.txtTab = @__ctrl;
            
            #line default
            #line hidden
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtTab";

            #line 160 "TaskInformation.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "display:none;");

            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// OK button: UseSubmitBehavior false renders it as a plain button whose postback call is
        /// appended after the OnClientClick script.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Button @__BuildControlbtnOK() {
            global::System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Button();
            
            #line 162 "TaskInformation.aspx"
            this.btnOK = @__ctrl;
            
            #line default
            #line hidden
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnOK";
            @__ctrl.Width = new global::System.Web.UI.WebControls.Unit(80D, global::System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.Text = "OK";
            // With submit behavior off, any postback would come only from the script appended to
            // the click handler, which the next assignment's "return;" ends before it can run.
            @__ctrl.UseSubmitBehavior = false;

            #line 162 "TaskInformation.aspx"
            // Runs the client function changeTask and then returns, so a click on OK does not post
            // the form back.
            @__ctrl.OnClientClick = "javascript:changeTask();return;";

            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Cancel button built like btnOK; its client click closes the window and returns before
        /// any postback script, and its properties are set in a different order but with the same
        /// result, since all follow the skin.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Button @__BuildControlbtnCancel() {
            global::System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Button();
            
            #line 163 "TaskInformation.aspx"
            this.btnCancel = @__ctrl;
            
            #line default
            #line hidden
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnCancel";
            @__ctrl.UseSubmitBehavior = false;

            #line 163 "TaskInformation.aspx"
            // window.close() followed by return means Cancel never posts back.
            @__ctrl.OnClientClick = "javascript:window.close();return;";

            #line default
            #line hidden
            @__ctrl.Text = "Cancel";
            @__ctrl.Width = new global::System.Web.UI.WebControls.Unit(80D, global::System.Web.UI.WebControls.UnitType.Pixel);
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the post form and fills it in document order through
        /// IParserAccessor.AddParsedSubObject, alternating literal HTML with the controls built
        /// above; rendering follows the add order, so moving a call moves that control in the
        /// output.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlForm @__BuildControlfrmTaskInformation() {
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlForm();
            
            #line 1 "TaskInformation.aspx"
            this.frmTaskInformation = @__ctrl;
            
            #line default
            #line hidden
            @__ctrl.ID = "frmTaskInformation";
            // A "post" method sends field values in the request body on postback.
            @__ctrl.Method = "post";
            // Every child below is added through this accessor, so each literal and control
            // becomes a child of the form in sequence.
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\t\t    "));
            global::System.Web.UI.ScriptManager @__ctrl1;
            // The ScriptManager is the form's first control, ahead of every other control the form
            // holds.
            @__ctrl1 = this.@__BuildControlPageScriptManager();
            @__parser.AddParsedSubObject(@__ctrl1);
            // Opens the 9pt font container and the 22px tab strip, then the first tab button div,
            // whose onclick calls SelectTab(1).
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\t\t\t<div style=\"font-family:Microsoft Sans Serif; font-size:9pt;\">\r\n\t\t\t    <div" +
                        " id=\"tabs\" align=\"left\" style=\"height:22px; width:100%;\">\r\n\t\t\t        <div id=" +
                        "\"tab1\" class=\"TabButton\" onclick=\"SelectTab(1)\">"));
            global::System.Web.UI.WebControls.Label @__ctrl2;
            @__ctrl2 = this.@__BuildControllblTabGeneral();
            @__parser.AddParsedSubObject(@__ctrl2);
            // Each closing tag plus the next opening div in these literals sets up the next tab
            // button, numbered 2 to 6 in order.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</div>\r\n\t\t\t        <div id=\"tab2\" class=\"TabButton\" onclick=\"SelectTab(2)\">"));
            global::System.Web.UI.WebControls.Label @__ctrl3;
            @__ctrl3 = this.@__BuildControllblTabPredecessors();
            @__parser.AddParsedSubObject(@__ctrl3);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</div>\r\n\t\t\t        <div id=\"tab3\" class=\"TabButton\" onclick=\"SelectTab(3)\">"));
            global::System.Web.UI.WebControls.Label @__ctrl4;
            @__ctrl4 = this.@__BuildControllblTabResources();
            @__parser.AddParsedSubObject(@__ctrl4);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</div>\r\n\t\t\t        <div id=\"tab4\" class=\"TabButton\" onclick=\"SelectTab(4)\">"));
            global::System.Web.UI.WebControls.Label @__ctrl5;
            @__ctrl5 = this.@__BuildControllblTabAdvanced();
            @__parser.AddParsedSubObject(@__ctrl5);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</div>\r\n\t\t\t        <div id=\"tab5\" class=\"TabButton\" onclick=\"SelectTab(5)\">"));
            global::System.Web.UI.WebControls.Label @__ctrl6;
            @__ctrl6 = this.@__BuildControllblTabNotes();
            @__parser.AddParsedSubObject(@__ctrl6);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</div>\r\n\t\t\t        <div id=\"tab6\" class=\"TabButton\" onclick=\"SelectTab(6)\">"));
            global::System.Web.UI.WebControls.Label @__ctrl7;
            @__ctrl7 = this.@__BuildControllblTabCustom();
            @__parser.AddParsedSubObject(@__ctrl7);
            // Takes a slice of the shared string resource, 615 characters starting at offset
            // 209006, as literal HTML; the next slice starts at 209621 = 209006 + 615, so these
            // slices are laid end to end.
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(209006, 615, true));
            global::System.Web.UI.WebControls.Label @__ctrl8;
            @__ctrl8 = this.@__BuildControllblName();
            @__parser.AddParsedSubObject(@__ctrl8);
            // A non-breaking space between each caption and its box keeps them on one line with a
            // gap.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("&nbsp;\r\n\t\t        "));
            global::System.Web.UI.WebControls.TextBox @__ctrl9;
            @__ctrl9 = this.@__BuildControltxtName();
            @__parser.AddParsedSubObject(@__ctrl9);
            // Closes the name cell and opens a 26px-high cell for the duration fields.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\t\t        </td>\r\n\t\t        <td style=\"height: 26px\">"));
            global::System.Web.UI.WebControls.Label @__ctrl10;
            @__ctrl10 = this.@__BuildControllblDuration();
            @__parser.AddParsedSubObject(@__ctrl10);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("&nbsp;\r\n\t\t        "));
            global::System.Web.UI.WebControls.TextBox @__ctrl11;
            @__ctrl11 = this.@__BuildControltxtDuration();
            @__parser.AddParsedSubObject(@__ctrl11);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("&nbsp;\r\n\t\t        "));
            global::System.Web.UI.WebControls.CheckBox @__ctrl12;
            @__ctrl12 = this.@__BuildControlchkEstimated();
            @__parser.AddParsedSubObject(@__ctrl12);
            // Closes the row and opens the next one for the percent and priority fields.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n\t\t        </tr>\r\n\t\t        <tr>\r\n\t\t        <td>"));
            global::System.Web.UI.WebControls.Label @__ctrl13;
            @__ctrl13 = this.@__BuildControllblPercent();
            @__parser.AddParsedSubObject(@__ctrl13);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("&nbsp;\r\n\t\t        "));
            global::System.Web.UI.WebControls.TextBox @__ctrl14;
            @__ctrl14 = this.@__BuildControltxtPercent();
            @__parser.AddParsedSubObject(@__ctrl14);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\t\t        </td>\r\n\t\t        <td>"));
            global::System.Web.UI.WebControls.Label @__ctrl15;
            @__ctrl15 = this.@__BuildControllblPriority();
            @__parser.AddParsedSubObject(@__ctrl15);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("&nbsp;\r\n\t\t        "));
            global::System.Web.UI.WebControls.TextBox @__ctrl16;
            @__ctrl16 = this.@__BuildControltxtPriority();
            @__parser.AddParsedSubObject(@__ctrl16);
            // Next consecutive resource slice: 339 characters at 209621, ending at 209960 where
            // the following slice begins.
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(209621, 339, true));
            global::System.Web.UI.WebControls.Label @__ctrl17;
            @__ctrl17 = this.@__BuildControllblDates();
            @__parser.AddParsedSubObject(@__ctrl17);
            // Opens the dates table with a 10px text indent and the same 9pt font as the outer
            // container.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\t\t        </div>\r\n\t\t        <table style=\"text-indent:10px; font-" +
                        "family:Microsoft Sans Serif; font-size:9pt; width:100%;\">\r\n\t\t        <tr>\r\n" +
                        "\t\t        <td>"));
            global::System.Web.UI.WebControls.Label @__ctrl18;
            @__ctrl18 = this.@__BuildControllblStart();
            @__parser.AddParsedSubObject(@__ctrl18);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n\t\t        <td>"));
            global::System.Web.UI.WebControls.TextBox @__ctrl19;
            @__ctrl19 = this.@__BuildControltxtStart();
            @__parser.AddParsedSubObject(@__ctrl19);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n\t\t        <td>"));
            global::System.Web.UI.WebControls.Label @__ctrl20;
            @__ctrl20 = this.@__BuildControllblFinish();
            @__parser.AddParsedSubObject(@__ctrl20);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n\t\t        <td>"));
            global::System.Web.UI.WebControls.TextBox @__ctrl21;
            @__ctrl21 = this.@__BuildControltxtFinish();
            @__parser.AddParsedSubObject(@__ctrl21);
            // Resource slice of 427 characters at 209960; 209960 + 427 = 210387, the next slice's
            // offset.
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(209960, 427, true));
            global::System.Web.UI.WebControls.CheckBox @__ctrl22;
            @__ctrl22 = this.@__BuildControlchkHide();
            @__parser.AddParsedSubObject(@__ctrl22);
            // Closes the row holding chkHide and opens a new one for chkRollup.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n\t\t        </tr>\r\n\t\t        <tr>\r\n\t\t        <td>"));
            global::System.Web.UI.WebControls.CheckBox @__ctrl23;
            @__ctrl23 = this.@__BuildControlchkRollup();
            @__parser.AddParsedSubObject(@__ctrl23);
            // Resource slice of 367 characters at 210387, ending at 210754.
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(210387, 367, true));
            global::System.Web.UI.WebControls.Label @__ctrl24;
            @__ctrl24 = this.@__BuildControllblNameP();
            @__parser.AddParsedSubObject(@__ctrl24);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("&nbsp;\r\n\t\t        "));
            global::System.Web.UI.WebControls.TextBox @__ctrl25;
            @__ctrl25 = this.@__BuildControltxtNameP();
            @__parser.AddParsedSubObject(@__ctrl25);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\t\t        </td>\r\n\t\t        <td>"));
            global::System.Web.UI.WebControls.Label @__ctrl26;
            @__ctrl26 = this.@__BuildControllblDurationP();
            @__parser.AddParsedSubObject(@__ctrl26);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("&nbsp;\r\n\t\t        "));
            global::System.Web.UI.WebControls.TextBox @__ctrl27;
            @__ctrl27 = this.@__BuildControltxtDurationP();
            @__parser.AddParsedSubObject(@__ctrl27);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("&nbsp;\r\n\t\t        "));
            global::System.Web.UI.WebControls.CheckBox @__ctrl28;
            @__ctrl28 = this.@__BuildControlchkEstimatedP();
            @__parser.AddParsedSubObject(@__ctrl28);
            // Closes the field table and opens the 10px indented div that holds the predecessors
            // heading.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n\t\t        </tr> \r\n\t\t        </table>\r\n\t\t        \r\n\t\t        <div" +
                        " style=\"height:10px; text-indent:10px;\">\r\n\t\t        "));
            global::System.Web.UI.WebControls.Label @__ctrl29;
            @__ctrl29 = this.@__BuildControllblPredecessors();
            @__parser.AddParsedSubObject(@__ctrl29);
            // Opens the white, bordered, 200px-high box with overflow:auto, so a long predecessor
            // list scrolls inside it instead of stretching the page.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\t\t        </div>\r\n\t\t        \r\n\t\t        <div style=\"margin:10px; background-c" +
                        "olor:White; height:200px; border: solid 1px gray; overflow:auto;\">\r\n\t\t        "));
            global::System.Web.UI.WebControls.Table @__ctrl30;
            @__ctrl30 = this.@__BuildControltblPredeccesors();
            @__parser.AddParsedSubObject(@__ctrl30);
            // Resource slice of 349 characters at 210754, ending at 211103.
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(210754, 349, true));
            global::System.Web.UI.WebControls.Label @__ctrl31;
            @__ctrl31 = this.@__BuildControllblNameR();
            @__parser.AddParsedSubObject(@__ctrl31);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("&nbsp;\r\n\t\t        "));
            global::System.Web.UI.WebControls.TextBox @__ctrl32;
            @__ctrl32 = this.@__BuildControltxtNameR();
            @__parser.AddParsedSubObject(@__ctrl32);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\t\t        </td>\r\n\t\t        <td>"));
            global::System.Web.UI.WebControls.Label @__ctrl33;
            @__ctrl33 = this.@__BuildControllblDurationR();
            @__parser.AddParsedSubObject(@__ctrl33);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("&nbsp;\r\n\t\t        "));
            global::System.Web.UI.WebControls.TextBox @__ctrl34;
            @__ctrl34 = this.@__BuildControltxtDurationR();
            @__parser.AddParsedSubObject(@__ctrl34);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("&nbsp;\r\n\t\t        "));
            global::System.Web.UI.WebControls.CheckBox @__ctrl35;
            @__ctrl35 = this.@__BuildControlchkEstimatedR();
            @__parser.AddParsedSubObject(@__ctrl35);
            // Same closing and header-div markup as before the predecessors heading, here leading
            // into lblRessources.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n\t\t        </tr> \r\n\t\t        </table>\r\n\t\t        \r\n\t\t        <div" +
                        " style=\"height:10px; text-indent:10px;\">\r\n\t\t        "));
            global::System.Web.UI.WebControls.Label @__ctrl36;
            @__ctrl36 = this.@__BuildControllblRessources();
            @__parser.AddParsedSubObject(@__ctrl36);
            // Same 200px scrolling box as for predecessors, here wrapping tblResources.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\t\t        </div>\r\n\t\t        \r\n\t\t        <div style=\"margin:10px; background-co" +
                        "lor:White; height:200px; border: solid 1px gray; overflow:auto;\">\r\n\t\t        "));
            global::System.Web.UI.WebControls.Table @__ctrl37;
            @__ctrl37 = this.@__BuildControltblResources();
            @__parser.AddParsedSubObject(@__ctrl37);
            // Resource slice of 355 characters at 211103, ending at 211458.
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(211103, 355, true));
            global::System.Web.UI.WebControls.Label @__ctrl38;
            @__ctrl38 = this.@__BuildControllblNameA();
            @__parser.AddParsedSubObject(@__ctrl38);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("&nbsp;\r\n\t\t        "));
            global::System.Web.UI.WebControls.TextBox @__ctrl39;
            @__ctrl39 = this.@__BuildControltxtNameA();
            @__parser.AddParsedSubObject(@__ctrl39);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\t\t        </td>\r\n\t\t        <td>"));
            global::System.Web.UI.WebControls.Label @__ctrl40;
            @__ctrl40 = this.@__BuildControllblDurationA();
            @__parser.AddParsedSubObject(@__ctrl40);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("&nbsp;\r\n\t\t        "));
            global::System.Web.UI.WebControls.TextBox @__ctrl41;
            @__ctrl41 = this.@__BuildControltxtDurationA();
            @__parser.AddParsedSubObject(@__ctrl41);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("&nbsp;\r\n\t\t        "));
            global::System.Web.UI.WebControls.CheckBox @__ctrl42;
            @__ctrl42 = this.@__BuildControlchkEstimatedA();
            @__parser.AddParsedSubObject(@__ctrl42);
            // Resource slice of 330 characters at 211458, ending at 211788.
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(211458, 330, true));
            global::System.Web.UI.WebControls.Label @__ctrl43;
            @__ctrl43 = this.@__BuildControllblConstrain();
            @__parser.AddParsedSubObject(@__ctrl43);
            // Opens the constrain table with the same indent and font as the dates table.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\t\t        </div>\r\n\t\t        <table style=\"text-indent:10px; font-" +
                        "family:Microsoft Sans Serif; font-size:9pt; width:100%;\">\r\n\t\t        <tr>\r\n" +
                        "\t\t        <td>"));
            global::System.Web.UI.WebControls.Label @__ctrl44;
            @__ctrl44 = this.@__BuildControllblDeadline();
            @__parser.AddParsedSubObject(@__ctrl44);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n\t\t        <td>"));
            global::System.Web.UI.WebControls.TextBox @__ctrl45;
            @__ctrl45 = this.@__BuildControltxtDeadline();
            @__parser.AddParsedSubObject(@__ctrl45);
            // Resource slice of 419 characters at 211788, ending at 212207.
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(211788, 419, true));
            global::System.Web.UI.WebControls.Label @__ctrl46;
            @__ctrl46 = this.@__BuildControllblType();
            @__parser.AddParsedSubObject(@__ctrl46);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n\t\t        <td>"));
            global::System.Web.UI.WebControls.TextBox @__ctrl47;
            @__ctrl47 = this.@__BuildControltxtType();
            @__parser.AddParsedSubObject(@__ctrl47);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n\t\t        <td>"));
            global::System.Web.UI.WebControls.Label @__ctrl48;
            @__ctrl48 = this.@__BuildControllblDate();
            @__parser.AddParsedSubObject(@__ctrl48);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n\t\t        <td>"));
            global::System.Web.UI.WebControls.TextBox @__ctrl49;
            @__ctrl49 = this.@__BuildControltxtDate();
            @__parser.AddParsedSubObject(@__ctrl49);
            // Another 419-character slice, at 212207, ending at 212626.
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(212207, 419, true));
            global::System.Web.UI.WebControls.Label @__ctrl50;
            @__ctrl50 = this.@__BuildControllblTask();
            @__parser.AddParsedSubObject(@__ctrl50);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n\t\t        <td>"));
            global::System.Web.UI.WebControls.TextBox @__ctrl51;
            @__ctrl51 = this.@__BuildControltxtTask();
            @__parser.AddParsedSubObject(@__ctrl51);
            // Closes the task type cell, adds an empty two-column cell, and starts the calendar
            // row.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n\t\t        <td colspan=\"2\"></td>\r\n\t\t        </tr>\r\n\t\t        <tr>\r\n" +
                        "\t\t        <td>"));
            global::System.Web.UI.WebControls.Label @__ctrl52;
            @__ctrl52 = this.@__BuildControllblCalendar();
            @__parser.AddParsedSubObject(@__ctrl52);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n\t\t        <td>"));
            global::System.Web.UI.WebControls.TextBox @__ctrl53;
            @__ctrl53 = this.@__BuildControltxtCalendar();
            @__parser.AddParsedSubObject(@__ctrl53);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n\t\t        \r\n\t\t        </tr>\r\n\t\t        <tr>\r\n\t\t        <td>"));
            global::System.Web.UI.WebControls.Label @__ctrl54;
            @__ctrl54 = this.@__BuildControllblWBS();
            @__parser.AddParsedSubObject(@__ctrl54);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n\t\t        <td>"));
            global::System.Web.UI.WebControls.TextBox @__ctrl55;
            @__ctrl55 = this.@__BuildControltxtWBS();
            @__parser.AddParsedSubObject(@__ctrl55);
            // Opens a cell spanning two columns so the milestone check box and its text are not
            // squeezed into one column.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n\t\t        \r\n\t\t        </tr>\r\n\t\t        <tr>\r\n\t\t        <td colspan=\"2" +
                        "\">\r\n\t\t        "));
            global::System.Web.UI.WebControls.CheckBox @__ctrl56;
            @__ctrl56 = this.@__BuildControlchkMilestone();
            @__parser.AddParsedSubObject(@__ctrl56);
            // Resource slice of 379 characters at 212626, ending at 213005.
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(212626, 379, true));
            global::System.Web.UI.WebControls.Label @__ctrl57;
            @__ctrl57 = this.@__BuildControllblNameN();
            @__parser.AddParsedSubObject(@__ctrl57);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("&nbsp;\r\n\t\t        "));
            global::System.Web.UI.WebControls.TextBox @__ctrl58;
            @__ctrl58 = this.@__BuildControltxtNameN();
            @__parser.AddParsedSubObject(@__ctrl58);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\t\t        </td>\r\n\t\t        <td>"));
            global::System.Web.UI.WebControls.Label @__ctrl59;
            @__ctrl59 = this.@__BuildControllblDurationN();
            @__parser.AddParsedSubObject(@__ctrl59);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("&nbsp;\r\n\t\t        "));
            global::System.Web.UI.WebControls.TextBox @__ctrl60;
            @__ctrl60 = this.@__BuildControltxtDurationN();
            @__parser.AddParsedSubObject(@__ctrl60);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("&nbsp;\r\n\t\t        "));
            global::System.Web.UI.WebControls.CheckBox @__ctrl61;
            @__ctrl61 = this.@__BuildControlchkEstimatedN();
            @__parser.AddParsedSubObject(@__ctrl61);
            // Same closing and header-div markup, here leading into the notes heading.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n\t\t        </tr> \r\n\t\t        </table>\r\n\t\t        \r\n\t\t        <div" +
                        " style=\"height:10px; text-indent:10px;\">\r\n\t\t        "));
            global::System.Web.UI.WebControls.Label @__ctrl62;
            @__ctrl62 = this.@__BuildControllblNotes();
            @__parser.AddParsedSubObject(@__ctrl62);
            // Opens a 200px-high padded area for the notes textarea; unlike the list boxes it has
            // no border or scrolling.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\t\t        </div>\r\n\t\t        \r\n\t\t        <div style=\"height:200px; padding:" +
                        "10px;\">\r\n\t\t        \r\n\t\t        "));
            global::System.Web.UI.WebControls.TextBox @__ctrl63;
            @__ctrl63 = this.@__BuildControltxtNotes();
            @__parser.AddParsedSubObject(@__ctrl63);
            // Resource slice of 367 characters at 213005; it ends at 213372, where the render
            // method's first slice begins.
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(213005, 367, true));
            global::System.Web.UI.WebControls.Label @__ctrl64;
            @__ctrl64 = this.@__BuildControllblNameC();
            @__parser.AddParsedSubObject(@__ctrl64);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("&nbsp;\r\n\t\t        "));
            global::System.Web.UI.WebControls.TextBox @__ctrl65;
            @__ctrl65 = this.@__BuildControltxtNameC();
            @__parser.AddParsedSubObject(@__ctrl65);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\t\t        </td>\r\n\t\t        <td>"));
            global::System.Web.UI.WebControls.Label @__ctrl66;
            @__ctrl66 = this.@__BuildControllblDurationC();
            @__parser.AddParsedSubObject(@__ctrl66);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("&nbsp;\r\n\t\t        "));
            global::System.Web.UI.WebControls.TextBox @__ctrl67;
            @__ctrl67 = this.@__BuildControltxtDurationC();
            @__parser.AddParsedSubObject(@__ctrl67);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("&nbsp;\r\n\t\t        "));
            global::System.Web.UI.WebControls.CheckBox @__ctrl68;
            @__ctrl68 = this.@__BuildControlchkEstimatedC();
            @__parser.AddParsedSubObject(@__ctrl68);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n\t\t        </tr> \r\n\t\t        </table>\r\n\t\t        \r\n\t\t        <div" +
                        " style=\"height:10px; text-indent:10px;\">\r\n\t\t            "));
            global::System.Web.UI.WebControls.Label @__ctrl69;
            @__ctrl69 = this.@__BuildControllblCustom();
            @__parser.AddParsedSubObject(@__ctrl69);
            // Same 200px scrolling box as the other lists, here wrapping tblCustom.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\t\t        </div>\r\n\t\t        \r\n\t\t        <div style=\"margin:10px; background-c" +
                        "olor:White; height:200px; border: solid 1px gray; overflow:auto;\">\r\n\t\t        "));
            global::System.Web.UI.WebControls.Table @__ctrl70;
            @__ctrl70 = this.@__BuildControltblCustom();
            @__parser.AddParsedSubObject(@__ctrl70);
            // Closes the tab content and outer divs, adds a 5px spacer image, and opens the 28px
            // right-aligned bar that holds the hidden box and both buttons.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\t\t        </div>\r\n\t\t        \r\n\t\t        </div>\r\n\t\t        \r\n\t\t\t</div>\r\n\t\t\t" +
                        "    \r\n\t\t\t    <img height=\"5\" src=\"Images/pix.gif\" width=\"1\" />\r\n\t\t        <div styl" +
                        "e=\"height:28px; text-align:right;\">\r\n\t\t            "));
            global::System.Web.UI.WebControls.TextBox @__ctrl71;
            @__ctrl71 = this.@__BuildControltxtTab();
            @__parser.AddParsedSubObject(@__ctrl71);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\t\t\t\t\t"));
            global::System.Web.UI.WebControls.Button @__ctrl72;
            @__ctrl72 = this.@__BuildControlbtnOK();
            @__parser.AddParsedSubObject(@__ctrl72);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                    "));
            global::System.Web.UI.WebControls.Button @__ctrl73;
            @__ctrl73 = this.@__BuildControlbtnCancel();
            @__parser.AddParsedSubObject(@__ctrl73);
            // Closes the button bar and the outer container, ending the form's children.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\t\t        </div>\r\n\t\t    </div>\r\n\t\t"));
            // The form is returned unattached; __BuildControlTree adds it to the page.
            return @__ctrl;
        }
        
        /// <summary>
        /// Sets the culture first, so culture-dependent work while building controls sees it, then
        /// builds the form, adds it as the page's only parsed child, and installs a render delegate
        /// that writes the page HTML around it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.taskinformation_aspx @__ctrl) {

            #line 1 "TaskInformation.aspx"
            // Runs before any control is created, so the culture is already set for the whole
            // build.
            this.InitializeCulture();

            #line default
            #line hidden
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl1;
            @__ctrl1 = this.@__BuildControlfrmTaskInformation();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // The form is the only child added here, which is why the render method can reach it
            // as Controls[0].
            @__parser.AddParsedSubObject(@__ctrl1);
            // With this delegate in place, the page renders by calling __Render__control1 instead
            // of simply rendering its children in order.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        /// <summary>
        /// Writes the doctype, head, title, stylesheet link and inline script, then renders the
        /// form and closes body and html; parameterContainer is the page itself, so its first
        /// control is the form built above.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            @__w.Write("\r\n<!DOCTYPE html public \"-//w3c//dtd html 4.0 transitional//en\" >\r\n<html>\r\n\t<head>\r\n\t\t<title>\r\n\t\t" +
                    "\t");
            
            #line 148 "TaskInformation.aspx"
            // Title is written unencoded into the title element; a null title writes nothing,
            // because TextWriter.Write of a null object writes no text.
            __w.Write(Title);

            #line default
            #line hidden
            // Writes 413 characters of the resource from offset 213372 as UTF-8; 213372 + 413 =
            // 213785, where the next written slice starts.
            this.WriteUTF8ResourceString(@__w, 213372, 413, true);

            #line 149 "TaskInformation.aspx"
            // The session value is written unencoded, right before the text epc.css" />, so it
            // acts as the stylesheet's path prefix: "Themes/Blue/" gives Themes/Blue/epc.css, and
            // a missing session entry writes nothing, leaving plain epc.css.
            __w.Write(Session["sThemePath"]);

            #line default
            #line hidden
            @__w.Write("epc.css\" />\r\n\t\t<script type=\"text/javascript\">\r\n\t    \r\n\t    \r\n\t    var tabindex = ");

            #line 153 "TaskInformation.aspx"
            // The value goes into the script with no quotes, so it must render as a valid
            // JavaScript value; TabIndex rendering as 3, for example, yields "var tabindex = 3;".
            __w.Write(this.TabIndex);

            #line default
            #line hidden
            @__w.Write(";\r\n\t    \r\n\t    var taskUniqueId = ");

            #line 155 "TaskInformation.aspx"
            // Written unquoted as well, so taskUniqueId in the script gets whatever text
            // TaskUniqueId renders to, such as a number like 42.
            __w.Write(this.TaskUniqueId);

            #line default
            #line hidden
            // The largest slice, 10,843 characters at 213785, ending at 224628 where the next
            // slice starts; the background color is written between the two.
            this.WriteUTF8ResourceString(@__w, 213785, 10843, true);
            // The color text sits between two resource slices, so it lands inside whatever markup
            // the slices surround, unencoded.
            __w.Write(GetBackGroundColor());
            // Final resource slice, 504 characters at 224628; the form's markup is written right
            // after it.
            this.WriteUTF8ResourceString(@__w, 224628, 504, true);
            // Renders the form and all its children in the order the form builder added them.
            parameterContainer.Controls[0].RenderControl(@__w);
            @__w.Write("\r\n\t</body>\r\n</html>\r\n");
        }
        
        /// <summary>
        /// Order matters: the base setup runs first, the string resource pointer is set before the
        /// tree is built because the resource-based literals read from it, then the dependencies
        /// are registered, and request validation is turned on last.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // Points this instance at the shared resource loaded once by the constructor, starting
            // at offset 0.
            this.SetStringResourcePointer(global::ASP.taskinformation_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            // Registers the markup and code-behind paths kept in the static list for this page
            // instance.
            this.AddWrappedFileDependencies(global::ASP.taskinformation_aspx.@__fileDependencies);
            // Turns on request validation, so form, query string and cookie values are checked as
            // they are read later in the request.
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// Returns the same fixed value for every instance of this page type; nothing is computed
        /// per request.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 531267925;
        }
        
        /// <summary>
        /// Hands the request straight to the base class, which runs the page life cycle, including
        /// FrameworkInitialize and the render delegate installed above.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}

#pragma warning restore 1591

/*
 * Builds the MoreFilters.aspx page's controls at run time and writes its outer HTML. The page is a
 * post form holding a table with a "Filters:" label, two radio buttons in the shared group
 * "filter", a list box and three buttons. Handlers from Velvario.Web.MoreFilters are wired to both
 * radio buttons and to the Highlight and Apply buttons. FrameworkInitialize starts the build:
 * __BuildControlTree calls __BuildControlForm1, which calls each per-control builder in table
 * order and places literal HTML between them. __Render__control1 then writes the head and body and
 * renders the form inside. The static string resource and file dependencies are loaded by the
 * first instance that finds the flag unset, and all later instances reuse them.
 */
using System;

namespace ASP {
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class morefilters_aspx : global::Velvario.Web.MoreFilters, global::System.Web.IHttpHandler {
        
        /// <summary>
        /// Set only after both shared statics are filled, so later instances skip reading them
        /// again.
        /// </summary>
        private static bool @__initialized;

        /// <summary>
        /// Shared by every instance of the page and handed to SetStringResourcePointer in
        /// FrameworkInitialize.
        /// </summary>
        private static object @__stringResource;

        /// <summary>
        /// Built from the markup and code-behind paths, and added to each instance in
        /// FrameworkInitialize.
        /// </summary>
        private static object @__fileDependencies;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public morefilters_aspx() {
            this.AppRelativeVirtualPath = "~/MoreFilters.aspx";
            // Only an instance that sees the flag still false loads the statics; the flag is set
            // last, so a partly loaded state is never marked done.
            if ((global::ASP.morefilters_aspx.@__initialized == false)) {
                global::ASP.morefilters_aspx.@__stringResource = this.ReadStringResource();
                global::ASP.morefilters_aspx.@__fileDependencies = this.GetWrappedFileDependencies(new string[] {
                            "~/MoreFilters.aspx",
                            "~/MoreFilters.aspx.cs"});
                global::ASP.morefilters_aspx.@__initialized = true;
            }
            // ScriptTimeout is in seconds and is set on every construction, outside the one-time
            // block.
            this.Server.ScriptTimeout = 30000000;
        }
        
        /// <summary>
        /// Creates the label and stores it in the page's labelFilter field before configuring it,
        /// so code-behind code that uses labelFilter refers to this same instance.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Label @__BuildControllabelFilter() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            this.labelFilter = @__ctrl;
            // The skin is applied before the explicit properties below, so those values win over
            // any skin values.
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "labelFilter";
            ((global::System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "FONT-SIZE:8.25pt; FONT-FAMILY:\'MS Sans Serif\'");
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            // The text is added as a child literal rather than through Text, so "Filters:" renders
            // inside the label's element.
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("Filters:"));
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the Task radio button in the same way, with its change event bound to the
        /// code-behind handler.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.RadioButton @__BuildControlradioButtonTask() {
            global::System.Web.UI.WebControls.RadioButton @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.RadioButton();
            this.radioButtonTask = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "radioButtonTask";
            @__ctrl.Text = "Task";
            ((global::System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "FONT-SIZE:8.25pt; FONT-FAMILY:\'MS Sans Serif\'");
            // This group name matches radioButtonResource, so the browser lets only one of the two
            // be checked at a time.
            @__ctrl.GroupName = "filter";
            // AutoPostBack submits the form as soon as the choice changes, so the CheckedChanged
            // handler runs on that postback rather than waiting for a button.
            @__ctrl.AutoPostBack = true;
            @__ctrl.CheckedChanged += new global::System.EventHandler(this.radioButtonTask_CheckedChanged);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.RadioButton @__BuildControlradioButtonResource() {
            global::System.Web.UI.WebControls.RadioButton @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.RadioButton();
            this.radioButtonResource = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "radioButtonResource";
            @__ctrl.Text = "Resource";
            ((global::System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "FONT-SIZE:8.25pt; FONT-FAMILY:\'MS Sans Serif\'");
            // This name must stay equal to radioButtonTask's group; if it differs, both buttons
            // could be checked together.
            @__ctrl.GroupName = "filter";
            @__ctrl.AutoPostBack = true;
            @__ctrl.CheckedChanged += new global::System.EventHandler(this.radioButtonResource_CheckedChanged);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.ListBox @__BuildControllistBoxFilters() {
            global::System.Web.UI.WebControls.ListBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.ListBox();
            this.listBoxFilters = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "listBoxFilters";
            ((global::System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "FONT-SIZE:8.25pt; FONT-FAMILY:\'MS Sans Serif\'");
            // Fixed pixel size of 264 by 184, which fits the 172px-high table row built in
            // __BuildControlForm1.
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(264D, global::System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.Height = new System.Web.UI.WebControls.Unit(184D, global::System.Web.UI.WebControls.UnitType.Pixel);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Button @__BuildControlbuttonHighlight() {
            global::System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Button();
            this.buttonHighlight = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "buttonHighlight";
            @__ctrl.Text = "Highlight";
            ((global::System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "FONT-SIZE:8.25pt; FONT-FAMILY:\'MS Sans Serif\'");
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(80D, global::System.Web.UI.WebControls.UnitType.Pixel);
            // Clicking Highlight posts back and runs buttonHighlight_Click during event handling,
            // after Page_Load.
            @__ctrl.Click += new global::System.EventHandler(this.buttonHighlight_Click);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Button @__BuildControlbuttonApply() {
            global::System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Button();
            this.buttonApply = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "buttonApply";
            @__ctrl.Text = "Apply";
            ((global::System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "FONT-SIZE:8.25pt; FONT-FAMILY:\'MS Sans Serif\'");
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(80D, global::System.Web.UI.WebControls.UnitType.Pixel);
            // Apply posts back to buttonApply_Click in the same way as Highlight.
            @__ctrl.Click += new global::System.EventHandler(this.buttonApply_Click);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Button @__BuildControlbuttonCancel() {
            global::System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Button();
            this.buttonCancel = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "buttonCancel";
            @__ctrl.Text = "Cancel";
            ((global::System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "FONT-SIZE:8.25pt; FONT-FAMILY:\'MS Sans Serif\'");
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(80D, global::System.Web.UI.WebControls.UnitType.Pixel);
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the form and its whole table. Each builder stores its control in the matching
        /// page field, so those fields are set by the time the page's load and event handlers run.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlForm @__BuildControlForm1() {
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlForm();
            this.Form1 = @__ctrl;
            @__ctrl.ID = "Form1";
            @__ctrl.Method = "post";
            // Each AddParsedSubObject appends one child in turn, so the call order is the render
            // order. Moving a call moves that control to a different table cell.
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl(@"
			    <TABLE cellSpacing=""0"" cellPadding=""2"" border=""0"">
				    <TR>
					    <TD style=""HEIGHT: 27px"" width=""100"">
						    <FONT face=""MS Sans Serif""></FONT>
						    <P>
							    &nbsp;</P>
					    </TD>
					    <TD style=""HEIGHT: 27px"">
						    "));
            global::System.Web.UI.WebControls.Label @__ctrl1;
            @__ctrl1 = this.__BuildControllabelFilter();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("</TD>\r\n\t\t\t\t\t<TD style=\"HEIGHT: 27px\">\r\n\t\t\t\t\t\t"));
            global::System.Web.UI.WebControls.RadioButton @__ctrl2;
            @__ctrl2 = this.__BuildControlradioButtonTask();
            @__parser.AddParsedSubObject(@__ctrl2);
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("</TD>\r\n\t\t\t\t\t<TD style=\"HEIGHT: 27px\" colSpan=\"2\">\r\n\t\t\t\t\t\t"));
            global::System.Web.UI.WebControls.RadioButton @__ctrl3;
            @__ctrl3 = this.__BuildControlradioButtonResource();
            @__parser.AddParsedSubObject(@__ctrl3);
            // Closes the first row, which holds the label and both radio buttons, and opens a
            // second row whose cell spans four columns for the list box.
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("</TD>\r\n\t\t\t\t</TR>\r\n\t\t\t\t<TR>\r\n\t\t\t\t\t<TD style=\"HEIGHT: 172px\" width=\"20\" colSpan=\"4\">\r\n\t\t\t\t\t\t"));
            global::System.Web.UI.WebControls.ListBox @__ctrl4;
            @__ctrl4 = this.__BuildControllistBoxFilters();
            @__parser.AddParsedSubObject(@__ctrl4);
            // The third row holds the Highlight, Apply and Cancel buttons in separate cells.
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("</TD>\r\n\t\t\t\t\t<TD style=\"HEIGHT: 172px\" colSpan=\"3\"></TD>\r\n\t\t\t\t\t<TD style=\"HEIGHT: 172px\"></TD>\r\n\t\t\t\t\t<TD style=\"HEIGHT: 172px\"></TD>\r\n\t\t\t\t</TR>\r\n\t\t\t\t<TR>\r\n\t\t\t\t\t<TD style=\"HEIGHT: 30px\" width=\"20\">\r\n\t\t\t\t\t\t"));
            global::System.Web.UI.WebControls.Button @__ctrl5;
            @__ctrl5 = this.__BuildControlbuttonHighlight();
            @__parser.AddParsedSubObject(@__ctrl5);
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("</TD>\r\n\t\t\t\t\t<TD style=\"HEIGHT: 30px\">&nbsp;\r\n\t\t\t\t\t\t"));
            global::System.Web.UI.WebControls.Button @__ctrl6;
            @__ctrl6 = this.__BuildControlbuttonApply();
            @__parser.AddParsedSubObject(@__ctrl6);
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("</TD>\r\n\t\t\t\t\t<TD style=\"HEIGHT: 30px\"></TD>\r\n\t\t\t\t\t<TD style=\"HEIGHT: 30px\">\r\n\t\t\t\t\t\t"));
            global::System.Web.UI.WebControls.Button @__ctrl7;
            @__ctrl7 = this.__BuildControlbuttonCancel();
            @__parser.AddParsedSubObject(@__ctrl7);
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("</TD>\r\n\t\t\t\t</TR>\r\n\t\t\t</TABLE>\r\n\t\t"));
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the page's tree. InitializeCulture runs first, so the request's culture is in
        /// place before any control is created.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(@global::ASP.morefilters_aspx @__ctrl) {
            this.InitializeCulture();
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl1;
            @__ctrl1 = this.__BuildControlForm1();
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            // The form is the page's only parsed child, which is why __Render__control1 can reach
            // it as Controls[0].
            @__parser.AddParsedSubObject(@__ctrl1);
            // The delegate replaces the page's default rendering of its children, so
            // __Render__control1 must write the surrounding HTML and render the form itself.
            @__ctrl.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        private void @__Render__control1(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer) {
            @__w.Write("\r\n<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.0 Transitional//EN\" >\r\n<H" +
                    "TML>\r\n\t<HEAD>\r\n\t\t<title>");
            
            #line 3 "MoreFilters.aspx"
            // The page's Title property fills the title element.
            @__w.Write(this.Title);
            
            #line default
            #line hidden
            @__w.Write("</title>\r\n\r\n\t\t<LINK rel=\"stylesheet\" type=\"text/css\" href=\'");
            
            #line 5 "MoreFilters.aspx"
            // The session theme path becomes the stylesheet URL prefix. For "themes/blue" the link
            // is themes/blue/DaVinci.css; if the session value is null, nothing is written and the
            // link becomes /DaVinci.css.
            @__w.Write(this.Session["sThemePath"]);
            
            #line default
            #line hidden
            @__w.Write("/DaVinci.css\'>\r\n\t\t<script src=\'js/client.js\'></script>\t\t\r\n\t</head>\r\n\t<b" +
                    "ody rightmargin=\"0\" bottommargin=\"0\">\r\n\t\t");
            
            #line 8 "MoreFilters.aspx"
 // Renders the form built in __BuildControlTree; adding another parsed child before it would
 // change what index 0 renders.
 parameterContainer.Controls[0].RenderControl(@__w); 
            
            #line default
            #line hidden
            @__w.Write("\r\n\t</body>\r\n</HTML>\r\n");
        }
        
        /// <summary>
        /// The order matters: the resource pointer is set before the tree is built, and the
        /// dependencies and input validation are added afterwards.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(global::ASP.morefilters_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.morefilters_aspx.@__fileDependencies);
            // Turns on request validation, so posted form and query values are checked when they
            // are read.
            this.Request.ValidateInput();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            // Returns a fixed constant for this page type.
            return -22464847;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            // Passes the request to the base page, which runs the page life cycle.
            base.ProcessRequest(context);
        }
    }
}

/*
 * Builds the MoreViews page's controls and writes its HTML. The page is a posted form with a
 * "Views:" label, a views list box and Apply and Cancel buttons laid out in a table, inside a head
 * that loads a theme stylesheet and defines a _Submit script. The constructor fills the static
 * string resource and dependency list the first time the type is used. FrameworkInitialize then
 * attaches them to each instance, builds the tree and turns on request validation. Output comes
 * from a render delegate that writes the head text and then the form, which is the page's first
 * child.
 */
using System;

namespace ASP
{
	[System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
	public class moreviews_aspx : Velvario.Web.MoreViews, System.Web.IHttpHandler {
        
        /// <summary>
        /// Guards the one-time static setup in the constructor; once it is true, later instances
        /// reuse the stored resource and dependencies.
        /// </summary>
        private static bool __initialized;
        
        /// <summary>
        /// The string resource is read once and handed to each instance in FrameworkInitialize, so
        /// resource-based literals and WriteUTF8ResourceString can read from it.
        /// </summary>
        private static object __stringResource;
        
        /// <summary>
        /// Dependencies on the .aspx and its code file are wrapped once and added to every instance
        /// in FrameworkInitialize.
        /// </summary>
        private static object __fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public moreviews_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/MoreViews.aspx";
            if ((ASP.moreviews_aspx.__initialized == false)) {
                ASP.moreviews_aspx.__stringResource = this.ReadStringResource();
                dependencies = new string[2];
                dependencies[0] = "~/MoreViews.aspx";
                dependencies[1] = "~/MoreViews.aspx.cs";
                ASP.moreviews_aspx.__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                ASP.moreviews_aspx.__initialized = true;
            }
            this.Server.ScriptTimeout = 30000000;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label __BuildControllabelViews() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            // Stores the control in labelViews before configuring it, so other page code reaches
            // this same instance.
            this.labelViews = @__ctrl;
            // The skin is applied before ID and style are set, so the values set afterwards take
            // precedence over skin values.
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "labelViews";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "font-family:\'MS Sans Serif\'; font-size:8.25pt;");
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // The label's text is a literal child, so the label renders "Views:".
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("Views:"));
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.ListBox __BuildControllistBoxViews() {
            System.Web.UI.WebControls.ListBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListBox();
            // No items are added here, so the list box starts empty when built.
            this.listBoxViews = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "listBoxViews";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "font-family:\'MS Sans Serif\'; font-size:8.25pt; width:224px; height:165px");
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Button __BuildControlbuttonApply() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.buttonApply = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "buttonApply";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "font-family:\'MS Sans Serif\'; font-size:8.25pt; width:75px; height:23px");
            @__ctrl.Text = "Apply";
            // Only Apply gets a server Click handler, buttonApply_Click; Cancel is built with
            // none.
            @__ctrl.Click += new System.EventHandler(this.buttonApply_Click);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Button __BuildControlbuttonCancel() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.buttonCancel = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "buttonCancel";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "font-family:\'MS Sans Serif\'; font-size:8.25pt; width:75px; height:23px");
            @__ctrl.Text = "Cancel";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControlForm1() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.Form1 = @__ctrl;
            @__ctrl.ID = "Form1";
            @__ctrl.Method = "post";
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // Child order is literal, label, literal, list box, literal, Apply, literal, Cancel,
            // literal; the literal markup between the controls forms the table cells around them.
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(136201, 316, true));
            System.Web.UI.WebControls.Label __ctrl1 = this.__BuildControllabelViews();
            @__parser.AddParsedSubObject(__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</TD>\r\n\t\t\t\t\t<TD style=\"WIDTH: 117px; HEIGHT: 23px\"></TD>\r\n\t\t\t\t</TR>"+
                    "\r\n\t\t\t\t<TR>\r\n\t\t\t\t\t<TD style=\"WIDTH: 10px; HEIGHT: 168px\"></TD>\r\n\t\t\t\t\t<TD sty"+
                    "le=\"WIDTH: 233px; HEIGHT: 168px\" colSpan=\"2\">\r\n\t\t\t\t\t\t"));
            System.Web.UI.WebControls.ListBox __ctrl2 = this.__BuildControllistBoxViews();
            @__parser.AddParsedSubObject(__ctrl2);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</TD>\r\n\t\t\t\t\t<TD style=\"HEIGHT: 168px\"></TD>\r\n\t\t\t\t</TR>\r\n\t\t\t"+
                    "\t<TR>\r\n\t\t\t\t\t<TD style=\"WIDTH: 10px\"></TD>\r\n\t\t\t\t\t<TD style=\"WIDTH: 116px\">&nb"+
                    "sp;&nbsp;&nbsp;&nbsp;\r\n\t\t\t\t\t\t"));
            System.Web.UI.WebControls.Button __ctrl3 = this.__BuildControlbuttonApply();
            @__parser.AddParsedSubObject(__ctrl3);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</TD>\r\n\t\t\t\t\t<TD style=\"WIDTH: 117px\">\r\n\t\t\t\t\t\t"));
            System.Web.UI.WebControls.Button __ctrl4 = this.__BuildControlbuttonCancel();
            @__parser.AddParsedSubObject(__ctrl4);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</TD>\r\n\t\t\t\t</TR>\r\n\t\t\t</TABLE>\r\n\t\t"));
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControlTree(ASP.moreviews_aspx __ctrl) {
            // Culture is set up before any control is built.
            this.InitializeCulture();
            System.Web.UI.HtmlControls.HtmlForm __ctrl1 = this.__BuildControlForm1();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            // The form becomes the page's only parsed child, which is why __Render__control1 can
            // render it as Controls[0].
            @__parser.AddParsedSubObject(__ctrl1);
            // The page renders through this delegate rather than by rendering its children
            // directly.
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Render__control1));
        }
        
        private void __Render__control1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            __w.Write("\r\n<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.0 Transitional//EN\" >\r\n<HTML>\r\n\t<HEAD>\r\n " +
                    "\t\t<title>");
            __w.Write(this.sMoreViews);
            this.WriteUTF8ResourceString(__w, 136517, 321, true);
            // The session theme path is written directly before "epc.css", so it must end where a
            // file name can follow, e.g. "themes/blue/" gives "themes/blue/epc.css".
            __w.Write(this.Session["sThemePath"]);
            __w.Write("epc.css\">\r\n\t\t<SCRIPT type=\"text/javascript\" language=\"JavaScript\">\r\n\t\tfunction _" +
                    "Submit()\r\n\t\t{\r\n\t\t\ttry\r\n\t\t\t{\r\n\t\t\t\tvar v = window.opener;\r\n\t\t\t\tv.SwitchVie" +
                    "w( \'");
            __w.Write(System.Web.HttpUtility.JavaScriptStringEncode(System.Convert.ToString(this.mpage)));
            __w.Write("\', \'");
            __w.Write(System.Web.HttpUtility.JavaScriptStringEncode(System.Convert.ToString(this.mppfile)));
            __w.Write("\', \'");
            // viewname passes through Utils.EscapeSQL first and is then JavaScript-encoded.
            __w.Write(System.Web.HttpUtility.JavaScriptStringEncode(Velvario.Web.Utils.EscapeSQL(this.viewname)));
            // window.close follows SwitchView inside the try, so if the opener or SwitchView
            // throws, the error is swallowed and the window stays open.
            __w.Write("\');\r\n\t\t\t\twindow.close();\r\n\t\t\t}\r\n\t\t\tcatch (e)\r\n\t\t\t{\r\n\t\t\t}\r\n\t\t}\r\n\t\t</S" +
                    "CRIPT>\r\n\t</HEAD>\r\n\t<body>\r\n\t\t");
            // Controls[0] is the form added in __BuildControlTree.
            parameterContainer.Controls[0].RenderControl(__w);
            __w.Write("\r\n\t</body>\r\n</HTML>\r\n");
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // The resource pointer must be set before the tree is built, because the form's first
            // literal is read from that resource.
            this.SetStringResourcePointer(ASP.moreviews_aspx.__stringResource, 0);
            this.__BuildControlTree(this);
            this.AddWrappedFileDependencies(ASP.moreviews_aspx.__fileDependencies);
            // Request collections read after this point are checked by ASP.NET request validation.
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            return -1079798763;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            // Handling is left entirely to the base Page.
            base.ProcessRequest(context);
        }
    }
}

/*
 * Builds and renders the page at ~/HideColumn.aspx: a post-back form holding a column drop-down
 * and OK and Cancel buttons, laid out inside literal table markup. The constructor loads the
 * page's string resource and its file dependency list once, into static fields that every instance
 * shares. FrameworkInitialize then points the page at that resource, builds the control tree and
 * registers the dependencies. The tree is a single form whose children come from one builder
 * method per control, and a render delegate writes the page head around that form. OK clicks go to
 * the inherited buttonOK_Click.
 */
namespace ASP {
    
    
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class hidecolumn_aspx : Velvario.Web.Migrated_HideColumn, System.Web.IHttpHandler {
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public hidecolumn_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/HideColumn.aspx";
            // The static flag limits the resource read and the dependency setup to the first
            // construction; later instances reuse the stored objects.
            if ((global::ASP.hidecolumn_aspx.@__initialized == false)) {
                global::ASP.hidecolumn_aspx.@__stringResource = this.ReadStringResource();
                dependencies = new string[2];
                dependencies[0] = "~/HideColumn.aspx";
                // Both the markup file and its code-behind are listed, so FrameworkInitialize
                // records the page as depending on each of them.
                dependencies[1] = "~/HideColumn.aspx.cs";
                global::ASP.hidecolumn_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.hidecolumn_aspx.@__initialized = true;
            }
            // This runs on every construction, outside the one-time block; ScriptTimeout is
            // measured in seconds.
            this.Server.ScriptTimeout = 30000000;
        }
        
        /// <summary>
        /// This and the two fields below are static, so every instance of the page and every
        /// request share them.
        /// </summary>
        private static bool @__initialized;
        
        private static object @__stringResource;
        
        private static object @__fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.DropDownList @__BuildControldropDownColumns() {
            System.Web.UI.WebControls.DropDownList @__ctrl;
            System.Web.UI.WebControls.DropDownList @__parser;
            @__ctrl = new System.Web.UI.WebControls.DropDownList();
            dropDownColumns = @__ctrl;
            @__parser = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "dropDownColumns";
            @__parser.Font.Names = new string[] {
                    "MS Sans Serif"};
            @__parser.Font.Size = new System.Web.UI.WebControls.FontUnit(new System.Web.UI.WebControls.Unit(8.25, System.Web.UI.WebControls.UnitType.Point));
            @__parser.Width = new System.Web.UI.WebControls.Unit(272, System.Web.UI.WebControls.UnitType.Pixel);
            @__parser.Height = new System.Web.UI.WebControls.Unit(21, System.Web.UI.WebControls.UnitType.Pixel);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Button @__BuildControlbuttonOK() {
            System.Web.UI.WebControls.Button @__ctrl;
            System.Web.UI.WebControls.Button @__parser;
            @__ctrl = new System.Web.UI.WebControls.Button();
            buttonOK = @__ctrl;
            @__parser = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "buttonOK";
            @__parser.Width = new System.Web.UI.WebControls.Unit(80, System.Web.UI.WebControls.UnitType.Pixel);
            @__parser.Font.Size = new System.Web.UI.WebControls.FontUnit(new System.Web.UI.WebControls.Unit(8.25, System.Web.UI.WebControls.UnitType.Point));
            @__parser.Font.Names = new string[] {
                    "MS Sans Serif"};
            @__parser.Text = "OK";
            @__parser.Height = new System.Web.UI.WebControls.Unit(23, System.Web.UI.WebControls.UnitType.Pixel);
            // OK is the only button given a server Click handler; Cancel gets none here.
            @__ctrl.Click += new System.EventHandler(this.buttonOK_Click);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Button @__BuildControlbuttonCancel() {
            System.Web.UI.WebControls.Button @__ctrl;
            System.Web.UI.WebControls.Button @__parser;
            @__ctrl = new System.Web.UI.WebControls.Button();
            buttonCancel = @__ctrl;
            @__parser = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "buttonCancel";
            @__parser.Width = new System.Web.UI.WebControls.Unit(80, System.Web.UI.WebControls.UnitType.Pixel);
            @__parser.Font.Size = new System.Web.UI.WebControls.FontUnit(new System.Web.UI.WebControls.Unit(8.25, System.Web.UI.WebControls.UnitType.Point));
            @__parser.Font.Names = new string[] {
                    "MS Sans Serif"};
            @__parser.Text = "Cancel";
            @__parser.Height = new System.Web.UI.WebControls.Unit(23, System.Web.UI.WebControls.UnitType.Pixel);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlForm1() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            System.Web.UI.HtmlControls.HtmlForm @__parser;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            Form1 = @__ctrl;
            @__parser = @__ctrl;
            @__ctrl.ID = "Form1";
            @__parser.Method = "post";
            System.Web.UI.IParserAccessor @__parentParserAccessor;
            @__parentParserAccessor = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // This literal is read from the string resource that FrameworkInitialize sets before
            // the tree is built, so it fails if that order changes.
            @__parentParserAccessor.AddParsedSubObject(this.CreateResourceBasedLiteralControl(77273, 389, true));
            System.Web.UI.WebControls.DropDownList @__ctrl1;
            @__ctrl1 = this.@__BuildControldropDownColumns();
            @__parentParserAccessor.AddParsedSubObject(@__ctrl1);
            @__parentParserAccessor.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\t\t\t\t\t</td>\r\n\t\t\t\t</tr>\r\n\t\t\t\t<tr style=\"width:100%;height:20px;\">\r\n\t\t\t\t\t<td style=\"width:100%; height: 20px\"></td>\r\n\t\t\t\t</tr>\r\n\t\t\t" +
                        "\t<tr style=\"width:100%\">\r\n\t\t\t\t\t<td style=\"width:100%;padding-left:10px\">\r\n\t\t\t\t\t\t"));
            System.Web.UI.WebControls.Button @__ctrl2;
            @__ctrl2 = this.@__BuildControlbuttonOK();
            @__parentParserAccessor.AddParsedSubObject(@__ctrl2);
            @__parentParserAccessor.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\t\t\t\t\t    "));
            System.Web.UI.WebControls.Button @__ctrl3;
            @__ctrl3 = this.@__BuildControlbuttonCancel();
            @__parentParserAccessor.AddParsedSubObject(@__ctrl3);
            @__parentParserAccessor.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\t\t\t\t    </td>\r\n\t\t\t\t</tr>\r\n\t\t\t</table>\r\n\t\t"));
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.hidecolumn_aspx @__ctrl) {
            this.InitializeCulture();
            System.Web.UI.HtmlControls.HtmlForm @__ctrl1;
            @__ctrl1 = this.@__BuildControlForm1();
            System.Web.UI.IParserAccessor @__parentParserAccessor;
            @__parentParserAccessor = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parentParserAccessor.AddParsedSubObject(@__ctrl1);
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        /// <summary>
        /// This writes the document shell around the form: the doctype and the title from sTitle, a
        /// resource span, the theme path from session, and another resource span.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            @__w.Write("\r\n<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.0 Transitional//EN\" >\r\n<html>\r\n\t<head>\r\n\t\t<title>");
            @__w.Write(sTitle);
            this.WriteUTF8ResourceString(@__w, 77662, 329, true);
            @__w.Write(this.Session["sThemePath"]);
            this.WriteUTF8ResourceString(@__w, 77991, 305, true);
            // Controls[0] is the form, because __BuildControlTree adds it as the page's only
            // child.
            parameterContainer.Controls[0].RenderControl(@__w);
            @__w.Write("\r\n\t</body>\r\n</html>\r\n");
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(global::ASP.hidecolumn_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.hidecolumn_aspx.@__fileDependencies);
            // This marks the request's input collections to be validated when they are read.
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return -210199818;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}

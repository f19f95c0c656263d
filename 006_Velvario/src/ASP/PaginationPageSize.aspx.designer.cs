namespace ASP {
    #line 1 "c:/temp/PaginationPageSize.aspx.cs"
    using System;

    #line default
    #line hidden
    #line 1 "c:/temp/PaginationPageSize.aspx.cs"

    #line default
    #line hidden
    #line 1 "c:/temp/PaginationPageSize.aspx.cs"

    #line default
    #line hidden
    #line 1 "c:/temp/PaginationPageSize.aspx.cs"

    #line default
    #line hidden
    #line 1 "c:/temp/PaginationPageSize.aspx.cs"

    #line default
    #line hidden
    #line 1 "c:/temp/PaginationPageSize.aspx.cs"
    using System.Web;

    #line default
    #line hidden
    #line 1 "c:/temp/PaginationPageSize.aspx.cs"
    using System.Web.Profile;

    #line default
    #line hidden
    #line 1 "c:/temp/PaginationPageSize.aspx.cs"
    using System.Web.Security;

    #line default
    #line hidden
    #line 1 "c:/temp/PaginationPageSize.aspx.cs"
    using System.Web.SessionState;

    #line default
    #line hidden
    #line 1 "c:/temp/PaginationPageSize.aspx.cs"
    using System.Web.UI;

    #line default
    #line hidden
    #line 1 "c:/temp/PaginationPageSize.aspx.cs"
    using System.Web.UI.HtmlControls;

    #line default
    #line hidden
    #line 1 "c:/temp/PaginationPageSize.aspx.cs"
    using System.Web.UI.WebControls;

    #line default
    #line hidden
    #line 1 "c:/temp/PaginationPageSize.aspx.cs"
    using System.Web.UI.WebControls.WebParts;

    #line default
    #line hidden
    #line 1 "c:/temp/PaginationPageSize.aspx.cs"

    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class paginationpagesize_aspx : Velvario.Web.PaginationPageSize, System.Web.IHttpHandler {
        
        private static bool @__initialized;
        
        private static object @__stringResource;

        private static object @__fileDependencies;
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public paginationpagesize_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/PaginationPageSize.aspx";
            if ((global::ASP.paginationpagesize_aspx.@__initialized == false)) {
                global::ASP.paginationpagesize_aspx.@__stringResource = this.ReadStringResource();
                dependencies = new string[2];
                dependencies[0] = "~/PaginationPageSize.aspx";
                dependencies[1] = "~/PaginationPageSize.aspx.cs";
                global::ASP.paginationpagesize_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.paginationpagesize_aspx.@__initialized = true;
            }
            this.Server.ScriptTimeout = 30000000;
        }
        
        protected override bool SupportAutoEvents {
            get {
                return false;
            }
        }
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlInputText @__BuildControlText1() {
            System.Web.UI.HtmlControls.HtmlInputText @__ctrl;

            #line 11 "PaginationPageSize.aspx"
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputText();

            #line default
            #line hidden
            this.Text1 = @__ctrl;

            #line 11 "PaginationPageSize.aspx"
            @__ctrl.ID = "Text1";
            
            #line 11 "PaginationPageSize.aspx"
            @__ctrl.Attributes["style"] = "WIDTH: 48px; HEIGHT: 22px";

            #line default
            #line hidden
            
            #line 11 "PaginationPageSize.aspx"
            @__ctrl.Attributes["autocomplete"] = "off";

            #line default
            #line hidden
            
            #line 11 "PaginationPageSize.aspx"
            @__ctrl.Attributes["onkeypress"] = "javascript:doKey(event);";

            #line default
            #line hidden
            
            #line 11 "PaginationPageSize.aspx"
            @__ctrl.Attributes["type"] = "text";

            #line default
            #line hidden
            
            #line 11 "PaginationPageSize.aspx"
            @__ctrl.Size = 2;

            #line default
            #line hidden
            
            #line 11 "PaginationPageSize.aspx"
            @__ctrl.Name = "Text1";

            #line default
            #line hidden
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlForm1() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;

            #line 9 "PaginationPageSize.aspx"
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();

            #line default
            #line hidden
            this.Form1 = @__ctrl;

            #line 9 "PaginationPageSize.aspx"
            @__ctrl.ID = "Form1";
            
            #line 9 "PaginationPageSize.aspx"
            @__ctrl.Method = "post";

            #line default
            #line hidden
            
            #line 9 "PaginationPageSize.aspx"
            @__ctrl.Action = "javascript:dook();";

            #line default
            #line hidden
            System.Web.UI.HtmlControls.HtmlInputText __ctrl1;
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            
            #line 11 "PaginationPageSize.aspx"
            __ctrl1 = this.__BuildControlText1();

            #line default
            #line hidden
            
            #line 11 "PaginationPageSize.aspx"
            @__parser.AddParsedSubObject(__ctrl1);

            #line default
            #line hidden
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderForm1));
            return @__ctrl;
        }
        
        private void @__RenderForm1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            this.WriteUTF8ResourceString(@__w, 164474, 256, true);
            
            #line 19 "PaginationPageSize.aspx"
            @__w.Write(Units);

            #line default
            #line hidden
            @__w.Write("\r\n" +
                    "\t\t\t\t\t\t\t&nbsp;for one page</FONT>\r\n" +
                    "\t\t\t\t\t</TD>\r\n" +
                    "\t\t\t\t</TR>\r\n" +
                    "\t\t\t\t<TR>\r\n" +
                    "\t\t\t\t\t<TD class=\"Header3\" align=\"center\" valign=\"middle\">\r\n" +
                    "\t\t\t\t\t\t");
            parameterContainer.Controls[0].RenderControl(@__w);
            this.WriteUTF8ResourceString(@__w, 164730, 264, true);
        }

        #pragma warning disable 1591

        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(paginationpagesize_aspx __ctrl) {

            #line 1 "PaginationPageSize.aspx"
            __ctrl.InitializeCulture();

            #line default
            #line hidden
            System.Web.UI.HtmlControls.HtmlForm __ctrl1;

            #line 9 "PaginationPageSize.aspx"
            __ctrl1 = __ctrl.@__BuildControlForm1();

            #line default
            #line hidden
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(__ctrl));

            #line 9 "PaginationPageSize.aspx"
            @__parser.AddParsedSubObject(__ctrl1);

            #line default
            #line hidden
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(__ctrl.__Render__control1));
        }
        
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            this.WriteUTF8ResourceString(@__w, 164994, 432, true);
            
            #line 34 "PaginationPageSize.aspx"
            @__w.Write(Session["sThemePath"]);

            #line default
            #line hidden
            @__w.Write("theme.css\">\r\n" +
                    "\t\t<LINK rel=\"stylesheet\" type=\"text/css\" href=\"");
            
            #line 35 "PaginationPageSize.aspx"
            @__w.Write(Session["sThemePath"]);

            #line default
            #line hidden
            this.WriteUTF8ResourceString(@__w, 165426, 915, true);
            parameterContainer.Controls[0].RenderControl(@__w);
            @__w.Write("\r\n\t</BODY>\r\n</HTML>\r\n");
        }

        #pragma warning restore 1591

        #line hidden
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(global::ASP.paginationpagesize_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.paginationpagesize_aspx.@__fileDependencies);
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return -1172115274;
        }
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
#pragma warning restore 1591

namespace ASP {
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class header_aspx : global::Velvario.Web.Migrated_header, global::System.Web.IHttpHandler {
        
        private static bool @__initialized;

        private static object @__stringResource;

        private static object @__fileDependencies;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public header_aspx() {
            this.AppRelativeVirtualPath = "~/header.aspx";
            // The static resource and dependencies are read by the first instance only, then
            // shared by all later requests.
            if ((global::ASP.header_aspx.@__initialized == false)) {
                global::ASP.header_aspx.@__stringResource = this.ReadStringResource();
                global::ASP.header_aspx.@__fileDependencies = this.GetWrappedFileDependencies(new string[] {
                            "~/header.aspx",
                            "~/PageSetup.aspx",
                            "~/PageSetup.aspx.cs",
                            "~/header.aspx.cs"});
                global::ASP.header_aspx.@__initialized = true;
            }
            // ScriptTimeout is counted in seconds.
            this.Server.ScriptTimeout = 30000000;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(@global::ASP.header_aspx @__ctrl) {
            this.InitializeCulture();
            @__ctrl.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        private void @__Render__control1(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer) {
            @__w.Write("\r\n<!DOCTYPE html public \"-//w3c//dtd html 4.0 transitional//en\" > \r\n\r\n<HTML>\r\n\r\n<HEAD>\r\n<TITLE>Project Viewer</TITLE>\r\n<LINK rel=\"stylesheet\" type=\"text/css\" href=\'");
            // The session's theme path is written as it is into the single-quoted href.
            @__w.Write(this.Session["sThemePath"]);
            // Writes a resource block of 646 bytes starting at offset 268470. The conditional
            // script below continues it.
            this.WriteUTF8ResourceString(@__w, 268470, 646, true);
            // With "ps" present, the script opens PageSetup.aspx in a 400 by 300 window, using
            // values from the opener window. Otherwise, it goes back in history, or shows m_na
            // when there is no history.
            if (this.PageSetup) {
                @__w.Write("\r\n\t\tnew_window(\"PageSetup.aspx?mppfile=\" + top.opener.LastMpp + \"&lng=\" + top.opener.ChoosenLanguageName + \"&type=PageSetup\", \'PageSetup\', \'400\', \'300\');\r\n\t\t");
            }
            else {
                @__w.Write("\r\n\t\tif ( top.window.history.length > 0 )\r\n\t\t{\r\n\t\t\ttop.window.history.back();\r\n\t\t}\r\n\t\telse \r\n\t\t{\r\n\t\t\talert(\'");
                // m_na is written inside a single-quoted JavaScript string.
                @__w.Write(this.m_na);
                @__w.Write("\');\r\n\t\t}\r\n\t\t");
            }
            // This block starts where the first one ends: 268470 + 646 = 269116.
            this.WriteUTF8ResourceString(@__w, 269116, 358, true);
            // m_wait is likewise written inside a single-quoted JavaScript string, which the
            // resource block before it opens.
            @__w.Write(this.m_wait);
            @__w.Write("\');\r\n\t</SCRIPT></DIV></MARQUEE></TD>\r\n\t<TD align=\"right\">\r\n\t\t<A class=\"menu\" href=\"javascript:Print();\">&nbsp;");
            // The menu labels are written as they are into the link text.
            @__w.Write(this.m_print);
            @__w.Write("&nbsp;</A>\r\n\t\t&nbsp;&nbsp;&nbsp;\r\n\t\t<A class=\"menu\" href=\"javascript:PageSetup();\">&nbsp;");
            @__w.Write(this.m_pagesetup);
            @__w.Write("&nbsp;</A>\t\r\n\t\t&nbsp;&nbsp;&nbsp;\r\n\t\t<A class=\"menu\" href=\"javascript:Back();\">&nbsp;");
            @__w.Write(this.m_close);
            @__w.Write("&nbsp;</A>&nbsp;&nbsp;&nbsp;\t\t\r\n\t</TD>\r\n</TR>\r\n</TABLE>\r\n\r\n</BODY>\r\n\r\n</HTML>");
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // The resource pointer must be set before the control tree is built, because the
            // render method reads its blocks by offset.
            this.SetStringResourcePointer(global::ASP.header_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.header_aspx.@__fileDependencies);
            // Request values are validated when they are read later in the request.
            this.Request.ValidateInput();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return -1343367297;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}

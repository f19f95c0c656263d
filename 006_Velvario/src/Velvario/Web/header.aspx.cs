using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace Velvario.Web
{
	/// <summary>
	/// Summary description for header.
	/// </summary>
    public partial class Migrated_header : header, System.Web.SessionState.IRequiresSessionState
    {
        /// <summary>
        /// True when the request carries a "ps" value. It selects which script __Render__control1
        /// writes for Back().
        /// </summary>
        protected bool PageSetup;
        /// <summary>
        /// The English defaults are replaced in Page_Load by localized text.
        /// </summary>
        protected string m_print = "print";
        protected string m_pagesetup = "page setup";
        protected string m_close = "close";
        protected string m_na = "Not available. Use the browser's settings.";
        protected string m_wait = "Please Wait";

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // The language must be loaded first, because every lookup below reads from lang.
            Utils.LoadLanguage(ref lang, this);
            // The three link captions use LangValueAp, and the two messages use LangValue.
            m_print = Utils.LangValueAp(lang, "kPrintPreview_Print_sc");
            m_pagesetup = Utils.LangValueAp(lang, "kPrintPreview_PageSetup_sc");
            m_close = Utils.LangValueAp(lang, "kPrintPreview_Close_sc");
            m_na = Utils.LangValue(lang, "kPrintPreview_NotAvailable");
            m_wait = Utils.LangValue(lang, "kPrintPreview_PleaseWait");
            // Any "ps" value counts, even an empty one. Only its absence makes this false.
            PageSetup = (Request["ps"] !=  null);
        }
        #region Web Form Designer generated code
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
        }
        #endregion
    }
}

namespace ASP {
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class header_aspx : global::Velvario.Web.Migrated_header, global::System.Web.IHttpHandler {
        
        private static bool @__initialized;

        private static object @__stringResource;

        private static object @__fileDependencies;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public header_aspx() {
            this.AppRelativeVirtualPath = "~/header.aspx";
            if ((global::ASP.header_aspx.@__initialized == false)) {
                global::ASP.header_aspx.@__stringResource = this.ReadStringResource();
                global::ASP.header_aspx.@__fileDependencies = this.GetWrappedFileDependencies(new string[] {
                            "~/header.aspx",
                            "~/PageSetup.aspx",
                            "~/PageSetup.aspx.cs",
                            "~/header.aspx.cs"});
                global::ASP.header_aspx.@__initialized = true;
            }
            this.Server.ScriptTimeout = 30000000;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(@global::ASP.header_aspx @__ctrl) {
            this.InitializeCulture();
            @__ctrl.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        private void @__Render__control1(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer) {
            @__w.Write("\r\n<!DOCTYPE html public \"-//w3c//dtd html 4.0 transitional//en\" > \r\n\r\n<HTML>\r\n\r\n<HEAD>\r\n<TITLE>Project Viewer</TITLE>\r\n<LINK rel=\"stylesheet\" type=\"text/css\" href=\'");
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
            this.WriteUTF8ResourceString(@__w, 269116, 358, true);
            // m_wait is likewise written inside a single-quoted JavaScript string, which the
            // resource block before it opens.
            @__w.Write(this.m_wait);
            @__w.Write("\');\r\n\t</SCRIPT></DIV></MARQUEE></TD>\r\n\t<TD align=\"right\">\r\n\t\t<A class=\"menu\" href=\"javascript:Print();\">&nbsp;");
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
            this.SetStringResourcePointer(global::ASP.header_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.header_aspx.@__fileDependencies);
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

namespace ASP {
    using System;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Web;
    using System.Web.Caching;
    using System.Web.SessionState;
    using System.Web.Security;
    using System.Web.Profile;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;

    [CompilerGlobalScopeAttribute()]
    public class admin_default_aspx : Velvario.Web.Admin._Default1, IHttpHandler {
        
        private static bool __initialized;
        
        private static object __stringResource;

        private static object __fileDependencies;

        [DebuggerNonUserCodeAttribute()]
        public admin_default_aspx() {
            this.AppRelativeVirtualPath = "~/Admin/default.aspx";
            if ((admin_default_aspx.__initialized == false)) {
                admin_default_aspx.__stringResource = this.ReadStringResource();
                string[] dependencies;
                dependencies = new string[4];
                dependencies[0] = "~/Admin/default.aspx";
                dependencies[1] = "~/Open.aspx";
                dependencies[2] = "~/Open.aspx.cs";
                dependencies[3] = "~/Admin/Default.aspx.cs";
                admin_default_aspx.__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                admin_default_aspx.__initialized = true;
            }
            this.Server.ScriptTimeout = 30000000;
        }
        
        [DebuggerNonUserCodeAttribute()]
        private HtmlTitle @__BuildControl__control3() {
            HtmlTitle @__ctrl;
            @__ctrl = new HtmlTitle();
            @__ctrl.SetRenderMethodDelegate(new RenderMethod(this.@__Render__control3));
            return @__ctrl;
        }

        private void @__Render__control3(HtmlTextWriter @__w, Control parameterContainer) {
            @__w.Write("\r\n\t\t\t");
            @__w.Write(this.Title);
            @__w.Write("\r\n\t\t");
        }
        
        [DebuggerNonUserCodeAttribute()]
        private HtmlMeta @__BuildControl__control4() {
            HtmlMeta @__ctrl;
            @__ctrl = new HtmlMeta();
            ((IAttributeAccessor)(@__ctrl)).SetAttribute("http-equiv", "Content-Type");
            @__ctrl.Content = "text/html; charset=windows-1250";
            return @__ctrl;
        }

        [DebuggerNonUserCodeAttribute()]
        private HtmlMeta @__BuildControl__control5() {
            HtmlMeta @__ctrl;
            @__ctrl = new HtmlMeta();
            @__ctrl.Content = "Microsoft Visual Studio .NET 7.1";
            @__ctrl.Name = "GENERATOR";
            return @__ctrl;
        }

        [DebuggerNonUserCodeAttribute()]
        private HtmlMeta @__BuildControl__control6() {
            HtmlMeta @__ctrl;
            @__ctrl = new HtmlMeta();
            @__ctrl.Content = "C#";
            @__ctrl.Name = "CODE_LANGUAGE";
            return @__ctrl;
        }

        [DebuggerNonUserCodeAttribute()]
        private HtmlMeta @__BuildControl__control7() {
            HtmlMeta @__ctrl;
            @__ctrl = new HtmlMeta();
            @__ctrl.Content = "JavaScript";
            @__ctrl.Name = "vs_defaultClientScript";
            return @__ctrl;
        }

        [DebuggerNonUserCodeAttribute()]
        private HtmlMeta @__BuildControl__control8() {
            HtmlMeta @__ctrl;
            @__ctrl = new HtmlMeta();
            @__ctrl.Content = "http://schemas.microsoft.com/intellisense/ie5";
            @__ctrl.Name = "vs_targetSchema";
            return @__ctrl;
        }

        [DebuggerNonUserCodeAttribute()]
        private HtmlLink @__BuildControl__control9() {
            HtmlLink @__ctrl;
            @__ctrl = new HtmlLink();
            @__ctrl.Href = "../Include/tooltip.css";
            ((IAttributeAccessor)(@__ctrl)).SetAttribute("media", "all");
            ((IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text/css");
            ((IAttributeAccessor)(@__ctrl)).SetAttribute("rel", "stylesheet");
            return @__ctrl;
        }
        
        [DebuggerNonUserCodeAttribute()]
        private HtmlLink @__BuildControl__control10() {
            HtmlLink @__ctrl;
            @__ctrl = new HtmlLink();
            ((IAttributeAccessor)(@__ctrl)).SetAttribute("rel", "Shortcut Icon");
            @__ctrl.Href = "../Images/favicon.ico";
            ((IAttributeAccessor)(@__ctrl)).SetAttribute("type", "image/x-icon");
            return @__ctrl;
        }
        
        [DebuggerNonUserCodeAttribute()]
        private HtmlHead @__BuildControl__control2() {
            HtmlHead @__ctrl;
            @__ctrl = new HtmlHead("head");
            HtmlTitle @__ctrl1 = this.@__BuildControl__control3();
            System.Web.UI.IParserAccessor @__parser = ((IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            HtmlMeta @__ctrl2 = this.@__BuildControl__control4();
            @__parser.AddParsedSubObject(@__ctrl2);
            HtmlMeta @__ctrl3 = this.@__BuildControl__control5();
            @__parser.AddParsedSubObject(@__ctrl3);
            HtmlMeta @__ctrl4 = this.@__BuildControl__control6();
            @__parser.AddParsedSubObject(@__ctrl4);
            HtmlMeta @__ctrl5 = this.@__BuildControl__control7();
            @__parser.AddParsedSubObject(@__ctrl5);
            HtmlMeta @__ctrl6 = this.@__BuildControl__control8();
            @__parser.AddParsedSubObject(@__ctrl6);
            HtmlLink @__ctrl7 = this.@__BuildControl__control9();
            @__parser.AddParsedSubObject(@__ctrl7);
            HtmlLink @__ctrl8 = this.@__BuildControl__control10();
            @__parser.AddParsedSubObject(@__ctrl8);
            @__ctrl.SetRenderMethodDelegate(new RenderMethod(this.@__Render__control2));
            return @__ctrl;
        }

        private void @__Render__control2(HtmlTextWriter @__w, Control parameterContainer) {
            parameterContainer.Controls[0].RenderControl(@__w);
            parameterContainer.Controls[1].RenderControl(@__w);
            parameterContainer.Controls[2].RenderControl(@__w);
            parameterContainer.Controls[3].RenderControl(@__w);
            parameterContainer.Controls[4].RenderControl(@__w);
            parameterContainer.Controls[5].RenderControl(@__w);
            @__w.Write("\t\t\r\n\t\t<link href=\"../");
            @__w.Write(this.Session["sThemePath"]);
            @__w.Write("pagesetup.css\" type=\"text/css\" rel=\"Stylesheet\" />\t\t\r\n\t\t");
            parameterContainer.Controls[6].RenderControl(@__w);
            this.WriteUTF8ResourceString(@__w, 0, 615, true);
            @__w.Write(this.AllowDSNList);
            @__w.Write(";\r\n            var mDenyList  = ");
            @__w.Write(this.DenyDSNList);
            @__w.Write(";\r\n            var mAllList = ");
            @__w.Write(this.AllDSNList);
            this.WriteUTF8ResourceString(@__w, 615, 5225, true);
            @__w.Write(this.TabNames[0]);
            @__w.Write("\', \'principal\' );*/\t\t\t\t\r\n\t\t\t\tActiveTab_set(\'");
            @__w.Write(this.TabNames[0]);
            @__w.Write("\', \'principal\');\t\t\t\t\r\n\t\t\t\tdocument.getElementById(\'radioAllDSN\').checked\t = \'");
            @__w.Write(this.radioDSNAll);
            @__w.Write("\' == \'true\';\r\n\t\t\t    document.getElementById(\'radioAllowedDSN\').checked = \'");
            @__w.Write(this.radioDSNAll);
            this.WriteUTF8ResourceString(@__w, 5840, 470, true);
            @__w.Write(this.ConectedUsers);
            @__w.Write("!=0) alert(\'");
            @__w.Write(this.AlertMessage);
            this.WriteUTF8ResourceString(@__w, 6310, 2124, true);
            @__w.Write(this.DefaultLanguage);
            this.WriteUTF8ResourceString(@__w, 8434, 2497, true);
            parameterContainer.Controls[7].RenderControl(@__w);
        }
        
        [DebuggerNonUserCodeAttribute()]
        private CheckBox @__BuildControlcheckLoadSubprojects() {
            CheckBox @__ctrl;
            @__ctrl = new CheckBox();
            this.checkLoadSubprojects = @__ctrl;
            ((WebControl)(@__ctrl)).ApplyStyleSheetSkin(this);
            @__ctrl.ID = "checkLoadSubprojects";
            @__ctrl.Text = "";
            return @__ctrl;
        }
        
        [DebuggerNonUserCodeAttribute()]
        private CheckBox @__BuildControlcheckAllowNetworkPaths() {
            CheckBox @__ctrl;
            @__ctrl = new CheckBox();
            this.checkAllowNetworkPaths = @__ctrl;
            ((WebControl)(@__ctrl)).ApplyStyleSheetSkin(this);
            @__ctrl.ID = "checkAllowNetworkPaths";
            @__ctrl.Text = "";
            return @__ctrl;
        }
        
        [DebuggerNonUserCodeAttribute()]
        private CheckBox @__BuildControlcheckDisableCaching() {
            CheckBox @__ctrl;
            @__ctrl = new CheckBox();
            this.checkDisableCaching = @__ctrl;
            ((WebControl)(@__ctrl)).ApplyStyleSheetSkin(this);
            @__ctrl.ID = "checkDisableCaching";
            @__ctrl.Text = "";
            return @__ctrl;
        }
        
        [DebuggerNonUserCodeAttribute()]
        private CheckBox @__BuildControlcheckPrintOptimization() {
            CheckBox @__ctrl;
            @__ctrl = new CheckBox();
            this.checkPrintOptimization = @__ctrl;
            ((WebControl)(@__ctrl)).ApplyStyleSheetSkin(this);
            @__ctrl.ID = "checkPrintOptimization";
            @__ctrl.Text = "";
            return @__ctrl;
        }
        
        [DebuggerNonUserCodeAttribute()]
        private Label @__BuildControllabelMaxPrintJobs() {
            Label @__ctrl;
            @__ctrl = new Label();
            this.labelMaxPrintJobs = @__ctrl;
            ((WebControl)(@__ctrl)).ApplyStyleSheetSkin(this);
            @__ctrl.ID = "labelMaxPrintJobs";
            @__ctrl.Text = "";
            return @__ctrl;
        }
        
        [DebuggerNonUserCodeAttribute()]
        private TextBox @__BuildControltextMaxPrintJobs() {
            TextBox @__ctrl;
            @__ctrl = new TextBox();
            this.textMaxPrintJobs = @__ctrl;
            ((WebControl)(@__ctrl)).ApplyStyleSheetSkin(this);
            @__ctrl.ID = "textMaxPrintJobs";
            @__ctrl.CssClass = "textboxUpDown";
            ((IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width:40px;");
            return @__ctrl;
        }
        
        [DebuggerNonUserCodeAttribute()]
        private Label @__BuildControllabelDefaultPrintPages() {
            Label @__ctrl;
            @__ctrl = new Label();
            this.labelDefaultPrintPages = @__ctrl;
            ((WebControl)(@__ctrl)).ApplyStyleSheetSkin(this);
            @__ctrl.ID = "labelDefaultPrintPages";
            @__ctrl.Text = "";
            return @__ctrl;
        }
        
        [DebuggerNonUserCodeAttribute()]
        private TextBox @__BuildControltextDefaultPrintPages() {
            TextBox @__ctrl;
            @__ctrl = new TextBox();
            this.textDefaultPrintPages = @__ctrl;
            ((WebControl)(@__ctrl)).ApplyStyleSheetSkin(this);
            @__ctrl.ID = "textDefaultPrintPages";
            @__ctrl.CssClass = "textboxUpDown";
            ((IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width:40px;");
            return @__ctrl;
        }
        
        [DebuggerNonUserCodeAttribute()]
        private CheckBox @__BuildControlcheckUseSessionTimeout() {
            CheckBox @__ctrl;
            @__ctrl = new CheckBox();
            this.checkUseSessionTimeout = @__ctrl;
            ((WebControl)(@__ctrl)).ApplyStyleSheetSkin(this);
            @__ctrl.ID = "checkUseSessionTimeout";
            @__ctrl.Text = "";
            return @__ctrl;
        }
        
        [DebuggerNonUserCodeAttribute()]
        private Label @__BuildControllabelSessionTimeout() {
            Label @__ctrl;
            @__ctrl = new Label();
            this.labelSessionTimeout = @__ctrl;
            ((WebControl)(@__ctrl)).ApplyStyleSheetSkin(this);
            @__ctrl.ID = "labelSessionTimeout";
            @__ctrl.Text = "";
            return @__ctrl;
        }
        
        [DebuggerNonUserCodeAttribute()]
        private TextBox @__BuildControltextSessionTimeout() {
            TextBox @__ctrl;
            @__ctrl = new TextBox();
            this.textSessionTimeout = @__ctrl;
            ((WebControl)(@__ctrl)).ApplyStyleSheetSkin(this);
            @__ctrl.ID = "textSessionTimeout";
            @__ctrl.CssClass = "textboxUpDown";
            ((IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width:40px;");
            return @__ctrl;
        }
        
        [DebuggerNonUserCodeAttribute()]
        private Label @__BuildControllabelApplicationURL() {
            Label @__ctrl;
            @__ctrl = new Label();
            this.labelApplicationURL = @__ctrl;
            ((WebControl)(@__ctrl)).ApplyStyleSheetSkin(this);
            @__ctrl.ID = "labelApplicationURL";
            @__ctrl.Text = "";
            return @__ctrl;
        }
        
        [DebuggerNonUserCodeAttribute()]
        private TextBox @__BuildControltextApplicationURL() {
            TextBox @__ctrl;
            @__ctrl = new TextBox();
            this.textApplicationURL = @__ctrl;
            ((WebControl)(@__ctrl)).ApplyStyleSheetSkin(this);
            @__ctrl.ID = "textApplicationURL";
            @__ctrl.CssClass = "textboxUpDown";
            ((IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width:400px;");
            return @__ctrl;
        }
        
        [DebuggerNonUserCodeAttribute()]
        private Label @__BuildControllabelExitRedirect() {
            Label @__ctrl;
            @__ctrl = new Label();
            this.labelExitRedirect = @__ctrl;
            ((WebControl)(@__ctrl)).ApplyStyleSheetSkin(this);
            @__ctrl.ID = "labelExitRedirect";
            @__ctrl.Text = "";
            return @__ctrl;
        }
        
        [DebuggerNonUserCodeAttribute()]
        private TextBox @__BuildControltextExitRedirect() {
            TextBox @__ctrl;
            @__ctrl = new TextBox();
            this.textExitRedirect = @__ctrl;
            ((WebControl)(@__ctrl)).ApplyStyleSheetSkin(this);
            @__ctrl.ID = "textExitRedirect";
            @__ctrl.CssClass = "textboxUpDown";
            ((IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width:400px;");
            return @__ctrl;
        }
        
        [DebuggerNonUserCodeAttribute()]
        private CheckBox @__BuildControlcheckUsePagination() {
            CheckBox @__ctrl;
            @__ctrl = new CheckBox();
            this.checkUsePagination = @__ctrl;
            ((WebControl)(@__ctrl)).ApplyStyleSheetSkin(this);
            @__ctrl.ID = "checkUsePagination";
            @__ctrl.Text = "";
            return @__ctrl;
        }
        
        [DebuggerNonUserCodeAttribute()]
        private Label @__BuildControllblMaxTask() {
            Label @__ctrl;
            @__ctrl = new Label();
            this.lblMaxTask = @__ctrl;
            ((WebControl)(@__ctrl)).ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblMaxTask";
            @__ctrl.Text = "";
            return @__ctrl;
        }
        
        [DebuggerNonUserCodeAttribute()]
        private TextBox @__BuildControltextMaxTask() {
            TextBox @__ctrl;
            @__ctrl = new TextBox();
            this.textMaxTask = @__ctrl;
            ((WebControl)(@__ctrl)).ApplyStyleSheetSkin(this);
            @__ctrl.ID = "textMaxTask";
            @__ctrl.CssClass = "textboxUpDown";
            ((IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width:40px;");
            return @__ctrl;
        }
        
        [DebuggerNonUserCodeAttribute()]
        private Label @__BuildControllblMaxResource() {
            Label @__ctrl;
            @__ctrl = new Label();
            this.lblMaxResource = @__ctrl;
            ((WebControl)(@__ctrl)).ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblMaxResource";
            @__ctrl.Text = "";
            return @__ctrl;
        }
        
        [DebuggerNonUserCodeAttribute()]
        private TextBox @__BuildControltextMaxResource() {
            TextBox @__ctrl;
            @__ctrl = new TextBox();
            this.textMaxResource = @__ctrl;
            ((WebControl)(@__ctrl)).ApplyStyleSheetSkin(this);
            @__ctrl.ID = "textMaxResource";
            @__ctrl.CssClass = "textboxUpDown";
            ((IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width:40px;");
            return @__ctrl;
        }
        
        [DebuggerNonUserCodeAttribute()]
        private CheckBox @__BuildControlcheckShowBarFormat() {
            CheckBox @__ctrl;
            @__ctrl = new CheckBox();
            this.checkShowBarFormat = @__ctrl;
            ((WebControl)(@__ctrl)).ApplyStyleSheetSkin(this);
            @__ctrl.ID = "checkShowBarFormat";
            @__ctrl.Text = "";
            return @__ctrl;
        }
        
        [DebuggerNonUserCodeAttribute()]
        private CheckBox @__BuildControlcheckShowTitle() {
            CheckBox @__ctrl;
            @__ctrl = new CheckBox();
            this.checkShowTitle = @__ctrl;
            ((WebControl)(@__ctrl)).ApplyStyleSheetSkin(this);
            @__ctrl.ID = "checkShowTitle";
            @__ctrl.Text = "";
            return @__ctrl;
        }
        
        [DebuggerNonUserCodeAttribute()]
        private CheckBox @__BuildControlcheckShowMenu() {
            CheckBox @__ctrl;
            @__ctrl = new CheckBox();
            this.checkShowMenu = @__ctrl;
            ((WebControl)(@__ctrl)).ApplyStyleSheetSkin(this);
            @__ctrl.ID = "checkShowMenu";
            @__ctrl.Text = "";
            return @__ctrl;
        }
        
        [DebuggerNonUserCodeAttribute()]
        private CheckBox @__BuildControlcheckShowToolbar() {
            CheckBox @__ctrl;
            @__ctrl = new CheckBox();
            this.checkShowToolbar = @__ctrl;
            ((WebControl)(@__ctrl)).ApplyStyleSheetSkin(this);
            @__ctrl.ID = "checkShowToolbar";
            @__ctrl.Text = "";
            return @__ctrl;
        }
        
        [DebuggerNonUserCodeAttribute()]
        private CheckBox @__BuildControlcheckShowViewBar() {
            CheckBox @__ctrl;
            @__ctrl = new CheckBox();
            this.checkShowViewBar = @__ctrl;
            ((WebControl)(@__ctrl)).ApplyStyleSheetSkin(this);
            @__ctrl.ID = "checkShowViewBar";
            @__ctrl.Text = "";
            return @__ctrl;
        }
        
        [DebuggerNonUserCodeAttribute()]
        private CheckBox @__BuildControlcheckMergeResources() {
            CheckBox @__ctrl;
            @__ctrl = new CheckBox();
            this.checkMergeResources = @__ctrl;
            ((WebControl)(@__ctrl)).ApplyStyleSheetSkin(this);
            @__ctrl.ID = "checkMergeResources";
            @__ctrl.Text = "";
            return @__ctrl;
        }
        
        [DebuggerNonUserCodeAttribute()]
        private Label @__BuildControllabelWeeksDisplayed() {
            Label @__ctrl;
            @__ctrl = new Label();
            this.labelWeeksDisplayed = @__ctrl;
            ((WebControl)(@__ctrl)).ApplyStyleSheetSkin(this);
            @__ctrl.ID = "labelWeeksDisplayed";
            @__ctrl.Text = "";
            return @__ctrl;
        }
        
        [DebuggerNonUserCodeAttribute()]
        private TextBox @__BuildControltxtNrWeeksDisplayed() {
            TextBox @__ctrl;
            @__ctrl = new TextBox();
            this.txtNrWeeksDisplayed = @__ctrl;
            ((WebControl)(@__ctrl)).ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtNrWeeksDisplayed";
            @__ctrl.CssClass = "textboxUpDown";
            ((IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width:40px;");
            return @__ctrl;
        }
        
        [DebuggerNonUserCodeAttribute()]
        private CheckBox @__BuildControlcheckCurrentDateWeek() {
            CheckBox @__ctrl;
            @__ctrl = new CheckBox();
            this.checkCurrentDateWeek = @__ctrl;
            ((WebControl)(@__ctrl)).ApplyStyleSheetSkin(this);
            @__ctrl.ID = "checkCurrentDateWeek";
            @__ctrl.Text = "";
            return @__ctrl;
        }
        
        [DebuggerNonUserCodeAttribute()]
        private CheckBox @__BuildControlcheckShowUnassigned() {
            CheckBox @__ctrl;
            @__ctrl = new CheckBox();
            this.checkShowUnassigned = @__ctrl;
            ((WebControl)(@__ctrl)).ApplyStyleSheetSkin(this);
            @__ctrl.ID = "checkShowUnassigned";
            @__ctrl.Text = "";
            return @__ctrl;
        }
        
        [DebuggerNonUserCodeAttribute()]
        private CheckBox @__BuildControlcheckUseHierarchical() {
            CheckBox @__ctrl;
            @__ctrl = new CheckBox();
            this.checkUseHierarchical = @__ctrl;
            ((WebControl)(@__ctrl)).ApplyStyleSheetSkin(this);
            @__ctrl.ID = "checkUseHierarchical";
            @__ctrl.Text = "";
            return @__ctrl;
        }
        
        [DebuggerNonUserCodeAttribute()]
        private Label @__BuildControllabelSMTPServer() {
            Label @__ctrl;
            @__ctrl = new Label();
            this.labelSMTPServer = @__ctrl;
            ((WebControl)(@__ctrl)).ApplyStyleSheetSkin(this);
            @__ctrl.ID = "labelSMTPServer";
            @__ctrl.Text = "";
            return @__ctrl;
        }
        
        [DebuggerNonUserCodeAttribute()]
        private TextBox @__BuildControltextSMTPServer() {
            TextBox @__ctrl;
            @__ctrl = new TextBox();
            this.textSMTPServer = @__ctrl;
            ((WebControl)(@__ctrl)).ApplyStyleSheetSkin(this);
            @__ctrl.ID = "textSMTPServer";
            @__ctrl.CssClass = "textboxUpDown";
            @__ctrl.Text = "";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(350d, System.Web.UI.WebControls.UnitType.Pixel);
            return @__ctrl;
        }
        
        [DebuggerNonUserCodeAttribute()]
        private Label @__BuildControllabelMailFrom() {
            Label @__ctrl;
            @__ctrl = new Label();
            this.labelMailFrom = @__ctrl;
            ((WebControl)(@__ctrl)).ApplyStyleSheetSkin(this);
            @__ctrl.ID = "labelMailFrom";
            @__ctrl.Text = "";
            return @__ctrl;
        }
        
        [DebuggerNonUserCodeAttribute()]
        private TextBox @__BuildControltextMailFrom() {
            TextBox @__ctrl;
            @__ctrl = new TextBox();
            this.textMailFrom = @__ctrl;
            ((WebControl)(@__ctrl)).ApplyStyleSheetSkin(this);
            @__ctrl.ID = "textMailFrom";
            @__ctrl.CssClass = "textboxUpDown";
            @__ctrl.Text = "";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(350d, System.Web.UI.WebControls.UnitType.Pixel);
            return @__ctrl;
        }
        
        [DebuggerNonUserCodeAttribute()]
        private Label @__BuildControllabelMailBody() {
            Label @__ctrl;
            @__ctrl = new Label();
            this.labelMailBody = @__ctrl;
            ((WebControl)(@__ctrl)).ApplyStyleSheetSkin(this);
            @__ctrl.ID = "labelMailBody";
            @__ctrl.Text = "";
            return @__ctrl;
        }
        
        [DebuggerNonUserCodeAttribute()]
        private TextBox @__BuildControltextMailBody() {
            TextBox @__ctrl;
            @__ctrl = new TextBox();
            this.textMailBody = @__ctrl;
            ((WebControl)(@__ctrl)).ApplyStyleSheetSkin(this);
            @__ctrl.ID = "textMailBody";
            @__ctrl.Height = new System.Web.UI.WebControls.Unit(160d, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.CssClass = "textboxUpDown";
            @__ctrl.TextMode = System.Web.UI.WebControls.TextBoxMode.MultiLine;
            @__ctrl.Text = "";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(350d, System.Web.UI.WebControls.UnitType.Pixel);
            return @__ctrl;
        }
        
        [DebuggerNonUserCodeAttribute()]
        private Label @__BuildControllabelShow() {
            Label @__ctrl;
            @__ctrl = new Label();
            this.labelShow = @__ctrl;
            ((WebControl)(@__ctrl)).ApplyStyleSheetSkin(this);
            @__ctrl.ID = "labelShow";
            @__ctrl.Text = "";
            return @__ctrl;
        }
        
        [DebuggerNonUserCodeAttribute()]
        private Label @__BuildControllabelHide() {
            Label @__ctrl;
            @__ctrl = new Label();
            this.labelHide = @__ctrl;
            ((WebControl)(@__ctrl)).ApplyStyleSheetSkin(this);
            @__ctrl.ID = "labelHide";
            @__ctrl.Text = "";
            return @__ctrl;
        }
        
        [DebuggerNonUserCodeAttribute()]
        private ListBox @__BuildControllistMenuEnabled() {
            ListBox @__ctrl;
            @__ctrl = new ListBox();
            this.listMenuEnabled = @__ctrl;
            ((WebControl)(@__ctrl)).ApplyStyleSheetSkin(this);
            @__ctrl.ID = "listMenuEnabled";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(270d, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.Height = new System.Web.UI.WebControls.Unit(180d, System.Web.UI.WebControls.UnitType.Pixel);
            return @__ctrl;
        }
        
        [DebuggerNonUserCodeAttribute()]
        private ListBox @__BuildControllistMenuDisabled() {
            ListBox @__ctrl;
            @__ctrl = new ListBox();
            this.listMenuDisabled = @__ctrl;
            ((WebControl)(@__ctrl)).ApplyStyleSheetSkin(this);
            @__ctrl.ID = "listMenuDisabled";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(270d, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.Height = new System.Web.UI.WebControls.Unit(180d, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.EnableViewState = true;
            return @__ctrl;
        }
        
        [DebuggerNonUserCodeAttribute()]
        private TextBox @__BuildControltextShow() {
            TextBox @__ctrl;
            @__ctrl = new TextBox();
            this.textShow = @__ctrl;
            ((WebControl)(@__ctrl)).ApplyStyleSheetSkin(this);
            @__ctrl.ID = "textShow";
            ((IAttributeAccessor)(@__ctrl)).SetAttribute("style", "visibility: hidden");
            @__ctrl.CssClass = "textboxUpDown";
            return @__ctrl;
        }
        
        [DebuggerNonUserCodeAttribute()]
        private TextBox @__BuildControltextHide() {
            TextBox @__ctrl;
            @__ctrl = new TextBox();
            this.textHide = @__ctrl;
            ((WebControl)(@__ctrl)).ApplyStyleSheetSkin(this);
            @__ctrl.ID = "textHide";
            ((IAttributeAccessor)(@__ctrl)).SetAttribute("style", "visibility: hidden");
            @__ctrl.CssClass = "textboxUpDown";
            return @__ctrl;
        }
        
        [DebuggerNonUserCodeAttribute()]
        private Label @__BuildControllabelDefaultLanguage() {
            Label @__ctrl;
            @__ctrl = new Label();
            this.labelDefaultLanguage = @__ctrl;
            ((WebControl)(@__ctrl)).ApplyStyleSheetSkin(this);
            @__ctrl.ID = "labelDefaultLanguage";
            @__ctrl.Text = "";
            return @__ctrl;
        }
        
        [DebuggerNonUserCodeAttribute()]
        private DropDownList @__BuildControlDropListDefaultLanuage() {
            DropDownList @__ctrl;
            @__ctrl = new DropDownList();
            this.DropListDefaultLanuage = @__ctrl;
            ((WebControl)(@__ctrl)).ApplyStyleSheetSkin(this);
            @__ctrl.ID = "DropListDefaultLanuage";
            @__ctrl.CssClass = "dropdown";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(250d, System.Web.UI.WebControls.UnitType.Pixel);
            return @__ctrl;
        }
        
        [DebuggerNonUserCodeAttribute()]
        private Label @__BuildControllabelTheme() {
            Label @__ctrl;
            @__ctrl = new Label();
            this.labelTheme = @__ctrl;
            ((WebControl)(@__ctrl)).ApplyStyleSheetSkin(this);
            @__ctrl.ID = "labelTheme";
            @__ctrl.Text = "";
            return @__ctrl;
        }
        
        [DebuggerNonUserCodeAttribute()]
        private DropDownList @__BuildControlDropListThemes() {
            DropDownList @__ctrl;
            @__ctrl = new DropDownList();
            this.DropListThemes = @__ctrl;
            ((WebControl)(@__ctrl)).ApplyStyleSheetSkin(this);
            @__ctrl.ID = "DropListThemes";
            @__ctrl.CssClass = "dropdown";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(250d, System.Web.UI.WebControls.UnitType.Pixel);
            return @__ctrl;
        }
        
        [DebuggerNonUserCodeAttribute()]
        private CheckBox @__BuildControlcheckShowLinkOnTop() {
            CheckBox @__ctrl;
            @__ctrl = new CheckBox();
            this.checkShowLinkOnTop = @__ctrl;
            ((WebControl)(@__ctrl)).ApplyStyleSheetSkin(this);
            @__ctrl.ID = "checkShowLinkOnTop";
            @__ctrl.Text = "";
            return @__ctrl;
        }

        [DebuggerNonUserCodeAttribute()]
        private Label @__BuildControllabelMPPPath() {
            Label @__ctrl;
            @__ctrl = new Label();
            this.labelMPPPath = @__ctrl;
            ((WebControl)(@__ctrl)).ApplyStyleSheetSkin(this);
            @__ctrl.ID = "labelMPPPath";
            @__ctrl.Text = "";
            return @__ctrl;
        }
        
        [DebuggerNonUserCodeAttribute()]
        private ListBox @__BuildControllistMPPPath() {
            ListBox @__ctrl;
            @__ctrl = new ListBox();
            this.listMPPPath = @__ctrl;
            ((WebControl)(@__ctrl)).ApplyStyleSheetSkin(this);
            @__ctrl.ID = "listMPPPath";
            @__ctrl.CssClass = "textboxUpDown";
            ((IAttributeAccessor)(@__ctrl)).SetAttribute("onchange", "MPPListSelectItem();");
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(344d, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.Height = new System.Web.UI.WebControls.Unit(132d, System.Web.UI.WebControls.UnitType.Pixel);
            return @__ctrl;
        }
        
        [DebuggerNonUserCodeAttribute()]
        private TextBox @__BuildControltextMPPPath() {
            TextBox @__ctrl;
            @__ctrl = new TextBox();
            this.textMPPPath = @__ctrl;
            ((WebControl)(@__ctrl)).ApplyStyleSheetSkin(this);
            @__ctrl.ID = "textMPPPath";
            @__ctrl.CssClass = "textboxUpDown";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(344d, System.Web.UI.WebControls.UnitType.Pixel);
            return @__ctrl;
        }
        
        [DebuggerNonUserCodeAttribute()]
        private TextBox @__BuildControltextServerLink() {
            TextBox @__ctrl;
            @__ctrl = new TextBox();
            this.textServerLink = @__ctrl;
            ((WebControl)(@__ctrl)).ApplyStyleSheetSkin(this);
            @__ctrl.ID = "textServerLink";
            @__ctrl.CssClass = "textboxUpDown";
            ((IAttributeAccessor)(@__ctrl)).SetAttribute("style", "visibility:hidden");
            return @__ctrl;
        }

        [DebuggerNonUserCodeAttribute()]
        private RadioButton @__BuildControlradioAllDSN() {
            RadioButton @__ctrl;
            @__ctrl = new RadioButton();
            this.radioAllDSN = @__ctrl;
            ((WebControl)(@__ctrl)).ApplyStyleSheetSkin(this);
            @__ctrl.ID = "radioAllDSN";
            @__ctrl.GroupName = "radioDSN";
            ((IAttributeAccessor)(@__ctrl)).SetAttribute("onclick", "DSNRefresh();");
            @__ctrl.Text = "";
            return @__ctrl;
        }
        
        [DebuggerNonUserCodeAttribute()]
        private RadioButton @__BuildControlradioAllowedDSN() {
            RadioButton @__ctrl;
            @__ctrl = new RadioButton();
            this.radioAllowedDSN = @__ctrl;
            ((WebControl)(@__ctrl)).ApplyStyleSheetSkin(this);
            @__ctrl.ID = "radioAllowedDSN";
            @__ctrl.GroupName = "radioDSN";
            ((IAttributeAccessor)(@__ctrl)).SetAttribute("onclick", "DSNRefresh();");
            @__ctrl.Text = "";
            return @__ctrl;
        }
        
        [DebuggerNonUserCodeAttribute()]
        private Label @__BuildControllabelAlow() {
            Label @__ctrl;
            @__ctrl = new Label();
            this.labelAlow = @__ctrl;
            ((WebControl)(@__ctrl)).ApplyStyleSheetSkin(this);
            @__ctrl.ID = "labelAlow";
            @__ctrl.Text = "";
            return @__ctrl;
        }
        
        [DebuggerNonUserCodeAttribute()]
        private Label @__BuildControllabelDeny() {
            Label @__ctrl;
            @__ctrl = new Label();
            this.labelDeny = @__ctrl;
            ((WebControl)(@__ctrl)).ApplyStyleSheetSkin(this);
            @__ctrl.ID = "labelDeny";
            @__ctrl.Text = "";
            return @__ctrl;
        }
        
        [DebuggerNonUserCodeAttribute()]
        private ListBox @__BuildControllistODBCAllow() {
            ListBox @__ctrl;
            @__ctrl = new ListBox();
            this.listODBCAllow = @__ctrl;
            ((WebControl)(@__ctrl)).ApplyStyleSheetSkin(this);
            @__ctrl.ID = "listODBCAllow";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(270d, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.Height = new System.Web.UI.WebControls.Unit(180d, System.Web.UI.WebControls.UnitType.Pixel);
            return @__ctrl;
        }
        
        [DebuggerNonUserCodeAttribute()]
        private ListBox @__BuildControllistODBCDeny() {
            ListBox @__ctrl;
            @__ctrl = new ListBox();
            this.listODBCDeny = @__ctrl;
            ((WebControl)(@__ctrl)).ApplyStyleSheetSkin(this);
            @__ctrl.ID = "listODBCDeny";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(270d, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.Height = new System.Web.UI.WebControls.Unit(180d, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.EnableViewState = true;
            return @__ctrl;
        }
        
        [DebuggerNonUserCodeAttribute()]
        private TextBox @__BuildControltextAllow() {
            TextBox @__ctrl;
            @__ctrl = new TextBox();
            this.textAllow = @__ctrl;
            ((WebControl)(@__ctrl)).ApplyStyleSheetSkin(this);
            @__ctrl.ID = "textAllow";
            @__ctrl.CssClass = "textboxUpDown";
            ((IAttributeAccessor)(@__ctrl)).SetAttribute("style", "visibility:hidden");
            return @__ctrl;
        } 

        
        [DebuggerNonUserCodeAttribute()]
        private Label @__BuildControllabelSharePointUserName() {
            Label @__ctrl;
            @__ctrl = new Label();
            this.labelSharePointUserName = @__ctrl;
            ((WebControl)(@__ctrl)).ApplyStyleSheetSkin(this);
            @__ctrl.ID = "labelSharePointUserName";
            @__ctrl.Text = "";
            return @__ctrl;
        }
        
        [DebuggerNonUserCodeAttribute()]
        private TextBox @__BuildControltextSharePointUserName() {
            TextBox @__ctrl;
            @__ctrl = new TextBox();
            this.textSharePointUserName = @__ctrl;
            ((WebControl)(@__ctrl)).ApplyStyleSheetSkin(this);
            @__ctrl.ID = "textSharePointUserName";
            @__ctrl.CssClass = "textboxUpDown";
            @__ctrl.Text = "";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(200d, System.Web.UI.WebControls.UnitType.Pixel);
            return @__ctrl;
        }
        
        [DebuggerNonUserCodeAttribute()]
        private Label @__BuildControllabelSharePointPassword() {
            Label @__ctrl;
            @__ctrl = new Label();
            this.labelSharePointPassword = @__ctrl;
            ((WebControl)(@__ctrl)).ApplyStyleSheetSkin(this);
            @__ctrl.ID = "labelSharePointPassword";
            @__ctrl.Text = "";
            return @__ctrl;
        }
        
        [DebuggerNonUserCodeAttribute()]
        private TextBox @__BuildControltextSharePointPassword() {
            TextBox @__ctrl;
            @__ctrl = new TextBox();
            this.textSharePointPassword = @__ctrl;
            ((WebControl)(@__ctrl)).ApplyStyleSheetSkin(this);
            @__ctrl.ID = "textSharePointPassword";
            @__ctrl.CssClass = "textboxUpDown";
            @__ctrl.Text = "";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(200d, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.TextMode = System.Web.UI.WebControls.TextBoxMode.Password;
            return @__ctrl;
        }
        
        [DebuggerNonUserCodeAttribute()]
        private Button @__BuildControlbtnOK() {
            Button @__ctrl;
            @__ctrl = new Button();
            this.btnOK = @__ctrl;
            ((WebControl)(@__ctrl)).ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnOK";
            @__ctrl.Text = "";
            ((IAttributeAccessor)(@__ctrl)).SetAttribute("style", "DISPLAY:none");
            return @__ctrl;
        }
        
        [DebuggerNonUserCodeAttribute()]
        private HtmlForm @__BuildControlfrmAdmin() {
            HtmlForm @__ctrl;
            @__ctrl = new HtmlForm();
            this.frmAdmin = @__ctrl;
            @__ctrl.ID = "frmAdmin";
            @__ctrl.Method = "post";
            CheckBox @__ctrl1 = this.@__BuildControlcheckLoadSubprojects();
            System.Web.UI.IParserAccessor @__parser = ((IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            CheckBox @__ctrl2 = this.@__BuildControlcheckAllowNetworkPaths();
            @__parser.AddParsedSubObject(@__ctrl2);
            CheckBox @__ctrl3 = this.@__BuildControlcheckDisableCaching();
            @__parser.AddParsedSubObject(@__ctrl3);
            CheckBox @__ctrl4 = this.@__BuildControlcheckPrintOptimization();
            @__parser.AddParsedSubObject(@__ctrl4);
            Label @__ctrl5 = this.@__BuildControllabelMaxPrintJobs();
            @__parser.AddParsedSubObject(@__ctrl5);
            TextBox @__ctrl6 = this.@__BuildControltextMaxPrintJobs();
            @__parser.AddParsedSubObject(@__ctrl6);
            Label @__ctrl7 = this.@__BuildControllabelDefaultPrintPages();
            @__parser.AddParsedSubObject(@__ctrl7);
            TextBox @__ctrl8 = this.@__BuildControltextDefaultPrintPages();
            @__parser.AddParsedSubObject(@__ctrl8);
            CheckBox @__ctrl9 = this.@__BuildControlcheckUseSessionTimeout();
            @__parser.AddParsedSubObject(@__ctrl9);
            Label @__ctrl10 = this.@__BuildControllabelSessionTimeout();
            @__parser.AddParsedSubObject(@__ctrl10);
            TextBox @__ctrl11 = this.@__BuildControltextSessionTimeout();
            @__parser.AddParsedSubObject(@__ctrl11);
            Label @__ctrl12 = this.@__BuildControllabelApplicationURL();
            @__parser.AddParsedSubObject(@__ctrl12);
            TextBox @__ctrl13 = this.@__BuildControltextApplicationURL();
            @__parser.AddParsedSubObject(@__ctrl13);
            Label @__ctrl14 = this.@__BuildControllabelExitRedirect();
            @__parser.AddParsedSubObject(@__ctrl14);
            TextBox @__ctrl15 = this.@__BuildControltextExitRedirect();
            @__parser.AddParsedSubObject(@__ctrl15);
            CheckBox @__ctrl16 = this.@__BuildControlcheckUsePagination();
            @__parser.AddParsedSubObject(@__ctrl16);
            Label @__ctrl17 = this.@__BuildControllblMaxTask();
            @__parser.AddParsedSubObject(@__ctrl17);
            TextBox @__ctrl18 = this.@__BuildControltextMaxTask();
            @__parser.AddParsedSubObject(@__ctrl18);
            Label @__ctrl19 = this.@__BuildControllblMaxResource();
            @__parser.AddParsedSubObject(@__ctrl19);
            TextBox @__ctrl20 = this.@__BuildControltextMaxResource();
            @__parser.AddParsedSubObject(@__ctrl20);
            CheckBox @__ctrl21 = this.@__BuildControlcheckShowBarFormat();
            @__parser.AddParsedSubObject(@__ctrl21);
            CheckBox @__ctrl22 = this.@__BuildControlcheckShowTitle();
            @__parser.AddParsedSubObject(@__ctrl22);
            CheckBox @__ctrl23 = this.@__BuildControlcheckShowMenu();
            @__parser.AddParsedSubObject(@__ctrl23);
            CheckBox @__ctrl24 = this.@__BuildControlcheckShowToolbar();
            @__parser.AddParsedSubObject(@__ctrl24);
            CheckBox @__ctrl25 = this.@__BuildControlcheckShowViewBar();
            @__parser.AddParsedSubObject(@__ctrl25);
            CheckBox @__ctrl26 = this.@__BuildControlcheckMergeResources();
            @__parser.AddParsedSubObject(@__ctrl26);
            Label @__ctrl27 = this.@__BuildControllabelWeeksDisplayed();
            @__parser.AddParsedSubObject(@__ctrl27);
            TextBox @__ctrl28 = this.@__BuildControltxtNrWeeksDisplayed();
            @__parser.AddParsedSubObject(@__ctrl28);
            CheckBox @__ctrl29 = this.@__BuildControlcheckCurrentDateWeek();
            @__parser.AddParsedSubObject(@__ctrl29);
            CheckBox @__ctrl30 = this.@__BuildControlcheckShowUnassigned();
            @__parser.AddParsedSubObject(@__ctrl30);
            CheckBox @__ctrl31 = this.@__BuildControlcheckUseHierarchical();
            @__parser.AddParsedSubObject(@__ctrl31);
            Label @__ctrl32 = this.@__BuildControllabelSMTPServer();
            @__parser.AddParsedSubObject(@__ctrl32);
            TextBox @__ctrl33 = this.@__BuildControltextSMTPServer();
            @__parser.AddParsedSubObject(@__ctrl33);
            Label @__ctrl34 = this.@__BuildControllabelMailFrom();
            @__parser.AddParsedSubObject(@__ctrl34);
            TextBox @__ctrl35 = this.@__BuildControltextMailFrom();
            @__parser.AddParsedSubObject(@__ctrl35);
            Label @__ctrl36 = this.@__BuildControllabelMailBody();
            @__parser.AddParsedSubObject(@__ctrl36);
            TextBox @__ctrl37 = this.@__BuildControltextMailBody();
            @__parser.AddParsedSubObject(@__ctrl37);
            Label @__ctrl38 = this.@__BuildControllabelShow();
            @__parser.AddParsedSubObject(@__ctrl38);
            Label @__ctrl39 = this.@__BuildControllabelHide();
            @__parser.AddParsedSubObject(@__ctrl39);
            ListBox @__ctrl40 = this.@__BuildControllistMenuEnabled();
            @__parser.AddParsedSubObject(@__ctrl40);
            ListBox @__ctrl41 = this.@__BuildControllistMenuDisabled();
            @__parser.AddParsedSubObject(@__ctrl41);
            TextBox @__ctrl42 = this.@__BuildControltextShow();
            @__parser.AddParsedSubObject(@__ctrl42);
            TextBox @__ctrl43 = this.@__BuildControltextHide();
            @__parser.AddParsedSubObject(@__ctrl43);
            Label @__ctrl44 = this.@__BuildControllabelDefaultLanguage();
            @__parser.AddParsedSubObject(@__ctrl44);
            DropDownList @__ctrl45 = this.@__BuildControlDropListDefaultLanuage();
            @__parser.AddParsedSubObject(@__ctrl45);
            Label @__ctrl46 = this.@__BuildControllabelTheme();
            @__parser.AddParsedSubObject(@__ctrl46);
            DropDownList @__ctrl47 = this.@__BuildControlDropListThemes();
            @__parser.AddParsedSubObject(@__ctrl47);
            CheckBox @__ctrl48 = this.@__BuildControlcheckShowLinkOnTop();
            @__parser.AddParsedSubObject(@__ctrl48);
            Label @__ctrl49 = this.@__BuildControllabelMPPPath();
            @__parser.AddParsedSubObject(@__ctrl49);
            ListBox @__ctrl50 = this.@__BuildControllistMPPPath();
            @__parser.AddParsedSubObject(@__ctrl50);
            TextBox @__ctrl51 = this.@__BuildControltextMPPPath();
            @__parser.AddParsedSubObject(@__ctrl51);
            TextBox @__ctrl52 = this.@__BuildControltextServerLink();
            @__parser.AddParsedSubObject(@__ctrl52);
            RadioButton @__ctrl53 = this.@__BuildControlradioAllDSN();
            @__parser.AddParsedSubObject(@__ctrl53);
            RadioButton @__ctrl54 = this.@__BuildControlradioAllowedDSN();
            @__parser.AddParsedSubObject(@__ctrl54);
            Label @__ctrl55 = this.@__BuildControllabelAlow();
            @__parser.AddParsedSubObject(@__ctrl55);
            Label @__ctrl56 = this.@__BuildControllabelDeny();
            @__parser.AddParsedSubObject(@__ctrl56);
            ListBox @__ctrl57 = this.@__BuildControllistODBCAllow();
            @__parser.AddParsedSubObject(@__ctrl57);
            ListBox @__ctrl58 = this.@__BuildControllistODBCDeny();
            @__parser.AddParsedSubObject(@__ctrl58);
            TextBox @__ctrl59 = this.@__BuildControltextAllow();
            @__parser.AddParsedSubObject(@__ctrl59);
            Label @__ctrl60 = this.@__BuildControllabelSharePointUserName();
            @__parser.AddParsedSubObject(@__ctrl60);
            TextBox @__ctrl61 = this.@__BuildControltextSharePointUserName();
            @__parser.AddParsedSubObject(@__ctrl61);
            Label @__ctrl62 = this.@__BuildControllabelSharePointPassword();
            @__parser.AddParsedSubObject(@__ctrl62);
            TextBox @__ctrl63 = this.@__BuildControltextSharePointPassword();
            @__parser.AddParsedSubObject(@__ctrl63);
            Button @__ctrl64 = this.@__BuildControlbtnOK();
            @__parser.AddParsedSubObject(@__ctrl64);
            @__ctrl.SetRenderMethodDelegate(new RenderMethod(this.@__RenderfrmAdmin));
            return @__ctrl;
        }

        private void @__RenderfrmAdmin(HtmlTextWriter @__w, Control parameterContainer) {
            @__w.Write("\r\n\t\t    <table border=\"0\" cellpadding=\"0\" cellspacing=\"0\" style =\" height: 30" +
                    "px; width:100%; background-color: #7A7999;\">\r\n\t\t\t    <tr>\t\t\t\t\t\t\t\t    \r\n\t\t" +
                    "\t\t    <td valign=\"middle\" style=\"font-weight: bold; color: white; font-size: 13pt;" +
                    " padding-left: 10px\">");
            @__w.Write(this.Title);
            this.WriteUTF8ResourceString(@__w, 10931, 440, true);
            @__w.Write(this.TabNames[0]);
            @__w.Write("\', \'principal\', \"Cookie_set( \'HPVAdmin\', \'");
            @__w.Write(this.TabNames[0]);
            @__w.Write("\' );\" );\r\n\t\t\t\t\t\tWriteTabCaption( \'");
            @__w.Write(this.TabNames[1]);
            @__w.Write("\', \'principal\', \"Cookie_set( \'HPVAdmin\', \'");
            @__w.Write(this.TabNames[1]);
            @__w.Write("\' );\" );\t\t\t\t\t\t\r\n\t\t\t\t\t\tWriteTabCaption( \'");
            @__w.Write(this.TabNames[2]);
            @__w.Write("\', \'principal\', \"Cookie_set( \'HPVAdmin\', \'");
            @__w.Write(this.TabNames[2]);
            @__w.Write("\' );\" );\r\n\t\t\t\t\t\tWriteTabCaption( \'");
            @__w.Write(this.TabNames[3]);
            @__w.Write("\', \'principal\', \"Cookie_set( \'HPVAdmin\', \'");
            @__w.Write(this.TabNames[3]);
            @__w.Write("\' );\" );\r\n\t\t\t\t\t\tWriteTabCaption( \'");
            @__w.Write(this.TabNames[4]);
            @__w.Write("\', \'principal\', \"Cookie_set( \'HPVAdmin\', \'");
            @__w.Write(this.TabNames[4]);
            @__w.Write("\' );\" );\r\n\t\t\t\t\t\tWriteTabCaption( \'");
            @__w.Write(this.TabNames[5]);
            @__w.Write("\', \'principal\', \"Cookie_set( \'HPVAdmin\', \'");
            @__w.Write(this.TabNames[5]);
            @__w.Write("\' );\" );\r\n\t\t\t\t\t\tWriteTabCaption( \'");
            @__w.Write(this.TabNames[6]);
            @__w.Write("\', \'principal\', \"Cookie_set( \'HPVAdmin\', \'");
            @__w.Write(this.TabNames[6]);
            @__w.Write("\' );\" );\r\n\t\t\t\t\t\tWriteTabCaption( \'");
            @__w.Write(this.TabNames[7]);
            @__w.Write("\', \'principal\', \"Cookie_set( \'HPVAdmin\', \'");
            @__w.Write(this.TabNames[7]);
            this.WriteUTF8ResourceString(@__w, 11371, 298, true);
            @__w.Write(this.TabNames[0]);
            this.WriteUTF8ResourceString(@__w, 11669, 461, true);
            parameterContainer.Controls[0].RenderControl(@__w);
            this.WriteUTF8ResourceString(@__w, 12130, 279, true);
            @__w.Write(this.ShortDescriptions[0].HelpLink);
            @__w.Write("\", \"../Images/question_mark.gif\", \"");
            @__w.Write(this.ShortDescriptions[0].ToolTip);
            @__w.Write("\");\r\n                    </script>\r\n                </td>\r\n            </t" +
                    "r> \r\n            <tr>\r\n                <td nowrap style=\"width:25%\">\r\n             " +
                    "       ");
            parameterContainer.Controls[1].RenderControl(@__w);
            this.WriteUTF8ResourceString(@__w, 12409, 279, true);
            @__w.Write(this.ShortDescriptions[1].HelpLink);
            @__w.Write("\", \"../Images/question_mark.gif\", \"");
            @__w.Write(this.ShortDescriptions[1].ToolTip);
            @__w.Write("\");\r\n                    </script>\r\n                </td>\r\n            </tr> \r\n" +
                    "            <tr>\r\n                <td nowrap style=\"width:25%\">\r\n                  " +
                    "  ");
            parameterContainer.Controls[2].RenderControl(@__w);
            this.WriteUTF8ResourceString(@__w, 12688, 279, true);
            @__w.Write(this.ShortDescriptions[2].HelpLink);
            @__w.Write("\", \"../Images/question_mark.gif\", \"");
            @__w.Write(this.ShortDescriptions[2].ToolTip);
            @__w.Write("\");\r\n                    </script>\r\n                </td>\r\n            </tr>   " +
                    "       \r\n            <tr>\r\n                <td colspan=\"4\">\r\n                    <scri" +
                    "pt language=\"javascript\" type=\"text/javascript\">\r\n\t                    WriteCenterTitl" +
                    "e( \'");
            @__w.Write(this.lblTitlePrint);
            @__w.Write("\' );\r\n                    </script>\t\r\n                </td>  \r\n            </tr" +
                    ">\r\n            <tr>\r\n                <td>\r\n                    ");
            parameterContainer.Controls[3].RenderControl(@__w);
            @__w.Write("\r\n                </td>\r\n                <td></td>\r\n\t\t        <td></td>\r\n       " +
                    "         <td align=\"right\" style=\"padding-right:25px\">\r\n                    <scrip" +
                    "t language=\"javascript\" type=\"text/javascript\">\r\n\t                    WriteTooltipWithI" +
                    "mage(\"");
            @__w.Write(this.ShortDescriptions[3].HelpLink);
            @__w.Write("\", \"../Images/question_mark.gif\", \"");
            @__w.Write(this.ShortDescriptions[3].ToolTip);
            @__w.Write("\");\r\n                    </script>\r\n                </td>\r\n            </tr>\r\n   " +
                    "         <tr>\r\n                <td>\r\n                    ");
            parameterContainer.Controls[4].RenderControl(@__w);
            @__w.Write("\r\n                </td>\r\n                <td>\r\n                    ");
            parameterContainer.Controls[5].RenderControl(@__w);
            @__w.Write("\r\n                </td>\r\n\t\t        <td></td>\r\n                <td align=\"right\" s" +
                    "tyle=\"padding-right:25px\">\r\n                    <script language=\"javascript\" type" +
                    "=\"text/javascript\">\r\n\t                    WriteTooltipWithImage(\"");
            @__w.Write(this.ShortDescriptions[4].HelpLink);
            @__w.Write("\", \"../Images/question_mark.gif\", \"");
            @__w.Write(this.ShortDescriptions[4].ToolTip);
            @__w.Write("\");\r\n                    </script>\r\n                </td>\r\n            </tr>\r\n   " +
                    "         <tr>\r\n                <td>\r\n                    ");
            parameterContainer.Controls[6].RenderControl(@__w);
            @__w.Write("\r\n                </td>\r\n                <td>\r\n                    ");
            parameterContainer.Controls[7].RenderControl(@__w);
            @__w.Write("\r\n                </td>\r\n\t\t        <td></td>\r\n                <td align=\"right\" s" +
                    "tyle=\"padding-right:25px\">\r\n                    <script language=\"javascript\" type" +
                    "=\"text/javascript\">\r\n\t                    WriteTooltipWithImage(\"");
            @__w.Write(this.ShortDescriptions[5].HelpLink);
            @__w.Write("\", \"../Images/question_mark.gif\", \"");
            @__w.Write(this.ShortDescriptions[5].ToolTip);
            this.WriteUTF8ResourceString(@__w, 12967, 393, true);
            parameterContainer.Controls[8].RenderControl(@__w);
            @__w.Write("\r\n                </td>\r\n                <td></td>\r\n\t\t        <td></td>\r\n       " +
                    "         <td align=\"right\" style=\"padding-right:25px\">\r\n                    <scrip" +
                    "t language=\"javascript\" type=\"text/javascript\">\r\n\t                    WriteTooltipWithI" +
                    "mage(\"");
            @__w.Write(this.ShortDescriptions[6].HelpLink);
            @__w.Write("\", \"../Images/question_mark.gif\", \"");
            @__w.Write(this.ShortDescriptions[6].ToolTip);
            @__w.Write("\");\r\n                    </script>\r\n                </td>\r\n            </tr>\r\n   " +
                    "         <tr>\r\n                <td>\r\n                    ");
            parameterContainer.Controls[9].RenderControl(@__w);
            @__w.Write("\r\n                </td>\r\n                <td>\r\n                    ");
            parameterContainer.Controls[10].RenderControl(@__w);
            @__w.Write("\r\n                </td>\r\n\t\t        <td></td>\r\n                <td align=\"right\" s" +
                    "tyle=\"padding-right:25px\">\r\n                    <script language=\"javascript\" type" +
                    "=\"text/javascript\">\r\n\t                    WriteTooltipWithImage(\"");
            @__w.Write(this.ShortDescriptions[7].HelpLink);
            @__w.Write("\", \"../Images/question_mark.gif\", \"");
            @__w.Write(this.ShortDescriptions[7].ToolTip);
            @__w.Write("\");\r\n                    </script>\r\n                </td>\r\n            </tr>\r\n   " +
                    "         <tr>    \r\n                <td>\r\n                    ");
            parameterContainer.Controls[11].RenderControl(@__w);
            @__w.Write("\r\n                </td>\r\n                <td colspan=\"2\">\r\n                    " +
                    "");
            parameterContainer.Controls[12].RenderControl(@__w);
            @__w.Write("                    \r\n                </td>\r\n                <td align=\"right\" s" +
                    "tyle=\"padding-right:25px\">\r\n                    <script language=\"javascript\" type" +
                    "=\"text/javascript\">\r\n\t                    WriteTooltipWithImage(\"");
            @__w.Write(this.ShortDescriptions[8].HelpLink);
            @__w.Write("\", \"../Images/question_mark.gif\", \"");
            @__w.Write(this.ShortDescriptions[8].ToolTip);
            @__w.Write("\");\r\n                    </script>\r\n                </td>\r\n            </tr>\r\n   " +
                    "         <tr>    \r\n                <td>\r\n                    ");
            parameterContainer.Controls[13].RenderControl(@__w);
            @__w.Write("\r\n                </td>\r\n                <td colspan=\"2\">\r\n                    " +
                    "");
            parameterContainer.Controls[14].RenderControl(@__w);
            @__w.Write("\r\n                </td>\r\n                <td align=\"right\" style=\"padding-right:2" +
                    "5px\">\r\n                    <script language=\"javascript\" type=\"text/javascript\">" +
                    "\r\n\t                    WriteTooltipWithImage(\"");
            @__w.Write(this.ShortDescriptions[9].HelpLink);
            @__w.Write("\", \"../Images/question_mark.gif\", \"");
            @__w.Write(this.ShortDescriptions[9].ToolTip);
            this.WriteUTF8ResourceString(@__w, 13360, 691, true);
            @__w.Write(this.TabNames[1]);
            this.WriteUTF8ResourceString(@__w, 14051, 445, true);
            parameterContainer.Controls[15].RenderControl(@__w);
            this.WriteUTF8ResourceString(@__w, 14496, 276, true);
            @__w.Write(this.ShortDescriptions[10].HelpLink);
            @__w.Write("\", \"../Images/question_mark.gif\", \"");
            @__w.Write(this.ShortDescriptions[10].ToolTip);
            @__w.Write("\");\r\n                    </script>\r\n                </td>\r\n            </tr>\r\n" +
                    "            <tr>\r\n                <td>\r\n                    ");
            parameterContainer.Controls[16].RenderControl(@__w);
            @__w.Write("\r\n                </td>\r\n                <td align=\"right\">\r\n                    " +
                    "");
            parameterContainer.Controls[17].RenderControl(@__w);
            this.WriteUTF8ResourceString(@__w, 14772, 417, true);
            @__w.Write(this.ShortDescriptions[11].HelpLink);
            @__w.Write("\", \"../Images/question_mark.gif\", \"");
            @__w.Write(this.ShortDescriptions[11].ToolTip);
            @__w.Write("\");\r\n                    </script>\r\n                </td>\r\n            </tr>\r" +
                    "\n            <tr>\r\n                <td>\r\n                    ");
            parameterContainer.Controls[18].RenderControl(@__w);
            @__w.Write("\r\n                </td>\r\n                <td align=\"right\">\r\n                    " +
                    "");
            parameterContainer.Controls[19].RenderControl(@__w);
            this.WriteUTF8ResourceString(@__w, 15189, 429, true);
            @__w.Write(this.ShortDescriptions[12].HelpLink);
            @__w.Write("\", \"../Images/question_mark.gif\", \"");
            @__w.Write(this.ShortDescriptions[12].ToolTip);
            this.WriteUTF8ResourceString(@__w, 15618, 375, true);
            parameterContainer.Controls[20].RenderControl(@__w);
            @__w.Write("\r\n                </td>\r\n                <td></td>\r\n\t\t        <td></td>\r\n       " +
                    "         <td align=\"right\" style=\"padding-right:25px\">\r\n                    <scrip" +
                    "t language=\"javascript\" type=\"text/javascript\">\r\n\t                    WriteTooltipWithI" +
                    "mage(\"");
            @__w.Write(this.ShortDescriptions[13].HelpLink);
            @__w.Write("\", \"../Images/question_mark.gif\", \"");
            @__w.Write(this.ShortDescriptions[13].ToolTip);
            @__w.Write("\");\r\n                    </script>\r\n                </td>\r\n            </tr>\r\n   " +
                    "         <tr>\r\n                <td>\r\n                    ");
            parameterContainer.Controls[21].RenderControl(@__w);
            @__w.Write("\r\n                </td>\r\n                <td></td>\r\n\t\t        <td></td>\r\n       " +
                    "         <td align=\"right\" style=\"padding-right:25px\">\r\n                    <scrip" +
                    "t language=\"javascript\" type=\"text/javascript\">\r\n\t                    WriteTooltipWithI" +
                    "mage(\"");
            @__w.Write(this.ShortDescriptions[14].HelpLink);
            @__w.Write("\", \"../Images/question_mark.gif\", \"");
            @__w.Write(this.ShortDescriptions[14].ToolTip);
            @__w.Write("\");\r\n                    </script>\r\n                </td>\r\n            </tr>\r\n   " +
                    "         <tr>\r\n                <td>\r\n                    ");
            parameterContainer.Controls[22].RenderControl(@__w);
            @__w.Write("\r\n                </td>\r\n                <td></td>\r\n\t\t        <td></td>\r\n       " +
                    "         <td align=\"right\" style=\"padding-right:25px\">\r\n                    <scrip" +
                    "t language=\"javascript\" type=\"text/javascript\">\r\n\t                    WriteTooltipWithI" +
                    "mage(\"");
            @__w.Write(this.ShortDescriptions[15].HelpLink);
            @__w.Write("\", \"../Images/question_mark.gif\", \"");
            @__w.Write(this.ShortDescriptions[15].ToolTip);
            @__w.Write("\");\r\n                    </script>\r\n                </td>\r\n            </tr>\r\n   " +
                    "         <tr>\r\n                <td>\r\n                    ");
            parameterContainer.Controls[23].RenderControl(@__w);
            @__w.Write("\r\n                </td>\r\n                <td></td>\r\n\t\t        <td></td>\r\n       " +
                    "         <td align=\"right\" style=\"padding-right:25px\">\r\n                    <scrip" +
                    "t language=\"javascript\" type=\"text/javascript\">\r\n\t                    WriteTooltipWithI" +
                    "mage(\"");
            @__w.Write(this.ShortDescriptions[16].HelpLink);
            @__w.Write("\", \"../Images/question_mark.gif\", \"");
            @__w.Write(this.ShortDescriptions[16].ToolTip);
            @__w.Write("\");\r\n                    </script>\r\n                </td>\r\n            </tr>\r\n   " +
                    "         <tr>\r\n                <td>\r\n                    ");
            parameterContainer.Controls[24].RenderControl(@__w);
            @__w.Write("\r\n                </td>\r\n                <td></td>\r\n\t\t        <td></td>\r\n       " +
                    "         <td align=\"right\" style=\"padding-right:25px\">\r\n                    <scrip" +
                    "t language=\"javascript\" type=\"text/javascript\">\r\n\t                    WriteTooltipWithI" +
                    "mage(\"");
            @__w.Write(this.ShortDescriptions[17].HelpLink);
            @__w.Write("\", \"../Images/question_mark.gif\", \"");
            @__w.Write(this.ShortDescriptions[17].ToolTip);
            @__w.Write("\");\r\n                    </script>\r\n                </td>\r\n            </tr>\r\n   " +
                    "         <tr>\r\n                <td colspan=\"4\">\r\n                    <script langua" +
                    "ge=\"javascript\" type=\"text/javascript\">\r\n\t                    WriteCenterTitle( \'");
            @__w.Write(this.lblTitleResouceUsage);
            @__w.Write("\' );\r\n                    </script>\t\r\n                </td>                \r\n      " +
                    "      </tr>\r\n            <tr>\r\n                <td>\r\n                    ");
            parameterContainer.Controls[25].RenderControl(@__w);
            @__w.Write("\r\n                </td>\r\n                <td></td>\r\n\t\t        <td></td>\r\n       " +
                    "         <td align=\"right\" style=\"padding-right:25px\">\r\n                    <scrip" +
                    "t language=\"javascript\" type=\"text/javascript\">\r\n\t                    WriteTooltipWithI" +
                    "mage(\"");
            @__w.Write(this.ShortDescriptions[18].HelpLink);
            @__w.Write("\", \"../Images/question_mark.gif\", \"");
            @__w.Write(this.ShortDescriptions[18].ToolTip);
            @__w.Write("\");\r\n                    </script>\r\n                </td>\r\n            </tr>   \r" +
                    "\n            <tr>\r\n                <td>\r\n                    ");
            parameterContainer.Controls[26].RenderControl(@__w);
            @__w.Write("\r\n                </td>\r\n                <td align=\"right\">\r\n                  " +
                    "   ");
            parameterContainer.Controls[27].RenderControl(@__w);
            @__w.Write("\r\n                </td>\r\n\t\t        <td></td>\r\n       " +
                    "         <td align=\"right\" style=\"padding-right:25px\">\r\n                    <scrip" +
                    "t language=\"javascript\" type=\"text/javascript\">\r\n\t                    WriteTooltipWithI" +
                    "mage(\"");
            @__w.Write(this.ShortDescriptions[19].HelpLink);
            @__w.Write("\", \"../Images/question_mark.gif\", \"");
            @__w.Write(this.ShortDescriptions[19].ToolTip);
            @__w.Write("\");\r\n                    </script>\r\n                </td>\r\n            </tr>\r\n   " +
                    "         <tr>\r\n                <td>\r\n                    ");
            parameterContainer.Controls[28].RenderControl(@__w);
            @__w.Write("\r\n                </td>\r\n                <td></td>\r\n\t\t        <td></td>\r\n       " +
                    "         <td align=\"right\" style=\"padding-right:25px\">\r\n                    <scrip" +
                    "t language=\"javascript\" type=\"text/javascript\">\r\n\t                    WriteTooltipWithI" +
                    "mage(\"");
            @__w.Write(this.ShortDescriptions[20].HelpLink);
            @__w.Write("\", \"../Images/question_mark.gif\", \"");
            @__w.Write(this.ShortDescriptions[20].ToolTip);
            @__w.Write("\");\r\n                    </script>\r\n                </td>\r\n            </tr>\r\n   " +
                    "         <tr>\r\n                <td nowrap>\r\n                    ");
            parameterContainer.Controls[29].RenderControl(@__w);
            @__w.Write("\r\n                </td>\r\n                <td></td>\r\n\t\t        <td></td>\r\n       " +
                    "         <td align=\"right\" style=\"padding-right:25px\">\r\n                    <scrip" +
                    "t language=\"javascript\" type=\"text/javascript\">\r\n\t                    WriteTooltipWithI" +
                    "mage(\"");
            @__w.Write(this.ShortDescriptions[21].HelpLink);
            @__w.Write("\", \"../Images/question_mark.gif\", \"");
            @__w.Write(this.ShortDescriptions[21].ToolTip);
            @__w.Write("\");\r\n                    </script>\r\n                </td>\r\n            </tr>\r\n   " +
                    "         <tr>\r\n                <td>\r\n                    ");
            parameterContainer.Controls[30].RenderControl(@__w);
            @__w.Write("\r\n                </td>\r\n                <td></td>\r\n\t\t        <td></td>\r\n       " +
                    "         <td align=\"right\" style=\"padding-right:25px\">\r\n                    <scrip" +
                    "t language=\"javascript\" type=\"text/javascript\">\r\n\t                    WriteTooltipWithI" +
                    "mage(\"");
            @__w.Write(this.ShortDescriptions[22].HelpLink);
            @__w.Write("\", \"../Images/question_mark.gif\", \"");
            @__w.Write(this.ShortDescriptions[22].ToolTip);
            this.WriteUTF8ResourceString(@__w, 15993, 669, true);
            @__w.Write(this.TabNames[2]);
            this.WriteUTF8ResourceString(@__w, 16662, 445, true);
            parameterContainer.Controls[31].RenderControl(@__w);
            @__w.Write("\r\n                </td>\r\n                <td style=\"width:10%\">\r\n                 " +
                    "   ");
            parameterContainer.Controls[32].RenderControl(@__w);
            @__w.Write("\r\n                </td>\r\n                <td></td>\r\n\t            <td align=\"right" +
                    "\" style=\"padding-right:25px\">\r\n                    <script language=\"javascript\" type=\"text/javascript\">" +
                    "\r\n\t                    WriteTooltipWithImage(\"");
            @__w.Write(this.ShortDescriptions[23].HelpLink);
            @__w.Write("\", \"../Images/question_mark.gif\", \"");
            @__w.Write(this.ShortDescriptions[23].ToolTip);
            @__w.Write("\");\r\n                    </script>\r\n                </td>\r\n            </tr>\r" +
                    "\n            <tr>\r\n                <td nowrap style=\"width:10%\">\r\n               " +
                    "     ");
            parameterContainer.Controls[33].RenderControl(@__w);
            @__w.Write("\r\n                </td>\r\n                <td style=\"width:10%\">\r\n             " +
                    "       ");
            parameterContainer.Controls[34].RenderControl(@__w);
            @__w.Write("\r\n                </td>\r\n                <td></td>\r\n\t            <td align=\"right" +
                    "\" style=\"padding-right:25px\">\r\n                    <script language=\"javascript\" type=\"text/javascript\">" +
                    "\r\n\t                    WriteTooltipWithImage(\"");
            @__w.Write(this.ShortDescriptions[24].HelpLink);
            @__w.Write("\", \"../Images/question_mark.gif\", \"");
            @__w.Write(this.ShortDescriptions[24].ToolTip);
            @__w.Write("\");\r\n                    </script>\r\n                </td>\r\n            </tr>\r" +
                    "\n            <tr>\r\n                <td nowrap valign=\"top\" style=\"padding-top: 3px\">" +
                    "\r\n                    ");
            parameterContainer.Controls[35].RenderControl(@__w);
            @__w.Write("\r\n                </td>\r\n                <td style=\"width:10%\">\r\n             " +
                    "       ");
            parameterContainer.Controls[36].RenderControl(@__w);
            this.WriteUTF8ResourceString(@__w, 17107, 273, true);
            @__w.Write(this.ShortDescriptions[25].HelpLink);
            @__w.Write("\", \"../Images/question_mark.gif\", \"");
            @__w.Write(this.ShortDescriptions[25].ToolTip);
            this.WriteUTF8ResourceString(@__w, 17380, 680, true);
            @__w.Write(this.TabNames[3]);
            this.WriteUTF8ResourceString(@__w, 18060, 451, true);
            parameterContainer.Controls[37].RenderControl(@__w);
            @__w.Write("\r\n                </td>\r\n                <td style=\"width:10%;\"></td>           " +
                    "     \r\n                <td align=\"center\" style=\"width:10%;\">\r\n                 " +
                    "   ");
            parameterContainer.Controls[38].RenderControl(@__w);
            this.WriteUTF8ResourceString(@__w, 18511, 268, true);
            @__w.Write(this.ShortDescriptions[26].HelpLink);
            @__w.Write("\", \"../Images/question_mark.gif\", \"");
            @__w.Write(this.ShortDescriptions[26].ToolTip);
            @__w.Write("\");\r\n                    </script>\r\n                </td>\r\n            </tr> \r" +
                    "\n           <tr>\r\n                <td>\r\n                    ");
            parameterContainer.Controls[39].RenderControl(@__w);
            this.WriteUTF8ResourceString(@__w, 18779, 349, true);
            @__w.Write(this.labelHide.Text);
            this.WriteUTF8ResourceString(@__w, 19128, 290, true);
            @__w.Write(this.labelShow.Text);
            @__w.Write("</td>\t\t\t\t\t        \r\n\t\t\t\t\t        <td>&nbsp;</td>\r\n\t\t\t\t        </tr>\r\n\t\t\t " +
                    "       </table>\r\n                </td>\r\n                <td>\r\n                    " +
                    "");
            parameterContainer.Controls[40].RenderControl(@__w);
            @__w.Write("\r\n                </td>\r\n                <td>\r\n                </td>\r\n            </t" +
                    "r> \r\n            <tr>\r\n                <td colspan=\"2\">\r\n                    ");
            parameterContainer.Controls[41].RenderControl(@__w);
            @__w.Write("\r\n                </td>\r\n                <td colspan=\"2\">\r\n                    " +
                    "");
            parameterContainer.Controls[42].RenderControl(@__w);
            this.WriteUTF8ResourceString(@__w, 19418, 656, true);
            @__w.Write(this.TabNames[4]);
            this.WriteUTF8ResourceString(@__w, 20074, 454, true);
            parameterContainer.Controls[43].RenderControl(@__w);
            @__w.Write("\r\n                </td>\r\n                <td style=\"width:10%\">                " +
                    "    \r\n                    ");
            parameterContainer.Controls[44].RenderControl(@__w);
            this.WriteUTF8ResourceString(@__w, 20528, 279, true);
            @__w.Write(this.ShortDescriptions[27].HelpLink);
            @__w.Write("\", \"../Images/question_mark.gif\", \"");
            @__w.Write(this.ShortDescriptions[27].ToolTip);
            @__w.Write("\");\r\n                    </script>\r\n                </td>\r\n            </tr>\r" +
                    "\n            <tr>\r\n                <td nowrap style=\"width:10%\">\r\n                " +
                    "    ");
            parameterContainer.Controls[45].RenderControl(@__w);
            @__w.Write("\r\n                </td>\r\n                <td style=\"width:10%\">                " +
                    "    \r\n                    ");
            parameterContainer.Controls[46].RenderControl(@__w);
            this.WriteUTF8ResourceString(@__w, 20807, 279, true);
            @__w.Write(this.ShortDescriptions[28].HelpLink);
            @__w.Write("\", \"../Images/question_mark.gif\", \"");
            @__w.Write(this.ShortDescriptions[28].ToolTip);
            @__w.Write("\");\r\n                    </script>\r\n                </td>\r\n            </tr>\r" +
                    "\n            <tr>\r\n                <td nowrap style=\"width:10%\">\r\n                " +
                    "    ");
            parameterContainer.Controls[47].RenderControl(@__w);
            this.WriteUTF8ResourceString(@__w, 21086, 382, true);
            @__w.Write(this.ShortDescriptions[29].HelpLink);
            @__w.Write("\", \"../Images/question_mark.gif\", \"");
            @__w.Write(this.ShortDescriptions[29].ToolTip);
            this.WriteUTF8ResourceString(@__w, 21468, 707, true);
            @__w.Write(this.TabNames[5]);
            this.WriteUTF8ResourceString(@__w, 22175, 454, true);
            parameterContainer.Controls[48].RenderControl(@__w);
            this.WriteUTF8ResourceString(@__w, 22629, 306, true);
            @__w.Write(this.ShortDescriptions[30].HelpLink);
            @__w.Write("\", \"../Images/question_mark.gif\", \"");
            @__w.Write(this.ShortDescriptions[30].ToolTip);
            @__w.Write("\");\r\n                    </script>\r\n                </td>\r\n            </tr>\r" +
                    "\n            <tr>\r\n                <td nowrap style=\"width:10%\">\r\n                " +
                    "    ");
            parameterContainer.Controls[49].RenderControl(@__w);
            @__w.Write("                  \r\n                </td>\r\n                <td></td>\r\n         " +
                    "       <td></td>\r\n                <td></td>\r\n            </tr>\r\n            <tr>" +
                    "\r\n                <td>\r\n                    ");
            parameterContainer.Controls[50].RenderControl(@__w);
            this.WriteUTF8ResourceString(@__w, 22935, 451, true);
            @__w.Write(this.lblAdd);
            @__w.Write("</td>\r\n\t\t\t\t\t        <td style=\"width:150px;\" class=\"button\" onmouseover=\"buttonover(this);" +
                    "\" title=\"\" onclick=\"myMPPRemove();\" onmouseout=\"buttonout(this);\" valign=\"middle\"" +
                    ">");
            @__w.Write(this.lblRemove);
            @__w.Write("</td>\t\t\t\t\t        \r\n\t\t\t\t\t        <td style=\"width:150px;\" class=\"button\" onmo" +
                    "useover=\"buttonover(this);\" title=\"\" onclick=\"myMPPTestConnection();\" onmouseout=\"bu" +
                    "ttonout(this);\" valign=\"middle\">");
            @__w.Write(this.lblTestConnection);
            this.WriteUTF8ResourceString(@__w, 23386, 285, true);
            parameterContainer.Controls[51].RenderControl(@__w);
            this.WriteUTF8ResourceString(@__w, 23671, 670, true);
            @__w.Write(this.TabNames[6]);
            this.WriteUTF8ResourceString(@__w, 24341, 452, true);
            parameterContainer.Controls[52].RenderControl(@__w);
            this.WriteUTF8ResourceString(@__w, 24793, 306, true);
            @__w.Write(this.ShortDescriptions[31].HelpLink);
            @__w.Write("\", \"../Images/question_mark.gif\", \"");
            @__w.Write(this.ShortDescriptions[31].ToolTip);
            @__w.Write("\");\r\n                    </script>\r\n                </td>\r\n            </tr>\r" +
                    "\n            <tr>\r\n                <td nowrap style=\"width:10%\">\r\n                " +
                    "    ");
            parameterContainer.Controls[53].RenderControl(@__w);
            this.WriteUTF8ResourceString(@__w, 25099, 401, true);
            parameterContainer.Controls[54].RenderControl(@__w);
            @__w.Write("\r\n                </td>\r\n                <td></td>\r\n                <td>\r\n        " +
                    "            ");
            parameterContainer.Controls[55].RenderControl(@__w);
            this.WriteUTF8ResourceString(@__w, 25500, 318, true);
            parameterContainer.Controls[56].RenderControl(@__w);
            this.WriteUTF8ResourceString(@__w, 25818, 389, true);
            @__w.Write(this.labelHide.Text);
            this.WriteUTF8ResourceString(@__w, 26207, 310, true);
            @__w.Write(this.labelShow.Text);
            @__w.Write("</td>\t\t\t\t\t        \r\n\t\t\t\t\t        <td>&nbsp;</td>\r\n\t\t\t\t        </tr>\r\n\t\t\t " +
                    "       </table>\r\n                </td>\r\n                <td>\r\n                    " +
                    "");
            parameterContainer.Controls[57].RenderControl(@__w);
            @__w.Write("\r\n                </td>\r\n                <td>\r\n                </td>\r\n            </t" +
                    "r>\r\n            <tr>\r\n                <td colspan=\"4\">\r\n                    ");
            parameterContainer.Controls[58].RenderControl(@__w);
            this.WriteUTF8ResourceString(@__w, 26517, 663, true);
            @__w.Write(this.TabNames[7]);
            this.WriteUTF8ResourceString(@__w, 27180, 454, true);
            parameterContainer.Controls[59].RenderControl(@__w);
            @__w.Write("\r\n                </td>\r\n                <td>\r\n                    ");
            parameterContainer.Controls[60].RenderControl(@__w);
            this.WriteUTF8ResourceString(@__w, 27634, 279, true);
            @__w.Write(this.ShortDescriptions[32].HelpLink);
            @__w.Write("\", \"../Images/question_mark.gif\", \"");
            @__w.Write(this.ShortDescriptions[32].ToolTip);
            @__w.Write("\");\r\n                    </script>\r\n                </td>\r\n            </tr>\r" +
                    "\n            <tr>\r\n                <td nowrap style=\"width:10%\">\r\n                " +
                    "    ");
            parameterContainer.Controls[61].RenderControl(@__w);
            @__w.Write("\r\n                </td>\r\n                <td style=\"width:200px\">\r\n             " +
                    "       ");
            parameterContainer.Controls[62].RenderControl(@__w);
            @__w.Write("\r\n                </td>\r\n                <td></td>\r\n                <td>\r\n                </td>\r\n            </tr>\r\n  " +
                    "          <tr>\r\n\r\n                <td colspan=\"2\">\r\n                    <div style=\"t" +
                    "ext-align: justify\">\r\n                        ");
            @__w.Write(this.lblSharePointMessage);
            this.WriteUTF8ResourceString(@__w, 27913, 832, true);
            @__w.Write(this.mOk);
            @__w.Write("</td>\r\n\t\t\t\t\t<td style=\"width:90px;\" class=\"button\" onmouseover=\"buttonover(thi" +
                    "s);\" title=\"\" onclick=\"myClose();\" onmouseout=\"buttonout(this);\" valign=\"middle\">" +
                    "");
            @__w.Write(this.mCancel);
            @__w.Write("</td>\r\n\t\t\t\t\t<td>&nbsp;</td>\r\n\t\t\t\t</tr>\r\n\t\t\t</table>\r\n\t\t\t");
            parameterContainer.Controls[63].RenderControl(@__w);
            @__w.Write("\r\n\t\t");
        }
        
        [DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(admin_default_aspx @__ctrl) {
            @__ctrl.EnableEventValidation = false; 
            this.InitializeCulture();
            System.Web.UI.IParserAccessor @__parser = ((IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new LiteralControl("\r\n<html xmlns=\"http://www.w3.org/1999/xhtml\">\r\n\t"));
            HtmlHead @__ctrl1 = this.@__BuildControl__control2();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new LiteralControl("\r\n\t<body onload=\"myOnLoad();\">\t\r\n\t\t"));
            HtmlForm @__ctrl2 = this.@__BuildControlfrmAdmin();
            @__parser.AddParsedSubObject(@__ctrl2);
            @__parser.AddParsedSubObject(new LiteralControl("\r\n\t</body>\r\n</html>\r\n"));
        }
        
        [DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(admin_default_aspx.__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(admin_default_aspx.__fileDependencies);
            this.Request.ValidateInput();
        }
        
        [DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 1166152601;
        }
        
        [DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}

namespace ASP {
    
    
    /// <summary>
    ///print_emailaddress_aspx 的自动生成的类。
    ///</summary>
    /// <remarks>
    /// 此类的自动生成的标记。
    ///</remarks>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class print_emailaddress_aspx : global::Velvario.Web.Print.EmailAddress, global::System.Web.IHttpHandler {
        
        private static bool @__initialized;
        
        private static object @__stringResource;
        
        private static object @__fileDependencies;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public print_emailaddress_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/print/emailaddress.aspx";
            if ((global::ASP.print_emailaddress_aspx.@__initialized == false)) {
                global::ASP.print_emailaddress_aspx.@__stringResource = this.ReadStringResource();
                dependencies = new string[2];
                dependencies[0] = "~/print/emailaddress.aspx";
                dependencies[1] = "~/print/EmailAddress.aspx.cs";
                global::ASP.print_emailaddress_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.print_emailaddress_aspx.@__initialized = true;
            }
            this.Server.ScriptTimeout = 30000000;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.TextBox @__BuildControlemail() {
            global::System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.TextBox();
            this.email = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "email";
            @__ctrl.CssClass = "textboxUpDown";
            ((global::System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "WIDTH:200px;");
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Button @__BuildControlButtonOK() {
            global::System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Button();
            this.ButtonOK = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "ButtonOK";
            @__ctrl.Text = "ButtonOK";
            ((global::System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "DISPLAY:none");
            @__ctrl.Click += new global::System.EventHandler(this.ButtonOK_Click);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlForm @__BuildControlForm1() {
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlForm();
            this.Form1 = @__ctrl;
            @__ctrl.ID = "Form1";
            @__ctrl.Method = "post";
            ((global::System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("onsubmit", "SendEmail();return;");
            global::System.Web.UI.WebControls.TextBox @__ctrl1 = this.@__BuildControlemail();
            System.Web.UI.IParserAccessor @__parser1 = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser1.AddParsedSubObject(@__ctrl1);
            global::System.Web.UI.WebControls.Button @__ctrl2 = this.@__BuildControlButtonOK();
            @__parser1.AddParsedSubObject(@__ctrl2);
            @__ctrl.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.@__RenderForm1));
            return @__ctrl;
        }
        
        private void @__RenderForm1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            __w.Write("\r\n\t\t\t<P>&nbsp;</P>\r\n\t\t\t<P align=\"center\">");
            __w.Write(mpp.Lang.ValueForKey("kFile_SendByEmail_ScriptPrompt"));
            __w.Write("</P>\r\n\t\t\t<P align=\"center\">");
            parameterContainer.Controls[0].RenderControl(__w);
            __w.Write("</P>\r\n\t\t\t");
            parameterContainer.Controls[1].RenderControl(__w);
            __w.Write("\r\n\t\t\t<TABLE cellspacing=\"3\" cellpadding=\"0\" border=\"0\" align=\"center\">\r\n" +
                    "\t\t\t\t<TR valign=\"middle\">\r\n\t\t\t\t\t<TD nowrap width=\"100\" class=\"button\" onmouseover=" +
                    "\"buttonover(this);\" title=\"\" onclick=\"SendEmail();\" onmouseout=\"buttonout(this);\" " +
                    "valign=\"middle\">");
            __w.Write(mpp.Lang.ValueForKey("kFile_SendByEmail_Send"));
            __w.Write("</TD>\r\n\t\t\t\t\t<TD width=\"50px\">&nbsp;</TD>\r\n\t\t\t\t\t<TD nowrap width=\"100\" clas" +
                    "s=\"button\" onmouseover=\"buttonover(this);\" title=\"\" onclick=\"window.close();\" onmouse" +
                    "out=\"buttonout(this);\" valign=\"middle\">");
            __w.Write(mpp.Lang.ValueForKey("kCancel_na"));
            __w.Write("</TD>\r\n\t\t\t\t</TR>\r\n\t\t\t</TABLE>\r\n\t\t");
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.print_emailaddress_aspx @__ctrl) {
            this.InitializeCulture();
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl1 = this.@__BuildControlForm1();
            System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            @__ctrl.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        private void @__Render__control1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            this.WriteUTF8ResourceString(@__w, 323858, 405, true);
            __w.Write(Session["sThemePath"]);
            this.WriteUTF8ResourceString(@__w, 324263, 279, true);
            __w.Write(mpp.Lang.ValueForKey("kEmail_Text1"));
            __w.Write(".' );\r\n\t\t\treturn;\r\n\t\t}\r\n\t\twindow.location.href = \"prepare.aspx\" + win" +
                    "dow.location.search + \"&redirect=emailform\" + \"&emailaddress=\" + encodeURIComponent(getdiv(\'email\')" +
                    ".value);\r\n    }\r\n    </SCRIPT>\r\n</HEAD>\r\n\t<body onload=\"getdiv(\'email\').focus();" +
                    "\">\r\n\t\t");
            parameterContainer.Controls[0].RenderControl(@__w);
            __w.Write("\r\n\t</body>\r\n</HTML>\r\n");
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(global::ASP.print_emailaddress_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.print_emailaddress_aspx.@__fileDependencies);
            this.Request.ValidateInput();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 1318046877;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}

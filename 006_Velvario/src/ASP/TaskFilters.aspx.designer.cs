namespace ASP {
    #line 1 "c:/temp/TaskFilters.aspx.cs"

    #line default
    #line hidden
    #line 1 "c:/temp/TaskFilters.aspx.cs"

    #line default
    #line hidden
    #line 1 "c:/temp/TaskFilters.aspx.cs"

    #line default
    #line hidden
    #line 1 "c:/temp/TaskFilters.aspx.cs"

    #line default
    #line hidden
    #line 1 "c:/temp/TaskFilters.aspx.cs"

    #line default
    #line hidden
    #line 1 "c:/temp/TaskFilters.aspx.cs"
    using System.Web;

    #line default
    #line hidden
    #line 1 "c:/temp/TaskFilters.aspx.cs"
    using System.Web.Profile;

    #line default
    #line hidden
    #line 1 "c:/temp/TaskFilters.aspx.cs"
    using System.Web.Security;

    #line default
    #line hidden
    #line 1 "c:/temp/TaskFilters.aspx.cs"
    using System.Web.SessionState;

    #line default
    #line hidden
    #line 1 "c:/temp/TaskFilters.aspx.cs"
    using System.Web.UI;

    #line default
    #line hidden
    #line 1 "c:/temp/TaskFilters.aspx.cs"
    using System.Web.UI.HtmlControls;

    #line default
    #line hidden
    #line 1 "c:/temp/TaskFilters.aspx.cs"
    using System.Web.UI.WebControls;

    #line default
    #line hidden
    #line 1 "c:/temp/TaskFilters.aspx.cs"
    using System.Web.UI.WebControls.WebParts;

    #line default
    #line hidden
    #line 1 "c:/temp/TaskFilters.aspx.cs"

    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class taskfilters_aspx : Velvario.Web.TaskFilters, System.Web.IHttpHandler {
        
        private static bool @__initialized;
        
        private static object @__stringResource;

        private static object @__fileDependencies;
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public taskfilters_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/TaskFilters.aspx";
            if ((global::ASP.taskfilters_aspx.@__initialized == false)) {
                global::ASP.taskfilters_aspx.@__stringResource = this.ReadStringResource();
                dependencies = new string[2];
                dependencies[0] = "~/TaskFilters.aspx";
                dependencies[1] = "~/TaskFilters.aspx.cs";
                global::ASP.taskfilters_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.taskfilters_aspx.@__initialized = true;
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
        private System.Web.UI.WebControls.Label @__BuildControlLabel_Available() {
            System.Web.UI.WebControls.Label @__ctrl;

            #line 27 "TaskFilters.aspx"
            @__ctrl = new System.Web.UI.WebControls.Label();

            #line default
            #line hidden
            this.Label_Available = @__ctrl;

            #line 27 "TaskFilters.aspx"
            @__ctrl.ApplyStyleSheetSkin(this);

            #line default
            #line hidden
            #line 27 "TaskFilters.aspx"
            @__ctrl.ID = "Label_Available";
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            
            #line 27 "TaskFilters.aspx"
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("Label"));

            #line default
            #line hidden
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControlLabel_Choose() {
            System.Web.UI.WebControls.Label @__ctrl;

            #line 62 "TaskFilters.aspx"
            @__ctrl = new System.Web.UI.WebControls.Label();

            #line default
            #line hidden
            this.Label_Choose = @__ctrl;

            #line 62 "TaskFilters.aspx"
            @__ctrl.ApplyStyleSheetSkin(this);

            #line default
            #line hidden
            #line 62 "TaskFilters.aspx"
            @__ctrl.ID = "Label_Choose";
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            
            #line 62 "TaskFilters.aspx"
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("Choose a value to customize the filter"));

            #line default
            #line hidden
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.CheckBox @__BuildControlCheckBox_UseResource() {
            System.Web.UI.WebControls.CheckBox @__ctrl;

            #line 95 "TaskFilters.aspx"
            @__ctrl = new System.Web.UI.WebControls.CheckBox();

            #line default
            #line hidden
            this.CheckBox_UseResource = @__ctrl;

            #line 95 "TaskFilters.aspx"
            @__ctrl.ApplyStyleSheetSkin(this);

            #line default
            #line hidden
            #line 95 "TaskFilters.aspx"
            @__ctrl.ID = "CheckBox_UseResource";
            
            #line 95 "TaskFilters.aspx"
            @__ctrl.Font.Size = System.Web.UI.WebControls.FontUnit.Parse("XX-Small");

            #line default
            #line hidden
            
            #line 95 "TaskFilters.aspx"
            @__ctrl.Font.Name = "Verdana";

            #line default
            #line hidden
            
            #line 95 "TaskFilters.aspx"
            @__ctrl.Text = "Use resource";

            #line default
            #line hidden
            
            #line 95 "TaskFilters.aspx"
            @__ctrl.Font.Names = new string[] {
                    "Verdana"};

            #line default
            #line hidden
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.CheckBox @__BuildControlCheckBox_Critical() {
            System.Web.UI.WebControls.CheckBox @__ctrl;

            #line 127 "TaskFilters.aspx"
            @__ctrl = new System.Web.UI.WebControls.CheckBox();

            #line default
            #line hidden
            this.CheckBox_Critical = @__ctrl;

            #line 127 "TaskFilters.aspx"
            @__ctrl.ApplyStyleSheetSkin(this);

            #line default
            #line hidden
            #line 127 "TaskFilters.aspx"
            @__ctrl.ID = "CheckBox_Critical";
            
            #line 127 "TaskFilters.aspx"
            @__ctrl.Font.Size = System.Web.UI.WebControls.FontUnit.Parse("XX-Small");

            #line default
            #line hidden
            
            #line 127 "TaskFilters.aspx"
            @__ctrl.Text = "Critical";

            #line default
            #line hidden
            
            #line 127 "TaskFilters.aspx"
            @__ctrl.Font.Names = new string[] {
                    "Verdana"};

            #line default
            #line hidden
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.CheckBox @__BuildControlCheckBox_Summary() {
            System.Web.UI.WebControls.CheckBox @__ctrl;

            #line 141 "TaskFilters.aspx"
            @__ctrl = new System.Web.UI.WebControls.CheckBox();

            #line default
            #line hidden
            this.CheckBox_Summary = @__ctrl;

            #line 141 "TaskFilters.aspx"
            @__ctrl.ApplyStyleSheetSkin(this);

            #line default
            #line hidden
            #line 141 "TaskFilters.aspx"
            @__ctrl.ID = "CheckBox_Summary";
            
            #line 141 "TaskFilters.aspx"
            @__ctrl.Font.Size = System.Web.UI.WebControls.FontUnit.Parse("XX-Small");

            #line default
            #line hidden
            
            #line 141 "TaskFilters.aspx"
            @__ctrl.Text = "Summary";

            #line default
            #line hidden
            
            #line 141 "TaskFilters.aspx"
            @__ctrl.Font.Names = new string[] {
                    "Verdana"};

            #line default
            #line hidden
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.CheckBox @__BuildControlCheckBox_Completed() {
            System.Web.UI.WebControls.CheckBox @__ctrl;

            #line 171 "TaskFilters.aspx"
            @__ctrl = new System.Web.UI.WebControls.CheckBox();

            #line default
            #line hidden
            this.CheckBox_Completed = @__ctrl;

            #line 171 "TaskFilters.aspx"
            @__ctrl.ApplyStyleSheetSkin(this);

            #line default
            #line hidden
            #line 171 "TaskFilters.aspx"
            @__ctrl.ID = "CheckBox_Completed";
            
            #line 171 "TaskFilters.aspx"
            @__ctrl.Font.Size = System.Web.UI.WebControls.FontUnit.Parse("XX-Small");

            #line default
            #line hidden
            
            #line 171 "TaskFilters.aspx"
            @__ctrl.Text = "Completed";

            #line default
            #line hidden
            
            #line 171 "TaskFilters.aspx"
            @__ctrl.Font.Names = new string[] {
                    "Verdana"};

            #line default
            #line hidden
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.CheckBox @__BuildControlCheckBox_Incomplete() {
            System.Web.UI.WebControls.CheckBox @__ctrl;

            #line 203 "TaskFilters.aspx"
            @__ctrl = new System.Web.UI.WebControls.CheckBox();

            #line default
            #line hidden
            this.CheckBox_Incomplete = @__ctrl;

            #line 203 "TaskFilters.aspx"
            @__ctrl.ApplyStyleSheetSkin(this);

            #line default
            #line hidden
            #line 203 "TaskFilters.aspx"
            @__ctrl.ID = "CheckBox_Incomplete";
            
            #line 203 "TaskFilters.aspx"
            @__ctrl.Font.Size = System.Web.UI.WebControls.FontUnit.Parse("XX-Small");

            #line default
            #line hidden
            
            #line 203 "TaskFilters.aspx"
            @__ctrl.Text = "Incomplete";

            #line default
            #line hidden
            
            #line 203 "TaskFilters.aspx"
            @__ctrl.Font.Names = new string[] {
                    "Verdana"};

            #line default
            #line hidden
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.CheckBox @__BuildControlCheckBox_Inprogress() {
            System.Web.UI.WebControls.CheckBox @__ctrl;

            #line 235 "TaskFilters.aspx"
            @__ctrl = new System.Web.UI.WebControls.CheckBox();

            #line default
            #line hidden
            this.CheckBox_Inprogress = @__ctrl;

            #line 235 "TaskFilters.aspx"
            @__ctrl.ApplyStyleSheetSkin(this);

            #line default
            #line hidden
            #line 235 "TaskFilters.aspx"
            @__ctrl.ID = "CheckBox_Inprogress";
            
            #line 235 "TaskFilters.aspx"
            @__ctrl.Font.Size = System.Web.UI.WebControls.FontUnit.Parse("XX-Small");

            #line default
            #line hidden
            
            #line 235 "TaskFilters.aspx"
            @__ctrl.Text = "Inprogress";

            #line default
            #line hidden
            
            #line 235 "TaskFilters.aspx"
            @__ctrl.Font.Names = new string[] {
                    "Verdana"};

            #line default
            #line hidden
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.CheckBox @__BuildControlCheckBox_Unstarted() {
            System.Web.UI.WebControls.CheckBox @__ctrl;

            #line 267 "TaskFilters.aspx"
            @__ctrl = new System.Web.UI.WebControls.CheckBox();

            #line default
            #line hidden
            this.CheckBox_Unstarted = @__ctrl;

            #line 267 "TaskFilters.aspx"
            @__ctrl.ApplyStyleSheetSkin(this);

            #line default
            #line hidden
            #line 267 "TaskFilters.aspx"
            @__ctrl.ID = "CheckBox_Unstarted";
            
            #line 267 "TaskFilters.aspx"
            @__ctrl.Font.Size = System.Web.UI.WebControls.FontUnit.Parse("XX-Small");

            #line default
            #line hidden
            
            #line 267 "TaskFilters.aspx"
            @__ctrl.Text = "Unstarted";

            #line default
            #line hidden
            
            #line 267 "TaskFilters.aspx"
            @__ctrl.Font.Names = new string[] {
                    "Verdana"};

            #line default
            #line hidden
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.CheckBox @__BuildControlCheckBox_Toplevel() {
            System.Web.UI.WebControls.CheckBox @__ctrl;

            #line 299 "TaskFilters.aspx"
            @__ctrl = new System.Web.UI.WebControls.CheckBox();

            #line default
            #line hidden
            this.CheckBox_Toplevel = @__ctrl;

            #line 299 "TaskFilters.aspx"
            @__ctrl.ApplyStyleSheetSkin(this);

            #line default
            #line hidden
            #line 299 "TaskFilters.aspx"
            @__ctrl.ID = "CheckBox_Toplevel";
            
            #line 299 "TaskFilters.aspx"
            @__ctrl.Font.Size = System.Web.UI.WebControls.FontUnit.Parse("XX-Small");

            #line default
            #line hidden
            
            #line 299 "TaskFilters.aspx"
            @__ctrl.Text = "Top level";

            #line default
            #line hidden
            
            #line 299 "TaskFilters.aspx"
            @__ctrl.Font.Names = new string[] {
                    "Verdana"};

            #line default
            #line hidden
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlInputButton @__BuildControlButton_Ok() {
            System.Web.UI.HtmlControls.HtmlInputButton @__ctrl;

            #line 349 "TaskFilters.aspx"
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputButton();

            #line default
            #line hidden
            this.Button_Ok = @__ctrl;

            #line 349 "TaskFilters.aspx"
            @__ctrl.ID = "Button_Ok";
            
            #line 349 "TaskFilters.aspx"
            @__ctrl.Attributes["onclick"] = "javascript:DoOk();";

            #line default
            #line hidden
            
            #line 349 "TaskFilters.aspx"
            @__ctrl.Attributes["type"] = "button";

            #line default
            #line hidden
            
            #line 349 "TaskFilters.aspx"
            @__ctrl.Value = "   Ok   ";

            #line default
            #line hidden
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlInputButton @__BuildControlButton_Reset() {
            System.Web.UI.HtmlControls.HtmlInputButton @__ctrl;

            #line 352 "TaskFilters.aspx"
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputButton();

            #line default
            #line hidden
            this.Button_Reset = @__ctrl;

            #line 352 "TaskFilters.aspx"
            @__ctrl.ID = "Button_Reset";
            
            #line 352 "TaskFilters.aspx"
            @__ctrl.Attributes["onclick"] = "javascript:DoReset();";

            #line default
            #line hidden
            
            #line 352 "TaskFilters.aspx"
            @__ctrl.Attributes["type"] = "button";

            #line default
            #line hidden
            
            #line 352 "TaskFilters.aspx"
            @__ctrl.Value = "Reset";

            #line default
            #line hidden
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlInputButton @__BuildControlButton_Cancel() {
            System.Web.UI.HtmlControls.HtmlInputButton @__ctrl;

            #line 355 "TaskFilters.aspx"
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputButton();

            #line default
            #line hidden
            this.Button_Cancel = @__ctrl;

            #line 355 "TaskFilters.aspx"
            @__ctrl.Attributes["type"] = "button";

            #line default
            #line hidden
            
            #line 355 "TaskFilters.aspx"
            @__ctrl.Value = "Cancel";

            #line default
            #line hidden
            
            #line 355 "TaskFilters.aspx"
            @__ctrl.ID = "Button_Cancel";

            #line default
            #line hidden
            
            #line 355 "TaskFilters.aspx"
            @__ctrl.Attributes["onclick"] = "javascript:window.close();";

            #line default
            #line hidden
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlForm1() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;

            #line 20 "TaskFilters.aspx"
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();

            #line default
            #line hidden
            this.Form1 = @__ctrl;

            #line 20 "TaskFilters.aspx"
            @__ctrl.ID = "Form1";
            
            #line 20 "TaskFilters.aspx"
            @__ctrl.Method = "post";

            #line default
            #line hidden
            System.Web.UI.WebControls.Label __ctrl1;
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            
            #line 27 "TaskFilters.aspx"
            __ctrl1 = this.__BuildControlLabel_Available();

            #line default
            #line hidden
            
            #line 27 "TaskFilters.aspx"
            @__parser.AddParsedSubObject(__ctrl1);

            #line default
            #line hidden
            System.Web.UI.WebControls.Label __ctrl2;
            
            #line 62 "TaskFilters.aspx"
            __ctrl2 = this.__BuildControlLabel_Choose();

            #line default
            #line hidden
            
            #line 62 "TaskFilters.aspx"
            @__parser.AddParsedSubObject(__ctrl2);

            #line default
            #line hidden
            System.Web.UI.WebControls.CheckBox __ctrl3;
            
            #line 95 "TaskFilters.aspx"
            __ctrl3 = this.__BuildControlCheckBox_UseResource();

            #line default
            #line hidden
            
            #line 95 "TaskFilters.aspx"
            @__parser.AddParsedSubObject(__ctrl3);

            #line default
            #line hidden
            System.Web.UI.WebControls.CheckBox __ctrl4;
            
            #line 127 "TaskFilters.aspx"
            __ctrl4 = this.__BuildControlCheckBox_Critical();

            #line default
            #line hidden
            
            #line 127 "TaskFilters.aspx"
            @__parser.AddParsedSubObject(__ctrl4);

            #line default
            #line hidden
            System.Web.UI.WebControls.CheckBox __ctrl5;
            
            #line 141 "TaskFilters.aspx"
            __ctrl5 = this.__BuildControlCheckBox_Summary();

            #line default
            #line hidden
            
            #line 141 "TaskFilters.aspx"
            @__parser.AddParsedSubObject(__ctrl5);

            #line default
            #line hidden
            System.Web.UI.WebControls.CheckBox __ctrl6;
            
            #line 171 "TaskFilters.aspx"
            __ctrl6 = this.__BuildControlCheckBox_Completed();

            #line default
            #line hidden
            
            #line 171 "TaskFilters.aspx"
            @__parser.AddParsedSubObject(__ctrl6);

            #line default
            #line hidden
            System.Web.UI.WebControls.CheckBox __ctrl7;
            
            #line 203 "TaskFilters.aspx"
            __ctrl7 = this.__BuildControlCheckBox_Incomplete();

            #line default
            #line hidden
            
            #line 203 "TaskFilters.aspx"
            @__parser.AddParsedSubObject(__ctrl7);

            #line default
            #line hidden
            System.Web.UI.WebControls.CheckBox __ctrl8;
            
            #line 235 "TaskFilters.aspx"
            __ctrl8 = this.__BuildControlCheckBox_Inprogress();

            #line default
            #line hidden
            
            #line 235 "TaskFilters.aspx"
            @__parser.AddParsedSubObject(__ctrl8);

            #line default
            #line hidden
            System.Web.UI.WebControls.CheckBox __ctrl9;
            
            #line 267 "TaskFilters.aspx"
            __ctrl9 = this.__BuildControlCheckBox_Unstarted();

            #line default
            #line hidden
            
            #line 267 "TaskFilters.aspx"
            @__parser.AddParsedSubObject(__ctrl9);

            #line default
            #line hidden
            System.Web.UI.WebControls.CheckBox __ctrl10;
            
            #line 299 "TaskFilters.aspx"
            __ctrl10 = this.__BuildControlCheckBox_Toplevel();

            #line default
            #line hidden
            
            #line 299 "TaskFilters.aspx"
            @__parser.AddParsedSubObject(__ctrl10);

            #line default
            #line hidden
            System.Web.UI.HtmlControls.HtmlInputButton __ctrl11;
            
            #line 349 "TaskFilters.aspx"
            __ctrl11 = this.__BuildControlButton_Ok();

            #line default
            #line hidden
            
            #line 349 "TaskFilters.aspx"
            @__parser.AddParsedSubObject(__ctrl11);

            #line default
            #line hidden
            System.Web.UI.HtmlControls.HtmlInputButton __ctrl12;
            
            #line 352 "TaskFilters.aspx"
            __ctrl12 = this.__BuildControlButton_Reset();

            #line default
            #line hidden
            
            #line 352 "TaskFilters.aspx"
            @__parser.AddParsedSubObject(__ctrl12);

            #line default
            #line hidden
            System.Web.UI.HtmlControls.HtmlInputButton __ctrl13;
            
            #line 355 "TaskFilters.aspx"
            __ctrl13 = this.__BuildControlButton_Cancel();

            #line default
            #line hidden
            
            #line 355 "TaskFilters.aspx"
            @__parser.AddParsedSubObject(__ctrl13);

            #line default
            #line hidden
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderForm1));
            return @__ctrl;
        }
        
        private void @__RenderForm1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            @__w.Write("\r\n" +
                    "\t\t\t");
            
            #line 24 "TaskFilters.aspx"
             if (mError != "") { 

            #line default
            #line hidden
            @__w.Write("\r\n" +
                    "\t\t\t<FONT color=\"red\" face=\"Verdana\" size=\"-1\">\r\n" +
                    "\t\t\t\t");
            
            #line 26 "TaskFilters.aspx"
            @__w.Write(mError);

            #line default
            #line hidden
            @__w.Write("\r\n" +
                    "\t\t\t</FONT>\r\n" +
                    "\t\t\t");
            
            #line 28 "TaskFilters.aspx"
             } 

            #line default
            #line hidden
            this.WriteUTF8ResourceString(@__w, 87565, 265, true);
            parameterContainer.Controls[0].RenderControl(@__w);
            @__w.Write("</FONT></P>\r\n" +
                    "\t\t\t\t\t</TD>\r\n" +
                    "\t\t\t\t\t<TD width=\"260\">\r\n" +
                    "\t\t\t\t\t\t<P align=\"center\"><FONT style=\"FONT-WEIGHT: bold; FONT-SIZE: xx-small\" color=\"white\">\r\n" +
                    "\t\t\t\t\t\t\t\t");
            parameterContainer.Controls[1].RenderControl(@__w);
            @__w.Write("</FONT></P>\r\n" +
                    "\t\t\t\t\t</TD>\r\n" +
                    "\t\t\t\t</TR>\r\n" +
                    "\t\t\t\t<TR>\r\n" +
                    "\t\t\t\t\t<TD>\r\n" +
                    "\t\t\t\t\t\t<P align=\"left\">");
            parameterContainer.Controls[2].RenderControl(@__w);
            @__w.Write("</P>\r\n" +
                    "\t\t\t\t\t</TD>\r\n" +
                    "\t\t\t\t\t<TD>\r\n" +
                    "\t\t\t\t\t\t<P align=\"center\"><SELECT id=\"Combo_UseResource\" style=\"WIDTH: 250px\" name=\"Combo_UseResource\">\r\n" +
                    "\t\t\t\t\t\t\t\t");
            
            #line 68 "TaskFilters.aspx"
            @__w.Write(useresourceoptions);

            #line default
            #line hidden
            @__w.Write("\r\n" +
                    "\t\t\t\t\t\t\t</SELECT></P>\r\n" +
                    "\t\t\t\t\t</TD>\r\n" +
                    "\t\t\t\t</TR>\r\n" +
                    "\t\t\t\t<TR height=\"12\">\r\n" +
                    "\t\t\t\t\t<TD>");
            parameterContainer.Controls[3].RenderControl(@__w);
            @__w.Write("</TD>\r\n" +
                    "\t\t\t\t\t<TD></TD>\r\n" +
                    "\t\t\t\t</TR>\r\n" +
                    "\t\t\t\t<TR>\r\n" +
                    "\t\t\t\t\t<TD>\r\n" +
                    "\t\t\t\t\t\t<P align=\"left\">");
            parameterContainer.Controls[4].RenderControl(@__w);
            @__w.Write("</P>\r\n" +
                    "\t\t\t\t\t</TD>\r\n" +
                    "\t\t\t\t\t<TD>\r\n" +
                    "\t\t\t\t\t\t<P align=\"center\">&nbsp;</P>\r\n" +
                    "\t\t\t\t\t</TD>\r\n" +
                    "\t\t\t\t</TR>\r\n" +
                    "\t\t\t\t<TR>\r\n" +
                    "\t\t\t\t\t<TD>");
            parameterContainer.Controls[5].RenderControl(@__w);
            @__w.Write("</TD>\r\n" +
                    "\t\t\t\t\t<TD></TD>\r\n" +
                    "\t\t\t\t</TR>\r\n" +
                    "\t\t\t\t<TR>\r\n" +
                    "\t\t\t\t\t<TD>\r\n" +
                    "\t\t\t\t\t\t");
            parameterContainer.Controls[6].RenderControl(@__w);
            @__w.Write("</TD>\r\n" +
                    "\t\t\t\t\t<TD></TD>\r\n" +
                    "\t\t\t\t</TR>\r\n" +
                    "\t\t\t\t<TR>\r\n" +
                    "\t\t\t\t\t<TD>\r\n" +
                    "\t\t\t\t\t\t");
            parameterContainer.Controls[7].RenderControl(@__w);
            @__w.Write("</TD>\r\n" +
                    "\t\t\t\t\t<TD></TD>\r\n" +
                    "\t\t\t\t</TR>\r\n" +
                    "\t\t\t\t<TR>\r\n" +
                    "\t\t\t\t\t<TD>\r\n" +
                    "\t\t\t\t\t\t");
            parameterContainer.Controls[8].RenderControl(@__w);
            @__w.Write("</TD>\r\n" +
                    "\t\t\t\t\t<TD></TD>\r\n" +
                    "\t\t\t\t</TR>\r\n" +
                    "\t\t\t\t<TR>\r\n" +
                    "\t\t\t\t\t<TD>\r\n" +
                    "\t\t\t\t\t\t");
            parameterContainer.Controls[9].RenderControl(@__w);
            @__w.Write("</TD>\r\n" +
                    "\t\t\t\t\t<TD></TD>\r\n" +
                    "\t\t\t\t</TR>\r\n" +
                    "\t\t\t</TABLE>\r\n" +
                    "\t\t\t<P align=\"center\">");
            parameterContainer.Controls[10].RenderControl(@__w);
            @__w.Write("&nbsp;\r\n" +
                    "\t\t\t\t");
            parameterContainer.Controls[11].RenderControl(@__w);
            @__w.Write("&nbsp;\r\n" +
                    "\t\t\t\t");
            parameterContainer.Controls[12].RenderControl(@__w);
            @__w.Write("</P>\r\n" +
                    "\t\t");
        }

        #pragma warning disable 1591

        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(taskfilters_aspx __ctrl) {

            #line 1 "TaskFilters.aspx"
            __ctrl.InitializeCulture();

            #line default
            #line hidden
            System.Web.UI.HtmlControls.HtmlForm __ctrl1;

            #line 20 "TaskFilters.aspx"
            __ctrl1 = __ctrl.@__BuildControlForm1();

            #line default
            #line hidden
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(__ctrl));

            #line 20 "TaskFilters.aspx"
            @__parser.AddParsedSubObject(__ctrl1);

            #line default
            #line hidden
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(__ctrl.__Render__control1));
        }
        
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            this.WriteUTF8ResourceString(@__w, 87830, 619, true);
            
            #line 14 "TaskFilters.aspx"
            @__w.Write(ViewName);

            #line default
            #line hidden
            @__w.Write("\';\r\n" +
                    "\t\t");
            
            #line 15 "TaskFilters.aspx"
            @__w.Write(arrayresuniqueid);

            #line default
            #line hidden
            this.WriteUTF8ResourceString(@__w, 88449, 2440, true);
            parameterContainer.Controls[0].RenderControl(@__w);
            @__w.Write("\r\n\t</BODY>\r\n</HTML>\r\n");
        }

        #pragma warning restore 1591

        #line hidden
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(global::ASP.taskfilters_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.taskfilters_aspx.@__fileDependencies);
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 413070010;
        }
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
#pragma warning restore 1591

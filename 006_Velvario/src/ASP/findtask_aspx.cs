/*
 * Serves the Find Task dialog. The first instance stores a string resource and a file-dependency
 * list in static fields, and each request builds a post-back form. The form holds a search box,
 * field, test and direction drop-downs, a match-case box, a status label, Find next and Close
 * buttons and a result label. Output comes from two render delegates: the page one writes the
 * document shell from literals, session theme paths and resource slices, then the form, whose own
 * delegate places its twelve children in a table by position. Only Find next gets a server click
 * handler, taken from the FindTask base.
 */
namespace ASP {
    using System;
    using System.Web.UI;
    using System.Web.SessionState;
    using System.Drawing.Printing;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Xml.Serialization;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Web;
    using Velvario;
    using Velvario.ZENBETRO;
    using Velvario.ZENBETRO.Mpp;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.Security;
    using System.Web.Profile;
    using System.Diagnostics;
    using Velvario.Web;
    
    
    /// <summary>
    /// Page handler for ~/FindTask.aspx; its three static fields are filled by the first instance
    /// that finds __initialized false and are reused by later instances.
    /// </summary>
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class findtask_aspx : Velvario.Web.FindTask, System.Web.IHttpHandler {
        
        /// <summary>
        /// Guards the one-time setup in the constructor; once it is true, new instances skip
        /// reading the resource and building the dependency list again.
        /// </summary>
        private static bool __initialized;
        
        /// <summary>
        /// Handle to the page's string resource; FrameworkInitialize points each instance at it so
        /// WriteUTF8ResourceString can copy slices of it into the output.
        /// </summary>
        private static object __stringResource;
        
        /// <summary>
        /// Wrapped list of the .aspx file and its code file, added to every request's dependencies
        /// in FrameworkInitialize.
        /// </summary>
        private static object __fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public findtask_aspx() {
            string[] dependencies;
            // Set on every instance, outside the one-time block, so each request object carries
            // its own app-relative path.
            this.AppRelativeVirtualPath = "~/FindTask.aspx";
            if ((findtask_aspx.__initialized == false)) {
                findtask_aspx.__stringResource = this.ReadStringResource();
                dependencies = new string[2];
                dependencies[0] = "~/FindTask.aspx";
                dependencies[1] = "~/FindTask.aspx.cs";
                findtask_aspx.__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                findtask_aspx.__initialized = true;
            }
            // Applied on every construction, not just the first; ScriptTimeout is measured in
            // seconds.
            this.Server.ScriptTimeout = 30000000;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label @__BuildControlLabel_FindWhat() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.Label_FindWhat = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(((System.Web.UI.Page)(this)));
            @__ctrl.ID = "Label_FindWhat";
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("Find what:"));
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox @__BuildControlTextBox_What() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.TextBox_What = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(((System.Web.UI.Page)(this)));
            @__ctrl.ID = "TextBox_What";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(290D, System.Web.UI.WebControls.UnitType.Pixel);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label @__BuildControlLabel_Lookinfield() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.Label_Lookinfield = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(((System.Web.UI.Page)(this)));
            @__ctrl.ID = "Label_Lookinfield";
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("Look in field:"));
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control3() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "ID";
            @__ctrl.Text = "ID";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control4() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "Name";
            // Name is the only field item marked Selected, so it is the field shown on first
            // display.
            @__ctrl.Selected = true;
            @__ctrl.Text = "Name";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control5() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "Notes";
            @__ctrl.Text = "Notes";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control6() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            // Value has no space while Text does, so code reading the selection sees
            // 'ResourceNames' while users see 'Resource Names'.
            @__ctrl.Value = "ResourceNames";
            @__ctrl.Text = "Resource Names";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control2(System.Web.UI.WebControls.ListItemCollection @__ctrl) {
            System.Web.UI.WebControls.ListItem @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control3();
            @__ctrl.Add(@__ctrl1);
            System.Web.UI.WebControls.ListItem @__ctrl2;
            @__ctrl2 = this.@__BuildControl__control4();
            @__ctrl.Add(@__ctrl2);
            System.Web.UI.WebControls.ListItem @__ctrl3;
            @__ctrl3 = this.@__BuildControl__control5();
            @__ctrl.Add(@__ctrl3);
            System.Web.UI.WebControls.ListItem @__ctrl4;
            @__ctrl4 = this.@__BuildControl__control6();
            @__ctrl.Add(@__ctrl4);
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.DropDownList @__BuildControlDropDownList_Field() {
            System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.DropDownList();
            this.DropDownList_Field = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(((System.Web.UI.Page)(this)));
            @__ctrl.ID = "DropDownList_Field";
            this.@__BuildControl__control2(@__ctrl.Items);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control8() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "equals";
            @__ctrl.Text = "equals";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control9() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            // Value and Text are the same spaced phrase, so code comparing the selected value must
            // match 'does not equal' exactly.
            @__ctrl.Value = "does not equal";
            @__ctrl.Text = "does not equal";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control10() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "contains";
            // contains is the only test item marked Selected, so it is the test shown on first
            // display.
            @__ctrl.Selected = true;
            @__ctrl.Text = "contains";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control11() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "does not contain";
            @__ctrl.Text = "does not contain";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control7(System.Web.UI.WebControls.ListItemCollection @__ctrl) {
            System.Web.UI.WebControls.ListItem @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control8();
            @__ctrl.Add(@__ctrl1);
            System.Web.UI.WebControls.ListItem @__ctrl2;
            @__ctrl2 = this.@__BuildControl__control9();
            @__ctrl.Add(@__ctrl2);
            System.Web.UI.WebControls.ListItem @__ctrl3;
            @__ctrl3 = this.@__BuildControl__control10();
            @__ctrl.Add(@__ctrl3);
            System.Web.UI.WebControls.ListItem @__ctrl4;
            @__ctrl4 = this.@__BuildControl__control11();
            @__ctrl.Add(@__ctrl4);
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.DropDownList @__BuildControlDropDownList_Test() {
            System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.DropDownList();
            this.DropDownList_Test = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(((System.Web.UI.Page)(this)));
            @__ctrl.ID = "DropDownList_Test";
            this.@__BuildControl__control7(@__ctrl.Items);
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label @__BuildControlLabel_Search() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.Label_Search = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(((System.Web.UI.Page)(this)));
            @__ctrl.ID = "Label_Search";
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("Search:"));
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control13() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "Down";
            @__ctrl.Text = "Down";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control14() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "Up";
            @__ctrl.Text = "Up";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control12(System.Web.UI.WebControls.ListItemCollection @__ctrl) {
            System.Web.UI.WebControls.ListItem @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control13();
            @__ctrl.Add(@__ctrl1);
            System.Web.UI.WebControls.ListItem @__ctrl2;
            @__ctrl2 = this.@__BuildControl__control14();
            @__ctrl.Add(@__ctrl2);
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.DropDownList @__BuildControlDropDownList_Search() {
            System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.DropDownList();
            this.DropDownList_Search = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(((System.Web.UI.Page)(this)));
            @__ctrl.ID = "DropDownList_Search";
            this.@__BuildControl__control12(@__ctrl.Items);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.CheckBox @__BuildControlCheckBox_MatchCase() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            this.CheckBox_MatchCase = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(((System.Web.UI.Page)(this)));
            @__ctrl.ID = "CheckBox_MatchCase";
            @__ctrl.Text = "Match case";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label @__BuildControldivstatus() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.divstatus = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(((System.Web.UI.Page)(this)));
            @__ctrl.ID = "divstatus";
            // Fixed 220-pixel label with no initial text; it is rendered in the button row just
            // before Find next.
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(220D, System.Web.UI.WebControls.UnitType.Pixel);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Button @__BuildControlButton_FindNext() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.Button_FindNext = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(((System.Web.UI.Page)(this)));
            @__ctrl.ID = "Button_FindNext";
            @__ctrl.Text = "Find next";
            @__ctrl.Enabled = true;
            // The only server-side Click wiring on this page; Button_FindNext_Click is inherited
            // from FindTask.
            @__ctrl.Click += new System.EventHandler(this.Button_FindNext_Click);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Button @__BuildControlButton_Close() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.Button_Close = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(((System.Web.UI.Page)(this)));
            @__ctrl.ID = "Button_Close";
            @__ctrl.Text = "Close";
            // Posting back from Close skips validation, and no Click handler is attached to it
            // here.
            @__ctrl.CausesValidation = false;
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label @__BuildControlLabel_Found() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.Label_Found = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(((System.Web.UI.Page)(this)));
            @__ctrl.ID = "Label_Found";
            // Red bold text for the message shown in the last table row.
            @__ctrl.ForeColor = System.Drawing.Color.Red;
            @__ctrl.Font.Bold = true;
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlForm1() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.Form1 = @__ctrl;
            @__ctrl.ID = "Form1";
            @__ctrl.Method = "post";
            // Children are added with no literal controls between them, so their positions 0 to 11
            // in the form's Controls follow this order exactly; __RenderForm1 addresses them by
            // those positions, so adding or reordering a child shifts the layout.
            System.Web.UI.WebControls.Label @__ctrl1;
            @__ctrl1 = this.@__BuildControlLabel_FindWhat();
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            System.Web.UI.WebControls.TextBox @__ctrl2;
            @__ctrl2 = this.@__BuildControlTextBox_What();
            @__parser.AddParsedSubObject(@__ctrl2);
            System.Web.UI.WebControls.Label @__ctrl3;
            @__ctrl3 = this.@__BuildControlLabel_Lookinfield();
            @__parser.AddParsedSubObject(@__ctrl3);
            System.Web.UI.WebControls.DropDownList @__ctrl4;
            @__ctrl4 = this.@__BuildControlDropDownList_Field();
            @__parser.AddParsedSubObject(@__ctrl4);
            System.Web.UI.WebControls.DropDownList @__ctrl5;
            @__ctrl5 = this.@__BuildControlDropDownList_Test();
            @__parser.AddParsedSubObject(@__ctrl5);
            System.Web.UI.WebControls.Label @__ctrl6;
            @__ctrl6 = this.@__BuildControlLabel_Search();
            @__parser.AddParsedSubObject(@__ctrl6);
            System.Web.UI.WebControls.DropDownList @__ctrl7;
            @__ctrl7 = this.@__BuildControlDropDownList_Search();
            @__parser.AddParsedSubObject(@__ctrl7);
            System.Web.UI.WebControls.CheckBox @__ctrl8;
            @__ctrl8 = this.@__BuildControlCheckBox_MatchCase();
            @__parser.AddParsedSubObject(@__ctrl8);
            System.Web.UI.WebControls.Label @__ctrl9;
            @__ctrl9 = this.@__BuildControldivstatus();
            @__parser.AddParsedSubObject(@__ctrl9);
            System.Web.UI.WebControls.Button @__ctrl10;
            @__ctrl10 = this.@__BuildControlButton_FindNext();
            @__parser.AddParsedSubObject(@__ctrl10);
            System.Web.UI.WebControls.Button @__ctrl11;
            @__ctrl11 = this.@__BuildControlButton_Close();
            @__parser.AddParsedSubObject(@__ctrl11);
            System.Web.UI.WebControls.Label @__ctrl12;
            @__ctrl12 = this.@__BuildControlLabel_Found();
            @__parser.AddParsedSubObject(@__ctrl12);
            // The form renders through __RenderForm1 instead of its default child loop, so the
            // table layout around the controls comes entirely from that method.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__RenderForm1));
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes the form body as a table and places each child by index: 0 and 1 in the first
        /// row, 2 to 4 in the second with a localized caption before the test list, 5 to 7 in the
        /// third, 8 to 10 right-aligned, and 11 in the last row. A script block then follows.
        /// </summary>
        private void __RenderForm1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            __w.Write("\r\n\t\t\t<TABLE class=\"Header3\" id=\"Table1\" cellspacing=\"1\" cellpadding=\"1\" border=\"0\">\r\n\t\t\t\t<TR>\r\n\t\t\t\t\t<TD style=\"Height:10px\" colspan=\"3\">\r\n\t\t\t\t\t</TD>\r\n\t\t\t\t</TR>\r\n\t\t\t\t<TR>\r\n\t\t\t\t\t<TD width=\"100\" nowrap>\r\n\t\t\t\t\t\t");
            parameterContainer.Controls[0].RenderControl(__w);
            __w.Write("</TD>\r\n\t\t\t\t\t<TD colspan=\"2\">");
            parameterContainer.Controls[1].RenderControl(__w);
            __w.Write("</TD>\r\n\t\t\t\t</TR>\r\n\t\t\t\t<TR>\r\n\t\t\t\t\t<TD nowrap colspan=\"1\" rowspan=\"1\">\r\n\t\t\t\t\t\t");
            parameterContainer.Controls[2].RenderControl(__w);
            __w.Write("</TD>\r\n\t\t\t\t\t<TD>");
            parameterContainer.Controls[3].RenderControl(__w);
            __w.Write("</TD>\r\n\t\t\t\t\t<TD>\r\n\t\t\t\t\t\t<P align=\"right\">");
            // Unlike the other captions, which are fixed text, this one comes from the language
            // table under kFindFile_Test.
            __w.Write(this.lang.ValueForKey("kFindFile_Test"));
            __w.Write("\r\n\t\t\t\t\t\t\t");
            parameterContainer.Controls[4].RenderControl(__w);
            __w.Write("</P>\r\n\t\t\t\t\t</TD>\r\n\t\t\t\t</TR>\r\n\t\t\t\t<TR>\r\n\t\t\t\t\t<TD nowrap colspan=\"1\" rowspan=\"1\">\r\n\t\t\t\t\t\t");
            parameterContainer.Controls[5].RenderControl(__w);
            __w.Write("</TD>\r\n\t\t\t\t\t<TD>");
            parameterContainer.Controls[6].RenderControl(__w);
            __w.Write("&nbsp;</TD>\r\n\t\t\t\t\t<TD>");
            parameterContainer.Controls[7].RenderControl(__w);
            __w.Write("</TD>\r\n\t\t\t\t</TR>\r\n\t\t\t\t<TR>\r\n\t\t\t\t\t<TD style=\"Height:10px\" colspan=\"3\">\r\n\t\t\t\t\t</TD>\r\n\t\t\t\t</TR>\r\n\t\t\t\t<TR>\r\n\t\t\t\t\t<TD colspan=\"3\">\r\n\t\t\t\t\t\t<P align=\"right\">\r\n\t\t\t\t\t\t\t");
            parameterContainer.Controls[8].RenderControl(__w);
            __w.Write("\r\n\t\t\t\t\t\t\t&nbsp;");
            parameterContainer.Controls[9].RenderControl(__w);
            __w.Write("&nbsp;\r\n\t\t\t\t\t\t\t");
            parameterContainer.Controls[10].RenderControl(__w);
            __w.Write("</P>\r\n\t\t\t\t\t</TD>\r\n\t\t\t\t</TR>\r\n\t\t\t\t<TR>\r\n\t\t\t\t\t<TD colspan=\"3\" valign=\"top\" height=\"60\">\r\n\t\t\t\t\t\t");
            parameterContainer.Controls[11].RenderControl(__w);
            // The focus call runs inline after the table, so the text box already exists; the base
            // page's onload text is appended into the same script block and runs right after it.
            __w.Write("&nbsp;</TD>\r\n\t\t\t\t</TR>\r\n\t\t\t</TABLE>\r\n\t\t\t\r\n\t\t\t<SCRIPT language=\"javascript\">\r\n\t\t\t\tdocument.getElementById(\"TextBox_What\").focus();\r\n\t\t\t\t");
            __w.Write(this.onload);
            __w.Write("\r\n\t\t\t</SCRIPT>\r\n\t\t\t\r\n\t\t");
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlTree(findtask_aspx @__ctrl) {
            // Culture setup runs before any control is built, so the whole tree is created under
            // it.
            this.InitializeCulture();
            System.Web.UI.HtmlControls.HtmlForm @__ctrl1;
            @__ctrl1 = this.@__BuildControlForm1();
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            // The page itself renders through __Render__control1, which writes the surrounding
            // document and then the form, its only child.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Render__control1));
        }
        
        /// <summary>
        /// Builds the HTML document around the form from literals, Title, the session's sThemePath
        /// (written into two link tags), TaskYOffsetInPage and slices of the string resource chosen
        /// by offset and length. If sThemePath is missing, Write outputs nothing and the links lose
        /// their prefix.
        /// </summary>
        private void __Render__control1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            __w.Write("\r\n<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.0 Transitional//EN\" >\r\n<HTML>\r\n\t<HEAD>\r\n\t\t<TITLE>");
            __w.Write(this.Title);
            this.WriteUTF8ResourceString(__w, 158161, 288, true);
            __w.Write(this.Session["sThemePath"]);
            __w.Write("theme.css\" type=\"text/css\" rel=\"stylesheet\">\r\n\t\t<LINK href=\"");
            __w.Write(this.Session["sThemePath"]);
            this.WriteUTF8ResourceString(__w, 158449, 513, true);
            __w.Write(this.TaskYOffsetInPage);
            this.WriteUTF8ResourceString(__w, 158962, 2718, true);
            // Controls[0] is the form, the page's single child added in __BuildControlTree.
            parameterContainer.Controls[0].RenderControl(__w);
            __w.Write("\r\n\t</BODY>\r\n</HTML>\r\n");
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(findtask_aspx.__stringResource, 0);
            this.__BuildControlTree(this);
            this.AddWrappedFileDependencies(findtask_aspx.__fileDependencies);
            this.Request.ValidateInput();
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            // Fixed value for this page type, the same for every instance.
            return 178741025;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            // Hands request processing straight to the base page.
            base.ProcessRequest(context);
        }
    }
}

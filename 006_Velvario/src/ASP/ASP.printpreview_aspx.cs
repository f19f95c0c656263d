/*
 * Builds the print-preview page's control tree and writes its HTML. The page holds a form with
 * paper size and orientation lists, custom width and height boxes, an apply button, a multiline
 * page box with a required-field validator, a repeater of page images and a print button.
 * FrameworkInitialize points the page at a shared string resource, builds the tree and registers
 * file dependencies; the first instance constructed fills the static fields, and later instances
 * reuse them. At render time the page delegate writes the head, the session theme path and the
 * xnPages/ynPages script values, then the form. The form's own delegate interleaves resource
 * slices and literal text with its nine child controls by index.
 */
namespace ASP {
    using System;
    using System.ComponentModel;
    using System.Data.OleDb;
    using System.Globalization;
    using System.Resources;
    using System.Web;
    using System.Web.Caching;
    using System.Web.Compilation;
    using System.Web.DataAccess;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.Services;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using Velvario.ZENBETRO.Utilities;

    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class printpreview_aspx : Velvario.Web.printpreview, System.Web.IHttpHandler {
        
        /// <summary>
        /// Guards the one-time setup in the constructor. Because it is static, it is shared by
        /// every instance in the application domain, and it is set only after both the resource and
        /// the dependencies are stored.
        /// </summary>
        private static bool __initialized;
        
        /// <summary>
        /// Holds the string resource read once by the first instance. FrameworkInitialize hands it
        /// to SetStringResourcePointer, and the offsets passed to WriteUTF8ResourceString in the
        /// render methods index into it.
        /// </summary>
        private static object __stringResource;
        
        /// <summary>
        /// Wrapped dependency list for the markup file and its code file, built once and added to
        /// each instance in FrameworkInitialize.
        /// </summary>
        private static object __fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public printpreview_aspx() {
            string[] dependencies;
            // Set on every instance, outside the guarded block, because the path belongs to the
            // instance and not to the shared static state.
            this.AppRelativeVirtualPath = "~/printpreview.aspx";
            // Only the first instance reads the resource and builds the dependency list; every
            // later instance skips straight to the timeout assignment.
            if ((ASP.printpreview_aspx.__initialized == false)) {
                ASP.printpreview_aspx.__stringResource = this.ReadStringResource();
                dependencies = new string[2];
                dependencies[0] = "~/printpreview.aspx";
                dependencies[1] = "~/printpreview.aspx.cs";
                ASP.printpreview_aspx.__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                ASP.printpreview_aspx.__initialized = true;
            }
            // Runs on every construction, not only the first, so each request handled by a new
            // instance gets this script timeout.
            this.Server.ScriptTimeout = 30000000;
        }
        
        /// <summary>
        /// Returning false turns off binding of page event methods by name, so any handler such as
        /// a load method must be attached explicitly.
        /// </summary>
        protected override bool SupportAutoEvents {
            get {
                return false;
            }
        }
        
        /// <summary>
        /// The four A-series items each use the same string for value and text, so the posted value
        /// is the label itself.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control3() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "A2";
            @__ctrl.Text = "A2";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control4() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "A3";
            @__ctrl.Text = "A3";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control5() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "A4";
            // A4 is the only size marked Selected, so it is what the list shows on a first request
            // before any posted state restores a choice.
            @__ctrl.Selected = true;
            @__ctrl.Text = "A4";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control6() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "A5";
            @__ctrl.Text = "A5";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control7() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "Letter";
            @__ctrl.Text = "Letter";
            return @__ctrl;
        }
        
        /// <summary>
        /// Unlike the named sizes, value and text differ here: the posted value is "5" while the
        /// visible label is 11 x 17 with an inch mark.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control8() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "5";
            @__ctrl.Text = "11 x 17 \"";
            return @__ctrl;
        }
        
        /// <summary>
        /// The Custom entry posts "6". The list's onchange handler IsItCustom() is the client hook
        /// tied to this choice.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control9() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "6";
            @__ctrl.Text = "Custom";
            return @__ctrl;
        }
        
        /// <summary>
        /// Adds the seven size items in display order: A2, A3, A4, A5, Letter, 11 x 17, Custom.
        /// Reordering these calls reorders the list.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control2(System.Web.UI.WebControls.ListItemCollection @__ctrl) {
            System.Web.UI.WebControls.ListItem @__ctrl0;
            @__ctrl0 = this.@__BuildControl__control3();
            @__ctrl.Add(@__ctrl0);
            System.Web.UI.WebControls.ListItem @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control4();
            @__ctrl.Add(@__ctrl1);
            System.Web.UI.WebControls.ListItem @__ctrl2;
            @__ctrl2 = this.@__BuildControl__control5();
            @__ctrl.Add(@__ctrl2);
            System.Web.UI.WebControls.ListItem @__ctrl3;
            @__ctrl3 = this.@__BuildControl__control6();
            @__ctrl.Add(@__ctrl3);
            System.Web.UI.WebControls.ListItem @__ctrl4;
            @__ctrl4 = this.@__BuildControl__control7();
            @__ctrl.Add(@__ctrl4);
            System.Web.UI.WebControls.ListItem @__ctrl5;
            @__ctrl5 = this.@__BuildControl__control8();
            @__ctrl.Add(@__ctrl5);
            System.Web.UI.WebControls.ListItem @__ctrl6;
            @__ctrl6 = this.@__BuildControl__control9();
            @__ctrl.Add(@__ctrl6);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.DropDownList @__BuildControlDropDownList_Size() {
            System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.DropDownList();
            // The base-class field is assigned before any setup, so the page's DropDownList_Size
            // field and the control placed in the form are the same object.
            this.DropDownList_Size = @__ctrl;
            // The skin is applied before the ID and other properties are set, so the values
            // assigned below override anything the skin sets.
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "DropDownList_Size";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("onchange", "IsItCustom();");
            this.@__BuildControl__control2(@__ctrl.Items);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControlTextBox_CustomX() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.TextBox_CustomX = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "TextBox_CustomX";
            // The custom width box is fixed at 50 pixels; the render method labels it in inches.
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Pixel(50);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControlTextBox_CustomY() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.TextBox_CustomY = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "TextBox_CustomY";
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Pixel(50);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control11() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "Portrait";
            @__ctrl.Text = "Portrait";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control12() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "Landscape";
            // Landscape is the preselected orientation on a first request.
            @__ctrl.Selected = true;
            @__ctrl.Text = "Landscape";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control10(System.Web.UI.WebControls.ListItemCollection @__ctrl) {
            System.Web.UI.WebControls.ListItem @__ctrl0;
            @__ctrl0 = this.@__BuildControl__control11();
            @__ctrl.Add(@__ctrl0);
            System.Web.UI.WebControls.ListItem @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control12();
            @__ctrl.Add(@__ctrl1);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.DropDownList @__BuildControlDropDownList_Orientation() {
            System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.DropDownList();
            this.DropDownList_Orientation = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "DropDownList_Orientation";
            // Fills the list with Portrait then Landscape; Landscape is selected by default.
            this.@__BuildControl__control10(@__ctrl.Items);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Button @__BuildControlButton_Split() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.Button_Split = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "Button_Split";
            // With validation off, Apply Changes posts back even when the Pages box is empty, so
            // the layout can change before any page is chosen.
            @__ctrl.CausesValidation = false;
            @__ctrl.Text = "Apply Changes!";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControlPages() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.Pages = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "Pages";
            // The page box spans the full width and shows three rows in multiline mode.
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Percentage(100);
            @__ctrl.Rows = 3;
            @__ctrl.TextMode = System.Web.UI.WebControls.TextBoxMode.MultiLine;
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.RequiredFieldValidator @__BuildControlRequiredfieldvalidator2() {
            System.Web.UI.WebControls.RequiredFieldValidator @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.RequiredFieldValidator();
            this.Requiredfieldvalidator2 = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "Requiredfieldvalidator2";
            // The message starts with a <BR> tag, so the text appears on its own line wherever the
            // validator renders.
            @__ctrl.ErrorMessage = "<BR>Please select at least one page before trying to print.";
            // This must match the ID given to the page box ("Pages"); renaming either one breaks
            // the validator.
            @__ctrl.ControlToValidate = "Pages";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control13(System.Web.UI.Control @__ctrl) {
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // The header template opens the table that the item cells fill, and the footer
            // template closes it.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\t\t\t\t\t\t\t\t\t\t\t\t\t<TABLE cellpadding=\"0\" cellspacing=\"0\">\r\n\t\t\t\t\t\t\t\t\t\t\t\t"));
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.DataBoundLiteralControl @__BuildControl__control15() {
            System.Web.UI.DataBoundLiteralControl @__ctrl;
            // Created with 8 static and 7 data-bound strings, which render interleaved: static0,
            // bound0, static1, bound1, and so on up to static7. Traced through, each item writes
            // sep1, then a cell whose IMG has src=imgsrc, alt=ahref, and title=title,
            // name="img"+title and id="img"+title, then sep2. A click navigates to the alt value,
            // which is the ahref. A right-click calls adaugapagina(this) and suppresses the
            // browser menu.
            @__ctrl = new System.Web.UI.DataBoundLiteralControl(8, 7);
            @__ctrl.TemplateControl = this;
            @__ctrl.SetStaticString(0, "\r\n\t\t\t\t\t\t\t\t\t\t\t\t\t");
            @__ctrl.SetStaticString(1, "\r\n\t\t\t\t\t\t\t\t\t\t\t\t\t<TD><IMG border=\"1\" src=\'");
            @__ctrl.SetStaticString(2, "\' alt=\'");
            @__ctrl.SetStaticString(3, "\'\r\n\t\t\t\t\t\t\t\t\t\t\t\ttitle=\'");
            @__ctrl.SetStaticString(4, "\' name=\'img");
            @__ctrl.SetStaticString(5, "\'\r\n\t\t\t\t\t\t\t\t\t\t\t\tid=\'img");
            @__ctrl.SetStaticString(6, "\'\r\n\t\t\t\t\t\t\t\t\t\t\t\tonclick=\"document.location.href=this.alt;\" oncontextmenu=\"javascript:adaugapagina(this);return false;\">\r\n\t\t\t\t\t\t\t\t\t\t\t\t\t</TD>\r\n\t\t\t\t\t\t\t\t\t\t\t\t\t");
            @__ctrl.SetStaticString(7, "\r\n\t\t\t\t\t\t\t\t\t\t\t\t");
            @__ctrl.DataBinding += new System.EventHandler(this.@__DataBind__control15);
            return @__ctrl;
        }
        
        /// <summary>
        /// Runs when the repeater binds each item and fills the seven bound slots in order. Each
        /// value is looked up by name on the item's DataItem through DataBinder.Eval and converted
        /// with the current culture; a null value becomes an empty string.
        /// </summary>
        public void @__DataBind__control15(object sender, System.EventArgs e) {
            System.Web.UI.DataBoundLiteralControl @__ctrl = ((System.Web.UI.DataBoundLiteralControl)(sender));
            // The cast assumes this literal sits inside a RepeaterItem, which holds because it is
            // built only from the item template.
            System.Web.UI.WebControls.RepeaterItem Container = ((System.Web.UI.WebControls.RepeaterItem)(@__ctrl.BindingContainer));
            @__ctrl.SetDataBoundString(0, System.Convert.ToString(System.Web.UI.DataBinder.Eval(Container, "DataItem.sep1"), System.Globalization.CultureInfo.CurrentCulture));
            @__ctrl.SetDataBoundString(1, System.Convert.ToString(System.Web.UI.DataBinder.Eval(Container, "DataItem.imgsrc"), System.Globalization.CultureInfo.CurrentCulture));
            @__ctrl.SetDataBoundString(2, System.Convert.ToString(System.Web.UI.DataBinder.Eval(Container, "DataItem.ahref"), System.Globalization.CultureInfo.CurrentCulture));
            @__ctrl.SetDataBoundString(3, System.Convert.ToString(System.Web.UI.DataBinder.Eval(Container, "DataItem.title"), System.Globalization.CultureInfo.CurrentCulture));
            // The title fills three slots: the title attribute and, after the "img" prefix, the
            // element name and id. Element ids therefore stay distinct only if the titles do.
            @__ctrl.SetDataBoundString(4, System.Convert.ToString(System.Web.UI.DataBinder.Eval(Container, "DataItem.title"), System.Globalization.CultureInfo.CurrentCulture));
            @__ctrl.SetDataBoundString(5, System.Convert.ToString(System.Web.UI.DataBinder.Eval(Container, "DataItem.title"), System.Globalization.CultureInfo.CurrentCulture));
            @__ctrl.SetDataBoundString(6, System.Convert.ToString(System.Web.UI.DataBinder.Eval(Container, "DataItem.sep2"), System.Globalization.CultureInfo.CurrentCulture));
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control14(System.Web.UI.Control @__ctrl) {
            System.Web.UI.DataBoundLiteralControl @__ctrl0;
            @__ctrl0 = this.@__BuildControl__control15();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl0);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control16(System.Web.UI.Control @__ctrl) {
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\t\t\t\t\t\t\t</TABLE>\r\n\t\t\t\t\t\t"));
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Repeater @__BuildControlRepeater1() {
            System.Web.UI.WebControls.Repeater @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Repeater();
            this.Repeater1 = @__ctrl;
            // The header, item and footer are compiled templates. The repeater instantiates them
            // when it is bound to a data source, which is assigned outside this file.
            @__ctrl.HeaderTemplate = new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control13));
            @__ctrl.ItemTemplate = new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control14));
            @__ctrl.FooterTemplate = new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control16));
            @__ctrl.ID = "Repeater1";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Button @__BuildControlButton_Print() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.Button_Print = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "Button_Print";
            // The print button keeps the default validation, so the required-field validator on
            // Pages blocks printing while the page box is empty.
            @__ctrl.Text = "Printing page";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlForm1() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            // The form posts back with POST, so the size, orientation and page values arrive as
            // form fields.
            this.Form1 = @__ctrl;
            @__ctrl.ID = "Form1";
            @__ctrl.Method = "post";
            System.Web.UI.WebControls.DropDownList @__ctrl0;
            // The order of these AddParsedSubObject calls sets the Controls indexes that
            // __RenderForm1 relies on: 0 size list, 1 CustomX, 2 CustomY, 3 orientation, 4 apply
            // button, 5 Pages, 6 validator, 7 repeater, 8 print button. Inserting a control shifts
            // every later index.
            @__ctrl0 = this.@__BuildControlDropDownList_Size();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl0);
            System.Web.UI.WebControls.TextBox @__ctrl1;
            @__ctrl1 = this.@__BuildControlTextBox_CustomX();
            @__parser.AddParsedSubObject(@__ctrl1);
            System.Web.UI.WebControls.TextBox @__ctrl2;
            @__ctrl2 = this.@__BuildControlTextBox_CustomY();
            @__parser.AddParsedSubObject(@__ctrl2);
            System.Web.UI.WebControls.DropDownList @__ctrl3;
            @__ctrl3 = this.@__BuildControlDropDownList_Orientation();
            @__parser.AddParsedSubObject(@__ctrl3);
            System.Web.UI.WebControls.Button @__ctrl4;
            @__ctrl4 = this.@__BuildControlButton_Split();
            @__parser.AddParsedSubObject(@__ctrl4);
            System.Web.UI.WebControls.TextBox @__ctrl5;
            @__ctrl5 = this.@__BuildControlPages();
            @__parser.AddParsedSubObject(@__ctrl5);
            System.Web.UI.WebControls.RequiredFieldValidator @__ctrl6;
            @__ctrl6 = this.@__BuildControlRequiredfieldvalidator2();
            @__parser.AddParsedSubObject(@__ctrl6);
            System.Web.UI.WebControls.Repeater @__ctrl7;
            @__ctrl7 = this.@__BuildControlRepeater1();
            @__parser.AddParsedSubObject(@__ctrl7);
            System.Web.UI.WebControls.Button @__ctrl8;
            @__ctrl8 = this.@__BuildControlButton_Print();
            @__parser.AddParsedSubObject(@__ctrl8);
            // Replaces the form's default child rendering with __RenderForm1, which writes markup
            // around each child by index.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderForm1));
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes consecutive slices of the string resource between the controls. Each slice starts
        /// where the previous one ended: 90889+635=91524, 91524+379=91903, 91903+365=92268,
        /// 92268+289=92557, 92557+555=93112, and 93112+560=93672, the offset where the page-level
        /// render begins.
        /// </summary>
        private void @__RenderForm1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            this.WriteUTF8ResourceString(@__w, 90889, 635, true);
            parameterContainer.Controls[0].RenderControl(@__w);
            // The two custom size boxes are wrapped in a DIV with id customtextboxes, labelled
            // Width and Height.
            @__w.Write("\r\n\t\t\t\t\t\t\t\t\t\t<DIV id=\"customtextboxes\" nowrap>Width:&nbsp;\r\n\t\t\t\t\t\t\t\t\t\t\t");
            parameterContainer.Controls[1].RenderControl(@__w);
            @__w.Write("&nbsp;Inches<BR>\r\n\t\t\t\t\t\t\t\t\t\t\tHeight:\r\n\t\t\t\t\t\t\t\t\t\t\t");
            parameterContainer.Controls[2].RenderControl(@__w);
            this.WriteUTF8ResourceString(@__w, 91524, 379, true);
            parameterContainer.Controls[3].RenderControl(@__w);
            this.WriteUTF8ResourceString(@__w, 91903, 365, true);
            parameterContainer.Controls[4].RenderControl(@__w);
            @__w.Write("</DIV>\r\n\t\t\t\t\t\t\t\t</TD>\r\n\t\t\t\t\t\t\t</TR>\r\n\t\t\t\t\t\t</TABLE>\r\n\t\t\t\t\t" +
                    "</TD>\r\n\t\t\t\t\t<TD class=\"Header3\" valign=\"top\" width=\"50%\">\r\n\t\t\t\t\t\t<TABLE c" +
                    "ellspacing=\"0\" cellpadding=\"5\" width=\"100%\" border=\"0\">\r\n\t\t\t\t\t\t\t<TR>\r\n\t\t\t\t" +
                    "\t\t\t\t<TD class=\"Header3\">");
            parameterContainer.Controls[5].RenderControl(@__w);
            this.WriteUTF8ResourceString(@__w, 92268, 289, true);
            parameterContainer.Controls[6].RenderControl(@__w);
            this.WriteUTF8ResourceString(@__w, 92557, 555, true);
            parameterContainer.Controls[7].RenderControl(@__w);
            @__w.Write("</TD>\r\n\t\t\t\t\t<TD style=\"FONT-SIZE: x-small; COLOR: black\" valign=\"top\">\r\n\t\t\t\t\t\t");
            // Writes the base page's strError text into the small black cell beside the preview;
            // an empty value leaves the cell without text.
            @__w.Write(strError);
            this.WriteUTF8ResourceString(@__w, 93112, 560, true);
            parameterContainer.Controls[8].RenderControl(@__w);
            @__w.Write("</TD>\r\n\t\t\t</TR>\r\n\t\t\t</TBODY></TABLE>");
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(printpreview_aspx @__ctrl) {
            // Culture is initialized before any control is built, so the controls created below
            // see the request's culture.
            InitializeCulture();
            System.Web.UI.HtmlControls.HtmlForm @__ctrl0;
            @__ctrl0 = this.@__BuildControlForm1();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl0);
            // Page-level rendering goes through __Render__control1 instead of the default child
            // loop.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            this.WriteUTF8ResourceString(@__w, 93672, 750, true);
            // The theme path from session is written directly before "epc.css" to form the
            // stylesheet URL. A missing session entry writes nothing, which leaves a bare
            // "epc.css".
            @__w.Write(Session["sThemePath"]);
            @__w.Write("epc.css\" type=\"text/css\" rel=\"stylesheet\">\r\n\t\t<SCRIPT language=\"javascript\">\r" +
                    "\n\t\tvar xnPages = ");
            // The string forms of xnPages and ynPages become JavaScript literal values, so they
            // must render as valid script.
            @__w.Write(this.xnPages);
            @__w.Write(";\r\n\t\tvar ynPages = ");
            @__w.Write(this.ynPages);
            this.WriteUTF8ResourceString(@__w, 94422, 1096, true);
            // Controls[0] is the form, the only child added in __BuildControlTree.
            parameterContainer.Controls[0].RenderControl(@__w);
            @__w.Write("\r\n\t</BODY>\r\n</HTML>\r\n");
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // The resource pointer is set before the tree is built and before any render, so the
            // offsets used by WriteUTF8ResourceString resolve against the shared resource.
            this.SetStringResourcePointer(ASP.printpreview_aspx.__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(ASP.printpreview_aspx.__fileDependencies);
            // Turns on request validation, so form, query string and cookie values are checked
            // when this page reads them.
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            // Returns a fixed type hash. ASP.NET uses this value when it validates view state for
            // this page type.
            return -1587505492;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            // Passes handling straight to the base page's request pipeline.
            base.ProcessRequest(context);
        }
    }
}

/*
 * Renders a pop-up page that lists projects in a sortable table and lets the user pick one, next
 * to a data-source text box. The constructor loads the page's string resource and file
 * dependencies once into static fields. FrameworkInitialize then points the page at that resource
 * and builds a control tree: one post form holding four hidden inputs, a text box and a button.
 * Rendering runs through two delegates. The page delegate writes the head, styles and script, then
 * the form delegate writes the hidden fields, localized labels, sortable column headers and one
 * table row per entry in dvProjects. Both render methods reach child controls by index, so they
 * depend on the order in which children are added.
 */
using System;
using System.Collections;
using System.Data;
using System.Diagnostics;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Velvario.Web;
namespace ASP
{
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class dsnprojects_aspx : Velvario.Web.DSNProjects, System.Web.IHttpHandler
    {
        /// <summary>
        /// Set by the first constructed instance so that the two fields below are loaded only once
        /// per application domain; later instances reuse them.
        /// </summary>
        private static bool @__initialized;
        /// <summary>
        /// Holds the page's UTF-8 string resource; each WriteUTF8ResourceString call copies a fixed
        /// span of it, given by offset and length, into the output.
        /// </summary>
        private static System.Object @__stringResource;
        /// <summary>
        /// Wrapped dependency list for the .aspx and its code file, attached to every instance in
        /// FrameworkInitialize.
        /// </summary>
        private static System.Object @__fileDependencies;
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public dsnprojects_aspx()
        {
            AppRelativeVirtualPath = "~/DSNProjects.aspx";
            if ((ASP.dsnprojects_aspx.@__initialized == false))
            {
                ASP.dsnprojects_aspx.@__stringResource = this.ReadStringResource();
                ASP.dsnprojects_aspx.@__fileDependencies = this.GetWrappedFileDependencies(new string[] {
                            "~/DSNProjects.aspx",
                            "~/DSNProjects.aspx.cs"});
                ASP.dsnprojects_aspx.@__initialized = true;
            }
            // ScriptTimeout is measured in seconds; it is set on every construction, outside the
            // one-time block, so each request gets this limit.
            this.Server.ScriptTimeout = 30000000;
        }
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlInputHidden @__BuildControlSortByField()
        {
            System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputHidden();
            // Assigns an inherited field so the base page can read the posted sort field; this
            // control becomes Controls[0] of the form.
            this.SortByField = @__ctrl;
            @__ctrl.Name = "SortByField";
            @__ctrl.ID = "SortByField";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "hidden");
            @__ctrl.Value = "";
            return @__ctrl;
        }
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlInputHidden @__BuildControlSortByType()
        {
            System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputHidden();
            this.SortByType = @__ctrl;
            @__ctrl.Name = "SortByType";
            @__ctrl.ID = "SortByType";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "hidden");
            @__ctrl.Value = "";
            return @__ctrl;
        }
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlInputHidden @__BuildControlProjectID()
        {
            System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputHidden();
            this.ProjectID = @__ctrl;
            @__ctrl.Name = "ProjectID";
            @__ctrl.ID = "ProjectID";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "hidden");
            // ProjectID starts at -1; the page script sets it to the selected row (iSelRow) and
            // sets Operation to "OPEN" before submitting the form.
            @__ctrl.Value = "-1";
            return @__ctrl;
        }
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlInputHidden @__BuildControlOperation()
        {
            System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputHidden();
            // Operation is empty on a fresh render and only gets a value from the client script
            // just before submit.
            this.Operation = @__ctrl;
            @__ctrl.Name = "Operation";
            @__ctrl.ID = "Operation";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "hidden");
            @__ctrl.Value = "";
            return @__ctrl;
        }
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControltxtDataSource()
        {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtDataSource = @__ctrl;
            // ApplyStyleSheetSkin runs before the other properties are set, so the width assigned
            // below overrides any width from a skin.
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtDataSource";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(475D, System.Web.UI.WebControls.UnitType.Pixel);
            return @__ctrl;
        }
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlInputButton @__BuildControlbtnOpen()
        {
            System.Web.UI.HtmlControls.HtmlInputButton @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputButton();
            this.btnOpen = @__ctrl;
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "button");
            @__ctrl.Name = "btnOpen";
            @__ctrl.ID = "btnOpen";
            @__ctrl.Value = "Open";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width: 80px");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("onclick", "Validate();");
            return @__ctrl;
        }
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlfrmOpenODBC()
        {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.frmOpenODBC = @__ctrl;
            @__ctrl.ID = "frmOpenODBC";
            @__ctrl.Method = "post";
            System.Web.UI.HtmlControls.HtmlInputHidden __ctrl1;
            // Children are added in this exact order, and __RenderfrmOpenODBC reads them as
            // Controls[0] (SortByField) through Controls[5] (btnOpen), so inserting or reordering
            // a child here shifts those indexes.
            @__ctrl1 = this.@__BuildControlSortByField();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            System.Web.UI.HtmlControls.HtmlInputHidden __ctrl2;
            @__ctrl2 = this.@__BuildControlSortByType();
            @__parser.AddParsedSubObject(@__ctrl2);
            System.Web.UI.HtmlControls.HtmlInputHidden __ctrl3;
            @__ctrl3 = this.@__BuildControlProjectID();
            @__parser.AddParsedSubObject(@__ctrl3);
            System.Web.UI.HtmlControls.HtmlInputHidden __ctrl4;
            @__ctrl4 = this.@__BuildControlOperation();
            @__parser.AddParsedSubObject(@__ctrl4);
            System.Web.UI.WebControls.TextBox __ctrl5;
            @__ctrl5 = this.@__BuildControltxtDataSource();
            @__parser.AddParsedSubObject(@__ctrl5);
            System.Web.UI.HtmlControls.HtmlInputButton __ctrl6;
            @__ctrl6 = this.@__BuildControlbtnOpen();
            @__parser.AddParsedSubObject(@__ctrl6);
            // Replaces default child rendering with __RenderfrmOpenODBC, which interleaves the
            // children with static markup.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderfrmOpenODBC));
            return @__ctrl;
        }
        private void @__RenderfrmOpenODBC(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer)
        {
            @__w.Write("\r\n\t");
            parameterContainer.Controls[0].RenderControl(@__w);
            @__w.Write("\r\n\t");
            parameterContainer.Controls[1].RenderControl(@__w);
            @__w.Write("\r\n\t");
            parameterContainer.Controls[2].RenderControl(@__w);
            @__w.Write("\r\n\t");
            parameterContainer.Controls[3].RenderControl(@__w);
            // Static markup comes from the string resource by offset and length; the span ending
            // here leaves an attribute open that the next write fills with the session colour.
            this.WriteUTF8ResourceString(@__w, 187629, 324, true);
            // Requires the session entry header_backcolor to be set; if it is missing, ToString
            // throws a NullReferenceException and rendering stops.
            @__w.Write(Session["header_backcolor"].ToString());
            @__w.Write("\" nowrap align=\"left\"><DIV style=\"FONT-SIZE: 8.25pt; FONT-FAMILY: \'Microso" +
                    "ft Sans Serif\';\">");
            // Labels are looked up by key through LangValueAp for the current lang value.
            @__w.Write(Velvario.Web.Utils.LangValueAp(lang, "kFRMODBC_CP_OpenProject"));
            @__w.Write("&nbsp;&nbsp;&nbsp;</DIV></TD>\r\n\t\t\t\t<TD width=\"100%\">&nbsp;</TD>\r\n\t\t\t</TR>\r\n\t\t\t<" +
                    "/TABLE>\r\n\t\t</TD>\t\r\n\t</TR>\r\n\t<TR>\r\n\t\t<TD>\r\n\t\t\t<TABLE cellpadding=\"0\" c" +
                    "ellspacing=\"0\" border=\"0\" width=\"100%\" height=\"30\">\r\n\t\t\t<TR>\r\n\t\t\t\t<TD class=" +
                    "\"Content\">");
            @__w.Write(Velvario.Web.Utils.LangValueAp(lang, "kFRMODBC_CP_DataSource"));
            @__w.Write("</TD>\r\n\t\t\t\t<TD align=\"right\">");
            parameterContainer.Controls[4].RenderControl(@__w);
            this.WriteUTF8ResourceString(@__w, 187953, 670, true);
            @__w.Write(Velvario.Web.Utils.LangValueAp(lang, "kFRMODBC_CP_ID"));
            @__w.Write(" ");
            // Each header writes its label followed by GetSortIndicator for the same column key
            // that its onclick passes to SortBy.
            @__w.Write(GetSortIndicator("PROJ_ID"));
            @__w.Write("</TD>\r\n\t\t\t\t\t\t<TD class=\"header3\" width=\"40%\" id=\"colProjectName\" onclick=\"Sor" +
                    "tBy(\'PROJ_NAME\');\" \r\n\t\t\t\t\t\t\tonmouseover=\"SetState(this, 1);\" onmouseout=\"SetS" +
                    "tate(this, 2);\">");
            @__w.Write(Velvario.Web.Utils.LangValueAp(lang, "kFRMODBC_CP_ProjectName"));
            @__w.Write(" ");
            @__w.Write(GetSortIndicator("PROJ_NAME"));
            @__w.Write("</TD>\r\n\t\t\t\t\t\t<TD class=\"header3\" width=\"25%\" id=\"colOwner\" onclick=\"SortB" +
                    "y(\'PROJ_PROP_AUTHOR\');\" \r\n\t\t\t\t\t\t\tonmouseover=\"SetState(this, 1);\" onmouseout=" +
                    "\"SetState(this, 2);\">");
            @__w.Write(Velvario.Web.Utils.LangValueAp(lang, "kFRMODBC_CP_Owner"));
            @__w.Write(" ");
            @__w.Write(GetSortIndicator("PROJ_PROP_AUTHOR"));
            @__w.Write("</TD>\r\n\t\t\t\t\t\t<TD class=\"header3\" width=\"25%\" id=\"colLastUpdate\" onclick=\"S" +
                    "ortBy(\'PROJ_LAST_SAVED\');\" \r\n\t\t\t\t\t\t\tonmouseover=\"SetState(this, 1);\" onmouseo" +
                    "ut=\"SetState(this, 2);\">");
            @__w.Write(Velvario.Web.Utils.LangValueAp(lang, "kFRMODBC_CP_LastUpdate"));
            @__w.Write(" ");
            @__w.Write(GetSortIndicator("PROJ_LAST_SAVED"));
            @__w.Write("</TD>\r\n\t\t\t\t\t</TR>\r\n\t\t\t\t\t");
            // Writes one row per entry in dvProjects, in the view's current order; an empty view
            // renders only the header row.
            for (int i=0; (i < dvProjects.Count); i = (i + 1))
            {
                System.Data.DataRowView row = this.dvProjects[i];
                // PROJ_ID is written into the row id and into each SetRow call, so the client
                // script identifies rows by that id.
                @__w.Write("\r\n\t\t\t\t\t<TR id=\"trPrj");
                @__w.Write(row["PROJ_ID"]);
                @__w.Write("\" class=\"RowClear\" onmouseover=\"SetRow(");
                @__w.Write(row["PROJ_ID"]);
                @__w.Write(", 1)\" onmouseout=\"SetRow(");
                @__w.Write(row["PROJ_ID"]);
                @__w.Write(", 2)\" onclick=\"SetRow(");
                @__w.Write(row["PROJ_ID"]);
                @__w.Write(", 3)\">\r\n\t\t\t\t\t\t<TD class=\"Content\" nowrap>&nbsp;");
                @__w.Write(row["PROJ_ID"]);
                @__w.Write("&nbsp;</TD>\r\n\t\t\t\t\t\t<TD class=\"Content\" nowrap>&nbsp;");
                // Name and author pass through Convert.ToString and then HtmlEncode; a DBNull
                // value becomes an empty string.
                @__w.Write(HttpUtility.HtmlEncode(Convert.ToString(row["PROJ_NAME"])));
                @__w.Write("&nbsp;</TD>\r\n\t\t\t\t\t\t<TD class=\"Content\" nowrap>&nbsp;");
                @__w.Write(HttpUtility.HtmlEncode(Convert.ToString(row["PROJ_PROP_AUTHOR"])));
                @__w.Write("&nbsp;</TD>\r\n\t\t\t\t\t\t<TD class=\"Content\" nowrap>&nbsp;");
                // The value is written through the writer's object overload, so it appears in its
                // default text form.
                @__w.Write(row["PROJ_LAST_SAVED"]);
                @__w.Write("&nbsp;</TD>\r\n\t\t\t\t\t</TR>\r\n\t\t\t\t\t");
            }
            this.WriteUTF8ResourceString(@__w, 188623, 317, true);
            // The Cancel label fills a value attribute opened by the preceding resource span; this
            // button closes the window instead of posting.
            @__w.Write(Velvario.Web.Utils.LangValueAp(lang, "kCancel"));
            @__w.Write("\' style=\"width: 80px\" onclick=\"window.close();\"></TD>\r\n\t\t\t\t<TD align=\"rig" +
                    "ht\">");
            // btnOpen is rendered last, in the right-hand cell beside Cancel.
            parameterContainer.Controls[5].RenderControl(@__w);
            @__w.Write("</TD>\r\n\t\t\t</TR>\r\n\t\t\t</TABLE>\r\n\t\t</TD>\r\n\t</TR>\r\n\t</TABLE>\r\n\t");
        }
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(ASP.dsnprojects_aspx @__ctrl)
        {
            // InitializeCulture runs before any control is built, so the builders see the
            // request's culture.
            this.InitializeCulture();
            System.Web.UI.HtmlControls.HtmlForm __ctrl1;
            __ctrl1 = this.@__BuildControlfrmOpenODBC();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(__ctrl1);
            // The page renders through __Render__control1, which wraps the form in the document
            // markup.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer)
        {
            @__w.Write("\r\n<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.0 Transitional//EN\" > \r\n\r\n<HTML>\r" +
                    "\n\t<HEAD>\r\n\t\t<TITLE>");
            @__w.Write(this.Title);
            this.WriteUTF8ResourceString(@__w, 188940, 317, true);
            // The session value is written directly in front of the file name epc.css, so the
            // stored theme path needs its trailing separator.
            @__w.Write(Session["sThemePath"]);
            @__w.Write("epc.css\">\r\n\t\t<STYLE>\r\n\t\t\t.Content { FONT-WEIGHT: normal; FONT-SIZE: 8.25pt; " +
                    "COLOR: black; FONT-STYLE: normal; FONT-FAMILY: \'Microsoft Sans Serif\'; TEXT-ALIG" +
                    "N: justify }\r\n\t\t\t.RowClear {}\r\n\t\t\t.RowOver { background-color: ");
            // Both row highlight classes use menu_backcolor, which has the same must-be-set rule
            // as header_backcolor.
            @__w.Write(Session["menu_backcolor"].ToString());
            @__w.Write("; }\r\n\t\t\t.RowSelected { background-color: ");
            @__w.Write(Session["menu_backcolor"].ToString());
            this.WriteUTF8ResourceString(@__w, 189257, 1664, true);
            // Localized alert text for the script branch that runs when Open is clicked with no
            // row selected.
            @__w.Write(Velvario.Web.Utils.LangValueAp(lang, "kFRMODBC_CP_Alert"));
            @__w.Write("\' );\r\n\t\t\t\t\treturn;\r\n\t\t\t\t}\r\n\t\t\t\t\r\n\t\t\t\tdocument.frmOpenODBC.Opera" +
                    "tion.value = \"OPEN\";\r\n\t\t\t\tdocument.frmOpenODBC.ProjectID.value = iSelRow;\r\n\t\t\t" +
                    "\tdocument.frmOpenODBC.submit();\r\n\t\t\t}\r\n\t\t\t\t\t\t\r\n\t\t</SCRIPT>\r\n\t</HEAD>\r" +
                    "\n\t<BODY class=\"header3\">\r\n\t\r\n\t");
            // Controls[0] of the page is the form added in __BuildControlTree, its only parsed
            // child.
            parameterContainer.Controls[0].RenderControl(@__w);
            @__w.Write("\r\n\t\r\n\t</BODY>\r\n</HTML>\r\n");
        }
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize()
        {
            base.FrameworkInitialize();
            // Points the page at the resource loaded in the constructor, with base offset 0, so
            // the offsets used by WriteUTF8ResourceString count from its start.
            this.SetStringResourcePointer(ASP.dsnprojects_aspx.@__stringResource, 0);
            // The control tree is built before dependencies are attached and before input
            // validation is enabled.
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(ASP.dsnprojects_aspx.@__fileDependencies);
            // Enables request validation, so posted values such as txtDataSource are checked when
            // first read, and input that looks dangerous raises HttpRequestValidationException.
            this.Request.ValidateInput();
        }
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode()
        {
            return -34381350;
        }
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context)
        {
            // Hands off to the base page processing, which runs the page lifecycle, including the
            // render delegates above.
            base.ProcessRequest(context);
        }
    }
}

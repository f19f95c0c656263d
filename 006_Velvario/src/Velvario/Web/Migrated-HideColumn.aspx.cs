/*
 * Lets the user pick a column of the active view's table and removes it. Page_Load opens the
 * project file and reads the active view, the language and the ID field for the view's item type
 * (task or resource). On the first request it fills dropDownColumns with the titles of the
 * removable columns. buttonOK_Click turns the selected index back into a position in the table's
 * column list and removes that column. The list built in Page_Load and the index arithmetic in the
 * click handler must therefore skip the same columns.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Velvario.ZENBETRO.Mpp;

namespace Velvario.Web
{
    /// <summary>
    /// Summary description for Hidecolumn.
    /// </summary>
    public class Migrated_HideColumn : HideColumn, System.Web.SessionState.IRequiresSessionState
    {
        public Migrated_HideColumn()
        {
        }
        protected string mppfile = "";
        protected string mError = "";
        protected string sTitle = "Hide Column";

        private System.Collections.SortedList Names;

        private Velvario.ZENBETRO.Mpp.MPPFile mpp;
        private Velvario.ZENBETRO.Mpp.ClassType classType;
        /// <summary>The ID field of the view's table (task or resource ID).</summary>
        private int idField;
        private Velvario.ZENBETRO.Mpp.Lang lang;
        private Velvario.ZENBETRO.Mpp.ViewData CView;
        private Velvario.ZENBETRO.Mpp.ColumnTitles Column_Titles;

        protected System.Web.UI.WebControls.Label labelInsertAfter;
        protected System.Web.UI.WebControls.Label labelFieldName;
        protected System.Web.UI.WebControls.Label labelTitle;
        protected System.Web.UI.WebControls.Label labelAlignTitle;
        protected System.Web.UI.WebControls.Label labelAlignData;
        protected System.Web.UI.WebControls.DropDownList dropDownFields;
        protected System.Web.UI.WebControls.DropDownList dropDownTitle;
        protected System.Web.UI.WebControls.DropDownList dropDownData;
        protected System.Web.UI.WebControls.TextBox textBoxTitle;
        protected System.Web.UI.WebControls.Label labelWidth;
        protected System.Web.UI.WebControls.TextBox textBoxWidth;
        protected System.Web.UI.WebControls.CheckBox checkBoxWrapping;
        protected System.Web.UI.WebControls.DropDownList dropDownColumns;
        protected System.Web.UI.WebControls.Button buttonOK;
        protected System.Web.UI.WebControls.Button buttonCancel;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Cancel closes the browser window on the client without posting back.
            buttonCancel.Attributes.Add("onclick", "window.close();");

            // A negative Expires makes the response already expired, so the browser refetches the
            // dialog instead of showing a cached copy.
            Response.Expires = -1;

            mppfile = Request.QueryString["mppfile"];

            // mppfile is replaced by the out argument, and the lines below assume a file was
            // returned.
            mpp = Utils.OpenMppFile(this, ref mError, true, true, out mppfile);
            CView = mpp.ActiveViewData;
            lang = new Lang();

            Utils.LoadLanguage(ref lang, this);

            classType = CView.ItemsType;
            // Columns showing this field are left out of the list, and buttonOK_Click accounts for
            // them.
            idField = (classType == ClassType.Task) ? TaskFieldConstants.ID : HPV7Lib.FIELD_RESOURCE_ID;

            // Items are added only on the first request; on the OK postback the list returns from
            // view state, so SelectedIndex still refers to it.
            if (!IsPostBack)
            {
                new ColumnTitles(lang);

                // This local shadows the sTitle field, which is set only to the localized caption
                // at the end of Page_Load.
                string sTitle = "";
                bool bFirst = true;



                foreach (Column v in CView.Table.Columns)
                {
                    if (v.FieldType != idField)
                    {
                        // The first non-ID column is skipped and never offered, which is why
                        // buttonOK_Click adds 1 to the selected index.
                        if (bFirst == true)
                        {
                            bFirst = false;
                            continue;
                        }
                        // The column's own title is used if set; otherwise the field's custom name
                        // from the task or resource column titles, else its standard name.
                        if (v.Title != null && v.Title != string.Empty)
                        {
                            sTitle = v.Title;
                        }
                        else if (classType == ClassType.Task)
                        {
                            ColumnTitle ct = mpp.ColumnsTask[v.FieldType];
                            if (ct.HasCustom)
                            {
                                sTitle = ct.CustomName;
                            }
                            else
                            {
                                sTitle = ct.Name;
                            }
                        }
                        else
                        {
                            ColumnTitle ct = mpp.ColumnsResource[v.FieldType];
                            if (ct.HasCustom)
                            {
                                sTitle = ct.CustomName;
                            }
                            else
                            {
                                sTitle = ct.Name;
                            }
                        }

                        // Only title text is stored, so mapping a choice back to a column depends
                        // on list order, not on the item's value.
                        dropDownColumns.Items.Add(sTitle);
                    }
                }
            }

            // Captions are set on every request, postbacks included.
            buttonOK.Text = Utils.LangValue(lang, "kOK", 1, false);
            buttonCancel.Text = Utils.LangValue(lang, "kCancel", 1, false);
            sTitle = Utils.LangValue(lang, "kFRMInsertColumn_HideColumn", 1, false);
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

        protected void buttonOK_Click(object sender, System.EventArgs e)
        {
            // With an empty list nothing is removed, but the startup script below is still
            // registered.
            if (dropDownColumns.Items.Count > 0)
            {
                int index;
                // Example: columns [ID, A, B, C] give the list [B, C]; choosing C (index 1) gives
                // 2 here, and the ID in position 0 makes it 3, which is C.
                index = dropDownColumns.SelectedIndex + 1;
                if (((Velvario.ZENBETRO.Mpp.Column)CView.Table.Columns[0]).FieldType == idField)
                {
                    // The ID column is counted here only when it is the first column of the table.
                    index++;
                }
                // Removes the column from the view's table in memory; the startup script then
                // calls the client-side _Submit function.
                CView.Table.Columns.RemoveAt(index);
            }

            this.Page.RegisterStartupScript("Postback", "<SCRIPT LANGUAGE=\"JavaScript\">_Submit();</Script>");
        }
    }
}

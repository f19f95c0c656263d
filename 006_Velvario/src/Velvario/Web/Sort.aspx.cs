/*
 * Lets the user choose up to three sort columns, each ascending or descending, for the active view
 * of an opened project file, and writes the choices back into that view. Each load opens the file
 * and rebuilds a sorted map from column display names to column indices. On the first request the
 * map fills three drop-downs and preselects the view's current criteria; on a Sort postback the
 * chosen names are mapped back to indices and stored on the view. Reset only changes the form and
 * doesn't touch the view.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.Security;
using System.Web.SessionState;
using System.Security.Principal;
using Velvario.ZENBETRO.Mpp;

namespace Velvario.Web
{
    public class Sort : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
    {
        private string jsSort   =   @"<script language='javascript'>
        function submitSort() 
        { 
			//
			window.close();
        }
        </script>";

        /// <summary>
        /// These are display names mapped to boxed column indices, kept in key order by
        /// NamesComparer. The dropdown item order matches this key order.
        /// </summary>
        SortedList Names;
        protected string mppfile    =   "", mError = "";
        Velvario.ZENBETRO.Mpp.MPPFile mpp = null;
        Velvario.ZENBETRO.Mpp.ClassType classType;
        Velvario.ZENBETRO.Mpp.Lang lang;
        Velvario.ZENBETRO.Mpp.ViewData CView;
        /// <summary>
        /// This is the position in Names of the ID column, used by Reset; it is -1 if that column
        /// isn't listed.
        /// </summary>
        int IDIndex = 0;

        protected Label label_SortBy;
        protected DropDownList dropDown_SortBy;
        protected RadioButton radioButton_SortBy_Ascending;
        protected Button button_Sort;
        protected RadioButton radioButton_SortBy_Descending;
        protected Button button_Reset;
        protected Label label_ThenBy1;
        protected Button button_Cancel;
        protected DropDownList dropDown_ThenBy1;
        protected RadioButton radioButton_ThenBy1_Ascending;
        protected RadioButton radioButton_ThenBy1_Descending;
        protected Label label_ThenBy2;
        protected DropDownList dropDown_ThenBy2;
        protected RadioButton radioButton_ThenBy2_Ascending;
        protected RadioButton radioButton_ThenBy2_Descending;
        protected CheckBox checkBoxRenumberTasks;
        protected CheckBox checkBoxKeepOutlineStructure;
        protected HtmlForm Form1;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            try
            {
                // Cancel closes the window on the client without posting back.
                button_Cancel.Attributes.Add("onclick", "window.close();");
                // A negative Expires value stops the browser from reusing a cached copy of the
                // dialog.
                Response.Expires = -1;
                mppfile = Request.QueryString["mppfile"];

                // The out argument overwrites the value just read from the query string.
                mpp = Utils.OpenMppFile(this, ref mError, true, true, out mppfile);
                CView = mpp.ActiveViewData;
                lang = mpp.Lang;
                classType = CView.ItemsType;
                // FillNames runs on postbacks too, because button_Sort_Click needs Names to turn
                // the selected text back into an index.
                FillNames();
                if (!IsPostBack)
                {
                    // Filling only on the first request lets view state keep the user's choices
                    // across postbacks.
                    FillForm();
                    SetLanguage();
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a duplicate key in FillNames, is reported by writing the
                // message into the response.
                mError = Utils.ErrorHandler("Sort", "Page_Load", ex);
                Response.Write(mError);
            }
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

        void SetLanguage()
        {
            label_SortBy.Text = Utils.LangValueAp(lang, "kFRMSort");
            label_ThenBy1.Text = Utils.LangValueAp(lang, "kFRMSort_SortBy");
            label_ThenBy2.Text = Utils.LangValueAp(lang, "kFRMSort_ThenBy");
            radioButton_SortBy_Ascending.Text = Utils.LangValueAp(lang, "kFRMSort_Asc");
            radioButton_SortBy_Descending.Text = Utils.LangValueAp(lang, "kFRMSort_Desc");
            radioButton_ThenBy1_Ascending.Text = Utils.LangValueAp(lang, "kFRMSort_Asc");
            radioButton_ThenBy1_Descending.Text = Utils.LangValueAp(lang, "kFRMSort_Desc");
            radioButton_ThenBy2_Ascending.Text = Utils.LangValueAp(lang, "kFRMSort_Asc");
            radioButton_ThenBy2_Descending.Text = Utils.LangValueAp(lang, "kFRMSort_Desc");
            button_Cancel.Text = Utils.LangValueAp(lang, "kCancel");
            button_Reset.Text = Utils.LangValueAp(lang, "kFRMSort_Reset");
            button_Sort.Text = Utils.LangValueAp(lang, "kFRMSort_Sort");
            checkBoxRenumberTasks.Text = Utils.LangValueAp(lang, "kFRMSort_PermanentlyRenumberTasks");
            checkBoxKeepOutlineStructure.Text = Utils.LangValueAp(lang, "kFRMSort_KeepOutlineStructure");
        }
    
        /// <summary>
        /// Only columns that exist in the file are listed. For a class type other than Task or
        /// Resource, Names stays empty.
        /// </summary>
        void FillNames()
		{
			ColumnTitles ct = new ColumnTitles(lang);
			this.Names = new SortedList(new NamesComparer());
			switch(classType)
			{
				case ClassType.Task:
					for(int i = 0; i < ct.TASK_COLUMNS.Count; i++)
					{
						if (mpp.ColumnsTask.ContainsKey(i))
                        {
                            ColumnTitle item = mpp.ColumnsTask[i];
                            // A custom-named column gets two entries so it can be found under
                            // either name. The second value is offset by 10000 so that the two
                            // values differ. For example, column 5 yields 5 and 10005, and both
                            // map back to 5 when sorting.
                            if (item.HasCustom)
                            {
                                this.Names.Add(item.CustomName+" ( "+item.Name+" )", i);
                                this.Names.Add(item.Name+" ( "+item.CustomName+" )", i+10000);
                            }
                            else
                            {
							    this.Names.Add(item.Name, i);
                            }
                        }
					}
                    // SortedList.Remove does nothing when the key is absent.
                    this.Names.Remove("Status Indicator");
                    break;
                case ClassType.Resource:
					for(int i = 0; i < ct.RESOURCE_COLUMNS.Count; i++)
					{
						if (mpp.ColumnsResource.ContainsKey(i))
                        {
                            ColumnTitle item = mpp.ColumnsResource[i];
                            if (item.HasCustom)
                            {
                                this.Names.Add(item.CustomName+" ( "+item.Name+" )", i);
                                this.Names.Add(item.Name+" ( "+item.CustomName+" )", i+10000);
                            }
                            else
                            {
							    this.Names.Add(item.Name, i);
                            }
                        }
					}
                    break;
			}
			// IndexOfValue returns -1 when the ID field has no entry.
			IDIndex = this.Names.IndexOfValue(classType == ClassType.Task ? TaskFieldConstants.ID : HPV7Lib.FIELD_RESOURCE_ID);
		}
		
		void FillForm()
		{
			dropDown_SortBy.Items.Clear();
			dropDown_ThenBy1.Items.Clear();
			dropDown_ThenBy2.Items.Clear();

			// Index 0 of each Then By list is a blank entry meaning "no criterion", so positions
			// there are shifted by one against Names.
			dropDown_ThenBy1.Items.Add("");
			dropDown_ThenBy2.Items.Add("");

            foreach (string item in this.Names.Keys)
            {
				dropDown_SortBy.Items.Add(item);
				dropDown_ThenBy1.Items.Add(item);
				dropDown_ThenBy2.Items.Add(item);
			}

			// Update from Settings
			dropDown_SortBy.SelectedIndex = this.Names.IndexOfValue(CView.Sort_Criteria_1);
			// The value 65535 means that no criterion is set, and it selects the blank entry. A
			// criterion missing from Names gives -1 + 1 = 0, which also selects the blank entry.
			dropDown_ThenBy1.SelectedIndex = CView.Sort_Criteria_2 == 65535 ? 0 : this.Names.IndexOfValue(CView.Sort_Criteria_2) + 1;
			dropDown_ThenBy2.SelectedIndex = CView.Sort_Criteria_3 == 65535 ? 0 : this.Names.IndexOfValue(CView.Sort_Criteria_3) + 1;
			
			radioButton_SortBy_Ascending.Checked = CView.Sort_Criteria_1_Ascending;
			radioButton_SortBy_Descending.Checked = ! CView.Sort_Criteria_1_Ascending;
			
			radioButton_ThenBy1_Ascending.Checked = CView.Sort_Criteria_2_Ascending;
			radioButton_ThenBy1_Descending.Checked = ! CView.Sort_Criteria_2_Ascending;

			radioButton_ThenBy2_Ascending.Checked = CView.Sort_Criteria_3_Ascending;
			radioButton_ThenBy2_Descending.Checked = ! CView.Sort_Criteria_3_Ascending;

            // The outline option is read and written only when the view has no grouping.
            if (CView.HasNoGroup)
            {
                checkBoxKeepOutlineStructure.Checked = CView.Sort.KeepOutlineStructure;
            }
        }
		
		protected void button_Sort_Click(object sender, System.EventArgs e)
		{
			// Items were added as plain strings, so SelectedValue is the display name and works as
			// the key in Names.
			int val = (int)this.Names[dropDown_SortBy.SelectedValue];
            // This removes the 10000 offset of a second name entry, so both names of a column
            // store the same index.
            CView.Sort_Criteria_1 = val < 10000 ? val : val - 10000;

			if (dropDown_ThenBy1.SelectedValue != "")
            {
                val = (int)this.Names[dropDown_ThenBy1.SelectedValue];
                CView.Sort_Criteria_2 = val < 10000 ? val : val - 10000;
            }
			else
				CView.Sort_Criteria_2 = 65535;

            if (dropDown_ThenBy2.SelectedValue != "")
            {
                val = (int)this.Names[dropDown_ThenBy2.SelectedValue];
                CView.Sort_Criteria_3 = val < 10000 ? val : val - 10000;
            }
            else
                CView.Sort_Criteria_3 = 65535;

			CView.Sort_Criteria_1_Ascending = radioButton_SortBy_Ascending.Checked;
			CView.Sort_Criteria_2_Ascending = radioButton_ThenBy1_Ascending.Checked;
			CView.Sort_Criteria_3_Ascending = radioButton_ThenBy2_Ascending.Checked;
            if (CView.HasNoGroup)
            {
                CView.Sort.KeepOutlineStructure = checkBoxKeepOutlineStructure.Checked;
            }

            // This emits a startup script that calls _Submit() in the browser once the postback
            // response loads.
            this.Page.RegisterStartupScript("Postback", "<SCRIPT LANGUAGE=\"JavaScript\">_Submit();</Script>");
		}
		
		protected void button_Reset_Click(object sender, System.EventArgs e)
		{
			// The primary sort goes back to the ID column, the secondary lists go to their blank
			// entries, and every direction is set to ascending. The view changes only if Sort is
			// clicked afterward.
			dropDown_SortBy.SelectedIndex = this.IDIndex;
			dropDown_ThenBy1.SelectedIndex = 0;
			dropDown_ThenBy2.SelectedIndex = 0;

			radioButton_SortBy_Ascending.Checked = true;
			radioButton_SortBy_Descending.Checked = false;

			radioButton_ThenBy1_Ascending.Checked = true;
			radioButton_ThenBy1_Descending.Checked = false;

			radioButton_ThenBy2_Ascending.Checked = true;
			radioButton_ThenBy2_Descending.Checked = false;

            checkBoxKeepOutlineStructure.Checked = true;
		}
   }

}

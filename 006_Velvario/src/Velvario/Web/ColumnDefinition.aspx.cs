/*
 * An ASP.NET dialog page that either inserts a new column into the active view's table of the
 * project file named in the query string, or edits an existing one. The page is in insert mode
 * when there is no "column" parameter. Page_Load opens the file on every request and calls
 * FillNames, because the OK handler looks up the chosen field in Names. On the first request it
 * also fills the dropdowns and controls. buttonOK_Click copies the controls into a Column, inserts
 * it or moves it in the table, and then emits a startup script that calls the client-side
 * _Submit().
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Profile;

using Velvario.ZENBETRO.Mpp;

namespace Velvario.Web
{
	public class ColumnDefinition : System.Web.UI.Page, IRequiresSessionState
	{
		protected string mppfile = "";
		protected string mError = "";
		/// <summary>
		/// Stays -1 in insert mode, which leaves dropdownlistCol enabled. In edit mode it holds the
		/// table index taken from the "column" parameter.
		/// </summary>
		protected int ColumnIndex = -1;
		protected string sColumnDefinition = "";

		protected DefaultProfile Profile
		{
			get {return (DefaultProfile)Context.Profile;}
		}
		protected ASP.global_asax ApplicationInstance
		{
			get {return (ASP.global_asax)Context.ApplicationInstance;}
		}

		/// <summary>
		/// Maps display text to field type. A field with a custom name gets a second entry whose
		/// value is offset by 10000.
		/// </summary>
		SortedList Names;
		MPPFile mpp;
		ClassType classType;
		protected bool insert;
		protected Column defColumn;
		Lang lang;
		ViewData CView;
		ColumnTitles Column_Titles;

		protected System.Web.UI.WebControls.Label labelFieldName;
		protected System.Web.UI.WebControls.DropDownList dropDownFields;
		protected System.Web.UI.WebControls.Label labelInsertAfter;
		protected System.Web.UI.WebControls.DropDownList dropDownColumns;
		protected System.Web.UI.WebControls.Label labelMoveAfter;
		protected System.Web.UI.WebControls.DropDownList dropdownlistCol;
		protected System.Web.UI.WebControls.Label labelTitle;
		protected System.Web.UI.WebControls.TextBox textBoxTitle;
		protected System.Web.UI.WebControls.Label labelAlignTitle;
		protected System.Web.UI.WebControls.DropDownList dropDownTitle;
		protected System.Web.UI.WebControls.Label labelAlignData;
		protected System.Web.UI.WebControls.DropDownList dropDownData;
		protected System.Web.UI.WebControls.Label labelWidth;
		protected System.Web.UI.WebControls.TextBox textBoxWidth;
		protected System.Web.UI.WebControls.CheckBox checkBoxWrapping;
		protected System.Web.UI.WebControls.Button buttonOK;
		protected System.Web.UI.WebControls.Button buttonCancel;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
	
		protected void Page_Load(object sender, System.EventArgs e)
		{
			buttonCancel.Attributes.Add("onclick","window.close();");
			Response.Expires=-1;
			
			mppfile = Request.QueryString["mppfile"];
			// The out argument overwrites the value just read from the query string.
			mpp = Utils.OpenMppFile(this, ref mError, true, true, out mppfile);
			CView = mpp.ActiveViewData;
			lang = new Lang();
			Utils.LoadLanguage(ref lang, this);
			classType = CView.ItemsType;
			string columnNo = Request.QueryString["column"];
			insert = (columnNo == null);
			if (!insert)
			{
				ColumnIndex = Convert.ToInt32(columnNo);
				defColumn = (Column)CView.Table.Columns[ColumnIndex];
			}
			// Runs on postbacks too, since buttonOK_Click needs Names to turn the selected text
			// back into a field type.
			FillNames();

			if (!IsPostBack)
			{
				dropDownFields.DataSource = Names.Keys;
				dropDownFields.DataBind();
				// Preselects the entry whose field type is 23 for tasks or 0 otherwise. In edit
				// mode this is replaced further down by the column's own field.
				dropDownFields.SelectedValue = (string)Names.GetKey(Names.IndexOfValue(classType == ClassType.Task ? 23 : 0));
				Column column = null;
				string after = Request.QueryString["after"];
				if (after != null)
				{
					column = (Column)CView.Table.Columns[Int32.Parse(after)];
				}
				string columnTitle = "";
				int selectedIndex = 0;
				int columnIndex = 0;
				// Lists every column except those with field type 65535. In edit mode the edited
				// column is left out and selectedIndex points at the entry before it. Example: for
				// [A,B,C] with B edited, B is met when columnIndex is 1, so A (index 0) is
				// selected as the column B follows. In insert mode with after=B, B itself is
				// selected.
				foreach(Column col in CView.Table.Columns)
				{
					if (col.FieldType == 65535)
						continue;
					if(!insert && col == defColumn)
					{
						selectedIndex = columnIndex - 1;
						continue;
					}
					if(insert && col == column)
						selectedIndex = columnIndex;
					columnIndex++;
					if (col.Title != null && col.Title != string.Empty)
					{
						columnTitle = col.Title;
					}
					else
					{
						// With no explicit title, the custom name is shown if one exists,
						// otherwise the default name, taken from the task or the resource column
						// table.
						if (classType == ClassType.Task)
						{
							ColumnTitle ct = mpp.ColumnsTask[col.FieldType];
							if (ct.HasCustom)
							{
								columnTitle = ct.CustomName;
							}
							else
							{
								columnTitle = ct.Name;
							}
						}
						else
						{
							ColumnTitle ct = mpp.ColumnsResource[col.FieldType];
							if (ct.HasCustom)
							{
								columnTitle = ct.CustomName;
							}
							else
							{
								columnTitle = ct.Name;
							}
						}
					}
					if(insert)
						dropDownColumns.Items.Add(columnTitle);
					else
					{
						dropdownlistCol.Items.Add(columnTitle);
						dropdownlistCol.SelectedIndex = selectedIndex;
					}
				}
				if(insert)
					dropDownColumns.SelectedIndex = selectedIndex;
				// In edit mode the first column (index 0) cannot be moved; in insert mode
				// ColumnIndex is -1 and the list stays enabled.
				dropdownlistCol.Enabled = !(ColumnIndex == 0);
				dropDownTitle.Items.Add(Utils.LangValue(lang, "kFRMInsertColumn_Align_Left", 1));
				dropDownTitle.Items.Add(Utils.LangValue(lang, "kFRMInsertColumn_Align_Center", 1));
				dropDownTitle.Items.Add(Utils.LangValue(lang, "kFRMInsertColumn_Align_Right", 1));
				dropDownData.Items.Add(Utils.LangValue(lang, "kFRMInsertColumn_Align_Left", 1));
				dropDownData.Items.Add(Utils.LangValue(lang, "kFRMInsertColumn_Align_Center", 1));
				dropDownData.Items.Add(Utils.LangValue(lang, "kFRMInsertColumn_Align_Right", 1));
				if (insert)
				{
					// Defaults for a new column: title centred, data right-aligned, width 10,
					// wrapping on.
					dropDownTitle.SelectedIndex = 1;
					dropDownData.SelectedIndex = 2;
					textBoxWidth.Text = "10";
					checkBoxWrapping.Checked = true;
				}
				else
				{
					// AlignTitle and AlignData are 1-based (1 left, 2 center, 3 right), hence the
					// -1 here and the +1 in buttonOK_Click.
					dropDownTitle.SelectedIndex = defColumn.AlignTitle-1;
					dropDownData.SelectedIndex = defColumn.AlignData-1;
					textBoxTitle.Text = defColumn.Title;
					checkBoxWrapping.Checked = defColumn.TextWrapping;
					textBoxWidth.Text = defColumn.Width.ToString();
					// IndexOfValue matches the un-offset field type, so it picks the entry that
					// shows the custom name first.
					dropDownFields.SelectedIndex = Names.IndexOfValue(defColumn.FieldType);
				}
			}
			// Captions are set on every request, outside the IsPostBack branch.
			buttonOK.Text = Utils.LangValue(lang, "kOK", 1);
			buttonCancel.Text = Utils.LangValue(lang, "kCancel", 1);
			labelInsertAfter.Text = Utils.LangValue(lang, "kColumnDef_InsertAfter", 1);
			labelMoveAfter.Text = Utils.LangValue(lang, "kColumnDef_MoveAfter", 1);
			labelFieldName.Text = Utils.LangValue(lang, "kFRMInsertColumn_FieldName", 1);
			labelTitle.Text = Utils.LangValue(lang, "kFRMInsertColumn_Title", 1);
			labelAlignTitle.Text = Utils.LangValue(lang, "kFRMInsertColumn_AlignTitle", 1);
			labelAlignData.Text = Utils.LangValue(lang, "kFRMInsertColumn_AlignData", 1);
			labelWidth.Text = Utils.LangValue(lang, "kFRMInsertColumn_Width", 1); 
			sColumnDefinition = Utils.LangValue(lang, "kFRMInsertColumn", 1);
			checkBoxWrapping.Text = Utils.LangValue(lang, "kFRMInsertColumn_Wrapping", 1);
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

		private void FillNames()
		{
			Column_Titles = new ColumnTitles(lang);
			Names = new SortedList(new NamesComparer());
			switch (classType)
			{
				case ClassType.Task:
					// Walks field ids from 0 up to the size of the title list and keeps only those
					// present in the file. For id 5 with a custom name, "Custom ( Name )" gets 5
					// and "Name ( Custom )" gets 10005, so the field can be picked by either name
					// while the values stay distinct.
					for (int i = 0; i < Column_Titles.TASK_COLUMNS.Count; i++)
					{
						if (mpp.ColumnsTask.ContainsKey(i))
						{
							ColumnTitle ct = mpp.ColumnsTask[i];
							if (ct.HasCustom)
							{
								Names.Add(ct.CustomName + " ( " + ct.Name + " )", i);
								Names.Add(ct.Name + " ( " + ct.CustomName + " )", i + 10000);
							}
							else
							{
								Names.Add(ct.Name, i);
							}
						}
					}
					break;
				case ClassType.Resource: 
					for (int i = 0; i < Column_Titles.RESOURCE_COLUMNS.Count; i++)
					{
						if (mpp.ColumnsResource.ContainsKey(i))
						{
							ColumnTitle ct = mpp.ColumnsResource[i];
							if (ct.HasCustom)
							{
								Names.Add(ct.CustomName + " ( " + ct.Name + " )", i);
								Names.Add(ct.Name + " ( " + ct.CustomName + " )", i + 10000);
							}
							else
							{
								Names.Add(ct.Name, i);
							}
						}
					}
					break;
			}
		}
		protected void buttonOK_Click(object sender, System.EventArgs e)
		{
			bool valid = true;

			int columnType = (int)Names[dropDownFields.SelectedValue];
			Column column;
			if(insert)
				column = new Column(CView.Table);
			else
				column = defColumn;
			
			column.AlignTitle = dropDownTitle.SelectedIndex + 1;
			column.AlignData = dropDownData.SelectedIndex + 1;
			column.Title = textBoxTitle.Text;
			column.FieldType = (columnType < 10000) ? columnType : (columnType - 10000);
			
			// The width must be a non-empty run of digits, otherwise 10 is used. A digit string
			// too large for Int32 still reaches Convert.ToInt32, which throws OverflowException.
			string textt = textBoxWidth.Text;
			if (textt.Length == 0)
				valid = false;
			for (int i = 0; i < textt.Length; i++)
			{
				char a = textt[i];
				if (!(Char.IsDigit(a)))
				{
					valid = false;
					break;
				}
			}
			column.Width = valid ? Convert.ToInt32(textBoxWidth.Text) : 10;
			column.TextWrapping = checkBoxWrapping.Checked;
			// The dropdown lists the columns to insert after, so the target is the selected index
			// + 1. One more is added when the first table column has type 65535, because that
			// column was left out of the dropdown. Example: selection 0 with such a first column
			// inserts at 2.
			if(insert)
				CView.Table.Columns.Insert(dropDownColumns.SelectedIndex + 1 + (((Column)CView.Table.Columns[0]).FieldType == 65535 ? 1 : 0), column);
			else
			{
				// The column is removed before the new index is computed, matching the dropdown,
				// which also left it out.
				if(dropdownlistCol.Enabled)
				{
					CView.Table.Columns.Remove(column);
					CView.Table.Columns.Insert(dropdownlistCol.SelectedIndex + 1 + (((Column)CView.Table.Columns[0]).FieldType == 65535 ? 1 : 0), column);
				}
			}
			// Runs the page's client-side _Submit() once the response loads.
			this.Page.RegisterStartupScript("Postback", "<SCRIPT LANGUAGE=\"JavaScript\">_Submit();</Script>");
		}
	}
}

/*
 * Shows a dialog listing the named tables of the opened project file, split into task and resource
 * tables, and lets the user switch the active view to one of them. Every request reopens the file,
 * loads the language and rebuilds both sorted name lists in Page_Load before any event handler
 * runs. The radio buttons rebind the list box to one side, and Apply gives the view the first
 * table whose kind and name match, then calls the client _Submit() function.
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

namespace Velvario.Web {
	public class MoreTables : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
		protected System.Web.UI.WebControls.Label labelTables;
		protected System.Web.UI.WebControls.RadioButton radioButtonTask;
		protected System.Web.UI.WebControls.RadioButton radioButtonResource;
		protected System.Web.UI.WebControls.ListBox listBoxTables;
		protected System.Web.UI.WebControls.Button buttonApply;
		protected System.Web.UI.WebControls.Button buttonCancel;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		protected string mppfile = ""; // 一時ファイルパス
		protected string mError = ""; // 「ファイルを開けない時のメッセージ」で使用
		protected string sMoreTables = "";

		private Velvario.ZENBETRO.Mpp.MPPFile mpp; // データ
		private ClassType classType; // ガント図の項目属性
		private Velvario.ZENBETRO.Mpp.Lang lang; // 言語
		private ViewData CView;
		
		private ArrayList TaskTablesNames;
		private ArrayList ResourceTablesNames;

		protected void Page_Load(object sender, System.EventArgs e) {
			// キャンセルの時は、ダイアログを閉じる
			buttonCancel.Attributes.Add("onclick", "window.close();");
			Response.Expires = -1;//このページはキャッシュしない。
			// データ取得
			mppfile = Request.QueryString["mppfile"];
			mpp = Utils.OpenMppFile(this, ref mError, true, true, out mppfile);

			CView = mpp.ActiveViewData;
			lang = new Velvario.ZENBETRO.Mpp.Lang();
			Utils.LoadLanguage(ref lang, this);

			// このビューはタスクタイプであるかどうか
			classType = CView.ItemsType;

			TaskTablesNames = new ArrayList();
			ResourceTablesNames = new ArrayList();

			// Rebuilt on every request, postbacks included, because the handlers below read both
			// lists.
			ConstructList(); // リストボックスの表示項目

			// On first display the list shows the side matching the view's item type, with the
			// view's current table selected.
			if(!IsPostBack) {
				listBoxTables.DataSource = (classType == ClassType.TASK) ? TaskTablesNames : ResourceTablesNames;
				listBoxTables.DataBind();

				radioButtonResource.Checked = classType == ClassType.RESOURCE;
				radioButtonTask.Checked = classType == ClassType.TASK;

				listBoxTables.SelectedValue = CView.Table.Name;

			}

			buttonApply.Text = Utils.LangValue(lang, "kFRMFilter_Apply", 1, false);
			buttonCancel.Text = Utils.LangValue(lang, "kCancel", 1, false);
			sMoreTables = Utils.LangValue(lang, "kTableMore", 1, false);
			labelTables.Text = Utils.LangValue(lang, "kFRMTableMore_Tables", 1, false);
			radioButtonTask.Text = Utils.LangValue(lang, "kFRMTableMore_Task", 1, false);
			radioButtonResource.Text = Utils.LangValue(lang, "kFRMTableMore_Resource", 1, false);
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

		protected void radioButtonTask_CheckedChanged(object sender, System.EventArgs e) {
			if(radioButtonTask.Checked) {
				// Apply stays enabled only when the chosen side matches the view's type, so a task
				// view cannot be given a resource table.
				buttonApply.Enabled = classType == ClassType.TASK;
				listBoxTables.DataSource = TaskTablesNames;
				listBoxTables.DataBind();
				if(TaskTablesNames.Count > 0)
					listBoxTables.SelectedIndex = 0;
			}
		}

		protected void radioButtonResource_CheckedChanged(object sender, System.EventArgs e) {
			if(radioButtonResource.Checked) {
				// Same rule as the task side: Apply is enabled only for a resource view.
				buttonApply.Enabled = classType == ClassType.RESOURCE;
				listBoxTables.DataSource = ResourceTablesNames;
				listBoxTables.DataBind();
				if(ResourceTablesNames.Count > 0)
					listBoxTables.SelectedIndex = 0;
			}
		}

		protected void buttonApply_Click(object sender, System.EventArgs e) {
			// Both the kind and the name must match; the first hit wins, and with no hit the view
			// keeps its table while the submit script is still registered.
			foreach(Velvario.ZENBETRO.Mpp.Table tbl in mpp.Tables) {
				if(tbl.ResourceFlag == (classType == ClassType.RESOURCE) && tbl.Name == listBoxTables.SelectedValue) {
					CView.Table = tbl;
					break;
				}
			}
		this.Page.RegisterStartupScript("Postback", "<SCRIPT LANGUAGE=\"JavaScript\">_Submit();</Script>");
		}

		void ConstructList() {
			listBoxTables.DataSource = null;

			TaskTablesNames.Clear();
			ResourceTablesNames.Clear();
			foreach(Velvario.ZENBETRO.Mpp.Table tbl in mpp.Tables) {
				// Tables with a null or empty name are left out of both lists.
				if(tbl.Name != null && tbl.Name != string.Empty) 
					if(tbl.ResourceFlag)
						ResourceTablesNames.Add(tbl.Name);
					else
						TaskTablesNames.Add(tbl.Name);
				}
			// Both lists are ordered by NamesComparer, so the display order is whatever that
			// comparer defines.
			TaskTablesNames.Sort(new NamesComparer());
			ResourceTablesNames.Sort(new NamesComparer());
		}
	}
}

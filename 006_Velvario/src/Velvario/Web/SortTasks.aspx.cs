/*
 * Shows a localized sort dialog for project tasks. On each load it reads the language, overwrites
 * the English label defaults with translated text, and fills three drop-downs with the same nine
 * task fields. The first drop-down starts on the task ID. The other two start on a blank entry, so
 * only one sort key is active until the user picks more.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.Profile;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Velvario.ZENBETRO.Mpp;

namespace Velvario.Web
{
	/// <summary>
	/// Summary description for SortTasks.
	/// </summary>
	public class SortTasks : System.Web.UI.Page, IRequiresSessionState
	{
		/// <summary>
		/// These three lists hold the primary key and then the secondary and tertiary sort keys.
		/// Each item's value is a task field name and its text is the localized column caption.
		/// </summary>
		protected DropDownList field_1;
		protected DropDownList field_2;
		protected DropDownList field_3;
		protected HtmlForm SortTasks1;

		/// <summary>
		/// Filled by Utils.LoadLanguage in Page_Load, and read by every Utils.LangValueAp call
		/// after it.
		/// </summary>
		public Lang lang = new Lang();
		#region attributes
		/// <summary>
		/// English fallbacks. Page_Load replaces each of them with the localized value before the
		/// page renders.
		/// </summary>
		protected string m_sort = "Sort";
		protected string m_sortby = "Sort by";
		protected string m_thenby = "Then by";
		protected string m_asc = "Ascending";
		protected string m_desc = "Descending";
		protected string m_cancel = "Cancel";
		protected string m_reset = "Reset";
		protected string m_sortbtn = "Sort";
		protected string m_permanently = "Permanently renumber tasks";
		#endregion attributes

		/// <summary>
		/// Runs on every request, postbacks included. Language loading must come first, because
		/// every label and list caption below is looked up in lang.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Request's indexer looks through the query string, form, cookies and server
			// variables, so lng may also be null here.
			string lng = Request["lng"];

			// lng is passed by ref, so LoadLanguage can replace the requested language code as
			// well as fill lang.
			Utils.LoadLanguage(ref lang, this, ref lng);

			m_sort = Utils.LangValueAp(lang, "kFRMSort");
			m_sortby = Utils.LangValueAp(lang, "kFRMSort_SortBy");
			m_thenby = Utils.LangValueAp(lang, "kFRMSort_ThenBy");
			m_asc = Utils.LangValueAp(lang, "kFRMSort_Asc");
			m_desc = Utils.LangValueAp(lang, "kFRMSort_Desc");
			m_cancel = Utils.LangValueAp(lang, "kCancel");
			m_reset = Utils.LangValueAp(lang, "kFRMSort_Reset");
			m_sortbtn = Utils.LangValueAp(lang, "kFRMSort_Sort");
			m_permanently = Utils.LangValueAp(lang, "kFRMSort_RenumberTasks");

			// The value strings such as "TaskDuration" identify the field to sort by. Only the
			// caption depends on the language.
			field_1.Items.Add(new ListItem(Utils.LangValueAp(lang, "kInsertColumn_Duration"), "TaskDuration"));
			field_1.Items.Add(new ListItem(Utils.LangValueAp(lang, "kInsertColumn_Finish"), "TaskFinish"));
			field_1.Items.Add(new ListItem(Utils.LangValueAp(lang, "kInsertColumn_ID"), "TaskID"));
			field_1.Items.Add(new ListItem(Utils.LangValueAp(lang, "kInsertColumn_TaskName"), "TaskName"));
			field_1.Items.Add(new ListItem(Utils.LangValueAp(lang, "kInsertColumn_PercentComplete"), "TaskPercentComplete"));
			field_1.Items.Add(new ListItem(Utils.LangValueAp(lang, "kInsertColumn_ResourceNames"), "TaskResourceNames"));
			field_1.Items.Add(new ListItem(Utils.LangValueAp(lang, "kInsertColumn_Start"), "TaskStart"));
			field_1.Items.Add(new ListItem(Utils.LangValueAp(lang, "kInsertColumn_UID"), "TaskUniqueID"));
			field_1.Items.Add(new ListItem(Utils.LangValueAp(lang, "kInsertColumn_Work"), "TaskWork"));
			// The primary key starts on task ID, so an untouched dialog sorts by ID.
			field_1.SelectedValue = "TaskID";

			// An empty caption with the value "blank" stands for "no secondary key". It is
			// inserted first so index 0 selects it.
			field_2.Items.Add(new ListItem("", "blank"));
			field_2.Items.Add(new ListItem(Utils.LangValueAp(lang, "kInsertColumn_Duration"), "TaskDuration"));
			field_2.Items.Add(new ListItem(Utils.LangValueAp(lang, "kInsertColumn_Finish"), "TaskFinish"));
			field_2.Items.Add(new ListItem(Utils.LangValueAp(lang, "kInsertColumn_ID"), "TaskID"));
			field_2.Items.Add(new ListItem(Utils.LangValueAp(lang, "kInsertColumn_TaskName"), "TaskName"));
			field_2.Items.Add(new ListItem(Utils.LangValueAp(lang, "kInsertColumn_PercentComplete"), "TaskPercentComplete"));
			field_2.Items.Add(new ListItem(Utils.LangValueAp(lang, "kInsertColumn_ResourceNames"), "TaskResourceNames"));
			field_2.Items.Add(new ListItem(Utils.LangValueAp(lang, "kInsertColumn_Start"), "TaskStart"));
			field_2.Items.Add(new ListItem(Utils.LangValueAp(lang, "kInsertColumn_UID"), "TaskUniqueID"));
			field_2.Items.Add(new ListItem(Utils.LangValueAp(lang, "kInsertColumn_Work"), "TaskWork"));
			// Index 0 is the blank entry added above.
			field_2.SelectedIndex = 0;

			// Same layout as field_2: a blank choice first, then the nine fields.
			field_3.Items.Add(new ListItem("", "blank"));
			field_3.Items.Add(new ListItem(Utils.LangValueAp(lang, "kInsertColumn_Duration"), "TaskDuration"));
			field_3.Items.Add(new ListItem(Utils.LangValueAp(lang, "kInsertColumn_Finish"), "TaskFinish"));
			field_3.Items.Add(new ListItem(Utils.LangValueAp(lang, "kInsertColumn_ID"), "TaskID"));
			field_3.Items.Add(new ListItem(Utils.LangValueAp(lang, "kInsertColumn_TaskName"), "TaskName"));
			field_3.Items.Add(new ListItem(Utils.LangValueAp(lang, "kInsertColumn_PercentComplete"), "TaskPercentComplete"));
			field_3.Items.Add(new ListItem(Utils.LangValueAp(lang, "kInsertColumn_ResourceNames"), "TaskResourceNames"));
			field_3.Items.Add(new ListItem(Utils.LangValueAp(lang, "kInsertColumn_Start"), "TaskStart"));
			field_3.Items.Add(new ListItem(Utils.LangValueAp(lang, "kInsertColumn_UID"), "TaskUniqueID"));
			field_3.Items.Add(new ListItem(Utils.LangValueAp(lang, "kInsertColumn_Work"), "TaskWork"));
			field_3.SelectedIndex = 0;
		}

		#region Web Form Designer generated code
		/// <summary>
		/// InitializeComponent runs before base.OnInit, so Page_Load is attached to Load before the
		/// page's lifecycle moves past Init.
		/// </summary>
		protected override void OnInit(EventArgs e)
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
			this.Load += new System.EventHandler(this.Page_Load);

		}

		/// <summary>
		/// Casts the context profile to DefaultProfile. An unrelated profile type would make the
		/// cast throw.
		/// </summary>
		protected DefaultProfile Profile
		{
			get { return (DefaultProfile)this.Context.Profile; }
		}
		/// <summary>
		/// Gives typed access to the running application instance through the context.
		/// </summary>
		protected global::ASP.global_asax ApplicationInstance { get { return (global::ASP.global_asax)this.Context.ApplicationInstance; } }
		#endregion
	}
}

/*
 * Builds the sort dialog for resources. On each load, Page_Load first loads a language from the
 * "lng" request value. It then replaces the English caption fields with translated text and fills
 * three dropdowns with the same thirteen resource fields. In each dropdown, the item value is a
 * fixed key and the text is the translated caption. The first list starts on ResourceID. The
 * second and third lists begin with an empty entry valued "blank" and start on it, so by default
 * only one sort key is chosen.
 */
using System;
using System.Web.UI;
using Velvario.ZENBETRO.Mpp;
namespace Velvario.Web
{
	/// <summary>Summary description for Sort.</summary>
	public class SortResource : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
	{
		protected System.Web.UI.HtmlControls.HtmlForm SortTasks;
		protected System.Web.UI.WebControls.DropDownList field_1;
		protected System.Web.UI.WebControls.DropDownList field_2;
		protected System.Web.UI.WebControls.DropDownList field_3;
		/// <summary>
		/// These caption fields start as English text, and Page_Load overwrites them all with
		/// translated text before rendering. They are protected, so the page's derived markup class
		/// can read them.
		/// </summary>
		protected string m_sort = "Sort";
		protected string m_sortby = "Sort by";
		protected string m_thenby = "Then by";
		protected string m_asc = "Ascending";
		protected string m_desc = "Descending";
		protected string m_cancel = "Cancel";
		protected string m_reset = "Reset";
		protected string m_sortbtn = "Sort";
		/// <summary>
		/// Caption for the option that renumbers resources permanently; it is translated like the
		/// other captions.
		/// </summary>
		protected string m_permanently = "Permanently renumber resources";
		public Lang lang = new Lang();

		#region Web Form Designer generated code
		/// <summary>Raises the Init event.</summary>
		/// <param name="e">An EventArgs that contains the event data.</param>
		protected override void OnInit(System.EventArgs e)
		{
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			InitializeComponent();
			// InitializeComponent runs before base.OnInit, so the Load handler is attached before
			// the Load event can fire.
			base.OnInit(e);
		}
		/// <summary>
		/// Page_Load is private and is attached to Load only here, so removing this wiring stops
		/// the dialog from being filled.
		/// </summary>
		private void InitializeComponent()
		{
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		/// <summary>Handles the Load event of the Page control.</summary>
		/// <param name="sender">Source of the event.</param>
		/// <param name="e">Event that triggered the event handler.</param>
		private void Page_Load(object sender, System.EventArgs e)
		{
			//CHECKS
			string sLng = Request["lng"];
			// The HttpRequest indexer also searches cookies, so the "lng" cookie that
			// ChangeLanguage writes can supply the language when the query string and form have
			// none.
			Utils.LoadLanguage(ref lang, this, ref sLng);
			// Each caption comes from a language key, and every one of them is fetched through
			// LangValueAp.
			m_sort = Utils.LangValueAp(lang, "kFRMSort");
			m_sortby = Utils.LangValueAp(lang, "kFRMSort_SortBy");
			m_thenby = Utils.LangValueAp(lang, "kFRMSort_ThenBy");
			m_asc = Utils.LangValueAp(lang, "kFRMSort_Asc");
			m_desc = Utils.LangValueAp(lang, "kFRMSort_Desc");
			m_cancel = Utils.LangValueAp(lang, "kCancel");
			m_reset = Utils.LangValueAp(lang, "kFRMSort_Reset");
			m_sortbtn = Utils.LangValueAp(lang, "kFRMSort_Sort");
			m_permanently = Utils.LangValueAp(lang, "kFRMSort_Renumberresources");
			//show choices
			field_1.Items.Add(new System.Web.UI.WebControls.ListItem(Utils.LangValueAp(lang, "kSortColumn_ResourceAccrueAt"), "ResourceAccrueAt"));
			// Items are listed alphabetically by key. Each key is the value posted back, while the
			// translated text is only what the user sees.
			field_1.Items.Add(new System.Web.UI.WebControls.ListItem(Utils.LangValueAp(lang, "kSortColumn_ResourceCode"), "ResourceCode"));
			field_1.Items.Add(new System.Web.UI.WebControls.ListItem(Utils.LangValueAp(lang, "kSortColumn_ResourceCostPerUse"), "ResourceCostPerUse"));
			field_1.Items.Add(new System.Web.UI.WebControls.ListItem(Utils.LangValueAp(lang, "kSortColumn_ResourceGroup"), "ResourceGroup"));
			field_1.Items.Add(new System.Web.UI.WebControls.ListItem(Utils.LangValueAp(lang, "kSortColumn_ResourceID"), "ResourceID"));
			field_1.Items.Add(new System.Web.UI.WebControls.ListItem(Utils.LangValueAp(lang, "kSortColumn_ResourceInitials"), "ResourceInitials"));
			field_1.Items.Add(new System.Web.UI.WebControls.ListItem(Utils.LangValueAp(lang, "kSortColumn_ResourceMaterialLabel"), "ResourceMaterialLabel"));
			field_1.Items.Add(new System.Web.UI.WebControls.ListItem(Utils.LangValueAp(lang, "kSortColumn_ResourceMaxUnits"), "ResourceMaxUnits"));
			field_1.Items.Add(new System.Web.UI.WebControls.ListItem(Utils.LangValueAp(lang, "kSortColumn_ResourceName"), "ResourceName"));
			field_1.Items.Add(new System.Web.UI.WebControls.ListItem(Utils.LangValueAp(lang, "kSortColumn_ResourceOvertimeRate"), "ResourceOvertimeRate"));
			field_1.Items.Add(new System.Web.UI.WebControls.ListItem(Utils.LangValueAp(lang, "kSortColumn_ResourceStandardRate"), "ResourceStandardRate"));
			field_1.Items.Add(new System.Web.UI.WebControls.ListItem(Utils.LangValueAp(lang, "kSortColumn_ResourceUniqueID"), "ResourceUniqueID"));
			field_1.Items.Add(new System.Web.UI.WebControls.ListItem(Utils.LangValueAp(lang, "kSortColumn_ResourceWork"), "ResourceWork"));
			// The value set here must equal one of the keys added above, or ASP.NET rejects the
			// selection; ResourceID is the default primary key.
			field_1.SelectedValue = "ResourceID";
			// The empty first entry, valued "blank", stands for no secondary sort key. It shifts
			// every later index by one compared with field_1.
			field_2.Items.Add(new System.Web.UI.WebControls.ListItem("", "blank"));
			// The same thirteen keys follow, in the same order as field_1, so a key posted from
			// any list names the same field.
			field_2.Items.Add(new System.Web.UI.WebControls.ListItem(Utils.LangValueAp(lang, "kSortColumn_ResourceAccrueAt"), "ResourceAccrueAt"));
			field_2.Items.Add(new System.Web.UI.WebControls.ListItem(Utils.LangValueAp(lang, "kSortColumn_ResourceCode"), "ResourceCode"));
			field_2.Items.Add(new System.Web.UI.WebControls.ListItem(Utils.LangValueAp(lang, "kSortColumn_ResourceCostPerUse"), "ResourceCostPerUse"));
			field_2.Items.Add(new System.Web.UI.WebControls.ListItem(Utils.LangValueAp(lang, "kSortColumn_ResourceGroup"), "ResourceGroup"));
			field_2.Items.Add(new System.Web.UI.WebControls.ListItem(Utils.LangValueAp(lang, "kSortColumn_ResourceID"), "ResourceID"));
			field_2.Items.Add(new System.Web.UI.WebControls.ListItem(Utils.LangValueAp(lang, "kSortColumn_ResourceInitials"), "ResourceInitials"));
			field_2.Items.Add(new System.Web.UI.WebControls.ListItem(Utils.LangValueAp(lang, "kSortColumn_ResourceMaterialLabel"), "ResourceMaterialLabel"));
			field_2.Items.Add(new System.Web.UI.WebControls.ListItem(Utils.LangValueAp(lang, "kSortColumn_ResourceMaxUnits"), "ResourceMaxUnits"));
			field_2.Items.Add(new System.Web.UI.WebControls.ListItem(Utils.LangValueAp(lang, "kSortColumn_ResourceName"), "ResourceName"));
			field_2.Items.Add(new System.Web.UI.WebControls.ListItem(Utils.LangValueAp(lang, "kSortColumn_ResourceOvertimeRate"), "ResourceOvertimeRate"));
			field_2.Items.Add(new System.Web.UI.WebControls.ListItem(Utils.LangValueAp(lang, "kSortColumn_ResourceStandardRate"), "ResourceStandardRate"));
			field_2.Items.Add(new System.Web.UI.WebControls.ListItem(Utils.LangValueAp(lang, "kSortColumn_ResourceUniqueID"), "ResourceUniqueID"));
			field_2.Items.Add(new System.Web.UI.WebControls.ListItem(Utils.LangValueAp(lang, "kSortColumn_ResourceWork"), "ResourceWork"));
			// Index 0 is the "blank" entry, so by default no secondary sort key is chosen.
			field_2.SelectedIndex = 0;
			// The third list mirrors the second, starting with its own "blank" entry for no third
			// key.
			field_3.Items.Add(new System.Web.UI.WebControls.ListItem("", "blank"));
			// These entries repeat the second list's keys in the same order; a change to the field
			// set has to be made in all three lists.
			field_3.Items.Add(new System.Web.UI.WebControls.ListItem(Utils.LangValueAp(lang, "kSortColumn_ResourceAccrueAt"), "ResourceAccrueAt"));
			field_3.Items.Add(new System.Web.UI.WebControls.ListItem(Utils.LangValueAp(lang, "kSortColumn_ResourceCode"), "ResourceCode"));
			field_3.Items.Add(new System.Web.UI.WebControls.ListItem(Utils.LangValueAp(lang, "kSortColumn_ResourceCostPerUse"), "ResourceCostPerUse"));
			field_3.Items.Add(new System.Web.UI.WebControls.ListItem(Utils.LangValueAp(lang, "kSortColumn_ResourceGroup"), "ResourceGroup"));
			field_3.Items.Add(new System.Web.UI.WebControls.ListItem(Utils.LangValueAp(lang, "kSortColumn_ResourceID"), "ResourceID"));
			field_3.Items.Add(new System.Web.UI.WebControls.ListItem(Utils.LangValueAp(lang, "kSortColumn_ResourceInitials"), "ResourceInitials"));
			field_3.Items.Add(new System.Web.UI.WebControls.ListItem(Utils.LangValueAp(lang, "kSortColumn_ResourceMaterialLabel"), "ResourceMaterialLabel"));
			field_3.Items.Add(new System.Web.UI.WebControls.ListItem(Utils.LangValueAp(lang, "kSortColumn_ResourceMaxUnits"), "ResourceMaxUnits"));
			field_3.Items.Add(new System.Web.UI.WebControls.ListItem(Utils.LangValueAp(lang, "kSortColumn_ResourceName"), "ResourceName"));
			field_3.Items.Add(new System.Web.UI.WebControls.ListItem(Utils.LangValueAp(lang, "kSortColumn_ResourceOvertimeRate"), "ResourceOvertimeRate"));
			field_3.Items.Add(new System.Web.UI.WebControls.ListItem(Utils.LangValueAp(lang, "kSortColumn_ResourceStandardRate"), "ResourceStandardRate"));
			field_3.Items.Add(new System.Web.UI.WebControls.ListItem(Utils.LangValueAp(lang, "kSortColumn_ResourceUniqueID"), "ResourceUniqueID"));
			field_3.Items.Add(new System.Web.UI.WebControls.ListItem(Utils.LangValueAp(lang, "kSortColumn_ResourceWork"), "ResourceWork"));
			// Like the second list, the third starts on "blank", so a default sort uses only the
			// key chosen in field_1.
			field_3.SelectedIndex = 0;
		}
	}
}

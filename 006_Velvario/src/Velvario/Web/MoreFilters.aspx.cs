/*
 * Shows a popup list of the task or resource filters of the project file named in the query
 * string. On Apply or Highlight it stores the chosen filter into the active view and emits script
 * that posts the opener back or first prompts for filter values. Page_Load opens the file on every
 * request and rebuilds both name lists with ConstructList. Only on first load does it bind the
 * list that matches the view's item type and preselect the current filter. The radio handlers
 * rebind the list and enable the action buttons only when the chosen kind matches the view's item
 * type.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Velvario.ZENBETRO.Mpp;

namespace Velvario.Web
{
	public class MoreFilters : System.Web.UI.Page, IRequiresSessionState
	{
		protected string Title;
		private MPPFile mpp;
		private ClassType classType;
		private Lang lang;
		private ViewData CView;
		private ArrayList TaskFiltersNames;
		private ArrayList ResourceFiltersNames;

		protected System.Web.UI.WebControls.Label labelFilter;
		protected System.Web.UI.WebControls.RadioButton radioButtonTask;
		protected System.Web.UI.WebControls.RadioButton radioButtonResource;
		protected System.Web.UI.WebControls.ListBox listBoxFilters;
		protected System.Web.UI.WebControls.Button buttonHighlight;
		protected System.Web.UI.WebControls.Button buttonApply;
		protected System.Web.UI.WebControls.Button buttonCancel;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		protected string mppfile = "";
		protected string mError = "";

        protected System.Web.Profile.DefaultProfile Profile {
            get { return Context.Profile as System.Web.Profile.DefaultProfile; }
        }

        protected new ASP.global_asax ApplicationInstance {
            get { return Context.ApplicationInstance as ASP.global_asax; }
        }			

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Cancel closes the popup in the browser without a postback.
			buttonCancel.Attributes.Add("onclick", "window.close();");

			// A negative expiry marks the response as already expired, so the browser fetches the
			// popup again instead of reusing a cached copy.
			Response.Expires = -1;

			// This query value is overwritten by the out parameter of OpenMppFile on the next
			// line.
			this.mppfile = Request.QueryString["mppfile"];
			
			this.mpp = Utils.OpenMppFile(this, ref mError, true, true, out this.mppfile);
			
			CView = this.mpp.ActiveViewData;
			lang = new Lang();

			Utils.LoadLanguage(ref lang, this);

			classType = CView.ItemsType;

			TaskFiltersNames = new ArrayList();
			ResourceFiltersNames = new ArrayList();
			// Both lists live only in fields, so they are rebuilt on postbacks too, before the
			// event handlers that read them run.
			ConstructList();

			if (!Page.IsPostBack)
			{
				listBoxFilters.DataSource = classType == ClassType.TASK ? TaskFiltersNames : ResourceFiltersNames;
				listBoxFilters.DataBind();
				radioButtonResource.Checked = classType == ClassType.RESOURCE;
				radioButtonTask.Checked = classType == ClassType.TASK;
				listBoxFilters.SelectedValue = CView.Filter.Name;

				SetLanguage();
			}
		}

		protected override void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}

		private void InitializeComponent()
		{
		}

		/// <summary>
		/// Both button handlers match only filters of classType, so Apply and Highlight are
		/// disabled while the other kind's list is shown.
		/// </summary>
		protected void radioButtonTask_CheckedChanged(object sender, System.EventArgs e)
		{
			if (radioButtonTask.Checked)
			{
				buttonApply.Enabled = (classType == ClassType.TASK);
				buttonHighlight.Enabled = (classType == ClassType.TASK);
				listBoxFilters.DataSource = TaskFiltersNames;
				listBoxFilters.DataBind();
				if (TaskFiltersNames.Count > 0)
				{
					// Selecting index 0 puts the "all" filter first when ConstructList found one,
					// and leaves the buttons something to act on.
					listBoxFilters.SelectedIndex = 0;
				}
			}
		}

		protected void radioButtonResource_CheckedChanged(object sender, System.EventArgs e)
		{
			if (radioButtonResource.Checked)
			{
				buttonApply.Enabled = (classType == ClassType.RESOURCE);
				buttonHighlight.Enabled = (classType == ClassType.RESOURCE);
				listBoxFilters.DataSource = ResourceFiltersNames;
				listBoxFilters.DataBind();
				if (ResourceFiltersNames.Count > 0)
				{
					listBoxFilters.SelectedIndex = 0;
				}
			}
		}

		/// <summary>
		/// If no filter matches, the view is left unchanged, but _Submit still runs.
		/// </summary>
		protected void buttonHighlight_Click(object sender, System.EventArgs e)
		{
			Filter filter = null;
			foreach (Filter f in mpp.Filters)
			{
				if (f.Type == classType && f.Name == listBoxFilters.SelectedValue)
				{
					filter = f;
					break;
				}
			}
            if (filter != null)
            {
                // A filter that asks for values sets only NewFilter and NewHighlight and leaves
                // the active Filter as it is; the script then calls _Prompt.
                if (!filter.RequestValues)
                {
                    CView.Filter = filter;
                    CView.FilterName = filter.Name;
                    CView.Highlight = true;
                }
                CView.NewFilter = filter;
                CView.NewHighlight = true;
            }

			// The client script posts back the opener page, so the view is redrawn with the new
			// filter; an interactive filter first asks for its values (_Prompt).
			this.Page.RegisterStartupScript("Postback", "<SCRIPT LANGUAGE=\"JavaScript\">" + (filter != null && filter.RequestValues ? "_Prompt();" : "_Submit();") + "</Script>");
		}

		/// <summary>
		/// Works the same as Highlight, but the highlight flag comes from CView.HighlightFilter
		/// instead of being forced to true.
		/// </summary>
		protected void buttonApply_Click(object sender, System.EventArgs e)
		{
			Filter filter = null;
			foreach (Filter f in mpp.Filters)
			{
				if (f.Type == classType && f.Name == listBoxFilters.SelectedValue)
				{
					filter = f;
					break;
				}
			}
            if (filter != null)
            {
                if (!filter.RequestValues)
                {
                    CView.Filter = filter;
                    CView.FilterName = filter.Name;
                    CView.Highlight = CView.HighlightFilter;
                }
                CView.NewFilter = filter;
                CView.NewHighlight = CView.HighlightFilter;
            }

			this.Page.RegisterStartupScript("Postback", "<SCRIPT LANGUAGE=\"JavaScript\">" + (filter != null && filter.RequestValues ? "_Prompt();" : "_Submit();") + "</Script>");
		}

		/// <summary>
		/// Groups non-empty filter names by type, sorts each group with NamesComparer and puts that
		/// group's "all" filter (one with no rows) first.
		/// </summary>
		private void ConstructList()
		{
			// This detaches the list box from the lists before they are emptied.
			listBoxFilters.DataSource = null;
			TaskFiltersNames.Clear();
			ResourceFiltersNames.Clear();

			Filter allTaskFilter = null, allResourceFilter = null;

			foreach (Filter filter in mpp.Filters)
			{
				if (filter.Name != null && filter.Name != String.Empty)
				{
					if (filter.Type == ClassType.RESOURCE)
					{
						ResourceFiltersNames.Add(filter.Name);
						if (filter.Rows.Count == 0)
						{
							// Among row-less filters, the last one with a non-negative ID wins,
							// and otherwise the first one with a negative ID. Example: X (ID -1)
							// and then Y (ID 3) gives Y; Y (ID 3) and then Z (ID -2) keeps Y.
							if (filter.ID >= 0)
								allResourceFilter = filter;
							else if (allResourceFilter == null)
								allResourceFilter = filter;
						}
					}
					else
					{
						TaskFiltersNames.Add(filter.Name);
						if (filter.Rows.Count == 0)
						{
							if (filter.ID >= 0)
								allTaskFilter = filter;
							else if (allTaskFilter == null)
								allTaskFilter = filter;
						}
					}
				}
			}

			// The "all" name is taken out before sorting and inserted again at index 0, so it
			// stays at the top whatever order NamesComparer gives.
			if (allTaskFilter != null)
				TaskFiltersNames.Remove(allTaskFilter.Name);
			if (allResourceFilter != null)
				ResourceFiltersNames.Remove(allResourceFilter.Name);

			TaskFiltersNames.Sort(new NamesComparer());
			ResourceFiltersNames.Sort(new NamesComparer());
			if (allTaskFilter != null)
				TaskFiltersNames.Insert(0, allTaskFilter.Name);
			if (allResourceFilter != null)
				ResourceFiltersNames.Insert(0, allResourceFilter.Name);
		}

		/// <summary>
		/// Runs only on first load; on postbacks the control texts come back from view state.
		/// </summary>
		private void SetLanguage()
		{
			Title = Utils.LangValueAp(lang, "kFRMMoreFilters");
			labelFilter.Text = Utils.LangValueAp(lang, "kFRMFilter");
			radioButtonTask.Text = Utils.LangValueAp(lang, "kFRMTableMore_Task");
			radioButtonResource.Text = Utils.LangValueAp(lang, "kFRMTableMore_Resource");
			buttonApply.Text = Utils.LangValueAp(lang, "kApply");
			buttonCancel.Text = Utils.LangValueAp(lang, "kCancel");
			buttonHighlight.Text = Utils.LangValueAp(lang, "kFRMMoreFilters_Highlight");
		}
	}
}

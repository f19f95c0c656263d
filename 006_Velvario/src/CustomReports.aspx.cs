/*
 * Builds the custom reports page by opening the project file named in the query string, then
 * filling a report list, a resource dropdown and three date text boxes. The opened project
 * supplies both the language used for report names and the resource list, so nothing is filled
 * until that open succeeds. Any exception is passed to the shared error handler, which leaves
 * controls filled only as far as the failing step.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Velvario.ZENBETRO.Mpp;
using Velvario.Web;
using Velvario.Web.HReports;

public class CustomReports : System.Web.UI.Page
{
	#region Declarations

	protected MPPFile mpp;
	protected string mppfile = "";
	protected string txtProject = "";
	protected string mError = "";
	protected Lang lang = new Lang();
	protected ListBox lstReports;
	protected DropDownList ddlResources;
	protected System.Web.UI.HtmlControls.HtmlInputText txtStartAfter;
	protected System.Web.UI.HtmlControls.HtmlInputText txtStartBefore;
	protected System.Web.UI.HtmlControls.HtmlInputText txtStartBy;
	protected System.Web.UI.HtmlControls.HtmlForm frmCustomReports;
	#endregion

	protected void Page_Load(object sender, System.EventArgs e)
	{
		try
		{
			// Get the MPP file location.
			this.mppfile = Request.QueryString["mppfile"];

			// UrlEncode the project file path to prevent # from truncating it.
			this.txtProject = HttpUtility.UrlEncode(this.mppfile);

			// Get the mpp object.
			this.mpp = Utils.OpenMppFile(this, ref this.mError, false, false, out this.mppfile);
			// Replacing the default Lang with the project's one makes the report names below come
			// out in the project's language.
			this.lang = this.mpp.Lang;

			// Load the reports. 
			System.Collections.Hashtable report_names = HReports.GetReportNames(lang);
			foreach (int key in report_names.Keys)
			{
				ListItem li = new ListItem();
				li.Text = report_names[key].ToString();
				// The item value is the URL-encoded name, so the page posts or passes an encoded
				// name rather than the display text.
				li.Value = HttpUtility.UrlEncode(report_names[key].ToString());
				// Inserting at index 0 puts each item ahead of the previous ones, reversing the
				// Hashtable's enumeration order, which is itself unspecified.
				lstReports.Items.Insert(0,li);
			}
			lstReports.SelectedIndex = 0;

			// Populate the dropdowns.
			lstReports.Attributes.Add("ondblclick", "printpreview(true);");

			foreach ( Resource res in this.mpp.AllResources )
			{
				// Null entries in AllResources are skipped so only named resources reach the
				// dropdown.
				if ( res != null )
				{
					ddlResources.Items.Add(res.Name);
				}
			}
			if ( this.ddlResources.Items.Count > 0 )
			{
				this.ddlResources.SelectedIndex = 0;
			}

			// Populate the datepickers.
			this.txtStartAfter.Value = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
			this.txtStartBefore.Value = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
			this.txtStartBy.Value = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
		}
		catch (Exception ex)
		{
			Utils.ErrorHandler("CustomReports", "Page_Load", ex);
		}
	}
}

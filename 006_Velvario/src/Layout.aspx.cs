/*
 * Lets the user edit the Gantt chart layout of an open project: bar height, date format, link
 * style and the rollup, round-bar and split options. Page_Load opens the project through
 * Utils.OpenMppFile and picks the view to edit. On the first request only, it fills the labels and
 * controls from that view's GLayout. On OK, SaveValues writes the controls back into the same
 * GLayout. A startup script then tells the opening window to refresh and closes this popup.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Velvario.Web;
using Velvario.ZENBETRO.Mpp;

public class Layout : System.Web.UI.Page
{
	/// <summary>
	/// Plain strings rather than controls; SetLanguage fills them with localized text on the first
	/// request only.
	/// </summary>
	protected string lblTitle = "";
	protected string lblLinks = "";
	protected string lblBars = "";
	protected string mError = "";
	protected MPPFile mpp;
	protected Lang lang;
	protected string mppfile = "";
	protected ViewData view;

	protected System.Web.UI.WebControls.RadioButtonList rblLinks;
	protected System.Web.UI.WebControls.Label lblDateFormat;
	protected System.Web.UI.WebControls.DropDownList ddlDateFormat;
	protected System.Web.UI.WebControls.Label lblBarHeight;
	protected System.Web.UI.WebControls.DropDownList ddlBarHeight;
	protected System.Web.UI.WebControls.CheckBox chkAllwaysRollup;
	protected System.Web.UI.WebControls.CheckBox chkHideRollup;
	protected System.Web.UI.WebControls.CheckBox chkRoundBars;
	protected System.Web.UI.WebControls.CheckBox chkShowSplits;
	protected System.Web.UI.WebControls.Button btnOk;
	protected System.Web.UI.HtmlControls.HtmlForm frmLayout;

	protected void Page_Load(object sender, System.EventArgs e)
	{
		mppfile = Request.QueryString["mppfile"];
		// The mppfile value just read from the query string is overwritten by the out parameter of
		// OpenMppFile.
		this.mpp = Utils.OpenMppFile(this, ref mError, false, false, out mppfile);
		this.lang = this.mpp.Lang;
		// If the active view is not a Gantt chart, the Gantt view is looked up by its localized
		// name; LoadValues and SaveValues do nothing if view ends up null.
		if (mpp.ActiveViewData.ScreenType == ScreenTypes.GANTT_CHART)
		{
			this.view = mpp.ActiveViewData;
		}
		else
		{
			this.view = mpp.Views[lang.ValueForKey("kView_Gantt_Chart")];
		}
		// Added on every request, postbacks included, so the client-side rollup handler stays
		// wired.
		chkAllwaysRollup.Attributes.Add("onclick", "chkAllwaysRollupClick();");
		// Page_Load runs before btnOK_Click, so reloading values on a postback would overwrite the
		// user's choices before SaveValues reads them.
		if (!IsPostBack)
		{

			SetLanguage();
			LoadValues();}
	}

	private void LoadValues()
	{
		if (this.view == null) return;
		rblLinks.SelectedValue = ((int)this.view.GLayout.LinkType).ToString();
		int i = 0;
		int Id = this.view.GLayout.DateFormatType;
		ddlDateFormat.Items.Clear();
		// Each entry shows a sample date in one format, in OrderList order; i tracks the position,
		// so with ids 5, 2, 9 and a current DateFormatType of 2, index 1 is selected. If no id
		// matches, no explicit selection is made.
		foreach (int id in mpp.OptionsViewDate.OrderList.Values)
		{
			ddlDateFormat.Items.Add(mpp.OptionsViewDate.GetDate(mpp.OptionsViewDate.DateTemplate, id, mpp));
			if (id == Id) ddlDateFormat.SelectedIndex = i;
			i++;
		}
		ddlBarHeight.Items.Clear();
		for (int j = 0; j < ViewData.BarHeightList.GetLength(0); j++)
		{
			ddlBarHeight.Items.Add(ViewData.BarHeightList[j].ToString());
			if (ViewData.BarHeightList[j] == this.view.GLayout.BarHeight) ddlBarHeight.SelectedIndex = j;
		}
		chkAllwaysRollup.Checked = this.view.GLayout.AllwaysRollup;
		chkHideRollup.Checked = this.view.GLayout.HideRollup;
		chkRoundBars.Checked = this.view.GLayout.RoundBars;
		chkShowSplits.Checked = this.view.GLayout.ShowSplit;
		// The browser does not post a disabled input.
		if (!chkAllwaysRollup.Checked)
		{
			chkHideRollup.InputAttributes.Add("disabled", "disabled");
		}
	}

	private void SetLanguage()
	{
		if (lang != null)
		{
			lblTitle = lang.ValueForKey("kFRMLayout");
			lblLinks = lang.ValueForKey("kFRMLayout_Links");
			lblBars = lang.ValueForKey("kFRMLayout_Bars");
			lblDateFormat.Text = lang.ValueForKey("kFRMLayout_DateFormat");
			lblBarHeight.Text = lang.ValueForKey("kFRMLayout_BarHeight");
			chkAllwaysRollup.Text = lang.ValueForKey("kFRMLayout_AllwaysRollup");
			chkHideRollup.Text = lang.ValueForKey("kFRMLayout_HideRollup");
			chkRoundBars.Text = lang.ValueForKey("kFRMLayout_RoundBars");
			chkShowSplits.Text = lang.ValueForKey("kFRMLayout_ShowSplits");
			btnOk.Text = lang.ValueForKey("kOK");
		}
	}

	/// <summary>
	/// Saves the layout, then registers the "CloseWindow" script only once: it calls RefreshView on
	/// the opener and closes the popup.
	/// </summary>
	protected void btnOK_Click(object sender, System.EventArgs e)
	{
		SaveValues();
		if (!ClientScript.IsStartupScriptRegistered("CloseWindow"))
		{
			ClientScript.RegisterStartupScript(this.ClientScript.GetType(), "CloseWindow", "<script language='javascript'>var op = window.opener;op.RefreshView();window.close();</script>");
		}
	}

	private void SaveValues()
	{
		if (this.view == null) return;
		// The radio values hold the link type's integer code, narrowed to byte before the enum
		// cast; a non-numeric value would make int.Parse throw.
		this.view.GLayout.LinkType = (LinkTypeEnum)(byte)int.Parse(rblLinks.SelectedValue);
		// GetID turns the list position back into a format id, the reverse of the OrderList walk
		// in LoadValues.
		this.view.GLayout.DateFormatType = mpp.OptionsViewDate.GetID(ddlDateFormat.SelectedIndex);
		this.view.GLayout.BarHeight = ddlBarHeight.SelectedIndex;
		this.view.GLayout.AllwaysRollup = chkAllwaysRollup.Checked;
		this.view.GLayout.HideRollup = chkHideRollup.Checked;
		this.view.GLayout.RoundBars = chkRoundBars.Checked;
		this.view.GLayout.ShowSplit = chkShowSplits.Checked;
	}

}

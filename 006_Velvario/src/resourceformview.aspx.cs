/*
 * Shows one resource at a time from a project file's view as a form, with Previous and Next
 * buttons stepping through that view's resource list. Page_Load opens the file and picks the view.
 * For a lower pane it uses the session copy or looks the view up by name; otherwise it uses the
 * file's active view. The zero-based position is kept in ViewState between postbacks. The click
 * handlers change it, enable or disable the buttons, then call FillPanels, which fills the top
 * fields and hands the same resource to the bottom panel control.
 */
using System;

using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Velvario.ZENBETRO.Mpp;
using System.Web.SessionState;
using System.Web.Profile;

public partial class Views_resourceformview : Velvario.Web.ScreenView,System.Web.SessionState.IRequiresSessionState
{
    protected MPPFile mpp;
    protected Lang lang;
    private ViewData CView;
    /// <summary>
    /// Position in CView.AllResources. As a plain field it is lost between requests, so Page_Load
    /// restores it from ViewState before any click handler runs.
    /// </summary>
    private int CurrentResourceIndex;
    protected Resource SelectedResource;
    protected string mppfile = "", viewname = "", mError = "";

    protected void Page_Load(object sender, EventArgs e)
    {
       
        try
        {
            // An expiry of -1 minutes marks the response as already expired, so each visit fetches
            // a fresh form.
            Response.Expires = -1;
            mppfile = Request.QueryString["mppfile"];
            viewname = Request.QueryString["ViewName"];
            // The out argument replaces the mppfile value just read from the query string.
            mpp = Velvario.Web.Utils.OpenMppFile(this, ref mError, true, true, out mppfile);
            // For the lower pane, a view stored in session takes precedence over looking up
            // ViewName in the file.
            if (Request.QueryString["ViewType"] != null && Request.QueryString["ViewType"] == "lower")
            {
                if (Session["LowerView"] != null)
                {
                    CView = (ViewData)Session["LowerView"];
                }
                else
                {
                    CView = mpp.Views[viewname];
                }
            }
            else
            {
                CView = mpp.ActiveViewData;
            }
            lang = mpp.Lang;
            if (!Page.IsPostBack)
            {
                CurrentResourceIndex = 0;
                ViewState["CurrentResourceIndex"] = CurrentResourceIndex;
                btnPrevious.Enabled = false;
                // With one resource, 0 >= 0 disables Next. With none, 0 >= -1 disables it too.
                if (CurrentResourceIndex >= CView.AllResources.Count - 1)
                {
                    btnNext.Enabled = false;
                }
                SetLanguage();
                FillPanels();
            }
            else
            {
                // Only the index is restored on postback. The panels are refilled by the click
                // handler that follows.
                CurrentResourceIndex = (int)ViewState["CurrentResourceIndex"];
            }
        }
        catch (Exception ex)
        {
            // Any exception during loading is passed to ErrorHandler, and its returned text is
            // kept in mError instead of propagating.
            mError = Velvario.Web.Utils.ErrorHandler("Resource Name Form View", "Page_Load", ex);
        }
    }
    private void FillPanels()
    {
        Resource CurrentResource = null;
        // An out-of-range index, such as 3 with three resources, leaves SelectedResource null and
        // the panels unchanged.
        if (CurrentResourceIndex >= 0 && CurrentResourceIndex < CView.AllResources.Count)
        {
            CurrentResource = (Resource)CView.AllResources[CurrentResourceIndex];
        }
        SelectedResource = CurrentResource;
        if (CurrentResource == null)
        {
            return;
        }
        FillTopPanel(CurrentResource);
        FillBottomPanel(CurrentResource);
    }
    private void FillBottomPanel(Resource CurrentResource)
    {
        pnlBottomPanel.FillBottomPanel(CurrentResource);
    }
    private void FillTopPanel(Resource CurrentResource)
    {
        txtResourceName.Text = CurrentResource.Name;
        txtInitials.Text = CurrentResource.Initials;
        // Null values show as empty text. The two rates are formatted with the file's Lang.
        txtMaxUnits.Text = CurrentResource.MaxUnits != null ? CurrentResource.MaxUnits.ToString() : "";
        txtBaseCal.Text = CurrentResource.ResourceCalendar != null ? CurrentResource.ResourceCalendar.BaseCalendarName : "";
        txtGroup.Text = CurrentResource.Group;
        txtCode.Text = CurrentResource.Code;
        txtStdRate.Text = CurrentResource.StandardRate != null ? CurrentResource.StandardRate.ToString(CurrentResource.ParentFile.Lang) : "";
        txtOvtRate.Text = CurrentResource.OvertimeRate != null ? CurrentResource.OvertimeRate.ToString(CurrentResource.ParentFile.Lang) : "";
        txtPerUse.Text = CurrentResource.CostPerUse != null ? CurrentResource.CostPerUse.ToString() : "";
        txtAccrueAt.Text = CurrentResource.AccrueAt != null ? CurrentResource.AccrueAt.ToString() : "";
    }
    public override void SetCustomCapabilities()
    {
        // Print, print preview and page setup are switched off for this form.
        Capabilities.CanPrintPreview = false;
        Capabilities.CanPrint = false;
        Capabilities.CanPageSetup = false;
    }
    public override ScreenTypes AssociatedScreenType
    {
        get
        {
            return ScreenTypes.RESOURCE_FORM;
        }
    }
    private void SetLanguage()
    {
        // Without a Lang, the labels and buttons keep their markup text.
        if (lang == null)
        {
            return;
        }
        lblResourceName.Text = lang.ValueForKey("kFRMFormViews_Controls_ResourceName");
        lblInitials.Text = lang.ValueForKey("kFRMFormViews_Controls_Initials");
        lblMaxUnits.Text = lang.ValueForKey("kFRMFormViews_Controls_MaxUnits");
        grbCosts.InnerText = lang.ValueForKey("kFRMFormViews_Controls_Costs");
        lblStdRate.Text = lang.ValueForKey("kFRMFormViews_Controls_StdRate");
        lblOvtRate.Text = lang.ValueForKey("kFRMFormViews_Controls_OvtRate");
        lblPerUse.Text = lang.ValueForKey("kFRMFormViews_Controls_PerUse");
        lblAccrueAt.Text = lang.ValueForKey("kFRMFormViews_Controls_AccrueAt");
        lblBaseCal.Text = lang.ValueForKey("kFRMFormViews_Controls_BaseCal");
        lblGroup.Text = lang.ValueForKey("kFRMFormViews_Controls_Group");
        lblCode.Text = lang.ValueForKey("kFRMFormViews_Controls_Code");
        btnNext.Text = lang.ValueForKey("kFRMFormViews_Controls_Next");
        btnPrevious.Text = lang.ValueForKey("kFRMFormViews_Controls_Previous");
        pnlBottomPanel.SetLanguage(lang);
    }
    protected void btnPrevious_Click(object sender, EventArgs e)
    {
        CurrentResourceIndex--;
        ViewState["CurrentResourceIndex"] = CurrentResourceIndex;
        // Example: with three resources, going from index 2 to 1 keeps Previous enabled, and since
        // 1 < 2 Next is re-enabled.
        if (CurrentResourceIndex == 0)
        {
            btnPrevious.Enabled = false;
        }
        if (CurrentResourceIndex < CView.AllResources.Count-1 && !btnNext.Enabled)
        {
            btnNext.Enabled = true;
        }
        FillPanels();
    }
    protected void btnNext_Click(object sender, EventArgs e)
    {
        // Example: with three resources, going from index 1 to 2 enables Previous, and 2 >= 2
        // disables Next at the last resource.
        CurrentResourceIndex++;
        ViewState["CurrentResourceIndex"] = CurrentResourceIndex;
        if (CurrentResourceIndex > 0 && !btnPrevious.Enabled)
        {
            btnPrevious.Enabled = true;
        }
        if (CurrentResourceIndex >= CView.AllResources.Count - 1)
        {
            btnNext.Enabled = false;
        }
        FillPanels();
    }
}

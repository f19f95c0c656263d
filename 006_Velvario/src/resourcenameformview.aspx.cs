/*
 * Shows the resources of a project view one at a time, with Previous and Next buttons stepping
 * through them. Page_Load opens the project file and picks the view. On the first request it
 * starts at index 0, labels the controls and fills both panels. On a postback it only restores the
 * index from ViewState, and the click handlers then move the index and refill the panels.
 * FillPanels looks up the resource at the current index and passes it to the name text box and to
 * the bottom panel control.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Security;
using System.Web.UI.Adapters;
using System.Data.SqlClient;
using System.Web.Configuration;
using System.Web.Profile;
using Velvario.ZENBETRO.Mpp;
using Velvario.Web;

public class Views_resourcenameformview : ScreenView
{
    protected MPPFile mpp;
    protected Lang lang;
    protected Label lblResourceName;
    protected TextBox txtResourceName;
    protected Button btnPrevious;
    protected Button btnNext;
    protected Panel pnlTopPanel;
    protected Utils_ResourceFormBottomPanel pnlBottomPanel;
    protected HtmlForm frmResourceNameFormView;

    protected string mppfile = "";
    protected string viewname = "";
    /// <summary>
    /// Holds the failure text that OpenMppFile writes through its ref parameter, or that the catch
    /// in Page_Load writes.
    /// </summary>
    protected string mError = "";

    protected DefaultProfile Profile
    {
        get
        {
            return (DefaultProfile)Context.Profile;
        }

    }

    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)Context.ApplicationInstance;
        }

    }
	protected void Page_Load(object sender, System.EventArgs e)		
    {
        try
        {
            // A value of -1 makes the response already expired, so the browser asks for the page
            // again instead of showing a cached copy.
            Response.Expires = -1;
            mppfile = Request.QueryString["mppfile"];
            viewname = Request.QueryString["ViewName"];

            // The out argument overwrites the mppfile value that was just read from the query
            // string.
            mpp = Utils.OpenMppFile(this, ref mError, true, true, out mppfile);

            // A "lower" view uses the view data stored in session under "LowerView" and falls back
            // to looking up the ViewName query value. Any other or missing ViewType uses the
            // file's active view.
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
                // With one resource, 0 >= 0 disables Next. With none, 0 >= -1 also disables it, so
                // neither button is usable.
                if (CurrentResourceIndex >= CView.AllResources.Count - 1)
                    btnNext.Enabled = false;

                SetLanguage();
                FillPanels();
            }
            else
            {
                // The index is restored here before the click handlers run. Page_Load does not
                // refill the panels on a postback; the handler that runs does.
                CurrentResourceIndex = (int)ViewState["CurrentResourceIndex"];
            }
        }
        catch (Exception ex)
        {
            // Exceptions are turned into text in mError instead of propagating, so the page still
            // renders.
            mError = Utils.ErrorHandler("Resource Name Form View", "Page_Load", ex);
        }
    }


    protected Resource SelectedResource;
    /// <summary>
    /// Zero-based position in CView.AllResources. It is kept in ViewState under the same name
    /// because fields are rebuilt on every request.
    /// </summary>
    private int CurrentResourceIndex;
    private ViewData CView;



    private void FillPanels()
    {
        Resource res = null;
        // An index outside the list, or an empty list, leaves SelectedResource null and skips
        // filling, so the controls keep their earlier contents.
        if (CurrentResourceIndex >= 0 && CurrentResourceIndex < CView.AllResources.Count)
        {
            res = (Resource)CView.AllResources[CurrentResourceIndex];
        }

        SelectedResource = res;

        if (res == null)
            return;

        FillTopPanel(res);
        FillBottomPanel(res);
    }

    private void FillBottomPanel(Resource CurrentResource)
    {
        pnlBottomPanel.FillBottomPanel(CurrentResource);
    }

    private void FillTopPanel(Resource CurrentResource)
    {
        txtResourceName.Text = CurrentResource.Name;
    }

    public override void SetCustomCapabilities()
    {
        // This screen offers no print preview, printing or page setup.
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
        if (lang == null)
            return;

        lblResourceName.Text = lang.ValueForKey("kFRMFormViews_Controls_ResourceName");

        btnNext.Text = lang.ValueForKey("kFRMFormViews_Controls_Next");
        btnPrevious.Text = lang.ValueForKey("kFRMFormViews_Controls_Previous");

        pnlBottomPanel.SetLanguage(lang);
    }

    protected void btnPrevious_Click(object sender, EventArgs e)
    {
        CurrentResourceIndex--;
        ViewState["CurrentResourceIndex"] = CurrentResourceIndex;

        // With 3 resources, stepping back from 1 to 0 disables Previous. Stepping from 2 to 1
        // gives 1 < 2, which re-enables Next.
        if (CurrentResourceIndex == 0)
            btnPrevious.Enabled = false;

        if (CurrentResourceIndex < CView.AllResources.Count - 1)
            if (!btnNext.Enabled)
                btnNext.Enabled = true;
        FillPanels();

    }

    protected void btnNext_Click(object sender, EventArgs e)
    {
        CurrentResourceIndex++;
        ViewState["CurrentResourceIndex"] = CurrentResourceIndex;

        // With 3 resources, stepping from 1 to 2 enables Previous, and 2 >= 2 disables Next
        // because 2 is the last index.
        if (CurrentResourceIndex > 0)
            if (!btnPrevious.Enabled)
                btnPrevious.Enabled = true;

        if (CurrentResourceIndex >= CView.AllResources.Count - 1)
            btnNext.Enabled = false;

        FillPanels();

    }
}

/*
 * Shows the tasks of a project view one at a time in a form, with Previous and Next buttons
 * stepping through them. Page_Load opens the project file and picks the view. On the first request
 * it starts at index 0, sets the localized labels and fills both panels. On a postback it only
 * restores the index from ViewState, and the click handlers then move the index and refill.
 * FillPanels looks up the task at the current index, writes its name, duration, effort-driven
 * flag, start, finish, type and percent complete into the top panel, and passes the task to the
 * bottom panel control.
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

public class Views_taskformview : ScreenView
{
    protected Label lblTaskName;
    protected TextBox txtTaskName;
    protected Label lblDuration;
    protected TextBox txtDuration;
    protected CheckBox chkEffortDriven;
    protected Button btnPrevious;
    protected Button btnNext;
    protected Label lblStart;
    protected DropDownList cmbStart;
    protected Label lblFinish;
    protected DropDownList cmbFinish;
    protected Label lblTaskType;
    protected DropDownList cmbTaskType;
    protected Label lblPercentComplete;
    protected TextBox txtPercentComplete;
    protected Panel pnlTopPanel;
    protected Utils_TaskFormBottomPanel pnlBottomPanel;
    protected HtmlForm frmTaskFormView;
    protected MPPFile mpp;
    protected Lang lang;

    protected string mppfile = "";
    protected string viewname = "";
    /// <summary>
    /// Receives the failure text from OpenMppFile, through its ref parameter, or from the catch in
    /// Page_Load.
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
            // A value of -1 marks the response as already expired, so a cached copy is not reused.
            Response.Expires = -1;
            mppfile = Request.QueryString["mppfile"];
            viewname = Request.QueryString["ViewName"];

            // The out argument replaces the mppfile value that was read from the query string on
            // the line above.
            mpp = Utils.OpenMppFile(this, ref mError, true, true, out mppfile);

            // A "lower" view prefers the view data in session under "LowerView", then the view
            // named by the ViewName query value. Otherwise the file's active view is used.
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
                CurrentTaskIndex = 0;
                ViewState["CurrentTaskIndex"] = CurrentTaskIndex;

                btnPrevious.Enabled = false;
                // Next is disabled when index 0 is already the last task (one task, 0 >= 0) or
                // when there are no tasks (0 >= -1).
                if (CurrentTaskIndex >= CView.AllTasks.Count - 1)
                    btnNext.Enabled = false;

                SetLanguage();
                FillPanels();
            }
            else
            {
                // Restored before the click handlers run. Page_Load leaves refilling to the
                // handler, so a postback from any other control does not refresh the panels here.
                CurrentTaskIndex = (int)ViewState["CurrentTaskIndex"];
            }
        }
        catch (Exception ex)
        {
            // The error is recorded as text in mError rather than rethrown, so the page still
            // renders.
            mError = Utils.ErrorHandler("Task Form View", "Page_Load", ex);
        }
    }
    /// <summary>
    /// Zero-based position in CView.AllTasks. It is kept in ViewState because page fields do not
    /// survive between requests.
    /// </summary>
    private int CurrentTaskIndex;
    private ViewData CView;
    protected Task SelectedTask;



    private void FillPanels()
    {
        Task tsk = null;
        // An out-of-range index, including any index when the list is empty, leaves SelectedTask
        // null and returns without touching the controls.
        if (CurrentTaskIndex >= 0 && CurrentTaskIndex < CView.AllTasks.Count)
        {
            tsk = (Task)CView.AllTasks[CurrentTaskIndex];
        }

        SelectedTask = tsk;

        if (tsk == null)
            return;

        FillTopPanel(tsk);
        FillBottomPanel(tsk);
    }

    private void FillBottomPanel(Task CurrentTask)
    {
        pnlBottomPanel.FillBottomPanel(CurrentTask);
    }

    private void FillTopPanel(Task CurrentTask)
    {
        txtTaskName.Text = CurrentTask.Name;
        // Duration, start, finish, type and percent complete each show an empty string when the
        // task's value is null.
        txtDuration.Text = CurrentTask.Duration != null ? CurrentTask.Duration.ToString(lang) : "";
        // Reset first so that moving from an effort-driven task to one that is not clears the box.
        chkEffortDriven.Checked = false;
        // Effort driven is checked only when the localized field text equals the language's yes
        // exactly; any other text leaves it unchecked.
        if (CurrentTask.GetTaskFieldText(TaskFieldConstants.EffortDriven, CurrentTask.ParentFile.OptionsViewDate.Default, lang) == lang.ValueForKey("kBool_yes"))
            chkEffortDriven.Checked = true;
        // Each drop-down is cleared and then given a single item holding the current value, so
        // stepping between tasks does not pile up items.
        cmbStart.Items.Clear();
        ListItem li = new ListItem();
        // Start and finish use the default date format of the page's opened file, while the
        // effort-driven lookup above uses the task's own parent file.
        li.Text = CurrentTask.Start != null ? CurrentTask.Start.ToString(mpp.OptionsViewDate.Default) : "";
        cmbStart.Items.Add(li);
        cmbFinish.Items.Clear();
        li = new ListItem();
        li.Text = CurrentTask.Finish != null ? CurrentTask.Finish.ToString(mpp.OptionsViewDate.Default) : "";
        cmbFinish.Items.Add(li);
        cmbTaskType.Items.Clear();
        li = new ListItem();
        li.Text = CurrentTask.Type != null ? CurrentTask.Type.ToString() : "";
        cmbTaskType.Items.Add(li);
        txtPercentComplete.Text = CurrentTask.PercentComplete != null ? CurrentTask.PercentComplete.ToString() : "";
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
            return ScreenTypes.TASK_FORM;
        }
    }

    private void SetLanguage()
    {
        if (lang == null)
            return;

        lblTaskName.Text = lang.ValueForKey("kFRMFormViews_Controls_TaskName");
        lblDuration.Text = lang.ValueForKey("kFRMFormViews_Controls_Duration");
        chkEffortDriven.Text = lang.ValueForKey("kFRMFormViews_Controls_EffortDriven");
        lblStart.Text = lang.ValueForKey("kFRMFormViews_Controls_Start");
        lblFinish.Text = lang.ValueForKey("kFRMFormViews_Controls_Finish");
        lblTaskType.Text = lang.ValueForKey("kFRMFormViews_Controls_TaskType");
        lblPercentComplete.Text = lang.ValueForKey("kFRMFormViews_Controls_PercentComplete");

        btnNext.Text = lang.ValueForKey("kFRMFormViews_Controls_Next");
        btnPrevious.Text = lang.ValueForKey("kFRMFormViews_Controls_Previous");

        pnlBottomPanel.SetLanguage(lang);
    }

    protected void btnPrevious_Click(object sender, EventArgs e)
    {
        CurrentTaskIndex--;
        ViewState["CurrentTaskIndex"] = CurrentTaskIndex;

        // With 3 tasks, stepping back from 1 to 0 disables Previous. Stepping from 2 to 1 gives 1
        // < 2, which turns Next back on.
        if (CurrentTaskIndex == 0)
            btnPrevious.Enabled = false;

        if (CurrentTaskIndex < CView.AllTasks.Count - 1)
            if (!btnNext.Enabled)
                btnNext.Enabled = true;
        FillPanels();

    }

    protected void btnNext_Click(object sender, EventArgs e)
    {
        CurrentTaskIndex++;
        ViewState["CurrentTaskIndex"] = CurrentTaskIndex;

        // With 3 tasks, stepping from 1 to 2 turns Previous on, and 2 >= 2 turns Next off at the
        // last task.
        if (CurrentTaskIndex > 0)
            if (!btnPrevious.Enabled)
                btnPrevious.Enabled = true;

        if (CurrentTaskIndex >= CView.AllTasks.Count - 1)
            btnNext.Enabled = false;

        FillPanels();

    }
}

/*
 * Shows one task at a time from a project view as a form, with Previous and Next buttons to step
 * through the view's task list. Page_Load opens the project file and picks the view. On the first
 * request it starts at index zero, sets the captions and fills both panels. On a postback it only
 * restores the index from ViewState, so the button handlers can step it and refill the panels. The
 * radio list chooses whether the Start and Finish boxes show current, baseline or actual dates,
 * and changing it refills only the top panel.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Velvario.ZENBETRO;
using Velvario.ZENBETRO.Mpp;
using Velvario.Web;

public class Views_taskdetailsformview : ScreenView
{
    protected string mppfile = "";
    protected string viewname = "";
    protected string mError = "";
    protected MPPFile mpp;
    protected Lang lang;
    ViewData CView;
    /// <summary>
    /// Zero-based position in CView.AllTasks. Plain fields start over on every request, so the
    /// value is carried between postbacks in ViewState["CurrentTaskIndex"].
    /// </summary>
    int CurrentTaskIndex;
    /// <summary>
    /// Set by FillPanels. It is null when the index is out of range or the view has no tasks.
    /// </summary>
    protected Task SelectedTask;

    protected Label lblTaskName;
    protected TextBox txtTaskName;
    protected Label lblDuration;
    protected TextBox txtDuration;
    protected CheckBox chkEffortDriven;
    protected Button btnPrevious;
    protected Button btnNext;
    protected HtmlGenericControl grbDates;
    protected Label lblStart;
    protected DropDownList cmbStart;
    protected Label lblFinish;
    protected DropDownList cmbFinish;
    protected RadioButtonList rdlRadioList;
    protected HtmlGenericControl grbConstraint;
    protected DropDownList cmbConstraint;
    protected Label lblDate;
    protected DropDownList cmbDate;
    protected Label lblPriority;
    protected TextBox txtPriority;
    protected Label lblTaskType;
    protected DropDownList cmbTaskType;
    protected Label lblWBSCode;
    protected TextBox txtWBSCode;
    protected Label lblPercentComplete;
    protected TextBox txtPercentComplete;
    protected Panel pnlTopPanel;
    protected Utils_TaskFormBottomPanel pnlBottomPanel;
    protected HtmlForm frmTaskDetailsFormView;

    protected void Page_Load(object sender, EventArgs e)
    {

        try
        {
            Response.Expires = -1;
            mppfile = Request.QueryString["mppfile"];
            viewname = Request.QueryString["ViewName"];
            // The out argument overwrites the value read from the query string just above, so
            // mppfile ends up holding whatever OpenMppFile returns.
            mpp = Utils.OpenMppFile(this, ref mError, true, true, out mppfile);

            // ViewType "lower" uses the view saved in session under LowerView, and falls back to
            // the view named by ViewName. A missing or different ViewType uses the project's
            // active view.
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

            // On the first request the form starts at the first task. Previous is disabled because
            // there is nothing before index 0.
            if (!IsPostBack)
            {
                this.CurrentTaskIndex = 0;
                this.ViewState["CurrentTaskIndex"] = this.CurrentTaskIndex;
                btnPrevious.Enabled = false;

                // With one task, Count - 1 is 0 and 0 >= 0, so Next is disabled. With no tasks, 0
                // >= -1 also disables it, and FillPanels then finds no task.
                if (this.CurrentTaskIndex >= CView.AllTasks.Count - 1)
                {
                    btnNext.Enabled = false;
                }

                SetLanguage();
                FillPanels();

            }
            else
            {
                // Page_Load runs before the button and radio events, so the index is restored here
                // before those handlers read or change it.
                this.CurrentTaskIndex = (int)this.ViewState["CurrentTaskIndex"];
            }
        }
        catch (Exception ex)
        {
            // Any exception in loading is passed to Utils.ErrorHandler instead of leaving the
            // page, and the text it returns is kept in mError.
            mError = Utils.ErrorHandler("Task Details View", "Page_Load", ex);
        }
    }

    private void FillPanels()
    {
        Task CurrentTask = null;

        // If the index is outside the list, no task is chosen and the method returns early. The
        // controls then keep whatever values they already had.
        if (CurrentTaskIndex >= 0 && CurrentTaskIndex < CView.AllTasks.Count)
        {
            CurrentTask = (Task)(CView.AllTasks[CurrentTaskIndex]);
        }
        SelectedTask = CurrentTask;


        if (CurrentTask == null)
        {
            return;
        }

        FillTopPanel(CurrentTask);
        FillBottomPabel(CurrentTask);
    }



    private void FillBottomPabel(Task CurrentTask)
    {
        pnlBottomPanel.FillBottomPanel(CurrentTask);
    }

    private void FillTopPanel(Task CurrentTask)
    {
        txtTaskName.Text = CurrentTask.Name;
        // Duration is formatted through the project language, and a null duration shows as an
        // empty box.
        txtDuration.Text = CurrentTask.Duration != null ? CurrentTask.Duration.ToString(lang) : "";

        chkEffortDriven.Checked = false;

        // Only the language's exact text for yes in the field checks the box.
        if (CurrentTask.GetTaskFieldText(TaskFieldConstants.EffortDriven, 
            CurrentTask.ParentFile.OptionsViewDate.Default, lang) == lang.ValueForKey("kBool_yes"))
        {
            chkEffortDriven.Checked = true;
        }


        // Each dropdown is cleared and given exactly one item, so it displays the task's value
        // rather than a list of choices.
        cmbStart.Items.Clear();
        cmbFinish.Items.Clear();

        ListItem liStart = new ListItem();
        ListItem liFinish = new ListItem();

        // Index 0 is Current, 1 is Baseline and 2 is Actual, matching the captions set in
        // SetLanguage. With no selection (index -1) neither item gets text, so both boxes show
        // empty.
        if (rdlRadioList.SelectedIndex == 0)
        {
            liStart.Text = CurrentTask.Start != null ? CurrentTask.Start.ToString(mpp.OptionsViewDate.Default) : "";
            liFinish.Text = CurrentTask.Finish != null ? CurrentTask.Finish.ToString(mpp.OptionsViewDate.Default) : "";
        }

        if (rdlRadioList.SelectedIndex == 1)
        {
            liStart.Text = CurrentTask.BaselineStart != null ? CurrentTask.BaselineStart.ToString(mpp.OptionsViewDate.Default) : "";
            liFinish.Text = CurrentTask.BaselineFinish != null ? CurrentTask.BaselineFinish.ToString(mpp.OptionsViewDate.Default) : "";
        }

        if (rdlRadioList.SelectedIndex == 2)
        {
            liStart.Text = CurrentTask.ActualStart != null ? CurrentTask.ActualStart.ToString(mpp.OptionsViewDate.Default) : "";
            liFinish.Text = CurrentTask.ActualFinish != null ? CurrentTask.ActualFinish.ToString(mpp.OptionsViewDate.Default) : "";
        }

        cmbStart.Items.Add(liStart);
        cmbFinish.Items.Add(liFinish);

        cmbConstraint.Items.Clear();
        cmbDate.Items.Clear();
        cmbTaskType.Items.Clear();

        ListItem liConstraint = new ListItem();
        liConstraint.Text = CurrentTask.ConstraintType != null ? CurrentTask.ConstraintType.ToString(lang) : "";
        cmbConstraint.Items.Add(liConstraint);

        liConstraint = new ListItem();
        liConstraint.Text = CurrentTask.ConstraintDate != null ?
            (CurrentTask.ConstraintDate.ToString(mpp.OptionsViewDate.Default)) : "";
        cmbDate.Items.Add(liConstraint);

        txtPriority.Text = CurrentTask.Priority.ToString();

        liConstraint = new ListItem();
        // Task type uses plain ToString, while constraint type is formatted through the project
        // language.
        liConstraint.Text = CurrentTask.Type != null ? CurrentTask.Type.ToString() : "";
        cmbTaskType.Items.Add(liConstraint);

        txtWBSCode.Text = CurrentTask.WBS;

        txtPercentComplete.Text = CurrentTask.PercentComplete != null ? CurrentTask.PercentComplete.ToString() : "";
    }

    /// <summary>
    /// Print preview, printing and page setup are all switched off for this screen.
    /// </summary>
    public override void SetCustomCapabilities()
    {
        Capabilities.CanPrintPreview = false;
        Capabilities.CanPrint = false;
        Capabilities.CanPageSetup = false;
    }


    public override ScreenTypes AssociatedScreenType
    {
        get { return ScreenTypes.TASK_DETAILS_FORM; }
    }

    private void SetLanguage()
    {
        // Without a language object, every caption keeps the text it has in the page markup.
        if (lang == null)
            return;

        lblTaskName.Text = lang.ValueForKey("kFRMFormViews_Controls_TaskName");
        lblDuration.Text = lang.ValueForKey("kFRMFormViews_Controls_Duration");
        chkEffortDriven.Text = lang.ValueForKey("kFRMFormViews_Controls_EffortDriven");
        lblStart.Text = lang.ValueForKey("kFRMFormViews_Controls_Start");
        lblFinish.Text = lang.ValueForKey("kFRMFormViews_Controls_Finish");

        lblTaskType.Text = lang.ValueForKey("kFRMFormViews_Controls_TaskType");
        lblPercentComplete.Text = lang.ValueForKey("kFRMFormViews_Controls_PercentComplete");
        grbDates.InnerText = lang.ValueForKey("kFRMFormViews_Controls_Dates");
        grbConstraint.InnerText = lang.ValueForKey("kFRMFormViews_Controls_Constraint");
        lblDate.Text = lang.ValueForKey("kFRMFormViews_Controls_Date");
        lblPriority.Text = lang.ValueForKey("kFRMFormViews_Controls_Priority");
        lblWBSCode.Text = lang.ValueForKey("kFRMFormViews_Controls_WBSCode");
        // Items are addressed by position, so the order here must stay in step with the
        // SelectedIndex checks in FillTopPanel.
        rdlRadioList.Items[2].Text = lang.ValueForKey("kFRMFormViews_Controls_Actual");
        rdlRadioList.Items[1].Text = lang.ValueForKey("kFRMFormViews_Controls_Baseline");
        rdlRadioList.Items[0].Text = lang.ValueForKey("kFRMFormViews_Controls_Current");
        btnNext.Text = lang.ValueForKey("kFRMFormViews_Controls_Next");
        btnPrevious.Text = lang.ValueForKey("kFRMFormViews_Controls_Previous");

        pnlBottomPanel.SetLanguage(lang);

        
    }

    /// <summary>
    /// There is no lower-bound check here. The index stays at zero or above only because the button
    /// is disabled at index 0. For example, stepping back from 1 gives 0, which disables Previous,
    /// and Next is re-enabled when there are two or more tasks.
    /// </summary>
    protected void btnPrevious_Click(object sender, EventArgs e)
    {
        CurrentTaskIndex--;
        this.ViewState["CurrentTaskIndex"] = this.CurrentTaskIndex;

        if (CurrentTaskIndex == 0)
        {
            btnPrevious.Enabled = false;
        }

        if (CurrentTaskIndex < CView.AllTasks.Count - 1 && btnNext.Enabled == false)
        {
            btnNext.Enabled = true;
        }

        FillPanels();
    }

    /// <summary>
    /// For example, with three tasks, stepping from 1 to 2 makes 2 &gt;= Count - 1, which disables
    /// Next. Previous is re-enabled as soon as the index is above zero.
    /// </summary>
    protected void btnNext_Click(object sender, EventArgs e)
    {
        CurrentTaskIndex++;
        this.ViewState["CurrentTaskIndex"] = this.CurrentTaskIndex;

        if (CurrentTaskIndex > 0 && btnPrevious.Enabled == false)
        {
            btnPrevious.Enabled = true;
        }

        if (CurrentTaskIndex >= CView.AllTasks.Count - 1)
        {
            btnNext.Enabled = false;
        }

        FillPanels();
    }

    /// <summary>
    /// Uses the same lookup as FillPanels but leaves SelectedTask and the bottom panel untouched.
    /// Only the date-dependent top panel is rebuilt.
    /// </summary>
    protected void rdlRadioList_SelectedIndexChanged(object sender, EventArgs e)
    {
        Task CurrentTask = null;

        if (CurrentTaskIndex >= 0 && CurrentTaskIndex < CView.AllTasks.Count)
        {
            CurrentTask = (Task)(CView.AllTasks[CurrentTaskIndex]);
        }

        if (CurrentTask == null)
        {
            return;
        }

        FillTopPanel(CurrentTask);
    }
}

using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Security;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Velvario.PrintEngine;
using Velvario.ApplicationDataEngine;
using Velvario.Web;
using Velvario.StringEngine;
using Ajax;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using Velvario.Services;

public partial class Views_tasknameformview : BasePage
{
    protected HtmlForm frmTaskNameFormView = new HtmlForm();
    protected Panel pnlTopPanel = new Panel();
    protected TextBox txtTaskName = new TextBox();
    protected Label lblTaskName = new Label();
    protected Button btnPrevious = new Button();
    protected Button btnNext = new Button();
    protected UserControl pnlBottomPanel;
    
    protected void Page_Init(object sender, EventArgs e)
    {
        try
        {

        }
        catch (Exception exception)
        {
            Velvario.Services.Utils.Error("tasknameformview Page_Init \n" + exception.ToString());
        }

    }
    protected void btnPrevious_Click(object sender, EventArgs e)
    {
        try
        {

        }
        catch (Exception exception)
        {
            Velvario.Services.Utils.Error("tasknameformview Previous Task Error\n" + exception.ToString());
        }

    }
    protected void btnNext_Click(object sender, EventArgs e)
    {
        // Walks the parent view's full task list in order, so "next" means the next entry after
        // the selected task in that list, not the next one on screen.
        List<Task> tasks = SelectedTask.ParentPresentationDataView.AllTasks;
        Task nextVisibleTask = null;
        Task thisTask = SelectedTask;
        // Stays false until the selected task is seen; every task before it is skipped without
        // checking visibility.
        bool foundThisTask = false;
        foreach (Task task in tasks)
        {
            if (!foundThisTask)
            {
                //WE have not yet found this task so don't save and look for next task
                if (task != SelectedTask)
                {
                    //We have not found this task yet so continue looking
                    continue;
                }
                else
                {
                    //This is the task so the next task is the one we want
                    foundThisTask = true;
                    // Skip the selected task itself so it can never be chosen as its own
                    // successor.
                    continue;
                }
            }

            //We have found this task and we are now looking for the first visible task
            if (task.HPVisible)
            {
                // Hidden tasks after the selected one are passed over; the first one with
                // HPVisible set wins.
                nextVisibleTask = task;
                break;
            }
        }

        // Null when the selected task is the last visible one or is not in AllTasks at all; the
        // selection is left as it is.
        if (nextVisibleTask == null)
        {
            //We are already at the last visible task - no point in going any further
            return;
        }

        // Guards against the selection having changed while the list was walked, so a stale result
        // is not applied.
        if (SelectedTask != thisTask)
        {
            //We are on a different task than when we entered this function so cancel - we must have got confused somewhere
            return;
        }

        SelectedTask = nextVisibleTask;
    }
}

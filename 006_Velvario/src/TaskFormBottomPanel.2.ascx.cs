/*
 * Code-behind for the bottom panel: on every load it fetches the current incident, and when the
 * menu posts back it binds that incident's lists into the matching grids and switches the
 * MultiView to the View with the same index. The incident comes through a controller kept in
 * session state and an id read from the parent TaskForm, so Page_Load must run before any binding
 * method.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

public partial class Utils_TaskFormBottomPanel : System.Web.UI.UserControl
{
    /// <summary>
    /// Set on each request by Page_Load and read by every binding method below.
    /// </summary>
    TaskForm tskForm;
    ClarionLink.ClarionController clarionController;
    ClarionLink.Incident incident;
    protected void Page_Load(object sender, EventArgs e)
    {
        // The controller is created once per session for the signed-in user's name and reused on
        // later requests.
        if (Session["hos_profile_object"] == null)
        {
            Session["hos_profile_object"] = new ClarionLink.ClarionController(User.Identity.Name);
        }
        // The control must sit directly inside a TaskForm; any other parent type makes this cast
        // throw InvalidCastException.
        tskForm = (TaskForm)this.Parent;
        clarionController = (ClarionLink.ClarionController)Session["hos_profile_object"];
        incident = clarionController.GetIncidentByID((Decimal)tskForm.getIncedent("id"));
    }

    /// <summary>
    /// ASP.NET raises this change event after Load, so incident is already set. Each index from 0
    /// to 7 calls a method that sets ActiveViewIndex to that same index; for example index 5 binds
    /// the cost grid and shows View 5.
    /// </summary>
    protected void ddlMainMenu_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (ddlMainMenu.SelectedIndex == 0) RandPResources();
        if (ddlMainMenu.SelectedIndex == 1) RandSResources();
        if (ddlMainMenu.SelectedIndex == 2) PandSPredecessors();
        if (ddlMainMenu.SelectedIndex == 3) ResourceSchedule();
        if (ddlMainMenu.SelectedIndex == 4) ResourceWork();
        if (ddlMainMenu.SelectedIndex == 5) ResourceCost();
        if (ddlMainMenu.SelectedIndex == 6) Notes();
        if (ddlMainMenu.SelectedIndex == 7) Objects();

    }
    protected void RandPResources()
    {
        lstRandPResources.DataSource = incident.ResourceAndPredecessors();
        lstRandPResources.DataBind();
        lstRandPPredecessors.DataSource = incident.Predecessors();
        lstRandPPredecessors.DataBind();
        tabBottomPanel.ActiveViewIndex = 0;
    }
    protected void RandSResources()
    {
        lstRandSResources.DataSource = incident.ResourceAndSuccessors();
        lstRandSResources.DataBind();
        lstRandSSuccessors.DataSource = incident.Successors();
        lstRandSSuccessors.DataBind();
        tabBottomPanel.ActiveViewIndex = 1;
    }
    protected void PandSPredecessors()
    {
        lstPandSPredecessors.DataSource = incident.Predecessors();
        lstPandSPredecessors.DataBind();
        lstPandSSuccessors.DataSource = incident.Successors();
        lstPandSSuccessors.DataBind();
        tabBottomPanel.ActiveViewIndex = 2;
    }
    protected void ResourceSchedule()
    {
        lstResourceSchedule.DataSource = incident.ResourceSchedule();
        lstResourceSchedule.DataBind();
        tabBottomPanel.ActiveViewIndex = 3;
    }
    protected void ResourceWork()
    {
        lstResourceWork.DataSource = incident.ResourceWork();
        lstResourceWork.DataBind();
        tabBottomPanel.ActiveViewIndex = 4;
    }
    protected void ResourceCost()
    {
        lstResourceCost.DataSource = incident.ResourceCost();
        lstResourceCost.DataBind();
        tabBottomPanel.ActiveViewIndex = 5;
    }
    protected void Notes()
    {
        txtNotes.Text = incident.Notes();
        tabBottomPanel.ActiveViewIndex = 6;
    }
    protected void Objects()
    {
        txtNotes.Text = incident.Notes();
        tabBottomPanel.ActiveViewIndex = 7;
    }
}

using System.Web.UI.WebControls;

/// <summary>
/// The controls of Utils/TaskFormBottomPanel.ascx, and the order of its drop-down's items (the
/// order of the views of tabBottomPanel).
/// </summary>
public partial class Utils_TaskFormBottomPanel
{
    public enum BottomPanelDDLSequence
    {
        ResourcesAndPredecessors,
        ResourcesAndSuccessors,
        PredecessorsAndSuccessors,
        ResourceSchedule,
        ResourceWork,
        ResourceCost,
        Notes,
        Objects
    }

    protected DropDownList ddlMainMenu;
    protected Panel pnlMenuPanel;
    protected GridView lstRandPResources;
    protected GridView lstRandPPredecessors;
    protected View tabResourcesAndPredecessors;
    protected GridView lstRandSResources;
    protected GridView lstRandSSuccessors;
    protected View tabResourcesAndSuccessors;
    protected GridView lstPandSPredecessors;
    protected GridView lstPandSSuccessors;
    protected View tabPredecessorsAndSuccessors;
    protected GridView lstResourceSchedule;
    protected View tabResourceSchedule;
    protected GridView lstResourceWork;
    protected View tabResourceWork;
    protected GridView lstResourceCost;
    protected View tabResourceCost;
    protected TextBox txtNotes;
    protected View tabNotes;
    protected View tabObjects;
    protected MultiView tabBottomPanel;
    protected Panel pnlListsPanel;
    protected Panel pnlBottomPanel;
}

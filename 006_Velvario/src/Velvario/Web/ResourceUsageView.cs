/*
 * Renders a resource usage grid for a project file as an ASP.NET page. Page_Load opens the file,
 * picks the view data, reads application-wide options, and works out the date window of the
 * current page. It keeps zoom, page date and the first page's start in ViewState so postbacks can
 * restore them. DrawPages then rebuilds the page links and the previous/next targets. The grid
 * comes from DrawData, which calls CalculateData for a flat list of rows, or from lnkPage_Command
 * when a page is picked or a date is searched. Every stage catches its own exceptions and shows
 * the message in tblPages through WriteError.
 */
namespace Velvario.Web
{
    #region Using Directives
    using System;
    using System.Text;
    using System.Web;
    using System.IO;
    using System.Collections;
    using System.Web.Security;
    using System.Web.Configuration;
    using System.Web.UI;
    using System.Drawing;
    using System.Web.UI.WebControls;
    using System.Web.SessionState;
    using System.Web.UI.HtmlControls;
    using Velvario.ZENBETRO.Mpp;
    #endregion

    /// <summary>
    ///		Summary description for ResourceUsageView.
    /// </summary>
    public class ResourceUsageView : ScreenView, System.Web.SessionState.IRequiresSessionState
	{
        #region Constructor
        public ResourceUsageView() {}
        #endregion
        #region Variables
        /// <summary>
        /// Passed by ref to Utils.OpenMppFile, which can write error text into it.
        /// </summary>
        protected string mError="";
        /// <summary>
        /// Read from the query string first, then overwritten by the out parameter of
        /// Utils.OpenMppFile; DrawData appends the final value to the header image URL.
        /// </summary>
        protected string mppfile = "";
        protected string viewname = "";
        /// <summary>
        /// Defaults to "upper" unless the query string gives a value. "lower" takes the view from
        /// session or by name, and the value is also passed to the parent frame's SetPageSizes.
        /// </summary>
        protected string ViewType = "upper";
        /// <summary>
        /// Hidden field holding a short-date string. Page_Load reads it, clears it, and turns it
        /// into a FIND_PAGE jump.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden txtFindPage;
        /// <summary>
        /// CommandArgument is set in DrawPages to the start of the page before the current one; its
        /// Command event is wired to lnkPage_Command in InitializeComponent.
        /// </summary>
        protected System.Web.UI.WebControls.ImageButton btnPrev;
        /// <summary>
        /// CommandArgument is set in DrawPages to the start of the page after the current one, or
        /// to the current page when no later page starts before the project finish.
        /// </summary>
        protected System.Web.UI.WebControls.ImageButton btnNext;
        /// <summary>
        /// Holds the row of page links, and WriteError reuses it to show error messages.
        /// </summary>
        protected System.Web.UI.WebControls.Table tblPages;
        /// <summary>
        /// The usage grid: a header row with the timescale image, one row per item on the current
        /// chunk, and a filler row.
        /// </summary>
        protected System.Web.UI.WebControls.Table tblRU;
        protected System.Web.UI.HtmlControls.HtmlTable tblMain;
        protected System.Web.UI.HtmlControls.HtmlForm frmResourceUsage;
        private System.Web.UI.WebControls.Label lblError;
        /// <summary>
        /// Scratch reference reused for each page link that DrawPages creates.
        /// </summary>
        private System.Web.UI.WebControls.LinkButton lnkPage;
		private Velvario.ZENBETRO.Mpp.MPPFile mpp;
        private Velvario.ZENBETRO.Mpp.ViewData CView;
		private Velvario.ZENBETRO.Mpp.Lang lang;

        /// <summary>
        /// Ordered list of UsageItem rows built by CalculateData. A child row receives its parent
        /// through the UsageItem constructor, and DrawData uses that to indent it.
        /// </summary>
        private System.Collections.ArrayList oMainItems;
        /// <summary>
        /// Built fresh by each CalculateData call from mpp and CView; DrawData asks it for the work
        /// in each column.
        /// </summary>
        private RUCachedColumns RUCache;
        protected string mCurrentPage = "0";
        
        /// <summary>
        /// Start of the page being shown. After date correction it is always a page start, and it
        /// is round-tripped through ViewState.
        /// </summary>
        private DateTime dtPageDate;
        /// <summary>
        /// Set to 1 on the first request and restored from ViewState on postbacks; it drives
        /// Utils.SetTimescaleParams.
        /// </summary>
        private int iZoom;
        private int iTsSize;
        private string sTopUnits;
        private string sMiddleUnits;
        private string sBottomUnits;
        private int iTopCount;
        private int iMiddleCount;
        private int iBottomCount;
        /// <summary>
        /// Number of visible timescale tiers, from 0 to 3.
        /// </summary>
        private int iNumTiers;
        /// <summary>
        /// Week start day from the project header, passed to date correction and to the header
        /// image request.
        /// </summary>
        private int iProjectWeekStartDay;
        /// <summary>
        /// Anchor of the page sequence: the corrected start of the project's first page, fixed on
        /// the first request and then carried in ViewState. All page links and FIND_PAGE searches
        /// step from here.
        /// </summary>
        private DateTime dtProjectStart;
        /// <summary>
        /// First and last instant of the current page window. The grid's columns run from dtSDate
        /// up to dtEDate.
        /// </summary>
        private DateTime dtSDate;
        private DateTime dtEDate;
        /// <summary>
        /// Length of one page, equal to iWeeks*7 days; for example, iWeeks = 4 gives 28 days. It is
        /// the step used by page links, previous/next and FIND_PAGE.
        /// </summary>
        private TimeSpan tsPageIncrementor;
        /// <summary>
        /// Pixel width of the timescale: the value from Utils.CalculateTimescaleWidth multiplied by
        /// iWeeks.
        /// </summary>
        private int iWidth;
        /// <summary>
        /// Height of the header image, 14 pixels per visible tier.
        /// </summary>
        private int iHeight;
        /// <summary>
        /// Page length in weeks, from application state.
        /// </summary>
        private int iWeeks;
        private bool bShowUnassigned;
        private bool bUseHierarchical;
        private bool bCurrentDateWeek;
        /// <summary>
        /// Taken from the query string and appended to the header image URL only when it is not
        /// null.
        /// </summary>
        private string pass = "";
        #endregion
        #region Web Form Designer generated code
        /// <summary>
        /// Runs on every request. It rebuilds the file, view and page window state that the other
        /// methods read, so it must finish before any command handler or drawing method runs.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
		{
            try {
                mppfile = Request.QueryString["mppfile"];
                pass = Request.QueryString["pass"];
                viewname = Request.QueryString["ViewName"];
                // Opens the project file and hands back the resolved file name through the out
                // parameter, replacing the query string value read just above.
                mpp = Utils.OpenMppFile(this, ref mError, true, true, out mppfile);
                if (Request.QueryString["ViewType"] != null)
                    ViewType = Request.QueryString["ViewType"];
                // A lower view prefers the ViewData saved in session and falls back to the view
                // named in the query string. Any other ViewType uses the file's active view.
                if (ViewType == "lower")
                {
                    if (Session["LowerView"] != null)
                        CView = (ViewData)this.Session["LowerView"];
                    else
                        CView = mpp.Views[viewname];
                }
                else
                    CView = mpp.ActiveViewData;
                lang = mpp.Lang;
                // Runs before CalculateData reads resource and assignment work in DrawData.
                mpp.reprocessResourceData();
                //We get the parameters for number of weeks to be displayed and other options adecuately parsed
                iWeeks = (int)Application["ResourceUsage_NumberOfWeeksDisplayed"];
                //We retrieve other options
                bShowUnassigned = (bool)Application["ResourceUsage_ShowUnassigned_FilterResourceName"];
                // These casts unbox application-level settings. A missing key or a wrong type
                // throws, and the catch below turns it into an on-page error.
                bUseHierarchical = (bool)Application["ResourceUsage_UseHierarchicalDisplay"];
                bCurrentDateWeek = (bool)Application["ResourceUsage_DisplayCurrentDateWeek"];

                #region Get parameters from the timescale
                iProjectWeekStartDay = mpp.ProjectHeader.WeekStartDay;
                // Counts the visible tiers for the header image; for example, two tiers give
                // iHeight = 28.
                iNumTiers = 0;
                if (CView.Timescale.ShowBottomTier)
                    iNumTiers++;
                if (CView.Timescale.ShowMiddleTier)
                    iNumTiers++;
                if (CView.Timescale.ShowTopTier)
                    iNumTiers++;
                iHeight = 14 * iNumTiers;
                #endregion
                #region Set initial values
                // The first request starts at the project start date with zoom 1. Postbacks
                // restore all three values from the ViewState written at the end of the previous
                // request.
                if (!IsPostBack)
                {
                    dtPageDate = mpp.ProjectHeader.StartDate;
                    iZoom = 1;
                }
                else
                {
                    dtPageDate = (DateTime)this.ViewState["dtPageDate"];
                    dtProjectStart = (DateTime)this.ViewState["dtProjectStart"];
                    iZoom = (int)this.ViewState["iZoom"];
                }
                #region Get timescale parameters for current zoom, set it up and calculate width
                //The pixels per column will be different in this case
                Utils.SetTimescaleParams(iZoom,
                    50,
                    out iTsSize,
                    out sTopUnits,
                    out iTopCount,
                    out sMiddleUnits,
                    out iMiddleCount,
                    out sBottomUnits,
                    out iBottomCount);
                #endregion
                #region Calculate 
                // Start and end both begin at the page date. Only the corrected start is kept: the
                // end is then forced to exactly iWeeks weeks later, so every page has the same
                // length.
                dtSDate = dtPageDate;
                dtEDate = dtSDate;
                Utils.CorrectStartAndFinishDates(ref dtSDate, ref dtEDate, iZoom, iProjectWeekStartDay);
                dtEDate = dtSDate.AddDays(iWeeks * 7);
                tsPageIncrementor = dtEDate - dtSDate;
                //Calculate the width in accordance with the final start and finish dates
                iWidth = Utils.CalculateTimescaleWidth(sMiddleUnits, iMiddleCount, sBottomUnits, iBottomCount, iTsSize);
                // The timescale width grows with the number of weeks on a page.
                iWidth = iWidth * iWeeks;
                #endregion
                //Modify the page date to the first of this group of dates
                dtPageDate = dtSDate;
                //Save page and zoom in the viewstate
                if (!IsPostBack)
                    dtProjectStart = dtSDate;
                // dtProjectStart is assigned only on the first request, so page links keep the
                // same anchor across postbacks. All three values are saved so the next postback
                // and lnkPage_Command can restore them.
                this.ViewState["iZoom"] = iZoom;
                this.ViewState["dtPageDate"] = dtPageDate;
                this.ViewState["dtProjectStart"] = dtProjectStart;
                #endregion
                // Page links are recreated on every request with date-based IDs, so ASP.NET can
                // match a clicked link and raise its Command event. DrawPages needs
                // tsPageIncrementor and dtProjectStart, so it must come after the calculations
                // above.
                DrawPages();
                // With the current-date-week option, today's short date is fed into the find path
                // even on the first request. On a postback with no find value, the grid is drawn
                // by the command handler that fired; only a plain first request calls DrawData
                // here.
                if (IsPostBack || bCurrentDateWeek)
                {
                    if (bCurrentDateWeek)
                        this.txtFindPage.Value = System.DateTime.Now.ToString("d");
                    //We convert this to the format mm/dd/yyyy to call the FIND_PAGE event
                    if (this.txtFindPage.Value != "")
                    {
                        string sPage = this.txtFindPage.Value;
                        // Cleared before jumping, so the posted-back hidden value does not trigger
                        // the same search again.
                        this.txtFindPage.Value = "";
                        CommandEventArgs s = new CommandEventArgs("FIND_PAGE", sPage);
                        // Called directly with a null sender. The handler turns FIND_PAGE into a
                        // PAGE jump and redraws links and data.
                        lnkPage_Command(null, s);
                    }
                }
                else
                    DrawData();
            }
            catch (Exception ex)
            {
                // Utils.ErrorHandler builds the message from this page's name, the method name and
                // the exception.
                WriteError(Utils.ErrorHandler(ToString(), "Page_Load", ex));
            }
		}
        /// <summary>
        /// Handles PAGE commands from page links and the previous/next buttons, and FIND_PAGE from
        /// Page_Load. It relies on Page_Load having already set mpp, CView, iWeeks,
        /// tsPageIncrementor and the ViewState entries.
        /// </summary>
        private void lnkPage_Command(object sender, CommandEventArgs e)
        {
            try {
                string name = e.CommandName;
                string arg = e.CommandArgument.ToString();
                //We receive the format mm/dd/YYYY from javascript search
                if (name == "FIND_PAGE")
                {
                    //Determine for which page should the user switch to
                    DateTime taskDate = DateTime.Parse(arg);
                    // Falls back to the current page, so a date that lies in no page leaves the
                    // view where it is.
                    arg = dtPageDate.ToString("d");
                    name = "PAGE";
                    DateTime pageStart = this.dtProjectStart;
                    DateTime pageEnd = pageStart;
                    // Walks the pages from dtProjectStart in steps of tsPageIncrementor until one
                    // contains the date or a page reaches past the project finish. For example,
                    // with the project start as day 0 and 28-day pages, a task on day 40 misses
                    // [0,28) and matches [28,56), so the jump goes to day 28.
                    do
                    {
                        pageEnd = pageStart + tsPageIncrementor;
                        // Half-open test: a date equal to a page's end belongs to the next page.
                        if (taskDate.Ticks >= pageStart.Ticks && taskDate.Ticks < pageEnd.Ticks)
                        {
                            arg = pageStart.ToString("d");
                            break;
                        }
                        pageStart = pageEnd;
                    } while (pageEnd.Ticks < mpp.ProjectHeader.FinishDate.Ticks);
                }
                // Reached both by real PAGE commands and by a FIND_PAGE converted above. The date
                // string is parsed with the same culture that formatted it with "d".
                if (name == "PAGE")
                {
                    this.dtPageDate = DateTime.Parse(arg);
                    // The anchor and zoom come from ViewState, not from the command, so a page
                    // jump never changes them.
                    this.dtProjectStart = (DateTime)this.ViewState["dtProjectStart"];
                    this.iZoom = (int)this.ViewState["iZoom"];
                    #region Get timescale parameters for current zoom, set it up and calculate width
                    //The pixels per column will be different in this case
                    Utils.SetTimescaleParams(iZoom,
                        50,
                        out iTsSize,
                        out sTopUnits,
                        out iTopCount,
                        out sMiddleUnits,
                        out iMiddleCount,
                        out sBottomUnits,
                        out iBottomCount);
                    #endregion
                    #region Calculate 
                    // Repeats Page_Load's window calculation for the chosen date, so a date inside
                    // a page snaps to that page's corrected start.
                    dtSDate = dtPageDate;
                    dtEDate = dtSDate;
                    Utils.CorrectStartAndFinishDates(ref dtSDate, ref dtEDate, iZoom, iProjectWeekStartDay);
                    dtEDate = dtSDate.AddDays(iWeeks * 7);
                    tsPageIncrementor = dtEDate - dtSDate;
                    //Calculate the width in accordance with the final start and finish dates
                    iWidth = Utils.CalculateTimescaleWidth(sMiddleUnits, iMiddleCount, sBottomUnits, iBottomCount, iTsSize);
                    iWidth = iWidth * iWeeks;
                    #endregion
                    //Modify the page date to the first of this group of dates
                    dtPageDate = dtSDate;
                    // Links are rebuilt after the date changes so the selected style, the visible
                    // link window and the previous/next targets follow the new page.
                    DrawPages();
                    DrawData();
                    //Save page and zoom in the viewstate
                    this.ViewState["iZoom"] = iZoom;
                    // The new page date is saved so the next postback restores it in Page_Load.
                    this.ViewState["dtPageDate"] = dtPageDate;
                    this.ViewState["dtProjectStart"] = dtProjectStart;
                }

            }
            catch (Exception ex)
            {
                WriteError(Utils.ErrorHandler(ToString(), "lnkPage_Command", ex));
            }
        }
        /// <summary>
        /// Replaces every row of tblPages with a single red label holding the message. The grid in
        /// tblRU is left as it is.
        /// </summary>
        private void WriteError(string sError)
        {
            this.lblError = new Label();
            this.lblError.ForeColor = System.Drawing.Color.Red;
            this.lblError.Font.Name = "Verdana";
            this.lblError.Font.Size = new System.Web.UI.WebControls.FontUnit("10pt");
            this.lblError.Text = sError;
            this.tblPages.Rows.Clear();
            System.Web.UI.WebControls.TableRow oRow = new TableRow();
            System.Web.UI.WebControls.TableCell oCell = new TableCell();
            oCell.Controls.Add(lblError);
            oRow.Cells.Add(oCell);
            this.tblPages.Rows.Add(oRow);
        }
        /// <summary>
        /// Builds oMainItems in display order. When enabled, an "Unassigned" header comes first
        /// with its qualifying tasks, then one header per loaded subproject. After that, each
        /// resource in the view is followed by one child row per assignment.
        /// </summary>
        private void CalculateData()
        {
            try {
                RUCache = new RUCachedColumns(mpp, CView);
                oMainItems = new System.Collections.ArrayList();
                #region Unassigned
                // The header is added before its tasks so it sits above them, and it is removed
                // again if no task qualified.
                if (this.bShowUnassigned)
                {
                    bool bShow = false;
                    UsageItem oMain = new UsageItem();
                    oMain.oType = UsageItemTypes.UNASSIGNED;
                    oMain.sItemName = "Unassigned";
                    oMainItems.Add(oMain);
                    foreach (Velvario.ZENBETRO.Mpp.Task oTask in mpp.AllTasks)
                    {
                        // A task qualifies only if it is not null, is unassigned, is not a
                        // summary, and has a UniqueID below 8388608.
                        if (!oTask.IsNull && oTask.Unassigned && !oTask.Summary && oTask.UniqueID < 8388608)
                        {
                            UsageItem oItem = new UsageItem(oMain);
                            oItem.oItem = oTask;
                            oItem.oType = UsageItemTypes.TASK;
                            // Names are HTML-encoded here because DrawData puts them directly
                            // inside raw anchor markup.
                            oItem.sItemName = HttpUtility.HtmlEncode(oTask.Name);
                            oItem.fTotalWork = (float)oTask.Work.Work;
                            oMainItems.Add(oItem);
                            bShow = true;
                        }
                    }
                    if (!bShow)
                        oMainItems.Remove(oMain);
                    // Subproject headers carry no item, and DrawData gives them no work values.
                    // They are added whenever any subproject info exists, whether or not the plain
                    // Unassigned header was kept.
                    if (mpp.SubProjectsInfo.Count > 0)
                    {
                        foreach (Velvario.ZENBETRO.Mpp.Task oTask in mpp.AllTasks)
                        {
                            if (oTask.IsSubproject && oTask.IsSubprojectLoaded && oTask.UniqueID > 0)
                            {

                                oMain = new UsageItem();
                                oMain.oType = UsageItemTypes.UNASSIGNED_SUBPRJ;
                                oMain.sItemName = "Unassigned (" + HttpUtility.HtmlEncode(oTask.Name) + ")";
                                oMainItems.Add(oMain);
                            }
                        }
                    }
                }
                #endregion
                #region Resources and Assignments
                // Resources come from the view's list, not from the whole file, and null resources
                // are skipped.
                foreach (Velvario.ZENBETRO.Mpp.Resource oResource in CView.AllResources)
                {
                    if (!oResource.IsNull)
                    {
                        UsageItem oMain = new UsageItem();
                        oMain.oItem = oResource;
                        oMain.oType = UsageItemTypes.RESOURCE;
                        oMain.sItemName = HttpUtility.HtmlEncode(oResource.Name);
                        oMain.fTotalWork = (float)oResource.Work.Work;
                        oMainItems.Add(oMain);
                        //We show assignments related to each resource
                        if (!bUseHierarchical)
                        {
                            // Each assignment becomes a child row of the resource, named after its
                            // task and carrying the assignment's own work.
                            foreach (Velvario.ZENBETRO.Mpp.ResourceAssignment oAssignment in oResource.ResourceAssignments)
                            {
                                UsageItem oRA = new UsageItem(oMain);
                                oRA.oItem = oAssignment;
                                oRA.oType = UsageItemTypes.ASSIGNMENT;
                                oRA.sItemName = HttpUtility.HtmlEncode(oAssignment.Task.Name);
                                oRA.fTotalWork = (float)oAssignment.Work.Work;
                                oMainItems.Add(oRA);
                            }
                        }
                        else
                        {
                            foreach (Velvario.ZENBETRO.Mpp.ResourceAssignment oAssignment in oResource.ResourceAssignments)
                            {
                                UsageItem oRA = new UsageItem(oMain);
                                oRA.oItem = oAssignment;
                                oRA.oType = UsageItemTypes.ASSIGNMENT;
                                oRA.sItemName = HttpUtility.HtmlEncode(oAssignment.Task.Name);
                                oRA.fTotalWork = (float)oAssignment.Work.Work;
                                oMainItems.Add(oRA);
                            }
                        }
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                // On failure the list may be partly filled, or still null if the cache could not
                // be built. DrawData then renders what exists or fails into its own catch.
                WriteError(Utils.ErrorHandler(ToString(), "CalculateData", ex));
            }
        }
        /// <summary>
        /// Builds one link per page, stepping from dtProjectStart by tsPageIncrementor until the
        /// project finish. The do-while always yields at least one link. It shows a run of up to
        /// ten links around the current page, plus jump links, and sets the previous/next button
        /// targets.
        /// </summary>
        private void DrawPages()
        {
            try {
                ArrayList alPages = new ArrayList();
                ArrayList alFinalPages = new ArrayList();
                int iIndex = 0;
                tblPages.Rows.Clear();
                DateTime dtprev = DateTime.MinValue;
                DateTime dtNext = DateTime.MinValue;
                //We add pages
                DateTime dtPage = this.dtProjectStart;
                TableRow oRow = new TableRow();
                TableCell oCell;
                oCell = new TableCell();
                oCell.Width = new System.Web.UI.WebControls.Unit("900px");
                oCell.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
                oCell.VerticalAlign = System.Web.UI.WebControls.VerticalAlign.Middle;
                oCell.Wrap = true;
                do
                {
                    lnkPage = new LinkButton();
                    // The ID is derived from the page date, so the same control ID exists on the
                    // postback and its Command event can fire.
                    lnkPage.ID = "Page_" + dtPage.ToString("yyyyMMdd");
                    lnkPage.CommandName = "PAGE";
                    lnkPage.CommandArgument = dtPage.ToString("d");
                    lnkPage.Command += new CommandEventHandler(this.lnkPage_Command);
                    lnkPage.Text = dtPage.ToString("d");
                    // A link counts as selected only when its date equals dtPageDate exactly,
                    // which holds because both are stepped from the same anchor.
                    lnkPage.CssClass = (dtPage == dtPageDate ? "Page_Selected" : "Page_Item");
                    alPages.Add(lnkPage);
                    if (dtPage == dtPageDate)
                        iIndex = alPages.Count - 1;
                    dtPage += tsPageIncrementor;
                } while (dtPage.Ticks < mpp.ProjectHeader.FinishDate.Ticks);
                //Try to keep it as close to the current page as possible
                int iStartPages = iIndex > 4 ? iIndex - 4 : 0;
                int iEndPages = iStartPages + 9 < alPages.Count-1 ? iStartPages + 9 : alPages.Count-1;
                iStartPages = iEndPages - 9 > 0 ? iEndPages - 9 : 0;
                int iPrevious = 0;
                int iLast = alPages.Count-1;
                // Jump targets sit ten pages behind and ahead of the current page, clamped to the
                // list. With 30 pages and index 28, iOpen is 18 and iForward is 29.
                int iOpen = iIndex > 10 ? iIndex - 10 : 0;
                int iForward = iIndex + 10 < alPages.Count-1 ? iIndex + 10 : alPages.Count-1;
                // The conditions keep every jump target outside the visible run, so no LinkButton
                // is added twice. Setting Text changes the date label of that same button to an
                // arrow. In the 30-page example, "<<" goes to page 0 and "<" to page 18, while ">"
                // and ">>" are not added.
                if (iPrevious < iOpen)
                {
                    lnkPage = (System.Web.UI.WebControls.LinkButton)alPages[iPrevious];
                    lnkPage.Text = "<<";
                    alFinalPages.Add(lnkPage);
                }
                if (iOpen < iStartPages)
                {
                    lnkPage = (System.Web.UI.WebControls.LinkButton)alPages[iOpen];
                    lnkPage.Text = "<";
                    alFinalPages.Add(lnkPage);
                }
                alFinalPages.AddRange(alPages.GetRange(iStartPages, iEndPages - iStartPages + 1));
                if (iForward > iEndPages)
                {
                    lnkPage = (System.Web.UI.WebControls.LinkButton)alPages[iForward];
                    lnkPage.Text = ">";
                    alFinalPages.Add(lnkPage);
                }
                if (iLast > iForward)
                {
                    lnkPage = (System.Web.UI.WebControls.LinkButton)alPages[iLast];
                    lnkPage.Text = ">>";
                    alFinalPages.Add(lnkPage);
                }
                foreach (LinkButton lnkCurrent in alFinalPages)
                {
                    System.Web.UI.WebControls.Literal oSpace = new System.Web.UI.WebControls.Literal();
                    // A non-breaking space goes before each link.
                    oSpace.Text = "&nbsp;";
                    oCell.Controls.Add(oSpace);
                    oCell.Controls.Add(lnkCurrent);
                }
                oRow.Cells.Add(oCell);
                #region Previous and next buttons
                // Previous never goes before the first page. Next stays on the current page when
                // the following page would start after the project finish.
                dtprev = dtPageDate - tsPageIncrementor;
                if (dtprev.Ticks < this.dtProjectStart.Ticks)
                    dtprev = this.dtProjectStart;
                btnPrev.CommandArgument = dtprev.ToString("d");
                dtNext = dtPageDate + tsPageIncrementor;
                if (dtNext.Ticks > mpp.ProjectHeader.FinishDate.Ticks)
                    dtNext = dtPageDate;
                btnNext.CommandArgument = dtNext.ToString("d");
                #endregion
                this.tblPages.Rows.Add(oRow);
            }
            catch (Exception ex)
            {
                WriteError(Utils.ErrorHandler(ToString(), "DrawPages", ex));
            }
        }
        /// <summary>
        /// Fills tblRU for the current page window. It first calls CalculateData, writes a header
        /// row with the timescale image, then writes one row per item in the requested chunk with
        /// one cell per bottom-tier column, and ends with a filler row.
        /// </summary>
        private void DrawData()
        {
            try {
                string sParentId = "";
                //Color for the main header
                string sColor=this.Session["header_rgb"].ToString();
                // The session value is split on '.', and its first three parts are parsed as
                // integers for the filler cell's colour. A value that does not split and parse
                // this way throws into the catch.
                System.Drawing.Color iConvBack = System.Drawing.Color.FromArgb(int.Parse(sColor.Split('.')[0]), int.Parse(sColor.Split('.')[1]), int.Parse(sColor.Split('.')[2]));
                Velvario.ZENBETRO.Mpp.MPXDuration oTotalWork = null;
                // The first character of the bottom-tier units selects the unit type. Column width
                // is the per-column pixel value times iBottomCount.
                Velvario.ZENBETRO.Mpp.UnitsTypes iUnits = Utils.UnitsTypesFromChar(sBottomUnits[0]);
                int iPixelsPerColumnBottom = Utils.PixelsPerBottomColumn(iUnits, iBottomCount, iTsSize) * iBottomCount;
                // Caches the calendar's working-time answer per column start within this call.
                // Every row shares the same columns, so the calendar is asked once per column
                // rather than once per cell.
                Hashtable htNonWorking = new Hashtable();
                bool bWorking = false;
                Velvario.ZENBETRO.Mpp.MPXCalendar oMainCalendar = mpp.GetProjectCalendar();
                #region Columns
                // Must run before oMainItems is read below.
                this.CalculateData();
                //Write main table
                tblMain.BgColor = Session["header_backcolor"].ToString();
                tblMain.CellPadding = 0;
                tblMain.CellSpacing = 0;
                tblMain.Border = 0;
                tblMain.Width = "100%";
                tblMain.Height = "100%";
                //Write tblPages
                tblPages.Width = new System.Web.UI.WebControls.Unit("100%");
                tblPages.Height = new System.Web.UI.WebControls.Unit("20px");
                tblPages.BorderStyle = System.Web.UI.WebControls.BorderStyle.None;
                tblPages.CellPadding = 0;
                tblPages.CellSpacing = 0;
                //Write header for tblDetails
                tblRU.Width = new System.Web.UI.WebControls.Unit(iWidth.ToString() + "px");
                tblRU.Height = new System.Web.UI.WebControls.Unit("100%");
                tblRU.CellPadding = 0;
                tblRU.CellSpacing = 0;
                tblRU.BorderStyle = System.Web.UI.WebControls.BorderStyle.None;
                tblRU.Rows.Clear();
                TableRow oRow = new TableRow();
                TableCell oCell;

                oCell = new TableCell();
                oCell.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
                oCell.VerticalAlign = System.Web.UI.WebControls.VerticalAlign.Middle;
                oCell.CssClass = "Usg_Header";
                // A 30-pixel spacer keeps the ID column from collapsing.
                oCell.Text = "<IMG src='../Images/pix.gif' width='30'' height='1'>";
                oCell.Width = new System.Web.UI.WebControls.Unit("30px");
                oRow.Cells.Add(oCell);
                //"Resource Name"
                oCell = new TableCell();
                oCell.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
                oCell.VerticalAlign = System.Web.UI.WebControls.VerticalAlign.Middle;
                oCell.CssClass = "Usg_Header";
                oCell.Text = "&nbsp;&nbsp;" + this.mpp.Lang.ValueForKey("RESOURCE_NAME");
                oCell.Wrap = false;
                oRow.Cells.Add(oCell);
                //"Total work"
                oCell = new TableCell();
                oCell.Width = new System.Web.UI.WebControls.Unit("1px");
                oCell.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
                oCell.VerticalAlign = System.Web.UI.WebControls.VerticalAlign.Middle;
                oCell.CssClass = "Usg_Header";
                oCell.Text = "&nbsp;&nbsp;" + this.mpp.Lang.ValueForKey("RESOURCE_WORK");
                oRow.Cells.Add(oCell);
                //"Details"
                oCell = new TableCell();
                oCell.Width = new System.Web.UI.WebControls.Unit("1px");
                oCell.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
                oCell.VerticalAlign = System.Web.UI.WebControls.VerticalAlign.Middle;
                oCell.CssClass = "Usg_Header_Details";
                oCell.Text = "&nbsp;&nbsp;" + this.mpp.Lang.ValueForKey("kFRMPageSetup_View_Details");
                oRow.Cells.Add(oCell);
                #region Calculate image request and write it to the cell 
                // The header tiers are drawn by a separate image request. Every timescale value
                // computed in Page_Load or lnkPage_Command goes into the query string so the image
                // matches the columns below.
                StringBuilder sbRequest = new StringBuilder();
                sbRequest.Append("GenerateImage.aspx?What=GCHeaderTiers");
                sbRequest.Append("&Height=");
                sbRequest.Append(iHeight);
                sbRequest.Append("&DateFrom=");
                sbRequest.Append(dtSDate.ToString("d"));
                sbRequest.Append("&Width=");
                sbRequest.Append(iWidth);
                sbRequest.Append("&TsSize=");
                sbRequest.Append(iTsSize);
                sbRequest.Append("&NumTiers=");
                sbRequest.Append(iNumTiers);
                sbRequest.Append("&TopUnits=");
                sbRequest.Append(sTopUnits);
                sbRequest.Append("&TopCount=");
                sbRequest.Append(iTopCount);
                sbRequest.Append("&MiddleUnits=");
                sbRequest.Append(sMiddleUnits);
                sbRequest.Append("&MiddleCount=");
                sbRequest.Append(iMiddleCount);
                sbRequest.Append("&BottomUnits=");
                sbRequest.Append(sBottomUnits);
                sbRequest.Append("&BottomCount=");
                sbRequest.Append(iBottomCount);
                // The session colour string is sent with "255." in front of it.
                sbRequest.Append("&BackColor=255.");
                sbRequest.Append(this.Session["header_rgb"].ToString());
                sbRequest.Append("&PWSD=");
                sbRequest.Append(this.iProjectWeekStartDay);
                sbRequest.Append("&lng=");
                sbRequest.Append(lang.ShortLanguage);
                sbRequest.Append("&mppfile=");
                sbRequest.Append(mppfile);
                sbRequest.Append("&ViewName=");
                sbRequest.Append(CView.Name);
                sbRequest.Append(pass != null ? "&pass=" + pass : "");
                oCell = new TableCell();
                oCell.Width = new System.Web.UI.WebControls.Unit(iWidth.ToString() + "px");
                // A ColumnSpan of 100 lets the image stretch across all the per-column cells in
                // the rows below.
                oCell.ColumnSpan = 100;
                oCell.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
                oCell.VerticalAlign = System.Web.UI.WebControls.VerticalAlign.Top;
                oCell.CssClass = "Usg_Header_Image";
                System.Web.UI.WebControls.Image imgCell = new System.Web.UI.WebControls.Image();
                imgCell.Width = new System.Web.UI.WebControls.Unit(iWidth.ToString() + "px");
                imgCell.Height = new System.Web.UI.WebControls.Unit(iHeight.ToString() + "px");
                imgCell.BorderStyle = System.Web.UI.WebControls.BorderStyle.None;
                imgCell.ImageUrl = sbRequest.ToString();
                oCell.Controls.Add(imgCell);
                oRow.Cells.Add(oCell);
                #endregion
                tblRU.Rows.Add(oRow);
                #endregion
                #region Content
                // The chunk index and size come from the request; with no PagPage, one chunk holds
                // every item. Chunks are capped at 20 by enlarging the size. For example, 450
                // items at size 10 would give 45 chunks, so the size becomes ceil(450/20) = 23,
                // and chunk 2 covers items 46–68.
                int iPageIndex = Request["PagIndex"] != null ? int.Parse(Request["PagIndex"]) : 0;
                int iPageSize = Request["PagPage"] != null ? int.Parse(Request["PagPage"]) : oMainItems.Count;
                int iMax = (int)Math.Ceiling(oMainItems.Count / (double)iPageSize);
                if (iMax > 20)
                {
                    iMax = 20;
                    iPageSize = (int)Math.Ceiling(oMainItems.Count / (double)iMax);
                }
                int iStart = iPageSize * iPageIndex;
                // The last chunk is cut off at the end of the list.
                int iEnd = iStart + iPageSize > oMainItems.Count ? oMainItems.Count : iStart + iPageSize;

                StringBuilder sb = new StringBuilder();
                // The script publishes the item count. It then calls SetPageSizes on the parent
                // frame, or the grandparent when one exists, with the view type, count, chunk
                // index and size, so the outer page can draw pagination.
                sb.Append(" <SCRIPT language='JavaScript'>");
                sb.Append("var RESOURCESSINVIEW=");
                sb.Append(oMainItems.Count);
                sb.Append(";");
                //Added for weeks view
                sb.Append("if (window.parent != null) { ");
                sb.Append("var w = window.parent; ");
                sb.Append("if (w.parent != null) w = w.parent; ");
                sb.Append("if (w.SetPageSizes != null) w.SetPageSizes('");
                sb.Append(HttpUtility.JavaScriptStringEncode(this.ViewType) + "',");
                sb.Append(oMainItems.Count.ToString() + "," + iPageIndex + ", " + iPageSize + ");");
                sb.Append("}");
                sb.Append("</SCRIPT>");
                this.RegisterClientScriptBlock("Pagination", sb.ToString());
                for (int i = iStart; i < iEnd; i++)
                {
                    UsageItem oCurrent = (UsageItem)oMainItems[i];
                    oRow = new TableRow();
                    #region If main, add selection javascript functionality to the row
                    // Clicking a row selects its resource, or the task behind an assignment or
                    // unassigned task. Header rows without an item get no handler.
                    if (oCurrent.oItem is Velvario.ZENBETRO.Mpp.Resource)
                        oRow.Attributes.Add("onclick", "SetSelectedResource(" + ((Velvario.ZENBETRO.Mpp.Resource)oCurrent.oItem).UniqueID + ");");
                    else if (oCurrent.oItem is Velvario.ZENBETRO.Mpp.ResourceAssignment)
                        oRow.Attributes.Add("onclick", "SetSelectedTask(" + ((Velvario.ZENBETRO.Mpp.ResourceAssignment)oCurrent.oItem).TaskUniqueId + ");");
                    else if (oCurrent.oItem is Velvario.ZENBETRO.Mpp.Task)
                        oRow.Attributes.Add("onclick", "SetSelectedTask(" + ((Velvario.ZENBETRO.Mpp.Task)oCurrent.oItem).UniqueID + ");");
                    #endregion
                    // Only resource rows (resource UniqueID) and assignment rows
                    // (AssignmentUniqueID) get an id. Tasks and header rows get an empty string,
                    // which leaves their name cell unaligned and their work cell without a
                    // double-click handler.
                    sParentId = oCurrent.oItem != null ? (oCurrent.oItem is Velvario.ZENBETRO.Mpp.Resource ? ((Velvario.ZENBETRO.Mpp.Resource)oCurrent.oItem).UniqueID.ToString() : (oCurrent.oItem is Velvario.ZENBETRO.Mpp.ResourceAssignment ? ((Velvario.ZENBETRO.Mpp.ResourceAssignment)oCurrent.oItem).AssignmentUniqueID.ToString() : "")) : "";
                    #region Unique Id
                    oCell = new TableCell();
                    oCell.CssClass = "Usg_Header";
                    oCell.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
                    oCell.VerticalAlign = System.Web.UI.WebControls.VerticalAlign.Middle;
                    System.Web.UI.WebControls.Label oItemLabel = new Label();
                    // Only resource rows show their ID in the first column.
                    oItemLabel.Text = (oCurrent.oType == UsageItemTypes.RESOURCE || oCurrent.oType == UsageItemTypes.RESOURCE_RP ? ((Velvario.ZENBETRO.Mpp.Resource)oCurrent.oItem).ID.ToString() : "&nbsp;");
                    oCell.Controls.Add(oItemLabel);
                    oRow.Cells.Add(oCell);
                    #endregion
                    #region Item Name
                    oCell = new TableCell();
                    if (sParentId != string.Empty)
                        oCell.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
                    oCell.VerticalAlign = System.Web.UI.WebControls.VerticalAlign.Middle;
                    oCell.BorderStyle = System.Web.UI.WebControls.BorderStyle.Solid;
                    oCell.BorderColor = System.Drawing.Color.Silver;
                    oCell.BorderWidth = new System.Web.UI.WebControls.Unit("1px");
                    oCell.BackColor = System.Drawing.Color.White;
                    oCell.Wrap = false;
                    System.Web.UI.WebControls.Image oMargin = new System.Web.UI.WebControls.Image();
                    oMargin.ImageUrl = "../Images/pix.gif";
                    oMargin.Height = new System.Web.UI.WebControls.Unit("10px");
                    // Child rows are indented 40 pixels and top-level rows 16.
                    oMargin.Width = new System.Web.UI.WebControls.Unit(oCurrent.oParent == null ? "16px" : "40px");
                    oMargin.BorderStyle = System.Web.UI.WebControls.BorderStyle.None;
                    oCell.Controls.Add(oMargin);
                    oItemLabel = new Label();
                    // Top-level rows that carry an item are resources in the list CalculateData
                    // builds, so the cast to Resource holds. Overallocated resources get their own
                    // style.
                    oItemLabel.CssClass = oCurrent.oParent == null ?
                        (oCurrent.oItem != null && ((Velvario.ZENBETRO.Mpp.Resource)oCurrent.oItem).Overallocated ? "Usg_Main_Item_Overallocated" : "Usg_Main_Item") : "Usg_Sec_Item";
                    // The name link jumps to the page holding the item's start. A resource uses
                    // its Start when valid, otherwise the start of its first TPDList entry. Tasks
                    // and assignments use Start. Items with neither, and headers, keep the current
                    // page date.
                    string sStartPageDate = dtPageDate.ToString("d");
                    if (oCurrent.oItem != null)
                    {
                        if (oCurrent.oItem is Velvario.ZENBETRO.Mpp.Resource)
                        {
                            if (((Velvario.ZENBETRO.Mpp.Resource)oCurrent.oItem).Start != null && ((Velvario.ZENBETRO.Mpp.Resource)oCurrent.oItem).Start.IsValid())
                            {
                                DateTime dtStart = ((Velvario.ZENBETRO.Mpp.Resource)oCurrent.oItem).Start.Date;
                                sStartPageDate = dtStart.ToString("d");
                            }
                            else if (((Velvario.ZENBETRO.Mpp.Resource)oCurrent.oItem).TPDList.Count > 0)
                            {
                                DateTime dtStart = ((Velvario.ZENBETRO.Mpp.Resource)oCurrent.oItem).TPDList[0].Start;
                                sStartPageDate = dtStart.ToString("d");
                            }
                        }
                        else if (oCurrent.oItem is Velvario.ZENBETRO.Mpp.Task)
                        {
                            DateTime dtStart = ((Velvario.ZENBETRO.Mpp.Task)oCurrent.oItem).Start.Date;
                            sStartPageDate = dtStart.ToString("d");
                        }
                        else if (oCurrent.oItem is Velvario.ZENBETRO.Mpp.ResourceAssignment)
                        {
                            DateTime dtStart = ((Velvario.ZENBETRO.Mpp.ResourceAssignment)oCurrent.oItem).Start.Date;
                            sStartPageDate = dtStart.ToString("d");
                        }
                    }
                    // The tooltip is the file name, without its directory, of the task's or
                    // assignment's ParentFile. Resources and headers get an empty tooltip.
                    string filename = "";
                    if (oCurrent != null && oCurrent.oItem != null)
                    {
                        if (oCurrent.oType == UsageItemTypes.RESOURCE || oCurrent.oType == UsageItemTypes.RESOURCE_RP)
                        {
                            filename = "";
                        }
                        else if (oCurrent.oType == UsageItemTypes.TASK || oCurrent.oType == UsageItemTypes.TASK_RP)
                        {
                            filename = ((Velvario.ZENBETRO.Mpp.Task)oCurrent.oItem).ParentFile.mFileName;
                        }
                        else if (oCurrent.oType == UsageItemTypes.ASSIGNMENT || oCurrent.oType == UsageItemTypes.ASSIGNMENT_RP)
                        {
                            filename = ((Velvario.ZENBETRO.Mpp.ResourceAssignment)oCurrent.oItem).ParentFile.mFileName;
                        }
                        if (filename != "")
                        {
                            FileInfo f = new FileInfo(filename);
                            filename = f.Name;
                        }
                    }
                    // The name is inserted unencoded here because CalculateData already
                    // HTML-encoded it.
                    oItemLabel.Text = "<A href=\"javascript:FindPage('" + sStartPageDate + "');\" title=\"" + 
                        filename + "\" class=\"" + oItemLabel.CssClass + "\">" +
                        oCurrent.sItemName + "</A>";
                    oCell.Controls.Add(oItemLabel);
                    oRow.Cells.Add(oCell);
                    #endregion
                    #region Total work
                    oCell = new TableCell();
                    // Double-click opens the resource or assignment info using the id from
                    // sParentId.
                    if (sParentId != string.Empty)
                        oCell.Attributes.Add("onDblclick", oCurrent.oItem is Velvario.ZENBETRO.Mpp.Resource ? "OpenResourceInfo(" + sParentId + ");": "OpenAssignmentInfo(" + sParentId + ");");
                    oCell.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Right;
                    oCell.VerticalAlign = System.Web.UI.WebControls.VerticalAlign.Middle;
                    oCell.BorderStyle = System.Web.UI.WebControls.BorderStyle.Solid;
                    oCell.BorderColor = System.Drawing.Color.Silver;
                    oCell.BorderWidth = new System.Web.UI.WebControls.Unit("1px");
                    oCell.BackColor = System.Drawing.Color.White;
                    oCell.Wrap = false;
                    oItemLabel = new Label();
                    // The float total is converted back to decimal and formatted as work in the
                    // file's language.
                    oItemLabel.Text = new Velvario.ZENBETRO.Mpp.MPPWork(mpp, (decimal)oCurrent.fTotalWork).ToString(mpp.Lang);
                    oItemLabel.CssClass = oCurrent.oParent == null ?
                        (oCurrent.oItem != null && ((Velvario.ZENBETRO.Mpp.Resource)oCurrent.oItem).Overallocated ? "Usg_Main_Item_Overallocated" : "Usg_Main_Item") : "Usg_Sec_Item";
                    oCell.Controls.Add(oItemLabel);
                    oRow.Cells.Add(oCell);
                    #endregion
                    #region Details
                    oCell = new TableCell();
                    oCell.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Right;
                    oCell.VerticalAlign = System.Web.UI.WebControls.VerticalAlign.Middle;
                    oCell.Width = new System.Web.UI.WebControls.Unit("30px");
                    oCell.CssClass = (oCurrent.oParent == null ? "Usg_Main_Item_Details" : "Usg_Sec_Item_Details");
                    oCell.Wrap = false;
                    oItemLabel = new Label();
                    oItemLabel.Text = this.mpp.Lang.ValueForKey("kTaskFieldColumn_Work");
                    oCell.Controls.Add(oItemLabel);
                    oRow.Cells.Add(oCell);
                    #endregion
                    #region Content for main item
                    // Columns start at dtSDate and advance by iBottomCount bottom units until
                    // dtEDate, so the last column may extend past dtEDate.
                    DateTime dtColumn = dtSDate;
                    while (dtColumn.Ticks < dtEDate.Ticks)
                    {
                        DateTime dtEnd = Utils.AddUnit(dtColumn, iUnits, iBottomCount);
                        // Rows with an item ask the cache by that item. The Unassigned header asks
                        // by the string key "Unassigned". Subproject headers get no value.
                        switch (oCurrent.oType)
                        {
                            case UsageItemTypes.RESOURCE:
                            case UsageItemTypes.TASK:
                            case UsageItemTypes.RESOURCE_RP:
                            case UsageItemTypes.TASK_RP:
                            case UsageItemTypes.ASSIGNMENT:
                            case UsageItemTypes.ASSIGNMENT_RP:
                                oTotalWork = RUCache.GetDuration(oCurrent.oItem, dtColumn, dtEnd);
                                break;
                            case UsageItemTypes.UNASSIGNED:
                                oTotalWork = RUCache.GetDuration("Unassigned", dtColumn, dtEnd);
                                break;
                            case UsageItemTypes.UNASSIGNED_SUBPRJ:
                                oTotalWork = null;
                                break;
                        }
                        
                        if (!htNonWorking.ContainsKey(dtColumn))
                        {
                            // The range is shrunk by one millisecond at each end so the column's
                            // boundary instants do not decide whether it counts as working time.
                            // The answer is stored under the column start for later rows.
                            bWorking = oMainCalendar.isWorkingRange(dtColumn.AddMilliseconds(1), dtEnd.AddMilliseconds(-1));
                            htNonWorking.Add(dtColumn, bWorking);
                        }
                        else
                            bWorking = (bool)htNonWorking[dtColumn];
                        oCell = new TableCell();
                        oCell.Width = new System.Web.UI.WebControls.Unit(iPixelsPerColumnBottom.ToString() + "px");
                        oCell.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Right;
                        oCell.VerticalAlign = System.Web.UI.WebControls.VerticalAlign.Middle;
                        // Non-working columns use one style for every row; working columns are
                        // styled by row level.
                        oCell.CssClass = (bWorking ? (oCurrent.oParent == null ? "Usg_Item_Main" : "Usg_Item_Sec") : "Usg_Item_NonWorking");
                        oItemLabel = new Label();
                        // Empty or zero work shows a blank cell, and overallocated work is shown
                        // in red.
                        oItemLabel.Text = (oTotalWork != null && oTotalWork.Duration > 0 ? oTotalWork.ToString(lang, mpp) : "&nbsp;");
                        oItemLabel.ForeColor = (oTotalWork != null && oTotalWork.Duration > 0 && oTotalWork.Overallocated ? System.Drawing.Color.Red : System.Drawing.Color.Black);
                        oCell.Controls.Add(oItemLabel);
                        oRow.Cells.Add(oCell);
                        // Advances by the same step that produced dtEnd.
                        dtColumn = Utils.AddUnit(dtColumn, iUnits, iBottomCount);
                    }
                    #endregion
                    this.tblRU.Rows.Add(oRow);
                }
                #endregion
                //Empty fill cell
                oRow = new TableRow();
                oCell = new TableCell();
                oCell.BackColor = iConvBack;
                oCell.ColumnSpan = 3;
                oCell.Height = new System.Web.UI.WebControls.Unit("100%");
                oRow.Cells.Add(oCell);
                this.tblRU.Rows.Add(oRow);
            }
            catch (Exception ex)
            {
                WriteError(Utils.ErrorHandler(ToString(), "DrawData", ex));
            }
        }
        #endregion
        #region Web Designer
        /// <summary>
        /// Tells the hosting screen that this view supports sorting, filtering and pagination.
        /// </summary>
        override public void SetCustomCapabilities()
        {
            this.Capabilities.CanSort = true;
            this.Capabilities.CanFilter = true;
            this.Capabilities.CanPagination = true;
        }
		/// <summary>
		/// Identifies this page as the resource usage screen.
		/// </summary>
		override public Velvario.ZENBETRO.Mpp.ScreenTypes AssociatedScreenType
		{
			get{return Velvario.ZENBETRO.Mpp.ScreenTypes.RESOURCE_USAGE;}
        }
        /// <summary>
        /// Handlers are wired before base.OnInit so Page_Load is attached before the Load event.
        /// The page links made in DrawPages are wired there instead.
        /// </summary>
        override protected void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }
        private void InitializeComponent()
        {
            this.Load += new System.EventHandler(this.Page_Load);
            this.btnPrev.Command += new CommandEventHandler(this.lnkPage_Command);
            this.btnNext.Command += new CommandEventHandler(this.lnkPage_Command);
        }
        #endregion
	}
}

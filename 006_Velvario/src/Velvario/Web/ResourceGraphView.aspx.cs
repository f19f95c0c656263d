/*
 * Code-behind for a resource graph page: Page_Load opens the project file, picks the view (a lower
 * view from session or by name, otherwise the active view), reads zoom and language settings, then
 * hands its fields by reference to the static Initialize. Initialize picks one resource and builds
 * a sorted list of daily peak allocations from project start to finish. It then merges those days
 * into zoom-sized buckets, tracking the largest bucket value to widen the graph columns. The
 * helpers compute zoom step ends, a weekly days-off bitmask and header query strings for the page
 * markup.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Collections;

using Velvario.ZENBETRO.Mpp;

namespace Velvario.Web
{
	public class ResourceGraphView : ScreenView , System.Web.SessionState.IRequiresSessionState
	{
		#region globals
		public string QueryWithoutResourceGraphOption = "";
		public string strProjectName = "";
		public string strLocation = "";
		public string strEmailLocation = "";
		public string ImagesPath = "";
        protected string viewname = "";
		public Resource[] Resources;
		public MPPFile mpp;
        private ViewData CView;
		public Lang lang;
		public bool[] DayWorking;
		public string[] mts = new string[]{"Jan","Feb","Mar","Apr","May","Jun","Jul","Aug","Sep","Oct","Nov","Dec"};

		public string mResourceUniqueID;
		/// <summary>
		/// Passed by reference into Initialize, which can only grow it so that the widest formatted
		/// percentage still fits.
		/// </summary>
		public int ColumnWidthInPixels 					 = 16;
		public int CharacterWidthInPixels 			 = 7;
		public string key;
		public string tuid;
		public bool mHasResources;
		public float mMaxUnits;
		public float mMax;
		public string mError = "";
		public float slider;
		
        public DateTime sdate;
        public DateTime edate;
        public DateTime cdate;
        public DateTime ocdate;
		public SortedList aAllocation;
        public SortedList aAllocationZoom;
		public Allocation mAlloc;
		public float MaxResourceValue 	= 0.0F;

		public int Zoom;//1:Day, 2:3Day, 3:Week, 4:Month
		#endregion
    #region Capabilities
		public override void SetCustomCapabilities()
		{
			this.Capabilities.CanSort=true;
			this.Capabilities.CanFilter=true;
			this.Capabilities.CanZoom=true;
		}
		public override Velvario.ZENBETRO.Mpp.ScreenTypes AssociatedScreenType
		{
			get
			{
				return Velvario.ZENBETRO.Mpp.ScreenTypes.RESOURCE_GRAPH;
			}
		}
    #endregion
        #region WebForm Designer generated code
        protected HtmlForm frmResourceGraphView;

        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
        }
        #endregion

		/// <summary>
		/// Any failure, including a failed file open or a bad zoom value, is caught and shown
		/// through mError instead of failing the request.
		/// </summary>
		protected void Page_Load(object sender, EventArgs e)
		{
			try
			{
				Response.Expires = -1;
				string				username;
				username = Request.QueryString["mppfile"];
        viewname = Request.QueryString["ViewName"];
 				mpp = Utils.OpenMppFile(this,ref mError,true ,true , out username);
				mpp.reprocessResourceData();

        // A lower view prefers a ViewData already held in session and falls back to the named view
        // of the project.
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

				lang = mpp.Lang;									// Translations
				// Keeps the URL up to the page name; if the page name is absent, IndexOf gives -1
				// and Substring throws into the catch below.
				strEmailLocation = Request.Url.AbsoluteUri.Substring(0,Request.Url.AbsoluteUri.IndexOf("ResourceGraphView.aspx?"));
				strLocation = "../";
				ImagesPath = strLocation + "Images/";

				Utils.LoadLanguage(ref lang,this);
				strProjectName = mpp.ProjectHeader.ProjectTab;

				// Without a Zoom query value the application-wide default applies; a non-numeric
				// value throws from int.Parse.
				Zoom = int.Parse(Request.QueryString["Zoom"] == null ? Application["DefaultZoom"].ToString() : Request.QueryString["Zoom"]);
				QueryWithoutResourceGraphOption = Utils.QueryStringWithout(Request,"ResourceGraphOption");

        Initialize(mpp, CView, Request, Zoom, ref this.ColumnWidthInPixels, CharacterWidthInPixels,ref mError, ref this.aAllocation, ref this.aAllocationZoom, out this.MaxResourceValue, ref this.sdate, ref this.edate, ref this.ocdate, ref this.Resources, ref this.mHasResources, out this.slider, out this.mMaxUnits, ref this.mResourceUniqueID, ref this.DayWorking);
			}
			catch(Exception exg)
			{
				mError = "Page_Load: " + exg.Message;
			}
		}

    /// <summary>
    /// Builds the daily and the zoomed allocation lists of the selected resource.
    /// </summary>
    /// <param name="mpp">Project instance</param>
    /// <param name="CView">View data</param>
    /// <param name="Request">request parametrs</param>
    /// <param name="Zoom">Zoom value</param>
    /// <param name="mError">Error string</param>
    /// <param name="aAllocation">List of all allocations</param>
    /// <param name="aAllocationZoom">List of allocation with zoom</param>
    /// <param name="MaxResourceValue">maximum value of resource value</param>
    /// <param name="sdate">start date</param>
    /// <param name="edate">end date</param>
    /// <param name="ocdate">old current date</param>
    /// <param name="Resources">array of resources</param>
    /// <param name="mHasResources">if project have any resources - True otherwise False</param>
    /// <param name="slider">slider value</param>
    /// <param name="mMaxUnits">max units in allocations</param>
    /// <param name="mResourceUniqueID">unique identifier for resource</param>
    /// <param name="DayWorking">array that indicates whether resource works in a particular day</param>
    public static void Initialize(MPPFile mpp, ViewData CView, HttpRequest Request, int Zoom, ref int ColumnWidthInPixels, int CharacterWidthInPixels, ref string mError, ref SortedList aAllocation, ref SortedList aAllocationZoom, out float MaxResourceValue, ref DateTime sdate, ref DateTime edate, ref DateTime ocdate, ref Resource[] Resources, ref bool mHasResources, out float slider, out float mMaxUnits, ref string mResourceUniqueID, ref bool [] DayWorking)
    {
        // Out values are set first so the caller gets defined results even when an exception is
        // caught below.
        MaxResourceValue = 0.0f;
        slider = 100.0f;
        mMaxUnits = 0.0f;

      try
      {
        sdate = mpp.ProjectHeader.StartDate;
        Utils.SetTime000(ref sdate);
        edate = mpp.ProjectHeader.FinishDate;
        Utils.SetTime000(ref edate);
        Utils.CorrectStartAndFinishDates(ref sdate, ref edate, Zoom, 0);
        DateTime cdate = sdate;
        ocdate = cdate;

        // With no resources the dates are set but both allocation lists stay as they were.
        if (CView.AllResources.Count == 0)
            return;

        // The ResourceGraphOption query value chooses the resource; without it the first resource
        // in the view is used.
        mResourceUniqueID = Request.QueryString["ResourceGraphOption"] == null ? ((Resource)CView.AllResources[0]).UniqueID.ToString() : Request.QueryString["ResourceGraphOption"];

        int _mResourceUniqueID = System.Convert.ToInt32(mResourceUniqueID);

        mHasResources = CView.AllResources.Count > 0;

        ArrayList Res = CView.AllResources;
        int count = Res.Count;
		Velvario.ZENBETRO.Mpp.Resource rs = null;
        Resources = new Resource[count];
        int id = 0;
		foreach(Resource r in Res)
		{
			Resources[id] = r;
			// A matching UniqueID selects the resource, and an ID of -1 selects the first one.
			if (Resources[id].UniqueID == _mResourceUniqueID || (_mResourceUniqueID == -1 && id == 0))
			{
				rs = Resources[id];
			}
			id++;
		}

		CView.Tag = rs;

    // Replaces -1 with the real first resource ID for the rest of the page.
    if (mHasResources && mResourceUniqueID == "-1")
        mResourceUniqueID = Resources[0].UniqueID.ToString();

    if (mHasResources)
        mMaxUnits = ((float)rs.MaxUnits.Percent / 100.0f);

		// The resource calendar is preferred; the project calendar is the fallback, and without
		// either no working days can be judged.
		MPXCalendar calendar = rs.ResourceCalendar;
    if (calendar == null)
        calendar = rs.ParentFile.GetProjectCalendar();

    if (calendar == null)
        throw(new Exception("Project's calendar is null."));

		aAllocation = new SortedList();
		// One entry per calendar day, keyed "year_month_day" with no zero padding; non-working
		// days keep a value of zero, and working days take the peak units over the day.
		while(edate.Ticks >= cdate.Ticks)
		{
      string cdatel = cdate.Year+"_"+cdate.Month+"_"+cdate.Day;
			Allocation alloc = new Allocation();
			alloc.Start = cdate;
			alloc.Finish = cdate.AddDays(1.0);
			
			float peakValue = 0.0f;
			if (calendar.isWorkingDate(cdate))
				peakValue = (float)rs.TPDList.GetIntervalPeak(alloc.Start,alloc.Finish);

			alloc.PeakUnits = peakValue;
			alloc.Value = peakValue;
      
      aAllocation.Add(cdatel, alloc);
			cdate = alloc.Finish;
		}

		// The second pass restarts at the corrected start date, so each day it looks up was
		// created by the first pass.
		cdate = ocdate;
		MaxResourceValue = 0.0F;
    aAllocationZoom = new SortedList();
    // Each bucket spans one zoom step and takes the maximum daily value inside it. For example,
    // with Zoom 3 starting on a Monday, the seven daily values from Monday to Sunday give one
    // bucket whose Value is their largest and whose Finish is Sunday.
    while( (edate.Ticks-cdate.Ticks) >= 0)
		{
      string cdatel = cdate.Year+"_"+cdate.Month+"_"+cdate.Day;
      DateTime cnextweek = EndOfZoomStep(cdate, Zoom);

			Allocation alloc = new Allocation();
			alloc.Value = 0.0f;
			alloc.PeakUnits = 0.0f;
			alloc.Start = cdate;
			// Also stops at the project finish, so the last bucket may hold fewer days than a full
			// step.
			while ((cnextweek.Ticks - cdate.Ticks) > 0 && (edate.Ticks-cdate.Ticks) >= 0)
			{
        string cdatel_days = cdate.Year+"_"+cdate.Month+"_"+cdate.Day;
        Allocation localAlloc;
        if (aAllocation[cdatel_days] != null)
            localAlloc = (Allocation)System.Convert.ChangeType(aAllocation[cdatel_days],typeof(Allocation));
        else
            throw new System.Exception("NULL Alloc");

				alloc.Value = Math.Max(alloc.Value,localAlloc.Value);

				// Finish ends up as the start of the last day included, not an exclusive end.
				if (alloc.Finish < cdate)
					alloc.Finish = cdate;

				MaxResourceValue = Math.Max(MaxResourceValue,alloc.Value);
				cdate = cdate.AddDays(1.0);
			}

			aAllocationZoom.Add(cdatel, alloc);
		}
		
		// Width is the character count of the rounded percentage. For example, a maximum of 12.5
		// becomes 1250, formatted "1,250" (5 characters × 7 = 35 pixels), which beats the default
		// of 16; a maximum of zero formats as an empty string and leaves the width unchanged.
		ColumnWidthInPixels = Math.Max(ColumnWidthInPixels,((int)Math.Round(System.Convert.ToDouble((MaxResourceValue * 100)))).ToString("#,###").Length * CharacterWidthInPixels);
      }
    catch (System.Exception ex)
    {
          mError = Utils.ErrorHandler("ResourceGraphView","Initialize",ex);
    }

  }

    /// <summary>
    /// Returns a 7-bit mask where bit i is set when the day i days after start is off. Without
    /// usable DayWorking data only weekends are off, so a Monday start gives 32 + 64 = 96.
    /// </summary>
    public static int BitMapForWeekThatStartsOn(DateTime sdate, bool[] DayWorking, DateTime start)
  {
    int daysOff = 0;
		DateTime day;

    try
    {
    if (sdate == DateTime.MinValue)
        return 0;

		// Moves back to the Sunday of sdate's week; offsets into DayWorking are counted from that
		// Sunday.
		day = sdate.AddDays((System.Convert.ToInt32(sdate.DayOfWeek) * -1));
		Utils.SetTime000(ref start);

		for (int i=0;i<7;i++)
		{
      int offset = (start - day).Days;
      bool isWorking = false;

      if (DayWorking != null && offset >= 0 && offset < DayWorking.Length)
        isWorking = DayWorking[offset];
      else
        if (start.DayOfWeek != DayOfWeek.Saturday && start.DayOfWeek != DayOfWeek.Sunday)
          isWorking = true;

      if (!isWorking)
				daysOff += 1<<i;

		  start = start.AddDays(1.0);
		}
    return daysOff;
    }
    catch (System.Exception ex)
    {
      throw(new System.Exception("BitMapForWeekThatStartsOn: " + ex.Message));
    }
  }

  /// <summary>
  /// One zoom step forward; Zoom 4 uses AddMonths, which clamps the day, so January 31 steps to the
  /// last day of February.
  /// </summary>
  public static DateTime EndOfZoomStep(DateTime cdate, int Zoom)
  {
    switch (Zoom)
    {
      default:						// Days
        return cdate.AddDays(1.0);
      case 2:						// 3 Days
        return cdate.AddDays(3.0);
      case 3:						// 1 Week
        return cdate.AddDays(7.0);
      case 4:						// 1 Month
        return cdate.AddMonths(1);
    }
  }

  /// <summary>
  /// Moves several zoom steps at once with the same step sizes as the single-step overload.
  /// </summary>
  public static DateTime EndOfZoomStep(DateTime cdate, int steps, int Zoom)
  {
    switch (Zoom)
    {
      default:						// Days
        return cdate.AddDays(steps);
      case 2:						// 3 Days
        return cdate.AddDays(steps*3);
      case 3:						// 1 Week
        return cdate.AddDays(steps*7);
      case 4:						// 1 Month
        return cdate.AddMonths(steps);
    }
  }

		/// <summary>
		/// Builds seven query parameters D0 to D6, one per zoom step, holding a one-letter label.
		/// The label is the first letter of the day name at Zoom 1, otherwise the first letter of
		/// the month abbreviation, e.g. "&amp;D0=M" for a Monday.
		/// </summary>
		public string QueryForHeader(DateTime cdate, int Zoom)
		{
			string header = "";
			for (int j=0; j<7; j++)
			{
				header += "&D"+j+"="+(Zoom==1 ? cdate.DayOfWeek.ToString().Substring(0,1) : mts[cdate.Month-1].Substring(0,1)+"");
				cdate = EndOfZoomStep(cdate, Zoom);
			}

			return header;
		}

		#region " "
    protected System.Web.Profile.DefaultProfile Profile
    {
      get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
    }
    protected ASP.global_asax ApplicationInstance
    {
      get { return (ASP.global_asax)this.Context.ApplicationInstance; }
    }
		#endregion

	  /// <summary>
	  /// One graph column: Value is the peak units used for drawing, and Start and Finish bound the
	  /// days it covers.
	  /// </summary>
	  public struct Allocation
	  { 
		  public float Value;
		  public float PeakUnits;
		  public System.DateTime Start;
		  public System.DateTime Finish;
	  };
	}
}

/*
 * Drives a timescale settings form for one project view. Page_Load opens the project file and the
 * view named by the ID or ViewName query value, acts on optional delete requests, loads localized
 * labels, and seeds session values such as date format, bar colors, group height and schedule
 * bounds. On the first request it fills the three tier unit lists with power-of-two codes and
 * selects items from the view's timescale style through GetIntervalValue, checkTier and the select
 * methods. unitsTypes writes JavaScript array assignments, and the postback handlers rework tier
 * layout and session colors, relying on MPPFile and CView set by Page_Load.
 */
namespace Velvario.Web
{
	#region using
	using System;
	using System.Collections;
	using System.Configuration;
	using System.Drawing;
	using System.Text;
	using System.Web;
	using System.Web.Profile;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.HtmlControls;
	using System.Web.UI.WebControls;
	using Velvario.ZENBETRO.Mpp;
	#endregion

	public partial class TimeScale : System.Web.UI.Page, IRequiresSessionState
    {
        #region Declare objects and constants

        /// <summary>
        /// Project file opened at the start of Page_Load; the helpers and event handlers read
        /// language strings, views, filters, cross tabs and schedule dates through it. ASP.NET runs
        /// Page_Load before control events, so the handlers can rely on it being set.
        /// </summary>
        MPPFile MPPFile;
		/// <summary>
		/// Fixed date text that the handlers parse with Convert.ToDateTime under the current
		/// culture; the day comes first, so it parses only where a day-first order applies, since
		/// 15 cannot be a month.
		/// </summary>
		const string DateTimeMinTemp = "15/1/1999 12:00:00 AM";
		const string StringTemp = "\"15/1/1999 12:00:00 AM\"";
		protected string sWeekStartDay = "1";
		/// <summary>
		/// Localized captions, all filled in Page_Load from the file's language table and empty
		/// until then; the protected ones can be read by the .aspx markup because that page class
		/// derives from this one.
		/// </summary>
		protected string kTimescale = String.Empty;
		protected string kFRMTimescale_TopTierForm = String.Empty;
		protected string kFRMTimescale_MiddleTierForm = String.Empty;
		protected string kFRMTimescale_BottomTierForm = String.Empty;
		protected string kFRMTimescale_Units = String.Empty;
		protected string kFRMTimescale_Count = String.Empty;
		protected string kFRMTimescale_Show = String.Empty;
		protected string kFRMTimescale_Size = String.Empty;
		protected string kFRMTimescale_Preview = String.Empty;
		string kFRMTimescale_DisplayAs = String.Empty;
		string kFRMTimescale_Group = String.Empty;
		string kFRMTimescale_Align = String.Empty;
		string kFRMTimescale_Ticks = String.Empty;
		string kFRMTimescale_Show2 = String.Empty;
		string kFRMTimescale_Shading = String.Empty;
		string kBool_yes = String.Empty;
		string kBool_no = String.Empty;
		string kAllTasksTimescale = String.Empty;
		string kCustomizeTimescale = String.Empty;
		protected string kOK = String.Empty;
		protected string kCancel = String.Empty;
		string kTime_minutes = String.Empty;
		string kTime_hours = String.Empty;
		string kTime_days = String.Empty;
		string kTime_weeks = String.Empty;
		string kTime_months = String.Empty;
		string kTime_quarters = String.Empty;
		string kTime_halves = String.Empty;
		string kTime_years = String.Empty;
		protected string kFRMTimescale_ErrMsg = String.Empty;
		protected string sStartDate = String.Empty;
		protected double fTotalDays;
		/// <summary>
		/// Set from the view's timescale start and end dates by selectTop and selectMiddle;
		/// selectBottom does not touch them, so after it they keep whatever an earlier call stored,
		/// or DateTime.MinValue.
		/// </summary>
		DateTime gdtViewStartDate,	gdtViewEndDate;
		/// <summary>
		/// View resolved in Page_Load from the same key used to open the file; its Style.Timescale
		/// tiers drive the first-load list selections and checkTier, and its ViewBarStyle colors
		/// feed the session.
		/// </summary>
		protected Velvario.ZENBETRO.Mpp.View CView;

		/// <summary>
		/// Receives the JavaScript statements appended by unitsTypes on the first request; it is
		/// protected so the page markup can read it.
		/// </summary>
		protected StringBuilder jsUnitsTypesChars = new StringBuilder();
		/// <summary>
		/// Its Count sets how many per-entry rows unitsTypes writes before the fixed rows and where
		/// those fixed rows start; it begins empty and this class adds nothing to it.
		/// </summary>
		Hashtable oMonth = new Hashtable();

		/// <summary>
		/// Tier tab links whose NavigateUrl lnk_Click rewrites into javascript: calls to the client
		/// DoClick function.
		/// </summary>
		protected HyperLink toptab_lnk;
		protected HyperLink middletab_lnk;
		protected HyperLink bottomtab_lnk;
		/// <summary>
		/// The unit lists carry power-of-two codes, 1 up to 128, added in Page_Load on the first
		/// request. GetIntervalValue returns codes from the same set, so a view's tier interval can
		/// be selected with SelectedValue directly; its 0 and 256 results have no item in these
		/// lists.
		/// </summary>
		protected DropDownList DropDownList_Top_Units;
		protected DropDownList DropDownList_Top_Count;
		protected DropDownList DropDownList_Middle_Units;
		protected DropDownList DropDownList_Middle_Count;
		protected DropDownList DropDownList_Bottom_Units;
		protected DropDownList DropDownList_Bottom_Count;
		protected DropDownList DropDownList_Show;
		protected DropDownList DropDownList_Size;
		protected HtmlInputHidden history_tu;
		protected HtmlInputHidden history_tc;
		protected HtmlInputHidden history_mu;
		protected HtmlInputHidden history_mc;
		protected HtmlInputHidden history_bu;
		protected HtmlInputHidden history_bc;
		protected HtmlForm frmTimescale;

		#endregion

		#region Page Initialize
		/// <summary>
		/// Work happens in a fixed order: open the file and view, act on delete requests, load
		/// captions, seed session values, then on the first request build and select the lists. The
		/// later steps read MPPFile and CView, so the opening lines must stay first.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
        {
            Session["sProjectPath"] = Session["DefaultPath"];

            #region Set Path Variables

            string sFilePath = String.Empty;
            string sHost = String.Empty;

            // ID wins over ViewName; the same object goes to OpenMppFile and GetView so both
            // resolve one view. The new Object() is always overwritten, so with neither key
            // present the view key is null.
            Object oViewToUse = new Object();
            if (!string.IsNullOrEmpty(Request.QueryString["ID"]))
                oViewToUse = Request.QueryString["ID"];
            else
                oViewToUse = Request.QueryString["ViewName"];

            // Create MPP File
            MPPFile = Velvario.Web.Utils.OpenMppFile(this, ref sFilePath, false, false, out sHost, oViewToUse);

            // Get View
            CView = MPPFile.GetView(oViewToUse);
            #endregion

			// Each delete request acts whenever its key is present, whatever the value, and runs
			// before any caption or session value is built, so any removal and save happen before
			// the rest of the page reads the file.
			if (Request.QueryString["deleteallcustomcross"] != null)
			{
				deleteallcustomcross();
			}

			if (Request.QueryString["deleteallcustomfilter"] != null)
			{
				deleteallcustomfilter();
			}

            #region Initialize language constants

            #region Kbool
            // Captions come from MPPFile.Lang by key; the keys repeat the field names except for
            // the OK and Cancel buttons and the two all-tasks and customize captions, which use
            // their own keys.
            kBool_yes = MPPFile.Lang.ValueForKey("kBool_yes");
            kBool_no = MPPFile.Lang.ValueForKey("kBool_no");
            #endregion

            //Siebel Issue - 1-7PJON2 - Bug ID 11-9HBHK88
            kAllTasksTimescale = MPPFile.Lang.ValueForKey("CAlltaskstimescale");
            kCustomizeTimescale = MPPFile.Lang.ValueForKey("CCustomizetimescale");

            kOK = MPPFile.Lang.ValueForKey("kBtn_ok");
            kCancel = MPPFile.Lang.ValueForKey("kBtn_cancel");
            kTimescale = MPPFile.Lang.ValueForKey("kTimescale");
            kFRMTimescale_TopTierForm = MPPFile.Lang.ValueForKey("kFRMTimescale_TopTierForm");
            kFRMTimescale_MiddleTierForm = MPPFile.Lang.ValueForKey("kFRMTimescale_MiddleTierForm");
            kFRMTimescale_BottomTierForm = MPPFile.Lang.ValueForKey("kFRMTimescale_BottomTierForm");
            kFRMTimescale_Units = MPPFile.Lang.ValueForKey("kFRMTimescale_Units");
            kFRMTimescale_Count = MPPFile.Lang.ValueForKey("kFRMTimescale_Count");
            kFRMTimescale_Show = MPPFile.Lang.ValueForKey("kFRMTimescale_Show");
            kFRMTimescale_Size = MPPFile.Lang.ValueForKey("kFRMTimescale_Size");
            kFRMTimescale_DisplayAs = MPPFile.Lang.ValueForKey("kFRMTimescale_DisplayAs");
            kFRMTimescale_Group = MPPFile.Lang.ValueForKey("kFRMTimescale_Group");
            kFRMTimescale_Align = MPPFile.Lang.ValueForKey("kFRMTimescale_Align");
            kFRMTimescale_Ticks = MPPFile.Lang.ValueForKey("kFRMTimescale_Ticks");
            kFRMTimescale_Show2 = MPPFile.Lang.ValueForKey("kFRMTimescale_Show2");
            kFRMTimescale_Shading = MPPFile.Lang.ValueForKey("kFRMTimescale_Shading");
            kFRMTimescale_Size = MPPFile.Lang.ValueForKey("kFRMTimescale_Size");

            #region Time

            kTime_minutes = MPPFile.Lang.ValueForKey("kTime_minutes");
            kTime_hours = MPPFile.Lang.ValueForKey("kTime_hours");
            kTime_days = MPPFile.Lang.ValueForKey("kTime_days");
            kTime_weeks = MPPFile.Lang.ValueForKey("kTime_weeks");
            kTime_months = MPPFile.Lang.ValueForKey("kTime_months");
            kTime_quarters = MPPFile.Lang.ValueForKey("kTime_quarters");
            kTime_halves = MPPFile.Lang.ValueForKey("kTime_halves");
            kTime_years = MPPFile.Lang.ValueForKey("kTime_years");
            #endregion

            kFRMTimescale_ErrMsg = MPPFile.Lang.ValueForKey("kFRMTimescale_ErrMsg");
			#endregion

            #region Session Variables

            #region viewbar_datestring
            // View Bar Date Format 
            // Default Date and Time = yyyy-MM-dd HH:mm:ss
            string sDefaultDateFormat = "yyyy-MM-dd HH:mm:ss";
            // The date format is fixed once per session: only a missing or empty
            // viewbar_datestring makes the file's DateFormat code get mapped to a .NET format
            // string, and later requests reuse the stored value even if the file changes.
            if (Session["viewbar_datestring"] == null || Convert.ToString(Session["viewbar_datestring"]) == string.Empty)
            {
                // GetKeyValue reads the project's DateFormat setting as text, which the switch
                // compares as code strings.
                string sDateFormat = MPPFile.GetKeyValue("DateFormat");

                // Example: code "3" stores MM/dd/yyyy and "1" stores d-MMM-yyyy. Several codes
                // share a result ("10" matches "3"; "12" and "13" match "2"), and any unlisted
                // code, or a null from GetKeyValue, takes the default.
                switch (sDateFormat)
                {
                    case "3":
                        Session["viewbar_datestring"] = "MM/dd/yyyy";
                        break;
                    case "8":
                        Session["viewbar_datestring"] = "MM/dd/yy HH:mm";
                        break;
                    case "9":
                        Session["viewbar_datestring"] = "MM/dd HH:mm";
                        break;
                    case "10":
                        Session["viewbar_datestring"] = "MM/dd/yyyy";
                        break;
                    case "11":
                        Session["viewbar_datestring"] = "MM/dd/yy";
                        break;
                    case "2":
                        Session["viewbar_datestring"] = "dd/M/yyyy";
                        break;
                    case "14":
                        Session["viewbar_datestring"] = "dd/M/yy HH:mm";
                        break;
                    case "15":
                        Session["viewbar_datestring"] = "dd/M HH:mm";
                        break;
                    case "12":
                        Session["viewbar_datestring"] = "dd/M/yyyy";
                        break;
                    case "13":
                        Session["viewbar_datestring"] = "dd/M/yyyy";
                        break;
                    case "0":
                        Session["viewbar_datestring"] = "d-MMM yy H:mm";
                        break;
                    case "6":
                        Session["viewbar_datestring"] = "d-MMM H:mm";
                        break;
                    case "1":
                        Session["viewbar_datestring"] = "d-MMM-yyyy";
                        break;
                    case "4":
                        Session["viewbar_datestring"] = "d-MMM-yy";
                        break;
                    case "5":
                        Session["viewbar_datestring"] = "d-MMM";
                        break;
                    //Siebel Issue – 1-7MONSD1 - Bug ID - 11-I9IBRMX : Time-Scale incorrect when Setting the "Format of Date Page " to "MM/YYYY"
                    case "16":
                        // Month and year only, e.g. Jan-1999 under an English culture, so no day
                        // is shown in the view bar.
                        Session["viewbar_datestring"] = "MMM-yyyy";
                        break;

                    default:
                        Session["viewbar_datestring"] = sDefaultDateFormat;
                        break;
                }
            }
            #endregion

            // Client script fragments, one per tier; they stay empty unless a Tier query value is
            // present, and are only passed on to checkTier, which appends to its own copies
            // because strings are immutable.
            string sTopControl = string.Empty;
            string sMiddleControl = string.Empty;
            string sBottomControl = string.Empty;
            // Tier must be a CROSS_TIERS member name or a number; any other text makes Enum.Parse
            // throw ArgumentException, which is not caught here. A number matching no member
            // parses but hits no case, leaving hid_Tier and the scripts unset.
            if (!string.IsNullOrEmpty(Request.QueryString["Tier"]))
            {
                // Each case writes the tier number into hid_Tier and builds the three scripts; the
                // cases differ only in indexes, e.g. the middle script sets Bottom_Count to 1
                // under TOP but 2 under MIDDLE and BOTTOM, and BOTTOM's bottom script sets
                // Top_Units to 2.
                switch ((Constants.CROSS_TIERS)Enum.Parse(typeof(Constants.CROSS_TIERS), Request.QueryString["Tier"]))
                {
                    case Constants.CROSS_TIERS.TOP:
                        hid_Tier.Value = Convert.ToInt16(Constants.CROSS_TIERS.TOP).ToString();
                        // The ctl00_contents_ prefix is the client ID ASP.NET gives these lists
                        // inside a master page's contents placeholder, so renaming the lists or
                        // the placeholder breaks these lookups.
                        sTopControl = "document.getElementById('ctl00_contents_DropDownList_Middle_Count').selectedIndex = 0;";
                        sTopControl = sTopControl + "document.getElementById('ctl00_contents_DropDownList_Middle_Units').selectedIndex = 0;";

                        sTopControl = sTopControl + "document.getElementById('ctl00_contents_DropDownList_Bottom_Units').SelectedIndex = 1;";
                        sTopControl = sTopControl + "document.getElementById('ctl00_contents_DropDownList_Bottom_Count').SelectedIndex = 1; }";
                        sMiddleControl = sMiddleControl + "document.getElementById('ctl00_contents_DropDownList_Top_Count').selectedIndex = 0;";
                        sMiddleControl = sMiddleControl + "document.getElementById('ctl00_contents_DropDownList_Top_Units').selectedIndex = 0;";

                        sMiddleControl = sMiddleControl + "document.getElementById('ctl00_contents_DropDownList_Bottom_Units').SelectedIndex = 1;";
                        sMiddleControl = sMiddleControl + "document.getElementById('ctl00_contents_DropDownList_Bottom_Count').SelectedIndex = 1; }";
                        sBottomControl = sBottomControl + "document.getElementById('ctl00_contents_DropDownList_Middle_Units').selectedIndex = 0;";
                        sBottomControl = sBottomControl + "document.getElementById('ctl00_contents_DropDownList_Middle_Count').selectedIndex = 0;";

                        sBottomControl = sBottomControl + "document.getElementById('ctl00_contents_DropDownList_Top_Count').SelectedIndex = 1;";
                        sBottomControl = sBottomControl + "document.getElementById('ctl00_contents_DropDownList_Top_Units').SelectedIndex = 1; }";
                        break;
                    case Constants.CROSS_TIERS.MIDDLE:
                        hid_Tier.Value = Convert.ToInt16(Constants.CROSS_TIERS.MIDDLE).ToString();
                        sTopControl = "document.getElementById('ctl00_contents_DropDownList_Middle_Count').selectedIndex = 0;";
                        sTopControl = sTopControl + "document.getElementById('ctl00_contents_DropDownList_Middle_Units').selectedIndex = 0;";

                        sTopControl = sTopControl + "document.getElementById('ctl00_contents_DropDownList_Bottom_Units').SelectedIndex = 1;";
                        sTopControl = sTopControl + "document.getElementById('ctl00_contents_DropDownList_Bottom_Count').SelectedIndex = 1; }";
                        sMiddleControl = sMiddleControl + "document.getElementById('ctl00_contents_DropDownList_Top_Count').selectedIndex = 0;";
                        sMiddleControl = sMiddleControl + "document.getElementById('ctl00_contents_DropDownList_Top_Units').selectedIndex = 0;";

                        sMiddleControl = sMiddleControl + "document.getElementById('ctl00_contents_DropDownList_Bottom_Units').SelectedIndex = 1;";
                        sMiddleControl = sMiddleControl + "document.getElementById('ctl00_contents_DropDownList_Bottom_Count').SelectedIndex = 2; }";
                        sBottomControl = sBottomControl + "document.getElementById('ctl00_contents_DropDownList_Middle_Units').selectedIndex = 0;";
                        sBottomControl = sBottomControl + "document.getElementById('ctl00_contents_DropDownList_Middle_Count').selectedIndex = 0;";

                        sBottomControl = sBottomControl + "document.getElementById('ctl00_contents_DropDownList_Top_Count').SelectedIndex = 1;";
                        sBottomControl = sBottomControl + "document.getElementById('ctl00_contents_DropDownList_Top_Units').SelectedIndex = 1; }";
                        break;
                    case Constants.CROSS_TIERS.BOTTOM:
                        hid_Tier.Value = Convert.ToInt16(Constants.CROSS_TIERS.BOTTOM).ToString();
                        sTopControl = "document.getElementById('ctl00_contents_DropDownList_Middle_Count').selectedIndex = 0;";
                        sTopControl = sTopControl + "document.getElementById('ctl00_contents_DropDownList_Middle_Units').selectedIndex = 0;";

                        sTopControl = sTopControl + "document.getElementById('ctl00_contents_DropDownList_Bottom_Units').SelectedIndex = 1;";
                        sTopControl = sTopControl + "document.getElementById('ctl00_contents_DropDownList_Bottom_Count').SelectedIndex = 1; }";
                        sMiddleControl = sMiddleControl + "document.getElementById('ctl00_contents_DropDownList_Top_Count').selectedIndex = 0;";
                        sMiddleControl = sMiddleControl + "document.getElementById('ctl00_contents_DropDownList_Top_Units').selectedIndex = 0;";

                        sMiddleControl = sMiddleControl + "document.getElementById('ctl00_contents_DropDownList_Bottom_Units').SelectedIndex = 1;";
                        sMiddleControl = sMiddleControl + "document.getElementById('ctl00_contents_DropDownList_Bottom_Count').SelectedIndex = 2; }";
                        sBottomControl = sBottomControl + "document.getElementById('ctl00_contents_DropDownList_Middle_Units').selectedIndex = 0;";
                        sBottomControl = sBottomControl + "document.getElementById('ctl00_contents_DropDownList_Middle_Count').selectedIndex = 0;";

                        sBottomControl = sBottomControl + "document.getElementById('ctl00_contents_DropDownList_Top_Count').SelectedIndex = 1;";
                        sBottomControl = sBottomControl + "document.getElementById('ctl00_contents_DropDownList_Top_Units').SelectedIndex = 2; }";
                        break;
                }
            }
            // TimeScale is stored here as the integer 1, while
            // DropDownList_Top_Units_SelectedIndexChanged stores the strings "1" and "0", so
            // readers should convert rather than cast.
            Session["TimeScale"] = 1;
            
            #region viewbar_darkcolor
            // Header Color of the TimeScale.aspx Form, Default is White (ffffff)
            if (CView.Style == null || CView.Style.ViewBarStyle == null || CView.Style.ViewBarStyle.DarkColor == null ||
                CView.Style.ViewBarStyle.DarkColor == string.Empty)
                Session["viewbar_darkcolor"] = "ffffff";
            else
                Session["viewbar_darkcolor"] = MPPFile.GetRGB(CView.Style.ViewBarStyle.DarkColor);
            // curr_height first receives the dark color text; the grouping block below replaces it
            // with a number (45 or 65) when the view is grouped, so its content depends on the
            // view.
            Session["curr_height"] = Session["viewbar_darkcolor"];
            #endregion

            #region viewbar_lightcolor
            // SchedBar Light Color of the CanvasTimescale, Default is Silver (C0C0C0)
            if (CView.Style == null || CView.Style.ViewBarStyle == null || CView.Style.ViewBarStyle.LightColor == null ||
                CView.Style.ViewBarStyle.LightColor == string.Empty)
                Session["viewbar_lightcolor"] = "C0C0C0";
            else
                Session["viewbar_lightcolor"] = MPPFile.GetRGB(CView.Style.ViewBarStyle.LightColor);
            #endregion

            #region group_height
            // Only the first grouping entry is considered: its CustomField is looked up with
            // GetKeyValue and the result compared with a fixed list of field keys.
            if (CView.Filter != null && CView.Filter.Grouping != null && CView.Filter.Grouping[0] != null)
            {
                // Every listed key stores 45 and anything else 65; for example grouping on "cost"
                // gives 45 and a custom field whose key is not listed gives 65.
                switch (MPPFile.GetKeyValue(CView.Filter.Grouping[0].CustomField).ToString())
                {
                    case "company":
                        Session["group_height"] = 45;
                        break;
                    case "completepct":
                        Session["group_height"] = 45;
                        break;
                    case "cost":
                        Session["group_height"] = 45;
                        break;
                    case "deadline":
                        Session["group_height"] = 45;
                        break;
                    case "duration":
                        Session["group_height"] = 45;
                        break;
                    case "finish":
                        Session["group_height"] = 45;
                        break;
                    case "manager":
                        Session["group_height"] = 45;
                        break;
                    case "outlinelevel":
                        Session["group_height"] = 45;
                        break;
                    case "percentworkcomplete":
                        Session["group_height"] = 45;
                        break;
                    case "priority":
                        Session["group_height"] = 45;
                        break;
                    case "resgroup":
                        Session["group_height"] = 45;
                        break;
                    case "resinits":
                        Session["group_height"] = 45;
                        break;
                    case "restype":
                        Session["group_height"] = 45;
                        break;
                    case "resources":
                        Session["group_height"] = 45;
                        break;
                    case "start":
                        Session["group_height"] = 45;
                        break;
                    case "status":
                        Session["group_height"] = 45;
                        break;
                    case "summary":
                        Session["group_height"] = 45;
                        break;
                    case "uniqueid":
                        Session["group_height"] = 45;
                        break;
                    case "work":
                        Session["group_height"] = 45;
                        break;
                    default:
                        Session["group_height"] = 65;
                        break;
                }
                // When grouping applies, curr_height ends up as the group height, not the color
                // set earlier.
                Session["curr_height"] = Session["group_height"];
            }
            #endregion

            // Schedule bounds are stored as short date strings in the request culture; the
            // handlers parse them back with Convert.ToDateTime, which round-trips only under the
            // same culture.
            Session["MaxDate"] = MPPFile.Snapshot.Schedule.GetCalculatedEndDate().ToShortDateString();
            Session["MinDate"] = MPPFile.Snapshot.Schedule.GetCalculatedStartDate().ToShortDateString();
            #endregion

			#region Siebel Issue - 1-7NCRTR1 - BugID: 11-9AARHO3

			#region ViewBar_Lightcolor

			// After the defaults above, a white light or dark color becomes silver, compared
			// without case, so neither session color is left at ffffff; curr_height keeps whatever
			// it was given earlier.
			if( Session["viewbar_lightcolor"] != null )
			{
				if( Convert.ToString( Session["viewbar_lightcolor"] ).ToLower().Equals( "ffffff" ) )
                    Session["viewbar_lightcolor"] = "c0c0c0";
            }
            
            #endregion

            #region ViewBar_Darkcolor

            if( Session["viewbar_darkcolor"] != null )
			{
				if( Convert.ToString( Session["viewbar_darkcolor"] ).ToLower().Equals( "ffffff" ) )
                    Session["viewbar_darkcolor"] = "c0c0c0";
			}
			#endregion

            #endregion

            #region Set Page Controls

            // Items and selections are built only when IsPostBack is false, so a postback does not
            // reset the lists or the user's choices here.
            if (!IsPostBack)
			{
				#region Initialize color picker holder coordinates according to the parent windows (meausurements in DiV clase) [Open FRMTimescale_Ticks]
											
				// Runs only on the first request, so renders after a postback get an empty
				// jsUnitsTypesChars.
				unitsTypes();
				
				#endregion

				#region Show variables or hidden controls on the FRMTimescale.asp form

				// Clearing the items also drops any selection, so the selection code below must
				// come after these Add calls. Top starts at minutes while Middle and Bottom start
				// at hours, so equal indexes differ: Top index 2 is days, but Middle and Bottom
				// index 1 is days.
				DropDownList_Top_Units.Items.Clear(); // This discontinues the use of the DropDownList_Top_Units.SelectedIndex!!!
				DropDownList_Top_Units.Items.Add( new ListItem( kTime_minutes, "1" ) );
				DropDownList_Top_Units.Items.Add( new ListItem( kTime_hours, "2" ) );
				DropDownList_Top_Units.Items.Add( new ListItem( kTime_days, "4" ) );
				DropDownList_Top_Units.Items.Add( new ListItem( kTime_weeks, "8" ) );
				DropDownList_Top_Units.Items.Add( new ListItem( kTime_months, "16" ) );
				DropDownList_Top_Units.Items.Add( new ListItem( kTime_quarters, "32" ) );
				DropDownList_Top_Units.Items.Add( new ListItem( kTime_halves, "64" ) );
				DropDownList_Top_Units.Items.Add( new ListItem( kTime_years, "128" ) );
				
				DropDownList_Middle_Units.Items.Clear();
				DropDownList_Middle_Units.Items.Add( new ListItem( kTime_hours, "2" ) );
				DropDownList_Middle_Units.Items.Add( new ListItem( kTime_days, "4" ) ); 
				DropDownList_Middle_Units.Items.Add( new ListItem( kTime_weeks, "8" ) );
				DropDownList_Middle_Units.Items.Add( new ListItem( kTime_months, "16" ) );
				DropDownList_Middle_Units.Items.Add( new ListItem( kTime_quarters, "32" ) );
				DropDownList_Middle_Units.Items.Add( new ListItem( kTime_halves, "64" ) );
				DropDownList_Middle_Units.Items.Add( new ListItem( kTime_years, "128" ) );

				DropDownList_Bottom_Units.Items.Clear(); // This discontinues the use of the DropDownList_Bottom_Units.SelectedIndex!!!
				DropDownList_Bottom_Units.Items.Add( new ListItem( kTime_hours, "2" ) );
				DropDownList_Bottom_Units.Items.Add( new ListItem( kTime_days, "4" ) );
				DropDownList_Bottom_Units.Items.Add( new ListItem( kTime_weeks, "8" ) );
				DropDownList_Bottom_Units.Items.Add( new ListItem( kTime_months, "16" ) );
				DropDownList_Bottom_Units.Items.Add( new ListItem( kTime_quarters, "32" ) );
				DropDownList_Bottom_Units.Items.Add( new ListItem( kTime_halves, "64" ) );
				DropDownList_Bottom_Units.Items.Add( new ListItem( kTime_years, "128" ) );

                // Selections are applied unless ID is exactly "-1"; a missing ID also qualifies.
                // With ID "-1" every unit list stays on its first item.
                if (Request.QueryString["ID"] == null || (Request.QueryString["ID"] != null && Request.QueryString["ID"] != "-1"))
                {
                    // Without a timescale style, Top shows days and Middle weeks, each with count
                    // 1, and Bottom keeps its first item, hours.
                    if (CView.Style == null || CView.Style.Timescale == null)
                    {
                        DropDownList_Top_Units.SelectedValue = "4";
                        DropDownList_Top_Count.SelectedValue = "1";
                        DropDownList_Middle_Units.SelectedValue = "8";
                        DropDownList_Middle_Count.SelectedValue = "1";
                    }
                    else
                    {
                        // GetIntervalValue turns the tier's interval name into a list value, e.g.
                        // "Day" gives 4 and selects the days item; all counts are set to 1
                        // whatever the view holds.
                        DropDownList_Top_Units.SelectedValue = GetIntervalValue(CView.Style.Timescale.Top.Interval).ToString();
                        DropDownList_Top_Count.SelectedValue = "1";
                        DropDownList_Middle_Units.SelectedValue = GetIntervalValue(CView.Style.Timescale.Middle.Interval).ToString();
                        DropDownList_Middle_Count.SelectedValue = "1";
                        DropDownList_Bottom_Units.SelectedValue = GetIntervalValue(CView.Style.Timescale.Bottom.Interval).ToString();
                        DropDownList_Bottom_Count.SelectedValue = "1";
                        // The text returned by checkTier is parsed as a CROSS_TIERS name or
                        // number, and the matching select method then sets which lists are enabled
                        // and how they are colored; checkTier's default branch returns the Middle
                        // interval text itself.
                        switch ((Constants.CROSS_TIERS)Enum.Parse(typeof(Constants.CROSS_TIERS), checkTier(sTopControl, sMiddleControl, sBottomControl)))
                        {
                            case Constants.CROSS_TIERS.TOP:
                                selectTop();
                                break;
                            case Constants.CROSS_TIERS.MIDDLE:
                                selectMiddle();
                                break;
                            case Constants.CROSS_TIERS.BOTTOM:
                                selectBottom();
                                break;
                        }
                        // A missing Size or "large" in any case selects the first size item; every
                        // other value selects the second.
                        if (CView.Style.Timescale.Size == null || CView.Style.Timescale.Size.ToLower().Equals("large"))
                            DropDownList_Size.SelectedIndex = 0;
                        else
                            DropDownList_Size.SelectedIndex = 1;
                        // AfterText true selects the first Show item, false the second.
                        if (CView.Style.Timescale.AfterText)
                            DropDownList_Show.SelectedIndex = 0;
                        else
                            DropDownList_Show.SelectedIndex = 1;
                    }
                }
                
                #endregion
            }
            #endregion

            
        }
        #endregion

        #region Helper methods

        #region Delete Filters and XTabs
        /// <summary>
        /// Removes at most one cross tab per call: the loop stops at the first tab whose name
        /// starts with Cr@ss_Custom_, and only then is that tab removed by name and the file saved.
        /// Removing after the loop keeps the collection unchanged while it is enumerated; with no
        /// match nothing is saved.
        /// </summary>
        public void deleteallcustomcross()
		{
			XTab oTabToDelete = null;
            // A null tab container or a null tab list skips both the removal and the save.
            if (MPPFile.GetXTabs() != null && MPPFile.GetXTabs().GetAllTabs() != null)
            {
                foreach (XTab oXTab in MPPFile.GetXTabs().GetAllTabs())
                {
                    // StartsWith(string) compares with the current culture and is case-sensitive,
                    // so a differently cased prefix does not match.
                    if (oXTab.Name.StartsWith("Cr@ss_Custom_"))
                    {
                        oTabToDelete = oXTab;
                        break;

                    }
                }

                if (oTabToDelete != null)
                {
                    MPPFile.GetXTabs().RemoveTab(oTabToDelete.Name);
                    MPPFile.Save();
                }
            }
		}

		/// <summary>
		/// Same rule for filters: the first filter whose name starts with Cr@ss_Custom_ is removed
		/// by name after the loop and the file saved, so one call removes at most one filter and
		/// saves at most once.
		/// </summary>
		public void deleteallcustomfilter() 
		{
			Filter oFilterToDelete = null;
            if (MPPFile.GetFilters() != null && MPPFile.GetFilters().GetAll() != null)
            {
                foreach (Filter oFilter in MPPFile.GetFilters().GetAll())
                {
                    if (oFilter.Name.StartsWith("Cr@ss_Custom_"))
                    {
                        oFilterToDelete = oFilter;
                        break;
                    }
                }

                if (oFilterToDelete != null)
                {
                    MPPFile.GetFilters().Remove(oFilterToDelete.Name);
                    MPPFile.Save();
                }
            }
		}
	
		#endregion

        #region Set Timescale Values
        /// <summary>
        /// Top-tier mode: only the Top lists stay enabled and white, Middle is reset to its first
        /// items, and Middle and Bottom are disabled and gray; browsers do not submit disabled
        /// fields, so those lists send no value back. It reads CView.Style.Timescale for the view
        /// dates, so the view must have a timescale style when this runs.
        /// </summary>
        public void selectTop() 
		{
			hid_Tier.Value = Convert.ToInt16(Constants.CROSS_TIERS.TOP).ToString();

			DropDownList_Middle_Units.SelectedIndex = 0;
			DropDownList_Middle_Count.SelectedIndex = 0;
			DropDownList_Top_Count.Enabled = true;
			DropDownList_Top_Units.Enabled = true;
			DropDownList_Middle_Units.Enabled = false;
			DropDownList_Middle_Count.Enabled = false;
			DropDownList_Bottom_Units.Enabled = false;
			DropDownList_Bottom_Count.Enabled = false;
			DropDownList_Top_Count.BackColor = Color.White;
			DropDownList_Top_Units.BackColor = Color.White;
			DropDownList_Middle_Units.BackColor = Color.Gainsboro;
			DropDownList_Middle_Count.BackColor = Color.Gainsboro;
			DropDownList_Bottom_Units.BackColor = Color.Gainsboro;
			DropDownList_Bottom_Count.BackColor = Color.Gainsboro;
			gdtViewStartDate = CView.Style.Timescale.StartDate;
			gdtViewEndDate = CView.Style.Timescale.EndDate;
		}

		/// <summary>
		/// Middle-tier mode: Top and Middle enabled and white, Bottom disabled and gray, and Top
		/// reset to its first items, which for Top_Units is minutes. Like selectTop it needs
		/// CView.Style.Timescale for the view dates.
		/// </summary>
		public void selectMiddle() 
		{

			hid_Tier.Value = Convert.ToInt16(Constants.CROSS_TIERS.MIDDLE).ToString();

			DropDownList_Top_Count.SelectedIndex = 0;
			DropDownList_Top_Units.SelectedIndex  = 0;
			DropDownList_Top_Count.Enabled = true;
			DropDownList_Top_Units.Enabled = true;
			DropDownList_Middle_Units.Enabled = true;
			DropDownList_Middle_Count.Enabled = true;
			DropDownList_Bottom_Units.Enabled = false;
			DropDownList_Bottom_Count.Enabled = false;
			DropDownList_Top_Count.BackColor = Color.White;
			DropDownList_Top_Units.BackColor  = Color.White;
			DropDownList_Middle_Units.BackColor = Color.White;
			DropDownList_Middle_Count.BackColor = Color.White;
			DropDownList_Bottom_Units.BackColor = Color.Gainsboro;
			DropDownList_Bottom_Count.BackColor = Color.Gainsboro;
			gdtViewStartDate = CView.Style.Timescale.StartDate;
			gdtViewEndDate = CView.Style.Timescale.EndDate;
		}

		/// <summary>
		/// Bottom-tier mode enables all six lists and sets Top to days (index 2) and Middle to days
		/// (index 1), each with its first count. It sets no colors and no view dates, so
		/// backgrounds from an earlier select call in the same request remain.
		/// </summary>
		public void selectBottom() 
		{
			hid_Tier.Value = Convert.ToInt16(Constants.CROSS_TIERS.BOTTOM).ToString();

			DropDownList_Top_Count.SelectedIndex = 0;
			DropDownList_Top_Units.SelectedIndex = 2;
			DropDownList_Middle_Units.SelectedIndex = 1;
			DropDownList_Middle_Count.SelectedIndex = 0;
			DropDownList_Top_Count.Enabled = true;
			DropDownList_Top_Units.Enabled = true;
			DropDownList_Middle_Units.Enabled = true;
			DropDownList_Middle_Count.Enabled = true;
			DropDownList_Bottom_Units.Enabled = true;
			DropDownList_Bottom_Count.Enabled = true;
		}

        #endregion

        #region check Tier
        /// <summary>
        /// Picks a script from the Middle tier's code first and then checks the Top tier's code,
        /// returning a passed-in script with more statements appended, String.Empty, or for an
        /// unlisted Middle code the Middle interval's own text. Example: Middle "day" (4) with Top
        /// "minute" (1) returns the middle script ending with Bottom_Count index 2; the same Middle
        /// with Top "week" (8) returns String.Empty; Middle "resource" (256) falls to default and
        /// returns the interval text.
        /// </summary>
        public String checkTier(String sTopControl, String sMiddleControl, String sBottomControl)
		{
			switch (GetIntervalValue(CView.Style.Timescale.Middle.Interval).ToString()) 
			{
				// For minutes in the middle, only a Top of hours (2) returns the top script; any
				// other Top gives String.Empty.
				case "1":
					if(GetIntervalValue(CView.Style.Timescale.Top.Interval).ToString().Equals("2"))
					{
						// Is top set to any property or hours, minutes or hours?
						if (GetIntervalValue(CView.Style.Timescale.Top.Interval).ToString().Equals("-1")
							|| GetIntervalValue(CView.Style.Timescale.Top.Interval).ToString().Equals("1") 
							|| GetIntervalValue(CView.Style.Timescale.Top.Interval).ToString().Equals("2")) 
						{
							sTopControl = sTopControl + "document.getElementById('ctl00_contents_DropDownList_Middle_Count').selectedIndex = 0;";
							sTopControl = sTopControl + "document.getElementById('ctl00_contents_DropDownList_Middle_Units').selectedIndex = 0;";

							sTopControl = sTopControl + "document.getElementById('ctl00_contents_DropDownList_Bottom_Units').SelectedIndex = 1;";
							sTopControl = sTopControl + "document.getElementById('ctl00_contents_DropDownList_Bottom_Count').SelectedIndex = 1; }";

							return sTopControl;
						}
					}
					return String.Empty ;

				case "2":
					if (GetIntervalValue(CView.Style.Timescale.Top.Interval).ToString().Equals("4") 
						|| GetIntervalValue(CView.Style.Timescale.Top.Interval).ToString().Equals("8") 
						|| GetIntervalValue(CView.Style.Timescale.Top.Interval).ToString().Equals("16")) 
					{
						// Is top set to any property or hours, minutes or hours?
						if (GetIntervalValue(CView.Style.Timescale.Top.Interval).ToString().Equals("-1")
							|| GetIntervalValue(CView.Style.Timescale.Top.Interval).ToString().Equals("1") 
							|| GetIntervalValue(CView.Style.Timescale.Top.Interval).ToString().Equals("2")) 
						{
							sMiddleControl = sMiddleControl + "document.getElementById('ctl00_contents_DropDownList_Top_Count').selectedIndex = 0;";
							sMiddleControl = sMiddleControl + "document.getElementById('ctl00_contents_DropDownList_Top_Units').selectedIndex = 0;";

							sMiddleControl = sMiddleControl + "document.getElementById('ctl00_contents_DropDownList_Bottom_Units').SelectedIndex = 1;";
							sMiddleControl = sMiddleControl + "document.getElementById('ctl00_contents_DropDownList_Bottom_Count').SelectedIndex = 1; }";

							return sMiddleControl;
						}
					}
					return String.Empty  ;

				// Middle days: only a Top of minutes returns the middle script, whose last
				// statement sets Bottom_Count to index 2.
				case "4":
					// Is top set to any property or minutes?
					if (GetIntervalValue(CView.Style.Timescale.Top.Interval).ToString().Equals("-1")
						|| GetIntervalValue(CView.Style.Timescale.Top.Interval).ToString().Equals("1") ) 
					{
						sMiddleControl = sMiddleControl + "document.getElementById('ctl00_contents_DropDownList_Top_Count').selectedIndex = 0;";
						sMiddleControl = sMiddleControl + "document.getElementById('ctl00_contents_DropDownList_Top_Units').selectedIndex = 0;";

						sMiddleControl = sMiddleControl + "document.getElementById('ctl00_contents_DropDownList_Bottom_Units').SelectedIndex = 1;";
						sMiddleControl = sMiddleControl + "document.getElementById('ctl00_contents_DropDownList_Bottom_Count').SelectedIndex = 2; }";

						return sMiddleControl;
					}
					return String.Empty ;

				// Middle weeks: a Top of minutes, hours or days returns the same middle script as
				// the days case.
				case "8":
					// Is top set to minutes, hours or days?
					if (GetIntervalValue(CView.Style.Timescale.Top.Interval).ToString().Equals("1") 
						|| GetIntervalValue(CView.Style.Timescale.Top.Interval).ToString().Equals("2") 
						|| GetIntervalValue(CView.Style.Timescale.Top.Interval).ToString().Equals("4")) 
					{
						sMiddleControl = sMiddleControl + "document.getElementById('ctl00_contents_DropDownList_Top_Count').selectedIndex = 0;";
						sMiddleControl = sMiddleControl + "document.getElementById('ctl00_contents_DropDownList_Top_Units').selectedIndex = 0;";

						sMiddleControl = sMiddleControl + "document.getElementById('ctl00_contents_DropDownList_Bottom_Units').SelectedIndex = 1;";
						sMiddleControl = sMiddleControl + "document.getElementById('ctl00_contents_DropDownList_Bottom_Count').SelectedIndex = 2; }";

						return sMiddleControl;
					}
					return String.Empty ;

				// From 16 upward the bottom script is returned: for Middle 16 a Top of 8, 32 or 64
				// qualifies, and the script sets Top_Units to index 1; the 64 and 128 cases use
				// index 2 instead.
				case "16":
					if (GetIntervalValue(CView.Style.Timescale.Top.Interval).ToString().Equals("8") 
						|| GetIntervalValue(CView.Style.Timescale.Top.Interval).ToString().Equals("32") 
						|| GetIntervalValue(CView.Style.Timescale.Top.Interval).ToString().Equals("64")) 
					{
						sBottomControl = sBottomControl + "document.getElementById('ctl00_contents_DropDownList_Middle_Units').selectedIndex = 0;";
						sBottomControl = sBottomControl + "document.getElementById('ctl00_contents_DropDownList_Middle_Count').selectedIndex = 0;";

						sBottomControl = sBottomControl + "document.getElementById('ctl00_contents_DropDownList_Top_Count').SelectedIndex = 1;";
						sBottomControl = sBottomControl + "document.getElementById('ctl00_contents_DropDownList_Top_Units').SelectedIndex = 1; }";

						return sBottomControl;
					}
					return String.Empty ;

				case "32":
					if (GetIntervalValue(CView.Style.Timescale.Top.Interval).ToString().Equals("16")
						|| GetIntervalValue(CView.Style.Timescale.Top.Interval).ToString().Equals("64")
						|| GetIntervalValue(CView.Style.Timescale.Top.Interval).ToString().Equals("128")) 
					{
						sBottomControl = sBottomControl + "document.getElementById('ctl00_contents_DropDownList_Middle_Units').selectedIndex = 0;";
						sBottomControl = sBottomControl + "document.getElementById('ctl00_contents_DropDownList_Middle_Count').selectedIndex = 0;";

						sBottomControl = sBottomControl + "document.getElementById('ctl00_contents_DropDownList_Top_Count').SelectedIndex = 1;";
						sBottomControl = sBottomControl + "document.getElementById('ctl00_contents_DropDownList_Top_Units').SelectedIndex = 1; }";

						return sBottomControl;
					}
					return String.Empty ;

				case "64":
					if (GetIntervalValue(CView.Style.Timescale.Top.Interval).ToString().Equals("16") 
						|| GetIntervalValue(CView.Style.Timescale.Top.Interval).ToString().Equals("32") 
						|| GetIntervalValue(CView.Style.Timescale.Top.Interval).ToString().Equals("128")) 
					{
						sBottomControl = sBottomControl + "document.getElementById('ctl00_contents_DropDownList_Middle_Units').selectedIndex = 0;";
						sBottomControl = sBottomControl + "document.getElementById('ctl00_contents_DropDownList_Middle_Count').selectedIndex = 0;";

						sBottomControl = sBottomControl + "document.getElementById('ctl00_contents_DropDownList_Top_Count').SelectedIndex = 1;";
						sBottomControl = sBottomControl + "document.getElementById('ctl00_contents_DropDownList_Top_Units').SelectedIndex = 2; }";

						return sBottomControl;
					}
					return String.Empty ;

				case "128":
					if (GetIntervalValue(CView.Style.Timescale.Top.Interval).ToString().Equals("32") 
						|| GetIntervalValue(CView.Style.Timescale.Top.Interval).ToString().Equals("64")) 
					{
						sBottomControl = sBottomControl + "document.getElementById('ctl00_contents_DropDownList_Middle_Units').selectedIndex = 0;";
						sBottomControl = sBottomControl + "document.getElementById('ctl00_contents_DropDownList_Middle_Count').selectedIndex = 0;";

						sBottomControl = sBottomControl + "document.getElementById('ctl00_contents_DropDownList_Top_Count').SelectedIndex = 1;";
						sBottomControl = sBottomControl + "document.getElementById('ctl00_contents_DropDownList_Top_Units').SelectedIndex = 2; }";
						return sBottomControl;
					}
					return String.Empty ;

				default:
					// Unlisted codes, including the 0 returned for unrecognised names and 256 for
					// resource, return the Middle interval's raw text.
					return CView.Style.Timescale.Middle.Interval.ToString()  ;
			}
		}

		#endregion

        #region Time Interval

        /// <summary>
        /// Maps a tier interval name, compared in lower case, to one power-of-two code, and returns
        /// 0 for names not listed. The switch assigns only TopTier, so the returned sum is that
        /// single code: "Week" gives 8 and "2 weeks" gives 16. A null name throws on ToLower.
        /// </summary>
        static private int GetIntervalValue(String sInterval) 
		{
			//CONSTANTS
			const int MINUTES = 1;
			const int HOURS = 2;
			const int DAYS = 4;
			const int WEEKS = 8;
			const int QUARTERS = 16;
			const int QUARTERS_OF_MONTH = 32;
			const int HALF_OF_MONTH	= 64;
			const int YEARS = 128;
			const int RESOURCE = 256;

			int TopTier = 0;
			int MiddleTier = 0;
			int BottomTier = 0;

			switch (sInterval.ToLower()) 
			{
				case "resource":
					TopTier = RESOURCE;
					break;

				case "minute":
					TopTier = MINUTES;
					break;

				case "hour":
					TopTier = HOURS;
					break;

				case "day":
					TopTier = DAYS;
					break;

				case "week":
					TopTier = WEEKS;
					break;

				case "2 weeks":
					TopTier = QUARTERS;
					break;

				case "monthtenth":
					TopTier = QUARTERS_OF_MONTH;
					break;

				case "semimonth":
					TopTier = HALF_OF_MONTH;
					break;

				case "year":
					TopTier = YEARS;
					break;

				default :
					break;
			}
	         
			return (TopTier + MiddleTier + BottomTier);
		}

		#endregion

		#region Show_SelectedIndexChanged

		/// <summary>
		/// Show handler: a white dark color (any case) becomes silver, curr_height is set to the
		/// dark color text, and TimeScale is set to 1. A null session color converts to an empty
		/// string, matches nothing, and curr_height becomes null.
		/// </summary>
		protected void RadioButtonList_Show_SelectedIndexChanged(object sender, EventArgs e) {
			if(Convert.ToString(Session["viewbar_darkcolor"]).ToLower().Equals("ffffff"))
				Session["viewbar_darkcolor"] = "c0c0c0";
			else
				Session["viewbar_darkcolor"] = Session["viewbar_darkcolor"];
			
			Session["curr_height"] =  Session["viewbar_darkcolor"];
			Session["TimeScale"] = 1 ;
			string sColor2 = Convert.ToString(Session["viewbar_darkcolor"]);
			string sColor4 = Convert.ToString(Session["viewbar_darkcolor"]);
			DateTime dtStartDate = DateTime.MinValue;
			DateTime dtEndDate = DateTime.MaxValue;
			if(DropDownList_Top_Units.SelectedValue == "120")
			{
				sColor2 =  "color: silver" ;
				dtStartDate = Convert.ToDateTime(Session["MinDate"]) ;
				dtEndDate = Convert.ToDateTime(Session["MaxDate"]) ;
			}
			else if(DropDownList_Top_Units.SelectedValue == "121")
			{
				sColor2 = "color: grey";
				dtStartDate = Convert.ToDateTime (DateTimeMinTemp);
				dtEndDate = Convert.ToDateTime (DateTimeMinTemp);
			}
		}
		#endregion

		/// <summary>
		/// Handles a tier tab LinkButton whose Text must be a CROSS_TIERS member name or number,
		/// matched with case. Every branch first restores the named cell sizes and shows all three
		/// content panels, then narrows them for its tier and ends with the matching select method,
		/// so hid_Tier and list enablement follow the clicked tab. TOP and MIDDLE have their own
		/// branches; BOTTOM and any other parsed value take the default.
		/// </summary>
		protected void lnk_Click(object sender, EventArgs e) 
		{
			TopNamedCells.Width = new Unit("260px");
			MiddleNamedCells.Width = new Unit("64px");
			BottomNamedCells.Width = new Unit("64px");
			TopNamedCells.Height = new Unit("15px");
			MiddleNamedCells.Height = new Unit("15px");
			BottomNamedCells.Height = new Unit("15px");
			TopContents.Visible = true;
			MiddleContents.Visible = true;
			BottomContents.Visible = true;

			switch((Constants.CROSS_TIERS) Enum.Parse(typeof(Constants.CROSS_TIERS),((LinkButton)sender).Text))
			{
				case Constants.CROSS_TIERS.TOP:
					// The link becomes a javascript: URL passing the enum name and a tier label,
					// e.g. DoClick('TOP','Top');.
					toptab_lnk.NavigateUrl = String.Format("javascript:DoClick('{0}','Top');",Constants.CROSS_TIERS.TOP);
					middletab_lnk.NavigateUrl = String.Format("javascript:DoClick('{0}','Middle');",Constants.CROSS_TIERS.BOTTOM);
					bottomtab_lnk.NavigateUrl = String.Format("javascript:DoClick('{0}','Bottom');",Constants.CROSS_TIERS.BOTTOM);
					
					// When either condition holds the tiers are reset to Top days (index 2),
					// Middle weeks (index 2) and Bottom's fifth item (value 32), each with count
					// 1.
					if(RadioButtonList_Show.SelectedValue == "121" ||
						DropDownList_Top_Units.SelectedValue == "120") 
					{
						DropDownList_Top_Count.SelectedValue = "1";
						DropDownList_Top_Units.SelectedIndex = 2;
						DropDownList_Middle_Units.SelectedIndex  = 2;
						DropDownList_Middle_Count.SelectedValue = "1";
						DropDownList_Bottom_Units.SelectedIndex  = 4;
						DropDownList_Bottom_Count.SelectedValue = "1";
					}
						
					// A second reset with the same targets applies when Top holds value 60000 or
					// 60.
					if( DropDownList_Top_Units.SelectedValue == "60000" ||
						DropDownList_Top_Units.SelectedValue == "60" ) 
					{
						DropDownList_Top_Count.SelectedValue = "1";
						DropDownList_Top_Units.SelectedIndex  = 2;
						DropDownList_Middle_Units.SelectedIndex  = 2;
						DropDownList_Middle_Count.SelectedValue = "1";
						DropDownList_Bottom_Units.SelectedIndex  = 4;
						DropDownList_Bottom_Count.SelectedValue = "1";
					}

					// selectTop runs last, so its Middle reset to index 0 replaces the Middle
					// index set in the blocks above.
					selectTop();
					break;

				case Constants.CROSS_TIERS.MIDDLE:
					toptab_lnk.NavigateUrl = String.Format("javascript:DoClick('{0}','Top');",Constants.CROSS_TIERS.TOP);
					middletab_lnk.NavigateUrl = String.Format("javascript:DoClick('{0}','Middle');",Constants.CROSS_TIERS.BOTTOM);
					bottomtab_lnk.NavigateUrl = String.Format("javascript:DoClick('{0}','Bottom');",Constants.CROSS_TIERS.BOTTOM);
					// Middle layout: Top and Middle cells 150px wide, Top and Bottom content
					// panels hidden.
					TopNamedCells.Width = new Unit("150px");
					MiddleNamedCells.Width = new Unit("150px");
					TopContents.Visible = false;
					BottomContents.Visible = false;
					
					// Show value "123" puts Middle at hours (index 0); any other value puts it at
					// weeks (index 2). Top always goes back to its first unit and count.
					switch(RadioButtonList_Show.SelectedValue) 
					{
						case "123":
							DropDownList_Top_Count.SelectedIndex = 0;
							DropDownList_Top_Units.SelectedIndex = 0;
							DropDownList_Middle_Units.SelectedIndex = 0;
							DropDownList_Middle_Count.SelectedIndex = 0;
							break;

						default:
							DropDownList_Top_Count.SelectedIndex = 0;
							DropDownList_Top_Units.SelectedIndex = 0;
							DropDownList_Middle_Units.SelectedIndex = 2;
							DropDownList_Middle_Count.SelectedIndex = 0;
							break;
					}
						
					if(RadioButtonList_Show.SelectedValue == "121" ||
						DropDownList_Top_Units.SelectedValue == "120") 
					{
						// Middle index 4 is the item with value 32.
						DropDownList_Middle_Units.SelectedIndex  = 4;
					}

					// Either condition moves Middle to index 4 after the Show-based choice above.
					if(DropDownList_Top_Units.SelectedValue == "60000" ||
						DropDownList_Top_Units.SelectedValue == "60") 
					{
						DropDownList_Middle_Units.SelectedIndex  = 4;
					}

					selectMiddle();
					break;

				default :
					toptab_lnk.NavigateUrl = String.Format("javascript:DoClick('{0}','Top');",Constants.CROSS_TIERS.TOP);
					middletab_lnk.NavigateUrl = String.Format("javascript:DoClick('{0}','Middle');",Constants.CROSS_TIERS.BOTTOM);
					bottomtab_lnk.NavigateUrl = String.Format("javascript:DoClick('{0}','Bottom');",Constants.CROSS_TIERS.BOTTOM);
					// Bottom layout: all three cells 210px wide, the Top cell 60px tall, and only
					// BottomContents left visible.
					TopNamedCells.Width = new Unit("210px");
					MiddleNamedCells.Width = new Unit("210px");
					BottomNamedCells.Width = new Unit("210px");
					TopNamedCells.Height = new Unit("60px");
					TopContents.Visible = false;
					MiddleContents.Visible = false;
					
					if(RadioButtonList_Show.SelectedValue == "121" ||
						DropDownList_Top_Units.SelectedValue == "120") 
					{
						DropDownList_Top_Count.SelectedIndex = 0;
						// Selection here is by value: Top 8 (weeks) and Middle 16.
						DropDownList_Top_Units.SelectedValue = "8";
						DropDownList_Middle_Units.SelectedValue = "16";
						DropDownList_Middle_Count.SelectedIndex = 0;
						DropDownList_Bottom_Units.SelectedIndex  = 2;
						DropDownList_Bottom_Count.SelectedValue = "1";
					}

					// Same reset as the TOP branch's, except the Top count goes to its first item
					// rather than to value 1.
					if( DropDownList_Top_Units.SelectedValue == "60000" ||
						DropDownList_Top_Units.SelectedValue == "60" ) 
					{
						DropDownList_Top_Count.SelectedIndex = 0;
						DropDownList_Top_Units.SelectedIndex  = 2;
						DropDownList_Middle_Units.SelectedIndex  = 2;
						DropDownList_Middle_Count.SelectedValue = "1";
						DropDownList_Bottom_Units.SelectedIndex  = 4;
						DropDownList_Bottom_Count.SelectedValue = "1";
					}

					// selectBottom then sets Top_Units to index 2 and Middle_Units to index 1,
					// replacing the unit choices made in this branch.
					selectBottom();
					break;
			}
		}
		
		#region unitsTypes

		/// <summary>
		/// Appends JavaScript assignments to arrays named with dtf, dsf and tsf prefixes and abb,
		/// bt, tt and tpu suffixes; those arrays must already exist when the statements run in the
		/// browser. The local two-letter kTime_ constants shadow the localized fields of the same
		/// names, so the script gets these fixed codes, not translated labels. Rows depend on
		/// oMonth.Count as Length: with Length 0 the loops write nothing and fixed rows start at
		/// index 0, giving dtf 0–5, dsf 0–7 and tsf 0–1.
		/// </summary>
		public void unitsTypes() 
		{
			//CONSTANTS
			const int MINUTES = 1;
			const int HOURS = 2;
			const int DAYS = 4;
			const int WEEKS = 8;
			const int QUARTERS = 16;
			const int QUARTERS_OF_MONTH = 32;
			const int HALF_OF_MONTH	= 64;
			const int YEARS = 128;

			const String kTime_minutes = "mn";
			const String kTime_hours = "hr";
			const String kTime_days = "dy";
			const String kTime_weeks = "wk";
			const String kTime_quarters = "qt";
			const String kTime_months = "mo" ;
			const String kTime_semim_nonEnglish = "hm" ;
			const String kTime_years = "yr";
			const String kTime_tenthm_nonEnglish = "tm" ;
			const String kTime_semim = "sm" ;

			int Length = 0;

			for(int i = 1 ; i <= 3 ; i++) 
			{
				// The count is reread each pass, but nothing in the loop changes oMonth, so all
				// three passes and the fixed rows below use the same Length.
				Length = oMonth.Count;
				for(int j = 0 ; j < Length ; j++) 
				{
					switch(i) 
					{
						// Pass 1 writes dtf and dsf rows at index j; with j = 0 it appends
						// dtf_abb[0] = "mo"; dtf_bt[0] = 0; dtf_tt[0] = 0; and the dsf row stores
						// the index itself as its abbreviation.
						case 1:
							// Date Timescale form 
							jsUnitsTypesChars.Append( String.Format("{0}_abb[{1}] = \"{2}\";" ,"dtf", j, kTime_months));
							jsUnitsTypesChars.Append( String.Format("{0}_bt[{1}] = {2};" ,"dtf", j, j));
							jsUnitsTypesChars.Append( String.Format("{0}_tt[{1}] = {2};" ,"dtf", j, j));

							jsUnitsTypesChars.Append( String.Format("{0}_abb[{1}] = \"{2}\";" ,"dsf", j, j));
							jsUnitsTypesChars.Append( String.Format("{0}_bt[{1}] = {2};" ,"dsf", j, j));
							jsUnitsTypesChars.Append( String.Format("{0}_tt[{1}] = {2};" ,"dsf", j, j));
							break;

						// Pass 2 continues dsf after pass 1's rows, at Length + j, so with Length
						// 3 it fills dsf 3 to 5.
						case 2:
							// Date Second tier form
							jsUnitsTypesChars.Append( String.Format("{0}_abb[{1}] = \"{2}\";" ,"dsf", (Length + j ), kTime_tenthm_nonEnglish));
							jsUnitsTypesChars.Append( String.Format("{0}_bt[{1}] = {2};" ,"dsf", (Length + j ) , j));
							jsUnitsTypesChars.Append( String.Format("{0}_tt[{1}] = {2};" ,"dsf", (Length + j ) , j) ) ;

							break;

						// Pass 3 writes tsf rows at j and continues dtf at Length + j, so dtf and
						// dsf each cover 0 to 2*Length-1 before the fixed rows.
						case 3:
							// Duration form 
							jsUnitsTypesChars.Append( String.Format("{0}_abb[{1}] = \"{2}\";" ,"tsf", j, kTime_semim));
							jsUnitsTypesChars.Append( String.Format("{0}_bt[{1}] = {2};" ,"tsf", j, j));
							jsUnitsTypesChars.Append( String.Format("{0}_tt[{1}] = {2};" ,"tsf", j, j));

							jsUnitsTypesChars.Append( String.Format("{0}_abb[{1}] = \"{2}\";" ,"dtf", (Length + j), kTime_semim));
							jsUnitsTypesChars.Append( String.Format("{0}_bt[{1}] = {2};" ,"dtf", (Length + j) , j));
							jsUnitsTypesChars.Append( String.Format("{0}_tt[{1}] = {2};" ,"dtf", (Length + j) , j));

							// Only tsf rows get a tpu entry, set to 0 for these per-entry rows.
							jsUnitsTypesChars.Append( String.Format("{0}_tpu[{1}] = {2};" , "tsf", j, "0"  ));
							break;

						default: 
							break;
					}
				}
			}

			// Date Timescale form
			jsUnitsTypesChars.Append( String.Format("{0}_abb[{1}] = \"{2}\";" , "dtf", Length * 2, kTime_years	));
			// Fixed dtf rows from index Length*2: yr, qt, wk, dy, hr, mn, all with bt 1; tt is 1
			// for yr and qt and 0 for the rest.
			jsUnitsTypesChars.Append( String.Format("{0}_bt[{1}] = {2};" , "dtf", (Length * 2) , "1"	));
			jsUnitsTypesChars.Append( String.Format("{0}_tt[{1}] = {2};" , "dtf", (Length * 2) , "1" )) ;

			jsUnitsTypesChars.Append( String.Format("{0}_abb[{1}] = \"{2}\";" , "dtf", (Length * 2) + 1 , kTime_quarters));
			jsUnitsTypesChars.Append( String.Format("{0}_bt[{1}] = {2};" , "dtf", ((Length * 2) + 1) , "1" ));
			jsUnitsTypesChars.Append( String.Format("{0}_tt[{1}] = {2};" , "dtf", ((Length * 2) + 1 ) , "1"));

			jsUnitsTypesChars.Append( String.Format("{0}_abb[{1}] = \"{2}\";" , "dtf", (Length * 2) + 2, kTime_weeks));
			jsUnitsTypesChars.Append( String.Format("{0}_bt[{1}] = {2};" , "dtf", ((Length * 2) + 2), "1" ));
			jsUnitsTypesChars.Append( String.Format("{0}_tt[{1}] = {2};" , "dtf", ((Length * 2) + 2) , "0"  )	);

			jsUnitsTypesChars.Append( String.Format("{0}_abb[{1}] = \"{2}\";" , "dtf", (Length * 2) + 3, kTime_days	));
			jsUnitsTypesChars.Append( String.Format("{0}_bt[{1}] = {2};" , "dtf", ((Length * 2) + 3), "1" ));
			jsUnitsTypesChars.Append( String.Format("{0}_tt[{1}] = {2};" , "dtf", ((Length * 2) + 3 )	, "0" )	);

			jsUnitsTypesChars.Append( String.Format("{0}_abb[{1}] = \"{2}\";" , "dtf", (Length * 2) + 4 , kTime_hours	));
			jsUnitsTypesChars.Append( String.Format("{0}_bt[{1}] = {2};" , "dtf", ((Length * 2) + 4) , "1"	));
			jsUnitsTypesChars.Append( String.Format("{0}_tt[{1}] = {2};" , "dtf", ((Length * 2) + 4) , "0"  ));

			jsUnitsTypesChars.Append( String.Format("{0}_abb[{1}] = \"{2}\";" , "dtf", (Length * 2) + 5 , kTime_minutes	));
			jsUnitsTypesChars.Append( String.Format("{0}_bt[{1}] = {2};" , "dtf", ((Length * 2) + 5) , "1"	));
			jsUnitsTypesChars.Append( String.Format("{0}_tt[{1}] = {2};" , "dtf", ((Length * 2) + 5) , "0")  );

			
			// Duration form
			jsUnitsTypesChars.Append( String.Format("{0}_abb[{1}] = \"{2}\";" , "dsf",	(Length * 2), kTime_years	));
			// Fixed dsf rows from Length*2: yr, tm, hm, mo, wk, dy, hr, mn, all with bt 1; tt is 0
			// only for wk and dy.
			jsUnitsTypesChars.Append( String.Format("{0}_bt[{1}] = {2};" , "dsf",	((Length * 2) ) ,"1" ));
			jsUnitsTypesChars.Append( String.Format("{0}_tt[{1}] = {2};" , "dsf",	((Length * 2) ) , "1"  ));

			jsUnitsTypesChars.Append( String.Format("{0}_abb[{1}] = \"{2}\";" , "dsf",	(Length * 2) + 1, kTime_tenthm_nonEnglish));
			jsUnitsTypesChars.Append( String.Format("{0}_bt[{1}] = {2};" , "dsf",	((Length * 2) + 1), "1" ));
			jsUnitsTypesChars.Append( String.Format("{0}_tt[{1}] = {2};" , "dsf",	((Length * 2)+ 1) , "1"  ));

			jsUnitsTypesChars.Append( String.Format("{0}_abb[{1}] = \"{2}\";" , "dsf",	(Length * 2) + 2 , kTime_semim_nonEnglish	));
			jsUnitsTypesChars.Append( String.Format("{0}_bt[{1}] = {2};" , "dsf",	((Length * 2) + 2),	"1" ));
			jsUnitsTypesChars.Append( String.Format("{0}_tt[{1}] = {2};" , "dsf",	((Length * 2) + 2) , "1"  ));

			jsUnitsTypesChars.Append( String.Format("{0}_abb[{1}] = \"{2}\";" , "dsf",	(Length * 2) + 3  , kTime_months	));
			jsUnitsTypesChars.Append( String.Format("{0}_bt[{1}] = {2};" , "dsf",	((Length * 2) + 3 ), "1" ));
			jsUnitsTypesChars.Append( String.Format("{0}_tt[{1}] = {2};" , "dsf",	((Length * 2) + 3 ), "1"  ));

			jsUnitsTypesChars.Append( String.Format("{0}_abb[{1}] = \"{2}\";" , "dsf",	(Length * 2) + 4  , kTime_weeks	));
			jsUnitsTypesChars.Append( String.Format("{0}_bt[{1}] = {2};" , "dsf",	((Length * 2) + 4 ), "1" ));
			// The appended \r\n is the only line break the method writes.
			jsUnitsTypesChars.Append( String.Format("{0}_tt[{1}] = {2};" , "dsf",	((Length * 2) + 4 ), "0"  ) + "\r\n");

			jsUnitsTypesChars.Append( String.Format("{0}_abb[{1}] = \"{2}\";" , "dsf",	(Length * 2) + 5 , kTime_days	));
			jsUnitsTypesChars.Append( String.Format("{0}_bt[{1}] = {2};" , "dsf",	((Length * 2) + 5) ,"1" ));
			jsUnitsTypesChars.Append( String.Format("{0}_tt[{1}] = {2};" , "dsf",	((Length * 2) + 5) , "0" ) );

			jsUnitsTypesChars.Append( String.Format("{0}_abb[{1}] = \"{2}\";" , "dsf" ,	(Length * 2) + 6 , kTime_hours 	));
			jsUnitsTypesChars.Append( String.Format("{0}_bt[{1}] = {2};" , "dsf",	((Length * 2) + 6) , "1"	));
			jsUnitsTypesChars.Append( String.Format("{0}_tt[{1}] = {2};" , "dsf",	((Length * 2)+ 6) , "1" ));

			jsUnitsTypesChars.Append( String.Format("{0}_abb[{1}] = \"{2}\";" , "dsf",	(Length * 2) + 7 , kTime_minutes	));
			jsUnitsTypesChars.Append( String.Format("{0}_bt[{1}] = {2};" , "dsf",	((Length * 2) + 7), "1"	));
			jsUnitsTypesChars.Append( String.Format("{0}_tt[{1}] = {2};" , "dsf",	((Length * 2) + 7), "1"  )	);

			// Time Form
			jsUnitsTypesChars.Append( String.Format("{0}_abb[{1}] = \"{2}\";" , "tsf",	(Length * 2) , kTime_minutes));
			// Fixed tsf rows from Length*2: mn with bt 60 and tt 1, then hr with bt 24 and tt 0,
			// both with tpu 1.
			jsUnitsTypesChars.Append( String.Format("{0}_bt[{1}] = {2};" , "tsf",	((Length * 2)) , "60" ));
			jsUnitsTypesChars.Append( String.Format("{0}_tt[{1}] = {2};" , "tsf",	((Length * 2)) , "1" )	);
			jsUnitsTypesChars.Append( String.Format("{0}_tpu[{1}] = {2};" , "tsf",	(Length * 2) ,"1"	));

			// Time form
			jsUnitsTypesChars.Append( String.Format("{0}_abb[{1}] = \"{2}\";" , "tsf",	((Length * 2) + 1) , kTime_hours	));
			jsUnitsTypesChars.Append( String.Format("{0}_bt[{1}] = {2};" , "tsf",	((Length * 2) + 1) , "24" ));
			jsUnitsTypesChars.Append( String.Format("{0}_tt[{1}] = {2};" , "tsf",	((Length * 2) + 1) , "0" )	);
			jsUnitsTypesChars.Append( String.Format("{0}_tpu[{1}] = {2};" , "tsf",	((Length * 2) + 1) , "1"	));
		}

		#endregion

		/// <summary>
		/// Resets the session dark color from the Top units value: "120" stores c0c0c0 and "121"
		/// stores 808080, each also in curr_height with TimeScale "1". Any other value re-reads the
		/// view's DarkColor the way Page_Load does and sets TimeScale "0".
		/// </summary>
		protected void DropDownList_Top_Units_SelectedIndexChanged(object sender, EventArgs e) 
		{
			switch (DropDownList_Top_Units.SelectedItem.Value.ToString()) 
			{
				case "120":
					// The dark color and curr_height get the same silver literal without going
					// through the view's style.
					Session["viewbar_darkcolor"] = "c0c0c0";
					Session["curr_height"] = "c0c0c0";
					Session["TimeScale"] = "1";
					string sColor2 = Convert.ToString(Session["viewbar_darkcolor"]);
					
					DateTime dtStartDate = Convert.ToDateTime(Session["MinDate"]);
					DateTime dtEndDate = Convert.ToDateTime(Session["MaxDate"]);
					break;

				case "121":
					Session["viewbar_darkcolor"] = "808080";
					Session["curr_height"] = "808080";
					Session["TimeScale"] = "1";
					string sColor3 = Convert.ToString(Session["viewbar_darkcolor"]);
					
					DateTime dtStartDate2 = Convert.ToDateTime(DateTimeMinTemp);
					DateTime dtEndDate2 = Convert.ToDateTime(DateTimeMinTemp);
					break;

				default :
					// Header Color for scale accents
					// Default is White (ffffff), used in the _darkcolor session var
					if(CView.Style == null || CView.Style.ViewBarStyle == null || CView.Style.ViewBarStyle.DarkColor == null || 
						CView.Style.ViewBarStyle.DarkColor == string.Empty)
						Session["viewbar_darkcolor"] = "ffffff" ;
					else
						Session["viewbar_darkcolor"] = MPPFile.GetRGB(CView.Style.ViewBarStyle.DarkColor) ;
					
					// Unlike Page_Load, a white dark color stays ffffff in the session here; only
					// curr_height gets the silver substitute.
					if(Convert.ToString(Session["viewbar_darkcolor"]).ToLower().Equals("ffffff"))
						Session["curr_height"] = "c0c0c0";
					else
						Session["curr_height"] = Session["viewbar_darkcolor"];
					
					Session["TimeScale"] = "0";
					break;
			}
		}

		#endregion
    }
}

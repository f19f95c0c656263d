/*
 * Builds the timescale formatting dialog for an opened project file. It loads labels, opens the
 * project, and fills the units, count, size and tier-count drop-downs. Initial choices come from
 * request parameters such as TopUnits, TsSize and NumTiers. It enables tier tabs according to the
 * tier count and records each list's selected index in hidden fields. It also emits a JavaScript
 * array that pairs each unit code with its pixels-per-day rate. The whole setup sits in one try
 * block, so a failure part way through leaves only the steps already done.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Web;
using System.Web.Profile;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Services;
using System.Text;
using Velvario.ZENBETRO.Mpp;

namespace Velvario.Web
{
	/// <summary>
	/// Summary description for TimeScale.
	/// </summary>
	public class TimeScale : System.Web.UI.Page, IRequiresSessionState
	{
		protected Lang lang = new Lang();

		/// <summary>
		/// Receives the JavaScript array text built at the end of Page_Load.
		/// </summary>
		protected StringBuilder jsUnitsTypesChars = new StringBuilder("");
		/// <summary>
		/// Localized captions, each filled from lang in Page_Load.
		/// </summary>
		protected string kFRMTimescale_Middle_Tier = "";
		protected string kFRMTimescale_Bottom_Tier = "";
		protected string kFRMTimescale_BottomTierForm = "";
		protected string kFRMTimescale_MiddleTierForm = "";
		protected string kFRMTimescale_Top_Tier = "";
		protected string kFRMTimescale_TopTierForm = "";
		protected string kFRMTimescale_Units = "";
		protected string kFRMTimescale_Count = "";
		protected string kTimescale = "";
		protected string kFRMTimescale_Size = "";
		protected string kFRMTimescale_Show = "";
		protected string kFRMTimescale_Preview = "";
		protected string kFRMTimescale_ErrMsg = "";

		protected string kOK = "";
		protected string kCancel = "";

		/// <summary>
		/// Overwritten by the out argument of Utils.OpenMppFile.
		/// </summary>
		protected string mppfile;
		protected string mError;
		protected string sStartDate = "";

		/// <summary>
		/// Kept as strings so they can be written out directly. sNumTiers holds the tier count, and
		/// sHeight holds 14 per tier, for example "42" for three tiers.
		/// </summary>
		protected string sNumTiers = "";
		protected string sHeight = "";
		protected string sWeekStartDay = "";
		/// <summary>
		/// Project length in days, from the header start to finish. For example, a finish 10.5 days
		/// after the start gives 10.5.
		/// </summary>
		protected double fTotalDays = 0d;

		protected Velvario.ZENBETRO.Mpp.MPPFile mpp;
		protected Velvario.ZENBETRO.Mpp.ViewData CView;

		protected HyperLink toptab_lnk;
		protected HyperLink middletab_lnk;
		protected HyperLink bottomtab_lnk;
		protected DropDownList DropDownList_Top_Units;
		protected DropDownList DropDownList_Top_Count;
		protected DropDownList DropDownList_Middle_Units;
		protected DropDownList DropDownList_Middle_Count;
		protected DropDownList DropDownList_Bottom_Units;
		protected DropDownList DropDownList_Bottom_Count;
		protected DropDownList DropDownList_Show;
		protected DropDownList DropDownList_Size;
		/// <summary>
		/// One hidden field per tier list, holding the selected index (not the value) of the
		/// matching units or count drop-down.
		/// </summary>
		protected HtmlInputHidden history_tu;
		protected HtmlInputHidden history_tc;
		protected HtmlInputHidden history_mu;
		protected HtmlInputHidden history_mc;
		protected HtmlInputHidden history_bu;
		protected HtmlInputHidden history_bc;
		protected HtmlForm frmTimescale;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Any exception, such as a non-numeric TsSize or an unopenable file, skips every
			// remaining step and is swallowed by the empty catch.
			try
			{
				Utils.LoadLanguage(ref lang, this);

				mppfile = Request.QueryString["mppfile"];
				// The out argument replaces the mppfile read from the query string on the line
				// before.
				mpp = Utils.OpenMppFile(this, ref mError, true, true, out mppfile);
				CView = mpp.ActiveViewData;
				// Uses the view and header of the file just opened, so it must follow the open
				// call.
				fTotalDays = mpp.ProjectHeader.FinishDate.Subtract(mpp.ProjectHeader.StartDate).TotalDays;

				kFRMTimescale_Top_Tier = Utils.LangValue(lang, "kFRMTimescale_Top_Tier");
				kFRMTimescale_Middle_Tier = Utils.LangValue(lang, "kFRMTimescale_Middle_Tier");
				kFRMTimescale_Bottom_Tier = Utils.LangValue(lang, "kFRMTimescale_Bottom_Tier");
				kFRMTimescale_TopTierForm = Utils.LangValue(lang, "kFRMTimescale_TopTierForm");
				kFRMTimescale_MiddleTierForm = Utils.LangValue(lang, "kFRMTimescale_MiddleTierForm");
				kFRMTimescale_BottomTierForm = Utils.LangValue(lang, "kFRMTimescale_BottomTierForm");
				kFRMTimescale_Units = Utils.LangValue(lang, "kFRMTimescale_Units");
				kFRMTimescale_Count = Utils.LangValue(lang, "kFRMTimescale_Count");
				kTimescale = Utils.LangValue(lang, "kFormat_Timescale");
				kFRMTimescale_Size = Utils.LangValue(lang, "kFRMTimescale_Size");
				kFRMTimescale_Show = Utils.LangValue(lang, "kFRMTimescale_Show");
				kFRMTimescale_Preview = Utils.LangValue(lang, "kFRMTimescale_Preview");
				// Turns line feeds into the two characters \n and drops carriage returns, so the
				// message can sit on one line in a script string.
				kFRMTimescale_ErrMsg = Utils.LangValue(lang, "kFRMTimescale_ErrMsg").Replace("'", "\'").Replace("\n", "\\n").Replace("\r", "");

				kOK = Utils.LangValueAp(lang, "kOK");
				kCancel = Utils.LangValueAp(lang, "kCancel");

				// Both values use the server's current culture formatting.
				sStartDate = mpp.ProjectHeader.StartDate.ToString();
				sWeekStartDay = mpp.ProjectHeader.WeekStartDay.ToString();

				#region Drop down init
				// Counts 1 through 50, with text and value identical, for each tier.
				for (int i = 1; i <= 50; i++)
				{
					DropDownList_Top_Count.Items.Add(new ListItem(i.ToString(), i.ToString()));
					DropDownList_Middle_Count.Items.Add(new ListItem(i.ToString(), i.ToString()));
					DropDownList_Bottom_Count.Items.Add(new ListItem(i.ToString(), i.ToString()));
				}
				// Sizes 20 through 300. For example, the item "150%" has the value "150".
				for (int i = 20; i <= 300; i++)
				{
					DropDownList_Size.Items.Add(new ListItem(i.ToString() + "%", i.ToString()));
				}
				// With no TsSize the default is 300. Values are clamped to the list's range: 500
				// becomes 300 and 5 becomes 20.
				int ntsPercent = 300;
				if (Request["TsSize"] != null)
				{
					ntsPercent = int.Parse(Request["TsSize"]);
				}
				DropDownList_Size.SelectedValue = Math.Max(20, Math.Min(300, ntsPercent)).ToString();
				// Nustatom lentelės viršutinę ir apatinę kraštines
				int nTopBoundary = 2;
				// Viršutinė kraštinė
				if (Request["NumTiers"] != null)
				{
					// Despite its name, nTopBoundary holds the requested tier count and defaults
					// to 2.
					nTopBoundary = int.Parse(Request["NumTiers"]);
				}
				// Viršutinė kraštinė
				toptab_lnk.Text = kFRMTimescale_Top_Tier;
				toptab_lnk.Font.Bold = true;
				// The top tier tab is clickable only when three tiers are shown.
				toptab_lnk.Enabled = (nTopBoundary == 3);
				// The href does nothing, so only the onclick added for enabled tabs switches the
				// visible tab.
				toptab_lnk.Attributes.Add("href", "javascript:void(0)");
				if (toptab_lnk.Enabled)
				{
					toptab_lnk.Attributes.Add("onclick", "javascript:showtab('top')");
				}
				// Viduriniai
				middletab_lnk.Text = kFRMTimescale_Middle_Tier;
				middletab_lnk.Font.Bold = true;
				// The middle tier is present at every tier count, so its tab is always enabled.
				middletab_lnk.Enabled = true;
				middletab_lnk.Attributes.Add("href", "javascript:void(0)");
				if (middletab_lnk.Enabled)
				{
					middletab_lnk.Attributes.Add("onclick", "javascript:showtab('middle')");
				}
				// Apatinė kraštinė
				bottomtab_lnk.Text = kFRMTimescale_Bottom_Tier;
				bottomtab_lnk.Font.Bold = true;
				// Enabled for two or three tiers. With one tier only the middle tab works.
				bottomtab_lnk.Enabled = ((nTopBoundary == 3) || (nTopBoundary == 2));
				bottomtab_lnk.Attributes.Add("href", "javascript:void(0)");
				if (bottomtab_lnk.Enabled)
				{
					bottomtab_lnk.Attributes.Add("onclick", "javascript:showtab('bottom')");
				}
				// Appending an int to the empty string gives its text, for example "2".
				sNumTiers += nTopBoundary;
				// 14 per tier: 2 tiers give 28 and 3 give 42.
				nTopBoundary = nTopBoundary * 14;
				sHeight += nTopBoundary;
				DropDownList[] ddUnits = new DropDownList[3] { DropDownList_Top_Units, DropDownList_Middle_Units, DropDownList_Bottom_Units };
				foreach (DropDownList du in ddUnits)
				{
					// Cleared first so this load's items are the only ones in the list.
					du.Items.Clear();
					// Each tier offers the same eight units, keyed by one-letter codes; the
					// request's TopUnits, MiddleUnits and BottomUnits are matched against these
					// codes.
					du.Items.Add(new ListItem(Utils.LangValue(lang, "kFRMTimescale_Years"), "y"));
					du.Items.Add(new ListItem(Utils.LangValue(lang, "kFRMTimescale_Half_Years"), "j"));
					du.Items.Add(new ListItem(Utils.LangValue(lang, "kFRMTimescale_Quarters"), "q"));
					du.Items.Add(new ListItem(Utils.LangValue(lang, "kFRMTimescale_Months"), "m"));
					du.Items.Add(new ListItem(Utils.LangValue(lang, "kFRMTimescale_Thirds_of_Months"), "t"));
					du.Items.Add(new ListItem(Utils.LangValue(lang, "kFRMTimescale_Weeks"), "w"));
					du.Items.Add(new ListItem(Utils.LangValue(lang, "kFRMTimescale_Days"), "d"));
					du.Items.Add(new ListItem(Utils.LangValue(lang, "kFRMTimescale_Hours"), "h"));
				}
				// Each list takes its selection from the request, and the index it ends on is then
				// stored in the paired history field.
				DropDownList_Top_Units.SelectedValue = Request["TopUnits"];
				history_tu.Value = DropDownList_Top_Units.SelectedIndex.ToString();
				DropDownList_Middle_Units.SelectedValue = Request["MiddleUnits"];
				history_mu.Value = DropDownList_Middle_Units.SelectedIndex.ToString();
				DropDownList_Bottom_Units.SelectedValue = Request["BottomUnits"];
				history_bu.Value = DropDownList_Bottom_Units.SelectedIndex.ToString();
				DropDownList_Top_Count.SelectedValue = Request["TopCount"];
				history_tc.Value = DropDownList_Top_Count.SelectedIndex.ToString();
				DropDownList_Middle_Count.SelectedValue = Request["MiddleCount"];
				history_mc.Value = DropDownList_Middle_Count.SelectedIndex.ToString();
				DropDownList_Bottom_Count.SelectedValue = Request["BottomCount"];
				history_bc.Value = DropDownList_Bottom_Count.SelectedIndex.ToString();
				// Every change runs its tier-specific handler first and then doPreview, so the
				// preview reflects the new choice.
				DropDownList_Top_Units.Attributes["onchange"] = "TopUnits_change();doPreview();";
				DropDownList_Top_Count.Attributes["onchange"] = "TopCount_change();doPreview();";
				DropDownList_Middle_Units.Attributes["onchange"] = "MiddleUnits_change();doPreview();";
				DropDownList_Middle_Count.Attributes["onchange"] = "MiddleCount_change();doPreview();";
				DropDownList_Bottom_Units.Attributes["onchange"] = "BottomUnits_change();doPreview();";
				DropDownList_Bottom_Count.Attributes["onchange"] = "BottomCount_change();doPreview();";
				DropDownList_Size.Attributes["onchange"] = "doPreview();";
				// Kraštinių dropdown list'as
				DropDownList_Show.Items.Add(new ListItem(Utils.LangValue(lang, "kFRMTimescale_One_Tier"), "1"));
				DropDownList_Show.Items.Add(new ListItem(Utils.LangValue(lang, "kFRMTimescale_Two_Tiers"), "2"));
				DropDownList_Show.Items.Add(new ListItem(Utils.LangValue(lang, "kFRMTimescale_Three_Tiers"), "3"));
				DropDownList_Show.Attributes["onchange"] = "Show_change();doPreview();";
				DropDownList_Show.SelectedValue = sNumTiers;
				#endregion

				#region Sukuria Javascript masyvus - UnitsTypesChars
				// Produces text of the form var UnitsTypesChars = [ [ 'y', n ] , [ 'q', n ] ... ],
				// with one pair per entry of Utils.UnitsTypesChars.
				jsUnitsTypesChars.Append("var UnitsTypesChars = [ ");
				for (int i = 0; i < Utils.UnitsTypesChars.Length; i++)
				{
					// A separator goes before every pair except the first, so the array has no
					// trailing comma.
					if (i > 0)
						jsUnitsTypesChars.Append(", ");
					jsUnitsTypesChars.Append("[ '");
					jsUnitsTypesChars.Append(Utils.UnitsTypesChars[i]);
					jsUnitsTypesChars.Append("', ");
					// The rate is computed for a count of 1 at 100% size. Commas become dots so a
					// culture that prints "1,5" still yields the valid JavaScript number 1.5.
					jsUnitsTypesChars.Append(Utils.PixelsPerDay(Utils.UnitsTypesFromChar(Utils.UnitsTypesChars[i]), 1, 100).ToString().Replace(",", "."));
					jsUnitsTypesChars.Append(" ] ");
				}
				jsUnitsTypesChars.Append("] ");
				#endregion
			}
			catch (Exception)
			{
			}
		}

		#region Web Form Designer generated code
		/// <summary>
		/// Calls InitializeComponent before base.OnInit. Page_Load is protected and not attached
		/// there, so it relies on the page's automatic event wiring.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{

		}

		/// <summary>
		/// Typed access to the request's profile. The cast throws if the profile is of another
		/// type.
		/// </summary>
		protected DefaultProfile Profile
		{
			get { return (DefaultProfile)this.Context.Profile; }
		}
		protected global::ASP.global_asax ApplicationInstance { get { return (global::ASP.global_asax)this.Context.ApplicationInstance; } }
		#endregion
	}
}

/*
 * Builds the print options form for the open project file. Page_Load opens the file with
 * Utils.OpenMppFile, attaches browser-side handlers so that any timescale or left-column change
 * calls SendQueryAJAX, and fills both month lists with localized names. It then reads
 * PrinterSettingsWeb from the session, takes its rb or sc member as the IPrintable, and copies
 * that member's page count and PageSettings into the controls. SetLanguage runs last on every
 * path, so captions are set even when the session holds no settings.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Velvario.ZENBETRO.Mpp;
using Velvario.ZENBETRO.Print;
using Velvario.Print;
using Velvario.PrintEngine;

namespace Velvario.Web.Print
{
	/// <summary>
	///		Summary description for printform.
	/// </summary>
	public class PrintForm : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
	{
		protected System.Web.UI.WebControls.RadioButton RadioButtonRangeAll;
		protected System.Web.UI.WebControls.RadioButton RadioButtonRangePages;
		protected System.Web.UI.WebControls.TextBox TextBoxRangeFrom;
		protected System.Web.UI.WebControls.TextBox TextBoxRangeTo;
		protected System.Web.UI.WebControls.TextBox TextBoxCopies;
		protected System.Web.UI.WebControls.CheckBox CheckBoxCollate;
		protected System.Web.UI.WebControls.RadioButton RadioButtonTimescaleAll;
		protected System.Web.UI.WebControls.RadioButton RadioButtonTimescaleDates;
		protected System.Web.UI.WebControls.DropDownList DropDownListTimescaleFromMonth;
		protected System.Web.UI.WebControls.TextBox TextBoxTimescaleFromDay;
		protected System.Web.UI.WebControls.TextBox TextBoxTimescaleFromYear;
		protected System.Web.UI.WebControls.DropDownList DropDownListTimescaleToMonth;
		protected System.Web.UI.WebControls.TextBox TextBoxTimescaleToDay;
		protected System.Web.UI.WebControls.TextBox TextBoxTimescaleToYear;
		protected System.Web.UI.WebControls.CheckBox CheckBoxLeftColumns;
		protected System.Web.UI.WebControls.Button ButtonOk;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		/// <summary>
		/// Null when the session has no PrinterSettingsWeb; in that case print is never assigned
		/// and none of the range or timescale controls are filled from settings.
		/// </summary>
		public PrinterSettingsWeb settings;
		/// <summary>
		/// Taken from settings.rb when isReport is true, otherwise from settings.sc; only its
		/// NumberOfPages is read here.
		/// </summary>
		public IPrintable print;
		/// <summary>
		/// Must be opened before anything reads mpp.Lang; the month lists and SetLanguage both take
		/// their captions from it.
		/// </summary>
		public Velvario.ZENBETRO.Mpp.MPPFile mpp;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// The handler is attached here on every request, postbacks included, because
			// InitializeComponent attaches nothing.
			ButtonOk.Click += new System.EventHandler(this.ButtonOk_Click);

			string mppOriginalSource = null;
			string language = null;

			// See what language to use.
			mpp = Utils.OpenMppFile(this, ref language, true, true, out mppOriginalSource);

			// There is no IsPostBack check, so each request sets the Pages option to checked
			// again.
			this.RadioButtonRangePages.Checked = true;
			// The browser handlers call SendQueryAJAX only while the browser-side loaded flag is
			// true, so no query is sent while the page is still loading.
			RadioButtonTimescaleAll.Attributes["onclick"]				= "if(loaded)SendQueryAJAX();";
			RadioButtonTimescaleDates.Attributes["onclick"]			= "if(loaded)SendQueryAJAX();";
			CheckBoxCollate.Attributes["onclick"]	= "SetImageCollate();";
			// Editing any part of either date also checks the Dates option before the query is
			// sent, so the query runs with the date range selected.
			DropDownListTimescaleFromMonth.Attributes["onchange"]		= "if(loaded){getdiv('RadioButtonTimescaleDates').checked=true;SendQueryAJAX();}";
			TextBoxTimescaleFromDay.Attributes["onchange"]				= "if(loaded){getdiv('RadioButtonTimescaleDates').checked=true;SendQueryAJAX();}";
			TextBoxTimescaleFromYear.Attributes["onchange"]			= "if(loaded){getdiv('RadioButtonTimescaleDates').checked=true;SendQueryAJAX();}";
			DropDownListTimescaleToMonth.Attributes["onchange"]		= "if(loaded){getdiv('RadioButtonTimescaleDates').checked=true;SendQueryAJAX();}";
			TextBoxTimescaleToDay.Attributes["onchange"]				= "if(loaded){getdiv('RadioButtonTimescaleDates').checked=true;SendQueryAJAX();}";
			TextBoxTimescaleToYear.Attributes["onchange"]				= "if(loaded){getdiv('RadioButtonTimescaleDates').checked=true;SendQueryAJAX();}";
			CheckBoxLeftColumns.Attributes["onclick"]				= "if(loaded)SendQueryAJAX();";

			// Each item's value is the month number as a string, and its caption comes from
			// mpp.Lang; for example, kMth_March is shown with the value "3".
			DropDownListTimescaleFromMonth.Items.AddRange(
				new ListItem[] { new ListItem(mpp.Lang.ValueForKey("kMth_January"), "1"),
									 new ListItem(mpp.Lang.ValueForKey("kMth_February"), "2"),
									 new ListItem(mpp.Lang.ValueForKey("kMth_March"), "3"),
									 new ListItem(mpp.Lang.ValueForKey("kMth_April"), "4"),
									 new ListItem(mpp.Lang.ValueForKey("kMth_May"), "5"),
									 new ListItem(mpp.Lang.ValueForKey("kMth_June"), "6"),
									 new ListItem(mpp.Lang.ValueForKey("kMth_July"), "7"),
									 new ListItem(mpp.Lang.ValueForKey("kMth_August"), "8"),
									 new ListItem(mpp.Lang.ValueForKey("kMth_September"), "9"),
									 new ListItem(mpp.Lang.ValueForKey("kMth_October"), "10"),
									 new ListItem(mpp.Lang.ValueForKey("kMth_November"), "11"),
									 new ListItem(mpp.Lang.ValueForKey("kMth_December"), "12")  }
				);
	
			DropDownListTimescaleToMonth.Items.AddRange(
				new ListItem[] { new ListItem(mpp.Lang.ValueForKey("kMth_January"), "1"),
									 new ListItem(mpp.Lang.ValueForKey("kMth_February"), "2"),
									 new ListItem(mpp.Lang.ValueForKey("kMth_March"), "3"),
									 new ListItem(mpp.Lang.ValueForKey("kMth_April"), "4"),
									 new ListItem(mpp.Lang.ValueForKey("kMth_May"), "5"),
									 new ListItem(mpp.Lang.ValueForKey("kMth_June"), "6"),
									 new ListItem(mpp.Lang.ValueForKey("kMth_July"), "7"),
									 new ListItem(mpp.Lang.ValueForKey("kMth_August"), "8"),
									 new ListItem(mpp.Lang.ValueForKey("kMth_September"), "9"),
									 new ListItem(mpp.Lang.ValueForKey("kMth_October"), "10"),
									 new ListItem(mpp.Lang.ValueForKey("kMth_November"), "11"),
									 new ListItem(mpp.Lang.ValueForKey("kMth_December"), "12")  }
				);

			// The session may not hold PrinterSettingsWeb if it has expired or was never set; in
			// that case only the captions are set.
			settings	= Session["PrinterSettingsWeb"] as PrinterSettingsWeb;
			if (settings == null)
			{
				SetLanguage();
				return;
			}
			// Both branches cast to IPrintable, so the page-count line below works the same for
			// either member.
			if (settings.isReport == true)
			{
				print = (IPrintable)settings.rb;
			}
			else
			{
				print = (IPrintable)settings.sc;
			}

			// The upper bound of the page range defaults to the whole document; for a 12-page
			// printable the box shows "12".
			TextBoxRangeTo.Text = print.NumberOfPages.ToString();

			if (settings.isReport == true)
			{
				// For a report, the timescale and left-column controls show the stored values but
				// are disabled, so the user cannot change them on this form.
				RadioButtonTimescaleAll.Checked = (settings.rb.PageSettings.Timescale == TimescaleType.All);
				RadioButtonTimescaleAll.Enabled = false;
				RadioButtonTimescaleDates.Checked = (settings.rb.PageSettings.Timescale == TimescaleType.Dates);
				RadioButtonTimescaleDates.Enabled = false;

				// The stored start and finish dates are passed to PageSetup.SetDateToControls
				// together with the matching month list and the day and year boxes.
				PageSetup.SetDateToControls(settings.rb.PageSettings.TimescaleStart, DropDownListTimescaleFromMonth, TextBoxTimescaleFromDay, TextBoxTimescaleFromYear);
				PageSetup.SetDateToControls(settings.rb.PageSettings.TimescaleFinish, DropDownListTimescaleToMonth, TextBoxTimescaleToDay, TextBoxTimescaleToYear);

				CheckBoxLeftColumns.Checked = settings.rb.PageSettings.PrintLeftColumnOfPagesOnly;
				CheckBoxLeftColumns.Enabled = false;
			}
			else
			{
				RadioButtonTimescaleAll.Checked = (settings.sc.PageSettings.Timescale == TimescaleType.All);
				// Here the timescale options, and the left-column box further down, are enabled
				// only when settings.sc.HasTimescale is true.
				RadioButtonTimescaleAll.Enabled = settings.sc.HasTimescale;
				RadioButtonTimescaleDates.Checked = (settings.sc.PageSettings.Timescale == TimescaleType.Dates);
				RadioButtonTimescaleDates.Enabled = settings.sc.HasTimescale;

				PageSetup.SetDateToControls(settings.sc.PageSettings.TimescaleStart, DropDownListTimescaleFromMonth, TextBoxTimescaleFromDay, TextBoxTimescaleFromYear);
				PageSetup.SetDateToControls(settings.sc.PageSettings.TimescaleFinish, DropDownListTimescaleToMonth, TextBoxTimescaleToDay, TextBoxTimescaleToYear);

				CheckBoxLeftColumns.Checked = settings.sc.PageSettings.PrintLeftColumnOfPagesOnly;
				CheckBoxLeftColumns.Enabled = settings.sc.HasTimescale;
			}


			// This runs last so that captions are set on this path as well as on the early return
			// for missing settings.
			SetLanguage();
		}

		/// <summary>
		/// Typed accessors that cast the context's Profile and ApplicationInstance to the site's
		/// generated types.
		/// </summary>
		protected System.Web.Profile.DefaultProfile Profile { get => (System.Web.Profile.DefaultProfile)Context.Profile; }
		protected ASP.global_asax ApplicationInstance {	get => (ASP.global_asax)Context.ApplicationInstance; }

		#region Web Form Designer generated code
		/// <summary>
		/// InitializeComponent runs before base.OnInit, following the usual designer pattern.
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
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
		}
		#endregion

		private void ButtonOk_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Captions come from mpp.Lang, so mpp must already be open. Both All options use the same
		/// key, kFRMPrint_All.
		/// </summary>
		private void SetLanguage()
		{
			this.RadioButtonRangeAll.Text					= mpp.Lang.ValueForKey("kFRMPrint_All");
			this.RadioButtonRangePages.Text					= mpp.Lang.ValueForKey("kFRMPrint_Pages");
			this.CheckBoxCollate.Text					= mpp.Lang.ValueForKey("kFRMPrint_Collate");
			this.RadioButtonTimescaleAll.Text				= mpp.Lang.ValueForKey("kFRMPrint_All");
			this.RadioButtonTimescaleDates.Text		= mpp.Lang.ValueForKey("kFRMPrint_Dates");
			this.CheckBoxLeftColumns.Text			= mpp.Lang.ValueForKey("kFRMPrint_PrintLeftColumn");
			this.ButtonOk.Text												= mpp.Lang.ValueForKey("kOK_na");
		}
	}
}

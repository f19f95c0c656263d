/*
 * Serves a page-setup dialog that edits the print settings of either a report or a screen view of
 * an opened project file. Page_Load opens the file and takes the settings object from the
 * PrinterSettingsWeb held in session. On the first request it fills the lists, wires client-side
 * scripts, copies the settings into the controls with SetControls and sets captions with
 * SetLanguage. On postback, each of the three buttons copies the edited controls back into the
 * same settings object with LoadFromControls, then emits a script that calls back into the opener
 * window and closes the dialog. Header and footer text goes through a Windows Forms RichTextBox to
 * convert between stored RTF and the plain text shown in text areas.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Globalization;

using Velvario.ZENBETRO;
using Velvario.ZENBETRO.Mpp;
using Velvario.ZENBETRO.Print;
using Velvario.Print;
using Velvario.PrintEngine;

namespace Velvario.Web.Print {
	/// <summary>
	/// Builds on PageSetup, whose mpp, rb, sc and PageSizes members this class reads and assigns.
	/// IRequiresSessionState makes Session readable here, which Page_Load needs to find the
	/// PrinterSettingsWeb entry.
	/// </summary>
	public class Migrated_PageSetup : PageSetup, System.Web.SessionState.IRequiresSessionState {
		/// <summary>
		/// The settings object the form edits. Page_Load reassigns it on every request from rb or
		/// sc, so it is never kept in view state. SetControls reads it and LoadFromControls writes
		/// it.
		/// </summary>
		private AdvancedPrintSettings PageSettings;
		/// <summary>
		/// Protected fields bound to the server controls of the same ID. Several inline scripts
		/// below look controls up by ID with getdiv, so renaming a control also means changing
		/// those script strings.
		/// </summary>
		protected System.Web.UI.WebControls.RadioButton RadioButtonOrientationPortrait;
		protected System.Web.UI.WebControls.RadioButton RadioButtonOrientationLandscape;
		protected System.Web.UI.WebControls.RadioButton RadioButtonScalingAdjust;
		protected System.Web.UI.WebControls.TextBox TextBoxScaling;
		protected System.Web.UI.WebControls.RadioButton RadioButtonScalingFitTo;
		protected System.Web.UI.WebControls.TextBox TextBoxFitToWide;
		protected System.Web.UI.WebControls.TextBox TextBoxFitToTall;
		protected System.Web.UI.WebControls.DropDownList DropDownListPaperSize;
		protected System.Web.UI.WebControls.TextBox TextBoxFirstPageNumber;
		protected System.Web.UI.WebControls.RadioButton RadioButtonUnitsCentimeters;
		protected System.Web.UI.WebControls.RadioButton RadioButtonUnitsInches;
		protected System.Web.UI.WebControls.TextBox TextBoxMarginsTop;
		protected System.Web.UI.WebControls.TextBox TextBoxMarginsLeft;
		protected System.Web.UI.WebControls.TextBox TextBoxMarginsRight;
		protected System.Web.UI.WebControls.TextBox TextBoxMarginsBottom;
		protected System.Web.UI.WebControls.RadioButton RadioButtonBordersEveryPage;
		protected System.Web.UI.WebControls.RadioButton RadioButtonBordersOuterPages;
		protected System.Web.UI.WebControls.RadioButton RadioButtonBordersNone;
		protected System.Web.UI.HtmlControls.HtmlTextArea TextAreaHeaderLeft;
		protected System.Web.UI.HtmlControls.HtmlTextArea TextAreaHeaderCenter;
		protected System.Web.UI.HtmlControls.HtmlTextArea TextAreaHeaderRight;
		protected System.Web.UI.WebControls.Label LabelHeaderGeneral;
		protected System.Web.UI.WebControls.DropDownList DropDownHeaderGeneral;
		protected System.Web.UI.WebControls.Label LabelHeaderProjectFields;
		protected System.Web.UI.WebControls.DropDownList DropDownHeaderProjectFields;
		protected System.Web.UI.HtmlControls.HtmlTextArea TextAreaFooterLeft;
		protected System.Web.UI.HtmlControls.HtmlTextArea TextAreaFooterCenter;
		protected System.Web.UI.HtmlControls.HtmlTextArea TextAreaFooterRight;
		protected System.Web.UI.WebControls.Label LabelFooterGeneral;
		protected System.Web.UI.WebControls.DropDownList DropDownFooterGeneral;
		protected System.Web.UI.WebControls.Label LabelFooterProjectFields;
		protected System.Web.UI.WebControls.DropDownList DropDownFooterProjectFields;
		protected System.Web.UI.WebControls.RadioButton RadioButtonLegendEveryPage;
		protected System.Web.UI.WebControls.RadioButton RadioButtonLegendLegendPage;
		protected System.Web.UI.WebControls.RadioButton RadioButtonLegendNone;
		protected System.Web.UI.WebControls.CheckBox CheckBoxPrintAllColumns;
		protected System.Web.UI.WebControls.CheckBox CheckBoxPrintFirstColumns;
		protected System.Web.UI.WebControls.TextBox TextBoxPrintNumberOfColumns;
		protected System.Web.UI.WebControls.CheckBox CheckBoxPrintNotes;
		protected System.Web.UI.WebControls.CheckBox CheckBoxPrintBlankPages;
		protected System.Web.UI.WebControls.RadioButton RadioButtonTimescaleAll;
		protected System.Web.UI.WebControls.RadioButton RadioButtonTimescaleDates;
		protected System.Web.UI.WebControls.DropDownList DropDownListTimescaleFromMonths;
		protected System.Web.UI.WebControls.TextBox TextBoxTimescaleFromDay;
		protected System.Web.UI.WebControls.TextBox TextBoxTimescaleFromYear;
		protected System.Web.UI.WebControls.DropDownList DropDownListTimescaleToMonths;
		protected System.Web.UI.WebControls.TextBox TextBoxTimescaleToDay;
		protected System.Web.UI.WebControls.TextBox TextBoxTimescaleToYear;
		protected System.Web.UI.WebControls.RadioButton RadioButtonViewCalendarMonthsPerPage1;
		protected System.Web.UI.WebControls.RadioButton RadioButtonViewCalendarMonthsPerPage2;
		protected System.Web.UI.WebControls.CheckBox CheckBoxViewCalendarTitle;
		protected System.Web.UI.WebControls.CheckBox CheckBoxViewCalendarShowAditionalTasks;
		protected System.Web.UI.WebControls.RadioButton RadioButtonViewCalendarAditinalAfterEveryPage;
		protected System.Web.UI.WebControls.RadioButton RadioButtonViewCalendarAditionalAfterLastPage;
		protected System.Web.UI.WebControls.Button ButtonPrintPreview;
		protected System.Web.UI.WebControls.Button ButtonOk;
		protected System.Web.UI.WebControls.Button ButtonPrint;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		/// <summary>
		/// Runs before any button click event on a postback. It must therefore leave the controls
		/// alone on postback so the click handlers read what the user posted.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e) {
			// Handlers are attached on every request, not only the first, because a postback's
			// click event is raised only if a handler is attached during that request.
			ButtonOk.Click += new EventHandler(ButtonOk_Click);
			ButtonPrint.Click += new EventHandler(ButtonPrint_Click);
			ButtonPrintPreview.Click += new EventHandler(ButtonPrintPreview_Click);

			String key = null;
			String mppName = null;

			// key gets the query string value here, but the out parameter of OpenMppFile assigns
			// it again on the next line.
			key = Request.QueryString["mppfile"];
			mpp = Utils.OpenMppFile(this, ref mppName, true, true, out key);
			// Precondition: the session must hold a PrinterSettingsWeb under this key; otherwise
			// the as-cast gives null and reading isReport throws.
			PrinterSettingsWeb printSettings = Session["PrinterSettingsWeb"] as PrinterSettingsWeb;

			// Only one of rb and sc is assigned here. The button handlers later branch on rb being
			// non-null, and HasNotes, HasGrid and HasCalendar test sc.
			if (printSettings.isReport) {
				rb = printSettings.rb;
				PageSettings = rb.PageSettings;
			} else {
				sc = printSettings.sc;
				PageSettings = sc.PageSettings;
			}
			// Lists, scripts, values and captions are set only on the first request. On postback
			// the controls keep the posted state, so the user's edits are not replaced with the
			// stored settings before LoadFromControls reads them.
			if (!IsPostBack) {
				PageSizes = PageSetup.GetPageSizes(null);

				// Each paper-size option shows the size name and packs the pixel size into its
				// value as "width,height". A size of 816 by 1056 pixels gives the value
				// "816,1056".
				foreach (PageSize item in PageSizes) {
					string _name = item.Name;
					string _width = item.SizePixels.Width.ToString();
					ListItem _listItem = new ListItem(_name, _width + "," + item.SizePixels.Height);
					DropDownListPaperSize.Items.Add(_listItem);
				}

				// Month values run from "1" to "12" with localized names as text;
				// SetDateToControls and LoadDateFromControls work with both month lists.
				DropDownListTimescaleFromMonths.Items.AddRange(new ListItem[] { 
					new ListItem(mpp.Lang.ValueForKey("kMth_January"),"1"),
					new ListItem(mpp.Lang.ValueForKey("kMth_February"),"2"),
					new ListItem(mpp.Lang.ValueForKey("kMth_March"),"3"),
					new ListItem(mpp.Lang.ValueForKey("kMth_April"),"4"),
					new ListItem(mpp.Lang.ValueForKey("kMth_May"),"5"),
					new ListItem(mpp.Lang.ValueForKey("kMth_June"),"6"),
					new ListItem(mpp.Lang.ValueForKey("kMth_July"),"7"),
					new ListItem(mpp.Lang.ValueForKey("kMth_August"),"8"),
					new ListItem(mpp.Lang.ValueForKey("kMth_September"),"9"),
					new ListItem(mpp.Lang.ValueForKey("kMth_October"),"10"),
					new ListItem(mpp.Lang.ValueForKey("kMth_November"),"11"),
					new ListItem(mpp.Lang.ValueForKey("kMth_December"),"12"),
				});
				DropDownListTimescaleToMonths.Items.AddRange(new ListItem[] { 
					new ListItem(mpp.Lang.ValueForKey("kMth_January"),"1"),
					new ListItem(mpp.Lang.ValueForKey("kMth_February"),"2"),
					new ListItem(mpp.Lang.ValueForKey("kMth_March"),"3"),
					new ListItem(mpp.Lang.ValueForKey("kMth_April"),"4"),
					new ListItem(mpp.Lang.ValueForKey("kMth_May"),"5"),
					new ListItem(mpp.Lang.ValueForKey("kMth_June"),"6"),
					new ListItem(mpp.Lang.ValueForKey("kMth_July"),"7"),
					new ListItem(mpp.Lang.ValueForKey("kMth_August"),"8"),
					new ListItem(mpp.Lang.ValueForKey("kMth_September"),"9"),
					new ListItem(mpp.Lang.ValueForKey("kMth_October"),"10"),
					new ListItem(mpp.Lang.ValueForKey("kMth_November"),"11"),
					new ListItem(mpp.Lang.ValueForKey("kMth_December"),"12"),
				});

				// Typing in a scaling box selects the matching radio button in the browser, so an
				// edited percent or page count is not ignored by LoadFromControls. The client-side
				// flag loaded must be true, so the handlers do nothing until the page has finished
				// loading.
				TextBoxScaling.Attributes["onchange"] = "if(loaded)getdiv('RadioButtonScalingAdjust').checked=true;";
				TextBoxFitToWide.Attributes["onchange"] = "if(loaded)getdiv('RadioButtonScalingFitTo').checked=true;";
				TextBoxFitToTall.Attributes["onchange"] = "if(loaded)getdiv('RadioButtonScalingFitTo').checked=true;";

				// Orientation, paper size, units and every margin box all call the client-side
				// SetMarginsTable, so any of these changes refreshes the margins display.
				RadioButtonOrientationPortrait.Attributes["onclick"] = "SetMarginsTable();";
				RadioButtonOrientationLandscape.Attributes["onclick"] = "SetMarginsTable();";
				DropDownListPaperSize.Attributes["onchange"] = "SetMarginsTable();";
				RadioButtonUnitsCentimeters.Attributes["onclick"] = "SetMarginsTable();";
				RadioButtonUnitsInches.Attributes["onclick"] = "SetMarginsTable();";
				TextBoxMarginsTop.Attributes["onchange"] = "SetMarginsTable();";
				TextBoxMarginsLeft.Attributes["onchange"] = "SetMarginsTable();";
				TextBoxMarginsBottom.Attributes["onchange"] = "SetMarginsTable();";
				TextBoxMarginsRight.Attributes["onchange"] = "SetMarginsTable();";

				// Any edit to the From or To date parts selects the Dates radio, using the same
				// loaded guard as the scaling boxes.
				DropDownListTimescaleFromMonths.Attributes["onchange"] = "if(loaded)getdiv('RadioButtonTimescaleDates').checked=true;";
				TextBoxTimescaleFromDay.Attributes["onchange"] = "if(loaded)getdiv('RadioButtonTimescaleDates').checked=true;";
				TextBoxTimescaleFromYear.Attributes["onchange"] = "if(loaded)getdiv('RadioButtonTimescaleDates').checked=true;";
				DropDownListTimescaleToMonths.Attributes["onchange"] = "if(loaded)getdiv('RadioButtonTimescaleDates').checked=true;";
				TextBoxTimescaleToDay.Attributes["onchange"] = "if(loaded)getdiv('RadioButtonTimescaleDates').checked=true;";
				TextBoxTimescaleToYear.Attributes["onchange"] = "if(loaded)getdiv('RadioButtonTimescaleDates').checked=true;";

				// Captions for the insert lists use ValueForKeyJS, while the list items use
				// ValueForKey.
				LabelHeaderGeneral.Text = mpp.Lang.ValueForKeyJS("kFRMPageSetup_Header_General");
				LabelHeaderProjectFields.Text = mpp.Lang.ValueForKeyJS("kFRMPageSetup_Header_ProjectFields");
				// Each option's value is a field token in "&[Name]" form, ready to insert into
				// header text. The footer list below uses the same keys and tokens, so the two
				// lists must be changed together.
				DropDownHeaderGeneral.Items.AddRange(new ListItem[] { 
					new ListItem(mpp.Lang.ValueForKey("kFRMPageSetup_Header_General_PageNumber"),"&[Page]"),
					new ListItem(mpp.Lang.ValueForKey("kFRMPageSetup_Header_General_TotalPageCount"),"&[Pages]"),
					new ListItem(mpp.Lang.ValueForKey("kFRMPageSetup_Header_General_ProjectTitle"),"&[Project Title]"),
					new ListItem(mpp.Lang.ValueForKey("kFRMPageSetup_Header_General_CompanyName"),"&[Company]"),
					new ListItem(mpp.Lang.ValueForKey("kFRMPageSetup_Header_General_ManagerName"),"&[Manager]"),
					new ListItem(mpp.Lang.ValueForKey("kFRMPageSetup_Header_General_ProjectStartDate"),"&[Start Date]"),
					new ListItem(mpp.Lang.ValueForKey("kFRMPageSetup_Header_General_ProjectFinishDate"),"&[Finish Date]"),
					new ListItem(mpp.Lang.ValueForKey("kFRMPageSetup_Header_General_ProjectCurrentDate"),"&[Current Date]"),
					new ListItem(mpp.Lang.ValueForKey("kFRMPageSetup_Header_General_ProjectStatusDate"),"&[Status Date]"),
					new ListItem(mpp.Lang.ValueForKey("kFRMPageSetup_Header_General_ViewName"),"&[View]"),
					new ListItem(mpp.Lang.ValueForKey("kFRMPageSetup_Header_General_ReportName"),"&[Report]"),
					new ListItem(mpp.Lang.ValueForKey("kFRMPageSetup_Header_General_FilterName"),"&[Filter]"),
					new ListItem(mpp.Lang.ValueForKey("kFRMPageSetup_Header_General_GroupName"),"&[Group name]"),
					new ListItem(mpp.Lang.ValueForKey("kFRMPageSetup_Header_General_FileName"),"&[File]"),
					new ListItem(mpp.Lang.ValueForKey("kFRMPageSetup_Header_General_FileNameAndPath"),"&[File Name and Path]"),
					new ListItem(mpp.Lang.ValueForKey("kFRMPageSetup_Header_General_LastSavedDate"),"&[Saved Date]"),
					new ListItem(mpp.Lang.ValueForKey("kFRMPageSetup_Header_General_SystemDate"),"&[Date]"),
					new ListItem(mpp.Lang.ValueForKey("kFRMPageSetup_Header_General_SystemTime"),"&[Time]"),
					new ListItem(mpp.Lang.ValueForKey("kFRMPageSetup_Header_General_Subject"),"&[Subject]"),
					new ListItem(mpp.Lang.ValueForKey("kFRMPageSetup_Header_General_Author"),"&[Author]"),
					new ListItem(mpp.Lang.ValueForKey("kFRMPageSetup_Header_General_Keyword"), "&[Keyword]")
				});
				// Adds one token per task field name. A field named Duration gives the text
				// "Duration" and the value "&[Duration]". An empty TaskFields leaves the list
				// empty.
				foreach (string field in mpp.TaskFields) {
					ListItem item = new ListItem(field, "&[" + field + "]");
					DropDownHeaderProjectFields.Items.Add(item);
				}

				LabelFooterGeneral.Text = mpp.Lang.ValueForKeyJS("kFRMPageSetup_Header_General");
				LabelFooterProjectFields.Text = mpp.Lang.ValueForKeyJS("kFRMPageSetup_Header_ProjectFields");
				DropDownFooterGeneral.Items.AddRange(new ListItem[] { 
					new ListItem(mpp.Lang.ValueForKey("kFRMPageSetup_Header_General_PageNumber"),"&[Page]"),
					new ListItem(mpp.Lang.ValueForKey("kFRMPageSetup_Header_General_TotalPageCount"),"&[Pages]"),
					new ListItem(mpp.Lang.ValueForKey("kFRMPageSetup_Header_General_ProjectTitle"),"&[Project Title]"),
					new ListItem(mpp.Lang.ValueForKey("kFRMPageSetup_Header_General_CompanyName"),"&[Company]"),
					new ListItem(mpp.Lang.ValueForKey("kFRMPageSetup_Header_General_ManagerName"),"&[Manager]"),
					new ListItem(mpp.Lang.ValueForKey("kFRMPageSetup_Header_General_ProjectStartDate"),"&[Start Date]"),
					new ListItem(mpp.Lang.ValueForKey("kFRMPageSetup_Header_General_ProjectFinishDate"),"&[Finish Date]"),
					new ListItem(mpp.Lang.ValueForKey("kFRMPageSetup_Header_General_ProjectCurrentDate"),"&[Current Date]"),
					new ListItem(mpp.Lang.ValueForKey("kFRMPageSetup_Header_General_ProjectStatusDate"),"&[Status Date]"),
					new ListItem(mpp.Lang.ValueForKey("kFRMPageSetup_Header_General_ViewName"),"&[View]"),
					new ListItem(mpp.Lang.ValueForKey("kFRMPageSetup_Header_General_ReportName"),"&[Report]"),
					new ListItem(mpp.Lang.ValueForKey("kFRMPageSetup_Header_General_FilterName"),"&[Filter]"),
					new ListItem(mpp.Lang.ValueForKey("kFRMPageSetup_Header_General_GroupName"),"&[Group name]"),
					new ListItem(mpp.Lang.ValueForKey("kFRMPageSetup_Header_General_FileName"),"&[File]"),
					new ListItem(mpp.Lang.ValueForKey("kFRMPageSetup_Header_General_FileNameAndPath"),"&[File Name and Path]"),
					new ListItem(mpp.Lang.ValueForKey("kFRMPageSetup_Header_General_LastSavedDate"),"&[Saved Date]"),
					new ListItem(mpp.Lang.ValueForKey("kFRMPageSetup_Header_General_SystemDate"),"&[Date]"),
					new ListItem(mpp.Lang.ValueForKey("kFRMPageSetup_Header_General_SystemTime"),"&[Time]"),
					new ListItem(mpp.Lang.ValueForKey("kFRMPageSetup_Header_General_Subject"),"&[Subject]"),
					new ListItem(mpp.Lang.ValueForKey("kFRMPageSetup_Header_General_Author"),"&[Author]"),
					new ListItem(mpp.Lang.ValueForKey("kFRMPageSetup_Header_General_Keyword"), "&[Keyword]")
				});
				foreach (string field in mpp.TaskFields) {
					ListItem item = new ListItem(field, "&[" + field + "]");
					DropDownFooterProjectFields.Items.Add(item);
				}
				// SetControls runs before SetLanguage, and both run only on the first request.
				SetControls();
				SetLanguage();
			}
		}

		#region Web Form Designer generated code
		/// <summary>
		/// InitializeComponent is empty, so this only runs the base initialization.
		/// </summary>
		override protected void OnInit(EventArgs e) {
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		#endregion

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
		}

		/// <summary>
		/// Copies PageSettings into the controls. Each radio group's Checked state comes from a
		/// separate comparison, so a setting value that matches no case leaves that whole group
		/// unchecked.
		/// </summary>
		public override void SetControls() {
			// Default and Adjust both select the Adjust radio. They differ only in the shown
			// percent: Default always displays 100, and Adjust displays AdjustTo.
			RadioButtonScalingAdjust.Checked = PageSettings.Scaling == ScalingType.Default || PageSettings.Scaling == ScalingType.Adjust;
			RadioButtonScalingFitTo.Checked = PageSettings.Scaling == ScalingType.Fit;
			// The Fit To radio is disabled when the settings report no fit-into support, but its
			// page count boxes are still filled.
			RadioButtonScalingFitTo.Enabled = PageSettings.HasScalingFitInto;
			TextBoxScaling.Text = (PageSettings.Scaling == ScalingType.Default ? 100 : PageSettings.AdjustTo).ToString();
			TextBoxFitToTall.Text = PageSettings.FitTo.Height.ToString();
			TextBoxFitToWide.Text = PageSettings.FitTo.Width.ToString();

			TextBoxFirstPageNumber.Text = PageSettings.FirstPageNumber.ToString();

			RadioButtonLegendEveryPage.Checked = PageSettings.PrintLegend == LegendType.EveryPage;
			RadioButtonLegendLegendPage.Checked = PageSettings.PrintLegend == LegendType.SinglePage;
			RadioButtonLegendNone.Checked = PageSettings.PrintLegend == LegendType.None;

			CheckBoxPrintAllColumns.Checked = PageSettings.PrintAllColumns;
			CheckBoxPrintFirstColumns.Checked = PageSettings.PrintColumns;
			TextBoxPrintNumberOfColumns.Text = PageSettings.PrintColumnsCount.ToString();
			CheckBoxPrintNotes.Checked = PageSettings.PrintNotes;
			CheckBoxPrintBlankPages.Checked = PageSettings.PrintBlankPages;

			RadioButtonTimescaleAll.Checked = PageSettings.Timescale == TimescaleType.All;
			RadioButtonTimescaleDates.Checked = PageSettings.Timescale == TimescaleType.Dates;
			SetDateToControls(PageSettings.TimescaleStart, DropDownListTimescaleFromMonths, TextBoxTimescaleFromDay, TextBoxTimescaleFromYear);
			SetDateToControls(PageSettings.TimescaleFinish, DropDownListTimescaleToMonths, TextBoxTimescaleToDay, TextBoxTimescaleToYear);

			// PrintMonthsPerPage values other than 1 or 2 leave both radios unchecked.
			// LoadFromControls would then store 2.
			RadioButtonViewCalendarMonthsPerPage1.Checked = PageSettings.PrintMonthsPerPage == 1;
			RadioButtonViewCalendarMonthsPerPage2.Checked = PageSettings.PrintMonthsPerPage == 2;

			CheckBoxViewCalendarTitle.Checked = PageSettings.PrintTitle;
			CheckBoxViewCalendarShowAditionalTasks.Checked = PageSettings.ShowAdditional;
			RadioButtonViewCalendarAditinalAfterEveryPage.Checked = PageSettings.ShowAdditionalType == AdditionalType.AfterEveryPage;
			RadioButtonViewCalendarAditionalAfterLastPage.Checked = PageSettings.ShowAdditionalType == AdditionalType.AfterLastPage;

			//------------------------------------------------

			System.Windows.Forms.RichTextBox newRichTextBox = new System.Windows.Forms.RichTextBox();

			// Assigning the stored RTF to Rtf and reading Text strips all formatting, so the text
			// areas show plain text only. The same RichTextBox is reused for all six parts, and
			// each Rtf assignment replaces its previous content.
			newRichTextBox.Rtf = PageSettings.ViewData.Header_RTF_Left;
			TextAreaHeaderLeft.InnerText = newRichTextBox.Text;

			newRichTextBox.Rtf = PageSettings.ViewData.Header_RTF_Center;
			TextAreaHeaderCenter.InnerText = newRichTextBox.Text;

			newRichTextBox.Rtf = PageSettings.ViewData.Header_RTF_Right;
			TextAreaHeaderRight.InnerText = newRichTextBox.Text;

			newRichTextBox.Rtf = PageSettings.ViewData.Footer_RTF_Left;
			TextAreaFooterLeft.InnerText = newRichTextBox.Text;

			newRichTextBox.Rtf = PageSettings.ViewData.Footer_RTF_Center;
			TextAreaFooterCenter.InnerText = newRichTextBox.Text;

			newRichTextBox.Rtf = PageSettings.ViewData.Footer_RTF_Right;
			TextAreaFooterRight.InnerText = newRichTextBox.Text;
		}

		/// <summary>
		/// Reads the posted controls back into PageSettings. Every field is overwritten on each
		/// call, including values for options the user did not select, such as AdjustTo when Fit To
		/// is chosen.
		/// </summary>
		public override void LoadFromControls() {
			//------------------------------------------------

			PageSettings.Scaling = RadioButtonScalingAdjust.Checked ? (TextBoxScaling.Text == "100" ? ScalingType.Default : ScalingType.Adjust) : ScalingType.Fit;
			// AdjustTo and both FitTo sizes are stored whichever scaling mode was chosen, so
			// switching modes later keeps the last typed numbers. Each box goes through
			// PageSetup.intParse with its own second argument: 100 for scaling, 1 for the fit-to
			// pages and first page number, and 3 for the column count.
			PageSettings.AdjustTo = PageSetup.intParse(TextBoxScaling.Text, 100);
			PageSettings.FitTo.Height = PageSetup.intParse(TextBoxFitToTall.Text, 1);
			PageSettings.FitTo.Width = PageSetup.intParse(TextBoxFitToWide.Text, 1);

			PageSettings.FirstPageNumber = PageSetup.intParse(TextBoxFirstPageNumber.Text, 1);

			// Checks the radios in order Every Page, then Legend Page. If neither is checked the
			// result is None, even when the None radio itself is unchecked.
			if (RadioButtonLegendEveryPage.Checked) PageSettings.PrintLegend = LegendType.EveryPage;
			else PageSettings.PrintLegend = RadioButtonLegendLegendPage.Checked ? LegendType.SinglePage : LegendType.None;

			PageSettings.PrintAllColumns = CheckBoxPrintAllColumns.Checked;
			PageSettings.PrintColumns = CheckBoxPrintFirstColumns.Checked;
			PageSettings.PrintColumnsCount = PageSetup.intParse(TextBoxPrintNumberOfColumns.Text, 3);

			PageSettings.PrintNotes = CheckBoxPrintNotes.Checked;
			PageSettings.PrintBlankPages = CheckBoxPrintBlankPages.Checked;

			// The timescale choice is only kept when the From date is strictly earlier than the To
			// date.
			PageSettings.Timescale = RadioButtonTimescaleAll.Checked ? TimescaleType.All : TimescaleType.Dates;
			System.DateTime _timescale1 = PageSetup.LoadDateFromControls(DropDownListTimescaleFromMonths, TextBoxTimescaleFromDay, TextBoxTimescaleFromYear);
			System.DateTime _timescale2 = PageSetup.LoadDateFromControls(DropDownListTimescaleToMonths, TextBoxTimescaleToDay, TextBoxTimescaleToYear);
			// If From is later than or equal to To, the mode is forced to All and the stored start
			// and finish are left unchanged. Equal dates count as an invalid range.
			if (_timescale1 < _timescale2) {
				PageSettings.Timescale = RadioButtonTimescaleAll.Checked ? TimescaleType.All : TimescaleType.Dates;
				PageSettings.TimescaleStart = _timescale1;
				PageSettings.TimescaleFinish = _timescale2;
			} else {
				PageSettings.Timescale = TimescaleType.All;
			}

			// Any state other than the first radio being checked stores 2. The additional-tasks
			// choice below works the same way: any state other than After Every Page stores
			// AfterLastPage.
			PageSettings.PrintMonthsPerPage = RadioButtonViewCalendarMonthsPerPage1.Checked ? 1 : 2;
			PageSettings.PrintTitle = CheckBoxViewCalendarTitle.Checked;
			PageSettings.ShowAdditional = CheckBoxViewCalendarShowAditionalTasks.Checked;
			PageSettings.ShowAdditionalType = RadioButtonViewCalendarAditinalAfterEveryPage.Checked ? AdditionalType.AfterEveryPage : AdditionalType.AfterLastPage;

			//------------------------------------------------

			System.Windows.Forms.RichTextBox newRichTextBox = new System.Windows.Forms.RichTextBox();

			// Setting Text and reading Rtf wraps the plain text in RTF with the control's default
			// formatting. Any formatting the stored header had before SetControls stripped it is
			// therefore replaced, not kept.
			newRichTextBox.Text = TextAreaHeaderLeft.InnerText;
			PageSettings.ViewData.Header_RTF_Left = newRichTextBox.Rtf;

			newRichTextBox.Text = TextAreaHeaderCenter.InnerText;
			PageSettings.ViewData.Header_RTF_Center = newRichTextBox.Rtf;

			newRichTextBox.Text = TextAreaHeaderRight.InnerText;
			PageSettings.ViewData.Header_RTF_Right = newRichTextBox.Rtf;

			newRichTextBox.Text = TextAreaFooterLeft.InnerText;
			PageSettings.ViewData.Footer_RTF_Left = newRichTextBox.Rtf;

			newRichTextBox.Text = TextAreaFooterCenter.InnerText;
			PageSettings.ViewData.Footer_RTF_Center = newRichTextBox.Rtf;

			newRichTextBox.Text = TextAreaFooterRight.InnerText;
			PageSettings.ViewData.Footer_RTF_Right = newRichTextBox.Rtf;
		}


		/// <summary>
		/// Forwarded to PageSettings. The base PageSetup decides what these capability flags are
		/// used for.
		/// </summary>
		public override bool HasTimescale {
			get {
				return PageSettings.HasTimescale;
			}
		}

		public override bool HasLegend {
			get {
				return PageSettings.HasLegend;
			}
		}

		/// <summary>
		/// Notes are available only for a screen control whose CanViewTaskNotes is true. Whenever
		/// sc is null, as may happen for a report, this returns false.
		/// </summary>
		public override bool HasNotes {
			get {
				return sc != null && sc.CanViewTaskNotes;
			}
		}

		/// <summary>
		/// A grid exists when the view has a table: the server's ScreenControl prints it.
		/// </summary>
		public override bool HasGrid {
			get {
				return sc != null && sc.View != null && sc.View.Table != null;
			}
		}

		/// <summary>
		/// True only when the screen control's view is of the calendar screen type. A null sc or
		/// view gives false.
		/// </summary>
		public override bool HasCalendar {
			get {
				return sc != null && sc.View != null && sc.View.ScreenType == ScreenTypes.CALENDAR;
			}
		}

		/// <summary>
		/// Depth-first search of a Windows Forms control tree. It checks c itself, then each child
		/// in turn, and returns true at the first match. The match is exact type equality, so a
		/// subclass of t does not count. For a form holding a panel that holds a DataGridView,
		/// typeof(DataGridView) gives true but typeof(Control) gives false.
		/// </summary>
		public override bool HasControlOfType(System.Windows.Forms.Control c, System.Type t) {
			if (t == c.GetType()) return true;
			foreach (System.Windows.Forms.Control control in c.Controls) {
				if (this.HasControlOfType(control, t)) {
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Loads the posted values into PageSettings first, so the opener's callback runs after the
		/// settings have been updated. The "startup" key check prevents a second registration of
		/// the script in the same request.
		/// </summary>
		private void ButtonOk_Click(object sender, System.EventArgs e) {
			LoadFromControls();
			if (!IsStartupScriptRegistered("startup")) {
				// With a report, the callback also receives the report name.
				// JavaScriptStringEncode escapes quotes and control characters, so a name such as
				// O'Neil stays inside the single-quoted string literal. The script calls the
				// opener only if the opener and the callback both exist, and closes the dialog in
				// either case.
				if (rb != null) {
					RegisterStartupScript("startup", "<SCRIPT language=javascript type=text/javascript>" +
						@"if( window.opener != null && window.opener.NewPageSetupReport != null )window.opener.NewPageSetupReport('" + HttpUtility.JavaScriptStringEncode(rb.Name) + @"');window.close();</SCRIPT>");
				} else {
					RegisterStartupScript("startup", "<SCRIPT language=javascript type=text/javascript>" +
						@"if( window.opener != null && window.opener.NewPageSetup != null )window.opener.NewPageSetup();window.close();</SCRIPT>");
				}
			}
		}

		/// <summary>
		/// Works like ButtonOk_Click, except the opener callbacks are the AndPrintForm variants,
		/// for report and view.
		/// </summary>
		private void ButtonPrint_Click(object sender, System.EventArgs e) {
			LoadFromControls();
			if (!IsStartupScriptRegistered("startup")) {
				if (rb != null) {
					RegisterStartupScript("startup", "<SCRIPT language=javascript type=text/javascript>" +
						@"if( window.opener != null && window.opener.NewPageSetupAndPrintFormReport != null )window.opener.NewPageSetupAndPrintFormReport('" + HttpUtility.JavaScriptStringEncode(rb.Name) + @"');window.close();</SCRIPT>");
				} else {
					RegisterStartupScript("startup", "<SCRIPT language=javascript type=text/javascript>" +
						@"if( window.opener != null && window.opener.NewPageSetupAndPrintForm != null )window.opener.NewPageSetupAndPrintForm();window.close();</SCRIPT>");
				}
			}
		}

		/// <summary>
		/// Works like ButtonOk_Click, except the opener callbacks are the PrintPreview variants,
		/// for report and view.
		/// </summary>
		private void ButtonPrintPreview_Click(object sender, System.EventArgs e) {
			LoadFromControls();
			if (!IsStartupScriptRegistered("startup")) {
				if (rb != null) {
					RegisterStartupScript("startup", "<SCRIPT language=javascript type=text/javascript>" +
						@"if( window.opener != null && window.opener.NewPageSetupPrintPreviewReport != null )window.opener.NewPageSetupPrintPreviewReport('" + HttpUtility.JavaScriptStringEncode(rb.Name) + @"');window.close();</SCRIPT>");
				} else {
					RegisterStartupScript("startup", "<SCRIPT language=javascript type=text/javascript>" +
						@"if( window.opener != null && window.opener.NewPageSetupPrintPreview != null )window.opener.NewPageSetupPrintPreview();window.close();</SCRIPT>");
				}
			}
		}

		/// <summary>
		/// Sets localized captions on radios, check boxes and buttons through mpp.Lang. It is
		/// called only on the first request, after SetControls.
		/// </summary>
		private void SetLanguage() {
			RadioButtonOrientationPortrait.Text = mpp.Lang.ValueForKey("kFRMPageSetup_Page_Portait");
			RadioButtonOrientationLandscape.Text = mpp.Lang.ValueForKey("kFRMPageSetup_Page_Landscape");
			RadioButtonScalingAdjust.Text = mpp.Lang.ValueForKey("kFRMPageSetup_Page_AdjustTo");
			RadioButtonScalingFitTo.Text = mpp.Lang.ValueForKey("kFRMPageSetup_Page_FitTo");
			RadioButtonUnitsCentimeters.Text = mpp.Lang.ValueForKey("kFRMUnits_Centimeters");
			RadioButtonUnitsInches.Text = mpp.Lang.ValueForKey("kFRMUnits_Inches");
			RadioButtonBordersEveryPage.Text = mpp.Lang.ValueForKey("kFRMPageSetup_Margins_EveryPage");
			RadioButtonBordersOuterPages.Text = mpp.Lang.ValueForKey("kFRMPageSetup_Margins_OuterPages");
			RadioButtonBordersNone.Text = mpp.Lang.ValueForKey("kFRMPageSetup_Margins_None");
			CheckBoxPrintAllColumns.Text = mpp.Lang.ValueForKey("kFRMPageSetup_View_PrintAllSheet");
			CheckBoxPrintFirstColumns.Text = mpp.Lang.ValueForKey("kFRMPageSetup_View_PrintFirst");
			CheckBoxPrintBlankPages.Text = mpp.Lang.ValueForKey("kFRMPageSetup_View_PrintBlankPages");
			CheckBoxPrintNotes.Text = mpp.Lang.ValueForKey("kFRMPageSetup_View_PrintNotes");
			// The OK button uses a general key, while the other two buttons use page-setup keys.
			ButtonOk.Text = mpp.Lang.ValueForKey("kOK_na");
			ButtonPrint.Text = mpp.Lang.ValueForKey("kFRMPageSetup_Button_Print");
			ButtonPrintPreview.Text = mpp.Lang.ValueForKey("kFRMPageSetup_Button_PrintPreview");

			// Legend, timescale and calendar captions follow the same pattern as above; a control
			// that is not listed here keeps the text from the markup.
			RadioButtonLegendEveryPage.Text = mpp.Lang.ValueForKey("kFRMPageSetup_Legend_EveryPage");
			RadioButtonLegendLegendPage.Text = mpp.Lang.ValueForKey("kFRMPageSetup_Legend_LegendPage");
			RadioButtonLegendNone.Text = mpp.Lang.ValueForKey("kFRMPageSetup_Legend_None");

			RadioButtonTimescaleAll.Text = mpp.Lang.ValueForKey("kFRMPageSetup_View_All");
			RadioButtonTimescaleDates.Text = mpp.Lang.ValueForKey("kFRMPageSetup_View_Dates");

			CheckBoxViewCalendarTitle.Text = mpp.Lang.ValueForKey("kFRMPageSetup_View_PrintTitle");
			CheckBoxViewCalendarShowAditionalTasks.Text = mpp.Lang.ValueForKey("kFRMPageSetup_View_PrintAdd");
			RadioButtonViewCalendarAditinalAfterEveryPage.Text = mpp.Lang.ValueForKey("kFRMPageSetup_View_PrintAddEvery");
			RadioButtonViewCalendarAditionalAfterLastPage.Text = mpp.Lang.ValueForKey("kFRMPageSetup_View_PrintAddLast");
		}
	}
}

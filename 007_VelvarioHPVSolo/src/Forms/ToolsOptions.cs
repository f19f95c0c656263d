/*
 * Shows a modal options dialog with View, General, Calendar and Collaborate tabs, and copies
 * values between its controls, the application-wide settings and the open project file. The
 * constructors call ToolsOptionsInit, which builds the controls and stores the file and settings
 * object. It then localizes the texts and fills each tab in turn, from the file's values or from
 * fixed defaults when no file is open. When OK is clicked, btnOK_Click writes application settings
 * to Global.app.AppSettings and saves them through SettingsFile, and writes project settings back
 * into the file only when one is open. Several check boxes and combos are linked by change
 * handlers that enable, clear or resync each other.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Globalization;
using System.Web;
using System.Security.Principal;
namespace Velvario.HPV_Solo.Forms
{
	/// <summary>
	/// Summary description for ToolsOptions.
	/// </summary>
	public class ToolsOptions : Form
	{
        /// <summary>
        /// Static backing store, so every ToolsOptions instance shares one file reference, and each
        /// new dialog overwrites it in ToolsOptionsInit. Null means no project is open: the panels
        /// then show built-in defaults and btnOK_Click skips all per-project writes.
        /// </summary>
        private static ZENBETRO.Mpp.MPPFile _mFile;
        public static ZENBETRO.Mpp.MPPFile mFile
        {
            get { return _mFile; }
            set { _mFile = value; }
        }
        /// <summary>
        /// Settings object read by the panel setup methods. SaveOptions is called on it when OK is
        /// clicked, and its CollaborateMPP member is replaced by ToolsOptionsInit for use by the
        /// connection test.
        /// </summary>
        public Utils.Recent SettingsFile;
        #region Controls
        private System.Windows.Forms.TabControl tcOptions;
        private System.Windows.Forms.TabPage tpView;
        private System.Windows.Forms.TabPage tpGeneral;
        private System.Windows.Forms.TabPage tpCalendar;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.CheckBox chkVShowOutlineNumber;
        private System.Windows.Forms.GroupBox lineVEnd;
        private System.Windows.Forms.CheckBox chkVIndentName;
        private System.Windows.Forms.CheckBox chkVShowOutlineSymbol;
        private System.Windows.Forms.CheckBox chkVShowProjectSummary;
        private System.Windows.Forms.CheckBox chkVShowSummaryTasks;
        private System.Windows.Forms.GroupBox lineVOutlineOptions;
        private System.Windows.Forms.Label lblVOutlineOptions;
        private System.Windows.Forms.Label lblVDecimalDigits;
        private System.Windows.Forms.ComboBox cboVPlacement;
        private System.Windows.Forms.Label lblVPlacement;
        private System.Windows.Forms.Label lblVSymbol;
        private System.Windows.Forms.Label lblVCurrencyOptions;
        private System.Windows.Forms.CheckBox chkVScrollBars;
        private System.Windows.Forms.CheckBox chkVStatusBar;
        private System.Windows.Forms.GroupBox lineVShow;
        private System.Windows.Forms.Label lblVShow;
        private System.Windows.Forms.ComboBox cboVDateFormat;
        private System.Windows.Forms.Label lblVDateFormat;
        private System.Windows.Forms.TextBox txtVSymbol;
        private System.Windows.Forms.GroupBox lineVCurrencyOptions;
        private System.Windows.Forms.Label lblGEntries;
        private System.Windows.Forms.CheckBox chkGRecentlyUsed;
        private System.Windows.Forms.CheckBox chkGOpenLastFile;
        private System.Windows.Forms.Label lblGGeneralOptions;
        private System.Windows.Forms.Label lblGWeeks;
        private System.Windows.Forms.Label lblGMinutes;
        private System.Windows.Forms.Label lblGMonths;
        private System.Windows.Forms.Label lblGHours;
        private System.Windows.Forms.Label lblGYears;
        private System.Windows.Forms.Label lblGDays;
        private System.Windows.Forms.Label lblGViewOptions;
        private System.Windows.Forms.CheckBox chkGAddSpace;
        private System.Windows.Forms.GroupBox lineGeneralOptions;
        private System.Windows.Forms.ComboBox cboGWeeks;
        private System.Windows.Forms.ComboBox cboGMinutes;
        private System.Windows.Forms.ComboBox cboGMonths;
        private System.Windows.Forms.ComboBox cboGHours;
        private System.Windows.Forms.ComboBox cboGYears;
        private System.Windows.Forms.ComboBox cboGDays;
        private System.Windows.Forms.GroupBox lineGViewOptions;
        private System.Windows.Forms.GroupBox lineGEnd;
        private System.Windows.Forms.GroupBox lineCCalendarOptions;
        private System.Windows.Forms.Label lblCCalendarOptions;
        private System.Windows.Forms.ComboBox cboCWeekStartsOn;
        private System.Windows.Forms.Label lblCWeekStartsOn;
        private System.Windows.Forms.ComboBox cboCFiscalYear;
        private System.Windows.Forms.Label lblCFiscalYear;
        private System.Windows.Forms.TextBox txtCDefaultStart;
        private System.Windows.Forms.Label lblCDefaultStart;
        private System.Windows.Forms.TextBox txtCDefaultEnd;
        private System.Windows.Forms.Label lblCDefaultEnd;
        private Velvario.Print.SoloNumericUpDown udcCHoursPerDay;
        private System.Windows.Forms.Label lblCHoursPerDay;
        private Velvario.Print.SoloNumericUpDown udcCHoursPerWeek;
        private System.Windows.Forms.Label lblCHoursPerWeek;
        private Velvario.Print.SoloNumericUpDown udcCDaysPerMonth;
        private System.Windows.Forms.Label lblCDaysPerMonth;
        private System.Windows.Forms.GroupBox lineCEnd;
        private Velvario.Print.SoloNumericUpDown udcVDecimalDigits;
        private Velvario.Print.SoloNumericUpDown udcGRecentlyUsed;
        private System.ComponentModel.Container components;
        private System.Windows.Forms.CheckBox chkGShowHighlight;
        private System.Windows.Forms.TabPage tpCollaborate;
        private System.Windows.Forms.GroupBox lineCollaborateOptions;
        private System.Windows.Forms.Label lblCbIdentification;
        private System.Windows.Forms.TextBox txtCbProjectServerURL;
        private System.Windows.Forms.ComboBox cboCbCollaborateUsing;
        private System.Windows.Forms.Label lblCbProjectServerURL;
        private System.Windows.Forms.Label lblCbCollaborateUsing;
        private System.Windows.Forms.Label lblCbCollaborateOptions;
        private System.Windows.Forms.RadioButton rboCbProjectUser;
        private System.Windows.Forms.RadioButton rboCbWindowsUser;
        private System.Windows.Forms.Button btnCbTest;
        private System.Windows.Forms.TextBox txtGUsername;
        private System.Windows.Forms.Label lblGUsername;
        private System.Windows.Forms.Label lblCbGeneral;
        private System.Windows.Forms.Label lblVProjectLinkingOptions;
        private System.Windows.Forms.GroupBox lineCrossProjectLinks;
        private System.Windows.Forms.CheckBox chkVAutoAcceptDifferences;
        private System.Windows.Forms.CheckBox chkVShowPredecessors;
        private System.Windows.Forms.CheckBox chkVShowLinksFormOnOpen;
        private System.Windows.Forms.CheckBox chkVShowSuccessors;
        #endregion
        #region Collaborate Messages
        /// <summary>
        /// Message texts for the connection test. They stay empty unless SetLanguage finds a loaded
        /// Global.lang dictionary, whatever the language setting.
        /// </summary>
        private string msgErrHttp = "";
        private string msgErrConnection = "";
        private string msgErrDatabase = "";
        private string msgValid = "";
        #endregion

        #region Translation Messages
        #region Day of Week
        /// <summary>
        /// English defaults, overwritten by SetLanguage for non-English languages. They must be
        /// final before SetCalendarPanel copies them into the week-start combo.
        /// </summary>
        private string m_WD_Sunday = "Sunday";
        private string m_WD_Monday = "Monday";
        private string m_WD_Tuesday = "Tuesday";
        private string m_WD_Wednesday = "Wednesday";
        private string m_WD_Thursday = "Thursday";
        private string m_WD_Friday = "Friday";
        private string m_WD_Saturday = "Saturday";
        /// <summary>
        /// Substituted for the $PROJECT$ placeholder in the section labels when mFile is null.
        /// </summary>
        private string m_DefaultProject = "Default Project";
        #endregion
        #region Months
        /// <summary>
        /// Month names fill the fiscal-year combo in calendar order, so combo index 0 is January
        /// and matches ProjectHeader.FiscalYear.
        /// </summary>
        private string m_January = "January";
        private string m_February = "February";
        private string m_March = "March";
        private string m_April = "April";
        private string m_May = "May";
        private string m_June = "June";
        private string m_July = "July";
        private string m_August = "August";
        private string m_September = "September";
        private string m_October = "October";
        private string m_November = "November";
        private string m_December = "December";
        #endregion
        #region Time Units
        /// <summary>
        /// Each array lists label variants for one time unit. The position of the chosen variant is
        /// what gets stored in the matching Options.Edit.TimeUnits_* field. SetLanguage may
        /// translate the entries or cut an array down to its first two.
        /// </summary>
        private string[] m_TU_Minutes = { "m", "min", "minute" };
        private string[] m_TU_Hours = { "h", "hr", "hour" };
        private string[] m_TU_Days = { "d", "dy", "day" };
        private string[] m_TU_Weeks = { "w", "wk", "week" };
        private string[] m_TU_Months = { "mo", "mon", "month" };
        private string[] m_TU_Years = { "y", "yr", "year" };
        #endregion
        #endregion
        #region Constructors
        /// <summary>
        /// Opens the dialog on the View tab.
        /// </summary>
        public ToolsOptions(ZENBETRO.Mpp.MPPFile _file, Utils.Recent _Settings)
        {
            ToolsOptionsInit(_file, _Settings, Tab.VIEW);
        }

        /// <summary>
        /// Opens the dialog on the given tab, for callers that want to land directly on, for
        /// example, Collaborate.
        /// </summary>
        public ToolsOptions(ZENBETRO.Mpp.MPPFile _file, Utils.Recent _Settings, Tab _SelectedTab)
        {
            ToolsOptionsInit(_file, _Settings, _SelectedTab);
        }
        /// <summary>
        /// The order matters here. SetLanguage must run before the panel setup methods because they
        /// read m_DefaultProject, the translated day, month and time-unit strings, and label texts
        /// that still hold the $PROJECT$ and $USER$ placeholders. SetCollaboratePanel also hooks
        /// tab switching before the requested tab is selected.
        /// </summary>
        public void ToolsOptionsInit(ZENBETRO.Mpp.MPPFile _file, Utils.Recent _Settings, Tab _SelectedTab)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            mFile = _file;
            SettingsFile = _Settings;
            SetLanguage(false);
            SetViewPanel();
            SetGeneralPanel();
            SetCalendarPanel();
            SetCollaboratePanel();
            // The Tab values 0 to 3 match the order in which InitializeComponent adds the four
            // pages to tcOptions.
            tcOptions.SelectedIndex = (int)_SelectedTab;
            // Gives the settings object a fresh MPPCentral on every construction; btnCbTest_Click
            // calls TestConnection on this instance.
            SettingsFile.CollaborateMPP = new ZENBETRO.Mpp.MPPCentral();
        }

        
        /// <summary>
        /// Tab positions inside tcOptions, used only to pick the starting page.
        /// </summary>
        public enum Tab
        {
            VIEW = 0,
            GENERAL = 1,
            CALENDAR = 2,
            COLLABORATE = 3
        };

        #endregion
        #region Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are released only on an explicit dispose, never from the
			// finalizer path.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
        #endregion
        #region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.tcOptions = new System.Windows.Forms.TabControl();
            this.tpView = new System.Windows.Forms.TabPage();
            this.chkVAutoAcceptDifferences = new System.Windows.Forms.CheckBox();
            this.chkVShowPredecessors = new System.Windows.Forms.CheckBox();
            this.chkVShowLinksFormOnOpen = new System.Windows.Forms.CheckBox();
            this.chkVShowSuccessors = new System.Windows.Forms.CheckBox();
            this.lblVProjectLinkingOptions = new System.Windows.Forms.Label();
            this.lineCrossProjectLinks = new System.Windows.Forms.GroupBox();
            this.lineVEnd = new System.Windows.Forms.GroupBox();
            this.chkVScrollBars = new System.Windows.Forms.CheckBox();
            this.chkVShowProjectSummary = new System.Windows.Forms.CheckBox();
            this.chkVShowOutlineSymbol = new System.Windows.Forms.CheckBox();
            this.chkVShowSummaryTasks = new System.Windows.Forms.CheckBox();
            this.lblVOutlineOptions = new System.Windows.Forms.Label();
            this.lblVShow = new System.Windows.Forms.Label();
            this.lblVCurrencyOptions = new System.Windows.Forms.Label();
            this.chkVIndentName = new System.Windows.Forms.CheckBox();
            this.chkVShowOutlineNumber = new System.Windows.Forms.CheckBox();
            this.lineVOutlineOptions = new System.Windows.Forms.GroupBox();
            this.udcVDecimalDigits = new Velvario.Print.SoloNumericUpDown();
            this.lblVDecimalDigits = new System.Windows.Forms.Label();
            this.cboVPlacement = new System.Windows.Forms.ComboBox();
            this.lblVPlacement = new System.Windows.Forms.Label();
            this.txtVSymbol = new System.Windows.Forms.TextBox();
            this.lblVSymbol = new System.Windows.Forms.Label();
            this.lineVCurrencyOptions = new System.Windows.Forms.GroupBox();
            this.chkVStatusBar = new System.Windows.Forms.CheckBox();
            this.lineVShow = new System.Windows.Forms.GroupBox();
            this.cboVDateFormat = new System.Windows.Forms.ComboBox();
            this.lblVDateFormat = new System.Windows.Forms.Label();
            this.tpGeneral = new System.Windows.Forms.TabPage();
            this.lblGUsername = new System.Windows.Forms.Label();
            this.txtGUsername = new System.Windows.Forms.TextBox();
            this.chkGShowHighlight = new System.Windows.Forms.CheckBox();
            this.chkGAddSpace = new System.Windows.Forms.CheckBox();
            this.lblGViewOptions = new System.Windows.Forms.Label();
            this.cboGYears = new System.Windows.Forms.ComboBox();
            this.lblGYears = new System.Windows.Forms.Label();
            this.cboGDays = new System.Windows.Forms.ComboBox();
            this.lblGDays = new System.Windows.Forms.Label();
            this.cboGMonths = new System.Windows.Forms.ComboBox();
            this.lblGMonths = new System.Windows.Forms.Label();
            this.cboGHours = new System.Windows.Forms.ComboBox();
            this.lblGHours = new System.Windows.Forms.Label();
            this.cboGWeeks = new System.Windows.Forms.ComboBox();
            this.lblGWeeks = new System.Windows.Forms.Label();
            this.cboGMinutes = new System.Windows.Forms.ComboBox();
            this.lblGMinutes = new System.Windows.Forms.Label();
            this.lblGEntries = new System.Windows.Forms.Label();
            this.udcGRecentlyUsed = new Velvario.Print.SoloNumericUpDown();
            this.chkGRecentlyUsed = new System.Windows.Forms.CheckBox();
            this.chkGOpenLastFile = new System.Windows.Forms.CheckBox();
            this.lblGGeneralOptions = new System.Windows.Forms.Label();
            this.lineGEnd = new System.Windows.Forms.GroupBox();
            this.lineGViewOptions = new System.Windows.Forms.GroupBox();
            this.lineGeneralOptions = new System.Windows.Forms.GroupBox();
            this.tpCalendar = new System.Windows.Forms.TabPage();
            this.lblCCalendarOptions = new System.Windows.Forms.Label();
            this.lineCEnd = new System.Windows.Forms.GroupBox();
            this.udcCDaysPerMonth = new Velvario.Print.SoloNumericUpDown();
            this.lblCDaysPerMonth = new System.Windows.Forms.Label();
            this.udcCHoursPerWeek = new Velvario.Print.SoloNumericUpDown();
            this.lblCHoursPerWeek = new System.Windows.Forms.Label();
            this.udcCHoursPerDay = new Velvario.Print.SoloNumericUpDown();
            this.lblCHoursPerDay = new System.Windows.Forms.Label();
            this.txtCDefaultEnd = new System.Windows.Forms.TextBox();
            this.lblCDefaultEnd = new System.Windows.Forms.Label();
            this.txtCDefaultStart = new System.Windows.Forms.TextBox();
            this.lblCDefaultStart = new System.Windows.Forms.Label();
            this.cboCFiscalYear = new System.Windows.Forms.ComboBox();
            this.lblCFiscalYear = new System.Windows.Forms.Label();
            this.cboCWeekStartsOn = new System.Windows.Forms.ComboBox();
            this.lblCWeekStartsOn = new System.Windows.Forms.Label();
            this.lineCCalendarOptions = new System.Windows.Forms.GroupBox();
            this.tpCollaborate = new System.Windows.Forms.TabPage();
            this.lblCbGeneral = new System.Windows.Forms.Label();
            this.rboCbProjectUser = new System.Windows.Forms.RadioButton();
            this.rboCbWindowsUser = new System.Windows.Forms.RadioButton();
            this.lblCbIdentification = new System.Windows.Forms.Label();
            this.btnCbTest = new System.Windows.Forms.Button();
            this.txtCbProjectServerURL = new System.Windows.Forms.TextBox();
            this.cboCbCollaborateUsing = new System.Windows.Forms.ComboBox();
            this.lblCbProjectServerURL = new System.Windows.Forms.Label();
            this.lblCbCollaborateUsing = new System.Windows.Forms.Label();
            this.lblCbCollaborateOptions = new System.Windows.Forms.Label();
            this.lineCollaborateOptions = new System.Windows.Forms.GroupBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tcOptions.SuspendLayout();
            this.tpView.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udcVDecimalDigits)).BeginInit();
            this.tpGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udcGRecentlyUsed)).BeginInit();
            this.tpCalendar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udcCDaysPerMonth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udcCHoursPerWeek)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udcCHoursPerDay)).BeginInit();
            this.tpCollaborate.SuspendLayout();
            this.SuspendLayout();
            // 
            // tcOptions
            // 
            this.tcOptions.Controls.Add(this.tpView);
            this.tcOptions.Controls.Add(this.tpGeneral);
            this.tcOptions.Controls.Add(this.tpCalendar);
            this.tcOptions.Controls.Add(this.tpCollaborate);
            this.tcOptions.Location = new System.Drawing.Point(4, 4);
            this.tcOptions.Name = "tcOptions";
            this.tcOptions.SelectedIndex = 0;
            this.tcOptions.Size = new System.Drawing.Size(528, 364);
            this.tcOptions.TabIndex = 0;
            // 
            // tpView
            // 
            this.tpView.Controls.Add(this.chkVAutoAcceptDifferences);
            this.tpView.Controls.Add(this.chkVShowPredecessors);
            this.tpView.Controls.Add(this.chkVShowLinksFormOnOpen);
            this.tpView.Controls.Add(this.chkVShowSuccessors);
            this.tpView.Controls.Add(this.lblVProjectLinkingOptions);
            this.tpView.Controls.Add(this.lineCrossProjectLinks);
            this.tpView.Controls.Add(this.lineVEnd);
            this.tpView.Controls.Add(this.chkVScrollBars);
            this.tpView.Controls.Add(this.chkVShowProjectSummary);
            this.tpView.Controls.Add(this.chkVShowOutlineSymbol);
            this.tpView.Controls.Add(this.chkVShowSummaryTasks);
            this.tpView.Controls.Add(this.lblVOutlineOptions);
            this.tpView.Controls.Add(this.lblVShow);
            this.tpView.Controls.Add(this.lblVCurrencyOptions);
            this.tpView.Controls.Add(this.chkVIndentName);
            this.tpView.Controls.Add(this.chkVShowOutlineNumber);
            this.tpView.Controls.Add(this.lineVOutlineOptions);
            this.tpView.Controls.Add(this.udcVDecimalDigits);
            this.tpView.Controls.Add(this.lblVDecimalDigits);
            this.tpView.Controls.Add(this.cboVPlacement);
            this.tpView.Controls.Add(this.lblVPlacement);
            this.tpView.Controls.Add(this.txtVSymbol);
            this.tpView.Controls.Add(this.lblVSymbol);
            this.tpView.Controls.Add(this.lineVCurrencyOptions);
            this.tpView.Controls.Add(this.chkVStatusBar);
            this.tpView.Controls.Add(this.lineVShow);
            this.tpView.Controls.Add(this.cboVDateFormat);
            this.tpView.Controls.Add(this.lblVDateFormat);
            this.tpView.Location = new System.Drawing.Point(4, 22);
            this.tpView.Name = "tpView";
            this.tpView.Size = new System.Drawing.Size(520, 338);
            this.tpView.TabIndex = 0;
            this.tpView.Text = "View";
            // 
            // chkVAutoAcceptDifferences
            // 
            this.chkVAutoAcceptDifferences.Enabled = false;
            this.chkVAutoAcceptDifferences.Location = new System.Drawing.Point(259, 116);
            this.chkVAutoAcceptDifferences.Name = "chkVAutoAcceptDifferences";
            this.chkVAutoAcceptDifferences.Size = new System.Drawing.Size(249, 19);
            this.chkVAutoAcceptDifferences.TabIndex = 6;
            this.chkVAutoAcceptDifferences.Text = "&Automatically accept new external data";
            // 
            // chkVShowPredecessors
            // 
            this.chkVShowPredecessors.Checked = true;
            this.chkVShowPredecessors.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkVShowPredecessors.Location = new System.Drawing.Point(16, 116);
            this.chkVShowPredecessors.Name = "chkVShowPredecessors";
            this.chkVShowPredecessors.Size = new System.Drawing.Size(237, 19);
            this.chkVShowPredecessors.TabIndex = 4;
            this.chkVShowPredecessors.Text = "Show exte&rnal predecessors";
            // 
            // chkVShowLinksFormOnOpen
            // 
            this.chkVShowLinksFormOnOpen.Checked = true;
            this.chkVShowLinksFormOnOpen.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkVShowLinksFormOnOpen.Location = new System.Drawing.Point(259, 93);
            this.chkVShowLinksFormOnOpen.Name = "chkVShowLinksFormOnOpen";
            this.chkVShowLinksFormOnOpen.Size = new System.Drawing.Size(249, 19);
            this.chkVShowLinksFormOnOpen.TabIndex = 5;
            this.chkVShowLinksFormOnOpen.Text = "Sho&w Links Between Projects dialog on open";
            this.chkVShowLinksFormOnOpen.CheckedChanged += new System.EventHandler(this.chkVShowLinksFormOnOpen_CheckedChanged);
            // 
            // chkVShowSuccessors
            // 
            this.chkVShowSuccessors.Checked = true;
            this.chkVShowSuccessors.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkVShowSuccessors.Location = new System.Drawing.Point(16, 93);
            this.chkVShowSuccessors.Name = "chkVShowSuccessors";
            this.chkVShowSuccessors.Size = new System.Drawing.Size(237, 19);
            this.chkVShowSuccessors.TabIndex = 3;
            this.chkVShowSuccessors.Text = "Show external s&uccessors";
            // 
            // lblVProjectLinkingOptions
            // 
            this.lblVProjectLinkingOptions.AutoSize = true;
            this.lblVProjectLinkingOptions.Location = new System.Drawing.Point(8, 73);
            this.lblVProjectLinkingOptions.Name = "lblVProjectLinkingOptions";
            this.lblVProjectLinkingOptions.Size = new System.Drawing.Size(222, 13);
            this.lblVProjectLinkingOptions.TabIndex = 0;
            this.lblVProjectLinkingOptions.Text = "Cross project linking options for \'$PROJECT$\'";
            this.lblVProjectLinkingOptions.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lineCrossProjectLinks
            // 
            this.lineCrossProjectLinks.Location = new System.Drawing.Point(12, 77);
            this.lineCrossProjectLinks.Name = "lineCrossProjectLinks";
            this.lineCrossProjectLinks.Size = new System.Drawing.Size(496, 4);
            this.lineCrossProjectLinks.TabIndex = 0;
            this.lineCrossProjectLinks.TabStop = false;
            // 
            // lineVEnd
            // 
            this.lineVEnd.Location = new System.Drawing.Point(12, 291);
            this.lineVEnd.Name = "lineVEnd";
            this.lineVEnd.Size = new System.Drawing.Size(496, 4);
            this.lineVEnd.TabIndex = 0;
            this.lineVEnd.TabStop = false;
            // 
            // chkVScrollBars
            // 
            this.chkVScrollBars.Checked = true;
            this.chkVScrollBars.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkVScrollBars.Enabled = false;
            this.chkVScrollBars.Location = new System.Drawing.Point(259, 43);
            this.chkVScrollBars.Name = "chkVScrollBars";
            this.chkVScrollBars.Size = new System.Drawing.Size(216, 24);
            this.chkVScrollBars.TabIndex = 2;
            this.chkVScrollBars.Text = "S&croll bars";
            // 
            // chkVShowProjectSummary
            // 
            this.chkVShowProjectSummary.Location = new System.Drawing.Point(352, 244);
            this.chkVShowProjectSummary.Name = "chkVShowProjectSummary";
            this.chkVShowProjectSummary.Size = new System.Drawing.Size(164, 19);
            this.chkVShowProjectSummary.TabIndex = 14;
            this.chkVShowProjectSummary.Text = "Show project summary task";
            // 
            // chkVShowOutlineSymbol
            // 
            this.chkVShowOutlineSymbol.Checked = true;
            this.chkVShowOutlineSymbol.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkVShowOutlineSymbol.Location = new System.Drawing.Point(184, 244);
            this.chkVShowOutlineSymbol.Name = "chkVShowOutlineSymbol";
            this.chkVShowOutlineSymbol.Size = new System.Drawing.Size(172, 19);
            this.chkVShowOutlineSymbol.TabIndex = 12;
            this.chkVShowOutlineSymbol.Text = "Show outline symbol";
            this.chkVShowOutlineSymbol.CheckedChanged += new System.EventHandler(this.chkVShowOutlineSymbol_CheckedChanged);
            // 
            // chkVShowSummaryTasks
            // 
            this.chkVShowSummaryTasks.Checked = true;
            this.chkVShowSummaryTasks.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkVShowSummaryTasks.Location = new System.Drawing.Point(184, 267);
            this.chkVShowSummaryTasks.Name = "chkVShowSummaryTasks";
            this.chkVShowSummaryTasks.Size = new System.Drawing.Size(172, 19);
            this.chkVShowSummaryTasks.TabIndex = 13;
            this.chkVShowSummaryTasks.Text = "Show summary tasks";
            this.chkVShowSummaryTasks.CheckedChanged += new System.EventHandler(this.chkVShowSummaryTasks_CheckedChanged);
            // 
            // lblVOutlineOptions
            // 
            this.lblVOutlineOptions.AutoSize = true;
            this.lblVOutlineOptions.Location = new System.Drawing.Point(8, 226);
            this.lblVOutlineOptions.Name = "lblVOutlineOptions";
            this.lblVOutlineOptions.Size = new System.Drawing.Size(160, 13);
            this.lblVOutlineOptions.TabIndex = 0;
            this.lblVOutlineOptions.Text = "Outline options for \'$PROJECT$\'";
            this.lblVOutlineOptions.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblVShow
            // 
            this.lblVShow.AutoSize = true;
            this.lblVShow.Location = new System.Drawing.Point(8, 30);
            this.lblVShow.Name = "lblVShow";
            this.lblVShow.Size = new System.Drawing.Size(33, 13);
            this.lblVShow.TabIndex = 0;
            this.lblVShow.Text = "Show";
            this.lblVShow.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblVShow.UseMnemonic = false;
            // 
            // lblVCurrencyOptions
            // 
            this.lblVCurrencyOptions.AutoSize = true;
            this.lblVCurrencyOptions.Location = new System.Drawing.Point(8, 148);
            this.lblVCurrencyOptions.Name = "lblVCurrencyOptions";
            this.lblVCurrencyOptions.Size = new System.Drawing.Size(170, 13);
            this.lblVCurrencyOptions.TabIndex = 0;
            this.lblVCurrencyOptions.Text = "Currency options for \'$PROJECT$\'";
            this.lblVCurrencyOptions.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chkVIndentName
            // 
            this.chkVIndentName.Checked = true;
            this.chkVIndentName.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkVIndentName.Location = new System.Drawing.Point(16, 244);
            this.chkVIndentName.Name = "chkVIndentName";
            this.chkVIndentName.Size = new System.Drawing.Size(172, 19);
            this.chkVIndentName.TabIndex = 10;
            this.chkVIndentName.Text = "Indent name";
            // 
            // chkVShowOutlineNumber
            // 
            this.chkVShowOutlineNumber.Location = new System.Drawing.Point(16, 267);
            this.chkVShowOutlineNumber.Name = "chkVShowOutlineNumber";
            this.chkVShowOutlineNumber.Size = new System.Drawing.Size(172, 19);
            this.chkVShowOutlineNumber.TabIndex = 11;
            this.chkVShowOutlineNumber.Text = "Show outline number";
            // 
            // lineVOutlineOptions
            // 
            this.lineVOutlineOptions.Location = new System.Drawing.Point(12, 232);
            this.lineVOutlineOptions.Name = "lineVOutlineOptions";
            this.lineVOutlineOptions.Size = new System.Drawing.Size(496, 4);
            this.lineVOutlineOptions.TabIndex = 0;
            this.lineVOutlineOptions.TabStop = false;
            // 
            // udcVDecimalDigits
            // 
            this.udcVDecimalDigits.Location = new System.Drawing.Point(332, 170);
            this.udcVDecimalDigits.Maximum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.udcVDecimalDigits.Name = "udcVDecimalDigits";
            this.udcVDecimalDigits.Size = new System.Drawing.Size(84, 21);
            this.udcVDecimalDigits.TabIndex = 9;
            this.udcVDecimalDigits.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // lblVDecimalDigits
            // 
            this.lblVDecimalDigits.Location = new System.Drawing.Point(236, 170);
            this.lblVDecimalDigits.Name = "lblVDecimalDigits";
            this.lblVDecimalDigits.Size = new System.Drawing.Size(104, 20);
            this.lblVDecimalDigits.TabIndex = 0;
            this.lblVDecimalDigits.Text = "&Decimal digits:";
            this.lblVDecimalDigits.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cboVPlacement
            // 
            this.cboVPlacement.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboVPlacement.Location = new System.Drawing.Point(120, 198);
            this.cboVPlacement.Name = "cboVPlacement";
            this.cboVPlacement.Size = new System.Drawing.Size(84, 21);
            this.cboVPlacement.TabIndex = 8;
            // 
            // lblVPlacement
            // 
            this.lblVPlacement.Location = new System.Drawing.Point(16, 198);
            this.lblVPlacement.Name = "lblVPlacement";
            this.lblVPlacement.Size = new System.Drawing.Size(104, 21);
            this.lblVPlacement.TabIndex = 0;
            this.lblVPlacement.Text = "&Placement:";
            this.lblVPlacement.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtVSymbol
            // 
            this.txtVSymbol.Location = new System.Drawing.Point(120, 170);
            this.txtVSymbol.Name = "txtVSymbol";
            this.txtVSymbol.Size = new System.Drawing.Size(84, 21);
            this.txtVSymbol.TabIndex = 7;
            this.txtVSymbol.Text = "$";
            this.txtVSymbol.TextChanged += new System.EventHandler(this.txtVSymbol_TextChanged);
            // 
            // lblVSymbol
            // 
            this.lblVSymbol.Location = new System.Drawing.Point(16, 170);
            this.lblVSymbol.Name = "lblVSymbol";
            this.lblVSymbol.Size = new System.Drawing.Size(104, 20);
            this.lblVSymbol.TabIndex = 0;
            this.lblVSymbol.Text = "S&ymbol:";
            this.lblVSymbol.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lineVCurrencyOptions
            // 
            this.lineVCurrencyOptions.Location = new System.Drawing.Point(12, 154);
            this.lineVCurrencyOptions.Name = "lineVCurrencyOptions";
            this.lineVCurrencyOptions.Size = new System.Drawing.Size(496, 4);
            this.lineVCurrencyOptions.TabIndex = 9;
            this.lineVCurrencyOptions.TabStop = false;
            // 
            // chkVStatusBar
            // 
            this.chkVStatusBar.Checked = true;
            this.chkVStatusBar.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkVStatusBar.Location = new System.Drawing.Point(16, 43);
            this.chkVStatusBar.Name = "chkVStatusBar";
            this.chkVStatusBar.Size = new System.Drawing.Size(237, 24);
            this.chkVStatusBar.TabIndex = 1;
            this.chkVStatusBar.Text = "Sta&tus bar";
            // 
            // lineVShow
            // 
            this.lineVShow.Location = new System.Drawing.Point(12, 36);
            this.lineVShow.Name = "lineVShow";
            this.lineVShow.Size = new System.Drawing.Size(496, 4);
            this.lineVShow.TabIndex = 0;
            this.lineVShow.TabStop = false;
            // 
            // cboVDateFormat
            // 
            this.cboVDateFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboVDateFormat.Location = new System.Drawing.Point(120, 10);
            this.cboVDateFormat.Name = "cboVDateFormat";
            this.cboVDateFormat.Size = new System.Drawing.Size(300, 21);
            this.cboVDateFormat.TabIndex = 0;
            // 
            // lblVDateFormat
            // 
            this.lblVDateFormat.Location = new System.Drawing.Point(16, 6);
            this.lblVDateFormat.Name = "lblVDateFormat";
            this.lblVDateFormat.Size = new System.Drawing.Size(124, 28);
            this.lblVDateFormat.TabIndex = 0;
            this.lblVDateFormat.Text = "Date &format:";
            this.lblVDateFormat.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.lblGUsername);
            this.tpGeneral.Controls.Add(this.txtGUsername);
            this.tpGeneral.Controls.Add(this.chkGShowHighlight);
            this.tpGeneral.Controls.Add(this.chkGAddSpace);
            this.tpGeneral.Controls.Add(this.lblGViewOptions);
            this.tpGeneral.Controls.Add(this.cboGYears);
            this.tpGeneral.Controls.Add(this.lblGYears);
            this.tpGeneral.Controls.Add(this.cboGDays);
            this.tpGeneral.Controls.Add(this.lblGDays);
            this.tpGeneral.Controls.Add(this.cboGMonths);
            this.tpGeneral.Controls.Add(this.lblGMonths);
            this.tpGeneral.Controls.Add(this.cboGHours);
            this.tpGeneral.Controls.Add(this.lblGHours);
            this.tpGeneral.Controls.Add(this.cboGWeeks);
            this.tpGeneral.Controls.Add(this.lblGWeeks);
            this.tpGeneral.Controls.Add(this.cboGMinutes);
            this.tpGeneral.Controls.Add(this.lblGMinutes);
            this.tpGeneral.Controls.Add(this.lblGEntries);
            this.tpGeneral.Controls.Add(this.udcGRecentlyUsed);
            this.tpGeneral.Controls.Add(this.chkGRecentlyUsed);
            this.tpGeneral.Controls.Add(this.chkGOpenLastFile);
            this.tpGeneral.Controls.Add(this.lblGGeneralOptions);
            this.tpGeneral.Controls.Add(this.lineGEnd);
            this.tpGeneral.Controls.Add(this.lineGViewOptions);
            this.tpGeneral.Controls.Add(this.lineGeneralOptions);
            this.tpGeneral.Location = new System.Drawing.Point(4, 22);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Size = new System.Drawing.Size(520, 338);
            this.tpGeneral.TabIndex = 1;
            this.tpGeneral.Text = "General";
            // 
            // lblGUsername
            // 
            this.lblGUsername.Location = new System.Drawing.Point(16, 108);
            this.lblGUsername.Name = "lblGUsername";
            this.lblGUsername.Size = new System.Drawing.Size(88, 21);
            this.lblGUsername.TabIndex = 41;
            this.lblGUsername.Text = "User &name:";
            this.lblGUsername.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtGUsername
            // 
            this.txtGUsername.Location = new System.Drawing.Point(124, 108);
            this.txtGUsername.Name = "txtGUsername";
            this.txtGUsername.Size = new System.Drawing.Size(272, 21);
            this.txtGUsername.TabIndex = 40;
            // 
            // chkGShowHighlight
            // 
            this.chkGShowHighlight.Checked = true;
            this.chkGShowHighlight.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkGShowHighlight.Location = new System.Drawing.Point(16, 60);
            this.chkGShowHighlight.Name = "chkGShowHighlight";
            this.chkGShowHighlight.Size = new System.Drawing.Size(444, 20);
            this.chkGShowHighlight.TabIndex = 1;
            this.chkGShowHighlight.Text = "Show Highlight";
            // 
            // chkGAddSpace
            // 
            this.chkGAddSpace.Checked = true;
            this.chkGAddSpace.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkGAddSpace.Location = new System.Drawing.Point(16, 240);
            this.chkGAddSpace.Name = "chkGAddSpace";
            this.chkGAddSpace.Size = new System.Drawing.Size(484, 24);
            this.chkGAddSpace.TabIndex = 12;
            this.chkGAddSpace.Text = "Add space before label";
            // 
            // lblGViewOptions
            // 
            this.lblGViewOptions.AutoSize = true;
            this.lblGViewOptions.Location = new System.Drawing.Point(8, 136);
            this.lblGViewOptions.Name = "lblGViewOptions";
            this.lblGViewOptions.Size = new System.Drawing.Size(208, 13);
            this.lblGViewOptions.TabIndex = 36;
            this.lblGViewOptions.Text = "View options for time units in \'$PROJECT$\'";
            this.lblGViewOptions.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cboGYears
            // 
            this.cboGYears.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboGYears.Location = new System.Drawing.Point(360, 212);
            this.cboGYears.Name = "cboGYears";
            this.cboGYears.Size = new System.Drawing.Size(144, 21);
            this.cboGYears.TabIndex = 11;
            // 
            // lblGYears
            // 
            this.lblGYears.AutoSize = true;
            this.lblGYears.Location = new System.Drawing.Point(272, 212);
            this.lblGYears.Name = "lblGYears";
            this.lblGYears.Size = new System.Drawing.Size(38, 13);
            this.lblGYears.TabIndex = 34;
            this.lblGYears.Text = "Years:";
            this.lblGYears.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cboGDays
            // 
            this.cboGDays.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboGDays.Location = new System.Drawing.Point(100, 212);
            this.cboGDays.Name = "cboGDays";
            this.cboGDays.Size = new System.Drawing.Size(144, 21);
            this.cboGDays.TabIndex = 8;
            // 
            // lblGDays
            // 
            this.lblGDays.AutoSize = true;
            this.lblGDays.Location = new System.Drawing.Point(12, 212);
            this.lblGDays.Name = "lblGDays";
            this.lblGDays.Size = new System.Drawing.Size(35, 13);
            this.lblGDays.TabIndex = 32;
            this.lblGDays.Text = "Days:";
            this.lblGDays.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cboGMonths
            // 
            this.cboGMonths.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboGMonths.Location = new System.Drawing.Point(360, 188);
            this.cboGMonths.Name = "cboGMonths";
            this.cboGMonths.Size = new System.Drawing.Size(144, 21);
            this.cboGMonths.TabIndex = 10;
            // 
            // lblGMonths
            // 
            this.lblGMonths.AutoSize = true;
            this.lblGMonths.Location = new System.Drawing.Point(272, 188);
            this.lblGMonths.Name = "lblGMonths";
            this.lblGMonths.Size = new System.Drawing.Size(46, 13);
            this.lblGMonths.TabIndex = 30;
            this.lblGMonths.Text = "Months:";
            this.lblGMonths.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cboGHours
            // 
            this.cboGHours.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboGHours.Location = new System.Drawing.Point(100, 188);
            this.cboGHours.Name = "cboGHours";
            this.cboGHours.Size = new System.Drawing.Size(144, 21);
            this.cboGHours.TabIndex = 7;
            // 
            // lblGHours
            // 
            this.lblGHours.AutoSize = true;
            this.lblGHours.Location = new System.Drawing.Point(12, 188);
            this.lblGHours.Name = "lblGHours";
            this.lblGHours.Size = new System.Drawing.Size(39, 13);
            this.lblGHours.TabIndex = 28;
            this.lblGHours.Text = "Hours:";
            this.lblGHours.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cboGWeeks
            // 
            this.cboGWeeks.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboGWeeks.Location = new System.Drawing.Point(360, 164);
            this.cboGWeeks.Name = "cboGWeeks";
            this.cboGWeeks.Size = new System.Drawing.Size(144, 21);
            this.cboGWeeks.TabIndex = 9;
            // 
            // lblGWeeks
            // 
            this.lblGWeeks.AutoSize = true;
            this.lblGWeeks.Location = new System.Drawing.Point(272, 164);
            this.lblGWeeks.Name = "lblGWeeks";
            this.lblGWeeks.Size = new System.Drawing.Size(43, 13);
            this.lblGWeeks.TabIndex = 26;
            this.lblGWeeks.Text = "Weeks:";
            this.lblGWeeks.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cboGMinutes
            // 
            this.cboGMinutes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboGMinutes.Location = new System.Drawing.Point(100, 164);
            this.cboGMinutes.Name = "cboGMinutes";
            this.cboGMinutes.Size = new System.Drawing.Size(144, 21);
            this.cboGMinutes.TabIndex = 6;
            // 
            // lblGMinutes
            // 
            this.lblGMinutes.AutoSize = true;
            this.lblGMinutes.Location = new System.Drawing.Point(12, 164);
            this.lblGMinutes.Name = "lblGMinutes";
            this.lblGMinutes.Size = new System.Drawing.Size(48, 13);
            this.lblGMinutes.TabIndex = 24;
            this.lblGMinutes.Text = "Minutes:";
            this.lblGMinutes.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblGEntries
            // 
            this.lblGEntries.Location = new System.Drawing.Point(276, 86);
            this.lblGEntries.Name = "lblGEntries";
            this.lblGEntries.Size = new System.Drawing.Size(212, 16);
            this.lblGEntries.TabIndex = 3;
            this.lblGEntries.Text = "entries";
            this.lblGEntries.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // udcGRecentlyUsed
            // 
            this.udcGRecentlyUsed.Location = new System.Drawing.Point(228, 84);
            this.udcGRecentlyUsed.Maximum = new decimal(new int[] {
            9,
            0,
            0,
            0});
            this.udcGRecentlyUsed.Name = "udcGRecentlyUsed";
            this.udcGRecentlyUsed.Size = new System.Drawing.Size(38, 21);
            this.udcGRecentlyUsed.TabIndex = 3;
            this.udcGRecentlyUsed.Value = new decimal(new int[] {
            8,
            0,
            0,
            0});
            this.udcGRecentlyUsed.ValueChanged += new System.EventHandler(this.udcGRecentlyUsed_ValueChanged);
            // 
            // chkGRecentlyUsed
            // 
            this.chkGRecentlyUsed.Checked = true;
            this.chkGRecentlyUsed.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkGRecentlyUsed.Location = new System.Drawing.Point(16, 84);
            this.chkGRecentlyUsed.Name = "chkGRecentlyUsed";
            this.chkGRecentlyUsed.Size = new System.Drawing.Size(236, 20);
            this.chkGRecentlyUsed.TabIndex = 2;
            this.chkGRecentlyUsed.Text = "Recently used file list";
            this.chkGRecentlyUsed.CheckedChanged += new System.EventHandler(this.chkGRecentlyUsed_CheckedChanged);
            // 
            // chkGOpenLastFile
            // 
            this.chkGOpenLastFile.Location = new System.Drawing.Point(16, 36);
            this.chkGOpenLastFile.Name = "chkGOpenLastFile";
            this.chkGOpenLastFile.Size = new System.Drawing.Size(444, 20);
            this.chkGOpenLastFile.TabIndex = 0;
            this.chkGOpenLastFile.Text = "Open last file on startup";
            // 
            // lblGGeneralOptions
            // 
            this.lblGGeneralOptions.AutoSize = true;
            this.lblGGeneralOptions.Location = new System.Drawing.Point(8, 8);
            this.lblGGeneralOptions.Name = "lblGGeneralOptions";
            this.lblGGeneralOptions.Size = new System.Drawing.Size(196, 13);
            this.lblGGeneralOptions.TabIndex = 6;
            this.lblGGeneralOptions.Text = "General Options for Solo Project Viewer";
            this.lblGGeneralOptions.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lineGEnd
            // 
            this.lineGEnd.Location = new System.Drawing.Point(12, 276);
            this.lineGEnd.Name = "lineGEnd";
            this.lineGEnd.Size = new System.Drawing.Size(496, 4);
            this.lineGEnd.TabIndex = 39;
            this.lineGEnd.TabStop = false;
            // 
            // lineGViewOptions
            // 
            this.lineGViewOptions.Location = new System.Drawing.Point(12, 144);
            this.lineGViewOptions.Name = "lineGViewOptions";
            this.lineGViewOptions.Size = new System.Drawing.Size(496, 4);
            this.lineGViewOptions.TabIndex = 37;
            this.lineGViewOptions.TabStop = false;
            // 
            // lineGeneralOptions
            // 
            this.lineGeneralOptions.Location = new System.Drawing.Point(12, 14);
            this.lineGeneralOptions.Name = "lineGeneralOptions";
            this.lineGeneralOptions.Size = new System.Drawing.Size(496, 4);
            this.lineGeneralOptions.TabIndex = 7;
            this.lineGeneralOptions.TabStop = false;
            // 
            // tpCalendar
            // 
            this.tpCalendar.Controls.Add(this.lblCCalendarOptions);
            this.tpCalendar.Controls.Add(this.lineCEnd);
            this.tpCalendar.Controls.Add(this.udcCDaysPerMonth);
            this.tpCalendar.Controls.Add(this.lblCDaysPerMonth);
            this.tpCalendar.Controls.Add(this.udcCHoursPerWeek);
            this.tpCalendar.Controls.Add(this.lblCHoursPerWeek);
            this.tpCalendar.Controls.Add(this.udcCHoursPerDay);
            this.tpCalendar.Controls.Add(this.lblCHoursPerDay);
            this.tpCalendar.Controls.Add(this.txtCDefaultEnd);
            this.tpCalendar.Controls.Add(this.lblCDefaultEnd);
            this.tpCalendar.Controls.Add(this.txtCDefaultStart);
            this.tpCalendar.Controls.Add(this.lblCDefaultStart);
            this.tpCalendar.Controls.Add(this.cboCFiscalYear);
            this.tpCalendar.Controls.Add(this.lblCFiscalYear);
            this.tpCalendar.Controls.Add(this.cboCWeekStartsOn);
            this.tpCalendar.Controls.Add(this.lblCWeekStartsOn);
            this.tpCalendar.Controls.Add(this.lineCCalendarOptions);
            this.tpCalendar.Location = new System.Drawing.Point(4, 22);
            this.tpCalendar.Name = "tpCalendar";
            this.tpCalendar.Size = new System.Drawing.Size(520, 338);
            this.tpCalendar.TabIndex = 3;
            this.tpCalendar.Text = "Calendar";
            // 
            // lblCCalendarOptions
            // 
            this.lblCCalendarOptions.AutoSize = true;
            this.lblCCalendarOptions.Location = new System.Drawing.Point(8, 6);
            this.lblCCalendarOptions.Name = "lblCCalendarOptions";
            this.lblCCalendarOptions.Size = new System.Drawing.Size(169, 13);
            this.lblCCalendarOptions.TabIndex = 41;
            this.lblCCalendarOptions.Text = "Calendar options for \'$PROJECT$\'";
            this.lblCCalendarOptions.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lineCEnd
            // 
            this.lineCEnd.Location = new System.Drawing.Point(12, 288);
            this.lineCEnd.Name = "lineCEnd";
            this.lineCEnd.Size = new System.Drawing.Size(496, 4);
            this.lineCEnd.TabIndex = 57;
            this.lineCEnd.TabStop = false;
            // 
            // udcCDaysPerMonth
            // 
            this.udcCDaysPerMonth.Enabled = false;
            this.udcCDaysPerMonth.Location = new System.Drawing.Point(156, 252);
            this.udcCDaysPerMonth.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.udcCDaysPerMonth.Name = "udcCDaysPerMonth";
            this.udcCDaysPerMonth.Size = new System.Drawing.Size(116, 21);
            this.udcCDaysPerMonth.TabIndex = 56;
            this.udcCDaysPerMonth.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            // 
            // lblCDaysPerMonth
            // 
            this.lblCDaysPerMonth.Location = new System.Drawing.Point(20, 246);
            this.lblCDaysPerMonth.Name = "lblCDaysPerMonth";
            this.lblCDaysPerMonth.Size = new System.Drawing.Size(144, 32);
            this.lblCDaysPerMonth.TabIndex = 55;
            this.lblCDaysPerMonth.Text = "Days per month:";
            this.lblCDaysPerMonth.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // udcCHoursPerWeek
            // 
            this.udcCHoursPerWeek.DecimalPlaces = 2;
            this.udcCHoursPerWeek.Enabled = false;
            this.udcCHoursPerWeek.Location = new System.Drawing.Point(156, 224);
            this.udcCHoursPerWeek.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.udcCHoursPerWeek.Name = "udcCHoursPerWeek";
            this.udcCHoursPerWeek.Size = new System.Drawing.Size(116, 21);
            this.udcCHoursPerWeek.TabIndex = 54;
            this.udcCHoursPerWeek.Value = new decimal(new int[] {
            40,
            0,
            0,
            0});
            // 
            // lblCHoursPerWeek
            // 
            this.lblCHoursPerWeek.Location = new System.Drawing.Point(20, 218);
            this.lblCHoursPerWeek.Name = "lblCHoursPerWeek";
            this.lblCHoursPerWeek.Size = new System.Drawing.Size(144, 32);
            this.lblCHoursPerWeek.TabIndex = 53;
            this.lblCHoursPerWeek.Text = "Hours per week:";
            this.lblCHoursPerWeek.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // udcCHoursPerDay
            // 
            this.udcCHoursPerDay.DecimalPlaces = 2;
            this.udcCHoursPerDay.Enabled = false;
            this.udcCHoursPerDay.Location = new System.Drawing.Point(156, 196);
            this.udcCHoursPerDay.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.udcCHoursPerDay.Name = "udcCHoursPerDay";
            this.udcCHoursPerDay.Size = new System.Drawing.Size(116, 21);
            this.udcCHoursPerDay.TabIndex = 52;
            this.udcCHoursPerDay.Value = new decimal(new int[] {
            8,
            0,
            0,
            0});
            // 
            // lblCHoursPerDay
            // 
            this.lblCHoursPerDay.Location = new System.Drawing.Point(20, 190);
            this.lblCHoursPerDay.Name = "lblCHoursPerDay";
            this.lblCHoursPerDay.Size = new System.Drawing.Size(144, 32);
            this.lblCHoursPerDay.TabIndex = 51;
            this.lblCHoursPerDay.Text = "Hours per day:";
            this.lblCHoursPerDay.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtCDefaultEnd
            // 
            this.txtCDefaultEnd.Enabled = false;
            this.txtCDefaultEnd.Location = new System.Drawing.Point(156, 140);
            this.txtCDefaultEnd.Name = "txtCDefaultEnd";
            this.txtCDefaultEnd.Size = new System.Drawing.Size(116, 21);
            this.txtCDefaultEnd.TabIndex = 3;
            this.txtCDefaultEnd.Text = "5:00 PM";
            // 
            // lblCDefaultEnd
            // 
            this.lblCDefaultEnd.Location = new System.Drawing.Point(20, 134);
            this.lblCDefaultEnd.Name = "lblCDefaultEnd";
            this.lblCDefaultEnd.Size = new System.Drawing.Size(144, 32);
            this.lblCDefaultEnd.TabIndex = 49;
            this.lblCDefaultEnd.Text = "Default end time:";
            this.lblCDefaultEnd.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtCDefaultStart
            // 
            this.txtCDefaultStart.Enabled = false;
            this.txtCDefaultStart.Location = new System.Drawing.Point(156, 112);
            this.txtCDefaultStart.Name = "txtCDefaultStart";
            this.txtCDefaultStart.Size = new System.Drawing.Size(116, 21);
            this.txtCDefaultStart.TabIndex = 2;
            this.txtCDefaultStart.Text = "8:00 AM";
            // 
            // lblCDefaultStart
            // 
            this.lblCDefaultStart.Location = new System.Drawing.Point(20, 106);
            this.lblCDefaultStart.Name = "lblCDefaultStart";
            this.lblCDefaultStart.Size = new System.Drawing.Size(144, 32);
            this.lblCDefaultStart.TabIndex = 47;
            this.lblCDefaultStart.Text = "Default start time:";
            this.lblCDefaultStart.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cboCFiscalYear
            // 
            this.cboCFiscalYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCFiscalYear.Enabled = false;
            this.cboCFiscalYear.Location = new System.Drawing.Point(156, 64);
            this.cboCFiscalYear.Name = "cboCFiscalYear";
            this.cboCFiscalYear.Size = new System.Drawing.Size(116, 21);
            this.cboCFiscalYear.TabIndex = 1;
            // 
            // lblCFiscalYear
            // 
            this.lblCFiscalYear.Location = new System.Drawing.Point(20, 58);
            this.lblCFiscalYear.Name = "lblCFiscalYear";
            this.lblCFiscalYear.Size = new System.Drawing.Size(144, 32);
            this.lblCFiscalYear.TabIndex = 45;
            this.lblCFiscalYear.Text = "Fiscal year starts in:";
            this.lblCFiscalYear.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cboCWeekStartsOn
            // 
            this.cboCWeekStartsOn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCWeekStartsOn.Enabled = false;
            this.cboCWeekStartsOn.Location = new System.Drawing.Point(156, 36);
            this.cboCWeekStartsOn.Name = "cboCWeekStartsOn";
            this.cboCWeekStartsOn.Size = new System.Drawing.Size(116, 21);
            this.cboCWeekStartsOn.TabIndex = 0;
            // 
            // lblCWeekStartsOn
            // 
            this.lblCWeekStartsOn.Location = new System.Drawing.Point(20, 30);
            this.lblCWeekStartsOn.Name = "lblCWeekStartsOn";
            this.lblCWeekStartsOn.Size = new System.Drawing.Size(144, 32);
            this.lblCWeekStartsOn.TabIndex = 43;
            this.lblCWeekStartsOn.Text = "Week starts on:";
            this.lblCWeekStartsOn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lineCCalendarOptions
            // 
            this.lineCCalendarOptions.Location = new System.Drawing.Point(12, 12);
            this.lineCCalendarOptions.Name = "lineCCalendarOptions";
            this.lineCCalendarOptions.Size = new System.Drawing.Size(496, 4);
            this.lineCCalendarOptions.TabIndex = 42;
            this.lineCCalendarOptions.TabStop = false;
            // 
            // tpCollaborate
            // 
            this.tpCollaborate.Controls.Add(this.lblCbGeneral);
            this.tpCollaborate.Controls.Add(this.rboCbProjectUser);
            this.tpCollaborate.Controls.Add(this.rboCbWindowsUser);
            this.tpCollaborate.Controls.Add(this.lblCbIdentification);
            this.tpCollaborate.Controls.Add(this.btnCbTest);
            this.tpCollaborate.Controls.Add(this.txtCbProjectServerURL);
            this.tpCollaborate.Controls.Add(this.cboCbCollaborateUsing);
            this.tpCollaborate.Controls.Add(this.lblCbProjectServerURL);
            this.tpCollaborate.Controls.Add(this.lblCbCollaborateUsing);
            this.tpCollaborate.Controls.Add(this.lblCbCollaborateOptions);
            this.tpCollaborate.Controls.Add(this.lineCollaborateOptions);
            this.tpCollaborate.Location = new System.Drawing.Point(4, 22);
            this.tpCollaborate.Name = "tpCollaborate";
            this.tpCollaborate.Size = new System.Drawing.Size(520, 338);
            this.tpCollaborate.TabIndex = 4;
            this.tpCollaborate.Text = "Collaborate";
            // 
            // lblCbGeneral
            // 
            this.lblCbGeneral.Location = new System.Drawing.Point(56, 160);
            this.lblCbGeneral.Name = "lblCbGeneral";
            this.lblCbGeneral.Size = new System.Drawing.Size(400, 30);
            this.lblCbGeneral.TabIndex = 18;
            this.lblCbGeneral.Text = "(go to the General tab to change the user name)";
            // 
            // rboCbProjectUser
            // 
            this.rboCbProjectUser.Location = new System.Drawing.Point(36, 140);
            this.rboCbProjectUser.Name = "rboCbProjectUser";
            this.rboCbProjectUser.Size = new System.Drawing.Size(376, 21);
            this.rboCbProjectUser.TabIndex = 17;
            this.rboCbProjectUser.Text = "Microsoft Project Server &user name \'$USER$\'";
            // 
            // rboCbWindowsUser
            // 
            this.rboCbWindowsUser.Location = new System.Drawing.Point(36, 120);
            this.rboCbWindowsUser.Name = "rboCbWindowsUser";
            this.rboCbWindowsUser.Size = new System.Drawing.Size(364, 21);
            this.rboCbWindowsUser.TabIndex = 16;
            this.rboCbWindowsUser.Text = "&Windows user account ($USER$)";
            this.rboCbWindowsUser.CheckedChanged += new System.EventHandler(this.panelCbState);
            // 
            // lblCbIdentification
            // 
            this.lblCbIdentification.Location = new System.Drawing.Point(20, 100);
            this.lblCbIdentification.Name = "lblCbIdentification";
            this.lblCbIdentification.Size = new System.Drawing.Size(380, 21);
            this.lblCbIdentification.TabIndex = 15;
            this.lblCbIdentification.Text = "Identification for Project Server:";
            this.lblCbIdentification.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnCbTest
            // 
            this.btnCbTest.Location = new System.Drawing.Point(408, 68);
            this.btnCbTest.Name = "btnCbTest";
            this.btnCbTest.Size = new System.Drawing.Size(100, 21);
            this.btnCbTest.TabIndex = 14;
            this.btnCbTest.Text = "&Test Connection";
            this.btnCbTest.Click += new System.EventHandler(this.btnCbTest_Click);
            // 
            // txtCbProjectServerURL
            // 
            this.txtCbProjectServerURL.Location = new System.Drawing.Point(136, 68);
            this.txtCbProjectServerURL.Name = "txtCbProjectServerURL";
            this.txtCbProjectServerURL.Size = new System.Drawing.Size(268, 21);
            this.txtCbProjectServerURL.TabIndex = 13;
            this.txtCbProjectServerURL.TextChanged += new System.EventHandler(this.panelCbState);
            // 
            // cboCbCollaborateUsing
            // 
            this.cboCbCollaborateUsing.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCbCollaborateUsing.Items.AddRange(new object[] {
            "Microsoft Office Project Server",
            "None"});
            this.cboCbCollaborateUsing.Location = new System.Drawing.Point(136, 36);
            this.cboCbCollaborateUsing.Name = "cboCbCollaborateUsing";
            this.cboCbCollaborateUsing.Size = new System.Drawing.Size(208, 21);
            this.cboCbCollaborateUsing.TabIndex = 12;
            this.cboCbCollaborateUsing.SelectedIndexChanged += new System.EventHandler(this.panelCbState);
            // 
            // lblCbProjectServerURL
            // 
            this.lblCbProjectServerURL.Location = new System.Drawing.Point(20, 68);
            this.lblCbProjectServerURL.Name = "lblCbProjectServerURL";
            this.lblCbProjectServerURL.Size = new System.Drawing.Size(112, 21);
            this.lblCbProjectServerURL.TabIndex = 11;
            this.lblCbProjectServerURL.Text = "&Project Server URL:";
            this.lblCbProjectServerURL.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCbCollaborateUsing
            // 
            this.lblCbCollaborateUsing.Location = new System.Drawing.Point(20, 36);
            this.lblCbCollaborateUsing.Name = "lblCbCollaborateUsing";
            this.lblCbCollaborateUsing.Size = new System.Drawing.Size(112, 21);
            this.lblCbCollaborateUsing.TabIndex = 10;
            this.lblCbCollaborateUsing.Text = "Co&llaborate using:";
            this.lblCbCollaborateUsing.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCbCollaborateOptions
            // 
            this.lblCbCollaborateOptions.AutoSize = true;
            this.lblCbCollaborateOptions.Location = new System.Drawing.Point(8, 8);
            this.lblCbCollaborateOptions.Name = "lblCbCollaborateOptions";
            this.lblCbCollaborateOptions.Size = new System.Drawing.Size(222, 13);
            this.lblCbCollaborateOptions.TabIndex = 8;
            this.lblCbCollaborateOptions.Text = "Collaboration Options for Solo Project Viewer";
            this.lblCbCollaborateOptions.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lineCollaborateOptions
            // 
            this.lineCollaborateOptions.Location = new System.Drawing.Point(12, 14);
            this.lineCollaborateOptions.Name = "lineCollaborateOptions";
            this.lineCollaborateOptions.Size = new System.Drawing.Size(496, 4);
            this.lineCollaborateOptions.TabIndex = 9;
            this.lineCollaborateOptions.TabStop = false;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(364, 332);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "&OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(444, 332);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "&Cancel";
            // 
            // ToolsOptions
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.ClientSize = new System.Drawing.Size(536, 373);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.tcOptions);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ToolsOptions";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Options";
            this.tcOptions.ResumeLayout(false);
            this.tpView.ResumeLayout(false);
            this.tpView.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udcVDecimalDigits)).EndInit();
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udcGRecentlyUsed)).EndInit();
            this.tpCalendar.ResumeLayout(false);
            this.tpCalendar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udcCDaysPerMonth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udcCHoursPerWeek)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udcCHoursPerDay)).EndInit();
            this.tpCollaborate.ResumeLayout(false);
            this.tpCollaborate.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion
        #region Button Events
        /// <summary>
        /// Runs before the dialog closes, because btnOK has DialogResult.OK. Scroll bars are saved
        /// from a check box that is disabled in the designer, so its value is whatever SetViewPanel
        /// loaded.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Save View Panel Settings
            Global.app.AppSettings.ShowScrollBars = chkVScrollBars.Checked;
            Global.app.AppSettings.ShowStatusBar = chkVStatusBar.Checked;
            // Save General Panel Settings
            Global.app.AppSettings.OpenLastFileOnStartup = chkGOpenLastFile.Checked;
            Global.app.AppSettings.ShowHighlight = chkGShowHighlight.Checked;
            Global.app.AppSettings.UseRecentlyUsedFileList = chkGRecentlyUsed.Checked;
            // The count is converted from decimal to int. The designer sets the spinner's Maximum
            // to 9.
            Global.app.AppSettings.RecentlyFileNumber = (int)udcGRecentlyUsed.Value;

            // Index 0 is the Project Server entry and 1 is "None", following the combo's item
            // list.
            Global.app.AppSettings.CollaborateMethodIndex = cboCbCollaborateUsing.SelectedIndex;
            Global.app.AppSettings.CollaborateURL = txtCbProjectServerURL.Text;
            Global.app.AppSettings.CollaborateWindowsUser = rboCbWindowsUser.Checked;
            // The collaboration user name comes from the General tab's text box, not from the
            // Collaborate tab.
            Global.app.AppSettings.CollaborateUsername = txtGUsername.Text;
            
            // Save Calendar Settings
            Global.app.OptionsViewDate.Default = Global.app.OptionsViewDate.GetID(cboVDateFormat.SelectedIndex);
            Global.app.AppSettings.DateFormat = Global.app.OptionsViewDate.Default;
            // SaveOptions runs only after every application-level field above has been assigned,
            // and ConstructRecent follows it.
            SettingsFile.SaveOptions();
            Global.app.ConstructRecent();
            // Applies the status bar choice to the main window at once, without a restart.
            Global.app.statusBar.Visible = Global.app.AppSettings.ShowStatusBar;
            // Per-project values are written only when a file is open; with no file, edits to
            // these controls are dropped.
            if (mFile != null)
            {
                mFile.CurrencySettings.CurrencyDigits = (int)udcVDecimalDigits.Value;
                mFile.CurrencySettings.CurrencySymbol = txtVSymbol.Text;
                // The position 0 to 3 follows the item order built by SetCurrencyPlacement: symbol
                // before, after, before with a space, and after with a space.
                mFile.CurrencySettings.SymbolPosition = cboVPlacement.SelectedIndex;
                // Called after all three currency fields are set, so the format is rebuilt from
                // the new digits, symbol and position together.
                mFile.UpdateCurrencyFormat();

                mFile.ProjectHeader.ShowExternalSuccessors = chkVShowSuccessors.Checked;
                mFile.ProjectHeader.ShowExternalPredecessors = chkVShowPredecessors.Checked;
                mFile.ProjectHeader.ShowExternaLinkForm = chkVShowLinksFormOnOpen.Checked;
                mFile.ProjectHeader.AutoAcceptExternalChanges = chkVAutoAcceptDifferences.Checked;

                mFile.ProjectHeader.IndentName = chkVIndentName.Checked;
                mFile.ProjectHeader.ShowOutlineNumber = chkVShowOutlineNumber.Checked;
                mFile.ProjectHeader.ShowOutlineSymbol = chkVShowOutlineSymbol.Checked;
                mFile.ProjectHeader.ShowSummaryTasks = chkVShowSummaryTasks.Checked;
                mFile.ProjectHeader.ShowProjectSummaryTask = chkVShowProjectSummary.Checked;

                // Each stored value is the selected position in the label-variant arrays. It is -1
                // if nothing is selected.
                mFile.Options.Edit.TimeUnits_Minutes = cboGMinutes.SelectedIndex;
                mFile.Options.Edit.TimeUnits_Hours = cboGHours.SelectedIndex;
                mFile.Options.Edit.TimeUnits_Days = cboGDays.SelectedIndex;
                mFile.Options.Edit.TimeUnits_Weeks = cboGWeeks.SelectedIndex;
                mFile.Options.Edit.TimeUnits_Months = cboGMonths.SelectedIndex;
                mFile.Options.Edit.TimeUnits_Years = cboGYears.SelectedIndex;
                mFile.Options.Edit.TimeUnits_AddSpaceBeforeLabel = chkGAddSpace.Checked;
            }
        }
        #endregion
        #region Check Events
        /// <summary>
        /// SetCurrencyPlacement clears and rebuilds the items, which drops the selection, so the
        /// previous index is saved and put back. For example, typing "USD" turns the items into
        /// "USD1", "1USD", "USD 1" and "1 USD" while the same placement stays selected.
        /// </summary>
        private void txtVSymbol_TextChanged(object sender, EventArgs e)
        {
            int index = cboVPlacement.SelectedIndex;
            SetCurrencyPlacement(txtVSymbol.Text);
            cboVPlacement.SelectedIndex = index;
        }
        /// <summary>
        /// Allows the project summary option only while summary tasks are shown.
        /// </summary>
        private void chkVShowSummaryTasks_CheckedChanged(object sender, EventArgs e)
        {
            chkVShowProjectSummary.Enabled = chkVShowSummaryTasks.Checked;
        }
        /// <summary>
        /// Keeps the recent-files check box in step with the count: 0 unchecks it, and any other
        /// value checks it. Setting Checked to the value it already has raises no event, so the two
        /// handlers do not loop.
        /// </summary>
        private void udcGRecentlyUsed_ValueChanged(object sender, EventArgs e)
        {
            if (udcGRecentlyUsed.Value == 0)
                chkGRecentlyUsed.Checked = false;
            else
                chkGRecentlyUsed.Checked = true;
        }

        /// <summary>
        /// Paired with udcGRecentlyUsed_ValueChanged. Checking the box resets the count to 1,
        /// whatever it was before, and unchecking sets it to 0. For example, unchecking sets Value
        /// to 0, the value handler then sets Checked to false, which is unchanged, so the chain
        /// stops there.
        /// </summary>
        private void chkGRecentlyUsed_CheckedChanged(object sender, EventArgs e)
        {
            if (chkGRecentlyUsed.Checked)
                udcGRecentlyUsed.Value = 1;
            else
                udcGRecentlyUsed.Value = 0;
        }

        /// <summary>
        /// Auto-accept can be edited only while the Links Between Projects dialog is not shown on
        /// open. Turning that dialog on also clears auto-accept, so the two settings are never
        /// saved together as true.
        /// </summary>
        private void chkVShowLinksFormOnOpen_CheckedChanged(object sender, EventArgs e)
        {
            chkVAutoAcceptDifferences.Enabled = !chkVShowLinksFormOnOpen.Checked;
            if (chkVShowLinksFormOnOpen.Checked)
                chkVAutoAcceptDifferences.Checked = false;
        }
        #endregion
        #region Events
        private void btnCbTest_Click(object sender, System.EventArgs e)
        {
            // Before we do anything, we need to make sure it is going to be a valid url
            if ((txtCbProjectServerURL.Text.ToLower().StartsWith("http://") ||
                txtCbProjectServerURL.Text.ToLower().StartsWith("https://")) &&
                txtCbProjectServerURL.Text.Length <= 129)
            {
                // A four-byte buffer handed unchanged to TestConnection together with the URL.
                byte[] Project;
                ZENBETRO.Mpp.MPPCentral.HRESULT hr;
                // This will test the connection
                Project = new byte[] { 5, 0, 0, 0 };
                hr = SettingsFile.CollaborateMPP.TestConnection(txtCbProjectServerURL.Text, Project);
                // Result code mapping: 0 reports success, 0x8C040003 shows the database message,
                // and 0xFFFFFFFF and every other code show the connection message.
                switch (hr.Code)
                {
                    case 0:
                        MessageBox.Show(this, msgValid, "Solo Project Viewer");
                        break;
                    case 0x8C040003:
                        MessageBox.Show(this, msgErrDatabase, "Solo Project Viewer");
                        break;
                    case 0xFFFFFFFF:
                        MessageBox.Show(this, msgErrConnection, "Solo Project Viewer");
                        break;
                    default:
                        MessageBox.Show(this, msgErrConnection, "Solo Project Viewer");
                        break;
                }
            }
            else
            {
                // The message template's $URL$ placeholder is filled with the text as typed, so
                // the user sees which value was rejected.
                MessageBox.Show(this, msgErrHttp.Replace(
                    "$URL$", 
                    txtCbProjectServerURL.Text),
                    "Solo Project Viewer");
                txtCbProjectServerURL.Focus();
                txtCbProjectServerURL.SelectAll();
                return;
            }
            // Set Focus on the text box and then select all
            txtCbProjectServerURL.Focus();
            // Refocuses and selects the URL after any test result so it can be retyped directly.
            txtCbProjectServerURL.SelectAll();
        }

        /// <summary>
        /// Recomputes which Collaborate controls are enabled; sender and e are ignored, so it can
        /// also be called directly with nulls. The URL box is enabled only for the Project Server
        /// entry (index 0). The test button and identification controls also need a non-empty URL;
        /// for example, choosing "None" disables them all.
        /// </summary>
        private void panelCbState(object sender, System.EventArgs e)
        {
            txtCbProjectServerURL.Enabled = cboCbCollaborateUsing.SelectedIndex == 0;
            lblCbProjectServerURL.Enabled = txtCbProjectServerURL.Enabled;
            btnCbTest.Enabled = txtCbProjectServerURL.Enabled && txtCbProjectServerURL.Text.Length > 0;
            lblCbIdentification.Enabled = btnCbTest.Enabled;
            rboCbWindowsUser.Enabled = btnCbTest.Enabled;
            rboCbProjectUser.Enabled = btnCbTest.Enabled;
            lblCbGeneral.Enabled = btnCbTest.Enabled;
        }
        #endregion
        #region Setting Panels
        /// <summary>
        /// Translates control texts and the day, month and time-unit strings from
        /// Global.lang.HPVDictionary. Each key is passed through HtmlDecode before lookup.
        /// </summary>
        private void SetLanguage(bool ByPass)
        {
            // Equivalent to ByPass || Global.Language != "En". The constructor passes false, so
            // English keeps the designer texts.
            if (ByPass || !ByPass && Global.Language != "En")
            {
                // Check the Lang HTS File
                if (Global.lang != null)
                {
                    #region Assigned Messages
                    // The default project name must be translated before SetViewPanel and the
                    // other panels use it for $PROJECT$.
                    m_DefaultProject = Global.lang.HPVDictionary[HttpUtility.HtmlDecode(
                        "kTools_Options_DefaultProject")].ToString();

                    Text = Global.lang.HPVDictionary[HttpUtility.HtmlDecode(
                        "kTools_Options")].ToString();
                    tpView.Text = Global.lang.HPVDictionary[HttpUtility.HtmlDecode(
                        "kTools_Options_View")].ToString();
                    lblVDateFormat.Text = Global.lang.HPVDictionary[HttpUtility.HtmlDecode(
                        "kTools_Options_View_DateFormat")].ToString();
                    lblVShow.Text = Global.lang.HPVDictionary[HttpUtility.HtmlDecode(
                        "kTools_Options_View_Show")].ToString();
                    chkVStatusBar.Text = Global.lang.HPVDictionary[HttpUtility.HtmlDecode(
                        "kTools_Options_View_StatusBar")].ToString();
                    chkVScrollBars.Text = Global.lang.HPVDictionary[HttpUtility.HtmlDecode(
                        "kTools_Options_View_ScrollBars")].ToString();
                    lblVCurrencyOptions.Text = Global.lang.HPVDictionary[HttpUtility.HtmlDecode(
                        "kTools_Options_View_CurrencyOptions")].ToString();
                    lblVSymbol.Text = Global.lang.HPVDictionary[HttpUtility.HtmlDecode(
                        "kTools_Options_View_Symbol")].ToString();
                    lblVDecimalDigits.Text = Global.lang.HPVDictionary[HttpUtility.HtmlDecode(
                        "kTools_Options_View_DecimalDigits")].ToString();
                    lblVPlacement.Text = Global.lang.HPVDictionary[HttpUtility.HtmlDecode(
                        "kTools_Options_View_Placement")].ToString();
                    lblVOutlineOptions.Text = Global.lang.HPVDictionary[HttpUtility.HtmlDecode(
                        "kTools_Options_View_OutlineOptions")].ToString();
                    chkVIndentName.Text = Global.lang.HPVDictionary[HttpUtility.HtmlDecode(
                        "kTools_Options_View_IndentName")].ToString();
                    chkVShowOutlineSymbol.Text = Global.lang.HPVDictionary[HttpUtility.HtmlDecode(
                        "kTools_Options_View_ShowOutlineSymbol")].ToString();
                    chkVShowProjectSummary.Text = Global.lang.HPVDictionary[HttpUtility.HtmlDecode(
                        "kTools_Options_View_ShowProjectSummary")].ToString();
                    chkVShowOutlineNumber.Text = Global.lang.HPVDictionary[HttpUtility.HtmlDecode(
                        "kTools_Options_View_ShowOutlineNumber")].ToString();
                    chkVShowSummaryTasks.Text = Global.lang.HPVDictionary[HttpUtility.HtmlDecode(
                        "kTools_Options_View_ShowSummaryTasks")].ToString();
                    lblVProjectLinkingOptions.Text = Global.lang.HPVDictionary[HttpUtility.HtmlDecode(
                        "kTools_Options_View_ProjectLinkingOptions")].ToString();
                    chkVShowSuccessors.Text = Global.lang.HPVDictionary[HttpUtility.HtmlDecode(
                        "kTools_Options_View_ShowSuccessors")].ToString();
                    chkVShowPredecessors.Text = Global.lang.HPVDictionary[HttpUtility.HtmlDecode(
                        "kTools_Options_View_ShowPredecessors")].ToString();
                    chkVShowLinksFormOnOpen.Text = Global.lang.HPVDictionary[HttpUtility.HtmlDecode(
                        "kTools_Options_View_ShowLinksFormOnOpen")].ToString();
                    chkVAutoAcceptDifferences.Text = Global.lang.HPVDictionary[HttpUtility.HtmlDecode(
                        "kTools_Options_View_AutoAcceptDifferences")].ToString();

                    tpGeneral.Text = Global.lang.HPVDictionary[HttpUtility.HtmlDecode(
                        "kTools_Options_General")].ToString();
                    lblGGeneralOptions.Text = Global.lang.HPVDictionary[HttpUtility.HtmlDecode(
                        "kTools_Options_General_GeneralOptions")].ToString();
                    chkGOpenLastFile.Text = Global.lang.HPVDictionary[HttpUtility.HtmlDecode(
                        "kTools_Options_General_OpenLast")].ToString();
                    chkGShowHighlight.Text = Global.lang.HPVDictionary[HttpUtility.HtmlDecode(
                        "kTools_Options_General_ShowHighligh")].ToString();
                    chkGRecentlyUsed.Text = Global.lang.HPVDictionary[HttpUtility.HtmlDecode(
                        "kTools_Options_General_Recently")].ToString();
                    lblGEntries.Text = Global.lang.HPVDictionary[HttpUtility.HtmlDecode(
                        "kTools_Options_General_Entries")].ToString();
                    lblGUsername.Text = Global.lang.HPVDictionary[HttpUtility.HtmlDecode(
                        "kTools_Options_General_Username")].ToString();
                    lblGViewOptions.Text = Global.lang.HPVDictionary[HttpUtility.HtmlDecode(
                        "kTools_Options_General_ViewOptions")].ToString();
                    lblGMinutes.Text = Global.lang.HPVDictionary[HttpUtility.HtmlDecode(
                        "kTools_Options_General_Minutes")].ToString();
                    lblGHours.Text = Global.lang.HPVDictionary[HttpUtility.HtmlDecode(
                        "kTools_Options_General_Hours")].ToString();
                    lblGDays.Text = Global.lang.HPVDictionary[HttpUtility.HtmlDecode(
                        "kTools_Options_General_Days")].ToString();
                    lblGWeeks.Text = Global.lang.HPVDictionary[HttpUtility.HtmlDecode(
                        "kTools_Options_General_Weeks")].ToString();
                    lblGMonths.Text = Global.lang.HPVDictionary[HttpUtility.HtmlDecode(
                        "kTools_Options_General_Months")].ToString();
                    lblGYears.Text = Global.lang.HPVDictionary[HttpUtility.HtmlDecode(
                        "kTools_Options_General_Years")].ToString();
                    chkGAddSpace.Text = Global.lang.HPVDictionary[HttpUtility.HtmlDecode(
                        "kTools_Options_General_AddSpace")].ToString();

                    tpCalendar.Text = Global.lang.HPVDictionary[HttpUtility.HtmlDecode(
                        "kTools_Options_Calendar")].ToString();
                    lblCCalendarOptions.Text = Global.lang.HPVDictionary[HttpUtility.HtmlDecode(
                        "kTools_Options_Calendar_CalendarOptions")].ToString();
                    lblCWeekStartsOn.Text = Global.lang.HPVDictionary[HttpUtility.HtmlDecode(
                        "kTools_Options_Calendar_WeekStarts")].ToString();
                    lblCFiscalYear.Text = Global.lang.HPVDictionary[HttpUtility.HtmlDecode(
                        "kTools_Options_Calendar_FiscalYear")].ToString();
                    lblCDefaultStart.Text = Global.lang.HPVDictionary[HttpUtility.HtmlDecode(
                        "kTools_Options_Calendar_DefaultStart")].ToString();
                    lblCDefaultEnd.Text = Global.lang.HPVDictionary[HttpUtility.HtmlDecode(
                        "kTools_Options_Calendar_DefaultEnd")].ToString();
                    lblCHoursPerDay.Text = Global.lang.HPVDictionary[HttpUtility.HtmlDecode(
                        "kTools_Options_Calendar_HoursPerDay")].ToString();
                    lblCHoursPerWeek.Text = Global.lang.HPVDictionary[HttpUtility.HtmlDecode(
                        "kTools_Options_Calendar_HoursPerWeek")].ToString();
                    lblCDaysPerMonth.Text = Global.lang.HPVDictionary[HttpUtility.HtmlDecode(
                        "kTools_Options_Calendar_DaysPerMonth")].ToString();

                    m_WD_Sunday = Global.lang.HPVDictionary[HttpUtility.HtmlDecode(
                        "kDay_Sunday")].ToString();
                    m_WD_Monday = Global.lang.HPVDictionary[HttpUtility.HtmlDecode(
                        "kDay_Monday")].ToString();
                    m_WD_Tuesday = Global.lang.HPVDictionary[HttpUtility.HtmlDecode(
                        "kDay_Tuesday")].ToString();
                    m_WD_Wednesday = Global.lang.HPVDictionary[HttpUtility.HtmlDecode(
                        "kDay_Wednesday")].ToString();
                    m_WD_Thursday = Global.lang.HPVDictionary[HttpUtility.HtmlDecode(
                        "kDay_Thursday")].ToString();
                    m_WD_Friday = Global.lang.HPVDictionary[HttpUtility.HtmlDecode(
                        "kDay_Friday")].ToString();
                    m_WD_Saturday = Global.lang.HPVDictionary[HttpUtility.HtmlDecode(
                        "kDay_Saturday")].ToString();

                    m_January = Global.lang.HPVDictionary[HttpUtility.HtmlDecode(
                        "kMth_January")].ToString();
                    m_February = Global.lang.HPVDictionary[HttpUtility.HtmlDecode(
                        "kMth_February")].ToString();
                    m_March = Global.lang.HPVDictionary[HttpUtility.HtmlDecode(
                        "kMth_March")].ToString();
                    m_April = Global.lang.HPVDictionary[HttpUtility.HtmlDecode(
                        "kMth_April")].ToString();
                    m_May = Global.lang.HPVDictionary[HttpUtility.HtmlDecode(
                        "kMth_May")].ToString();
                    m_June = Global.lang.HPVDictionary[HttpUtility.HtmlDecode(
                        "kMth_June")].ToString();
                    m_July = Global.lang.HPVDictionary[HttpUtility.HtmlDecode(
                        "kMth_July")].ToString();
                    m_August = Global.lang.HPVDictionary[HttpUtility.HtmlDecode(
                        "kMth_August")].ToString();
                    m_September = Global.lang.HPVDictionary[HttpUtility.HtmlDecode(
                        "kMth_September")].ToString();
                    m_October = Global.lang.HPVDictionary[HttpUtility.HtmlDecode(
                        "kMth_October")].ToString();
                    m_November = Global.lang.HPVDictionary[HttpUtility.HtmlDecode(
                        "kMth_November")].ToString();
                    m_December = Global.lang.HPVDictionary[HttpUtility.HtmlDecode(
                        "kMth_December")].ToString();

                    tpCollaborate.Text = Global.lang.HPVDictionary[HttpUtility.HtmlDecode(
                        "kTools_Options_Collaborate")].ToString();
                    lblCbCollaborateOptions.Text = Global.lang.HPVDictionary[HttpUtility.HtmlDecode(
                        "kTools_Options_Collaborate_CollaborateOptions")].ToString();
                    lblCbCollaborateUsing.Text = Global.lang.HPVDictionary[HttpUtility.HtmlDecode(
                        "kTools_Options_Collaborate_CollaborateUsing")].ToString();
                    lblCbProjectServerURL.Text = Global.lang.HPVDictionary[HttpUtility.HtmlDecode(
                        "kTools_Options_Collaborate_ProjectServerURL")].ToString();
                    btnCbTest.Text = Global.lang.HPVDictionary[HttpUtility.HtmlDecode(
                        "kTools_Options_Collaborate_Test")].ToString();
                    lblCbIdentification.Text = Global.lang.HPVDictionary[HttpUtility.HtmlDecode(
                        "kTools_Options_Collaborate_Identification")].ToString();
                    rboCbWindowsUser.Text = Global.lang.HPVDictionary[HttpUtility.HtmlDecode(
                        "kTools_Options_Collaborate_WindowsUser")].ToString();
                    rboCbProjectUser.Text = Global.lang.HPVDictionary[HttpUtility.HtmlDecode(
                        "kTools_Options_Collaborate_ProjectUser")].ToString();
                    lblCbGeneral.Text = Global.lang.HPVDictionary[HttpUtility.HtmlDecode(
                        "kTools_Options_Collaborate_GoToGeneral")].ToString();
                    
                    // For i = 0, 1 and 2, looks up keys such as "kDate_0_Min" and replaces entry i
                    // of each unit array. A missing key for any index replaces that array with a
                    // new one holding only its first two entries. For example, if the keys for 0
                    // and 1 exist but "kDate_2_Hr" does not, the hours combo offers just two
                    // translated labels.
                    for (int i = 0; i <= 2; i ++)
                    {
                        if (Global.lang.HPVDictionary.ContainsKey("kDate_" + i.ToString(CultureInfo.CurrentCulture.NumberFormat) + "_Min"))
                            m_TU_Minutes[i] = Global.lang.HPVDictionary[HttpUtility.HtmlDecode(
                                "kDate_" + i.ToString(CultureInfo.CurrentCulture.NumberFormat) + "_Min")].ToString();
                        else
                            m_TU_Minutes = new string[] {
                                m_TU_Minutes[0],
                                m_TU_Minutes[1]};
                        if (Global.lang.HPVDictionary.ContainsKey("kDate_" + i.ToString(CultureInfo.CurrentCulture.NumberFormat) + "_Hr"))
                            m_TU_Hours[i] = Global.lang.HPVDictionary[HttpUtility.HtmlDecode(
                                "kDate_" + i.ToString(CultureInfo.CurrentCulture.NumberFormat) + "_Hr")].ToString();
                        else
                            m_TU_Hours = new string[] {
                                m_TU_Hours[0],
                                m_TU_Hours[1]};
                        if (Global.lang.HPVDictionary.ContainsKey("kDate_" + i.ToString(CultureInfo.CurrentCulture.NumberFormat) + "_Day"))
                            m_TU_Days[i] = Global.lang.HPVDictionary[HttpUtility.HtmlDecode(
                                "kDate_" + i.ToString(CultureInfo.CurrentCulture.NumberFormat) + "_Day")].ToString();
                        else
                            m_TU_Days = new string[] {
                                m_TU_Days[0],
                                m_TU_Days[1]};
                        if (Global.lang.HPVDictionary.ContainsKey("kDate_" + i.ToString(CultureInfo.CurrentCulture.NumberFormat) + "_Wk"))
                            m_TU_Weeks[i] = Global.lang.HPVDictionary[HttpUtility.HtmlDecode(
                                "kDate_" + i.ToString(CultureInfo.CurrentCulture.NumberFormat) + "_Wk")].ToString();
                        else
                            m_TU_Weeks = new string[] {
                                m_TU_Weeks[0],
                                m_TU_Weeks[1]};
                        if (Global.lang.HPVDictionary.ContainsKey("kDate_" + i.ToString(CultureInfo.CurrentCulture.NumberFormat) + "_Mon"))
                            m_TU_Months[i] = Global.lang.HPVDictionary[HttpUtility.HtmlDecode(
                                "kDate_" + i.ToString(CultureInfo.CurrentCulture.NumberFormat) + "_Mon")].ToString();
                        else
                            m_TU_Months = new string[] {
                                m_TU_Months[0],
                                m_TU_Months[1]};
                        if (Global.lang.HPVDictionary.ContainsKey("kDate_" + i.ToString(CultureInfo.CurrentCulture.NumberFormat) + "_Yr"))
                            m_TU_Years[i] = Global.lang.HPVDictionary[HttpUtility.HtmlDecode(
                                "kDate_" + i.ToString(CultureInfo.CurrentCulture.NumberFormat) + "_Yr")].ToString();
                        else
                            m_TU_Years = new string[] {
                                m_TU_Years[0], 
                                m_TU_Years[1]};
                    }

                    btnOK.Text = Global.lang.HPVDictionary[HttpUtility.HtmlDecode(
                        "kOK")].ToString();
                    btnCancel.Text = Global.lang.HPVDictionary[HttpUtility.HtmlDecode(
                        "kCancel")].ToString();
                    #endregion
                }
            }
            // Runs for every language, including English, whenever a dictionary is loaded, so the
            // connection-test messages always come from it.
            if (Global.lang != null)
            {
                #region Assigned Messages
                msgErrHttp = Global.lang.HPVDictionary[HttpUtility.HtmlDecode(
                    "kTools_Options_Collaborate_MsgErrHttp")].ToString();
                msgErrConnection = Global.lang.HPVDictionary[HttpUtility.HtmlDecode(
                    "kTools_Options_Collaborate_MsgErrConnection")].ToString();
                msgErrDatabase = Global.lang.HPVDictionary[HttpUtility.HtmlDecode(
                    "kTools_Options_Collaborate_MsgErrDatabase")].ToString();
                msgValid = Global.lang.HPVDictionary[HttpUtility.HtmlDecode(
                    "kTools_Options_Collaborate_MsgValid")].ToString();
                #endregion
            }
            
        }

        /// <summary>
        /// Loads the View tab from the open file, or from fixed defaults when mFile is null. Any
        /// exception is reported through ErrorHandler instead of aborting construction, which
        /// leaves the rest of the tab at whatever was set before the failure.
        /// </summary>
        private void SetViewPanel()
        {
            try
            {
                // Fill Combo Boxes
                Global.app.OptionsViewDate.Fill(cboVDateFormat, Global.app.OptionsViewDate.Default, false);
                // Update Panel
                lblVCurrencyOptions.Text = lblVCurrencyOptions.Text.Replace("$PROJECT$", mFile != null ? mFile.ProjectHeader.ProjectTab.ToString(CultureInfo.CurrentCulture.NumberFormat) : m_DefaultProject.ToString(CultureInfo.CurrentCulture.NumberFormat));
                // The $PROJECT$ placeholder is replaced with the file's ProjectTab value, or with
                // the default project name when no file is open.
                lblVOutlineOptions.Text = lblVOutlineOptions.Text.Replace("$PROJECT$", mFile != null ? mFile.ProjectHeader.ProjectTab.ToString(CultureInfo.CurrentCulture.NumberFormat) : m_DefaultProject.ToString(CultureInfo.CurrentCulture.NumberFormat));
                lblVProjectLinkingOptions.Text = lblVProjectLinkingOptions.Text.Replace("$PROJECT$", mFile != null ? mFile.ProjectHeader.ProjectTab.ToString(CultureInfo.CurrentCulture.NumberFormat) : m_DefaultProject.ToString(CultureInfo.CurrentCulture.NumberFormat));

                chkVScrollBars.Checked = SettingsFile.ShowScrollBars;
                chkVStatusBar.Checked = SettingsFile.ShowStatusBar;

                chkVShowSuccessors.Checked = (mFile != null ? mFile.ProjectHeader.ShowExternalSuccessors : true);
                chkVShowPredecessors.Checked = (mFile != null ? mFile.ProjectHeader.ShowExternalPredecessors : true);
                chkVShowLinksFormOnOpen.Checked = (mFile != null ? mFile.ProjectHeader.ShowExternaLinkForm : true);
                chkVAutoAcceptDifferences.Checked = (mFile != null ? mFile.ProjectHeader.AutoAcceptExternalChanges : false);
                // Applies the same rule as chkVShowLinksFormOnOpen_CheckedChanged at load time;
                // with no file, auto-accept stays disabled.
                chkVAutoAcceptDifferences.Enabled = (mFile != null ? !mFile.ProjectHeader.ShowExternaLinkForm : false);

                txtVSymbol.Text = (mFile != null ? mFile.CurrencySettings.CurrencySymbol : "$");
                // The designer limits this spinner to a Maximum of 2.
                udcVDecimalDigits.Value = (mFile != null ? mFile.CurrencySettings.CurrencyDigits : 2);
                // The placement items must exist before SelectedIndex is set. A stored
                // SymbolPosition outside 0 to 3 makes the ComboBox throw, which lands in the catch
                // below.
                SetCurrencyPlacement(txtVSymbol.Text);
                cboVPlacement.SelectedIndex = (mFile != null ? mFile.CurrencySettings.SymbolPosition : 0);

                chkVIndentName.Checked = (mFile != null ? mFile.ProjectHeader.IndentName : true);
                chkVShowOutlineSymbol.Checked = (mFile != null ? mFile.ProjectHeader.ShowOutlineSymbol : true);
                chkVShowProjectSummary.Checked = (mFile != null ? mFile.ProjectHeader.ShowProjectSummaryTask : false);
                chkVShowOutlineNumber.Checked = (mFile != null ? mFile.ProjectHeader.ShowOutlineNumber : false);
                chkVShowSummaryTasks.Checked = (mFile != null ? mFile.ProjectHeader.ShowSummaryTasks : true);
                // Both summary options are locked regardless of the values just loaded, so they
                // show the file's setting without being editable.
                chkVShowSummaryTasks.Enabled = false;
                chkVShowProjectSummary.Enabled = false;
            }
            catch (System.Exception err) { Utils.ErrorHandler.ShowError(Name, "SetViewPanel", err); }
        }

        /// <summary>
        /// Loads the General tab. Time-unit combos are refilled from the arrays that SetLanguage
        /// may have translated or shortened, and the stored index is checked against the actual
        /// item count. For example, with no file the index passed is -1, so index 1 ("min") is
        /// selected.
        /// </summary>
        private void SetGeneralPanel()
        {
            lblGViewOptions.Text = lblGViewOptions.Text.Replace("$PROJECT$", mFile != null ? mFile.ProjectHeader.ProjectTab.ToString(CultureInfo.CurrentCulture.NumberFormat) : m_DefaultProject.ToString(CultureInfo.CurrentCulture.NumberFormat));

            chkGOpenLastFile.Checked = SettingsFile.OpenLastFileOnStartup;
            chkGShowHighlight.Checked = SettingsFile.ShowHighlight;
            chkGRecentlyUsed.Checked = SettingsFile.UseRecentlyUsedFileList;
            // Assigned after Checked, so the stored count decides the final check state through
            // udcGRecentlyUsed_ValueChanged. For example, a stored flag of false with a count of 5
            // first unchecks the box, setting the count to 0, and then the count of 5 re-checks
            // it.
            udcGRecentlyUsed.Value = SettingsFile.RecentlyFileNumber;
            txtGUsername.Text = SettingsFile.CollaborateUsername;

            // Minutes
            cboGMinutes.Items.Clear();
            cboGMinutes.Items.AddRange(m_TU_Minutes);
            SetTimeUnitsSelectedIndex(cboGMinutes, mFile != null ? mFile.Options.Edit.TimeUnits_Minutes : -1, 1);
            // Hours
            cboGHours.Items.Clear();
            cboGHours.Items.AddRange(m_TU_Hours);
            SetTimeUnitsSelectedIndex(cboGHours, mFile != null ? mFile.Options.Edit.TimeUnits_Hours : -1, 1);
            // Days
            cboGDays.Items.Clear();
            cboGDays.Items.AddRange(m_TU_Days);
            SetTimeUnitsSelectedIndex(cboGDays, mFile != null ? mFile.Options.Edit.TimeUnits_Days : -1, 1);
            // Weeks
            cboGWeeks.Items.Clear();
            cboGWeeks.Items.AddRange(m_TU_Weeks);
            SetTimeUnitsSelectedIndex(cboGWeeks, mFile != null ? mFile.Options.Edit.TimeUnits_Weeks : -1, 1);
            // Months
            cboGMonths.Items.Clear();
            cboGMonths.Items.AddRange(m_TU_Months);
            SetTimeUnitsSelectedIndex(cboGMonths, mFile != null ? mFile.Options.Edit.TimeUnits_Months : -1, 1);
            // Years
            cboGYears.Items.Clear();
            cboGYears.Items.AddRange(m_TU_Years);
            SetTimeUnitsSelectedIndex(cboGYears, mFile != null ? mFile.Options.Edit.TimeUnits_Years : -1, 1);
            // Add Space
            chkGAddSpace.Checked = (mFile != null ? mFile.Options.Edit.TimeUnits_AddSpaceBeforeLabel : true);
        }

        /// <summary>
        /// Fills the Calendar tab for display only: every input on it is disabled in the designer,
        /// and btnOK_Click writes none of it back. WeekStartDay index 0 is Sunday and FiscalYear
        /// index 0 is January. The default times fall back to 8:00 and 17:00, formatted with the
        /// current culture's short time pattern, for example "8:00 AM".
        /// </summary>
        private void SetCalendarPanel()
        {
            try
            {
                lblCCalendarOptions.Text = lblCCalendarOptions.Text.Replace("$PROJECT$", mFile != null ? mFile.ProjectHeader.ProjectTab.ToString(CultureInfo.CurrentCulture.NumberFormat) : m_DefaultProject.ToString(CultureInfo.CurrentCulture.NumberFormat));
                cboCWeekStartsOn.Items.AddRange(new string[] { m_WD_Sunday, m_WD_Monday, m_WD_Tuesday, m_WD_Wednesday, m_WD_Thursday, m_WD_Friday, m_WD_Saturday });
                cboCWeekStartsOn.SelectedIndex = mFile != null ? mFile.ProjectHeader.WeekStartDay : 0;
                cboCFiscalYear.Items.AddRange(new string[] { m_January, m_February, m_March, m_April, m_May, m_June, m_July, m_August, m_September, m_October, m_November, m_December });
                cboCFiscalYear.SelectedIndex = mFile != null ? mFile.ProjectHeader.FiscalYear : 0;
                txtCDefaultStart.Text = mFile != null ? mFile.DateTimeSettings.DefaultStartTimeAsDate.ToString(System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern) : new DateTime(1, 1, 1, 8, 0, 0).ToString(System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern);
                txtCDefaultEnd.Text = mFile != null ? mFile.DateTimeSettings.DefaultEndTimeAsDate.ToString(System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern) : new DateTime(1, 1, 1, 17, 0, 0).ToString(System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern);
                // Hours are cast to decimal for the spinners, which allow two decimal places and a
                // Maximum of 10000.
                udcCHoursPerDay.Value = mFile != null ? (Decimal)mFile.DefaultSettings.DefaultHoursInDay : 8;
                udcCHoursPerWeek.Value = mFile != null ? (Decimal)mFile.DefaultSettings.DefaultHoursInWeek : 40;
                // Days per month is always shown as 20; no file value is read for it.
                udcCDaysPerMonth.Value = 20;
            }
            catch (System.Exception err) { Utils.ErrorHandler.ShowError(Name, "SetCalendarPanel", err); }
        }

        /// <summary>
        /// Loads the Collaborate tab from the settings object and fills the $USER$ placeholders.
        /// The Windows option shows the current Windows identity name, and the Project Server
        /// option shows the stored user name.
        /// </summary>
        private void SetCollaboratePanel()
        {
            // The combo has two items, so the stored index must be -1, 0 or 1.
            cboCbCollaborateUsing.SelectedIndex = SettingsFile.CollaborateMethodIndex;
            txtCbProjectServerURL.Text = SettingsFile.CollaborateURL;
            // Exactly one radio button ends up checked, because the two are assigned opposite
            // values.
            rboCbWindowsUser.Checked = SettingsFile.CollaborateWindowsUser;
            rboCbProjectUser.Checked = !SettingsFile.CollaborateWindowsUser;
            WindowsIdentity wi;
            wi = WindowsIdentity.GetCurrent();
            rboCbWindowsUser.Text = rboCbWindowsUser.Text.Replace(
                "$USER$", 
                wi.Name);
            rboCbProjectUser.Text = rboCbProjectUser.Text.Replace(
                "$USER$", 
                SettingsFile.CollaborateUsername);

            // Called once the stored values are in place so enablement is right even if none of
            // the wired change events fired.
            panelCbState(null, null);
            // Hooked here so that switching tabs refreshes the project-user label with any name
            // typed on the General tab.
            tcOptions.SelectedIndexChanged += new EventHandler(tcOptions_SelectedIndexChanged);
        }

        /// <summary>
        /// Rebuilds the four placement choices in a fixed order that matches SymbolPosition 0 to 3.
        /// For example, "$" gives "$1", "1$", "$ 1" and "1 $". Clearing the items also clears the
        /// current selection, so callers set SelectedIndex afterwards.
        /// </summary>
        private void SetCurrencyPlacement(string _symbol)
        {
            cboVPlacement.Items.Clear();
            cboVPlacement.Items.Add(_symbol + "1");
            cboVPlacement.Items.Add("1" + _symbol);
            cboVPlacement.Items.Add(_symbol + " 1");
            cboVPlacement.Items.Add("1 " + _symbol);
        }

        /// <summary>
        /// Does nothing on an empty combo. Otherwise it selects _NewSI when it lies in 0 to Count−1
        /// and _DefaultSI when it does not. For example, a stored index of 2 on a two-item list
        /// falls back to the default of 1.
        /// </summary>
        private void SetTimeUnitsSelectedIndex(ComboBox _cbo, int _NewSI, int _DefaultSI)
        {
            if (_cbo.Items.Count > 0)
            {
                if (_NewSI < _cbo.Items.Count && _NewSI>= 0)
                    _cbo.SelectedIndex = _NewSI;
                else
                    _cbo.SelectedIndex = _DefaultSI;
            }
        }
        #endregion

        /// <summary>
        /// Runs on every tab switch. It re-reads the untranslated-placeholder template from the
        /// dictionary and substitutes the user name currently in the General tab's text box. When
        /// no dictionary is loaded it returns early, and the label keeps the name substituted at
        /// load.
        /// </summary>
        private void tcOptions_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Global.lang == null)
                return;
            rboCbProjectUser.Text = Global.lang.HPVDictionary[HttpUtility.HtmlDecode(
                "kTools_Options_Collaborate_ProjectUser")].ToString().Replace(
                "$USER$", 
                txtGUsername.Text);
        }

        private void chkVShowOutlineSymbol_CheckedChanged(object sender, EventArgs e)
        {

        }
	}
}

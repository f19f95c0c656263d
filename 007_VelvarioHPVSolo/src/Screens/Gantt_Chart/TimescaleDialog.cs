/*
 * Lets the user edit a Gantt chart timescale against a live preview: middle and bottom tier units,
 * counts, labels, alignment, tick lines and fiscal year, a size and scale separator shared by all
 * tiers, and how non-working time is drawn. Every control handler writes into mTimescaleClone, a
 * clone made in Init, and then repaints the preview panels of the visible tab. The caller's
 * Timescale changes only when buttonOK_Click copies the clone back, so Cancel leaves it untouched.
 * Middle and bottom unit or count changes must pass GanttUnit.Compare; a rejected value is put
 * back into its control and reported with ErrMsg.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Velvario.ZENBETRO.Mpp;
using Velvario.HPV_Solo.Utils;

namespace Velvario.HPV_Solo.Screens.Gantt_Chart
{
	/// <summary>
	/// Each tab has its own OK and Cancel pair. tabControl_SelectedIndexChanged makes the visible
	/// tab's pair the form's AcceptButton and CancelButton, so Enter and Esc act on the tab the
	/// user is looking at.
	/// </summary>
	public class TimescaleDialog : System.Windows.Forms.Form
	{
		/// <summary>
		/// Handed to both preview drawers. It is also the origin from which the bottom-tier
		/// handlers realign the preview start.
		/// </summary>
		private DateTime mProjectStart;
		private DateTime mProjectFinish;
		private MPPDatePattern mDatePattern;
		/// <summary>
		/// Anchor date for the previews. It is not reassigned after Init; the bottom-tier handlers
		/// derive an aligned start from it and pass that start to the drawers.
		/// </summary>
		private DateTime Date;
		/// <summary>
		/// Head and background preview of the visible tab. Handlers repaint only these two panels.
		/// The null checks matter because some handlers run during Init, before these fields are
		/// set.
		/// </summary>
		private PanelDB activeHPanel;
		private PanelDB activeBPanel;
		/// <summary>
		/// The caller's timescale. It is written only by the Copy in buttonOK_Click.
		/// </summary>
		private Timescale mTimescale;
		/// <summary>
		/// Working copy that every handler edits and that the preview drawers read.
		/// </summary>
		private Timescale mTimescaleClone;
		/// <summary>
		/// MPXCalendar list. Entries with a null Name are skipped both when the calendar combo is
		/// filled and when a combo index is mapped back to a calendar, so both sides count the same
		/// way.
		/// </summary>
		private ArrayList mCalendars;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.TabPage tabPageTopTier;
		private System.Windows.Forms.TabPage tabPageMiddleTier;
		private System.Windows.Forms.TabPage tabPageBottomTier;
		private System.Windows.Forms.TabPage tabPageNonWorking;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.GroupBox groupBox7;
		private System.Windows.Forms.GroupBox groupBox6;
		private System.Windows.Forms.GroupBox groupBox8;
		private System.Windows.Forms.GroupBox groupBox9;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.GroupBox groupBox10;
		private System.Windows.Forms.GroupBox groupBox11;
		private System.Windows.Forms.Label label33;
		private System.Windows.Forms.Button buttonTOK;
		private System.Windows.Forms.Button buttonTCancel;
		private System.Windows.Forms.Button buttonMOK;
		private System.Windows.Forms.Button buttonMCancel;
		private System.Windows.Forms.Button buttonBOK;
		private System.Windows.Forms.Button buttonBCancel;
		private System.Windows.Forms.Button buttonNOK;
		private System.Windows.Forms.Button buttonNCancel;
		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.CheckBox checkBoxBTick;
		private System.Windows.Forms.ComboBox comboBoxBAlign;
		private System.Windows.Forms.ComboBox comboBoxBUnits;
		private System.Windows.Forms.Label labelBAlign;
		private System.Windows.Forms.Label labelBUnits;
		private System.Windows.Forms.Label labelNColor;
		private System.Windows.Forms.ComboBox comboBoxNColor;
		private System.Windows.Forms.RadioButton radioButtonNInFront;
		private System.Windows.Forms.RadioButton radioButtonNNotDraw;
		private System.Windows.Forms.RadioButton radioButtonNBehind;
		private Velvario.Print.SoloNumericUpDown numericUpDownTSize;
		private System.Windows.Forms.ComboBox comboBoxTShow;
		private System.Windows.Forms.Label labelTTimescale;
		private System.Windows.Forms.CheckBox checkBoxTFiscal;
		private System.Windows.Forms.ComboBox comboBoxTAlign;
		private System.Windows.Forms.Label labelTLabel;
		private Velvario.Print.SoloNumericUpDown numericUpDownTCount;
		private System.Windows.Forms.Label labelTCount;
		private System.Windows.Forms.ComboBox comboBoxTUnits;
		private System.Windows.Forms.Label labelTop;
		private System.Windows.Forms.CheckBox checkBoxTScale;
		private System.Windows.Forms.Label labelTSize;
		private System.Windows.Forms.Label labelTUnits;
		private System.Windows.Forms.Label labelTAlign;
		private System.Windows.Forms.CheckBox checkBoxTTick;
		private System.Windows.Forms.Label labelTShow;
		private System.Windows.Forms.Panel panelTPreview;
		private System.Windows.Forms.Label labelTPreview;
		private Velvario.Print.SoloNumericUpDown numericUpDownMSize;
		private System.Windows.Forms.ComboBox comboBoxMShow;
		private System.Windows.Forms.Label labelMTimescale;
		private System.Windows.Forms.CheckBox checkBoxMFiscal;
		private System.Windows.Forms.ComboBox comboBoxMAlign;
		private System.Windows.Forms.Label labelMLabel;
		private Velvario.Print.SoloNumericUpDown numericUpDownMCount;
		private System.Windows.Forms.Label labelMCount;
		private System.Windows.Forms.ComboBox comboBoxMUnits;
		private System.Windows.Forms.Label labelMiddle;
		private System.Windows.Forms.CheckBox checkBoxMScale;
		private System.Windows.Forms.Label labelMSize;
		private System.Windows.Forms.Label labelMUnits;
		private System.Windows.Forms.Label labelMAlign;
		private System.Windows.Forms.CheckBox checkBoxMTick;
		private System.Windows.Forms.Label labelMShow;
		private System.Windows.Forms.Panel panelMPreview;
		private System.Windows.Forms.Label labelMPreview;
		private Velvario.Print.SoloNumericUpDown numericUpDownBSize;
		private System.Windows.Forms.ComboBox comboBoxBShow;
		private System.Windows.Forms.Label labelBTimescale;
		private System.Windows.Forms.CheckBox checkBoxBFiscal;
		private System.Windows.Forms.Label labelBLabel;
		private Velvario.Print.SoloNumericUpDown numericUpDownBCount;
		private System.Windows.Forms.Label labelBCount;
		private System.Windows.Forms.Label labelBottom;
		private System.Windows.Forms.Label labelBSize;
		private System.Windows.Forms.Panel panelBPreview;
		private System.Windows.Forms.Label labelBPreview;
		private System.Windows.Forms.Label labelBShow;
		private System.Windows.Forms.Panel panelNPreview;
		private System.Windows.Forms.Label labelNPreview;
		private System.Windows.Forms.ComboBox comboBoxNCalendar;
		private System.Windows.Forms.Label labelNCalendar;
		private System.Windows.Forms.ComboBox comboBoxNPattern;
		private System.Windows.Forms.Label labelNPattern;
		private System.Windows.Forms.Label labelDraw;
		private System.Windows.Forms.Label labelOptions;
		private PanelDB panelBPreviewHead;
		private PanelDB panelBPreviewBack;
		private PanelDB panelMPreviewBack;
		private PanelDB panelMPreviewHead;
		private PanelDB panelTPreviewBack;
		private PanelDB panelTPreviewHead;
		private PanelDB panelNPreviewBack;
		private PanelDB panelNPreviewHead;
		private System.Windows.Forms.ComboBox comboBoxMLabels;
		private System.Windows.Forms.ComboBox comboBoxBLabels;
		private System.Windows.Forms.ComboBox comboBoxTLabels;
		private System.Windows.Forms.CheckBox checkBoxBScale;

		/// <summary>
		/// English default. SetLanguage may replace it with the dictionary text before ShowError
		/// uses it.
		/// </summary>
		string ErrMsg  =  "Tier size mismatch: An upper tier has less time per tick than one of the tiers below it.\n\nTry the following:\n\n• Change the value in the tier's Units box.\n\n• Change the number of units you want displayed in the tier's Count box.";
		/// <summary>
		/// Display names used for calendars whose trimmed name matches one of these built-in names.
		/// m_ProjCal is the suffix added to the project calendar.
		/// </summary>
		string m_Cal_None = "None";
		string m_Cal_Standard = "Standard";
		string m_Cal_NightShift = "Night Shift";
		string m_Cal_24Hours = "24 Hours";
		string m_ProjCal = "Project Calendar";

		/// <summary>
		/// mTabToStart picks the first visible tab: 3 opens Bottom Tier, 4 opens Non-working time,
		/// and any other value opens Middle Tier.
		/// </summary>
		public TimescaleDialog(ViewData View, Timescale Timescale, ArrayList Calendars, int ProjectCalendar, DateTime mDate, DateTime mProjectStartDate, DateTime mProjectFinishDate, MPPDatePattern mMPPDatePattern, byte mTabToStart)
		{
			Init(View, Timescale, Calendars, ProjectCalendar, mDate, mProjectStartDate, mProjectFinishDate, mMPPDatePattern, mTabToStart);
		}
		public TimescaleDialog(ViewData View, Timescale Timescale, ArrayList Calendars, int ProjectCalendar, DateTime mDate, DateTime mProjectStartDate, DateTime mProjectFinishDate, MPPDatePattern mMPPDatePattern)
		{
			// Passing 1 falls through to the Middle Tier tab in Init.
			Init(View, Timescale, Calendars, ProjectCalendar, mDate, mProjectStartDate, mProjectFinishDate, mMPPDatePattern, 1);
		}
		
		/// <summary>
		/// InitializeComponent must run first so the controls exist. The clone must exist before
		/// any control is set, because setting a control raises its handler and that handler writes
		/// into the clone. The drawers are then bound to the clone, the label combos are refilled,
		/// and translation comes last.
		/// </summary>
		private void Init(ViewData View, Timescale Timescale, ArrayList Calendars, int ProjectCalendar, DateTime mDate, DateTime mProjectStartDate, DateTime mProjectFinishDate, MPPDatePattern mMPPDatePattern, byte mTabToStart)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// An exception from assigning the font is swallowed, so the dialog still opens with
			// the designer font.
			try
			{
				comboBoxNCalendar.Font = new Font("Arial", 8.25F);
			}
			catch{}

			mProjectStart = mProjectStartDate;
			mProjectFinish = mProjectFinishDate;
			// Set before the units combos, whose handlers realign the preview on this date.
			Date = mDate;
			mDatePattern = mMPPDatePattern;
			mCalendars = Calendars;

			mTimescale = Timescale;
			mTimescaleClone = (Timescale)mTimescale.Clone();

			string sName;
			int i;
			// The combo index equals the position in ColorItems. comboBoxNColor_DrawItem and
			// mTimescaleClone.Color both rely on this.
			for(i = 0; i < ColorItems.Length; i++)
			{
				comboBoxNColor.Items.Add(ColorItems[i].ColorName);
			}

			int CalSelIndx = 0;
			int AIndx = 0;
			// AIndx counts only named calendars, so it matches the combo position. Example: for
			// [A, unnamed, C] where C.UniqueID equals mTimescale.Calendar, the combo holds A and C
			// and CalSelIndx becomes 1.
			foreach(MPXCalendar item in mCalendars)
			{
				if(item.Name != null)
				{ 
					sName = item.Name.Trim();
					if(sName == "None")
						sName = m_Cal_None;
					else if(sName == "Standard")
						sName = m_Cal_Standard;
					else if(sName == "Night Shift")
						sName = m_Cal_NightShift;
					else if(sName == "24 Hours")
						sName = m_Cal_24Hours;
					// Example: a calendar named "Standard" whose UniqueID equals ProjectCalendar
					// is listed as "Standard (Project Calendar)".
					comboBoxNCalendar.Items.Add(sName+((item.UniqueID == ProjectCalendar) ? " ("+m_ProjCal+")" : ""));
					if(item.UniqueID == mTimescale.Calendar)
						CalSelIndx = AIndx;
					AIndx++;
				}
			}
			// If no calendar matches mTimescale.Calendar, the first entry is selected. The
			// selection raises comboBoxNCalendar_SelectedIndexChanged, which writes both
			// CalendarIndex and Calendar into the clone.
			comboBoxNCalendar.SelectedIndex = CalSelIndx;
			// The clone holds the colour in this combo's numbering (Clone maps an RGB colour to it).
			comboBoxNColor.SelectedIndex = mTimescaleClone.Color;
			// The pattern value is also the hatch index that comboBoxNPattern_DrawItem draws for
			// each item.
			comboBoxNPattern.SelectedIndex = mTimescale.Pattern;
			// Draw values map 0 to Behind, 1 to In front and 2 to Do not draw. Any other value
			// leaves all three radio buttons unchecked.
			switch(mTimescale.Draw)
			{
				case 0:
					radioButtonNBehind.Checked = true;
					break;
				case 1:
					radioButtonNInFront.Checked = true;
					break;
				case 2:
					radioButtonNNotDraw.Checked = true;
					break;
			}
			// The combo order is the reverse of the UnitsTypes numbering: index = 8 - units. So
			// Years (index 0) is units 8 and Minutes (index 8) is units 0. This assignment runs
			// comboBoxBUnits_SelectedIndexChanged. activeHPanel is still null at this point, so
			// that handler validates and refills the labels but does not realign the preview.
			comboBoxBUnits.SelectedIndex = 8 - (int)mTimescale.BottomTier.Units;
			numericUpDownBCount.Value = mTimescale.BottomTier.Count;
			// All three tabs show one shared Size. Each of these assignments may run
			// numericUpDownSize_ValueChanged, which keeps the three boxes equal.
			numericUpDownBSize.Value = mTimescale.Size;
			checkBoxBFiscal.Checked = mTimescale.BottomTier.UseFiscalYear;
			checkBoxBScale.Checked = mTimescale.ScaleSeparator;
			checkBoxBTick.Checked = mTimescale.BottomTier.TickLines;
			comboBoxBAlign.SelectedIndex = mTimescale.BottomTier.Align;
			
			comboBoxMUnits.SelectedIndex = 8 - (int)mTimescale.MiddleTier.Units;
			numericUpDownMCount.Value = mTimescale.MiddleTier.Count;
			numericUpDownMSize.Value = mTimescale.Size;
			checkBoxMFiscal.Checked = mTimescale.MiddleTier.UseFiscalYear;
			checkBoxMScale.Checked = mTimescale.ScaleSeparator;
			checkBoxMTick.Checked = mTimescale.MiddleTier.TickLines;
			comboBoxMAlign.SelectedIndex = mTimescale.MiddleTier.Align;

			// The Show combos are disabled in the designer and fixed at index 1, the two-tier
			// entry.
			comboBoxTShow.SelectedIndex = comboBoxMShow.SelectedIndex = comboBoxBShow.SelectedIndex = 1;
			
			// The Top Tier tab is taken off the control. Its controls stay alive, and SetLanguage
			// still sets their text.
			tabControl.TabPages.Remove(tabPageTopTier);
			if(mTabToStart == 3) 
				tabControl.SelectedTab = tabPageBottomTier;
			else if(mTabToStart == 4)
				tabControl.SelectedTab = tabPageNonWorking;
			else
                tabControl.SelectedTab = tabPageMiddleTier;
		

			PanelDB panelHead0 = panelBPreviewHead;
			PanelDB panelHead1 = panelMPreviewHead;
			PanelDB panelHead2 = panelTPreviewHead;
			PanelDB panelHead3 = panelNPreviewHead;
			// One DrawHeader serves all four head panels. Because it is shared, a SetDate through
			// activeHPanel.mDraw moves the head preview on every tab.
			DrawHeader HeadDraw = new DrawHeader(View, mTimescaleClone, Date, mProjectStart, mProjectFinish, mDatePattern, panelBPreviewHead, -1);
			DrawHeadBack back = HeadDraw;
			panelHead3.mDraw = HeadDraw; 
			panelHead0.mDraw = panelHead1.mDraw = panelHead2.mDraw = back;
			
			PanelDB panelBack0 = panelBPreviewBack;
			PanelDB panelBack1 = panelMPreviewBack;
			PanelDB panelBack2 = panelTPreviewBack;
			PanelDB panelBack3 = panelNPreviewBack;
			// Likewise, one DrawBackground serves all four background panels, so a SetDate on one
			// moves them all.
			DrawBackground BackgroundDraw = new DrawBackground(View, mTimescaleClone, Date, mProjectStart, mProjectFinish, mDatePattern, panelBPreviewBack, -1);
			DrawHeadBack back2 = BackgroundDraw;
			panelBack3.mDraw = BackgroundDraw;
			panelBack0.mDraw = panelBack1.mDraw = panelBack2.mDraw = back2;
			
			// Only the non-working tab's background preview has DrawNW set.
			panelBPreviewBack.DrawNW = panelMPreviewBack.DrawNW = panelTPreviewBack.DrawNW = false;
			panelNPreviewBack.DrawNW = true;

			activeHPanel = panelMPreviewHead;
			activeBPanel = panelMPreviewBack;

			
			// The units assignments above may already have filled these combos with the default
			// labels from GetTimescaleDefaultID. This pass reselects the tier's stored Label, and
			// that selection writes the Label back into the clone through the labels handler. If
			// no sample carries that ID, nothing is selected and the clone keeps whatever Label it
			// already holds.
			FillCombo(comboBoxMLabels, mTimescale.MiddleTier.Units, mTimescale.MiddleTier.Label);
			FillCombo(comboBoxBLabels, mTimescale.BottomTier.Units, mTimescale.BottomTier.Label);
		
			// Passing false means translation happens only when Global.Language is not "En".
			SetLanguage(false);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.checkBoxBTick = new System.Windows.Forms.CheckBox();
			this.comboBoxBAlign = new System.Windows.Forms.ComboBox();
			this.comboBoxBUnits = new System.Windows.Forms.ComboBox();
			this.labelBAlign = new System.Windows.Forms.Label();
			this.labelBUnits = new System.Windows.Forms.Label();
			this.labelNColor = new System.Windows.Forms.Label();
			this.comboBoxNColor = new System.Windows.Forms.ComboBox();
			this.radioButtonNInFront = new System.Windows.Forms.RadioButton();
			this.radioButtonNNotDraw = new System.Windows.Forms.RadioButton();
			this.radioButtonNBehind = new System.Windows.Forms.RadioButton();
			this.tabControl = new System.Windows.Forms.TabControl();
			this.tabPageTopTier = new System.Windows.Forms.TabPage();
			this.comboBoxTLabels = new System.Windows.Forms.ComboBox();
			this.labelTPreview = new System.Windows.Forms.Label();
			this.labelTTimescale = new System.Windows.Forms.Label();
			this.labelTop = new System.Windows.Forms.Label();
			this.numericUpDownTSize = new Velvario.Print.SoloNumericUpDown();
			this.comboBoxTShow = new System.Windows.Forms.ComboBox();
			this.groupBox10 = new System.Windows.Forms.GroupBox();
			this.checkBoxTFiscal = new System.Windows.Forms.CheckBox();
			this.comboBoxTAlign = new System.Windows.Forms.ComboBox();
			this.labelTLabel = new System.Windows.Forms.Label();
			this.numericUpDownTCount = new Velvario.Print.SoloNumericUpDown();
			this.labelTCount = new System.Windows.Forms.Label();
			this.comboBoxTUnits = new System.Windows.Forms.ComboBox();
			this.groupBox11 = new System.Windows.Forms.GroupBox();
			this.checkBoxTScale = new System.Windows.Forms.CheckBox();
			this.labelTSize = new System.Windows.Forms.Label();
			this.label33 = new System.Windows.Forms.Label();
			this.labelTUnits = new System.Windows.Forms.Label();
			this.labelTAlign = new System.Windows.Forms.Label();
			this.checkBoxTTick = new System.Windows.Forms.CheckBox();
			this.labelTShow = new System.Windows.Forms.Label();
			this.buttonTOK = new System.Windows.Forms.Button();
			this.buttonTCancel = new System.Windows.Forms.Button();
			this.panelTPreview = new System.Windows.Forms.Panel();
			this.panelTPreviewBack = new PanelDB();
			this.panelTPreviewHead = new PanelDB();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.tabPageMiddleTier = new System.Windows.Forms.TabPage();
			this.comboBoxMLabels = new System.Windows.Forms.ComboBox();
			this.labelMPreview = new System.Windows.Forms.Label();
			this.labelMLabel = new System.Windows.Forms.Label();
			this.labelMTimescale = new System.Windows.Forms.Label();
			this.labelMiddle = new System.Windows.Forms.Label();
			this.groupBox9 = new System.Windows.Forms.GroupBox();
			this.numericUpDownMSize = new Velvario.Print.SoloNumericUpDown();
			this.comboBoxMShow = new System.Windows.Forms.ComboBox();
			this.groupBox8 = new System.Windows.Forms.GroupBox();
			this.checkBoxMFiscal = new System.Windows.Forms.CheckBox();
			this.comboBoxMAlign = new System.Windows.Forms.ComboBox();
			this.numericUpDownMCount = new Velvario.Print.SoloNumericUpDown();
			this.labelMCount = new System.Windows.Forms.Label();
			this.comboBoxMUnits = new System.Windows.Forms.ComboBox();
			this.checkBoxMScale = new System.Windows.Forms.CheckBox();
			this.labelMSize = new System.Windows.Forms.Label();
			this.label24 = new System.Windows.Forms.Label();
			this.labelMUnits = new System.Windows.Forms.Label();
			this.labelMAlign = new System.Windows.Forms.Label();
			this.checkBoxMTick = new System.Windows.Forms.CheckBox();
			this.labelMShow = new System.Windows.Forms.Label();
			this.buttonMOK = new System.Windows.Forms.Button();
			this.buttonMCancel = new System.Windows.Forms.Button();
			this.panelMPreview = new System.Windows.Forms.Panel();
			this.panelMPreviewBack = new PanelDB();
			this.panelMPreviewHead = new PanelDB();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.tabPageBottomTier = new System.Windows.Forms.TabPage();
			this.comboBoxBLabels = new System.Windows.Forms.ComboBox();
			this.labelBTimescale = new System.Windows.Forms.Label();
			this.labelBPreview = new System.Windows.Forms.Label();
			this.labelBLabel = new System.Windows.Forms.Label();
			this.labelBottom = new System.Windows.Forms.Label();
			this.numericUpDownBSize = new Velvario.Print.SoloNumericUpDown();
			this.comboBoxBShow = new System.Windows.Forms.ComboBox();
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.checkBoxBFiscal = new System.Windows.Forms.CheckBox();
			this.numericUpDownBCount = new Velvario.Print.SoloNumericUpDown();
			this.labelBCount = new System.Windows.Forms.Label();
			this.groupBox7 = new System.Windows.Forms.GroupBox();
			this.checkBoxBScale = new System.Windows.Forms.CheckBox();
			this.labelBSize = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.buttonBOK = new System.Windows.Forms.Button();
			this.buttonBCancel = new System.Windows.Forms.Button();
			this.panelBPreview = new System.Windows.Forms.Panel();
			this.panelBPreviewBack = new PanelDB();
			this.panelBPreviewHead = new PanelDB();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.labelBShow = new System.Windows.Forms.Label();
			this.tabPageNonWorking = new System.Windows.Forms.TabPage();
			this.labelNPreview = new System.Windows.Forms.Label();
			this.labelDraw = new System.Windows.Forms.Label();
			this.labelOptions = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.buttonNOK = new System.Windows.Forms.Button();
			this.buttonNCancel = new System.Windows.Forms.Button();
			this.panelNPreview = new System.Windows.Forms.Panel();
			this.panelNPreviewBack = new PanelDB();
			this.panelNPreviewHead = new PanelDB();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.comboBoxNCalendar = new System.Windows.Forms.ComboBox();
			this.labelNCalendar = new System.Windows.Forms.Label();
			this.comboBoxNPattern = new System.Windows.Forms.ComboBox();
			this.labelNPattern = new System.Windows.Forms.Label();
			this.tabControl.SuspendLayout();
			this.tabPageTopTier.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownTSize)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownTCount)).BeginInit();
			this.panelTPreview.SuspendLayout();
			this.tabPageMiddleTier.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMSize)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMCount)).BeginInit();
			this.panelMPreview.SuspendLayout();
			this.tabPageBottomTier.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownBSize)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownBCount)).BeginInit();
			this.panelBPreview.SuspendLayout();
			this.tabPageNonWorking.SuspendLayout();
			this.panelNPreview.SuspendLayout();
			this.SuspendLayout();
			// 
			// checkBoxBTick
			// 
			this.checkBoxBTick.Location = new System.Drawing.Point(344, 56);
			this.checkBoxBTick.Name = "checkBoxBTick";
			this.checkBoxBTick.Size = new System.Drawing.Size(200, 21);
			this.checkBoxBTick.TabIndex = 5;
			this.checkBoxBTick.Text = "Tick lines";
			this.checkBoxBTick.CheckedChanged += new System.EventHandler(this.checkBoxBTick_CheckedChanged);
			// 
			// comboBoxBAlign
			// 
			this.comboBoxBAlign.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxBAlign.Items.AddRange(new object[] {
																"Left",
																"Center",
																"Right"});
			this.comboBoxBAlign.Location = new System.Drawing.Point(256, 56);
			this.comboBoxBAlign.Name = "comboBoxBAlign";
			this.comboBoxBAlign.Size = new System.Drawing.Size(72, 21);
			this.comboBoxBAlign.TabIndex = 4;
			this.comboBoxBAlign.SelectedIndexChanged += new System.EventHandler(this.comboBoxBAlign_SelectedIndexChanged);
			// 
			// comboBoxBUnits
			// 
			this.comboBoxBUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxBUnits.Items.AddRange(new object[] {
																"Years",
																"Half Years",
																"Quarters",
																"Months",
																"Thirds of Months",
																"Weeks",
																"Days",
																"Hours",
																"Minutes"});
			this.comboBoxBUnits.Location = new System.Drawing.Point(64, 32);
			this.comboBoxBUnits.MaxDropDownItems = 9;
			this.comboBoxBUnits.Name = "comboBoxBUnits";
			this.comboBoxBUnits.Size = new System.Drawing.Size(104, 21);
			this.comboBoxBUnits.TabIndex = 0;
			this.comboBoxBUnits.SelectedIndexChanged += new System.EventHandler(this.comboBoxBUnits_SelectedIndexChanged);
			// 
			// labelBAlign
			// 
			this.labelBAlign.Location = new System.Drawing.Point(176, 56);
			this.labelBAlign.Name = "labelBAlign";
			this.labelBAlign.Size = new System.Drawing.Size(80, 21);
			this.labelBAlign.TabIndex = 2;
			this.labelBAlign.Text = "Align :";
			this.labelBAlign.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelBUnits
			// 
			this.labelBUnits.Location = new System.Drawing.Point(8, 32);
			this.labelBUnits.Name = "labelBUnits";
			this.labelBUnits.Size = new System.Drawing.Size(80, 21);
			this.labelBUnits.TabIndex = 0;
			this.labelBUnits.Text = "Units :";
			this.labelBUnits.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelNColor
			// 
			this.labelNColor.Location = new System.Drawing.Point(288, 32);
			this.labelNColor.Name = "labelNColor";
			this.labelNColor.Size = new System.Drawing.Size(88, 21);
			this.labelNColor.TabIndex = 5;
			this.labelNColor.Text = "Color :";
			this.labelNColor.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// comboBoxNColor
			// 
			this.comboBoxNColor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.comboBoxNColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxNColor.ItemHeight = 16;
			this.comboBoxNColor.Location = new System.Drawing.Point(360, 32);
			this.comboBoxNColor.MaxDropDownItems = 17;
			this.comboBoxNColor.Name = "comboBoxNColor";
			this.comboBoxNColor.Size = new System.Drawing.Size(200, 22);
			this.comboBoxNColor.TabIndex = 3;
			this.comboBoxNColor.SelectedIndexChanged += new System.EventHandler(this.comboBoxNColor_SelectedIndexChanged);
			this.comboBoxNColor.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.comboBoxNColor_DrawItem);
			// 
			// radioButtonNInFront
			// 
			this.radioButtonNInFront.Location = new System.Drawing.Point(88, 52);
			this.radioButtonNInFront.Name = "radioButtonNInFront";
			this.radioButtonNInFront.Size = new System.Drawing.Size(184, 20);
			this.radioButtonNInFront.TabIndex = 1;
			this.radioButtonNInFront.Text = "In front of task bars";
			this.radioButtonNInFront.CheckedChanged += new System.EventHandler(this.radioButtonNInFront_CheckedChanged);
			// 
			// radioButtonNNotDraw
			// 
			this.radioButtonNNotDraw.Location = new System.Drawing.Point(88, 72);
			this.radioButtonNNotDraw.Name = "radioButtonNNotDraw";
			this.radioButtonNNotDraw.Size = new System.Drawing.Size(184, 20);
			this.radioButtonNNotDraw.TabIndex = 2;
			this.radioButtonNNotDraw.Text = "Do not draw";
			this.radioButtonNNotDraw.CheckedChanged += new System.EventHandler(this.radioButtonNNotDraw_CheckedChanged);
			// 
			// radioButtonNBehind
			// 
			this.radioButtonNBehind.Location = new System.Drawing.Point(88, 32);
			this.radioButtonNBehind.Name = "radioButtonNBehind";
			this.radioButtonNBehind.Size = new System.Drawing.Size(184, 20);
			this.radioButtonNBehind.TabIndex = 0;
			this.radioButtonNBehind.Text = "Behind task bars";
			this.radioButtonNBehind.CheckedChanged += new System.EventHandler(this.radioButtonNBehind_CheckedChanged);
			// 
			// tabControl
			// 
			this.tabControl.Controls.Add(this.tabPageTopTier);
			this.tabControl.Controls.Add(this.tabPageMiddleTier);
			this.tabControl.Controls.Add(this.tabPageBottomTier);
			this.tabControl.Controls.Add(this.tabPageNonWorking);
			this.tabControl.Location = new System.Drawing.Point(4, 4);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(596, 324);
			this.tabControl.TabIndex = 0;
			this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
			// 
			// tabPageTopTier
			// 
			this.tabPageTopTier.Controls.Add(this.comboBoxTLabels);
			this.tabPageTopTier.Controls.Add(this.labelTPreview);
			this.tabPageTopTier.Controls.Add(this.labelTTimescale);
			this.tabPageTopTier.Controls.Add(this.labelTop);
			this.tabPageTopTier.Controls.Add(this.numericUpDownTSize);
			this.tabPageTopTier.Controls.Add(this.comboBoxTShow);
			this.tabPageTopTier.Controls.Add(this.groupBox10);
			this.tabPageTopTier.Controls.Add(this.checkBoxTFiscal);
			this.tabPageTopTier.Controls.Add(this.comboBoxTAlign);
			this.tabPageTopTier.Controls.Add(this.labelTLabel);
			this.tabPageTopTier.Controls.Add(this.numericUpDownTCount);
			this.tabPageTopTier.Controls.Add(this.labelTCount);
			this.tabPageTopTier.Controls.Add(this.comboBoxTUnits);
			this.tabPageTopTier.Controls.Add(this.groupBox11);
			this.tabPageTopTier.Controls.Add(this.checkBoxTScale);
			this.tabPageTopTier.Controls.Add(this.labelTSize);
			this.tabPageTopTier.Controls.Add(this.label33);
			this.tabPageTopTier.Controls.Add(this.labelTUnits);
			this.tabPageTopTier.Controls.Add(this.labelTAlign);
			this.tabPageTopTier.Controls.Add(this.checkBoxTTick);
			this.tabPageTopTier.Controls.Add(this.labelTShow);
			this.tabPageTopTier.Controls.Add(this.buttonTOK);
			this.tabPageTopTier.Controls.Add(this.buttonTCancel);
			this.tabPageTopTier.Controls.Add(this.panelTPreview);
			this.tabPageTopTier.Controls.Add(this.groupBox5);
			this.tabPageTopTier.Location = new System.Drawing.Point(4, 22);
			this.tabPageTopTier.Name = "tabPageTopTier";
			this.tabPageTopTier.Size = new System.Drawing.Size(588, 298);
			this.tabPageTopTier.TabIndex = 0;
			this.tabPageTopTier.Text = "Top Tier";
			// 
			// comboBoxTLabels
			// 
			this.comboBoxTLabels.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxTLabels.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.comboBoxTLabels.Location = new System.Drawing.Point(256, 32);
			this.comboBoxTLabels.Name = "comboBoxTLabels";
			this.comboBoxTLabels.Size = new System.Drawing.Size(168, 21);
			this.comboBoxTLabels.TabIndex = 64;
			this.comboBoxTLabels.SelectedIndexChanged += new System.EventHandler(this.comboBoxTLabels_SelectedIndexChanged);
			// 
			// labelTPreview
			// 
			this.labelTPreview.Location = new System.Drawing.Point(8, 128);
			this.labelTPreview.Name = "labelTPreview";
			this.labelTPreview.Size = new System.Drawing.Size(100, 20);
			this.labelTPreview.TabIndex = 22;
			this.labelTPreview.Text = "Preview";
			this.labelTPreview.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelTTimescale
			// 
			this.labelTTimescale.Location = new System.Drawing.Point(8, 80);
			this.labelTTimescale.Name = "labelTTimescale";
			this.labelTTimescale.Size = new System.Drawing.Size(176, 20);
			this.labelTTimescale.TabIndex = 61;
			this.labelTTimescale.Text = "Timescale options";
			this.labelTTimescale.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelTop
			// 
			this.labelTop.Location = new System.Drawing.Point(8, 8);
			this.labelTop.Name = "labelTop";
			this.labelTop.Size = new System.Drawing.Size(224, 20);
			this.labelTop.TabIndex = 54;
			this.labelTop.Text = "Top tier formating";
			this.labelTop.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// numericUpDownTSize
			// 
			this.numericUpDownTSize.Increment = new System.Decimal(new int[] {
																				 5,
																				 0,
																				 0,
																				 0});
			this.numericUpDownTSize.Location = new System.Drawing.Point(344, 104);
			this.numericUpDownTSize.Maximum = new System.Decimal(new int[] {
																			   1000,
																			   0,
																			   0,
																			   0});
			this.numericUpDownTSize.Minimum = new System.Decimal(new int[] {
																			   25,
																			   0,
																			   0,
																			   0});
			this.numericUpDownTSize.Name = "numericUpDownTSize";
			this.numericUpDownTSize.Size = new System.Drawing.Size(42, 20);
			this.numericUpDownTSize.TabIndex = 7;
			this.numericUpDownTSize.Value = new System.Decimal(new int[] {
																			 100,
																			 0,
																			 0,
																			 0});
			this.numericUpDownTSize.ValueChanged += new System.EventHandler(this.numericUpDownSize_ValueChanged);
			// 
			// comboBoxTShow
			// 
			this.comboBoxTShow.BackColor = System.Drawing.Color.White;
			this.comboBoxTShow.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxTShow.Enabled = false;
			this.comboBoxTShow.Items.AddRange(new object[] {
															   "One tier (Middle)",
															   "Two tiers (Middle, Bottom)",
															   "Three tiers (Top, Middle, Bottom)"});
			this.comboBoxTShow.Location = new System.Drawing.Point(72, 104);
			this.comboBoxTShow.Name = "comboBoxTShow";
			this.comboBoxTShow.Size = new System.Drawing.Size(192, 21);
			this.comboBoxTShow.TabIndex = 6;
			// 
			// groupBox10
			// 
			this.groupBox10.Location = new System.Drawing.Point(112, 88);
			this.groupBox10.Name = "groupBox10";
			this.groupBox10.Size = new System.Drawing.Size(456, 3);
			this.groupBox10.TabIndex = 62;
			this.groupBox10.TabStop = false;
			// 
			// checkBoxTFiscal
			// 
			this.checkBoxTFiscal.Location = new System.Drawing.Point(432, 32);
			this.checkBoxTFiscal.Name = "checkBoxTFiscal";
			this.checkBoxTFiscal.Size = new System.Drawing.Size(152, 21);
			this.checkBoxTFiscal.TabIndex = 2;
			this.checkBoxTFiscal.Text = "Use fiscal year";
			this.checkBoxTFiscal.CheckedChanged += new System.EventHandler(this.checkBoxTFiscal_CheckedChanged);
			// 
			// comboBoxTAlign
			// 
			this.comboBoxTAlign.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxTAlign.Items.AddRange(new object[] {
																"Left",
																"Center",
																"Right"});
			this.comboBoxTAlign.Location = new System.Drawing.Point(256, 56);
			this.comboBoxTAlign.Name = "comboBoxTAlign";
			this.comboBoxTAlign.Size = new System.Drawing.Size(72, 21);
			this.comboBoxTAlign.TabIndex = 4;
			this.comboBoxTAlign.SelectedIndexChanged += new System.EventHandler(this.comboBoxTAlign_SelectedIndexChanged);
			// 
			// labelTLabel
			// 
			this.labelTLabel.Location = new System.Drawing.Point(176, 32);
			this.labelTLabel.Name = "labelTLabel";
			this.labelTLabel.Size = new System.Drawing.Size(80, 20);
			this.labelTLabel.TabIndex = 58;
			this.labelTLabel.Text = "Label:";
			this.labelTLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// numericUpDownTCount
			// 
			this.numericUpDownTCount.Location = new System.Drawing.Point(64, 56);
			this.numericUpDownTCount.Maximum = new System.Decimal(new int[] {
																				50,
																				0,
																				0,
																				0});
			this.numericUpDownTCount.Minimum = new System.Decimal(new int[] {
																				1,
																				0,
																				0,
																				0});
			this.numericUpDownTCount.Name = "numericUpDownTCount";
			this.numericUpDownTCount.Size = new System.Drawing.Size(48, 20);
			this.numericUpDownTCount.TabIndex = 3;
			this.numericUpDownTCount.Value = new System.Decimal(new int[] {
																			  1,
																			  0,
																			  0,
																			  0});
			this.numericUpDownTCount.ValueChanged += new System.EventHandler(this.numericUpDownTCount_ValueChanged);
			// 
			// labelTCount
			// 
			this.labelTCount.Location = new System.Drawing.Point(8, 56);
			this.labelTCount.Name = "labelTCount";
			this.labelTCount.Size = new System.Drawing.Size(80, 21);
			this.labelTCount.TabIndex = 56;
			this.labelTCount.Text = "Count :";
			this.labelTCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// comboBoxTUnits
			// 
			this.comboBoxTUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxTUnits.Items.AddRange(new object[] {
																"Years",
																"Half Years",
																"Quarters",
																"Months",
																"Thirds of Months",
																"Weeks",
																"Days",
																"Hours",
																"Minutes"});
			this.comboBoxTUnits.Location = new System.Drawing.Point(64, 32);
			this.comboBoxTUnits.MaxDropDownItems = 9;
			this.comboBoxTUnits.Name = "comboBoxTUnits";
			this.comboBoxTUnits.Size = new System.Drawing.Size(104, 21);
			this.comboBoxTUnits.TabIndex = 0;
			this.comboBoxTUnits.SelectedIndexChanged += new System.EventHandler(this.comboBoxTUnits_SelectedIndexChanged);
			// 
			// groupBox11
			// 
			this.groupBox11.Location = new System.Drawing.Point(128, 16);
			this.groupBox11.Name = "groupBox11";
			this.groupBox11.Size = new System.Drawing.Size(440, 3);
			this.groupBox11.TabIndex = 55;
			this.groupBox11.TabStop = false;
			// 
			// checkBoxTScale
			// 
			this.checkBoxTScale.Location = new System.Drawing.Point(400, 104);
			this.checkBoxTScale.Name = "checkBoxTScale";
			this.checkBoxTScale.Size = new System.Drawing.Size(176, 21);
			this.checkBoxTScale.TabIndex = 8;
			this.checkBoxTScale.Text = "Scale separator";
			this.checkBoxTScale.CheckedChanged += new System.EventHandler(this.checkBoxScale_CheckedChanged);
			// 
			// labelTSize
			// 
			this.labelTSize.Location = new System.Drawing.Point(272, 104);
			this.labelTSize.Name = "labelTSize";
			this.labelTSize.Size = new System.Drawing.Size(72, 21);
			this.labelTSize.TabIndex = 5;
			this.labelTSize.Text = "Size :";
			this.labelTSize.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label33
			// 
			this.label33.Location = new System.Drawing.Point(384, 104);
			this.label33.Name = "label33";
			this.label33.Size = new System.Drawing.Size(16, 21);
			this.label33.TabIndex = 52;
			this.label33.Text = "%";
			this.label33.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelTUnits
			// 
			this.labelTUnits.Location = new System.Drawing.Point(8, 32);
			this.labelTUnits.Name = "labelTUnits";
			this.labelTUnits.Size = new System.Drawing.Size(80, 21);
			this.labelTUnits.TabIndex = 44;
			this.labelTUnits.Text = "Units :";
			this.labelTUnits.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelTAlign
			// 
			this.labelTAlign.Location = new System.Drawing.Point(176, 56);
			this.labelTAlign.Name = "labelTAlign";
			this.labelTAlign.Size = new System.Drawing.Size(80, 21);
			this.labelTAlign.TabIndex = 45;
			this.labelTAlign.Text = "Align :";
			this.labelTAlign.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// checkBoxTTick
			// 
			this.checkBoxTTick.Location = new System.Drawing.Point(344, 56);
			this.checkBoxTTick.Name = "checkBoxTTick";
			this.checkBoxTTick.Size = new System.Drawing.Size(192, 21);
			this.checkBoxTTick.TabIndex = 5;
			this.checkBoxTTick.Text = "Tick lines";
			this.checkBoxTTick.CheckedChanged += new System.EventHandler(this.checkBoxTTick_CheckedChanged);
			// 
			// labelTShow
			// 
			this.labelTShow.Location = new System.Drawing.Point(8, 104);
			this.labelTShow.Name = "labelTShow";
			this.labelTShow.Size = new System.Drawing.Size(64, 21);
			this.labelTShow.TabIndex = 49;
			this.labelTShow.Text = "Show:";
			this.labelTShow.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// buttonTOK
			// 
			this.buttonTOK.BackColor = System.Drawing.SystemColors.Control;
			this.buttonTOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonTOK.Location = new System.Drawing.Point(376, 256);
			this.buttonTOK.Name = "buttonTOK";
			this.buttonTOK.Size = new System.Drawing.Size(75, 20);
			this.buttonTOK.TabIndex = 9;
			this.buttonTOK.Text = "OK";
			this.buttonTOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonTCancel
			// 
			this.buttonTCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonTCancel.Location = new System.Drawing.Point(460, 256);
			this.buttonTCancel.Name = "buttonTCancel";
			this.buttonTCancel.Size = new System.Drawing.Size(75, 20);
			this.buttonTCancel.TabIndex = 10;
			this.buttonTCancel.Text = "Cancel";
			// 
			// panelTPreview
			// 
			this.panelTPreview.BackColor = System.Drawing.Color.White;
			this.panelTPreview.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panelTPreview.Controls.Add(this.panelTPreviewBack);
			this.panelTPreview.Controls.Add(this.panelTPreviewHead);
			this.panelTPreview.Location = new System.Drawing.Point(24, 152);
			this.panelTPreview.Name = "panelTPreview";
			this.panelTPreview.Size = new System.Drawing.Size(544, 96);
			this.panelTPreview.TabIndex = 24;
			// 
			// panelTPreviewBack
			// 
			this.panelTPreviewBack.Location = new System.Drawing.Point(0, 34);
			this.panelTPreviewBack.Name = "panelTPreviewBack";
			this.panelTPreviewBack.Size = new System.Drawing.Size(544, 58);
			this.panelTPreviewBack.TabIndex = 1;
			// 
			// panelTPreviewHead
			// 
			this.panelTPreviewHead.Location = new System.Drawing.Point(0, 0);
			this.panelTPreviewHead.Name = "panelTPreviewHead";
			this.panelTPreviewHead.Size = new System.Drawing.Size(544, 34);
			this.panelTPreviewHead.TabIndex = 0;
			// 
			// groupBox5
			// 
			this.groupBox5.Location = new System.Drawing.Point(72, 136);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(496, 3);
			this.groupBox5.TabIndex = 23;
			this.groupBox5.TabStop = false;
			// 
			// tabPageMiddleTier
			// 
			this.tabPageMiddleTier.Controls.Add(this.comboBoxMLabels);
			this.tabPageMiddleTier.Controls.Add(this.labelMPreview);
			this.tabPageMiddleTier.Controls.Add(this.labelMLabel);
			this.tabPageMiddleTier.Controls.Add(this.labelMTimescale);
			this.tabPageMiddleTier.Controls.Add(this.labelMiddle);
			this.tabPageMiddleTier.Controls.Add(this.groupBox9);
			this.tabPageMiddleTier.Controls.Add(this.numericUpDownMSize);
			this.tabPageMiddleTier.Controls.Add(this.comboBoxMShow);
			this.tabPageMiddleTier.Controls.Add(this.groupBox8);
			this.tabPageMiddleTier.Controls.Add(this.checkBoxMFiscal);
			this.tabPageMiddleTier.Controls.Add(this.comboBoxMAlign);
			this.tabPageMiddleTier.Controls.Add(this.numericUpDownMCount);
			this.tabPageMiddleTier.Controls.Add(this.labelMCount);
			this.tabPageMiddleTier.Controls.Add(this.comboBoxMUnits);
			this.tabPageMiddleTier.Controls.Add(this.checkBoxMScale);
			this.tabPageMiddleTier.Controls.Add(this.labelMSize);
			this.tabPageMiddleTier.Controls.Add(this.label24);
			this.tabPageMiddleTier.Controls.Add(this.labelMUnits);
			this.tabPageMiddleTier.Controls.Add(this.labelMAlign);
			this.tabPageMiddleTier.Controls.Add(this.checkBoxMTick);
			this.tabPageMiddleTier.Controls.Add(this.labelMShow);
			this.tabPageMiddleTier.Controls.Add(this.buttonMOK);
			this.tabPageMiddleTier.Controls.Add(this.buttonMCancel);
			this.tabPageMiddleTier.Controls.Add(this.panelMPreview);
			this.tabPageMiddleTier.Controls.Add(this.groupBox4);
			this.tabPageMiddleTier.Location = new System.Drawing.Point(4, 22);
			this.tabPageMiddleTier.Name = "tabPageMiddleTier";
			this.tabPageMiddleTier.Size = new System.Drawing.Size(588, 298);
			this.tabPageMiddleTier.TabIndex = 1;
			this.tabPageMiddleTier.Text = "Middle Tier";
			// 
			// comboBoxMLabels
			// 
			this.comboBoxMLabels.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxMLabels.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.comboBoxMLabels.Location = new System.Drawing.Point(256, 32);
			this.comboBoxMLabels.Name = "comboBoxMLabels";
			this.comboBoxMLabels.Size = new System.Drawing.Size(168, 21);
			this.comboBoxMLabels.TabIndex = 63;
			this.comboBoxMLabels.SelectedIndexChanged += new System.EventHandler(this.comboBoxMLabels_SelectedIndexChanged);
			// 
			// labelMPreview
			// 
			this.labelMPreview.Location = new System.Drawing.Point(8, 128);
			this.labelMPreview.Name = "labelMPreview";
			this.labelMPreview.Size = new System.Drawing.Size(100, 20);
			this.labelMPreview.TabIndex = 22;
			this.labelMPreview.Text = "Preview";
			this.labelMPreview.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelMLabel
			// 
			this.labelMLabel.Location = new System.Drawing.Point(176, 32);
			this.labelMLabel.Name = "labelMLabel";
			this.labelMLabel.Size = new System.Drawing.Size(80, 20);
			this.labelMLabel.TabIndex = 58;
			this.labelMLabel.Text = "Label:";
			this.labelMLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelMTimescale
			// 
			this.labelMTimescale.Location = new System.Drawing.Point(8, 80);
			this.labelMTimescale.Name = "labelMTimescale";
			this.labelMTimescale.Size = new System.Drawing.Size(176, 20);
			this.labelMTimescale.TabIndex = 61;
			this.labelMTimescale.Text = "Timescale options";
			this.labelMTimescale.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelMiddle
			// 
			this.labelMiddle.Location = new System.Drawing.Point(8, 8);
			this.labelMiddle.Name = "labelMiddle";
			this.labelMiddle.Size = new System.Drawing.Size(224, 20);
			this.labelMiddle.TabIndex = 54;
			this.labelMiddle.Text = "Middle tier formating";
			this.labelMiddle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// groupBox9
			// 
			this.groupBox9.Location = new System.Drawing.Point(128, 16);
			this.groupBox9.Name = "groupBox9";
			this.groupBox9.Size = new System.Drawing.Size(440, 3);
			this.groupBox9.TabIndex = 55;
			this.groupBox9.TabStop = false;
			// 
			// numericUpDownMSize
			// 
			this.numericUpDownMSize.Increment = new System.Decimal(new int[] {
																				 5,
																				 0,
																				 0,
																				 0});
			this.numericUpDownMSize.Location = new System.Drawing.Point(344, 104);
			this.numericUpDownMSize.Maximum = new System.Decimal(new int[] {
																			   1000,
																			   0,
																			   0,
																			   0});
			this.numericUpDownMSize.Minimum = new System.Decimal(new int[] {
																			   25,
																			   0,
																			   0,
																			   0});
			this.numericUpDownMSize.Name = "numericUpDownMSize";
			this.numericUpDownMSize.Size = new System.Drawing.Size(42, 20);
			this.numericUpDownMSize.TabIndex = 7;
			this.numericUpDownMSize.Value = new System.Decimal(new int[] {
																			 100,
																			 0,
																			 0,
																			 0});
			this.numericUpDownMSize.ValueChanged += new System.EventHandler(this.numericUpDownSize_ValueChanged);
			// 
			// comboBoxMShow
			// 
			this.comboBoxMShow.BackColor = System.Drawing.Color.White;
			this.comboBoxMShow.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxMShow.Enabled = false;
			this.comboBoxMShow.Items.AddRange(new object[] {
															   "One tier (Middle)",
															   "Two tiers (Middle, Bottom)",
															   "Three tiers (Top, Middle, Bottom)"});
			this.comboBoxMShow.Location = new System.Drawing.Point(72, 104);
			this.comboBoxMShow.Name = "comboBoxMShow";
			this.comboBoxMShow.Size = new System.Drawing.Size(192, 21);
			this.comboBoxMShow.TabIndex = 6;
			// 
			// groupBox8
			// 
			this.groupBox8.Location = new System.Drawing.Point(112, 88);
			this.groupBox8.Name = "groupBox8";
			this.groupBox8.Size = new System.Drawing.Size(456, 3);
			this.groupBox8.TabIndex = 62;
			this.groupBox8.TabStop = false;
			// 
			// checkBoxMFiscal
			// 
			this.checkBoxMFiscal.Location = new System.Drawing.Point(432, 32);
			this.checkBoxMFiscal.Name = "checkBoxMFiscal";
			this.checkBoxMFiscal.Size = new System.Drawing.Size(152, 21);
			this.checkBoxMFiscal.TabIndex = 2;
			this.checkBoxMFiscal.Text = "Use fiscal year";
			this.checkBoxMFiscal.CheckedChanged += new System.EventHandler(this.checkBoxMFiscal_CheckedChanged);
			// 
			// comboBoxMAlign
			// 
			this.comboBoxMAlign.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxMAlign.Items.AddRange(new object[] {
																"Left",
																"Center",
																"Right"});
			this.comboBoxMAlign.Location = new System.Drawing.Point(256, 56);
			this.comboBoxMAlign.Name = "comboBoxMAlign";
			this.comboBoxMAlign.Size = new System.Drawing.Size(72, 21);
			this.comboBoxMAlign.TabIndex = 4;
			this.comboBoxMAlign.SelectedIndexChanged += new System.EventHandler(this.comboBoxMAlign_SelectedIndexChanged);
			// 
			// numericUpDownMCount
			// 
			this.numericUpDownMCount.Location = new System.Drawing.Point(64, 56);
			this.numericUpDownMCount.Maximum = new System.Decimal(new int[] {
																				50,
																				0,
																				0,
																				0});
			this.numericUpDownMCount.Minimum = new System.Decimal(new int[] {
																				1,
																				0,
																				0,
																				0});
			this.numericUpDownMCount.Name = "numericUpDownMCount";
			this.numericUpDownMCount.Size = new System.Drawing.Size(48, 20);
			this.numericUpDownMCount.TabIndex = 3;
			this.numericUpDownMCount.Value = new System.Decimal(new int[] {
																			  1,
																			  0,
																			  0,
																			  0});
			this.numericUpDownMCount.ValueChanged += new System.EventHandler(this.numericUpDownMCount_ValueChanged);
			// 
			// labelMCount
			// 
			this.labelMCount.Location = new System.Drawing.Point(8, 56);
			this.labelMCount.Name = "labelMCount";
			this.labelMCount.Size = new System.Drawing.Size(80, 21);
			this.labelMCount.TabIndex = 56;
			this.labelMCount.Text = "Count :";
			this.labelMCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// comboBoxMUnits
			// 
			this.comboBoxMUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxMUnits.Items.AddRange(new object[] {
																"Years",
																"Half Years",
																"Quarters",
																"Months",
																"Thirds of Months",
																"Weeks",
																"Days",
																"Hours",
																"Minutes"});
			this.comboBoxMUnits.Location = new System.Drawing.Point(64, 32);
			this.comboBoxMUnits.MaxDropDownItems = 9;
			this.comboBoxMUnits.Name = "comboBoxMUnits";
			this.comboBoxMUnits.Size = new System.Drawing.Size(104, 21);
			this.comboBoxMUnits.TabIndex = 0;
			this.comboBoxMUnits.SelectedIndexChanged += new System.EventHandler(this.comboBoxMUnits_SelectedIndexChanged);
			// 
			// checkBoxMScale
			// 
			this.checkBoxMScale.Location = new System.Drawing.Point(400, 104);
			this.checkBoxMScale.Name = "checkBoxMScale";
			this.checkBoxMScale.Size = new System.Drawing.Size(176, 21);
			this.checkBoxMScale.TabIndex = 8;
			this.checkBoxMScale.Text = "Scale separator";
			this.checkBoxMScale.CheckedChanged += new System.EventHandler(this.checkBoxScale_CheckedChanged);
			// 
			// labelMSize
			// 
			this.labelMSize.Location = new System.Drawing.Point(272, 104);
			this.labelMSize.Name = "labelMSize";
			this.labelMSize.Size = new System.Drawing.Size(72, 21);
			this.labelMSize.TabIndex = 51;
			this.labelMSize.Text = "Size :";
			this.labelMSize.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label24
			// 
			this.label24.Location = new System.Drawing.Point(384, 104);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(16, 21);
			this.label24.TabIndex = 52;
			this.label24.Text = "%";
			this.label24.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelMUnits
			// 
			this.labelMUnits.Location = new System.Drawing.Point(8, 32);
			this.labelMUnits.Name = "labelMUnits";
			this.labelMUnits.Size = new System.Drawing.Size(80, 21);
			this.labelMUnits.TabIndex = 44;
			this.labelMUnits.Text = "Units :";
			this.labelMUnits.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelMAlign
			// 
			this.labelMAlign.Location = new System.Drawing.Point(176, 56);
			this.labelMAlign.Name = "labelMAlign";
			this.labelMAlign.Size = new System.Drawing.Size(80, 21);
			this.labelMAlign.TabIndex = 45;
			this.labelMAlign.Text = "Align :";
			this.labelMAlign.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// checkBoxMTick
			// 
			this.checkBoxMTick.Location = new System.Drawing.Point(344, 56);
			this.checkBoxMTick.Name = "checkBoxMTick";
			this.checkBoxMTick.Size = new System.Drawing.Size(200, 21);
			this.checkBoxMTick.TabIndex = 5;
			this.checkBoxMTick.Text = "Tick lines";
			this.checkBoxMTick.CheckedChanged += new System.EventHandler(this.checkBoxMTick_CheckedChanged);
			// 
			// labelMShow
			// 
			this.labelMShow.Location = new System.Drawing.Point(8, 104);
			this.labelMShow.Name = "labelMShow";
			this.labelMShow.Size = new System.Drawing.Size(72, 21);
			this.labelMShow.TabIndex = 49;
			this.labelMShow.Text = "Show:";
			this.labelMShow.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// buttonMOK
			// 
			this.buttonMOK.BackColor = System.Drawing.SystemColors.Control;
			this.buttonMOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonMOK.Location = new System.Drawing.Point(376, 256);
			this.buttonMOK.Name = "buttonMOK";
			this.buttonMOK.Size = new System.Drawing.Size(75, 20);
			this.buttonMOK.TabIndex = 9;
			this.buttonMOK.Text = "OK";
			this.buttonMOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonMCancel
			// 
			this.buttonMCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonMCancel.Location = new System.Drawing.Point(460, 256);
			this.buttonMCancel.Name = "buttonMCancel";
			this.buttonMCancel.Size = new System.Drawing.Size(75, 20);
			this.buttonMCancel.TabIndex = 10;
			this.buttonMCancel.Text = "Cancel";
			// 
			// panelMPreview
			// 
			this.panelMPreview.BackColor = System.Drawing.Color.White;
			this.panelMPreview.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panelMPreview.Controls.Add(this.panelMPreviewBack);
			this.panelMPreview.Controls.Add(this.panelMPreviewHead);
			this.panelMPreview.Location = new System.Drawing.Point(24, 152);
			this.panelMPreview.Name = "panelMPreview";
			this.panelMPreview.Size = new System.Drawing.Size(544, 96);
			this.panelMPreview.TabIndex = 24;
			// 
			// panelMPreviewBack
			// 
			this.panelMPreviewBack.Location = new System.Drawing.Point(0, 34);
			this.panelMPreviewBack.Name = "panelMPreviewBack";
			this.panelMPreviewBack.Size = new System.Drawing.Size(544, 58);
			this.panelMPreviewBack.TabIndex = 3;
			// 
			// panelMPreviewHead
			// 
			this.panelMPreviewHead.Location = new System.Drawing.Point(0, 0);
			this.panelMPreviewHead.Name = "panelMPreviewHead";
			this.panelMPreviewHead.Size = new System.Drawing.Size(544, 34);
			this.panelMPreviewHead.TabIndex = 2;
			// 
			// groupBox4
			// 
			this.groupBox4.Location = new System.Drawing.Point(72, 136);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(496, 3);
			this.groupBox4.TabIndex = 23;
			this.groupBox4.TabStop = false;
			// 
			// tabPageBottomTier
			// 
			this.tabPageBottomTier.Controls.Add(this.comboBoxBLabels);
			this.tabPageBottomTier.Controls.Add(this.labelBTimescale);
			this.tabPageBottomTier.Controls.Add(this.labelBPreview);
			this.tabPageBottomTier.Controls.Add(this.labelBLabel);
			this.tabPageBottomTier.Controls.Add(this.labelBottom);
			this.tabPageBottomTier.Controls.Add(this.numericUpDownBSize);
			this.tabPageBottomTier.Controls.Add(this.comboBoxBShow);
			this.tabPageBottomTier.Controls.Add(this.groupBox6);
			this.tabPageBottomTier.Controls.Add(this.checkBoxBFiscal);
			this.tabPageBottomTier.Controls.Add(this.comboBoxBAlign);
			this.tabPageBottomTier.Controls.Add(this.numericUpDownBCount);
			this.tabPageBottomTier.Controls.Add(this.labelBCount);
			this.tabPageBottomTier.Controls.Add(this.comboBoxBUnits);
			this.tabPageBottomTier.Controls.Add(this.groupBox7);
			this.tabPageBottomTier.Controls.Add(this.checkBoxBScale);
			this.tabPageBottomTier.Controls.Add(this.labelBSize);
			this.tabPageBottomTier.Controls.Add(this.label6);
			this.tabPageBottomTier.Controls.Add(this.buttonBOK);
			this.tabPageBottomTier.Controls.Add(this.buttonBCancel);
			this.tabPageBottomTier.Controls.Add(this.panelBPreview);
			this.tabPageBottomTier.Controls.Add(this.groupBox3);
			this.tabPageBottomTier.Controls.Add(this.labelBUnits);
			this.tabPageBottomTier.Controls.Add(this.labelBAlign);
			this.tabPageBottomTier.Controls.Add(this.checkBoxBTick);
			this.tabPageBottomTier.Controls.Add(this.labelBShow);
			this.tabPageBottomTier.Location = new System.Drawing.Point(4, 22);
			this.tabPageBottomTier.Name = "tabPageBottomTier";
			this.tabPageBottomTier.Size = new System.Drawing.Size(588, 298);
			this.tabPageBottomTier.TabIndex = 2;
			this.tabPageBottomTier.Text = "Bottom Tier";
			// 
			// comboBoxBLabels
			// 
			this.comboBoxBLabels.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxBLabels.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.comboBoxBLabels.Location = new System.Drawing.Point(256, 32);
			this.comboBoxBLabels.Name = "comboBoxBLabels";
			this.comboBoxBLabels.Size = new System.Drawing.Size(168, 21);
			this.comboBoxBLabels.TabIndex = 64;
			this.comboBoxBLabels.SelectedIndexChanged += new System.EventHandler(this.comboBoxBLabels_SelectedIndexChanged);
			// 
			// labelBTimescale
			// 
			this.labelBTimescale.Location = new System.Drawing.Point(8, 80);
			this.labelBTimescale.Name = "labelBTimescale";
			this.labelBTimescale.Size = new System.Drawing.Size(176, 20);
			this.labelBTimescale.TabIndex = 40;
			this.labelBTimescale.Text = "Timescale options";
			this.labelBTimescale.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelBPreview
			// 
			this.labelBPreview.Location = new System.Drawing.Point(8, 128);
			this.labelBPreview.Name = "labelBPreview";
			this.labelBPreview.Size = new System.Drawing.Size(100, 20);
			this.labelBPreview.TabIndex = 22;
			this.labelBPreview.Text = "Preview";
			this.labelBPreview.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelBLabel
			// 
			this.labelBLabel.Location = new System.Drawing.Point(176, 32);
			this.labelBLabel.Name = "labelBLabel";
			this.labelBLabel.Size = new System.Drawing.Size(80, 20);
			this.labelBLabel.TabIndex = 37;
			this.labelBLabel.Text = "Label:";
			this.labelBLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelBottom
			// 
			this.labelBottom.Location = new System.Drawing.Point(8, 8);
			this.labelBottom.Name = "labelBottom";
			this.labelBottom.Size = new System.Drawing.Size(224, 20);
			this.labelBottom.TabIndex = 33;
			this.labelBottom.Text = "Bottom tier formating";
			this.labelBottom.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// numericUpDownBSize
			// 
			this.numericUpDownBSize.Increment = new System.Decimal(new int[] {
																				 5,
																				 0,
																				 0,
																				 0});
			this.numericUpDownBSize.Location = new System.Drawing.Point(344, 104);
			this.numericUpDownBSize.Maximum = new System.Decimal(new int[] {
																			   1000,
																			   0,
																			   0,
																			   0});
			this.numericUpDownBSize.Minimum = new System.Decimal(new int[] {
																			   25,
																			   0,
																			   0,
																			   0});
			this.numericUpDownBSize.Name = "numericUpDownBSize";
			this.numericUpDownBSize.Size = new System.Drawing.Size(42, 20);
			this.numericUpDownBSize.TabIndex = 7;
			this.numericUpDownBSize.Value = new System.Decimal(new int[] {
																			 100,
																			 0,
																			 0,
																			 0});
			this.numericUpDownBSize.ValueChanged += new System.EventHandler(this.numericUpDownSize_ValueChanged);
			// 
			// comboBoxBShow
			// 
			this.comboBoxBShow.BackColor = System.Drawing.Color.White;
			this.comboBoxBShow.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxBShow.Enabled = false;
			this.comboBoxBShow.Items.AddRange(new object[] {
															   "One tier (Middle)",
															   "Two tiers (Middle, Bottom)",
															   "Three tiers (Top, Middle, Bottom)"});
			this.comboBoxBShow.Location = new System.Drawing.Point(72, 104);
			this.comboBoxBShow.Name = "comboBoxBShow";
			this.comboBoxBShow.Size = new System.Drawing.Size(192, 21);
			this.comboBoxBShow.TabIndex = 6;
			// 
			// groupBox6
			// 
			this.groupBox6.Location = new System.Drawing.Point(112, 88);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Size = new System.Drawing.Size(456, 3);
			this.groupBox6.TabIndex = 41;
			this.groupBox6.TabStop = false;
			// 
			// checkBoxBFiscal
			// 
			this.checkBoxBFiscal.Location = new System.Drawing.Point(432, 32);
			this.checkBoxBFiscal.Name = "checkBoxBFiscal";
			this.checkBoxBFiscal.Size = new System.Drawing.Size(152, 21);
			this.checkBoxBFiscal.TabIndex = 2;
			this.checkBoxBFiscal.Text = "Use fiscal year";
			this.checkBoxBFiscal.CheckedChanged += new System.EventHandler(this.checkBoxBFiscal_CheckedChanged);
			// 
			// numericUpDownBCount
			// 
			this.numericUpDownBCount.Location = new System.Drawing.Point(64, 56);
			this.numericUpDownBCount.Maximum = new System.Decimal(new int[] {
																				50,
																				0,
																				0,
																				0});
			this.numericUpDownBCount.Minimum = new System.Decimal(new int[] {
																				1,
																				0,
																				0,
																				0});
			this.numericUpDownBCount.Name = "numericUpDownBCount";
			this.numericUpDownBCount.Size = new System.Drawing.Size(48, 20);
			this.numericUpDownBCount.TabIndex = 3;
			this.numericUpDownBCount.Value = new System.Decimal(new int[] {
																			  1,
																			  0,
																			  0,
																			  0});
			this.numericUpDownBCount.ValueChanged += new System.EventHandler(this.numericUpDownBCount_ValueChanged);
			// 
			// labelBCount
			// 
			this.labelBCount.Location = new System.Drawing.Point(8, 56);
			this.labelBCount.Name = "labelBCount";
			this.labelBCount.Size = new System.Drawing.Size(80, 21);
			this.labelBCount.TabIndex = 35;
			this.labelBCount.Text = "Count :";
			this.labelBCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// groupBox7
			// 
			this.groupBox7.Location = new System.Drawing.Point(128, 16);
			this.groupBox7.Name = "groupBox7";
			this.groupBox7.Size = new System.Drawing.Size(440, 3);
			this.groupBox7.TabIndex = 34;
			this.groupBox7.TabStop = false;
			// 
			// checkBoxBScale
			// 
			this.checkBoxBScale.Location = new System.Drawing.Point(400, 104);
			this.checkBoxBScale.Name = "checkBoxBScale";
			this.checkBoxBScale.Size = new System.Drawing.Size(176, 21);
			this.checkBoxBScale.TabIndex = 8;
			this.checkBoxBScale.Text = "Scale separator";
			this.checkBoxBScale.CheckedChanged += new System.EventHandler(this.checkBoxScale_CheckedChanged);
			// 
			// labelBSize
			// 
			this.labelBSize.Location = new System.Drawing.Point(272, 104);
			this.labelBSize.Name = "labelBSize";
			this.labelBSize.Size = new System.Drawing.Size(72, 21);
			this.labelBSize.TabIndex = 28;
			this.labelBSize.Text = "Size :";
			this.labelBSize.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(384, 104);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(16, 21);
			this.label6.TabIndex = 6;
			this.label6.Text = "%";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// buttonBOK
			// 
			this.buttonBOK.BackColor = System.Drawing.SystemColors.Control;
			this.buttonBOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonBOK.Location = new System.Drawing.Point(376, 256);
			this.buttonBOK.Name = "buttonBOK";
			this.buttonBOK.Size = new System.Drawing.Size(75, 20);
			this.buttonBOK.TabIndex = 9;
			this.buttonBOK.Text = "OK";
			this.buttonBOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonBCancel
			// 
			this.buttonBCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonBCancel.Location = new System.Drawing.Point(460, 256);
			this.buttonBCancel.Name = "buttonBCancel";
			this.buttonBCancel.Size = new System.Drawing.Size(75, 20);
			this.buttonBCancel.TabIndex = 10;
			this.buttonBCancel.Text = "Cancel";
			// 
			// panelBPreview
			// 
			this.panelBPreview.BackColor = System.Drawing.Color.White;
			this.panelBPreview.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panelBPreview.Controls.Add(this.panelBPreviewBack);
			this.panelBPreview.Controls.Add(this.panelBPreviewHead);
			this.panelBPreview.Location = new System.Drawing.Point(24, 152);
			this.panelBPreview.Name = "panelBPreview";
			this.panelBPreview.Size = new System.Drawing.Size(544, 96);
			this.panelBPreview.TabIndex = 24;
			// 
			// panelBPreviewBack
			// 
			this.panelBPreviewBack.Location = new System.Drawing.Point(0, 34);
			this.panelBPreviewBack.Name = "panelBPreviewBack";
			this.panelBPreviewBack.Size = new System.Drawing.Size(544, 58);
			this.panelBPreviewBack.TabIndex = 3;
			// 
			// panelBPreviewHead
			// 
			this.panelBPreviewHead.Location = new System.Drawing.Point(0, 0);
			this.panelBPreviewHead.Name = "panelBPreviewHead";
			this.panelBPreviewHead.Size = new System.Drawing.Size(544, 34);
			this.panelBPreviewHead.TabIndex = 2;
			// 
			// groupBox3
			// 
			this.groupBox3.Location = new System.Drawing.Point(72, 136);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(496, 3);
			this.groupBox3.TabIndex = 23;
			this.groupBox3.TabStop = false;
			// 
			// labelBShow
			// 
			this.labelBShow.Location = new System.Drawing.Point(8, 104);
			this.labelBShow.Name = "labelBShow";
			this.labelBShow.Size = new System.Drawing.Size(64, 21);
			this.labelBShow.TabIndex = 7;
			this.labelBShow.Text = "Show:";
			this.labelBShow.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tabPageNonWorking
			// 
			this.tabPageNonWorking.Controls.Add(this.labelNPreview);
			this.tabPageNonWorking.Controls.Add(this.labelDraw);
			this.tabPageNonWorking.Controls.Add(this.labelOptions);
			this.tabPageNonWorking.Controls.Add(this.groupBox1);
			this.tabPageNonWorking.Controls.Add(this.buttonNOK);
			this.tabPageNonWorking.Controls.Add(this.buttonNCancel);
			this.tabPageNonWorking.Controls.Add(this.panelNPreview);
			this.tabPageNonWorking.Controls.Add(this.groupBox2);
			this.tabPageNonWorking.Controls.Add(this.comboBoxNCalendar);
			this.tabPageNonWorking.Controls.Add(this.labelNCalendar);
			this.tabPageNonWorking.Controls.Add(this.comboBoxNPattern);
			this.tabPageNonWorking.Controls.Add(this.labelNPattern);
			this.tabPageNonWorking.Controls.Add(this.comboBoxNColor);
			this.tabPageNonWorking.Controls.Add(this.radioButtonNBehind);
			this.tabPageNonWorking.Controls.Add(this.radioButtonNInFront);
			this.tabPageNonWorking.Controls.Add(this.radioButtonNNotDraw);
			this.tabPageNonWorking.Controls.Add(this.labelNColor);
			this.tabPageNonWorking.Location = new System.Drawing.Point(4, 22);
			this.tabPageNonWorking.Name = "tabPageNonWorking";
			this.tabPageNonWorking.Size = new System.Drawing.Size(588, 298);
			this.tabPageNonWorking.TabIndex = 3;
			this.tabPageNonWorking.Text = "Non-working time";
			// 
			// labelNPreview
			// 
			this.labelNPreview.Location = new System.Drawing.Point(8, 128);
			this.labelNPreview.Name = "labelNPreview";
			this.labelNPreview.Size = new System.Drawing.Size(100, 20);
			this.labelNPreview.TabIndex = 17;
			this.labelNPreview.Text = "Preview";
			this.labelNPreview.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelDraw
			// 
			this.labelDraw.Location = new System.Drawing.Point(16, 32);
			this.labelDraw.Name = "labelDraw";
			this.labelDraw.Size = new System.Drawing.Size(72, 20);
			this.labelDraw.TabIndex = 12;
			this.labelDraw.Text = "Draw:";
			// 
			// labelOptions
			// 
			this.labelOptions.Location = new System.Drawing.Point(8, 8);
			this.labelOptions.Name = "labelOptions";
			this.labelOptions.Size = new System.Drawing.Size(168, 20);
			this.labelOptions.TabIndex = 6;
			this.labelOptions.Text = "Formating options";
			this.labelOptions.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// groupBox1
			// 
			this.groupBox1.Location = new System.Drawing.Point(104, 16);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(472, 3);
			this.groupBox1.TabIndex = 7;
			this.groupBox1.TabStop = false;
			// 
			// buttonNOK
			// 
			this.buttonNOK.BackColor = System.Drawing.SystemColors.Control;
			this.buttonNOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonNOK.Location = new System.Drawing.Point(376, 256);
			this.buttonNOK.Name = "buttonNOK";
			this.buttonNOK.Size = new System.Drawing.Size(75, 20);
			this.buttonNOK.TabIndex = 6;
			this.buttonNOK.Text = "OK";
			this.buttonNOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonNCancel
			// 
			this.buttonNCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonNCancel.Location = new System.Drawing.Point(460, 256);
			this.buttonNCancel.Name = "buttonNCancel";
			this.buttonNCancel.Size = new System.Drawing.Size(75, 20);
			this.buttonNCancel.TabIndex = 7;
			this.buttonNCancel.Text = "Cancel";
			// 
			// panelNPreview
			// 
			this.panelNPreview.BackColor = System.Drawing.Color.White;
			this.panelNPreview.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panelNPreview.Controls.Add(this.panelNPreviewBack);
			this.panelNPreview.Controls.Add(this.panelNPreviewHead);
			this.panelNPreview.Location = new System.Drawing.Point(24, 152);
			this.panelNPreview.Name = "panelNPreview";
			this.panelNPreview.Size = new System.Drawing.Size(544, 96);
			this.panelNPreview.TabIndex = 19;
			// 
			// panelNPreviewBack
			// 
			this.panelNPreviewBack.Location = new System.Drawing.Point(0, 34);
			this.panelNPreviewBack.Name = "panelNPreviewBack";
			this.panelNPreviewBack.Size = new System.Drawing.Size(552, 58);
			this.panelNPreviewBack.TabIndex = 3;
			// 
			// panelNPreviewHead
			// 
			this.panelNPreviewHead.Location = new System.Drawing.Point(0, 0);
			this.panelNPreviewHead.Name = "panelNPreviewHead";
			this.panelNPreviewHead.Size = new System.Drawing.Size(552, 34);
			this.panelNPreviewHead.TabIndex = 2;
			// 
			// groupBox2
			// 
			this.groupBox2.Location = new System.Drawing.Point(72, 136);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(504, 3);
			this.groupBox2.TabIndex = 18;
			this.groupBox2.TabStop = false;
			// 
			// comboBoxNCalendar
			// 
			this.comboBoxNCalendar.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxNCalendar.ItemHeight = 13;
			this.comboBoxNCalendar.Location = new System.Drawing.Point(360, 80);
			this.comboBoxNCalendar.MaxDropDownItems = 11;
			this.comboBoxNCalendar.Name = "comboBoxNCalendar";
			this.comboBoxNCalendar.Size = new System.Drawing.Size(200, 21);
			this.comboBoxNCalendar.TabIndex = 5;
			this.comboBoxNCalendar.SelectedIndexChanged += new System.EventHandler(this.comboBoxNCalendar_SelectedIndexChanged);
			// 
			// labelNCalendar
			// 
			this.labelNCalendar.Location = new System.Drawing.Point(288, 80);
			this.labelNCalendar.Name = "labelNCalendar";
			this.labelNCalendar.Size = new System.Drawing.Size(88, 21);
			this.labelNCalendar.TabIndex = 15;
			this.labelNCalendar.Text = "Calendar:";
			this.labelNCalendar.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// comboBoxNPattern
			// 
			this.comboBoxNPattern.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.comboBoxNPattern.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxNPattern.DropDownWidth = 200;
			this.comboBoxNPattern.ItemHeight = 16;
			this.comboBoxNPattern.Items.AddRange(new object[] {
																  "0",
																  "1",
																  "2",
																  "3",
																  "4",
																  "5",
																  "6",
																  "7",
																  "8",
																  "9",
																  "10"});
			this.comboBoxNPattern.Location = new System.Drawing.Point(360, 56);
			this.comboBoxNPattern.MaxDropDownItems = 11;
			this.comboBoxNPattern.Name = "comboBoxNPattern";
			this.comboBoxNPattern.Size = new System.Drawing.Size(200, 22);
			this.comboBoxNPattern.TabIndex = 4;
			this.comboBoxNPattern.SelectedIndexChanged += new System.EventHandler(this.comboBoxNPattern_SelectedIndexChanged);
			this.comboBoxNPattern.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.comboBoxNPattern_DrawItem);
			// 
			// labelNPattern
			// 
			this.labelNPattern.Location = new System.Drawing.Point(288, 56);
			this.labelNPattern.Name = "labelNPattern";
			this.labelNPattern.Size = new System.Drawing.Size(88, 21);
			this.labelNPattern.TabIndex = 13;
			this.labelNPattern.Text = "Pattern :";
			this.labelNPattern.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// TimescaleDialog
			// 
			this.AcceptButton = this.buttonMOK;
			this.AutoScale = false;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonMCancel;
			this.ClientSize = new System.Drawing.Size(610, 331);
			this.Controls.Add(this.tabControl);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TimescaleDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Timescale";
			this.tabControl.ResumeLayout(false);
			this.tabPageTopTier.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownTSize)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownTCount)).EndInit();
			this.panelTPreview.ResumeLayout(false);
			this.tabPageMiddleTier.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMSize)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMCount)).EndInit();
			this.panelMPreview.ResumeLayout(false);
			this.tabPageBottomTier.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownBSize)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownBCount)).EndInit();
			this.panelBPreview.ResumeLayout(false);
			this.tabPageNonWorking.ResumeLayout(false);
			this.panelNPreview.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// ByPass forces translation even when the language is "En". If Global.app is null nothing
		/// changes. Combo items are replaced in place by index, so the 8 - index units mapping and
		/// the Align indices stay valid after translation.
		/// </summary>
		public void SetLanguage(bool ByPass)
		{
			if(ByPass || (!ByPass && Global.Language != "En"))
			{
				if(Global.app != null)
				{ 
					//Caption
					Text = Global.lang.HPVDictionary["kFRMTimescale"].ToString();
					//Top/Middle/Bottom/Options Text
					labelTop.Text = Global.lang.HPVDictionary["kFRMTimescale_TopTierForm"].ToString();
					labelMiddle.Text = Global.lang.HPVDictionary["kFRMTimescale_MiddleTierForm"].ToString();
					labelBottom.Text = Global.lang.HPVDictionary["kFRMTimescale_BottomTierForm"].ToString();
					labelOptions.Text = Global.lang.HPVDictionary["kFRMTimescale_OptionsForm"].ToString();
					labelTTimescale.Text = Global.lang.HPVDictionary["kFRMTimescale_OptionsForm"].ToString();
					labelMTimescale.Text = Global.lang.HPVDictionary["kFRMTimescale_OptionsForm"].ToString();
					labelBTimescale.Text = Global.lang.HPVDictionary["kFRMTimescale_OptionsForm"].ToString();
					//Top Text
					labelTUnits.Text = Global.lang.HPVDictionary["kFRMTimescale_Units"].ToString();
					labelTCount.Text = Global.lang.HPVDictionary["kFRMTimescale_Count"].ToString();
					labelTLabel.Text = Global.lang.HPVDictionary["kFRMTimescale_Label"].ToString();
					labelTAlign.Text = Global.lang.HPVDictionary["kFRMTimescale_Align"].ToString();
					checkBoxTTick.Text = Global.lang.HPVDictionary["kFRMTimescale_TickLines"].ToString();
					checkBoxTFiscal.Text = Global.lang.HPVDictionary["kFRMTimescale_FiscalYear"].ToString();
					// The item order Left, Center, Right is the Align value 0, 1, 2 that the align
					// handlers store in the clone.
					comboBoxTAlign.Items[0] = Global.lang.HPVDictionary["kFRMInsertColumn_Align_Left"].ToString();
					comboBoxTAlign.Items[1] = Global.lang.HPVDictionary["kFRMInsertColumn_Align_Center"].ToString();
					comboBoxTAlign.Items[2] = Global.lang.HPVDictionary["kFRMInsertColumn_Align_Right"].ToString();
					comboBoxTUnits.Items[0] = Global.lang.HPVDictionary["kFRMTimescale_Years"].ToString();
					comboBoxTUnits.Items[1] = Global.lang.HPVDictionary["kFRMTimescale_Half_Years"].ToString();
					comboBoxTUnits.Items[2] = Global.lang.HPVDictionary["kFRMTimescale_Quarters"].ToString();
					comboBoxTUnits.Items[3] = Global.lang.HPVDictionary["kFRMTimescale_Months"].ToString();
					comboBoxTUnits.Items[4] = Global.lang.HPVDictionary["kFRMTimescale_Thirds_of_Months"].ToString();
					comboBoxTUnits.Items[5] = Global.lang.HPVDictionary["kFRMTimescale_Weeks"].ToString();
					comboBoxTUnits.Items[6] = Global.lang.HPVDictionary["kFRMTimescale_Days"].ToString();
					comboBoxTUnits.Items[7] = Global.lang.HPVDictionary["kFRMTimescale_Hours"].ToString();
					comboBoxTUnits.Items[8] = Global.lang.HPVDictionary["kFRMTimescale_Minutes"].ToString();
					labelTSize.Text = Global.lang.HPVDictionary["kFRMTimescale_Size"].ToString();
					checkBoxTScale.Text = Global.lang.HPVDictionary["kFRMTimescale_ScaleSep"].ToString();
					labelTShow.Text = Global.lang.HPVDictionary["kFRMTimescale_Show"].ToString();
					buttonTOK.Text = Global.lang.HPVDictionary["kOK"].ToString();
					buttonTCancel.Text = Global.lang.HPVDictionary["kCancel"].ToString();
					buttonNCancel.Text = Global.lang.HPVDictionary["kCancel"].ToString();
					//Middle Text
					labelMUnits.Text = Global.lang.HPVDictionary["kFRMTimescale_Units"].ToString();
					labelMCount.Text = Global.lang.HPVDictionary["kFRMTimescale_Count"].ToString();
					labelMLabel.Text = Global.lang.HPVDictionary["kFRMTimescale_Label"].ToString();
					labelMAlign.Text = Global.lang.HPVDictionary["kFRMTimescale_Align"].ToString();
					checkBoxMTick.Text = Global.lang.HPVDictionary["kFRMTimescale_TickLines"].ToString();
					checkBoxMFiscal.Text = Global.lang.HPVDictionary["kFRMTimescale_FiscalYear"].ToString();
					comboBoxMAlign.Items[0] = Global.lang.HPVDictionary["kFRMInsertColumn_Align_Left"].ToString();
					comboBoxMAlign.Items[1] = Global.lang.HPVDictionary["kFRMInsertColumn_Align_Center"].ToString();
					comboBoxMAlign.Items[2] = Global.lang.HPVDictionary["kFRMInsertColumn_Align_Right"].ToString();
					comboBoxMUnits.Items[0] = Global.lang.HPVDictionary["kFRMTimescale_Years"].ToString();
					comboBoxMUnits.Items[1] = Global.lang.HPVDictionary["kFRMTimescale_Half_Years"].ToString();
					comboBoxMUnits.Items[2] = Global.lang.HPVDictionary["kFRMTimescale_Quarters"].ToString();
					comboBoxMUnits.Items[3] = Global.lang.HPVDictionary["kFRMTimescale_Months"].ToString();
					comboBoxMUnits.Items[4] = Global.lang.HPVDictionary["kFRMTimescale_Thirds_of_Months"].ToString();
					comboBoxMUnits.Items[5] = Global.lang.HPVDictionary["kFRMTimescale_Weeks"].ToString();
					comboBoxMUnits.Items[6] = Global.lang.HPVDictionary["kFRMTimescale_Days"].ToString();
					comboBoxMUnits.Items[7] = Global.lang.HPVDictionary["kFRMTimescale_Hours"].ToString();
					comboBoxMUnits.Items[8] = Global.lang.HPVDictionary["kFRMTimescale_Minutes"].ToString();
					labelMSize.Text = Global.lang.HPVDictionary["kFRMTimescale_Size"].ToString();
					checkBoxMScale.Text = Global.lang.HPVDictionary["kFRMTimescale_ScaleSep"].ToString();
					labelMShow.Text = Global.lang.HPVDictionary["kFRMTimescale_Show"].ToString();
					buttonMOK.Text = Global.lang.HPVDictionary["kOK"].ToString();
					buttonMCancel.Text = Global.lang.HPVDictionary["kCancel"].ToString();
					//Bottom Text
					labelBUnits.Text = Global.lang.HPVDictionary["kFRMTimescale_Units"].ToString();
					labelBCount.Text = Global.lang.HPVDictionary["kFRMTimescale_Count"].ToString();
					labelBLabel.Text = Global.lang.HPVDictionary["kFRMTimescale_Label"].ToString();
					labelBAlign.Text = Global.lang.HPVDictionary["kFRMTimescale_Align"].ToString();
					checkBoxBTick.Text = Global.lang.HPVDictionary["kFRMTimescale_TickLines"].ToString();
					checkBoxBFiscal.Text = Global.lang.HPVDictionary["kFRMTimescale_FiscalYear"].ToString();
					comboBoxBAlign.Items[0] = Global.lang.HPVDictionary["kFRMInsertColumn_Align_Left"].ToString();
					comboBoxBAlign.Items[1] = Global.lang.HPVDictionary["kFRMInsertColumn_Align_Center"].ToString();
					comboBoxBAlign.Items[2] = Global.lang.HPVDictionary["kFRMInsertColumn_Align_Right"].ToString();
					comboBoxBUnits.Items[0] = Global.lang.HPVDictionary["kFRMTimescale_Years"].ToString();
					comboBoxBUnits.Items[1] = Global.lang.HPVDictionary["kFRMTimescale_Half_Years"].ToString();
					comboBoxBUnits.Items[2] = Global.lang.HPVDictionary["kFRMTimescale_Quarters"].ToString();
					comboBoxBUnits.Items[3] = Global.lang.HPVDictionary["kFRMTimescale_Months"].ToString();
					comboBoxBUnits.Items[4] = Global.lang.HPVDictionary["kFRMTimescale_Thirds_of_Months"].ToString();
					comboBoxBUnits.Items[5] = Global.lang.HPVDictionary["kFRMTimescale_Weeks"].ToString();
					comboBoxBUnits.Items[6] = Global.lang.HPVDictionary["kFRMTimescale_Days"].ToString();
					comboBoxBUnits.Items[7] = Global.lang.HPVDictionary["kFRMTimescale_Hours"].ToString();
					comboBoxBUnits.Items[8] = Global.lang.HPVDictionary["kFRMTimescale_Minutes"].ToString();
					labelBSize.Text = Global.lang.HPVDictionary["kFRMTimescale_Size"].ToString();
					checkBoxBScale.Text = Global.lang.HPVDictionary["kFRMTimescale_ScaleSep"].ToString();
					labelBShow.Text = Global.lang.HPVDictionary["kFRMTimescale_Show"].ToString();
					buttonBOK.Text = Global.lang.HPVDictionary["kOK"].ToString();
					buttonBCancel.Text = Global.lang.HPVDictionary["kCancel"].ToString();
					//Non Working Text
					labelDraw.Text = Global.lang.HPVDictionary["kFRMTimescale_Draw"].ToString();
					radioButtonNBehind.Text = Global.lang.HPVDictionary["kFRMTimescale_Nonwork_Behind"].ToString();
					radioButtonNInFront.Text = Global.lang.HPVDictionary["kFRMTimescale_Nonwork_InFront"].ToString();
					radioButtonNNotDraw.Text = Global.lang.HPVDictionary["kFRMTimescale_Nonwork_DoNot"].ToString();
					//Tab Text
					tabPageTopTier.Text = Global.lang.HPVDictionary["kFRMTimescale_Top_Tier"].ToString();
					tabPageMiddleTier.Text = Global.lang.HPVDictionary["kFRMTimescale_Middle_Tier"].ToString();
					tabPageBottomTier.Text = Global.lang.HPVDictionary["kFRMTimescale_Bottom_Tier"].ToString();
					tabPageNonWorking.Text = Global.lang.HPVDictionary["kFRMTimescale_Nonwork"].ToString();
					//Non Working Tiers Text
					labelNColor.Text = Global.lang.HPVDictionary["kFRMTimescale_Nonwork_Color"].ToString();
					labelNPattern.Text = Global.lang.HPVDictionary["kFRMTimescale_Nonwork_Pattern"].ToString();
					labelNCalendar.Text = Global.lang.HPVDictionary["kFRMTimescale_Nonwork_Calendar"].ToString();
					//Preview Text
					labelTPreview.Text = Global.lang.HPVDictionary["kFRMTimescale_Preview"].ToString();
					labelMPreview.Text = Global.lang.HPVDictionary["kFRMTimescale_Preview"].ToString();
					labelBPreview.Text = Global.lang.HPVDictionary["kFRMTimescale_Preview"].ToString();
					labelNPreview.Text = Global.lang.HPVDictionary["kFRMTimescale_Preview"].ToString();
					//message boxes
					ErrMsg = Global.lang.HPVDictionary["kFRMTimescale_ErrMsg"].ToString();
				}
			}
		}

		/// <summary>
		/// Whichever of the three Size boxes changed pushes its value to the other two. They
		/// re-enter this handler, but their assignments find equal values and raise nothing
		/// further. Example: setting the middle box to 150 sets the top and bottom boxes to 150 and
		/// the clone Size to 150. The designer limits Size to 25–1000 in steps of 5.
		/// </summary>
		private void numericUpDownSize_ValueChanged(object sender, System.EventArgs e)
		{
			numericUpDownTSize.Value = numericUpDownMSize.Value = numericUpDownBSize.Value = ((NumericUpDown)sender).Value;
			mTimescaleClone.Size = (int)((NumericUpDown)sender).Value;
			if(activeHPanel != null)
				activeHPanel.Invalidate();
			if(activeBPanel != null)
				activeBPanel.Invalidate();
		}

		/// <summary>
		/// Keeps the three separator boxes in step, in the same way as Size. Only the head preview
		/// is repainted, since the separator is part of the header.
		/// </summary>
		private void checkBoxScale_CheckedChanged(object sender, System.EventArgs e)
		{
			checkBoxTScale.Checked = checkBoxMScale.Checked = checkBoxBScale.Checked = ((CheckBox)sender).Checked;
			mTimescaleClone.ScaleSeparator = ((CheckBox)sender).Checked;
			if(activeHPanel != null)
				activeHPanel.Invalidate();
		}

		/// <summary>
		/// Paints one colour row. For each item i the bounds are moved by (i - e.Index) rows, so
		/// every row other than the focused selection gets a white outline, which erases earlier
		/// black focus frames. Example: with e.Index 3, a row height of 16 and i 0, the offset is
		/// -48, which is the top row. The swatch is a square: for height 16 it is 12 by 12 at (X+2,
		/// Y+2), and the name is drawn at X+20.
		/// </summary>
		private void comboBoxNColor_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
		{
			ComboBox comboBox = (ComboBox)sender;
			if(sender == null)
				return;
			SolidBrush brush = new SolidBrush(ColorItems[e.Index].Color);

			Graphics g = e.Graphics;
			Rectangle r;

			Cursor.Hide();

			for(int i = 0; i < comboBox.Items.Count; ++i)
			{
				r = e.Bounds;
				r.Offset(0, (e.Index - i) * e.Bounds.Height * -1);

				if(comboBox.SelectedIndex != i || !comboBox.Focused)
					g.DrawRectangle(Pens.White, r);
			}
			r = e.Bounds;
			r.Offset(0, 0);
			if(comboBox.Focused)
				g.DrawRectangle(Pens.Black, r);
				
			Cursor.Show();

			r = e.Bounds;
			r.Offset(2, 2);
			r.Height -= 4;
			r.Width = r.Height;

			g.FillRectangle(brush, r);
			g.DrawRectangle(Pens.Black, r);

			g.DrawString(ColorItems[e.Index].ColorName, Font,Brushes.Black, e.Bounds.X+20, e.Bounds.Y+1);
		}
		/// <summary>
		/// Fills the whole row with hatch e.Index in black on white, so item n previews pattern n.
		/// The colours are passed by ref to GetHatchBrush. While the combo has focus, other rows
		/// get white outlines and the current row gets a gray frame.
		/// </summary>
		private void comboBoxNPattern_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
		{
			ComboBox comboBox = (ComboBox)sender;
			if(sender == null)
				return;

			Graphics g = e.Graphics;
			Rectangle r;

			Color f_color = Color.Black, b_color = Color.White;
			
			g.FillRectangle(DrawShape.ScreenGantt.GetHatchBrush(e.Index, ref f_color, ref b_color), e.Bounds);
			for(int i = 0; i < comboBox.Items.Count; ++i)
			{
				r = e.Bounds;
				r.Offset(0, (e.Index - i) * e.Bounds.Height * -1);

				if(comboBox.Focused && comboBox.SelectedIndex != i)
					g.DrawRectangle(Pens.White, r);
			}
			Cursor.Hide();
			if(comboBox.Focused)
				g.DrawRectangle(Pens.Gray, e.Bounds);
				
			Cursor.Show();
		}
		/// <summary>
		/// Unchecking a radio button also raises CheckedChanged, so each of these handlers acts
		/// only for the button being checked. This one sets Draw to 0.
		/// </summary>
		private void radioButtonNBehind_CheckedChanged(object sender, System.EventArgs e)
		{
			if(((RadioButton)sender).Checked)
			{
				mTimescaleClone.Draw = 0;
				if(activeBPanel != null)
					activeBPanel.Invalidate();
			}
		}

		private void radioButtonNInFront_CheckedChanged(object sender, System.EventArgs e)
		{
			if(((RadioButton)sender).Checked)
			{
				mTimescaleClone.Draw = 1;
				if(activeBPanel != null)
					activeBPanel.Invalidate();
			}
		}

		private void radioButtonNNotDraw_CheckedChanged(object sender, System.EventArgs e)
		{
			if(((RadioButton)sender).Checked)
			{
				mTimescaleClone.Draw = 2;
				if(activeBPanel != null)
					activeBPanel.Invalidate();
			}
		}

		/// <summary>
		/// The combo index is stored directly as the clone's Color. It is the same index used in
		/// ColorItems.
		/// </summary>
		private void comboBoxNColor_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			mTimescaleClone.Color = ((ComboBox)sender).SelectedIndex;
			if(activeBPanel != null)
				activeBPanel.Invalidate();
		}

		private void comboBoxNPattern_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			mTimescaleClone.Pattern = ((ComboBox)sender).SelectedIndex;
			if(activeBPanel != null)
				activeBPanel.Invalidate();
		}

		/// <summary>
		/// Writes both the combo index and the matching UniqueID into the clone. Example: index 1
		/// with [A, unnamed, C] counts A as 0, skips the unnamed entry, and reaches C as 1, so
		/// Calendar becomes C.UniqueID. An index with no named match leaves Calendar as it was.
		/// </summary>
		private void comboBoxNCalendar_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			mTimescaleClone.CalendarIndex = ((ComboBox)sender).SelectedIndex;
			// CalendarIndex is the combo index. Init skips unnamed entries when it fills the
			// combo, so the calendar is found by counting only the named entries in mCalendars.
			int named = 0;
			foreach(MPXCalendar item in mCalendars)
			{
				if(item.Name != null)
				{
					if(named == mTimescaleClone.CalendarIndex)
					{
						mTimescaleClone.Calendar = item.UniqueID;
						break;
					}
					named++;
				}
			}
			if(activeBPanel != null)
				activeBPanel.Invalidate();
		}
 
		/// <summary>
		/// GanttUnit.Compare gets the bottom tier's units and count, then the proposed middle units
		/// with the current middle count. If it passes, the units are kept and the label combo is
		/// refilled with the middle-tier default, which also writes that Label into the clone. If
		/// it fails, resetting SelectedIndex re-enters this handler with the stored units before
		/// the message is shown.
		/// </summary>
		private void comboBoxMUnits_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			UnitsTypes mUnit = (UnitsTypes)(8 - ((ComboBox)sender).SelectedIndex);
			if(GanttUnit.Compare(mTimescaleClone.BottomTier.Units, mTimescaleClone.BottomTier.Count, mUnit, mTimescaleClone.MiddleTier.Count))
			{
				mTimescaleClone.MiddleTier.Units = mUnit;
				FillCombo(comboBoxMLabels, mUnit, mDatePattern.GetTimescaleDefaultID(2, mUnit));
				if(activeHPanel != null)
					activeHPanel.Invalidate();
				if(activeBPanel != null)
					activeBPanel.Invalidate();
			}
			else
			{
				((ComboBox)sender).SelectedIndex = 8 - (int)mTimescaleClone.MiddleTier.Units; 

				ShowError();
			}
		}
		/// <summary>
		/// Runs when the user picks a label and also when FillCombo selects one, so a units change
		/// updates the clone's Label as well.
		/// </summary>
		private void comboBoxMLabels_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			mTimescaleClone.MiddleTier.Label = ((TimescaleSample)comboBoxMLabels.SelectedItem).ID;
			if(activeHPanel != null)
				activeHPanel.Invalidate();
			if(activeBPanel != null)
				activeBPanel.Invalidate();
		}

		/// <summary>
		/// Checks the proposed middle count with the same Compare order as the units handler.
		/// Setting Value back on rejection re-enters this handler with the stored count.
		/// </summary>
		private void numericUpDownMCount_ValueChanged(object sender, System.EventArgs e)
		{
			int Value = (int)((NumericUpDown)sender).Value;
			if(GanttUnit.Compare(mTimescaleClone.BottomTier.Units, mTimescaleClone.BottomTier.Count, mTimescaleClone.MiddleTier.Units, Value))
			{
				mTimescaleClone.MiddleTier.Count = Value;
				if(activeHPanel != null)
					activeHPanel.Invalidate();
				if(activeBPanel != null)
					activeBPanel.Invalidate();
			}
			else
			{
				((NumericUpDown)sender).Value = mTimescaleClone.MiddleTier.Count; 

				ShowError();
			}
		}

		/// <summary>
		/// Tick lines and alignment affect only the header, so only the head preview is repainted.
		/// </summary>
		private void checkBoxMTick_CheckedChanged(object sender, System.EventArgs e)
		{
			mTimescaleClone.MiddleTier.TickLines = ((CheckBox)sender).Checked;
			if(activeHPanel != null)
				activeHPanel.Invalidate();
		}

		private void comboBoxMAlign_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			mTimescaleClone.MiddleTier.Align = ((ComboBox)sender).SelectedIndex;
			if(activeHPanel != null)
				activeHPanel.Invalidate();
		}

		/// <summary>
		/// Fiscal year can shift both the tier labels and the grid, so both previews are repainted.
		/// </summary>
		private void checkBoxMFiscal_CheckedChanged(object sender, System.EventArgs e)
		{
			mTimescaleClone.MiddleTier.UseFiscalYear = ((CheckBox)sender).Checked;
			if(activeHPanel != null)
				activeHPanel.Invalidate();
			if(activeBPanel != null)
				activeBPanel.Invalidate();
		}

		/// <summary>
		/// Compare gets the proposed bottom units. On success the preview is realigned.
		/// SetStartCount aligns mProjectStart to a bottom-tier boundary using BottomYearStartMonth
		/// and WeekStart. UnitsDifCount counts steps from that point to Date, and AddUnit advances
		/// Count × count units. Example: Count 2 and count 5 advance 10 units. The result goes to
		/// the shared drawers, so every tab's preview moves.
		/// </summary>
		private void comboBoxBUnits_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			UnitsTypes mUnit = (UnitsTypes)(8 - ((ComboBox)sender).SelectedIndex);
			if(GanttUnit.Compare(mUnit, mTimescaleClone.BottomTier.Count, mTimescaleClone.MiddleTier.Units, mTimescaleClone.MiddleTier.Count))
			{
				mTimescaleClone.BottomTier.Units = mUnit;
				FillCombo(comboBoxBLabels, mUnit, mDatePattern.GetTimescaleDefaultID(1, mUnit));

				DateTime dt = GanttUnit.SetStartCount(mProjectStart, mTimescaleClone.BottomTier.Units, mTimescaleClone.BottomYearStartMonth, mTimescaleClone.WeekStart,  mTimescaleClone.BottomTier.Count);
				int count = GanttUnit.UnitsDifCount(dt, Date, mTimescaleClone.BottomTier.Units, mTimescaleClone.BottomTier.Count);
				dt = GanttUnit.AddUnit(dt, mTimescaleClone.BottomTier.Units, mTimescaleClone.BottomTier.Count * count);
				if(activeHPanel != null)
				{
					activeHPanel.mDraw.SetDate(dt);
					activeHPanel.Invalidate();
				}
				if(activeBPanel != null)
				{
					activeBPanel.mDraw.SetDate(dt);
					activeBPanel.Invalidate();
				}
			}
			else
			{
				((ComboBox)sender).SelectedIndex = 8 - (int)mTimescaleClone.BottomTier.Units; 

				ShowError();
			}

		}

		private void comboBoxBLabels_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			mTimescaleClone.BottomTier.Label = ((TimescaleSample)comboBoxBLabels.SelectedItem).ID;
			if(activeHPanel != null)
				activeHPanel.Invalidate();
			if(activeBPanel != null)
				activeBPanel.Invalidate();		
		}

		/// <summary>
		/// Same realignment as the bottom units handler, here driven by the proposed count. A
		/// rejected count is written back into the box, which re-enters this handler.
		/// </summary>
		private void numericUpDownBCount_ValueChanged(object sender, System.EventArgs e)
		{
			int mValue = (int)((NumericUpDown)sender).Value;
			if(GanttUnit.Compare(mTimescaleClone.BottomTier.Units, mValue,  mTimescaleClone.MiddleTier.Units, mTimescaleClone.MiddleTier.Count))
			{
				mTimescaleClone.BottomTier.Count = mValue;
				DateTime dt = GanttUnit.SetStartCount(mProjectStart, mTimescaleClone.BottomTier.Units, mTimescaleClone.BottomYearStartMonth, mTimescaleClone.WeekStart, mTimescaleClone.BottomTier.Count);
				int count = GanttUnit.UnitsDifCount(dt, Date, mTimescaleClone.BottomTier.Units, mTimescaleClone.BottomTier.Count);
				dt = GanttUnit.AddUnit(dt, mTimescaleClone.BottomTier.Units, mTimescaleClone.BottomTier.Count * count);
				if(activeHPanel != null)
				{
					activeHPanel.mDraw.SetDate(dt);
					activeHPanel.Invalidate();
				}
				if(activeBPanel != null)
				{
					activeBPanel.mDraw.SetDate(dt);
					activeBPanel.Invalidate();
				}
			}
			else
			{
				((NumericUpDown)sender).Value = mTimescaleClone.BottomTier.Count; 	

				ShowError();
			}
		}

		private void checkBoxBTick_CheckedChanged(object sender, System.EventArgs e)
		{
			mTimescaleClone.BottomTier.TickLines = ((CheckBox)sender).Checked;
			if(activeHPanel != null)
				activeHPanel.Invalidate();
		}

		private void comboBoxBAlign_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			mTimescaleClone.BottomTier.Align = ((ComboBox)sender).SelectedIndex;
			if(activeHPanel != null)
				activeHPanel.Invalidate();
		}

		private void checkBoxBFiscal_CheckedChanged(object sender, System.EventArgs e)
		{
			mTimescaleClone.BottomTier.UseFiscalYear = ((CheckBox)sender).Checked;
			if(activeHPanel != null)
				activeHPanel.Invalidate();
			if(activeBPanel != null)
				activeBPanel.Invalidate();
		}

		/// <summary>
		/// The top tier has no Compare check. Its label combo is refilled with 35 as the ID to
		/// preselect.
		/// </summary>
		private void comboBoxTUnits_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			mTimescaleClone.TopTier.Units = (UnitsTypes)(8 - ((ComboBox)sender).SelectedIndex);
			FillCombo(comboBoxTLabels, mTimescaleClone.TopTier.Units, 35);
			if(activeHPanel != null)
				activeHPanel.Invalidate();
		}
		private void comboBoxTLabels_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			mTimescaleClone.TopTier.Label = ((TimescaleSample)comboBoxTLabels.SelectedItem).ID;
			if(activeHPanel != null)
				activeHPanel.Invalidate();
			if(activeBPanel != null)
				activeBPanel.Invalidate();
		}

		/// <summary>
		/// Top count is stored without any tier-size check.
		/// </summary>
		private void numericUpDownTCount_ValueChanged(object sender, System.EventArgs e)
		{
			mTimescaleClone.TopTier.Count = (int)((NumericUpDown)sender).Value;
			if(activeHPanel != null)
				activeHPanel.Invalidate();
			if(activeBPanel != null)
				activeBPanel.Invalidate();
		}

		private void checkBoxTTick_CheckedChanged(object sender, System.EventArgs e)
		{
			mTimescaleClone.TopTier.TickLines = ((CheckBox)sender).Checked;
			if(activeHPanel != null)
				activeHPanel.Invalidate();
		}

		private void comboBoxTAlign_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			mTimescaleClone.TopTier.Align = ((ComboBox)sender).SelectedIndex;
			if(activeHPanel != null)
				activeHPanel.Invalidate();
		}

		private void checkBoxTFiscal_CheckedChanged(object sender, System.EventArgs e)
		{
			mTimescaleClone.TopTier.UseFiscalYear = ((CheckBox)sender).Checked;
			if(activeHPanel != null)
				activeHPanel.Invalidate();
		}

		/// <summary>
		/// The switch matches the designer Name values. SetLanguage changes only Text, so
		/// translation does not affect it. Besides the Enter/Esc buttons, it retargets which
		/// preview panels the handlers repaint.
		/// </summary>
		private void tabControl_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			switch(tabControl.SelectedTab.Name)
			{
				case "tabPageTopTier":
					AcceptButton = buttonTOK;
					CancelButton = buttonTCancel;
					activeHPanel = panelTPreviewHead;
					activeBPanel = panelTPreviewBack;
					break;
				case "tabPageMiddleTier":
					AcceptButton = buttonMOK;
					CancelButton = buttonMCancel;
					activeHPanel = panelMPreviewHead;
					activeBPanel = panelMPreviewBack;
					break;
				case "tabPageBottomTier":
					AcceptButton = buttonBOK;
					CancelButton = buttonBCancel;
					activeHPanel = panelBPreviewHead;
					activeBPanel = panelBPreviewBack;
					break;
				case "tabPageNonWorking":
					AcceptButton = buttonNOK;
					CancelButton = buttonNCancel;
					activeHPanel = panelNPreviewHead;
					activeBPanel = panelNPreviewBack;
					break;
			}
		}

		/// <summary>
		/// Focusing the visible tab's OK button first takes focus off any NumericUpDown still
		/// holding typed text. That makes it commit the text and raise ValueChanged, so the clone
		/// has the value before Copy runs. The clone is then copied into the caller's timescale and
		/// the dialog closes with OK.
		/// </summary>
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			if(tabControl.SelectedTab == tabPageTopTier)
				buttonTOK.Focus();
			if(tabControl.SelectedTab == tabPageMiddleTier)
				buttonMOK.Focus();
			if(tabControl.SelectedTab == tabPageBottomTier)
				buttonBOK.Focus();
			if(tabControl.SelectedTab == tabPageNonWorking)
				buttonNOK.Focus();

			mTimescale.Copy(mTimescaleClone);
			DialogResult = DialogResult.OK;
			Close();
		}
		
		
		private void ShowError()
		{
			// Shown modally over this dialog, with the translated ErrMsg when SetLanguage has set
			// it.
			MessageBox.Show(this, ErrMsg, "Velvario Project Viewer", MessageBoxButtons.OK, MessageBoxIcon.Exclamation );

		}

		/// <summary>
		/// Rebuilds the combo from the samples for mUnitType. If the sample list is null, the combo
		/// stays empty with nothing selected. If no sample has ID mDefault, nothing is selected
		/// either. If several samples share mDefault, the last one is selected, because
		/// SelectedItem is reassigned on each match.
		/// </summary>
		private void FillCombo(ComboBox mCombo, UnitsTypes mUnitType, int mDefault)
		{
			mCombo.Items.Clear();
			ArrayList tSamples = mDatePattern.GetTimescaleSamples(mUnitType);
			if(tSamples != null)
			{
				foreach(TimescaleSample item in tSamples)
				{
					mCombo.Items.Add(item);
					if(item.ID == mDefault)
						mCombo.SelectedItem = item;
				}
			}
		}

		//Members
		public struct ColorItem 
		{
			public string ColorName;
			public Color Color;

			public ColorItem(string mColorName, Color mColor)
			{
				ColorName = mColorName;
				Color = mColor;
			}
		}
		
		/// <summary>
		/// Built from Global.lang when the type is initialised, so the dictionary must be loaded
		/// before TimescaleDialog is first touched. There are 17 entries, matching the combo's
		/// MaxDropDownItems of 17. Position 0 and position 16 both use Color.Silver but carry
		/// different names.
		/// </summary>
		public static ColorItem[] ColorItems = new ColorItem[]{new ColorItem(Global.lang.HPVDictionary["kColor_Automatic"].ToString(), Color.Silver),
																  new ColorItem(Global.lang.HPVDictionary["kColor_Black"].ToString(), Color.Black),
																  new ColorItem(Global.lang.HPVDictionary["kColor_Red"].ToString(), Color.Red),
																  new ColorItem(Global.lang.HPVDictionary["kColor_Yellow"].ToString(), Color.Yellow),
																  new ColorItem(Global.lang.HPVDictionary["kColor_Lime"].ToString(), Color.Lime),
																  new ColorItem(Global.lang.HPVDictionary["kColor_Aqua"].ToString(), Color.Aqua),
																  new ColorItem(Global.lang.HPVDictionary["kColor_Blue"].ToString(), Color.Blue),
																  new ColorItem(Global.lang.HPVDictionary["kColor_Fuchsia"].ToString(), Color.Fuchsia),
																  new ColorItem(Global.lang.HPVDictionary["kColor_White"].ToString(), Color.White),
																  new ColorItem(Global.lang.HPVDictionary["kColor_Maroon"].ToString(), Color.Maroon),
																  new ColorItem(Global.lang.HPVDictionary["kColor_Green"].ToString(), Color.Green),
																  new ColorItem(Global.lang.HPVDictionary["kColor_Olive"].ToString(), Color.Olive),
																  new ColorItem(Global.lang.HPVDictionary["kColor_Navy"].ToString(), Color.Navy),
																  new ColorItem(Global.lang.HPVDictionary["kColor_Purple"].ToString(), Color.Purple),
																  new ColorItem(Global.lang.HPVDictionary["kColor_Teal"].ToString(), Color.Teal),
																  new ColorItem(Global.lang.HPVDictionary["kColor_Gray"].ToString(), Color.Gray),
																  new ColorItem(Global.lang.HPVDictionary["kColor_Silver"].ToString(), Color.Silver)};
	}
}

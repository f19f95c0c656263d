/*
 * Page setup dialog for printing a view or another printable document. It reads an
 * AdvancedPrintSettings (passed in, taken from the view, or created and attached to the view),
 * copies it and the view's texts into controls on tabs for page, margins, header, footer, legend
 * and sheet or calendar options, and writes them back only through SaveToSettings. The constructor
 * snapshots the settings with SetClone before loading, so a close that did not go through
 * buttonOk_Click restores them with ResetFromClone. Margins are held in hundredths of an inch and
 * shown in centimeters or inches through UnitRatio. Header, footer and legend each edit one
 * visible rich text box that stands in turn for three hidden left, center and right boxes, and
 * ReportDesignerHelpers inserts fields, fonts and pictures into it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.Drawing.Printing;
using Velvario.ZENBETRO.Mpp;
using Velvario.PrintEngine;
using VelvarioCustomControls;

namespace Velvario.Print
{
    /// <summary>
    /// Summary description for AdvancedPrintDialog.
    /// </summary>
    public partial class AdvancedPrintDialog : System.Windows.Forms.Form
    {
        /// <summary>
        /// An advanced print settings setting ready to be returned with the user's desired settings.
        /// </summary>
        public AdvancedPrintSettings APS;
        /// <summary>
        /// Source and target of the header, footer and legend texts and the legend width; when none
        /// is passed in, the constructor takes APS.ViewData.
        /// </summary>
        public ViewData View;
        /// <summary>
        /// Start of the timescale range as last parsed from either From box; SaveTimescale stores
        /// it only when it is strictly before DateTo.
        /// </summary>
        private DateTime DateFrom;
        /// <summary>
        /// Finish of the timescale range as last parsed from either To box; kept in step with both
        /// To pickers by SyncDates.
        /// </summary>
        private DateTime DateTo;
        /// <summary>
        /// Current margins in hundredths of an inch, in step with the four margin boxes so
        /// PanelPage_Paint can draw them; null until LoadFromSettings runs, in which case painting
        /// falls back to MarginsFromBoxes.
        /// </summary>
        private Margins Margin;
        /// <summary>
        /// IPrintable Document to print.
        /// </summary>
        public IPrintable PrintableDocument;
        /// <summary>
        /// Passed unchanged to PrintUtility.CallPrint2 when Print is pressed; nothing else in this
        /// class reads it.
        /// </summary>
        private bool _hppMode;
        /// <summary>
        /// Created before InitializeComponent and before LoadFromSettings, which uses it; it holds
        /// this dialog as the owner of the font and file dialogs it opens.
        /// </summary>
        private readonly AdvancedPrintDialog.ReportDesignerHelpers reportDesignerHelpers;
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.TabPage tabPage;
        private System.Windows.Forms.TabPage tabMargins;
        private System.Windows.Forms.TabPage tabView;
        private HSimpleUpAndDown numericUpDownAdjust;
        private HSimpleUpAndDown numericUpDownFitWide;
        private HSimpleUpAndDown numericUpDownFitTall;
        private HDatePicker dateTimePickerFrom;
        private HDatePicker dateTimePickerTo;
        private HCheckBox checkBoxPrintNotes;
        private HRadioButton radioButtonTimescaleAll;
        private HRadioButton radioButtonTimescaleDates;
        private System.Windows.Forms.ListView listViewTaskFrom;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ListView listViewTaskTo;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private HLabel labelFromDate;
        private HLabel labelToDate;
        private HLabel labelTimescale;
        private HButton buttonPPrintPreview;
        private HButton buttonPCancel;
        private HButton buttonPHelp;
        private HButton buttonPPrint;
        private HButton buttonPOK;
        private HButton buttonPOptions;
        private HButton buttonMOptions;
        private HButton buttonMOK;
        private HButton buttonMPrintPreview;
        private HButton buttonMCancel;
        private HButton buttonMHelp;
        private HButton buttonMPrint;
        /// <summary>
        /// Set only by buttonOk_Click; when it is still false at close, the settings are rolled
        /// back to the snapshot taken in the constructor.
        /// </summary>
        private bool ClosedOK;
        private HTabControl tabControl;
        private HButton buttonVOptions;
        private HButton buttonVOK;
        private HButton buttonVPrintPreview;
        private HButton buttonVCancel;
        private HButton buttonVHelp;
        private HButton buttonVPrint;
        private HButton buttonTROptions;
        private HButton buttonTROK;
        private HButton buttonTRPrintPreview;
        private HButton buttonTRCancel;
        private HButton buttonTRPrint;
        private HHorizontalLine horizontalLine1;
        private HHorizontalLine horizontalLine2;
        private HHorizontalLine horizontalLine3;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private HRadioButton radioButtonAdjust;
        private HRadioButton radioButtonFit;
        private HRadioButton radioButtonPortrait;
        private HComboBox comboBoxPaperSizes;
        private System.Windows.Forms.Panel panel3;
        private HHorizontalLine horizontalLine4;
        private System.Windows.Forms.Panel panel4;
        private HHorizontalLine horizontalLine5;
        private System.Windows.Forms.Panel panel5;
        private HLabel label17;
        private HLabel label18;
        private HLabel label19;
        private HLabel label20;
        private System.Windows.Forms.Panel panelPortrait;
        private System.Windows.Forms.Panel panelLandscape;
        private HRadioButton radioButtonLandscape;
        private HSimpleUpAndDown numericUpDownTop;
        private HSimpleUpAndDown numericUpDownBottom;
        private HSimpleUpAndDown numericUpDownRight;
        private HSimpleUpAndDown numericUpDownLeft;
        private System.Windows.Forms.TabPage tabTR;
        private HSimpleUpAndDown numericUpDownPageNumber;
        private HLabel labelAdjust;
        private HLabel labelFitWide;
        private HLabel labelFitTall;
        private HRadioButton radioButtonTRRange;
        private HRadioButton radioButtonTRAll;
        private HCheckBox checkBoxPrintColumns;
        private HSimpleUpAndDown numericUpDownPrintColumns;
        private HLabel labelPrintColumns;
        private HRadioButton radioButtonBNone;
        private HRadioButton radioButtonBEvery;
        private HCheckBox checkBoxPrintAllColumns;
        private System.Windows.Forms.TabPage tabLegend;
        private HRadioButton radioButtonLEvery;
        private HRadioButton radioButtonLLegend;
        private HRadioButton radioButtonLNone;
        private System.Windows.Forms.Panel panelLegend;
        private System.Windows.Forms.FontDialog fontDialogLegendLabels;
        private HButton buttonLegendLabels;
        private HSimpleUpAndDown numericUpDownLWidth;
        private int itemsCount;
        private TabPage tabViewCalendar;
        private HHorizontalLine horizontalLine6;
        private Panel panel6;
        private HHorizontalLine horizontalLine7;
        private HHorizontalLine horizontalLine8;
        private Panel panel7;
        private HLabel labelNFromDate;
        private HLabel labelNToDate;
        private HRadioButton radioButtonNTimescaleDates;
        private HRadioButton radioButtonNTimescaleAll;
        private HLabel labelCFromDate;
        private HLabel labelCToDate;
        private HRadioButton radioButtonCTimescaleDates;
        private HRadioButton radioButtonCTimescaleAll;
        private HDatePicker dateTimePickerNTo;
        private HDatePicker dateTimePickerNFrom;
        private HButton cmdLegendOptions;
        private HButton cmdLegendOK;
        private HButton cmdLegendPrintPreview;
        private HButton cmdLegendCancel;
        private HButton cmdLegendHelp;
        private HButton cmdLegendPrint;
        private HLabel labelLegendOn;
        private HLabel labelWidth;
        private HLabel labelIn;
        private HButton buttonCVOptions;
        private HButton buttonCVOK;
        private HButton buttonCVPrintPreview;
        private HButton buttonCVCancel;
        private HButton buttonCVPrint;
        private HLabel labelPrint;
        private HDatePicker dateTimePickerCTo;
        private HDatePicker dateTimePickerCFrom;
        private HLabel labelDetails;
        private HLabel labelMonthsPerPage;
        private HCheckBox checkBoxPrintTitle;
        private HCheckBox checkBoxCPrintNotes;
        private HCheckBox checkBoxShowAdditional;
        private HRadioButton radioButtonMonths1;
        private HRadioButton radioButtonMonths2;
        private HRadioButton radioButtonSEvery;
        private HRadioButton radioButtonSLast;
        private HLabel labelOrientation;
        private HLabel labelScaling;
        private HLabel labelFirstPage;
        private HLabel labelPaperSize;
        private HLabel labelOther;
        private HLabel labelTop;
        private HLabel labelRight;
        private HLabel labelLeft;
        private HLabel labelBottom;
        private HLabel labelBorders;
        private HLabel labelNTimescale;
        private HLabel labelCTimescale;
        private HLabel labelFrom;
        private HLabel labelTo;
        private TabPage tabHeader;
        private TabPage tabFooter;
        private HTabControl tcHeadAlignment;
        private TabPage tabHeadLeft;
        private TabPage tabHeadCenter;
        private TabPage tabHeadRight;
        private HButton cmdHeadOptions;
        private HButton cmdHeadOK;
        private HButton cmdHeadPrintPreview;
        private HButton cmdHeadCancel;
        private HButton cmdHeadHelp;
        private HButton cmdHeadPrint;
        private Panel panel8;
        /// <summary>
        /// Alignment of the header part being edited, set from the selected Left, Center or Right
        /// tab; ShowPart applies it to the whole editor text.
        /// </summary>
        public HorizontalAlignment _HeaderAlign;
        public HorizontalAlignment _FooterAlign;
        public HorizontalAlignment _LegendAlign;
        /// <summary>
        /// Hidden holder of the left header text; the three header holders are what the preview
        /// draws and what SaveToSettings writes to the view as RTF.
        /// </summary>
        public HRichTextBox txtHeadLeft;
        public HRichTextBox txtHeadCenter;
        public HRichTextBox txtHeadRight;
        public HRichTextBox txtFootLeft;
        public HRichTextBox txtFootCenter;
        public HRichTextBox txtFootRight;
        public HRichTextBox txtLegendLeft;
        public HRichTextBox txtLegendCenter;
        public HRichTextBox txtLegendRight;
        /// <summary>
        /// Receives APS and the three header holders in LoadFromSettings; KeepPart invalidates it
        /// after each edit so it redraws.
        /// </summary>
        private PanelPreview fraHeadPreview;
        private HLabel lblHeadPreview;
        /// <summary>
        /// The one visible header editor; its Tag names the hidden holder it currently stands for.
        /// </summary>
        private HRichTextBox txtHeadAlignment;
        private HButton cmdHeadAddProjectFields;
        private HButton cmdHeadAddGeneral;
        public HComboBox cboHeadProjectFields;
        public HComboBox cboHeadGeneral;
        private HLabel lblHeadProjectFields;
        private HLabel lblHeadGeneral;
        private HButton cmdHeadInsertPicture;
        private HButton cmdHeadInsertFileName;
        private HButton cmdHeadInsertCurrentTime;
        private HButton cmdHeadInsertCurrentDate;
        private HButton cmdHeadTotalPageCount;
        private HButton cmdHeadInsertPageNumber;
        private HButton cmdHeadFormatTextFont;
        private HTabControl tcFootAlignment;
        private PanelPreview fraFootPreview;
        private HLabel lblFootPreview;
        private HButton cmdFootInsertPicture;
        private HButton cmdFootInsertFileName;
        private HButton cmdFootInsertCurrentTime;
        private HButton cmdFootInsertCurrentDate;
        private HButton cmdFootTotalPageCount;
        private HButton cmdFootInsertPageNumber;
        private HButton cmdFootFormatTextFont;
        public HComboBox cboFootGeneral;
        private HLabel lblFootGeneral;
        private HButton cmdFootOptions;
        private HButton cmdFootOk;
        private HButton cmdFootPrintPreview;
        private HButton cmdFootCancel;
        private HButton cmdFootHelp;
        private HButton cmdFootPrint;
        private TabPage tabFootLeft;
        private TabPage tabFootCenter;
        private TabPage tabFootRight;
        private HButton cmdFootAddProjectFields;
        private HButton cmdFootAddGeneral;
        public HComboBox cboFootProjectFields;
        private HLabel lblFootProjectFields;
        private ToolTip tooltopHF;
        private HRichTextBox txtFootAlignment;
        private HCheckBox checkBoxPrintBlankPages;
        private Button cmdLegendAddProjectFields;
        private Button cmdLegendAddGeneral;
        public HComboBox cboLegendProjectFields;
        public HComboBox cboLegendGeneral;
        private Label lblLegendProjectFields;
        private Label lblLegendGeneral;
        private Button cmdLegendInsertPicture;
        private Button cmdLegendInsertFileName;
        private Button cmdLegendInsertCurrentTime;
        private Button cmdLegendInsertCurrentDate;
        private Button cmdLegendTotalPageCount;
        private Button cmdLegendInsertPageNumber;
        private Button cmdLegendFormatTextFont;
        private RichTextBox txtLegendAlignment;
        private HTabControl tcLegendAlignment;
        private System.Windows.Forms.TabPage tabLegendLeft;
        private System.Windows.Forms.TabPage tabLegendCenter;
        private System.Windows.Forms.TabPage tabLegendRight;
        private PanelPreview fraLegendPreview;
        private Label lblLegendPreview;
        /// <summary>
        /// Project file taken from the settings, else from the view; null when neither has one.
        /// </summary>
        public MPPFile mFile;
        // used to prevent screen flickering when a date changes
        private bool inDateChange;
        /// <summary>
        /// Guards radioButtonTimescaleAll_CheckedChanged against re-entry, since setting the paired
        /// radio buttons inside it raises the same handler again.
        /// </summary>
        private bool inRadioCheck;
        /// <summary>
        /// Unit label shown beside the four margin boxes and the legend width box.
        /// </summary>
        protected string UnitName;
        /// <summary>
        /// Hundredths of an inch per displayed unit: 100 for inches and 100 / 2.54, about 39.37,
        /// for centimeters. A stored margin of 79 shows as 0.79 in. or about 2.01 cm.
        /// </summary>
        protected float UnitRatio;

        #region Opening
        /// <summary>
        /// Page setup of a view (desktop File menu), opened on tab startTab.
        /// </summary>
        public AdvancedPrintDialog(SettingType settingType, int startTab, ViewData view, IPrintable doc)
            : this(settingType, startTab, view, doc, false, null)
        {
        }

        /// <summary>
        /// Page setup of doc: the settings given, else those of the view (made for it when it has
        /// none). The tabs offered follow settingType and the settings' Has* choices; the choices
        /// are stored back only on OK, Print or Print Preview.
        /// </summary>
        public AdvancedPrintDialog(SettingType settingType, int startTab, ViewData view, IPrintable doc, bool hppMode, AdvancedPrintSettings settings)
        {
            // These three are stored first because choosing the settings below falls back on the
            // view.
            View = view;
            PrintableDocument = doc;
            _hppMode = hppMode;
            // Explicit settings win over the view's; the as cast yields null when the view's
            // settings are of another type, which then leads to new settings being created.
            APS = settings ?? (view != null ? view.AdvancedPrintSettings as AdvancedPrintSettings : null);
            if (APS == null)
            {
                // New settings are attached to the view so that later openings of the dialog for
                // the same view find and reuse them.
                APS = new AdvancedPrintSettings(settingType, view.ScreenType, view);
                view.AdvancedPrintSettings = APS;
            }
            // When no view was passed, the view recorded in the settings supplies the texts and
            // legend options.
            if (View == null) View = APS.ViewData;
            // The settings' own project file comes first; the view's is the fallback.
            mFile = APS.mFile ?? (View != null ? View.mFile : null);
            reportDesignerHelpers = new ReportDesignerHelpers(this);

            // Creates all controls; every step below touches them, so nothing reading a control
            // may move above this line.
            InitializeComponent();

            // Snapshot taken before any control writes into APS, so the rollback at close restores
            // exactly the state at opening, including writes made mid-dialog by
            // buttonOptions_Click.
            APS.SetClone();
            // The current region decides the unit: metric regions show centimeters, the others
            // inches.
            bool metric = RegionInfo.CurrentRegion.IsMetric;
            UnitName = metric ? "cm" : "in.";
            UnitRatio = metric ? 100f / 2.54f : 100f;
            // The four margin unit labels and the legend width unit label all show the same unit
            // name.
            foreach (HLabel unit in new[] { label17, label18, label19, label20, labelIn })
                unit.Text = UnitName;

            // Both small page pictures share one paint handler, which tells them apart by sender.
            panelPortrait.Paint += PanelPage_Paint;
            panelLandscape.Paint += PanelPage_Paint;
            // Tabs are removed before loading and before startTab is applied, because startTab
            // indexes the tabs that remain and SaveToSettings checks which tabs are still present.
            ChooseTabs(settingType);
            LoadFromSettings();
            // startTab is clamped into the tabs left: with four tabs left, 7 selects index 3 and
            // -1 selects index 0.
            tabControl.SelectedIndex = Math.Max(0, Math.Min(startTab, tabControl.TabCount - 1));
            // Called directly so AcceptButton and CancelButton follow the tab shown even when the
            // selected index did not change.
            tabControl_SelectedIndexChanged(tabControl, EventArgs.Empty);
        }

        /// <summary>
        /// Reports and other printables get page, margins, header and footer; views also the
        /// legend and either the calendar or the sheet options. The task range is not offered.
        /// </summary>
        private void ChooseTabs(SettingType settingType)
        {
            bool view = settingType == SettingType.View;
            // The screen type counts as a calendar when its enum name contains "calendar" in any
            // letter case.
            bool calendar = APS.ScreenType.ToString().IndexOf("calendar", StringComparison.OrdinalIgnoreCase) >= 0;
            // The task range tab is removed in every case, so its buttons are never shown.
            tabControl.TabPages.Remove(tabTR);
            // The legend tab stays only for a view whose settings offer a legend.
            if (!view || !APS.HasLegend) tabControl.TabPages.Remove(tabLegend);
            // For a view exactly one of the sheet and calendar tabs stays; for other setting types
            // neither does.
            if (!view || calendar) tabControl.TabPages.Remove(tabView);
            if (!view || !calendar) tabControl.TabPages.Remove(tabViewCalendar);

            // Without printer settings, orientation, paper size and margins cannot be changed; the
            // boxes keep what LoadFromSettings put in them.
            bool printer = APS.GetPrinterSettings() != null;
            radioButtonPortrait.Enabled = radioButtonLandscape.Enabled = comboBoxPaperSizes.Enabled = printer;
            numericUpDownTop.Enabled = numericUpDownBottom.Enabled = numericUpDownLeft.Enabled = numericUpDownRight.Enabled = printer;
            // Fit needs both HasScaling and HasScalingFitInto, Adjust only HasScaling; the number
            // boxes are enabled in radioButtonAdjust_CheckedChanged.
            radioButtonAdjust.Enabled = APS.HasScaling;
            radioButtonFit.Enabled = APS.HasScaling && APS.HasScalingFitInto;
            numericUpDownPageNumber.Enabled = APS.HasPageNumber;
            radioButtonBEvery.Enabled = radioButtonBNone.Enabled = APS.HasBorder;
            radioButtonNTimescaleAll.Enabled = radioButtonNTimescaleDates.Enabled = APS.HasTimescale;
            // The Print buttons on every tab show only when the settings allow printing and there
            // is a document to print.
            foreach (HButton b in new[] { buttonPPrint, buttonMPrint, cmdHeadPrint, cmdFootPrint, buttonCVPrint, cmdLegendPrint, buttonVPrint, buttonTRPrint })
                b.Visible = APS.HasPrintButton && PrintableDocument != null;
            // The Print Preview buttons follow the same rule with HasPrintPreviewButton.
            foreach (HButton b in new[] { buttonPPrintPreview, buttonMPrintPreview, cmdHeadPrintPreview, cmdFootPrintPreview, buttonCVPrintPreview, cmdLegendPrintPreview, buttonVPrintPreview, buttonTRPrintPreview })
                b.Visible = APS.HasPrintPreviewButton && PrintableDocument != null;
        }

        /// <summary>
        /// Copies APS and the view into the controls. It runs at opening and again after the
        /// printer is changed in buttonOptions_Click, so each list is cleared before it is filled.
        /// </summary>
        private void LoadFromSettings()
        {
            PrinterSettings printer = APS.GetPrinterSettings();
            PageSettings page = printer != null ? printer.DefaultPageSettings : null;

            // Page
            bool landscape = page != null && page.Landscape;
            radioButtonLandscape.Checked = landscape;
            radioButtonPortrait.Checked = !landscape;
            // The handler is called directly so the page pictures match even when Checked did not
            // change and no event fires.
            radioButtonPortrait_CheckedChanged(radioButtonPortrait, EventArgs.Empty);
            radioButtonFit.Checked = APS.Scaling == ScalingType.Fit;
            radioButtonAdjust.Checked = !radioButtonFit.Checked;
            // Called directly for the same reason, so the Adjust and Fit boxes are enabled to
            // match the loaded choice.
            radioButtonAdjust_CheckedChanged(radioButtonAdjust, EventArgs.Empty);
            numericUpDownAdjust.Amount = APS.AdjustTo;
            numericUpDownFitWide.Amount = APS.FitTo.Width;
            numericUpDownFitTall.Amount = APS.FitTo.Height;
            numericUpDownPageNumber.Amount = APS.FirstPageNumber;
            // Cleared because this method can run again after the printer changes, and the new
            // printer may offer other papers.
            comboBoxPaperSizes.Items.Clear();
            if (printer != null)
            {
                foreach (PaperSize paper in printer.PaperSizes)
                {
                    comboBoxPaperSizes.Items.Add(paper.PaperName);
                    // The entry matching the current paper name is selected; when none matches,
                    // nothing is selected and SaveToSettings leaves the paper size as it was.
                    if (paper.PaperName == page.PaperSize.PaperName) comboBoxPaperSizes.SelectedIndex = comboBoxPaperSizes.Items.Count - 1;
                }
            }

            // Margins
            Margins m = APS.GetMargins() ?? new Margins(50, 50, 50, 50);
            // Margins takes left, right, top, bottom in that order; Margin is a new object, not
            // the one GetMargins returned. When GetMargins gives null, 50 hundredths, half an
            // inch, is used on each side.
            Margin = new Margins(m.Left, m.Right, m.Top, m.Bottom);
            // Stored hundredths divided by UnitRatio: a top margin of 50 shows as 0.5 in. or 50 /
            // 39.37, about 1.27 cm.
            numericUpDownTop.Amount = m.Top / UnitRatio;
            numericUpDownBottom.Amount = m.Bottom / UnitRatio;
            numericUpDownLeft.Amount = m.Left / UnitRatio;
            numericUpDownRight.Amount = m.Right / UnitRatio;
            // Any border type other than None shows as Every; SaveToSettings keeps that stored
            // type unless None is chosen.
            radioButtonBNone.Checked = APS.Borders == BordersType.None;
            radioButtonBEvery.Checked = !radioButtonBNone.Checked;

            // Header, footer and legend texts
            if (View != null)
            {
                // SetText loads RTF as RTF and anything else as plain text, so texts stored either
                // way can be edited.
                reportDesignerHelpers.SetText(txtHeadLeft, View.Header_RTF_Left);
                reportDesignerHelpers.SetText(txtHeadCenter, View.Header_RTF_Center);
                reportDesignerHelpers.SetText(txtHeadRight, View.Header_RTF_Right);
                reportDesignerHelpers.SetText(txtFootLeft, View.Footer_RTF_Left);
                reportDesignerHelpers.SetText(txtFootCenter, View.Footer_RTF_Center);
                reportDesignerHelpers.SetText(txtFootRight, View.Footer_RTF_Right);
                reportDesignerHelpers.SetText(txtLegendLeft, View.Legend_RTF_Left);
                reportDesignerHelpers.SetText(txtLegendCenter, View.Legend_RTF_Center);
                reportDesignerHelpers.SetText(txtLegendRight, View.Legend_RTF_Right);
                // LegendWidth is in inches: with inches the box shows the same number, and with
                // centimeters a width of 2 shows 200 / 39.37, about 5.08.
                numericUpDownLWidth.Amount = (float)(View.LegendWidth * 100 / UnitRatio);
                // A null font keeps whatever font the dialog already has; the color is copied as
                // given.
                if (View.LegendBarLabelsFont != null) fontDialogLegendLabels.Font = View.LegendBarLabelsFont;
                fontDialogLegendLabels.Color = View.LegendBarLabelsColor;
            }
            // Each preview gets the settings and its three hidden holders, not the visible editor.
            fraHeadPreview.SetTexts(APS, txtHeadLeft, txtHeadCenter, txtHeadRight);
            fraFootPreview.SetTexts(APS, txtFootLeft, txtFootCenter, txtFootRight);
            fraLegendPreview.SetTexts(APS, txtLegendLeft, txtLegendCenter, txtLegendRight);
            // Each general fields list is filled with the same fixed names.
            foreach (HComboBox box in new[] { cboHeadGeneral, cboFootGeneral, cboLegendGeneral })
                reportDesignerHelpers.FillGeneralFields(box);
            // Each project fields list is filled from MPPFields.HF_TASKS.
            foreach (HComboBox box in new[] { cboHeadProjectFields, cboFootProjectFields, cboLegendProjectFields })
                reportDesignerHelpers.FillProjectFields(box);
            // Loads the selected part into each editor and sets its Tag; until this runs, KeepPart
            // ignores edits in that editor.
            tcHeadAlignment_SelectedIndexChanged(tcHeadAlignment, EventArgs.Empty);
            tcFootAlignment_SelectedIndexChanged(tcFootAlignment, EventArgs.Empty);
            tcLegendAlignment_SelectedIndexChanged(tcLegendAlignment, EventArgs.Empty);
            // The three legend buttons are set one by one from the same stored value.
            radioButtonLEvery.Checked = APS.PrintLegend == LegendType.EveryPage;
            radioButtonLLegend.Checked = APS.PrintLegend == LegendType.LegendPage;
            radioButtonLNone.Checked = APS.PrintLegend == LegendType.None;

            // View: sheet columns, notes, blank pages, timescale
            checkBoxPrintAllColumns.Checked = APS.PrintAllColumns;
            checkBoxPrintColumns.Checked = APS.PrintColumns;
            numericUpDownPrintColumns.Amount = APS.PrintColumnsCount;
            // The sheet and calendar notes boxes share one setting; only the one on the tab that
            // remains is read back.
            checkBoxPrintNotes.Checked = checkBoxCPrintNotes.Checked = APS.PrintNotes;
            checkBoxPrintBlankPages.Checked = APS.PrintBlankPages;
            DateFrom = APS.TimescaleStart;
            DateTo = APS.TimescaleFinish;
            // Raised while the pickers are set so the TextChanged handlers do not parse these
            // values and overwrite DateFrom and DateTo.
            inDateChange = true;
            dateTimePickerNFrom.DateTime = dateTimePickerCFrom.DateTime = DateFrom;
            dateTimePickerNTo.DateTime = dateTimePickerCTo.DateTime = DateTo;
            inDateChange = false;
            bool dates = APS.Timescale == TimescaleType.Dates;
            // The sheet and calendar radio buttons are set together so whichever tab remains shows
            // the stored choice.
            radioButtonNTimescaleDates.Checked = radioButtonCTimescaleDates.Checked = dates;
            radioButtonNTimescaleAll.Checked = radioButtonCTimescaleAll.Checked = !dates;
            // A null sender makes the handler read the sheet view's Dates button, which was just
            // set, and enable the date pickers to match.
            radioButtonTimescaleAll_CheckedChanged(null, EventArgs.Empty);

            // Calendar view
            radioButtonMonths2.Checked = APS.PrintMonthsPerPage == 2;
            radioButtonMonths1.Checked = !radioButtonMonths2.Checked;
            checkBoxPrintTitle.Checked = APS.PrintTitle;
            checkBoxShowAdditional.Checked = APS.ShowAdditional;
            radioButtonSLast.Checked = APS.ShowAdditionalType == AdditionalType.AfterLastPage;
            radioButtonSEvery.Checked = !radioButtonSLast.Checked;
            // Called directly so the two placement buttons are enabled only when additional
            // information is shown.
            checkBoxShowAdditional_CheckedChanged(checkBoxShowAdditional, EventArgs.Empty);
        }
        #endregion

        #region Storing the choices
        /// <summary>
        /// Writes the controls back into APS and the view; it runs on OK, Print, Print Preview and
        /// before the printer changes. Groups belonging to removed tabs are skipped, so their
        /// stored values stay as they were loaded.
        /// </summary>
        private void SaveToSettings()
        {
            PrinterSettings printer = APS.GetPrinterSettings();
            if (printer != null)
            {
                // The printer's default page settings are changed in place and then handed to APS.
                PageSettings page = printer.DefaultPageSettings;
                page.Landscape = radioButtonLandscape.Checked;
                // The paper is matched by name; with no selection the cast gives null, no name
                // matches and the paper size is left unchanged.
                foreach (PaperSize paper in printer.PaperSizes)
                    if (paper.PaperName == (string)comboBoxPaperSizes.SelectedItem) page.PaperSize = paper;
                // Margins are rounded to whole hundredths of an inch by MarginsFromBoxes.
                page.Margins = MarginsFromBoxes();
                APS.SetPageSettings(page);
            }

            APS.Scaling = radioButtonFit.Checked ? ScalingType.Fit : ScalingType.Adjust;
            // The cast truncates toward zero: 75.9 stores 75.
            APS.AdjustTo = (int)numericUpDownAdjust.Amount;
            APS.FitTo = new Size((int)numericUpDownFitWide.Amount, (int)numericUpDownFitTall.Amount);
            APS.FirstPageNumber = (int)numericUpDownPageNumber.Amount;
            // Choosing Every turns a stored None into EveryPage but keeps any other non-None type
            // already stored.
            if (radioButtonBNone.Checked) APS.Borders = BordersType.None;
            else if (APS.Borders == BordersType.None) APS.Borders = BordersType.EveryPage;

            if (View != null)
            {
                // Header and footer texts are always written when there is a view; legend values
                // only when the legend tab remains.
                View.Header_RTF_Left = txtHeadLeft.Rtf;
                View.Header_RTF_Center = txtHeadCenter.Rtf;
                View.Header_RTF_Right = txtHeadRight.Rtf;
                View.Footer_RTF_Left = txtFootLeft.Rtf;
                View.Footer_RTF_Center = txtFootCenter.Rtf;
                View.Footer_RTF_Right = txtFootRight.Rtf;
                if (tabControl.TabPages.Contains(tabLegend))
                {
                    View.Legend_RTF_Left = txtLegendLeft.Rtf;
                    View.Legend_RTF_Center = txtLegendCenter.Rtf;
                    View.Legend_RTF_Right = txtLegendRight.Rtf;
                    // The reverse of loading: 5.08 cm times 39.37 over 100 stores about 2 inches.
                    View.LegendWidth = numericUpDownLWidth.Amount * UnitRatio / 100;
                    View.LegendBarLabelsFont = fontDialogLegendLabels.Font;
                    View.LegendBarLabelsColor = fontDialogLegendLabels.Color;
                }
                // Attaches these settings to the view, so a view that had other settings now
                // refers to these.
                View.AdvancedPrintSettings = APS;
            }
            if (tabControl.TabPages.Contains(tabLegend))
                APS.PrintLegend = radioButtonLNone.Checked ? LegendType.None : radioButtonLLegend.Checked ? LegendType.LegendPage : LegendType.EveryPage;

            if (tabControl.TabPages.Contains(tabView))
            {
                APS.PrintAllColumns = checkBoxPrintAllColumns.Checked;
                APS.PrintColumns = checkBoxPrintColumns.Checked;
                APS.PrintColumnsCount = (int)numericUpDownPrintColumns.Amount;
                APS.PrintNotes = checkBoxPrintNotes.Checked;
                APS.PrintBlankPages = checkBoxPrintBlankPages.Checked;
                // The sheet tab's Dates button decides the timescale here.
                SaveTimescale(radioButtonNTimescaleDates.Checked);
            }
            if (tabControl.TabPages.Contains(tabViewCalendar))
            {
                // Any choice other than two months stores one month per page.
                APS.PrintMonthsPerPage = radioButtonMonths2.Checked ? 2 : 1;
                APS.PrintTitle = checkBoxPrintTitle.Checked;
                APS.ShowAdditional = checkBoxShowAdditional.Checked;
                APS.ShowAdditionalType = radioButtonSLast.Checked ? AdditionalType.AfterLastPage : AdditionalType.AfterEveryPage;
                // The sheet and calendar tabs never remain together, so PrintNotes is written from
                // one of them only.
                APS.PrintNotes = checkBoxCPrintNotes.Checked;
                // The calendar tab's Dates button decides the timescale here.
                SaveTimescale(radioButtonCTimescaleDates.Checked);
            }
        }

        /// <summary>
        /// A range whose start is not before its finish prints the whole timescale.
        /// </summary>
        private void SaveTimescale(bool dates)
        {
            // Start and finish are stored only together with Dates; equal dates, or a start after
            // the finish, store All and leave the stored dates unchanged.
            if (dates && DateFrom < DateTo)
            {
                APS.Timescale = TimescaleType.Dates;
                APS.TimescaleStart = DateFrom;
                APS.TimescaleFinish = DateTo;
            }
            else APS.Timescale = TimescaleType.All;
        }

        private Margins MarginsFromBoxes()
        {
            // Displayed values times UnitRatio, rounded with Math.Round's default to-even rule:
            // 1.27 cm gives 50.0, which stays 50, and 0.125 in. gives 12.5, which becomes 12. The
            // argument order is left, right, top, bottom.
            return new Margins((int)Math.Round(numericUpDownLeft.Amount * UnitRatio), (int)Math.Round(numericUpDownRight.Amount * UnitRatio),
                               (int)Math.Round(numericUpDownTop.Amount * UnitRatio), (int)Math.Round(numericUpDownBottom.Amount * UnitRatio));
        }
        #endregion

        #region Buttons
        private void buttonOk_Click(object sender, EventArgs e)
        {
            // Saving happens before ClosedOK is set, so a close always finds the settings already
            // written.
            SaveToSettings();
            // Set before DialogResult so the close handler does not roll the saved settings back.
            ClosedOK = true;
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Cancel (or closing the window) puts back the settings as they were when it opened.
        /// </summary>
        private void AdvancedPrintDialog_Closed(object sender, EventArgs e)
        {
            // ResetFromClone returns APS to the snapshot from SetClone, undoing writes made by
            // buttonOptions_Click as well.
            if (!ClosedOK) APS.ResetFromClone();
        }

        /// <summary>
        /// Keeps the choices and previews doc; from the preview window, its page setup just closes
        /// so that the preview is drawn again.
        /// </summary>
        private void buttonPrintPreview_Click(object sender, EventArgs e)
        {
            // Saves and marks the dialog as OK first, so the Close below keeps the choices.
            buttonOk_Click(sender, e);
            // A new preview opens only when none is open and there is a document.
            if (PrintPreview2.OpenedInstance == null && PrintableDocument != null)
            {
                // Hidden so the dialog does not stay over the preview window while it is open.
                Hide();
                PrintUtility.CallPrintPreview(Owner, PrintableDocument, APS, "No printer installed");
            }
            // Closes in every case, with the choices already saved.
            Close();
        }

        private void buttonPrint_Click(object sender, EventArgs e)
        {
            // Saves and marks the dialog as OK first, so the Close below keeps the choices.
            buttonOk_Click(sender, e);
            if (PrintableDocument != null)
            {
                Hide();
                // The saved settings and _hppMode go to the print call; the dialog is hidden first
                // so it does not cover what the print call shows.
                PrintUtility.CallPrint2(Owner, PrintableDocument, APS, "No printer installed", _hppMode);
            }
            Close();
        }

        /// <summary>
        /// The printer and its options, in the print dialog; paper sizes follow the printer chosen.
        /// </summary>
        private void buttonOptions_Click(object sender, EventArgs e)
        {
            PrinterSettings printer = APS.GetPrinterSettings();
            // Without printer settings the button does nothing.
            if (printer == null) return;
            using (PrintDialog dialog = new PrintDialog())
            {
                // The print dialog works on a clone, so cancelling it leaves the printer stored in
                // APS untouched.
                dialog.PrinterSettings = (PrinterSettings)printer.Clone();
                dialog.UseEXDialog = true;
                if (dialog.ShowDialog(this) != DialogResult.OK) return;
                // Current control values are saved first because LoadFromSettings below rereads
                // everything from APS and would otherwise drop unsaved edits; the rollback at
                // close still undoes these writes.
                SaveToSettings();
                APS.SetPrinterSettings(dialog.PrinterSettings);
                // Reloads so the paper list, orientation and margins reflect the newly chosen
                // printer.
                LoadFromSettings();
            }
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the link from ExternalFunkLinkBuilder with the shell; any exception is
                // shown in a message box instead of being thrown.
                System.Diagnostics.Process.Start(UPSClient_PCL.Funks.ExternalFunkLinkBuilder.GetLink(49));
            }
            catch (Exception ex)
            {
                HMessageBox.Show(ex.Message, this);
            }
        }

        private void buttonLegendLabels_Click(object sender, EventArgs e)
        {
            // The result is not checked; the dialog's Font and Color are read when the legend is
            // saved.
            fontDialogLegendLabels.ShowDialog(this);
        }
        #endregion

        #region Page and margins tabs
        private void radioButtonPortrait_CheckedChanged(object sender, EventArgs e)
        {
            // Only the picture for the chosen orientation is shown, and its icon gets a frame.
            panelPortrait.Visible = radioButtonPortrait.Checked;
            panelLandscape.Visible = !radioButtonPortrait.Checked;
            pictureBox1.BorderStyle = radioButtonPortrait.Checked ? BorderStyle.FixedSingle : BorderStyle.None;
            pictureBox2.BorderStyle = radioButtonPortrait.Checked ? BorderStyle.None : BorderStyle.FixedSingle;
        }

        private void radioButtonAdjust_CheckedChanged(object sender, EventArgs e)
        {
            // The percentage box works only with Adjust chosen and scaling allowed; the wide and
            // tall boxes only with Fit chosen and fit-into allowed.
            numericUpDownAdjust.Enabled = radioButtonAdjust.Checked && APS.HasScaling;
            numericUpDownFitWide.Enabled = numericUpDownFitTall.Enabled = !radioButtonAdjust.Checked && APS.HasScalingFitInto;
        }

        private void comboBoxPaperSizes_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only repaints; PanelPage_Paint reads the page size from the printer's stored page
            // settings, not from this list.
            panelPortrait.Invalidate();
            panelLandscape.Invalidate();
        }

        private void numericUpDownMargins_ValueChanged(object sender, EventArgs e)
        {
            // Margin is rebuilt from all four boxes so the drawing follows each change.
            Margin = MarginsFromBoxes();
            panelPortrait.Invalidate();
            panelLandscape.Invalidate();
        }

        /// <summary>
        /// The margin being edited is drawn red on the small page.
        /// </summary>
        private void numericUpDownMargins_EnterLeave(object sender, EventArgs e)
        {
            // Holds the margin box that has focus, or null, so PanelPage_Paint can draw its line
            // red.
            editedMargin = ((Control)sender).Focused ? sender : null;
            panelPortrait.Invalidate();
            panelLandscape.Invalidate();
        }

        /// <summary>
        /// The margin box drawn red, compared by reference with each box in PanelPage_Paint.
        /// </summary>
        private object editedMargin;

        private void PanelPage_Paint(object sender, PaintEventArgs e)
        {
            // Both page pictures use this handler; the sender decides which orientation is drawn.
            Panel panel = (Panel)sender;
            PrinterSettings printer = APS.GetPrinterSettings();
            // Nothing is drawn without printer settings.
            if (printer == null) return;
            // Page bounds come from the print engine, in the same hundredths of an inch as the
            // margins.
            Rectangle page = PrintEngine.PrintEngine.GetPageBounds(printer.DefaultPageSettings);
            // Width and height are swapped when the panel's orientation differs from the page's:
            // an 850 by 1100 page on the landscape panel becomes 1100 by 850, while on the
            // portrait panel it stays as it is.
            if (panel == panelLandscape != (page.Width > page.Height)) page = new Rectangle(0, 0, page.Height, page.Width);
            // Pixels per hundredth of an inch on each axis: an 85 pixel wide panel for an 850 wide
            // page gives 0.1.
            float sx = (float)panel.ClientSize.Width / page.Width, sy = (float)panel.ClientSize.Height / page.Height;
            // Margin is null before LoadFromSettings, so the boxes are read directly then.
            Margins m = Margin ?? MarginsFromBoxes();
            Func<object, Pen> pen = box => box == editedMargin ? Pens.Red : Pens.Gray;
            // With a left margin of 50 and a scale of 0.1, the line is drawn at x = 5 across the
            // panel's full height.
            e.Graphics.DrawLine(pen(numericUpDownLeft), m.Left * sx, 0, m.Left * sx, panel.Height);
            // The right margin line is measured from the page's right edge.
            e.Graphics.DrawLine(pen(numericUpDownRight), (page.Width - m.Right) * sx, 0, (page.Width - m.Right) * sx, panel.Height);
            e.Graphics.DrawLine(pen(numericUpDownTop), 0, m.Top * sy, panel.Width, m.Top * sy);
            e.Graphics.DrawLine(pen(numericUpDownBottom), 0, (page.Height - m.Bottom) * sy, panel.Width, (page.Height - m.Bottom) * sy);
        }

        /// <summary>
        /// Each tab has its own OK and Cancel buttons, which Enter and Escape press.
        /// </summary>
        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            TabPage tab = tabControl.SelectedTab;
            // No tab is selected when the tab control is empty.
            if (tab == null) return;
            foreach (Control c in tab.Controls)
            {
                IButtonControl b = c as IButtonControl;
                if (b == null) continue;
                // Only direct children of the tab are checked; if several buttons match, the last
                // one wins, and a tab with none leaves the previous buttons in place.
                if (b.DialogResult == DialogResult.OK) AcceptButton = b;
                if (b.DialogResult == DialogResult.Cancel) CancelButton = b;
            }
        }
        #endregion

        #region View and calendar tabs
        private void checkBoxShowAdditional_CheckedChanged(object sender, EventArgs e)
        {
            // Where the additional information goes matters only when it is shown.
            radioButtonSEvery.Enabled = radioButtonSLast.Enabled = checkBoxShowAdditional.Checked;
        }

        /// <summary>
        /// The sheet view and the calendar view keep the same timescale choice; the dates can be
        /// edited when Dates is chosen.
        /// </summary>
        private void radioButtonTimescaleAll_CheckedChanged(object sender, EventArgs e)
        {
            // Setting the paired buttons below raises this handler again; the flag stops that
            // nested call.
            if (inRadioCheck) return;
            inRadioCheck = true;
            // A null sender, as from LoadFromSettings, or a sheet view button reads the sheet
            // Dates button; a calendar button reads the calendar one.
            bool dates = sender == null ? radioButtonNTimescaleDates.Checked
                       : sender == radioButtonCTimescaleAll || sender == radioButtonCTimescaleDates ? radioButtonCTimescaleDates.Checked
                       : radioButtonNTimescaleDates.Checked;
            // Both pairs are set to the same choice, so the two tabs can never disagree.
            radioButtonNTimescaleDates.Checked = radioButtonCTimescaleDates.Checked = dates;
            radioButtonNTimescaleAll.Checked = radioButtonCTimescaleAll.Checked = !dates;
            // The sheet view's pickers also need HasTimescale; the calendar's pickers depend only
            // on the Dates choice.
            dateTimePickerNFrom.Enabled = dateTimePickerNTo.Enabled = dates && APS.HasTimescale;
            dateTimePickerCFrom.Enabled = dateTimePickerCTo.Enabled = dates;
            inRadioCheck = false;
        }

        private void radioButtonTimescaleDates_CheckedChanged(object sender, EventArgs e)
        {
            // Both radio buttons of a pair feed the same handler, which reads whichever button is
            // checked.
            radioButtonTimescaleAll_CheckedChanged(sender, e);
        }

        /// <summary>
        /// A date typed or picked in the sheet view's or the calendar view's box is shown in the
        /// other one too; text that is no date leaves the date as it was.
        /// </summary>
        private void dateTimePickerFrom_TextChanged(object sender, EventArgs e)
        {
            // The box on the shown tab is the one parsed: on the calendar tab the calendar From
            // box is read and copied into the sheet view's From box, on any other tab the reverse.
            DateFrom = SyncDates(tabControl.SelectedTab == tabViewCalendar ? dateTimePickerCFrom : dateTimePickerNFrom,
                                 tabControl.SelectedTab == tabViewCalendar ? dateTimePickerNFrom : dateTimePickerCFrom, DateFrom);
        }

        private void dateTimePickerTo_TextChanged(object sender, EventArgs e)
        {
            // Same as for the From boxes, for the finish date.
            DateTo = SyncDates(tabControl.SelectedTab == tabViewCalendar ? dateTimePickerCTo : dateTimePickerNTo,
                               tabControl.SelectedTab == tabViewCalendar ? dateTimePickerNTo : dateTimePickerCTo, DateTo);
        }

        /// <summary>
        /// Returns the parsed date, or the unchanged one when the change is programmatic or the
        /// text does not parse.
        /// </summary>
        private DateTime SyncDates(HDatePicker edited, HDatePicker other, DateTime date)
        {
            // Skips changes made by code, including the copy into the other box below, which would
            // otherwise come back here.
            if (inDateChange) return date;
            DateTime typed;
            // The picker's own format is tried first in the current culture, then a general parse;
            // if both fail, the previous date is kept.
            if (!DateTime.TryParseExact(edited.Text, edited.Format, CultureInfo.CurrentCulture, DateTimeStyles.None, out typed) &&
                !DateTime.TryParse(edited.Text, out typed))
                return date;
            // The flag stops the other box's TextChanged from running SyncDates again for this
            // copy.
            inDateChange = true;
            other.DateTime = typed;
            inDateChange = false;
            return typed;
        }
        #endregion

        #region Header, footer and legend tabs
        // The Left, Center and Right tabs edit one box (txt*Alignment); the three texts are kept in
        // the txt*Left/Center/Right boxes, which are not shown.
        private RichTextBox Part(TabControl alignment, RichTextBox left, RichTextBox center, RichTextBox right)
        {
            // Tab index 1 is Center, 2 is Right, and anything else, including -1 for no selection,
            // is Left.
            return alignment.SelectedIndex == 1 ? center : alignment.SelectedIndex == 2 ? right : left;
        }

        private static HorizontalAlignment Align(TabControl alignment)
        {
            // Uses the same index mapping as Part, so the alignment always matches the part shown.
            return alignment.SelectedIndex == 1 ? HorizontalAlignment.Center : alignment.SelectedIndex == 2 ? HorizontalAlignment.Right : HorizontalAlignment.Left;
        }

        private void ShowPart(RichTextBox editor, RichTextBox part, HorizontalAlignment align)
        {
            // Tag is set first: if loading the text below raises TextChanged, KeepPart copies it
            // into this part and not into the one shown before.
            editor.Tag = part;
            editor.Rtf = part.Rtf;
            // The whole text takes the tab's alignment, then the caret moves to the end with
            // nothing selected.
            editor.SelectAll();
            editor.SelectionAlignment = align;
            editor.Select(editor.TextLength, 0);
        }

        private void KeepPart(RichTextBox editor, PanelPreview preview)
        {
            // Without a Tag, as before the first ShowPart, the edit is not kept.
            RichTextBox part = editor.Tag as RichTextBox;
            if (part == null) return;
            // The hidden holder takes the editor's whole RTF; the preview then redraws from the
            // holders.
            part.Rtf = editor.Rtf;
            preview.Invalidate();
        }

        private void tcHeadAlignment_SelectedIndexChanged(object sender, EventArgs e)
        {
            _HeaderAlign = Align(tcHeadAlignment);
            // The alignment is stored before the part is shown, since ShowPart applies it to the
            // editor.
            ShowPart(txtHeadAlignment, Part(tcHeadAlignment, txtHeadLeft, txtHeadCenter, txtHeadRight), _HeaderAlign);
        }

        private void tcFootAlignment_SelectedIndexChanged(object sender, EventArgs e)
        {
            _FooterAlign = Align(tcFootAlignment);
            // Same steps as for the header, with the footer holders and editor.
            ShowPart(txtFootAlignment, Part(tcFootAlignment, txtFootLeft, txtFootCenter, txtFootRight), _FooterAlign);
        }

        private void tcLegendAlignment_SelectedIndexChanged(object sender, EventArgs e)
        {
            _LegendAlign = Align(tcLegendAlignment);
            // Same steps as for the header, with the legend holders and editor.
            ShowPart(txtLegendAlignment, Part(tcLegendAlignment, txtLegendLeft, txtLegendCenter, txtLegendRight), _LegendAlign);
        }

        /// <summary>
        /// Every edit in a visible editor is copied at once into its hidden holder.
        /// </summary>
        private void txtHeadAlignment_TextChanged(object sender, EventArgs e) { KeepPart(txtHeadAlignment, fraHeadPreview); }
        private void txtFootAlignment_TextChanged(object sender, EventArgs e) { KeepPart(txtFootAlignment, fraFootPreview); }
        private void txtLegendAlignment_TextChanged(object sender, EventArgs e) { KeepPart(txtLegendAlignment, fraLegendPreview); }

        /// <summary>
        /// The header buttons always act on the visible header editor; TextChanged then copies the
        /// result into the hidden holder.
        /// </summary>
        private void cmdAddGeneral_Click(object sender, EventArgs e) { reportDesignerHelpers.InsertChosenField(txtHeadAlignment, cboHeadGeneral); }
        private void cmdAddProjectFields_Click(object sender, EventArgs e) { reportDesignerHelpers.InsertChosenField(txtHeadAlignment, cboHeadProjectFields); }
        private void cmdInsertPicture_Click(object sender, EventArgs e) { reportDesignerHelpers.InsertPicture(txtHeadAlignment); }
        /// <summary>
        /// Fixed names written as placeholders, such as &amp;[File] or &amp;[Page], for the
        /// printout to fill in.
        /// </summary>
        private void cmdInsertFileName_Click(object sender, EventArgs e) { reportDesignerHelpers.InsertField(txtHeadAlignment, "File"); }
        private void cmdInsertCurrentTime_Click(object sender, EventArgs e) { reportDesignerHelpers.InsertField(txtHeadAlignment, "Time"); }
        private void cmdInsertCurrentDate_Click(object sender, EventArgs e) { reportDesignerHelpers.InsertField(txtHeadAlignment, "Date"); }
        private void cmdTotalPageCount_Click(object sender, EventArgs e) { reportDesignerHelpers.InsertField(txtHeadAlignment, "Pages"); }
        private void cmdInsertPageNumber_Click(object sender, EventArgs e) { reportDesignerHelpers.InsertField(txtHeadAlignment, "Page"); }
        private void cmdFormatTextFont_Click(object sender, EventArgs e) { reportDesignerHelpers.FormatFont(txtHeadAlignment); }

        /// <summary>
        /// The footer buttons, the same as the header's but on the footer editor.
        /// </summary>
        private void cmdFootAddGeneral_Click(object sender, EventArgs e) { reportDesignerHelpers.InsertChosenField(txtFootAlignment, cboFootGeneral); }
        private void cmdFootAddProjectFields_Click(object sender, EventArgs e) { reportDesignerHelpers.InsertChosenField(txtFootAlignment, cboFootProjectFields); }
        private void cmdFootInsertPicture_Click(object sender, EventArgs e) { reportDesignerHelpers.InsertPicture(txtFootAlignment); }
        private void cmdFootInsertFileName_Click(object sender, EventArgs e) { reportDesignerHelpers.InsertField(txtFootAlignment, "File"); }
        private void cmdFootInsertCurrentTime_Click(object sender, EventArgs e) { reportDesignerHelpers.InsertField(txtFootAlignment, "Time"); }
        private void cmdFootInsertCurrentDate_Click(object sender, EventArgs e) { reportDesignerHelpers.InsertField(txtFootAlignment, "Date"); }
        private void cmdFootTotalPageCount_Click(object sender, EventArgs e) { reportDesignerHelpers.InsertField(txtFootAlignment, "Pages"); }
        private void cmdFootInsertPageNumber_Click(object sender, EventArgs e) { reportDesignerHelpers.InsertField(txtFootAlignment, "Page"); }
        private void cmdFootFormatTextFont_Click(object sender, EventArgs e) { reportDesignerHelpers.FormatFont(txtFootAlignment); }

        /// <summary>
        /// The legend buttons, the same as the header's but on the legend editor.
        /// </summary>
        private void cmdLegendAddGeneral_Click(object sender, EventArgs e) { reportDesignerHelpers.InsertChosenField(txtLegendAlignment, cboLegendGeneral); }
        private void cmdLegendAddProjectFields_Click(object sender, EventArgs e) { reportDesignerHelpers.InsertChosenField(txtLegendAlignment, cboLegendProjectFields); }
        private void cmdLegendInsertPicture_Click(object sender, EventArgs e) { reportDesignerHelpers.InsertPicture(txtLegendAlignment); }
        private void cmdLegendInsertFileName_Click(object sender, EventArgs e) { reportDesignerHelpers.InsertField(txtLegendAlignment, "File"); }
        private void cmdLegendInsertCurrentTime_Click(object sender, EventArgs e) { reportDesignerHelpers.InsertField(txtLegendAlignment, "Time"); }
        private void cmdLegendInsertCurrentDate_Click(object sender, EventArgs e) { reportDesignerHelpers.InsertField(txtLegendAlignment, "Date"); }
        private void cmdLegendTotalPageCount_Click(object sender, EventArgs e) { reportDesignerHelpers.InsertField(txtLegendAlignment, "Pages"); }
        private void cmdLegendInsertPageNumber_Click(object sender, EventArgs e) { reportDesignerHelpers.InsertField(txtLegendAlignment, "Page"); }
        private void cmdLegendFormatTextFont_Click(object sender, EventArgs e) { reportDesignerHelpers.FormatFont(txtLegendAlignment); }

        /// <summary>
        /// Editing of the header, footer and legend texts: the fields the printout fills in, the
        /// font of the selection and pictures.
        /// </summary>
        public class ReportDesignerHelpers
        {
            /// <summary>
            /// The general fields, as AdvancedPrintSettings fills them in.
            /// </summary>
            public static readonly string[] GeneralFields = { "Page", "Pages", "Project Title", "Company", "Manager", "Start Date",
                "Finish Date", "Current Date", "Status Date", "View", "Report", "Filter", "Group name", "File", "File Name and Path",
                "Date", "Time", "Subject", "Author" };

            /// <summary>
            /// Owner of the font and file dialogs these helpers open.
            /// </summary>
            private readonly AdvancedPrintDialog dialog;

            public ReportDesignerHelpers(AdvancedPrintDialog dialog)
            {
                this.dialog = dialog;
            }

            public void SetText(RichTextBox box, string text)
            {
                // Null or empty clears; text starting with {\rtf after leading spaces is loaded as
                // RTF; anything else becomes plain text.
                if (string.IsNullOrEmpty(text)) box.Clear();
                else if (text.TrimStart().StartsWith("{\\rtf")) box.Rtf = text;
                else box.Text = text;
            }

            public void FillGeneralFields(ComboBox box)
            {
                box.Items.Clear();
                box.Items.AddRange(GeneralFields);
                // The first field is selected so an Add press inserts something without a prior
                // choice.
                if (box.Items.Count > 0) box.SelectedIndex = 0;
            }

            public void FillProjectFields(ComboBox box)
            {
                box.Items.Clear();
                // The project fields come from MPPFields.HF_TASKS; an empty list leaves nothing
                // selected, and InsertChosenField then does nothing.
                box.Items.AddRange(MPPFields.HF_TASKS);
                if (box.Items.Count > 0) box.SelectedIndex = 0;
            }

            /// <summary>
            /// Writes &amp;[field] where the caret is.
            /// </summary>
            public void InsertField(RichTextBox box, string field)
            {
                // Replaces any selection; "Page" becomes &[Page]. Focus goes back to the editor
                // after the button press.
                box.SelectedText = "&[" + field + "]";
                box.Focus();
            }

            public void InsertChosenField(RichTextBox box, ComboBox fields)
            {
                // Nothing is inserted when no field is selected.
                if (fields.SelectedItem != null) InsertField(box, fields.SelectedItem.ToString());
            }

            public void FormatFont(RichTextBox box)
            {
                using (FontDialog fonts = new FontDialog())
                {
                    fonts.ShowColor = true;
                    // SelectionFont is null when the selection mixes fonts, so the box's own font
                    // is offered instead.
                    fonts.Font = box.SelectionFont ?? box.Font;
                    fonts.Color = box.SelectionColor;
                    // Cancelling leaves the selection's font and color unchanged.
                    if (fonts.ShowDialog(dialog) != DialogResult.OK) return;
                    box.SelectionFont = fonts.Font;
                    box.SelectionColor = fonts.Color;
                }
            }

            /// <summary>
            /// Puts a picture file (PNG or JPEG) into the text as an RTF picture, at its own size.
            /// </summary>
            public void InsertPicture(RichTextBox box)
            {
                using (OpenFileDialog open = new OpenFileDialog())
                {
                    open.Filter = "Pictures (*.png;*.jpg;*.jpeg)|*.png;*.jpg;*.jpeg";
                    if (open.ShowDialog(dialog) != DialogResult.OK) return;
                    // The file is read once; the same bytes are measured below and embedded as
                    // hex.
                    byte[] data = System.IO.File.ReadAllBytes(open.FileName);
                    // The image is built from a copy of the bytes in memory, only to read its
                    // format, size and resolution.
                    using (Image image = Image.FromStream(new System.IO.MemoryStream(data)))
                    {
                        // Any format other than PNG is embedded as JPEG.
                        bool png = image.RawFormat.Equals(System.Drawing.Imaging.ImageFormat.Png);
                        // Twips are 1440 per inch: 300 by 150 pixels at 96 dpi give 4500 by 2250
                        // twips.
                        int twipsWide = (int)(image.Width * 1440 / image.HorizontalResolution);
                        int twipsHigh = (int)(image.Height * 1440 / image.VerticalResolution);
                        // Each byte becomes two hex digits once the dashes BitConverter puts
                        // between them are removed; the picture replaces the current selection.
                        box.SelectedRtf = "{\\rtf1{\\pict" + (png ? "\\pngblip" : "\\jpegblip") + "\\picw" + image.Width + "\\pich" + image.Height +
                                          "\\picwgoal" + twipsWide + "\\pichgoal" + twipsHigh + " " + BitConverter.ToString(data).Replace("-", "") + "}}";
                    }
                }
            }
        }
        #endregion
    }
}

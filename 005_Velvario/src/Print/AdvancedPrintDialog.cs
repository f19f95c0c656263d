using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Printing;
using Velvario.Common.AppSetting;
using Velvario.SchedulePrinting;
using Velvario.Common;
using Velvario.MPPPCL.Common.EVM;
using Velvario.MPPPCL.Mpp;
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
        public ViewData View;
        private DateTime DateFrom;
        private DateTime DateTo;
        /// <summary>
        /// This field hides the inherited Control.Margin property, so inside this class the name
        /// Margin means these print margins, not the form's layout padding.
        /// System.Drawing.Printing.Margins values are in hundredths of an inch, so 100 is one inch.
        /// </summary>
        private Margins Margin;
        /// <summary>
        /// IPrintable Document to print.
        /// </summary>
        public IPrintable PrintableDocument;
        private bool _hppMode;
        /// <summary>
        /// Being readonly, this can only be assigned in a field initializer or a constructor of
        /// this class.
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
        /// The header, footer and legend each keep their own alignment, so changing one does not
        /// move the others.
        /// </summary>
        public HorizontalAlignment _HeaderAlign;
        public HorizontalAlignment _FooterAlign;
        public HorizontalAlignment _LegendAlign;
        public HRichTextBox txtHeadLeft;
        public HRichTextBox txtHeadCenter;
        public HRichTextBox txtHeadRight;
        public HRichTextBox txtFootLeft;
        public HRichTextBox txtFootCenter;
        public HRichTextBox txtFootRight;
        public HRichTextBox txtLegendLeft;
        public HRichTextBox txtLegendCenter;
        public HRichTextBox txtLegendRight;
        private PanelPreview fraHeadPreview;
        private HLabel lblHeadPreview;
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
        public MPPFile mFile;
        // used to prevent screen flickering when a date changes
        private bool inDateChange;
        private bool inRadioCheck;
        protected string UnitName;
        /// <summary>
        /// This is a float field, so it is 0 until something assigns it.
        /// </summary>
        protected float UnitRatio;
    }
}

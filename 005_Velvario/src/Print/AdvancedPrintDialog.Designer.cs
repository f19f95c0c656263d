using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;

using VelvarioCustomControls;

namespace Velvario.Print
{
	public partial class AdvancedPrintDialog : System.Windows.Forms.Form
	{
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdvancedPrintDialog));
            this.txtHeadLeft = new VelvarioCustomControls.HRichTextBox();
            this.txtHeadCenter = new VelvarioCustomControls.HRichTextBox();
            this.txtHeadRight = new VelvarioCustomControls.HRichTextBox();
            this.txtFootLeft = new VelvarioCustomControls.HRichTextBox();
            this.txtFootCenter = new VelvarioCustomControls.HRichTextBox();
            this.txtFootRight = new VelvarioCustomControls.HRichTextBox();
            this.txtLegendLeft = new VelvarioCustomControls.HRichTextBox();
            this.txtLegendCenter = new VelvarioCustomControls.HRichTextBox();
            this.txtLegendRight = new VelvarioCustomControls.HRichTextBox();
            this.tabControl = new VelvarioCustomControls.HTabControl();
            this.tabPage = new System.Windows.Forms.TabPage();
            this.numericUpDownAdjust = new VelvarioCustomControls.HSimpleUpAndDown();
            this.numericUpDownFitWide = new VelvarioCustomControls.HSimpleUpAndDown();
            this.horizontalLine1 = new VelvarioCustomControls.HHorizontalLine();
            this.labelOrientation = new VelvarioCustomControls.HLabel();
            this.numericUpDownFitTall = new VelvarioCustomControls.HSimpleUpAndDown();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.numericUpDownPageNumber = new VelvarioCustomControls.HSimpleUpAndDown();
            this.comboBoxPaperSizes = new VelvarioCustomControls.HComboBox();
            this.labelFirstPage = new VelvarioCustomControls.HLabel();
            this.labelPaperSize = new VelvarioCustomControls.HLabel();
            this.horizontalLine3 = new VelvarioCustomControls.HHorizontalLine();
            this.labelOther = new VelvarioCustomControls.HLabel();
            this.horizontalLine2 = new VelvarioCustomControls.HHorizontalLine();
            this.labelScaling = new VelvarioCustomControls.HLabel();
            this.buttonPOptions = new VelvarioCustomControls.HButton();
            this.buttonPOK = new VelvarioCustomControls.HButton();
            this.buttonPPrintPreview = new VelvarioCustomControls.HButton();
            this.buttonPCancel = new VelvarioCustomControls.HButton();
            this.buttonPHelp = new VelvarioCustomControls.HButton();
            this.buttonPPrint = new VelvarioCustomControls.HButton();
            this.labelAdjust = new VelvarioCustomControls.HLabel();
            this.labelFitWide = new VelvarioCustomControls.HLabel();
            this.labelFitTall = new VelvarioCustomControls.HLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.radioButtonLandscape = new VelvarioCustomControls.HRadioButton();
            this.radioButtonPortrait = new VelvarioCustomControls.HRadioButton();
            this.panel2 = new System.Windows.Forms.Panel();
            this.radioButtonAdjust = new VelvarioCustomControls.HRadioButton();
            this.radioButtonFit = new VelvarioCustomControls.HRadioButton();
            this.tabMargins = new System.Windows.Forms.TabPage();
            this.panelLandscape = new System.Windows.Forms.Panel();
            this.panelPortrait = new System.Windows.Forms.Panel();
            this.labelTop = new VelvarioCustomControls.HLabel();
            this.label20 = new VelvarioCustomControls.HLabel();
            this.label19 = new VelvarioCustomControls.HLabel();
            this.label18 = new VelvarioCustomControls.HLabel();
            this.label17 = new VelvarioCustomControls.HLabel();
            this.labelRight = new VelvarioCustomControls.HLabel();
            this.labelLeft = new VelvarioCustomControls.HLabel();
            this.horizontalLine5 = new VelvarioCustomControls.HHorizontalLine();
            this.labelBorders = new VelvarioCustomControls.HLabel();
            this.buttonMOptions = new VelvarioCustomControls.HButton();
            this.buttonMOK = new VelvarioCustomControls.HButton();
            this.buttonMPrintPreview = new VelvarioCustomControls.HButton();
            this.buttonMCancel = new VelvarioCustomControls.HButton();
            this.buttonMHelp = new VelvarioCustomControls.HButton();
            this.buttonMPrint = new VelvarioCustomControls.HButton();
            this.panel5 = new System.Windows.Forms.Panel();
            this.radioButtonBNone = new VelvarioCustomControls.HRadioButton();
            this.radioButtonBEvery = new VelvarioCustomControls.HRadioButton();
            this.labelBottom = new VelvarioCustomControls.HLabel();
            this.numericUpDownTop = new VelvarioCustomControls.HSimpleUpAndDown();
            this.numericUpDownBottom = new VelvarioCustomControls.HSimpleUpAndDown();
            this.numericUpDownRight = new VelvarioCustomControls.HSimpleUpAndDown();
            this.numericUpDownLeft = new VelvarioCustomControls.HSimpleUpAndDown();
            this.tabHeader = new System.Windows.Forms.TabPage();
            this.txtHeadAlignment = new VelvarioCustomControls.HRichTextBox();
            this.cmdHeadAddProjectFields = new VelvarioCustomControls.HButton();
            this.cmdHeadAddGeneral = new VelvarioCustomControls.HButton();
            this.cboHeadProjectFields = new VelvarioCustomControls.HComboBox();
            this.cboHeadGeneral = new VelvarioCustomControls.HComboBox();
            this.lblHeadProjectFields = new VelvarioCustomControls.HLabel();
            this.lblHeadGeneral = new VelvarioCustomControls.HLabel();
            this.cmdHeadInsertPicture = new VelvarioCustomControls.HButton();
            this.cmdHeadInsertFileName = new VelvarioCustomControls.HButton();
            this.cmdHeadInsertCurrentTime = new VelvarioCustomControls.HButton();
            this.cmdHeadInsertCurrentDate = new VelvarioCustomControls.HButton();
            this.cmdHeadTotalPageCount = new VelvarioCustomControls.HButton();
            this.cmdHeadInsertPageNumber = new VelvarioCustomControls.HButton();
            this.cmdHeadFormatTextFont = new VelvarioCustomControls.HButton();
            this.cmdHeadOptions = new VelvarioCustomControls.HButton();
            this.cmdHeadOK = new VelvarioCustomControls.HButton();
            this.cmdHeadPrintPreview = new VelvarioCustomControls.HButton();
            this.cmdHeadCancel = new VelvarioCustomControls.HButton();
            this.cmdHeadHelp = new VelvarioCustomControls.HButton();
            this.cmdHeadPrint = new VelvarioCustomControls.HButton();
            this.tcHeadAlignment = new VelvarioCustomControls.HTabControl();
            this.tabHeadLeft = new System.Windows.Forms.TabPage();
            this.tabHeadCenter = new System.Windows.Forms.TabPage();
            this.tabHeadRight = new System.Windows.Forms.TabPage();
            this.lblHeadPreview = new VelvarioCustomControls.HLabel();
            this.fraHeadPreview = new Velvario.Print.PanelPreview(_hppMode);
            this.tabFooter = new System.Windows.Forms.TabPage();
            this.txtFootAlignment = new VelvarioCustomControls.HRichTextBox();
            this.cmdFootAddProjectFields = new VelvarioCustomControls.HButton();
            this.cmdFootAddGeneral = new VelvarioCustomControls.HButton();
            this.cboFootProjectFields = new VelvarioCustomControls.HComboBox();
            this.cboFootGeneral = new VelvarioCustomControls.HComboBox();
            this.lblFootProjectFields = new VelvarioCustomControls.HLabel();
            this.lblFootGeneral = new VelvarioCustomControls.HLabel();
            this.cmdFootInsertPicture = new VelvarioCustomControls.HButton();
            this.cmdFootInsertFileName = new VelvarioCustomControls.HButton();
            this.cmdFootInsertCurrentTime = new VelvarioCustomControls.HButton();
            this.cmdFootInsertCurrentDate = new VelvarioCustomControls.HButton();
            this.cmdFootTotalPageCount = new VelvarioCustomControls.HButton();
            this.cmdFootInsertPageNumber = new VelvarioCustomControls.HButton();
            this.cmdFootFormatTextFont = new VelvarioCustomControls.HButton();
            this.cmdFootOptions = new VelvarioCustomControls.HButton();
            this.cmdFootOk = new VelvarioCustomControls.HButton();
            this.cmdFootPrintPreview = new VelvarioCustomControls.HButton();
            this.cmdFootCancel = new VelvarioCustomControls.HButton();
            this.cmdFootHelp = new VelvarioCustomControls.HButton();
            this.cmdFootPrint = new VelvarioCustomControls.HButton();
            this.tcFootAlignment = new VelvarioCustomControls.HTabControl();
            this.tabFootLeft = new System.Windows.Forms.TabPage();
            this.tabFootCenter = new System.Windows.Forms.TabPage();
            this.tabFootRight = new System.Windows.Forms.TabPage();
            this.lblFootPreview = new VelvarioCustomControls.HLabel();
            this.fraFootPreview = new Velvario.Print.PanelPreview(_hppMode);
            this.tabViewCalendar = new System.Windows.Forms.TabPage();
            this.checkBoxShowAdditional = new VelvarioCustomControls.HCheckBox();
            this.checkBoxCPrintNotes = new VelvarioCustomControls.HCheckBox();
            this.checkBoxPrintTitle = new VelvarioCustomControls.HCheckBox();
            this.labelMonthsPerPage = new VelvarioCustomControls.HLabel();
            this.horizontalLine8 = new VelvarioCustomControls.HHorizontalLine();
            this.labelDetails = new VelvarioCustomControls.HLabel();
            this.horizontalLine7 = new VelvarioCustomControls.HHorizontalLine();
            this.horizontalLine6 = new VelvarioCustomControls.HHorizontalLine();
            this.labelCTimescale = new VelvarioCustomControls.HLabel();
            this.labelCFromDate = new VelvarioCustomControls.HLabel();
            this.labelCToDate = new VelvarioCustomControls.HLabel();
            this.dateTimePickerCTo = new VelvarioCustomControls.HDatePicker();
            this.dateTimePickerCFrom = new VelvarioCustomControls.HDatePicker();
            this.panel6 = new System.Windows.Forms.Panel();
            this.radioButtonCTimescaleDates = new VelvarioCustomControls.HRadioButton();
            this.radioButtonCTimescaleAll = new VelvarioCustomControls.HRadioButton();
            this.labelPrint = new VelvarioCustomControls.HLabel();
            this.buttonCVOptions = new VelvarioCustomControls.HButton();
            this.buttonCVOK = new VelvarioCustomControls.HButton();
            this.buttonCVPrintPreview = new VelvarioCustomControls.HButton();
            this.buttonCVCancel = new VelvarioCustomControls.HButton();
            this.buttonCVPrint = new VelvarioCustomControls.HButton();
            this.panel7 = new System.Windows.Forms.Panel();
            this.radioButtonSLast = new VelvarioCustomControls.HRadioButton();
            this.radioButtonSEvery = new VelvarioCustomControls.HRadioButton();
            this.panel8 = new System.Windows.Forms.Panel();
            this.radioButtonMonths2 = new VelvarioCustomControls.HRadioButton();
            this.radioButtonMonths1 = new VelvarioCustomControls.HRadioButton();
            this.tabLegend = new System.Windows.Forms.TabPage();
            this.txtLegendAlignment = new VelvarioCustomControls.HRichTextBox();
            this.cmdLegendAddProjectFields = new VelvarioCustomControls.HButton();
            this.cmdLegendAddGeneral = new VelvarioCustomControls.HButton();
            this.cboLegendProjectFields = new VelvarioCustomControls.HComboBox();
            this.cboLegendGeneral = new VelvarioCustomControls.HComboBox();
            this.lblLegendProjectFields = new VelvarioCustomControls.HLabel();
            this.lblLegendGeneral = new VelvarioCustomControls.HLabel();
            this.cmdLegendInsertPicture = new VelvarioCustomControls.HButton();
            this.cmdLegendInsertFileName = new VelvarioCustomControls.HButton();
            this.cmdLegendInsertCurrentTime = new VelvarioCustomControls.HButton();
            this.cmdLegendInsertCurrentDate = new VelvarioCustomControls.HButton();
            this.cmdLegendTotalPageCount = new VelvarioCustomControls.HButton();
            this.cmdLegendInsertPageNumber = new VelvarioCustomControls.HButton();
            this.cmdLegendFormatTextFont = new VelvarioCustomControls.HButton();
            this.tcLegendAlignment = new VelvarioCustomControls.HTabControl();
            this.tabLegendLeft = new System.Windows.Forms.TabPage();
            this.tabLegendCenter = new System.Windows.Forms.TabPage();
            this.tabLegendRight = new System.Windows.Forms.TabPage();
            this.lblLegendPreview = new VelvarioCustomControls.HLabel();
            this.labelIn = new VelvarioCustomControls.HLabel();
            this.labelWidth = new VelvarioCustomControls.HLabel();
            this.buttonLegendLabels = new VelvarioCustomControls.HButton();
            this.labelLegendOn = new VelvarioCustomControls.HLabel();
            this.cmdLegendOptions = new VelvarioCustomControls.HButton();
            this.cmdLegendOK = new VelvarioCustomControls.HButton();
            this.cmdLegendPrintPreview = new VelvarioCustomControls.HButton();
            this.cmdLegendCancel = new VelvarioCustomControls.HButton();
            this.cmdLegendHelp = new VelvarioCustomControls.HButton();
            this.cmdLegendPrint = new VelvarioCustomControls.HButton();
            this.panelLegend = new System.Windows.Forms.Panel();
            this.radioButtonLEvery = new VelvarioCustomControls.HRadioButton();
            this.radioButtonLLegend = new VelvarioCustomControls.HRadioButton();
            this.radioButtonLNone = new VelvarioCustomControls.HRadioButton();
            this.fraLegendPreview = new Velvario.Print.PanelPreview(_hppMode);
            this.numericUpDownLWidth = new VelvarioCustomControls.HSimpleUpAndDown();
            this.tabView = new System.Windows.Forms.TabPage();
            this.checkBoxPrintBlankPages = new VelvarioCustomControls.HCheckBox();
            this.labelPrintColumns = new VelvarioCustomControls.HLabel();
            this.checkBoxPrintColumns = new VelvarioCustomControls.HCheckBox();
            this.checkBoxPrintAllColumns = new VelvarioCustomControls.HCheckBox();
            this.horizontalLine4 = new VelvarioCustomControls.HHorizontalLine();
            this.labelNTimescale = new VelvarioCustomControls.HLabel();
            this.buttonVOptions = new VelvarioCustomControls.HButton();
            this.buttonVOK = new VelvarioCustomControls.HButton();
            this.buttonVPrintPreview = new VelvarioCustomControls.HButton();
            this.buttonVCancel = new VelvarioCustomControls.HButton();
            this.buttonVHelp = new VelvarioCustomControls.HButton();
            this.buttonVPrint = new VelvarioCustomControls.HButton();
            this.checkBoxPrintNotes = new VelvarioCustomControls.HCheckBox();
            this.labelNFromDate = new VelvarioCustomControls.HLabel();
            this.labelNToDate = new VelvarioCustomControls.HLabel();
            this.dateTimePickerNTo = new VelvarioCustomControls.HDatePicker();
            this.dateTimePickerNFrom = new VelvarioCustomControls.HDatePicker();
            this.panel3 = new System.Windows.Forms.Panel();
            this.radioButtonNTimescaleDates = new VelvarioCustomControls.HRadioButton();
            this.radioButtonNTimescaleAll = new VelvarioCustomControls.HRadioButton();
            this.numericUpDownPrintColumns = new VelvarioCustomControls.HSimpleUpAndDown();
            this.tabTR = new System.Windows.Forms.TabPage();
            this.panel4 = new System.Windows.Forms.Panel();
            this.radioButtonTRRange = new VelvarioCustomControls.HRadioButton();
            this.radioButtonTRAll = new VelvarioCustomControls.HRadioButton();
            this.buttonTROptions = new VelvarioCustomControls.HButton();
            this.buttonTROK = new VelvarioCustomControls.HButton();
            this.buttonTRPrintPreview = new VelvarioCustomControls.HButton();
            this.buttonTRCancel = new VelvarioCustomControls.HButton();
            this.buttonTRPrint = new VelvarioCustomControls.HButton();
            this.labelFrom = new VelvarioCustomControls.HLabel();
            this.labelTo = new VelvarioCustomControls.HLabel();
            this.listViewTaskTo = new System.Windows.Forms.ListView();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.listViewTaskFrom = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.fontDialogLegendLabels = new System.Windows.Forms.FontDialog();
            this.tooltopHF = new System.Windows.Forms.ToolTip(this.components);
            this.tabControl.SuspendLayout();
            this.tabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.tabMargins.SuspendLayout();
            this.panel5.SuspendLayout();
            this.tabHeader.SuspendLayout();
            this.tcHeadAlignment.SuspendLayout();
            this.tabFooter.SuspendLayout();
            this.tcFootAlignment.SuspendLayout();
            this.tabViewCalendar.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel7.SuspendLayout();
            this.panel8.SuspendLayout();
            this.tabLegend.SuspendLayout();
            this.tcLegendAlignment.SuspendLayout();
            this.panelLegend.SuspendLayout();
            this.tabView.SuspendLayout();
            this.panel3.SuspendLayout();
            this.tabTR.SuspendLayout();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtHeadLeft
            // 
            this.txtHeadLeft.Location = new System.Drawing.Point(0, 0);
            this.txtHeadLeft.Name = "txtHeadLeft";
            this.txtHeadLeft.Size = new System.Drawing.Size(100, 96);
            this.txtHeadLeft.TabIndex = 0;
            this.txtHeadLeft.Text = "";
            // 
            // txtHeadCenter
            // 
            this.txtHeadCenter.Location = new System.Drawing.Point(0, 0);
            this.txtHeadCenter.Name = "txtHeadCenter";
            this.txtHeadCenter.Size = new System.Drawing.Size(100, 96);
            this.txtHeadCenter.TabIndex = 0;
            this.txtHeadCenter.Text = "";
            // 
            // txtHeadRight
            // 
            this.txtHeadRight.Location = new System.Drawing.Point(0, 0);
            this.txtHeadRight.Name = "txtHeadRight";
            this.txtHeadRight.Size = new System.Drawing.Size(100, 96);
            this.txtHeadRight.TabIndex = 0;
            this.txtHeadRight.Text = "";
            // 
            // txtFootLeft
            // 
            this.txtFootLeft.Location = new System.Drawing.Point(0, 0);
            this.txtFootLeft.Name = "txtFootLeft";
            this.txtFootLeft.Size = new System.Drawing.Size(100, 96);
            this.txtFootLeft.TabIndex = 0;
            this.txtFootLeft.Text = "";
            // 
            // txtFootCenter
            // 
            this.txtFootCenter.Location = new System.Drawing.Point(0, 0);
            this.txtFootCenter.Name = "txtFootCenter";
            this.txtFootCenter.Size = new System.Drawing.Size(100, 96);
            this.txtFootCenter.TabIndex = 0;
            this.txtFootCenter.Text = "";
            // 
            // txtFootRight
            // 
            this.txtFootRight.Location = new System.Drawing.Point(0, 0);
            this.txtFootRight.Name = "txtFootRight";
            this.txtFootRight.Size = new System.Drawing.Size(100, 96);
            this.txtFootRight.TabIndex = 0;
            this.txtFootRight.Text = "";
            // 
            // txtLegendLeft
            // 
            this.txtLegendLeft.Location = new System.Drawing.Point(0, 0);
            this.txtLegendLeft.Name = "txtLegendLeft";
            this.txtLegendLeft.Size = new System.Drawing.Size(100, 96);
            this.txtLegendLeft.TabIndex = 0;
            this.txtLegendLeft.Text = "";
            // 
            // txtLegendCenter
            // 
            this.txtLegendCenter.Location = new System.Drawing.Point(0, 0);
            this.txtLegendCenter.Name = "txtLegendCenter";
            this.txtLegendCenter.Size = new System.Drawing.Size(100, 96);
            this.txtLegendCenter.TabIndex = 0;
            this.txtLegendCenter.Text = "";
            // 
            // txtLegendRight
            // 
            this.txtLegendRight.Location = new System.Drawing.Point(0, 0);
            this.txtLegendRight.Name = "txtLegendRight";
            this.txtLegendRight.Size = new System.Drawing.Size(100, 96);
            this.txtLegendRight.TabIndex = 0;
            this.txtLegendRight.Text = "";
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPage);
            this.tabControl.Controls.Add(this.tabMargins);
            this.tabControl.Controls.Add(this.tabHeader);
            this.tabControl.Controls.Add(this.tabFooter);
            this.tabControl.Controls.Add(this.tabViewCalendar);
            this.tabControl.Controls.Add(this.tabLegend);
            this.tabControl.Controls.Add(this.tabView);
            this.tabControl.Controls.Add(this.tabTR);
            this.tabControl.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.tabControl.Location = new System.Drawing.Point(0, 8);
            this.tabControl.Multiline = true;
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(542, 375);
            this.tabControl.TabIndex = 0;
            this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
            // 
            // tabPage
            // 
            this.tabPage.Controls.Add(this.numericUpDownAdjust);
            this.tabPage.Controls.Add(this.numericUpDownFitWide);
            this.tabPage.Controls.Add(this.horizontalLine1);
            this.tabPage.Controls.Add(this.labelOrientation);
            this.tabPage.Controls.Add(this.numericUpDownFitTall);
            this.tabPage.Controls.Add(this.pictureBox2);
            this.tabPage.Controls.Add(this.pictureBox1);
            this.tabPage.Controls.Add(this.numericUpDownPageNumber);
            this.tabPage.Controls.Add(this.comboBoxPaperSizes);
            this.tabPage.Controls.Add(this.labelFirstPage);
            this.tabPage.Controls.Add(this.labelPaperSize);
            this.tabPage.Controls.Add(this.horizontalLine3);
            this.tabPage.Controls.Add(this.labelOther);
            this.tabPage.Controls.Add(this.horizontalLine2);
            this.tabPage.Controls.Add(this.labelScaling);
            this.tabPage.Controls.Add(this.buttonPOptions);
            this.tabPage.Controls.Add(this.buttonPOK);
            this.tabPage.Controls.Add(this.buttonPPrintPreview);
            this.tabPage.Controls.Add(this.buttonPCancel);
            this.tabPage.Controls.Add(this.buttonPHelp);
            this.tabPage.Controls.Add(this.buttonPPrint);
            this.tabPage.Controls.Add(this.labelAdjust);
            this.tabPage.Controls.Add(this.labelFitWide);
            this.tabPage.Controls.Add(this.labelFitTall);
            this.tabPage.Controls.Add(this.panel1);
            this.tabPage.Controls.Add(this.panel2);
            this.tabPage.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.tabPage.Location = new System.Drawing.Point(4, 22);
            this.tabPage.Name = "tabPage";
            this.tabPage.Size = new System.Drawing.Size(494, 336);
            this.tabPage.TabIndex = 0;
            this.tabPage.Text = "Page";
            // 
            // numericUpDownAdjust
            // 
            this.numericUpDownAdjust.Location = new System.Drawing.Point(199, 117);
            this.numericUpDownAdjust.MaximumAmount = 400F;
            this.numericUpDownAdjust.MinimumAmount = 10F;
            this.numericUpDownAdjust.Name = "numericUpDownAdjust";
            this.numericUpDownAdjust.Size = new System.Drawing.Size(48, 21);
            this.numericUpDownAdjust.TabIndex = 2;
            this.numericUpDownAdjust.Amount = 100F;
            // 
            // numericUpDownFitWide
            // 
            this.numericUpDownFitWide.Location = new System.Drawing.Point(199, 141);
            this.numericUpDownFitWide.MinimumAmount = 1F;
            this.numericUpDownFitWide.Name = "numericUpDownFitWide";
            this.numericUpDownFitWide.Size = new System.Drawing.Size(48, 21);
            this.numericUpDownFitWide.TabIndex = 3;
            this.numericUpDownFitWide.Amount = 1F;
            // 
            // horizontalLine1
            // 
            this.horizontalLine1.Location = new System.Drawing.Point(88, 26);
            this.horizontalLine1.Name = "horizontalLine1";
            this.horizontalLine1.Size = new System.Drawing.Size(402, 1);
            this.horizontalLine1.TabIndex = 1;
            this.horizontalLine1.TabStop = false;
            // 
            // labelOrientation
            // 
            this.labelOrientation.Location = new System.Drawing.Point(8, 16);
            this.labelOrientation.Name = "labelOrientation";
            this.labelOrientation.Size = new System.Drawing.Size(80, 20);
            this.labelOrientation.TabIndex = 0;
            this.labelOrientation.Text = "Orientation";
            this.labelOrientation.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numericUpDownFitTall
            // 
            this.numericUpDownFitTall.Location = new System.Drawing.Point(327, 141);
            this.numericUpDownFitTall.MinimumAmount = 1F;
            this.numericUpDownFitTall.Name = "numericUpDownFitTall";
            this.numericUpDownFitTall.Size = new System.Drawing.Size(48, 21);
            this.numericUpDownFitTall.TabIndex = 4;
            this.numericUpDownFitTall.Amount = 1F;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(168, 40);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(32, 32);
            this.pictureBox2.TabIndex = 32;
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(24, 40);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 32);
            this.pictureBox1.TabIndex = 30;
            this.pictureBox1.TabStop = false;
            // 
            // numericUpDownPageNumber
            // 
            this.numericUpDownPageNumber.Location = new System.Drawing.Point(152, 232);
            this.numericUpDownPageNumber.Name = "numericUpDownPageNumber";
            this.numericUpDownPageNumber.Size = new System.Drawing.Size(56, 21);
            this.numericUpDownPageNumber.TabIndex = 6;
            this.numericUpDownPageNumber.Amount = 1F;
            // 
            // comboBoxPaperSizes
            // 
            this.comboBoxPaperSizes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPaperSizes.Location = new System.Drawing.Point(152, 200);
            this.comboBoxPaperSizes.Name = "comboBoxPaperSizes";
            this.comboBoxPaperSizes.Size = new System.Drawing.Size(248, 21);
            this.comboBoxPaperSizes.TabIndex = 5;
            this.comboBoxPaperSizes.SelectedIndexChanged += new System.EventHandler(this.comboBoxPaperSizes_SelectedIndexChanged);
            // 
            // labelFirstPage
            // 
            this.labelFirstPage.Location = new System.Drawing.Point(24, 232);
            this.labelFirstPage.Name = "labelFirstPage";
            this.labelFirstPage.Size = new System.Drawing.Size(120, 24);
            this.labelFirstPage.TabIndex = 16;
            this.labelFirstPage.Text = "First page number:";
            this.labelFirstPage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelPaperSize
            // 
            this.labelPaperSize.Location = new System.Drawing.Point(24, 200);
            this.labelPaperSize.Name = "labelPaperSize";
            this.labelPaperSize.Size = new System.Drawing.Size(120, 20);
            this.labelPaperSize.TabIndex = 14;
            this.labelPaperSize.Text = "Paper Size:";
            this.labelPaperSize.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // horizontalLine3
            // 
            this.horizontalLine3.Location = new System.Drawing.Point(56, 188);
            this.horizontalLine3.Name = "horizontalLine3";
            this.horizontalLine3.Size = new System.Drawing.Size(434, 1);
            this.horizontalLine3.TabIndex = 13;
            this.horizontalLine3.TabStop = false;
            // 
            // labelOther
            // 
            this.labelOther.Location = new System.Drawing.Point(8, 176);
            this.labelOther.Name = "labelOther";
            this.labelOther.Size = new System.Drawing.Size(88, 20);
            this.labelOther.TabIndex = 12;
            this.labelOther.Text = "Other";
            this.labelOther.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // horizontalLine2
            // 
            this.horizontalLine2.Location = new System.Drawing.Point(88, 98);
            this.horizontalLine2.Name = "horizontalLine2";
            this.horizontalLine2.Size = new System.Drawing.Size(402, 1);
            this.horizontalLine2.TabIndex = 4;
            this.horizontalLine2.TabStop = false;
            // 
            // labelScaling
            // 
            this.labelScaling.Location = new System.Drawing.Point(8, 88);
            this.labelScaling.Name = "labelScaling";
            this.labelScaling.Size = new System.Drawing.Size(96, 20);
            this.labelScaling.TabIndex = 3;
            this.labelScaling.Text = "Scaling";
            this.labelScaling.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // buttonPOptions
            // 
            this.buttonPOptions.Location = new System.Drawing.Point(185, 312);
            this.buttonPOptions.Name = "buttonPOptions";
            this.buttonPOptions.Size = new System.Drawing.Size(80, 23);
            this.buttonPOptions.TabIndex = 8;
            this.buttonPOptions.Text = "&Options";
            this.buttonPOptions.Click += new System.EventHandler(this.buttonOptions_Click);
            // 
            // buttonPOK
            // 
            this.buttonPOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonPOK.Location = new System.Drawing.Point(365, 312);
            this.buttonPOK.Name = "buttonPOK";
            this.buttonPOK.Size = new System.Drawing.Size(75, 23);
            this.buttonPOK.TabIndex = 10;
            this.buttonPOK.Text = "OK";
            this.buttonPOK.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonPPrintPreview
            // 
            this.buttonPPrintPreview.Location = new System.Drawing.Point(95, 312);
            this.buttonPPrintPreview.Name = "buttonPPrintPreview";
            this.buttonPPrintPreview.Size = new System.Drawing.Size(80, 23);
            this.buttonPPrintPreview.TabIndex = 7;
            this.buttonPPrintPreview.Text = "Print Previe&w";
            this.buttonPPrintPreview.Click += new System.EventHandler(this.buttonPrintPreview_Click);
            // 
            // buttonPCancel
            // 
            this.buttonPCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonPCancel.Location = new System.Drawing.Point(450, 312);
            this.buttonPCancel.Name = "buttonPCancel";
            this.buttonPCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonPCancel.TabIndex = 11;
            this.buttonPCancel.Text = "Cancel";
            // 
            // buttonPHelp
            // 
            this.buttonPHelp.Location = new System.Drawing.Point(10, 312);
            this.buttonPHelp.Name = "buttonPHelp";
            this.buttonPHelp.Size = new System.Drawing.Size(75, 23);
            this.buttonPHelp.TabIndex = 11;
            this.buttonPHelp.Text = "Help";
            this.buttonPHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // buttonPPrint
            // 
            this.buttonPPrint.Location = new System.Drawing.Point(275, 312);
            this.buttonPPrint.Name = "buttonPPrint";
            this.buttonPPrint.Size = new System.Drawing.Size(80, 23);
            this.buttonPPrint.TabIndex = 9;
            this.buttonPPrint.Text = "&Print";
            this.buttonPPrint.Click += new System.EventHandler(this.buttonPrint_Click);
            // 
            // labelAdjust
            // 
            this.labelAdjust.Location = new System.Drawing.Point(255, 117);
            this.labelAdjust.Name = "labelAdjust";
            this.labelAdjust.Size = new System.Drawing.Size(232, 20);
            this.labelAdjust.TabIndex = 7;
            this.labelAdjust.Text = "% normal size";
            this.labelAdjust.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelFitWide
            // 
            this.labelFitWide.Location = new System.Drawing.Point(247, 141);
            this.labelFitWide.Name = "labelFitWide";
            this.labelFitWide.Size = new System.Drawing.Size(80, 24);
            this.labelFitWide.TabIndex = 9;
            this.labelFitWide.Text = "pages wide by";
            this.labelFitWide.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelFitTall
            // 
            this.labelFitTall.Location = new System.Drawing.Point(383, 141);
            this.labelFitTall.Name = "labelFitTall";
            this.labelFitTall.Size = new System.Drawing.Size(104, 20);
            this.labelFitTall.TabIndex = 11;
            this.labelFitTall.Text = "tall";
            this.labelFitTall.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.radioButtonLandscape);
            this.panel1.Controls.Add(this.radioButtonPortrait);
            this.panel1.Location = new System.Drawing.Point(16, 40);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(336, 48);
            this.panel1.TabIndex = 0;
            // 
            // radioButtonLandscape
            // 
            this.radioButtonLandscape.Enabled = false;
            this.radioButtonLandscape.Location = new System.Drawing.Point(192, 8);
            this.radioButtonLandscape.Name = "radioButtonLandscape";
            this.radioButtonLandscape.Size = new System.Drawing.Size(128, 20);
            this.radioButtonLandscape.TabIndex = 1;
            this.radioButtonLandscape.Text = "Landscape";
            // 
            // radioButtonPortrait
            // 
            this.radioButtonPortrait.Enabled = false;
            this.radioButtonPortrait.Location = new System.Drawing.Point(48, 8);
            this.radioButtonPortrait.Name = "radioButtonPortrait";
            this.radioButtonPortrait.Size = new System.Drawing.Size(96, 20);
            this.radioButtonPortrait.TabIndex = 0;
            this.radioButtonPortrait.Text = "Portrait";
            this.radioButtonPortrait.CheckedChanged += new System.EventHandler(this.radioButtonPortrait_CheckedChanged);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.radioButtonAdjust);
            this.panel2.Controls.Add(this.radioButtonFit);
            this.panel2.Location = new System.Drawing.Point(16, 111);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(177, 56);
            this.panel2.TabIndex = 1;
            // 
            // radioButtonAdjust
            // 
            this.radioButtonAdjust.Location = new System.Drawing.Point(3, 6);
            this.radioButtonAdjust.Name = "radioButtonAdjust";
            this.radioButtonAdjust.Size = new System.Drawing.Size(160, 20);
            this.radioButtonAdjust.TabIndex = 0;
            this.radioButtonAdjust.Text = "Adjust to:";
            this.radioButtonAdjust.CheckedChanged += new System.EventHandler(this.radioButtonAdjust_CheckedChanged);
            // 
            // radioButtonFit
            // 
            this.radioButtonFit.Location = new System.Drawing.Point(3, 32);
            this.radioButtonFit.Name = "radioButtonFit";
            this.radioButtonFit.Size = new System.Drawing.Size(160, 20);
            this.radioButtonFit.TabIndex = 1;
            this.radioButtonFit.Text = "Fit to:";
            // 
            // tabMargins
            // 
            this.tabMargins.Controls.Add(this.panelLandscape);
            this.tabMargins.Controls.Add(this.panelPortrait);
            this.tabMargins.Controls.Add(this.labelTop);
            this.tabMargins.Controls.Add(this.label20);
            this.tabMargins.Controls.Add(this.label19);
            this.tabMargins.Controls.Add(this.label18);
            this.tabMargins.Controls.Add(this.label17);
            this.tabMargins.Controls.Add(this.labelRight);
            this.tabMargins.Controls.Add(this.labelLeft);
            this.tabMargins.Controls.Add(this.horizontalLine5);
            this.tabMargins.Controls.Add(this.labelBorders);
            this.tabMargins.Controls.Add(this.buttonMOptions);
            this.tabMargins.Controls.Add(this.buttonMOK);
            this.tabMargins.Controls.Add(this.buttonMPrintPreview);
            this.tabMargins.Controls.Add(this.buttonMCancel);
            this.tabMargins.Controls.Add(this.buttonMHelp);
            this.tabMargins.Controls.Add(this.buttonMPrint);
            this.tabMargins.Controls.Add(this.panel5);
            this.tabMargins.Controls.Add(this.labelBottom);
            this.tabMargins.Controls.Add(this.numericUpDownTop);
            this.tabMargins.Controls.Add(this.numericUpDownBottom);
            this.tabMargins.Controls.Add(this.numericUpDownRight);
            this.tabMargins.Controls.Add(this.numericUpDownLeft);
            this.tabMargins.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.tabMargins.Location = new System.Drawing.Point(4, 22);
            this.tabMargins.Name = "tabMargins";
            this.tabMargins.Size = new System.Drawing.Size(494, 336);
            this.tabMargins.TabIndex = 1;
            this.tabMargins.Text = "Margins";
            this.tabMargins.Visible = false;
            // 
            // panelLandscape
            // 
            this.panelLandscape.BackColor = System.Drawing.Color.White;
            this.panelLandscape.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelLandscape.Location = new System.Drawing.Point(96, 64);
            this.panelLandscape.Name = "panelLandscape";
            this.panelLandscape.Size = new System.Drawing.Size(168, 80);
            this.panelLandscape.TabIndex = 13;
            // 
            // panelPortrait
            // 
            this.panelPortrait.BackColor = System.Drawing.Color.White;
            this.panelPortrait.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelPortrait.Location = new System.Drawing.Point(128, 40);
            this.panelPortrait.Name = "panelPortrait";
            this.panelPortrait.Size = new System.Drawing.Size(104, 128);
            this.panelPortrait.TabIndex = 12;
            // 
            // labelTop
            // 
            this.labelTop.Location = new System.Drawing.Point(96, 8);
            this.labelTop.Name = "labelTop";
            this.labelTop.Size = new System.Drawing.Size(64, 20);
            this.labelTop.TabIndex = 0;
            this.labelTop.Text = "Top:";
            this.labelTop.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label20
            // 
            this.label20.Location = new System.Drawing.Point(200, 184);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(24, 20);
            this.label20.TabIndex = 11;
            this.label20.Text = "in.";
            this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label19
            // 
            this.label19.Location = new System.Drawing.Point(200, 8);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(24, 20);
            this.label19.TabIndex = 2;
            this.label19.Text = "in.";
            this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(296, 120);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(24, 20);
            this.label18.TabIndex = 8;
            this.label18.Text = "in.";
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(24, 120);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(24, 20);
            this.label17.TabIndex = 5;
            this.label17.Text = "in.";
            // 
            // labelRight
            // 
            this.labelRight.Location = new System.Drawing.Point(296, 72);
            this.labelRight.Name = "labelRight";
            this.labelRight.Size = new System.Drawing.Size(72, 20);
            this.labelRight.TabIndex = 6;
            this.labelRight.Text = "Right:";
            this.labelRight.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // labelLeft
            // 
            this.labelLeft.Location = new System.Drawing.Point(24, 72);
            this.labelLeft.Name = "labelLeft";
            this.labelLeft.Size = new System.Drawing.Size(64, 20);
            this.labelLeft.TabIndex = 3;
            this.labelLeft.Text = "Left:";
            this.labelLeft.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // horizontalLine5
            // 
            this.horizontalLine5.Location = new System.Drawing.Point(100, 226);
            this.horizontalLine5.Name = "horizontalLine5";
            this.horizontalLine5.Size = new System.Drawing.Size(399, 1);
            this.horizontalLine5.TabIndex = 15;
            this.horizontalLine5.TabStop = false;
            // 
            // labelBorders
            // 
            this.labelBorders.Location = new System.Drawing.Point(8, 216);
            this.labelBorders.Name = "labelBorders";
            this.labelBorders.Size = new System.Drawing.Size(88, 20);
            this.labelBorders.TabIndex = 14;
            this.labelBorders.Text = "Borders around";
            this.labelBorders.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // buttonMOptions
            // 
            this.buttonMOptions.Location = new System.Drawing.Point(185, 312);
            this.buttonMOptions.Name = "buttonMOptions";
            this.buttonMOptions.Size = new System.Drawing.Size(80, 23);
            this.buttonMOptions.TabIndex = 6;
            this.buttonMOptions.Text = "&Options";
            this.buttonMOptions.Click += new System.EventHandler(this.buttonOptions_Click);
            // 
            // buttonMOK
            // 
            this.buttonMOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonMOK.Location = new System.Drawing.Point(365, 312);
            this.buttonMOK.Name = "buttonMOK";
            this.buttonMOK.Size = new System.Drawing.Size(75, 23);
            this.buttonMOK.TabIndex = 8;
            this.buttonMOK.Text = "OK";
            this.buttonMOK.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonMPrintPreview
            // 
            this.buttonMPrintPreview.Location = new System.Drawing.Point(95, 312);
            this.buttonMPrintPreview.Name = "buttonMPrintPreview";
            this.buttonMPrintPreview.Size = new System.Drawing.Size(80, 23);
            this.buttonMPrintPreview.TabIndex = 5;
            this.buttonMPrintPreview.Text = "Print Previe&w";
            this.buttonMPrintPreview.Click += new System.EventHandler(this.buttonPrintPreview_Click);
            // 
            // buttonMCancel
            // 
            this.buttonMCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonMCancel.Location = new System.Drawing.Point(450, 312);
            this.buttonMCancel.Name = "buttonMCancel";
            this.buttonMCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonMCancel.TabIndex = 9;
            this.buttonMCancel.Text = "Cancel";
            // 
            // buttonMHelp
            // 
            this.buttonMHelp.Location = new System.Drawing.Point(10, 312);
            this.buttonMHelp.Name = "buttonMHelp";
            this.buttonMHelp.Size = new System.Drawing.Size(75, 23);
            this.buttonMHelp.Text = "Help";
            this.buttonMHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // buttonMPrint
            // 
            this.buttonMPrint.Location = new System.Drawing.Point(275, 312);
            this.buttonMPrint.Name = "buttonMPrint";
            this.buttonMPrint.Size = new System.Drawing.Size(80, 23);
            this.buttonMPrint.TabIndex = 7;
            this.buttonMPrint.Text = "&Print";
            this.buttonMPrint.Click += new System.EventHandler(this.buttonPrint_Click);
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.radioButtonBNone);
            this.panel5.Controls.Add(this.radioButtonBEvery);
            this.panel5.Location = new System.Drawing.Point(24, 239);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(144, 56);
            this.panel5.TabIndex = 4;
            // 
            // radioButtonBNone
            // 
            this.radioButtonBNone.Location = new System.Drawing.Point(8, 32);
            this.radioButtonBNone.Name = "radioButtonBNone";
            this.radioButtonBNone.Size = new System.Drawing.Size(128, 20);
            this.radioButtonBNone.TabIndex = 1;
            this.radioButtonBNone.Text = "None";
            // 
            // radioButtonBEvery
            // 
            this.radioButtonBEvery.Location = new System.Drawing.Point(8, 8);
            this.radioButtonBEvery.Name = "radioButtonBEvery";
            this.radioButtonBEvery.Size = new System.Drawing.Size(128, 20);
            this.radioButtonBEvery.TabIndex = 0;
            this.radioButtonBEvery.Text = "Every page";
            // 
            // labelBottom
            // 
            this.labelBottom.Location = new System.Drawing.Point(90, 182);
            this.labelBottom.Name = "labelBottom";
            this.labelBottom.Size = new System.Drawing.Size(64, 20);
            this.labelBottom.TabIndex = 9;
            this.labelBottom.Text = "Bottom:";
            this.labelBottom.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numericUpDownTop
            // 
            this.numericUpDownTop.IncrementValue = 0.1F;
            this.numericUpDownTop.Location = new System.Drawing.Point(160, 8);
            this.numericUpDownTop.MaximumAmount = 5F;
            this.numericUpDownTop.Name = "numericUpDownTop";
            this.numericUpDownTop.Size = new System.Drawing.Size(40, 21);
            this.numericUpDownTop.TabIndex = 0;
            this.numericUpDownTop.Amount = 0.5F;
            this.numericUpDownTop.ValueChanged = (this.numericUpDownTop.ValueChanged + (Action<object, EventArgs>)
            (this.numericUpDownMargins_ValueChanged));
            this.numericUpDownTop.Leave += new System.EventHandler(this.numericUpDownMargins_EnterLeave);
            this.numericUpDownTop.Enter += new System.EventHandler(this.numericUpDownMargins_EnterLeave);
            // 
            // numericUpDownBottom
            // 
            this.numericUpDownBottom.IncrementValue = 0.1F;
            this.numericUpDownBottom.Location = new System.Drawing.Point(160, 184);
            this.numericUpDownBottom.MaximumAmount = 5F;
            this.numericUpDownBottom.Name = "numericUpDownBottom";
            this.numericUpDownBottom.Size = new System.Drawing.Size(40, 21);
            this.numericUpDownBottom.TabIndex = 3;
            this.numericUpDownBottom.Amount = 0.5F;
            this.numericUpDownBottom.ValueChanged = (this.numericUpDownBottom.ValueChanged + (Action<object, EventArgs>)
            (this.numericUpDownMargins_ValueChanged));
            this.numericUpDownBottom.Leave += new System.EventHandler(this.numericUpDownMargins_EnterLeave);
            this.numericUpDownBottom.Enter += new System.EventHandler(this.numericUpDownMargins_EnterLeave);
            // 
            // numericUpDownRight
            // 
            this.numericUpDownRight.IncrementValue = 0.1F;
            this.numericUpDownRight.Location = new System.Drawing.Point(296, 96);
            this.numericUpDownRight.MaximumAmount = 5F;
            this.numericUpDownRight.Name = "numericUpDownRight";
            this.numericUpDownRight.Size = new System.Drawing.Size(40, 21);
            this.numericUpDownRight.TabIndex = 2;
            this.numericUpDownRight.Amount = 0.5F;
            this.numericUpDownRight.ValueChanged = (this.numericUpDownRight.ValueChanged + (Action<object, EventArgs>)
            (this.numericUpDownMargins_ValueChanged));
            this.numericUpDownRight.Leave += new System.EventHandler(this.numericUpDownMargins_EnterLeave);
            this.numericUpDownRight.Enter += new System.EventHandler(this.numericUpDownMargins_EnterLeave);
            // 
            // numericUpDownLeft
            // 
            this.numericUpDownLeft.IncrementValue = 0.1F;
            this.numericUpDownLeft.Location = new System.Drawing.Point(24, 96);
            this.numericUpDownLeft.MaximumAmount = 5F;
            this.numericUpDownLeft.Name = "numericUpDownLeft";
            this.numericUpDownLeft.Size = new System.Drawing.Size(40, 21);
            this.numericUpDownLeft.TabIndex = 1;
            this.numericUpDownLeft.Amount = 0.5F;
            this.numericUpDownLeft.ValueChanged = (this.numericUpDownLeft.ValueChanged + (Action<object, EventArgs>)
            (this.numericUpDownMargins_ValueChanged));
            this.numericUpDownLeft.Leave += new System.EventHandler(this.numericUpDownMargins_EnterLeave);
            this.numericUpDownLeft.Enter += new System.EventHandler(this.numericUpDownMargins_EnterLeave);
            // 
            // tabHeader
            // 
            this.tabHeader.BackColor = System.Drawing.SystemColors.Control;
            this.tabHeader.Controls.Add(this.txtHeadAlignment);
            this.tabHeader.Controls.Add(this.cmdHeadAddProjectFields);
            this.tabHeader.Controls.Add(this.cmdHeadAddGeneral);
            this.tabHeader.Controls.Add(this.cboHeadProjectFields);
            this.tabHeader.Controls.Add(this.cboHeadGeneral);
            this.tabHeader.Controls.Add(this.lblHeadProjectFields);
            this.tabHeader.Controls.Add(this.lblHeadGeneral);
            this.tabHeader.Controls.Add(this.cmdHeadInsertPicture);
            this.tabHeader.Controls.Add(this.cmdHeadInsertFileName);
            this.tabHeader.Controls.Add(this.cmdHeadInsertCurrentTime);
            this.tabHeader.Controls.Add(this.cmdHeadInsertCurrentDate);
            this.tabHeader.Controls.Add(this.cmdHeadTotalPageCount);
            this.tabHeader.Controls.Add(this.cmdHeadInsertPageNumber);
            this.tabHeader.Controls.Add(this.cmdHeadFormatTextFont);
            this.tabHeader.Controls.Add(this.cmdHeadOptions);
            this.tabHeader.Controls.Add(this.cmdHeadOK);
            this.tabHeader.Controls.Add(this.cmdHeadPrintPreview);
            this.tabHeader.Controls.Add(this.cmdHeadCancel);
            this.tabHeader.Controls.Add(this.cmdHeadHelp);
            this.tabHeader.Controls.Add(this.cmdHeadPrint);
            this.tabHeader.Controls.Add(this.tcHeadAlignment);
            this.tabHeader.Controls.Add(this.lblHeadPreview);
            this.tabHeader.Controls.Add(this.fraHeadPreview);
            this.tabHeader.Location = new System.Drawing.Point(4, 22);
            this.tabHeader.Name = "tabHeader";
            this.tabHeader.Size = new System.Drawing.Size(494, 336);
            this.tabHeader.TabIndex = 6;
            this.tabHeader.Text = "Header";
            // 
            // txtHeadAlignment
            // 
            this.txtHeadAlignment.Location = new System.Drawing.Point(16, 140);
            this.txtHeadAlignment.Name = "txtHeadAlignment";
            this.txtHeadAlignment.Size = new System.Drawing.Size(312, 68);
            this.txtHeadAlignment.TabIndex = 3;
            this.txtHeadAlignment.Text = "";
            this.txtHeadAlignment.TextChanged += new System.EventHandler(this.txtHeadAlignment_TextChanged);
            // 
            // cmdHeadAddProjectFields
            // 
            this.cmdHeadAddProjectFields.Location = new System.Drawing.Point(264, 272);
            this.cmdHeadAddProjectFields.Name = "cmdHeadAddProjectFields";
            this.cmdHeadAddProjectFields.Size = new System.Drawing.Size(60, 21);
            this.cmdHeadAddProjectFields.TabIndex = 11;
            this.cmdHeadAddProjectFields.Text = "Add";
            this.cmdHeadAddProjectFields.Click += new System.EventHandler(this.cmdAddProjectFields_Click);
            // 
            // cmdHeadAddGeneral
            // 
            this.cmdHeadAddGeneral.Location = new System.Drawing.Point(264, 248);
            this.cmdHeadAddGeneral.Name = "cmdHeadAddGeneral";
            this.cmdHeadAddGeneral.Size = new System.Drawing.Size(60, 21);
            this.cmdHeadAddGeneral.TabIndex = 9;
            this.cmdHeadAddGeneral.Text = "Add";
            this.cmdHeadAddGeneral.Click += new System.EventHandler(this.cmdAddGeneral_Click);
            // 
            // cboHeadProjectFields
            // 
            this.cboHeadProjectFields.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboHeadProjectFields.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.cboHeadProjectFields.ItemHeight = 13;
            this.cboHeadProjectFields.Location = new System.Drawing.Point(111, 272);
            this.cboHeadProjectFields.Name = "cboHeadProjectFields";
            this.cboHeadProjectFields.Size = new System.Drawing.Size(149, 21);
            this.cboHeadProjectFields.TabIndex = 10;
            // 
            // cboHeadGeneral
            // 
            this.cboHeadGeneral.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboHeadGeneral.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.cboHeadGeneral.ItemHeight = 13;
            this.cboHeadGeneral.Location = new System.Drawing.Point(111, 248);
            this.cboHeadGeneral.Name = "cboHeadGeneral";
            this.cboHeadGeneral.Size = new System.Drawing.Size(149, 21);
            this.cboHeadGeneral.TabIndex = 8;
            // 
            // lblHeadProjectFields
            // 
            this.lblHeadProjectFields.AutoSize = true;
            this.lblHeadProjectFields.Location = new System.Drawing.Point(20, 276);
            this.lblHeadProjectFields.Name = "lblHeadProjectFields";
            this.lblHeadProjectFields.Size = new System.Drawing.Size(70, 13);
            this.lblHeadProjectFields.TabIndex = 14;
            this.lblHeadProjectFields.Text = "Project fields:";
            this.lblHeadProjectFields.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblHeadGeneral
            // 
            this.lblHeadGeneral.AutoSize = true;
            this.lblHeadGeneral.Location = new System.Drawing.Point(20, 252);
            this.lblHeadGeneral.Name = "lblHeadGeneral";
            this.lblHeadGeneral.Size = new System.Drawing.Size(47, 13);
            this.lblHeadGeneral.TabIndex = 11;
            this.lblHeadGeneral.Text = "General:";
            this.lblHeadGeneral.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmdHeadInsertPicture
            // 
            this.cmdHeadInsertPicture.Image = ((System.Drawing.Image)(resources.GetObject("cmdHeadInsertPicture.Image")));
            this.cmdHeadInsertPicture.Location = new System.Drawing.Point(260, 216);
            this.cmdHeadInsertPicture.Name = "cmdHeadInsertPicture";
            this.cmdHeadInsertPicture.Size = new System.Drawing.Size(26, 24);
            this.cmdHeadInsertPicture.TabIndex = 7;
            this.cmdHeadInsertPicture.Visible = true;
            this.cmdHeadInsertPicture.Click += new System.EventHandler(this.cmdInsertPicture_Click);
            // 
            // cmdHeadInsertFileName
            // 
            this.cmdHeadInsertFileName.Image = ((System.Drawing.Image)(resources.GetObject("cmdHeadInsertFileName.Image")));
            this.cmdHeadInsertFileName.Location = new System.Drawing.Point(228, 216);
            this.cmdHeadInsertFileName.Name = "cmdHeadInsertFileName";
            this.cmdHeadInsertFileName.Size = new System.Drawing.Size(26, 24);
            this.cmdHeadInsertFileName.TabIndex = 6;
            this.cmdHeadInsertFileName.Click += new System.EventHandler(this.cmdInsertFileName_Click);
            // 
            // cmdHeadInsertCurrentTime
            // 
            this.cmdHeadInsertCurrentTime.Image = ((System.Drawing.Image)(resources.GetObject("cmdHeadInsertCurrentTime.Image")));
            this.cmdHeadInsertCurrentTime.Location = new System.Drawing.Point(196, 216);
            this.cmdHeadInsertCurrentTime.Name = "cmdHeadInsertCurrentTime";
            this.cmdHeadInsertCurrentTime.Size = new System.Drawing.Size(26, 24);
            this.cmdHeadInsertCurrentTime.TabIndex = 5;
            this.cmdHeadInsertCurrentTime.Click += new System.EventHandler(this.cmdInsertCurrentTime_Click);
            // 
            // cmdHeadInsertCurrentDate
            // 
            this.cmdHeadInsertCurrentDate.Image = ((System.Drawing.Image)(resources.GetObject("cmdHeadInsertCurrentDate.Image")));
            this.cmdHeadInsertCurrentDate.Location = new System.Drawing.Point(164, 216);
            this.cmdHeadInsertCurrentDate.Name = "cmdHeadInsertCurrentDate";
            this.cmdHeadInsertCurrentDate.Size = new System.Drawing.Size(26, 24);
            this.cmdHeadInsertCurrentDate.TabIndex = 4;
            this.cmdHeadInsertCurrentDate.Click += new System.EventHandler(this.cmdInsertCurrentDate_Click);
            // 
            // cmdHeadTotalPageCount
            // 
            this.cmdHeadTotalPageCount.Image = ((System.Drawing.Image)(resources.GetObject("cmdHeadTotalPageCount.Image")));
            this.cmdHeadTotalPageCount.Location = new System.Drawing.Point(132, 216);
            this.cmdHeadTotalPageCount.Name = "cmdHeadTotalPageCount";
            this.cmdHeadTotalPageCount.Size = new System.Drawing.Size(26, 24);
            this.cmdHeadTotalPageCount.TabIndex = 3;
            this.cmdHeadTotalPageCount.Click += new System.EventHandler(this.cmdTotalPageCount_Click);
            // 
            // cmdHeadInsertPageNumber
            // 
            this.cmdHeadInsertPageNumber.Image = ((System.Drawing.Image)(resources.GetObject("cmdHeadInsertPageNumber.Image")));
            this.cmdHeadInsertPageNumber.Location = new System.Drawing.Point(100, 216);
            this.cmdHeadInsertPageNumber.Name = "cmdHeadInsertPageNumber";
            this.cmdHeadInsertPageNumber.Size = new System.Drawing.Size(26, 24);
            this.cmdHeadInsertPageNumber.TabIndex = 2;
            this.cmdHeadInsertPageNumber.Click += new System.EventHandler(this.cmdInsertPageNumber_Click);
            // 
            // cmdHeadFormatTextFont
            // 
            this.cmdHeadFormatTextFont.Image = ((System.Drawing.Image)(resources.GetObject("cmdHeadFormatTextFont.Image")));
            this.cmdHeadFormatTextFont.Location = new System.Drawing.Point(68, 216);
            this.cmdHeadFormatTextFont.Name = "cmdHeadFormatTextFont";
            this.cmdHeadFormatTextFont.Size = new System.Drawing.Size(26, 24);
            this.cmdHeadFormatTextFont.TabIndex = 1;
            this.cmdHeadFormatTextFont.Click += new System.EventHandler(this.cmdFormatTextFont_Click);
            // 
            // cmdHeadOptions
            // 
            this.cmdHeadOptions.Location = new System.Drawing.Point(185, 312);
            this.cmdHeadOptions.Name = "cmdHeadOptions";
            this.cmdHeadOptions.Size = new System.Drawing.Size(80, 23);
            this.cmdHeadOptions.TabIndex = 13;
            this.cmdHeadOptions.Text = "&Options";
            this.cmdHeadOptions.Click += new System.EventHandler(this.buttonOptions_Click);
            // 
            // cmdHeadOK
            // 
            this.cmdHeadOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdHeadOK.Location = new System.Drawing.Point(365, 312);
            this.cmdHeadOK.Name = "cmdHeadOK";
            this.cmdHeadOK.Size = new System.Drawing.Size(75, 23);
            this.cmdHeadOK.TabIndex = 15;
            this.cmdHeadOK.Text = "OK";
            this.cmdHeadOK.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // cmdHeadPrintPreview
            // 
            this.cmdHeadPrintPreview.Location = new System.Drawing.Point(95, 312);
            this.cmdHeadPrintPreview.Name = "cmdHeadPrintPreview";
            this.cmdHeadPrintPreview.Size = new System.Drawing.Size(80, 23);
            this.cmdHeadPrintPreview.TabIndex = 12;
            this.cmdHeadPrintPreview.Text = "Print Previe&w";
            this.cmdHeadPrintPreview.Click += new System.EventHandler(this.buttonPrintPreview_Click);
            // 
            // cmdHeadCancel
            // 
            this.cmdHeadCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdHeadCancel.Location = new System.Drawing.Point(450, 312);
            this.cmdHeadCancel.Name = "cmdHeadCancel";
            this.cmdHeadCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdHeadCancel.TabIndex = 16;
            this.cmdHeadCancel.Text = "Cancel";
            // 
            // cmdHeadHelp
            // 
            this.cmdHeadHelp.Location = new System.Drawing.Point(10, 312);
            this.cmdHeadHelp.Name = "cmdHeadHelp";
            this.cmdHeadHelp.Size = new System.Drawing.Size(75, 23);
            this.cmdHeadHelp.TabIndex = 16;
            this.cmdHeadHelp.Text = "Help";
            this.cmdHeadHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // cmdHeadPrint
            // 
            this.cmdHeadPrint.Location = new System.Drawing.Point(275, 312);
            this.cmdHeadPrint.Name = "cmdHeadPrint";
            this.cmdHeadPrint.Size = new System.Drawing.Size(80, 23);
            this.cmdHeadPrint.TabIndex = 14;
            this.cmdHeadPrint.Text = "&Print";
            this.cmdHeadPrint.Click += new System.EventHandler(this.buttonPrint_Click);
            // 
            // tcHeadAlignment
            // 
            this.tcHeadAlignment.Controls.Add(this.tabHeadLeft);
            this.tcHeadAlignment.Controls.Add(this.tabHeadCenter);
            this.tcHeadAlignment.Controls.Add(this.tabHeadRight);
            this.tcHeadAlignment.Location = new System.Drawing.Point(8, 112);
            this.tcHeadAlignment.Multiline = true;
            this.tcHeadAlignment.Name = "tcHeadAlignment";
            this.tcHeadAlignment.SelectedIndex = 0;
            this.tcHeadAlignment.Size = new System.Drawing.Size(328, 192);
            this.tcHeadAlignment.TabIndex = 0;
            this.tcHeadAlignment.SelectedIndexChanged += new System.EventHandler(this.tcHeadAlignment_SelectedIndexChanged);
            // 
            // tabHeadLeft
            // 
            this.tabHeadLeft.Location = new System.Drawing.Point(4, 22);
            this.tabHeadLeft.Name = "tabHeadLeft";
            this.tabHeadLeft.Size = new System.Drawing.Size(320, 166);
            this.tabHeadLeft.TabIndex = 2;
            this.tabHeadLeft.Text = "Left";
            // 
            // tabHeadCenter
            // 
            this.tabHeadCenter.Location = new System.Drawing.Point(4, 22);
            this.tabHeadCenter.Name = "tabHeadCenter";
            this.tabHeadCenter.Size = new System.Drawing.Size(320, 166);
            this.tabHeadCenter.TabIndex = 3;
            this.tabHeadCenter.Text = "Center";
            // 
            // tabHeadRight
            // 
            this.tabHeadRight.Location = new System.Drawing.Point(4, 22);
            this.tabHeadRight.Name = "tabHeadRight";
            this.tabHeadRight.Size = new System.Drawing.Size(320, 166);
            this.tabHeadRight.TabIndex = 4;
            this.tabHeadRight.Text = "Right";
            // 
            // lblHeadPreview
            // 
            this.lblHeadPreview.AutoSize = true;
            this.lblHeadPreview.Location = new System.Drawing.Point(8, 8);
            this.lblHeadPreview.Name = "lblHeadPreview";
            this.lblHeadPreview.Size = new System.Drawing.Size(48, 13);
            this.lblHeadPreview.TabIndex = 0;
            this.lblHeadPreview.Text = "Preview:";
            this.lblHeadPreview.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // fraHeadPreview
            // 
            this.fraHeadPreview.BackColor = System.Drawing.Color.White;
            this.fraHeadPreview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.fraHeadPreview.Location = new System.Drawing.Point(8, 28);
            this.fraHeadPreview.Name = "fraHeadPreview";
            this.fraHeadPreview.Size = new System.Drawing.Size(328, 72);
            this.fraHeadPreview.TabIndex = 1;
            // 
            // tabFooter
            // 
            this.tabFooter.Controls.Add(this.txtFootAlignment);
            this.tabFooter.Controls.Add(this.cmdFootAddProjectFields);
            this.tabFooter.Controls.Add(this.cmdFootAddGeneral);
            this.tabFooter.Controls.Add(this.cboFootProjectFields);
            this.tabFooter.Controls.Add(this.cboFootGeneral);
            this.tabFooter.Controls.Add(this.lblFootProjectFields);
            this.tabFooter.Controls.Add(this.lblFootGeneral);
            this.tabFooter.Controls.Add(this.cmdFootInsertPicture);
            this.tabFooter.Controls.Add(this.cmdFootInsertFileName);
            this.tabFooter.Controls.Add(this.cmdFootInsertCurrentTime);
            this.tabFooter.Controls.Add(this.cmdFootInsertCurrentDate);
            this.tabFooter.Controls.Add(this.cmdFootTotalPageCount);
            this.tabFooter.Controls.Add(this.cmdFootInsertPageNumber);
            this.tabFooter.Controls.Add(this.cmdFootFormatTextFont);
            this.tabFooter.Controls.Add(this.cmdFootOptions);
            this.tabFooter.Controls.Add(this.cmdFootOk);
            this.tabFooter.Controls.Add(this.cmdFootPrintPreview);
            this.tabFooter.Controls.Add(this.cmdFootCancel);
            this.tabFooter.Controls.Add(this.cmdFootHelp);
            this.tabFooter.Controls.Add(this.cmdFootPrint);
            this.tabFooter.Controls.Add(this.tcFootAlignment);
            this.tabFooter.Controls.Add(this.lblFootPreview);
            this.tabFooter.Controls.Add(this.fraFootPreview);
            this.tabFooter.Location = new System.Drawing.Point(4, 22);
            this.tabFooter.Name = "tabFooter";
            this.tabFooter.Size = new System.Drawing.Size(494, 336);
            this.tabFooter.TabIndex = 7;
            this.tabFooter.Text = "Footer";
            // 
            // txtFootAlignment
            // 
            this.txtFootAlignment.Location = new System.Drawing.Point(16, 140);
            this.txtFootAlignment.Name = "txtFootAlignment";
            this.txtFootAlignment.Size = new System.Drawing.Size(312, 68);
            this.txtFootAlignment.TabIndex = 3;
            this.txtFootAlignment.Text = "";
            this.txtFootAlignment.TextChanged += new System.EventHandler(this.txtFootAlignment_TextChanged);
            // 
            // cmdFootAddProjectFields
            // 
            this.cmdFootAddProjectFields.Location = new System.Drawing.Point(264, 272);
            this.cmdFootAddProjectFields.Name = "cmdFootAddProjectFields";
            this.cmdFootAddProjectFields.Size = new System.Drawing.Size(60, 21);
            this.cmdFootAddProjectFields.TabIndex = 11;
            this.cmdFootAddProjectFields.Text = "Add";
            this.cmdFootAddProjectFields.Click += new System.EventHandler(this.cmdFootAddProjectFields_Click);
            // 
            // cmdFootAddGeneral
            // 
            this.cmdFootAddGeneral.Location = new System.Drawing.Point(264, 248);
            this.cmdFootAddGeneral.Name = "cmdFootAddGeneral";
            this.cmdFootAddGeneral.Size = new System.Drawing.Size(60, 21);
            this.cmdFootAddGeneral.TabIndex = 9;
            this.cmdFootAddGeneral.Text = "Add";
            this.cmdFootAddGeneral.Click += new System.EventHandler(this.cmdFootAddGeneral_Click);
            // 
            // cboFootProjectFields
            // 
            this.cboFootProjectFields.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFootProjectFields.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.cboFootProjectFields.ItemHeight = 13;
            this.cboFootProjectFields.Location = new System.Drawing.Point(111, 272);
            this.cboFootProjectFields.Name = "cboFootProjectFields";
            this.cboFootProjectFields.Size = new System.Drawing.Size(149, 21);
            this.cboFootProjectFields.TabIndex = 10;
            // 
            // cboFootGeneral
            // 
            this.cboFootGeneral.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFootGeneral.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.cboFootGeneral.ItemHeight = 13;
            this.cboFootGeneral.Location = new System.Drawing.Point(111, 248);
            this.cboFootGeneral.Name = "cboFootGeneral";
            this.cboFootGeneral.Size = new System.Drawing.Size(149, 21);
            this.cboFootGeneral.TabIndex = 8;
            // 
            // lblFootProjectFields
            // 
            this.lblFootProjectFields.AutoSize = true;
            this.lblFootProjectFields.Location = new System.Drawing.Point(20, 276);
            this.lblFootProjectFields.Name = "lblFootProjectFields";
            this.lblFootProjectFields.Size = new System.Drawing.Size(70, 13);
            this.lblFootProjectFields.TabIndex = 14;
            this.lblFootProjectFields.Text = "Project fields:";
            this.lblFootProjectFields.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblFootGeneral
            // 
            this.lblFootGeneral.AutoSize = true;
            this.lblFootGeneral.Location = new System.Drawing.Point(20, 252);
            this.lblFootGeneral.Name = "lblFootGeneral";
            this.lblFootGeneral.Size = new System.Drawing.Size(47, 13);
            this.lblFootGeneral.TabIndex = 11;
            this.lblFootGeneral.Text = "General:";
            this.lblFootGeneral.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmdFootInsertPicture
            // 
            this.cmdFootInsertPicture.Image = ((System.Drawing.Image)(resources.GetObject("cmdFootInsertPicture.Image")));
            this.cmdFootInsertPicture.Location = new System.Drawing.Point(260, 216);
            this.cmdFootInsertPicture.Name = "cmdFootInsertPicture";
            this.cmdFootInsertPicture.Size = new System.Drawing.Size(26, 24);
            this.cmdFootInsertPicture.TabIndex = 7;
            this.cmdFootInsertPicture.Visible = true;
            this.cmdFootInsertPicture.Click += new System.EventHandler(this.cmdFootInsertPicture_Click);
            // 
            // cmdFootInsertFileName
            // 
            this.cmdFootInsertFileName.Image = ((System.Drawing.Image)(resources.GetObject("cmdFootInsertFileName.Image")));
            this.cmdFootInsertFileName.Location = new System.Drawing.Point(228, 216);
            this.cmdFootInsertFileName.Name = "cmdFootInsertFileName";
            this.cmdFootInsertFileName.Size = new System.Drawing.Size(26, 24);
            this.cmdFootInsertFileName.TabIndex = 6;
            this.cmdFootInsertFileName.Click += new System.EventHandler(this.cmdFootInsertFileName_Click);
            // 
            // cmdFootInsertCurrentTime
            // 
            this.cmdFootInsertCurrentTime.Image = ((System.Drawing.Image)(resources.GetObject("cmdFootInsertCurrentTime.Image")));
            this.cmdFootInsertCurrentTime.Location = new System.Drawing.Point(196, 216);
            this.cmdFootInsertCurrentTime.Name = "cmdFootInsertCurrentTime";
            this.cmdFootInsertCurrentTime.Size = new System.Drawing.Size(26, 24);
            this.cmdFootInsertCurrentTime.TabIndex = 5;
            this.cmdFootInsertCurrentTime.Click += new System.EventHandler(this.cmdFootInsertCurrentTime_Click);
            // 
            // cmdFootInsertCurrentDate
            // 
            this.cmdFootInsertCurrentDate.Image = ((System.Drawing.Image)(resources.GetObject("cmdFootInsertCurrentDate.Image")));
            this.cmdFootInsertCurrentDate.Location = new System.Drawing.Point(164, 216);
            this.cmdFootInsertCurrentDate.Name = "cmdFootInsertCurrentDate";
            this.cmdFootInsertCurrentDate.Size = new System.Drawing.Size(26, 24);
            this.cmdFootInsertCurrentDate.TabIndex = 4;
            this.cmdFootInsertCurrentDate.Click += new System.EventHandler(this.cmdFootInsertCurrentDate_Click);
            // 
            // cmdFootTotalPageCount
            // 
            this.cmdFootTotalPageCount.Image = ((System.Drawing.Image)(resources.GetObject("cmdFootTotalPageCount.Image")));
            this.cmdFootTotalPageCount.Location = new System.Drawing.Point(132, 216);
            this.cmdFootTotalPageCount.Name = "cmdFootTotalPageCount";
            this.cmdFootTotalPageCount.Size = new System.Drawing.Size(26, 24);
            this.cmdFootTotalPageCount.TabIndex = 3;
            this.cmdFootTotalPageCount.Click += new System.EventHandler(this.cmdFootTotalPageCount_Click);
            // 
            // cmdFootInsertPageNumber
            // 
            this.cmdFootInsertPageNumber.Image = ((System.Drawing.Image)(resources.GetObject("cmdFootInsertPageNumber.Image")));
            this.cmdFootInsertPageNumber.Location = new System.Drawing.Point(100, 216);
            this.cmdFootInsertPageNumber.Name = "cmdFootInsertPageNumber";
            this.cmdFootInsertPageNumber.Size = new System.Drawing.Size(26, 24);
            this.cmdFootInsertPageNumber.TabIndex = 2;
            this.cmdFootInsertPageNumber.Click += new System.EventHandler(this.cmdFootInsertPageNumber_Click);
            // 
            // cmdFootFormatTextFont
            // 
            this.cmdFootFormatTextFont.Image = ((System.Drawing.Image)(resources.GetObject("cmdFootFormatTextFont.Image")));
            this.cmdFootFormatTextFont.Location = new System.Drawing.Point(68, 216);
            this.cmdFootFormatTextFont.Name = "cmdFootFormatTextFont";
            this.cmdFootFormatTextFont.Size = new System.Drawing.Size(26, 24);
            this.cmdFootFormatTextFont.TabIndex = 1;
            this.cmdFootFormatTextFont.Click += new System.EventHandler(this.cmdFootFormatTextFont_Click);
            // 
            // cmdFootOptions
            // 
            this.cmdFootOptions.Location = new System.Drawing.Point(185, 312);
            this.cmdFootOptions.Name = "cmdFootOptions";
            this.cmdFootOptions.Size = new System.Drawing.Size(80, 23);
            this.cmdFootOptions.TabIndex = 13;
            this.cmdFootOptions.Text = "&Options";
            this.cmdFootOptions.Click += new System.EventHandler(this.buttonOptions_Click);
            // 
            // cmdFootOk
            // 
            this.cmdFootOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdFootOk.Location = new System.Drawing.Point(365, 312);
            this.cmdFootOk.Name = "cmdFootOk";
            this.cmdFootOk.Size = new System.Drawing.Size(75, 23);
            this.cmdFootOk.TabIndex = 15;
            this.cmdFootOk.Text = "OK";
            this.cmdFootOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // cmdFootPrintPreview
            // 
            this.cmdFootPrintPreview.Location = new System.Drawing.Point(95, 312);
            this.cmdFootPrintPreview.Name = "cmdFootPrintPreview";
            this.cmdFootPrintPreview.Size = new System.Drawing.Size(80, 23);
            this.cmdFootPrintPreview.TabIndex = 12;
            this.cmdFootPrintPreview.Text = "Print Previe&w";
            this.cmdFootPrintPreview.Click += new System.EventHandler(this.buttonPrintPreview_Click);
            // 
            // cmdFootCancel
            // 
            this.cmdFootCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdFootCancel.Location = new System.Drawing.Point(450, 312);
            this.cmdFootCancel.Name = "cmdFootCancel";
            this.cmdFootCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdFootCancel.TabIndex = 16;
            this.cmdFootCancel.Text = "Cancel";
            // 
            // cmdFootHelp
            // 
            this.cmdFootHelp.Location = new System.Drawing.Point(10, 312);
            this.cmdFootHelp.Name = "cmdFootHelp";
            this.cmdFootHelp.Size = new System.Drawing.Size(75, 23);
            this.cmdFootHelp.TabIndex = 16;
            this.cmdFootHelp.Text = "Help";
            this.cmdFootHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // cmdFootPrint
            // 
            this.cmdFootPrint.Location = new System.Drawing.Point(275, 312);
            this.cmdFootPrint.Name = "cmdFootPrint";
            this.cmdFootPrint.Size = new System.Drawing.Size(80, 23);
            this.cmdFootPrint.TabIndex = 14;
            this.cmdFootPrint.Text = "&Print";
            this.cmdFootPrint.Click += new System.EventHandler(this.buttonPrint_Click);
            // 
            // tcFootAlignment
            // 
            this.tcFootAlignment.Controls.Add(this.tabFootLeft);
            this.tcFootAlignment.Controls.Add(this.tabFootCenter);
            this.tcFootAlignment.Controls.Add(this.tabFootRight);
            this.tcFootAlignment.Location = new System.Drawing.Point(8, 112);
            this.tcFootAlignment.Multiline = true;
            this.tcFootAlignment.Name = "tcFootAlignment";
            this.tcFootAlignment.SelectedIndex = 0;
            this.tcFootAlignment.Size = new System.Drawing.Size(328, 192);
            this.tcFootAlignment.TabIndex = 0;
            this.tcFootAlignment.SelectedIndexChanged += new System.EventHandler(this.tcFootAlignment_SelectedIndexChanged);
            //
            // tabFootLeft
            //
            this.tabFootLeft.Location = new System.Drawing.Point(4, 22);
            this.tabFootLeft.Name = "tabFootLeft";
            this.tabFootLeft.Size = new System.Drawing.Size(320, 166);
            this.tabFootLeft.TabIndex = 2;
            this.tabFootLeft.Text = "Left";
            // 
            // tabFootCenter
            // 
            this.tabFootCenter.Location = new System.Drawing.Point(4, 22);
            this.tabFootCenter.Name = "tabFootCenter";
            this.tabFootCenter.Size = new System.Drawing.Size(320, 166);
            this.tabFootCenter.TabIndex = 3;
            this.tabFootCenter.Text = "Center";
            this.tabFootCenter.Visible = false;
            // 
            // tabFootRight
            // 
            this.tabFootRight.Location = new System.Drawing.Point(4, 22);
            this.tabFootRight.Name = "tabFootRight";
            this.tabFootRight.Size = new System.Drawing.Size(320, 166);
            this.tabFootRight.TabIndex = 4;
            this.tabFootRight.Text = "Right";
            this.tabFootRight.Visible = false;
            // 
            // lblFootPreview
            // 
            this.lblFootPreview.AutoSize = true;
            this.lblFootPreview.Location = new System.Drawing.Point(8, 8);
            this.lblFootPreview.Name = "lblFootPreview";
            this.lblFootPreview.Size = new System.Drawing.Size(48, 13);
            this.lblFootPreview.TabIndex = 0;
            this.lblFootPreview.Text = "Preview:";
            this.lblFootPreview.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // fraFootPreview
            // 
            this.fraFootPreview.BackColor = System.Drawing.Color.White;
            this.fraFootPreview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.fraFootPreview.Location = new System.Drawing.Point(8, 28);
            this.fraFootPreview.Name = "fraFootPreview";
            this.fraFootPreview.Size = new System.Drawing.Size(328, 72);
            this.fraFootPreview.TabIndex = 1;
            // 
            // tabViewCalendar
            // 
            this.tabViewCalendar.Controls.Add(this.checkBoxShowAdditional);
            this.tabViewCalendar.Controls.Add(this.checkBoxCPrintNotes);
            this.tabViewCalendar.Controls.Add(this.checkBoxPrintTitle);
            this.tabViewCalendar.Controls.Add(this.labelMonthsPerPage);
            this.tabViewCalendar.Controls.Add(this.horizontalLine8);
            this.tabViewCalendar.Controls.Add(this.labelDetails);
            this.tabViewCalendar.Controls.Add(this.horizontalLine7);
            this.tabViewCalendar.Controls.Add(this.horizontalLine6);
            this.tabViewCalendar.Controls.Add(this.labelCTimescale);
            this.tabViewCalendar.Controls.Add(this.labelCFromDate);
            this.tabViewCalendar.Controls.Add(this.labelCToDate);
            this.tabViewCalendar.Controls.Add(this.panel6);
            this.tabViewCalendar.Controls.Add(this.labelPrint);
            this.tabViewCalendar.Controls.Add(this.buttonCVOptions);
            this.tabViewCalendar.Controls.Add(this.buttonCVOK);
            this.tabViewCalendar.Controls.Add(this.buttonCVPrintPreview);
            this.tabViewCalendar.Controls.Add(this.buttonCVCancel);
            this.tabViewCalendar.Controls.Add(this.buttonCVPrint);
            this.tabViewCalendar.Controls.Add(this.panel7);
            this.tabViewCalendar.Controls.Add(this.panel8);
            this.tabViewCalendar.Location = new System.Drawing.Point(4, 22);
            this.tabViewCalendar.Name = "tabViewCalendar";
            this.tabViewCalendar.Size = new System.Drawing.Size(494, 336);
            this.tabViewCalendar.TabIndex = 5;
            this.tabViewCalendar.Text = "View";
            // 
            // checkBoxShowAdditional
            //
            this.checkBoxShowAdditional.Location = new System.Drawing.Point(24, 104);
            this.checkBoxShowAdditional.Name = "checkBoxShowAdditional";
            this.checkBoxShowAdditional.Size = new System.Drawing.Size(216, 20);
            this.checkBoxShowAdditional.TabIndex = 2;
            this.checkBoxShowAdditional.Text = "Show additional tasks";
            this.checkBoxShowAdditional.CheckedChanged += new System.EventHandler(this.checkBoxShowAdditional_CheckedChanged);
            // 
            // checkBoxCPrintNotes
            // 
            this.checkBoxCPrintNotes.Location = new System.Drawing.Point(24, 176);
            this.checkBoxCPrintNotes.Name = "checkBoxCPrintNotes";
            this.checkBoxCPrintNotes.Size = new System.Drawing.Size(216, 20);
            this.checkBoxCPrintNotes.TabIndex = 4;
            this.checkBoxCPrintNotes.Text = "Print notes";
            this.checkBoxCPrintNotes.Visible = false;
            // 
            // checkBoxPrintTitle
            // 
            this.checkBoxPrintTitle.Location = new System.Drawing.Point(24, 80);
            this.checkBoxPrintTitle.Name = "checkBoxPrintTitle";
            this.checkBoxPrintTitle.Size = new System.Drawing.Size(216, 20);
            this.checkBoxPrintTitle.TabIndex = 1;
            this.checkBoxPrintTitle.Text = "Print calendar title";
            // 
            // labelMonthsPerPage
            // 
            this.labelMonthsPerPage.Location = new System.Drawing.Point(24, 32);
            this.labelMonthsPerPage.Name = "labelMonthsPerPage";
            this.labelMonthsPerPage.Size = new System.Drawing.Size(144, 20);
            this.labelMonthsPerPage.TabIndex = 2;
            this.labelMonthsPerPage.Text = "Months per page:";
            this.labelMonthsPerPage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // horizontalLine8
            // 
            this.horizontalLine8.Location = new System.Drawing.Point(104, 57);
            this.horizontalLine8.Name = "horizontalLine8";
            this.horizontalLine8.Size = new System.Drawing.Size(385, 1);
            this.horizontalLine8.TabIndex = 5;
            this.horizontalLine8.TabStop = false;
            // 
            // labelDetails
            // 
            this.labelDetails.Location = new System.Drawing.Point(8, 56);
            this.labelDetails.Name = "labelDetails";
            this.labelDetails.Size = new System.Drawing.Size(72, 20);
            this.labelDetails.TabIndex = 4;
            this.labelDetails.Text = "Details";
            this.labelDetails.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // horizontalLine7
            // 
            this.horizontalLine7.Location = new System.Drawing.Point(104, 24);
            this.horizontalLine7.Name = "horizontalLine7";
            this.horizontalLine7.Size = new System.Drawing.Size(384, 1);
            this.horizontalLine7.TabIndex = 1;
            this.horizontalLine7.TabStop = false;
            // 
            // horizontalLine6
            // 
            this.horizontalLine6.Location = new System.Drawing.Point(104, 208);
            this.horizontalLine6.Name = "horizontalLine6";
            this.horizontalLine6.Size = new System.Drawing.Size(386, 1);
            this.horizontalLine6.TabIndex = 11;
            this.horizontalLine6.TabStop = false;
            // 
            // labelCTimescale
            // 
            this.labelCTimescale.Location = new System.Drawing.Point(8, 200);
            this.labelCTimescale.Name = "labelCTimescale";
            this.labelCTimescale.Size = new System.Drawing.Size(104, 20);
            this.labelCTimescale.TabIndex = 5;
            this.labelCTimescale.Text = "Timescale";
            this.labelCTimescale.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelCFromDate
            // 
            this.labelCFromDate.Location = new System.Drawing.Point(88, 248);
            this.labelCFromDate.Name = "labelCFromDate";
            this.labelCFromDate.Size = new System.Drawing.Size(40, 16);
            this.labelCFromDate.TabIndex = 13;
            this.labelCFromDate.Text = "From:";
            this.labelCFromDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCToDate
            // 
            this.labelCToDate.Location = new System.Drawing.Point(88, 272);
            this.labelCToDate.Name = "labelCToDate";
            this.labelCToDate.Size = new System.Drawing.Size(40, 16);
            this.labelCToDate.TabIndex = 15;
            this.labelCToDate.Text = "To:";
            this.labelCToDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dateTimePickerCTo
            // 
            this.dateTimePickerCTo.Location = new System.Drawing.Point(136, 272);
            this.dateTimePickerCTo.Name = "dateTimePickerCTo";
            this.dateTimePickerCTo.Size = new System.Drawing.Size(168, 21);
            this.dateTimePickerCTo.TabIndex = 8;
            this.dateTimePickerCTo.TextChanged += new System.EventHandler(this.dateTimePickerTo_TextChanged);
            // 
            // dateTimePickerCFrom
            // 
            this.dateTimePickerCFrom.Location = new System.Drawing.Point(136, 248);
            this.dateTimePickerCFrom.Name = "dateTimePickerCFrom";
            this.dateTimePickerCFrom.Size = new System.Drawing.Size(168, 21);
            this.dateTimePickerCFrom.TabIndex = 7;
            this.dateTimePickerCFrom.TextChanged += new System.EventHandler(this.dateTimePickerFrom_TextChanged);
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.radioButtonCTimescaleDates);
            this.panel6.Controls.Add(this.radioButtonCTimescaleAll);
            this.panel6.Location = new System.Drawing.Point(24, 217);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(144, 56);
            this.panel6.TabIndex = 6;
            this.panel6.Visible = true;
            // 
            // radioButtonCTimescaleDates
            // 
            this.radioButtonCTimescaleDates.Location = new System.Drawing.Point(12, 32);
            this.radioButtonCTimescaleDates.Name = "radioButtonCTimescaleDates";
            this.radioButtonCTimescaleDates.Size = new System.Drawing.Size(92, 16);
            this.radioButtonCTimescaleDates.TabIndex = 1;
            this.radioButtonCTimescaleDates.Text = "Dates";
            this.radioButtonCTimescaleDates.CheckedChanged += new System.EventHandler(this.radioButtonTimescaleDates_CheckedChanged);
            // 
            // radioButtonCTimescaleAll
            // 
            this.radioButtonCTimescaleAll.Location = new System.Drawing.Point(12, 8);
            this.radioButtonCTimescaleAll.Name = "radioButtonCTimescaleAll";
            this.radioButtonCTimescaleAll.Size = new System.Drawing.Size(124, 16);
            this.radioButtonCTimescaleAll.TabIndex = 0;
            this.radioButtonCTimescaleAll.Text = "All";
            this.radioButtonCTimescaleAll.CheckedChanged += new System.EventHandler(this.radioButtonTimescaleAll_CheckedChanged);
            // 
            // labelPrint
            // 
            this.labelPrint.Location = new System.Drawing.Point(8, 16);
            this.labelPrint.Name = "labelPrint";
            this.labelPrint.Size = new System.Drawing.Size(72, 20);
            this.labelPrint.TabIndex = 0;
            this.labelPrint.Text = "Print";
            this.labelPrint.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // buttonCVOptions
            // 
            this.buttonCVOptions.Location = new System.Drawing.Point(92, 312);
            this.buttonCVOptions.Name = "buttonCVOptions";
            this.buttonCVOptions.Size = new System.Drawing.Size(80, 20);
            this.buttonCVOptions.TabIndex = 10;
            this.buttonCVOptions.Text = "&Options";
            this.buttonCVOptions.Click += new System.EventHandler(this.buttonOptions_Click);
            // 
            // buttonCVOK
            // 
            this.buttonCVOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonCVOK.Location = new System.Drawing.Point(337, 312);
            this.buttonCVOK.Name = "buttonCVOK";
            this.buttonCVOK.Size = new System.Drawing.Size(75, 23);
            this.buttonCVOK.TabIndex = 12;
            this.buttonCVOK.Text = "OK";
            this.buttonCVOK.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonCVPrintPreview
            // 
            this.buttonCVPrintPreview.Location = new System.Drawing.Point(8, 312);
            this.buttonCVPrintPreview.Name = "buttonCVPrintPreview";
            this.buttonCVPrintPreview.Size = new System.Drawing.Size(80, 20);
            this.buttonCVPrintPreview.TabIndex = 9;
            this.buttonCVPrintPreview.Text = "Print Previe&w";
            this.buttonCVPrintPreview.Click += new System.EventHandler(this.buttonPrintPreview_Click);
            // 
            // buttonCVCancel
            // 
            this.buttonCVCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCVCancel.Location = new System.Drawing.Point(422, 312);
            this.buttonCVCancel.Name = "buttonCVCancel";
            this.buttonCVCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCVCancel.TabIndex = 13;
            this.buttonCVCancel.Text = "Cancel";
            // 
            // buttonCVPrint
            // 
            this.buttonCVPrint.Location = new System.Drawing.Point(247, 312);
            this.buttonCVPrint.Name = "buttonCVPrint";
            this.buttonCVPrint.Size = new System.Drawing.Size(80, 23);
            this.buttonCVPrint.TabIndex = 11;
            this.buttonCVPrint.Text = "&Print";
            this.buttonCVPrint.Click += new System.EventHandler(this.buttonPrint_Click);
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.radioButtonSLast);
            this.panel7.Controls.Add(this.radioButtonSEvery);
            this.panel7.Location = new System.Drawing.Point(40, 128);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(232, 48);
            this.panel7.TabIndex = 3;
            // 
            // radioButtonSLast
            // 
            this.radioButtonSLast.Location = new System.Drawing.Point(8, 24);
            this.radioButtonSLast.Name = "radioButtonSLast";
            this.radioButtonSLast.Size = new System.Drawing.Size(216, 20);
            this.radioButtonSLast.TabIndex = 1;
            this.radioButtonSLast.Text = "After the last page";
            // 
            // radioButtonSEvery
            // 
            this.radioButtonSEvery.Location = new System.Drawing.Point(8, 3);
            this.radioButtonSEvery.Name = "radioButtonSEvery";
            this.radioButtonSEvery.Size = new System.Drawing.Size(216, 20);
            this.radioButtonSEvery.TabIndex = 0;
            this.radioButtonSEvery.Text = "After every page";
            // 
            // panel8
            // 
            this.panel8.Controls.Add(this.radioButtonMonths2);
            this.panel8.Controls.Add(this.radioButtonMonths1);
            this.panel8.Location = new System.Drawing.Point(168, 32);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(104, 24);
            this.panel8.TabIndex = 0;
            // 
            // radioButtonMonths2
            // 
            this.radioButtonMonths2.Location = new System.Drawing.Point(56, 2);
            this.radioButtonMonths2.Name = "radioButtonMonths2";
            this.radioButtonMonths2.Size = new System.Drawing.Size(32, 20);
            this.radioButtonMonths2.TabIndex = 1;
            this.radioButtonMonths2.Text = "2";
            // 
            // radioButtonMonths1
            // 
            this.radioButtonMonths1.Location = new System.Drawing.Point(8, 2);
            this.radioButtonMonths1.Name = "radioButtonMonths1";
            this.radioButtonMonths1.Size = new System.Drawing.Size(32, 20);
            this.radioButtonMonths1.TabIndex = 0;
            this.radioButtonMonths1.Text = "1";
            // 
            // tabLegend
            // 
            this.tabLegend.Controls.Add(this.txtLegendAlignment);
            this.tabLegend.Controls.Add(this.cmdLegendAddProjectFields);
            this.tabLegend.Controls.Add(this.cmdLegendAddGeneral);
            this.tabLegend.Controls.Add(this.cboLegendProjectFields);
            this.tabLegend.Controls.Add(this.cboLegendGeneral);
            this.tabLegend.Controls.Add(this.lblLegendProjectFields);
            this.tabLegend.Controls.Add(this.lblLegendGeneral);
            this.tabLegend.Controls.Add(this.cmdLegendInsertPicture);
            this.tabLegend.Controls.Add(this.cmdLegendInsertFileName);
            this.tabLegend.Controls.Add(this.cmdLegendInsertCurrentTime);
            this.tabLegend.Controls.Add(this.cmdLegendInsertCurrentDate);
            this.tabLegend.Controls.Add(this.cmdLegendTotalPageCount);
            this.tabLegend.Controls.Add(this.cmdLegendInsertPageNumber);
            this.tabLegend.Controls.Add(this.cmdLegendFormatTextFont);
            this.tabLegend.Controls.Add(this.tcLegendAlignment);
            this.tabLegend.Controls.Add(this.lblLegendPreview);
            this.tabLegend.Controls.Add(this.labelIn);
            this.tabLegend.Controls.Add(this.labelWidth);
            this.tabLegend.Controls.Add(this.buttonLegendLabels);
            this.tabLegend.Controls.Add(this.labelLegendOn);
            this.tabLegend.Controls.Add(this.cmdLegendOptions);
            this.tabLegend.Controls.Add(this.cmdLegendOK);
            this.tabLegend.Controls.Add(this.cmdLegendPrintPreview);
            this.tabLegend.Controls.Add(this.cmdLegendCancel);
            this.tabLegend.Controls.Add(this.cmdLegendHelp);
            this.tabLegend.Controls.Add(this.cmdLegendPrint);
            this.tabLegend.Controls.Add(this.panelLegend);
            this.tabLegend.Controls.Add(this.fraLegendPreview);
            this.tabLegend.Controls.Add(this.numericUpDownLWidth);
            this.tabLegend.Location = new System.Drawing.Point(4, 22);
            this.tabLegend.Name = "tabLegend";
            this.tabLegend.Size = new System.Drawing.Size(494, 336);
            this.tabLegend.TabIndex = 4;
            this.tabLegend.Text = "Legend";
            // 
            // txtLegendAlignment
            // 
            this.txtLegendAlignment.Location = new System.Drawing.Point(16, 140);
            this.txtLegendAlignment.Name = "txtLegendAlignment";
            this.txtLegendAlignment.Size = new System.Drawing.Size(312, 68);
            this.txtLegendAlignment.TabIndex = 21;
            this.txtLegendAlignment.Text = "";
            this.txtLegendAlignment.TextChanged += new System.EventHandler(this.txtLegendAlignment_TextChanged);
            // 
            // cmdLegendAddProjectFields
            // 
            this.cmdLegendAddProjectFields.Location = new System.Drawing.Point(264, 272);
            this.cmdLegendAddProjectFields.Name = "cmdLegendAddProjectFields";
            this.cmdLegendAddProjectFields.Size = new System.Drawing.Size(60, 21);
            this.cmdLegendAddProjectFields.TabIndex = 29;
            this.cmdLegendAddProjectFields.Text = "Add";
            this.cmdLegendAddProjectFields.Click += new System.EventHandler(this.cmdLegendAddProjectFields_Click);
            // 
            // cmdLegendAddGeneral
            // 
            this.cmdLegendAddGeneral.Location = new System.Drawing.Point(264, 248);
            this.cmdLegendAddGeneral.Name = "cmdLegendAddGeneral";
            this.cmdLegendAddGeneral.Size = new System.Drawing.Size(60, 21);
            this.cmdLegendAddGeneral.TabIndex = 27;
            this.cmdLegendAddGeneral.Text = "Add";
            this.cmdLegendAddGeneral.Click += new System.EventHandler(this.cmdLegendAddGeneral_Click);
            // 
            // cboLegendProjectFields
            // 
            this.cboLegendProjectFields.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLegendProjectFields.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.cboLegendProjectFields.ItemHeight = 13;
            this.cboLegendProjectFields.Location = new System.Drawing.Point(111, 272);
            this.cboLegendProjectFields.Name = "cboLegendProjectFields";
            this.cboLegendProjectFields.Size = new System.Drawing.Size(149, 21);
            this.cboLegendProjectFields.TabIndex = 28;
            // 
            // cboLegendGeneral
            // 
            this.cboLegendGeneral.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLegendGeneral.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.cboLegendGeneral.ItemHeight = 13;
            this.cboLegendGeneral.Location = new System.Drawing.Point(111, 248);
            this.cboLegendGeneral.Name = "cboLegendGeneral";
            this.cboLegendGeneral.Size = new System.Drawing.Size(149, 21);
            this.cboLegendGeneral.TabIndex = 26;
            // 
            // lblLegendProjectFields
            // 
            this.lblLegendProjectFields.AutoSize = true;
            this.lblLegendProjectFields.Location = new System.Drawing.Point(20, 276);
            this.lblLegendProjectFields.Name = "lblLegendProjectFields";
            this.lblLegendProjectFields.Size = new System.Drawing.Size(70, 13);
            this.lblLegendProjectFields.TabIndex = 31;
            this.lblLegendProjectFields.Text = "Project fields:";
            this.lblLegendProjectFields.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblLegendGeneral
            // 
            this.lblLegendGeneral.AutoSize = true;
            this.lblLegendGeneral.Location = new System.Drawing.Point(20, 252);
            this.lblLegendGeneral.Name = "lblLegendGeneral";
            this.lblLegendGeneral.Size = new System.Drawing.Size(47, 13);
            this.lblLegendGeneral.TabIndex = 30;
            this.lblLegendGeneral.Text = "General:";
            this.lblLegendGeneral.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmdLegendInsertPicture
            // 
            this.cmdLegendInsertPicture.Image = ((System.Drawing.Image)(resources.GetObject("cmdLegendInsertPicture.Image")));
            this.cmdLegendInsertPicture.Location = new System.Drawing.Point(260, 216);
            this.cmdLegendInsertPicture.Name = "cmdLegendInsertPicture";
            this.cmdLegendInsertPicture.Size = new System.Drawing.Size(26, 24);
            this.cmdLegendInsertPicture.TabIndex = 25;
            this.cmdLegendInsertPicture.Visible = true;
            this.cmdLegendInsertPicture.Click += new System.EventHandler(this.cmdLegendInsertPicture_Click);
            // 
            // cmdLegendInsertFileName
            // 
            this.cmdLegendInsertFileName.Image = ((System.Drawing.Image)(resources.GetObject("cmdLegendInsertFileName.Image")));
            this.cmdLegendInsertFileName.Location = new System.Drawing.Point(228, 216);
            this.cmdLegendInsertFileName.Name = "cmdLegendInsertFileName";
            this.cmdLegendInsertFileName.Size = new System.Drawing.Size(26, 24);
            this.cmdLegendInsertFileName.TabIndex = 24;
            this.cmdLegendInsertFileName.Click += new System.EventHandler(this.cmdLegendInsertFileName_Click);
            // 
            // cmdLegendInsertCurrentTime
            // 
            this.cmdLegendInsertCurrentTime.Image = ((System.Drawing.Image)(resources.GetObject("cmdLegendInsertCurrentTime.Image")));
            this.cmdLegendInsertCurrentTime.Location = new System.Drawing.Point(196, 216);
            this.cmdLegendInsertCurrentTime.Name = "cmdLegendInsertCurrentTime";
            this.cmdLegendInsertCurrentTime.Size = new System.Drawing.Size(26, 24);
            this.cmdLegendInsertCurrentTime.TabIndex = 23;
            this.cmdLegendInsertCurrentTime.Click += new System.EventHandler(this.cmdLegendInsertCurrentTime_Click);
            // 
            // cmdLegendInsertCurrentDate
            // 
            this.cmdLegendInsertCurrentDate.Image = ((System.Drawing.Image)(resources.GetObject("cmdLegendInsertCurrentDate.Image")));
            this.cmdLegendInsertCurrentDate.Location = new System.Drawing.Point(164, 216);
            this.cmdLegendInsertCurrentDate.Name = "cmdLegendInsertCurrentDate";
            this.cmdLegendInsertCurrentDate.Size = new System.Drawing.Size(26, 24);
            this.cmdLegendInsertCurrentDate.TabIndex = 22;
            this.cmdLegendInsertCurrentDate.Click += new System.EventHandler(this.cmdLegendInsertCurrentDate_Click);
            // 
            // cmdLegendTotalPageCount
            // 
            this.cmdLegendTotalPageCount.Image = ((System.Drawing.Image)(resources.GetObject("cmdLegendTotalPageCount.Image")));
            this.cmdLegendTotalPageCount.Location = new System.Drawing.Point(132, 216);
            this.cmdLegendTotalPageCount.Name = "cmdLegendTotalPageCount";
            this.cmdLegendTotalPageCount.Size = new System.Drawing.Size(26, 24);
            this.cmdLegendTotalPageCount.TabIndex = 20;
            this.cmdLegendTotalPageCount.Click += new System.EventHandler(this.cmdLegendTotalPageCount_Click);
            // 
            // cmdLegendInsertPageNumber
            // 
            this.cmdLegendInsertPageNumber.Image = ((System.Drawing.Image)(resources.GetObject("cmdLegendInsertPageNumber.Image")));
            this.cmdLegendInsertPageNumber.Location = new System.Drawing.Point(100, 216);
            this.cmdLegendInsertPageNumber.Name = "cmdLegendInsertPageNumber";
            this.cmdLegendInsertPageNumber.Size = new System.Drawing.Size(26, 24);
            this.cmdLegendInsertPageNumber.TabIndex = 19;
            this.cmdLegendInsertPageNumber.Click += new System.EventHandler(this.cmdLegendInsertPageNumber_Click);
            // 
            // cmdLegendFormatTextFont
            // 
            this.cmdLegendFormatTextFont.Image = ((System.Drawing.Image)(resources.GetObject("cmdLegendFormatTextFont.Image")));
            this.cmdLegendFormatTextFont.Location = new System.Drawing.Point(68, 216);
            this.cmdLegendFormatTextFont.Name = "cmdLegendFormatTextFont";
            this.cmdLegendFormatTextFont.Size = new System.Drawing.Size(26, 24);
            this.cmdLegendFormatTextFont.TabIndex = 17;
            this.cmdLegendFormatTextFont.Click += new System.EventHandler(this.cmdLegendFormatTextFont_Click);
            // 
            // tcLegendAlignment
            // 
            this.tcLegendAlignment.Controls.Add(this.tabLegendLeft);
            this.tcLegendAlignment.Controls.Add(this.tabLegendCenter);
            this.tcLegendAlignment.Controls.Add(this.tabLegendRight);
            this.tcLegendAlignment.Location = new System.Drawing.Point(8, 113);
            this.tcLegendAlignment.Multiline = true;
            this.tcLegendAlignment.Name = "tcLegendAlignment";
            this.tcLegendAlignment.SelectedIndex = 0;
            this.tcLegendAlignment.Size = new System.Drawing.Size(328, 192);
            this.tcLegendAlignment.TabIndex = 15;
            this.tcLegendAlignment.SelectedIndexChanged += new System.EventHandler(this.tcLegendAlignment_SelectedIndexChanged);
            // 
            // tabLegendLeft
            // 
            this.tabLegendLeft.Location = new System.Drawing.Point(4, 22);
            this.tabLegendLeft.Name = "tabLegendLeft";
            this.tabLegendLeft.Size = new System.Drawing.Size(320, 166);
            this.tabLegendLeft.TabIndex = 2;
            this.tabLegendLeft.Text = "Left";
            // 
            // tabLegendCenter
            // 
            this.tabLegendCenter.Location = new System.Drawing.Point(4, 22);
            this.tabLegendCenter.Name = "tabLegendCenter";
            this.tabLegendCenter.Size = new System.Drawing.Size(320, 166);
            this.tabLegendCenter.TabIndex = 3;
            this.tabLegendCenter.Text = "Center";
            this.tabLegendCenter.Visible = false;
            // 
            // tabLegendRight
            // 
            this.tabLegendRight.Location = new System.Drawing.Point(4, 22);
            this.tabLegendRight.Name = "tabLegendRight";
            this.tabLegendRight.Size = new System.Drawing.Size(320, 166);
            this.tabLegendRight.TabIndex = 4;
            this.tabLegendRight.Text = "Right";
            this.tabLegendRight.Visible = false;
            // 
            // lblLegendPreview
            // 
            this.lblLegendPreview.AutoSize = true;
            this.lblLegendPreview.Location = new System.Drawing.Point(8, 8);
            this.lblLegendPreview.Name = "lblLegendPreview";
            this.lblLegendPreview.Size = new System.Drawing.Size(48, 13);
            this.lblLegendPreview.TabIndex = 16;
            this.lblLegendPreview.Text = "Preview:";
            this.lblLegendPreview.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelIn
            // 
            this.labelIn.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.labelIn.Location = new System.Drawing.Point(468, 186);
            this.labelIn.Name = "labelIn";
            this.labelIn.Size = new System.Drawing.Size(19, 20);
            this.labelIn.TabIndex = 4;
            this.labelIn.Text = "in.";
            this.labelIn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelWidth
            // 
            this.labelWidth.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.labelWidth.Location = new System.Drawing.Point(348, 188);
            this.labelWidth.Name = "labelWidth";
            this.labelWidth.Size = new System.Drawing.Size(60, 20);
            this.labelWidth.TabIndex = 2;
            this.labelWidth.Text = "Width:";
            this.labelWidth.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // buttonLegendLabels
            // 
            this.buttonLegendLabels.Location = new System.Drawing.Point(365, 228);
            this.buttonLegendLabels.Name = "buttonLegendLabels";
            this.buttonLegendLabels.Size = new System.Drawing.Size(122, 23);
            this.buttonLegendLabels.TabIndex = 2;
            this.buttonLegendLabels.Text = "Legend Labels...";
            this.buttonLegendLabels.Click += new System.EventHandler(this.buttonLegendLabels_Click);
            // 
            // labelLegendOn
            // 
            this.labelLegendOn.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.labelLegendOn.Location = new System.Drawing.Point(357, 58);
            this.labelLegendOn.Name = "labelLegendOn";
            this.labelLegendOn.Size = new System.Drawing.Size(130, 20);
            this.labelLegendOn.TabIndex = 0;
            this.labelLegendOn.Text = "Legend on:";
            this.labelLegendOn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmdLegendOptions
            // 
            this.cmdLegendOptions.Location = new System.Drawing.Point(185, 312);
            this.cmdLegendOptions.Name = "cmdLegendOptions";
            this.cmdLegendOptions.Size = new System.Drawing.Size(80, 23);
            this.cmdLegendOptions.TabIndex = 4;
            this.cmdLegendOptions.Text = "&Options";
            this.cmdLegendOptions.Click += new System.EventHandler(this.buttonOptions_Click);
            // 
            // cmdLegendOK
            // 
            this.cmdLegendOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdLegendOK.Location = new System.Drawing.Point(365, 312);
            this.cmdLegendOK.Name = "cmdLegendOK";
            this.cmdLegendOK.Size = new System.Drawing.Size(75, 23);
            this.cmdLegendOK.TabIndex = 6;
            this.cmdLegendOK.Text = "OK";
            this.cmdLegendOK.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // cmdLegendPrintPreview
            // 
            this.cmdLegendPrintPreview.Location = new System.Drawing.Point(95, 312);
            this.cmdLegendPrintPreview.Name = "cmdLegendPrintPreview";
            this.cmdLegendPrintPreview.Size = new System.Drawing.Size(80, 23);
            this.cmdLegendPrintPreview.TabIndex = 3;
            this.cmdLegendPrintPreview.Text = "Print Previe&w";
            this.cmdLegendPrintPreview.Click += new System.EventHandler(this.buttonPrintPreview_Click);
            // 
            // cmdLegendCancel
            // 
            this.cmdLegendCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdLegendCancel.Location = new System.Drawing.Point(450, 312);
            this.cmdLegendCancel.Name = "cmdLegendCancel";
            this.cmdLegendCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdLegendCancel.TabIndex = 7;
            this.cmdLegendCancel.Text = "Cancel";
            // 
            // cmdLegendHelp
            // 
            this.cmdLegendHelp.Location = new System.Drawing.Point(10, 312);
            this.cmdLegendHelp.Name = "cmdLegendHelp";
            this.cmdLegendHelp.Size = new System.Drawing.Size(75, 23);
            this.cmdLegendHelp.Text = "Help";
            this.cmdLegendHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // cmdLegendPrint
            // 
            this.cmdLegendPrint.Location = new System.Drawing.Point(275, 312);
            this.cmdLegendPrint.Name = "cmdLegendPrint";
            this.cmdLegendPrint.Size = new System.Drawing.Size(80, 23);
            this.cmdLegendPrint.TabIndex = 5;
            this.cmdLegendPrint.Text = "&Print";
            this.cmdLegendPrint.Click += new System.EventHandler(this.buttonPrint_Click);
            // 
            // panelLegend
            // 
            this.panelLegend.Controls.Add(this.radioButtonLEvery);
            this.panelLegend.Controls.Add(this.radioButtonLLegend);
            this.panelLegend.Controls.Add(this.radioButtonLNone);
            this.panelLegend.Location = new System.Drawing.Point(360, 81);
            this.panelLegend.Name = "panelLegend";
            this.panelLegend.Size = new System.Drawing.Size(127, 82);
            this.panelLegend.TabIndex = 1;
            // 
            // radioButtonLEvery
            // 
            this.radioButtonLEvery.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.radioButtonLEvery.Location = new System.Drawing.Point(5, 3);
            this.radioButtonLEvery.Name = "radioButtonLEvery";
            this.radioButtonLEvery.Size = new System.Drawing.Size(119, 20);
            this.radioButtonLEvery.TabIndex = 0;
            this.radioButtonLEvery.Text = "Every page";
            // 
            // radioButtonLLegend
            // 
            this.radioButtonLLegend.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.radioButtonLLegend.Location = new System.Drawing.Point(5, 28);
            this.radioButtonLLegend.Name = "radioButtonLLegend";
            this.radioButtonLLegend.Size = new System.Drawing.Size(119, 20);
            this.radioButtonLLegend.TabIndex = 1;
            this.radioButtonLLegend.Text = "Legend page";
            // 
            // radioButtonLNone
            // 
            this.radioButtonLNone.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.radioButtonLNone.Location = new System.Drawing.Point(5, 54);
            this.radioButtonLNone.Name = "radioButtonLNone";
            this.radioButtonLNone.Size = new System.Drawing.Size(119, 20);
            this.radioButtonLNone.TabIndex = 2;
            this.radioButtonLNone.Text = "None";
            // 
            // fraLegendPreview
            // 
            this.fraLegendPreview.BackColor = System.Drawing.Color.White;
            this.fraLegendPreview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.fraLegendPreview.Location = new System.Drawing.Point(8, 28);
            this.fraLegendPreview.Name = "fraLegendPreview";
            this.fraLegendPreview.Size = new System.Drawing.Size(328, 72);
            this.fraLegendPreview.TabIndex = 18;
            // 
            // numericUpDownLWidth
            // 
            this.numericUpDownLWidth.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.numericUpDownLWidth.IncrementValue = 0.1F;
            this.numericUpDownLWidth.Location = new System.Drawing.Point(414, 188);
            this.numericUpDownLWidth.MaximumAmount = 5F;
            this.numericUpDownLWidth.Name = "numericUpDownLWidth";
            this.numericUpDownLWidth.Size = new System.Drawing.Size(50, 21);
            this.numericUpDownLWidth.TabIndex = 1;
            // 
            // tabView
            // 
            this.tabView.Controls.Add(this.checkBoxPrintBlankPages);
            this.tabView.Controls.Add(this.labelPrintColumns);
            this.tabView.Controls.Add(this.checkBoxPrintColumns);
            this.tabView.Controls.Add(this.checkBoxPrintAllColumns);
            this.tabView.Controls.Add(this.horizontalLine4);
            this.tabView.Controls.Add(this.labelNTimescale);
            this.tabView.Controls.Add(this.buttonVOptions);
            this.tabView.Controls.Add(this.buttonVOK);
            this.tabView.Controls.Add(this.buttonVPrintPreview);
            this.tabView.Controls.Add(this.buttonVCancel);
            this.tabView.Controls.Add(this.buttonVHelp);
            this.tabView.Controls.Add(this.buttonVPrint);
            this.tabView.Controls.Add(this.checkBoxPrintNotes);
            this.tabView.Controls.Add(this.labelNFromDate);
            this.tabView.Controls.Add(this.labelNToDate);
            this.tabView.Controls.Add(this.panel3);
            this.tabView.Controls.Add(this.numericUpDownPrintColumns);
            this.tabView.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.tabView.Location = new System.Drawing.Point(4, 22);
            this.tabView.Name = "tabView";
            this.tabView.Size = new System.Drawing.Size(494, 336);
            this.tabView.TabIndex = 2;
            this.tabView.Text = "View";
            this.tabView.Visible = false;
            // 
            // checkBoxPrintBlankPages
            // 
            this.checkBoxPrintBlankPages.Checked = true;
            this.checkBoxPrintBlankPages.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxPrintBlankPages.Location = new System.Drawing.Point(16, 112);
            this.checkBoxPrintBlankPages.Name = "checkBoxPrintBlankPages";
            this.checkBoxPrintBlankPages.Size = new System.Drawing.Size(328, 24);
            this.checkBoxPrintBlankPages.TabIndex = 4;
            this.checkBoxPrintBlankPages.Text = "Print blank pages";
            // 
            // labelPrintColumns
            // 
            this.labelPrintColumns.Location = new System.Drawing.Point(231, 47);
            this.labelPrintColumns.Name = "labelPrintColumns";
            this.labelPrintColumns.Size = new System.Drawing.Size(256, 24);
            this.labelPrintColumns.TabIndex = 3;
            this.labelPrintColumns.Text = "columns on all pages";
            this.labelPrintColumns.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // checkBoxPrintColumns
            // 
            this.checkBoxPrintColumns.Location = new System.Drawing.Point(16, 44);
            this.checkBoxPrintColumns.Name = "checkBoxPrintColumns";
            this.checkBoxPrintColumns.Size = new System.Drawing.Size(161, 32);
            this.checkBoxPrintColumns.TabIndex = 1;
            this.checkBoxPrintColumns.Text = "Print first";
            // 
            // checkBoxPrintAllColumns
            // 
            this.checkBoxPrintAllColumns.Location = new System.Drawing.Point(16, 16);
            this.checkBoxPrintAllColumns.Name = "checkBoxPrintAllColumns";
            this.checkBoxPrintAllColumns.Size = new System.Drawing.Size(424, 24);
            this.checkBoxPrintAllColumns.TabIndex = 0;
            this.checkBoxPrintAllColumns.Text = "Print all sheet columns";
            // 
            // horizontalLine4
            // 
            this.horizontalLine4.Location = new System.Drawing.Point(104, 210);
            this.horizontalLine4.Name = "horizontalLine4";
            this.horizontalLine4.Size = new System.Drawing.Size(386, 1);
            this.horizontalLine4.TabIndex = 6;
            this.horizontalLine4.TabStop = false;
            // 
            // labelNTimescale
            // 
            this.labelNTimescale.Location = new System.Drawing.Point(8, 200);
            this.labelNTimescale.Name = "labelNTimescale";
            this.labelNTimescale.Size = new System.Drawing.Size(104, 20);
            this.labelNTimescale.TabIndex = 5;
            this.labelNTimescale.Text = "Timescale";
            this.labelNTimescale.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // buttonVOptions
            // 
            this.buttonVOptions.Location = new System.Drawing.Point(185, 312);
            this.buttonVOptions.Name = "buttonVOptions";
            this.buttonVOptions.Size = new System.Drawing.Size(80, 23);
            this.buttonVOptions.TabIndex = 10;
            this.buttonVOptions.Text = "&Options";
            this.buttonVOptions.Click += new System.EventHandler(this.buttonOptions_Click);
            // 
            // buttonVOK
            // 
            this.buttonVOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonVOK.Location = new System.Drawing.Point(365, 312);
            this.buttonVOK.Name = "buttonVOK";
            this.buttonVOK.Size = new System.Drawing.Size(75, 23);
            this.buttonVOK.TabIndex = 12;
            this.buttonVOK.Text = "OK";
            this.buttonVOK.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonVPrintPreview
            // 
            this.buttonVPrintPreview.Location = new System.Drawing.Point(95, 312);
            this.buttonVPrintPreview.Name = "buttonVPrintPreview";
            this.buttonVPrintPreview.Size = new System.Drawing.Size(80, 23);
            this.buttonVPrintPreview.TabIndex = 9;
            this.buttonVPrintPreview.Text = "Print Previe&w";
            this.buttonVPrintPreview.Click += new System.EventHandler(this.buttonPrintPreview_Click);
            // 
            // buttonVCancel
            // 
            this.buttonVCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonVCancel.Location = new System.Drawing.Point(450, 312);
            this.buttonVCancel.Name = "buttonVCancel";
            this.buttonVCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonVCancel.TabIndex = 13;
            this.buttonVCancel.Text = "Cancel";
            // 
            // buttonVHelp
            // 
            this.buttonVHelp.Location = new System.Drawing.Point(10, 312);
            this.buttonVHelp.Name = "buttonVHelp";
            this.buttonVHelp.Size = new System.Drawing.Size(75, 23);
            this.buttonVHelp.Text = "Help";
            this.buttonVHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // buttonVPrint
            // 
            this.buttonVPrint.Location = new System.Drawing.Point(275, 312);
            this.buttonVPrint.Name = "buttonVPrint";
            this.buttonVPrint.Size = new System.Drawing.Size(80, 23);
            this.buttonVPrint.TabIndex = 11;
            this.buttonVPrint.Text = "&Print";
            this.buttonVPrint.Click += new System.EventHandler(this.buttonPrint_Click);
            // 
            // checkBoxPrintNotes
            // 
            this.checkBoxPrintNotes.Location = new System.Drawing.Point(16, 80);
            this.checkBoxPrintNotes.Name = "checkBoxPrintNotes";
            this.checkBoxPrintNotes.Size = new System.Drawing.Size(336, 24);
            this.checkBoxPrintNotes.TabIndex = 3;
            this.checkBoxPrintNotes.Text = "Print notes";
            // 
            // labelNFromDate
            // 
            this.labelNFromDate.Location = new System.Drawing.Point(88, 248);
            this.labelNFromDate.Name = "labelNFromDate";
            this.labelNFromDate.Size = new System.Drawing.Size(40, 16);
            this.labelNFromDate.TabIndex = 8;
            this.labelNFromDate.Text = "From:";
            this.labelNFromDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelNToDate
            // 
            this.labelNToDate.Location = new System.Drawing.Point(88, 272);
            this.labelNToDate.Name = "labelNToDate";
            this.labelNToDate.Size = new System.Drawing.Size(40, 16);
            this.labelNToDate.TabIndex = 10;
            this.labelNToDate.Text = "To:";
            this.labelNToDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dateTimePickerNTo
            // 
            this.dateTimePickerNTo.Location = new System.Drawing.Point(136, 272);
            this.dateTimePickerNTo.Name = "dateTimePickerNTo";
            this.dateTimePickerNTo.Size = new System.Drawing.Size(168, 21);
            this.dateTimePickerNTo.TabIndex = 8;
            this.dateTimePickerNTo.TextChanged += new System.EventHandler(this.dateTimePickerTo_TextChanged);
            // 
            // dateTimePickerNFrom
            // 
            this.dateTimePickerNFrom.Location = new System.Drawing.Point(136, 248);
            this.dateTimePickerNFrom.Name = "dateTimePickerNFrom";
            this.dateTimePickerNFrom.Size = new System.Drawing.Size(168, 21);
            this.dateTimePickerNFrom.TabIndex = 7;
            this.dateTimePickerNFrom.TextChanged += new System.EventHandler(this.dateTimePickerFrom_TextChanged);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.radioButtonNTimescaleDates);
            this.panel3.Controls.Add(this.radioButtonNTimescaleAll);
            this.panel3.Location = new System.Drawing.Point(16, 216);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(144, 56);
            this.panel3.TabIndex = 6;
            // 
            // radioButtonNTimescaleDates
            // 
            this.radioButtonNTimescaleDates.Location = new System.Drawing.Point(12, 32);
            this.radioButtonNTimescaleDates.Name = "radioButtonNTimescaleDates";
            this.radioButtonNTimescaleDates.Size = new System.Drawing.Size(92, 16);
            this.radioButtonNTimescaleDates.TabIndex = 1;
            this.radioButtonNTimescaleDates.Text = "Dates";
            this.radioButtonNTimescaleDates.CheckedChanged += new System.EventHandler(this.radioButtonTimescaleDates_CheckedChanged);
            // 
            // radioButtonNTimescaleAll
            // 
            this.radioButtonNTimescaleAll.Location = new System.Drawing.Point(12, 8);
            this.radioButtonNTimescaleAll.Name = "radioButtonNTimescaleAll";
            this.radioButtonNTimescaleAll.Size = new System.Drawing.Size(124, 16);
            this.radioButtonNTimescaleAll.TabIndex = 0;
            this.radioButtonNTimescaleAll.Text = "All";
            this.radioButtonNTimescaleAll.CheckedChanged += new System.EventHandler(this.radioButtonTimescaleAll_CheckedChanged);
            // 
            // numericUpDownPrintColumns
            // 
            this.numericUpDownPrintColumns.Location = new System.Drawing.Point(183, 49);
            this.numericUpDownPrintColumns.MaximumAmount = 255F;
            this.numericUpDownPrintColumns.MinimumAmount = 1F;
            this.numericUpDownPrintColumns.Name = "numericUpDownPrintColumns";
            this.numericUpDownPrintColumns.Size = new System.Drawing.Size(40, 21);
            this.numericUpDownPrintColumns.TabIndex = 2;
            this.numericUpDownPrintColumns.Amount = 3F;
            //------------------------
            // Initialize Date Picker
            //------------------------
            this.dateTimePickerNFrom = new VelvarioCustomControls.HDatePicker {
                MppFile = mFile,
                Location = new Point(136, 248),
                IsMonthForSelectedDateTimeDisplayed = true,
                IsMonthChangedIfCurrentLabelIsInOtherMonth = true,
                IsDateTimeSet = false,
                IsTimeEditorAllowed = false,
                CloseToolStripOnClick = true,
                Format = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern,
                Margin = new System.Windows.Forms.Padding(0),
                FirstDayOfWeek = (System.DayOfWeek)mFile.ProjectHeader.WeekStartDay,
                BorderStyle = System.Windows.Forms.BorderStyle.None,
                Size = new System.Drawing.Size(168, 21),
                Font = this.Font,
                ForeColor = System.Drawing.Color.Black,
                BackColor = System.Drawing.Color.White
			};
            this.dateTimePickerNTo = new VelvarioCustomControls.HDatePicker {
                MppFile = mFile,
                Location = new Point(136, 272),
                IsMonthForSelectedDateTimeDisplayed = true,
                IsMonthChangedIfCurrentLabelIsInOtherMonth = true,
                IsDateTimeSet = false,
                IsTimeEditorAllowed = false,
                CloseToolStripOnClick = true,
                Format = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern,
                Margin = new System.Windows.Forms.Padding(0),
                FirstDayOfWeek = (System.DayOfWeek)mFile.ProjectHeader.WeekStartDay,
                BorderStyle = System.Windows.Forms.BorderStyle.None,
                Size = new System.Drawing.Size(168, 21),
                Font = this.Font,
                ForeColor = System.Drawing.Color.Black,
                BackColor = System.Drawing.Color.White
			};
            this.tabView.Controls.Add(this.dateTimePickerNFrom);
            this.dateTimePickerNFrom.BringToFront();
            this.tabView.Controls.Add(this.dateTimePickerNTo);
            this.dateTimePickerNTo.BringToFront();
            this.dateTimePickerNFrom.DatePickerTextChanged += (sender) => {
                dateTimePickerFrom_TextChanged(null, null);
            };
            this.dateTimePickerNTo.DatePickerTextChanged += (sender) => {
                dateTimePickerTo_TextChanged(null, null);
            };
            this.dateTimePickerCFrom = new VelvarioCustomControls.HDatePicker {
                MppFile = mFile,
                Location = new Point(136, 248),
                IsMonthForSelectedDateTimeDisplayed = true,
                IsMonthChangedIfCurrentLabelIsInOtherMonth = true,
                IsDateTimeSet = false,
                IsTimeEditorAllowed = false,
                CloseToolStripOnClick = true,
                Format = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern,
                Margin = new System.Windows.Forms.Padding(0),
                FirstDayOfWeek = (System.DayOfWeek)mFile.ProjectHeader.WeekStartDay,
                BorderStyle = System.Windows.Forms.BorderStyle.None,
                Size = new System.Drawing.Size(168, 21),
                Font = this.Font,
                ForeColor = System.Drawing.Color.Black,
                BackColor = System.Drawing.Color.White
			};
            this.dateTimePickerCTo = new VelvarioCustomControls.HDatePicker {
                MppFile = mFile,
                Location = new Point(136, 272),
                IsMonthForSelectedDateTimeDisplayed = true,
                IsMonthChangedIfCurrentLabelIsInOtherMonth = true,
                IsDateTimeSet = false,
                IsTimeEditorAllowed = false,
                CloseToolStripOnClick = true,
                Format = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern,
                Margin = new System.Windows.Forms.Padding(0),
                FirstDayOfWeek = (System.DayOfWeek)mFile.ProjectHeader.WeekStartDay,
                BorderStyle = System.Windows.Forms.BorderStyle.None,
                Size = new System.Drawing.Size(168, 21),
                Font = this.Font,
                ForeColor = System.Drawing.Color.Black,
                BackColor = System.Drawing.Color.White
			};
            this.tabViewCalendar.Controls.Add(this.dateTimePickerCFrom);
            this.dateTimePickerCFrom.BringToFront();
            this.tabViewCalendar.Controls.Add(this.dateTimePickerCTo);
            this.dateTimePickerCTo.BringToFront();
            this.dateTimePickerCFrom.DatePickerTextChanged += (sender) => {
                dateTimePickerFrom_TextChanged(null, null);
            };
            this.dateTimePickerCTo.DatePickerTextChanged += (sender) => {
                dateTimePickerTo_TextChanged(null, null);
            };
            // 
            // tabTR
            // 
            this.tabTR.Controls.Add(this.panel4);
            this.tabTR.Controls.Add(this.buttonTROptions);
            this.tabTR.Controls.Add(this.buttonTROK);
            this.tabTR.Controls.Add(this.buttonTRPrintPreview);
            this.tabTR.Controls.Add(this.buttonTRCancel);
            this.tabTR.Controls.Add(this.buttonTRPrint);
            this.tabTR.Controls.Add(this.labelFrom);
            this.tabTR.Controls.Add(this.labelTo);
            this.tabTR.Controls.Add(this.listViewTaskTo);
            this.tabTR.Controls.Add(this.listViewTaskFrom);
            this.tabTR.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.tabTR.Location = new System.Drawing.Point(4, 22);
            this.tabTR.Name = "tabTR";
            this.tabTR.Size = new System.Drawing.Size(494, 336);
            this.tabTR.TabIndex = 3;
            this.tabTR.Text = "Tasks";
            this.tabTR.Visible = false;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.radioButtonTRRange);
            this.panel4.Controls.Add(this.radioButtonTRAll);
            this.panel4.Location = new System.Drawing.Point(84, 8);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(364, 42);
            this.panel4.TabIndex = 0;
            // 
            // radioButtonTRRange
            // 
            this.radioButtonTRRange.Location = new System.Drawing.Point(177, 8);
            this.radioButtonTRRange.Name = "radioButtonTRRange";
            this.radioButtonTRRange.Size = new System.Drawing.Size(136, 31);
            this.radioButtonTRRange.TabIndex = 1;
            this.radioButtonTRRange.Text = "Range";
            // 
            // radioButtonTRAll
            // 
            this.radioButtonTRAll.Location = new System.Drawing.Point(4, 8);
            this.radioButtonTRAll.Name = "radioButtonTRAll";
            this.radioButtonTRAll.Size = new System.Drawing.Size(148, 31);
            this.radioButtonTRAll.TabIndex = 0;
            this.radioButtonTRAll.Text = "All";
            // 
            // buttonTROptions
            // 
            this.buttonTROptions.Location = new System.Drawing.Point(88, 312);
            this.buttonTROptions.Name = "buttonTROptions";
            this.buttonTROptions.Size = new System.Drawing.Size(80, 20);
            this.buttonTROptions.TabIndex = 3;
            this.buttonTROptions.Text = "&Options";
            this.buttonTROptions.Click += new System.EventHandler(this.buttonOptions_Click);
            // 
            // buttonTROK
            // 
            this.buttonTROK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonTROK.Location = new System.Drawing.Point(337, 312);
            this.buttonTROK.Name = "buttonTROK";
            this.buttonTROK.Size = new System.Drawing.Size(75, 23);
            this.buttonTROK.TabIndex = 5;
            this.buttonTROK.Text = "OK";
            this.buttonTROK.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonTRPrintPreview
            // 
            this.buttonTRPrintPreview.Location = new System.Drawing.Point(8, 312);
            this.buttonTRPrintPreview.Name = "buttonTRPrintPreview";
            this.buttonTRPrintPreview.Size = new System.Drawing.Size(80, 20);
            this.buttonTRPrintPreview.TabIndex = 2;
            this.buttonTRPrintPreview.Text = "Print Previe&w";
            this.buttonTRPrintPreview.Click += new System.EventHandler(this.buttonPrintPreview_Click);
            // 
            // buttonTRCancel
            // 
            this.buttonTRCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonTRCancel.Location = new System.Drawing.Point(422, 312);
            this.buttonTRCancel.Name = "buttonTRCancel";
            this.buttonTRCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonTRCancel.TabIndex = 6;
            this.buttonTRCancel.Text = "Cancel";
            // 
            // buttonTRPrint
            // 
            this.buttonTRPrint.Location = new System.Drawing.Point(247, 312);
            this.buttonTRPrint.Name = "buttonTRPrint";
            this.buttonTRPrint.Size = new System.Drawing.Size(80, 23);
            this.buttonTRPrint.TabIndex = 4;
            this.buttonTRPrint.Text = "&Print";
            this.buttonTRPrint.Click += new System.EventHandler(this.buttonPrint_Click);
            // 
            // labelFrom
            // 
            this.labelFrom.Location = new System.Drawing.Point(8, 56);
            this.labelFrom.Name = "labelFrom";
            this.labelFrom.Size = new System.Drawing.Size(64, 16);
            this.labelFrom.TabIndex = 1;
            this.labelFrom.Text = "From:";
            this.labelFrom.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelTo
            // 
            this.labelTo.Location = new System.Drawing.Point(8, 184);
            this.labelTo.Name = "labelTo";
            this.labelTo.Size = new System.Drawing.Size(64, 16);
            this.labelTo.TabIndex = 3;
            this.labelTo.Text = "To:";
            this.labelTo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // listViewTaskTo
            // 
            this.listViewTaskTo.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader3,
            this.columnHeader4});
            this.listViewTaskTo.FullRowSelect = true;
            this.listViewTaskTo.GridLines = true;
            this.listViewTaskTo.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listViewTaskTo.HideSelection = false;
            this.listViewTaskTo.Location = new System.Drawing.Point(84, 184);
            this.listViewTaskTo.MultiSelect = false;
            this.listViewTaskTo.Name = "listViewTaskTo";
            this.listViewTaskTo.Size = new System.Drawing.Size(288, 112);
            this.listViewTaskTo.TabIndex = 1;
            this.listViewTaskTo.UseCompatibleStateImageBehavior = false;
            this.listViewTaskTo.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader3
            //
            this.columnHeader3.Text = "ID";
            this.columnHeader3.Width = 30;
            // 
            // columnHeader4
            //
            this.columnHeader4.Text = "Name";
            this.columnHeader4.Width = 250;
            // 
            // listViewTaskFrom
            // 
            this.listViewTaskFrom.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.listViewTaskFrom.FullRowSelect = true;
            this.listViewTaskFrom.GridLines = true;
            this.listViewTaskFrom.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listViewTaskFrom.HideSelection = false;
            this.listViewTaskFrom.Location = new System.Drawing.Point(84, 56);
            this.listViewTaskFrom.MultiSelect = false;
            this.listViewTaskFrom.Name = "listViewTaskFrom";
            this.listViewTaskFrom.Size = new System.Drawing.Size(288, 112);
            this.listViewTaskFrom.TabIndex = 2;
            this.listViewTaskFrom.UseCompatibleStateImageBehavior = false;
            this.listViewTaskFrom.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "ID";
            this.columnHeader1.Width = 30;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Name";
            this.columnHeader2.Width = 250;
            // 
            // fontDialogLegendLabels
            // 
            this.fontDialogLegendLabels.AllowVerticalFonts = false;
            this.fontDialogLegendLabels.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.fontDialogLegendLabels.FontMustExist = true;
            this.fontDialogLegendLabels.ShowColor = true;
            // 
            // AdvancedPrintDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSize = true;
            this.CancelButton = this.buttonPCancel;
            this.ClientSize = new System.Drawing.Size(540, 375);
            this.Controls.Add(this.tabControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.Name = "AdvancedPrintDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Page Setup";
            this.Closed += new System.EventHandler(this.AdvancedPrintDialog_Closed);
            this.tabControl.ResumeLayout(false);
            this.tabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.tabMargins.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.tabHeader.ResumeLayout(false);
            this.tabHeader.PerformLayout();
            this.tcHeadAlignment.ResumeLayout(false);
            this.tabFooter.ResumeLayout(false);
            this.tabFooter.PerformLayout();
            this.tcFootAlignment.ResumeLayout(false);
            this.tabViewCalendar.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            this.panel8.ResumeLayout(false);
            this.tabLegend.ResumeLayout(false);
            this.tabLegend.PerformLayout();
            this.tcLegendAlignment.ResumeLayout(false);
            this.panelLegend.ResumeLayout(false);
            this.tabView.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.tabTR.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.ResumeLayout(false);

        }
	}
}

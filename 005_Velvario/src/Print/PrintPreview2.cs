/*
 * A Windows Forms dialog that shows a paged preview of an IPrintable document in a
 * PrintPreviewControl. The toolbar lets the user move between pages, switch the preview mode, jump
 * to a page, open page setup, print, export and open help. The constructors build the controls,
 * then SharedConstructor binds the document, arranges the toolbar and subscribes to the control's
 * PreviewTypeChanged event. Rendering is deferred: Load starts timerStartUp, and its first tick
 * calls DoPreview, so the form is on screen before the preview is built. Every preview type change
 * resyncs the arrow buttons, the mode buttons and the page spinner.
 */
namespace Velvario.Print
{
    #region Using Directives

    using System;
    using System.Drawing;
    using System.Windows.Forms;

    using Velvario.ZENBETRO.Mpp;
    using Velvario.MPPPCL.src.support.Tracking;
    using Velvario.PrintEngine;
    using PrintPreviewControl = Velvario.PrintEngine.PrintPreviewControl;

    using UPSClient_PCL.Funks;
    using VelvarioCustomControls;
    using Velvario.MPPPCL.src.support.Exceptions;

    #endregion

    /// <summary>
    /// Summary description for PrintPreview2.
    /// </summary>
    public class PrintPreview2 : Form
	{
		/// <summary>
		/// Set in SharedConstructor and cleared both in the Closed handler and in Dispose. Only the
		/// private constructor checks it before building a form.
		/// </summary>
		public static PrintPreview2 OpenedInstance;
		public IPrintable PrintableDocument = null;
		public IExportable ExportableDocument = null;

		private System.Windows.Forms.ImageList	imageList1;
		public VelvarioCustomControls.HButton PageSetup;
		public VelvarioCustomControls.HButton Print;

		private System.Windows.Forms.Panel panelButtons;

		private VelvarioCustomControls.HButton buttonPageSetup;

		private System.Windows.Forms.ToolTip toolTip1;
		private VelvarioCustomControls.HButton buttonLeft;
		private VelvarioCustomControls.HButton buttonRight;
		private VelvarioCustomControls.HButton buttonDown;
		private VelvarioCustomControls.HButton buttonUp;
		private VelvarioCustomControls.HRadioButton radioButtonZoom;
		private VelvarioCustomControls.HRadioButton radioButtonOnePage;
		private VelvarioCustomControls.HRadioButton radioButtonMultiple;
		private VelvarioCustomControls.HButton buttonPrint;

		private VelvarioCustomControls.HSimpleUpAndDown soloNumericUpDown_Page;

		private PrintPreviewControl printPreviewControl1;
        private VelvarioCustomControls.HButton buttonClose;
        private VelvarioCustomControls.HButton buttonHelp;
        private System.ComponentModel.IContainer components;


        /// <summary>
        /// When OpenedInstance is already set, this shows a message and returns before
        /// InitializeComponent, so no controls are created and OpenedInstance keeps pointing at the
        /// earlier form.
        /// </summary>
        private PrintPreview2(Lang Lang)
        {
			this.Load += (s,e) => Tracking.Track_DialogOpened(this.GetType().Name);
            // lang must be assigned before InitializeComponent, which passes it to the
            // PrintPreviewControl constructor.
            this.lang = Lang;


            if (OpenedInstance != null)
            {
                VelvarioCustomControls.HMessageBox.Show("The window is already opened", null);
                return;
            }

            InitializeComponent();
			OpenedInstance = this;

			// Passing null makes SharedConstructor substitute an IPrintableTest document; View is
			// left unassigned on this path.
			SharedConstructor(null);
        }

        public PrintPreview2(IPrintable doc, ViewData View, Lang Lang, bool hppMode = false)
        {
			this.Load += (s, e) => Tracking.Track_DialogOpened(this.GetType().Name);
			this.lang = Lang;
			this._hppMode = hppMode;
			InitializeComponent();
			this.View = View;
            SharedConstructor(doc);
		}

		public void SharedConstructor(IPrintable doc)
		{
			OpenedInstance = this;
			this.PrintableDocument = doc;

			// The substitute keeps later reads of PrintableDocument.NumberOfPages from hitting
			// null. The IExportable check below still tests the original doc argument.
			if (PrintableDocument == null)
				PrintableDocument = new IPrintableTest();

			if (doc is IExportable)
			{
				ExportableDocument = doc as IExportable;

				// Swaps the Export and Close positions from the designer: Export moves from 587 to
				// 499 and Close from 499 to 587. Help then goes to 587 + 80 + 8 = 675.
				int exOld = buttonExport.Left;
				buttonExport.Left = buttonClose.Left;
				buttonClose.Left = exOld;

				buttonHelp.Left = buttonClose.Left + buttonClose.Width + 8;
			}
			else buttonExport.Visible = false;

			// Centres each toolbar control vertically: in the 30-pixel panel a 23-pixel button
			// gets Top 3 and the 21-pixel spinner gets Top 4.
			foreach (Control c in panelButtons.Controls)
				c.Top = (c.Parent.Height - c.Height) / 2;

			// Puts the spinner on the same top edge as the buttons, overriding its own centring.
			soloNumericUpDown_Page.Top = buttonClose.Top;

			soloNumericUpDown_Page.BringToFront();
			printPreviewControl1.Dock = DockStyle.Fill;

			// Removed again in Dispose.
			printPreviewControl1.PreviewTypeChanged += new PrintPreviewControl.PreviewTypeChangedDelegate(printPreviewControl1_PreviewTypeChanged);

			SetLanguage();
		}

		/// <summary>
		/// Replaces the designer's English captions and tooltips with values looked up by key in
		/// lang.
		/// </summary>
		public void SetLanguage()
		{
			this.Text = lang.ValueForKey("kPrintPreview");

			this.toolTip1.SetToolTip(this.buttonLeft, lang.ValueForKey("kPrintPreview_PageLeft"));
			this.toolTip1.SetToolTip(this.buttonRight, lang.ValueForKey("kPrintPreview_PageRight"));
			this.toolTip1.SetToolTip(this.buttonDown, lang.ValueForKey("kPrintPreview_PageDown"));
			this.toolTip1.SetToolTip(this.buttonUp, lang.ValueForKey("kPrintPreview_PageUp"));
			this.toolTip1.SetToolTip(this.radioButtonZoom, lang.ValueForKey("kPrintPreview_Zoom"));
			this.toolTip1.SetToolTip(this.radioButtonOnePage, lang.ValueForKey("kPrintPreview_OnePage"));
			this.toolTip1.SetToolTip(this.radioButtonMultiple, lang.ValueForKey("kPrintPreview_MultiplePages"));
			this.toolTip1.SetToolTip(this.buttonPageSetup, lang.ValueForKey("kPrintPreview_PageSetup"));
			this.toolTip1.SetToolTip(this.buttonPrint, lang.ValueForKey("kPrintPreview_Print"));
			this.toolTip1.SetToolTip(this.buttonClose, lang.ValueForKey("kPrintPreview_Close"));
			this.toolTip1.SetToolTip(this.buttonExport, lang.ValueForKey("kExport_Export"));
			this.toolTip1.SetToolTip(this.soloNumericUpDown_Page, lang.ValueForKey("kPrintPreview_JumpToPage"));

			this.buttonPageSetup.Text = lang.ValueForKey("kPrintPreview_PageSetup");
			this.buttonPrint.Text = lang.ValueForKey("kPrintPreview_Print");
			this.buttonClose.Text = lang.ValueForKey("kPrintPreview_Close");
			this.buttonHelp.Text = lang.ValueForKey("kHelp");
			this.buttonExport.Text = lang.ValueForKey("kExport");
		}

		public void EnableArrowButtons()
		{
			this.buttonLeft.Enabled = printPreviewControl1.ArrowEnabled(PrintPreviewControl.ArrowType.Left);
			this.buttonRight.Enabled = printPreviewControl1.ArrowEnabled(PrintPreviewControl.ArrowType.Right);
			this.buttonUp.Enabled = printPreviewControl1.ArrowEnabled(PrintPreviewControl.ArrowType.Up);
			this.buttonDown.Enabled = printPreviewControl1.ArrowEnabled(PrintPreviewControl.ArrowType.Down);
		}

		public void EnablePreviewTypeButtons()
		{
			this.radioButtonZoom.Enabled = true;
			this.radioButtonOnePage.Enabled = true;
			// Multiple-page mode is offered only for documents with more than one page.
			this.radioButtonMultiple.Enabled = PrintableDocument.NumberOfPages > 1;

			// Checked state is read from the control, so the radio buttons follow preview type
			// changes that did not come from a click.
			this.radioButtonZoom.Checked = printPreviewControl1.PreviewType == PrintPreviewControl.PreviewTypes.Zoom;
			this.radioButtonOnePage.Checked = printPreviewControl1.PreviewType == PrintPreviewControl.PreviewTypes.OnePage;
			this.radioButtonMultiple.Checked = printPreviewControl1.PreviewType == PrintPreviewControl.PreviewTypes.MultiplePages;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}

				// Detaches the handler added in SharedConstructor.
				printPreviewControl1.PreviewTypeChanged -= new PrintPreviewControl.PreviewTypeChangedDelegate(printPreviewControl1_PreviewTypeChanged);
			}

			base.Dispose( disposing );
			// Cleared after base disposal whether or not disposing is true.
			PrintPreview2.OpenedInstance = null;
		}

        /// <summary>
        /// The PrintableDocument parameter shadows the field of the same name.
        /// </summary>
        public void DoPreview(IPrintable PrintableDocument, ViewData view)
        {
            try
            {
                base.Cursor = Cursors.WaitCursor;
                printPreviewControl1.DoPreview(PrintableDocument);
                // The cursor is reset only when rendering returns normally; the failure paths
                // close the form instead.
                base.Cursor = Cursors.Default;
            }
            catch (LocalizedException ex)
            {
                // Localized exceptions show only their message. Any other exception also gets the
                // form title and an exclamation icon.
                HMessageBox.Show(ex.Message, this);
                // On failure the preview control is disposed and the dialog closes with Cancel.
                printPreviewControl1.Dispose();
                base.DialogResult = DialogResult.Cancel;
                this.Close();
            }
            catch (Exception ex)
            {
                HMessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, this);
                printPreviewControl1.Dispose();
                base.DialogResult = DialogResult.Cancel;
                this.Close();
            }
            // Runs after every call, including the re-renders after page setup and printing, so
            // keyboard focus lands on Page Setup.
            buttonPageSetup.Select();
            buttonPageSetup.Focus();
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrintPreview2));
            this.imageList1 = new System.Windows.Forms.ImageList(components);
            this.panelButtons = new System.Windows.Forms.Panel();
            this.buttonExport = new VelvarioCustomControls.HButton();
            this.buttonLeft = new VelvarioCustomControls.HButton();
            this.soloNumericUpDown_Page = new VelvarioCustomControls.HSimpleUpAndDown();
            this.buttonPrint = new VelvarioCustomControls.HButton();
            this.buttonPageSetup = new VelvarioCustomControls.HButton();
            this.buttonClose = new VelvarioCustomControls.HButton();
            this.buttonHelp = new VelvarioCustomControls.HButton();
            this.buttonRight = new VelvarioCustomControls.HButton();
            this.buttonDown = new VelvarioCustomControls.HButton();
            this.buttonUp = new VelvarioCustomControls.HButton();
            this.radioButtonZoom = new VelvarioCustomControls.HRadioButton();
            this.radioButtonOnePage = new VelvarioCustomControls.HRadioButton();
            this.radioButtonMultiple = new VelvarioCustomControls.HRadioButton();
            this.toolTip1 = new System.Windows.Forms.ToolTip(components);
            this.printPreviewControl1 = new Velvario.PrintEngine.PrintPreviewControl(lang);
            this.timerStartUp = new System.Windows.Forms.Timer(components);
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList1.Images.SetKeyName(1, "");
            this.imageList1.Images.SetKeyName(2, "");
            this.imageList1.Images.SetKeyName(3, "");
            this.imageList1.Images.SetKeyName(4, "");
            this.imageList1.Images.SetKeyName(5, "");
            this.imageList1.Images.SetKeyName(6, "");
            this.imageList1.Images.SetKeyName(7, "");
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.buttonExport);
            this.panelButtons.Controls.Add(this.buttonLeft);
            this.panelButtons.Controls.Add(this.soloNumericUpDown_Page);
            this.panelButtons.Controls.Add(this.buttonPrint);
            this.panelButtons.Controls.Add(this.buttonPageSetup);
            this.panelButtons.Controls.Add(this.buttonClose);
            this.panelButtons.Controls.Add(this.buttonHelp);
            this.panelButtons.Controls.Add(this.buttonRight);
            this.panelButtons.Controls.Add(this.buttonDown);
            this.panelButtons.Controls.Add(this.buttonUp);
            this.panelButtons.Controls.Add(this.radioButtonZoom);
            this.panelButtons.Controls.Add(this.radioButtonOnePage);
            this.panelButtons.Controls.Add(this.radioButtonMultiple);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelButtons.Location = new System.Drawing.Point(0, 0);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(838, 30);
            this.panelButtons.TabIndex = 0;
            // 
            // buttonExport
            // 
            this.buttonExport.Location = new System.Drawing.Point(587, 0);
            this.buttonExport.Name = "buttonExport";
            this.buttonExport.Size = new System.Drawing.Size(80, 23);
            this.buttonExport.TabIndex = 3;
            this.buttonExport.Text = "Export";
            this.buttonExport.Click += new System.EventHandler(this.buttonExport_Click);
            // 
            // buttonLeft
            // 
            this.buttonLeft.Image = ((System.Drawing.Image)(resources.GetObject("buttonLeft.Image")));
            this.buttonLeft.Location = new System.Drawing.Point(8, 0);
            this.buttonLeft.Name = "buttonLeft";
            this.buttonLeft.Size = new System.Drawing.Size(23, 23);
            this.buttonLeft.TabIndex = 4;
            this.toolTip1.SetToolTip(this.buttonLeft, "Page Left");
            this.buttonLeft.Click += new System.EventHandler(this.buttonLeft_Click);
            // 
            // soloNumericUpDown_Page
            // 
            this.soloNumericUpDown_Page.Location = new System.Drawing.Point(216, 0);
            this.soloNumericUpDown_Page.Name = "soloNumericUpDown_Page";
            this.soloNumericUpDown_Page.Size = new System.Drawing.Size(60, 21);
            this.soloNumericUpDown_Page.TabIndex = 11;
            this.toolTip1.SetToolTip(this.soloNumericUpDown_Page, "Jump to page");
            this.soloNumericUpDown_Page.ValueChanged += new System.Action<object, System.EventArgs>(this.soloNumericUpDown_Page_ValueChanged);
            // 
            // buttonPrint
            // 
            this.buttonPrint.Location = new System.Drawing.Point(411, 0);
            this.buttonPrint.Name = "buttonPrint";
            this.buttonPrint.Size = new System.Drawing.Size(80, 23);
            this.buttonPrint.TabIndex = 1;
            this.buttonPrint.Text = "Print ...";
            this.toolTip1.SetToolTip(this.buttonPrint, "Print ...");
            this.buttonPrint.Click += new System.EventHandler(this.buttonPrint_Click);
            // 
            // buttonPageSetup
            // 
            this.buttonPageSetup.Location = new System.Drawing.Point(291, 0);
            this.buttonPageSetup.Name = "buttonPageSetup";
            this.buttonPageSetup.Size = new System.Drawing.Size(112, 23);
            this.buttonPageSetup.TabIndex = 0;
            this.buttonPageSetup.Text = "Page Setup ...";
            this.toolTip1.SetToolTip(this.buttonPageSetup, "Page setup ...");
            this.buttonPageSetup.Click += new System.EventHandler(this.buttonPageSetup_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(499, 0);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(80, 23);
            this.buttonClose.TabIndex = 2;
            this.buttonClose.Text = "Close";
            // 
            // buttonHelp
            // 
            this.buttonHelp.Location = new System.Drawing.Point(587, 0);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(75, 23);
            this.buttonHelp.Text = "Help";
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // buttonRight
            // 
            this.buttonRight.Image = ((System.Drawing.Image)(resources.GetObject("buttonRight.Image")));
            this.buttonRight.Location = new System.Drawing.Point(32, 0);
            this.buttonRight.Name = "buttonRight";
            this.buttonRight.Size = new System.Drawing.Size(23, 23);
            this.buttonRight.TabIndex = 5;
            this.toolTip1.SetToolTip(this.buttonRight, "Page Right");
            this.buttonRight.Click += new System.EventHandler(this.buttonRight_Click);
            // 
            // buttonDown
            // 
            this.buttonDown.Image = ((System.Drawing.Image)(resources.GetObject("buttonDown.Image")));
            this.buttonDown.Location = new System.Drawing.Point(64, 0);
            this.buttonDown.Name = "buttonDown";
            this.buttonDown.Size = new System.Drawing.Size(23, 23);
            this.buttonDown.TabIndex = 6;
            this.toolTip1.SetToolTip(this.buttonDown, "Page Down");
            this.buttonDown.Click += new System.EventHandler(this.buttonDown_Click);
            // 
            // buttonUp
            // 
            this.buttonUp.Image = ((System.Drawing.Image)(resources.GetObject("buttonUp.Image")));
            this.buttonUp.Location = new System.Drawing.Point(88, 0);
            this.buttonUp.Name = "buttonUp";
            this.buttonUp.Size = new System.Drawing.Size(23, 23);
            this.buttonUp.TabIndex = 7;
            this.toolTip1.SetToolTip(this.buttonUp, "Page Up");
            this.buttonUp.Click += new System.EventHandler(this.buttonUp_Click);
            // 
            // radioButtonZoom
            // 
            this.radioButtonZoom.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButtonZoom.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonZoom.Image")));
            this.radioButtonZoom.Location = new System.Drawing.Point(128, 0);
            this.radioButtonZoom.Name = "radioButtonZoom";
            this.radioButtonZoom.Size = new System.Drawing.Size(23, 23);
            this.radioButtonZoom.TabIndex = 8;
            this.radioButtonZoom.TabStop = true;
            this.radioButtonZoom.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip1.SetToolTip(this.radioButtonZoom, "Zoom");
            this.radioButtonZoom.Click += new System.EventHandler(this.radioButtonZoom_Click);
            this.radioButtonZoom.CheckedChanged += new System.EventHandler(this.radioButtonZoom_CheckedChanged);
            // 
            // radioButtonOnePage
            // 
            this.radioButtonOnePage.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButtonOnePage.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonOnePage.Image")));
            this.radioButtonOnePage.Location = new System.Drawing.Point(152, 0);
            this.radioButtonOnePage.Name = "radioButtonOnePage";
            this.radioButtonOnePage.Size = new System.Drawing.Size(23, 23);
            this.radioButtonOnePage.TabIndex = 9;
            this.radioButtonOnePage.TabStop = true;
            this.radioButtonOnePage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip1.SetToolTip(this.radioButtonOnePage, "One Page");
            this.radioButtonOnePage.Click += new System.EventHandler(this.radioButtonOnePage_Click);
            this.radioButtonOnePage.CheckedChanged += new System.EventHandler(this.radioButtonOnePage_CheckedChanged);
            // 
            // radioButtonMultiple
            // 
            this.radioButtonMultiple.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButtonMultiple.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonMultiple.Image")));
            this.radioButtonMultiple.Location = new System.Drawing.Point(176, 0);
            this.radioButtonMultiple.Name = "radioButtonMultiple";
            this.radioButtonMultiple.Size = new System.Drawing.Size(23, 23);
            this.radioButtonMultiple.TabIndex = 10;
            this.radioButtonMultiple.TabStop = true;
            this.radioButtonMultiple.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip1.SetToolTip(this.radioButtonMultiple, "Multiple Pages");
            this.radioButtonMultiple.Click += new System.EventHandler(this.radioButtonMultiple_Click);
            this.radioButtonMultiple.CheckedChanged += new System.EventHandler(this.radioButtonMultiple_CheckedChanged);
            // 
            // printPreviewControl1
            // 
            this.printPreviewControl1.CancelDrawing = false;
            this.printPreviewControl1.CurrentPage = new System.Drawing.Point(0, 0);
            this.printPreviewControl1.CurrentPageIndex = 0;
            this.printPreviewControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.printPreviewControl1.Location = new System.Drawing.Point(0, 30);
            this.printPreviewControl1.Name = "printPreviewControl1";
            this.printPreviewControl1.PreviewType = Velvario.PrintEngine.PrintPreviewControl.PreviewTypes.Zoom;
            this.printPreviewControl1.Size = new System.Drawing.Size(838, 491);
            this.printPreviewControl1.TabIndex = 0;
            this.printPreviewControl1.TabStop = false;
            // 
            // timerStartUp
            // 
            this.timerStartUp.Tick += new System.EventHandler(this.timerStartUp_Tick);
            // 
            // PrintPreview2
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(838, 521);
            this.Controls.Add(this.printPreviewControl1);
            this.Controls.Add(this.panelButtons);
            this.MinimizeBox = false;
            this.ShowIcon = false;
            this.Name = "PrintPreview2";
            this.ShowInTaskbar = false;
            this.Text = "Print Preview";
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Closed += new System.EventHandler(this.PrintPreview2_Closed);
            this.Load += new System.EventHandler(this.PrintPreview2_Load);
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            // Opens the link from ExternalFunkLinkBuilder.GetLink(49) with the shell.
            System.Diagnostics.Process.Start(ExternalFunkLinkBuilder.GetLink(49));
        }

		private void buttonPageSetup_Click(object sender, System.EventArgs e)
		{

            // Clears the preload queue and sets CancelDrawing before the modal dialog, so the
            // control stops rendering pages while settings may change.
            printPreviewControl1.PagesToPreload.Clear();
			printPreviewControl1.CancelDrawing = true;

			AdvancedPrintDialog   ap = new AdvancedPrintDialog(SettingType.Common, 0, this.View, this.PrintableDocument,this._hppMode, null);
			ap.ShowDialog();

            // The preview is rebuilt only when the settings dialog returns OK.
            if (DialogResult.OK == ap.DialogResult)
			{
                DoPreview(PrintableDocument, View);
			}
			
			// Drawing is re-enabled whatever the dialog result was.
			printPreviewControl1.CancelDrawing = false;
			
			ap.Dispose();

			printPreviewControl1.Focus();
		}

		private void buttonPrint_Click(object sender, System.EventArgs e)
        {
            // Pauses background rendering the same way as page setup during the print call.
            printPreviewControl1.CancelDrawing = true;
            printPreviewControl1.PagesToPreload.Clear();

            // Reads View.AdvancedPrintSettings, so View has to be set. The public constructor is
            // the one that assigns it.
            PrintUtility.CallPrint2(this, PrintableDocument, View.AdvancedPrintSettings, "No printer installed",this._hppMode);

            printPreviewControl1.CancelDrawing = false;

            // Rebuilds the preview after every print attempt, whatever its outcome.
            DoPreview(PrintableDocument, View);
        }

		private void printPreviewControl1_PreviewTypeChanged()
		{
			EnableArrowButtons();
			EnablePreviewTypeButtons();

			// The page spinner is disabled in multiple-page mode.
			soloNumericUpDown_Page.Enabled = printPreviewControl1.PreviewType != PrintPreviewControl.PreviewTypes.MultiplePages;

			soloNumericUpDown_Page.MinimumAmount = 1;
			// The spinner range runs from 1 to NumberOfPages of the control's own document.
			soloNumericUpDown_Page.MaximumAmount = printPreviewControl1.PrintableDocument.NumberOfPages;

			// Converts the zero-based index to a page number: CurrentPageIndex 0 shows 1.
			soloNumericUpDown_Page.Amount = printPreviewControl1.CurrentPageIndex + 1;
		}
		
		private void PrintPreview2_Load(object sender, System.EventArgs e)
		{
			// The timer's Interval is never set, so it ticks after the WinForms default of 100 ms.
			this.timerStartUp.Start();
		}

		private void soloNumericUpDown_Page_ValueChanged(object sender, EventArgs e)
		{
			// Converts the one-based spinner value to an index: Amount 3 selects CurrentPageIndex
			// 2.
			printPreviewControl1.CurrentPageIndex = ((int)soloNumericUpDown_Page.Amount) - 1;
		}

		private void buttonLeft_Click(object sender, System.EventArgs e)
		{
			// The arrow buttons only move the page; their enabled state is refreshed by the
			// PreviewTypeChanged handler.
			printPreviewControl1.MoveCurrentPage(PrintPreviewControl.ArrowType.Left);
		}

		private void buttonRight_Click(object sender, System.EventArgs e)
		{
			printPreviewControl1.MoveCurrentPage(PrintPreviewControl.ArrowType.Right);
		}

		private void buttonDown_Click(object sender, System.EventArgs e)
		{
			printPreviewControl1.MoveCurrentPage(PrintPreviewControl.ArrowType.Down);
		}

		private void buttonUp_Click(object sender, System.EventArgs e)
		{
			printPreviewControl1.MoveCurrentPage(PrintPreviewControl.ArrowType.Up);
		}

		private void radioButtonZoom_CheckedChanged(object sender, System.EventArgs e)
		{

		}

		private void radioButtonOnePage_CheckedChanged(object sender, System.EventArgs e)
		{

		}

		private void radioButtonMultiple_CheckedChanged(object sender, System.EventArgs e)
		{

		}

		private void PrintPreview2_Closed(object sender, System.EventArgs e)
		{
			// Lets a later form pass the OpenedInstance check in the private constructor.
			PrintPreview2.OpenedInstance = null;
		}

		private void radioButtonZoom_Click(object sender, System.EventArgs e)
		{
			printPreviewControl1.PreviewType = PrintPreviewControl.PreviewTypes.Zoom;
		}

		private void radioButtonOnePage_Click(object sender, System.EventArgs e)
		{
			printPreviewControl1.PreviewType = PrintPreviewControl.PreviewTypes.OnePage;
		}

		private void radioButtonMultiple_Click(object sender, System.EventArgs e)
		{
			// Multiple-page mode goes through SwitchToPreviewType with the origin point rather
			// than the PreviewType setter used by the other two modes.
			printPreviewControl1.SwitchToPreviewType(PrintPreviewControl.PreviewTypes.MultiplePages, new System.Drawing.Point(0, 0));
		}

        //initial show
		private void timerStartUp_Tick(object sender, System.EventArgs e)
		{
			// Stopping the timer first makes the initial render run only once.
			timerStartUp.Stop();
			DoPreview(PrintableDocument, View);
		}

        private System.Windows.Forms.Timer timerStartUp;
        private HButton buttonExport;
        /// <summary>
        /// Used by page setup and printing.
        /// </summary>
        public ViewData View;
		Lang lang;
		Boolean _hppMode;

		private void buttonExport_Click(object sender, EventArgs e)
		{
			// Export does nothing unless the document implements IExportable; otherwise the button
			// is hidden in SharedConstructor.
			if (ExportableDocument != null) ExportableDocument.Export();
		}

		public PagesCache GetPagesCache()
		{
			// Delegates to the control using the form's current document.
			return printPreviewControl1.GetPagesCache(PrintableDocument);
		}

		protected override bool ProcessDialogKey(System.Windows.Forms.Keys keyData)
		{
			// The ModifierKeys check means only a bare Escape or Enter is handled here;
			// Shift+Enter and similar combinations fall through to the base class.
			if (ModifierKeys == Keys.None && keyData == Keys.Escape)
			{
				base.DialogResult = System.Windows.Forms.DialogResult.Cancel;
				this.Close();
				return true;
			}
			else if (ModifierKeys == Keys.None && keyData == Keys.Enter)
			{
				// Enter runs the same print path as the Print button, including its re-render, and
				// then closes the dialog.
				this.buttonPrint_Click(this, new EventArgs());
				this.Close();
				return true;
			}
			return base.ProcessDialogKey(keyData);
		}

	}
}

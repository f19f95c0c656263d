using System;
using System.IO;
using System.Drawing;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Web.Mail;


namespace  Velvario.HPV_Solo
{
	public partial class MainSolo : System.Windows.Forms.Form
	{

		/// <summary>
		/// Controls are added fill-first; the last added docks outermost, so keep this order.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainSolo));
			this.imageListToolbar = new System.Windows.Forms.ImageList(this.components);
			this.toolBarSeparator7 = new System.Windows.Forms.ToolBarButton();
			this.statusBar = new System.Windows.Forms.StatusBar();
			this.sbpInfo = new System.Windows.Forms.StatusBarPanel();
			this.sbpProgress = new System.Windows.Forms.StatusBarPanel();
			this.contextMenuShortcuts = new System.Windows.Forms.ContextMenu();
			this.imageListShortcuts = new System.Windows.Forms.ImageList(this.components);
			this.panelCaption = new System.Windows.Forms.Panel();
			this.labelCaption = new System.Windows.Forms.Label();
			this.sandBarManager1 = new TD.SandBar.SandBarManager();
			this.leftSandBarDock = new TD.SandBar.ToolBarContainer();
			this.rightSandBarDock = new TD.SandBar.ToolBarContainer();
			this.bottomSandBarDock = new TD.SandBar.ToolBarContainer();
			this.topSandBarDock = new TD.SandBar.ToolBarContainer();
			this.menuBar1 = new TD.SandBar.MenuBar();
			this.menuFile = new TD.SandBar.MenuBarItem();
			this.menuFileOpen = new TD.SandBar.MenuButtonItem();
			this.menuFileClose = new TD.SandBar.MenuButtonItem();
			this.menuFilePageSetup = new TD.SandBar.MenuButtonItem();
			this.menuFilePrintPreview = new TD.SandBar.MenuButtonItem();
			this.menuFilePrint = new TD.SandBar.MenuButtonItem();
			this.menuFileProperties = new TD.SandBar.MenuButtonItem();
			this.menuFileOpenProject = new TD.SandBar.MenuButtonItem();
			this.menuFileOpenODBC = new TD.SandBar.MenuButtonItem();
			this.menuFileExport = new TD.SandBar.MenuButtonItem();
			this.menuFileExit = new TD.SandBar.MenuButtonItem();
			this.menuEdit = new TD.SandBar.MenuBarItem();
			this.menuEditCopy = new TD.SandBar.MenuButtonItem();
			this.menuEditSelectAll = new TD.SandBar.MenuButtonItem();
			this.menuEditHide = new TD.SandBar.MenuButtonItem();
			this.menuEditFind = new TD.SandBar.MenuButtonItem();
			this.menuView = new TD.SandBar.MenuBarItem();
			this.menuViewCalendar = new TD.SandBar.MenuButtonItem();
			this.menuViewGanttChart = new TD.SandBar.MenuButtonItem();
			this.menuViewNetworkDiagram = new TD.SandBar.MenuButtonItem();
			this.menuViewTaskUsage = new TD.SandBar.MenuButtonItem();
			this.menuViewTrackingGantt = new TD.SandBar.MenuButtonItem();
			this.menuViewResourceGraph = new TD.SandBar.MenuButtonItem();
			this.menuViewResourceSheet = new TD.SandBar.MenuButtonItem();
			this.menuViewResourceUsage = new TD.SandBar.MenuButtonItem();
			this.menuViewMoreViews = new TD.SandBar.MenuButtonItem();
			this.menuViewTable = new TD.SandBar.MenuButtonItem();
			this.menuViewTablesMore = new TD.SandBar.MenuButtonItem();
			this.menuViewReports = new TD.SandBar.MenuButtonItem();
			this.menuViewToolbars = new TD.SandBar.MenuButtonItem();
			this.menuViewToolbarsStandard = new TD.SandBar.MenuButtonItem();
			this.menuViewToolbarsFormatting = new TD.SandBar.MenuButtonItem();
			this.menuViewToolbarsCaption = new TD.SandBar.MenuButtonItem();
			this.menuViewToolbarsStatus = new TD.SandBar.MenuButtonItem();
			this.menuViewViewBar = new TD.SandBar.MenuButtonItem();
			this.menuViewHeader = new TD.SandBar.MenuButtonItem();
			this.menuViewZoom = new TD.SandBar.MenuButtonItem();
			this.menuInsert = new TD.SandBar.MenuBarItem();
			this.menuInsertColumn = new TD.SandBar.MenuButtonItem();
			this.menuFormat = new TD.SandBar.MenuBarItem();
			this.menuFormatTimescale = new TD.SandBar.MenuButtonItem();
			this.menuFormatGridlines = new TD.SandBar.MenuButtonItem();
			this.menuFormatLayout = new TD.SandBar.MenuButtonItem();
			this.menuTools = new TD.SandBar.MenuBarItem();
			this.menuToolsExternalLinks = new TD.SandBar.MenuButtonItem();
			this.menuToolsOptions = new TD.SandBar.MenuButtonItem();
			this.menuToolsSelectLang = new TD.SandBar.MenuButtonItem();
			this.menuProject = new TD.SandBar.MenuBarItem();
			this.menuProjectSort = new TD.SandBar.MenuButtonItem();
			this.menuProjectSortSortBy = new TD.SandBar.MenuButtonItem();
			this.menuProjectSortTStart = new TD.SandBar.MenuButtonItem();
			this.menuProjectSortTFinish = new TD.SandBar.MenuButtonItem();
			this.menuProjectSortTPriority = new TD.SandBar.MenuButtonItem();
			this.menuProjectSortTCost = new TD.SandBar.MenuButtonItem();
			this.menuProjectSortTID = new TD.SandBar.MenuButtonItem();
			this.menuProjectSortRCost = new TD.SandBar.MenuButtonItem();
			this.menuProjectSortRName = new TD.SandBar.MenuButtonItem();
			this.menuProjectSortRID = new TD.SandBar.MenuButtonItem();
			this.menuProjectFiltered = new TD.SandBar.MenuButtonItem();
			this.menuProjectFilteredMore = new TD.SandBar.MenuButtonItem();
			this.menuProjectAutoFilter = new TD.SandBar.MenuButtonItem();
			this.menuProjectGroup = new TD.SandBar.MenuButtonItem();
			this.menuProjectGroupMore = new TD.SandBar.MenuButtonItem();
			this.menuProjectOutline1 = new TD.SandBar.MenuButtonItem();
			this.menuProjectOutlineShowSub = new TD.SandBar.MenuButtonItem();
			this.menuProjectOutlineHideSub = new TD.SandBar.MenuButtonItem();
			this.menuProjectOutline = new TD.SandBar.MenuButtonItem();
			this.menuOutlineLevelAll = new TD.SandBar.MenuButtonItem();
			this.menuOutlineLevel1 = new TD.SandBar.MenuButtonItem();
			this.menuOutlineLevel2 = new TD.SandBar.MenuButtonItem();
			this.menuOutlineLevel3 = new TD.SandBar.MenuButtonItem();
			this.menuOutlineLevel4 = new TD.SandBar.MenuButtonItem();
			this.menuOutlineLevel5 = new TD.SandBar.MenuButtonItem();
			this.menuOutlineLevel6 = new TD.SandBar.MenuButtonItem();
			this.menuOutlineLevel7 = new TD.SandBar.MenuButtonItem();
			this.menuOutlineLevel8 = new TD.SandBar.MenuButtonItem();
			this.menuOutlineLevel9 = new TD.SandBar.MenuButtonItem();
			this.menuProjectOutlineShowSymbols = new TD.SandBar.MenuButtonItem();
			this.menuProjectTaskInformation = new TD.SandBar.MenuButtonItem();
			this.menuProjectTaskNotes = new TD.SandBar.MenuButtonItem();
			this.menuProjectProjectInformation = new TD.SandBar.MenuButtonItem();
			this.menuCollaborate = new TD.SandBar.MenuBarItem();
			this.menuCollaborateOptions = new TD.SandBar.MenuButtonItem();
			this.menuWindow = new TD.SandBar.MenuBarItem();
			this.menuSplit = new TD.SandBar.MenuButtonItem();
			this.menuHelp = new TD.SandBar.MenuBarItem();
			this.menuHelpHelp = new TD.SandBar.MenuButtonItem();
			this.menuHelpRegister = new TD.SandBar.MenuButtonItem();
			this.menuHelpAbout = new TD.SandBar.MenuButtonItem();
			this.contextMenuToolbars = new TD.SandBar.ContextMenuBarItem();
			this.menuContextToolbar = new TD.SandBar.MenuButtonItem();
			this.menuContextStandard = new TD.SandBar.MenuButtonItem();
			this.menuContextFormatting = new TD.SandBar.MenuButtonItem();
			this.menuContextCaption = new TD.SandBar.MenuButtonItem();
			this.menuContextStatus = new TD.SandBar.MenuButtonItem();
			this.menuContextViewBar = new TD.SandBar.MenuButtonItem();
			this.contextMenuLevel = new TD.SandBar.ContextMenuBarItem();
			this.menuContextLevelAll = new TD.SandBar.MenuButtonItem();
			this.menuContextLevel1 = new TD.SandBar.MenuButtonItem();
			this.menuContextLevel2 = new TD.SandBar.MenuButtonItem();
			this.menuContextLevel3 = new TD.SandBar.MenuButtonItem();
			this.menuContextLevel4 = new TD.SandBar.MenuButtonItem();
			this.menuContextLevel5 = new TD.SandBar.MenuButtonItem();
			this.menuContextLevel6 = new TD.SandBar.MenuButtonItem();
			this.menuContextLevel7 = new TD.SandBar.MenuButtonItem();
			this.menuContextLevel8 = new TD.SandBar.MenuButtonItem();
			this.menuContextLevel9 = new TD.SandBar.MenuButtonItem();
			this.contextMenuViews = new TD.SandBar.ContextMenuBarItem();
			this.toolBarFormatting = new TD.SandBar.ToolBar();
			this.toolBarExpand = new TD.SandBar.ButtonItem();
			this.toolBarCollapse = new TD.SandBar.ButtonItem();
			this.toolBarLevel = new TD.SandBar.DropDownMenuItem();
			this.cboFilters = new TD.SandBar.ComboBoxItem();
			this.toolBarAutoFilter = new TD.SandBar.ButtonItem();
			this.toolBarFilter = new TD.SandBar.ButtonItem();
			this.toolBarStandard = new TD.SandBar.ToolBar();
			this.toolBarOpen = new TD.SandBar.ButtonItem();
			this.toolBarODBC = new TD.SandBar.ButtonItem();
			this.toolBarProject = new TD.SandBar.ButtonItem();
			this.toolBarClose = new TD.SandBar.ButtonItem();
			this.toolBarPageSetup = new TD.SandBar.ButtonItem();
			this.toolBarPrint = new TD.SandBar.ButtonItem();
			this.toolBarPrintPreview = new TD.SandBar.ButtonItem();
			this.toolBarCopy = new TD.SandBar.ButtonItem();
			this.toolBarTaskInformation = new TD.SandBar.ButtonItem();
			this.toolBarTaskNotes = new TD.SandBar.ButtonItem();
			this.comboBoxGroupBy = new TD.SandBar.ComboBoxItem();
			this.toolBarZoomIn = new TD.SandBar.ButtonItem();
			this.toolBarZoomOut = new TD.SandBar.ButtonItem();
			this.toolBarFind = new TD.SandBar.ButtonItem();
			this.toolBarGoToTask = new TD.SandBar.ButtonItem();
			this.toolBarSort = new TD.SandBar.ButtonItem();
			this.toolBarReports = new TD.SandBar.ButtonItem();
			this.toolBarAbout = new TD.SandBar.ButtonItem();
			this.menuBarItem1 = new TD.SandBar.MenuBarItem();
			this.menuBarItem2 = new TD.SandBar.MenuBarItem();
			this.menuBarItem3 = new TD.SandBar.MenuBarItem();
			this.menuBarItem4 = new TD.SandBar.MenuBarItem();
			this.menuBarItem5 = new TD.SandBar.MenuBarItem();
			this.viewContainer = new System.Windows.Forms.SplitContainer();
			this.upperViewPanel = new System.Windows.Forms.Panel();
			this.focusPanel1 = new System.Windows.Forms.Panel();
			this.lowerViewPanel = new System.Windows.Forms.Panel();
			this.focusPanel2 = new System.Windows.Forms.Panel();
			this.listViewShortcuts = new Velvario.HPV_Solo.Utils.SoloViewBar();
			((System.ComponentModel.ISupportInitialize)(this.sbpInfo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpProgress)).BeginInit();
			this.panelCaption.SuspendLayout();
			this.topSandBarDock.SuspendLayout();
			this.viewContainer.Panel1.SuspendLayout();
			this.viewContainer.Panel2.SuspendLayout();
			this.viewContainer.SuspendLayout();
			this.SuspendLayout();
			// 
			// imageListToolbar
			// 
			this.imageListToolbar.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListToolbar.ImageStream")));
			this.imageListToolbar.TransparentColor = System.Drawing.Color.White;
			this.imageListToolbar.Images.SetKeyName(0, "");
			this.imageListToolbar.Images.SetKeyName(1, "");
			this.imageListToolbar.Images.SetKeyName(2, "");
			this.imageListToolbar.Images.SetKeyName(3, "");
			this.imageListToolbar.Images.SetKeyName(4, "");
			this.imageListToolbar.Images.SetKeyName(5, "");
			this.imageListToolbar.Images.SetKeyName(6, "");
			this.imageListToolbar.Images.SetKeyName(7, "");
			this.imageListToolbar.Images.SetKeyName(8, "");
			this.imageListToolbar.Images.SetKeyName(9, "");
			this.imageListToolbar.Images.SetKeyName(10, "");
			this.imageListToolbar.Images.SetKeyName(11, "");
			this.imageListToolbar.Images.SetKeyName(12, "");
			this.imageListToolbar.Images.SetKeyName(13, "");
			this.imageListToolbar.Images.SetKeyName(14, "");
			this.imageListToolbar.Images.SetKeyName(15, "");
			this.imageListToolbar.Images.SetKeyName(16, "");
			this.imageListToolbar.Images.SetKeyName(17, "");
			this.imageListToolbar.Images.SetKeyName(18, "");
			this.imageListToolbar.Images.SetKeyName(19, "");
			this.imageListToolbar.Images.SetKeyName(20, "");
			this.imageListToolbar.Images.SetKeyName(21, "");
			this.imageListToolbar.Images.SetKeyName(22, "");
			this.imageListToolbar.Images.SetKeyName(23, "");
			this.imageListToolbar.Images.SetKeyName(24, "");
			this.imageListToolbar.Images.SetKeyName(25, "");
			this.imageListToolbar.Images.SetKeyName(26, "");
			this.imageListToolbar.Images.SetKeyName(27, "");
			this.imageListToolbar.Images.SetKeyName(28, "");
			this.imageListToolbar.Images.SetKeyName(29, "");
			this.imageListToolbar.Images.SetKeyName(30, "");
			this.imageListToolbar.Images.SetKeyName(31, "");
			// 
			// toolBarSeparator7
			// 
			this.toolBarSeparator7.Name = "toolBarSeparator7";
			// 
			// statusBar
			// 
			this.statusBar.Location = new System.Drawing.Point(0, 381);
			this.statusBar.Name = "statusBar";
			this.statusBar.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
            this.sbpInfo,
            this.sbpProgress});
			this.statusBar.ShowPanels = true;
			this.statusBar.Size = new System.Drawing.Size(804, 22);
			this.statusBar.TabIndex = 1;
			this.statusBar.DrawItem += new System.Windows.Forms.StatusBarDrawItemEventHandler(this.statusBar_DrawItem);
			this.statusBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.statusBar_MouseUp);
			// 
			// sbpInfo
			// 
			this.sbpInfo.MinWidth = 300;
			this.sbpInfo.Name = "sbpInfo";
			this.sbpInfo.Text = "Ready";
			this.sbpInfo.Width = 300;
			// 
			// sbpProgress
			// 
			this.sbpProgress.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.sbpProgress.Name = "sbpProgress";
			this.sbpProgress.Style = System.Windows.Forms.StatusBarPanelStyle.OwnerDraw;
			this.sbpProgress.Width = 488;
			// 
			// imageListShortcuts
			// 
			this.imageListShortcuts.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListShortcuts.ImageStream")));
			this.imageListShortcuts.TransparentColor = System.Drawing.Color.Transparent;
			this.imageListShortcuts.Images.SetKeyName(0, "COMBINATION_VIEW");
			this.imageListShortcuts.Images.SetKeyName(1, "GANTT_CHART");
			this.imageListShortcuts.Images.SetKeyName(2, "NETWORK_DIAGRAM");
			this.imageListShortcuts.Images.SetKeyName(3, "RELATIONSHIP_DIAGRAM");
			this.imageListShortcuts.Images.SetKeyName(4, "TASK_FORM");
			this.imageListShortcuts.Images.SetKeyName(5, "TASK_SHEET");
			this.imageListShortcuts.Images.SetKeyName(6, "RESOURCE_FORM");
			this.imageListShortcuts.Images.SetKeyName(7, "RESOURCE_SHEET");
			this.imageListShortcuts.Images.SetKeyName(8, "RESOURCE_GRAPH");
			this.imageListShortcuts.Images.SetKeyName(9, "MORE_VIEWS");
			this.imageListShortcuts.Images.SetKeyName(10, "TASK_DETAILS_FORM");
			this.imageListShortcuts.Images.SetKeyName(11, "TASK_NAME_FORM");
			this.imageListShortcuts.Images.SetKeyName(12, "RESOURCE_NAME_FORM");
			this.imageListShortcuts.Images.SetKeyName(13, "CALENDAR");
			this.imageListShortcuts.Images.SetKeyName(14, "TASK_USAGE");
			this.imageListShortcuts.Images.SetKeyName(15, "RESOURCE_USAGE");
			this.imageListShortcuts.Images.SetKeyName(16, "COMBINATION_VIEW_F");
			this.imageListShortcuts.Images.SetKeyName(17, "GANTT_CHART_F");
			this.imageListShortcuts.Images.SetKeyName(18, "NETWORK_DIAGRAM_F");
			this.imageListShortcuts.Images.SetKeyName(19, "RELATIONSHIP_DIAGRAM_F");
			this.imageListShortcuts.Images.SetKeyName(20, "TASK_DETAILS_FORM_F");
			this.imageListShortcuts.Images.SetKeyName(21, "TASK_SHEET_F");
			this.imageListShortcuts.Images.SetKeyName(22, "RESOURCE_FORM_F");
			this.imageListShortcuts.Images.SetKeyName(23, "RESOURCE_SHEET_F");
			this.imageListShortcuts.Images.SetKeyName(24, "RESOURCE_GRAPH_F");
			this.imageListShortcuts.Images.SetKeyName(25, "MORE_VIEWS_F");
			this.imageListShortcuts.Images.SetKeyName(26, "TASK_DETAILS_FORM_F");
			this.imageListShortcuts.Images.SetKeyName(27, "TASK_NAME_FORM_F");
			this.imageListShortcuts.Images.SetKeyName(28, "RESOURCE_NAME_FORM_F");
			this.imageListShortcuts.Images.SetKeyName(29, "CALENDAR_F");
			this.imageListShortcuts.Images.SetKeyName(30, "TASK_USAGE_F");
			this.imageListShortcuts.Images.SetKeyName(31, "RESOURCE_USAGE_F");
			this.imageListShortcuts.Images.SetKeyName(32, "COMBINATION_VIEW_S");
			this.imageListShortcuts.Images.SetKeyName(33, "GANTT_CHART_S");
			this.imageListShortcuts.Images.SetKeyName(34, "NETWORK_DIAGRAM_S");
			this.imageListShortcuts.Images.SetKeyName(35, "RELATIONSHIP_DIAGRAM_S");
			this.imageListShortcuts.Images.SetKeyName(36, "TASK_FORM_S");
			this.imageListShortcuts.Images.SetKeyName(37, "TASK_SHEET_S");
			this.imageListShortcuts.Images.SetKeyName(38, "RESOURCE_FORM_S");
			this.imageListShortcuts.Images.SetKeyName(39, "RESOURCE_SHEET_S");
			this.imageListShortcuts.Images.SetKeyName(40, "RESOURCE_GRAPH_S");
			this.imageListShortcuts.Images.SetKeyName(41, "MORE_VIEWS_S");
			this.imageListShortcuts.Images.SetKeyName(42, "TASK_DETAILS_FORM_S");
			this.imageListShortcuts.Images.SetKeyName(43, "TASK_NAME_FORM_S");
			this.imageListShortcuts.Images.SetKeyName(44, "RESOURCE_NAME_FORM_S");
			this.imageListShortcuts.Images.SetKeyName(45, "CALENDAR_S");
			this.imageListShortcuts.Images.SetKeyName(46, "TASK_USAGE_S");
			this.imageListShortcuts.Images.SetKeyName(47, "RESOURCE_USAGE_S");
			// 
			// panelCaption
			// 
			this.panelCaption.BackColor = System.Drawing.SystemColors.GrayText;
			this.panelCaption.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panelCaption.Controls.Add(this.labelCaption);
			this.panelCaption.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelCaption.Location = new System.Drawing.Point(75, 76);
			this.panelCaption.Name = "panelCaption";
			this.panelCaption.Size = new System.Drawing.Size(729, 24);
			this.panelCaption.TabIndex = 3;
			// 
			// labelCaption
			// 
			this.labelCaption.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelCaption.ForeColor = System.Drawing.Color.White;
			this.labelCaption.Location = new System.Drawing.Point(0, 0);
			this.labelCaption.Name = "labelCaption";
			this.labelCaption.Size = new System.Drawing.Size(725, 20);
			this.labelCaption.TabIndex = 0;
			this.labelCaption.Text = "Gantt Chart";
			this.labelCaption.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelCaption.MouseUp += new System.Windows.Forms.MouseEventHandler(this.labelCaption_MouseUp);
			// 
			// sandBarManager1
			// 
			this.sandBarManager1.OwnerForm = this;
			// 
			// leftSandBarDock
			// 
			this.leftSandBarDock.Dock = System.Windows.Forms.DockStyle.Left;
			this.leftSandBarDock.Guid = new System.Guid("b8167165-32af-44a6-b9bd-ceb29c4e9fa7");
			this.leftSandBarDock.Location = new System.Drawing.Point(0, 76);
			this.leftSandBarDock.Manager = this.sandBarManager1;
			this.leftSandBarDock.Name = "leftSandBarDock";
			this.leftSandBarDock.Size = new System.Drawing.Size(0, 327);
			this.leftSandBarDock.TabIndex = 5;
			// 
			// rightSandBarDock
			// 
			this.rightSandBarDock.Dock = System.Windows.Forms.DockStyle.Right;
			this.rightSandBarDock.Guid = new System.Guid("b9086595-0cc0-490d-b440-b102204e5963");
			this.rightSandBarDock.Location = new System.Drawing.Point(804, 76);
			this.rightSandBarDock.Manager = this.sandBarManager1;
			this.rightSandBarDock.Name = "rightSandBarDock";
			this.rightSandBarDock.Size = new System.Drawing.Size(0, 327);
			this.rightSandBarDock.TabIndex = 6;
			// 
			// bottomSandBarDock
			// 
			this.bottomSandBarDock.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.bottomSandBarDock.Guid = new System.Guid("1095a5d6-f68d-4104-8c26-e4628c68a566");
			this.bottomSandBarDock.Location = new System.Drawing.Point(0, 403);
			this.bottomSandBarDock.Manager = this.sandBarManager1;
			this.bottomSandBarDock.Name = "bottomSandBarDock";
			this.bottomSandBarDock.Size = new System.Drawing.Size(804, 0);
			this.bottomSandBarDock.TabIndex = 7;
			// 
			// topSandBarDock
			// 
			this.topSandBarDock.Controls.Add(this.menuBar1);
			this.topSandBarDock.Controls.Add(this.toolBarFormatting);
			this.topSandBarDock.Controls.Add(this.toolBarStandard);
			this.topSandBarDock.Dock = System.Windows.Forms.DockStyle.Top;
			this.topSandBarDock.Guid = new System.Guid("50d67484-ee2c-4037-8e90-96cd9bb46572");
			this.topSandBarDock.Location = new System.Drawing.Point(0, 0);
			this.topSandBarDock.Manager = this.sandBarManager1;
			this.topSandBarDock.Name = "topSandBarDock";
			this.topSandBarDock.Size = new System.Drawing.Size(804, 76);
			this.topSandBarDock.TabIndex = 8;
			// 
			// menuBar1
			// 
			this.menuBar1.Guid = new System.Guid("0aa0c80d-272c-4924-ac9a-d5dca92e4c08");
			this.menuBar1.ImageList = this.imageListToolbar;
			this.menuBar1.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.menuFile,
            this.menuEdit,
            this.menuView,
            this.menuInsert,
            this.menuFormat,
            this.menuTools,
            this.menuProject,
            this.menuCollaborate,
            this.menuWindow,
            this.menuHelp,
            this.contextMenuToolbars,
            this.contextMenuLevel,
            this.contextMenuViews});
			this.menuBar1.Location = new System.Drawing.Point(2, 0);
			this.menuBar1.Name = "menuBar1";
			this.menuBar1.OwnerForm = this;
			this.menuBar1.Size = new System.Drawing.Size(813, 24);
			this.menuBar1.TabIndex = 0;
			// 
			// menuFile
			// 
			this.menuFile.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.menuFileOpen,
            this.menuFileClose,
            this.menuFilePageSetup,
            this.menuFilePrintPreview,
            this.menuFilePrint,
            this.menuFileProperties,
            this.menuFileOpenProject,
            this.menuFileOpenODBC,
            this.menuFileExport,
            this.menuFileExit});
			this.menuFile.Text = "&File";
			// 
			// menuFileOpen
			// 
			this.menuFileOpen.ImageIndex = 0;
			this.menuFileOpen.Shortcut = System.Windows.Forms.Shortcut.CtrlO;
			this.menuFileOpen.Text = "&Open...";
			this.menuFileOpen.Activate += new System.EventHandler(this.menuFileOpen_Click);
			// 
			// menuFileClose
			// 
			this.menuFileClose.Enabled = false;
			this.menuFileClose.ImageIndex = 28;
			this.menuFileClose.Text = "&Close";
			this.menuFileClose.Activate += new System.EventHandler(this.menuFileClose_Click);
			// 
			// menuFilePageSetup
			// 
			this.menuFilePageSetup.BeginGroup = true;
			this.menuFilePageSetup.Enabled = false;
			this.menuFilePageSetup.ImageIndex = 6;
			this.menuFilePageSetup.Text = "Page Set&up...";
			this.menuFilePageSetup.Activate += new System.EventHandler(this.menuFilePageSetup_Click);
			// 
			// menuFilePrintPreview
			// 
			this.menuFilePrintPreview.Enabled = false;
			this.menuFilePrintPreview.ImageIndex = 2;
			this.menuFilePrintPreview.Text = "Print Pre&view";
			this.menuFilePrintPreview.Activate += new System.EventHandler(this.menuFilePrintPreview_Click);
			// 
			// menuFilePrint
			// 
			this.menuFilePrint.Enabled = false;
			this.menuFilePrint.ImageIndex = 1;
			this.menuFilePrint.Shortcut = System.Windows.Forms.Shortcut.CtrlP;
			this.menuFilePrint.Text = "&Print...";
			this.menuFilePrint.Activate += new System.EventHandler(this.menuFilePrint_Click);
			// 
			// menuFileProperties
			// 
			this.menuFileProperties.BeginGroup = true;
			this.menuFileProperties.Enabled = false;
			this.menuFileProperties.Text = "Propert&ies";
			this.menuFileProperties.Activate += new System.EventHandler(this.menuFileProperties_Click);
			// 
			// menuFileOpenProject
			// 
			this.menuFileOpenProject.BeginGroup = true;
			this.menuFileOpenProject.ImageIndex = 29;
			this.menuFileOpenProject.Text = "Open &MS Project Server...";
			this.menuFileOpenProject.Activate += new System.EventHandler(this.menuFileOpenProject_Activate);
			// 
			// menuFileOpenODBC
			// 
			this.menuFileOpenODBC.ImageIndex = 27;
			this.menuFileOpenODBC.Text = "Open via O&DBC...";
			this.menuFileOpenODBC.Activate += new System.EventHandler(this.menuFileOpenODBC_Activate);
			// 
			// menuFileExport
			// 
			this.menuFileExport.Enabled = false;
			this.menuFileExport.Text = "&Export to Excel";
			this.menuFileExport.Activate += new System.EventHandler(this.menuFileExport_Click);
			// 
			// menuFileExit
			// 
			this.menuFileExit.BeginGroup = true;
			this.menuFileExit.Text = "E&xit";
			this.menuFileExit.Activate += new System.EventHandler(this.menuFileExit_Click);
			// 
			// menuEdit
			// 
			this.menuEdit.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.menuEditCopy,
            this.menuEditSelectAll,
            this.menuEditHide,
            this.menuEditFind});
			this.menuEdit.Text = "&Edit";
			this.menuEdit.BeforePopup += new TD.SandBar.MenuItemBase.BeforePopupEventHandler(this.menuEdit_BeforePopup);
			// 
			// menuEditCopy
			// 
			this.menuEditCopy.Enabled = false;
			this.menuEditCopy.ImageIndex = 16;
			this.menuEditCopy.Shortcut = System.Windows.Forms.Shortcut.CtrlC;
			this.menuEditCopy.Text = "&Copy";
			this.menuEditCopy.Activate += new System.EventHandler(this.menuEditCopy_Click);
			// 
			// menuEditSelectAll
			// 
			this.menuEditSelectAll.Enabled = false;
			this.menuEditSelectAll.Shortcut = System.Windows.Forms.Shortcut.CtrlA;
			this.menuEditSelectAll.Text = "&Select All";
			this.menuEditSelectAll.Activate += new System.EventHandler(this.menuEditSelectAll_Click);
			// 
			// menuEditHide
			// 
			this.menuEditHide.BeginGroup = true;
			this.menuEditHide.Enabled = false;
			this.menuEditHide.Text = "Hi&de Column";
			this.menuEditHide.Activate += new System.EventHandler(this.menuEditHide_Click);
			// 
			// menuEditFind
			// 
			this.menuEditFind.BeginGroup = true;
			this.menuEditFind.Enabled = false;
			this.menuEditFind.ImageIndex = 14;
			this.menuEditFind.Shortcut = System.Windows.Forms.Shortcut.CtrlF;
			this.menuEditFind.Text = "&Find";
			this.menuEditFind.Activate += new System.EventHandler(this.menuEditFind_Click);
			// 
			// menuView
			// 
			this.menuView.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.menuViewCalendar,
            this.menuViewGanttChart,
            this.menuViewNetworkDiagram,
            this.menuViewTaskUsage,
            this.menuViewTrackingGantt,
            this.menuViewResourceGraph,
            this.menuViewResourceSheet,
            this.menuViewResourceUsage,
            this.menuViewMoreViews,
            this.menuViewTable,
            this.menuViewReports,
            this.menuViewToolbars,
            this.menuViewViewBar,
            this.menuViewHeader,
            this.menuViewZoom});
			this.menuView.Text = "&View";
			// 
			// menuViewCalendar
			// 
			this.menuViewCalendar.Enabled = false;
			this.menuViewCalendar.Text = "&Calendar";
			this.menuViewCalendar.Activate += new System.EventHandler(this.menuViewSwitch_Click);
			// 
			// menuViewGanttChart
			// 
			this.menuViewGanttChart.Checked = true;
			this.menuViewGanttChart.Enabled = false;
			this.menuViewGanttChart.Text = "&Gantt Chart";
			this.menuViewGanttChart.Activate += new System.EventHandler(this.menuViewSwitch_Click);
			// 
			// menuViewNetworkDiagram
			// 
			this.menuViewNetworkDiagram.Enabled = false;
			this.menuViewNetworkDiagram.Text = "Network &Diagram";
			this.menuViewNetworkDiagram.Activate += new System.EventHandler(this.menuViewSwitch_Click);
			// 
			// menuViewTaskUsage
			// 
			this.menuViewTaskUsage.Enabled = false;
			this.menuViewTaskUsage.Text = "Tas&k Usage";
			this.menuViewTaskUsage.Activate += new System.EventHandler(this.menuViewSwitch_Click);
			// 
			// menuViewTrackingGantt
			// 
			this.menuViewTrackingGantt.Enabled = false;
			this.menuViewTrackingGantt.Text = "Tracking Ga&ntt";
			this.menuViewTrackingGantt.Activate += new System.EventHandler(this.menuViewSwitch_Click);
			// 
			// menuViewResourceGraph
			// 
			this.menuViewResourceGraph.BeginGroup = true;
			this.menuViewResourceGraph.Enabled = false;
			this.menuViewResourceGraph.Text = "Resource Gr&aph";
			this.menuViewResourceGraph.Activate += new System.EventHandler(this.menuViewSwitch_Click);
			// 
			// menuViewResourceSheet
			// 
			this.menuViewResourceSheet.Enabled = false;
			this.menuViewResourceSheet.Text = "Resource &Sheet";
			this.menuViewResourceSheet.Activate += new System.EventHandler(this.menuViewSwitch_Click);
			// 
			// menuViewResourceUsage
			// 
			this.menuViewResourceUsage.Enabled = false;
			this.menuViewResourceUsage.Text = "Resource &Usage";
			this.menuViewResourceUsage.Activate += new System.EventHandler(this.menuViewSwitch_Click);
			// 
			// menuViewMoreViews
			// 
			this.menuViewMoreViews.BeginGroup = true;
			this.menuViewMoreViews.Enabled = false;
			this.menuViewMoreViews.Text = "&More Views...";
			this.menuViewMoreViews.Activate += new System.EventHandler(this.menuViewMoreViews_Click);
			// 
			// menuViewTable
			// 
			this.menuViewTable.Enabled = false;
			this.menuViewTable.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.menuViewTablesMore});
			this.menuViewTable.Text = "Ta&ble:";
			// 
			// menuViewTablesMore
			// 
			this.menuViewTablesMore.BeginGroup = true;
			this.menuViewTablesMore.Text = "&More Tables...";
			this.menuViewTablesMore.Activate += new System.EventHandler(this.menuViewTablesMore_Click);
			// 
			// menuViewReports
			// 
			this.menuViewReports.BeginGroup = true;
			this.menuViewReports.Enabled = false;
			this.menuViewReports.ImageIndex = 26;
			this.menuViewReports.Text = "&Reports";
			this.menuViewReports.Activate += new System.EventHandler(this.menuViewReports_Click);
			// 
			// menuViewToolbars
			// 
			this.menuViewToolbars.BeginGroup = true;
			this.menuViewToolbars.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.menuViewToolbarsStandard,
            this.menuViewToolbarsFormatting,
            this.menuViewToolbarsCaption,
            this.menuViewToolbarsStatus});
			this.menuViewToolbars.Text = "&Toolbars";
			// 
			// menuViewToolbarsStandard
			// 
			this.menuViewToolbarsStandard.Checked = true;
			this.menuViewToolbarsStandard.Text = "Standard";
			this.menuViewToolbarsStandard.Activate += new System.EventHandler(this.menuContextStandard_Click);
			// 
			// menuViewToolbarsFormatting
			// 
			this.menuViewToolbarsFormatting.Checked = true;
			this.menuViewToolbarsFormatting.Text = "Formatting";
			this.menuViewToolbarsFormatting.Activate += new System.EventHandler(this.menuContextFormatting_Click);
			// 
			// menuViewToolbarsCaption
			// 
			this.menuViewToolbarsCaption.Checked = true;
			this.menuViewToolbarsCaption.Text = "&Caption Bar";
			this.menuViewToolbarsCaption.Activate += new System.EventHandler(this.menuContextCaption_Click);
			// 
			// menuViewToolbarsStatus
			// 
			this.menuViewToolbarsStatus.Checked = true;
			this.menuViewToolbarsStatus.Text = "&Status bar";
			this.menuViewToolbarsStatus.Activate += new System.EventHandler(this.menuContextStatus_Click);
			// 
			// menuViewViewBar
			// 
			this.menuViewViewBar.Checked = true;
			this.menuViewViewBar.Text = "&View Bar";
			this.menuViewViewBar.Activate += new System.EventHandler(this.menuViewViewBar_Click);
			// 
			// menuViewHeader
			// 
			this.menuViewHeader.BeginGroup = true;
			this.menuViewHeader.Enabled = false;
			this.menuViewHeader.Text = "&Header and Footer...";
			this.menuViewHeader.Activate += new System.EventHandler(this.menuViewHeader_Click);
			// 
			// menuViewZoom
			// 
			this.menuViewZoom.Enabled = false;
			this.menuViewZoom.Text = "&Zoom...";
			this.menuViewZoom.Activate += new System.EventHandler(this.menuViewZoom_Click);
			// 
			// menuInsert
			// 
			this.menuInsert.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.menuInsertColumn});
			this.menuInsert.Text = "&Insert";
			// 
			// menuInsertColumn
			// 
			this.menuInsertColumn.Enabled = false;
			this.menuInsertColumn.Text = "&Column...";
			this.menuInsertColumn.Activate += new System.EventHandler(this.menuInsertColumn_Click);
			// 
			// menuFormat
			// 
			this.menuFormat.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.menuFormatTimescale,
            this.menuFormatGridlines,
            this.menuFormatLayout});
			this.menuFormat.Text = "F&ormat";
			// 
			// menuFormatTimescale
			// 
			this.menuFormatTimescale.Enabled = false;
			this.menuFormatTimescale.Text = "Ti&mescale...";
			this.menuFormatTimescale.Activate += new System.EventHandler(this.menuFormatTimescale_Click);
			// 
			// menuFormatGridlines
			// 
			this.menuFormatGridlines.Enabled = false;
			this.menuFormatGridlines.Text = "&Gridlines...";
			this.menuFormatGridlines.Activate += new System.EventHandler(this.menuFormatGridlines_Click);
			// 
			// menuFormatLayout
			// 
			this.menuFormatLayout.Enabled = false;
			this.menuFormatLayout.Text = "&Layout...";
			this.menuFormatLayout.Activate += new System.EventHandler(this.menuFormatLayout_Click);
			// 
			// menuTools
			// 
			this.menuTools.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.menuToolsExternalLinks,
            this.menuToolsOptions,
            this.menuToolsSelectLang});
			this.menuTools.Text = "&Tools";
			// 
			// menuToolsExternalLinks
			// 
			this.menuToolsExternalLinks.Enabled = false;
			this.menuToolsExternalLinks.Text = "Links Between &Projects";
			this.menuToolsExternalLinks.Activate += new System.EventHandler(this.menuToolsExternalLinks_Activate);
			// 
			// menuToolsOptions
			// 
			this.menuToolsOptions.BeginGroup = true;
			this.menuToolsOptions.Text = "&Options...";
			this.menuToolsOptions.Activate += new System.EventHandler(this.menuToolsOptions_Click);
			// 
			// menuToolsSelectLang
			// 
			this.menuToolsSelectLang.Text = "&Language...";
			this.menuToolsSelectLang.Activate += new System.EventHandler(this.menuToolsSelectLang_Click);
			// 
			// menuProject
			// 
			this.menuProject.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.menuProjectSort,
            this.menuProjectFiltered,
            this.menuProjectGroup,
            this.menuProjectOutline1,
            this.menuProjectTaskInformation,
            this.menuProjectTaskNotes,
            this.menuProjectProjectInformation});
			this.menuProject.Text = "&Project";
			this.menuProject.BeforePopup += new TD.SandBar.MenuItemBase.BeforePopupEventHandler(this.menuProject_BeforePopup);
			// 
			// menuProjectSort
			// 
			this.menuProjectSort.Enabled = false;
			this.menuProjectSort.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.menuProjectSortSortBy,
            this.menuProjectSortTStart,
            this.menuProjectSortTFinish,
            this.menuProjectSortTPriority,
            this.menuProjectSortTCost,
            this.menuProjectSortTID,
            this.menuProjectSortRCost,
            this.menuProjectSortRName,
            this.menuProjectSortRID});
			this.menuProjectSort.Text = "&Sort";
			// 
			// menuProjectSortSortBy
			// 
			this.menuProjectSortSortBy.BeginGroup = true;
			this.menuProjectSortSortBy.ImageIndex = 10;
			this.menuProjectSortSortBy.Text = "&Sort by...";
			this.menuProjectSortSortBy.Activate += new System.EventHandler(this.menuProjectSortSortBy_Click);
			// 
			// menuProjectSortTStart
			// 
			this.menuProjectSortTStart.Text = "by S&tart Date";
			this.menuProjectSortTStart.Activate += new System.EventHandler(this.menuProjectSortTStart_Click);
			// 
			// menuProjectSortTFinish
			// 
			this.menuProjectSortTFinish.Text = "by &Finish Date";
			this.menuProjectSortTFinish.Activate += new System.EventHandler(this.menuProjectSortTFinish_Click);
			// 
			// menuProjectSortTPriority
			// 
			this.menuProjectSortTPriority.Text = "by &Priority";
			this.menuProjectSortTPriority.Activate += new System.EventHandler(this.menuProjectSortTPriority_Click);
			// 
			// menuProjectSortTCost
			// 
			this.menuProjectSortTCost.Text = "by &Cost";
			this.menuProjectSortTCost.Activate += new System.EventHandler(this.menuProjectSortTCost_Click);
			// 
			// menuProjectSortTID
			// 
			this.menuProjectSortTID.Text = "by &ID";
			this.menuProjectSortTID.Activate += new System.EventHandler(this.menuProjectSortTID_Click);
			// 
			// menuProjectSortRCost
			// 
			this.menuProjectSortRCost.Text = "by &Cost";
			this.menuProjectSortRCost.Activate += new System.EventHandler(this.menuProjectSortRCost_Click);
			// 
			// menuProjectSortRName
			// 
			this.menuProjectSortRName.Text = "by &Name";
			this.menuProjectSortRName.Activate += new System.EventHandler(this.menuProjectSortRName_Click);
			// 
			// menuProjectSortRID
			// 
			this.menuProjectSortRID.Text = "by &ID";
			this.menuProjectSortRID.Activate += new System.EventHandler(this.menuProjectSortRID_Click);
			// 
			// menuProjectFiltered
			// 
			this.menuProjectFiltered.Enabled = false;
			this.menuProjectFiltered.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.menuProjectFilteredMore,
            this.menuProjectAutoFilter});
			this.menuProjectFiltered.Text = "&Filtered for: All Tasks";
			this.menuProjectFiltered.BeforePopup += new TD.SandBar.MenuItemBase.BeforePopupEventHandler(this.menuProjectFiltered_BeforePopup);
			// 
			// menuProjectFilteredMore
			// 
			this.menuProjectFilteredMore.BeginGroup = true;
			this.menuProjectFilteredMore.ImageIndex = 11;
			this.menuProjectFilteredMore.Text = "&More Filters...";
			this.menuProjectFilteredMore.Activate += new System.EventHandler(this.menuProjectFilteredMore_Click);
			// 
			// menuProjectAutoFilter
			// 
			this.menuProjectAutoFilter.Enabled = false;
			this.menuProjectAutoFilter.ImageIndex = 30;
			this.menuProjectAutoFilter.Text = "&Auto Filter";
			this.menuProjectAutoFilter.Activate += new System.EventHandler(this.menuProjectAutoFilter_Click);
			// 
			// menuProjectGroup
			// 
			this.menuProjectGroup.Enabled = false;
			this.menuProjectGroup.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.menuProjectGroupMore});
			this.menuProjectGroup.Text = "&Group by:";
			this.menuProjectGroup.BeforePopup += new TD.SandBar.MenuItemBase.BeforePopupEventHandler(this.menuProjectGroup_BeforePopup);
			// 
			// menuProjectGroupMore
			// 
			this.menuProjectGroupMore.BeginGroup = true;
			this.menuProjectGroupMore.Text = "&More Groups...";
			this.menuProjectGroupMore.Activate += new System.EventHandler(this.menuProjectGroupMore_Activate);
			// 
			// menuProjectOutline1
			// 
			this.menuProjectOutline1.Enabled = false;
			this.menuProjectOutline1.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.menuProjectOutlineShowSub,
            this.menuProjectOutlineHideSub,
            this.menuProjectOutline,
            this.menuProjectOutlineShowSymbols});
			this.menuProjectOutline1.Text = "&Outline";
			this.menuProjectOutline1.BeforePopup += new TD.SandBar.MenuItemBase.BeforePopupEventHandler(this.menuProjectOutline1_BeforePopup);
			// 
			// menuProjectOutlineShowSub
			// 
			this.menuProjectOutlineShowSub.Enabled = false;
			this.menuProjectOutlineShowSub.ImageIndex = 7;
			this.menuProjectOutlineShowSub.Text = "Show Sub&tasks";
			this.menuProjectOutlineShowSub.Activate += new System.EventHandler(this.toolBarExpand_Activate);
			// 
			// menuProjectOutlineHideSub
			// 
			this.menuProjectOutlineHideSub.Enabled = false;
			this.menuProjectOutlineHideSub.ImageIndex = 8;
			this.menuProjectOutlineHideSub.Text = "&Hide Subtasks";
			this.menuProjectOutlineHideSub.Activate += new System.EventHandler(this.toolBarCollapse_Activate);
			// 
			// menuProjectOutline
			// 
			this.menuProjectOutline.BeginGroup = true;
			this.menuProjectOutline.Enabled = false;
			this.menuProjectOutline.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.menuOutlineLevelAll,
            this.menuOutlineLevel1,
            this.menuOutlineLevel2,
            this.menuOutlineLevel3,
            this.menuOutlineLevel4,
            this.menuOutlineLevel5,
            this.menuOutlineLevel6,
            this.menuOutlineLevel7,
            this.menuOutlineLevel8,
            this.menuOutlineLevel9});
			this.menuProjectOutline.Text = "&Show";
			// 
			// menuOutlineLevelAll
			// 
			this.menuOutlineLevelAll.ImageIndex = 24;
			this.menuOutlineLevelAll.Text = "&All Subtasks";
			this.menuOutlineLevelAll.Activate += new System.EventHandler(this.menuContextLevel_Click);
			// 
			// menuOutlineLevel1
			// 
			this.menuOutlineLevel1.BeginGroup = true;
			this.menuOutlineLevel1.Text = "Outline Level &1";
			this.menuOutlineLevel1.Activate += new System.EventHandler(this.menuContextLevel_Click);
			// 
			// menuOutlineLevel2
			// 
			this.menuOutlineLevel2.Text = "Outline Level &2";
			this.menuOutlineLevel2.Activate += new System.EventHandler(this.menuContextLevel_Click);
			// 
			// menuOutlineLevel3
			// 
			this.menuOutlineLevel3.Text = "Outline Level &3";
			this.menuOutlineLevel3.Activate += new System.EventHandler(this.menuContextLevel_Click);
			// 
			// menuOutlineLevel4
			// 
			this.menuOutlineLevel4.Text = "Outline Level &4";
			this.menuOutlineLevel4.Activate += new System.EventHandler(this.menuContextLevel_Click);
			// 
			// menuOutlineLevel5
			// 
			this.menuOutlineLevel5.Text = "Outline Level &5";
			this.menuOutlineLevel5.Activate += new System.EventHandler(this.menuContextLevel_Click);
			// 
			// menuOutlineLevel6
			// 
			this.menuOutlineLevel6.Text = "Outline Level &6";
			this.menuOutlineLevel6.Activate += new System.EventHandler(this.menuContextLevel_Click);
			// 
			// menuOutlineLevel7
			// 
			this.menuOutlineLevel7.Text = "Outline Level &7";
			this.menuOutlineLevel7.Activate += new System.EventHandler(this.menuContextLevel_Click);
			// 
			// menuOutlineLevel8
			// 
			this.menuOutlineLevel8.Text = "Outline Level &8";
			this.menuOutlineLevel8.Activate += new System.EventHandler(this.menuContextLevel_Click);
			// 
			// menuOutlineLevel9
			// 
			this.menuOutlineLevel9.Text = "Outline Level &9";
			this.menuOutlineLevel9.Activate += new System.EventHandler(this.menuContextLevel_Click);
			// 
			// menuProjectOutlineShowSymbols
			// 
			this.menuProjectOutlineShowSymbols.BeginGroup = true;
			this.menuProjectOutlineShowSymbols.ImageIndex = 31;
			this.menuProjectOutlineShowSymbols.Text = "Hide O&utline Symbols";
			this.menuProjectOutlineShowSymbols.Activate += new System.EventHandler(this.menuProjectOutlineShowSymbols_Click);
			// 
			// menuProjectTaskInformation
			// 
			this.menuProjectTaskInformation.BeginGroup = true;
			this.menuProjectTaskInformation.Enabled = false;
			this.menuProjectTaskInformation.ImageIndex = 22;
			this.menuProjectTaskInformation.Shortcut = System.Windows.Forms.Shortcut.ShiftF2;
			this.menuProjectTaskInformation.Text = "Task &Information...";
			this.menuProjectTaskInformation.Activate += new System.EventHandler(this.menuProjectTaskInformation_Click);
			// 
			// menuProjectTaskNotes
			// 
			this.menuProjectTaskNotes.Enabled = false;
			this.menuProjectTaskNotes.ImageIndex = 23;
			this.menuProjectTaskNotes.Text = "Task &Notes...";
			this.menuProjectTaskNotes.Activate += new System.EventHandler(this.menuProjectTaskNotes_Click);
			// 
			// menuProjectProjectInformation
			// 
			this.menuProjectProjectInformation.BeginGroup = true;
			this.menuProjectProjectInformation.Enabled = false;
			this.menuProjectProjectInformation.Text = "&Project Information...";
			this.menuProjectProjectInformation.Activate += new System.EventHandler(this.menuProjectProjectInformation_Click);
			// 
			// menuCollaborate
			// 
			this.menuCollaborate.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.menuCollaborateOptions});
			this.menuCollaborate.Text = "&Collaborate";
			// 
			// menuCollaborateOptions
			// 
			this.menuCollaborateOptions.Text = "Collaboration &Options...";
			this.menuCollaborateOptions.Activate += new System.EventHandler(this.menuCollaborateOptions_Activate);
			// 
			// menuWindow
			// 
			this.menuWindow.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.menuSplit});
			this.menuWindow.Text = "&Window";
			this.menuWindow.BeforePopup += new TD.SandBar.MenuItemBase.BeforePopupEventHandler(this.menuWindow_BeforePopup);
			// 
			// menuSplit
			// 
			this.menuSplit.Enabled = false;
			this.menuSplit.Text = "&Split";
			this.menuSplit.Activate += new System.EventHandler(this.menuSplit_Activate);
			// 
			// menuHelp
			// 
			this.menuHelp.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.menuHelpHelp,
            this.menuHelpRegister,
            this.menuHelpAbout});
			this.menuHelp.Text = "&Help";
			// 
			// menuHelpHelp
			// 
			this.menuHelpHelp.Shortcut = System.Windows.Forms.Shortcut.F1;
			this.menuHelpHelp.Text = "HPV Solo &Help";
			this.menuHelpHelp.Activate += new System.EventHandler(this.menuHelpHelp_Click);
			// 
			// menuHelpRegister
			// 
			this.menuHelpRegister.BeginGroup = true;
			this.menuHelpRegister.Text = "&Register...";
			this.menuHelpRegister.Activate += new System.EventHandler(this.menuHelpRegister_Click);
			// 
			// menuHelpAbout
			// 
			this.menuHelpAbout.BeginGroup = true;
			this.menuHelpAbout.ImageIndex = 3;
			this.menuHelpAbout.Text = "About HPV Solo";
			this.menuHelpAbout.Activate += new System.EventHandler(this.menuHelpAbout_Click);
			// 
			// contextMenuToolbars
			// 
			this.contextMenuToolbars.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.menuContextToolbar,
            this.menuContextCaption,
            this.menuContextStatus,
            this.menuContextViewBar});
			this.contextMenuToolbars.Text = "(contextMenuToolbars)";
			// 
			// menuContextToolbar
			// 
			this.menuContextToolbar.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.menuContextStandard,
            this.menuContextFormatting});
			this.menuContextToolbar.Text = "Toolbars";
			this.menuContextToolbar.Activate += new System.EventHandler(this.menuContextToolbar_Click);
			// 
			// menuContextStandard
			// 
			this.menuContextStandard.Checked = true;
			this.menuContextStandard.Text = "Standard";
			this.menuContextStandard.Activate += new System.EventHandler(this.menuContextStandard_Click);
			// 
			// menuContextFormatting
			// 
			this.menuContextFormatting.Checked = true;
			this.menuContextFormatting.Text = "Formatting";
			this.menuContextFormatting.Activate += new System.EventHandler(this.menuContextFormatting_Click);
			// 
			// menuContextCaption
			// 
			this.menuContextCaption.Checked = true;
			this.menuContextCaption.Text = "Caption Bar";
			this.menuContextCaption.Activate += new System.EventHandler(this.menuContextCaption_Click);
			// 
			// menuContextStatus
			// 
			this.menuContextStatus.Checked = true;
			this.menuContextStatus.Text = "Status Bar";
			this.menuContextStatus.Activate += new System.EventHandler(this.menuContextStatus_Click);
			// 
			// menuContextViewBar
			// 
			this.menuContextViewBar.BeginGroup = true;
			this.menuContextViewBar.Checked = true;
			this.menuContextViewBar.Text = "View Bar";
			this.menuContextViewBar.Activate += new System.EventHandler(this.menuContextViewBar_Click);
			// 
			// contextMenuLevel
			// 
			this.contextMenuLevel.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.menuContextLevelAll,
            this.menuContextLevel1,
            this.menuContextLevel2,
            this.menuContextLevel3,
            this.menuContextLevel4,
            this.menuContextLevel5,
            this.menuContextLevel6,
            this.menuContextLevel7,
            this.menuContextLevel8,
            this.menuContextLevel9});
			this.contextMenuLevel.Text = "(contextMenuLevel)";
			// 
			// menuContextLevelAll
			// 
			this.menuContextLevelAll.Text = "&All Subtasks";
			this.menuContextLevelAll.Activate += new System.EventHandler(this.menuContextLevel_Click);
			// 
			// menuContextLevel1
			// 
			this.menuContextLevel1.BeginGroup = true;
			this.menuContextLevel1.Text = "Outline Level &1";
			this.menuContextLevel1.Activate += new System.EventHandler(this.menuContextLevel_Click);
			// 
			// menuContextLevel2
			// 
			this.menuContextLevel2.Text = "Outline Level &2";
			this.menuContextLevel2.Activate += new System.EventHandler(this.menuContextLevel_Click);
			// 
			// menuContextLevel3
			// 
			this.menuContextLevel3.Text = "Outline Level &3";
			this.menuContextLevel3.Activate += new System.EventHandler(this.menuContextLevel_Click);
			// 
			// menuContextLevel4
			// 
			this.menuContextLevel4.Text = "Outline Level &4";
			this.menuContextLevel4.Activate += new System.EventHandler(this.menuContextLevel_Click);
			// 
			// menuContextLevel5
			// 
			this.menuContextLevel5.Text = "Outline Level &5";
			this.menuContextLevel5.Activate += new System.EventHandler(this.menuContextLevel_Click);
			// 
			// menuContextLevel6
			// 
			this.menuContextLevel6.Text = "Outline Level &6";
			this.menuContextLevel6.Activate += new System.EventHandler(this.menuContextLevel_Click);
			// 
			// menuContextLevel7
			// 
			this.menuContextLevel7.Text = "Outline Level &7";
			this.menuContextLevel7.Activate += new System.EventHandler(this.menuContextLevel_Click);
			// 
			// menuContextLevel8
			// 
			this.menuContextLevel8.Text = "Outline Level &8";
			this.menuContextLevel8.Activate += new System.EventHandler(this.menuContextLevel_Click);
			// 
			// menuContextLevel9
			// 
			this.menuContextLevel9.Text = "Outline Level &9";
			this.menuContextLevel9.Activate += new System.EventHandler(this.menuContextLevel_Click);
			// 
			// toolBarFormatting
			// 
			this.toolBarFormatting.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.toolBarFormatting.DockLine = 2;
			this.toolBarFormatting.Guid = new System.Guid("48f22e2d-6c4a-4218-b19f-e1930befe3f3");
			this.toolBarFormatting.ImageList = this.imageListToolbar;
			this.toolBarFormatting.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.toolBarExpand,
            this.toolBarCollapse,
            this.toolBarLevel,
            this.cboFilters,
            this.toolBarAutoFilter,
            this.toolBarFilter});
			this.toolBarFormatting.Location = new System.Drawing.Point(2, 50);
			this.toolBarFormatting.Name = "toolBarFormatting";
			this.toolBarFormatting.Size = new System.Drawing.Size(327, 26);
			this.toolBarFormatting.TabIndex = 2;
			this.toolBarFormatting.ButtonClick += new TD.SandBar.ToolBar.ButtonClickEventHandler(this.toolBarStandard_ButtonClick);
			// 
			// toolBarExpand
			// 
			this.toolBarExpand.Enabled = false;
			this.toolBarExpand.ImageIndex = 7;
			this.toolBarExpand.Activate += new System.EventHandler(this.toolBarExpand_Activate);
			// 
			// toolBarCollapse
			// 
			this.toolBarCollapse.Enabled = false;
			this.toolBarCollapse.ImageIndex = 8;
			this.toolBarCollapse.Activate += new System.EventHandler(this.toolBarCollapse_Activate);
			// 
			// toolBarLevel
			// 
			this.toolBarLevel.BeginGroup = true;
			this.toolBarLevel.Enabled = false;
			this.toolBarLevel.Text = "Show";
			// 
			// cboFilters
			// 
			this.cboFilters.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboFilters.MinimumControlWidth = 150;
			this.cboFilters.Padding.Bottom = 0;
			this.cboFilters.Padding.Left = 1;
			this.cboFilters.Padding.Right = 1;
			this.cboFilters.Padding.Top = 0;
			this.cboFilters.ToolTipText = "Filters";
			// 
			// toolBarAutoFilter
			// 
			this.toolBarAutoFilter.BuddyMenu = this.menuProjectAutoFilter;
			this.toolBarAutoFilter.Enabled = false;
			this.toolBarAutoFilter.ImageIndex = 30;
			this.toolBarAutoFilter.ToolTipText = "Auto Filter";
			// 
			// toolBarFilter
			// 
			this.toolBarFilter.BuddyMenu = this.menuProjectFilteredMore;
			this.toolBarFilter.Enabled = false;
			this.toolBarFilter.ImageIndex = 11;
			this.toolBarFilter.ToolTipText = "Filtered for: All Tasks";
			// 
			// toolBarStandard
			// 
			this.toolBarStandard.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.toolBarStandard.DockLine = 1;
			this.toolBarStandard.Guid = new System.Guid("3097dac8-ff54-4a93-a665-5eebb1734fca");
			this.toolBarStandard.ImageList = this.imageListToolbar;
			this.toolBarStandard.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.toolBarOpen,
            this.toolBarODBC,
            this.toolBarProject,
            this.toolBarClose,
            this.toolBarPageSetup,
            this.toolBarPrint,
            this.toolBarPrintPreview,
            this.toolBarCopy,
            this.toolBarTaskInformation,
            this.toolBarTaskNotes,
            this.comboBoxGroupBy,
            this.toolBarZoomIn,
            this.toolBarZoomOut,
            this.toolBarFind,
            this.toolBarGoToTask,
            this.toolBarSort,
            this.toolBarReports,
            this.toolBarAbout});
			this.toolBarStandard.Location = new System.Drawing.Point(2, 24);
			this.toolBarStandard.Name = "toolBarStandard";
			this.toolBarStandard.Size = new System.Drawing.Size(560, 26);
			this.toolBarStandard.TabIndex = 1;
			this.toolBarStandard.ButtonClick += new TD.SandBar.ToolBar.ButtonClickEventHandler(this.toolBarStandard_ButtonClick);
			// 
			// toolBarOpen
			// 
			this.toolBarOpen.BeginGroup = true;
			this.toolBarOpen.BuddyMenu = this.menuFileOpen;
			this.toolBarOpen.ImageIndex = 0;
			this.toolBarOpen.ToolTipText = "Open...";
			// 
			// toolBarODBC
			// 
			this.toolBarODBC.BuddyMenu = this.menuFileOpenODBC;
			this.toolBarODBC.ImageIndex = 27;
			this.toolBarODBC.ToolTipText = "ODBC";
			// 
			// toolBarProject
			// 
			this.toolBarProject.BuddyMenu = this.menuFileOpenProject;
			this.toolBarProject.ImageIndex = 29;
			this.toolBarProject.ToolTipText = "Open MS Project Server...";
			// 
			// toolBarClose
			// 
			this.toolBarClose.BuddyMenu = this.menuFileClose;
			this.toolBarClose.Enabled = false;
			this.toolBarClose.ImageIndex = 28;
			this.toolBarClose.ToolTipText = "Close";
			// 
			// toolBarPageSetup
			// 
			this.toolBarPageSetup.BeginGroup = true;
			this.toolBarPageSetup.BuddyMenu = this.menuFilePageSetup;
			this.toolBarPageSetup.Enabled = false;
			this.toolBarPageSetup.ImageIndex = 6;
			this.toolBarPageSetup.ToolTipText = "Page Setup...";
			// 
			// toolBarPrint
			// 
			this.toolBarPrint.BuddyMenu = this.menuFilePrint;
			this.toolBarPrint.Enabled = false;
			this.toolBarPrint.ImageIndex = 1;
			this.toolBarPrint.ToolTipText = "Print...";
			// 
			// toolBarPrintPreview
			// 
			this.toolBarPrintPreview.BuddyMenu = this.menuFilePrintPreview;
			this.toolBarPrintPreview.Enabled = false;
			this.toolBarPrintPreview.ImageIndex = 2;
			this.toolBarPrintPreview.ToolTipText = "Print Preview";
			// 
			// toolBarCopy
			// 
			this.toolBarCopy.BeginGroup = true;
			this.toolBarCopy.BuddyMenu = this.menuEditCopy;
			this.toolBarCopy.Enabled = false;
			this.toolBarCopy.ImageIndex = 16;
			this.toolBarCopy.ToolTipText = "Copy";
			// 
			// toolBarTaskInformation
			// 
			this.toolBarTaskInformation.BeginGroup = true;
			this.toolBarTaskInformation.BuddyMenu = this.menuProjectTaskInformation;
			this.toolBarTaskInformation.Enabled = false;
			this.toolBarTaskInformation.ImageIndex = 22;
			this.toolBarTaskInformation.ToolTipText = "Task Information...";
			// 
			// toolBarTaskNotes
			// 
			this.toolBarTaskNotes.BuddyMenu = this.menuProjectTaskNotes;
			this.toolBarTaskNotes.Enabled = false;
			this.toolBarTaskNotes.ImageIndex = 23;
			this.toolBarTaskNotes.ToolTipText = "Task Notes...";
			// 
			// comboBoxGroupBy
			// 
			this.comboBoxGroupBy.Enabled = false;
			this.comboBoxGroupBy.Items.AddRange(new object[] {
            "No Group"});
			this.comboBoxGroupBy.MinimumControlWidth = 100;
			this.comboBoxGroupBy.Padding.Bottom = 0;
			this.comboBoxGroupBy.Padding.Left = 1;
			this.comboBoxGroupBy.Padding.Right = 1;
			this.comboBoxGroupBy.Padding.Top = 0;
			this.comboBoxGroupBy.ToolTipText = "Group By";
			// 
			// toolBarZoomIn
			// 
			this.toolBarZoomIn.BeginGroup = true;
			this.toolBarZoomIn.Enabled = false;
			this.toolBarZoomIn.ImageIndex = 4;
			this.toolBarZoomIn.Activate += new System.EventHandler(this.toolBarZoomIn_Activate);
			// 
			// toolBarZoomOut
			// 
			this.toolBarZoomOut.Enabled = false;
			this.toolBarZoomOut.ImageIndex = 5;
			this.toolBarZoomOut.Activate += new System.EventHandler(this.toolBarZoomOut_Activate);
			// 
			// toolBarFind
			// 
			this.toolBarFind.BuddyMenu = this.menuEditFind;
			this.toolBarFind.Enabled = false;
			this.toolBarFind.ImageIndex = 14;
			this.toolBarFind.ToolTipText = "Find";
			// 
			// toolBarGoToTask
			// 
			this.toolBarGoToTask.Enabled = false;
			this.toolBarGoToTask.ImageIndex = 25;
			this.toolBarGoToTask.ToolTipText = "Go to task";
			this.toolBarGoToTask.Activate += new System.EventHandler(this.toolBarGoToTask_Activate);
			// 
			// toolBarSort
			// 
			this.toolBarSort.BeginGroup = true;
			this.toolBarSort.BuddyMenu = this.menuProjectSortSortBy;
			this.toolBarSort.Enabled = false;
			this.toolBarSort.ImageIndex = 10;
			this.toolBarSort.ToolTipText = "Sort";
			// 
			// toolBarReports
			// 
			this.toolBarReports.BuddyMenu = this.menuViewReports;
			this.toolBarReports.Enabled = false;
			this.toolBarReports.ImageIndex = 26;
			this.toolBarReports.ToolTipText = "Reports";
			// 
			// toolBarAbout
			// 
			this.toolBarAbout.BeginGroup = true;
			this.toolBarAbout.BuddyMenu = this.menuHelpAbout;
			this.toolBarAbout.ImageIndex = 3;
			this.toolBarAbout.ToolTipText = "Caption Bar";
			// 
			// menuBarItem1
			// 
			this.menuBarItem1.Text = "&File";
			// 
			// menuBarItem2
			// 
			this.menuBarItem2.Text = "&Edit";
			// 
			// menuBarItem3
			// 
			this.menuBarItem3.Text = "&View";
			// 
			// menuBarItem4
			// 
			this.menuBarItem4.MdiWindowList = true;
			this.menuBarItem4.Text = "&Window";
			// 
			// menuBarItem5
			// 
			this.menuBarItem5.Text = "&Help";
			// 
			// viewContainer
			// 
			this.viewContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.viewContainer.Location = new System.Drawing.Point(75, 100);
			this.viewContainer.Name = "viewContainer";
			this.viewContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// viewContainer.Panel1
			// 
			this.viewContainer.Panel1.Controls.Add(this.upperViewPanel);
			this.viewContainer.Panel1.Controls.Add(this.focusPanel1);
			this.viewContainer.Panel1.Enter += new System.EventHandler(this.OnPanelEnter);
			// 
			// viewContainer.Panel2
			// 
			this.viewContainer.Panel2.Controls.Add(this.lowerViewPanel);
			this.viewContainer.Panel2.Controls.Add(this.focusPanel2);
			this.viewContainer.Panel2.Enter += new System.EventHandler(this.OnPanelEnter);
			this.viewContainer.Size = new System.Drawing.Size(729, 281);
			this.viewContainer.SplitterDistance = 150;
			this.viewContainer.TabIndex = 9;
			// 
			// upperViewPanel
			// 
			this.upperViewPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.upperViewPanel.Location = new System.Drawing.Point(6, 0);
			this.upperViewPanel.Name = "upperViewPanel";
			this.upperViewPanel.Size = new System.Drawing.Size(723, 150);
			this.upperViewPanel.TabIndex = 1;
			// 
			// focusPanel1
			// 
			this.focusPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(122)))), ((int)(((byte)(201)))));
			this.focusPanel1.Dock = System.Windows.Forms.DockStyle.Left;
			this.focusPanel1.Location = new System.Drawing.Point(0, 0);
			this.focusPanel1.Name = "focusPanel1";
			this.focusPanel1.Size = new System.Drawing.Size(6, 150);
			this.focusPanel1.TabIndex = 0;
			// 
			// lowerViewPanel
			// 
			this.lowerViewPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lowerViewPanel.Location = new System.Drawing.Point(6, 0);
			this.lowerViewPanel.Name = "lowerViewPanel";
			this.lowerViewPanel.Size = new System.Drawing.Size(723, 127);
			this.lowerViewPanel.TabIndex = 2;
			// 
			// focusPanel2
			// 
			this.focusPanel2.BackColor = System.Drawing.SystemColors.InactiveCaption;
			this.focusPanel2.Dock = System.Windows.Forms.DockStyle.Left;
			this.focusPanel2.Location = new System.Drawing.Point(0, 0);
			this.focusPanel2.Name = "focusPanel2";
			this.focusPanel2.Size = new System.Drawing.Size(6, 127);
			this.focusPanel2.TabIndex = 1;
			// 
			// listViewShortcuts
			// 
			this.listViewShortcuts.BackgroundColor = System.Drawing.SystemColors.ControlDark;
			this.listViewShortcuts.CausesValidation = false;
			this.listViewShortcuts.ContextMenu = this.contextMenuShortcuts;
			this.listViewShortcuts.Dock = System.Windows.Forms.DockStyle.Left;
			this.listViewShortcuts.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.listViewShortcuts.ItemColor = System.Drawing.Color.FromArgb(((int)(((byte)(181)))), ((int)(((byte)(189)))), ((int)(((byte)(210)))));
			this.listViewShortcuts.ItemHoverColor = System.Drawing.Color.White;
			this.listViewShortcuts.ItemSelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(181)))), ((int)(((byte)(189)))), ((int)(((byte)(210)))));
			this.listViewShortcuts.LargeImageList = this.imageListShortcuts;
			this.listViewShortcuts.Location = new System.Drawing.Point(0, 76);
			this.listViewShortcuts.Name = "listViewShortcuts";
			this.listViewShortcuts.Size = new System.Drawing.Size(75, 305);
			this.listViewShortcuts.TabIndex = 2;
			this.listViewShortcuts.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.listViewShortcuts.TextHoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.listViewShortcuts.TextSelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.listViewShortcuts.ItemNameSelected += new HPV_Solo.Utils.SoloViewBar.DelegateItemNameSelected(this.listViewShortcuts_ItemNameSelected);
			this.listViewShortcuts.MouseUp += new System.Windows.Forms.MouseEventHandler(this.listViewShortcuts_MouseUp);
			// 
			// MainSolo
			// 
			this.AllowDrop = true;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(804, 403);
			this.Controls.Add(this.viewContainer);
			this.Controls.Add(this.panelCaption);
			this.Controls.Add(this.listViewShortcuts);
			this.Controls.Add(this.statusBar);
			this.Controls.Add(this.leftSandBarDock);
			this.Controls.Add(this.rightSandBarDock);
			this.Controls.Add(this.bottomSandBarDock);
			this.Controls.Add(this.topSandBarDock);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "MainSolo";
			this.Text = "Velvario Project Viewer 2007";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.DragDrop += new System.Windows.Forms.DragEventHandler(this.MainSolo_DragDrop);
			this.DragOver += new System.Windows.Forms.DragEventHandler(this.MainSolo_DragOver);
			this.DragLeave += new System.EventHandler(this.MainSolo_DragLeave);
			this.DragEnter += new System.Windows.Forms.DragEventHandler(this.MainSolo_DragEnter);
			((System.ComponentModel.ISupportInitialize)(this.sbpInfo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpProgress)).EndInit();
			this.panelCaption.ResumeLayout(false);
			this.topSandBarDock.ResumeLayout(false);
			this.viewContainer.Panel1.ResumeLayout(false);
			this.viewContainer.Panel2.ResumeLayout(false);
			this.viewContainer.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}
}

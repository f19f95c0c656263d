/*
 * Main window of the solo viewer: the constructor links the form to the shared globals, builds the
 * menus, toolbars and shortcut list, and puts a Gantt chart in the upper half of a split
 * container. It then opens a project. A file named on the command line wins and can be printed at
 * once; otherwise the most recent file is reopened if the settings ask for it. The static cmdFile
 * and cmdOption must be set before the form is created, because only the constructor reads them.
 * Dispose releases the designer component container.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using HPV = Velvario.ZENBETRO.Mpp;
using HPVPrint = Velvario.Print;
using HReports = Velvario.HReports;
using Velvario.HPV_Solo;
using Velvario.HPV_Solo.Screens;
using Velvario.HPV_Solo.Screens.Calendar;
using Velvario.HPV_Solo.Screens.Gantt_Chart;
using Velvario.HPV_Solo.Utils.Toolbar;
using TD.SandBar;

namespace Velvario.HPV_Solo
{
    public partial class MainSolo : System.Windows.Forms.Form
    {
        /// <summary>
        /// Read only in the constructor: when a command-line file opens and this is 1, it is
        /// printed straight away.
        /// </summary>
        public static int cmdOption;
        /// <summary>
        /// Path opened at startup. Null and "" both mean none was given, and the recent-file rule
        /// is used instead.
        /// </summary>
        public static string cmdFile;

        /// <summary>
        /// Taken from HPV.ColumnRelationship.Instance once, when the form is built.
        /// </summary>
        public HPV.ColumnRelationship ColumnRelationship = HPV.ColumnRelationship.Instance;

        public string ApplicationName; // String Name of the Application not the Window

        // checks to see if we can use the timescale option and calls the timescale dialog box
        public bool CanShowTimescaleDialog = true;

        // Checks to see if there is a printer
        public bool PrinterAvailable = (System.Drawing.Printing.PrinterSettings.InstalledPrinters.Count) != 0;

        // current open file
        public HPV.MPPFile mFile;

        // new file opened
        public HPV.MPPFile newFile;

        /// <summary>
        /// Copied from Global.lang in the constructor and handed to OptionsViewDate, so it must be
        /// set first.
        /// </summary>
        public HPV.Lang Lang;
        public HPV.OptionsViewDate OptionsViewDate;

        public HPVPrint.AdvancedPrintSettings ReportsPageSettings;
        public HPV.ViewData ReportsViewData;

        // Differnt actions used when sorting and filtering
        public int mAction;

        // Settings container stored in the App. folder
        public Utils.Recent AppSettings { get { return recFiles; } }

        // Menu Image Utilities
        public Utils.MenuImageLib.MenuImage NiceMenuImage;

        // Dir search subfolders
        public bool SearchSubfolders;

        public string ErrPrinter;
        /// <summary>
        /// Left at its default of false by the constructor, which starts with the lower panel
        /// collapsed.
        /// </summary>
        public bool IsWindowSplit;

        /// <summary>
        /// Language string
        /// </summary>
        private string mLanguage = "";

        /// <summary>
        /// Unassigned Resource
        /// </summary>
        public HPV.Resource UnassignedRes;

        /// <summary>
        /// Recent files and settings (XML file)
        /// </summary>
        private Utils.Recent recFiles;

        /// <summary>
        /// HPV.MPPFile loaded ? 
        /// </summary>
        public bool mppIsOpen;

        /// <summary>
        /// Copy Cell String
        /// </summary>
        private System.Text.StringBuilder mClipboardString;

        public Hashtable AllViews;
        public Hashtable AllLowerViews;


        // Message strings
        public string m_PasswordIncorrect;
        
        private string m_Tasks;
        private string m_Resources;
        private string mMessage1;
        private string m_Table;

        // open mpp file progress
        private int m_LoadProgress;

        // new HPV_UI windows menu
        public bool SwitchFill;
        public bool SwitchSubproject;
        public bool SwitchSort;
        private bool ResetDefaultFilter;
        public bool FillTasks;
        private bool RefreshView;

        /// <summary>
        /// Reports toolbar button click
        /// </summary>
        private HReports.HReports m_Reports;

        public System.Windows.Forms.StatusBar statusBar;
        private System.Windows.Forms.Panel panelCaption;
        private System.Windows.Forms.ImageList imageListToolbar;
        private System.Windows.Forms.ToolBarButton toolBarSeparator7;
        private System.Windows.Forms.ImageList imageListShortcuts;
        private Utils.SoloViewBar listViewShortcuts;
        /// <summary>
        /// The constructor sets activeView and upperView to the same Gantt chart instance, and
        /// lowerView stays null there.
        /// </summary>
        public ScreenControl activeView;
        public ScreenControl lowerView;
        public ScreenControl upperView;
        private System.Windows.Forms.Label labelCaption;
        private System.Windows.Forms.StatusBarPanel sbpInfo;
        private System.Windows.Forms.StatusBarPanel sbpProgress;
        private TD.SandBar.SandBarManager sandBarManager1;
        private TD.SandBar.ToolBarContainer leftSandBarDock;
        private TD.SandBar.ToolBarContainer rightSandBarDock;
        private TD.SandBar.ToolBarContainer bottomSandBarDock;
        private TD.SandBar.ToolBarContainer topSandBarDock;
        internal TD.SandBar.MenuBar menuBar1;
        private TD.SandBar.MenuBarItem menuBarItem1;
        private TD.SandBar.MenuBarItem menuBarItem2;
        private TD.SandBar.MenuBarItem menuBarItem3;
        private TD.SandBar.MenuBarItem menuBarItem4;
        private TD.SandBar.MenuBarItem menuBarItem5;
        private TD.SandBar.MenuBarItem menuFile;
        private TD.SandBar.MenuButtonItem menuFileOpen;
        private TD.SandBar.MenuButtonItem menuFileClose;
        private TD.SandBar.MenuButtonItem menuFilePageSetup;
        private TD.SandBar.MenuButtonItem menuFilePrintPreview;
        private TD.SandBar.MenuButtonItem menuFilePrint;
        private TD.SandBar.MenuButtonItem menuFileProperties;
        private TD.SandBar.MenuButtonItem menuFileExport;
        private TD.SandBar.MenuButtonItem menuFileExit;
        private TD.SandBar.MenuBarItem menuEdit;
        private TD.SandBar.MenuButtonItem menuEditCopy;
        private TD.SandBar.MenuButtonItem menuEditSelectAll;
        private TD.SandBar.MenuButtonItem menuEditHide;
        private TD.SandBar.MenuButtonItem menuEditFind;
        private TD.SandBar.MenuBarItem menuView;
        private TD.SandBar.MenuButtonItem menuViewCalendar;
        private TD.SandBar.MenuButtonItem menuViewGanttChart;
        private TD.SandBar.MenuButtonItem menuViewNetworkDiagram;
        private TD.SandBar.MenuButtonItem menuViewTaskUsage;
        private TD.SandBar.MenuButtonItem menuViewTrackingGantt;
        private TD.SandBar.MenuButtonItem menuViewResourceGraph;
        private TD.SandBar.MenuButtonItem menuViewResourceSheet;
        private TD.SandBar.MenuButtonItem menuViewResourceUsage;
        private TD.SandBar.MenuButtonItem menuViewMoreViews;
        private TD.SandBar.MenuButtonItem menuViewTable;
        private TD.SandBar.MenuButtonItem menuViewTablesMore;
        private TD.SandBar.MenuButtonItem menuViewReports;
        private TD.SandBar.MenuButtonItem menuViewToolbars;
        private TD.SandBar.MenuButtonItem menuViewToolbarsStandard;
        private TD.SandBar.MenuButtonItem menuViewToolbarsFormatting;
        private TD.SandBar.MenuButtonItem menuViewToolbarsCaption;
        private TD.SandBar.MenuButtonItem menuViewToolbarsStatus;
        private TD.SandBar.MenuButtonItem menuViewViewBar;
        private TD.SandBar.MenuButtonItem menuViewHeader;
        private TD.SandBar.MenuButtonItem menuViewZoom;
        private TD.SandBar.MenuBarItem menuInsert;
        private TD.SandBar.MenuButtonItem menuInsertColumn;
        private TD.SandBar.MenuBarItem menuFormat;
        private TD.SandBar.MenuButtonItem menuFormatTimescale;
        private TD.SandBar.MenuButtonItem menuFormatLayout;
        private TD.SandBar.MenuButtonItem menuFormatGridlines;
        private TD.SandBar.MenuBarItem menuTools;
        private TD.SandBar.MenuButtonItem menuToolsOptions;
        private TD.SandBar.MenuBarItem menuProject;
        private TD.SandBar.MenuButtonItem menuProjectSort;
        private TD.SandBar.MenuButtonItem menuProjectSortSortBy;
        private TD.SandBar.MenuButtonItem menuProjectSortTStart;
        private TD.SandBar.MenuButtonItem menuProjectSortTFinish;
        private TD.SandBar.MenuButtonItem menuProjectSortTPriority;
        private TD.SandBar.MenuButtonItem menuProjectSortTCost;
        private TD.SandBar.MenuButtonItem menuProjectSortTID;
        private TD.SandBar.MenuButtonItem menuProjectSortRCost;
        private TD.SandBar.MenuButtonItem menuProjectSortRName;
        private TD.SandBar.MenuButtonItem menuProjectSortRID;
        private TD.SandBar.MenuButtonItem menuProjectFiltered;
        private TD.SandBar.MenuButtonItem menuProjectFilteredMore;
        private TD.SandBar.MenuButtonItem menuProjectTaskInformation;
        private TD.SandBar.MenuButtonItem menuProjectTaskNotes;
        private TD.SandBar.MenuButtonItem menuProjectProjectInformation;
        private TD.SandBar.MenuBarItem menuHelp;
        private TD.SandBar.MenuButtonItem menuHelpHelp;
        private TD.SandBar.MenuButtonItem menuHelpRegister;
        private TD.SandBar.MenuButtonItem menuHelpAbout;
        private TD.SandBar.ContextMenuBarItem contextMenuToolbars;
        private TD.SandBar.MenuButtonItem menuContextToolbar;
        private TD.SandBar.MenuButtonItem menuContextStandard;
        private TD.SandBar.MenuButtonItem menuContextFormatting;
        private TD.SandBar.MenuButtonItem menuContextCaption;
        private TD.SandBar.MenuButtonItem menuContextStatus;
        private TD.SandBar.MenuButtonItem menuContextViewBar;
        private TD.SandBar.ContextMenuBarItem contextMenuLevel;
        private TD.SandBar.MenuButtonItem menuContextLevelAll;
        private TD.SandBar.MenuButtonItem menuContextLevel1;
        private TD.SandBar.MenuButtonItem menuContextLevel2;
        private TD.SandBar.MenuButtonItem menuContextLevel3;
        private TD.SandBar.MenuButtonItem menuContextLevel4;
        private TD.SandBar.MenuButtonItem menuContextLevel5;
        private TD.SandBar.MenuButtonItem menuContextLevel6;
        private TD.SandBar.MenuButtonItem menuContextLevel7;
        private TD.SandBar.MenuButtonItem menuContextLevel8;
        private TD.SandBar.MenuButtonItem menuContextLevel9;
        private TD.SandBar.ToolBar toolBarStandard;
        private TD.SandBar.ButtonItem toolBarOpen;
        private TD.SandBar.ButtonItem toolBarODBC;
        private TD.SandBar.ButtonItem toolBarPageSetup;
        private TD.SandBar.ButtonItem toolBarPrint;
        private TD.SandBar.ButtonItem toolBarPrintPreview;
        private TD.SandBar.ButtonItem toolBarZoomIn;
        private TD.SandBar.ButtonItem toolBarZoomOut;
        private TD.SandBar.ButtonItem toolBarGoToTask;
        private TD.SandBar.ButtonItem toolBarFind;
        private TD.SandBar.ButtonItem toolBarSort;
        private TD.SandBar.ButtonItem toolBarFilter;
        private TD.SandBar.ButtonItem toolBarAbout;
        private TD.SandBar.ToolBar toolBarFormatting;
        private TD.SandBar.ButtonItem toolBarExpand;
        private TD.SandBar.ButtonItem toolBarCollapse;
        private TD.SandBar.DropDownMenuItem toolBarLevel;
        private System.Windows.Forms.ContextMenu contextMenuShortcuts;
        private TD.SandBar.ComboBoxItem cboFilters;
        private TD.SandBar.ButtonItem toolBarCopy;
        private TD.SandBar.ButtonItem toolBarTaskInformation;
        private TD.SandBar.ButtonItem toolBarTaskNotes;
        private TD.SandBar.ButtonItem toolBarReports;
        private TD.SandBar.MenuButtonItem menuProjectGroup;
        private TD.SandBar.MenuButtonItem menuProjectGroupMore;
        private TD.SandBar.ComboBoxItem comboBoxGroupBy;
        private TD.SandBar.MenuButtonItem menuFileOpenODBC;
        private TD.SandBar.ContextMenuBarItem contextMenuViews;
        private TD.SandBar.ButtonItem toolBarClose;
        private TD.SandBar.MenuButtonItem menuProjectOutline1;
        private TD.SandBar.MenuButtonItem menuProjectOutline;
        private TD.SandBar.MenuButtonItem menuOutlineLevelAll;
        private TD.SandBar.MenuButtonItem menuOutlineLevel1;
        private TD.SandBar.MenuButtonItem menuOutlineLevel2;
        private TD.SandBar.MenuButtonItem menuOutlineLevel3;
        private TD.SandBar.MenuButtonItem menuOutlineLevel4;
        private TD.SandBar.MenuButtonItem menuOutlineLevel5;
        private TD.SandBar.MenuButtonItem menuOutlineLevel6;
        private TD.SandBar.MenuButtonItem menuOutlineLevel7;
        private TD.SandBar.MenuButtonItem menuOutlineLevel8;
        private TD.SandBar.MenuButtonItem menuOutlineLevel9;
        private TD.SandBar.MenuButtonItem menuProjectOutlineShowSub;
        private TD.SandBar.MenuButtonItem menuProjectOutlineHideSub;
        private TD.SandBar.MenuBarItem menuCollaborate;
        private TD.SandBar.MenuButtonItem menuCollaborateOptions;
        private TD.SandBar.MenuButtonItem menuFileOpenProject;
        private TD.SandBar.ButtonItem toolBarProject;
        private TD.SandBar.MenuButtonItem menuProjectAutoFilter;
        /// <summary>
        /// Panel2 starts collapsed, so upperViewPanel fills the whole container.
        /// </summary>
        private System.Windows.Forms.SplitContainer viewContainer;
        private System.Windows.Forms.Panel focusPanel1;
        private System.Windows.Forms.Panel focusPanel2;
        private TD.SandBar.MenuBarItem menuWindow;
        private TD.SandBar.MenuButtonItem menuToolsExternalLinks;
        private TD.SandBar.MenuButtonItem menuToolsSelectLang;
        private TD.SandBar.MenuButtonItem menuSplit;
        private System.Windows.Forms.Panel upperViewPanel;
        private System.Windows.Forms.Panel lowerViewPanel;
        private TD.SandBar.ButtonItem toolBarAutoFilter;
        private TD.SandBar.MenuButtonItem menuProjectOutlineShowSymbols;
        /// <summary>
        /// Disposed in Dispose only when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components;

        //prevent change the filter

        private bool comboBoxGroupBy_SelectedValueChanged_Allowed = true;
        /// <summary>
        /// Public, so code outside the form can also clear it around changes to the filter combo.
        /// </summary>
        public bool cboFilters_SelectedValueChanged_Allowed = true;
        /// <summary>
        /// Fixed English text for an invalid Group By choice; unlike the other message strings, it
        /// is set here.
        /// </summary>
        private string msgGroup = "Group By invalid for current view\n\nThe Group By definition you selected only applies to assignments in a usage view.\nPlease choose another Group By definition.";

        /// <summary>
        /// Steps run in a fixed order: globals, controls, menus, the default view, strings, the
        /// toolbar, and only then file opening. FileOpen therefore runs with the view and strings
        /// already in place.
        /// </summary>
        public MainSolo()
        {
            // ASSIGNED TO ApplicationName String Name of the Application not the Window
            ApplicationName = this.Text;

            // Published before InitializeComponent, so anything that reaches Global.app during the
            // setup below finds this form.
            Global.app = this;
            // The same settings object serves as the recent list and as AppSettings; the recent
            // list and the startup rules below depend on it.
            recFiles = Global.Settings;
            Lang = Global.lang;
            // Depends on Lang, set just above; its default date format then comes from the same
            // settings object.
            OptionsViewDate = new HPV.OptionsViewDate(Lang);
            // assign from settings
            OptionsViewDate.Default = Global.Settings.DateFormat;

            // initialise comp.
            InitializeComponent();
            // Read again after InitializeComponent, so the Text it set is what gets stored.
            ApplicationName = this.Text;
            // These need the controls that InitializeComponent created, so they must come after
            // it.
            Init();
            InitMenus();
            InitListViewShortcuts();

            //Populate recent
            if (recFiles.items.Count > 0)
            {
                // Skipped when the recent list is empty.
                ConstructRecent();
            }

            mClipboardString = new System.Text.StringBuilder();

            // Loads the GanttChart as the default View.
            activeView = new SGanttChart();
            // Dock is set before the view is added, so it fills upperViewPanel as soon as it is
            // shown.
            activeView.Dock = DockStyle.Fill;
            upperViewPanel.Controls.Add(activeView);
            activeView.Parent = upperViewPanel;
            // Both fields point at one object; activeView marks the view that takes commands, and
            // upperView the control in the upper panel.
            upperView = activeView;
            // Hides the lower half until the window is split, which leaves lowerView unused at
            // startup.
            viewContainer.Panel2Collapsed = true;
            // Load Strings
            SetLanguage(false);
            InitToolBarStandard();
            // load default file if cmd line argument
            if (cmdFile != "" && cmdFile != null)
            {
                // A failure inside this block is reported and construction goes on to the
                // recent-file rule.
                try
                {
                    FileOpen(cmdFile, string.Empty);
                    // Success is judged by mppIsOpen, not by a return value from FileOpen.
                    if (mppIsOpen)
                    {
                        if (cmdOption == 1)
                        {
                            // The print handler is called directly with a null sender and null
                            // event args, so it has to cope with both.
                            this.menuFilePrint_Click(null, null);
                        }
                        // Leaving here skips the rule below, so a command-line file always takes
                        // priority over OpenLastFileOnStartup. If that file does not open,
                        // mppIsOpen stays false and the last recent file may be opened instead.
                        return;
                    }
                }
                catch (Exception ex)
                {
                    // Reports the error with the form's Name and the label "HPV_UI"; no rethrow,
                    // so the form is still created.
                    Utils.ErrorHandler.ShowError(Name, "HPV_UI", ex);
                }
            }
            // Reached when no command-line file was given, or it failed to open or threw. The
            // setting must be on and the list must hold at least one entry; items[0] is the entry
            // opened. This call sits outside the try above, so an exception here is not caught by
            // the constructor.
            if ((recFiles.OpenLastFileOnStartup) && (recFiles.items.Count > 0))
            {
                // load the last project opened
                FileOpen(recFiles.items[0].ToString(), string.Empty);
            }

        }



        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // True when called through Dispose(); false when called from a finalizer, and then
            // only the base class runs.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // Always runs, whichever branch was taken, so the base Form releases its own
            // resources.
            base.Dispose(disposing);
        }
    }
}

using System;
using System.Collections.Generic;
using System.Configuration;
using System.Text;
using System.Xml;
using System.Resources;
using System.ComponentModel;
using System.IO;

using Velvario.ZENBETRO.Mpp;

using System.Data.OleDb;
using Microsoft.Win32;
using System.Collections;
using System.Drawing;
using System.Web.Configuration;
using System.Web.Profile;
using System.Web.SessionState;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace Velvario.Web.Admin
{
    public class _Default1 : System.Web.UI.Page, IRequiresSessionState
    {
        protected CheckBox checkLoadSubprojects;
        protected CheckBox checkAllowNetworkPaths;
        protected CheckBox checkDisableCaching;
        protected CheckBox checkPrintOptimization;
        protected Label labelMaxPrintJobs;
        protected TextBox textMaxPrintJobs;
        protected Label labelDefaultPrintPages;
        protected TextBox textDefaultPrintPages;
        protected CheckBox checkUseSessionTimeout;
        protected Label labelSessionTimeout;
        protected TextBox textSessionTimeout;
        protected Label labelApplicationURL;
        protected TextBox textApplicationURL;
        protected Label labelExitRedirect;
        protected TextBox textExitRedirect;
        protected CheckBox checkUsePagination;
        protected Label lblMaxTask;
        protected TextBox textMaxTask;
        protected Label lblMaxResource;
        protected TextBox textMaxResource;
        protected CheckBox checkShowBarFormat;
        protected CheckBox checkShowTitle;
        protected CheckBox checkShowMenu;
        protected CheckBox checkShowToolbar;
        protected CheckBox checkShowViewBar;
        protected CheckBox checkMergeResources;
        protected Label labelWeeksDisplayed;
        protected TextBox txtNrWeeksDisplayed;
        protected CheckBox checkCurrentDateWeek;
        protected CheckBox checkShowUnassigned;
        protected CheckBox checkUseHierarchical;
        protected Label labelSMTPServer;
        protected TextBox textSMTPServer;
        protected Label labelMailFrom;
        protected TextBox textMailFrom;
        protected Label labelMailBody;
        protected TextBox textMailBody;
        protected Label labelShow;
        protected Label labelHide;
        protected ListBox listMenuEnabled;
        protected ListBox listMenuDisabled;
        protected TextBox textShow;
        protected TextBox textHide;
        protected Label labelDefaultLanguage;
        protected DropDownList DropListDefaultLanuage;
        protected Label labelTheme;
        protected DropDownList DropListThemes;
        protected CheckBox checkShowLinkOnTop;
        protected Label labelMPPPath;
        protected ListBox listMPPPath;
        protected TextBox textMPPPath;
        protected TextBox textServerLink;
        protected RadioButton radioAllDSN;
        protected RadioButton radioAllowedDSN;
        protected Label labelAlow;
        protected Label labelDeny;
        protected ListBox listODBCAllow;
        protected ListBox listODBCDeny;
        protected TextBox textAllow;
        protected Label labelSharePointUserName;
        protected TextBox textSharePointUserName;
        protected Label labelSharePointPassword;
        protected TextBox textSharePointPassword;
        protected Button btnOK;
        protected HtmlForm frmAdmin;

		private AppSettings mAppSettings;
        private Lang mLang;
        protected string DefaultLanguage;

        protected string mOk, mCancel;

        protected List<string> TabNames;
        protected List<HelpEntry> ShortDescriptions;

        /// <summary>
        /// Helps us to keep a very render in the aspx.
        /// To not lost performance, we keep these elements static
        /// </summary>
        public class HelpEntry
        {
            private const string LINK_PATTERN = "../UserGuideHelp_{0}/How_to_configure_HPV_Web_Server.htm#T{1}_{2}";
            private string mHelpLink;
            private string mToolTip;

            public string HelpLink
            {
                get { return mHelpLink; }
            }

            public string ToolTip
            {
                get { return mToolTip; }
            }

            /// <summary>
            /// Builds the link to the help section for one option. For example, language "en", tab
            /// 1, option 3 gives "../UserGuideHelp_en/How_to_configure_HPV_Web_Server.htm#T1_3".
            /// </summary>
            public HelpEntry(string mLang, int mTabID, int mOptionID, string mToolTip)
            {
                mHelpLink = String.Format(LINK_PATTERN, mLang, mTabID, mOptionID);
                this.mToolTip = mToolTip;
            }

        }

        protected string lblTitleResouceUsage, lblTitlePrint;
        protected string lblAdd, lblRemove, lblTestConnection, lblSharePointMessage;
        protected string AllowDSNList, DenyDSNList, AllDSNList, radioDSNAll;
        /// <summary>
        /// The order here is the order of the theme list. The saved value is the item text.
        /// </summary>
        private static string[] ThemeValues = {"XPSilver", "XPBlue", "XPGreen", "Standard"};

        protected int ConectedUsers;
        protected string AlertMessage;

        /// <summary>
        /// The cast throws InvalidCastException if the application instance is of another type.
        /// </summary>
        protected new ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)this.Context.ApplicationInstance;
            }
        }

        /// <summary>
        /// The cast throws InvalidCastException if the profile is of another type.
        /// </summary>
        protected new DefaultProfile Profile
        {
            get
            {
                return (DefaultProfile)this.Context.Profile;
            }
        }

        // ===================================================================
        /// <summary>
        /// Initial settings and values when this page loads
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Refreshed on every request, postbacks included.
            ConectedUsers = Global.Users.Count;

            // the folowing test is only a server side security, 
            // Client side security is verified in default.aspx.cs
            switch ((LicenseManagement.LicenseError)Session["LicenseError"])
            {
                // Only these two license states open the settings; any other goes to License.aspx.
                // Redirect with endResponse true ends the request there, so no click handler runs.
                case LicenseManagement.LicenseError.LICENSE_OK:
                case LicenseManagement.LicenseError.LICENSE_SESSIONS_EXCEDEED:
                    // Created on every request, postbacks included, because SaveValues and
                    // btnOK_Click use it.
                    mAppSettings = new AppSettings();

                    // On a postback the controls keep their values through view state. btnOK_Click
                    // reloads the texts and values itself after saving.
                    if (!this.IsPostBack)
                    {
                        DefaultLanguage = mAppSettings.Get("Language");
                        mLang = new Lang();

                        // Load the selected resource file as the default language
                        Utils.LoadLanguage(ref mLang, this, ref DefaultLanguage);
                        SetLanguage();
                        LoadValues();
                    }
                    break;
                default:
                    Response.Redirect("../License.aspx", true);
                    break;
            }
        }

        /// <summary>
        /// Sets the texts of all controls in the current language
        /// </summary>
        private void SetLanguage()
        {
            /*********************************************************
             * Admin
             */
            // Page's title
            this.Title = Utils.LangValue(mLang, "kAdmin");
            // Buttons
            mOk = Utils.LangValue(mLang, "kApply_na");
            btnOK.Text = mOk;
            mCancel = Utils.LangValue(mLang, "kCancel_na");
            // Restart server alert message
            AlertMessage = Utils.LangValue(mLang, "kAdmin_Alert");

            /***********************************************
             * TabNames
             */
            TabNames = new List<string>();
            // The order of TabNames matches the tab numbers used in ShortDescriptions, from
            // General as 1 to SharePoint as 8.
            TabNames.Add(Utils.LangValueAp(mLang, "kAdmin_General"));
            TabNames.Add(Utils.LangValueAp(mLang, "kAdmin_View"));
            TabNames.Add(Utils.LangValueAp(mLang, "kAdmin_Email"));
            TabNames.Add(Utils.LangValueAp(mLang, "kAdmin_Menus"));
            TabNames.Add(Utils.LangValueAp(mLang, "kAdmin_Appearance"));
            TabNames.Add(Utils.LangValueAp(mLang, "kAdmin_MPPFoldersPath"));
            TabNames.Add(Utils.LangValueAp(mLang, "kAdmin_ODBC"));
            TabNames.Add(Utils.LangValueAp(mLang, "kAdmin_SharePoint"));

            /****************************************************
             * ShortDescriptions
             */
            ShortDescriptions = new List<HelpEntry>();

            // General
            ShortDescriptions
                .Add (new HelpEntry(mLang.ShortLanguage, 1, 1, Utils.LangValueAp(mLang, "kAdmin_General_LoadSubprojects_SD")));
            // Entries go in tab order, then option order. Option numbers restart at 1 in each tab,
            // and each (tab, option) pair forms the anchor of that entry's link.
            ShortDescriptions
                .Add(new HelpEntry(mLang.ShortLanguage, 1, 2, Utils.LangValueAp(mLang, "kAdmin_General_AllowNetworkPaths_SD")));
            ShortDescriptions
                .Add(new HelpEntry(mLang.ShortLanguage, 1, 3, Utils.LangValueAp(mLang, "kAdmin_General_DisableCaching_SD")));
            ShortDescriptions
                .Add(new HelpEntry(mLang.ShortLanguage, 1, 4, Utils.LangValueAp(mLang, "kAdmin_General_PrintOptimization_SD")));
            ShortDescriptions
                .Add(new HelpEntry(mLang.ShortLanguage, 1, 5, Utils.LangValueAp(mLang, "kAdmin_General_MaxPrintJobs_SD")));
            ShortDescriptions
                .Add(new HelpEntry(mLang.ShortLanguage, 1, 6, Utils.LangValueAp(mLang, "kAdmin_General_DefaultPrintPages_SD")));
            ShortDescriptions
                .Add(new HelpEntry(mLang.ShortLanguage, 1, 7, Utils.LangValueAp(mLang, "kAdmin_General_UseSessionTimeout_SD")));
            ShortDescriptions
                .Add(new HelpEntry(mLang.ShortLanguage, 1, 8, Utils.LangValueAp(mLang, "kAdmin_General_SessionTimeout_SD")));
            ShortDescriptions
                .Add(new HelpEntry(mLang.ShortLanguage, 1, 9, Utils.LangValueAp(mLang, "kAdmin_General_ApplicationURL_SD")));
            ShortDescriptions
                .Add(new HelpEntry(mLang.ShortLanguage, 1, 10, Utils.LangValueAp(mLang, "kAdmin_General_LogOffRedirect_SD")));

            // Views
            ShortDescriptions
                .Add(new HelpEntry(mLang.ShortLanguage, 2, 1, Utils.LangValueAp(mLang, "kAdmin_General_UsePagination_SD")));
            ShortDescriptions
                .Add(new HelpEntry(mLang.ShortLanguage, 2, 2, Utils.LangValueAp(mLang, "kAdmin_General_TaskPagination_SD")));
            ShortDescriptions
                .Add(new HelpEntry(mLang.ShortLanguage, 2, 3, Utils.LangValueAp(mLang, "kAdmin_General_ResourcePagination_SD")));
            ShortDescriptions
                .Add(new HelpEntry(mLang.ShortLanguage, 2, 4, Utils.LangValueAp(mLang, "kAdmin_General_ShowBarFormat_SD")));
            ShortDescriptions
                .Add(new HelpEntry(mLang.ShortLanguage, 2, 5, Utils.LangValueAp(mLang, "kAdmin_General_ShowTitle_SD")));
            ShortDescriptions
                .Add(new HelpEntry(mLang.ShortLanguage, 2, 6, Utils.LangValueAp(mLang, "kAdmin_General_ShowMenu_SD")));
            ShortDescriptions
                .Add(new HelpEntry(mLang.ShortLanguage, 2, 7, Utils.LangValueAp(mLang, "kAdmin_General_ShowToolbar_SD")));
            ShortDescriptions
                .Add(new HelpEntry(mLang.ShortLanguage, 2, 8, Utils.LangValueAp(mLang, "kAdmin_General_ShowViewBar_SD")));
            ShortDescriptions
                .Add(new HelpEntry(mLang.ShortLanguage, 2, 9, Utils.LangValueAp(mLang, "kAdmin_General_MergeResources_SD")));
            ShortDescriptions
                .Add(new HelpEntry(mLang.ShortLanguage, 2, 10, Utils.LangValueAp(mLang, "kAdmin_General_WeeksDisplayed_SD")));
            ShortDescriptions
                .Add(new HelpEntry(mLang.ShortLanguage, 2, 11, Utils.LangValueAp(mLang, "kAdmin_General_CurrentDateWeek_SD")));
            ShortDescriptions
                .Add(new HelpEntry(mLang.ShortLanguage, 2, 12, Utils.LangValueAp(mLang, "kAdmin_General_ShowUnassigned_SD")));
            ShortDescriptions
                .Add(new HelpEntry(mLang.ShortLanguage, 2, 13, Utils.LangValueAp(mLang, "kAdmin_General_UseHierarchical_SD")));

            // Email's server
            ShortDescriptions
                .Add(new HelpEntry(mLang.ShortLanguage, 3, 1, Utils.LangValueAp(mLang, "kAdmin_ServerLink_SD")));
            ShortDescriptions
                .Add(new HelpEntry(mLang.ShortLanguage, 3, 2, Utils.LangValueAp(mLang, "kAdmin_General_MailFrom_SD")));
            ShortDescriptions
                .Add(new HelpEntry(mLang.ShortLanguage, 3, 3, Utils.LangValueAp(mLang, "kAdmin_EmailBody_SD")));

            // Menus
            ShortDescriptions
                .Add(new HelpEntry(mLang.ShortLanguage, 4, 1, Utils.LangValueAp(mLang, "kAdmin_Menus_SD")));

            // Appearance
            ShortDescriptions
                .Add(new HelpEntry(mLang.ShortLanguage, 5, 1, Utils.LangValueAp(mLang, "kAdmin_Appearance_DefaultLanguage_SD")));
            ShortDescriptions
                .Add(new HelpEntry(mLang.ShortLanguage, 5, 2, Utils.LangValueAp(mLang, "kAdmin_Appearance_Theme_SD")));
            ShortDescriptions
                .Add(new HelpEntry(mLang.ShortLanguage, 5, 3, Utils.LangValueAp(mLang, "kAdmin_Appearance_ShowLinkOnTop_SD")));

            // MSP Folders
            ShortDescriptions
                .Add(new HelpEntry(mLang.ShortLanguage, 6, 1, Utils.LangValueAp(mLang, "kAdmin_MPPFoldersPath_SD")));

            // ODBC
            ShortDescriptions
                .Add(new HelpEntry(mLang.ShortLanguage, 7, 1, Utils.LangValueAp(mLang, "kAdmin_ODBC_SD")));

            // Share Point
            ShortDescriptions
                .Add(new HelpEntry(mLang.ShortLanguage, 8, 1, Utils.LangValueAp(mLang, "kAdmin_SharePoint_SD")));


            /*********************************************************
             * General
             */

            // Subprojects
            checkLoadSubprojects.Text = Utils.LangValue(mLang, "kAdmin_General_LoadSubprojects");
            checkAllowNetworkPaths.Text = Utils.LangValue(mLang, "kAdmin_General_AllowNetworkPaths");
            checkDisableCaching.Text = Utils.LangValue(mLang, "kAdmin_General_DisableCaching");
            // Print
            lblTitlePrint = Utils.LangValue(mLang, "kAdmin_General_Print");
            checkPrintOptimization.Text = Utils.LangValue(mLang, "kAdmin_General_PrintOptimization");
            labelMaxPrintJobs.Text = Utils.LangValue(mLang, "kAdmin_General_MaxPrintJobs");
            labelDefaultPrintPages.Text = Utils.LangValue(mLang, "kAdmin_General_DefaultPrintPages");
            // Session
            checkUseSessionTimeout.Text = Utils.LangValue(mLang, "kAdmin_General_UseSessionTimeout");
            labelSessionTimeout.Text = Utils.LangValue(mLang, "kAdmin_General_SessionTimeout");
            labelApplicationURL.Text = Utils.LangValue(mLang, "kAdmin_General_ApplicationURL");
            labelExitRedirect.Text = Utils.LangValue(mLang, "kAdmin_General_LogOffRedirect");

            /*********************************************************
             * View
             */

            // Pagination
            checkUsePagination.Text = Utils.LangValue(mLang, "kAdmin_General_UsePagination");
            lblMaxTask.Text = Utils.LangValue(mLang, "kAdmin_General_TaskPagination");
            lblMaxResource.Text = Utils.LangValue(mLang, "kAdmin_General_ResourcePagination");

            // Gantt
            checkShowBarFormat.Text = Utils.LangValue(mLang, "kAdmin_General_ShowBarFormat");

            // Look
            checkShowTitle.Text = Utils.LangValue(mLang, "kAdmin_General_ShowTitle");
            checkShowMenu.Text = Utils.LangValue(mLang, "kAdmin_General_ShowMenu");
            checkShowToolbar.Text = Utils.LangValue(mLang, "kAdmin_General_ShowToolbar");
            checkShowViewBar.Text = Utils.LangValue(mLang, "kAdmin_General_ShowViewBar");

            // Resource Usage
            lblTitleResouceUsage = Utils.LangValue(mLang, "kAdmin_General_ResourceUsage");
            checkMergeResources.Text = Utils.LangValue(mLang, "kAdmin_General_MergeResources");
            labelWeeksDisplayed.Text = Utils.LangValue(mLang, "kAdmin_General_WeeksDisplayed");
            checkCurrentDateWeek.Text = Utils.LangValue(mLang, "kAdmin_General_CurrentDateWeek");
            checkShowUnassigned.Text = Utils.LangValue(mLang, "kAdmin_General_ShowUnassigned");
            checkUseHierarchical.Text = Utils.LangValue(mLang, "kAdmin_General_UseHierarchical");

            /*********************************************************
             * Email
             */
            labelSMTPServer.Text = Utils.LangValue(mLang, "kAdmin_General_SMTPServer");
            labelMailFrom.Text = Utils.LangValue(mLang, "kAdmin_General_MailFrom");
            labelMailBody.Text = Utils.LangValue(mLang, "kAdmin_EmailBody");

            /*********************************************************
             * Menus
             */
            labelShow.Text = Utils.LangValue(mLang, "kAdmin_Menus_Show");
            labelHide.Text = Utils.LangValue(mLang, "kAdmin_Menus_Hide");

            /*********************************************************
             * Appearance
             */
            labelDefaultLanguage.Text = Utils.LangValue(mLang, "kAdmin_Appearance_DefaultLanguage");
            labelTheme.Text = Utils.LangValue(mLang, "kAdmin_Appearance_Theme");
            checkShowLinkOnTop.Text = Utils.LangValue(mLang, "kAdmin_Appearance_ShowLinkOnTop");

            /*********************************************************
             * MSP Folders
             */
            labelMPPPath.Text = Utils.LangValue(mLang, "kAdmin_MPPFoldersPath_ListPath");
            //Others
            lblAdd = Utils.LangValue(mLang, "kAdmin_ServerLink_Add");
            lblRemove = Utils.LangValue(mLang, "kAdmin_ServerLink_Remove");
            lblTestConnection = Utils.LangValue(mLang, "kAdmin_TestConnection");

            /*********************************************************
             * ODBC
             */
            radioAllDSN.Text = Utils.LangValue(mLang, "kAdmin_ODBC_AllDSNList");
            radioAllowedDSN.Text = Utils.LangValue(mLang, "kAdmin_ODBC_AllowDSNList");
            labelAlow.Text = Utils.LangValue(mLang, "kAdmin_ODBC_AllowDSN");
            labelDeny.Text = Utils.LangValue(mLang, "kAdmin_ODBC_DenyDSN");

            /*********************************************************
             * Share Point
             */
            labelSharePointUserName.Text = Utils.LangValue(mLang, "kAdmin_SharePoint_Username");
            labelSharePointPassword.Text = Utils.LangValue(mLang, "kAdmin_SharePoint_Password");
            lblSharePointMessage = Utils.LangValue(mLang, "kAdmin_SharePoint_Message");

        }

        /// <summary>
        /// Initializes all controls with the current server values
        /// </summary>
        private void LoadValues()
        {
            /*********************************************
             * Tab General
             */
            checkLoadSubprojects.Checked = mAppSettings.Get("LoadSubprojects").ToString().ToLower() == "yes";
            checkAllowNetworkPaths.Checked = mAppSettings.Get("AllowNetworkPaths").ToString().ToLower() == "yes";
            checkDisableCaching.Checked = mAppSettings.Get("DisableCaching").ToString().ToLower() == "yes";
            checkPrintOptimization.Checked = mAppSettings.Get("PrintOptimization").ToString().ToLower() == "yes";
            textMaxPrintJobs.Text = mAppSettings.Get("MaxPrintJobs").ToString();
            textDefaultPrintPages.Text = mAppSettings.Get("DefaultPrintPages").ToString();
            checkUseSessionTimeout.Checked = mAppSettings.Get("Session_UseTimeout").ToString().ToLower() == "yes";
            textSessionTimeout.Text = mAppSettings.Get("Session_Timeout").ToString();
            textApplicationURL.Text = mAppSettings.Get("UrlLocation").ToString();
            textExitRedirect.Text = mAppSettings.Get("LogOff_RedirectTo").ToString();
            
            /*********************************************
             * Tab View
             */
            checkUsePagination.Checked = mAppSettings.Get("Pagination_Enabled").ToString().ToLower() == "yes";
            textMaxTask.Text = mAppSettings.Get("Pagination_TasksPageSize").ToString();
            textMaxResource.Text = mAppSettings.Get("Pagination_ResourcesPageSize").ToString();

            checkShowBarFormat.Checked = mAppSettings.Get("BarFormat_Enabled").ToString().ToLower() == "yes";

            checkShowTitle.Checked = mAppSettings.Get("ShowTitle").ToString().ToLower() == "yes";
            checkShowMenu.Checked = mAppSettings.Get("ShowMenu").ToString().ToLower() == "yes";
            checkShowToolbar.Checked = mAppSettings.Get("ShowToolbar").ToString().ToLower() == "yes";
            checkShowViewBar.Checked = mAppSettings.Get("ShowViewBar").ToString().ToLower() == "yes";

            // The ResourceUsage settings compare against "true", not "yes", and are saved as
            // "true"/"false".
            checkMergeResources.Checked = mAppSettings.Get("ResourceUsage_MergeResources").ToString().ToLower() == "true";
            txtNrWeeksDisplayed.Text = mAppSettings.Get("ResourceUsage_NumberOfWeeksDisplayed").ToString();
            checkCurrentDateWeek.Checked = mAppSettings.Get("ResourceUsage_DisplayCurrentDateWeek").ToString().ToLower() == "true";
            checkShowUnassigned.Checked = mAppSettings.Get("ResourceUsage_ShowUnassigned_FilterResourceName").ToString().ToLower() == "true";
            checkUseHierarchical.Checked = mAppSettings.Get("ResourceUsage_UseHierarchicalDisplay").ToString().ToLower() == "true";

            /*********************************************
             * Tab Email
             */
            textSMTPServer.Text = mAppSettings.Get("SMTPServerName").ToString();
            textMailFrom.Text = mAppSettings.Get("MailSender").ToString();
            textMailBody.Text = mAppSettings.Get("EmailBody").ToString();

            /*********************************************
             * Tab Menus
             */
            listMenuEnabled.Items.Clear();
            listMenuDisabled.Items.Clear();
            System.Collections.SortedList htSortedMenus = new System.Collections.SortedList();
            // Every appSettings key that starts with "k" is treated as a menu entry, in the order
            // the keys stand in the config file.
            foreach (string Key in ConfigurationSettings.AppSettings)
            {
                if (Key.StartsWith("k"))
                {
                    ListItem Item = new ListItem();
                    string AuxItem = Utils.LangValueAp(mLang, Key);

                    string[] BreakedItems = Key.Split("_".ToCharArray());
                    // A key without "_" starts a new top-level menu. Clearing the map keeps
                    // prefixes from an earlier group from being matched.
                    if (BreakedItems.Length == 1)
                    {
                        htSortedMenus.Clear();
                        htSortedMenus.Add(Key, AuxItem);
                    }
                    else
                    {
                        StringBuilder SBTagName = new StringBuilder();
                        StringBuilder SBIndexName = new StringBuilder();

                        // Each prefix of the key is looked up in turn. For "kFile_Open_Recent",
                        // the texts stored for "kFile" and "kFile_Open" are joined with " - " in
                        // front of the item's own text. The full key is never found here, because
                        // it is added to the map only after this loop. A parent must come before
                        // its children in appSettings, or its text is left out.
                        foreach (string Value in BreakedItems)
                        {
                            SBIndexName.Append(Value);
                            string AuxIndexName = SBIndexName.ToString();
                            if (htSortedMenus.Contains(AuxIndexName))
                            {
                                SBTagName.Append(htSortedMenus[AuxIndexName]);
                                SBTagName.Append(" - ");
                            }

                            SBIndexName.Append("_");
                        }

                        htSortedMenus.Add(Key, AuxItem);

                        SBTagName.Append(AuxItem);
                        AuxItem = SBTagName.ToString();
                    }

                    Item.Text = AuxItem;
                    Item.Value = Key;

                    // Only "true" (any case) counts as shown. Any other value, including "yes",
                    // puts the entry in the hidden list.
                    if (mAppSettings.Get(Key).ToString().ToLower() == "true")
                    {
                        listMenuEnabled.Items.Add(Item);
                    }
                    else
                    {
                        listMenuDisabled.Items.Add(Item);
                    }
                }
            }

            /*********************************************
             * Tab Appearance/MSP Folders
             */
            string NewPath = Server.MapPath("..\\Languages\\");
            {
                DefaultLanguage = mAppSettings.Get("Language");

                // Language files are taken from the Languages folder one level above this page.
                DirectoryInfo newDir = new DirectoryInfo(NewPath);
                {
                    FileInfo[] FilesAux = newDir.GetFiles();
                    DropListDefaultLanuage.Items.Clear();
                    // We loaded a file to get its language name to add into the dropdown list
                    // like the user had just picked this file.
                    for (int i = 0; i < FilesAux.Length; i++)
                    {
                        // Only files whose name starts with a letter are read as language files.
                        if (char.IsLetter(FilesAux[i].Name[0]))
                        {
                            // This reuses mLang for every language file, so after the loop mLang
                            // holds the last file read. Anything that needs texts in the page
                            // language must run before this point, as the menu section does.
                            mLang.PathToLangFile = FilesAux[i].FullName;
                            mLang.LoadLangFile(Lang.WhatToRead.LANGUAGE);
                            DropListDefaultLanuage.Items.Add(mLang.Language);
                            // We show as default language which user had defined as default in web.config file
                            if (mLang.Language.ToLower().IndexOf(DefaultLanguage.ToLower()) == 0)
                            {
                                DropListDefaultLanuage.SelectedIndex = DropListDefaultLanuage.Items.Count - 1;
                            }
                        }
                    }

                    // Tab Theme
                    {
                        string theme = mAppSettings.Get("Theme");
                        DropListThemes.Items.Clear();
                        foreach (string item in ThemeValues)
                        {
                            DropListThemes.Items.Add(item);
                            // The match is case-sensitive. A stored theme not in ThemeValues
                            // leaves the first item selected.
                            if (item == theme)
                            {
                                DropListThemes.SelectedIndex = DropListThemes.Items.Count - 1;
                            }
                        }
                        checkShowLinkOnTop.Checked = mAppSettings.Get("ShowLinkOnTop").ToString().ToLower() == "yes";
                    }

                    // Tab MSP Folders
                    int NrService = 1;
                    {
                        string textMPPPath = mAppSettings.Get("ServerLink" + NrService.ToString());
                        listMPPPath.Items.Clear();
                        // Links are read as ServerLink1, ServerLink2, ... until Get returns an
                        // empty string. The first empty number ends the list.
                        while (textMPPPath != string.Empty)
                        {
                            ListItem tempItem = new ListItem();
                            tempItem.Text = textMPPPath;
                            listMPPPath.Items.Add(tempItem);
                            NrService += 1;
                            textMPPPath = mAppSettings.Get("ServerLink" + NrService.ToString());
                        }
                    }

                    /*********************************************
                     * Tab ODBC
                     */
                    // Get the ODBC Settings
                    radioDSNAll = Convert.ToString(mAppSettings.Get("ODBC_USE").ToLower() == "yes").ToLower();

                    // The list is comma-separated. Entries are trimmed and duplicates dropped
                    // below. Allowed names that are not a system DSN in the registry end up in
                    // none of the three lists.
                    string[] tempDSNArray = mAppSettings.Get("ODBC_ALLOWED_DSN_LIST").Split(",".ToCharArray());

                    // These build JavaScript array literals for the page script: allowed, denied
                    // and all DSNs, e.g. ['A','B']. When the registry key is missing, all three
                    // stay "[]".
                    StringBuilder tempStringBuilder = new StringBuilder("[");
                    StringBuilder tempStringBuilder2 = new StringBuilder("[");
                    StringBuilder tempStringBuilder3 = new StringBuilder("[");
                    RegistryKey odbcKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\ODBC\\ODBC.INI\\ODBC Data Sources", false);
                    //extracting the names of all ODBC system data sources
                    if (odbcKey != null)
                    {
                        SortedList slDSN = new SortedList();
                        for (int i = 0; i < tempDSNArray.Length; i++)
                        {
                            tempDSNArray[i] = tempDSNArray[i].Trim();
                            if (!slDSN.ContainsKey(tempDSNArray[i]))
                            {
                                slDSN.Add(tempDSNArray[i], tempDSNArray[i]);
                            }
                        }
                        string[] tempAllValue = odbcKey.GetValueNames();
                        for (int i = 0; i < tempAllValue.Length; i++)
                        {
                            // Adding allowed to stringbuilder
                            if (slDSN.ContainsKey(tempAllValue[i]))
                            {
                                tempStringBuilder.Append("'");
                                tempStringBuilder.Append(tempAllValue[i]);
                                tempStringBuilder.Append("',");
                            }
                            else
                            {
                                // Adding deny to Array
                                tempStringBuilder2.Append("'");
                                tempStringBuilder2.Append(tempAllValue[i]);
                                tempStringBuilder2.Append("',");
                            }
                            // Adding all DSN to Array
                            tempStringBuilder3.Append("'");
                            tempStringBuilder3.Append(tempAllValue[i]);
                            tempStringBuilder3.Append("',");
                        }
                        // A length above 1 means at least one name follows the "[", so there is a
                        // trailing comma to drop.
                        if (tempStringBuilder.Length > 1)
                        {
                            tempStringBuilder.Remove(tempStringBuilder.Length - 1, 1);
                        }
                        if (tempStringBuilder2.Length > 1)
                        {
                            tempStringBuilder2.Remove(tempStringBuilder2.Length - 1, 1);
                        }
                        if (tempStringBuilder3.Length > 1)
                        {
                            tempStringBuilder3.Remove(tempStringBuilder3.Length - 1, 1);
                        }
                    }
                    tempStringBuilder.Append("]");
                    tempStringBuilder2.Append("]");
                    tempStringBuilder3.Append("]");

                    AllowDSNList = tempStringBuilder.ToString();
                    DenyDSNList = tempStringBuilder2.ToString();
                    AllDSNList = tempStringBuilder3.ToString();

                    /***************************************************
                     * Tab SharePoint
                     */
                    XmlDocument Doc = new XmlDocument();
                    Doc.Load(Server.MapPath("../web.config"));
                    {
                        string SToFind = "/configuration/system.web/identity";
                        XmlNode Node = Doc.SelectSingleNode(SToFind);
                        {
                            XmlAttribute idImp = Node.Attributes["impersonate"];
                            // Chekcing if Impersonate is true
                            if (idImp.Value == "true")
                            {
                                // Content password
                                try
                                {
                                    // A missing userName attribute throws on .Value and lands in
                                    // the catch, which leaves both boxes empty.
                                    XmlAttribute UserName = Node.Attributes["userName"];
                                    XmlAttribute Password = Node.Attributes["password"];
                                    textSharePointUserName.Text = UserName.Value;
                                    // Only the user name is shown. The password box is always sent
                                    // empty, so the stored password never reaches the page.
                                    textSharePointPassword.Attributes.Add("value", "");
                                }
                                catch
                                {
                                    textSharePointUserName.Text = "";
                                    textSharePointPassword.Attributes.Add("value", "");
                                }
                            }
                            else
                            {
                                textSharePointUserName.Text = "";
                                textSharePointPassword.Attributes.Add("value", "");
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets the configuration values from the page and writes them into export object
        /// </summary>
        private void SaveValues()
        {
            // Tab General
            mAppSettings.Set("LoadSubprojects", (checkLoadSubprojects.Checked) ? "Yes" : "No"); 
            mAppSettings.Set("AllowNetworkPaths", (checkAllowNetworkPaths.Checked) ? "Yes" : "No");
            mAppSettings.Set("DisableCaching", (checkDisableCaching.Checked) ? "Yes" : "No");
            mAppSettings.Set("PrintOptimization", (checkPrintOptimization.Checked) ? "Yes" : "No");
            mAppSettings.Set("MaxPrintJobs", textMaxPrintJobs.Text); 
            mAppSettings.Set("DefaultPrintPages", textDefaultPrintPages.Text);
            mAppSettings.Set("Session_UseTimeout", (checkUseSessionTimeout.Checked) ? "Yes" : "No"); 
            mAppSettings.Set("Session_Timeout", textSessionTimeout.Text);
            mAppSettings.Set("UrlLocation", textApplicationURL.Text); 
            mAppSettings.Set("LogOff_RedirectTo", textExitRedirect.Text);
            SetDWP(textApplicationURL.Text);

            // Tab View
            mAppSettings.Set("Pagination_Enabled", (checkUsePagination.Checked) ? "Yes" : "No");
            mAppSettings.Set("Pagination_TasksPageSize", textMaxTask.Text);
            mAppSettings.Set("Pagination_ResourcesPageSize", textMaxResource.Text);

            mAppSettings.Set("BarFormat_Enabled", (checkShowBarFormat.Checked) ? "Yes" : "No");

            mAppSettings.Set("ShowTitle", (checkShowTitle.Checked) ? "Yes" : "No");
            mAppSettings.Set("ShowMenu", (checkShowMenu.Checked) ? "Yes" : "No");
            mAppSettings.Set("ShowToolbar", (checkShowToolbar.Checked) ? "Yes" : "No");
            mAppSettings.Set("ShowViewBar", (checkShowViewBar.Checked) ? "Yes" : "No");

            mAppSettings.Set("ResourceUsage_MergeResources", (checkMergeResources.Checked) ? "true" : "false");
            mAppSettings.Set("ResourceUsage_NumberOfWeeksDisplayed", txtNrWeeksDisplayed.Text);
            mAppSettings.Set("ResourceUsage_DisplayCurrentDateWeek", (checkCurrentDateWeek.Checked) ? "true" : "false");
            mAppSettings.Set("ResourceUsage_ShowUnassigned_FilterResourceName", (checkShowUnassigned.Checked) ? "true" : "false");
            mAppSettings.Set("ResourceUsage_UseHierarchicalDisplay", (checkUseHierarchical.Checked) ? "true" : "false");

            // Tab Email 
            mAppSettings.Set("SMTPServerName", textSMTPServer.Text);
            mAppSettings.Set("MailSender", textMailFrom.Text);
            mAppSettings.Set("EmailBody", textMailBody.Text);

            // Tab Menus
            string[] ItemsEnabled = textShow.Text.Split("-".ToCharArray());
            foreach (string item in ItemsEnabled)
            {
                if (item != string.Empty)
                {
                    mAppSettings.Set(item, "true");
                }
            }
            string[] ItemsDisabled = textHide.Text.Split("-".ToCharArray());
            foreach (string item in ItemsDisabled)
            {
                if (item != string.Empty)
                {
                    mAppSettings.Set(item, "false");
                }
            }

            // Tab Appearance
            mAppSettings.Set("Language", DropListDefaultLanuage.SelectedValue);
            mAppSettings.Set("Theme", DropListThemes.SelectedValue);
            mAppSettings.Set("ShowLinkOnTop", (checkShowLinkOnTop.Checked) ? "Yes" : "No");

            // Tab MSP Folders
            int NrService = 1;
            {
                string[] link = textServerLink.Text.Split("*".ToCharArray());

                // Remove the old settings
                while (mAppSettings.Remove("ServerLink" + NrService.ToString()))
                {
                    NrService += 1;
                }

                // Make sure there is a comment to set the value at the end
                object comment = mAppSettings.GetComment("server link");
                // The new links are inserted against this comment, so it is created before any
                // link when it is not there.
                if (comment == null)
                {
                    comment = mAppSettings.CreateComment("server link");
                }

                // Enter the new settings
                for (NrService = (link.Length - 1); NrService > 0; NrService--)
                {
                    // Index 0 is never read, because the loop stops above it, so the text before
                    // the first '*' is ignored. For "*A*B" the parts are "", "A", "B": ServerLink2
                    // = B is inserted first, then ServerLink1 = A.
                    string tmpLink = link[NrService];
                    // An empty part leaves its number unset; the later links are not shifted down.
                    if (tmpLink != string.Empty)
                    {
                        mAppSettings.Insert("ServerLink" + NrService.ToString(), tmpLink, comment);
                    }
                }

                // Tab ODBC
                mAppSettings.Set("ODBC_USE", (radioAllDSN.Checked) ? "Yes" : "No");
                // When all DSNs are chosen, the allowed list stays as stored, so it comes back if
                // the restricted mode is picked again.
                if (!radioAllDSN.Checked)
                {
                    mAppSettings.Set("ODBC_ALLOWED_DSN_LIST", textAllow.Text);
                }
            }
        }

        /// <summary>
        /// Writes the settings to web.config once the answer has gone (Render): the write starts the
        /// application again, which ends the requests under way.
        /// </summary>
        private void WriteValues()
        {
            mAppSettings.Save();
            // Tab Share Point
            {
                XmlDocument Doc = new XmlDocument();
                Doc.Load(Server.MapPath("../web.config"));
                {
                    string SToFind = "/configuration/system.web/identity";
                    XmlNode Node = Doc.SelectSingleNode(SToFind);
                    {
                        XmlAttribute idImp = Node.Attributes["impersonate"];
                        {
                            XmlAttribute UserName = Node.Attributes["userName"];
                            {
                                XmlAttribute Password = Node.Attributes["password"];
                                // A blank password box keeps the stored password, since the page
                                // always sends that box empty. With neither a new nor a stored
                                // password, the value is "".
                                string NewPassword = (textSharePointPassword.Text != string.Empty) ? textSharePointPassword.Text : ((Password != null) ? Password.Value : "");
                                // Reset password and set impersonate to true
                                if ((textSharePointUserName.Text != ((UserName != null) ? UserName.Value : "")) ||
                                    (NewPassword != ((Password != null) ? Password.Value : "")))
                                {
                                    if (UserName == null) UserName = Node.Attributes.Append(Doc.CreateAttribute("userName"));
                                    if (Password == null) Password = Node.Attributes.Append(Doc.CreateAttribute("password"));
                                    UserName.Value = textSharePointUserName.Text;
                                    Password.Value = NewPassword;
                                    idImp.Value = "true";
                                }
                                Doc.Save(Server.MapPath("../web.config"));
                            }
                        }
                    }
                }
            }
        }

        protected void SetDWP(string newURL)
        {
            // Any error here is swallowed, so a problem with the web part file does not stop the
            // other settings from being saved.
            try
            {
                // The whole file is read into memory and closed first, because the StreamWriter
                // below opens the same path and truncates it.
                FileStream fs = new FileStream(Server.MapPath("../SharePoint/HPVWebPart.dwp"), FileMode.Open);
                byte[] by = new byte[fs.Length];
                fs.Read(by, 0, by.Length);
                fs.Close();

                MemoryStream ms = new MemoryStream(by);
                StreamReader sr = new StreamReader(ms);

                StreamWriter sw = new StreamWriter(Server.MapPath("../SharePoint/HPVWebPart.dwp"));

                if (!newURL.EndsWith("/"))
                {
                    newURL += "/";
                }

                while (!sr.EndOfStream)
                {
                    string aux = sr.ReadLine();
                    // Any line holding "url=" or "url =" is replaced as a whole by '  url="<new
                    // url>";', so any other text on that line is dropped.
                    if (aux.Contains("url=") || aux.Contains("url ="))
                    {
                        aux = "  url=\"" + newURL + "\";";
                    }
                    sw.WriteLine(aux);
                }
                sr.Close();
                sw.Close();
            }
            catch
            {
            }
        }

        protected void btnOK_Click(object sender, EventArgs e)
        {
            // Order matters. The values are saved first, and the language is read only after
            // SaveValues has set it. mLang is then rebuilt before LoadValues, which needs it for
            // the menu texts and the language files.
            SaveValues();

            DefaultLanguage = mAppSettings.Get("Language");
            Utils.SetLanguage(this, DefaultLanguage);
            mLang = new Lang();

            // This block load the resource file
            Utils.LoadLanguage(ref mLang, this, ref DefaultLanguage);

            // This block update all the visual controls in the page
            SetLanguage();

            LoadValues();
            // the settings are saved: say so
            ClientScript.RegisterStartupScript(GetType(), "Saved", "alert('" + System.Web.HttpUtility.JavaScriptStringEncode(AlertMessage) + "');", true);
            // Only this handler sets mWrite, and each page instance starts with it false. So the
            // settings are written only on the request where Apply was clicked, and only from
            // Render.
            mWrite = true;
        }

        private bool mWrite;
        protected override void Render(System.Web.UI.HtmlTextWriter writer)
        {
            // The page must be rendered in full before anything is written, so base.Render stays
            // first.
            base.Render(writer);
            if (mWrite)
            {
                // Flush sends the finished page to the browser before WriteValues runs. Writing
                // web.config restarts the application and ends the requests under way, so without
                // the flush this answer could be lost.
                Response.Flush();
                WriteValues();
            }
        }

        private void InitializeComponent()
        {
            btnOK.Click += new EventHandler(btnOK_Click);
        }

        protected override void OnInit(EventArgs e)
        {
            // The click handler is attached at Init, before postback events are raised.
            InitializeComponent();
            base.OnInit(e);
        }
    }
}

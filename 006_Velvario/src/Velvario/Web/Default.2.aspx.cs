using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Net;
using System.Xml;
using System.Resources;

using Velvario.HPV;
using Velvario.Rendering.Wrapper;
using Velvario.Reporting.Wrapper;
using Velvario.Project.Wrapper;
using Velvario.VizPlanClient;

namespace Velvario.Web {
    public partial class Default : System.Web.UI.Page {
        protected int mError = ( int )Errors.Default;
        protected string mVersion = ServerVizPlanCaller.GetVersion ( );
        protected string mViewsString = "";

        protected override void OnInit ( EventArgs e )
        {
            base.OnInit ( e );
            InitializeComponent ( );
        }

        #region Web Form Designer generated code
        private void InitializeComponent ( )
        {
            Page.Init += new EventHandler ( this.Page_Init );
            btnCancel.Click += new EventHandler ( this.btnCancel_Click );
        }
        #endregion

        #region Page event handlers

        private void Page_Init ( object sender, EventArgs e )
        {
            HandleCookies ( );
            HandleLicence ( );
            Customized ( );
            LoadLanguageResources ( );
            ReportUserAccess ( );
            DownloadFreeWare ( );
        }

        #endregion Page event handlers

        /// <summary>
        /// Sets the cookies with the information selected by the users 
        /// </summary>
        private void HandleCookies ( )
        {
            // The cast gives null when the session entry is missing or holds another type.
            Cookie.Save ( Session[ "userCookie" ] as UserCookie, Response.Cookies, Request.Cookies );
        }

        /// <summary>
        /// Handles the checking of the password and licence of the product
        /// </summary>
        private void HandleLicence ( )
        {
            // An empty form means a first request rather than a postback, so the password prompt
            // and trial notice only appear then.
            if ( Request.Form.Count.Equals ( 0 ) )
            {
                //Do we need to ask for a password?
                if ( Global.Statics.mPassword.ToLower ( ).Equals ( "true" ) )
                {
                    DisplayPasswordEntryMethod ( );
                }
                //Does the officiall license file exist?
                else if ( !Global.Licence.Test ( ) )
                {
                    //hide the security password information
                    HideSecurityMethod ( );
                    //asks for trial copy
                    AskForTrialCopy ( );
                    // The view count is shown only after the trial copy has been used at least
                    // once.
                    if ( Global.Licence.GetTimesUsed ( ) > 0 )
                    {
                        //it is not the first time using it
                        ShowNumberViews ( );
                    }
                }
            }
            else
            {
                // The password is only checked on postback when the txtUniqueID field was posted
                // and passwords are enabled. A postback without that field skips the check.
                if ( HttpContext.Current.Request.Form[ "txtUniqueID" ] != null &&
                    Global.Statics.mPassword.ToLower ( ).Equals ( "true" ) )
                {
                    ////Validate UNIQUE ID Number, for WebHosted customers
                    if ( !CheckPasssword ( HttpContext.Current.Request.Form[ "txtUniqueID" ].ToString ( ) ) )
                    {
                        DisplayPasswordEntryMethod ( );
                        Label_Password.Text = TypePassword;
                        Label_PasswordInfo.Text = InvalidPassword;
                        Label_PasswordInfo.Visible = true;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Sets the title of the page
        /// </summary>
        private void Customized ( )
        {
            this.Title = "Velvario : The ultimate web browser based Microsoft Project Viewer Version: " + mVersion;
        }

        /// <summary>
        /// Handles the download of the Viewer executable
        /// </summary>
        private void DownloadFreeWare ( )
        {
            string lFile = Request.QueryString[ "CFVelvarioFreewareDownload" ];
            // Only a missing key skips the download. An empty value still reaches Downloader.
            if ( lFile != null )
            {
                Download2Client FreeDown = new Download2Client ( );
                FreeDown.Downloader ( lFile );
            }
        }

        /// <summary>
        /// Reads a XML file to determine if the language file for the selector matches 
        /// the language resource files
        /// </summary>
        private void LoadLanguageResources ( )
        {
            Language SelLang = default ( Language );
            string ActualLang = ServerVizPlanCaller.GetDefaultLang();
            
            XmlDocument xmlDoc = HttpContext.Current.Cache.Get ( ServerVizPlanCaller.mLanguageFile ) as XmlDocument;
            // Each child's text must be a Language member name, or Enum.Parse throws. The last
            // matching entry wins. If none matches, SelLang stays at the enum's zero value.
            for (int i= 0; i < xmlDoc.SelectSingleNode("Velvario/ProductProperties/Language").ChildNodes.Count; ++i)
            {
                Language Lang = (Language)Enum.Parse(typeof(Language), xmlDoc.SelectSingleNode("Velvario/ProductProperties/Language").ChildNodes[i].InnerText);
                if (Lang.ToString() == ActualLang)
                    SelLang = Lang;
            }
            LanguageRes.SetString ( SelLang );
            // This stores the raw default language string even when no enum entry matched it.
            Session[ "ActualLanguage" ] = ActualLang;
        }

        /// <summary>
        /// If views are there, add to counter
        /// </summary>
        private void ReportUserAccess ( )
        {
            // A count of 12 gives "12 " followed by Views. The session key is read as null if it
            // is missing or not a string.
            mViewsString = Convert.ToString ( ServerVizPlanCaller.GetViewCount(Session["ThisSession"] as string) ) + " " + Views;
        }
    }
}

/*
 * Takes an uploaded .mpp, .mpt or .xml project file, opens it and switches to a password form when
 * opening it raises a password exception. Page_Load sets the language from the cookie or session,
 * fills the localized texts and can show the password form straight away. cmdSubmit_ServerClick
 * either saves the upload to disk or keeps it in session when caching is disabled. It then calls
 * Utils.OpenMppFile and either registers an Open script or redirects to Views.aspx. Session key
 * txtMPPFileuf carries the stored name across postbacks: it is set on submit and on a password
 * error, and cleared on a fresh visit and on cancel, so a password retry skips the upload.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Velvario.ZENBETRO.Mpp;

namespace Velvario.Web
{
    /// <summary>
    /// Summary description for Open.
    /// </summary>
    public class Open : System.Web.UI.Page
    {
        protected int mUsers;

        protected System.Web.UI.WebControls.Label Label_Password;
        protected System.Web.UI.WebControls.TextBox TextBox_Password;
        protected System.Web.UI.WebControls.Label Label_PasswordInfo;
        protected System.Web.UI.HtmlControls.HtmlTable tblPassword;
        protected System.Web.UI.HtmlControls.HtmlInputFile txtMPPFile;
        protected System.Web.UI.HtmlControls.HtmlTable tblProject;
        protected System.Web.UI.WebControls.Button btnCancel;
        protected System.Web.UI.HtmlControls.HtmlInputSubmit cmdSubmit;
        protected System.Web.UI.HtmlControls.HtmlTable tblAction;
        protected System.Web.UI.HtmlControls.HtmlForm frmDefault;

        /// <summary>
        /// Filled by Utils.LoadLanguage in Page_Load; every localized text on the page is looked up
        /// in it.
        /// </summary>
        public Lang lang = new Lang();
        protected string Title = "";
        /// <summary>
        /// Holds HTML text, each message ending in &lt;BR&gt;&lt;BR&gt;.
        /// </summary>
        protected string mError = "";
        protected string mViewsString = "";
        protected string mVersion = "";
        protected string jsTrialMessage = "";

        public string DefaultLanguage = "en";

        /// <summary>
        /// Localized in Page_Load using the kFRMHeader_ keys and kCancel.
        /// </summary>
        public string Problem, ToUse, MoreInfo, TypePassword, AfterSelecting, YourLicense, ContainsSubprojects, BestViewed,
            sViewProject, sCancel;       

        protected override void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.cmdSubmit.ServerClick += new System.EventHandler(this.cmdSubmit_ServerClick);
            this.Load += new System.EventHandler(this.Page_Load);
        }
        
        private void cmdSubmit_ServerClick(object sender, System.EventArgs e)
        {
            string newfile = "", thefilename = "";
            try
            {
                string path = (Server.MapPath(".") + "\\Files\\Mpp");
                // These casts throw if the session keys are missing; the general catch then shows
                // the kOpen_Text2 message.
                bool disableCaching = (bool)Session["DisableCaching"];
                bool allowNetworkPaths = (bool)Session["AllowNetworkPaths"];
                
                // A null stored name means a first submit with a fresh upload; otherwise this is a
                // retry after a password error.
                if (Session["txtMPPFileuf"] == null)
                {
                    // Lowercased here so the extension checks below can compare against lowercase
                    // suffixes.
                    thefilename = txtMPPFile.PostedFile.FileName.ToLower();

                    if (!disableCaching)
                    {
                        // FileInfo.Name keeps only the last path segment, e.g. "c:\plans\my
                        // plan.mpp" gives "my plan.mpp", then "my_plan.mpp" after the
                        // replacements.
                        thefilename = new FileInfo(thefilename).Name;
                        thefilename = thefilename.Replace(" ", "_");
                        thefilename = thefilename.Replace("&", "_");
                        thefilename = thefilename.Replace("#", "_");
                        thefilename = thefilename.Replace("'", "_");
                        thefilename = thefilename.Replace("\"", "_");
                        thefilename = thefilename.Replace("+", "_");

                        for (int i = 0; i < thefilename.Length; i++)
                        {
                            // Any character above 122 ('z') is replaced, including {, |, }, ~ and
                            // non-ASCII letters. Replace changes every occurrence at once, so
                            // "résumé.mpp" becomes "r_sum_.mpp", and the length never changes
                            // during the loop.
                            if (thefilename[i] > 122)
                            {
                                thefilename = thefilename.Replace(thefilename[i], '_');
                            }
                        }

                        // The extension is checked only when caching is enabled.
                        if (!thefilename.EndsWith(".mpp", StringComparison.Ordinal) && !thefilename.EndsWith(".mpt", StringComparison.Ordinal) && !thefilename.EndsWith(".xml", StringComparison.Ordinal))
                        {
                            this.mError = Utils.LangValue(this.lang, "kLicense_Text1") + "<BR><BR>";
                            // Stops before anything is saved or opened.
                            return;
                        }
                    }
                    
                    // The cleaned name is passed to Utils.GetNextAvailableFilename together with
                    // the upload folder.
                    if (!disableCaching)
                        thefilename = Utils.GetNextAvailableFilename(thefilename, path);
                }
                else
                {
                    thefilename = (string)Session["txtMPPFileuf"];
                }

                if (!disableCaching)
                {
                    newfile = path + @"\" + thefilename;

                    // tblProject is hidden after a password error, so a retry reuses the file
                    // saved on the first submit.
                    if (tblProject.Visible)
                        this.txtMPPFile.PostedFile.SaveAs(newfile);

                    Session["AbsolutePath"] = null;
                }
                else
                {
                    // With caching disabled, the posted file is kept in session and the session ID
                    // stands in as its name.
                    if (tblProject.Visible)
                        Session["Posted"] = this.txtMPPFile.PostedFile;                    
                    thefilename = Session.SessionID;
                }

                // Stored so a postback after a password error reuses this name instead of taking a
                // new upload.
                Session["txtMPPFileuf"] = thefilename;

                string newFilename;

                // An MPPPasswordException raised while opening lands in the first catch, which
                // switches the page to the password form.
                Utils.OpenMppFile(this, ref this.mError, true, false, out newFilename);

                // Both values come only from a visible, non-empty password box: the bare key is
                // for the script, the other is a query-string pair.
                string passwordForRedirect = (this.TextBox_Password.Visible && this.TextBox_Password.Text.Length > 0) ? LicenseManagement.ByteArrayToString(LicenseManagement.GenerateEncodedKeyP(this.TextBox_Password.Text)) : "";
                string pass = (this.TextBox_Password.Visible && this.TextBox_Password.Text.Length > 0) ? "&pass=" + LicenseManagement.ByteArrayToString(LicenseManagement.GenerateEncodedKeyP(this.TextBox_Password.Text)) : "";

                // An "open" query parameter selects the client-script path; otherwise the browser
                // is redirected to Views.aspx.
                if (Request.QueryString["open"] != null)
                {
                    if (this.Page.IsValid)
                    {                        
                        // Builds a call such as Open('plan.mpp'); or, with a password,
                        // Open('plan.mpp','<key>');.
                        string script = "Open('" + thefilename + "'";
                        if (!String.IsNullOrEmpty(passwordForRedirect))
                            script += ",'" + passwordForRedirect + "'";
                        script += ");";
                        System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "OpenFileScript", script, true);
                    }
                }
                else
                {
                    // The name is URL-encoded, and pass, when present, appends the &pass= pair.
                    Response.Redirect("Views.aspx?mppfile=" + HttpUtility.UrlEncode(thefilename) + pass);
                }
            }
            catch (Velvario.ZENBETRO.Mpp.MPPPasswordException mppPasswordException)
            {
                this.Label_Password.Visible = true;
                this.Label_Password.ForeColor = Color.Red;

                this.Label_PasswordInfo.Visible = true;

                this.TextBox_Password.Visible = true;

                // Keeps the file input's view state across the password postback.
                this.txtMPPFile.EnableViewState = true;

                // Only these two exact messages get the password label texts; any other message is
                // shown as mError, with newlines turned into <BR>.
                if (mppPasswordException.Message == "kException_InvalidPass")
                {
                    this.Label_Password.Text = Utils.LangValue(this.lang, "kPassword_Text1");
                }
                else if (mppPasswordException.Message == "kException_IncorectPass")
                {
                    this.Label_Password.Text = Utils.LangValue(this.lang, "kPassword_Text2");
                }
                else
                {
                    this.mError = mppPasswordException.Message.Replace("\n", "<BR>") + "<BR><BR>";
                }

                // Kept so the next submit takes the retry branch.
                Session["txtMPPFileuf"] = thefilename;

                this.tblProject.Visible = false;
                this.tblPassword.Visible = true;
                this.btnCancel.Visible = true;
            }
            catch (Exception) 
            {
                // Any other failure shows the kOpen_Text2 message instead of the exception text.
                this.mError = lang.ValueForKey("kOpen_Text2") + "<BR><BR>";
            }
        }

        private void Page_Load(object sender, System.EventArgs e)
        {
            try
            {
                // A fresh visit that is not returning for a password forgets any stored name; a
                // bare URL with no query string goes to Views.aspx.
                if ((!IsPostBack) && (this.Request["uploadedaskpassword"] == null))
                {
                    this.Session["txtMPPFileuf"] = null;
                    if (this.Request.QueryString.ToString() == "")
                    {
                        this.Response.Redirect("Views.aspx");
                    }
                }
                
                if (this.Request["licenseexceeded"] != null)
                {
                    this.Response.Redirect("License.aspx");
                }

                // The cookie wins over the session and is lowercased. Without a cookie, a null
                // Session["Language"] throws into the catch below. The chosen value is written
                // back to the session and to a one-year cookie at the site root.
                this.DefaultLanguage = Request.Cookies["lng"] != null ? Request.Cookies["lng"].Value.ToLower() : Session["Language"].ToString();
                Session["Language"] = DefaultLanguage;
                HttpCookie cookie_user = new HttpCookie("lng", this.DefaultLanguage);
                cookie_user.Path = "/";
                cookie_user.Expires = System.DateTime.Now.AddYears(1);
                this.Response.Cookies.Add(cookie_user);

                // DefaultLanguage is passed by ref, so LoadLanguage can change it.
                Utils.LoadLanguage(ref this.lang, this, ref this.DefaultLanguage);

                // Shows the password form at once when the page is reached with
                // uploadedaskpassword and the session flag. The flag is cleared so this happens
                // only once.
                if (this.Request["uploadedaskpassword"] != null && Session["viewstodefaultshowpassword"] != null)
                {
                    tblProject.Visible = false;
                    tblPassword.Visible = true;
                    TextBox_Password.Visible = true;
                    Label_Password.Visible = true;
                    Label_PasswordInfo.Visible = true;
                    btnCancel.Visible = true;
                    Label_Password.Text = Utils.LangValue(this.lang, "kPassword_Text1");
                    Session["viewstodefaultshowpassword"] = null;   
                }

                this.Problem = Utils.LangValue(this.lang, "kFRMHeader_Problem", 2, false);
                this.ToUse = Utils.LangValue(this.lang, "kFRMHeader_ToUse", 2, false);
                this.MoreInfo = Utils.LangValue(this.lang, "kFRMHeader_MoreInfo", 2, false);
                this.TypePassword = Utils.LangValue(this.lang, "kFRMHeader_TypePassword", 2, false);
                this.YourLicense = Utils.LangValue(this.lang, "kFRMHeader_YourLicense", 2, false);
                this.AfterSelecting = Utils.LangValue(this.lang, "kFRMHeader_AfterSelecting", 2, false);
                this.ContainsSubprojects = Utils.LangValue(this.lang, "kFRMHeader_ContainsSubprojects", 2, false);
                this.BestViewed = Utils.LangValue(this.lang, "kFRMHeader_BestViewed", 2, false);

                this.sViewProject = Utils.LangValue(this.lang, "kFRMHeader_ViewProject", 2, false);
                this.sCancel = Utils.LangValueAp(this.lang, "kCancel");

                cmdSubmit.Value = this.sViewProject;
                btnCancel.Text = this.sCancel;

                this.Title = Utils.LangValueAp(this.lang, "kFile_Open");

                Server.ScriptTimeout = 1800;

                // Resets the MPP_DS session entry to null on every load.
                Session.Add("MPP_DS", null);
                
                // Session["Version"] must be set; otherwise this throws into the catch below.
                this.mVersion = Session["Version"].ToString();
                
            }
            catch (Exception ex)
            {
                // Any load failure is shown through mError, with newlines turned into <BR>.
                this.mError = ex.Message.Replace("\n", "<BR>") + "<BR><BR>";
            }

        }

        /// <summary>
        /// Returns to the upload form and forgets the stored name, so the next submit expects a
        /// fresh upload.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.tblPassword.Visible = false;
            this.tblProject.Visible = true;
            this.btnCancel.Visible = false;
            Session["txtMPPFileuf"] = null;
        }
    }
}

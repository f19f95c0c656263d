/*
 * Takes an uploaded project file with an .mpp or .mpt extension and saves it under Files\Mpp with
 * a cleaned-up, unused name. It opens the file through Utils, then redirects to Views.aspx or
 * Open.html, passing the file name and an optional encoded password in the query string. The
 * session key txtMPPFileuf carries the stored file name between requests. So when opening fails
 * with a password exception, the page shows its password form, and the next submit reuses the
 * saved file instead of a new upload. Page_Load picks the language from the lng cookie or the
 * session and fills the localized captions. Cancel goes back to the upload form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace Velvario.Web
{
   /// <summary>
   /// Summary description for Default.
   /// </summary>
   public partial class Default : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
   {
      #region MemberVariables
      /// <summary>
      /// Localized string table, filled by Utils.LoadLanguage in Page_Load and read for every
      /// caption and message here.
      /// </summary>
      public Velvario.ZENBETRO.Mpp.Lang lang = new Velvario.ZENBETRO.Mpp.Lang();
      /// <summary>
      /// HTML error text; handlers turn newlines into &lt;BR&gt; and add two trailing breaks, so it
      /// stays empty when nothing failed.
      /// </summary>
      protected string mError = "";
      protected string mViewsString = "";
      protected string mVersion = "";
      protected int mUsers;
      protected string jsTrialMessage = "";
      public string DefaultLanguage = "en";
      #endregion

      #region Web Form Designer generated variables
      /// <summary>
      /// Localized captions, each filled in Page_Load from a kFRMHeader_ key.
      /// </summary>
      public string Problem;
      public string ToUse;
      public string MoreInfo;
      public string TypePassword;
      public string AfterSelecting;
      public string YourLicense;
      public string ContainsSubprojects;
      public string BestViewed;

      public string sViewProject;
      public string sCancel;
      #endregion


      protected System.Web.Profile.DefaultProfile Profile
      {
         get { return ((System.Web.Profile.DefaultProfile)(this.Context.Profile)); }
      }

      protected ASP.global_asax ApplicationInstance
      {
         get { return ((ASP.global_asax)(this.Context.ApplicationInstance)); }
      }

      #region Web Form Designer generated code
      override protected void OnInit(EventArgs e)
      {
         //
         // CODEGEN: This call is required by the ASP.NET Web Form Designer.
         //
         InitializeComponent();
         base.OnInit(e);
      }

      /// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
      {
         this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
         this.cmdSubmit.ServerClick += new System.EventHandler(this.cmdSubmit_ServerClick);
         this.Load += new System.EventHandler(this.Page_Load);
      }

      private void cmdSubmit_ServerClick(object sender, System.EventArgs e)
      {

         string mpp_path = "";
         string FileName = "";

         try
         {
            string mpme_path = Server.MapPath(".") + "\\" + "Files" + "\\" + "Mpp";
            string dir = mpme_path;

            // A null session name means a fresh upload; otherwise an earlier submit already saved
            // the file and stopped at the password prompt.
            if (Session["txtMPPFileuf"] == null)
            {
               // Lowercasing first makes the extension check case-insensitive, FileInfo.Name drops
               // the client directory, and the replacements give underscores, so C:\Plans\My
               // Plan#2.MPP becomes my_plan_2.mpp.
               FileName = txtMPPFile.PostedFile.FileName.ToLower();
               System.IO.FileInfo finfo = new System.IO.FileInfo(FileName);
               FileName = finfo.Name;
               FileName = FileName.Replace(" ", "_");
               FileName = FileName.Replace("&", "_");
               FileName = FileName.Replace("#", "_");
               FileName = FileName.Replace("'", "_");
               FileName = FileName.Replace("\"", "_");

               if (!FileName.EndsWith(".mpp") && !FileName.EndsWith(".mpt"))
               {
                  mError = lang.ValueForKey("kOpen_Text1") + "<BR><BR>";
                  return;
               }
               FileName = Utils.GetNextAvailableFilename(FileName, dir);

            }
            else
            {
               FileName = (string)Session["txtMPPFileuf"];
            }

            mpp_path = mpme_path + "\\" + FileName;
            // The upload table is visible only on the first submit; on a password retry it is
            // hidden and the saved file is not written again.
            if (tblProject.Visible) txtMPPFile.PostedFile.SaveAs(mpp_path);

            Session["txtMPPFileuf"] = FileName;

            string mppfile = null;
            Utils.OpenMppFile(this, ref mError, true, false, out mppfile);

            // A non-empty password is encoded through LicenseManagement and sent as the pass
            // parameter. An open parameter in the query sends the user to Open.html; otherwise
            // they go to Views.aspx.
            string pass = ""; if (TextBox_Password.Visible && (TextBox_Password.Text.Length > 0)) pass = "&pass=" + LicenseManagement.ByteArrayToString(LicenseManagement.GenerateEncodedKey(TextBox_Password.Text));
            if (Request.QueryString["open"] != null) Response.Redirect("Open.html?mppfile=" + System.Web.HttpUtility.UrlEncode(FileName) + pass);
            else Response.Redirect("Views.aspx?mppfile=" + System.Web.HttpUtility.UrlEncode(FileName) + pass);
         }
         catch (Velvario.ZENBETRO.Mpp.MPPPasswordException ex)
         {
            // Switches to the password form. The message key tells a missing password from a wrong
            // one, and any other message is shown as an error. The name stays in session, so the
            // next submit skips the upload.
            Label_Password.Visible = true;
            Label_Password.ForeColor = Color.Red;
            Label_PasswordInfo.Visible = true;
            TextBox_Password.Visible = true;
            this.txtMPPFile.EnableViewState = true;
            if (ex.Message == "kException_InvalidPass") Label_Password.Text = lang.ValueForKey("kPassword_Text1") + ":";
            else if (ex.Message == "kException_IncorectPass") Label_Password.Text = lang.ValueForKey("kPassword_Text2") + ":";
            else mError = ex.Message.Replace("\n", "<BR>") + "<BR><BR>";
            Session["txtMPPFileuf"] = FileName;
            tblProject.Visible = false;
            tblPassword.Visible = true;
            btnCancel.Visible = true;
         }
         catch (Exception ex)
         {
            mError = ex.Message.Replace("\n", "<BR>") + "<BR><BR>";
         }
      }

      private void Page_Load(object sender, System.EventArgs e)
      {
         try
         {
            // A first visit that is not returning for a password forgets any stored file; a
            // request with an empty query string is sent to Views.aspx.
            if (!IsPostBack && Request["uploadedaskpassword"] == null)
            {
               Session["txtMPPFileuf"] = null;
               if (Request.QueryString.ToString() == "") Response.Redirect("Views.aspx");
            }

            // Another page can ask for the password form at once by passing uploadedaskpassword
            // and setting the viewstodefaultshowpassword flag; clearing the flag shows the form
            // only once.
            if (Request["uploadedaskpassword"] != null && Session["viewstodefaultshowpassword"] != null)
            {
               tblProject.Visible = false;
               tblPassword.Visible = true;
               TextBox_Password.Visible = true;
               Label_Password.Visible = true;
               Label_PasswordInfo.Visible = true;
               btnCancel.Visible = true;
               Label_Password.Text = lang.ValueForKey("kPassword_Text1") + ":";

               Session["viewstodefaultshowpassword"] = null;
            }

            // The lng cookie wins over Session[Language]; with neither set, ToString on null
            // throws and the catch puts the message in mError. The choice goes back to session and
            // into a root-path cookie that lasts one year.
            DefaultLanguage = (Request.Cookies["lng"] != null) ? Request.Cookies["lng"].Value.ToLower() : Session["Language"].ToString();
            Session["Language"] = DefaultLanguage;
            System.Web.HttpCookie lngCookie = new System.Web.HttpCookie("lng", DefaultLanguage);
            lngCookie.Path = "/";
            lngCookie.Expires = System.DateTime.Now.AddYears(1);
            Response.Cookies.Add(lngCookie);

            // LoadLanguage takes the language by ref and may change it before the captions are
            // read.
            Utils.LoadLanguage(ref lang, this, ref DefaultLanguage);


            Problem = Utils.LangValue(lang, "kFRMHeader_Problem", 2);
            ToUse = Utils.LangValue(lang, "kFRMHeader_ToUse", 2);
            MoreInfo = Utils.LangValue(lang, "kFRMHeader_MoreInfo", 2);
            TypePassword = Utils.LangValue(lang, "kFRMHeader_TypePassword", 2);
            YourLicense = Utils.LangValue(lang, "kFRMHeader_YourLicense", 2);
            AfterSelecting = Utils.LangValue(lang, "kFRMHeader_AfterSelecting", 2);
            ContainsSubprojects = Utils.LangValue(lang, "kFRMHeader_ContainsSubprojects", 2);
            BestViewed = Utils.LangValue(lang, "kFRMHeader_BestViewed", 2);

            sViewProject = Utils.LangValue(lang, "kFRMHeader_ViewProject", 2);
            sCancel = Utils.LangValueAp(lang, "kCancel");

            cmdSubmit.Value = sViewProject;
            btnCancel.Text = sCancel;

            this.Server.ScriptTimeout = 1800;
            // Session.Add overwrites an existing key, so this clears any earlier MPP_DS value.
            Session.Add("MPP_DS", null);


            string version = Request["open"];
            // Session[Version] must already be set, or ToString throws and the message ends up in
            // mError.
            mVersion = Session["Version"].ToString();

         }
         catch (Exception ex)
         {
            mError = ex.Message.Replace("\n", "<BR>") + "<BR><BR>";
         }
      }
      #endregion

      private void btnCancel_Click(object sender, System.EventArgs e)
      {
         // Returns to the upload form and forgets the stored file, so the next submit takes a new
         // upload.
         tblPassword.Visible = false;
         tblProject.Visible = true;
         btnCancel.Visible = false;
         Session["txtMPPFileuf"] = null;
      }
   }
}

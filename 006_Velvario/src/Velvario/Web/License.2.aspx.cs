using System;
using System.ComponentModel;
using System.Drawing;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Velvario.ZENBETRO.Mpp;

namespace Velvario.Web
{
	/// <summary>
	/// Summary description for License. 
	/// </summary>
	public class License : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
	{
		protected System.Web.UI.WebControls.Image Image1;
		protected System.Web.UI.WebControls.Label lblError;
		protected System.Web.UI.WebControls.Label lblLicenseTypeText;
		protected System.Web.UI.WebControls.Label lblLicenseType;
		protected System.Web.UI.WebControls.Label lblGetLicense;
		protected System.Web.UI.WebControls.TextBox tbKey;
		protected System.Web.UI.WebControls.Button btnAccept;
		protected System.Web.UI.WebControls.Label lblNotValid;
		protected System.Web.UI.WebControls.RequiredFieldValidator rfvKey;
        protected System.Web.UI.WebControls.HyperLink hlClose;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
 
	  
	  

		private void Page_Load(object sender, System.EventArgs e)
		{
			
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
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
		
		}
		#endregion

        protected void btnAccept_Click(object sender, System.EventArgs e)
        {
            string licenseType;
            string userID;
            string key;

            if (Velvario.ZENBETRO.Mpp.License.GetEncrypt(tbKey.Text, out licenseType, out userID, out key))
            {
                lblNotValid.Visible = false; 

                Velvario.ZENBETRO.Mpp.Lic lic = new Velvario.ZENBETRO.Mpp.Lic(licenseType, userID, key);

                if (lic.LicenseOk)
                {
#if TIMED
                    Session["CountDown"] = new CountDown(32400000);  // 9h
#endif
                    if (licenseType == "SCHWEIZ DEMO")
                    {
                        Session["LicenseType"] = "Silber";
                    }
                    else
                    {
                        Session["LicenseType"] = licenseType;
                    }
                    Session["Key"] = key;

                    string version = (string)Session["Version"];
                    version = version.Substring(0, version.Length - 1);
                    string path = Session["LogPath"] + "\\";

                    try
                    {
                        System.IO.File.AppendAllText(path + "licenses.txt", string.Format("{0:0000}.{1:00}.{2:00} {3:00}:{4:00}:{5:00} {6} {7} {8} {9} {10}\r\n", DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second, Request.ServerVariables["REMOTE_HOST"], version, licenseType, userID, DateTime.Now.AddDays(30)));
                    }
                    catch
                    {
                        try
                        {
                            System.IO.File.AppendAllText(path + "licenses.txt", "Exception: " + string.Format("{0:0000}.{1:00}.{2:00} {3:00}:{4:00}:{5:00} {6} {7} {8} {9} {10}\r\n", DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second, Request.ServerVariables["REMOTE_HOST"], version, licenseType, userID, DateTime.Now.AddDays(30)));
                        }
                        catch(System.Exception ex)
                        {
                          Utils.LogError(ex);
                        }
                    }
                    this.Page.RegisterStartupScript("close", "<script language='javascript'>CloseWindow();</" + "script>");
                }
                else
                {
                    lblNotValid.Visible = true;
                    lblNotValid.Text = "no valid license!";
                }
            }
            else
            {
                lblNotValid.Visible = true;
            }
        }

	}
    
}

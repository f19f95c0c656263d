/*
 * Streams one rendered preview page as an image. Page_Load finds the printer settings for the
 * session named by the request and asks the inherited GetImageFilePath for the image file of the
 * page chosen by the index query value. It copies that file into the response with a matching
 * image content type. Failures are not reported to the client; they are appended to
 * Files/errors.txt one folder above this page.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.Security;
using System.Web.UI.HtmlControls;
using System.Windows.Forms;

using Velvario.ZENBETRO;
using Velvario.ZENBETRO.Mpp;
using Velvario.PrintEngine;

namespace Velvario.Web.Print
{
    public class Migrated_PrintPage : PrintPage , System.Web.SessionState.IRequiresSessionState
    {
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        
		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		private void InitializeComponent()
		{
		}
		#endregion

      
        protected new ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)Context.ApplicationInstance;
            }
        }

        protected new System.Web.Profile.DefaultProfile Profile {
            get {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            Response.Expires = -1;

            try
            {
                string SessionID = SessionIDForPage (this);

                // The session named by the request may differ from the one serving it; only a
                // match lets the settings come from this Session.
                bool IsMySession = (SessionID == Session.SessionID);
                PrinterSettingsWeb settings = null;

                if (IsMySession)
                {
                    settings = Session["PrinterSettingsWeb"] as PrinterSettingsWeb;
                }
                else
                {
                    // Other sessions are looked up in Application state under the settings name
                    // followed by the session id, e.g. id "abc" gives "PrinterSettingsWeb" then
                    // "abc".
                    settings = Application["PrinterSettingsWeb" + SessionID] as PrinterSettingsWeb;

                    if (settings == null)
                    {
                        foreach (string tkey in Application.Keys)
                        {
                            // When nothing is stored under that key, the names of Application keys
                            // starting with "MSP" are gathered into mError, one per line.
                            mError += tkey.StartsWith("MSP") ? tkey + "\n" : "";

                        }

                    }
                }

                byte[] buf = new byte[10240];

                Bitmap img2 = null;

                FileStream fs2 = new FileStream(GetImageFilePath(this, settings, PageIndex, ImageFormat, ref img2), FileMode.Open, FileAccess.Read);

                int read2 = 0;

                // Copies in 10240-byte chunks until Read returns 0 at end of file.
                while ((read2 = fs2.Read(buf, 0, buf.Length)) > 0)
                {
                    Response.OutputStream.Write(buf, 0, read2);
                }

                fs2.Close();

                // GetImageFilePath may hand back a bitmap through img2; it is disposed here once
                // the file has been sent.
                if (img2 != null)
                {
                    img2.Dispose();
                }

                // The content type comes from the format name in lower case, e.g. Png gives
                // "image/png".
                Response.ContentType = "image/" + ImageFormat.ToString().ToLower();
            }
            catch (Exception ee)
            {
                 
                FileStream fs = new FileStream(Server.MapPath("../Files/errors.txt"), FileMode.Append, FileAccess.Write);
                StreamWriter sw = new StreamWriter( fs );


                sw.WriteLine(DateTime.Now.ToLongDateString() + "   " + DateTime.Now.ToLongTimeString());
                sw.WriteLine(ee.Message);
                sw.WriteLine(ee.StackTrace);
                sw.WriteLine("");
                sw.Close();
                fs.Close();

            }
        }

        private int PageIndex
        {
            get
            {
                Object iobj = Request["index"];
                              
                // A missing index means the first page. A non-numeric value makes Convert throw,
                // and Page_Load's catch then logs it.
                if (iobj == null)
                {
                    return 0;
                }

                return Convert.ToInt32(iobj.ToString());
            }
        }
    }
}

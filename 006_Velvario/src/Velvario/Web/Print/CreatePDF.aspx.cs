/*
 * Builds a PDF of the current print job from page images in two requests. The first request opens
 * the project file and only adds a startup script that reloads the same URL with create=true. The
 * second reads the print settings saved in session, makes one PDF page per selected, non-blank
 * page image within the margins, and saves it to the cache folder. It then adds a script that
 * calls SendEmail when an e-mail address was given, or PrintPDF otherwise.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Drawing.Imaging;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Velvario.ZENBETRO.Mpp;
using Velvario.PrintEngine;
using WebSupergoo.ABCpdf5; 
// http://www.websupergoo.com

namespace Velvario.Web.Print
{
	public partial class CreatePDF : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlForm	Form1;
		/// <summary>
		/// Stays empty on the first request; set only once the PDF is built.
		/// </summary>
		public	string						PDFFileName = "";
		public	string						mppfile;
		public	Velvario.ZENBETRO.Mpp.MPPFile	mpp;
		public	string						mError = "";

		protected void Page_Load(object sender, System.EventArgs e)
		{
			mppfile = Request.QueryString["mppfile"];
			mpp = Utils.OpenMppFile(this, ref mError, true, false, out mppfile);
			if (Request["create"] == null)
			{
				// The page returns here, so the first response only carries the reload script and
				// no PDF is made until the create request.
				this.ClientScript.RegisterStartupScript(this.GetType(), "startup", "<SCRIPT language=javascript type=text/javascript>window.location.href = window.location.href + '&create=true';</SCRIPT>");
				return;
			}

			Doc obj = new Doc();
			obj.SetInfo(0, "License", "YOUR-ABCPDF-LICENSE-KEY");
			PrinterSettingsWeb printerSettings = (PrinterSettingsWeb) Session["PrinterSettingsWeb"];
			// Without session print settings nothing is built and no client script is added.
			if (printerSettings == null)
				return;
			IPrintable printData;
			if (printerSettings.isReport)
				printData = (IPrintable)printerSettings.rb;
			else
				printData = (IPrintable)printerSettings.sc;
			// Drops any directory part, splitting on both separators, so "C:\plans\x/plan.mpp"
			// becomes "plan.mpp".
			string[] split = mppfile.Split("\\".ToCharArray());
			split = split[split.Length-1].Split("/".ToCharArray());
			mppfile = split[split.Length-1];
			// The random number 0–999 keeps repeated exports of the same view, e.g. "plan.mpp -
			// Gantt - 417.pdf", from reusing one name.
			this.PDFFileName = mppfile + " - " + mpp.ActiveViewData.Name + " - " + new Random().Next(1000) + ".pdf";
			int intResolution = 96;
			obj.MediaBox.String = printerSettings != null ? printerSettings.PageSizeName : "A4";
			// SetLandscape must run after this, because it swaps both the media box and this
			// rectangle.
			obj.Rect.String = obj.MediaBox.String;
			if(printerSettings.Landscape)
			{
				SetLandscape(obj);
			}
			System.Drawing.Bitmap	bit = null;
			foreach(int i in PrintImages.PageList(this.Request["pages"], PageSetup.intParse(this.Request["totalpages"], 1), PageSetup.intParse(this.Request["copies"], 1), this.Request["collate"] != "0"))
			{
				// The bitmap is passed by ref across pages and disposed only once, after the loop.
				string strPath = PrintPage.GetImageFilePath(this, printerSettings, i, ImageFormat.Tiff, ref bit);				
				// Page numbers are passed as i - 1 to IsPageBlank, which is indexed from zero.
				if (printData.PrintBlankPages || !printData.IsPageBlank(i - 1))
				{
					obj.Page = obj.AddPage();
					// Margins are converted from 96-dpi pixels to PDF points (72 per inch): with
					// 96 on each side on A4 (595 x 842), the rectangle is 72, 72, 451, 698.
					obj.Rect.SetRect(printerSettings.MarginLeft * 72 / intResolution, printerSettings.MarginBottom * 72 / intResolution, obj.MediaBox.Width - printerSettings.MarginLeft * 72 / intResolution - printerSettings.MarginRight * 72 / intResolution, obj.MediaBox.Height - printerSettings.MarginTop * 72 / intResolution - printerSettings.MarginBottom * 72 / intResolution);
					obj.AddImageFile(strPath, 1);
				}
			}
			if (bit != null)
				bit.Dispose();
			obj.Save(Server.MapPath("../Files/Cache/" + this.PDFFileName));
			obj.Clear();
			obj = null;
			// Both branches use the key "startup", so exactly one client call is registered.
			if(this.Request["emailaddress"] != null)
			{
				this.ClientScript.RegisterStartupScript(this.GetType(), "startup", "<SCRIPT language=javascript type=text/javascript>SendEmail();</SCRIPT>");
			}
			else
			{
				this.ClientScript.RegisterStartupScript(this.GetType(), "startup", "<SCRIPT language=javascript type=text/javascript>PrintPDF();</SCRIPT>");
			}
		}

		/// <summary>
		/// Swaps width and height of the media box and the drawing rectangle, so A4 595 x 842
		/// becomes 842 x 595.
		/// </summary>
		public static void SetLandscape(WebSupergoo.ABCpdf5.Doc theDoc)
		{
			double tdw = theDoc.MediaBox.Width;
			theDoc.MediaBox.Width = theDoc.MediaBox.Height;
			theDoc.MediaBox.Height = tdw;
			tdw = theDoc.Rect.Width;
			theDoc.Rect.Width = theDoc.Rect.Height;
			theDoc.Rect.Height = tdw;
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
	}
}

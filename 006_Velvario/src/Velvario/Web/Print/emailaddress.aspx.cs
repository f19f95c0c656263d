using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Net.Mail;
using System.Resources;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Velvario.ZENBETRO.Mpp;
using Velvario.ZENBETRO.Print;
using Velvario.Print;
using Velvario.PrintEngine;

namespace Velvario.Web.Print
{
	/// <summary>
	///		Summary description for emailaddress.
	/// </summary>
	public class EmailAddress : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox email;
		protected System.Web.UI.WebControls.Button ButtonOK;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected Velvario.ZENBETRO.Mpp.MPPFile mpp;

		ResourceManager res;
		private void Page_Load(object sender, System.EventArgs e)
		{
			// The resource base name and assembly are looked up by name at runtime, so a rename of
			// either fails only here, on load.
			res = new ResourceManager("HPV7Services.English", Velvario.Utilities.AssemblyInfo.GetAssemblyByName("HPV7Services"));

			string language = null;
			string mppOriginalSource;
			// The page renders prompt text through mpp.Lang, so this must run on every request,
			// postbacks included, before rendering.
			mpp = Utils.OpenMppFile(this, ref language, true, true, out mppOriginalSource);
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

		}
		#endregion

		/// <summary>
		/// Runs when the page posts back from its hidden OK button; reads printer settings that an
		/// earlier page stored in session.
		/// </summary>
		protected void ButtonOK_Click(object sender, System.EventArgs e)
		{
			PrinterSettings	printerSettings;
			EmailInformation emailInformation;	

			if (System.Diagnostics.Debugger.IsAttached) 	System.Diagnostics.Debug.WriteLine("EmailAddress:ButtonOK_Click(" + sender + ",e=...)");
			// Retrieve the information we need to print the file.
			printerSettings		= (PrinterSettings)	(HttpContext.Current.Session["printerSettings"]);

			// Get some information about this page.
			// Get information about the current session.
			string sessionId = HttpContext.Current.Session.SessionID;
			
			// Make a special directory to hold the email files.
			string emailDirectory;

			// The directory is keyed by session id, so each session has its own outbound folder
			// for the attachments.
			emailDirectory = Package.GetGlobalInstance().GetFileCachingDirectoryNamed(CacheLocation.Email, sessionId, true, generatePath: false);
			// Make up file names returned from the pdf generation to serve to the user.
			string xpsFileName = string.Empty;
			string pdfFileName = string.Empty;
			
			// Delete any existing files in the email directory, make sure that the directory is clear.
			if (Directory.Exists(emailDirectory))
			{
				// Emptying the folder first keeps files from a previous send out of this one, and
				// lets the copy below succeed, since File.Copy without overwrite throws if the
				// target exists.
				DirectoryInfo di = new DirectoryInfo(emailDirectory);
				foreach (FileInfo fi in di.GetFiles())
				{
					fi.Delete();
				}
			}

			// Set first file type. We will do this depending on end users machine - 
			// if they manage their plan in Visio (or whatever .mpx usually opens),
			// then we will send them a .mpx file.
			emailInformation.fileNameUnderlying = printerSettings.fileName;

			if (printerSettings.readFromFileInSecureDirectory)
			{
				if (System.Diagnostics.Debugger.IsAttached) 	System.Diagnostics.Debug.WriteLine("EmailAddress:ButtonOK_Click(" + sender + ",e=...) copy mpp to client download");
				// Input file - copy to outbound directory
				// rename to MyPlan.mpp (overwriting old version).
				string targetFileName = Path.Combine(emailDirectory, System.IO.Path.GetFileName(printerSettings.srcFileNameUnderlyingLocal));
				// The source file is copied, not moved, so the secure original stays in place; the
				// copy in the email folder becomes the attachment.
				File.Copy(printerSettings.srcFileNameUnderlyingLocal, targetFileName);
				// Use this as the email attachment.
				emailInformation.fileNameUnderlying = targetFileName;
			}

			// Generate the pdf file
			string documentEncryptionPassword;
			// The generator hands back the PDF path through an out parameter; the moved file below
			// depends on that path.
			string htmlFileNameSrcLocal = PrintUtilities.GenerateWebPrintToFileWithoutEmail(printerSettings, Page, out xpsFileName, out pdfFileName, out documentEncryptionPassword);

			// From the secure directory the attachment is named MyPlan.pdf inside the session folder,
			// whatever the plan title; else it is the PDF where the generator put it.
			emailInformation.fileNamePdf			= printerSettings.readFromFileInSecureDirectory ? Path.Combine(emailDirectory, "MyPlan.pdf") : pdfFileName;
			emailInformation.documentTitle		= printerSettings.title;
			// Taken from appSettings; a missing key gives a null sender address.
			emailInformation.emailAddressFrom	= System.Configuration.ConfigurationSettings.AppSettings["emailAddressFrom"];
			emailInformation.emailAddressTo		= email.Text;
			emailInformation.emailSubject			= res.GetString("kText_Email_DefaultSubject");
			emailInformation.emailBody				= res.GetString("kText_Email_DefaultBody");

			// The PDF is moved into the email folder only on this branch; on the other, it is
			// attached where it is, as the underlying file is.
			if (printerSettings.readFromFileInSecureDirectory)
			{
				// move the pdf file into the directory (nasty)
                System.IO.File.Move(pdfFileName, emailInformation.fileNamePdf);
			}

			// Log item being emailed
			string compositeMessage = "\"" + emailInformation.fileNameUnderlying + "\"";
			// The log entry is the underlying file name and the recipient, each in double quotes,
			// comma separated.
			compositeMessage += "," + "Email " + "\"" + emailInformation.emailAddressTo + "\"";
			LogHelper.LogUsageInfo(Context.Request, compositeMessage);

			// Email the user.
			EmailHelper.Email(Context, emailInformation, new[] { emailInformation.fileNameUnderlying, emailInformation.fileNamePdf });

			// Show a message
			Response.Write("<HTML><head></head><body><script>alert('" + res.GetString("kText_SentEmail") + "');</script></body></html>");
		}
	}
}

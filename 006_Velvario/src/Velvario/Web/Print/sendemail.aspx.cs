/*
 * Emails a cached PDF of the active project view when the page loads. It opens the project file
 * with Utils.OpenMppFile and reads the sender address and SMTP server from session. It then builds
 * a subject and an HTML body from the project tab and view name. It sends the PDF as an attachment
 * and returns a startup script that shows an alert and closes the window. Any exception becomes an
 * escaped alert message instead.
 */
namespace Velvario.Web.Print {
	using System;
	using System.Web.Mail;
	using System.Web.Profile;
	using Velvario.ZENBETRO.util;

	/// <summary>
	/// The mpp, mppfile and mError fields used below are inherited from SendEmail, and
	/// IRequiresSessionState gives the session access that the Sender and SMTP lookups need.
	/// </summary>
	public class Migrated_SendEmail : SendEmail, System.Web.SessionState.IRequiresSessionState {
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

        protected DefaultProfile Profile
        {
            get { return (DefaultProfile)this.Context.Profile; }
        }

        protected ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax) this.Context.ApplicationInstance; }
        }

		// *******************************************************************************************************************************
		protected void Page_Load(object sender, System.EventArgs e) {
			try {
				// The out argument on the next call assigns mppfile again, replacing this
				// query-string value.
				mppfile = Request.QueryString["mppfile"];

				// Necessary to initialize mpp variable and other control variables like mError
				mpp = Utils.OpenMppFile(this, ref mError, true, false, out mppfile);

				// A missing Sender or SMTP session entry makes ToString throw, which the catch
				// block reports as an alert.
				String senderAddress = Session["Sender"].ToString();
				String server = Session["SMTP"].ToString();

				String subject = "HPV - " + mpp.ProjectHeader.ProjectTab + " - " + mpp.ActiveViewData.Name;
				String receipt = Request["emailaddress"];
				String pdfFile = Request["PDFFileName"];

				String cacheFolder = System.IO.Path.GetFullPath(Server.MapPath("../Files/Cache/"));
				// GetFullPath collapses ".." segments, so a name like "..\x.pdf" resolves outside
				// the cache folder and fails the prefix test below.
				String path = System.IO.Path.GetFullPath(System.IO.Path.Combine(cacheFolder, pdfFile));
				// The trailing separator stops a sibling folder such as "CacheOld" from passing
				// the prefix check.
				String cacheRoot = cacheFolder.TrimEnd(System.IO.Path.DirectorySeparatorChar) + System.IO.Path.DirectorySeparatorChar;
				if (!path.StartsWith(cacheRoot, StringComparison.OrdinalIgnoreCase)) {
					throw new ArgumentException("The PDF file name is not valid.");
				}

				StringBuilder2 body = new StringBuilder2("<FONT face='Verdana' size='2'>");
				body += "This email message was sent to you by HPV Web/Server. ";
				body += "Attached you can see the ";
				body += "<I>" + mpp.ActiveViewData.Name + " View</I>";
				body += " from the file ";
				body += "<I>" + mpp.ProjectHeader.ProjectTab + "</I>.";
				body += "</FONT>";

				// footer of the message body
				body += "<p class=bottomtext align=center style=\"margin-left:7.5pt;text-align:center\">";
				body += "<font size=1 color=black face=Verdana><span style=\"font-size:7.5pt\">&copy; 2002 - 2010 ";
				body += "<b><span style=\"font-weight:bold\">Sample Vendor, Inc.</span></b><br>PO Box 100, <st1:City w:st=\"on\">Sampletown</st1:City>, MA 00000, ";
				body += "<st1:place w:st=\"on\"><st1:country-region w:st=\"on\">USA</st1:country-region></st1:place>";
				body += "<br><a href=\"mailto:sales@vendor.example\" title=\"mailto:sales@vendor.example\">";
				body += "<b><font color=\"#000099\" title=\"mailto:sales@vendor.example\"><span title=\"mailto:sales@vendor.example\"><span style=\"color:#000099;font-weight:bold\">sales@vendor.example</span></span></font></b></a><o:p></o:p></span></font></p>";

				System.Net.Mail.SmtpClient client = new System.Net.Mail.SmtpClient(server);
				System.Net.Mail.MailMessage mail = new System.Net.Mail.MailMessage();
			    string globalEmailBody = (string) Global.GlobalApp["GlobalEmailBody"];

				mail.From = new System.Net.Mail.MailAddress(senderAddress);
				mail.Subject = subject;
				// A non-empty global body replaces the generated HTML, and the cast turns the
				// builder into a string.
				mail.Body = globalEmailBody != "" ? globalEmailBody : (string)body;
				mail.IsBodyHtml = true;
				mail.Attachments.Add(new System.Net.Mail.Attachment(path));
				mail.To.Add(receipt);
				// The sender gets a blind copy of every message sent.
				mail.Bcc.Add(senderAddress);
				client.Send(mail);

				this.Page.RegisterStartupScript("Postback", "<SCRIPT LANGUAGE=\"JavaScript\">alert('" +
						mpp.Lang.ValueForKey("kFile_SendByEmail_Message") + "');window.close();</Script>");
			} catch (Exception exc) {
				string s = "";
				try {
					if (exc.Message != null) {
						// Quotes and newlines are escaped so the text fits in the single-quoted
						// JavaScript string. For example, "can't" followed by CR LF becomes can\'t
						// followed by a space and a literal \n.
						s = s + exc.Message.Replace("'","\\'").Replace("\n","\\n").Replace("\r"," ") + "\\n";
					}
					if (exc.InnerException != null && exc.InnerException.Message != null) {
						s += exc.InnerException.Message.Replace("'","\\'").Replace("\n","\\n").Replace("\r"," ");
					}
				} catch {
					// If building the message throws, a localized generic error is shown instead.
					if (mpp != null && mpp.Lang != null) {
						s += mpp.Lang.ValueForKey("kSendMail_Error");
					}
				}
				this.Page.RegisterStartupScript("Postback", "<SCRIPT LANGUAGE=\"JavaScript\">alert('" + s + "');window.close();</Script>");
			}
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e) {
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
		private void InitializeComponent() {    
        }
		#endregion
    }
}

/*
 * Prompts for the password of a task's subproject and loads that subproject into the project kept
 * in session. The project is read from the "MPP" session entry and the task from the TaskID
 * request value. On the first request, the task's entry is removed from the "TasksPasswords"
 * session list. OK resolves the subproject file and loads it with the typed password; a wrong
 * password shows an alert, any other outcome closes the window.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using System.IO;
using Velvario.ZENBETRO.Mpp;

namespace Velvario.Web
{
	public class SubprojectPassword : System.Web.UI.Page
	{
		protected MPPFile mFile;
		protected Lang lang;
		protected Task mTask;
		
		protected string Title;

		protected System.Web.UI.WebControls.Label labelPath;
		protected System.Web.UI.WebControls.Button buttonOk;
		protected System.Web.UI.WebControls.Label labelPassword;
		protected System.Web.UI.WebControls.TextBox textPassword;
		protected System.Web.UI.WebControls.Button buttonCancel;
		protected System.Web.UI.HtmlControls.HtmlForm FormPassword;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			this.mFile = (MPPFile) this.Session["MPP"];	
			this.lang = mFile.Lang;
			SetLanguage();
			
			// int.Parse throws if TaskID is missing or not a number.
			mTask = this.mFile.getTaskByUniqueID(int.Parse(Request["TaskID"]));
			labelPath.Text = FormatPath(mTask.SubprojectFile);
			
			if (!IsPostBack)
			{
				((System.Collections.SortedList)Session["TasksPasswords"]).Remove(mTask.UniqueID);
			}
		}

		protected override void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}

		private void InitializeComponent()
		{

        }

		protected void buttonOk_Click(object sender, System.EventArgs e)
		{
			bool msgError = false;
			try
			{
				// If the file cannot be resolved or does not exist, nothing is loaded, yet
				// msgError stays false and the window closes.
				FileInfo fi = Utils.ProcessFileName(mTask.SubprojectFile, Server.MapPath(".") + "\\Files\\Mpp\\", (String)Session["FID"]);
				if (fi != null && fi.Exists)
				{
					// Holds the task's Collapsed flag so it can be restored after updateStructure
					// rebuilds the task structure.
					bool tExpanded = mTask.Collapsed;
					mFile.LoadSubproject(mTask.UniqueID, mTask.UniqueID, fi.FullName, mTask.SubPrjInfo, lang, textPassword.Text);
					mFile.updateStructure();
					mTask.Collapsed = tExpanded;
				}
			}
			catch (MPPPasswordException)
			{
				msgError = true;
			}

			if (!msgError)
			{
				this.Page.RegisterStartupScript("Postback", "<SCRIPT LANGUAGE=\"JavaScript\">window.close();</Script>");
			}
			else
			{
				this.Page.RegisterStartupScript("Postback", "<SCRIPT LANGUAGE=\"JavaScript\">alert( 'Incorrect password' );</Script>");
			}
		}

		protected void buttonCancel_Click(object sender, System.EventArgs e)
		{
			this.Page.RegisterStartupScript("Postback", "<SCRIPT LANGUAGE=\"JavaScript\">window.close();</Script>");
		}

		private void SetLanguage()
		{
			Title = Utils.LangValueAp(lang, "kFRMMPPFoldersLogon_Password");
			labelPassword.Text = Utils.LangValueAp(lang, "kFRMMPPFoldersLogon_Password");
			buttonOk.Text = Utils.LangValueAp(lang, "kOK");
			buttonCancel.Text = Utils.LangValueAp(lang, "kCancel");
		}
		
		/// <summary>
		/// Split treats the space and the backslash each as a separate separator, so
		/// "C:\Proj\Sub.mpp" becomes "C:\...\Sub.mpp". A path with spaces, such as "My
		/// Files\a.mpp", becomes "My\...\a.mpp".
		/// </summary>
		private string FormatPath(string path)
		{
			string result = path;
			string valueSep = " \\ ";
			char[] sepValue = valueSep.ToCharArray();
			string[] values;
			
			values = path.Split(sepValue);
			
			if (values.Length > 1)
			{
				result = values[0] + "\\...\\" + values[values.Length - 1];
			}
			
			return result;
		}

	}
}

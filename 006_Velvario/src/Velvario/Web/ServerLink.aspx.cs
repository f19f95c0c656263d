using System;
using System.ComponentModel;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Velvario.ZENBETRO.Mpp;

namespace Velvario.Web
{
	/// <summary>
	/// Provides details on FileBrowser popup for server-linked files for plans
	/// </summary>
	public class ServerLink : System.Web.UI.Page
	{
		protected Velvario.ZENBETRO.Mpp.Lang lang = new Velvario.ZENBETRO.Mpp.Lang();
		protected string Title;
		protected string Item;
		protected string AccessType;
		protected System.Web.UI.WebControls.Table tableHeader;
		protected System.Web.UI.WebControls.Table tableBrowser;
		protected System.Web.UI.HtmlControls.HtmlForm FormBrowser;

		#region  ASP Generated 

		protected void Page_Load ( object sender, System.EventArgs e )
		{
			// Get language information
			Velvario.Web.Utils.LoadLanguage(ref lang, this);

			// Keep page out of cached history
			if(!IsPostBack) 
			{
				Response.Cache.SetNoStore();    //Because user enabled caching earlier
			} 
			else 
			{
				Response.Cache.SetExpires(DateTime.MaxValue);
			}

			// Runs after LoadLanguage because the lookup reads from lang, which is filled only at
			// the top of Page_Load.
			Title = Velvario.Web.Utils.LangValue(lang, "kFile_ServerLink");

            // Escape the item name to make sure JS injection can't be 
            // accomplished through this in a security attack
			Item = Request["Item"].Replace("\\","\\\\").Replace("'","\\'");

            // Setup up the file browser
			FileBrowser fb = new FileBrowser(tableHeader, tableBrowser, lang);
			// SetLevel gets the raw Item value. The escaped copy above is only for embedding in
			// page script.
			this.AccessType =  fb.SetLevel(Request["Item"]);

            // If a file was selected, open it
			if (fb.Open) 
			{
				// The copy and client script run only when the browser reports a selection.
				// Otherwise the page just renders the browser tables.
				OpenFile(fb.FileName); 
			}
		}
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
		/// Copies a server file into the plan folder and opens it on the client
		/// </summary>
		protected void OpenFile(FileInfo mFile)
		{
			// Copies land in the application's Files\Mpp folder, and the name handed back to the
			// client script is relative to it.
			string mpath = Server.MapPath("Files\\Mpp");

            // Format the name for base use
			string mfilename = mFile.Name;
			// The name is later placed inside a single-quoted JavaScript literal, so the quote
			// characters replaced below would otherwise break that string.
			mfilename = mfilename.Replace(" ", "_");
			mfilename = mfilename.Replace("&", "_");
			mfilename = mfilename.Replace("#", "_");
			mfilename = mfilename.Replace("\'", "_");
			mfilename = mfilename.Replace("\"", "_");

            // Get a valid unique filename for the incoming file
			mfilename = Velvario.Web.Utils.GetNextAvailableFilename(mfilename, mpath);

            // Now copy to the system up/download directory
			System.IO.File.Copy(mFile.FullName, mpath + "\\" + mfilename);

            // Refer back to the filename to client
			this.Page.RegisterStartupScript("Postback", "<script language=\"JavaScript\">OpenFile('" + mfilename + "');</script>");
		}
	}
}

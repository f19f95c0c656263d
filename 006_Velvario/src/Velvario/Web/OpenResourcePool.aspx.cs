/*
 * Asks whether to open the resource pool of an MPP project and opens it if the user agrees. Each
 * request reopens the project with Utils.OpenMppFile, fills the localized texts, and reads the
 * hidden txtScreen field to pick one of two screens. On screen 1, choosing to open tries a local
 * pool file first and moves to screen 2 only when that file is missing. Screen 2 takes an uploaded
 * pool file. Each outcome ends in a client script block that calls either Open with the project
 * URL or DoNotOpen.
 */
using System;
using Velvario.ZENBETRO.Mpp;

namespace Velvario.Web
{
	/// <summary>
	/// Summary description for OpenResourcePool.
	/// </summary>
	public class OpenResourcePool : System.Web.UI.Page
	{
		protected string Text1;
		protected string Text2;
		protected string Text3;
		protected string Text4;
		protected string Text5;
		protected System.Web.UI.HtmlControls.HtmlInputHidden txtScreen;
		protected System.Web.UI.WebControls.Label lblFileShares;
		protected System.Web.UI.WebControls.Label lblYouCan;
		protected System.Web.UI.WebControls.RadioButton rdoOpen;
		protected System.Web.UI.WebControls.RadioButton rdoDoNotOpen;
		protected System.Web.UI.HtmlControls.HtmlTable tblSelection;
		protected System.Web.UI.WebControls.Label lblPleaseSelect;
		protected System.Web.UI.WebControls.Label lblResPool;
		protected System.Web.UI.HtmlControls.HtmlInputFile txtResPool;
		protected System.Web.UI.HtmlControls.HtmlTable tblChooseResPool;
		protected System.Web.UI.WebControls.Button btnOK;
		protected System.Web.UI.WebControls.Button btnCancel;
		protected System.Web.UI.HtmlControls.HtmlForm frmOpenResourcePool;


		private string mppfile = "";
		private string sError="";
		private ScreensEnum eCurrScreen;
		Velvario.ZENBETRO.Mpp.MPPFile mpp=null;
		Velvario.ZENBETRO.Mpp.Lang lang=null;
		/// <summary>
		/// The names of these members are the exact strings stored in txtScreen, so the screen
		/// survives postbacks.
		/// </summary>
		private enum ScreensEnum
		{
			Screen_1=0,
			Screen_2=1
		}
		
		protected void Page_Load(object sender, System.EventArgs e)
		{
			mppfile = Request["mppfile"];
			// The out argument replaces the query-string value read on the previous line, so later
			// URLs use the name returned by OpenMppFile.
			mpp = Utils.OpenMppFile(this,ref sError,true,true,out mppfile);
			lang = mpp.Lang;
			Text1 = lang.ValueForKey("kResourcePool_Text1");
			Text2 = lang.ValueForKey("kResourcePool_Text2");
			rdoOpen.Text = Text2;
			Text3 = lang.ValueForKey("kResourcePool_Text3");
			rdoDoNotOpen.Text = Text3;
			Text4 = lang.ValueForKey("kResourcePool_Text4");
			Text5 = lang.ValueForKey("kResourcePool_Text5");
	
			// Page_Load runs before the button command handlers, so eCurrScreen is already set
			// when btnOK_Command reads it. Any value other than "Screen_2", including an empty
			// value on first load, resets the page to screen 1.
			if( txtScreen.Value == "Screen_2" )	
				eCurrScreen=ScreensEnum.Screen_2;
			else
			{
				txtScreen.Value= "Screen_1";
				eCurrScreen=ScreensEnum.Screen_1;
			}

			if( eCurrScreen == ScreensEnum.Screen_1 )
			{
				tblSelection.Visible = true;
				tblChooseResPool.Visible = false;
			}
			else if( eCurrScreen == ScreensEnum.Screen_2 )
			{
				tblSelection.Visible = false;
				tblChooseResPool.Visible = true;
			}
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
			this.btnOK.Command += new System.Web.UI.WebControls.CommandEventHandler(this.btnOK_Command);
			this.btnCancel.Command += new System.Web.UI.WebControls.CommandEventHandler(this.btnCancel_Command);
		}
		#endregion

		private void btnOK_Command(object sender, System.Web.UI.WebControls.CommandEventArgs e)
		{
			if( eCurrScreen == ScreensEnum.Screen_1 )
			{
				if( rdoOpen.Checked )
				{
					//Attempt to load resource pool file locally!
					System.IO.FileInfo _f = Utils.ProcessFileName(mpp.ResourcePool.ResourcePoolLocalPath, Server.MapPath(".")+"\\Files\\Mpp\\", ((string)Session["FID"]), ((Session["AbsolutePath"] != null)) );
					if(_f != null)
					{
						if( _f.Exists )
						{
							OpenRP(_f.FullName);
							return;
						}
					}

					// Only the file name of the recorded pool path is shown, so the user knows
					// which file to upload on screen 2.
					System.IO.FileInfo fi = new System.IO.FileInfo( mpp.ResourcePool.ResourcePoolLocalPath);
					lblResPool.Text = fi.Name;
					txtScreen.Value = "Screen_2";
					tblSelection.Visible = false;
					tblChooseResPool.Visible = true;
				}
				else
					DoNotOpenRP();
			}
			else if( eCurrScreen == ScreensEnum.Screen_2 )
			{
				OpenRP();
			}
		}

		private void btnCancel_Command(object sender, System.Web.UI.WebControls.CommandEventArgs e)
		{
			DoNotOpenRP();
		}

		void OpenRP()
		{
			if( (txtResPool != null) && (txtResPool.PostedFile != null) )
				if( txtResPool.PostedFile.ContentLength > 0 )
				{
					System.IO.FileInfo _f = Utils.ProcessFileName(mpp.ResourcePool.ResourcePoolLocalPath, Server.MapPath(".")+"\\Files\\Mpp\\", ((string)Session["FID"]), ((Session["AbsolutePath"] != null))  );

					// The upload is written to the resolved path only when no file exists there
					// yet and AbsolutePath is absent. Otherwise the file already on disk is
					// loaded.
					if( (_f != null) && (_f.Exists == false) && (Session["AbsolutePath"] == null) )
						txtResPool.PostedFile.SaveAs(_f.FullName);

					this.OpenRP(_f.FullName);
				}
		}

		void OpenRP(string sResPoolFile)
		{
			mpp.LoadResourcePool( sResPoolFile);
			// the main page opens the project again (not the pool), with the pool loaded
			string URL = "Views.aspx?mppfile="+Server.UrlEncode(mppfile);	
			// The block is registered under the key "Open", so it is emitted at most once per
			// response.
			RegisterClientScriptBlock("Open", "<SCRIPT lang=\"JavaScript\"> Open( \""+URL+"\" ); </SCRIPT>" );
		}			
		
		void DoNotOpenRP()
		{
			// Setting this session flag to false records that the user declined to open the pool.
			Session["OpenResourcePool"]= false;
			RegisterClientScriptBlock("DoNotOpen", "<SCRIPT lang=\"JavaScript\"> DoNotOpen(); </SCRIPT>" );
		}
	}
}

/*
 * Lets a user open the subproject attached to a task of the project file held for the session.
 * Page_Load opens that project, reads the task IDs TUID and OTUID from the request and resolves
 * the task's subproject file on the server. If the file exists, it loads it at once through
 * cmdOpen_Click; otherwise it shows an upload prompt. cmdOpen_Click saves or resolves the chosen
 * file, records its path on the matching SubprojectInfo, loads the subproject and registers a
 * script that calls RefreshView. A password exception switches the page to the password table.
 */
using System;
using Velvario.ZENBETRO.Mpp;
using System.Text;
using System.IO;
using System.Drawing;

namespace Velvario.Web
{
	/// <summary>
	/// Summary description for OpenSubProject.
	/// </summary>
	public class OpenSubproject : System.Web.UI.Page
	{

		protected string mSPFile;
		protected string mError="";
		protected StringBuilder sbScript = new StringBuilder();
		public Lang lang=new Lang();
	
		/// <summary>
		/// Defaults to true. Page_Load sets it from whether the resolved file exists, and
		/// cmdOpen_Click uses it to choose between the uploaded file and the resolved one.
		/// </summary>
		private bool bPostFileNeeded = true;
		public string TypePassword;
		private int mTaskUniqueID;
		private int mOldTaskUniqueID;
		MPPFile mpp;

		protected string kOpen;
		protected string kFRMOpenSubprj_PleaseSelect;
		protected string kCancel;
		/// <summary>
		/// Lets cmdOpen_Click run at most once per page instance, since Page_Load may call it
		/// directly before the button event also fires.
		/// </summary>
		private bool dbl_click;
		protected System.Web.UI.WebControls.Label Label_Password;
		protected System.Web.UI.WebControls.TextBox TextBox_Password;
		protected System.Web.UI.WebControls.Label Label_PasswordInfo;
		protected System.Web.UI.HtmlControls.HtmlTable tblPassword;
		protected System.Web.UI.HtmlControls.HtmlInputFile txtSPFile;
		protected System.Web.UI.HtmlControls.HtmlTable tblSubProject;
		protected System.Web.UI.WebControls.Button cmdOpen;
		protected System.Web.UI.HtmlControls.HtmlTable tblAction;
		protected System.Web.UI.HtmlControls.HtmlForm frmOpenSubProj;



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

		protected void Page_Load(object sender, System.EventArgs e)
		{
			try
			{
				Utils.LoadLanguage( ref lang,this);
				string sMppFile="";
				mpp=Utils.OpenMppFile(this,ref mError,true,false,out sMppFile);
				// int.Parse throws when either value is missing or not numeric, and the catch
				// below turns that into mError.
				mTaskUniqueID = int.Parse( Request["TUID"] );
				mOldTaskUniqueID = int.Parse( Request["OTUID"] );

				Task t = (Task)mpp.TasksUniqueIDs[ mTaskUniqueID ];
				
				System.IO.FileInfo f = Utils.ProcessFileName(t.SubprojectFile, Server.MapPath(".")+"\\Files\\Mpp\\" , ((string)Session["FID"]), ((Session["AbsolutePath"] != null))  );
					
				// A null FileInfo or a missing file means the user must upload the subproject.
				bPostFileNeeded =  (f==null) || (f.Exists==false);

				kOpen = Utils.LangValueAp(lang,"kOpen" ); 
				kCancel = Utils.LangValueAp(lang,"kCancel");

				if( bPostFileNeeded==false )
					cmdOpen_Click(null,null);
				else

				{
					System.IO.FileInfo fi= new System.IO.FileInfo( t.SubprojectFile);
					// Only the bare file name is kept, and cmdOpen_Click matches it against
					// SubProjectPath when it looks for the SubprojectInfo.
					mSPFile = fi.Name;
					kFRMOpenSubprj_PleaseSelect = Utils.LangValue(lang,"kFRMOpenSubprj_PleaseSelect");
					
				}
			}catch(Exception ex)
			{
				mError = ex.Message;
			}
		}

		protected void cmdOpen_Click(object sender, System.EventArgs e)
		{
			if (dbl_click)
				return;
			dbl_click = true;
			
				try
				{
					
					if( bPostFileNeeded)
					{
					#region
					string sCacheTmp;
					string sMpp2;
					string sMapTmp;
					string sMppName;
					System.IO.FileInfo fi;
					string sFullNameFinal;
					// Without an AbsolutePath the upload is stored under Files\Mpp. With one, the
					// posted name is resolved against that path's directory instead, and nothing
					// is saved.
					if(Session["AbsolutePath"] == null)
					{
						sMapTmp = Server.MapPath(".")+"\\Files\\Mpp";
						sCacheTmp = Server.MapPath(".")+"\\Files\\Cache";
						sMppName = Server.MapPath(".")+"\\Files\\Mpp";					
						//Check to see if the file is existing and it is a MPP file
						sMppName = txtSPFile.PostedFile.FileName.ToLower();
						// The name is lowercased, cut after the last backslash and cleaned, so
						// "C:\Docs\My Plan.mpp" becomes "my_plan.mpp".
						sMppName = sMppName.Substring( sMppName.LastIndexOf("\\")+1);
						sMppName = sMppName.Replace(" ", "_"); //Space
						sMppName = sMppName.Replace("&", "_"); //Ampersand
						sMppName = sMppName.Replace("#", "_"); //Number
						sMppName = sMppName.Replace("'", "_"); //Single Quote
						sMppName = sMppName.Replace("\"", "_"); //Double Quotes		
						sMpp2 =sMppName.ToLower();	
										
						if( sMpp2.EndsWith(".mpp")==false)
						{
							mError = "The file you tryed to upload is not a Microsoft Project File.<BR><BR>";
							return;
						}
						fi= new System.IO.FileInfo( sMpp2);
						// The session FID is inserted before the extension, so with FID "42" the
						// name "my_plan.mpp" becomes "my_plan42.mpp".
						sMppName = sMpp2.Replace(fi.Extension, Session["FID"] + fi.Extension);
						sFullNameFinal = sMapTmp + "\\"+ sMppName;
						fi= new System.IO.FileInfo( sFullNameFinal);
						txtSPFile.PostedFile.SaveAs( sFullNameFinal);
					}
					else
					{
						sFullNameFinal = Utils.ProcessFileName(txtSPFile.PostedFile.FileName.ToLower(), Path.GetDirectoryName(((string)Session["AbsolutePath"]).Replace('\\', '/')));
					}
					SubprojectInfo sPrjInfo=null;
					// Stops at the first entry whose task ID equals the old task ID and whose path
					// contains the original file name. If nothing matches, sPrjInfo holds the last
					// entry examined.
					for(int i=0;i<mpp.SubProjectsInfo.Count;i++)
					{
						sPrjInfo  = (SubprojectInfo)mpp.SubProjectsInfo.GetByIndex(i);
						if( (sPrjInfo.TaskUniqueId == mOldTaskUniqueID) && (sPrjInfo.SubProjectPath.IndexOf( mSPFile) >=0))
							break;
					}
					sPrjInfo.SubProjectLocalPath = sFullNameFinal;
					sPrjInfo.Exists = true;
					#endregion
					
					// The password box is empty until a password exception has shown it and the
					// user has posted it back.
					this.mpp.LoadSubproject(mTaskUniqueID, mOldTaskUniqueID, sFullNameFinal , sPrjInfo, lang, this.TextBox_Password.Text);
					}
					else
					{
						Task t = (Task)mpp.TasksUniqueIDs[ mTaskUniqueID ];
				
						// Resolves the file the same way Page_Load did, and uses the task's own
						// SubprojectInfo instead of searching the list.
						System.IO.FileInfo f = Utils.ProcessFileName(t.SubprojectFile, Server.MapPath(".")+"\\Files\\Mpp\\" , ((string)Session["FID"]), ((Session["AbsolutePath"] != null)));
						SubprojectInfo sPrjInfo = t.SubPrjInfo;
							mpp.LoadSubproject(mTaskUniqueID, mOldTaskUniqueID, f.FullName , sPrjInfo,lang, this.TextBox_Password.Text);
					}
					
					//Set the structure to be updated - it was not being updated due to a bug in the Load Savchar
					mpp.updateStructure();

					sbScript.Append( "<SCRIPT language='JavaScript'>RefreshView();</SCRIPT>" );
					// The script is registered only once, under the key "clientScript".
					if( IsClientScriptBlockRegistered("clientScript")	== false )
						RegisterClientScriptBlock("clientScript", sbScript.ToString() );

				}
				catch( Velvario.ZENBETRO.Mpp.MPPPasswordException ppwEx )
				{
					Label_Password.Visible = true;
					Label_Password.ForeColor = System.Drawing.Color.Red;
					Label_PasswordInfo.Visible = true;
					TextBox_Password.Visible = true;
					txtSPFile.EnableViewState = true;
					// The exception message is a language key and is compared literally.
					if( ppwEx.Message == "kException_InvalidPass" )
					{
						Label_Password.Text = "Please type the password:";
					}
					else if( ppwEx.Message == "kException_IncorectPass" )
					{
						Label_Password.Text = "Incorect password. Please type it again:";
					}
					else
					{
						mError = ppwEx.Message.Replace("\n","<BR>") + "<BR><BR>";
					}
					// Hides the upload table and shows the password table, so the next post sends
					// the password with the request.
					tblSubProject.Visible = false;
					tblPassword.Visible = true;
				}
				catch(System.Exception ex)
				{
					mError = ex.Message;
				}
		}
	
	}
}

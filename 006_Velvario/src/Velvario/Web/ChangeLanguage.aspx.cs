/*
 * Lets the user pick a display language and then rebuilds the session's project view in that
 * language. On every load, Page_Load translates the captions and fills the dropdown from each file
 * in the Languages folder whose name starts with a letter. It reads only the long and short
 * language names from each file and, on first load, preselects the entry matching
 * Utils.GetDefaultLanguage. On OK, buttonOK_Click stores the choice in a one-year "lng" cookie and
 * loads that language. It then builds a new MPPFile from either the requested mppfile or a
 * per-language start file, and stores it in Session["MPP"] in place of the old one.
 */
using System;
using System.IO;
using System.Web;
using System.Web.UI;
using Velvario.ZENBETRO.Mpp;

namespace Velvario.Web
{
	/// <summary>Summary description for Language.</summary>
	public class ChangeLanguage : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
	{
		protected string Title;
		protected System.Web.UI.WebControls.Label label;
		protected System.Web.UI.WebControls.DropDownList dropDownListLanguages;
		protected System.Web.UI.WebControls.Button buttonOK;
		protected System.Web.UI.WebControls.Label labelWait;
		protected System.Web.UI.WebControls.Button buttonCancel;
		protected System.Web.UI.HtmlControls.HtmlForm FormLanguage;
		public Lang lang = new Lang();
		protected void Page_Load(object sender, System.EventArgs e)
		{
			Response.Expires = -1;
			// Adds a hidden field, named by the page's postback event-source id, whose value is
			// "buttonOK", so a plain form submit names the OK button as its source.
			this.Page.RegisterHiddenField(postEventSourceID, "buttonOK");
			Utils.LoadLanguage(ref lang, this);
			Title = lang.HPVDictionary["kFRMSelectLanguage_Language"].ToString();
			label.Text = lang.HPVDictionary["kFRMSelectLanguage_Language"].ToString();
			buttonCancel.Text = Utils.LangValue(lang, "kCancel",1,false);
			buttonOK.Text = Utils.LangValue(lang, "kOK",1,false);
			labelWait.Text = lang.HPVDictionary["kPrintPreview_PleaseWait"].ToString();
			string path = Server.MapPath(@".\Languages\");
			string pre = Utils.GetDefaultLanguage(this);
			DirectoryInfo dir = new DirectoryInfo(path);
			FileInfo[] files = dir.GetFiles();
			for(int i=0; i<files.Length; i++)
			{
				if(Char.IsLetter(files[i].Name[0]))
				{
					// Reassigns the page-level lang once per language file, so after the loop it
					// holds the last file read rather than the UI language; buttonOK_Click loads
					// its own Lang for this reason.
					lang = new Lang();
					lang.PathToLangFile = files[i].FullName;
					//only read language info, short and language, and not entire language file
					lang.LoadLangFile(Lang.WhatToRead.LongShort);
					dropDownListLanguages.Items.Add(lang.Language);
					if(!IsPostBack) 
					{
						// A default longer than two characters is matched against the full
						// language name, and one of exactly two against the short code, ignoring
						// case; for example "de" selects the file whose ShortLanguage is "DE".
						if ( (pre.Length>2 && lang.Language.ToLower()==pre.ToLower()) || (pre.Length==2 && lang.ShortLanguage.ToLower()==pre.ToLower() ) )
						{ dropDownListLanguages.SelectedIndex = dropDownListLanguages.Items.Count-1; }
					}
				}
			}
			buttonCancel.Attributes.Add("onclick", "window.close();");
		}
		override protected void OnInit(EventArgs e)
		{
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			InitializeComponent();
			base.OnInit(e);
		}

		private void InitializeComponent()
		{    
		}
		protected void buttonOK_Click(object sender, System.EventArgs e)
		{
			//set language cookie
			HttpCookie objCookie;
			// Reuses the request's existing "lng" cookie when there is one, so the new value and
			// expiry replace it rather than adding a second cookie.
			objCookie = Request.Cookies["lng"];
			if(objCookie==null)
			{
				objCookie=new HttpCookie("lng",dropDownListLanguages.SelectedValue);
				objCookie.Expires=DateTime.Now.AddYears(1);
				objCookie.Path = "/";
				Response.Cookies.Add(objCookie);
			}
			else
			{
				objCookie.Value = dropDownListLanguages.SelectedValue;
				objCookie.Expires=DateTime.Now.AddYears(1);
				objCookie.Path = "/";
				if (Response.Cookies["lng"] == null) { Response.Cookies.Add(objCookie);}
				else { Response.Cookies.Set(objCookie); }
			}
			//set viewing (.dat) file language
			string sMPPFile = Request.QueryString["mppfile"];
			if (sMPPFile == null) {sMPPFile = "";}
			MPPFile mpp = (MPPFile)Session["MPP"];
			// A named project file is looked up under Files\Mpp; with no mppfile the view falls
			// back to a start file under Views.
			string sDir = Server.MapPath(@".") + ((sMPPFile!=string.Empty) ? @"\Files\Mpp" : @"\Views");
			string sFile = dropDownListLanguages.SelectedValue;
			lang = new Lang();
			Utils.LoadLanguage(ref lang, this, ref sFile);
			// For example, with no mppfile and ShortLanguage "EN" this gives Views\starten.dat.
			string path = sDir + @"\" + ((sMPPFile!=string.Empty) ? sMPPFile : "start" + lang.ShortLanguage.ToLower() + ".dat");
			string sBaseDir = Path.GetFullPath(sDir + @"\");
			// Both paths are normalised before comparing, so a name such as "..\x.dat" that
			// resolves outside sDir fails the prefix test and gets a 400 response.
			path = Path.GetFullPath(path);
			if (!path.StartsWith(sBaseDir, StringComparison.OrdinalIgnoreCase))
			{
				throw new HttpException(400, "Invalid file name.");
			}
			// The session language changes only after the path has passed the check above.
			Session["Language"] = sFile;
			MPPFile mpp2 = new MPPFile(path,0,lang);
			// mpp is the previous session project, so this step needs Session["MPP"] to be set
			// already.
			mpp2.PasswordProtection = mpp.PasswordProtection;
			mpp2.Reprocess();
			Utils.AfterRead(mpp2);
			mpp2.OptionsViewDate = new OptionsViewDate(lang);
			Session["MPP"] = mpp2;
			mpp2 = null;
			GC.Collect();
			// After the page reloads, calls the client-side SetLanguage function.
			this.Page.RegisterStartupScript("Postback",
				"<SCRIPT LANGUAGE=\"JavaScript\">" +
				"SetLanguage();" +
				"</Script>"); 
		}
	}
}

/*
 * Fills a task-filter dialog from query-string parameters. Page_Load loads the language, sets
 * label and button captions and opens the project file. It then walks numbered parameters f0n, f1n
 * and so on until one is missing. Each parameter names a filter, and a matching f{n}v0 value of
 * "true" checks that filter's box. For "useres" it also builds a JavaScript array of resource
 * unique IDs and an OPTION list of resource names, preselecting the one whose ID equals f{n}v1.
 * Any exception is caught and its message prepended to mError.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Xml.XPath; //for XPath navigation
using System.Data.OleDb; // for OleDb connectivity
using System.IO; // for memory streams
using System.Xml.Xsl; // for XSL Transformations

using System.Resources;

using Velvario.ZENBETRO.Mpp;


namespace Velvario.Web
{
        /// <summary>
        /// Summary description for TaskFilters.
        /// </summary>
        public class TaskFilters : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
        {
            /// <summary>
            /// Filled from the viewname query parameter at the end of Page_Load; it is null when
            /// that parameter is absent and stays "" if an earlier step throws.
            /// </summary>
            public string   ViewName = "";
            /// <summary>
            /// Collects error text: OpenMppFile may add to it through ref, and the catch block
            /// prepends the handler's message.
            /// </summary>
            public string			mError = "";

            protected System.Web.UI.WebControls.Label Label_Available;
            protected System.Web.UI.WebControls.Label Label_Choose;
            protected System.Web.UI.WebControls.CheckBox CheckBox_UseResource;
            protected System.Web.UI.WebControls.CheckBox CheckBox_Critical;
            protected System.Web.UI.WebControls.CheckBox CheckBox_Summary;
            protected System.Web.UI.WebControls.CheckBox CheckBox_Completed;
            protected System.Web.UI.WebControls.CheckBox CheckBox_Incomplete;
            protected System.Web.UI.WebControls.CheckBox CheckBox_Inprogress;
            protected System.Web.UI.WebControls.CheckBox CheckBox_Unstarted;
            protected System.Web.UI.WebControls.CheckBox CheckBox_Toplevel;
            protected System.Web.UI.HtmlControls.HtmlInputButton Button_Ok;
            protected System.Web.UI.HtmlControls.HtmlInputButton Button_Reset;
            protected System.Web.UI.HtmlControls.HtmlInputButton Button_Cancel;

            protected System.Web.UI.HtmlControls.HtmlForm Form1;

      /// <summary>
      /// Accumulates one OPTION element per resource in the "useres" branch.
      /// </summary>
      public string useresourceoptions ="";
      /// <summary>
      /// Starts the array literal that the "useres" branch fills and closes with "];".
      /// </summary>
      public string arrayresuniqueid ="var ResUniqueID = [ ";

      public Lang lang = new Lang();

      /// <summary>
      /// The cast throws if the context profile is not a DefaultProfile.
      /// </summary>
      protected System.Web.Profile.DefaultProfile Profile
	  {
	    get
	    {
	      return (System.Web.Profile.DefaultProfile)this.Context.Profile;
	    }
	  }


	  /// <summary>
	  /// The cast throws if the running application instance is not ASP.global_asax.
	  /// </summary>
	  protected ASP.global_asax ApplicationInstance
	  {
	    get
	    {
	      return (ASP.global_asax)this.Context.ApplicationInstance;
	    }
	  }


    private void Page_Load(object sender, System.EventArgs e)
    {
        try
        {
            string langCode = Request["lng"];
            // The language code is passed by reference, so LoadLanguage can replace the value read
            // from "lng".
            Utils.LoadLanguage(ref lang, this,ref langCode);

            Label_Available.Text = lang.HPVDictionary["kFRMFilter_AvailableFilters"].ToString();
            Label_Choose.Text = lang.HPVDictionary["kFRMFilters_Message2"].ToString();

            Button_Ok.Value       = Utils.LangValue(lang,"kOK",1,false);
            Button_Reset.Value    = Utils.LangValueAp(lang,"kFRMSort_Reset");
            Button_Cancel.Value   = Utils.LangValue(lang,"kCancel",1,false);

            string hierarchyFilePath = "";
            MPPFile myFile = Utils.OpenMppFile(this, ref mError, true, false, out hierarchyFilePath);

            // The loop stops at the first missing index. For example,
            // f0n=critical&f0v0=true&f1n=summary processes two filters, while f0n and f2n without
            // f1n process only f0.
            for(int jj = 0; Request.QueryString["f" +jj + "n"] != null; jj++)
            {
                string key = Request.QueryString["f" +jj +"n"];

                if(key == "useres")
                {
                    CheckBox_UseResource.Text = lang.HPVDictionary["kFRMFilter_Filters_UsingRes"].ToString();
                    CheckBox_UseResource.Checked = Request.QueryString["f" +jj +"v0"] == "true";
                    // The resource checkbox is disabled when the project has no resources.
                    CheckBox_UseResource.Enabled = myFile.AllResources.Count > 0;

                    string s = Request.QueryString["f" +jj +"v1"];	
                              
                    for(int i = 0;i < myFile.AllResources.Count;i++)
                    {
                        if(myFile.AllResources[i] != null)
                        {
                            // A failure on one resource is swallowed, so the remaining resources
                            // are still listed.
                            try
                            {
                                string resName = ((Resource)myFile.AllResources[i]).Name;
                                int    resUniqueID = ((Resource)myFile.AllResources[i]).UniqueID;
                 
                                String resourceuniqueid = resUniqueID.ToString();
                                // The separator depends on the index: with IDs 3 and 7 the result
                                // is "var ResUniqueID = [ '3', '7'];".
                                arrayresuniqueid =arrayresuniqueid + "'"+ resourceuniqueid +( (i == myFile.AllResources.Count -1)? "'": "', ");
                                    
                                    
                                // The option is selected when the ID's string form equals f{n}v1,
                                // e.g. v1="7" selects resource 7. The name is HTML-encoded and the
                                // numeric ID is not.
                                useresourceoptions = useresourceoptions + "<OPTION value=" + resourceuniqueid 
                                                                        + ((resourceuniqueid == s) ? " selected" : " ")
                                                                        + ">" + HttpUtility.HtmlEncode(resName) + "</OPTION>";
                            }
                            catch {}	//Ignore errors
                        }
                    }
                    // Appended even with zero resources, which gives "var ResUniqueID = [ ];".
                    arrayresuniqueid = arrayresuniqueid + "];";
                }

				  
                // These are independent checks rather than else-ifs, and any key matching none of
                // them is ignored.
                if(key == "critical")
                {
                    CheckBox_Critical.Text = lang.HPVDictionary["kFRMFilter_Filters_Critical"].ToString();
                    CheckBox_Critical.Checked = Request.QueryString["f" +jj +"v0"] == "true";
                }
                if(key == "summary")
                {
                    CheckBox_Summary.Text = lang.HPVDictionary["kFRMFilter_Filters_Summary"].ToString();
                    CheckBox_Summary.Checked = Request.QueryString["f" +jj +"v0"] == "true";
                }
                if(key == "completed")
                {
                    CheckBox_Completed.Text = lang.HPVDictionary["kFRMFilter_Filters_Complet"].ToString();
                    CheckBox_Completed.Checked = Request.QueryString["f" +jj +"v0"] == "true";
                }
                if(key == "incomplete")
                {
                    CheckBox_Incomplete.Text = lang.HPVDictionary["kFRMFilter_Filters_IncompleteTasks"].ToString();
                    CheckBox_Incomplete.Checked = Request.QueryString["f" +jj +"v0"] == "true";
                }
                if(key == "inprogress")
                {
                    CheckBox_Inprogress.Text = lang.HPVDictionary["kFRMFilter_Filters_InProgressTasks"].ToString();
                    CheckBox_Inprogress.Checked = Request.QueryString["f" +jj +"v0"] == "true";
                }
                if(key == "unstarted")
                {
                    CheckBox_Unstarted.Text = lang.HPVDictionary["kFRMFilter_Filters_Unstarted"].ToString();
                    CheckBox_Unstarted.Checked = Request.QueryString["f" +jj +"v0"] == "true";
                }
                if(key == "toplevel")
                {
                    CheckBox_Toplevel.Text = lang.HPVDictionary["kFRMFilter_Filters_TopLevel"].ToString();
                    CheckBox_Toplevel.Checked = Request.QueryString["f" +jj +"v0"] == "true";
                }
            }

            ViewName = Request.QueryString["viewname"];
          }
          catch (Exception err)
          {
            // The handler's message is placed before any text already in mError.
            mError = Utils.ErrorHandler("TaskFilters","Page_Load", err) + mError; //Get the error message
          }
    } //end function Page_Load


    #region Web Form Designer generated code
    /// <summary>
    /// InitializeComponent attaches Page_Load to Load before base.OnInit runs, so the handler is in
    /// place when the Load event fires.
    /// </summary>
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
      this.Load += new System.EventHandler(this.Page_Load);
    }
    #endregion
  }//End Class TaskFilters
}//End Namespace Velvario.Web

/*
 * Handles small requests described by the query string. It opens the project file through
 * Utils.OpenMppFile and then dispatches on the lower-cased "action" and "subaction" values. The
 * actions change the active view's split or a column width, delete print cache files, remove an
 * application entry, or recount print pages for a new timescale. When ProcessAction returns false,
 * mError is sent to the browser as an alert. Otherwise any "onload" script from the request is
 * written out. Exceptions in Page_Load are swallowed, so a failing request produces a page with no
 * result text.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Drawing.Printing;
using Velvario.PrintEngine;

namespace Velvario.Web
{
	public class Actions : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
	{
		protected Velvario.ZENBETRO.Mpp.MPPFile mpp;
		protected string mError;
		protected HtmlForm Form1;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// An expiry of -1 marks the response as already expired, so the browser requests each
			// action again instead of reusing a cached reply.
			Response.Expires = -1;
			try
			{
				string file = Request.QueryString["mppfile"];

				// Opens mpp file
				mpp = Utils.OpenMppFile(this, ref mError, true, true, out file);

				// Processes the action
				if(! ProcessAction(Request.QueryString["action"], Request.QueryString["subaction"]))
					RegisterStartupScript("startup", "alert('" + mError.Replace("'", "\\'") + "');");
				else
					OnLoadJS();
			}
			catch{}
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
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{

		}

		/// <summary>
		/// Writes the request's "onload" value, passed through Server.HtmlEncode, inside a script
		/// element; nothing is written when the parameter is absent.
		/// </summary>
		public void OnLoadJS()
		{
			// Render onLoadJS
			if(Request["onload"] != null)
				Response.Write("<SCRIPT language=javascript type=text/javascript>" + Server.HtmlEncode(Request["onload"]) + "</SCRIPT>");
		}



        /// <summary>
        /// Casts the context profile to DefaultProfile for this page.
        /// </summary>
        protected new System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return (System.Web.Profile.DefaultProfile)this.Context.Profile;
            }
        }
    protected new ASP.global_asax ApplicationInstance {
      get {
        return ((ASP.global_asax)(this.Context.ApplicationInstance));
      }
    }

		/// <summary>
		/// Returns true for split, resize, clearprintcache and querynumberofpages;
		/// removeapplicationmpp, empty and unknown actions return false.
		/// </summary>
		private bool ProcessAction(string action, string subaction)
		{
			bool actionProcessed = false;
			// Null becomes an empty string so it reaches the "" case, and lower-casing makes
			// "Split" match "split".
			action = (action == null ? "" : action.ToLower());
			subaction = (subaction == null ? "" : subaction.ToLower());

			switch(action)
			{
				case "split":
					// Int32.Parse throws on a non-numeric subaction; that exception is caught in
					// Page_Load.
					mpp.ActiveViewData.Split = Int32.Parse(subaction);
					actionProcessed = true;
					break;
				case "resize":
					// A subaction such as "3_150" selects column 3 and a width of 150, which is
					// divided by TColumn.iWidthMultiplier before being stored; parse or index
					// errors are swallowed, yet the action still counts as processed.
					string[] resize = subaction.Split("_".ToCharArray());
					try
					{
						Velvario.ZENBETRO.Mpp.Column c = (Velvario.ZENBETRO.Mpp.Column) mpp.ActiveViewData.Table.Columns[Int32.Parse(resize[0])];
						c.Width = (int) (Int32.Parse(resize[1]) / TColumn.iWidthMultiplier); 
					}
					catch{}
					actionProcessed = true;
					break;
				case "clearprintcache":
                    Web.Print.AbstractPrintFrames.CleanMyCacheFiles(Server,Session.SessionID);
					actionProcessed = true;
					break;
				case "removeapplicationmpp":
					// The key joins "PrinterSettingsWeb" with the ID returned by
					// AbstractPrintFrames.SessionIDForPage.
					Application.Remove("PrinterSettingsWeb" + Print.AbstractPrintFrames.SessionIDForPage(this));
					break;

                case "querynumberofpages":
                    string result = "";
                    // The screen control is kept in session state and is also cast to IPrintable
                    // to read its page count.
                    HPV_Solo.Screens.ScreenControl screenControl = (HPV_Solo.Screens.ScreenControl)Session["ScreenControl"];
                    IPrintable print = (IPrintable)screenControl;
                    // the desktop's screens lay their pages out again at PrintStart, on the print's page
                    Print.PrinterSettingsWeb settings;
                    // The current start, finish and timescale type are saved so the catch block
                    // can restore them.
                    DateTime tstart = screenControl.PageSettings.TimescaleStart;
                    DateTime tfinish = screenControl.PageSettings.TimescaleFinish;
                    
                    Velvario.Print.TimescaleType timescale = screenControl.PageSettings.Timescale;
                    try
                    {
                        // The comma-separated value is split after "%2c" is turned back into a
                        // comma. Field 0 set to "1" means chosen dates, field 1 means left column
                        // only, fields 2 to 4 give the start year, month and day, and fields 5 to
                        // 7 give the finish.
                        string init = Request["timescale"].Replace("%2c", ",");
                        string[] newvalues = init.Split(new Char[]{','});
                        if (newvalues[0] == "1")
                        {   //true for showing choosen dates rather than all
                            DateTime tstarti = new DateTime(Print.PageSetup.intParse(newvalues[2], 2000),Print.PageSetup.intParse(newvalues[3],1),Print.PageSetup.intParse(newvalues[4],1));
                            DateTime tfinishi = new DateTime(Print.PageSetup.intParse(newvalues[5], 2000), Print.PageSetup.intParse(newvalues[6], 1), Print.PageSetup.intParse(newvalues[7], 1));
                            // Only a start strictly before the finish is applied; otherwise a
                            // message is returned and the page settings stay unchanged.
                            if (tstarti < tfinishi)
                            {
                                screenControl.PageSettings.Timescale = Velvario.Print.TimescaleType.Dates;
                                screenControl.PageSettings.PrintLeftColumnOfPagesOnly = (newvalues[1]=="1"?true:false);
                                screenControl.PageSettings.TimescaleStart = tstarti;
                                screenControl.PageSettings.TimescaleFinish = tfinishi;
                                // The settings are changed before InitializeDataAfterEngine so
                                // that the page count reflects the new timescale; the cache files
                                // are cleaned only after counting.
                                Print.AbstractPrintFrames.InitializeDataAfterEngine(this, out settings);
                                result = print.NumberOfPages.ToString();
                                Print.AbstractPrintFrames.CleanMyCacheFiles(Server,false,Session.SessionID); //cleans  cache (Actions.aspx sits beside Files/)
                            }
                            else
                            {
                                result = "The dates must be consecutive.";
                            }
                        }
                        else
                        {
                            screenControl.PageSettings.Timescale = Velvario.Print.TimescaleType.All;
                            screenControl.PageSettings.PrintLeftColumnOfPagesOnly = (newvalues[1] == "1" ? true : false);
                            Print.AbstractPrintFrames.InitializeDataAfterEngine(this, out settings);
                            result = print.NumberOfPages.ToString();
                            Print.AbstractPrintFrames.CleanMyCacheFiles(Server,false, Session.SessionID);
                        }
                    }
                    catch (Exception e)
                    {
                        /*if date cannot be parsed then ... */
                        result = e.Message;
                        // On any exception, such as a missing parameter, too few fields or an
                        // invalid date, the exception message becomes the result. The saved values
                        // are restored and the data is initialised again, so the layout matches
                        // the restored settings.
                        screenControl.PageSettings.TimescaleStart = tstart;
                        screenControl.PageSettings.TimescaleFinish = tfinish;
                        screenControl.PageSettings.Timescale = timescale;
                        Print.AbstractPrintFrames.InitializeDataAfterEngine(this, out settings);
                        int pageCount = print.NumberOfPages;
                        Print.AbstractPrintFrames.CleanMyCacheFiles(Server,false, Session.SessionID);
                    }
                    // Response.End ends the request, so the client receives only the result text
                    // and any onload script.
                    Response.Write(result);
                    OnLoadJS();
                    Response.End();
                    actionProcessed = true;
                    break;

				case "":
					mError = "No action specified";
					break;


				default:
					mError = "Unknown action";
					break;
			}

            return actionProcessed;
        }

    }
}

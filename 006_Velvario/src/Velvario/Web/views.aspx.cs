/*
 * Serves the project viewer page. On a full page load it checks login and license state and opens
 * the requested project file, or a start template, into Session["MPP"]. It then builds the view
 * bar and default views and stores JavaScript fragments (timescales, unit letters, pagination
 * limits, pending actions) in fields for rendering. Static web methods later work on that same
 * session-held project: OpenFileWithPassword reloads a file and returns one script that resets
 * client state; PrepareView and PrepareLowerView load, sort and filter a view's items before the
 * client opens it; MenuAction changes sort, filter, table, collapse or columns; the Update*Menu
 * methods return menu contents. A file load sets ActiveViewDataPrev to null, so the next
 * PrepareView takes its first-time path, and PrepareLowerView leaves a cloned view in
 * Session["LowerView"] for MenuAction.
 */
using System;
using System.Configuration;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using System.IO;

using Velvario.ZENBETRO.Mpp;
using Velvario.ZENBETRO.util;
using Velvario.Web.Print;
using Table = Velvario.ZENBETRO.Mpp.Table;

namespace Velvario.Web
{
	/// <summary>
	/// The page implements IRequiresSessionState because every step reads or writes the project,
	/// license and filter state held in Session, including the static web methods, which reach it
	/// through HttpContext.Current.
	/// </summary>
	public class Views : AbstractViews, System.Web.SessionState.IRequiresSessionState
	{
		protected System.Web.UI.ScriptManager PageScriptManager;
		protected System.Web.UI.WebControls.Label lblLabelOnTop;
		/// <summary>
		/// View bar control whose Items collection ConstructViews rebuilds on every page load; the
		/// same item layout is rendered to HTML separately by RenderViewBar for the AJAX file-open
		/// path.
		/// </summary>
		protected ViewBar lstViewBar;
		protected System.Web.UI.HtmlControls.HtmlForm frmMainForm;

		/// <summary>
		/// Points at mFile.Views after a file is loaded; the dictionary is keyed by view name and
		/// also drives the per-view timescale loop.
		/// </summary>
		protected System.Collections.Generic.Dictionary<string, ViewData> HViews;
		/// <summary>
		/// Copied from mFile.WindowSplit; tells the client whether to show the split upper/lower
		/// layout.
		/// </summary>
		protected bool isWindowSplit;
		/// <summary>
		/// Set only when the session license type is Server; stays false otherwise.
		/// </summary>
		protected bool SkipWait;
		/// <summary>
		/// Keyed by view name; each value is a ViewTempData pairing the view with its page name, or
		/// the plain string "GanttChart" for Gantt views when ConstructViews(true) is used, so
		/// casts on its values must allow for that case.
		/// </summary>
		public Hashtable AllViews;
		public Hashtable AllLowerViews;
		/// <summary>
		/// The project model loaded for this request; the same object is also stored in
		/// Session["MPP"] on the start-template paths, which the static web methods read back.
		/// </summary>
		protected MPPFile mFile;
		/// <summary>
		/// Set from mFile.AllTasks.Count after loading and used to widen the task page size so the
		/// page count stays at or below 20.
		/// </summary>
		public int TasksCount;
		public int ResourcesCount;
		public string title;

		/// <summary>
		/// Typed shortcut over Context.Profile, which the page base does not expose with this type.
		/// </summary>
		protected System.Web.Profile.DefaultProfile Profile { get { return (System.Web.Profile.DefaultProfile)Context.Profile; } }
		/// <summary>
		/// Typed shortcut over Context.ApplicationInstance cast to the site's global application
		/// class.
		/// </summary>
		protected ASP.global_asax ApplicationInstance { get { return (ASP.global_asax)Context.ApplicationInstance; } }

		#region Page Methods

		/// <summary>
		/// InitializeComponent runs before base.OnInit so any designer wiring exists before the
		/// base class raises Init to child controls; it is currently empty.
		/// </summary>
		protected override void OnInit(EventArgs e)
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
        /// <summary>
        /// Runs the whole first-load pipeline: access checks, license, theme and language, file
        /// open, default views, pagination and timescale scripts. Any exception not handled by an
        /// inner catch ends in the outer catch, which either redirects or turns the error into a
        /// JavaScript-safe mError string.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {            
		    try
		    {
				// Throws if Session["Version"] is missing; the outer catch then reports it through
				// mError, so the session must be initialised before this page is requested.
				strVersion = Session["Version"].ToString();
		        mppfile = Request.QueryString["mppfile"];

				// Builds a ready-to-emit JavaScript statement; the request value is passed through
				// JavaScriptStringEncode so quotes inside it cannot end the literal. With no
				// "pass" value the result is pass = ''.
				pass = "pass = '" + ( (Request["pass"] != null) ? HttpUtility.JavaScriptStringEncode(Request["pass"]) : "") + "'";

                // In the hosting application mode a file name is required and the visitor must be
                // logged in through either the cookie or the session flag; otherwise the request
                // is sent to the hosting login page.
                if (Application["ApplicationMode"].ToString() == "HPVHOSTING")
                {
					if(Request.QueryString["mppfile"] == null)
					{
						Response.Redirect("/HPVHostingAdmin/Login.aspx", true);
					}
				    if ( Request.Cookies["HPVHostingLoggedUser"] == null && Session["HPVHostingLoggedUser"] == null)
				    {
                        // Passes the current absolute URL, URL-encoded, as RedirectURL so the
                        // login page can send the visitor back to this file.
                        Response.Redirect("/HPVHostingAdmin/Login.aspx?RedirectURL=" + Server.UrlEncode(Request.Url.AbsoluteUri), true);
				    }
				    else
				    {
				        // Replaces the login cookie with a copy that expired a month ago, which
				        // makes the browser drop it; from here on the logged-in flag lives only in
				        // Session.
				        HttpCookie cookie = new HttpCookie("HPVHostingLoggedUser", "true");
				        cookie.Expires = System.DateTime.Now.AddMonths(-1);
				        Response.Cookies.Add(cookie);
				        Session["HPVHostingLoggedUser"] = true;
				    }
                }

		    	// The unboxing cast throws if Session["LicenseType"] is missing; the outer catch
		    	// then handles it.
		    	LicenseManagement.LicenseTypes lt = (LicenseManagement.LicenseTypes) Session["LicenseType"];

			    // The session is registered before the license checks so that
			    // LicenseManagement.UsersExcedeed counts it; on failure it is removed again before
			    // redirecting.
			    Global.Users.AddUser(Session.SessionID);

				if (lt == LicenseManagement.LicenseTypes.Server)
				    SkipWait = true;

		        LicenseManagement.LicenseError lErr = (LicenseManagement.LicenseError)Session["LicenseError"];
		        // A previous sessions-exceeded error is cleared to OK here so the user count is
		        // checked again on this request rather than blocking forever.
		        if(lErr == LicenseManagement.LicenseError.LICENSE_SESSIONS_EXCEDEED)
		        {
                    Session["LicenseError"] = LicenseManagement.LicenseError.LICENSE_OK;
		            lErr = (LicenseManagement.LicenseError)Session["LicenseError"];
		        }

                // Only an OK license is tested against the user limit; if the limit is passed, the
                // error is stored in Session so License.aspx can show it.
                if (lErr == LicenseManagement.LicenseError.LICENSE_OK && LicenseManagement.UsersExcedeed())
                {
                    Session["LicenseError"] = LicenseManagement.LicenseError.LICENSE_SESSIONS_EXCEDEED;
                    lErr = (LicenseManagement.LicenseError)Session["LicenseError"];
                }

                // Any license error left at this point unregisters the session and leaves the
                // page; Redirect with true ends the response, and the return covers the case where
                // it does not.
                if(lErr != LicenseManagement.LicenseError.LICENSE_OK)
                {
                    Global.Users.RemoveUser(Session.SessionID);
                    Response.Redirect("License.aspx", true);
                    return;
                }

                // The theme is reloaded only when the query string names a non-empty theme that
                // differs from Session["sXPTheme"], so repeated loads with the same theme skip the
                // work.
                if (Request.QueryString["Theme"] != "" && Request.QueryString["Theme"] != null  && Request.QueryString["Theme"] != Session["sXPTheme"].ToString())
                {
                    Utils.LoadTheme(Session, Server, Response, Request.QueryString["Theme"]);
                }
                

                // DefaultLanguage is resolved first, then LoadLanguage fills lang and may adjust
                // DefaultLanguage through ref; SetLanguage then applies the final value, so the
                // three calls must stay in this order.
                DefaultLanguage = Utils.GetDefaultLanguage(this);

		        Utils.LoadLanguage(ref lang, this, ref DefaultLanguage );
                Utils.SetLanguage(this, DefaultLanguage);

				// When client locales are not used, the session LCID is forced to the application
				// culture of the loaded language so dates and numbers are formatted the same for
				// every visitor.
				if (!((bool)Application["UseClientLocale"]))
					Session.LCID = lang.ApplicationCulture.LCID;

				lang.CurrentCulture = System.Globalization.CultureInfo.CurrentCulture;
		        // The start template file name depends on the language; for ShortLanguage "En" it
		        // is "startEn.dat" under the Views folder.
		        string startFile = "start" + lang.ShortLanguage + ".dat";

				try
				{
					// Static paths on MPPFile are set on every load, before any file is opened,
					// because opening and settings lookup rely on them.
					MPPFile.AppPath = Server.MapPath(".");
					MPPFile.SettingsPath = MPPFile.AppPath;

					// With no file requested, a start template is opened as an empty project: its
					// summary task is removed, date display options come from the language, views
					// the page cannot render are removed, and the result goes into Session["MPP"]
					// for the web methods.
					if (mppfile == null)
					{
						mFile = Utils.StartProject( Server.MapPath(".") + @"\Views\" + startFile, lang );
						mFile.RemoveProjectSummary();
						mFile.OptionsViewDate = new OptionsViewDate(lang);
                        Utils.RemoveUnknownViews( mFile.Views );
						Session["MPP"] = mFile;
						mppfile = "";
						title = "HPV Web/Server 2010";
					}
					else
					{
					    // Session["FID"] is set before OpenMppFile, which receives the page and
					    // returns the resolved file name through its out parameter into mppfile.
					    Session["FID"] = Utils.GetFID(Request["mppfile"]);
						mFile = Utils.OpenMppFile(this, ref mError, true, false, out mppfile);
						Utils.HTTPLocator(this, mFile);
						// The project tab text becomes the title; an empty tab gives the fixed
						// viewer title instead.
						strProjectName = (mFile.ProjectHeader.ProjectTab != "")?(mFile.ProjectHeader.ProjectTab):("");
						title = (strProjectName != "")?(strProjectName):("Velvario Project Viewer");
						// Single quotes are backslash-escaped before URL encoding, so the value
						// can sit inside a quoted script string after decoding.
						strEscapedFileName = HttpUtility.UrlEncode(mppfile.Replace("'","\\'"));
						// The label shows this request's full URL, and Session["ShowLinkOnTop"]
						// decides whether it is visible.
						lblLabelOnTop.Text = this.Page.Request.Url.AbsoluteUri.ToString();
						lblLabelOnTop.Visible = Convert.ToBoolean( Session["ShowLinkOnTop"] );

						// fix external tasks here
						if(Session["AbsolutePath"] == null)
						{
							// When no absolute-path setting is in Session, each external task's
							// project path is resolved against the Files\Mpp folder under the
							// application root before differences with those external projects are
							// computed.
							foreach(Task newtask in mFile.AllTasks)
							{
								if ((bool)newtask.ExternalTask)
								{
									newtask.ExternalProjectPath = Utils.ProcessFileName( newtask.ExternalProjectPath, Server.MapPath(".") + "\\Files\\Mpp\\");
								}
							}
						}
						// end of fix

						mFile.ComputeExternalDifferences();

                        // Subprojects are opened last, after external paths and differences are in
                        // place.
                        Utils.OpenMPPSubprojects(this);
					}
				}
				catch (MPPPasswordException ex)
				{
					// A password-protected file is not opened; its name and the exception are kept
					// in Session and OpenMPPPassword() is queued through jsResourcePool so the
					// client asks for the password, while the page carries on with the start
					// template so it can still render.
					Session["txtMPPFileuf"] = mppfile;
					Session["viewstodefaultshowpassword"] = ex;
					jsResourcePool = "OpenMPPPassword()";

					mFile = Utils.StartProject( Server.MapPath(".") + @"\Views\" + startFile, lang );
					mFile.RemoveProjectSummary();
					mFile.OptionsViewDate = new OptionsViewDate(lang);
                    Utils.RemoveUnknownViews( mFile.Views );
					Session["MPP"] = mFile;
					mppfile = "";
					title = "HPV Web/Server 2010";

				}
				catch (SubprojectNotFoundException sbEx)
				{
					// Only the first missing subproject is reported; its local path is shown with
					// forward slashes.
					System.Collections.IEnumerator myEnumerator = sbEx.Projects.Values.GetEnumerator();
					myEnumerator.MoveNext();
					mError = "Subproject file not found: " + ((SubprojectInfo)myEnumerator.Current).SubProjectLocalPath.Replace("\\", "/");
					// Leaves Page_Load with mError set and the remaining setup skipped, so default
					// views, pagination and timescales keep their field defaults for this render.
					return;

				}
				catch (Exception ex)
				{
					// License problems found while opening go to Default.aspx; any other open
					// error reloads this page with fileerror=true and the failing URL.
					if(ex.Message.IndexOf("ProblemWithLicense") != -1)
					{
						Response.Redirect("Default.aspx");

					}
					else
					{
                        Response.Redirect("Views.aspx?fileerror=true&url=" + this.Page.Request.Url.ToString());
                    }
					
				}

                // Clearing the previous active view makes the next PrepareView call take its
                // first-time branch, which builds item lists from scratch and applies the default
                // filter and visible items.
                mFile.ActiveViewDataPrev = null;

			    string tmpFilterName;
                // A non-empty FilterResourceName from the query string is copied onto the file; an
                // empty or missing one leaves the file's own value.
                if ( (tmpFilterName = Request.QueryString["FilterResourceName"]) != null && tmpFilterName != string.Empty )
					mFile.FilterResourceName = tmpFilterName;

		        TasksCount = mFile.AllTasks.Count;
		        ResourcesCount = mFile.AllResources.Count;

				HViews = mFile.Views;
				// Rebuilds AllViews and the view bar from HViews; it must run before the
				// default-view checks below, which look names up in AllViews.
				ConstructViews();

				// A default view name that is empty or not present in AllViews falls back to the
				// localized Gantt Chart name; the lower pane falls back to the localized Task Form
				// name in the same way.
				if( string.IsNullOrEmpty(mFile.DefaultViewName) || AllViews[mFile.DefaultViewName] == null )
				{
					mFile.DefaultViewName = lang.ValueForKey("kView_Gantt_Chart");
				}
				if( string.IsNullOrEmpty(mFile.DefaultViewBottomName) || AllViews[mFile.DefaultViewBottomName] == null )
				{
					mFile.DefaultViewBottomName = lang.ValueForKey("kView_Task_Form");
				}

                // The fallback names are checked again because the localized names may themselves
                // be absent from the file's views, in which case the default page fields keep
                // their empty values.
                if (AllViews[mFile.DefaultViewName] != null)
                {
                    defaultViewPage = ((ViewTempData)AllViews[mFile.DefaultViewName]).TempPage;
                    defaultViewName = mFile.DefaultViewName;
                    defaultView = defaultViewPage;
                }
                if (AllViews[mFile.DefaultViewBottomName] != null)
                {
                    defaultLowerViewPage = ((ViewTempData)AllViews[mFile.DefaultViewBottomName]).TempPage;
                    defaultLowerViewName = mFile.DefaultViewBottomName;
                    defaultLowerView = defaultLowerViewPage;
                }

				isWindowSplit = mFile.WindowSplit;

				// The unboxing cast throws if the session pagination flag is missing. With
				// pagination on, the task page size grows one step at a time until the page count
				// is at most 20; for example 5000 tasks at size 150 give 34 pages, and the loop
				// stops at size 250, giving exactly 20 pages.
				if ( ((bool)Session["Pagination_Enabled"]) == true)
				{
					PaginationTasksLimit = (int)Session["Pagination_TasksPageSize"];

					while (Math.Ceiling(TasksCount / ((double)PaginationTasksLimit)) > 20)
                    {
						PaginationTasksLimit++;
                    }

					PaginationResourcesLimit = (int)Session["Pagination_ResourcesPageSize"];
				}
				else
				{
					// Pagination off is expressed as page sizes of 10000, so projects up to that
					// size fit on one page.
					PaginationTasksLimit = 10000;
					PaginationResourcesLimit = 10000;
				}

                // Each view's timescale is normalised, checked against the width limit and emitted
                // as one AddTimescale call per view, one per line. The view's own Timescale object
                // is changed in place, so the adjusted tiers persist in the session model.
                foreach(string nomevista in mFile.Views.Keys)
                {
					Velvario.ZENBETRO.Mpp.ViewData viewitem = mFile.Views[nomevista];
					Velvario.ZENBETRO.Mpp.Timescale viewitemtimescale = viewitem.Timescale;

                    if(viewitemtimescale == null )
                    {
		                viewitemtimescale = new Velvario.ZENBETRO.Mpp.Timescale();
                        viewitemtimescale.Size = 100;

				        viewitemtimescale.TopTier.Units = Velvario.ZENBETRO.Mpp.UnitsTypes.Months;
				        viewitemtimescale.TopTier.Count = 1;
				        viewitemtimescale.MiddleTier.Units = Velvario.ZENBETRO.Mpp.UnitsTypes.Weeks;
				        viewitemtimescale.MiddleTier.Count = 1;
				        viewitemtimescale.BottomTier.Units = Velvario.ZENBETRO.Mpp.UnitsTypes.Days;
				        viewitemtimescale.BottomTier.Count = 1;

                        jsTimescales.Append("/" );
                        jsTimescales.Append("* timescale null for ");
                        jsTimescales.Append(HttpUtility.JavaScriptStringEncode(nomevista).Replace("*/", "* /"));
                        jsTimescales.Append(" *");
                        jsTimescales.Append("/ ");
                    }

					// Tier units are coarsened to set floors: minutes in the bottom tier become
					// hours, minutes or hours in the middle tier become days, and minutes, hours
					// or days in the top tier become weeks, each with a count of 1.
					if (viewitemtimescale.BottomTier.Units == UnitsTypes.Minutes)
					{
						viewitemtimescale.BottomTier.Units = UnitsTypes.Hours;
						viewitemtimescale.BottomTier.Count = 1;
					}

					if (viewitemtimescale.MiddleTier.Units == UnitsTypes.Minutes || viewitemtimescale.MiddleTier.Units == UnitsTypes.Hours)
					{
						viewitemtimescale.MiddleTier.Units = UnitsTypes.Days;
						viewitemtimescale.MiddleTier.Count = 1;
					}

					if (viewitemtimescale.TopTier.Units == UnitsTypes.Minutes || viewitemtimescale.TopTier.Units == UnitsTypes.Hours || viewitemtimescale.TopTier.Units == UnitsTypes.Days)
					{
						viewitemtimescale.TopTier.Units = UnitsTypes.Weeks;
						viewitemtimescale.TopTier.Count = 1;
					}

					// When the top tier is shown and the middle tier's unit value is greater than
					// the top tier's, the middle unit is replaced by the top unit's value, but
					// never less than 2; the bottom tier is adjusted against the middle tier in
					// the same way with a floor of 1.
					if(viewitemtimescale.ShowTopTier && viewitemtimescale.MiddleTier.Units > viewitemtimescale.TopTier.Units)
						viewitemtimescale.MiddleTier.Units = (Velvario.ZENBETRO.Mpp.UnitsTypes)Math.Max(2, (int)viewitemtimescale.TopTier.Units);
					
					if(viewitemtimescale.ShowBottomTier && viewitemtimescale.BottomTier.Units > viewitemtimescale.MiddleTier.Units)
						viewitemtimescale.BottomTier.Units = (Velvario.ZENBETRO.Mpp.UnitsTypes)Math.Max(1, (int)viewitemtimescale.MiddleTier.Units);

					try
					{
                        //Amostra End - Start em dias, e depois converte para pixel no bottomtier selecionado
						TimeSpan t = mFile.ProjectHeader.FinishDate - mFile.ProjectHeader.StartDate;
						// The project span in days is the basis of the width check; a finish equal
						// to the start gives 0 days and 0 pixels, so the adjustment below is
						// skipped.
						double totalDays = t.TotalDays;

						double pixelsPerDay = Utils.PixelsPerDay(viewitemtimescale.BottomTier.Units, viewitemtimescale.BottomTier.Count, viewitemtimescale.Size);
						double pixels = pixelsPerDay * totalDays;

                        //Se o tamanho dos pixels calculado for maior que 32768 pixels, fica consistente, mensalidade por exemplo em 5 anos terá mais de 32768 pixels                      
						if (pixels > 32760)
						{
							int selectedIndex = 0;
							for (int index = Utils.UnitsTypesChars.Length-1; index >= 0; index--)
							{
					            if ( Utils.PixelsPerDay(Utils.UnitsTypesFromChar(Utils.UnitsTypesChars[index]), viewitemtimescale.BottomTier.Count, viewitemtimescale.Size) * totalDays < 32760)
								{
                                    //selectedIndex se torna o menor que cabe no intervalo da view para melhor visualização
									selectedIndex = index;
                                    break;
								}
							}

                            //Ajusta os valores dos Tiers com os novos encontrados
                            viewitemtimescale.BottomTier.Units = Utils.UnitsTypesFromChar(Utils.UnitsTypesChars[Math.Max(0, selectedIndex)]);
                            // The middle and top tiers take the entries one and two positions
                            // before the chosen bottom entry, clamped at index 0; for a chosen
                            // index of 1 the bottom uses entry 1 and both the middle and top use
                            // entry 0.
                            viewitemtimescale.MiddleTier.Units = Utils.UnitsTypesFromChar(Utils.UnitsTypesChars[Math.Max(0, selectedIndex - 1)]);
                            viewitemtimescale.TopTier.Units = Utils.UnitsTypesFromChar(Utils.UnitsTypesChars[Math.Max(0, selectedIndex - 2)]);

                            jsTimescales.Append("/");
                            jsTimescales.Append("* The view was wider than 32768 pixels:*");
                            jsTimescales.Append("/");
						}
					}
					catch(Exception ex)
					{
						// Any failure in the width check is rethrown with a prefix naming this
						// step; it reaches the outer catch and becomes part of mError.
						throw new Exception("Check if the view would be too wide and fix it: " + ex.Message);
					}

					try
					{
                        jsTimescales.Append("AddTimescale( '");
                        // The view name is passed through Utils.EscapeSQL before being placed
                        // inside the single-quoted script argument.
                        jsTimescales.Append(Utils.EscapeSQL(nomevista));
                        jsTimescales.Append("', ");
                        jsTimescales.Append(viewitemtimescale.Size);
                        jsTimescales.Append(", '");
                        // Each tier's unit is sent as a letter from UnitsTypesChars at index 8
                        // minus the unit's enum value, clamped to the array bounds; an enum value
                        // of 3 gives index 5, and a value above 8 gives index 0.
                        jsTimescales.Append(Utils.UnitsTypesChars[Math.Min(Utils.UnitsTypesChars.Length - 1, Math.Max(0, 8 - (int)viewitemtimescale.TopTier.Units))]);
                        jsTimescales.Append("', ");
                        jsTimescales.Append(viewitemtimescale.TopTier.Count);
                        jsTimescales.Append(", '");
                        jsTimescales.Append(Utils.UnitsTypesChars[Math.Min(Utils.UnitsTypesChars.Length - 1, Math.Max(0, 8 - (int)viewitemtimescale.MiddleTier.Units))]);
                        jsTimescales.Append("', ");
                        jsTimescales.Append(viewitemtimescale.MiddleTier.Count);
                        jsTimescales.Append(", '");
                        jsTimescales.Append(Utils.UnitsTypesChars[Math.Min(Utils.UnitsTypesChars.Length - 1, Math.Max(0, 8 - (int)viewitemtimescale.BottomTier.Units))]);
                        jsTimescales.Append("', ");
                        jsTimescales.Append(viewitemtimescale.BottomTier.Count);
                        jsTimescales.Append(", ");
                        jsTimescales.Append(viewitemtimescale.Show);
                        jsTimescales.Append(" );");
					}
					catch(Exception ex)
					{
						throw new Exception("AddTimescale: " + ex.Message);
					}

					jsTimescales.Append("\r\n");
				}

				// Builds a JavaScript array literal of the unit letters in table order; with two
				// letters X and Y the result is "UnitsTypesChars = [ 'X', 'Y'] ". The client
				// indexes it the same way as the letters sent in AddTimescale.
				jsUnitsTypesChars = "UnitsTypesChars = [ ";
				for(int i=0; i<Utils.UnitsTypesChars.Length; i++)
				{
					if (i > 0)
						jsUnitsTypesChars += ", ";
					jsUnitsTypesChars += "'" + Utils.UnitsTypesChars[i] + "'";
				}
				jsUnitsTypesChars += "] ";

				// OpenResourcePool() is queued only when the file uses a resource pool that is not
				// loaded yet and Session["OpenResourcePool"] is present and true. It overwrites
				// any password script set earlier in jsResourcePool.
				if (mFile.HasResourcePool && !mFile.ResourcePool.IsResourcePoolLoaded && Session["OpenResourcePool"] != null && ((bool)Session["OpenResourcePool"]) == true)
					jsResourcePool = "OpenResourcePool();";

			    // Trial sessions get a two-part HTML message: %1 is replaced with
			    // LicenseManagement.Number and %2 with the literal 30, then double quotes in the
			    // second part become single quotes.
			    if (lt == LicenseManagement.LicenseTypes.Trial)
			    {
                    jsTrialMessage += Utils.LangValue(lang, "kFRMHeader_TrialViewsRemaining", 2, true).Replace("%1", LicenseManagement.Number.ToString()).Replace("%2", 30.ToString());
                    jsTrialMessage += "<BR />";
                    jsTrialMessage += Utils.LangValue(lang, "kFRMHeader_LicenseError_Trial_2", 2, true).Replace("\"", "'");
			    }


			    // The external-links form is queued only when the project header asks for it and
			    // there are visible differences with external projects.
			    if (mFile.ProjectHeader.ShowExternaLinkForm && mFile.HasVisibleDifferences())
			    {
			        jsExternalLinks = "ExternalLinks();";
			    }
				
		    }
		    catch (MPPPasswordException ex)
		    {
				// A password exception that escapes the inner handling sends the user to
				// Default.aspx, which uses the stored file name and exception to ask for the
				// password.
				Session["txtMPPFileuf"] = mppfile;
				Session["viewstodefaultshowpassword"] = ex;
			    Response.Redirect("Default.aspx?uploadedaskpassword=true");

		    }
		    catch (Exception ex)
		    {
                            // A license problem during any step redirects with
                            // licenseexceeded=true; the return stops further handling if the
                            // redirect does not end the response.
                            if (ex.Message.IndexOf("ProblemWithLicense") != -1)
                            {
                                Response.Redirect("Default.aspx?licenseexceeded=true");
                                return;
                            }
			    // The handler's message is placed before any earlier mError text, then made safe
			    // for a single-quoted script string: <BR> becomes ". ", quotes are
			    // backslash-escaped, and newlines and carriage returns become ";" and "|" so the
			    // value stays on one line.
			    mError = Utils.ErrorHandler("Views", "Page_Load", ex ) + mError;
                
				mError = mError.Replace("<BR>", ". ").Replace("'", @"\'").Replace("\n", @";").Replace("\r", @"|"); 
            }

        }


        #region Usefull Page Methods

        /// <summary>
        /// Reads the app setting "Show"+Item; only the value "no", in any case, returns an inline
        /// style that moves the element 1000px above the page. A missing setting or any other value
        /// returns an empty string, which leaves the element visible.
        /// </summary>
        protected string ShowItem(string Item)
        {
            string retVal = "";
            string config = ConfigurationSettings.AppSettings["Show" + Item];
            if (config != null && config.ToLower() == "no")
            {
                retVal = "style='position:absolute;top:-1000'";
            }

            return retVal;
        }

        /// <summary>
        /// Opposite default from ShowItem: true only when the setting "Show"+Item is "yes" in any
        /// case, and false when it is missing or has any other value.
        /// </summary>
        protected bool ShowItemBool(string Item)
        {
            bool retVal = false;
            string config = ConfigurationSettings.AppSettings["Show" + Item];
            retVal = (config != null && config.ToLower() == "yes");

            return retVal;
        }

        public void ConstructViews()
        {
            ConstructViews(false);
        }

        /// <summary>
        /// Rebuilds AllViews and the view bar from mFile.Views. Task views listed in the menu come
        /// first, then all other menu views, each group sorted by name, and a "More Views" item is
        /// always added last. With JustGantt set, Gantt views are stored as the string "GanttChart"
        /// rather than ViewTempData.
        /// </summary>
        public void ConstructViews(bool JustGantt)
        {
            // Old entries are disposed first so repeated calls do not keep earlier view objects;
            // with no file loaded the method stops after that.
            DestroyViews();

            if (mFile == null)
                return;

            // Hashtable.Add throws on a duplicate key, so two views with the same Name make this
            // method fail.
            AllViews = new Hashtable();
            AllLowerViews = new Hashtable();

            // The bar's collection is replaced rather than cleared, so items from an earlier call
            // are dropped.
            lstViewBar.Items = new ViewBarItemsCollection();

            System.Collections.ArrayList taskViewNames = new System.Collections.ArrayList();
            System.Collections.ArrayList resourceViewNames = new System.Collections.ArrayList();

            foreach (ViewData vi in mFile.Views.Values)
            {
                if (JustGantt && vi.ScreenType == ScreenTypes.GANTT_CHART)
                {
                    AllViews.Add(vi.Name, "GanttChart");
                }
                else
                {
                    AllViews.Add(vi.Name, new ViewTempData(vi, NameOfScreenType_get(vi.ScreenType)));
                }

                if (vi.ShowInMenu)
                {
                    // Any view whose item type is not Task, such as a resource view, falls into
                    // the second group.
                    if (vi.ItemsType == ClassType.Task)
                    {
                        taskViewNames.Add(vi.Name);
                    }
                    else
                    {
                        resourceViewNames.Add(vi.Name);
                    }
                }
            }
            taskViewNames.Sort();
            resourceViewNames.Sort();

            ViewBarItem viewbaritem;

            foreach (string vin in taskViewNames)
            {
                // The menu item is built from the ViewTempData of the same name, using the screen
                // type as its kind, the name as both title and text, and the page name as its
                // target.
                viewbaritem = new ViewBarItem(((ViewTempData)AllViews[vin]).TempView.ScreenType, vin, vin, ((ViewTempData)AllViews[vin]).TempPage);
                lstViewBar.Items.Add(viewbaritem);
            }

            foreach (string vin in resourceViewNames)
            {
                viewbaritem = new ViewBarItem(((ViewTempData)AllViews[vin]).TempView.ScreenType, vin, vin, ((ViewTempData)AllViews[vin]).TempPage);
                lstViewBar.Items.Add(viewbaritem);
            }

            taskViewNames.Clear();
            resourceViewNames.Clear();

            // The localized "More Views" title gets a trailing "..." for display; the item targets
            // "MoreViews" and uses the extra arguments true, 400, 300 and an empty string.
            viewbaritem = new ViewBarItem(ScreenTypes.NONE, Utils.LangValue(lang, "kView_MoreViews", 1, false) + "...", Utils.LangValue(lang, "kView_MoreViews", 1, false), "MoreViews", true, 400, 300, "");
            lstViewBar.Items.Add(viewbaritem);
        }

        /// <summary>
        /// Maps a view's screen type to the client page name used in scripts and menus; Gantt
        /// charts map to "TrackingGantt". Any other screen type throws, so every view passed to
        /// ConstructViews or to the web methods must have one of the listed types.
        /// </summary>
        public static string NameOfScreenType_get(ScreenTypes st)
        {
            switch (st)
            {
                case ScreenTypes.CALENDAR:
                    return "CalendarView";
                case ScreenTypes.GANTT_CHART:
                    return "TrackingGantt";
                case ScreenTypes.NETWORK_DIAGRAM:
                    return "NetworkDiagramView";
                case ScreenTypes.RESOURCE_GRAPH:
                    return "ResourceGraphView";
                case ScreenTypes.RESOURCE_SHEET:
                    return "ResourceSheetView";
                case ScreenTypes.RESOURCE_USAGE:
                    return "ResourceUsageView";
                case ScreenTypes.TASK_SHEET:
                    return "TasksView";
                case ScreenTypes.TASK_USAGE:
                    return "TaskUsageView";
                case ScreenTypes.TASK_NAME_FORM:
                    return "TaskNameFormView";
                case ScreenTypes.TASK_FORM:
                    return "TaskFormView";
                case ScreenTypes.TASK_DETAILS_FORM:
                    return "TaskDetailsFormView";
                case ScreenTypes.RESOURCE_NAME_FORM:
                    return "ResourceNameFormView";
                case ScreenTypes.RESOURCE_FORM:
                    return "ResourceFormView";
                default:
                    throw new Exception("Not handled type: " + st.ToString());
            }
        }

        /// <summary>
        /// Disposes each stored value that is IDisposable or a Control, then empties AllViews and
        /// forces a garbage collection. AllLowerViews is not touched here.
        /// </summary>
        public void DestroyViews()
        {
            if (AllViews != null)
            {
                foreach (object view in AllViews.Values)
                {
                    if (view is IDisposable)
                    {
                        ((IDisposable)view).Dispose();
                    }
                    if (view is Control)
                    {
                        ((Control)view).Dispose();
                    }
                }
                AllViews.Clear();
            }
            GC.Collect();
        }

        /// <summary>
        /// Renders the view bar user control to an HTML string outside the current page by
        /// executing a fresh Page through Server.Execute, so it can be sent back in an AJAX
        /// response.
        /// </summary>
        public static string RenderViewBar(ViewBarItemsCollection items)
        {
            string controlPath = "~/Utils/ViewBar.ascx";
            Page page = new Page();
            AbstractViewBar viewBar = (AbstractViewBar)page.LoadControl(controlPath);
            page.Controls.Add(viewBar);
            viewBar.Items = items;

            StringWriter writer = new StringWriter();
            HttpContext.Current.Server.Execute(page, writer, false);

            string html = writer.ToString();
            // The first script block in the output is cut from "<script" through the end of
            // "</script>", whose 9 characters are why 9 is added. The rendered HTML must contain a
            // script block, because IndexOf returns -1 otherwise.
            int scriptStart = html.IndexOf("<script");
            int scriptEnd = html.IndexOf("</script>");
            return html.Remove(scriptStart, scriptEnd - scriptStart + 9);
        }

        #endregion

		/// <summary>
		/// The three upper-view fields end up with the same page name, while defaultViewName holds
		/// the view's display name; the lower-view fields follow the same pattern.
		/// </summary>
		protected string defaultView = "";
		protected string defaultViewPage = "";
		protected string defaultViewName = "";
		protected string defaultLowerView = "";
		protected string defaultLowerViewPage = "";
		protected string defaultLowerViewName = "";
		public string DateFormat = "'d'";
		/// <summary>
		/// Holds a complete JavaScript statement, not just the password; Page_Load replaces it with
		/// the encoded request value.
		/// </summary>
		public string pass = "pass = ''";
		public string jsUnitsTypesChars = "";
		public string jsSetDefaultFilter = "";
		public string jsSetDefaultColumns = "//";
		protected string jsResourcePool = "";
		protected string jsExternalLinks = "";
		protected string jsTrialMessage = "";
		/// <summary>
		/// Collects the AddTimescale calls and any width or missing-timescale comments, one view
		/// per line.
		/// </summary>
		public StringBuilder jsTimescales = new StringBuilder("");

        public string DefaultLanguage = "En";

        public Lang lang = new Lang();

		protected string mError = "";
		protected string strProjectName = "";
		protected string mppfile = "";
        
		protected string strVersion = "";
		protected string strEscapedFileName = "";

		/// <summary>
		/// Defaults are replaced in Page_Load either by the session page sizes or by 10000 when
		/// pagination is off.
		/// </summary>
		public int PaginationTasksLimit = 150;
		public int PaginationResourcesLimit = 150;

		#region Private Classes

		/// <summary>
		/// Opens a file without a password by delegating to OpenFileWithPassword with a null
		/// password.
		/// </summary>
		[ System.Web.Services.WebMethod ]
		public static AJAXPackets.OpenFilePacket OpenFile(string mppfile)
		{
			return OpenFileWithPassword( mppfile, null );
		}

		/// <summary>
		/// Re-runs the page's file-loading pipeline from an AJAX call and returns one script that
		/// resets the client: file and password variables, counts, default views, title, view
		/// index, pagination, timescales, menus and view bar. Failures return Accept=false with
		/// ErrorMessage holding a ready-to-run alert script when one was built.
		/// </summary>
		[ System.Web.Services.WebMethod ]
		public static AJAXPackets.OpenFilePacket OpenFileWithPassword(string mppfile, string pass)
		{
			AJAXPackets.OpenFilePacket retVal = new AJAXPackets.OpenFilePacket();

			string mError = "";

		    System.Collections.Generic.Dictionary<string, ViewData> HViews = null;
            StringBuilder sb = new StringBuilder();
			StringBuilder jsTimescales = new StringBuilder();
			StringBuilder jsUnitsTypesChars = new StringBuilder();
			StringBuilder jsViewBarItemColl = new StringBuilder();
			StringBuilder jsCM_MoreViews = new StringBuilder();

			string jsResourcePool = "";
            string jsExternalLinks = "";

			string defaultView = "";
			string defaultViewPage = "";
			string defaultViewName = "";
			string defaultLowerView = "";
			string defaultLowerViewPage = "";
			string defaultLowerViewName = "";

			int PaginationTasksLimit = 150;
			int PaginationResourcesLimit = 150;

			bool isWindowSplit = false;

			MPPFile mFile;

			try
			{
				System.Web.SessionState.HttpSessionState Session = System.Web.HttpContext.Current.Session;
				System.Web.HttpServerUtility Server = System.Web.HttpContext.Current.Server;
        
				// Requires a Lang already stored in Session["lang"]; without it the cast or the
				// next line throws and the outer catch returns Accept=false with an empty message.
				Lang lang = (Lang)Session["lang"];
		        string startFile = "start" + lang.ShortLanguage + ".dat";

				try
				{
					MPPFile.AppPath = Server.MapPath(".");
					MPPFile.SettingsPath = MPPFile.AppPath;

					// Unlike Page_Load, an empty string also counts as no file, and the start
					// template's dates are set to today at the file's default start time with the
					// finish equal to the start. The span is then 0 days, so the width check below
					// never changes the tiers for the template.
					if (mppfile == null || mppfile == "")
					{
						mFile = Utils.StartProject( Server.MapPath(".") + @"\Views\" + startFile, lang );
						mFile.RemoveProjectSummary();
						mFile.OptionsViewDate = new OptionsViewDate(lang);
                        Utils.RemoveUnknownViews( mFile.Views );

                        DateTime startInstance = mFile.DateTimeSettings.DefaultStartTimeAsDate;
                        DateTime startDate = DateTime.Now;
                        mFile.ProjectHeader.StartDate = new DateTime(startDate.Year, startDate.Month, startDate.Day, startInstance.Hour, startInstance.Minute, startInstance.Second);
                        mFile.ProjectHeader.FinishDate = mFile.ProjectHeader.StartDate;

						Session["MPP"] = mFile;
						mppfile = "";
					}
					else
					{
					    Session["FID"] = Utils.GetFID(mppfile);
                        // This overload takes the password and returns the resolved file name
                        // through the ref parameter, which is later sent to the client as mppf.
                        mFile = Utils.OpenMppFile(System.Web.HttpContext.Current, ref mppfile, pass, ref mError);
						Utils.HTTPLocator(Session, Server, mppfile, mFile);

						// fix external tasks here
						if(Session["AbsolutePath"] == null)
						{
							foreach(Task newtask in mFile.AllTasks)
							{
								if ((bool)newtask.ExternalTask)
								{
									newtask.ExternalProjectPath = Utils.ProcessFileName( newtask.ExternalProjectPath, Server.MapPath(".") + "\\Files\\Mpp\\");
								}
							}
						}
						// end of fix

						mFile.ComputeExternalDifferences();

                        Utils.OpenMPPSubprojects(Session, Server);
					}
				}
				catch (MPPPasswordException ex)
				{
					Session["txtMPPFileuf"] = mppfile;
					Session["viewstodefaultshowpassword"] = ex;
					// As in Page_Load, a password exception falls back to the start template and
					// queues OpenMPPPassword() through jsResourcePool, but this path leaves
					// Session["MPP"] as the template.
					jsResourcePool = "OpenMPPPassword();";

					mFile = Utils.StartProject( Server.MapPath(".") + @"\Views\" + startFile, lang );
					mFile.RemoveProjectSummary();
					mFile.OptionsViewDate = new OptionsViewDate(lang);
                    Utils.RemoveUnknownViews( mFile.Views );
					Session["MPP"] = mFile;
					mppfile = "";
				}
				catch (SubprojectNotFoundException sbEx)
				{
					System.Collections.IEnumerator myEnumerator = sbEx.Projects.Values.GetEnumerator();
					myEnumerator.MoveNext();
					mError = "Subproject file not found: " + ((SubprojectInfo)myEnumerator.Current).SubProjectLocalPath.Replace("\\", "/");
					// The message is wrapped as a JavaScript alert with quotes and newlines
					// escaped, and rethrown. The outer catch copies mError into ErrorMessage, so
					// the client receives runnable script.
					mError = "alert('" + mError.Replace("'", @"\'").Replace("\n", @"\n") + "');";
					throw new Exception(mError);
				}
				catch( Exception )
				{
					// Any other open failure becomes a localized invalid-file alert that also
					// shows window.location. It is thrown from this catch, so the sibling catches
					// do not see it and it goes straight to the outer catch.
					mError = lang.ValueForKey("kException_InvalidFile");
					mError += "\n\n";
					mError = "alert('" + mError.Replace("'", @"\'").Replace("\n", @"\n") + "' + window.location);"; 
					throw new Exception(mError);
				}

                // A null previous view makes the client's next PrepareView take its first-time
                // branch for the newly opened file.
                mFile.ActiveViewDataPrev = null;

			    HViews = mFile.Views;

                {
                    // A local AllViews and item list mirror ConstructViews, because a static
                    // method has no page controls to fill.
                    Hashtable AllViews = new Hashtable();

                    ViewBarItemsCollection items = new ViewBarItemsCollection();

                    System.Collections.ArrayList alVIs = new System.Collections.ArrayList();
                    System.Collections.ArrayList alMVI = new System.Collections.ArrayList();

                    foreach( ViewData vi in mFile.Views.Values )
                    {
                        AllViews.Add( vi.Name, new ViewTempData( vi, Views.NameOfScreenType_get( vi.ScreenType ) ) );
                        if (vi.ShowInMenu)
                        {
                            if (vi.ItemsType == ClassType.Task)
                            {
                                alVIs.Add(vi.Name);
                            }
                            else
                            {
                                alMVI.Add(vi.Name);
                            }
                        }
                    }
                    alVIs.Sort();
                    alMVI.Sort();

                    ViewBarItem viewbaritem;

                	foreach (string vin in alVIs)
                	{
                		viewbaritem = new ViewBarItem (((ViewTempData)AllViews[vin]).TempView.ScreenType, vin, vin, ( (ViewTempData)AllViews[vin]).TempPage );
                        items.Add(viewbaritem);
                	}

                	foreach (string vin in alMVI)
                	{
                        viewbaritem = new ViewBarItem( ((ViewTempData)AllViews[vin]).TempView.ScreenType, vin, vin, ( (ViewTempData)AllViews[vin]).TempPage );
                        items.Add(viewbaritem);
                	}

                    // Builds the client menu array for animMenu[menuView]: a localized header,
                    // task views, a separator, the remaining views, a separator, More Views, a
                    // Table entry, Reports, a separator and Zoom. Each view entry calls SwitchView
                    // with its page name, mppf and the URL-encoded, escaped view name.
                    jsCM_MoreViews.Append("animMenu[menuView] = [null,'");
                	jsCM_MoreViews.Append(lang.HPVDictionary["kView"].ToString().Replace("'","\\'"));
                	jsCM_MoreViews.Append("',null,null,null,");

					foreach (string viewitem in alVIs)
					{
                    	jsCM_MoreViews.Append("[null, '" + Utils.EscapeSQL(viewitem) + "','javascript:SwitchView(\\'" + ((ViewTempData)AllViews[viewitem]).TempPage + "\\',mppf, \\'" + Utils.EscapeSQL(Utils.EscapeURL(HttpUtility.UrlEncode(viewitem))) + "\\');',null,null],\n");
					}

                    jsCM_MoreViews.Append("_cmSplit,\n");

					foreach (string viewitem in alMVI)
					{
                    	jsCM_MoreViews.Append("[null, '" + Utils.EscapeSQL(viewitem) + "','javascript:SwitchView(\\'" + ((ViewTempData)AllViews[viewitem]).TempPage + "\\',mppf, \\'" + Utils.EscapeSQL(Utils.EscapeURL(HttpUtility.UrlEncode(viewitem))) + "\\');',null,null],\n");
					}

                    jsCM_MoreViews.Append(" _cmSplit,\n");

					jsCM_MoreViews.Append("['<img src=\"Images/ViewBar/MoreViews.gif\" width=16/>','");
					// AppSettings "kView_MoreViews" and, below, "kView_Zoom" must exist, since
					// ToLower is called on them directly; a missing key ends in the outer catch
					// with Accept=false. When a setting is "false", the label gets a "hidden_"
					// prefix and the entry ends with 0 instead of null.
					if(ConfigurationManager.AppSettings["kView_MoreViews"].ToLower() == "false"){
						jsCM_MoreViews.Append("hidden_");
					}
                	jsCM_MoreViews.Append(lang.HPVDictionary["kView_MoreViews"].ToString().Replace("'","\\'"));
                	jsCM_MoreViews.Append("','javascript:MoreViews(true);',null,");
					if(ConfigurationManager.AppSettings["kView_MoreViews"].ToLower() == "false"){
						jsCM_MoreViews.Append("0 ],\n");
					}else{
						jsCM_MoreViews.Append("null ],\n");
					}
                   	jsCM_MoreViews.Append("[null,'Table',null,null,null],\n");
                   	jsCM_MoreViews.Append("[null,'" + lang.HPVDictionary["kView_Reports"].ToString().Replace("'","\\'") + "...','javascript:ReportsForm();',null,null],\n");

                    jsCM_MoreViews.Append("_cmSplit,\n");

					jsCM_MoreViews.Append("[null,'");
					if(ConfigurationManager.AppSettings["kView_Zoom"].ToLower() == "false"){
						jsCM_MoreViews.Append("hidden_");
					}
                	jsCM_MoreViews.Append(lang.HPVDictionary["kView_Zoom"].ToString().Replace("'","\\'"));
                	jsCM_MoreViews.Append("','javascript:OpenZoom();',null,");
					if(ConfigurationManager.AppSettings["kView_Zoom"].ToLower() == "false"){
						jsCM_MoreViews.Append("0 ],\n");
					}else{
						jsCM_MoreViews.Append("null ],\n");
					}
                    jsCM_MoreViews.Append("];");

                	alVIs.Clear();
                	alMVI.Clear();
                	
                    // The More Views item is added after the menu script is built, so it appears
                    // in the view bar but not in lstViewBarItemColl's view menu entries above it.
                    viewbaritem = new ViewBarItem(ScreenTypes.NONE, Utils.LangValue(lang, "kView_MoreViews", 1, false) + "...", Utils.LangValue(lang, "kView_MoreViews", 1, false), "MoreViews", true, 400, 300, "");
                    items.Add(viewbaritem);
                    
                    // Emits an array of escaped item titles in bar order, then script that
                    // replaces the contents of the element with id "clist" with the rendered bar,
                    // if that element exists.
                    jsViewBarItemColl.Append("lstViewBarItemColl = new Array();");
                    int count = 0;
                    foreach (ViewBarItem itemvb in items)
                    {
                        jsViewBarItemColl.Append("lstViewBarItemColl[");
                        jsViewBarItemColl.Append(count);
                        jsViewBarItemColl.Append("] = '");
                        jsViewBarItemColl.Append(Utils.EscapeSQL(itemvb.Title));
                        jsViewBarItemColl.Append("';");
                        count++;
                    }

                    jsViewBarItemColl.Append("var div_clist = document.getElementById('clist');");
                    jsViewBarItemColl.Append("if(div_clist != null){div_clist.innerHTML = '");
                    // Single quotes in the rendered HTML are escaped because the markup is placed
                    // inside a single-quoted string literal.
                    jsViewBarItemColl.Append((RenderViewBar(items)).Replace("'", "\\'"));
                    jsViewBarItemColl.Append("';}");
                    
                    // All line breaks are removed from the view-bar script because the HTML string
                    // literal must stay on one line to be valid JavaScript.
                    jsViewBarItemColl.Replace("\n", "");

                    jsViewBarItemColl.Replace("\r", "");

                    // Same default-view fallback as Page_Load: missing or unknown names become the
                    // localized Gantt Chart and Task Form names.
                    if (string.IsNullOrEmpty(mFile.DefaultViewName) || AllViews[mFile.DefaultViewName] == null)
                    {
                        mFile.DefaultViewName = lang.ValueForKey("kView_Gantt_Chart");
                    }
                    if (string.IsNullOrEmpty(mFile.DefaultViewBottomName) || AllViews[mFile.DefaultViewBottomName] == null)
                    {
                        mFile.DefaultViewBottomName = lang.ValueForKey("kView_Task_Form");
                    }

                    if (AllViews[mFile.DefaultViewName] != null)
                    {
                        defaultViewPage = ((ViewTempData)AllViews[mFile.DefaultViewName]).TempPage;
                        defaultViewName = mFile.DefaultViewName;
                        defaultView = defaultViewPage;
                    }
                    if (AllViews[mFile.DefaultViewBottomName] != null)
                    {
                        defaultLowerViewPage = ((ViewTempData)AllViews[mFile.DefaultViewBottomName]).TempPage;
                        defaultLowerViewName = mFile.DefaultViewBottomName;
                        defaultLowerView = defaultLowerViewPage;
                    }

                    isWindowSplit = mFile.WindowSplit;

                    // Same page-size rule as Page_Load, using the file's task count directly: the
                    // task page size grows until the page count is at most 20.
                    if (((bool)Session["Pagination_Enabled"]) == true)
                    {
                        PaginationTasksLimit = (int)Session["Pagination_TasksPageSize"];

                        while (Math.Ceiling(mFile.AllTasks.Count / ((double)PaginationTasksLimit)) > 20)
                        {
                            PaginationTasksLimit++;
                        }

                        PaginationResourcesLimit = (int)Session["Pagination_ResourcesPageSize"];
                    }
                    else
                    {
                        PaginationTasksLimit = 10000;
                        PaginationResourcesLimit = 10000;
                    }

                	// ClearTimescales() comes first so timescales from a previously opened file
                	// are dropped before the new ones are added.
                	jsTimescales.Append("ClearTimescales();");
                	// Same normalisation, width check and AddTimescale emission as in Page_Load,
                	// except that failures also set mError to an alert script before rethrowing,
                	// so the client can show them.
                	foreach(string nomevista in mFile.Views.Keys)
					{
						Velvario.ZENBETRO.Mpp.ViewData viewitem = mFile.Views[nomevista];
						Velvario.ZENBETRO.Mpp.Timescale viewitemtimescale = viewitem.Timescale;

	                    if(viewitemtimescale == null )
	                    {
							viewitemtimescale = new Velvario.ZENBETRO.Mpp.Timescale();
	                        viewitemtimescale.Size = 100;

					        viewitemtimescale.TopTier.Units = Velvario.ZENBETRO.Mpp.UnitsTypes.Months;
					        viewitemtimescale.TopTier.Count = 1;
					        viewitemtimescale.MiddleTier.Units = Velvario.ZENBETRO.Mpp.UnitsTypes.Weeks;
					        viewitemtimescale.MiddleTier.Count = 1;
					        viewitemtimescale.BottomTier.Units = Velvario.ZENBETRO.Mpp.UnitsTypes.Days;
					        viewitemtimescale.BottomTier.Count = 1;

	                        jsTimescales.Append("/" );
	                        jsTimescales.Append("* timescale null for ");
	                        jsTimescales.Append(HttpUtility.JavaScriptStringEncode(nomevista).Replace("*/", "* /"));
	                        jsTimescales.Append(" *");
	                        jsTimescales.Append("/ ");
                    	}

						if (viewitemtimescale.BottomTier.Units == UnitsTypes.Minutes)
						{
							viewitemtimescale.BottomTier.Units = UnitsTypes.Hours;
							viewitemtimescale.BottomTier.Count = 1;
						}

						if (viewitemtimescale.MiddleTier.Units == UnitsTypes.Minutes || viewitemtimescale.MiddleTier.Units == UnitsTypes.Hours)
						{
							viewitemtimescale.MiddleTier.Units = UnitsTypes.Days;
							viewitemtimescale.MiddleTier.Count = 1;
						}

						if (viewitemtimescale.TopTier.Units == UnitsTypes.Minutes || viewitemtimescale.TopTier.Units == UnitsTypes.Hours || viewitemtimescale.TopTier.Units == UnitsTypes.Days)
						{
							viewitemtimescale.TopTier.Units = UnitsTypes.Weeks;
							viewitemtimescale.TopTier.Count = 1;
						}

						if(viewitemtimescale.ShowTopTier && viewitemtimescale.MiddleTier.Units > viewitemtimescale.TopTier.Units)
							viewitemtimescale.MiddleTier.Units = (Velvario.ZENBETRO.Mpp.UnitsTypes)Math.Max(2, (int)viewitemtimescale.TopTier.Units);
						
						if(viewitemtimescale.ShowBottomTier && viewitemtimescale.BottomTier.Units > viewitemtimescale.MiddleTier.Units)
							viewitemtimescale.BottomTier.Units = (Velvario.ZENBETRO.Mpp.UnitsTypes)Math.Max(1, (int)viewitemtimescale.MiddleTier.Units);

						try
						{
							//Amostra End - Start em dias, e depois converte para pixel no bottomtier selecionado
							TimeSpan t = mFile.ProjectHeader.FinishDate - mFile.ProjectHeader.StartDate;
							double totalDays = t.TotalDays;

							double pixelsPerDay = Utils.PixelsPerDay(viewitemtimescale.BottomTier.Units, viewitemtimescale.BottomTier.Count, viewitemtimescale.Size);
							double pixels = pixelsPerDay * totalDays;

	                        //Se o tamanho dos pixels calculado for maior que 32768 pixels, fica consistente, mensalidade por exemplo em 5 anos terá mais de 32768 pixels                      
							if (pixels > 32760)
							{
								int selectedIndex = 0;
								for (int index = Utils.UnitsTypesChars.Length-1; index >= 0; index--)
								{
									if ( Utils.PixelsPerDay(Utils.UnitsTypesFromChar(Utils.UnitsTypesChars[index]), viewitemtimescale.BottomTier.Count, viewitemtimescale.Size) * totalDays < 32760)
									{
										//selectedIndex se torna o menor que cabe no intervalo da view para melhor visualização
										selectedIndex = index;
    	                                break;
									}
								}

	                            //Ajusta os valores dos Tiers com os novos encontrados
	                            viewitemtimescale.BottomTier.Units = Utils.UnitsTypesFromChar(Utils.UnitsTypesChars[Math.Max(0, selectedIndex)]);
	                            viewitemtimescale.MiddleTier.Units = Utils.UnitsTypesFromChar(Utils.UnitsTypesChars[Math.Max(0, selectedIndex - 1)]);
	                            viewitemtimescale.TopTier.Units = Utils.UnitsTypesFromChar(Utils.UnitsTypesChars[Math.Max(0, selectedIndex - 2)]);

								jsTimescales.Append("/");
								jsTimescales.Append("* The view was wider than 32768 pixels:*");
								jsTimescales.Append("/");
							}
						}
						catch(Exception ex)
						{
							mError = "alert('Check if the view would be too wide and fix it: " + ex.Message + "');";
							throw new Exception("Check if the view would be too wide and fix it: " + ex.Message);
						}

						try
						{
							jsTimescales.Append("AddTimescale( '");
							jsTimescales.Append(Utils.EscapeSQL(nomevista));
							jsTimescales.Append("', ");
							jsTimescales.Append(viewitemtimescale.Size);
							jsTimescales.Append(", '");
							jsTimescales.Append(Utils.UnitsTypesChars[Math.Min(Utils.UnitsTypesChars.Length - 1, Math.Max(0, 8 - (int)viewitemtimescale.TopTier.Units))]);
							jsTimescales.Append("', ");
							jsTimescales.Append(viewitemtimescale.TopTier.Count);
							jsTimescales.Append(", '");
							jsTimescales.Append(Utils.UnitsTypesChars[Math.Min(Utils.UnitsTypesChars.Length - 1, Math.Max(0, 8 - (int)viewitemtimescale.MiddleTier.Units))]);
							jsTimescales.Append("', ");
							jsTimescales.Append(viewitemtimescale.MiddleTier.Count);
							jsTimescales.Append(", '");
							jsTimescales.Append(Utils.UnitsTypesChars[Math.Min(Utils.UnitsTypesChars.Length - 1, Math.Max(0, 8 - (int)viewitemtimescale.BottomTier.Units))]);
							jsTimescales.Append("', ");
							jsTimescales.Append(viewitemtimescale.BottomTier.Count);
							jsTimescales.Append(", ");
							jsTimescales.Append(viewitemtimescale.Show);
							jsTimescales.Append(" );");
						}
						catch(Exception ex)
						{
							mError = "alert('AddTimescale: " + ex.Message + "');";
							throw new Exception("AddTimescale: " + ex.Message);
						}

						jsTimescales.Append("\r\n");
					}

                	// Emitted in new Array(...) form here, while Page_Load uses a bracket literal;
                	// both produce the same letters in table order.
                	jsUnitsTypesChars.Append("UnitsTypesChars = new Array(");
                	for (int index = 0; index < Utils.UnitsTypesChars.Length; index++)
                	{
                    	if (index > 0)
                        	jsUnitsTypesChars.Append(", ");
                    	jsUnitsTypesChars.Append("'" + Utils.UnitsTypesChars[index] + "'");
                	}
                	jsUnitsTypesChars.Append(");");

			    	if (mFile.HasResourcePool && !mFile.ResourcePool.IsResourcePoolLoaded && Session["OpenResourcePool"] != null && ((bool)Session["OpenResourcePool"]) == true)
					{
			    		jsResourcePool = "OpenResourcePool();";
					}
			    	if (mFile.ProjectHeader.ShowExternaLinkForm && mFile.HasVisibleDifferences())
			    	{
			        	jsExternalLinks = "ExternalLinks();";
			    	}
				}
		    }
		    catch (Exception )
		    {
				retVal.Accept = false;
				retVal.ErrorMessage = mError;
				return retVal;
		    }

			// Builds the final script only after all loading has succeeded; an exception while
			// assembling it returns Accept=false without an error message.
			try
			{
        		// Quotes in the file name are backslash-escaped, then the whole name is
        		// URL-encoded before being placed in the mppf string.
        		sb.Append("mppf = '"); sb.Append( HttpUtility.UrlEncode( mppfile.Replace("'", @"\'") ) ); sb.AppendLine("';");

        		// A supplied password only has its single quotes escaped; a null or empty password
        		// sets pass to an empty string.
        		if (!string.IsNullOrEmpty(pass))
        		{
					sb.Append("pass = '");sb.Append(pass.Replace("'", @"\'"));sb.AppendLine("';");
        	    }
        	    else
        	    {
					sb.AppendLine("pass = '';");
        	    }

                sb.AppendLine("LastMpp = mppf;");
				sb.Append("TasksCount = ");sb.Append(mFile.AllTasks.Count);sb.AppendLine(";");
				sb.Append("ResourcesCount = ");sb.Append(mFile.AllResources.Count);sb.AppendLine(";");
				sb.Append("isWindowSplit = ");sb.Append(isWindowSplit.ToString().ToLower());sb.AppendLine(";");
				sb.Append("LastView = '");sb.Append(defaultViewPage);sb.AppendLine("';");
				// View names are URL-encoded and then escaped, matching how SwitchView links in
				// the menu carry names.
				sb.Append("LastViewName = '");sb.Append( Utils.EscapeSQL(HttpUtility.UrlEncode(defaultViewName) ) );sb.AppendLine("';");
				sb.Append("LastPage = '");sb.Append(defaultView);sb.AppendLine("';");
				sb.Append("LastLowerView = '");sb.Append(defaultLowerView);sb.AppendLine("';");
				sb.AppendLine("DefaultLowerView = LastLowerView;");
				sb.Append("LastLowerPage = '");sb.Append(defaultLowerViewPage);sb.AppendLine("';");
				sb.Append("LastLowerViewName = '");sb.Append(Utils.EscapeSQL(HttpUtility.UrlEncode(defaultLowerViewName)));sb.AppendLine("';");
				sb.AppendLine("DefaultLowerViewName = LastLowerViewName;");
				sb.AppendLine("var title = document.getElementById('ProjectTitle');");
				sb.AppendLine("if(title != null){");
				sb.Append("title.innerHTML = ''");
				// The project tab is HTML-encoded for innerHTML and then JavaScript-encoded for
				// the literal; document.title only needs JavaScript encoding because it is plain
				// text.
				if (!string.IsNullOrEmpty(mFile.ProjectHeader.ProjectTab))
					sb.Append("+ '" + HttpUtility.JavaScriptStringEncode(HttpUtility.HtmlEncode(mFile.ProjectHeader.ProjectTab)) + "'");
				sb.Append(";");
				sb.AppendLine("}");
				sb.Append("document.title = '");sb.Append(HttpUtility.JavaScriptStringEncode(mFile.ProjectHeader.ProjectTab));sb.AppendLine("';");

				int count = 0;
				string type = "";
				sb.AppendLine("ViewIndex = new Array();");

				if (HViews != null)
				{
					// Each view is registered in ViewIndex with a running index, its escaped name,
					// the constant 1 and its page type; nViewIndex then receives the total count.
					foreach (string key in HViews.Keys)
					{
						type = Views.NameOfScreenType_get(HViews[key].ScreenType);
						sb.AppendLine("SetViewsArray( ViewIndex, " + count + ", '" + Utils.EscapeSQL(key) + "', " +
							  1 + ", '" + type + "');");
						count++;
					}
				}

				sb.AppendLine("nViewIndex = " + count + ";");

				sb.AppendLine("CreatePagination(" + PaginationTasksLimit + "," + PaginationResourcesLimit + ");");
				
				// Only task sheet–style views (Gantt, task sheet, task usage) and resource
				// sheet–style views (resource sheet, resource usage) get pagination entries, using
				// the task or resource page size and a true or false flag; other screen types are
				// skipped.
				if (HViews != null)
				{
					foreach (string strViewName in HViews.Keys)
					{
						ScreenTypes st = HViews[strViewName].ScreenType;
						switch (st)
						{
							case ScreenTypes.GANTT_CHART:
							case ScreenTypes.TASK_SHEET:
							case ScreenTypes.TASK_USAGE:
								sb.AppendLine("Pagination[ Pagination.length ] = new newPagination( '" + Utils.EscapeSQL(strViewName) + "', 0, PaginationTasksLimit, 0, true );");
								break;
							case ScreenTypes.RESOURCE_SHEET:
							case ScreenTypes.RESOURCE_USAGE:
								sb.AppendLine("Pagination[ Pagination.length ] = new newPagination( '" + Utils.EscapeSQL(strViewName) + "', 0, PaginationResourcesLimit, 0, false );");
								break;
						}
					}
				}

				sb.AppendLine(jsTimescales.ToString());
				sb.AppendLine(jsUnitsTypesChars.ToString());
				sb.AppendLine(jsResourcePool);
				sb.AppendLine(jsExternalLinks);
				sb.AppendLine(jsCM_MoreViews.ToString());
				sb.AppendLine(jsViewBarItemColl.ToString() + "");

				// CheckFile() is the last statement, running after every variable, timescale, menu
				// and view bar has been set.
				sb.AppendLine("CheckFile();");				
		    }
		    catch (Exception)
		    {
	            retVal.Accept = false;
				return retVal;
		    }

            retVal.JSToInvoke = sb.ToString();
            retVal.Accept = true;

			return retVal;
		}

		/// <summary>
		/// Prepares the named view in the session model before the client opens it. Depending on
		/// state it returns a script that asks for a subproject password, asks for filter values,
		/// alerts about a deleted table, or opens the view.
		/// </summary>
		[ System.Web.Services.WebMethod ]
		public static AJAXPackets.SwitchViewPacket PrepareView(string ViewName)
		{
			AJAXPackets.SwitchViewPacket retVal = new AJAXPackets.SwitchViewPacket();

			try
			{
				System.Web.SessionState.HttpSessionState Session = System.Web.HttpContext.Current.Session;
				// Names arrive URL-encoded from the client scripts. An unknown name makes the
				// dictionary indexer throw KeyNotFoundException, which the catch turns into
				// Accept=false with that exception's message.
				ViewName = HttpUtility.UrlDecode(ViewName);

				MPPFile mFile = Session["MPP"] as MPPFile;
				ViewData viewData = mFile.Views[ViewName];

				// While any subproject task is still waiting for a password, the view is not
				// prepared; the client opens the password window for the first pending task ID
				// instead.
				SortedList passwordedTasks = (SortedList)Session["TasksPasswords"];
				if (passwordedTasks != null && passwordedTasks.Count > 0)
				{
					retVal.JSToInvoke = "new_window( 'SubprojectPassword.aspx?TaskID=" + passwordedTasks.GetKey(0).ToString() + "', '', 300, 100);";
	                retVal.Accept = true;
					return retVal;
				}

		    	mFile.ActiveViewData = viewData;

		    	// Reached only if the stored view entry is null or ActiveViewData comes back null
		    	// after being set.
		    	if ( mFile.ActiveViewData == null)
		    	{
					retVal.ErrorMessage = "The view name '" + ViewName + "' does not exist in the file '" + mFile.mFileName + "'.";
	                retVal.Accept = false;
					return retVal;
		    	}

				// Switching to a different view deletes this session's cached print files, so
				// print output always matches the view shown.
				bool isDifferentView = 	(mFile.ActiveViewData != mFile.ActiveViewDataPrev);

				if (isDifferentView)
					AbstractPrintFrames.CleanMyCacheFiles(System.Web.HttpContext.Current.Server, false, Session.SessionID);

				// The first-time test must read ActiveViewDataPrev before it is overwritten on the
				// next line.
				bool isFirstTime = (mFile.ActiveViewDataPrev == null);

				mFile.ActiveViewDataPrev = mFile.ActiveViewData;
				
				if (isFirstTime)
				{
		        	// On first open, items are copied from the file (or from the loaded resource
		        	// pool for resource views), sorted through SortFunctions, and the sorted list
		        	// replaces the copy, so the view never holds the file's own list object.
		        	if(viewData.ItemsType == ClassType.Task)
					{
						viewData.AllTasks = (System.Collections.ArrayList)mFile.AllTasks.Clone();
						
				        SortFunctions sf = new SortFunctions(viewData.ItemsType, mFile);
						sf.Sort( viewData );

				        viewData.AllTasks = (System.Collections.ArrayList)viewData.AllItemsSorted.Clone();
					}
					else
					{
						if (mFile.HasResourcePool && mFile.ResourcePool != null && mFile.ResourcePool.RPFile != null)
						{
							viewData.AllResources = (System.Collections.ArrayList)mFile.ResourcePool.RPFile.AllResources.Clone();
						}
						else
						{
							viewData.AllResources = (System.Collections.ArrayList)mFile.AllResources.Clone();
						}

				        SortFunctions sf = new SortFunctions(viewData.ItemsType, mFile);
						sf.Sort( viewData );

				        viewData.AllResources = (System.Collections.ArrayList)viewData.AllItemsSorted.Clone();
					}
					
					// The file's default filter is applied only when a filter with that name
					// exists for the view's item type; it is set as both the current and the
					// pending filter, and highlight mode follows HighlightFilter.
					foreach(Filter filter in mFile.Filters)
					{
						if (filter.Name == mFile.DefaultFilterName && filter.Type == viewData.ItemsType)
						{
							viewData.Filter = filter;
							viewData.NewFilter = filter;
							viewData.Highlight = viewData.HighlightFilter;
							break;
						}
					}



					// When the file stores a default set of visible items, the view's list is
					// rebuilt to that set after first removing external tasks the header hides and
					// external tasks with a negative VisibleID.
					if (mFile.DefaultVisibleItems != null)
					{
						System.Collections.ArrayList their = (System.Collections.ArrayList)mFile.AllTasks.Clone();
						
						System.Collections.ArrayList removeItems = new System.Collections.ArrayList();
						if(mFile.ProjectHeader.ShowExternalPredecessors == false ||
						    mFile.ProjectHeader.ShowExternalSuccessors == false )
						{
							foreach( Task task in their )
							{
								if (task.ExternalTask.Bool)
								{
								    // An external task is dropped if it is a predecessor while
								    // external predecessors are hidden, or a successor while
								    // external successors are hidden; one flag being false is
								    // enough to enter this scan.
								    if(((bool)task.ExternalPredecessor && mFile.ProjectHeader.ShowExternalPredecessors == false) ||
										((bool)task.ExternalSuccessor && mFile.ProjectHeader.ShowExternalSuccessors == false))
									{
										removeItems.Add(task);
									}
								}
							}
						}

						foreach( Task task in their )
						{
							if (task.ExternalTask.Bool && task.VisibleID < 0)
							{
								removeItems.Add(task);
							}
						}

						if (removeItems.Count > 0)
						{
							foreach (Task itemToRemove in removeItems)
							{
								their.Remove(itemToRemove);
							}
						}

						{
							// The task list is rebuilt from the filtered copy of mFile.AllTasks,
							// so it follows the file's task order rather than the sorted order
							// produced above.
							System.Collections.ArrayList tmp = their;
							if(viewData.ItemsType == ClassType.Task)
							{
								viewData.AllTasks.Clear();

								foreach(Task task in tmp)
								{
									// A task is kept if its UniqueID is in the visible set, or if
									// any ancestor in the visible set is collapsed. For example, a
									// task whose grandparent is listed and collapsed is kept,
									// while one whose listed parent is expanded is dropped.
									if (mFile.DefaultVisibleItems.Contains(task.UniqueID))
									{
										viewData.AllTasks.Add(task);
									}
									else
									{
										bool found = false;
										Task parent = task.ParentTask;
										while(parent != null)
										{
											if (mFile.DefaultVisibleItems.Contains(parent.UniqueID))
											{
												// check if this is parent of a collapsed task
												if (parent.Collapsed)
												{
													found = true;
													break;
												}
											}
											parent = parent.ParentTask;
										}
										if (found)
										{
											viewData.AllTasks.Add(task);
										}
									}
								}
							}
							else
							{
								// first put sorted resources in a SortedList
                                System.Collections.SortedList sortedResources = new System.Collections.SortedList();
								// Resources are indexed by UniqueID (SortedList.Add throws on a
								// duplicate ID), then re-added in the order of
								// DefaultVisibleItems, skipping IDs with no matching resource;
								// every entry of the visible set must be an int.
								foreach(Resource resource in viewData.AllResources)
								{
									sortedResources.Add( resource.UniqueID, resource );
								}

								viewData.AllResources.Clear();
								foreach(int visibleItemID in mFile.DefaultVisibleItems)
								{
									if (sortedResources.Contains(visibleItemID) )
									{
										viewData.AllResources.Add( sortedResources[visibleItemID] );
									}
								}
							}
						}
					}
				}
				else
				{
					// On later calls the filter is chosen among filters of the view's item type:
					// the file default when switching views, or the view's own FilterName when
					// refreshing the same view. If several match, the last one wins.
					Filter filter = null;
					foreach(Filter fl in mFile.Filters)
					{
						if (fl.Type == viewData.ItemsType)
						{
							if (isDifferentView && fl.Name == mFile.DefaultFilterName)
							{
								filter = fl;
							}
							else if (!isDifferentView && fl.Name == viewData.FilterName)
							{
								filter = fl;
							}
						}

						// Any filter of the same type that has no rows is applied at once,
						// regardless of the choice above.
						if (fl.Type == viewData.ItemsType && fl.Rows.Count == 0)
						{
							viewData.Filter = fl;
							viewData.Highlight = viewData.HighlightFilter;
						}
					}
					if(filter != null)
					{
						// Switching views resets the received-values flag, so a filter that
						// requests values always prompts again after a view change.
						if(isDifferentView)
							Session["FilterValuesReceived"]=false;
						bool filtervaluesreceived = (Session["FilterValuesReceived"] != null) ? (bool)Session["FilterValuesReceived"] : false;
						// A filter is applied now if it needs no values, or if the values have
						// already been received; otherwise it is staged as the pending filter and
						// the client is told to run FilterValues() before the view opens.
						if (filter.RequestValues == false || (filter.RequestValues && filtervaluesreceived != false))
						{
							viewData.Filter = filter;
							viewData.Highlight = viewData.HighlightFilter;
						}
						else
						{
							viewData.NewFilter = filter;
							viewData.NewHighlight = viewData.HighlightFilter;

		                    retVal.JSToInvoke = "FilterValues();";
		                    retVal.Accept = true;
		                    return retVal;
						}
					}
		        	// Task views are rebuilt on every call from the file's tasks: hidden external
		        	// tasks and, when the header hides it, the project summary task (UniqueID 0)
		        	// are removed, then the list is stored, sorted and filtered.
		        	if(viewData.ItemsType == ClassType.Task)
					{
						System.Collections.ArrayList their = (System.Collections.ArrayList)mFile.AllTasks.Clone();
						
						System.Collections.ArrayList removeItems = new System.Collections.ArrayList();
						if(mFile.ProjectHeader.ShowExternalPredecessors == false ||
						    mFile.ProjectHeader.ShowExternalSuccessors == false )
						{
							foreach( Task task in their )
							{
								if (task.ExternalTask.Bool)
								{
								    if(((bool)task.ExternalPredecessor && mFile.ProjectHeader.ShowExternalPredecessors == false) ||
										((bool)task.ExternalSuccessor && mFile.ProjectHeader.ShowExternalSuccessors == false))
									{
										removeItems.Add(task);
									}
								}
							}
						}

						foreach( Task task in their )
						{
							if (task.ExternalTask.Bool && task.VisibleID < 0)
							{
								removeItems.Add(task);
							}
						}

						if (removeItems.Count > 0)
						{
							foreach (Task itemToRemove in removeItems)
							{
								their.Remove(itemToRemove);
							}
						}

						if (!mFile.ProjectHeader.ShowProjectSummaryTask && mFile.TasksUniqueIDs.Contains(0))
						{
							Task summaryTask = (Task)mFile.TasksUniqueIDs[0];
							their.Remove(summaryTask);
						}

				        viewData.AllTasks = (System.Collections.ArrayList)their.Clone();
				        viewData.m_allTasksViewsSortFilter = (System.Collections.ArrayList)their.Clone();

				        SortFunctions sf = new SortFunctions(viewData.ItemsType, mFile);
						sf.Sort( viewData );

				        their = (System.Collections.ArrayList)viewData.AllItemsSorted.Clone();

				        // In highlight mode every task stays in the view and only the filter
				        // matches get this view's name added to Highlighted; otherwise the filter
				        // result becomes the view's filtered list and this view's name is removed
				        // from each kept task's Highlighted.
				        if(viewData.Highlight)
				        {
					        System.Collections.ArrayList tmp = viewData.Filter.FilterList( their, viewData.Highlight, viewData.Name );
					        viewData.m_allTasksViewsFilter = their;
					        viewData.AllItems = their;

					        foreach(Task task in tmp)
					        {
						        task.Highlighted.Add(viewData.Name);
					        }
				        }
				        else
				        {
					        viewData.m_allTasksViewsFilter = viewData.Filter.FilterList( their, viewData.Highlight, viewData.Name );
					        viewData.AllItems = their;

					        foreach(Task task in viewData.m_allTasksViewsFilter)
					        {
						        task.Highlighted.Remove(viewData.Name);
					        }
				        }
				        // The auto-filter list starts as a copy of the filter result, so later
				        // auto-filtering does not change m_allTasksViewsFilter.
				        viewData.m_allTasksViewsSortFilterAutoFilter = (System.Collections.ArrayList)viewData.m_allTasksViewsFilter.Clone();
					}
					else
					{
				        // Resource views sort their existing AllResources rather than reloading
				        // from the file; in highlight mode AllResources stays complete, otherwise
				        // it is replaced by the filter result.
				        SortFunctions sf = new SortFunctions(viewData.ItemsType, mFile);
						sf.Sort( viewData );

				        var their = (System.Collections.ArrayList)viewData.AllItemsSorted.Clone();

				        if(viewData.Highlight)
				        {
					        viewData.m_allResourcesViewsSortFilter = viewData.Filter.FilterList( their, viewData.Highlight, viewData.Name );

					        System.Collections.ArrayList tmp = viewData.m_allResourcesViewsSortFilter;
					        viewData.AllResources = their;
					        viewData.AllItems = their;

					        foreach(Resource resource in tmp)
					        {
						        resource.Highlighted.Add(viewData.Name);
					        }
				        }
				        else
				        {
					        viewData.m_allResourcesViewsSortFilter = viewData.Filter.FilterList( their, viewData.Highlight, viewData.Name );
					        viewData.AllResources = viewData.m_allResourcesViewsSortFilter;
					        viewData.AllItems = their;

					        foreach(var test in viewData.AllResources)
					        {
						        // The type check allows for entries in the filtered list that are
						        // not Resource objects.
						        if (test is Resource)
						        {
						        	Resource resource = (Resource)test;
						            resource.Highlighted.Remove(viewData.Name);
						        }
					        }
				        }
					}
				}
				{
					// Gantt, task sheet and resource sheet views page through a table; if that
					// table no longer exists, the client gets a localized alert with the table
					// name inserted at $TABLE$ instead of opening the view, still with
					// Accept=true.
					bool usePaging = (viewData.ScreenType == ScreenTypes.GANTT_CHART || viewData.ScreenType== ScreenTypes.TASK_SHEET || viewData.ScreenType== ScreenTypes.RESOURCE_SHEET);
					if (usePaging && viewData.Table == null)
					{
						string stTmp = mFile.Lang.ValueForKeyJS("kTable_Deleted");
						stTmp = stTmp.Replace("$TABLE$", HttpUtility.JavaScriptStringEncode(viewData.TableName));
	    				retVal.JSToInvoke = "alert('" + stTmp + "');";
	                    retVal.Accept = true;
					}
					else
					{
						retVal.JSToInvoke = "_OpenView('" + HttpUtility.JavaScriptStringEncode(ViewName) + "');";
	                    retVal.Accept = true;
					}
				}
			}
			catch (Exception ex)
			{
	            retVal.Accept = false;
	            retVal.ErrorMessage = ex.Message;
			}
			return retVal;
		}

		/// <summary>
		/// Builds a detached copy of the named view that holds only the items related to the
		/// selected item, stores it in Session["LowerView"], and tells the client to open the lower
		/// pane.
		/// </summary>
		[ System.Web.Services.WebMethod ]
		public static AJAXPackets.SwitchViewPacket PrepareLowerView(string ViewName, int ItemUniqueId, string ItemType)
		{
			AJAXPackets.SwitchViewPacket retVal = new AJAXPackets.SwitchViewPacket();

			try
			{
				System.Web.SessionState.HttpSessionState Session = System.Web.HttpContext.Current.Session;
				ViewName = HttpUtility.UrlDecode(ViewName);

				MPPFile mFile = Session["MPP"] as MPPFile;
				ViewData viewData = mFile.Views[ViewName];

				SortedList passwordedTasks = (SortedList)Session["TasksPasswords"];
				if (passwordedTasks != null && passwordedTasks.Count > 0)
				{
					retVal.JSToInvoke = "new_window( 'SubprojectPassword.aspx?TaskID=" + passwordedTasks.GetKey(0).ToString() + "', '', 300, 100);";
	                retVal.Accept = true;
					return retVal;
				}

				// The view is cloned and re-pointed at the session's file, so filling its item
				// lists below leaves the shared view in mFile.Views unchanged.
				ViewData vewDt = (ViewData)viewData.Clone();
				vewDt.mFile = mFile;

				bool usePaging = (vewDt.ScreenType == ScreenTypes.GANTT_CHART || vewDt.ScreenType== ScreenTypes.TASK_SHEET || vewDt.ScreenType== ScreenTypes.RESOURCE_SHEET);

				if (usePaging)
				{
					// Paging views get their own copy of the table so column changes in the lower
					// pane do not reach the upper view; a missing table alerts and reopens the
					// last lower view.
					if (viewData.Table != null)
					{
						vewDt.Table = (Table)viewData.Table.Clone();
					}
					else
					{
						string stTmp = mFile.Lang.ValueForKeyJS("kTable_Deleted");
						stTmp = stTmp.Replace("$TABLE$", HttpUtility.JavaScriptStringEncode(vewDt.TableName));
	    				retVal.JSToInvoke = "alert('" + stTmp + "'); _OpenLastLowerView();";
						retVal.Accept = true;
						return retVal;
					}
				}

				vewDt.AllTasks = new System.Collections.ArrayList();
				vewDt.AllResources = new System.Collections.ArrayList();
				// The lists depend on both the selected item type and the view type: a task in a
				// task view gives that task, a task in a resource view gives its assigned
				// resources, a resource in a task view gives its assigned tasks, and a resource in
				// a resource view gives itself. Any ItemType other than "task" is treated as a
				// resource, and an unknown ID leaves both lists empty.
				if(ItemType == "task")
				{
					Task task = mFile.getTaskByUniqueID( ItemUniqueId );
					if(task != null)
					{
						if(vewDt.ItemsType == ClassType.Task)
						{
							vewDt.AllTasks.Add( task );
						}
						else
						{
							foreach(ResourceAssignment resourceAssignment in task.ResourceAssignments)
							{
								if(resourceAssignment.Resource != null)
								{
									vewDt.AllResources.Add( resourceAssignment.Resource );
								}
							}
						}
					}
				}
				else
				{
					Resource resource = mFile.getResourceByUniqueID( ItemUniqueId );
					if(resource != null)
					{
						if(vewDt.ItemsType == ClassType.Task)
						{
							foreach(ResourceAssignment resourceAssignment in resource.ResourceAssignments)
							{
								if(resourceAssignment.Task != null)
								{
									vewDt.AllTasks.Add( resourceAssignment.Task );
								}
							}
						}
						else
						{
							vewDt.AllResources.Add( resource );
						}
					}
				}
				
				// MenuAction reads this stored copy when the request says ViewType=lower.
				Session["LowerView"] = vewDt;
				                
				retVal.JSToInvoke = "_OpenLowerView('" + HttpUtility.JavaScriptStringEncode(ViewName) + "');";
	            retVal.Accept = true;
			}
			catch (Exception ex)
			{
				retVal.ErrorMessage = ex.Message;
	            retVal.Accept = false;
			}

			return retVal;
		}
		
		/// <summary>
		/// Applies a menu command to a view and returns the script to run next, usually
		/// RefreshView(). The target view comes from the request's query string, not from the
		/// parameters: ViewType "lower" uses the stored lower view, or the named view if none is
		/// stored, and anything else uses the file's active view.
		/// </summary>
		[ System.Web.Services.WebMethod ]
		public static AJAXPackets.MenuActionPacket MenuAction(string Action, string SubAction)
		{
			AJAXPackets.MenuActionPacket retVal = new AJAXPackets.MenuActionPacket();

			try
			{
				System.Web.SessionState.HttpSessionState Session = System.Web.HttpContext.Current.Session;
				MPPFile mFile = Session["MPP"] as MPPFile;
				string ViewName = System.Web.HttpContext.Current.Request.QueryString["ViewName"];
				string ViewType = "";
				if(System.Web.HttpContext.Current.Request["ViewType"] != null)
					ViewType = System.Web.HttpContext.Current.Request.QueryString["ViewType"];

				ViewData viewData;
				if(ViewType == "lower"){
					if (System.Web.HttpContext.Current.Session["LowerView"] != null)
						viewData = (ViewData)System.Web.HttpContext.Current.Session["LowerView"];
					else
						viewData = mFile.Views[ViewName];
				}else{
					viewData = mFile.ActiveViewData;
				}

				switch(Action)
				{
					case "Sort":
						// The primary sort criterion is set from a fixed code per menu entry, with
						// different codes for Cost and ID on task and resource views. An
						// unrecognised SubAction keeps the current primary criterion but still
						// resets the second and third criteria to 65535 and all directions to
						// ascending.
						switch( SubAction )
						{
							case "StartDate":
								viewData.Sort_Criteria_1 = 35;
								break;
							case "FinishDate":
								viewData.Sort_Criteria_1 = 36;
								break;
							case "Priority":
								viewData.Sort_Criteria_1 = 25;
								break;
							case "Name":
								viewData.Sort_Criteria_1 = 1;
								break;
							case "Cost":
								viewData.Sort_Criteria_1 = viewData.ItemsType == ClassType.Task ? 5 : 12;
								break;
							case "ID":
								viewData.Sort_Criteria_1 = viewData.ItemsType == ClassType.Task ? 23 : 0;
								break;
							case "Status":
								viewData.Sort_Criteria_1 = 543;
								break;
						}

						viewData.Sort_Criteria_2 = 65535;
						viewData.Sort_Criteria_3 = 65535;
						viewData.Sort_Criteria_1_Ascending = true;
						viewData.Sort_Criteria_2_Ascending = true;
						viewData.Sort_Criteria_3_Ascending = true;
						retVal.JSToInvoke = "RefreshView();";
						break;

					case "Filter":
	                    Filter filter = null;
	                    foreach (Filter fl in  mFile.Filters )
	                    {
	                        // The filter is found by name among filters of the view's item type;
	                        // if none matches, the case ends with no script, and the packet is
	                        // still returned with Accept=true.
	                        if (fl.Type == viewData.ItemsType && fl.Name == SubAction)
	                        {
	                            filter = fl;
	                            break;
	                        }
	                    }
	                    if (filter == null)
	                        break;

	                    if (filter.RequestValues == false )
	                    {
		                    viewData.Filter = filter;
		                    viewData.FilterName = filter.Name;
		                    viewData.Highlight = viewData.HighlightFilter;
							retVal.JSToInvoke = "RefreshView();";
						}
						else
						{
							// A filter that needs values is staged as pending and the received
							// flag is cleared, so PrepareView will not apply it until the values
							// arrive.
							Session["FilterValuesReceived"] = false;
							viewData.NewFilter = filter;
		                    viewData.NewHighlight = viewData.HighlightFilter;

		                    retVal.JSToInvoke = "FilterValues();";
						}
						break;
					case "Table":
	                    foreach (Table tb in mFile.Tables )
	                    {
	                        // A table matches when its resource flag agrees with the view's item
	                        // type and its name equals SubAction; with no match the table is
	                        // unchanged but the view is still refreshed.
	                        if (tb.ResourceFlag == (viewData.ItemsType == ClassType.Resource) && tb.Name == SubAction)
	                        {
	                            viewData.Table = tb;
	                            break;
	                        }
	                    }

						retVal.JSToInvoke = "RefreshView();";
						break;
					case "ModifyTaskCollapse":
						// SubAction carries a task UniqueID; a non-numeric value or an unknown ID
						// throws and is reported through the catch.
						Task task = mFile.getTaskByUniqueID(int.Parse(SubAction));
						task.Collapsed = !task.Collapsed;
						retVal.JSToInvoke = "RefreshView();";
						break;
					case "ShowOutlineLevel":
						// Shows the outline down to the given level: for level 2, collapsed tasks
						// at level 1 are expanded and expanded tasks at level 2 are collapsed,
						// while deeper tasks keep their state.
						int level = int.Parse(SubAction);
						foreach(Task task2 in mFile.AllTasks)
						{
							if (task2.Collapsed && task2.OutlineLevel < level)
								task2.Collapsed = false;
							if (task2.Collapsed == false && task2.OutlineLevel == level)
								task2.Collapsed = true;
						}
						retVal.JSToInvoke = "RefreshView();";
						break;
					case "Hide":
						try{
							// SubAction is the column index to remove; a bad index or a view
							// without a table is ignored and the view is simply refreshed.
							viewData.Table.Columns.RemoveAt(int.Parse(SubAction));
						}catch{}
						retVal.JSToInvoke = "RefreshView();";
						break;

					default:
						retVal.JSToInvoke = "";
						break;
				}
				
			    retVal.Accept = true;
			}
			catch (Exception ex)
			{
  				retVal.Accept = false;
  				retVal.Error = true;
  				retVal.ErrorMessage = ex.Message;
			}

			return retVal;
		}

		/// <summary>
		/// Returns the filters for the view's item type that are marked for the menu, sorted with
		/// NamesComparer and joined with "%,%": names A and B become "A%,%B" after escaping. The
		/// selected index is the position of the view's current filter name, or -1 when it is not
		/// in the menu.
		/// </summary>
		[ System.Web.Services.WebMethod ]
		public static AJAXPackets.FilterMenuPacket UpdateFilterMenu(string ViewName)
		{
            AJAXPackets.FilterMenuPacket retVal = new AJAXPackets.FilterMenuPacket();
			try
			{
				System.Web.SessionState.HttpSessionState Session = System.Web.HttpContext.Current.Session;
				ViewName = HttpUtility.UrlDecode(ViewName);

				MPPFile mFile = Session["MPP"] as MPPFile;

				ViewData viewData = mFile.Views[ViewName];

				System.Collections.ArrayList namesFilters = new System.Collections.ArrayList();
				StringBuilder namesString = new StringBuilder();

				foreach ( Filter iFilter in mFile.Filters )
				{
					if (iFilter.Type == viewData.ItemsType && iFilter.ShowInMenu)
					{
						namesFilters.Add(iFilter.Name); 
				    }
				}

				namesFilters.Sort( new NamesComparer() );

				{
					bool first = true;
					foreach(string nomeas in namesFilters )
					{
						if (!first)
							namesString.Append("%,%");
						first = false;
						namesString.Append( Utils.EscapeSQL(nomeas) );
					}
					retVal.FilterNames = namesString.ToString();
					retVal.FilterCount = namesFilters.Count;
					// Reads viewData.Filter.Name, so a view without a filter throws and the packet
					// comes back with Accept=false.
					retVal.SelectedFilter = Utils.EscapeSQL(viewData.Filter.Name);
					retVal.SelectedFilterIndex = namesFilters.IndexOf(viewData.Filter.Name);

					retVal.ProjectFilter = Utils.LangValue(mFile.Lang, "kProject_Filter", 1, false);
					retVal.ProjectFilterState = AbstractViews.GetState("kProject_Filter");
					retVal.ProjectFilterMore = Utils.LangValue(mFile.Lang, "kProject_FilterMore", 1, false);
					// The menu labels come from the file's language, and their display states come
					// from the shared GetState lookup.
					retVal.ProjectFilterMoreState = GetState("kProject_Filter_More");
				    retVal.Accept = true;
				}
				return retVal;
			}
			catch (Exception)
			{
	            retVal.Accept = false;
				return retVal;
			}
		}

		/// <summary>
		/// Same as UpdateFilterMenu except that every filter of the item type is listed, whether or
		/// not it is marked for the menu, and no labels are returned.
		/// </summary>
		[ System.Web.Services.WebMethod ]
		public static AJAXPackets.FilterMenuPacket UpdateFilterToolbar(string ViewName)
		{
            AJAXPackets.FilterMenuPacket retVal = new AJAXPackets.FilterMenuPacket();
			try
			{
				System.Web.SessionState.HttpSessionState Session = System.Web.HttpContext.Current.Session;
				ViewName = HttpUtility.UrlDecode(ViewName);

				MPPFile mFile = Session["MPP"] as MPPFile;

				ViewData viewData = mFile.Views[ViewName];

				System.Collections.ArrayList namesFilters = new System.Collections.ArrayList();
				StringBuilder namesString = new StringBuilder();

				foreach ( Filter iFilter in mFile.Filters )
				{
					if (iFilter.Type == viewData.ItemsType)
					{
						namesFilters.Add(iFilter.Name); 
				    }
				}

				namesFilters.Sort( new NamesComparer() );

				{
					bool first = true;
					foreach(string nomeas in namesFilters )
					{
						if (!first)
							namesString.Append("%,%");
						first = false;
						namesString.Append( Utils.EscapeSQL(nomeas) );
					}
					retVal.FilterNames = namesString.ToString();
					retVal.FilterCount = namesFilters.Count;
					retVal.SelectedFilter = Utils.EscapeSQL(viewData.Filter.Name);
					retVal.SelectedFilterIndex = namesFilters.IndexOf(viewData.Filter.Name);

				    retVal.Accept = true;
				}
				return retVal;
			}
			catch (Exception)
			{
	            retVal.Accept = false;
				return retVal;
			}
		}
		
		/// <summary>
		/// Returns the localized labels and states for the sort menu. Task views get start date,
		/// finish date, priority, cost, ID and sort-by; other views get cost, name, ID and sort-by,
		/// matching the SubAction values MenuAction accepts.
		/// </summary>
		[ System.Web.Services.WebMethod ]
		public static AJAXPackets.SortMenuPacket UpdateSortMenu(string ViewName)
		{
            AJAXPackets.SortMenuPacket retVal = new AJAXPackets.SortMenuPacket();
			try
			{
				System.Web.SessionState.HttpSessionState Session = System.Web.HttpContext.Current.Session;
				ViewName = HttpUtility.UrlDecode(ViewName);

				MPPFile mFile = Session["MPP"] as MPPFile;

				ViewData viewData = mFile.Views[ViewName];

				retVal.TaskView = viewData.ItemsType == ClassType.Task;

				if (retVal.TaskView)
				{
					retVal.ProjectSortStartDate = mFile.Lang.HPVDictionary["kProject_Sort_StartDate"].ToString();
					retVal.ProjectSortStartDateState = AbstractViews.GetState("kProject_Sort_StartDate");

					retVal.ProjectSortFinishDate = mFile.Lang.HPVDictionary["kProject_Sort_FinishDate"].ToString();
					retVal.ProjectSortFinishDateState = AbstractViews.GetState("kProject_Sort_FinishDate");

					retVal.ProjectSortPriority = mFile.Lang.HPVDictionary["kProject_Sort_Priority"].ToString();
					retVal.ProjectSortPriorityState = AbstractViews.GetState("kProject_Sort_Priority");

					retVal.ProjectSortCost = mFile.Lang.HPVDictionary["kProject_Sort_Cost"].ToString();
					retVal.ProjectSortCostState = AbstractViews.GetState("kProject_Sort_Cost");

					retVal.ProjectSortID = mFile.Lang.HPVDictionary["kProject_Sort_ID"].ToString();
					retVal.ProjectSortIDState = AbstractViews.GetState("kProject_Sort_ID");

					retVal.ProjectSortSortBy = mFile.Lang.HPVDictionary["kProject_Sort_SortBy"].ToString();
					retVal.ProjectSortSortByState = AbstractViews.GetState("kProject_Sort_SortBy");
				}
				else
				{
					retVal.ProjectSortCost = mFile.Lang.HPVDictionary["kProject_Sort_Cost"].ToString();
					retVal.ProjectSortCostState = AbstractViews.GetState("kProject_Sort_Cost");

					retVal.ProjectSortName = mFile.Lang.HPVDictionary["kProject_Sort_Name"].ToString();
					retVal.ProjectSortNameState = AbstractViews.GetState("kProject_Sort_Name");

					retVal.ProjectSortID = mFile.Lang.HPVDictionary["kProject_Sort_ID"].ToString();
					retVal.ProjectSortIDState = AbstractViews.GetState("kProject_Sort_ID");

					retVal.ProjectSortSortBy = mFile.Lang.HPVDictionary["kProject_Sort_SortBy"].ToString();
					retVal.ProjectSortSortByState = AbstractViews.GetState("kProject_Sort_SortBy");
				}
				
				retVal.Accept = true;
				return retVal;
			}
			catch (Exception)
			{
	            retVal.Accept = false;
				return retVal;
			}
		}

		/// <summary>
		/// Returns the menu tables that match the view's item type, joined with "%,%" after
		/// sorting, plus whether the view type pages through a table and the current table's name.
		/// </summary>
		[ System.Web.Services.WebMethod ]
		public static AJAXPackets.TableMenuPacket UpdateTableMenu(string ViewName)
		{
            AJAXPackets.TableMenuPacket retVal = new AJAXPackets.TableMenuPacket();
			try
			{
				System.Web.SessionState.HttpSessionState Session = System.Web.HttpContext.Current.Session;
				ViewName = HttpUtility.UrlDecode(ViewName);

				MPPFile mFile = Session["MPP"] as MPPFile;

				ViewData viewData = mFile.Views[ViewName];

				System.Collections.ArrayList namesTables = new System.Collections.ArrayList();
				StringBuilder namesString = new StringBuilder();

				foreach ( Table iTable in mFile.Tables )
				{
					if (iTable.ResourceFlag == (viewData.ItemsType == ClassType.Resource) && iTable.ShowInMenu)
					{
						namesTables.Add(iTable.Name); 
				    }
				}

				namesTables.Sort( new NamesComparer() );

				{
					bool first = true;
					foreach(string nomeas in namesTables )
					{
						if (!first)
							namesString.Append("%,%");
						first = false;
						namesString.Append( Utils.EscapeSQL(nomeas) );
					}
					retVal.TableNames = namesString.ToString();
					retVal.TableCount = namesTables.Count;

					retVal.HasTable = (viewData.ScreenType == ScreenTypes.GANTT_CHART || viewData.ScreenType== ScreenTypes.TASK_SHEET || viewData.ScreenType== ScreenTypes.RESOURCE_SHEET);

					// Reads viewData.Table.Name, so a view whose table is missing throws and the
					// packet comes back with Accept=false.
					retVal.SelectedTable = Utils.EscapeSQL(viewData.Table.Name);

					retVal.TableLabel = mFile.Lang.HPVDictionary["kTable"].ToString();
					retVal.TableLabelState = AbstractViews.GetState("kView_Table");

					retVal.TableMore = mFile.Lang.HPVDictionary["kTableMore"].ToString();
					retVal.TableMoreState = AbstractViews.GetState("kView_Table_More");

				    retVal.Accept = true;
				}
				return retVal;
			}
			catch (Exception)
			{
	            retVal.Accept = false;
				return retVal;
			}
		}

		/// <summary>
		/// Pairs a view with the client page name chosen by NameOfScreenType_get; AllViews and the
		/// local tables in OpenFileWithPassword store these so menu building and default-view
		/// lookup can read both from one entry.
		/// </summary>
		public class ViewTempData
		{
			public ViewData TempView;
			public string TempPage;

			public ViewTempData(ViewData _view, string _page)
			{
				TempView = _view;
				TempPage = _page;
			}
		}
		
		#endregion

    }
}

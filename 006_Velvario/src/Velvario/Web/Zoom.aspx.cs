/*
 * Prepares the zoom dialog. It reads the view name from the query string and loads the language
 * file. It then replaces the English default captions with translated text, including the labels
 * on all five OK and Cancel button pairs. Finally it builds jsTimescale, a JavaScript array that
 * pairs each unit character with its pixels-per-day value.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace Velvario.Web
{
	/// <summary>
	/// Summary description for Zoom.
	/// </summary>
	public class Migrated_Zoom : Zoom, System.Web.SessionState.IRequiresSessionState
	{
		protected System.Web.UI.HtmlControls.HtmlSelect SelectZoomNetwork;
		protected System.Web.UI.HtmlControls.HtmlSelect SelectZoomGantt;
		protected System.Web.UI.HtmlControls.HtmlSelect SelectZoomTaskUsage;
		protected System.Web.UI.HtmlControls.HtmlSelect SelectZoomResourceUsage;
		protected System.Web.UI.HtmlControls.HtmlSelect SelectZoomResourceGraph;
		/// <summary>
		/// Holds an empty string when the "View" parameter is missing.
		/// </summary>
		protected string View;

		/// <summary>
		/// English defaults that Page_Load overwrites with translated strings.
		/// </summary>
		protected string m_zoom = "Zoom";
		protected string m_zoomto = "Zoom To";
		protected string m_ok = "OK";
		protected string m_cancel = "Cancel";
		protected string m_1week = "1 Week";
		protected string m_2weeks = "2 Weeks";
		protected string m_1month = "1 Month";
		protected string m_1year = "1 Year";

		protected System.Web.UI.HtmlControls.HtmlInputButton cmdOK1;
		protected System.Web.UI.HtmlControls.HtmlInputButton cmdCancel1;
		protected System.Web.UI.HtmlControls.HtmlInputButton cmdOK2;
		protected System.Web.UI.HtmlControls.HtmlInputButton cmdCancel2;
		protected System.Web.UI.HtmlControls.HtmlInputButton cmdOK3;
		protected System.Web.UI.HtmlControls.HtmlInputButton cmdCancel3;
		protected System.Web.UI.HtmlControls.HtmlInputButton cmdOK4;
		protected System.Web.UI.HtmlControls.HtmlInputButton cmdCancel4;
		protected System.Web.UI.HtmlControls.HtmlInputButton cmdOK5;
		protected System.Web.UI.HtmlControls.HtmlInputButton cmdCancel5;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		protected void Page_Load(object sender, System.EventArgs e)
		{	
			// Get view name
			View = Request.QueryString["View"] == null ? "" : Request.QueryString["View"];
			
			// Load Language File
			Utils.LoadLanguage(ref lang, this);

			// Load language strings		
			m_zoom = Utils.LangValueAp(lang, "kFRMZoom");
			m_zoomto = Utils.LangValueAp(lang, "kFRMZoom_ZoomTo");
			m_ok = Utils.LangValueAp(lang, "kOK");
			m_cancel = Utils.LangValueAp(lang, "kCancel");
			m_1week = Utils.LangValueAp(lang, "kFRMZoom_Week");
			m_2weeks = Utils.LangValueAp(lang, "kFRMZoom_2Weeks");
			m_1month = Utils.LangValueAp(lang, "kFRMZoom_Month");
			m_1year = Utils.LangValueAp(lang, "kFRMZoom_Year");

			//assign the languages to the buttons in the page..
			cmdOK1.Value = m_ok;
			// All five OK buttons share one caption, and all five Cancel buttons share another.
			cmdOK2.Value = m_ok;
			cmdOK3.Value = m_ok;
			cmdOK4.Value = m_ok;
			cmdOK5.Value = m_ok;
			cmdCancel1.Value = m_cancel;
			cmdCancel2.Value = m_cancel;
			cmdCancel3.Value = m_cancel;
			cmdCancel4.Value = m_cancel;
			cmdCancel5.Value = m_cancel;
			//jsTimescale var definition...
			jsTimescale += "PixelsPerDay = [ ";
			for(int i = 0; i < Utils.UnitsTypesChars.Length; i++ )
			{
				// A separating comma is written before every entry except the first.
				if( i > 0 )
					jsTimescale += ", ";
				// Replace(",", ".") keeps numbers valid in JavaScript on cultures with a decimal
				// comma, so 2,5 becomes 2.5.
				jsTimescale += "[ '" + Utils.UnitsTypesChars[ i ] + "', " + ( Utils.PixelsPerDay( Utils.UnitsTypesFromChar( Utils.UnitsTypesChars[ i ] ) , 1, 100 ) ).ToString().Replace(",", ".") + " ]";
			}
			jsTimescale += "] ";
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

		}
		#endregion




        protected new System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return (System.Web.Profile.DefaultProfile)this.Context.Profile;
            }
        }
    /// <summary>
    /// Casts the context's application instance to ASP.global_asax.
    /// </summary>
    protected new ASP.global_asax ApplicationInstance {
      get {
        return ((ASP.global_asax)(this.Context.ApplicationInstance));
      }
    }
}
}

/*
 * Supplies localized captions for a reports menu page. Page_Load reads mppfile from the query
 * string, loads the language and then replaces each English default caption field with the value
 * Utils.LangValueAp returns for its key. Any exception is caught and its text is stored in mError.
 */
using System;
using System.Net.Sockets;
using System.Net.Security;
using System.Xml;
using System.Drawing.Imaging;
using Velvario.ZENBETRO.Mpp;
using System.Windows.Forms;
using System.Web.UI;
using System.Web.UI.WebControls;
using Velvario.PrintEngine;
using System.Web.UI.HtmlControls;
using System.Web;
using Velvario.Web;

namespace Velvario.Web
{
	public class Reports : System.Web.UI.Page
	{
		protected System.Xml.XmlDocument xmlDoc;
		
		protected string mppfile = "";
		protected string txtProject = "";
		protected string mError = "";
		/// <summary>
		/// These English defaults stay in place for any caption not yet replaced when Page_Load
		/// throws.
		/// </summary>
		protected string m_reports = "Reports";
		protected string m_overview = "Overview...";
		protected string m_currentact = "Current Activities...";
		protected string m_costs = "Costs...";
		protected string m_assignments = "Assignments...";
		protected string m_custom = "Custom...";
		protected string m_close = "Close";
		/// <summary>
		/// Starts as a new Lang, and Utils.LoadLanguage receives it by reference, so it may be
		/// replaced there.
		/// </summary>
		public Lang lang = new Lang();
		protected HtmlForm frmReports;

		protected override void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}
		private void InitializeComponent()
		{
		}

		//-----------------------------------------------------------------------------------------
		protected void Page_Load(object sender, System.EventArgs e)
		{
			try
			{
				mppfile = Request.QueryString["mppfile"];
				txtProject = System.Web.HttpUtility.UrlEncode(txtProject);
				Utils.LoadLanguage(ref lang, this);
				// Each caption is looked up in order, so a failure partway leaves the earlier
				// captions localized and the later ones in English.
				m_reports = Utils.LangValueAp(lang, "kFRMReports");
				m_overview = Utils.LangValueAp(lang, "kFRMReports_Overview");
				m_currentact = Utils.LangValueAp(lang, "kFRMReports_CurrentActivities");
				m_costs = Utils.LangValueAp(lang, "kFRMReports_Costs");
				m_assignments = Utils.LangValueAp(lang, "kFRMReports_Assignments");
				m_custom = Utils.LangValueAp(lang, "kFRMReports_Custom");
				m_close = Utils.LangValueAp(lang, "kPrintPreview_Close");
			}
			catch (System.Exception ex)
			{
				mError = Utils.ErrorHandler("Reports", "Page_Load", ex);
			}
		}
		protected new System.Web.Profile.DefaultProfile Profile
		{
			// Typed view of Context.Profile; the cast throws InvalidCastException if the profile
			// is of another type.
			get
			{
				return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
			}
		}
		protected new ASP.global_asax ApplicationInstance
		{
			get
			{
				return ((ASP.global_asax)(this.Context.ApplicationInstance));
			}
		} 
	}	//	End Class Reports
}	//	End Namespace Velvario.Web

using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Velvario.ZENBETRO.Mpp;

namespace Velvario.Web {
	/// <summary>
	/// Computes the Gantt page range offered for printing or PDF export. The range is capped at the
	/// page limit returned by PrintThrottle.
	/// </summary>
	public class PageSetupRange : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
		protected Velvario.ZENBETRO.Mpp.MPPFile mpp;
		protected System.Web.UI.WebControls.Label labelAll;
		protected System.Web.UI.WebControls.Label labelRange;
		protected System.Web.UI.WebControls.Label labelFrom;
		protected System.Web.UI.WebControls.Label labelTo;
		protected System.Web.UI.HtmlControls.HtmlForm FormPages;
		
		protected bool Empty;
		protected string mError;
		protected int Start, Finish, Radio, Count, Safe, Mode;

		protected void Page_Load(object sender, System.EventArgs e) {
			string mName;

			mName = Request.QueryString["mppfile"];
			// Without an mppfile query value, the page is only flagged Empty and no range is
			// computed.
			if (mName != null) {
				mpp = Utils.OpenMppFile(this, ref mError, true, true, out mName);
				Set();
				SetLanguage();
			}
			else
				Empty = true;
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e) {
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
		private void InitializeComponent() {}
		#endregion

		private void Set() {

			// Ranges are only computed for Gantt views. For other views Start, Finish and Radio
			// stay 0.
			if (mpp.ActiveViewData.ScreenType != ScreenTypes.GANTT_CHART) return;
			// Query values T, S, F and R are parsed with int.Parse, which throws if any of them is
			// missing or not a number.
			Mode = int.Parse(Request["T"]);
			Safe = (Mode == 1) ? PrintThrottle.Print() : PrintThrottle.ConvertToPDF();

			string rd = Request.Url.AbsoluteUri.Substring(0, Request.Url.AbsoluteUri.IndexOf("PageSetupRange.aspx?"));
			PrintGanttChart pgc = new PrintGanttChart(mpp, this, rd
				, Server.MapPath("."), DateTime.Now.Ticks.ToString());
			pgc.SetPage(true);
			// Counts all pages by drawing from page 1 with no upper bound.
			Count = pgc.Draw(true, 1, Int32.MaxValue);
			Start = int.Parse(Request["S"]);
			Finish = int.Parse(Request["F"]);
			Radio = int.Parse(Request["R"]);

			if (Start == 0) Start = 1;
			if (Finish == 0 || Finish > Count) 
				Finish = Count;
			// Radio 0 means no choice yet. For example, with Count 12 and Safe 5 the page picks a
			// range of 1 to 5, and with Count 4 it picks all pages.
			if (Radio == 0) 
				if (Count > Safe) { Radio = 2; Finish = Safe; }
				else Radio = 1;
			if (Radio == 1) { Start = 1; Finish = Count; }
			// A range is cut to Safe pages from Start. For example, Start 4, Finish 12 and Safe 5
			// give Finish 8.
			if (Radio == 2 && Finish - Start + 1 > Safe) 
				Finish = Safe + Start - 1;
			// Keeps Start no greater than Finish, so the range is never reversed.
			if (Start > Finish) Start = Finish;
		}

		private void SetLanguage() {
			labelAll.Text = Utils.LangValue(mpp.Lang, "kFRMPageSetup_Tasks_All");
			labelRange.Text = Utils.LangValue(mpp.Lang, "kFRMPageSetup_Tasks_Range");
			labelFrom.Text = Utils.LangValue(mpp.Lang, "kFRMPageSetup_Tasks_From");
			labelTo.Text = Utils.LangValue(mpp.Lang, "kFRMPageSetup_Tasks_To");
		}
	}
}

using System;
using Xpedite = Velvario.Xpedite;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Velvario.Web;

namespace Velvario.Web
{
	public partial class GanttChartPrint : System.Web.UI.Page
    {
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.WebControls.PlaceHolder objHolder;
		protected string mError = "";

		private void UpdateErrors()
		{
			this.mError += this.MyPrintController.Errors;
		}

		private void Print_Report()
		{
			this.MyPrintCtrl.PrintHowList.Add(PrintEngine.PrintTypes.AS_IS);
			this.MyPrintCtrl.PrintWhatList.Add(PrintEngine.PrintTypes.GANTT_CHART_LANDSCAPE);

			// The cached export info is read once and removed, so a later request does not pick up
			// the same entry.
			this._expViewExportInfo = (Velvario.Web.ExportViewInfo) this.MyPageCache["__CurrentExporViewType"];
			this.MyPageCache.Remove("__CurrentExporViewType");
			if (this._expViewExportInfo != null)
			{
				// A "N"-format GUID gives each request its own PNG name in the application root,
				// so concurrent prints do not overwrite each other's file.
				this._expViewExportInfo.OutputPath = this.Request.PhysicalApplicationPath + Guid.NewGuid().ToString("N") + "ganttchart.png";
				this.MyPrintCtrl.GanttChartComponent = new Velvario.Web.GanttChartComponent(this._expViewExportInfo);
			}
		
			this.mError = "";
			this.MyPrintCtrl.PrintManagerComponent.EmailParams = (eMailClientParms)this.Session["eMailClientParms"];
			this.MyPrintCtrl.PrintManagerComponent.ReportFooter = this.ApplicationResourceObject.GetStringProperty((ApplicationResourceSet.StringResourceID)ApplicationResourceSet.LocalItemID.ProjectName).Value + "\n" +
				this.ApplicationResourceObject.GetStringProperty((ApplicationResourceSet.StringResourceID)ApplicationResourceSet.LocalItemID.PrintHeader).Value + "\n" +
				this.ProjectItemID.SiteCode;

			this.MyPrintCtrl.PrintManagerComponent.RenderWaitHTML();
			Xpedite.Application.RollbackAll();
            Software.Components.Persistence.Application.CreationManager.ClearCache();

			// The first wait window is 20 seconds, polled every 500 ms.
			DateTime dt = DateTime.Now;
			TimeSpan ts = new TimeSpan(0,0,0,20);
			dt = dt.Add(ts); //We extend the amount of time to wait for the 
								  //callback from the client.  We want to wait a while in case of
								  //network traffic.
			
			
			bool fStopWaiting = false;
			// After the window expires, PingServer is registered once and IsReady gets one more
			// check after 2 seconds, so the whole wait is about 22 seconds before the timeout
			// error is set.
			while (this.MyPrintController.IsReady == false) 
			{

				//The Idea here is to keep the session alive while we wait, thus we "call back" to keep the session 
				//variable active.
				if (fStopWaiting == false)
				{
					if (dt > DateTime.Now)
					{
						//No need to update every 10 milliseconds doing this every half second will suffice.
						System.Threading.Thread.Sleep(500);
						continue;  //Go back to top and make sure we are ready!
					}
					else
					{
						dt = DateTime.Now;
						dt = dt.Add(ts);
						this.ClientScript.RegisterClientScriptBlock(this.GetType(), "GanttChartPrint_Print_Report",
							"PingServer();", true);
						fStopWaiting = true;
					}
					System.Threading.Thread.Sleep(2000);  //We wait a little longer for the client to come back
					continue;   //We allow our ready checker a last chance to tell us we are done
							   
				}
				else
				{
					//We realized the client is not responding! It is probably out of session
					this.mError = "Print Preview Timeout";
					return;
				}
				
			}
			ExportOneViewWithPDF ox = this.MyPrintCtrl.PrintManagerComponent.ExportOneView;
			string exportFileName = Guid.NewGuid().ToString("N") + "GanttChart2.png";

			if (ox != null)
			{
				// The previous output file becomes the input of the next export, and the new
				// output gets a fresh name.
				ox.InputPath = ox.OutputPath;
				ox.OutputPath = Request.PhysicalApplicationPath + exportFileName;
				this.MyPrintCtrl.PrintManagerComponent.ExportOneView = ox;
			}
			// The iframe URL uses the same file name that was written under
			// PhysicalApplicationPath, so the browser requests that exported file.
			this.Response.Write(this.MyPrintCtrl.PrintManagerComponent.GetHTMLIframe(Request.ApplicationPath + "/" + exportFileName));
		}
	}
}

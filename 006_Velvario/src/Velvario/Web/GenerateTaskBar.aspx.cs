/*
 * Renders one task's Gantt bar as a GIF image, using its settings from the query string. The page
 * opens the project file through Utils.OpenMppFile and looks up the named view. It then draws the
 * task's bar onto a bitmap cleared to Thistle, once per task row, and writes the result to the
 * response stream through SaveGIFWithNewColorTable.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Drawing;
using System.Drawing.Imaging;

using Velvario.ZENBETRO.Mpp;
using System.Web.SessionState;

namespace Velvario.Web
{
    public partial class Migrated_GenerateTaskBar : GenerateTaskBar, IRequiresSessionState
    {
        protected void Page_Load(object sender, System.EventArgs e)
        {
            Response.Expires = 60;
            int width = int.Parse(Request["Width"]);
            // Requested sizes above 32760 pixels are clamped rather than rejected.
            if (width > 32760) width = 32760;
            int height = int.Parse(Request["Height"]);
            if (height > 32760) height = 32760;
            Bitmap image = new Bitmap(width, height, PixelFormat.Format32bppArgb);

            // Set up the graphic objects
            Graphics graphic = System.Drawing.Graphics.FromImage(image);
            string mppfile = "";
            string mError = "";
            Velvario.ZENBETRO.Mpp.MPPFile mpp = Utils.OpenMppFile(this, ref mError, false, true, out mppfile);
            string viewname = Request["ViewName"];
            Velvario.ZENBETRO.Mpp.ViewData vd = mpp.Views[viewname];
            // The file's default date format is kept as the fallback for a view layout format of
            // 255.
            int datefmt = vd.mFile.OptionsViewDate.Default;
            int tdatefmt = vd.GLayout.DateFormatType;
            // a format of 255 means use the default format
            tdatefmt = (tdatefmt == 255) ? datefmt : tdatefmt;


            graphic.Clear(System.Drawing.Color.Thistle);

            float pixelsperday = Convert.ToSingle(Request["pixelsperday"]);
            float pixelsperday_template = pixelsperday;
            int taskrows = Convert.ToInt32(Request["taskrows"]);
            int rowheight = Convert.ToInt32(Request["rowheight"]);
            DateTime xdate = System.Convert.ToDateTime(Request["refdate"]);
            int taskindex = int.Parse(Request["taskindex"]);

            Task task = mpp.getTaskByUniqueID(taskindex);
            // A startdate in the query overrides the task's own Start value.
            DateTime startdate = (Request["startdate"] != null) ? Convert.ToDateTime(Request["startdate"])
              : (DateTime)task.Start;

            float barwidth = pixelsperday;
            float barheight = vd.GLayout.BarHeight;

            // distance between task bar start date and time 0 (from the selected date)
            System.TimeSpan ts = startdate - xdate;
            // With startdate three days after refdate and pixelsperday 10, ts is 3 days and x is
            // -30, so the drawing origin shifts left by that span.
            int x = -(int)(ts.TotalDays * pixelsperday);
            int y = 0;

            // Bars are 3D unless the Options3DBars cookie exists and parses as false; a
            // non-boolean cookie value makes bool.Parse throw.
            bool use3DBars = (Request.Cookies["Options3DBars"] == null) || bool.Parse(Request.Cookies["Options3DBars"].Value);

            for (int trow = 0; trow < taskrows; trow++)
            {
                // The bar is placed below the view's TextTop rows for this task row: with TextTop
                // 1 and rowheight 20, the first bar sits at y = 20.
                y += vd.TextTop[trow] * rowheight;
                if (use3DBars)
                {
                    task.DrawBar3D(graphic, mpp, false, vd, new SizeF(barwidth, barheight), new Point(x, y), tdatefmt, trow, true, pixelsperday_template, true);
                }
                else
                {
                    task.DrawBar(graphic, mpp, false, vd, new SizeF(barwidth, barheight), new Point(x, y), tdatefmt, trow, true, pixelsperday_template, true);
                }
                // Skips the TextBottom rows plus the bar row itself, so with TextBottom 0 the next
                // row starts at y = 40.
                y += (vd.TextBottom[trow] + 1) * rowheight;
            }

            // Thistle, the cleared background colour, is passed to the GIF encoder together with a
            // 256-colour table.
            SaveGIFWithNewColorTable(image, Response.OutputStream, 256, true, System.Drawing.Color.Thistle);
            image.Dispose();
        }
        #region Web Form Designer generated code
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            // The designer setup runs before the base page initialisation.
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
    }
}

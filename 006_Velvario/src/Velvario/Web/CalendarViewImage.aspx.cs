/*
 * Draws the background bitmap for one week of a calendar view and streams it to the response as a
 * GIF. Width and Height come from the query string, and the Bitmap constructor limits each to
 * 32760. The project file is opened through Utils, and the project calendar decides which of the
 * seven day columns get a gray hatch. Only the "CalWeekBack" value of "what" paints anything. Any
 * other value sends the blank, fully transparent bitmap.
 */
namespace Velvario.Web
{
    using Velvario.ZENBETRO.Mpp;
    using Velvario.Web;
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;

    public class CalendarViewImage : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
    {
        protected System.Web.UI.HtmlControls.HtmlForm Form1;

		protected System.Web.Profile.DefaultProfile Profile
		{
			get 
			{
				return (this.Context.Profile as System.Web.Profile.DefaultProfile);
			}
		}
		protected ASP.global_asax ApplicationInstance
		{
			get 
			{
				return (this.Context.ApplicationInstance as ASP.global_asax);
			}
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
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
		}
		#endregion

        /// <summary>
        /// Draws the week columns onto an in-memory bitmap and writes it straight to
        /// Response.OutputStream, so the page sends no HTML of its own.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Lets the browser cache the image for 60 minutes.
            Response.Expires = 60;
            string mImageWhat = Request["what"];
            int mWidth = int.Parse(Request["Width"]);
            // Caps the requested size at 32760 pixels. A missing or non-numeric Width or Height
            // makes int.Parse throw before any drawing starts.
            if(mWidth > 32760)mWidth = 32760;
            int mHeight = int.Parse(Request["Height"]);
            if(mHeight > 32760)mHeight = 32760;
            // A new 32bpp ARGB bitmap starts fully transparent, which is what other "what" values
            // end up sending.
            Bitmap objBmpInBrowser = new Bitmap(mWidth, mHeight, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            Graphics objGrpInBrowser;
            objGrpInBrowser = Graphics.FromImage(objBmpInBrowser);

            String mPath = "";
            String mError = "";
            MPPFile mpp = Utils.OpenMppFile(this, ref mPath, false, true, out mError);
            ViewData CView = mpp.ActiveViewData;

            switch (mImageWhat)
            {
                case "CalWeekBack":
                    Color aColorUnDrawable = Color.Gray;
                    Color aColorDrawable = Color.White;

                    DateTime mStartDate = Convert.ToDateTime(Request["WeekStartDate"]);
                    DateTime mEndDate = mStartDate;
                    MPXCalendar mCalendar = mpp.GetProjectCalendar();
                    // Fixed left edges of the seven day columns, each about 123 pixels wide,
                    // independent of the requested Width. For example, column i = 2 spans x = 245
                    // to 368, so its rectangle is 123 pixels wide.
                    int [] PixelsPosition = new int[8] {0, 122, 245,368,491,614,737,860};
                    objGrpInBrowser.Clear(aColorDrawable);
                    for (int i = 0; i < 7; i++)
                    {
                        // mEndDate walks forward one day per column from WeekStartDate. Only days
                        // the project calendar reports as non-working get the 20 percent
                        // gray-on-white hatch.
                        if (!mCalendar.isWorkingDate(mEndDate))
                        {
                            HatchBrush objBrh_UnDrawable;
                            objBrh_UnDrawable = new HatchBrush(HatchStyle.Percent20, aColorUnDrawable, aColorDrawable);
                            Rectangle mRect = new Rectangle(PixelsPosition[i], 0, PixelsPosition[i + 1] - PixelsPosition[i], mHeight - 1);
                            objGrpInBrowser.FillRectangle(objBrh_UnDrawable, mRect);
                        }
                        // Draws a silver separator one pixel left of each column's right edge. It
                        // is skipped after the seventh column, so there are six lines.
                        if (i<6) objGrpInBrowser.DrawLine(System.Drawing.Pens.Silver, PixelsPosition[i + 1] - 1, 0, PixelsPosition[i + 1] - 1, mHeight - 1);
                        mEndDate = mEndDate.AddDays(1);
                    }
                    break;
            }
            // Re-encodes the bitmap as a GIF with a 256-colour table and sends it out. The bitmap
            // is disposed only after the encoder has finished writing.
            Velvario.Web.GenerateTaskBar.SaveGIFWithNewColorTable(objBmpInBrowser, Response.OutputStream, 256, true, Color.Thistle);
            objBmpInBrowser.Dispose();
        }
    }
}

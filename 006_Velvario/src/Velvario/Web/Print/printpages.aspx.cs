/*
 * Produces the header frame of a print preview. Page_Load opens the project file named in the
 * query string and lets AbstractPrintFrames.InitializeDataAfterEngine build the printable content
 * and its printer settings. It then copies the usable page size in pixels and the page, column and
 * row counts into public fields. Errors are written directly into the response.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.Security;
using System.Web.UI.HtmlControls;

using Velvario.ZENBETRO;
using Velvario.ZENBETRO.Mpp;
using Velvario.PrintEngine;

namespace Velvario.Web.Print
{
    /// <summary>
    /// Summary description for PrintTop.
    /// </summary>
    public class PrintTop : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
    {
        protected System.Web.UI.HtmlControls.HtmlForm Form1;

        protected new ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)Context.ApplicationInstance;
            }
        }

        protected new System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }


        /// <summary>
        /// Top frame - send the html header
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            Response.Expires = -1;


            try
            {

                this.mppfile = this.Request.QueryString["mppfile"];

                // OpenMppFile writes the resolved file name back through its out parameter,
                // replacing the query-string value read above, and collects any error text in
                // mError.
                this.mpp = Utils.OpenMppFile(this, ref this.mError, true, true, out this.mppfile);
                
                PrinterSettingsWeb settings;
                
                IPrintable tPrintable = AbstractPrintFrames.InitializeDataAfterEngine(this, out settings);

                // UsefulSizePixels gives the usable page area in pixels, which replaces the 100 by
                // 100 defaults.
                PageWidth = settings.UsefulSizePixels.Width;
                PageHeight = settings.UsefulSizePixels.Height;
                NumberOfPages = tPrintable.NumberOfPages;
                this.Columns = tPrintable.NumberOfColumns;
                Lines = tPrintable.NumberOfRows;

            }
            catch (PrintJobTooComplex pjce)
            {
                // Jobs that are too complex and columns that are too wide write a plain-text
                // message and end the response, so nothing after this point is rendered.
                Response.Write("PrintJobTooComplex " + pjce.Message);
                Response.End(); 
            }
            catch (ColumnTooWideException cte)
            {
                Response.Write("ColumnTooWideException " + cte.Message);
                Response.End();
            }
            catch (Exception ee)
            {

                // Any other error is HTML-encoded into a small-font div and rendering continues.
                // The fields keep whatever values they held when the exception occurred.
                Response.Write("<DIV style=\"font-size:8pt;\">Error: " + HttpUtility.HtmlEncode(ee.Message)
                    + "<DIV>");
            }
        }

        public string mppfile = "";
        public string mError = "";
        public MPPFile mpp;
        public int PageWidth = 100;
        public int PageHeight = 100;

        /// <summary>
        /// Columns and Lines come from NumberOfColumns and NumberOfRows. They stay 0, like
        /// NumberOfPages, if setup fails before they are assigned.
        /// </summary>
        public int Columns;
        public int Lines;

        public int NumberOfPages;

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
    }

}

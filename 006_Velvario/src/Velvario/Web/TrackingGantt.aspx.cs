/*
 * Serves a tracking Gantt screen: on each load it reads the mppfile query value, gets an MPPFile
 * through Utils.OpenMppFile and copies the active view's split position into Split.
 * SetCustomCapabilities turns on the sorting, layout and editing features this screen offers.
 * AssociatedScreenType reads the MPPFile kept in session under "MPP" rather than the mpp field.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;

using Velvario.ZENBETRO.Mpp;

namespace Velvario.Web
{
    public partial class TrackingGantt : Velvario.Web.ScreenView, IRequiresSessionState
    {
        public string mppfile;
        public MPPFile mpp;
        public string mError;
        /// <summary>
        /// Default split position, kept when the file has no active view data.
        /// </summary>
        public string Split = "300";
        protected void Page_Load(object sender, EventArgs e)
        {           
            // The out argument on the next line replaces this value once OpenMppFile returns.
            mppfile = Request.QueryString["mppfile"];
            this.mpp = Utils.OpenMppFile(this, ref this.mError, true, true, out mppfile);
            Velvario.ZENBETRO.Mpp.ViewData vd = this.mpp.ActiveViewData;
            if (vd != null)
            {
                // Stored as text, so a split of 450 becomes "450".
                this.Split = vd.Split.ToString();
            }
        }

        public override void SetCustomCapabilities()
        {
            this.Capabilities.CanSort = true;
            this.Capabilities.CanFilter = true;
            this.Capabilities.CanPagination = true;
            this.Capabilities.CanShowOutline = true;
            this.Capabilities.CanZoom = true;
            this.Capabilities.CanFind = true;
            this.Capabilities.CanInsertGridColumn = true;
            this.Capabilities.CanTimescale = true;
            this.Capabilities.CanLayout = true;
            this.Capabilities.CanOutdent = true;
            this.Capabilities.CanIndent = true;
            this.Capabilities.CanLink = true;
            this.Capabilities.CanUnlink = true;
            this.Capabilities.CanAssignRessources = true;
        }

        public override Velvario.ZENBETRO.Mpp.ScreenTypes AssociatedScreenType
        {
            get
            {
                MPPFile mpp = this.Session["MPP"] as MPPFile;
                // With no MPPFile in session, or one without an active view, the screen reports
                // itself as a plain Gantt chart.
                if (mpp == null || mpp.ActiveViewData == null) return ScreenTypes.GANTT_CHART;
                return mpp.ActiveViewData.ScreenType;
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
        }
        #endregion
    }
}

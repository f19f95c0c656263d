/*
 * Declares control fields for a page deriving from BasePage and overrides OnInit only to run the
 * inherited initialization.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Velvario.Web;
using Velvario.PrintEngine;
using Velvario.StringEngine;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using Velvario.Services;

namespace Velvario.Web
{
    public partial class ResourceUsageView : BasePage
    {
        /// <summary>
        /// Each control field starts as a new instance rather than null, so code touching it before
        /// any other assignment does not hit a null reference.
        /// </summary>
        protected HtmlForm frmResourceUsage = new HtmlForm();
        protected HtmlInputHidden txtFindPage = new HtmlInputHidden();
        protected HtmlTable tblMain = new HtmlTable();
        protected ImageButton btnPrev = new ImageButton();
        protected ImageButton btnNext = new ImageButton();
        protected Table tblPages = new Table();
        protected Table tblRU = new Table();

        protected override void OnInit(EventArgs e)
        {
            // Calling the base keeps the inherited initialization, which for a Page includes
            // raising the Init event; dropping it would skip both.
            base.OnInit(e);
           
        }
    }
}

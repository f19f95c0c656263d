/*
 * On the first request, sets the baseline date-time format, then on every request checks update
 * rights and reports a read-only error when they are missing.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Velvario.ApplicationDataEngine;
using Velvario.PrintEngine;
using Velvario.StringEngine;
using Velvario.Web;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using Velvario.Services;

namespace Velvario.Web
{
    public partial class TrackingGantt : BasePage
    {
        /// <summary>
        /// Holds quote, comma, quote, a separator placed between quoted values.
        /// </summary>
        protected string Split = "\",\"";

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                // "f" is the standard full date with short time pattern; postbacks leave whatever
                // value is already set.
                BaselineDateTimeFormat = "f";
            }

            // This check runs on postbacks as well as the first load.
            if (!UpdatesAllowed())
            {
                Velvario.Services.Utils.ErrorReadOnlyUser();
                return;
            }
        }
    }
}

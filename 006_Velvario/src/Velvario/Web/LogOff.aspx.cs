/*
 * Removes the current session's user from the global user list. Unless the request carries
 * UserOnly, it also ends the session and redirects to the address saved under LogOff_RedirectTo.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace Velvario.Web
{
	/// <summary>
	/// Summary description for LogOff.
	/// </summary>
	public class LogOff : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm Form1;

		protected void Page_Load(object sender, System.EventArgs e)
        {
            Global.Users.RemoveUser(Session.SessionID);

            if (this.Request["UserOnly"] == null)
            {
                // The target is read before Abandon so it comes from the session being ended.
                string redirect = Session["LogOff_RedirectTo"].ToString();
                Session.Abandon();
                Response.Redirect(redirect);
            }
		}

        protected override void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
        }
	}
}

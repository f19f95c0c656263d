/*
 * Builds two comma-separated lists of quoted, SQL-escaped names on each page load, one from the
 * current view's filter and one from its table. Each source list comes from ToViewString and is
 * walked three items at a time, keeping only the first item of each group.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Windows.Forms;
using Velvario.ZENBETRO.Mpp;
using Velvario.Web;

namespace Velvario.Web
{
    public partial class OpenView : System.Web.UI.Page
    {

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // For example, a list ["A", x, y, "B", x, y] gives FiltersNames 'A','B', and an empty
            // list gives an empty string.
            Filters = CView.Filter.ToViewString();
            FiltersNames = "";
            for (int i = 0; i < Filters.Count; i += 3)
            {
                // A comma goes before every name except the first, so no separator is left at the
                // end.
                if (i != 0)
                {
                    FiltersNames += ",";
                }
                FiltersNames += "'" + Utils.EscapeSQL(Filters[i]) + "'";
            }

            Tables = CView.Table.ToViewString();
            TablesNames = "";
            for (int i = 0; i < Tables.Count; i += 3)
            {
                if (i != 0)
                {
                    TablesNames += ",";
                }
                TablesNames += "'" + Utils.EscapeSQL(Tables[i]) + "'";
            }
        }

        #region Web Form Designer generated code
        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            // InitializeComponent runs before base.OnInit, so its setup is in place before the
            // base class raises Init.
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

/*
 * Declares the controls of the reports list page: a resource drop-down, three start-date text
 * inputs (by, before and after) and the page form. No logic runs in this class; the fields only
 * give code access to those controls.
 */
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Configuration;
using System.Xml.Xsl;
using Velvario.ZENBETRO.Mpp;

namespace Velvario.Web
{
	/// <summary>
	/// Page definition for Reports list
	/// </summary>
	public partial class sreports : System.Web.UI.Page
	{			
		protected System.Web.UI.WebControls.DropDownList ddlResources;
		protected System.Web.UI.HtmlControls.HtmlInputText txtStartBy;
        protected System.Web.UI.HtmlControls.HtmlInputText txtStartBefore;
		protected System.Web.UI.HtmlControls.HtmlInputText txtStartAfter;
	    protected System.Web.UI.HtmlControls.HtmlForm frmSReports;
	}
}

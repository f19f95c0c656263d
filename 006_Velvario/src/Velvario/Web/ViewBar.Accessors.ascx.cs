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
	/// <summary>
	/// Side bar control for switching views; this class adds only typed Profile and
	/// ApplicationInstance accessors to AbstractViewBar.
	/// </summary>
	public partial class ViewBar : AbstractViewBar
	{
		/// <summary>
		/// Hides the base Profile with a typed cast of the context profile, which throws if that
		/// profile is of another type.
		/// </summary>
		protected new System.Web.Profile.DefaultProfile Profile
		{
			get { return ((System.Web.Profile.DefaultProfile)(this.Context.Profile)); }
		}
		protected new ASP.global_asax ApplicationInstance
		{
			get { return ((ASP.global_asax)(this.Context.ApplicationInstance)); }
		}
		
		protected void Page_Load(object sender, System.EventArgs e)
		{
		}

		#region Web Form Designer generated code
		/// <summary>
		/// InitializeComponent runs before base.OnInit so anything it wires is in place when the
		/// base init raises Init.
		/// </summary>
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

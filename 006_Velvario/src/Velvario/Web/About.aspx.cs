/*
 * Fills the About page's two labels from session and application state. Page_Load reads the
 * version and loads the language strings. In PPV mode it shows the license count and the views
 * used; otherwise it switches on the session license type.
 */
namespace Velvario.Web {
	public class About : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
		protected System.Web.UI.WebControls.Label lblTrial;
		protected System.Web.UI.WebControls.Label lblSessions;
		protected System.Web.UI.HtmlControls.HtmlForm frmAbout;
		protected string mVersion;
		public Velvario.ZENBETRO.Mpp.Lang lang = new Velvario.ZENBETRO.Mpp.Lang();
		protected void Page_Load(object sender, System.EventArgs e) {
			// Session Version must be set before this page loads, or ToString throws on the
			// missing value.
			this.mVersion = Session["Version"].ToString();
			Utils.LoadLanguage(ref lang, this);
			if (Application["ApplicationMode"].ToString() == "PPV") {
				this.lblTrial.Visible = true;
				this.lblTrial.Text = "<B>" + Utils.LangValue(lang, "kFRMHeader_TotalLicenses") + ": " + Session["TotalViews"] + "</B>";
				this.lblSessions.Visible = true;
				// Shows TotalViews minus RemainingViews: with 100 and 30 the label reads 70. Both
				// session values must parse as integers.
				this.lblSessions.Text = "<B>" + Utils.LangValue(lang, "kFRMHeader_RemainingViews") + ": " + (int.Parse(Session["TotalViews"].ToString()) - int.Parse(Session["RemainingViews"].ToString())) + "</B>";
			} else {
				try {
					// The cast throws if LicenseType is missing or of another type, and the catch
					// rethrows with a License: prefix. Any license type without a case leaves both
					// labels unchanged.
					LicenseManagement.LicenseTypes licenseType = (LicenseManagement.LicenseTypes)Session["LicenseType"];
					switch (licenseType) {
						case LicenseManagement.LicenseTypes.Complete:
							this.lblTrial.Visible = true;
							this.lblTrial.Text = "<B>" + Utils.LangValue(lang, "kFRMHeader_TotalLicenses") + ": " + LicenseManagement.Number + "</B>";
							this.lblSessions.Visible = true;
							this.lblSessions.Text = "<B>" + Utils.LangValue(lang, "kFRMHeader_ConnectedUsers") + ": " + Global.Users.Count + "</B>";
							break;
						case LicenseManagement.LicenseTypes.Trial:
							this.lblTrial.Visible = true;
							// In the localized text, %1 is replaced with LicenseManagement.Number
							// and %2 with the fixed text 30.
							this.lblTrial.Text = Utils.LangValue(lang, "kFRMHeader_TrialViewsRemaining", 2, false).Replace("%1", LicenseManagement.Number.ToString()).Replace("%2", "30");
							this.lblSessions.Visible = true;
							this.lblSessions.Text = "<B>" + Utils.LangValue(lang, "kFRMHeader_ConnectedUsers") + ": " + Global.Users.Count + "</B>";
							break;
						case LicenseManagement.LicenseTypes.Server:
							this.lblTrial.Visible = true;
							this.lblTrial.Text = "<B>" + Utils.LangValue(lang, "kFRMHeader_TotalLicenses") + ": Unlimited</B>";
							this.lblSessions.Visible = true;
							this.lblSessions.Text = "<B>" + Utils.LangValue(lang, "kFRMHeader_ConnectedUsers") + ": " + Global.Users.Count + "</B>";
							break;
					}
				} catch (System.Exception ex) {
					throw new System.Exception("License: " + ex.Message);
				}
			}
		}
		/// <summary>
		/// InitializeComponent runs before base.OnInit, so anything added to it is in place before
		/// the Init handlers fire.
		/// </summary>
		protected override void OnInit(System.EventArgs e) {
			InitializeComponent();
			base.OnInit(e);
		}
		private void InitializeComponent() {
		}
	}
}

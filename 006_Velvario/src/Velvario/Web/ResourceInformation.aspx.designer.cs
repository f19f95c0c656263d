namespace Velvario.Web
{
	public partial class ResourceInformation
	{
		protected global::System.Web.UI.HtmlControls.HtmlForm frmResourceInformation;
		protected global::System.Web.UI.ScriptManager PageScriptManager;

		protected global::System.Web.UI.WebControls.Label lblTabGeneral;
		protected global::System.Web.UI.WebControls.Label lblTabCost;
		protected global::System.Web.UI.WebControls.Label lblTabNotes;
		protected global::System.Web.UI.WebControls.Label lblTabCustom;

		protected global::System.Web.UI.WebControls.Label lblName;
		protected global::System.Web.UI.WebControls.TextBox txtName;
		protected global::System.Web.UI.WebControls.Label lblInitials;
		protected global::System.Web.UI.WebControls.TextBox txtInitials;
		protected global::System.Web.UI.WebControls.Label lblEmail;
		protected global::System.Web.UI.WebControls.TextBox txtEmail;
		protected global::System.Web.UI.WebControls.Label lblGroup;
		protected global::System.Web.UI.WebControls.TextBox txtGroup;
		protected global::System.Web.UI.WebControls.Label lblAccount;
		protected global::System.Web.UI.WebControls.TextBox txtAccount;
		protected global::System.Web.UI.WebControls.Label lblCode;
		protected global::System.Web.UI.WebControls.TextBox txtCode;
		protected global::System.Web.UI.WebControls.Label lblBooking;
		protected global::System.Web.UI.WebControls.TextBox txtBooking;
		protected global::System.Web.UI.WebControls.Label lblType;
		protected global::System.Web.UI.WebControls.TextBox txtType;
		protected global::System.Web.UI.WebControls.Label lblMaterial;
		protected global::System.Web.UI.WebControls.TextBox txtMaterial;
		protected global::System.Web.UI.WebControls.Label lblOwner;
		protected global::System.Web.UI.WebControls.TextBox txtOwner;
		protected global::System.Web.UI.WebControls.CheckBox chkGeneric;
		protected global::System.Web.UI.WebControls.CheckBox chkBudget;
		protected global::System.Web.UI.WebControls.CheckBox chkInactive;

		protected global::System.Web.UI.WebControls.Label lblNameT;
		protected global::System.Web.UI.WebControls.TextBox txtNameT;
		protected global::System.Web.UI.WebControls.Label lblCost;
		protected global::System.Web.UI.WebControls.TextBox txtAccrual;

		protected global::System.Web.UI.WebControls.Label lblNameN;
		protected global::System.Web.UI.WebControls.TextBox txtNameN;
		protected global::System.Web.UI.WebControls.Label lblNotes;
		protected global::System.Web.UI.WebControls.TextBox txtNotes;

		protected global::System.Web.UI.WebControls.Label lblNameC;
		protected global::System.Web.UI.WebControls.TextBox txtNameC;
		protected global::System.Web.UI.WebControls.Label lblCustom;
		protected global::System.Web.UI.WebControls.Table tblCustom;
		protected global::System.Web.UI.WebControls.TableHeaderRow TableHeaderRow1;
		protected global::System.Web.UI.WebControls.TableHeaderCell tblField;
		protected global::System.Web.UI.WebControls.TableHeaderCell tblValue;

		protected global::System.Web.UI.WebControls.TextBox txtTab;
		protected global::System.Web.UI.WebControls.Button btnOK;
		protected global::System.Web.UI.WebControls.Button btnCancel;
	}
}

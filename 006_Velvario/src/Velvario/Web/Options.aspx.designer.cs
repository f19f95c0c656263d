using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace Velvario.Web
{
	public partial class ColaborateOptions
	{
		protected HtmlForm frmCollabOpt;

		// Tabs
		protected Label lblTabView;
		protected Label lblTabGeneral;
		protected Label lblTabCalendar;
		protected Label lblTabCollaborate;

		// View
		protected Label lblDateFormat;
		protected DropDownList ddlDateFormat;
		protected Label lblCurrency;
		protected Label lblSymbol;
		protected TextBox txtSymbol;
		protected Label lblDecimal;
		protected TextBox txtDecimal;
		protected Label lblPlacement;
		protected DropDownList ddlPlacement;
		protected Label lblShow;
		protected CheckBox chkShow3D;
		protected Label lblVProjectLinkingOptions;
		protected CheckBox chkVShowSuccessors;
		protected CheckBox chkVShowLinksFormOnOpen;
		protected CheckBox chkVShowPredecessors;
		protected CheckBox chkVAutoAcceptDifferences;
		protected Label lblOutline;
		protected CheckBox chkIndent;
		protected CheckBox chkProject;
		protected CheckBox chkNumber;
		protected CheckBox chkTasks;
		protected CheckBox chkSymbol;

		// General
		protected Label lblUsername;
		protected TextBox txtUsername;
		protected Label lblUnits;
		protected Label lblMinutes;
		protected DropDownList ddlMinutes;
		protected Label lblWeeks;
		protected DropDownList ddlWeeks;
		protected Label lblHours;
		protected DropDownList ddlHours;
		protected Label lblMonths;
		protected DropDownList ddlMonths;
		protected Label lblDays;
		protected DropDownList ddlDays;
		protected Label lblYears;
		protected DropDownList ddlYears;
		protected CheckBox chkSpace;

		// Calendar
		protected Label lblCalendar;
		protected Label lblWeek;
		protected DropDownList ddlWeek;
		protected Label lblYear;
		protected DropDownList ddlMonth;
		protected Label lblStart;
		protected TextBox txtStart;
		protected Label lblEnd;
		protected TextBox txtEnd;
		protected Label lblPerDay;
		protected TextBox txtPerDay;
		protected Label lblPerWeek;
		protected TextBox txtPerWeek;
		protected Label lblPerMonth;
		protected TextBox txtPerMonth;

		// Collaborate
		protected Label lblCollaborationOptions;
		protected Label lblCollaborateUsing;
		protected DropDownList cboCollaborateUsing;
		protected Label lblProjectServerURL;
		protected TextBox txtProjectServerURL;
		protected Button btnTestConnection;
		protected Label lblIdentification;
		protected RadioButton rdoWindowsUserAccount;
		protected RadioButton rdoMSProjectServerUser;
		protected Label lblGoTo;

		// Buttons
		protected TextBox txtTab;
		protected Button btnOK;
		protected Button btnCancel;
	}
}

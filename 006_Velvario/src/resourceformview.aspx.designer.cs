using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

/// <summary>The controls of Views/ResourceFormView.aspx.</summary>
public partial class Views_resourceformview
{
    protected HtmlForm frmResourceFormView;
    protected Panel pnlTopPanel;
    protected Label lblResourceName;
    protected TextBox txtResourceName;
    protected Label lblInitials;
    protected TextBox txtInitials;
    protected Label lblMaxUnits;
    protected TextBox txtMaxUnits;
    protected Button btnPrevious;
    protected Button btnNext;
    protected HtmlGenericControl grbCosts;
    protected Label lblStdRate;
    protected TextBox txtStdRate;
    protected Label lblPerUse;
    protected TextBox txtPerUse;
    protected Label lblOvtRate;
    protected TextBox txtOvtRate;
    protected Label lblAccrueAt;
    protected TextBox txtAccrueAt;
    protected Label lblBaseCal;
    protected TextBox txtBaseCal;
    protected Label lblGroup;
    protected TextBox txtGroup;
    protected Label lblCode;
    protected TextBox txtCode;
    protected Utils_ResourceFormBottomPanel pnlBottomPanel;
}

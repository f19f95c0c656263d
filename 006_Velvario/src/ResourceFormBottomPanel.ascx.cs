using System.Web.UI;
using System.Web.UI.WebControls;

public partial class Utils_ResourceFormBottomPanel : System.Web.UI.UserControl
{
}

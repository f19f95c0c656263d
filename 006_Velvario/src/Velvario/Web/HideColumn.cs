using System.Web.UI;

namespace Velvario.Web
{
    /// <summary>
    /// Base page of the Hide Column dialog (HideColumn.aspx inherits Migrated_HideColumn).
    /// </summary>
    public abstract class HideColumn : Page
    {
    }
}

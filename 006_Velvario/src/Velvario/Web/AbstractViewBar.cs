using System.Collections;
using System.Web.UI;

namespace Velvario.Web
{
	/// <summary>Base of the view bar control (Utils/ViewBar.ascx): the items it shows.</summary>
	public abstract class AbstractViewBar : UserControl
	{
		public ViewBarItemsCollection Items = new ViewBarItemsCollection();
	}

	/// <summary>The entries of the view bar, in order.</summary>
	public class ViewBarItemsCollection : CollectionBase
	{
		public void Add(ViewBarItem item)
		{
			List.Add(item);
		}

		public ViewBarItem this[int index]
		{
			get { return (ViewBarItem)List[index]; }
		}
	}
}

/*
 * Base record for one printed page: its page and column index, and a zoom percentage that defaults
 * to 100 on both axes.
 */
using System.Drawing;
using System.Drawing.Printing;
using Velvario.ZENBETRO.Mpp;

namespace Velvario.Web.HReports
{
	public abstract class PageInfoBase
	{
		public int PageIndex, ColumnIndex;
		public Point Zoom = new Point(100, 100);

		public override string ToString()
		{
			return PageIndex + "\n" + Zoom + "\n";
		}

		protected PageInfoBase(){}

		public virtual bool IsBlank
		{
			get {return false; }
			set {}
		}
	}
}

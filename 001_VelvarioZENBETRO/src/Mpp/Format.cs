/*
 * Groups a view's text, bar and box style collections and an optional timescale, each paired with
 * a Has flag that is kept apart from the collection itself. A new instance has every flag false,
 * empty collections, a null Timescale and zero Rows.
 */
using System;
using System.Collections;

namespace Velvario.ZENBETRO.Mpp
{
	/// <summary>
	/// Summary description for Format.
	/// </summary>
	[Serializable]
	public class Format
	{
		public Boolean HasTextStyles;
		public Boolean HasBarStyles;
		public Boolean HasBoxStyles;
		public Boolean HasTimescale;
		public Hashtable TextStyles;
		public ArrayList BarStyles;
		public ArrayList BoxStyles;
		public Timescale Timescale;
		public int Rows;

		public Format()
		{
			this.HasTextStyles = false;
			this.HasBarStyles = false;
			this.HasBoxStyles = false;
			this.HasTimescale = false;
			this.TextStyles = new Hashtable();
			this.BarStyles = new ArrayList();
			this.BoxStyles = new ArrayList();
			
			this.Timescale = null;

			this.Rows = 0;


		}
	}
}

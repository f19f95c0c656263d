using System;
using System.Web;
using System.Management;
using System.Windows.Forms;

namespace Velvario.Print
{
	// Description: Legend Type for HReports Legends
	public enum LegendType
	{
		/// <summary>
		/// First member is 0, so unset LegendType fields default here.
		/// </summary>
		EveryPage,
		LegendPage,
		None
	}
}

/*
 * Describes one page of a simple report as the grid row and column indexes it shows, which the
 * print computations fill in.
 */
using System;
using Velvario.PrintEngine;
using System.Collections;
using Velvario.ZENBETRO.Mpp;

namespace Velvario.Web.HReports
{
	public class PageInfoSimpleReport : PageInfoBase, IDisposable
	{
		public ArrayList GridRowsIndexes = new ArrayList();
		public ArrayList GridColumnsIndexes = new ArrayList();

		/// <summary>
		/// Reads the last boxed index; on an empty list the index is -1 and ArrayList throws.
		/// </summary>
		public int LastRowIndex
		{
			get 
			{
				return (int) GridRowsIndexes[GridRowsIndexes.Count - 1];
			}
		}

		public int LastColumnIndex
		{
			get 
			{
				return (int) GridColumnsIndexes[GridColumnsIndexes.Count - 1];
			}
		}

		#region IDisposable Members

		public void Dispose()
		{
		}

		#endregion

		public PageInfoSimpleReport()
		{
		}
	}
}

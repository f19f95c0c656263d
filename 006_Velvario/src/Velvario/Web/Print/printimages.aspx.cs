/*
 * Turns a print request's query values into an ordered list of page numbers, then renders it in
 * one of two ways. Without the "html" parameter it writes a comma-separated list of page numbers;
 * with it, it writes a table of image tags pointing at PrintPage.aspx. Page_Load reads totalpages,
 * pages, copies and collate and passes them to PageList. PageList parses single numbers and ranges
 * through Add, then repeats the result once per copy.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace Velvario.Web.Print
{
	public partial class PrintImages : System.Web.UI.Page
	{
		protected HtmlForm Form1;
		/// <summary>
		/// Filled only when the "html" parameter is absent, with page numbers such as "1, 2, 3".
		/// </summary>
		public Velvario.ZENBETRO.util.StringBuilder2 pages = new Velvario.ZENBETRO.util.StringBuilder2();
		/// <summary>
		/// Filled only when "html" is present, with one table row per page entry.
		/// </summary>
		public Velvario.ZENBETRO.util.StringBuilder2 imagesHTML = new Velvario.ZENBETRO.util.StringBuilder2();
		public int TotalPages = 1;
		public ArrayList PagesList = new ArrayList();
		public bool EnableJavaScript = true;

		protected new ASP.global_asax ApplicationInstance
		{
			get { return (ASP.global_asax) this.Context.ApplicationInstance; }
		}

		protected new System.Web.Profile.DefaultProfile Profile
		{
			get { return (System.Web.Profile.DefaultProfile) this.Context.Profile; }
		}

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Any value of "html", even an empty one, switches output to the image table.
			EnableJavaScript = Request["html"] == null;  // be SURE about this!
			string SessionID = AbstractPrintFrames.SessionIDForPage(this);
			try
			{
				// A missing or non-numeric totalpages makes the parse throw, so TotalPages stays 1
				// and only page 1 can pass Add.
				TotalPages = int.Parse(Request["totalpages"]);
			}
			catch
			{
			}
			if (Request["pages"] != null)
			{
				PagesList = PageList(
					Request["pages"],
					TotalPages,
					PageSetup.intParse( Request["copies"], 1 ),
					Request["collate"] != "0" );

				System.Random random = new Random();

				if (!EnableJavaScript) imagesHTML += "<TABLE>";

				bool first = true;
				int index = -1;
				foreach (int p in PagesList)
				{
					index++;
					// Marks the final entry so its image gets the imgpdflast class instead of
					// imgpdfnormal.
					bool last = index + 1 == PagesList.Count;
					if (EnableJavaScript)
					{
						if (!first) pages += ", ";
						pages += p.ToString();
					}
					else
					{
						imagesHTML +=
							"<TR><TD><IMG src=\"PrintPage.aspx?index=" + p +
							"&SessionID=" + SessionID + "&rnd=" + random.Next() +
							"\" class='" + ( last ? "imgpdflast" : "imgpdfnormal" ) + "'>" +
							( last ? "" : "" ) + "</TD></TR>";
					}
					first = false;
				}
				if (!EnableJavaScript) imagesHTML += "</TABLE>";
			}
		}

		public static void Add(int page, int TotalPages, ArrayList PagesList)
		{
			// Pages outside 1..TotalPages are dropped and repeats are ignored, so "1,1-3" yields
			// 1, 2, 3.
			if (page < 1 || page > TotalPages) return;
			if (!PagesList.Contains(page)) PagesList.Add(page);
		}

		public static ArrayList PageList(string PagesString, int NumberOfPages, int Copies, bool Collate)
		{
			ArrayList PagesList = new ArrayList();
			foreach (string piece in PagesString.Split( ',', ';' ))
			{
				// Doubled separators such as "1,,2" produce empty pieces, which are skipped.
				if (piece == null || piece == "") continue;
				try
				{
					int i = int.Parse(piece);
					Add(i, NumberOfPages, PagesList);
					continue;
				}
				catch
				{
				}
				// A piece that is not a plain number is tried as a range, and a reversed range
				// walks downward: "5-2" adds 5, 4, 3, 2.
				string[] range = piece.Split('-');
				if (range == null || range.Length != 2) continue;
				try
				{
					int x = int.Parse(range[0]);
					int y = int.Parse(range[1]);
					bool increasing = (x < y);
					for (int i = x; increasing ? i <= y : i >= y; i += increasing ? 1 : -1) Add(i, NumberOfPages, PagesList);
				}
				catch
				{
				}
			}

			// For pages 1,2 with two copies, collated output is 1,2,1,2 and uncollated is 1,1,2,2.
			// Copies of 1 or less return the list unchanged.
			if (Copies > 1)
			{
				if (Collate)
				{
					ArrayList collated = new ArrayList();
					for (int cn = 0; cn < Copies; cn++ )
						collated.AddRange( PagesList );

					return collated;
				}
				else
				{
					ArrayList collated = new ArrayList();
					foreach (int pg in PagesList)
						for (int cn = 0; cn < Copies; cn++ )
							collated.Add( pg );

					return collated;
				}
			}
			else
			{
				return PagesList;
			}
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}

		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
		}
		#endregion
	}
}

using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Web.UI.WebControls;
using Velvario.HReports;
using Velvario.HPV_Solo.Screens;
using Velvario.ZENBETRO.Mpp;

namespace Velvario.Web.Print
{
	/// <summary>Base of the Page Setup dialog (print/PageSetup.aspx).</summary>
	public abstract class PageSetup : System.Web.UI.Page
	{
		public MPPFile mpp;
		/// <summary>What the dialog sets up: a report, or else the view of the main page.</summary>
		public ReportBase rb;
		public ScreenControl sc;
		/// <summary>The paper sizes the dialog offers.</summary>
		public PageSize[] PageSizes;

		/// <summary>Shows the page settings in the dialog's controls.</summary>
		public abstract void SetControls();
		/// <summary>Takes the page settings from the dialog's controls.</summary>
		public abstract void LoadFromControls();

		// which parts of the dialog apply to what it sets up
		public abstract bool HasTimescale { get; }
		public abstract bool HasLegend { get; }
		public abstract bool HasNotes { get; }
		public abstract bool HasGrid { get; }
		public abstract bool HasCalendar { get; }
		public abstract bool HasControlOfType(System.Windows.Forms.Control c, Type t);

		/// <summary>Shows a date in a month list (values 1 to 12) and day and year boxes.</summary>
		public static void SetDateToControls(DateTime date, DropDownList month, TextBox day, TextBox year)
		{
			month.SelectedValue = date.Month.ToString();
			day.Text = date.Day.ToString();
			year.Text = date.Year.ToString();
		}

		/// <summary>The date of a month list and day and year boxes (what SetDateToControls shows).</summary>
		public static DateTime LoadDateFromControls(DropDownList month, TextBox day, TextBox year)
		{
			return new DateTime(intParse(year.Text, 2000), intParse(month.SelectedValue, 1), intParse(day.Text, 1));
		}

		/// <summary>Width and height of the dialog's window, as the main page's script opens it.</summary>
		public static string RequiredWindowSize = "600,450";

		/// <summary>Pixels per inch of the page images (AbstractPrintFrames.DPI).</summary>
		const int DPI = 96;

		/// <summary>
		/// The paper sizes offered: those of the printer, or without one (the server prints to
		/// images) the common sizes. Sizes are in pixels at DPI.
		/// </summary>
		public static PageSize[] GetPageSizes(PrinterSettings printer)
		{
			if (printer != null)
			{
				PageSize[] sizes = new PageSize[printer.PaperSizes.Count];
				for (int i = 0; i < sizes.Length; i++)
				{
					PaperSize paper = printer.PaperSizes[i];
					// PaperSize measures in hundredths of an inch
					sizes[i] = new PageSize(paper.PaperName, new Size(paper.Width * DPI / 100, paper.Height * DPI / 100));
				}
				return sizes;
			}
			// width and height in inches
			string[] names = { "Letter", "A4", "Legal", "Tabloid", "Executive", "A3", "A5", "B4", "B5" };
			float[,] inches = { { 8.5f, 11f }, { 8.27f, 11.69f }, { 8.5f, 14f }, { 11f, 17f }, { 7.25f, 10.5f }, { 11.69f, 16.54f }, { 5.83f, 8.27f }, { 9.84f, 13.9f }, { 6.93f, 9.84f } };
			PageSize[] common = new PageSize[names.Length];
			for (int i = 0; i < names.Length; i++)
				common[i] = new PageSize(names[i], new Size((int)(inches[i, 0] * DPI), (int)(inches[i, 1] * DPI)));
			return common;
		}

		/// <summary>The number a text holds, or defaultValue when it holds none.</summary>
		public static int intParse(string text, int defaultValue)
		{
			int value;
			return int.TryParse(text, out value) ? value : defaultValue;
		}
	}
}

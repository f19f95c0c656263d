namespace Velvario.Web
{
	// The settings the printed resource graph reads (ResourceGraphPrint): its zoom levels, from
	// the shortest unit of a column to the longest, and the paper sizes and orientations of its
	// page table (PageSizes, in the order of its rows; slot 0 or 1 of a row for the width).
	public enum ZOOM { Days, Bi_Weeks, Weeks, HalfMonths, Months, HalfQuarters, Quarters, HalfYears }

	public enum PAGE_SIZE { psLetter, psTabloid, psLegal, psA3, psA4, psA5, psB4, psB5, psJPostcard, psCustom }

	public enum PAGE_ORIENTATION { poPortrait, poLandscape }
}

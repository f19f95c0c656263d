namespace Velvario.ZENBETRO.Mpp
{
	/// <summary>
	/// Where a printed view puts its legend. The readers take it from the low two bits of the
	/// view's page setup (0 on every page, 1 on a page of its own, 2 none). The other names are
	/// the spellings the print code of the viewers uses for the same three choices.
	/// </summary>
	public enum LegendType
	{
		EveryPage = 0,
		LegendPage = 1,
		None = 2,

		Bottom = EveryPage,
		Inline = EveryPage,
		OnFirstPageOnly = EveryPage,
		Timescale = EveryPage,
		SinglePage = LegendPage,
		Separate = LegendPage,
		OnOwnPage = LegendPage
	}
}

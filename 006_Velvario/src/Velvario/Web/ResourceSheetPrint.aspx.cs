/*
 * Renders a project's resource sheet as a series of printable HTML tables, one per physical page,
 * inside the Pages placeholder. Page_Load gets the project in one of two ways: it opens it through
 * Utils and reads page settings from cookies, or it takes it out of application state under an SID
 * key and reads page settings from request values. CreateVPages groups resources by page height
 * and CreateHPages groups visible columns by page width. DrawPages then emits one table for every
 * pair of row group and column group, numbering pages in sequence. When notes printing is on,
 * CreateNotes flattens resource notes into fixed-width lines and DrawNotes continues the numbering
 * after the resource pages.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Velvario.ZENBETRO;
using Mpp = Velvario.ZENBETRO.Mpp;
using HTable = System.Web.UI.WebControls.Table;
using Image = System.Web.UI.WebControls.Image;


namespace Velvario.Web
{
	/// <summary>
	/// Summary description for ResourceSheetPrint.
	/// </summary>
	public class ResourceSheetPrint : System.Web.UI.Page
	{
		protected string mppfile = "";
		protected string mError = "";
		/// <summary>
		/// Page size and margins are in inches and kept as strings; each layout method parses them
		/// again with Double.Parse. The defaults describe a 17 by 11 page with one-inch margins.
		/// </summary>
		protected string CustomWidth = "17", CustomHeight = "11";
		protected string MgLeft = "1", MgRight = "1", MgTop = "1", MgBottom = "1";
		/// <summary>
		/// Raw true/false text; Page_Load turns it into mPrintNotes with Convert.ToBoolean, which
		/// throws on any other text.
		/// </summary>
		protected string PrintNotes = "false";
		public Mpp.MPPFile mpp;
		public Mpp.Lang lang;
		private Mpp.ColumnTitles Column_Titles;
		protected Mpp.ViewData CView;
		protected bool mPrintNotes;
		/// <summary>
		/// Resources with non-empty notes, in sheet order. CreateVPages fills it only when
		/// mPrintNotes is set, and CreateNotes reads it.
		/// </summary>
		protected ArrayList ItemsNotes;
		/// <summary>
		/// Each element is a list of columns that fit within one page width.
		/// </summary>
		protected ArrayList HPages;//Column
		/// <summary>
		/// Each element is a list of resources that fit within one page height.
		/// </summary>
		protected ArrayList VPages;//TaskData
		/// <summary>
		/// Each element is a mixed list: a Resource object marks a heading line, and a string is
		/// one wrapped note line.
		/// </summary>
		protected ArrayList NotesPages;//Notes
		/// <summary>
		/// Set by SetLineChar: the number of note lines per page and the number of characters per
		/// line.
		/// </summary>
		protected int PageLines;
		protected int LineChars;
		protected string PageLang;
		//Dimensiones en px
		protected int PxInch = 96;
		/// <summary>
		/// Pixel sizes for each part of a page. The Create methods subtract them from the available
		/// page space, and the Draw methods apply them as row heights and cell widths.
		/// </summary>
		protected int HeaderHeight = 32;
		protected int FooterHeight = 32;
		protected int TableHeaderHeight = 32;
		protected int ResourceHeight = 21;
		protected int NotesIDWidth = 30;
		protected int LineHeight = 18;
		protected int CharWidth = 8;
	

		protected System.Web.UI.WebControls.PlaceHolder Pages;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
	

		/// <summary>
		/// With SID, the project is taken from application state under "PDF" plus the SID and then
		/// removed, so a repeat request with the same SID finds no project and shows only the error
		/// text.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			Response.Expires = -1;
			
			mppfile = Request.QueryString["mppfile"];
			if (Request["SID"] == null)
			{	
				mpp = Utils.OpenMppFile(this, ref this.mError, true, true,out mppfile);
				GetPage();
			}
			else
			{
				mpp = (Mpp.MPPFile)(Application["PDF" + Request["SID"].ToString()]);
				Application.Remove("PDF" + Request["SID"].ToString());
				CustomWidth = Utils.CorrectNumber(Request["CustomWidth"]);
				CustomHeight = Utils.CorrectNumber(Request["CustomHeight"]);
				MgLeft = Utils.CorrectNumber(Request["MgLeft"]);
				MgRight = Utils.CorrectNumber(Request["MgRight"]);
				MgTop = Utils.CorrectNumber(Request["MgTop"]);
				MgBottom = Utils.CorrectNumber(Request["MgBottom"]);
				PrintNotes = Request["Notes"];
			}

			// Handles both a failed open and a missing application-state entry: the error text is
			// HTML-encoded and no pages are drawn.
			if (mpp == null)
			{
				Pages.Controls.Add(new LiteralControl(HttpUtility.HtmlEncode(mError)));
				return;
			}

			CView = (mpp.ActiveViewData);
			lang = mpp.Lang;
			PageLang = Utils.LangValue(lang, "kFRMPageSetup_Page") + " ";
				
			Column_Titles = new Mpp.ColumnTitles(lang);
			// mPrintNotes must be set before CreateVPages, which decides from it whether to
			// collect ItemsNotes.
			mPrintNotes = Convert.ToBoolean(this.PrintNotes.ToLower());

			CreateVPages();
			CreateHPages();
			// Resource pages start at 1, and the return value is the last page number. For
			// example, 2 row groups times 3 column groups give pages 1 to 6, so the notes pages
			// start at 7.
			int cpages = DrawPages(1); // Recursos, existen y generan siempre una hoja
			
			if (mPrintNotes)
			{
				CreateNotes();
				DrawNotes(cpages + 1);
			}
		}

		protected override void OnInit(EventArgs e)
		{			
			InitializeComponent();
			base.OnInit(e);
		}
		
		private void InitializeComponent()
		{

		}

		/// <summary>
		/// Each cookie that is present overrides the matching field; missing cookies leave the
		/// declared defaults in place.
		/// </summary>
		private void GetPage()
		{
			HttpCookie cookie = Request.Cookies["PageWidth"];
			if (cookie != null)
				CustomWidth = Utils.CorrectNumber(cookie.Value);

			cookie = Request.Cookies["PageHeight"];
			if (cookie != null)
				CustomHeight = Utils.CorrectNumber(cookie.Value);

			cookie = Request.Cookies["PageMarginTop"];
			if (cookie != null)
				MgTop = Utils.CorrectNumber(cookie.Value);
		
			cookie = Request.Cookies["PageMarginLeft"];
			if (cookie != null)
				MgLeft = Utils.CorrectNumber(cookie.Value);

			cookie = Request.Cookies["PageMarginRight"];
			if (cookie != null)
				MgRight = Utils.CorrectNumber(cookie.Value);
		
			cookie = Request.Cookies["PageMarginBottom"];
			if (cookie != null)
				MgBottom = Utils.CorrectNumber(cookie.Value);

			cookie = Request.Cookies["PrintNotes"];
			if (cookie != null)
				PrintNotes = cookie.Value;
		}
		
		/// <summary>
		/// Usable height is (height - top - bottom) * 96, minus header, footer, table header and 4
		/// px. For an 11-inch page with one-inch margins, 864 - 64 - 32 - 4 = 760, so 760 / 21
		/// gives 36 resources per row group.
		/// </summary>
		private int CreateVPages()
		{
			ArrayList Page = new ArrayList();
			VPages = new ArrayList();

			//pagina
			int PageVSpace = (int)((Double.Parse(CustomHeight) - Double.Parse(MgTop) - Double.Parse(MgBottom)) * PxInch);
			//encabezado y pie de pagina
			PageVSpace -= (HeaderHeight + FooterHeight);
			//encabezado de tabla
			PageVSpace -= TableHeaderHeight;
			//tabla
			PageVSpace -= 4;

			if (mPrintNotes)
				ItemsNotes = new ArrayList();
			
			int FreePageVSpace = PageVSpace;
			// The first group is added before the loop, so VPages never ends up empty and at least
			// one resource page is always drawn, even when there are no resources.
			VPages.Add(Page);

			foreach (Mpp.Resource TaskData in CView.AllResources)
			{
				int RowVSpace = ResourceHeight;
				// A resource that does not fit starts a new group, and its height is charged
				// against a fresh page.
				if (RowVSpace <= FreePageVSpace)
				{
					Page.Add(TaskData);
					FreePageVSpace -= RowVSpace;
				}				
				else
				{
					Page = new ArrayList();
					Page.Add(TaskData);
					VPages.Add(Page);
					FreePageVSpace = PageVSpace - RowVSpace;
				}

				//Agregar Filas a las Notas
				if(mPrintNotes && TaskData.NotesText != string.Empty)
					ItemsNotes.Add(TaskData);
			}
			return VPages.Count;
		}
		/// <summary>
		/// Usable width for 17 inches with one-inch margins is 15 * 96 = 1440, minus 2 for borders
		/// = 1438 px. Columns with a Null field type or a width of zero or less are skipped and
		/// appear on no page.
		/// </summary>
		private int CreateHPages()
		{
			ArrayList Page = new ArrayList();
			HPages = new ArrayList();

			//papel
			int PageHSpace = (int)((Double.Parse(CustomWidth) - Double.Parse(MgLeft) - Double.Parse(MgRight)) * PxInch);
			PageHSpace -= 2;//bordes de la tabla

			int FreePageHSpace = PageHSpace;
			HPages.Add(Page);
			foreach (Mpp.Column Column in CView.Table.Columns)
			{
				if (Column.FieldType != (int)Mpp.FieldTypeEnum.Null
					&& Column.Width > 0)
				{
					// Each column costs its scaled width rounded up plus 1 px; for example, a
					// scaled width of 75.2 costs 77. DrawPages sizes cells with the same formula,
					// so the layout and the rendering agree.
					int ColumnWidth = (int)Math.Ceiling(Column.Width * TColumn.iWidthMultiplier) + 1;
					if (ColumnWidth <= FreePageHSpace)
					{
						Page.Add(Column);
						FreePageHSpace -= ColumnWidth;
					}
					else
					{
						Page = new ArrayList();
						Page.Add(Column);
						HPages.Add(Page);
						FreePageHSpace = PageHSpace - ColumnWidth;
					}
				}
			}
			return HPages.Count;
		}
		/// <summary>
		/// Each noted resource adds a heading entry (the Resource itself) followed by its wrapped
		/// lines, and the combined list is cut into chunks of PageLines. A heading and its lines
		/// may land on different pages. For example, 80 lines at 44 per page give pages of 44 and
		/// 36.
		/// </summary>
		private int CreateNotes()
		{
			SetLineChar();
			int CantPages = 0;
			ArrayList Lines = new ArrayList();
			NotesPages = new ArrayList();
			foreach (Mpp.Resource item in ItemsNotes)
			{
				Lines.Add(item);//fila con ids
				Lines.AddRange(BreakLines(item.NotesText));//notas
			}
			CantPages = (int)Math.Ceiling(Lines.Count / (double)PageLines);
			for (int i = 0; i < CantPages; i++)
				NotesPages.Add(new ArrayList(Lines.GetRange(i * PageLines, Math.Min(PageLines, Lines.Count - i * PageLines))));
			return NotesPages.Count;
		}
		
		/// <summary>
		/// Splits on newline only, so a carriage return stays at the end of its line. Each piece is
		/// then cut into chunks of at most LineChars; for example, 100 characters at 43 per line
		/// give 43, 43 and 14. An empty line yields zero chunks and drops out.
		/// </summary>
		private ArrayList BreakLines(string Text)
		{
			ArrayList Lines = new ArrayList();
			string[] TextLines = Text.Split("\n".ToCharArray());
			foreach (string TextLine in TextLines)
			{
				int CantLines = (int)Math.Ceiling(TextLine.Length / (double)LineChars);
				for (int i = 0; i < CantLines; i++)
					Lines.Add(TextLine.Substring(i * LineChars, Math.Min(LineChars, TextLine.Length - i * LineChars)));
			}
			return Lines;
		}

		/// <summary>
		/// Notes pages reserve a header and footer but no table-header row. For a 17 by 11 page
		/// with one-inch margins: 864 - 64 - 4 = 796, and 796 / 18 gives 44 lines; 1440 - 30 - 2 =
		/// 1408, and 1408 / 8 gives 176 characters per line.
		/// </summary>
		private void SetLineChar()
		{
			int LineVSpace = (int)((Double.Parse(CustomHeight) - Double.Parse(MgTop) - Double.Parse(MgBottom)) * PxInch);
			LineVSpace -= (HeaderHeight + FooterHeight);
			LineVSpace -= 4;//espacio de la tabla
			
			int LineHSpace = (int)((Double.Parse(CustomWidth) - Double.Parse(MgLeft) - Double.Parse(MgRight)) * PxInch);
			LineHSpace -= NotesIDWidth;
			LineHSpace -= 2;//espacio de la tabla

			PageLines = LineVSpace / LineHeight;
			LineChars = LineHSpace / CharWidth;
		}

		/// <summary>
		/// Loops over row groups and, inside each, over column groups, so page numbers advance
		/// across the columns first. Each table holds a title row, a column-header row, one row per
		/// resource, a blank row, a footer row with the page number and a zero-height closing row.
		/// </summary>
		private int DrawPages(int StartPageIndex)
		{
			int PageVSpace = (int)((Double.Parse(CustomHeight) - Double.Parse(MgTop) - Double.Parse(MgBottom)) * PxInch);

			int PageHSpace = (int)((Double.Parse(CustomWidth) - Double.Parse(MgLeft) - Double.Parse(MgRight)) * PxInch);

			Mpp.Column FirstColumn = (Mpp.Column) CView.Table.Columns[0];
			
			// Starts one below StartPageIndex so that the first increment yields StartPageIndex.
			int PageIndex = StartPageIndex - 1;

			HTable Page = new HTable();				
			foreach (ArrayList PRows in VPages)
			{
				foreach (ArrayList PColumns in HPages)
				{						
					// The page break is added to the previous table before it is replaced, so
					// every page except the last one breaks after itself. On the first pass the
					// break lands on a throwaway table that is never added to Pages.
					Page.Style.Add("page-break-after","always");
					Page = new HTable();	
					Page.Width = new Unit(PageHSpace - 2);//-2 borde de la tabla
					Page.Height = new Unit(PageVSpace - 3);
					Page.BorderWidth = new Unit(1);
					Page.BorderColor = Color.Black;
					Page.CellPadding=0;
					Page.CellSpacing=0;
										
					Pages.Controls.Add(Page);
					
					PageIndex ++;
					
					TableRow Row = new TableRow();
					Page.Rows.Add(Row);
					Row.Height = new Unit(HeaderHeight);
					Row.Width = new Unit(PageHSpace);
			
					TableCell Cell = new TableCell();
					Cell.Style.Add("BORDER-BOTTOM","gray thin solid");
					Cell.Text = HttpUtility.HtmlEncode(mpp.ProjectHeader.ProjectTab);
					Cell.HorizontalAlign = HorizontalAlign.Center;
					// The extra span covers the trailing empty cell that every row gets.
					Cell.ColumnSpan = PColumns.Count+1;
					Row.Cells.Add(Cell);
					
					Row = new TableRow();
					Page.Rows.Add(Row);
					Row.Height = new Unit(TableHeaderHeight);
					
					foreach (Mpp.Column Column in PColumns)
					{
						Cell = new TableCell();
						Cell.Style.Add("BORDER-BOTTOM","gray thin solid");
						Cell.Style.Add("BORDER-RIGHT","gray thin solid");
						string ColTitle= "";
						// The title comes from the column's own title if set, otherwise from the
						// resource column's custom name, otherwise from its default name.
						if (Column.Title != null && Column.Title != string.Empty)
						{
							ColTitle = Column.Title;
						}
						else
						{
							Mpp.ColumnTitle Ctitle = mpp.ColumnsResource[Column.FieldType];
							if (Ctitle.HasCustom)
							{
								ColTitle = Ctitle.CustomName;
							}
							else
							{
								ColTitle = Ctitle.Name;
							}
						
						}
						
					
						// The Indicators column shows a fixed icon instead of title text.
						if (Column.FieldType != (int)Mpp.FieldTypeEnum.Indicators)
						{
							Cell.Text = HttpUtility.HtmlEncode(ColTitle);
														
						}
						else
						{
							Image Image = new Image ();
							Image.ImageUrl = "../Images/Indicators/Indicators.gif";
							Image.Width = new Unit(16);
							Image.Height = new Unit(16);
							Image.BorderWidth = new Unit(0);
							Cell.Controls.Add(Image);
							

							
						}
		
						

						// Header cells use the view's TextStyles[1], which is also the style of
						// data cells in the first column.
						Mpp.TextStyle T = CView.TextStyles[1];
						Cell.Font.Bold = T.Bold;
						Cell.Font.Italic = T.Italic;
						Cell.Font.Underline = T.Underline;
						Cell.Font.Name = T.FontName ;
						Cell.Font.Size = new FontUnit(Convert.ToString(T.FontSize) + "pt");
						Cell.ForeColor = T.CellColor;
						Cell.HorizontalAlign = (HorizontalAlign)Column.AlignTitle;
						
						int ColumnWidth = (int)Math.Ceiling(Column.Width * TColumn.iWidthMultiplier) + 1;
						Cell.Width = new Unit(ColumnWidth);
						Row.Cells.Add(Cell);
					}
					// A trailing empty cell takes whatever width the listed columns leave in the
					// full-width table.
					Cell = new TableCell();
					Row.Cells.Add(Cell);

		
					foreach (Mpp.Resource TaskData in PRows)
					{
						Row = new TableRow();
						Page.Rows.Add(Row);
						foreach (Mpp.Column Column in PColumns)
						{
							Cell = new TableCell();
							Cell.Style.Add("BORDER-BOTTOM","gray thin solid");
							Cell.Style.Add("BORDER-RIGHT","gray thin solid");
							

							Cell.HorizontalAlign = (HorizontalAlign)Column.AlignData;
							int RowHeight = ResourceHeight;
					
							Cell.Height = new Unit(RowHeight);
				
							// Cells outside the first column get a style chosen per resource by
							// RTextStyles.GetStyle; a null style leaves the default font.
							Mpp.TextStyle T = Column == FirstColumn ? CView.TextStyles[1] : Velvario.HReports.RTextStyles.GetStyle(TaskData, CView);
							if (T != null)
							{
								Cell.Font.Bold = T.Bold;
								Cell.Font.Italic = T.Italic;
								Cell.Font.Underline = T.Underline;
								Cell.Font.Name = T.FontName ;
								Cell.Font.Size = new FontUnit(Convert.ToString(T.FontSize) + "pt");
								Cell.ForeColor = T.CellColor;
							}
							
							string CellValue="";
							// A null resource shows only its ID; all its other fields stay empty.
							if (!TaskData.IsNull)
							{
								CellValue = TaskData.GetResourceFieldText(Column.FieldType,CView.mFile.OptionsViewDate.Default,lang);								
							}
							else if (Column.FieldType == (int)Mpp.FieldTypeEnum.ID)
							{
								CellValue = TaskData.GetResourceFieldText(Column.FieldType,CView.mFile.OptionsViewDate.Default,lang);								
							}
							

							// In the Indicators column, a notes icon appears only for non-null
							// resources that have notes. All other fields show text cut to the
							// column's scaled width and then HTML-encoded.
							switch (Column.FieldType)
							{
								case ((int)Mpp.FieldTypeEnum.Indicators):
								{
									if (!TaskData.IsNull && TaskData.NotesText!=string.Empty)
									{
										Image IndicatorsNotas = new Image();
										
			
										IndicatorsNotas.Width = new Unit(16);
										IndicatorsNotas.Height = new Unit(16);
										IndicatorsNotas.BorderWidth = new Unit(0);
										IndicatorsNotas.ImageUrl = "../Images/Indicators/TaskIconNotes.GIF";
										Cell.Controls.Add(IndicatorsNotas);
									}
									break;
								}
									
								default:
								{
									Cell.Text = HttpUtility.HtmlEncode(Utils.TruncatedString(CellValue, (int)Math.Ceiling(Column.Width * TColumn.iWidthMultiplier), false));
									break;
								}
							}
							Row.Cells.Add(Cell);
						}
						//Column de mas
						Cell = new TableCell();
						Row.Cells.Add(Cell);

					}

					Row = new TableRow();
					Page.Rows.Add(Row);

					Row = new TableRow();
					Page.Rows.Add(Row);
					
					//Footer
					Row.Height = new Unit(FooterHeight - 1);
					Row.Width = new Unit(PageHSpace);
			
					Cell = new TableCell();
					Cell.Style.Add("BORDER-TOP","gray thin solid");
					// PageLang already ends with a space, so the label and the number stay
					// separated.
					Cell.Text = PageLang + PageIndex;
					Cell.HorizontalAlign = HorizontalAlign.Center;
					Cell.ColumnSpan = PColumns.Count+1;
					Row.Cells.Add(Cell);

					Row = new TableRow();
					Page.Rows.Add(Row);
					// A zero-height row that only carries a black top border.
					Row.Height = new Unit(0);
					Row.Width = new Unit(PageHSpace);
					Cell = new TableCell();
					Cell.Style.Add("BORDER-TOP","black 1px solid");
					Cell.ColumnSpan = PColumns.Count + 1;
					Row.Cells.Add(Cell);
				}
			}
			// Page_Load uses this last page number to continue numbering on the notes pages.
			return PageIndex;
		}

		/// <summary>
		/// Lays out the same way as DrawPages, but each table has two columns, an ID column
		/// NotesIDWidth wide and a text column, both in 8pt Arial.
		/// </summary>
		private int DrawNotes(int StartPageIndex)
		{
			int PageVSpace = (int)((Double.Parse(CustomHeight) - Double.Parse(MgTop) - Double.Parse(MgBottom)) * PxInch);

			int PageHSpace = (int)((Double.Parse(CustomWidth) - Double.Parse(MgLeft) - Double.Parse(MgRight)) * PxInch);

			Mpp.Column FirstColumn = (Mpp.Column) CView.Table.Columns[0];
			
			int PageIndex = StartPageIndex - 1;

			HTable Page = new HTable();

			// DrawPages leaves its last table without a page break, so one is added here before
			// the notes. That last control is always a table because at least one resource page is
			// always drawn.
			if (NotesPages.Count>0)
				((HTable)(Pages.Controls[Pages.Controls.Count-1])).Style.Add("page-break-after","always");

			foreach (ArrayList PNotes in NotesPages)
			{
				// Same deferred break as in DrawPages: each page except the last notes page breaks
				// after itself.
				Page.Style.Add("page-break-after","always");
				Page = new HTable();
				Page.Width = new Unit(PageHSpace - 2);//-2 borde de la tabla
				Page.Height = new Unit(PageVSpace - 3);
				Page.BorderWidth = new Unit(1);
				Page.BorderColor = Color.Black;
				Page.CellPadding=0;
				Page.CellSpacing=0;

				Pages.Controls.Add(Page);

				PageIndex ++;

				TableRow Row = new TableRow();
				Page.Rows.Add(Row);
				Row.Height = new Unit(HeaderHeight);
				Row.Width = new Unit(PageHSpace);

				TableCell Cell = new TableCell();
				Cell.Style.Add("BORDER-BOTTOM", "gray thin solid");
				Cell.Text = HttpUtility.HtmlEncode(mpp.ProjectHeader.ProjectTab);
				Cell.HorizontalAlign = HorizontalAlign.Center;
				Cell.ColumnSpan = 2;
				Row.Cells.Add(Cell);

				foreach (object ONotes in PNotes)
				{
					Row = new TableRow();
					Page.Rows.Add(Row);
					Row.Height = new Unit(LineHeight);

					string CellID;
					string CellText;
					// A Resource entry shows its ID and its name cut to LineChars, with a null
					// name treated as empty. A string entry shows a blank ID cell and the note
					// line.
					if (ONotes is Mpp.Resource)
					{
						string Name = ((Mpp.Resource)ONotes).Name;
						if (Name == null) Name = "";						
						int resourceid = ((Mpp.Resource)ONotes).ID;
						CellID = resourceid.ToString();
						CellText = HttpUtility.HtmlEncode(Name.Substring(0, Math.Min(LineChars, Name.Length)));
					}
					else
					{
						CellID = "&nbsp;";
						CellText = HttpUtility.HtmlEncode((string) ONotes);
						// A line of zero or one character is padded with two non-breaking spaces.
						if (((string) ONotes).Length <= 1)
							CellText += "&nbsp;&nbsp;";
					}


					Cell = new TableCell();
					Cell.Width = new Unit(NotesIDWidth);
					Cell.HorizontalAlign = HorizontalAlign.Center;
					Cell.Font.Size = new FontUnit("8pt");
					Cell.Font.Name = "Arial";
					Cell.Text = CellID;
					Row.Cells.Add(Cell);

					Cell = new TableCell();
					Cell.HorizontalAlign = HorizontalAlign.Left;
					Cell.Font.Size = new FontUnit("8pt");
					Cell.Font.Name = "Arial";
					Cell.Text = CellText;
					Row.Cells.Add(Cell);
				}

				// A blank row spanning both columns, placed before the footer.
				Row = new TableRow();
				Cell = new TableCell();
				Cell.ColumnSpan = 2;
				Row.Cells.Add(Cell);
				Page.Rows.Add(Row);

				Row = new TableRow();
				Page.Rows.Add(Row);

				//Footer
				Row.Height = new Unit(FooterHeight - 1);
				Row.Width = new Unit(PageHSpace);

				Cell = new TableCell();
				Cell.Style.Add("BORDER-TOP", "gray thin solid");
				Cell.Text = PageLang + PageIndex;
				Cell.HorizontalAlign = HorizontalAlign.Center;
				Cell.ColumnSpan = 2;
				Row.Cells.Add(Cell);

				Row = new TableRow();
				Page.Rows.Add(Row);
				Row.Height = new Unit(0);
				Row.Width = new Unit(PageHSpace);
				Cell = new TableCell();
				Cell.Style.Add("BORDER-TOP", "black 1px solid");
				Cell.ColumnSpan = 2;
				Row.Cells.Add(Cell);
			}
			return PageIndex;
		}
		
	}
}

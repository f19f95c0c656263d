/*
 * Renders a print layout of the active project view's task table as a sequence of fixed-size HTML
 * tables, one per printed page, added to the Pages placeholder. Page size, margins and the notes
 * flag come either from cookies, when the project is opened normally, or from request parameters
 * together with a project that was parked in Application state under a SID key. CreateVPages
 * splits the visible tasks into row chunks that fit the page height, and CreateHPages splits the
 * columns into chunks that fit the page width. DrawPages then emits one table for every pairing of
 * a row chunk with a column chunk. When notes are requested, CreateNotes wraps each task's notes
 * into fixed-width lines and DrawNotes appends them as further numbered pages.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Velvario.ZENBETRO.Mpp;

namespace Velvario.Web
{
	/// <summary>
	///		Summary description for TaskSheetPrint.
	/// </summary>
	public class TaskSheetPrint : Page, IRequiresSessionState
	{
		/// <summary>
		/// Field-type codes compared against Column.FieldType: the name column gets outline
		/// indentation and truncation, the indicators column shows an image and no text, and the
		/// dummy type is left out of the column pages.
		/// </summary>
		private const int FieldTypeName = 14;
		private const int FieldTypeIndicators = 205;
		private const int FieldTypeDummy = 65535;

		/// <summary>
		/// mError is passed by ref to Utils.OpenMppFile.
		/// </summary>
		protected string mppfile="";
		protected string mError="";
		public MPPFile mpp;

		public Lang lang;
		ColumnTitles Column_Titles;
		protected ViewData CView;

		/// <summary>
		/// Page dimensions and margins are kept as strings because they come from cookies or
		/// request values, and each layout method parses them again with Double.Parse before
		/// multiplying by PxInch.
		/// </summary>
		protected string CustomWidth="17";
		protected string CustomHeight="11";

		//Default print margin sizes = 1
		protected string MgLeft="1";
		protected string MgRight="1";
		protected string MgTop="1";
		protected string MgBottom="1";

		/// <summary>
		/// Text form of the notes flag; Page_Load turns it into mPrintNotes with Convert.ToBoolean
		/// after lowercasing it.
		/// </summary>
		protected string PrintNotes="false";

		/// <summary>
		/// Set before CreateVPages runs, because that method only creates and fills ItemsNotes when
		/// this is true.
		/// </summary>
		protected bool mPrintNotes;

		//We will print notes
		protected ArrayList ItemsNotes;

		/* Data for Layout*/
		protected ArrayList HPages;
		protected ArrayList VPages;
		protected ArrayList NotesPages;

		/// <summary>
		/// Notes-page capacity filled in by SetLineChar: PageLines is the number of rows per notes
		/// page and LineChars is the number of characters per wrapped line.
		/// </summary>
		protected int PageLines;
		protected int LineChars;

		/// <summary>
		/// Pixel constants for the layout: page inches are multiplied by PxInch, and the header,
		/// footer and table-header heights are subtracted from the usable height. LineHeight and
		/// CharWidth size the notes rows and characters.
		/// </summary>
		protected int PxInch=96;
		protected int HeaderHeight=32;
		protected int FooterHeight=32;
		protected int TableHeaderHeight=32;
		protected int NotesIDWidth=30;
		protected int LineHeight=18;
		protected int CharWidth=8;
		protected string PageLang;

		protected PlaceHolder Pages;
		protected HtmlForm Form1;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// A negative Expires value makes the response already expired, so the browser fetches
			// a fresh layout each time.
			Response.Expires = -1;

			mppfile=Request.QueryString["mppfile"];

			// Without SID, the project is opened through Utils and the page settings are read from
			// cookies. With SID, a project stored earlier in Application state is used and the
			// settings come from the request.
			if (Request["SID"]== null)
			{
				mpp = Utils.OpenMppFile(this, ref mError,true, true, out mppfile);
				
				/*Adjust page size*/
				GetPage();
			}
			else
			{
				// The entry is removed as soon as it is read, so each SID key serves one request;
				// if nothing was stored, the page returns without drawing anything.
				mpp = (MPPFile)Application["PDF"+Request["SID"]];
				Application.Remove("PDF"+Request["SID"]);
				if (mpp == null) return;
				
				CustomWidth=Utils.CorrectNumber(Request["CustomWidth"]);
				CustomHeight=Utils.CorrectNumber(Request["CustomHeight"]);
				MgLeft=Utils.CorrectNumber(Request["MgLeft"]);
				MgRight=Utils.CorrectNumber(Request["MgRight"]);
				MgTop=Utils.CorrectNumber(Request["MgTop"]);
				MgBottom=Utils.CorrectNumber(Request["MgBottom"]);
				PrintNotes=Request["Notes"];
			}
			
			CView=mpp.ActiveViewData;
			lang=mpp.Lang;
			PageLang=Utils.LangValue(lang,"kFRMPageSetup_Page")+" ";
			this.Column_Titles=new ColumnTitles(lang);

			// This parse has to happen before CreateVPages, which collects ItemsNotes only when
			// mPrintNotes is already true.
			mPrintNotes=Convert.ToBoolean(PrintNotes.ToLower());
			

			/* Start to make chunck of data*/
			CreateVPages();
			CreateHPages();
			// Task pages are numbered from 1. DrawPages returns the last number it used, so the
			// notes pages continue the numbering from the next one.
			int CurrentPageIndex=DrawPages(1);

			if (mPrintNotes)
			{
				/*Print lines adjusted to page exchanging row with columns this wiil print a ordered list of Tasks with its notes*/
				CreateNotes();
				DrawNotes(CurrentPageIndex+1);
			}
		}

		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			

		}

		private void GetPage()
		{
			HttpCookie cookie;

			// Each cookie is optional; when a cookie is missing, the field keeps its default or
			// earlier value.
			cookie=Request.Cookies["PageWidth"];
			if (cookie!=null)
			{
				CustomWidth=Utils.CorrectNumber(cookie.Value);
			}
				
			cookie=Request.Cookies["PageHeight"];
			if (cookie!=null)
			{
				CustomHeight=Utils.CorrectNumber(cookie.Value);
			}
			cookie=Request.Cookies["PageMarginTop"];
			if (cookie!=null)
			{
				MgTop=Utils.CorrectNumber(cookie.Value);
			}
			cookie=Request.Cookies["PageMarginLeft"];
			if (cookie!=null)
			{
				MgLeft=Utils.CorrectNumber(cookie.Value);
			}
			cookie=Request.Cookies["PageMarginRight"];
			if (cookie!=null)
			{
				MgRight=Utils.CorrectNumber(cookie.Value);
			}
			cookie=Request.Cookies["PageMarginBottom"];
			if (cookie!=null)
			{
				MgBottom=Utils.CorrectNumber(cookie.Value);
			}
			cookie=Request.Cookies["PrintNotes"];
			if (cookie!=null)
			{
				PrintNotes=cookie.Value;
			}

		}


        /// <summary>
        /// Creates the rows pages.
        /// </summary>
        /// <returns></returns>
        private int CreateVPages()
        {
            // Fills VPages with lists of tasks. Each list holds as many consecutive visible tasks
            // as fit in the usable page height.
            var pageTasks = new ArrayList();
            VPages = new ArrayList();

            // Usable height for task rows. For example, an 11-inch page with 1-inch margins gives
            // (11-1-1)*96 = 864, minus header and footer 64 = 800, minus table header 32 = 768,
            // minus 4 = 764 px.
            var aPageHeightInPx = (int)((Double.Parse(CustomHeight) - Double.Parse(MgTop) - Double.Parse(MgBottom)) * PxInch);
            aPageHeightInPx = aPageHeightInPx - HeaderHeight - FooterHeight;
            aPageHeightInPx = aPageHeightInPx - TableHeaderHeight;
            aPageHeightInPx = aPageHeightInPx - 4;

            if (mPrintNotes)
            {
                ItemsNotes = new ArrayList();
            }

            int currentPageLeft = aPageHeightInPx;
            // The first chunk is added before the loop, so VPages always holds at least one list,
            // even when no task is visible; that list then still yields header-and-footer pages.
            VPages.Add(pageTasks);
            foreach (Task task in CView.AllTasks)
            {
                bool visibleTask = true;

                // A task is skipped when any ancestor, at any depth, is collapsed. This matches
                // what the collapsed outline shows on screen.
                for (Task parent = task.ParentTask; parent != null; parent = parent.ParentTask)
                {
                    if (parent.Collapsed)
                    {
                        visibleTask = false;
                        break;
                    }
                }
                if (visibleTask)
                {
                    var taskHeight = Utils.HeightPixelsForTask(task, CView);
                    // When a task does not fit in the remaining space, it starts a new chunk and
                    // the remaining space is reset to the full height minus that task. A task
                    // taller than a page leaves a negative remainder, so the next task also starts
                    // a new page.
                    if (taskHeight <= currentPageLeft)
                    {
                        pageTasks.Add(task);
                        currentPageLeft = currentPageLeft - taskHeight;
                    }
                    else
                    {
                        pageTasks = new ArrayList();
                        pageTasks.Add(task);
                        VPages.Add(pageTasks);
                        currentPageLeft = aPageHeightInPx - taskHeight;
                    }

                    // Notes are gathered only for visible tasks and in display order. This is the
                    // order in which CreateNotes lists them.
                    if (mPrintNotes && task.NotesText != String.Empty)
                    {
                        ItemsNotes.Add(task);
                    }
                }
            }

            return VPages.Count;
        }

        /// <summary>
        /// Create Columns pages
        /// </summary>
        /// <returns></returns>
        private int CreateHPages()
        {
            // Fills HPages with lists of columns. Each list holds as many consecutive columns as
            // fit across the usable page width.
            var ColumnPages = new ArrayList();
            HPages = new ArrayList();

            // For example, a 17-inch width with 1-inch margins gives (17-1-1)*96 = 1440 px, minus
            // 2 = 1438 px available for columns.
            int MaxPageWidth = (int)((Double.Parse(CustomWidth) - Double.Parse(MgLeft) - Double.Parse(MgRight)) * PxInch);
            MaxPageWidth = MaxPageWidth - 2;
            int CurrentPageLeft = MaxPageWidth;
            HPages.Add(ColumnPages);
            foreach (Column col in CView.Table.Columns)
            {
                // Dummy columns and columns of zero width are never placed on any page.
                if (col.FieldType != FieldTypeDummy && col.Width > 0)
                {
                    // The effective pixel width is the scaled width rounded up plus one. DrawPages
                    // uses the same formula for its header cells, so the chunks match the widths
                    // that are drawn.
                    var colWidth = (int)Math.Ceiling(col.Width * TColumn.iWidthMultiplier) + 1;

                    if (colWidth <= CurrentPageLeft)
                    {
                        ColumnPages.Add(col);
                        CurrentPageLeft = CurrentPageLeft - colWidth;
                    }
                    else
                    {
                        ColumnPages = new ArrayList();
                        ColumnPages.Add(col);
                        HPages.Add(ColumnPages);
                        CurrentPageLeft = MaxPageWidth - colWidth;
                    }
                }
            }

            return HPages.Count;
        }

		

		

		/* Create Pages if printing notes*/
		private int CreateNotes()
		{
			// PageLines and LineChars must be computed before BreakLines uses LineChars below and
			// before the paging step further down.
			SetLineChar();

			int Pages_=0;
			ArrayList NotesPage=new ArrayList();

			NotesPages=new ArrayList();

			/* Collecting data lines*/

			foreach (Task task in ItemsNotes)
			{				
				// NotesPage is one flat list: each Task object acts as a heading row and is
				// followed by its wrapped note lines as strings. DrawNotes tells the two apart by
				// type.
				NotesPage.Add(task);
				NotesPage.AddRange(BreakLines(task.NotesText));
			}
			
			/* Creating ordered pages */
			Pages_ = (int)Math.Ceiling(NotesPage.Count/(double)PageLines);
			for (int i=0; i < Pages_; i++)
			{
				NotesPages.Add(new ArrayList(NotesPage.GetRange(i*PageLines,Math.Min(PageLines,NotesPage.Count-(i*PageLines)))));
			}
			// return
			return NotesPages.Count;
		}
		private ArrayList BreakLines(string Text)
		{
			ArrayList ret=new ArrayList();
			// Null or empty notes yield no lines.
			if (! (Text == null || Text == ""))
			{
				// Notes are split only on "\n", so any "\r" stays at the end of a line and counts
				// toward its length.
				string [] lines=Text.Split("\n".ToCharArray());
				foreach (string line in lines)
				{
					// Each line is cut into pieces of LineChars characters. For example, a
					// 400-character line with LineChars 176 gives ceil(400/176) = 3 pieces of 176,
					// 176 and 48 characters, while an empty line gives 0 pieces and disappears.
					int Lines= (int) Math.Ceiling(line.Length/(double)LineChars);
					for (int i=0; i < Lines; i++)
					{
						ret.Add(line.Substring(i*LineChars, Math.Min(LineChars,line.Length - (i*LineChars))));
					}
				}
			}
			return ret;
		}

		private void SetLineChar()
		{
			/* vertical to page */
			int MaxPageHeight=(int)((Double.Parse(CustomHeight)-Double.Parse(MgTop) - Double.Parse(MgBottom)) * PxInch);

			MaxPageHeight=MaxPageHeight - (HeaderHeight + FooterHeight);
			MaxPageHeight=MaxPageHeight - 4;

			/* horizontal to page */

			int MaxPageWidth=(int)((Double.Parse(CustomWidth)-Double.Parse(MgLeft) - Double.Parse(MgRight)) * PxInch);

			MaxPageWidth = MaxPageWidth - NotesIDWidth ;
			MaxPageWidth = MaxPageWidth - 2;


			// For example, an 11x17 page with 1-inch margins: the height is 864 - 64 - 4 = 796, so
			// 796/18 = 44 lines, and the width is 1440 - 30 - 2 = 1408, so 1408/8 = 176
			// characters. Integer division drops the remainders.
			PageLines=MaxPageHeight/LineHeight;
			LineChars=MaxPageWidth/CharWidth;
		}

		private int DrawPages(int StartPageIndex)
		{
		  // Indentation is measured relative to the first task's outline level, so that task's
		  // level gets no indent. The value falls back to 0 when the view has no tasks.
		  int mMinOutlineLevel=(CView.AllTasks.Count>0 ? ((Task) CView.AllTasks[0]).OutlineLevel :0);

			int MaxPageHeight=(int)((Double.Parse(CustomHeight)-Double.Parse(MgTop)
							- Double.Parse(MgBottom)) * PxInch);

			int MaxPageWidth=(int)((Double.Parse(CustomWidth) - Double.Parse(MgLeft) -
									Double.Parse(MgRight)) * PxInch);

			Column FirstColumn = (Column) CView.Table.Columns[0];

			System.Web.UI.WebControls.Table tbl = new System.Web.UI.WebControls.Table();

			int PageIndex=StartPageIndex-1;

	
		
			/* Cycle the to controls*/
			foreach (ArrayList Vpage in this.VPages)
			{
				// Pages are emitted with row chunks in the outer loop and column chunks in the
				// inner loop. For example, 3 row chunks and 2 column chunks give 6 tables, each
				// carrying its own page number.
				foreach (ArrayList Hpage in this.HPages)
				{					
					// This style goes on the previous table before a new one replaces it. Every
					// page except the last therefore gets a page break after it, and the first
					// call only styles the initial table, which is never added.
					tbl.Style.Add("page-break-after","always");
					tbl = new System.Web.UI.WebControls.Table();

					tbl.Width= new System.Web.UI.WebControls.Unit(MaxPageWidth - 2);
					tbl.Height=new System.Web.UI.WebControls.Unit(MaxPageHeight - 3);
					tbl.BorderWidth=new System.Web.UI.WebControls.Unit(1);
					tbl.BorderColor=Color.Black;
					tbl.CellPadding=0;
					tbl.CellSpacing=0;

					//We need to add controls dinamically so as to keep the ViewState
					Pages.Controls.Add(tbl);


					// PageIndex starts one below StartPageIndex, so the first table is numbered
					// StartPageIndex.
					PageIndex=PageIndex+1;
					

					TableRow rw=new System.Web.UI.WebControls.TableRow();
					tbl.Rows.Add(rw);

					rw.Height=new System.Web.UI.WebControls.Unit(HeaderHeight);
					rw.Width= new System.Web.UI.WebControls.Unit(MaxPageWidth);

					TableCell cll = new System.Web.UI.WebControls.TableCell();
					cll.Style.Add("BORDER-BOTTOM","gray thin solid");
					cll.Text=System.Web.HttpUtility.HtmlEncode(this.mpp.ProjectHeader.ProjectTab);
					cll.HorizontalAlign=System.Web.UI.WebControls.HorizontalAlign.Center;
					// The span counts one more than the page's columns because every row ends with
					// an extra empty cell.
					cll.ColumnSpan=Hpage.Count+1;
					rw.Cells.Add(cll);


					rw = new System.Web.UI.WebControls.TableRow();
					tbl.Rows.Add(rw);
					rw.Height=new System.Web.UI.WebControls.Unit(TableHeaderHeight);

					string colTitle;
					ColumnTitle colCurrentTitle;
					System.Web.UI.WebControls.Image imIndicators;

					TextStyle tsTitles;

					foreach (Column col in Hpage)
					{
						cll = new System.Web.UI.WebControls.TableCell();
						cll.Style.Add("BORDER-BOTTOM","gray thin solid");
						cll.Style.Add("BORDER-RIGHT","gray thin solid");

						colTitle="";
						// An explicit column title wins; otherwise the title comes from the
						// project's task column list, indexed by field type, and its custom name
						// is used if it has one.
						if (col.Title != null && col.Title != string.Empty)
						{
							colTitle=col.Title;
						}
						else
						{
							colCurrentTitle= this.mpp.ColumnsTask[col.FieldType];
							if (colCurrentTitle.HasCustom)
							{
								colTitle=colCurrentTitle.CustomName;
							}
							else
							{
								colTitle=colCurrentTitle.Name;
							}
						}
						if (col.FieldType != FieldTypeIndicators)
						{
							cll.Text=System.Web.HttpUtility.HtmlEncode(colTitle);
						}
						else
						{
							imIndicators=new System.Web.UI.WebControls.Image();
							imIndicators.ImageUrl="../Images/Indicators/Indicators.gif";
							imIndicators.Width=new System.Web.UI.WebControls.Unit(16);
							imIndicators.Height=new System.Web.UI.WebControls.Unit(16);
							imIndicators.BorderWidth=new System.Web.UI.WebControls.Unit(0);
							cll.Controls.Add(imIndicators);
						}
						// Header cells always use the style at index 1 of the view's text styles,
						// whatever column they head.
						tsTitles= this.CView.TextStyles[1];
						
						cll.Font.Bold=tsTitles.Bold;
						cll.Font.Italic=tsTitles.Italic;
						cll.Font.Underline=tsTitles.Underline;					
						cll.Font.Name=tsTitles.FontName;

						cll.Font.Size= new System.Web.UI.WebControls.FontUnit(tsTitles.FontSize.ToString() + "pt");

						cll.ForeColor=tsTitles.CellColor;

						cll.HorizontalAlign=(System.Web.UI.WebControls.HorizontalAlign)col.AlignTitle;
						int ECol = (int) Math.Ceiling(col.Width * TColumn.iWidthMultiplier) + 1;
						cll.Width=new System.Web.UI.WebControls.Unit(ECol);			
						rw.Cells.Add(cll);
					}

					// Trailing empty cell that matches the extra span in the title row.
					cll=new System.Web.UI.WebControls.TableCell();
					rw.Cells.Add(cll);


					foreach(Task t in Vpage)
					{
						rw=new System.Web.UI.WebControls.TableRow();				
						tbl.Rows.Add(rw);
						/* it adds data*/				

						foreach (Column col in Hpage)
						{
							cll = new System.Web.UI.WebControls.TableCell();
							cll.Style.Add("BORDER-BOTTOM","gray thin solid");
							cll.Style.Add("BORDER-RIGHT","gray thin solid");
							cll.HorizontalAlign=(System.Web.UI.WebControls.HorizontalAlign) col.AlignData;

							int TaskHeight = Utils.HeightPixelsForTask(t,this.CView);
							cll.Height=new System.Web.UI.WebControls.Unit(TaskHeight);
							// The view's first column uses the same fixed style as the headers.
							// Every other column takes a per-task style from RTextStyles.GetStyle.
							TextStyle ts = col==FirstColumn ? this.CView.TextStyles[1] : Velvario.HReports.RTextStyles.GetStyle(t,this.CView);
							cll.Font.Bold = ts.Bold;
							cll.Font.Italic = ts.Italic;
							cll.Font.Underline = ts.Underline;					
							cll.Font.Name = ts.FontName;
							cll.Font.Size = new System.Web.UI.WebControls.FontUnit(ts.FontSize.ToString() + "pt");
							cll.ForeColor = ts.CellColor;

							// The field text is formatted with the project's default date option
							// and the current language, then HTML-encoded before it is set as cell
							// text.
							string TaskData=t.GetTaskFieldText(col.FieldType,this.CView.mFile.OptionsViewDate.Default,this.lang);
							switch (col.FieldType)
							{
								case FieldTypeName:
									// The indent is 16 px per outline level below the minimum
									// level; for example, level 3 with a minimum of 1 gives 32 px.
									// The same amount is taken off the width passed to
									// TruncatedString, so the indented text still fits the cell.
									int OutlineIndent=(t.OutlineLevel - mMinOutlineLevel) * 16;
									cll.Style.Add("TEXT-INDENT",OutlineIndent.ToString()+"px");

									// Last column may contain trimCell too, so the outlineIndent has to be substracted
									// because t is the allocable width
									cll.Text=System.Web.HttpUtility.HtmlEncode(Utils.TruncatedString(TaskData,(int) Math.Ceiling(col.Width * TColumn.iWidthMultiplier)-OutlineIndent,true));
								break;
								case FieldTypeIndicators:
									break;
								default:
									// Other columns are truncated to the scaled column width
									// without the extra pixel used for cell sizing; the final
									// argument is false here, while the name column passes true.
									cll.Text=System.Web.HttpUtility.HtmlEncode(Utils.TruncatedString(TaskData,(int) Math.Ceiling(col.Width * TColumn.iWidthMultiplier),false));
								break;
							}

							rw.Cells.Add(cll);                        
						}
						/*Add trimCell except last column */
						cll=new System.Web.UI.WebControls.TableCell();
						rw.Cells.Add(cll);
					}

					// An empty row is added after the task rows; it has no cells and no set
					// height.
					rw=new System.Web.UI.WebControls.TableRow();
					tbl.Rows.Add(rw);

					rw=new System.Web.UI.WebControls.TableRow();
					tbl.Rows.Add(rw);
					rw.Height=new System.Web.UI.WebControls.Unit(FooterHeight-1);
					rw.Width=new System.Web.UI.WebControls.Unit(MaxPageWidth);		
					
					
				
					cll=new System.Web.UI.WebControls.TableCell();
					cll.Style.Add("BORDER-TOP","gray thin solid");
					// The footer shows the localized page label followed by this table's running
					// page number.
					cll.Text=PageLang + PageIndex;
					cll.HorizontalAlign=System.Web.UI.WebControls.HorizontalAlign.Center;
					cll.ColumnSpan=Hpage.Count+1;
					rw.Cells.Add(cll);

					// A zero-height last row whose top border draws a black closing line across
					// the page.
					rw=new System.Web.UI.WebControls.TableRow();
					tbl.Rows.Add(rw);
					rw.Height=new System.Web.UI.WebControls.Unit(0);
					rw.Width=new System.Web.UI.WebControls.Unit(MaxPageWidth);				

					cll=new System.Web.UI.WebControls.TableCell();
					cll.Style.Add("BORDER-TOP","black 1px solid");
					cll.ColumnSpan=Hpage.Count+1;
					rw.Cells.Add(cll);
				}
			}

			return PageIndex;
		}

		private int DrawNotes(int StartPageIndex)
		{
			int MaxPageHeight=(int)((Double.Parse(CustomHeight)-Double.Parse(MgTop) - Double.Parse(MgBottom)) * PxInch);

			int MaxPageWidth=(int)((Double.Parse(CustomWidth)-Double.Parse(MgLeft) - Double.Parse(MgRight)) * PxInch);

			Column FirstColumn = (Column) CView.Table.Columns[0];

			System.Web.UI.WebControls.Table tbl = new System.Web.UI.WebControls.Table();

			// Numbering continues from the StartPageIndex passed in, which Page_Load sets to one
			// past the last task page.
			int PageIndex=StartPageIndex-1;

			/* the last empty page with header and footer, must contains the last item*/
			if (NotesPages.Count > 0) 
			{
				((System.Web.UI.WebControls.Table) Pages.Controls[Pages.Controls.Count-1]).Style.Add("page-break-after","always");
			}
			
			foreach (ArrayList items in NotesPages) 
			{

				// As in DrawPages, each new page's break is set on the previous table, so the
				// final notes page has none.
				tbl.Style.Add("page-break-after","always");
				tbl = new System.Web.UI.WebControls.Table();

				tbl.Width=new System.Web.UI.WebControls.Unit(MaxPageWidth - 2);
				tbl.Height=new System.Web.UI.WebControls.Unit(MaxPageHeight - 3);
				tbl.BorderWidth=new System.Web.UI.WebControls.Unit(1);
				tbl.BorderColor=Color.Black;
				tbl.CellPadding=0;
				tbl.CellSpacing=0;

				//We need to add controls dinamically so as to keep the ViewState
				Pages.Controls.Add(tbl);


				PageIndex=PageIndex+1;
					

				TableRow rw = new System.Web.UI.WebControls.TableRow();
				tbl.Rows.Add(rw);

				rw.Height=new System.Web.UI.WebControls.Unit(HeaderHeight);
				rw.Width= new System.Web.UI.WebControls.Unit(MaxPageWidth);

				TableCell cll = new System.Web.UI.WebControls.TableCell();
				cll.Style.Add("BORDER-BOTTOM","gray thin solid");
				cll.Text=System.Web.HttpUtility.HtmlEncode(this.mpp.ProjectHeader.ProjectTab);
				cll.HorizontalAlign=System.Web.UI.WebControls.HorizontalAlign.Center;
				// Notes pages have two columns, an ID column and a text column, so the header and
				// footer cells span 2.
				cll.ColumnSpan=2;
				rw.Cells.Add(cll);
				
				string sData,sID;
				foreach (object item in items) 
				{
					rw=new System.Web.UI.WebControls.TableRow();
					tbl.Rows.Add(rw);
					rw.Height=new System.Web.UI.WebControls.Unit(LineHeight);;

					// A Task item is a heading row showing the task's visible ID and its name, cut
					// to LineChars characters. A string item is a wrapped note line shown with a
					// blank ID cell.
					sData=((item is Task)?((Task) item).Name:null);
					if (sData==null)
					{
						sData="";
					}

					if (item is Task)
					{
						sID=((Task) item).VisibleID.ToString();						
						sData = System.Web.HttpUtility.HtmlEncode(sData.Substring(0,Math.Min(LineChars,sData.Length)));
					}
					else
					{
						// The ID cell's Text is set as raw HTML, so the non-breaking space is
						// written as an entity and is not encoded.
						sID="&nbsp;";
						sData=System.Web.HttpUtility.HtmlEncode((string) item);
						// Lines of zero or one character are padded with two non-breaking spaces,
						// so the row still renders with some content.
						if (((string) item).Length <= 1)
							sData += "&nbsp;&nbsp;";
					}					
					
					cll=new System.Web.UI.WebControls.TableCell();
					// The ID column gets the NotesIDWidth pixels that SetLineChar subtracted from
					// the usable width.
					cll.Width=new System.Web.UI.WebControls.Unit(NotesIDWidth);			
					cll.HorizontalAlign=System.Web.UI.WebControls.HorizontalAlign.Center;
					
					cll.Font.Size = new System.Web.UI.WebControls.FontUnit("8pt");
					cll.Font.Name = "Arial";	

					cll.Text=sID;

					rw.Cells.Add(cll);

					cll=new System.Web.UI.WebControls.TableCell();		
					cll.HorizontalAlign=System.Web.UI.WebControls.HorizontalAlign.Left;
					
					cll.Font.Size = new System.Web.UI.WebControls.FontUnit("8pt");
					cll.Font.Name = "Arial";

					cll.Text=sData;

					rw.Cells.Add(cll);
				}

				rw=new System.Web.UI.WebControls.TableRow();

				cll=new System.Web.UI.WebControls.TableCell();			
				cll.ColumnSpan=2;
				rw.Cells.Add(cll);
				tbl.Rows.Add(rw);

				rw=new System.Web.UI.WebControls.TableRow();
					tbl.Rows.Add(rw);
				rw.Height=new System.Web.UI.WebControls.Unit(FooterHeight-1);
				rw.Width=new System.Web.UI.WebControls.Unit(MaxPageWidth);		
					
					
				
				cll=new System.Web.UI.WebControls.TableCell();
				cll.Style.Add("BORDER-TOP","gray thin solid");
				// The footer uses the same page label as the task pages, with the running page
				// number.
				cll.Text=PageLang + PageIndex;
				cll.HorizontalAlign=System.Web.UI.WebControls.HorizontalAlign.Center;
				cll.ColumnSpan=2;
				rw.Cells.Add(cll);

				rw=new System.Web.UI.WebControls.TableRow();
				tbl.Rows.Add(rw);
				rw.Height=new System.Web.UI.WebControls.Unit(0);
				rw.Width=new System.Web.UI.WebControls.Unit(MaxPageWidth);				

				cll=new System.Web.UI.WebControls.TableCell();
				cll.Style.Add("BORDER-TOP","black 1px solid");
				cll.ColumnSpan=2;
				rw.Cells.Add(cll);
			}

			// Returns the number of the last notes page, or StartPageIndex - 1 when there were no
			// notes pages.
			return PageIndex;
		}

	}
}

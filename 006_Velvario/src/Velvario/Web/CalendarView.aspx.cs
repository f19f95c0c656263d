/*
 * Renders one month of a project's tasks as a week-by-week calendar grid of HTML tables. Page_Load
 * opens the project file and picks the requested view, then sets the shown month, which is kept in
 * both Session and ViewState. The navigation handlers shift that month and call CreateCalendar.
 * CreateCalendar keeps the month inside the project's years, fills the pickers, runs CreateData,
 * and then builds the table. CreateData cuts each task into per-week pixel bars and packs them
 * into rows where no two bars overlap; CreateCalendar reads those rows to draw the bars.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Velvario.ZENBETRO.Mpp;
using Table = System.Web.UI.WebControls.Table;
using Image = System.Web.UI.WebControls.Image;

namespace Velvario.Web
{
	/// <summary>
	/// Calendar screen; every member below shares the page's fields, so CreateData must run before
	/// the week tables are built in CreateCalendar.
	/// </summary>
	public class CalendarView : ScreenView, System.Web.SessionState.IRequiresSessionState
	{
		/// <summary>
		/// Opened project file; set in Page_Load and used by every other method, including the
		/// event handlers on postback.
		/// </summary>
		protected Velvario.ZENBETRO.Mpp.MPPFile mpp;
		protected Velvario.ZENBETRO.Mpp.Lang lang;

		protected System.Web.UI.WebControls.Label lblHeaderMonthTitle;
		protected System.Web.UI.WebControls.DropDownList lstHeaderMonth;
		protected System.Web.UI.WebControls.DropDownList lstHeaderYear;

		protected System.Web.UI.WebControls.ImageButton btnPrev, btnNext;
		protected System.Web.UI.WebControls.Table tblData;
		protected System.Web.UI.HtmlControls.HtmlForm frmCalendar;

		/// <summary>
		/// Starts as the query-string value but is replaced by the out value of Utils.OpenMppFile,
		/// and that replaced value is the one put into the week background image URL.
		/// </summary>
		protected string mppfile = "";
		protected string viewname = "";

		/// <summary>
		/// Receives the text returned by Utils.ErrorHandler whenever a method below catches an
		/// exception.
		/// </summary>
		protected string mError = "";

		private Velvario.ZENBETRO.Mpp.ViewData CView;
		/// <summary>
		/// The shown month. Every assignment in this class sets it to the first day of a month, so
		/// the AddMonths and AddYears shifts below keep the day at 1.
		/// </summary>
		private DateTime dtCalendarHeaderDate;
		private DateTime dtWeekStartDate;
		private DateTime dtRangeStart;
		private DateTime dtRangeFinish;
		/// <summary>
		/// Day of week that starts each calendar row, using DayOfWeek numbering, so 0 is Sunday;
		/// CreateData sets it to 0.
		/// </summary>
		private int iWeekStartDay;
		private Velvario.ZENBETRO.Mpp.MPXCalendar calPrj;
		private Color HBack;
		private Color HFore;

		/// <summary>
		/// Maps each week's start date, formatted with "d", to an ArrayList of rows; each row is an
		/// ArrayList of TaskClass bars sorted by iOffset with no two bars overlapping.
		/// </summary>
		private SortedList oWeeks;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			try
			{
				// Makes the response expire at once, so the browser does not show a stale month
				// from its cache.
				Response.Expires = -1;

				mppfile = Request.QueryString["mppfile"];
				viewname = Request.QueryString["ViewName"];

				mpp = Utils.OpenMppFile(this, ref mError, true, true, out mppfile);
				mpp.ActiveViewData = mpp.Views[viewname];

				if (mpp.ActiveViewData == null)
				{
					Response.Write("The view name '" + HttpUtility.HtmlEncode(viewname) + "' does not exist in the file '" + HttpUtility.HtmlEncode(mppfile) + "'.");
					// Ends the request here; the return keeps the method from using the null view
					// if execution ever continues.
					Response.End();
					return;
				}

				CView = mpp.ActiveViewData;
				lang = mpp.Lang;
	
				if (! IsPostBack)
				{
					if (Session["dtCalendarHeaderDate"] != null)
					{
						dtCalendarHeaderDate = (DateTime) Session["dtCalendarHeaderDate"];
					}
					else
					{
						// Opens on the current month only when today falls inside the project;
						// otherwise it opens on the project's start month, e.g. a project starting
						// 15 May 2021 opens on 1 May 2021.
						if (System.DateTime.Now < mpp.ProjectHeader.StartDate || System.DateTime.Now > mpp.ProjectHeader.FinishDate)
						{
							dtCalendarHeaderDate = new DateTime(mpp.ProjectHeader.StartDate.Year, mpp.ProjectHeader.StartDate.Month, 1);
						}
						else
						{
							dtCalendarHeaderDate = new DateTime(System.DateTime.Now.Year, System.DateTime.Now.Month, 1);
						}
					}

					// Session carries the month across fresh visits to the page, and ViewState
					// carries it across postbacks of this page.
					Session["dtCalendarHeaderDate"] = dtCalendarHeaderDate;
					ViewState["dtCalendarHeaderDate"] = dtCalendarHeaderDate;

					CreateCalendar();
				}
				else
				{
					// Page_Load runs before control events, so the handlers below see the date
					// restored from ViewState and rebuild the calendar themselves.
					dtCalendarHeaderDate = (DateTime) ViewState["dtCalendarHeaderDate"];
				}
			}
			catch (Exception ex)
			{
				mError = Utils.ErrorHandler("CalendarView", "Page_Load", ex);
			}
		}

		#region Web Form Designer generated code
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
			this.btnPrev.Command += new System.Web.UI.WebControls.CommandEventHandler(this.imgNextPrev_Command);
			this.btnNext.Command += new System.Web.UI.WebControls.CommandEventHandler(this.imgNextPrev_Command);
			this.lstHeaderMonth.SelectedIndexChanged += new System.EventHandler(this.lstHeaderMonth_SelectedIndexChanged);
			this.lstHeaderYear.SelectedIndexChanged += new System.EventHandler(this.lstHeaderYear_SelectedIndexChanged);
		}
		#endregion

		private void imgNextPrev_Command(object sender, System.Web.UI.WebControls.CommandEventArgs e)
		{
			try
			{
				// Any command name other than "Next" moves back one month.
				if (e.CommandName == "Next")
				{
					dtCalendarHeaderDate = dtCalendarHeaderDate.AddMonths(1);
				}
				else
				{
					dtCalendarHeaderDate = dtCalendarHeaderDate.AddMonths(-1);
				}

				Session["dtCalendarHeaderDate"] = dtCalendarHeaderDate;
				ViewState["dtCalendarHeaderDate"] = dtCalendarHeaderDate;

				CreateCalendar();
			}
			catch (Exception ex)
			{
				mError = Utils.ErrorHandler("CalendarView", "imgNextPrev_Command", ex);
			}
		}

		private void lstHeaderMonth_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Moves by the difference between the picked month and the current one, keeping the
			// year; e.g. March (3) with index 6 (July) adds 6+1-3 = 4 months.
			dtCalendarHeaderDate = dtCalendarHeaderDate.AddMonths(lstHeaderMonth.SelectedIndex + 1 - dtCalendarHeaderDate.Month);

			Session["dtCalendarHeaderDate"] = dtCalendarHeaderDate;
			ViewState["dtCalendarHeaderDate"] = dtCalendarHeaderDate;

			CreateCalendar();
		}

		private void lstHeaderYear_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Year list index 0 is the project's start year; e.g. start year 2020, index 2 and
			// shown year 2021 give AddYears(1), which lands on 2022.
			dtCalendarHeaderDate = dtCalendarHeaderDate.AddYears(lstHeaderYear.SelectedIndex + mpp.ProjectHeader.StartDate.Year -  dtCalendarHeaderDate.Year);

			Session["dtCalendarHeaderDate"] = dtCalendarHeaderDate;
			ViewState["dtCalendarHeaderDate"] = dtCalendarHeaderDate;

			CreateCalendar();
		}

		public override void SetCustomCapabilities()
		{
			Capabilities.CanSort = true;
			Capabilities.CanFilter = true;
			Capabilities.CanShowOutline = true;
			Capabilities.CanAssignRessources = true;
		}

		public override Velvario.ZENBETRO.Mpp.ScreenTypes AssociatedScreenType
		{
			get {return Velvario.ZENBETRO.Mpp.ScreenTypes.CALENDAR;}
		}

		private void CreateData()
		{
			try
			{
				iWeekStartDay = 0;
				calPrj = mpp.GetProjectCalendar();

				oWeeks = new SortedList();

				// Steps back to the week start day on or before the first of the month; with
				// iWeekStartDay 0, a month starting on Wednesday (3) goes back 3 days to Sunday.
				dtWeekStartDate = dtCalendarHeaderDate.AddDays(((int) dtCalendarHeaderDate.DayOfWeek >= iWeekStartDay) ? (-((int) dtCalendarHeaderDate.DayOfWeek - iWeekStartDay)) : -(7 + (int) dtCalendarHeaderDate.DayOfWeek - iWeekStartDay));
				dtRangeStart = dtWeekStartDate;
				bool bEndDone = true;

				// Highlighted bars take their background from this bar style and their text color
				// from the first text style.
				HBack = ((BarStyleCalendar) CView.BarStyles[5]).CellColor;
				HFore = CView.TextStyles[0].CellColor;

				// Finds the first week start that falls after the month; e.g. March 2023 starts on
				// Sun 26 Feb and steps to 5, 12, 19 and 26 Mar, then 2 Apr, which becomes
				// dtRangeFinish.
				while (bEndDone)
				{
					dtWeekStartDate = dtWeekStartDate.AddDays(7);

					if (dtWeekStartDate.Month != dtCalendarHeaderDate.Month)
						bEndDone = false;
				}

				dtRangeFinish = dtWeekStartDate;

				// Tasks are fetched once for the whole visible range and then filtered per week
				// below; null entries are skipped.
				Task[] tasks = Utils.GetTasksForThisPage(this, CView, dtRangeStart, dtRangeFinish);

				bEndDone = true;
				dtWeekStartDate = dtRangeStart;

				// Pixels per day across a week row; border is 0, so the border terms below
				// subtract nothing.
				int offset = 122;
				int border = 0;

				while (bEndDone)
				{
					ArrayList tempWeek = new ArrayList();
					// CreateCalendar looks each week up with this same "d" key, so both loops must
					// produce identical week start dates.
					oWeeks.Add(dtWeekStartDate.ToString("d"), tempWeek);

					DateTime rangestart = dtWeekStartDate;
					DateTime rangeend = dtWeekStartDate.AddDays(7);

					for (int i = 0; i < tasks.Length; i++)
					{
						Task task = tasks[i];

						if (task != null)
						{
							// Summary tasks are left out, except the project summary task
							// (UniqueID 0) when the project header asks to show it.
							if (task.Summary.Bool == false || (task.UniqueID == 0 && mpp.ProjectHeader.ShowProjectSummaryTask))
							{
								// Skips tasks outside this week; the week end is exclusive, so a
								// task starting exactly at rangeend belongs to the next week.
								if ((DateTime) task.Start >= rangeend || (DateTime) task.Finish < rangestart) continue;

								TaskClass ctaskbar = new TaskClass();
								ctaskbar.sName = task.Name;
								ctaskbar.bIsMilestone = task.Milestone.Bool;
								ctaskbar.bIsHighlighted = task.Highlighted.Contains(viewname);
								ctaskbar.bIsProjectSummary = (task.UniqueID == 0 || task.IsSubproject);
								ctaskbar.sUID = task.UniqueID.ToString();
								ctaskbar.sName = ctaskbar.sName + ((ctaskbar.bIsMilestone == false)? ", " + task.Duration.ToString(lang) : "");
								ctaskbar.iLevel = 0;
								ctaskbar.iOffset = 0;
								ctaskbar.iWidth = 0;

								if (ctaskbar.bIsMilestone)
								{
									ctaskbar.dtStart = task.Start.Date;
									ctaskbar.dtFinish = task.Start.Date;

									// Both dates are passed by reference, so the project calendar
									// can replace them before the offset is taken from dtStart.
									calPrj.ExpandToFullDate(ref ctaskbar.dtStart, ref ctaskbar.dtFinish);
									// A milestone fills exactly one day cell; e.g. a milestone on
									// Tuesday in a week starting Sunday gets offset 2*122 = 244
									// and width 122.
									ctaskbar.iWidth = offset - 2 * border;
									ctaskbar.iOffset = ctaskbar.dtStart.Subtract(rangestart).Days * offset + border;
								}
								else
								{
									DateTime _datetemp;

									_datetemp = task.Start.Date;
									// Clips the bar to this week, so a task spanning several weeks
									// appears as one piece in each week row.
									if (_datetemp.Ticks < rangestart.Ticks)
										ctaskbar.dtStart = rangestart;
									else
										ctaskbar.dtStart = task.Start.Date;

									_datetemp = task.Finish.Date;
									if (_datetemp.Ticks > rangeend.Ticks)
										ctaskbar.dtFinish = rangeend;
									else
										ctaskbar.dtFinish = task.Finish.Date;

									if (ctaskbar.dtStart.Ticks == rangestart.Ticks)
										ctaskbar.iOffset = 0;
									else
										ctaskbar.iOffset = (int) (ctaskbar.dtStart.Subtract(rangestart).TotalDays * offset) + border;

									// A finish clipped to the week end stretches the bar to the
									// right edge. MPPDate.Date keeps the time, so a bar runs from
									// the start's hour to the finish's.
									if (ctaskbar.dtFinish.Ticks == rangeend.Ticks)
										ctaskbar.iWidth = (int) (rangeend.Subtract(ctaskbar.dtStart).TotalDays * offset) - 2 * border;
									else
										ctaskbar.iWidth = (int) (ctaskbar.dtFinish.Subtract(ctaskbar.dtStart).TotalDays * offset) - 2 * border;
								}

								int j;

								bool bAdd = false;

								ArrayList rows;

								// First-fit packing: the bar goes into the first existing row
								// where it overlaps no bar, so the row order follows the order of
								// the tasks array.
								if (tempWeek.Count > 0)
								{
									for (j = 0; j < tempWeek.Count; j++)
									{
										rows = (ArrayList) tempWeek[j];

										bool bCheck = false;

										// Any overlap with a bar already in this row rules the row
										// out.
										for (int k = 0; k < rows.Count; k++)
										{
											if (CheckIntersection(ctaskbar, (TaskClass) rows[k]))
											{
												bCheck = true;
												break;
											}
										}

										if (!bCheck)
										{
											bAdd = true;
											bCheck = false;

											int m = 0;

											// Inserts before the first bar with a larger offset,
											// which keeps the row sorted left to right;
											// CreateCalendar depends on that order to compute the
											// gaps between bars.
											for (m = 0; m < rows.Count; m++)
											{
												if (((TaskClass) rows[m]).iOffset > ctaskbar.iOffset)
												{
													bCheck = true;
													break;
												}
											}

											if (bCheck)
											{
												rows.Insert(m, ctaskbar);
											}
											else
											{
												rows.Add(ctaskbar);
											}

											break;
										}
									}
								}

								// When no row can take the bar, it opens a new row at the bottom
								// of the week.
								if (!bAdd)
								{
									rows = new ArrayList();
									rows.Add(ctaskbar);
									tempWeek.Add(rows);
								}
							}
						}
					}

					dtWeekStartDate = rangeend;

					// Stops after the last week that starts inside the month, so it makes the same
					// weeks as the loop above.
					if (dtWeekStartDate.Month != dtCalendarHeaderDate.Month)
						bEndDone = false;
				}
			}
			catch (Exception ex)
			{
				mError = Utils.ErrorHandler("CalendarView", "CreateData", ex);
			}
		}

		/// <summary>
		/// Treats bars as half-open pixel ranges [iOffset, iOffset+iWidth); a bar ending at 122 and
		/// another starting at 122 touch but do not intersect, so they share a row.
		/// </summary>
		private bool CheckIntersection(TaskClass _new, TaskClass _org)
		{
			bool _check = false;
			if (_new.iOffset + _new.iWidth <= _org.iOffset || _org.iOffset + _org.iWidth <= _new.iOffset)
				_check = false;
			else
				_check = true;

			return _check;
		}

		private void CreateCalendar()
		{
			try
			{
				// Keeps the month inside the project's years, which the year list covers.
				if (dtCalendarHeaderDate.Year < mpp.ProjectHeader.StartDate.Year || dtCalendarHeaderDate.Year > mpp.ProjectHeader.FinishDate.Year)
				{
					// Moves the month to the first day of the project's start month or finish
					// month, whichever bound was crossed.
					DateTime dtBound = (dtCalendarHeaderDate.Year < mpp.ProjectHeader.StartDate.Year) ? mpp.ProjectHeader.StartDate : mpp.ProjectHeader.FinishDate;
					dtCalendarHeaderDate = new DateTime(dtBound.Year, dtBound.Month, 1);
					Session["dtCalendarHeaderDate"] = dtCalendarHeaderDate;
					ViewState["dtCalendarHeaderDate"] = dtCalendarHeaderDate;
				}

				lblHeaderMonthTitle.Text = dtCalendarHeaderDate.ToString("MMMM yyyy");

				// The list items persist in ViewState across postbacks, so they are added only on
				// the first request; adding them again would duplicate them.
				if (IsPostBack == false)
				{
					lstHeaderMonth.Items.AddRange(new System.Web.UI.WebControls.ListItem[]{
						new ListItem(mpp.Lang.ValueForKey("kMth_January"), "1"),
						new ListItem(mpp.Lang.ValueForKey("kMth_February"), "2"),
						new ListItem(mpp.Lang.ValueForKey("kMth_March"), "3"),
						new ListItem(mpp.Lang.ValueForKey("kMth_April"), "4"),
						new ListItem(mpp.Lang.ValueForKey("kMth_May"), "5"),
						new ListItem(mpp.Lang.ValueForKey("kMth_June"), "6"),
						new ListItem(mpp.Lang.ValueForKey("kMth_July"), "7"),
						new ListItem(mpp.Lang.ValueForKey("kMth_August"), "8"),
						new ListItem(mpp.Lang.ValueForKey("kMth_September"), "9"),
						new ListItem(mpp.Lang.ValueForKey("kMth_October"), "10"),
						new ListItem(mpp.Lang.ValueForKey("kMth_November"), "11"),
						new ListItem(mpp.Lang.ValueForKey("kMth_December"), "12")});

					// Offers only the project's years. The year list index is the year minus the
					// project start year, which the year-change handler and the next statement
					// rely on. A header date outside that span is moved into it above.
					for (int i = mpp.ProjectHeader.StartDate.Year; i <= mpp.ProjectHeader.FinishDate.Year; i++)
						lstHeaderYear.Items.Add(i.ToString());
				}

				// Month list index is the month minus one, matching the values 1 to 12 given
				// above.
				lstHeaderMonth.SelectedIndex = dtCalendarHeaderDate.Month - 1;
				lstHeaderYear.SelectedIndex = dtCalendarHeaderDate.Year - mpp.ProjectHeader.StartDate.Year;

				CreateData();

				tblData.Rows.Clear();

				// Session["header_rgb"] holds three integers separated by dots (red, green, blue);
				// a missing or malformed value throws, and the catch below handles it.
				string hd = Session["header_rgb"].ToString();
				string[] _headerOb = hd.Split(new char[] {Convert.ToChar(".")});
				tblData.BackColor = Color.FromArgb(int.Parse(_headerOb[0]), int.Parse(_headerOb[1]), int.Parse(_headerOb[2]));
				tblData.CellPadding = 0;
				// With cell spacing 1 the table's back color shows between cells as grid lines.
				tblData.CellSpacing = 1;
				tblData.BorderStyle = System.Web.UI.WebControls.BorderStyle.None;

				TableRow tr = new TableRow();
				TableCell tc = new TableCell();

				tc.CssClass = "DetailFixedCell";
				tc.Width = new System.Web.UI.WebControls.Unit("5px");
				tc.Height = new System.Web.UI.WebControls.Unit("20px");
				tc.Text = "&nbsp;";
				tr.Cells.Add(tc);

				int i2;
				for (i2 = 0; i2 < 7; i2++)
				{
					tc = new TableCell();
					tc.CssClass = "DetailFixedCell";
					tc.Width = new System.Web.UI.WebControls.Unit("120px");
					tc.Height = new System.Web.UI.WebControls.Unit("20px");
					tc.HorizontalAlign = HorizontalAlign.Center;
					tc.VerticalAlign = VerticalAlign.Middle;
					// Rotates the day names so the first column matches iWeekStartDay; with 0 the
					// first column is Sunday.
					tc.Text = GetDayName((i2 + iWeekStartDay) % 7);
					tr.Cells.Add(tc);
				}

				tblData.Rows.Add(tr);

				bool bIsEndCount = true;
				dtWeekStartDate = dtRangeStart;

				while (bIsEndCount)
				{
					tr = new TableRow();
					tc = new TableCell();
					tc.CssClass = "DetailFixedCell";
					tc.Width = new System.Web.UI.WebControls.Unit("5px");
					tc.Text = "&nbsp;";
					// The narrow left cell spans both rows of the week: the date header row and
					// the bar row below it.
					tc.RowSpan = 2;
					tr.Cells.Add(tc);

					for (i2 = 0; i2 < 7; i2++)
					{
						tc = new TableCell();
						tc.Width = new System.Web.UI.WebControls.Unit("120px");
						tc.Height = new System.Web.UI.WebControls.Unit("15px");
						tc.CssClass = "DetailHeaderCell";
						tc.HorizontalAlign = HorizontalAlign.Right;
						tc.VerticalAlign = VerticalAlign.Middle;
						tc.Text = GetDataHeader(dtWeekStartDate.AddDays(i2));
						tr.Cells.Add(tc);
					}

					tblData.Rows.Add(tr);

					tr = new TableRow();
					tc = new TableCell();
					tc.Height = new System.Web.UI.WebControls.Unit("100px");
					tc.ColumnSpan = 7;

					Table t2 = new Table();
					t2.BackColor = Color.White;
					// The week background comes from CalendarViewImage.aspx, keyed by the same
					// week start date string.
					t2.BackImageUrl = "CalendarViewImage.aspx?mppfile=" + mppfile + "&what=CalWeekBack&Width=860&Height=20&WeekStartDate=" + dtWeekStartDate.ToString("d");
					t2.Width = new System.Web.UI.WebControls.Unit("100%");
					t2.Height = new System.Web.UI.WebControls.Unit("100px");
					t2.CellPadding = 0;
					t2.CellSpacing = 0;
					t2.BorderStyle = System.Web.UI.WebControls.BorderStyle.None;

					TableRow t2r = new TableRow();
					TableCell t2c = new TableCell();
					Image img = new Image();
					// A 1x100 pixel image holds the bar area at full height even when the week has
					// no bars.
					img.ImageUrl = "../Images/pix.gif";
					img.Width = new System.Web.UI.WebControls.Unit("1px");
					img.Height = new System.Web.UI.WebControls.Unit("100px");
					img.BorderStyle = System.Web.UI.WebControls.BorderStyle.None;
					t2c.Controls.Add(img);
					t2r.Cells.Add(t2c);

					t2c = new TableCell();
					t2c.VerticalAlign = VerticalAlign.Top;

					ArrayList rows = (ArrayList) oWeeks[dtWeekStartDate.ToString("d")];

					if (rows.Count == 0)
					{
						t2c.Text = "&nbsp;";
					}
					else
					{
						Table t3 = new Table();
						t3.Width = new System.Web.UI.WebControls.Unit("100%");
						t3.CellPadding = 0;
						t3.CellSpacing = 0;
						t3.BorderStyle = System.Web.UI.WebControls.BorderStyle.None;

						for (int j = 0; j < rows.Count; j++)
						{
							TableRow t3r = new TableRow();
							TableCell t3c = new TableCell();
							t3c.HorizontalAlign = HorizontalAlign.Left;
							t3c.VerticalAlign = VerticalAlign.Top;

							// Each entry in rows is one row of bars, rendered as its own nested
							// table row.
							ArrayList task = (ArrayList) rows[j];

							if (task.Count == 0)
							{
								t3c.Text = "";
							}
							else
							{
								Table t4 = new Table();
								t4.CellPadding = 0;
								t4.CellSpacing = 0;
								t4.BorderStyle = System.Web.UI.WebControls.BorderStyle.None;

								TableRow t4r = new TableRow();
								TableCell t4c;

								int k;
								TaskClass _task;

								for (k = 0; k < task.Count; k++)
								{
									_task = (TaskClass) task[k];

									// Fills the space before each bar with a spacer image as wide
									// as the gap from the previous bar's end, or from the week
									// start for the first bar; e.g. bars at 0-122 and 244-366
									// leave a 122 px spacer.
									if (_task.iOffset > 0)
									{
										t4c = new TableCell();
										t4c.HorizontalAlign = HorizontalAlign.Center;
										t4c.VerticalAlign = VerticalAlign.Middle;

										img = new Image();

										if (k > 0)
										{
											TaskClass _pretask = (TaskClass) task[k - 1];
											img.Width = new System.Web.UI.WebControls.Unit(Convert.ToString(_task.iOffset - (_pretask.iOffset + _pretask.iWidth)) + "px");
										}
										else
										{
											img.Width = new System.Web.UI.WebControls.Unit(Convert.ToString(_task.iOffset) + "px");
										}

										img.Height = new System.Web.UI.WebControls.Unit("1px");
										img.BorderStyle = System.Web.UI.WebControls.BorderStyle.None;
										img.ImageUrl = "../Images/pix.gif";

										t4c.Controls.Add(img);
										t4r.Cells.Add(t4c);
									}

									t4c = new TableCell();
									// Client-side script calls receive the task's UniqueID: a
									// click selects the task and a double click opens its details.
									t4c.Attributes.Add("onDblclick", "OpenTaskInfo(" + _task.sUID + ");");
									t4c.Attributes.Add("onclick", "SetSelectedTask(" + _task.sUID + ");");
									t4c.HorizontalAlign = HorizontalAlign.Center;
									t4c.VerticalAlign = VerticalAlign.Middle;
									Label lblt = new Label();
									lblt.Text = CalGetStringByWidth(_task);

									// Normal bars get a 1 px border: highlighted bars use the
									// view's highlight color, milestones are black, and other
									// tasks have a blue border on white.
									if (_task.bIsProjectSummary == false)
									{
										t4c.BorderStyle = System.Web.UI.WebControls.BorderStyle.Solid;
										t4c.BorderWidth = new System.Web.UI.WebControls.Unit("1px");
										t4c.BorderColor = (_task.bIsHighlighted == true)? HBack : ((_task.bIsMilestone == true)? Color.Black : Color.Blue);
										t4c.BackColor = (_task.bIsHighlighted == true)? HBack : ((_task.bIsMilestone == true)? Color.Black : Color.White);
										t4c.CssClass = ((_task.bIsMilestone == true || _task.bIsHighlighted == true)? "CalMilestone" : "CalTask");
										lblt.BackColor = t4c.BackColor;
									}
									else
									{
										t4c.CssClass = "CalProjectSummary";
										t4c.BorderStyle = System.Web.UI.WebControls.BorderStyle.None;
										lblt.BackColor = Color.White;
									}

									t4c.Controls.Add(lblt);
									t4c.ForeColor = (_task.bIsProjectSummary == true)? Color.Blue : ((_task.bIsHighlighted == true)? HFore : ((_task.bIsMilestone == true)? Color.White : Color.Black));
									t4c.Width = new System.Web.UI.WebControls.Unit(_task.iWidth.ToString() + "px");
									t4r.Cells.Add(t4c);
								}

								t4.Rows.Add(t4r);

								// A 2 px spacer row separates stacked rows of bars.
								t4r = new TableRow();
								t4c = new TableCell();
								img = new Image();
								img.Width = new System.Web.UI.WebControls.Unit("1px");
								img.Height = new System.Web.UI.WebControls.Unit("2px");
								img.BorderStyle = System.Web.UI.WebControls.BorderStyle.None;
								img.ImageUrl = "../Images/pix.gif";
								t4c.Controls.Add(img);
								t4r.Cells.Add(t4c);
								t4.Rows.Add(t4r);
								t3c.Controls.Add(t4);
							}

							t3r.Cells.Add(t3c);
							t3.Rows.Add(t3r);
						}

						t2c.Controls.Add(t3);
					}

					t2r.Cells.Add(t2c);
					t2.Rows.Add(t2r);
					tc.Controls.Add(t2);
					tr.Cells.Add(tc);
					tblData.Rows.Add(tr);

					dtWeekStartDate = dtWeekStartDate.AddDays(7);

					// Uses the same stop rule as CreateData, so every week start looked up above
					// has an entry in oWeeks.
					if (dtWeekStartDate.Month != dtCalendarHeaderDate.Month)
						bIsEndCount = false;
				}
			}
			catch (Exception ex)
			{
				mError = Utils.ErrorHandler("CalendarView", "CreateCaledar", ex);
			}
		}

		protected string CalGetStringByWidth(TaskClass task)
		{
			System.Drawing.Font f = null;

			// The bold font matches the bold styling of milestone and highlighted bars, so the
			// text is fitted with the font it will be drawn in.
			if (task.bIsMilestone == true ||  task.bIsHighlighted == true)
			{
				f = new System.Drawing.Font("Tahoma", 7.25f, FontStyle.Bold, GraphicsUnit.Point);
			}
			else
			{
				f = new System.Drawing.Font("Tahoma", 7.25f, FontStyle.Regular, GraphicsUnit.Point);
			}

			// Encodes before replacing spaces with &nbsp; (which stops the label from wrapping);
			// the other order would encode the entities into literal text.
			return HttpUtility.HtmlEncode(Utils.TruncString(task.sName, task.iWidth, f, false)).Replace(" ", "&nbsp;");
		}
		
		/// <summary>
		/// One bar's layout for a single week: dates after clipping, and iOffset and iWidth in
		/// pixels from the week's left edge.
		/// </summary>
		protected class TaskClass
		{
			public DateTime dtStart;
			public DateTime dtFinish;
			public bool bIsMilestone;
			public bool bIsHighlighted;
			public bool bIsProjectSummary;
			public string sName;
			public string sUID;
			public int iLevel;
			public int iOffset;
			public int iWidth;

			public TaskClass()
			{
			}
		}

		private string GetDataHeader(DateTime dtHeaderDate)
		{
			string _rDateString = "";

			// The first day of a month shows its month name, marking where a new month begins
			// among the days shown from the next or previous month.
			if (dtHeaderDate.Day == 1)
			{
				_rDateString = dtHeaderDate.ToString("MMMM dd");
			}
			else
			{
				_rDateString = dtHeaderDate.ToString("dd");
			}
			
			return _rDateString;
		}

		/// <summary>
		/// Takes DayOfWeek numbering (0 = Sunday through 6 = Saturday) and returns the localized
		/// name; any other value returns an empty string.
		/// </summary>
		private string GetDayName(int iDay)
		{
			string dayName = ""; 

			switch (iDay)
			{
				case 0: // Sunday
					dayName = Utils.LangValue(lang, "kDay_Sunday");
					break;

				case 1: // Monday
					dayName = Utils.LangValue(lang, "kDay_Monday");
					break;

				case 2: // Tuesday
					dayName = Utils.LangValue(lang, "kDay_Tuesday");
					break;

				case 3: // Wednesday
					dayName = Utils.LangValue(lang, "kDay_Wednesday");
					break;

				case 4: // Thursday
					dayName = Utils.LangValue(lang, "kDay_Thursday");
					break;

				case 5: // Friday
					dayName = Utils.LangValue(lang, "kDay_Friday");
					break;

				case 6: // Saturday
					dayName = Utils.LangValue(lang, "kDay_Saturday");
					break;
			}

			return dayName;
		}
	}
}

/*
 * Splits a report grid into printed pages for a given usable page size and zoom. Compute packs
 * columns left to right into bands no wider than the page. It then walks the rows, measuring each
 * row's extra detail height (relation lists, assignment schedules, notes), and packs rows into
 * bands that fit below the column header. Finally it pairs every row band with every column band
 * in PagesInfo. Compute changes the grid itself: it narrows oversized columns, fills per-row
 * report lists and heights, and inserts split rows.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Velvario.ZENBETRO.Mpp;
using Velvario.ZENBETRO.Print;
using Velvario.Print;
using Velvario.PrintEngine;

using Velvario.HReports;

namespace Velvario.Web.HReports
{

	public class SimpleReportPrintComputations : IDisposable
	{
		public AdvancedPrintSettings m_AdvancedPrintSettings;
        public Point Zoom;
        public Size PageSize;
        private int m_NumberOfColumns;
        public ArrayList PagesInfo = new ArrayList();

		public SimpleReport SReport;

		public SimpleReportPrintComputations(SimpleReport _Report, Point _Zoom, AdvancedPrintSettings _AdvancedPrintSettings, Size _UsefulPageSize)
		{
			PageSize = _UsefulPageSize;

			SReport = _Report;
            Zoom = _Zoom;
			m_AdvancedPrintSettings = _AdvancedPrintSettings;
		}

		public void Compute()
		{
			// The 1x1 bitmap only provides a Graphics for measuring text; both are disposed at the
			// end of Compute.
			System.Drawing.Bitmap OBmp = new System.Drawing.Bitmap(1, 1);
			System.Drawing.Graphics OGraphics = Graphics.FromImage(OBmp);

			RGridControl AGrid = SReport.mGrid;
			ArrayList ColumnsInfo, ColumRange, RowsInfo;

			// Only the header height is scaled by the zoom percentage: a 20-pixel header at Zoom.Y
			// 150 reserves 30.
			int ColumHeaderHeight = AGrid.TColumns.Height * Zoom.Y / 100;
			int GridWidth = 0;
			int RR = 0, CC = 0, rr, PageColumns = 0;
			ColumnsInfo = new ArrayList(); ColumRange = new ArrayList(); RowsInfo = new ArrayList();

			// With no items, RR and PageColumns stay 0, so PagesInfo ends empty and
			// NumberOfColumns is 0.
			if (AGrid.ItemsCount > 0)
			{
				for (CC = 0; CC < AGrid.TColumns.Count; CC++)
				{
					// A column wider than the page is narrowed in the grid itself to
					// PageSize.Width - 5, so each column fits in a band on its own.
					if (AGrid.TColumns[CC].Width > PageSize.Width) AGrid.TColumns[CC].Width = PageSize.Width - 5;
					GridWidth += (int)AGrid.TColumns[CC].Width;
				}
				int AWidth;

				int PageWidth = 0;
				for (CC = 0; CC < AGrid.TColumns.Count; CC++)
				{
					AWidth = (int)AGrid.TColumns[CC].Width;
					// Greedy packing: with a 500-wide page and columns of 200, 250 and 100, the
					// first two total 450. Adding 100 would make 550, so the bands are [0,1] and
					// [2].
					if ((PageWidth + AGrid.TColumns[CC].Width) > PageSize.Width)
					{
						PageColumns++;
						PageWidth = (int)AGrid.TColumns[CC].Width;
						ColumnsInfo.Add(ColumRange);
						ColumRange = new ArrayList();
						ColumRange.Add(CC);
					}
					else
					{
						PageWidth += (int)AGrid.TColumns[CC].Width;
						ColumRange.Add(CC);
					}
				}

				PageColumns++;
				ColumnsInfo.Add(ColumRange);

				System.Drawing.StringFormat StringFormat = new System.Drawing.StringFormat(System.Drawing.StringFormatFlags.MeasureTrailingSpaces | System.Drawing.StringFormatFlags.LineLimit);
				System.Drawing.Font AFont = new Font("Arial", 8);
				System.Drawing.Font AFontSmall = new Font("Arial", 7);
				// AMargin, one 7-point Arial line plus 2 pixels, is the height unit for each
				// relation or schedule line.
				System.Drawing.SizeF AStringSize = OGraphics.MeasureString("ifgpqyYjJxW", AFontSmall, 1000, StringFormat);
				float AMargin = (AStringSize.Height + 2f);
				int PageHeight;
				// Every row band starts with the header height already used; from here on
				// ColumRange collects row indexes.
				PageHeight = ColumHeaderHeight;
				ColumRange = new ArrayList();
				for (rr = 0; rr < AGrid.TRows.Count; rr++)
				{
					RRow ARow = AGrid.TRows[rr];

					// Reset so that a repeated Compute does not add to the height from the
					// previous run.
					ARow.ExtraInfoHeight = 0;
					if (ARow.Tag != null)
					{
						if (ARow.Tag is Task)
						{
							Task ATask = (Task)ARow.Tag;
							// As named, NumberOfExtraSuccessors counts predecessors and
							// NumberOfExtraPredecesors counts successors. Each is the list count
							// plus one when that detail is on and the list is nonempty, else 0.
							// Only the larger one adds height: 3 predecessors and 1 successor give
							// max(4, 2) = 4 AMargin lines.
							int NumberOfExtraSuccessors = ((SReport.Details.TaskPredecessors) && (ATask.Predecessors != null) && (ATask.Predecessors.Count > 0) ? ATask.Predecessors.Count + 1 : 0);
							int NumberOfExtraPredecesors = ((SReport.Details.TaskSuccessors) && (ATask.Successors != null) && (ATask.Successors.Count > 0) ? ATask.Successors.Count + 1 : 0);
							int NumberOfExtraRelations = Math.Max(NumberOfExtraPredecesors, NumberOfExtraSuccessors);

							if (NumberOfExtraSuccessors > 0) 
							{
								ARow._RepPredecessors = new RepRelationsList(ARow, true);
								for (int t = 0; t < ATask.Predecessors.Count; t++)
								{
									ARow._RepPredecessors.Add(new RepRelation(ARow, ATask.Predecessors[t]));
								}
							}

							if (NumberOfExtraPredecesors > 0) 
							{
								ARow._RepSuccessors = new RepRelationsList(ARow, false);
								for (int t = 0; t < ATask.Successors.Count; t++)
								{
									ARow._RepSuccessors.Add(new RepRelation(ARow, ATask.Successors[t]));
								}
							}

							ARow.ExtraInfoHeight += (int)(NumberOfExtraRelations * AMargin);

							if ((SReport.Details.AssignmentsSchedule) && (ATask.ResourceAssignments != null) && (ATask.ResourceAssignments.Count > 0))
							{
								// A schedule adds one AMargin line per assignment, plus one more.
								ARow.ExtraInfoHeight += (int)((ATask.ResourceAssignments.Count + 1) * AMargin);

								ARow._RepSchedules = new RepSchedulesList(ARow, true);
								string[] Cells = new string[7];
								for (int t = 0; t < ATask.ResourceAssignments.Count; t++)
								{
									ResourceAssignment AResourceAssignment = (ResourceAssignment)ATask.ResourceAssignments[t];
									if(AResourceAssignment.Resource !=null)
									{
										Cells[0] = AResourceAssignment.Resource.ID.ToString();
										Cells[1] = AResourceAssignment.ResourceName;
										Cells[2] = AResourceAssignment.Units.ToString();
										Cells[3] = AResourceAssignment.Work.ToString(ARow.ParentGrid.Lang);
										Cells[4] = (AResourceAssignment.Delay != null ? AResourceAssignment.Delay.ToString(ARow.ParentGrid.Lang) : "");
										Cells[5] = AResourceAssignment.Start.ToString(ARow.ParentGrid.DatePattern);
										Cells[6] = AResourceAssignment.Finish.ToString (ARow.ParentGrid.DatePattern);
									
										ARow._RepSchedules.Add(new RepSchedule(ARow, Cells));
									}
								}
							}

							if ((SReport.Details.TaskNotes) && (ATask.Notes != null) && ATask.NotesText != "")
							{
								System.Drawing.SizeF PlaceOccupied;

								// Notes wrap at 50 pixels less than the page width and add their
								// measured height plus one AMargin.
								PlaceOccupied = OGraphics.MeasureString(ATask.NotesText, AFontSmall, PageSize.Width - 50, StringFormat);				
								int NoteHeight = (int) (PlaceOccupied.Height);
								ARow.ExtraInfoHeight += (int)(AMargin + NoteHeight);

								ARow._Notes = ATask.NotesText;
							}
						}
						else if (ARow.Tag is Resource)
						{
							// Resources get the same schedule and notes height as tasks but no
							// relation lists, and their schedule lines list tasks.
							Resource AResource = (Resource)ARow.Tag;

							if ((SReport.Details.AssignmentsSchedule) && (AResource.ResourceAssignments != null) && (AResource.ResourceAssignments.Count > 0))
							{
								ARow.ExtraInfoHeight += (int)((AResource.ResourceAssignments.Count + 1) * AMargin);

								ARow._RepSchedules = new RepSchedulesList(ARow, false);
								string[] Cells = new string[7];
								for (int t = 0; t < AResource.ResourceAssignments.Count; t++)
								{
									ResourceAssignment AResourceAssignment = (ResourceAssignment)AResource.ResourceAssignments[t];
                                    Task Task = AResourceAssignment.Task;

									Cells[0] = AResourceAssignment.Task.VisibleID.ToString();
									Cells[1] = AResourceAssignment.TaskName;
									Cells[2] = AResourceAssignment.Units.ToString();
									Cells[3] = AResourceAssignment.Work.ToString(ARow.ParentGrid.Lang);
									Cells[4] = (AResourceAssignment.Delay != null ? AResourceAssignment.Delay.ToString(ARow.ParentGrid.Lang) : "");
									Cells[5] = AResourceAssignment.Start.ToString(ARow.ParentGrid.DatePattern);
									Cells[6] = AResourceAssignment.Finish.ToString (ARow.ParentGrid.DatePattern);
									
									ARow._RepSchedules.Add(new RepSchedule(ARow, Cells));
								}
							}

							if ((SReport.Details.TaskNotes) && (AResource.Notes != null)  && AResource.NotesText != "")
							{
								System.Drawing.SizeF PlaceOccupied;

								PlaceOccupied = OGraphics.MeasureString(AResource.NotesText, AFontSmall, PageSize.Width - 50, StringFormat);				
								int NoteHeight = (int) (PlaceOccupied.Height);
								ARow.ExtraInfoHeight += (int)(AMargin + NoteHeight);

								ARow._Notes = AResource.NotesText;
							}
						}
					}

					// The row and its details do not fit in the current band, so a new band starts
					// with this row.
					if ((PageHeight + ARow.Height + ARow.ExtraInfoHeight) > PageSize.Height)
					{
						// The current band is closed only if it already holds a row, so no empty
						// band is recorded.
						if (PageHeight > ColumHeaderHeight)
						{
							RR++;
							RowsInfo.Add(ColumRange);
						}

						// A row too tall even for a fresh page is split. Leading predecessor,
						// successor and schedule entries move, one AMargin at a time, into a copy
						// row while the copy stays under the page height minus twice the header
						// height. The notes height stays with the original row.
						while ((ColumHeaderHeight + ARow.Height + ARow.ExtraInfoHeight) >= PageSize.Height)
						{
							RRow CopyOfRow = new RRow(ARow.ParentGrid, ARow.Tag, AGrid.TColumns.GetList(), ARow.Parent, ARow.Tag2);
							while ((ARow._RepPredecessors.Count > 0) && 
								((ColumHeaderHeight + CopyOfRow.Height + CopyOfRow.ExtraInfoHeight) < (PageSize.Height - ColumHeaderHeight)))
							{
								CopyOfRow._RepPredecessors.Add(ARow._RepPredecessors.GetAt(0));
								ARow._RepPredecessors.RemoveAt(0);
								CopyOfRow.ExtraInfoHeight += (int)AMargin;
								ARow.ExtraInfoHeight -=(int)AMargin;
							}
							while ((ARow._RepSuccessors.Count > 0) && 
								((ColumHeaderHeight + CopyOfRow.Height + CopyOfRow.ExtraInfoHeight) < (PageSize.Height - ColumHeaderHeight)))
							{
								CopyOfRow._RepSuccessors.Add(ARow._RepSuccessors.GetAt(0));
								ARow._RepSuccessors.RemoveAt(0);
								CopyOfRow.ExtraInfoHeight += (int)AMargin;
								ARow.ExtraInfoHeight -=(int)AMargin;
							}
							while ((ARow._RepSchedules.Count > 0) && 
								((ColumHeaderHeight + CopyOfRow.Height + CopyOfRow.ExtraInfoHeight) < (PageSize.Height - ColumHeaderHeight)))
							{
								CopyOfRow._RepSchedules.Add(ARow._RepSchedules.GetAt(0));
								ARow._RepSchedules.RemoveAt(0);
								CopyOfRow.ExtraInfoHeight += (int)AMargin;
								ARow.ExtraInfoHeight -= (int)AMargin;
							}
							// If nothing could be moved, the split stops, even though the row
							// still overflows.
							if ((CopyOfRow._RepPredecessors.Count + CopyOfRow._RepSuccessors.Count + CopyOfRow._RepSchedules.Count) == 0) break;
							
							// The copy takes index rr and gets a band of its own. rr then steps
							// past it, so it points at the original row again while TRows grows
							// under the outer loop.
							AGrid.TRows.InsertAt(rr, CopyOfRow);
							ColumRange = new ArrayList();
							ColumRange.Add(rr);
							RR++;
							RowsInfo.Add(ColumRange);
							rr++;
						}

						PageHeight = ColumHeaderHeight + ARow.Height + ARow.ExtraInfoHeight;
						ColumRange = new ArrayList();
						ColumRange.Add(rr);
					}
					else
					{
						PageHeight += (ARow.Height + ARow.ExtraInfoHeight);
						ColumRange.Add(rr);
					}
				}

				RR++;
				RowsInfo.Add(ColumRange);
			}

			// Cleared so that a repeated Compute replaces the earlier pages instead of appending
			// to them.
			PagesInfo.Clear();

			for (int r = 0; r < RR; r++)
			{
				for (int c = 0; c < PageColumns; c++)
				{
					PageInfoSimpleReport NewPageInfo = new PageInfoSimpleReport();
					// Pages are numbered row by row from 1: with 3 column bands, row band 1 and
					// column band 0 give page 4.
					NewPageInfo.PageIndex = (PageColumns * r) + c + 1;
					NewPageInfo.ColumnIndex = c + 1;

					// All pages in one column band share one ArrayList instance, and so do all
					// pages in one row band, so changing one page's list changes the others.
					NewPageInfo.GridColumnsIndexes = (ArrayList) ColumnsInfo[c];
					NewPageInfo.GridRowsIndexes = (ArrayList) RowsInfo[r];
					PagesInfo.Add(NewPageInfo);
				}
			}
        
			m_NumberOfColumns = PageColumns;
			OGraphics.Dispose();
			OBmp.Dispose();
		}


		public int NumberOfPages
		{
			get 
			{
				return PagesInfo.Count;
			}
		}

		public int NumberOfRows
		{
			get 
			{
				// Rounds PagesInfo.Count / columns up: 7 pages in 3 columns give 2 + 1 = 3.
				if (m_NumberOfColumns == 0) return 0;
				else return ((PagesInfo.Count % m_NumberOfColumns == 0) ? 0 : 1) + PagesInfo.Count / m_NumberOfColumns;
			}
		}

		public int NumberOfColumns
		{
			get 
			{
				return m_NumberOfColumns;
			}
		}
		#region IDisposable Members

		public void Dispose()
		{
		}

		#endregion

	}
}

/*
 * Splits a grid report into printed pages in two directions and records which grid columns and
 * rows each page shows. Compute first packs the columns into horizontal bands no wider than the
 * page. It then measures each row, adds height for the predecessor, successor, assignment and note
 * details the report asks for, and packs the rows into vertical bands, reserving the column header
 * height on each page. Rows taller than a page are split by inserting continuation rows into the
 * grid. Every row band is then crossed with every column band to fill PagesInfo, which the count
 * properties read, so Compute must run before them.
 */
using System;
using System.Windows.Forms;


using Velvario.ZENBETRO.Mpp;
using System.Collections;
using System.Drawing;
using Velvario.Print;



namespace Velvario.HReports
{
	/// <summary>
	/// Holds the inputs and the result of one pagination pass; the constructor only stores the
	/// inputs.
	/// </summary>
	public class SimpleReportPrintComputations : System.IDisposable
	{
    /// <summary>
    /// Number of column bands from the last Compute; it stays zero until Compute finds items, and
    /// NumberOfRows then returns zero.
    /// </summary>
    private int m_NumberOfColumns;

    public Velvario.Print.AdvancedPrintSettings m_AdvancedPrintSettings;
    /// <summary>
    /// Zoom percentages; only Y is used here, to scale the column header height.
    /// </summary>
    public Point               Zoom;
    /// <summary>
    /// Printable area; column bands are packed against its width and row bands against its height.
    /// </summary>
    public SizeF               PageSize;
    public SimpleReport        SReport;
    /// <summary>
    /// One PageInfoSimpleReport per page, rebuilt on each Compute call.
    /// </summary>
    public ArrayList           PagesInfo          = new ArrayList();
    
    public SimpleReportPrintComputations (SimpleReport _Report,Point _Zoom,AdvancedPrintSettings _AdvancedPrintSettings,SizeF _UsefulPageSize)
		{
			PageSize 				  = _UsefulPageSize;
      SReport           = _Report;
      Zoom              = _Zoom;
      m_AdvancedPrintSettings       = _AdvancedPrintSettings;  
		}


    public void Compute()
    {
      // A 1x1 bitmap supplies a Graphics object used only to measure text; both are disposed at
      // the end of Compute.
      Bitmap _mBmp              = new Bitmap(1, 1);
      Graphics _mGraphics       = Graphics.FromImage(_mBmp);

      RGridControl Grid = SReport.mGrid;

      // Header height scaled by zoom, e.g. 40 at 50% gives 20; every row band starts from this
      // height.
      float PreviousRowHeigth = Grid.TColumns.Height*Zoom.Y/100;
      float RealReportHeigth  = 0;
      ArrayList ColumnsPerPage  = new ArrayList();
      ArrayList CPage             = new ArrayList();
      ArrayList RowsPerPage       = new ArrayList(); 

      int NumberOfColumns = 0;
      int NumberOfRows    = 0; 

      // With no items both counts stay zero and PagesInfo ends up empty.
      if (Grid.ItemsCount>0)
      {
        float CurrentPageWidth  = 0;

        for (int i=0; i<Grid.TColumns.Count;i++)
        {
          // A column wider than the page is narrowed to 5 units under the page width, so any
          // single column fits and no band is left empty; this changes the grid column's own
          // width.
          if (Grid.TColumns[i].Width>PageSize.Width)
          {
            Grid.TColumns[i].Width=PageSize.Width-5;
          }

          RealReportHeigth += Grid.TColumns[i].Width;
          // Greedy packing: with a page width of 500 and columns of 200, 200 and 200, the third
          // would reach 600, so the bands become [0,1] and [2].
          if (CurrentPageWidth+Grid.TColumns[i].Width > PageSize.Width)
          {
            NumberOfColumns++;
            CurrentPageWidth = Grid.TColumns[i].Width;

            ColumnsPerPage.Add(CPage);
            CPage = new ArrayList();
            CPage.Add(i);
          }
          else
          {
            CurrentPageWidth += Grid.TColumns[i].Width;
            CPage.Add(i);
          }
        }
        // The last band is still open after the loop and is closed here.
        NumberOfColumns++;
        ColumnsPerPage.Add(CPage);
        
        StringFormat m_stringFormat                     = new StringFormat(StringFormatFlags.MeasureTrailingSpaces | StringFormatFlags.LineLimit) ;
        Font m_stringFont                               = new Font("Arial",8);              
        Font m_stringFont2                              = new Font("Arial",7);  
        // Height of one detail line: a sample with tall and descending letters measured in the 7pt
        // font, plus 2 units of spacing; all detail heights below are multiples of it.
        float _AverageHeight                            = _mGraphics.MeasureString("ifgpqyYjJxW", m_stringFont2,1000,m_stringFormat).Height+2;

        float SumOfRowsHeight                           = PreviousRowHeigth;
        CPage                                           = new ArrayList();
        for (int i=0; i<Grid.TRows.Count;i++)
        {
          RRow CurrentRow = Grid.TRows[i];
          // Reset because the detail heights below are added with +=, so a repeated Compute does
          // not count them twice.
          CurrentRow.ExtraInfoHeight = 0;

          if (CurrentRow.Tag!=null)
          {
            if (CurrentRow.Tag is Task)
            {
              Task CurrentTask = (Task)CurrentRow.Tag;
              // Each list takes one line per relation plus a heading line, or none when disabled
              // or empty; only the larger of the two is added, so 3 predecessors and 1 successor
              // give max(4,2)=4 lines.
              int PredsHeigth = SReport.Details.TaskPredecessors && CurrentTask.Predecessors!=null && CurrentTask.Predecessors.Count>0?
                CurrentTask.Predecessors.Count+1:0;
              int SucssHeigth = SReport.Details.TaskSuccessors && CurrentTask.Successors!=null && CurrentTask.Successors.Count>0?
                                CurrentTask.Successors.Count+1:0;
              int NumLines    = Math.Max(SucssHeigth,PredsHeigth);
              
              if (PredsHeigth>0)
              {
                CurrentRow._RepPredecessors = new RepRelationsList(CurrentRow,true);
                for (int j=0;j<CurrentTask.Predecessors.Count;j++)
                {
                  CurrentRow._RepPredecessors.Add(new RepRelation(CurrentRow,CurrentTask.Predecessors[j]));
                }
              }


              if (SucssHeigth > 0)
              {
                CurrentRow._RepSuccessors = new RepRelationsList(CurrentRow,false);
                for (int j=0;j<CurrentTask.Successors.Count;j++)
                {
                  CurrentRow._RepSuccessors.Add(new RepRelation(CurrentRow,CurrentTask.Successors[j]));
                }
              }
              
              CurrentRow.ExtraInfoHeight += (int) (NumLines*_AverageHeight);
              if (SReport.Details.AssignmentsSchedule && CurrentTask.ResourceAssignments!=null && CurrentTask.ResourceAssignments.Count>0)
              {
                // Assignments add one line each plus a heading line, e.g. 2 assignments make 3
                // lines.
                CurrentRow.ExtraInfoHeight += (int) ((CurrentTask.ResourceAssignments.Count+1)*_AverageHeight);

                CurrentRow._RepSchedules = new RepSchedulesList(CurrentRow,true);

                string[] strTemp = new string[6];

                for (int j=0;j<CurrentTask.ResourceAssignments.Count;j++)
                {
                  ResourceAssignment RA = (ResourceAssignment)CurrentTask.ResourceAssignments[j];

                  if (RA.Resource!=null)
                  {
                    strTemp[0] = RA.Resource.ID.ToString();
                    strTemp[1] = RA.ResourceName;
                    strTemp[2] = RA.Units.ToString();
										strTemp[3] = RA.Work.ToString(Global.lang);
                    strTemp[4] = RA.Start.ToString(CurrentRow.ParentGrid.DatePattern);
                    strTemp[5] = RA.Finish.ToString(CurrentRow.ParentGrid.DatePattern);

                    CurrentRow._RepSchedules.Add(new RepSchedule(CurrentRow,strTemp));
                  }
                }
              }

              if (SReport.Details.TaskNotes&& CurrentTask.Notes!=null && CurrentTask.NotesText!="")
              {
                // Notes are wrapped to the page width less 50 units; their measured height plus
                // one heading line is added.
                int _ExtraHeigth = (int)_mGraphics.MeasureString(CurrentTask.NotesText, m_stringFont2,(int)PageSize.Width-50,m_stringFormat).Height;
                CurrentRow.ExtraInfoHeight+=(int)(_AverageHeight+_ExtraHeigth);
                CurrentRow._Notes = CurrentTask.NotesText;
              }
            }
            else
              if (CurrentRow.Tag is Resource)
            {
              Resource CurrentResource = (Resource)CurrentRow.Tag;

              // Resource rows get the same assignment and note details, with task IDs and names in
              // place of resource ones; the TaskNotes setting controls notes here too.
              if ((SReport.Details.AssignmentsSchedule && CurrentResource.ResourceAssignments!=null && CurrentResource.ResourceAssignments.Count>0))
              {
                CurrentRow.ExtraInfoHeight += (int) ((CurrentResource.ResourceAssignments.Count+1)*_AverageHeight);

                CurrentRow._RepSchedules = new RepSchedulesList(CurrentRow,false);

                string[] strTemp = new string[6];

                for (int j=0;j<CurrentResource.ResourceAssignments.Count;j++)
                {
                  ResourceAssignment RA = (ResourceAssignment)CurrentResource.ResourceAssignments[j];

                  strTemp[0] = RA.Task.VisibleID.ToString();
                  strTemp[1] = RA.TaskName;
                  strTemp[2] = RA.Units.ToString();
									strTemp[3] = RA.Work.ToString(Global.lang);
                  strTemp[4] = RA.Start.ToString(CurrentRow.ParentGrid.DatePattern);
                  strTemp[5] = RA.Finish.ToString(CurrentRow.ParentGrid.DatePattern);

                  CurrentRow._RepSchedules.Add(new RepSchedule(CurrentRow,strTemp));
                }
              }

              if (SReport.Details.TaskNotes && CurrentResource.Notes!=null && CurrentResource.NotesText!="")
              {
                int _ExtraHeigth = (int)_mGraphics.MeasureString(CurrentResource.NotesText, m_stringFont2,(int)PageSize.Width-50,m_stringFormat).Height;
                CurrentRow.ExtraInfoHeight+=(int)(_AverageHeight+_ExtraHeigth);
                CurrentRow._Notes = CurrentResource.NotesText;
              }
            }
          }

          // Example: with page height 1000, header 20 and rows of 300, three rows fill 920; the
          // fourth would reach 1220, so a new band starts with it.
          if (SumOfRowsHeight+CurrentRow.Height+CurrentRow.ExtraInfoHeight > PageSize.Height)
          {
            // The open band is closed only if it holds rows, that is, its height exceeds the bare
            // header.
            if (SumOfRowsHeight>PreviousRowHeigth)
            {
              NumberOfRows++;
              RowsPerPage.Add(CPage);
            }
            // Splits a row that is taller than one page. Each pass builds a continuation row and
            // inserts it before the current row. It fills that row with detail lines taken from
            // the front of the current row until it would exceed the page height less the header.
            // The continuation row then becomes a page of its own. The loop repeats until what is
            // left of the row fits below the header or no detail line can be moved.
            while (PreviousRowHeigth+CurrentRow.Height+CurrentRow.ExtraInfoHeight >= PageSize.Height)
            {
              RRow BlankRow = new RRow(CurrentRow.ParentGrid,CurrentRow.Tag,Grid.TColumns.GetList(),CurrentRow.Parent,CurrentRow.Tag2);
              float _HeightBeforeMove = CurrentRow.ExtraInfoHeight;
              
              #region BlankRow._RepPredecessors
              // Lines move from the front, so the continuation row shows the first details and the
              // current row keeps the rest in order.
              while (CurrentRow._RepPredecessors.Count > 0 && PreviousRowHeigth+BlankRow.Height+BlankRow.ExtraInfoHeight < PageSize.Height-PreviousRowHeigth)
              {
                BlankRow._RepPredecessors.Add(CurrentRow._RepPredecessors.GetAt(0));
                CurrentRow._RepPredecessors.RemoveAt(0);
                BlankRow.ExtraInfoHeight+=(int)_AverageHeight;
                CurrentRow.ExtraInfoHeight-=(int)_AverageHeight;
              }
              #endregion
              #region BlankRow._RepSuccessors
              while (CurrentRow._RepSuccessors.Count>0 && PreviousRowHeigth+BlankRow.Height+BlankRow.ExtraInfoHeight < PageSize.Height-PreviousRowHeigth)
              {
                BlankRow._RepSuccessors.Add(CurrentRow._RepSuccessors.GetAt(0));
                CurrentRow._RepSuccessors.RemoveAt(0);
                BlankRow.ExtraInfoHeight+=(int)_AverageHeight;
                CurrentRow.ExtraInfoHeight-=(int)_AverageHeight;
              }
              #endregion
              #region BlankRow._RepSchedules
              while (CurrentRow._RepSchedules.Count>0 && PreviousRowHeigth+BlankRow.Height+BlankRow.ExtraInfoHeight < PageSize.Height-PreviousRowHeigth)
              {
                BlankRow._RepSchedules.Add(CurrentRow._RepSchedules.GetAt(0));
                CurrentRow._RepSchedules.RemoveAt(0);
                BlankRow.ExtraInfoHeight+=(int)_AverageHeight;
                CurrentRow.ExtraInfoHeight-=(int)_AverageHeight;
              }
              #endregion
              
              // If no line could be moved, the row stays oversized and the loop stops here instead
              // of repeating forever.
              if (CurrentRow.ExtraInfoHeight == _HeightBeforeMove)
                break;
              // Inserting at i pushes the current row to i+1; i is advanced so it still points at
              // the current row.
              Grid.TRows.InsertAt(i,BlankRow);
              CPage = new ArrayList();
              CPage.Add(i);
            
              NumberOfRows++;
              RowsPerPage.Add(CPage);
              i++;
            }
            // The current row opens a new band, whose height starts as the header plus that row.
            SumOfRowsHeight = PreviousRowHeigth+CurrentRow.Height+CurrentRow.ExtraInfoHeight;
            CPage = new ArrayList();
            CPage.Add(i);
          }
          else
          {
            SumOfRowsHeight += CurrentRow.Height+CurrentRow.ExtraInfoHeight;
            CPage.Add(i);
          }
        }
        // The band still open after the last row is closed here.
        NumberOfRows++;
        RowsPerPage.Add(CPage);
      }

      PagesInfo.Clear();
      for (int i=0;i<NumberOfRows;i++)
      {
        for (int j=0;j<NumberOfColumns;j++)
        {
          PageInfoSimpleReport PInfo    = new PageInfoSimpleReport();
          // Pages run across all column bands of a row band before the next row band; with 2
          // column bands, row band 1 and column band 0 give page 3. Pages in the same band share
          // one index list.
          PInfo.PageIndex               = NumberOfColumns*i+j+1;
          // 1-based position of the column band.
          PInfo.ColumnIndex             = j+1;
          PInfo.GridColumnsIndexes      = (ArrayList)ColumnsPerPage[j];
          PInfo.GridRowsIndexes         = (ArrayList)RowsPerPage[i];
          PagesInfo.Add(PInfo);
        }
      }


      // Kept for the NumberOfColumns and NumberOfRows properties.
      m_NumberOfColumns = NumberOfColumns;


      _mGraphics.Dispose();
      _mBmp.Dispose();
    }
    
    public int NumberOfPages
    {
      get{return PagesInfo.Count;}
    }

    public int NumberOfRows
    {
      get
      {
        if (m_NumberOfColumns == 0)
          return 0;
        // Page count divided by the column bands, rounded up; since Compute always builds a full
        // grid, 6 pages over 2 bands give 3.
        return (PagesInfo.Count % m_NumberOfColumns == 0 ? 0 : 1) + PagesInfo.Count / m_NumberOfColumns;
      }
    }

    public int NumberOfColumns
    {
      get{return m_NumberOfColumns;}
    }

    #region IDisposable Members

    /// <summary>
    /// Holds nothing to release; Compute disposes its own measuring objects.
    /// </summary>
    public void Dispose()
    {
    }

    #endregion
  }

  public abstract class PageInfoBase
  {
    public int         PageIndex = 0;
    public int         ColumnIndex = 0;
    /// <summary>
    /// Defaults to 100 percent; Compute does not set it.
    /// </summary>
    public Point       Zoom  = new Point(100,100);

    /// <summary>
    /// Always false, and the setter discards its value.
    /// </summary>
    public virtual bool IsBlank
    {
      get{return false;}
      set{ }
    }

    public override string ToString()
    {
      // Page index and zoom, each followed by a newline.
      return PageIndex.ToString()+"\n"+Zoom.ToString()+"\n";
    }

    protected PageInfoBase()
    {
    }
  }

  public class PageInfoSimpleReport : PageInfoBase,System.IDisposable
  {
    public int         LastRowIndex
    {
      // Last grid row index on the page; an empty list throws.
      get{return (int)GridRowsIndexes[GridRowsIndexes.Count-1];}
    }
    public int         LastColumnIndex
    {
      get{return (int)GridColumnsIndexes[GridColumnsIndexes.Count-1];}
    }

    /// <summary>
    /// Compute replaces these with the band lists, which hold grid indexes in ascending order.
    /// </summary>
    public ArrayList   GridRowsIndexes     = new ArrayList();
    public ArrayList   GridColumnsIndexes  = new ArrayList();
    

    public PageInfoSimpleReport ()
    {
    }


    #region IDisposable Members

    public void Dispose()
    {
    }

    #endregion
  }
}

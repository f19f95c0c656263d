/*
 * Builds and draws the rows of a report grid over project tasks and resources. RRowsCollection
 * turns a flat list of Task and Resource objects into RRow objects, skipping tasks that sit under
 * a collapsed summary task, and then links task rows into a parent/child tree by their parent
 * task's UniqueID unless the screen is resource usage. Each RRow owns one RCell per column, which
 * is also registered with that column, and it derives cell text, field IDs and types from its Tag
 * and, on usage screens, from the assignment in Tag2. Each row also holds predecessor, successor
 * and schedule lists that widen their columns as items are added and print themselves under the
 * row in DrawExtraInfo. RIndicators loads shared icon lists once from resources.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Velvario.ZENBETRO.Mpp;
using System.Collections;

namespace Velvario.HReports
{
  #region "RRow"
  ///<summary>RRow: MPP GRID ROW CLASS</summary>
  public class RRow : IDisposable
  {
    /// <summary>
    /// Pixel height of one text line in a row; Height multiplies it by Rows.
    /// </summary>
    private const int RowHeight = 17;
    public int NumberOfChildren
    {
      get
      {
        // -1 means not yet counted. Once set, the value is never reset here, so a read made before
        // ShareConstructor links the tree keeps a count that leaves out children added later.
        if (_NumberOfChildren == -1)
        {
          // force calculation 
          int nNumChildren = 0;
          if (SubRows != null)
          {
            foreach (RRow row in SubRows)
            {
              // Counts the child itself plus all of its descendants. A row with two children, one
              // of which has three children of its own, gives (0+1)+(3+1)=5.
              nNumChildren += row.NumberOfChildren + 1;
            }
          }
          _NumberOfChildren = nNumChildren;
          return nNumChildren;
        }
        else
        {
          // return cached value
          return _NumberOfChildren;
        }
      }
    }
    public bool Visible
    {
      get
      {
        // Recursive: a row shows only if every ancestor is both visible and expanded. A root row
        // is always visible, and collapsing a grandparent hides its grandchildren even when their
        // parent is expanded.
        return Parent == null || (Parent.Visible && Parent.Expanded);
      }
    }
    public bool Expanded
    {
      get
      {
        return _Expanded;
      }
      set
      {
        _Expanded = value;
      }
    }
    public int Indent
    {
      get
      {
        return 14; 
      }
    }
    public bool HasPlusMinus
    {
      get
      {
        return false;
      }
    }
    public int Height
    {
      get
      {
        // SetRows always sets Rows to 1, so this gives 17 unless Rows is changed from outside.
        return Rows * RowHeight;
      }
    }
    
    //Summary Task
    public bool ShowProjectSummary
    {
      get
      {
        // False whenever mppFile is null, which is the case for rows whose Tag is neither a Task
        // nor a Resource.
        return (mppFile != null && mppFile.ProjectHeader.ShowProjectSummaryTask);
      }
    }
    
    //Outline Symbol
    public bool ShowOutlineSymbols
    {
      get
      {
        return false;
      }
    }

    //Indent name instead of ID
    public bool IndentName
    {
      get
      {
        return false;
      }
    }

    #region ExtraInfo
    /// <summary>
    /// Draws the detail block under a row. For a task, predecessors go at (x,y) and successors to
    /// their right; schedules go below the taller of those two tables, and notes go below
    /// everything.
    /// </summary>
    public void DrawExtraInfo(Graphics g, float x, float y)
    {
      if (Tag != null)
      {
        if (Tag is Task)
        {
          float curX = x;
          float curY = y;
          // Empty lists are skipped entirely, so the successor table starts at x when there are no
          // predecessors.
          if (_RepPredecessors.Count > 0)
          {
            _RepPredecessors.Draw(g, curX, curY);
            // Width is written only by the Draw call just made, and the 15 pixels are the gap
            // between the two tables.
            curX += _RepPredecessors.Width + 15;
          }
          if (_RepSuccessors.Count > 0)
          {
            _RepSuccessors.Draw(g, curX, curY);
          }

          if (_RepSchedules.Count > 0)
          {
            // Height comes from the last Draw of each list and stays 0 for a list that has never
            // been drawn. With predecessor height 40 and successor height 25, the schedules start
            // at y+40.
            curY += Math.Max(_RepPredecessors.Height, _RepSuccessors.Height);
            _RepSchedules.Draw(g, x, curY);
          }

          if (_Notes != "")
          {
            StringFormat _sfN = new StringFormat();
            _sfN.FormatFlags = StringFormatFlags.FitBlackBox | StringFormatFlags.MeasureTrailingSpaces | StringFormatFlags.LineLimit | StringFormatFlags.NoClip;
            // Recomputed from y rather than taken from curY, so the notes land below the schedules
            // even when curY was not advanced.
            curY = y + Math.Max(_RepPredecessors.Height, _RepSuccessors.Height) + _RepSchedules.Height;
            g.DrawString(Global.lang.HPVDictionary["kReports_Simple_Notes"].ToString(), new Font("Arial", 7f, FontStyle.Italic), Brushes.Black, x, curY);
            curY += _RepPredecessors.LineHeight;
            g.DrawLine(Pens.Black, x, curY - 1, x + 150, curY - 1);
            // The notes box spans the page width minus the first column's width minus 5, with
            // ExtraInfoHeight as its height, and LineLimit shows only lines that fit whole.
            g.DrawString(_Notes, new Font("Arial", 7f), Brushes.Black, new RectangleF(x, curY, _RepPredecessors.PageSize.Width - ((RCell)Cells[0]).PColumn.Width - 5, ExtraInfoHeight), _sfN);
          }
          return;
        }
        // Resource rows have no relation tables, only schedules and notes.
        if (Tag is Resource)
        {
          float curY = y;
          if (_RepSchedules.Count > 0)
          {
            _RepSchedules.Draw(g, x, curY);
          }

          if (_Notes != "")
          {
            StringFormat _sfC = new StringFormat();
            _sfC.FormatFlags = StringFormatFlags.FitBlackBox | StringFormatFlags.MeasureTrailingSpaces | StringFormatFlags.LineLimit | StringFormatFlags.NoClip;
            curY += _RepSchedules.Height;
            g.DrawString("Notes", new Font("Arial", 7f, FontStyle.Italic), Brushes.Black, x, curY);
            // Uses the predecessor list's LineHeight for spacing because that list exists on every
            // row, even though it is not drawn here.
            curY += _RepPredecessors.LineHeight;
            g.DrawLine(Pens.Black, x, curY - 1, x + 150, curY - 1);
            g.DrawString(_Notes, new Font("Arial", 7f), Brushes.Black, new RectangleF(x, curY, _RepPredecessors.PageSize.Width - ((RCell)Cells[0]).PColumn.Width - 5, ExtraInfoHeight), _sfC);
          }
        }
      }
    }
    /// <summary>
    /// Public layout values read by the notes box in DrawExtraInfo; this class does not set them.
    /// </summary>
    public int ExtraInfoHeight;
    public int ExtrainfoWidth;
    public string _Notes = "";
    public Font DetailsFont = new Font("Arial", 7f, FontStyle.Italic);
    #endregion
    #region "Constructor"
    /// <summary>
    /// _Value becomes Tag, which decides whether the row is a task or a resource row, and _Tag2
    /// carries the assignment used on usage screens. Passing a parent row appends this row to the
    /// parent's SubRows at once.
    /// </summary>
    public RRow(RGridControl grid, object _Value, IEnumerable<object> _Columns, RRow _ParentRow, object _Tag2)
    {
      ParentGrid = grid;
      Tag = _Value;
      Tag2 = _Tag2;
      SubRows = new ArrayList();
      Parent = null;
      Parent = _ParentRow;
      if (Parent != null)
      {
        Parent.SubRows.Add(this);
      }
      if (Tag != null)
      {
        if (Tag is Task)
        {
          Type = RowType.TASK;
          Task _Task = (Task)Tag;
          // mppFile must be set before ShowProjectSummary is read a few lines below, because that
          // property reads the file header.
          mppFile = _Task.ParentFile;
          //Outline  Level
          if (ParentGrid.ScreenType == ScreenTypes.RESOURCE_USAGE)
          {
            // On the resource usage screen, task rows sit under resource rows, so depth comes from
            // the parent row rather than from the task's outline level.
            Level = Parent != null ? Parent.Level + 1 : 1;
          }
          else
          {
            // A null task is placed at level 0 when the project summary is shown and at level 1
            // otherwise. A real task uses its own OutlineLevel.
            Level = _Task.IsNull ? (ShowProjectSummary ? 0 : 1) : _Task.OutlineLevel;
          }
          Expanded = !_Task.IsSubproject;
        }
        if (Tag is Resource)
        {
          mppFile = ((Resource)Tag).ParentFile;
          Type = RowType.RESOURCE;
          if (ParentGrid.ScreenType == ScreenTypes.RESOURCE_USAGE)
          {
            Level = 1;
          }
          else
          {
            // Without a parent, a resource row off the resource usage screen keeps Level at its
            // default of 0.
            if (Parent != null)
            {
              Level = Parent.Level + 1;
            }
          }
        }
      }
      Expanded = true;
      SetRows();
      Cells = new ArrayList();
      // Each cell is added to both this row and its column, so the column sees cells in row order
      // as rows are created.
      foreach (RColumn _col in _Columns)
      {
        RCell _cell = new RCell(_col, this);
        _cell.Fixed = false;
        Cells.Add(_cell);
        _col.Cells.Add(_cell);
      }
      //Rel
      _RepPredecessors = new RepRelationsList(this, true);
      // Both relation lists start empty. Their constructors only measure the localized headers.
      _RepSuccessors = new RepRelationsList(this, false);

      //Sch
      if (ParentGrid.ParentReport.ReportClassType == ClassType.Task)
      {
        // In a task report the schedule lists resources, so its header shows the resource-name
        // label; otherwise it shows the task-name label.
        _RepSchedules = new RepSchedulesList(this, true);
      }
      else
      {
        _RepSchedules = new RepSchedulesList(this, false);
      }
    }
    #endregion
    #region "PublicMethods"

    public void SetRows()
    {
      Rows = 1;
    }
    /// <summary>
    /// Returns the display text of one cell. Field type 65535 and Tags that are neither Task nor
    /// Resource give an empty string.
    /// </summary>
    public string GetText(int mFieldType, bool IsFixed)
    {
      string _Text = "";
      if (mFieldType != 65535)
      {
        //Task
        if (Tag != null && Tag is Task)
        {
          Task _Task = (Task)Tag;
          if (!_Task.IsNull)
          {
            //Resource Usage
            if (ParentGrid != null && ParentGrid.ScreenType == ScreenTypes.RESOURCE_USAGE)
            {
              // On the resource usage screen, a task row shows assignment fields from Tag2, and
              // the text stays empty if Tag2 is not an assignment.
              if (Tag2 != null && Tag2 is ResourceAssignment)
              {
                ResourceAssignment _ResourceAssignment = (ResourceAssignment)Tag2;
                _Text = _ResourceAssignment.GetAssignmetFieldText(mFieldType, _ResourceAssignment, ClassType.Resource, ParentGrid.DatePattern, ParentGrid.Lang);
              }
            }
            else
            {
              _Text = _Task.GetTaskFieldText(mFieldType, ParentGrid.DatePattern, ParentGrid.Lang);
            }
          }
          else
          {
            // A null task renders as 30 '=' characters, because padding the empty string fills the
            // whole width.
            _Text = _Text.PadRight(30, '=');
          }
        }
        //Resource
        if (Tag != null && Tag is Resource)
        {
          Resource _Resource = (Resource)Tag;
          if (!_Resource.IsNull)
          {
            //Task Usage
            if (ParentGrid != null && ParentGrid.ScreenType == ScreenTypes.TASK_USAGE)
            {
              // Mirror of the task case: on the task usage screen, a resource row shows the
              // assignment in Tag2, viewed from the task side.
              if (Tag2 != null && Tag2 is ResourceAssignment)
              {
                ResourceAssignment _ResourceAssignment = (ResourceAssignment)Tag2;
                _Text = _ResourceAssignment.GetAssignmetFieldText(mFieldType, _ResourceAssignment, ClassType.Task, ParentGrid.DatePattern, ParentGrid.Lang);
              }
            }
            else if (!_Resource.IsNull || (mFieldType == 0)) // Should not show emtpy row for every column
            {
              _Text = _Resource.GetResourceFieldText(mFieldType, ParentGrid.DatePattern, ParentGrid.Lang);
            }
          }
          else
          {
            _Text = _Text.PadRight(30, '=');
          }
        }
      }
      return _Text;
    }
    /// <summary>
    /// Maps a column's field type to the field ID that the row's own object uses on usage screens.
    /// Unlisted values and 65535 pass through unchanged.
    /// </summary>
    public int GetFieldID(int mFieldType)
    {
      int _FieldId = mFieldType;
      if (mFieldType != 65535)
      {
        //Specific Resource Usage
        if (Tag != null && Tag is Task && ParentGrid != null && ParentGrid.ScreenType == ScreenTypes.RESOURCE_USAGE)
        {
          // For example, on the resource usage screen a task row asked for field 0 reports field
          // 23.
          switch (mFieldType)
          {
            case 0: _FieldId = 23; break;
            case 1: _FieldId = 14; break;
            case 13: _FieldId = 0; break;
            case 12: _FieldId = 5; break;
          }
        }
        //Specific Task Usage
        if (Tag != null && Tag is Resource && ParentGrid != null && ParentGrid.ScreenType == ScreenTypes.TASK_USAGE)
        {
          // The first four cases reverse the task mapping above, so 23 maps to 0 here just as 0
          // maps to 23 there.
          switch (mFieldType)
          {
            case 23: _FieldId = 0; break;
            case 14: _FieldId = 1; break;
            case 5: _FieldId = 12; break;
            case 0: _FieldId = 13; break;
            case 29: _FieldId = 29; break;
            case 35: _FieldId = 265; break;
            case 36: _FieldId = 262; break;
          }
        }
      }
      return _FieldId;
    }
    /// <summary>
    /// A null task or an unknown Tag gives typeof(Object), and resource rows delegate to the
    /// resource.
    /// </summary>
    public Type GetCellType(int mFieldType)
    {
      Type _Type = typeof(Object);
      if (Tag != null && Tag is Task)
      {
        Task _Task = (Task)Tag;
        _Type = (_Task.IsNull) ? typeof(Object) : _Task.GetTaskFieldType(mFieldType);
      }
      if (Tag != null && Tag is Resource)
      {
        _Type = ((Resource)Tag).GetResourceFieldType(mFieldType);
      }
      return _Type;
    }
    /// <summary>
    /// Joins the cell texts with the current culture's list separator and ends with a newline.
    /// Cells "1" and "Design" with separator "," give "1,Design" plus a newline, and a row with no
    /// cells gives just a newline.
    /// </summary>
    public override string ToString()
    {
      System.Text.StringBuilder _Buffer = null;
      if (Cells.Count > 0)
      {
        _Buffer = new System.Text.StringBuilder(Cells[0].ToString());
        for (int i = 1; i < Cells.Count; i++)
        {
          _Buffer.Append(System.Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator);
          _Buffer.Append(Cells[i].ToString());
        }
        _Buffer.Append(Environment.NewLine);
      }
      if (_Buffer != null)
      {
        return _Buffer.ToString();
      }
      else
      {
        return Environment.NewLine;
      }
    }
    #region IDisposable Members
    /// <summary>
    /// Only empties Cells. The cells remain in their columns' Cells lists.
    /// </summary>
    public void Dispose()
    {
      Cells.Clear();
    }
    #endregion
    public bool MustLoadSubProject
    {
      get
      {
        return false;
      }
    }
    #endregion
    #region "Private"
    private enum RowType
    {
      TASK,
      RESOURCE
    }
    #endregion
    #region "Public Variables"
    public RGridControl ParentGrid;
    public ArrayList Cells;
    public RRow Parent;
    public ArrayList SubRows;
    public int Level;
    public object Tag;
    public object Tag2;
    public MPPFile mppFile;
    //Relations
    public RepRelationsList _RepPredecessors;
    public RepRelationsList _RepSuccessors;
    //Schedule
    public RepSchedulesList _RepSchedules;
    #endregion
    #region "Private variables"
    private RowType Type;
    /// <summary>
    /// Holds the descendant count once NumberOfChildren has computed it.
    /// </summary>
    private int _NumberOfChildren = -1; // == indicates not yet calculated
    private bool _Expanded;
    #endregion
    #region "Public constants"
    /// <summary>
    /// Line count used by Height. SetRows resets it to 1.
    /// </summary>
    public int Rows = 1;
    #endregion
  }

  #endregion

  #region "RepRelation"
  /// <summary>
  /// One predecessor or successor line: its ID, name, relation type and lag as strings, each with
  /// its measured pixel width in 7pt Arial.
  /// </summary>
  public class RepRelation
  {
    private Font _ft;
    public string sID = "", sName = "", sType = "", sLag = "";
    public int nID, nName, nType, nLag;

    public RepRelation(RRow _row, MPPRelation _rel)
    {
      Graphics g = _row.ParentGrid.CreateGraphics();
      _ft = new Font("Arial", 7f);
      SizeF pageSize = _row.ParentGrid.ParentReport.AvailablePageSize;
      sID = _rel.RelTask.VisibleID.ToString();
      nID = (int)(g.MeasureString(sID, _ft)).Width;
      sName = _rel.RelTask.Name;
      // The name width is capped at a third of the usable page width, so with a page 600 wide no
      // name column exceeds 200. Longer names are cut with an ellipsis when drawn.
      nName = (int)Math.Min(pageSize.Width / 3f, g.MeasureString(sName, _ft).Width);
      sType = _rel.TypeString;
      nType = (int)g.MeasureString(sType, _ft).Width;
      sLag = _rel.Duration.ToString(Global.lang);
      nLag = (int)g.MeasureString(sLag, _ft).Width;
    }
  }
  #endregion

  #region "RepRelationsList"
  /// <summary>
  /// Relation table for one row. The column widths start at the header widths and grow to the
  /// widest entry, and Draw records the table's Width and Height for DrawExtraInfo to place later
  /// blocks.
  /// </summary>
  public class RepRelationsList : List<RepRelation>
  {
    private Font _ft;
    public int nID, nName, nType, nLag;
    public string sID = "", sName = "", sType = "", sLag = "";
    public bool IsPredecesssorList = false;
    public int Width;
    public float Height;
    public SizeF PageSize;
    public int LineHeight;

    public RepRelationsList(RRow _row, bool _isPred)
    {
      IsPredecesssorList = _isPred;
      PageSize = _row.ParentGrid.ParentReport.AvailablePageSize;
      Graphics g = _row.ParentGrid.CreateGraphics();
      _ft = new Font("Arial", 7f, FontStyle.Italic);

      sID = Global.lang.HPVDictionary["TASK_ID"].ToString();
      // Every header width gets 20 pixels of padding, which becomes the minimum width of that
      // column.
      nID = (int)(g.MeasureString(sID, _ft)).Width + 20;

      sName = (_isPred) ? Global.lang.HPVDictionary["kReports_Simple_PredecessorName"].ToString() : Global.lang.HPVDictionary["kReports_Simple_SuccessorName"].ToString();
      nName = (int)(g.MeasureString(sName, _ft)).Width + 20;

      sType = Global.lang.HPVDictionary["kReports_Simple_Type"].ToString();
      nType = (int)(g.MeasureString(sType, _ft)).Width + 20;

      sLag = Global.lang.HPVDictionary["kReports_Simple_Lag"].ToString();
      nLag = (int)(g.MeasureString(sLag, _ft)).Width + 20;

      // The sample text mixes tall and descending letters so that the measured height covers a
      // full line, and 2 pixels are added as spacing.
      LineHeight = (int)g.MeasureString("ifgpqyYjJxW", _ft).Height + 2;
    }

    /// <summary>
    /// Hides List.Add so that each column widens to fit the new entry. Entries added through the
    /// base class or AddRange would not update the widths.
    /// </summary>
    public new void Add(RepRelation _rel)
    {
      base.Add(_rel);
      nID = Math.Max(nID, _rel.nID);
      nName = Math.Max(nName, _rel.nName);
      nType = Math.Max(nType, _rel.nType);
      nLag = Math.Max(nLag, _rel.nLag);
    }

    public RepRelation GetAt(int index)
    {
      return base[index];
    }
    //Only draw for the first object
    public void Draw(Graphics g, float x, float y)
    {
      if (Count > 0)
      {
        g.DrawString(sID, _ft, Brushes.Black, x, y);
        g.DrawString(sName, _ft, Brushes.Black, x + nID, y);
        g.DrawString(sType, _ft, Brushes.Black, x + nID + nName, y);
        g.DrawString(sLag, _ft, Brushes.Black, x + nID + nName + nType, y);
        
        // Width is set only here, so it stays 0 until the list is drawn.
        Width = nID + nName + nType + nLag;
        float curY = y + LineHeight;
        g.DrawLine(Pens.Black, x, curY - 1, x + nID + nName + nType + nLag, curY - 1);
        for (int i = 0; i < Count; i++)
        {
          RepRelation _r = base[i];
          // Only the name column is clipped: it is drawn into a box nID pixels to the right and
          // trimmed to one line with an ellipsis. The other columns are drawn at a point and can
          // run past their width.
          StringFormat _sf = new StringFormat(StringFormatFlags.FitBlackBox | StringFormatFlags.NoWrap | StringFormatFlags.NoClip); // Allow One Line Only
          _sf.Trimming = StringTrimming.EllipsisCharacter;
          g.DrawString(_r.sID, _ft, Brushes.Black, x, curY);
          g.DrawString(_r.sName, _ft, Brushes.Black, new RectangleF(x + nID, curY, nName, curY + LineHeight), _sf);
          g.DrawString(_r.sType, _ft, Brushes.Black, x + nID + nName, curY);
          g.DrawString(_r.sLag, _ft, Brushes.Black, x + nID + nName + nType, curY);
          curY += LineHeight;
        }

        // Header line plus one line per entry: three relations with LineHeight 12 give 48.
        Height = curY - y;
      }
    }
  }
  #endregion

  #region "RepSchedule"
  /// <summary>
  /// One schedule line for a row, built from six strings in a fixed order.
  /// </summary>
  public class RepSchedule
  {
    private Font _ft;
    public string sID = "", sName = "", sUnits = "", sWork = "", sStart = "", sFinish = "";
    public int nID, nName, nUnits, nWork, nStart, nFinish;
    /// <summary>
    /// input is read as ID, name, units, work, start and finish at indexes 0 to 5. A shorter array
    /// throws IndexOutOfRangeException.
    /// </summary>
    public RepSchedule(RRow _row, string[] input)
    {
      Graphics g = _row.ParentGrid.CreateGraphics();
      _ft = _row.DetailsFont;
      SizeF pageSize = _row.ParentGrid.ParentReport.AvailablePageSize;
      sID = input[0];
      nID = (int)(g.MeasureString(sID, _ft)).Width;
      sName = input[1];
      // Same cap as relation names: at most a third of the usable page width.
      nName = (int)Math.Min(pageSize.Width / 3f, g.MeasureString(sName, _ft).Width);
      sUnits = input[2];
      nUnits = (int)g.MeasureString(sUnits, _ft).Width;
      sWork = input[3];
      nWork = (int)g.MeasureString(sWork, _ft).Width;
      sStart = input[4];
      nStart = (int)g.MeasureString(sStart, _ft).Width;
      sFinish = input[5];
      nFinish = (int)g.MeasureString(sFinish, _ft).Width;
    }
  }
  #endregion

  #region "RepSchedulesList"
  /// <summary>
  /// Schedule table for one row. It works like RepRelationsList with six columns and uses the row's
  /// DetailsFont for both headers and entries.
  /// </summary>
  public class RepSchedulesList : List<RepSchedule>
  {
    private Font _ft;
    public string sID = "", sName = "", sUnits = "", sWork = "", sStart = "", sFinish = "";
    public int nID, nName, nUnits, nWork, nStart, nFinish;
    public bool IsTaskList = false;
    public float Width, Height;
    public SizeF PageSize;
    public int LineHeight;

    public RepSchedulesList(RRow _row, bool _isTask)
    {
      IsTaskList = _isTask;
      PageSize = _row.ParentGrid.ParentReport.AvailablePageSize;
      Graphics g = _row.ParentGrid.CreateGraphics();
      _ft = _row.DetailsFont;

      sID = Global.lang.HPVDictionary["TASK_ID"].ToString();
      nID = (int)(g.MeasureString(sID, _ft)).Width + 20;

      // IsTaskList switches the name header between the resource-name and task-name labels.
      sName = (IsTaskList) ? Global.lang.HPVDictionary["kReports_Simple_ResourceName"].ToString() : Global.lang.HPVDictionary["kReports_Simple_TaskName"].ToString();
      nName = (int)(g.MeasureString(sName, _ft)).Width + 20;

      sUnits = Global.lang.HPVDictionary["kReports_Simple_Units"].ToString();
      nUnits = (int)(g.MeasureString(sUnits, _ft)).Width + 20;

      sWork = Global.lang.HPVDictionary["kReports_Simple_Work"].ToString();
      nWork = (int)(g.MeasureString(sWork, _ft)).Width + 20;

      sStart = Global.lang.HPVDictionary["kReports_Simple_Start"].ToString();
      nStart = (int)(g.MeasureString(sStart, _ft)).Width + 20;

      sFinish = Global.lang.HPVDictionary["kReports_Simple_Finish"].ToString();
      nFinish = (int)(g.MeasureString(sFinish, _ft)).Width + 20;

      LineHeight = (int)g.MeasureString("ifgpqyYjJxW", _ft).Height + 2;      
    }

    /// <summary>
    /// Widens each column to the new entry. Only this Add updates the widths.
    /// </summary>
    public new void Add(RepSchedule _rel)
    {
      base.Add(_rel);
      nID = Math.Max(nID, _rel.nID);
      nName = Math.Max(nName, _rel.nName);
      nUnits = Math.Max(nUnits, _rel.nUnits);
      nWork = Math.Max(nWork, _rel.nWork);
      nStart = Math.Max(nStart, _rel.nStart);
      nFinish = Math.Max(nFinish, _rel.nFinish);
    }
    public RepSchedule GetAt(int index)
    {
      return base[index];
    }
    //Only draw for the first object
    public void Draw(Graphics g, float x, float y)
    {
      if (Count > 0)
      {
        float curX = x;
        g.DrawString(sID, _ft, Brushes.Black, curX, y);
        curX += nID;
        g.DrawString(sName, _ft, Brushes.Black, curX, y);
        curX += nName;
        g.DrawString(sUnits, _ft, Brushes.Black, curX, y);
        curX += nUnits;
        g.DrawString(sWork, _ft, Brushes.Black, curX, y);
        curX += nWork;
        g.DrawString(sStart, _ft, Brushes.Black, curX, y);
        curX += nStart;
        g.DrawString(sFinish, _ft, Brushes.Black, curX, y);
        curX += nFinish;
        // Width is the sum of the six column widths, and it also sets the length of the rule under
        // the headers.
        Width = curX - x;
        float curY = y + LineHeight;
        g.DrawLine(Pens.Black, x, curY - 1, x + Width, curY - 1);
        StringFormat _sf = new StringFormat(StringFormatFlags.FitBlackBox | StringFormatFlags.NoWrap | StringFormatFlags.NoClip); // Allow One Line Only
        _sf.Trimming = StringTrimming.EllipsisCharacter;
        for (int i = 0; i < Count; i++)
        {
          RepSchedule _r = base[i];
          curX = x;
          g.DrawString(_r.sID, _ft, Brushes.Black, curX, curY);
          curX += nID;
          g.DrawString(_r.sName, _ft, Brushes.Black, new RectangleF(curX, curY, nName, curY + LineHeight), _sf);
          curX += nName;
          g.DrawString(_r.sUnits, _ft, Brushes.Black, curX, curY);
          curX += nUnits;
          g.DrawString(_r.sWork, _ft, Brushes.Black, curX, curY);
          curX += nWork;
          g.DrawString(_r.sStart, _ft, Brushes.Black, curX, curY);
          curX += nStart;
          g.DrawString(_r.sFinish, _ft, Brushes.Black, curX, curY);
          curY += LineHeight;
        }

        // Height covers the header and every entry line, and DrawExtraInfo uses it to place the
        // notes below.
        Height = curY - y;
      }
    }
  }
  #endregion

  #region "RRowsCollection"
  /// <summary>
  /// Flat list of every row in input order. Parent and child links live on the rows themselves.
  /// </summary>
  public class RRowsCollection : List<RRow>, IDisposable
  {
    public RRowsCollection(RGridControl grid, RColumnsCollection _Columns)
    {
      mColumns = _Columns;
      ParentGrid = grid;
    }
    public RRowsCollection(RGridControl grid, ArrayList _Rows, RColumnsCollection _Columns, bool _ShowProjectSummary)
    {
      ShareConstructor( grid, _Rows, _Columns, _ShowProjectSummary, ScreenTypes.NONE);
    }

    public RRowsCollection(RGridControl grid, ArrayList _Rows, RColumnsCollection _Columns, bool _ShowProjectSummary, ScreenTypes ScreenType)
    {
      ShareConstructor(grid, _Rows, _Columns, _ShowProjectSummary, ScreenType);
    }
    /// <summary>
    /// ScreenType must be set on the grid before any row is created, because the RRow constructor
    /// reads it to choose Level.
    /// </summary>
    public void ShareConstructor(RGridControl grid, ArrayList _Rows, RColumnsCollection _Columns, bool _ShowProjectSummary, ScreenTypes ScreenType)
    {
      ParentGrid = grid;
      ParentGrid.ScreenType = ScreenType;
      mColumns = _Columns;
      IEnumerable<object> _ColsObj = mColumns.GetList();
      // Outline level of the last collapsed summary task. 1000 means nothing is being hidden.
      int level = 1000;
      foreach (object _Val in _Rows)
      {
        Task _Task = null;
        if (_Val is Task)
        {
          _Task = (Task)_Val;
          // Skips tasks deeper than a collapsed summary. After a collapsed level-2 summary, tasks
          // at levels 3 and 4 are dropped until one at level 2 or above appears. Skipped tasks do
          // not reset the level.
          if (_Task.OutlineLevel > level) continue;
        }
        if (_Val is Task || _Val is Resource)
        {
          RRow _Newrow = new RRow(ParentGrid, _Val, _ColsObj, null, null);
          base.Add(_Newrow);
          // Null tasks are added but leave the level unchanged, while a resource or a task that is
          // not a summary clears it.
          if (_Val != null && !(_Val is Task && ((Task)_Val).IsNull))
          {
            if (_Task != null && _Task.Summary.Bool)
            {
              level = (_Task.Collapsed) ? _Task.OutlineLevel : 1000;
            }
            else
            {
              level = 1000;
            }
          }
        }
      }
      //Generate tree from bottom up
      if (ScreenType != ScreenTypes.RESOURCE_USAGE)
      {
        // Tasks are indexed by UniqueID, and only the first row for each ID is kept. Hashtable
        // values come out in no set order, so children are added to SubRows in that order, not in
        // list order.
        System.Collections.Hashtable _Tasks = new System.Collections.Hashtable();
        foreach (RRow _Row in this)
        {
          if (_Row.Tag is Task)
          {
            if (!_Tasks.ContainsKey(((Task)_Row.Tag).UniqueID))
            {
              _Tasks.Add(((Task)_Row.Tag).UniqueID, _Row);
            }
          }
        }
        foreach (RRow _Row in _Tasks.Values)
        {
          // Looks up the task's parent through ParentItem with an empty key. A parent that was
          // skipped or is missing leaves the row at the root.
          Task _Task = (Task)((Task)_Row.Tag).ParentItem[""];
          if (_Task != null && _Tasks.Contains(_Task.UniqueID))
          {
            RRow _RowParent = (RRow)_Tasks[_Task.UniqueID];
            _Row.Parent = _RowParent;
            _RowParent.SubRows.Add(_Row);
          }
        }
      }

      // When the summary is hidden and the first input is the task with UniqueID 0, the first row
      // is removed. It was built from that task because the level filter starts at 1000.
      if (!_ShowProjectSummary && Count > 0 && _Rows.Count > 0 && _Rows[0] is Task && ((Task)_Rows[0]).UniqueID == 0)
      {
        RemoveAt(0);
      }
    }
    /// <summary>
    /// Builds a root row for the value using the stored columns, with no Tag2.
    /// </summary>
    public void Add(Object _Value)
    {
      base.Add(new RRow(ParentGrid, _Value, mColumns.GetList(), null, null));
    }
    public void InsertAt(int index, RRow row)
    {
      Insert(index, row);
    }

    /// <summary>
    /// Shallow copy: a new ArrayList that holds the same RRow objects.
    /// </summary>
    public ArrayList GetListClone()
    {
      return new ArrayList(this);
    }
    public IEnumerable<object> GetList()
    {
      return this;
    }
    #region IDisposable Members

    /// <summary>
    /// Disposes each row, which only clears that row's cells.
    /// </summary>
    public void Dispose()
    {
      foreach (RRow _Row in this)
      {
        _Row.Dispose();
      }
    }
    #endregion

    public RGridControl ParentGrid;
    private RColumnsCollection mColumns;
  }
  #endregion
  #region "RIndicators"
  public class RIndicators
  {
    public static System.Windows.Forms.ImageList miscellaneous;
    public static System.Windows.Forms.ImageList constraint;
    public static System.Windows.Forms.ImageList contour;
    public static System.Windows.Forms.ImageList tasktype;
    public static System.Windows.Forms.ImageList workgroup;
    public static System.Windows.Forms.ImageList recurring;
    /// <summary>
    /// Runs once on first use of RIndicators and loads six 16x16 image lists, each from the
    /// resource named after its field followed by ".ImageStream".
    /// </summary>
    static RIndicators()
    {
      InitializeComponent();
    }
    private static void InitializeComponent()
    {
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(RIndicators));
      miscellaneous = new System.Windows.Forms.ImageList();
      constraint = new System.Windows.Forms.ImageList();
      contour = new System.Windows.Forms.ImageList();
      tasktype = new System.Windows.Forms.ImageList();
      workgroup = new System.Windows.Forms.ImageList();
      recurring = new System.Windows.Forms.ImageList();

      //
      // miscellaneous
      // 
      miscellaneous.ImageSize = new System.Drawing.Size(16, 16);
      miscellaneous.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("miscellaneous.ImageStream")));
      miscellaneous.TransparentColor = System.Drawing.Color.Transparent;
      // 
      // constraint
      // 
      constraint.ImageSize = new System.Drawing.Size(16, 16);
      constraint.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("constraint.ImageStream")));
      constraint.TransparentColor = System.Drawing.Color.Transparent;
      // 
      // contour
      // 
      contour.ImageSize = new System.Drawing.Size(16, 16);
      contour.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("contour.ImageStream")));
      contour.TransparentColor = System.Drawing.Color.Transparent;
      // 
      // tasktype
      // 
      tasktype.ImageSize = new System.Drawing.Size(16, 16);
      tasktype.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("tasktype.ImageStream")));
      tasktype.TransparentColor = System.Drawing.Color.Transparent;
      // 
      // workgroup
      // 
      workgroup.ImageSize = new System.Drawing.Size(16, 16);
      workgroup.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("workgroup.ImageStream")));
      workgroup.TransparentColor = System.Drawing.Color.Transparent;
      // 
      // recurring
      // 
      recurring.ImageSize = new System.Drawing.Size(16, 16);
      recurring.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("recurring.ImageStream")));
      recurring.TransparentColor = System.Drawing.Color.Transparent;
    }

  }
  #endregion
}

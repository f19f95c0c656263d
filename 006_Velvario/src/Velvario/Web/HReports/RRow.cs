/*
 * Builds one report grid row over a Task, a Resource or no Tag, and renders its field text and the
 * details drawn beneath it. The constructor links the row into its parent's SubRows and into each
 * column's Cells, then derives Level from the grid's screen type and the outline data. GetText,
 * GetFieldID and GetCellType route each field through the task or resource. On usage screens they
 * go through the ResourceAssignment held in Tag2. DrawExtraInfo places the predecessor and
 * successor tables, the schedules and the notes, each positioned from sizes left by drawing the
 * previous ones.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Text;
using System.Drawing.Drawing2D;
using Velvario.ZENBETRO.Mpp;

namespace Velvario.Web.HReports
{
	/// <summary>
	/// Summary description for RRow.
	/// </summary>
	public class RRow : IDisposable
	{
		private enum RowType
		{
			TASK,
			RESOURCE
		}
		private const int RowHeight = 17;

		// Miembros de la clase
		private RRow.RowType Type;			// Row type: TASK or RESOURCE
		public RGridControl ParentGrid;		// The grid that contains this row

		public ArrayList    Cells;			// The ArrayList that contains all the cells
		/// <summary>
		/// -1 means not yet counted. The first read of NumberOfChildren caches the total and
		/// nothing here resets it, so it must not be read before all descendants exist.
		/// </summary>
		private int _NumberOfChildren = -1; // number of childs
		
		public RRow Parent;			// Parent row
		public ArrayList SubRows;	// Childs
		public int Rows = 1;
		public int ExtraInfoHeight;	
		public int ExtrainfoWidth;

		private bool _Expanded;
		public int Level;	// To know the outline level

		public object Tag;
		public object Tag2;
		public string _Notes = "";

		public MPPFile mppFile;

		public Lang lang;

		public System.Drawing.Font DetailsFont = new System.Drawing.Font("Arial", 7, FontStyle.Italic);

		public RepRelationsList _RepPredecessors;	
		public RepRelationsList _RepSuccessors;		
		public RepSchedulesList _RepSchedules;		

		public RRow(RGridControl grid, object _Value, 
			ArrayList _Columns, RRow _ParentRow, object _Tag2)
		{
			ParentGrid        = grid;
			Tag               = _Value;
			Tag2			  = _Tag2;
			SubRows           = new ArrayList();
			Parent            = null;
			Parent            = _ParentRow;
			// The row registers itself with its parent here. Parents must therefore be built
			// before their children, and children keep creation order.
			if (Parent != null)
				Parent.SubRows.Add(this);

			// Obtenemos el tipo
			if (Tag!=null)
			{
				if (Tag is Task) 
				{
					Type = RowType.TASK;
					Task _task = (Task)Tag;
					mppFile = ((Task)Tag).ParentFile;

					if (ParentGrid.ScreenType == ScreenTypes.RESOURCE_USAGE)
					{
						// On the resource usage screen, levels follow the row tree: 1 for a root
						// and one deeper than the parent otherwise.
						Level = Parent != null ? Parent.Level + 1 : 1;
					}
					else
					{
						// ShowProjectSummary reads mppFile, which is set just above. A null task
						// gets level 0 when the project summary is shown and 1 otherwise; other
						// tasks use their outline level.
						Level = _task.IsNull ? (ShowProjectSummary ? 0 : 1) : _task.OutlineLevel;
					}
					Expanded = !_task.IsSubproject;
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
						// Outside the resource usage screen, a resource row without a parent keeps
						// Level 0.
						if (Parent != null)
							Level = Parent.Level + 1;
					}
				}
			} 
			if (mppFile != null) lang  = mppFile.Lang;
			// Every row starts expanded, so through Visible each descendant shows until Expanded
			// is set false on an ancestor.
			Expanded = true;
			SetRows();

			// Creamos las celdas
			Cells = new ArrayList();
			foreach(RColumn c in _Columns)
			{
				// The same RCell goes into this row and into its column's Cells, so a cell is
				// reachable by row or by column.
				RCell rc = new RCell(c, this);
				rc.Fixed = false;
				Cells.Add(rc);
				c.Cells.Add(rc);
			}

			// Create the SuccRepList
			_RepPredecessors = new RepRelationsList(this, true);
			_RepSuccessors	 = new RepRelationsList(this, false);
			
			// Create the SchedRepList
			if (ParentGrid.ParentReport.ReportClassType == ClassType.Task)
				_RepSchedules	 = new RepSchedulesList(this, true);
			else
				_RepSchedules	 = new RepSchedulesList(this, false);
		}


		#region N Properties
		public int NumberOfChildren
		{
			get
			{
				// Counts every descendant, not just direct children. For two children where the
				// second has three of its own, the total is 1 + (3 + 1) = 5.
				if (_NumberOfChildren == -1)
				{
					int count = 0;
					if (SubRows != null)
					{
						foreach(RRow r in SubRows)
						{
							count += (r.NumberOfChildren + 1);
						}
					}
					_NumberOfChildren = count;
					return count;
				}
				else return _NumberOfChildren;
			}
		}

		public bool Visible
		{
			get
			{
				// True only if every ancestor is both visible and expanded; a root row is always
				// visible.
				return ((this.Parent == null) || (((Parent.Visible) && (Parent.Expanded))));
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

		/// <summary>
		/// Indicates if this row has a plus minus idnetifier or not
		/// </summary>
		public bool HasPlusMinus
		{
			get
			{
                return false;
			}
		}

		/// <summary>
		/// The row indentation
		/// </summary>
		public int Indent
		{
			get
			{
				return 14;
			}
		}

		/// <summary>
		/// The height of the row
		/// </summary>
		public int Height
		{
			get
			{
				// SetRows sets Rows to 1, which gives a 17-pixel row.
				return Rows*RRow.RowHeight;
			}
		}

		public bool ShowProjectSummary
		{
			get
			{
				return mppFile != null && mppFile.ProjectHeader.ShowProjectSummaryTask;
			}
		}

		public bool ShowOutlineSymbols
		{
			get
			{
				return false;
			}
		}

		public bool IndentName
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// For a task, predecessors go at (x, y) and successors to their right after a 15-pixel
		/// gap. Schedules start below the taller of the two, and notes go below the schedules. A
		/// relations list's Width and Height stay 0 until it draws entries, so an empty list adds
		/// no offset.
		/// </summary>
		public void DrawExtraInfo(Graphics g, Int32 x, Int32 y)
		{
			if (Tag != null)
			{
				if (Tag is Task)
				{
					int nx = x;
					int ny = y;

					if (_RepPredecessors.Count > 0)
					{
						_RepPredecessors.Draw(g, nx, ny);
						nx += _RepPredecessors.Width + 15;
					}
					if (_RepSuccessors.Count > 0)
					{
						_RepSuccessors.Draw(g, nx, ny);
					}
					if (_RepSchedules.Count >0)
					{
						ny += Math.Max(_RepPredecessors.Height, _RepSuccessors.Height);
						_RepSchedules.Draw(g, x, ny);

					}
					if (_Notes != "")
					{
						StringFormat sf	= new StringFormat();
						sf.FormatFlags	= StringFormatFlags.FitBlackBox | 
							StringFormatFlags.MeasureTrailingSpaces | 
							StringFormatFlags.LineLimit | StringFormatFlags.NoClip;
						ny = y + Math.Max(_RepPredecessors.Height, _RepSuccessors.Height) + _RepSchedules.Height;
						g.DrawString(lang.ValueForKey("kReports_Simple_Notes"), new System.Drawing.Font("Arial", 7, FontStyle.Italic), Brushes.Black, x, ny);
						// The notes header takes one line of the details font.
						ny += (int)g.MeasureString("ifgpqyYjJxW", DetailsFont).Height + 2;
						g.DrawLine(Pens.Black, x, ny-1, x + 150, ny-1);
						// Notes wrap in a box as wide as the page less the first column and 5
						// pixels. An 800-pixel page with a 200-pixel first column gives 595
						// pixels.
						g.DrawString(_Notes, new Font("Arial", 7), Brushes.Black, 
							new Rectangle(x, ny, _RepPredecessors.PageSize.Width - ((RCell)Cells[0]).PColumn.Width - 5, ExtraInfoHeight), sf);
					}
				}
				else if (Tag is Resource)
				{
					// A resource shows only schedules and notes, starting at y.
					int ny = y;
					if (_RepSchedules.Count >0)
					{
						_RepSchedules.Draw(g, x, ny);
					}
					if (_Notes != "")
					{
						StringFormat sf	= new StringFormat();
						sf.FormatFlags	= StringFormatFlags.FitBlackBox | 
							StringFormatFlags.MeasureTrailingSpaces | 
							StringFormatFlags.LineLimit | StringFormatFlags.NoClip;
						ny += + _RepSchedules.Height;
						g.DrawString("Notes", new System.Drawing.Font("Arial", 7, FontStyle.Italic), Brushes.Black, x, ny);
						ny += (int)g.MeasureString("ifgpqyYjJxW", DetailsFont).Height + 2;
						g.DrawLine(Pens.Black, x, ny-1, x + 150, ny-1);
						g.DrawString(_Notes, new Font("Arial", 7), Brushes.Black, 
							new Rectangle(x, ny, _RepPredecessors.PageSize.Width - ((RCell)Cells[0]).PColumn.Width - 5, ExtraInfoHeight), sf);

					}

				}
			}
		}
		#endregion

		public bool MustLoadSubProject
		{
			get
			{
				return false;
			}
		}
		
		public void SetRows()
		{
			Rows = 1;
		}

		/// <summary>
		/// Returns empty text when no branch applies: a project column, a row with no Tag, or a
		/// usage screen whose Tag2 is not a ResourceAssignment.
		/// </summary>
		public string GetText(int mFieldType, bool IsFixed)
		{
			string mText = "";
			if (mFieldType != 0xFFFF)	// Project
			{
				#region Task
				if ((Tag != null) && (Tag is Task))
				{
					Task _Task = (Task) Tag;
					// A null task still shows field 23; every other field stays empty for it.
					if (!_Task.IsNull || mFieldType == 23 /*% Work Complete*/)
					{
						// On the resource usage screen, a task row reads its value from the
						// assignment in Tag2, as a task field.
						if (ParentGrid != null && ParentGrid.ScreenType == ScreenTypes.RESOURCE_USAGE) 
						{
							if ((Tag2 != null) && ( Tag2 is ResourceAssignment))
							{
								ResourceAssignment _ResAssig = (ResourceAssignment) Tag2;
								mText = _ResAssig.GetAssignmetFieldText(mFieldType,_ResAssig, ClassType.TASK, ParentGrid.DatePattern, ParentGrid.Lang);
							}
						}
						else
						{
							mText = _Task.GetTaskFieldText(mFieldType, ParentGrid.DatePattern, ParentGrid.Lang);
						}
					}
				} 
				#endregion
				#region Resource
				if ((Tag != null) && (Tag is Resource)) 
				{
					Resource _Res = (Resource) Tag;
					if (ParentGrid != null && ParentGrid.ScreenType == ScreenTypes.TASK_USAGE) 
					{
						if ((Tag2 != null) && ( Tag2 is ResourceAssignment))
						{
							ResourceAssignment _ResAssig = (ResourceAssignment) Tag2;
							mText = _ResAssig.GetAssignmetFieldText(mFieldType, _ResAssig, ClassType.RESOURCE, ParentGrid.DatePattern, ParentGrid.Lang);
						}
					}
					else if (!_Res.IsNull || mFieldType == 0 /*ID*/)
					{
						mText = _Res.GetResourceFieldText(mFieldType, ParentGrid.DatePattern, ParentGrid.Lang);
					}
				}
				#endregion
			}
			return mText;
		}

		/// <summary>
		/// On the usage screens, a row of the other kind has its field number swapped by these
		/// tables. The task map 0→23, 1→14, 13→0, 12→5 mirrors the resource map 23→0, 14→1, 0→13,
		/// 5→12. Any number not listed passes through unchanged.
		/// </summary>
		public int GetFieldID(int mFieldType)
		{
			int mID = mFieldType;
			
			if (mFieldType != 0xFFFF)	// If not project column
			{
				#region Task
				if ((Tag != null) && (Tag is Task) && ParentGrid != null && ParentGrid.ScreenType == ScreenTypes.RESOURCE_USAGE) 
				{
					switch (mFieldType)
					{
						case 0:
							mID = 23;
							break;
						case 1:
							mID = 14;
							break;
						case 13:
							mID = 0;
							break;
						case 12:
							mID = 5;
							break;
					}
				}		
				#endregion
				#region Resource
				if ((Tag != null) && (Tag is Resource) && ParentGrid != null && ParentGrid.ScreenType == ScreenTypes.TASK_USAGE) 
				{
					switch (mFieldType)
					{
						case 0:
							mID = 13;
							break;
						case 5:
							mID = 12;
							break;
						case 14:
							mID = 1;
							break;
						case 23:
							mID = 0;
							break;
						case 29:
							mID = 29;
							break;
						case 35:
							mID = 265;
							break;
						case 36:
							mID = 262;
							break;
					}
				}
				#endregion
			}
			return mID;
		}

		public Type GetCellType(int mFieldType)
		{
			// Stays Object when Tag is neither a Task nor a Resource.
			Type mType = typeof(System.Object);
			#region Task
			if ((Tag != null) && (Tag is Task))
			{
				Task _Task = (Task) Tag;
				mType = _Task.GetTaskFieldType(mFieldType);
			}
			#endregion
			#region Resource

			if ((Tag != null) && (Tag is Resource))
			{
				Resource _Res = (Resource) Tag;
				mType = _Res.GetResourceFieldType(mFieldType);
			}
			#endregion
			return mType;
		}

		/// <summary>
		/// Joins cell texts with the current culture's list separator and ends with a newline, for
		/// example 1,Design under a comma separator. A row without cells gives just a newline.
		/// </summary>
		public override string ToString()
		{
			System.Text.StringBuilder sb = null;
			if (this.Cells.Count > 0)
			{
				sb = new System.Text.StringBuilder(this.Cells[0].ToString());
				for (int nColIndex = 1; nColIndex < this.Cells.Count; nColIndex++)
				{
					sb.Append(System.Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator.ToString());
					sb.Append(this.Cells[nColIndex].ToString());
				}
				sb.Append(System.Environment.NewLine);
			}
			if (sb != null) return sb.ToString();
			else return System.Environment.NewLine;
		}

		#region IDisposable Members

		/// <summary>
		/// Clears only this row's list; each column keeps its own reference to the same cells.
		/// </summary>
		public void Dispose()
		{
			Cells.Clear();
		}

		#endregion
	}

	public class RepRelation
	{
		public string sID = "";
		public string sName = "";
		public string sType = "";
		public string sLag = "";

		/// <summary>
		/// Copies the related task's visible ID and name, the relation type text, and the lag
		/// formatted in the grid's language.
		/// </summary>
		public RepRelation(RRow _row, MPPRelation _rel)
		{
			sID = _rel.RelTask.VisibleID.ToString();
			sName = _rel.RelTask.Name;
			sType = _rel.TypeString;
			sLag = _rel.Duration.ToString(_row.ParentGrid.Lang);


		}

	}

	public class RepRelationsList : System.Collections.CollectionBase
	{
		public string sID = "";
		public string sName = "";
		public string sType = "";
		public string sLag = "";
		public int nID;
		public int nName;
		public int nType;
		public int nLag;
		public bool IsPredecesssorList = false;

		public int Width;
		public int Height;
		public System.Drawing.Size PageSize;

		public int LineHeight;
		private System.Drawing.Font _ft;

		/// <summary>
		/// Captions come from the grid's language, and the name caption differs between predecessor
		/// and successor lists.
		/// </summary>
		public RepRelationsList(RRow _row, bool _isPred)
		{
			Lang lang = _row.ParentGrid.Lang;
			this.IsPredecesssorList = _isPred;
			this.PageSize = _row.ParentGrid.ParentReport.AvailablePageSize;
			_ft = new Font("Arial", 7, FontStyle.Italic);
			
			sID = lang.ValueForKey("TASK_ID");
			sName = (_isPred) ? lang.ValueForKey("kReports_Simple_PredecessorName") : lang.ValueForKey("kReports_Simple_SuccessorName");
			sType = lang.ValueForKey("kReports_Simple_Type");
			sLag = lang.ValueForKey("kReports_Simple_Lag");
		}

		public void Add(RepRelation _rel)
		{
			this.List.Add(_rel);
		}

		public RepRelation GetAt(int index)
		{
			return (RepRelation)List[index];
		}

		/// <summary>
		/// Each column starts at its caption width plus 20 and widens to its widest entry. Names
		/// are capped at a third of the page: on a 900-pixel page a 450-pixel name gets 300, unless
		/// the caption is wider.
		/// </summary>
		private void Calculate(System.Drawing.Graphics g)
		{

			nID = (int)g.MeasureString(sID, _ft).Width + 20;
			nName = (int)g.MeasureString(sName, _ft).Width + 20;
			nType = (int)g.MeasureString(sType, _ft).Width + 20;
			nLag = (int)g.MeasureString(sLag, _ft).Width + 20;
			
			// The sample text has tall and descending letters, so its height is a full line; 2
			// pixels are added as spacing.
			LineHeight = (int)g.MeasureString("ifgpqyYjJxW", _ft).Height+2;
			
			Font mFont_2 = new System.Drawing.Font("Arial", 7);

			for (int i=0; i < this.List.Count; i++)
			{
				RepRelation _rel = (RepRelation) this.List[i];
				nID = Math.Max(nID, (int)g.MeasureString(_rel.sID, mFont_2).Width);
				nName = Math.Max(nName, Math.Min(PageSize.Width / 3,(int)g.MeasureString(_rel.sName, mFont_2).Width));
				nType = Math.Max(nType, (int)g.MeasureString(_rel.sType, mFont_2).Width);
				nLag = Math.Max(nLag, (int)g.MeasureString(_rel.sLag, mFont_2).Width);
			}
		}

		/// <summary>
		/// Measures again on every call with the given Graphics, then draws the captions, a rule
		/// and one line per relation. Names longer than their column end in an ellipsis. An empty
		/// list draws nothing and leaves Width and Height unchanged.
		/// </summary>
		public void Draw(System.Drawing.Graphics g, int x, int y)
		{
			if (List.Count > 0) 
			{
				this.Calculate(g);
				g.DrawString(sID, _ft , Brushes.Black, x ,y);
				g.DrawString(sName, _ft , Brushes.Black, x + nID ,y);
				g.DrawString(sType, _ft , Brushes.Black, x + nID + nName ,y);
				g.DrawString(sLag, _ft , Brushes.Black, x + nID + nName + nType ,y);
				Width = nID + nName + nType + nLag;
				int _ny = y + LineHeight;
				g.DrawLine(Pens.Black, x, _ny-1, x + nID + nName + nType + nLag, _ny-1);
				for (int i=0; i < this.List.Count; i++)
				{
					RepRelation _rel = (RepRelation) this.List[i];
					StringFormat sfm = new StringFormat(StringFormatFlags.FitBlackBox | StringFormatFlags.NoWrap | StringFormatFlags.NoClip);
					sfm.Trimming = StringTrimming.EllipsisCharacter;
					g.DrawString(_rel.sID, _ft , Brushes.Black, x ,_ny);
					g.DrawString(_rel.sName, _ft , Brushes.Black, new Rectangle(x + nID ,_ny,nName,_ny+LineHeight), sfm);
					g.DrawString(_rel.sType, _ft , Brushes.Black, x + nID + nName ,_ny);
					g.DrawString(_rel.sLag, _ft , Brushes.Black, x + nID + nName + nType ,_ny);
					_ny += LineHeight;
				}
				// Height covers the caption line plus each entry, so three relations at a 12-pixel
				// line height give 48.
				this.Height = _ny - y;
			}
		}
	}


	public class RepSchedule
	{
		public string sID		= "";
		public string sName		= "";
		public string sUnits	= "";
		public string sWork		= "";
		public string sDelay	= "";
		public string sStart	= "";
		public string sFinish	= "";

		/// <summary>
		/// input must hold at least seven strings in the order ID, name, units, work, delay, start,
		/// finish. A shorter array throws IndexOutOfRangeException.
		/// </summary>
		public RepSchedule(RRow _row, string[]input)
		{
			sID			= input[0];
			sName		= input[1];
			sUnits		= input[2];
			sWork		= input[3];
			sDelay		= input[4];
			sStart		= input[5];
			sFinish		= input[6];
		}
	}
}

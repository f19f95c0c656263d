/*
 * Models one grid row bound to a Task or Resource in Tag, with an optional ResourceAssignment in
 * Tag2 for the usage screens. Rows form a tree through Parent and SubRows, which the constructor
 * links. Each row owns one TCell per column, and each cell is also registered in its column.
 * Height, indentation, outline symbols and visibility come from the parent grid's view and from
 * the project header of the bound item's file. GetText, GetFieldID and GetCellType turn a field
 * number into text, a remapped id or a value type for this row.
 */
using System;
using System.Collections;
using System.Globalization;
using Velvario.ZENBETRO.Mpp;

namespace Velvario.HPV_Solo.Screens.Common.TGridEvents
{
	/// <summary>
	/// Represents a row in a grid.
	/// </summary>
	public class TRow : IDisposable
	{
		private enum RowType { TASK, RESOURCE }
		/// <summary>
		/// Stays at its default, TASK, when Tag is neither a Task nor a Resource.
		/// </summary>
		private RowType Type;
		
		#region PARENT GRID
		public GridControl ParentGrid;
		#endregion 
		

		#region PUBLIC PROPERTIES
		public ArrayList Cells;
		public TRow Parent;
		public ArrayList SubRows;
		public bool _Selected;
		public bool Highlighted;
		
		public int RowHeight
		{
			get
			{
				if ((ParentGrid == null) || (ParentGrid.ScreenControlParent.View == null))
				{
					// Falls back to 19 when there is no grid or view; otherwise uses the larger of
					// the view's minimum row height and its bar height.
					return 19;
				}
				ScreenControl sc_grid = ParentGrid.ScreenControlParent;
				
				return Math.Max(sc_grid.View.MinRowHeight, sc_grid.View.GLayout.BarHeight);
			}
		}
		
		/// <summary>
		/// -1 marks the count as not yet computed.
		/// </summary>
		private int _NumberOfChildren = -1;
		
		public int NumberOfChildren
		{
			get
			{
				// Counts all descendants, not just direct children, and caches the total on first
				// read, so rows added later are not counted. For example, one leaf child plus one
				// child with three children gives 1 + (3 + 1) = 5.
				if (_NumberOfChildren == -1)
				{
					int res = 0;
					if (this.SubRows != null)
						foreach (TRow row in this.SubRows)
						{
							res = res + row.NumberOfChildren + 1;
						}
					_NumberOfChildren = res;
					return res;
				}
				else
					return _NumberOfChildren;
			}
		}
		
		
		public bool Selected
		{
			get
			{
				return _Selected;
			}
			set
			{
				_Selected = value;
			}
		}
		public bool Visible
		{
			get
			{
				// A row shows only when every ancestor up to the root is expanded.
				return Parent == null || (Parent.Visible && Parent.Expanded);
			}
		}
		private bool _Expanded;

		public bool Expanded
		{
			get { return _Expanded; }
			set { _Expanded = value; }
		}

		public bool HasPlusMinus
		{
				get
				{
					// Needs ParentGrid and SubRows to be set. The row gets the symbol when it has
					// subrows, holds an unloaded subproject, or is a summary task in a task view,
					// and only while the file shows outline symbols.
					return (this.SubRows.Count > 0 || this.MustLoadSubProject ||
						(this.ParentGrid.mView != null && this.ParentGrid.mView.ItemsType == ClassType.Task
						&& Tag is Task && ((Task) Tag).Summary.Bool ))
						&& ShowOutlineSymbols;
				}
		}
		
		public int Level;
		public int Indent
		{
			get
			{
				// Indents 14 pixels per level, one level more when the project summary task is
				// shown; level 2 gives 28, or 42 with the summary task.
				if (ShowProjectSummary)
					return (this.Level + 1)*14;
				
				return Level * 14;
			}
		}		
		
		public int Rows = 1;
		public int Height
		{
			get
			{
				return Rows * RowHeight;
			}
		}
		
		public object Tag;
		public object Tag2;
		#endregion PUBLIC PROPERTIES
		
		#region NON PUBLIC PROPERTIES

		public MPPFile mppFile;
		
		public bool ShowProjectSummary
		{
			get
			{
				// Without a file, the defaults are: no project summary, outline symbols shown,
				// names indented.
				return this.mppFile != null ? this.mppFile.ProjectHeader.ShowProjectSummaryTask : false;
			}
		}
		
		public bool ShowOutlineSymbols
		{
			get
			{
				return this.mppFile != null ? this.mppFile.ProjectHeader.ShowOutlineSymbol : true;
			}
		}
		
		public bool IndentName
		{
			get
			{
				return this.mppFile != null ? this.mppFile.ProjectHeader.IndentName : true;
			}
		}
		
		public bool MustLoadSubProject
		{
			get
			{
				 if (Type == RowType.TASK && this.Tag != null && 
					 ((Task) this.Tag).IsSubproject &&  !((Task) this.Tag).IsSubprojectLoaded )
					return true;
				else
					return false;
			}
		}
		#endregion NON PUBLIC PROPERTIES

		#region CONSTRUCTOR
		public TRow(GridControl grid, object _Value, ArrayList _Columns, TRow _ParentRow, object _Tag2)
		{
			
			this.ParentGrid = grid;
			this.Tag = _Value;
			this.Tag2 = _Tag2;
			SubRows = new ArrayList();
			
			this.Parent = null;	

			this.Parent = _ParentRow;

			// The row registers with its parent before Level is computed, and Level reads
			// Parent.Level.
			if(Parent != null)
				Parent.SubRows.Add(this);
			
			if (this.Tag != null)
			{
				if (this.Tag is Task)
				{
					Type = RowType.TASK;
					Task task = (Task) Tag;
					this.mppFile = task.ParentFile;

					if(this.ParentGrid.ScreenType == ScreenTypes.RESOURCE_USAGE)
					{
						// In the resource usage screen a task row is an assignment (or an
						// unassigned task): its level follows the row tree, starting at 1 for top
						// rows, rather than the task's outline level.
						this.Level = this.Parent != null ? this.Parent.Level + 1 : 1;
					}
					else
					{
						// Null tasks sit at level 0 when the project summary is shown and at level
						// 1 otherwise; other tasks use their outline level.
						this.Level = task.IsNull ? (this.ShowProjectSummary ? 0 : 1) : task.OutlineLevel ;
					}
					
					this.Expanded = !task.IsSubproject;
				}	
				if(this.Tag is Resource)
				{
					this.mppFile = ((Resource) this.Tag).ParentFile;
					this.Type = RowType.RESOURCE;
					if(this.ParentGrid.ScreenType == ScreenTypes.RESOURCE_USAGE || this.ParentGrid.UseLevel)
					{
						this.Level = this.Parent != null ? this.Parent.Level + 1 : 1;
					}
					else
					{
						// Top-level resources in other screens keep level 0.
						if(this.Parent != null)
							this.Level = this.Parent.Level + 1;
					}
				}				
			}

			// Every row starts expanded, which replaces the value set from IsSubproject above.
			this.Expanded = true;

			SetRows();
			Cells = new ArrayList();

			foreach (TColumn col in _Columns)
			{
				TCell cell = new TCell(col, this);
				// Only the first cell is fixed.
				cell.Fixed = Cells.Count == 0;
				Cells.Add(cell);
				col.Cells.Add(cell);
			}						
			
		}
		#endregion CONSTRUCTOR
		
		public void SetRows()
		{
			if(this.ParentGrid.mView != null)
			{
				// Bar rows count only in calendar and Gantt views; in other views Rows stays at 1.
				if (this.ParentGrid.mView.ScreenType == ScreenTypes.CALENDAR || this.ParentGrid.mView.ScreenType == ScreenTypes.GANTT_CHART)
				{
					int CustomBarRows = 0;
					if (Tag is Task)
					{
						Task task = (Task) Tag;
						if (task.Styles.Contains(this.ParentGrid.mView.Name))
						{
							CustomBarRows = ((Format) task.Styles[this.ParentGrid.mView.Name]).Rows;
						}
					}
                    
					int BarRows = ParentGrid.mView.BarRows;
					// Adds the text lines above and below each bar row. For example, 1 bar row
					// with 1 line above and 1 below gives 3, so with a table row height of 2, Rows
					// becomes 3. A non-zero style row count for this view takes the table height's
					// place in the comparison.
					for (int i = 0; i < ParentGrid.mView.BarRows; ++i)
					{
						BarRows += ParentGrid.mView.TextTop[i] + ParentGrid.mView.TextBottom[i];
					}

					int Height = ParentGrid.mView.Table.RowHeight;
					Rows = (CustomBarRows == 0) ? Math.Max(BarRows, Height) : Math.Max(BarRows, CustomBarRows);
				}
			}
		}

		public String GetText(int mFieldType, bool IsFixed)
		{
			string text = "";

			// Field 65535 always yields empty text.
			if (mFieldType == 65535)
			{
				return text;
			}

			if (Tag != null && Tag is Task)
			{
				Task task = (Task)Tag;

				// Null tasks give text only for field 23.
				if (!task.IsNull || mFieldType == 23)
				{

					if (ParentGrid != null && ParentGrid.ScreenType == ScreenTypes.RESOURCE_USAGE)
					{
						// In resource usage, a task row shows its assignment from Tag2, and the
						// text stays empty when there is no assignment.
						if (Tag2 != null && Tag2 is ResourceAssignment)
						{
							ResourceAssignment assignment = (ResourceAssignment) Tag2;
							text = assignment.GetAssignmetFieldText(mFieldType, assignment, ClassType.Resource, ParentGrid.DatePattern, mppFile.Lang);
						}
					}
					else
					{
						text = task.GetTaskFieldText(mFieldType, ParentGrid.DatePattern, mppFile.Lang);
					}

				}
			}

			if (Tag != null && Tag is Resource)
			{
				Resource resource = (Resource)Tag;

				if (ParentGrid != null && ParentGrid.ScreenType == ScreenTypes.TASK_USAGE)
				{
					if (Tag2 != null && Tag2 is ResourceAssignment)
					{
						ResourceAssignment assignment = (ResourceAssignment)Tag2;
						text = assignment.GetAssignmetFieldText(mFieldType, assignment, ClassType.Task, ParentGrid.DatePattern, mppFile.Lang);
					}
				}
				else if (!resource.IsNull || mFieldType == 0)
				{
					text = resource.GetResourceFieldText(mFieldType, ParentGrid.DatePattern, mppFile.Lang);
				}
			}
			return text;
		}
		
		public int GetFieldID(int mFieldType)
		{
			int id = mFieldType;
			if (mFieldType == 65535)
			{
				return id;
			}
			
			// Assignment rows in the usage screens map a field id to its counterpart on the other
			// side. The task-row map (0 to 23, 1 to 14, 13 to 0, 12 to 5) and the resource-row map
			// undo each other for these four ids, and unlisted ids pass through unchanged.
			if (Tag != null && Tag is Task && ParentGrid != null && ParentGrid.ScreenType == ScreenTypes.RESOURCE_USAGE)
			{
				switch (mFieldType)
				{
					case 0:
						id = 23;
						break;
					case 1:
						id = 14;
						break;
					case 13:
						id = 0;
						break;
					case 12:
						id = 5;
						break;
					default:
						break;
				}
				
			}
			
			if (Tag != null && Tag is Resource && ParentGrid != null && ParentGrid.ScreenType == ScreenTypes.TASK_USAGE)
			{
				switch (mFieldType)
				{
					case 0:
						id = 13;
						break;
					case 5:
						id = 12;
						break;
					case 14:
						id = 1;
						break;
					case 23:
						id = 0;
						break;
					case 29:
						id = 29;
						break;
					case 35:
						id = 265;
						break;
					case 36:
						id = 262;
						break;
					default:
						break;
				}
			}
			return id;
		}
		
		public Type GetCellType(int mFieldType)
		{
            // Rows bound to neither type report object.
            Type type = typeof(object);
			if (Tag is Task)
			{
				Task task = (Task)Tag;
				type = task.GetTaskFieldType(mFieldType);
			}

			if (Tag is Resource)
			{
				Resource resource = (Resource)Tag;
				type = resource.GetResourceFieldType(mFieldType);
			}
			return type;
		}
		
		public override string ToString()
		{
			System.Text.StringBuilder s = null;
			if (Cells.Count > 0)
			{
				s = new System.Text.StringBuilder(Cells[0].ToString());

				for (int i = 1; i < Cells.Count; i++)
				{
					// Cells are joined with the current culture's list separator and the line ends
					// with a newline; a row without cells gives just a newline.
					s.Append(CultureInfo.CurrentCulture.TextInfo.ListSeparator);
					s.Append(Cells[i].ToString());
				}
				s.Append(Environment.NewLine);
			}

			if(s != null)
				return s.ToString();
			else
				return Environment.NewLine;
		}
		#region IDisposable Members

		public void Dispose()
		{
			// Only empties this row's list; the cells stay in their columns' Cells lists.
			this.Cells.Clear();
		}

		#endregion
	}
}

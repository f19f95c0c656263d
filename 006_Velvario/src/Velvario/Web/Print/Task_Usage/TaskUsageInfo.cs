/*
 * Holds the state of one row in a task usage display: its outline level, collapse state, parent
 * row, resource assignment, day cells and the font used to draw it. Setting YOffset moves every
 * day cell to that Y coordinate and keeps each cell's X. Setting isResource rebuilds the font as
 * italic or regular, with the same name and size.
 */
using System.Drawing;


using Velvario.ZENBETRO.Mpp;

namespace Velvario.HPV_Solo.Screens.Task_Usage
{
	/// <summary>
	/// Summary description for TaskUsageInfo.
	/// </summary>
	public class TaskUsageInfo
	{
		private bool                  _isResource;
		private System.Drawing.Font   _font;

		public int						OutlineLevel ;
		public bool                     Collapsed;
		public object	                objUsage ;
		public ResourceAssignment		ResAssign ;
		public int                      YCoordinateLastTimeDrawing = -1;
        private int _YOffset;
		
		public int levelCollapsed;
        public bool    isVisible;
		public TaskUsageInfo            Parent ;
		public TaskUsageDaysCollection  Days;

		public TaskUsageInfo()
		{
            _YOffset= 0;

			objUsage = null ;
			Parent = null ;
			_isResource = false ;
			Days = new TaskUsageDaysCollection() ;
            isVisible = true;
            //  font
            _font = new System.Drawing.Font("Arial", 8, FontStyle.Regular, GraphicsUnit.Point);
        }
        public int YOffset
        {
            get
            {
                return _YOffset;
            }
            set
            {
                _YOffset = value;
                for (int i = 0; i < Days.Count; i++)
                    Days.GetByIndex(i).location = new Point(Days.GetByIndex(i).location.X, _YOffset);
            }
        }

        public Font font
        {
            get
            {
                return _font;
            }
            set
            {
                _font = value;
            }
        }
		/// <summary>
		/// The style is replaced rather than combined, so any bold or underline set through font is
		/// lost whenever isResource is assigned.
		/// </summary>
		public bool isResource
		{
			get
			{
				return _isResource ;
			}
			set
			{
				_isResource = value ;
				if (_isResource)
					_font = new Font(_font.Name, _font.Size, FontStyle.Italic, GraphicsUnit.Point); 
				else
					_font = new Font(_font.Name, _font.Size, FontStyle.Regular, GraphicsUnit.Point); 
			}
		}
	}
}

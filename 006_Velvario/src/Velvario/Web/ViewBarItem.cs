/*
 * A view-bar entry that holds a screen type, title, tooltip, action and optional new-window
 * settings, and maps the screen type to a relative image path. The window size and options only
 * count while the new-window flag is set, so callers should set that flag before setting them.
 */
using System;
using Velvario.ZENBETRO.Mpp;

namespace Velvario.Web
{
	public class ViewBarItem
	{
		private ScreenTypes _type;
		private string _title;
		private string _tooltip;
		private string _action;
		private bool _openinnewwindow;
		private int _newwindowwidth;
		private int _newwindowheight;
		private string _optionsfornewwindow;

		public ScreenTypes Type
		{
			get { return _type; }
			set { _type = value; }
		}

		public string Title
		{
			get { return _title; }
			set { _title = value; }
		}

		public string ToolTip
		{
			get
			{
				// An empty tooltip falls back to the title, and the getter writes that value back
				// into the field, so a later Title change no longer alters it. A null tooltip is
				// returned as null.
				_tooltip = (_tooltip == "") ? _title : _tooltip;
				return _tooltip;
			}
			set { _tooltip = value; }
		}

		public string Action
		{
			get { return _action; }
			set { _action = value; }
		}

		public bool OpenInNewWindow
		{
			get { return _openinnewwindow; }
			set { _openinnewwindow = value; }
		}
		
		public int NewWindowWidth
		{
			get 
			{ 
				// Gives -1 whenever the item does not open a new window, whatever width was
				// stored.
				return (_openinnewwindow) ? _newwindowwidth : -1; 
			}
			set 
			{ 
				// Stores -1 unless OpenInNewWindow is already true, so setting the size before the
				// flag loses the value.
				_newwindowwidth = (_openinnewwindow) ? value : -1; 
			}
		}

		public int NewWindowHeight
		{
			get 
			{ 
				return (_openinnewwindow) ? _newwindowheight : -1; 
			}
			set 
			{ 
				_newwindowheight = (_openinnewwindow) ? value : -1; 
			}
		}
		
		public string OptionsForNewWindow
		{
			get
			{
				return (_openinnewwindow) ? _optionsfornewwindow : "";
			}
			set
			{
				// Like the size setters, this keeps the value only if the flag is already set.
				_optionsfornewwindow = (_openinnewwindow) ? value : "";
			}
		}

		public string ImageName
		{
			get { return GetImageNameByType (_type);}
		}

		/// <summary>
		/// Width, height and options keep their default values of 0, 0 and null here.
		/// </summary>
		public ViewBarItem(ScreenTypes mScreenType)
		{
			_type = mScreenType;
			_title = "";
			_tooltip = "";
			_action = "";
			_openinnewwindow = false;
		}

		public ViewBarItem(ScreenTypes mScreenType, string sTitle):this(mScreenType)
		{
			_title = sTitle;
			_tooltip = sTitle;
		}

		public ViewBarItem(ScreenTypes mScreenType, string sTitle, string sToolTip):this(mScreenType,sTitle)
		{
			_tooltip = sToolTip;
		}

		public ViewBarItem(ScreenTypes mScreenType, string sTitle, string sToolTip, string sAction)
			: this(mScreenType,sTitle, sToolTip)
		{
			_action = sAction;
		}

		/// <summary>
		/// Assigns the fields directly, skipping the setter checks, so the size and options are
		/// kept even when the flag is false.
		/// </summary>
		public ViewBarItem(ScreenTypes mScreenType, string sTitle, string sToolTip, string sAction, bool bOpenInNewWindow, int nWidth, int nHeight, string sOptions)
			: this(mScreenType,sTitle, sToolTip, sAction)
		{
			_openinnewwindow = bOpenInNewWindow;
			_newwindowwidth = nWidth;
			_newwindowheight = nHeight;
			_optionsfornewwindow = sOptions;
		}

		public static string GetImageNameByType(ScreenTypes mScreenType)
		{
			string sRet="";
			ScreenTypes screenTypes = mScreenType;
			switch (screenTypes)
			{
				case ScreenTypes.NONE:
					sRet = @"ViewBar/MoreViews.gif";
					break;
				case ScreenTypes.CALENDAR:
					sRet = @"ViewBar/Calendar.gif";
					break;
				case ScreenTypes.GANTT_CHART:
					sRet = @"ViewBar/GanttChart.gif";
					break;
				case ScreenTypes.NETWORK_DIAGRAM:
					sRet = @"ViewBar/NetworkDiagram.gif";
					break;
				case ScreenTypes.TASK_USAGE:
					sRet = @"ViewBar/TaskUsage.gif";
					break;
				case ScreenTypes.TASK_SHEET:
					sRet = @"ViewBar/TaskSheet.gif";
					break;
				case ScreenTypes.RESOURCE_SHEET:
					sRet = @"ViewBar/ResourceSheet.gif";
					break;
				case ScreenTypes.RESOURCE_GRAPH:
					sRet = @"ViewBar/ResourceGraph.gif";
					break;
				case ScreenTypes.RESOURCE_USAGE:
					sRet = @"ViewBar/ResourceUsage.gif";
					break;
				// Any type not listed above falls back to the Gantt chart image.
				default:
					sRet = @"ViewBar/GanttChart.gif";
					break;
			}
			return sRet;
		}
	}
}

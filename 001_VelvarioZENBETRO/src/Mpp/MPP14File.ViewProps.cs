/*
 * Reads the "   214" storage of a Project file into view-related settings on an MPPFile.
 * process_214 runs the Props reader and then the table, view, grouping, filter and Edl readers in
 * that order, raising load progress from 60 to 70. It then reconciles two flags: autofilter stays
 * on only if some view has autofilter columns, and the window split is dropped when the bottom
 * view is unknown or a timeline. The steps write to the file they are passed, while these final
 * checks read and write mFile. The other helpers post-process task slack and resource texts, check
 * date years and rewrite header and footer keys.
 */
#region uses

using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using Velvario.ZENBETRO.poifs.filesystem;
using Velvario.ZENBETRO.poifs.property;
#endregion

namespace Velvario.ZENBETRO.Mpp
{
	/// <summary>
	///     This class is used to represent a Microsoft Project file. It works a different way to the MPX file
	///     format as it is based on a block structure. Many of the data structures seen in an MPP14 file are replicas
	///     of those read from MPX files.
	/// </summary>
	internal partial class MPP14File
	{
		private static readonly int TASK_EXTERNAL_ID = 255;
		private static readonly int TASK_EXTERNAL_UID = 242;
		private static readonly int TASK_RTF_NOTES = 15;

		#region Structures

		private struct FLAGS
		{
			internal static int DELETED_NORMAL = 2;
			internal static int DELETED_NULL = 6;
			internal static int NULL = 4;
		}

		#endregion

		private void process_214_CVba(MPPFile file, DirectoryEntry projectDir)
		{
			// As per HPV 6.5 we arent doing anything with VBA
		}

		private void process_214_Props(MPPFile file, DirectoryEntry projectDir)
		{
			var _is = new DocumentInputStream((DocumentEntry) projectDir.getEntry("Props"));
			var _buffer = new byte[_is.Length];
			_is.Read(_buffer, 0, (int) _is.Length);
			// Decrypt's result is not used, so the rest of the method reads the bytes that are in
			// _buffer after this call.
			MPPUtility.Decrypt(file, _buffer, false);
			SortedList l = MPPUtility.getMap9(_buffer);

			// get the fonts
			if (l.Contains(54525952))
			{
				_buffer = (byte[]) l[54525952];
				ArrayList _allFonts = new ArrayList();
				foreach (FontFamily _ff in FontFamily.Families)
				{
					_allFonts.Add(_ff.Name);
				}
				// The font block holds 64 fixed slots of 68 bytes. A slot is used when its short
				// at +2 is positive; the size is at +4 and the Unicode name at +6. For example,
				// slot 3 starts at 204, its size is at 208 and its name at 210. Names that are not
				// installed become Arial, and the slot number becomes the font key.
				for (int i = 0; i < 64; i++)
				{
					if (MPPUtility.getShort(_buffer, i*68 + 2) > 0)
					{
						var _size = (float) MPPUtility.getShort(_buffer, i*68 + 4);
						string _name = MPPUtility.getUnicodeString(_buffer, i*68 + 6);
						if (!_allFonts.Contains(_name))
						{
							_name = "Arial";
						}
						if ((_size > 0) && (_name != ""))
						{
							file.MPPFonts.Add(i, new MPPFont(_name, _size));
						}
					}
				}
			}

			// get the panes
			if (l.Contains(54525959))
			{
				_buffer = (byte[]) l[54525959];
				file.DefaultViewName = MPPUtility.RemoveAmp(MPPUtility.getUnicodeString(_buffer));
			}
			if (l.Contains(54525960))
			{
				_buffer = (byte[]) l[54525960];
				file.DefaultViewBottomName = MPPUtility.RemoveAmp(MPPUtility.getUnicodeString(_buffer));
			}
			// True only when a non-empty bottom view name was read; process_214 checks it again
			// against the loaded views.
			file.WindowSplit = ((file.DefaultViewBottomName != null) && (file.DefaultViewBottomName != String.Empty));

			if (l.Contains(54525961))
			{
				_buffer = (byte[]) l[54525961];
				file.ProjectHeader.ShowProjectSummaryTask = (_buffer[0] & 1) == 1;
			}

			if (l.Contains(54525962))
			{
				_buffer = (byte[]) l[54525962];
				file.AutoFilterActive = (_buffer[0] & 1) == 1;
			}

			if (l.Contains(54525977))
			{
				_buffer = (byte[]) l[54525977];
				file.ProjectHeader.ShowExternalSuccessors = (_buffer[0] & 1) == 1;
			}

			if (l.Contains(54525978))
			{
				_buffer = (byte[]) l[54525978];
				file.ProjectHeader.ShowExternalPredecessors = (_buffer[0] & 1) == 1;
			}
		}

		private void process_214(MPPFile file, DirectoryEntry root)
		{
			bool _showAF;
			var _p214 = (DirectoryEntry) root.getEntry("   214");
			process_214_Props(file, _p214);
			file.RaiseLoadProgressChanged(60);
			process_214_CTable(file, _p214);
			file.RaiseLoadProgressChanged(62);
			process_214_CView(file, _p214);
			file.RaiseLoadProgressChanged(64);
			process_214_CGrouping(file, _p214);
			file.RaiseLoadProgressChanged(66);
			process_214_CFilter(file, _p214);
			file.RaiseLoadProgressChanged(68);
			process_214_CEdl(file, _p214);
			file.RaiseLoadProgressChanged(70);

			// Check if autofilters are in use
			_showAF = false;
			foreach (ViewData vd in mFile.Views.Values)
			{
				if ((vd.AutoFilter != null) && (vd.AutoFilter.Columns.Count > 0))
				{
					_showAF = true;
					break;
				}
			}

			// Stays true only if the Props flag was set and at least one view has autofilter
			// columns.
			mFile.AutoFilterActive = mFile.AutoFilterActive && _showAF;

			// Check if there is a window split in any of the views defined here
			// if the "default bottom name" is jibberish, reset to won't split window
			if (mFile.WindowSplit)
			{
				// WindowSplit being true guarantees a non-empty bottom name here, so the
				// ContainsKey lookup never receives null.
				if (!mFile.Views.ContainsKey(mFile.DefaultViewBottomName) ||
				    (mFile.Views[mFile.DefaultViewBottomName].ScreenType == ScreenTypes.TIMELINE))
				{
					mFile.WindowSplit = false;
				}
			}
		}

		/// <summary>
		/// Maps field IDs in pairs. The pairs 35 and 1283, and 36 and 1284, map both ways, so
		/// SwitchScheduled(1283) gives 35 and SwitchScheduled(35) gives 1283. 1285, 1286, 1287,
		/// 1299, 1300 and 1301 map one way only, to 35, 36, 29, 43, 44 and 27. Any other value is
		/// returned unchanged.
		/// </summary>
		private int SwitchScheduled(int field)
		{
			var _return = field;

			switch (field)
			{
				case 1283:
					_return = 35;
					break;
				case 1285:
					_return = 35;
					break;
				case 1284:
					_return = 36;
					break;
				case 1286:
					_return = 36;
					break;
				case 1287:
					_return = 29;
					break;
				case 35:
					_return = 1283;
					break;
				case 36:
					_return = 1284;
					break;
				case 1299:
					_return = 43;
					break;
				case 1300:
					_return = 44;
					break;
				case 1301:
					_return = 27;
					break;
			}
			return _return;
		}

		public void reprocessTaskData(MPPFile file, SortedList SPs)
		{
			Task[] _tasks = MPPFile.ToArrayOfTasks(file.AllTasks);
			Task _prevtask = null;
			Task _curtask = null;
			for (int i = _tasks.Length - 1; i >= 0; i--)
			{
				_prevtask = _tasks[i];
				if (!_prevtask.IsNull)
				{
					_curtask = _prevtask;
					int SN = _prevtask.OutlineLevel;
					bool _nosucc = (_prevtask.Successors == null) || (_prevtask.Successors.Count == 0);
					// A task without successors and with positive free slack takes its free slack.
					// Otherwise it takes the smaller of start and finish slack, so start 2 and
					// finish 5 gives 2; a tie takes finish slack.
					_prevtask.TotalSlack = ((_nosucc) && (_prevtask.FreeSlack.Duration > 0))
						                       ? _prevtask.FreeSlack
						                       : ((_prevtask.StartSlack.Duration < _prevtask.FinishSlack.Duration)
							                          ? _prevtask.StartSlack
							                          : _prevtask.FinishSlack);

					string _r = "";
					foreach (ResourceAssignment ra in _prevtask.ResourceAssignments)
					{
						if (ra.Resource != null)
						{
							if (ra.Resource.IsWork())
							{
								// A work resource at 100% gets no units text. A non-work resource
								// shows percent divided by 100 plus its label, so 250% with label
								// "kg" gives "2.5 kg".
								_r = (ra.Units.Percent == 100m) ? "" : ra.Units.ToString();
							}
							else
							{
								_r = (ra.Units.Percent/100m).ToString() + ((ra.Resource.MaterialLabel != String.Empty)
							                                                                  	? " " + ra.Resource.MaterialLabel
							                                                                  	: "");
							}

							_prevtask.ResourceNames.Add(ra.Resource.Name, _r);
							_prevtask.ResourceInitials.Add(ra.Resource.Initials, "");
							_prevtask.ResourceGroup.Add(ra.Resource.Group, "");
						}
					}
				}
			}

			// And let's get the null tasks in order
			if (_prevtask != null && _curtask != null && _prevtask.IsNull)
			{
				// Runs only when the first task is null. _curtask is then the non-null task with
				// the lowest index, because the loop walks downward.
				_curtask.Nulls.Reverse();
			}
		}

		private bool ValidateDate(DateTime mDate)
		{
			// Years 1984 through 2050 inclusive are accepted.
			if ((mDate.Year < 1984) || (mDate.Year > 2050))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Replaces each saved key with "&amp;[" plus the general key at the same index, then each
		/// HF_KEYS entry with its HF_TASKS partner, so the second pass sees the output of the
		/// first.
		/// </summary>
		private string ReplaceKeys(string sSource)
		{
			string _r = sSource;
			for (int i = 0; i < _SavedKeys.Length; i++)
			{
				if (_r.IndexOf(_SavedKeys[i]) >= 0)
					_r = _r.Replace(_SavedKeys[i], "&[" + _GeneralKeys[i] + "]");
			}
			for (int i = 0; i < MPPFields.HF_KEYS.Length; i++)
			{
				if (_r.IndexOf(MPPFields.HF_KEYS[i]) >= 0)
					_r = _r.Replace(MPPFields.HF_KEYS[i], "&[" + MPPFields.HF_TASKS[i] + "]");
			}
			return _r;
		}
	}
}

using System;
using System.Text;
using System.Collections;
using System.Drawing;

namespace Velvario.ZENBETRO.Mpp
{
	public partial class Task : ICloneable
	{
		#region Draw Methods
		/// <summary>
		/// Guards against a null view, a null task and unsupported screen types. A TEAM_PLANNER
		/// view passes the guard but matches neither branch below, so for it the call only resets
		/// the text lengths. For Gantt views only styles whose Style_Row equals mRow are handled,
		/// and the widest left and right label widths are left in LeftBarTextLength and
		/// RightBarTextLength.
		/// </summary>
		public void DrawBar(
			Graphics g, MPPFile mFile,
			bool isPrinting,
			ViewData mView,
			SizeF mSize, Point mOffset, int mDatePattern, int mRow, 
			bool mShowDeadline, float mUnitSize, bool mDrawText, bool is3D)
		{
			if (mView == null || IsNull || 
				(mView.ScreenType != ScreenTypes.GANTT_CHART && 
				 mView.ScreenType != ScreenTypes.TEAM_PLANNER &&
				 mView.ScreenType != ScreenTypes.TIMELINE)) return;

			ArrayList mStyles = mView.BarStyles;
			TextStyle [] mTextStyles = mView.TextStyles;
			// Looked up by view name; it is null when the task has no formatting for this view,
			// and every later use checks for that.
			Format mTaskStyle = (Format)Styles[mView.Name];

			// Reset to -1 so that the max-tracking after each text draw reports -1 when this call
			// draws no text.
			LeftBarTextLength = RightBarTextLength = -1;
			
			if (mView.ScreenType == ScreenTypes.GANTT_CHART)
			{
				foreach (BarStyleGanttChart mLoop in mStyles)
				{
					if (mLoop.Style_Row == mRow)
					{				
						// A style that does not match the task itself can still reach the rollup
						// branch further down, if its show mask carries the rollup bit and this
						// task is a summary.
						if (CheckStyleGantt(this, 
							mLoop.Style_ShowForTasks,
							mLoop.Style_HideForTasks))
						{						
							// Under always-rollup plus hide-rollup, a collapsed summary skips its
							// own bars here. The rollup branch skips expanded summaries, so under
							// that layout a summary shows either its own bars or its rollups,
							// never both.
							if ((mView.GLayout.AllwaysRollup && mView.GLayout.HideRollup && Summary.Bool) && Collapsed) continue;
							// Only when this returns true is anything drawn for the style. The
							// style's From and To fields pick which task dates bound the bar, and
							// the positions are scaled to mSize.Width.
							if (SetDrawStartFinish(this, 
											out double mStart, out double mFinish,
											mLoop.Style_From, mLoop.Style_To,
											mSize.Width,
											mShowDeadline))
							{
								// Styles with Bar_Type 2 are drawn only while the layout shows
								// splits.
								if (mLoop.Bar_Type == 2 && !mView.GLayout.ShowSplit) continue;
								// Starts as the raw split positions; a rounded copy replaces it
								// only in the round-bars, non-milestone path below.
								double[] mSplits = Metrics.Splits;
								// Snapping to unit boundaries happens only when round bars is on
								// and the bottom tier's Units, cast to int, is at least 2.
								if (mView.GLayout.RoundBars && (int)mView.Timescale.BottomTier.Units >= 2)
								{
									// && binds tighter than ||, so this reads as a zero-length
									// bar, or a milestone that is not a summary.
									if (mStart == mFinish || Milestone.Bool && !Summary.Bool)
									{
										// Rounds up to the next multiple of mUnitSize and
										// collapses the bar to a point there. With mUnitSize 20, a
										// finish of 45 gives 45/20 = 2.25, truncated to 2, not
										// whole, so 3 * 20 = 60; a finish of exactly 40 stays 40.
										mFinish = (int)((((int)(mFinish / mUnitSize)) + 
											     ((int)(mFinish / mUnitSize) == (mFinish / mUnitSize) ? 
												  0 : 
												  1)) * mUnitSize);
										mStart = mFinish;
									}
									else
									{
										// The finish is snapped only when its time of day equals
										// the file's default end time, hour and minute both.
										if (Finish.Date.Hour == mFile.DateTimeSettings.DefaultEndTimeAsDate.Hour &&
											Finish.Date.Minute == mFile.DateTimeSettings.DefaultEndTimeAsDate.Minute)
										{
											// To fields 119, 372 and 35 each have their own rule
											// below; every other To value rounds the finish up to
											// a unit boundary, as above.
											if (mLoop.Style_To != 119 && 
												mLoop.Style_To != 372 && 
												mLoop.Style_To != 35)
												mFinish = (( (int)(mFinish / mUnitSize)) + 
													         ((int)(mFinish / mUnitSize) == (mFinish / mUnitSize) ? 
															  0 : 
															  1)) * 
														  mUnitSize;
											// For To 119 or 372, adds part of one unit scaled by
											// percent complete. 1 - Metrics.Finish +
											// (int)Metrics.Finish is the unused share of the last
											// unit. With Metrics.Finish 3.25, mUnitSize 20 and 40
											// percent: (0.75 * 20 / 100) * 40 = 6. A whole-number
											// Metrics.Finish adds nothing.
											if (mLoop.Style_To == 119 ||
												mLoop.Style_To == 372)
												mFinish += (int)Metrics.Finish == Metrics.Finish ? 
													       0 : 
														   (((1 - Metrics.Finish + (int)Metrics.Finish) * 
														   mUnitSize / 100) * (double)PercentComplete.Percent);
											// For To 35 the finish is truncated down to a multiple
											// of mUnitSize.
											if (mLoop.Style_To == 35)
												mFinish = (int)(mFinish / mUnitSize) * 
													  mUnitSize;
										}
										
										// The second if is the only body of the first. The start
										// is snapped when its hour equals the default start hour
										// or the hour before it, and its minute equals the default
										// start minute.
										if (Start.Date.Hour == mFile.DateTimeSettings.DefaultStartTimeAsDate.Hour ||
											Start.Date.Hour == mFile.DateTimeSettings.DefaultStartTimeAsDate.Hour - 1)
										if (Start.Date.Minute == mFile.DateTimeSettings.DefaultStartTimeAsDate.Minute)
										{
											// Every From value other than 36 rounds the start
											// down. For negative starts one unit is subtracted
											// when truncation left a fraction: -45 with mUnitSize
											// 20 gives -2, then -3, so -60. From 36 rounds up
											// instead, so 45 becomes 60.
											if (mLoop.Style_From != 36)
											{
												if (mStart >= 0)
												{
													mStart = (int)(mStart / mUnitSize) * mUnitSize;
												}
												else
												{
													mStart = (((int)(mStart / mUnitSize)) + 
															 ((int)(mStart / mUnitSize) == (mStart / mUnitSize) ? 
															  0 : 
															  -1)) * mUnitSize;
												}					
											}
											else
											{
												mStart = (((int)(mStart / mUnitSize)) + 
														 ((int)(mStart / mUnitSize) == (mStart / mUnitSize) ? 
														  0 : 
														  1)) * mUnitSize;
											}
										}


										// Copies the splits so that Metrics.Splits itself is not
										// changed. Entries are read in pairs: even entries are
										// raised with Ceiling and odd entries lowered with Floor,
										// shrinking each segment inward to whole values. The pair
										// loop needs an even array length.
										if (Metrics.Splits != null)
										{
											mSplits = new double[Metrics.Splits.Length];
											for (int mSplitLoop = 0; mSplitLoop < mSplits.Length; mSplitLoop += 2)
											{
												mSplits[mSplitLoop] = Math.Ceiling(Metrics.Splits[mSplitLoop]);
												mSplits[mSplitLoop + 1] = Math.Floor(Metrics.Splits[mSplitLoop + 1]);
											}
										}
									}
																		
								}

								//Draw Bar										
								BarStyleGanttChartEx mBarStyle = null;

								// The first non-null per-task style with the same Bar_Type as the
								// view style wins; the rest are ignored.
								if (mTaskStyle != null && mTaskStyle.HasBarStyles)
								{
									foreach (BarStyleGanttChartEx mBarStyleLoop in mTaskStyle.BarStyles)
									{
										if (mBarStyleLoop != null && mBarStyleLoop.Bar_Type == mLoop.Bar_Type)
										{
											mBarStyle = mBarStyleLoop;
											break;
										}
									}
								}
								
								{
									// Text style slots 8 to 12 feed the five label positions, in
									// the order left, right, top, bottom, inside, so TextStyles
									// needs at least 13 entries.
									TextStyle mLeft = mTextStyles[8];
									TextStyle mTop = mTextStyles[10];
									TextStyle mRight = mTextStyles[9];
									TextStyle mBottom = mTextStyles[11];
									TextStyle mInside = mTextStyles[12];
									// Both branches draw the same way and differ only in whether
									// shapes, colors and label fields come from the per-task
									// override or from the view style.
									if (mBarStyle != null)
									{
										if (is3D)
										{
											// Bit 268435456 of the style's show mask is passed to
											// the shape drawer as a flag.
											DrawShape.ScreenGantt.BarS3D(g,
												mBarStyle.Start_Shape,
												mBarStyle.Start_Type,
												mBarStyle.Start_Color,
												mBarStyle.Middle_Shape,
												mBarStyle.Middle_Pattern,
												mBarStyle.Middle_Color,
												mBarStyle.End_Shape,
												mBarStyle.End_Type,
												mBarStyle.End_Color,
												(int)mStart, (int)mFinish, 
												mOffset, (int)mSize.Height,
												mSplits, (mLoop.Style_ShowForTasks & 268435456L) == 268435456L,
												mSize.Width,
												mView.GLayout.ShowSplit,
												mBarStyle.Color_RGB);
										}
										else
										{
											DrawShape.ScreenGantt.BarS(g,
												mBarStyle.Start_Shape,
												mBarStyle.Start_Type,
												mBarStyle.Start_Color,
												mBarStyle.Middle_Shape,
												mBarStyle.Middle_Pattern,
												mBarStyle.Middle_Color,
												mBarStyle.End_Shape,
												mBarStyle.End_Type,
												mBarStyle.End_Color,
												(int)mStart, (int)mFinish, 
												mOffset, (int)mSize.Height,
												mSplits, (mLoop.Style_ShowForTasks & 268435456L) == 268435456L,
												mSize.Width,
												mView.GLayout.ShowSplit,
												mBarStyle.Color_RGB);
										}
										// Each label is the text of a task field whose id the
										// style stores, formatted with mDatePattern and the file's
										// language.
										String mLeftText = GetTaskFieldText(mBarStyle.Bar_Left, mDatePattern, mFile.Lang);
										String mInsideText = GetTaskFieldText(mBarStyle.Bar_Inside, mDatePattern, mFile.Lang);
										String mRightText = GetTaskFieldText(mBarStyle.Bar_Right, mDatePattern, mFile.Lang);
										String mTopText = GetTaskFieldText(mBarStyle.Bar_Top, mDatePattern, mFile.Lang);
										String mBottomText = GetTaskFieldText(mBarStyle.Bar_Bottom, mDatePattern, mFile.Lang);
										// True when neither a middle nor an end shape is set.
										// SetDrawProps receives the same geometry used for drawing
										// and runs even when no text is drawn.
										bool mNonePattern = mBarStyle.Middle_Shape == 0 && mBarStyle.End_Shape == 0;
										SetDrawProps((int)mStart, (int)mFinish, mOffset, (int)mSize.Height, mNonePattern);
										// Labels are drawn only when all five text styles exist
										// and mDrawText is set; otherwise the text lengths keep
										// their earlier values.
										if (mLeft != null && mInside != null && mRight != null && mTop != null && mBottom != null)
										{
											int mLeftTextLength = 0, mRightTextLength = 0;
											if (mDrawText)
											{
												DrawShape.ScreenGantt.Text(mView, g, mLeftText, mLeft.CellFont, mLeft.CellColor,
													mInsideText, mInside.CellFont, mInside.CellColor,
													mRightText, mRight.CellFont, mRight.CellColor,
													mTopText, mTop.CellFont, mTop.CellColor,
													mBottomText, mBottom.CellFont, mBottom.CellColor,
													(int)mStart, (int)mFinish,
													mOffset, (int)mSize.Height, out mLeftTextLength, out mRightTextLength, isPrinting);
												// Keeps the widest label seen over all styles drawn
												// in this call.
												if (LeftBarTextLength < mLeftTextLength)
													LeftBarTextLength = mLeftTextLength;
												if (RightBarTextLength < mRightTextLength)
													RightBarTextLength = mRightTextLength;
											}
										}
									}
									else
									{
										if (is3D)
										{
											DrawShape.ScreenGantt.BarS3D(g,
												mLoop.Start_Shape,
												mLoop.Start_Type,
												mLoop.Start_Color,
												mLoop.Middle_Shape,
												mLoop.Middle_Pattern,
												mLoop.Middle_Color,
												mLoop.End_Shape,
												mLoop.End_Type,
												mLoop.End_Color,
												(int)mStart, (int)mFinish, 
												mOffset, (int)mSize.Height,
												mSplits, (mLoop.Style_ShowForTasks & 268435456L) == 268435456L,
												mSize.Width,
												mView.GLayout.ShowSplit,
												mLoop.Color_RGB);
										}
										else
										{
											DrawShape.ScreenGantt.BarS(g,
												mLoop.Start_Shape,
												mLoop.Start_Type,
												mLoop.Start_Color,
												mLoop.Middle_Shape,
												mLoop.Middle_Pattern,
												mLoop.Middle_Color,
												mLoop.End_Shape,
												mLoop.End_Type,
												mLoop.End_Color,
												(int)mStart, (int)mFinish, 
												mOffset, (int)mSize.Height,
												mSplits, (mLoop.Style_ShowForTasks & 268435456L) == 268435456L,
												mSize.Width,
												mView.GLayout.ShowSplit,
												mLoop.Color_RGB);
										}
										String mLeftText = GetTaskFieldText(mLoop.Bar_Left, mDatePattern, mFile.Lang);
										String mInsideText = GetTaskFieldText(mLoop.Bar_Inside, mDatePattern, mFile.Lang);
										String mRightText = GetTaskFieldText(mLoop.Bar_Right, mDatePattern, mFile.Lang);
										String mTopText = GetTaskFieldText(mLoop.Bar_Top, mDatePattern, mFile.Lang);
										String mBottomText = GetTaskFieldText(mLoop.Bar_Bottom, mDatePattern, mFile.Lang);
										bool mNonePattern = mLoop.Middle_Shape == 0 && mLoop.End_Shape == 0;
										SetDrawProps((int)mStart, (int)mFinish, mOffset, (int)mSize.Height, mNonePattern);
										if (mLeft != null && mInside != null && mRight != null && mTop != null && mBottom != null)
										{
											int mLeftTextLength = 0, mRightTextLength = 0;
											if (mDrawText)
											{
												DrawShape.ScreenGantt.Text(mView, g, mLeftText, mLeft.CellFont, mLeft.CellColor,
													mInsideText, mInside.CellFont, mInside.CellColor,
													mRightText, mRight.CellFont, mRight.CellColor,
													mTopText, mTop.CellFont, mTop.CellColor,
													mBottomText, mBottom.CellFont, mBottom.CellColor,
													(int)mStart, (int)mFinish,
													mOffset, (int)mSize.Height, out mLeftTextLength, out mRightTextLength, isPrinting);
												if (LeftBarTextLength < mLeftTextLength)
													LeftBarTextLength = mLeftTextLength;
												if (RightBarTextLength < mRightTextLength)
													RightBarTextLength = mRightTextLength;
											}
										}
									}

								}
							}
						}
						else if ((mLoop.Style_ShowForTasks & 67108864L) == 67108864L && Summary.Bool)
						{
							// Reached only when the style did not match this task, its show mask
							// has bit 67108864 and this task is a summary. Bars are then drawn
							// once for each rollup subtask that qualifies.
							if (Rollup.Bool || mView.GLayout.AllwaysRollup)
							{
								// Counterpart of the collapsed check above: under always-rollup
								// plus hide-rollup, an expanded summary draws no rollup bars.
								if (mView.GLayout.AllwaysRollup && mView.GLayout.HideRollup && !Collapsed) continue;
								foreach (Task mLoopSubTask in RollupTasks)
								{
									if (!mLoopSubTask.IsNull)
									{
										// Skips a subtask whose parent is a recurring task other
										// than this one. ParentTask must be non-null here.
										if (!(mLoopSubTask.ParentTask.Recurring != null && mLoopSubTask.ParentTask.Recurring.Bool && this != mLoopSubTask.ParentTask))
										{
											if (mLoopSubTask.Rollup.Bool || mView.GLayout.AllwaysRollup)
											{
												// The rollup bit is masked off, so the subtask is
												// matched against the remaining show flags and the
												// unchanged hide flags.
												long mShowFor = mLoop.Style_ShowForTasks & ~67108864L;
												long mHideFor = mLoop.Style_HideForTasks;
												// The override comes from the subtask's own
												// formatting for this view, not from the summary's.
												Format mSubTaskStyle = (Format)mLoopSubTask.Styles[mView.Name];
												if (CheckStyleGantt(mLoopSubTask,
													mShowFor,
													mHideFor))
												{
													if (SetDrawStartFinish(mLoopSubTask, 
															out double mStart, out double mFinish,
															mLoop.Style_From, mLoop.Style_To,
															mSize.Width,
															mShowDeadline))
													{
														if (mLoop.Bar_Type != 2 || mView.GLayout.ShowSplit)
														{
															// Unlike the task's own bar, rollup snapping does
															// not check the bottom tier units, and any milestone
															// qualifies, summary or not.
															if (mView.GLayout.RoundBars)
															{
																if (mStart == mFinish || mLoopSubTask.Milestone.Bool)
																{
																	// A point bar that starts at the default start time
																	// snaps down to the unit containing its start;
																	// otherwise it snaps up to the unit after its
																	// finish. With mUnitSize 20, a start of 45 becomes
																	// 40.
																	if (mLoopSubTask.Start.Date.Hour == mFile.DateTimeSettings.DefaultStartTimeAsDate.Hour &&
																		mLoopSubTask.Start.Date.Minute == mFile.DateTimeSettings.DefaultStartTimeAsDate.Minute)
																	{
																		mStart = (int)(((int)(mStart / mUnitSize)) * mUnitSize);
																		mFinish = mStart;
																	}
																	else
																	{
																		mFinish = (int)((((int)(mFinish / mUnitSize)) + 
																					 ((int)(mFinish / mUnitSize) == (mFinish / mUnitSize) ? 
																					  0 : 
																					  1)) * mUnitSize);
																		mStart = mFinish;
																	}
																																
																}
																else
																{
																	// Ordinary rollup bars round the finish up and the
																	// start down, each only when its time matches the
																	// file default.
																	if (mLoopSubTask.Finish.Date.Hour == mFile.DateTimeSettings.DefaultEndTimeAsDate.Hour &&
																		mLoopSubTask.Finish.Date.Minute == mFile.DateTimeSettings.DefaultEndTimeAsDate.Minute)
																		mFinish = (((int)(mFinish / mUnitSize)) + 
																				   ((int)(mFinish / mUnitSize) == (mFinish / mUnitSize) ? 
																					0 : 
																					1)) * mUnitSize;
																	
																	if (mLoopSubTask.Start.Date.Hour == mFile.DateTimeSettings.DefaultStartTimeAsDate.Hour &&
																		mLoopSubTask.Start.Date.Minute == mFile.DateTimeSettings.DefaultStartTimeAsDate.Minute)
																		mStart = (int)(mStart / mUnitSize) * mUnitSize;
																}
															}
					
															//Draw Bar										
															BarStyleGanttChartEx mBarStyle = null;

															if (mSubTaskStyle != null && mSubTaskStyle.HasBarStyles)
															{
																foreach (BarStyleGanttChartEx mBarStyleLoop in mSubTaskStyle.BarStyles)
																{
																	if (mBarStyleLoop != null && mBarStyleLoop.Bar_Type == mLoop.Bar_Type)
																	{
																		mBarStyle = mBarStyleLoop;
																		break;
																	}
																}
															}
			
															{
																TextStyle mLeft = mTextStyles[8];
																TextStyle mTop = mTextStyles[10];
																TextStyle mRight = mTextStyles[9];
																TextStyle mBottom = mTextStyles[11];
																TextStyle mInside = mTextStyles[12];
																if (mBarStyle != null)
																{
																	if (is3D)
																	{
																		// Rollup bars pass the subtask's raw, unrounded
																		// split positions.
																		DrawShape.ScreenGantt.BarS3D(g,
																			mBarStyle.Start_Shape,
																			mBarStyle.Start_Type,
																			mBarStyle.Start_Color,
																			mBarStyle.Middle_Shape,
																			mBarStyle.Middle_Pattern,
																			mBarStyle.Middle_Color,
																			mBarStyle.End_Shape,
																			mBarStyle.End_Type,
																			mBarStyle.End_Color,
																			(int)mStart, (int)mFinish, 
																			mOffset, (int)mSize.Height,
																			mLoopSubTask.Metrics.Splits, (mShowFor & 268435456L) == 268435456L,
																			mSize.Width,
																			mView.GLayout.ShowSplit,
																			mBarStyle.Color_RGB);
																	}
																	else
																	{
																		DrawShape.ScreenGantt.BarS(g,
																			mBarStyle.Start_Shape,
																			mBarStyle.Start_Type,
																			mBarStyle.Start_Color,
																			mBarStyle.Middle_Shape,
																			mBarStyle.Middle_Pattern,
																			mBarStyle.Middle_Color,
																			mBarStyle.End_Shape,
																			mBarStyle.End_Type,
																			mBarStyle.End_Color,
																			(int)mStart, (int)mFinish, 
																			mOffset, (int)mSize.Height,
																			mLoopSubTask.Metrics.Splits, (mShowFor & 268435456L) == 268435456L,
																			mSize.Width,
																			mView.GLayout.ShowSplit);
																	}
																	// Labels are read from the subtask's fields.
																	// SetDrawProps and the label widths belong to the
																	// summary task, and they are updated once per rollup
																	// bar drawn.
																	String mLeftText = mLoopSubTask.GetTaskFieldText(mBarStyle.Bar_Left, mDatePattern, mFile.Lang);
																	String mInsideText = mLoopSubTask.GetTaskFieldText(mBarStyle.Bar_Inside, mDatePattern, mFile.Lang);
																	String mRightText = mLoopSubTask.GetTaskFieldText(mBarStyle.Bar_Right, mDatePattern, mFile.Lang);
																	String mTopText = mLoopSubTask.GetTaskFieldText(mBarStyle.Bar_Top, mDatePattern, mFile.Lang);
																	String mBottomText = mLoopSubTask.GetTaskFieldText(mBarStyle.Bar_Bottom, mDatePattern, mFile.Lang);
																	bool mNonePattern = mBarStyle.Middle_Shape == 0 && mBarStyle.End_Shape == 0;
																	SetDrawProps((int)mStart, (int)mFinish, mOffset, (int)mSize.Height, mNonePattern);
																	if (mLeft != null && mInside != null && mRight != null && mTop != null && mBottom != null)
																	{
																		if (mDrawText)
																		{
																			DrawShape.ScreenGantt.Text(mView, g, mLeftText, mLeft.CellFont, mLeft.CellColor,
																				mInsideText, mInside.CellFont, mInside.CellColor,
																				mRightText, mRight.CellFont, mRight.CellColor,
																				mTopText, mTop.CellFont, mTop.CellColor,
																				mBottomText, mBottom.CellFont, mBottom.CellColor,
																				(int)mStart, (int)mFinish,
																				mOffset, (int)mSize.Height, out int mLeftTextLength, out int mRightTextLength, isPrinting);
																			if (LeftBarTextLength < mLeftTextLength)
																				LeftBarTextLength = mLeftTextLength;
																			if (RightBarTextLength < mRightTextLength)
																				RightBarTextLength = mRightTextLength;
																		}
																	}
																}
																else
																{
																	if (is3D)
																	{
																		DrawShape.ScreenGantt.BarS3D(g,
																			mLoop.Start_Shape,
																			mLoop.Start_Type,
																			mLoop.Start_Color,
																			mLoop.Middle_Shape,
																			mLoop.Middle_Pattern,
																			mLoop.Middle_Color,
																			mLoop.End_Shape,
																			mLoop.End_Type,
																			mLoop.End_Color,
																			(int)mStart, (int)mFinish, 
																			mOffset, (int)mSize.Height,
																			mLoopSubTask.Metrics.Splits, (mShowFor & 268435456L) == 268435456L,
																			mSize.Width,
																			mView.GLayout.ShowSplit,
																			mLoop.Color_RGB);
																	}
																	else
																	{
																		DrawShape.ScreenGantt.BarS(g,
																			mLoop.Start_Shape,
																			mLoop.Start_Type,
																			mLoop.Start_Color,
																			mLoop.Middle_Shape,
																			mLoop.Middle_Pattern,
																			mLoop.Middle_Color,
																			mLoop.End_Shape,
																			mLoop.End_Type,
																			mLoop.End_Color,
																			(int)mStart, (int)mFinish, 
																			mOffset, (int)mSize.Height,
																			mLoopSubTask.Metrics.Splits, (mShowFor & 268435456L) == 268435456L,
																			mSize.Width,
																			mView.GLayout.ShowSplit,
																			mLoop.Color_RGB);
																	}
																	String mLeftText = mLoopSubTask.GetTaskFieldText(mLoop.Bar_Left, mDatePattern, mFile.Lang);
																	String mInsideText = mLoopSubTask.GetTaskFieldText(mLoop.Bar_Inside, mDatePattern, mFile.Lang);
																	String mRightText = mLoopSubTask.GetTaskFieldText(mLoop.Bar_Right, mDatePattern, mFile.Lang);
																	String mTopText = mLoopSubTask.GetTaskFieldText(mLoop.Bar_Top, mDatePattern, mFile.Lang);
																	String mBottomText = mLoopSubTask.GetTaskFieldText(mLoop.Bar_Bottom, mDatePattern, mFile.Lang);
																	bool mNonePattern = mLoop.Middle_Shape == 0 && mLoop.End_Shape == 0;
																	SetDrawProps((int)mStart, (int)mFinish, mOffset, (int)mSize.Height, mNonePattern);
																	if (mLeft != null && mInside != null && mRight != null && mTop != null && mBottom != null)
																	{
																		if (mDrawText)
																		{
																			DrawShape.ScreenGantt.Text(mView, g, mLeftText, mLeft.CellFont, mLeft.CellColor,
																				mInsideText, mInside.CellFont, mInside.CellColor,
																				mRightText, mRight.CellFont, mRight.CellColor,
																				mTopText, mTop.CellFont, mTop.CellColor,
																				mBottomText, mBottom.CellFont, mBottom.CellColor,
																				(int)mStart, (int)mFinish,
																				mOffset, (int)mSize.Height, out int mLeftTextLength, out int mRightTextLength, isPrinting);
																			if (LeftBarTextLength < mLeftTextLength)
																				LeftBarTextLength = mLeftTextLength;
																			if (RightBarTextLength < mRightTextLength)
																				RightBarTextLength = mRightTextLength;
																		}
																	}
																}			
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
			else if (mView.ScreenType == ScreenTypes.TIMELINE)
			{
				// On a timeline, a task that has per-view bar styles is not drawn at all.
				if (mTaskStyle != null && mTaskStyle.HasBarStyles)
				{
					return;
				}

				TextStyleEx mTextStyleEx = null;

				// Only the first entry that the enumeration of TextStyles yields is used.
				if (Styles != null && Styles[mView.Name] != null && ((Format)Styles[mView.Name]).HasTextStyles)
				{					
					foreach (DictionaryEntry mValue in ((Format)Styles[mView.Name]).TextStyles)
					{
						mTextStyleEx = mValue.Value as TextStyleEx;
						break;
					}
				}

				// Defaults used when there is no text style. The unchecked cast keeps the 32-bit
				// pattern of a constant above int.MaxValue.
				int sleepColor = -2102281, gapColor = unchecked((int)4278190080);

				if (mTextStyleEx != null)
				{
					Color mTextColor = Color.FromArgb(mTextStyleEx.backColor);
					// Each channel is darkened by 20 and clamped at 0. For example, R 200, G 10, B
					// 30 becomes 180, 0, 10. The three-argument FromArgb gives an opaque color.
					// sleepColor comes from the back color and gapColor from the text color.
					sleepColor = Color.FromArgb(mTextColor.R < 20 ? 0 : mTextColor.R - 20, mTextColor.G < 20 ? 0 : mTextColor.G - 20, mTextColor.B < 20 ? 0 : mTextColor.B - 20).ToArgb();
					mTextColor = Color.FromArgb(mTextStyleEx.color);
					gapColor = Color.FromArgb(mTextColor.R < 20 ? 0 : mTextColor.R - 20, mTextColor.G < 20 ? 0 : mTextColor.G - 20, mTextColor.B < 20 ? 0 : mTextColor.B - 20).ToArgb();
				}

				BarStyleTimeline mLoop = new BarStyleTimeline(sleepColor, gapColor, mTextStyleEx);

				// The timeline overload uses the task's own start and finish dates and the view,
				// not style fields.
				this.SetDrawStartFinish(out double mStart,
										out double mFinish,
										Start.Date, Finish.Date,
										mSize.Width, 
										mView);

				// Geometry is stored before the milestone adjustment, so for a milestone
				// DrawFinish keeps the unadjusted finish.
				DrawStart = (int)mStart;
				DrawFinish = (int)mFinish;
				DrawOffset = mOffset;
				DrawHeight = (int)mSize.Height;

				{
					// Both labels start with two spaces.
					String mLeftText = "  " + Name;
					// ddd and ToShortDateString follow the current culture, giving a short day
					// name and a short date for each end.
					String mRightText = "  " + Start.Date.ToString("ddd") + " " + Start.Date.ToShortDateString() + " - " + Finish.Date.ToString("ddd") + " " + Finish.Date.ToShortDateString();
					// A milestone collapses to its start, shows a single date and, when printing,
					// returns without drawing.
					if ((bool)Milestone)
					{
						mFinish = mStart;
						mRightText = Start.Date.ToString("ddd") + " " + Start.Date.ToShortDateString();
						if (isPrinting)
							return;
					}

					DrawShape.ScreenTimeline.Bar(g, mLoop,
						(int)mStart, (int)mFinish,
						mOffset, (int)mSize.Height, mSize.Width, 
						mLeftText, mRightText, mRow == 0, mRow == 0, true, true, (bool)Milestone);
				}
			}
		}
		#endregion
		/// <summary>
		/// Sets m_Standard from the row-0 Gantt styles that match this task, using a fixed 100 by
		/// 100 size and deadlines on. m_Standard is not reset first. With two matching styles, A
		/// with Standard 3 and B with Standard 5, and m_Standard 0 on entry, A sets it to 3 and B
		/// then resets it to 0. A single match with Standard 3 leaves 3. If nothing matches, the
		/// old value stays.
		/// </summary>
		public void SetStandard(MPPFile mFile, ViewData mView)
		{
			SizeF mSize = new SizeF(100, 100);
			int mRow = 0;
			if (mView == null || IsNull || 
				mView.ScreenType != ScreenTypes.GANTT_CHART || 
				mView.BarStyles == null) return;

			ArrayList mStyles = mView.BarStyles;
			TextStyle [] mTextStyles = mView.TextStyles;
			Format mTaskStyle = (Format)Styles[mView.Name];

			// Reset here the same way as in DrawBar, although this method draws no text.
			LeftBarTextLength = RightBarTextLength = -1;
			
			foreach (BarStyleGanttChart mLoop in mStyles)
			{
				if (mLoop.Style_Row == mRow) 
				{				
					if (CheckStyleGantt(this, 
						mLoop.Style_ShowForTasks,
						mLoop.Style_HideForTasks))
					{						
						if ((mView.GLayout.AllwaysRollup && mView.GLayout.HideRollup && Summary.Bool) && Collapsed) continue;
						// Only the boolean result matters here; the computed positions are not
						// used further.
						if (SetDrawStartFinish(this, 
										out double mStart, out double mFinish,
										mLoop.Style_From, mLoop.Style_To,
										mSize.Width,
										true))
						{
							if (mLoop.Bar_Type == 2 && !mView.GLayout.ShowSplit) continue;
							//Draw Bar										
							BarStyleGanttChartEx mBarStyle = null;

							if (mTaskStyle != null && mTaskStyle.HasBarStyles)
							{
								foreach (BarStyleGanttChartEx mBarStyleLoop in mTaskStyle.BarStyles)
								{
									if (mBarStyleLoop != null && mBarStyleLoop.Bar_Type == mLoop.Bar_Type)
									{
										mBarStyle = mBarStyleLoop;
										break;
									}
								}
							}
							
							{
								TextStyle mLeft = mTextStyles[8];
								TextStyle mTop = mTextStyles[10];
								TextStyle mRight = mTextStyles[9];
								TextStyle mBottom = mTextStyles[11];
								TextStyle mInside = mTextStyles[12];
								// A per-task override for the style's bar type forces 0 and ends
								// the scan.
								if (mBarStyle != null)
								{
									m_Standard = 0;
									break;
								}
								else if (mLoop.Standard > 0 && m_Standard == 0)
									m_Standard = mLoop.Standard;
								else
								{
									m_Standard = 0;
									break;
								}
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Fills LinkColor, LinkRow and the Metrics shape tables for the named view, and only for
		/// Gantt views. The first matching style that lacks bit 268435456 and has a drawable span
		/// decides the color: the middle color if it has a middle shape, else the end color, else
		/// the start color, else black. mView is a view name here, not a ViewData.
		/// </summary>
		public void SetLinksColor(MPPFile mFile, String mView)
		{
			if (IsNull) return;

			ArrayList mStyles = mFile.Views[mView].BarStyles;
			TextStyle [] mTextStyles = mFile.Views[mView].TextStyles;
			Format mTaskStyle = (Format)Styles[mView];
			ScreenTypes mViewType = mFile.Views[mView].ScreenType;
			
			switch (mViewType)
			{
				case ScreenTypes.GANTT_CHART:
					foreach (BarStyleGanttChart mLoop in mStyles)
					{			
						if (CheckStyleGantt(this, 
							mLoop.Style_ShowForTasks,
							mLoop.Style_HideForTasks))
						{						
							BarStyleGanttChartEx mBarStyle = null;

							if (mTaskStyle != null && mTaskStyle.HasBarStyles)
							{
								foreach (BarStyleGanttChartEx mBarStyleLoop in mTaskStyle.BarStyles)
								{
									// This throw sits outside the try below, so a null override
									// entry propagates to the caller, whereas DrawBar skips null
									// entries.
									if (mBarStyleLoop == null)
										throw new Exception("mLoop is null");
									if (mBarStyleLoop.Bar_Type == mLoop.Bar_Type)
									{
										mBarStyle = mBarStyleLoop;
										break;
									}
								}
							}
								
							// Any exception raised inside this block is discarded and the loop
							// moves on to the next style.
							try
							{
								if (!LinkColor.Contains(mView))
								{
									if ((mLoop.Style_ShowForTasks & 268435456L) != 268435456L)
									{
										// A width of 1 is passed because only the span test
										// matters here.
										if (!SetDrawStartFinish(this, 
											out double mStart, out double mFinish,
											mLoop.Style_From, mLoop.Style_To,
											1,
											true)) continue;

										if (mBarStyle != null)
										{
											// Each shape table stores 1 when the shape is set and
											// 0 otherwise, keyed by view name.
											Metrics.ShapeStart.Add(mView, mBarStyle.Start_Shape > 0 ? 1 : 0);
											Metrics.ShapeMiddle.Add(mView, mBarStyle.Middle_Shape > 0 ? 1 : 0);
											Metrics.ShapeFinish.Add(mView, mBarStyle.End_Shape > 0 ? 1 : 0);
											if ((int)Metrics.ShapeMiddle[mView] > 0)
												LinkColor.Add(mView, DrawShape.ScreenGantt.GetColor(mBarStyle.Middle_Color));
											else if ((int)Metrics.ShapeFinish[mView] > 0)
												LinkColor.Add(mView, DrawShape.ScreenGantt.GetColor(mBarStyle.End_Color));
											else if ((int)Metrics.ShapeStart[mView] > 0)
												LinkColor.Add(mView, DrawShape.ScreenGantt.GetColor(mBarStyle.Start_Color));
											else
												LinkColor.Add(mView, Color.Black);
										}
										else
										{
											Metrics.ShapeStart.Add(mView, mLoop.Start_Shape > 0 ? 1 : 0);
											Metrics.ShapeMiddle.Add(mView, mLoop.Middle_Shape > 0 ? 1 : 0);
											Metrics.ShapeFinish.Add(mView, mLoop.End_Shape > 0 ? 1 : 0);
											if ((int)Metrics.ShapeMiddle[mView] > 0)
												LinkColor.Add(mView, DrawShape.ScreenGantt.GetColor(mLoop.Middle_Color));
											else if ((int)Metrics.ShapeFinish[mView] > 0)
												LinkColor.Add(mView, DrawShape.ScreenGantt.GetColor(mLoop.End_Color));
											else if ((int)Metrics.ShapeStart[mView] > 0)
												LinkColor.Add(mView, DrawShape.ScreenGantt.GetColor(mLoop.Start_Color));
											else
												LinkColor.Add(mView, Color.Black);
										}
									}

									// Once a color is recorded for the view, the current style's
									// row is stored and the scan stops. If a color was already
									// present on entry, the first matching style supplies the row.
									if (LinkColor.Contains(mView))
									{
										LinkRow.Add(mView, mLoop.Style_Row);
										break;
									}
								}
							}
							catch (Exception ex)
							{
							}
						}
					}
					break;
				case ScreenTypes.TIMELINE:
					break;
			}
		}
		#region XML
		/// <summary>
		/// Produces text such as "[ID: 5; UniqueID: 12; Name: Design".
		/// </summary>
		public override String ToString()
		{
			StringBuilder mResult = new StringBuilder();
			mResult.Append("[ID: ");
			mResult.Append(ID);
			mResult.Append("; UniqueID: ");
			mResult.Append(UniqueID);
			mResult.Append("; Name: ");
			mResult.Append(Name);
			return mResult.ToString();
		}
		#region Saving WBS
		/// <summary>
		/// With no parent, the WBS is one more than the file's ChildTaskCount followed by ".0", so
		/// a file with 2 children gives "3.0". With a parent, the last ".0" in the parent's WBS is
		/// cut off and one more than the parent's ChildTaskCount is appended. A parent "3.0" with 1
		/// child gives "3.2". The result depends on whether this task is already counted.
		/// </summary>
		internal void generateWBS(Task parent)
		{
			string wbs;
			if (parent == null)
				wbs = (Convert.ToString(this.ParentFile.ChildTaskCount + 1)) + ".0";
			else
			{
				wbs = parent.WBS;
				int index = wbs.LastIndexOf(".0");
				if (index != -1)
					wbs = wbs.Substring(0, index);
				wbs = wbs + "." + (parent.ChildTaskCount + 1);
			}
			this.WBS = wbs;
		}
		#endregion
		/// <summary>
		/// Appends-style numbering. Without a parent, the number is the count of non-null tasks at
		/// the same outline level that come before this task (matched by UniqueID) in AllTasks,
		/// plus one. Level-1 tasks A, a null task, B, then this task give "3". If the task is not
		/// found, every non-null task at that level is counted. Level 0 or below gives the level
		/// itself.
		/// </summary>
		internal void generateOutlineNumber(MPPFile file, Task parent)
		{

			string outlineNumber = null;

			if (parent == null)
			{
				outlineNumber = OutlineLevel.ToString();

				if (OutlineLevel > 0)
				{
					int counter = 0;
					for (int i = 0; i < file.AllTasks.Count; i++)
					{
						Task mTask = (Task)file.AllTasks[i];
						if (mTask.OutlineLevel == OutlineLevel)
						{
							if (mTask.UniqueID == UniqueID)
								break;
							else if (!mTask.IsNull)
								counter++;
						}
					}
					counter++;
					outlineNumber = counter.ToString();
				}
			}
			else
			{
				// Counts every non-null child plus one, so the number is the position this task
				// would take if appended. A parent "2.1" with 3 non-null children gives "2.1.4".
				int taskCounter = 0;

				for (int i = 0; i < parent.ChildTasks.Count; i++)
				{
					if (!((Task)parent.ChildTasks[i]).IsNull) taskCounter++;
				}
				taskCounter++;

				// Children of the parent numbered "0" get a plain top-level number.
				if (parent.OutlineNumber == "0")
				{
					outlineNumber = taskCounter.ToString();
				}
				else
				{
					outlineNumber = parent.OutlineNumber + "." + taskCounter.ToString();
				}
			}

			this.OutlineNumber = outlineNumber;
			// An existing WBS is kept; the outline number is copied in only when WBS is null or
			// empty.
			if (WBS == null || WBS == string.Empty)
			{
				WBS = outlineNumber;
			}
		}
		/// <summary>
		/// Same as generateOutlineNumber for root tasks. Under a parent, it uses this task's actual
		/// position in ChildTasks, found by UniqueID, and always overwrites WBS.
		/// </summary>
		public void computeWBS(MPPFile file, Task parent)
		{
			string outlineNumber = null;

			if (parent == null)
			{
				outlineNumber = OutlineLevel.ToString();

				if (OutlineLevel > 0)
				{
					int counter = 0;
					for (int i = 0; i < file.AllTasks.Count; i++)
					{
						Task mTask = (Task)file.AllTasks[i];
						if (mTask.OutlineLevel == OutlineLevel)
						{
							if (mTask.UniqueID == UniqueID)
								break;
							else if (!mTask.IsNull)
								counter++;
						}
					}
					counter++;
					outlineNumber = counter.ToString();
				}
			}
			else
			{
				int taskCounter = 0;

				for (int i = 0; i < parent.ChildTasks.Count; i++)
				{
					Task mTask = (Task)parent.ChildTasks[i];

					if (!mTask.IsNull)
						if (mTask.UniqueID == UniqueID)
						{
							// i counts null children too, so children X, a null task, then this
							// task give 3. A task not found leaves 0, yielding for example "2.0".
							taskCounter = i + 1;
							break;
						}
				}

				if (parent.OutlineNumber == "0")
				{
					outlineNumber = taskCounter.ToString();
				}
				else
				{
					outlineNumber = parent.OutlineNumber + "." + taskCounter.ToString();
				}
			}

			this.OutlineNumber = outlineNumber;
			WBS = outlineNumber;
		}

		#endregion

		/// <summary>
		/// Reports the runtime type of the field's current value, so a field whose value is null
		/// reports object.
		/// </summary>
		public Type GetTaskFieldType(int fieldid)
		{
			object mObject = MPPFields.GetTaskPropertyValue(fieldid, this);

			Type result = typeof(object);

			if (mObject != null)
				result = mObject.GetType();

			return result;
		}
	}
}

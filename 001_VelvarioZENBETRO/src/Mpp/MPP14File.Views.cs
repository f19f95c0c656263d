/*
 * Reads the view definitions stored in a project's "CV_iew" storage and fills in the file's views
 * with their sorting, filters, bar and text styles, timescales, gridlines, layouts, drawings and
 * per-task or per-resource formatting. A first pass over the fixed-size records creates one
 * ViewData per usable record and registers it with file.addView. A second pass over the
 * variable-size records finds each view again by id through file.GetViewByID and decodes its keyed
 * property blocks. Text records for headers, footers and legends are matched to views in the order
 * their property records appeared. A third pass attaches Gantt drawings to the views that
 * announced a drawing count.
 */
using System;
using System.Collections;
using Velvario.ZENBETRO.poifs.filesystem;
using System.Xml;
using System.Drawing;

namespace Velvario.ZENBETRO.Mpp
{
	internal partial class MPP14File
	{
		/// <summary>
		/// Parses views in three ordered passes over the same storage. Later passes look views up
		/// by id and by queue position, so the first pass must finish before they run. Tasks,
		/// resources, assignments, fonts and the project header must already be loaded into file,
		/// because this method only looks them up and writes styles onto them.
		/// </summary>
		private void process_214_CView(MPPFile file, Velvario.ZENBETRO.poifs.filesystem.DirectoryEntry projectDir)
		{
			// Selects the view index group on the file's protection object before any record is
			// decoded; the Decode and Decrypt calls below read with whatever group is current at
			// that point.
			file.Pass.SetIndexGroup(MPPPassProtection.GROUP_VIEW);

			DirectoryEntry viewDir = (DirectoryEntry)projectDir.getEntry("CV_iew");
			// FixedMeta holds one metadata record per view, read with 10 as its second argument.
			// FixedData pairs each data record with it, so index loop addresses the same view in
			// both.
			FixedMeta fixedMeta5 = new FixedMeta(new DocumentInputStream(((DocumentEntry)viewDir.getEntry("FixedMeta"))), 10);
			FixedData fixedData5 = new FixedData(fixedMeta5, new DocumentInputStream(((DocumentEntry)viewDir.getEntry("FixedData"))), file);

			fixedData5.Decode(file);

			int itemCount = fixedData5.ItemCount;
			for (int loop = 0; loop < itemCount; loop++)
			{
				bool add = true;
				byte[] data = fixedData5.getByteArrayValue(loop);
				byte[] metaData = fixedMeta5.getByteArrayValue(loop);

				// Records shorter than 0x70 bytes are skipped whole, because the screen type byte
				// is read at 0x70 further down; no view is made for them.
				if (data.Length >= 0x70)
				{
					// Each record is decrypted in place before any field is read; reading first
					// would return the stored bytes rather than the view fields.
					MPPUtility.Decrypt(file, data, true);

					ViewData view = new ViewData();
					view.Layout = (ViewData.LayoutType)MPPUtility.getByte(data, ASSIGNMENT_ACTUAL_COST);
					view.ID = MPPUtility.getInt(data, 0);
					// The name is the Unicode string starting at byte 4, after the 4-byte id at
					// byte 0, with RemoveAmp applied. A view whose resulting name is empty is
					// never added.
					view.Name = MPPUtility.RemoveAmp(MPPUtility.getUnicodeString(data, 4));

					if (view.Name != string.Empty)
					{
						// Bit 0x08 of metadata byte 8 gives ShowInMenu, so a byte of 0x0C sets it
						// and 0x04 leaves it false.
						view.ShowInMenu = ((MPPUtility.getByte(metaData, 8) & 0x08) != 0);

						// Only single views carry their own screen type. The switch sorts them
						// into task views and resource views, and any screen type not listed sets
						// add to false so the view is dropped. Every other layout is stored as
						// COMBINATION_VIEW and always added, leaving ItemsType at its default.
						if (view.Layout == ViewData.LayoutType.SingleView)
						{
							view.ScreenType = (ScreenTypes)MPPUtility.getByte(data, 0x70);

							switch (view.ScreenType)
							{
								case ScreenTypes.GANTT_CHART:
								case ScreenTypes.NETWORK_DIAGRAM:
								case ScreenTypes.TASK_FORM:
								case ScreenTypes.TASK_SHEET:
								case ScreenTypes.TASK_DETAILS_FORM:
								case ScreenTypes.TASK_NAME_FORM:
								case ScreenTypes.CALENDAR:
								case ScreenTypes.TASK_USAGE:
								case ScreenTypes.TIMELINE:
									{
										view.ItemsType = ClassType.TASK;
										break;
									}
								case ScreenTypes.RESOURCE_FORM:
								case ScreenTypes.RESOURCE_SHEET:
								case ScreenTypes.RESOURCE_GRAPH:
								case ScreenTypes.TEAM_PLANNER:
								case ScreenTypes.RESOURCE_NAME_FORM:
								case ScreenTypes.RESOURCE_USAGE:
									{
										view.ItemsType = ClassType.RESOURCE;
										break;
									}
								default:
									{
										add = false;
										break;
									}
							}
						}
						else
						{
							view.ScreenType = ScreenTypes.COMBINATION_VIEW;
						}

						if (add)
						{
							file.addView(view);
						}
					}
				}
			}

			// Second pass: the view group is selected again and FixedData is re-read with
			// fixedMeta5. VarMeta and Var2Data then expose the variable-length view records that
			// the loop below walks through m_map.
			file.Pass.SetIndexGroup(MPPPassProtection.GROUP_VIEW);
			viewDir = (DirectoryEntry)projectDir.getEntry("CV_iew");

			FixedData fixedData7 = new FixedData(fixedMeta5, new DocumentInputStream(((DocumentEntry)viewDir.getEntry("FixedData"))), file);
			fixedData7.Decode(file);

			VarMeta varMeta7 = new VarMeta(new DocumentInputStream(((DocumentEntry)viewDir.getEntry("VarMeta"))), ASSIGNMENT_START);
			Var2Data var2Data7 = new Var2Data(varMeta7, new DocumentInputStream(((DocumentEntry)viewDir.getEntry("Var2Data"))), file);

			// The Var2Data stream is opened a second time and decrypted as a whole through
			// file.Pass, so that project-wide outline flags can be read from a raw byte. This copy
			// is used only for those flags.
			DocumentInputStream inputStream = new DocumentInputStream(((DocumentEntry)viewDir.getEntry("Var2Data")));
			var inputStreamDecrypt = file.Pass.Decrypt(inputStream, 0x03);

			var myByte = new Byte[inputStreamDecrypt.Length];

			inputStreamDecrypt.Read(myByte, 0, myByte.Length);

			const int BOOL_IGNORE_SHOW_SUMMARY_TASK = 0x01;
			const int BOOL_OUTLINE_INDENT = 0x02;
			const int BOOL_SHOW_OUTLINE_NUMBERS = 0x04;
			const int BOOL_SHOW_OUTLINE_SYMBOL = 0x08;

			// The flags are read only when more than 64 bytes were decrypted. Each setting is one
			// bit of the byte at ASSIGNMENT_WORK: a byte of 0x06 turns on IndentName and
			// ShowOutlineNumber and leaves ShowOutlineSymbol and ShowSummaryTasks off.
			if (myByte.Length > 64)
			{
				file.ProjectHeader.IndentName = ((myByte[ASSIGNMENT_WORK] & BOOL_OUTLINE_INDENT) == BOOL_OUTLINE_INDENT);
				file.ProjectHeader.ShowOutlineNumber = ((myByte[ASSIGNMENT_WORK] & BOOL_SHOW_OUTLINE_NUMBERS) == BOOL_SHOW_OUTLINE_NUMBERS);
				file.ProjectHeader.ShowOutlineSymbol = ((myByte[ASSIGNMENT_WORK] & BOOL_SHOW_OUTLINE_SYMBOL) == BOOL_SHOW_OUTLINE_SYMBOL);
				file.ProjectHeader.ShowSummaryTasks = ((myByte[ASSIGNMENT_WORK] & BOOL_IGNORE_SHOW_SUMMARY_TASK) == BOOL_IGNORE_SHOW_SUMMARY_TASK);
			}

			// State shared across records: lastViews is a queue of views in the order their
			// property records were seen, and the text records consume it. ganttViews and
			// drawingSizes are parallel lists used by the drawing pass at the end. lastType marks
			// what the current record turned out to be.
			ViewData lastView = null;

			ArrayList ganttViews = new ArrayList();

			ArrayList drawingSizes = new ArrayList();

			int type = 0;

			int lastType = 0;

			ArrayList lastViews = new ArrayList();

			for (int loop = 0; loop < var2Data7.m_map.Count; loop++)
			{
				byte[] data = (byte[])var2Data7.m_map.GetByIndex(loop);
				// lastType is cleared for each record, so a value of 2 below always comes from the
				// current record.
				lastType = 0;

				if (data.Length > 24)
				{
					// Byte 24 is the record type. 0x17 marks a view property record and 0xBC a
					// record of header, footer and legend text. Any other record is scanned for a
					// fixed 8-byte value, and a match also marks it as a text record.
					type = MPPUtility.getByte(data, 24);

					if (type == 0x17)
					{
						// The view id is the short at byte 29. It must match an id stored by the
						// first pass, otherwise GetViewByID returns null and the record is
						// ignored; records shorter than 100 bytes are ignored as well.
						int luid = MPPUtility.getShort(data, 29);

						ViewData viewData = file.GetViewByID(luid);

						if (data.Length >= 100 && viewData != null)
						{
							// From here luid holds the view's screen type as an int and drives the
							// screen-specific switches below. For a combination view it is
							// COMBINATION_VIEW, so those switches take their default branch or
							// none.
							luid = (int)viewData.ScreenType;
							lastView = viewData;
							// The view is queued so that a later text record can be matched to it;
							// views leave the queue first in, first out.
							lastViews.Add(viewData);

							lastType = 1;

							// The rest of the record is a chain of blocks. Each block has a header
							// of ASSIGNMENT_START bytes holding a 4-byte size and a 4-byte key,
							// followed by the data. The blocks are collected into a SortedList
							// keyed by that key, so the sections below can look each one up by its
							// fixed key.
							SortedList list = new SortedList();
							int offset = ASSIGNMENT_FINISH;

							while (offset < (data.Length - ASSIGNMENT_START))
							{
								int uid = MPPUtility.getInt(data, offset);
								int lui7 = MPPUtility.getInt(data, offset + 4);

								// Sizes are rounded up to even, so a block declared as 7 bytes
								// takes 8 bytes and the next header starts after the pad byte.
								if (uid % 2 == 1)
								{
									uid++;
								}

								offset += ASSIGNMENT_START;

								// The walk stops at the first negative size or at the first block
								// that would run past the record end; blocks already collected are
								// still used.
								if ((offset + uid) > data.Length || uid < 0)
								{
									break;
								}

								byte[] blockData = new byte[uid];
								System.Array.Copy(data, offset, blockData, 0, uid);
								offset += uid;

								// When a key repeats within one record, the first block is kept
								// and later ones are skipped.
								if (!list.Contains(lui7))
								{
									list.Add(lui7, blockData);
								}
							}

							byte[] block3;

							// Sort and split block: byte 0x1A equal to 1 keeps the outline
							// structure, and a non-zero byte 7 turns on highlight filtering. The
							// three sort criteria are field ids at bytes 8, 14 and
							// ASSIGNMENT_RESUME_DATE, passed through SwitchScheduled, each with an
							// ascending byte of 1. They are read only when the block is longer
							// than 24 bytes, and the split value needs more than 35 bytes.
							if (list.Contains(0x22400007))
							{
								byte[] block2 = (byte[])list[0x22400007];
								viewData.Sort.KeepOutlineStructure = MPPUtility.getByte(block2, 0x1A) == 1 ? true : false;

								viewData.HighlightFilter = Convert.ToBoolean(block2[7]);

								if (block2.Length > 24)
								{
									viewData.Sort_Criteria_1 = SwitchScheduled(MPPUtility.getShort(block2, 8));
									viewData.Sort_Criteria_1_Ascending = (MPPUtility.getByte(block2, ASSIGNMENT_START) == 1);
									viewData.Sort_Criteria_2 = SwitchScheduled(MPPUtility.getShort(block2, 14));
									viewData.Sort_Criteria_2_Ascending = (MPPUtility.getByte(block2, 18) == 1);
									viewData.Sort_Criteria_3 = SwitchScheduled(MPPUtility.getShort(block2, ASSIGNMENT_RESUME_DATE));
									viewData.Sort_Criteria_3_Ascending = (MPPUtility.getByte(block2, 24) == 1);
								}

								if (block2.Length > 35)
								{
									viewData.Split = MPPUtility.getShort(block2, 35);
								}

								// For files flagged IsFrom2013, byte 30 of the Gantt Chart view
								// overrides the ShowOutlineNumber flag read from the raw stream
								// above, because this assignment runs later.
								if (mFile.IsFrom2013 && viewData.Name == "Gantt Chart")
								{
									file.ProjectHeader.ShowOutlineNumber = ((block2[30] & BOOL_SHOW_OUTLINE_NUMBERS) == BOOL_SHOW_OUTLINE_NUMBERS);
								}
							}

							// Legend block: bit 0 of byte 23 being clear selects centimeters. The
							// width int at ASSIGNMENT_FINISH is divided by 1000 for centimeters
							// and by 2540 otherwise, so a stored 5080 gives 5.08 for centimeters
							// and 2.0 in the other case.
							if (list.Contains(0x22400009))
							{
								block3 = (byte[])list[0x22400009];
								bool boolUseCentimeters = ((MPPUtility.getByte(block3, 23) & 0x01) == 0 ? true : false);

								double multiplier = (boolUseCentimeters == true ? 1000.0 : 2540.0);

								double db1 = MPPUtility.getInt(block3, ASSIGNMENT_FINISH) / multiplier;

								viewData.LegendWidth = db1;

								viewData.LegendType = (LegendType)(MPPUtility.getByte(block3, 24) & 0x03);
								viewData.LegendBarLabelsColor = DrawShape.ScreenGantt.GetColor(MPPUtility.getByte(block3, 0x02CE));
								// Byte 716 is an index into file.MPPFonts and byte 719 holds style
								// bits: 0x01 bold, 0x02 italic and 0x04 underline, so 0x05 gives
								// bold underline. When the index is not in MPPFonts,
								// LegendBarLabelsFont is left unset.
								int shi1 = MPPUtility.getByte(block3, 716);
								int shi2 = MPPUtility.getByte(block3, 719);
								FontStyle style = FontStyle.Regular;

								if ((shi2 & 0x01) != 0)
								{
									style |= FontStyle.Bold;
								}

								if ((shi2 & 0x02) != 0)
								{
									style |= FontStyle.Italic;
								}

								if ((shi2 & 0x04) != 0)
								{
									style |= FontStyle.Underline;
								}

								if (file.MPPFonts.ContainsKey(shi1))
								{
									string stringValue4 = ((MPPFont)file.MPPFonts[shi1]).FontName;
									float float4 = ((MPPFont)file.MPPFonts[shi1]).FontSize;

									viewData.LegendBarLabelsFont = new Font(stringValue4, float4, style, GraphicsUnit.Point);
								}
							}

							// Block 0x2240000A gives a table name for single views; for any other
							// layout the same string names the top view of the combination.
							if (list.Contains(0x2240000A))
							{
								block3 = (byte[])list[0x2240000A];
								string stringValue3 = MPPUtility.RemoveAmp(MPPUtility.getUnicodeString(block3));

								if (viewData.Layout == ViewData.LayoutType.SingleView)
								{
									viewData.TableName = stringValue3;
								}
								else
								{
									viewData.ViewTop = stringValue3;
								}
							}

							// AutoFilter block: the short at byte 8 counts the column filters,
							// which start at ASSIGNMENT_FINISH. Each filter is read as a field id,
							// then a size 4 bytes later, then a body copied into filterData. The
							// loop stops at the first filter whose size is below 8 or reaches past
							// the block. A new AutoFilter replaces any earlier one for this view.
							if (list.Contains(0x22400015))
							{
								ColumnAutoFilter columnFilter = null;
								AutoFilterValue filterValue = null;
								AutoFilterListItem listItem = null;
								AutoFilter.ColumnTypes columnType = AutoFilter.ColumnTypes.NONE;

								block3 = (byte[])list[0x22400015];
								viewData.AutoFilter = new AutoFilter(mFile);

								int filterCount = MPPUtility.getShort(block3, 8);
								int filterOffset = ASSIGNMENT_FINISH;

								for (int loopEx = 0; loopEx < filterCount; loopEx++)
								{
									int fieldId = MPPUtility.getShort(block3, filterOffset);

									// For task views the field id passes through SwitchScheduled
									// before use, the same way as sort criteria and cell text
									// styles.
									if (viewData.ItemsType == ClassType.TASK)
									{
										fieldId = SwitchScheduled(fieldId);
									}

									filterOffset += 4;
									int filterSize = MPPUtility.getShort(block3, filterOffset);

									if (filterSize < 8 || filterOffset + filterSize > block3.Length)
									{
										break;
									}

									byte[] filterData = new byte[filterSize];
									int filterMode = 2;

									// The body copied into filterData is filterSize - 8 bytes,
									// taken 8 bytes after the size field. After the += below,
									// filterOffset sits filterSize bytes past where the field id
									// was read: a filter whose id is at 100 with size 40 is
									// followed by the next filter id at 140.
									System.Array.Copy(block3, filterOffset + 8, filterData, 0, filterSize - 8);
									filterOffset += filterSize - 4;

									// filterData holds a table of entryCount entries of entrySize
									// bytes each, starting at entryStart, followed by a text area.
									// Text offsets stored in entries count from the end of that
									// table, at entryStart + entryCount * entrySize.
									int entryCount = MPPUtility.getShort(filterData, 14);
									int entryStart = ASSIGNMENT_RESUME_DATE;
									int entrySize = ASSIGNMENT_BASELINE_START;

									for (int entry = 0; entry < entryCount; entry++)
									{
										int entryOffset = entryStart + entry * entrySize;
										int code = MPPUtility.getShort(filterData, entryOffset);
										columnType = AutoFilter.ColumnTypes.NONE;

										if (code >= 1000)
										{
											columnType = AutoFilter.ColumnTypes.TEST;
										}

										if (code == 7)
										{
											int kind = MPPUtility.getShort(filterData, entryOffset + 4);

											if (kind == 3)
											{
												columnType = AutoFilter.ColumnTypes.FIELD_NAME;
											}

											if (kind == 4)
											{
												columnType = AutoFilter.ColumnTypes.VALUES;
											}
										}

										if (code >= 25 && code <= 28)
										{
											columnType = AutoFilter.ColumnTypes.AND_OR;
										}

										if (code >= 0 && code <= 1)
										{
											columnType = AutoFilter.ColumnTypes.VALUES;
										}

										switch (columnType)
										{
											// An and/or connector starts a new list item whose
											// AndOr is the code itself; with filterMode 2 that
											// item is a generic Custom tag. filterValue is not
											// reset here, so a test that follows can still
											// complete it.
											case AutoFilter.ColumnTypes.AND_OR:
												{
													if (filterMode == 2)
													{
														listItem = new AutoFilterListItemGenericTag(mFile, AutoFilterListItemGenericTag.GenericInformationTypes.Custom);
													}
													else
													{
														listItem = new AutoFilterListItemValueTag();
													}

													listItem.AndOr = (AutoFilter.AndOrEnum)code;
													continue;
												}
											case AutoFilter.ColumnTypes.TEST:
												{
													// A test code opens a new AutoFilterValue inside a
													// new list item when there is no value yet, when the
													// value already has a non-zero filter type, or when
													// the current item's AndOr is 0. Otherwise the
													// existing value, still at type 0, is reused. In
													// both cases the code becomes its FilterType.
													if (filterValue == null || filterValue.FilterType != 0 || listItem.AndOr == 0)
													{
														filterValue = new AutoFilterValue();

														if (filterMode == 2)
														{
															listItem = new AutoFilterListItemGenericTag(mFile, AutoFilterListItemGenericTag.GenericInformationTypes.Custom);
														}
														else
														{
															listItem = new AutoFilterListItemValueTag();
														}

														listItem.Add(filterValue);
													}

													filterValue.FilterType = (AutoFilter.FilterType.FilterTypesEnum)code;
													continue;
												}
											case AutoFilter.ColumnTypes.VALUES:
												{
													break;
												}
											// Field-name entries and unclassified codes are
											// skipped without touching the current filter value.
											default:
												{
													continue;
												}
										}

										// Only value entries reach this point. The entry code
										// itself is cast to ValueType and decides how the operand
										// is read.
										filterValue.ValueType = (AutoFilterValue.ValueEnum)code;
										object value = null;

										switch (filterValue.ValueType)
										{
											case AutoFilterValue.ValueEnum.READ:
												{
													// READ values are Unicode strings in the text area,
													// at the offset stored at entry +30, with their data
													// type at +8. With three entries and a text offset
													// of 4, the string starts at entryStart + 3 *
													// entrySize + 4.
													int textOffset = MPPUtility.getShort(filterData, entryOffset + 30);
													value = MPPUtility.getUnicodeString(filterData, entryStart + entryCount * entrySize + textOffset);
													filterValue.DataType = (AutoFilterValue.DataTypes)MPPUtility.getShort(filterData, entryOffset + 8);
													break;
												}
											case AutoFilterValue.ValueEnum.FIELD:
												{
													// FIELD operands compare against another field. They
													// are stored as that field's id, taken from entry
													// +8, with no value conversion.
													filterValue.Add(new AutoFilterItemValue(null, MPPUtility.getShort(filterData, entryOffset + 8), fieldId, viewData.ItemsType));
													break;
												}
											case AutoFilterValue.ValueEnum.VALUE:
												{
													// For VALUE operands the data type at entry +8
													// decides how the payload at entry +14 is read. An
													// EQUALS_ARRAY test reads nothing here, because its
													// values follow the filter body in block3.
													if (filterValue.FilterType != AutoFilter.FilterType.FilterTypesEnum.EQUALS_ARRAY)
													{
														filterValue.DataType = (AutoFilterValue.DataTypes)MPPUtility.getShort(filterData, entryOffset + 8);

														switch (filterValue.DataType)
														{
															case AutoFilterValue.DataTypes.BOOL:
																value = MPPUtility.getByte(filterData, entryOffset + 14);
																break;
															case AutoFilterValue.DataTypes.COST:
																value = MPPUtility.getDouble(filterData, entryOffset + 14);
																break;
															case AutoFilterValue.DataTypes.TIME:
															case AutoFilterValue.DataTypes.DATE:
																value = MPPUtility.getDate2(filterData, entryOffset + 14);
																break;
															case AutoFilterValue.DataTypes.WORK:
																// Work values are floored to whole numbers, so 480.7
																// becomes 480.
																value = Math.Floor(MPPUtility.getDouble(filterData, entryOffset + 14));
																break;
															case AutoFilterValue.DataTypes.DURATION:
																value = MPPUtility.getInt(filterData, entryOffset + 14);
																break;
															case AutoFilterValue.DataTypes.ENUMERATION:
															case AutoFilterValue.DataTypes.SHORT:
																value = MPPUtility.getShort(filterData, entryOffset + 14);
																break;
															case AutoFilterValue.DataTypes.PERCENT:
																int percent = MPPUtility.getShort(filterData, entryOffset + 14);
																// A percent is kept as its decimal string, so 50
																// becomes "50".
																value = percent.ToString();
																break;
															case AutoFilterValue.DataTypes.STRING:
																int stringOffset = MPPUtility.getShort(filterData, entryOffset + 26);
																// A string offset of 65535 means there is no text.
																// An empty string is stored instead of a read from
																// the text area.
																if (stringOffset != 65535)
																{
																	value = MPPUtility.getUnicodeString(filterData, entryStart + entryCount * entrySize + stringOffset);
																}
																else
																{
																	value = "";
																}
																break;
															default:
																value = MPPUtility.getShort(filterData, entryOffset + 14);
																break;
														}
													}

													break;
												}
										}

										// Each decoded operand is converted by
										// MPPCreateField.CreateField for its field and item type
										// before it is added. FIELD operands were added already
										// and leave value null, so they are not added twice.
										if (value != null)
										{
											value = MPPCreateField.CreateField(mFile, viewData.ItemsType, fieldId, value);
											filterValue.Add(new AutoFilterItemValue(null, value, fieldId, viewData.ItemsType));
										}
									}

									switch (filterMode)
									{
										case 2:
											{
												// Equals-array values follow the filter body in
												// block3 at filterOffset: a short count, then items
												// each led by a type short. Type 2 and unknown types
												// read a short and take 10 bytes, and type 19 reads
												// a long cut to int and takes 10 bytes. Type 8 skips
												// a 10-byte header and reads a Unicode string of
												// (length + 1) * 2 bytes, so "abc" takes 8.
												// filterOffset ends past the array.
												if (filterValue.FilterType == AutoFilter.FilterType.FilterTypesEnum.EQUALS_ARRAY)
												{
													int arrayCount = MPPUtility.getShort(block3, filterOffset);
													filterOffset += 2;
													ArrayList arrayValues = new ArrayList();

													for (int arrayItem = 0; arrayItem < arrayCount; arrayItem++)
													{
														int arrayType = MPPUtility.getShort(block3, filterOffset);
														object arrayValue = null;

														switch (arrayType)
														{
															case 2:
																arrayValue = MPPUtility.getShort(block3, filterOffset + 2);
																filterOffset += 10;
																break;
															case 19:
																int longValue = (int)MPPUtility.getLong(block3, filterOffset + 2);
																arrayValue = longValue;
																filterOffset += 10;
																break;
															case 8:
																filterOffset += 10;
																arrayValue = MPPUtility.getUnicodeString(block3, filterOffset);
																filterOffset += (((string)arrayValue).Length + 1) * 2;
																break;
															default:
																arrayValue = MPPUtility.getShort(block3, filterOffset + 2);
																filterOffset += 10;
																break;
														}

														if (arrayValue != null)
														{
															// Array items are converted with CreateField14, not
															// with CreateField as single operands are, and are
															// then stored together as one AutoFilterItemValue
															// list.
															arrayValue = MPPCreateField.CreateField14(mFile, viewData.ItemsType, fieldId, arrayValue);
															arrayValues.Add(arrayValue);
														}
													}

													filterValue.Add(new AutoFilterItemValue(null, arrayValues, fieldId, viewData.ItemsType));
												}

												// The column filter is built from the current list
												// item and registered in AutoFilter under its
												// FieldType.
												columnFilter = new ColumnAutoFilter(mFile, listItem, fieldId, viewData.ItemsType, viewData.ScreenType);
												viewData.AutoFilter.AddColumn(columnFilter.FieldType, columnFilter);
												break;
											}
										case 255:
											{
												columnFilter = new ColumnAutoFilter(mFile, listItem, fieldId, viewData.ItemsType, viewData.ScreenType);
												break;
											}
										default:
											{
												columnFilter = new ColumnAutoFilter(mFile, null, fieldId, viewData.ItemsType, viewData.ScreenType);
												columnFilter.SelectedItem = AutoFilterListItemValueTag.AutoFilterListSpecific(mFile, filterMode, fieldId, viewData.ItemsType);
												break;
											}
									}
								}
							}

							// Progress line block: each setting is a single byte at a fixed
							// offset, and flags count as set only when equal to 1. The begin-at
							// project date comes from mFile.ProjectHeader.StartDate rather than
							// from the block. The when setting is FIRST only when its byte is 1,
							// and LAST otherwise.
							if (list.Contains(0x22400017))
							{
								block3 = (byte[])list[0x22400017];

								viewData.ProgressLines = new ProgressLines(mFile);
								viewData.ProgressLines.ProgressLinesAlwaysDisplayCurrent.Status = MPPUtility.getByte(block3, 0) == 1;
								viewData.ProgressLines.ProgressLinesAlwaysDisplayCurrent.Value = (ProgressLinesAlwaysDisplayCurrent.ValueEnum)MPPUtility.getByte(block3, 2);
								viewData.ProgressLines.ProgressLinesRecurringInterval.Status = MPPUtility.getByte(block3, 4) == 1;
								viewData.ProgressLines.ProgressLinesRecurringInterval.Value = (ProgressLinesRecurringIntervals.RecurringValueEnum)MPPUtility.getByte(block3, 6);
								viewData.ProgressLines.ProgressLinesRecurringInterval.IntervalDaily.Every = (ProgressLinesRecurringIntervals.EveryEnum)MPPUtility.getByte(block3, 8);
								viewData.ProgressLines.ProgressLinesRecurringInterval.IntervalDaily.Day = (ProgressLinesRecurringIntervals.RecurringDaily.RecurringDailyEnum)MPPUtility.getByte(block3, 10);
								viewData.ProgressLines.ProgressLinesRecurringInterval.IntervalWeekly.Every = (ProgressLinesRecurringIntervals.EveryEnum)MPPUtility.getByte(block3, ASSIGNMENT_START);
								viewData.ProgressLines.ProgressLinesRecurringInterval.IntervalWeekly.Sun = MPPUtility.getByte(block3, 14) == 1;
								viewData.ProgressLines.ProgressLinesRecurringInterval.IntervalWeekly.Mon = MPPUtility.getByte(block3, ASSIGNMENT_FINISH) == 1;
								viewData.ProgressLines.ProgressLinesRecurringInterval.IntervalWeekly.Tue = MPPUtility.getByte(block3, 18) == 1;
								viewData.ProgressLines.ProgressLinesRecurringInterval.IntervalWeekly.Wed = MPPUtility.getByte(block3, ASSIGNMENT_RESUME_DATE) == 1;
								viewData.ProgressLines.ProgressLinesRecurringInterval.IntervalWeekly.Thu = MPPUtility.getByte(block3, 22) == 1;
								viewData.ProgressLines.ProgressLinesRecurringInterval.IntervalWeekly.Fri = MPPUtility.getByte(block3, 24) == 1;
								viewData.ProgressLines.ProgressLinesRecurringInterval.IntervalWeekly.Sat = MPPUtility.getByte(block3, 26) == 1;
								viewData.ProgressLines.ProgressLinesRecurringInterval.IntervalMonthly.Value = (ProgressLinesRecurringIntervals.RecurringMonthly.ValueEnum)MPPUtility.getByte(block3, DURATION_CONFIRMED_MASK);
								viewData.ProgressLines.ProgressLinesRecurringInterval.IntervalMonthly.DayEvery = (ProgressLinesRecurringIntervals.EveryEnum)MPPUtility.getByte(block3, 28);
								viewData.ProgressLines.ProgressLinesRecurringInterval.IntervalMonthly.Every = (ProgressLinesRecurringIntervals.EveryEnum)MPPUtility.getByte(block3, 30);
								viewData.ProgressLines.ProgressLinesRecurringInterval.IntervalMonthly.DayValue = MPPUtility.getByte(block3, 34);
								viewData.ProgressLines.ProgressLinesRecurringInterval.IntervalMonthly.Type = (ProgressLinesRecurringIntervals.RecurringMonthly.TypeEnum)MPPUtility.getByte(block3, ASSIGNMENT_BASELINE_START);

								if (MPPUtility.getByte(block3, ASSIGNMENT_BASELINE_FINISH) == 1)
								{
									viewData.ProgressLines.ProgressLinesRecurringInterval.IntervalMonthly.When = ProgressLinesRecurringIntervals.RecurringMonthly.WhenEnum.FIRST;
								}
								else
								{
									viewData.ProgressLines.ProgressLinesRecurringInterval.IntervalMonthly.When = ProgressLinesRecurringIntervals.RecurringMonthly.WhenEnum.LAST;
								}

								viewData.ProgressLines.ProgressLinesRecurringInterval.BeginAt.Begin = (ProgressLinesRecurringIntervals.RecurringBeginAt.ValueEnum)MPPUtility.getByte(block3, 44);
								viewData.ProgressLines.ProgressLinesRecurringInterval.BeginAt.DateProjectStart = mFile.ProjectHeader.StartDate;
								viewData.ProgressLines.ProgressLinesRecurringInterval.BeginAt.DateCustom = MPPUtility.getDate(block3, 46);
								viewData.ProgressLines.ProgressLinesDateList.Status = MPPUtility.getByte(block3, 48) == 1;
								viewData.ProgressLines.ProgressLinesRelationTo.Value = (ProgressLinesRelationTo.ValueEnum)MPPUtility.getByte(block3, 52);

								// The byte at ASSIGNMENT_DATA_PAST_KEY counts the listed dates,
								// which are read from byte 144 onward in 2-byte steps. The list is
								// created only when at least one date exists, so with a count of 0
								// List stays as it was.
								for (int dateIndex = 0; dateIndex < MPPUtility.getByte(block3, ASSIGNMENT_DATA_PAST_KEY); dateIndex++)
								{
									if (viewData.ProgressLines.ProgressLinesDateList.List == null)
									{
										viewData.ProgressLines.ProgressLinesDateList.List = new ArrayList();
									}

									viewData.ProgressLines.ProgressLinesDateList.List.Add(MPPUtility.getDate(block3, 144 + dateIndex * 2));
								}

								viewData.ProgressLines.ProgressLinesType.Type = (ProgressLinesType.TypeEnum)MPPUtility.getByte(block3, ASSIGNMENT_UNITS);
								viewData.ProgressLines.ProgressLinesLineStyle.LineColorCurrent = MPPUtility.getInt(block3, 92);
								viewData.ProgressLines.ProgressLinesLineStyle.LineTypeCurrent = (ProgressLinesLineStyle.LineDashStyleEnum)MPPUtility.getByte(block3, 104);
								viewData.ProgressLines.ProgressLinesLineStyle.LinePointColorCurrent = MPPUtility.getInt(block3, 105);
								viewData.ProgressLines.ProgressLinesLineStyle.LinePointShapeCurrent = MPPUtility.getByte(block3, 117);

								// Point shapes are brought into range in two steps: a value above
								// 22 becomes 0, then any value still above ASSIGNMENT_RESUME_DATE
								// becomes 11. Bar row positions further down use the same two-step
								// clamp.
								if (viewData.ProgressLines.ProgressLinesLineStyle.LinePointShapeCurrent > 22)
								{
									viewData.ProgressLines.ProgressLinesLineStyle.LinePointShapeCurrent = 0;
								}

								if (viewData.ProgressLines.ProgressLinesLineStyle.LinePointShapeCurrent > ASSIGNMENT_RESUME_DATE)
								{
									viewData.ProgressLines.ProgressLinesLineStyle.LinePointShapeCurrent = 11;
								}

								viewData.ProgressLines.ProgressLinesLineStyle.LineColorAllOther = MPPUtility.getInt(block3, 118);
								viewData.ProgressLines.ProgressLinesLineStyle.LineTypeAllOther = (ProgressLinesLineStyle.LineDashStyleEnum)MPPUtility.getByte(block3, 130);
								viewData.ProgressLines.ProgressLinesLineStyle.LinePointColorAllOther = MPPUtility.getInt(block3, 99);
								viewData.ProgressLines.ProgressLinesLineStyle.LinePointShapeAllOther = MPPUtility.getByte(block3, 143);

								if (viewData.ProgressLines.ProgressLinesLineStyle.LinePointShapeAllOther > 22)
								{
									viewData.ProgressLines.ProgressLinesLineStyle.LinePointShapeAllOther = 0;
								}

								if (viewData.ProgressLines.ProgressLinesLineStyle.LinePointShapeAllOther > ASSIGNMENT_RESUME_DATE)
								{
									viewData.ProgressLines.ProgressLinesLineStyle.LinePointShapeAllOther = 11;
								}

								viewData.ProgressLines.ProgressLinesDateDisplay.Show = MPPUtility.getByte(block3, 56) == 1;
								viewData.ProgressLines.ProgressLinesDateDisplay.Value = MPPUtility.getByte(block3, 58);

								// The label font starts as Arial 8 regular. The try block swaps in
								// the font at index byte 60 of MPPFonts and applies the style bits
								// of byte 63: 0x01 bold, 0x02 italic, 0x04 underline and 0x08
								// strikeout. If the lookup or a read throws, values set before the
								// failing step stay and the label font is still built.
								string labelFontName = "Arial";
								float labelFontSize = 8f;
								FontStyle labelStyle = FontStyle.Regular;

								try
								{
									int labelFont = MPPUtility.getByte(block3, 60);
									labelFontName = ((MPPFont)file.MPPFonts[labelFont]).FontName;
									labelFontSize = ((MPPFont)file.MPPFonts[labelFont]).FontSize;
									int labelFlags = MPPUtility.getByte(block3, 63);

									if ((labelFlags & 0x01) != 0)
									{
										labelStyle |= FontStyle.Bold;
									}

									if ((labelFlags & 0x02) != 0)
									{
										labelStyle |= FontStyle.Italic;
									}

									if ((labelFlags & 0x04) != 0)
									{
										labelStyle |= FontStyle.Underline;
									}

									if ((labelFlags & 0x08) != 0)
									{
										labelStyle |= FontStyle.Strikeout;
									}
								}
								catch
								{
								}

								viewData.ProgressLines.ProgressLinesDateDisplay.Label = new Font(labelFontName, labelFontSize, labelStyle, GraphicsUnit.Point);
								viewData.ProgressLines.ProgressLinesLineStyle.ColorRGB = true;
							}

							if (list.Contains(0x22400018))
							{
								// Group block 0x22400018 is a single Unicode string, stored as the
								// view's group name after RemoveAmp.
								viewData.GroupName = MPPUtility.RemoveAmp(MPPUtility.getUnicodeString((byte[])list[0x22400018]));
							}

							// Like 0x2240000A, block 0x2240000B names a filter for single views
							// and the bottom view of a combination otherwise.
							if (list.Contains(0x2240000B))
							{
								block3 = (byte[])list[0x2240000B];
								string stringValue1 = MPPUtility.RemoveAmp(MPPUtility.getUnicodeString(block3));

								if (viewData.Layout == ViewData.LayoutType.SingleView)
								{
									viewData.FilterName = stringValue1;
								}
								else
								{
									viewData.ViewBottom = stringValue1;
								}
							}

							// Column text styles: the screen type sets how many styles there are
							// (dats1) and where they start (dats2, 26 in each listed case), with a
							// record stride of DURATION_CONFIRMED_MASK bytes. Style i is read at
							// 26 + i * stride, and a Gantt chart yields 19 styles. Screen types
							// not listed, including combination views, get an empty TextStyles
							// array.
							if (list.Contains(0x22400008))
							{
								block3 = (byte[])list[0x22400008];

								int dats;
								int dats1;
								int dats2;

								switch ((ScreenTypes)luid)
								{
									case ScreenTypes.CALENDAR:
										{
											dats = DURATION_CONFIRMED_MASK; dats1 = 18; dats2 = 26;
											break;
										}
									case ScreenTypes.GANTT_CHART:
										{
											dats = DURATION_CONFIRMED_MASK; dats1 = 19; dats2 = 26;
											break;
										}
									case ScreenTypes.RESOURCE_SHEET:
										{
											dats = DURATION_CONFIRMED_MASK; dats1 = 5; dats2 = 26;
											break;
										}
									case ScreenTypes.RESOURCE_USAGE:
										{
											dats = DURATION_CONFIRMED_MASK; dats1 = 10; dats2 = 26;
											break;
										}
									case ScreenTypes.TASK_SHEET:
										{
											dats = DURATION_CONFIRMED_MASK; dats1 = 11; dats2 = 26;
											break;
										}
									case ScreenTypes.TASK_USAGE:
										{
											dats = DURATION_CONFIRMED_MASK; dats1 = 15; dats2 = 26;
											break;
										}
									case ScreenTypes.TEAM_PLANNER:
										{
											dats = DURATION_CONFIRMED_MASK; dats1 = 10; dats2 = 26;
											break;
										}
									default:
										{
											dats = 0; dats1 = 0; dats2 = 0;
											break;
										}
								}

								viewData.TextStyles = new TextStyle[dats1];

								for (int loopEx = 0; loopEx < dats1; loopEx++)
								{
									TextStyle ts = new TextStyle();

									// Within a style record, byte 0 is a font index, and byte 3
									// holds the bold, italic, underline and strikeout bits 0x01 to
									// 0x08. The ints at +4, +ASSIGNMENT_FINISH and +28 are the
									// text color, back color and back pattern. A font index
									// missing from MPPFonts leaves the font name and size as a new
									// TextStyle has them.
									int fontIndex = MPPUtility.getByte(block3, dats * loopEx + dats2);
									int dat2 = MPPUtility.getByte(block3, dats * loopEx + dats2 + 3);
									int dat7 = MPPUtility.getInt(block3, dats * loopEx + dats2 + 4);
									int dat18 = MPPUtility.getInt(block3, dats * loopEx + dats2 + ASSIGNMENT_FINISH);
									int dat22 = MPPUtility.getInt(block3, dats * loopEx + dats2 + 28);
									bool boolb1 = ((dat2 & 0x01) != 0);
									bool boolb2 = ((dat2 & 0x02) != 0);
									bool boolb4 = ((dat2 & 0x04) != 0);
									bool boolb8 = ((dat2 & 0x08) != 0);

									ts.Bold = boolb1;
									ts.Italic = boolb2;
									ts.Underline = boolb4;
									ts.Strike = boolb8;
									ts.color = dat7;
									ts.backColor = dat18;
									ts.backPattern = dat22;
									ts.colorRGB = true;

									if (file.MPPFonts.ContainsKey(fontIndex))
									{
										ts.FontName = ((MPPFont)file.MPPFonts[fontIndex]).FontName;
										ts.FontSize = ((MPPFont)file.MPPFonts[fontIndex]).FontSize;
									}

									viewData.TextStyles[loopEx] = ts;
								}
							}

							// Bar style definitions come from the same block, and only Gantt
							// charts and team planners have them.
							if (list.Contains(0x22400008))
							{
								block3 = (byte[])list[0x22400008];

								switch ((ScreenTypes)luid)
								{
									case ScreenTypes.GANTT_CHART:
										{
											// Gantt bar styles: the byte at 2243 counts them, and
											// 195-byte records start ASSIGNMENT_START bytes after
											// that byte. Nothing is read unless the block holds
											// every record, so a short block leaves BarStyles
											// unchanged.
											int dat2 = 195;
											int dat1 = 2243;
											int dats = MPPUtility.getByte(block3, dat1);

											dat1 = dat1 + ASSIGNMENT_START;

											if (block3.Length >= (dat1 + (dats * dat2)))
											{
												viewData.BarStyles = new ArrayList();

												int loopEx = 0;

												while (loopEx < dats)
												{
													int barOffset = (dat2 * loopEx) + dat1;

													int Style_Type = MPPUtility.getByte(block3, barOffset);
													int Bar_Type = MPPUtility.getByte(block3, barOffset + 1);
													int Bar_Data = MPPUtility.getInt(block3, barOffset + 2);
													// A row position byte packs two numbers: the
													// remainder by 25 is the position and the quotient
													// is the offset, so 53 gives position 3 and offset
													// 2. Positions then get the same two-step clamp as
													// the progress line point shapes.
													int Row_Pos = MPPUtility.getByte(block3, barOffset + 15) % 25;
													int Row_Pos_Offset = MPPUtility.getByte(block3, barOffset + 15) / 25;
													int Front_Color = MPPUtility.getInt(block3, barOffset + ASSIGNMENT_FINISH);

													if (Row_Pos > 22)
													{
														Row_Pos = 0;
													}

													if (Row_Pos > ASSIGNMENT_RESUME_DATE)
													{
														Row_Pos = 11;
													}

													int Start_Row_Pos = MPPUtility.getByte(block3, barOffset + 28) % 25;
													int Start_Row_Pos_Offset = MPPUtility.getByte(block3, barOffset + 28) / 25;
													int Start_Color = MPPUtility.getInt(block3, barOffset + 29);

													if (Start_Row_Pos > 22)
													{
														Start_Row_Pos = 0;
													}

													if (Start_Row_Pos > ASSIGNMENT_RESUME_DATE)
													{
														Start_Row_Pos = 11;
													}

													int Filter_ID = MPPUtility.getShort(block3, barOffset + 41);
													int Start_Filter_ID = MPPUtility.getShort(block3, barOffset + 45);
													long ui64a = MPPUtility.getLong(block3, barOffset + ASSIGNMENT_DATA_REMAINING_KEY);
													long boolLongMask = MPPUtility.getLong(block3, barOffset + 57);
													int nLoc = MPPUtility.getByte(block3, barOffset + 65);
													int Extended_StyleFace = MPPUtility.getShort(block3, barOffset + 67);
													int Background_Fill_BarType = MPPUtility.getShort(block3, barOffset + ASSIGNMENT_RTF_NOTES_KEY);
													int TextTopID = MPPUtility.getShort(block3, barOffset + 75);
													int TextBottomID = MPPUtility.getShort(block3, barOffset + 79);
													int ExtendedID = MPPUtility.getShort(block3, barOffset + 83);

													// A text id of 65535 means no text. Any other id
													// marks bar row nLoc as having text below or above
													// it. BarRows grows to cover the highest nLoc seen,
													// so nLoc 2 makes at least 3 rows.
													if (TextBottomID != 65535)
													{
														viewData.TextBottom[nLoc] = 1;
													}

													if (TextTopID != 65535)
													{
														viewData.TextTop[nLoc] = 1;
													}

													int Extended_ColorType = MPPUtility.getShort(block3, barOffset + 89);
													string Name = MPPUtility.getUnicodeString(block3, barOffset + 91);

													if (nLoc >= viewData.BarRows)
													{
														viewData.BarRows = nLoc + 1;
													}

													// Filter ids and the background field id go through
													// SwitchScheduled after the raw values are read, as
													// other task field ids do in this method.
													Filter_ID = SwitchScheduled(Filter_ID);
													Start_Filter_ID = SwitchScheduled(Start_Filter_ID);
													Background_Fill_BarType = SwitchScheduled(Background_Fill_BarType);

													viewData.BarStyles.Add(new BarStyleGanttChart(Row_Pos, Row_Pos_Offset, Front_Color, Style_Type, Bar_Type, Bar_Data,
													Start_Row_Pos, Start_Row_Pos_Offset, Start_Color, Extended_StyleFace, Background_Fill_BarType, TextTopID, TextBottomID, ExtendedID, Name, ui64a, boolLongMask, nLoc,
				Filter_ID, Start_Filter_ID, Extended_ColorType, true));

													loopEx++;
												}
											}

											break;
										}
									case ScreenTypes.TEAM_PLANNER:
										{
											// Team planner: nine 124-byte records at 2511 are read
											// only if all of them fit in the block. Each record
											// gives an inner color at +108 and a border color at
											// +120. Six of them are added to BarStyles in the
											// order 3, 7, 6, 4, 5, 2.
											int dat2 = 124;
											int dat1 = 2511;

											int dats = 9;

											if (block3.Length >= (dat1 + (dats * dat2)))
											{
												viewData.BarStyles = new ArrayList();

												BarStyleTeamPlanner[] bars = new BarStyleTeamPlanner[9];

												for (int loopEx = 0; loopEx < dats; loopEx++)
												{
													int tpInnerColor = MPPUtility.getInt(block3, ((dat2 * loopEx) + dat1 + 108));
													int tpBorderBarColor = MPPUtility.getInt(block3, ((dat2 * loopEx) + dat1 + 120));

													bars[loopEx] = new BarStyleTeamPlanner(loopEx, tpInnerColor, tpBorderBarColor);
												}

												viewData.BarStyles.Add(bars[3]);
												viewData.BarStyles.Add(bars[7]);
												viewData.BarStyles.Add(bars[6]);
												viewData.BarStyles.Add(bars[4]);
												viewData.BarStyles.Add(bars[5]);
												viewData.BarStyles.Add(bars[2]);
											}

											// When bit 0 of byte 3513 is clear, every resource in
											// the file is collapsed. The per-resource block
											// 0x2240003A runs later and can override individual
											// resources.
											dat1 = 3513;

											if (block3.Length > dat1)
											{
												bool boolb1 = ((MPPUtility.getByte(block3, dat1) & 0x01) == 0);

												foreach (Resource res in file.AllResources)
												{
													res.Collapsed = boolb1;
												}
											}

											break;
										}
								}
							}

							// Per-task Gantt bar overrides: records of ASSIGNMENT_RTF_NOTES_KEY
							// bytes each start with a task unique id and a bar type at +4. This
							// step relies on the BarStyles built from block 0x22400008 above for
							// the same view, because each bar style with a matching Bar_Type has
							// its row marked for top or bottom text.
							if (list.Contains(0x2240000D))
							{
								block3 = (byte[])list[0x2240000D];

								if ((ScreenTypes)luid == ScreenTypes.GANTT_CHART)
								{
									int dat2 = ASSIGNMENT_RTF_NOTES_KEY;
									int dats = block3.Length / dat2;
									int dat1 = 0;

									while (dat1 < dats)
									{
										int recordOffset = dat2 * dat1;

										int uid = MPPUtility.getShort(block3, recordOffset);
										int Bar_Type = MPPUtility.getShort(block3, recordOffset + 4);
										int Middle_Shape = MPPUtility.getByte(block3, recordOffset + 6);
										int Middle_Pattern = MPPUtility.getByte(block3, recordOffset + 7);
										int Middle_Color = MPPUtility.getInt(block3, recordOffset + 8);

										// Start and end positions unpack as position = byte % 25
										// and offset = byte / 25, with the same clamps as the bar
										// style rows.
										int Start_Row_Pos = MPPUtility.getByte(block3, recordOffset + ASSIGNMENT_RESUME_DATE) % 25;
										int Start_Row_Pos_Offset = MPPUtility.getByte(block3, recordOffset + ASSIGNMENT_RESUME_DATE) / 25;
										int Start_Color = MPPUtility.getInt(block3, recordOffset + 21);

										if (Start_Row_Pos > 22)
										{
											Start_Row_Pos = 0;
										}

										if (Start_Row_Pos > ASSIGNMENT_RESUME_DATE)
										{
											Start_Row_Pos = 11;
										}

										int End_Row_Pos = MPPUtility.getByte(block3, recordOffset + 33) % 25;
										int End_Offset = MPPUtility.getByte(block3, recordOffset + 33) / 25;
										int EndRowColor = MPPUtility.getInt(block3, recordOffset + 34);

										if (End_Row_Pos > 22)
										{
											End_Row_Pos = 0;
										}

										if (End_Row_Pos > ASSIGNMENT_RESUME_DATE)
										{
											End_Row_Pos = 11;
										}

										int Background_Fill_BarType = MPPUtility.getShort(block3, recordOffset + ASSIGNMENT_DATA_REMAINING_KEY);
										int Extended_StyleFace = MPPUtility.getShort(block3, recordOffset + 53);
										int TextTopID = MPPUtility.getShort(block3, recordOffset + 57);
										int TextBottomID = MPPUtility.getShort(block3, recordOffset + 61);
										int Extended_ColorType = MPPUtility.getShort(block3, recordOffset + 65);

										foreach (BarStyleGanttChart bar in viewData.BarStyles)
										{
											if (bar.Bar_Type == Bar_Type)
											{
												if (TextBottomID != 65535)
												{
													viewData.TextBottom[bar.Style_Row] = 1;
												}

												if (TextTopID != 65535)
												{
													viewData.TextTop[bar.Style_Row] = 1;
												}
											}
										}

										// Tasks not found by unique id are skipped. A found task
										// gets a Format under the view name in its Styles, created
										// on first use, and each record appends another
										// BarStyleGanttChartEx to it.
										Task varTask = file.getTaskByUniqueID(uid);
										if (varTask != null)
										{
											Format style;
											if (!varTask.Styles.Contains(viewData.Name))
											{
												varTask.Styles.Add(viewData.Name, new Format());
											}

											style = (Format)varTask.Styles[viewData.Name];
											style.HasBarStyles = true;
											style.BarStyles.Add(new BarStyleGanttChartEx(Start_Row_Pos, Start_Row_Pos_Offset, Start_Color,
											Middle_Shape, Middle_Pattern, Middle_Color,
											End_Row_Pos, End_Offset, EndRowColor,
											Background_Fill_BarType, Extended_StyleFace, TextTopID, TextBottomID, Extended_ColorType, Bar_Type, true));
										}

										dat1++;
									}
								}
							}

							// Team planner per-task colors: records of ASSIGNMENT_START bytes give
							// a row color, a status color and a task unique id at +8. Each found
							// task gets a BarStyleTeamPlannerEx added under the view's name.
							if (list.Contains(0x22400039))
							{
								block3 = (byte[])list[0x22400039];

								if ((ScreenTypes)luid == ScreenTypes.TEAM_PLANNER)
								{
									int dat2 = ASSIGNMENT_START;
									int dats = block3.Length / dat2;
									int dat1 = 0;

									while (dat1 < dats)
									{
										int tpRowColor = MPPUtility.getInt(block3, (dat2 * dat1));
										int tpStatusColor = MPPUtility.getInt(block3, (dat2 * dat1) + 4);
										int uid = MPPUtility.getShort(block3, (dat2 * dat1) + 8);

										Task varTask = file.getTaskByUniqueID(uid);
										if (varTask != null)
										{
											Format style;
											if (!varTask.Styles.Contains(viewData.Name))
											{
												varTask.Styles.Add(viewData.Name, new Format());
											}

											style = (Format)varTask.Styles[viewData.Name];
											style.HasBarStyles = true;
											style.BarStyles.Add(new BarStyleTeamPlannerEx(tpRowColor, tpStatusColor));
										}

										dat1++;
									}
								}
							}

							// Per-cell text formatting comes in 44-byte records, and leftover
							// bytes are ignored, so 100 bytes give 2 records. Each record holds an
							// item id, an assignment flag, a field id, a font index, flag bits and
							// colors.
							if (list.Contains(0x2240000C))
							{
								block3 = (byte[])list[0x2240000C];

								int cellSize = 44;
								int cellCount = block3.Length / cellSize;

								for (int loopEx = 0; loopEx < cellCount; loopEx++)
								{
									int cellOffset = cellSize * loopEx;

									int itemUid = MPPUtility.getShort(block3, cellOffset);
									int assignmentFlag = MPPUtility.getShort(block3, cellOffset + 2);
									int fieldId = MPPUtility.getShort(block3, cellOffset + 4);
									int fontIndex = MPPUtility.getByte(block3, cellOffset + 8);
									int flags = MPPUtility.getByte(block3, cellOffset + 11);
									int color = MPPUtility.getInt(block3, cellOffset + ASSIGNMENT_START);
									int backColor = MPPUtility.getInt(block3, cellOffset + 24);
									int backPattern = MPPUtility.getByte(block3, cellOffset + ASSIGNMENT_BASELINE_START);
									int rows = 0;

									bool boolb1 = ((flags & 0x01) != 0);
									bool boolb2 = ((flags & 0x02) != 0);
									bool boolb4 = ((flags & 0x04) != 0);
									bool boolb8 = ((flags & 0x08) != 0);

									// Flag bit DURATION_CONFIRMED_MASK replaces the back color
									// with a fixed value, and bit 64 forces back pattern 1,
									// overriding what the record stored.
									if ((flags & DURATION_CONFIRMED_MASK) != 0)
									{
										backColor = -16777216;
									}

									if ((flags & 64) != 0)
									{
										backPattern = 1;
									}

									Format format = null;
									Task cellTask = null;
									Resource cellResource = null;
									ResourceAssignment assignment;

									// The screen decides which object gets the style. In resource
									// usage, an assignment row styles the assignment's task and a
									// plain row styles the resource. In task usage, an assignment
									// row styles the assignment's resource and a plain row styles
									// the task. Resource sheets use the resource, and every other
									// screen uses the task. A missing assignment or item leaves
									// format null, so the record is skipped.
									switch ((ScreenTypes)luid)
									{
										case ScreenTypes.RESOURCE_USAGE:
											{
												if (assignmentFlag > 0)
												{
													assignment = (ResourceAssignment)file.AssignmentsByAssignID[itemUid];

													if (assignment != null)
													{
														cellTask = file.getTaskByUniqueID(assignment.TaskUniqueId);
													}
												}
												else
												{
													cellResource = file.getResourceByUniqueID(itemUid);
												}

												break;
											}
										case ScreenTypes.TASK_USAGE:
											{
												if (assignmentFlag > 0)
												{
													assignment = (ResourceAssignment)file.AssignmentsByAssignID[itemUid];

													if (assignment != null)
													{
														cellResource = file.getResourceByUniqueID(assignment.ResourceUniqueID);
													}
												}
												else
												{
													cellTask = file.getTaskByUniqueID(itemUid);
												}

												break;
											}
										case ScreenTypes.RESOURCE_SHEET:
											{
												cellResource = file.getResourceByUniqueID(itemUid);
												break;
											}
										default:
											{
												cellTask = file.getTaskByUniqueID(itemUid);
												break;
											}
									}

									if (cellTask != null)
									{
										if (!cellTask.Styles.Contains(viewData.Name))
										{
											cellTask.Styles.Add(viewData.Name, new Format());
										}

										format = (Format)cellTask.Styles[viewData.Name];

										// Field ids are remapped with SwitchScheduled only when a
										// task was found and the view holds tasks; resource
										// formats keep the raw id.
										if (viewData.ItemsType == ClassType.TASK)
										{
											fieldId = SwitchScheduled(fieldId);
										}
									}
									else if (cellResource != null)
									{
										if (!cellResource.Styles.Contains(viewData.Name))
										{
											cellResource.Styles.Add(viewData.Name, new Format());
										}

										format = (Format)cellResource.Styles[viewData.Name];
									}

									if (format != null)
									{
										TextStyleEx ts;

										// rows is 0 here, so each touched Format gets Rows 0. An
										// existing TextStyleEx for the same field is reused and
										// overwritten, so the last record for a field wins.
										format.Rows = rows;
										format.HasTextStyles = true;

										if (format.TextStyles.ContainsKey(fieldId))
										{
											ts = (TextStyleEx)format.TextStyles[fieldId];
										}
										else
										{
											ts = new TextStyleEx();
											format.TextStyles.Add(fieldId, ts);
										}

										ts.Bold = boolb1;
										ts.Italic = boolb2;
										ts.Underline = boolb4;
										ts.Strike = boolb8;
										ts.color = color;
										ts.backColor = backColor;
										ts.backPattern = backPattern;
										ts.colorRGB = true;

										if (file.MPPFonts.ContainsKey(fontIndex))
										{
											ts.FontName = ((MPPFont)file.MPPFonts[fontIndex]).FontName;
											ts.FontSize = ((MPPFont)file.MPPFonts[fontIndex]).FontSize;
										}
									}
								}
							}

							if (list.Contains(0x2240003A))
							{
								block3 = (byte[])list[0x2240003A];

								// Team planner per-resource collapse: 5-byte records hold a
								// resource unique id and a flag byte, where a clear bit 0 means
								// collapsed. These run after the block-wide setting above, so they
								// win for the resources they name.
								if ((ScreenTypes)luid == ScreenTypes.TEAM_PLANNER)
								{
									int dat2 = 5;
									int dats = block3.Length / dat2;

									for (int loopEx = 0; loopEx < dats; loopEx++)
									{
										int resourceUid = MPPUtility.getInt(block3, dat2 * loopEx);
										bool collapsed = ((MPPUtility.getByte(block3, dat2 * loopEx + 4) & 0x01) != 1);
										Resource resource = file.getResourceByUniqueID(resourceUid);

										if (resource != null)
										{
											resource.Collapsed = collapsed;
										}
									}
								}
							}

							// Timescale display values from block 0x22400008: draw mode (not for
							// timelines), color, pattern, the calendar name at 1422, the zoom size
							// at 1180, and the scale separator from bit 4 of byte 1086. The
							// offsets for draw, color and pattern differ by screen type, and
							// Repair is called once the fields are filled.
							if (list.Contains(0x22400008))
							{
								block3 = (byte[])list[0x22400008];

								switch ((ScreenTypes)luid)
								{
									case ScreenTypes.GANTT_CHART:
										{
											if (viewData.Timescale == null)
											{
												viewData.Timescale = new Timescale();
											}

											Timescale tempTimescale = viewData.Timescale;

											tempTimescale.Draw = MPPUtility.getByte(block3, 2222);
											tempTimescale.Color = MPPUtility.getInt(block3, 2223);
											tempTimescale.Pattern = MPPUtility.getByte(block3, 2235);
											tempTimescale.CalendarName = MPPUtility.getUnicodeString(block3, 1422);

											int zoomTimescale = MPPUtility.getShort(block3, 1180);

											tempTimescale.Size = zoomTimescale;
											tempTimescale.ScaleSeparator = ((MPPUtility.getByte(block3, 1086) & 4) == 4);
											tempTimescale.ColorRGB = true;

											tempTimescale.Repair();

											break;
										}
									case ScreenTypes.TASK_USAGE:
									case ScreenTypes.RESOURCE_USAGE:
										{
											if (viewData.Timescale == null)
											{
												viewData.Timescale = new Timescale();
											}

											Timescale tempTimescale = viewData.Timescale;

											tempTimescale.Draw = MPPUtility.getByte(block3, 2225);

											// In usage views, a draw value of 0 is replaced by 2.
											if (tempTimescale.Draw == 0)
											{
												tempTimescale.Draw = 2;
											}

											tempTimescale.Color = MPPUtility.getInt(block3, 2222);
											tempTimescale.Pattern = MPPUtility.getByte(block3, 2234);
											tempTimescale.CalendarName = MPPUtility.getUnicodeString(block3, 1422);

											int zoomTimescale = MPPUtility.getShort(block3, 1180);

											tempTimescale.Size = zoomTimescale;
											tempTimescale.ScaleSeparator = ((MPPUtility.getByte(block3, 1086) & 4) == 4);
											tempTimescale.ColorRGB = true;

											tempTimescale.Repair();
											break;
										}
									case ScreenTypes.TEAM_PLANNER:
										{
											if (viewData.Timescale == null)
											{
												viewData.Timescale = new Timescale();
											}

											Timescale tempTimescale = viewData.Timescale;

											tempTimescale.Draw = MPPUtility.getByte(block3, 2225);

											tempTimescale.Color = MPPUtility.getInt(block3, 2487);
											tempTimescale.Pattern = MPPUtility.getByte(block3, 2499);
											tempTimescale.CalendarName = MPPUtility.getUnicodeString(block3, 1422);

											int zoomTimescale = MPPUtility.getShort(block3, 1180);

											tempTimescale.Size = zoomTimescale;
											tempTimescale.ScaleSeparator = ((MPPUtility.getByte(block3, 1086) & 4) == 4);
											tempTimescale.ColorRGB = true;

											tempTimescale.Repair();
											break;
										}
									case ScreenTypes.TIMELINE:
										{
											if (viewData.Timescale == null)
											{
												viewData.Timescale = new Timescale();
											}

											Timescale tempTimescale = viewData.Timescale;

											// Timeline views take a fixed color and pattern
											// instead of reading them from the block.
											tempTimescale.Color = 16249583;
											tempTimescale.Pattern = 1;
											tempTimescale.CalendarName = MPPUtility.getUnicodeString(block3, 1422);

											int zoomTimescale = MPPUtility.getShort(block3, 1180);

											tempTimescale.Size = zoomTimescale;
											tempTimescale.ScaleSeparator = ((MPPUtility.getByte(block3, 1086) & 4) == 4);
											tempTimescale.ColorRGB = true;

											tempTimescale.Repair();
											break;
										}
								}
							}

							// Timescale tiers: the middle and bottom tier fields sit at the same
							// offsets for every screen, while the top tier offsets differ. Show
							// counts the visible tiers as 2 minus bit 0 of byte 1168, plus 1 minus
							// bit 0 of the top tier's byte, so with both bits clear Show is 3.
							if (list.Contains(0x22400008))
							{
								switch ((ScreenTypes)luid)
								{
									case ScreenTypes.GANTT_CHART:
										{
											if (viewData.Timescale == null)
											{
												viewData.Timescale = new Timescale();
											}

											Timescale tempTimescale = viewData.Timescale;

											block3 = (byte[])list[0x22400008];

											tempTimescale.MiddleTier.Units = (UnitsTypes)MPPUtility.getByte(block3, 1152);
											tempTimescale.BottomTier.Units = (UnitsTypes)MPPUtility.getByte(block3, 1154);
											tempTimescale.MiddleTier.Count = MPPUtility.getByte(block3, 1156);
											tempTimescale.BottomTier.Count = MPPUtility.getByte(block3, 1158);
											tempTimescale.MiddleTier.Align = MPPUtility.getByte(block3, 1166) & 3;
											tempTimescale.BottomTier.Align = MPPUtility.getByte(block3, 1164) & 3;
											tempTimescale.MiddleTier.TickLines = ((MPPUtility.getByte(block3, 1086) & 1) != 0);
											tempTimescale.BottomTier.TickLines = ((MPPUtility.getByte(block3, 1086) & 2) != 0);
											tempTimescale.MiddleTier.UseFiscalYear = ((MPPUtility.getByte(block3, 1086) & 8) != 0);
											tempTimescale.BottomTier.UseFiscalYear = ((MPPUtility.getByte(block3, 1086) & ASSIGNMENT_FINISH) != 0);
											tempTimescale.MiddleTier.Label = MPPUtility.getByte(block3, 1160);
											tempTimescale.BottomTier.Label = MPPUtility.getByte(block3, 1162);
											tempTimescale.Show = 2 - (MPPUtility.getByte(block3, 1168) & 1);
											tempTimescale.HeightRows = tempTimescale.Show;

											tempTimescale.TopTier.Units = (UnitsTypes)MPPUtility.getByte(block3, 41311);
											tempTimescale.TopTier.Count = MPPUtility.getByte(block3, 41313);
											tempTimescale.TopTier.Align = MPPUtility.getByte(block3, 41317) & 3;
											tempTimescale.TopTier.TickLines = ((MPPUtility.getByte(block3, 41349) & 1) != 0);
											tempTimescale.TopTier.UseFiscalYear = ((MPPUtility.getByte(block3, 41361) & 1) != 0);
											tempTimescale.TopTier.Label = MPPUtility.getByte(block3, 41315);
											tempTimescale.Show += 1 - (MPPUtility.getByte(block3, 41351) & 1);
											// HeightRows is raised to at least Show, and
											// HeightFixed is set when the stored row count is
											// larger. With Show 3, a stored 2 becomes 3 and is not
											// fixed, while a stored 5 stays 5 and is fixed.
											tempTimescale.HeightRows = MPPUtility.getByte(block3, 41255); // Timescale Rows

											if (tempTimescale.HeightRows < tempTimescale.Show)
											{
												tempTimescale.HeightRows = tempTimescale.Show;
											}

											tempTimescale.HeightFixed = (tempTimescale.HeightRows > tempTimescale.Show);
											tempTimescale.Repair();
											break;
										}
									case ScreenTypes.TASK_USAGE:
									case ScreenTypes.RESOURCE_USAGE:
										{
											// In usage views the top tier fields sit 36164 bytes
											// before the Gantt offsets, so the units come from
											// 41311 - 36164 = 5147.
											int TABLE_GOUP_7012_OFFSET = 36164;

											if (viewData.Timescale == null)
											{
												viewData.Timescale = new Timescale();
											}

											Timescale tempTimescale = viewData.Timescale;

											block3 = (byte[])list[0x22400008];

											tempTimescale.MiddleTier.Units = (UnitsTypes)MPPUtility.getByte(block3, 1152);
											tempTimescale.BottomTier.Units = (UnitsTypes)MPPUtility.getByte(block3, 1154);
											tempTimescale.MiddleTier.Count = MPPUtility.getByte(block3, 1156);
											tempTimescale.BottomTier.Count = MPPUtility.getByte(block3, 1158);
											tempTimescale.MiddleTier.Align = MPPUtility.getByte(block3, 1166) & 3;
											tempTimescale.BottomTier.Align = MPPUtility.getByte(block3, 1164) & 3;
											tempTimescale.MiddleTier.TickLines = ((MPPUtility.getByte(block3, 1086) & 1) != 0);
											tempTimescale.BottomTier.TickLines = ((MPPUtility.getByte(block3, 1086) & 2) != 0);
											tempTimescale.MiddleTier.UseFiscalYear = ((MPPUtility.getByte(block3, 1086) & 8) != 0);
											tempTimescale.BottomTier.UseFiscalYear = ((MPPUtility.getByte(block3, 1086) & ASSIGNMENT_FINISH) != 0);
											tempTimescale.MiddleTier.Label = MPPUtility.getByte(block3, 1160);
											tempTimescale.BottomTier.Label = MPPUtility.getByte(block3, 1162);
											tempTimescale.Show = 2 - (MPPUtility.getByte(block3, 1168) & 1);

											tempTimescale.HeightRows = tempTimescale.Show;

											tempTimescale.TopTier.Units = (UnitsTypes)MPPUtility.getByte(block3, 41311 - TABLE_GOUP_7012_OFFSET);
											tempTimescale.TopTier.Count = MPPUtility.getByte(block3, 41313 - TABLE_GOUP_7012_OFFSET);
											tempTimescale.TopTier.Align = MPPUtility.getByte(block3, 41317 - TABLE_GOUP_7012_OFFSET) & 3;
											tempTimescale.TopTier.TickLines = ((MPPUtility.getByte(block3, 41349 - TABLE_GOUP_7012_OFFSET) & 1) != 0);
											tempTimescale.TopTier.UseFiscalYear = ((MPPUtility.getByte(block3, 41361 - TABLE_GOUP_7012_OFFSET) & 1) != 0);
											tempTimescale.TopTier.Label = MPPUtility.getByte(block3, 41315 - TABLE_GOUP_7012_OFFSET);
											tempTimescale.Show += 1 - (MPPUtility.getByte(block3, 41351 - TABLE_GOUP_7012_OFFSET) & 1);
											tempTimescale.HeightRows = MPPUtility.getByte(block3, 41255 - TABLE_GOUP_7012_OFFSET); // Timescale Rows

											if (tempTimescale.HeightRows < tempTimescale.Show)
											{
												tempTimescale.HeightRows = tempTimescale.Show;
											}

											tempTimescale.HeightFixed = (tempTimescale.HeightRows > tempTimescale.Show);
											tempTimescale.Repair();
											break;
										}
									case ScreenTypes.TEAM_PLANNER:
										{
											// In team planners the shift is 37736, so the top tier
											// units come from 41311 - 37736 = 3575.
											int TABLE_GOUP_7012_OFFSET = 37736;

											if (viewData.Timescale == null)
											{
												viewData.Timescale = new Timescale();
											}

											Timescale tempTimescale = viewData.Timescale;

											block3 = (byte[])list[0x22400008];

											tempTimescale.MiddleTier.Units = (UnitsTypes)MPPUtility.getByte(block3, 1152);
											tempTimescale.BottomTier.Units = (UnitsTypes)MPPUtility.getByte(block3, 1154);
											tempTimescale.MiddleTier.Count = MPPUtility.getByte(block3, 1156);
											tempTimescale.BottomTier.Count = MPPUtility.getByte(block3, 1158);
											tempTimescale.MiddleTier.Align = MPPUtility.getByte(block3, 1166) & 3;
											tempTimescale.BottomTier.Align = MPPUtility.getByte(block3, 1164) & 3;
											tempTimescale.MiddleTier.TickLines = ((MPPUtility.getByte(block3, 1086) & 1) != 0);
											tempTimescale.BottomTier.TickLines = ((MPPUtility.getByte(block3, 1086) & 2) != 0);
											tempTimescale.MiddleTier.UseFiscalYear = ((MPPUtility.getByte(block3, 1086) & 8) != 0);
											tempTimescale.BottomTier.UseFiscalYear = ((MPPUtility.getByte(block3, 1086) & ASSIGNMENT_FINISH) != 0);
											tempTimescale.MiddleTier.Label = MPPUtility.getByte(block3, 1160);
											tempTimescale.BottomTier.Label = MPPUtility.getByte(block3, 1162);
											tempTimescale.Show = 2 - (MPPUtility.getByte(block3, 1168) & 1);

											tempTimescale.HeightRows = tempTimescale.Show;

											tempTimescale.TopTier.Units = (UnitsTypes)MPPUtility.getByte(block3, 41311 - TABLE_GOUP_7012_OFFSET);
											tempTimescale.TopTier.Count = MPPUtility.getByte(block3, 41313 - TABLE_GOUP_7012_OFFSET);
											tempTimescale.TopTier.Align = MPPUtility.getByte(block3, 41317 - TABLE_GOUP_7012_OFFSET) & 3;
											tempTimescale.TopTier.TickLines = ((MPPUtility.getByte(block3, 41349 - TABLE_GOUP_7012_OFFSET) & 1) != 0);
											tempTimescale.TopTier.UseFiscalYear = ((MPPUtility.getByte(block3, 41361 - TABLE_GOUP_7012_OFFSET) & 1) != 0);
											tempTimescale.TopTier.Label = MPPUtility.getByte(block3, 41315 - TABLE_GOUP_7012_OFFSET);
											tempTimescale.Show += 1 - (MPPUtility.getByte(block3, 41351 - TABLE_GOUP_7012_OFFSET) & 1);
											tempTimescale.HeightRows = MPPUtility.getByte(block3, 41255 - TABLE_GOUP_7012_OFFSET); // Timescale Rows

											if (tempTimescale.HeightRows < tempTimescale.Show)
											{
												tempTimescale.HeightRows = tempTimescale.Show;
											}

											tempTimescale.HeightFixed = (tempTimescale.HeightRows > tempTimescale.Show);
											tempTimescale.Repair();
											break;
										}
									case ScreenTypes.TIMELINE:
										{
											if (viewData.Timescale == null)
											{
												viewData.Timescale = new Timescale();
											}

											Timescale tempTimescale = viewData.Timescale;

											block3 = (byte[])list[0x22400008];

											tempTimescale.MiddleTier.Units = (UnitsTypes)MPPUtility.getByte(block3, 1152);
											tempTimescale.BottomTier.Units = (UnitsTypes)MPPUtility.getByte(block3, 1154);
											tempTimescale.MiddleTier.Count = MPPUtility.getByte(block3, 1156);
											tempTimescale.BottomTier.Count = MPPUtility.getByte(block3, 1158);
											tempTimescale.MiddleTier.Align = MPPUtility.getByte(block3, 1166) & 3;
											tempTimescale.BottomTier.Align = MPPUtility.getByte(block3, 1164) & 3;
											tempTimescale.MiddleTier.TickLines = ((MPPUtility.getByte(block3, 1086) & 1) != 0);
											tempTimescale.BottomTier.TickLines = ((MPPUtility.getByte(block3, 1086) & 2) != 0);
											tempTimescale.MiddleTier.UseFiscalYear = ((MPPUtility.getByte(block3, 1086) & 8) != 0);
											tempTimescale.BottomTier.UseFiscalYear = ((MPPUtility.getByte(block3, 1086) & ASSIGNMENT_FINISH) != 0);
											tempTimescale.MiddleTier.Label = MPPUtility.getByte(block3, 1160);
											tempTimescale.BottomTier.Label = MPPUtility.getByte(block3, 1162);
											// Timelines show one tier and read no top tier values.
											tempTimescale.Show = 1;
											tempTimescale.HeightRows = tempTimescale.Show;
											tempTimescale.Repair();
											break;
										}
								}
							}

							// A Gantt chart with block 0x2240000E is queued for drawings, together
							// with the block length divided by 4, so 12 bytes give 3. The drawing
							// pass at the end needs a drawing record whose count matches this
							// number. Lengths under 4 give 0 and queue nothing.
							if (list.Contains(0x2240000E))
							{
								block3 = (byte[])list[0x2240000E];

								switch (viewData.ScreenType)
								{
									case ScreenTypes.GANTT_CHART:
										{
											int toff = block3.Length / 4;

											if (toff > 0)
											{
												ganttViews.Add(viewData);
												drawingSizes.Add(toff);
											}
										}
										break;
								}
							}

							if (list.Contains(0x22400008))
							{
								// Team planner layout: the values at 2501, 2503, 3517 and 3518 are
								// checked against their ranges and replaced with the defaults 2,
								// 0, 1 and 1 when outside them. Bar height and minimum row height
								// are one less than the line count, so 3 lines give 2. A read
								// failure inside the try leaves the layout as it was, because
								// every assignment follows all of the reads.
								if (viewData.ScreenType == ScreenTypes.TEAM_PLANNER)
								{
									block3 = (byte[])list[0x22400008];

									try
									{
										int teamPlannerLayoutMaxColumn = MPPUtility.getByte(block3, 2501);

										if (teamPlannerLayoutMaxColumn < 1 || teamPlannerLayoutMaxColumn > 10)
										{
											teamPlannerLayoutMaxColumn = 2;
										}

										int teamPlannerLayoutSpace = MPPUtility.getByte(block3, 2503);

										if (teamPlannerLayoutSpace < 0 || teamPlannerLayoutSpace > 9)
										{
											teamPlannerLayoutSpace = 0;
										}

										int teamPlannerLayoutShowNoAssignments = MPPUtility.getByte(block3, 3517);

										if (teamPlannerLayoutShowNoAssignments < 0 || teamPlannerLayoutShowNoAssignments > 1)
										{
											teamPlannerLayoutShowNoAssignments = 1;
										}

										int teamPlannerLayoutShowNoScheluldedItems = MPPUtility.getByte(block3, 3518);

										if (teamPlannerLayoutShowNoScheluldedItems < 0 || teamPlannerLayoutShowNoScheluldedItems > 1)
										{
											teamPlannerLayoutShowNoScheluldedItems = 1;
										}

										viewData.TPLayout.Textlines = teamPlannerLayoutMaxColumn;
										viewData.TPLayout.BarHeightTeamPlanner = teamPlannerLayoutMaxColumn - 1;
										viewData.MinRowHeight = viewData.TPLayout.BarHeightTeamPlanner;

										viewData.TPLayout.Rollup = teamPlannerLayoutSpace;
										viewData.TPLayout.HideUnassigned = (teamPlannerLayoutShowNoAssignments == 0);
										viewData.TPLayout.HideUnscheduled = (teamPlannerLayoutShowNoScheluldedItems == 0);
									}
									catch
									{
									}
								}
								else
								{
									block3 = (byte[])list[0x22400008];

									int linkStyle = 1;
									int dateFormat = 255;
									int barHeight = 3;
									int alwaysRollup = 0;
									int hideRollup = 0;
									int roundBars = 1;
									int showSplit = 1;
									int showDrawings = 1;

									// Gantt layout values are read only when the block has more
									// than 2253 bytes, so the last read at 2253 is in range;
									// shorter blocks leave GLayout untouched. Out-of-range values
									// fall back to link style 1, bar height 3, both rollups off,
									// and round bars, split and drawings on.
									if (block3.Length > 2253)
									{
										linkStyle = MPPUtility.getByte(block3, 2236);

										if (linkStyle < 0 || linkStyle > 2)
										{
											linkStyle = 1;
										}

										dateFormat = MPPUtility.getByte(block3, 2247);

										if (dateFormat < 0 || dateFormat > 255)
										{
											dateFormat = 255;
										}

										alwaysRollup = MPPUtility.getByte(block3, 2251);

										if (alwaysRollup < 0 || alwaysRollup > 1)
										{
											alwaysRollup = 0;
										}

										hideRollup = MPPUtility.getByte(block3, 2253);

										if (hideRollup < 0 || hideRollup > 1)
										{
											hideRollup = 0;
										}

										barHeight = MPPUtility.getByte(block3, 2244);

										if (barHeight < 0 || barHeight > 6)
										{
											barHeight = 3;
										}

										roundBars = MPPUtility.getByte(block3, 2239);

										if (roundBars < 0 || roundBars > 1)
										{
											roundBars = 1;
										}

										showSplit = MPPUtility.getByte(block3, 2241);

										if (showSplit < 0 || showSplit > 1)
										{
											showSplit = 1;
										}

										showDrawings = MPPUtility.getByte(block3, 2237);

										if (showDrawings < 0 || showDrawings > 1)
										{
											showDrawings = 1;
										}

										viewData.GLayout.LinkType = (LinkTypeEnum)(byte)linkStyle;
										viewData.GLayout.DateFormatType = dateFormat;
										viewData.GLayout.BarHeight = barHeight;
										viewData.GLayout.AllwaysRollup = (alwaysRollup == 1);
										viewData.GLayout.HideRollup = (hideRollup == 1);
										viewData.GLayout.RoundBars = (roundBars == 1);
										viewData.GLayout.ShowSplit = (showSplit == 1);
										viewData.GLayout.ShowDrawings = (showDrawings == 1);
									}
								}
							}

							if (list.Contains(0x22400008))
							{
								block3 = (byte[])list[0x22400008];

								// Gridline types are bytes and colors are ints, at offsets that
								// differ between team planners and other screens; combination
								// views use the default layout. Timelines take fixed gray title
								// lines instead.
								switch ((ScreenTypes)luid)
								{
									case ScreenTypes.TEAM_PLANNER:
										{
											viewData.GGridlines.GanttRows.Type = MPPUtility.getByte(block3, 770);
											viewData.GGridlines.GanttRows.Color = MPPUtility.getInt(block3, 757);

											viewData.GGridlines.MiddleTierColumn.Type = MPPUtility.getByte(block3, 710);
											viewData.GGridlines.MiddleTierColumn.Color = MPPUtility.getInt(block3, 697);

											viewData.GGridlines.BottomTierColumn.Type = MPPUtility.getByte(block3, 740);
											viewData.GGridlines.BottomTierColumn.Color = MPPUtility.getInt(block3, 727);

											viewData.GGridlines.CurrentDate.Type = MPPUtility.getByte(block3, 1319);
											viewData.GGridlines.CurrentDate.Color = MPPUtility.getInt(block3, 1306);

											viewData.GGridlines.SheetRows.Type = MPPUtility.getByte(block3, 770);
											viewData.GGridlines.SheetRows.Color = MPPUtility.getInt(block3, 757);

											viewData.GGridlines.SheetColumns.Type = MPPUtility.getByte(block3, 800);
											viewData.GGridlines.SheetColumns.Color = MPPUtility.getInt(block3, 787);

											viewData.GGridlines.TitleVertical.Type = MPPUtility.getByte(block3, 830);
											viewData.GGridlines.TitleVertical.Color = MPPUtility.getInt(block3, 817);

											viewData.GGridlines.TitleHorizontal.Type = MPPUtility.getByte(block3, 860);
											viewData.GGridlines.TitleHorizontal.Color = MPPUtility.getInt(block3, 847);

											viewData.GGridlines.ProjectStart.Type = MPPUtility.getByte(block3, 920);
											viewData.GGridlines.ProjectStart.Color = MPPUtility.getInt(block3, 907);

											viewData.GGridlines.ProjectFinish.Type = MPPUtility.getByte(block3, 950);
											viewData.GGridlines.ProjectFinish.Color = MPPUtility.getInt(block3, 937);

											viewData.GGridlines.StatusDate.Type = MPPUtility.getByte(block3, 967);
											viewData.GGridlines.StatusDate.Color = MPPUtility.getInt(block3, 980);

											viewData.GGridlines.TopTierColumn.Type = MPPUtility.getByte(block3, 3597);
											viewData.GGridlines.TopTierColumn.Color = MPPUtility.getInt(block3, 3584);

											viewData.GGridlines.ColorRGB = true;
											break;
										}
									case ScreenTypes.TIMELINE:
										{
											viewData.GGridlines.TitleVertical.Color = 8421504; // GRIDLINE GRAY
											viewData.GGridlines.TitleVertical.Type = 1;
											viewData.GGridlines.TitleHorizontal.Color = 8421504; // GRIDLINE GRAY
											viewData.GGridlines.TitleHorizontal.Type = 1;
											viewData.GGridlines.ColorRGB = true;
											break;
										}
									default:
										{
											// The default layout also reads a secondary interval,
											// type and color for Gantt rows, sheet rows and sheet
											// columns, from the bytes just after each type byte.
											viewData.GGridlines.GanttRows.Type = MPPUtility.getByte(block3, 860);
											viewData.GGridlines.GanttRows.Color = MPPUtility.getInt(block3, 847);
											viewData.GGridlines.GanttRows.SInterval = MPPUtility.getByte(block3, 861);
											viewData.GGridlines.GanttRows.SType = MPPUtility.getByte(block3, 862);
											viewData.GGridlines.GanttRows.SColor = MPPUtility.getInt(block3, 863);

											viewData.GGridlines.BarRows.Type = MPPUtility.getByte(block3, 890);
											viewData.GGridlines.BarRows.Color = MPPUtility.getInt(block3, 877);

											viewData.GGridlines.MiddleTierColumn.Type = MPPUtility.getByte(block3, 800);
											viewData.GGridlines.MiddleTierColumn.Color = MPPUtility.getInt(block3, 787);

											viewData.GGridlines.BottomTierColumn.Type = MPPUtility.getByte(block3, 830);
											viewData.GGridlines.BottomTierColumn.Color = MPPUtility.getInt(block3, 817);

											viewData.GGridlines.CurrentDate.Type = MPPUtility.getByte(block3, 920);
											viewData.GGridlines.CurrentDate.Color = MPPUtility.getInt(block3, 907);

											viewData.GGridlines.SheetRows.Type = MPPUtility.getByte(block3, 680);
											viewData.GGridlines.SheetRows.Color = MPPUtility.getInt(block3, 667);
											viewData.GGridlines.SheetRows.SInterval = MPPUtility.getByte(block3, 681);
											viewData.GGridlines.SheetRows.SType = MPPUtility.getByte(block3, 682);
											viewData.GGridlines.SheetRows.SColor = MPPUtility.getInt(block3, 683);

											viewData.GGridlines.SheetColumns.Type = MPPUtility.getByte(block3, 710);
											viewData.GGridlines.SheetColumns.Color = MPPUtility.getInt(block3, 697);

											viewData.GGridlines.SheetColumns.SInterval = MPPUtility.getByte(block3, 711);
											viewData.GGridlines.SheetColumns.SType = MPPUtility.getByte(block3, 712);
											viewData.GGridlines.SheetColumns.SColor = MPPUtility.getInt(block3, 713);

											viewData.GGridlines.TitleVertical.Type = MPPUtility.getByte(block3, 740);
											viewData.GGridlines.TitleVertical.Color = MPPUtility.getInt(block3, 727);

											viewData.GGridlines.TitleHorizontal.Type = MPPUtility.getByte(block3, 770);
											viewData.GGridlines.TitleHorizontal.Color = MPPUtility.getInt(block3, 757);

											viewData.GGridlines.PageBreaks.Type = MPPUtility.getByte(block3, 950);
											viewData.GGridlines.PageBreaks.Color = MPPUtility.getInt(block3, 937);

											viewData.GGridlines.ProjectStart.Type = MPPUtility.getByte(block3, 980);
											viewData.GGridlines.ProjectStart.Color = MPPUtility.getInt(block3, 967);

											viewData.GGridlines.ProjectFinish.Type = MPPUtility.getByte(block3, 1010);
											viewData.GGridlines.ProjectFinish.Color = MPPUtility.getInt(block3, 997);

											viewData.GGridlines.StatusDate.Type = MPPUtility.getByte(block3, 1040);
											viewData.GGridlines.StatusDate.Color = MPPUtility.getInt(block3, 1027);

											viewData.GGridlines.TopTierColumn.Type = MPPUtility.getByte(block3, 1070);
											viewData.GGridlines.TopTierColumn.Color = MPPUtility.getInt(block3, 1057);

											viewData.GGridlines.ColorRGB = true;
											break;
										}
								}
							}

							// Timeline block 0x2240002F holds an XML document as a Unicode string.
							// AllTasks is cleared first. Then every t element of tskSet with
							// onTL=1, whose uid parses and names an existing task, is added,
							// followed by the fltSet ft elements in the same way.
							if (list.Contains(0x2240002F))
							{
								block3 = (byte[])list[0x2240002F];

								System.Xml.XmlDocument doc = new XmlDocument();
								// With a null resolver, LoadXml does not resolve external
								// references while it parses the stored text.
								doc.XmlResolver = null;
								doc.LoadXml(MPPUtility.getUnicodeString(block3));

								viewData.AllTasks.Clear();

								foreach (XmlNode node in doc.SelectNodes("TLViewData/tskSet/t[@onTL=1]"))
								{
									int uidcheck;
									if (int.TryParse(node.Attributes["uid"].InnerText, out uidcheck))
									{
										Task varTask = file.getTaskByUniqueID(uidcheck);

										if (varTask != null)
										{
											viewData.AllTasks.Add(varTask);
											XmlNode formatNumber = node.Attributes["fmt"];
											if (formatNumber != null)
											{
												string color = "";
												string color1 = "";
												string fontName = "";
												string fontSize = "";
												string @bool = "";
												string ital = "";
												string und = "";
												string strk = "";
												string stringType = "";
												string t1 = "";
												System.Collections.ArrayList noderesult = new ArrayList();

												XmlNode style = null;

												// The task's fmt id selects a fmtSet entry, whose
												// clr gives the back color and whose t1 names a text
												// style. When that style exists, the style with
												// shared='0' and the same type is collected first
												// and the named style second, so in the loop below
												// the named style's attributes overwrite the shared
												// ones.
												XmlNode noderesults = doc.SelectSingleNode("TLViewData/fmtSet/fmt[@id=" + formatNumber.InnerText + "]");

												if (noderesults.Attributes["clr"] != null)
												{
													color = noderesults.Attributes["clr"].InnerText;
												}

												if (noderesults.Attributes["t1"] != null)
												{
													t1 = noderesults.Attributes["t1"].InnerText;
												}

												if (t1 != string.Empty)
												{
													style = doc.SelectSingleNode("TLViewData/txtSet/style[@id=" + t1 + "]");
												}

												if (style != null)
												{
													if (style.Attributes["type"] != null)
													{
														stringType = style.Attributes["type"].InnerText;
													}

													XmlNode resultNode = doc.SelectSingleNode("TLViewData/txtSet/style[@shared='0' and @type=" + stringType + "]");

													if (resultNode != null)
													{
														noderesult.Add(resultNode);
													}

													noderesult.Add(style);
												}

												if (noderesult.Count != 0)
												{
													foreach (XmlNode resultNode in noderesult)
													{
														if (resultNode.Attributes["clr"] != null)
														{
															color1 = resultNode.Attributes["clr"].InnerText;
														}

														if (resultNode.Attributes["sz"] != null)
														{
															fontSize = resultNode.Attributes["sz"].InnerText;
														}

														if (resultNode.Attributes["font"] != null)
														{
															fontName = resultNode.Attributes["font"].InnerText;
														}

														if (resultNode.Attributes["bold"] != null)
														{
															@bool = resultNode.Attributes["bold"].InnerText;
														}

														if (resultNode.Attributes["ital"] != null)
														{
															ital = resultNode.Attributes["ital"].InnerText;
														}

														if (resultNode.Attributes["und"] != null)
														{
															und = resultNode.Attributes["und"].InnerText;
														}

														if (resultNode.Attributes["strk"] != null)
														{
															strk = resultNode.Attributes["strk"].InnerText;
														}
													}

													// A new Format holding one text style under key
													// 65535 replaces whatever the task had for this view
													// name. Colors are hex strings parsed as "#" +
													// value, so "FF0000" gives the ARGB of red. An
													// absent text color uses the value commented as
													// black, and an absent back color uses a fixed
													// value.
													Format style1 = new Format();
													style1.HasTextStyles = true;
													TextStyleEx ts = new TextStyleEx();
													style1.TextStyles.Add(65535, ts);

													if (!varTask.Styles.Contains(viewData.Name))
													{
														varTask.Styles.Add(viewData.Name, style1);
													}
													else
													{
														varTask.Styles[viewData.Name] = style1;
													}

													ts.Bold = (@bool == "1");
													ts.Italic = (ital == "1");
													ts.Underline = (und == "1");
													ts.Strike = (strk == "1");

													if (color1 != "")
													{
														ts.color = System.Drawing.ColorTranslator.FromHtml(@"#" + color1).ToArgb();
													}
													else
													{
														ts.color = -16777216; // Color.Black.ToArgb();
													}

													if (color != "")
													{
														ts.backColor = System.Drawing.ColorTranslator.FromHtml(@"#" + color).ToArgb();
													}
													else
													{
														ts.backColor = -2102281;
													}

													ts.colorRGB = true;
													ts.FontName = fontName;
													// Font size is parsed with the invariant culture, so
													// "10.5" reads the same under any locale; an empty
													// or bad size leaves FontSize unchanged.
													float parsedFontSize;
													if (float.TryParse(fontSize, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out parsedFontSize))
													{
														ts.FontSize = parsedFontSize;
													}
												}
											}
										}
									}
								}

								foreach (XmlNode node in doc.SelectNodes("TLViewData/fltSet/ft[@onTL=1]"))
								{
									int uidcheck;
									if (int.TryParse(node.Attributes["uid"].InnerText, out uidcheck))
									{
										Task varTask = file.getTaskByUniqueID(uidcheck);

										if (varTask != null)
										{
											viewData.AllTasks.Add(varTask);
										}
									}
								}
							}
						}
					}
					else if (type == 0xBC)
					{
						// lastType 2 marks a record of header, footer and legend text for the
						// oldest queued view.
						lastType = 2;
					}
					else
					{
						if (lastType == 0)
						{
							long u64 = 0;
							// Records that are neither property records nor 0xBC records are
							// scanned for the 8-byte value below, at every start position up to
							// Length - 9. A match also marks the record as text.
							for (int ioff = 0; ioff < data.Length - 8; ioff++)
							{
								u64 = MPPUtility.getLong(data, ioff);

								if (u64 == 0x316674725C7B0000)
								{
									lastType = 2;
									break;
								}
							}
						}
					}

					// The oldest queued view takes this record, so text records must come in the
					// same order as the property records. Without a queued view the record is
					// ignored.
					if (lastType == 2 && lastViews.Count > 0)
					{
						lastView = (ViewData)lastViews[0];
						lastViews.RemoveAt(0);

						byte[] block = data;

						// Nine int lengths at the start give the sizes of the left, center and
						// right parts of the header, footer and legend. The parts lie end to end
						// from ASSIGNMENT_BASELINE_START. A zero or overflowing length skips that
						// part without moving the position, so lengths 10, 0 and 20 put the left
						// header at the start and the right header 10 bytes later.
						int len1 = MPPUtility.getInt(block, 0);
						int len2 = MPPUtility.getInt(block, 4);
						int len3 = MPPUtility.getInt(block, 8);
						int len4 = MPPUtility.getInt(block, ASSIGNMENT_START);
						int len5 = MPPUtility.getInt(block, ASSIGNMENT_FINISH);
						int len6 = MPPUtility.getInt(block, ASSIGNMENT_RESUME_DATE);
						int len7 = MPPUtility.getInt(block, 24);
						int len8 = MPPUtility.getInt(block, 28);
						int len9 = MPPUtility.getInt(block, DURATION_CONFIRMED_MASK);

						int luid = ASSIGNMENT_BASELINE_START;

						if (len1 > 0 && ((luid + len1) <= block.Length))
						{
							byte[] strData = new byte[len1];
							System.Array.Copy(block, luid, strData, 0, len1);
							// Each part is read with MPPUtility.getString and passed through
							// ReplaceKeys before it is stored on the view.
							lastView.Header_RTF_Left = ReplaceKeys(MPPUtility.getString(strData));
							luid = luid + len1;
						}

						if (len2 > 0 && ((luid + len2) <= block.Length))
						{
							byte[] strData = new byte[len2];
							System.Array.Copy(block, luid, strData, 0, len2);
							lastView.Header_RTF_Center = ReplaceKeys(MPPUtility.getString(strData));
							luid = luid + len2;
						}

						if (len3 > 0 && ((luid + len3) <= block.Length))
						{
							byte[] strData = new byte[len3];
							System.Array.Copy(block, luid, strData, 0, len3);
							lastView.Header_RTF_Right = ReplaceKeys(MPPUtility.getString(strData));
							luid = luid + len3;
						}

						if (len4 > 0 && ((luid + len4) <= block.Length))
						{
							byte[] strData = new byte[len4];
							System.Array.Copy(block, luid, strData, 0, len4);
							lastView.Footer_RTF_Left = ReplaceKeys(MPPUtility.getString(strData));
							luid = luid + len4;
						}

						if (len5 > 0 && ((luid + len5) <= block.Length))
						{
							byte[] strData = new byte[len5];
							System.Array.Copy(block, luid, strData, 0, len5);
							lastView.Footer_RTF_Center = ReplaceKeys(MPPUtility.getString(strData));
							luid = luid + len5;
						}

						if (len6 > 0 && ((luid + len6) <= block.Length))
						{
							byte[] strData = new byte[len6];
							System.Array.Copy(block, luid, strData, 0, len6);
							lastView.Footer_RTF_Right = ReplaceKeys(MPPUtility.getString(strData));
							luid = luid + len6;
						}

						if (len7 > 0 && ((luid + len7) <= block.Length))
						{
							byte[] strData = new byte[len7];
							System.Array.Copy(block, luid, strData, 0, len7);
							lastView.Legend_RTF_Left = ReplaceKeys(MPPUtility.getString(strData));
							luid = luid + len7;
						}

						if (len8 > 0 && ((luid + len8) <= block.Length))
						{
							byte[] strData = new byte[len8];
							System.Array.Copy(block, luid, strData, 0, len8);
							lastView.Legend_RTF_Center = ReplaceKeys(MPPUtility.getString(strData));
							luid = luid + len8;
						}

						if (len9 > 0 && ((luid + len9) <= block.Length))
						{
							byte[] strData = new byte[len9];
							System.Array.Copy(block, luid, strData, 0, len9);
							lastView.Legend_RTF_Right = ReplaceKeys(MPPUtility.getString(strData));
							luid = luid + len9;
						}
					}
				}
			}

			// catchs counts the Gantt views that have received drawings, and indexes ganttViews
			// and drawingSizes together.
			int catchs = 0;

			// Gantt View Drawings
			if (ganttViews.Count > 0)
			{
				// Third pass: walks the same records again after every view has been queued, now
				// looking only for drawing records.
				for (int loop = 0; loop < var2Data7.m_map.Count; loop++)
				{
					byte[] data = (byte[])var2Data7.m_map.GetByIndex(loop);

					if (data.Length > 28)
					{
						// Drawing records have type byte 0 at byte 28 and a drawing count in the
						// short at byte 0. A record is given to the next queued Gantt view only
						// when its count equals that view's size. A record that does not match is
						// skipped, and the same view waits for the next one.
						type = MPPUtility.getByte(data, 28);

						if (type == 0)
						{
							int size = MPPUtility.getShort(data, 0);

							if (size > 0)
							{
								if (catchs < ganttViews.Count)
								{
									lastView = (ViewData)ganttViews[catchs];

									if (size == ((int)drawingSizes[catchs]))
									{
										catchs++;

										if (lastView.Drawings == null)
										{
											lastView.Drawings = new ArrayList();
										}

										// Each drawing takes a fixed 87 bytes plus shape-specific
										// extra bytes; the first starts at 6, with its type at
										// offset - 4. A polygon adds 18 + 4 per point, a text box
										// 29 + (text length + 1) * 2, and an arc 1. A 3-point
										// polygon therefore moves the next drawing 87 + 30 = 117
										// bytes on.
										int luid = 87;
										int offset = 6;

										for (int ioff = 0; ioff < size; ioff++)
										{
											Drawing d = new Drawing();
											d.Type = MPPUtility.getByte(data, offset - 4);
											d.Pos_H_Task = (short)MPPUtility.getShort(data, offset + 7);
											d.Pos_V_Task = (short)MPPUtility.getShort(data, offset + 9);
											d.AttachmentPoint = MPPUtility.getByte(data, offset + 11);
											d.SizeWidth = (short)MPPUtility.getShort(data, offset + 13);
											d.SizeHeight = (short)MPPUtility.getShort(data, offset + 15);
											d.Pos_ID_Task = (short)MPPUtility.getShort(data, offset + 17);
											d.ZOrder = MPPUtility.getByte(data, offset + 21);
											d.Fill_Color = MPPUtility.getByte(data, offset + 25);
											d.Fill_Pattern = MPPUtility.getByte(data, offset + 26);
											d.Line_Color = MPPUtility.getByte(data, offset + 27);
											d.Line_Line = MPPUtility.getByte(data, offset + 28);
											d.Pos_Date_Tml = MPPUtility.getAvailDate(data, offset + 29);
											d.Pos_V_Tml = (short)MPPUtility.getShort(data, offset + 33);

											// A task id of -1 marks a drawing fixed to the
											// timescale. Other ids that name a task are replaced
											// by that task's ID, and a negative timescale vertical
											// position becomes 0.
											d.AttachedToTimescale = (d.Pos_ID_Task == -1);

											if (d.Pos_V_Tml < 0)
											{
												d.Pos_V_Tml = 0;
											}

											Task varTask = mFile.getTaskByUniqueID(d.Pos_ID_Task);
											if (varTask != null)
											{
												d.Pos_ID_Task = varTask.ID;
											}

											switch ((Drawing.ShapeTypes)d.Type)
											{
												case Drawing.ShapeTypes.POLYGON:
													{
														// Polygon points are pairs of signed shorts from
														// offset + 101, four bytes per point, and the byte
														// at offset + 83 gives the count.
														int count1 = MPPUtility.getByte(data, offset + 83);

														for (int pointIndex = 0; pointIndex < count1; pointIndex++)
														{
															Point pointsD5 = new Point(0);

															pointsD5.X = (short)MPPUtility.getShort(data, offset + 101 + pointIndex * 4);
															pointsD5.Y = (short)MPPUtility.getShort(data, offset + 101 + pointIndex * 4 + 2);

															d.Coordinates.Add(pointsD5);
														}

														offset += count1 * 4 + 18;

														break;
													}
												case Drawing.ShapeTypes.TEXT_BOX:
													{
														d.Text = MPPUtility.getUnicodeString(data, offset + 112);
														offset += ((d.Text.Length + 1) * 2) + 29;
														break;
													}
												case Drawing.ShapeTypes.ARC:
													{
														// Arcs and ovals take one point at +77/+79, and an
														// arc also takes an orientation byte at +83. Lines,
														// arrows and rectangles take two points, at +73/+75
														// and +77/+79.
														Point pointsD5 = new Point(0);

														pointsD5.X = (short)MPPUtility.getShort(data, offset + 77);
														pointsD5.Y = (short)MPPUtility.getShort(data, offset + 79);

														d.Coordinates.Add(pointsD5);

														d.Orientation = MPPUtility.getByte(data, offset + 83);

														offset += 1;
														break;
													}
												case Drawing.ShapeTypes.LINE:
												case Drawing.ShapeTypes.ARROW:
													{
														Point pointsD4 = new Point(0);

														pointsD4.X = (short)MPPUtility.getShort(data, offset + 73);
														pointsD4.Y = (short)MPPUtility.getShort(data, offset + 75);

														d.Coordinates.Add(pointsD4);

														pointsD4 = new Point(0);

														pointsD4.X = (short)MPPUtility.getShort(data, offset + 77);
														pointsD4.Y = (short)MPPUtility.getShort(data, offset + 79);

														d.Coordinates.Add(pointsD4);

														break;
													}
												case Drawing.ShapeTypes.OVAL:
													{
														Point pointsD5 = new Point(0);

														pointsD5.X = (short)MPPUtility.getShort(data, offset + 77);
														pointsD5.Y = (short)MPPUtility.getShort(data, offset + 79);

														d.Coordinates.Add(pointsD5);

														break;
													}
												case Drawing.ShapeTypes.RECTANGLE:
													{
														Point point0 = new Point(0);

														point0.X = (short)MPPUtility.getShort(data, offset + 73);
														point0.Y = (short)MPPUtility.getShort(data, offset + 75);

														d.Coordinates.Add(point0);

														point0 = new Point(0);

														point0.X = (short)MPPUtility.getShort(data, offset + 77);
														point0.Y = (short)MPPUtility.getShort(data, offset + 79);

														d.Coordinates.Add(point0);

														break;
													}
											}

											lastView.Drawings.Add(d);

											offset += luid;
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

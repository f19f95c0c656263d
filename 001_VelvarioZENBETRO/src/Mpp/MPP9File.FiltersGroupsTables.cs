/*
 * Reads filter, grouping and table definitions from the CFilter, CGrouping and CTable storages of
 * a project directory and registers them on the MPPFile. Filters and groupings are read in two
 * passes. The first pass walks the FixedData and FixedMeta records and builds objects keyed by ID,
 * skipping records whose meta data is null or whose name is empty. The second pass walks the
 * Var2Data map, matches each blob to an object by its leading short ID, and fills in the rules.
 * Tables instead fetch their column blob from Var2Data through VarMeta using the table ID, and
 * hand it to processColumnData.
 */
namespace Velvario.ZENBETRO.Mpp
{
	using System;
	using System.Collections;
	using System.Text;
	using Velvario.ZENBETRO.poifs.filesystem;
	
	internal partial class MPP9File
	{
		/// <summary>
		/// Builds Filter objects and adds to the file only those whose Var2Data blob names "tasks"
		/// or "resources" as the target class; all others are dropped.
		/// </summary>
		private void process_29_CFilter(MPPFile file, DirectoryEntry projectDir)
		{
			DirectoryEntry filterDir = (DirectoryEntry) projectDir.getEntry("CFilter");
			byte[] data;
			byte[] metaData;
			int itemHeaderOffset;
			int itemHeaderSkip;
			Hashtable filters = new Hashtable();
			
			
			// The 110-byte FixedData item size matches the data.Length check below, so shorter
			// items never produce a filter.
			FixedMeta fixedMeta = new FixedMeta(new DocumentInputStream(((DocumentEntry) filterDir.getEntry("FixedMeta"))), 9);
			FixedData fixedData = new FixedData(110, new DocumentInputStream(((DocumentEntry) filterDir.getEntry("FixedData"))));
			VarMeta varMeta = new VarMeta(new DocumentInputStream(((DocumentEntry) filterDir.getEntry("VarMeta"))));
			Var2Data var2Data = new Var2Data(varMeta, new DocumentInputStream(((DocumentEntry) filterDir.getEntry("Var2Data"))));
			
			for (int loop = 0; loop < fixedData.ItemCount; loop++)
			{
				data = fixedData.getByteArrayValue(loop);
				metaData = fixedMeta.getByteArrayValue(loop);
				
				// If the meta data says it's deleted, skip
				if (metaData == null)
					continue;
				
				// The fixed record is passed through MPPUtility.Decrypt in place before any field
				// is read from it.
				MPPUtility.Decrypt(file, data, true);
				
				if (data.Length >= 110)
				{
					// All of bits 1, 2, 4 and 16 must be set. For example, 23 or 31 passes and 7
					// fails; only the value 31 also marks the filter as shown in the menu.
					if ((metaData[8] & 23) == 23)
					{
						Filter filter = new Filter();
						filter.ID = MPPUtility.getShort(data, 0);
						filter.Name = MPPUtility.RemoveAmp(MPPUtility.getUnicodeString(data, 4));
						if (filter.Name == "")
							continue;
						if (metaData[8] == 31)
							filter.ShowInMenu = true;
						else
							filter.ShowInMenu = false;
						
						// When IDs are duplicated the first record wins, and later records with
						// the same ID are ignored.
						if (!(filters.Contains(filter.ID)))
							filters.Add(filter.ID, filter);
					}
				}
			}
			
			// Rule records are 80 bytes each, starting at byte 20, and a string area follows the
			// last one. With 3 rules, the string area starts at 20 + 3*80 = 260.
			itemHeaderOffset = 20;
			itemHeaderSkip = 80;
			for (int loop = 0; loop < var2Data.m_map.Count; ++loop)
			{
				data = (byte[]) var2Data.m_map.GetByIndex(loop);
				
				int id = MPPUtility.getShort(data, 0);
				Filter filter = (Filter) filters[id];
				
				if (filter == null)
					continue;
				
				int rules = MPPUtility.getShort(data, 14);
				
				// The first string in the string area names the filter's class. Any value other
				// than "tasks" or "resources" gives NONE, and such a filter is never added to the
				// file.
				String xx = MPPUtility.getUnicodeString(data, itemHeaderOffset + rules * itemHeaderSkip);
				ClassType type = xx == "tasks" ? ClassType.TASK : xx == "resources" ? ClassType.RESOURCE : ClassType.NONE;
				
				if (type == ClassType.NONE)
					continue;
				
				filter.Type = type;
				// The filter is registered before its rules are parsed; the rows below are added
				// to this same object.
				file.addFilter(filter);
				
				
				// prime the first rule
				Filter.Row dr = null;
				Filter.ColumnTypes columnType = Filter.ColumnTypes.NONE;
				
				// Each rule's leading short is classified in sequence by the checks below. dr
				// carries the current row across rules, so FIELD_NAME and VALUES rules attach to
				// whichever row the last AND_OR or TEST rule produced.
				for (int rule = 0; rule < rules; ++rule)
				{
					int type1 = MPPUtility.getShort (data, itemHeaderOffset + rule * itemHeaderSkip);
					columnType = Filter.ColumnTypes.NONE;
					
					if (type1 == 39)
					{
						filter.ShowSummaryRows = true;
					}
					
					if (type1 >= 1000)
					{
						columnType = Filter.ColumnTypes.TEST;
					}
					
					// For code 7, the short at +20 selects the kind: 3 means a field name and 4
					// means values. Any other value leaves NONE, and the rule is ignored by the
					// switch.
					if (type1 == 7)
					{
						int y = MPPUtility.getShort (data, itemHeaderOffset + rule * itemHeaderSkip + 20);
						if (y == 3)
						{
							columnType = Filter.ColumnTypes.FIELD_NAME;
						}
						
						if (y == 4)
						{
							columnType = Filter.ColumnTypes.VALUES;
						}
					}
					
					if (type1 >= 25 && type1 <= 28)
					{
						columnType = Filter.ColumnTypes.AND_OR;
					}
					
					// Codes 0 and 1 are replaced by 1 minus the byte at +64, so a byte of 0 gives
					// 1 and a byte of 1 gives 0. The result is then cast to a
					// FilterValue.ValueTypes.
					if (type1 >= 0 && type1 <= 1)
					{
						type1 = 1 - MPPUtility.getByte(data, itemHeaderOffset + rule * itemHeaderSkip + 64);
						columnType = Filter.ColumnTypes.VALUES;
					}
					
					switch (columnType)
					{
						// An AND_OR rule always starts a new row and sets its connector from the
						// raw code.
						case Filter.ColumnTypes.AND_OR:
							dr = new Filter.Row();
							filter.Rows.Add(dr);
							dr.AndOr = (Filter.AndOrTypes) type1;
							
							break;
						
						case Filter.ColumnTypes.TEST:
							// A test reuses the current row only if that row has no test yet and
							// its connector is not DEFAULT, GROUP_AND or GROUP_OR; otherwise it
							// opens a new row.
							if (dr == null || dr.Test != Filter.TestTypes.UNKNOWN || dr.AndOr == Filter.AndOrTypes.DEFAULT || dr.AndOr == Filter.AndOrTypes.GROUP_AND || dr.AndOr == Filter.AndOrTypes.GROUP_OR)
							{
								dr = new Filter.Row();
								filter.Rows.Add(dr);
							}
							dr.Test = (Filter.TestTypes) type1;
							
							break;
						
						case Filter.ColumnTypes.FIELD_NAME:
							dr.FieldID = MPPUtility.getShort(data, itemHeaderOffset + rule * itemHeaderSkip + 40);
							break;
						
						case Filter.ColumnTypes.VALUES:
							FilterValue fv = new FilterValue();
							dr.Values.Add(fv);
							fv.ValueType = (FilterValue.ValueTypes) type1;
							switch (fv.ValueType)
							{
								case FilterValue.ValueTypes.READ:
									// For a READ value, the short at +72 is an offset into the
									// string area after the rule table. Reading this text marks
									// the filter as requesting values from the user.
									int y = MPPUtility.getShort(data, itemHeaderOffset + rule * itemHeaderSkip + 72);
									fv.Text = MPPUtility.getUnicodeString(data, itemHeaderOffset + rules * itemHeaderSkip + y);
									fv.DataType = (FilterValue.DataTypes) MPPUtility.getShort(data, itemHeaderOffset + rule * itemHeaderSkip + 40);
									filter.RequestValues = true;
									break;
								
								case FilterValue.ValueTypes.FIELD:
									fv.Value = MPPUtility.getShort(data, itemHeaderOffset + rule * itemHeaderSkip + 40);
									break;
								
								case FilterValue.ValueTypes.VALUE:
									fv.DataType = (FilterValue.DataTypes) MPPUtility.getShort(data, itemHeaderOffset + rule * itemHeaderSkip + 40);
									switch (fv.DataType)
									{
										case FilterValue.DataTypes.BOOL:
											fv.Value = MPPUtility.getByte(data, itemHeaderOffset + rule * itemHeaderSkip + 32);
											break;
										
										case FilterValue.DataTypes.COST:
											fv.Value = MPPUtility.getDouble(data, itemHeaderOffset + rule * itemHeaderSkip + 32);
											break;
										
										case FilterValue.DataTypes.TIME:
										case FilterValue.DataTypes.DATE:
											fv.Value = MPPUtility.getDate(data, itemHeaderOffset + rule * itemHeaderSkip + 34);
											break;
										
										case FilterValue.DataTypes.WORK:
											// Work values are rounded down to a whole number.
											fv.Value = System.Math.Floor(MPPUtility.getDouble(data, itemHeaderOffset + rule * itemHeaderSkip + 32));
											break;
										
										case FilterValue.DataTypes.DURATION:
											fv.Value = MPPUtility.getInt(data, itemHeaderOffset + rule * itemHeaderSkip + 32);
											break;
										
										case FilterValue.DataTypes.ENUMERATION:
											fv.Value = MPPUtility.getShort(data, itemHeaderOffset + rule * itemHeaderSkip + 32);
											break;
										
										case FilterValue.DataTypes.SHORT:
											fv.Value = MPPUtility.getShort(data, itemHeaderOffset + rule * itemHeaderSkip + 32);
											break;
										
										case FilterValue.DataTypes.PERCENT:
											fv.Value = MPPUtility.getShort(data, itemHeaderOffset + rule * itemHeaderSkip + 32);
											break;
										
										case FilterValue.DataTypes.STRING:
											// For a string value, the short at +68 is an offset
											// into the string area. The value 0xffff means no
											// text, which is stored as an empty string.
											y = MPPUtility.getShort(data, itemHeaderOffset + rule * itemHeaderSkip + 68);
											if (y != 0xffff)
												fv.Value = MPPUtility.getUnicodeString(data, itemHeaderOffset + rules * itemHeaderSkip + y);
											else
												fv.Value = "";
											break;
										
										default:
											fv.Value = MPPUtility.getShort(data, itemHeaderOffset + rule * itemHeaderSkip + 32);
											break;
									}
									
									break;
							}
							break;
					}
				}
				
				// This is a bit iffy. The logic is that a blank filter represents all
				// lines under it are grouped in brackets. 
				Filter.AndOrTypes prev = Filter.AndOrTypes.DEFAULT, cur = Filter.AndOrTypes.DEFAULT;
				// A DEFAULT row copies the AND or OR of the row before it, and the copied value
				// then carries forward. For example, AND, DEFAULT, DEFAULT becomes AND, AND, AND,
				// but GROUP_AND followed by DEFAULT is left unchanged.
				for (int rule = 0; rule < filter.Rows.Count; ++rule)
				{
					cur = ((Filter.Row) filter.Rows[rule]).AndOr;
					if (cur == Filter.AndOrTypes.DEFAULT)
					{
						if (prev == Filter.AndOrTypes.AND || prev == Filter.AndOrTypes.OR)
						{
							((Filter.Row) filter.Rows[rule]).AndOr = prev;
							cur = prev;
						}
					}
					prev = cur;
				}
			}
		}
		
		
		/// <summary>
		/// Builds Group objects from CGrouping and adds to the file those whose ID matches a
		/// Var2Data blob, together with their group-by rows.
		/// </summary>
		private void process_29_CGrouping(MPPFile file, DirectoryEntry projectDir)
		{
			DirectoryEntry groupDir = (DirectoryEntry) projectDir.getEntry("CGrouping");
			byte[] data;
			byte[] metaData;
			int itemHeaderOffset = 8;
			int itemHeaderSkip = 48;
			int rule;
			Hashtable groupings = new Hashtable();
			
			
			FixedMeta fixedMeta = new FixedMeta(new DocumentInputStream(((DocumentEntry) groupDir.getEntry("FixedMeta"))), 9, true);
			
			// A first meta record of 10 bytes sets the from12 field, which switches the FixedData
			// item size to 0xE6 instead of 110. With no meta items, from12 is false.
			from12 = fixedMeta.ItemCount > 0?fixedMeta.getByteArrayValue(0).Length == 10:false;
			
			int gs = from12?0xE6:110;
			
			FixedData fixedData = new FixedData(gs, new DocumentInputStream(((DocumentEntry) groupDir.getEntry("FixedData"))));
			VarMeta varMeta = new VarMeta(new DocumentInputStream(((DocumentEntry) groupDir.getEntry("VarMeta"))));
			Var2Data var2Data = new Var2Data(varMeta, new DocumentInputStream(((DocumentEntry) groupDir.getEntry("Var2Data"))));
			
			for (int loop = 0; loop < fixedData.ItemCount; loop++)
			{
				data = fixedData.getByteArrayValue(loop);
				metaData = fixedMeta.getByteArrayValue(loop);
				
				// If the meta data says it's deleted, skip
				if (metaData == null)
					continue;
				
				MPPUtility.Decrypt(file, data, true);
				
				// Unlike filters, there is no bit test here; only metaData[8] == 31 is checked,
				// and only for ShowInMenu.
				if (data.Length >= 110)
				{
					Group group = new Group();
					group.ID = MPPUtility.getShort(data, 0);
					group.Name = MPPUtility.RemoveAmp(MPPUtility.getUnicodeString(data, 4));
					if (group.Name == "")
						continue;
					if (metaData[8] == 31)
						group.ShowInMenu = true;
					else
						group.ShowInMenu = false;
					
					// The byte at offset 108 is cast directly to ClassType.
					group.Type = (ClassType) data[108];
					if (!groupings.Contains(group.ID))
						groupings.Add(group.ID, group);
				}
			}
			
			itemHeaderOffset = 8;
			itemHeaderSkip = 48;
			
			int rules2;
			int item;
			Group.GroupBy gb;
			Group grp;
			
			for (item = 0; item < var2Data.m_map.Count; ++item)
			{
				data = (byte[]) var2Data.m_map.GetByIndex(item);
				
				int id = MPPUtility.getShort(data, 0);
				grp = (Group) groupings[id];
				if (grp == null)
					continue;
				
				// The Var2Data header holds the summary-tasks flag at byte 4, the row count at
				// byte 6 and the assignments flag at byte 7.
				grp.ShowSummaryTasks = MPPUtility.getByte(data, 4) == 1;
				grp.GroupAssignments = MPPUtility.getByte(data, 7) == 1;
				rules2 = MPPUtility.getByte(data, 6);
				
				file.addGroup(grp);
				
				for (rule = 0; rule < rules2; ++rule)
				{
					gb = new Group.GroupBy();
					
					// Each group-by entry is 48 bytes, starting at byte 8. For example, entry 2
					// starts at 8 + 2*48 = 104.
					gb.FieldName = MPPUtility.getShort(data, itemHeaderOffset + rule * itemHeaderSkip);
					gb.FieldType = MPPUtility.getShort(data, itemHeaderOffset + rule * itemHeaderSkip + 5);
					gb.Order = MPPUtility.getShort(data, itemHeaderOffset + rule * itemHeaderSkip + 4) == 1;
					
					gb.CellBackground = MPPUtility.getShort(data, itemHeaderOffset + rule * itemHeaderSkip + 12);
					// The pattern is the low 4 bits of the short at +13, which overlaps the high
					// byte of the CellBackground short at +12.
					gb.Pattern = MPPUtility.getShort(data, itemHeaderOffset + rule * itemHeaderSkip + 13) & 15;
					
					gb.Style = new TextStyle();
					// ff indexes file.MPPFonts, and an unknown index leaves the font name and size
					// unset. typ holds style bits: 1 is bold, 2 is italic and 4 is underline, so 5
					// gives bold and underline.
					int ff = MPPUtility.getByte(data, itemHeaderOffset + rule * itemHeaderSkip + 8);
					int typ = MPPUtility.getByte(data, itemHeaderOffset + rule * itemHeaderSkip + 9);
					int clr = MPPUtility.getByte(data, itemHeaderOffset + rule * itemHeaderSkip + 10);
					gb.Style.Bold = (typ & 1) != 0;
					gb.Style.Italic = (typ & 2) != 0;
					gb.Style.Underline = (typ & 4) != 0;
					gb.Style.color = clr;
					
					if (file.MPPFonts.ContainsKey(ff))
					{
						gb.Style.FontName = ((MPPFont) file.MPPFonts[ff]).FontName;
						gb.Style.FontSize = ((MPPFont) file.MPPFonts[ff]).FontSize;
					}
					
					gb.Interval = new Group.GroupInterval();
					gb.Interval.GroupOn = (Group.GroupOn) MPPUtility.getByte(data, itemHeaderOffset + rule * itemHeaderSkip + 14);
					int sep = MPPUtility.getByte(data, itemHeaderOffset + rule * itemHeaderSkip + 16);
					int skip = MPPUtility.getByte(data, itemHeaderOffset + rule * itemHeaderSkip + 32);
					
					// StartAt and Interval are 32-bit values at +24 and +40 in the entry.
					gb.Interval.StartAt = MPPUtility.getInt(data, itemHeaderOffset + rule * itemHeaderSkip + 24);
					gb.Interval.Interval = MPPUtility.getInt(data, itemHeaderOffset + rule * itemHeaderSkip + 40);
					
					grp.Rows.Add(gb);
				}
			}
		}
		
		
		
		private void process_29_CMap(MPPFile file, DirectoryEntry projectDir)
		{/* Do nothing in MPP9 as we don't have this info */
		}
		
		
		private void process_29_CReport(MPPFile file, DirectoryEntry projectDir)
		{/* Do nothing in MPP9 as we don't have this info */
		}
		
		/// <summary>
		/// Reads table definitions from CTable, adds each named, non-deleted table to the file, and
		/// fills its columns.
		/// </summary>
		private void process_29_CTable(MPPFile file, DirectoryEntry projectDir)
		{
			DirectoryEntry viewDir = (DirectoryEntry) projectDir.getEntry("CTable");
			
			
			FixedMeta fixedMeta;
			FixedData fixedData;
			// The first attempt sizes FixedData items from the meta data. Any exception falls back
			// to fixed 110-byte items and the default FixedMeta constructor.
			try
			{
				fixedMeta = new FixedMeta(new DocumentInputStream(((DocumentEntry) viewDir.getEntry("FixedMeta"))), 9, true);
				fixedData = new FixedData(fixedMeta, new DocumentInputStream(((DocumentEntry) viewDir.getEntry("FixedData"))));				
			}
			catch
			{
				fixedData = new FixedData(110, new DocumentInputStream(((DocumentEntry) viewDir.getEntry("FixedData"))));
				fixedMeta = new FixedMeta(new DocumentInputStream(((DocumentEntry) viewDir.getEntry("FixedMeta"))));
			}
			
			VarMeta varMeta = new VarMeta(new DocumentInputStream(((DocumentEntry) viewDir.getEntry("VarMeta"))));
			Var2Data var2Data = new Var2Data(varMeta, new DocumentInputStream(((DocumentEntry) viewDir.getEntry("Var2Data"))));
			
			int count = fixedData.ItemCount;
			StringBuilder sb = new StringBuilder();
			byte[] data;
			byte[] metaData;
			byte[] columnData;
			byte[] columnDataEx;
			Table view;
			String name;
			int skip = 0;
			
			for (int loop = 0; loop < count; loop++)
			{
				data = fixedData.getByteArrayValue(loop);
				metaData = fixedMeta.getByteArrayValue(loop - skip);
				
				if (data == null || data.Length == 0)
					continue;
				
				MPPUtility.Decrypt(file, data, true);
				
				// The table ID at the start of the fixed record locates column blobs in Var2Data
				// through VarMeta. The extended block replaces the basic one when it exists.
				columnData = var2Data.getByteArray(varMeta.getOffset(MPPUtility.getInt(data, 0), TABLE_COLUMN_DATA));
				columnDataEx = var2Data.getByteArray(varMeta.getOffset(MPPUtility.getInt(data, 0), TABLE_COLUMN_DATA_EX));
				if (columnDataEx != null)
				{
					columnData = columnDataEx;
				}
				
				// If the meta data says it's deleted, skip
				if (metaData == null || metaData[0] == MPP9File.FLAGS.DELETED_NORMAL)
					continue;
				
				view = new Table();
				view.ID = MPPUtility.getInt(data, 0);
				name = MPPUtility.getUnicodeString(data, 4);
				name = MPPUtility.RemoveAmp(name);
				view.Name = name;
				if (view.Name == string.Empty)
					continue;
				view.ResourceFlag = MPPUtility.getShort(data, 108) == 1 ? true : false;
				// ShowInMenu comes from bit 8 of metaData[8], which is a different test from the
				// one used for filters and groups.
				view.ShowInMenu = ((MPPUtility.getByte(metaData,8) & 8) != 0) ? true : false;
				// Without column data, DateFormat defaults to 255 and RowHeight to 1.
				view.DateFormat = columnData == null?255:MPPUtility.getByte(columnData, 7);
				view.RowHeight = columnData == null?1:MPPUtility.getByte(columnData, 6);
				int columnCheckOffset = -1;
				bool im = true;
				if (columnData != null)
				{
					// The scan reads shorts at even offsets from 8, because i1 gains 2 per pass.
					// On finding 0xff00, the check byte is taken just after that short. For
					// example, a marker at 20 gives byte 22.
					for (int i1 = 8; i1 < columnData.Length - 4; i1++)
					{
						int nn = MPPUtility.getShort(columnData, i1);
						i1 = i1 + 1;
						if (nn == 0xff00)
						{
							columnCheckOffset = i1 + 1;
							break;
						}
					}
				}
				// AutoAdjust comes from bit 2 of the check byte and stays true when no marker is
				// found.
				if (columnCheckOffset > -1)
					im = (MPPUtility.getByte(columnData, columnCheckOffset) & 2) != 0;
				
				view.AutoAdjust = im;
				
				file.addTable(view);
				
				processColumnData(view, columnData);
				
				// The first column is locked unless its field type is 0xffff.
				if (view.Columns.Count != 0)
					view.LockFirstColumn =  ((Column)view.Columns[0]).FieldType != 0xffff;
			}
		}
		
		
		
		/// <summary>
		/// Appends one Column per entry to the table. The short at offset 4 holds the column count
		/// minus one, so a value of 4 gives 5 columns. Entries start at byte 8 and are
		/// ASSIGNMENT_START bytes apart.
		/// </summary>
		private void processColumnData(Table table, byte[] data)
		{
			if (data == null)
				return;
			
			int columns = MPPUtility.getShort(data, 4) + 1;
			int offset = 8;
			
			for (int loop = 0; loop < columns; loop++)
			{
				Column column = new Column(table);
				
				column.FieldType = MPPUtility.getShort(data, offset);
				column.Width = MPPUtility.getByte(data, offset + 4);
				// The title offset is absolute within data, and 0 means the column has no title.
				int ti = MPPUtility.getShort(data, offset + 6);
				if (ti != 0)
					column.Title = MPPUtility.getUnicodeString(data, ti);
				
				int align = MPPUtility.getByte(data, offset + 8);
				// The low 2 bits map 0 to 1, 1 to 2, and 2 or 3 to 3. The data alignment below
				// uses the same mapping.
				align &= 3;
				if (align == 0)
					column.AlignTitle = 1;
				else if (align == 1)
					column.AlignTitle = 2;
				else
					column.AlignTitle = 3;
				
				align = MPPUtility.getByte(data, offset + 10);
				align &= 3;
				if (align == 0)
					column.AlignData = 1;
				else if (align == 1)
					column.AlignData = 2;
				else
					column.AlignData = 3;
				// Text wrapping is bit 16 of the same byte that holds the title alignment.
				column.TextWrapping = ((MPPUtility.getByte(data, offset + 8) & 16) != 0) ? true : false;
				
				table.addColumn(column);
				offset += ASSIGNMENT_START;
			}
		}
		
		
		
		private void process_29_CUdm(MPPFile file, DirectoryEntry projectDir)
		{
		}
	}
}

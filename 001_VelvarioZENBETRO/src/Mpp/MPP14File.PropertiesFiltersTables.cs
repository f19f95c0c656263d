using System;
using System.Collections;
using System.Globalization;
using System.Drawing;
using Velvario.ZENBETRO.poifs.filesystem;

namespace Velvario.ZENBETRO.Mpp
{
    /// <summary>
    /// Steps of process() and process_214() for MPP14 files. The project properties, the pool
    /// assignments and the table, filter, grouping and edit-list blocks keep the layout of the
    /// MPP12 and MPP9 files, so these steps read them as those readers do.
    /// </summary>
    internal partial class MPP14File
    {
        /// <summary>
        /// Set by process_214_CGrouping: grouping rows of 10-byte meta items are laid out as in
        /// MPP12 files.
        /// </summary>
        private bool from12;

        // processPropertyData uses this number for a custom-field type, as the MPP12 reader does
        // under the same name.
        private const int ASSIGNMENT_REMAINING_COST = 118;

        private void processResourceData(MPPFile file, DirectoryEntry projectDir, Var2Data outlineCodeVarData, SortedList calendarMap)
        {
            file.Pass.SetIndexGroup(MPPPassProtection.GROUP_RESOURCE);
            MPP9File.processResourceData(file, projectDir, calendarMap, 12, 2, 3, RESOURCE_RTF_NOTES);
        }

		/// <summary>
		/// This method extracts and collates global property data.
		/// </summary>
		/// <param name="file">Parent MPP file</param>
		/// <param name="projectDir">Root directory</param>
		private void processPropertyData(MPPFile file, Velvario.ZENBETRO.poifs.filesystem.DirectoryEntry projectDir, SortedList TUID)
		{
			// Everything runs inside one try block, so any exception other than
			// SubprojectNotFoundException silently ends processing at that point. Settings read
			// earlier stay on the file and all later sections are skipped. That is why custom
			// field names, which other areas need, are read first.
			try
			{
				/* 
				 * process properties typical of all MPP Streams
				 */
				DocumentEntry docEntry = (DocumentEntry) projectDir.getEntry("Props");
				DocumentInputStream inStream = new DocumentInputStream(docEntry);

				// The whole Props stream is read and decrypted in place before Options is built
				// from it.
				byte[] data = new byte[(int)inStream.Length];

				inStream.Read(data, 0, (int)inStream.Length);

				MPPUtility.Decrypt(file, data, false);

				/* create a default Options instance for use */

				file.Options = new Options(data);

				// Props12 opens a fresh stream on the same entry, so it parses the stored bytes,
				// not the buffer decrypted above.
				Props12 props12 = new Props12(new DocumentInputStream((DocumentEntry)projectDir.getEntry("Props")));

				data = new byte[0];

				/* 
				 * Populate the CustomField names first because these are required in other areas.
				 */

				if(props12.m_map.ContainsKey(Props.TASK_CUSTOM_FIELDS_NAMES))
				{
					// The names form a run of null-terminated UTF-16 strings. Each string takes
					// (length + 1) * 2 bytes, so "Cost1" advances pos by 12.
					int pos = 0;
					byte[] data2 = (byte[])props12.m_map[Props.TASK_CUSTOM_FIELDS_NAMES];
					string name = "";
					int field = 0;
					int type;
					while(pos < data2.Length)
					{
						name = MPPUtility.getUnicodeString(data2, pos);
						pos += (name.Length + 1) * 2;
						// Every string is counted, including empty ones, so a name's position in
						// the list is its field number, starting at 1.
						field++;
						if(name != null && !name.Equals(""))
						{
							type = -1;
							// Field numbers without a case keep type -1, and their names are
							// dropped. Gaps such as 149 and 161 are skipped in the same way.
							switch (field)
							{
								case (119):
									type = 51;
									break;
								
								case (120):
									type = ASSIGNMENT_UNITS;
									break;
								
								case (121):
									type = 57;
									break;
								
								case (122):
									type = 60;
									break;
								
								case (123):
									type = 63;
									break;
								
								case (124):
									type = 66;
									break;
								
								case (125):
									type = 67;
									break;
								
								case (126):
									type = 68;
									break;
								
								case (127):
									type = 69;
									break;
								
								case (128):
									type = ASSIGNMENT_ACTUAL_WORK;
									break;
								
								case (129):
									type = 52;
									break;
								
								case (130):
									type = 53;
									break;
								
								case (131):
									type = 55;
									break;
								
								case (132):
									type = 56;
									break;
								
								case (133):
									type = 58;
									break;
								
								case (134):
									type = 59;
									break;
								
								case (135):
									type = 61;
									break;
								
								case (136):
									type = ASSIGNMENT_WORK;
									break;
								
								case (137):
									type = 64;
									break;
								
								case (138):
									type = 65;
									break;
								
								case (139):
									type = 282;
									break;
								
								case (140):
									type = 283;
									break;
								
								case (141):
									type = 284;
									break;
								
								case (142):
									type = 285;
									break;
								
								case (143):
									type = 286;
									break;
								
								case (144):
									type = 287;
									break;
								
								case (145):
									type = 288;
									break;
								
								case (146):
									type = 289;
									break;
								
								case (147):
									type = 290;
									break;
								
								case (148):
									type = 291;
									break;
								
								case (150):
									type = 87;
									break;
								
								case (151):
									type = 88;
									break;
								
								case (152):
									type = 89;
									break;
								
								case (153):
									type = 90;
									break;
								
								case (154):
									type = 91;
									break;
								
								case (155):
									type = 302;
									break;
								
								case (156):
									type = 303;
									break;
								
								case (157):
									type = 304;
									break;
								
								case (158):
									type = 305;
									break;
								
								case (159):
									type = 306;
									break;
								
								case (160):
									type = 103;
									break;
								
								case (162):
									type = 104;
									break;
								
								case (164):
									type = 105;
									break;
								
								case (166):
									type = 275;
									break;
								
								case (168):
									type = 276;
									break;
								
								case (170):
									type = 277;
									break;
								
								case (172):
									type = 278;
									break;
								
								case (174):
									type = 279;
									break;
								
								case (176):
									type = 280;
									break;
								
								case (178):
									type = 281;
									break;
								
								case (185):
									type = 265;
									break;
								
								case (186):
									type = 266;
									break;
								
								case (187):
									type = 267;
									break;
								
								case (188):
									type = 268;
									break;
								
								case (189):
									type = 269;
									break;
								
								case (190):
									type = 270;
									break;
								
								case (191):
									type = 271;
									break;
								
								case (192):
									type = 272;
									break;
								
								case (193):
									type = 273;
									break;
								
								case (194):
									type = 274;
									break;
								
								case (195):
									type = 317;
									break;
								
								case (196):
									type = 318;
									break;
								
								case (197):
									type = 319;
									break;
								
								case (198):
									type = 320;
									break;
								
								case (199):
									type = 321;
									break;
								
								case (200):
									type = 322;
									break;
								
								case (201):
									type = 323;
									break;
								
								case (202):
									type = 324;
									break;
								
								case (203):
									type = 325;
									break;
								
								case (204):
									type = 326;
									break;
								
								case (205):
									type = 327;
									break;
								
								case (206):
									type = 328;
									break;
								
								case (207):
									type = 329;
									break;
								
								case (208):
									type = 330;
									break;
								
								case (209):
									type = 331;
									break;
								
								case (210):
									type = 332;
									break;
								
								case (211):
									type = 333;
									break;
								
								case (212):
									type = 334;
									break;
								
								case (213):
									type = 335;
									break;
								
								case (214):
									type = 336;
									break;
								
								case (215):
									type = 307;
									break;
								
								case (216):
									type = 308;
									break;
								
								case (217):
									type = 309;
									break;
								
								case (218):
									type = 310;
									break;
								
								case (219):
									type = 311;
									break;
								
								case (220):
									type = 312;
									break;
								
								case (221):
									type = 313;
									break;
								
								case (222):
									type = 314;
									break;
								
								case (223):
									type = 315;
									break;
								
								case (224):
									type = 316;
									break;
								
								case (228):
									type = 416;
									break;
								
								case (229):
									type = 418;
									break;
								
								case (230):
									type = 420;
									break;
								
								case (231):
									type = 422;
									break;
								
								case (232):
									type = 424;
									break;
								
								case (233):
									type = 426;
									break;
								
								case (234):
									type = 428;
									break;
								
								case (235):
									type = 430;
									break;
								
								case (236):
									type = 432;
									break;
								
								case (237):
									type = 434;
									break;
								
								case (238):
									type = 72;
									break;
								
								case (239):
									type = 73;
									break;
								
								case (240):
									type = 74;
									break;
								
								case (241):
									type = 75;
									break;
								
								case (242):
									type = 76;
									break;
								
								case (243):
									type = 77;
									break;
								
								case (244):
									type = 78;
									break;
								
								case (245):
									type = 79;
									break;
								
								case (246):
									type = 80;
									break;
								
								case (247):
									type = 81;
									break;
								
								case (248):
									type = 292;
									break;
								
								case (249):
									type = 293;
									break;
								
								case (250):
									type = 294;
									break;
								
								case (251):
									type = 295;
									break;
								
								case (252):
									type = 296;
									break;
								
								case (253):
									type = 297;
									break;
								
								case (254):
									type = 298;
									break;
								
								case (255):
									type = 299;
									break;
								
								case (256):
									type = 300;
									break;
								
								case (257):
									type = 301;
									break;
								
								case (279):
									type = 106;
									break;
								
								case (280):
									type = 107;
									break;
								
								case (281):
									type = 108;
									break;
								
								case (282):
									type = 258;
									break;
								
								case (283):
									type = 259;
									break;
								
								case (284):
									type = 260;
									break;
								
								case (285):
									type = 261;
									break;
								
								case (286):
									type = 262;
									break;
								
								case (287):
									type = 263;
									break;
								
								case (288):
									type = MINIMUM_EXPECTED_TASK_SIZE;
									break;
								
								default:
									break;
								
							}
							
							if (type != -1)
							{
								((CustomField) file.Task_Custom_Fields[type]).Name = name;
							}
						}
					}
				}

				// Resource names use the same layout and counting as the task names above, with a
				// separate table of field numbers.
				if(props12.m_map.ContainsKey(Props.RESOURCE_CUSTOM_FIELDS_NAMES))
				{
					int pos = 0;
					byte[] data2 = (byte[])props12.m_map[Props.RESOURCE_CUSTOM_FIELDS_NAMES];
					string name = "";
					int field = 0;
					int type = 0;
					while(pos < data2.Length)
					{
						name = MPPUtility.getUnicodeString(data2, pos);
						pos += (name.Length + 1) * 2;
						field ++;
						if(name != null && !name.Equals(""))
						{
							type = -1;
							switch (field)
							{
								case (53):
									type = 8;
									break;
								
								case (54):
									type = 9;
									break;
								
								case (55):
									type = 30;
									break;
								
								case (56):
									type = 31;
									break;
								
								case (57):
									type = DURATION_CONFIRMED_MASK;
									break;
								
								case (58):
									type = 97;
									break;
								
								case (59):
									type = 98;
									break;
								
								case (60):
									type = 99;
									break;
								
								case (61):
									type = 100;
									break;
								
								case (62):
									type = 101;
									break;
								
								case (63):
									type = 225;
									break;
								
								case (64):
									type = 226;
									break;
								
								case (65):
									type = 227;
									break;
								
								case (66):
									type = 228;
									break;
								
								case (67):
									type = 229;
									break;
								
								case (68):
									type = 230;
									break;
								
								case (69):
									type = 231;
									break;
								
								case (70):
									type = 232;
									break;
								
								case (71):
									type = 233;
									break;
								
								case (72):
									type = 234;
									break;
								
								case (73):
									type = 235;
									break;
								
								case (74):
									type = 236;
									break;
								
								case (75):
									type = 237;
									break;
								
								case (76):
									type = 238;
									break;
								
								case (77):
									type = 239;
									break;
								
								case (78):
									type = 240;
									break;
								
								case (79):
									type = 241;
									break;
								
								case (80):
									type = 242;
									break;
								
								case (81):
									type = 243;
									break;
								
								case (82):
									type = 244;
									break;
								
								case (83):
									type = ASSIGNMENT_COST;
									break;
								
								case (84):
									type = 103;
									break;
								
								case (85):
									type = 104;
									break;
								
								case (86):
									type = 105;
									break;
								
								case (87):
									type = 106;
									break;
								
								case (88):
									type = 220;
									break;
								
								case (89):
									type = 221;
									break;
								
								case (90):
									type = 222;
									break;
								
								case (91):
									type = 223;
									break;
								
								case (92):
									type = 224;
									break;
								
								case (93):
									type = 107;
									break;
								
								case (94):
									type = 108;
									break;
								
								case (95):
									type = 109;
									break;
								
								case (96):
									type = ASSIGNMENT_ACTUAL_COST;
									break;
								
								case (97):
									type = 111;
									break;
								
								case (98):
									type = 190;
									break;
								
								case (99):
									type = 191;
									break;
								
								case (100):
									type = 192;
									break;
								
								case (101):
									type = 193;
									break;
								
								case (102):
									type = 194;
									break;
								
								case (103):
									type = 112;
									break;
								
								case (104):
									type = 113;
									break;
								
								case (105):
									type = 114;
									break;
								
								case (106):
									type = 115;
									break;
								
								case (107):
									type = 116;
									break;
								
								case (108):
									type = 205;
									break;
								
								case (109):
									type = 206;
									break;
								
								case (110):
									type = 207;
									break;
								
								case (111):
									type = 208;
									break;
								
								case (112):
									type = 209;
									break;
								
								case (113):
									type = 210;
									break;
								
								case (114):
									type = 211;
									break;
								
								case (115):
									type = 212;
									break;
								
								case (116):
									type = 213;
									break;
								
								case (117):
									type = 214;
									break;
								
								case (118):
									type = 215;
									break;
								
								case (119):
									type = 216;
									break;
								
								case (120):
									type = 217;
									break;
								
								case (121):
									type = 218;
									break;
								
								case (122):
									type = 219;
									break;
								
								case (123):
									type = 117;
									break;
								
								case (124):
									type = ASSIGNMENT_REMAINING_COST;
									break;
								
								case (125):
									type = 119;
									break;
								
								case (126):
									type = 183;
									break;
								
								case (127):
									type = 184;
									break;
								
								case (128):
									type = 185;
									break;
								
								case (129):
									type = 186;
									break;
								
								case (130):
									type = 187;
									break;
								
								case (131):
									type = 188;
									break;
								
								case (132):
									type = 189;
									break;
								
								case (146):
									type = 173;
									break;
								
								case (147):
									type = 174;
									break;
								
								case (148):
									type = 175;
									break;
								
								case (149):
									type = 176;
									break;
								
								case (150):
									type = 177;
									break;
								
								case (151):
									type = 178;
									break;
								
								case (152):
									type = 179;
									break;
								
								case (153):
									type = 180;
									break;
								
								case (154):
									type = 181;
									break;
								
								case (155):
									type = 182;
									break;
								
								case (156):
									type = 278;
									break;
								
								case (157):
									type = 280;
									break;
								
								case (158):
									type = 282;
									break;
								
								case (159):
									type = 284;
									break;
								
								case (160):
									type = 286;
									break;
								
								case (161):
									type = 288;
									break;
								
								case (162):
									type = 290;
									break;
								
								case (163):
									type = 292;
									break;
								
								case (164):
									type = 294;
									break;
								
								case (165):
									type = 296;
									break;
								
								case (166):
									type = 127;
									break;
								
								case (167):
									type = 128;
									break;
								
								case (168):
									type = 129;
									break;
								
								case (169):
									type = 130;
									break;
								
								case (170):
									type = 131;
									break;
								
								case (171):
									type = 132;
									break;
								
								case (172):
									type = 133;
									break;
								
								case (173):
									type = 134;
									break;
								
								case (174):
									type = 135;
									break;
								
								case (175):
									type = ASSIGNMENT_BASELINE_COST;
									break;
								
								case (176):
									type = 195;
									break;
								
								case (177):
									type = 196;
									break;
								
								case (178):
									type = 197;
									break;
								
								case (179):
									type = 198;
									break;
								
								case (180):
									type = 199;
									break;
								
								case (181):
									type = 200;
									break;
								
								case (182):
									type = 201;
									break;
								
								case (183):
									type = 202;
									break;
								
								case (184):
									type = 203;
									break;
								
								case (185):
									type = 204;
									break;
								
								case (208):
									type = 123;
									break;
								
								case (209):
									type = 124;
									break;
								
								case (210):
									type = 125;
									break;
								
								case (211):
									type = 166;
									break;
								
								case (212):
									type = 167;
									break;
								
								case (213):
									type = 168;
									break;
								
								case (214):
									type = 169;
									break;
								
								case (215):
									type = 170;
									break;
								
								case (216):
									type = 171;
									break;
								
								case (217):
									type = 172;
									break;
								
								default:
									break;
							}
							if (type != -1)
							{
								((CustomField) file.Resource_Custom_Fields[type]).Name = name;
							}
						}
					}
				}

				if(props12.m_map.ContainsKey(Props.CUSTOM_FIELDS_PROPS))
				{
					int offset = 8;
					SortedList formulae = new SortedList();

					byte[] data2 = (byte[])props12.m_map[Props.CUSTOM_FIELDS_PROPS];
					int val32 = MPPUtility.getInt(data2, 0);
					int a = MPPUtility.getInt(data2, 4);
					if(a > 0)
					{
						for(int val = 0; val < a; val ++)
						{
							// The header holds two ints: val32, used as the end of the last slice,
							// and the entry count. Entries of 8 bytes (field id, start offset)
							// follow from offset 8, so entry 2 sits at 8 + 2 * 8 = 24. A repeated
							// id makes SortedList.Add throw, which ends the whole method.
							int id = MPPUtility.getInt(data2, offset + val * 8);
							int at = MPPUtility.getInt(data2, offset + val * 8 + 4);
							formulae.Add(id, at);
						}
						// The sentinel key int.MaxValue always sorts last, so GetByIndex(val + 1)
						// gives each entry's end offset, and val32 closes the last slice. Slices
						// therefore assume start offsets rise in the same order as the sorted
						// field ids. The sentinel is removed again once every slice is cut.
						formulae.Add(int.MaxValue, val32);
						for(int val = 0; val < a; val ++)
						{
							int id = (int)formulae.GetKey(val);
							int start = (int)formulae[id];
							int end = (int)formulae.GetByIndex(val + 1);
							// Slice length is the next entry's start minus this one's, e.g. starts
							// 40 and 72 give 32 bytes. The check below stops a negative or
							// overrunning slice before Array.Copy.
							int x = end - start;
							if(start < 0 || x < 0 || (long)start + x > data2.Length)
							{
								throw new ArgumentOutOfRangeException("data2");
							}
							byte[] formuladata = new byte[x];
							System.Array.Copy(data2, start, formuladata, 0, x);
							// Replacing the value of an existing key keeps the sort order, so
							// indexing by val stays valid inside this loop.
							formulae[id] = formuladata;
						}
						formulae.Remove(int.MaxValue);
					}

		/* iterate through the keys */
			foreach(DictionaryEntry dictionaryEntry in formulae)
			{
				int fieldID = (int)dictionaryEntry.Key;
				// The low 16 bits select the field. When both bits of 0x0C000000 are set the field
				// is looked up in Resource_Custom_Fields, otherwise in Task_Custom_Fields.
				int fieldType = fieldID & 0x0000FFFF;
				bool task = ((fieldID & 0x0C000000) == 0x0C000000);
				
			CustomField customField = (CustomField)(task ? (file.Resource_Custom_Fields[fieldType]) : (file.Task_Custom_Fields[fieldType]));
			byte[] metaData = (byte[])dictionaryEntry.Value;
						

				// Byte 0 holds attribute flags; byte 2 is cast straight to the Rollups enum.
				int attributes = MPPUtility.getByte(metaData, 0);
				int rollup = MPPUtility.getByte(metaData, 2);

				if((attributes & ASSIGNMENT_FINISH) != 0)
				{
					customField.CustomAttribute = CustomField.CustomAttributes.Formula;
				}
				// This test runs after the Formula test, so when both flags are set ValueList is
				// what remains.
				if((attributes & DURATION_CONFIRMED_MASK) != 0)
				{
					customField.CustomAttribute = CustomField.CustomAttributes.ValueList;
				}
				if((attributes & 64) != 0)
				{
					customField.Calculation = CustomField.Calculations.Rollup;
				}

				// Likewise UseFormula overrides Rollup when both flags are set.
				if((attributes & 128) != 0)
				{
					customField.Calculation = CustomField.Calculations.UseFormula;
				}

					customField.Rollup = (CustomField.Rollups)rollup;

				if((attributes & 2) != 0)
				{
					customField.Value = CustomField.Values.GraphicalIndicators;
				}

				// This tests the property rather than the flag, so indicators are also rebuilt for
				// a field already marked GraphicalIndicators.
				if(customField.Value == CustomField.Values.GraphicalIndicators)
				{
					customField.Indicators = new GraphicalIndicators(fieldType, task);
					customField.Indicators.ShowValues = !((attributes & 1) == 0);
					
					for(int type = 0; type < 3; type++)
					{
						// Four consecutive ints starting at ASSIGNMENT_RESUME_DATE bound three
						// criteria groups. Group i runs from int i up to int i + 1, and an empty
						// or negative span is skipped.
						int firstRow = MPPUtility.getInt(metaData, (type * 4) + ASSIGNMENT_RESUME_DATE);
						int lastRow = MPPUtility.getInt(metaData, ((type + 1) * 4) + ASSIGNMENT_RESUME_DATE);
						int x = lastRow - firstRow;

						if(x <= 0)
						{
							continue;
						}
						if(firstRow < 0 || (long)firstRow + x > metaData.Length)
						{
							throw new ArgumentOutOfRangeException("metaData");
						}
						byte[] row = new byte[x];
						System.Array.Copy(metaData, firstRow, row, 0, x);
						
						// val advances by each record's size. A record is a 4-byte image id, a
						// 4-byte test, then GetValuesCount(test) values, each a 4-byte value type
						// followed by its payload.
						for(int val = 0; val < x;)
						{
							ArrayList criteria = (ArrayList)(customField.Indicators.Criterias[type]);
							GraphicalIndicators.Row rowItem = new GraphicalIndicators.Row();
							criteria.Add(rowItem);

							rowItem.ImageID = MPPUtility.getInt(row, val);
							val += 4;
							
							rowItem.Test = (GraphicalIndicators.TestTypes)MPPUtility.getInt(row, val);
							val += 4;

							int count = GraphicalIndicators.GetValuesCount(rowItem.Test);
							for(int val2 = 0; val2 < count; val2++)
							{
								GraphicalIndicators.Value value = new GraphicalIndicators.Value();
								rowItem.Values.Add(value);

								value.ValueType = (GraphicalIndicators.Value.ValueTypes)MPPUtility.getInt(row, val);
								val += 4;

								switch(value.ValueType)
								{
									case (GraphicalIndicators.Value.ValueTypes.VALUE):
									{
										// The data type is a 2-byte short. Payload sizes are:
										// duration 6 (int read, 2 skipped), decimal 8, bool 2 (one
										// byte read), date 4 (read 2 bytes in), and string (length
										// + 1) * 2. For example, "abc" takes 8 bytes. An unlisted
										// data type consumes no payload bytes.
										GraphicalIndicators.Value.DataTypes dataType = (GraphicalIndicators.Value.DataTypes)MPPUtility.getShort(row, val);
										val += 2;

										switch(dataType)
										{
											case (GraphicalIndicators.Value.DataTypes.DURATION):
											{
												value.Data = MPPUtility.getInt(row, val);
												val += 6;
												break;
											}

											case (GraphicalIndicators.Value.DataTypes.DECIMAL):
											{
												value.Data = MPPUtility.getDouble(row, val);
												val += 8;
												break;
											}

											case (GraphicalIndicators.Value.DataTypes.BOOL):
											{
												value.Data = MPPUtility.getByte(row, val);
												val += 2;
												break;
											}

											case (GraphicalIndicators.Value.DataTypes.DATE):
											{
												value.Data = MPPUtility.getDate(row, val + 2);
												val += 4;
												break;
											}

											case (GraphicalIndicators.Value.DataTypes.STRING):
											{
												value.Data = MPPUtility.getUnicodeString(row, val);
												val += (((string)value.Data).Length + 1) * 2;
												break;
											}
										}
										
										break;
									}

									case (GraphicalIndicators.Value.ValueTypes.FIELD):
									{
										// A field reference reads a short but takes 4 bytes.
										value.Data = MPPUtility.getShort(row, val);
										val += 4;
										break;
									}
								}
							}
						}
					}
				}
			}
				}

				/* 
				 * WBS Code definition rows
				 */

				if (props12.m_map.ContainsKey(Props.WBS_DEFINE_CODE))

				{

					byte[] data2 = (byte[])props12.m_map[Props.WBS_DEFINE_CODE];

					// Only the count in the leading short is used. Each row is added empty.
					int a = MPPUtility.getShort(data2);

					for (int val = 0; val< a; val ++)

					{

						WBSCode.Row rowData = new WBSCode.Row();

						file.WBS_Code.Rows.Add(rowData);

					}

				}

				if(props12.m_map.ContainsKey(Props.OUTLINE_MASK))
				{
					OutlineCode.MaskCode rowData = null;
					byte[] data2 = (byte[])props12.m_map[Props.OUTLINE_MASK];

					// The first int is tested against the 0xFF000000 marker, which moves the
					// header on by ASSIGNMENT_RESUME_DATE. The real row count follows 4 bytes
					// later.
					int pos = ASSIGNMENT_FINISH;
					/* number of rows */
					int a = MPPUtility.getInt(data2, pos);
					
					if(a == unchecked((int)0xFF000000))
					{
						pos += ASSIGNMENT_RESUME_DATE;
					}
					
					pos += 4;
					// When too few bytes remain for the count, no mask rows are read.
					if(pos < data2.Length - 4)
					{
						a = MPPUtility.getInt(data2, pos);
					}
					else
					{
						a = 0;
					}
					/* move on */
					pos += 4;
					for(int val = 0; val < a; val ++)
					{
						// Each row has a short sequence, a short length and a separator string at
						// +4. Rows are ASSIGNMENT_START bytes apart. Level is 1-based, so table
						// key 0 holds level 1.
						rowData = new OutlineCode.MaskCode();
						rowData.Level = (val + 1);
						rowData.Sequence = MPPUtility.getShort(data2, pos);
						rowData.Length = MPPUtility.getShort(data2, pos + 2);
						rowData.Separator = MPPUtility.getUnicodeString(data2, pos + 4);
						file.Outline_Code.MaskTable.Add(val, rowData);
						pos += ASSIGNMENT_START;
					}
					
					// This runs only after the whole mask table is filled.
					file.Outline_Code.ProcessCodes();
				}

				if(props12.m_map.ContainsKey(Props.NAME))
				{
					file.ProjectHeader.ProjectTab = props12.getUnicodeString(Props.NAME);
				}

				if(props12.m_map.ContainsKey(Props.CALENDAR))

				{

					file.ProjectHeader.Calendar = props12.getUnicodeString(Props.CALENDAR);

				}

				if(props12.m_map.ContainsKey(Props.START))
				{
					file.ProjectHeader.SavedStartDate = props12.getTimestamp(Props.START);
				}

				if(props12.m_map.ContainsKey(Props.FINISH))
				{
					file.ProjectHeader.SavedFinishDate = props12.getTimestamp(Props.FINISH);
				}

				// IsFirst is cleared only when both StartDate and FinishDate hold a value. These
				// are read from the header, not from the saved dates set above.
				if ((file.ProjectHeader.StartDate != DateTime.MinValue)  && (file.ProjectHeader.FinishDate != DateTime.MinValue))
				{
					file.ProjectHeader.IsFirst = false;
				}

				if(props12.m_map.ContainsKey(Props.DATE_CREATED))
				{

					file.ProjectHeader.DateCreated = props12.getTimestamp(Props.DATE_CREATED);
				}

				if(props12.m_map.ContainsKey(Props.DATE_LAST_UPDATED))
				{
					file.ProjectHeader.DateLastUpdated = props12.getTimestamp(Props.DATE_LAST_UPDATED);
				}

				if(props12.m_map.ContainsKey(Props.DATE_STATUS))
				{
					file.ProjectHeader.DateStatus = props12.getTimestamp(Props.DATE_STATUS);
				}

				if(props12.m_map.ContainsKey(Props.WEEK_START_DAY))
				{
					file.ProjectHeader.WeekStartDay = props12.getShort(Props.WEEK_START_DAY);
				}

				if(props12.m_map.ContainsKey(Props.FISCAL_YEAR_START))
				{
					file.ProjectHeader.FiscalYear = props12.getShort(Props.FISCAL_YEAR_START);
				}

				if(props12.m_map.ContainsKey(Props.SHOW_LINKS_BETWEEN_PROJECTS))
				{
					file.ProjectHeader.ShowExternaLinkForm = props12.getBoolean(Props.SHOW_LINKS_BETWEEN_PROJECTS);
				}

				if(props12.m_map.ContainsKey(Props.ACCEPT_EXTERNAL_DATA))
				{
					file.ProjectHeader.AutoAcceptExternalChanges = props12.getBoolean(Props.ACCEPT_EXTERNAL_DATA);
				}

				if(props12.m_map.ContainsKey(Props.CULTURE_IDENTIFIER))
				{
					// The culture id is read as a short. The CultureInfo constructor throws for an
					// id it does not know. That is swallowed here, so FileCulture keeps its
					// previous value.
					int val = props12.getShort(Props.CULTURE_IDENTIFIER);

					try
					{
						System.Globalization.CultureInfo c = new System.Globalization.CultureInfo(val);
						file.Lang.FileCulture = c;
					}
					catch 
					{
					}
				}
				// This comes before the default settings. A SubprojectNotFoundException raised
				// here reaches the caller, and the settings below are not read.
				processSubProjectsData(file, props12, TUID);
	
				DateTimeSettings dateTimeSettings = file.DateTimeSettings;
				
				dateTimeSettings.setDefaultStartTime = props12.getTime(Props.START_TIME);
				dateTimeSettings.setDefaultEndTime = props12.getTime(Props.END_TIME);

				DefaultSettings defaultSettings = file.DefaultSettings;
				
				defaultSettings.setDefaultDurationUnits = (TimeUnitsEnum)props12.getShort(Props.DURATION_UNITS);
				defaultSettings.setDefaultDaysPerMonth = props12.getShort(Props.DAYS_PER_MONTH);
				// Stored values are minutes, so 480 becomes 8 hours a day and 2400 becomes 40
				// hours a week.
				defaultSettings.setDefaultHoursInDay = (float)props12.getInt(Props.HOURS_PER_DAY) / 60;
				defaultSettings.setDefaultHoursInWeek = (float)props12.getInt(Props.HOURS_PER_WEEK) / 60;
				// Both rates are taken as per-hour amounts.
				defaultSettings.setDefaultOvertimeRate = new MPXRate(props12.getDouble(Props.OVERTIME_RATE), TimeUnitsEnum.HOURS);
				defaultSettings.setDefaultStandardRate = new MPXRate(props12.getDouble(Props.STANDARD_RATE), TimeUnitsEnum.HOURS);
				defaultSettings.setSplitInProgressTasks = props12.getBoolean(Props.SPLIT_TASKS);
				defaultSettings.setUpdatingTaskStatusUpdatesResourceStatus = props12.getBoolean(Props.TASK_UPDATES_RESOURCE);
				defaultSettings.DefaultTaskType = (MPPTaskTypeEnum)props12.getShort(Props.TASK_TYPE);

				CurrencySettings currencySettings = file.CurrencySettings;

				currencySettings.CurrencyDigits  = props12.getShort(Props.CURRENCY_DIGITS);
        			currencySettings.CurrencySymbol = props12.getUnicodeString(Props.CURRENCY_SYMBOL);
				currencySettings.SymbolPosition = props12.getShort(Props.CURRENCY_PLACEMENT);
        			currencySettings.setCurrencyName(props12.getUnicodeString(Props.CURRENCY_NAME));

				// This must follow the four currency settings above so the format is built from
				// them.
				file.UpdateCurrencyFormat();
				

				/* read data in the 'TBkndTask' and "TBkndRsc" directories */
				{

				DirectoryEntry taskDir = (DirectoryEntry)projectDir.getEntry("TBkndTask");
				props12 =  new Props12(new DocumentInputStream((DocumentEntry)taskDir.getEntry("Props")));

				// From offset 8 comes a count, then 8-byte entries: a field id and a name offset,
				// with the name starting 4 bytes past that offset. The low 16 bits keep bit
				// 0x8000, so id 0x0B408005 gives 0x8005 and is filed as an enterprise field.
				if(props12.m_map.ContainsKey(0x04400001))
				{
					byte[] data3 = (byte[])props12.m_map[0x04400001];
					int pos = 8;					
					int field = MPPUtility.getInt(data3, pos);

					pos += 4;

					for(int index = 0; index < field; index ++)
					{
						int id = MPPUtility.getInt(data3, pos);

						pos += 4;

						int section = MPPUtility.getInt(data3, pos);

						pos += 4;

						section += 4;

						string name = MPPUtility.getUnicodeString(data3, section);
						int documented_id = (id & 0x0000FFFF);
						bool isEntEnt = ((id & 0x00008000) == 0x00008000);

						if(isEntEnt)
						{
							file.Task_Enterprise_Extra_Fields.Add(documented_id, name);
						}
						else
						{
							((CustomField)file.Task_Custom_Fields[documented_id]).Name = name;							
						}
					}


				}

				// This directory uses the same layout as TBkndTask, but fills the resource tables.
				DirectoryEntry resourceDir = (DirectoryEntry)projectDir.getEntry("TBkndRsc");
				props12 =  new Props12(new DocumentInputStream((DocumentEntry)resourceDir.getEntry("Props")));

				if(props12.m_map.ContainsKey(0x04400001))
				{
					byte[] data3 = (byte[])props12.m_map[0x04400001];
					int pos = 8;					
					int field = MPPUtility.getInt(data3, pos);

					pos += 4;

					for(int index = 0; index < field; index ++)
					{
						int id = MPPUtility.getInt(data3, pos);

						pos += 4;

						int section = MPPUtility.getInt(data3, pos);

						pos += 4;

						section += 4;

						string name = MPPUtility.getUnicodeString(data3, section);
						int documented_id = (id & 0x0000FFFF);
						bool isEntEnt = ((id & 0x00008000) == 0x00008000);

						if(isEntEnt)
						{
							file.Resource_Enterprise_Extra_Fields.Add(documented_id, name);
						}
						else
						{
							((CustomField)file.Resource_Custom_Fields[documented_id]).Name = name;							
						}
					}


				}

				}

			}
			catch (SubprojectNotFoundException e)
			{
				// Only this exception is passed on. All others are swallowed, leaving the file
				// with whatever was set before the failure.
				throw e;
			}
			catch
			{
			}
		}

        private void processAssignmentRPData(MPPFile file, DirectoryEntry projectDir)
        {
            Task summary = new Task();

            System.Int32 tableNumber = 2;
            System.Int32 assignCount;
            byte[] data;
            System.Int32 assignID, taskID, resourceID;
            Task matchingTask;
            Resource matchingResource;
            ResourceAssignment assign;
            MPXCalendar cal = null;
            System.Int32 xor = 0;

            System.Int32 numberStart = 10485760;
            System.Int32 numberStep = 4194304;

            SortedList resourcePoolArray;
            System.Int32 index;
            System.Int32 varDataKey;

            summary.OutlineLevel = 1;
            summary.Summary = new MPPBool(file, true);
            summary.ID = -1;
            summary.UniqueID = 1;
            summary.ParentTask = (file.getTaskByUniqueID(0));
            summary.PercentComplete = new MPPPercent(file, 0);
            summary.IsNull = false;
            summary.Name = "0";

            foreach (ResourcePoolInfo currentpool in file.ResourcePoolColl.Values)
            {
                tableNumber = currentpool.ID + 1;

                DirectoryEntry assignDir = (DirectoryEntry) projectDir.getEntry("TBkndAssn" + tableNumber);
                if (assignDir != null)
                {
                    FixedMeta fileMeta = new FixedMeta(new DocumentInputStream(((DocumentEntry) assignDir.getEntry("FixedMeta"))), 34);
                    FixedData fileData = new FixedData(142, new DocumentInputStream(((DocumentEntry) assignDir.getEntry("FixedData"))));
                    VarMeta varMeta = new VarMeta(new DocumentInputStream(((DocumentEntry) assignDir.getEntry("VarMeta"))), 12);
                    Var2Data var2Data = new Var2Data(varMeta, new DocumentInputStream(((DocumentEntry) assignDir.getEntry("Var2Data"))));
                    assignCount = fileData.ItemCount;

                    for (index = 0; index < assignCount; index++)
                    {
                        data = fileData.getByteArrayValue(index);

                        if (data[3] != 0)
                        {
                            xor = data[3];
                        }

                        if (xor != 0)
                        {
                            for (int xorLoop = 0; xorLoop < data.Length; xorLoop++)
                            {
                                data[xorLoop] = (byte)(data[xorLoop] ^ xor);
                            }

                        }
                        assignID = MPPUtility.getInt(data, 0);
                        if (varMeta.m_table.ContainsKey(assignID))
                        {
                            taskID = MPPUtility.getInt(data, 4);
                            resourceID = MPPUtility.getInt(data, 8);

                            matchingTask = new Task();
                            matchingTask.ID = -1;
                            matchingTask.VisibleID = taskID;
                            matchingTask.UniqueID = numberStart + taskID;
                            matchingTask.PercentComplete = new MPPPercent(file, 0);
                            matchingTask.Summary = new MPPBool(file, false);
                            matchingTask.ParentFile = file;
                            matchingTask.ParentTask = summary;
                            matchingTask.IsNull = false;
                            matchingTask.Name = "";
                            matchingTask.OutlineLevel = 2;

                            try
                            {
                                resourcePoolArray = (SortedList) varMeta.m_table[assignID];

                                varDataKey = (System.Int32) resourcePoolArray[106];

                                if (var2Data.m_map.Contains(varDataKey))
                                {
                                    byte[] b2Data = (byte[]) var2Data.m_map[varDataKey];
                                    matchingTask.Name = MPPUtility.getUnicodeString(b2Data);
                                }

                                //additional TPD data:
                                varDataKey = (System.Int32) resourcePoolArray[107];

                                if (var2Data.m_map.Contains(varDataKey))
                                {
                                    byte[] b2Data = (byte[]) var2Data.m_map[varDataKey];
                                    MPPUtility.getUnicodeString(b2Data);
                                }
                            }
                            catch (System.Exception)
                            {
                            }


                            matchingResource = file.getResourceByUniqueID(resourceID);
                            if (matchingTask != null && !matchingTask.IsNull)
                            {
                                if (matchingResource != null)
                                {
                                    assign = matchingTask.addResourceAssignment(matchingResource);
                                    matchingResource.addResourceAssignment(assign);
                                    if (matchingResource.Type.ResourceType == MPPResourceTypeEnum.WORK)
                                    {
                                        cal = matchingResource.ResourceCalendar;
                                    }
                                    else
                                    {
                                        cal = file.GetProjectCalendar();
                                    }
                                }
                                else
                                {
                                    assign = matchingTask.addResourceAssignment();
                                    cal = file.GetProjectCalendar();
                                }

                                assign.AssignmentUniqueID = assignID;

                                assign.Cost = new MPPCost(file, MPPUtility.getDouble(data, ASSIGNMENT_COST));
                                assign.ActualCost = new MPPCost(file, MPPUtility.getDouble(data, ASSIGNMENT_ACTUAL_COST));
                                assign.BaselineCost = new MPPCost(file, MPPUtility.getDouble(data, ASSIGNMENT_BASELINE_COST));

                                assign.Work = new MPPWork(file, MPPUtility.getDouble(data, ASSIGNMENT_WORK), assign.Resource);
                                assign.ActualWork = new MPPWork(file, MPPUtility.getDouble(data, ASSIGNMENT_ACTUAL_WORK), assign.Resource);
                                assign.BaselineWork = new MPPWork(file, MPPUtility.getDouble(data, ASSIGNMENT_BASELINE_WORK), assign.Resource);

                                assign.Task.Work = new MPPWork(file, MPPUtility.getDouble(data, ASSIGNMENT_WORK));
                                assign.Start = new MPPDate(file, MPPUtility.getTimestamp(data, ASSIGNMENT_START));
                                assign.BaselineStart = new MPPDate(file, MPPUtility.getTimestamp(data, ASSIGNMENT_BASELINE_START));
                                if (matchingTask.PercentComplete.Percent > 0)
                                {
                                    assign.ActualStart = new MPPDate(file, assign.Start.Date);
                                }

                                assign.Finish = new MPPDate(file, MPPUtility.getTimestamp(data, ASSIGNMENT_FINISH));
                                assign.BaselineFinish = new MPPDate(file, MPPUtility.getTimestamp(data, ASSIGNMENT_BASELINE_FINISH));
                                if (matchingTask.PercentComplete.Percent == 100)
                                {
                                    assign.ActualFinish = new MPPDate(file, assign.Finish.Date);
                                }

                                assign.Units = new MPPPercent(file, MPPUtility.getDouble(data, ASSIGNMENT_UNITS) / 100.0);
                                assign.AssignmentPeakUnits = assign.Units.Percent;
                                assign.resumeDate = MPPUtility.getTimestamp(data, ASSIGNMENT_RESUME_DATE);

                                assign.Calendar = cal;


                                assign.dataPast = var2Data.getByteArray(assignID, 9);
                                assign.dataRemaining = var2Data.getByteArray(assignID, 7);


                                byte[] createdTimephased = var2Data.getByteArray(assignID, ASSIGNMENT_DATA_CREATED_KEY);
                                if (createdTimephased != null && createdTimephased.Length >= 30)
                                {
                                    assign.Created = new MPPDate(file, MPPUtility.getTimestamp(createdTimephased, 24));
                                }

                                bool matchingTaskFixedData2 = false;
                                if (fileMeta.ItemCount > (index - 1))
                                {
                                    data = fileMeta.getByteArrayValue(index);
                                    if (data != null)
                                    {
                                        matchingTaskFixedData2 = data[8] > 10 ? true : false;
                                    }
                                }

                                MPPWorkContourEnum workContour = MPPWorkContourEnum.FLAT;
                                if (!matchingTaskFixedData2)
                                {
                                    if (assign.dataRemaining != null && assign.dataRemaining.Length > 28)
                                    {
                                        workContour = (MPPWorkContourEnum) MPPUtility.getByte(assign.dataRemaining, 28);
                                    }
                                }
                                else
                                {
                                    workContour = MPPWorkContourEnum.CONTOURED;

                                }
                                assign.WorkContour = new MPPWorkContour(file, workContour);


                                processTimePhasedData14(file, assign);

                                System.DateTime projectStart = file.ProjectHeader.StartDate;
                                if (projectStart.Year < 1980)
                                {
                                    file.ProjectHeader.StartDate = assign.Start.Date;
                                }

                                System.DateTime projectFinish = file.ProjectHeader.FinishDate;
                                if (projectFinish.Year < 1980)
                                {
                                    file.ProjectHeader.FinishDate = assign.Finish.Date;
                                }


                                System.DateTime startDate = assign.Start.Date;
                                if (startDate.Ticks < file.ProjectHeader.StartDate.Ticks)
                                    file.ProjectHeader.StartDate = assign.Start.Date;
                                if (assign.Finish.Date.Ticks > file.ProjectHeader.FinishDate.Ticks)
                                    file.ProjectHeader.FinishDate = assign.Finish.Date;
                            }
                        }
                    }
                    numberStart += numberStep;
                }
                tableNumber++;
            }
        }

        private void process_214_CEdl(MPPFile file, DirectoryEntry projectDir)
        {
            DirectoryEntry currentDir;
            byte[] data, data2;
            Var2Data var2Data;
            VarMeta varMeta;
            System.Int32 loop, index;
            System.Collections.SortedList localMap;
            System.Int32 activeViewForAll = -2;

            currentDir = (DirectoryEntry) projectDir.getEntry("CEdl");

            varMeta = new VarMeta(new DocumentInputStream(((DocumentEntry) currentDir.getEntry("VarMeta"))), 12);
            var2Data = new Var2Data(varMeta, new DocumentInputStream(((DocumentEntry) currentDir.getEntry("Var2Data"))));
            FixedMeta fixedMeta = new FixedMeta(new DocumentInputStream(((DocumentEntry) currentDir.getEntry("FixedMeta"))), 10, true);
            FixedData fixedData = new FixedData(fixedMeta, new DocumentInputStream(((DocumentEntry) currentDir.getEntry("FixedData"))));
            //Examine where active filter for allFilters!

            System.Boolean filterWasDefined = false;
            for (loop = fixedData.ItemCount - 1; loop >= 0; loop--)
            {
                data = fixedData.getByteArrayValue(loop);
                MPPUtility.Decrypt(file, data, true);
                if (data.Length > 129)
                {
                    int filterID = MPPUtility.getByte(data, 128);
                    if (filterID > 0)
                    {
                        activeViewForAll = filterID;
                        filterWasDefined = true;
                        break;
                    }
                }
            }

            foreach (Filter filter in file.Filters)
            {

                if (activeViewForAll == filter.ID)
                {
                    file.DefaultFilterName = filter.Name;
                    if (!filterWasDefined)
                        break;
                    break;
                }
            }


            for (loop = 0; loop < var2Data.m_map.Count; loop++)
            {
                data = (byte[]) var2Data.m_map.GetByIndex(loop);

                localMap = new System.Collections.SortedList();
                index = 16;
                while (index < data.Length - 12)
                {
                    System.Int32 blockLength = MPPUtility.getInt(data, index);
                    System.Int32 blockType = MPPUtility.getInt(data, index + 4);
                    if (blockLength < 0 || blockLength > data.Length - index - 12)
                    {
                        break;
                    }
                    if (blockLength % 2 == 1)
                    {
                        blockLength++;
                    }
                    blockLength += 12;
                    if ((index + blockLength) > data.Length)
                    {
                        break;
                    }
                    byte[] block = new byte[blockLength];
                    System.Array.Copy(data, index, block, 0, blockLength);
                    index = index + blockLength;
                    if (!localMap.Contains(blockType))
                    {
                        localMap.Add(blockType, block);
                    }
                }

                if (localMap.Contains(641728565))
                {
                    file.DefaultVisibleItems = new System.Collections.ArrayList();
                    data2 = (byte[]) localMap[641728565];
                    int visibleItemsBlockLength = MPPUtility.getInt(data2);
                    int visibleColumnCount = (visibleItemsBlockLength - 12) / 4;
                    if (data.Length >= visibleItemsBlockLength && data2.Length >= visibleItemsBlockLength && visibleColumnCount > 0)
                    {
                        for (index = 0; index < visibleColumnCount; index++)
                        {
                            file.DefaultVisibleItems.Add(MPPUtility.getInt(data2, 12 + (index * 4)));
                        }
                    }
                }
            }
        }

		/// <summary>
		/// Builds filters from the CFilter directory in two passes. The fixed records give ID, name
		/// and menu flag; the variable records give the rules, but only for IDs the first pass
		/// kept.
		/// </summary>
		private void process_214_CFilter(MPPFile file, DirectoryEntry projectDir)
		{
			DirectoryEntry filterDir = (DirectoryEntry) projectDir.getEntry("CFilter");
			byte[] data;
			byte[] metaData;
			int itemHeaderOffset;
			int itemHeaderSkip;
			Hashtable filters = new Hashtable();
			
			
			FixedMeta fixedMeta = new FixedMeta(new DocumentInputStream(((DocumentEntry) filterDir.getEntry("FixedMeta"))), 9);
			// A protected file's filter streams are encrypted in the filter group.
			file.Pass.SetIndexGroup(MPPPassProtection.GROUP_FILTER);
			FixedData fixedData = new FixedData(110, new DocumentInputStream(((DocumentEntry) filterDir.getEntry("FixedData"))), file);
			fixedData.Decode(file);
			VarMeta varMeta = new VarMeta(new DocumentInputStream(((DocumentEntry) filterDir.getEntry("VarMeta"))), 12);
			Var2Data var2Data = new Var2Data(varMeta, new DocumentInputStream(((DocumentEntry) filterDir.getEntry("Var2Data"))), file);
			
			for (int loop = 0; loop < fixedData.ItemCount; loop++)
			{
				data = fixedData.getByteArrayValue(loop);
				metaData = fixedMeta.getByteArrayValue(loop);
				
				// If the meta data says it's deleted, skip
				if (metaData == null)
					continue;
				
				// Records are decrypted in place before any field is read. The length check below
				// applies to the decrypted buffer.
				MPPUtility.Decrypt(file, data, true);
				
				if (data.Length >= 110)
				{
					// All bits of mask 23 must be set. A value of exactly 31 also marks the filter
					// as shown in the menu.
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
						
						// When IDs repeat, the first record wins and later ones are dropped.
						if (!(filters.Contains(filter.ID)))
							filters.Add(filter.ID, filter);
					}
				}
			}
			
			// The rule blocks of these files are 36 bytes, laid out as the criteria of the views'
			// auto-filters (process_214_CView): kind at +4, field or data type at +8, value at +14,
			// string offsets at +26 and +30.
			itemHeaderOffset = 20;
			itemHeaderSkip = 36;
			for (int loop = 0; loop < var2Data.m_map.Count; ++loop)
			{
				data = (byte[]) var2Data.m_map.GetByIndex(loop);
				
				int id = MPPUtility.getShort(data, 0);
				Filter filter = (Filter) filters[id];
				
				if (filter == null)
					continue;
				
				int rules = MPPUtility.getShort(data, 14);
				
				// The class name string sits just past the rule blocks, at 20 + rules * 36 (the
				// offset stored at byte 16). Rule text strings use the same base.
				String xx = MPPUtility.getUnicodeString(data, itemHeaderOffset + rules * itemHeaderSkip);
				ClassType type = xx == "tasks" ? ClassType.TASK : xx == "resources" ? ClassType.RESOURCE : ClassType.NONE;
				
				if (type == ClassType.NONE)
					continue;
				
				filter.Type = type;
				// The filter is registered before its rules are read, so it is listed even if it
				// has no rows.
				file.addFilter(filter);
				
				
				// prime the first rule
				Filter.Row dr = null;
				Filter.ColumnTypes columnType = Filter.ColumnTypes.NONE;
				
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
					
					if (type1 == 7)
					{
						int y = MPPUtility.getShort (data, itemHeaderOffset + rule * itemHeaderSkip + 4);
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
					
					// Rule types 0 and 1 are values of that type (read or given), as in the views'
					// auto-filters.
					if (type1 >= 0 && type1 <= 1)
					{
						columnType = Filter.ColumnTypes.VALUES;
					}
					
					switch (columnType)
					{
						case Filter.ColumnTypes.AND_OR:
							dr = new Filter.Row();
							filter.Rows.Add(dr);
							dr.AndOr = (Filter.AndOrTypes) type1;
							
							break;
						
						case Filter.ColumnTypes.TEST:
							// A test opens a new row when there is no row yet, when the current
							// row already has a test, or when the current row is DEFAULT,
							// GROUP_AND or GROUP_OR. Otherwise it fills in the row that the
							// preceding AND/OR created.
							if (dr == null || dr.Test != Filter.TestTypes.UNKNOWN || dr.AndOr == Filter.AndOrTypes.DEFAULT || dr.AndOr == Filter.AndOrTypes.GROUP_AND || dr.AndOr == Filter.AndOrTypes.GROUP_OR)
							{
								dr = new Filter.Row();
								filter.Rows.Add(dr);
							}
							dr.Test = (Filter.TestTypes) type1;
							
							break;
						
						case Filter.ColumnTypes.FIELD_NAME:
							// Assumes an AND/OR or test rule came first, because dr is still null
							// before any row exists.
							dr.FieldID = MPPUtility.getShort(data, itemHeaderOffset + rule * itemHeaderSkip + 8);
							break;
						
						case Filter.ColumnTypes.VALUES:
							FilterValue fv = new FilterValue();
							dr.Values.Add(fv);
							fv.ValueType = (FilterValue.ValueTypes) type1;
							switch (fv.ValueType)
							{
								case FilterValue.ValueTypes.READ:
									int y = MPPUtility.getShort(data, itemHeaderOffset + rule * itemHeaderSkip + 30);
									// The +30 value is relative to the string area after the rule
									// blocks, not to this rule's block.
									fv.Text = MPPUtility.getUnicodeString(data, itemHeaderOffset + rules * itemHeaderSkip + y);
									fv.DataType = (FilterValue.DataTypes) MPPUtility.getShort(data, itemHeaderOffset + rule * itemHeaderSkip + 8);
									filter.RequestValues = true;
									break;
								
								case FilterValue.ValueTypes.FIELD:
									fv.Value = MPPUtility.getShort(data, itemHeaderOffset + rule * itemHeaderSkip + 8);
									break;
								
								case FilterValue.ValueTypes.VALUE:
									fv.DataType = (FilterValue.DataTypes) MPPUtility.getShort(data, itemHeaderOffset + rule * itemHeaderSkip + 8);
									switch (fv.DataType)
									{
										case FilterValue.DataTypes.BOOL:
											fv.Value = MPPUtility.getByte(data, itemHeaderOffset + rule * itemHeaderSkip + 14);
											break;
										
										case FilterValue.DataTypes.COST:
											fv.Value = MPPUtility.getDouble(data, itemHeaderOffset + rule * itemHeaderSkip + 14);
											break;
										
										case FilterValue.DataTypes.TIME:
										case FilterValue.DataTypes.DATE:
											fv.Value = MPPUtility.getDate2(data, itemHeaderOffset + rule * itemHeaderSkip + 14);
											break;
										
										case FilterValue.DataTypes.WORK:
											// Work values are truncated toward negative infinity.
											// For example, 7.9 becomes 7.
											fv.Value = System.Math.Floor(MPPUtility.getDouble(data, itemHeaderOffset + rule * itemHeaderSkip + 14));
											break;
										
										case FilterValue.DataTypes.DURATION:
											fv.Value = MPPUtility.getInt(data, itemHeaderOffset + rule * itemHeaderSkip + 14);
											break;
										
										case FilterValue.DataTypes.ENUMERATION:
											fv.Value = MPPUtility.getShort(data, itemHeaderOffset + rule * itemHeaderSkip + 14);
											break;
										
										case FilterValue.DataTypes.SHORT:
											fv.Value = MPPUtility.getShort(data, itemHeaderOffset + rule * itemHeaderSkip + 14);
											break;
										
										case FilterValue.DataTypes.PERCENT:
											fv.Value = MPPUtility.getShort(data, itemHeaderOffset + rule * itemHeaderSkip + 14);
											break;
										
										case FilterValue.DataTypes.STRING:
											y = MPPUtility.getShort(data, itemHeaderOffset + rule * itemHeaderSkip + 26);
											// 0xffff marks a rule with no stored string, which
											// gives an empty value.
											if (y != 0xffff)
												fv.Value = MPPUtility.getUnicodeString(data, itemHeaderOffset + rules * itemHeaderSkip + y);
											else
												fv.Value = "";
											break;
										
										default:
											fv.Value = MPPUtility.getShort(data, itemHeaderOffset + rule * itemHeaderSkip + 14);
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
				// Each DEFAULT row takes the AND/OR of the row before it, if that was AND or OR.
				// The carried value then passes on to later DEFAULT rows in a run.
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
		/// Builds groupings from CGrouping. Each grouping rule is a 48-byte block starting at byte
		/// 8, and the rule count is the byte at 6.
		/// </summary>
		private void process_214_CGrouping(MPPFile file, DirectoryEntry projectDir)
		{
			DirectoryEntry groupDir = (DirectoryEntry) projectDir.getEntry("CGrouping");
			byte[] data;
			byte[] metaData;
			int itemHeaderOffset = 8;
			int itemHeaderSkip = 48;
			int rule;
			Hashtable groupings = new Hashtable();
			
			
			FixedMeta fixedMeta = new FixedMeta(new DocumentInputStream(((DocumentEntry) groupDir.getEntry("FixedMeta"))), 9, true);
			
			// Fixed meta entries of 10 bytes select the larger 0xE6 (230) byte record size.
			// Otherwise records are 110 bytes, as are files with no meta entries.
			from12 = fixedMeta.ItemCount > 0?fixedMeta.getByteArrayValue(0).Length == 10:false;
			
			int gs = from12?0xE6:110;
			
			// A protected file's grouping streams are encrypted in the grouping group.
			file.Pass.SetIndexGroup(MPPPassProtection.GROUP_GROUPING);
			FixedData fixedData = new FixedData(gs, new DocumentInputStream(((DocumentEntry) groupDir.getEntry("FixedData"))), file);
			fixedData.Decode(file);
			VarMeta varMeta = new VarMeta(new DocumentInputStream(((DocumentEntry) groupDir.getEntry("VarMeta"))), 12);
			Var2Data var2Data = new Var2Data(varMeta, new DocumentInputStream(((DocumentEntry) groupDir.getEntry("Var2Data"))), file);
			
			for (int loop = 0; loop < fixedData.ItemCount; loop++)
			{
				data = fixedData.getByteArrayValue(loop);
				metaData = fixedMeta.getByteArrayValue(loop);
				
				// If the meta data says it's deleted, skip
				if (metaData == null)
					continue;
				
				MPPUtility.Decrypt(file, data, true);
				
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
					
					// Byte 108 is cast directly to ClassType.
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
				
				grp.ShowSummaryTasks = MPPUtility.getByte(data, 4) == 1;
				grp.GroupAssignments = MPPUtility.getByte(data, 7) == 1;
				rules2 = MPPUtility.getByte(data, 6);
				
				file.addGroup(grp);
				
				for (rule = 0; rule < rules2; ++rule)
				{
					gb = new Group.GroupBy();
					
					gb.FieldName = MPPUtility.getShort(data, itemHeaderOffset + rule * itemHeaderSkip);
					gb.FieldType = MPPUtility.getShort(data, itemHeaderOffset + rule * itemHeaderSkip + 5);
					gb.Order = MPPUtility.getShort(data, itemHeaderOffset + rule * itemHeaderSkip + 4) == 1;
					
					gb.CellBackground = MPPUtility.getShort(data, itemHeaderOffset + rule * itemHeaderSkip + 12);
					// Only the low 4 bits of the short at +13 give the pattern.
					gb.Pattern = MPPUtility.getShort(data, itemHeaderOffset + rule * itemHeaderSkip + 13) & 15;
					
					gb.Style = new TextStyle();
					int ff = MPPUtility.getByte(data, itemHeaderOffset + rule * itemHeaderSkip + 8);
					int typ = MPPUtility.getByte(data, itemHeaderOffset + rule * itemHeaderSkip + 9);
					int clr = MPPUtility.getByte(data, itemHeaderOffset + rule * itemHeaderSkip + 10);
					// Style byte bits: 1 is bold, 2 is italic, 4 is underline.
					gb.Style.Bold = (typ & 1) != 0;
					gb.Style.Italic = (typ & 2) != 0;
					gb.Style.Underline = (typ & 4) != 0;
					gb.Style.color = clr;
					
					// Font name and size are set only when the font index is known. Otherwise the
					// TextStyle keeps its defaults.
					if (file.MPPFonts.ContainsKey(ff))
					{
						gb.Style.FontName = ((MPPFont) file.MPPFonts[ff]).FontName;
						gb.Style.FontSize = ((MPPFont) file.MPPFonts[ff]).FontSize;
					}
					
					gb.Interval = new Group.GroupInterval();
					gb.Interval.GroupOn = (Group.GroupOn) MPPUtility.getByte(data, itemHeaderOffset + rule * itemHeaderSkip + 14);
					int sep = MPPUtility.getByte(data, itemHeaderOffset + rule * itemHeaderSkip + 16);
					int skip = MPPUtility.getByte(data, itemHeaderOffset + rule * itemHeaderSkip + 32);
					
					gb.Interval.StartAt = MPPUtility.getInt(data, itemHeaderOffset + rule * itemHeaderSkip + 24);
					gb.Interval.Interval = MPPUtility.getInt(data, itemHeaderOffset + rule * itemHeaderSkip + 40);
					
					grp.Rows.Add(gb);
				}
			}
		}

        private void process_214_CTable(MPPFile file, DirectoryEntry projectDir)
        {
            DirectoryEntry dir = (DirectoryEntry)projectDir.getEntry("CTable");

            FixedMeta fixedMetaSrc1 = null;

            FixedMeta fixedMetaSrc2 = new FixedMeta(new DocumentInputStream(((DocumentEntry)dir.getEntry("FixedMeta"))), 10, true);
            FixedMeta fixedMetaSrc3 = new FixedMeta(new DocumentInputStream(((DocumentEntry)dir.getEntry("FixedMeta"))), 10);

            bool offsets = true;
            int loop;

            // If the first short of every FixedMeta item is zero, the reader built without the
            // extra flag is used; one non-zero value selects the other reader.
            for (loop = 0; loop < fixedMetaSrc3.ItemCount; loop++)
            {
                if (MPPUtility.getShort(fixedMetaSrc3.getByteArrayValue(loop)) != 0)
                {
                    offsets = false;
                    break;
                }
            }

            fixedMetaSrc1 = offsets ? fixedMetaSrc3 : fixedMetaSrc2;

            // A protected file's table streams are encrypted in the table group.
            file.Pass.SetIndexGroup(MPPPassProtection.GROUP_TABLE);
            FixedData tableFixedData = new FixedData(fixedMetaSrc1, new DocumentInputStream(((DocumentEntry)dir.getEntry("FixedData"))), file);

            tableFixedData.Decode(file);

            VarMeta tableVarMeta = new VarMeta(new DocumentInputStream(((DocumentEntry)dir.getEntry("VarMeta"))), ASSIGNMENT_START);

            Var2Data varMeta2Data = new Var2Data(tableVarMeta, new DocumentInputStream(((DocumentEntry)dir.getEntry("Var2Data"))), file);

            int itemCount = tableFixedData.ItemCount;
            byte[] data;
            byte[] metaData;
            byte[] column_data;
            byte[] tableExData;
            Table table;
            string tableName;
            int NameMissing = 0;

            for (int row = 0; row < itemCount; row++)
            {
                data = tableFixedData.getByteArrayValue(row);
                // The metadata index matches the data row, whether or not nameless tables were
                // skipped earlier.
                metaData = fixedMetaSrc1.getByteArrayValue(row);
                if (data != null && data.Length > 0)
                {
                    MPPUtility.Decrypt(file, data, true);
                    column_data = varMeta2Data.getByteArray(tableVarMeta.getOffset(MPPUtility.getInt(data, 0), TABLE_COLUMN_DATA));
                    tableExData = varMeta2Data.getByteArray(tableVarMeta.getOffset(MPPUtility.getInt(data, 0), TABLE_COLUMN_DATA_EX));
                    // When extended column data exists it replaces the basic column data.
                    if (tableExData != null)
                    {
                        column_data = tableExData;
                    }

                    // Entries flagged as deleted, or with no metadata, produce no table.
                    if (metaData != null && metaData[0] != FLAGS.DELETED_NORMAL)
                    {
                        table = new Table();
                        table.ID = MPPUtility.getInt(data, 0);
                        tableName = MPPUtility.getUnicodeString(data, 4);
                        tableName = MPPUtility.RemoveAmp(tableName);
                        table.Name = tableName;

                        // A table whose name is empty after removing ampersands is not added.
                        if (table.Name == string.Empty)
                        {
                            NameMissing++;
                            continue;
                        }

                        table.ResourceFlag = MPPUtility.getShort(data, 108) == 1;
                        table.ShowInMenu = ((MPPUtility.getByte(metaData, 8) & 8) != 0);
                        // Without column data, the date format defaults to 255 and the row height
                        // to 1.
                        table.DateFormat = (byte)(column_data == null ? 255 : MPPUtility.getByte(column_data, 7));
                        table.RowHeight = (byte)(column_data == null ? 1 : MPPUtility.getByte(column_data, 6));

                        int pos = -1;
                        bool auto = true;

                        if (column_data != null)
                        {
                            // This scans two-byte values from offset 8 for the 0xff00 marker; y
                            // advances twice per pass, so the scan moves in steps of two bytes.
                            for (int y = 8; y < column_data.Length - 4; ++y)
                            {
                                int ptr = MPPUtility.getShort(column_data, y);
                                ++y;
                                if (ptr == 0xff00)
                                {
                                    pos = y + 1;
                                    break;
                                }
                            }
                        }

                        // Bit 2 of the byte after the marker sets auto-adjust; if there is no
                        // marker, auto-adjust stays true.
                        if (pos > -1)
                        {
                            auto = ((MPPUtility.getByte(column_data, pos) & 2) != 0);
                        }

                        table.AutoAdjust = auto;

                        // The table is registered before its columns are read, and is kept even
                        // when it has no column data.
                        file.addTable(table);

                        processColumnData(table, column_data);

                        if (table.Columns.Count > 0)
                        {
                            // The first column is locked unless its field type is 0xffff.
                            table.LockFirstColumn = ((Column)table.Columns[0]).FieldType != 0xffff;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This method extracts the table columns from the
        /// Microsoft Project file.
        /// </summary>
        /// <param name="table">Parent table.</param>
        /// <param name="data">Table property data.</param>
        private void processColumnData(Table table, byte[] data)
        {
            // Null data leaves the table with no columns.
            if (data == null)
            {
                return;
            }

            // The stored count is one less than the number of columns. The records start at byte
            // 12 and are 115 bytes long (as the 2010 and 2013 samples store them): the field at 0
            // (the scheduled Start, Finish and Duration in their 2010 numbering), the width at 4,
            // the alignment at 7 (0 left, 1 centre, 2 right; the samples store one, used for the
            // title and the data), the wrapping flags at 9 (value 2: the text wraps) and the
            // column's own title from byte 13.
            int numcolumns = MPPUtility.getShort(data, 4) + 1;
            for (int offset = 12, loop = 0; loop < numcolumns && offset + 115 <= data.Length; loop++, offset += 115)
            {
                Column column = new Column(table);
                column.FieldType = SwitchScheduled(MPPUtility.getShort(data, offset));
                column.Width = MPPUtility.getByte(data, offset + 4);
                string title = MPPUtility.getUnicodeString(data, offset + 13);
                if (title != null && title.Length > 0)
                {
                    column.Title = title;
                }
                column.AlignTitle = column.AlignData = Math.Min(MPPUtility.getByte(data, offset + 7) & 3, 2) + 1;
                column.TextWrapping = (MPPUtility.getByte(data, offset + 9) & 2) != 0;
                table.addColumn(column);
            }
        }
    }
}

/*
 * Reads the project's "Props" stream and copies its global settings into the MPPFile. A decrypted
 * copy of the raw bytes builds file.Options, and a Props12 map parsed from the same stream
 * supplies, in order: task and resource custom field names, custom field attributes and graphical
 * indicator criteria, WBS and outline code rows, header strings and dates, culture, and the time,
 * default and currency settings. The map then goes to processSubProjectsData. Last, the "Props"
 * streams of the TBkndTask and TBkndRsc subdirectories add more field names. Any exception except
 * SubprojectNotFoundException is swallowed, so whatever was set before a failure stays set and the
 * later steps are skipped.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Globalization;
using Velvario.ZENBETRO.poifs.filesystem;

#pragma warning disable 1591



namespace Velvario.ZENBETRO.Mpp
{
	/// <summary>
	/// This class is used to process the PROPS for MSProject
	/// </summary>
	internal partial class MPP12File
	{
		
		/// <summary>
		/// This method extracts and collates global property data.
		/// </summary>
		/// <param name="file">Parent MPP file</param>
		/// <param name="projectDir">Root directory</param>
		private void processPropertyData(MPPFile file, Velvario.ZENBETRO.poifs.filesystem.DirectoryEntry projectDir, SortedList TUID)
		{
			// Everything below runs in one try block, so a missing entry, a bad cast or an
			// out-of-range read at any step ends the whole method quietly and leaves all later
			// settings at their previous values.
			try
			{
				/* 
				 * process properties typical of all MPP Streams
				 */
				DocumentEntry docEntry = (DocumentEntry) projectDir.getEntry("Props");
				// The whole stream is read into one buffer sized from its length. This buffer is
				// used only to build Options.
				DocumentInputStream inStream = new DocumentInputStream(docEntry);

				byte[] data = new byte[(int)inStream.Length];

				inStream.Read(data, 0, (int)inStream.Length);

				// The buffer goes through MPPUtility.Decrypt before Options is built from it.
				MPPUtility.Decrypt(file, data, false);

				/* create a default Options instance for use */

				file.Options = new Options(data);

				// Props12 opens its own DocumentInputStream over the same "Props" entry. It parses
				// the stream separately and does not use the buffer handled above.
				Props12 props12 = new Props12(new DocumentInputStream((DocumentEntry)projectDir.getEntry("Props")));

				// The buffer is no longer needed once Options exists. From here on, only the
				// props12 map is read.
				data = new byte[0];

				/* 
				 * Populate the CustomField names first because these are required in other areas.
				 */

				if(props12.m_map.ContainsKey(Props.TASK_CUSTOM_FIELDS_NAMES))
				{
					// The names block is a run of null-terminated UTF-16 strings placed one after
					// another. pos is the byte offset of the current string and field is its
					// 1-based ordinal in the run.
					int pos = 0;
					byte[] data2 = (byte[])props12.m_map[Props.TASK_CUSTOM_FIELDS_NAMES];
					string name = "";
					int field = 0;
					int type;
					while(pos < data2.Length)
					{
						name = MPPUtility.getUnicodeString(data2, pos);
						// Each string takes two bytes per character plus a two-byte terminator. A
						// five-character name moves pos from 0 to 12, and an empty string moves it
						// by 2.
						pos += (name.Length + 1) * 2;
						// field counts every string, empty or not. A name's place in the run, not
						// the number of names seen so far, picks its target field.
						field++;
						if(name != null && !name.Equals(""))
						{
							type = -1;
							// Maps the ordinal to an index into file.Task_Custom_Fields. The 119th
							// string goes to 51, the 120th to ASSIGNMENT_UNITS and the 139th to
							// 282. Ordinals with no case, such as 1 to 118, 149 or 161, leave type
							// at -1, and that name is dropped.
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
							
							// Only mapped ordinals with a non-empty name overwrite a custom
							// field's Name. All other fields keep their existing names.
							if (type != -1)
							{
								((CustomField) file.Task_Custom_Fields[type]).Name = name;
							}
						}
					}
				}

				// Resource names use the same string layout and advancing rule as the task names
				// above. They have their own ordinal table and write into
				// file.Resource_Custom_Fields.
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
							// Resource ordinals map to different indices than the task ordinals.
							// The 53rd string goes to 8 and the 83rd to ASSIGNMENT_COST. Ordinals
							// 1 to 52, 133 to 145 and 186 to 207 have no case and are ignored.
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
					// The directory of per-field blocks starts at byte 8. Each entry is 8 bytes: a
					// field id, then the byte offset of that field's block.
					int offset = 8;
					SortedList formulae = new SortedList();

					byte[] data2 = (byte[])props12.m_map[Props.CUSTOM_FIELDS_PROPS];
					// val32 is the int at byte 0. It serves as the end offset of the block that
					// comes last in id order.
					int val32 = MPPUtility.getInt(data2, 0);
					int a = MPPUtility.getInt(data2, 4);
					if(a > 0)
					{
						// Pair k is read from bytes 8+8k and 12+8k. With a = 2, the pairs sit at
						// 8..15 and 16..23. A repeated id makes SortedList.Add throw, which ends
						// processing through the outer catch.
						for(int val = 0; val < a; val ++)
						{
							int id = MPPUtility.getInt(data2, offset + val * 8);
							int at = MPPUtility.getInt(data2, offset + val * 8 + 4);
							formulae.Add(id, at);
						}
						// SortedList keeps the ids in ascending order. The int.MaxValue sentinel
						// always sorts last, so every real entry has a following entry whose value
						// can act as its end offset.
						formulae.Add(int.MaxValue, val32);
						// Each block runs from its own start to the start of the next entry in id
						// order. With ids 10 at 100 and 20 at 160 and val32 = 200, field 10 gets
						// bytes 100..159 and field 20 gets bytes 160..199.
						for(int val = 0; val < a; val ++)
						{
							int id = (int)formulae.GetKey(val);
							int start = (int)formulae[id];
							// Each step reads only the entry after it, which still holds an int
							// offset. Earlier entries have already been replaced by byte arrays,
							// and the cast at this line depends on that order.
							int end = (int)formulae.GetByIndex(val + 1);
							int x = end - start;
							// A negative start, a negative length, or a block running past the
							// buffer throws. The outer catch absorbs that throw, so no custom
							// field attributes and nothing after them get processed.
							if(start < 0 || x < 0 || (long)start + x > data2.Length)
							{
								throw new ArgumentOutOfRangeException("data2");
							}
							byte[] formuladata = new byte[x];
							System.Array.Copy(data2, start, formuladata, 0, x);
							formulae[id] = formuladata;
						}
						// The sentinel is removed so the loop below sees only real field ids. When
						// a is zero or negative, formulae stays empty and the loop below does
						// nothing.
						formulae.Remove(int.MaxValue);
					}

		/* iterate through the keys */
			foreach(DictionaryEntry dictionaryEntry in formulae)
			{
				// The low 16 bits of the id give the index into the custom field table. The flag
				// is true only when both bits of 0x0C000000 are set.
				int fieldID = (int)dictionaryEntry.Key;
				int fieldType = fieldID & 0x0000FFFF;
				bool task = ((fieldID & 0x0C000000) == 0x0C000000);
				
			CustomField customField = (CustomField)(task ? (file.Resource_Custom_Fields[fieldType]) : (file.Task_Custom_Fields[fieldType]));
			byte[] metaData = (byte[])dictionaryEntry.Value;
						

				// Byte 0 holds the attribute bits and byte 2 the rollup code. The rollup code is
				// cast straight to CustomField.Rollups whatever the attribute bits say.
				int attributes = MPPUtility.getByte(metaData, 0);
				int rollup = MPPUtility.getByte(metaData, 2);

				// The checks run in sequence. When both mask tests match, ValueList overwrites
				// Formula.
				if((attributes & ASSIGNMENT_FINISH) != 0)
				{
					customField.CustomAttribute = CustomField.CustomAttributes.Formula;
				}
				if((attributes & DURATION_CONFIRMED_MASK) != 0)
				{
					customField.CustomAttribute = CustomField.CustomAttributes.ValueList;
				}
				// Bit 64 sets Rollup and bit 128 sets UseFormula. Bit 128 is tested second, so it
				// wins when both are set.
				if((attributes & 64) != 0)
				{
					customField.Calculation = CustomField.Calculations.Rollup;
				}

				if((attributes & 128) != 0)
				{
					customField.Calculation = CustomField.Calculations.UseFormula;
				}

					customField.Rollup = (CustomField.Rollups)rollup;

				if((attributes & 2) != 0)
				{
					customField.Value = CustomField.Values.GraphicalIndicators;
				}

				// This test reads the property rather than bit 2 again. A field whose Value was
				// already GraphicalIndicators has its criteria parsed too.
				if(customField.Value == CustomField.Values.GraphicalIndicators)
				{
					customField.Indicators = new GraphicalIndicators(fieldType, task);
					// Bit 1 of the same attribute byte controls whether values are shown next to
					// the indicators.
					customField.Indicators.ShowValues = !((attributes & 1) == 0);
					
					// There are three criteria lists, numbered 0 to 2. Their bounds come from four
					// consecutive ints starting at ASSIGNMENT_RESUME_DATE, and list k spans from
					// int k to int k+1.
					for(int type = 0; type < 3; type++)
					{
						int firstRow = MPPUtility.getInt(metaData, (type * 4) + ASSIGNMENT_RESUME_DATE);
						int lastRow = MPPUtility.getInt(metaData, ((type + 1) * 4) + ASSIGNMENT_RESUME_DATE);
						// If the four ints are 40, 40, 90, 120, list 0 has length 0 and is
						// skipped. List 1 is 50 bytes starting at 40, and list 2 is 30 bytes
						// starting at 90.
						int x = lastRow - firstRow;

						if(x <= 0)
						{
							continue;
						}
						// A list that would start before the buffer or run past its end throws.
						// The outer catch ends all remaining processing.
						if(firstRow < 0 || (long)firstRow + x > metaData.Length)
						{
							throw new ArgumentOutOfRangeException("metaData");
						}
						byte[] row = new byte[x];
						System.Array.Copy(metaData, firstRow, row, 0, x);
						
						// val is advanced only inside the body, by the size of each field read.
						// Rows keep being parsed until the list's bytes are used up.
						for(int val = 0; val < x;)
						{
							// Each row is added to the criteria list at index type before its
							// fields are filled, so a read that throws halfway leaves a partly
							// filled row behind.
							ArrayList criteria = (ArrayList)(customField.Indicators.Criterias[type]);
							GraphicalIndicators.Row rowItem = new GraphicalIndicators.Row();
							criteria.Add(rowItem);

							// A row starts with two ints, an image id and a test code. The test
							// code decides how many values follow.
							rowItem.ImageID = MPPUtility.getInt(row, val);
							val += 4;
							
							rowItem.Test = (GraphicalIndicators.TestTypes)MPPUtility.getInt(row, val);
							val += 4;

							// GetValuesCount gives the number of operand values the test expects.
							// Each value begins with an int giving its kind.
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
										// A literal value carries a 2-byte data type tag, and the
										// tag decides how many payload bytes are consumed.
										GraphicalIndicators.Value.DataTypes dataType = (GraphicalIndicators.Value.DataTypes)MPPUtility.getShort(row, val);
										val += 2;

										switch(dataType)
										{
											case (GraphicalIndicators.Value.DataTypes.DURATION):
											{
												// A duration reads a 4-byte int but moves on 6
												// bytes, so 2 more bytes of the payload are passed
												// over.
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
												// A boolean reads one byte and takes up two.
												value.Data = MPPUtility.getByte(row, val);
												val += 2;
												break;
											}

											case (GraphicalIndicators.Value.DataTypes.DATE):
											{
												// A date is read 2 bytes past the tag end, and the
												// payload takes up 4 bytes in total.
												value.Data = MPPUtility.getDate(row, val + 2);
												val += 4;
												break;
											}

											case (GraphicalIndicators.Value.DataTypes.STRING):
											{
												// A string payload is null-terminated UTF-16. "High"
												// moves val on by 10 bytes.
												value.Data = MPPUtility.getUnicodeString(row, val);
												val += (((string)value.Data).Length + 1) * 2;
												break;
											}
										}
										
										// A data type tag with no case consumes only its 2 bytes.
										break;
									}

									case (GraphicalIndicators.Value.ValueTypes.FIELD):
									{
										// A field reference reads a short but takes up 4 bytes. A
										// value kind that is neither VALUE nor FIELD consumes
										// nothing beyond its 4-byte kind.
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

					// Only the row count, a short at the start of the entry, is read. The loop
					// adds that many default-constructed WBSCode.Row objects.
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

					// Parsing starts at offset ASSIGNMENT_FINISH. When the int there equals the
					// 0xFF000000 marker, a further ASSIGNMENT_RESUME_DATE bytes are skipped before
					// the row count.
					int pos = ASSIGNMENT_FINISH;
					/* number of rows */
					int a = MPPUtility.getInt(data2, pos);
					
					if(a == unchecked((int)0xFF000000))
					{
						pos += ASSIGNMENT_RESUME_DATE;
					}
					
					pos += 4;
					// The count is read only when at least four bytes are left after pos.
					// Otherwise no mask rows are added, although ProcessCodes still runs.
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
					// Each mask row is ASSIGNMENT_START bytes long: a short sequence, a short
					// length and a UTF-16 separator starting 4 bytes in. Level is 1-based, while
					// MaskTable is keyed by the 0-based val.
					for(int val = 0; val < a; val ++)
					{
						rowData = new OutlineCode.MaskCode();
						rowData.Level = (val + 1);
						rowData.Sequence = MPPUtility.getShort(data2, pos);
						rowData.Length = MPPUtility.getShort(data2, pos + 2);
						rowData.Separator = MPPUtility.getUnicodeString(data2, pos + 4);
						file.Outline_Code.MaskTable.Add(val, rowData);
						pos += ASSIGNMENT_START;
					}
					
					// ProcessCodes runs once MaskTable holds every level read here.
					file.Outline_Code.ProcessCodes();
				}

				// Header strings and timestamps are copied only when their keys are present, so
				// absent keys leave the existing header values alone.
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

				// IsFirst is cleared only when both StartDate and FinishDate differ from
				// DateTime.MinValue. In every other case it keeps its current value.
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
					// The culture id is read as a short and passed to the CultureInfo(int)
					// constructor. An unknown or invalid id throws there, and the empty catch
					// keeps the previous FileCulture and lets processing go on.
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
				// processSubProjectsData uses the same map and the caller's TUID list. A
				// SubprojectNotFoundException from it is the one failure passed back to the
				// caller.
				processSubProjectsData(file, props12, TUID);
	
				DateTimeSettings dateTimeSettings = file.DateTimeSettings;
				
				// These settings are read without a ContainsKey check. What lands in them for a
				// missing key depends on the Props12 getters.
				dateTimeSettings.setDefaultStartTime = props12.getTime(Props.START_TIME);
				dateTimeSettings.setDefaultEndTime = props12.getTime(Props.END_TIME);

				DefaultSettings defaultSettings = file.DefaultSettings;
				
				defaultSettings.setDefaultDurationUnits = (TimeUnitsEnum)props12.getShort(Props.DURATION_UNITS);
				defaultSettings.setDefaultDaysPerMonth = props12.getShort(Props.DAYS_PER_MONTH);
				// Hours are stored as minutes and converted with float division. 480 gives 8.0 and
				// 450 gives 7.5.
				defaultSettings.setDefaultHoursInDay = (float)props12.getInt(Props.HOURS_PER_DAY) / 60;
				defaultSettings.setDefaultHoursInWeek = (float)props12.getInt(Props.HOURS_PER_WEEK) / 60;
				// Both rates are built as hourly MPXRate values from the stored doubles.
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

				// UpdateCurrencyFormat runs after all four currency settings are assigned, so the
				// format it builds reflects the values read here.
				file.UpdateCurrencyFormat();
				

				/* read data in the 'TBkndTask' and "TBkndRsc" directories */
				{

				// The task subdirectory has its own "Props" stream. Reassigning props12 drops the
				// main map, which is not needed after this point.
				DirectoryEntry taskDir = (DirectoryEntry)projectDir.getEntry("TBkndTask");
				props12 =  new Props12(new DocumentInputStream((DocumentEntry)taskDir.getEntry("Props")));

				if(props12.m_map.ContainsKey(0x04400001))
				{
					byte[] data3 = (byte[])props12.m_map[0x04400001];
					// In the entry under this key, the entry count is the int at byte 8. Each
					// entry is then 8 bytes starting at byte 12: a field id, then a section
					// offset.
					int pos = 8;					
					int field = MPPUtility.getInt(data3, pos);

					pos += 4;

					for(int index = 0; index < field; index ++)
					{
						int id = MPPUtility.getInt(data3, pos);

						pos += 4;

						int section = MPPUtility.getInt(data3, pos);

						pos += 4;

						// The name string starts 4 bytes past the section offset the entry gives.
						section += 4;

						string name = MPPUtility.getUnicodeString(data3, section);
						// The mask keeps the low 16 bits, including the 0x8000 flag bit. An id of
						// 0x0000800A gives documented_id 0x800A with isEntEnt true.
						int documented_id = (id & 0x0000FFFF);
						bool isEntEnt = ((id & 0x00008000) == 0x00008000);

						// Flagged ids go into the enterprise table under their documented_id. All
						// other ids rename the task custom field at that index.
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

				// Resource names follow the same layout and rules as the task block above. They
				// write into the resource enterprise table and the resource custom fields.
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
				// Only this exception type reaches the caller. The bare catch below discards every
				// other failure.
				throw e;
			}
			catch
			{
			}
		}
	}
}

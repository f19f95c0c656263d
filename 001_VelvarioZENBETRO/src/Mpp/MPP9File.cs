/*
 * Reads the project properties stream of a compound document into an MPPFile. It fills in options,
 * custom field names and attributes, graphical indicator criteria, enterprise custom fields, WBS
 * and outline code definitions, header dates and flags, file culture, subprojects, and timesheet,
 * default and currency settings. processPropertyData opens the "Props" entry twice: once as raw
 * bytes that are XOR-decoded for Options, and once through Props9, whose m_map of keyed byte
 * blocks feeds every later step. Most blocks are handled only when their key is present, and the
 * order of steps matters: the standard name and attribute steps need their CustomField entries to
 * exist already, while the enterprise steps add fields that later lookups find. One try block
 * spans all steps and absorbs every exception except SubprojectNotFoundException, so a failure
 * leaves earlier steps applied and skips the rest; checkRange guards each slice copied out of an
 * attribute block.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Globalization;
using Velvario.ZENBETRO.poifs.filesystem;
namespace Velvario.ZENBETRO.Mpp
{
	
	internal partial class MPP9File
	{
		
		/// <summary>
		/// Populates file from the Props stream under projectDir in a single pass. TUID is not read
		/// here; it is only handed on to processSubProjectsData. Because the try block covers every
		/// step, an early failure also skips all later blocks, including the timesheet, default and
		/// currency settings at the end.
		/// </summary>
		private void  processPropertyData(MPPFile file, DirectoryEntry projectDir, System.Collections.SortedList TUID)
		{
			try
			{
				// The "Props" stream is looked up by name. The same entry is opened again below
				// for Props9, so the two readers each start independently at the beginning of the
				// stream.
				DocumentEntry propsEntry = (DocumentEntry) projectDir.getEntry("Props");
				DocumentInputStream propsStream = new DocumentInputStream(propsEntry);
				
				// Props file is encrypted. (not that it matters)
				// Code copied from POI Tracker
				byte[] buf = new byte[propsStream.Length];
				// The whole stream is read into buf in one call, sized from the stream length,
				// before any decoding takes place.
				propsStream.Read(buf, 0, (int) propsStream.Length);
				// Byte 3 serves as the XOR mask. A zero there leaves the bytes unchanged;
				// otherwise every byte, byte 3 included, is XORed with it, so byte 3 itself
				// becomes zero after decoding. For example, with mask 0x5A a stored 0x5B becomes
				// 0x01.
				if (buf[3] != 0)
				{
					// streams (visiodoc.vsd) which are not encrypted are left as they are
					byte encodingMask = buf[3];
					for (int i = 0; i < buf.Length; i++)
						buf[i] = (byte) (buf[i] ^ encodingMask);
				}
				
				// Options is built from the decoded bytes, so this step must follow the XOR loop.
				file.Options = new Options(buf);
            
				// Props9 parses its own fresh stream over the same entry rather than buf. Every
				// later block is looked up by key in its m_map.
				Props9 props = new Props9(new DocumentInputStream((DocumentEntry) projectDir.getEntry("Props")));
				// Drops the reference to the decoded bytes, which are not used after Options is
				// built.
				buf = new byte[0];
				
				// get the custom field names first
				byte[] data;
				// The task name block is a run of zero-terminated UTF-16 strings. The position of
				// a string in the run, not any stored id, decides which task custom field it
				// names.
				if (props.m_map.ContainsKey(Props.TASK_CUSTOM_FIELDS_NAMES))
				{
					int offset = 0;
					data = (byte[]) props.m_map[Props.TASK_CUSTOM_FIELDS_NAMES];
					
					System.String s = "";
					int index = 0;
					while (offset < data.Length)
					{
						// The advance below counts two bytes per character plus a two-byte
						// terminator, so "Cost" moves offset by (4 + 1) * 2 = 10.
						s = MPPUtility.getUnicodeString(data, offset);
						offset += ((s.Length + 1) * 2);
						
						// index is 1-based and advances for every string, empty ones included, so
						// an empty slot still shifts the numbering of every later name.
						++index;
						if (s != null && s.Equals("") == false)
						{
							// id mapping
							int fieldID = - 1;
							
							// Maps the 1-based position to a task custom field key. For example,
							// the 119th string names field 51 and the 139th names field 282.
							// Positions with no case, such as 149, 161 or 258 to 278, leave
							// fieldID at -1 and their name is dropped.
							switch (index)
							{
								
								case 119: 
									fieldID = 51; 
									break;
								
								case 120: 
									fieldID = ASSIGNMENT_UNITS; 
									break;
								
								case 121: 
									fieldID = 57; 
									break;
								
								case 122: 
									fieldID = 60; 
									break;
								
								case 123: 
									fieldID = 63; 
									break;
								
								case 124: 
									fieldID = 66; 
									break;
								
								case 125: 
									fieldID = 67; 
									break;
								
								case 126: 
									fieldID = 68; 
									break;
								
								case 127: 
									fieldID = 69; 
									break;
								
								case 128: 
									fieldID = ASSIGNMENT_ACTUAL_WORK; 
									break;
								
								case 129: 
									fieldID = 52; 
									break;
								
								case 130: 
									fieldID = 53; 
									break;
								
								case 131: 
									fieldID = 55; 
									break;
								
								case 132: 
									fieldID = 56; 
									break;
								
								case 133: 
									fieldID = 58; 
									break;
								
								case 134: 
									fieldID = 59; 
									break;
								
								case 135: 
									fieldID = 61; 
									break;
								
								case 136: 
									fieldID = ASSIGNMENT_WORK; 
									break;
								
								case 137: 
									fieldID = 64; 
									break;
								
								case 138: 
									fieldID = 65; 
									break;
								
								case 139: 
									fieldID = 282; 
									break;
								
								case 140: 
									fieldID = 283; 
									break;
								
								case 141: 
									fieldID = 284; 
									break;
								
								case 142: 
									fieldID = 285; 
									break;
								
								case 143: 
									fieldID = 286; 
									break;
								
								case 144: 
									fieldID = 287; 
									break;
								
								case 145: 
									fieldID = 288; 
									break;
								
								case 146: 
									fieldID = 289; 
									break;
								
								case 147: 
									fieldID = 290; 
									break;
								
								case 148: 
									fieldID = 291; 
									break;
								
								case 150: 
									fieldID = 87; 
									break;
								
								case 151: 
									fieldID = 88; 
									break;
								
								case 152: 
									fieldID = 89; 
									break;
								
								case 153: 
									fieldID = 90; 
									break;
								
								case 154: 
									fieldID = 91; 
									break;
								
								case 155: 
									fieldID = 302; 
									break;
								
								case 156: 
									fieldID = 303; 
									break;
								
								case 157: 
									fieldID = 304; 
									break;
								
								case 158: 
									fieldID = 305; 
									break;
								
								case 159: 
									fieldID = 306; 
									break;
								
								case 160: 
									fieldID = 103; 
									break;
								
								case 162: 
									fieldID = 104; 
									break;
								
								case 164: 
									fieldID = 105; 
									break;
								
								case 166: 
									fieldID = 275; 
									break;
								
								case 168: 
									fieldID = 276; 
									break;
								
								case 170: 
									fieldID = 277; 
									break;
								
								case 172: 
									fieldID = 278; 
									break;
								
								case 174: 
									fieldID = 279; 
									break;
								
								case 176: 
									fieldID = 280; 
									break;
								
								case 178: 
									fieldID = 281; 
									break;
								
								case 185: 
									fieldID = 265; 
									break;
								
								case 186: 
									fieldID = 266; 
									break;
								
								case 187: 
									fieldID = 267; 
									break;
								
								case 188: 
									fieldID = 268; 
									break;
								
								case 189: 
									fieldID = 269; 
									break;
								
								case 190: 
									fieldID = 270; 
									break;
								
								case 191: 
									fieldID = 271; 
									break;
								
								case 192: 
									fieldID = 272; 
									break;
								
								case 193: 
									fieldID = 273; 
									break;
								
								case 194: 
									fieldID = 274; 
									break;
								
								case 195: 
									fieldID = 317; 
									break;
								
								case 196: 
									fieldID = 318; 
									break;
								
								case 197: 
									fieldID = 319; 
									break;
								
								case 198: 
									fieldID = 320; 
									break;
								
								case 199: 
									fieldID = 321; 
									break;
								
								case 200: 
									fieldID = 322; 
									break;
								
								case 201: 
									fieldID = 323; 
									break;
								
								case 202: 
									fieldID = 324; 
									break;
								
								case 203: 
									fieldID = 325; 
									break;
								
								case 204: 
									fieldID = 326; 
									break;
								
								case 205: 
									fieldID = 327; 
									break;
								
								case 206: 
									fieldID = 328; 
									break;
								
								case 207: 
									fieldID = 329; 
									break;
								
								case 208: 
									fieldID = 330; 
									break;
								
								case 209: 
									fieldID = 331; 
									break;
								
								case 210: 
									fieldID = 332; 
									break;
								
								case 211: 
									fieldID = 333; 
									break;
								
								case 212: 
									fieldID = 334; 
									break;
								
								case 213: 
									fieldID = 335; 
									break;
								
								case 214: 
									fieldID = 336; 
									break;
								
								case 215: 
									fieldID = 307; 
									break;
								
								case 216: 
									fieldID = 308; 
									break;
								
								case 217: 
									fieldID = 309; 
									break;
								
								case 218: 
									fieldID = 310; 
									break;
								
								case 219: 
									fieldID = 311; 
									break;
								
								case 220: 
									fieldID = 312; 
									break;
								
								case 221: 
									fieldID = 313; 
									break;
								
								case 222: 
									fieldID = 314; 
									break;
								
								case 223: 
									fieldID = 315; 
									break;
								
								case 224: 
									fieldID = 316; 
									break;
								
								case 228: 
									fieldID = 416; 
									break;
								
								case 229: 
									fieldID = 418; 
									break;
								
								case 230: 
									fieldID = 420; 
									break;
								
								case 231: 
									fieldID = 422; 
									break;
								
								case 232: 
									fieldID = 424; 
									break;
								
								case 233: 
									fieldID = 426; 
									break;
								
								case 234: 
									fieldID = 428; 
									break;
								
								case 235: 
									fieldID = 430; 
									break;
								
								case 236: 
									fieldID = 432; 
									break;
								
								case 237: 
									fieldID = 434; 
									break;
								
								case 238: 
									fieldID = 72; 
									break;
								
								case 239: 
									fieldID = 73; 
									break;
								
								case 240: 
									fieldID = 74; 
									break;
								
								case 241: 
									fieldID = 75; 
									break;
								
								case 242: 
									fieldID = 76; 
									break;
								
								case 243: 
									fieldID = 77; 
									break;
								
								case 244: 
									fieldID = 78; 
									break;
								
								case 245: 
									fieldID = 79; 
									break;
								
								case 246: 
									fieldID = 80; 
									break;
								
								case 247: 
									fieldID = 81; 
									break;
								
								case 248: 
									fieldID = 292; 
									break;
								
								case 249: 
									fieldID = 293; 
									break;
								
								case 250: 
									fieldID = 294; 
									break;
								
								case 251: 
									fieldID = 295; 
									break;
								
								case 252: 
									fieldID = 296; 
									break;
								
								case 253: 
									fieldID = 297; 
									break;
								
								case 254: 
									fieldID = 298; 
									break;
								
								case 255: 
									fieldID = 299; 
									break;
								
								case 256: 
									fieldID = 300; 
									break;
								
								case 257: 
									fieldID = 301; 
									break;
								
								case 279: 
									fieldID = 106; 
									break;
								
								case 280: 
									fieldID = 107; 
									break;
								
								case 281: 
									fieldID = 108; 
									break;
								
								case 282: 
									fieldID = 258; 
									break;
								
								case 283: 
									fieldID = 259; 
									break;
								
								case 284: 
									fieldID = 260; 
									break;
								
								case 285: 
									fieldID = 261; 
									break;
								
								case 286: 
									fieldID = 262; 
									break;
								
								case 287: 
									fieldID = 263; 
									break;
								
								case 288: 
									fieldID = MINIMUM_EXPECTED_TASK_SIZE; 
									break;
							}
							
							// The name is written onto an existing entry. file.Task_Custom_Fields
							// must already hold a CustomField under fieldID, since nothing in this
							// step creates one.
							if (fieldID != - 1)
							{
								((CustomField) file.Task_Custom_Fields[fieldID]).Name = s;
							}
						}
					}
				}

                // Resource names use the same string layout and the same 1-based counting as the
                // task block, but with their own position-to-key table.
                if (props.m_map.ContainsKey(Props.RESOURCE_CUSTOM_FIELDS_NAMES))
				{
					int offset = 0;
					data = (byte[]) props.m_map[Props.RESOURCE_CUSTOM_FIELDS_NAMES];
					
					System.String s = "";
					int index = 0;
					while (offset < data.Length)
					{
						s = MPPUtility.getUnicodeString(data, offset);
						offset += ((s.Length + 1) * 2);
						
						++index;
						if (s != null && s.Equals("") == false)
						{
							// fieldID stays -1 for positions without a case, such as 1 to 52, 133
							// to 145 and 186 to 207, and those names are dropped.
							int fieldID = - 1;
							
							// id mapping
							switch (index)
							{
								
								case 53: 
									fieldID = 8;
									break;
								
								case 54: 
									fieldID = 9;
									break;
								
								case 55: 
									fieldID = 30;
									break;
								
								case 56: 
									fieldID = 31; 
									break;
								
								case 57: 
									fieldID = DURATION_CONFIRMED_MASK; 
									break;
								
								case 58: 
									fieldID = 97; 
									break;
								
								case 59: 
									fieldID = 98; 
									break;
								
								case 60: 
									fieldID = 99; 
									break;
								
								case 61: 
									fieldID = 100; 
									break;
								
								case 62: 
									fieldID = 101; 
									break;
								
								case 63: 
									fieldID = 225; 
									break;
								
								case 64: 
									fieldID = 226; 
									break;
								
								case 65: 
									fieldID = 227; 
									break;
								
								case 66: 
									fieldID = 228; 
									break;
								
								case 67: 
									fieldID = 229; 
									break;
								
								case 68: 
									fieldID = 230; 
									break;
								
								case 69: 
									fieldID = 231; 
									break;
								
								case 70: 
									fieldID = 232; 
									break;
								
								case 71: 
									fieldID = 233; 
									break;
								
								case 72: 
									fieldID = 234; 
									break;
								
								case 73: 
									fieldID = 235; 
									break;
								
								case 74: 
									fieldID = 236; 
									break;
								
								case 75: 
									fieldID = 237; 
									break;
								
								case 76: 
									fieldID = 238; 
									break;
								
								case 77: 
									fieldID = 239; 
									break;
								
								case 78: 
									fieldID = 240; 
									break;
								
								case 79: 
									fieldID = 241; 
									break;
								
								case 80: 
									fieldID = 242; 
									break;
								
								case 81: 
									fieldID = 243; 
									break;
								
								case 82: 
									fieldID = 244; 
									break;
								
								case 83: 
									fieldID = ASSIGNMENT_COST; 
									break;
								
								// Cases 84 to 102 are listed interleaved, with 84 beside 93 and so
								// on. Only the label matters, not the order, so position 93 maps
								// to 107 and position 84 maps to 103.
								case 93: 
									fieldID = 107; 
									break;
								
								case 84: 
									fieldID = 103; 
									break;
								
								case 94: 
									fieldID = 108; 
									break;
								
								case 85: 
									fieldID = 104; 
									break;
								
								case 95: 
									fieldID = 109; 
									break;
								
								case 86: 
									fieldID = 105; 
									break;
								
								case 96: 
									fieldID = ASSIGNMENT_ACTUAL_COST; 
									break;
								
								case 87: 
									fieldID = 106; 
									break;
								
								case 97: 
									fieldID = 111; 
									break;
								
								case 88: 
									fieldID = 220; 
									break;
								
								case 98: 
									fieldID = 190; 
									break;
								
								case 89: 
									fieldID = 221; 
									break;
								
								case 99: 
									fieldID = 191; 
									break;
								
								case 90: 
									fieldID = 222; 
									break;
								
								case 100: 
									fieldID = 192; 
									break;
								
								case 91: 
									fieldID = 223; 
									break;
								
								case 101: 
									fieldID = 193; 
									break;
								
								case 92: 
									fieldID = 224; 
									break;
								
								case 102: 
									fieldID = 194; 
									break;
								
								case 103: 
									fieldID = 112; 
									break;
								
								case 104: 
									fieldID = 113; 
									break;
								
								case 105: 
									fieldID = 114; 
									break;
								
								case 106: 
									fieldID = 115; 
									break;
								
								case 107: 
									fieldID = 116; 
									break;
								
								case 108: 
									fieldID = 205; 
									break;
								
								case 109: 
									fieldID = 206; 
									break;
								
								case 110: 
									fieldID = 207; 
									break;
								
								case 111: 
									fieldID = 208; 
									break;
								
								case 112: 
									fieldID = 209; 
									break;
								
								case 113: 
									fieldID = 210; 
									break;
								
								case 114: 
									fieldID = 211; 
									break;
								
								case 115: 
									fieldID = 212; 
									break;
								
								case 116: 
									fieldID = 213; 
									break;
								
								case 117: 
									fieldID = 214; 
									break;
								
								case 118: 
									fieldID = 215; 
									break;
								
								case 119: 
									fieldID = 216; 
									break;
								
								case 120: 
									fieldID = 217; 
									break;
								
								case 121: 
									fieldID = 218; 
									break;
								
								case 122: 
									fieldID = 219; 
									break;
								
								case 123: 
									fieldID = 117; 
									break;
								
								case 124: 
									fieldID = 118; 
									break;
								
								case 125: 
									fieldID = 119; 
									break;
								
								case 126: 
									fieldID = 183; 
									break;
								
								case 127: 
									fieldID = 184; 
									break;
								
								case 128: 
									fieldID = 185; 
									break;
								
								case 129: 
									fieldID = 186; 
									break;
								
								case 130: 
									fieldID = 187; 
									break;
								
								case 131: 
									fieldID = 188; 
									break;
								
								case 132: 
									fieldID = 189; 
									break;
								
								case 146: 
									fieldID = 173; 
									break;
								
								case 147: 
									fieldID = 174; 
									break;
								
								case 148: 
									fieldID = 175; 
									break;
								
								case 149: 
									fieldID = 176; 
									break;
								
								case 150: 
									fieldID = 177; 
									break;
								
								case 151: 
									fieldID = 178; 
									break;
								
								case 152: 
									fieldID = 179; 
									break;
								
								case 153: 
									fieldID = 180; 
									break;
								
								case 154: 
									fieldID = 181; 
									break;
								
								case 155: 
									fieldID = 182; 
									break;
								
								case 156: 
									fieldID = 278; 
									break;
								
								case 157: 
									fieldID = 280; 
									break;
								
								case 158: 
									fieldID = 282; 
									break;
								
								case 159: 
									fieldID = 284; 
									break;
								
								case 160: 
									fieldID = 286; 
									break;
								
								case 161: 
									fieldID = 288; 
									break;
								
								case 162: 
									fieldID = 290; 
									break;
								
								case 163: 
									fieldID = 292; 
									break;
								
								case 164: 
									fieldID = 294; 
									break;
								
								case 165: 
									fieldID = 296; 
									break;
								
								case 166: 
									fieldID = 127; 
									break;
								
								case 167: 
									fieldID = 128; 
									break;
								
								case 168: 
									fieldID = 129; 
									break;
								
								case 169: 
									fieldID = 130; 
									break;
								
								case 170: 
									fieldID = 131; 
									break;
								
								case 171: 
									fieldID = 132; 
									break;
								
								case 172: 
									fieldID = 133; 
									break;
								
								case 173: 
									fieldID = 134; 
									break;
								
								case 174: 
									fieldID = 135; 
									break;
								
								case 175: 
									fieldID = ASSIGNMENT_BASELINE_COST; 
									break;
								
								case 176: 
									fieldID = 195; 
									break;
								
								case 177: 
									fieldID = 196; 
									break;
								
								case 178: 
									fieldID = 197; 
									break;
								
								case 179: 
									fieldID = 198; 
									break;
								
								case 180: 
									fieldID = 199; 
									break;
								
								case 181: 
									fieldID = 200; 
									break;
								
								case 182: 
									fieldID = 201; 
									break;
								
								case 183: 
									fieldID = 202; 
									break;
								
								case 184: 
									fieldID = 203; 
									break;
								
								case 185: 
									fieldID = 204; 
									break;
								
								case 208: 
									fieldID = 123; 
									break;
								
								case 209: 
									fieldID = 124; 
									break;
								
								case 210: 
									fieldID = 125; 
									break;
								
								case 211: 
									fieldID = 166; 
									break;
								
								case 212: 
									fieldID = 167; 
									break;
								
								case 213: 
									fieldID = 168; 
									break;
								
								case 214: 
									fieldID = 169; 
									break;
								
								case 215: 
									fieldID = 170; 
									break;
								
								case 216: 
									fieldID = 171; 
									break;
								
								case 217: 
									fieldID = 172; 
									break;
							}
							
							// As in the task block, the CustomField for fieldID must already exist
							// in file.Resource_Custom_Fields.
							if (fieldID != - 1)
							{
								((CustomField) file.Resource_Custom_Fields[fieldID]).Name = s;
							}
						}
					}
				}

                // The attribute block starts with two ints: the end offset of the last item's data
                // at byte 0 and the item count at byte 4. These are followed by count pairs of
                // (key, data offset), 8 bytes each, starting at byte 8.
                if (props.m_map.ContainsKey(Props.CUSTOM_FIELDS_PROPS))
				{
					int idOffset = 8;
					System.Collections.SortedList map = new System.Collections.SortedList();
					
					data = (byte[]) props.m_map[Props.CUSTOM_FIELDS_PROPS];
					// firstJump is used only as the end of the last item, through the int.MaxValue
					// sentinel added below.
					int firstJump = MPPUtility.getInt(data, 0);
					int jumpCount = MPPUtility.getInt(data, 4);
					// Rejects a count whose pair table would not fit after the 8-byte header; a
					// 40-byte block allows at most (40 - 8) / 8 = 4 pairs. A zero or negative
					// count passes this test and leaves map empty.
					if (jumpCount > (data.Length - idOffset) / 8)
					{
						throw new ArgumentOutOfRangeException("jumpCount");
					}
					
					if (jumpCount > 0)
					{
						for (int i = 0; i < jumpCount; i++)
						{
							int itemId = MPPUtility.getInt(data, idOffset + i * 8);
							int itemOffset = MPPUtility.getInt(data, idOffset + i * 8 + 4);
							// SortedList keeps its keys in ascending order. A repeated key makes
							// Add throw, which the outer catch absorbs, ending all further
							// processing.
							map.Add(itemId, itemOffset);
						}
						
						// We need to record where the last piece of data ends so we can
						// calculate the size of the last item properly. int.MaxValue is used
						// as a special marker.
						map.Add(int.MaxValue, firstJump);
						
						// Each item's size is the next entry's offset minus its own, taken in key
						// order, so the data blocks are expected to lie in the same ascending
						// order as their keys. For keys 5 at offset 100 and 9 at offset 140 with
						// an end offset of 180, key 5 gets bytes 100..139 and key 9 gets bytes
						// 140..179.
						for (int i = 0; i < jumpCount; i++)
						{
							int itemId = ((System.Int32) map.GetKey(i));
							int offset = ((System.Int32) map[itemId]);
							// GetByIndex(i + 1) still returns an int offset because entries are
							// replaced front to back. Processing them in any other order would
							// read a byte array here and fail the cast.
							int nextOffset = ((System.Int32) map.GetByIndex(i + 1));
							int size = nextOffset - offset;
							// Throws before Array.Copy when the computed slice lies outside data
							// or has a negative size.
							checkRange(data, offset, size);
							byte[] itemData = new byte[size];
							Array.Copy(data, offset, itemData, 0, size);
							// Setting an existing key replaces its value in place without
							// reordering, so the indexes stay valid for the rest of the loop.
							map[itemId] = itemData;
						}
						
						// The sentinel is removed so the loop below sees only real items, each now
						// holding its own byte slice.
						map.Remove(int.MaxValue);
					}
					
					foreach (object entry in map)
					{
                        // The low 16 bits of the key give the field index. When both 0xC000000
                        // bits are set the key marks a resource field; any other pattern is
                        // treated as a task field. The field must already exist in the matching
                        // collection.
                        DictionaryEntry pair = (DictionaryEntry)entry;
						// get the custom field index
                        int id = ((System.Int32)pair.Key) & 0xFFFF;
						
						// is this a text task or resource field?
						bool resource = (((System.Int32) pair.Key) & 0xC000000) == 0xC000000;
						CustomField customField = (CustomField) ((resource)?file.Resource_Custom_Fields[id]:file.Task_Custom_Fields[id]);

						data = (byte[]) pair.Value;
						// Byte 0 holds the flag bits and byte 2 holds the rollup code, which is
						// cast straight to CustomField.Rollups.
						int flags = MPPUtility.getByte(data, 0);
						int rollup = MPPUtility.getByte(data, 2);
						
						// The flag tests run in sequence. When both attribute bits are set,
						// ValueList wins over Formula; when both 0x40 and 0x80 are set, UseFormula
						// wins over Rollup. Flags that are clear leave the field's earlier values
						// untouched.
						if ((flags & ASSIGNMENT_FINISH) != 0)
						{
							customField.CustomAttribute = CustomField.CustomAttributes.Formula;
						}
						if ((flags & DURATION_CONFIRMED_MASK) != 0)
						{
							customField.CustomAttribute = CustomField.CustomAttributes.ValueList;
						}
						if ((flags & 0x40) != 0)
						{
							customField.Calculation = CustomField.Calculations.Rollup;
						}
						if ((flags & 0x80) != 0)
						{
							customField.Calculation = CustomField.Calculations.UseFormula;
						}
						
						customField.Rollup = ((CustomField.Rollups) rollup);
						
						if ((flags & 0x02) != 0)
						{
							customField.Value = CustomField.Values.GraphicalIndicators;
						}
						
						// Tests the field's Value rather than bit 0x02, so a field already marked
						// GraphicalIndicators is parsed even if the bit is clear here.
						if (customField.Value == CustomField.Values.GraphicalIndicators)
						{
							// A new GraphicalIndicators replaces any earlier one. Bit 0x01 decides
							// whether values are shown along with the icons.
							customField.Indicators = new GraphicalIndicators(id, resource);
							customField.Indicators.ShowValues = (((flags & 0x01) == 0)?false:true);
							
							// Three criteria tables follow, with their start offsets stored as
							// consecutive ints from ASSIGNMENT_RESUME_DATE. Each table ends where
							// the next one starts, and the fourth int closes the third table. A
							// table whose size is zero or negative is skipped.
							for (int tableIndex = 0; tableIndex < 3; tableIndex++)
							{
								int offset = MPPUtility.getInt(data, ((tableIndex * 4) + ASSIGNMENT_RESUME_DATE));
								int nextOffset = MPPUtility.getInt(data, ((tableIndex + 1) * 4 + ASSIGNMENT_RESUME_DATE));
								int size = nextOffset - offset;
								if (size <= 0)
								{
									continue;
								}
								checkRange(data, offset, size);
								byte[] itemData = new byte[size];
								Array.Copy(data, offset, itemData, 0, size);
								
								int pos = 0;
								// Rows are read until pos reaches the table size. Each row is a
								// 4-byte image id, a 4-byte test code, and as many values as
								// GetValuesCount gives for that test.
								while (pos < size)
								{
									
									// Criterias[tableIndex] must already hold an ArrayList for the
									// row to be added to.
									ArrayList list = (ArrayList) customField.Indicators.Criterias[tableIndex];
									GraphicalIndicators.Row row = new GraphicalIndicators.Row();
									list.Add(row);
									
									row.ImageID = MPPUtility.getInt(itemData, pos);
									pos += 4;
									row.Test = (GraphicalIndicators.TestTypes) MPPUtility.getInt(itemData, pos);
									pos += 4;
									
									int valueCount = GraphicalIndicators.GetValuesCount(row.Test);
									for (int valueIndex = 0; valueIndex < valueCount; valueIndex++)
									{
										GraphicalIndicators.Value value = new GraphicalIndicators.Value();
										row.Values.Add(value);
										
										// Each value starts with a 4-byte type. A type other than
										// VALUE or FIELD adds the value with no data and moves on
										// after those 4 bytes.
										value.ValueType = (GraphicalIndicators.Value.ValueTypes) MPPUtility.getInt(itemData, pos);
										pos += 4;
										
										switch (value.ValueType)
										{
											
											case GraphicalIndicators.Value.ValueTypes.VALUE: 
												
												// A literal value carries a 2-byte data type,
												// followed by data whose width depends on that type.
												// An unknown data type consumes no further bytes.
												GraphicalIndicators.Value.DataTypes dataType = (GraphicalIndicators.Value.DataTypes) MPPUtility.getShort(itemData, pos);
												pos += 2;
												
												switch (dataType)
												{
													
													// Bool: one byte is read from a 2-byte slot.
													case GraphicalIndicators.Value.DataTypes.BOOL: 
														value.Data = MPPUtility.getByte(itemData, pos);
														pos += 2;
														break;
													
													// Date: the value is read from pos + 2, and the slot
													// spans 4 bytes.
													case GraphicalIndicators.Value.DataTypes.DATE: 
														value.Data = MPPUtility.getDate(itemData, pos + 2);
														pos += 4;
														break;
													
													case GraphicalIndicators.Value.DataTypes.DECIMAL: 
														value.Data = MPPUtility.getDouble(itemData, pos);
														pos += 8;
														break;
													
													// Duration: a 4-byte int is read from a 6-byte slot.
													case GraphicalIndicators.Value.DataTypes.DURATION: 
														value.Data = MPPUtility.getInt(itemData, pos);
														pos += 6;
														break;
													
													// String: the same terminator rule as the name lists
													// applies, so "On" takes (2 + 1) * 2 = 6 bytes.
													case GraphicalIndicators.Value.DataTypes.STRING: 
														value.Data = MPPUtility.getUnicodeString(itemData, pos);
														pos += (((System.String) value.Data).Length + 1) * 2;
														break;
												}
												break;
											
											// A field reference stores a 2-byte field id in a
											// 4-byte slot.
											case GraphicalIndicators.Value.ValueTypes.FIELD: 
												value.Data = MPPUtility.getShort(itemData, pos);
												pos += 4;
												break;
										}
									}
								}
							}
						}
					}
				}
				
				// Get the enterprise custom task field names
				if (props.m_map.ContainsKey(Props.ENTERPRISE_TASK_CUSTOM_FIELDS_NAMES))
				{
					// Each enterprise task name record is a 2-byte id followed by a
					// zero-terminated UTF-16 name starting 8 bytes after the record start. Unlike
					// the earlier name lists, the key comes from the data itself, and a new
					// CustomField is added for each record.
					int offset = 0;
					data = (byte[]) props.m_map[Props.ENTERPRISE_TASK_CUSTOM_FIELDS_NAMES];
					
					System.String s = "";
					while (offset < data.Length)
					{
						int nameID = MPPUtility.getShort(data, offset);
						// Ids whose value minus 30 falls in 909..938 are shifted down by 30, so
						// stored ids 939 to 968 become 909 to 938. For example, 950 becomes 920,
						// while 900 is kept as is.
						if (nameID - 30 >= 909 && nameID - 30 <= 938)
						{
							nameID -= 30;
						}
						// Skips the 8 bytes from the record start to the name.
						offset += 8;
						s = MPPUtility.getUnicodeString(data, offset);
						offset += ((s.Length + 1) * 2);
						
						CustomField customField = new CustomField();
						customField.Name = s;
						file.Task_Custom_Fields.Add(nameID, customField);
					}
				}
				
				// Get the enterprise resource custom field names
				if (props.m_map.ContainsKey(Props.ENTERPRISE_RESOURCE_CUSTOM_FIELDS_NAMES))
				{
					int offset = 0;
					data = (byte[]) props.m_map[Props.ENTERPRISE_RESOURCE_CUSTOM_FIELDS_NAMES];
					
					System.String s = "";
					while (offset < data.Length)
					{
						int nameID = MPPUtility.getShort(data, offset);
						// Resource ids shift by one instead: stored 587 to 643 become 586 to 642,
						// so 600 becomes 599.
						if (nameID - 1 >= 586 && nameID - 1 <= 642)
						{
							nameID--;
						}
						offset += 8;
						s = MPPUtility.getUnicodeString(data, offset);
						offset += ((s.Length + 1) * 2);
						
						CustomField customField = new CustomField();
						customField.Name = s;
						file.Resource_Custom_Fields.Add(nameID, customField);
					}
				}
				
				// Is there is enterprise data?
				if (props.m_map.ContainsKey(Props.ENTERPRISE_CUSTOM_FIELDS_PROPS))
				{
					// Enterprise attributes share the header, pair table, sentinel and slicing
					// scheme of the standard attribute block, and the same count and range checks
					// apply.
					int idOffset = 8;
					System.Collections.SortedList map = new System.Collections.SortedList();
					
					data = (byte[]) props.m_map[Props.ENTERPRISE_CUSTOM_FIELDS_PROPS];
					int firstJump = MPPUtility.getInt(data, 0);
					int jumpCount = MPPUtility.getInt(data, 4);
					if (jumpCount > (data.Length - idOffset) / 8)
					{
						throw new ArgumentOutOfRangeException("jumpCount");
					}
					
					if (jumpCount > 0)
					{
						for (int i = 0; i < jumpCount; i++)
						{
							int itemId = MPPUtility.getInt(data, idOffset + i * 8);
							int itemOffset = MPPUtility.getInt(data, idOffset + i * 8 + 4);
							map.Add(itemId, itemOffset);
						}
						
						// We need to record where the last piece of data ends so we can
						// calculate the size of the last item properly. int.MaxValue is used
						// as a special marker.
						map.Add(int.MaxValue, firstJump);
						
						for (int i = 0; i < jumpCount; i++)
						{
							int itemId = ((System.Int32) map.GetKey(i));
							int offset = ((System.Int32) map[itemId]);
							int nextOffset = ((System.Int32) map.GetByIndex(i + 1));
							int size = nextOffset - offset;
							checkRange(data, offset, size);
							byte[] itemData = new byte[size];
							Array.Copy(data, offset, itemData, 0, size);
							map[itemId] = itemData;
						}
						
						map.Remove(int.MaxValue);
					}
					
					// Process the custom field data the same as before except we have a different
					// FieldID to FieldType map, and we just ADD the CustomField to the file
					foreach (object entry in map)
					{
                        DictionaryEntry pair1 = (DictionaryEntry)entry;
                        // get the custom field index
                        int id = ((System.Int32)pair1.Key) & 0xFFFF;

                        CustomField customField;
						
						bool resource = (((System.Int32) pair1.Key) & 0xC000000) == 0xC000000;
						// Unlike the standard block, a key with no existing field gets a new
						// CustomField added under it. Enterprise attributes therefore land either
						// on a field named above or on a fresh unnamed one.
						if ((resource)?file.Resource_Custom_Fields.ContainsKey(id):file.Task_Custom_Fields.ContainsKey(id))
						{
							customField = (CustomField) ((resource)?file.Resource_Custom_Fields[id]:file.Task_Custom_Fields[id]);
						}
						else
						{
							customField = new CustomField();
							
							// is this a text task or resource field?
							if (resource)
							{
								file.Resource_Custom_Fields.Add(id, customField);
							}
							else
							{
								file.Task_Custom_Fields.Add(id, customField);
							}
						}
						
						data = (byte[]) pair1.Value;
						int flags = MPPUtility.getByte(data, 0);
						int rollup = MPPUtility.getByte(data, 2);
						
						// From here on, the flag, rollup and indicator decoding matches the
						// standard attribute block step for step.
						if ((flags & ASSIGNMENT_FINISH) != 0)
						{
							customField.CustomAttribute = CustomField.CustomAttributes.Formula;
						}
						if ((flags & DURATION_CONFIRMED_MASK) != 0)
						{
							customField.CustomAttribute = CustomField.CustomAttributes.ValueList;
						}
						if ((flags & 0x40) != 0)
						{
							customField.Calculation = CustomField.Calculations.Rollup;
						}
						if ((flags & 0x80) != 0)
						{
							customField.Calculation = CustomField.Calculations.UseFormula;
						}
						
						customField.Rollup = ((CustomField.Rollups) rollup);
						
						if ((flags & 0x02) != 0)
						{
							customField.Value = CustomField.Values.GraphicalIndicators;
						}
						
						if (customField.Value == CustomField.Values.GraphicalIndicators)
						{
							customField.Indicators = new GraphicalIndicators(id, resource);
							customField.Indicators.ShowValues = (((flags & 0x01) == 0)?false:true);
							
							for (int tableIndex = 0; tableIndex < 3; tableIndex++)
							{
								int offset = MPPUtility.getInt(data, ((tableIndex * 4) + ASSIGNMENT_RESUME_DATE));
								int nextOffset = MPPUtility.getInt(data, ((tableIndex + 1) * 4 + ASSIGNMENT_RESUME_DATE));
								int size = nextOffset - offset;
								if (size <= 0)
								{
									continue;
								}
								checkRange(data, offset, size);
								byte[] itemData = new byte[size];
								Array.Copy(data, offset, itemData, 0, size);
								
								int pos = 0;
								while (pos < size)
								{
									
									ArrayList list = (ArrayList) customField.Indicators.Criterias[tableIndex];
									GraphicalIndicators.Row row = new GraphicalIndicators.Row();
									list.Add(row);
									
									row.ImageID = MPPUtility.getInt(itemData, pos);
									pos += 4;
									row.Test = (GraphicalIndicators.TestTypes) MPPUtility.getInt(itemData, pos);
									pos += 4;
									
									int valueCount = GraphicalIndicators.GetValuesCount(row.Test);
									for (int valueIndex = 0; valueIndex < valueCount; valueIndex++)
									{
										GraphicalIndicators.Value value = new GraphicalIndicators.Value();
										row.Values.Add(value);
										
										value.ValueType = (GraphicalIndicators.Value.ValueTypes) MPPUtility.getInt(itemData, pos);
										pos += 4;
										
										switch (value.ValueType)
										{
											
											case GraphicalIndicators.Value.ValueTypes.VALUE: 
												
												GraphicalIndicators.Value.DataTypes dataType = (GraphicalIndicators.Value.DataTypes) MPPUtility.getShort(itemData, pos);
												pos += 2;
												
												switch (dataType)
												{
													
													case GraphicalIndicators.Value.DataTypes.BOOL: 
														value.Data = MPPUtility.getByte(itemData, pos);
														pos += 2;
														break;
													
													case GraphicalIndicators.Value.DataTypes.DATE: 
														value.Data = MPPUtility.getDate(itemData, pos + 2);
														pos += 4;
														break;
													
													case GraphicalIndicators.Value.DataTypes.DECIMAL: 
														value.Data = MPPUtility.getDouble(itemData, pos);
														pos += 8;
														break;
													
													case GraphicalIndicators.Value.DataTypes.DURATION: 
														value.Data = MPPUtility.getInt(itemData, pos);
														pos += 6;
														break;
													
													case GraphicalIndicators.Value.DataTypes.STRING: 
														value.Data = MPPUtility.getUnicodeString(itemData, pos);
														pos += (((System.String) value.Data).Length + 1) * 2;
														break;
												}
												break;
											
											case GraphicalIndicators.Value.ValueTypes.FIELD: 
												value.Data = MPPUtility.getShort(itemData, pos);
												pos += 4;
												break;
										}
									}
								}
							}
						}
					}
				}
				
				// Process WBS code definitions
				int WBS_Count;
				// Only the row count is taken from the WBS block. Each row is added empty, and
				// nothing else in the block is read.
				if (props.m_map.ContainsKey(Props.WBS_DEFINE_CODE))
				{
					data = (byte[]) props.m_map[Props.WBS_DEFINE_CODE];
					
					// A zero or negative count adds no rows.
					WBS_Count = MPPUtility.getShort(data);
					for (int i = 0; i < WBS_Count; i++)
					{
						WBSCode.Row row = new WBSCode.Row();
						file.WBS_Code.Rows.Add(row);
					}
				}
				
				// Process outline code definitions (a file without them holds 4 bytes: no count)
				if (props.m_map.ContainsKey(Props.OUTLINE_MASK) && ((byte[]) props.m_map[Props.OUTLINE_MASK]).Length >= 8)
				{
					OutlineCode.MaskCode maskcode = null;
					
					data = (byte[]) props.m_map[Props.OUTLINE_MASK];
					// The mask count sits at offset 4 and the first mask at offset 8. Each mask
					// holds a 2-byte sequence, a 2-byte length and a separator string starting at
					// its byte 4, and masks are spaced ASSIGNMENT_START bytes apart.
					int offset = 4;
					// num comes straight from the data. A count of zero adds no masks, but
					// ProcessCodes still runs.
					int num = MPPUtility.getInt(data, offset);
					offset += 4;
					
					for (int i = 0; i < num; i++)
					{
						maskcode = new OutlineCode.MaskCode();
						// Levels are 1-based while MaskTable keys are 0-based, so the first mask
						// is stored under key 0 with Level 1.
						maskcode.Level = i + 1;
						maskcode.Sequence = MPPUtility.getShort(data, offset);
						maskcode.Length = MPPUtility.getShort(data, offset + 2);
						maskcode.Separator = MPPUtility.getUnicodeString(data, offset + 4);
						file.Outline_Code.MaskTable.Add(i, maskcode);
						offset += ASSIGNMENT_START;
					}
					// ProcessCodes runs once, after every mask level is in MaskTable.
					file.Outline_Code.ProcessCodes();
				}
				
				// Get the project file name
				if (props.m_map.ContainsKey(Props.NAME))
				{
					file.ProjectHeader.ProjectTab = props.getUnicodeString(Props.NAME);
				}
				
				// Get the calendar containing the project calendar information
				if (props.m_map.ContainsKey(Props.CALENDAR))
				{
					file.ProjectHeader.Calendar = props.getUnicodeString(Props.CALENDAR);
				}
				
				// Get the saved start and finish dates
				if (props.m_map.ContainsKey(Props.START))
				{
					file.ProjectHeader.SavedStartDate = props.getTimestamp(Props.START);
				}
				if (props.m_map.ContainsKey(Props.FINISH))
				{
					file.ProjectHeader.SavedFinishDate = props.getTimestamp(Props.FINISH);
				}
				
				// Determine the "firstness" of this file
				if (file.ProjectHeader.StartDate != System.DateTime.MinValue && file.ProjectHeader.FinishDate != System.DateTime.MinValue)
				{
					// IsFirst is cleared here only when both StartDate and FinishDate differ from
					// DateTime.MinValue; otherwise it keeps its earlier value. The test reads
					// StartDate and FinishDate, not the saved dates set just above.
					file.ProjectHeader.IsFirst = false;
				}
				
				// Get the date the document was created
				if (props.m_map.ContainsKey(Props.DATE_CREATED))
				{
					file.ProjectHeader.DateCreated = props.getTimestamp(Props.DATE_CREATED);
				}
				
				// Get the date last updated
				if (props.m_map.ContainsKey(Props.DATE_LAST_UPDATED))
				{
					file.ProjectHeader.DateLastUpdated = props.getTimestamp(Props.DATE_LAST_UPDATED);
				}
				
				// Get The Status Date
				if (props.m_map.ContainsKey(Props.DATE_STATUS))
				{
					file.ProjectHeader.DateStatus = props.getTimestamp(Props.DATE_STATUS);
				}
				
				// Get The week start day preference
				if (props.m_map.ContainsKey(Props.WEEK_START_DAY))
				{
					file.ProjectHeader.WeekStartDay = props.getShort(Props.WEEK_START_DAY);
				}
				
				// Get the fiscal year start setting
				if (props.m_map.ContainsKey(Props.FISCAL_YEAR_START))
				{
					file.ProjectHeader.FiscalYear = props.getShort(Props.FISCAL_YEAR_START);
				}
				
				// Get the Show External Form setting
				if (props.m_map.ContainsKey(Props.SHOW_LINKS_BETWEEN_PROJECTS))
				{
					file.ProjectHeader.ShowExternaLinkForm = props.getBoolean(Props.SHOW_LINKS_BETWEEN_PROJECTS);
				}
				
				// Get the Accept External Data setting
				if (props.m_map.ContainsKey(Props.ACCEPT_EXTERNAL_DATA))
				{
					file.ProjectHeader.AutoAcceptExternalChanges = props.getBoolean(Props.ACCEPT_EXTERNAL_DATA);
				}
				
				// See if the "Culture Format" matches the default.
				if (props.m_map.ContainsKey(Props.CULTURE_IDENTIFIER))
				{
					// The culture id is read as a short and passed to CultureInfo as an int.
					int lcid = props.getShort(Props.CULTURE_IDENTIFIER);
					
					// We cannot count on the file's lcid to be valid on this
					// machine, so we need to check first before passing it along, because an
					// exception will be thrown if it is not.
					try
					{
						// The CultureInfo constructor throws for an id this machine does not know.
						// The empty catch then leaves file.Lang.FileCulture as it was.
						CultureInfo localeTag = new CultureInfo(lcid);
						
						file.Lang.FileCulture = localeTag;
					}
					catch
					{
					}
				}
				
				// Process the SubProj information, if any.
				processSubProjectsData(file, props, TUID);
				
				//Timesheet Values
				file.DateTimeSettings.setDefaultStartTime = props.getTime(Props.START_TIME);
				// The timesheet, default and currency values from here on are read without a key
				// check.
				file.DateTimeSettings.setDefaultEndTime = props.getTime(Props.END_TIME);
				
				//Default values
				file.DefaultSettings.setDefaultDurationUnits = (TimeUnitsEnum) props.getShort(Props.DURATION_UNITS);
				// The stored value is cast to float before dividing by 60, so 480 gives 8.0 and
				// 450 gives 7.5 rather than a truncated 7.
				file.DefaultSettings.setDefaultHoursInDay = (float) props.getInt(Props.HOURS_PER_DAY) / 60;
				file.DefaultSettings.setDefaultHoursInWeek = (float) props.getInt(Props.HOURS_PER_WEEK) / 60;
				// Both rates are stored as per-hour MPXRate values.
				file.DefaultSettings.setDefaultOvertimeRate = new MPXRate(props.getDouble(Props.OVERTIME_RATE), TimeUnitsEnum.HOURS);
				file.DefaultSettings.setDefaultStandardRate = new MPXRate(props.getDouble(Props.STANDARD_RATE), TimeUnitsEnum.HOURS);
				file.DefaultSettings.setSplitInProgressTasks = props.getBoolean(Props.SPLIT_TASKS);
				file.DefaultSettings.setUpdatingTaskStatusUpdatesResourceStatus = props.getBoolean(Props.TASK_UPDATES_RESOURCE);
				
				//Currency Information
				file.CurrencySettings.CurrencyDigits = props.getShort(Props.CURRENCY_DIGITS);
				file.CurrencySettings.CurrencySymbol = props.getUnicodeString(Props.CURRENCY_SYMBOL);
				file.CurrencySettings.SymbolPosition = props.getShort(Props.CURRENCY_PLACEMENT);
				file.CurrencySettings.setCurrencyName(props.getUnicodeString(Props.CURRENCY_NAME));
				// UpdateCurrencyFormat comes last so that digits, symbol, placement and name are
				// all set when it runs.
				file.UpdateCurrencyFormat();
			}
			catch (SubprojectNotFoundException ex)
			{
				// SubprojectNotFoundException is the only exception passed on. The bare catch
				// below absorbs every other one, so callers see no error from a malformed block,
				// only the settings applied before it.
				throw ex;
			}
            catch
            {
            }
		}
		
		/// <summary>
		/// Guards a slice of size bytes starting at offset. Writing the test as offset &gt;
		/// data.Length - size avoids the int overflow that offset + size could hit.
		/// </summary>
		private static void checkRange(byte[] data, int offset, int size)
		{
			// With data.Length 100 and size 20, offset 90 throws because 90 > 80, while offset 80
			// passes.
			if (offset < 0 || size < 0 || offset > data.Length - size)
			{
				throw new ArgumentOutOfRangeException("offset");
			}
		}
	}
}

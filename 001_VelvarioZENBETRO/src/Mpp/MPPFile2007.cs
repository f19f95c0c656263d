/*
 * Writes Gantt chart view settings, per-task text and bar style overrides and timeline task
 * entries into the CV_iew Var2Data and VarMeta streams, and copies saved CFilter and CTable bytes
 * back into the compound file. SetViews has two paths: with UseNewSave it patches fixed offsets in
 * Var2Data, splices in new blocks and shifts the header and meta fields that follow; otherwise
 * SetViewsCustomizations does the same style work at other offsets. Both paths first collect task
 * styles into fixed-size byte records, then insert them as headed blocks, with the text style
 * block directly before the bar style block. Each filter and table setter finds the document at "
 * 212/<sub>/<name>" and replaces its contents with a copy of entriesData["<sub>_<name>"].
 */
using System;
using System.IO;
using System.Collections;
using Velvario.ZENBETRO.poifs.filesystem;

namespace Velvario.ZENBETRO.Mpp
{
    public partial class MPPFile
    {
        /// <summary>
        /// With UseNewSave, calls the four SetCView* setters and then edits Var2Data in memory in a
        /// fixed order: split value, view text style slots, inserted task style blocks and the
        /// timeline XML. It writes both streams back and returns. Without UseNewSave, only
        /// SetViewsCustomizations runs.
        /// </summary>
        internal void SetViews()
        {
            if (UseNewSave)
            {
                SetCViewFixedData();
                SetCViewFixedMeta();
                SetCViewVar2Data();
                SetCViewVarMeta();
                // Both entries are fetched after the four setters have run. Var2Data may be
                // swapped below for larger arrays, so the final SetEntry must use this variable
                // and not the array fetched here.
                byte[] Var2Data = GetEntry(TypeSavePeice.Normal, "CV_iew", "Var2Data");
                byte[] Var2Meta = GetEntry(TypeSavePeice.Normal, "CV_iew", "VarMeta");
                // Looks up the Gantt chart view by its localized name, while
                // SetViewsCustomizations uses the literal "Gantt Chart".
                ViewData gc = Views[this.Lang.ValueForKey("kView_Gantt_Chart")];
                // Split goes in as a 16-bit value at byte 67. That offset lies before every
                // insertion point below, so no later splice moves it.
                setShort(Var2Data, 67, (short)gc.Split);


                #region wip
                // Var2OldSize and Var2Add hold the bytes added by the text style block and the bar
                // style block. Each stays 0 when its block is skipped, and their sum later moves
                // the fixed timeline offsets.
                int Var2Add = 0, Var2OldSize = 0;
                // These lists collect finished records, 16 bytes per task text style and 38 per
                // task bar style, in task and style enumeration order.
                System.Collections.ArrayList BarStylesTasksSave = new System.Collections.ArrayList();
                System.Collections.ArrayList BarStylesSave = new System.Collections.ArrayList();
                String TextStyleKey = this.Lang.ValueForKey("kView_Gantt_Chart");
                int TextStyleSize = 16;
                // Only tasks with a Format stored under the Gantt chart key add records. A task
                // without one contributes nothing.
                foreach(Task ResultTask in this.AllTasks)
                {
                    if(ResultTask.Styles.Contains(TextStyleKey))
                    {
                        Format fe = (Format) ResultTask.Styles[TextStyleKey];
                        if(fe.HasTextStyles)
                        {
                            System.Collections.Hashtable hh = fe.TextStyles;
                            // Adds one 16-byte record per entry in the task's text style table.
                            // The entry's int key is written at offset 4 of the record.
                            foreach(System.Collections.DictionaryEntry s_h in hh)
                            {
                                TextStyleEx textStyles = (TextStyleEx) s_h.Value;
                                int key = (int) s_h.Key;
                                int TaskId = ResultTask.UniqueID;
                                int somebyte = 0;
                                int FontIndex = 0;
                                int TextColor = 0;
                                int BackgroundColor = 0;
                                int FontType = 0;
                                int FontTypeAgain = 0;
                                // Takes the key of the first MPPFonts entry, in Hashtable
                                // enumeration order, whose font name and size both match. When
                                // nothing matches, FontIndex stays 0.
                                foreach(System.Collections.DictionaryEntry Font in MPPFonts)
                                {
                                    if(textStyles.FontName==((MPPFont) Font.Value).FontName && textStyles.FontSize == ((MPPFont) Font.Value).FontSize)
                                    {
                                        FontIndex= (int)Font.Key;
                                        break;
                                    }
                                }
                                // Bold, italic and underline set bits 1, 2 and 4 of the format
                                // byte, so bold with underline gives 5.
                                FontType += (textStyles.Bold) ? 1 : 0;
                                FontType += (textStyles.Italic) ? 2 : 0;
                                FontType += (textStyles.Underline) ? 4 : 0;
                                
                                int gg = textStyles.color;
                                int pp = textStyles.backColor;
                                // RGB styles have both colors mapped through MPPColors.GetMapColor
                                // before packing. Other styles use the stored values unchanged.
                                if (textStyles.colorRGB)
                                {
                                    gg = MPPColors.GetMapColor(gg);
                                    pp = MPPColors.GetMapColor(pp);
                                }
                                // TextColor takes the low 5 bits of the text color, plus the low 4
                                // bits of the back color shifted up by 5. BackgroundColor takes
                                // bit 4 of the back color as its bit 1, plus the pattern from bit
                                // 2 up. Example: color 3, backColor 20, pattern 1 gives TextColor
                                // 3 + (4 << 5) = 131 and BackgroundColor (16 >> 3) + (1 << 2) = 6.
                                TextColor += gg & 31;
                                TextColor += (pp & 15) << 5;
                                BackgroundColor += (pp & 16) >> 3;
                                BackgroundColor += textStyles.backPattern << 2;
                                // This second format byte uses another bit order: bold 1,
                                // underline 2, italic 4, plus the constant bits 8, 16 and 64,
                                // which sum to 88. Bold with italic gives 93 here, while FontType
                                // for the same style is 3.
                                FontTypeAgain = 16 + ((textStyles.Bold)?1:0) + ((textStyles.Italic)? 4:0) + ((textStyles.Underline)?2:0) + 8 + 64;

                                // Record layout: task UniqueID, a zero, the style key and the
                                // constant 0xB40 as shorts at 0, 2, 4 and 6. Then font index,
                                // format, text color, background and second format bytes at 8 to
                                // 12, a 0 at 13 and a 4 at 14. Byte 15 stays zero.
                                byte[] sg = new byte[TextStyleSize];
                                setShort(sg, 0, (short)TaskId);
                                setShort(sg, 2, (short)somebyte);
                                setShort(sg, 4, (short)key);
                                setShort(sg, 6, 0xB40);
                                sg[8] = (byte)FontIndex;
                                sg[9] = (byte)FontType;
                                sg[10] = (byte)TextColor;
                                sg[11] = (byte)BackgroundColor;
                                sg[12] = (byte)FontTypeAgain;
                                sg[13] = 0;
                                sg[14] = 4;
                                BarStylesTasksSave.Add(sg);
                            }
                        }
                        // Bar styles come from the same Format as the text styles, so one task can
                        // add records to both lists.
                        if(fe.HasBarStyles)
                        {
                            System.Collections.ArrayList bs = fe.BarStyles;
                            foreach(BarStyleGanttChartEx bars in bs)
                            {
                                // The mapped colors go only into the record; the bar style object
                                // keeps its own values.
                                var middleColor = bars.Middle_Color;
                                var startColor = bars.Start_Color;
                                var endColor = bars.End_Color;
                                if(bars.Color_RGB)
                                {
                                    // The mapped colors go only into the record. The bar style
                                    // object keeps its own values.
                                    middleColor = MPPColors.GetMapColor(bars.Middle_Color);
                                    startColor = MPPColors.GetMapColor(bars.Start_Color);
                                    endColor = MPPColors.GetMapColor(bars.End_Color);
                                }
                                // Bar record layout: task UniqueID at 0 and the converted bar type
                                // at 4. Shape, pattern, color and start/end type bytes fill 6 to
                                // 14. Left, right, top, bottom and inside go as shorts at 16, 20,
                                // 24, 28 and 32. Bytes not written stay zero.
                                byte[] bs_value = new byte[38];
                                setShort(bs_value, 0, (short)ResultTask.UniqueID);
                                setShort(bs_value, 4, (short)ConvertBarType(bars.Bar_Type));
                                bs_value[6] = (byte)bars.Middle_Shape;
                                bs_value[7] = (byte)bars.Middle_Pattern;
                                bs_value[8] = (byte)middleColor;
                                bs_value[9] = (byte)bars.Start_Shape;
                                bs_value[10] = (byte)startColor;
                                bs_value[11] = (byte)bars.End_Shape;
                                bs_value[12] = (byte)endColor;
                                bs_value[13] = (byte)bars.Start_Type;
                                bs_value[14] = (byte)bars.End_Type;
                                setShort(bs_value, 16, (short)bars.Bar_Left);
                                setShort(bs_value, 20, (short)bars.Bar_Right);
                                setShort(bs_value, 24, (short)bars.Bar_Top);
                                setShort(bs_value, 28, (short)bars.Bar_Bottom);
                                setShort(bs_value, 32, (short)bars.Bar_Inside);
                                BarStylesSave.Add(bs_value);
                            }
                        }
                    }
                }
                // View-level text styles overwrite fixed 4-byte slots in place, so the stream
                // length does not change. Slot i starts at 45654 + 4 * i; for example i = 2 fills
                // bytes 45662 to 45665. These slots sit before the insertion point 54154, so the
                // splices below do not move them.
                TextStyle[] gcTextStyles = Views[TextStyleKey].TextStyles;
                int GcTextStylesStart = 45654;
                int individualStyleSize = 4;
                for(int i = 0; i<gcTextStyles.Length; i++)
                {
                    int FontIndex = 0;
                    int FontType = 0;
                    int TextColor = 0;
                    int BackgroundColor = 0;
                    // Uses the same font lookup and color packing as the task records, but writes
                    // only four bytes: font index, format, text color and background.
                    foreach(System.Collections.DictionaryEntry f_ref in this.MPPFonts)
                    {
                        if(gcTextStyles[i].FontName==((MPPFont) f_ref.Value).FontName && gcTextStyles[i].FontSize == ((MPPFont) f_ref.Value).FontSize)
                        {
                            FontIndex= (int)f_ref.Key;
                            break;
                        }
                    }
                    FontType += gcTextStyles[i].Bold ? 1 : 0;
                    FontType += gcTextStyles[i].Italic ? 2 : 0;
                    FontType += gcTextStyles[i].Underline ? 4 : 0;
                    int gg = gcTextStyles[i].color;
                    int pp = gcTextStyles[i].backColor;
                    if(gcTextStyles[i].colorRGB)
                    {
                        gg = MPPColors.GetMapColor(gg);
                        pp = MPPColors.GetMapColor(pp);
                    }
                    TextColor += gg & 31;
                    TextColor += (pp & 15) << 5;
                    BackgroundColor += (pp & 16) >> 3;
                    BackgroundColor += gcTextStyles[i].backPattern << 2;
                    Var2Data[GcTextStylesStart + i * individualStyleSize] = (byte)FontIndex;
                    Var2Data[GcTextStylesStart + i * individualStyleSize + 1] = (byte)FontType;
                    Var2Data[GcTextStylesStart + i * individualStyleSize + 2] = (byte)TextColor;
                    Var2Data[GcTextStylesStart + i * individualStyleSize + 3] = (byte)BackgroundColor;
                }
                // Blocks are spliced in at 54154. GcBarStylesShipStart moves past the text style
                // block when one is inserted, so the bar style block lands right after it.
                int GcStylesStart = 54154;
                int GcBarStylesShipStart = GcStylesStart;

                #region bar thing heads
                // Skipped when no task has text styles, which leaves Var2Data, VarMeta and
                // Var2OldSize as they are.
                if(BarStylesTasksSave.Count > 0)
                {
                    int TextStylesShipStart = GcBarStylesShipStart;
                    // A block is a 12-byte header (payload length, an id, type 26) followed by the
                    // records. Two records give a 32-byte payload and OldSize 44, so a following
                    // bar style block would start at 54198.
                    int Var2StuffLength = TextStyleSize * BarStylesTasksSave.Count;
                    int VarBlockId = 574619660;
                    int VarBlockType = 26;
                    int VarMetaDataSize = 0xC;
                    int OldSize = Var2StuffLength + VarMetaDataSize;
                    byte[] Var2Stuff = new byte[OldSize];
                    GcBarStylesShipStart += OldSize;

                    setInt(Var2Stuff, 0, Var2StuffLength);
                    setInt(Var2Stuff, 0x4, VarBlockId);
                    setInt(Var2Stuff, 0x8, VarBlockType);
                    int Counter = 0;
                    foreach(byte[] barSave in BarStylesTasksSave)
                    {
                        System.Array.Copy(barSave, 0, Var2Stuff, VarMetaDataSize + Counter * TextStyleSize, barSave.Length);
                        Counter++;
                    }
                    // The ints at 0, 4 and 8 grow by the block size and the int at 16 grows by
                    // one. All four lie before the insertion point, so they keep their offsets in
                    // the rebuilt array.
                    IntAdd(Var2Data, 0, OldSize);
                    IntAdd(Var2Data, 4, OldSize);
                    IntAdd(Var2Data, 8, OldSize);
                    IntAdd(Var2Data, 16, 1);
                    // Builds the longer array from three parts: the bytes before the insertion
                    // point, the new block, and the remaining bytes shifted right by OldSize.
                    byte[] Var2DataNew = new byte[Var2Data.Length + OldSize];
                    System.Array.Copy(Var2Data, Var2DataNew, TextStylesShipStart);
                    System.Array.Copy(Var2Stuff, 0, Var2DataNew, TextStylesShipStart, Var2Stuff.Length);
                    System.Array.Copy(Var2Data, TextStylesShipStart, Var2DataNew, TextStylesShipStart + OldSize, Var2Data.Length - TextStylesShipStart);
                    Var2Data = Var2DataNew;
                    Var2OldSize = OldSize;
                    // The VarMeta fields at 20 and 40, and each 12-byte step from 52 to the end,
                    // grow by the same size. This keeps the meta in step with the longer Var2Data.
                    IntAdd(Var2Meta, 20, Var2OldSize);
                    IntAdd(Var2Meta, 40, Var2OldSize);
                    for(int i = 52; i < Var2Meta.Length; i += 12)
                    {
                        IntAdd(Var2Meta, i, Var2OldSize);
                    }
                }
                // The bar style block uses the same header form with type 27. Three records give a
                // 114-byte payload and Var2Add 126; with no bar styles, Var2Add stays 0.
                if(BarStylesSave.Count > 0)
                {
                    int BarStuffLength = 38 * BarStylesSave.Count;
                    Var2Add = 12 + BarStuffLength;
                    byte[] BarStuff = new byte[Var2Add];
                    setInt(BarStuff, 0, BarStuffLength);
                    setInt(BarStuff, 0x4, 574619661);
                    setInt(BarStuff, 0x8, 27);
                    int Counter = 0;
                    foreach(byte[] barSave in BarStylesSave)
                    {
                        System.Array.Copy(barSave, 0, BarStuff, 12 + Counter * 38, barSave.Length);
                        Counter++;
                    }
                    IntAdd(Var2Data, 0, Var2Add);
                    IntAdd(Var2Data, 4, Var2Add);
                    IntAdd(Var2Data, 8, Var2Add);
                    IntAdd(Var2Data, 16, 1);
                    byte[] Var2DataNew = new byte[Var2Data.Length + Var2Add];
                    // Inserts at GcBarStylesShipStart, which already includes the text style
                    // block, so the two blocks end up adjacent in that order.
                    System.Array.Copy(Var2Data, Var2DataNew, GcBarStylesShipStart);
                    System.Array.Copy(BarStuff, 0, Var2DataNew, GcBarStylesShipStart, BarStuff.Length);
                    System.Array.Copy(Var2Data, GcBarStylesShipStart, Var2DataNew, GcBarStylesShipStart + Var2Add, Var2Data.Length - GcBarStylesShipStart);
                    Var2Data = Var2DataNew;
                    IntAdd(Var2Meta, 20, Var2Add);
                    IntAdd(Var2Meta, 40, Var2Add);
                    for(int i = 52; i < Var2Meta.Length; i += 12)
                    {
                        IntAdd(Var2Meta, i, Var2Add);
                    }
                }
                #endregion bar thing heads
                // SomethingAfter is the total number of bytes inserted above; the fixed offsets
                // 54154, 57618 and 63315 all move by it. With blocks of 44 and 126 bytes, 63315
                // becomes 63485.
                int SomethingAfter = Var2OldSize + Var2Add;
                int SomethingAfter2 = GcStylesStart + SomethingAfter;
                int SomethingAfter3 = 63315 + SomethingAfter;
                int SomethingAfter4 = 57618 + SomethingAfter;
                // The timeline XML is stored as a UTF-16 string 4 bytes after SomethingAfter3. The
                // int at SomethingAfter3 is adjusted below when the string grows.
                string oldTimelineXml = MPPUtility.getUnicodeString(Var2Data, SomethingAfter3 + 4);
                string newTimelineXml = oldTimelineXml;
                // The XML is rebuilt only when the Timeline view has tasks. Otherwise the old and
                // new strings are equal and the size check below makes no edits.
                System.Collections.ArrayList tasks = (Views["Timeline"]).AllTasks;
                if(tasks != null && tasks.Count > 0)
                {

                    System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
                    // With XmlResolver set to null, LoadXml does not resolve external resources
                    // named in the stored XML.
                    xmlDoc.XmlResolver = null;
                    xmlDoc.LoadXml(oldTimelineXml);
                    // If the stored XML lacks TLViewData/mlSet or TLViewData/tskSet,
                    // SelectSingleNode returns null and the AppendChild calls below throw.
                    System.Xml.XmlNode milestones = xmlDoc.SelectSingleNode("TLViewData/mlSet");
                    System.Xml.XmlNode tasks_xml = xmlDoc.SelectSingleNode("TLViewData/tskSet");
                    // Each timeline task gets a t element under tskSet and an m element under
                    // mlSet. Both carry the same fixed id, the task's UniqueID and onTL=1, and are
                    // appended after any elements already present.
                    foreach (Task t in tasks)
                    {
                        System.Xml.XmlElement ele = xmlDoc.CreateElement("t");
                        ele.SetAttribute("id", "{C432A9C1-4058-E411-A7C4-00236CADDCF3}");
                        ele.SetAttribute("uid", t.UniqueID.ToString());
                        ele.SetAttribute("onTL", "1");
                        tasks_xml.AppendChild(ele);
                        System.Xml.XmlElement ele2 = xmlDoc.CreateElement("m");
                        ele2.SetAttribute("id", "{C432A9C1-4058-E411-A7C4-00236CADDCF3}");
                        ele2.SetAttribute("uid", t.UniqueID.ToString());
                        ele2.SetAttribute("onTL", "1");
                        milestones.AppendChild(ele2);
                    }
                    newTimelineXml = xmlDoc.InnerXml;
                }
                #region 0x0-diff block update

                // The string is UTF-16, two bytes per character, so XML that is 100 characters
                // longer gives sizeDiff 200. Only growth is written; a shorter or unchanged string
                // leaves both streams as they were.
                int sizeDiff = (newTimelineXml.Length - oldTimelineXml.Length)*2;
                if(sizeDiff>0)
                {
                    // The XML is replaced at two places in Var2Data and both copies grow. So the
                    // field at 20 grows by twice sizeDiff, while 40 and the 12-byte steps from 64
                    // grow by sizeDiff once.
                    IntAdd(Var2Meta, 20, sizeDiff * 2);
                    IntAdd(Var2Meta, 40, sizeDiff );
                    for(int i = 64; i<Var2Meta.Length; i+=12)
                    {
                        IntAdd(Var2Meta, i, sizeDiff);
                    }
                    // Bumps the length int before the later copy, then replaces that copy first.
                    // Its growth lies after SomethingAfter2 and SomethingAfter4, so those offsets
                    // stay valid for the edits that follow.
                    IntAdd(Var2Data, SomethingAfter3, sizeDiff);
                    Var2Data = replaceUnicodeString(Var2Data, SomethingAfter3 + 4, oldTimelineXml, newTimelineXml);
                    // The three ints at the shifted 54154 position grow by sizeDiff. Then the int
                    // at SomethingAfter4 is bumped, and the earlier copy, which starts 12 bytes
                    // past it, is replaced.
                    IntAdd(Var2Data, SomethingAfter2, sizeDiff);
                    IntAdd(Var2Data, SomethingAfter2 + 4, sizeDiff);
                    IntAdd(Var2Data, SomethingAfter2 + 8, sizeDiff);
                    IntAdd(Var2Data, SomethingAfter4, sizeDiff);
                    Var2Data = replaceUnicodeString(Var2Data, SomethingAfter4 + 12, oldTimelineXml, newTimelineXml);
                }
                #endregion 0x0-diff block update
                // Writes back the final arrays, which may be new and longer than the ones fetched
                // at the start.
                SetEntry(TypeSavePeice.Normal, "CV_iew", "Var2Data", Var2Data);
                SetEntry(TypeSavePeice.Normal, "CV_iew", "VarMeta", Var2Meta);
                // Returning here keeps SetViewsCustomizations, which follows the if block, from
                // also running on this path.
                return;
                #endregion wip
            }
            SetViewsCustomizations();
        }

        /// <summary>
        /// Maps the SUMMARY, BAR and MILESTONE enum values to the record codes 3, 0 and 2. Any
        /// other value is returned unchanged.
        /// </summary>
        private int ConvertBarType(int barType)
        {
            int result = barType;
            switch(barType)
            {
                case (int) BarType.SUMMARY: result = 3; break;
                case (int) BarType.BAR: result = 0; break;
                case (int) BarType.MILESTONE: result = 2; break;
            }
            return result;
        }
        /// <summary>
        /// This will set the Views Customizations (so sort by and the text and bar styles will actually work).
        /// </summary>
        public void SetViewsCustomizations()
        {
            // This copy of Var2Data is fetched before the early return and before
            // SetCV_iewVar2Data runs. With the style edits below, it is what gets stored at the
            // end.
            byte[] data = GetEntry(TypeSavePeice.Normal, "CV_iew", "Var2Data");
            // Without a view named literally "Gantt Chart", the method changes nothing.
            if (!Views.ContainsKey("Gantt Chart"))
            {
                return;
            }
            ViewData gc = Views["Gantt Chart"];
            // Passes the three sort criteria, with each ascending flag converted to 0 or 1.
            SetCV_iewVar2Data(gc.Sort_Criteria_1, Convert.ToInt32(gc.Sort_Criteria_1_Ascending), gc.Sort_Criteria_2, Convert.ToInt32(gc.Sort_Criteria_2_Ascending), gc.Sort_Criteria_3, Convert.ToInt32(gc.Sort_Criteria_3_Ascending));
            #region wip 2
            TextStyle[] gcTextStyles = Views["Gantt Chart"].TextStyles;
            // Uses the same 4-byte slot packing as SetViews, but at 0xcbe (3262): slot i starts at
            // 3262 + 4 * i.
            int GcTextStylesStart = 0xcbe;
            int individualStyleSize = 4;
            for (int i = 0; i < gcTextStyles.Length; i++)
            {
                int index = 0, type = 0, textColor = 0, backColor = 0;
                foreach (DictionaryEntry f_ref in MPPFonts)
                {
                    if (gcTextStyles[i].FontName == ((MPPFont)f_ref.Value).FontName && gcTextStyles[i].FontSize == ((MPPFont)f_ref.Value).FontSize)
                    {
                        index = (int)f_ref.Key;
                        break;
                    }
                }
                type += gcTextStyles[i].Bold ? 1 : 0;
                type += gcTextStyles[i].Italic ? 2 : 0;
                type += gcTextStyles[i].Underline ? 4 : 0;
                int gg = gcTextStyles[i].color;
                int pp = gcTextStyles[i].backColor;
                if (gcTextStyles[i].colorRGB)
                {
                    gg = MPPColors.GetMapColor(gg);
                    pp = MPPColors.GetMapColor(pp);
                }
                textColor += gg & 31;
                textColor += (pp & 15) << 5;
                backColor += (pp & 16) >> 3;
                backColor += gcTextStyles[i].backPattern << 2;
                data[GcTextStylesStart + i * individualStyleSize] = (byte)index;
                data[GcTextStylesStart + i * individualStyleSize + 1] = (byte)type;
                data[GcTextStylesStart + i * individualStyleSize + 2] = (byte)textColor;
                data[GcTextStylesStart + i * individualStyleSize + 3] = (byte)backColor;
            }
            // Task records are built exactly as in SetViews, 16 bytes per text style and 38 per
            // bar style, from tasks with a Format under "Gantt Chart".
            String TextStyleKey = "Gantt Chart";
            int TextStyleSize = 16;
            System.Collections.ArrayList BarStylesTasksSave = new System.Collections.ArrayList();
            System.Collections.ArrayList BarStylesSave = new System.Collections.ArrayList();
            foreach (Task ResultTask in this.AllTasks)
            {
                if (ResultTask.Styles.Contains(TextStyleKey))
                {
                    Format fe = (Format)ResultTask.Styles[TextStyleKey];
                    if (fe.HasTextStyles)
                    {
                        System.Collections.Hashtable hh = fe.TextStyles;
                        foreach (System.Collections.DictionaryEntry s_h in hh)
                        {
                            TextStyleEx textStyles = (TextStyleEx)s_h.Value;
                            int key = (int)s_h.Key;
                            int TaskId = ResultTask.UniqueID;
                            int somebyte = 0;
                            int FontIndex = 0;
                            int TextColor = 0;
                            int BackgroundColor = 0;
                            int FontType = 0;
                            int FontTypeAgain = 0;
                            foreach (System.Collections.DictionaryEntry Font in MPPFonts)
                            {
                                if (textStyles.FontName == ((MPPFont)Font.Value).FontName && textStyles.FontSize == ((MPPFont)Font.Value).FontSize)
                                {
                                    FontIndex = (int)Font.Key;
                                    break;
                                }
                            }
                            FontType += (textStyles.Bold) ? 1 : 0;
                            FontType += (textStyles.Italic) ? 2 : 0;
                            FontType += (textStyles.Underline) ? 4 : 0;

                            int gg = textStyles.color;
                            int pp = textStyles.backColor;
                            if (textStyles.colorRGB)
                            {
                                gg = MPPColors.GetMapColor(gg);
                                pp = MPPColors.GetMapColor(pp);
                            }
                            TextColor += gg & 31;
                            TextColor += (pp & 15) << 5;
                            BackgroundColor += (pp & 16) >> 3;
                            BackgroundColor += textStyles.backPattern << 2;
                            FontTypeAgain = 16 + ((textStyles.Bold) ? 1 : 0) + ((textStyles.Italic) ? 4 : 0) + ((textStyles.Underline) ? 2 : 0) + 8 + 64;

                            byte[] sg = new byte[TextStyleSize];
                            setShort(sg, 0, (short)TaskId);
                            setShort(sg, 2, (short)somebyte);
                            setShort(sg, 4, (short)key);
                            setShort(sg, 6, 0xB40);
                            sg[8] = (byte)FontIndex;
                            sg[9] = (byte)FontType;
                            sg[10] = (byte)TextColor;
                            sg[11] = (byte)BackgroundColor;
                            sg[12] = (byte)FontTypeAgain;
                            sg[13] = 0;
                            sg[14] = 4;
                            BarStylesTasksSave.Add(sg);
                        }
                    }
                    if (fe.HasBarStyles)
                    {
                        System.Collections.ArrayList bs = fe.BarStyles;
                        foreach (BarStyleGanttChartEx bars in bs)
                        {
                            byte[] bs_value = new byte[38];
                            setShort(bs_value, 0, (short)ResultTask.UniqueID);
                            setShort(bs_value, 4, (short)ConvertBarType(bars.Bar_Type));
                            var middleColor = bars.Middle_Color;
                            var startColor = bars.Start_Color;
                            var endColor = bars.End_Color;
                            if (bars.Color_RGB)
                            {
                                middleColor = MPPColors.GetMapColor(bars.Middle_Color);
                                startColor = MPPColors.GetMapColor(bars.Start_Color);
                                endColor = MPPColors.GetMapColor(bars.End_Color);
                            }
                            bs_value[6] = (byte)bars.Middle_Shape;
                            bs_value[7] = (byte)bars.Middle_Pattern;
                            bs_value[8] = (byte)middleColor;
                            bs_value[9] = (byte)bars.Start_Shape;
                            bs_value[10] = (byte)startColor;
                            bs_value[11] = (byte)bars.End_Shape;
                            bs_value[12] = (byte)endColor;
                            bs_value[13] = (byte)bars.Start_Type;
                            bs_value[14] = (byte)bars.End_Type;
                            setShort(bs_value, 16, (short)bars.Bar_Left);
                            setShort(bs_value, 20, (short)bars.Bar_Right);
                            setShort(bs_value, 24, (short)bars.Bar_Top);
                            setShort(bs_value, 28, (short)bars.Bar_Bottom);
                            setShort(bs_value, 32, (short)bars.Bar_Inside);
                            BarStylesSave.Add(bs_value);
                        }
                    }
                }
            }

            #region bar thing heads
            // result starts at the insertion point 10976 and moves past the text style block when
            // one is inserted, so bar styles follow it. For example, one text record makes a
            // 28-byte block and bar styles then start at 11004.
            int result = 10976;
            if (BarStylesTasksSave.Count > 0)
            {
                int TextStylesStart = 10976;
                int Var2StuffLength = TextStyleSize * BarStylesTasksSave.Count;
                int VarBlockId = 574619660;
                int VarBlockType = 26;
                int VarMetaDataSize = 0xC;
                int OldSize = Var2StuffLength + VarMetaDataSize;
                byte[] Var2Stuff = new byte[OldSize];
                result += OldSize;

                setInt(Var2Stuff, 0, Var2StuffLength);
                setInt(Var2Stuff, 0x4, VarBlockId);
                setInt(Var2Stuff, 0x8, VarBlockType);
                int Counter = 0;
                foreach (byte[] barSave in BarStylesTasksSave)
                {
                    System.Array.Copy(barSave, 0, Var2Stuff, VarMetaDataSize + Counter * TextStyleSize, barSave.Length);
                    Counter++;
                }
                // Header fields 0, 4 and 8 grow by the block size and field 16 by one, as in
                // SetViews. All sit before offset 10976.
                IntAdd(data, 0, OldSize);
                IntAdd(data, 4, OldSize);
                IntAdd(data, 8, OldSize);
                IntAdd(data, 16, 1);
                byte[] Var2DataNew = new byte[data.Length + OldSize];
                System.Array.Copy(data, Var2DataNew, TextStylesStart);
                System.Array.Copy(Var2Stuff, 0, Var2DataNew, TextStylesStart, Var2Stuff.Length);
                System.Array.Copy(data, TextStylesStart, Var2DataNew, TextStylesStart + OldSize, data.Length - TextStylesStart);
                data = Var2DataNew;
                // Only VarMeta fields 20 and 40 are bumped on this path. The entry is fetched,
                // changed and stored for each block, so the bar style block starts from the text
                // block's update.
                byte[] meta = GetEntry(TypeSavePeice.Normal, "CV_iew", "VarMeta");
                IntAdd(meta, 20, OldSize);
                IntAdd(meta, 40, OldSize);
                SetEntry(TypeSavePeice.Normal, "CV_iew", "VarMeta", meta);
            }
            int BarStylesStart = result;
            if (BarStylesSave.Count > 0)
            {
                int BarStuffLength = 38 * BarStylesSave.Count;
                int AddSize = 12 + BarStuffLength;
                byte[] BarStuff = new byte[AddSize];
                setInt(BarStuff, 0, BarStuffLength);
                setInt(BarStuff, 0x4, 574619661);
                setInt(BarStuff, 0x8, 27);
                int Counter = 0;
                foreach (byte[] barSave in BarStylesSave)
                {
                    System.Array.Copy(barSave, 0, BarStuff, 12 + Counter * 38, barSave.Length);
                    Counter++;
                }
                IntAdd(data, 0, AddSize);
                IntAdd(data, 4, AddSize);
                IntAdd(data, 8, AddSize);
                IntAdd(data, 16, 1);
                byte[] Var2DataNew = new byte[data.Length + AddSize];
                // Copies the bytes before BarStylesStart, then the new block, then the rest
                // shifted right by AddSize.
                System.Array.Copy(data, Var2DataNew, BarStylesStart);
                System.Array.Copy(BarStuff, 0, Var2DataNew, BarStylesStart, BarStuff.Length);
                System.Array.Copy(data, BarStylesStart, Var2DataNew, BarStylesStart + AddSize, data.Length - BarStylesStart);
                data = Var2DataNew;
                byte[] meta = GetEntry(TypeSavePeice.Normal, "CV_iew", "VarMeta");
                IntAdd(meta, 20, AddSize);
                IntAdd(meta, 40, AddSize);
                SetEntry(TypeSavePeice.Normal, "CV_iew", "VarMeta", meta);
            }
            #endregion bar thing heads
            #endregion
            // Stores the final data array, which is longer than the fetched one when a block was
            // inserted.
            SetEntry(TypeSavePeice.Normal, "CV_iew", "Var2Data", data);
        }

        /// <summary>
        /// Calls the four CFilter setters, each replacing one stream of the CFilter folder with its
        /// saved bytes.
        /// </summary>
        internal void SetFilters()
        {
            SetCFilterFixedData();
            SetCFilterFixedMeta();
            SetCFilterVar2Data();
            SetCFilterVarMeta();
        }
        /// <summary>
        /// Walks from the root to "   212/CFilter/FixedData" and replaces that document's contents
        /// with a clone of entriesData["CFilter_FixedData"]. The casts throw InvalidCastException
        /// if an entry is not the expected kind.
        /// </summary>
        internal void SetCFilterFixedData()
        {
            string foldername = "   212";
            string subdirectoryname = "CFilter";
            string filename = "FixedData";

            DirectoryEntry root = (DirectoryEntry)fs.Root.getEntry(foldername);
            DirectoryEntry sub = (DirectoryEntry)root.getEntry(subdirectoryname);
            DocumentNode documentNode = (DocumentNode)sub.getEntry(filename);
            POIFSDocument document = documentNode.Document;


            MemoryStream istream = new MemoryStream();
            Byte[] vs = new Byte[document.Size];
            document.read(vs, 0);
            Byte[] vsm = (Byte[])entriesData[subdirectoryname + "_" + filename].Clone();
            istream.Write(vsm, 0, vsm.Length);
            // Rewinds the stream to its first byte before SetData consumes it.
            istream.Seek(0, SeekOrigin.Begin);
            document.SetData(document.Name, istream);
        }
        /// <summary>
        /// Same pattern as SetCFilterFixedData, for "   212/CFilter/FixedMeta" and
        /// entriesData["CFilter_FixedMeta"].
        /// </summary>
        internal void SetCFilterFixedMeta()
        {
            string foldername = "   212";
            string subdirectoryname = "CFilter";
            string filename = "FixedMeta";

            DirectoryEntry root = (DirectoryEntry)fs.Root.getEntry(foldername);
            DirectoryEntry sub = (DirectoryEntry)root.getEntry(subdirectoryname);
            DocumentNode documentNode = (DocumentNode)sub.getEntry(filename);
            POIFSDocument document = documentNode.Document;


            MemoryStream istream = new MemoryStream();
            Byte[] vs = new Byte[document.Size];
            document.read(vs, 0);
            Byte[] vsm = (Byte[])entriesData[subdirectoryname + "_" + filename].Clone();
            istream.Write(vsm, 0, vsm.Length);
            istream.Seek(0, SeekOrigin.Begin);
            document.SetData(document.Name, istream);
        }
        /// <summary>
        /// Same pattern, for "   212/CFilter/Var2Data" and entriesData["CFilter_Var2Data"].
        /// </summary>
        internal void SetCFilterVar2Data()
        {
            string foldername = "   212";
            string subdirectoryname = "CFilter";
            string filename = "Var2Data";

            DirectoryEntry root = (DirectoryEntry)fs.Root.getEntry(foldername);
            DirectoryEntry sub = (DirectoryEntry)root.getEntry(subdirectoryname);
            DocumentNode documentNode = (DocumentNode)sub.getEntry(filename);
            POIFSDocument document = documentNode.Document;


            MemoryStream istream = new MemoryStream();
            Byte[] vs = new Byte[document.Size];
            document.read(vs, 0);
            Byte[] vsm = (Byte[])entriesData[subdirectoryname + "_" + filename].Clone();
            istream.Write(vsm, 0, vsm.Length);
            istream.Seek(0, SeekOrigin.Begin);
            document.SetData(document.Name, istream);
        }
        /// <summary>
        /// Same pattern, for "   212/CFilter/VarMeta" and entriesData["CFilter_VarMeta"].
        /// </summary>
        internal void SetCFilterVarMeta()
        {
            string foldername = "   212";
            string subdirectoryname = "CFilter";
            string filename = "VarMeta";

            DirectoryEntry root = (DirectoryEntry)fs.Root.getEntry(foldername);
            DirectoryEntry sub = (DirectoryEntry)root.getEntry(subdirectoryname);
            DocumentNode documentNode = (DocumentNode)sub.getEntry(filename);
            POIFSDocument document = documentNode.Document;


            MemoryStream istream = new MemoryStream();
            Byte[] vs = new Byte[document.Size];
            document.read(vs, 0);
            Byte[] vsm = (Byte[])entriesData[subdirectoryname + "_" + filename].Clone();
            istream.Write(vsm, 0, vsm.Length);
            istream.Seek(0, SeekOrigin.Begin);
            document.SetData(document.Name, istream);
        }
        /// <summary>
        /// Same pattern in the CTable folder: "   212/CTable/FixedData" gets a copy of
        /// entriesData["CTable_FixedData"].
        /// </summary>
        internal void SetCTableFixedData()
        {
            string foldername = "   212";
            string subdirectoryname = "CTable";
            string filename = "FixedData";

            DirectoryEntry root = (DirectoryEntry)fs.Root.getEntry(foldername);
            DirectoryEntry sub = (DirectoryEntry)root.getEntry(subdirectoryname);
            DocumentNode documentNode = (DocumentNode)sub.getEntry(filename);
            POIFSDocument document = documentNode.Document;


            MemoryStream istream = new MemoryStream();
            Byte[] vs = new Byte[document.Size];
            document.read(vs, 0);
            Byte[] vsm = (Byte[])entriesData[subdirectoryname + "_" + filename].Clone();
            istream.Write(vsm, 0, vsm.Length);
            istream.Seek(0, SeekOrigin.Begin);
            document.SetData(document.Name, istream);
        }
        /// <summary>
        /// Same pattern, for "   212/CTable/FixedMeta" and entriesData["CTable_FixedMeta"].
        /// </summary>
        internal void SetCTableFixedMeta()
        {
            string foldername = "   212";
            string subdirectoryname = "CTable";
            string filename = "FixedMeta";

            DirectoryEntry root = (DirectoryEntry)fs.Root.getEntry(foldername);
            DirectoryEntry sub = (DirectoryEntry)root.getEntry(subdirectoryname);
            DocumentNode documentNode = (DocumentNode)sub.getEntry(filename);
            POIFSDocument document = documentNode.Document;


            MemoryStream istream = new MemoryStream();
            Byte[] vs = new Byte[document.Size];
            document.read(vs, 0);
            Byte[] vsm = (Byte[])entriesData[subdirectoryname + "_" + filename].Clone();
            istream.Write(vsm, 0, vsm.Length);
            istream.Seek(0, SeekOrigin.Begin);
            document.SetData(document.Name, istream);
        }
    }
}

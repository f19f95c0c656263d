using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using System.IO;

namespace Velvario.ZENBETRO.Mpp
{
    internal sealed class RTFUtility
{
    private object m_editor;

    private object m_doc;

    internal string strip(string text)
    {
        this.initialise();
        return "";
    }

    private void initialise()
    {
    }
}


// ************************************** PROPS12 ************************

internal sealed class Props12 : Props
{
    internal Props12(Stream mInputStream)
    {
        int blockLength;

        try
        {
            int key = 0;

            byte[] buffer = new byte[12];
            byte[] header = new byte[16];

            // The first 16 bytes are the block header. Byte 3 holds the mask key, and a zero there
            // means the block is stored unmasked.
            mInputStream.Read(header, 0, header.Length);

            if (header[3] != 0)
            {
                key = header[3];
            }

            // The key is XORed over the whole header, including byte 3 itself, which therefore
            // reads as zero afterwards. The item count at offset 12 is only meaningful once this
            // is done.
            if (key != 0)
            {
                for (int i = 0; i < header.Length; i++)
                {
                    header[i] = (byte)(header[i] ^ key);
                }
            }

            // blockLength starts at the 16 header bytes and grows by every item header, data block
            // and pad byte read below. It always counts the bytes the layout implies, even when
            // data is skipped.
            blockLength = header.Length;
            // The item count is read after unmasking. With a count of zero the loop never runs and
            // m_map stays empty.
            int itemCount = MPPUtility.getShort(header, 12);

            // Every item is a 12-byte header followed by dataLength bytes of data. Items are read
            // strictly in sequence, so a misread length shifts every later item.
            for (int itemLoop = 0; itemLoop < itemCount; itemLoop++)
            {
                // item header
                mInputStream.Read(buffer, 0, buffer.Length);

                // Item headers are masked with the same single-byte key as the block header. Each
                // byte is XORed independently, so the same key restores them.
                if (key != 0)
                {
                    for (int i = 0; i < buffer.Length; i++)
                    {
                        buffer[i] = (byte)(buffer[i] ^ key);
                    }
                }

                // The header holds three 32-bit values: data length at offset 0, item type at 4
                // and flags at 8. Flags are decoded but not kept in m_map.
                int dataLength = MPPUtility.getInt(buffer, 0);
                int itemType = MPPUtility.getInt(buffer, 4);
                int flags = MPPUtility.getInt(buffer, 8);
                // Worked example: an item with dataLength 5 adds 12 + 5 = 17 here, plus 1 for the
                // pad below, so 18 in all.
                blockLength += 12 + dataLength;

                // Only a positive length smaller than the whole stream is read and stored. Zero,
                // negative or oversized lengths leave no entry for that item type.
                if ((dataLength > 0) && (dataLength < mInputStream.Length))
                {
                    byte[] data = new byte[dataLength];

                    // A failed read inside this try is swallowed. The buffer is still stored,
                    // possibly only partly filled or still masked.
                    try
                    {
                        mInputStream.Read(data, 0, data.Length);

                        // Data bytes use the same XOR key as the headers. A key of zero leaves
                        // them as read.
                        if (key != 0)
                        {
                            for (int i = 0; i < data.Length; i++)
                            {
                                data[i] = (byte)(data[i] ^ key);
                            }
                        }
                    }
                    catch
                    {
                        
                    }

                    // When an item type repeats, the first occurrence wins. Later data for the
                    // same type is dropped, which also keeps Add from throwing on a duplicate key.
                    if (!m_map.ContainsKey(itemType))
                        m_map.Add(itemType, data);
                }

                // Items with an odd length are followed by one pad byte so that the next item
                // header starts at an even offset. Skipping it is required, or every following
                // header would be read one byte off.
                if (dataLength % 2 != 0)
                {
                    // Seeking needs a seekable stream. If it fails, the outer catch ends parsing
                    // and keeps the items stored so far.
                    mInputStream.Seek(1, System.IO.SeekOrigin.Current);
                    blockLength++;
                }
            }
        }
        catch
        {

        }
    }

    /// <summary>
    /// This is a debugging dump: one line per stored item, showing the key and a hex dump of its
    /// bytes, between BEGIN and END markers. Keys appear in the map's enumeration order, not in
    /// file order.
    /// </summary>
    override public String ToString()
    {
        StringWriter output = new StringWriter();
        output.WriteLine("BEGIN Props");

        IEnumerator iter = m_map.Keys.GetEnumerator();

        while (iter.MoveNext())
        {
            // The keys are item types stored as int by the constructor, so the cast matches what
            // was added.
            int key = (int)iter.Current;
            output.WriteLine("   Key: " + key + " Value: " + MPPUtility.hexdump((byte[])m_map[key],true));
        }

        output.WriteLine("END Props");
        output.WriteLine();

        output.Close();
        return output.ToString();
    }

    }

    // ********************** BarStyleGanttChart ******************
    /// <summary>
    /// class represent a Block style in the Gantt Chart View
    /// </summary>
    [Serializable()]
    public class BarStyleGanttChart
    {
        /// <summary>
        /// Apart from TYPE_EMPTY, every TYPE_ value is a distinct power of two, so they combine
        /// with bitwise OR into Style_ShowForTasks and Style_HideForTasks. For example,
        /// TYPE_MILESTONE | TYPE_CRITICAL = 2 + 8 = 10.
        /// </summary>
        public const long TYPE_EMPTY = 0;
        public const long TYPE_NORMAL = 1;
        public const long TYPE_MILESTONE = 2;
        public const long TYPE_SUMMARY = 4;
        public const long TYPE_CRITICAL = 8;
        public const long TYPE_NONCRITICAL = 16;
        public const long TYPE_MARKED = 32;
        public const long TYPE_FINISHED = 64;
        public const long TYPE_IN_PROGRESS = 128;
        public const long TYPE_NOT_FINISHED = 256;
        public const long TYPE_NOT_STARTED = 512;
        public const long TYPE_STARTED_LATE = 1024;
        public const long TYPE_FINISHED_LATE = 2048;
        public const long TYPE_STARTED_EARLY = 4096;
        public const long TYPE_FINISHED_EARLY = 8192;
        public const long TYPE_STARTED_ON_TIME = 16384;
        public const long TYPE_FINISHED_ON_TIME = 32768;
        public const long TYPE_FLAG1 = 65536;
        public const long TYPE_FLAG2 = 131072;
        public const long TYPE_FLAG3 = 262144;
        public const long TYPE_FLAG4 = 524288;
        public const long TYPE_FLAG5 = 1048576;
        public const long TYPE_FLAG6 = 2097152;
        public const long TYPE_FLAG7 = 4194304;
        public const long TYPE_FLAG8 = 8388608;
        public const long TYPE_FLAG9 = 16777216;
        public const long TYPE_FLAG10 = 33554432;
        public const long TYPE_ROLLED_UP = 67108864;
        public const long TYPE_PROJECT_SUMMARY = 134217728;
        public const long TYPE_SPLIT = 268435456;
        public const long TYPE_EXTERNAL = 536870912;
        public const long TYPE_FLAG11 = 1073741824;
        /// <summary>
        /// From TYPE_FLAG12 upward the values exceed the range of int (2^31 and above), which is
        /// why all these constants and the show/hide masks are long.
        /// </summary>
        public const long TYPE_FLAG12 = 2147483648;
        public const long TYPE_FLAG13 = 4294967296;
        public const long TYPE_FLAG14 = 8589934592;
        public const long TYPE_FLAG15 = 17179869184;
        public const long TYPE_FLAG16 = 34359738368;
        public const long TYPE_FLAG17 = 68719476736;
        public const long TYPE_FLAG18 = 137438953472;
        public const long TYPE_FLAG19 = 274877906944;
        public const long TYPE_FLAG20 = 549755813888;
        public const long TYPE_GROUP_BY_SUMMARY = 1099511627776;
        public const long TYPE_DELIVERABLE = 2199023255552;
        public const long TYPE_DEPENDENCY = 4398046511104;
        public const long TYPE_ACTIVE = 8796093022208;
        public const long TYPE_MANUALLY_SCHEDULED = 17592186044416;
        public const long TYPE_WARNING = 35184372088832;
        public const long TYPE_PLACEHOLDER_START = 70368744177664;
        public const long TYPE_PLACEHOLDER_FINISH = 140737488355328;
        public const long TYPE_PLACEHOLDER_DURATION = 281474976710656;
        public const long TYPE_PLACEHOLDER = 562949953421312;
        /// <summary>
        /// TYPE_LATE is 2^50, the highest bit used. A long has room for more flags up to bit 62
        /// without touching the sign bit.
        /// </summary>
        public const long TYPE_LATE = 1125899906842624;

        //Start Bar Shape Definition
        public int Start_Shape;
        public int Start_Type;
        public int Start_Color;

        //Middle Bar Shape Definition
        public int Middle_Shape;
        public int Middle_Pattern;
        public int Middle_Color;

        //End Bar Shape Definition
        public int End_Shape;
        public int End_Type;
        public int End_Color;

        /// <summary>
        /// These five fields default to 65535 in the parameterless constructor. Code comparing
        /// against that value relies on the default being kept.
        /// </summary>
        public int Bar_Left;
        public int Bar_Right;
        public int Bar_Top;
        public int Bar_Bottom;
        public int Bar_Inside;

        //Task Types to show style
        public string Style_Name;
        /// <summary>
        /// This is a bit mask of TYPE_ values. Zero selects no task type.
        /// </summary>
        public long Style_ShowForTasks;
        /// <summary>
        /// This mask is only set by the constructor that takes mStyle_HideForTasks. The other
        /// constructors leave it at 0.
        /// </summary>
        public long Style_HideForTasks;
        public int Style_Row;
        public int Style_From;
        public int Style_To;

        public int Bar_Type;
        public bool Color_RGB;
        /// <summary>
        /// Standard is excluded from serialization. A deserialized instance always has Standard =
        /// 0, whatever it held before.
        /// </summary>
        [NonSerialized()]
        public int Standard;

        /// <summary>
        /// constructor of the class
        /// </summary>
        public BarStyleGanttChart()
        {
            // Bar_Type defaults to 0 here, while BarStyleGanttChartEx defaults it to -1. Code that
            // treats one of those values as "unset" differs between the two classes.
            this.Bar_Type = 0;
            this.Bar_Left = 65535;
            this.Bar_Right = 65535;
            this.Bar_Top = 65535;
            this.Bar_Bottom = 65535;
            this.Bar_Inside = 65535;
            this.Style_Name = "";
            this.Style_ShowForTasks = 0;
            // Style_Row defaults to 1, not 0. Style_From and Style_To share the 65535 default of
            // the Bar_ fields.
            this.Style_Row = 1;
            this.Style_From = 65535;
            this.Style_To = 65535;
            this.Standard = 0;
        } /* end constructor */

        /// <summary>
        /// constructor of the class
        /// </summary>
        /// <param name="mStart_Shape">start bar shape</param>
        /// <param name="mStart_Type">start bar type</param>
        /// <param name="mStart_Color">start bar color</param>
        /// <param name="mMiddle_Shape">middle shape</param>
        /// <param name="mMiddle_Pattern">middle pattern</param>
        /// <param name="mMiddle_Color">middle color</param>
        /// <param name="mEnd_Shape">end bar shape</param>
        /// <param name="mEnd_Type">end bar type</param>
        /// <param name="mEnd_Color">end bar color</param>
        /// <param name="mBar_Left">left flag</param>
        /// <param name="mBar_Right">right flag</param>
        /// <param name="mBar_Top">top flag</param>
        /// <param name="mBar_Bottom">buttom flag</param>
        /// <param name="mBar_Inside">inside flag</param>
        /// <param name="mStyle_Name">style name</param>
        /// <param name="mStyle_ShowForTasks">showfortasks</param>
        /// <param name="mStyle_Row">row</param>
        /// <param name="mStyle_From">row from</param>
        /// <param name="mStyle_To">row to</param>
        /// <param name="mBar_Type">bar type</param>
        public BarStyleGanttChart(int mStart_Shape, int mStart_Type,
                int mStart_Color, int mMiddle_Shape, int mMiddle_Pattern,
                int mMiddle_Color, int mEnd_Shape, int mEnd_Type,
                int mEnd_Color, int mBar_Left, int mBar_Right,
                int mBar_Top, int mBar_Bottom, int mBar_Inside,
                String mStyle_Name, long mStyle_ShowForTasks, int mStyle_Row,
                int mStyle_From, int mStyle_To, int mBar_Type)
        {
            // This overload has no hide mask or RGB argument. Style_HideForTasks stays 0,
            // Color_RGB stays false and Standard stays 0.
            this.Start_Shape = mStart_Shape;
            this.Start_Type = mStart_Type;
            this.Start_Color = mStart_Color;
            this.Middle_Shape = mMiddle_Shape;
            this.Middle_Pattern = mMiddle_Pattern;
            this.Middle_Color = mMiddle_Color;
            this.End_Shape = mEnd_Shape;
            this.End_Type = mEnd_Type;
            this.End_Color = mEnd_Color;
            this.Bar_Left = mBar_Left;
            this.Bar_Right = mBar_Right;
            this.Bar_Top = mBar_Top;
            this.Bar_Bottom = mBar_Bottom;
            this.Bar_Inside = mBar_Inside;
            this.Style_Name = mStyle_Name;
            this.Style_ShowForTasks = mStyle_ShowForTasks;
            this.Style_Row = mStyle_Row;
            this.Style_From = mStyle_From;
            this.Style_To = mStyle_To;
            this.Bar_Type = mBar_Type;
        } /* constructor */

        /// <summary>
        /// constructor of the class
        /// </summary>
        /// <param name="mStart_Shape">start bar shape</param>
        /// <param name="mStart_Type">start bar type</param>
        /// <param name="mStart_Color">start bar color</param>
        /// <param name="mMiddle_Shape">middle shape</param>
        /// <param name="mMiddle_Pattern">middle pattern</param>
        /// <param name="mMiddle_Color">middle color</param>
        /// <param name="mEnd_Shape">end bar shape</param>
        /// <param name="mEnd_Type">end bar type</param>
        /// <param name="mEnd_Color">end bar color</param>
        /// <param name="mBar_Left">left flag</param>
        /// <param name="mBar_Right">right flag</param>
        /// <param name="mBar_Top">top flag</param>
        /// <param name="mBar_Bottom">buttom flag</param>
        /// <param name="mBar_Inside">inside flag</param>
        /// <param name="mStyle_Name">style name</param>
        /// <param name="mStyle_ShowForTasks">showfortasks</param>
        /// <param name="mStyle_HideForTasks">hide for tasks</param>
        /// <param name="mStyle_Row">row</param>
        /// <param name="mStyle_From">row from</param>
        /// <param name="mStyle_To">row to</param>
        /// <param name="mBar_Type">bar type</param>
        /// <param name="mColor_RGB">color is in RGB format</param>
        public BarStyleGanttChart(int mStart_Shape, int mStart_Type,
                int mStart_Color, int mMiddle_Shape, int mMiddle_Pattern,
                int mMiddle_Color, int mEnd_Shape, int mEnd_Type,
                int mEnd_Color, int mBar_Left, int mBar_Right,
                int mBar_Top, int mBar_Bottom, int mBar_Inside,
                String mStyle_Name, long mStyle_ShowForTasks, long mStyle_HideForTasks, int mStyle_Row,
                int mStyle_From, int mStyle_To, int mBar_Type, bool mColor_RGB)
        {
            // This overload also sets Style_HideForTasks and Color_RGB. Standard is still left at
            // 0.
            this.Start_Shape = mStart_Shape;
            this.Start_Type = mStart_Type;
            this.Start_Color = mStart_Color;
            this.Middle_Shape = mMiddle_Shape;
            this.Middle_Pattern = mMiddle_Pattern;
            this.Middle_Color = mMiddle_Color;
            this.End_Shape = mEnd_Shape;
            this.End_Type = mEnd_Type;
            this.End_Color = mEnd_Color;
            this.Bar_Left = mBar_Left;
            this.Bar_Right = mBar_Right;
            this.Bar_Top = mBar_Top;
            this.Bar_Bottom = mBar_Bottom;
            this.Bar_Inside = mBar_Inside;
            this.Style_Name = mStyle_Name;
            this.Style_ShowForTasks = mStyle_ShowForTasks;
            this.Style_HideForTasks = mStyle_HideForTasks;
            this.Style_Row = mStyle_Row;
            this.Style_From = mStyle_From;
            this.Style_To = mStyle_To;
            this.Bar_Type = mBar_Type;
            this.Color_RGB = mColor_RGB;
        } /* constructor */

    } /* class */

    // ************************ BarStyleGanttChartEx *****************
    /// <summary>
    /// class represent a Block style in the Gantt Chart Ex View
    /// </summary>
    [Serializable()]
    public class BarStyleGanttChartEx
    {
        public int Start_Shape;
        public int Start_Type;
        public int Start_Color;
        public int Middle_Shape;
        public int Middle_Pattern;
        public int Middle_Color;
        public int End_Shape;
        public int End_Type;
        public int End_Color;
        public int Bar_Left;
        public int Bar_Right;
        public int Bar_Top;
        public int Bar_Bottom;
        public int Bar_Inside;
        public int Bar_Type;
        /// <summary>
        /// No constructor sets Scheduled_Manual, so it stays false unless assigned after
        /// construction.
        /// </summary>
        public bool Scheduled_Manual;
        public bool Color_RGB;

        /// <summary>
        /// constructor of the class
        /// </summary>
        public BarStyleGanttChartEx()
        {
            // All Bar_ edge fields default to 65535, the same as in BarStyleGanttChart.
            this.Bar_Left = 65535;
            this.Bar_Right = 65535;
            this.Bar_Top = 65535;
            this.Bar_Bottom = 65535;
            this.Bar_Inside = 65535;
            // -1 is the default bar type here. It differs from the 0 used by BarStyleGanttChart.
            this.Bar_Type = -1;
        } /* end constructor */

        /// <summary>
        /// constructor of the class
        /// </summary>
        /// <param name="mStart_Shape">start bar shape</param>
        /// <param name="mStart_Type">start bar type</param>
        /// <param name="mStart_Color">start bar color</param>
        /// <param name="mMiddle_Shape">middle shape</param>
        /// <param name="mMiddle_Pattern">middle pattern</param>
        /// <param name="mMiddle_Color">middle color</param>
        /// <param name="mEnd_Shape">end bar shape</param>
        /// <param name="mEnd_Type">end bar type</param>
        /// <param name="mEnd_Color">end bar color</param>
        /// <param name="mBar_Left">left flag</param>
        /// <param name="mBar_Right">right flag</param>
        /// <param name="mBar_Top">top flag</param>
        /// <param name="mBar_Bottom">buttom flag</param>
        /// <param name="mBar_Inside">inside flag</param>
        /// <param name="mBar_Type">bar type</param>
        public BarStyleGanttChartEx(int mStart_Shape, int mStart_Type,
                int mStart_Color, int mMiddle_Shape, int mMiddle_Pattern,
                int mMiddle_Color, int mEnd_Shape, int mEnd_Type,
                int mEnd_Color, int mBar_Left, int mBar_Right,
                int mBar_Top, int mBar_Bottom, int mBar_Inside, int mBar_Type)
        {
            // Color_RGB stays false with this overload. Scheduled_Manual is not set by either
            // constructor.
            this.Start_Shape = mStart_Shape;
            this.Start_Type = mStart_Type;
            this.Start_Color = mStart_Color;
            this.Middle_Shape = mMiddle_Shape;
            this.Middle_Pattern = mMiddle_Pattern;
            this.Middle_Color = mMiddle_Color;
            this.End_Shape = mEnd_Shape;
            this.End_Type = mEnd_Type;
            this.End_Color = mEnd_Color;
            this.Bar_Left = mBar_Left;
            this.Bar_Right = mBar_Right;
            this.Bar_Top = mBar_Top;
            this.Bar_Bottom = mBar_Bottom;
            this.Bar_Inside = mBar_Inside;
            this.Bar_Type = mBar_Type;
        } /* constructor */

        /// <summary>
        /// constructor of the class
        /// </summary>
        /// <param name="mStart_Shape">start bar shape</param>
        /// <param name="mStart_Type">start bar type</param>
        /// <param name="mStart_Color">start bar color</param>
        /// <param name="mMiddle_Shape">middle shape</param>
        /// <param name="mMiddle_Pattern">middle pattern</param>
        /// <param name="mMiddle_Color">middle color</param>
        /// <param name="mEnd_Shape">end bar shape</param>
        /// <param name="mEnd_Type">end bar type</param>
        /// <param name="mEnd_Color">end bar color</param>
        /// <param name="mBar_Left">left flag</param>
        /// <param name="mBar_Right">right flag</param>
        /// <param name="mBar_Top">top flag</param>
        /// <param name="mBar_Bottom">buttom flag</param>
        /// <param name="mBar_Inside">inside flag</param>
        /// <param name="mBar_Type">bar type</param>
        /// <param name="mColor_RGB">color is in RGB format</param>
        public BarStyleGanttChartEx(int mStart_Shape, int mStart_Type,
                int mStart_Color, int mMiddle_Shape, int mMiddle_Pattern,
                int mMiddle_Color, int mEnd_Shape, int mEnd_Type,
                int mEnd_Color, int mBar_Left, int mBar_Right,
                int mBar_Top, int mBar_Bottom, int mBar_Inside, int mBar_Type, bool mColor_RGB)
        {
            this.Start_Shape = mStart_Shape;
            this.Start_Type = mStart_Type;
            this.Start_Color = mStart_Color;
            this.Middle_Shape = mMiddle_Shape;
            this.Middle_Pattern = mMiddle_Pattern;
            this.Middle_Color = mMiddle_Color;
            this.End_Shape = mEnd_Shape;
            this.End_Type = mEnd_Type;
            this.End_Color = mEnd_Color;
            this.Bar_Left = mBar_Left;
            this.Bar_Right = mBar_Right;
            this.Bar_Top = mBar_Top;
            this.Bar_Bottom = mBar_Bottom;
            this.Bar_Inside = mBar_Inside;
            this.Bar_Type = mBar_Type;
            this.Color_RGB = mColor_RGB;
        } /* constructor */
    }/* Class */

        // ****************** BarStyleTeamPlanner ********************
        /// <summary>
        /// class represent a block style in the team planner view
        /// </summary>
        [Serializable()]
    public class BarStyleTeamPlanner
    {
        /// <summary>
        /// These codes are plain sequential values, not bit flags, unlike BarStyleGanttChart. They
        /// cannot be combined with OR, and 2 | 4 = 6 would read as TYPE_MANUALLY_SCHEDULED.
        /// </summary>
        public const long TYPE_ACTUAL_WORK = 2;
        public const long TYPE_OVERALLOCATION = 3;
        public const long TYPE_EXTERNAL = 4;
        public const long TYPE_LATE = 5;
        public const long TYPE_MANUALLY_SCHEDULED = 6;
        public const long TYPE_AUTO_SCHEDULED = 7;
        /// <summary>
        /// TYPE_SELECTED is the only type BarStyleTeamPlannerEx ever uses.
        /// </summary>
        public const long TYPE_SELECTED = 9;

        public int Fill_Color;
        public int Border_Color;
        /// <summary>
        /// Bar_Type is a long, but it holds one of the single TYPE_ codes above, not a mask.
        /// </summary>
        public long Bar_Type;

        /// <summary>
        /// constructor of the class
        /// </summary>
        /// <param name="barType">BarStyleTeamPlanner.TYPE_ACTUAL_WORK</param>
        /// <param name="fillColor">color</param>
        /// <param name="borderColor">border color</param>
        public BarStyleTeamPlanner(long barType, int fillColor,
                   int borderColor)
        {
            // No check is made that barType is one of the defined codes. Any long is stored as
            // given.
            this.Bar_Type = barType;
            this.Fill_Color = fillColor;
            this.Border_Color = borderColor;
        } /* constructor */
    }
    // ****************** BarStyleTeamPlannerEx ********************
    /// <summary>
    /// class represents a block style used for custom task drawing in the TP View
    /// </summary>
    [Serializable]
    public class BarStyleTeamPlannerEx : BarStyleTeamPlanner
    {
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="fillColor"></param>
        /// <param name="borderColor"></param>
        public BarStyleTeamPlannerEx(int fillColor, int borderColor) : base(TYPE_SELECTED, fillColor, borderColor)
        {
        }
    }
}

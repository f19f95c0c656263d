using System;
using System.IO;
using Velvario.ZENBETRO.Mpp;
using Velvario.ZENBETRO.poifs.filesystem;
using Xunit;

namespace Velvario.Tests.Io
{
    // The MPP block readers (Props, VarMeta/Var2Data, FixedMeta/FixedData, FixFix/FixDeferFix,
    // CompObj) and the MPPUtility converters, on the sample files and the values their MSPDI
    // exports give: the task-links project starts 2014-10-17 08:00 and ends 2014-11-03 17:00.
    public class BlockReaderTests
    {
        /// <summary>
        /// Walks the path one directory at a time from the root. An empty path gives the root
        /// itself. A name that is missing, or that names a document rather than a directory,
        /// throws.
        /// </summary>
        private static DirectoryEntry Dir(POIFSFileSystem fs, params string[] path)
        {
            DirectoryEntry dir = fs.Root;
            foreach (string name in path)
            {
                dir = (DirectoryEntry) dir.getEntry(name);
            }
            return dir;
        }

        /// <summary>
        /// Opens a document entry as a stream. The cast throws if the name is a directory.
        /// </summary>
        private static DocumentInputStream Stream(DirectoryEntry dir, string name)
        {
            return new DocumentInputStream((DocumentEntry) dir.getEntry(name));
        }

        [Theory]
        [InlineData("task-links-project98-mpp8.mpp", "   1", "task-links-project98-mpp8")]
        [InlineData("task-links-project2003-mpp9.mpp", "   19", "task-links-project2003-mpp9")]
        [InlineData("task-links-project2007-mpp12.mpp", "   112", "task-links-project2007-mpp12")]
        [InlineData("task-links-project2010-mpp14.mpp", "   114", "task-links-project2010-mpp14")]
        [InlineData("task-links-project2013-mpp14.mpp", "   114", "task-links-project2013-mpp14")]
        public void ProjectPropertiesAreReadFromTheProps(string file, string projectDir, string title)
        {
            DocumentInputStream stream = Stream(Dir(CompoundFileTests.Open(file), projectDir), "Props");
            // Only the "   1" directory gets Props8. The MPP9 file is read with Props12 like the
            // later versions.
            Props props = projectDir == "   1" ? (Props) new Props8(stream) : new Props12(stream);

            Assert.Equal(title, props.getUnicodeString(Props.NAME));
            Assert.Equal("Standard", props.getUnicodeString(Props.CALENDAR));
            Assert.Equal(new DateTime(2014, 10, 17, 8, 0, 0), props.getTimestamp(Props.START));
            Assert.Equal(new DateTime(2014, 11, 3, 17, 0, 0), props.getTimestamp(Props.FINISH));
            Assert.Equal("\u00A3", props.getUnicodeString(Props.CURRENCY_SYMBOL));
            Assert.Equal(2, props.getShort(Props.CURRENCY_DIGITS));
            Assert.Equal(480, props.getInt(Props.HOURS_PER_DAY));
            Assert.Equal(new TimeSpan(17, 0, 0), props.getTime(Props.END_TIME).TimeOfDay);
            Assert.Equal(1, props.getShort(Props.WEEK_START_DAY));
            // A date the project does not set reads back as DateTime.MinValue, not as an
            // exception.
            Assert.Equal(DateTime.MinValue, props.getTimestamp(Props.DATE_STATUS));
        }

        [Fact]
        public void PropsOfAPasswordProtectedFileAreUnmaskedWithTheHeaderKey()
        {
            POIFSFileSystem fs = CompoundFileTests.Open("password-protected-mpp9.mpp");
            // No password is given. The two values only match if the block is unmasked on reading.
            Props props = new Props12(Stream(Dir(fs, "   19"), "Props"));

            Assert.Equal("Standard", props.getUnicodeString(Props.CALENDAR));
            Assert.Equal(480, props.getInt(Props.HOURS_PER_DAY));
        }

        /// <summary>
        /// The VarMeta entry size and the name's type key differ between MPP9 and MPP12/14. A wrong
        /// size misplaces every entry after the first.
        /// </summary>
        [Theory]
        [InlineData("task-links-project2003-mpp9.mpp", "   19", 8, 11)]
        [InlineData("task-links-project2007-mpp12.mpp", "   112", 12, 14)]
        [InlineData("task-links-project2013-mpp14.mpp", "   114", 12, 14)]
        public void TaskNamesAreReadFromTheVarData(string file, string projectDir, int entrySize, int nameType)
        {
            DirectoryEntry tasks = Dir(CompoundFileTests.Open(file), projectDir, "TBkndTask");
            VarMeta meta = new VarMeta(Stream(tasks, "VarMeta"), entrySize);
            Var2Data data = new Var2Data(meta, Stream(tasks, "Var2Data"));

            Assert.Equal("Task 1", data.getUnicodeString(1, nameType));
            Assert.Equal("Task 2", data.getUnicodeString(2, nameType));
            // An unknown type gives null for a string and 0 for an int, so a caller can read
            // absent fields without checking first.
            Assert.Null(data.getUnicodeString(1, 99999));
            Assert.Equal(0, data.getInt(1, 99999));
        }

        [Fact]
        public void TaskRowsAreCutAtTheOffsetsTheirFixedMetaGives()
        {
            DirectoryEntry tasks = Dir(CompoundFileTests.Open("task-links-project2007-mpp12.mpp"), "   112", "TBkndTask");
            FixedMeta meta = new FixedMeta(Stream(tasks, "FixedMeta"), 47);
            FixedData data = new FixedData(meta, Stream(tasks, "FixedData"));

            Assert.Equal(20, data.ItemCount);
            // Rows are found through offsets: meta item 4 holds, at byte 4, the FixedData offset
            // of the row. The item's index can differ from its position in the meta.
            int index = data.getIndexFromOffset(MPPUtility.getInt(meta.getByteArrayValue(4), 4));
            byte[] task = data.getByteArrayValue(index);
            Assert.Equal(264, task.Length);
            Assert.Equal(1, MPPUtility.getInt(task, 0));
            Assert.Equal(new DateTime(2014, 10, 17, 8, 0, 0), MPPUtility.getTimestamp(task, 88));
            Assert.Equal(new DateTime(2014, 10, 17, 17, 0, 0), MPPUtility.getTimestamp(task, 92));
        }

        [Fact]
        public void AStreamWithoutTheBlockMagicIsRejected()
        {
            DirectoryEntry tasks = Dir(CompoundFileTests.Open("task-links-project2007-mpp12.mpp"), "   112", "TBkndTask");

            // FixedData lacks the block magic that FixedMeta checks for. The constructor throws
            // rather than reading it as metadata.
            Assert.Throws<IOException>(() => new FixedMeta(Stream(tasks, "FixedData"), 47));
        }

        [Fact]
        public void Mpp8CalendarsAreReadFromFixFixAndFixDeferFix()
        {
            DirectoryEntry calendars = Dir(CompoundFileTests.Open("sample98.mpp"), "   1", "TBkndCal");
            // FixFix cuts its stream into rows of the size given. Diff is the remainder left over.
            FixFix rows = new FixFix(36, Stream(calendars, "FixFix   0"));
            FixDeferFix items = new FixDeferFix(Stream(calendars, "FixDeferFix   0"));
            byte[] nightShift = rows.getByteArrayValue(4);

            Assert.Equal(0, rows.Diff);
            // The stored int is turned into an item key as -1 - x. For example, a stored -5 gives
            // key 4.
            Assert.Equal("Night Shift", items.getUnicodeString(-1 - MPPUtility.getInt(nightShift, 20)));
            // The calendar's hours are an item chained over several blocks; Monday (day 1) works
            // 23:00 to midnight, stored as a time and a length in tenths of a minute.
            ExtendedData extended = new ExtendedData(items, -1 - MPPUtility.getInt(nightShift, 32));
            // The key is turned the same way; here it is read through the ExtendedData item.
            byte[] hours = items.getByteArray(-1 - extended.getInt(8));
            Assert.Equal(284, hours.Length);
            Assert.Equal(new TimeSpan(23, 0, 0), MPPUtility.getTime(hours, 4 + 40 + 8).TimeOfDay);
            // The length is one hour, that is 600 tenths of a minute, and getDuration returns it
            // in ticks.
            Assert.Equal(TimeSpan.FromHours(1).Ticks, MPPUtility.getDuration(hours, 4 + 40 + 16));
        }

        [Fact]
        public void AWrongFixFixRowSizeLeavesARemainder()
        {
            DirectoryEntry tasks = Dir(CompoundFileTests.Open("task-links-project98-mpp8.mpp"), "   1", "TBkndTask");

            // The stream length divides by 316 but not by 366. A wrong row size shows only as a
            // nonzero Diff; no exception is thrown.
            Assert.NotEqual(0, new FixFix(366, Stream(tasks, "FixFix   0")).Diff);
            Assert.Equal(0, new FixFix(316, Stream(tasks, "FixFix   0")).Diff);
        }

        [Theory]
        [InlineData("task-links-project98-mpp8.mpp", "MSProject.MPP8")]
        [InlineData("task-links-project2003-mpp9.mpp", "MSProject.MPP9")]
        [InlineData("task-links-project2007-mpp12.mpp", "MSProject.MPP12")]
        [InlineData("task-links-project2013-mpp14.mpp", "MSProject.MPP14")]
        public void CompObjGivesTheFileFormat(string file, string format)
        {
            CompObj compObj = new CompObj(Stream(CompoundFileTests.Open(file).Root, "\u0001CompObj"));

            Assert.Equal(format, compObj.FileFormat);
        }
    }
}

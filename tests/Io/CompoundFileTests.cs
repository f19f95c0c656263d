using System.IO;
using System.Text;
using Velvario.ZENBETRO.poifs.filesystem;
using Xunit;

namespace Velvario.Tests.Io
{
    // The OLE2 compound-file layer (poifs) as the MPP readers and the save path use it, on the
    // real sample files in tests/data.
    public class CompoundFileTests
    {
        /// <summary>
        /// Climbs from the output directory to the first ancestor whose data folder holds the file.
        /// Past the root, GetDirectoryName gives null, and the test fails on the NotNull assertion.
        /// </summary>
        internal static string Sample(string name)
        {
            string dir = System.AppDomain.CurrentDomain.BaseDirectory;
            while (dir != null && !File.Exists(Path.Combine(dir, "data", name)))
            {
                dir = Path.GetDirectoryName(dir);
            }
            Assert.NotNull(dir);
            return Path.Combine(dir, "data", name);
        }

        /// <summary>
        /// The file is closed as soon as the constructor returns. The filesystem is then used only
        /// from what it read up to that point.
        /// </summary>
        internal static POIFSFileSystem Open(string name)
        {
            using (FileStream stream = File.OpenRead(Sample(name)))
            {
                return new POIFSFileSystem(stream);
            }
        }

        internal static byte[] ReadAll(DirectoryEntry dir, string name)
        {
            DocumentInputStream stream = new DocumentInputStream((DocumentEntry) dir.getEntry(name));
            byte[] data = new byte[stream.Length];
            stream.Read(data);
            return data;
        }

        [Theory]
        [InlineData("task-links-project98-mpp8.mpp", "   1", "MSProject.MPP8")]
        [InlineData("task-links-project2003-mpp9.mpp", "   19", "MSProject.MPP9")]
        [InlineData("task-links-project2007-mpp12.mpp", "   112", "MSProject.MPP12")]
        [InlineData("task-links-project2010-mpp14.mpp", "   114", "MSProject.MPP14")]
        [InlineData("task-links-project2013-mpp14.mpp", "   114", "MSProject.MPP14")]
        public void EachVersionOpensWithItsFormatAndProjectDirectory(string file, string projectDir, string format)
        {
            POIFSFileSystem fs = Open(file);

            string compObj = Encoding.ASCII.GetString(ReadAll(fs.Root, "\u0001CompObj"));
            // The trailing NUL makes the match exact. Without it, "MSProject.MPP1" would also be
            // found in "MSProject.MPP12".
            Assert.Contains(format + "\0", compObj);
            DirectoryEntry project = (DirectoryEntry) fs.Root.getEntry(projectDir);
            Assert.True(ReadAll(project, "Props").Length > 1000);
        }

        [Fact]
        public void AMissingEntryThrowsSoReadersCanTestForOptionalParts()
        {
            POIFSFileSystem fs = Open("task-links-project98-mpp8.mpp");
            DirectoryEntry views = (DirectoryEntry) ((DirectoryEntry) fs.Root.getEntry("   2")).getEntry("CV_iew");

            Assert.NotNull(views.getEntry("Var       1_       0"));
            // A missing entry throws FileNotFoundException rather than returning null. Readers
            // probing for optional parts must catch it.
            Assert.Throws<FileNotFoundException>(() => views.getEntry("Var       1_       1"));
        }

        [Fact]
        public void DataReplacedWithSetDataIsWrittenAndTheRestIsKept()
        {
            POIFSFileSystem fs = Open("task-links-project2007-mpp12.mpp");
            DirectoryEntry tasks = (DirectoryEntry) ((DirectoryEntry) fs.Root.getEntry("   112")).getEntry("TBkndTask");
            POIFSDocument varData = ((DocumentNode) tasks.getEntry("Var2Data")).Document;
            byte[] before = ReadAll(tasks, "FixedData");

            varData.SetData(varData.Name, new MemoryStream(new byte[] { 1, 2, 3 }));
            MemoryStream saved = new MemoryStream();
            fs.writeFilesystem(saved);
            // The stream is rewound, otherwise the reopen would start reading at the end of what
            // was written.
            saved.Position = 0;
            DirectoryEntry reread = (DirectoryEntry) ((DirectoryEntry) new POIFSFileSystem(saved).Root.getEntry("   112")).getEntry("TBkndTask");

            Assert.Equal(new byte[] { 1, 2, 3 }, ReadAll(reread, "Var2Data"));
            // Only the replaced document changes. Every other document is saved byte for byte.
            Assert.Equal(before, ReadAll(reread, "FixedData"));
        }

        [Fact]
        public void BytesPatchedInTheBlocksChangeTheDocument()
        {
            POIFSFileSystem fs = Open("task-links-project2007-mpp12.mpp");
            DirectoryEntry tasks = (DirectoryEntry) ((DirectoryEntry) fs.Root.getEntry("   112")).getEntry("TBkndTask");
            POIFSDocument small = ((DocumentNode) tasks.getEntry("FixedMeta")).Document;
            POIFSDocument big = ((DocumentNode) tasks.getEntry("FixedData")).Document;

            // 956 bytes are kept in 64-byte small blocks, 4536 bytes in 512-byte big blocks.
            Assert.Empty(small.BigBlocks);
            // Byte 251 is block 251 / 64 = 3, offset 59. The block arrays are the document's own,
            // so the next read sees the change.
            small.SmallBlocks[251 / 64].Data[251 % 64] = 0x5A;
            Assert.Empty(big.SmallBlocks);
            // Byte 1000 is big block 1000 / 512 = 1, offset 488.
            big.BigBlocks[1000 / 512].Data[1000 % 512] = 0xA5;

            Assert.Equal(0x5A, ReadAll(tasks, "FixedMeta")[251]);
            Assert.Equal(0xA5, ReadAll(tasks, "FixedData")[1000]);
        }
    }
}

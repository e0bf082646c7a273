/*
 * Tests CFile's static helpers on a fresh temporary folder: type checks by extension, reading and
 * comparing file contents, name cleanup, size text, recycle-bin paths, saving streams, restoring
 * from a backup, line reading and folder creation.
 */
using System.IO;
using System.Text;
using DllShare;
using Xunit;

namespace Tests
{
    public class CFileTests
    {
        private readonly string Dir = Ui.NewTempDir();

        [Fact]
        public void FileTypesFollowTheExtension()
        {
            // Matching ignores case and jpeg counts as JPG; other extensions give OHTER.
            Assert.Equal(FileType.JPG, CFile.GetFileType("a.jpeg"));
            Assert.Equal(FileType.BMP, CFile.GetFileType("a.Bmp"));
            Assert.Equal(FileType.OHTER, CFile.GetFileType("a.png"));
            Assert.True(CFile.CheckPictureFile("a.TIF"));
            Assert.False(CFile.CheckPictureFile("a.wpd"));
            Assert.True(CFile.CheckJPGFile("a.jpg"));
            Assert.False(CFile.CheckJPGFile("a.gif"));
        }

        [Fact]
        public void FileDataAndHashesCompareContents()
        {
            File.WriteAllText(Dir + "\\a", "same");
            File.WriteAllText(Dir + "\\b", "same");
            File.WriteAllText(Dir + "\\c", "other");

            Assert.Equal(Encoding.ASCII.GetBytes("same"), CFile.GetFileData(Dir + "\\a").GetBuffer());
            // A missing file gives null rather than an exception.
            Assert.Null(CFile.GetFileData(Dir + "\\missing"));
            Assert.True(CFile.CheckFileHash(Dir + "\\a", Dir + "\\b"));
            Assert.False(CFile.CheckFileHash(Dir + "\\a", Dir + "\\c"));
        }

        [Fact]
        public void NamesSizesAndRecyclePaths()
        {
            // Slash and the zero character each become an underscore; an empty name gives null.
            Assert.Equal("a_b_c", CFile.GetFileNameCheck("a/b\0c"));
            Assert.Null(CFile.GetFileNameCheck(""));
            // These sizes straddle the change from KB to MB, and each shows one more than the
            // whole quotient: 100000000/1000 is 100000, shown as 100001, and 100000001/1000000 is
            // 100, shown as 101.
            Assert.Equal("100001 KB", CFile.GetSizeString(100000000));
            Assert.Equal("101 MB", CFile.GetSizeString(100000001));
            // The recycle-bin check ignores case.
            Assert.True(CFile.CheckRecycle("C:\\$RECYCLE.BIN\\x"));
            Assert.True(CFile.CheckRecycle("C:\\$Recycle.Bin\\x"));
            Assert.False(CFile.CheckRecycle("C:\\Users"));
        }

        [Fact]
        public void SavedStreamIsWrittenAndDeleted()
        {
            string Name = Dir + "\\saved.bin";
            MemoryStream Data = new MemoryStream(new byte[] { 1, 2, 3 });
            // With the position already at the end, CFile still saves all three bytes.
            Data.Position = 3;

            CFile.SaveFileStream(Name, Data);
            Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(Name));
            CFile.DeleteFile(Name);
            Assert.False(File.Exists(Name));

            Data.Position = 0;
            CStream.SaveFileStream(Name, Data);
            Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(Name));
            CStream.DeleteFile(Name);
            Assert.False(File.Exists(Name));
        }

        [Fact]
        public void MissingDataFileIsRestoredFromItsBackup()
        {
            string Data = Dir + "\\data.xml";
            string Backup = Dir + "\\data.xbak";
            bool BackUpLoadReq = false;

            // Neither file exists, so LoadFileSet reports false.
            Assert.False(CFile.LoadFileSet(ref BackUpLoadReq, Data, Backup));
            File.WriteAllText(Data, "saved");
            CFile.FileBackup(Data, Backup);
            File.Delete(Data);
            BackUpLoadReq = false;

            // With only the backup present, LoadFileSet copies it back, returns true and sets the
            // flag.
            Assert.True(CFile.LoadFileSet(ref BackUpLoadReq, Data, Backup));
            Assert.True(BackUpLoadReq);
            Assert.Equal("saved", File.ReadAllText(Data));
        }

        [Fact]
        public void CSVDataLoadReadsLineByLine()
        {
            // Each call returns one line without its ending; CRLF and LF both end a line, an empty
            // line gives an empty string and the end of the stream gives null.
            MemoryStream Csv = new MemoryStream(Encoding.ASCII.GetBytes("PingTest,1.21\r\n\nlast\n"));

            Assert.Equal("PingTest,1.21", CFile.CSVDataLoad(Csv));
            Assert.Equal("", CFile.CSVDataLoad(Csv));
            Assert.Equal("last", CFile.CSVDataLoad(Csv));
            Assert.Null(CFile.CSVDataLoad(Csv));

            // A last line without an ending is still returned; how the 0xFF byte decodes is left
            // unchecked, so only the ends are compared.
            MemoryStream Tail = new MemoryStream(new byte[] { (byte)'a', 0xFF, (byte)'b' });
            string Last = CFile.CSVDataLoad(Tail);
            Assert.StartsWith("a", Last);
            Assert.EndsWith("b", Last);
            Assert.Null(CFile.CSVDataLoad(Tail));
        }

        [Fact]
        public void SetDirCreatesTheFolder()
        {
            // SetDir joins the parts with a backslash and creates the folder.
            string Made = CFile.SetDir(Dir, "DATA");

            Assert.Equal(Dir + "\\DATA", Made);
            Assert.True(Directory.Exists(Path.Combine(Dir, "DATA")));
        }
    }
}

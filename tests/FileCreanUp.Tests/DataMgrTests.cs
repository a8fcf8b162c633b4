/*
 * Tests each search and action of the main window by calling DataMgr directly, the way Form1 does.
 * xUnit makes a new instance per test, so each test gets its own root under the temp folder.
 * InitTree builds the tree from short entry strings and returns a DataMgr already initialized on
 * that root. Dispose removes the tree after each test.
 */
using System;
using System.IO;
using FileCreanUp;
using Xunit;

namespace FileCreanUp.Tests
{
    /// <summary>
    /// One test a job of the main window, through DataMgr as Form1 joins it, on a small folder
    /// tree made under the temp folder for each test.
    /// </summary>
    public class DataMgrTests : IDisposable
    {
        /// <summary>
        /// The "N" format gives 32 hex digits with no hyphens, so each instance gets a distinct
        /// folder name.
        /// </summary>
        private readonly string sRoot = Path.Combine(Path.GetTempPath(), "FileCreanUpTest" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// Makes the tree: "dir/" is a folder, "file=text" a file holding text.
        /// </summary>
        private DataMgr InitTree(params string[] sEntries)
        {
            Directory.CreateDirectory(sRoot);
            foreach (string sEntry in sEntries)
            {
                // "sub/a.txt=22" splits into two parts and writes "22"; "dir/" has no '=' and
                // gives one part; "empty.dat=" gives two parts with empty text, which makes a
                // zero-length file.
                string[] sParts = sEntry.Split('=');
                string sPath = Path.Combine(sRoot, sParts[0]);
                // A folder entry creates the folder itself; a file entry creates its parent, for
                // example sRoot/sub for "sub/a.txt".
                Directory.CreateDirectory(sParts.Length == 1 ? sPath : Path.GetDirectoryName(sPath));
                if (sParts.Length == 2)
                {
                    File.WriteAllText(sPath, sParts[1]);
                }
            }
            DataMgr cDMgr = new DataMgr();
            // Init is called before any search, matching ExecSearch.
            cDMgr.Init(sRoot);
            return cDMgr;
        }

        public void Dispose()
        {
            if (Directory.Exists(sRoot))
            {
                Directory.Delete(sRoot, true);
            }
        }

        [Fact]
        public void SearchNameAgree_GroupsSameNameAcrossFolders()
        {
            // The two a.txt files form one group even though their sizes differ (1 and 2 bytes).
            // b.txt has the same content as the root a.txt but a unique name, so it forms no
            // group.
            ListDataFileGrp cList = InitTree("a.txt=1", "sub/a.txt=22", "b.txt=1").SearchNameAgree();

            Assert.Equal(1, cList.Count);
            Assert.Equal(2, cList[0].Count);
            Assert.Equal("a.txt", cList[0][0].FileName);
            Assert.Equal("a.txt", cList[0][1].FileName);
        }

        [Fact]
        public void SearchContAgree_GroupsEqualBytesOnly()
        {
            // z.bin has the same 5-byte length as the others and differs only in its last byte, so
            // it must stay out of the group.
            ListDataFileGrp cList = InitTree("x.bin=hello", "sub/y.bin=hello", "z.bin=hellp").SearchContAgree();

            Assert.Equal(1, cList.Count);
            Assert.Equal(2, cList[0].Count);
            Assert.DoesNotContain("z.bin", new[] { cList[0][0].FileName, cList[0][1].FileName });
        }

        [Fact]
        public void CreateShortCuts_KeepsChosenFileAndLinksTheOther()
        {
            DataFileGrp cDFGrp = InitTree("x.bin=hello", "sub/y.bin=hello").SearchContAgree()[0];
            // The argument to CreateShortCuts is the index of the file kept; the other file must
            // disappear and a link named with ".lnk" appended to its full name must take its
            // place.
            string sKept = Path.Combine(cDFGrp[1].Path, cDFGrp[1].FileName);
            string sOther = Path.Combine(cDFGrp[0].Path, cDFGrp[0].FileName);

            cDFGrp.CreateShortCuts(1);

            Assert.True(File.Exists(sKept));
            Assert.False(File.Exists(sOther));
            Assert.Contains(cDFGrp[1].FullPath, File.ReadAllText(sOther + ".lnk"));
        }

        [Fact]
        public void SearchNullFile_ListsOnlyEmptyFileAndDeletesIt()
        {
            ListDataFile cList = InitTree("empty.dat=", "full.txt=x").SearchNullFile();

            Assert.Equal(1, cList.Count);
            Assert.Equal("empty.dat", cList[0].FileName);
            cList[0].Delete();
            Assert.False(File.Exists(Path.Combine(sRoot, "empty.dat")));
            Assert.True(File.Exists(Path.Combine(sRoot, "full.txt")));
        }

        [Fact]
        public void SearchNullDir_ListsEmptyFolderNotParentOfEmptyFolderAndDeletesIt()
        {
            // outer holds only an empty folder, so a count of 2 means outer itself is not listed;
            // full holds a file.
            ListDataDir cList = InitTree("empty/", "outer/inner/", "full/f.txt=x").SearchNullDir();

            Assert.Equal(2, cList.Count);
            string sEmpty = Path.Combine(sRoot, "empty");
            string[] sPaths = { cList[0].Path, cList[1].Path };
            Assert.Contains(sEmpty, sPaths);
            Assert.Contains(Path.Combine(sRoot, "outer", "inner"), sPaths);
            // The order of the results is not asserted, so the empty folder's entry is found by
            // path.
            cList[Array.IndexOf(sPaths, sEmpty)].Delete();
            Assert.False(Directory.Exists(sEmpty));
        }

        [Fact]
        public void SetSearchStop_StopsSearchAndInitRunsAgain()
        {
            DataMgr cDMgr = InitTree("a.txt=", "b.txt=x");

            // A stop requested before the search makes the next search throw; calling Init again
            // lets the search run, finding only the empty a.txt.
            cDMgr.SetSearchStop();
            Assert.Throws<SearchStopException>(() => cDMgr.SearchNameAgree());

            cDMgr.Init(sRoot);
            Assert.Equal(1, cDMgr.SearchNullFile().Count);
        }

        [Fact]
        public void Compare_FilesOfOtherLengthOrLastByteDiffer()
        {
            InitTree("a.bin=abcd", "b.bin=abc", "c.bin=abce");
            DataFile cA = new DataFile(Path.Combine(sRoot, "a.bin"), 1);

            // b.bin is one byte shorter than a.bin; c.bin has the same length and differs only in
            // its last byte.
            Assert.False(cA.Compare(new DataFile(Path.Combine(sRoot, "b.bin"), 2)));
            Assert.False(cA.Compare(new DataFile(Path.Combine(sRoot, "c.bin"), 3)));
        }
    }
}

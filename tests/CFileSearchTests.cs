/*
 * Drives the CFileSearch dialog through its named controls inside Ui.Run: a search over temporary
 * folders fills the grid, and the context menu's copy and delete items and a cell double-click act
 * on the selected rows. The test class itself is the ITreeView host, so double-clicked names are
 * collected for checking, and CopyList is read back from the CSystemData it passes in.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DllShare;
using Xunit;

namespace Tests
{
    /// <summary>
    /// xUnit builds a new instance per test, so each test gets its own temp folder, CSystemData and
    /// DoubleClicked list.
    /// </summary>
    public class CFileSearchTests : ITreeView
    {
        private readonly string Dir = Ui.NewTempDir();
        private readonly CSystemData SystemData = new CSystemData();
        private readonly List<string> DoubleClicked = new List<string>();

        public void FileDoubleClick(string FullName)
        {
            DoubleClicked.Add(FullName);
        }

        /// <summary>
        /// Types the text, clicks B_検索 and pumps messages until the button is enabled again, the
        /// sign these tests take for a finished search; PumpUntil stops waiting after 120 seconds.
        /// </summary>
        private DataGridView Search(CFileSearch Dialog, string Text)
        {
            Dialog.Show();
            Dialog.Controls["TB_SearchString"].Text = Text;
            Button B_検索 = (Button)Dialog.Controls["B_検索"];
            B_検索.PerformClick();
            Ui.PumpUntil(() => B_検索.Enabled);
            return (DataGridView)Dialog.Controls["DGV_ファイル"];
        }

        private static void Select(DataGridView Grid, params int[] Rows)
        {
            // Clearing first leaves only the given row indexes selected, which is what the menu
            // items act on.
            Grid.ClearSelection();
            foreach (int Row in Rows)
            {
                Grid.Rows[Row].Selected = true;
            }
        }

        [Fact]
        public void SearchListsMatchingFilesInSubfolders()
        {
            Directory.CreateDirectory(Dir + "\\sub");
            File.WriteAllText(Dir + "\\xaby.txt", "1");
            File.WriteAllText(Dir + "\\sub\\ab.dat", "2");
            File.WriteAllText(Dir + "\\other.txt", "3");
            Ui.Run(() =>
            {
                using (CFileSearch Dialog = new CFileSearch(this, new List<string> { Dir }, SystemData))
                {
                    DataGridView Grid = Search(Dialog, "ab");

                    // Result order is not fixed, so names are sorted; ab matches inside xaby.txt
                    // and in a subfolder, while other.txt is left out.
                    string[] Found = Grid.Rows.Cast<DataGridViewRow>().Select(Row => (string)Row.Cells["C_ファイル名"].Value).OrderBy(Name => Name).ToArray();
                    Assert.Equal(new[] { "ab.dat", "xaby.txt" }, Found);
                }
            });
        }

        [Fact]
        public void CopyDeleteAndDoubleClickActOnTheSelectedRows()
        {
            File.WriteAllText(Dir + "\\ab1", "1");
            File.WriteAllText(Dir + "\\ab2", "2");
            Ui.Run(() =>
            {
                using (CFileSearch Dialog = new CFileSearch(this, new List<string> { Dir }, SystemData))
                {
                    DataGridView Grid = Search(Dialog, "ab");
                    Assert.Equal(2, Grid.Rows.Count);

                    Select(Grid, 0, 1);
                    Grid.ContextMenuStrip.Items["コピーToolStripMenuItem"].PerformClick();
                    Assert.Equal(2, SystemData.CopyList.Count);
                    Assert.All(SystemData.CopyList, Item => Assert.False(Item.IsDir));
                    Assert.Contains(SystemData.CopyList, Item => Item.Name == "ab1" && File.Exists(Item.FullName));

                    Select(Grid, 0);
                    string Chosen = (string)Grid.Rows[0].Cells["C_FullName"].Value;
                    // OnCellMouseDoubleClick is protected, so reflection raises it directly:
                    // column 1, row 0, left button, two clicks.
                    typeof(DataGridView).GetMethod("OnCellMouseDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(Grid, new object[] { new DataGridViewCellMouseEventArgs(1, 0, 0, 0, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0)) });
                    Assert.Equal(new[] { Chosen }, DoubleClicked);

                    // Row 0 is still the only selection, so its file is deleted and its row
                    // removed.
                    Grid.ContextMenuStrip.Items["削除ToolStripMenuItem"].PerformClick();
                    Assert.False(File.Exists(Chosen));
                    Assert.Equal(1, Grid.Rows.Count);
                }
            });
        }

        [Fact]
        public void DeleteKeepsOnlyTheRowsOfFilesThatStay()
        {
            File.WriteAllText(Dir + "\\ab1", "1");
            File.WriteAllText(Dir + "\\ab2", "2");
            // ab1 is made immutable and the exit code must be zero, so its deletion is sure to
            // fail.
            Assert.Equal(0, Chattr("+i", Path.Combine(Dir, "ab1")));
            try
            {
                Ui.Run(() =>
                {
                    using (CFileSearch Dialog = new CFileSearch(this, new List<string> { Dir }, SystemData))
                    {
                        DataGridView Grid = Search(Dialog, "ab");
                        Select(Grid, 0, 1);
                        Grid.ContextMenuStrip.Items["削除ToolStripMenuItem"].PerformClick();

                        // Only the file that could not be deleted keeps its row.
                        Assert.Equal(new[] { "ab1" }, Grid.Rows.Cast<DataGridViewRow>().Select(Row => (string)Row.Cells["C_ファイル名"].Value));
                        Assert.False(File.Exists(Dir + "\\ab2"));
                    }
                });
            }
            finally
            {
                // Cleared in finally so the file is removable again even when an assertion fails.
                Chattr("-i", Path.Combine(Dir, "ab1"));
            }
        }

        // An immutable file cannot be deleted, even by root.
        private static int Chattr(string Flag, string Name)
        {
            // Runs chattr with the flag and path, waits for it and returns its exit code.
            using (Process Command = Process.Start("chattr", Flag + " " + Name))
            {
                Command.WaitForExit();
                return Command.ExitCode;
            }
        }

        [Fact]
        public void EmptyFolderListFindsNothing()
        {
            File.WriteAllText(Dir + "\\ab", "1");
            Ui.Run(() =>
            {
                // With no folder to search, even an empty search text finds nothing though a file
                // exists.
                using (CFileSearch Dialog = new CFileSearch(this, new List<string>(), SystemData))
                {
                    Assert.Equal(0, Search(Dialog, "").Rows.Count);
                }
            });
        }
    }
}

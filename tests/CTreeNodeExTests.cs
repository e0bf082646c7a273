/*
 * Tests CTreeNodeEx folder nodes: filling child folders, turning drive labels under the マイコンピュータ
 * root into paths, checking descent and listing this machine's drives.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DllShare;
using Xunit;

namespace Tests
{
    public class CTreeNodeExTests
    {
        [Fact]
        public void ChildNodeSetAddsEachSubfolderOnce()
        {
            string Dir = Ui.NewTempDir();
            Directory.CreateDirectory(Dir + "\\one");
            Directory.CreateDirectory(Dir + "\\two");
            Ui.Run(() =>
            {
                TreeView Tree = new TreeView();
                CTreeNodeEx Node = new CTreeNodeEx(Dir);
                Tree.Nodes.Add(Node);

                Node.ChildNodeSet(false);
                // A second call adds nothing, so the two subfolders appear once each.
                Node.ChildNodeSet(false);

                Assert.Equal(2, Node.Nodes.Count);
                // GetDirList on this node returns only its own path.
                Assert.Equal(new[] { Dir }, Node.GetDirList());
            });
        }

        [Fact]
        public void DriveLabelsBecomeRealPaths()
        {
            Ui.Run(() =>
            {
                TreeView Tree = new TreeView();
                CTreeNodeEx MyComputer = new CTreeNodeEx("マイコンピュータ");
                CTreeNodeEx Drive = new CTreeNodeEx("Data (C:)");
                CTreeNodeEx Users = new CTreeNodeEx("Users");
                Tree.Nodes.Add(MyComputer);
                MyComputer.Nodes.Add(Drive);
                Drive.Nodes.Add(Users);

                // The drive label's letter in parentheses becomes C:\ and child names follow it;
                // the root adds nothing to the path.
                Assert.Equal("C:\\Users", Users.GetFullPath());
                Assert.Equal("C:\\", Drive.GetFullPath());
                // ContainsNode finds a descendant but does not count a node as containing itself.
                Assert.True(CTreeNodeEx.ContainsNode(MyComputer, Users));
                Assert.False(CTreeNodeEx.ContainsNode(Users, Users));

                TreeNodeEx Root = new TreeNodeEx("マイコンピュータ");
                Tree.Nodes.Add(Root);
                // A TreeNodeEx root gives back its own text.
                Assert.Equal("マイコンピュータ", Root.GetFullPath());
            });
        }

        [Fact]
        public void MyComputerListsThisMachinesDrives()
        {
            CTreeNodeEx MyComputer = CTreeNodeEx.GetMyComputerDrive(false);

            Assert.Equal("マイコンピュータ", MyComputer.Text);
            // One child per drive, and SubFoldersAdded is set.
            Assert.Equal(DriveInfo.GetDrives().Length, MyComputer.Nodes.Count);
            Assert.True(MyComputer.SubFoldersAdded);
        }
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace DllShare
{
    /// <summary>
    /// Tree node for a folder or drive whose child folders are loaded lazily on request, with its
    /// path rebuilt from the node texts.
    /// </summary>
    public class CTreeNodeEx : TreeNode
    {
        /// <summary>
        /// Set once ChildNodeSet has filled the children; while true, later ChildNodeSet calls do
        /// nothing.
        /// </summary>
        public bool SubFoldersAdded;

        public CTreeNodeEx() : base()
        {
            this.InitializeComponent();
        }

        public CTreeNodeEx(string text) : base(text)
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Builds the drive text as "label (C:)". If reading the volume label throws, for example
        /// on a drive that is not ready, it falls back to the drive type and then to the bare name.
        /// </summary>
        public CTreeNodeEx(DriveInfo Drive)
        {

            this.InitializeComponent();
            string sDrv;

            try
            {
                sDrv = Drive.VolumeLabel + " (" + Drive.Name.TrimEnd('\\') + ")";

            }
            catch
            {
                try
                {
                    sDrv = Drive.DriveType + " (" + Drive.Name.TrimEnd('\\') + ")";
                }
                catch
                {
                    sDrv = Drive.Name;
                }
            }
            Text = sDrv;

        }
        private void InitializeComponent()
        {
            SubFoldersAdded = false;

        }

        /// <summary>
        /// Rebuilds a file-system path from FullPath. FullPath joins the node texts with the tree's
        /// separator, here a backslash, and the drive node's display text is turned back into its
        /// drive letter. Example: "マイコンピュータ\Data (D:)\work" becomes "Data (D:)\work" and then
        /// "D:\work". A drive node alone, "マイコンピュータ\Data (D:)", gives "D:\".
        /// </summary>
        public string GetFullPath()
        {

            string sFile = this.FullPath;

            // このアプリのフォルダーを直接開くと FullPath は下記のようになる
            // マイコンピュータ\Windows XP (C:)\Users\user\folder
            if (sFile.IndexOf("マイコンピュータ") == 0)
            {

                // マイコンピュータの場合は、マイコンピュータをはずす
                if (sFile.Length < 9)
                {
                    // マイコンピュータのみ
                    return sFile;
                }
                else
                {
                    sFile = sFile.Substring("マイコンピュータ\\".Length);

                }

                // の間に( が入っている場合があるので
                // 次の「:)を探して
                // なければエラーにはならないで=-1 が戻り値
                int Colon = sFile.IndexOf(":)");
                // If ":)" is absent, Colon is -1, so Paren is negative and the path is returned
                // with only the root text removed.
                int Paren = Colon - 2;
                if (Paren > 0)
                {
                    // Only the "(" sitting exactly two characters before ":)" counts as the drive
                    // part, so a label that itself contains "(" still gives its drive letter.
                    if (sFile[Paren] == '(')
                    {
                        sFile = sFile.Substring(Paren + 1, 2) + "\\" + sFile.Substring(Colon + 2).TrimStart('\\');
                    }
                }
            }

            return sFile;
        }
        /// <summary>
        /// Adds one child node per subfolder, but only on the first call that succeeds. System
        /// folders are skipped unless ViewSystemDir is true, and so are folders for which
        /// CFile.CheckRecycle returns true. Any exception is swallowed and leaves SubFoldersAdded
        /// false, so the next call tries again. The existing children are cleared first, so a
        /// failure partway through the enumeration can leave a partial list.
        /// </summary>
        public void ChildNodeSet(bool ViewSystemDir)
        {
            if (!this.SubFoldersAdded)
            {
                try
                {
                    string sPath = this.GetFullPath();
                    if (Directory.Exists(sPath))
                    {
                        IEnumerable<string> dirs = Directory.EnumerateDirectories(sPath);
                        this.Nodes.Clear();
                        foreach (string sDir in dirs)
                        {
                            if (!CFile.CheckRecycle(sDir))
                            {
                                DirectoryInfo DirInfo = new DirectoryInfo(sDir);
                                if ((ViewSystemDir || ((DirInfo.Attributes & FileAttributes.System) != FileAttributes.System)))
                                {
                                    // The parent path may or may not end in a backslash ("C:\"
                                    // versus "C:\Users"), so the leading separator is trimmed from
                                    // the remainder.
                                    string sName = sDir.Substring(sPath.Length);
                                    sName = sName.TrimStart('\\');
                                    this.Nodes.Add(new CTreeNodeEx(sName));
                                }
                            }
                        }
                        this.SubFoldersAdded = true;
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// A null node shows a message and returns null, so callers must check for null.
        /// </summary>
        public static List<string> GetDirList(CTreeNodeEx SelectNode)
        {
            if (SelectNode == null)
            {
                MessageBox.Show("検索場所が指定されていません");
                return null;
            }
            else
            {
                return SelectNode.GetDirList();
            }
        }
        /// <summary>
        /// For the root node, the user confirms and gets one path per drive child; answering No
        /// returns null. Any other node returns a list holding only its own path.
        /// </summary>
        public List<string> GetDirList()
        {
            List<string> Dirlist = new List<string>();
            if (this.FullPath == "マイコンピュータ")
            {
                if (MessageBox.Show("マイコンピュータ全体を検索すると時間がかかります。よろしいですか？", "確認", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                {
                    foreach (CTreeNodeEx node in this.Nodes)
                    {
                        Dirlist.Add(node.GetFullPath());
                    }
                }
                else
                {
                    return null;
                }
            }
            else
            {
                Dirlist.Add(GetFullPath());
            }
            return Dirlist;
        }
        //parentNode に childNode が含まれているかどうかを調べる
        public static bool ContainsNode(TreeNode parentNode, TreeNode childNode)
        {
            if (childNode.Parent == null)
            {
                //childNodeに親ノードがない時
                return false;
            }
            else if (childNode.Parent.Equals(parentNode))
            {
                //childNodeの親ノードがparentNodeと等しい時
                return true;
            }
            else
            {
                //childNodeの親ノードについて再帰して調べる
                return ContainsNode(parentNode, childNode.Parent);
            }
        }

        /// <summary>
        /// Builds the root node with one child per drive, leaving out network drives when
        /// NonNetworkDrive is true. It is marked as filled so that ChildNodeSet never replaces the
        /// drive nodes.
        /// </summary>
        public static CTreeNodeEx GetMyComputerDrive(bool NonNetworkDrive)
        {
            CTreeNodeEx MyComputer = new CTreeNodeEx("マイコンピュータ");
            DriveInfo[] drvList = DriveInfo.GetDrives();

            //ノードの追加
            foreach (DriveInfo drv in drvList)
            {
                if (NonNetworkDrive && drv.DriveType == System.IO.DriveType.Network)
                {
                    continue;
                }

                MyComputer.Nodes.Add(new CTreeNodeEx(drv));
                
            }
            MyComputer.SubFoldersAdded = true;
            return MyComputer;
        }


    }
}

/*
 * Searches the chosen starting folders and all their subfolders for files whose names contain the
 * entered text, and lists matches in a grid as they are found. The search button copies the
 * starting folders into a queue and starts a background worker that walks the queue breadth-first.
 * The worker sends each folder's matches back to the UI thread, where rows are appended. The stop
 * button sets a flag the worker checks between folders. From the grid, a context menu copies the
 * selected paths into the shared system data or sends the files to the recycle bin, and a
 * double-click hands one selected file to the parent view.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using Microsoft.VisualBasic.FileIO;

namespace DllShare
{
    public partial class CFileSearch : Form
    {
        /// <summary>
        /// Created on the first search and reused afterwards, so its event handlers are attached
        /// only once.
        /// </summary>
        protected System.ComponentModel.BackgroundWorker BKW_Connection;

        /// <summary>
        /// Starting folders; left null when the constructor gets an empty list, and then a search
        /// finds nothing.
        /// </summary>
        private List<String> InitDirList;
        /// <summary>
        /// Work queue of folders still to scan, rebuilt from InitDirList for each search and
        /// consumed by the worker.
        /// </summary>
        private List<String> DirList;

        CSystemData SystemData;
        /// <summary>
        /// Set from the UI thread and polled by the worker only before each folder, so a stop takes
        /// effect after the current folder finishes.
        /// </summary>
        bool StopReq;
        String SearchString;
        ITreeView ParentView;

        public CFileSearch(ITreeView _Parent, List<String> _DirList, CSystemData _SystemData)
        {
            InitializeComponent();
            ParentView = _Parent;   
            SystemData = _SystemData;
            // A single folder is shown by its path; several folders are shown under a fixed label
            // instead.
            if (_DirList.Count > 0)
            {
                 InitDirList = _DirList;
                 if (InitDirList.Count == 1)
                 {
                     TB_SearchFolder.Text = InitDirList[0];
                 }
                 else
                 {
                     TB_SearchFolder.Text = "マイコンピュータ";
                 }
            }
        }

        private void B_検索_Click(object sender, EventArgs e)
        {
            DGV_ファイル.Rows.Clear();
            StopReq = false;
            // Wraps the text for a contains-match, e.g. "abc" becomes "*abc*"; empty text gives
            // "**", which matches every file.
            SearchString ="*"+TB_SearchString.Text +"*";

            // Search and close stay disabled until RunWorkerCompleted, which keeps RunWorkerAsync
            // from being called while the worker is still busy.
            B_OK.Enabled = B_検索.Enabled = false;
            B_中止.Enabled = true;
            // The list is copied so that the worker's dequeuing never changes InitDirList, and
            // each search restarts from the same folders.
            DirList = new List<string>();
            if (InitDirList != null)
            {
                foreach (String f in InitDirList)
                {
                    DirList.Add(f);
                }
            }

            if (BKW_Connection == null)
            {
                BKW_Connection = new System.ComponentModel.BackgroundWorker();
                BKW_Connection.WorkerSupportsCancellation = true;
                BKW_Connection.WorkerReportsProgress = true;
                BKW_Connection.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BKW_Connection_DoWork);
                BKW_Connection.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BKW_Connection_RunWorkerCompleted);
                BKW_Connection.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.BKW_Connection_ProgressChanged);
            }
            BKW_Connection.RunWorkerAsync();
        }

        private void B_中止_Click(object sender, EventArgs e)
        {
            StopReq = true;
        }

        private void BKW_Connection_DoWork(object sender, DoWorkEventArgs e)
        {
            while (DirList.Count > 0)
            {
                if (StopReq == true)
                {
                    return;
                }
                // Takes from the front and appends subfolders at the back, so folders are visited
                // level by level.
                String DirName = DirList[0];
                DirList.RemoveAt(0);
                // Folders that CFile.CheckRecycle accepts are skipped, together with everything
                // below them.
                if (CFile.CheckRecycle(DirName))
                {
                }
                else
                {
                    // A folder whose subfolders can't be listed is still searched for files;
                    // errors from either step are ignored.
                    try
                    {
                        String[] DirNames = Directory.GetDirectories(DirName);
                        DirList.AddRange(DirNames);
                    }
                    catch
                    {
                    }

                    try
                    {
                        String[] FileNames = Directory.GetFiles(DirName, SearchString);
                        if (FileNames.Length > 0)
                        {
                            // Only non-empty results are sent, and the array reaches the UI thread
                            // through ProgressChanged.
                            BKW_Connection.ReportProgress(0, FileNames);
                        }
                    }
                    catch
                    {
                    }
                }
            }
        }

        private void BKW_Connection_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            String[] FileNames = (String[])e.UserState;
            Boolean AutoScroll = true;
            if (DGV_ファイル.Rows.Count >= 1)
            {
                // Follows new rows only if the current cell was on the last row before this batch,
                // so a user who scrolled up keeps their place.
                AutoScroll = DGV_ファイル.CurrentCellAddress.Y == (DGV_ファイル.Rows.Count - 1);
            }
            foreach (String FileName in FileNames)
            {
                FileInfo FI = new FileInfo(FileName);
                // Values follow the column order: hidden full path, name, folder, size. Integer
                // division by 1000 gives e.g. 1999 bytes as "1KB" and 999 bytes as "0KB".
                DGV_ファイル.Rows.Add(FileName, FI.Name,FI.DirectoryName,CFunction.ObjectToString(FI.Length/1000)+"KB");
            }
            if (AutoScroll && (DGV_ファイル.Rows.Count >= 1))
            {
                DGV_ファイル.CurrentCell = DGV_ファイル.Rows[DGV_ファイル.Rows.Count - 1].Cells["C_ファイル名"];
            }
        }
        
        private void BKW_Connection_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            B_OK.Enabled = B_検索.Enabled = true;
            B_中止.Enabled = false;
        }

        /// <summary>
        /// Returns true only for exactly one selected row; otherwise it tells the user why and
        /// returns false.
        /// </summary>
        private Boolean Select1Check()
        {
            if (DGV_ファイル.SelectedRows.Count == 1)
            {
                return true;
            }
            else
            {
                if (DGV_ファイル.SelectedRows.Count == 0)
                {
                    MessageBox.Show("ファイルを選択して下さい。");
                }
                else
                {
                    MessageBox.Show("複数のファイルが選択されています。");
                }
                return false;
            }
        }

        private void コピーToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The shared copy list is replaced even when no row is selected, which leaves it
            // empty.
            SystemData.CopyList = new List<CFileOrDirName>();
            if (DGV_ファイル.SelectedRows.Count >= 1)
            {
                foreach (DataGridViewRow DGVR in DGV_ファイル.SelectedRows)
                {
                    String Name = DGVR.Cells["C_FullName"].Value.ToString();
                    SystemData.CopyList.Add(new CFileOrDirName(false, Name, Path.GetFileName(Name)));
                }
            }
        }

        private void 削除ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DeleteContent();
        }


        private void DeleteContent()
        {
            if (DGV_ファイル.SelectedRows.Count >= 1)
            {
                // Rows are removed only after the loop, so SelectedRows isn't changed while it is
                // being enumerated.
                List<DataGridViewRow> DelRowList = new List<DataGridViewRow>();
                foreach (DataGridViewRow DGVR in DGV_ファイル.SelectedRows)
                {
                    String Name = DGVR.Cells["C_FullName"].Value.ToString();
                    try
                    {
                        // Files go to the recycle bin. If this throws one of the caught
                        // exceptions, the row is left in the grid; other exceptions are not caught
                        // here.
                        FileSystem.DeleteFile(Name, UIOption.OnlyErrorDialogs, RecycleOption.SendToRecycleBin);
                        DelRowList.Add(DGVR);
                    }
                    catch (System.IO.FileNotFoundException ex)
                    {
                        // 削除対象ファイルが見つからない場合の処理
                        Console.WriteLine("削除対象ファイルが存在しません:" + ex.Message);
                    }
                    catch (OperationCanceledException ex)
                    {
                        // キャンセル時の処理
                        Console.WriteLine("削除がキャンセルされました:" + ex.Message);
                    }
                    catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
                    {
                        // 使用中や権限がないなどで削除できない場合は、その行を残す
                        Console.WriteLine("削除できません:" + ex.Message);
                    }
                }
                foreach (DataGridViewRow DGVR in DelRowList)
                {
                    DGV_ファイル.Rows.Remove(DGVR);
                }
            }
        }

        private void DGV_ファイル_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if ((e.Button == MouseButtons.Right) && (e.RowIndex >= 0))
            {
                // Makes the right-clicked row current before the context menu opens.
                DGV_ファイル.CurrentCell = DGV_ファイル.Rows[e.RowIndex].Cells["C_ファイル名"];
            }
        }

        private void DGV_ファイル_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (Select1Check())
            {
                String FullName = (String)DGV_ファイル.SelectedRows[0].Cells["C_FullName"].Value;
                // Passes the hidden full path, not the displayed name, to the parent view.
                ParentView.FileDoubleClick(FullName);
            }
        }
    }
}

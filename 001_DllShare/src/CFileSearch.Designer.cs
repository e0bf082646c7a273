namespace DllShare
{
    partial class CFileSearch
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.TB_SearchString = new System.Windows.Forms.TextBox();
            this.TB_SearchFolder = new System.Windows.Forms.TextBox();
            this.DGV_ファイル = new System.Windows.Forms.DataGridView();
            this.C_FullName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.C_ファイル名 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.C_Dir = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.C_Size = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CMS_File = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.コピーToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.削除ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.B_OK = new System.Windows.Forms.Button();
            this.B_検索 = new System.Windows.Forms.Button();
            this.B_中止 = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.DGV_ファイル)).BeginInit();
            this.CMS_File.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "検索対象";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 35);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(63, 12);
            this.label3.TabIndex = 0;
            this.label3.Text = "ファイル名称";
            // 
            // TB_SearchString
            // 
            this.TB_SearchString.Location = new System.Drawing.Point(81, 32);
            this.TB_SearchString.Name = "TB_SearchString";
            this.TB_SearchString.Size = new System.Drawing.Size(281, 19);
            this.TB_SearchString.TabIndex = 1;
            // 
            // TB_SearchFolder
            // 
            this.TB_SearchFolder.Location = new System.Drawing.Point(81, 6);
            this.TB_SearchFolder.Name = "TB_SearchFolder";
            this.TB_SearchFolder.ReadOnly = true;
            this.TB_SearchFolder.Size = new System.Drawing.Size(281, 19);
            this.TB_SearchFolder.TabIndex = 1;
            // 
            // DGV_ファイル
            // 
            this.DGV_ファイル.AllowUserToAddRows = false;
            this.DGV_ファイル.AllowUserToDeleteRows = false;
            this.DGV_ファイル.BackgroundColor = System.Drawing.SystemColors.Control;
            this.DGV_ファイル.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.C_FullName,
            this.C_ファイル名,
            this.C_Dir,
            this.C_Size});
            this.DGV_ファイル.ContextMenuStrip = this.CMS_File;
            this.DGV_ファイル.Location = new System.Drawing.Point(12, 57);
            this.DGV_ファイル.Name = "DGV_ファイル";
            this.DGV_ファイル.ReadOnly = true;
            this.DGV_ファイル.RowHeadersVisible = false;
            this.DGV_ファイル.RowTemplate.Height = 21;
            this.DGV_ファイル.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.DGV_ファイル.Size = new System.Drawing.Size(879, 619);
            this.DGV_ファイル.TabIndex = 14;
            this.DGV_ファイル.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.DGV_ファイル_CellMouseDoubleClick);
            this.DGV_ファイル.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.DGV_ファイル_CellMouseDown);
            // 
            // C_FullName
            // 
            this.C_FullName.HeaderText = "";
            this.C_FullName.Name = "C_FullName";
            this.C_FullName.ReadOnly = true;
            this.C_FullName.Visible = false;
            // 
            // C_ファイル名
            // 
            this.C_ファイル名.HeaderText = "名前";
            this.C_ファイル名.Name = "C_ファイル名";
            this.C_ファイル名.ReadOnly = true;
            this.C_ファイル名.Width = 400;
            // 
            // C_Dir
            // 
            this.C_Dir.HeaderText = "フォルダ名";
            this.C_Dir.Name = "C_Dir";
            this.C_Dir.ReadOnly = true;
            this.C_Dir.Width = 400;
            // 
            // C_Size
            // 
            this.C_Size.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.C_Size.DefaultCellStyle = dataGridViewCellStyle1;
            this.C_Size.HeaderText = "サイズ";
            this.C_Size.Name = "C_Size";
            this.C_Size.ReadOnly = true;
            // 
            // CMS_File
            // 
            this.CMS_File.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.コピーToolStripMenuItem,
            this.削除ToolStripMenuItem});
            this.CMS_File.Name = "CMS_File";
            this.CMS_File.Size = new System.Drawing.Size(113, 48);
            // 
            // コピーToolStripMenuItem
            // 
            this.コピーToolStripMenuItem.Name = "コピーToolStripMenuItem";
            this.コピーToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            this.コピーToolStripMenuItem.Text = "コピー";
            this.コピーToolStripMenuItem.Click += new System.EventHandler(this.コピーToolStripMenuItem_Click);
            // 
            // 削除ToolStripMenuItem
            // 
            this.削除ToolStripMenuItem.Name = "削除ToolStripMenuItem";
            this.削除ToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            this.削除ToolStripMenuItem.Text = "削除";
            this.削除ToolStripMenuItem.Click += new System.EventHandler(this.削除ToolStripMenuItem_Click);
            // 
            // B_OK
            // 
            this.B_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.B_OK.Location = new System.Drawing.Point(816, 12);
            this.B_OK.Name = "B_OK";
            this.B_OK.Size = new System.Drawing.Size(75, 23);
            this.B_OK.TabIndex = 15;
            this.B_OK.Text = "閉じる";
            this.B_OK.UseVisualStyleBackColor = true;
            // 
            // B_検索
            // 
            this.B_検索.Location = new System.Drawing.Point(368, 6);
            this.B_検索.Name = "B_検索";
            this.B_検索.Size = new System.Drawing.Size(51, 47);
            this.B_検索.TabIndex = 16;
            this.B_検索.Text = "検索";
            this.B_検索.UseVisualStyleBackColor = true;
            this.B_検索.Click += new System.EventHandler(this.B_検索_Click);
            // 
            // B_中止
            // 
            this.B_中止.Enabled = false;
            this.B_中止.Location = new System.Drawing.Point(425, 32);
            this.B_中止.Name = "B_中止";
            this.B_中止.Size = new System.Drawing.Size(51, 21);
            this.B_中止.TabIndex = 16;
            this.B_中止.Text = "中止";
            this.B_中止.UseVisualStyleBackColor = true;
            this.B_中止.Click += new System.EventHandler(this.B_中止_Click);
            // 
            // CFileSearch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(903, 701);
            this.ControlBox = false;
            this.Controls.Add(this.B_中止);
            this.Controls.Add(this.B_検索);
            this.Controls.Add(this.B_OK);
            this.Controls.Add(this.DGV_ファイル);
            this.Controls.Add(this.TB_SearchFolder);
            this.Controls.Add(this.TB_SearchString);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "CFileSearch";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ファイル検索";
            ((System.ComponentModel.ISupportInitialize)(this.DGV_ファイル)).EndInit();
            this.CMS_File.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox TB_SearchString;
        private System.Windows.Forms.TextBox TB_SearchFolder;
        private System.Windows.Forms.DataGridView DGV_ファイル;
        private System.Windows.Forms.Button B_OK;
        private System.Windows.Forms.Button B_検索;
        private System.Windows.Forms.Button B_中止;
        private System.Windows.Forms.DataGridViewTextBoxColumn C_FullName;
        private System.Windows.Forms.DataGridViewTextBoxColumn C_ファイル名;
        private System.Windows.Forms.DataGridViewTextBoxColumn C_Dir;
        private System.Windows.Forms.DataGridViewTextBoxColumn C_Size;
        private System.Windows.Forms.ContextMenuStrip CMS_File;
        private System.Windows.Forms.ToolStripMenuItem コピーToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 削除ToolStripMenuItem;
    }
}

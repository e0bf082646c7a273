/*
 * Scans the 256 addresses of one subnet by ping and lists each result in a grid. A click joins the
 * three text boxes into a prefix held in IPAddressU, which both the worker and the progress
 * handler read. The worker pings each last octet in turn and reports it through ReportProgress, so
 * grid rows are added on the UI thread. Completion re-enables the button.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using System.ComponentModel;

namespace PingTest
{
	public class CMainForm : Form
	{
		protected BackgroundWorker BKW_Connection;
		Ping p = new Ping();
		private string IPAddressU;
		private TextBox TB_IPアドレス1;
		private DataGridView DGB_PING結果;
		private DataGridViewTextBoxColumn C_IPAddress;
		private DataGridViewTextBoxColumn C_結果;
		private Button B_テスト;
		private Label label1;
		private MainMenu MM_Menu;
		private MenuItem menuItem1;
		private MenuItem MI_アプリケーションの終了;
		private MenuItem menuItem2;
		private MenuItem MI_バージョン情報;
		private TextBox TB_IPアドレス2;
		private TextBox TB_IPアドレス3;
		private IContainer components = null;

		public CMainForm()
		{
			InitializeComponent();
		}

		private void B_テスト_Click(object sender, EventArgs e)
		{
			// For boxes holding "192", "168" and "1" the prefix is "192.168.1.", with the trailing
			// dot ready for the octet the worker appends.
			IPAddressU = TB_IPアドレス1.Text + "." + TB_IPアドレス2.Text + "." + TB_IPアドレス3.Text + ".";
			DGB_PING結果.Rows.Clear();
			// A new worker is created on every click; the button stays disabled until
			// RunWorkerCompleted, so a second scan never runs alongside the first.
			B_テスト.Enabled = false;
			BKW_Connection = new BackgroundWorker();
			BKW_Connection.WorkerSupportsCancellation = true;
			BKW_Connection.WorkerReportsProgress = true;
			BKW_Connection.DoWork += new DoWorkEventHandler(BKW_Connection_DoWork);
			BKW_Connection.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BKW_Connection_RunWorkerCompleted);
			BKW_Connection.ProgressChanged += new ProgressChangedEventHandler(BKW_Connection_ProgressChanged);
			BKW_Connection.RunWorkerAsync();
		}

		private void BKW_Connection_DoWork(object sender, DoWorkEventArgs e)
		{
			string	IPAddressT;
			string	StringT;

			// Inclusive bound, so 256 pings run, covering .0 and .255 as well.
			for (int i = 0; i <= 255; i++)
				{
				IPAddressT = IPAddressU + i.ToString();
				try
					{
					// Send blocks until a reply or the 100 ms timeout, so each silent address adds
					// about that much to the scan.
					PingReply pr = p.Send(IPAddressT, 100);
					if (pr.Status == IPStatus.Success)
						{
						StringT = "○";
						}
					else
						{
						StringT = "☓";
						}
					}
				catch (Exception ex)
					{
					// Any exception from the ping ends the whole scan here; rows already reported
					// stay in the grid. The reason is shown under the message.
					MessageBox.Show("IPアドレスの指定が不正です。\n" + ex.Message);
					return;
					}
				// The percentage slot carries the octet (0 to 255), not a percentage, and
				// UserState carries the mark.
				BKW_Connection.ReportProgress(i, StringT);
				}
		}

		private void BKW_Connection_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			DGB_PING結果.Rows.Add(IPAddressU + e.ProgressPercentage.ToString(), e.UserState);
		}

		/// <summary>
		/// Runs both after a full scan and after the early return on an exception.
		/// </summary>
		private void BKW_Connection_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			B_テスト.Enabled = true;
		}

		private void MI_バージョン情報_Click(object sender, EventArgs e)
		{
			using (var Box = new Cバージョン情報())
			{
				Box.ShowDialog();
			}
		}

		private void MI_アプリケーションの終了_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// components owns the main menu, so disposing it releases the menu with the form.
		/// </summary>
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
			this.components = new Container();
			DataGridViewCellStyle headerStyle = new DataGridViewCellStyle();
			DataGridViewCellStyle cellStyle = new DataGridViewCellStyle();
			this.TB_IPアドレス1 = new TextBox();
			this.DGB_PING結果 = new DataGridView();
			this.C_IPAddress = new DataGridViewTextBoxColumn();
			this.C_結果 = new DataGridViewTextBoxColumn();
			this.B_テスト = new Button();
			this.label1 = new Label();
			this.MM_Menu = new MainMenu(this.components);
			this.menuItem1 = new MenuItem();
			this.MI_アプリケーションの終了 = new MenuItem();
			this.menuItem2 = new MenuItem();
			this.MI_バージョン情報 = new MenuItem();
			this.TB_IPアドレス2 = new TextBox();
			this.TB_IPアドレス3 = new TextBox();
			((ISupportInitialize)(this.DGB_PING結果)).BeginInit();
			this.SuspendLayout();
			//
			// TB_IPアドレス1
			//
			this.TB_IPアドレス1.Location = new Point(8, 24);
			this.TB_IPアドレス1.Name = "TB_IPアドレス1";
			this.TB_IPアドレス1.Size = new Size(41, 19);
			this.TB_IPアドレス1.TabIndex = 0;
			//
			// DGB_PING結果
			//
			this.DGB_PING結果.AllowUserToAddRows = false;
			this.DGB_PING結果.AllowUserToDeleteRows = false;
			this.DGB_PING結果.BackgroundColor = SystemColors.ActiveCaptionText;
			headerStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			headerStyle.BackColor = SystemColors.Control;
			headerStyle.Font = new Font("ＭＳ Ｐゴシック", 9F);
			headerStyle.ForeColor = SystemColors.WindowText;
			headerStyle.SelectionBackColor = SystemColors.Highlight;
			headerStyle.SelectionForeColor = SystemColors.HighlightText;
			headerStyle.WrapMode = DataGridViewTriState.True;
			this.DGB_PING結果.ColumnHeadersDefaultCellStyle = headerStyle;
			this.DGB_PING結果.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.DGB_PING結果.Columns.AddRange(new DataGridViewColumn[] {
				this.C_IPAddress,
				this.C_結果});
			cellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			cellStyle.BackColor = SystemColors.Window;
			cellStyle.Font = new Font("ＭＳ Ｐゴシック", 9F);
			cellStyle.ForeColor = SystemColors.ControlText;
			cellStyle.SelectionBackColor = SystemColors.Highlight;
			cellStyle.SelectionForeColor = SystemColors.HighlightText;
			cellStyle.WrapMode = DataGridViewTriState.False;
			this.DGB_PING結果.DefaultCellStyle = cellStyle;
			this.DGB_PING結果.Location = new Point(8, 52);
			this.DGB_PING結果.Name = "DGB_PING結果";
			this.DGB_PING結果.ReadOnly = true;
			this.DGB_PING結果.RowHeadersVisible = false;
			this.DGB_PING結果.RowTemplate.Height = 21;
			this.DGB_PING結果.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			this.DGB_PING結果.Size = new Size(240, 736);
			this.DGB_PING結果.TabIndex = 2;
			//
			// C_IPAddress
			//
			this.C_IPAddress.HeaderText = "IPアドレス";
			this.C_IPAddress.Name = "C_IPAddress";
			this.C_IPAddress.ReadOnly = true;
			this.C_IPAddress.Width = 150;
			//
			// C_結果
			//
			this.C_結果.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			this.C_結果.HeaderText = "結果";
			this.C_結果.Name = "C_結果";
			this.C_結果.ReadOnly = true;
			//
			// B_テスト
			//
			this.B_テスト.Location = new Point(176, 22);
			this.B_テスト.Name = "B_テスト";
			this.B_テスト.Size = new Size(72, 23);
			this.B_テスト.TabIndex = 3;
			this.B_テスト.Text = "テスト";
			this.B_テスト.UseVisualStyleBackColor = true;
			this.B_テスト.Click += new EventHandler(this.B_テスト_Click);
			//
			// label1
			//
			this.label1.AutoSize = true;
			this.label1.Location = new Point(6, 9);
			this.label1.Name = "label1";
			this.label1.Size = new Size(136, 12);
			this.label1.TabIndex = 4;
			this.label1.Text = "テストアドレス (上位3バイト)";
			//
			// MM_Menu
			//
			this.MM_Menu.MenuItems.AddRange(new MenuItem[] {
				this.menuItem1,
				this.menuItem2});
			//
			// menuItem1
			//
			this.menuItem1.Index = 0;
			this.menuItem1.MenuItems.AddRange(new MenuItem[] {
				this.MI_アプリケーションの終了});
			this.menuItem1.Text = "ファイル(&E)";
			//
			// MI_アプリケーションの終了
			//
			this.MI_アプリケーションの終了.Index = 0;
			this.MI_アプリケーションの終了.Text = "アプリケーションの終了";
			this.MI_アプリケーションの終了.Click += new EventHandler(this.MI_アプリケーションの終了_Click);
			//
			// menuItem2
			//
			this.menuItem2.Index = 1;
			this.menuItem2.MenuItems.AddRange(new MenuItem[] {
				this.MI_バージョン情報});
			this.menuItem2.Text = "ヘルプ(&H)";
			//
			// MI_バージョン情報
			//
			this.MI_バージョン情報.Index = 0;
			this.MI_バージョン情報.Text = "バージョン情報";
			this.MI_バージョン情報.Click += new EventHandler(this.MI_バージョン情報_Click);
			//
			// TB_IPアドレス2
			//
			this.TB_IPアドレス2.Location = new Point(55, 24);
			this.TB_IPアドレス2.Name = "TB_IPアドレス2";
			this.TB_IPアドレス2.Size = new Size(41, 19);
			this.TB_IPアドレス2.TabIndex = 1;
			//
			// TB_IPアドレス3
			//
			this.TB_IPアドレス3.Location = new Point(102, 24);
			this.TB_IPアドレス3.Name = "TB_IPアドレス3";
			this.TB_IPアドレス3.Size = new Size(41, 19);
			this.TB_IPアドレス3.TabIndex = 2;
			//
			// CMainForm
			//
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(260, 799);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.B_テスト);
			this.Controls.Add(this.DGB_PING結果);
			this.Controls.Add(this.TB_IPアドレス3);
			this.Controls.Add(this.TB_IPアドレス2);
			this.Controls.Add(this.TB_IPアドレス1);
			this.Menu = this.MM_Menu;
			this.Name = "CMainForm";
			this.Text = "PING テスト";
			((ISupportInitialize)(this.DGB_PING結果)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

	}
}

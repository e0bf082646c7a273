/*
 * Shows a fixed-size modal dialog with version, date and support labels. Its two buttons pass a
 * support web address from CPassword and a mailto link to Process.Start.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.ComponentModel;
using System.Net.Mail;
using DllShare;

namespace PingTest
{
	public class Cバージョン情報 : Form	//アバウトボックス
	{
		private System.Windows.Forms.Label L_Version;
		private System.Windows.Forms.Label L_Date;
		private System.Windows.Forms.Label L_Copyright;
		private System.Windows.Forms.Label L_Dll_Ver;
		private System.Windows.Forms.Button B_WEB;
		private System.Windows.Forms.Button B_TxMail;
		private IContainer components = null;

		public Cバージョン情報()
		{
			InitializeComponent();
		}

		private void B_WEB_Click(object sender, System.EventArgs e)
		{
			// Process.Start with a web address opens it through the shell, usually in the default
			// browser.
			System.Diagnostics.Process.Start(CPassword.SupportWebAddress);
		}

		private void B_TxMail_Click(object sender, EventArgs e)
		{
			// A mailto URI makes the shell open the default mail client.
			System.Diagnostics.Process.Start("mailto:support@pingtool.example");
		}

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
			ComponentResourceManager resources = new ComponentResourceManager(typeof(Cバージョン情報));
			this.L_Version = new System.Windows.Forms.Label();
			this.L_Date = new System.Windows.Forms.Label();
			this.L_Copyright = new System.Windows.Forms.Label();
			this.L_Dll_Ver = new System.Windows.Forms.Label();
			this.B_WEB = new System.Windows.Forms.Button();
			this.B_TxMail = new System.Windows.Forms.Button();
			this.SuspendLayout();
			//
			// L_Version
			//
			this.L_Version.AutoSize = true;
			this.L_Version.Location = new Point(72, 8);
			this.L_Version.Name = "L_Version";
			this.L_Version.Size = new Size(102, 12);
			this.L_Version.TabIndex = 1;
			this.L_Version.Text = "Ping Test Ver. 1.21";
			//
			// L_Date
			//
			this.L_Date.AutoSize = true;
			this.L_Date.Location = new Point(12, 71);
			this.L_Date.Name = "L_Date";
			this.L_Date.Size = new Size(65, 12);
			this.L_Date.TabIndex = 1;
			this.L_Date.Text = "2016/03/22";
			//
			// L_Copyright
			//
			this.L_Copyright.AutoSize = true;
			this.L_Copyright.Location = new Point(12, 102);
			this.L_Copyright.Name = "L_Copyright";
			this.L_Copyright.Size = new Size(299, 12);
			this.L_Copyright.TabIndex = 1;
			this.L_Copyright.Text = "Copyright (C) 2012 - 2016  山本太郎, All rights reserved.";
			//
			// L_Dll_Ver
			//
			this.L_Dll_Ver.Location = new Point(120, 70);
			this.L_Dll_Ver.Name = "L_Dll_Ver";
			this.L_Dll_Ver.Size = new Size(193, 19);
			this.L_Dll_Ver.TabIndex = 5;
			this.L_Dll_Ver.Text = "サポート ： support@pingtool.example";
			//
			// B_WEB
			//
			this.B_WEB.Location = new Point(288, 37);
			this.B_WEB.Name = "B_WEB";
			this.B_WEB.Size = new Size(62, 23);
			this.B_WEB.TabIndex = 8;
			this.B_WEB.Text = "サポート";
			this.B_WEB.UseVisualStyleBackColor = true;
			this.B_WEB.Click += new EventHandler(this.B_WEB_Click);
			//
			// B_TxMail
			//
			this.B_TxMail.Image = ((Image)(resources.GetObject("B_TxMail.Image")));
			this.B_TxMail.Location = new Point(319, 66);
			this.B_TxMail.Name = "B_TxMail";
			this.B_TxMail.Size = new Size(31, 23);
			this.B_TxMail.TabIndex = 11;
			this.B_TxMail.UseVisualStyleBackColor = true;
			this.B_TxMail.Click += new EventHandler(this.B_TxMail_Click);
			//
			// Cバージョン情報
			//
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(362, 123);
			this.Controls.Add(this.B_TxMail);
			this.Controls.Add(this.B_WEB);
			this.Controls.Add(this.L_Dll_Ver);
			this.Controls.Add(this.L_Copyright);
			this.Controls.Add(this.L_Date);
			this.Controls.Add(this.L_Version);
			this.Font = new Font("ＭＳ Ｐゴシック", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Cバージョン情報";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "バージョン情報";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

	}
}

/*
 * Modal dialog that passes the typed text to the CPassword object given to the constructor and
 * closes with OK when ChkPassword accepts it. Cancel closes through the button's DialogResult
 * property.
 */
using System;
using System.Windows.Forms;

namespace DllShare
{
    public class CSystemPasswordDlg : Form
    {
        private	CPassword	Password = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox TB_Password;
        private System.Windows.Forms.Button B_OK;
        private System.Windows.Forms.Button B_Cancel;
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

		public CSystemPasswordDlg( CPassword _Password )
        {
            //
            // Windows フォーム デザイナ サポートに必要です。
            //
            InitializeComponent();
			Password = _Password;
        }

        private void B_OK_Click(object sender, System.EventArgs e)
        {
			// The input is lower-cased before SetPassword. If ChkPassword fails, an empty box
			// still closes with OK. Only non-empty wrong input shows an error and keeps the dialog
			// open.
			string st = TB_Password.Text.ToLowerInvariant();
			Password.SetPassword( st );
			if( Password.ChkPassword() )
			{
				DialogResult = DialogResult.OK;
			}
			else
			{
				if( !String.IsNullOrEmpty(st) )
				{
					MessageBox.Show("パスワードが間違っています");
				}
				else
				{
					DialogResult = DialogResult.OK;
				}
			}
		}

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows フォーム デザイナで生成されたコード
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.TB_Password = new System.Windows.Forms.TextBox();
            this.B_OK = new System.Windows.Forms.Button();
            this.B_Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(159, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "パスワードを入力してください。";
            // 
            // TB_Password
            // 
            this.TB_Password.Location = new System.Drawing.Point(8, 28);
            this.TB_Password.Name = "TB_Password";
            this.TB_Password.Size = new System.Drawing.Size(168, 19);
            this.TB_Password.TabIndex = 1;
            this.TB_Password.UseSystemPasswordChar = true;
            // 
            // B_OK
            // 
            this.B_OK.Location = new System.Drawing.Point(184, 4);
            this.B_OK.Name = "B_OK";
            this.B_OK.Size = new System.Drawing.Size(72, 23);
            this.B_OK.TabIndex = 3;
            this.B_OK.Text = "OK";
            this.B_OK.UseVisualStyleBackColor = true;
            this.B_OK.Click += new System.EventHandler(this.B_OK_Click);
            // 
            // B_Cancel
            // 
            this.B_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.B_Cancel.Location = new System.Drawing.Point(184, 32);
            this.B_Cancel.Name = "B_Cancel";
            this.B_Cancel.Size = new System.Drawing.Size(72, 23);
            this.B_Cancel.TabIndex = 3;
            this.B_Cancel.Text = "キャンセル";
            this.B_Cancel.UseVisualStyleBackColor = true;
            // 
            // CSystemPasswordDlg
            // 
            this.AcceptButton = this.B_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(263, 82);
            this.ControlBox = false;
            this.Controls.Add(this.B_Cancel);
            this.Controls.Add(this.B_OK);
            this.Controls.Add(this.TB_Password);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "CSystemPasswordDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "パスワード入力";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}

/*
 * Shows a checked list of the URLs it is given and, when the open button is pressed, starts each
 * checked URL with Process.Start, then closes with a DialogResult telling the caller whether every
 * start succeeded; the cancel button closes with Cancel through CancelButton.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Windows.Forms;

namespace twitterapitest
{
    /// <summary>
    /// 発言に URL が二つ以上あるとき、開く URL を選ぶダイアログ。チェックした URL をブラウザで開く。
    /// 開けなかったときは DialogResult.Abort を返す。
    /// </summary>
    public class OpenUrlForm : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckedListBox clb_url;
        private System.Windows.Forms.Button btn_open;
        private System.Windows.Forms.Button btn_cancel;

        /// <summary>
        /// Every URL is added already checked, so pressing open at once starts them all; each
        /// element of _urls must be a string or the foreach cast throws.
        /// </summary>
        public OpenUrlForm(ArrayList _urls)
        {
            InitializeComponent();

            foreach (string url in _urls)
            {
                clb_url.Items.Add(url, true);
            }
        }

        /// <summary>
        /// URLs start in list order; the first exception ends the loop, so URLs before it have
        /// already been started when the result becomes Abort, and with nothing checked the result
        /// is OK with nothing opened.
        /// </summary>
        private void btn_open_Click(object sender, EventArgs e)
        {
            try
            {
                foreach (string url in clb_url.CheckedItems)
                {
                    Process.Start(url);
                }
                DialogResult = DialogResult.OK;
            }
            catch (Exception)
            {
                DialogResult = DialogResult.Abort;
            }
            Close();
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.clb_url = new System.Windows.Forms.CheckedListBox();
            this.btn_open = new System.Windows.Forms.Button();
            this.btn_cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 9);
            this.label1.Name = "label1";
            this.label1.Text = "開く URL にチェックを付けてください";
            // 
            // clb_url
            // 
            this.clb_url.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.clb_url.CheckOnClick = true;
            this.clb_url.FormattingEnabled = true;
            this.clb_url.HorizontalScrollbar = true;
            this.clb_url.Location = new System.Drawing.Point(12, 26);
            this.clb_url.Name = "clb_url";
            this.clb_url.Size = new System.Drawing.Size(400, 130);
            this.clb_url.TabIndex = 1;
            // 
            // btn_open
            // 
            this.btn_open.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_open.Location = new System.Drawing.Point(256, 164);
            this.btn_open.Name = "btn_open";
            this.btn_open.Size = new System.Drawing.Size(75, 24);
            this.btn_open.TabIndex = 2;
            this.btn_open.Text = "開く";
            this.btn_open.UseVisualStyleBackColor = true;
            this.btn_open.Click += new System.EventHandler(this.btn_open_Click);
            // 
            // btn_cancel
            // 
            this.btn_cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_cancel.Location = new System.Drawing.Point(337, 164);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new System.Drawing.Size(75, 24);
            this.btn_cancel.TabIndex = 3;
            this.btn_cancel.Text = "キャンセル";
            this.btn_cancel.UseVisualStyleBackColor = true;
            // 
            // OpenUrlForm
            // 
            this.AcceptButton = this.btn_open;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btn_cancel;
            this.ClientSize = new System.Drawing.Size(424, 200);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.clb_url);
            this.Controls.Add(this.btn_open);
            this.Controls.Add(this.btn_cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "OpenUrlForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "URL を開く";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

/*
 * Dialog that lists the keywords already in use as checkable items and takes new space-separated
 * keywords, returning the chosen set in ret_keyword when closed with OK.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace twitterapitest
{
    /// <summary>
    /// 選択したユーザーに付けるキーワードを選ぶダイアログ。使用中のキーワードにチェックを付けるか、
    /// 新しいキーワードをスペース区切りで入力する。OK で閉じたとき ret_keyword に追加するキーワードが入る。
    /// </summary>
    public class SetKeyword : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        protected System.Windows.Forms.CheckedListBox clb_keyword;
        private System.Windows.Forms.TextBox txt_keyword;
        private System.Windows.Forms.Button btn_ok;
        private System.Windows.Forms.Button btn_cancel;

        /// <summary>
        /// Starts empty and is refilled here only by the OK handler, so a caller reading it after
        /// Cancel or Esc gets an empty list.
        /// </summary>
        public ArrayList ret_keyword;

        public SetKeyword(ArrayList _using_keyword_list)
        {
            InitializeComponent();

            ret_keyword = new ArrayList();
            // Every element must be a string, because foreach casts each item; the list order
            // becomes the display order.
            foreach (string s in _using_keyword_list)
            {
                clb_keyword.Items.Add(s);
            }
        }

        private void btn_ok_Click(object sender, EventArgs e)
        {
            // チェックしたキーワードと入力したキーワードを重複なしで返す
            ret_keyword = new ArrayList();
            foreach (string s in clb_keyword.CheckedItems)
            {
                ret_keyword.Add(s);
            }
            foreach (string s in txt_keyword.Text.Split(" 　".ToCharArray()))
            {
                if (s != "" && !ret_keyword.Contains(s))
                {
                    ret_keyword.Add(s);
                }
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.clb_keyword = new System.Windows.Forms.CheckedListBox();
            this.txt_keyword = new System.Windows.Forms.TextBox();
            this.btn_ok = new System.Windows.Forms.Button();
            this.btn_cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 9);
            this.label1.Name = "label1";
            this.label1.Text = "使用中のキーワード";
            // 
            // clb_keyword
            // 
            this.clb_keyword.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.clb_keyword.CheckOnClick = true;
            this.clb_keyword.FormattingEnabled = true;
            this.clb_keyword.Location = new System.Drawing.Point(12, 26);
            this.clb_keyword.Name = "clb_keyword";
            this.clb_keyword.Size = new System.Drawing.Size(260, 172);
            this.clb_keyword.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 207);
            this.label2.Name = "label2";
            this.label2.Text = "新しいキーワード(スペース区切り)";
            // 
            // txt_keyword
            // 
            this.txt_keyword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txt_keyword.Location = new System.Drawing.Point(12, 224);
            this.txt_keyword.Name = "txt_keyword";
            this.txt_keyword.Size = new System.Drawing.Size(260, 19);
            this.txt_keyword.TabIndex = 2;
            // 
            // btn_ok
            // 
            this.btn_ok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_ok.Location = new System.Drawing.Point(116, 254);
            this.btn_ok.Name = "btn_ok";
            this.btn_ok.Size = new System.Drawing.Size(75, 24);
            this.btn_ok.TabIndex = 3;
            this.btn_ok.Text = "OK";
            this.btn_ok.UseVisualStyleBackColor = true;
            this.btn_ok.Click += new System.EventHandler(this.btn_ok_Click);
            // 
            // btn_cancel
            // 
            this.btn_cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_cancel.Location = new System.Drawing.Point(197, 254);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new System.Drawing.Size(75, 24);
            this.btn_cancel.TabIndex = 4;
            this.btn_cancel.Text = "キャンセル";
            this.btn_cancel.UseVisualStyleBackColor = true;
            // 
            // SetKeyword
            // 
            this.AcceptButton = this.btn_ok;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btn_cancel;
            this.ClientSize = new System.Drawing.Size(284, 290);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.clb_keyword);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txt_keyword);
            this.Controls.Add(this.btn_ok);
            this.Controls.Add(this.btn_cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "SetKeyword";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "キーワードの追加";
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

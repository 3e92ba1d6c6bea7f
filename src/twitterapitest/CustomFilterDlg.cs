/*
 * Lets the user name a filter tab and build its list of conditions, then writes them into the
 * TimeLineFilter held in edit_filter when OK is pressed. Each condition lives in the list box only
 * as a string: a type label, one space, then a keyword. Adding, double-click editing and deleting
 * all work on those strings, and the OK handler parses them back into numeric type codes. The
 * keyword combo box offers the strings from the history list passed to either constructor. OK is
 * usable only while the trimmed tab name is non-empty and at least one row exists.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;

using TwitterTimeLine;

namespace twitterapitest
{
    public class CustomFilterDlg : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txt_tabname;
        private System.Windows.Forms.ListBox listbox_filterset;
        private System.Windows.Forms.ComboBox cb_filter_type;
        private System.Windows.Forms.Button btn_filter_item_update;
        private System.Windows.Forms.Button btn_filter_item_delete;
        private System.Windows.Forms.Button btn_ok;
        private System.Windows.Forms.Button btn_cancel;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox cb_filter_keyword;

        /// <summary>
        /// Holds the result: a new filter, or one filled by Update from the filter being edited.
        /// The OK handler replaces its name and condition list.
        /// </summary>
        public TimeLineFilter edit_filter;
        /// <summary>
        /// When true, the add button appends new rows. When false, which only a double-click sets,
        /// it overwrites the selected row.
        /// </summary>
        private bool addmode;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は True を指定し、その他の場合は False を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomFilterDlg));
            this.label1 = new System.Windows.Forms.Label();
            this.txt_tabname = new System.Windows.Forms.TextBox();
            this.listbox_filterset = new System.Windows.Forms.ListBox();
            this.cb_filter_type = new System.Windows.Forms.ComboBox();
            this.btn_filter_item_update = new System.Windows.Forms.Button();
            this.btn_filter_item_delete = new System.Windows.Forms.Button();
            this.btn_ok = new System.Windows.Forms.Button();
            this.btn_cancel = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cb_filter_keyword = new System.Windows.Forms.ComboBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "タブの名前";
            // 
            // txt_tabname
            // 
            this.txt_tabname.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txt_tabname.Location = new System.Drawing.Point(72, 6);
            this.txt_tabname.MaxLength = 64;
            this.txt_tabname.Name = "txt_tabname";
            this.txt_tabname.Size = new System.Drawing.Size(430, 19);
            this.txt_tabname.TabIndex = 1;
            this.txt_tabname.TextChanged += new System.EventHandler(this.txt_tabname_TextChanged);
            // 
            // listbox_filterset
            // 
            this.listbox_filterset.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.listbox_filterset.FormattingEnabled = true;
            this.listbox_filterset.ItemHeight = 12;
            this.listbox_filterset.Location = new System.Drawing.Point(6, 18);
            this.listbox_filterset.Name = "listbox_filterset";
            this.listbox_filterset.Size = new System.Drawing.Size(478, 196);
            this.listbox_filterset.TabIndex = 2;
            this.listbox_filterset.SelectedIndexChanged += new System.EventHandler(this.listbox_filterset_SelectedIndexChanged);
            this.listbox_filterset.DoubleClick += new System.EventHandler(this.listbox_filterset_DoubleClick);
            // 
            // cb_filter_type
            // 
            this.cb_filter_type.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cb_filter_type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_filter_type.FormattingEnabled = true;
            this.cb_filter_type.Items.AddRange(new object[] {
            "ユーザーID",
            "ユーザーID(除外)",
            "キーワード",
            "キーワード(除外)",
            "public",
            "リスト"});
            this.cb_filter_type.Location = new System.Drawing.Point(6, 230);
            this.cb_filter_type.Name = "cb_filter_type";
            this.cb_filter_type.Size = new System.Drawing.Size(150, 20);
            this.cb_filter_type.TabIndex = 3;
            // 
            // btn_filter_item_update
            // 
            this.btn_filter_item_update.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_filter_item_update.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_filter_item_update.Location = new System.Drawing.Point(350, 227);
            this.btn_filter_item_update.Name = "btn_filter_item_update";
            this.btn_filter_item_update.Size = new System.Drawing.Size(64, 24);
            this.btn_filter_item_update.TabIndex = 5;
            this.btn_filter_item_update.Text = "追加/更新";
            this.btn_filter_item_update.UseVisualStyleBackColor = true;
            this.btn_filter_item_update.Click += new System.EventHandler(this.btn_filter_item_update_Click);
            // 
            // btn_filter_item_delete
            // 
            this.btn_filter_item_delete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_filter_item_delete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_filter_item_delete.Location = new System.Drawing.Point(420, 227);
            this.btn_filter_item_delete.Name = "btn_filter_item_delete";
            this.btn_filter_item_delete.Size = new System.Drawing.Size(64, 24);
            this.btn_filter_item_delete.TabIndex = 6;
            this.btn_filter_item_delete.Text = "削除";
            this.btn_filter_item_delete.UseVisualStyleBackColor = true;
            this.btn_filter_item_delete.Click += new System.EventHandler(this.btn_filter_item_delete_Click);
            // 
            // btn_ok
            // 
            this.btn_ok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_ok.Location = new System.Drawing.Point(240, 294);
            this.btn_ok.Name = "btn_ok";
            this.btn_ok.Size = new System.Drawing.Size(128, 24);
            this.btn_ok.TabIndex = 7;
            this.btn_ok.Text = "タブを作成";
            this.btn_ok.UseVisualStyleBackColor = true;
            this.btn_ok.Click += new System.EventHandler(this.btn_ok_Click);
            // 
            // btn_cancel
            // 
            this.btn_cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_cancel.Location = new System.Drawing.Point(374, 294);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new System.Drawing.Size(128, 24);
            this.btn_cancel.TabIndex = 8;
            this.btn_cancel.Text = "キャンセル";
            this.btn_cancel.UseVisualStyleBackColor = true;
            this.btn_cancel.Click += new System.EventHandler(this.btn_cancel_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.cb_filter_keyword);
            this.groupBox1.Controls.Add(this.cb_filter_type);
            this.groupBox1.Controls.Add(this.btn_filter_item_update);
            this.groupBox1.Controls.Add(this.listbox_filterset);
            this.groupBox1.Controls.Add(this.btn_filter_item_delete);
            this.groupBox1.Location = new System.Drawing.Point(12, 31);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(490, 257);
            this.groupBox1.TabIndex = 10;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "抽出条件";
            // 
            // cb_filter_keyword
            // 
            this.cb_filter_keyword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cb_filter_keyword.FormattingEnabled = true;
            this.cb_filter_keyword.Location = new System.Drawing.Point(162, 230);
            this.cb_filter_keyword.Name = "cb_filter_keyword";
            this.cb_filter_keyword.Size = new System.Drawing.Size(182, 20);
            this.cb_filter_keyword.TabIndex = 7;
            this.cb_filter_keyword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_filter_keyword_KeyDown);
            this.cb_filter_keyword.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.txt_filter_keyword_PreviewKeyDown);
            this.cb_filter_keyword.TextChanged += new System.EventHandler(this.txt_filter_keyword_TextChanged);
            // 
            // CustomFilterDlg
            // 
            this.AcceptButton = this.btn_ok;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btn_cancel;
            this.ClientSize = new System.Drawing.Size(514, 330);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btn_cancel);
            this.Controls.Add(this.btn_ok);
            this.Controls.Add(this.txt_tabname);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "CustomFilterDlg";
            this.Text = "抽出タブの新規作成";
            this.TopMost = true;
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Create mode starts with an empty filter and the first type selected. The add, delete and
        /// OK buttons stay disabled until a keyword, a row and a name exist.
        /// </summary>
        public CustomFilterDlg(ArrayList _history)
        {
            InitializeComponent();

            this.edit_filter = new TimeLineFilter();

            this.Text = "抽出タブを作成する";

            // Selecting index 0 gives AddFilterSet a type to read before the user picks one.
            this.cb_filter_type.SelectedIndex = 0;
            this.btn_filter_item_update.Text = "追加";
            this.btn_filter_item_update.Enabled = false;
            this.btn_filter_item_delete.Enabled = false;
            this.btn_ok.Text = "タブを作成";
            this.btn_ok.Enabled = false;

            this.addmode = true;

            foreach (string s in _history)
            {
                this.cb_filter_keyword.Items.Add(s);
            }
        }

        /// <summary>
        /// Edit mode lists each existing condition as a row and shows the filter's name both in the
        /// title and in the name box.
        /// </summary>
        public CustomFilterDlg(TimeLineFilter _edit_data, ArrayList _history)
        {
            InitializeComponent();

            this.edit_filter = new TimeLineFilter();
            this.edit_filter.Update(_edit_data);

            this.Text = "抽出タブ「" + this.edit_filter.name + "」を編集する";

            // Setting the name raises TextChanged while the list is still empty, which disables
            // OK. The check after the list is filled sets the real state.
            this.txt_tabname.Text = this.edit_filter.name;

            this.cb_filter_type.SelectedIndex = 0;
            this.btn_filter_item_update.Text = "追加";
            this.btn_filter_item_update.Enabled = false;
            this.btn_filter_item_delete.Enabled = false;

            string temp;
            foreach (TimeLineFilterSet s in this.edit_filter.filter)
            {
                temp = "";
                // These labels must match the combo box items and the switch in btn_ok_Click
                // exactly, because rows are converted back by their text. The codes are not in
                // combo box order: public is 11 and keyword exclusion is 13. A type not listed
                // here leaves an empty label, so the row starts with a space.
                switch (s.filter_type)
                {
                    case 0:
                        temp = "ユーザーID";
                        break;

                    case 1:
                        temp = "ユーザーID(除外)";
                        break;

                    case 10:
                        temp = "キーワード";
                        break;

                    case 11:
                        temp = "public";
                        break;

                    case 12:
                        temp = "リスト";
                        break;

                    case 13:
                        temp = "キーワード(除外)";
                        break;
                }

                // Both the double-click handler and btn_ok_Click split rows on spaces and read
                // only the first two fields.
                temp = temp + " " + s.keyword;

                this.listbox_filterset.Items.Add(temp);
            }

            this.btn_ok.Text = "更新";

            // Only the row count is checked here, because the name box was just filled from the
            // filter.
            if (this.listbox_filterset.Items.Count > 0)
            {
                this.btn_ok.Enabled = true;
            }
            else
            {
                this.btn_ok.Enabled = false;
            }

            this.addmode = true;

            foreach (string s in _history)
            {
                this.cb_filter_keyword.Items.Add(s);
            }
        }

        private void txt_tabname_TextChanged(object sender, EventArgs e)
        {
            // Same rule as AddFilterSet and btn_ok_Click: a trimmed, non-empty name and at least
            // one row.
            if (this.txt_tabname.Text.Trim() != "" && this.listbox_filterset.Items.Count > 0)
            {
                this.btn_ok.Enabled = true;
            }
            else
            {
                this.btn_ok.Enabled = false;
            }
        }

        private void txt_filter_keyword_TextChanged(object sender, EventArgs e)
        {
            // This also runs when AddFilterSet clears the text, so the add button is disabled
            // again after each add.
            if (this.cb_filter_keyword.Text.Trim() != "")
            {
                this.btn_filter_item_update.Enabled = true;
            }
            else
            {
                this.btn_filter_item_update.Enabled = false;
            }
        }

        private void listbox_filterset_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A single click returns to add mode, so update mode lasts from a double-click until
            // the next selection change. The bounds check rejects -1, the index when nothing is
            // selected.
            if (this.listbox_filterset.SelectedIndex >= 0 && this.listbox_filterset.SelectedIndex < this.listbox_filterset.Items.Count)
            {
                this.btn_filter_item_update.Text = "追加";
                this.btn_filter_item_update.Enabled = false;
                this.btn_filter_item_delete.Enabled = true;

                this.addmode = true;
            }
        }

        private void listbox_filterset_DoubleClick(object sender, EventArgs e)
        {
            if (this.listbox_filterset.SelectedIndex >= 0 && this.listbox_filterset.SelectedIndex < this.listbox_filterset.Items.Count)
            {
                // Example: the row "public abc" splits into "public" and "abc". The label selects
                // the matching type, and the keyword goes into the edit box.
                string[] temp = this.listbox_filterset.SelectedItem.ToString().Split(" ".ToCharArray());
                if (temp.Length >= 2)
                {
                    this.cb_filter_type.SelectedItem = temp[0];
                    // Setting the text raises TextChanged, which already sets the update button.
                    // The check below reaches the same state.
                    this.cb_filter_keyword.Text = temp[1];
                }

                this.btn_filter_item_update.Text = "更新";
                if (this.cb_filter_keyword.Text != "")
                {
                    this.btn_filter_item_update.Enabled = true;
                }
                else
                {
                    this.btn_filter_item_update.Enabled = false;
                }

                this.btn_filter_item_delete.Enabled = true;

                // From here on, the update button overwrites the selected row instead of appending
                // a new one.
                this.addmode = false;
            }
        }

        private void btn_cancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void btn_filter_item_delete_Click(object sender, EventArgs e)
        {
            if (this.listbox_filterset.SelectedIndex >= 0 && this.listbox_filterset.SelectedIndex < this.listbox_filterset.Items.Count)
            {
                this.listbox_filterset.Items.RemoveAt(this.listbox_filterset.SelectedIndex);
                if (this.listbox_filterset.Items.Count > 0)
                {
                    // Selecting the first remaining row raises SelectedIndexChanged, which keeps
                    // the delete button enabled and returns to add mode. When the list becomes
                    // empty, the delete button keeps its previous state.
                    this.listbox_filterset.SelectedIndex = 0;
                }
                else
                {
                    // No row is left to update, so the next condition is added.
                    this.btn_filter_item_update.Text = "追加";
                    this.addmode = true;
                }
            }
        }

        private void btn_filter_item_update_Click(object sender, EventArgs e)
        {
            AddFilterSet();
        }

        private void AddFilterSet()
        {
            // Example: typing "a  b" in add mode with type public gives the rows "public a" and
            // "public b". The empty piece between the two spaces is skipped, and a row that is
            // already present is not added again. In update mode, each piece is written to the
            // selected row in turn.
            if (this.cb_filter_keyword.Text.Trim() != "")
            {
                string[] keywords = this.cb_filter_keyword.Text.Trim().Split(" ".ToCharArray());

                string temp;
                foreach (string keyword in keywords)
                {
                    if (keyword.Trim().Length <= 0)
                    {
                        continue;
                    }
                    
                    temp = this.cb_filter_type.SelectedItem.ToString() + " " + keyword;

                    if (this.addmode)
                    {
                        if (!this.listbox_filterset.Items.Contains(temp))
                        {
                            this.listbox_filterset.Items.Add(temp);
                        }
                    }
                    else
                    {
                        if (this.listbox_filterset.SelectedIndex >= 0 && this.listbox_filterset.SelectedIndex < this.listbox_filterset.Items.Count)
                        {
                            this.listbox_filterset.Items[this.listbox_filterset.SelectedIndex] = temp;
                        }
                    }
                }

                // Clearing raises TextChanged, which disables the update button until the next
                // keyword is typed.
                this.cb_filter_keyword.Text = "";

                // OK becomes usable after the first added row, once a name is present.
                if (this.txt_tabname.Text.Trim() != "" && this.listbox_filterset.Items.Count > 0)
                {
                    this.btn_ok.Enabled = true;
                }
                else
                {
                    this.btn_ok.Enabled = false;
                }
            }
        }

        private void btn_ok_Click(object sender, EventArgs e)
        {
            if (this.txt_tabname.Text.Trim() != "" && this.listbox_filterset.Items.Count > 0)
            {
                // The name is trimmed when stored; a name of only spaces does not pass the check
                // above.
                this.edit_filter.name = this.txt_tabname.Text.Trim();
                // The previous conditions are dropped, and the filter is rebuilt from the rows in
                // list order.
                this.edit_filter.filter.Clear();
                for (int n = 0; n < this.listbox_filterset.Items.Count; n++)
                {
                    string[] parts = this.listbox_filterset.Items[n].ToString().Split(" ".ToCharArray());
                    // A row with no keyword after a space is skipped.
                    if (parts.Length < 2)
                    {
                        continue;
                    }

                    // A label that matches no case below keeps type 0, the user ID code.
                    int item_type = 0;
                    switch (parts[0])
                    {
                        case "ユーザーID":
                            item_type = 0;
                            break;

                        case "ユーザーID(除外)":
                            item_type = 1;
                            break;

                        case "キーワード":
                            item_type = 10;
                            break;

                        case "public":
                            item_type = 11;
                            break;

                        case "リスト":
                            item_type = 12;
                            break;

                        case "キーワード(除外)":
                            item_type = 13;
                            break;
                    }

                    this.edit_filter.Add(new TimeLineFilterSet(item_type, parts[1]));
                }
                // edit_filter is complete before the dialog closes with OK.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        private void txt_filter_keyword_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter with text runs the same add or update as the button, in the current mode. With
            // empty text, Enter is left to the form, which presses the AcceptButton.
            if (this.cb_filter_keyword.Text.Length > 0 && e.KeyCode == Keys.Enter)
            {
                AddFilterSet();
            }
        }

        private void txt_filter_keyword_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // While a keyword is being typed, Enter is an input key of the combo box, so it
            // reaches KeyDown above instead of the AcceptButton.
            if (this.cb_filter_keyword.Text.Length > 0 && e.KeyCode == Keys.Enter)
            {
                e.IsInputKey = true;
            }
        }

    }
}

/*
 * Shows a user's profile in a dialog and, when built from a TwitterUser, also lets its keyword
 * list be edited. The TwitterUser constructor first chains to the screen-name constructor. That
 * constructor runs InitializeComponent and fills the labels, tweet text and icon. The TwitterUser
 * constructor then adds the profile rows and fills the keyword controls. user_keyword is kept in
 * step with txt_keyword by rebuilding it on every text change. A pick in cb_keyword only edits
 * that text, so it also flows through the same rebuild.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using Twitter;

namespace twitterapitest
{
    /// <summary>
    /// ユーザー情報の表示。TwitterUser を渡す形ではキーワード(スペース区切り)を編集でき、
    /// どう閉じても user_keyword に編集後のキーワードが入る(最初は渡されたキーワードのコピー)。
    /// スクリーン名だけを渡す形は表示のみ。
    /// </summary>
    public class UserInfoForm : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox pic_icon;
        private System.Windows.Forms.Label lb_screen_name;
        private System.Windows.Forms.Label lb_name;
        private System.Windows.Forms.ListView lv_info;
        private System.Windows.Forms.ColumnHeader col_item;
        private System.Windows.Forms.ColumnHeader col_value;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txt_text;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txt_keyword;
        private System.Windows.Forms.ComboBox cb_keyword;
        private System.Windows.Forms.Button btn_close;

        public ArrayList user_keyword;

        public UserInfoForm(TwitterUser _user, string _text, ArrayList _keyword, Image _icon, bool _flag, ArrayList _using_keyword_list)
            : this(_user.screen_name, _user.name, _text, _icon)
        {
            // This is a new list, so edits never touch the caller's _keyword. It replaces the
            // empty list that the chained constructor made.
            user_keyword = new ArrayList(_keyword);

            AddInfo("ID", _user.id);
            AddInfo("場所", _user.location);
            AddInfo("自己紹介", _user.description);
            AddInfo("URL", _user.url);
            AddInfo("非公開", _user.is_protected ? "はい" : "いいえ");
            AddInfo("フォロワー", _user.followers_count);
            AddInfo("フォロー", _user.friends_count);
            AddInfo("お気に入り", _user.favourites_count);
            AddInfo("発言数", _user.statuses_count);
            AddInfo("リスト", _user.listed_count);
            AddInfo("タイムゾーン", _user.time_zone);

            // Every element must be a string, or ToArray(typeof(string)) throws. Setting Text
            // fires txt_keyword_TextChanged, which rebuilds user_keyword from this joined text. A
            // keyword "a b" therefore comes back as two keywords, "a" and "b".
            txt_keyword.Text = String.Join(" ", (string[])user_keyword.ToArray(typeof(string)));
            foreach (string s in _using_keyword_list)
            {
                cb_keyword.Items.Add(s);
            }
            // The designer leaves both controls disabled, so only this constructor makes the
            // keywords editable.
            txt_keyword.Enabled = true;
            cb_keyword.Enabled = true;
        }

        public UserInfoForm(string _screen_name, string _name, string _text, Image _icon)
        {
            InitializeComponent();

            user_keyword = new ArrayList();
            lb_screen_name.Text = _screen_name;
            lb_name.Text = _name;
            txt_text.Text = _text;
            pic_icon.Image = _icon;
            this.Text = _screen_name + " のユーザー情報";
        }

        private void AddInfo(string _item, string _value)
        {
            lv_info.Items.Add(new ListViewItem(new string[] { _item, _value }));
        }

        private void txt_keyword_TextChanged(object sender, EventArgs e)
        {
            user_keyword.Clear();
            foreach (string s in txt_keyword.Text.Split(" 　".ToCharArray()))
            {
                if (s != "" && !user_keyword.Contains(s))
                {
                    user_keyword.Add(s);
                }
            }
        }

        // 使用中のキーワードを選ぶと入力欄に足す
        private void cb_keyword_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is chosen. A keyword already in the list is not
            // appended again.
            if (cb_keyword.SelectedIndex >= 0 && !user_keyword.Contains(cb_keyword.SelectedItem))
            {
                // Trimming on both sides avoids stray spaces. Empty text plus "b" gives "b", and "
                // a " plus "b" gives "a b".
                txt_keyword.Text = (txt_keyword.Text.Trim() + " " + cb_keyword.SelectedItem).Trim();
            }
        }

        private void InitializeComponent()
        {
            this.pic_icon = new System.Windows.Forms.PictureBox();
            this.lb_screen_name = new System.Windows.Forms.Label();
            this.lb_name = new System.Windows.Forms.Label();
            this.lv_info = new System.Windows.Forms.ListView();
            this.col_item = new System.Windows.Forms.ColumnHeader();
            this.col_value = new System.Windows.Forms.ColumnHeader();
            this.label1 = new System.Windows.Forms.Label();
            this.txt_text = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txt_keyword = new System.Windows.Forms.TextBox();
            this.cb_keyword = new System.Windows.Forms.ComboBox();
            this.btn_close = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pic_icon)).BeginInit();
            this.SuspendLayout();
            // 
            // pic_icon
            // 
            this.pic_icon.Location = new System.Drawing.Point(12, 12);
            this.pic_icon.Name = "pic_icon";
            this.pic_icon.Size = new System.Drawing.Size(48, 48);
            this.pic_icon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pic_icon.TabStop = false;
            // 
            // lb_screen_name
            // 
            this.lb_screen_name.AutoSize = true;
            this.lb_screen_name.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont, System.Drawing.FontStyle.Bold);
            this.lb_screen_name.Location = new System.Drawing.Point(70, 16);
            this.lb_screen_name.Name = "lb_screen_name";
            // 
            // lb_name
            // 
            this.lb_name.AutoSize = true;
            this.lb_name.Location = new System.Drawing.Point(70, 38);
            this.lb_name.Name = "lb_name";
            // 
            // lv_info
            // 
            this.lv_info.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lv_info.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.col_item,
            this.col_value});
            this.lv_info.FullRowSelect = true;
            this.lv_info.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lv_info.Location = new System.Drawing.Point(12, 68);
            this.lv_info.Name = "lv_info";
            this.lv_info.Size = new System.Drawing.Size(360, 160);
            this.lv_info.TabIndex = 1;
            this.lv_info.View = System.Windows.Forms.View.Details;
            this.col_item.Text = "項目";
            this.col_item.Width = 90;
            this.col_value.Text = "内容";
            this.col_value.Width = 250;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 236);
            this.label1.Name = "label1";
            this.label1.Text = "最新の発言";
            // 
            // txt_text
            // 
            this.txt_text.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txt_text.Location = new System.Drawing.Point(12, 252);
            this.txt_text.Multiline = true;
            this.txt_text.Name = "txt_text";
            this.txt_text.ReadOnly = true;
            this.txt_text.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txt_text.Size = new System.Drawing.Size(360, 60);
            this.txt_text.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 322);
            this.label2.Name = "label2";
            this.label2.Text = "キーワード(スペース区切り)";
            // 
            // txt_keyword
            // 
            this.txt_keyword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txt_keyword.Enabled = false;
            this.txt_keyword.Location = new System.Drawing.Point(12, 338);
            this.txt_keyword.Name = "txt_keyword";
            this.txt_keyword.Size = new System.Drawing.Size(230, 19);
            this.txt_keyword.TabIndex = 3;
            this.txt_keyword.TextChanged += new System.EventHandler(this.txt_keyword_TextChanged);
            // 
            // cb_keyword
            // 
            this.cb_keyword.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cb_keyword.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_keyword.Enabled = false;
            this.cb_keyword.Location = new System.Drawing.Point(248, 338);
            this.cb_keyword.Name = "cb_keyword";
            this.cb_keyword.Size = new System.Drawing.Size(124, 20);
            this.cb_keyword.TabIndex = 4;
            this.cb_keyword.SelectedIndexChanged += new System.EventHandler(this.cb_keyword_SelectedIndexChanged);
            // 
            // btn_close
            // 
            this.btn_close.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_close.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btn_close.Location = new System.Drawing.Point(297, 368);
            this.btn_close.Name = "btn_close";
            this.btn_close.Size = new System.Drawing.Size(75, 24);
            this.btn_close.TabIndex = 5;
            this.btn_close.Text = "閉じる";
            this.btn_close.UseVisualStyleBackColor = true;
            // 
            // UserInfoForm
            // 
            this.AcceptButton = this.btn_close;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btn_close;
            this.ClientSize = new System.Drawing.Size(384, 404);
            this.Controls.Add(this.pic_icon);
            this.Controls.Add(this.lb_screen_name);
            this.Controls.Add(this.lb_name);
            this.Controls.Add(this.lv_info);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txt_text);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txt_keyword);
            this.Controls.Add(this.cb_keyword);
            this.Controls.Add(this.btn_close);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "UserInfoForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ユーザー情報";
            ((System.ComponentModel.ISupportInitialize)(this.pic_icon)).EndInit();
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

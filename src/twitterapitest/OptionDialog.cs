/*
 * Edits a new OptionSet filled from the caller's options plus the notify settings of the given
 * filters, and on OK writes every control back into it for the caller to read from the public
 * options field. The constructor must run in this order: InitializeComponent builds all controls
 * through the small layout helpers, the options are copied, the notify entries are collected,
 * LoadOptions fills the controls, and selecting the first notify row loads that entry into the
 * notify editor. One set of notify controls serves every entry; StoreNotify writes it back to the
 * entry at notify_index whenever the selection moves, and once more from SaveOptions. Cancel
 * closes without calling SaveOptions.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using TwitterTimeLine;

namespace twitterapitest
{
    /// <summary>
    /// 設定ダイアログ。渡された設定のコピーを編集し、OK で閉じたとき options に入れて返す。
    /// 通知設定は固定の7つの一覧と抽出タブ(タブ順、options.notify_custom)の分を編集する。
    /// ログイン情報が無いとき起動時にも表示される。
    /// </summary>
    public class OptionDialog : Form
    {
        /// <summary>
        /// Read by the caller once the dialog returns OK; it is a new OptionSet filled by Copy, not
        /// the object passed to the constructor.
        /// </summary>
        public OptionSet options;

        // 通知設定の一覧(固定の7つ + 抽出タブ)と、編集欄に出している番号
        private ArrayList notify_list = new ArrayList();
        /// <summary>
        /// Minus one means no entry has been loaded into the notify editor yet, so StoreNotify has
        /// nothing to write back; after the constructor it always holds a valid row.
        /// </summary>
        private int notify_index = -1;

        // 一覧のダブルクリック・左右キーに割り当てる操作(番号は options.list_doubleclick などの値)
        private static readonly string[] shortcut_actions = new string[] {
            "なし", "返信", "公式リツイート", "引用", "お気に入り", "URL を開く", "ユーザー情報", "ダイレクトメッセージ" };

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabControl tab_option;
        private System.Windows.Forms.Button btn_ok;
        private System.Windows.Forms.Button btn_cancel;

        // 接続
        private System.Windows.Forms.TextBox txt_login_user_id;
        private System.Windows.Forms.TextBox txt_login_password;
        private System.Windows.Forms.CheckBox chk_auto_connect;
        private System.Windows.Forms.CheckBox chk_user_stream_enable;
        private System.Windows.Forms.CheckBox chk_user_stream_interval;
        private System.Windows.Forms.CheckBox chk_user_stream_get_favorite;
        private System.Windows.Forms.CheckBox chk_user_stream_get_follow;
        private System.Windows.Forms.CheckBox chk_user_stream_get_listed;

        // 取得
        private System.Windows.Forms.NumericUpDown num_get_timeline_interval;
        private System.Windows.Forms.NumericUpDown num_get_timeline_count_first;
        private System.Windows.Forms.NumericUpDown num_get_timeline_count;
        private System.Windows.Forms.CheckBox chk_get_timeline_reload;
        private System.Windows.Forms.NumericUpDown num_get_reply_interval;
        private System.Windows.Forms.NumericUpDown num_get_reply_count_first;
        private System.Windows.Forms.NumericUpDown num_get_reply_count;
        private System.Windows.Forms.CheckBox chk_get_reply_reload;
        private System.Windows.Forms.NumericUpDown num_get_dm_interval;
        private System.Windows.Forms.NumericUpDown num_get_dm_count_first;
        private System.Windows.Forms.NumericUpDown num_get_dm_count;
        private System.Windows.Forms.NumericUpDown num_public_search_interval;
        private System.Windows.Forms.NumericUpDown num_public_search_get_count;
        private System.Windows.Forms.NumericUpDown num_get_list_timeline_interval;
        private System.Windows.Forms.NumericUpDown num_get_list_timeline_count;
        private System.Windows.Forms.NumericUpDown num_get_followstat_interval;
        private System.Windows.Forms.TextBox txt_public_search_lang;
        private System.Windows.Forms.ComboBox cb_public_search_result_type;
        private System.Windows.Forms.CheckBox chk_recv_rt_of_me;
        private System.Windows.Forms.CheckBox chk_not_recv_retweet;
        private System.Windows.Forms.CheckBox chk_get_archives;
        private System.Windows.Forms.CheckBox chk_get_favorites;

        // フィルタ
        private System.Windows.Forms.TextBox txt_timeline_ng_word;
        private System.Windows.Forms.TextBox txt_timeline_filter_source;
        private System.Windows.Forms.TextBox txt_reply_keyword;

        // 表示
        private System.Windows.Forms.ComboBox cb_list_type;
        private System.Windows.Forms.CheckBox chk_disp_follow_stat;
        private System.Windows.Forms.CheckBox chk_disp_username;
        private System.Windows.Forms.CheckBox chk_hidden_source;
        private System.Windows.Forms.CheckBox chk_use_usercolor;
        private System.Windows.Forms.CheckBox chk_show_topmost;
        private System.Windows.Forms.CheckBox chk_minimize_hide_taskbar;
        private System.Windows.Forms.CheckBox chk_using_noread;
        private System.Windows.Forms.CheckBox chk_my_status_disp;
        private System.Windows.Forms.CheckBox chk_twitpic_thumb;

        // フォントと色
        private System.Windows.Forms.Button btn_font_username;
        private System.Windows.Forms.Button btn_font_timestamp;
        private System.Windows.Forms.Button btn_font_comment;
        private System.Windows.Forms.Button btn_fontcolor_normal;
        private System.Windows.Forms.Button btn_backcolor_normal1;
        private System.Windows.Forms.Button btn_backcolor_normal2;
        private System.Windows.Forms.Button btn_fontcolor_selected;
        private System.Windows.Forms.Button btn_backcolor_selected;
        private System.Windows.Forms.Button btn_fontcolor_reply;
        private System.Windows.Forms.Button btn_backcolor_reply;
        private System.Windows.Forms.Button btn_fontcolor_reply_to;
        private System.Windows.Forms.Button btn_backcolor_reply_to;
        private System.Windows.Forms.Button btn_fontcolor_retweet;
        private System.Windows.Forms.Button btn_backcolor_retweet;
        private System.Windows.Forms.Button btn_fontcolor_user;
        private System.Windows.Forms.Button btn_backcolor_user;

        // 操作
        private System.Windows.Forms.CheckBox chk_enter_update;
        private System.Windows.Forms.CheckBox chk_enter_reload;
        private System.Windows.Forms.CheckBox chk_post_focus;
        private System.Windows.Forms.CheckBox chk_url_auto_shorten;
        private System.Windows.Forms.CheckBox chk_check_redirect_url;
        private System.Windows.Forms.CheckBox chk_enable_ttp;
        private System.Windows.Forms.TextBox txt_footer;
        private System.Windows.Forms.ComboBox cb_quotemode;
        private System.Windows.Forms.ComboBox cb_list_doubleclick;
        private System.Windows.Forms.ComboBox cb_list_cursor_right;
        private System.Windows.Forms.ComboBox cb_list_cursor_left;
        private System.Windows.Forms.TextBox txt_web_search_lang;
        private System.Windows.Forms.TextBox txt_bitly_api_user;
        private System.Windows.Forms.TextBox txt_bitly_api_key;

        // 通知
        private System.Windows.Forms.ListBox lb_notify;
        private System.Windows.Forms.TextBox txt_notify_sound;
        private System.Windows.Forms.Button btn_notify_sound;
        private System.Windows.Forms.CheckBox chk_notify_baloon;
        private System.Windows.Forms.CheckBox chk_notify_icon_count;
        private System.Windows.Forms.CheckBox chk_notify_log;
        private System.Windows.Forms.NumericUpDown num_notify_list_log_count;
        /// <summary>
        /// Item 0 is the "none" entry and item k is icon k, so the stored image_index is the
        /// selected index minus one: "none" gives -1, "1" gives 0.
        /// </summary>
        private System.Windows.Forms.ComboBox cb_notify_image_index;

        /// <summary>
        /// _custom_filters must hold TimeLineFilter objects in tab order, because their names and
        /// notify copies are appended after the seven fixed rows in that order.
        /// </summary>
        public OptionDialog(OptionSet _options, ArrayList _custom_filters)
        {
            InitializeComponent();

            options = new OptionSet();
            options.Copy(_options);

            // 抽出タブの通知設定は各タブの設定のコピーから作る
            options.notify_custom = new ArrayList();
            // These seven labels and the seven entries below must stay in the same order: row i of
            // lb_notify is edited through notify_list[i].
            lb_notify.Items.AddRange(new object[] { "タイムライン", "返信", "発言履歴", "お気に入り", "ダイレクトメッセージ", "キーワード検索", "イベント" });
            notify_list.AddRange(new object[] { options.notify_timeline, options.notify_reply, options.notify_archives, options.notify_favorites,
                options.notify_directmessage, options.notify_search, options.notify_event });
            foreach (TimeLineFilter f in _custom_filters)
            {
                NotifySoundOption n = new NotifySoundOption();
                // The filter's own notify setting is copied, so edits here go into the new
                // NotifySoundOption held by options.notify_custom.
                n.Copy(f.notify);
                options.notify_custom.Add(n);
                notify_list.Add(n);
                lb_notify.Items.Add(f.name);
            }

            // LoadOptions runs before the selection so the rest of the form is filled first.
            LoadOptions();
            // Setting the index raises SelectedIndexChanged; with notify_index still -1 nothing is
            // stored and the timeline entry fills the editor. Row 0 always exists because the
            // seven fixed rows are always added.
            lb_notify.SelectedIndex = 0;
        }

        /// <summary>
        /// Numbers go through SetNumber and combo indexes through SetIndex, so a saved value
        /// outside a control's range shows as the nearest limit or the first item and is written
        /// back that way on OK.
        /// </summary>
        private void LoadOptions()
        {
            txt_login_user_id.Text = options.login_user_id;
            txt_login_password.Text = options.login_password;
            chk_auto_connect.Checked = options.auto_connect;
            chk_user_stream_enable.Checked = options.user_stream_enable;
            chk_user_stream_interval.Checked = options.user_stream_interval;
            chk_user_stream_get_favorite.Checked = options.user_stream_get_favorite;
            chk_user_stream_get_follow.Checked = options.user_stream_get_follow;
            chk_user_stream_get_listed.Checked = options.user_stream_get_listed;

            SetNumber(num_get_timeline_interval, options.get_timeline_interval);
            SetNumber(num_get_timeline_count_first, options.get_timeline_count_first);
            SetNumber(num_get_timeline_count, options.get_timeline_count);
            chk_get_timeline_reload.Checked = options.get_timeline_reload;
            SetNumber(num_get_reply_interval, options.get_reply_interval);
            SetNumber(num_get_reply_count_first, options.get_reply_count_first);
            SetNumber(num_get_reply_count, options.get_reply_count);
            chk_get_reply_reload.Checked = options.get_reply_reload;
            SetNumber(num_get_dm_interval, options.get_dm_interval);
            SetNumber(num_get_dm_count_first, options.get_dm_count_first);
            SetNumber(num_get_dm_count, options.get_dm_count);
            SetNumber(num_public_search_interval, options.public_search_interval);
            SetNumber(num_public_search_get_count, options.public_search_get_count);
            SetNumber(num_get_list_timeline_interval, options.get_list_timeline_interval);
            SetNumber(num_get_list_timeline_count, options.get_list_timeline_count);
            SetNumber(num_get_followstat_interval, options.get_followstat_interval);
            txt_public_search_lang.Text = options.public_search_lang;
            SetIndex(cb_public_search_result_type, options.public_search_result_type);
            chk_recv_rt_of_me.Checked = options.recv_rt_of_me;
            chk_not_recv_retweet.Checked = options.not_recv_retweet;
            chk_get_archives.Checked = options.get_archives;
            chk_get_favorites.Checked = options.get_favorites;

            // ToArray(typeof(string)) needs every element to be a string, otherwise it throws; an
            // empty list gives an empty box.
            txt_timeline_ng_word.Lines = (string[])options.timeline_ng_word.ToArray(typeof(string));
            txt_timeline_filter_source.Lines = (string[])options.timeline_filter_source.ToArray(typeof(string));
            txt_reply_keyword.Lines = (string[])options.reply_keyword.ToArray(typeof(string));

            SetIndex(cb_list_type, options.list_type);
            chk_disp_follow_stat.Checked = options.disp_follow_stat;
            chk_disp_username.Checked = options.disp_username;
            chk_hidden_source.Checked = options.hidden_source;
            chk_use_usercolor.Checked = options.use_usercolor;
            chk_show_topmost.Checked = options.show_topmost;
            chk_minimize_hide_taskbar.Checked = options.minimize_hide_taskbar;
            chk_using_noread.Checked = options.using_noread;
            chk_my_status_disp.Checked = options.my_status_disp;
            chk_twitpic_thumb.Checked = options.twitpic_thumb;

            // Kept separate so the reset-to-default button can refill only the font and colour
            // controls.
            LoadFontAndColor();

            chk_enter_update.Checked = options.enter_update;
            chk_enter_reload.Checked = options.enter_reload;
            chk_post_focus.Checked = options.post_focus;
            chk_url_auto_shorten.Checked = options.url_auto_shorten;
            chk_check_redirect_url.Checked = options.check_redirect_url;
            chk_enable_ttp.Checked = options.enable_ttp;
            txt_footer.Text = options.footer;
            SetIndex(cb_quotemode, options.quotemode);
            SetIndex(cb_list_doubleclick, options.list_doubleclick);
            SetIndex(cb_list_cursor_right, options.list_cursor_right);
            SetIndex(cb_list_cursor_left, options.list_cursor_left);
            txt_web_search_lang.Text = options.web_search_lang;
            txt_bitly_api_user.Text = options.bitly_api_user;
            txt_bitly_api_key.Text = options.bitly_api_key;
        }

        /// <summary>
        /// Font buttons keep their Font in Tag and colour buttons keep their colour in BackColor;
        /// SaveOptions reads the values back from exactly these places.
        /// </summary>
        private void LoadFontAndColor()
        {
            SetFont(btn_font_username, options.font_username);
            SetFont(btn_font_timestamp, options.font_timestamp);
            SetFont(btn_font_comment, options.font_comment);
            btn_fontcolor_normal.BackColor = options.fontcolor_normal;
            btn_backcolor_normal1.BackColor = options.backcolor_normal1;
            btn_backcolor_normal2.BackColor = options.backcolor_normal2;
            btn_fontcolor_selected.BackColor = options.fontcolor_selected;
            btn_backcolor_selected.BackColor = options.backcolor_selected;
            btn_fontcolor_reply.BackColor = options.fontcolor_reply;
            btn_backcolor_reply.BackColor = options.backcolor_reply;
            btn_fontcolor_reply_to.BackColor = options.fontcolor_reply_to;
            btn_backcolor_reply_to.BackColor = options.backcolor_reply_to;
            btn_fontcolor_retweet.BackColor = options.fontcolor_retweet;
            btn_backcolor_retweet.BackColor = options.backcolor_retweet;
            btn_fontcolor_user.BackColor = options.fontcolor_user;
            btn_backcolor_user.BackColor = options.backcolor_user;
        }

        /// <summary>
        /// Mirror of LoadOptions, field for field. The user id, search languages and
        /// shortening-service fields are trimmed, while the password and footer are stored exactly
        /// as typed.
        /// </summary>
        private void SaveOptions()
        {
            options.login_user_id = txt_login_user_id.Text.Trim();
            options.login_password = txt_login_password.Text;
            options.auto_connect = chk_auto_connect.Checked;
            options.user_stream_enable = chk_user_stream_enable.Checked;
            options.user_stream_interval = chk_user_stream_interval.Checked;
            options.user_stream_get_favorite = chk_user_stream_get_favorite.Checked;
            options.user_stream_get_follow = chk_user_stream_get_follow.Checked;
            options.user_stream_get_listed = chk_user_stream_get_listed.Checked;

            options.get_timeline_interval = (int)num_get_timeline_interval.Value;
            options.get_timeline_count_first = (int)num_get_timeline_count_first.Value;
            options.get_timeline_count = (int)num_get_timeline_count.Value;
            options.get_timeline_reload = chk_get_timeline_reload.Checked;
            options.get_reply_interval = (int)num_get_reply_interval.Value;
            options.get_reply_count_first = (int)num_get_reply_count_first.Value;
            options.get_reply_count = (int)num_get_reply_count.Value;
            options.get_reply_reload = chk_get_reply_reload.Checked;
            options.get_dm_interval = (int)num_get_dm_interval.Value;
            options.get_dm_count_first = (int)num_get_dm_count_first.Value;
            options.get_dm_count = (int)num_get_dm_count.Value;
            options.public_search_interval = (int)num_public_search_interval.Value;
            options.public_search_get_count = (int)num_public_search_get_count.Value;
            options.get_list_timeline_interval = (int)num_get_list_timeline_interval.Value;
            options.get_list_timeline_count = (int)num_get_list_timeline_count.Value;
            options.get_followstat_interval = (int)num_get_followstat_interval.Value;
            options.public_search_lang = txt_public_search_lang.Text.Trim();
            options.public_search_result_type = cb_public_search_result_type.SelectedIndex;
            options.recv_rt_of_me = chk_recv_rt_of_me.Checked;
            options.not_recv_retweet = chk_not_recv_retweet.Checked;
            options.get_archives = chk_get_archives.Checked;
            options.get_favorites = chk_get_favorites.Checked;

            // Each list is cleared and refilled from the box, so removing a line removes that
            // entry.
            SetLines(options.timeline_ng_word, txt_timeline_ng_word);
            SetLines(options.timeline_filter_source, txt_timeline_filter_source);
            SetLines(options.reply_keyword, txt_reply_keyword);

            options.list_type = cb_list_type.SelectedIndex;
            options.disp_follow_stat = chk_disp_follow_stat.Checked;
            options.disp_username = chk_disp_username.Checked;
            options.hidden_source = chk_hidden_source.Checked;
            options.use_usercolor = chk_use_usercolor.Checked;
            options.show_topmost = chk_show_topmost.Checked;
            options.minimize_hide_taskbar = chk_minimize_hide_taskbar.Checked;
            options.using_noread = chk_using_noread.Checked;
            options.my_status_disp = chk_my_status_disp.Checked;
            options.twitpic_thumb = chk_twitpic_thumb.Checked;

            // Tag holds the Font last given to SetFont, either from options or from the font
            // dialog.
            options.font_username = (Font)btn_font_username.Tag;
            options.font_timestamp = (Font)btn_font_timestamp.Tag;
            options.font_comment = (Font)btn_font_comment.Tag;
            options.fontcolor_normal = btn_fontcolor_normal.BackColor;
            options.backcolor_normal1 = btn_backcolor_normal1.BackColor;
            options.backcolor_normal2 = btn_backcolor_normal2.BackColor;
            options.fontcolor_selected = btn_fontcolor_selected.BackColor;
            options.backcolor_selected = btn_backcolor_selected.BackColor;
            options.fontcolor_reply = btn_fontcolor_reply.BackColor;
            options.backcolor_reply = btn_backcolor_reply.BackColor;
            options.fontcolor_reply_to = btn_fontcolor_reply_to.BackColor;
            options.backcolor_reply_to = btn_backcolor_reply_to.BackColor;
            options.fontcolor_retweet = btn_fontcolor_retweet.BackColor;
            options.backcolor_retweet = btn_backcolor_retweet.BackColor;
            options.fontcolor_user = btn_fontcolor_user.BackColor;
            options.backcolor_user = btn_backcolor_user.BackColor;

            options.enter_update = chk_enter_update.Checked;
            options.enter_reload = chk_enter_reload.Checked;
            options.post_focus = chk_post_focus.Checked;
            options.url_auto_shorten = chk_url_auto_shorten.Checked;
            options.check_redirect_url = chk_check_redirect_url.Checked;
            options.enable_ttp = chk_enable_ttp.Checked;
            options.footer = txt_footer.Text;
            options.quotemode = cb_quotemode.SelectedIndex;
            options.list_doubleclick = cb_list_doubleclick.SelectedIndex;
            options.list_cursor_right = cb_list_cursor_right.SelectedIndex;
            options.list_cursor_left = cb_list_cursor_left.SelectedIndex;
            options.web_search_lang = txt_web_search_lang.Text.Trim();
            options.bitly_api_user = txt_bitly_api_user.Text.Trim();
            options.bitly_api_key = txt_bitly_api_key.Text.Trim();

            // Called last so the entry now shown in the notify editor is saved too; the other
            // entries were already written when the selection left them.
            StoreNotify();
        }

        /// <summary>
        /// Clamps into the control's range before assigning, since an out-of-range Value throws;
        /// for example 500 into a count box with maximum 200 shows 200, and -5 shows 0.
        /// </summary>
        private static void SetNumber(NumericUpDown _num, int _value)
        {
            _num.Value = Math.Max(_num.Minimum, Math.Min(_num.Maximum, _value));
        }

        /// <summary>
        /// Any index outside the items falls back to 0; for example a quotemode of 5 against two
        /// items selects "RT".
        /// </summary>
        private static void SetIndex(ComboBox _cb, int _index)
        {
            _cb.SelectedIndex = (_index >= 0 && _index < _cb.Items.Count) ? _index : 0;
        }

        /// <summary>
        /// The Font travels in Tag and the caption shows its name and point size, for example a
        /// 9-point font ends in "9pt".
        /// </summary>
        private static void SetFont(Button _btn, Font _font)
        {
            _btn.Tag = _font;
            _btn.Text = _font.Name + " " + _font.SizeInPoints + "pt";
        }

        // 1行に1つ。空行は除く
        private static void SetLines(ArrayList _list, TextBox _txt)
        {
            // Lines are trimmed and blank or whitespace-only lines dropped, so "  a ", "" and " "
            // give just "a".
            _list.Clear();
            foreach (string s in _txt.Lines)
            {
                if (s.Trim() != "")
                {
                    _list.Add(s.Trim());
                }
            }
        }

        // 編集欄の内容を選択中の通知設定に戻す
        private void StoreNotify()
        {
            // Nothing to write back before the first row has been loaded.
            if (notify_index < 0) return;
            NotifySoundOption n = (NotifySoundOption)notify_list[notify_index];
            n.notify_sound = txt_notify_sound.Text.Trim();
            n.baloon = chk_notify_baloon.Checked;
            n.notify_icon_count = chk_notify_icon_count.Checked;
            n.log = chk_notify_log.Checked;
            n.list_log_count = (int)num_notify_list_log_count.Value;
            // Inverse of the +1 used when loading: selecting "none" stores -1.
            n.image_index = cb_notify_image_index.SelectedIndex - 1;
        }

        /// <summary>
        /// Returns when no row is selected or the chosen row is already the one loaded, so the
        /// editor is not refilled needlessly.
        /// </summary>
        private void lb_notify_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lb_notify.SelectedIndex < 0 || lb_notify.SelectedIndex == notify_index) return;
            // The editor must be stored before notify_index changes; after the change the old
            // values would be written into the newly chosen entry.
            StoreNotify();
            notify_index = lb_notify.SelectedIndex;
            NotifySoundOption n = (NotifySoundOption)notify_list[notify_index];
            txt_notify_sound.Text = n.notify_sound;
            chk_notify_baloon.Checked = n.baloon;
            chk_notify_icon_count.Checked = n.notify_icon_count;
            chk_notify_log.Checked = n.log;
            SetNumber(num_notify_list_log_count, n.list_log_count);
            // An image_index of -1 selects "none", 3 selects "4"; values past the last item fall
            // back to "none" through SetIndex.
            SetIndex(cb_notify_image_index, n.image_index + 1);
            // タブのアイコンは抽出タブだけ
            cb_notify_image_index.Enabled = (notify_index >= 7);
        }

        /// <summary>
        /// Only fills the text box; the path reaches the entry through StoreNotify when the
        /// selection moves or OK is pressed.
        /// </summary>
        private void btn_notify_sound_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "サウンド (*.wav)|*.wav|すべてのファイル (*.*)|*.*";
            if (DialogResult.OK == dlg.ShowDialog(this))
            {
                txt_notify_sound.Text = dlg.FileName;
            }
        }

        /// <summary>
        /// Shared by the three font buttons; sender tells which one, and the dialog starts from the
        /// Font in its Tag.
        /// </summary>
        private void btn_font_Click(object sender, EventArgs e)
        {
            FontDialog dlg = new FontDialog();
            dlg.Font = (Font)((Button)sender).Tag;
            if (DialogResult.OK == dlg.ShowDialog(this))
            {
                SetFont((Button)sender, dlg.Font);
            }
        }

        /// <summary>
        /// Shared by every colour button made by NewColor; the chosen colour is kept as the
        /// button's BackColor until SaveOptions reads it.
        /// </summary>
        private void btn_color_Click(object sender, EventArgs e)
        {
            ColorDialog dlg = new ColorDialog();
            dlg.Color = ((Button)sender).BackColor;
            if (DialogResult.OK == dlg.ShowDialog(this))
            {
                ((Button)sender).BackColor = dlg.Color;
            }
        }

        /// <summary>
        /// Resets the font and colour fields in the dialog's own options, then refreshes the
        /// buttons, which discards any font or colour picked but not yet saved.
        /// </summary>
        private void btn_default_font_Click(object sender, EventArgs e)
        {
            options.DefaultFontAndColor();
            LoadFontAndColor();
        }

        /// <summary>
        /// SaveOptions runs before the result is set, so the caller always finds the edited values
        /// in options when it sees OK.
        /// </summary>
        private void btn_ok_Click(object sender, EventArgs e)
        {
            SaveOptions();
            DialogResult = DialogResult.OK;
            Close();
        }

        #region 画面の部品を置く

        /// <summary>
        /// Pages appear in the order they are added, so the tab order follows the order of calls in
        /// InitializeComponent.
        /// </summary>
        private static TabPage NewPage(TabControl _tab, string _text)
        {
            TabPage p = new TabPage(_text);
            p.UseVisualStyleBackColor = true;
            _tab.TabPages.Add(p);
            return p;
        }

        /// <summary>
        /// The label is placed 3 pixels lower so that, given the same y as the box beside it, its
        /// text lines up with the box's text.
        /// </summary>
        private static Label NewLabel(Control _parent, string _text, int _x, int _y)
        {
            Label l = new Label();
            l.AutoSize = true;
            l.Location = new Point(_x, _y + 3);
            l.Text = _text;
            _parent.Controls.Add(l);
            return l;
        }

        /// <summary>
        /// Minimum stays at the control's default of 0 and Maximum comes from _max;
        /// InitializeComponent caps intervals at 86400 and counts at 200, and SetNumber clamps
        /// loaded values into this range.
        /// </summary>
        private static NumericUpDown NewNumber(Control _parent, int _x, int _y, int _max)
        {
            NumericUpDown n = new NumericUpDown();
            n.Location = new Point(_x, _y);
            n.Size = new Size(60, 19);
            n.Maximum = _max;
            n.TextAlign = HorizontalAlignment.Right;
            _parent.Controls.Add(n);
            return n;
        }

        private static CheckBox NewCheck(Control _parent, string _text, int _x, int _y)
        {
            CheckBox c = new CheckBox();
            c.AutoSize = true;
            c.Location = new Point(_x, _y);
            c.Text = _text;
            c.UseVisualStyleBackColor = true;
            _parent.Controls.Add(c);
            return c;
        }

        /// <summary>
        /// Width is set by the caller; height 19 matches a single-line box.
        /// </summary>
        private static TextBox NewText(Control _parent, int _x, int _y, int _w)
        {
            TextBox t = new TextBox();
            t.Location = new Point(_x, _y);
            t.Size = new Size(_w, 19);
            _parent.Controls.Add(t);
            return t;
        }

        /// <summary>
        /// The size is set again after Multiline because NewText gave single-line height, and a
        /// single-line box would not take the taller size.
        /// </summary>
        private static TextBox NewLines(Control _parent, int _x, int _y, int _w, int _h)
        {
            TextBox t = NewText(_parent, _x, _y, _w);
            t.Multiline = true;
            t.ScrollBars = ScrollBars.Vertical;
            t.Size = new Size(_w, _h);
            return t;
        }

        /// <summary>
        /// DropDownList lets the user pick only listed items, so the selected index is the value
        /// stored in options.
        /// </summary>
        private static ComboBox NewCombo(Control _parent, int _x, int _y, int _w, string[] _items)
        {
            ComboBox c = new ComboBox();
            c.DropDownStyle = ComboBoxStyle.DropDownList;
            c.Location = new Point(_x, _y);
            c.Size = new Size(_w, 20);
            c.Items.AddRange(_items);
            _parent.Controls.Add(c);
            return c;
        }

        /// <summary>
        /// UseVisualStyleBackColor is false so a button's BackColor is drawn, which the colour
        /// buttons depend on to show their colour.
        /// </summary>
        private static Button NewButton(Control _parent, string _text, int _x, int _y, int _w, EventHandler _click)
        {
            Button b = new Button();
            b.Location = new Point(_x, _y);
            b.Size = new Size(_w, 23);
            b.Text = _text;
            b.UseVisualStyleBackColor = false;
            b.Click += _click;
            _parent.Controls.Add(b);
            return b;
        }

        /// <summary>
        /// Flat style fills the whole button with BackColor; every colour button uses
        /// btn_color_Click.
        /// </summary>
        private Button NewColor(Control _parent, int _x, int _y)
        {
            Button b = NewButton(_parent, "", _x, _y, 60, new System.EventHandler(this.btn_color_Click));
            b.FlatStyle = FlatStyle.Flat;
            return b;
        }

        /// <summary>
        /// Control fields are created here through the helpers, so this must run before LoadOptions
        /// touches them. Pages are added as connection, fetching, filters, display, fonts and
        /// colours, operation, then notification.
        /// </summary>
        private void InitializeComponent()
        {
            this.tab_option = new System.Windows.Forms.TabControl();
            this.btn_ok = new System.Windows.Forms.Button();
            this.btn_cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // tab_option
            // 
            this.tab_option.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tab_option.Location = new System.Drawing.Point(6, 6);
            this.tab_option.Name = "tab_option";
            this.tab_option.Size = new System.Drawing.Size(472, 392);
            this.tab_option.TabIndex = 0;

            // 接続
            TabPage page = NewPage(this.tab_option, "接続");
            NewLabel(page, "ユーザー名", 12, 16);
            this.txt_login_user_id = NewText(page, 130, 16, 200);
            NewLabel(page, "パスワード", 12, 44);
            this.txt_login_password = NewText(page, 130, 44, 200);
            this.txt_login_password.PasswordChar = '*';
            this.chk_auto_connect = NewCheck(page, "ユーザー名とパスワードを保存して自動でログインする", 14, 74);
            this.chk_user_stream_enable = NewCheck(page, "UserStream を使う", 14, 120);
            this.chk_user_stream_interval = NewCheck(page, "新着をタイムラインの取得間隔ごとにまとめて表示する", 30, 146);
            this.chk_user_stream_get_favorite = NewCheck(page, "お気に入りのイベントを受け取る", 30, 172);
            this.chk_user_stream_get_follow = NewCheck(page, "フォローのイベントを受け取る", 30, 198);
            this.chk_user_stream_get_listed = NewCheck(page, "リスト追加のイベントを受け取る", 30, 224);

            // 取得
            page = NewPage(this.tab_option, "取得");
            NewLabel(page, "取得間隔(秒)", 140, 8);
            NewLabel(page, "初回の件数", 210, 8);
            NewLabel(page, "件数", 280, 8);
            NewLabel(page, "タイムライン", 12, 30);
            this.num_get_timeline_interval = NewNumber(page, 140, 30, 86400);
            this.num_get_timeline_count_first = NewNumber(page, 210, 30, 200);
            this.num_get_timeline_count = NewNumber(page, 280, 30, 200);
            this.chk_get_timeline_reload = NewCheck(page, "投稿後に更新", 350, 30);
            NewLabel(page, "返信", 12, 56);
            this.num_get_reply_interval = NewNumber(page, 140, 56, 86400);
            this.num_get_reply_count_first = NewNumber(page, 210, 56, 200);
            this.num_get_reply_count = NewNumber(page, 280, 56, 200);
            this.chk_get_reply_reload = NewCheck(page, "投稿後に更新", 350, 56);
            NewLabel(page, "ダイレクトメッセージ", 12, 82);
            this.num_get_dm_interval = NewNumber(page, 140, 82, 86400);
            this.num_get_dm_count_first = NewNumber(page, 210, 82, 200);
            this.num_get_dm_count = NewNumber(page, 280, 82, 200);
            NewLabel(page, "キーワード検索", 12, 108);
            this.num_public_search_interval = NewNumber(page, 140, 108, 86400);
            this.num_public_search_get_count = NewNumber(page, 280, 108, 200);
            NewLabel(page, "リスト", 12, 134);
            this.num_get_list_timeline_interval = NewNumber(page, 140, 134, 86400);
            this.num_get_list_timeline_count = NewNumber(page, 280, 134, 200);
            NewLabel(page, "フォロー状態", 12, 160);
            this.num_get_followstat_interval = NewNumber(page, 140, 160, 86400);
            NewLabel(page, "検索する言語", 12, 192);
            this.txt_public_search_lang = NewText(page, 140, 192, 60);
            NewLabel(page, "検索結果", 220, 192);
            this.cb_public_search_result_type = NewCombo(page, 280, 192, 120, new string[] { "混在", "新しい順", "人気順" });
            this.chk_recv_rt_of_me = NewCheck(page, "自分の発言のリツイートを返信に含める", 14, 226);
            this.chk_not_recv_retweet = NewCheck(page, "リツイートを受け取らない", 14, 252);
            this.chk_get_archives = NewCheck(page, "発言履歴を取得する", 14, 278);
            this.chk_get_favorites = NewCheck(page, "お気に入りを取得する", 14, 304);

            // フィルタ
            page = NewPage(this.tab_option, "フィルタ");
            NewLabel(page, "表示しない発言のキーワード (1行に1つ)", 12, 8);
            this.txt_timeline_ng_word = NewLines(page, 14, 28, 430, 90);
            NewLabel(page, "表示しないクライアント (1行に1つ)", 12, 124);
            this.txt_timeline_filter_source = NewLines(page, 14, 144, 430, 90);
            NewLabel(page, "返信として扱うキーワード (1行に1つ)", 12, 240);
            this.txt_reply_keyword = NewLines(page, 14, 260, 430, 90);

            // 表示
            page = NewPage(this.tab_option, "表示");
            NewLabel(page, "一覧の表示", 12, 12);
            this.cb_list_type = NewCombo(page, 120, 12, 150, new string[] { "1行", "2行", "2行(広め)" });
            this.chk_disp_username = NewCheck(page, "名前も表示する", 14, 44);
            this.chk_disp_follow_stat = NewCheck(page, "フォロー状態を表示する", 14, 70);
            this.chk_hidden_source = NewCheck(page, "クライアント名を表示しない", 14, 96);
            this.chk_use_usercolor = NewCheck(page, "選択したユーザーの発言に色を付ける", 14, 122);
            this.chk_using_noread = NewCheck(page, "未読を管理する", 14, 148);
            this.chk_my_status_disp = NewCheck(page, "下の欄に自分の最新の発言を表示する", 14, 174);
            this.chk_twitpic_thumb = NewCheck(page, "画像付きの発言に印を付ける", 14, 200);
            this.chk_show_topmost = NewCheck(page, "常に手前に表示する", 14, 226);
            this.chk_minimize_hide_taskbar = NewCheck(page, "最小化したらタスクバーに表示しない", 14, 252);

            // フォントと色
            page = NewPage(this.tab_option, "フォントと色");
            NewLabel(page, "ユーザー名", 12, 12);
            this.btn_font_username = NewButton(page, "", 120, 12, 220, new System.EventHandler(this.btn_font_Click));
            NewLabel(page, "日時", 12, 40);
            this.btn_font_timestamp = NewButton(page, "", 120, 40, 220, new System.EventHandler(this.btn_font_Click));
            NewLabel(page, "本文", 12, 68);
            this.btn_font_comment = NewButton(page, "", 120, 68, 220, new System.EventHandler(this.btn_font_Click));
            NewLabel(page, "文字色", 120, 104);
            NewLabel(page, "背景色", 190, 104);
            NewLabel(page, "背景色2", 260, 104);
            NewLabel(page, "通常", 12, 124);
            this.btn_fontcolor_normal = NewColor(page, 120, 124);
            this.btn_backcolor_normal1 = NewColor(page, 190, 124);
            this.btn_backcolor_normal2 = NewColor(page, 260, 124);
            NewLabel(page, "選択中", 12, 152);
            this.btn_fontcolor_selected = NewColor(page, 120, 152);
            this.btn_backcolor_selected = NewColor(page, 190, 152);
            NewLabel(page, "自分への返信", 12, 180);
            this.btn_fontcolor_reply = NewColor(page, 120, 180);
            this.btn_backcolor_reply = NewColor(page, 190, 180);
            NewLabel(page, "返信先の発言", 12, 208);
            this.btn_fontcolor_reply_to = NewColor(page, 120, 208);
            this.btn_backcolor_reply_to = NewColor(page, 190, 208);
            NewLabel(page, "リツイート", 12, 236);
            this.btn_fontcolor_retweet = NewColor(page, 120, 236);
            this.btn_backcolor_retweet = NewColor(page, 190, 236);
            NewLabel(page, "選択したユーザー", 12, 264);
            this.btn_fontcolor_user = NewColor(page, 120, 264);
            this.btn_backcolor_user = NewColor(page, 190, 264);
            NewButton(page, "標準に戻す", 14, 304, 100, new System.EventHandler(this.btn_default_font_Click));

            // 操作
            page = NewPage(this.tab_option, "操作");
            this.chk_enter_update = NewCheck(page, "Enter キーで投稿する", 14, 12);
            this.chk_enter_reload = NewCheck(page, "入力欄が空のとき Enter キーで更新する", 14, 38);
            this.chk_post_focus = NewCheck(page, "投稿後に入力欄を選択する", 14, 64);
            this.chk_url_auto_shorten = NewCheck(page, "URL を自動で短縮する", 14, 90);
            this.chk_check_redirect_url = NewCheck(page, "短縮 URL は展開して確認してから開く", 14, 116);
            this.chk_enable_ttp = NewCheck(page, "ttp:// で始まる URL も開く", 14, 142);
            NewLabel(page, "フッター", 12, 170);
            this.txt_footer = NewText(page, 150, 170, 290);
            NewLabel(page, "引用の形式", 12, 196);
            this.cb_quotemode = NewCombo(page, 150, 196, 120, new string[] { "RT", "QT (返信として)" });
            NewLabel(page, "ダブルクリック・Enter", 12, 222);
            this.cb_list_doubleclick = NewCombo(page, 150, 222, 150, shortcut_actions);
            NewLabel(page, "→ キー", 12, 248);
            this.cb_list_cursor_right = NewCombo(page, 150, 248, 150, shortcut_actions);
            NewLabel(page, "← キー", 12, 274);
            this.cb_list_cursor_left = NewCombo(page, 150, 274, 150, shortcut_actions);
            NewLabel(page, "Web 検索の言語", 12, 300);
            this.txt_web_search_lang = NewText(page, 150, 300, 60);
            NewLabel(page, "bit.ly ユーザー名", 12, 326);
            this.txt_bitly_api_user = NewText(page, 150, 326, 120);
            NewLabel(page, "API キー", 284, 326);
            this.txt_bitly_api_key = NewText(page, 340, 326, 110);

            // 通知
            page = NewPage(this.tab_option, "通知");
            this.lb_notify = new System.Windows.Forms.ListBox();
            this.lb_notify.IntegralHeight = false;
            this.lb_notify.Location = new System.Drawing.Point(12, 12);
            this.lb_notify.Name = "lb_notify";
            this.lb_notify.Size = new System.Drawing.Size(150, 330);
            this.lb_notify.SelectedIndexChanged += new System.EventHandler(this.lb_notify_SelectedIndexChanged);
            page.Controls.Add(this.lb_notify);
            NewLabel(page, "通知音", 176, 12);
            this.txt_notify_sound = NewText(page, 178, 32, 200);
            this.btn_notify_sound = NewButton(page, "参照...", 384, 31, 60, new System.EventHandler(this.btn_notify_sound_Click));
            this.chk_notify_baloon = NewCheck(page, "バルーンで知らせる", 178, 64);
            this.chk_notify_icon_count = NewCheck(page, "未読数をトレイのアイコンに出す", 178, 90);
            this.chk_notify_log = NewCheck(page, "終了時にログを保存する", 178, 116);
            NewLabel(page, "保持する件数", 176, 146);
            this.num_notify_list_log_count = NewNumber(page, 270, 146, 100000);
            NewLabel(page, "タブのアイコン", 176, 174);
            this.cb_notify_image_index = NewCombo(page, 270, 174, 80, new string[] {
                "なし", "1", "2", "3", "4", "5", "6", "7", "8", "9", "10", "11", "12", "13", "14", "15", "16", "17", "18" });
            // 
            // btn_ok
            // 
            this.btn_ok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_ok.Location = new System.Drawing.Point(322, 406);
            this.btn_ok.Name = "btn_ok";
            this.btn_ok.Size = new System.Drawing.Size(75, 24);
            this.btn_ok.TabIndex = 1;
            this.btn_ok.Text = "OK";
            this.btn_ok.UseVisualStyleBackColor = true;
            this.btn_ok.Click += new System.EventHandler(this.btn_ok_Click);
            // 
            // btn_cancel
            // 
            this.btn_cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_cancel.Location = new System.Drawing.Point(403, 406);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new System.Drawing.Size(75, 24);
            this.btn_cancel.TabIndex = 2;
            this.btn_cancel.Text = "キャンセル";
            this.btn_cancel.UseVisualStyleBackColor = true;
            // 
            // OptionDialog
            // 
            this.AcceptButton = this.btn_ok;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btn_cancel;
            this.ClientSize = new System.Drawing.Size(484, 440);
            this.Controls.Add(this.tab_option);
            this.Controls.Add(this.btn_ok);
            this.Controls.Add(this.btn_cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OptionDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "設定";
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Hands disposal on to the base form, which disposes the controls added to it.
        /// </summary>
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

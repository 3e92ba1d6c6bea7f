/*
 * Opens the keyword, user info, URL and option dialogs the way the application does, with
 * ShowDialog on the shared UI thread. From the Shown handler each test fills in controls and
 * presses a button, then checks what the dialog hands back and that the caller's own objects stay
 * untouched. Ctl finds child controls by name, and Field reads private fields by reflection for
 * controls of OptionDialog.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Twitter;
using TwitterTimeLine;
using Xunit;

namespace twitterapitest.Tests
{
    public class DialogTests
    {
        /// <summary>
        /// Searches all nested children and takes the first match; a missing name throws an index
        /// error and fails the test.
        /// </summary>
        static T Ctl<T>(Form f, string name) where T : Control
        {
            return (T)f.Controls.Find(name, true)[0];
        }

        static T Field<T>(Form f, string name)
        {
            // Only private instance fields are searched; a wrong name makes GetField return null
            // and the call throws.
            return (T)f.GetType().GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(f);
        }

        // 呼び出し側と同じく ShowDialog で開き、表示されたら入力してボタンを押す
        static DialogResult Run(Form f, Action fill, string button)
        {
            // Shown fires once the modal loop is running, so the filling happens inside the
            // dialog's own loop. The button's click handler ends ShowDialog. With no button, Close
            // ends it, and a modal form closed that way returns Cancel.
            f.Shown += delegate
            {
                fill();
                if (button != null) Ctl<Button>(f, button).PerformClick();
                else f.Close();
            };
            // ShowDialog blocks until the dialog closes, and its result is carried back to the
            // test thread.
            return UiThread.Invoke(() => f.ShowDialog());
        }

        [Fact]
        public void SetKeywordReturnsCheckedAndTypedKeywords()
        {
            SetKeyword dlg = new SetKeyword(new ArrayList { "a", "b", "c" });
            DialogResult r = Run(dlg, delegate
            {
                CheckedListBox clb = Ctl<CheckedListBox>(dlg, "clb_keyword");
                clb.SetItemChecked(1, true);
                // Checked b plus typed d b e gives b, d, e: the double space adds no empty entry
                // and the repeated b appears once.
                Ctl<TextBox>(dlg, "txt_keyword").Text = "d b  e";
            }, "btn_ok");

            Assert.Equal(DialogResult.OK, r);
            Assert.Equal(new object[] { "b", "d", "e" }, dlg.ret_keyword.ToArray());
        }

        [Fact]
        public void EditKeywordReturnsTheNewSetAndLeavesTheCallersList()
        {
            ArrayList current = new ArrayList { "a", "x" };
            EditKeyword dlg = new EditKeyword(current, new ArrayList { "a", "b" });
            DialogResult r = Run(dlg, delegate
            {
                CheckedListBox clb = Ctl<CheckedListBox>(dlg, "clb_keyword");
                // The list shows the union of the current and candidate keywords, sorted (a, b,
                // x), with only the current ones checked.
                Assert.Equal(new object[] { "a", "b", "x" }, new ArrayList(clb.Items).ToArray());
                Assert.Equal(new object[] { "a", "x" }, new ArrayList(clb.CheckedItems).ToArray());
                clb.SetItemChecked(0, false);
                clb.SetItemChecked(1, true);
                Ctl<TextBox>(dlg, "txt_keyword").Text = "y";
            }, "btn_ok");

            Assert.Equal(DialogResult.OK, r);
            // Unchecking a, checking b and typing y gives b, x, y, while the caller's list below
            // still holds a, x.
            Assert.Equal(new object[] { "b", "x", "y" }, dlg.ret_keyword.ToArray());
            Assert.Equal(new object[] { "a", "x" }, current.ToArray());
        }

        [Fact]
        public void UserInfoFormShowsTheUserAndHandsBackKeywordsHoweverClosed()
        {
            TwitterUser u = new TwitterUser();
            u.id = "11"; u.screen_name = "alice"; u.name = "Alice A"; u.followers_count = "123"; u.location = "Tokyo";
            ArrayList keyword = new ArrayList { "k1" };
            UserInfoForm dlg = new UserInfoForm(u, "last text", keyword, new Bitmap(48, 48), false, new ArrayList { "k1", "k2" });
            // The constructor copies the keyword list, so edits in the form cannot reach the
            // caller's list.
            Assert.NotSame(keyword, dlg.user_keyword);
            Assert.Equal(new object[] { "k1" }, dlg.user_keyword.ToArray());

            Run(dlg, delegate
            {
                Assert.Equal("alice", Ctl<Label>(dlg, "lb_screen_name").Text);
                Assert.Equal("last text", Ctl<TextBox>(dlg, "txt_text").Text);
                ListView lv = Ctl<ListView>(dlg, "lv_info");
                Assert.Contains(lv.Items.Cast<ListViewItem>(), i => i.SubItems[0].Text == "フォロワー" && i.SubItems[1].Text == "123");
                Ctl<ComboBox>(dlg, "cb_keyword").SelectedIndex = 1;
                // Choosing the second keyword entry fills the text box with its words joined by
                // spaces.
                Assert.Equal("k1 k2", Ctl<TextBox>(dlg, "txt_keyword").Text);
                Ctl<TextBox>(dlg, "txt_keyword").Text = "k2 new";
            }, null);

            // The form is closed without a button, yet the edited text still becomes the returned
            // keywords.
            Assert.Equal(new object[] { "k2", "new" }, dlg.user_keyword.ToArray());
            Assert.Equal(new object[] { "k1" }, keyword.ToArray());

            // The short constructor takes no keyword list and starts with an empty one.
            UserInfoForm plain = new UserInfoForm("bob", "Bob", "hello", null);
            Assert.Empty(plain.user_keyword);
        }

        [Fact]
        public void OpenUrlFormOpensCheckedAddressesAndAbortsOnFailure()
        {
            // The entries are program paths: /bin/true starts, the other cannot, so a test needs a
            // Unix system.
            OpenUrlForm dlg = new OpenUrlForm(new ArrayList { "/bin/true", "/nonexistent/no_such_program" });
            // With the failing path unchecked every open succeeds and the result is OK. The second
            // run keeps it checked, and the failure ends the dialog with Abort.
            DialogResult r = Run(dlg, delegate { Ctl<CheckedListBox>(dlg, "clb_url").SetItemChecked(1, false); }, "btn_open");
            Assert.Equal(DialogResult.OK, r);

            dlg = new OpenUrlForm(new ArrayList { "/bin/true", "/nonexistent/no_such_program" });
            r = Run(dlg, delegate { }, "btn_open");
            Assert.Equal(DialogResult.Abort, r);
        }

        [Fact]
        public void OptionDialogEditsACopyAndHandsItBackOnOk()
        {
            OptionSet options = new OptionSet();
            options.login_user_id = "alice";
            options.get_timeline_interval = 90;
            options.timeline_ng_word.Add("spam");
            options.notify_reply.list_log_count = 300;
            // The caller's single custom entry is replaced: after applying, notify_custom has two
            // entries, one per filter.
            options.notify_custom.Add(new NotifySoundOption());
            TimeLineFilter f1 = new TimeLineFilter();
            f1.name = "tab1";
            f1.notify.list_log_count = 111;
            TimeLineFilter f2 = new TimeLineFilter();
            f2.name = "tab2";
            f2.notify.image_index = 2;
            ArrayList filters = new ArrayList { f1, f2 };

            OptionDialog dlg = new OptionDialog(options, filters);
            DialogResult r = Run(dlg, delegate
            {
                Assert.Equal("alice", Field<TextBox>(dlg, "txt_login_user_id").Text);
                Assert.Equal(90m, Field<NumericUpDown>(dlg, "num_get_timeline_interval").Value);
                Assert.Equal("spam", Field<TextBox>(dlg, "txt_timeline_ng_word").Text);
                ListBox lb = Field<ListBox>(dlg, "lb_notify");
                // Seven fixed notification categories come first, then one entry per filter in
                // filter order.
                Assert.Equal(new object[] { "タイムライン", "返信", "発言履歴", "お気に入り", "ダイレクトメッセージ", "キーワード検索", "イベント", "tab1", "tab2" },
                    new ArrayList(lb.Items).ToArray());

                // The surrounding spaces are trimmed away, giving bob.
                Field<TextBox>(dlg, "txt_login_user_id").Text = " bob ";
                Field<TextBox>(dlg, "txt_login_password").Text = "secret";
                Field<CheckBox>(dlg, "chk_auto_connect").Checked = true;
                Field<CheckBox>(dlg, "chk_user_stream_enable").Checked = true;
                Field<NumericUpDown>(dlg, "num_get_timeline_interval").Value = 120;
                // One NG word per line, with the blank line dropped, gives foo bar and baz.
                Field<TextBox>(dlg, "txt_timeline_ng_word").Text = "foo bar\r\n\r\nbaz";
                Field<ComboBox>(dlg, "cb_list_type").SelectedIndex = 2;
                Field<ComboBox>(dlg, "cb_list_doubleclick").SelectedIndex = 4;
                Field<Button>(dlg, "btn_fontcolor_reply").BackColor = Color.Green;

                lb.SelectedIndex = 1;
                // Index 1 is the reply category, showing notify_reply's 300; the image choice is
                // disabled for fixed categories.
                Assert.Equal(300m, Field<NumericUpDown>(dlg, "num_notify_list_log_count").Value);
                Assert.False(Field<ComboBox>(dlg, "cb_notify_image_index").Enabled);
                Field<NumericUpDown>(dlg, "num_notify_list_log_count").Value = 400;
                Field<CheckBox>(dlg, "chk_notify_baloon").Checked = false;
                lb.SelectedIndex = 8;
                // Index 8 is tab2: its image_index 2 shows as selection 3, and selection 5 comes
                // back below as image_index 4.
                Assert.Equal(3, Field<ComboBox>(dlg, "cb_notify_image_index").SelectedIndex);
                Field<ComboBox>(dlg, "cb_notify_image_index").SelectedIndex = 5;
                Field<TextBox>(dlg, "txt_notify_sound").Text = "a.wav";
            }, "btn_ok");

            Assert.Equal(DialogResult.OK, r);
            // 呼び出し側の設定とタブの通知設定はそのまま
            Assert.Equal("alice", options.login_user_id);
            Assert.Equal(90, options.get_timeline_interval);
            Assert.Equal(2, f2.notify.image_index);
            Assert.Equal("", f2.notify.notify_sound);

            // Form1.ShowOptionDialog と同じく反映する
            bool stream_changed = options.user_stream_enable != dlg.options.user_stream_enable;
            options.Copy(dlg.options);
            for (int i = 0; i < filters.Count; i++)
            {
                ((TimeLineFilter)filters[i]).notify.Copy((NotifySoundOption)dlg.options.notify_custom[i]);
            }

            Assert.True(stream_changed);
            Assert.Equal("bob", options.login_user_id);
            Assert.Equal("secret", options.login_password);
            Assert.True(options.auto_connect);
            Assert.Equal(120, options.get_timeline_interval);
            Assert.Equal(new object[] { "foo bar", "baz" }, options.timeline_ng_word.ToArray());
            Assert.Equal(2, options.list_type);
            Assert.Equal(4, options.list_doubleclick);
            // Compared as ARGB, because Color equality also compares the colour's name, which can
            // differ for the same value.
            Assert.Equal(Color.Green.ToArgb(), options.fontcolor_reply.ToArgb());
            Assert.Equal(400, options.notify_reply.list_log_count);
            Assert.False(options.notify_reply.baloon);
            Assert.Equal(2, options.notify_custom.Count);
            Assert.Equal(111, f1.notify.list_log_count);
            Assert.Equal(4, f2.notify.image_index);
            Assert.Equal("a.wav", f2.notify.notify_sound);
        }
    }
}

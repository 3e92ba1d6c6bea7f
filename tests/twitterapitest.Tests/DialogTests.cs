using System;
using System.Collections;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Twitter;
using Xunit;

namespace twitterapitest.Tests
{
    public class DialogTests
    {
        static T Ctl<T>(Form f, string name) where T : Control
        {
            return (T)f.Controls.Find(name, true)[0];
        }

        // 呼び出し側と同じく ShowDialog で開き、表示されたら入力してボタンを押す
        static DialogResult Run(Form f, Action fill, string button)
        {
            f.Shown += delegate
            {
                fill();
                if (button != null) Ctl<Button>(f, button).PerformClick();
                else f.Close();
            };
            return f.ShowDialog();
        }

        [Fact]
        public void SetKeywordReturnsCheckedAndTypedKeywords()
        {
            SetKeyword dlg = new SetKeyword(new ArrayList { "a", "b", "c" });
            DialogResult r = Run(dlg, delegate
            {
                CheckedListBox clb = Ctl<CheckedListBox>(dlg, "clb_keyword");
                clb.SetItemChecked(1, true);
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
                Assert.Equal(new object[] { "a", "b", "x" }, new ArrayList(clb.Items).ToArray());
                Assert.Equal(new object[] { "a", "x" }, new ArrayList(clb.CheckedItems).ToArray());
                clb.SetItemChecked(0, false);
                clb.SetItemChecked(1, true);
                Ctl<TextBox>(dlg, "txt_keyword").Text = "y";
            }, "btn_ok");

            Assert.Equal(DialogResult.OK, r);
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
            Assert.NotSame(keyword, dlg.user_keyword);
            Assert.Equal(new object[] { "k1" }, dlg.user_keyword.ToArray());

            Run(dlg, delegate
            {
                Assert.Equal("alice", Ctl<Label>(dlg, "lb_screen_name").Text);
                Assert.Equal("last text", Ctl<TextBox>(dlg, "txt_text").Text);
                ListView lv = Ctl<ListView>(dlg, "lv_info");
                Assert.Contains(lv.Items.Cast<ListViewItem>(), i => i.SubItems[0].Text == "フォロワー" && i.SubItems[1].Text == "123");
                Ctl<ComboBox>(dlg, "cb_keyword").SelectedIndex = 1;
                Assert.Equal("k1 k2", Ctl<TextBox>(dlg, "txt_keyword").Text);
                Ctl<TextBox>(dlg, "txt_keyword").Text = "k2 new";
            }, null);

            Assert.Equal(new object[] { "k2", "new" }, dlg.user_keyword.ToArray());
            Assert.Equal(new object[] { "k1" }, keyword.ToArray());

            UserInfoForm plain = new UserInfoForm("bob", "Bob", "hello", null);
            Assert.Empty(plain.user_keyword);
        }

        [Fact]
        public void OpenUrlFormOpensCheckedAddressesAndAbortsOnFailure()
        {
            OpenUrlForm dlg = new OpenUrlForm(new ArrayList { "/bin/true", "/nonexistent/no_such_program" });
            DialogResult r = Run(dlg, delegate { Ctl<CheckedListBox>(dlg, "clb_url").SetItemChecked(1, false); }, "btn_open");
            Assert.Equal(DialogResult.OK, r);

            dlg = new OpenUrlForm(new ArrayList { "/bin/true", "/nonexistent/no_such_program" });
            r = Run(dlg, delegate { }, "btn_open");
            Assert.Equal(DialogResult.Abort, r);
        }
    }
}

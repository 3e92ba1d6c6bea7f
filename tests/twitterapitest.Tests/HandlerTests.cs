/*
 * Drives the main form's tab, event, compose-box, timeline and list-key handlers by raising the
 * same events the designer wires, against the shared stub server held by the fixture. Each test
 * saves a login, and sometimes an options file, into a fresh temporary working directory. It then
 * starts the form through FormTests, seeds or inspects the stub server's state under a lock on
 * that state, and closes the form in a finally block. Controls are fetched by field name through
 * r.Get. Events are fired by reflection on protected On... methods or on WndProc. Modal
 * confirmation dialogs are answered by a polling timer that is started before the action that
 * opens them.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using TwitterStub;
using TwitterTimeLine;
using Xunit;

namespace twitterapitest.Tests
{
    /// <summary>
    /// Form1 のメニュー・リスト・投稿欄のハンドラーを、デザイナーがつないだイベントから動かす。
    /// フォームの起動は FormTests のものを使う。
    /// </summary>
    [Collection("TwitterStub")]
    public class HandlerTests : IDisposable
    {
        /// <summary>
        /// Shared stub server fixture whose state every test in the collection sees, so edits to it
        /// are made under lock (f.Server.state), and the unfollow test puts back what it removes.
        /// </summary>
        StubFixture f;
        string old_dir;
        string dir;

        public HandlerTests(StubFixture fixture)
        {
            f = fixture;
            // The previous working directory is kept so Dispose can restore it, because the form
            // and these tests read and write relative paths such as data_files\\options.xml and
            // timeline_log\\....
            old_dir = Environment.CurrentDirectory;
            // Each test instance gets a uniquely named folder, and data_files is created up front
            // because the options file is saved into it by a relative path.
            dir = Path.Combine(Path.GetTempPath(), "handlertest_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "data_files"));
            // Switching the process-wide current directory is what makes every relative path used
            // by the form and by these tests land in the temporary folder.
            Environment.CurrentDirectory = dir;
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = old_dir;
            // Any deletion error is swallowed, so cleanup cannot turn a passed test into a
            // failure.
            try { Directory.Delete(dir, true); } catch (Exception) { }
        }

        /// <summary>
        /// コントロールの protected な On～ を呼んでイベントを起こす (つながったハンドラーが動く)
        /// </summary>
        static void Raise(object control, string on_method, EventArgs e)
        {
            // The lookup uses the exact runtime type of e as the parameter type, so KeyEventArgs
            // finds OnKeyDown(KeyEventArgs) and DragEventArgs finds OnDragEnter or OnDragDrop.
            // Calling the On method runs whatever handlers are attached to that event.
            MethodInfo m = control.GetType().GetMethod(on_method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance, null, new Type[] { e.GetType() }, null);
            m.Invoke(control, new object[] { e });
        }

        /// <summary>
        /// 右クリック (WM_CONTEXTMENU) で、コントロールのコンテキストメニューを開く
        /// </summary>
        static void RightClick(Control c)
        {
            Point p = c.PointToScreen(new Point(5, 5));
            // lParam packs the screen point with Y in the high 16 bits and X in the low 16, so the
            // point (105, 200) becomes 200 << 16 | 105. wParam is the control's own handle, so the
            // control handles the message as a right-click on itself and opens its context menu.
            Message m = Message.Create(c.Handle, 0x007B, c.Handle, (IntPtr)((p.Y << 16) | (p.X & 0xFFFF)));
            // WndProc is protected, so it is reached by reflection on the Control base type, and
            // calling it handles the message at once instead of posting it.
            MethodInfo wndproc = typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);
            wndproc.Invoke(c, new object[] { m });
        }

        /// <summary>
        /// 次に開くモーダルのダイアログ (caption) を、prepare を呼んでから OK で閉じる
        /// </summary>
        static void AnswerNextDialog(string caption, Action<Form> prepare)
        {
            // A WinForms timer ticks through the UI thread's message loop, and a modal dialog's
            // own loop keeps pumping it, so the tick can reach the dialog while ShowDialog still
            // blocks the caller. This is why this method must be called before the action that
            // opens the dialog.
            System.Windows.Forms.Timer t = new System.Windows.Forms.Timer();
            t.Interval = 100;
            t.Tick += delegate
            {
                foreach (Form dlg in Application.OpenForms)
                {
                    // Matching both the caption and Modal picks the dialog opened by the action
                    // and not another open form with the same text.
                    if (dlg.Text == caption && dlg.Modal)
                    {
                        // The timer is stopped before answering, so a later tick cannot act on
                        // this dialog again or on another one.
                        t.Stop();
                        if (prepare != null) prepare(dlg);
                        // Setting DialogResult on a modal form closes it and makes ShowDialog
                        // return OK, after prepare has filled in its controls.
                        dlg.DialogResult = DialogResult.OK;
                        return;
                    }
                }
            };
            t.Start();
        }

        static int TabIndexOf(TabControl tc, string name)
        {
            for (int i = 0; i < tc.TabPages.Count; i++)
            {
                if (tc.TabPages[i].Text == name || tc.TabPages[i].ToolTipText == name) return i;
            }
            return -1;
        }

        [Fact]
        public void TabMenuAddsRenamesAndDeletesAUserTab()
        {
            FormTests.SaveLogin("alice", "alicepass");
            FormTests.Running r = FormTests.Start();
            try
            {
                TabControl tc = (TabControl)r.Get("tab_timeline");
                ListView lv = (ListView)r.Get("lv_friend_tl");
                // Waiting for the first home timeline rows ensures the form is logged in and
                // loaded before tabs are added.
                Assert.True(r.WaitFor(() => lv.Items.Count > 0, 30));

                // ユーザー ID を入れて Enter で、そのユーザーの発言を集めたタブができる
                int idx = r.Ui(() =>
                {
                    // Typing a screen name in the tab menu box and pressing Return adds a tab,
                    // which is taken to be the last one, so idx is the tab count minus one.
                    ToolStripTextBox box = (ToolStripTextBox)r.Get("txt_addtab_screen_name");
                    box.Text = "bob";
                    Raise(box, "OnKeyDown", new KeyEventArgs(Keys.Return));
                    return tc.TabPages.Count - 1;
                });
                // The new tab is the ninth (idx 8), and its filter is filter[idx - 7] = filter[1],
                // so one filter entry precedes it. Deleting it later must leave 8 tabs and 1
                // filter.
                Assert.Equal(9, idx + 1);
                ArrayList filter = (ArrayList)r.Get("filter");
                Assert.Equal("bob", r.Ui(() => ((Filter)filter[idx - 7]).filter.name));
                Assert.True(r.Ui(() =>
                {
                    ListView tab_lv = ((Filter)filter[idx - 7]).listview;
                    // An empty list counts as failure, so the check proves the tab was filled and
                    // that every row has bob in SubItems[2].
                    if (tab_lv.Items.Count == 0) return false;
                    foreach (ListViewItem item in tab_lv.Items)
                        if (item.SubItems[2].Text != "bob") return false;
                    return true;
                }));

                // タブのダブルクリックで名前を変える
                r.Ui(() =>
                {
                    tc.SelectedIndex = idx;
                    // The answerer is armed before the double-click because the rename dialog is
                    // modal and OnDoubleClick does not return until the dialog closes. It writes
                    // the new name into every TextBox on the dialog.
                    AnswerNextDialog("タブの名前を変更する", dlg =>
                    {
                        foreach (Control c in dlg.Controls)
                            if (c is TextBox) c.Text = "bob tab";
                    });
                    Raise(tc, "OnDoubleClick", EventArgs.Empty);
                    return true;
                });
                // Renaming must update both the filter's name and the tab page's tooltip.
                Assert.Equal("bob tab", r.Ui(() => ((Filter)filter[idx - 7]).filter.name));
                Assert.Equal("bob tab", r.Ui(() => tc.TabPages[idx].ToolTipText));

                // タブメニューの削除で、タブと抽出条件がなくなる
                r.Ui(() =>
                {
                    // The delete command acts on the selected tab, so the user tab is selected
                    // again before the confirmation is armed and the menu item is clicked.
                    tc.SelectedIndex = idx;
                    AnswerNextDialog("タブを削除する", null);
                    ((ToolStripMenuItem)r.Get("menu_tab_selecteddelete")).PerformClick();
                    return true;
                });
                Assert.Equal(8, r.Ui(() => tc.TabPages.Count));
                Assert.Equal(1, r.Ui(() => filter.Count));
            }
            finally
            {
                // Closing in finally keeps a failed assertion from leaving the form running when
                // the next test in the collection starts.
                r.Close();
            }
        }
        [Fact]
        public void EventMenuActsOnTheSelectedEvent()
        {
            // アリスがフォローしていないユーザーから、フォローされたイベントがログにある
            StubUser dave = new StubUser();
            Twitter.TwitterUser alice;
            lock (f.Server.state)
            {
                // Building the screen name from the freshly issued id keeps each run's dave
                // distinct within the shared server state.
                dave.id = 1000 + f.Server.state.NewId();
                dave.screen_name = "dave" + dave.id;
                dave.password = "davepass";
                dave.name = "Dave";
                f.Server.state.users.Add(dave);
                // dave follows alice but alice does not follow dave, which is the one-way state
                // the event menu is tested against.
                dave.following.Add(f.Server.state.Find("alice"));
                alice = new Twitter.TwitterUser();
                // Only the id is filled in, because it is needed just to name alice's event log
                // file.
                alice.id = f.Server.state.Find("alice").id.ToString();
            }
            FormTests.SaveLogin("alice", "alicepass");
            OptionSet o = new OptionSet("data_files\\options.xml");
            // Event logging is switched on and saved before Start, so that the form reads the
            // event log written below when it starts.
            o.notify_event.log = true;
            Assert.True(o.Save());
            EventStack log = new EventStack();
            EventStack.EventData ev = new EventStack.EventData();
            ev.data_type = EventStack.EventData.EVENTDATA_TYPE.EV_FOLLOW;
            ev.source.id = dave.id.ToString();
            ev.source.screen_name = dave.screen_name;
            ev.source.name = dave.name;
            log.Add(ev);
            // The file name carries alice's numeric id, so the form finds this log after logging
            // in as alice; the log holds a single EV_FOLLOW event from dave.
            log.Write("timeline_log\\event_" + alice.id + ".xml");

            FormTests.Running r = FormTests.Start();
            try
            {
                ListView lv = (ListView)r.Get("lv_event");
                // The event list starts with exactly the one logged event, and its SubItems[9] is
                // expected to be empty, marking it as already read.
                Assert.Equal(1, r.Ui(() => lv.Items.Count));
                TextBox txt = (TextBox)r.Get("txt_status_update");
                // ログから読んだイベントは既読
                Assert.Equal("", r.Ui(() => lv.Items[0].SubItems[9].Text));
                // Each check right-clicks the event list to open popup_event, closes the menu, and
                // then reads the item's Enabled state, so the result reflects what opening the
                // menu set for the selected row.
                Func<string, bool> menu_enabled = name => r.Ui(() =>
                {
                    RightClick(lv);
                    ((ContextMenuStrip)r.Get("popup_event")).Close();
                    return ((ToolStripMenuItem)r.Get(name)).Enabled;
                });

                // フォローされているだけの人 (フォロー一覧を読んでから) には、メニューのフォローが使える
                r.Ui(() => { lv.Items[0].Selected = true; return true; });
                // After the row is selected, the test waits until SubItems[5] reads 2 (followed by
                // dave only) before checking menus, because the menu states depend on that value.
                Assert.True(r.WaitFor(() => lv.Items[0].SubItems[5].Text == "2", 30));
                Assert.True(menu_enabled("popup_event_follow_create"));
                Assert.False(menu_enabled("popup_event_directmessage"));

                // フォローするとスタンドインでフォローになる
                r.Ui(() => { ((ToolStripMenuItem)r.Get("popup_event_follow_create")).PerformClick(); return true; });
                // The server state is polled under its lock until alice's following list contains
                // dave.
                Assert.True(r.WaitFor(() => { lock (f.Server.state) return f.Server.state.Find("alice").following.Contains(dave); }, 30));
                // 相互フォローになり、メニューはフォローの代わりにダイレクトメッセージを出す
                Assert.True(r.WaitFor(() => lv.Items[0].SubItems[5].Text == "3", 30));
                // Once the form shows the mutual follow (SubItems[5] becomes 3), follow is
                // disabled and direct message is enabled, the reverse of before.
                Assert.False(menu_enabled("popup_event_follow_create"));
                Assert.True(menu_enabled("popup_event_directmessage"));

                // Ctrl + M でそのユーザーへのコメント
                r.Ui(() => { Raise(lv, "OnKeyDown", new KeyEventArgs(Keys.M | Keys.Control)); return true; });
                // Ctrl+M on the event list fills the compose box with ". @", the source user's
                // screen name and a trailing space.
                Assert.Equal(". @" + dave.screen_name + " ", r.Ui(() => txt.Text));
            }
            finally
            {
                r.Close();
            }
        }

        [Fact]
        public void ImageDroppedOnTheComposeBoxIsUploadedAndPosted()
        {
            FormTests.SaveLogin("alice", "alicepass");
            // A blank 8×8 PNG written into the temporary folder serves as the dropped file, and
            // its bytes are later compared with what the stub server stored.
            string image = Path.Combine(dir, "drop.png");
            using (Bitmap b = new Bitmap(8, 8))
            {
                b.Save(image, ImageFormat.Png);
            }
            // A random 8-hex-digit suffix makes the posted text unique, so the matching server
            // status can be found among earlier posts.
            string text = "drop " + Guid.NewGuid().ToString("N").Substring(0, 8);

            FormTests.Running r = FormTests.Start();
            try
            {
                TextBox txt = (TextBox)r.Get("txt_status_update");
                Panel pn = (Panel)r.Get("pn_twitpic_info");
                r.Ui(() =>
                {
                    DataObject data = new DataObject(DataFormats.FileDrop, new string[] { image });
                    // The args carry a FileDrop holding the one path, with Copy as the allowed
                    // effect and None as the current effect, so the DragEnter handler has to set
                    // Effect to Copy itself.
                    DragEventArgs e = new DragEventArgs(data, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.None);
                    Raise(txt, "OnDragEnter", e);
                    Assert.Equal(DragDropEffects.Copy, e.Effect);
                    // The same args object is reused for DragDrop, just as a real drag raises
                    // enter before drop.
                    Raise(txt, "OnDragDrop", e);
                    return true;
                });
                // The drop switches the form into image mode: the image info panel shows and
                // twitpic_image_path holds the dropped path.
                Assert.True(r.Ui(() => pn.Visible));
                Assert.Equal(image, (string)r.Get("twitpic_image_path"));

                r.Ui(() =>
                {
                    txt.Text = text;
                    ((Button)r.Get("btn_status_update")).PerformClick();
                    return true;
                });
                // 投稿が終わると画像モードが解ける
                Assert.True(r.WaitFor(() => !pn.Visible && (string)r.Get("twitpic_image_path") == "", 30));
                lock (f.Server.state)
                {
                    // The posted text is the typed text, a space and an image URL. The URL's last
                    // path segment is the key under which the server keeps the uploaded bytes, so
                    // ".../abc" gives id "abc".
                    StubStatus s = f.Server.state.statuses.Find(x => x.text.StartsWith(text + " http://twitpic.com/"));
                    Assert.NotNull(s);
                    Assert.Equal("alice", s.user.screen_name);
                    string id = s.text.Substring(s.text.LastIndexOf('/') + 1);
                    // Byte-for-byte equality shows the file was uploaded unchanged.
                    Assert.Equal(File.ReadAllBytes(image), f.Server.state.images[id]);
                }
            }
            finally
            {
                r.Close();
            }
        }
        [Fact]
        public void FileMenuRefreshesAndTheTimelineMenuActsOnItsList()
        {
            // 自動取得は遅くして、メニューの更新でだけ新しい発言が来るようにする
            FormTests.SaveLogin("alice", "alicepass");
            OptionSet o = new OptionSet("data_files\\options.xml");
            // A 600 interval keeps automatic fetching from picking up the new statuses, so only
            // the menu refresh can bring them in. Unread tracking is switched on for the read
            // checks below.
            o.get_timeline_interval = 600;
            o.using_noread = true;
            o.my_status_disp = false;
            Assert.True(o.Save());

            FormTests.Running r = FormTests.Start();
            try
            {
                ListView lv = (ListView)r.Get("lv_friend_tl");
                Assert.True(r.WaitFor(() => lv.Items.Count > 0, 30));
                string text = "refresh " + Guid.NewGuid().ToString("N").Substring(0, 8);
                StubStatus posted;
                // bob の発言と、その上にアリス自身のリツイート
                lock (f.Server.state)
                {
                    posted = f.Server.state.Post(f.Server.state.Find("bob"), text, null);
                    // Alice's retweet links to bob's status through retweeted, so the form gets
                    // one row for the original and another whose SubItems[10] carries the
                    // original's id.
                    f.Server.state.Post(f.Server.state.Find("alice"), "RT @bob: " + text, null).retweeted = posted;
                }
                string id = posted.id.ToString();
                // row(col) returns the first row whose column col holds the original id, or null
                // when there is none yet. Column 0 finds the original row and column 10 finds the
                // retweet row.
                Func<int, ListViewItem> row = col => { foreach (ListViewItem item in lv.Items) if (item.SubItems[col].Text == id) return item; return null; };
                // Clicking the timeline item of the File menu fetches at once, and both rows must
                // appear within the wait.
                r.Ui(() => { ((ToolStripMenuItem)r.Get("タイムラインTToolStripMenuItem")).PerformClick(); return true; });
                Assert.True(r.WaitFor(() => row(0) != null && row(10) != null, 20));
                ListViewItem original = r.Ui(() => row(0));

                // 選ぶと発言欄に出て、既読になる
                TimeLine tl = (TimeLine)r.Get("friend_timeline");
                // 未読数は一覧に行を足した後で数えられるので、未読の行の数に追いつくまで待つ
                Assert.True(r.WaitFor(() =>
                {
                    // The unread count is updated after rows are added, so the number of rows
                    // marked "o" in SubItems[18] and not_read_count are polled until they agree
                    // before anything is read.
                    int rows = 0;
                    foreach (ListViewItem item in lv.Items) if (item.SubItems[18].Text == "o") rows++;
                    return tl.not_read_count == rows;
                }, 10));
                int not_read = r.Ui(() => tl.not_read_count);
                Assert.Equal("o", r.Ui(() => original.SubItems[18].Text));
                // Selecting the original row shows its text in the info box, clears its unread
                // mark and lowers not_read_count by exactly one.
                r.Ui(() => { original.Selected = true; return true; });
                Assert.Equal(text, r.Ui(() => ((TextBox)r.Get("txt_status_info")).Text));
                Assert.Equal("", r.Ui(() => original.SubItems[18].Text));
                Assert.Equal(not_read - 1, r.Ui(() => tl.not_read_count));
                // 発言欄で選んだ語を Ctrl + S で検索する
                r.Ui(() =>
                {
                    TextBox info = (TextBox)r.Get("txt_status_info");
                    // The first 7 characters of the info text are "refresh", the fixed prefix of
                    // the posted text, and Ctrl+S copies the selection into txt_filter_update1.
                    info.Select(0, 7);
                    Raise(info, "OnKeyDown", new KeyEventArgs(Keys.S | Keys.Control));
                    return true;
                });
                Assert.Equal("refresh", r.Ui(() => ((TextBox)r.Get("txt_filter_update1")).Text));

                // この一覧で開いたメニューのお気に入りは、この発言に付く
                r.Ui(() =>
                {
                    ContextMenuStrip menu = (ContextMenuStrip)r.Get("popup_timeline");
                    // The right-click opens popup_timeline from this list, so the favorite command
                    // acts on the row selected here, the original.
                    RightClick(lv);
                    ((ToolStripMenuItem)r.Get("popup_tl_fav")).PerformClick();
                    menu.Close();
                    return true;
                });
                // Favoriting must reach the server as alice's favorite of bob's status.
                Assert.True(r.WaitFor(() => { lock (f.Server.state) return f.Server.state.Find("alice").favorites.Contains(posted); }, 20));
                // 発言の行にもリツイートの行にも印が付く
                Assert.True(r.WaitFor(() => row(0).SubItems[17].Text == "o" && row(10).SubItems[17].Text == "o", 20));
            }
            finally
            {
                r.Close();
            }
        }

        [Fact]
        public void TimelineMenuUnfollowsTheAuthorOfARetweet()
        {
            FormTests.SaveLogin("alice", "alicepass");
            string text = "unfollow " + Guid.NewGuid().ToString("N").Substring(0, 8);
            StubUser alice, bob, carol;
            StubStatus posted;
            // 相互フォローの carol が、同じく相互フォローの bob の発言をリツイートする
            lock (f.Server.state)
            {
                alice = f.Server.state.Find("alice");
                bob = f.Server.state.Find("bob");
                carol = f.Server.state.Find("carol");
                posted = f.Server.state.Post(bob, text, null);
                // carol's retweet of bob's status reaches alice's timeline as a row whose
                // SubItems[10] holds the original's id.
                f.Server.state.Post(carol, "RT @bob: " + text, null).retweeted = posted;
            }

            FormTests.Running r = FormTests.Start();
            try
            {
                ListView lv = (ListView)r.Get("lv_friend_tl");
                TwitterUserData.TwitterUserList users = (TwitterUserData.TwitterUserList)r.Get("userlist");
                // stat reads the form's follow_stat for a user id through the user list's Search
                // index. This test expects 3 for mutual follows and 2 for followed-only.
                Func<string, int> stat = id => ((TwitterUserData.TwitterUserInfo)users.user_list[users.Search(id)]).follow_stat;
                Func<ListViewItem> retweet = () => { foreach (ListViewItem item in lv.Items) if (item.SubItems[10].Text == posted.id.ToString()) return item; return null; };
                // The test waits until the retweet row exists and shows 3 in SubItems[5], so the
                // menu is not used before the follow state is known.
                Assert.True(r.WaitFor(() => retweet() != null && retweet().SubItems[5].Text == "3", 30));
                r.Ui(() =>
                {
                    // Only the retweet row is left selected, so the unfollow command has a single
                    // target.
                    foreach (ListViewItem item in lv.Items) item.Selected = item == retweet();
                    ContextMenuStrip menu = (ContextMenuStrip)r.Get("popup_timeline");
                    RightClick(lv);
                    // The confirmation is armed before the click because PerformClick blocks on
                    // the modal dialog.
                    AnswerNextDialog("フォローを解除する", null);
                    ((ToolStripMenuItem)r.Get("popup_timeline_follow")).PerformClick();
                    menu.Close();
                    return true;
                });
                // 解除は元の発言者 bob に行き、一覧でも bob だけがフォローしていない状態になる
                lock (f.Server.state)
                {
                    // No wait precedes these checks, so the unfollow must reach the server by the
                    // time the click returns. It must go to bob, the retweeted author, while
                    // carol, who retweeted, stays followed.
                    Assert.DoesNotContain(bob, alice.following);
                    Assert.Contains(carol, alice.following);
                }
                // The form's own list must drop bob to 2 while carol stays at 3.
                Assert.Equal(2, r.Ui(() => stat(bob.id.ToString())));
                Assert.Equal(3, r.Ui(() => stat(carol.id.ToString())));
            }
            finally
            {
                r.Close();
                // bob is restored in alice's following list in the shared state, so later tests
                // start from the mutual follow again, and the Contains check avoids adding him
                // twice.
                lock (f.Server.state) if (!alice.following.Contains(bob)) alice.following.Add(bob);
            }
        }

        [Fact]
        public void ListKeysLeaveOnlyTheTargetRowSelected()
        {
            // 発言 6 件と DM 4 件だけが一覧に残るようにし、どれも未読で始まる
            FormTests.SaveLogin("alice", "alicepass");
            OptionSet o = new OptionSet("data_files\\options.xml");
            o.get_timeline_interval = 600;
            o.using_noread = true;
            // The list caps keep 6 statuses and 4 messages, so the rows are exactly the ones
            // seeded below, and all of them start unread.
            o.notify_timeline.list_log_count = 6;
            o.notify_directmessage.list_log_count = 4;
            Assert.True(o.Save());
            string tag = Guid.NewGuid().ToString("N").Substring(0, 8);
            string[] z = new string[3];
            lock (f.Server.state)
            {
                StubUser alice = f.Server.state.Find("alice");
                StubUser bob = f.Server.state.Find("bob");
                // アリスをフォローする、頭文字が同じ 3 人 (ユーザーリストの名前順で最後に並ぶ)
                for (int i = 0; i < 3; i++)
                {
                    StubUser u = new StubUser();
                    u.id = 1000 + f.Server.state.NewId();
                    // The screen names are "z", the tag and then a, b or c, so the three share a
                    // first letter and sort as z[0] < z[1] < z[2]. The test expects them at the
                    // end of the name-sorted user list.
                    u.screen_name = z[i] = "z" + tag + "abc"[i];
                    u.password = "zpass";
                    u.name = "Z";
                    u.following.Add(alice);
                    f.Server.state.users.Add(u);
                }
                // Six statuses and four direct messages from bob all carry the tag, so filled can
                // recognise them.
                for (int i = 0; i < 6; i++) f.Server.state.Post(bob, "keys " + tag + " " + i, null);
                for (int i = 0; i < 4; i++)
                {
                    StubDM d = new StubDM();
                    d.id = f.Server.state.NewId();
                    d.sender = bob;
                    d.recipient = alice;
                    d.text = "keys dm " + tag + " " + i;
                    d.created = DateTime.UtcNow;
                    f.Server.state.dms.Add(d);
                }
            }

            FormTests.Running r = FormTests.Start();
            try
            {
                // rows の行だけを選んでから key を押し、選ばれている行を返す
                Func<ListView, int[], Keys, string> press = (lv, rows, key) => r.Ui(() =>
                {
                    // press selects exactly the given row indices, sends the key through
                    // OnKeyDown, and returns the indices left selected joined by commas, for
                    // example "2".
                    foreach (ListViewItem item in lv.Items) item.Selected = Array.IndexOf(rows, item.Index) >= 0;
                    Raise(lv, "OnKeyDown", new KeyEventArgs(key));
                    string sel = "";
                    foreach (int i in lv.SelectedIndices) sel += (sel == "" ? "" : ",") + i;
                    return sel;
                });
                Func<ListView, string, int, bool> filled = (lv, prefix, n) =>
                {
                    // filled holds only when the list has exactly n rows and every SubItems[6]
                    // starts with prefix.
                    if (lv.Items.Count != n) return false;
                    foreach (ListViewItem item in lv.Items) if (!item.SubItems[6].Text.StartsWith(prefix)) return false;
                    return true;
                };

                // ホームタイムライン。行 0～5 が未読で始まり、選んだ先頭の行が既読になる
                ListView tl = (ListView)r.Get("lv_friend_tl");
                Assert.True(r.WaitFor(() => filled(tl, "keys " + tag, 6), 30));
                // Each key moves from the first selected row, and a row that was first in a
                // selection becomes read. So Ctrl+Up from 3 goes to unread 2, Page Down from 2
                // goes to the first unread, 0, and Page Up from 1 goes to the last unread, 5,
                // still unread because it was never first. Up from 2 goes to 1, and Down from 1
                // goes to 2.
                Assert.Equal("2", press(tl, new int[] { 3, 4, 5 }, Keys.Up | Keys.Control));  // 上の未読
                Assert.Equal("0", press(tl, new int[] { 2, 4, 5 }, Keys.Next));               // 最初の未読
                Assert.Equal("5", press(tl, new int[] { 1, 2, 3 }, Keys.Prior));              // 最後の未読
                Assert.Equal("1", press(tl, new int[] { 2, 4, 5 }, Keys.Up));
                Assert.Equal("2", press(tl, new int[] { 1, 3, 4 }, Keys.Down));

                // ダイレクトメッセージ。Page Up は最後の未読へ
                ListView dm = (ListView)r.Get("lv_directmessage");
                Assert.True(r.WaitFor(() => filled(dm, "keys dm " + tag, 4), 30));
                // Page Up in the message list from rows 0–2 lands on row 3, the last unread.
                Assert.Equal("3", press(dm, new int[] { 0, 1, 2 }, Keys.Prior));

                // ユーザーリストを名前順にし、最後から 2 番目で頭文字を打つと最後の行へ
                ListView ul = (ListView)r.Get("lv_user_list");
                Assert.True(r.WaitFor(() =>
                {
                    int n = 0;
                    foreach (ListViewItem item in ul.Items) if (Array.IndexOf(z, item.SubItems[1].Text) >= 0) n++;
                    return n == 3;
                }, 30));
                string last = r.Ui(() =>
                {
                    ((ToolStripMenuItem)r.Get("popup_user_sort_name")).PerformClick();
                    // After sorting by name, z[1] is second to last. Typing Z there moves the
                    // selection to the next row starting with that letter, the last row, which
                    // must hold z[2].
                    int n = ul.Items.Count;
                    Assert.Equal(z[1], ul.Items[n - 2].SubItems[1].Text);
                    Assert.Equal((n - 1).ToString(), press(ul, new int[] { n - 2 }, Keys.Z));
                    return ul.Items[n - 1].SubItems[1].Text;
                });
                Assert.Equal(z[2], last);
            }
            finally
            {
                r.Close();
            }
        }
    }
}

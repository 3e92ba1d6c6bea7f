/*
 * Runs the complete main window, Form1, against the stub. Each test gets a fresh temporary working
 * directory and writes a saved login into its options file. It then starts Form1 on the shared UI
 * thread, waits until loading has started the form's threads, and polls private fields read by
 * reflection until the list views show the expected statuses. Running wraps one form: Get reads a
 * field, Ui runs code on the UI thread, WaitFor polls a condition, and Close ends the form and
 * waits for FormClosed. The tests also post to or inspect StubServer.state directly, always under
 * its lock.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using TwitterStub;
using TwitterTimeLine;
using TwitterUserData;
using Xunit;

// Mono の Windows Forms は複数の UI スレッドを同時に動かせないので、テストは一つずつ走らせる
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace twitterapitest.Tests
{
    /// <summary>
    /// Form1 を STA スレッドのメッセージループで起動し、スタブにログインさせて操作する。
    /// フォームは相対パス (data_files\ など) を使うので、一時ディレクトリをカレントにして動かす。
    /// </summary>
    [Collection("TwitterStub")]
    public class FormTests : IDisposable
    {
        StubFixture f;
        string old_dir;
        string dir;

        public FormTests(StubFixture fixture)
        {
            f = fixture;
            // The working directory belongs to the whole process, so it is saved here and restored
            // in Dispose. This works only because tests never run in parallel.
            old_dir = Environment.CurrentDirectory;
            dir = Path.Combine(Path.GetTempPath(), "formtest_" + Guid.NewGuid().ToString("N"));
            // data_files is created in advance because the form and SaveLogin write into it by
            // relative path.
            Directory.CreateDirectory(Path.Combine(dir, "data_files"));
            Environment.CurrentDirectory = dir;
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = old_dir;
            // A failure to delete, such as a file still held open, is ignored and leaves the
            // directory behind.
            try { Directory.Delete(dir, true); } catch (Exception) { }
        }

        /// <summary>
        /// 保存されたログイン (自動ログイン) の設定ファイルを書く
        /// </summary>
        internal static void SaveLogin(string user, string password)
        {
            OptionSet o = new OptionSet("data_files\\options.xml");
            o.auto_connect = true;
            o.login_user_id = user;
            o.login_password = password;
            o.get_timeline_reload = true;       // 発言したらタイムラインを取り直す
            o.get_timeline_interval = 10;       // 取得中に来た取り直しの要求は消えるので、間隔でも拾う
            // Mono ではバルーンのウィンドウが終了時の後始末で止まることがあるので出さない
            foreach (NotifySoundOption n in new NotifySoundOption[] { o.notify_timeline, o.notify_reply, o.notify_directmessage, o.notify_search, o.notify_event })
            {
                n.baloon = false;
            }
            // Save reports failure as false, so a settings file that cannot be written fails the
            // test here instead of later at login.
            Assert.True(o.Save());
        }

        internal class Running
        {
            public Form1 form;
            public ManualResetEvent closed = new ManualResetEvent(false);

            public object Get(string name)
            {
                // Reads the field directly from the calling thread, not through Invoke; both
                // public and non-public fields are found.
                return typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(form);
            }

            public T Ui<T>(Func<T> f)
            {
                // Invoke runs f on the form's thread and blocks until it returns.
                return (T)form.Invoke(f);
            }

            /// <summary>
            /// UI スレッドで cond を調べ、true になるまで待つ (最大 timeout 秒)
            /// </summary>
            public bool WaitFor(Func<bool> cond, int timeout)
            {
                DateTime limit = DateTime.Now.AddSeconds(timeout);
                while (DateTime.Now < limit)
                {
                    // The condition runs on the UI thread, so controls are read by the thread that
                    // owns them; polling repeats every 200 ms until the limit and then returns
                    // false for the caller to assert on.
                    if (Ui(cond)) return true;
                    Thread.Sleep(200);
                }
                return false;
            }

            public void Close()
            {
                // BeginInvoke lets the test thread go on to wait for the FormClosed handler from
                // Launch, up to 30 seconds.
                form.BeginInvoke(new MethodInvoker(form.Close));
                Assert.True(closed.WaitOne(30000));
            }
        }

        static Running Launch()
        {
            Running r = new Running();
            ManualResetEvent created = new ManualResetEvent(false);
            // The form must be created on the UI thread. created is set before Show, so Launch
            // returns even while loading is still running.
            UiThread.Control.BeginInvoke(new MethodInvoker(() =>
            {
                r.form = new Form1();
                // The handler is attached before Show, so a form that closes during loading still
                // signals closed.
                r.form.FormClosed += delegate { r.closed.Set(); };
                created.Set();
                r.form.Show();
            }));
            Assert.True(created.WaitOne(20000));
            return r;
        }

        /// <summary>
        /// フォームを起動して Form1_Load が終わる (スレッドが動き出す) まで待つ
        /// </summary>
        internal static Running Start()
        {
            Running r = Launch();
            DateTime limit = DateTime.Now.AddSeconds(30);
            // Polls the flag directly every 100 ms, failing after 30 seconds.
            while (!(bool)r.Get("main_timeline_thread_sw"))
            {
                Assert.True(DateTime.Now < limit, "Form1_Load did not finish");
                Thread.Sleep(100);
            }
            return r;
        }

        static bool ListHasText(ListView lv, string text)
        {
            foreach (ListViewItem item in lv.Items)
            {
                // Sub-item 6 of each row holds the status text.
                if (item.SubItems[6].Text == text) return true;
            }
            return false;
        }

        [Fact]
        public void StartsLoggedInPostsAndKeepsItsDataAcrossRestart()
        {
            SaveLogin("alice", "alicepass");
            string text = "form test " + Guid.NewGuid().ToString("N").Substring(0, 8);

            Running r = Start();
            try
            {
                Assert.Equal("alice", ((Twitter.TwitterUser)r.Get("my_data")).screen_name);
                ListView lv = (ListView)r.Get("lv_friend_tl");
                // ホームタイムライン (フォローしている bob の発言) が一覧に出る
                Assert.True(r.WaitFor(() => ListHasText(lv, "こんにちは"), 30), "home timeline");

                // 入力欄から発言すると、スタブに届き、一覧にも出る
                r.Ui(() =>
                {
                    ((TextBox)r.Get("txt_status_update")).Text = text;
                    ((Button)r.Get("btn_status_update")).PerformClick();
                    // The value is returned only because Ui needs a Func.
                    return true;
                });
                Assert.True(r.WaitFor(() => ListHasText(lv, text), 30), "posted status");
                // The lock is needed because the stub handles requests on other threads and keeps
                // its state under this lock.
                lock (f.Server.state)
                {
                    Assert.Contains(f.Server.state.statuses, s => s.text == text && s.user.screen_name == "alice");
                }

                // 閉じる前に、ユーザーのキーワードと窓の大きさを変えておく
                r.Ui(() =>
                {
                    TwitterUserList ul = (TwitterUserList)r.Get("userlist");
                    int n = ul.SearchByScreenName("bob");
                    Assert.True(n >= 0);
                    // Keywords and window size are changed here so the second start can show that
                    // they were saved on close.
                    ul.SetKeyword(((TwitterUserInfo)ul.user_list[n]).user_info.id, new ArrayList { "kwtest" });
                    r.form.Size = new Size(520, 640);
                    return true;
                });
            }
            finally
            {
                // Closing in finally ends the form even after a failed assertion, so the next test
                // can use the single UI thread.
                r.Close();
            }
            // The closed form's fields are still readable by reflection.
            string my_id = ((Twitter.TwitterUser)r.Get("my_data")).id;
            Assert.True(File.Exists("data_files\\options.xml"));
            Assert.True(File.Exists("data_files\\userlist_" + my_id + ".xml"));
            // The token is kept to show that the second start reuses the saved one.
            string token = ((OptionSet)r.Get("options")).access_token;

            // 2 回目の起動は保存された設定・トークン・ユーザー一覧を読み戻す
            Running r2 = Start();
            try
            {
                Assert.Equal("alice", ((Twitter.TwitterUser)r2.Get("my_data")).screen_name);
                Assert.Equal(token, ((OptionSet)r2.Get("options")).access_token);
                Assert.Equal(new Size(520, 640), r2.Ui(() => r2.form.Size));
                TwitterUserList ul = (TwitterUserList)r2.Get("userlist");
                int n = ul.SearchByScreenName("bob");
                Assert.True(n >= 0);
                Assert.Contains("kwtest", ((TwitterUserInfo)ul.user_list[n]).keyword.ToArray());
            }
            finally
            {
                r2.Close();
            }
        }

        [Fact]
        public void DeletedStatusLeavesTheReplyTab()
        {
            SaveLogin("alice", "alicepass");
            StubStatus reply;
            lock (f.Server.state)
            {
                // Posted straight into the stub before start, so the reply is already there at the
                // form's first fetch.
                reply = f.Server.state.Post(f.Server.state.Find("carol"), "@alice delete test " + Guid.NewGuid().ToString("N").Substring(0, 8), null);
            }

            Running r = Start();
            try
            {
                ListView lv = (ListView)r.Get("lv_replies");
                TimeLine tl = (TimeLine)r.Get("timeline_replies");
                Assert.True(r.WaitFor(() => ListHasText(lv, reply.text), 30), "reply");

                // 削除の通知 (UserStream の delete) と同じく StatusRemove を呼ぶ
                r.Ui(() => { r.form.StatusRemove(reply.user.id.ToString(), reply.id.ToString()); return true; });
                // The status must be gone from both the list view and the TimeLine.
                Assert.False(r.Ui(() => ListHasText(lv, reply.text)));
                Assert.Null(r.Ui(() => tl.Search(reply.id.ToString())));
            }
            finally
            {
                r.Close();
            }
        }

        [Fact]
        public void UserStreamBringsARepliesTabEntry()
        {
            SaveLogin("alice", "alicepass");
            // Reloads the file SaveLogin just wrote, turns the user stream on and writes it back.
            OptionSet o = new OptionSet("data_files\\options.xml");
            o.user_stream_enable = true;
            Assert.True(o.Save());
            // 起動前からあるストリーム (前のテストの切れた接続) と区別する
            FieldInfo streams_field = typeof(StubServer).GetField("streams", BindingFlags.NonPublic | BindingFlags.Instance);
            ArrayList before;
            lock (f.Server.state) before = new ArrayList((ICollection)streams_field.GetValue(f.Server));

            Running r = Start();
            try
            {
                // @ の取得は最初の 1 回で終わり、ストリームがつながるのを待つ
                Assert.True(r.WaitFor(() => !((Thread)r.Get("reply_thread")).IsAlive, 30), "reply poller");
                object stream = null;
                Func<bool> connected = () =>
                {
                    lock (f.Server.state)
                    {
                        foreach (object ss in (ICollection)streams_field.GetValue(f.Server))
                            if (!before.Contains(ss) && ((StubUser)ss.GetType().GetField("user").GetValue(ss)).screen_name == "alice") { stream = ss; return true; }
                    }
                    return false;
                };
                Assert.True(r.WaitFor(connected, 30), "user stream");

                string text = "@alice stream " + Guid.NewGuid().ToString("N").Substring(0, 8);
                // Posted as bob through a fresh login, so the text can only reach alice's reply
                // tab through her stream.
                Assert.Equal(200, f.Call((c, cb) => StubFixture.Login("bob", "bobpass").update(text, c, cb, null)));
                Assert.True(r.WaitFor(() => ListHasText((ListView)r.Get("lv_replies"), text), 30), "reply by stream");

                // 読めない行のあとの行も読まれ、スタンドインが閉じたストリームにはつなぎ直す
                ((ArrayList)r.Get("userstream_queue")).Add("Exceeded connection limit for user");
                // Adding the closed stream to the snapshot makes connected accept only a new
                // connection.
                before.Add(stream);
                stream.GetType().GetMethod("Close").Invoke(stream, null);
                Assert.True(r.WaitFor(connected, 30), "user stream reconnected");
                text = "@alice again " + Guid.NewGuid().ToString("N").Substring(0, 8);
                Assert.Equal(200, f.Call((c, cb) => StubFixture.Login("bob", "bobpass").update(text, c, cb, null)));
                Assert.True(r.WaitFor(() => ListHasText((ListView)r.Get("lv_replies"), text), 30), "reply after reconnecting");
            }
            finally
            {
                r.Close();
            }
        }

        [Fact]
        public void UrlShortenAndExpandThroughTheStandIn()
        {
            SaveLogin("alice", "alicepass");
            Running r = Start();
            try
            {
                string long_url = "http://example.com/path?q=" + Guid.NewGuid().ToString("N");
                // UrlShorten runs on the UI thread and goes through the stub, which stores the
                // code and long URL in short_urls.
                string short_url = r.Ui(() => r.form.UrlShorten(long_url));
                Assert.StartsWith("http://j.mp/", short_url);
                Assert.Equal(long_url, r.Ui(() => r.form.UrlExpand(short_url)));
                // 知らない短縮 URL はそのまま返る
                Assert.Equal("http://j.mp/nosuch", r.Ui(() => r.form.UrlExpand("http://j.mp/nosuch")));
            }
            finally
            {
                r.Close();
            }
        }

        [Fact]
        public void CancellingTheLoginDialogEndsWithoutSaving()
        {
            // OptionSet.Save が書くものとは違う形で書いておき、保存されたら分かるようにする
            File.WriteAllText("data_files\\options.xml", "<options><auto_connect>true</auto_connect>"
                + "<login_user_id>alice</login_user_id><login_password>wrongpass</login_password></options>");
            // The exact bytes are kept so any rewrite of the file, even an equivalent one, is
            // detected.
            byte[] saved = File.ReadAllBytes("data_files\\options.xml");

            // パスワードが違うので設定ダイアログが出る。それをキャンセルする
            Running r = Launch();
            OptionDialog dlg = null;
            DateTime limit = DateTime.Now.AddSeconds(30);
            while (dlg == null)
            {
                Assert.True(DateTime.Now < limit, "the option dialog did not open");
                Thread.Sleep(200);
                // Invoke needs the form's window handle, so the search waits until the handle
                // exists.
                if (r.form.IsHandleCreated)
                {
                    dlg = r.Ui(() =>
                    {
                        foreach (Form x in Application.OpenForms) if (x is OptionDialog) return (OptionDialog)x;
                        return null;
                    });
                }
            }
            // Setting DialogResult on a modal dialog closes it with that result; Invoke does this
            // on the dialog's thread.
            dlg.Invoke(new MethodInvoker(() => dlg.DialogResult = DialogResult.Cancel));

            // プログラムは終わり、設定もユーザー一覧も書かない
            Assert.True(r.closed.WaitOne(30000));
            // The options file must be byte-for-byte unchanged, and no user list file may have
            // been written.
            Assert.Equal(saved, File.ReadAllBytes("data_files\\options.xml"));
            Assert.Empty(Directory.GetFiles(".", "*userlist_*"));
        }
    }
}

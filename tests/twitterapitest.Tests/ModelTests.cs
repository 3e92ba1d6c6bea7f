/*
 * Exercises the model classes and one dialog through their public members: options, filters, user
 * lists, timelines and event stacks. Each file-backed type is saved to a temporary file or string
 * and read back, and the test asserts that its state survives. The helpers build statuses, users
 * and event payloads with only the fields the tests read. Dialog code runs through
 * UiThread.Invoke, so forms, clicks and key messages all happen on the single shared UI thread.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Twitter;
using TwitterTimeLine;
using TwitterUserData;
using Util;
using Xunit;

namespace twitterapitest.Tests
{
    public class ModelTests
    {
        /// <summary>
        /// Builds a status with a fixed source of "web". The user fields are set through user_info,
        /// which the constructor is expected to have created already.
        /// </summary>
        static TwitterStatus Status(string id, string user_id, string screen_name, string text)
        {
            TwitterStatus s = new TwitterStatus();
            s.id = id;
            s.text = text;
            s.source = "web";
            s.user_info.id = user_id;
            s.user_info.screen_name = screen_name;
            return s;
        }

        /// <summary>
        /// Builds a user from its id and sets only the screen name. Callers rely on the other
        /// fields keeping their defaults.
        /// </summary>
        static TwitterUserInfo User(string id, string screen_name)
        {
            TwitterUserInfo u = new TwitterUserInfo(id);
            u.user_info.screen_name = screen_name;
            return u;
        }

        [Fact]
        public void OptionsFileRoundTripKeepsNotificationOptions()
        {
            // GetTempFileName creates an empty file. Save is expected to overwrite it, and the
            // file is deleted at the end of the test.
            string path = Path.GetTempFileName();
            OptionSet o = new OptionSet();
            o.option_filename = path;
            o.notify_timeline.baloon = true;
            o.notify_timeline.list_log_count = 123;
            o.notify_reply.notify_sound = "reply.wav";
            o.notify_event.log = true;
            o.notify_event.image_index = 3;
            o.web_search_lang = "en";
            o.user_list_sort = 8;
            o.auto_connect = true;
            o.login_password = "alicepass";
            o.access_token_secret = "tokensecret";
            // Save writes to option_filename, so that field must be set before this call.
            Assert.True(o.Save());
            // The password and the token secret are not in the file as plain text
            string text = File.ReadAllText(path);
            Assert.DoesNotContain("alicepass", text);
            Assert.DoesNotContain("tokensecret", text);

            // The constructor that takes a path reads the file. Every value set above must come
            // back unchanged.
            OptionSet r = new OptionSet(path);
            Assert.True(r.notify_timeline.baloon);
            Assert.Equal(123, r.notify_timeline.list_log_count);
            Assert.Equal("reply.wav", r.notify_reply.notify_sound);
            Assert.True(r.notify_event.log);
            Assert.Equal(3, r.notify_event.image_index);
            // notify_archives was never set, so it must come back with its default rather than a
            // value taken from a neighbouring notify block.
            Assert.False(r.notify_archives.baloon);
            // The elements after the notify blocks are still read.
            Assert.Equal("en", r.web_search_lang);
            Assert.Equal(8, r.user_list_sort);
            Assert.Equal("alicepass", r.login_password);
            Assert.Equal("tokensecret", r.access_token_secret);
            // A file that holds the password unprotected is still read
            File.WriteAllText(path, "<options><login_password>plainpass</login_password></options>");
            Assert.Equal("plainpass", new OptionSet(path).login_password);
            File.Delete(path);
        }

        [Fact]
        public void FilterSettingsFileRoundTrip()
        {
            TimeLineFilter f = new TimeLineFilter();
            f.name = "tab";
            f.Add(new TimeLineFilterSet(0, "alice"));
            f.Add(new TimeLineFilterSet(13, "a+b"));
            f.notify.list_log_count = 77;
            StringWriter sw = new StringWriter();
            XmlTextWriter w = new XmlTextWriter(sw);
            w.WriteStartElement("filters");
            f.Save(w);
            // A default filter is written between two copies of f. The expected count of 2 below
            // means it is not returned by Load.
            new TimeLineFilter().Save(w);
            f.Save(w);
            w.WriteEndElement();
            w.Close();

            // Read as Form1.LoadFilterSettings does.
            ArrayList loaded = new ArrayList();
            XmlTextReader xml = new XmlTextReader(new StringReader(sw.ToString()));
            // Positions the reader on the filters element. The loop then stops at its end tag, so
            // later content is never read.
            Assert.True(XmlReaderUtil.SeekStartElement(xml, "filters"));
            while (xml.Read() && !XmlReaderUtil.IsEndElement(xml, "filters"))
            {
                if (xml.NodeType == XmlNodeType.Element && xml.Name == "filter")
                {
                    TimeLineFilter t = new TimeLineFilter();
                    // Only filters whose Load returns true are kept. That is how the empty filter
                    // written above drops out.
                    if (t.Load(xml)) { loaded.Add(t); }
                }
            }
            // loaded[1] is the second copy of f. Reading it checks that the default filter in
            // between left the reader aligned on the next element.
            Assert.Equal(2, loaded.Count);
            TimeLineFilter l = (TimeLineFilter)loaded[1];
            Assert.Equal("tab", l.name);
            Assert.Equal(2, l.filter.Count);
            Assert.Equal(13, ((TimeLineFilterSet)l.filter[1]).filter_type);
            Assert.Equal("a+b", ((TimeLineFilterSet)l.filter[1]).keyword);
            Assert.Equal(77, l.notify.list_log_count);
        }

        [Fact]
        public void FilterSetCheckByType()
        {
            // The user has id "1", screen name "Alice" and one keyword. The filter sets below are
            // checked against these three values.
            TwitterUserInfo alice = User("1", "Alice");
            alice.keyword.Add("friends");

            // The keyword "alice" is lowercase but still matches the screen name "Alice", and
            // "friends" matches the user's keyword list.
            Assert.True(new TimeLineFilterSet(0, "alice").Check(alice, "x"));
            Assert.True(new TimeLineFilterSet(0, "friends").Check(alice, "x"));
            Assert.False(new TimeLineFilterSet(0, "bob").Check(alice, "x"));
            Assert.True(new TimeLineFilterSet(1, "Alice").Check(alice, "x"));
            // With "foo+bar", both parts must appear in the text, in any order and case. "BAR and
            // foo" passes, while "foo only" fails.
            Assert.True(new TimeLineFilterSet(10, "foo+bar").Check(alice, "BAR and foo"));
            Assert.False(new TimeLineFilterSet(10, "foo+bar").Check(alice, "foo only"));
            // An empty keyword must never match, even though an empty string is contained in every
            // text.
            Assert.False(new TimeLineFilterSet(10, "").Check(alice, "anything"));
            Assert.True(new TimeLineFilterSet(13, "spam").Check(alice, "spam here"));
            // Types 11 and 12 are expected to fail here even though the text contains the keyword.
            Assert.False(new TimeLineFilterSet(11, "x").Check(alice, "x"));
            Assert.False(new TimeLineFilterSet(12, "a/b").Check(alice, "a/b"));
        }

        [Fact]
        public void UserListFollowStatesFromIds()
        {
            TwitterUserList list = new TwitterUserList();
            list.user_list.Add(User("1", "a"));
            list.user_list.Add(User("4", "d"));
            ((TwitterUserInfo)list.user_list[1]).follow_stat = 3;

            TwitterUserList changed = new TwitterUserList();
            // The first list holds ids 1 and 2, the second holds 2 and 3. User 4 is in neither
            // list, and user 2 is in both.
            list.UpdateFollowStatus(new ArrayList(new string[] { "1", "2" }), new ArrayList(new string[] { "2", "3" }), ref changed);

            // The expected states are 1 for an id in the first list only, 3 for both lists, 2 for
            // the second list only and 0 for neither. User 4 goes from 3 to 0 in this way.
            Assert.Equal(1, ((TwitterUserInfo)list.user_list[list.Search("1")]).follow_stat);
            Assert.Equal(3, ((TwitterUserInfo)list.user_list[list.Search("2")]).follow_stat);
            Assert.Equal(2, ((TwitterUserInfo)list.user_list[list.Search("3")]).follow_stat);
            Assert.Equal(0, ((TwitterUserInfo)list.user_list[list.Search("4")]).follow_stat);
            // Ids that were not yet in the list are added as new users with an empty screen name.
            Assert.Equal("", ((TwitterUserInfo)list.user_list[list.Search("3")]).user_info.screen_name);
            // All four users are expected to be reported through changed, both the two new ones
            // and the two whose state changed.
            Assert.Equal(4, changed.user_list.Count);
        }

        [Fact]
        public void UserListWriteAndLoadKeepsStateAndKeywords()
        {
            TwitterUserList list = new TwitterUserList();
            list.user_list.Add(User("1", "a"));
            list.user_list.Add(User("2", "b"));
            ((TwitterUserInfo)list.user_list[0]).follow_stat = 3;
            ((TwitterUserInfo)list.user_list[1]).visible = false;
            list.SetKeyword("1", new ArrayList(new string[] { "x", "y" }));
            list.AddKeyword("2", new ArrayList(new string[] { "y", "z" }));
            // The keywords are x and y from SetKeyword plus y and z from AddKeyword. The shared y
            // is counted once, which gives 3.
            Assert.Equal(3, list.using_keyword_list.Count);
            string path = Path.GetTempFileName();
            // Write takes the path plus a second string argument.
            list.Write(path, "9");

            TwitterUserList r = new TwitterUserList();
            r.Load(path);
            Assert.Equal(2, r.user_list.Count);
            // The search uses "A" while the stored screen name is "a", so the test expects the
            // lookup to ignore case.
            TwitterUserInfo a = (TwitterUserInfo)r.user_list[r.SearchByScreenName("A")];
            Assert.Equal(3, a.follow_stat);
            Assert.Equal(new object[] { "x", "y" }, a.keyword.ToArray());
            Assert.False(((TwitterUserInfo)r.user_list[1]).visible);
            Assert.Equal(3, r.using_keyword_list.Count);
            // Users read back from the file must not be reported as new.
            Assert.Empty(r.GetNewUser());
            File.Delete(path);
        }

        [Fact]
        public void TimeLineAddSearchFavoriteAndNotReadCounts()
        {
            TimeLine tl = new TimeLine();
            // With a limit of 3, the three statuses added first already fill the timeline.
            tl.limit = 3;
            TwitterStatus rt = Status("5", "1", "a", "RT");
            rt.retweeted_status.id = "2";
            ArrayList l = new ArrayList(new object[] { Status("3", "1", "a", "x"), rt, Status("10", "2", "b", "y") });
            tl.Add(ref l);
            ArrayList l2 = new ArrayList(new object[] { Status("3", "1", "a", "x"), Status("1", "1", "a", "old") });
            tl.Add(ref l2);
            // The test expects l2 to still hold both entries after Add, even though neither of
            // them ends up in the timeline.
            Assert.Equal(2, l2.Count);
            // The timeline is ordered by id, newest first. The duplicate "3" is not added again,
            // and "1" is older than everything held once the limit of 3 is reached.
            Assert.Equal(new string[] { "10", "5", "3" }, Array.ConvertAll(tl.timeline.ToArray(), s => ((TwitterStatus)s).id));

            // The search for "2" finds the retweet through its retweeted_status id, while "1" was
            // never kept.
            Assert.Same(rt, tl.Search("2"));
            Assert.Null(tl.Search("1"));
            tl.SetFavorites("2", true);
            Assert.True(rt.favorited);
            Assert.True(tl.ContainsUserStatus("b"));
            // Removing the only status by user "b" must make ContainsUserStatus false for "b".
            tl.Remove("10");
            Assert.False(tl.ContainsUserStatus("b"));

            // The two calls are expected to leave the count at 4.
            tl.NotReadCountAdd(5, 2);
            tl.NotReadCountAdd(1);
            Assert.Equal(4, tl.not_read_count);
            // Subtracting 9 from 4 would give -5, but the count must stop at 0.
            tl.NotReadCountMinus(9);
            Assert.Equal(0, tl.not_read_count);
        }

        [Fact]
        public void FilterTimeLineDropsNgWordsSourcesAndRetweets()
        {
            TwitterStatus by_source = Status("2", "7", "b", "hello");
            by_source.source = "<a href=\"http://bot.example/\">botclient</a>";
            TwitterStatus rt = Status("3", "7", "b", "RT @c: hi");
            rt.retweeted_status.id = "1";
            ArrayList atl = new ArrayList(new object[] {
                Status("1", "7", "b", "buy SPAM now"), by_source, rt,
                Status("4", "9", "me", "spam of mine"), Status("5", "7", "b", "fine"), Status("", "7", "b", "") });
            // Both lists start with an empty entry, which must not match every status or every
            // source.
            ArrayList ng = new ArrayList(new string[] { "", "spam" });
            ArrayList sources = new ArrayList(new string[] { "", "botclient" });

            // The final true argument removes retweets. Status "4" belongs to user "9", the id
            // passed as the viewer, so it stays even though it contains "spam".
            TwitterUtil.FilterTimeLine(ref atl, "9", ng, sources, true);
            // Status "1" is dropped for "SPAM" in any case, "2" for its source name inside the
            // link markup, "3" as a retweet, and the last one with an empty id and text. Only "4"
            // and "5" remain.
            Assert.Equal(new string[] { "4", "5" }, Array.ConvertAll(atl.ToArray(), s => ((TwitterStatus)s).id));

            TwitterDirectMessage dm = new TwitterDirectMessage();
            dm.id = "1"; dm.sender_id = "7"; dm.text = "spam";
            // A true result means the message is filtered. The same ng word no longer filters it
            // once the sender is the viewer "9".
            Assert.True(TwitterUtil.FilterDirectMessageInner(dm, "9", ng));
            dm.sender_id = "9";
            Assert.False(TwitterUtil.FilterDirectMessageInner(dm, "9", ng));
            // The text is cut after 3 characters and the suffix is appended.
            Assert.Equal("abc...", TwitterUtil.CutString("abcdef", 3, "..."));
        }

        [Fact]
        public void EventStackRefusesDuplicatesAndRoundTrips()
        {
            EventStack events = new EventStack();
            // With a limit of 2, the four Add calls below also check that older entries are pushed
            // out.
            events.limit = 2;
            Assert.True(events.Add(Event("favorite", "1", "100")));
            // An event with the same type, source and status counts as a duplicate and is refused.
            Assert.False(events.Add(Event("favorite", "1", "100")));
            Assert.True(events.Add(Event("favorite", "2", "100")));
            Assert.True(events.Add(Event("follow", "1", null)));
            // Three events were accepted, but only 2 are kept.
            Assert.Equal(2, events.event_list.Count);

            string path = Path.GetTempFileName();
            events.Write(path);
            EventStack r = new EventStack();
            r.Load(path);
            // Index 1 is the favorite from user "2". This means the follow, added last, comes
            // first and the first favorite was dropped.
            EventStack.EventData e = (EventStack.EventData)r.event_list[1];
            Assert.Equal(EventStack.EventData.EVENTDATA_TYPE.EV_FAVORITES, e.data_type);
            Assert.Equal("2", e.source.id);
            Assert.Equal("t100", e.text);
            // Duplicate detection still works on events read back from the file.
            Assert.False(r.Add(Event("favorite", "2", "100")));
            File.Delete(path);
        }

        static EventStack.EventData Event(string type, string source_id, string status_id)
        {
            // Builds a dictionary shaped like an event payload: an event name, a source and a
            // target user, and an optional target object for the status.
            var json = new System.Collections.Generic.Dictionary<string, object>();
            json["event"] = type;
            json["source"] = UserJson(source_id);
            json["target"] = UserJson("9");
            if (status_id != null)
            {
                var st = new System.Collections.Generic.Dictionary<string, object>();
                st["id"] = status_id;
                st["text"] = "t" + status_id;
                json["target_object"] = st;
            }
            return new EventStack.EventData(json);
        }

        static System.Collections.Generic.Dictionary<string, object> UserJson(string id)
        {
            var u = new System.Collections.Generic.Dictionary<string, object>();
            foreach (string k in new string[] { "id", "screen_name", "name", "location", "description", "profile_image_url", "url", "protected", "followers_count", "friends_count", "favourites_count", "statuses_count", "listed_count", "time_zone" })
            {
                // Every user field gets "u" plus the id, except id itself and protected, which is
                // set to "false".
                u[k] = k == "id" ? id : k == "protected" ? "false" : "u" + id;
            }
            return u;
        }

        [Fact]
        public void CustomFilterDlgEditsACopyOfTheFilter()
        {
            TimeLineFilter f = new TimeLineFilter();
            f.name = "tab";
            f.Add(new TimeLineFilterSet(0, "alice"));
            f.Add(new TimeLineFilterSet(13, "spam"));
            f.Add(new TimeLineFilterSet(12, "bob/list"));

            CustomFilterDlg dlg = new CustomFilterDlg(f, new ArrayList(new string[] { "kw" }));
            // The dialog is shown and its private OK button clicked on the shared UI thread. The
            // assertions run afterwards on the test thread.
            UiThread.Invoke(() =>
            {
                dlg.Show();
                ((Button)typeof(CustomFilterDlg).GetField("btn_ok", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dlg)).PerformClick();
                return true;
            });

            Assert.Equal(DialogResult.OK, dlg.DialogResult);
            // Clicking OK must leave edit_filter with its own filter list, so the edits never
            // change f's list.
            Assert.NotSame(f.filter, dlg.edit_filter.filter);
            Assert.Equal("tab", dlg.edit_filter.name);
            Assert.Equal(new int[] { 0, 13, 12 }, Array.ConvertAll(dlg.edit_filter.filter.ToArray(), s => ((TimeLineFilterSet)s).filter_type));
            Assert.Equal("bob/list", ((TimeLineFilterSet)dlg.edit_filter.filter[2]).keyword);
            Assert.NotNull(new VersionInfo("a", "1", "m").Icon);

            // Enter in the keyword box adds the condition and leaves the dialog open. After the only
            // row was double-clicked for update and deleted, the next keyword is added again.
            CustomFilterDlg add = new CustomFilterDlg(new ArrayList());
            // Reads a private instance field of the dialog by name, so the test can reach its
            // controls.
            Func<string, object> field = name => typeof(CustomFilterDlg).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(add);
            ListBox rows = (ListBox)field("listbox_filterset");
            UiThread.Invoke(() =>
            {
                add.Show();
                ComboBox keyword = (ComboBox)field("cb_filter_keyword");
                keyword.Focus();
                keyword.Text = "first";
                // As the message loop does: a key that no dialog key takes reaches the control
                Message m = Message.Create(keyword.Handle, 0x0100, (IntPtr)Keys.Enter, IntPtr.Zero);
                // The control first offers the message to its preprocessing, which covers dialog
                // keys. It only goes to the window procedure if nothing consumed it there.
                if (keyword.PreProcessControlMessage(ref m) != PreProcessControlState.MessageProcessed)
                {
                    // WndProc is protected, so it is called through reflection, in the same way
                    // the message loop would deliver the message.
                    typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(keyword, new object[] { m });
                }
                // DialogResult stays None, so Enter added a row without closing the dialog.
                Assert.Equal(DialogResult.None, add.DialogResult);
                Assert.Equal(new object[] { "ユーザーID first" }, rows.Items.Cast<object>());

                rows.SelectedIndex = 0;
                // The double-click on the selected row puts it in update mode. The delete click
                // then removes it, so the update click that follows must add "second" as a new
                // row.
                typeof(ListBox).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(rows, new object[] { EventArgs.Empty });
                ((Button)field("btn_filter_item_delete")).PerformClick();
                keyword.Text = "second";
                ((Button)field("btn_filter_item_update")).PerformClick();
                add.Close();
                return true;
            });
            // The list box is read after the dialog was closed. It must hold only the row added
            // after the delete.
            Assert.Equal(new object[] { "ユーザーID second" }, rows.Items.Cast<object>());
        }
    }
}

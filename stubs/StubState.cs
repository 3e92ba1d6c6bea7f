// Stand-in for the Twitter service: the state the stub keeps in memory (users, statuses, direct
// messages, follows, blocks, favorites, lists, tokens, short URLs, uploaded images) and what the
// API calls do to it. Every method is called under lock (state).
using System;
using System.Collections.Generic;
using System.IO;

namespace TwitterStub
{
    public class StubUser
    {
        public long id;
        public string screen_name, password, name;
        public List<StubUser> following = new List<StubUser>();
        public List<StubUser> blocking = new List<StubUser>();
        public List<StubStatus> favorites = new List<StubStatus>();
    }

    public class StubStatus
    {
        public long id;
        public StubUser user;
        public string text;
        public DateTime created;
        public StubStatus reply_to;
        public StubUser reply_to_user;
        public StubStatus retweeted;
    }

    public class StubDM
    {
        public long id;
        public StubUser sender, recipient;
        public string text;
        public DateTime created;
    }

    public class StubList
    {
        public long id;
        public StubUser owner;
        public string slug;
        public List<StubUser> members = new List<StubUser>();
    }

    public class StubState
    {
        public List<StubUser> users = new List<StubUser>();
        public List<StubStatus> statuses = new List<StubStatus>();   // 古い順
        public List<StubDM> dms = new List<StubDM>();
        public List<StubList> lists = new List<StubList>();
        public Dictionary<string, string[]> tokens = new Dictionary<string, string[]>();   // token -> { user id, secret }
        public Dictionary<string, int[]> calls = new Dictionary<string, int[]>();          // token -> { hour, count }
        public Dictionary<string, string> short_urls = new Dictionary<string, string>();  // code -> long url
        public Dictionary<string, byte[]> images = new Dictionary<string, byte[]>();
        long next_id = 1000;

        /// <summary>
        /// users.txt の形式（user / list / status の行）を読む
        /// </summary>
        public StubState(TextReader data)
        {
            string line;
            List<string[]> follows = new List<string[]>();
            while ((line = data.ReadLine()) != null)
            {
                string[] f = line.Trim().Split(new char[] { ' ' }, 5, StringSplitOptions.RemoveEmptyEntries);
                if (f.Length < 3 || f[0].StartsWith("#")) continue;
                if (f[0] == "user")
                {
                    StubUser u = new StubUser();
                    u.id = users.Count + 1;
                    u.screen_name = f[1];
                    u.password = f[2];
                    u.name = f.Length > 3 ? f[3] : f[1];
                    users.Add(u);
                    if (f.Length > 4) follows.Add(new string[] { f[1], f[4] });
                }
                else if (f[0] == "list" && f.Length > 3)
                {
                    StubList l = new StubList();
                    l.id = lists.Count + 1;
                    l.owner = Find(f[1]);
                    l.slug = f[2];
                    foreach (string m in f[3].Split(',')) if (Find(m) != null) l.members.Add(Find(m));
                    lists.Add(l);
                }
                else if (f[0] == "status")
                {
                    Post(Find(f[1]), line.Trim().Split(new char[] { ' ' }, 3)[2], null);
                }
            }
            foreach (string[] fl in follows)
                foreach (string s in fl[1].Split(','))
                    if (Find(s) != null) Find(fl[0]).following.Add(Find(s));
            // 新しい発言・DM の ID は時計から数え始め、起動し直しても前の回の ID より大きくする
            next_id = Math.Max(next_id, DateTime.UtcNow.Ticks / TimeSpan.TicksPerMillisecond);
        }

        public long NewId() { return ++next_id; }

        /// <summary>
        /// screen_name（大文字小文字を区別しない）か数字の id でユーザーを探す
        /// </summary>
        public StubUser Find(string id_or_sn)
        {
            if (id_or_sn == null) return null;
            foreach (StubUser u in users)
                if (u.id.ToString() == id_or_sn || string.Equals(u.screen_name, id_or_sn, StringComparison.OrdinalIgnoreCase)) return u;
            return null;
        }

        public StubStatus FindStatus(string id)
        {
            foreach (StubStatus s in statuses) if (s.id.ToString() == id) return s;
            return null;
        }

        public List<StubUser> Followers(StubUser u)
        {
            List<StubUser> r = new List<StubUser>();
            foreach (StubUser x in users) if (x.following.Contains(u)) r.Add(x);
            return r;
        }

        public StubStatus Post(StubUser u, string text, StubStatus reply_to)
        {
            StubStatus s = new StubStatus();
            s.id = NewId();
            s.user = u;
            s.text = text;
            s.created = DateTime.UtcNow;
            s.reply_to = reply_to;
            if (reply_to != null) s.reply_to_user = reply_to.user;
            statuses.Add(s);
            return s;
        }

        public bool Mentions(StubStatus s, StubUser u)
        {
            // A status counts as mentioning a user here whenever its text contains @ and the
            // screen name anywhere, ignoring case, so @alice also matches inside @alicebob.
            // Twitter counts a mention only when the name ends at a word boundary.
            return s.reply_to_user == u || s.text.IndexOf("@" + u.screen_name, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        public delegate bool StatusFilter(StubStatus s);

        /// <summary>
        /// 条件に合う発言を新しい順に count 件
        /// </summary>
        public List<StubStatus> Select(StatusFilter f, int count)
        {
            List<StubStatus> r = new List<StubStatus>();
            for (int i = statuses.Count - 1; i >= 0 && r.Count < count; i--)
                if (f(statuses[i])) r.Add(statuses[i]);
            return r;
        }

        public int ListedCount(StubUser u)
        {
            int n = 0;
            foreach (StubList l in lists) if (l.members.Contains(u)) n++;
            return n;
        }

        public int StatusesCount(StubUser u)
        {
            int n = 0;
            foreach (StubStatus s in statuses) if (s.user == u) n++;
            return n;
        }

        public StubList FindList(string owner, string slug)
        {
            foreach (StubList l in lists)
                if (l.owner == Find(owner) && l.slug == slug) return l;
            return null;
        }

        /// <summary>
        /// 検索語: 空白区切りの語はすべて一致、OR でつないだ組はどれか一致。from:名前 は発言者
        /// </summary>
        public bool Match(StubStatus s, string q)
        {
            // Each word matches as a substring anywhere in the text, so ja also matches inside
            // japan. Twitter search matches whole words.
            foreach (string group in (" " + q + " ").Split(new string[] { " OR " }, StringSplitOptions.None))
            {
                bool all = group.Trim().Length > 0;
                foreach (string w in group.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    if (w.StartsWith("from:"))
                        all &= string.Equals(s.user.screen_name, w.Substring(5), StringComparison.OrdinalIgnoreCase);
                    else
                        all &= s.text.IndexOf(w, StringComparison.OrdinalIgnoreCase) >= 0;
                }
                if (all) return true;
            }
            return false;
        }
    }
}

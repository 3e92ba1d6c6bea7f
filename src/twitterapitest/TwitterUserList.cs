using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Xml;
using Twitter;
using Util;

namespace TwitterUserData
{
    /// <summary>
    /// One user of the user list. follow_stat: 0 none, 1 I follow only, 2 they follow me only,
    /// 3 mutual (bit 1 = I follow, bit 2 = they follow me).
    /// </summary>
    public class TwitterUserInfo
    {
        public TwitterUser user_info;
        public ArrayList keyword = new ArrayList();
        public int follow_stat;
        public int reply_count;
        public bool visible = true;
        /// <summary>
        /// この起動中にリストに加わったユーザー (新着)
        /// </summary>
        public bool is_new = true;

        public TwitterUserInfo(string _id)
        {
            user_info = new TwitterUser();
            user_info.id = _id;
        }

        public TwitterUserInfo(TwitterUser _user)
        {
            user_info = _user;
        }

        public void Update(TwitterUser _user)
        {
            user_info = _user;
        }
    }

    /// <summary>
    /// The known users keyed by user id, with the keywords the user gave them.
    /// </summary>
    public class TwitterUserList
    {
        public ArrayList user_list = new ArrayList();
        /// <summary>
        /// Every keyword in use, once each.
        /// </summary>
        public ArrayList using_keyword_list = new ArrayList();

        /// <summary>
        /// Index of the user with this id, or -1.
        /// </summary>
        public int Search(string _id)
        {
            lock (user_list.SyncRoot)
            {
                for (int i = 0; i < user_list.Count; i++)
                {
                    if (((TwitterUserInfo)user_list[i]).user_info.id == _id)
                    {
                        return i;
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Index of the status's author. Search results carry no user id, so the screen name is
        /// used then.
        /// </summary>
        public int Search(TwitterStatus _status)
        {
            if (_status.user_info.id == "" || _status.user_info.id == "0")
            {
                return SearchByScreenName(_status.user_info.screen_name);
            }
            return Search(_status.user_info.id);
        }

        public int SearchByScreenName(string _screen_name)
        {
            lock (user_list.SyncRoot)
            {
                for (int i = 0; i < user_list.Count; i++)
                {
                    if (String.Compare(((TwitterUserInfo)user_list[i]).user_info.screen_name, _screen_name, true) == 0)
                    {
                        return i;
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Replaces the user's keywords.
        /// </summary>
        public void SetKeyword(string _id, ArrayList _keywords)
        {
            int i = Search(_id);
            if (i < 0) { return; }
            ((TwitterUserInfo)user_list[i]).keyword = new ArrayList(_keywords);
            UpdateUsingKeywordList();
        }

        /// <summary>
        /// Adds the keywords the user does not have yet.
        /// </summary>
        public void AddKeyword(string _id, ArrayList _keywords)
        {
            int i = Search(_id);
            if (i < 0) { return; }
            foreach (string k in _keywords)
            {
                if (!((TwitterUserInfo)user_list[i]).keyword.Contains(k))
                {
                    ((TwitterUserInfo)user_list[i]).keyword.Add(k);
                }
            }
            UpdateUsingKeywordList();
        }

        /// <summary>
        /// The users of _users whose screen name, name or a keyword contains _text (ignoring case).
        /// An empty _text gives them all.
        /// </summary>
        public ArrayList GetFilter(string _text, ArrayList _users)
        {
            string text = _text.Trim();
            ArrayList ret = new ArrayList();
            foreach (TwitterUserInfo u in _users)
            {
                bool hit = (text == ""
                    || u.user_info.screen_name.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0
                    || u.user_info.name.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0);
                foreach (string k in u.keyword)
                {
                    if (k.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0) { hit = true; }
                }
                if (hit) { ret.Add(u); }
            }
            return ret;
        }

        public ArrayList GetNewUser()
        {
            ArrayList ret = new ArrayList();
            foreach (TwitterUserInfo u in user_list)
            {
                if (u.is_new) { ret.Add(u); }
            }
            return ret;
        }

        public ArrayList GetUserByFollowStatus(int _follow_stat)
        {
            ArrayList ret = new ArrayList();
            foreach (TwitterUserInfo u in user_list)
            {
                if (u.follow_stat == _follow_stat) { ret.Add(u); }
            }
            return ret;
        }

        public ArrayList GetUserEmptyKeyword()
        {
            ArrayList ret = new ArrayList();
            foreach (TwitterUserInfo u in user_list)
            {
                if (u.keyword.Count == 0) { ret.Add(u); }
            }
            return ret;
        }

        /// <summary>
        /// Sets every user's follow_stat from the friend and follower ids (strings). Ids not yet
        /// listed are added with only their id (screen_name "" marks a profile still to fetch).
        /// Every user whose state changed, or who was added, goes into _changed.
        /// </summary>
        public void UpdateFollowStatus(ArrayList _friends, ArrayList _followers, ref TwitterUserList _changed)
        {
            Hashtable stat = new Hashtable();
            foreach (string id in _friends) { stat[id] = 1; }
            foreach (string id in _followers) { stat[id] = (stat.ContainsKey(id) ? (int)stat[id] : 0) | 2; }

            lock (user_list.SyncRoot)
            {
                foreach (TwitterUserInfo u in user_list)
                {
                    int st = stat.ContainsKey(u.user_info.id) ? (int)stat[u.user_info.id] : 0;
                    stat.Remove(u.user_info.id);
                    if (u.follow_stat != st)
                    {
                        u.follow_stat = st;
                        _changed.user_list.Add(u);
                    }
                }
                ArrayList ids = new ArrayList(_friends);
                ids.AddRange(_followers);
                foreach (string id in ids)
                {
                    if (!stat.ContainsKey(id)) { continue; }
                    TwitterUserInfo u = new TwitterUserInfo(id);
                    u.follow_stat = (int)stat[id];
                    stat.Remove(id);
                    user_list.Add(u);
                    _changed.user_list.Add(u);
                }
            }
        }

        /// <summary>
        /// Writes the list under a root "userlist"; Load reads it back.
        /// </summary>
        public void Write(string _path, string _my_id)
        {
            XmlTextWriter xtw = new XmlTextWriter(_path, Encoding.UTF8);
            xtw.Formatting = Formatting.Indented;
            xtw.WriteStartDocument(true);
            xtw.WriteStartElement("userlist");
            xtw.WriteAttributeString("id", _my_id);
            lock (user_list.SyncRoot)
            {
                foreach (TwitterUserInfo u in user_list)
                {
                    xtw.WriteStartElement("userinfo");
                    TwitterXmlParser.WriteUserInfoXml(xtw, u.user_info, "user");
                    xtw.WriteElementString("follow_stat", u.follow_stat.ToString());
                    XmlWriterUtil.WriteElementStringIsNotEmpty(xtw, "keyword", String.Join(" ", (string[])u.keyword.ToArray(typeof(string))));
                    xtw.WriteElementString("reply_count", u.reply_count.ToString());
                    xtw.WriteElementString("visible", (u.visible ? "true" : "false"));
                    xtw.WriteEndElement();
                }
            }
            xtw.WriteEndElement();
            xtw.WriteEndDocument();
            xtw.Close();
        }

        /// <summary>
        /// Adds the users of a file written by Write. Loaded users are not new. A missing or
        /// broken file adds what could be read.
        /// </summary>
        public void Load(string _path)
        {
            if (!File.Exists(_path)) { return; }
            XmlTextReader xtr = null;
            try
            {
                xtr = new XmlTextReader(new StringReader(File.ReadAllText(_path, Encoding.UTF8)));
                TwitterUserInfo u = null;
                while (xtr.Read())
                {
                    if (XmlReaderUtil.IsEndElement(xtr, "userinfo"))
                    {
                        if (u.user_info.id != "" && Search(u.user_info.id) < 0) { user_list.Add(u); }
                        continue;
                    }
                    if (xtr.NodeType != XmlNodeType.Element) { continue; }
                    switch (xtr.Name)
                    {
                        case "userinfo": u = new TwitterUserInfo(""); u.is_new = false; break;
                        case "user": u.user_info = TwitterXmlParser.ParseUserData(xtr, "user"); break;
                        case "follow_stat": u.follow_stat = XmlReaderUtil.ReadAsInt(xtr, 0); break;
                        case "keyword":
                            foreach (string k in XmlReaderUtil.ReadAsString(xtr, "").Split(" ".ToCharArray()))
                            {
                                if (k != "" && !u.keyword.Contains(k)) { u.keyword.Add(k); }
                            }
                            break;
                        case "reply_count": u.reply_count = XmlReaderUtil.ReadAsInt(xtr, 0); break;
                        case "visible": u.visible = XmlReaderUtil.ReadAsBoolean(xtr, true); break;
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                if (xtr != null) { xtr.Close(); }
            }
            UpdateUsingKeywordList();
        }

        private void UpdateUsingKeywordList()
        {
            lock (using_keyword_list.SyncRoot)
            {
                using_keyword_list.Clear();
                foreach (TwitterUserInfo u in user_list)
                {
                    foreach (string k in u.keyword)
                    {
                        if (!using_keyword_list.Contains(k)) { using_keyword_list.Add(k); }
                    }
                }
            }
        }
    }
}

// Stand-in for the Twitter service: writes the stub's state in the shapes the program reads
// (REST v1 XML, the search Atom feed, the user stream's JSON objects).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;

namespace TwitterStub
{
    public class StubFormat
    {
        StubState st;
        public StubFormat(StubState state) { st = state; }

        public static string Date(DateTime t)
        {
            return t.ToString("ddd MMM dd HH:mm:ss +0000 yyyy", CultureInfo.InvariantCulture);
        }

        // Twitter と同じく本文の < > は文字参照にしてから XML に書く
        static string Esc(string s) { return s.Replace("<", "&lt;").Replace(">", "&gt;"); }

        public static string IconUrl(StubUser u)
        {
            return "http://a0.twimg.com/profile_images/" + u.id + "/" + u.screen_name + ".png";
        }

        public delegate void Body(XmlWriter w);

        public static string Xml(Body body)
        {
            StringWriter sw = new StringWriter();
            XmlWriterSettings set = new XmlWriterSettings();
            set.OmitXmlDeclaration = true;
            using (XmlWriter w = XmlWriter.Create(sw, set)) body(w);
            return "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n" + sw.ToString();
        }

        public void User(XmlWriter w, string tag, StubUser u, bool with_status)
        {
            w.WriteStartElement(tag);
            w.WriteElementString("id", u.id.ToString());
            w.WriteElementString("name", u.name);
            w.WriteElementString("screen_name", u.screen_name);
            // Location, description and url are always empty and protected is always false in this
            // stub, whereas the real service returns each user's own profile values.
            w.WriteElementString("location", "");
            w.WriteElementString("description", "");
            w.WriteElementString("profile_image_url", IconUrl(u));
            w.WriteElementString("url", "");
            w.WriteElementString("protected", "false");
            w.WriteElementString("followers_count", st.Followers(u).Count.ToString());
            w.WriteElementString("friends_count", u.following.Count.ToString());
            w.WriteElementString("favourites_count", u.favorites.Count.ToString());
            // The time zone is fixed to Tokyo for every user here, unlike the real service, which
            // reports the zone each user has set.
            w.WriteElementString("time_zone", "Tokyo");
            w.WriteElementString("statuses_count", st.StatusesCount(u).ToString());
            w.WriteElementString("listed_count", st.ListedCount(u).ToString());
            List<StubStatus> last = st.Select(delegate(StubStatus s) { return s.user == u; }, 1);
            if (with_status && last.Count > 0)
            {
                w.WriteStartElement("status");
                w.WriteElementString("created_at", Date(last[0].created));
                w.WriteElementString("id", last[0].id.ToString());
                w.WriteElementString("text", Esc(last[0].text));
                w.WriteEndElement();
            }
            w.WriteEndElement();
        }

        public void Status(XmlWriter w, string tag, StubStatus s, StubUser viewer)
        {
            w.WriteStartElement(tag);
            w.WriteElementString("created_at", Date(s.created));
            w.WriteElementString("id", s.id.ToString());
            w.WriteElementString("text", Esc(s.text));
            // Source is always "web" in this stub, while the real service names the client
            // application that posted the status.
            w.WriteElementString("source", "web");
            w.WriteElementString("in_reply_to_status_id", s.reply_to == null ? "" : s.reply_to.id.ToString());
            w.WriteElementString("in_reply_to_user_id", s.reply_to_user == null ? "" : s.reply_to_user.id.ToString());
            w.WriteElementString("favorited", viewer.favorites.Contains(s) ? "true" : "false");
            w.WriteElementString("in_reply_to_screen_name", s.reply_to_user == null ? "" : s.reply_to_user.screen_name);
            User(w, "user", s.user, false);
            if (s.retweeted != null) Status(w, "retweeted_status", s.retweeted, viewer);
            w.WriteEndElement();
        }

        public string Statuses(List<StubStatus> list, StubUser viewer)
        {
            return Xml(delegate(XmlWriter w)
            {
                w.WriteStartElement("statuses");
                w.WriteAttributeString("type", "array");
                foreach (StubStatus s in list) Status(w, "status", s, viewer);
                w.WriteEndElement();
            });
        }

        public void DM(XmlWriter w, StubDM d)
        {
            w.WriteStartElement("direct_message");
            w.WriteElementString("id", d.id.ToString());
            w.WriteElementString("sender_id", d.sender.id.ToString());
            w.WriteElementString("text", Esc(d.text));
            w.WriteElementString("recipient_id", d.recipient.id.ToString());
            w.WriteElementString("created_at", Date(d.created));
            w.WriteElementString("sender_screen_name", d.sender.screen_name);
            w.WriteElementString("recipient_screen_name", d.recipient.screen_name);
            User(w, "sender", d.sender, false);
            User(w, "recipient", d.recipient, false);
            w.WriteEndElement();
        }

        public string Ids(List<StubUser> list)
        {
            return Xml(delegate(XmlWriter w)
            {
                w.WriteStartElement("id_list");
                w.WriteStartElement("ids");
                foreach (StubUser u in list) w.WriteElementString("id", u.id.ToString());
                w.WriteEndElement();
                // Both cursors are always 0, so the whole id list comes back as a single page,
                // whereas the real service splits long id lists into pages linked by these
                // cursors.
                w.WriteElementString("next_cursor", "0");
                w.WriteElementString("previous_cursor", "0");
                w.WriteEndElement();
            });
        }

        /// <summary>
        /// 検索結果の Atom
        /// </summary>
        public string Atom(List<StubStatus> list)
        {
            return Xml(delegate(XmlWriter w)
            {
                w.WriteStartElement("feed", "http://www.w3.org/2005/Atom");
                w.WriteAttributeString("xmlns", "twitter", null, "http://api.twitter.com/");
                w.WriteElementString("title", "search");
                foreach (StubStatus s in list)
                {
                    w.WriteStartElement("entry");
                    w.WriteElementString("id", "tag:search.twitter.com,2005:" + s.id);
                    w.WriteStartElement("link");
                    w.WriteAttributeString("type", "text/html");
                    w.WriteAttributeString("href", "http://twitter.com/" + s.user.screen_name + "/statuses/" + s.id);
                    w.WriteAttributeString("rel", "alternate");
                    w.WriteEndElement();
                    w.WriteElementString("title", s.text);
                    w.WriteElementString("updated", s.created.ToString("yyyy-MM-dd'T'HH:mm:ss'Z'", CultureInfo.InvariantCulture));
                    w.WriteStartElement("link");
                    w.WriteAttributeString("type", "image/png");
                    w.WriteAttributeString("href", IconUrl(s.user));
                    w.WriteAttributeString("rel", "image");
                    w.WriteEndElement();
                    // As in the REST output, the search feed's source is always "web" here rather
                    // than the posting client.
                    w.WriteElementString("source", "http://api.twitter.com/", "web");
                    w.WriteStartElement("author");
                    w.WriteElementString("name", s.user.screen_name + " (" + s.user.name + ")");
                    w.WriteElementString("uri", "http://twitter.com/" + s.user.screen_name);
                    w.WriteEndElement();
                    w.WriteEndElement();
                }
                w.WriteEndElement();
            });
        }

        #region user stream (JSON)
        public Dictionary<string, object> JUser(StubUser u)
        {
            Dictionary<string, object> d = new Dictionary<string, object>();
            d["id"] = u.id;
            d["screen_name"] = u.screen_name;
            d["name"] = u.name;
            // These JSON user fields are fixed in the same way as the XML ones: empty location and
            // description, null url and protected false, unlike the real service's per-user
            // values.
            d["location"] = "";
            d["description"] = "";
            d["profile_image_url"] = IconUrl(u);
            d["url"] = null;
            d["protected"] = false;
            d["followers_count"] = st.Followers(u).Count;
            d["friends_count"] = u.following.Count;
            d["favourites_count"] = u.favorites.Count;
            d["statuses_count"] = st.StatusesCount(u);
            d["listed_count"] = st.ListedCount(u);
            d["time_zone"] = "Tokyo";
            return d;
        }

        public Dictionary<string, object> JStatus(StubStatus s, StubUser viewer)
        {
            Dictionary<string, object> d = new Dictionary<string, object>();
            d["id"] = s.id;
            d["text"] = Esc(s.text);
            d["source"] = "web";
            d["in_reply_to_status_id"] = s.reply_to == null ? null : (object)s.reply_to.id;
            d["in_reply_to_user_id"] = s.reply_to_user == null ? null : (object)s.reply_to_user.id;
            d["in_reply_to_screen_name"] = s.reply_to_user == null ? null : s.reply_to_user.screen_name;
            d["retweet_count"] = st.Select(delegate(StubStatus x) { return x.retweeted == s; }, int.MaxValue).Count;
            d["created_at"] = Date(s.created);
            d["favorited"] = viewer.favorites.Contains(s);
            d["user"] = JUser(s.user);
            if (s.retweeted != null) d["retweeted_status"] = JStatus(s.retweeted, viewer);
            return d;
        }

        public Dictionary<string, object> JDM(StubDM m)
        {
            Dictionary<string, object> d = new Dictionary<string, object>();
            d["id"] = m.id;
            d["text"] = Esc(m.text);
            d["created_at"] = Date(m.created);
            d["sender_id"] = m.sender.id;
            d["sender_screen_name"] = m.sender.screen_name;
            d["sender"] = JUser(m.sender);
            d["recipient_id"] = m.recipient.id;
            d["recipient_screen_name"] = m.recipient.screen_name;
            d["recipient"] = JUser(m.recipient);
            Dictionary<string, object> r = new Dictionary<string, object>();
            r["direct_message"] = d;
            return r;
        }

        public static Dictionary<string, object> JDelete(string kind, long id, long user_id)
        {
            Dictionary<string, object> o = new Dictionary<string, object>();
            o["id"] = id;
            o["user_id"] = user_id;
            Dictionary<string, object> k = new Dictionary<string, object>();
            k[kind] = o;
            Dictionary<string, object> r = new Dictionary<string, object>();
            r["delete"] = k;
            return r;
        }

        public Dictionary<string, object> JEvent(string ev, StubUser source, StubUser target, object target_object)
        {
            Dictionary<string, object> d = new Dictionary<string, object>();
            d["event"] = ev;
            d["created_at"] = Date(DateTime.UtcNow);
            d["source"] = JUser(source);
            d["target"] = JUser(target);
            if (target_object != null) d["target_object"] = target_object;
            return d;
        }

        #endregion
    }
}

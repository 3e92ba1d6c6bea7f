// Stand-in for the Twitter service: the REST v1 calls the program makes, and the image upload,
// URL shortening/expansion and profile icon services, all computed from the stub's state.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

namespace TwitterStub
{
    public partial class StubServer
    {
        Reply Api(HttpListenerRequest req, string path, List<KeyValuePair<string, string>> prm, NameValueCollection p, string call)
        {
            StubUser me;
            Reply bad = Check(req, path, prm, p, out me);
            if (bad != null) return bad;
            string[] c = call.Split('/');
            lock (state)
            {
                // レートリミット（トークンごとに 1 時間あたり RateLimit 回）
                int hour = (int)((DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds / 3600);
                int[] n;
                if (!state.calls.TryGetValue(p["oauth_token"], out n) || n[0] != hour) state.calls[p["oauth_token"]] = n = new int[] { hour, 0 };
                if (req.HttpMethod == "GET" && ++n[1] > RateLimit) return Error(400, "Rate limit exceeded");
                Reply r = (req.HttpMethod == "GET" ? Get(me, call, p) : Post(me, call, c, p)) ?? Error(404, "Not found");
                r.remaining = Math.Max(RateLimit - n[1], 0);
                r.reset = (hour + 1) * 3600L;
                return r;
            }
        }

        Reply Get(StubUser me, string call, NameValueCollection p)
        {
            int count = Count(p["count"], 20);
            StubUser who = state.Find(p["user_id"] ?? p["screen_name"] ?? p["id"]) ?? me;
            switch (call)
            {
                case "statuses/home_timeline":
                case "statuses/friends_timeline":
                    return new Reply(200, fmt.Statuses(state.Select(delegate(StubStatus s) { return s.user == me || me.following.Contains(s.user); }, count), me));
                case "statuses/mentions":
                    return new Reply(200, fmt.Statuses(state.Select(delegate(StubStatus s) { return state.Mentions(s, me); }, count), me));
                case "statuses/retweets_of_me":
                    return new Reply(200, fmt.Statuses(state.Select(delegate(StubStatus s) { return s.retweeted != null && s.retweeted.user == me; }, count), me));
                case "statuses/retweeted_by_me":
                    return new Reply(200, fmt.Statuses(state.Select(delegate(StubStatus s) { return s.retweeted != null && s.user == me; }, count), me));
                case "statuses/user_timeline":
                    return new Reply(200, fmt.Statuses(state.Select(delegate(StubStatus s) { return s.user == who; }, count), me));
                case "favorites":
                    return new Reply(200, fmt.Statuses(state.Select(delegate(StubStatus s) { return who.favorites.Contains(s); }, count), me));
                case "direct_messages":
                case "direct_messages/sent":
                    {
                        List<StubDM> list = new List<StubDM>();
                        for (int i = state.dms.Count - 1; i >= 0 && list.Count < count; i--)
                            if ((call == "direct_messages" ? state.dms[i].recipient : state.dms[i].sender) == me) list.Add(state.dms[i]);
                        return new Reply(200, StubFormat.Xml(delegate(XmlWriter w)
                        {
                            w.WriteStartElement("direct-messages");
                            w.WriteAttributeString("type", "array");
                            foreach (StubDM d in list) fmt.DM(w, d);
                            w.WriteEndElement();
                        }));
                    }
                case "friends/ids":
                    return new Reply(200, fmt.Ids(who.following));
                case "followers/ids":
                    return new Reply(200, fmt.Ids(state.Followers(who)));
                case "users/show":
                    if (state.Find(p["user_id"] ?? p["screen_name"] ?? p["id"]) == null) return Error(404, "Not found");
                    return new Reply(200, StubFormat.Xml(delegate(XmlWriter w) { fmt.User(w, "user", who, true); }));
                case "users/lookup":
                    {
                        List<StubUser> list = new List<StubUser>();
                        foreach (string id in (p["user_id"] ?? p["screen_name"] ?? "").Split(','))
                            if (state.Find(id) != null && !list.Contains(state.Find(id))) list.Add(state.Find(id));
                        if (list.Count == 0) return Error(404, "Not found");
                        return new Reply(200, StubFormat.Xml(delegate(XmlWriter w)
                        {
                            w.WriteStartElement("users");
                            w.WriteAttributeString("type", "array");
                            foreach (StubUser u in list) fmt.User(w, "user", u, true);
                            w.WriteEndElement();
                        }));
                    }
            }
            // lists/statuses?owner_screen_name=&slug= または {owner}/lists/{slug}/statuses
            Match m = Regex.Match(call, "^(lists/statuses|([^/]+)/lists/([^/]+)/statuses)$");
            if (m.Success)
            {
                StubList l = m.Groups[2].Success ? state.FindList(m.Groups[2].Value, m.Groups[3].Value) : state.FindList(p["owner_screen_name"], p["slug"]);
                if (l == null) return Error(404, "Not found");
                return new Reply(200, fmt.Statuses(state.Select(delegate(StubStatus s) { return l.members.Contains(s.user); }, Count(p["per_page"], 20)), me));
            }
            return null;
        }

        Reply StatusReply(StubStatus s, StubUser me)
        {
            return new Reply(200, StubFormat.Xml(delegate(XmlWriter w) { fmt.Status(w, "status", s, me); }));
        }

        Reply UserReply(StubUser u)
        {
            return new Reply(200, StubFormat.Xml(delegate(XmlWriter w) { fmt.User(w, "user", u, false); }));
        }

        List<StubUser> Audience(StubStatus s)
        {
            List<StubUser> to = state.Followers(s.user);
            to.Add(s.user);
            foreach (StubUser u in state.users) if (state.Mentions(s, u)) to.Add(u);
            return to;
        }

        Reply Post(StubUser me, string call, string[] c, NameValueCollection p)
        {
            string verb = c.Length > 1 ? c[0] + "/" + c[1] : call;
            string arg = c.Length > 2 ? c[2] : (p["user_id"] ?? p["screen_name"] ?? p["id"]);
            StubStatus s = state.FindStatus(arg);
            StubUser u = state.Find(arg);
            switch (verb)
            {
                case "statuses/update":
                    {
                        string text = p["status"];
                        if (string.IsNullOrEmpty(text) || text.Length > 140) return Error(403, "Status is invalid");
                        StubStatus n = state.Post(me, text, state.FindStatus(p["in_reply_to_status_id"]));
                        Push(Audience(n), delegate(StubUser v) { return fmt.JStatus(n, v); });
                        return StatusReply(n, me);
                    }
                case "statuses/destroy":
                    if (s == null) return Error(404, "Not found");
                    if (s.user != me) return Error(403, "Not your status");
                    Push(Audience(s), delegate(StubUser v) { return StubFormat.JDelete("status", s.id, s.user.id); });
                    state.statuses.Remove(s);
                    return StatusReply(s, me);
                case "statuses/retweet":
                    {
                        if (s == null) return Error(404, "Not found");
                        StubStatus orig = s.retweeted ?? s;
                        if (orig.user == me || state.Select(delegate(StubStatus x) { return x.user == me && x.retweeted == orig; }, 1).Count > 0)
                            return Error(403, "Already retweeted");
                        StubStatus n = state.Post(me, "RT @" + orig.user.screen_name + ": " + orig.text, null);
                        n.retweeted = orig;
                        List<StubUser> to = Audience(n);
                        to.Add(orig.user);
                        Push(to, delegate(StubUser v) { return fmt.JStatus(n, v); });
                        return StatusReply(n, me);
                    }
                case "favorites/create":
                case "favorites/destroy":
                    if (s == null) return Error(404, "Not found");
                    bool add = verb == "favorites/create";
                    if (add && !me.favorites.Contains(s)) me.favorites.Add(s);
                    if (!add) me.favorites.Remove(s);
                    Push(new List<StubUser>(new StubUser[] { me, s.user }), delegate(StubUser v) { return fmt.JEvent(add ? "favorite" : "unfavorite", me, s.user, fmt.JStatus(s, v)); });
                    return StatusReply(s, me);
                case "direct_messages/new":
                    {
                        StubUser to = state.Find(p["user_id"] ?? p["screen_name"] ?? p["user"]);
                        if (to == null) return Error(404, "Not found");
                        if (!to.following.Contains(me) || string.IsNullOrEmpty(p["text"])) return Error(403, "Cannot send direct messages to this user");
                        StubDM d = new StubDM();
                        d.id = state.NewId();
                        d.sender = me;
                        d.recipient = to;
                        d.text = p["text"];
                        d.created = DateTime.UtcNow;
                        state.dms.Add(d);
                        Push(new List<StubUser>(new StubUser[] { me, to }), delegate(StubUser v) { return fmt.JDM(d); });
                        return new Reply(200, StubFormat.Xml(delegate(XmlWriter w) { fmt.DM(w, d); }));
                    }
                case "direct_messages/destroy":
                    foreach (StubDM d in state.dms)
                    {
                        if (d.id.ToString() != arg || (d.sender != me && d.recipient != me)) continue;
                        state.dms.Remove(d);
                        Push(new List<StubUser>(new StubUser[] { d.sender, d.recipient }), delegate(StubUser v) { return StubFormat.JDelete("direct_message", d.id, d.sender.id); });
                        return new Reply(200, StubFormat.Xml(delegate(XmlWriter w) { fmt.DM(w, d); }));
                    }
                    return Error(404, "Not found");
                case "friendships/create":
                    if (u == null) return Error(404, "Not found");
                    if (u == me || u.blocking.Contains(me)) return Error(403, "Could not follow user");
                    if (!me.following.Contains(u))
                    {
                        me.following.Add(u);
                        Push(new List<StubUser>(new StubUser[] { me, u }), delegate(StubUser v) { return fmt.JEvent("follow", me, u, null); });
                    }
                    return UserReply(u);
                case "friendships/destroy":
                    if (u == null) return Error(404, "Not found");
                    me.following.Remove(u);
                    return UserReply(u);
                case "blocks/create":
                case "report_spam":
                    if (u == null) return Error(404, "Not found");
                    if (!me.blocking.Contains(u)) me.blocking.Add(u);
                    me.following.Remove(u);
                    u.following.Remove(me);
                    return UserReply(u);
            }
            return null;
        }

        /// <summary>
        /// 画像投稿（multipart）。画像を保存し、画像へのリンク付きで発言する
        /// </summary>
        Reply Twitpic(HttpListenerRequest req, byte[] body)
        {
            Match bm = Regex.Match(req.ContentType ?? "", "boundary=(.+)$");
            if (!bm.Success) return Error(400, "No boundary");
            // バイト列をそのまま文字にして区切る（改行は CRLF でも LF でもよい）
            Encoding latin = Encoding.GetEncoding("ISO-8859-1");
            Dictionary<string, string> f = new Dictionary<string, string>();
            foreach (string part in latin.GetString(body).Split(new string[] { "--" + bm.Groups[1].Value.Trim() }, StringSplitOptions.None))
            {
                Match pm = Regex.Match(part, "^\r?\n(.*?)\r?\n\r?\n(.*)\r?\n$", RegexOptions.Singleline);
                if (!pm.Success) continue;
                Match nm = Regex.Match(pm.Groups[1].Value, "name=\"([^\"]*)\"");
                if (nm.Success) f[nm.Groups[1].Value] = pm.Groups[2].Value;
            }
            string key = null;
            foreach (string k in new string[] { "media", "consumer_token", "consumer_secret", "oauth_token", "oauth_secret", "message" })
                if (!f.ContainsKey(k)) key = k;
            if (key != null) return Error(400, "Missing " + key);
            lock (state)
            {
                string[] t;
                if (f["consumer_token"] != ConsumerKey || f["consumer_secret"] != ConsumerSecret
                    || !state.tokens.TryGetValue(f["oauth_token"], out t) || t[1] != f["oauth_secret"])
                    return Error(401, "Could not authenticate you");
                StubUser me = state.Find(t[0]);
                string id = "p" + state.NewId();
                state.images[id] = latin.GetBytes(f["media"]);
                string message = Encoding.UTF8.GetString(latin.GetBytes(f["message"])).Trim();
                string url = "http://twitpic.com/" + id;
                StubStatus n = state.Post(me, (message + " " + url).Trim(), null);
                Push(Audience(n), delegate(StubUser v) { return fmt.JStatus(n, v); });
                return new Reply(200, StubFormat.Xml(delegate(XmlWriter w)
                {
                    w.WriteStartElement("image");
                    w.WriteElementString("id", id);
                    w.WriteElementString("text", message);
                    w.WriteElementString("url", url);
                    w.WriteEndElement();
                }));
            }
        }

        /// <summary>
        /// 短縮 URL（bit.ly v2 の XML）。同じ URL には同じコード
        /// </summary>
        Reply Bitly(string call, NameValueCollection p)
        {
            lock (state)
            {
                if (call == "shorten")
                {
                    string lng = p["longUrl"] ?? "";
                    string code = null;
                    foreach (KeyValuePair<string, string> kv in state.short_urls) if (kv.Value == lng) code = kv.Key;
                    if (code == null)
                    {
                        code = Convert.ToString(state.NewId(), 16);
                        state.short_urls[code] = lng;
                    }
                    return new Reply(200, StubFormat.Xml(delegate(XmlWriter w)
                    {
                        w.WriteStartElement("bitly");
                        w.WriteElementString("errorCode", "0");
                        w.WriteStartElement("results");
                        w.WriteStartElement("nodeKeyVal");
                        w.WriteElementString("nodeKey", lng);
                        w.WriteElementString("hash", code);
                        w.WriteElementString("shortUrl", "http://j.mp/" + code);
                        w.WriteEndElement();
                        w.WriteEndElement();
                        w.WriteElementString("statusCode", "OK");
                        w.WriteEndElement();
                    }));
                }
                if (call == "expand")
                {
                    string code = (p["shortUrl"] ?? "").TrimEnd('/');
                    code = code.Substring(code.LastIndexOf('/') + 1);
                    bool known = state.short_urls.ContainsKey(code);
                    return new Reply(200, StubFormat.Xml(delegate(XmlWriter w)
                    {
                        w.WriteStartElement("bitly");
                        w.WriteElementString("errorCode", known ? "0" : "1203");
                        w.WriteStartElement("results");
                        if (known)
                        {
                            w.WriteStartElement(XmlConvert.EncodeLocalName(code));
                            w.WriteElementString("longUrl", state.short_urls[code]);
                            w.WriteEndElement();
                        }
                        w.WriteEndElement();
                        w.WriteElementString("statusCode", known ? "OK" : "NOT_FOUND");
                        w.WriteEndElement();
                    }));
                }
            }
            return Error(404, "Not found");
        }

        /// <summary>
        /// プロフィール画像 profile_images/{id}/{screen_name}.png（ユーザーごとの色の 48x48）
        /// </summary>
        Reply Icon(string path)
        {
            string[] s = path.Split('/');
            StubUser u;
            lock (state) u = s.Length == 3 && s[0] == "profile_images" ? state.Find(s[1]) : null;
            if (u == null) return Error(404, "Not found");
            using (Bitmap b = new Bitmap(48, 48))
            using (Graphics g = Graphics.FromImage(b))
            using (MemoryStream ms = new MemoryStream())
            {
                // The real profile image service returns the picture the user uploaded. This stub
                // instead paints a plain 48x48 PNG whose single colour is computed from the user's
                // id.
                g.Clear(Color.FromArgb((int)(0xFF000000 | (uint)(u.id * 0x5A3C91) & 0xFFFFFF)));
                b.Save(ms, ImageFormat.Png);
                Reply r = new Reply(200, "");
                r.type = "image/png";
                r.body = ms.ToArray();
                return r;
            }
        }
    }
}

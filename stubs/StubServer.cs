// Stand-in for the Twitter service: the HTTP side. It listens on 127.0.0.1 and takes the
// requests the program sends through its api_root setting, i.e. http://127.0.0.1:PORT/<host>/<path>
// (api.twitter.com, userstream.twitter.com, search.twitter.com, api.twitpic.com, twitpic.com,
// api.j.mp, api.bit.ly, a0.twimg.com). It checks the OAuth 1.0a signature of every API call itself.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using System.Web.Script.Serialization;

namespace TwitterStub
{
    public partial class StubServer
    {
        public const string ConsumerKey = "YOUR_CONSUMER_KEY";
        public const string ConsumerSecret = "YOUR_CONSUMER_SECRET";
        public const int RateLimit = 350;

        public StubState state;
        public int Port;
        HttpListener listener = new HttpListener();
        StubFormat fmt;
        List<StubStream> streams = new List<StubStream>();

        /// <summary>
        /// api_root に設定するアドレス（http://127.0.0.1:PORT）
        /// </summary>
        public string Root { get { return "http://127.0.0.1:" + Port; } }

        /// <summary>
        /// 起動する。port が 0 なら空いているポート、users_file が null なら組み込みの users.txt
        /// </summary>
        public static StubServer Start(int port, string users_file)
        {
            StubServer s = new StubServer();
            TextReader data = users_file != null ? (TextReader)new StreamReader(users_file, Encoding.UTF8)
                : new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream("users.txt"), Encoding.UTF8);
            using (data) s.state = new StubState(data);
            s.fmt = new StubFormat(s.state);
            if (port == 0)
            {
                TcpListener t = new TcpListener(IPAddress.Loopback, 0);
                t.Start();
                port = ((IPEndPoint)t.LocalEndpoint).Port;
                t.Stop();
            }
            s.Port = port;
            s.listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            s.listener.Start();
            Thread th = new Thread(s.Loop);
            th.IsBackground = true;
            th.Start();
            return s;
        }

        public static StubServer Start() { return Start(0, null); }

        public void Stop()
        {
            lock (state)
            {
                foreach (StubStream ss in streams) ss.Close();
                streams.Clear();
            }
            try { listener.Close(); } catch (Exception) { }
        }

        void Loop()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); }
                catch (Exception) { return; }
                Thread th = new Thread(Handle);
                th.IsBackground = true;
                th.Start(ctx);
            }
        }

        class Reply
        {
            public int code = 200;
            public string type = "application/xml; charset=utf-8";
            public byte[] body;
            public int remaining = -1;   // 0 以上ならレートリミットのヘッダーを付ける
            public long reset;
            public Reply(int c, string text) { code = c; body = Encoding.UTF8.GetBytes(text); }
        }

        void Handle(object o)
        {
            HttpListenerContext ctx = (HttpListenerContext)o;
            HttpListenerResponse res = ctx.Response;
            try
            {
                Reply r = Dispatch(ctx);
                if (r == null) return;   // user stream: answered already
                res.StatusCode = r.code;
                res.ContentType = r.type;
                if (r.remaining >= 0)
                {
                    res.AddHeader("X-RateLimit-Remaining", r.remaining.ToString());
                    res.AddHeader("X-RateLimit-Limit", RateLimit.ToString());
                    res.AddHeader("X-RateLimit-Reset", r.reset.ToString());
                }
                res.ContentLength64 = r.body.Length;
                res.OutputStream.Write(r.body, 0, r.body.Length);
            }
            catch (Exception e)
            {
                try { res.StatusCode = 500; Console.Error.WriteLine(e); } catch (Exception) { }
            }
            try { res.Close(); } catch (Exception) { }
        }

        static Reply Error(int code, string msg)
        {
            return new Reply(code, StubFormat.Xml(delegate(System.Xml.XmlWriter w)
            {
                w.WriteStartElement("hash");
                w.WriteElementString("error", msg);
                w.WriteEndElement();
            }));
        }

        Reply Dispatch(HttpListenerContext ctx)
        {
            HttpListenerRequest req = ctx.Request;
            string raw = req.RawUrl;
            string query = raw.IndexOf('?') >= 0 ? raw.Substring(raw.IndexOf('?') + 1) : "";
            string path = raw.IndexOf('?') >= 0 ? raw.Substring(0, raw.IndexOf('?')) : raw;
            byte[] body;
            using (MemoryStream ms = new MemoryStream())
            {
                req.InputStream.CopyTo(ms);
                body = ms.ToArray();
            }
            // /<host>/<path>
            string[] hp = path.TrimStart('/').Split(new char[] { '/' }, 2);
            string host = hp[0];
            string rest = hp.Length > 1 ? hp[1] : "";

            List<KeyValuePair<string, string>> prm = Params(query);
            if (req.HttpMethod == "POST" && (req.ContentType ?? "").StartsWith("application/x-www-form-urlencoded"))
                prm.AddRange(Params(Encoding.ASCII.GetString(body)));
            NameValueCollection p = new NameValueCollection();
            foreach (KeyValuePair<string, string> kv in prm) p[kv.Key] = kv.Value;

            switch (host)
            {
                case "api.twitter.com":
                    if (rest == "oauth/access_token") return XAuth(req, path, prm, p);
                    if (!rest.StartsWith("1/")) return Error(404, "Not found");
                    return Api(req, path, prm, p, rest.Substring(2).Replace(".xml", ""));
                case "userstream.twitter.com":
                    {
                        StubUser u;
                        Reply bad = Check(req, path, prm, p, out u);
                        if (bad != null) return bad;
                        UserStream(ctx, u);
                        return null;
                    }
                case "search.twitter.com":
                    lock (state)
                    {
                        string q = p["q"] ?? "";
                        int rpp = Count(p["rpp"], 15);
                        Reply r = new Reply(200, fmt.Atom(state.Select(delegate(StubStatus s) { return state.Match(s, q); }, rpp)));
                        r.type = "application/atom+xml; charset=utf-8";
                        return r;
                    }
                case "api.twitpic.com":
                    return Twitpic(req, body);
                case "twitpic.com":
                    lock (state)
                    {
                        if (!state.images.ContainsKey(rest)) return Error(404, "Not found");
                        Reply r = new Reply(200, "");
                        r.type = "application/octet-stream";
                        r.body = state.images[rest];
                        return r;
                    }
                case "api.j.mp":
                case "api.bit.ly":
                    return Bitly(rest, p);
                case "a0.twimg.com":
                    return Icon(rest);
            }
            return Error(404, "Not found");
        }

        #region OAuth
        // RFC 3986 のエンコード（大文字の %XX）
        static string Enc(string s)
        {
            StringBuilder sb = new StringBuilder();
            foreach (byte b in Encoding.UTF8.GetBytes(s))
            {
                char c = (char)b;
                if ((c >= 'A' && c <= 'Z') || (c >= 'a' && c <= 'z') || (c >= '0' && c <= '9') || c == '-' || c == '.' || c == '_' || c == '~')
                    sb.Append(c);
                else
                    sb.Append('%').Append(((int)b).ToString("X2"));
            }
            return sb.ToString();
        }

        static List<KeyValuePair<string, string>> Params(string s)
        {
            List<KeyValuePair<string, string>> r = new List<KeyValuePair<string, string>>();
            foreach (string kv in s.Split('&'))
            {
                if (kv.Length == 0) continue;
                int i = kv.IndexOf('=');
                string k = i < 0 ? kv : kv.Substring(0, i);
                string v = i < 0 ? "" : kv.Substring(i + 1);
                r.Add(new KeyValuePair<string, string>(HttpUtility.UrlDecode(k), HttpUtility.UrlDecode(v)));
            }
            return r;
        }

        /// <summary>
        /// OAuth 1.0a の HMAC-SHA1 署名を確かめる
        /// </summary>
        static bool SignatureOk(HttpListenerRequest req, string path, List<KeyValuePair<string, string>> prm, string token_secret)
        {
            List<string> pairs = new List<string>();
            string sig = null;
            foreach (KeyValuePair<string, string> kv in prm)
            {
                if (kv.Key == "oauth_signature") sig = kv.Value;
                else pairs.Add(Enc(kv.Key) + "=" + Enc(kv.Value));
            }
            if (sig == null) return false;
            pairs.Sort(string.CompareOrdinal);
            string url = "http://" + req.Headers["Host"] + path;
            string base_string = req.HttpMethod + "&" + Enc(url) + "&" + Enc(string.Join("&", pairs.ToArray()));
            using (HMACSHA1 h = new HMACSHA1(Encoding.UTF8.GetBytes(Enc(ConsumerSecret) + "&" + Enc(token_secret))))
            {
                return Convert.ToBase64String(h.ComputeHash(Encoding.UTF8.GetBytes(base_string))) == sig;
            }
        }

        Reply XAuth(HttpListenerRequest req, string path, List<KeyValuePair<string, string>> prm, NameValueCollection p)
        {
            if (p["oauth_consumer_key"] != ConsumerKey || !SignatureOk(req, path, prm, "")) return Error(401, "Invalid signature");
            lock (state)
            {
                StubUser u = state.Find(p["x_auth_username"]);
                if (p["x_auth_mode"] != "client_auth" || u == null || u.password != p["x_auth_password"])
                    return Error(401, "Invalid user name or password");
                string token = u.id + "-" + Guid.NewGuid().ToString("N");
                string secret = Guid.NewGuid().ToString("N");
                state.tokens[token] = new string[] { u.id.ToString(), secret };
                Reply r = new Reply(200, "oauth_token=" + token + "&oauth_token_secret=" + secret + "&user_id=" + u.id + "&screen_name=" + u.screen_name);
                r.type = "text/plain";
                return r;
            }
        }

        /// <summary>
        /// 署名とトークンを確かめ、トークンのユーザーを返す。だめなら 401 の応答
        /// </summary>
        Reply Check(HttpListenerRequest req, string path, List<KeyValuePair<string, string>> prm, NameValueCollection p, out StubUser u)
        {
            u = null;
            string[] t;
            lock (state)
            {
                if (p["oauth_token"] == null || !state.tokens.TryGetValue(p["oauth_token"], out t)) return Error(401, "Invalid token");
                u = state.Find(t[0]);
            }
            // Only the consumer key, the token and the HMAC-SHA1 signature are checked here;
            // unlike the real service, the stub does not check oauth_timestamp or oauth_nonce, so
            // a request sent again with the same signature is still accepted.
            if (p["oauth_consumer_key"] != ConsumerKey || !SignatureOk(req, path, prm, t[1])) return Error(401, "Invalid signature");
            return null;
        }
        #endregion

        static int Count(string s, int def)
        {
            int n;
            if (!int.TryParse(s, out n) || n <= 0) return def;
            return Math.Min(n, 200);
        }

        #region user stream
        class StubStream
        {
            public StubUser user;
            Queue<string> lines = new Queue<string>();
            bool closed;
            public void Push(string line) { lock (lines) { lines.Enqueue(line); Monitor.Pulse(lines); } }
            public void Close() { lock (lines) { closed = true; Monitor.Pulse(lines); } }
            // 次の行。30 秒なければ空行（キープアライブ）、閉じたら null
            public string Next()
            {
                lock (lines)
                {
                    if (lines.Count == 0 && !closed) Monitor.Wait(lines, 30000);
                    if (closed) return null;
                    return lines.Count > 0 ? lines.Dequeue() : "";
                }
            }
        }

        void UserStream(HttpListenerContext ctx, StubUser u)
        {
            StubStream ss = new StubStream();
            ss.user = u;
            List<object> friends = new List<object>();
            lock (state)
            {
                foreach (StubUser f in u.following) friends.Add(f.id);
                Dictionary<string, object> d = new Dictionary<string, object>();
                d["friends"] = friends;
                ss.Push(new JavaScriptSerializer().Serialize(d));
                streams.Add(ss);
            }
            HttpListenerResponse res = ctx.Response;
            res.StatusCode = 200;
            res.ContentType = "application/json";
            res.SendChunked = true;
            try
            {
                string line;
                while ((line = ss.Next()) != null)
                {
                    byte[] b = Encoding.UTF8.GetBytes(line + "\r\n");
                    res.OutputStream.Write(b, 0, b.Length);
                    res.OutputStream.Flush();
                }
            }
            catch (Exception) { }
            lock (state) streams.Remove(ss);
            try { res.Close(); } catch (Exception) { }
        }

        /// <summary>
        /// 接続中のユーザーストリームへ送る（state のロック中に呼ぶ）
        /// </summary>
        delegate object ForUser(StubUser viewer);
        void Push(List<StubUser> to, ForUser make)
        {
            JavaScriptSerializer js = new JavaScriptSerializer();
            foreach (StubStream ss in streams)
                if (to.Contains(ss.user)) ss.Push(js.Serialize(make(ss.user)));
        }
        #endregion
    }
}

/*
 * Wraps Twitter REST v1 XML endpoints and the Atom search endpoint behind methods that return an
 * HTTP-style status code and fill output lists. Synchronous reads go through oauth.OAuthWebRequest
 * and are parsed by GetList or GetIds, which hand each matching XML element to TwitterXmlParser.
 * Writes either return the status from PostSimple or are passed, with a caller-supplied control,
 * callback and state object, to oauth's asynchronous request methods. A return of 200 means
 * success, other positive values come from the server, 0 generally means the reply could not be
 * read or parsed, and search adds negative codes for network failures. The only shared state is
 * the oauth instance and the two base URLs.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using OAuthTwitter;

namespace Twitter
{
    /// <summary>
    /// Twitter API(REST v1 XML)の呼び出し。通信は oAuthTwitter、解析は TwitterXmlParser に任せる。
    /// 複数のスレッドから同時に使われるので、呼び出しごとの状態はフィールドに持たない。
    /// </summary>
    public class TwitterAPIAccess
    {
        /// <summary>
        /// 署名と通信（レートリミット情報もここに入る）
        /// </summary>
        public oAuthTwitter oauth = new oAuthTwitter();
        /// <summary>
        /// REST API の URL
        /// </summary>
        public string api_base = "https://api.twitter.com/1/";
        /// <summary>
        /// 検索 API(Atom) の URL
        /// </summary>
        public string search_base = "http://search.twitter.com/search.atom";

        /// <summary>
        /// Only the access token pair is set here; api_base and search_base are public and read at
        /// every call, so changing them later redirects all following requests.
        /// </summary>
        public TwitterAPIAccess(string _token, string _token_secret)
        {
            oauth.Token = _token;
            oauth.TokenSecret = _token_secret;
        }

        #region 内部処理
        /// <summary>
        /// GET して、_element の各ブロックを解析して _list に足す。200 以外ならそのコードを返す
        /// </summary>
        private int GetList(string _path, string _element, ArrayList _list)
        {
            string res;
            // Any status other than 200 is returned as is, leaving _list untouched.
            int ret = oauth.OAuthWebRequest(oAuthTwitter.Method.GET, api_base + _path, "", out res);
            if (ret != 200) return ret;
            // Parsed items collect in this local list and reach _list only after the whole reply
            // parses, so a failure partway leaves _list as it was and returns 0.
            ArrayList work = new ArrayList();
            try
            {
                XmlTextReader xtr = new XmlTextReader(new StringReader(res));
                // A null resolver stops the reader from fetching external DTDs or entities
                // referenced by the reply.
                xtr.XmlResolver = null;
                while (xtr.Read())
                {
                    if (xtr.NodeType == XmlNodeType.Element && xtr.Name == _element)
                    {
                        // Only these three element names are parsed; any other _element value
                        // reads the whole reply without adding anything and still returns 200.
                        switch (_element)
                        {
                            case "status":
                                work.Add(TwitterXmlParser.ParseStatusData(xtr));
                                break;
                            case "direct_message":
                                work.Add(TwitterXmlParser.ParseDirectMessage(xtr));
                                break;
                            case "user":
                                work.Add(TwitterXmlParser.ParseUserData(xtr, "user"));
                                break;
                        }
                    }
                }
            }
            catch (Exception)
            {
                // 解析できない応答は空の結果として扱う
                return 0;
            }
            _list.AddRange(work);
            return ret;
        }

        private string Enc(string _value)
        {
            return oauth.UrlEncode(_value, Encoding.UTF8);
        }

        /// <summary>
        /// Accepts only ASCII digits with no sign, so "123" is true while "", "-1" and full-width
        /// digits are false.
        /// </summary>
        private static bool IsNumber(string _s)
        {
            if (_s == null || _s.Length == 0) return false;
            foreach (char c in _s)
            {
                if (c < '0' || c > '9') return false;
            }
            return true;
        }

        /// <summary>
        /// The reply body is discarded; callers see only the status code.
        /// </summary>
        private int PostSimple(string _path, string _postdata)
        {
            string res;
            return oauth.OAuthWebRequest(oAuthTwitter.Method.POST, api_base + _path, _postdata, out res);
        }

        private int GetIds(string _path, string _user_id, out ArrayList _ids)
        {
            _ids = new ArrayList();
            // Paging starts at cursor -1; the next cursor comes back through ParseIds' ref
            // argument, and 0 ends the loop, so ids spread over three pages cost three requests.
            long cursor = -1;
            do
            {
                string res;
                int ret = oauth.OAuthWebRequest(oAuthTwitter.Method.GET, api_base + _path + "?user_id=" + Enc(_user_id) + "&cursor=" + cursor, "", out res);
                // A non-200 status on a later page returns with _ids still holding the ids from
                // the earlier pages.
                if (ret != 200) return ret;
                long next = 0;
                try
                {
                    XmlTextReader xtr = new XmlTextReader(new StringReader(res));
                    xtr.XmlResolver = null;
                    _ids.AddRange(TwitterXmlParser.ParseIds(xtr, ref next));
                }
                catch (Exception)
                {
                    // A parse failure discards everything gathered so far and reports 0.
                    _ids = new ArrayList();
                    return 0;
                }
                cursor = next;
            } while (cursor != 0);
            return 200;
        }
        #endregion

        #region タイムライン
        public int friends_timeline(int _count, out ArrayList _list)
        {
            _list = new ArrayList();
            // The request goes to statuses/home_timeline, whatever the method name says.
            return GetList("statuses/home_timeline.xml?count=" + _count, "status", _list);
        }

        /// <summary>
        /// 渡されたリストに追加する
        /// </summary>
        public int mentions(int _count, ref ArrayList _list)
        {
            // A null list is replaced so the caller's variable receives a new list; otherwise
            // results are appended after whatever it already holds.
            if (_list == null) _list = new ArrayList();
            return GetList("statuses/mentions.xml?count=" + _count, "status", _list);
        }

        /// <summary>
        /// 渡されたリストに追加する（mentions と同じリストに続けて呼ばれる）
        /// </summary>
        public int retweetes_of_me(int _count, ref ArrayList _list)
        {
            if (_list == null) _list = new ArrayList();
            return GetList("statuses/retweets_of_me.xml?count=" + _count, "status", _list);
        }

        public int retweeted_by_me(int _count, out ArrayList _list)
        {
            _list = new ArrayList();
            return GetList("statuses/retweeted_by_me.xml?count=" + _count, "status", _list);
        }

        public int user_timeline(string _user_id, int _count, out ArrayList _list)
        {
            _list = new ArrayList();
            // The user is identified by id, encoded into the query, while _count is sent as a
            // plain integer.
            return GetList("statuses/user_timeline.xml?user_id=" + Enc(_user_id) + "&count=" + _count, "status", _list);
        }

        public int favorites(out ArrayList _list)
        {
            _list = new ArrayList();
            return GetList("favorites.xml", "status", _list);
        }

        public int lists_statuses(int _count, string _owner, string _slug, out ArrayList _list)
        {
            _list = new ArrayList();
            // The list is addressed by owner screen name and slug, and _count is sent as per_page
            // rather than count.
            return GetList("lists/statuses.xml?owner_screen_name=" + Enc(_owner) + "&slug=" + Enc(_slug) + "&per_page=" + _count, "status", _list);
        }

        /// <summary>
        /// 検索（Atom, 認証なし）。キーワードの '+' は語の区切り。
        /// _result_type は 0:mixed 1:recent 2:popular
        /// </summary>
        public int search(string _q, string _lang, int _count, out ArrayList _list, int _result_type)
        {
            _list = new ArrayList();
            string q = "";
            // Each '+'-separated word is encoded on its own and rejoined with a literal '+', so
            // the separators survive while characters inside a word are escaped; "a b+c" becomes
            // Enc("a b") + "+" + Enc("c").
            foreach (string w in _q.Split('+'))
            {
                if (q.Length > 0) q += "+";
                q += Enc(w);
            }
            string[] types = { "mixed", "recent", "popular" };
            string url = search_base + "?q=" + q;
            if (_lang != null && _lang.Length > 0) url += "&lang=" + Enc(_lang);
            // An out-of-range _result_type falls back to index 0, so 5 or -1 both request "mixed";
            // a null or empty _lang adds no lang parameter.
            url += "&rpp=" + _count + "&result_type=" + types[(_result_type >= 0 && _result_type < types.Length) ? _result_type : 0];

            string res = "";
            int ret = 0;
            try
            {
                // This request is sent without OAuth signing, through oAuthTwitter.MapUrl, with a
                // 20-second timeout.
                HttpWebRequest req = (HttpWebRequest)System.Net.WebRequest.Create(oAuthTwitter.MapUrl(url));
                req.Timeout = 20000;
                using (HttpWebResponse hres = (HttpWebResponse)req.GetResponse())
                {
                    ret = (int)hres.StatusCode;
                    // The body is read only for 200; any other status skips reading and is
                    // returned just below.
                    if (ret == 200)
                    {
                        using (StreamReader reader = new StreamReader(hres.GetResponseStream(), Encoding.UTF8))
                        {
                            res = reader.ReadToEnd();
                        }
                    }
                }
            }
            catch (WebException _e)
            {
                // Disposing _e.Response releases the error reply, and the using block also accepts
                // a null response when none was received.
                using (_e.Response)
                {
                    // Transport failures map to fixed negative codes, from -1 for a timeout to -5
                    // for a cancelled request; any other failure returns the server's HTTP status
                    // if a response came back, otherwise 0.
                    switch (_e.Status)
                    {
                        case WebExceptionStatus.RequestCanceled: return -5;
                        case WebExceptionStatus.ReceiveFailure: return -4;
                        case WebExceptionStatus.NameResolutionFailure: return -3;
                        case WebExceptionStatus.ConnectFailure: return -2;
                        case WebExceptionStatus.Timeout: return -1;
                        default:
                            return (_e.Response is HttpWebResponse) ? (int)((HttpWebResponse)_e.Response).StatusCode : 0;
                    }
                }
            }
            catch (Exception)
            {
                return 0;
            }
            if (ret != 200) return ret;

            try
            {
                XmlTextReader xtr = new XmlTextReader(new StringReader(res));
                xtr.XmlResolver = null;
                ArrayList work = new ArrayList();
                while (xtr.Read())
                {
                    if (xtr.NodeType == XmlNodeType.Element && xtr.Name == "entry")
                    {
                        TwitterStatus s = TwitterXmlParser.ParseSearchResultAtom(xtr);
                        // Atom の日時(ISO-8601)を REST の created_at の形式にする
                        DateTime dt;
                        // A time without an offset is taken as UTC and the result is kept in UTC,
                        // then reformatted with the invariant culture so day and month names stay
                        // English; an unparsable value is left as it was.
                        if (DateTime.TryParse(s.created_at, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out dt))
                        {
                            s.created_at = dt.ToString("ddd MMM dd HH:mm:ss +0000 yyyy", CultureInfo.InvariantCulture);
                        }
                        work.Add(s);
                    }
                }
                // As in GetList, entries reach _list only once every entry has parsed.
                _list.AddRange(work);
            }
            catch (Exception)
            {
                return 0;
            }
            return ret;
        }
        #endregion

        #region ダイレクトメッセージ
        public int direct_messages(int _count, out ArrayList _list)
        {
            _list = new ArrayList();
            // Each direct_message element becomes one parsed message; received and sent messages
            // differ only in the endpoint.
            return GetList("direct_messages.xml?count=" + _count, "direct_message", _list);
        }

        public int direct_messages_sent(int _count, out ArrayList _list)
        {
            _list = new ArrayList();
            return GetList("direct_messages/sent.xml?count=" + _count, "direct_message", _list);
        }
        #endregion

        #region ユーザー
        public int friends_ids(string _user_id, out ArrayList _ids)
        {
            // Both id lists share GetIds, which follows every cursor page before returning.
            return GetIds("friends/ids.xml", _user_id, out _ids);
        }

        public int followers_ids(string _user_id, out ArrayList _ids)
        {
            return GetIds("followers/ids.xml", _user_id, out _ids);
        }

        /// <summary>
        /// ユーザー情報をまとめて取得（100件ずつ）。"0" と "" は飛ばす
        /// </summary>
        public int users_lookup(ArrayList _ids, out ArrayList _users)
        {
            _users = new ArrayList();
            ArrayList ids = new ArrayList();
            // Null entries, empty strings and "0" are dropped before batching, and any other
            // object is sent by its ToString value.
            foreach (object o in _ids)
            {
                string id = (o == null) ? "" : o.ToString();
                if (id != "" && id != "0") ids.Add(id);
            }
            // Ids go out in comma-joined batches of at most 100, so 250 ids make three requests of
            // 100, 100 and 50; each joined string is encoded as a whole.
            for (int i = 0; i < ids.Count; i += 100)
            {
                string join = "";
                for (int j = i; j < ids.Count && j < i + 100; j++)
                {
                    if (join.Length > 0) join += ",";
                    join += ids[j];
                }
                int ret = GetList("users/lookup.xml?user_id=" + Enc(join), "user", _users);
                // The first failing batch stops the loop and returns its status, while users from
                // earlier batches stay in _users.
                if (ret != 200) return ret;
            }
            return 200;
        }

        /// <summary>
        /// 失敗しても screen_name だけは入ったユーザーを返す
        /// </summary>
        public int user_show(string _screen_name, out TwitterUser _user)
        {
            ArrayList list = new ArrayList();
            int ret = GetList("users/show.xml?screen_name=" + Enc(_screen_name), "user", list);
            // Only the first parsed user is used, and a 200 reply with no user element is returned
            // as 0 so callers can tell it from success.
            if (ret == 200 && list.Count > 0)
            {
                _user = (TwitterUser)list[0];
                return ret;
            }
            _user = new TwitterUser();
            _user.screen_name = _screen_name;
            return (ret == 200) ? 0 : ret;
        }

        /// <summary>
        /// The id or screen name is encoded into the URL path and the POST body is empty; the same
        /// shape is used for destroy and blocks_create.
        /// </summary>
        public int friendships_create(string _id_or_screen_name)
        {
            return PostSimple("friendships/create/" + Enc(_id_or_screen_name) + ".xml", "");
        }

        public int friendships_destroy(string _id_or_screen_name)
        {
            return PostSimple("friendships/destroy/" + Enc(_id_or_screen_name) + ".xml", "");
        }

        public int blocks_create(string _id_or_screen_name)
        {
            return PostSimple("blocks/create/" + Enc(_id_or_screen_name) + ".xml", "");
        }

        public int report_spam(string _id_or_screen_name)
        {
            // All-digit values are sent as user_id and anything else as screen_name, so "12345"
            // gives user_id=12345 while "abc123" or an empty string gives screen_name=.
            return PostSimple("report_spam.xml", (IsNumber(_id_or_screen_name) ? "user_id=" : "screen_name=") + Enc(_id_or_screen_name));
        }
        #endregion

        #region 非同期（投稿・削除など）
        public void update(string _text, Control _control, WebPostRequestCallback _callback, object _params)
        {
            // Delegates with an empty reply id, which adds no in_reply_to_status_id field.
            update(_text, "", _control, _callback, _params);
        }

        public void update(string _text, string _in_reply_to_status_id, Control _control, WebPostRequestCallback _callback, object _params)
        {
            NameValueCollection nvc = new NameValueCollection();
            nvc.Add("status", _text);
            if (_in_reply_to_status_id != null && _in_reply_to_status_id.Length > 0)
            {
                nvc.Add("in_reply_to_status_id", _in_reply_to_status_id);
            }
            // Returns nothing; sending the form and handling its completion are left to
            // oauth.WebPostRequest with the caller's control, callback and _params.
            oauth.WebPostRequest(api_base + "statuses/update.xml", nvc, _control, _callback, _params);
        }

        public void direct_messages_new(string _user_id, string _text, Control _control, WebPostRequestCallback _callback, object _params)
        {
            NameValueCollection nvc = new NameValueCollection();
            nvc.Add("user_id", _user_id);
            nvc.Add("text", _text);
            oauth.WebPostRequest(api_base + "direct_messages/new.xml", nvc, _control, _callback, _params);
        }

        public void statuses_retweet(string _status_id, Control _control, WebPostRequestCallback _callback, object _params)
        {
            // Retweet, delete and favorite calls use oauth.WebRequest with the id encoded into the
            // path and an empty body, unlike update and direct_messages_new, which send form
            // fields through WebPostRequest.
            oauth.WebRequest(oAuthTwitter.Method.POST, api_base + "statuses/retweet/" + Enc(_status_id) + ".xml", "", _control, _callback, _params);
        }

        public void statuses_destroy(string _status_id, Control _control, WebPostRequestCallback _callback, object _params)
        {
            oauth.WebRequest(oAuthTwitter.Method.POST, api_base + "statuses/destroy/" + Enc(_status_id) + ".xml", "", _control, _callback, _params);
        }

        public void favorites_create(string _status_id, Control _control, WebPostRequestCallback _callback, object _params)
        {
            oauth.WebRequest(oAuthTwitter.Method.POST, api_base + "favorites/create/" + Enc(_status_id) + ".xml", "", _control, _callback, _params);
        }

        public void favorites_destroy(string _status_id, Control _control, WebPostRequestCallback _callback, object _params)
        {
            oauth.WebRequest(oAuthTwitter.Method.POST, api_base + "favorites/destroy/" + Enc(_status_id) + ".xml", "", _control, _callback, _params);
        }

        public void direct_messages_destroy(string _dm_id, Control _control, WebPostRequestCallback _callback, object _params)
        {
            // The message id is encoded into the path the same way as the status ids above.
            oauth.WebRequest(oAuthTwitter.Method.POST, api_base + "direct_messages/destroy/" + Enc(_dm_id) + ".xml", "", _control, _callback, _params);
        }
        #endregion
    }
}

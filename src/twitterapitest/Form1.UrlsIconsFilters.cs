/*
 * Helpers on the main form for a Twitter client. They open a user dialog from a timeline row,
 * block or report users, shorten and expand URLs through the j.mp and bit.ly APIs, and pull
 * mentions, lists and hashtags out of text. They also build the keyword search filter, download
 * and cache 48x48 user icons on worker threads, load and save filter tabs and web link lists as
 * XML, select statuses for timelines and play notification sounds. They share state held on the
 * form: userlist, the filter ArrayList (whose entry 0 is the keyword search filter), my_data, the
 * icon lists and play_sound. Icon threads write into a shared UserIconList and reach the UI only
 * through Invoke.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Media;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using System.Xml;
using Twitter;
using TwitterTimeLine;
using TwitterUserData;
using Util;

namespace twitterapitest
{
    public partial class Form1 : Form
    {
        
        #region "status_item_menu"
        /// <summary>
        /// Chooses which user list to consult from the row's sub-items. An empty column 10 means
        /// the author is looked up in userlist by column 1; otherwise column 11 is looked up in
        /// retweeted_user. In every branch the icon comes from icon_list keyed by columns 2 and 4,
        /// and column 6 is passed on as-is.
        /// </summary>
        private void UserInfoDialogFromStatusList(ListViewItem _status_data)
        {
            if ("" == _status_data.SubItems[10].Text)
            {
                int _user_idx = this.userlist.Search(_status_data.SubItems[1].Text);
                if (_user_idx >= 0)
                {
                    // A known user gets the full dialog, seeded with the stored user_info, the
                    // stored keyword and the list's shared keyword list.
                    UserInfoForm await_user_dialog = new UserInfoForm(((TwitterUserInfo)(this.userlist.user_list[_user_idx])).user_info, _status_data.SubItems[6].Text, ((TwitterUserInfo)(this.userlist.user_list[_user_idx])).keyword, this.icon_list[_status_data.SubItems[2].Text, _status_data.SubItems[4].Text].icon, false, userlist.using_keyword_list);
                    await_user_dialog.ShowDialog(this);
                    // The keyword edited in the dialog is read only after ShowDialog returns. It
                    // is written back and the list row resynced only in this userlist branch; the
                    // retweeted_user branch below discards any edit.
                    userlist.SetKeyword(((TwitterUserInfo)(this.userlist.user_list[_user_idx])).user_info.id, await_user_dialog.user_keyword);
                    this.SyncUserListItem(this.userlist, ((TwitterUserInfo)(this.userlist.user_list[_user_idx])).user_info.id, false);
                }
                else
                {
                    // An unknown author gets the lighter dialog, built only from the raw row text
                    // in columns 2, 3 and 6.
                    UserInfoForm await_user_dialog = new UserInfoForm(_status_data.SubItems[2].Text, _status_data.SubItems[3].Text, _status_data.SubItems[6].Text, this.icon_list[_status_data.SubItems[2].Text, _status_data.SubItems[4].Text].icon);
                    await_user_dialog.ShowDialog(this);
                }
            }
            else
            {
                int _user_idx = this.retweeted_user.Search(_status_data.SubItems[11].Text);
                if (_user_idx >= 0)
                {
                    UserInfoForm await_user_dialog = new UserInfoForm(((TwitterUserInfo)(this.retweeted_user.user_list[_user_idx])).user_info, _status_data.SubItems[6].Text, ((TwitterUserInfo)(this.retweeted_user.user_list[_user_idx])).keyword, this.icon_list[_status_data.SubItems[2].Text, _status_data.SubItems[4].Text].icon, false, retweeted_user.using_keyword_list);
                    await_user_dialog.ShowDialog(this);
                }
                else
                {
                    // With no retweeted_user entry, column 12 supplies the name and the second
                    // text argument is empty.
                    UserInfoForm await_user_dialog = new UserInfoForm(_status_data.SubItems[12].Text, "", _status_data.SubItems[6].Text, this.icon_list[_status_data.SubItems[2].Text, _status_data.SubItems[4].Text].icon);
                    await_user_dialog.ShowDialog(this);
                }
            }
        }
        
        /// <summary>
        /// Asks for confirmation first, then calls blocks_create or report_spam and reports the
        /// outcome in the status bar. Only a 200 removes the user's list row, refreshes my_data and
        /// returns true; every other code, including a cancelled dialog, returns false.
        /// </summary>
        public bool UserBlock(string _user_id, string _screen_name, bool _set_spam)
        {
            if (_set_spam == false)
            {
                // Cancelling the dialog returns before any API call, so UpdateServerStatus is not
                // called either.
                if (DialogResult.OK != MessageBox.Show(_screen_name + " をブロックしますか？", "ユーザーをブロックする", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation))
                {
                    return false;
                }
            }
            else
            {
                if (DialogResult.OK != MessageBox.Show(_screen_name + " をスパムとして報告し、ブロックします。よろしいですか？", "スパム報告", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation))
                {
                    return false;
                }
            }
            int _ret = 0;
            // The numeric id is preferred. An id of "0" or "" falls back to the screen name, so
            // UserBlock("0", "bob", false) calls blocks_create("bob").
            if ("0" != _user_id && "" != _user_id)
            {
                if (_set_spam == false)
                {
                    _ret = this.ta.blocks_create(_user_id);
                }
                else
                {
                    _ret = this.ta.report_spam(_user_id);
                }
            }
            else
            {
                if (_set_spam == false)
                {
                    _ret = this.ta.blocks_create(_screen_name);
                }
                else
                {
                    _ret = this.ta.report_spam(_screen_name);
                }
            }
            if (_ret == 200)
            {
                if (_set_spam == false)
                {
                    this.StatusPush(_screen_name + " をブロックしました");
                }
                else
                {
                    this.StatusPush(_screen_name + " をスパム報告しました");
                }
                // RemoveUserListItem always receives _user_id, even when the API call went by
                // screen name.
                this.RemoveUserListItem(_user_id);
                // The refreshed own data replaces my_data only on a 200.
                string _ref_string = this.my_data.screen_name;
                Twitter.TwitterUser _my_data;
                int _stat = this.ta.user_show(_ref_string, out _my_data);
                if (200 == _stat)
                {
                    this.my_data = _my_data;
                    this.MyStatusUpdate(this.my_data);
                }
            }
            else if (_set_spam == false)
            {
                this.StatusPush("ブロックエラー: " + this.TwAPIReturnCodeString(_ret));
            }
            else
            {
                this.StatusPush("スパム報告エラー: " + this.TwAPIReturnCodeString(_ret));
            }
            // Every result code, success or failure, is passed to UpdateServerStatus before the
            // boolean is returned.
            this.UpdateServerStatus(_ret);
            if (_ret == 200)
            {
                return true;
            }
            return false;
        }
        #endregion
        
        #region "url"
        /// <summary>
        /// Builds a j.mp shorten request and walks the XML reply down bitly, results, nodeKeyVal
        /// and shortUrl to read the short link. The input URL comes back unchanged when the request
        /// throws or no shortUrl element is found.
        /// </summary>
        public string UrlShorten(string _url)
        {
            string _request_str;
            string _return_url = _url;
            // The configured credentials are used only when both user and key are non-null and
            // non-empty; one empty field is enough to select the fixed credentials in the else
            // branch.
            if (((options.bitly_api_user != null) 
                        && ((options.bitly_api_key != null) 
                        && ((options.bitly_api_user != "") 
                        && (options.bitly_api_key != "")))))
            {
                // Only the long URL is URL-encoded; the login and key text are appended to the
                // query as stored.
                _request_str = ("http://api.j.mp/shorten?version=2.0.1&longUrl=" 
                            + (HttpUtility.UrlEncode(_url) 
                            + ("&login=" 
                            + (options.bitly_api_user 
                            + ("&apiKey=" 
                            + (options.bitly_api_key + "&format=xml"))))));
            }
            else
            {
                _request_str = ("http://api.j.mp/shorten?version=2.0.1&longUrl=" 
                            + (HttpUtility.UrlEncode(_url) + "&login=meltarex&apiKey=YOUR_BITLY_API_KEY&format=xml"));
            }
            try
            {
                WebRequest _web_req = WebRequest.Create(OAuthTwitter.oAuthTwitter.MapUrl(_request_str));
                _web_req.ContentType = "application/x-www-form-urlencoded";
                _web_req.Method = "GET";
                WebResponse _web_res = _web_req.GetResponse();
                using (StreamReader _web_reader = new StreamReader(_web_res.GetResponseStream(), System.Text.Encoding.UTF8))
                {
                    StringReader _reader_string = new StringReader(_web_reader.ReadToEnd());
                    XmlTextReader _xml = new XmlTextReader(_reader_string);
                    // With a null XmlResolver, the reader does not fetch any external DTD or
                    // entity that the reply refers to.
                    _xml.XmlResolver = null;
                    // Each nested loop exits on its own closing tag (bitly, results, nodeKeyVal).
                    // If several shortUrl elements appear, the last one read wins.
                    while (_xml.Read())
                    {
                        if (((_xml.NodeType == XmlNodeType.EndElement) 
                                    && (_xml.Name == "bitly")))
                        {
                            break;
                        }
                        if (((_xml.NodeType == XmlNodeType.Element) 
                                    && (_xml.Name == "results")))
                        {
                            while (_xml.Read())
                            {
                                if (((_xml.NodeType == XmlNodeType.EndElement) 
                                            && (_xml.Name == "results")))
                                {
                                    break;
                                }
                                if (((_xml.NodeType == XmlNodeType.Element) 
                                            && (_xml.Name == "nodeKeyVal")))
                                {
                                    while (_xml.Read())
                                    {
                                        if (((_xml.NodeType == XmlNodeType.EndElement) 
                                                    && (_xml.Name == "nodeKeyVal")))
                                        {
                                            break;
                                        }
                                        if (((_xml.NodeType == XmlNodeType.Element) 
                                                    && (_xml.Name == "shortUrl")))
                                        {
                                            // ReadAsString receives the original URL as its second
                                            // argument.
                                            _return_url = XmlReaderUtil.ReadAsString(_xml, _url);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    _xml.Close();
                    _reader_string.Close();
                    _web_reader.Close();
                }
                _web_res.Close();
            }
            catch (Exception )
            {
            }
            // Every failure inside the try is caught silently, so callers cannot tell a failed
            // shortening from a URL that came back the same.
            return _return_url;
        }
        
        public string UrlExpand(string _url)
        {
            string _request_str;
            if ((_url.IndexOf("http://bit.ly/") == 0))
            {
                _request_str = "http://api.bit.ly/";
            }
            else
            {
                if ((_url.IndexOf("http://j.mp/") == 0))
                {
                    _request_str = "http://api.j.mp/";
                }
                else
                {
                    return _url;
                }
            }
            // The short URL is appended to the query without encoding, followed by fixed
            // credentials and format=xml.
            _request_str = (_request_str 
                        + ("expand?version=2.0.1&shortUrl=" 
                        + (_url + "&login=meltarex&apiKey=YOUR_BITLY_API_KEY&format=xml")));
            String _return_url = _url;
            try
            {
                WebRequest _web_req = WebRequest.Create(OAuthTwitter.oAuthTwitter.MapUrl(_request_str));
                _web_req.ContentType = "application/x-www-form-urlencoded";
                _web_req.Method = "GET";
                WebResponse _web_res = _web_req.GetResponse();
                using (StreamReader _web_reader = new StreamReader(_web_res.GetResponseStream(), System.Text.Encoding.UTF8))
                {
                    String _line = _web_reader.ReadToEnd();
                    // The reply is scanned as text rather than parsed as XML. The lazy group
                    // captures the contents of the first longUrl element, and Groups[1] is that
                    // named group because the pattern has no other group.
                    Regex _r = new Regex("<longUrl>(?<ret_url>.*?)</longUrl>");
                    Match _m = _r.Match(_line);
                    if (_m.Success)
                    {
                        _return_url = _m.Groups[1].Value;
                    }
                    _web_reader.Close();
                }
                _web_res.Close();
            }
            catch (Exception )
            {
            }
            // Only the &amp; entity is decoded, and it is decoded on the fallback too, so
            // "a?x=1&amp;y=2" becomes "a?x=1&y=2".
            _return_url = _return_url.Replace("&amp;", "&");
            return _return_url;
        }
        
        private System.Collections.ArrayList SearchScreenName(string _str)
        {
            System.Collections.ArrayList _user_list = new System.Collections.ArrayList();
            Regex _r = new Regex("@([_a-zA-Z0-9]+)");
            MatchCollection _ms = _r.Matches(_str, 0);
            foreach (Match _m in _ms)
            {
                if ((_user_list.Contains(_m.Value) == false))
                {
                    _user_list.Add(_m.Value);
                }
            }
            return _user_list;
        }
        
        private System.Collections.ArrayList SearchLists(string _str)
        {
            System.Collections.ArrayList _user_list = new System.Collections.ArrayList();
            Regex _r = new Regex("@([_a-zA-Z0-9]+)/([-_a-zA-Z0-9]+)");
            MatchCollection _ms = _r.Matches(_str, 0);
            foreach (Match _m in _ms)
            {
                if ((_user_list.Contains(_m.Value) == false))
                {
                    _user_list.Add(_m.Value);
                }
            }
            return _user_list;
        }
        
        /// <summary>
        /// Tags are limited to ASCII letters, digits and underscore: "#abc!" gives "#abc" and a tag
        /// in Japanese script gives nothing.
        /// </summary>
        private System.Collections.ArrayList SearchHashTag(string _str)
        {
            System.Collections.ArrayList _tag_list = new System.Collections.ArrayList();
            Regex _r = new Regex("#([_a-zA-Z0-9]+)");
            MatchCollection _ms = _r.Matches(_str, 0);
            foreach (Match _m in _ms)
            {
                if ((_tag_list.Contains(_m.Value) == false))
                {
                    _tag_list.Add(_m.Value);
                }
            }
            return _tag_list;
        }
        #endregion
        
        #region "list_view"
        /// <summary>
        /// Reads the current extended style and ORs in the double-buffer bit before writing it
        /// back, so every other extended style already set on the control is kept.
        /// </summary>
        private void ListViewSetDoubleBuffer(ListView _listview)
        {
            int _style = NativeMethods.SendMessage(_listview.Handle, LVM_GETEXTENDEDLISTVIEWSTYLE, 0, IntPtr.Zero);
            _style = (_style | LVS_EX_DOUBLEBUFFER);
            NativeMethods.SendMessage(_listview.Handle, LVM_SETEXTENDEDLISTVIEWSTYLE, 0, (IntPtr)_style);
        }
        #endregion
        
        /// <summary>
        /// Turns an API result into a status-bar message. Values -5 to -1 stand for local outcomes
        /// (cancel, receive failure, name resolution failure, connect failure, timeout); the listed
        /// HTTP codes get fixed texts. Any other value, 200 included, falls to the default and
        /// shows the number after the "other error" prefix.
        /// </summary>
        private string TwAPIReturnCodeString(int _ret_code)
        {
            string _str = "";
            switch (_ret_code)
            {
                case -5:
                    _str = "キャンセルされました";
                    break;
                case -4:
                    _str = "データ受信に失敗しました";
                    break;
                case -3:
                    _str = "名前解決に失敗しました";
                    break;
                case -2:
                    _str = "接続に失敗しました";
                    break;
                case -1:
                    _str = "接続がタイムアウトしました";
                    break;
                case 304:
                    _str = "304 新しい情報はありません";
                    break;
                case 400:
                    _str = "400 API 実行回数オーバーです、しばらく時間を置いてアクセスしてください";
                    break;
                case 401:
                    _str = "401 認証に失敗しました";
                    break;
                case 403:
                    _str = "403 使用できない API です";
                    break;
                case 404:
                    _str = "404 無効な API です";
                    break;
                case 500:
                    _str = "500 サーバーに問題が発生しています、しばらく時間を置いてアクセスしてください";
                    break;
                case 502:
                    _str = "502 サーバー停止中、またはメンテナンス中です";
                    break;
                case 503:
                    _str = "503 サーバー高負荷のため通信に失敗しました";
                    break;
                default:
                    _str = ("その他のエラー: " + _ret_code);
                    break;
            }
            return _str;
        }
        
        #region "filter"
        /// <summary>
        /// Turns the search box text into the keyword filter held at filter[0] and fills
        /// lv_free_keyword at once from friend_timeline. It also sets a reload flag when the
        /// results have to come from a server search. Blank input returns false and changes
        /// nothing; any other input returns true and selects tab 5.
        /// </summary>
        public bool FreeKeywordSearch(string _search_str)
        {
            int user_idx;
            int j;
            if ((_search_str.Trim().Length > 0))
            {
                this.lv_free_keyword.Items.Clear();
                // The split is on single spaces, so runs of spaces make empty tokens: in mode 1,
                // "a  b" becomes the query "a++b".
                string[] key_list = _search_str.Trim().Split(" ".ToCharArray());
                Filter await_filter = new Filter(ref this.lv_free_keyword, "キーワード検索");
                bool _uesr_timeline = true;
                switch (cb_search_type.SelectedIndex)
                {
                    // Mode 1 builds one type-11 query, joined with "+". A literal OR after the
                    // first term stays as "+OR", so "cat or dog" gives "cat+OR+dog". A leading OR
                    // is kept as the first term.
                    case 1:
                        string _query_str = "";
                        foreach (string _key in key_list)
                        {
                            if ((_query_str != ""))
                            {
                                if (_key.Trim().ToUpper().Equals("OR"))
                                {
                                    _query_str = (_query_str + "+OR");
                                }
                                else
                                {
                                    _query_str = (_query_str + ("+" + _key.Trim()));
                                }
                            }
                            else
                            {
                                _query_str = _key.Trim();
                            }
                        }
                        await_filter.Add(new TimeLineFilterSet(11, _query_str));
                        _uesr_timeline = false;
                        break;
                    case 2:
                        // Mode 2 stays local only if every name is in userlist and none has
                        // follow_stat 0 or 2. One failing name switches the whole search to a
                        // server query.
                        for (user_idx = 0; user_idx < key_list.Length; user_idx++)
                        {
                            j = this.userlist.SearchByScreenName(key_list[user_idx]);
                            if (j < 0)
                            {
                                _uesr_timeline = false;
                                break;
                            }
                            if ((((TwitterUserInfo)this.userlist.user_list[j]).follow_stat == 0) 
                                        || (((TwitterUserInfo)this.userlist.user_list[j]).follow_stat == 2))
                            {
                                _uesr_timeline = false;
                                break;
                            }
                        }
                        if (_uesr_timeline)
                        {
                            foreach (string key in key_list)
                            {
                                await_filter.Add(new TimeLineFilterSet(0, key));
                            }
                        }
                        else
                        {
                            // The server form ORs the authors together: "alice bob" becomes
                            // "from:alice+OR+from:bob" as one type-11 set.
                            string _query_temp = "";
                            foreach (string key in key_list)
                            {
                                if ((_query_temp != ""))
                                {
                                    _query_temp = (_query_temp + ("+OR+from:" + key.Trim()));
                                }
                                else
                                {
                                    _query_temp = ("from:" + key.Trim());
                                }
                            }
                            await_filter.Add(new TimeLineFilterSet(11, _query_temp));
                        }
                        break;
                    case 3:
                        // Mode 3 adds one type-12 set per token and always needs a lists reload.
                        foreach (string _key in key_list)
                        {
                            await_filter.Add(new TimeLineFilterSet(12, _key));
                        }
                        _uesr_timeline = false;
                        break;
                    default:
                        // The default mode joins terms with "+" into a type-10 set and starts a
                        // new set at each OR. "a b OR c" gives the sets "a+b" and "c". A trailing
                        // OR, as in "a OR", adds a final empty set.
                        string _key_str = "";
                        foreach (string key in key_list)
                        {
                            if ((_key_str != ""))
                            {
                                if (key.Trim().ToUpper().Equals("OR"))
                                {
                                    await_filter.Add(new TimeLineFilterSet(10, _key_str));
                                    _key_str = "";
                                }
                                else
                                {
                                    _key_str = (_key_str + ("+" + key.Trim()));
                                }
                            }
                            else
                            {
                                _key_str = key.Trim();
                            }
                        }
                        await_filter.Add(new TimeLineFilterSet(10, _key_str));
                        _uesr_timeline = true;
                        break;
                }
                // filter[0] is reserved for this search. An existing entry is updated in place
                // rather than replaced, and index 0 is filled only on the first search.
                if ((this.filter.Count > 0))
                {
                    ((Filter)this.filter[0]).Update(await_filter);
                }
                else
                {
                    this.filter.Add(await_filter);
                }
                int unread_count = 0;
                // The current friend_timeline is filtered and shown at once, with the count capped
                // by notify_search.list_log_count, before any server search runs.
                this.TimeLineAddList(this.lv_free_keyword, this.TimeLineFilterProc(friend_timeline.timeline, ((Filter)this.filter[0]).filter), false, out unread_count, this.options.notify_search.list_log_count);
                // Mode 3 requests a lists reload and modes 1 and 2 a public search reload. A
                // mode-2 search over followed users, or the default mode, sets neither flag.
                if ((_uesr_timeline == false))
                {
                    if ((cb_search_type.SelectedIndex == 3))
                    {
                        this.reload_lists_timeline = true;
                    }
                    else
                    {
                        this.reload_public_search = true;
                    }
                }
                this.tab_timeline.SelectedIndex = 5;
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// Forces mode 1 and copies the target into the search box so the box shows what was
        /// searched.
        /// </summary>
        public void PublicSearch(string _target)
        {
            this.cb_search_type.SelectedIndex = 1;
            this.txt_filter_update1.Text = _target;
            this.FreeKeywordSearch(this.txt_filter_update1.Text);
        }
        
        /// <summary>
        /// Empties the result list and the contents of filter[0] but leaves that entry in place, so
        /// later saves, which start at index 1, still skip it.
        /// </summary>
        private void FreeKeywordSearchReset()
        {
            this.lv_free_keyword.Items.Clear();
            if ((this.filter.Count > 0))
            {
                ((Filter)this.filter[0]).Clear();
                this.StaticTabPageCaptionCheck(5);
            }
        }
        #endregion
        
        #region "user_icon"
        private string UserIconCacheName(string _screen_name, string _image_url)
        {
            string[] split_uri = _image_url.Split("/".ToCharArray());
            if ((split_uri.Length > 0))
            {
                return (_screen_name + ("_" + split_uri[(split_uri.Length - 1)]));
            }
            return _screen_name;
        }
        
        /// <summary>
        /// Returns the cached icon when the indexer yields an entry other than icon_list[0].
        /// Otherwise it adds an entry holding the default image, starts IconDownloadThread to fill
        /// it, and returns that image. An empty URL or any exception yields the icon of the first
        /// entry.
        /// </summary>
        private System.Drawing.Image GetUserIcon(UserIconList _icon_list, string _screen_name, string _image_uri)
        {
            try
            {
                string await_icon_name = this.UserIconCacheName(_screen_name, _image_uri);
                if ((_icon_list[_screen_name, await_icon_name].Equals(_icon_list.icon_list[0]) == false))
                {
                    return _icon_list[_screen_name, await_icon_name].icon;
                }
                if ((_image_uri != ""))
                {
                    UserIcon user_icon_wait_for_download = new UserIcon();
                    user_icon_wait_for_download.screen_name = _screen_name;
                    user_icon_wait_for_download.icon_name = await_icon_name;
                    user_icon_wait_for_download.icon = global::twitterapitest.Properties.Resources._default;
                    _icon_list.icon_list.Add(user_icon_wait_for_download);
                    // The download runs on a separate thread so the caller gets the placeholder at
                    // once. The thread later replaces the entry's icon in the same list.
                    Thread download_thread = new Thread(new ParameterizedThreadStart(this.IconDownloadThread));
                    download_thread.Start(new System.Collections.ArrayList(new object[] {
                                _icon_list,
                                _screen_name,
                                _image_uri}));
                    return _icon_list[_screen_name, await_icon_name].icon;
                }
            }
            catch (Exception )
            {
            }
            return ((UserIcon)(_icon_list.icon_list[0])).icon;
        }
        
        /// <summary>
        /// Unlike GetUserIcon, it skips the cache check. Any entry for the pair is removed and a
        /// fresh download is always started when a URL is given.
        /// </summary>
        private System.Drawing.Image GetUserIconForced(UserIconList _icon_list, string _screen_name, string _image_uri)
        {
            try
            {
                string await_icon_name = this.UserIconCacheName(_screen_name, _image_uri);
                if ((_image_uri != ""))
                {
                    _icon_list.Remove(_screen_name, await_icon_name);
                    UserIcon user_icon_wait_for_download = new UserIcon();
                    user_icon_wait_for_download.screen_name = _screen_name;
                    user_icon_wait_for_download.icon_name = await_icon_name;
                    user_icon_wait_for_download.icon = global::twitterapitest.Properties.Resources._default;
                    _icon_list.Add(user_icon_wait_for_download);
                    Thread download_thread = new Thread(new ParameterizedThreadStart(this.IconDownloadThread));
                    download_thread.Start(new System.Collections.ArrayList(new object[] {
                                _icon_list,
                                _screen_name,
                                _image_uri}));
                    return _icon_list[_screen_name, await_icon_name].icon;
                }
            }
            catch (Exception )
            {
            }
            return ((UserIcon)(_icon_list.icon_list[0])).icon;
        }
        
        /// <summary>
        /// Worker-thread body. It expects an ArrayList of the icon list, the screen name and the
        /// image URL, in that order. It downloads the image, scales it to 48x48, saves it under
        /// icon_cache, then loads the file back and sets copies on the list entry and, for the
        /// user's own account, on the form. Every exception is swallowed, which leaves the
        /// placeholder in place.
        /// </summary>
        private void IconDownloadThread(object _params)
        {
            WebClient wc = new WebClient();
            try
            {
                string[] split_uri = ((System.Collections.ArrayList)_params)[2].ToString().Split("/".ToCharArray());
                if ((split_uri.Length >= 2))
                {
                    // This name is built the same way as UserIconCacheName, so it matches the
                    // entry key the callers added.
                    string icon_name = (((System.Collections.ArrayList)_params)[1].ToString() + ("_" + split_uri[(split_uri.Length - 1)]));
                    // The old cache file is deleted before the download starts, so a failed
                    // download leaves no cached file for this name.
                    if (File.Exists("icon_cache\\" + icon_name))
                    {
                        File.Delete("icon_cache\\" + icon_name);
                    }
                    Stream icon_stream = wc.OpenRead(OAuthTwitter.oAuthTwitter.MapUrl(((System.Collections.ArrayList)_params)[2].ToString()));
                    System.Drawing.Bitmap org = new System.Drawing.Bitmap(icon_stream);
                    // Every icon is drawn into a fixed 48x48 bitmap whatever its original size or
                    // aspect ratio.
                    System.Drawing.Bitmap conv = new System.Drawing.Bitmap(48, 48);
                    Graphics graph = Graphics.FromImage(conv);
                    graph.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    graph.DrawImage(org, 0, 0, 48, 48);
                    graph.Dispose();
                    // 応答を閉じて接続を返す
                    org.Dispose();
                    icon_stream.Close();
                    conv.Save(("icon_cache\\" + icon_name));
                    if (File.Exists(("icon_cache\\" + icon_name)))
                    {
                        // Copies are kept, and the file is released, so a later refresh can replace it.
                        using (System.Drawing.Image cache_image = System.Drawing.Image.FromFile(("icon_cache\\" + icon_name)))
                        {
                            ((UserIconList)(((System.Collections.ArrayList)_params)[0]))[((System.Collections.ArrayList)_params)[1].ToString(), icon_name].icon = new System.Drawing.Bitmap(cache_image);
                            // This runs on the worker thread. The own-icon update goes through
                            // Invoke, which runs ReplaceMyIconImage on the UI thread and waits for
                            // it. The UI receives its own Bitmap copy, separate from the one
                            // stored in the list.
                            if ((((System.Collections.ArrayList)_params)[1].ToString() == this.my_data.screen_name))
                            {
                                this.Invoke(new ReplaceMyIconImageDelegate(this.ReplaceMyIconImage), new System.Drawing.Bitmap(cache_image));
                            }
                        }
                    }
                    conv.Dispose();
                }
            }
            catch (WebException )
            {
            }
            catch (Exception )
            {
            }
            finally
            {
                wc.Dispose();
            }
        }
        
        /// <summary>
        /// Any exception from setting the picture box image is caught and ignored.
        /// </summary>
        private void ReplaceMyIconImage(System.Drawing.Image _i)
        {
            try
            {
                this.pic_my_icon.Image = _i;
            }
            catch (Exception )
            {
            }
        }
        #endregion
        
        /// <summary>
        /// Parses column 0 of the first row as the status id. An empty list or text that is not a
        /// number gives 0.
        /// </summary>
        private long GetLastStatusIdFromListView(ListView _listview)
        {
            long return_value = 0;
            if ((_listview.Items.Count > 0))
            {
                System.Int64.TryParse(_listview.Items[0].SubItems[0].Text, out return_value);
            }
            return return_value;
        }
        
        /// <summary>
        /// Refreshes only the first control in the selected tab whose type is exactly ListView.
        /// Subclasses and controls nested in containers are not matched.
        /// </summary>
        private void RefreshListView()
        {
            foreach (System.Windows.Forms.Control _control in this.tab_timeline.SelectedTab.Controls)
            {
                if (_control.GetType().Equals(typeof(ListView)))
                {
                    _control.Refresh();
                    break;
                }
            }
        }
        
        #region "filter_setting"
        /// <summary>
        /// Reads the file into memory, seeks the filters element and loads each filter child. Each
        /// filter that loads gets its own tab from AddTimeLineTab, paired with it in a Filter. A
        /// missing file gives an empty list. A parse error stops reading but keeps the filters and
        /// tabs made so far.
        /// </summary>
        private ArrayList LoadFilterSettings(string _filter_filename)
        {
            ArrayList _setting_list = new ArrayList();
            if (File.Exists(_filter_filename))
            {
                StreamReader _web_reader = null;
                StringReader _reader_string = null;
                XmlTextReader _xml = null;
                try
                {
                    _web_reader = new StreamReader(_filter_filename, System.Text.Encoding.UTF8);
                    _reader_string = new StringReader(_web_reader.ReadToEnd());
                    _xml = new XmlTextReader(_reader_string);
                    if (XmlReaderUtil.SeekStartElement(_xml, "filters"))
                    {
                        while (_xml.Read())
                        {
                            if (XmlReaderUtil.IsEndElement(_xml, "filters"))
                            {
                                break;
                            }
                            if ((_xml.NodeType == XmlNodeType.Element))
                            {
                                switch (_xml.Name)
                                {
                                    case "filter":
                                        TimeLineFilter _filter_tmp = new TimeLineFilter();
                                        if (_filter_tmp.Load(_xml))
                                        {
                                            ListView _lv = this.AddTimeLineTab(_filter_tmp);
                                            _setting_list.Add(new Filter(ref _lv, _filter_tmp));
                                        }
                                        break;
                                }
                            }
                        }
                    }
                }
                catch (Exception )
                {
                }
                finally
                {
                    if ((_xml != null))
                    {
                        _xml.Close();
                    }
                    if ((_reader_string != null))
                    {
                        _reader_string.Close();
                    }
                    if ((_web_reader != null))
                    {
                        _web_reader.Close();
                    }
                }
            }
            return _setting_list;
        }
        
        private bool SaveFilterSettings(string _filter_filename, ArrayList _filter)
        {
            // Index 0 is the keyword search filter and is never saved. With no user tab left an
            // empty list is written, so a deleted tab does not come back. The result is always true.
            XmlTextWriter save_me = new XmlTextWriter(_filter_filename, System.Text.Encoding.UTF8);
            save_me.Formatting = Formatting.Indented;
            // The declaration is written with standalone="yes". Opening the writer replaces any
            // existing file, and write errors are not caught here.
            save_me.WriteStartDocument(true);
            save_me.WriteStartElement("filters");
            for (int i = 1; (i < _filter.Count); i++)
            {
                (((Filter)(_filter[i])).filter).Save(save_me);
            }
            save_me.WriteEndElement();
            save_me.WriteEndDocument();
            save_me.Close();
            return true;
        }
        #endregion
        
        #region "misc"
        /// <summary>
        /// Keeps the statuses whose author screen name equals my_data.screen_name exactly
        /// (case-sensitive), in timeline order.
        /// </summary>
        private ArrayList FilterMyStatus(ArrayList _timeline)
        {
            ArrayList return_list = new ArrayList();
            foreach (Twitter.TwitterStatus _status in _timeline)
            {
                if ((((Twitter.TwitterStatus)(_status)).user_info.screen_name == this.my_data.screen_name))
                {
                    return_list.Add(_status);
                }
            }
            return return_list;
        }
        
        /// <summary>
        /// Adds a status once if its text contains any reply keyword; the break stops one status
        /// from being added twice. An empty keyword matches every text, because IndexOf("") returns
        /// 0.
        /// </summary>
        private ArrayList CallMeCheck(ArrayList _timeline)
        {
            ArrayList return_list = new ArrayList();
            foreach (Twitter.TwitterStatus _status in _timeline)
            {
                for (int j = 0; (j < this.options.reply_keyword.Count); j++)
                {
                    if ((((Twitter.TwitterStatus)(_status)).text.IndexOf(this.options.reply_keyword[j].ToString()) >= 0))
                    {
                        return_list.Add(_status);
                        break;
                    }
                }
            }
            return return_list;
        }
        
        private ArrayList CallMeCheckUserStream(ArrayList _timeline)
        {
            ArrayList return_list = new ArrayList();
            foreach (Twitter.TwitterStatus _status in _timeline)
            {
                if ((_status.in_reply_to_user_id == this.my_data.id))
                {
                    return_list.Add(_status);
                }
                else
                {
                    if ((_status.text.IndexOf(("@" + this.my_data.screen_name)) >= 0))
                    {
                        return_list.Add(_status);
                    }
                    else
                    {
                        for (int j = 0; (j < this.options.reply_keyword.Count); j++)
                        {
                            if ((_status.text.IndexOf(this.options.reply_keyword[j].ToString()) >= 0))
                            {
                                return_list.Add(_status);
                                break;
                            }
                        }
                    }
                }
            }
            return return_list;
        }
        
        /// <summary>
        /// Keeps the statuses that TimeLineFilterProcInner accepts, sorts them with
        /// TwitterStatusSorter, then drops repeated ids. The backward walk removes a status only
        /// when its id equals the one kept just after it, so only duplicates made adjacent by the
        /// sort are removed. For example, sorted ids 5, 5, 3 become 5, 3.
        /// </summary>
        private ArrayList TimeLineFilterProc(ArrayList _timeline, TwitterTimeLine.TimeLineFilter _filter)
        {
            ArrayList temp = new ArrayList();
            foreach (Twitter.TwitterStatus status in _timeline)
            {
                if (this.TimeLineFilterProcInner(status, _filter))
                {
                    temp.Add(status);
                }
            }
            temp.Sort(new Form1.TwitterStatusSorter());
            string zero_filter = "";
            for (int i = (temp.Count - 1); (i >= 0); i--)
            {
                if ((zero_filter == ((Twitter.TwitterStatus)(temp[i])).id))
                {
                    temp.RemoveAt(i);
                }
                else
                {
                    zero_filter = ((Twitter.TwitterStatus)(temp[i])).id;
                }
            }
            return temp;
        }
        
        /// <summary>
        /// A status whose author is not in userlist is always rejected. Among the sets that match,
        /// type 1 or 13 rejects the status and stops the loop; any other type accepts it but keeps
        /// looking. So a matching type-10 set followed by a matching type-1 set gives false, and no
        /// match at all also gives false.
        /// </summary>
        private bool TimeLineFilterProcInner(Twitter.TwitterStatus _status, TwitterTimeLine.TimeLineFilter _filter)
        {
            int user_idx = this.userlist.Search(_status);
            bool _filter_Out = false;
            if ((user_idx >= 0))
            {
                foreach (TwitterTimeLine.TimeLineFilterSet set in _filter.filter)
                {
                    if (set.Check(((TwitterUserInfo)(this.userlist.user_list[user_idx])), _status.text))
                    {
                        if (((set.filter_type == 1) 
                                    || (set.filter_type == 13)))
                        {
                            _filter_Out = false;
                            break;
                        }
                        else
                        {
                            _filter_Out = true;
                        }
                    }
                }
            }
            return _filter_Out;
        }
        #endregion
        
        #region "sound"
        /// <summary>
        /// Stops and disposes any current player first, so only one sound plays. SoundPlayer.Play
        /// returns without waiting for playback. The player is kept in play_sound until StopSound
        /// so it can be stopped later. A missing file plays nothing, but the previous sound is
        /// still stopped.
        /// </summary>
        private void PlaySoundUnSync(string _filename)
        {
            if ((this.play_sound != null))
            {
                this.StopSound();
            }
            if (File.Exists(_filename))
            {
                this.play_sound = new SoundPlayer(_filename);
                this.play_sound.Play();
            }
        }
        
        /// <summary>
        /// Setting the field to null after Dispose makes a second call do nothing.
        /// </summary>
        private void StopSound()
        {
            if ((this.play_sound != null))
            {
                play_sound.Stop();
                this.play_sound.Dispose();
                this.play_sound = null;
            }
        }
        #endregion
        
        #region "link_file"
        /// <summary>
        /// Reads each link element wherever it appears, collecting its name, disp_path and
        /// open_path children. A missing name keeps "" and missing paths stay "". A parse error
        /// ends reading and returns the links gathered so far; a missing file gives an empty list.
        /// </summary>
        public ArrayList LoadWebLinkList(string _path)
        {
            ArrayList link_list = new ArrayList();
            if (File.Exists(_path))
            {
                StreamReader _web_reader = null;
                StringReader _reader_string = null;
                XmlTextReader _xml = null;
                try
                {
                    _web_reader = new StreamReader(_path, System.Text.Encoding.UTF8);
                    _reader_string = new StringReader(_web_reader.ReadToEnd());
                    _xml = new XmlTextReader(_reader_string);
                    while (_xml.Read())
                    {
                        if (((_xml.NodeType == XmlNodeType.Element) 
                                    && (_xml.Name == "link")))
                        {
                            string await_name = "";
                            string await_display_url = "";
                            string await_open_url = "";
                            while (_xml.Read())
                            {
                                if (((_xml.NodeType == XmlNodeType.EndElement) 
                                            && (_xml.Name == "link")))
                                {
                                    WebLinkList await_link_list = new WebLinkList(await_name, await_display_url, await_open_url);
                                    // Duplicates, as decided by WebLinkList's own equality, are
                                    // skipped. Both branches leave the inner loop so the outer
                                    // scan can find the next link.
                                    if (link_list.Contains(await_link_list))
                                    {
                                        break;
                                    }
                                    link_list.Add(await_link_list);
                                    break;
                                }
                                if ((_xml.NodeType == XmlNodeType.Element))
                                {
                                    switch (_xml.Name)
                                    {
                                        case "name":
                                            await_name = XmlReaderUtil.ReadAsString(_xml, "????");
                                            break;
                                        case "disp_path":
                                            await_display_url = XmlReaderUtil.ReadAsString(_xml, "");
                                            break;
                                        case "open_path":
                                            await_open_url = XmlReaderUtil.ReadAsString(_xml, "");
                                            break;
                                    }
                                }
                            }
                        }
                    }
                    _xml.Close();
                    _web_reader.Close();
                }
                catch (Exception )
                {
                }
                finally
                {
                    if ((_xml != null))
                    {
                        _xml.Close();
                    }
                    if ((_reader_string != null))
                    {
                        _reader_string.Close();
                    }
                    if ((_web_reader != null))
                    {
                        _web_reader.Close();
                    }
                }
            }
            return link_list;
        }
        
        /// <summary>
        /// Writes the same links/link/name/disp_path/open_path layout that LoadWebLinkList reads
        /// back. Opening the writer replaces the file, and errors reach the caller.
        /// </summary>
        public void WriteWebLinkList(string _path, ArrayList _link_list)
        {
            XmlTextWriter save_me = new XmlTextWriter(_path, System.Text.Encoding.UTF8);
            save_me.Formatting = Formatting.Indented;
            save_me.WriteStartDocument(true);
            save_me.WriteStartElement("links");
            foreach (WebLinkList _link in _link_list)
            {
                save_me.WriteStartElement("link");
                save_me.WriteElementString("name", _link.display_name);
                save_me.WriteElementString("disp_path", _link.display_url);
                save_me.WriteElementString("open_path", _link.open_url);
                save_me.WriteEndElement();
            }
            save_me.WriteEndElement();
            save_me.WriteEndDocument();
            save_me.Close();
        }
        #endregion
        
        /// <summary>
        /// The clicked item is matched to a link by its Text against display_name and its
        /// ShortcutKeyDisplayString against display_url, so menu items must be built with those two
        /// values. Only the first match is opened. A sender that is not a ToolStripMenuItem throws
        /// InvalidCastException.
        /// </summary>
        public void LinkMenuClickEvent(object sender, System.EventArgs e)
        {
            foreach (WebLinkList _link in menu_weblink_list)
            {
                if ((((ToolStripMenuItem)sender).Text.Equals(_link.display_name) 
                            && ((ToolStripMenuItem)sender).ShortcutKeyDisplayString.Equals(_link.display_url)))
                {
                    _link.Open(this.my_data);
                    break;
                }
            }
        }
        
        /// <summary>
        /// Date-driven status messages. On January 1 the greeting is pushed on every call. On July
        /// 7 a message is pushed only while the flag is 0; the flag is then set to 1 and nothing in
        /// this code sets it back.
        /// </summary>
        public void TimeEvent(object _param)
        {
            DateTime acitve_day = DateTime.Now;
            if (((acitve_day.Month == 1) 
                        && (DateTime.Now.Day == 1)))
            {
                this.StatusPush("明けましておめでとうございます！");
            }
            else
            {
                DateTime active_day = DateTime.Now;
                if (((active_day.Month == 7) 
                            && ((DateTime.Now.Day == 7) 
                            && (this.tsukasa_flag == 0))))
                {
                    this.tsukasa_flag = 1;
                    this.StatusPush("「Yﾌ ！？");
                }
            }
        }
        
        /// <summary>
        /// Disposes the designer components only on an explicit dispose, then lets the base Form
        /// release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if ((disposing && (components != null)))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

/*
 * Keeps the timeline, direct message, event and user lists of the main form filled and in step
 * with the data fetched from Twitter, and manages the extraction tabs. Statuses and messages are
 * merged into their ListViews newest first, skipping IDs already shown. Each row stores every
 * field as a hidden sub-item column, so later actions read the rows by fixed column index rather
 * than going back to the data. User rows and timeline rows are refreshed from the shared userlist.
 * Icons come from a shared, locked cache whose entry 0 is the fallback. Extraction tabs keep the
 * filter list, tab pages, tray menu items and notify options at fixed offsets from one another.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using Twitter;
using TwitterTimeLine;
using TwitterUserData;
using Util;

namespace twitterapitest
{
	/// <summary>
	/// アイコン画像
	/// </summary>
	public class IconData
	{
		public Image icon;
	}

	/// <summary>
	/// ハッシュタグ履歴 (新しく使ったものが先頭)
	/// </summary>
	public class HashTagHistory
	{
		public ArrayList tags;

		public HashTagHistory(string _path)
		{
			// A missing or unreadable file gives an empty history, not null.
			tags = StringListFile.Load(_path, "tag");
		}
		//使ったタグを先頭に置く (20 件まで)
		public void Add(string _tag)
		{
			// Removing first keeps each tag once: with [a, b, c], Add("b") gives [b, a, c].
			tags.Remove(_tag);
			tags.Insert(0, _tag);
			if(tags.Count > 20){
				// Drops everything after the 20th entry, so the oldest tags fall off.
				tags.RemoveRange(20, tags.Count - 20);
			}
		}
		public void Save(string _path)
		{
			StringListFile.Save(_path, "hashtags", "tag", tags);
		}
	}

	/// <summary>
	/// 定型文
	/// </summary>
	public class StaticText
	{
		public ArrayList text;

		public StaticText(string _path)
		{
			// Loading already drops empty and duplicate entries, and Add keeps it that way.
			text = StringListFile.Load(_path, "text");
		}
		public void Add(string _text)
		{
			// A duplicate text is ignored, and a new one goes at the end, so the existing order is
			// kept.
			if(!text.Contains(_text)){
				text.Add(_text);
			}
		}
		public void Save(string _path)
		{
			StringListFile.Save(_path, "static_text", "text", text);
		}
	}

	/// <summary>
	/// 文字列の一覧を &lt;root&gt;&lt;element&gt;...&lt;/element&gt;&lt;/root&gt; で読み書きする
	/// </summary>
	internal static class StringListFile
	{
		public static ArrayList Load(string _path, string _element)
		{
			ArrayList list = new ArrayList();
			// A missing file is not an error: the caller gets an empty list it can add to and save
			// later.
			if(!File.Exists(_path)) return list;
			XmlTextReader xml = null;
			try{
				// The whole file is read as UTF-8 into memory before parsing, so the reader never
				// holds the file open.
				xml = new XmlTextReader(new StringReader(File.ReadAllText(_path, System.Text.Encoding.UTF8)));
				while(xml.Read()){
					if(xml.NodeType == XmlNodeType.Element && xml.Name == _element){
						string s = XmlReaderUtil.ReadAsString(xml, "");
						// Empty values and repeats are skipped, so the list holds each string once
						// even if the file has it several times.
						if(s != "" && !list.Contains(s)){
							list.Add(s);
						}
					}
				}
			}catch(Exception){
			}finally{
				if(xml != null) xml.Close();
			}
			// Any parse error is swallowed, and the entries read before the error are still
			// returned.
			return list;
		}
		public static void Save(string _path, string _root, string _element, ArrayList _list)
		{
			// Overwrites the file each time with exactly the entries in _list, in list order.
			XmlTextWriter save_me = new XmlTextWriter(_path, System.Text.Encoding.UTF8);
			save_me.Formatting = Formatting.Indented;
			// Passing true writes standalone="yes" in the XML declaration.
			save_me.WriteStartDocument(true);
			save_me.WriteStartElement(_root);
			foreach(string s in _list){
				save_me.WriteElementString(_element, s);
			}
			save_me.WriteEndElement();
			save_me.WriteEndDocument();
			save_me.Close();
		}
	}

	public partial class Form1 : System.Windows.Forms.Form
	{
		//*****************************
		//* アイコン・リンク・並び順
		//*****************************
		public class UserIcon : IconData
		{
			public string screen_name;
			public string icon_name;
		}

		/// <summary>
		/// ユーザーアイコンの一覧。icon_list[0] は既定のアイコンで、見つからないときはそれを返す。
		/// ダウンロードスレッドからも使うのでロックする
		/// </summary>
		public class UserIconList
		{
			/// <summary>
			/// Entry 0 is always the default icon. Lookups and removals start at index 1, so it is
			/// never matched or removed.
			/// </summary>
			public ArrayList icon_list = ArrayList.Synchronized(new ArrayList());

			public UserIconList()
			{
				UserIcon default_icon = new UserIcon();
				default_icon.screen_name = "";
				default_icon.icon_name = "";
				default_icon.icon = Properties.Resources._default;
				icon_list.Add(default_icon);
			}

			public UserIcon this[string _screen_name, string _icon_name]
			{
				get{
					lock(icon_list.SyncRoot){
						// Needs both the screen name and the icon file name to match, so a user
						// who changes icon gets a new entry.
						for(int i = 1; i < icon_list.Count; i++){
							UserIcon u = (UserIcon)icon_list[i];
							if(u.screen_name == _screen_name && u.icon_name == _icon_name){
								return u;
							}
						}
						// 前回までにキャッシュしたアイコンがあれば読み込む
						if(_icon_name != "" && File.Exists("icon_cache\\" + _icon_name)){
							try{
								UserIcon u = new UserIcon();
								u.screen_name = _screen_name;
								u.icon_name = _icon_name;
								// The image is copied into a new Bitmap and the loaded one
								// disposed, because an Image from FromFile keeps its file locked
								// while alive.
								using(Image img = Image.FromFile("icon_cache\\" + _icon_name)){
									u.icon = new Bitmap(img);
								}
								// The loaded icon is cached in memory, so the next lookup finds it
								// in the loop above and skips the disk.
								icon_list.Add(u);
								return u;
							}catch(Exception){
							}
						}
						// If nothing matches, or the cache file fails to load, the caller gets the
						// default icon instead of null.
						return (UserIcon)icon_list[0];
					}
				}
			}

			public void Add(UserIcon _icon)
			{
				icon_list.Add(_icon);
			}

			public void Remove(string _screen_name, string _icon_name)
			{
				lock(icon_list.SyncRoot){
					// Walks backwards so RemoveAt does not skip the item that slides into the
					// removed slot, and stops before 0 to keep the default.
					for(int i = icon_list.Count - 1; i >= 1; i--){
						if(((UserIcon)icon_list[i]).screen_name == _screen_name && ((UserIcon)icon_list[i]).icon_name == _icon_name){
							icon_list.RemoveAt(i);
						}
					}
				}
			}
		}

		/// <summary>
		/// リンクメニューの項目。open_url の {screen_name} と {id} は自分のものに置き換えて開く
		/// </summary>
		public class WebLinkList
		{
			public string display_name;
			public string display_url;
			public string open_url;

			public WebLinkList(string _display_name, string _display_url, string _open_url)
			{
				display_name = _display_name;
				display_url = _display_url;
				open_url = _open_url;
			}

			public void Open(Twitter.TwitterUser _me)
			{
				// Both placeholders are filled from the signed-in user.
				string url = open_url.Replace("{screen_name}", _me.screen_name).Replace("{id}", _me.id);
				// Only http and https URLs are passed to Process.Start, so a template that expands
				// to anything else does nothing.
				if(url.StartsWith("http://") || url.StartsWith("https://")){
					System.Diagnostics.Process.Start(url);
				}
			}

			//メニューは名前と表示 URL で探すので、その二つが同じなら同じリンク
			public override bool Equals(object obj)
			{
				WebLinkList l = obj as WebLinkList;
				return l != null && display_name == l.display_name && display_url == l.display_url;
			}
			public override int GetHashCode()
			{
				// The newline separator keeps ("ab", "c") and ("a", "bc") apart, and the hash uses
				// the same two fields as Equals.
				return (display_name + "\n" + display_url).GetHashCode();
			}
		}

		/// <summary>
		/// 発言を新しい順 (ID の大きい順) に並べる
		/// </summary>
		public class TwitterStatusSorter : IComparer
		{
			public int Compare(object x, object y)
			{
				// Arguments are swapped (y before x) to get descending ID order, which is the
				// newest-first order the merge in TimeLineAddList relies on.
				return TwitterId.Compare(((TwitterStatus)y).id, ((TwitterStatus)x).id);
			}
		}

		//*****************************
		//* タイムラインのリスト
		//*****************************
		/// <summary>
		/// 発言をリストに ID 順 (新しいものが上) で追加する。リストにある ID と非表示ユーザーの発言は追加しない。
		/// 戻り値は追加した件数、_not_count はそのうち未読にしなかった件数 (_notify が false ならすべて、true なら自分の発言)
		/// </summary>
		private int TimeLineAddList(ListView _lv, ArrayList _list, bool _notify, out int _not_count, int _max_count)
		{
			_not_count = 0;
			int add_count = 0;
			// IDs already in the list, from column 0, so statuses already shown are not inserted
			// again.
			Hashtable ids = new Hashtable();
			foreach(ListViewItem lvi in _lv.Items){
				ids[lvi.SubItems[0].Text] = true;
			}
			// Sorts a copy, so the caller's list keeps its order.
			ArrayList statuses = new ArrayList(_list);
			statuses.Sort(new TwitterStatusSorter());

			_lv.BeginUpdate();
			// Both the list and the sorted statuses are newest first, so pos only moves forward.
			// With rows 50, 30 and new 60, 40, 30: 60 goes at 0, 40 goes after 50, and 30 is
			// skipped as a duplicate.
			int pos = 0;
			foreach(TwitterStatus s in statuses){
				if(s.id == null || s.id == "" || ids.ContainsKey(s.id)) continue;
				int n = userlist.Search(s);
				// Statuses from users marked hidden in the user list are dropped. Unknown users (n
				// < 0) are shown.
				if(n >= 0 && ((TwitterUserInfo)userlist.user_list[n]).visible == false) continue;
				// Recording the ID here also drops a second copy of the same status inside _list.
				ids[s.id] = true;

				// Only when _notify is set, and never for the signed-in user's own statuses, does
				// the row get the unread mark.
				bool not_read = (_notify && s.user_info.id != my_data.id);
				while(pos < _lv.Items.Count && TwitterId.Compare(_lv.Items[pos].SubItems[0].Text, s.id) > 0){
					pos++;
				}
				_lv.Items.Insert(pos, CreateTimeLineItem(s, not_read));
				pos++;
				add_count++;
				// Counts the rows added without an unread mark, which is what _not_count reports.
				if(!not_read) _not_count++;
			}
			// 古いものから消す
			if(_max_count > 0){
				while(_lv.Items.Count > _max_count){
					_lv.Items.RemoveAt(_lv.Items.Count - 1);
				}
			}
			_lv.EndUpdate();
			// With the keep-at-top option, new rows scroll the list back to the newest row.
			if(add_count > 0 && options.list_fixed_top){
				_lv.EnsureVisible(0);
			}
			return add_count;
		}

		/// <summary>
		/// 発言の行 (19 列) を作る。Retweet はオリジナルの本文とアイコン (列 12 と 4 で引く) を表示する
		/// </summary>
		private ListViewItem CreateTimeLineItem(TwitterStatus _s, bool _not_read)
		{
			// A retweet is recognised by a non-empty retweeted_status id. The icon, text and reply
			// fields then come from the original status, but columns 0 to 3 keep the retweeter.
			bool rt = (_s.retweeted_status.id != null && _s.retweeted_status.id != "");
			TwitterUser icon_user = rt ? _s.retweeted_status.user_info : _s.user_info;
			GetUserIcon(icon_list, icon_user.screen_name, icon_user.profile_image_url);
			// Retweeted authors are kept in retweeted_user so ConvertTimeLineItemFromRetweet can
			// later find their display name.
			if(rt && retweeted_user.Search(icon_user.id) < 0){
				retweeted_user.user_list.Add(new TwitterUserInfo(icon_user));
			}
			string text = (rt ? _s.retweeted_status.text : _s.text) ?? "";
			// Only the first twitpic link in the text is stored, in column 13.
			Match image_url = Regex.Match(text, @"https?://twitpic\.com/[0-9a-zA-Z]+");

			// Columns: 0 id, 1-3 poster, 4 icon cache name, 5 follow state, 6 text, 7-9 reply
			// target, 10-12 original status and author for a retweet, 13 image URL, 14 date, 15
			// source without HTML tags, 16 protected, 17 favourited, 18 unread. An "o" marks a
			// true flag.
			return new ListViewItem(new string[] {
				_s.id,
				_s.user_info.id,
				_s.user_info.screen_name,
				_s.user_info.name,
				UserIconCacheName(icon_user.screen_name, icon_user.profile_image_url),
				FollowStatString(icon_user.id),
				text,
				(rt ? _s.retweeted_status.in_reply_to_status_id : _s.in_reply_to_status_id) ?? "",
				(rt ? _s.retweeted_status.in_reply_to_user_id : _s.in_reply_to_user_id) ?? "",
				(rt ? _s.retweeted_status.in_reply_to_screen_name : _s.in_reply_to_screen_name) ?? "",
				rt ? _s.retweeted_status.id : "",
				rt ? icon_user.id : "",
				rt ? icon_user.screen_name : "",
				image_url.Success ? image_url.Value : "",
				DateString(_s.created_at),
				Regex.Replace(_s.source ?? "", "<[^>]*>", ""),
				_s.user_info.is_protected ? "o" : "",
				_s.favorited ? "o" : "",
				_not_read ? "o" : ""
			});
		}

		//ユーザーリストにあるフォロー状態 (なければ "0")
		private string FollowStatString(string _user_id)
		{
			// Looked up by user ID in the main user list. The state is written as its number as
			// text.
			int n = userlist.Search(_user_id);
			return (n >= 0) ? ((TwitterUserInfo)userlist.user_list[n]).follow_stat.ToString() : "0";
		}

		//created_at を表示用の日時に (読めなければそのまま)
		private string DateString(string _created_at)
		{
			DateTime dt;
			// First tries the created_at layout that includes the day name and ends with the year,
			// then falls back to a general parse. Both use the invariant culture, so English day
			// and month names parse on any system locale.
			if(DateTime.TryParseExact(_created_at, "ddd MMM dd HH:mm:ss zzz yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out dt)
				|| DateTime.TryParse(_created_at, CultureInfo.InvariantCulture, DateTimeStyles.None, out dt)){
				return dt.ToString("yyyy/MM/dd HH:mm:ss");
			}
			return _created_at ?? "";
		}

		//お気に入りリスト用の行
		private ListViewItem ConvertTimeLineItem(ListViewItem _src)
		{
			// The clone keeps all 19 columns. The favourite list row is marked favourited and
			// never unread.
			ListViewItem item = (ListViewItem)_src.Clone();
			item.SubItems[17].Text = "o";
			item.SubItems[18].Text = "";
			return item;
		}

		//Retweet の行からオリジナルの発言の行を作る
		private ListViewItem ConvertTimeLineItemFromRetweet(ListViewItem _src)
		{
			ListViewItem item = ConvertTimeLineItem(_src);
			// Columns 10 to 12 of a retweet row hold the original status ID, author ID and screen
			// name, which become the row's own ID and poster.
			item.SubItems[0].Text = _src.SubItems[10].Text;
			item.SubItems[1].Text = _src.SubItems[11].Text;
			item.SubItems[2].Text = _src.SubItems[12].Text;
			int n = retweeted_user.Search(_src.SubItems[11].Text);
			// Uses the display name saved when the retweet row was built. If it is not found, the
			// screen name stands in for the name.
			item.SubItems[3].Text = (n >= 0) ? ((TwitterUserInfo)retweeted_user.user_list[n]).user_info.name : _src.SubItems[12].Text;
			item.SubItems[10].Text = "";
			item.SubItems[11].Text = "";
			item.SubItems[12].Text = "";
			// Also clears the protected flag in column 16, which belonged to the retweeter.
			item.SubItems[16].Text = "";
			return item;
		}

		//ID の発言 (またはその Retweet) の行を消す。_not_read は消した行が未読だったか
		private void TimeLineListViewDeleteStatusById(ListView _lv, string _status_id, out bool _not_read)
		{
			_not_read = false;
			// Goes backwards because rows are removed in the loop. Several rows can match, for
			// example the status and retweets of it.
			for(int i = _lv.Items.Count - 1; i >= 0; i--){
				if(_lv.Items[i].SubItems[0].Text == _status_id || _lv.Items[i].SubItems[10].Text == _status_id){
					// _not_read ends up true if any removed row was unread.
					if(_lv.Items[i].SubItems[18].Text == "o"){
						_not_read = true;
					}
					_lv.Items.RemoveAt(i);
				}
			}
		}

		//発言を表示するリスト (抽出タブ、キーワード検索を含む)
		private ArrayList TimeLineListViews()
		{
			// These four lists always come first, followed by one list per filter in filter order.
			ArrayList list = new ArrayList(new ListView[] { lv_friend_tl, lv_replies, lv_archives, lv_favorite });
			foreach(Filter f in filter){
				list.Add(f.listview);
			}
			return list;
		}

		//全部のリストのフォロー状態を更新
		private void UpdateTimeLineFollowStatus()
		{
			foreach(ListView lv in TimeLineListViews()){
				UpdateTimeLineFollowStatus(lv);
			}
			foreach(ListViewItem item in lv_event.Items){
				// Event rows have no retweet columns, so the user in column 1 is always the one
				// looked up.
				item.SubItems[5].Text = FollowStatString(item.SubItems[1].Text);
			}
		}

		//リストのフォロー状態 (列 5) を更新。Retweet はオリジナルの人 (列 11)
		private void UpdateTimeLineFollowStatus(ListView _lv)
		{
			foreach(ListViewItem item in _lv.Items){
				// Retweet rows (column 10 set) show the original author's follow state, to match
				// the icon shown for that row.
				item.SubItems[5].Text = FollowStatString(item.SubItems[10].Text != "" ? item.SubItems[11].Text : item.SubItems[1].Text);
			}
		}

		//*****************************
		//* ダイレクトメッセージ・イベントのリスト
		//*****************************
		/// <summary>
		/// ダイレクトメッセージをリストに ID 順で追加し、追加した件数を返す。
		/// _notify なら受信したものを未読にする
		/// </summary>
		private int DirectMessageAddList(ListView _lv, ArrayList _list, bool _notify)
		{
			int add_count = 0;
			// Same newest-first merge as TimeLineAddList. It relies on DirectMessageSorter
			// ordering messages by descending ID.
			Hashtable ids = new Hashtable();
			foreach(ListViewItem lvi in _lv.Items){
				ids[lvi.SubItems[0].Text] = true;
			}
			ArrayList dms = new ArrayList(_list);
			dms.Sort(new DirectMessageSorter());

			_lv.BeginUpdate();
			int pos = 0;
			foreach(TwitterDirectMessage dm in dms){
				if(dm.id == null || dm.id == "" || ids.ContainsKey(dm.id)) continue;
				ids[dm.id] = true;

				// Messages sent by the signed-in user are never marked unread.
				bool not_read = (_notify && dm.sender_id != my_data.id);
				while(pos < _lv.Items.Count && TwitterId.Compare(_lv.Items[pos].SubItems[0].Text, dm.id) > 0){
					pos++;
				}
				GetUserIcon(icon_list, dm.sender_screen_name ?? "", dm.sender.profile_image_url);
				// Direct message rows have 9 columns, with the unread flag in column 8, which
				// ReadAll clears.
				_lv.Items.Insert(pos, new ListViewItem(new string[] {
					dm.id,
					dm.sender_id ?? "",
					dm.sender_screen_name ?? "",
					UserIconCacheName(dm.sender_screen_name ?? "", dm.sender.profile_image_url),
					dm.recipient_id ?? "",
					dm.recipient_screen_name ?? "",
					dm.text ?? "",
					DateString(dm.created_at),
					not_read ? "o" : ""
				}));
				pos++;
				add_count++;
				// Each message marked unread here raises the shared direct message unread counter.
				// ReadAll resets it.
				if(not_read) dm_not_read_count++;
			}
			// Trims the oldest rows beyond the configured log size. A value of 0 or less keeps all
			// rows.
			if(options.notify_directmessage.list_log_count > 0){
				while(_lv.Items.Count > options.notify_directmessage.list_log_count){
					_lv.Items.RemoveAt(_lv.Items.Count - 1);
				}
			}
			_lv.EndUpdate();
			return add_count;
		}

		//UserStream で受けた 1 件を追加
		private void DirectMessageAddList2(ListView _lv, TwitterDirectMessage _dm, bool _notify)
		{
			// Wraps the single message in a list so it goes through the same duplicate check and
			// ordering.
			ArrayList list = new ArrayList();
			list.Add(_dm);
			DirectMessageAddList(_lv, list, _notify);
		}

		//イベントを未読で先頭に追加
		private void EventDataAddList(ListView _lv, EventStack.EventData _ev, int _max_count)
		{
			string text = _ev.text;
			// Follow and list events get fixed text in place of _ev.text. For a list event,
			// _ev.text is kept in front as the list's name.
			if(_ev.data_type == EventStack.EventData.EVENTDATA_TYPE.EV_FOLLOW){
				text = "フォローされました";
			}else if(_ev.data_type == EventStack.EventData.EVENTDATA_TYPE.EV_LIST){
				text = _ev.text + " リストに追加されました";
			}
			GetUserIcon(icon_list, _ev.source.screen_name, _ev.source.profile_image_url);
			// Events are not ordered by ID. Each new one goes on top and is always marked unread
			// in column 9.
			_lv.Items.Insert(0, new ListViewItem(new string[] {
				_ev.data_type.ToString(),
				_ev.source.id,
				_ev.source.screen_name,
				_ev.source.name,
				UserIconCacheName(_ev.source.screen_name, _ev.source.profile_image_url),
				FollowStatString(_ev.source.id),
				text,
				_ev.url,
				DateString(_ev.created_at),
				"o"
			}));
			// The list is trimmed from the bottom to _max_count rows, so the oldest events go. A
			// value of 0 or less keeps everything.
			if(_max_count > 0){
				while(_lv.Items.Count > _max_count){
					_lv.Items.RemoveAt(_lv.Items.Count - 1);
				}
			}
		}

		//*****************************
		//* ユーザーリスト
		//*****************************
		//ユーザーリストを作り直す
		private void AddUserList(ArrayList _users, ListView _lv)
		{
			// All rows are built before the list is cleared, so the view is swapped in one
			// BeginUpdate/EndUpdate block.
			ListViewItem[] items = new ListViewItem[_users.Count];
			for(int i = 0; i < _users.Count; i++){
				items[i] = new ListViewItem(UserListItemText((TwitterUserInfo)_users[i]));
			}
			_lv.BeginUpdate();
			_lv.Items.Clear();
			_lv.Items.AddRange(items);
			_lv.EndUpdate();
		}

		//ユーザーリストの行 (16 列) の文字列。プロフィール未取得の人は名前が "????"
		private string[] UserListItemText(TwitterUserInfo _u)
		{
			TwitterUser u = _u.user_info;
			// Also starts the icon load for the user, so column 3 names an icon that is cached or
			// on its way.
			GetUserIcon(icon_list, u.screen_name, u.profile_image_url);
			return new string[] {
				u.id,
				(u.screen_name != "") ? u.screen_name : "????",
				u.name,
				UserIconCacheName(u.screen_name, u.profile_image_url),
				u.is_protected ? "o" : "",
				_u.follow_stat.ToString(),
				String.Join(" ", (string[])_u.keyword.ToArray(typeof(string))),
				u.friends_count,
				u.followers_count,
				u.statuses_count,
				u.status_id,
				u.status_text,
				_u.visible ? "o" : "",
				_u.is_new ? "o" : "",
				u.favourites_count,
				_u.reply_count.ToString()
			};
		}

		/// <summary>
		/// ユーザーリストの行を更新する。_sync_timeline なら発言リストの名前・アイコン・フォロー状態も
		/// </summary>
		private void SyncUserListItem(TwitterUserList _list, string _user_id, bool _sync_timeline)
		{
			int n = _list.Search(_user_id);
			if(n < 0) return;
			TwitterUserInfo u = (TwitterUserInfo)_list.user_list[n];
			// Only the first row with this user ID is updated, and each of its columns is
			// overwritten in place.
			foreach(ListViewItem item in lv_user_list.Items){
				if(item.SubItems[0].Text == _user_id){
					string[] text = UserListItemText(u);
					for(int i = 0; i < text.Length; i++){
						item.SubItems[i].Text = text[i];
					}
					break;
				}
			}
			if(_sync_timeline){
				foreach(ListView lv in TimeLineListViews()){
					foreach(ListViewItem item in lv.Items){
						// Retweet rows are skipped, since their name column shows the retweeter
						// but their icon the original author.
						if(item.SubItems[1].Text == _user_id && item.SubItems[10].Text == ""){
							item.SubItems[3].Text = u.user_info.name;
							item.SubItems[4].Text = UserIconCacheName(u.user_info.screen_name, u.user_info.profile_image_url);
						}
					}
				}
				// Follow states are refreshed on every list, not only the rows changed above.
				UpdateTimeLineFollowStatus();
			}
		}

		/// <summary>
		/// 取得した発言の人をユーザーリストに加える、または最新の情報にする。null なら表示の更新だけ
		/// </summary>
		private void UpdateUserList(ArrayList _statuses)
		{
			// A null argument forces a full rebuild of the view without changing any data.
			bool added = (_statuses == null);
			Hashtable updated = new Hashtable();
			if(_statuses != null){
				foreach(TwitterStatus s in _statuses){
					TwitterUser u = s.user_info;
					// Statuses whose user ID is empty or "0" are ignored.
					if(u.id == "" || u.id == "0") continue;
					int n = userlist.Search(u.id);
					if(n < 0){
						lock(userlist.user_list.SyncRoot){
							userlist.user_list.Add(new TwitterUserInfo(u));
						}
						added = true;
					}else if(TwitterId.Compare(s.id, ((TwitterUserInfo)userlist.user_list[n]).user_info.status_id) >= 0){
						((TwitterUserInfo)userlist.user_list[n]).Update(u);
					}else{
						continue;
					}
					// The latest status is written to the user object that came with the status.
					u.status_id = s.id;
					u.status_text = s.text ?? "";
					u.status_created_at = s.created_at ?? "";
					updated[u.id] = true;
				}
			}
			// A new user can change which rows pass the current filter, so the whole list is
			// rebuilt. Otherwise only the changed rows are updated in place.
			if(added){
				// 今の絞り込みで作り直す
				ArrayList users;
				// The filter chosen in cb_user_filter picks the starting set of users. Any other
				// index, including none selected, shows everyone.
				switch(cb_user_filter.SelectedIndex){
					case 1: users = userlist.GetNewUser(); break;
					case 2: users = userlist.GetUserByFollowStatus(3); break;
					case 3: users = userlist.GetUserByFollowStatus(1); break;
					case 4: users = userlist.GetUserByFollowStatus(2); break;
					case 5: users = userlist.GetUserByFollowStatus(0); break;
					case 6: users = userlist.GetUserEmptyKeyword(); break;
					default: users = userlist.user_list; break;
				}
				lock(userlist.user_list.SyncRoot){
					users = userlist.GetFilter(txt_user_filter.Text.Trim(), users);
				}
				AddUserList(users, lv_user_list);
			}else{
				foreach(string id in updated.Keys){
					SyncUserListItem(userlist, id, false);
				}
			}
		}

		//フォロー状態が変わった人 (新しく加わった人を含む) を表示に反映
		private void UpdateFollowStatus(TwitterUserList _changed)
		{
			// An empty change set does nothing. Otherwise the user list is rebuilt and all follow
			// states are refreshed.
			if(_changed.user_list.Count <= 0) return;
			UpdateUserList(null);
			UpdateTimeLineFollowStatus();
		}

		//フォローしている人数の表示を増減
		private void UpdateFollowingCount(int _delta)
		{
			int n = 0;
			// If the label does not parse, the count starts from 0. For example "120" with _delta
			// -1 shows 119.
			int.TryParse(lb_my_following.Text, out n);
			n += _delta;
			lb_my_following.Text = n.ToString();
			my_data.friends_count = n.ToString();
		}

		//UserStream の user_update: ユーザー情報とアイコンを更新
		private void SyncUserStatusFromUserInfo(TwitterUser _user)
		{
			int n = userlist.Search(_user.id);
			if(n < 0) return;
			TwitterUserInfo u = (TwitterUserInfo)userlist.user_list[n];
			// The icon is downloaded again only when its URL changed, replacing the cached image.
			if(u.user_info.profile_image_url != _user.profile_image_url){
				GetUserIconForced(icon_list, _user.screen_name, _user.profile_image_url);
			}
			// user_update には最後の発言が含まれない
			_user.status_id = u.user_info.status_id;
			_user.status_text = u.user_info.status_text;
			_user.status_created_at = u.user_info.status_created_at;
			u.Update(_user);
			SyncUserListItem(userlist, _user.id, true);
		}

		//ブロック・スパム報告した人をユーザーリストから消す
		private void RemoveUserListItem(string _user_id)
		{
			// Removes the rows from the view first, then the data entry under the list's lock.
			for(int i = lv_user_list.Items.Count - 1; i >= 0; i--){
				if(lv_user_list.Items[i].SubItems[0].Text == _user_id){
					lv_user_list.Items.RemoveAt(i);
				}
			}
			lock(userlist.user_list.SyncRoot){
				int n = userlist.Search(_user_id);
				if(n >= 0){
					userlist.user_list.RemoveAt(n);
				}
			}
		}

		//*****************************
		//* 既読・表示・操作
		//*****************************
		//リストをすべて既読にする
		private void ReadAll(ListView _lv)
		{
			if(_lv == null) return;
			// Each list keeps its unread mark in a different column (8, 9 or 18) and has its own
			// counter and tab caption to reset.
			if(_lv == lv_directmessage){
				foreach(ListViewItem item in _lv.Items){
					item.SubItems[8].Text = "";
				}
				dm_not_read_count = 0;
				StaticTabPageCaptionCheck(4);
			}else if(_lv == lv_event){
				foreach(ListViewItem item in _lv.Items){
					item.SubItems[9].Text = "";
				}
				events.not_read_count = 0;
				StaticTabPageCaptionCheck(7);
			}else if(_lv.Columns.Count == 19){
				foreach(ListViewItem item in _lv.Items){
					item.SubItems[18].Text = "";
				}
				if(_lv == lv_friend_tl){
					friend_timeline.not_read_count = 0;
					StaticTabPageCaptionCheck(0);
				}else if(_lv == lv_replies){
					timeline_replies.not_read_count = 0;
					StaticTabPageCaptionCheck(1);
				}else{
					for(int i = 0; i < filter.Count; i++){
						if(((Filter)filter[i]).listview == _lv){
							((Filter)filter[i]).timeline.not_read_count = 0;
							// The first filter's caption belongs to a fixed tab. Filter i
							// otherwise maps to user tab i - 1.
							if(i == 0){
								StaticTabPageCaptionCheck(5);
							}else{
								UserTabPageCaptionCheck(i - 1);
							}
							break;
						}
					}
				}
			}
			_lv.Refresh();
		}

		//キーで選んだ行と、移動する向きの次の行を表示する
		private void ListViewSetView(ListView _lv, bool _upward)
		{
			int idx;
			if(_lv.FocusedItem != null){
				idx = _lv.FocusedItem.Index;
			}else if(_lv.SelectedIndices.Count > 0){
				idx = _lv.SelectedIndices[0];
			}else{
				return;
			}
			// The neighbour row in the direction of travel is scrolled into view first, then the
			// current row, so the current row stays on screen.
			int next = _upward ? idx - 1 : idx + 1;
			if(next >= 0 && next < _lv.Items.Count){
				_lv.EnsureVisible(next);
			}
			_lv.EnsureVisible(idx);
			_lv.Refresh();
		}

		/// <summary>
		/// ダブルクリック・Enter・カーソル左右に割り当てた操作。
		/// 0: なし 1: 返信 2: Retweet 3: 引用 4: お気に入り 5: URL を開く 6: ユーザー情報 7: ダイレクトメッセージ
		/// </summary>
		private void ShortcutAction(int _action, ListView _lv)
		{
			if(_lv.SelectedItems.Count <= 0) return;
			ListViewItem item = _lv.SelectedItems[0];
			switch(_action){
				case 1:
					// With several rows selected, each screen name is replied to once, in
					// selection order.
					if(_lv.SelectedItems.Count == 1){
						ReplyMode(item);
					}else{
						ArrayList sn = new ArrayList();
						foreach(ListViewItem l in _lv.SelectedItems){
							if(!sn.Contains(l.SubItems[2].Text)) sn.Add(l.SubItems[2].Text);
						}
						MultiReplyMode(sn);
					}
					break;
				case 2:
					// 自分の発言と鍵付きの発言は Retweet できない
					if(item.SubItems[1].Text != my_data.id && item.SubItems[16].Text != "o"){
						// For a retweet row, the original status ID from column 10 is retweeted
						// rather than the retweet itself.
						ReTweetOfficial(item.SubItems[10].Text != "" ? item.SubItems[10].Text : item.SubItems[0].Text);
					}
					break;
				case 3:
					ReTweetMode(item);
					break;
				case 4:
					// 1 件でおきにいり済みなら解除
					SendFavorites(_lv.SelectedItems, !(_lv.SelectedItems.Count == 1 && item.SubItems[17].Text == "o"));
					break;
				case 5:
					ArrayList urllist = new ArrayList();
					foreach(ListViewItem l in _lv.SelectedItems){
						// URLs are collected from the text column of every selected row and opened
						// together.
						urllist.AddRange(SearchUrl(l.SubItems[6].Text, options.enable_ttp));
					}
					OpenURL(urllist);
					break;
				case 6:
					UserInfoDialogFromStatusList(item);
					break;
				case 7:
					DirectMessageMode(item.SubItems[1].Text, item.SubItems[2].Text, item.SubItems[6].Text);
					break;
			}
		}

		/// <summary>
		/// 通知アイコンの文字と未読数のアイコン。件数 0 で元に戻す
		/// </summary>
		private void SetNotifyIconInfo(string _text, int _count)
		{
			// A count of 0 or less restores the app name and default icon, so callers clear the
			// tray by passing 0.
			if(_count <= 0){
				notifyIcon1.Text = app_name + "@" + my_data.screen_name;
				notifyIcon1.Icon = Properties.Resources._16x16;
				return;
			}
			// NotifyIcon.Text は 63 文字まで
			notifyIcon1.Text = (_text.Length > 63) ? _text.Substring(0, 63) : _text;
			// アイコンは 1～9、10 単位で 90 まで、100
			int n = (_count >= 100) ? 100 : (_count >= 10) ? (_count / 10 * 10) : _count;
			notifyIcon1.Icon = (Icon)Properties.Resources.ResourceManager.GetObject("notify_count_" + n, Properties.Resources.Culture);
		}

		//*****************************
		//* タブ
		//*****************************
		/// <summary>
		/// 抽出タブ (lv_free_keyword と同じ作りのリスト) を追加して、そのリストを返す。filter への追加は呼び出し側
		/// </summary>
		private ListView AddTimeLineTab(TimeLineFilter _filter)
		{
			TabPage page = new TabPage(_filter.name);
			page.ToolTipText = _filter.name;
			page.UseVisualStyleBackColor = true;
			if(_filter.notify.image_index >= 0){
				// The tab image is the filter's notify image shifted by a fixed offset of 7 into
				// the shared image list.
				page.ImageIndex = _filter.notify.image_index + 7;
			}

			ListView lv = new ListView();
			// Only the first column is visible. The other 18 have width 0 but still hold the row
			// data that the shared handlers read by index.
			lv.Columns.Add("");
			for(int i = 1; i < 19; i++){
				lv.Columns.Add("", 0);
			}
			lv.Dock = DockStyle.Fill;
			lv.ContextMenuStrip = popup_timeline;
			lv.FullRowSelect = true;
			lv.HeaderStyle = ColumnHeaderStyle.None;
			lv.HideSelection = false;
			lv.ImeMode = ImeMode.Disable;
			lv.OwnerDraw = true;
			lv.ShowItemToolTips = true;
			lv.SmallImageList = item_height;
			lv.UseCompatibleStateImageBehavior = false;
			lv.View = View.Details;
			// Reuses the main timeline's handlers, so filter tabs draw and respond like
			// lv_friend_tl.
			lv.DrawColumnHeader += new DrawListViewColumnHeaderEventHandler(lv_friend_tl_DrawColumnHeader);
			lv.DrawItem += new DrawListViewItemEventHandler(lv_friend_tl_DrawSubItem);
			lv.SelectedIndexChanged += new EventHandler(lv_friend_tl_SelectedIndexChanged);
			lv.SizeChanged += new EventHandler(lv_friend_tl_SizeChanged);
			lv.DoubleClick += new EventHandler(lv_friend_tl_DoubleClick);
			lv.KeyDown += new KeyEventHandler(lv_friend_tl_KeyPress);
			lv.MouseHover += new EventHandler(lv_friend_tl_MouseHover);
			page.Controls.Add(lv);
			tab_timeline.TabPages.Add(page);
			ListViewSetDoubleBuffer(lv);

			// 通知アイコンのメニュー (notify_menuitem_Click は項目の位置 + 8 のタブを開く)
			ToolStripMenuItem menu = new ToolStripMenuItem(_filter.name);
			menu.Click += new EventHandler(notify_menuitem_Click);
			notify_popup_usertab.DropDownItems.Add(menu);
			// 設定ダイアログのタブごとの通知設定
			NotifySoundOption notify = new NotifySoundOption();
			// The option is a copy, so later edits in the settings dialog do not change
			// _filter.notify.
			notify.Copy(_filter.notify);
			options.notify_custom.Add(notify);
			return lv;
		}

		//抽出タブを friend_timeline から作り、検索とリストの取得を促す
		private void FillFilterTab(Filter _f)
		{
			// Fills the new tab from the statuses already in the main timeline. Nothing is marked
			// unread.
			ArrayList work = TimeLineFilterProc(friend_timeline.timeline, _f.filter);
			_f.timeline.Add(ref work);
			int v = 0;
			TimeLineAddList(_f.listview, work, false, out v, _f.filter.notify.list_log_count);
			// These flags ask for a fresh search and list fetch so the tab also gets statuses from
			// those sources.
			reload_public_search = true;
			reload_lists_timeline = true;
		}

		//抽出条件を指定してタブを追加 (F4)
		private void TabSetting()
		{
			CustomFilterDlg dlg = new CustomFilterDlg(userlist.using_keyword_list);
			if(DialogResult.OK == dlg.ShowDialog(this)){
				// The ListView has to exist before the Filter that holds it, and the Filter is
				// added before filling so it is part of filter when FillFilterTab runs.
				ListView lv = AddTimeLineTab(dlg.edit_filter);
				Filter f = new Filter(ref lv, dlg.edit_filter);
				filter.Add(f);
				FillFilterTab(f);
			}
		}

		//抽出タブの条件を変更
		private void TabSetting(TimeLineFilter _filter)
		{
			CustomFilterDlg dlg = new CustomFilterDlg(_filter, userlist.using_keyword_list);
			if(DialogResult.OK != dlg.ShowDialog(this)) return;
			_filter.Update(dlg.edit_filter);
			// Starts at 1, so filter[0] is never matched here. Filter i is shown on tab i + 7.
			for(int i = 1; i < filter.Count; i++){
				Filter f = (Filter)filter[i];
				if(f.filter == _filter){
					// The stored timeline is cleared under its lock, then the tab is refilled with
					// the new conditions.
					lock(f.timeline.timeline.SyncRoot){
						f.timeline.timeline.Clear();
					}
					f.timeline.not_read_count = 0;
					f.listview.Items.Clear();
					FillFilterTab(f);
					RenameUserTab(i + 7);
					break;
				}
			}
		}

		//抽出タブの名前をタブ・ツールチップ・通知アイコンのメニューに反映
		private void RenameUserTab(int _tab_idx)
		{
			// Tab index minus 7 finds the filter, and minus 8 the menu item. For example tab 9
			// uses filter[2] and menu item 1.
			string name = ((Filter)filter[_tab_idx - 7]).filter.name;
			UserTabPageCaptionCheck(_tab_idx - 8);
			tab_timeline.TabPages[_tab_idx].ToolTipText = name;
			if(notify_popup_usertab.DropDownItems.Count > _tab_idx - 8){
				notify_popup_usertab.DropDownItems[_tab_idx - 8].Text = name;
			}
		}

		//選択タブの名前を変更
		private void ChangeTabName()
		{
			int idx = tab_timeline.SelectedIndex;
			// Tabs below 8 are fixed and cannot be renamed. An index without a matching filter is
			// ignored too.
			if(idx < 8 || idx - 7 >= filter.Count) return;
			TimeLineFilter f = ((Filter)filter[idx - 7]).filter;

			Form dlg = new Form();
			dlg.Text = "タブの名前を変更する";
			dlg.FormBorderStyle = FormBorderStyle.FixedDialog;
			dlg.StartPosition = FormStartPosition.CenterParent;
			dlg.MinimizeBox = false;
			dlg.MaximizeBox = false;
			dlg.ShowInTaskbar = false;
			dlg.ClientSize = new Size(280, 70);
			TextBox txt = new TextBox();
			txt.SetBounds(10, 10, 260, 20);
			txt.Text = f.name;
			Button ok = new Button();
			ok.SetBounds(114, 40, 75, 23);
			ok.Text = "OK";
			ok.DialogResult = DialogResult.OK;
			Button cancel = new Button();
			cancel.SetBounds(195, 40, 75, 23);
			cancel.Text = "キャンセル";
			cancel.DialogResult = DialogResult.Cancel;
			dlg.Controls.AddRange(new Control[] { txt, ok, cancel });
			dlg.AcceptButton = ok;
			dlg.CancelButton = cancel;
			// A blank or whitespace-only name is ignored, and the old name stays.
			if(DialogResult.OK == dlg.ShowDialog(this) && txt.Text.Trim() != ""){
				f.name = txt.Text.Trim();
				RenameUserTab(idx);
			}
			// The dialog and its controls are disposed here, whatever the result.
			dlg.Dispose();
		}

		//選択タブを削除
		private void DeleteTab()
		{
			int idx = tab_timeline.SelectedIndex;
			// Same bounds as ChangeTabName: only extraction tabs with a filter entry can be
			// deleted.
			if(idx < 8 || idx - 7 >= filter.Count) return;
			if(DialogResult.OK != MessageBox.Show("タブ「" + ((Filter)filter[idx - 7]).filter.name + "」を削除しますか？", "タブを削除する", MessageBoxButtons.OKCancel, MessageBoxIcon.Question)){
				return;
			}
			// The filter, page, menu item and notify option are removed at their matching offsets
			// so the three lists stay aligned.
			filter.RemoveAt(idx - 7);
			TabPage page = tab_timeline.TabPages[idx];
			tab_timeline.TabPages.RemoveAt(idx);
			// Removing the page from TabPages does not dispose it, so it is disposed here along
			// with its ListView.
			page.Dispose();
			if(notify_popup_usertab.DropDownItems.Count > idx - 8){
				notify_popup_usertab.DropDownItems.RemoveAt(idx - 8);
			}
			if(options.notify_custom.Count > idx - 8){
				options.notify_custom.RemoveAt(idx - 8);
			}
		}

		private void MoveTabNext()
		{
			if(tab_timeline.TabCount <= 0) return;
			// Wraps from the last tab back to the first.
			tab_timeline.SelectedIndex = (tab_timeline.SelectedIndex + 1) % tab_timeline.TabCount;
		}

		private void MoveTabPrev()
		{
			if(tab_timeline.TabCount <= 0) return;
			// Adding TabCount before the modulo keeps the result non-negative: with 10 tabs, going
			// back from tab 0 gives tab 9.
			tab_timeline.SelectedIndex = (tab_timeline.SelectedIndex + tab_timeline.TabCount - 1) % tab_timeline.TabCount;
		}
	}
}

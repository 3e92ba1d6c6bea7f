/*
 * Runs the main window's startup and shutdown. Form1_Load reads the options, signs in through
 * Login and sets up the per-account timelines, filters and saved logs. It then fills the list
 * views and starts the worker threads through StartThread. The per-account files use the id of the
 * signed-in user, and the closing code saves to those same paths. JoinThread clears
 * main_timeline_thread_sw, which every worker loop polls. It then waits for the threads, aborting
 * any that outlive a shared five-second limit.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using Twitter;
using TwitterTimeLine;
using TwitterUserData;

namespace twitterapitest
{
	public partial class Form1 : Form
	{
		/// <summary>
		/// Holds the designer title so it can be rebuilt as "screen_name - title version" once the
		/// user is known.
		/// </summary>
		private string app_name;						// ウィンドウの表題（Designer の Text）
		public const string app_version = "1.0";

		//*****************************
		//* スレッド
		//*****************************
		private Thread main_timeline_thread;
		private Thread reply_thread;
		private Thread direct_message_thread;
		private Thread user_stream_thread;
		private Thread user_stream_parse_thread;
		private Thread user_stream_status_convert_thread;
		private Thread user_stream_message_convert_thread;
		private Thread user_stream_delete_convert_thread;
		private Thread user_stream_event_convert_thread;
		/// <summary>
		/// Threads started at load that have no field of their own, kept so JoinThread can wait for
		/// them too.
		/// </summary>
		private ArrayList startup_threads = new ArrayList();		// 上記以外に起動時に開始したスレッド
		private System.Threading.Timer time_event_timer;
		/// <summary>
		/// Every worker loop runs only while this is true; JoinThread clears it first, so the loops
		/// see it and leave on their own.
		/// </summary>
		private volatile bool main_timeline_thread_sw = false;		// 各スレッドの実行フラグ

		/// <summary>
		/// One lock object for each kind of background fetch.
		/// </summary>
		private readonly object gettimelinethread_cs = new object();
		private readonly object getreplythread_cs = new object();
		private readonly object getretweethistorythread_cs = new object();
		private readonly object getarchives_cs = new object();
		private readonly object getfavorites_cs = new object();
		private readonly object getpublicsearch_cs = new object();
		private readonly object getliststimeline_cs = new object();
		private readonly object getdmthread_cs = new object();
		private readonly object getsenddmthread_cs = new object();
		private readonly object getfollowstatthread_cs = new object();
		private readonly object updateuserinfothread_cs = new object();
		private readonly object followthread_cs = new object();

		//*****************************
		//* タイムライン・リスト
		//*****************************
		private TwitterAPIAccess ta_post;				// TwitterAPI(投稿用)
		private Twitter.TwitterUser my_data;
		private TimeLine timeline_replies;
		private TimeLine timeline_archives;
		private TimeLine timeline_favorites;
		private ArrayList direct_message;
		private EventStack events;
		/// <summary>
		/// Index 0 is always the keyword-search filter created in Form1_Load, so code that walks
		/// only the user-defined tabs starts at 1.
		/// </summary>
		private ArrayList filter;						// [0] キーワード検索, [1..] ユーザー定義タブ
		private TwitterUserList retweeted_user;
		private ArrayList reply_to_ids = new ArrayList();
		private ArrayList menu_weblink_list = new ArrayList();
		private HashTagHistory hashtag_history;
		private StaticText s_text;
		private string[] short_url_domain = { "bit.ly", "j.mp" };
		/// <summary>
		/// These lists are filled by short-lived producer threads and drained by long-running
		/// consumer threads. They are therefore synchronized wrappers, locked through SyncRoot
		/// where a read and a remove must stay together.
		/// </summary>
		private ArrayList statusbar_text_stack = ArrayList.Synchronized(new ArrayList());
		private ArrayList balloon_text_stack = ArrayList.Synchronized(new ArrayList());
		private ArrayList userstream_queue = ArrayList.Synchronized(new ArrayList());
		private ArrayList userstream_stack_status = ArrayList.Synchronized(new ArrayList());
		private ArrayList userstream_stack_directmessage = ArrayList.Synchronized(new ArrayList());
		private ArrayList userstream_stack_delete = ArrayList.Synchronized(new ArrayList());
		private ArrayList userstream_stack_event = ArrayList.Synchronized(new ArrayList());

		//*****************************
		//* 描画
		//*****************************
		private Font font_username;
		private Font font_timestamp;
		private Font font_maintext;
		private Font font_notread;
		private Font font_jimmy;
		private Brush fontcolor_normal;
		private Brush fontcolor_selected;
		private Brush fontcolor_reply;
		private Brush fontcolor_reply_to;
		private Brush fontcolor_retweet;
		private Brush fontcolor_timestamp;
		private Brush fontcolor_user;
		private Brush backcolor_normal1;
		private Brush backcolor_normal2;
		private Brush backcolor_selected;
		private Brush backcolor_reply;
		private Brush backcolor_reply_to;
		private Brush backcolor_retweet;
		private Brush backcolor_user;
		private StringFormat rightalign_text = new StringFormat();
		private Point draw_point = new Point();
		private Rectangle draw_rect = new Rectangle();
		private Image img_nofollow = Properties.Resources.nofollow;
		private Image img_oneway1 = Properties.Resources.oneway1;
		private Image img_oneway2 = Properties.Resources.oneway2;
		private Image img_protected = Properties.Resources._protected;
		private Image img_new_user = Properties.Resources.new_user;
		private Image img_favorites = Properties.Resources.favorite;

		//*****************************
		//* カウンタ・状態
		//*****************************
		private int tweets_count = 0;
		private int dm_count = 0;
		private int send_chars = 0;
		private int fav_count = 0;
		private int recv_tweets = 0;
		private int recv_replyes = 0;
		private int recv_dm = 0;
		private int dm_not_read_count = 0;
		private DateTime launch_time = DateTime.Now;
		private int tsukasa_flag = 0;
		/// <summary>
		/// Set when login is cancelled so Form1_FormClosing skips every save, because my_data and
		/// the lists were never built.
		/// </summary>
		private bool cancel_end = false;				// true なら終了時に保存しない
		private int tweets_mode = (Int32)TWEETS_MODE.MODE_NORMAL;
		private string reply_to_id = "";
		private string directmessage_to = "";
		private string twitpic_image_path = "";
		private string selected_user_id = "";
		private string selected_reply_to = "";
		private bool popup_favmode = true;
		private bool popup_user_follow_mode = true;
		private ListView popup_source_listview;
		private System.Media.SoundPlayer play_sound = null;
		public static int userlist_sort_index = 0;

		private volatile bool reload_main_timeline = false;
		private volatile bool reload_reply_timeline = false;
		private volatile bool reload_dm_timeline = false;
		private volatile bool reload_follow_status = false;
		private volatile bool reload_public_search = false;
		private volatile bool reload_lists_timeline = false;

		/// <summary>
		/// The order here matters. Options must exist before Login reads them, my_data must exist
		/// before any per-account path is built, and the timelines must exist before their logs are
		/// loaded and before the threads start.
		/// </summary>
		private void Form1_Load(object sender, EventArgs e)
		{
			app_name = this.Text;
			// The folders are created up front so every later load and save path under them
			// exists; CreateDirectory does nothing when the folder is already there.
			Directory.CreateDirectory("data_files");
			Directory.CreateDirectory("timeline_log");
			Directory.CreateDirectory("icon_cache");

			rightalign_text.Alignment = StringAlignment.Far;

			//設定
			options = new OptionSet("data_files\\options.xml");
			this.Location = new Point(options.window_location_x, options.window_location_y);
			this.Size = new Size(options.window_size_w, options.window_size_h);
			// form_opacity is a percentage, so a stored 85 becomes an Opacity of 0.85.
			this.Opacity = options.form_opacity / 100.0;

			//ログイン
			if (Login() == false) {
				// Nothing was loaded, so closing must not overwrite the saved files with empty
				// data.
				cancel_end = true;
				Close();
				return;
			}
			// A second API object with the same tokens, separate from ta, which Login created.
			ta_post = new TwitterAPIAccess(options.access_token, options.access_token_secret);

			// my_data is passed as its own source here, so the call only refreshes the name and
			// count labels from the data Login fetched.
			MyStatusUpdate(my_data);
			this.Text = my_data.screen_name + " - " + app_name + " " + app_version;
			icon_list = new UserIconList();
			pic_my_icon.Image = GetUserIcon(icon_list, my_data.screen_name, my_data.profile_image_url);

			//ユーザーごとのデータ
			userlist = new TwitterUserList();
			userlist.Load("data_files\\userlist_" + my_data.id + ".xml");
			retweeted_user = new TwitterUserList();
			friend_timeline = new TimeLine();
			timeline_replies = new TimeLine();
			timeline_archives = new TimeLine();
			timeline_favorites = new TimeLine();
			direct_message = new ArrayList();
			events = new EventStack();

			filter = new ArrayList();
			filter.Add(new Filter(ref lv_free_keyword, "キーワード検索"));
			// The saved user-defined filters follow the keyword filter, so the saved filter at
			// position n sits at index n + 1.
			filter.AddRange(LoadFilterSettings("data_files\\filter_settings_" + my_data.id + ".xml"));

			hashtag_history = new HashTagHistory("data_files\\hashtag.xml");
			s_text = new StaticText("data_files\\static_text.xml");
			menu_weblink_list = LoadWebLinkList("data_files\\weblink.xml");
			SetWebLinkMenu();

			//ログ
			if (options.notify_timeline.log) {
				// Each log is loaded into its timeline and list view only when logging is on for
				// that tab, and is capped by that tab's list_log_count.
				LoadTimeLineLog("timeline_log\\timeline_" + my_data.id + ".xml", friend_timeline, lv_friend_tl, options.notify_timeline.list_log_count);
			}
			if (options.notify_reply.log) {
				LoadTimeLineLog("timeline_log\\replies_" + my_data.id + ".xml", timeline_replies, lv_replies, options.notify_reply.list_log_count);
			}
			if (options.notify_archives.log) {
				LoadTimeLineLog("timeline_log\\archives_" + my_data.id + ".xml", timeline_archives, lv_archives, options.notify_archives.list_log_count);
			}
			if (options.notify_favorites.log) {
				LoadTimeLineLog("timeline_log\\favorites_" + my_data.id + ".xml", timeline_favorites, lv_favorite, options.notify_favorites.list_log_count);
			}
			if (options.notify_directmessage.log) {
				ArrayList dm_log = TwitterXmlParser.LoadDirectMessageLog("timeline_log\\directmessage_" + my_data.id + ".xml");
				direct_message.AddRange(dm_log);
				DirectMessageAddList(lv_directmessage, dm_log, false);
			}
			// Filter logs are named by list index, so "filter_1_" always belongs to filter[1];
			// reordering filters changes which file each one reads.
			for (int i = 1; i < filter.Count; i++) {
				if (((Filter)filter[i]).filter.notify.log) {
					LoadTimeLineLog("timeline_log\\filter_" + i + "_" + my_data.id + ".xml", ((Filter)filter[i]).timeline, ((Filter)filter[i]).listview, ((Filter)filter[i]).filter.notify.list_log_count);
				}
			}
			if (options.notify_event.log) {
				events.Load("timeline_log\\event_" + my_data.id + ".xml");
				// 古いものから先頭に積む
				for (int i = events.event_list.Count - 1; i >= 0; i--) {
					EventDataAddList(lv_event, (EventStack.EventData)events.event_list[i], options.notify_event.list_log_count);
				}
				ReadAll(lv_event);
			}

			//画面
			cb_search_type.SelectedIndex = 0;
			cb_user_filter.SelectedIndex = 0;
			// Fonts, brushes, limits and row height must be set before the lists are filled and
			// drawn.
			ApplyOption(options);
			UserListSort(options.user_list_sort);
			AddUserList(userlist.user_list, lv_user_list);
			ListViewSetDoubleBuffer(lv_friend_tl);
			ListViewSetDoubleBuffer(lv_archives);
			ListViewSetDoubleBuffer(lv_favorite);
			ListViewSetDoubleBuffer(lv_replies);
			ListViewSetDoubleBuffer(lv_directmessage);
			ListViewSetDoubleBuffer(lv_user_list);
			ListViewSetDoubleBuffer(lv_event);
			foreach (Filter f in filter) {
				ListViewSetDoubleBuffer(f.listview);
			}
			// Reset here so any uptime measured from launch_time excludes the time spent in Login
			// and loading logs.
			launch_time = DateTime.Now;

			//スレッド開始
			main_timeline_thread_sw = true;
			// The stream threads are created even when the user stream is off. The fields then
			// stay non-null, and ShowOptionDialog can start fresh ones after its IsAlive check.
			main_timeline_thread = StartThread(GetTimeLineThread, true);
			reply_thread = StartThread(GetReplyThread, true);
			direct_message_thread = StartThread(GetDirectMessageThread, true);
			user_stream_thread = StartThread(UserStreamThread, options.user_stream_enable);
			user_stream_parse_thread = StartThread(UserStreamParseThread, options.user_stream_enable);
			user_stream_status_convert_thread = StartThread(UserStreamStatusConvertThread, options.user_stream_enable);
			user_stream_message_convert_thread = StartThread(UserStreamMessageConvertThread, options.user_stream_enable);
			user_stream_delete_convert_thread = StartThread(UserStreamDeleteConvertThread, options.user_stream_enable);
			user_stream_event_convert_thread = StartThread(UserStreamEventConvertThread, options.user_stream_enable);
			startup_threads.Add(StartThread(GetPublicSearchThread, true));
			startup_threads.Add(StartThread(GetListsTimelineThread, true));
			startup_threads.Add(StartThread(GetFollowStatusThread, true));
			startup_threads.Add(StartThread(StatusbarUpdateThread, true));
			startup_threads.Add(StartThread(BaloonTextThread, true));
			startup_threads.Add(StartThread(GetArchivesThread, options.get_archives));
			startup_threads.Add(StartThread(GetFavoritesThread, options.get_favorites));
			// Due time 0 and period 60 * 60 * 1000 ms, so TimeEvent runs once right away and then
			// every hour on a thread-pool thread.
			time_event_timer = new System.Threading.Timer(new TimerCallback(TimeEvent), null, 0, 60 * 60 * 1000);
		}

		/// <summary>
		/// 保存されたトークン、保存された ID とパスワード(xAuth)、設定ダイアログの順でログインし、
		/// ta と my_data を用意する。ダイアログでキャンセルされたら false
		/// </summary>
		private bool Login()
		{
			// Loops until a token pair passes user_show or the dialog is cancelled. Tokens that
			// pass return true. Failed tokens are cleared and the stored ID and password are tried
			// through xAuth. Tokens won that way loop back to be checked by user_show. Anything
			// else opens the option dialog, and an OK there starts the loop again.
			while (true) {
				if (options.access_token != "" && options.access_token_secret != "") {
					ta = new TwitterAPIAccess(options.access_token, options.access_token_secret);
					// Fills my_data with the signed-in user; only HTTP 200 counts as a valid
					// login.
					if (ta.user_show(options.login_user_id, out my_data) == 200) {
						return true;
					}
					options.access_token = "";
					options.access_token_secret = "";
				}
				if (options.login_user_id != "" && options.login_password != "") {
					// The empty token pair builds an API object without user credentials, used
					// here only for the xAuth token request.
					ta = new TwitterAPIAccess("", "");
					NameValueCollection param = new NameValueCollection();
					param.Add("x_auth_username", options.login_user_id);
					param.Add("x_auth_password", options.login_password);
					param.Add("x_auth_mode", "client_auth");
					string res;
					if (ta.oauth.XAuthWebRequest(param, out res) == 200) {
						// The response is query-string encoded; a missing key becomes "" so the
						// check below falls through to the dialog.
						NameValueCollection token = HttpUtility.ParseQueryString(res);
						options.access_token = token["oauth_token"] ?? "";
						options.access_token_secret = token["oauth_token_secret"] ?? "";
						if (options.access_token != "" && options.access_token_secret != "") {
							// Goes back to the top so the new tokens are tested with user_show,
							// which also loads my_data.
							continue;
						}
					}
				}
				// ログインできないので設定ダイアログで入力してもらう
				OptionDialog dlg = new OptionDialog(options, new ArrayList());
				if (DialogResult.OK != dlg.ShowDialog(this)) {
					return false;
				}
				options.Copy(dlg.options);
				// Clearing the tokens makes the next pass sign in with the ID and password just
				// entered rather than with stale tokens.
				options.access_token = "";
				options.access_token_secret = "";
			}
		}

		/// <summary>
		/// Reads a saved timeline log into both the timeline and its list view, showing at most
		/// _max_count items; the unread count it reports is discarded.
		/// </summary>
		private void LoadTimeLineLog(string _path, TimeLine _timeline, ListView _listview, int _max_count)
		{
			ArrayList log = TwitterXmlParser.LoadTimeLineLog(_path);
			int not_read;
			// The log is passed by ref, and the same list is then handed to TimeLineAddList.
			_timeline.Add(ref log);
			TimeLineAddList(_listview, log, false, out not_read, _max_count);
		}

		/// <summary>
		/// Always returns the thread, started or not. Background threads do not keep the process
		/// alive, and an unstarted thread reports IsAlive false.
		/// </summary>
		private Thread StartThread(ThreadStart _start, bool _run)
		{
			Thread t = new Thread(_start);
			t.IsBackground = true;
			if (_run) {
				t.Start();
			}
			return t;
		}

		/// <summary>
		/// 全スレッドを止める。スレッドは Invoke で UI を更新するので、メッセージを処理しながら待ち、
		/// 止まらないもの(UserStream の ReadLine など)は Abort する
		/// </summary>
		private void JoinThread()
		{
			// Cleared before waiting so each worker loop can exit at its next check.
			main_timeline_thread_sw = false;
			// 窓は先に隠す (Mono では見えている ListView の描き直しが DoEvents の中で止まらないことがある)
			Hide();
			if (time_event_timer != null) {
				// Disposed first so TimeEvent cannot fire while the threads are being stopped.
				time_event_timer.Dispose();
				time_event_timer = null;
			}

			ArrayList threads = new ArrayList(startup_threads);
			threads.AddRange(new Thread[] { main_timeline_thread, reply_thread, direct_message_thread,
				user_stream_thread, user_stream_parse_thread, user_stream_status_convert_thread,
				user_stream_message_convert_thread, user_stream_delete_convert_thread, user_stream_event_convert_thread });
			// One deadline for all threads together, not one per thread. Once five seconds have
			// passed, every thread still running is aborted without waiting.
			DateTime limit = DateTime.Now.AddSeconds(5);
			foreach (Thread t in threads) {
				if (t == null) {
					continue;
				}
				while (t.IsAlive && DateTime.Now < limit) {
					// Pumps messages while waiting, so a worker blocked in Invoke can finish its
					// UI call and exit instead of deadlocking against this wait.
					Application.DoEvents();
					t.Join(50);
				}
				if (t.IsAlive) {
					try {
						// Abort can throw, for example on a thread that was never started. That is
						// ignored so the remaining threads are still handled.
						t.Abort();
					}
					catch (Exception) { }
				}
			}
			startup_threads.Clear();
		}
	}
}

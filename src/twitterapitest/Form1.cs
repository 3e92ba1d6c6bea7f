/*
 * Handles the main window's context menus, its tray icon menu and the owner-drawn timeline rows.
 * User-list actions take the selected row's column 0 id and pass it to userlist.Search, act on the
 * matching TwitterUserInfo, then call SyncUserListItem to redraw that row. Bulk user-info updates
 * and bulk follows pass an ArrayList of ids to UpdateUserInfoThread or FollowThread on a new
 * thread. Direct message, tab, hashtag, canned text and status-info menus enable their items when
 * opened and act on the current selection when clicked. Tray items show and restore the form and
 * select a tab by index; tabs from 8 on belong to entries of filter, and lv_friend_tl_DrawSubItem
 * paints rows from sub-item columns using the shared draw_point and draw_rect fields.
 */
using System;
using System.Threading;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections;

namespace twitterapitest
{
	/// <summary>
	/// Form1 の概要の説明です。
	/// </summary>
	public partial class Form1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// InitializeComponent creates the designer controls that every handler below reads, so it
		/// has to run before any of them can fire.
		/// </summary>
		public Form1()
		{
			// Windows フォーム デザイナ サポートに必要です。
			InitializeComponent();
		}

		//*****************************
		//*ユーザーリスト関連
		//*****************************
		//キーワード編集ダイアログ
		
		private void popup_user_edit_keyword_Click(object sender, System.EventArgs e)
		{
			// Acts only on a single selection. Column 0 holds the id that userlist.Search maps to
			// an index into user_list; a negative index means the id is not listed, and then
			// nothing happens.
			if(lv_user_list.SelectedIndices.Count == 1){
				int index = userlist.Search(lv_user_list.SelectedItems[0].SubItems[0].Text);
				if(index >= 0){
					TwitterUserData.TwitterUserInfo u = (TwitterUserData.TwitterUserInfo)userlist.user_list[index];
					// キーワード編集ダイアログ、表示
					EditKeyword edit_keyword_screen = new EditKeyword(u.keyword, userlist.using_keyword_list);
					// The keyword is rewritten and the row redrawn only on OK, so cancelling the
					// dialog leaves the stored keyword untouched.
					if(DialogResult.OK == edit_keyword_screen.ShowDialog()){
						// ユーザリスト書き換え
						userlist.SetKeyword(lv_user_list.SelectedItems[0].SubItems[0].Text, edit_keyword_screen.ret_keyword);
						// 表示更新
						SyncUserListItem(userlist, lv_user_list.SelectedItems[0].SubItems[0].Text, false);
					}
				}
			}
		}

		//Replyモードに設定
		private void popup_user_to_tweet_Click(object sender, System.EventArgs e)
		{
			if(lv_user_list.SelectedIndices.Count <= 0) return;

			// 一紛
			ArrayList sn = new ArrayList();
			int index;
			// Collects distinct screen names across every selected row and skips rows whose id is
			// not in userlist. Two rows for the same user add the name once, and MultiReplyMode
			// receives the names in selection order.
			foreach(ListViewItem item in lv_user_list.SelectedItems){
				index = userlist.Search(item.SubItems[0].Text);
				if( index >=0 && !sn.Contains(((TwitterUserData.TwitterUserInfo)userlist.user_list[index]).user_info.screen_name)){
					sn.Add(((TwitterUserData.TwitterUserInfo)userlist.user_list[index]).user_info.screen_name);
				}
			}
			MultiReplyMode(sn);
		}
		//DMモードに設定
		private void popup_user_to_directmessage_Click(object sender, System.EventArgs e)
		{
			// Single selection only. The third DirectMessageMode argument is empty here, whereas
			// the DM list handler passes the message text in that position.
			if(lv_user_list.SelectedIndices.Count == 1){
				int index = userlist.Search(lv_user_list.SelectedItems[0].SubItems[0].Text);
				if(index >= 0){
					DirectMessageMode(((TwitterUserData.TwitterUserInfo)userlist.user_list[index]).user_info.id,
									  ((TwitterUserData.TwitterUserInfo)userlist.user_list[index]).user_info.screen_name,
									  "");
				}
			}
		}
		//ユーザ情報
		private void popup_user_userinfo_Click(object sender, System.EventArgs e)
		{
			if(lv_user_list.SelectedIndices.Count == 1){
				int index = userlist.Search(lv_user_list.SelectedItems[0].SubItems[0].Text);
				if(index >= 0){
					// The dialog gets the stored user_info and keyword, column 11 of the row, and
					// the icon that icon_list returns for columns 1 and 3 of the row.
					UserInfoForm user_info_form = new UserInfoForm(((TwitterUserData.TwitterUserInfo)userlist.user_list[index]).user_info,
																	lv_user_list.SelectedItems[0].SubItems[11].Text,
																	((TwitterUserData.TwitterUserInfo)userlist.user_list[index]).keyword,
																	((IconData)icon_list[lv_user_list.SelectedItems[0].SubItems[1].Text, lv_user_list.SelectedItems[0].SubItems[3].Text]).icon,
																	false,
																	userlist.using_keyword_list);
					user_info_form.ShowDialog(this);
					// user_keyword is written back however the dialog was closed, and the row is
					// then redrawn by the user_info id rather than by the list text.
					userlist.SetKeyword(((TwitterUserData.TwitterUserInfo)userlist.user_list[index]).user_info.id, user_info_form.user_keyword);
					SyncUserListItem(userlist, ((TwitterUserData.TwitterUserInfo)userlist.user_list[index]).user_info.id, false);
				}
			}
		}
		//個人サイトへ移動
		private void popup_user_web_Click(object sender, System.EventArgs e)
		{
			foreach(ListViewItem item in lv_user_list.SelectedItems){
				int index = userlist.Search(item.SubItems[0].Text);
				// Each selected user whose entry exists and whose url is non-empty and passes
				// IsHttpProfileUrl gets its own Process.Start call, so several selected rows open
				// several pages.
				if(index >= 0 && ((TwitterUserData.TwitterUserInfo)userlist.user_list[index]).user_info.url != ""
					&& IsHttpProfileUrl(((TwitterUserData.TwitterUserInfo)userlist.user_list[index]).user_info.url)){
					System.Diagnostics.Process.Start( ((TwitterUserData.TwitterUserInfo)userlist.user_list[index]).user_info.url );
				}
			}
		}
		//http/https の絶対URLかどうか
		private static bool IsHttpProfileUrl(string url)
		{
			Uri uri;
			// UriKind.Absolute rejects text without a scheme, such as a bare host name. Schemes
			// other than http and https, such as file or ftp, also fail, so Process.Start only
			// receives web addresses.
			return Uri.TryCreate(url, UriKind.Absolute, out uri)
				&& (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
		}
		//ユーザのホームへ移動
		private void popup_user_home_Click(object sender, System.EventArgs e)
		{
			foreach(ListViewItem item in lv_user_list.SelectedItems){
				// Rows whose name column reads "????" are skipped. Otherwise the column 1 screen
				// name is appended to the fixed profile address.
				if(item.SubItems[1].Text != "????"){
					System.Diagnostics.Process.Start("http://twitter.com/" + item.SubItems[1].Text);
				}
			}
		}
		//ユーザ情報更新
		private void popup_user_userinfo_update_Click(object sender, System.EventArgs e)
		{
			if(lv_user_list.SelectedItems.Count <= 0) return;

			// Ids are deduplicated so that a user shown on several rows is refreshed once. The
			// list is built on the UI thread, so the worker gets a plain list and never needs to
			// read the ListView.
			ArrayList id_list = new ArrayList();
			foreach(ListViewItem item in lv_user_list.SelectedItems){
				if(!id_list.Contains(item.SubItems[0].Text)){
					id_list.Add(item.SubItems[0].Text);
				}
			}
			if(id_list.Count <= 0) return;

			// A new Thread is a foreground thread by default, so the process stays alive until
			// UpdateUserInfoThread returns.
			Thread th = new Thread(UpdateUserInfoThread);
			th.Start(id_list);
		}
		//フォロー
		private void popup_user_follow_Click(object sender, System.EventArgs e)
		{
			if(lv_user_list.SelectedItems.Count <= 0) return;

			// popup_user_follow_mode picks the action. When true, every selected row is followed;
			// otherwise only the first selected row is unfollowed.
			if(popup_user_follow_mode == true){
				// 一括フォロー
				ArrayList id_list = new ArrayList();
				foreach(ListViewItem item in lv_user_list.SelectedItems){
					// Only rows whose follow column 5 reads "0" or "2" are collected. When column
					// 0 is "0" or empty, the screen name in column 1 is sent instead, so the API
					// receives whichever identifier is present.
					if(item.SubItems[5].Text == "0" || item.SubItems[5].Text == "2"){
						if(item.SubItems[0].Text != "0" && item.SubItems[0].Text != ""){
							id_list.Add(item.SubItems[0].Text);
						}else{
							id_list.Add(item.SubItems[1].Text);
						}
					}
				}
				if(id_list.Count > 0){
					// Following runs on a worker thread, and no thread is started when no selected
					// row qualifies.
					Thread th = new Thread(FollowThread);
					th.Start(id_list);
				}
			}else{
				// フォロー解除
				int res = 0;
				// The unfollow path asks for confirmation first, and Cancel returns before any
				// state changes. friendships_destroy is then called directly on the UI thread.
				if(DialogResult.OK == MessageBox.Show(lv_user_list.SelectedItems[0].SubItems[1].Text + " へのフォローを解除しますか？", "フォローを解除する", MessageBoxButtons.OKCancel, MessageBoxIcon.Question)){
					if(lv_user_list.SelectedItems[0].SubItems[0].Text != "0" && lv_user_list.SelectedItems[0].SubItems[0].Text != ""){
						res = ta.friendships_destroy(lv_user_list.SelectedItems[0].SubItems[0].Text);
					}else{
						res = ta.friendships_destroy(lv_user_list.SelectedItems[0].SubItems[1].Text);
					}
				}else{
					return;
				}

				// Only status 200 counts as success. Any other code is reported through
				// TwAPIReturnCodeString and leaves follow_stat and the counters unchanged.
				if(res == 200){
					// ユーザリストのフォロー状況をアップデート
					int index = userlist.Search(lv_user_list.SelectedItems[0].SubItems[0].Text);
					if(index >= 0){
						// Removing the follow maps state 3 to 2 and every other state to 0. The
						// user-list row, the timeline follow marks and the following count (down
						// by one) are then refreshed in that order.
						if(((TwitterUserData.TwitterUserInfo)userlist.user_list[index]).follow_stat == 3){
							((TwitterUserData.TwitterUserInfo)userlist.user_list[index]).follow_stat = 2;
						}else{
							((TwitterUserData.TwitterUserInfo)userlist.user_list[index]).follow_stat = 0;
						}
					}
					// ユーザリスト表示アップデート
					SyncUserListItem(userlist, lv_user_list.SelectedItems[0].SubItems[0].Text, false);
					// TLリスト表示アップデート
					UpdateTimeLineFollowStatus();
					// フォローしている人の人数表示を減らす
					UpdateFollowingCount(-1);
					// Repaints the list at once so the new follow state shows without waiting for
					// the next redraw.
					lv_user_list.Refresh();
				}else{
					StatusPush("フォロー解除エラー: " + TwAPIReturnCodeString(res) );
				}
			}
		}
		//ブロック
		private void popup_user_block_Click(object sender, System.EventArgs e)
		{
			if(lv_user_list.SelectedItems.Count == 1){
				// UserBlock takes the id and screen-name columns; its third argument selects a
				// plain block (false) here and a spam report (true) in the next handler. The list
				// is repainted only when UserBlock returns true.
				if(UserBlock(lv_user_list.SelectedItems[0].SubItems[0].Text, lv_user_list.SelectedItems[0].SubItems[1].Text, false) == true){
					lv_user_list.Refresh();
				}
			}
		}
		//スパム報告
		private void popup_user_report_spam_Click(object sender, System.EventArgs e)
		{
			if(lv_user_list.SelectedItems.Count == 1){
				if(UserBlock(lv_user_list.SelectedItems[0].SubItems[0].Text, lv_user_list.SelectedItems[0].SubItems[1].Text, true) == true){
					lv_user_list.Refresh();
				}
			}
		}
		//つぶやきを検索
		private void popup_user_gettimeline_Click(object sender, System.EventArgs e)
		{
			ArrayList sn = new ArrayList();
			string hit_keyword = "";
			// Builds a space-separated string of distinct column 1 screen names in selection
			// order, and keeps the names in sn for the check below.
			foreach(ListViewItem item in lv_user_list.SelectedItems){
				if(!sn.Contains(item.SubItems[1].Text)){
					if(hit_keyword != "") hit_keyword += " ";
					hit_keyword += item.SubItems[1].Text;
					sn.Add(item.SubItems[1].Text);
				}
			}

			// f stays true only if friend_timeline already holds a status for every chosen name.
			// An empty selection also leaves it true.
			bool f = true;
			foreach(string screen_name in sn){
				if(friend_timeline.ContainsUserStatus(screen_name) == false){
					f = false;
					break;
				}
			}
			sn.Clear();
			if(f == true){
				// 全て見受かっている
				cb_search_type.SelectedIndex = 2;
			}else{
				cb_search_type.SelectedIndex = 1;
				// The names become a from: query, so "userA userB" turns into
				// "from:userA+OR+from:userB", while a single name gives just "from:userA".
				hit_keyword = "from:" + hit_keyword.Trim().Replace(" ", "+OR+from:");
			}
			// The query is shown in the filter box before it runs, so the box matches the search
			// that was sent.
			txt_filter_update1.Text = hit_keyword;
			FreeKeywordSearch(hit_keyword);
		}


		//ダイレクトメッセージポップアップメニューを開く直前
		private void popup_directmessage_Opened(object sender, System.EventArgs e)
		{
			if(lv_directmessage.SelectedItems.Count == 1){
				// Send is enabled only for one selected message whose column 1 id differs from
				// my_data.id, so messages the user sent do not offer a reply.
				if(lv_directmessage.SelectedItems[0].SubItems[1].Text != my_data.id){
					popup_dm_send.Enabled = true;
				}else{
					popup_dm_send.Enabled = false;
				}
			}else{
				popup_dm_send.Enabled = false;
			}

			if(lv_directmessage.SelectedItems.Count == 1){
				popup_dm_delete.Enabled = true;
			}else{
				popup_dm_delete.Enabled = false;
			}

			if(lv_directmessage.SelectedItems.Count > 0){
				// Only the first selected message is checked for URLs when enabling the item,
				// while the click handler collects URLs from every selected message.
				ArrayList urllist = SearchUrl(lv_directmessage.SelectedItems[0].SubItems[6].Text, options.enable_ttp);
				if(urllist.Count > 0){
					popup_dm_open_url.Enabled = true;
				}else{
					popup_dm_open_url.Enabled = false;
				}
			}else{
				popup_dm_open_url.Enabled = false;
			}

			if(lv_directmessage.SelectedItems.Count > 0){
				popup_dm_add_keyword.Enabled = true;
			}else{
				popup_dm_add_keyword.Enabled = false;
			}
		}
		//ダイレクトメッセージを送る
		private void popup_dm_send_Click(object sender, System.EventArgs e)
		{
			if(lv_directmessage.SelectedItems.Count == 1){
				DirectMessageMode(lv_directmessage.SelectedItems[0].SubItems[1].Text,
								  lv_directmessage.SelectedItems[0].SubItems[2].Text,
			                      lv_directmessage.SelectedItems[0].SubItems[6].Text);
			}
		}
		//ダイレクトメッセージを削除
		private void popup_dm_delete_Click(object sender, System.EventArgs e)
		{
			// Returns unless exactly one message is selected and the user confirms. The message id
			// comes from column 0.
			if(lv_directmessage.SelectedItems.Count != 1 ||
				DialogResult.OK != MessageBox.Show("ダイレクトメッセージを削除しますか？", "ダイレクトメッセージを削除する", MessageBoxButtons.OKCancel, MessageBoxIcon.Question)){
				return;
			}else{
				string id = lv_directmessage.SelectedItems[0].SubItems[0].Text;
				// UserStream有効時は、stream側で削除されたときDMリスト上から削除されるので、処理をスキップする
				if(options.user_stream_enable == true){
					ta.direct_messages_destroy(id, null, null, null);
				}else{
					// Without the stream, the callback receives the id as its state, so
					// DirectMessageRemoveCallback knows which row the finished request refers to.
					ta.direct_messages_destroy(id, this, new OAuthTwitter.WebPostRequestCallback(DirectMessageRemoveCallback), id);
				}
			}
		}
		//リンクを開く
		private void popup_dm_open_url_Click(object sender, System.EventArgs e)
		{
			if(lv_directmessage.SelectedItems.Count > 0){
				ArrayList urllist = new ArrayList();
				foreach(ListViewItem item in lv_directmessage.SelectedItems){
					// SearchUrl results for all selected messages are concatenated, with
					// options.enable_ttp passed through, and OpenURL then opens them together.
					urllist.AddRange( SearchUrl(item.SubItems[6].Text, options.enable_ttp) );
				}
				OpenURL(urllist);
			}
		}
		//キーワードを追加
		private void popup_dm_add_keyword_Click(object sender, System.EventArgs e)
		{
			if(lv_directmessage.SelectedItems.Count > 0){
				SetKeyword set_key = new SetKeyword(userlist.using_keyword_list);
				// Keywords are added only on OK with a non-empty result. Each selected message
				// attaches them to its sender id in column 1, and that user-list row is redrawn.
				if(DialogResult.OK == set_key.ShowDialog() && set_key.ret_keyword.Count > 0){
					foreach(ListViewItem item in lv_directmessage.SelectedItems){
						userlist.AddKeyword(item.SubItems[1].Text, set_key.ret_keyword);
						SyncUserListItem(userlist, item.SubItems[1].Text, false);
					}
				}
			}
		}
		//ダイレクトメッセージに既読
		private void popup_dm_readall_Click(object sender, EventArgs e)
		{
			ReadAll(lv_directmessage);
		}

		//タブポップアップメニューを開く直前
		private void popup_tab_Opened(object sender, System.EventArgs e)
		{
			// Indices 0 to 7 are the fixed tabs that the tray menu selects by number. Only tabs
			// from 8 on can be renamed, reconfigured or deleted.
			if(tab_timeline.SelectedIndex >= 8){
				popup_tab_nameedit.Enabled = true;
				popup_tab_settings.Enabled = true;
				popup_tab_delete.Enabled = true;
			}else{
				popup_tab_nameedit.Enabled = false;
				popup_tab_settings.Enabled = false;
				popup_tab_delete.Enabled = false;
			}
		}
		//ポップアップタブ - 名前編集
		private void popup_tab_nameedit_Click(object sender, System.EventArgs e)
		{
			ChangeTabName();
		}
		//ポップアップタブ - 削除
		private void popup_tab_delete_Click(object sender, System.EventArgs e)
		{
			DeleteTab();
		}
		//ポップアップタブ - 前に移動
		private void popup_tab_move_prev_Click(object sender, EventArgs e)
		{
			MoveTabPrev();
		}
		//ポップアップタブ - あとに移動
		private void popup_tab_move_next_Click(object sender, EventArgs e)
		{
			MoveTabNext();
		}
		//ポップアップタブ - 検索条件変更
		private void popup_tab_settings_Click(object sender, System.EventArgs e)
		{
			if(tab_timeline.SelectedIndex >= 8){
				// The tab index minus 7 gives the filter index, so tab 8 uses filter[1]. The bound
				// check skips a tab that has no matching Filter.
				int i = tab_timeline.SelectedIndex - 7;
				if(i>0 && i<filter.Count){
					TabSetting(((Filter)filter[i]).filter);
				}
			}
		}
		
		
		
		//******************************
		//* NotifyIcon
		//******************************
		//通知クリック
		private void notifyIcon1_Click(object sender, System.EventArgs e)
		{
			// Visible is set first because the form may be hidden rather than minimized. The
			// taskbar entry and double buffering are restored only when the form was minimized.
			this.Visible = true;
			if(this.WindowState == FormWindowState.Minimized){
				this.ShowInTaskbar = true;
				this.WindowState = FormWindowState.Normal;
				// 最小化するときにDoubleBufferingを解除していたので、
				// 戻す処理を追加
				if(options.minimize_hide_taskbar == true){
					ListViewSetDoubleBuffer(lv_friend_tl);
					ListViewSetDoubleBuffer(lv_archives);
					ListViewSetDoubleBuffer(lv_favorite);
					ListViewSetDoubleBuffer(lv_replies);
					ListViewSetDoubleBuffer(lv_directmessage);
					ListViewSetDoubleBuffer(lv_user_list);
					ListViewSetDoubleBuffer(lv_free_keyword);
					foreach(Filter f in filter){
						ListViewSetDoubleBuffer(f.listview);
					}
				}
			}
			this.Activate();
		}

		//アイコンメニュー - つぶやきのページを開く
		private void notify_popup_timeline_Click(object sender, System.EventArgs e)
		{
			// Unlike notifyIcon1_Click, this does not restore ShowInTaskbar or double buffering.
			// The sibling handlers below repeat the same steps and differ only in the tab index, 1
			// to 7.
			this.Visible = true;
			if(this.WindowState == FormWindowState.Minimized){
				this.WindowState = FormWindowState.Normal;
			}
			this.Activate();
			this.tab_timeline.SelectedIndex = 0;
		}
		//アイコンメニュー - 返信のページを開く
		private void notify_popup_reply_Click(object sender, System.EventArgs e)
		{
			this.Visible = true;
			if(this.WindowState == FormWindowState.Minimized){
				this.WindowState = FormWindowState.Normal;
			}
			this.Activate();
			this.tab_timeline.SelectedIndex = 1;
		}
		//アイコンメニュー - 発言のページを開く
		private void notify_popup_archives_Click(object sender, System.EventArgs e)
		{
			this.Visible = true;
			if(this.WindowState == FormWindowState.Minimized){
				this.WindowState = FormWindowState.Normal;
			}
			this.Activate();
			this.tab_timeline.SelectedIndex = 2;
		}
		//アイコンメニュー - おきにいりのページを開く
		private void notify_popup_favorites_Click(object sender, System.EventArgs e)
		{
			this.Visible = true;
			if(this.WindowState == FormWindowState.Minimized){
				this.WindowState = FormWindowState.Normal;
			}
			this.Activate();
			this.tab_timeline.SelectedIndex = 3;
		}
		//アイコンメニュー - ダイレクトメッセージのページを開く
		private void notify_popup_directmessage_Click(object sender, System.EventArgs e)
		{
			this.Visible = true;
			if(this.WindowState == FormWindowState.Minimized){
				this.WindowState = FormWindowState.Normal;
			}
			this.Activate();
			this.tab_timeline.SelectedIndex = 4;
		}
		//アイコンメニュー - 検索のページを開く
		private void notify_popup_search_Click(object sender, System.EventArgs e)
		{
			this.Visible = true;
			if(this.WindowState == FormWindowState.Minimized){
				this.WindowState = FormWindowState.Normal;
			}
			this.Activate();
			this.tab_timeline.SelectedIndex = 5;
		}
		//アイコンメニュー - ユーザリストのページを開く
		private void notify_popup_userlist_Click(object sender, System.EventArgs e)
		{
			this.Visible = true;
			if(this.WindowState == FormWindowState.Minimized){
				this.WindowState = FormWindowState.Normal;
			}
			this.Activate();
			this.tab_timeline.SelectedIndex = 6;
		}

		//アイコンメニュー - イベントのページを開く
		private void notify_popup_event_Click(object sender, System.EventArgs e)
		{
			this.Visible = true;
			if(this.WindowState == FormWindowState.Minimized){
				this.WindowState = FormWindowState.Normal;
			}
			this.Activate();
			this.tab_timeline.SelectedIndex = 7;
		}

		//アイコンメニュー - タブのページを開く
		private void notify_menuitem_Click(object sender, System.EventArgs e)
		{
			this.Visible = true;
			if(this.WindowState == FormWindowState.Minimized){
				this.WindowState = FormWindowState.Normal;
			}
			this.Activate();
			ToolStripMenuItem menuitem = (ToolStripMenuItem)sender;
			// Dynamic tab items map by their position in the owning menu: position 0 selects tab 8
			// and position 1 selects tab 9. A position past the last tab is ignored.
			int index = menuitem.Owner.Items.IndexOf(menuitem) + 8;
			if(index < tab_timeline.TabPages.Count){
				tab_timeline.SelectedIndex = index;
			}
		}
		
		

		//アイコンメニュー - ツイッキーを終了
		private void notify_popup_exit_Click(object sender, System.EventArgs e)
		{
			JoinThread();
			this.Close();
		}


		//ハッシュタグ履歴メニューを開く直前
		private void popup_hashtag_history_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// The menu is rebuilt from hashtag_history.tags every time it opens, so it always
			// shows the current history, and each item's text is exactly what gets inserted.
			popup_hashtag_history.Items.Clear();
			foreach(string s in hashtag_history.tags){
				ToolStripMenuItem menu = new ToolStripMenuItem(s);
				menu.Click += new EventHandler(popup_hashtag_history_item_Click);
				popup_hashtag_history.Items.Add(menu);
			}
		}
		//ハッシュタグ履歴を選択
		private void popup_hashtag_history_item_Click(object sender, System.EventArgs e)
		{
			string s = "";
			// Pads with spaces so the tag does not fuse with the text around it. With "abc|d" and
			// the caret at |, choosing "#t" gives "abc #t d". At the start or end of the text, or
			// next to an existing space, that side gets no pad.
			if(txt_status_update.SelectionStart > 0 && txt_status_update.Text[txt_status_update.SelectionStart -1]!=' '){
				s = " ";	// 直前に空白を追加
			}
			s += ((ToolStripMenuItem)sender).Text;
			if(txt_status_update.SelectionStart < txt_status_update.Text.Length && txt_status_update.Text[txt_status_update.SelectionStart]!=' '){
				s += " ";	// 直後に空白を追加
			}
			// Assigning SelectedText replaces any selected text and inserts the string at the
			// caret.
			txt_status_update.SelectedText = s;
		}
		//定型文書き設定メニューの直前
		private void popup_static_text_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			((ContextMenuStrip)sender).Items.Clear();
			// The menu is rebuilt from s_text.text each time it opens. It works through sender, so
			// the same handler serves whichever ContextMenuStrip raised the event.
			foreach(string s in s_text.text){
				ToolStripMenuItem menu = new ToolStripMenuItem(s);
				menu.Click += new EventHandler(popup_static_text_item_Click);
				((ContextMenuStrip)sender).Items.Add(menu);
			}
		}
		//定型文をテキストボックスに張り付ける
		private void popup_static_text_item_Click(object sender, System.EventArgs e)
		{
			// Inserts at SelectionStart by rebuilding the whole Text, without padding and without
			// replacing a selection.
			txt_status_update.Text = txt_status_update.Text.Insert(txt_status_update.SelectionStart, ((ToolStripMenuItem)sender).Text);
		}
		//つぶやき情報のポップアップの直前
		private void popup_status_info_Opened(object sender, System.EventArgs e)
		{
			// Copy and the three search items need selected text, so they are all disabled when
			// nothing is selected.
			if(txt_status_info.SelectedText.Length > 0){
				popup_status_info_copy.Enabled = true;
				popup_status_info_google.Enabled = true;
				popup_status_info_wikipedia.Enabled = true;
				popup_status_info_search.Enabled = true;
			}else{
				popup_status_info_copy.Enabled = false;
				popup_status_info_google.Enabled = false;
				popup_status_info_wikipedia.Enabled = false;
				popup_status_info_search.Enabled = false;
			}
		}
		//つぶやき情報のポップアップ - コピー
		private void popup_status_info_copy_Click(object sender, System.EventArgs e)
		{
			try{
				if(txt_status_info.SelectedText.Length > 0){
					// Clipboard.SetText throws when the clipboard cannot be opened. The exception
					// is swallowed, so a failed copy does nothing.
					Clipboard.SetText(txt_status_info.SelectedText);
				}
			}catch(Exception){
			}
		}
		//つぶやき情報のポップアップ - すべて選択
		private void popup_status_info_selectall_Click(object sender, System.EventArgs e)
		{
			txt_status_info.SelectAll();
		}
		//つぶやき情報のポップアップ - Googleで検索
		private void popup_status_info_google_Click(object sender, System.EventArgs e)
		{
			if(txt_status_info.SelectedText.Length > 0){
				SearchByGoogle(txt_status_info.SelectedText, options.web_search_lang);
			}
		}
		//つぶやき情報のポップアップ - Wikipediaで検索
		private void popup_status_info_wikipedia_Click(object sender, System.EventArgs e)
		{
			if(txt_status_info.SelectedText.Length > 0){
				SearchByWikipedia(txt_status_info.SelectedText, options.web_search_lang);
			}
		}
		//つぶやき情報のポップアップ - つぶやきを検索
		private void popup_status_info_search_Click(object sender, System.EventArgs e)
		{
			if(txt_status_info.SelectedText.Length > 0){
				cb_search_type.SelectedIndex = 1;	// フリーワードモードに
				txt_filter_update1.Text = txt_status_info.SelectedText;
				FreeKeywordSearch(txt_filter_update1.Text);
			}
		}

		//つぶやきリスト描画
		private void lv_friend_tl_DrawSubItem(object sender, DrawListViewItemEventArgs e)
		{
			// Rows default to the normal color pair, and odd ItemIndex rows use backcolor_normal2
			// to make stripes.
			Brush brush_back = backcolor_normal1;
			Brush brush_font = fontcolor_normal;

			// 背景色の設定
			if((e.ItemIndex % 2) == 1){
				brush_back = backcolor_normal2;
			}
			// The first match in this chain sets the colors. The order is: selection; rows of
			// selected_user_id (column 1); the status named by selected_reply_to (column 0);
			// retweets (column 10 non-empty); text (column 6) containing "@" plus my screen name;
			// then any options.reply_keyword match.
			if(((ListView)sender).SelectedIndices.Contains(e.ItemIndex)){
				brush_back = backcolor_selected;
				brush_font = fontcolor_selected;
			}else if(selected_user_id != "" && selected_user_id == e.Item.SubItems[1].Text){
				brush_back = backcolor_user;
				brush_font = fontcolor_user;
			}else if(selected_reply_to == e.Item.SubItems[0].Text){
				brush_back = backcolor_reply_to;
				brush_font = fontcolor_reply_to;
			}else if(e.Item.SubItems[10].Text != ""){
				brush_back = backcolor_retweet;
				brush_font = fontcolor_retweet;
			}else if(0 <= e.Item.SubItems[6].Text.IndexOf("@"+my_data.screen_name)){
				brush_back = backcolor_reply;
				brush_font = fontcolor_reply;
			}else{
				for(int i=0;i<options.reply_keyword.Count;i++){
					if(0 <= e.Item.SubItems[6].Text.IndexOf(options.reply_keyword[i].ToString())){
						brush_back = backcolor_reply;
						brush_font = fontcolor_reply;
						break;
					}
				}
			}
			// デバッグポストあたり
			if(tsukasa_flag == 2 && 0 <= e.Item.SubItems[6].Text.IndexOf("つかさ") ){
				brush_font = Brushes.MediumPurple;
			}

			// クリップ
			e.Graphics.SetClip(e.Bounds);
			// バックの描画
			e.Graphics.FillRectangle(brush_back, e.Bounds);

			// アイコンの描画
			if(options.list_type == 0){
				// In list_type 0 the icon is drawn 12 pixels above the row, and the clip set above
				// trims it to the row bounds. Other list types draw it 1 pixel below the top.
				draw_point.X = e.Bounds.Left;
				draw_point.Y = e.Bounds.Top - 12;
			}else{
				draw_point.X = e.Bounds.Left;
				draw_point.Y = e.Bounds.Top +1;
			}
			// icon_list is indexed by a name and column 4. A retweet with column 12 set uses the
			// original poster's name; otherwise column 2 is used.
			if(e.Item.SubItems[12].Text != ""){
				// リツイートのオリジナルを表示する場合は、取得してあるなら
				// リツイートのオリジナルの画像を取得する
				e.Graphics.DrawImage(((IconData)icon_list[e.Item.SubItems[12].Text, e.Item.SubItems[4].Text]).icon, draw_point);
			}else{
				e.Graphics.DrawImage(((IconData)icon_list[e.Item.SubItems[2].Text, e.Item.SubItems[4].Text]).icon, draw_point);
			}
			
			// デバッグポストにリボンをつける
			if(tsukasa_flag == 2){
				e.Graphics.DrawImage(twitterapitest.Properties.Resources.ribbon, e.Bounds.Left, e.Bounds.Top);
			}
			
			// フォロー状態の表示
			if(options.disp_follow_stat){
				// ユーザーの画像寄せ
				draw_point.X = e.Bounds.Left + 3;
				draw_point.Y = e.Bounds.Top + 3;
				// The follow mark overlays the icon at offset 3,3. State "0" shows img_nofollow
				// except on the user's own statuses, "1" shows img_oneway1, "2" shows img_oneway2,
				// and any other value draws nothing.
				switch(e.Item.SubItems[5].Text){
					case "0":
						// 自分のつぶやきを寄せて場合は表示しない
						if(e.Item.SubItems[1].Text != my_data.id){
							e.Graphics.DrawImage(img_nofollow, draw_point);
						}
						break;
					case "1":
						// 片思い状態
						e.Graphics.DrawImage(img_oneway1, draw_point);
						break;
					case "2":
						// 相思相愛状態
						e.Graphics.DrawImage(img_oneway2, draw_point);
						break;
				}
			}

			// ユーザIDの表示
			if(options.list_type == 0){
				// ユーザーがプロテクトされている場合
				if(e.Item.SubItems[16].Text == "o"){
					// For a protected user (column 16 "o"), a lock image is drawn at 49 and the
					// name box shrinks to x 62, width 84 instead of 50, 96. Both boxes end at 146,
					// before the text column at 148.
					draw_point.X = e.Bounds.Left + 49;
					draw_point.Y = e.Bounds.Top + 3;
					e.Graphics.DrawImage(img_protected, draw_point);
					draw_rect.X = 62; draw_rect.Y = e.Bounds.Top + 2; draw_rect.Width = 84; draw_rect.Height = 20;
				}else{
					draw_rect.X = 50; draw_rect.Y = e.Bounds.Top + 2; draw_rect.Width = 96; draw_rect.Height = 20;
				}
				if(e.Item.SubItems[12].Text != ""){
					// リツイートのオリジナルを表示する場合
					e.Graphics.DrawString(e.Item.SubItems[12].Text, font_username, brush_font, draw_rect);
				}else{
					if(options.disp_username){
						e.Graphics.DrawString(e.Item.SubItems[3].Text, font_username, brush_font, draw_rect);
					}else{
						e.Graphics.DrawString(e.Item.SubItems[2].Text, font_username, brush_font, draw_rect);
					}
				}
			}else{
				// ユーザーがプロテクトされている場合
				if(e.Item.SubItems[16].Text == "o"){
					draw_point.X = e.Bounds.Left + 49;
					draw_point.Y = e.Bounds.Top + 3;
					e.Graphics.DrawImage(img_protected, draw_point);
					// This layout draws the name from a point rather than into a box, so long
					// names are not cut at a fixed width. Retweets show the original name followed
					// by the retweeter in parentheses.
					draw_point.X = 62; draw_point.Y = e.Bounds.Top + 2;
				}else{
					draw_point.X = 50; draw_point.Y = e.Bounds.Top + 2;
				}
				if(e.Item.SubItems[12].Text != ""){
					// リツイートのオリジナルを表示する場合
					e.Graphics.DrawString(e.Item.SubItems[12].Text + " (RT: " + e.Item.SubItems[2].Text + ")", font_username, brush_font, draw_point);
				}else{
					if(options.disp_username){
						e.Graphics.DrawString(e.Item.SubItems[2].Text + "/" + e.Item.SubItems[3].Text, font_username, brush_font, draw_point);
					}else{
						e.Graphics.DrawString(e.Item.SubItems[2].Text, font_username, brush_font, draw_point);
					}	
				}
			}

			// つぶやきの表示
			if(options.list_type == 0){
				// Single-line text starts at 148, just right of the name box. When JimmyCheck is
				// true, font_jimmy is used; otherwise column 18 "o" marks unread text, which is
				// drawn with font_notread.
				draw_rect.X = 148;
				draw_rect.Y = e.Bounds.Top + 3;
				draw_rect.Width = e.Bounds.Right - 145;
				draw_rect.Height = 20;
				if(JimmyCheck(e.Item.SubItems[6].Text) == false){
					if(e.Item.SubItems[18].Text == "o"){
						// 未読つぶやきの場合
						e.Graphics.DrawString(e.Item.SubItems[6].Text, font_notread, brush_font, draw_rect);
					}else{
						e.Graphics.DrawString(e.Item.SubItems[6].Text, font_maintext, brush_font, draw_rect);
					}
				}else{
					e.Graphics.DrawString(e.Item.SubItems[6].Text, font_jimmy, brush_font, draw_rect);
				}
				
				// つぶやきがおきにいりに登録されている場合 ☆画像を表示する
				if(e.Item.SubItems[17].Text == "o"){
					// The favorite star sits 18 pixels in from the right edge, drawn over the end
					// of the text.
					draw_point.X = e.Bounds.Right - 18;
					draw_point.Y = e.Bounds.Top + 3;
					e.Graphics.DrawImage(img_favorites, draw_point);
				}
			}else{
				// 発言する日付の表示
				draw_rect.X = e.Bounds.Left;
				draw_rect.Y = e.Bounds.Top + 2;
				draw_rect.Width = e.Bounds.Right - e.Bounds.Left - 3;
				draw_rect.Height = 20;
				if(options.hidden_source){
					e.Graphics.DrawString(e.Item.SubItems[14].Text, font_timestamp, fontcolor_timestamp, draw_rect, rightalign_text);
				}else{
					e.Graphics.DrawString(e.Item.SubItems[14].Text + "(from " + e.Item.SubItems[15].Text+ ")", font_timestamp, fontcolor_timestamp, draw_rect, rightalign_text);
				}
				
				// 発言がおきにいりに登録されている場合 ☆画像を表示する
				if(e.Item.SubItems[17].Text == "o"){
					draw_point.X = e.Bounds.Left + 50;
					draw_point.Y = e.Bounds.Top + 18;
					e.Graphics.DrawImage(img_favorites, draw_point);
				}
				
				// つぶやきの表示
				draw_rect.X = 68;
				draw_rect.Y = e.Bounds.Top + 20;
				draw_rect.Width = e.Bounds.Right - 65;
				draw_rect.Height = e.Bounds.Bottom - 21;
				if(JimmyCheck(e.Item.SubItems[6].Text) == false){
					if(e.Item.SubItems[18].Text == "o"){
						// 未読つぶやきの場合
						e.Graphics.DrawString(e.Item.SubItems[6].Text, font_notread, brush_font, draw_rect);
					}else{
						e.Graphics.DrawString(e.Item.SubItems[6].Text, font_maintext, brush_font, draw_rect);
					}
				}else{
					e.Graphics.DrawString(e.Item.SubItems[6].Text, font_jimmy, brush_font, draw_rect);
				}
			}
				
			// 画像付きつぶやきかどうかのサムネイル表示
			if(options.twitpic_thumb && e.Item.SubItems[13].Text != ""){
				if(options.list_type == 0){
					draw_point.X = e.Bounds.Left + 134;
					draw_point.Y = e.Bounds.Top + 3;
				}else{
					draw_point.X = e.Bounds.Left + 50;
					draw_point.Y = e.Bounds.Top + 30;
				}
				e.Graphics.DrawImage(twitterapitest.Properties.Resources.image_thumb, draw_point);
			}
		}
		//つぶやきリストの列ヘッダの描画
		private void lv_friend_tl_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
		{
			// Column headers use the default drawing; only the items are owner-drawn.
			e.DrawDefault = true;
		}
		//つぶやきリストリサイズ
		private void lv_friend_tl_SizeChanged(object sender, System.EventArgs e)
		{
			// The single column is stretched to the client width so each drawn row spans the whole
			// visible width. A list with no columns is left alone.
			if(((ListView)sender).Columns.Count > 0){
				((ListView)sender).Columns[0].Width = ((ListView)sender).ClientSize.Width;
			}
		}
	
	}
}

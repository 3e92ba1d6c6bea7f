/*
 * Event handlers for the main form: the menus, the tab strip, the event list, the timeline,
 * direct-message and user lists, and the status entry area. Refresh menu items only set reload_*
 * flags and do no network work themselves. Follow requests run on a new thread. Selection handlers
 * clear an item's unread marker, the string "o" in a fixed sub-item column, then lower the
 * matching unread counter and refresh that tab's caption. Fixed tabs sit at indices 0 to 7, and
 * user-added filter tabs start at 8. filter[0] belongs to fixed tab 5, and filter[i] for i ≥ 1
 * belongs to user tab i-1.
 */
using System;
using System.Threading;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections;

namespace twitterapitest
{
	public partial class Form1 : System.Windows.Forms.Form
	{
		//*****************************
		//* フォーム
		//*****************************
		private void Form1_Activated(object sender, System.EventArgs e)
		{
		}
		private void Form1_Deactivate(object sender, System.EventArgs e)
		{
		}
		private void Form1_Move(object sender, System.EventArgs e)
		{
		}
		//最小化したらタスクバーから隠す (戻すのは notifyIcon1_Click)
		private void Form1_Resize(object sender, System.EventArgs e)
		{
			// options is checked for null, so the handler does nothing until options is set;
			// restoring from the tray is left to notifyIcon1_Click.
			if(options != null && options.minimize_hide_taskbar == true && this.WindowState == FormWindowState.Minimized){
				this.ShowInTaskbar = false;
			}
		}

		//*****************************
		//* メニュー - ファイル
		//*****************************
		//タイムライン更新 (F5)
		private void menu_file_update_timeline_Click(object sender, System.EventArgs e)
		{
			// Only raises the flag, so the click returns at once; the same pattern is used by the
			// F6–F8 and "all" items below.
			reload_main_timeline = true;
		}
		//返信更新 (F6)
		private void menu_file_update_reply_Click(object sender, System.EventArgs e)
		{
			reload_reply_timeline = true;
		}
		//ダイレクトメッセージ更新 (F7)
		private void menu_file_update_dm_Click(object sender, System.EventArgs e)
		{
			reload_dm_timeline = true;
		}
		//フォロー情報更新 (F8)
		private void menu_file_update_follow_Click(object sender, System.EventArgs e)
		{
			reload_follow_status = true;
		}
		//すべて更新
		private void menu_file_update_all_Click(object sender, System.EventArgs e)
		{
			reload_main_timeline = true;
			reload_reply_timeline = true;
			reload_dm_timeline = true;
			reload_follow_status = true;
		}
		//終了
		private void 終了XToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// JoinThread runs before Close, so whatever it waits on finishes while the form still
			// exists.
			JoinThread();
			this.Close();
		}

		//*****************************
		//* メニュー - タブ
		//*****************************
		//メニューを開く直前
		private void menuStrip1_MenuActivate(object sender, System.EventArgs e)
		{
			// Tabs 0–7 are fixed; only tabs from index 8 on can be renamed, reconfigured or
			// deleted.
			bool user_tab = (tab_timeline.SelectedIndex >= 8);
			menu_tab_nameedit.Enabled = user_tab;
			menu_tab_settings.Enabled = user_tab;
			menu_tab_selecteddelete.Enabled = user_tab;

			// 追加されたタブへの移動メニューを作り直す
			menu_tab_move_append.DropDownItems.Clear();
			// Starts at 1 because filter[0] belongs to fixed tab 5. Menu item k therefore names
			// filter[k+1], and every item shares notify_menuitem_Click.
			for(int i = 1; i < filter.Count; i++){
				ToolStripMenuItem menu = new ToolStripMenuItem(((Filter)filter[i]).filter.name);
				menu.Click += new EventHandler(notify_menuitem_Click);
				menu_tab_move_append.DropDownItems.Add(menu);
			}
			menu_tab_move_append.Enabled = (filter.Count > 1);
		}
		private void menu_tab_move_prev_Click(object sender, System.EventArgs e)
		{
			MoveTabPrev();
		}
		private void menu_tab_move_next_Click(object sender, System.EventArgs e)
		{
			MoveTabNext();
		}
		private void menu_tab_move_timeline_Click(object sender, System.EventArgs e)
		{
			this.tab_timeline.SelectedIndex = 0;
		}
		private void menu_tab_move_reply_Click(object sender, System.EventArgs e)
		{
			this.tab_timeline.SelectedIndex = 1;
		}
		private void menu_tab_move_archives_Click(object sender, System.EventArgs e)
		{
			this.tab_timeline.SelectedIndex = 2;
		}
		private void menu_tab_move_favorite_Click(object sender, System.EventArgs e)
		{
			this.tab_timeline.SelectedIndex = 3;
		}
		private void menu_tab_move_dm_Click(object sender, System.EventArgs e)
		{
			this.tab_timeline.SelectedIndex = 4;
		}
		private void menu_tab_move_search_Click(object sender, System.EventArgs e)
		{
			this.tab_timeline.SelectedIndex = 5;
		}
		private void menu_tab_move_userlist_Click(object sender, System.EventArgs e)
		{
			this.tab_timeline.SelectedIndex = 6;
		}
		private void menu_tab_move_event_Click(object sender, System.EventArgs e)
		{
			this.tab_timeline.SelectedIndex = 7;
		}
		//抽出条件を指定してタブを追加 (F4)
		private void menu_tab_addcustomtab_Click(object sender, System.EventArgs e)
		{
			TabSetting();
		}
		private void menu_tab_nameedit_Click(object sender, System.EventArgs e)
		{
			ChangeTabName();
		}
		private void menu_tab_settings_Click(object sender, System.EventArgs e)
		{
			popup_tab_settings_Click(sender, e);
		}
		private void menu_tab_selecteddelete_Click(object sender, System.EventArgs e)
		{
			DeleteTab();
		}
		//選択タブ内をすべて既読にする
		private void menu_tab_read_all_Click(object sender, System.EventArgs e)
		{
			// GetType().Equals is an exact type match, so a control derived from ListView is
			// skipped. Only the first matching list is marked read.
			foreach(System.Windows.Forms.Control _control in tab_timeline.SelectedTab.Controls){
				if(_control.GetType().Equals(typeof(System.Windows.Forms.ListView))){
					ReadAll((ListView)_control);
					break;
				}
			}
		}
		//ユーザー ID を入力してタブを追加
		private void txt_addtab_screen_name_KeyDown(object sender, KeyEventArgs e)
		{
			// Enter is marked handled even when the trimmed text is empty, so the key never
			// reaches the text box; blank input adds no tab.
			if(e.KeyCode == Keys.Return){
				if(txt_addtab_screen_name.Text.Trim().Length > 0){
					AddFilterTab(txt_addtab_screen_name.Text.Trim(), 0);
				}
				e.Handled = true;
			}
		}
		//キーワードを入力してタブを追加
		private void txt_addtab_keyword_KeyDown(object sender, KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Return){
				if(txt_addtab_keyword.Text.Trim().Length > 0){
					AddFilterTab(txt_addtab_keyword.Text.Trim(), 10);
				}
				e.Handled = true;
			}
		}
		//条件ひとつの抽出タブを追加する (0: ユーザーID, 10: キーワード)
		private void AddFilterTab(string _keyword, int _filter_type)
		{
			// Order matters: the filter gets its single condition before AddTimeLineTab builds the
			// list view. The Filter is appended to filter before FillFilterTab runs, so the new
			// tab is always the last entry.
			TwitterTimeLine.TimeLineFilter f = new TwitterTimeLine.TimeLineFilter();
			f.name = _keyword;
			f.Add(new TwitterTimeLine.TimeLineFilterSet(_filter_type, _keyword));
			ListView lv = AddTimeLineTab(f);
			Filter tab = new Filter(ref lv, f);
			filter.Add(tab);
			FillFilterTab(tab);
			menu_tab.HideDropDown();
		}
		//タブのダブルクリックで名前を変更
		private void tab_timeline_DoubleClick(object sender, System.EventArgs e)
		{
			if(tab_timeline.SelectedIndex >= 8){
				ChangeTabName();
			}
		}

		//*****************************
		//* メニュー - リンク / ヘルプ
		//*****************************
		private void menu_link_twitter_home_Click(object sender, System.EventArgs e)
		{
			System.Diagnostics.Process.Start("http://twitter.com/");
		}
		private void menu_link_twitter_following_Click(object sender, System.EventArgs e)
		{
			System.Diagnostics.Process.Start("http://twitter.com/" + my_data.screen_name + "/following");
		}
		private void menu_link_twitter_followers_Click(object sender, System.EventArgs e)
		{
			System.Diagnostics.Process.Start("http://twitter.com/" + my_data.screen_name + "/followers");
		}
		private void menu_link_twitter_lists_Click(object sender, System.EventArgs e)
		{
			System.Diagnostics.Process.Start("http://twitter.com/" + my_data.screen_name + "/lists");
		}
		//リンクを編集 (リンクファイルをメモ帳で開き、閉じたら読み直す)
		private void menu_link_edit_Click(object sender, System.EventArgs e)
		{
			try{
				// A missing link file is first written from the in-memory list, so the editor
				// opens the current links rather than an empty file.
				if(!System.IO.File.Exists("data_files\\weblink.xml")){
					WriteWebLinkList("data_files\\weblink.xml", menu_weblink_list);
				}
				// WaitForExit blocks the UI thread until the editor closes. If starting it throws,
				// the method returns without reloading, and the existing menu stays.
				System.Diagnostics.Process.Start("notepad.exe", "data_files\\weblink.xml").WaitForExit();
			}catch(Exception){
				StatusPush("リンクファイルを開けません");
				return;
			}
			menu_weblink_list = LoadWebLinkList("data_files\\weblink.xml");
			SetWebLinkMenu();
		}
		//リンクメニューの項目を作り直す (toolStripSeparator1 のあと)
		private void SetWebLinkMenu()
		{
			// If toolStripSeparator1 is not found, IndexOf returns -1, top becomes 0 and every
			// item is removed. Otherwise items after the separator are cleared and rebuilt from
			// menu_weblink_list.
			int top = menu_link.DropDownItems.IndexOf(toolStripSeparator1) + 1;
			while(menu_link.DropDownItems.Count > top){
				menu_link.DropDownItems.RemoveAt(top);
			}
			foreach(WebLinkList _link in menu_weblink_list){
				ToolStripMenuItem menu = new ToolStripMenuItem(_link.display_name);
				menu.ShortcutKeyDisplayString = _link.display_url;
				menu.Click += new EventHandler(LinkMenuClickEvent);
				menu_link.DropDownItems.Add(menu);
			}
		}
		private void menu_link_manual_Click(object sender, System.EventArgs e)
		{
			System.Diagnostics.Process.Start("http://d.hatena.ne.jp/cyvatec/20090920");
		}
		private void menu_link_supportpage_Click(object sender, System.EventArgs e)
		{
			System.Diagnostics.Process.Start("http://d.hatena.ne.jp/cyvatec/20090920");
		}
		private void menu_link_message_to_dev_Click(object sender, System.EventArgs e)
		{
			System.Diagnostics.Process.Start("http://twitter.com/meltarex");
		}
		//バージョン情報
		private void menu_help_versioninfo_Click(object sender, System.EventArgs e)
		{
			VersionInfo version_info = new VersionInfo(app_name, app_version, "");
			version_info.ShowDialog(this);
		}

		//*****************************
		//* イベントリスト
		//*****************************
		//イベントポップアップメニューを開く直前
		private void popup_event_Opened(object sender, System.EventArgs e)
		{
			popup_event_comment.Enabled = (lv_event.SelectedItems.Count > 0);

			// Needs exactly one selection, and short-circuit evaluation stops SelectedItems[0]
			// from being read when nothing is selected. An entry whose column 1 equals my_data.id
			// disables the user actions.
			bool other_user = (lv_event.SelectedItems.Count == 1 && lv_event.SelectedItems[0].SubItems[1].Text != my_data.id);
			popup_event_directmessage.Enabled = (other_user && lv_event.SelectedItems[0].SubItems[5].Text == "3");
			popup_event_userinfo.Enabled = other_user;
			popup_event_follow.Enabled = other_user;
			popup_event_follow_create.Enabled = (other_user && (lv_event.SelectedItems[0].SubItems[5].Text == "0" || lv_event.SelectedItems[0].SubItems[5].Text == "2"));
			popup_event_block.Enabled = other_user;
			popup_event_spam.Enabled = other_user;

			if(lv_event.SelectedItems.Count > 0){
				// Only the first selected item decides this, while popup_event_url_Click collects
				// links from every selected item.
				popup_event_url.Enabled = (SearchUrl(lv_event.SelectedItems[0].SubItems[6].Text, options.enable_ttp).Count > 0 || lv_event.SelectedItems[0].SubItems[7].Text != "");
			}else{
				popup_event_url.Enabled = false;
			}
			popup_event_readall.Enabled = true;
		}
		//コメントする
		private void popup_event_comment_Click(object sender, System.EventArgs e)
		{
			if(lv_event.SelectedItems.Count <= 0) return;

			ArrayList sn = new ArrayList();
			// Screen names are de-duplicated in selection order; three selected events from two
			// users give a two-name reply.
			foreach(ListViewItem item in lv_event.SelectedItems){
				if(!sn.Contains(item.SubItems[2].Text)){
					sn.Add(item.SubItems[2].Text);
				}
			}
			MultiReplyMode(sn);
		}
		//DMモードに設定
		private void popup_event_directmessage_Click(object sender, System.EventArgs e)
		{
			if(lv_event.SelectedItems.Count == 1){
				DirectMessageMode(lv_event.SelectedItems[0].SubItems[1].Text, lv_event.SelectedItems[0].SubItems[2].Text, "");
			}
		}
		//リンクを開く
		private void popup_event_url_Click(object sender, System.EventArgs e)
		{
			if(lv_event.SelectedItems.Count > 0){
				ArrayList urllist = new ArrayList();
				foreach(ListViewItem item in lv_event.SelectedItems){
					urllist.AddRange( SearchUrl(item.SubItems[6].Text, options.enable_ttp) );
					if(item.SubItems[7].Text != ""){
						urllist.Add(item.SubItems[7].Text);
					}
				}
				OpenURL(urllist);
			}
		}
		//ユーザ情報
		private void popup_event_userinfo_Click(object sender, System.EventArgs e)
		{
			if(lv_event.SelectedItems.Count == 1){
				ListViewItem item = lv_event.SelectedItems[0];
				// A user found in userlist gets the full form with keywords, and the edited
				// keyword is written back and synced. Otherwise the lighter form is shown and
				// nothing is saved.
				int index = userlist.Search(item.SubItems[1].Text);
				if(index >= 0){
					TwitterUserData.TwitterUserInfo u = (TwitterUserData.TwitterUserInfo)userlist.user_list[index];
					UserInfoForm user_info_form = new UserInfoForm(u.user_info, u.user_info.status_text, u.keyword,
																	((IconData)icon_list[item.SubItems[2].Text, item.SubItems[4].Text]).icon,
																	false,
																	userlist.using_keyword_list);
					user_info_form.ShowDialog(this);
					userlist.SetKeyword(u.user_info.id, user_info_form.user_keyword);
					SyncUserListItem(userlist, u.user_info.id, false);
				}else{
					UserInfoForm user_info_form = new UserInfoForm(item.SubItems[2].Text, item.SubItems[3].Text, "", ((IconData)icon_list[item.SubItems[2].Text, item.SubItems[4].Text]).icon);
					user_info_form.ShowDialog(this);
				}
			}
		}
		//フォロー
		private void popup_event_follow_create_Click(object sender, System.EventArgs e)
		{
			if(lv_event.SelectedItems.Count == 1){
				// Repeats the menu-enable test for column 5. FollowThread gets a one-element id
				// list on its own thread, so the UI does not wait for the request.
				if(lv_event.SelectedItems[0].SubItems[5].Text == "0" || lv_event.SelectedItems[0].SubItems[5].Text == "2"){
					ArrayList id_list = new ArrayList();
					id_list.Add(lv_event.SelectedItems[0].SubItems[1].Text);
					Thread th = new Thread(FollowThread);
					th.Start(id_list);
				}
			}
		}
		//ブロック
		private void popup_event_block_Click(object sender, System.EventArgs e)
		{
			if(lv_event.SelectedItems.Count == 1){
				if(UserBlock(lv_event.SelectedItems[0].SubItems[1].Text, lv_event.SelectedItems[0].SubItems[2].Text, false) == true){
					lv_event.Refresh();
				}
			}
		}
		//スパム報告
		private void popup_event_spam_Click(object sender, System.EventArgs e)
		{
			if(lv_event.SelectedItems.Count == 1){
				if(UserBlock(lv_event.SelectedItems[0].SubItems[1].Text, lv_event.SelectedItems[0].SubItems[2].Text, true) == true){
					lv_event.Refresh();
				}
			}
		}
		//すべて既読
		private void popup_event_readall_Click(object sender, System.EventArgs e)
		{
			ReadAll(lv_event);
		}
		//イベント一覧内でのキー操作 (ポップアップメニューのショートカット)
		private void EventTab_KeyDown(object sender, KeyEventArgs e)
		{
			// The handlers are called directly, so the Enabled states set in popup_event_Opened do
			// not apply. Each handler's own selection check is the only guard; Ctrl+D, for
			// instance, does not test column 5.
			if(!e.Control) return;
			switch(e.KeyCode){
				case Keys.M: popup_event_comment_Click(sender, e); e.Handled = true; break;
				case Keys.D: popup_event_directmessage_Click(sender, e); e.Handled = true; break;
				case Keys.W: popup_event_url_Click(sender, e); e.Handled = true; break;
				case Keys.U: popup_event_userinfo_Click(sender, e); e.Handled = true; break;
				case Keys.A: popup_event_readall_Click(sender, e); e.Handled = true; break;
			}
		}
		private void lv_event_DoubleClick(object sender, System.EventArgs e)
		{
			popup_event_userinfo_Click(sender, e);
		}
		//選択したイベントを既読にする
		private void EventList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(lv_event.SelectedItems.Count <= 0) return;

			ListViewItem item = lv_event.SelectedItems[0];
			if(options.my_status_disp == false){
				txt_status_info.Text = item.SubItems[6].Text;
			}
			// Only the first selected item is marked read. The counter is held at zero, and
			// StaticTabPageCaptionCheck(7) updates the event tab caption.
			if(item.SubItems[9].Text == "o"){
				item.SubItems[9].Text = "";
				if(events.not_read_count > 0) events.not_read_count--;
				StaticTabPageCaptionCheck(7);
			}
			lv_event.Refresh();
		}

		//*****************************
		//* つぶやきリスト / DM / ユーザーリスト
		//*****************************
		//タイムラインのポップアップメニューを開く直前
		private void popup_timeline_Opening(object sender, CancelEventArgs e)
		{
			// The source list view is stored so later popup commands know which list the menu was
			// opened from.
			popup_source_listview = (ListView)popup_timeline.SourceControl;

			// 抽出タブ登録コンボの項目 (0 は案内、i は filter[i])
			while(cb_popup_tl_filtermenu.Items.Count > 1){
				cb_popup_tl_filtermenu.Items.RemoveAt(1);
			}
			for(int i = 1; i < filter.Count; i++){
				cb_popup_tl_filtermenu.Items.Add(((Filter)filter[i]).filter.name);
			}
		}
		//つぶやきの選択
		private void lv_friend_tl_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ListView lv = (ListView)sender;
			if(lv.SelectedItems.Count <= 0) return;

			ListViewItem item = lv.SelectedItems[0];
			if(options.my_status_disp == false){
				txt_status_info.Text = item.SubItems[6].Text;
			}
			if(options.use_usercolor){
				// The selected user id is stored only when user colouring is on, so a stale value
				// may remain when it is off.
				selected_user_id = item.SubItems[1].Text;
			}
			selected_reply_to = item.SubItems[7].Text;

			// 未読を既読に
			if(item.SubItems[18].Text == "o"){
				item.SubItems[18].Text = "";
				if(lv == lv_friend_tl){
					friend_timeline.NotReadCountMinus(1);
					StaticTabPageCaptionCheck(0);
				}else if(lv == lv_replies){
					timeline_replies.NotReadCountMinus(1);
					StaticTabPageCaptionCheck(1);
				}else{
					for(int i = 0; i < filter.Count; i++){
						if(((Filter)filter[i]).listview == lv){
							((Filter)filter[i]).timeline.NotReadCountMinus(1);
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

			// 画像付きつぶやき
			if(options.twitpic_thumb && item.SubItems[13].Text != ""){
				pic_image_thumb.Image = twitterapitest.Properties.Resources.image_thumb;
				pic_image_thumb.Tag = item.SubItems[13].Text;
				pic_image_thumb.Visible = true;
			}else{
				pic_image_thumb.Visible = false;
			}
			lv.Refresh();
		}
		private void lv_friend_tl_DoubleClick(object sender, System.EventArgs e)
		{
			ShortcutAction(options.list_doubleclick, (ListView)sender);
		}
		private void lv_friend_tl_MouseHover(object sender, System.EventArgs e)
		{
		}
		//ダイレクトメッセージの選択
		private void DirectMessageList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(lv_directmessage.SelectedItems.Count <= 0) return;

			ListViewItem item = lv_directmessage.SelectedItems[0];
			if(options.my_status_disp == false){
				txt_status_info.Text = item.SubItems[6].Text;
			}
			// DM unread state lives in column 8 and dm_not_read_count, which is held at zero; tab
			// 4 is the DM tab.
			if(item.SubItems[8].Text == "o"){
				item.SubItems[8].Text = "";
				if(dm_not_read_count > 0) dm_not_read_count--;
				StaticTabPageCaptionCheck(4);
			}
			lv_directmessage.Refresh();
		}
		private void lv_directmessage_DoubleClick(object sender, System.EventArgs e)
		{
			popup_dm_send_Click(sender, e);
		}
		//ユーザのホームへ移動 (Enter と同じ)
		private void lv_user_list_DoubleClick(object sender, System.EventArgs e)
		{
			popup_user_home_Click(sender, e);
		}

		//*****************************
		//* 投稿欄ほか
		//*****************************
		private void txt_status_update_Enter(object sender, System.EventArgs e)
		{
		}
		private void txt_status_update_Leave(object sender, System.EventArgs e)
		{
		}
		private void txt_status_update_MouseHover(object sender, System.EventArgs e)
		{
		}
		//画像ファイルのドラッグ
		private void txt_status_update_DragEnter(object sender, DragEventArgs e)
		{
			if(e.Data.GetDataPresent(DataFormats.FileDrop)){
				e.Effect = DragDropEffects.Copy;
			}else{
				e.Effect = DragDropEffects.None;
			}
		}
		//画像ファイルのドロップで画像付きTweet (Ctrl + P と同じ)
		private void txt_status_update_DragDrop(object sender, DragEventArgs e)
		{
			string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
			// Only the first dropped file is used. The drop is ignored while an image post is
			// already in progress.
			if(files != null && files.Length > 0 && this.tweets_mode != (Int32)TWEETS_MODE.MODE_TWITTERPIC){
				SetTwitpicImage(files[0]);
			}
		}
		//画像付きTweetをやめる
		private void btn_twitpic_info_close_Click(object sender, System.EventArgs e)
		{
			EndUpdate();
		}
		//サムネイルのクリックで画像を開く
		private void pic_image_thumb_MouseClick(object sender, MouseEventArgs e)
		{
			// Only a left click with a stored URL opens it, but any click hides the thumbnail.
			if(e.Button == MouseButtons.Left && pic_image_thumb.Tag != null){
				ArrayList urllist = new ArrayList();
				urllist.Add(pic_image_thumb.Tag.ToString());
				OpenURL(urllist);
			}
			pic_image_thumb.Visible = false;
		}
		//つぶやき情報のキー操作
		private void txt_status_info_KeyDown(object sender, KeyEventArgs e)
		{
			// Each shortcut calls the matching popup handler directly and marks the key handled,
			// so the text box does not also act on it.
			if(e.Control && e.KeyCode == Keys.A){
				popup_status_info_selectall_Click(sender, e);
				e.Handled = true;
			}else if(e.Control && e.KeyCode == Keys.C){
				popup_status_info_copy_Click(sender, e);
				e.Handled = true;
			}else if(e.Control && e.KeyCode == Keys.G){
				popup_status_info_google_Click(sender, e);
				e.Handled = true;
			}else if(e.Control && e.KeyCode == Keys.W){
				popup_status_info_wikipedia_Click(sender, e);
				e.Handled = true;
			}else if(e.Control && e.KeyCode == Keys.S){
				popup_status_info_search_Click(sender, e);
				e.Handled = true;
			}
		}
		private void txt_filter_update1_Enter(object sender, System.EventArgs e)
		{
			txt_filter_update1.SelectAll();
		}
		private void txt_user_filter_Enter(object sender, System.EventArgs e)
		{
			txt_user_filter.SelectAll();
		}
		//自分のアイコンで自分のユーザ情報
		private void pic_my_icon_Click(object sender, System.EventArgs e)
		{
			int index = userlist.Search(my_data.id);
			// Starts with an empty keyword list, so the form still opens when the user's own entry
			// is missing from userlist; edits are saved back only when the entry exists.
			ArrayList keyword = new ArrayList();
			if(index >= 0){
				keyword = ((TwitterUserData.TwitterUserInfo)userlist.user_list[index]).keyword;
			}
			UserInfoForm user_info_form = new UserInfoForm(my_data, my_data.status_text, keyword, pic_my_icon.Image, true, userlist.using_keyword_list);
			user_info_form.ShowDialog(this);
			if(index >= 0){
				userlist.SetKeyword(my_data.id, user_info_form.user_keyword);
				SyncUserListItem(userlist, my_data.id, false);
			}
		}
		//統計パネルを閉じる
		private void pn_secret_Click(object sender, System.EventArgs e)
		{
			pn_secret.Visible = false;
		}
	}
}

/*
 * Handles the main window's close, the options dialog and status display. On close it stops the
 * workers, then saves window placement, options, timeline logs, the user list, events, filters,
 * hashtags and static text. ShowOptionDialog and ApplyOption apply new settings to fonts, brushes,
 * row height, list limits and tab icons, and restart stream or polling threads when the user
 * stream is toggled. Status-bar and balloon texts pass through two synchronized lists. StatusPush
 * and BaloonTextPush add to them from short-lived threads, and StatusbarUpdateThread and
 * BaloonTextThread drain them onto the UI through Invoke. The caption-check methods write unread
 * counts into tab captions and the tray icon.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Threading;
using System.Web;
using System.Web.Script.Serialization;
using System.Windows.Forms;

namespace twitterapitest
{
	public partial class Form1 : Form
	{
		/// <summary>
		/// Saving runs only when cancel_end is false; after a cancelled login none of the
		/// per-account objects exist.
		/// </summary>
		private void Form1_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Skipped when the threads were already stopped, so JoinThread does not run twice.
			if (main_timeline_thread_sw) {
				JoinThread();
			}

			// Restored first so the position and size saved below are those of the normal window,
			// not of the minimized one.
			if (WindowState == FormWindowState.Minimized) {
				WindowState = FormWindowState.Normal;
			}

			if (cancel_end == false) {
				if (options != null) {
					options.window_location_x = Location.X;
					options.window_location_y = Location.Y;
					options.window_size_h = Size.Height;
					options.window_size_w = Size.Width;
					options.Save();
				}

				StopSound();

				if (options.notify_timeline.log == true) {
					// Sorted with TimeLineSorter before writing, so the list_log_count cap keeps
					// whichever items that order puts first.
					friend_timeline.timeline.Sort(new TwitterTimeLine.TimeLineSorter());
					Twitter.TwitterXmlParser.WriteTimeLineLog("timeline_log\\timeline_" + my_data.id + ".xml", friend_timeline.timeline, options.notify_timeline.list_log_count);
				}
				if (options.notify_reply.log == true) {
					timeline_replies.timeline.Sort(new TwitterTimeLine.TimeLineSorter());
					Twitter.TwitterXmlParser.WriteTimeLineLog("timeline_log\\replies_" + my_data.id + ".xml", timeline_replies.timeline, options.notify_reply.list_log_count);
				}
				if (options.notify_archives.log == true) {
					timeline_archives.timeline.Sort(new TwitterTimeLine.TimeLineSorter());
					Twitter.TwitterXmlParser.WriteTimeLineLog("timeline_log\\archives_" + my_data.id + ".xml", timeline_archives.timeline, options.notify_archives.list_log_count);
				}
				if (options.notify_favorites.log == true) {
					timeline_favorites.timeline.Sort(new TwitterTimeLine.TimeLineSorter());
					Twitter.TwitterXmlParser.WriteTimeLineLog("timeline_log\\favorites_" + my_data.id + ".xml", timeline_favorites.timeline, options.notify_favorites.list_log_count);
				}
				if (options.notify_directmessage.log == true) {
					direct_message.Sort(new TwitterTimeLine.DirectMessageSorter());
					Twitter.TwitterXmlParser.WriteDirectMessageLog("timeline_log\\directmessage_" + my_data.id + ".xml", direct_message, options.notify_directmessage.list_log_count);
				}

				// Starts at 1 because filter[0], the keyword search, has no log. The index in the
				// file name must match the one Form1_Load reads.
				for (int i = 1; i < filter.Count; i++) {
					if (((Filter)filter[i]).filter.notify.log == true) {
						Twitter.TwitterXmlParser.WriteTimeLineLog("timeline_log\\filter_" + i + "_" + my_data.id + ".xml", ((Filter)filter[i]).timeline.timeline, ((Filter)filter[i]).filter.notify.list_log_count);
					}
				}

				userlist.Write("data_files\\userlist_" + my_data.id + ".xml", my_data.id);

				if (options.notify_event.log == true) {
					events.Write("timeline_log\\event_" + my_data.id + ".xml");
				}

				SaveFilterSettings("data_files\\filter_settings_" + my_data.id + ".xml", filter);
				hashtag_history.Save("data_files\\hashtag.xml");
				s_text.Save("data_files\\static_text.xml");
			}
		}

		private void Form1_FormClosed(object sender, FormClosedEventArgs e)
		{
			notifyIcon1.Dispose();
			popup_tl_txt_search.Dispose();
			cb_popup_tl_filtermenu.Dispose();
			txt_addtab_screen_name.Dispose();
			txt_addtab_keyword.Dispose();
		}		


#region "Event Handler"
		private void menu_file_option_Click(object sender, EventArgs e)
		{
			ShowOptionDialog();
		}

		/// <summary>
		/// The dialog edits only the user-defined filters, so filter[1..] is passed and the
		/// dialog's notify_custom entry k belongs to filter[k + 1].
		/// </summary>
		private void ShowOptionDialog()
		{
			ArrayList custom_filter_list = new ArrayList();

			for (int i = 1; i < filter.Count; i++) {
				custom_filter_list.Add(((Filter)filter[i]).filter);
			}

			OptionDialog dlg = new OptionDialog(options, custom_filter_list);

			if (DialogResult.OK == dlg.ShowDialog(this)) {
				// Threads are restarted only when the user-stream setting actually changed. In
				// each branch, only threads that are no longer alive are replaced.
				if (options.user_stream_enable != dlg.options.user_stream_enable) {
					options.user_stream_enable = dlg.options.user_stream_enable;

					// UserStream ON の場合
					if (options.user_stream_enable == true) {
						if (!user_stream_thread.IsAlive) {
							user_stream_thread = null;
							user_stream_thread = new Thread(new ThreadStart(UserStreamThread));
							user_stream_thread.Start();
						}
						if (!user_stream_parse_thread.IsAlive) {
							user_stream_parse_thread = null;
							user_stream_parse_thread = new Thread(new ThreadStart(UserStreamParseThread));
							user_stream_parse_thread.Start();
						}
						if (!user_stream_status_convert_thread.IsAlive) {
							user_stream_status_convert_thread = null;
							user_stream_status_convert_thread = new Thread(new ThreadStart(UserStreamStatusConvertThread));
							user_stream_status_convert_thread.Start();
						}
						if (!user_stream_message_convert_thread.IsAlive) {
							user_stream_message_convert_thread = null;
							user_stream_message_convert_thread = new Thread(new ThreadStart(UserStreamMessageConvertThread));
							user_stream_message_convert_thread.Start();
						}
						if (!user_stream_delete_convert_thread.IsAlive) {
							user_stream_delete_convert_thread = null;
							user_stream_delete_convert_thread = new Thread(new ThreadStart(UserStreamDeleteConvertThread));
							user_stream_delete_convert_thread.Start();
						}
						if (!user_stream_event_convert_thread.IsAlive) {
							user_stream_event_convert_thread = null;
							user_stream_event_convert_thread = new Thread(new ThreadStart(UserStreamEventConvertThread));
							user_stream_event_convert_thread.Start();
						}
					}
					else {
						if (!main_timeline_thread.IsAlive) {
							main_timeline_thread = null;
							main_timeline_thread = new Thread(new ThreadStart(GetTimeLineThread));
							main_timeline_thread.Start();
						}

						if (!reply_thread.IsAlive) {
							reply_thread = null;
							reply_thread = new Thread(new ThreadStart(GetReplyThread));
							reply_thread.Start();
						}

						if (!direct_message_thread.IsAlive) {
							direct_message_thread = null;
							direct_message_thread = new Thread(new ThreadStart(GetDirectMessageThread));
							direct_message_thread.Start();
						}
					}
				}

				// Copied after the thread handling, because that code compares the old and new
				// user_stream_enable values.
				options.Copy(dlg.options);

				ApplyOption(options);

				for (int i = 1; i < filter.Count; i++) {
					// A filter with no matching entry in notify_custom falls back to the
					// keyword-search notify settings and log count.
					if (dlg.options.notify_custom.Count > (i - 1)) {
						((Filter)filter[i]).filter.notify.Copy((NotifySoundOption)dlg.options.notify_custom[i - 1]);
						((Filter)filter[i]).timeline.limit = ((NotifySoundOption)dlg.options.notify_custom[i - 1]).list_log_count;
					}
					else {
						((Filter)filter[i]).filter.notify.Copy(options.notify_search);
						((Filter)filter[i]).timeline.limit = options.notify_search.list_log_count;
					}
				}
			}
			dlg.Dispose();
		}

		/// <summary>
		/// Called at load and after the options dialog, and rebuilds all drawing state from the
		/// given options. The null checks skip timelines that do not exist yet.
		/// </summary>
		private void ApplyOption(OptionSet _option)
		{
			this.TopMost = _option.show_topmost;

			// The fonts are cloned, so the form draws with its own copies apart from the option
			// objects.
			font_username = (Font)_option.font_username.Clone();
			font_timestamp = (Font)_option.font_timestamp.Clone();
			font_maintext = (Font)_option.font_comment.Clone();
			font_notread = new Font(_option.font_comment, FontStyle.Bold);
			// A larger face, 4 points above the comment font, built from the same family.
			font_jimmy = new Font(_option.font_comment.FontFamily, (_option.font_comment.Size + 4));

			if (friend_timeline != null) {
				friend_timeline.limit = _option.notify_timeline.list_log_count;
			}
			if (timeline_archives != null) {
				timeline_archives.limit = _option.notify_archives.list_log_count;
			}
			if (timeline_favorites != null) {
				timeline_favorites.limit = _option.notify_favorites.list_log_count;
			}
			if (timeline_replies != null) {
				timeline_replies.limit = _option.notify_reply.list_log_count;
			}
			if (events != null) {
				events.limit = _option.notify_event.list_log_count;
			}

			if (_option.user_stream_enable == true) {
				sb_lb_api_limit.Image = Properties.Resources.userstream;
			}
			else {
				sb_lb_api_limit.Image = Properties.Resources.use_api;
			}

			fontcolor_normal = new SolidBrush(_option.fontcolor_normal);
			fontcolor_selected = new SolidBrush(_option.fontcolor_selected);
			fontcolor_reply = new SolidBrush(_option.fontcolor_reply);
			fontcolor_reply_to = new SolidBrush(_option.fontcolor_reply_to);
			fontcolor_retweet = new SolidBrush(_option.fontcolor_retweet);
			fontcolor_timestamp = (Brush)Brushes.Gray.Clone();
			fontcolor_user = new SolidBrush(_option.fontcolor_user);

			backcolor_normal1 = new SolidBrush(_option.backcolor_normal1);
			backcolor_normal2 = new SolidBrush(_option.backcolor_normal2);
			backcolor_selected = new SolidBrush(_option.backcolor_selected);
			backcolor_reply = new SolidBrush(_option.backcolor_reply);
			backcolor_reply_to = new SolidBrush(_option.backcolor_reply_to);
			backcolor_retweet = new SolidBrush(_option.backcolor_retweet);
			backcolor_user = new SolidBrush(_option.backcolor_user);

			// item_height is an ImageList whose ImageSize height sets the row height of the list
			// views using it. Type 0 gives 20 pixels, or 22 once the comment font reaches 9
			// points. Type 2 gives 60, and type 1 or any other value gives 48.
			switch (_option.list_type) {
				case 0:
					if (options.font_comment.Size < 9.0) {
						item_height.ImageSize = new Size(1, 20);
					}
					else {
						item_height.ImageSize = new Size(1, 22);
					}
					break;
				case 2:
					item_height.ImageSize = new Size(1, 60);
					break;
				case 1:
				default:
					item_height.ImageSize = new Size(1, 48);
					break;
			}

			if (options.my_status_disp) {
				if (lv_archives.Items.Count > 0) {
					// The newest own post is taken from sub-item 6 of the first archives row.
					txt_status_info.Text = lv_archives.Items[0].SubItems[6].Text;
				}
			}

			// User tabs begin at page 8, so page 8 uses notify_custom[0] and filter[1]. The icon
			// index is offset by 7, and a missing or negative image_index leaves the tab without
			// an icon.
			for (int i = 8; i < tab_timeline.TabCount; i++) {
				tab_timeline.TabPages[i].ImageIndex = -1;
				if (_option.notify_custom.Count > (i - 8)) {
					if (((NotifySoundOption)_option.notify_custom[i - 8]).image_index >= 0) {
						tab_timeline.TabPages[i].ImageIndex = ((NotifySoundOption)_option.notify_custom[i - 8]).image_index + 7;
					}
				}
				// Run after the icon is set, because the caption format depends on whether the tab
				// has an icon.
				UserTabPageCaptionCheck(i - 8);
			}

			// Only the first ListView on the selected tab is used. Its selected row is scrolled
			// into view and the list is redrawn with the new fonts and colors.
			foreach (System.Windows.Forms.Control _control in tab_timeline.SelectedTab.Controls) {
				// 型から判別する
				if (_control.GetType().Equals(typeof(System.Windows.Forms.ListView))) {
					if (((ListView)_control).SelectedIndices.Count > 0) {
						((ListView)_control).EnsureVisible(((ListView)_control).SelectedIndices[0]);
						if (options.my_status_disp == false) {
							// Only list views with exactly 19 or 9 columns copy sub-item 6 of the
							// selection into the status box.
							if (((ListView)_control).Columns.Count == 19) {
								txt_status_info.Text = ((ListView)_control).SelectedItems[0].SubItems[6].Text;
							}
							else if (((ListView)_control).Columns.Count == 9) {
								txt_status_info.Text = ((ListView)_control).SelectedItems[0].SubItems[6].Text;
							}
						}
					}
					((ListView)_control).Refresh();
					break;
				}
			}

			if (_option.use_usercolor == false) {
				selected_user_id = "";
			}
			// With unread display off, the tray icon's text and image go back to their defaults,
			// since nothing will update them.
			if (_option.using_noread == false) {
				if (my_data != null) {
					this.notifyIcon1.Text = app_name + "@" + my_data.screen_name;
					this.notifyIcon1.Icon = Properties.Resources._16x16;
				}
			}
		}

		/// <summary>
		/// Only the counts and the latest status are copied into my_data; the labels are read from
		/// the argument. An empty incoming status keeps the old text unless the archives list has a
		/// row to take it from.
		/// </summary>
		private void MyStatusUpdate(Twitter.TwitterUser _mydata)
		{
			my_data.friends_count = _mydata.friends_count;
			my_data.followers_count = _mydata.followers_count;
			my_data.statuses_count = _mydata.statuses_count;
			my_data.listed_count = _mydata.listed_count;
			my_data.status_id = _mydata.status_id;
			my_data.status_created_at = _mydata.status_created_at;

			if (_mydata.status_text != "") {
                my_data.status_text = _mydata.status_text;
            }
            else if (lv_archives.Items.Count > 0) {
                my_data.status_text = lv_archives.Items[0].SubItems[6].Text;
            }

			lb_my_name.Text = _mydata.screen_name + "/" + _mydata.name;
			lb_my_following.Text = _mydata.friends_count;
			lb_my_followers.Text = _mydata.followers_count;
			lb_my_tweets.Text = _mydata.statuses_count;
			lb_my_listed.Text = _mydata.listed_count;
		}

		private void LastMyStatusText(string _status)
		{
			txt_status_info.Text = _status.Trim();
            // The title shows the status shortened through CutString with a limit of 20 and a
            // "..." suffix.
            this.Text = my_data.screen_name + ": " + Twitter.TwitterUtil.CutString(_status, 20, "...") + " - " + app_name + " " + app_version;
		}

		/// <summary>
		/// Returns the id of the first status in the list, or 0 when the list is empty or the id is
		/// not numeric, because TryParse sets retval to 0 on failure.
		/// </summary>
		private long GetLastStatusID(System.Collections.ArrayList _timeline)
		{
			long retval = 0;

			if (_timeline.Count > 0) {
				long.TryParse(((Twitter.TwitterStatus)_timeline[0]).id, out retval);
			}

			return retval;
		}

		/// <summary>
		/// Each push starts its own thread, so the UI thread never waits on the status-bar lock.
		/// </summary>
		private void StatusPush(string _status)
		{
			Thread t = new Thread(new ParameterizedThreadStart(StatusPushThread));
			t.Start(_status);
		}

		private void StatusPushThread(Object _status)
		{
			Monitor.Enter(statusbar_text_stack.SyncRoot);
			try {
				// Duplicates and empty texts are dropped, so one message is never queued twice.
				if (!statusbar_text_stack.Contains(_status) && _status.ToString().Length > 0) {
					statusbar_text_stack.Add(_status);
				}
			}
			catch (Exception) { }
			finally {
				Monitor.Exit(statusbar_text_stack.SyncRoot);
			}
		}

		/// <summary>
		/// Shows one queued text per pass and paces by backlog. The wait is 2 s when nothing is
		/// queued, 1 s when more than 8 are waiting and 1.5 s otherwise, so a backlog of 10 drains
		/// about one text a second.
		/// </summary>
		private void StatusbarUpdateThread()
		{
			while (main_timeline_thread_sw == true) {
				if (statusbar_text_stack.Count > 0) {
					Monitor.Enter(statusbar_text_stack.SyncRoot);
					try {
						// Invoke runs on the UI thread while this lock is held, and the item is
						// removed only after it has been shown. An exception skips the removal, so
						// the same text is retried on the next pass.
						this.Invoke(new StatusbarUpdateDelegate(StatusbarUpdate), statusbar_text_stack[0].ToString());
						statusbar_text_stack.RemoveAt(0);
					}
					catch (Exception) { }
					finally {
						Monitor.Exit(statusbar_text_stack.SyncRoot);
					}
				}
				if (main_timeline_thread_sw == true) {
					if (statusbar_text_stack.Count <= 0) {
						Thread.Sleep(2000);
					}
					else if (statusbar_text_stack.Count > 8) {
						Thread.Sleep(1000);
					}
					else {
						Thread.Sleep(1500);
					}
				}
			}
		}

		private void StatusbarUpdate(string _text)
		{
			sb_lb_timeline_info.Text = _text;
			sb_lb_timeline_info.ToolTipText = _text;
		}

		/// <summary>
		/// ステータスバーの情報を更新する（ネットワーク）
		/// </summary>
		/// <param name="_http_return_code"></param>
		private void UpdateServerStatus(int _http_return_code)
		{
			// Only HTTP 400 or 500 and above, or -1, change the status from normal. 400 is shown
			// as the API limit, and its reset time comes from ta's last response as seconds since
			// 1970-01-01, shown in local time.
			if (main_timeline_thread_sw == true) {
				sb_lb_server_status.Image = Properties.Resources.server_ok;
				sb_lb_server_status.Text = "正常";
				sb_lb_server_status.ToolTipText = "サーバーは正常稼働中のようです。";
				if (_http_return_code == 400) {
					System.DateTime dt = new DateTime(1970, 1, 1);
					dt = dt.AddSeconds(ta.oauth.x_ratelimit_reset);
					sb_lb_server_status.Image = Properties.Resources.server_api_limit;
					sb_lb_server_status.Text = "制限";
					sb_lb_server_status.ToolTipText = "API 制限中です。" + dt.ToLocalTime().ToString("HH:mm:ss") + " までは発言の取得ができません。Web をご利用ください。";
				}
				else if (_http_return_code >= 500 || _http_return_code == -1) {
					sb_lb_server_status.Image = Properties.Resources.server_down;
					sb_lb_server_status.Text = "障害";
					sb_lb_server_status.ToolTipText = "Twitter サーバーに、障害またはメンテナンス等の要因でアクセスできませんでした。";
				}
			}
		}

		private void UpdateApiLimit(int _count, int _limit, double _reset_time)
		{
			if (main_timeline_thread_sw == true)
			{
				System.DateTime dt = new DateTime(1970,1,1);
				dt = dt.AddSeconds(_reset_time);
				// With _limit 150, integer division gives 30, so any count of 30 or less turns red
				// and shows the reset time. A limit below 5 never turns red.
				if (_limit >= 5) {
					if (_count <= (_limit / 5)) {
						sb_lb_api_limit.ForeColor = System.Drawing.Color.Red;
                        sb_lb_api_limit.Text = _count + "/" + _limit + "(" + dt.ToLocalTime().ToString("HH:mm:ss") + " まで)";
					}
					else {
						sb_lb_api_limit.ForeColor = System.Drawing.SystemColors.ControlText;
						sb_lb_api_limit.Text = _count + "/" + _limit;
					}
				}
				else {
					sb_lb_api_limit.ForeColor = System.Drawing.SystemColors.ControlText;
					sb_lb_api_limit.Text = _count + "/" + _limit;
				}
                sb_lb_api_limit.ToolTipText = (options.user_stream_enable ? "<<UserStream 実行中>>" + Environment.NewLine : "") + "API 利用リミット" + "(" + dt.ToLocalTime().ToString("HH:mm:ss") + " まで): " + _count + "/" + _limit;
			}
		}

		/// <summary>
		/// 指定されたリストビューを更新する
		/// </summary>
		private void SelectedListViewRefresh()
		{
			foreach (System.Windows.Forms.Control _control in tab_timeline.SelectedTab.Controls) {
				// 型から判別する
				if (_control.GetType().Equals(typeof(System.Windows.Forms.ListView))) {
					_control.Refresh();
					break;
				}
			}
		}

		/// <summary>
		/// 標準タブページのキャプションを調べる
		/// </summary>
		/// <param name="_tab_idx"></param>
		private void StaticTabPageCaptionCheck(int _tab_idx)
		{
			// Only tabs 0, 1, 4, 5 and 7 have unread captions; other indices leave everything
			// unchanged.
			Monitor.Enter(tab_timeline);

			switch (_tab_idx) {
				case 0:
					// タイムライン
					if (friend_timeline.not_read_count > 0 && options.using_noread) {
						tab_timeline.TabPages[_tab_idx].Text = friend_timeline.not_read_count.ToString();
					}
					else {
						tab_timeline.TabPages[_tab_idx].Text = "";
					}
					if (options.using_noread && options.notify_timeline.notify_icon_count) {
						if (friend_timeline.not_read_count > 0) {
							SetNotifyIconInfo("タイムライン新着 " + friend_timeline.not_read_count + " 件", friend_timeline.not_read_count);
						}
						else {
							SetNotifyIconInfo("", 0);
						}
					}
					break;
				case 1:
					// Reply
					if (timeline_replies.not_read_count > 0 && options.using_noread) {
						tab_timeline.TabPages[_tab_idx].Text = timeline_replies.not_read_count.ToString();
					}
					else {
						tab_timeline.TabPages[_tab_idx].Text = "";
					}
					if (options.using_noread && options.notify_reply.notify_icon_count) {
						if (timeline_replies.not_read_count > 0) {
							SetNotifyIconInfo("Reply 新着 " + timeline_replies.not_read_count + " 件", timeline_replies.not_read_count);
						}
						else {
							SetNotifyIconInfo("", 0);
						}
					}
					break;
				case 4:
					// Direct Message
					if (dm_not_read_count > 0 && options.using_noread) {
						tab_timeline.TabPages[_tab_idx].Text = dm_not_read_count.ToString();
					}
					else {
						tab_timeline.TabPages[_tab_idx].Text = "";
					}
					if (options.using_noread && options.notify_directmessage.notify_icon_count) {
						if (dm_not_read_count > 0) {
							SetNotifyIconInfo("ダイレクトメッセージ新着 " + dm_not_read_count + " 件", dm_not_read_count);
						}
						else {
							SetNotifyIconInfo("", 0);
						}
					}
					break;
				case 5:
					// キーワード検索
					if (((Filter)filter[0]).timeline.not_read_count > 0 && options.using_noread) {
						tab_timeline.TabPages[_tab_idx].Text = ((Filter)filter[0]).timeline.not_read_count.ToString();
					}
					else {
						tab_timeline.TabPages[_tab_idx].Text = "";
					}
					if (options.using_noread && options.notify_search.notify_icon_count) {
						if (((Filter)filter[0]).timeline.not_read_count > 0) {
							SetNotifyIconInfo("キーワード検索新着 " + ((Filter)filter[0]).timeline.not_read_count + " 件", ((Filter)filter[0]).timeline.not_read_count);
						}
						else {
							SetNotifyIconInfo("", 0);
						}
					}
					break;
				case 7:
					// Event
					if (events.not_read_count > 0 && options.using_noread) {
						tab_timeline.TabPages[_tab_idx].Text = events.not_read_count.ToString();
					}
					else {
						tab_timeline.TabPages[_tab_idx].Text = "";
					}
					if (options.using_noread && options.notify_event.notify_icon_count) {
						if (events.not_read_count > 0) {
							SetNotifyIconInfo("イベント新着 " + events.not_read_count + " 件", events.not_read_count);
						}
						else {
							SetNotifyIconInfo("", 0);
						}
					}
					break;
				default:
					break;
			}

			Monitor.Exit(tab_timeline);
		}

		/// <summary>
		/// ユーザ定義タブページのキャプションを調べる
		/// </summary>
		/// <param name="_tab_idx"></param>
		private void UserTabPageCaptionCheck(int _tab_idx)
		{
			Monitor.Enter(tab_timeline);

			// _tab_idx counts user tabs from 0, so it maps to page _tab_idx + 8 and
			// filter[_tab_idx + 1]. Out-of-range indices do nothing.
			if (_tab_idx >= 0 && _tab_idx < (tab_timeline.TabPages.Count - 8)) {
				// A tab with an icon shows only the unread count or nothing. A tab without one
				// shows "name(count)" when there are unread items and the plain name otherwise.
				if (tab_timeline.TabPages[_tab_idx + 8].ImageIndex >= 0) {
					// アイコン付きはないもの扱い			
					if (((Filter)filter[_tab_idx + 1]).timeline.not_read_count > 0 && options.using_noread) {
						tab_timeline.TabPages[_tab_idx + 8].Text = ((Filter)filter[_tab_idx + 1]).timeline.not_read_count.ToString();
					} else {
						tab_timeline.TabPages[_tab_idx + 8].Text = "";
					}
				} else if (((Filter)filter[_tab_idx + 1]).timeline.not_read_count > 0 && options.using_noread) {
					// アイコンがないものに、あるものの処置を行う
					tab_timeline.TabPages[_tab_idx + 8].Text = ((Filter)filter[_tab_idx + 1]).filter.name + "(" + ((Filter)filter[_tab_idx + 1]).timeline.not_read_count + ")";
				} else {
					// 通常
					tab_timeline.TabPages[_tab_idx + 8].Text = ((Filter)filter[_tab_idx + 1]).filter.name;
				}
				if (options.using_noread && ((Filter)filter[_tab_idx + 1]).filter.notify.notify_icon_count) {
					if (((Filter)filter[_tab_idx + 1]).timeline.not_read_count > 0) {
						SetNotifyIconInfo(((Filter)filter[_tab_idx + 1]).filter.name + "新着 " + ((Filter)filter[_tab_idx + 1]).timeline.not_read_count + " 件", ((Filter)filter[_tab_idx + 1]).timeline.not_read_count);
					} else {
						SetNotifyIconInfo("", 0);
					}
				}
			}

			Monitor.Exit(tab_timeline);
		}

		/// <summary>
		/// Queued texts must be "title,text"; each push starts its own thread, as StatusPush does.
		/// </summary>
		private void BaloonTextPush(string _text)
		{
			Thread t = new Thread(new ParameterizedThreadStart(BaloonPushThread));
			t.Start(_text);
		}

		private void BaloonPushThread(Object _status)
		{
			Monitor.Enter(balloon_text_stack.SyncRoot);
			try {
				if (!balloon_text_stack.Contains(_status) && _status.ToString().Length > 0) {
					balloon_text_stack.Add(_status);
				}
			}
			catch (Exception){}
			finally {
				Monitor.Exit(balloon_text_stack.SyncRoot);
			}
		}

		/// <summary>
		/// Shows at most one balloon every 2 seconds. "Reply,hello, world" splits at the first
		/// comma into title "Reply" and text "hello, world". An entry with no comma is removed
		/// without being shown.
		/// </summary>
		private void BaloonTextThread()
		{
			while (main_timeline_thread_sw == true) {
				if (balloon_text_stack.Count > 0) {
					Monitor.Enter(balloon_text_stack.SyncRoot);
					try {
						string[] balloon_text = balloon_text_stack[0].ToString().Split(",".ToCharArray(), 2);
						if (balloon_text.Length >= 2) {
							this.Invoke(new BaloonTextUpdateDelegate(BaloonTextUpdate), balloon_text[0], balloon_text[1]);
						}
						balloon_text_stack.RemoveAt(0);
					}
					catch (Exception) { }
					finally {
						Monitor.Exit(balloon_text_stack.SyncRoot);
					}
				}
				if (main_timeline_thread_sw == true) {
					Thread.Sleep(2000);
				}
			}
		}

		private void BaloonTextUpdate(string _title, string _text)
		{
			notifyIcon1.BalloonTipTitle = _title;
			notifyIcon1.BalloonTipText = _text;
			// The timeout is 20000 ms.
			notifyIcon1.ShowBalloonTip(20000);
		}

		private void btn_filter_update1_Click(object sender, EventArgs e)
		{
			// Blank or whitespace-only input clears the keyword search instead of running it.
			if (!txt_filter_update1.Text.Trim().Equals("")) {
				FreeKeywordSearch(txt_filter_update1.Text);
			}
			else {
				FreeKeywordSearchReset();
			}
		}

		private void txt_filter_update1_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return) {
				if (txt_filter_update1.Text.Trim().Length > 0) {
					FreeKeywordSearch(txt_filter_update1.Text);
				}
				else {
					FreeKeywordSearchReset();
				}
				e.Handled = true;
			}
			else if (e.Control && e.KeyCode == Keys.A) {
				txt_filter_update1.SelectAll();
				e.Handled = true;
			}
		}

		private void txt_user_filter_KeyDown(object sender, KeyEventArgs e)
		{
			// Enter rebuilds the user list. The combo index picks the base set, the trimmed text
			// is applied with GetFilter, and index 0 or any unknown index uses every user.
			if (e.KeyCode == Keys.Return) {
				// Both inputs stay disabled while the list is rebuilt, so no second filter starts
				// partway through.
				cb_user_filter.Enabled = false;
				txt_user_filter.Enabled = false;
				switch (cb_user_filter.SelectedIndex) {
					case 1:
						// New User
						AddUserList(userlist.GetFilter(txt_user_filter.Text.Trim(), userlist.GetNewUser()), lv_user_list);
						break;
					case 2:
						// Following User
						AddUserList(userlist.GetFilter(txt_user_filter.Text.Trim(), userlist.GetUserByFollowStatus(3)), lv_user_list);
						break;
					case 3:
						// Follower User
						AddUserList(userlist.GetFilter(txt_user_filter.Text.Trim(), userlist.GetUserByFollowStatus(1)), lv_user_list);
						break;
					case 4:
						// 片想い User
						AddUserList(userlist.GetFilter(txt_user_filter.Text.Trim(), userlist.GetUserByFollowStatus(2)), lv_user_list);
						break;
					case 5:
						// Other User
						AddUserList(userlist.GetFilter(txt_user_filter.Text.Trim(), userlist.GetUserByFollowStatus(0)), lv_user_list);
						break;
					case 6:
						// Keyword empty
						AddUserList(userlist.GetFilter(txt_user_filter.Text.Trim(), userlist.GetUserEmptyKeyword()), lv_user_list);
						break;
					default:
						// ALL
						AddUserList(userlist.GetFilter(txt_user_filter.Text.Trim(), userlist.user_list), lv_user_list);
						break;
				}
				cb_user_filter.Enabled = true;
				txt_user_filter.Enabled = true;
				e.Handled = true;
				lv_user_list.Focus();
			}
			else if (e.Control && e.KeyCode == Keys.A) {
				txt_user_filter.SelectAll();
				e.Handled = true;
			}
		}

		/// <summary>
		/// Applies the same index-to-set mapping as txt_user_filter_KeyDown, so a change to one of
		/// them must be made in both.
		/// </summary>
		private void cb_user_filter_SelectedIndexChanged(object sender, EventArgs e)
		{
			cb_user_filter.Enabled = false;
			txt_user_filter.Enabled = false;
			switch (cb_user_filter.SelectedIndex) {
				case 1:
					// New User
					AddUserList(userlist.GetFilter(txt_user_filter.Text.Trim(), userlist.GetNewUser()), lv_user_list);
					break;
				case 2:
					// Following User
					AddUserList(userlist.GetFilter(txt_user_filter.Text.Trim(), userlist.GetUserByFollowStatus(3)), lv_user_list);
					break;
				case 3:
					// Follower User
					AddUserList(userlist.GetFilter(txt_user_filter.Text.Trim(), userlist.GetUserByFollowStatus(1)), lv_user_list);
					break;
				case 4:
					// 片想い User
					AddUserList(userlist.GetFilter(txt_user_filter.Text.Trim(), userlist.GetUserByFollowStatus(2)), lv_user_list);
					break;
				case 5:
					// Other User
					AddUserList(userlist.GetFilter(txt_user_filter.Text.Trim(), userlist.GetUserByFollowStatus(0)), lv_user_list);
					break;
				case 6:
					// Keyword empty
					AddUserList(userlist.GetFilter(txt_user_filter.Text.Trim(), userlist.GetUserEmptyKeyword()), lv_user_list);
					break;
				default:
					// ALL
					AddUserList(userlist.GetFilter(txt_user_filter.Text.Trim(), userlist.user_list), lv_user_list);
					break;
			}
			cb_user_filter.Enabled = true;
			txt_user_filter.Enabled = true;
			lv_user_list.Focus();
		}
#endregion // "Event Handler
	}
}

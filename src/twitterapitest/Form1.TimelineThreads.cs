/*
 * Polls the Twitter API on worker threads and hands the results to the form's UI through
 * Control.Invoke. The two looping methods run until main_timeline_thread_sw is cleared or
 * options.user_stream_enable is set. They check their schedule once a second, and a matching
 * reload flag forces an early fetch. The other three methods each do a single fetch. Every method
 * holds its own lock object for the whole fetch, so a second run of the same kind waits for the
 * first. After each call it reports the API status code, and on success it reports the rate-limit
 * values read from ta.oauth.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Runtime.Serialization.Json;
using System.Threading;
using System.Web;
using System.Security.Cryptography;
using System.Media;
using Twitter;
using TwitterTimeLine;

namespace twitterapitest
{
	public partial class Form1 : System.Windows.Forms.Form
	{

		/// <summary>
		/// タイムラインの取得を行うスレッド
		/// </summary>
		private void GetTimeLineThread()
		{
			// Set to true until the first fetch ends, so that fetch asks for
			// get_timeline_count_first statuses instead of get_timeline_count.
			bool first = true;
			int listadd_result = 0;
			int apiresult = 0;
			// Delegates are built once here and reused through Invoke, so list and tab updates run
			// on the UI thread.
			TimeLineAddListDelegate tladd_list = new TimeLineAddListDelegate(this.TimeLineAddList);
			TabPageCaptionDelegate tpcap_chk = new TabPageCaptionDelegate(this.StaticTabPageCaptionCheck);
			TabPageCaptionDelegate tpcap_chk2 = new TabPageCaptionDelegate(this.UserTabPageCaptionCheck);
			DateTime next_time;
			// A positive first-fetch count makes the first fetch run right away. Otherwise the
			// thread waits one full interval before fetching.
			if (options.get_timeline_count_first > 0) {
				next_time = DateTime.Now;
			}
			else {
				next_time = DateTime.Now.Add(new TimeSpan(0, 0, options.get_timeline_interval));
			}
			while (true) {
				if (!main_timeline_thread_sw)
					break;
				// A reload request skips the wait. The flag is cleared only after a fetch
				// completes without an exception.
				if (DateTime.Now >= next_time || reload_main_timeline) {
					Monitor.Enter(gettimelinethread_cs);
					try {
						try {
							StatusPush("タイムライン取得開始...");
							ArrayList atl;
							// On this line first is still true, so the count comes from
							// get_timeline_count_first. On later passes it comes from
							// get_timeline_count.
							apiresult = ta.friends_timeline(first ? options.get_timeline_count_first : options.get_timeline_count, out atl);
							// Filtering runs before the status check, so every later consumer (the
							// stored timeline, the list views, the reply scan and the filter tabs)
							// sees the same reduced batch.
							TwitterUtil.FilterTimeLine(ref atl, my_data.id, options.timeline_ng_word, options.timeline_filter_source, options.not_recv_retweet);
							if (apiresult == 200) {
								friend_timeline.Add(ref atl);
								first = false;
								if (main_timeline_thread_sw) {
									// Each TimeLineAddList argument array has the same order: the
									// list view, the batch, a flag, a slot passed as 0, and the
									// log limit. The slot at index 3 is read back after the call.
									object[] listadd_para = {lv_friend_tl, atl, true, 0, options.notify_timeline.list_log_count};
									listadd_result = Convert.ToInt32(this.Invoke(tladd_list, listadd_para));
									StatusPush("タイムライン取得完了("+DateTime.Now.ToString("HH:mm:ss")+"): "+ listadd_result.ToString() + " 件");
									if (listadd_result > 0) {
										// Index 3 of the argument array is read after Invoke
										// returns and is passed to NotReadCountAdd together with
										// the count TimeLineAddList returned.
										friend_timeline.NotReadCountAdd(listadd_result, Convert.ToInt32(listadd_para[3]));
										object[] tpcapchk_para1 = {0};
										// Tab index 0 is the tab whose caption this check updates
										// for the friends timeline.
										this.Invoke(tpcap_chk, tpcapchk_para1);
										recv_tweets += listadd_result;
										if (options.notify_timeline.notify_icon_count) {
											SetNotifyIconInfoDelegate si = new SetNotifyIconInfoDelegate(this.SetNotifyIconInfo);
											object[] para = {"タイムライン新着 " + friend_timeline.not_read_count.ToString() + " 件", friend_timeline.not_read_count};
											this.Invoke(si, para);
										}
									}
								}
								// main_timeline_thread_sw is checked again before each UI step, so
								// a shutdown during processing stops the work that remains.
								if (main_timeline_thread_sw) {
									UpdateUserListDelegate dlg = new UpdateUserListDelegate(this.UpdateUserList);
									object[] update_dgl_user = {atl};
									this.Invoke(dlg, update_dgl_user);
								}
								ArrayList filtered_timeline;
								if (main_timeline_thread_sw) {
									// FilterMyStatus chooses a subset of the batch. That subset
									// goes to the archives list with the flag set to false, and it
									// is stored in timeline_archives.
									filtered_timeline = FilterMyStatus(atl);
									object[] sta_list_para = {lv_archives, filtered_timeline, false, 0, options.notify_archives.list_log_count};
									listadd_result = Convert.ToInt32(this.Invoke(tladd_list, sta_list_para));
									this.timeline_archives.Add(ref filtered_timeline);
									// Both conditions must hold before element 0 is read. The
									// first element supplies the user info and the text shown as
									// the latest own status.
									if (listadd_result > 0 && filtered_timeline.Count > 0) {
										MyStatusUpdateDelegate msud = new MyStatusUpdateDelegate(this.MyStatusUpdate);
										object[] msu_para = {((TwitterStatus)filtered_timeline[0]).user_info};
										this.Invoke(msud, msu_para);
										LastMyStatusTextDelegate lmsud = new LastMyStatusTextDelegate(this.LastMyStatusText);
										object[] lmsu_para = {((TwitterStatus)filtered_timeline[0]).text};
										this.Invoke(lmsud, lmsu_para);
										filtered_timeline.Clear();
									}
								}
								// The reply scan runs only when reply keywords are set. It fills
								// the replies tab from the same batch, so matches reach that tab
								// without a mentions call.
								if (main_timeline_thread_sw && options.reply_keyword.Count > 0) {
									ArrayList reply_list = CallMeCheck(atl);
									this.timeline_replies.Add(ref reply_list);
									object[] rpl_list_para = {lv_replies, reply_list, true, 0, options.notify_reply.list_log_count};
									listadd_result = Convert.ToInt32(this.Invoke(tladd_list, rpl_list_para));
									if (listadd_result > 0) {
										StatusPush("新着 Reply("+DateTime.Now.ToString("HH:mm:ss")+"): "+ listadd_result.ToString() + " 件");
										PlaySoundUnSync(options.notify_reply.notify_sound);
										if (options.notify_reply.baloon) {
											BaloonTextPush("新着 Reply " + listadd_result.ToString() + " 件," + ((TwitterStatus)reply_list[0]).user_info.screen_name + ": " + ((TwitterStatus)reply_list[0]).text);
										}
										Come_On_Jimmy();
										this.timeline_replies.NotReadCountAdd(listadd_result, Convert.ToInt32(rpl_list_para[3]));
										TabPageCaptionDelegate tpcapchk = new TabPageCaptionDelegate(this.StaticTabPageCaptionCheck);
										// Tab index 1 is the replies tab, the same index
										// GetReplyThread uses.
										object[] tpcapchk_para1 = {1};
										this.Invoke(tpcapchk, tpcapchk_para1);
										reply_list.Clear();
										recv_replyes += listadd_result;
										if (options.notify_reply.notify_icon_count) {
											SetNotifyIconInfoDelegate si = new SetNotifyIconInfoDelegate(this.SetNotifyIconInfo);
											object[] para = {"Reply 新着 " + timeline_replies.not_read_count.ToString() + " 件", timeline_replies.not_read_count};
											this.Invoke(si, para);
										}
									}
								}
								// Entry 0 of filter is the keyword-search tab, and it uses the
								// options.notify_search settings. Each later entry uses the notify
								// settings of its own filter.
								for (int cnt = 0; cnt < filter.Count; cnt++) {
									if (!main_timeline_thread_sw) break;
									ArrayList filtered_list = TimeLineFilterProc(atl, ((Filter)filter[cnt]).filter);
									if (filtered_list.Count > 0) {
										((Filter)filter[cnt]).timeline.Add(ref filtered_list);
										object[] fl_list_para;
										// The keyword-search tab takes its log limit from
										// options.notify_search instead of its own filter
										// settings.
										if (cnt > 0) {
											object[] _fl_list_para = {((Filter)filter[cnt]).listview, filtered_list, true, 0, ((Filter)filter[cnt]).filter.notify.list_log_count};
											fl_list_para = _fl_list_para;
										}
										else {
											object[] _fl_list_para = {((Filter)filter[cnt]).listview, filtered_list, true, 0, options.notify_search.list_log_count};
											fl_list_para = _fl_list_para;
										}
										listadd_result = Convert.ToInt32(this.Invoke(tladd_list, fl_list_para));
										if (listadd_result > 0) {
											if (cnt > 0) {
												StatusPush("新着 「" + ((Filter)filter[cnt]).filter.name + "」(" + DateTime.Now.ToString("HH:mm:ss") + "): " + listadd_result.ToString() + " 件");
												PlaySoundUnSync(((Filter)filter[cnt]).filter.notify.notify_sound);
												if (((Filter)filter[cnt]).filter.notify.baloon) {
													BaloonTextPush("新着「" + ((Filter)filter[cnt]).filter.name + "」 " + listadd_result.ToString() + " 件," + ((TwitterStatus)filtered_list[0]).user_info.screen_name + ": " + ((TwitterStatus)filtered_list[0]).text);
												}
											}
											else {
												StatusPush("新着キーワード検索(" + DateTime.Now.ToString("HH:mm:ss") + "): " + listadd_result.ToString() + " 件");
												PlaySoundUnSync(options.notify_search.notify_sound);
												if (options.notify_search.baloon) {
													BaloonTextPush("新着キーワード検索 " + listadd_result.ToString() + " 件," + ((TwitterStatus)filtered_list[0]).user_info.screen_name + ": " + ((TwitterStatus)filtered_list[0]).text);
												}
											}
											Come_On_Jimmy();
											((Filter)filter[cnt]).timeline.NotReadCountAdd(listadd_result, Convert.ToInt32(fl_list_para[3]));
											// User filter tabs are numbered from 0, so filter
											// entry cnt is user tab cnt - 1. The keyword-search
											// entry updates static tab 5.
											if (cnt > 0) {
												object[] tpcapchk_para1 = {cnt - 1};
												this.Invoke(tpcap_chk2, tpcapchk_para1);
												if (((Filter)filter[cnt]).filter.notify.notify_icon_count) {
													SetNotifyIconInfoDelegate si = new SetNotifyIconInfoDelegate(this.SetNotifyIconInfo);
													object[] para = {((Filter)filter[cnt]).filter.name + "新着 " + ((Filter)filter[cnt]).timeline.not_read_count.ToString() + " 件", ((Filter)filter[cnt]).timeline.not_read_count};
													this.Invoke(si, para);
												}
											}
											else {
												object[] tpcapchk_para1 = {5};
												this.Invoke(tpcap_chk, tpcapchk_para1);
												if (options.notify_search.notify_icon_count) {
													SetNotifyIconInfoDelegate si = new SetNotifyIconInfoDelegate(this.SetNotifyIconInfo);
													object[] para = {"キーワード検索新着 " + ((Filter)filter[cnt]).timeline.not_read_count.ToString() + " 件", ((Filter)filter[cnt]).timeline.not_read_count};
													this.Invoke(si, para);
												}
											}
										}
									}
									// The filtered list is cleared on each pass, even when it
									// matched nothing.
									filtered_list.Clear();
								}
								// The rate-limit values are read from ta.oauth after the fetch, so
								// they reflect that API call.
								UpdateApiLimitDelegate dlg_api = new UpdateApiLimitDelegate(UpdateApiLimit);
								object[] args = {ta.oauth.x_ratelimit_remaining, ta.oauth.x_ratelimit_limit, ta.oauth.x_ratelimit_reset};
								this.Invoke(dlg_api, args);
							}
							else {
								StatusPush("タイムライン取得エラー: " + TwAPIReturnCodeString(apiresult));
								// A failed fetch also clears first, so a retry asks for the
								// regular count and not the first-fetch count.
								first = false;
							}
							// The server status is updated with the API code whether the fetch
							// succeeded or failed.
							UpdateServerStatusDelegate uds = new UpdateServerStatusDelegate(UpdateServerStatus);
							object[] argsuds = {apiresult};
							this.Invoke(uds, argsuds);

							atl.Clear();
							reload_main_timeline = false;
						}
						catch (System.Exception) {
						}
					}
					finally {
						// While first-fetch counts are enabled, a pass that ends more than ten
						// intervals after its schedule clears first. For example, with a 60-second
						// interval the limit is 600 seconds. After that the next fetch uses the
						// regular count.
						if (DateTime.Now > next_time.Add (new TimeSpan(0, 0, options.get_timeline_interval * 10)) && options.get_timeline_count_first > 0) {
							first = false;
						}
						// The next fetch is timed from when this pass ends, not from when it was
						// scheduled, so slow fetches push later fetches back.
						next_time = DateTime.Now.Add(new TimeSpan(0, 0, options.get_timeline_interval));
						Monitor.Exit(gettimelinethread_cs);
					}
				}
				// With user streaming on, the loop ends after its first pass. That may happen
				// before any fetch if the first fetch was set to wait one interval.
				if (options.user_stream_enable)
					break;
				if (main_timeline_thread_sw)
					Thread.Sleep(1000);
			}
		}

		/// <summary>
		/// @の取得を行うスレッド
		/// </summary>
		private void GetReplyThread()
		{
			// This thread polls mentions. It follows the same schedule and first-fetch rules as
			// the timeline loop, but uses the get_reply_* settings.
			int listadd_result = 0;
			int apiresult;
			bool first = true;
			DateTime next_time;
			// One list is reused across all passes. It is filled through ref and cleared after
			// each pass, and the catch also clears it.
			ArrayList atl = new ArrayList();
			if (options.get_reply_count_first > 0) {
				next_time = DateTime.Now;
			}
			else {
				next_time = DateTime.Now.Add(new TimeSpan(0, 0, options.get_reply_interval));
			}
			while (true) {
				if (!main_timeline_thread_sw)
					break;
				// An interval of 0 or less turns off timed polling. Only a reload request can
				// start a fetch then.
				if ((DateTime.Now >= next_time && options.get_reply_interval > 0) || reload_reply_timeline) {
					Monitor.Enter(getreplythread_cs);
					try {
						// Retweets of the user's own statuses are fetched only when retweets are
						// received and recv_rt_of_me is on. In that case they are appended to the
						// same list after the mentions.
						if (options.not_recv_retweet || !options.recv_rt_of_me) {
							StatusPush("新着 Reply チェック開始...");
							apiresult = ta.mentions(first ? options.get_reply_count_first : options.get_reply_count, ref atl);
						}
						else {
							StatusPush("新着 Reply チェック開始...");
							apiresult = ta.mentions(first ? options.get_reply_count_first : options.get_reply_count, ref atl);
							// The retweets call is made only when the mentions call succeeded.
							// apiresult then holds the result of the second call.
							if (apiresult == 200)
								apiresult = ta.retweetes_of_me(first ? options.get_reply_count_first : options.get_reply_count, ref atl);
						}
						TwitterUtil.FilterTimeLine(ref atl, my_data.id, options.timeline_ng_word, options.timeline_filter_source, options.not_recv_retweet);
						if (apiresult == 200) {
							this.timeline_replies.Add(ref atl);
							first = false;
							if (main_timeline_thread_sw) {
								object[] listadd_para = {lv_replies, atl, true, 0, options.notify_reply.list_log_count};
								// Here the number of new items is the value TimeLineAddList
								// returns minus element 3 of the argument array read back after
								// the call. This differs from the timeline loop, which passes both
								// values to NotReadCountAdd.
								listadd_result = Convert.ToInt32(this.Invoke(new TimeLineAddListDelegate(TimeLineAddList), listadd_para)) - Convert.ToInt32(listadd_para[3]);
								if (listadd_result > 0) {
									PlaySoundUnSync(options.notify_reply.notify_sound);
									if (options.notify_reply.baloon) {
										// The batch is sorted with TimeLineSorter before element 0
										// is picked for the balloon text. The list has already
										// been added to the view by this point.
										atl.Sort(new TimeLineSorter());
										BaloonTextPush("新着 Reply " + listadd_result.ToString() + " 件," + ((TwitterStatus)atl[0]).user_info.screen_name + ": " + ((TwitterStatus)atl[0]).text);
									}
									Come_On_Jimmy();
									// Only the computed count is passed here, unlike the
									// two-argument calls in the timeline loop.
									this.timeline_replies.NotReadCountAdd(listadd_result);
									TabPageCaptionDelegate tpcapchk = new TabPageCaptionDelegate(this.StaticTabPageCaptionCheck);
									object[] tpcapchk_para1 = {1};
									this.Invoke(tpcapchk, tpcapchk_para1);
									recv_replyes += listadd_result;
									if (options.notify_reply.notify_icon_count) {
										SetNotifyIconInfoDelegate si = new SetNotifyIconInfoDelegate(this.SetNotifyIconInfo);
										object[] para = {"Reply 新着 " + timeline_replies.not_read_count.ToString() + " 件", timeline_replies.not_read_count};
										this.Invoke(si, para);
									}
								}
								// This status line is written even when no new replies were found,
								// and then it shows 0 or less.
								StatusPush("新着 Reply("+DateTime.Now.ToString("HH:mm:ss")+"): "+ listadd_result.ToString() + " 件");
							}
							if (main_timeline_thread_sw) {
								UpdateUserListDelegate dlg = new UpdateUserListDelegate(this.UpdateUserList);
								object[] update_dgl_user = {atl};
								this.Invoke(dlg, update_dgl_user);
								UpdateApiLimitDelegate dlg_api = new UpdateApiLimitDelegate(UpdateApiLimit);
								object[] args = {ta.oauth.x_ratelimit_remaining, ta.oauth.x_ratelimit_limit, ta.oauth.x_ratelimit_reset};
								this.Invoke(dlg_api, args);
							}
						}
						else {
							StatusPush("新着 Reply 取得エラー: " + TwAPIReturnCodeString(apiresult));
							first = false;
						}
						UpdateServerStatusDelegate uds = new UpdateServerStatusDelegate(UpdateServerStatus);
						object[] argsuds = {apiresult};
						this.Invoke(uds, argsuds);
						atl.Clear();
						reload_reply_timeline = false;
					}
					catch (System.Exception) {
						// The shared list is emptied, so the next fetch does not add these again.
						atl.Clear();
					}
					finally {
						if (DateTime.Now > next_time.Add (new TimeSpan(0, 0, options.get_reply_interval * 10)) && options.get_reply_count_first > 0) {
							first = false;
						}
						next_time = DateTime.Now.Add(new TimeSpan(0, 0, options.get_reply_interval));
						Monitor.Exit(getreplythread_cs);
					}
				}
				if (options.user_stream_enable)
					break;
				if (main_timeline_thread_sw)
					Thread.Sleep(1000);
			}
		}

		/// <summary>
		/// リツイート履歴の取得を行うスレッド
		/// </summary>
		private void GetRetweetHistoryThread()
		{
			// This fetch runs once with no loop. While it holds the lock, a second run waits.
			Monitor.Enter(getretweethistorythread_cs);
			try {
				try {
					StatusPush("Retweet 履歴取得開始...");
					ArrayList atl;
					// Up to 200 retweets by the user are fetched in one call, and the count does
					// not depend on the options.
					int apiresult = ta.retweeted_by_me(200, out atl);
					if (apiresult == 200) {
						this.timeline_archives.Add(ref atl);
						if (main_timeline_thread_sw) {
							object[] sta_list_para = {lv_archives, atl, false, 0, options.notify_archives.list_log_count};
							// The number of added items is converted and then discarded, so the
							// status message shows no count.
							Convert.ToInt32(this.Invoke(new TimeLineAddListDelegate(TimeLineAddList), sta_list_para));
							StatusPush("Retweet 履歴を取得完了");
						}
						if (main_timeline_thread_sw) {
							UpdateApiLimitDelegate dlg_api = new UpdateApiLimitDelegate(UpdateApiLimit);
							object[] args = {ta.oauth.x_ratelimit_remaining, ta.oauth.x_ratelimit_limit, ta.oauth.x_ratelimit_reset};
							this.Invoke(dlg_api, args);
						}
					}
					else {
						StatusPush("Retweet 履歴取得エラー: " + TwAPIReturnCodeString(apiresult));
					}
					UpdateServerStatusDelegate uds = new UpdateServerStatusDelegate(UpdateServerStatus);
					object[] argsuds = {apiresult};
					this.Invoke(uds, argsuds);
					// The list is cleared only when no exception was thrown. The empty catch
					// swallows any failure, and the finally still releases the lock.
					atl.Clear();
				}
				catch (System.Exception) {
				}
			}
			finally {
				Monitor.Exit(getretweethistorythread_cs);
			}
		}

		/// <summary>
		/// アーカイブの取得を行うスレッド
		/// </summary>
		private void GetArchivesThread()
		{
			Monitor.Enter(getarchives_cs);
			try {
				try {
					ArrayList atl;
					// The statuses posted by my_data.id, up to 200, are loaded into the archives
					// tab. This is the same list the timeline loop fills.
					int apiresult = ta.user_timeline(my_data.id, 200, out atl);
					if (apiresult == 200) {
						this.timeline_archives.Add(ref atl);
						// Unlike the retweet history fetch, this method does not check
						// main_timeline_thread_sw before calling Invoke.
						object[] sta_list_para = {lv_archives, atl, false, 0, options.notify_archives.list_log_count};
						int listadd_result = Convert.ToInt32(this.Invoke(new TimeLineAddListDelegate(TimeLineAddList), sta_list_para));
						StatusPush("発言履歴を取得完了("+DateTime.Now.ToString("HH:mm:ss")+"): "+ listadd_result.ToString() + " 件");
						UpdateApiLimitDelegate dlg_api = new UpdateApiLimitDelegate(UpdateApiLimit);
						object[] args = {ta.oauth.x_ratelimit_remaining, ta.oauth.x_ratelimit_limit, ta.oauth.x_ratelimit_reset};
						this.Invoke(dlg_api, args);
					}
					else {
						StatusPush("発言履歴取得エラー: " + TwAPIReturnCodeString(apiresult));
					}
					UpdateServerStatusDelegate uds = new UpdateServerStatusDelegate(UpdateServerStatus);
					object[] argsuds = {apiresult};
					this.Invoke(uds, argsuds);
					atl.Clear();
				}
				catch (System.Exception) {
				}
			}
			finally {
				Monitor.Exit(getarchives_cs);
			}
		}

		/// <summary>
		/// お気に入りの取得を行うスレッド
		/// </summary>
		private void GetFavoritesThread()
		{
			Monitor.Enter(getfavorites_cs);
			try {
				try {
					ArrayList atl;
					// Favorites are fetched with no count argument, so the number returned is
					// whatever the favorites method of ta uses.
					int apiresult = ta.favorites(out atl);
					if (apiresult == 200) {
						this.timeline_favorites.Add(ref atl);
						// The flag is false here, as for archives. The timeline, reply and filter
						// lists pass true.
						object[] favo_list_para = {lv_favorite, atl, false, 0, options.notify_favorites.list_log_count};
						int listadd_result = Convert.ToInt32(this.Invoke(new TimeLineAddListDelegate(TimeLineAddList), favo_list_para));
						StatusPush("お気に入り取得完了("+DateTime.Now.ToString("HH:mm:ss")+"): "+ listadd_result.ToString() + " 件");
						UpdateApiLimitDelegate dlg_api = new UpdateApiLimitDelegate(UpdateApiLimit);
						object[] args = {ta.oauth.x_ratelimit_remaining, ta.oauth.x_ratelimit_limit, ta.oauth.x_ratelimit_reset};
						this.Invoke(dlg_api, args);
					}
					else {
						StatusPush("お気に入り取得エラー: " + TwAPIReturnCodeString(apiresult));
					}
					UpdateServerStatusDelegate uds = new UpdateServerStatusDelegate(UpdateServerStatus);
					object[] argsuds = {apiresult};
					this.Invoke(uds, argsuds);
					atl.Clear();
				}
				catch (System.Exception) {
				}
			}
			finally {
				// The lock is released in finally, so a failed fetch does not block later
				// favorites refreshes.
				Monitor.Exit(getfavorites_cs);
			}
		}
	}
}

/*
 * Runs the form's background fetch loops for keyword searches, list timelines, received direct
 * messages and follow relationships, a one-shot fetch of sent direct messages, and a long-lived
 * UserStream connection. Each polling loop runs until main_timeline_thread_sw goes false. A pass
 * runs when its interval has elapsed (interval > 0) or its reload flag is set. Each pass holds its
 * own Monitor lock, and its finally block schedules the next tick. Results are filtered, then
 * merged into the per-filter timelines or the shared direct_message list, and the UI is updated
 * through Invoke of delegates because these loops run off the UI thread. The stream thread appends
 * raw JSON lines to userstream_queue.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Collections;
using System.Text;
using System.Net;
using System.Threading;
using System.Security.Cryptography;
using Twitter;
using TwitterUserData;
using OAuthTwitter;


namespace twitterapitest
{
	/// <summary>
	/// twitterテスト用フォーム
	/// </summary>
	public partial class Form1 : Form
	{
		#region メインスレッド
		/// <summary>
		/// 公開検索読みだしスレッド
		/// </summary>
		private void GetPublicSearchThread()
		{
			// Holds the value TimeLineAddList returned for the last successful search, used to
			// decide whether to notify.
			int get_count = 0;
			TimeLineAddListDelegate dgl = new TimeLineAddListDelegate(TimeLineAddList);
			// Starting at now makes the first pass run at once when the interval is positive.
			DateTime next_tick = DateTime.Now;

			while (true)
			{
				// Checked on every loop turn, so clearing main_timeline_thread_sw ends the thread
				// within one sleep.
				if (main_timeline_thread_sw == false) return;
				// An interval of 0 disables timed searches, but reload_public_search still forces
				// a single pass.
				if ( (DateTime.Now >= next_tick && options.public_search_interval > 0) || reload_public_search )
				{
					// 既にロック開始している場合は待つ
					System.Threading.Monitor.Enter(getpublicsearch_cs);
					// Any exception in the pass is swallowed, including the one a forced stop
					// raises. The finally block still releases the lock and reschedules, so with
					// an interval of 30 the next pass starts no sooner than 30 s after this one
					// ends.
					try
					{
						ArrayList retlist;
						int return_code;

						//検索記録を順番に読む
						for (int li = 0; li < filter.Count; li++)
						{
							if (main_timeline_thread_sw == false) break;
							//検索記録
							foreach (TwitterTimeLine.TimeLineFilterSet k in ((Filter)filter[li]).filter.filter)
							{
								if (main_timeline_thread_sw == false) break;
								// Only entries of type 11 are searched here; entries of other
								// types in the same filter set are skipped.
								if (k.filter_type == 11)
								{
									StatusPush("検索開始「" + k.keyword + "」...");

									// search returns the HTTP status code and fills retlist with
									// the statuses found.
									return_code = ta.search(
										k.keyword,
										options.public_search_lang,
										options.public_search_get_count,
										out retlist,
										options.public_search_result_type);


									//ここでフィルタリングしてみる
									TwitterUtil.FilterTimeLine(ref retlist, my_data.id,
										options.timeline_ng_word,
										options.timeline_filter_source,
										options.not_recv_retweet);

									// The results are filtered before this status check, but they
									// are merged into the timeline and shown only on a 200
									// response.
									if (return_code == 200)
									{
										((Filter)filter[li]).timeline.Add(ref retlist);
										object[] args;
										// Filter index 0 uses the global options.notify_search
										// settings, while user filters (li > 0) use their own
										// notify settings, including the log count passed as the
										// last argument.
										if (li > 0)
											args = new object[5] { ((Filter)filter[li]).listview, retlist, true, 0, ((Filter)filter[li]).filter.notify.list_log_count };
										else
											args = new object[5] { ((Filter)filter[li]).listview, retlist, true, 0, options.notify_search.list_log_count };
										// TimeLineAddList runs on the UI thread, and its return
										// value is taken as the number of new items. args[3]
										// starts at 0 and is read again afterwards for
										// NotReadCountAdd.
										get_count = Convert.ToInt32(Invoke(dgl, args));
										UpdateTimeLineFollowStatusDelegate dglfollowstatus = new UpdateTimeLineFollowStatusDelegate(UpdateTimeLineFollowStatus);
										// Follow marks in the list view are refreshed after every
										// successful fetch, even when nothing new arrived.
										Invoke(dglfollowstatus, new object[] { ((Filter)filter[li]).listview });

										// Notifications fire only when at least one item is new.
										// The balloon text quotes retlist[0].
										if (get_count > 0)
										{
											// User filters are announced by their filter name,
											// while index 0 is announced as a keyword search.
											if (li > 0)
											{
												StatusPush("新着 「" + ((Filter)filter[li]).filter.name + "」(" + DateTime.Now.ToString("HH:mm:ss") + "): " + get_count + " 件");
												PlaySoundUnSync(((Filter)filter[li]).filter.notify.notify_sound);
												if (((Filter)filter[li]).filter.notify.baloon)
													BaloonTextPush("新着「" + ((Filter)filter[li]).filter.name + "」 " + get_count + " 件,"
														+ ((TwitterStatus)retlist[0]).user_info.screen_name + ": "
														+ ((TwitterStatus)retlist[0]).text );
											}
											else
											{
												StatusPush("新着キーワード検索(" + DateTime.Now.ToString("HH:mm:ss") + "): " + get_count + " 件");
												PlaySoundUnSync(options.notify_search.notify_sound);
												if (options.notify_search.baloon)
													BaloonTextPush("新着キーワード検索 " + get_count + " 件,"
														+ ((TwitterStatus)retlist[0]).user_info.screen_name + ": "
														+ ((TwitterStatus)retlist[0]).text);
											}
											Come_On_Jimmy();
											((Filter)filter[li]).timeline.NotReadCountAdd(get_count, Convert.ToInt32(args[3]));
											if (li > 0)
											{
												// User tab captions are indexed from 0, so filter
												// index 1 maps to caption argument 0.
												TabPageCaptionDelegate dglcp = new TabPageCaptionDelegate(UserTabPageCaptionCheck);
												Invoke(dglcp, new object[] { li - 1 });
												if (((Filter)filter[li]).filter.notify.notify_icon_count)
												{
													SetNotifyIconInfoDelegate dglsn = new SetNotifyIconInfoDelegate(SetNotifyIconInfo);
													// The icon shows the filter's accumulated unread
													// count, not only this fetch's count.
													Invoke(dglsn, new object[] { ((Filter)filter[li]).filter.name + "新着 " + ((Filter)filter[li]).timeline.not_read_count + " 件",((Filter)filter[li]).timeline.not_read_count });
												}
											}
											else
											{
												TabPageCaptionDelegate dglcp = new TabPageCaptionDelegate(StaticTabPageCaptionCheck);
												Invoke(dglcp, new object[] { 5 });
												if (options.notify_search.notify_icon_count)
												{
													SetNotifyIconInfoDelegate dglsn = new SetNotifyIconInfoDelegate(SetNotifyIconInfo);
													Invoke(dglsn, new object[] { "キーワード検索新着 " + ((Filter)filter[li]).timeline.not_read_count + " 件", ((Filter)filter[li]).timeline.not_read_count });
												}
											}
										}
										else
										{
											StatusPush("検索完了「" + k.keyword + "」");
										}
									}
									else
									{
										// Non-200 codes are reported using the text from
										// TwAPIReturnCodeString.
										StatusPush("検索エラー: " + TwAPIReturnCodeString(return_code));
									}
									// The server status is updated with every search's return
									// code, whether it succeeded or failed.
									UpdateServerStatusDelegate dglserver = new UpdateServerStatusDelegate(UpdateServerStatus);
									Invoke(dglserver, new object[] { return_code });
									// retlist is cleared only after the UI has consumed it through
									// Invoke.
									retlist.Clear();
								}
							}
							// The reload flag is cleared after each filter index. A reload
							// requested while this pass is running is therefore absorbed by it.
							reload_public_search = false;
						}
					}
					catch (Exception)
					{
						// スレッド強制停止時に例外
					}
					finally
					{
						// The interval is in seconds, and it is measured from the end of the pass.
						next_tick = DateTime.Now.Add(new TimeSpan(0, 0, options.public_search_interval));
						//ロック解除
						System.Threading.Monitor.Exit(getpublicsearch_cs);
					}

				}
				// Polls every 2.5 s. The sleep is skipped when stopping, so the loop returns at
				// once.
				if (main_timeline_thread_sw)
					Thread.Sleep(2500);
			}
		}


		/// <summary>
		/// リスト読みだしスレッド
		/// </summary>
		private void GetListsTimelineThread()
		{
			// Same structure as the search thread, but it reads list timelines under its own lock.
			int get_count = 0;
			TimeLineAddListDelegate dgl = new TimeLineAddListDelegate(TimeLineAddList);
			DateTime next_tick = DateTime.Now;

			while (true)
			{
				if (main_timeline_thread_sw == false) return;
				// get_list_timeline_interval of 0 disables timed passes, while
				// reload_lists_timeline still forces one.
				if ((DateTime.Now >= next_tick && options.get_list_timeline_interval > 0) || reload_lists_timeline)
				{
					// 既にロック開始している場合は待つ
					System.Threading.Monitor.Enter(getliststimeline_cs);
					// Exceptions are swallowed. The finally block always unlocks and reschedules.
					try
					{
						ArrayList retlist;
						int return_code;

						//検索記録を順番に読む
						for (int li = 0; li < filter.Count; li++)
						{
							if (main_timeline_thread_sw == false) break;
							//検索記録
							foreach (TwitterTimeLine.TimeLineFilterSet k in ((Filter)filter[li]).filter.filter)
							{
								if (main_timeline_thread_sw == false) break;
								// Type 12 entries name a list as two parts separated by '/'.
								if (k.filter_type == 12)
								{
									// For example, "a/b" yields two parts and is fetched. "a" or
									// "a/b/c" yields one or three parts and is skipped without any
									// message.
									string[] lists = k.keyword.Split("/".ToCharArray());
									if (lists.Length == 2)
									{

										StatusPush("リスト新着チェック開始「" + k.keyword + "」...");

										// Both parts are passed to lists_statuses together with
										// the configured count, and the HTTP status is returned.
										return_code = ta.lists_statuses(
											options.get_list_timeline_count,
											lists[0], lists[1], out retlist);


										//ここでフィルタリングしてみる
										TwitterUtil.FilterTimeLine(ref retlist, my_data.id,
											options.timeline_ng_word,
											options.timeline_filter_source,
											options.not_recv_retweet);

										// As with search, the results are filtered first but
										// merged and shown only on 200.
										if (return_code == 200)
										{
											((Filter)filter[li]).timeline.Add(ref retlist);
											object[] args;
											// For filter index 0, list results use the
											// notify_search settings and the keyword-search texts.
											if (li > 0)
												args = new object[5] { ((Filter)filter[li]).listview, retlist, true, 0, ((Filter)filter[li]).filter.notify.list_log_count };
											else
												args = new object[5] { ((Filter)filter[li]).listview, retlist, true, 0, options.notify_search.list_log_count };											
											// The count of items newly added to the list view
											// decides below whether to notify.
											get_count = Convert.ToInt32(Invoke(dgl, args));
											UpdateTimeLineFollowStatusDelegate dglfollowstatus = new UpdateTimeLineFollowStatusDelegate(UpdateTimeLineFollowStatus);
											Invoke(dglfollowstatus, new object[] { ((Filter)filter[li]).listview });

											if (get_count > 0)
											{
												if (li > 0)
												{
													StatusPush("新着 「" + ((Filter)filter[li]).filter.name + "」(" + DateTime.Now.ToString("HH:mm:ss") + "): " + get_count + " 件");
													PlaySoundUnSync(((Filter)filter[li]).filter.notify.notify_sound);
													if (((Filter)filter[li]).filter.notify.baloon)
														BaloonTextPush("新着「" + ((Filter)filter[li]).filter.name + "」 " + get_count + " 件,"
															+ ((TwitterStatus)retlist[0]).user_info.screen_name + ": "
															+ ((TwitterStatus)retlist[0]).text);
												}
												else
												{
													StatusPush("新着キーワード検索(" + DateTime.Now.ToString("HH:mm:ss") + "): " + get_count + " 件");
													PlaySoundUnSync(options.notify_search.notify_sound);
													if (options.notify_search.baloon)
														BaloonTextPush("新着キーワード検索 " + get_count + " 件,"
															+ ((TwitterStatus)retlist[0]).user_info.screen_name + ": "
															+ ((TwitterStatus)retlist[0]).text);
												}
												Come_On_Jimmy();
												((Filter)filter[li]).timeline.NotReadCountAdd(get_count, Convert.ToInt32(args[3]));
												if (li > 0)
												{
													TabPageCaptionDelegate dglcp = new TabPageCaptionDelegate(UserTabPageCaptionCheck);
													Invoke(dglcp, new object[] { li - 1 });
													if (((Filter)filter[li]).filter.notify.notify_icon_count)
													{
														SetNotifyIconInfoDelegate dglsn = new SetNotifyIconInfoDelegate(SetNotifyIconInfo);
														Invoke(dglsn, new object[] { ((Filter)filter[li]).filter.name + "新着 " + ((Filter)filter[li]).timeline.not_read_count + " 件", ((Filter)filter[li]).timeline.not_read_count });
													}
												}
												else
												{
													TabPageCaptionDelegate dglcp = new TabPageCaptionDelegate(StaticTabPageCaptionCheck);
													Invoke(dglcp, new object[] { 5 });
													if (options.notify_search.notify_icon_count)
													{
														SetNotifyIconInfoDelegate dglsn = new SetNotifyIconInfoDelegate(SetNotifyIconInfo);
														Invoke(dglsn, new object[] { "キーワード検索新着 " + ((Filter)filter[li]).timeline.not_read_count + " 件", ((Filter)filter[li]).timeline.not_read_count });
													}
												}
											}
											else
											{
												// When nothing is new, only a completion message is
												// pushed.
												StatusPush("リスト新着チェック完了「" + k.keyword + "」");
											}
										}
										else
										{
											StatusPush("リスト新着チェックエラー: " + TwAPIReturnCodeString(return_code));
										}
										UpdateServerStatusDelegate dglserver = new UpdateServerStatusDelegate(UpdateServerStatus);
										Invoke(dglserver, new object[] { return_code });
										retlist.Clear();
									}
								}
							}
						}
						// Unlike the search thread, the reload flag is cleared once after all
						// filters. The API limit display is then refreshed from the rate-limit
						// values ta.oauth holds.
						reload_lists_timeline = false;
						UpdateApiLimitDelegate dglapilimit = new UpdateApiLimitDelegate(UpdateApiLimit);
						Invoke(dglapilimit, new object[] { ta.oauth.x_ratelimit_remaining, ta.oauth.x_ratelimit_limit, ta.oauth.x_ratelimit_reset });
					}
					catch (Exception)
					{
						// スレッド強制停止時に例外
					}
					finally
					{
						// Seconds, counted from the end of the pass, even when an exception ended
						// it.
						next_tick = DateTime.Now.Add(new TimeSpan(0, 0, options.get_list_timeline_interval));
						//ロック解除
						System.Threading.Monitor.Exit(getliststimeline_cs);
					}

				}
				if (main_timeline_thread_sw)
					Thread.Sleep(2500);
			}
		}

		/// <summary>
		/// ダイレクトメッセージ読みだしスレッド
		/// </summary>
		private void GetDirectMessageThread()
		{
			int get_count = 0;
			// While first_sw is true, fetches ask for get_dm_count_first messages instead of
			// get_dm_count.
			bool first_sw = true;
			DateTime next_tick;
			// When get_dm_count_first is 0, the first fetch waits one full interval. Otherwise it
			// runs immediately.
			if (options.get_dm_count_first > 0)
				next_tick = DateTime.Now;
			else
				next_tick = DateTime.Now.Add(new TimeSpan(0, 0, options.get_dm_interval));
			ArrayList retlist;
			while (true)
			{
				if (main_timeline_thread_sw == false) return;
				// get_dm_interval of 0 disables timed fetches, while reload_dm_timeline still
				// forces one.
				if ((DateTime.Now >= next_tick && options.get_dm_interval > 0) || reload_dm_timeline)
				{
					// 既にロック開始している場合は待つ
					System.Threading.Monitor.Enter(getdmthread_cs);
					try
					{

						int return_code;
						bool new_items;
						StatusPush("新着ダイレクトメッセージのチェック開始...");


						// Received messages are fetched, and the HTTP status is returned.
						return_code = ta.direct_messages(
							(first_sw ? options.get_dm_count_first : options.get_dm_count),
							out retlist);

						// Messages matching the NG words are dropped before deduplication.
						TwitterUtil.FilterDirectMessage(ref retlist, my_data.id,
							options.timeline_ng_word);

						if (return_code == 200)
						{
							if (retlist.Count > 0)
							{
								new_items = false;
								// Walks retlist backwards so that RemoveAt(i) never shifts items
								// not yet visited. For fetched ids [5,4,3] with 3 already known:
								// i=2 removes 3, i=1 adds 4, i=0 adds 5, leaving retlist as [5,4].
								for (int i = retlist.Count - 1; i >= 0; i--)
								{
									// new_items becomes true when this id is already in
									// direct_message, and such entries are removed from retlist.
									new_items = false;
									foreach (TwitterDirectMessage k in direct_message)
									{
										if (((TwitterDirectMessage)retlist[i]).id == k.id)
										{
											new_items = true;
											break;
										}
									}
									if (!new_items)
									{
										direct_message.Add(retlist[i]);
									}
									else
									{
										retlist.RemoveAt(i);
									}
								}
							}
							// Any 200 response ends the first-fetch mode, so later fetches use
							// get_dm_count.
							first_sw = false;

							// UI calls are skipped once stopping, so no Invoke is made against a
							// closing form.
							if (main_timeline_thread_sw == true)
							{
								DirectMessageAddListDelegate dgl = new DirectMessageAddListDelegate(DirectMessageAddList);
								// DirectMessageAddList returns the number of messages added to
								// lv_directmessage, and it drives the notification.
								get_count = Convert.ToInt32(Invoke(dgl, new object[] { lv_directmessage, retlist, true }));
								if (get_count > 0)
								{
									PlaySoundUnSync(options.notify_directmessage.notify_sound);
									if (options.notify_directmessage.baloon)
										BaloonTextPush("新着ダイレクトメッセージ " + get_count + " 件,"
											+ ((TwitterDirectMessage)retlist[0]).sender_screen_name + ": "
											+ ((TwitterDirectMessage)retlist[0]).text);
									Come_On_Jimmy();
									TabPageCaptionDelegate dglcp = new TabPageCaptionDelegate(StaticTabPageCaptionCheck);
									Invoke(dglcp, new object[] { 4 });
									// recv_dm accumulates new message counts across passes.
									recv_dm += get_count;
									if (options.notify_directmessage.notify_icon_count)
									{
										SetNotifyIconInfoDelegate dglsn = new SetNotifyIconInfoDelegate(SetNotifyIconInfo);
										Invoke(dglsn, new object[] { "ダイレクトメッセージ新着 " + dm_not_read_count + " 件", dm_not_read_count });
									}
								}

								StatusPush("新着ダイレクトメッセージ(" + DateTime.Now.ToString("HH:mm:ss") + "): " + get_count + " 件");
								UpdateApiLimitDelegate dglapilimit = new UpdateApiLimitDelegate(UpdateApiLimit);
								Invoke(dglapilimit, new object[] { ta.oauth.x_ratelimit_remaining, ta.oauth.x_ratelimit_limit, ta.oauth.x_ratelimit_reset });
							}
						}
						else
						{
							StatusPush("新着ダイレクトメッセージ取得エラー: " + TwAPIReturnCodeString(return_code));
							// A failed first fetch also ends the first-fetch mode.
							first_sw = false;
						}
						UpdateServerStatusDelegate dglserver = new UpdateServerStatusDelegate(UpdateServerStatus);
						Invoke(dglserver, new object[] { return_code });
						retlist.Clear();
						// The reload flag is cleared only when the pass reaches its end. If an
						// exception skipped this line, the flag stays set and the next loop turn
						// runs another pass.
						reload_dm_timeline = false;
					}
					catch (Exception)
					{
						// スレッド強制停止時に例外
					}
					finally
					{
						// next_tick still holds the tick this pass was scheduled for. With an
						// interval of 60 and a tick of 10:00:00, ending after 10:10:00 clears
						// first_sw; this check runs only when get_dm_count_first is positive.
						if(DateTime.Now > next_tick.Add(new TimeSpan(0,0,options.get_dm_interval*10)) && options.get_dm_count_first > 0)
							first_sw = false;

						next_tick = DateTime.Now.Add(new TimeSpan(0, 0, options.get_dm_interval));
						//ロック解除
						System.Threading.Monitor.Exit(getdmthread_cs);
					}

				}
				// When user_stream_enable is set, the thread returns after its first check, so
				// direct messages are no longer polled.
				if (options.user_stream_enable) return;
				// Polls every 2 s and skips the sleep when stopping.
				if (main_timeline_thread_sw)
					Thread.Sleep(2000);
			}
		}

		/// <summary>
		/// ダイレクトメッセージ読みだしスレッド
		/// </summary>
		private void GetSendDirectMessageThread()
		{
			// 既にロック開始している場合は待つ
			System.Threading.Monitor.Enter(getsenddmthread_cs);
			// Runs once, with no loop. Callers that overlap wait on getsenddmthread_cs and then
			// fetch in turn.
			try
			{
				int return_code;
				ArrayList retlist;
				bool new_items;
				StatusPush("ダイレクトメッセージ送信履歴をチェック中...");

				// get_dm_count sent messages are fetched, with no NG-word filtering.
				return_code = ta.direct_messages_sent(
					options.get_dm_count,
					out retlist);

				if (return_code == 200)
				{
					if (retlist.Count > 0)
					{
						new_items = false;
						// Deduplication uses the same direct_message list as received messages, so
						// an id already held from either direction is dropped.
						for (int i = retlist.Count - 1; i >= 0; i--)
						{
							new_items = false;
							foreach (TwitterDirectMessage k in direct_message)
							{
								if (((TwitterDirectMessage)retlist[i]).id == k.id)
								{
									new_items = true;
									break;
								}
							}
							if (!new_items)
							{
								direct_message.Add(retlist[i]);
							}
							else
							{
								retlist.RemoveAt(i);
							}
						}
						DirectMessageAddListDelegate dgl = new DirectMessageAddListDelegate(DirectMessageAddList);
						// Called whenever the fetch returned anything, even if every item turned
						// out to be a duplicate. The count is ignored, and no sound or balloon
						// follows.
						Invoke(dgl, new object[] { lv_directmessage, retlist, true });
					}
					StatusPush("ダイレクトメッセージ送信履歴チェック完了");
					UpdateApiLimitDelegate dglapilimit = new UpdateApiLimitDelegate(UpdateApiLimit);
					Invoke(dglapilimit, new object[] { ta.oauth.x_ratelimit_remaining, ta.oauth.x_ratelimit_limit, ta.oauth.x_ratelimit_reset });
				}
				else
				{
					StatusPush("ダイレクトメッセージ送信履歴取得エラー: " + TwAPIReturnCodeString(return_code));
				}
				UpdateServerStatusDelegate dglserver = new UpdateServerStatusDelegate(UpdateServerStatus);
				Invoke(dglserver, new object[] { return_code });
				// Runs on success or failure after the server status update. Any exception is
				// swallowed, and the lock is released in finally.
				retlist.Clear();
			}
			catch (Exception)
			{
				// スレッド強制停止時に例外
			}
			finally
			{
				//ロック解除
				System.Threading.Monitor.Exit(getsenddmthread_cs);
			}
		}

		/// <summary>
		/// フォロー状況読みだしスレッド
		/// </summary>
		private void GetFollowStatusThread()
		{
			// Starting at now makes the first pass run immediately when the interval is positive.
			DateTime next_tick = DateTime.Now;
			while (true)
			{
				if (main_timeline_thread_sw == false) return;
				// get_followstat_interval is in minutes, as the TimeSpan in the finally block
				// shows.
				if ((DateTime.Now >= next_tick && options.get_followstat_interval > 0) || reload_follow_status)
				{
					// The flag is cleared before the lock is taken, so a reload requested during
					// the pass triggers one more pass afterwards.
					reload_follow_status = false;

					// 既にロック開始している場合は待つ
					System.Threading.Monitor.Enter(getfollowstatthread_cs);
					try
					{
						ArrayList retlist_f;
						ArrayList retlist_ff;
						int return_code;
						int return_code2;

						StatusPush("フォロー状態更新開始...");

						// The pass proceeds only if both the friends and followers id calls return
						// 200.
						return_code = ta.friends_ids(
							my_data.id,
							out retlist_f);
						return_code2 = ta.followers_ids(
							my_data.id,
							out retlist_ff);

						if (return_code == 200 && return_code2 == 200)
						{
							// The list is filled by UpdateFollowStatus and handed to the UI. Its
							// count is shown when disp_follow_stat is set.
							TwitterUserData.TwitterUserList tmpuserlist = new TwitterUserData.TwitterUserList();

							// フォロー状態の更新
							userlist.UpdateFollowStatus(retlist_f, retlist_ff, ref tmpuserlist);
							if (main_timeline_thread_sw == true)
							{
								UpdateFollowStatusDelegate dgl = new UpdateFollowStatusDelegate(UpdateFollowStatus);
								// After the follow data is applied, the selected list view is
								// rebuilt.
								Invoke(dgl, new object[] { tmpuserlist });
								//選択状態で再度、タイムラインを作成
								Invoke(new VoidDelegate(SelectedListViewRefresh));

								// ステータス更新
								if (options.disp_follow_stat)
									StatusPush("フォロー状態更新完了(" + DateTime.Now.ToString("HH:mm:ss") + "): " + tmpuserlist.user_list.Count + " 件");
								else
									StatusPush("フォロー状態更新完了(" + DateTime.Now.ToString("HH:mm:ss") + ")");



								// ユーザー情報が取得されてないユーザーをまとめて取得するスレッドを起動する
								ArrayList not_loaded_user_info_id = new ArrayList();
								// Collects up to 100 distinct ids whose screen_name is empty, in
								// list order. With 250 such users, only the first 100 are queued
								// in this pass.
								for (int i = 0; i < userlist.user_list.Count; i++)
								{
									if (((TwitterUserData.TwitterUserInfo)userlist.user_list[i]).user_info.screen_name.Equals(""))
									{
										if (!not_loaded_user_info_id.Contains(((TwitterUserData.TwitterUserInfo)userlist.user_list[i]).user_info.id))
										{
											not_loaded_user_info_id.Add(((TwitterUserData.TwitterUserInfo)userlist.user_list[i]).user_info.id);
											if (not_loaded_user_info_id.Count >= 100) break;
										}
									}
								}
								if (not_loaded_user_info_id.Count > 0)
								{
									// The user info is loaded on a separate thread, so this pass
									// and its lock do not wait for it.
									Thread new_thr = new Thread(new ParameterizedThreadStart(UpdateUserInfoThread));
									new_thr.Start(not_loaded_user_info_id);
								}

								UpdateApiLimitDelegate dglapilimit = new UpdateApiLimitDelegate(UpdateApiLimit);
								Invoke(dglapilimit, new object[] { ta.oauth.x_ratelimit_remaining, ta.oauth.x_ratelimit_limit, ta.oauth.x_ratelimit_reset });
							}

							// Cleared after the UI Invoke has returned.
							tmpuserlist.user_list.Clear();
						}
						else
						{
							if (return_code != 200) StatusPush("フォロー状態更新エラー: " + TwAPIReturnCodeString(return_code));
							if (return_code2 != 200) StatusPush("フォロー状態更新エラー: " + TwAPIReturnCodeString(return_code2));
						}
						// Only the friends call's return code is reported as the server status.
						if (main_timeline_thread_sw)
						{
							UpdateServerStatusDelegate dglserver = new UpdateServerStatusDelegate(UpdateServerStatus);
							Invoke(dglserver, new object[] { return_code });
						}
						retlist_f.Clear();
						retlist_ff.Clear();
					}
					catch (Exception)
					{
						// スレッド強制停止時に例外
					}
					finally
					{
						// The next pass is scheduled in minutes, counted from the end of this one.
						next_tick = DateTime.Now.Add(new TimeSpan(0, options.get_followstat_interval, 0));
						//ロック解除
						System.Threading.Monitor.Exit(getfollowstatthread_cs);
					}

				}
				// Polls every 5 s and skips the sleep when stopping.
				if (main_timeline_thread_sw)
					Thread.Sleep(5000);
			}
		}

		/// <summary>
		/// UserStream スレッド
		/// </summary>
		private void UserStreamThread()
		{
			// The request, response and reader are declared outside try so the finally block can
			// close them after any failure.
			HttpWebRequest req = null;
			HttpWebResponse res = null;
			StreamReader sr = null;
			// While set at the end of an attempt, the do-while loop waits 5 s and connects again.
			bool retry_sw = false;

			do
			{
				if (main_timeline_thread_sw == false) break;
				// The thread also stops when streaming is turned off between attempts.
				if (options.user_stream_enable == false) break;

				try
				{
					if (retry_sw)
					{
						StatusPush("UserStream へ再接続中...");
						retry_sw = false;
					}
					else
					{
						StatusPush("UserStream へ接続中...");
					}
					string reqstr;
					// OAuthGetStream returns the prepared request and puts the body to send in
					// reqstr.
					req = ta.oauth.OAuthGetStream(OAuthTwitter.oAuthTwitter.Method.POST,
						"https://userstream.twitter.com/2/user.json", "", out reqstr);

					// The body is written as ASCII, with a form content type and an explicit
					// length set before the stream opens.
					byte[] reqBuffer = Encoding.ASCII.GetBytes(reqstr);

					req.ContentType = "application/x-www-form-urlencoded";
					req.ContentLength = reqBuffer.Length;
					using (Stream st = req.GetRequestStream())
					{
						st.Write(reqBuffer, 0, reqBuffer.Length);
					}

					res = (HttpWebResponse)req.GetResponse();
					sr = new StreamReader(res.GetResponseStream());

					StatusPush("UserStream 接続完了");

					// Reads the open stream until stopped, disabled, or closed by the server.
					while(true)
					{
						if (main_timeline_thread_sw == false)
						{
							// On stop, the pending queue is cleared while holding its SyncRoot
							// lock.
							System.Threading.Monitor.Enter(userstream_queue.SyncRoot);
							userstream_queue.Clear();
							System.Threading.Monitor.Exit(userstream_queue.SyncRoot);
							break;
						}
						// Disabling streaming leaves without retry_sw, so the outer loop ends.
						if (options.user_stream_enable == false) break;
						
						string json = sr.ReadLine();
						// The server closed the stream: connect again.
						if (json == null)
						{
							retry_sw = true;
							break;
						}
						if (!string.IsNullOrEmpty(json))
						{
							// Reads lines back-to-back while data is arriving. An empty line (a
							// keep-alive) drops back to the outer loop, which sleeps 1 s before
							// reading again; the end of the stream drops back as well.
							while (!string.IsNullOrEmpty(json))
							{
								if (main_timeline_thread_sw == false)
								{
									System.Threading.Monitor.Enter(userstream_queue.SyncRoot);
									userstream_queue.Clear();
									System.Threading.Monitor.Exit(userstream_queue.SyncRoot);
									break;
								}
								// Each non-empty line is queued as one raw JSON string.
								userstream_queue.Add(json);

								json = sr.ReadLine();
							}
						}else
							Thread.Sleep(1000);
					}

				}
				catch (WebException webex)
				{
					// Network failures are mapped to negative codes so TwAPIReturnCodeString can
					// produce the message.
					switch (webex.Status)
					{
						case WebExceptionStatus.RequestCanceled:
							StatusPush("UserStream ネットワークエラー: " + TwAPIReturnCodeString(-5)); break;
						case WebExceptionStatus.ReceiveFailure:
							StatusPush("UserStream ネットワークエラー: " + TwAPIReturnCodeString(-4)); break;
						case WebExceptionStatus.NameResolutionFailure:
							StatusPush("UserStream ネットワークエラー: " + TwAPIReturnCodeString(-3)); break;
						case WebExceptionStatus.ConnectFailure:
							StatusPush("UserStream ネットワークエラー: " + TwAPIReturnCodeString(-2)); break;
						case WebExceptionStatus.Timeout:
							StatusPush("UserStream ネットワークエラー: " + TwAPIReturnCodeString(-1)); break;
						default:
							// Other statuses are reported by their HTTP status code, or 0 when no
							// response came with the exception.
							StatusPush("UserStream ネットワークエラー: " + TwAPIReturnCodeString((webex.Response is HttpWebResponse) ? (int)((HttpWebResponse)webex.Response).StatusCode : 0)); break;
					}
					// The error response is closed so its connection is released.
					if (webex.Response != null) webex.Response.Close();
					// A reconnect is scheduled only while the form is running and streaming is
					// still enabled.
					if (main_timeline_thread_sw == true && options.user_stream_enable)
					{
						retry_sw = true;
					}
				}
				catch (Exception)
				{
					StatusPush("UserStream で例外が発生しました");
					// Any other exception is reported and retried under the same conditions.
					if (main_timeline_thread_sw == true && options.user_stream_enable)
					{
						retry_sw = true;
					}
				}
				finally
				{
					// Every attempt aborts the request and closes the response and reader, nulling
					// each so the next attempt starts fresh. Errors during cleanup are ignored.
					try
					{
						if (req != null)
						{
							req.Abort();
							req = null;
						}
						if (res != null)
						{
							res.Close();
							res = null;
						}
						if (sr != null)
						{
							sr.Close();
							sr = null;
						}
					}
					catch (Exception)
					{
					}
				}
				// A 5 s pause before reconnecting, including after the server closed the stream.
				if (retry_sw) Thread.Sleep(5000);
			}while(retry_sw);
		}
		#endregion

	}
}

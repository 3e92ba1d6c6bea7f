/*
 * Runs the user-stream pipeline as a group of background loops. One thread takes raw JSON lines
 * from userstream_queue, deserializes each one and sorts it by key into four shared lists:
 * statuses, direct messages, delete notices and events. Separate consumer loops drain each list
 * and apply the results to the form's timelines and list views through Invoke, so the controls are
 * touched on the form's thread. Every loop checks main_timeline_thread_sw and
 * options.user_stream_enable on each pass and returns as soon as either is false. Two more thread
 * bodies, each serialized by its own lock object, refresh user details and follow a batch of user
 * ids, then update the user list, server status and API rate-limit display.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using System.Collections;
using System.Security.Cryptography;
using Twitter;
using System.Web;
using System.Web.Script.Serialization;
using System.Xml.XPath;

namespace twitterapitest
{
    /// <summary>
    /// メインフォーム
    /// </summary>
    public partial class Form1 : Form
    {
		#region ストリーム処理
		/// <summary>
		/// ストリーミングデータパースワーカースレッド
		/// </summary>
		private void UserStreamParseThread()
		{
			// One serializer is reused for every line; each line becomes a Dictionary<string,
			// object> tree, and the consumer loops below cast into those nested dictionaries.
			JavaScriptSerializer js = new JavaScriptSerializer();
			while (true)
			{
				// On stop, the four lists are emptied one at a time, each under its own SyncRoot,
				// so nothing queued before the stop is left for the consumer loops.
				if (main_timeline_thread_sw == false)
				{
					//ストリーム停止処理
					//スタック全クリア
					Monitor.Enter(userstream_stack_status.SyncRoot);
					userstream_stack_status.Clear();
					Monitor.Exit(userstream_stack_status.SyncRoot);
					
					Monitor.Enter(userstream_stack_directmessage.SyncRoot);
					userstream_stack_directmessage.Clear();
					Monitor.Exit(userstream_stack_directmessage.SyncRoot);

					Monitor.Enter(userstream_stack_delete.SyncRoot);
					userstream_stack_delete.Clear();
					Monitor.Exit(userstream_stack_delete.SyncRoot);

					Monitor.Enter(userstream_stack_event.SyncRoot);
					userstream_stack_event.Clear();
					Monitor.Exit(userstream_stack_event.SyncRoot);
					return;
				}

				// Turning the user stream off exits without clearing the lists, unlike the stop
				// branch above.
				if (options.user_stream_enable == false)
				{
					return;
				}

				// Any exception thrown while parsing or sorting an item is swallowed by the catch
				// below, and the outer loop simply starts its next pass.
				try
				{
					// When the queue is empty the thread waits one second before looking again,
					// instead of spinning.
					if (userstream_queue.Count > 0)
					{
						// The whole queue is drained in one pass, but the switch is checked again
						// before each item.
						while (userstream_queue.Count > 0)
						{
							if (main_timeline_thread_sw == true)
							{
								Monitor.Enter(userstream_queue.SyncRoot);
								// The head item is taken and removed under the lock, so a line that
								// does not deserialize is dropped and never leaves the lock held; the
								// item at index 0 is always the oldest, which keeps stream order.
								string line = userstream_queue[0].ToString();
								userstream_queue.RemoveAt(0);
								Monitor.Exit(userstream_queue.SyncRoot);
								Dictionary<string, object> res = js.Deserialize<Dictionary<string, object>>(
									line
									);

								// Only the first matching key decides the target list: an object
								// with "text" is always a status, even if it also carries another
								// of the keys. Objects with none of the four keys are dropped.
								if (res.ContainsKey("text") == true)
								{
									//ステータスデータ
									userstream_stack_status.Add(
										TwitterXmlParser.ParseStatusData(res)
										);
								}
								else if (res.ContainsKey("direct_message") == true)
								{
									//受信ダイレクトメッセージ
									userstream_stack_directmessage.Add(
										TwitterXmlParser.ParseDirectMessage(
										(Dictionary<string, object>)res["direct_message"]
										)
										);
								}
								else if (res.ContainsKey("delete") == true)
								{
									//削除通知
									userstream_stack_delete.Add(res);
								}
								else if (res.ContainsKey("event") == true)
								{
									//イベント
									userstream_stack_event.Add(res);
								}
							}
							else
							{
								// Leaving the drain loop sends control back to the outer loop,
								// where the stop branch clears the lists.
								break;
							}
						}
					}
					else
					{
						Thread.Sleep(1000);
					}
				}
				catch (Exception)
				{
					//skip..
				}
			}
		}

		/// <summary>
		/// ステータス変換＋タイムライン振り分け処理処理
		/// </summary>
		private void UserStreamStatusConvertThread()
		{
			// The delegates are built once and reused for every batch. TimeLineAddList returns the
			// number of items it added, and that count drives unread totals and notifications.
			TimeLineAddListDelegate paddlist = new TimeLineAddListDelegate(TimeLineAddList);
			TabPageCaptionDelegate ptabcheck = new TabPageCaptionDelegate(StaticTabPageCaptionCheck);
			TabPageCaptionDelegate pusertabcheck = new TabPageCaptionDelegate(UserTabPageCaptionCheck);
			// Holds one batch taken from userstream_stack_status; it is cleared after each batch
			// has been processed.
			ArrayList tmp_status = new ArrayList();
			Int32 add_count = 0;
			DateTime next_get;
			// In interval mode this sets when the first batch may be handled. A positive
			// first-fetch count allows it at once; otherwise it waits get_timeline_interval
			// seconds. For example, an interval of 60 means no batch is taken for the first 60
			// seconds.
			if (options.get_timeline_count_first > 0)
			{
				next_get = DateTime.Now;
			}
			else
			{
				next_get = DateTime.Now.Add(new System.TimeSpan(0, 0, options.get_timeline_interval));
			}
			while (true)
			{
				if (main_timeline_thread_sw == false)
				{
					//ストリーム停止
					return;
				}

				if (options.user_stream_enable == false)
				{
					//ユーザーストリーム停止
					return;
				}

				// In interval mode, statuses pile up in the shared list until next_get has passed
				// or reload_main_timeline is set. Resetting the flag here means one reload request
				// causes one early pass.
				if (options.user_stream_interval == true)
				{
					if (DateTime.Now < next_get)
					{
						if (reload_main_timeline == false)
						{
							Thread.Sleep(100);
							continue;
						}
					}
					reload_main_timeline = false;
				}

				// The whole list is copied and cleared under its lock, so the parser thread can
				// keep appending while this batch is processed.
				if (userstream_stack_status.Count > 0)
				{
					Monitor.Enter(userstream_stack_status.SyncRoot);
					tmp_status.AddRange(userstream_stack_status);
					userstream_stack_status.Clear();
					Monitor.Exit(userstream_stack_status.SyncRoot);
				}
				else
				{
					Thread.Sleep(1000);
					continue;
				}

				// The batch is filtered in place by ref, using the user's own id, NG words, source
				// filter and the retweet option. If nothing survives, the batch is not distributed
				// anywhere.
				TwitterUtil.FilterTimeLine(ref tmp_status, my_data.id, options.timeline_ng_word, options.timeline_filter_source, options.not_recv_retweet);
				if (tmp_status.Count > 0)
				{
					//メインタイムラインに追加
					friend_timeline.Add(ref tmp_status);

					if (main_timeline_thread_sw == true)
					{
						// Every TimeLineAddList call takes the same argument layout: list view,
						// items, a flag, an int, and a log-count limit. Element 3 is read back
						// after the call and passed to NotReadCountAdd.
						Object[] tl_args = new Object[] {
							this.lv_friend_tl,
							tmp_status,
							true,
							0,
							options.notify_timeline.list_log_count
						};
						add_count = Convert.ToInt32(Invoke(paddlist, tl_args));
						if (add_count > 0)
						{
							//未読件数を加算
							friend_timeline.NotReadCountAdd(add_count, Convert.ToInt32(tl_args[3]));
							// Refreshes the caption of static tab 0 so it shows the new unread
							// count.
							Invoke(ptabcheck, new Object[] { 0 });

							recv_tweets += add_count;
							//酷すぎるｗｗｗ orz
							if (options.notify_timeline.notify_icon_count == true)
							{
								SetNotifyIconInfoDelegate pSetNotifyIconInfo = new SetNotifyIconInfoDelegate(SetNotifyIconInfo);
								Invoke(pSetNotifyIconInfo,
									new Object[] {
									"タイムライン新着 " + friend_timeline.not_read_count.ToString() +" 件",
									friend_timeline.not_read_count
								}
									);
							}
						}
					}

					// Each stage is guarded by its own check of the switch, so a stop partway
					// through skips the remaining stages of this batch.
					if (main_timeline_thread_sw == true)
					{
						//ユーザーリスト更新
						UpdateUserListDelegate pUpdateUserList = new UpdateUserListDelegate(UpdateUserList);
						Invoke(pUpdateUserList, new Object[] { tmp_status });
					}

					if (main_timeline_thread_sw == true)
					{
						//自分のツイートを捕捉して更新
						ArrayList my_status = FilterMyStatus(tmp_status);
						//アーカイブに追加
						Object[] archive_args = new Object[] {
							this.lv_archives,
							my_status,
							false,
							0,
							options.notify_archives.list_log_count
						};
						// Own statuses go to the archive view with the flag set to false. The
						// first entry of my_status is the one shown as the user's latest post.
						add_count = Convert.ToInt32(Invoke(paddlist, archive_args));
						this.timeline_archives.Add(ref my_status);

						//最後に発言したツイートを自分のステータス欄に表示する
						if ((add_count > 0) && (my_status.Count > 0))
						{
							MyStatusUpdateDelegate pMyStatusUpdate = new MyStatusUpdateDelegate(MyStatusUpdate);
							Invoke(pMyStatusUpdate, new Object[] { ((TwitterStatus)my_status[0]).user_info });
							LastMyStatusTextDelegate pLastMyStatusText = new LastMyStatusTextDelegate(LastMyStatusText);
							Invoke(pLastMyStatusText, new Object[] { ((TwitterStatus)my_status[0]).text });
							my_status.Clear();
						}
					}

					if (main_timeline_thread_sw == true)
					{
						//自分宛メッセージを、リプライのタイムラインに追加
						ArrayList replies;
						//リプライに追加
						replies = CallMeCheckUserStream(tmp_status);
						// The replies are stored in timeline_replies first and then shown in the
						// reply list view.
						this.timeline_replies.Add(ref replies);
						Object[] reply_args = new Object[] {
							this.lv_replies,
							replies,
							true,
							0,
							options.notify_reply.list_log_count
						};
						add_count = Convert.ToInt32(Invoke(paddlist, reply_args));
						if (add_count > 0)
						{
							// The status bar, sound and optional balloon announce the batch, and
							// the balloon quotes only the first reply.
							StatusPush("新着 Reply(" + DateTime.Now.ToString("HH:mm:ss") + "): " + add_count.ToString() + " 件");
							PlaySoundUnSync(options.notify_reply.notify_sound);
							//ポップアップ通知
							if (options.notify_reply.baloon == true)
							{
								BaloonTextPush("新着 Reply " +
												add_count.ToString() +
												" 件," +
												((TwitterStatus)replies[0]).user_info.screen_name +
												": " +
												((TwitterStatus)replies[0]).text
												);
							}
							Come_On_Jimmy();

							//未読件数を加算
							timeline_replies.NotReadCountAdd(add_count, Convert.ToInt32(reply_args[3]));
							// Static tab 1 is the one refreshed for replies.
							Invoke(ptabcheck, new Object[] { 1 });
							replies.Clear();

							//酷すぎるｗｗｗ orz
							recv_replyes += add_count;
							if (options.notify_reply.notify_icon_count == true)
							{
								SetNotifyIconInfoDelegate pSetNotifyIconInfo = new SetNotifyIconInfoDelegate(SetNotifyIconInfo);
								Invoke(pSetNotifyIconInfo,
									new Object[] {
									"Reply 新着 " + timeline_replies.not_read_count.ToString() +" 件",
									timeline_replies.not_read_count
								}
									);
							}
						}
					}

					//フィルタ毎のタイムラインに追加
					for (int i = 0; i < filter.Count; i++)
					{
						// The switch and the stream option are checked before each filter, so
						// stopping partway leaves the later filters without this batch.
						if ((main_timeline_thread_sw == false) || (options.user_stream_enable == false))
						{
							break;
						}

						// Each filter picks its own subset from the same batch; tmp_status itself
						// is not changed by it.
						ArrayList flt_status = TimeLineFilterProc(
							tmp_status,

							((Filter)filter[i]).filter

							);
						if (flt_status.Count > 0)
						{
							((Filter)filter[i]).timeline.Add(ref flt_status);

							Object[] flt_args;
							// Filter 0 is the keyword search and uses options.notify_search. Every
							// later filter uses its own notify settings.
							if (i > 0)
							{
								flt_args = new Object[] {
									((Filter)filter[i]).listview,
									flt_status,
									true,
									0,
									((Filter)filter[i]).filter.notify.list_log_count
								};
							}
							else
							{
								//キーワード検索
								flt_args = new Object[] {
									((Filter)filter[i]).listview,
									flt_status,
									true,
									0,
									options.notify_search.list_log_count
								};
							}
							add_count = Convert.ToInt32(Invoke(paddlist, flt_args));

							if (add_count > 0)
							{
								if (i > 0)
								{
									//色んな通知
									StatusPush(
										"新着 「" +
										((Filter)filter[i]).filter.name +
										"」(" +
										DateTime.Now.ToString("HH:mm:ss") + "): " +
										add_count.ToString() +
										" 件"
										);
									PlaySoundUnSync(((Filter)filter[i]).filter.notify.notify_sound);
									if (((Filter)filter[i]).filter.notify.baloon == true)
									{
										BaloonTextPush(
											"新着「" +
											((Filter)filter[i]).filter.name +
											"」 " +
											add_count.ToString() +
											" 件," +
											((TwitterStatus)flt_status[0]).user_info.screen_name +
											": " +
											((TwitterStatus)flt_status[0]).text
											);
									}
								}
								else
								{
									//色んな通知
									StatusPush(
										"新着キーワード検索(" +
										DateTime.Now.ToString("HH:mm:ss") + "): " +
										add_count.ToString() +
										" 件"
										);

									PlaySoundUnSync(options.notify_search.notify_sound);
									if (options.notify_search.baloon == true)
									{
										BaloonTextPush(
											"新着キーワード検索 " +
											add_count.ToString() +
											" 件," +
											((TwitterStatus)flt_status[0]).user_info.screen_name +
											": " +
											((TwitterStatus)flt_status[0]).text
											);
									}
								}

								Come_On_Jimmy();

								//未読件数を加算
								((Filter)filter[i]).timeline.NotReadCountAdd(add_count, Convert.ToInt32(flt_args[3]));
								if (i > 0)
								{
									// User filters map to user tabs offset by one, so filter 3
									// refreshes user tab 2. The keyword search refreshes static
									// tab 5.
									Invoke(pusertabcheck, new Object[] { i - 1 });
								}
								else
								{
									Invoke(ptabcheck, new Object[] { 5 });
								}



								if (i > 0)
								{
									//色んな通知酷過ぎる
									if (((Filter)filter[i]).filter.notify.notify_icon_count == true)
									{
										SetNotifyIconInfoDelegate pSetNotifyIconInfo = new SetNotifyIconInfoDelegate(SetNotifyIconInfo);
										Invoke(pSetNotifyIconInfo,
											new Object[] {
											((Filter)filter[i]).filter.name + "新着 " + ((Filter)filter[i]).timeline.not_read_count.ToString() +" 件",
											((Filter)filter[i]).timeline.not_read_count
										}
											);
									}
								}
								else
								{
									//色んな通知酷過ぎる
									if (options.notify_search.notify_icon_count == true)
									{
										SetNotifyIconInfoDelegate pSetNotifyIconInfo = new SetNotifyIconInfoDelegate(SetNotifyIconInfo);
										Invoke(pSetNotifyIconInfo,
											new Object[] {
											"キーワード検索新着 " + ((Filter)filter[i]).timeline.not_read_count.ToString() +" 件",
											((Filter)filter[i]).timeline.not_read_count
										}
											);
									}
								}
							}
						}
						flt_status.Clear();
					}
					// The batch is emptied only after every stage and filter has read it.
					tmp_status.Clear();
				}

				if (options.user_stream_interval == true)
				{
					// next_get moves forward only after a batch was actually taken, because an
					// empty list skips straight back through the continue above. With a 60 second
					// interval, the next batch waits at least 60 seconds after this one.
					next_get = DateTime.Now.Add(new System.TimeSpan(0, 0, options.get_timeline_interval));
					Thread.Sleep(1000);
				}
			}
		}

		/// <summary>
		/// 受信メッセージ処理
		/// </summary>
		private void UserStreamMessageConvertThread()
		{
			// Handles one direct message per pass, oldest first.
			TwitterDirectMessage tmp_dt_msg = null;
			while (true)
			{
				if (main_timeline_thread_sw == false)
				{
					//ストリーム停止
					return;
				}

				if (options.user_stream_enable == false)
				{
					//ユーザーストリーム停止
					return;
				}

				tmp_dt_msg = null;
				// When nothing is waiting, the loop sleeps five seconds before checking the
				// switches again.
				if (userstream_stack_directmessage.Count > 0)
				{
					tmp_dt_msg = (TwitterDirectMessage)userstream_stack_directmessage[0];
					Monitor.Enter(userstream_stack_directmessage.SyncRoot);
					userstream_stack_directmessage.RemoveAt(0);
					Monitor.Exit(userstream_stack_directmessage.SyncRoot);
				}
				else
				{
					if (main_timeline_thread_sw == true)
					{
						Thread.Sleep(5000);
					}
					continue;
				}

				// FilterDirectMessageInner returning false means the message passed the filter and
				// is kept.
				if (tmp_dt_msg != null)
				{
					//フィルタ処理
					if (TwitterUtil.FilterDirectMessageInner(
							 tmp_dt_msg,
							 this.my_data.id,
							 this.options.timeline_ng_word
							 ) == false)
					{
						//処理続行

						//既存のデータは除外する
						if (direct_message.Contains(tmp_dt_msg) == false)
						{
							//追加
							this.direct_message.Add(tmp_dt_msg);
							// A message already present in direct_message is skipped, so it gets
							// no second row and no second notification.
							if (main_timeline_thread_sw == true)
							{
								DirectMessageAddList2Delegate pDirectMessageAddList2 = new DirectMessageAddList2Delegate(DirectMessageAddList2);
								//スレッドのセーフコール
								Invoke(
									pDirectMessageAddList2,
									new Object[] { lv_directmessage, tmp_dt_msg, true }
									);

								//色んな通知
								PlaySoundUnSync(options.notify_directmessage.notify_sound);
								if (options.notify_directmessage.baloon == true)
								{
									BaloonTextPush("新着ダイレクトメッセージ," +
												tmp_dt_msg.sender_screen_name +
												": " +
												tmp_dt_msg.text
												);
								}
								Come_On_Jimmy();
								TabPageCaptionDelegate ptabcheck = new TabPageCaptionDelegate(StaticTabPageCaptionCheck);
								// Refreshes the caption of static tab 4.
								Invoke(ptabcheck, 4);

								//酷すぎるｗｗｗ orz
								this.recv_dm++;
								// The tray text shows dm_not_read_count, which this loop does not
								// change itself; only recv_dm is incremented here.
								if (options.notify_directmessage.notify_icon_count == true)
								{
									SetNotifyIconInfoDelegate pSetNotifyIconInfo = new SetNotifyIconInfoDelegate(SetNotifyIconInfo);
									Invoke(pSetNotifyIconInfo,
										new Object[] {
											"ダイレクトメッセージ新着 " + this.dm_not_read_count.ToString() +" 件",
											this.dm_not_read_count
										}
										);
								}
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// 削除通知処理
		/// </summary>
		private void UserStreamDeleteConvertThread()
		{
			while (true)
			{
				if (main_timeline_thread_sw == false)
				{
					//ストリーム停止
					return;
				}

				if (options.user_stream_enable == false)
				{
					//ユーザーストリーム停止
					return;
				}

				Dictionary<string, object> work_data;
				// Takes delete notices one at a time, oldest first, and sleeps five seconds when
				// none are waiting.
				if (userstream_stack_delete.Count > 0)
				{
					work_data = (Dictionary<string, object>)userstream_stack_delete[0];
					Monitor.Enter(userstream_stack_delete.SyncRoot);
					userstream_stack_delete.RemoveAt(0);
					Monitor.Exit(userstream_stack_delete.SyncRoot);
				}
				else
				{
					if (main_timeline_thread_sw == true)
					{
						Thread.Sleep(5000);
					}
					continue;
				}

				// A delete payload holds either a "status" or a "direct_message" object, and any
				// other kind is ignored. Both kinds carry user_id and id.
				Dictionary<string, object> m = (Dictionary<string, object>)work_data["delete"];
				if (m.ContainsKey("status") == true)
				{
					Dictionary<string, object> m1 = (Dictionary<string, object>)m["status"];

					MessageRemoveDelegate pMessageRemove = new MessageRemoveDelegate(StatusRemove);
					// The string array serves as Invoke's argument array, so the user id and then
					// the message id become the remove method's two arguments.
					Invoke(pMessageRemove, new string[] { m1["user_id"].ToString(), m1["id"].ToString() });
				}
				else if (m.ContainsKey("direct_message") == true)
				{
					Dictionary<string, object> m1 = (Dictionary<string, object>)m["direct_message"];

					MessageRemoveDelegate pMessageRemove = new MessageRemoveDelegate(DirectMessageRemove);
					Invoke(pMessageRemove, new string[] { m1["user_id"].ToString(), m1["id"].ToString() });
				}
			}
		}

		/// <summary>
		/// イベント変換処理
		/// </summary>
		private void UserStreamEventConvertThread()
		{
			while (true)
			{
				if (main_timeline_thread_sw == false)
				{
					//ストリーム停止
					return;
				}

				if (options.user_stream_enable == false)
				{
					//ユーザーストリーム停止
					return;
				}

				Dictionary<string, object> work_data;
				// Takes events one at a time, oldest first, and sleeps five seconds when the list
				// is empty.
				if (userstream_stack_event.Count > 0)
				{
					work_data = (Dictionary<string, object>)userstream_stack_event[0];
					Monitor.Enter(userstream_stack_event.SyncRoot);
					userstream_stack_event.RemoveAt(0);
					Monitor.Exit(userstream_stack_event.SyncRoot);
				}
				else
				{
					Thread.Sleep(5000);
					continue;
				}

				// An event is recorded only when its type is enabled in the options and its source
				// is not the user. events.Add returning true means it was newly added, and only
				// then do the list row, sound and unread count happen.
				TwitterTimeLine.EventStack.EventData eventData = new TwitterTimeLine.EventStack.EventData(work_data);
				if (((options.user_stream_get_favorite == true) && (eventData.data_type == TwitterTimeLine.EventStack.EventData.EVENTDATA_TYPE.EV_FAVORITES)) ||
					((options.user_stream_get_follow == true) && (eventData.data_type == TwitterTimeLine.EventStack.EventData.EVENTDATA_TYPE.EV_FOLLOW)) ||
					((options.user_stream_get_listed == true) && (eventData.data_type == TwitterTimeLine.EventStack.EventData.EVENTDATA_TYPE.EV_LIST))
					)
				{
					//add
					if (eventData.source.id != my_data.id)
					{
						//add
						if (events.Add(eventData) == true)
						{
							EventDataAddListDelegate pEventDataAddList = new EventDataAddListDelegate(EventDataAddList);
							//スレッドのセーフコール
							Invoke(
								pEventDataAddList,
								new Object[] { lv_event, eventData, options.notify_event.list_log_count }
								);

							//色んな通知
							PlaySoundUnSync(options.notify_event.notify_sound);
							Come_On_Jimmy();
							//未読件数を加算
							events.NotReadCountAdd(1);
							// Refreshes the caption of static tab 7 for events.
							Invoke(new TabPageCaptionDelegate(StaticTabPageCaptionCheck), 7);
							if (options.notify_event.notify_icon_count == true)
							{
								SetNotifyIconInfoDelegate pSetNotifyIconInfo = new SetNotifyIconInfoDelegate(SetNotifyIconInfo);
								Invoke(pSetNotifyIconInfo,
									new Object[] {
									"イベント新着 " + events.not_read_count.ToString() +" 件",
									events.not_read_count
								});
							}
						}
					}
				}

				// The raw dictionary is read a second time to react by event name, whether or not
				// the event was recorded above. Each of the three parts is left null when its key
				// is absent.
				Dictionary<string, object> target = null;
				Dictionary<string, object> source = null;
				Dictionary<string, object> target_object = null;
				if (work_data.ContainsKey("target") == true)
				{
					target = (Dictionary<string, object>)work_data["target"];
				}
				if (work_data.ContainsKey("source") == true)
				{
					source = (Dictionary<string, object>)work_data["source"];
				}
				if (work_data.ContainsKey("target_object") == true)
				{
					target_object = (Dictionary<string, object>)work_data["target_object"];
				}

				switch (work_data["event"].ToString())
				{
					case "favorite":
					{
						// When the user favorited someone's status, FavoritesFromYou marks that
						// status id with true. Favorites by others are only announced, and only
						// when favorite events are enabled.
						if (source["id"].ToString() == this.my_data.id)
						{
							//自分が人の発言をお気に入りに登録した場合
							FavoritesFromYouDelegate pFavoritesFromYou = new FavoritesFromYouDelegate(FavoritesFromYou);
							Invoke(pFavoritesFromYou, new object[] { target_object["id"].ToString(), true });
						}
						else
						{
							if (options.user_stream_get_favorite == true)
							{
								StatusPush(source["screen_name"] + " さんのお気に入り: " + target_object["text"]);
								if (options.notify_event.baloon == true)
								{
									BaloonTextPush("お気に入り," + source["screen_name"] + " さんのお気に入り: " + target_object["text"]);
								}
							}
						}
					}
					break;
					case "unfavorite":
					{
						// Only the user's own unfavorite does anything: the status id is marked
						// with false.
						if (source["id"].ToString() == this.my_data.id)
						{
							//自分が人の発言の登録を解除した場合
							FavoritesFromYouDelegate pFavoritesFromYou = new FavoritesFromYouDelegate(FavoritesFromYou);
							Invoke(pFavoritesFromYou, new object[] { target_object["id"].ToString(), false });
						}
						else
						{
							//人が登録を解除した場合は特に何もしない
						}
					}
					break;
					case "follow":
					{
						//人からフォローされたときのイベント
						if (options.user_stream_get_follow == true)
						{
							// A follow is announced only when the user is the one being followed.
							if (target["id"].ToString() == this.my_data.id)
							{
								StatusPush(source["screen_name"] + " さんにフォローされました");
								if (options.notify_event.baloon == true)
								{
									BaloonTextPush("フォロー," + source["screen_name"] + " さんにフォローされました");
								}
							}
						}
					}
					break;
					case "user_update":
					{
						//ユーザーアイコンの変更
						TwitterUser new_user;

						// The updated profile is synced into the stored statuses, and the user
						// list is refreshed with null because no new statuses come with it. The
						// own status panel is updated only when the profile is the user's own.
						new_user = TwitterXmlParser.ParseUserData(target);
						SyncUserStatusFromUserInfoDelegate pSyncUserStatusFromUserInfo = new SyncUserStatusFromUserInfoDelegate(SyncUserStatusFromUserInfo);
						this.Invoke(pSyncUserStatusFromUserInfo, new object[] { new_user });

						UpdateUserListDelegate pUpdateUserList = new UpdateUserListDelegate(UpdateUserList);
						Invoke(pUpdateUserList, new Object[] { null });
						if (new_user.id == this.my_data.id)
						{
							MyStatusUpdateDelegate pMyStatusUpdate = new MyStatusUpdateDelegate(MyStatusUpdate);
							Invoke(pMyStatusUpdate, new Object[] { new_user });
						}
					}
					break;
					// Block and unblock events are taken from the list but cause no further
					// action.
					case "block":
					{
					}
					break;
					case "unblock":
					{
					}
					break;
					case "list_member_added":
					{
						//リストに追加された時に呼ばれる。
						if (options.user_stream_get_listed == true)
						{
							// An addition to a list is announced only when the added member is the
							// user, and it names the list by full_name.
							if (target["id"].ToString() == this.my_data.id)
							{
								StatusPush(target_object["full_name"] + " リストに追加されました");
								if (options.notify_event.baloon == true)
								{
									BaloonTextPush("リスト追加," + target_object["full_name"] + " リストに追加されました");
								}
							}
						}
					}
					break;
					// Removal from a list and unknown event names are taken from the list with no
					// further action.
					case "list_member_removed":
					{
					}
					break;
					default:
					{
					}
					break;
				}
			}
		}
		#endregion

		#region ユーザー情報取得ルーチン
		/// <summary>
		/// ユーザー情報更新処理
		/// </summary>
		/// <param name="_update_user_id_list">更新対象ユーザーID</param>
		private void UpdateUserInfoThread(Object _update_user_id_list)
		{
			// The lock lets only one user update run at a time; a second call waits until the
			// first finishes.
			lock (updateuserinfothread_cs)
			{
				try
				{

					UpdateServerStatusDelegate pUpdateServerStatus;
					StatusPush("ユーザー情報を更新中...");

					Int32 ret_val;
					ArrayList users_data;
					// users_lookup takes the id list and returns an HTTP-style status; users_data
					// is read only when that status is 200.
					ret_val = ta.users_lookup(
						((ArrayList)_update_user_id_list), out users_data
					);
					if (ret_val == 200)
					{
						Int32 user_index;
						SyncUserListItemDelegate pSyncUserListItem;
						foreach (TwitterUser i in users_data)
						{
							// Only users already present in userlist are updated, so ids it does
							// not know are ignored. The count in the completion message is the
							// number returned, not the number updated.
							user_index = userlist.Search(i.id);
							if (user_index >= 0)
							{
								((TwitterUserData.TwitterUserInfo)userlist.user_list[user_index]).Update(i);
								pSyncUserListItem = new SyncUserListItemDelegate(SyncUserListItem);
								Invoke(pSyncUserListItem, new Object[] { userlist, i.id, true });
							}
						}
						StatusPush("ユーザー情報更新完了: " + users_data.Count.ToString() + " 件");
					}
					else
					{
						StatusPush("ユーザー情報取得エラー: " + TwAPIReturnCodeString(ret_val));
					}

					// Server status, the list view and the rate-limit display are updated after
					// both success and failure.
					pUpdateServerStatus = new UpdateServerStatusDelegate(UpdateServerStatus);
					Invoke(pUpdateServerStatus, new Object[] { ret_val });
					Invoke(new VoidDelegate(this.lv_user_list.Refresh));

					UpdateApiLimitDelegate pUpdateApiLimit = new UpdateApiLimitDelegate(UpdateApiLimit);
					Invoke(pUpdateApiLimit,
						new Object[]
						{
							ta.oauth.x_ratelimit_remaining,
							ta.oauth.x_ratelimit_limit,
							ta.oauth.x_ratelimit_reset
						});
				}
				catch (Exception)
				{
					// Any exception ends the update with this message and skips the status and
					// rate-limit refresh.
					StatusPush("ユーザー情報の更新に失敗しました");
				}
			}
		}
		#endregion

		#region フォロー追加処理

		/// <summary>
		/// フォロー追加処理
		/// </summary>
		/// <param name="_user_id_list"></param>
		private void FollowThread(Object _user_id_list)
		{
			// The lock lets only one follow batch run at a time.
			lock (followthread_cs)
			{
				// An exception ends the batch silently, and the refresh calls after the loop are
				// then skipped.
				try
				{
					Int32 ret;
					Int32 index;
					Int32 followed = 0;
					// Ids are followed in order, and the first non-200 result stops the rest. The
					// refresh calls below still run and report how many were followed before the
					// stop.
					foreach ( string user_id in ((ArrayList)_user_id_list) )
					{
						ret = ta.friendships_create(user_id);
						if (ret == 200)
						{
							followed++;
							index = userlist.Search(user_id);
							if (index >= 0)
							{
								// A known user whose follow_stat is 2 becomes 3, and any other
								// value becomes 1.
								if (((TwitterUserData.TwitterUserInfo)userlist.user_list[index]).follow_stat == 2)
								{
									((TwitterUserData.TwitterUserInfo)userlist.user_list[index]).follow_stat = 3;
								}
								else
								{
									((TwitterUserData.TwitterUserInfo)userlist.user_list[index]).follow_stat = 1;
								}
							}
							//リスト更新
							SyncUserListItemDelegate pSyncUserListItem = new SyncUserListItemDelegate(SyncUserListItem);
							Invoke(pSyncUserListItem, new Object[] { userlist, user_id, false });
							UpdateServerStatusDelegate pUpdateServerStatus = new UpdateServerStatusDelegate(UpdateServerStatus);
							Invoke(pUpdateServerStatus, new Object[] { ret });
						}
						else
						{
							StatusPush("フォローエラー: " + TwAPIReturnCodeString(ret));
							UpdateServerStatusDelegate pUpdateServerStatus = new UpdateServerStatusDelegate(UpdateServerStatus);
							Invoke(pUpdateServerStatus, new Object[] { ret });
							break;
						}
					}
					// After the loop the timeline follow marks, the following count (raised by
					// followed), the list view and the rate-limit display are refreshed once.
					Invoke(new VoidDelegate(UpdateTimeLineFollowStatus));

					UpdateFollowingCountDelegate pfollowing = new UpdateFollowingCountDelegate(UpdateFollowingCount);
					Invoke(pfollowing, new object[] { followed });

					Invoke(new VoidDelegate(this.lv_user_list.Refresh));

					UpdateApiLimitDelegate pUpdateApiLimit = new UpdateApiLimitDelegate(UpdateApiLimit);
					Invoke(pUpdateApiLimit,
						new Object[]
						{
							ta.oauth.x_ratelimit_remaining,
							ta.oauth.x_ratelimit_limit,
							ta.oauth.x_ratelimit_reset
						});
				}
				catch (Exception ) 
				{
				}
			}
		}
		#endregion
	}
}

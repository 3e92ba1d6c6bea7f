/*
 * Handles the context menus of the timeline list views and the user list. The Opened handlers
 * enable, disable and relabel each menu item from the selected rows, and the Click handlers act on
 * those rows. Timeline rows are read by fixed column index: status id in 0, user id in 1, screen
 * name in 2, follow state in 5, text in 6, reply target in 7 and 9, and retweet data in 10 to 12.
 * User-list rows keep the id in column 0. The Opened handlers set popup_favmode and
 * popup_user_follow_mode, which the favorite and follow clicks read later, so a click relies on
 * its menu having been opened first.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using System.Collections;
using OAuthTwitter;
namespace twitterapitest
{
    partial class Form1
    {
		#region 発言リストのポップアップメニュー表示
		/// <summary>
		/// Runs each time the timeline menu opens, so every item's Enabled state and label are
		/// rebuilt from the current selection instead of carrying over from the last opening;
		/// SourceControl is cast to the ListView the menu was opened on.
		/// </summary>
		private void popup_timeline_Opened(object sender, EventArgs e)
		{
			ListView src_listview = (ListView)((ContextMenuStrip)sender).SourceControl;
			// Defaults to adding a favorite; only a single row whose column 17 holds "o" switches
			// to removal, so a multi-row selection always adds.
			popup_favmode = true;
			if (src_listview.SelectedItems.Count > 0)
			{
				if (src_listview.SelectedItems.Count == 1)
				{
					popup_tl_fav.Enabled = true;
					if (src_listview.SelectedItems[0].SubItems[17].Text == "o")
					{
						popup_favmode = false;
					}

				}
				else
				{
					popup_tl_fav.Enabled = true;
				}
			}
			else
			{
				popup_tl_fav.Enabled = false;
			}


			if (popup_favmode)
			{
				popup_tl_fav.Text = "お気に入りに追加(&F)";
			}
			else
			{
				popup_tl_fav.Text = "お気に入りを解除(&F)";
			}

			// The label is reset here because an earlier opening on your own retweet may have left
			// the removal label in place.
			popup_tl_retweet_official.Text = "Retweet";
			if (src_listview.SelectedItems.Count == 1)
			{
				// Column 16 "o" disables official retweet outright; otherwise another user's row
				// can be retweeted, and a row whose column 1 is your own id is offered only as
				// retweet removal, and only when column 10 holds an id.
				if (src_listview.SelectedItems[0].SubItems[16].Text == "o") //own
				{
					popup_tl_retweet_official.Enabled = false;
				}
				else
				{
					if (src_listview.SelectedItems[0].SubItems[1].Text != my_data.id)
					{
						popup_tl_retweet_official.Enabled = true;
					}
					else
					{
						if (src_listview.SelectedItems[0].SubItems[10].Text != "")//retweeted_status_id
						{
							popup_tl_retweet_official.Text = "Retweet を解除する";
							popup_tl_retweet_official.Enabled = true;
						}
						else
						{
							popup_tl_retweet_official.Enabled = false;
						}
					}
				}
			}
			else
			{
				popup_tl_retweet_official.Enabled = false;
			}

			if (src_listview.SelectedItems.Count > 0)
			{
				popup_tl_reply.Enabled = true;
			}
			else
			{
				popup_tl_reply.Enabled = false;
			}

			if (src_listview.SelectedItems.Count == 1)
			{
				// Quote-style retweet is blocked only for a row marked "o" in column 16 that is
				// not a retweet (column 10 empty); multi-selection disables it because the click
				// handler uses only the first row.
				if (src_listview.SelectedItems[0].SubItems[16].Text == "o" && src_listview.SelectedItems[0].SubItems[10].Text == "")
				{
					popup_tl_retweet.Enabled = false;
				}
				else
				{
					popup_tl_retweet.Enabled = true;
				}
			}
			else
			{
				popup_tl_retweet.Enabled = false;
			}
			if (src_listview.SelectedItems.Count == 1)
			{
				// Direct messages need follow state "3" in column 5; "1" and "3" are also the
				// values the follow section below treats as already followed.
				if (src_listview.SelectedItems[0].SubItems[5].Text == "3")
				{
					popup_tl_directmessage.Enabled = true;
				}
				else
				{
					popup_tl_directmessage.Enabled = false;
				}
			}
			else
			{
				popup_tl_directmessage.Enabled = false;
			}

			if (src_listview.SelectedItems.Count > 0)
			{
				// Only the first selected row's text is scanned here, while the click handler
				// gathers URLs from every selected row.
				if (SearchUrl(src_listview.SelectedItems[0].SubItems[6].Text, options.enable_ttp).Count > 0)
				{
					popup_tl_open_url.Enabled = true;
				}
				else
				{
					popup_tl_open_url.Enabled = false;
				}
			}
			else
			{
				popup_tl_open_url.Enabled = false;
			}

			if (src_listview.SelectedItems.Count > 0)
			{
				popup_timeline_open_status_url.Enabled = true;
			}
			else
			{
				popup_timeline_open_status_url.Enabled = false;
			}

			if (src_listview.SelectedItems.Count == 1)
			{
				popup_timeline_userinfo.Enabled = true;
			}
			else
			{
				popup_timeline_userinfo.Enabled = false;
			}

			if (src_listview.SelectedItems.Count == 1)
			{
				// With one row the item depends on that row's column 7; with several it is enabled
				// if any row has a reply target, which matches the click handler skipping rows
				// without one.
				if (src_listview.SelectedItems[0].SubItems[7].Text != "")
				{
					popup_timeline_open_reply_url.Enabled = true;
				}
				else
				{
					popup_timeline_open_reply_url.Enabled = false;
				}
			}
			else if (src_listview.SelectedItems.Count > 0)
			{
				// Stops at the first selected row whose column 7 is filled.
				bool is_reply_exist = false;
				foreach (ListViewItem item_selected in src_listview.SelectedItems)
				{
					if (item_selected.SubItems[7].Text != "")
					{
						is_reply_exist = true;
						break;
					}
				}
				popup_timeline_open_reply_url.Enabled = is_reply_exist;
			}
			else
			{
				popup_timeline_open_reply_url.Enabled = false;
			}

			// popup_user_follow_mode is also written by the user-list menu, so whichever menu
			// opened last decides whether popup_timeline_follow_Click follows or unfollows.
			popup_user_follow_mode = true;
			popup_timeline_follow_menu.Enabled = true;
			popup_timeline_follow_menu.Text = "フォロー管理(&M)";
			popup_timeline_follow.Text = "フォローする(&F)";
			if (src_listview.SelectedItems.Count > 0)
			{
				popup_timeline_follow.Enabled = true;
				// Only a single selection can switch to unfollow mode (state "1" or "3"), and
				// selecting your own row disables the whole follow submenu; multi-selection always
				// stays in follow mode.
				if (src_listview.SelectedIndices.Count == 1)
				{
					if (src_listview.SelectedItems[0].SubItems[1].Text != my_data.id)
					{
						if (src_listview.SelectedItems[0].SubItems[5].Text == "1" || src_listview.SelectedItems[0].SubItems[5].Text == "3")
						{
							popup_user_follow_mode = false;
							popup_timeline_follow.Text = "フォローを解除する(&D)";
						}
					}
					else
					{
						popup_timeline_follow_menu.Text = "それはあなたです！";
						popup_timeline_follow_menu.Enabled = false;
						popup_timeline_follow.Enabled = false;
					}
				}
			}
			else
			{
				popup_timeline_follow_menu.Enabled = false;
				popup_timeline_follow.Enabled = false;
			}

			if (src_listview.SelectedItems.Count == 1)
			{
				// Block and spam report need exactly one row whose column 1 is not your own id.
				if (src_listview.SelectedItems[0].SubItems[1].Text != my_data.id)
				{
					popup_timeline_block.Enabled = true;
					popup_timeline_report_spam.Enabled = true;
				}
				else
				{
					popup_timeline_block.Enabled = false;
					popup_timeline_report_spam.Enabled = false;
				}
			}
			else
			{
				popup_timeline_block.Enabled = false;
				popup_timeline_report_spam.Enabled = false;
			}

			if (src_listview.SelectedItems.Count > 0)
			{
				popup_tl_tab.Enabled = true;
			}
			else
			{
				popup_tl_tab.Enabled = false;
			}
			// Resetting to index 0 keeps the first entry selected, so picking any other filter
			// raises SelectedIndexChanged; with at most one entry there is nothing else to pick
			// and the combo is disabled.
			cb_popup_tl_filtermenu.SelectedIndex = 0;
			if (cb_popup_tl_filtermenu.Items.Count <= 1)
			{
				cb_popup_tl_filtermenu.Enabled = false;
			}
			else
			{
				cb_popup_tl_filtermenu.Enabled = true;
			}

			if (src_listview.SelectedItems.Count > 0)
			{
				// Like the URL check, hashtag detection looks only at the first selected row's
				// text in column 6.
				if (SearchHashTag(src_listview.SelectedItems[0].SubItems[6].Text).Count > 0)
				{
					popup_timeline_search_hashtag.Enabled = true;
				}
				else
				{
					popup_timeline_search_hashtag.Enabled = false;
				}
			}
			else
			{
				popup_timeline_search_hashtag.Enabled = false;
			}

			if (src_listview.SelectedItems.Count > 0)
			{
				// The list item and both of its sub-items are always toggled together from the
				// first row's text.
				if (SearchLists(src_listview.SelectedItems[0].SubItems[6].Text).Count > 0)
				{
					popup_timeline_lists.Enabled = true;
					popup_timeline_lists_api.Enabled = true;
					popup_timeline_lists_web.Enabled = true;
				}
				else
				{
					popup_timeline_lists.Enabled = false;
					popup_timeline_lists_api.Enabled = false;
					popup_timeline_lists_web.Enabled = false;
				}
			}
			else
			{
				popup_timeline_lists.Enabled = false;
				popup_timeline_lists_api.Enabled = false;
				popup_timeline_lists_web.Enabled = false;
			}

		}
		#endregion

		#region お気に入りボタン押下
		private void popup_tl_fav_Click(object sender, EventArgs e)
		{
			// popup_favmode was fixed when the menu opened, so every selected row is sent in the
			// same add-or-remove direction.
			SendFavorites(popup_source_listview.SelectedItems, popup_favmode);
		}
		#endregion

		#region Retweetボタン押下
		private void popup_tl_retweet_official_Click(object sender, EventArgs e)
		{
			// For another user's row, a retweet row is retweeted by its column 10 id so the
			// original status is used, and any other row by its own id in column 0. For your own
			// retweet row, after confirmation, the row's column 0 id is deleted with
			// statuses_destroy and passed again as the callback state for StatusRemoveCallback.
			if (((ListView)popup_timeline.SourceControl).SelectedItems.Count == 1)
			{
				if (((ListView)popup_timeline.SourceControl).SelectedItems[0].SubItems[1].Text != my_data.id)
				{
					if (((ListView)popup_timeline.SourceControl).SelectedItems[0].SubItems[10].Text != "") //retweeted_status_id
					{
						ReTweetOfficial(((ListView)popup_timeline.SourceControl).SelectedItems[0].SubItems[10].Text);//retweeted_status_id
					}
					else
					{
						ReTweetOfficial(((ListView)popup_timeline.SourceControl).SelectedItems[0].SubItems[0].Text);//id
					}
				}
				else
				{
					if (((ListView)popup_timeline.SourceControl).SelectedItems[0].SubItems[10].Text != "" &&  //retweeted_status_id
						System.Windows.Forms.DialogResult.OK == MessageBox.Show("Retweet を解除しますか？", "Retweet", MessageBoxButtons.OKCancel, MessageBoxIcon.Question))
					{
						this.ta.statuses_destroy(((ListView)popup_timeline.SourceControl).SelectedItems[0].SubItems[0].Text, //id
                            this, new WebPostRequestCallback(StatusRemoveCallback), ((ListView)popup_timeline.SourceControl).SelectedItems[0].SubItems[0].Text); //id
					}
				}
			}
		}
		#endregion

		#region Replyボタン押下
		private void popup_tl_reply_Click(object sender, EventArgs e)
		{
			// One row opens the normal reply mode with the whole item; several rows go through the
			// branch below.
			if (((ListView)popup_timeline.SourceControl).SelectedItems.Count == 1)
			{
				ReplyMode(((ListView)popup_timeline.SourceControl).SelectedItems[0]);
			}
			else if (((ListView)popup_timeline.SourceControl).SelectedItems.Count > 1)
			{
				// Distinct screen names from column 2 are collected in selection order; for
				// example, rows by a, b, a give [a, b] for MultiReplyMode.
				ArrayList reply_screen_name = new ArrayList();
				foreach (ListViewItem item in ((ListView)popup_timeline.SourceControl).SelectedItems)
				{
					if (!reply_screen_name.Contains(item.SubItems[2].Text)) //screen_name
					{
						reply_screen_name.Add(item.SubItems[2].Text); //screen_name
					}
				}
				MultiReplyMode(reply_screen_name);
			}
		}
		#endregion

		#region Rtボタン押下
		private void popup_tl_retweet_Click(object sender, EventArgs e)
		{
			// Uses the first selected row only; the Opened handler enables this item for single
			// selections only.
			ReTweetMode(((ListView)popup_timeline.SourceControl).SelectedItems[0]);
		}
		#endregion

		#region DMボタン押下
		private void popup_tl_directmessage_Click(object sender, EventArgs e)
		{
			// Passes the user id, screen name and text of the single selected row to
			// DirectMessageMode.
			if(popup_source_listview.SelectedItems.Count == 1)
			{
				DirectMessageMode(((ListView)popup_timeline.SourceControl).SelectedItems[0].SubItems[1].Text, //id
					((ListView)popup_timeline.SourceControl).SelectedItems[0].SubItems[2].Text, //screen_name
					((ListView)popup_timeline.SourceControl).SelectedItems[0].SubItems[6].Text); //text
			}
		}
		#endregion

		#region URLを開くボタン押下
		private void popup_tl_open_url_Click(object sender, EventArgs e)
		{
			if (popup_source_listview.SelectedItems.Count > 0)
			{
				// URLs from all selected rows are gathered with the same enable_ttp option used
				// when the menu opened, then handed to OpenURL in one call; duplicates across rows
				// are kept.
				ArrayList open_url = new ArrayList();
				foreach (ListViewItem item_list in popup_source_listview.SelectedItems)
				{
					open_url.AddRange(SearchUrl(item_list.SubItems[6].Text, options.enable_ttp)); //text
				}
				OpenURL(open_url);
			}
		}
		#endregion

		#region 発言元ツイートを開くボタン押下
		private void popup_timeline_open_status_url_Click(object sender, EventArgs e)
		{
			if (popup_source_listview.SelectedItems.Count > 0)
			{
				foreach (ListViewItem item_selected in popup_source_listview.SelectedItems)
				{
                    // For a retweet, the original author in column 12 and the original status id
                    // in column 10 build the page address; otherwise the row's own screen name and
                    // id are used. The browser is launched once per selected row.
                    if (item_selected.SubItems[12].Text != "") //retweeted_user_screen_name
					{
						Process.Start("http://twitter.com/" + item_selected.SubItems[12].Text + "/status/" + item_selected.SubItems[10].Text); //retweeted_user_screen_name, retweeted_status_id
					}
					else
					{
						Process.Start("http://twitter.com/" + item_selected.SubItems[2].Text + "/status/" + item_selected.SubItems[0].Text); //screen_name, id
					}
				}
			}
		}
		#endregion

		#region 返信元を開くボタン押下
		private void popup_timeline_open_reply_url_Click(object sender, EventArgs e)
		{
			if (popup_source_listview.SelectedItems.Count > 0)
			{
				foreach (ListViewItem item_selected in popup_source_listview.SelectedItems)
				{
					// Rows without an in-reply-to id are skipped; the address joins the screen
					// name in column 9 with the status id in column 7.
					if (item_selected.SubItems[7].Text != "") //in_reply_to_status_id_str
					{
						Process.Start("http://twitter.com/" + item_selected.SubItems[9].Text + "/status/" + item_selected.SubItems[7].Text); //in_reply_to_screen_name, in_reply_to_status_id
					}
				}
			}
		}
		#endregion

		#region ユーザー情報を開くボタン押下
		private void popup_timeline_userinfo_Click(object sender, EventArgs e)
		{
			if (popup_source_listview.SelectedItems.Count == 1)
			{
				// Opens the user info dialog only when exactly one row is selected.
				UserInfoDialogFromStatusList(popup_source_listview.SelectedItems[0]);
			}
		}
		#endregion

		#region 全部既読にするボタン押下
		private void popup_timeline_read_all_Click(object sender, EventArgs e)
		{
			// Delegates to ReadAll with the list the menu was opened from.
			ReadAll(popup_source_listview);
		}
		#endregion

		#region キーワードを追加ボタン押下
		private void popup_tl_add_keyword_Click(object sender, EventArgs e)
		{
			if (popup_source_listview.SelectedItems.Count > 0)
			{
				// The dialog is seeded with the keywords already in use. When it returns OK with
				// at least one keyword, they are added to the user in column 1 of every selected
				// row, and that user's list entry is resynced.
				SetKeyword setKeyword = new SetKeyword(userlist.using_keyword_list);
				if (System.Windows.Forms.DialogResult.OK == setKeyword.ShowDialog())
				{
					if (setKeyword.ret_keyword.Count > 0)
					{
						foreach (ListViewItem item_list in popup_source_listview.SelectedItems)
						{
							userlist.AddKeyword(item_list.SubItems[1].Text, setKeyword.ret_keyword); //id
							SyncUserListItem(userlist, item_list.SubItems[1].Text, false); //id
						}
					}
				}
			}
		}
		#endregion

		#region 選択したタブで検索ボタン押下
		private void popup_tl_tab_selected_Click(object sender, EventArgs e)
		{
			// Builds a space-separated, de-duplicated string of the selected rows' screen names,
			// then searches with search type 2 and copies the words into txt_filter_update1.
			// ScreenNames only detects duplicates and is cleared afterwards.
			ArrayList ScreenNames = new ArrayList();
			string search_words = "";
			foreach (ListViewItem item_list in popup_source_listview.SelectedItems)
			{
				if (!ScreenNames.Contains(item_list.SubItems[2].Text)) //screen_name
				{
					// A separator goes before every name except the first; for example, rows by a,
					// b, a produce "a b".
					if (search_words != "")
					{
						search_words += " ";
					}
					search_words += item_list.SubItems[2].Text; //screen_name
					ScreenNames.Add(item_list.SubItems[2].Text); //screen_name
				}
			}
			ScreenNames.Clear();
			cb_search_type.SelectedIndex = 2;
			txt_filter_update1.Text = search_words;
			FreeKeywordSearch(search_words);

		}
		#endregion

		#region 送信者のタブで検索ボタン押下
		private void popup_tl_tab_relation_Click(object sender, EventArgs e)
		{
			ArrayList ScreenNames = new ArrayList();
			string search_words = "";
			foreach (ListViewItem item_list in popup_source_listview.SelectedItems)
			{
				if (!ScreenNames.Contains(item_list.SubItems[2].Text)) //screen_name
				{
					if (search_words != "")
					{
						search_words += " ";
					}
					search_words += item_list.SubItems[2].Text; //screen_name
					ScreenNames.Add(item_list.SubItems[2].Text); //screen_name
				}
				// 返信先の取得
				ArrayList trespasser_list = SearchScreenName(item_list.SubItems[6].Text); //text
				// Matches that SearchScreenName finds in the row's text are merged in after
				// dropping their first character, under the same duplicate check; a row by a whose
				// stripped matches are b and a still yields "a b".
				foreach (string trespasser in trespasser_list)
				{
					if (!ScreenNames.Contains(trespasser.Substring(1)))
					{
						if (search_words != "")
						{
							search_words += " ";
						}
						search_words += trespasser.Substring(1); //[1... ]
						ScreenNames.Add(trespasser.Substring(1)); //[1... ]
					}
				}
			}
			ScreenNames.Clear();
			cb_search_type.SelectedIndex = 2;
			txt_filter_update1.Text = search_words;
			FreeKeywordSearch(search_words);
		}
		#endregion

		#region 発言リストの発言検索欄でキーが押下された場合
		private void popup_tl_txt_search_KeyDown(object sender, KeyEventArgs e)
		{
			// Enter always closes the menu; a non-empty box first runs a free keyword search with
			// search type 0.
			if (e.KeyCode == Keys.Return)
			{
				if (popup_tl_txt_search.Text.Length > 0)
				{
					cb_search_type.SelectedIndex = 0;
					txt_filter_update1.Text = popup_tl_txt_search.Text;
					FreeKeywordSearch(popup_tl_txt_search.Text);
				}
				popup_timeline.Hide();
			}
		}
		#endregion

		#region 発言リストのフィルタコンボボックスのインデックスが変更された場合
		private void cb_popup_tl_filtermenu_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The Visible check ignores index changes made while the menu is hidden. Index 0 is
			// skipped and indexes up to filter.Count - 1 are accepted, so combo entry n maps to
			// filter[n].
			if (popup_timeline.Visible)
			{
				int filter_index = ((ToolStripComboBox)sender).SelectedIndex;
				if (filter_index > 0 && filter_index < filter.Count)
				{
					// Each selected row's screen name becomes a new TimeLineFilterSet built from 0
					// and that name; existing entries are not checked for duplicates.
					foreach (ListViewItem item_list in popup_source_listview.SelectedItems)
					{
						((Filter)filter[filter_index]).filter.Add(new TwitterTimeLine.TimeLineFilterSet(0, item_list.SubItems[2].Text)); //screen_name
					}
					((Filter)filter[filter_index]).listview.Items.Clear();

					// The filter's view is rebuilt from scratch: it is cleared, the whole
					// friend_timeline is re-filtered with the enlarged rule set, and the result is
					// re-added through TimeLineAddList with the filter's notify.list_log_count.
					// Both reload flags are raised afterwards.
					ArrayList work_data = TimeLineFilterProc(friend_timeline.timeline, ((Filter)filter[filter_index]).filter);
					int v = 0;
					TimeLineAddList(((Filter)filter[filter_index]).listview,
						work_data, false, out v, ((Filter)filter[filter_index]).filter.notify.list_log_count);
					reload_lists_timeline = true;
					reload_public_search = true;
				}
				popup_timeline.Hide();
			}
		}
		#endregion

		#region フォロー管理のクリックイベント
		private void popup_timeline_follow_Click(object sender, EventArgs e)
		{
			if (popup_source_listview.SelectedItems.Count > 0)
			{
				if (popup_user_follow_mode)
				{
					// Following collects targets only from rows in state "0" or "2". The retweeted
					// user (column 11) is preferred for retweets, then a user id that is neither
					// empty nor "0", then the screen name, with duplicates removed.
					ArrayList targetlist = new ArrayList();
					foreach (ListViewItem item in popup_source_listview.SelectedItems)
					{
						if (item.SubItems[5].Text == "0" || item.SubItems[5].Text == "2") //following
						{
							if (item.SubItems[10].Text != "") //retweeted_status_id
							{
								if (!targetlist.Contains(item.SubItems[11].Text)) //retweeted_user_id
								{
									targetlist.Add(item.SubItems[11].Text); //retweeted_user_id
								}
							}
							else if (item.SubItems[1].Text != "0" && item.SubItems[1].Text != "") //id
							{
								if (!targetlist.Contains(item.SubItems[1].Text)) //id
								{
									targetlist.Add(item.SubItems[1].Text); //id
								}
							}
							else if (!targetlist.Contains(item.SubItems[2].Text)) //screen_name
							{
								targetlist.Add(item.SubItems[2].Text); //screen_name
							}
						}
					}
					// The targets go to FollowThread on a new thread rather than the UI thread; if
					// no row qualified, no thread is started.
					if (targetlist.Count > 0)
					{
						Thread thr_follow = new Thread(new ParameterizedThreadStart(FollowThread));
						thr_follow.Start(targetlist);
					}
				}
				else
				{
					// Unfollow acts on the first selected row only, after confirmation, and picks
					// the target in the same order as following; ta.friendships_destroy returns a
					// status code that decides the update below.
					int rep_code = 0;
					if (DialogResult.OK == MessageBox.Show(popup_source_listview.SelectedItems[0].SubItems[2].Text + " へのフォローを解除しますか？", "フォローを解除する",
						MessageBoxButtons.OKCancel, MessageBoxIcon.Question)) //screen_name
					{
						if (popup_source_listview.SelectedItems[0].SubItems[10].Text != "") //retweeted_status_id
						{
							rep_code = ta.friendships_destroy(popup_source_listview.SelectedItems[0].SubItems[11].Text);//retweeted_user_id
						}
						else if (popup_source_listview.SelectedItems[0].SubItems[1].Text != "0" && //id
							popup_source_listview.SelectedItems[0].SubItems[1].Text != "") //id
						{
							rep_code = ta.friendships_destroy(popup_source_listview.SelectedItems[0].SubItems[1].Text); //id
						}
						else
						{
							rep_code = ta.friendships_destroy(popup_source_listview.SelectedItems[0].SubItems[2].Text); //screen_name
						}
						// On 200 the cached user's follow_stat is lowered: 3 becomes 2 and any
						// other value becomes 0, for example 1 becomes 0. The user-list row, the
						// timeline follow marks and the following count (minus one) are then
						// refreshed. Any other code is reported through StatusPush.
						if (rep_code == 200)
						{
							// A retweet row's unfollow went to the retweeted user in column 11.
							string unfollow_id = popup_source_listview.SelectedItems[0].SubItems[popup_source_listview.SelectedItems[0].SubItems[10].Text != "" ? 11 : 1].Text;
							int user_list_index = userlist.Search(unfollow_id); //id
							if (user_list_index >= 0)
							{
								if (((TwitterUserData.TwitterUserInfo)userlist.user_list[user_list_index]).follow_stat == 3)
								{
									((TwitterUserData.TwitterUserInfo)userlist.user_list[user_list_index]).follow_stat = 2;
								}
								else
								{
									((TwitterUserData.TwitterUserInfo)userlist.user_list[user_list_index]).follow_stat = 0;
								}
							}
							SyncUserListItem(userlist, unfollow_id, false); //id
							UpdateTimeLineFollowStatus();
							UpdateFollowingCount(-1);
							lv_user_list.Refresh();
						}
						else
						{
							StatusPush("フォロー解除エラー: " + TwAPIReturnCodeString(rep_code));
						}
					}
				}
			}
		}
		#endregion

		#region ブロックボタン押下
		private void popup_timeline_block_Click(object sender, EventArgs e)
		{
			// Resolves the user the same way as the follow handlers: retweeted user id and name
			// from columns 11 and 12, else id and screen name, else the screen name for both. The
			// list is refreshed only when UserBlock returns true.
			if (popup_source_listview.SelectedItems.Count == 1)
			{
				string UserId;
				string UserScreenName;
				if (popup_source_listview.SelectedItems[0].SubItems[10].Text != "") //retweeted_status_id
				{
					UserId = popup_source_listview.SelectedItems[0].SubItems[11].Text; //retweeted_user_id
					UserScreenName = popup_source_listview.SelectedItems[0].SubItems[12].Text; //retweeted_user_name
				}
				else if (popup_source_listview.SelectedItems[0].SubItems[1].Text != "0" && //id
					popup_source_listview.SelectedItems[0].SubItems[1].Text != "") //id
				{
					UserId = popup_source_listview.SelectedItems[0].SubItems[1].Text; //id
					UserScreenName = popup_source_listview.SelectedItems[0].SubItems[2].Text; //screen_name
				}
				else
				{
					UserId = popup_source_listview.SelectedItems[0].SubItems[2].Text; //screen_name
					UserScreenName = popup_source_listview.SelectedItems[0].SubItems[2].Text; //screen_name
				}
				if (UserBlock(UserId, UserScreenName, false))
				{
					popup_source_listview.Refresh();
				}
			}
		}
		#endregion

		#region スパム報告ボタン押下
		private void popup_timeline_report_spam_Click(object sender, EventArgs e)
		{
			// Same resolution as blocking; the only difference is the true passed as UserBlock's
			// third argument.
			if (popup_source_listview.SelectedItems.Count == 1)
			{
				string UserId;
				string UserScreenName;
				if (popup_source_listview.SelectedItems[0].SubItems[10].Text != "") //retweeted_status_id
				{
					UserId = popup_source_listview.SelectedItems[0].SubItems[11].Text; //retweeted_user_id
					UserScreenName = popup_source_listview.SelectedItems[0].SubItems[12].Text; //retweeted_user_name
				}
				else if (popup_source_listview.SelectedItems[0].SubItems[1].Text != "0" && //id
					popup_source_listview.SelectedItems[0].SubItems[1].Text != "") //id
				{
					UserId = popup_source_listview.SelectedItems[0].SubItems[1].Text; //id
					UserScreenName = popup_source_listview.SelectedItems[0].SubItems[2].Text; //screen_name
				}
				else
				{
					UserId = popup_source_listview.SelectedItems[0].SubItems[2].Text; //screen_name
					UserScreenName = popup_source_listview.SelectedItems[0].SubItems[2].Text; //screen_name
				}
				if (UserBlock(UserId, UserScreenName, true))
				{
					popup_source_listview.Refresh();
				}
			}
		}
		#endregion

		#region 非表示設定
		private void popup_tl_user_hidden_status_Click(object sender, System.EventArgs e)
		{
			// Only the first selected row's user is hidden, by setting visible to false on the
			// cached entry; a user not found in userlist is ignored.
			if (popup_source_listview.SelectedItems.Count > 0)
			{
				int index = userlist.Search(popup_source_listview.SelectedItems[0].SubItems[1].Text);
				if (index >= 0)
				{
					((TwitterUserData.TwitterUserInfo)userlist.user_list[index]).visible = false;
				}
			}
		}
		#endregion

		#region このハッシュタグで検索ボタン押下
		private void popup_timeline_search_hashtag_Click(object sender, EventArgs e)
		{
			if (popup_source_listview.SelectedItems.Count > 0)
			{
				// Hashtags from every selected row are joined with single spaces, without removing
				// duplicates, and searched with type 1; if no row has any, nothing happens.
				ArrayList hashtag_list = new ArrayList();
				foreach (ListViewItem item_list in popup_source_listview.SelectedItems)
				{
					hashtag_list.AddRange(SearchHashTag(item_list.SubItems[6].Text)); //text
				}
				if (hashtag_list.Count > 0)
				{
					string hash_words = "";
					for (int i = 0; i < hashtag_list.Count; i++)
					{
						// The first tag is added bare and each later one with a leading space, so
						// [x, y] becomes "x y".
						if (hash_words == "")
						{
							hash_words += hashtag_list[i];
						}
						else
						{
							hash_words += " " + hashtag_list[i];
						}
					}
					cb_search_type.SelectedIndex = 1;
					txt_filter_update1.Text = hash_words;
					FreeKeywordSearch(txt_filter_update1.Text);
				}
			}
		}
		#endregion

		#region このリストにアクセス(ブラウザ)ボタン押下
		private void popup_timeline_lists_web_Click(object sender, EventArgs e)
		{
			if (popup_source_listview.SelectedItems.Count > 0)
			{
				// Each list reference found in the selected rows opens its own browser page, built
				// from the match without its first character.
				ArrayList lists_arr = new ArrayList();
				foreach (ListViewItem item_selected in popup_source_listview.SelectedItems)
				{
					lists_arr.AddRange(SearchLists(item_selected.SubItems[6].Text));//text
				}
				if (lists_arr.Count > 0)
				{
					foreach (string item in lists_arr)
					{
						Process.Start("http://twitter.com/" + item.Substring(1));
					}
				}
			}
		}
		#endregion

		#region このリストにアクセス(API)ボタン押下
		private void popup_timeline_lists_api_Click(object sender, EventArgs e)
		{
			if (popup_source_listview.SelectedItems.Count > 0)
			{
				// Collects list references the same way as the browser variant, but joins the
				// matches, each stripped of its first character, with spaces and searches them
				// with type 3.
				ArrayList lists_arr = new ArrayList();
				foreach (ListViewItem item_selected in popup_source_listview.SelectedItems)
				{
					lists_arr.AddRange(SearchLists(item_selected.SubItems[6].Text)); //text
				}
				if (lists_arr.Count > 0)
				{
					string lists_words = "";
					for (int i = 0; i < lists_arr.Count; i++)
					{
						if (lists_words == "")
						{
							lists_words += lists_arr[i].ToString().Substring(1);
						}
						else
						{
							lists_words = lists_words + " " + lists_arr[i].ToString().Substring(1);
						}
					}
					cb_search_type.SelectedIndex = 3;
					txt_filter_update1.Text = lists_words;
					FreeKeywordSearch(txt_filter_update1.Text);
				}
			}
		}
		#endregion

		#region ユーザーリストのメニュー表示前のイベント
		private void popup_user_list_Opened(object sender, EventArgs e)
		{
			// User-list rows keep the user id in column 0 and the follow state in column 5, so
			// these checks mirror the timeline menu with shifted columns.
			if (lv_user_list.SelectedIndices.Count == 1)
			{
				popup_user_edit_keyword.Enabled = true;
			}
			else
			{
				popup_user_edit_keyword.Enabled = false;
			}

			// The web item starts enabled and is disabled only when a single selected user is
			// found in userlist with an empty url; a multi-selection or an unknown user leaves it
			// on.
			popup_user_web.Enabled = true;
			if (lv_user_list.SelectedIndices.Count == 1)
			{
				int user_list_index = userlist.Search(lv_user_list.SelectedItems[0].SubItems[0].Text);
				if (user_list_index >= 0)
				{
					if (((TwitterUserData.TwitterUserInfo)userlist.user_list[user_list_index]).user_info.url == "")
					{
						popup_user_web.Enabled = false;
					}
				}
			}

			if (lv_user_list.SelectedIndices.Count > 0)
			{
				popup_user_to_tweet.Enabled = true;
			}
			else
			{
				popup_user_to_tweet.Enabled = false;
			}

			if (lv_user_list.SelectedIndices.Count == 1)
			{
				if (lv_user_list.SelectedItems[0].SubItems[5].Text == "3")
				{
					popup_user_to_directmessage.Enabled = true;
				}
				else
				{
					popup_user_to_directmessage.Enabled = false;
				}
			}
			else
			{
				popup_user_to_directmessage.Enabled = false;
			}

			if (lv_user_list.SelectedIndices.Count == 1)
			{
				popup_user_userinfo.Enabled = true;
			}
			else
			{
				popup_user_userinfo.Enabled = false;
			}

			
			// Writes the same popup_user_follow_mode as the timeline menu, under the same rules: a
			// single non-self row in state "1" or "3" switches to unfollow, and your own row
			// disables the submenu.
			popup_user_follow_mode = true;
			popup_user_follow_menu.Enabled = true;
			popup_user_follow_menu.Text = "フォロー管理(&M)";
			popup_user_follow.Text = "フォローする(&C)";
			if (lv_user_list.SelectedIndices.Count > 0)
			{
				popup_user_follow.Enabled = true;
				if (lv_user_list.SelectedIndices.Count == 1)
				{
					if (lv_user_list.SelectedItems[0].SubItems[0].Text != my_data.id) //id
					{
						if (lv_user_list.SelectedItems[0].SubItems[5].Text == "1" || 
							lv_user_list.SelectedItems[0].SubItems[5].Text == "3") //following
						{
							popup_user_follow_mode = false;
							popup_user_follow.Text = "フォローを解除する(&D)";
						}
					}
					else
					{
						popup_user_follow_menu.Text = "それはあなたです！";
						popup_user_follow_menu.Enabled = false;
						popup_user_follow.Enabled = false;
					}
				}
			}
			else
			{
				popup_user_follow_menu.Enabled = false;
				popup_user_follow.Enabled = false;
			}

			if (lv_user_list.SelectedIndices.Count > 0)
			{
				popup_user_userinfo_update.Enabled = true;
			}
			else
			{
				popup_user_userinfo_update.Enabled = false;
			}

			// Block and spam report need exactly one selected user whose id is not yours.
			if (lv_user_list.SelectedIndices.Count == 1)
			{
				if (lv_user_list.SelectedItems[0].SubItems[0].Text != my_data.id) //id
				{
					popup_user_block.Enabled = true;
					popup_user_report_spam.Enabled = true;
				}
				else
				{
					popup_user_block.Enabled = false;
					popup_user_report_spam.Enabled = false;
				}
			}
			else
			{
				popup_user_block.Enabled = false;
				popup_user_report_spam.Enabled = false;
			}
		}
		#endregion

		#region ユーザーリストのポップアップメニューの各ソート順
		/// <summary>
		/// Installs a UserListSorter for the given index and refreshes the sort ticks; the click
		/// handlers below repeat these two steps with fixed indexes.
		/// </summary>
		private void UserListSort(int _sort_index)
		{
			lv_user_list.ListViewItemSorter = new UserListSorter(_sort_index);
			UserPopupSortCheckedUpdate();
		}

		/// <summary>
		/// Each sort handler installs a fresh sorter with its own index, then calls
		/// UserPopupSortCheckedUpdate to sync the menu ticks.
		/// </summary>
		private void popup_user_sort_name_Click(object sender, EventArgs e)
		{
			lv_user_list.ListViewItemSorter = new UserListSorter(1);
			UserPopupSortCheckedUpdate();
		}

		private void popup_user_sort_followstat_Click(object sender, EventArgs e)
		{
			lv_user_list.ListViewItemSorter = new UserListSorter(5);
			UserPopupSortCheckedUpdate();
		}

		private void popup_user_sort_keyword_Click(object sender, EventArgs e)
		{
			lv_user_list.ListViewItemSorter = new UserListSorter(6);
			UserPopupSortCheckedUpdate();
		}

		private void popup_user_sort_following_Click(object sender, EventArgs e)
		{
			lv_user_list.ListViewItemSorter = new UserListSorter(7);
			UserPopupSortCheckedUpdate();
		}

		private void popup_user_sort_followers_Click(object sender, EventArgs e)
		{
			lv_user_list.ListViewItemSorter = new UserListSorter(8);
			UserPopupSortCheckedUpdate();
		}

		private void popup_user_sort_tweets_Click(object sender, EventArgs e)
		{
			lv_user_list.ListViewItemSorter = new UserListSorter(9);
			UserPopupSortCheckedUpdate();
		}

		private void popup_user_sort_last_update_Click(object sender, EventArgs e)
		{
			lv_user_list.ListViewItemSorter = new UserListSorter(10);
			UserPopupSortCheckedUpdate();
		}

		private void popup_user_sort_new_Click(object sender, EventArgs e)
		{
			lv_user_list.ListViewItemSorter = new UserListSorter(13);
			UserPopupSortCheckedUpdate();
		}

        private void popup_user_sort_fav_count_Click(object sender, EventArgs e)
        {
            lv_user_list.ListViewItemSorter = new UserListSorter(14);
            UserPopupSortCheckedUpdate();
        }

        private void popup_user_sort_reply_count_Click(object sender, EventArgs e)
        {
            lv_user_list.ListViewItemSorter = new UserListSorter(15);
            UserPopupSortCheckedUpdate();
        }

		private void popup_user_sort_visible_Click(object sender, EventArgs e)
		{
			lv_user_list.ListViewItemSorter = new UserListSorter(12);
			UserPopupSortCheckedUpdate();
		}

        #endregion

        #region UserListSortUpdate
        /// <summary>
        /// Clears the ten tracked sort items, then ticks the one whose case matches
        /// userlist_sort_index; an index with no case leaves all ten unticked.
        /// </summary>
        private void UserPopupSortCheckedUpdate()
        {
            popup_user_sort_new.Checked = false;
            popup_user_sort_name.Checked = false;
            popup_user_sort_followstat.Checked = false;
            popup_user_sort_keyword.Checked = false;
            popup_user_sort_following.Checked = false;
            popup_user_sort_followers.Checked = false;
            popup_user_sort_tweets.Checked = false;
            popup_user_sort_last_update.Checked = false;
            popup_user_sort_fav_count.Checked = false;
            popup_user_sort_reply_count.Checked = false;
            switch (userlist_sort_index)
            {
                case 1:
                    popup_user_sort_name.Checked = true;
                    break;
                case 5:
                    popup_user_sort_followstat.Checked = true;
                    break;
                case 6:
                    popup_user_sort_keyword.Checked = true;
                    break;
                case 7:
                    popup_user_sort_following.Checked = true;
                    break;
                case 8:
                    popup_user_sort_followers.Checked = true;
                    break;
                case 9:
                    popup_user_sort_tweets.Checked = true;
                    break;
                case 10:
                    popup_user_sort_last_update.Checked = true;
                    break;
                case 13:
                    popup_user_sort_new.Checked = true;
                    break;
                case 14:
                    popup_user_sort_fav_count.Checked = true;
                    break;
                case 15:
                    popup_user_sort_reply_count.Checked = true;
                    break;
            }
            // options.user_list_sort always ends up equal to userlist_sort_index after this call,
            // even when no case matched.
            options.user_list_sort = userlist_sort_index;
        }
        #endregion

        /// <summary>
        /// User-list version of the timeline keyword handler: user ids come from column 0, and the
        /// dialog opens even with no selection, in which case the loop adds nothing.
        /// </summary>
        private void キーワードを追加KToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetKeyword setKeyword = new SetKeyword(userlist.using_keyword_list);
            if (System.Windows.Forms.DialogResult.OK == setKeyword.ShowDialog())
            {
                if (setKeyword.ret_keyword.Count > 0)
                {
                    foreach (ListViewItem item_list in lv_user_list.SelectedItems)
                    {
                        userlist.AddKeyword(item_list.SubItems[0].Text, setKeyword.ret_keyword); //id
                        SyncUserListItem(userlist, item_list.SubItems[0].Text, false); //id
                    }
                }
            }
        }
    }
}

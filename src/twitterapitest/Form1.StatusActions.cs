/*
 * Reacts to the results of posting, deleting, retweeting and favouriting requests by updating the
 * in-memory timelines, the list views, the tab captions and the counters, and it sets up the
 * compose box for replying, replying to several users, quoting or retweeting, and direct messages.
 * These modes share state through tweets_mode, reply_to_id, reply_to_ids and directmessage_to: the
 * mode methods set them, the post callbacks read them, and EndUpdate resets them once a post is
 * finished or cancelled. List view rows are read by fixed column: 0 is the status id, 1 the user
 * id, 2 the screen name, 4 the icon key, 6 the text, and 10 to 12 the retweeted status id, user id
 * and screen name. Image upload builds a multipart request by hand on a worker thread and returns
 * to the UI thread through Invoke. The remaining helpers find URLs in text and open URLs, Google
 * or Wikipedia searches in the default browser.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Net;
using System.IO;
using System.Collections;
using System.Threading;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;
using TwitterUserData;
using TwitterTimeLine;
using Twitter;
using OAuthTwitter;
using System.Web.Script.Serialization;
using System.Security.Cryptography;

namespace twitterapitest
{
  public partial class Form1 : Form
  {
    /// <summary>
    /// 発言投稿 WebRequest のコールバック
    /// </summary>
    /// <param name="_code">WebRquest の処理結果を示す code (HTTP Request 的に使い回し)</param>
    /// <param name="_res">WebRequestの処理結果の文字列情報</param>
    /// <param name="_params">WebRequest の送信時に与えたパラメータ</param>
    public void StatusUpdateCallback(int _code, string _res, Object _params)
    {
      // Any exception in the success path re-enables the post button and the text box, so the user
      // is never left with a disabled compose area; the finally block reports the code to
      // UpdateServerStatus whatever happens.
      try
      {
        // A code of 200 is the only success case. _params holds the text that was posted.
        if (_code == 200)
        {
          // ダイレクトメッセージか発言か
          if (directmessage_to == "")
          {
            // An empty directmessage_to means a normal post. DirectMessageMode is the only place
            // here that fills it.
            StatusPush("つぶやきを送信しました");
            tweets_count++;

            // #ハッシュタグを抜き出す
            System.Collections.ArrayList hashtag = SearchHashTag(_params.ToString());
            // Every hashtag found in the posted text is added to hashtag_history, duplicates
            // included.
            foreach (string h in hashtag)
            {
              hashtag_history.Add(h);
            }
            hashtag.Clear();

            // lv_replies から会話した人たちを探してカウントを増やす
            if (reply_to_ids.Count <= 0)
            {
              // reply_to_ids is empty only when no reply mode filled it, so the targets are taken
              // from the @names in the text instead. Substring(1) drops each match's first
              // character before the screen-name lookup, and names that aren't in userlist are
              // skipped.
              System.Collections.ArrayList user_id_list = SearchScreenName(_params.ToString());
              foreach (string u in user_id_list)
              {
                int n = userlist.SearchByScreenName(u.Substring(1));
                if (n >= 0)
                {
                  reply_to_ids.Add(((TwitterUserInfo)userlist.user_list[n]).user_info.id);
                }
              }
              user_id_list.Clear();
            }

            // Each known target gets its reply_count raised by one. Only the user list row is
            // refreshed; the false argument leaves the timeline rows alone.
            foreach (string id in reply_to_ids)
            {
              int n = userlist.Search(id);
              if (n >= 0)
              {
                ((TwitterUserInfo)userlist.user_list[n]).reply_count++;
                SyncUserListItem(userlist, id, false); // TimeLine の方は不要
              }
            }
          }
          else
          {
            StatusPush("ダイレクトメッセージを送信しました");
            dm_count++;

            // With the user stream on, no separate fetch of sent messages is started from here.
            if (!options.user_stream_enable)
            {
              // ダイレクト送信メッセージを取り込み
              Thread thread = new Thread(new ThreadStart(GetSendDirectMessageThread));
              // The fetch runs on its own thread so the UI callback returns at once.
              thread.Start();
            }
          }

          // 総投稿文字数
          send_chars += _params.ToString().Length;

          // タイムラインを手動更新
          if (options.get_timeline_reload)
          {
            reload_main_timeline = true;
          }
          if (options.get_reply_reload)
          {
            reload_reply_timeline = true;
          }

          // StatusUpdate has to run before EndUpdate because it reads directmessage_to to pick the
          // DM or normal title, and EndUpdate clears that field to "".
          StatusUpdate(_params.ToString());
          EndUpdate();

        }
        else
        {
          // On failure the text stays in the box and the controls are re-enabled, so the user can
          // try again without retyping.
          StatusPush("送信エラー: " + TwAPIReturnCodeString(_code));
          btn_status_update.Enabled = true;
          txt_status_update.Enabled = true;
        }
      }
      catch (Exception)
      {
        btn_status_update.Enabled = true;
        txt_status_update.Enabled = true;
      }
      finally
      {
        UpdateServerStatus(_code);
      }
    }

    /// <summary>
    /// 発言削除の WebRequest 送信時に使うコールバック関数
    /// </summary>
    /// <param name="_code">WebRquest の処理結果を示す code (HTTP Request 的に使い回し)</param>
    /// <param name="_res">WebRequestの処理結果の文字列情報</param>
    /// <param name="_params">WebRequest の送信時に与えたパラメータ</param>
    public void StatusRemoveCallback(int _code, string _res, Object _params)
    {
      // _params is the deleted status id. The row is taken out of each in-memory timeline and then
      // out of each list view, and an unread count drops only where the removed row was unread.
      if (_code == 200)
      {
        // 全てのタイムラインから削除された Status を削除
        friend_timeline.Remove(_params.ToString());
        timeline_archives.Remove(_params.ToString());
        timeline_favorites.Remove(_params.ToString());
        timeline_replies.Remove(_params.ToString());
        bool is_not_read;
        // is_not_read comes back from each list view deletion; for the friend list it decides
        // caption 0.
        TimeLineListViewDeleteStatusById(lv_friend_tl, _params.ToString(), out is_not_read);
        if (is_not_read)
        {
          friend_timeline.NotReadCountMinus(1);
          StaticTabPageCaptionCheck(0);
        }
        // The same is_not_read variable is reused here, so only the result from lv_replies (the
        // last of these three calls) decides the reply count and caption 1.
        TimeLineListViewDeleteStatusById(lv_archives, _params.ToString(), out is_not_read);
        TimeLineListViewDeleteStatusById(lv_favorite, _params.ToString(), out is_not_read);
        TimeLineListViewDeleteStatusById(lv_replies, _params.ToString(), out is_not_read);
        if (is_not_read)
        {
          timeline_replies.NotReadCountMinus(1);
          StaticTabPageCaptionCheck(1);
        }
        ((Filter)filter[0]).timeline.Remove(_params.ToString());
        TimeLineListViewDeleteStatusById(lv_free_keyword, _params.ToString(), out is_not_read);
        if (is_not_read)
        {
          ((Filter)filter[0]).timeline.NotReadCountMinus(1);
          StaticTabPageCaptionCheck(5);
        }
        for (int i = 1; i < filter.Count; i++)
        {
          ((Filter)filter[i]).timeline.Remove(_params.ToString());
          TimeLineListViewDeleteStatusById(((Filter)filter[i]).listview, _params.ToString(), out is_not_read);
          if (is_not_read)
          {
            ((Filter)filter[i]).timeline.NotReadCountMinus(1);
            UserTabPageCaptionCheck(i - 1);
          }
        }

        // The own-tweet count is held only as label text. If the text doesn't parse, TryParse
        // leaves 0 and the label becomes "-1"; "12" becomes "11".
        int my_tweets = 0;
        int.TryParse(lb_my_tweets.Text, out my_tweets);
        lb_my_tweets.Text = (my_tweets - 1).ToString();

        StatusPush("発言を削除しました"); // 結果はチェックしていない
        RefreshListView();

      }
      else
      {
        StatusPush("発言削除エラー: " + TwAPIReturnCodeString(_code));
      }
    }

    /// <summary>
    /// Does the same local removal as StatusRemoveCallback without a web request, for a deletion
    /// reported from elsewhere. _user_id decides whether the own-tweet count and the message are
    /// touched.
    /// </summary>
    public void StatusRemove(string _user_id, string _status_id)
    {
      // 全てのタイムラインから削除された Status を削除
      friend_timeline.Remove(_status_id);
      timeline_archives.Remove(_status_id);
      timeline_favorites.Remove(_status_id);
      timeline_replies.Remove(_status_id);
      bool is_not_read;
      TimeLineListViewDeleteStatusById(lv_friend_tl, _status_id, out is_not_read);
      if (is_not_read)
      {
        friend_timeline.NotReadCountMinus(1);
        StaticTabPageCaptionCheck(0);
      }
      TimeLineListViewDeleteStatusById(lv_archives, _status_id, out is_not_read);
      TimeLineListViewDeleteStatusById(lv_favorite, _status_id, out is_not_read);
      TimeLineListViewDeleteStatusById(lv_replies, _status_id, out is_not_read);
      if (is_not_read)
      {
        timeline_replies.NotReadCountMinus(1);
        StaticTabPageCaptionCheck(1);
      }
      ((Filter)filter[0]).timeline.Remove(_status_id);
      TimeLineListViewDeleteStatusById(lv_free_keyword, _status_id, out is_not_read);
      if (is_not_read)
      {
        ((Filter)filter[0]).timeline.NotReadCountMinus(1);
        StaticTabPageCaptionCheck(5);
      }
      for (int i = 1; i < filter.Count; i++)
      {
        ((Filter)filter[i]).timeline.Remove(_status_id);
        TimeLineListViewDeleteStatusById(((Filter)filter[i]).listview, _status_id, out is_not_read);
        if (is_not_read)
        {
          ((Filter)filter[i]).timeline.NotReadCountMinus(1);
          UserTabPageCaptionCheck(i - 1);
        }
      }

      // Only a status owned by the signed-in user lowers the own-tweet count.
      if (_user_id == my_data.id)
      {
        int my_tweets = 0;
        int.TryParse(lb_my_tweets.Text, out my_tweets);
        lb_my_tweets.Text = (my_tweets - 1).ToString();

        StatusPush("発言を削除しました"); // 結果はチェックしていない
      }

      RefreshListView();
    }

    /// <summary>
    /// ダイレクトメッセージ削除の WebRequest 送信時に使うコールバック関数
    /// </summary>
    /// <param name="_code">WebRquest の処理結果を示す code (HTTP Request 的に使い回し)</param>
    /// <param name="_res">WebRequestの処理結果の文字列情報</param>
    /// <param name="_params">WebRequest の送信時に与えたパラメータ</param>
    public void DirectMessageRemoveCallback(int _code, string _res, Object _params)
    {
      // _params is the direct message id. It is matched against column 0 of lv_directmessage and
      // against the id of each item in direct_message.
      if (_code == 200)
      {
        // listview の dm を削除
        foreach (ListViewItem lvi in lv_directmessage.Items)
        {
          if (_params.ToString() == lvi.SubItems[0].Text)
          {
            // 未読の場合、カウンタを減らす
            if (lvi.SubItems[8].Text != "")
            {
              if (0 < dm_not_read_count)
              {
                dm_not_read_count--;
              }
              StaticTabPageCaptionCheck(4);
            }
            // The loop ends right after the removal, so enumeration never goes on over the changed
            // collection.
            lv_directmessage.Items.Remove(lvi);
            break;
          }
        }

        // direct_message からも削除
        foreach (TwitterDirectMessage dm in direct_message)
        {
          if (dm.id == _params.ToString())
          {
            // Same rule as above: break at once after removing from the collection being looped
            // over.
            direct_message.Remove(dm);
            break;
          }
        }

        StatusPush("ダイレクトメッセージを削除しました"); // 結果はチェックしていない
        lv_directmessage.Refresh();
      }
      else
      {
        StatusPush("ダイレクトメッセージ削除エラー: " + TwAPIReturnCodeString(_code));
      }
    }

    /// <summary>
    /// Local removal of a direct message without a web request. The status bar message shows only
    /// when the given user is the signed-in user.
    /// </summary>
    public void DirectMessageRemove(string _user_id, string _dm_id)
    {
      // listview の dm を削除
      foreach (ListViewItem lvi in lv_directmessage.Items)
      {
        if (_dm_id == lvi.SubItems[0].Text)
        {
          // 未読の場合、カウンタを減らす
          if (lvi.SubItems[8].Text != "")
          {
            if (0 < dm_not_read_count)
            {
              dm_not_read_count--;
            }
            StaticTabPageCaptionCheck(4);
          }
          lv_directmessage.Items.Remove(lvi);
          break;
        }
      }

      // direct_message からも削除
      foreach (TwitterDirectMessage dm in direct_message)
      {
        if (dm.id == _dm_id)
        {
          direct_message.Remove(dm);
          break;
        }
      }

      if (_user_id == my_data.id)
      {
        StatusPush("ダイレクトメッセージを削除しました"); // 結果はチェックしていない
      }
      lv_directmessage.Refresh();
    }

    /// <summary>
    /// An empty column 10 means an ordinary status, so the author is taken from columns 0 to 2.
    /// Otherwise the row is a retweet and the reply goes to the retweeted status and its author in
    /// columns 10 to 12. Either way the author's user id is added to reply_to_ids, which
    /// StatusUpdateCallback later uses to raise reply counts.
    /// </summary>
    private void ReplyMode(ListViewItem _lvi)
    {
      if (_lvi.SubItems[10].Text == "")
      {
        pic_reply_icon.Image = icon_list[_lvi.SubItems[2].Text, _lvi.SubItems[4].Text].icon;
        lb_reply_target.Text = _lvi.SubItems[2].Text + " へ返信する";
        lb_reply_status.Text = _lvi.SubItems[6].Text;
        pn_reply_info.Visible = true;
        reply_to_id = _lvi.SubItems[0].Text;
        directmessage_to = "";
        // The text is replaced, not appended to, so any draft in the box is lost.
        txt_status_update.Text = "@" + _lvi.SubItems[2].Text + " ";
        reply_to_ids.Add(_lvi.SubItems[1].Text);
      }
      else
      {
        pic_reply_icon.Image = icon_list[_lvi.SubItems[12].Text, _lvi.SubItems[4].Text].icon;
        lb_reply_target.Text = _lvi.SubItems[12].Text + " へ返信する";
        lb_reply_status.Text = _lvi.SubItems[6].Text;
        pn_reply_info.Visible = true;
        reply_to_id = _lvi.SubItems[10].Text;
        directmessage_to = "";
        txt_status_update.Text = "@" + _lvi.SubItems[12].Text + " ";
        reply_to_ids.Add(_lvi.SubItems[11].Text);
      }
      // Mode 1 is a reply; UpdateTweetsCounter takes the footer into account for it.
      tweets_mode = 1;
      UpdateTweetsCounter();
      txt_status_update.Focus();
      // The caret goes after "@name " so typing continues the reply.
      txt_status_update.SelectionStart = txt_status_update.Text.Length;
      txt_status_update.SelectionLength = 0;
    }

    private void MultiReplyMode(ArrayList _user_id_list)
    {
      // The text starts with ". " rather than "@".
      string user_ids = ". ";
      foreach (string user_id in _user_id_list)
      {
        user_ids += "@" + user_id + " ";
        int n = userlist.SearchByScreenName(user_id);
        if (n >= 0)
        {
          reply_to_ids.Add(((TwitterUserInfo)userlist.user_list[n]).user_info.id);
        }
      }
      txt_status_update.Text = user_ids;
      // Mode 2 is the reply to several users. reply_to_id is left as it was.
      tweets_mode = 2;
      UpdateTweetsCounter();
      txt_status_update.Focus();
      txt_status_update.SelectionStart = txt_status_update.Text.Length;
      txt_status_update.SelectionLength = 0;
    }

    private void ReTweetMode(ListViewItem _lvi)
    {
      if (_lvi.SubItems[10].Text == "")
      {
        pic_reply_icon.Image = icon_list[_lvi.SubItems[2].Text, _lvi.SubItems[4].Text].icon;
        lb_reply_target.Text = _lvi.SubItems[2].Text + " の発言を引用する";
        lb_reply_status.Text = _lvi.SubItems[6].Text;
        pn_reply_info.Visible = true;
        directmessage_to = "";
        if (options.quotemode == 1)
        {
          tweets_mode = 6;
          reply_to_id = _lvi.SubItems[0].Text;
          txt_status_update.Text = "QT @" + _lvi.SubItems[2].Text + ": " + _lvi.SubItems[6].Text;
        }
        else
        {
          tweets_mode = 5;
          reply_to_id = "";
          txt_status_update.Text = "RT @" + _lvi.SubItems[2].Text + ": " + _lvi.SubItems[6].Text;
        }
        reply_to_ids.Add(_lvi.SubItems[1].Text);
      }
      else
      {
        pic_reply_icon.Image = icon_list[_lvi.SubItems[12].Text, _lvi.SubItems[4].Text].icon;
        lb_reply_target.Text = _lvi.SubItems[12].Text + " の発言を引用する";
        lb_reply_status.Text = _lvi.SubItems[6].Text;
        pn_reply_info.Visible = true;
        directmessage_to = "";
        if (options.quotemode == 1)
        {
          tweets_mode = 6;
          reply_to_id = _lvi.SubItems[10].Text;
          txt_status_update.Text = "QT @" + _lvi.SubItems[12].Text + ": " + _lvi.SubItems[6].Text;
        }
        else
        {
          tweets_mode = 5;
          reply_to_id = "";
          txt_status_update.Text = "RT @" + _lvi.SubItems[12].Text + ": " + _lvi.SubItems[6].Text;
        }
        reply_to_ids.Add(_lvi.SubItems[11].Text);
      }
      UpdateTweetsCounter();
      txt_status_update.Focus();
      // The caret goes to the start so a comment can be typed before the quoted text.
      txt_status_update.SelectionStart = 0;
      txt_status_update.SelectionLength = 0;
    }

    /// <summary>
    /// The icon is set only when the user id is in userlist; otherwise the picture box keeps
    /// whatever it showed before.
    /// </summary>
    private void DirectMessageMode(string _user_id, string _screen_name, string _text)
    {
      int n = userlist.Search(_user_id);
      if (n >= 0)
      {
        pic_reply_icon.Image = icon_list[_screen_name, UserIconCacheName(_screen_name, ((TwitterUserInfo)userlist.user_list[n]).user_info.profile_image_url)].icon;
      }
      lb_reply_target.Text = _screen_name + " へダイレクトメッセージを送る";
      lb_reply_status.Text = _text;
      pn_reply_info.Visible = true;
      reply_to_id = "";
      // A non-empty directmessage_to is what StatusUpdateCallback and StatusUpdate use to tell a
      // DM from a post.
      directmessage_to = _user_id;
      txt_status_update.Clear();
      tweets_mode = 3;
      UpdateTweetsCounter();
      txt_status_update.Focus();
      txt_status_update.SelectionStart = txt_status_update.Text.Length;
      txt_status_update.SelectionLength = 0;
      // The purple "send" button marks DM mode; EndUpdate puts back the normal colour and "tweet"
      // text.
      btn_status_update.ForeColor = System.Drawing.Color.MediumPurple;
      btn_status_update.Text = "send";
    }

    private void StatusUpdate(string _status)
    {
      if (directmessage_to == "")
      {
        // The window title shows at most 20 characters of the post, with TwitterUtil.CutString
        // adding "..." as the suffix.
        this.Text = my_data.screen_name + ": " + TwitterUtil.CutString(_status, 20, "...") + " - " + app_name + " " + app_version;
        txt_status_info.Text = _status;
      }
      else
      {
        this.Text = my_data.screen_name + "[DM]: " + TwitterUtil.CutString(_status, 20, "...") + " - " + app_name + " " + app_version;
        txt_status_info.Text = "[DM]" + _status;
      }
      txt_status_update.Clear();
    }

    /// <summary>
    /// Resets every piece of compose state that the mode methods set, and disposes any image
    /// previewed for upload. The post button is left disabled. Exceptions here are swallowed, so a
    /// failure part way leaves the rest of the reset undone.
    /// </summary>
    private void EndUpdate()
    {
      // 後始末
      try
      {
        tweets_mode = (Int32)TWEETS_MODE.MODE_NORMAL;
        pn_reply_info.Visible = false;
        pn_twitpic_info.Visible = false;
        btn_status_update.ForeColor = System.Drawing.SystemColors.ControlText;
        btn_status_update.Text = "tweet";
        btn_status_update.Enabled = false;
        txt_status_update.Clear();
        txt_status_update.Enabled = true;
        reply_to_id = "";
        reply_to_ids.Clear();
        directmessage_to = "";
        twitpic_image_path = "";
        if (pic_twitpic_image.Image != null)
        {
          // The image is disposed before the reference is cleared, which releases the bitmap and
          // the file it came from.
          pic_twitpic_image.Image.Dispose();
          pic_twitpic_image.Image = null;
        }
        UpdateTweetsCounter();

        // opt: 投稿一段落後、ポストボックスにフォーカスを置くかどうか
        if (options.post_focus)
        {
          txt_status_update.Focus();
        }
      }
      catch (Exception)
      {
      }
    }

    /// <summary>
    /// Returns and shows 140 minus the text length. In modes 0 to 2 a non-empty footer costs its
    /// length plus one more character. Example: 100 characters of text and a 10-character footer
    /// give 140 - 100 - 10 - 1 = 29. The result can be negative.
    /// </summary>
    private int UpdateTweetsCounter()
    {
      int n = 140 - txt_status_update.Text.Length;

      // The compiler requires distinct case labels, so the values of MODE_NORMAL and
      // MODE_TWITTERPIC cannot be any of 1, 2, 3, 5 or 6.
      switch (tweets_mode)
      {
      case (Int32)TWEETS_MODE.MODE_NORMAL: // 通常発言
        if (options.footer.Length > 0)
        {
          n = 140 - txt_status_update.Text.Length - options.footer.Length - 1;
        }
        break;

      case 1: // 返信
        if (options.footer.Length > 0)
        {
          n = 140 - txt_status_update.Text.Length - options.footer.Length - 1;
        }
        break;

      case 2: // 複数ユーザ返信
        if (options.footer.Length > 0)
        {
          n = 140 - txt_status_update.Text.Length - options.footer.Length - 1;
        }
        break;

      // DMs, image posts and retweets leave the plain 140-based count, with no footer taken off.
      case 3: // ダイレクトメッセージ
        break;

      case (Int32)TWEETS_MODE.MODE_TWITTERPIC:
        break;

      case 5: // Retweet
        break;

      case 6: // 引用Retweet
        break;
      }
      lb_post_counter.Text = n.ToString();
      return n;
    }


    /// <summary>
    /// Cancelling a reply or DM is just the normal end-of-post reset.
    /// </summary>
    private void btn_reply_cancel_Click(object sender, EventArgs e)
    {
      EndUpdate();
    }

    private void ReTweetOfficial(string _status_id)
    {
      // Only the OK button sends the request. No parameter is passed, so the callback doesn't know
      // which status was retweeted.
      if (DialogResult.OK == MessageBox.Show("この発言を Retweet しますか？", "Retweet", MessageBoxButtons.OKCancel, MessageBoxIcon.Question))
      {
        ta_post.statuses_retweet(
          _status_id,
          this,
          new WebPostRequestCallback(ReTweetOfficialCallback),
          null);
      }
    }

    private void ReTweetOfficialCallback(int _code, string _res, Object _params)
    {
      if (_code == 200)
      {
        StatusPush("発言を Retweet しました");

        // Without the user stream, the retweet history is fetched on a new thread so the new
        // retweet shows up without waiting for a reload.
        if (!options.user_stream_enable)
        {
          // Retweet を即表示
          Thread thread = new Thread(new ThreadStart(GetRetweetHistoryThread));
          thread.Start();
        }
      }
      else
      {
        StatusPush("Retweet 処理でエラーが発生しました: " + TwAPIReturnCodeString(_code));
      }
      UpdateServerStatus(_code);
    }

    /// <summary>
    /// For retweet rows the retweeted status id in column 10 is used. With the user stream on,
    /// requests are sent with no callback, so nothing here marks the rows locally. An exception
    /// stops the loop, and the remaining selected items are not sent.
    /// </summary>
    private void SendFavorites(ListView.SelectedListViewItemCollection _item_list, bool _fav)
    {
      try
      {
        string status_id;
        foreach (ListViewItem lvi in _item_list)
        {
          status_id = lvi.SubItems[0].Text;
          if (lvi.SubItems[10].Text != "")
          {
            status_id = lvi.SubItems[10].Text;
          }
          if (options.user_stream_enable)
          {
            if (_fav)
            {
              ta_post.favorites_create(status_id, null, null, null);
            }
            else
            {
              ta_post.favorites_destroy(status_id, null, null, null);
            }
          }
          else if (_fav)
          {
            ta_post.favorites_create(status_id, this, new WebPostRequestCallback(FavoritesSetCallback), status_id);
          }
          else
          {
            ta_post.favorites_destroy(status_id, this, new WebPostRequestCallback(FavoritesRemoveCallback), status_id);
          }
        }
      }
      catch (Exception)
      {
        StatusPush("お気に入り設定処理でエラーが発生しました");
      }
    }

    /// <summary>
    /// お気に入り設定/解除 リクエストのコールバック関数
    /// </summary>
    /// <param name="_code">WebRquest の処理結果を示す code (HTTP Request 的に使い回し)</param>
    /// <param name="_res">WebRequestの処理結果の文字列情報</param>
    /// <param name="_params">WebRequest の送信時に与えたパラメータ</param>
    private void FavoritesSetCallback(int _code, string _res, Object _params)
    {
      // _params is the status id that was favourited. Each list view and timeline gets the mark,
      // filter[0] included.
      if (_code == 200)
      {
        // lv_friend_tl からも同一のものを検索してセットする (SearchOnLoad による遅延を回避する)
        SetFavorites(lv_friend_tl, _params.ToString(), true);
        friend_timeline.SetFavorites(_params.ToString(), true);
        SetFavorites(lv_replies, _params.ToString(), true);
        timeline_replies.SetFavorites(_params.ToString(), true);
        SetFavorites(lv_archives, _params.ToString(), true);
        timeline_archives.SetFavorites(_params.ToString(), true);
        foreach (Filter f in filter)
        {
          SetFavorites(f.listview, _params.ToString(), true);
          f.timeline.SetFavorites(_params.ToString(), true);
        }

        // お気に入りをセットしたらすぐに表示する
        foreach (ListViewItem lvi in lv_friend_tl.Items)
        {
          // The new favourite row is built only from lv_friend_tl. If the status isn't there,
          // nothing is added to lv_favorite or timeline_favorites, and fav_count stays the same.
          if (lvi.SubItems[0].Text == _params.ToString())
          {
            // A match on column 0 converts the row directly; a match on column 10 converts it as a
            // retweet.
            ListViewItem fav = ConvertTimeLineItem(lvi);
            lv_favorite.Items.Insert(0, fav);
            timeline_favorites.Add(friend_timeline.Search(_params.ToString()));

            fav_count++;
            break;
          }
          else if (lvi.SubItems[10].Text == _params.ToString())
          {
            ListViewItem fav = ConvertTimeLineItemFromRetweet(lvi);
            lv_favorite.Items.Insert(0, fav);
            timeline_favorites.Add(friend_timeline.Search(_params.ToString()));

            fav_count++;
            break;
          }
        }
      }
      else
      {
        StatusPush("お気に入り設定エラー: " + TwAPIReturnCodeString(_code));
      }
      this.UpdateServerStatus(_code);
    }

    /// <summary>
    /// お気に入り設定/解除 リクエストのコールバック関数
    /// </summary>
    /// <param name="_code">WebRquest の処理結果を示す code (HTTP Request 的に使い回し)</param>
    /// <param name="_res">WebRequestの処理結果の文字列情報</param>
    /// <param name="_params">WebRequest の送信時に与えたパラメータ</param>
    private void FavoritesRemoveCallback(int _code, string _res, Object _params)
    {
      // Clears the mark everywhere, then removes the row from lv_favorite, which is matched only
      // on column 0.
      if (_code == 200)
      {
        // lv_friend_tl からも同一のものを検索してセットする (SearchOnLoad による遅延を回避する)
        SetFavorites(lv_friend_tl, _params.ToString(), false);
        friend_timeline.SetFavorites(_params.ToString(), false);
        SetFavorites(lv_replies, _params.ToString(), false);
        timeline_replies.SetFavorites(_params.ToString(), false);
        SetFavorites(lv_archives, _params.ToString(), false);
        timeline_archives.SetFavorites(_params.ToString(), false);
        foreach (Filter f in filter)
        {
          SetFavorites(f.listview, _params.ToString(), false);
          f.timeline.SetFavorites(_params.ToString(), false);
        }

        // お気に入りを解除したら消す
        foreach (ListViewItem lvi in lv_favorite.Items)
        {
          if (lvi.SubItems[0].Text == _params.ToString())
          {
            lv_favorite.Items.Remove(lvi);
            timeline_favorites.Remove(_params.ToString());

            fav_count--;
            break;
          }
        }
      }
      else
      {
        StatusPush("お気に入り解除エラー: " + TwAPIReturnCodeString(_code));
      }
      this.UpdateServerStatus(_code);
    }

    /// <summary>
    /// Applies a favourite change reported for _status_id without a request, with the same list
    /// updates as the two callbacks above; _setfav picks adding or removing the lv_favorite row.
    /// </summary>
    private void FavoritesFromYou(string _status_id, bool _setfav)
    {
      // lv_friend_tl からも同一のものを検索してセットする (SearchOnLoad による遅延を回避する)
      SetFavorites(lv_friend_tl, _status_id, _setfav);
      friend_timeline.SetFavorites(_status_id, _setfav);
      SetFavorites(lv_replies, _status_id, _setfav);
      timeline_replies.SetFavorites(_status_id, _setfav);
      SetFavorites(lv_archives, _status_id, _setfav);
      timeline_archives.SetFavorites(_status_id, _setfav);
      foreach (Filter f in filter)
      {
        SetFavorites(f.listview, _status_id, _setfav);
        f.timeline.SetFavorites(_status_id, _setfav);
      }

      // お気に入りをセットしたらすぐに表示する
      if (_setfav)
      {
        foreach (ListViewItem lvi in lv_friend_tl.Items)
        {
          if (lvi.SubItems[0].Text == _status_id)
          {
            ListViewItem fav = ConvertTimeLineItem(lvi);
            lv_favorite.Items.Insert(0, fav);
            timeline_favorites.Add(friend_timeline.Search(_status_id));

            fav_count++;
            break;
          }
          else if (lvi.SubItems[10].Text == _status_id)
          {
            ListViewItem fav = ConvertTimeLineItemFromRetweet(lvi);
            lv_favorite.Items.Insert(0, fav);
            timeline_favorites.Add(friend_timeline.Search(_status_id));

            fav_count++;
            break;
          }
        }
      }
      // お気に入りを Reset したらすぐに消す
      else
      {
        foreach (ListViewItem lvi in lv_favorite.Items)
        {
          if (lvi.SubItems[0].Text == _status_id)
          {
            lv_favorite.Items.Remove(lvi);
            timeline_favorites.Remove(_status_id);

            fav_count--;
            break;
          }
        }
      }
    }

    /// <summary>
    /// お気に入りの場合の桃色塗り付け
    /// </summary>
    /// <param name="_lv">桃色塗り付けをする ListView</param>
    /// <param name="_status_id">塗り付けする ListView Item の ID</param>
    /// <param name="_fav">お気に入りかどうか</param>
    private void SetFavorites(ListView _lv, string _status_id, bool _fav)
    {
      foreach (ListViewItem lvi in _lv.Items)
      {
        // The row matches either by its own id or by the id in column 10. Column 17 holds "o" for
        // a favourite.
        if (lvi.SubItems[0].Text == _status_id || lvi.SubItems[10].Text == _status_id)
        {
          lvi.SubItems[17].Text = _fav ? "o" : "";
        }
      }
    }

    /// <summary>
    /// The delegate takes no arguments, because PostToTwitpicThread calls it through Invoke with
    /// none.
    /// </summary>
    public delegate void PostToTwitpicCallback();

    /// <summary>
    /// The four arguments go in one object array, whose order must match the indices that
    /// PostToTwitpicThread unpacks.
    /// </summary>
    private void PostToTwitpic(TwitterAPIAccess _ta, string _comment, string _image_path, PostToTwitpicCallback _callback)
    {
      Thread thread = new Thread(PostToTwitpicThread);
      thread.Start(new object[]{ _ta, _comment, _image_path, _callback });
    }

    private void PostToTwitpicThread(object _args)
    {
      TwitterAPIAccess k_ta_post = (TwitterAPIAccess)((object[])_args)[0];
      string k_message = (string)((object[])_args)[1];
      string k_filepath = (string)((object[])_args)[2];
      Delegate k_callback = (Delegate)((object[])_args)[3];

      // The request body is three parts written in order: the file part header, the raw file
      // bytes, then the other form fields ending with the closing boundary. The form fields carry
      // the consumer and token values from _ta's oauth object, and the message text.
      try
      {
        // OAuth 認証で twitpic 投稿するバージョン
        // image mime は固定
        string k_boundary = Guid.NewGuid().ToString();
        string k_url = oAuthTwitter.MapUrl("http://api.twitpic.com/1/uploadAndPost.xml");

        // リ クエストの生成
        HttpWebRequest req = (HttpWebRequest)WebRequest.Create(k_url);
        req.PreAuthenticate = true;
        req.AllowWriteStreamBuffering = true;
        // The boundary in the Content-Type header has to match the one used to separate the parts
        // in the body.
        req.ContentType = string.Format("multipart/form-data; boundary={0}", k_boundary);
        req.Method = "POST";

        string k_boundaryStr = string.Format("--{0}", k_boundary);
        string k_boundaryEndStr = string.Format("--{0}--", k_boundary);

        // ファイル部分のヘッダ
        StringBuilder k_body_header_secret = new StringBuilder();
        k_body_header_secret.AppendLine(k_boundaryStr);
        k_body_header_secret.AppendLine(string.Format("Content-Disposition: file; name=\"media\"; filename=\"{0}\"", Path.GetFileName(k_filepath)));
        k_body_header_secret.AppendLine("Content-Type: application/octet-stream");
        k_body_header_secret.AppendLine();

        // ファイル以外のデータ
        StringBuilder k_body_header = new StringBuilder();
        // The leading blank line ends the line holding the file bytes before the next boundary
        // begins.
        k_body_header.AppendLine();
        k_body_header.AppendLine(k_boundaryStr);
        k_body_header.AppendLine("Content-Disposition: form-data; name=\"key\"");
        k_body_header.AppendLine();
        k_body_header.AppendLine("YOUR_TWITPIC_API_KEY");
        k_body_header.AppendLine(k_boundaryStr);
        k_body_header.AppendLine("Content-Disposition: form-data; name=\"consumer_token\"");
        k_body_header.AppendLine();
        k_body_header.AppendLine(k_ta_post.oauth.ConsumerKey);
        k_body_header.AppendLine(k_boundaryStr);
        k_body_header.AppendLine("Content-Disposition: form-data; name=\"consumer_secret\"");
        k_body_header.AppendLine();
        k_body_header.AppendLine(k_ta_post.oauth.ConsumerSecret);
        k_body_header.AppendLine(k_boundaryStr);
        k_body_header.AppendLine("Content-Disposition: form-data; name=\"oauth_token\"");
        k_body_header.AppendLine();
        k_body_header.AppendLine(k_ta_post.oauth.Token);
        k_body_header.AppendLine(k_boundaryStr);
        k_body_header.AppendLine("Content-Disposition: form-data; name=\"oauth_secret\"");
        k_body_header.AppendLine();
        k_body_header.AppendLine(k_ta_post.oauth.TokenSecret);
        k_body_header.AppendLine(k_boundaryStr);
        k_body_header.AppendLine("Content-Disposition: form-data; name=\"message\"");
        k_body_header.AppendLine();
        // The message is trimmed before it is sent.
        k_body_header.AppendLine(k_message.Trim());
        k_body_header.AppendLine(k_boundaryEndStr);

        // ファイル部分のヘッダをUTF-8でエンコード
        byte[] content_header_secret = Encoding.UTF8.GetBytes(k_body_header_secret.ToString());
        // バイナリファイルをbyte[]で取得
        byte[] b_content = File.ReadAllBytes(k_filepath);
        // ファイル以外のデータをUTF-8でエンコード
        byte[] content_header = Encoding.UTF8.GetBytes(k_body_header.ToString());

        // ContentLength has to equal the sum of the three byte arrays written below, or the
        // request stream rejects the write or the request is incomplete.
        req.ContentLength = content_header_secret.Length + b_content.Length + content_header.Length;
        using (Stream newStream = req.GetRequestStream())
        {
          newStream.Write(content_header_secret, 0, content_header_secret.Length);
          newStream.Write(b_content, 0, b_content.Length);
          newStream.Write(content_header, 0, content_header.Length);
        }

        // レ スポンスの受信
        using (var resHttp = (HttpWebResponse)req.GetResponse())
        {
          // GetResponse throws a WebException for HTTP error statuses, so this branch sees only
          // responses that didn't throw. These results go to statusbar_text_stack, while the error
          // paths below call StatusPush.
          if (resHttp.StatusCode == HttpStatusCode.OK)
          {
            statusbar_text_stack.Add("画像を投稿しました");
          }
          else
          {
            statusbar_text_stack.Add("画像の投稿に失敗しました");
          }
        }
      }
      catch (WebException we)
      {
        // When the server answered, its status code is shown and the response is closed; otherwise
        // a plain failure message is shown.
        HttpWebResponse res = we.Response as HttpWebResponse;
        if (res != null)
        {
          StatusPush("画像の投稿に失敗しました(" + res.StatusCode + ")");
          res.Close();
        }
        else
        {
          StatusPush("画像の投稿に失敗しました");
        }
      }
      catch (Exception)
      {
        StatusPush("画像の投稿に失敗しました");
      }
      finally
      {
        // Runs the callback on the UI thread through Control.Invoke, on success and on failure
        // alike.
        this.Invoke(k_callback);
      }
    }

    /// <summary>
    /// Callback for PostToTwitpic: resets the compose state, then sets the same reload flags as a
    /// normal post.
    /// </summary>
    private void PostToTwitpicFinish()
    {
      EndUpdate();

      // タイムラインを手動更新
      if (options.get_timeline_reload)
      {
        reload_main_timeline = true;
      }
      if (options.get_reply_reload)
      {
        reload_reply_timeline = true;
      }
    }

    /// <summary>
    /// jimmy 発言フィルタリングチェック
    /// </summary>
    /// <param name="_text">Post する文字列</param>
    /// <returns>true: フィルタリング有効, false: フィルタリング無効</returns>
    private bool JimmyCheck(string _text)
    {
      // Returns true only when jimmy_mode is on and a full-width backslash comes before a
      // full-width slash. "＼(^o^)／" gives 0 < 5, so true. With no slash, IndexOf returns -1 and
      // the test is false.
      if (!options.jimmy_mode) {
        return false;
      }
      return (_text.IndexOf("＼") >= 0 && _text.IndexOf("＼") < _text.IndexOf("／"));
    }

    /// <summary>
    /// 文字列から http:// または ttp:// で始まる URL を検索する
    /// </summary>
    /// <param name="_str">検索する文字列</param>
    /// <param name="_check_ttp">ttp:// による URL 検索も行う</param>
    /// <returns></returns>
    private ArrayList SearchUrl(string _str, bool _check_ttp)
    {
      ArrayList result = new ArrayList();
      Regex r = new Regex(@"h" + (_check_ttp ? "?" : "") + @"ttps?://([-_.!~*'()a-zA-Z0-9;/?:@&=+$,%#]+)");
      MatchCollection mc = r.Matches(_str, 0);
      foreach (Match m in mc)
      {
        result.Add(m.Value);
      }
      return result;
    }

    private ArrayList SearchUrlNotShorten(string _str)
    {
      ArrayList result = new ArrayList();
      int i = 0;
      bool ignore = false;
      Regex r = new Regex(@"https?://([-_.!~*'()a-zA-Z0-9;/?:@&=+$,%#]+)");
      MatchCollection mc = r.Matches(_str, 0);
      foreach (Match m in mc)
      {
        ignore = false;
        for (i = 0; i < short_url_domain.Length; i++)
        {
          if (m.Value.Contains(short_url_domain[i]))
          {
            ignore = true;
            break;
          }
        }
        // bit.ly http://j.mp/xxxxxx より長い場合だけ短縮 URL 化
        if (!ignore && m.Value.Length > ("http://j.mp/xxxxxx").Length)
        {
          result.Add(m.Value);
        }
      }
      return result;
    }

    /// <summary>
    /// URL を開く (確認あり)
    /// </summary>
    /// <param name="_url_list">確認する URL の List</param>
    private void OpenURL(ArrayList _url_list)
    {
      // URL が一個だけならチェックをかけてブラウザを開く
      if (_url_list.Count == 1)
      {
        // A URL starting with "ttp" came from SearchUrl with _check_ttp and gets its "h" back.
        string url = _url_list[0].ToString();
        if (url.IndexOf("ttp") == 0)
        {
          OpenUrlWithCheck("h" + url);
        }
        else
        {
          OpenUrlWithCheck(url);
        }
      }
      // 二個以上だったら OpenUrlForm を呼んで処理させる
      else if (_url_list.Count > 1)
      {
        // Empty entries are skipped, each URL is passed through UrlExpand, and the expanded list
        // is shown in OpenUrlForm. An empty list does nothing.
        ArrayList u = new ArrayList();
        foreach (string url in _url_list)
        {
          if (url != "")
          {
            if (url.IndexOf("ttp") == 0)
            {
              u.Add(UrlExpand("h" + url));
            }
            else
            {
              u.Add(UrlExpand(url));
            }
          }
        }
        if (u.Count > 0)
        {
          OpenUrlForm oufrm = new OpenUrlForm(u);
          // An Abort result from the form is reported as a failure to open.
          if (DialogResult.Abort == oufrm.ShowDialog())
          {
            StatusPush("URL を開けません");
          }
          oufrm.Dispose();
        }
        u.Clear();
      }
    }

    private void OpenUrlWithCheck(string _url)
    {
      try
      {
        if (options.check_redirect_url)
        {
          if (_url.IndexOf("http://bit.ly/") == 0 || _url.IndexOf("http://j.mp/") == 0)
          {
            string rtn_url = UrlExpand(_url);
            DialogResult dr = MessageBox.Show("この URL を開きますか？ " + rtn_url, "URL を開く", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            if (DialogResult.OK == dr)
            {
              System.Diagnostics.Process.Start(rtn_url);
            }
          }
          else
          {
            System.Diagnostics.Process.Start(_url);
          }
        }
        else
        {
          System.Diagnostics.Process.Start(_url);
        }
      }
      catch (Exception)
      {
        // Exceptions from UrlExpand or Process.Start are reported here.
        StatusPush("URL を開けません");
      }
    }

    /// <summary>
    /// Google 検索
    /// </summary>
    /// <param name="_search_str">検索キーワード</param>
    public void SearchByGoogle(string _search_str, string _cc)
    {
      // EscapeUriString leaves '#', ':', '@', '&' and '+' as they are, so they are replaced by hand
      // afterwards. Escaping has to come first, or the '%' in "%23" would itself be escaped.
      string search_str = Uri.EscapeUriString(_search_str);
      search_str = search_str.Replace("&", "%26");
      search_str = search_str.Replace("+", "%2B");
      search_str = search_str.Replace("#", "%23");
      search_str = search_str.Replace(":", "%3A");
      search_str = search_str.Replace("@", "%40");
      if (search_str.Length > 0)
      {
        // "ja" selects the Japanese Google domain; any other code uses google.com. An empty search
        // string opens nothing.
        switch (_cc)
        {
        case "ja":
          System.Diagnostics.Process.Start("http://www.google.co.jp/search?q=" + search_str);
          break;

        default:
          System.Diagnostics.Process.Start("http://www.google.com/search?q=" + search_str);
          break;
        }
      }
    }

    /// <summary>
    /// Wikipedia 検索
    /// </summary>
    /// <param name="_search_str">検索キーワード</param>
    public void SearchByWikipedia(string _search_str, string _cc)
    {
      // Removes #, <, >, [, ], |, { and }, then trims leading ':', ' ' and '_'. ": _Tokyo#x"
      // becomes "Tokyox" before it is escaped.
      string search_str = _search_str;
      search_str = search_str.Replace("#", "");
      search_str = search_str.Replace("<", "");
      search_str = search_str.Replace(">", "");
      search_str = search_str.Replace("[", "");
      search_str = search_str.Replace("]", "");
      search_str = search_str.Replace("|", "");
      search_str = search_str.Replace("{", "");
      search_str = search_str.Replace("}", "");
      search_str = search_str.TrimStart(": _".ToCharArray());
      search_str = Uri.EscapeUriString(search_str);

      // "ja" opens the Japanese Wikipedia and anything else the English one; nothing opens if the
      // cleaned string is empty.
      if (search_str.Length > 0)
      {
        switch (_cc)
        {
        case "ja":
          System.Diagnostics.Process.Start("http://ja.wikipedia.org/wiki/" + search_str);
          break;

        default:
          System.Diagnostics.Process.Start("http://en.wikipedia.org/wiki/" + search_str);
          break;
        }
      }
    }


    /// <summary>
    /// JimmyLighting.exe を起動
    /// </summary>
    private void Come_On_Jimmy()
    {
      // The relative path is resolved against the process's current directory, both for the
      // existence check and for the start.
      if (System.IO.File.Exists("data_files\\JimmyLightning.exe"))
      {
        System.Diagnostics.Process.Start("data_files\\JimmyLightning.exe");
      }
    }
  }
}

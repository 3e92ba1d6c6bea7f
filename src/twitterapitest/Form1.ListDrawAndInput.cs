/*
 * Paints the rows of three owner-drawn list views (direct messages, users and events) and runs the
 * tweet input box. Each draw handler fills the row background by selection and row parity, draws
 * the icon from icon_list, then places text and small images by options.list_type: 0 gives a
 * one-line row, any other value gives a name line, a right-aligned timestamp and a body below. The
 * input handlers keep the send button and counter label in step with the text, shorten URLs,
 * answer Ctrl shortcuts and switch into image posting. Sending goes to Twitpic when
 * twitpic_image_path is set, otherwise through SendUpdate as a reply, direct message or plain
 * update. The draw_point and draw_rect fields are shared scratch values that each handler sets
 * before every use.
 */
using System;
using System.Collections;
using System.IO;
using System.Xml.Serialization;
using System.Web;
using System.Windows.Forms;
using System.Drawing;
using System.Linq;

namespace twitterapitest
{
    public partial class Form1 : Form
    {
        #region UIイベントハンドラー


        /// <summary>
        /// Draws one direct-message row. Sub-item 2 is the sender shown in the username font, 3 is
        /// the second icon key, 5 is the name after " &gt;&gt; ", 6 is the body, 7 is the timestamp
        /// and 8 holds "o" to pick the unread font.
        /// </summary>
        private void DirectMessageList_DrawSubItem(object sender, System.Windows.Forms.DrawListViewItemEventArgs e)
        {
            // Colours start as the normal pair. Selection then replaces both brush and font
            // colour, while odd rows only swap the background, so rows 1, 3, 5… are banded.
            Brush back = backcolor_normal1;
            Brush fontcolor = fontcolor_normal;

            // The sender cast assumes the handler is attached only to a ListView; another sender
            // type would throw here.
            if (((ListView)sender).SelectedIndices.Contains(e.ItemIndex))
            {
                back = backcolor_selected;
                fontcolor = fontcolor_selected;
            }
            else if (e.ItemIndex % 2 == 1) back = backcolor_normal2;

            //####################################################################################
            if (tsukasa_flag == 2)
            {
                // When tsukasa_flag is 2 and the body contains the fixed word, the text colour
                // becomes MediumPurple, even on a selected row, because this runs after the
                // selection check.
                if (e.Item.SubItems[6].Text.IndexOf("つかさ") >= 0) fontcolor = System.Drawing.Brushes.MediumPurple;
            }

            // Clipping to the row keeps the icon, which can start above the row in list_type 0,
            // and long text from painting over neighbouring rows.
            e.Graphics.SetClip(e.Bounds);

            e.Graphics.FillRectangle(back, e.Bounds);

            // In list_type 0 the icon is drawn 12 pixels above the row top, so only its lower part
            // shows in the short row; other layouts draw it 1 pixel below the top.
            if (options.list_type == 0)
            {
                this.draw_point.X = e.Bounds.Left;
                this.draw_point.Y = e.Bounds.Top - 12;
            }
            else
            {
                this.draw_point.X = e.Bounds.Left;
                this.draw_point.Y = e.Bounds.Top + 1;
            }
            // icon_list is indexed by two strings, here the name in sub-item 2 and the key in
            // sub-item 3; the result's icon is drawn at draw_point.
            e.Graphics.DrawImage(icon_list[e.Item.SubItems[2].Text, e.Item.SubItems[3].Text].icon, this.draw_point);

            //###################################################################################
            // つかさ専用フィルター
            if (tsukasa_flag == 2)
            {
                e.Graphics.DrawImage(twitterapitest.Properties.Resources.ribbon, e.Bounds.Left, e.Bounds.Top);
            }

            if (options.list_type == 0)
            {
                // The name column starts at x = 50 and is 96 wide, so it ends at 146 and leaves a
                // 2-pixel gap before the body column at 148.
                this.draw_rect.X = 50;
                this.draw_rect.Y = e.Bounds.Top + 2;
                this.draw_rect.Width = 96;
                this.draw_rect.Height = 20;
                e.Graphics.DrawString(e.Item.SubItems[2].Text, font_username, fontcolor, this.draw_rect);

                // The body width is Right minus 145; with Right = 600 the rectangle is 455 wide
                // starting at 148, so it reaches 603 and the clip set above cuts off the overhang.
                this.draw_rect.X = 148;
                this.draw_rect.Y = e.Bounds.Top + 3;
                this.draw_rect.Width = e.Bounds.Right - 145;
                this.draw_rect.Height = 20;
                // JimmyCheck on the body chooses font_jimmy, and that choice wins over the unread
                // flag.
                if (!JimmyCheck(e.Item.SubItems[6].Text))
                {
                    // The text "o" in sub-item 8 marks the message as not read and draws it in
                    // font_notread; any other value uses font_maintext.
                    if (e.Item.SubItems[8].Text == "o") e.Graphics.DrawString(e.Item.SubItems[6].Text, font_notread, fontcolor, this.draw_rect);
                    else e.Graphics.DrawString(e.Item.SubItems[6].Text, font_maintext, fontcolor, this.draw_rect);
                }
                else
                {
                    e.Graphics.DrawString(e.Item.SubItems[6].Text, font_jimmy, fontcolor, this.draw_rect);
                }
            }
            else
            {
                // つんなようユーザー描画形式初期化
                this.draw_point.X = 50;
                // The multi-line layout writes the header at (50, Top + 2) as a point, so it is
                // not wrapped or cut to a column width.
                this.draw_point.Y = e.Bounds.Top + 2;
                e.Graphics.DrawString(e.Item.SubItems[2].Text + " >> " + e.Item.SubItems[5].Text, font_username, fontcolor, this.draw_point);

                // The timestamp uses a rectangle spanning the row width less 3 pixels with
                // rightalign_text, so it sits at the right edge on the same line as the header.
                e.Graphics.DrawString(e.Item.SubItems[7].Text, font_timestamp, fontcolor_timestamp, new Rectangle(e.Bounds.Left, e.Bounds.Top + 2, e.Bounds.Right - e.Bounds.Left - 3, 20), rightalign_text);

                // The body starts 20 pixels below the row top at x = 68; the height is Bottom
                // minus 21, an absolute bottom rather than a row height, so the rectangle reaches
                // past the row and the clip trims it.
                this.draw_rect.X = 68;
                this.draw_rect.Y = e.Bounds.Top + 20;
                this.draw_rect.Width = e.Bounds.Right - 65;
                this.draw_rect.Height = e.Bounds.Bottom - 21;
                if (!JimmyCheck(e.Item.SubItems[6].Text))
                {
                    if (e.Item.SubItems[8].Text == "o") e.Graphics.DrawString(e.Item.SubItems[6].Text, font_notread, fontcolor, this.draw_rect);
                    else e.Graphics.DrawString(e.Item.SubItems[6].Text, font_maintext, fontcolor, this.draw_rect);
                }
                else
                {
                    e.Graphics.DrawString(e.Item.SubItems[6].Text, font_jimmy, fontcolor, this.draw_rect);
                }
            }
        }

        /// <summary>
        /// Draws one user row. Sub-item 0 is compared with my_data.id, 1 and 2 are the two name
        /// forms, 3 is the second icon key, 4 is "o" for the lock image, 5 is the follow state, 13
        /// is "o" for the new-user mark, and 6–9, 11, 14 and 15 supply the text chosen by the sort
        /// column.
        /// </summary>
        private void UserList_DrawItem(object sender, System.Windows.Forms.DrawListViewItemEventArgs e)
        {
            Brush back = backcolor_normal1;
            Brush fontcolor = fontcolor_normal;

            // Colour precedence on unselected rows: the own row gets reply_to colours, others are
            // banded by parity, and then a row with "o" in sub-item 13 takes the reply colours
            // over both; selection overrides all of them.
            if (((ListView)sender).SelectedIndices.Contains(e.ItemIndex))
            {
                back = backcolor_selected;
                fontcolor = fontcolor_selected;
            }
            else
            {
                // The own row is found by id match, so it is never banded even when its index is
                // odd.
                if (my_data.id == e.Item.SubItems[0].Text)
                {
                    back = backcolor_reply_to;
                    fontcolor = fontcolor_reply_to;
                }
                else if (e.ItemIndex % 2 == 1) back = backcolor_normal2;

                // This check runs after the own-row check and replaces both colours, so a flagged
                // own row shows the reply colours.
                if (e.Item.SubItems[13].Text == "o")
                {
                    back = backcolor_reply;
                    fontcolor = fontcolor_reply;
                }
            }

            e.Graphics.SetClip(e.Bounds);

            e.Graphics.FillRectangle(back, e.Bounds);

            if (options.list_type == 0)
            {
                this.draw_point.X = e.Bounds.Left;
                this.draw_point.Y = e.Bounds.Top - 12;
            }
            else
            {
                this.draw_point.X = e.Bounds.Left;
                this.draw_point.Y = e.Bounds.Top + 1;
            }
            // The icon key here is sub-item 1 with sub-item 3, unlike the direct-message list,
            // which uses sub-item 2.
            e.Graphics.DrawImage(icon_list[e.Item.SubItems[1].Text, e.Item.SubItems[3].Text].icon, this.draw_point);

            //###################################################################################
            // つかさ専用フィルター
            if (tsukasa_flag == 2)
            {
                e.Graphics.DrawImage(twitterapitest.Properties.Resources.ribbon, e.Bounds.Left, e.Bounds.Top);
            }

            if (options.disp_follow_stat)
            {
                // Follow state "0" draws img_nofollow except on the own row, "1" and "2" draw the
                // two one-way images, and any other text draws nothing; all sit 3 pixels in from
                // the row's top-left corner.
                switch (e.Item.SubItems[5].Text)
                {
                    case "0":
                        // On the own row no relation exists, so the no-follow mark is left out.
                        if (e.Item.SubItems[0].Text != my_data.id)
                        {
                            e.Graphics.DrawImage(img_nofollow, new Point(e.Bounds.Left + 3, e.Bounds.Top + 3));
                        }
                        else
                        {
                            // 自分が対象のユーザーならば、フォロー関係が無くても何も描かなくてよし！
                        }

                        break;
                    case "1":
                        e.Graphics.DrawImage(img_oneway1, new Point(e.Bounds.Left + 3, e.Bounds.Top + 3));
                        break;
                    case "2":
                        e.Graphics.DrawImage(img_oneway2, new Point(e.Bounds.Left + 3, e.Bounds.Top + 3));
                        break;
                    default:
                        break;
                }
            }

            // The new-user mark sits 12 pixels above the row bottom, under the follow mark in the
            // icon area.
            if (e.Item.SubItems[13].Text == "o")
            {
                e.Graphics.DrawImage(img_new_user, new Point(e.Bounds.Left + 3, e.Bounds.Bottom - 12));
            }

            if (options.list_type == 0)
            {
                // A protected user gets the lock image at x = 49, and the name box moves to x = 62
                // and narrows to 84 so it still ends at 146 like the unprotected box (50 + 96).
                if (e.Item.SubItems[4].Text == "o")
                {
                    this.draw_point.X = 49;
                    this.draw_point.Y = e.Bounds.Top + 3;
                    e.Graphics.DrawImage(img_protected, this.draw_point);

                    this.draw_rect.X = 62;
                    this.draw_rect.Y = e.Bounds.Top + 2;
                    this.draw_rect.Width = 84;
                    this.draw_rect.Height = 20;
                }
                else
                {
                    this.draw_rect.X = 50;
                    this.draw_rect.Y = e.Bounds.Top + 2;
                    this.draw_rect.Width = 96;
                    this.draw_rect.Height = 20;
                }
                // options.disp_username picks which of sub-items 2 and 1 is shown in the one-line
                // layout; the multi-line layout shows both joined by "/".
                if (options.disp_username) e.Graphics.DrawString(e.Item.SubItems[2].Text, font_username, fontcolor, this.draw_rect);
                else e.Graphics.DrawString(e.Item.SubItems[1].Text, font_username, fontcolor, this.draw_rect);
            }
            else
            {
                if (e.Item.SubItems[4].Text == "o")
                {
                    this.draw_point.X = 49;
                    this.draw_point.Y = e.Bounds.Top + 3;
                    e.Graphics.DrawImage(img_protected, this.draw_point);

                    this.draw_point.X = 62;
                    this.draw_point.Y = e.Bounds.Top + 2;
                    // The protected multi-line header shifts 12 pixels right of the unprotected
                    // one at x = 50, making room for the lock image.
                    e.Graphics.DrawString(e.Item.SubItems[1].Text + "/" + e.Item.SubItems[2].Text, font_username, fontcolor, this.draw_point);
                }
                else
                {
                    this.draw_point.X = 50;
                    this.draw_point.Y = e.Bounds.Top + 2;
                    e.Graphics.DrawString(e.Item.SubItems[1].Text + "/" + e.Item.SubItems[2].Text, font_username, fontcolor, this.draw_point);
                }
            }
            //並び順指定とかによって余白情報を動的に変更しよう
            if (options.list_type == 0)
            {
                // The body text depends on the static userlist_sort_index: 6 shows sub-item 6 with
                // a label, 7–9 show the three counters, 14–15 show the favourite and reply counts,
                // and every other index shows sub-item 11.
                switch (Form1.userlist_sort_index)
                {
                    case 6://バイオ
                        e.Graphics.DrawString("キーワード: " + e.Item.SubItems[6].Text, font_maintext, fontcolor, new Rectangle(148, e.Bounds.Top + 3, e.Bounds.Right - 145, 20));
                        break;
                    case 7:
                    case 8:
                    case 9://各種カウンタ
                        e.Graphics.DrawString("フォロー数: " + e.Item.SubItems[7].Text + " / 被フォロー数: " + e.Item.SubItems[8].Text + " / 発言数: " + e.Item.SubItems[9].Text
                            , font_maintext, fontcolor, new Rectangle(148, e.Bounds.Top + 3, e.Bounds.Right - 145, 20));
                        break;
                    case 14:
                    case 15:
                        e.Graphics.DrawString("お気に入り数: " + e.Item.SubItems[14].Text + " / Reply 数: " + e.Item.SubItems[15].Text
                            , font_maintext, fontcolor, new Rectangle(148, e.Bounds.Top + 3, e.Bounds.Right - 145, 20));
                        break;
                    default:
                        e.Graphics.DrawString(e.Item.SubItems[11].Text, font_maintext, fontcolor, new Rectangle(148, e.Bounds.Top + 3, e.Bounds.Right - 145, 20));
                        break;
                }
            }
            else
            {
                // In the multi-line layout 14 and 15 share the 7–9 case, and the two counter lines
                // are joined by a new line because the body rectangle is tall enough for two
                // lines.
                switch (Form1.userlist_sort_index)
                {
                    case 6://バイオ
                        e.Graphics.DrawString("キーワード: " + e.Item.SubItems[6].Text, font_maintext, fontcolor, new Rectangle(68, e.Bounds.Top + 20, e.Bounds.Right - 65, e.Bounds.Bottom - 21));
                        break;
                    case 7:
                    case 8:
                    case 9://各種カウンタ
                    case 14:
                    case 15:
                        // The body rectangle here matches the direct-message list: x = 68, 20
                        // pixels below the top, ending at absolute Bottom minus 21 and trimmed by
                        // the clip.
                        e.Graphics.DrawString("フォロー数: " + e.Item.SubItems[7].Text + " / 被フォロー数: " + e.Item.SubItems[8].Text + " / 発言数: " + e.Item.SubItems[9].Text
                            + Environment.NewLine + "お気に入り数: " + e.Item.SubItems[14].Text + " / Reply 数: " + e.Item.SubItems[15].Text
                            , font_maintext, fontcolor, new Rectangle(68, e.Bounds.Top + 20, e.Bounds.Right - 65, e.Bounds.Bottom - 21));
                        break;
                    default:
                        e.Graphics.DrawString(e.Item.SubItems[11].Text, font_maintext, fontcolor, new Rectangle(68, e.Bounds.Top + 20, e.Bounds.Right - 65, e.Bounds.Bottom - 21));
                        break;
                }
            }
        }

        /// <summary>
        /// Draws one event row. Sub-item 0 holds the event type name, 1 is compared with
        /// my_data.id, 2 and 3 are the name forms and 2 with 4 is the icon key, 5 is the follow
        /// state, 6 the body, 8 the timestamp and 9 "o" for unread.
        /// </summary>
        private void DrawEventItem(object sender, DrawListViewItemEventArgs e)
        {
            Brush back = backcolor_normal1;
            Brush fontcolor = fontcolor_normal;
            // Banding is set before the selection test, and selection then replaces it; the result
            // matches the other two handlers.
            if (e.ItemIndex % 2 == 1) back = backcolor_normal2;

            if (((ListView)sender).SelectedIndices.Contains(e.ItemIndex))
            {
                back = backcolor_selected;
                fontcolor = fontcolor_selected;
            }

            e.Graphics.SetClip(e.Bounds);

            e.Graphics.FillRectangle(back, e.Bounds);

            if (options.list_type == 0)
            {
                this.draw_point.X = e.Bounds.Left;
                this.draw_point.Y = e.Bounds.Top - 12;
            }
            else
            {
                this.draw_point.X = e.Bounds.Left;
                this.draw_point.Y = e.Bounds.Top + 1;
            }
            // The icon key pairs sub-item 2 with sub-item 4, not sub-item 3 as in the other lists.
            e.Graphics.DrawImage(icon_list[e.Item.SubItems[2].Text, e.Item.SubItems[4].Text].icon, this.draw_point);

            //###################################################################################
            // つかさ専用フィルター
            if (tsukasa_flag == 2)
            {
                e.Graphics.DrawImage(twitterapitest.Properties.Resources.ribbon, e.Bounds.Left, e.Bounds.Top);
            }

            if (options.disp_follow_stat)
            {
                // draw_point is set once for all three follow images, so each case draws at Left +
                // 3, Top + 3 without building a new Point.
                this.draw_point.X = e.Bounds.Left + 3;
                this.draw_point.Y = e.Bounds.Top + 3;
                switch (e.Item.SubItems[5].Text)
                {
                    case "0":
                        if (e.Item.SubItems[1].Text != my_data.id)
                        {
                            e.Graphics.DrawImage(img_nofollow, this.draw_point);
                        }
                        else
                        {
                            // 自分が対象のユーザーならば、フォロー関係が無くても何も描かなくてよし！
                        }

                        break;
                    case "1":
                        e.Graphics.DrawImage(img_oneway1, this.draw_point);
                        break;
                    case "2":
                        e.Graphics.DrawImage(img_oneway2, this.draw_point);
                        break;
                    default:
                        break;
                }
            }

            if (options.list_type == 0)
            {
                this.draw_rect.X = 50;
                this.draw_rect.Y = e.Bounds.Top + 2;
                this.draw_rect.Width = 96;
                this.draw_rect.Height = 20;
                if (options.disp_username) e.Graphics.DrawString(e.Item.SubItems[3].Text, font_username, fontcolor, this.draw_rect);
                else e.Graphics.DrawString(e.Item.SubItems[2].Text, font_username, fontcolor, this.draw_rect);
            }
            else
            {
                this.draw_point.X = 50;
                this.draw_point.Y = e.Bounds.Top + 2;
                if (options.disp_username) e.Graphics.DrawString(e.Item.SubItems[2].Text + "/" + e.Item.SubItems[3].Text, font_username, fontcolor, this.draw_point);
                else e.Graphics.DrawString(e.Item.SubItems[2].Text, font_username, fontcolor, this.draw_point);
            }
            if (options.list_type == 0)
            {
                this.draw_rect.X = 148;
                this.draw_rect.Y = e.Bounds.Top + 3;
                this.draw_rect.Width = e.Bounds.Right - 145;
                this.draw_rect.Height = 20;
                if (e.Item.SubItems[9].Text == "o") e.Graphics.DrawString(e.Item.SubItems[6].Text, font_notread, fontcolor, this.draw_rect);
                else e.Graphics.DrawString(e.Item.SubItems[6].Text, font_maintext, fontcolor, this.draw_rect);
                this.draw_point.X = e.Bounds.Right - 18;
                this.draw_point.Y = e.Bounds.Top + 3;
                // The event type is matched against the enum member names through ToString, so
                // sub-item 0 must hold the exact name; favourites, follow and list events get an
                // image 18 pixels in from the right edge, and any other type gets none.
                if (e.Item.SubItems[0].Text == TwitterTimeLine.EventStack.EventData.EVENTDATA_TYPE.EV_FAVORITES.ToString()) e.Graphics.DrawImage(this.img_favorites, this.draw_point);
                else if (e.Item.SubItems[0].Text == TwitterTimeLine.EventStack.EventData.EVENTDATA_TYPE.EV_FOLLOW.ToString()) e.Graphics.DrawImage(twitterapitest.Properties.Resources.c01, this.draw_point);
                else if (e.Item.SubItems[0].Text == TwitterTimeLine.EventStack.EventData.EVENTDATA_TYPE.EV_LIST.ToString()) e.Graphics.DrawImage(twitterapitest.Properties.Resources.listed, this.draw_point);
            }
            else
            {
                this.draw_rect.X = e.Bounds.Left;
                this.draw_rect.Y = e.Bounds.Top + 2;
                this.draw_rect.Width = e.Bounds.Right - e.Bounds.Left - 3;
                this.draw_rect.Height = 20;
                // The timestamp is drawn right-aligned in a strip 3 pixels narrower than the row,
                // on the same line as the name.
                e.Graphics.DrawString(e.Item.SubItems[8].Text, font_timestamp, fontcolor_timestamp, this.draw_rect, rightalign_text);

                this.draw_rect.X = 68;
                this.draw_rect.Y = e.Bounds.Top + 20;
                this.draw_rect.Width = e.Bounds.Right - 65;
                this.draw_rect.Height = e.Bounds.Bottom - 21;
                if (e.Item.SubItems[9].Text == "o") e.Graphics.DrawString(e.Item.SubItems[6].Text, font_notread, fontcolor, this.draw_rect);
                else e.Graphics.DrawString(e.Item.SubItems[6].Text, font_maintext, fontcolor, this.draw_rect);
                // In the multi-line layout the event image goes at Left + 50, Top + 18, just below
                // the name line and left of the body, which starts at x = 68.
                this.draw_point.X = e.Bounds.Left + 50;
                this.draw_point.Y = e.Bounds.Top + 18;
                if (e.Item.SubItems[0].Text == TwitterTimeLine.EventStack.EventData.EVENTDATA_TYPE.EV_FAVORITES.ToString()) e.Graphics.DrawImage(this.img_favorites, this.draw_point);
                else if (e.Item.SubItems[0].Text == TwitterTimeLine.EventStack.EventData.EVENTDATA_TYPE.EV_FOLLOW.ToString()) e.Graphics.DrawImage(twitterapitest.Properties.Resources.c01, this.draw_point);
                else if (e.Item.SubItems[0].Text == TwitterTimeLine.EventStack.EventData.EVENTDATA_TYPE.EV_LIST.ToString()) e.Graphics.DrawImage(twitterapitest.Properties.Resources.listed, this.draw_point);
            }
        }

        #endregion 


        #region ツイート入力コントロール関連イベントハンドラー

        /// <summary>
        /// Recomputes the send state after any edit or mode change: the button is enabled when
        /// there is text or an image is attached, and the counter label turns red when the
        /// remaining count is negative.
        /// </summary>
        private void UpdateStatusControl()
        {
            // UpdateTweetsCounter returns the remaining count that is used here both for the label
            // colour and for the -1024 threshold.
            int remain = UpdateTweetsCounter();

            // ツイートの内容があるor画像つきの場合に投稿出来るようにします。
            if (txt_status_update.Text.Length > 0 || this.tweets_mode == (Int32)TWEETS_MODE.MODE_TWITTERPIC)
            {
                // In image mode the button stays enabled with an empty box, because an image post
                // needs no text.
                btn_status_update.Enabled = true;
            }
            else
            {
                btn_status_update.Enabled = false;
            }

            // Zero remaining is still black; only a value of -1 or less turns the counter red.
            if (remain >= 0) lb_post_counter.ForeColor = Color.Black;
            else
            {
                lb_post_counter.ForeColor = Color.Red;
                // When the count is 1024 or more over and the text contains either fixed word (the
                // Latin one is matched case-insensitively), the hidden usage panel is filled in
                // and shown.
                if (remain <= -1024)
                {
                    if (this.txt_status_update.Text.ToLower().IndexOf("tsukasa") >= 0 || this.txt_status_update.Text.IndexOf("つかさ") >= 0)
                    {
                        TimeSpan run_time = DateTime.Now - this.launch_time;
                        // Hours are truncated to an int and minutes come from the TimeSpan, so
                        // 27.5 hours shows as 27 hours 30 minutes.
                        lb_secret_runtime.Text = (int)run_time.TotalHours + " 時間 " + run_time.Minutes + " 分";
                        lb_secret_tweets.Text = this.tweets_count.ToString();
                        lb_secret_send_dm.Text = this.dm_count.ToString();
                        lb_secret_input_chars.Text = this.send_chars.ToString();
                        lb_secret_fav_count.Text = this.fav_count.ToString();
                        lb_secret_recv_tweets.Text = this.recv_tweets.ToString();
                        lb_secret_recv_replyes.Text = this.recv_replyes.ToString();
                        lb_secret_recv_dm.Text = this.recv_dm.ToString();
                        this.pn_secret.Visible = true;

                        StatusPush("secret/kawaii: かわいい！！");
                    }
                }
            }
        }

        /// <summary>
        /// Handles every edit of the input box; clearing a whitespace-only text leaves the box
        /// empty, so the later checks see length 0.
        /// </summary>
        private void txt_status_update_TextChanged(object sender, EventArgs e)
        {
            // TrimなねEnter 動かんようにするわけやし
            if (txt_status_update.Text.TrimEnd() == "") txt_status_update.Text = "";

            // Auto-shortening swaps each URL that SearchUrlNotShorten returns for UrlShorten's
            // result; the button is disabled while the replacements run and re-enabled afterwards.
            if (options.url_auto_shorten)
            {
                // Each assignment to Text inside this handler raises TextChanged again, so this
                // handler re-enters once per replacement before the outer loop continues.
                ArrayList buffer = SearchUrlNotShorten(txt_status_update.Text);
                if (buffer.Count > 0)
                {
                    btn_status_update.Enabled = false;
                    for (int counter = 0; counter < buffer.Count; counter++)
                    {
                        // Replace changes every occurrence of the URL, so a URL found twice is
                        // shortened in both places by one pass.
                        txt_status_update.Text = txt_status_update.Text.Replace(buffer[counter].ToString(), UrlShorten(buffer[counter].ToString()));
                    }
                    btn_status_update.Enabled = true;
                }
            }

            // Runs last so the button state and counter reflect the text after clearing and
            // shortening.
            UpdateStatusControl();
        }
        
        #region ツイートする部分
        /// <summary>
        /// Send button handler: with no image path it calls SendUpdate and ignores its result;
        /// otherwise it locks the input and posts the trimmed text with the image through
        /// PostToTwitpic.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            // twitpic_image_path being non-empty, not tweets_mode, decides the image route here.
            if (this.twitpic_image_path.Equals(""))
            {
                SendUpdate();
            }
            else
            {
                this.btn_status_update.Enabled = false;
                this.txt_status_update.Enabled = false;
                // The input stays disabled after this call; PostToTwitpicFinish is the callback
                // handed over for when the post completes.
                PostToTwitpic(this.ta_post, this.txt_status_update.Text.Trim(), this.twitpic_image_path, new PostToTwitpicCallback(this.PostToTwitpicFinish));
            }

        }

        #endregion

        /// <summary>
        /// ツイート入力テキストボックスのキーダウン時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txt_status_update_KeyDown(object sender, KeyEventArgs e)
        {
            #region Enter / Return キーの場合
            // Shift+Enter is left to the text box, so it never sends or reloads.
            if (e.KeyCode == Keys.Return && !e.Shift)
            {
                // With enter_update on, plain Enter sends; with it off, only Ctrl+Enter does.
                if (options.enter_update || (!options.enter_update && e.Control))
                {
                    // Whitespace-only text counts as empty unless image mode is on, and empty
                    // Enter falls through to the reload branch.
                    if (txt_status_update.Text.TrimEnd().Length > 0 || this.tweets_mode == (Int32)TWEETS_MODE.MODE_TWITTERPIC)
                    {
                        if (this.twitpic_image_path.Equals(""))
                        {
                            SendUpdate();
                        }
                        else
                        {
                            this.btn_status_update.Enabled = false;
                            this.txt_status_update.Enabled = false;
                            PostToTwitpic(this.ta_post, this.txt_status_update.Text.Trim(), this.twitpic_image_path, new PostToTwitpicCallback(this.PostToTwitpicFinish));
                        }
                    }
                    else
                    {
                        // Enter in an empty box only sets reload_main_timeline and
                        // reload_reply_timeline when enter_reload and the matching reload option
                        // are on; the reload itself happens elsewhere.
                        if (options.enter_reload)
                        {
                            if (options.get_timeline_reload) reload_main_timeline = true;
                            if (options.get_reply_reload) reload_reply_timeline = true;
                        }
                    }

                    // Handled is set whenever the send key combination was pressed, whether a
                    // post, reload or nothing followed.
                    e.Handled = true;
                }
            }
            #endregion
            #region Ctrl + A キーが押されたときはすべて選択
            // Ctrl shortcuts: A selects all, S shortens URLs by hand, H shows the hashtag history,
            // T shows or stores fixed texts, P attaches an image.
            if (e.Control)
            {
                if (e.KeyCode == Keys.A) { txt_status_update.SelectAll(); e.Handled = true; }

                #region 発言中のURL短縮コマンド
                // Manual shortening with Ctrl+S is offered only when auto-shortening is off.
                if (!options.url_auto_shorten && e.KeyCode == Keys.S)
                {
                    // With a selection only the selected text is scanned; without one the whole
                    // box is scanned and each URL replaced in place.
                    if (txt_status_update.SelectedText.Length > 0)
                    {
                        ArrayList buffer = SearchUrlNotShorten(txt_status_update.SelectedText);
                        if (buffer.Count > 0)
                        {
                            // The selection is replaced once, after every URL in it is shortened.
                            string selected = txt_status_update.SelectedText;
                            for (int counter = 0; counter < buffer.Count; counter++)
                            {
                                selected = selected.Replace(buffer[counter].ToString(), UrlShorten(buffer[counter].ToString()));
                            }
                            txt_status_update.SelectedText = selected;
                        }
                    }
                    else
                    {
                        // Each Text assignment here also raises TextChanged, which recounts the
                        // remaining characters.
                        ArrayList buffer = SearchUrlNotShorten(txt_status_update.Text);
                        if (buffer.Count > 0)
                        {
                            for (int counter = 0; counter < buffer.Count; counter++)
                            {
                                txt_status_update.Text = txt_status_update.Text.Replace(buffer[counter].ToString(), UrlShorten(buffer[counter].ToString()));
                            }
                        }
                    }
                    e.Handled = true;
                }
                #endregion

                #region ハッシュタグ履歴をドロップダウンする
                // The hashtag popup opens 5 pixels under the input box only when the history has
                // tags, but the key is consumed either way.
                if (e.KeyCode == Keys.H)
                {
                    if (hashtag_history.tags.Count > 0) popup_hashtag_history.Show(this, new Point(txt_status_update.Location.X, txt_status_update.Location.Y + txt_status_update.Size.Height + 5));
                    e.Handled = true;
                }
                #endregion

                #region 定型文
                // Ctrl+Shift+T stores the current trimmed text as a fixed text; plain Ctrl+T opens
                // the fixed-text popup under the box.
                if (e.KeyCode == Keys.T)
                {
                    if (e.Shift)
                    {
                        if (String.IsNullOrEmpty(txt_status_update.Text.Trim()))
                        {
                            MessageBox.Show("空の文字列は登録できません！", "定型文機能", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                        else
                        {
                            // The stored text is trimmed at both ends, and the box content stays
                            // as it is.
                            s_text.Add(txt_status_update.Text.Trim());

                            MessageBox.Show("文章を登録しました！", "定型文機能", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                    else
                    {
                        // The popup opens only when at least one fixed text is stored.
                        if (s_text.text.Count > 0) popup_static_text.Show(this, new Point(txt_status_update.Location.X, txt_status_update.Location.Y + txt_status_update.Size.Height + 5));
                    }
                    e.Handled = true;
                }
                #endregion

                #region 画像付きTweet - Twitpic
                // Ctrl+P is ignored while already in image mode; it is marked handled only when
                // the dialog was offered.
                if (e.KeyCode == Keys.P)
                {
                    if (this.tweets_mode != (Int32)TWEETS_MODE.MODE_TWITTERPIC)
                    {
                        // The file dialog can change the process's current directory, so it is
                        // saved and restored to keep relative paths resolving as before.
                        string cur_dir = Directory.GetCurrentDirectory();
                        if (DialogResult.OK == ofd_twitpic_image.ShowDialog())
                        {
                            SetTwitpicImage(ofd_twitpic_image.FileName);
                        }
                        // The directory is restored even when the dialog is cancelled.
                        Directory.SetCurrentDirectory(cur_dir);
                        e.Handled = true;
                    }
                }
                #endregion
            }
            #endregion
        }

        /// <summary>
        /// 画像付きTweet モードにする (Ctrl + P、画像のドロップ)
        /// </summary>
        private void SetTwitpicImage(string _image_path)
        {
            // The path is cleared first and then set before the load, so a failed load leaves both
            // path and mode back at their non-image values.
            this.twitpic_image_path = "";
            try
            {
                // Twitpic を有効にしておきます。
                this.twitpic_image_path = _image_path;
                // Image.FromFile throws for a missing or unreadable file, which moves control to
                // the catch block before any UI change.
                pic_twitpic_image.Image = Image.FromFile(this.twitpic_image_path);
                btn_status_update.Enabled = true;
                pn_twitpic_info.Visible = true;
                this.Activate();
                this.tweets_mode = (Int32)TWEETS_MODE.MODE_TWITTERPIC;
                UpdateTweetsCounter();
                this.btn_status_update.Enabled = true;
                this.txt_status_update.Enabled = true;
                this.txt_status_update.Focus();
            }
            catch (Exception)
            {
                // Controls changed before the failure are left as they were; only the path and
                // mode are reset.
                this.twitpic_image_path = "";
                this.tweets_mode = (Int32)TWEETS_MODE.MODE_NORMAL;
            }
        }

        /// <summary>
        /// 文字列の送信と授受の成否判定処理
        /// </summary>
        private bool SendUpdate()
        {
            // true means a request was issued, not that it succeeded; StatusUpdateCallback
            // receives the result later.
            bool sent = false;

            try
            {
                // Whitespace-only text sends nothing and returns false without a message.
                if (txt_status_update.Text.TrimEnd().Length > 0)
                {
                    string streamtext = txt_status_update.Text.TrimEnd();

                    // Modes normal, 1 and 2 append options.footer after one space; every other
                    // mode sends the trimmed text alone. Case labels cannot repeat, so the two
                    // enum modes differ from 1, 2, 3, 5 and 6.
                    switch (this.tweets_mode)
                    {
                        case (Int32)TWEETS_MODE.MODE_NORMAL: if (options.footer.Length > 0) streamtext = txt_status_update.Text.TrimEnd() + " " + options.footer.Trim(); else streamtext = txt_status_update.Text.TrimEnd(); break;
                        case 1: if (options.footer.Length > 0) streamtext = txt_status_update.Text.TrimEnd() + " " + options.footer.Trim(); else streamtext = txt_status_update.Text.TrimEnd(); break;
                        case 2: if (options.footer.Length > 0) streamtext = txt_status_update.Text.TrimEnd() + " " + options.footer.Trim(); else streamtext = txt_status_update.Text.TrimEnd(); break;
                        case 3: streamtext = txt_status_update.Text.TrimEnd(); break;
                        case (Int32)TWEETS_MODE.MODE_TWITTERPIC: streamtext = txt_status_update.Text.TrimEnd(); break;
                        case 5: streamtext = txt_status_update.Text.TrimEnd(); break;
                        case 6: streamtext = txt_status_update.Text.TrimEnd(); break;
                        default: streamtext = txt_status_update.Text.TrimEnd(); break;
                    }

                    // The length is checked after the footer is added: 130 characters plus a
                    // 4-character footer gives 135 and is sent, while a 10-character footer gives
                    // 141 and is skipped, leaving the input enabled.
                    if (streamtext.Length > 0 && streamtext.Length <= 140)
                    {
                        // Input is locked while the request runs.
                        btn_status_update.Enabled = false;
                        txt_status_update.Enabled = false;

                        // A reply id takes priority; only without one does a direct-message
                        // recipient turn the text into a confirmed direct message.
                        if (reply_to_id == "")
                        {
                            if (directmessage_to != "")
                            {
                                if (DialogResult.OK == MessageBox.Show("ダイレクトメッセージを送信します。よろしいですか？", "ダイレクトメッセージの送信", MessageBoxButtons.OKCancel, MessageBoxIcon.Question))
                                {
                                    // The text is passed again as the last argument so the
                                    // callback gets back what was sent.
                                    ta_post.direct_messages_new(directmessage_to, streamtext, this, new OAuthTwitter.WebPostRequestCallback(this.StatusUpdateCallback), streamtext);
                                }
                                else
                                {
                                    // Cancelling the confirmation unlocks the input and returns
                                    // before sent is set.
                                    btn_status_update.Enabled = true;
                                    txt_status_update.Enabled = true;
                                    return false;
                                }
                            }
                            else
                            {
                                ta_post.update(streamtext, this, new OAuthTwitter.WebPostRequestCallback(this.StatusUpdateCallback), streamtext);
                            }
                        }
                        else
                        {
                            // A reply uses the update overload that takes reply_to_id, and the
                            // footer has already been added as in a normal post.
                            ta_post.update(streamtext, reply_to_id, this, new OAuthTwitter.WebPostRequestCallback(this.StatusUpdateCallback), streamtext);
                        }
                        // Reached only after a request call returned without throwing.
                        sent = true;
                    }
                }

            }
            catch (Exception)
            {
                // A send that throws would otherwise leave the box and button disabled for good.
                // They are re-enabled, the failure is shown and false is returned.
                btn_status_update.Enabled = true;
                txt_status_update.Enabled = true;
                StatusPush("送信処理でエラーが発生しました");
            }

            // false covers empty text, over-length text, a cancelled direct message and a thrown
            // exception.
            return sent;
        }

        #endregion

    }
}

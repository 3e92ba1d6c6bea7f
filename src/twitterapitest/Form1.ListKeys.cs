/*
 * Handles keyboard shortcuts for two list views on the main form: the direct message list and the
 * user list. Both handlers move a single selection with the arrow and page keys. Each move clears
 * every other selected item, then calls ListViewSetView with true for upward moves and false for
 * downward ones. When options.using_noread is set, the direct message handler can also jump
 * between items whose sub-item 8 is non-empty; it also copies text, opens URLs, starts replies,
 * tags keywords and deletes messages. The user list handler adds type-to-find on the first letter
 * of sub-item 1, plus Ctrl shortcuts that look users up in userlist by sub-item 0 and open
 * dialogs, web pages, a background refresh thread or a timeline filter. Keys a branch does not
 * mark Handled fall through to the ListView's default behavior.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;
using System.Web;
using Microsoft.Win32;
using Twitter;
using TwitterTimeLine;
using OAuthTwitter;
using TwitterUserData;

namespace twitterapitest
{
	public partial class Form1 : Form
    {
        /// <summary>
        /// Column header field; inside the Ctrl+S branch below, a local foreach string with the
        /// same name shadows it within that loop.
        /// </summary>
        private System.Windows.Forms.ColumnHeader screen_name;
        /// <summary>
        /// User list. Its handler reads sub-item 0 as the key given to userlist.Search, AddKeyword
        /// and SetKeyword, and sub-item 1 as the screen name used for type-to-find and twitter.com
        /// links.
        /// </summary>
        private System.Windows.Forms.ListView lv_user_list;
        /// <summary>
        /// Receives the filter text that the Ctrl+S branch builds; the same string is then passed
        /// to FreeKeywordSearch.
        /// </summary>
        private System.Windows.Forms.TextBox txt_filter_update1;
        /// <summary>
        /// Direct message list. Its handler uses sub-item 0 as the message id to delete, sub-items
        /// 1, 2 and 6 as the DirectMessageMode arguments, 2 and 6 as the copied text, 6 as the text
        /// scanned for URLs, and 8 as the marker that the unread jumps test for being non-empty.
        /// </summary>
        private System.Windows.Forms.ListView lv_directmessage;
        /// <summary>
        /// Search mode selector; the Ctrl+S branch sets index 2 or index 1 depending on whether
        /// every chosen user is found in friend_timeline.
        /// </summary>
        private System.Windows.Forms.ComboBox cb_search_type;
        private TwitterAPIAccess ta;                    // TwitterAPI(フレンドタイムライン用)スレッド
        /// <summary>
        /// Consulted by Ctrl+S through ContainsUserStatus to choose between the two search forms.
        /// </summary>
        private TimeLine friend_timeline;
        /// <summary>
        /// User store shared by the user-list shortcuts. Search returns an index into user_list,
        /// and code here treats a negative result as not found. Every AddKeyword or SetKeyword call
        /// is followed by SyncUserListItem with the same key.
        /// </summary>
        private TwitterUserList userlist;        
        /// <summary>
        /// Flags read in this file: using_noread enables the unread jumps, enable_ttp is passed to
        /// SearchUrl, and user_stream_enable decides whether a delete request gets a callback.
        /// </summary>
        public OptionSet options;
        /// <summary>
        /// Indexed by sub-item 1 and sub-item 3 of a user row to fetch the icon passed to the
        /// Ctrl+U dialog.
        /// </summary>
        private UserIconList icon_list;

        // ダイレクトメッセージ一覧内でのキー操作
        private void lv_directmessage_KeyDown(object sender, KeyEventArgs e)
        {
            // Most branches cast sender to ListView, but Ctrl+K and Delete read lv_directmessage
            // directly. A branch sets e.Handled only when it takes over the key, so an unhandled
            // Up, Down or page key keeps the ListView's default movement.
            switch(e.KeyCode) {
                // ページアップキー
                case Keys.Prior:
                    // With an empty list there is nothing to select, and the key is left
                    // unhandled.
                    if(((ListView)sender).Items.Count > 0) {
                        // In unread mode, Page Up scans from the last item upward and stops at the
                        // highest-index item whose sub-item 8 is non-empty. Only if no item is
                        // marked does it fall back to item 0. Example: with 10 items and marks at
                        // 2 and 7, Page Up selects item 7.
                        if(options.using_noread) {
                            for(int i=((ListView)sender).Items.Count - 1; i>=0 ; i--) {
                                if(((ListView)sender).Items[i].SubItems[8].Text != "") {
                                    ((ListView)sender).Items[i].Focused = true;
                                    ((ListView)sender).Items[i].Selected = true;
                                    ((ListView)sender).EnsureVisible(i);
                                    // The loop runs backward because SelectedItems and
                                    // SelectedIndices shrink as each item is unselected, and
                                    // walking from the end keeps the remaining indices j valid.
                                    // The target was selected just before, so it is the only entry
                                    // kept.
                                    for (int j = ((ListView)sender).SelectedItems.Count - 1; j >= 0; j--) {
                                        if(((ListView)sender).SelectedIndices[j] != i) {
                                            ((ListView)sender).SelectedItems[j].Selected = false;
                                        }
                                    }
                                    // True is passed for every upward move in this file and false
                                    // for every downward move or type-to-find jump.
                                    ListViewSetView((ListView)sender, true);
                                    e.Handled = true;
                                    // Returning here skips the fallback to item 0 below.
                                    return;
                                }
                            }

                            ((ListView)sender).Items[0].Focused = true;
                            ((ListView)sender).Items[0].Selected = true;
                            // No item is marked, so the selection goes to the top item exactly as
                            // it does when unread mode is off.
                            for (int j = ((ListView)sender).SelectedItems.Count - 1; j >= 0; j--) {
                                if(((ListView)sender).SelectedIndices[j] != 0) {
                                    ((ListView)sender).SelectedItems[j].Selected = false;
                                }
                            }
                            ListViewSetView((ListView)sender, true);
                            e.Handled = true;                        
                        } else {
                            ((ListView)sender).Items[0].Focused = true;
                            ((ListView)sender).Items[0].Selected = true;
                            for (int j = ((ListView)sender).SelectedItems.Count - 1; j >= 0; j--) {
                                if(((ListView)sender).SelectedIndices[j] != 0) {
                                    ((ListView)sender).SelectedItems[j].Selected = false;
                                }
                            }
                            ListViewSetView((ListView)sender, true);
                            e.Handled = true;
                        }
                    }
                    break;
                // ページダウンキー
                case Keys.Next:
                    if(((ListView)sender).Items.Count > 0) {
                        // This mirrors Page Up, but the scan runs from index 0 downward, so it
                        // stops at the lowest-index marked item. With marks at 2 and 7, Page Down
                        // selects item 2; with no marks it selects the last item.
                        if(options.using_noread) {
                            for(int i=0; i<((ListView)sender).Items.Count; i++) {
                                if(((ListView)sender).Items[i].SubItems[8].Text != "") {
                                    ((ListView)sender).Items[i].Focused = true;
                                    ((ListView)sender).Items[i].Selected = true;
                                    ((ListView)sender).EnsureVisible(i);
                                    for (int j = ((ListView)sender).SelectedItems.Count - 1; j >= 0; j--) {
                                        if(((ListView)sender).SelectedIndices[j] != i) {
                                            ((ListView)sender).SelectedItems[j].Selected = false;
                                        }
                                    }
                                    ListViewSetView((ListView)sender, false);
                                    e.Handled = true;
                                    return;
                                }
                            }

                            ((ListView)sender).Items[((ListView)sender).Items.Count-1].Focused = true;
                            ((ListView)sender).Items[((ListView)sender).Items.Count-1].Selected = true;
                            // The target here is the last index, Items.Count-1, so that is the
                            // only selection left.
                            for (int j = ((ListView)sender).SelectedItems.Count - 1; j >= 0; j--) {
                                if(((ListView)sender).SelectedIndices[j] != ((ListView)sender).Items.Count-1) {
                                    ((ListView)sender).SelectedItems[j].Selected = false;
                                }
                            }
                            ListViewSetView((ListView)sender, false);
                            e.Handled = true;                        
                        } else {
                            ((ListView)sender).Items[((ListView)sender).Items.Count-1].Focused = true;
                            ((ListView)sender).Items[((ListView)sender).Items.Count-1].Selected = true;
                            for (int j = ((ListView)sender).SelectedItems.Count - 1; j >= 0; j--) {
                                if(((ListView)sender).SelectedIndices[j] != ((ListView)sender).Items.Count-1) {
                                    ((ListView)sender).SelectedItems[j].Selected = false;
                                }
                            }
                            ListViewSetView((ListView)sender, false);
                            e.Handled = true;                    
                        }
                    }
                    break;
                // Ctrl+A hands the whole list to ReadAll; a plain A is left unhandled.
                case Keys.A:
                    // Ctrl + Aで全文表示
                    if(e.Control) {
                        ReadAll((ListView)sender);
                        e.Handled = true;
                    }
                    break;
                case Keys.C:
                    // Ctrl + Cでクリップボードへコピー
                    if(e.Control) {
                        // Copying needs exactly one selected item. With zero or several, Ctrl+C is
                        // still marked handled, so nothing is copied and the default handling is
                        // suppressed.
                        if(((ListView)sender).SelectedItems.Count == 1) {
                            ListViewItem item = ((ListView)sender).SelectedItems[0];
                            // The copied text is sub-item 2, a colon and a space, then sub-item 6.
                            Clipboard.SetText(item.SubItems[2].Text + ": " + item.SubItems[6].Text);                        
                        }
                        e.Handled = true;
                    }
                    break;
                case Keys.W:
                    // Ctrl + W
                    if(e.Control) {
                        if(((ListView)sender).SelectedItems.Count > 0) {
                            // URLs from every selected item are gathered into one list so that
                            // OpenURL is called once. SearchUrl receives options.enable_ttp along
                            // with each text.
                            ArrayList urllist = new ArrayList();
                            foreach(ListViewItem item in ((ListView)sender).SelectedItems) {
                                urllist.AddRange(SearchUrl(item.SubItems[6].Text, options.enable_ttp));
                            }
                            OpenURL(urllist);
                        }
                        e.Handled = true;
                    }
                    break;
                case Keys.D:
                    // Ctrl + D
                    if(e.Control) {
                        // Direct message mode needs exactly one selected item; otherwise the key
                        // is consumed and nothing happens.
                        if(((ListView)sender).SelectedItems.Count == 1) {
                            // ダイレクトメッセージモード
                            DirectMessageMode(((ListView)sender).SelectedItems[0].SubItems[1].Text, ((ListView)sender).SelectedItems[0].SubItems[2].Text, ((ListView)sender).SelectedItems[0].SubItems[6].Text);
                        }
                        e.Handled = true;
                    }
                    break;
                case Keys.K:
                    // Ctrl + K
                    if(e.Control) {
                        // キーワード設定
                        if(lv_directmessage.SelectedItems.Count > 0) {
                            // The dialog is built from userlist.using_keyword_list. Keywords are
                            // applied only when the dialog returns OK and at least one keyword
                            // comes back.
                            SetKeyword keyword = new SetKeyword(userlist.using_keyword_list);
                            if(DialogResult.OK == keyword.ShowDialog()) {
                                if(keyword.ret_keyword.Count > 0) {
                                    foreach(ListViewItem item in lv_directmessage.SelectedItems) {
                                        // Each selected message is handled separately. A user with
                                        // several selected messages therefore gets AddKeyword and
                                        // SyncUserListItem once per message, keyed by sub-item 1.
                                        userlist.AddKeyword(item.SubItems[1].Text, keyword.ret_keyword);
                                        SyncUserListItem(userlist, item.SubItems[1].Text, false);
                                    }
                                }
                            }
                        }
                        e.Handled = true;
                    }
                    break;
                case Keys.Delete:
                    // Delete
                    // ダイレクトメッセージの削除
                    if(lv_directmessage.SelectedItems.Count == 1) {
                        if(DialogResult.OK == MessageBox.Show("ダイレクトメッセージを削除しますか？", "ダイレクトメッセージを削除する", MessageBoxButtons.OKCancel, MessageBoxIcon.Question)) {
                            string id = lv_directmessage.SelectedItems[0].SubItems[0].Text;
                            // When user_stream_enable is set, direct_messages_destroy gets null
                            // for the other three arguments. Otherwise it gets this form,
                            // DirectMessageRemoveCallback, and the same id again as the last
                            // argument.
                            if(options.user_stream_enable) {
                                ta.direct_messages_destroy(id, null, null, null);
                            } else {
                                ta.direct_messages_destroy(id, this, new WebPostRequestCallback(this.DirectMessageRemoveCallback), id);
                            }
                        }
                    }
                    e.Handled = true;
                    break;
                case Keys.Up:
                    // 上キー
                    if(!(e.Shift)) {
                        if(((ListView)sender).Items.Count > 0) {
                            // Ctrl+Up does something only in unread mode; otherwise the key is
                            // left unhandled.
                            if(e.Control) {
                                if(options.using_noread) {
                                    // Ctrl + 上キーで未読リストを表示中で、現在選択されている場所より過去に未読ツイートがあれば
                                    // そのツイートを選択状態にする
                                    int cur = 0;
                                    bool is_found = false;
                                    // 選択されていたらその位置を基準にする
                                    if(((ListView)sender).SelectedItems.Count > 0) {
                                        // SelectedIndices[0] is the lowest selected index, so with
                                        // several items selected the search starts above the
                                        // topmost one.
                                        cur = ((ListView)sender).SelectedIndices[0];
                                    }
                                    // The first pass checks the items above cur, nearest first.
                                    for(int i=cur-1 ; i>=0 ; i--) {
                                        if(((ListView)sender).Items[i].SubItems[8].Text != "") {
                                            ((ListView)sender).Items[i].Focused = true;
                                            ((ListView)sender).Items[i].Selected = true;
                                            ((ListView)sender).EnsureVisible(i);
                                            is_found = true;
                                            cur = i;
                                            break;
                                        }
                                    }

                                    // The second pass wraps to the bottom and walks up to cur, but
                                    // does not include it, so the item at cur is never tested.
                                    // Example: 6 items, cur 1, mark only at 4. The first pass
                                    // checks 0; the second checks 5, then 4, and selects 4.
                                    if(!is_found) {
                                        for(int i=((ListView)sender).Items.Count -1 ; i>cur ; i--) {
                                            if(((ListView)sender).Items[i].SubItems[8].Text != "") {
                                                ((ListView)sender).Items[i].Focused = true;
                                                ((ListView)sender).Items[i].Selected = true;
                                                ((ListView)sender).EnsureVisible(i);
                                                is_found = true;
                                                cur = i;
                                                break;
                                            }
                                        }
                                    }

                                    // Extra selections are cleared only after a hit. When nothing
                                    // is marked, the selection stays as it was, but the key is
                                    // still handled.
                                    if(is_found) {
                                        for (int j = ((ListView)sender).SelectedItems.Count - 1; j >= 0; j--) {
                                            if(((ListView)sender).SelectedIndices[j] != cur) {
                                                ((ListView)sender).SelectedItems[j].Selected = false;
                                            }
                                        }
                                        ListViewSetView((ListView)sender, true);
                                    }
                                    e.Handled = true;
                                }
                            } else if(((ListView)sender).SelectedIndices.Count > 0) {
                                // 選択されていたら移動
                                if(((ListView)sender).SelectedIndices[0] > 0) {
                                    // Plain Up moves one step above the lowest selected index and
                                    // collapses a multi-selection to the new item. At index 0 the
                                    // key is not handled, and the ListView's default applies.
                                    int idx = ((ListView)sender).SelectedIndices[0]-1;
                                    ((ListView)sender).Items[((ListView)sender).SelectedIndices[0]-1].Focused = true;
                                    ((ListView)sender).Items[((ListView)sender).SelectedIndices[0]-1].Selected = true;
                                    for (int j = ((ListView)sender).SelectedItems.Count - 1; j >= 0; j--) {
                                        if(((ListView)sender).SelectedIndices[j] != idx) {
                                            ((ListView)sender).SelectedItems[j].Selected = false;
                                        }
                                    }
                                    ListViewSetView((ListView)sender, true);
                                    e.Handled = true;
                                }
                            }
                        }
                    }
                    break;
                // Right arrow is an empty case that is not marked handled, so the ListView's
                // default still runs.
                case Keys.Right:
                    // 右キー
                    break;
                case Keys.Down:
                    // 下キー
                    if(!(e.Shift) && ((ListView)sender).Items.Count > 0) {
                        if(e.Control) {
                            if(options.using_noread) {
                                // Ctrl + 下キーで未読リストを表示中で、現在選択されている場所より以降に未読ツイートがあれば
                                // そのツイートを選択状態にする
                                int cur = 0;
                                bool is_found = false;
                                // 選択されていたらその位置を基準にする
                                if(((ListView)sender).SelectedItems.Count > 0) {
                                    // The lowest selected index is the base again, so with several
                                    // items selected, items inside the selection can be reached by
                                    // the forward search.
                                    cur = ((ListView)sender).SelectedIndices[0];
                                }
                                // The first pass checks the items below cur, nearest first.
                                for(int i=cur+1 ; i<((ListView)sender).Items.Count ; i++) {
                                    if(((ListView)sender).Items[i].SubItems[8].Text != "") {
                                        ((ListView)sender).Items[i].Focused = true;
                                        ((ListView)sender).Items[i].Selected = true;
                                        ((ListView)sender).EnsureVisible(i);
                                        is_found = true;
                                        cur = i;
                                        break;
                                    }
                                }

                                // The second pass wraps to the top and scans up to cur, excluding
                                // it. Example: 6 items, cur 4, mark only at 1. The first pass
                                // checks 5; the second checks 0, then 1, and selects 1.
                                if(!is_found) {
                                    for(int i=0 ; i<cur ; i++) {
                                        if(((ListView)sender).Items[i].SubItems[8].Text != "") {
                                            ((ListView)sender).Items[i].Focused = true;
                                            ((ListView)sender).Items[i].Selected = true;
                                            ((ListView)sender).EnsureVisible(i);
                                            is_found = true;
                                            cur = i;
                                            break;
                                        }
                                    }
                                }

                                if(is_found) {
                                    for (int j = ((ListView)sender).SelectedItems.Count - 1; j >= 0; j--) {
                                        if(((ListView)sender).SelectedIndices[j] != cur) {
                                            ((ListView)sender).SelectedItems[j].Selected = false;
                                        }
                                    }
                                    ListViewSetView((ListView)sender, false);
                                }
                                e.Handled = true;
                            }
                        } else if(((ListView)sender).SelectedIndices.Count > 0) {
                            // 選択されていたら移動
                            if(((ListView)sender).SelectedIndices[0] < ((ListView)sender).Items.Count - 1) {
                                // Plain Down moves one step below the lowest selected index; on
                                // the last item the key is left unhandled.
                                int idx = ((ListView)sender).SelectedIndices[0]+1;
                                ((ListView)sender).Items[((ListView)sender).SelectedIndices[0]+1].Focused = true;
                                ((ListView)sender).Items[((ListView)sender).SelectedIndices[0]+1].Selected = true;
                                for (int j = ((ListView)sender).SelectedItems.Count - 1; j >= 0; j--) {
                                    if(((ListView)sender).SelectedIndices[j] != idx) {
                                        ((ListView)sender).SelectedItems[j].Selected = false;
                                    }
                                }
                                ListViewSetView((ListView)sender, false);
                                e.Handled = true;
                            }
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Keys are handled in two stages. Without Ctrl or Shift, a letter, digit, numpad digit or
        /// OemBackslash triggers type-to-find and always returns early. All other keys, and every
        /// chord with Ctrl or Shift, go on to the switch.
        /// </summary>
        private void lv_user_list_KeyDown(object sender, KeyEventArgs e)
        {
            // CtrlキーとShiftキーが押されていたら後回しにする
            if(!(e.Control) && !(e.Shift)) {
                // フォーカスを移動させたい文字を調べる
                char search_key = '*';
                // Keys.A to Keys.Z are 65 to 90, and KeyValue equals the key code, so subtracting
                // 65 gives an offset from 'a'. Example: K is 75; 75-65 = 10, and 'a'+10 is 'k'.
                // Digits subtract 48 (Keys.D0) and numpad digits subtract 96 (Keys.NumPad0) to map
                // onto '0' to '9'.
                if(e.KeyCode >= Keys.A && e.KeyCode <= Keys.Z) {
                    search_key = Convert.ToChar(Convert.ToInt32('a') + (e.KeyValue - 65));
                } else {
                    if(e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9) {
                        search_key = Convert.ToChar(Convert.ToInt32('0') + (e.KeyValue - 48));
                    } else {
                        if(e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.NumPad9) {
                            search_key = Convert.ToChar(Convert.ToInt32('0') + (e.KeyValue - 96));                        
                        } else {
                            // OemBackslash searches for names starting with '_'.
                            if(e.KeyCode == Keys.OemBackslash) {
                                search_key = '_';
                            }
                        }
                    }
                }
                // '*' is the sentinel for a key with no mapping; such keys skip the search and
                // reach the switch.
                if(!search_key.Equals('*')) {
                    // The search starts one past the lowest selected index, so pressing the same
                    // letter again moves to the next match. With no selection, or a selection on
                    // the last item, it starts at 0. Example: 5 items with index 4 selected gives
                    // cur_index 5, which is reset to 0.
                    int cur_index = 0;
                    if(((ListView)sender).SelectedItems.Count > 0) {
                        cur_index = ((ListView)sender).SelectedIndices[0] + 1;
                        if(cur_index >= ((ListView)sender).Items.Count) {
                            cur_index = 0;
                        }
                    }

                    for(int i=cur_index ; i<((ListView)sender).Items.Count ; i++) {
                        // The match compares the lowercased first character of sub-item 1 with
                        // search_key.
                        if(search_key.Equals(((ListView)sender).Items[i].SubItems[1].Text.ToLower()[0])) {
                            foreach(ListViewItem item in ((ListView)sender).SelectedItems) {
                                item.Selected = false;
                            }
                            ((ListView)sender).Items[i].Selected = true;
                            ((ListView)sender).Items[i].Focused = true;
                            ListViewSetView((ListView)sender, false);

                            e.Handled = true;
                            return;
                        }
                    }

                    // 見つからなかった場合は始点よりも先頭側を見る
                    if(cur_index > 0) {
                        for(int i=0 ; i<cur_index ; i++) {
                            if(search_key.Equals(((ListView)sender).Items[i].SubItems[1].Text.ToLower()[0])) {
                                foreach(ListViewItem item in ((ListView)sender).SelectedItems) {
                                    item.Selected = false;
                                }
                                ((ListView)sender).Items[i].Selected = true;
                                ((ListView)sender).Items[i].Focused = true;
                                ListViewSetView((ListView)sender, false);

                                e.Handled = true;
                                return;
                            }
                        }
                    }

                    // A mapped key is consumed even when nothing matches, so it never reaches the
                    // switch or the ListView's default handling.
                    e.Handled = true;
                    return;
                }
            }

            switch(e.KeyCode) {
                // Enterキー
                case Keys.Enter:
                    // ユーザページを開く
                    if(lv_user_list.SelectedIndices.Count > 0) {
                        // Rows whose sub-item 1 is "????" are skipped, and Enter is then left
                        // unhandled.
                        if(lv_user_list.SelectedItems[0].SubItems[1].Text != "????") {
                            System.Diagnostics.Process.Start("http://twitter.com/" + lv_user_list.SelectedItems[0].SubItems[1].Text);
                            e.Handled = true;
                        }
                    }

                    break;
                // 上キー
                case Keys.Up:
                    // Up and Down here match the plain arrow moves of the direct message list and
                    // have no Ctrl variant. The selection collapses to the item one above or below
                    // the lowest selected index, and at either end the key is left to the
                    // ListView.
                    if(!(e.Shift)) {
                        if(((ListView)sender).Items.Count > 0) {
                            // 選択されていたら移動
                            if(((ListView)sender).SelectedIndices.Count > 0) {
                                if(((ListView)sender).SelectedIndices[0] > 0) {
                                    int idx = ((ListView)sender).SelectedIndices[0]-1;
                                    ((ListView)sender).Items[((ListView)sender).SelectedIndices[0]-1].Focused = true;
                                    ((ListView)sender).Items[((ListView)sender).SelectedIndices[0]-1].Selected = true;
                                    for (int j = ((ListView)sender).SelectedItems.Count - 1; j >= 0; j--) {
                                        if(((ListView)sender).SelectedIndices[j] != idx) {
                                            ((ListView)sender).SelectedItems[j].Selected = false;
                                        }
                                    }
                                    ListViewSetView((ListView)sender, true);
                                    e.Handled = true;
                                }
                            }
                        }
                    }
                    break;
                // 下キー
                case Keys.Down:
                    if(!(e.Shift)) {
                        if(((ListView)sender).Items.Count > 0) {
                            // 選択されていたら移動
                            if(((ListView)sender).SelectedIndices.Count > 0) {
                                if(((ListView)sender).SelectedIndices[0] < ((ListView)sender).Items.Count - 1) {
                                    int idx = ((ListView)sender).SelectedIndices[0]+1;
                                    ((ListView)sender).Items[((ListView)sender).SelectedIndices[0]+1].Focused = true;
                                    ((ListView)sender).Items[((ListView)sender).SelectedIndices[0]+1].Selected = true;
                                    for (int j = ((ListView)sender).SelectedItems.Count - 1; j >= 0; j--) {
                                        if(((ListView)sender).SelectedIndices[j] != idx) {
                                            ((ListView)sender).SelectedItems[j].Selected = false;
                                        }
                                    }
                                    ListViewSetView((ListView)sender, false);
                                    e.Handled = true;
                                }
                            }
                        }
                    }
                    break;
                // ページアップキー
                case Keys.Prior:
                    // Page Up and Page Down jump straight to the first or last item; this list has
                    // no unread search.
                    if(((ListView)sender).Items.Count > 0) {
                        ((ListView)sender).Items[0].Focused = true;
                        ((ListView)sender).Items[0].Selected = true;
                        for (int j = ((ListView)sender).SelectedItems.Count - 1; j >= 0; j--) {
                            if(((ListView)sender).SelectedIndices[j] != 0) {
                                ((ListView)sender).SelectedItems[j].Selected = false;
                            }
                        }
                        ListViewSetView((ListView)sender, true);
                        e.Handled = true;
                    }
                    break;
                // ページダウンキー
                case Keys.Next:
                    if(((ListView)sender).Items.Count > 0) {
                        ((ListView)sender).Items[((ListView)sender).Items.Count-1].Focused = true;
                        ((ListView)sender).Items[((ListView)sender).Items.Count-1].Selected = true;
                        for (int j = ((ListView)sender).SelectedItems.Count - 1; j >= 0; j--) {
                            if(((ListView)sender).SelectedIndices[j] != ((ListView)sender).Items.Count-1) {
                                ((ListView)sender).SelectedItems[j].Selected = false;
                            }
                        }
                        ListViewSetView((ListView)sender, false);
                        e.Handled = true;
                    }
                    break;
                // Ctrl + Mで選択したユーザのユーザ名を取得してユーザ名の間に空白を挿入したテキストを作成し投稿窓へ設定する
                case Keys.M:
                    // Each selected row's sub-item 0 is looked up in userlist. Rows that are not
                    // found are skipped, and a repeated screen name is added once. MultiReplyMode
                    // therefore gets distinct names in selection order, and the list can be empty.
                    if(e.Control) {
                        if(((ListView)sender).SelectedItems.Count > 0) {
                            ArrayList sn = new ArrayList();
                            foreach(ListViewItem item in ((ListView)sender).SelectedItems) {
                                int idx = userlist.Search(item.SubItems[0].Text);
                                if(idx >= 0) {
                                    if(!sn.Contains(((TwitterUserInfo)userlist.user_list[idx]).user_info.screen_name)) {
                                        sn.Add(((TwitterUserInfo)userlist.user_list[idx]).user_info.screen_name);
                                    }
                                }
                            }
                            MultiReplyMode(sn);
                        }
                        e.Handled = true;
                    }
                    break;
                case Keys.D:
                    // Ctrl + Dでダイレクトメッセージ送信前処理
                    if(e.Control) {
                        // Exactly one selected user is required. DirectMessageMode receives the
                        // stored id and screen_name from userlist rather than the row text, with
                        // an empty third argument.
                        if(((ListView)sender).SelectedItems.Count == 1) {
                            int idx = userlist.Search(((ListView)sender).SelectedItems[0].SubItems[0].Text);
                            if(idx >= 0) {
                                // ダイレクトメッセージモード
                                DirectMessageMode(((TwitterUserInfo)userlist.user_list[idx]).user_info.id, ((TwitterUserInfo)userlist.user_list[idx]).user_info.screen_name, "");
                            }
                        }
                        e.Handled = true;
                    }
                    break;
                case Keys.K:
                    // Ctrl + K
                    if(e.Control) {
                        // キーワード設定
                        if(((ListView)sender).SelectedItems.Count > 0) {
                            // This is the same keyword flow as in the direct message list, but
                            // keyed by sub-item 0 of each selected user row.
                            SetKeyword keyword = new SetKeyword(userlist.using_keyword_list);
                            if(DialogResult.OK == keyword.ShowDialog()) {
                                if(keyword.ret_keyword.Count > 0) {
                                    foreach(ListViewItem item in ((ListView)sender).SelectedItems) {
                                        userlist.AddKeyword(item.SubItems[0].Text, keyword.ret_keyword);
                                        SyncUserListItem(userlist, item.SubItems[0].Text, false);
                                    }
                                }
                            }
                        }
                        e.Handled = true;
                    }
                    break;
                case Keys.E:
                    // Ctrl + E、キーワードを編集する
                    if(e.Control) {
                        // Editing needs exactly one selected user found in userlist. The dialog
                        // starts from that user's current keyword; on OK, ret_keyword goes to
                        // SetKeyword before the row is synced.
                        if(lv_user_list.SelectedIndices.Count == 1) {
                            int idx = userlist.Search(lv_user_list.SelectedItems[0].SubItems[0].Text);
                            if(idx >= 0) {
                                EditKeyword edit = new EditKeyword(((TwitterUserInfo)userlist.user_list[idx]).keyword, userlist.using_keyword_list);
                                if(DialogResult.OK == edit.ShowDialog()) {
                                    userlist.SetKeyword(lv_user_list.SelectedItems[0].SubItems[0].Text, edit.ret_keyword);
                                    SyncUserListItem(userlist, lv_user_list.SelectedItems[0].SubItems[0].Text, false);
                                }
                            }
                        }
                        e.Handled = true;
                    }
                    break;
                case Keys.R:
                    // Ctrl + R、選択したユーザの情報を更新する
                    if(e.Control) {
                        if(lv_user_list.SelectedItems.Count > 0) {
                            // Row keys are copied into a new list that is given to
                            // UpdateUserInfoThread on a new thread, so the handler returns at once
                            // and the update runs off the UI thread.
                            ArrayList ids = new ArrayList();
                            foreach(ListViewItem item in lv_user_list.SelectedItems) {
                                ids.Add(item.SubItems[0].Text);
                            }
                            if(ids.Count > 0) {
                                Thread th = new Thread(this.UpdateUserInfoThread);
                                th.Start(ids);
                            }
                        }
                        e.Handled = true;
                    }
                    break;
                case Keys.W:
                    // Ctrl + W、ユーザのWebページを開く
                    if(e.Control) {
                        foreach(ListViewItem item in lv_user_list.SelectedItems) {
                            int idx = userlist.Search(item.SubItems[0].Text);
                            // Users not found in userlist, or with an empty url, are skipped. A
                            // url is opened only if it parses as an absolute URI with the http or
                            // https scheme, and it is then passed to Process.Start as its
                            // AbsoluteUri.
                            if(idx >= 0 && ((TwitterUserInfo)userlist.user_list[idx]).user_info.url != "") {
                                Uri user_url;
                                if(Uri.TryCreate(((TwitterUserInfo)userlist.user_list[idx]).user_info.url, UriKind.Absolute, out user_url)
                                    && (user_url.Scheme == Uri.UriSchemeHttp || user_url.Scheme == Uri.UriSchemeHttps)) {
                                    System.Diagnostics.Process.Start(user_url.AbsoluteUri);
                                }
                            }
                        }
                        e.Handled = true;
                    }
                    break;
                case Keys.H:
                    // Ctrl + H、ユーザのホームページを開く
                    if(e.Control) {
                        foreach(ListViewItem item in lv_user_list.SelectedItems) {
                            // Unlike Enter, which uses only the first selected row, this opens a
                            // twitter.com page for every selected row, skipping "????" names.
                            if(item.SubItems[1].Text != "????") {
                                System.Diagnostics.Process.Start("http://twitter.com/" + item.SubItems[1].Text);
                            }
                        }
                        e.Handled = true;
                    }
                    break;
                case Keys.U:
                    // Ctrl + U、ユーザ詳細情報
                    if(e.Control) {
                        if(lv_user_list.SelectedIndices.Count == 1) {
                            int idx = userlist.Search(lv_user_list.SelectedItems[0].SubItems[0].Text);
                            if(idx >= 0) {
                                // アイコンの取得
                                UserInfoForm form = new UserInfoForm(((TwitterUserInfo)userlist.user_list[idx]).user_info, lv_user_list.SelectedItems[0].SubItems[11].Text, ((TwitterUserInfo)userlist.user_list[idx]).keyword, icon_list[lv_user_list.SelectedItems[0].SubItems[1].Text, lv_user_list.SelectedItems[0].SubItems[3].Text].icon, false, userlist.using_keyword_list);
                                form.ShowDialog(this);

                                // The keyword is written back whatever the dialog result, keyed by
                                // the stored user id rather than the row text, and the row is then
                                // synced.
                                userlist.SetKeyword(((TwitterUserInfo)userlist.user_list[idx]).user_info.id, form.user_keyword);
                                SyncUserListItem(userlist, ((TwitterUserInfo)userlist.user_list[idx]).user_info.id, false);
                            }
                        }
                        e.Handled = true;
                    }
                    break;
                case Keys.S:
                    // Ctrl + S、選択したユーザの発言をタイムラインから探してフィルタする
                    if(e.Control) {
                        // id_list removes duplicate screen names (sub-item 1), and from_value
                        // joins them with single spaces. Example: selected rows x, y, x give "x
                        // y".
                        ArrayList id_list = new ArrayList();

                        // from:検索文字列の作成
                        StringBuilder from_value = new StringBuilder();
                        foreach(ListViewItem item in lv_user_list.SelectedItems) {
                            if(!(id_list.Contains(item.SubItems[1].Text))) {
                                if(from_value.ToString() != "") {
                                    from_value.Append(" ");
                                }
                                from_value.Append(item.SubItems[1].Text);
                                id_list.Add(item.SubItems[1].Text);
                            }
                        }

                        // from:で取得可能か
                        bool is_search_succeed = true;
                        foreach(string screen_name in id_list) {
                            if(!(friend_timeline.ContainsUserStatus(screen_name))) {
                                is_search_succeed = false;
                                break;
                            }
                        }
                        id_list.Clear();

                        string search_value;
                        // If every name is found, the search uses type 2 with the space-separated
                        // names. Otherwise it uses type 1, prefixing each name with from: and
                        // joining them with +OR+, so "x y" becomes "from:x+OR+from:y". With
                        // nothing selected, the result is type 2 with an empty string.
                        if(is_search_succeed) {
                            // fromで検索
                            cb_search_type.SelectedIndex = 2;
                            search_value = from_value.ToString();
                        } else {
                            // ユーザ名で検索
                            cb_search_type.SelectedIndex = 1;
                            search_value = "from:" + from_value.ToString().Trim().Replace(" ", "+OR+from:");
                        }
                        // The text box and FreeKeywordSearch receive the same string, so the
                        // filter box shows exactly what was searched.
                        txt_filter_update1.Text = search_value;
                        this.FreeKeywordSearch(search_value);
                        e.Handled = true;
                    }
                    break;
            }
        }
	}
}

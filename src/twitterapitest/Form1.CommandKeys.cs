/*
 * Keyboard shortcuts for the main form. ProcessCmdKey handles form-wide keys before the focused
 * control sees them: Ctrl+digit tab selection, Ctrl+Tab cycling, Alt+Q to quit, F2 to F9 for
 * options, reloads and dialogs, and Escape. lv_friend_tl_KeyPress handles keys on a status
 * ListView: moving the selection, including jumps between rows marked in subitem 18, and
 * Ctrl+letter actions. Those actions read fixed subitem columns of the selected rows and pass them
 * to the form's posting, search and browser helpers. A handled key is flagged so the ListView does
 * not also act on it; other keys keep the control's own behavior.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace twitterapitest
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        #region コード ChangeStatus
        /// <summary>
        /// Returning true consumes the key, so every branch below that returns true keeps the key
        /// from the focused control, even when it ends up changing nothing.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Ctrl+1 to Ctrl+7 set tabs 0 to 6 directly, without the TabCount test that Ctrl+8 and
            // Ctrl+9 make.
            if (keyData == (Keys.D1 | Keys.Control))
            {
                this.tab_timeline.SelectedIndex = 0;
                return true;
            }
            if (keyData == (Keys.D2 | Keys.Control))
            {
                this.tab_timeline.SelectedIndex = 1;
                return true;
            }
            if (keyData == (Keys.D3 | Keys.Control))
            {
                this.tab_timeline.SelectedIndex = 2;
                return true;
            }
            if (keyData == (Keys.D4 | Keys.Control))
            {
                this.tab_timeline.SelectedIndex = 3;
                return true;
            }
            if (keyData == (Keys.D5 | Keys.Control))
            {
                this.tab_timeline.SelectedIndex = 4;
                return true;
            }
            if (keyData == (Keys.D6 | Keys.Control))
            {
                this.tab_timeline.SelectedIndex = 5;
                return true;
            }
            if (keyData == (Keys.D7 | Keys.Control))
            {
                this.tab_timeline.SelectedIndex = 6;
                return true;
            }

            if (keyData == (Keys.D8 | Keys.Control))
            {
                // With fewer than eight tabs the key is still consumed, but the selection stays
                // where it is.
                if (tab_timeline.TabCount >= 8) this.tab_timeline.SelectedIndex = 7;
                return true;
            }
            if (keyData == (Keys.D9 | Keys.Control))
            {
                if (tab_timeline.TabCount >= 9) this.tab_timeline.SelectedIndex = 8;
                return true;
            }
            // Ctrl+0 cycles through the tabs from index 8 on. From any tab below 8 it jumps to 8;
            // from the last tab it wraps back to 8; otherwise it moves one right. With 11 tabs,
            // pressing it from tab 2 gives 8, then 9, 10 and 8 again. With exactly 9 tabs it
            // always lands on 8.
            if (keyData == (Keys.D0 | Keys.Control))
            {
                if (tab_timeline.TabCount >= 9)
                {
                    if (tab_timeline.SelectedIndex < 8)
                    {
                        tab_timeline.SelectedIndex = 8;
                    }
                    else if (tab_timeline.SelectedIndex >= tab_timeline.TabCount - 1)
                    {
                        tab_timeline.SelectedIndex = 8;
                    }
                    else
                    {
                        tab_timeline.SelectedIndex = tab_timeline.SelectedIndex + 1;
                    }
                }
                return true;
            }

            // keyData is compared for equality with the whole modifier set, so Ctrl+Tab does not
            // match Ctrl+Shift+Tab, which gets its own test below.
            if (keyData == (Keys.Tab | Keys.Control))
            {
                MoveTabNext();
                return true;
            }
            if (keyData == (Keys.Tab | Keys.Shift | Keys.Control))
            {
                MoveTabPrev();
                return true;
            }

            // Quits only after the user confirms, and JoinThread runs before Close. On Cancel the
            // form stays open, but Alt+Q is still consumed.
            if (keyData == (Keys.Q | Keys.Alt)) // qで
            {
                if (DialogResult.OK == MessageBox.Show(app_name + " を終了しますか？", "終了しますか？", MessageBoxButtons.OKCancel, MessageBoxIcon.Question))
                {
                    JoinThread();
                    Close();
                }
                return true;
            }

            // Turning the mode on requires the status text box to contain the word tested here;
            // turning it off needs nothing. ApplyOption runs in both cases, even when the mode did
            // not change.
            if (keyData == (Keys.J | Keys.Control | Keys.Alt))
            {
                if (!options.jimmy_mode)
                {
                    if (txt_status_info.Text.IndexOf("革新的") >= 0)
                    {
                        options.jimmy_mode = true;
                        StatusPush("secret/lightning: ＼ヤバい！／");
                    }
                }
                else
                {
                    options.jimmy_mode = false;
                }
                this.ApplyOption(options);

                return true;
            }
            if (keyData == Keys.F2)
            {
                // Cycles list_type through 0, 1, 2 and back: from 2 the increment gives 3, which
                // is reset to 0 before ApplyOption sees it.
                if (++options.list_type > 2) options.list_type = 0;
                this.ApplyOption(options);
                return true;
            }
            if (keyData == Keys.F3)
            {
                options.my_status_disp = !options.my_status_disp;
                this.ApplyOption(options);
                return true;
            }
            if (keyData == Keys.F4)
            {
                this.TabSetting();
                return true;
            }
            // F5 to F8 only raise the reload flag for the matching timeline or for follow status;
            // this method makes no request itself.
            if (keyData == Keys.F5 || keyData == Keys.F6 || keyData == Keys.F7 || keyData == Keys.F8)
            {
                if (keyData == Keys.F5)
                {
                    this.reload_main_timeline = true;
                }
                else if (keyData == Keys.F6)
                {
                    this.reload_reply_timeline = true;
                }
                else if (keyData == Keys.F7)
                {
                    this.reload_dm_timeline = true;
                }
                else if (keyData == Keys.F8)
                {
                    this.reload_follow_status = true;
                }
                return true;
            }
            if (keyData == Keys.F9)
            {
                this.ShowOptionDialog();
                return true;
            }

            if (keyData == Keys.Escape)
            {
                // EndUpdate runs only while the reply or picture info panel is visible; the image
                // thumbnail is hidden on every Escape.
                if (this.pn_reply_info.Visible || this.pn_twitpic_info.Visible)
                {
                    this.EndUpdate();
                }
                this.pic_image_thumb.Visible = false;
                return true;
            }
            // Keys not matched above go to the base processing and on to the focused control.
            return base.ProcessCmdKey(ref msg, keyData);
        }
        #endregion

        #region コード KeyEventHundled
        /// <summary>
        /// Key handler for a status ListView. sender is cast to ListView throughout, so this
        /// handler must only be attached to ListViews. The columns are fixed positions: subitem 0
        /// is the status id used in status links, 1 is the user id compared with my_data.id, 2 is
        /// the screen name, 6 is the text scanned for URLs and names, 17 decides the favorite
        /// direction, and 18 is non-empty on the rows the jump keys stop at.
        /// </summary>
        private void lv_friend_tl_KeyPress(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                // Enter and the left and right arrows run whatever action the options assign to
                // them, with this ListView as the target.
                case Keys.Return:
                    ShortcutAction(options.list_doubleclick, (ListView)sender);
                    e.Handled = true;
                    break;
                case Keys.Right:
                    ShortcutAction(options.list_cursor_right, (ListView)sender);
                    e.Handled = true;
                    break;
                case Keys.Left:
                    ShortcutAction(options.list_cursor_left, (ListView)sender);
                    e.Handled = true;
                    break;
                case Keys.Up:
                    // Shift+Up leaves Handled false, so the ListView's own Shift+Up handling
                    // applies.
                    if (e.Shift)
                    {
                    }
                    else if (((ListView)sender).Items.Count > 0)
                    {
                        if (e.Control)
                        {
                            // Without using_noread, Ctrl+Up leaves Handled false and falls through
                            // to the ListView's default handling.
                            if (!options.using_noread) break;
                            int startpos = 0;
                            bool selected = false;
                            if (((ListView)sender).SelectedItems.Count > 0)
                            {
                                startpos = ((ListView)sender).SelectedIndices[0];
                            }
                            // Searches upward from the row above the first selected row, then
                            // wraps and searches from the bottom back down to just below it. With
                            // 10 rows, row 3 selected and only row 7 marked, the first loop checks
                            // 2, 1 and 0, and the second checks 9, 8 and 7, stopping at 7. Neither
                            // loop visits startpos, so with nothing selected row 0 is never
                            // picked.
                            for (int i = startpos - 1; i >= 0; i--)
                            {
                                if (((ListView)sender).Items[i].SubItems[18].Text != "")
                                {
                                    ((ListView)sender).Items[i].Focused = true;
                                    ((ListView)sender).Items[i].Selected = true;
                                    ((ListView)sender).EnsureVisible(i);
                                    selected = true;
                                    startpos = i;
                                    break;
                                }
                            }
                            if (!selected)
                            {
                                for (int i = ((ListView)sender).Items.Count - 1; i > startpos; i--)
                                {
                                    if (((ListView)sender).Items[i].SubItems[18].Text != "")
                                    {
                                        ((ListView)sender).Items[i].Focused = true;
                                        ((ListView)sender).Items[i].Selected = true;
                                        ((ListView)sender).EnsureVisible(i);
                                        selected = true;
                                        startpos = i;
                                        break;
                                    }
                                }
                            }
                            if (selected)
                            {
                                // Unselects every other row so only the found row stays selected.
                                // The walk runs from the end because each unselect removes an
                                // entry from SelectedItems and shifts the later indexes.
                                for (int i = ((ListView)sender).SelectedItems.Count - 1; i >= 0; i--)
                                {
                                    if (((ListView)sender).SelectedIndices[i] != startpos)
                                    {
                                        ((ListView)sender).SelectedItems[i].Selected = false;
                                    }
                                }

                                ListViewSetView((ListView)sender, true);
                            }
                            // Handled is set even when no marked row was found, so Ctrl+Up then
                            // does nothing at all.
                            e.Handled = true;
                        }
                        else if (((ListView)sender).SelectedIndices.Count > 0 &&
                            ((ListView)sender).SelectedIndices[0] > 0)
                        {
                            // Plain Up moves to the row above the first selected row and collapses
                            // any multi-selection to that row. change is captured first, because
                            // once the row above is selected it becomes SelectedIndices[0];
                            // focusing alone does not alter the selection. At the top row, or with
                            // nothing selected, Handled stays false.
                            int change = ((ListView)sender).SelectedIndices[0] - 1;
                            ((ListView)sender).Items[((ListView)sender).SelectedIndices[0] - 1].Focused = true;
                            ((ListView)sender).Items[((ListView)sender).SelectedIndices[0] - 1].Selected = true;
                            for (int i = ((ListView)sender).SelectedItems.Count - 1; i >= 0; i--)
                            {
                                if (((ListView)sender).SelectedIndices[i] != change)
                                {
                                    ((ListView)sender).SelectedItems[i].Selected = false;
                                }
                            }
                            // ListViewSetView gets true on every upward move in this handler and
                            // false on every downward one.
                            ListViewSetView((ListView)sender, true);
                            e.Handled = true;
                        }
                    }
                    break;

                case Keys.Down:
                    if (e.Shift)
                    {
                    }
                    else if (((ListView)sender).Items.Count > 0)
                    {
                        if (e.Control)
                        {
                            if (!options.using_noread) break;
                            int startpos = 0;
                            bool selected = false;
                            if (((ListView)sender).SelectedItems.Count > 0)
                            {
                                startpos = ((ListView)sender).SelectedIndices[0];
                            }
                            // Mirrors Ctrl+Up: searches down from the row after the selection,
                            // then wraps from row 0 up to just before it. With nothing selected
                            // startpos is 0, so the wrap loop checks nothing and row 0 is skipped
                            // again.
                            for (int i = startpos + 1; i < ((ListView)sender).Items.Count; i++)
                            {
                                if (((ListView)sender).Items[i].SubItems[18].Text != "")
                                {
                                    ((ListView)sender).Items[i].Focused = true;
                                    ((ListView)sender).Items[i].Selected = true;
                                    ((ListView)sender).EnsureVisible(i);
                                    selected = true;
                                    startpos = i;
                                    break;
                                }
                            }
                            if (!selected)
                            {
                                for (int i = 0; i < startpos; i++)
                                {
                                    if (((ListView)sender).Items[i].SubItems[18].Text != "")
                                    {
                                        ((ListView)sender).Items[i].Focused = true;
                                        ((ListView)sender).Items[i].Selected = true;
                                        ((ListView)sender).EnsureVisible(i);
                                        selected = true;
                                        startpos = i;
                                        break;
                                    }
                                }
                            }
                            if (selected)
                            {
                                for (int i = ((ListView)sender).SelectedItems.Count - 1; i >= 0; i--)
                                {
                                    if (((ListView)sender).SelectedIndices[i] != startpos)
                                    {
                                        ((ListView)sender).SelectedItems[i].Selected = false;
                                    }
                                }
                                ListViewSetView((ListView)sender, false);
                            }
                            e.Handled = true;
                        }
                        else if (((ListView)sender).SelectedIndices.Count > 0 &&
                            ((ListView)sender).SelectedIndices[0] < ((ListView)sender).Items.Count - 1)
                        {
                            // As for Up, the target index is taken before the row below is
                            // selected, since that row then becomes the first selected index.
                            int change = ((ListView)sender).SelectedIndices[0] + 1;
                            ((ListView)sender).Items[((ListView)sender).SelectedIndices[0] + 1].Focused = true;
                            ((ListView)sender).Items[((ListView)sender).SelectedIndices[0] + 1].Selected = true;
                            for (int i = ((ListView)sender).SelectedItems.Count - 1; i >= 0; i--)
                            {
                                if (((ListView)sender).SelectedIndices[i] != change)
                                {
                                    ((ListView)sender).SelectedItems[i].Selected = false;
                                }
                            }
                            ListViewSetView((ListView)sender, false);
                            e.Handled = true;
                        }
                    }
                    break;

                case Keys.PageUp:
                    if (((ListView)sender).Items.Count > 0)
                    {
                        // With using_noread, PageUp selects the marked row with the highest index,
                        // found by scanning from the bottom, and falls back to row 0 when no row
                        // is marked. Without the option it always selects row 0.
                        if (options.using_noread)
                        {
                            for (int i = ((ListView)sender).Items.Count - 1; i >= 0; i--)
                            {
                                if (((ListView)sender).Items[i].SubItems[18].Text != "")
                                {
                                    ((ListView)sender).Items[i].Focused = true;
                                    ((ListView)sender).Items[i].Selected = true;
                                    ((ListView)sender).EnsureVisible(i);
                                    for (int j = ((ListView)sender).SelectedItems.Count - 1; j >= 0; j--)
                                    {
                                        if (((ListView)sender).SelectedIndices[j] != i)
                                        {
                                            ((ListView)sender).SelectedItems[j].Selected = false;
                                        }
                                    }
                                    ListViewSetView((ListView)sender, true);
                                    e.Handled = true;
                                    // Returns instead of breaking, so the fallback to row 0 below
                                    // is skipped.
                                    return;
                                }
                            }

                            ((ListView)sender).Items[0].Focused = true;
                            ((ListView)sender).Items[0].Selected = true;
                            for (int j = ((ListView)sender).SelectedItems.Count - 1; j >= 0; j--)
                            {
                                if (((ListView)sender).SelectedIndices[j] != 0)
                                {
                                    ((ListView)sender).SelectedItems[j].Selected = false;
                                }
                            }
                            ListViewSetView((ListView)sender, true);
                            e.Handled = true;
                        }
                        else
                        {
                            ((ListView)sender).Items[0].Focused = true;
                            ((ListView)sender).Items[0].Selected = true;
                            for (int j = ((ListView)sender).SelectedItems.Count - 1; j >= 0; j--)
                            {
                                if (((ListView)sender).SelectedIndices[j] != 0)
                                {
                                    ((ListView)sender).SelectedItems[j].Selected = false;
                                }
                            }
                            ListViewSetView((ListView)sender, true);
                            e.Handled = true;
                        }
                    }
                    break;

                case Keys.PageDown:
                    if (((ListView)sender).Items.Count > 0)
                    {
                        if (options.using_noread)
                        {
                            // PageDown is the reverse: it selects the marked row with the lowest
                            // index, found by scanning from the top, or else the last row.
                            for (int i = 0; i < ((ListView)sender).Items.Count; i++)
                            {
                                if (((ListView)sender).Items[i].SubItems[18].Text != "")
                                {
                                    ((ListView)sender).Items[i].Focused = true;
                                    ((ListView)sender).Items[i].Selected = true;
                                    ((ListView)sender).EnsureVisible(i);
                                    for (int j = ((ListView)sender).SelectedItems.Count - 1; j >= 0; j--)
                                    {
                                        if (((ListView)sender).SelectedIndices[j] != i)
                                        {
                                            ((ListView)sender).SelectedItems[j].Selected = false;
                                        }
                                    }
                                    ListViewSetView((ListView)sender, false);
                                    e.Handled = true;
                                    return;
                                }
                            }
                            ((ListView)sender).Items[((ListView)sender).Items.Count - 1].Focused = true;
                            ((ListView)sender).Items[((ListView)sender).Items.Count - 1].Selected = true;
                            for (int j = ((ListView)sender).SelectedItems.Count - 1; j >= 0; j--)
                            {
                                if (((ListView)sender).SelectedIndices[j] != ((ListView)sender).Items.Count - 1)
                                {
                                    ((ListView)sender).SelectedItems[j].Selected = false;
                                }
                            }
                            ListViewSetView((ListView)sender, false);
                            e.Handled = true;
                        }
                        else
                        {
                            ((ListView)sender).Items[((ListView)sender).Items.Count - 1].Focused = true;
                            ((ListView)sender).Items[((ListView)sender).Items.Count - 1].Selected = true;
                            for (int j = ((ListView)sender).SelectedItems.Count - 1; j >= 0; j--)
                            {
                                if (((ListView)sender).SelectedIndices[j] != ((ListView)sender).Items.Count - 1)
                                {
                                    ((ListView)sender).SelectedItems[j].Selected = false;
                                }
                            }
                            ListViewSetView((ListView)sender, false);
                            e.Handled = true;
                        }
                    }
                    break;

                // Each Ctrl+letter action sets Handled only when Control is held, so a plain
                // letter passes through to the ListView untouched.
                case Keys.A:
                    if (e.Control)
                    {
                        this.ReadAll((ListView)sender);
                        e.Handled = true;
                    }
                    break;

                case Keys.C:
                    if (e.Control)
                    {
                        // Copies only when exactly one row is selected, as 'name: text', using
                        // subitem 12 as the name when it is non-empty and subitem 2 otherwise.
                        // With several rows nothing is copied, but the key is still handled.
                        if (((ListView)sender).SelectedItems.Count == 1)
                        {
                            ListViewItem lvi = ((ListView)sender).SelectedItems[0];
                            if (lvi.SubItems[12].Text != "")
                            {
                                Clipboard.SetText(lvi.SubItems[12].Text + ": " + lvi.SubItems[6].Text);
                            }
                            else
                            {
                                Clipboard.SetText(lvi.SubItems[2].Text + ": " + lvi.SubItems[6].Text);
                            }
                        }
                        e.Handled = true;
                    }
                    break;
                case Keys.F:
                    if (e.Control)
                    {
                        if (((ListView)sender).SelectedItems.Count == 1)
                        {
                            // For one row, an empty subitem 17 passes true and a non-empty one
                            // passes false, so the key toggles. Several rows always pass true, and
                            // with nothing selected SendFavorites still receives the empty
                            // collection.
                            if (((ListView)sender).SelectedItems[0].SubItems[17].Text == "")
                            {
                                SendFavorites(((ListView)sender).SelectedItems, true);
                            }
                            else
                            {
                                SendFavorites(((ListView)sender).SelectedItems, false);
                            }
                        }
                        else
                        {
                            SendFavorites(((ListView)sender).SelectedItems, true);
                        }
                        e.Handled = true;
                    }
                    break;
                case Keys.W:
                    if (e.Control)
                    {
                        if (((ListView)sender).SelectedItems.Count > 0)
                        {
                            ArrayList res = new ArrayList();
                            foreach (ListViewItem l in ((ListView)sender).SelectedItems)
                            {
                                // URLs from all selected rows are gathered first and opened in one
                                // OpenURL call; enable_ttp is passed through to SearchUrl.
                                res.AddRange(SearchUrl(l.SubItems[6].Text, options.enable_ttp));
                            }
                            this.OpenURL(res);
                        }
                        e.Handled = true;
                    }
                    break;
                case Keys.T:
                    if (e.Control)
                    {
                        if (!e.Shift)
                        {
                            if (((ListView)sender).SelectedItems.Count > 0)
                            {
                                foreach (ListViewItem l in ((ListView)sender).SelectedItems)
                                {
                                    // Process.Start with a URL hands it to the shell, which opens
                                    // it in the default browser, once for each selected row.
                                    // Ctrl+Shift+T builds the link from subitems 9 and 7 instead
                                    // and skips rows whose subitem 7 is empty.
                                    System.Diagnostics.Process.Start("http://twitter.com/" + l.SubItems[2].Text + "/status/" + l.SubItems[0].Text);
                                }
                            }
                        }
                        else
                        {
                            if (((ListView)sender).SelectedItems.Count > 0)
                            {
                                foreach (ListViewItem l in ((ListView)sender).SelectedItems)
                                {
                                    if (l.SubItems[7].Text != "")
                                        System.Diagnostics.Process.Start("http://twitter.com/" + l.SubItems[9].Text + "/status/" + l.SubItems[7].Text);
                                }
                            }
                        }
                        e.Handled = true;
                    }
                    break;
                case Keys.U:
                    if (e.Control)
                    {
                        if (((ListView)sender).SelectedItems.Count == 1)
                        {
                            UserInfoDialogFromStatusList(((ListView)sender).SelectedItems[0]);
                        }
                        e.Handled = true;
                    }
                    break;
                case Keys.R:
                    if (e.Control)
                    {
                        if (!e.Shift)
                        {
                            if (((ListView)sender).SelectedItems.Count == 1)
                            {
                                ReplyMode(((ListView)sender).SelectedItems[0]);
                            }
                            else if (((ListView)sender).SelectedItems.Count > 1)
                            {
                                ArrayList replys = new ArrayList();
                                foreach (ListViewItem l in ((ListView)sender).SelectedItems)
                                {
                                    // With several rows selected, each distinct screen name is
                                    // added once, in selection order.
                                    if (!replys.Contains(l.SubItems[2].Text))
                                    {
                                        replys.Add(l.SubItems[2].Text);
                                    }
                                }
                                MultiReplyMode(replys);
                            }
                        }
                        else
                        {
                            // Ctrl+Shift+R also adds every name found in each row's text, dropping
                            // the first character of each match and skipping repeats. It runs even
                            // with nothing selected, passing an empty list to MultiReplyMode.
                            ArrayList res = new ArrayList();
                            foreach (ListViewItem lvi in ((ListView)sender).SelectedItems)
                            {
                                if (!res.Contains(lvi.SubItems[2].Text))
                                {
                                    res.Add(lvi.SubItems[2].Text);
                                }

                                ArrayList sn = SearchScreenName(lvi.SubItems[6].Text);
                                foreach (string s in sn)
                                {
                                    if (!res.Contains(s.Substring(1)))
                                    {
                                        res.Add(s.Substring(1));
                                    }
                                }
                            }
                            MultiReplyMode(res);
                        }
                        e.Handled = true;
                    }
                    break;
                case Keys.S:
                    if (e.Control)
                    {
                        // Ctrl+Shift+S gathers authors plus names found in the text, while Ctrl+S
                        // gathers authors only. Both join the names with single spaces and skip
                        // repeats, so rows by a, b and a give 'a b'.
                        if (e.Shift)
                        {
                            List<string> tmp2 = new List<string>();
                            string result2 = "";
                            foreach (ListViewItem lvi in ((ListView)sender).SelectedItems)
                            {
                                if (!tmp2.Contains(lvi.SubItems[2].Text))
                                {
                                    if (result2 != "") result2 += " ";
                                    result2 += lvi.SubItems[2].Text;
                                    tmp2.Add(lvi.SubItems[2].Text);
                                }

                                ArrayList sn = SearchScreenName(lvi.SubItems[6].Text);
                                foreach (string s in sn)
                                {
                                    if (!tmp2.Contains(s.Substring(1)))
                                    {
                                        if (result2 != "") result2 += " ";
                                        result2 += s.Substring(1);
                                        tmp2.Add(s.Substring(1));
                                    }
                                }
                            }

                            tmp2.Clear();

                            // The search type is switched to index 2, and the same string goes
                            // into the filter box before FreeKeywordSearch runs with it.
                            cb_search_type.SelectedIndex = 2;
                            this.txt_filter_update1.Text = result2;
                            this.FreeKeywordSearch(result2);
                        }
                        else
                        {
                            List<string> tmp = new List<string>();
                            string result = "";
                            foreach (ListViewItem lvi in ((ListView)sender).SelectedItems)
                            {
                                if (!tmp.Contains(lvi.SubItems[2].Text))
                                {
                                    if (result != "") result += " ";
                                    result += lvi.SubItems[2].Text;
                                    tmp.Add(lvi.SubItems[2].Text);
                                }
                            }
                            tmp.Clear();

                            cb_search_type.SelectedIndex = 2;
                            this.txt_filter_update1.Text = result;
                            this.FreeKeywordSearch(result);
                        }
                        e.Handled = true;
                    }
                    break;

                case Keys.Q:
                    if (e.Control)
                    {
                        if (e.Shift)
                        {
                            if (((ListView)sender).SelectedItems.Count == 1)
                            {
                                // Ctrl+Shift+Q retweets one row through the API, using the id in
                                // subitem 10 when present and the row's own status id otherwise;
                                // plain Ctrl+Q opens ReTweetMode instead.
                                if (((ListView)sender).SelectedItems[0].SubItems[10].Text != "")
                                {
                                    this.ReTweetOfficial(((ListView)sender).SelectedItems[0].SubItems[10].Text);
                                }
                                else
                                {
                                    this.ReTweetOfficial(((ListView)sender).SelectedItems[0].SubItems[0].Text);
                                }
                            }
                        }
                        else
                        {
                            if (((ListView)sender).SelectedItems.Count == 1)
                            {
                                this.ReTweetMode(((ListView)sender).SelectedItems[0]);
                            }
                        }
                        e.Handled = true;
                    }
                    break;
                case Keys.D:
                    if (e.Control)
                    {
                        if (((ListView)sender).SelectedItems.Count == 1)
                        {
                            // Passes the row's user id, screen name and text to DirectMessageMode.
                            this.DirectMessageMode(((ListView)sender).SelectedItems[0].SubItems[1].Text,
                                ((ListView)sender).SelectedItems[0].SubItems[2].Text,
                                ((ListView)sender).SelectedItems[0].SubItems[6].Text);
                        }
                        e.Handled = true;
                    }
                    break;
                case Keys.K:
                    if (e.Control)
                    {
                        if (((ListView)sender).SelectedItems.Count > 0)
                        {
                            // Keywords chosen in the dialog are added to the user of each selected
                            // row, identified by subitem 1, and SyncUserListItem refreshes that
                            // user's entries. Cancel or an empty choice changes nothing.
                            SetKeyword dlg = new SetKeyword(userlist.using_keyword_list);
                            if (DialogResult.OK == dlg.ShowDialog())
                            {
                                if (dlg.ret_keyword.Count > 0)
                                {
                                    foreach (ListViewItem l in ((ListView)sender).SelectedItems)
                                    {
                                        userlist.AddKeyword(l.SubItems[1].Text, dlg.ret_keyword);
                                        SyncUserListItem(userlist, l.SubItems[1].Text, false);
                                    }
                                }
                            }
                        }
                        e.Handled = true;
                    }
                    break;
                case Keys.Delete:
                    // Deletion is offered only for a single selected row whose user id equals
                    // my_data.id. The confirmation box appears only after both checks pass,
                    // because && stops at the first false test.
                    if (((ListView)sender).SelectedItems.Count == 1 &&
                        ((ListView)sender).SelectedItems[0].SubItems[1].Text == my_data.id
                            && DialogResult.OK ==
                            MessageBox.Show("発言を削除しますか？", "発言を削除する", MessageBoxButtons.OKCancel, MessageBoxIcon.Question))
                    {
                        string id = ((ListView)sender).SelectedItems[0].SubItems[0].Text;
                        // With user streams on, no callback or state is passed; otherwise
                        // StatusRemoveCallback is called back with the status id as its state.
                        if (options.user_stream_enable) {
                            ta.statuses_destroy(id, null, null, null);
                        }
                        else
                        {
                            ta.statuses_destroy(id, this, new OAuthTwitter.WebPostRequestCallback(StatusRemoveCallback), id);
                        }
                    }
                    // Handled is set whatever the outcome, so Delete never reaches the ListView's
                    // default handling.
                    e.Handled = true;
                    break;
                // These letter cases do nothing and leave Handled false, the same as keys not
                // listed in the switch.
                case Keys.B:
                    break;

                case Keys.E:
                    break;
                case Keys.L:
                    break;
                case Keys.M:
                    break;
                case Keys.N:
                    break;
                case Keys.O:
                    break;
                case Keys.P:
                    break;
                case Keys.V:
                    break;
            }
        }

        #endregion

    }
}

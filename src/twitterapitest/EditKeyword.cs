/*
 * Opens the keyword dialog with a user's current keywords already checked, and appends any of them
 * that are missing from the shared list.
 */
using System;
using System.Collections;

namespace twitterapitest
{
    /// <summary>
    /// ユーザーのキーワードを編集するダイアログ。SetKeyword と同じ画面で、今のキーワードにチェックが
    /// 付いた状態から始まる。チェックを外すと削除、入力すると追加。OK で閉じたとき ret_keyword が
    /// 新しいキーワードの一式になる。呼び出し側のリストは書き換えない。
    /// </summary>
    public class EditKeyword : SetKeyword
    {
        public EditKeyword(ArrayList _current_keywords, ArrayList _using_keyword_list)
            : base(_using_keyword_list)
        {
            this.Text = "キーワードの編集";

            ret_keyword = new ArrayList(_current_keywords);
            foreach (string s in _current_keywords)
            {
                int idx = clb_keyword.Items.IndexOf(s);
                // A keyword absent from the base list is added as a new item so it can be shown
                // checked.
                if (idx < 0)
                {
                    idx = clb_keyword.Items.Add(s);
                }
                clb_keyword.SetItemChecked(idx, true);
            }
        }
    }
}

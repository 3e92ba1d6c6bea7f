using System;
using System.Collections;

namespace Twitter
{
    public static class TwitterUtil
    {
        /// <summary>
        /// Returns _str as it is when it is at most _max characters long, otherwise its first _max
        /// characters followed by _suffix.
        /// </summary>
        public static string CutString(string _str, int _max, string _suffix)
        {
            if (_str.Length <= _max)
            {
                return _str;
            }
            return _str.Substring(0, _max) + _suffix;
        }

        /// <summary>
        /// Removes in place the statuses whose text holds an NG word, whose source (the client's
        /// link) holds a filtered source, or that are retweets when _not_recv_retweet is set, and
        /// the failed records (empty id). Empty words are skipped; the user's own statuses stay.
        /// </summary>
        public static void FilterTimeLine(ref ArrayList _timeline, string _my_id, ArrayList _ng_words, ArrayList _ng_sources, bool _not_recv_retweet)
        {
            if (_timeline == null) { return; }
            for (int i = _timeline.Count - 1; i >= 0; i--)
            {
                TwitterStatus status = (TwitterStatus)_timeline[i];
                if (status.id == "")
                {
                    _timeline.RemoveAt(i);
                }
                else if (status.user_info.id != _my_id)
                {
                    if ((_not_recv_retweet && status.retweeted_status.id != "")
                        || Contains(status.text, _ng_words)
                        || Contains(status.source, _ng_sources))
                    {
                        _timeline.RemoveAt(i);
                    }
                }
            }
        }

        /// <summary>
        /// Removes in place the direct messages for which FilterDirectMessageInner returns true.
        /// </summary>
        public static void FilterDirectMessage(ref ArrayList _direct_messages, string _my_id, ArrayList _ng_words)
        {
            if (_direct_messages == null) { return; }
            for (int i = _direct_messages.Count - 1; i >= 0; i--)
            {
                if (FilterDirectMessageInner((TwitterDirectMessage)_direct_messages[i], _my_id, _ng_words))
                {
                    _direct_messages.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// True when the message is to be dropped: a failed record (empty id), or a message from
        /// someone else whose text holds an NG word.
        /// </summary>
        public static bool FilterDirectMessageInner(TwitterDirectMessage _dm, string _my_id, ArrayList _ng_words)
        {
            if (_dm.id == "") { return true; }
            if (_dm.sender_id == _my_id) { return false; }
            return Contains(_dm.text, _ng_words);
        }

        private static bool Contains(string _text, ArrayList _words)
        {
            if (_text == null || _words == null) { return false; }
            foreach (string word in _words)
            {
                if (word != "" && _text.IndexOf(word, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    return true;
                }
            }
            return false;
        }
    }
}

using System;
using System.Collections;
using Twitter;

namespace TwitterTimeLine
{
    /// <summary>
    /// The statuses of one list, newest first, with its unread count. limit is the most statuses
    /// kept (0 or less keeps all). Worker threads and the UI thread share it, so the members lock
    /// the list.
    /// </summary>
    public class TimeLine
    {
        public ArrayList timeline = new ArrayList();
        public int limit;
        public int not_read_count;

        /// <summary>
        /// Merges the statuses whose id is not yet held. The caller's list is left as it was,
        /// because it goes on to the list view and the notifications.
        /// </summary>
        public void Add(ref ArrayList _list)
        {
            lock (timeline.SyncRoot)
            {
                foreach (TwitterStatus status in _list)
                {
                    if (IndexOf(status.id) < 0)
                    {
                        timeline.Add(status);
                    }
                }
                timeline.Sort(new TimeLineSorter());
                if (limit > 0 && timeline.Count > limit)
                {
                    timeline.RemoveRange(limit, timeline.Count - limit);
                }
            }
        }

        /// <summary>
        /// A null status (not found by Search) is ignored.
        /// </summary>
        public void Add(TwitterStatus _status)
        {
            if (_status == null) { return; }
            ArrayList list = new ArrayList();
            list.Add(_status);
            Add(ref list);
        }

        /// <summary>
        /// Finds the status with this id, or the retweet that carries it as retweeted_status.
        /// Returns null when none matches.
        /// </summary>
        public TwitterStatus Search(string _id)
        {
            lock (timeline.SyncRoot)
            {
                foreach (TwitterStatus status in timeline)
                {
                    if (status.id == _id || status.retweeted_status.id == _id)
                    {
                        return status;
                    }
                }
            }
            return null;
        }

        public void Remove(string _id)
        {
            lock (timeline.SyncRoot)
            {
                int i = IndexOf(_id);
                if (i >= 0)
                {
                    timeline.RemoveAt(i);
                }
            }
        }

        public void SetFavorites(string _id, bool _favorited)
        {
            lock (timeline.SyncRoot)
            {
                foreach (TwitterStatus status in timeline)
                {
                    if (status.id == _id || status.retweeted_status.id == _id)
                    {
                        status.favorited = _favorited;
                    }
                }
            }
        }

        public bool ContainsUserStatus(string _screen_name)
        {
            lock (timeline.SyncRoot)
            {
                foreach (TwitterStatus status in timeline)
                {
                    if (status.user_info.screen_name == _screen_name)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// _sub is the count that TimeLineAddList hands back of the added rows that are not unread.
        /// </summary>
        public void NotReadCountAdd(int _count, int _sub)
        {
            NotReadCountAdd(_count - _sub);
        }

        public void NotReadCountAdd(int _count)
        {
            not_read_count += _count;
        }

        public void NotReadCountMinus(int _count)
        {
            not_read_count -= _count;
            if (not_read_count < 0) { not_read_count = 0; }
        }

        private int IndexOf(string _id)
        {
            for (int i = 0; i < timeline.Count; i++)
            {
                if (((TwitterStatus)timeline[i]).id == _id)
                {
                    return i;
                }
            }
            return -1;
        }
    }

    /// <summary>
    /// Orders TwitterStatus newest first (larger id first).
    /// </summary>
    public class TimeLineSorter : IComparer
    {
        public int Compare(object x, object y)
        {
            return TwitterId.Compare(((TwitterStatus)y).id, ((TwitterStatus)x).id);
        }
    }

    /// <summary>
    /// Orders TwitterDirectMessage newest first (larger id first).
    /// </summary>
    public class DirectMessageSorter : IComparer
    {
        public int Compare(object x, object y)
        {
            return TwitterId.Compare(((TwitterDirectMessage)y).id, ((TwitterDirectMessage)x).id);
        }
    }
}

using System;
using System.Windows.Forms;
using TwitterTimeLine;

namespace twitterapitest
{
    /// <summary>
    /// One filtered tab: its list view, its definition and the statuses it holds. filter[0] of
    /// Form1 is the keyword search, the others are the user tabs.
    /// </summary>
    public class Filter
    {
        public ListView listview;
        public TimeLineFilter filter;
        public TimeLine timeline = new TimeLine();

        public Filter(ref ListView _lv, string _name)
        {
            listview = _lv;
            filter = new TimeLineFilter();
            filter.name = _name;
            timeline.limit = filter.notify.list_log_count;
        }

        public Filter(ref ListView _lv, TimeLineFilter _filter)
        {
            listview = _lv;
            filter = _filter;
            timeline.limit = filter.notify.list_log_count;
        }

        public void Add(TimeLineFilterSet _set)
        {
            filter.Add(_set);
        }

        /// <summary>
        /// Takes over the name and conditions of _src for a new search; the list view stays, and
        /// the statuses of the old search are dropped.
        /// </summary>
        public void Update(Filter _src)
        {
            filter.Update(_src.filter);
            ClearTimeLine();
        }

        public void Clear()
        {
            filter.filter = new System.Collections.ArrayList();
            ClearTimeLine();
        }

        private void ClearTimeLine()
        {
            lock (timeline.timeline.SyncRoot)
            {
                timeline.timeline.Clear();
            }
            timeline.not_read_count = 0;
        }
    }
}

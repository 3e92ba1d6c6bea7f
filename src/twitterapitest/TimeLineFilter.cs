using System;
using System.Collections;
using System.Xml;
using twitterapitest;
using TwitterUserData;
using Util;

namespace TwitterTimeLine
{
    /// <summary>
    /// One condition of a tab. filter_type: 0 user, 1 user (exclude), 10 keyword, 11 public
    /// search, 12 list ("owner/slug"), 13 keyword (exclude).
    /// </summary>
    public class TimeLineFilterSet
    {
        public int filter_type;
        public string keyword;

        public TimeLineFilterSet(int _filter_type, string _keyword)
        {
            filter_type = _filter_type;
            keyword = _keyword;
        }

        /// <summary>
        /// True when the status of this user with this text matches the condition. A user
        /// condition matches the screen name or one of the keywords given to the user; a keyword
        /// condition needs every "+"-joined word in the text. Types 11 and 12 are searched on the
        /// server and never match here.
        /// </summary>
        public bool Check(TwitterUserInfo _user, string _text)
        {
            switch (filter_type)
            {
                case 0:
                case 1:
                    return String.Compare(_user.user_info.screen_name, keyword, true) == 0 || _user.keyword.Contains(keyword);
                case 10:
                case 13:
                    int words = 0;
                    foreach (string word in keyword.Split("+".ToCharArray()))
                    {
                        if (word == "") { continue; }
                        if (_text.IndexOf(word, StringComparison.OrdinalIgnoreCase) < 0) { return false; }
                        words++;
                    }
                    return words > 0;
            }
            return false;
        }
    }

    /// <summary>
    /// The definition of a user tab: its name, its conditions and its notification settings.
    /// </summary>
    public class TimeLineFilter
    {
        public string name;
        public ArrayList filter;
        public NotifySoundOption notify;

        public TimeLineFilter()
        {
            name = "";
            filter = new ArrayList();
            notify = new NotifySoundOption();
        }

        public void Add(TimeLineFilterSet _set)
        {
            filter.Add(_set);
        }

        /// <summary>
        /// Copies src into this filter; the condition list is a new list, so later changes to
        /// either leave the other as it is.
        /// </summary>
        public void Update(TimeLineFilter _src)
        {
            name = _src.name;
            filter = new ArrayList(_src.filter);
            notify.Copy(_src.notify);
        }

        /// <summary>
        /// Called with the reader on a "filter" start tag; reads up to its end tag and stays there.
        /// Returns true when the filter has a name and at least one condition.
        /// </summary>
        public bool Load(XmlReader _xmlr)
        {
            if (_xmlr.IsEmptyElement) { return false; }

            while (_xmlr.Read())
            {
                if (XmlReaderUtil.IsEndElement(_xmlr, "filter")) { break; }

                if (_xmlr.NodeType == XmlNodeType.Element)
                {
                    switch (_xmlr.Name)
                    {
                        case "name": name = XmlReaderUtil.ReadAsString(_xmlr, ""); break;
                        case "filterset":
                            {
                                int type;
                                if (Int32.TryParse(_xmlr.GetAttribute("type"), out type))
                                {
                                    filter.Add(new TimeLineFilterSet(type, XmlReaderUtil.ReadAsString(_xmlr, "")));
                                }
                                break;
                            }
                        case "notify": notify.Load(_xmlr, "notify"); break;
                    }
                }
            }
            return name != "" && filter.Count > 0;
        }

        /// <summary>
        /// Writes one "filter" element: name, one "filterset" per condition (type as attribute,
        /// keyword as text) and the notification settings.
        /// </summary>
        public void Save(XmlWriter _xmlw)
        {
            _xmlw.WriteStartElement("filter");
            _xmlw.WriteElementString("name", name);
            foreach (TimeLineFilterSet set in filter)
            {
                _xmlw.WriteStartElement("filterset");
                _xmlw.WriteAttributeString("type", set.filter_type.ToString());
                _xmlw.WriteString(set.keyword);
                _xmlw.WriteEndElement();
            }
            notify.Save(_xmlw, "notify");
            _xmlw.WriteEndElement();
        }
    }
}

/*
 * Keeps user-stream events (favorites, follows, list additions) with the newest at index 0.
 * EventData flattens one parsed JSON event into strings and users. Add inserts an event after a
 * duplicate check and trims the oldest past limit. Write and Load save and restore the list as
 * XML. Add and Write lock the list's SyncRoot, so a concurrent Add can't change the list while it
 * is walked.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using Twitter;
using Util;

namespace TwitterTimeLine
{
    /// <summary>
    /// The user-stream events (favorite, follow, list) newest first, with the unread count.
    /// </summary>
    public class EventStack
    {
        public ArrayList event_list = new ArrayList();
        /// <summary>
        /// Cap applied by Add; zero or less keeps every event.
        /// </summary>
        public int limit;
        /// <summary>
        /// Changed here only through NotReadCountAdd; nothing in this class resets it or ties it to
        /// the list.
        /// </summary>
        public int not_read_count;

        public class EventData
        {
            /// <summary>
            /// An event name not matched in the constructor stays EV_OTHER, which is also the
            /// default for a fresh instance.
            /// </summary>
            public enum EVENTDATA_TYPE
            {
                EV_FAVORITES,
                EV_FOLLOW,
                EV_LIST,
                EV_OTHER
            }

            public EVENTDATA_TYPE data_type = EVENTDATA_TYPE.EV_OTHER;
            public TwitterUser source = new TwitterUser();
            public TwitterUser target = new TwitterUser();
            /// <summary>
            /// お気に入りされた発言 (favorite) またはリスト (list) の id
            /// </summary>
            public string target_id = "";
            /// <summary>
            /// お気に入りされた発言の本文、またはリストの full_name
            /// </summary>
            public string text = "";
            public string url = "";
            public string created_at = "";

            public EventData()
            {
            }

            /// <summary>
            /// Built from one user-stream event object; every key but "event" may be missing.
            /// </summary>
            public EventData(Dictionary<string, object> _event)
            {
                // The indexer throws KeyNotFoundException when "event" is absent; other names fall
                // through and keep EV_OTHER.
                switch (_event["event"].ToString())
                {
                    case "favorite": data_type = EVENTDATA_TYPE.EV_FAVORITES; break;
                    case "follow": data_type = EVENTDATA_TYPE.EV_FOLLOW; break;
                    case "list_member_added": data_type = EVENTDATA_TYPE.EV_LIST; break;
                }
                if (_event.ContainsKey("source"))
                {
                    source = TwitterXmlParser.ParseUserData((Dictionary<string, object>)_event["source"]);
                }
                if (_event.ContainsKey("target"))
                {
                    target = TwitterXmlParser.ParseUserData((Dictionary<string, object>)_event["target"]);
                    // target_id starts as the target user's id and is replaced below when a
                    // target_object carries its own id, so an event without a target_object is
                    // keyed by the target user.
                    target_id = target.id;
                }
                created_at = TwitterXmlParser.ParseJsonString(_event.ContainsKey("created_at") ? _event["created_at"] : null);
                // A target_object that is not a dictionary, null included, is ignored, leaving
                // text and url empty.
                if (_event.ContainsKey("target_object") && _event["target_object"] is Dictionary<string, object>)
                {
                    Dictionary<string, object> obj = (Dictionary<string, object>)_event["target_object"];
                    if (obj.ContainsKey("id")) { target_id = TwitterXmlParser.ParseJsonString(obj["id"]); }
                    if (data_type == EVENTDATA_TYPE.EV_LIST)
                    {
                        if (obj.ContainsKey("full_name")) { text = TwitterXmlParser.ParseJsonString(obj["full_name"]); }
                        // The uri is appended directly after the host, with no '/' inserted.
                        if (obj.ContainsKey("uri")) { url = "http://twitter.com" + TwitterXmlParser.ParseJsonString(obj["uri"]); }
                    }
                    else
                    {
                        if (obj.ContainsKey("text")) { text = TwitterXmlParser.ParseJsonString(obj["text"]); }
                        if (target_id != "") { url = "http://twitter.com/" + target.screen_name + "/status/" + target_id; }
                    }
                }
            }
        }

        /// <summary>
        /// Adds the event at the top. An event of the same type, from the same user and on the same
        /// target as one already held is refused, and false is returned.
        /// </summary>
        public bool Add(EventData _event)
        {
            lock (event_list.SyncRoot)
            {
                foreach (EventData e in event_list)
                {
                    // Only type, source user id and target_id are compared; text, time and target
                    // user are not.
                    if (e.data_type == _event.data_type && e.source.id == _event.source.id && e.target_id == _event.target_id)
                    {
                        return false;
                    }
                }
                event_list.Insert(0, _event);
                // The tail holds the oldest events: with limit 3 and a fourth event inserted at 0,
                // RemoveRange(3, 1) drops the one now at index 3.
                if (limit > 0 && event_list.Count > limit)
                {
                    event_list.RemoveRange(limit, event_list.Count - limit);
                }
            }
            return true;
        }

        public void NotReadCountAdd(int _count)
        {
            not_read_count += _count;
        }

        /// <summary>
        /// Writes the events, newest first, under a root "events"; Load reads them back.
        /// </summary>
        public void Write(string _path)
        {
            XmlTextWriter xtw = new XmlTextWriter(_path, Encoding.UTF8);
            xtw.Formatting = Formatting.Indented;
            // The declaration is marked standalone. The list stays locked for the whole walk, so a
            // concurrent Add waits until every event is written.
            xtw.WriteStartDocument(true);
            xtw.WriteStartElement("events");
            lock (event_list.SyncRoot)
            {
                foreach (EventData e in event_list)
                {
                    xtw.WriteStartElement("event");
                    xtw.WriteElementString("type", e.data_type.ToString());
                    XmlWriterUtil.WriteElementStringIsNotEmpty(xtw, "target_id", e.target_id);
                    XmlWriterUtil.WriteElementStringIsNotEmpty(xtw, "text", e.text);
                    XmlWriterUtil.WriteElementStringIsNotEmpty(xtw, "url", e.url);
                    XmlWriterUtil.WriteElementStringIsNotEmpty(xtw, "created_at", e.created_at);
                    TwitterXmlParser.WriteUserInfoXml(xtw, e.source, "source");
                    TwitterXmlParser.WriteUserInfoXml(xtw, e.target, "target");
                    xtw.WriteEndElement();
                }
            }
            xtw.WriteEndElement();
            xtw.WriteEndDocument();
            xtw.Close();
        }

        /// <summary>
        /// Appends the events of a file written by Write, in file order (newest first). A missing
        /// or broken file adds what could be read.
        /// </summary>
        public void Load(string _path)
        {
            if (!File.Exists(_path)) { return; }
            XmlTextReader xtr = null;
            try
            {
                // The whole file is read into memory first, so the file is not held open while
                // parsing.
                xtr = new XmlTextReader(new StringReader(File.ReadAllText(_path, Encoding.UTF8)));
                EventData e = null;
                while (xtr.Read())
                {
                    // An event is stored only when its closing tag is seen, so an event cut off
                    // before its end tag is lost.
                    if (XmlReaderUtil.IsEndElement(xtr, "event"))
                    {
                        // Events are appended directly, not through Add, so no duplicate check, no
                        // limit and no lock apply, and they land after any events already held.
                        event_list.Add(e);
                        continue;
                    }
                    if (xtr.NodeType != XmlNodeType.Element) { continue; }
                    // A field element met before any event element leaves e null; the
                    // NullReferenceException ends the load through the outer catch.
                    switch (xtr.Name)
                    {
                        case "event": e = new EventData(); break;
                        case "type":
                            // An unknown type name makes Enum.Parse throw ArgumentException, which
                            // is swallowed, so the event keeps EV_OTHER.
                            try { e.data_type = (EventData.EVENTDATA_TYPE)Enum.Parse(typeof(EventData.EVENTDATA_TYPE), XmlReaderUtil.ReadAsString(xtr, "")); }
                            catch (ArgumentException) { }
                            break;
                        case "target_id": e.target_id = XmlReaderUtil.ReadAsString(xtr, ""); break;
                        case "text": e.text = XmlReaderUtil.ReadAsString(xtr, ""); break;
                        case "url": e.url = XmlReaderUtil.ReadAsString(xtr, ""); break;
                        case "created_at": e.created_at = XmlReaderUtil.ReadAsString(xtr, ""); break;
                        case "source": e.source = TwitterXmlParser.ParseUserData(xtr, "source"); break;
                        case "target": e.target = TwitterXmlParser.ParseUserData(xtr, "target"); break;
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                if (xtr != null) { xtr.Close(); }
            }
        }
    }
}

/*
 * Converts Twitter API data between XML or JSON-derived dictionaries and the TwitterStatus,
 * TwitterUser, TwitterListInfo, TwitterReTweetInfo and TwitterDirectMessage objects, and saves and
 * reloads timeline and direct-message logs as XML. The XmlReader parsers share one pattern: the
 * caller leaves the reader on a block's start tag, and the parser reads forward until that block's
 * end tag. Nested blocks such as user, sender or retweeted_status are handed to the matching
 * parser, which consumes them so their inner id or text elements cannot overwrite the outer
 * object's fields. The dictionary parsers index required keys directly, catch any failure and mark
 * the result by resetting its id. The writers emit the element names the readers look for, so a
 * log from WriteTimeLineLog or WriteDirectMessageLog reads back through the matching Load method.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using System.Windows.Forms;
using System.Web;
using System.Xml;
using System.IO;

namespace Twitter
{
    /// <summary>
    /// Every member is static and the class declares no fields, so parsers called on different
    /// readers share no state; all position state lives in the reader each caller passes in.
    /// </summary>
    public static class TwitterXmlParser
    {
        /// <summary>
        /// Turns a value from a deserialized JSON dictionary into a string, mapping a null
        /// reference to the empty string; a boxed number such as 12345 comes back as "12345".
        /// </summary>
        public static string ParseJsonString(object _str)
        {
            if (_str == null)
            {
                return "";
            }
            else if (_str.ToString() == "null")
            {
                return "";
            }
            else
            {
                return _str.ToString();
            }
        }
        /// <summary>
        /// Same mapping, but null and "null" give _default; the user and list parsers pass "0" for
        /// ids and counts, so a null followers_count reads as "0" rather than "".
        /// </summary>
        public static string ParseJsonString(object _str, string _default)
        {
            if (_str == null)
            {
                return _default;
            }
            else if (_str.ToString() == "null")
            {
                return _default;
            }
            return _str.ToString();
        }
        /// <summary>
        /// Precondition: xtr is on the start tag of a status element; parsing stops at the first
        /// status end tag and leaves the reader on it. Elements not listed in the switch are
        /// stepped into, not skipped, so a listed name nested inside an unlisted element is still
        /// read at this level.
        /// </summary>
        public static TwitterStatus ParseStatusData(XmlReader xtr)
        {
            TwitterStatus retval = new TwitterStatus();
            while (xtr.Read())
            {
                // Only the status end tag stops the loop; the end tags of fields, which
                // GetNextValue leaves the reader on, fall through and the next Read moves past
                // them.
                if (xtr.NodeType == XmlNodeType.EndElement && xtr.Name == "status")
                {
                    return retval;
                }
                else if (xtr.NodeType == XmlNodeType.Element)
                {
                    switch (xtr.Name)
                    {
                        case "created_at":
                            retval.created_at = GetNextValue(xtr);
                            break;
                        case "id":
                            retval.id = GetNextValue(xtr);
                            break;
                        case "text":
                            retval.text = GetNextValue(xtr);
                            break;
                        case "source":
                            retval.source = GetNextValue(xtr);
                            break;
                        case "in_reply_to_status_id":
                            retval.in_reply_to_status_id = GetNextValue(xtr);
                            break;
                        case "in_reply_to_user_id":
                            retval.in_reply_to_user_id = GetNextValue(xtr);
                            break;
                        case "favorited":
                            // favorited is only ever set to true here; any other text, or a
                            // self-closing element, leaves whatever value the new TwitterStatus
                            // carries.
                            if (GetNextValue(xtr) == "true")
                            {
                                retval.favorited = true;
                            }
                            break;
                        case "in_reply_to_screen_name":
                            retval.in_reply_to_screen_name = GetNextValue(xtr);
                            break;
                        case "user":
                            // The user block is consumed up to its own end tag, so the author's
                            // id, created_at and text never reach the status fields of the same
                            // names.
                            retval.user_info = ParseUserData(xtr, "user");
                            break;
                        case "retweeted_status":
                            // retweeted_status is consumed whole in the same way, keeping the
                            // original tweet's id and text apart from this status's.
                            retval.retweeted_status = ParseReTweetData(xtr);
                            break;
                    }
                }
            }
            // Reached only when the reader runs out before a status end tag, for example on
            // truncated input; the partly filled status is returned.
            return retval;
        }
        /// <summary>
        /// Reads a status from a dictionary produced by a JSON deserializer. Every key except
        /// retweeted_status must be present: a missing key, a null favorited value or a user entry
        /// that is not a Dictionary&lt;string, object&gt; throws, and the catch blanks id while
        /// keeping any fields set before the failure.
        /// </summary>
        public static TwitterStatus ParseStatusData(Dictionary<string,object> _status)
        {
            TwitterStatus retval = new TwitterStatus();
            try
            {
                retval.id = ParseJsonString(_status["id"]);
                retval.text = ParseJsonString(_status["text"]);
                retval.source = ParseJsonString(_status["source"]);
                retval.in_reply_to_status_id = ParseJsonString(_status["in_reply_to_status_id"]);
                retval.in_reply_to_user_id = ParseJsonString(_status["in_reply_to_user_id"]);
                retval.in_reply_to_screen_name = ParseJsonString(_status["in_reply_to_screen_name"]);
                retval.retweet_count = ParseJsonString(_status["retweet_count"]);
                retval.created_at = ParseJsonString(_status["created_at"]);
                // A boxed bool prints as "True", so the text is lowercased before comparing; a
                // JSON string such as "TRUE" is accepted too.
                retval.favorited = _status["favorited"].ToString().ToLower() == "true";
                retval.user_info = ParseUserData((Dictionary<string, object>)_status["user"]);
                // retweeted_status is the only optional key; without it the field keeps the value
                // the new TwitterStatus gives it.
                if (_status.ContainsKey("retweeted_status"))
                {
                    retval.retweeted_status = ParseReTweetData((Dictionary<string, object>)_status["retweeted_status"]);
                }
            }
            catch (Exception)
            {
                // An empty id is the failure marker; WriteStatusXml writes nothing for a status
                // whose id is empty, so a failed parse never reaches a log.
                retval.id = "";
            }

            return retval;
        }
        /// <summary>
        /// Reads a user-shaped block whose end tag is _block_name, which lets the same code parse
        /// user, sender and recipient elements. The reader must be on that block's start tag and is
        /// left on the matching end tag.
        /// </summary>
        public static TwitterUser ParseUserData(XmlReader xtr,  string _block_name)
        {
            TwitterUser retval=new TwitterUser();
            while (xtr.Read())
            {
                if (xtr.NodeType == XmlNodeType.EndElement)
                {
                    if (xtr.Name == _block_name)
                    {
                        return retval;
                    }
                }
                if (xtr.NodeType == XmlNodeType.Element)
                {
                    switch (xtr.Name)
                    {
                        case "id":
                            retval.id = GetNextValue(xtr);
                            break;
                        case "name":
                            retval.name = GetNextValue(xtr);
                            break;
                        case "screen_name":
                            retval.screen_name = GetNextValue(xtr);
                            break;
                        case "location":
                            retval.location = GetNextValue(xtr);
                            break;
                        case "description":
                            retval.description = GetNextValue(xtr);
                            break;
                        case "profile_image_url":
                            retval.profile_image_url = GetNextValue(xtr);
                            break;
                        case "url":
                            retval.url = GetNextValue(xtr);
                            break;
                        case "protected":
                            // is_protected is only ever set to true here, never back to false.
                            if (GetNextValue(xtr) == "true")
                            {
                                retval.is_protected = true;
                            }
                            break;
                        case "followers_count":
                            retval.followers_count = GetNextValue(xtr);
                            break;
                        case "friends_count":
                            retval.friends_count = GetNextValue(xtr);
                            break;
                        case "favourites_count":
                            retval.favourites_count = GetNextValue(xtr);
                            break;
                        case "time_zone":
                            retval.time_zone = GetNextValue(xtr);
                            break;
                        case "statuses_count":
                            retval.statuses_count = GetNextValue(xtr);
                            break;
                        case "listed_count":
                            retval.listed_count = GetNextValue(xtr);
                            break;
                        // The user's embedded status is read inline into the status_* fields, so
                        // its id, created_at and text do not replace the user's own values.
                        case "status":
                            while (xtr.Read())
                            {
                                if (xtr.NodeType == XmlNodeType.EndElement)
                                {
                                    if (xtr.Name == "status")
                                    {
                                        // This break leaves only the inner while loop, at the
                                        // status end tag; the break after that loop leaves the
                                        // switch, and the outer loop then carries on with the rest
                                        // of the user block.
                                        break;
                                    }
                                }
                                if (xtr.NodeType == XmlNodeType.Element)
                                {
                                    switch (xtr.Name)
                                    {
                                        case "id":
                                            retval.status_id = GetNextValue(xtr);
                                            break;
                                        case "created_at":
                                            retval.status_created_at = GetNextValue(xtr);
                                            break;
                                        case "text":
                                            retval.status_text = GetNextValue(xtr);
                                            break;
                                        default:
                                            break;
                                    }
                                }
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
            return retval;
        }
        /// <summary>
        /// JSON counterpart: id and the counts default to "0" when null, text fields to "". Any
        /// missing key, null protected value or other exception resets id to "0", so a failed user
        /// still has a non-empty id, unlike the status and direct-message parsers, which use "".
        /// </summary>
        public static TwitterUser ParseUserData(Dictionary<string,object> _user)
        {
            TwitterUser retval = new TwitterUser();
            try
            {
                retval.id = ParseJsonString(_user["id"],"0");
                retval.screen_name = ParseJsonString(_user["screen_name"]);
                retval.name = ParseJsonString(_user["name"]);
                retval.location = ParseJsonString(_user["location"]);
                retval.description = ParseJsonString(_user["description"]);
                retval.profile_image_url = ParseJsonString(_user["profile_image_url"]);
                retval.url = ParseJsonString(_user["url"]);
                // A null protected value throws here and ends the parse through the catch, leaving
                // the counts and time_zone unset.
                retval.is_protected = _user["protected"].ToString().ToLower()=="true";
                retval.followers_count = ParseJsonString(_user["followers_count"],"0");
                retval.friends_count = ParseJsonString(_user["friends_count"], "0");
                retval.favourites_count = ParseJsonString(_user["favourites_count"], "0");
                retval.statuses_count = ParseJsonString(_user["statuses_count"], "0");
                retval.listed_count = ParseJsonString(_user["listed_count"], "0");
                retval.time_zone = ParseJsonString(_user["time_zone"]);
            }
            catch (Exception)
            {
                retval.id = "0";
            }
            return retval;

        }

        /// <summary>
        /// Reads a list block ending at _block_name, with the same reader position rules as
        /// ParseUserData. The nested user is consumed by ParseUserData, so the owner's id and name
        /// don't overwrite the list's.
        /// </summary>
        public static TwitterListInfo ParseListInfo(XmlReader xtr, string _block_name)
        {
            TwitterListInfo retval = new TwitterListInfo();
            while (xtr.Read())
            {
                if (xtr.NodeType == XmlNodeType.EndElement)
                {
                    if (xtr.Name == _block_name)
                    {
                        return retval;
                    }
                }
                if (xtr.NodeType == XmlNodeType.Element)
                {
                    switch (xtr.Name)
                    {
                        case "id":
                            retval.id = GetNextValue(xtr);
                            break;
                        case "mode":
                            retval.mode = GetNextValue(xtr);
                            break;
                        case "name":
                            retval.name = GetNextValue(xtr);
                            break;
                        case "full_name":
                            retval.full_name = GetNextValue(xtr);
                            break;
                        case "description":
                            retval.description = GetNextValue(xtr);
                            break;
                        case "member_count":
                            retval.member_count = GetNextValue(xtr);
                            break;
                        case "subscriber_count":
                            retval.subscriber_count = GetNextValue(xtr);
                            break;
                        case "uri":
                            // The element is named uri but the value is kept in url;
                            // WriteListInfoXml writes it back under uri.
                            retval.url = GetNextValue(xtr);
                            break;
                        case "slug":
                            retval.slug = GetNextValue(xtr);
                            break;
                        case "following":
                            if (GetNextValue(xtr) == "true")
                            {
                                retval.following = true;
                            }
                            break;
                        case "user":
                            retval.user = ParseUserData(xtr, "user");
                            break;
                        default:
                            break;
                    }
                }
            }
            return retval;
        }
        /// <summary>
        /// JSON counterpart; uri likewise maps to url, and any failure, including a missing user
        /// entry or one that is not a dictionary, resets id to "0".
        /// </summary>
        public static TwitterListInfo ParseListInfo(Dictionary<string,object> _listdata)
        {
            TwitterListInfo retval = new TwitterListInfo();
            try
            {
                retval.id = ParseJsonString(_listdata["id"], "0");
                retval.mode = ParseJsonString(_listdata["mode"]);
                retval.name = ParseJsonString(_listdata["name"]);
                retval.full_name = ParseJsonString(_listdata["full_name"]);
                retval.description = ParseJsonString(_listdata["description"]);
                retval.member_count = ParseJsonString(_listdata["member_count"], "0");
                retval.subscriber_count = ParseJsonString(_listdata["subscriber_count"], "0");
                retval.url = ParseJsonString(_listdata["uri"]);
                retval.slug = ParseJsonString(_listdata["slug"]);
                retval.following = _listdata["following"].ToString().ToLower() == "true";
                retval.user = ParseUserData((Dictionary<string,object>)_listdata["user"]);
            }
            catch (Exception)
            {
                retval.id = "0";
            }
            return retval;
        }

        /// <summary>
        /// Reads one Atom search-result entry into a TwitterStatus, starting on the entry and
        /// returning at its end tag or, if an author block is met, at the end of that author block.
        /// Element names are compared with their prefix, so twitter:source only matches when the
        /// document uses exactly that prefix.
        /// </summary>
        public static TwitterStatus ParseSearchResultAtom(XmlTextReader xtr)
        {
            TwitterStatus retval=new TwitterStatus ();
            while (xtr.Read())
            {
                if (xtr.NodeType == XmlNodeType.EndElement)
                {
                    if (xtr.Name == "entry")
                    {
                        return retval;
                    }
                }
                if (xtr.NodeType == XmlNodeType.Element)
                {
                    switch (xtr.Name)
                    {
                        case "id":
                            // The Atom id is split on colons and the last part is kept, so
                            // "tag:example.com,2005:12345" gives "12345"; an id with no colon is
                            // kept whole.
                            string[] id_splited = GetNextValue(xtr).Split(":".ToCharArray());
                            retval.id = id_splited[id_splited.Length - 1];
                            break;
                        case "title":
                            retval.text = GetNextValue(xtr);
                            break;
                        case "updated":
                            retval.created_at = GetNextValue(xtr); ;
                            break;
                        case "link":
                            // Each link element's href replaces the previous one, so the last link
                            // in the entry wins. The value comes from the attribute rather than
                            // the text, so self-closing links work; GetAttribute gives null when
                            // there is no href.
                            retval.user_info.profile_image_url=xtr.GetAttribute("href");
                            break;
                        case "twitter:source":
                            retval.source = GetNextValue(xtr);
                            break;
                        case "author":
                            // The author block is scanned inline and the method returns at its end
                            // tag, so anything after author in the entry is not read by this call
                            // and the reader is left inside the entry.
                            while (xtr.Read())
                            {
                                if (xtr.NodeType == XmlNodeType.EndElement)
                                {
                                    if (xtr.Name == "author")
                                    {
                                        return retval;
                                    }
                                }else if (xtr.NodeType == XmlNodeType.Element)
                                {
                                    if (xtr.Name == "name")
                                    {
                                        // The author name is split on spaces and only the first
                                        // word is kept, so "someone (Some One)" gives the screen
                                        // name "someone"; an empty name gives "".
                                        string[] screen_name = GetNextValue(xtr).Split(" ".ToCharArray());
                                        retval.user_info.screen_name = screen_name[0];
                                    }
                                }

                            }
                            break;
                        default:
                            break;
                    }
                }
            }
            return retval;
        }

        /// <summary>
        /// Mirrors the status parser for a retweeted_status block: the same fields without a nested
        /// retweet, ending at the retweeted_status end tag. The nested user is consumed by
        /// ParseUserData, so the retweeted author's fields stay in user_info.
        /// </summary>
        public static TwitterReTweetInfo ParseReTweetData(XmlReader xtr)
        {
            TwitterReTweetInfo retval = new TwitterReTweetInfo();
            while (xtr.Read())
            {
                if (xtr.NodeType == XmlNodeType.EndElement && xtr.Name == "retweeted_status")
                {
                    return retval;
                }
                else if (xtr.NodeType == XmlNodeType.Element)
                {
                    switch (xtr.Name)
                    {
                        case "created_at":
                            retval.created_at = GetNextValue(xtr);
                            break;
                        case "id":
                            retval.id = GetNextValue(xtr);
                            break;
                        case "text":
                            retval.text = GetNextValue(xtr);
                            break;
                        case "source":
                            retval.source = GetNextValue(xtr);
                            break;
                        case "in_reply_to_status_id":
                            retval.in_reply_to_status_id = GetNextValue(xtr);
                            break;
                        case "in_reply_to_user_id":
                            retval.in_reply_to_user_id = GetNextValue(xtr);
                            break;
                        case "favorited":
                            if (GetNextValue(xtr) == "true")
                            {
                                retval.favorited = true;
                            }
                            break;
                        case "in_reply_to_screen_name":
                            retval.in_reply_to_screen_name = GetNextValue(xtr);
                            break;
                        case "user":
                            retval.user_info = ParseUserData(xtr,"user");
                            break;
                    }
                }
            }
            return retval;
        }
        /// <summary>
        /// JSON counterpart; all keys are required and a failure blanks id, which WriteStatusXml
        /// checks before writing a retweet block.
        /// </summary>
        public static TwitterReTweetInfo ParseReTweetData(Dictionary<string,object> _retweet_info)
        {
            TwitterReTweetInfo retval = new TwitterReTweetInfo();
            try
            {
                retval.id = ParseJsonString(_retweet_info["id"]);
                retval.text = ParseJsonString(_retweet_info["text"]);
                retval.source = ParseJsonString(_retweet_info["source"]);
                retval.in_reply_to_status_id = ParseJsonString(_retweet_info["in_reply_to_status_id"]);
                retval.in_reply_to_user_id = ParseJsonString(_retweet_info["in_reply_to_user_id"]);
                retval.in_reply_to_screen_name = ParseJsonString(_retweet_info["in_reply_to_screen_name"]);
                retval.created_at = ParseJsonString(_retweet_info["created_at"]);
                retval.favorited = _retweet_info["favorited"].ToString().ToLower() == "true";
                retval.user_info = ParseUserData((Dictionary<string, object>)_retweet_info["user"]);
            }
            catch (Exception)
            {
                retval.id = "";
            }
            return retval;
        }
        /// <summary>
        /// Reads one direct_message block. sender and recipient are passed as block names so
        /// ParseUserData stops at their own end tags, and their ids stay out of this message's id.
        /// </summary>
        public static TwitterDirectMessage ParseDirectMessage(XmlTextReader xtr)
        {
            TwitterDirectMessage retval=new TwitterDirectMessage ();
            while (xtr.Read())
            {
                if (xtr.NodeType == XmlNodeType.EndElement)
                {
                    if (xtr.Name == "direct_message")
                    {
                        return retval;
                    }
                }
                if (xtr.NodeType == XmlNodeType.Element)
                {
                    switch (xtr.Name)
                    {
                        case "id":
                            retval.id = GetNextValue(xtr);
                            break;
                        case "text":
                            retval.text = GetNextValue(xtr);
                            break;
                        case "sender_id":
                            retval.sender_id = GetNextValue(xtr);
                            break;
                        case "recipient_id":
                            retval.recipient_id = GetNextValue(xtr);
                            break;
                        case "created_at":
                            retval.created_at = GetNextValue(xtr);
                            break;
                        case "sender_screen_name":
                            retval.sender_screen_name = GetNextValue(xtr);
                            break;
                        case "recipient_screen_name":
                            retval.recipient_screen_name = GetNextValue(xtr);
                            break;
                        case "sender":
                            retval.sender = ParseUserData(xtr, "sender");
                            break;
                        case "recipient":
                            retval.recipient = ParseUserData(xtr, "recipient");
                            break;
                    }
                }
            }
            return retval;
        }
        /// <summary>
        /// JSON counterpart; sender and recipient must both be dictionaries, and any failure blanks
        /// id. Fields set before the failure, for example sender when only recipient is bad, stay
        /// filled.
        /// </summary>
        public static TwitterDirectMessage ParseDirectMessage(Dictionary<string,object> _dm_info)
        {
            TwitterDirectMessage retval = new TwitterDirectMessage();
            try
            {
                retval.id = ParseJsonString(_dm_info["id"]);
                retval.text = ParseJsonString(_dm_info["text"]);
                retval.created_at = ParseJsonString(_dm_info["created_at"]);
                retval.sender_id = ParseJsonString(_dm_info["sender_id"]);
                retval.sender_screen_name = ParseJsonString(_dm_info["sender_screen_name"]);
                retval.sender = ParseUserData((Dictionary<string,object>)_dm_info["sender"]);
                retval.recipient_id = ParseJsonString(_dm_info["recipient_id"]);
                retval.recipient_screen_name = ParseJsonString(_dm_info["recipient_screen_name"]);
                retval.recipient = ParseUserData((Dictionary<string, object>)_dm_info["recipient"]);
            }
            catch (Exception)
            {
                retval.id = "";
            }
            return retval;
        }

        /// <summary>
        /// IDs情報を元に格納されている文字列配列を返す
        /// </summary>
        /// <param name="_xtr">パース対象のxml</param>
        /// <param name="_next">next_cursor</param>
        /// <returns>IDデータが格納されたArrayList</returns>
        public static ArrayList ParseIds(XmlTextReader _xtr, ref long _next)
        {
            // Collects the text of each id element inside the ids block as strings, in document
            // order. The outer loop keeps reading after the block, which is how a next_cursor
            // placed after it is still found.
            ArrayList retval=new ArrayList ();
            while(_xtr.Read())
            {
                if(_xtr.NodeType==XmlNodeType.Element)
                {
                    if(_xtr.Name=="ids")
                    {
                        while (_xtr.Read())
                        {
                            if (_xtr.NodeType == XmlNodeType.EndElement && _xtr.Name == "ids")
                            {
                                break;
                            }
                            // Only id elements inside ids are collected; an id element elsewhere
                            // in the document is ignored.
                            if(_xtr.NodeType==XmlNodeType.Element && _xtr.Name=="id")
                            {
                                // Values are stored as the strings read, with no numeric
                                // conversion.
                                retval.Add(GetNextValue(_xtr));
                            }
                        }
                    }
                    
                }
                // _next is only written when a next_cursor element exists; TryParse stores 0 when
                // the text is not a valid long, so an empty cursor becomes 0. Without a
                // next_cursor element the caller's value is kept.
                if(_xtr.NodeType==XmlNodeType.Element && _xtr.Name=="next_cursor")
                {
                    long.TryParse(GetNextValue(_xtr), out _next);
                }
            }
            return retval;
        }

        #region FileIO

        /// <summary>
        /// TimeLineログを読む
        /// </summary>
        /// <returns>TwitterStatusを格納したArrayList</returns>
        public static ArrayList LoadTimeLineLog(string _path)
        {
            // A missing file yields an empty list. Any exception, such as malformed XML, is
            // swallowed, and the statuses parsed before it are still returned.
            ArrayList rettimeline = new ArrayList();
            if (File.Exists(_path))
            {
                StreamReader sr = null;
                StringReader strr = null;
                XmlTextReader xtr = null;
                try
                {
                    sr = new StreamReader(_path, Encoding.UTF8);
                    // The whole file is read into memory and parsed from a string.
                    strr = new StringReader(sr.ReadToEnd());
                    xtr = new XmlTextReader(strr);
                    while (xtr.Read())
                    {
                        if (xtr.NodeType == XmlNodeType.Element)
                        {
                            // Each status start tag found here is parsed through to its end tag. A
                            // status nested inside a user has already been consumed by
                            // ParseUserData, so it is not added as a separate timeline entry.
                            if (xtr.Name == "status")
                            {
                                TwitterStatus tmp_status = ParseStatusData(xtr);
                                rettimeline.Add(tmp_status);
                            }
                        }
                    }
                    xtr.Close();
                    sr.Close();
                }
                catch (Exception)
                {

                }
                finally
                {
                    // The finally block closes whichever readers were created, including after a
                    // failure midway.
                    if (xtr != null)
                    {
                        xtr.Close();
                    }
                    if (strr != null)
                    {
                        strr.Close();
                    }
                    if (sr != null)
                    {
                        sr.Close();
                    }
                }
            }
            return rettimeline;
        }
        /// <summary>
        /// DirectMessage履歴を読む
        /// </summary>
        /// <returns>DirectMessageを格納したArrayList</returns>
        public static ArrayList LoadDirectMessageLog(string _path)
        {
            // Same pattern as LoadTimeLineLog: only direct_message start tags are looked for, so
            // the root element's name does not matter, and errors are swallowed, returning what
            // was read so far.
            ArrayList retcss = new ArrayList();

            if (File.Exists(_path))
            {
                StreamReader sr = null;
                StringReader strr = null;
                XmlTextReader xtr = null;
                try
                {
                    sr = new StreamReader(_path, Encoding.UTF8);
                    strr = new StringReader(sr.ReadToEnd());
                    xtr = new XmlTextReader(strr);
                    while (xtr.Read())
                    {
                        if (xtr.NodeType == XmlNodeType.Element)
                        {
                            if (xtr.Name == "direct_message")
                            {
                                TwitterDirectMessage cs_tmp = ParseDirectMessage(xtr);
                                retcss.Add(cs_tmp);
                            }
                        }
                    }
                    xtr.Close();
                    strr.Close();
                    sr.Close();
                }
                catch (Exception)
                {

                }
                finally
                {
                    if (xtr != null)
                    {
                        xtr.Close();
                    }
                    if (strr != null)
                    {
                        strr.Close();
                    }
                    if (sr != null)
                    {
                        sr.Close();
                    }
                }
            }
            return retcss;
        }
        /// <summary>
        /// TimeLineのパックをファイルに書き出す
        /// </summary>
        /// <param name="_path">出力先パス</param>
        /// <param name="_timeline">対象のArrayList</param>
        /// <param name="_max_count">書き出す最大件数</param>
        public static bool WriteTimeLineLog(string _path, ArrayList _timeline, int _max_count)
        {
            // Creates or overwrites _path with a statuses root and writes the timeline in list
            // order. Exceptions from opening or writing the file are not caught and reach the
            // caller; otherwise the result is true.
            XmlTextWriter xtw = new XmlTextWriter(_path, Encoding.UTF8);
            xtw.Formatting = Formatting.Indented;
            // Passing true marks the XML declaration standalone="yes".
            xtw.WriteStartDocument(true);
            xtw.WriteStartElement("statuses");
            xtw.WriteStartAttribute("type", "array");
            xtw.WriteEndAttribute();
            int t = 0;
            foreach (TwitterStatus cs in _timeline)
            {
                WriteStatusXml(xtw, cs, "status");
                // The counter counts every status passed to WriteStatusXml, including those it
                // skips for an empty id, so with _max_count 3 and one empty-id status among the
                // first three, only two are written. The check follows the write, so a _max_count
                // of 0 or less still writes the first item.
                if (++t >= _max_count)
                {
                    break;
                }
            }
            xtw.WriteEndElement();
            xtw.WriteEndDocument();
            xtw.Close();
            return true;
        }
        /// <summary>
        /// Writes one status under _block_name with the element names ParseStatusData reads, so
        /// LoadTimeLineLog can read it back. A status with an empty id, the dictionary parser's
        /// failure marker, produces no output.
        /// </summary>
        public static void WriteStatusXml(XmlWriter xtw, TwitterStatus _status, string _block_name)
        {
            if (_status.id != "")
            {
                xtw.WriteStartElement(_block_name);
                xtw.WriteElementString("created_at", _status.created_at);
                xtw.WriteElementString("id", _status.id);
                xtw.WriteElementString("text", _status.text);
                xtw.WriteElementString("source", _status.source);
                xtw.WriteElementString("in_reply_to_status_id", _status.in_reply_to_status_id);
                xtw.WriteElementString("in_reply_to_user_id", _status.in_reply_to_user_id);
                xtw.WriteElementString("favorited", _status.favorited ? "true" : "false");
                xtw.WriteElementString("in_reply_to_screen_name", _status.in_reply_to_screen_name);
                WriteUserInfoXml(xtw, _status.user_info, "user");
                // The retweet block is only written when the retweet has an id, so a plain status
                // or a failed retweet parse leaves it out, and ParseReTweetData is not reached on
                // reload.
                if (_status.retweeted_status.id !="")
                {
                    xtw.WriteStartElement("retweeted_status");
                    xtw.WriteElementString("created_at", _status.retweeted_status.created_at);
                    xtw.WriteElementString("id", _status.retweeted_status.id);
                    xtw.WriteElementString("text", _status.retweeted_status.text);
                    xtw.WriteElementString("source", _status.retweeted_status.source);
                    xtw.WriteElementString("in_reply_to_status_id", _status.retweeted_status.in_reply_to_status_id);
                    xtw.WriteElementString("in_reply_to_user_id", _status.retweeted_status.in_reply_to_user_id);
                    xtw.WriteElementString("favorited", _status.retweeted_status.favorited ? "true" : "false");
                    xtw.WriteElementString("in_reply_to_screen_name", _status.retweeted_status.in_reply_to_screen_name);
                    WriteUserInfoXml(xtw, _status.retweeted_status.user_info, "user");
                    xtw.WriteEndElement();//retweeted_status
                }
                xtw.WriteEndElement();
            }
        }
        /// <summary>
        /// Writes a user block named _block_name, so the same method produces user, sender and
        /// recipient elements that ParseUserData reads back with the matching block name. An empty
        /// id writes nothing; the "0" set by a failed JSON user parse is not empty and is written.
        /// </summary>
        public static void WriteUserInfoXml(XmlWriter xtw, TwitterUser _tu, string _block_name)
        {
            if (_tu.id != "")
            {
                xtw.WriteStartElement(_block_name);
                Util.XmlWriterUtil.WriteElementStringIsNotEmpty(xtw, "id", _tu.id);
                Util.XmlWriterUtil.WriteElementStringIsNotEmpty(xtw, "name", _tu.name);
                Util.XmlWriterUtil.WriteElementStringIsNotEmpty(xtw, "screen_name", _tu.screen_name);
                Util.XmlWriterUtil.WriteElementStringIsNotEmpty(xtw, "location", _tu.location);
                Util.XmlWriterUtil.WriteElementStringIsNotEmpty(xtw, "description", _tu.description);
                Util.XmlWriterUtil.WriteElementStringIsNotEmpty(xtw, "profile_image_url", _tu.profile_image_url);
                Util.XmlWriterUtil.WriteElementStringIsNotEmpty(xtw, "url", _tu.url);
                // protected always has a value, true or false, so this element is never passed
                // empty text.
                Util.XmlWriterUtil.WriteElementStringIsNotEmpty(xtw, "protected", _tu.is_protected ? "true" : "false");
                Util.XmlWriterUtil.WriteElementStringIsNotEmpty(xtw, "followers_count", _tu.followers_count);
                Util.XmlWriterUtil.WriteElementStringIsNotEmpty(xtw, "friends_count", _tu.friends_count);
                Util.XmlWriterUtil.WriteElementStringIsNotEmpty(xtw, "favourites_count", _tu.favourites_count);
                Util.XmlWriterUtil.WriteElementStringIsNotEmpty(xtw, "time_zone", _tu.time_zone);
                Util.XmlWriterUtil.WriteElementStringIsNotEmpty(xtw, "statuses_count", _tu.statuses_count);
                xtw.WriteEndElement();
            }
        }
        /// <summary>
        /// Writes a list block in the shape ParseListInfo reads; url goes out under uri, and the
        /// owner is written through WriteUserInfoXml as user.
        /// </summary>
        public static void WriteListInfoXml(XmlWriter xtw, TwitterListInfo _list, string _block_name)
        {
            if (_list.id != "")
            {
                xtw.WriteStartElement(_block_name);
                Util.XmlWriterUtil.WriteElementStringIsNotEmpty(xtw, "id", _list.id);
                Util.XmlWriterUtil.WriteElementStringIsNotEmpty(xtw, "mode", _list.mode);
                Util.XmlWriterUtil.WriteElementStringIsNotEmpty(xtw, "name", _list.name);
                Util.XmlWriterUtil.WriteElementStringIsNotEmpty(xtw, "full_name", _list.full_name);
                Util.XmlWriterUtil.WriteElementStringIsNotEmpty(xtw, "description", _list.description);
                Util.XmlWriterUtil.WriteElementStringIsNotEmpty(xtw, "member_count", _list.member_count);
                Util.XmlWriterUtil.WriteElementStringIsNotEmpty(xtw, "subscriber_count", _list.subscriber_count);
                Util.XmlWriterUtil.WriteElementStringIsNotEmpty(xtw, "uri", _list.url);
                Util.XmlWriterUtil.WriteElementStringIsNotEmpty(xtw, "slug", _list.slug);
                Util.XmlWriterUtil.WriteElementStringIsNotEmpty(xtw, "following", _list.following ? "true" : "false");
                WriteUserInfoXml(xtw, _list.user, "user");
                xtw.WriteEndElement();
            }
        }
        /// <summary>
        /// DirectMessageをファイルに保存
        /// </summary>
        /// <param name="_path">出力先パス</param>
        /// <param name="_direct_messages">対象のArrayList</param>
        /// <param name="_max_count">書き出す最大件数</param>
        /// <returns>常にtrue</returns>
        public static bool WriteDirectMessageLog(string _path, ArrayList _direct_messages, int _max_count)
        {
            // Writes messages under a direct-messages root in the shape ParseDirectMessage reads.
            // Unlike statuses, a message is written even when its id is empty. _max_count works as
            // in WriteTimeLineLog: the check follows the write, so at least one message is written
            // when the list is not empty.
            XmlTextWriter xtw;
            xtw = new XmlTextWriter(_path, Encoding.UTF8);
            xtw.Formatting = Formatting.Indented;
            xtw.WriteStartDocument(true);
            // LoadDirectMessageLog never checks this root name; it only looks for direct_message
            // elements.
            xtw.WriteStartElement("direct-messages");
            int t = 0;
            foreach (TwitterDirectMessage dm in _direct_messages)
            {
                xtw.WriteStartElement("direct_message");
                xtw.WriteElementString("id", dm.id);
                xtw.WriteElementString("text", dm.text);
                xtw.WriteElementString("sender_id", dm.sender_id);
                xtw.WriteElementString("recipient_id", dm.recipient_id);
                xtw.WriteElementString("created_at", dm.created_at);
                xtw.WriteElementString("sender_screen_name", dm.sender_screen_name);
                xtw.WriteElementString("recipient_screen_name", dm.recipient_screen_name);
                // sender and recipient go under their own block names so the readers can find
                // where each block ends.
                WriteUserInfoXml(xtw, dm.sender, "sender");
                WriteUserInfoXml(xtw, dm.recipient, "recipient");
                xtw.WriteEndElement();
                if (++t >= _max_count)
                {
                    break;
                }
            }
            xtw.WriteEndElement();
            xtw.WriteEndDocument();
            xtw.Close();
            return true;
        }
        /// <summary>
        /// 次の文字列があればそれを返す。無ければからの文字列を返す
        /// </summary>
        /// <param name="xtr"></param>
        /// <returns></returns>
        public static string GetNextValue(XmlReader xtr)
        {
            // Called while the reader is on a field's start tag. For a self-closing element such
            // as <text/> it returns "" without moving the reader; otherwise ReadString collects
            // the element's text and leaves the reader after it, normally on the field's end tag,
            // which the callers' loops then pass over.
            string retstr = "";
            if (!xtr.IsEmptyElement)
            {
                // Surrounding whitespace is trimmed, so "  hello \n" becomes "hello".
                retstr = xtr.ReadString().Trim();
                // The reader has already decoded entities once, so these replaces undo a second
                // level of escaping. "&amp;lt;b&amp;gt;" reads as "&lt;b&gt;" and ends as "<b>";
                // other entities such as "&amp;amp;" stay as "&amp;".
                retstr = retstr.Replace("&lt;", "<");
                retstr = retstr.Replace("&gt;", ">");
            }
            return retstr;
        }


        /// <summary>
        /// statusノードの開始かどうか調べる。
        /// </summary>
        /// <param name="xtr"></param>
        /// <returns></returns>
        private static bool IsStatusElement(XmlTextReader xtr)
        {
            // True only when the reader is on a start tag named status; end tags and other node
            // types give false.
            if (xtr.NodeType == XmlNodeType.Element)
            {
                if (xtr.Name == "status")
                {
                    return true;
                }
            }
            return false;
        }


        #endregion

        #region DirectMessageLineRead
        /// <summary>
        /// DirectMessageのxmlを解析し、1件ごとに文字列配列をlineActへ渡す
        /// </summary>
        /// <param name="s">DirectMessageのxml</param>
        /// <param name="lineAct">1件ごとに呼ばれる処理</param>
        internal static void ParseDirectMessage(string s,Action<string[]>lineAct)
        {
            // Parses a direct-messages XML string and calls lineAct once per direct_message start
            // tag with that message's fields as a six-slot array. After each call the loop resumes
            // wherever ReadDirectMessageData left the reader and skips everything until the next
            // direct_message start tag.
            StringReader sr = new StringReader(s);
            XmlTextReader xtr = new XmlTextReader(sr);
            while (xtr.Read())
            {
                if (xtr.NodeType != XmlNodeType.Element || xtr.Name != "direct_message")
                {
                    continue;
                }
                // lineAct runs synchronously, before the reader moves on, so the array it gets is
                // complete for this message.
                lineAct(ReadDirectMessageData(xtr));
            }
            xtr.Close();
            sr.Close();
        }

        /// <summary>
        /// Slot layout: 0 id, 1 sender name, 2 sender screen_name, 3 text, 4 created_at, 5
        /// sender_id; a slot whose element never appears stays null. recipient_id and
        /// recipient_screen_name have no slot.
        /// </summary>
        static private string[] ReadDirectMessageData(XmlTextReader xtr)
        {
            string[] dm = new string[6];
            while (xtr.Read())
            {
                if (xtr.NodeType == XmlNodeType.EndElement)
                {
                    if (xtr.Name == "direct_message")
                    {
                        return dm;
                    }
                }
                if (xtr.NodeType == XmlNodeType.Element)
                {
                    switch (xtr.Name)
                    {
                        case "created_at":
                            dm[4] = GetNextValue(xtr);
                            break;
                        case "sender_id":
                            dm[5] = GetNextValue(xtr);
                            break;
                        case "id":
                            dm[0] = GetNextValue(xtr);
                            break;
                        case "text":
                            dm[3] = GetNextValue(xtr);
                            break;
                        case "sender":
                            // The sender block is scanned inline and the method returns at its end
                            // tag, so elements after sender are left to the caller's loop, which
                            // skips them. The inner switch ignores the sender's own id and
                            // created_at, keeping them out of slots 0 and 4.
                            while (xtr.Read())
                            {
                                if (xtr.NodeType == XmlNodeType.EndElement)
                                {
                                    if (xtr.Name == "sender")
                                    {
                                        return dm;
                                    }
                                }
                                if (xtr.NodeType == XmlNodeType.Element)
                                {
                                    switch (xtr.Name)
                                    {
                                        case "name":
                                            dm[1] = GetNextValue(xtr);
                                            break;
                                        case "screen_name":
                                            dm[2] = GetNextValue(xtr);
                                            break;
                                        default:
                                            break;
                                    }
                                }
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
            // Reached only if the input ends before the direct_message end tag; the partly filled
            // array is returned.
            return dm;
        }
        #endregion
    }
}

/*
 * Holds the application's user settings as public fields, returns them to built-in defaults,
 * copies them between instances, and reads and writes them as an XML file under an "options" root
 * element. Load calls Reset first and then overwrites only the fields whose elements it finds, so
 * anything missing from the file keeps its default. Save writes the fields back under the element
 * names Load expects. The seven nested NotifySoundOption objects read and write their own
 * sub-elements through the same reader and writer. The password and access token secret pass
 * through the Windows data protection API for the current user on their way to and from the file,
 * and Load and Save report failure through a false result rather than by throwing.
 */
using System;
using System.IO;
using System.Xml;
using System.Text;
using System.Drawing;
using System.Collections;
using System.Security.Cryptography;
using Util;

namespace twitterapitest
{
    /// <summary>
    /// Callers read and write the settings directly as public fields; the methods here only move
    /// values between defaults, another instance and the file. Load range-checks only the
    /// follow-status interval. Colors and fonts fall back to defaults when their stored form cannot
    /// be used.
    /// </summary>
    public class OptionSet
    {
        /// <summary>
        /// Path used by Load and Save. The parameterless constructor leaves it null; Load then
        /// finds no file and keeps the defaults, while Save fails and returns false. Copy copies it
        /// too, so a copy saves over its source's file.
        /// </summary>
        public string option_filename;
        public int window_location_x;
        public int window_location_y;
        public int window_size_w;
        public int window_size_h;
        /// <summary>
        /// Besides its own meaning, this flag decides whether Save writes the four login fields
        /// that follow it.
        /// </summary>
        public bool auto_connect;
        public string login_user_id;
        /// <summary>
        /// Kept as plain text in memory; only the file form is protected, by Protect in Save and
        /// Unprotect in Load. access_token_secret is handled the same way, while login_user_id and
        /// access_token are written as they are.
        /// </summary>
        public string login_password;
        public string access_token;
        public string access_token_secret;
        public int get_followstat_interval;
        public int get_timeline_interval;
        public int get_timeline_count_first;
        public int get_timeline_count;
        public bool get_timeline_reload;
        /// <summary>
        /// Stored in the file as one space-separated string: Save joins the non-empty entries and
        /// Load splits on single spaces and appends. An entry containing a space therefore comes
        /// back as several entries, and two spaces in a row give an empty entry, e.g. "spam  ad"
        /// loads as "spam", "", "ad".
        /// </summary>
        public ArrayList timeline_ng_word = new ArrayList();
        public ArrayList timeline_filter_source = new ArrayList();
        public int get_reply_interval;
        public int get_reply_count_first;
        public int get_reply_count;
        public bool get_reply_reload;
        public bool recv_rt_of_me;
        /// <summary>
        /// Uses the same space-separated file form and empty-entry handling as timeline_ng_word.
        /// </summary>
        public ArrayList reply_keyword = new ArrayList();
        public int get_dm_interval;
        public int get_dm_count_first;
        public int get_dm_count;
        public bool get_archives;
        public bool get_favorites;
        public string public_search_lang;
        public int public_search_interval;
        public int public_search_get_count;
        public int public_search_result_type;
        public int get_list_timeline_interval;
        public int get_list_timeline_count;
        public bool not_recv_retweet;
        public bool show_topmost;
        public bool minimize_hide_taskbar;
        public bool auto_fit;
        public int list_type;
        public bool disp_follow_stat;
        public bool disp_username;
        public bool hidden_source;
        public bool list_fixed_top;

        public bool use_usercolor;
        /// <summary>
        /// Saved and loaded as a plain integer with no range check; Reset sets 100.
        /// </summary>
        public int form_opacity;
        /// <summary>
        /// Each OptionSet holds its own Font objects: Copy clones them and Reset replaces them. The
        /// file keeps only family, whole-number size, italic and bold, so underline, strikeout and
        /// fractional sizes do not survive a Save followed by a Load.
        /// </summary>
        public Font font_username;
        public Font font_timestamp;
        public Font font_comment;
        /// <summary>
        /// Only red, green and blue reach the file, so any alpha is dropped and a color read back
        /// is opaque. A system color such as SystemColors.Window is stored as its RGB value at save
        /// time and afterwards does not follow system changes.
        /// </summary>
        public Color fontcolor_normal;
        public Color backcolor_normal1;
        public Color backcolor_normal2;
        public Color fontcolor_selected;
        public Color backcolor_selected;
        public Color fontcolor_reply;
        public Color backcolor_reply;
        public Color fontcolor_reply_to;
        public Color backcolor_reply_to;
        public Color fontcolor_retweet;
        public Color backcolor_retweet;
        public Color fontcolor_user;
        public Color backcolor_user;
        public bool enter_update;
        public bool enter_reload;
        public bool url_auto_shorten;
        public string footer;
        public int quotemode;
        public bool post_focus;
        /// <summary>
        /// Written to and read from the file under the element name "readcheck", not under its
        /// field name.
        /// </summary>
        public bool using_noread;
        public bool enable_ttp;
        public bool check_redirect_url;
        public bool twitpic_thumb;
        public bool my_status_disp;
        public int list_doubleclick;
        public int list_cursor_right;
        public int list_cursor_left;
        /// <summary>
        /// Each of these seven reads and writes its own child elements through its Load and Save,
        /// called with its element name. Reset resets all of them and then changes a few members of
        /// some.
        /// </summary>
        public NotifySoundOption notify_timeline = new NotifySoundOption();
        public NotifySoundOption notify_reply = new NotifySoundOption();
        public NotifySoundOption notify_archives = new NotifySoundOption();
        public NotifySoundOption notify_favorites = new NotifySoundOption();
        public NotifySoundOption notify_directmessage = new NotifySoundOption();
        public NotifySoundOption notify_search = new NotifySoundOption();
        public NotifySoundOption notify_event = new NotifySoundOption();
        /// <summary>
        /// Holds NotifySoundOption entries that Reset resets one by one without removing them. Load
        /// does not add to this list, so its contents come only from callers and from Copy.
        /// </summary>
        public ArrayList notify_custom = new ArrayList();
        public string web_search_lang;
        /// <summary>
        /// The bitly user and key are written to the file as plain text, not through Protect.
        /// </summary>
        public string bitly_api_user;
        public string bitly_api_key;
        public bool user_stream_enable;
        public bool user_stream_interval;
        public bool user_stream_get_favorite;
        public bool user_stream_get_follow;
        public bool user_stream_get_listed;
        /// <summary>
        /// Stored under the element name "secret_lightning", and Save writes that element only
        /// while this is true, so an absent element loads as false.
        /// </summary>
        public bool jimmy_mode;
        public int user_list_sort;

        /// <summary>
        /// Leaves option_filename null, so it must be set before Load or Save can use a file.
        /// </summary>
        public OptionSet()
        {
            Reset();
        }
        /// <summary>
        /// The result of Load is dropped here. A missing file and a failed read both leave the
        /// settings at their defaults, so call Load again to tell the two apart.
        /// </summary>
        public OptionSet(string _option_filename)
        {
            option_filename = _option_filename;
            // Load reads option_filename, so it must be assigned before this call.
            Load();
        }

        /// <summary>
        /// Returns each setting except option_filename to its built-in value and replaces the fonts
        /// with new Font objects. Load calls this first, so these are the values a file lacking an
        /// element produces. The three word lists are emptied in place rather than replaced.
        /// </summary>
        public void Reset()
        {
            window_location_x = 0;
            window_location_y = 0;
            window_size_w = 450;
            window_size_h = 700;
            auto_connect = false;
            login_user_id = "";
            login_password = "";
            access_token = "";
            access_token_secret = "";
            get_followstat_interval = 60;
            get_timeline_interval = 60;
            get_timeline_count_first = 100;
            get_timeline_count = 50;
            get_timeline_reload = false;
            // Clear keeps the same ArrayList objects, so code holding a reference to one of these
            // lists sees it emptied.
            timeline_ng_word.Clear();
            timeline_filter_source.Clear();
            get_reply_interval = 120;
            get_reply_count_first = 100;
            get_reply_count = 50;
            get_reply_reload = false;
            recv_rt_of_me = true;
            reply_keyword.Clear();
            get_dm_interval = 600;
            get_dm_count_first = 100;
            get_dm_count = 50;
            get_archives = false;
            get_favorites = false;
            public_search_lang = "ja";
            public_search_interval = 600;
            public_search_get_count = 100;
            public_search_result_type = 0;
            get_list_timeline_interval = 300;
            get_list_timeline_count = 100;
            not_recv_retweet = false;
            show_topmost = false;
            minimize_hide_taskbar = false;
            auto_fit = true;
            list_type = 1;
            disp_follow_stat = false;
            disp_username = false;
            hidden_source = false;
            list_fixed_top = false;

            use_usercolor = false;
            form_opacity = 100;
            // Fonts and colors are set by a separate public helper, which can also be called alone
            // to restore only the appearance settings.
            DefaultFontAndColor();
            enter_update = true;
            enter_reload = false;
            url_auto_shorten = false;
            footer = "";
            quotemode = 0;
            post_focus = false;
            using_noread = false;
            enable_ttp = false;
            check_redirect_url = true;
            twitpic_thumb = false;
            my_status_disp = true;
            list_doubleclick = 1;
            list_cursor_right = 0;
            list_cursor_left = 0;
            web_search_lang = "ja";
            jimmy_mode = false;

            notify_timeline.Reset();
            notify_reply.Reset();
            notify_archives.Reset();
            notify_favorites.Reset();
            notify_directmessage.Reset();
            notify_search.Reset();
            notify_event.Reset();
            // Custom entries keep their places in the list; only their values go back to defaults.
            foreach (NotifySoundOption op in notify_custom)
            {
                op.Reset();
            }
            // These assignments run after every Reset call above, so they decide the final values
            // of these members whatever each Reset set: balloons off for timeline, archives and
            // favorites, and the icon count on for timeline.
            notify_timeline.baloon = false;
            notify_archives.baloon = false;
            notify_favorites.baloon = false;
            notify_timeline.notify_icon_count = true;

            bitly_api_user = "";
            bitly_api_key = "";

            user_stream_enable = false;
            user_stream_interval = false;
            user_stream_get_favorite = true;
            user_stream_get_follow = true;
            user_stream_get_listed = true;

            user_list_sort = 0;
        }

        /// <summary>
        /// Builds three new Font objects from SystemFonts.DefaultFont: the username font is bold,
        /// and the other two use the default font's own style. It sets the thirteen colors to
        /// system colors or fixed named colors. The fallback in each of Load's color cases uses the
        /// same value as here.
        /// </summary>
        public void DefaultFontAndColor()
        {
            font_username = new Font(SystemFonts.DefaultFont, FontStyle.Bold);
            font_timestamp = new Font(SystemFonts.DefaultFont, SystemFonts.DefaultFont.Style);
            font_comment = new Font(SystemFonts.DefaultFont, SystemFonts.DefaultFont.Style);
            fontcolor_normal = SystemColors.WindowText;
            backcolor_normal1 = SystemColors.Window;
            backcolor_normal2 = Color.Lavender;
            fontcolor_selected = SystemColors.HighlightText;
            backcolor_selected = SystemColors.Highlight;
            fontcolor_reply = Color.Blue;
            backcolor_reply = SystemColors.Window;
            fontcolor_reply_to = SystemColors.WindowText;
            backcolor_reply_to = Color.Tomato;
            fontcolor_retweet = SystemColors.WindowText;
            backcolor_retweet = Color.LightPink;
            fontcolor_user = SystemColors.WindowText;
            backcolor_user = Color.LemonChiffon;
        }

        /// <summary>
        /// Makes this instance match _source field by field, option_filename included. The word
        /// lists are refilled in place, fonts are cloned, colors are rebuilt from their ARGB values
        /// and the seven notify options are copied through their own Copy. Afterwards the lists,
        /// fonts and colors are independent of _source; the custom entries are handled as described
        /// below.
        /// </summary>
        public void Copy(OptionSet _source)
        {
            option_filename = _source.option_filename;
            window_location_x = _source.window_location_x;
            window_location_y = _source.window_location_y;
            window_size_w = _source.window_size_w;
            window_size_h = _source.window_size_h;
            auto_connect = _source.auto_connect;
            login_user_id = _source.login_user_id;
            login_password = _source.login_password;
            access_token = _source.access_token;
            access_token_secret = _source.access_token_secret;
            get_followstat_interval = _source.get_followstat_interval;
            get_timeline_interval = _source.get_timeline_interval;
            get_timeline_count_first = _source.get_timeline_count_first;
            get_timeline_count = _source.get_timeline_count;
            get_timeline_reload = _source.get_timeline_reload;
            // Clear followed by AddRange fills this instance's own ArrayList instead of taking the
            // source's, so a later change to either list leaves the other alone.
            timeline_ng_word.Clear();
            timeline_ng_word.AddRange(_source.timeline_ng_word);
            timeline_filter_source.Clear();
            timeline_filter_source.AddRange(_source.timeline_filter_source);
            not_recv_retweet = _source.not_recv_retweet;
            get_reply_interval = _source.get_reply_interval;
            get_reply_count_first = _source.get_reply_count_first;
            get_reply_count = _source.get_reply_count;
            get_reply_reload = _source.get_reply_reload;
            recv_rt_of_me = _source.recv_rt_of_me;
            reply_keyword.Clear();
            reply_keyword.AddRange(_source.reply_keyword);
            get_dm_interval = _source.get_dm_interval;
            get_dm_count_first = _source.get_dm_count_first;
            get_dm_count = _source.get_dm_count;
            get_archives = _source.get_archives;
            get_favorites = _source.get_favorites;
            public_search_lang = _source.public_search_lang;
            public_search_interval = _source.public_search_interval;
            public_search_get_count = _source.public_search_get_count;
            public_search_result_type = _source.public_search_result_type;
            get_list_timeline_interval = _source.get_list_timeline_interval;
            get_list_timeline_count = _source.get_list_timeline_count;
            show_topmost = _source.show_topmost;
            minimize_hide_taskbar = _source.minimize_hide_taskbar;
            auto_fit = _source.auto_fit;
            list_type = _source.list_type;
            disp_follow_stat = _source.disp_follow_stat;
            disp_username = _source.disp_username;
            hidden_source = _source.hidden_source;
            list_fixed_top = _source.list_fixed_top;

            use_usercolor = _source.use_usercolor;
            form_opacity = _source.form_opacity;
            // Cloned so that disposing or replacing a font in one set leaves the other set's font
            // usable.
            font_username = (Font)_source.font_username.Clone();
            font_timestamp = (Font)_source.font_timestamp.Clone();
            font_comment = (Font)_source.font_comment.Clone();
            // FromArgb(ToArgb()) keeps the ARGB value but loses the color's name and its link to
            // the system. For example, SystemColors.Window copied this way becomes a plain color
            // holding the RGB value it had at copy time.
            fontcolor_normal = Color.FromArgb(_source.fontcolor_normal.ToArgb());
            backcolor_normal1 = Color.FromArgb(_source.backcolor_normal1.ToArgb());
            backcolor_normal2 = Color.FromArgb(_source.backcolor_normal2.ToArgb());
            fontcolor_selected = Color.FromArgb(_source.fontcolor_selected.ToArgb());
            backcolor_selected = Color.FromArgb(_source.backcolor_selected.ToArgb());
            fontcolor_reply = Color.FromArgb(_source.fontcolor_reply.ToArgb());
            backcolor_reply = Color.FromArgb(_source.backcolor_reply.ToArgb());
            fontcolor_reply_to = Color.FromArgb(_source.fontcolor_reply_to.ToArgb());
            backcolor_reply_to = Color.FromArgb(_source.backcolor_reply_to.ToArgb());
            fontcolor_retweet = Color.FromArgb(_source.fontcolor_retweet.ToArgb());
            backcolor_retweet = Color.FromArgb(_source.backcolor_retweet.ToArgb());
            fontcolor_user = Color.FromArgb(_source.fontcolor_user.ToArgb());
            backcolor_user = Color.FromArgb(_source.backcolor_user.ToArgb());
            enter_update = _source.enter_update;
            enter_reload = _source.enter_reload;
            url_auto_shorten = _source.url_auto_shorten;
            footer = _source.footer;
            quotemode = _source.quotemode;
            post_focus = _source.post_focus;
            using_noread = _source.using_noread;
            enable_ttp = _source.enable_ttp;
            check_redirect_url = _source.check_redirect_url;
            twitpic_thumb = _source.twitpic_thumb;
            my_status_disp = _source.my_status_disp;
            list_doubleclick = _source.list_doubleclick;
            list_cursor_right = _source.list_cursor_right;
            list_cursor_left = _source.list_cursor_left;
            web_search_lang = _source.web_search_lang;
            jimmy_mode = _source.jimmy_mode;

            // Each notify option copies into the object this set already has, so the seven objects
            // stay separate from the source's.
            notify_timeline.Copy(_source.notify_timeline);
            notify_reply.Copy(_source.notify_reply);
            notify_archives.Copy(_source.notify_archives);
            notify_favorites.Copy(_source.notify_favorites);
            notify_directmessage.Copy(_source.notify_directmessage);
            notify_search.Copy(_source.notify_search);
            notify_event.Copy(_source.notify_event);
            // When the counts match, each entry copies the values of the matching source entry and
            // stays a separate object. When they differ, the list is refilled with the source's
            // own objects, so both sets then hold the same NotifySoundOption instances and a
            // change through one shows in the other. For example, copying a set with 2 custom
            // entries into one with 0 shares both entries.
            if (notify_custom.Count == _source.notify_custom.Count)
            {
                for (int i = 0; i < notify_custom.Count; i++)
                {
                    ((NotifySoundOption)notify_custom[i]).Copy((NotifySoundOption)_source.notify_custom[i]);
                }
            }
            else
            {
                notify_custom.Clear();
                notify_custom.AddRange(_source.notify_custom);
            }

            bitly_api_user = _source.bitly_api_user;
            bitly_api_key = _source.bitly_api_key;

            user_stream_enable = _source.user_stream_enable;
            user_stream_interval = _source.user_stream_interval;
            user_stream_get_favorite = _source.user_stream_get_favorite;
            user_stream_get_follow = _source.user_stream_get_follow;
            user_stream_get_listed = _source.user_stream_get_listed;

            user_list_sort = _source.user_list_sort;
        }


        /// <summary>
        /// Resets first, so each element the file lacks keeps its default and nothing from the
        /// earlier state survives. Returns true when the file is missing or read to the end. Any
        /// exception returns false and resets again, so a read that fails halfway does not leave
        /// some fields from the file and the rest from defaults.
        /// </summary>
        public bool Load()
        {
            bool ret = true;

            Reset();
            try
            {
                // File.Exists also returns false for a null or inaccessible path, so those cases
                // return true with defaults as well.
                if (File.Exists(option_filename))
                {
                    // The using block disposes the stream reader even when parsing throws and
                    // control jumps to the catch below.
                    using (StreamReader sr = new StreamReader(option_filename, Encoding.UTF8))
                    {
                        // The whole file is decoded as UTF-8 and held as one string before XML
                        // parsing starts.
                        StringReader strReader = new StringReader(sr.ReadToEnd());
                        XmlTextReader xmlReader = new XmlTextReader(strReader);
                        // With no resolver, the parser fetches no external resources, such as a
                        // DTD or entities the file refers to.
                        xmlReader.XmlResolver = null;

                        // When SeekStartElement returns false, the loop below does not run; each
                        // field keeps its default and Load still returns true.
                        if (XmlReaderUtil.SeekStartElement(xmlReader, "options"))
                        {
                            while (xmlReader.Read())
                            {
                                // Reading stops at the closing options tag, so anything after it
                                // in the file is ignored.
                                if (XmlReaderUtil.IsEndElement(xmlReader, "options")) { break; }

                                // Only element nodes are matched; other nodes just move the reader
                                // on. An element whose name has no case below changes nothing by
                                // itself, so unknown or misspelled names are passed over.
                                if (xmlReader.NodeType == XmlNodeType.Element)
                                {
                                    switch (xmlReader.Name)
                                    {
                                        case "window_location_x": window_location_x = XmlReaderUtil.ReadAsInt(xmlReader, 0); break;
                                        case "window_location_y": window_location_y = XmlReaderUtil.ReadAsInt(xmlReader, 0); break;
                                        case "window_size_w": window_size_w = XmlReaderUtil.ReadAsInt(xmlReader, 450); break;
                                        case "window_size_h": window_size_h = XmlReaderUtil.ReadAsInt(xmlReader, 700); break;
                                        case "auto_connect": auto_connect = XmlReaderUtil.ReadAsBoolean(xmlReader, false); break;
                                        case "login_user_id": login_user_id = XmlReaderUtil.ReadAsString(xmlReader, ""); break;
                                        // The stored password goes through Unprotect, while the
                                        // access token on the next line does not, matching how
                                        // Save writes them.
                                        case "login_password": login_password = Unprotect(XmlReaderUtil.ReadAsString(xmlReader, "")); break;
                                        case "access_token": access_token = XmlReaderUtil.ReadAsString(xmlReader, ""); break;
                                        case "access_token_secret": access_token_secret = Unprotect(XmlReaderUtil.ReadAsString(xmlReader, "")); break;
                                        case "get_followstat_interval":
                                            get_followstat_interval = XmlReaderUtil.ReadAsInt(xmlReader, 60);
                                            // A stored interval below 10 is replaced by 60, not by
                                            // 10: 5 becomes 60, while 10 and anything above it are
                                            // kept.
                                            if (get_followstat_interval < 10) { get_followstat_interval = 60; }
                                            break;
                                        case "get_timeline_interval": get_timeline_interval = XmlReaderUtil.ReadAsInt(xmlReader, 60); break;
                                        case "get_timeline_count_first": get_timeline_count_first = XmlReaderUtil.ReadAsInt(xmlReader, 100); break;
                                        case "get_timeline_count": get_timeline_count = XmlReaderUtil.ReadAsInt(xmlReader, 50); break;
                                        case "get_timeline_reload": get_timeline_reload = XmlReaderUtil.ReadAsBoolean(xmlReader, false); break;
                                        // AddRange appends to the list that Reset emptied, so a
                                        // file with two timeline_ng_word elements yields the words
                                        // of both. An empty element adds one empty-string entry,
                                        // which Save later skips.
                                        case "timeline_ng_word": timeline_ng_word.AddRange(XmlReaderUtil.ReadAsString(xmlReader, "").Split(" ".ToCharArray())); break;
                                        case "timeline_filter_source": timeline_filter_source.AddRange(XmlReaderUtil.ReadAsString(xmlReader, "").Split(" ".ToCharArray())); break;
                                        case "get_reply_interval": get_reply_interval = XmlReaderUtil.ReadAsInt(xmlReader, 120); break;
                                        case "get_reply_count_first": get_reply_count_first = XmlReaderUtil.ReadAsInt(xmlReader, 100); break;
                                        case "get_reply_count": get_reply_count = XmlReaderUtil.ReadAsInt(xmlReader, 50); break;
                                        case "get_reply_reload": get_reply_reload = XmlReaderUtil.ReadAsBoolean(xmlReader, false); break;
                                        case "recv_rt_of_me": recv_rt_of_me = XmlReaderUtil.ReadAsBoolean(xmlReader, true); break;
                                        case "reply_keyword": reply_keyword.AddRange(XmlReaderUtil.ReadAsString(xmlReader, "").Split(" ".ToCharArray())); break;
                                        case "get_dm_interval": get_dm_interval = XmlReaderUtil.ReadAsInt(xmlReader, 600); break;
                                        case "get_dm_count_first": get_dm_count_first = XmlReaderUtil.ReadAsInt(xmlReader, 100); break;
                                        case "get_dm_count": get_dm_count = XmlReaderUtil.ReadAsInt(xmlReader, 50); break;
                                        case "get_archives": get_archives = XmlReaderUtil.ReadAsBoolean(xmlReader, false); break;
                                        case "get_favorites": get_favorites = XmlReaderUtil.ReadAsBoolean(xmlReader, false); break;
                                        case "public_search_lang": public_search_lang = XmlReaderUtil.ReadAsString(xmlReader, "ja"); break;
                                        case "public_search_interval": public_search_interval = XmlReaderUtil.ReadAsInt(xmlReader, 600); break;
                                        case "public_search_get_count": public_search_get_count = XmlReaderUtil.ReadAsInt(xmlReader, 100); break;
                                        case "public_search_result_type": public_search_result_type = XmlReaderUtil.ReadAsInt(xmlReader, 0); break;
                                        case "get_list_timeline_interval": get_list_timeline_interval = XmlReaderUtil.ReadAsInt(xmlReader, 300); break;
                                        case "get_list_timeline_count": get_list_timeline_count = XmlReaderUtil.ReadAsInt(xmlReader, 100); break;
                                        case "not_recv_retweet": not_recv_retweet = XmlReaderUtil.ReadAsBoolean(xmlReader, false); break;
                                        case "show_topmost": show_topmost = XmlReaderUtil.ReadAsBoolean(xmlReader, false); break;
                                        case "minimize_hide_taskbar": minimize_hide_taskbar = XmlReaderUtil.ReadAsBoolean(xmlReader, false); break;
                                        case "auto_fit": auto_fit = XmlReaderUtil.ReadAsBoolean(xmlReader, true); break;
                                        case "list_type": list_type = XmlReaderUtil.ReadAsInt(xmlReader, 1); break;
                                        case "disp_follow_stat": disp_follow_stat = XmlReaderUtil.ReadAsBoolean(xmlReader, true); break;
                                        case "disp_username": disp_username = XmlReaderUtil.ReadAsBoolean(xmlReader, false); break;
                                        case "hidden_source": hidden_source = XmlReaderUtil.ReadAsBoolean(xmlReader, false); break;
                                        case "use_usercolor": use_usercolor = XmlReaderUtil.ReadAsBoolean(xmlReader, false); break;
                                        // Shrinks the current comment font by one unit, e.g. 9 to
                                        // 8, keeping its family but dropping its style. It acts on
                                        // whatever font_comment holds when this element is
                                        // reached, so a later font_comment element with a family
                                        // replaces the result. A font of size 1 would become size
                                        // 0, which Font rejects, and the outer catch then resets
                                        // everything.
                                        case "timeline_smallfont":
                                            if (XmlReaderUtil.ReadAsBoolean(xmlReader, false)) { font_comment = new Font(font_comment.FontFamily, font_comment.Size - 1); }
                                            break;
                                        // A value of 0 shrinks the comment font by one unit and 2
                                        // enlarges it, e.g. 9 becomes 8 or 10. The fallback 1 and
                                        // any other value leave it unchanged. Like
                                        // timeline_smallfont, it works on the font held at that
                                        // moment, so smallfont set to true together with font_size
                                        // 0 lowers the size by two.
                                        case "font_size":
                                            switch (XmlReaderUtil.ReadAsInt(xmlReader, 1))
                                            {
                                                case 0:
                                                    font_comment = new Font(font_comment.FontFamily, font_comment.Size - 1);
                                                    break;
                                                case 2:
                                                    font_comment = new Font(font_comment.FontFamily, font_comment.Size + 1);
                                                    break;
                                            }
                                            break;
                                        // Reads family, size, italic and bold from child elements
                                        // until the closing font_username tag, then builds the
                                        // font. Without a non-empty family the current font is
                                        // kept and the other children have no effect. Size falls
                                        // back to 10. Italic and bold combine as bit flags: both
                                        // true gives Italic | Bold, and both false gives Regular,
                                        // since Regular is zero.
                                        case "font_username":
                                            {
                                                string fontfamily = "";
                                                int fontsize = 10;
                                                bool fontitalic = false;
                                                bool fontbold = false;
                                                while (xmlReader.Read())
                                                {
                                                    if (XmlReaderUtil.IsEndElement(xmlReader, "font_username"))
                                                    {
                                                        if (!fontfamily.Equals(""))
                                                        {
                                                            font_username = new Font(fontfamily, fontsize, (fontitalic ? FontStyle.Italic : FontStyle.Regular) | (fontbold ? FontStyle.Bold : FontStyle.Regular));
                                                        }
                                                        break;
                                                    }

                                                    if (xmlReader.NodeType == XmlNodeType.Element)
                                                    {
                                                        switch (xmlReader.Name)
                                                        {
                                                            case "family": fontfamily = XmlReaderUtil.ReadAsString(xmlReader, ""); break;
                                                            case "size": fontsize = XmlReaderUtil.ReadAsInt(xmlReader, 10); break;
                                                            case "italic": fontitalic = XmlReaderUtil.ReadAsBoolean(xmlReader, false); break;
                                                            case "bold": fontbold = XmlReaderUtil.ReadAsBoolean(xmlReader, false); break;
                                                        }
                                                    }
                                                }
                                                break;
                                            }
                                        // Same child-element format and fallbacks as
                                        // font_username, applied to the timestamp font.
                                        case "font_timestamp":
                                            {
                                                string fontfamily = "";
                                                int fontsize = 10;
                                                bool fontitalic = false;
                                                bool fontbold = false;
                                                while (xmlReader.Read())
                                                {
                                                    if (XmlReaderUtil.IsEndElement(xmlReader, "font_timestamp"))
                                                    {
                                                        if (!fontfamily.Equals(""))
                                                        {
                                                            font_timestamp = new Font(fontfamily, fontsize, (fontitalic ? FontStyle.Italic : FontStyle.Regular) | (fontbold ? FontStyle.Bold : FontStyle.Regular));
                                                        }
                                                        break;
                                                    }

                                                    if (xmlReader.NodeType == XmlNodeType.Element)
                                                    {
                                                        switch (xmlReader.Name)
                                                        {
                                                            case "family": fontfamily = XmlReaderUtil.ReadAsString(xmlReader, ""); break;
                                                            case "size": fontsize = XmlReaderUtil.ReadAsInt(xmlReader, 10); break;
                                                            case "italic": fontitalic = XmlReaderUtil.ReadAsBoolean(xmlReader, false); break;
                                                            case "bold": fontbold = XmlReaderUtil.ReadAsBoolean(xmlReader, false); break;
                                                        }
                                                    }
                                                }
                                                break;
                                            }
                                        // Same format again, for the comment font. A family given
                                        // here replaces any size change made by a
                                        // timeline_smallfont or font_size element read earlier,
                                        // while such elements read later adjust this font.
                                        case "font_comment":
                                            {
                                                string fontfamily = "";
                                                int fontsize = 10;
                                                bool fontitalic = false;
                                                bool fontbold = false;
                                                while (xmlReader.Read())
                                                {
                                                    if (XmlReaderUtil.IsEndElement(xmlReader, "font_comment"))
                                                    {
                                                        if (!fontfamily.Equals(""))
                                                        {
                                                            font_comment = new Font(fontfamily, fontsize, (fontitalic ? FontStyle.Italic : FontStyle.Regular) | (fontbold ? FontStyle.Bold : FontStyle.Regular));
                                                        }
                                                        break;
                                                    }

                                                    if (xmlReader.NodeType == XmlNodeType.Element)
                                                    {
                                                        switch (xmlReader.Name)
                                                        {
                                                            case "family": fontfamily = XmlReaderUtil.ReadAsString(xmlReader, ""); break;
                                                            case "size": fontsize = XmlReaderUtil.ReadAsInt(xmlReader, 10); break;
                                                            case "italic": fontitalic = XmlReaderUtil.ReadAsBoolean(xmlReader, false); break;
                                                            case "bold": fontbold = XmlReaderUtil.ReadAsBoolean(xmlReader, false); break;
                                                        }
                                                    }
                                                }
                                                break;
                                            }
                                        // The value is "R,G,B" in decimal; for example,
                                        // "255,128,0" gives an opaque color with red 255, green
                                        // 128 and blue 0, and parts after the third are ignored.
                                        // Fewer than three parts, a part that is not a number, or
                                        // a part outside 0 to 255 throws, and the catch then sets
                                        // this field's default.
                                        case "fontcolor_normal":
                                            try
                                            {
                                                string[] strRGB = XmlReaderUtil.ReadAsString(xmlReader, "0,0,0").Split(",".ToCharArray());
                                                fontcolor_normal = Color.FromArgb(Convert.ToInt32(strRGB[0]), Convert.ToInt32(strRGB[1]), Convert.ToInt32(strRGB[2]));
                                            }
                                            catch (Exception) { fontcolor_normal = SystemColors.WindowText; }
                                            break;
                                        // Each color case below repeats the same parsing. The
                                        // value in every catch equals the one DefaultFontAndColor
                                        // sets, so a bad entry leaves the field as Reset left it.
                                        case "backcolor_normal1":
                                            try
                                            {
                                                string[] strRGB = XmlReaderUtil.ReadAsString(xmlReader, "0,0,0").Split(",".ToCharArray());
                                                backcolor_normal1 = Color.FromArgb(Convert.ToInt32(strRGB[0]), Convert.ToInt32(strRGB[1]), Convert.ToInt32(strRGB[2]));
                                            }
                                            catch (Exception) { backcolor_normal1 = SystemColors.Window; }
                                            break;
                                        case "backcolor_normal2":
                                            try
                                            {
                                                string[] strRGB = XmlReaderUtil.ReadAsString(xmlReader, "0,0,0").Split(",".ToCharArray());
                                                backcolor_normal2 = Color.FromArgb(Convert.ToInt32(strRGB[0]), Convert.ToInt32(strRGB[1]), Convert.ToInt32(strRGB[2]));
                                            }
                                            catch (Exception) { backcolor_normal2 = Color.Lavender; }
                                            break;
                                        case "fontcolor_selected":
                                            try
                                            {
                                                string[] strRGB = XmlReaderUtil.ReadAsString(xmlReader, "0,0,0").Split(",".ToCharArray());
                                                fontcolor_selected = Color.FromArgb(Convert.ToInt32(strRGB[0]), Convert.ToInt32(strRGB[1]), Convert.ToInt32(strRGB[2]));
                                            }
                                            catch (Exception) { fontcolor_selected = SystemColors.HighlightText; }
                                            break;
                                        case "backcolor_selected":
                                            try
                                            {
                                                string[] strRGB = XmlReaderUtil.ReadAsString(xmlReader, "0,0,0").Split(",".ToCharArray());
                                                backcolor_selected = Color.FromArgb(Convert.ToInt32(strRGB[0]), Convert.ToInt32(strRGB[1]), Convert.ToInt32(strRGB[2]));
                                            }
                                            catch (Exception) { backcolor_selected = SystemColors.Highlight; }
                                            break;
                                        case "fontcolor_reply":
                                            try
                                            {
                                                string[] strRGB = XmlReaderUtil.ReadAsString(xmlReader, "0,0,0").Split(",".ToCharArray());
                                                fontcolor_reply = Color.FromArgb(Convert.ToInt32(strRGB[0]), Convert.ToInt32(strRGB[1]), Convert.ToInt32(strRGB[2]));
                                            }
                                            catch (Exception) { fontcolor_reply = Color.Blue; }
                                            break;
                                        case "backcolor_reply":
                                            try
                                            {
                                                string[] strRGB = XmlReaderUtil.ReadAsString(xmlReader, "0,0,0").Split(",".ToCharArray());
                                                backcolor_reply = Color.FromArgb(Convert.ToInt32(strRGB[0]), Convert.ToInt32(strRGB[1]), Convert.ToInt32(strRGB[2]));
                                            }
                                            catch (Exception) { backcolor_reply = SystemColors.Window; }
                                            break;
                                        case "fontcolor_reply_to":
                                            try
                                            {
                                                string[] strRGB = XmlReaderUtil.ReadAsString(xmlReader, "0,0,0").Split(",".ToCharArray());
                                                fontcolor_reply_to = Color.FromArgb(Convert.ToInt32(strRGB[0]), Convert.ToInt32(strRGB[1]), Convert.ToInt32(strRGB[2]));
                                            }
                                            catch (Exception) { fontcolor_reply_to = SystemColors.WindowText; }
                                            break;
                                        case "backcolor_reply_to":
                                            try
                                            {
                                                string[] strRGB = XmlReaderUtil.ReadAsString(xmlReader, "0,0,0").Split(",".ToCharArray());
                                                backcolor_reply_to = Color.FromArgb(Convert.ToInt32(strRGB[0]), Convert.ToInt32(strRGB[1]), Convert.ToInt32(strRGB[2]));
                                            }
                                            catch (Exception) { backcolor_reply_to = Color.Tomato; }
                                            break;
                                        case "fontcolor_retweet":
                                            try
                                            {
                                                string[] strRGB = XmlReaderUtil.ReadAsString(xmlReader, "0,0,0").Split(",".ToCharArray());
                                                fontcolor_retweet = Color.FromArgb(Convert.ToInt32(strRGB[0]), Convert.ToInt32(strRGB[1]), Convert.ToInt32(strRGB[2]));
                                            }
                                            catch (Exception) { fontcolor_retweet = SystemColors.WindowText; }
                                            break;
                                        case "backcolor_retweet":
                                            try
                                            {
                                                string[] strRGB = XmlReaderUtil.ReadAsString(xmlReader, "0,0,0").Split(",".ToCharArray());
                                                backcolor_retweet = Color.FromArgb(Convert.ToInt32(strRGB[0]), Convert.ToInt32(strRGB[1]), Convert.ToInt32(strRGB[2]));
                                            }
                                            catch (Exception) { backcolor_retweet = Color.LightPink; }
                                            break;
                                        case "fontcolor_user":
                                            try
                                            {
                                                string[] strRGB = XmlReaderUtil.ReadAsString(xmlReader, "0,0,0").Split(",".ToCharArray());
                                                fontcolor_user = Color.FromArgb(Convert.ToInt32(strRGB[0]), Convert.ToInt32(strRGB[1]), Convert.ToInt32(strRGB[2]));
                                            }
                                            catch (Exception) { fontcolor_user = SystemColors.WindowText; }
                                            break;
                                        case "backcolor_user":
                                            try
                                            {
                                                string[] strRGB = XmlReaderUtil.ReadAsString(xmlReader, "0,0,0").Split(",".ToCharArray());
                                                backcolor_user = Color.FromArgb(Convert.ToInt32(strRGB[0]), Convert.ToInt32(strRGB[1]), Convert.ToInt32(strRGB[2]));
                                            }
                                            catch (Exception) { backcolor_user = Color.LemonChiffon; }
                                            break;
                                        case "list_fixed_top": list_fixed_top = XmlReaderUtil.ReadAsBoolean(xmlReader, false); break;
                                        case "form_opacity": form_opacity = XmlReaderUtil.ReadAsInt(xmlReader, 100); break;
                                        case "enter_update": enter_update = XmlReaderUtil.ReadAsBoolean(xmlReader, true); break;
                                        case "enter_reload": enter_reload = XmlReaderUtil.ReadAsBoolean(xmlReader, true); break;
                                        case "url_auto_shorten": url_auto_shorten = XmlReaderUtil.ReadAsBoolean(xmlReader, false); break;
                                        case "footer": footer = XmlReaderUtil.ReadAsString(xmlReader, ""); break;
                                        case "quotemode": quotemode = XmlReaderUtil.ReadAsInt(xmlReader, 0); break;
                                        case "post_focus": post_focus = XmlReaderUtil.ReadAsBoolean(xmlReader, false); break;
                                        // The element name is "readcheck" and its value goes into
                                        // using_noread; Save writes it under the same name.
                                        case "readcheck": using_noread = XmlReaderUtil.ReadAsBoolean(xmlReader, false); break;
                                        case "enable_ttp": enable_ttp = XmlReaderUtil.ReadAsBoolean(xmlReader, false); break;
                                        case "check_redirect_url": check_redirect_url = XmlReaderUtil.ReadAsBoolean(xmlReader, true); break;
                                        case "twitpic_thumb": twitpic_thumb = XmlReaderUtil.ReadAsBoolean(xmlReader, false); break;
                                        case "my_status_disp": my_status_disp = XmlReaderUtil.ReadAsBoolean(xmlReader, true); break;
                                        case "list_doubleclick": list_doubleclick = XmlReaderUtil.ReadAsInt(xmlReader, 1); break;
                                        case "list_cursor_right": list_cursor_right = XmlReaderUtil.ReadAsInt(xmlReader, 0); break;
                                        case "list_cursor_left": list_cursor_left = XmlReaderUtil.ReadAsInt(xmlReader, 0); break;
                                        case "web_search_lang": web_search_lang = XmlReaderUtil.ReadAsString(xmlReader, "ja"); break;
                                        // Each notify option is handed the reader while it sits on
                                        // the option's start element, together with that element's
                                        // name, and reads its own children from there.
                                        case "notify_timeline": notify_timeline.Load(xmlReader, "notify_timeline"); break;
                                        case "notify_reply": notify_reply.Load(xmlReader, "notify_reply"); break;
                                        case "notify_archives": notify_archives.Load(xmlReader, "notify_archives"); break;
                                        case "notify_favorites": notify_favorites.Load(xmlReader, "notify_favorites"); break;
                                        case "notify_directmessage": notify_directmessage.Load(xmlReader, "notify_directmessage"); break;
                                        case "notify_search": notify_search.Load(xmlReader, "notify_search"); break;
                                        case "notify_event": notify_event.Load(xmlReader, "notify_event"); break;

                                        // These four elements set single members of the reply and
                                        // direct message notify options directly. Save does not
                                        // write them.
                                        case "get_reply_baloon": notify_reply.baloon = XmlReaderUtil.ReadAsBoolean(xmlReader, true); break;
                                        case "get_reply_soundfile": notify_reply.notify_sound = XmlReaderUtil.ReadAsString(xmlReader, ""); break;
                                        case "get_dm_baloon": notify_directmessage.baloon = XmlReaderUtil.ReadAsBoolean(xmlReader, true); break;
                                        case "get_dm_soundfile": notify_directmessage.notify_sound = XmlReaderUtil.ReadAsString(xmlReader, ""); break;
                                        // One flag sets log on five notify options; notify_search
                                        // and notify_event keep their own values.
                                        case "enable_log":
                                            {
                                                bool enablelog = XmlReaderUtil.ReadAsBoolean(xmlReader, false);
                                                notify_timeline.log = enablelog;
                                                notify_reply.log = enablelog;
                                                notify_archives.log = enablelog;
                                                notify_favorites.log = enablelog;
                                                notify_directmessage.log = enablelog;
                                                break;
                                            }
                                        case "bitly_api_user": bitly_api_user = XmlReaderUtil.ReadAsString(xmlReader, ""); break;
                                        case "bitly_api_key": bitly_api_key = XmlReaderUtil.ReadAsString(xmlReader, ""); break;
                                        case "user_stream_enable": user_stream_enable = XmlReaderUtil.ReadAsBoolean(xmlReader, false); break;
                                        case "user_stream_interval": user_stream_interval = XmlReaderUtil.ReadAsBoolean(xmlReader, false); break;
                                        case "user_stream_get_favorite": user_stream_get_favorite = XmlReaderUtil.ReadAsBoolean(xmlReader, true); break;
                                        case "user_stream_get_follow": user_stream_get_follow = XmlReaderUtil.ReadAsBoolean(xmlReader, true); break;
                                        case "user_stream_get_listed": user_stream_get_listed = XmlReaderUtil.ReadAsBoolean(xmlReader, true); break;
                                        // The file uses the name "secret_lightning"; when the
                                        // element is absent, jimmy_mode stays false from Reset.
                                        case "secret_lightning": jimmy_mode = XmlReaderUtil.ReadAsBoolean(xmlReader, false); break;
                                        case "user_list_sort": user_list_sort = XmlReaderUtil.ReadAsInt(xmlReader, 0); break;
                                    }
                                }
                            }
                        }

                        xmlReader.Close();
                        sr.Close();
                    }
                }
            }
            catch (Exception)
            {
                // The second Reset discards whatever was read before the failure. For example, a
                // file holding valid settings followed by malformed XML loads as all defaults and
                // returns false.
                Reset();
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Save writes every field except the custom notification list. Empty strings are left out.
        /// </summary>
        public bool Save()
        {
            // Stays false unless every write completes; the empty catch swallows any exception, so
            // this value is the only sign of failure.
            bool ret = false;
            XmlTextWriter xmlWriter = null;

            try
            {
                // Opening the writer creates or truncates the file at once, so a failure after
                // this point leaves a partly written or empty file in place of the previous
                // settings.
                xmlWriter = new XmlTextWriter(option_filename, Encoding.UTF8);

                xmlWriter.Formatting = Formatting.Indented;
                // Passing true writes standalone="yes" in the XML declaration.
                xmlWriter.WriteStartDocument(true);
                xmlWriter.WriteStartElement("options");

                // Each element name written here must match a case label in Load; a name Load does
                // not list is ignored on reading, and its field keeps the Reset default.
                xmlWriter.WriteElementString("window_location_x", window_location_x.ToString());
                xmlWriter.WriteElementString("window_location_y", window_location_y.ToString());
                xmlWriter.WriteElementString("window_size_w", window_size_w.ToString());
                xmlWriter.WriteElementString("window_size_h", window_size_h.ToString());
                // The login id, password and tokens are written only while auto_connect is set. Otherwise
                // they are left out of the file, and the next Load keeps their empty defaults. The
                // password and the token secret are written protected for the current user.
                xmlWriter.WriteElementString("auto_connect", (auto_connect ? "true" : "false"));
                if (auto_connect)
                {
                    XmlWriterUtil.WriteElementStringIsNotEmpty(xmlWriter, "login_user_id", login_user_id);
                    XmlWriterUtil.WriteElementStringIsNotEmpty(xmlWriter, "login_password", Protect(login_password));
                    XmlWriterUtil.WriteElementStringIsNotEmpty(xmlWriter, "access_token", access_token);
                    XmlWriterUtil.WriteElementStringIsNotEmpty(xmlWriter, "access_token_secret", Protect(access_token_secret));
                }
                // Written as it is; a value below 10 stays in the file but becomes 60 on the next
                // Load.
                xmlWriter.WriteElementString("get_followstat_interval", get_followstat_interval.ToString());
                xmlWriter.WriteElementString("get_timeline_interval", get_timeline_interval.ToString());
                xmlWriter.WriteElementString("get_timeline_count_first", get_timeline_count_first.ToString());
                xmlWriter.WriteElementString("get_timeline_count", get_timeline_count.ToString());
                xmlWriter.WriteElementString("get_timeline_reload", (get_timeline_reload ? "true" : "false"));
                // ngwords serves as the join buffer for all three lists and is cleared before each
                // one. For example, ["spam", "", "ad"] becomes "spam ad " and Trim leaves "spam
                // ad", which Load splits back into two entries.
                string ngwords = "";
                foreach (string ngword in timeline_ng_word)
                {
                    if (ngword != "") { ngwords += ngword + " "; }
                }
                XmlWriterUtil.WriteElementStringIsNotEmpty(xmlWriter, "timeline_ng_word", ngwords.Trim());
                ngwords = "";
                foreach (string sourcefilter in timeline_filter_source)
                {
                    if (sourcefilter != "") { ngwords += sourcefilter + " "; }
                }
                XmlWriterUtil.WriteElementStringIsNotEmpty(xmlWriter, "timeline_filter_source", ngwords.Trim());
                xmlWriter.WriteElementString("get_reply_interval", get_reply_interval.ToString());
                xmlWriter.WriteElementString("get_reply_count_first", get_reply_count_first.ToString());
                xmlWriter.WriteElementString("get_reply_count", get_reply_count.ToString());
                xmlWriter.WriteElementString("get_reply_reload", (get_reply_reload ? "true" : "false"));
                xmlWriter.WriteElementString("recv_rt_of_me", (recv_rt_of_me ? "true" : "false"));
                ngwords = "";
                foreach (string keyword in reply_keyword)
                {
                    if (keyword != "") { ngwords += keyword + " "; }
                }
                XmlWriterUtil.WriteElementStringIsNotEmpty(xmlWriter, "reply_keyword", ngwords.Trim());
                xmlWriter.WriteElementString("get_dm_interval", get_dm_interval.ToString());
                xmlWriter.WriteElementString("get_dm_count_first", get_dm_count_first.ToString());
                xmlWriter.WriteElementString("get_dm_count", get_dm_count.ToString());
                xmlWriter.WriteElementString("get_archives", (get_archives ? "true" : "false"));
                xmlWriter.WriteElementString("get_favorites", (get_favorites ? "true" : "false"));
                // When this is left out, Load restores the Reset value "ja" rather than an empty
                // language.
                XmlWriterUtil.WriteElementStringIsNotEmpty(xmlWriter, "public_search_lang", public_search_lang);
                xmlWriter.WriteElementString("public_search_interval", public_search_interval.ToString());
                xmlWriter.WriteElementString("public_search_get_count", public_search_get_count.ToString());
                xmlWriter.WriteElementString("public_search_result_type", public_search_result_type.ToString());
                xmlWriter.WriteElementString("get_list_timeline_interval", get_list_timeline_interval.ToString());
                xmlWriter.WriteElementString("get_list_timeline_count", get_list_timeline_count.ToString());
                xmlWriter.WriteElementString("not_recv_retweet", (not_recv_retweet ? "true" : "false"));
                xmlWriter.WriteElementString("show_topmost", (show_topmost ? "true" : "false"));
                xmlWriter.WriteElementString("minimize_hide_taskbar", (minimize_hide_taskbar ? "true" : "false"));
                xmlWriter.WriteElementString("auto_fit", (auto_fit ? "true" : "false"));
                xmlWriter.WriteElementString("list_type", list_type.ToString());
                xmlWriter.WriteElementString("disp_follow_stat", (disp_follow_stat ? "true" : "false"));
                xmlWriter.WriteElementString("disp_username", (disp_username ? "true" : "false"));
                xmlWriter.WriteElementString("hidden_source", (hidden_source ? "true" : "false"));
                xmlWriter.WriteElementString("list_fixed_top", (list_fixed_top ? "true" : "false"));

                xmlWriter.WriteElementString("use_usercolor", (use_usercolor ? "true" : "false"));
                xmlWriter.WriteElementString("form_opacity", form_opacity.ToString());
                // The size is rounded by Convert.ToInt32 to the nearest integer, with halves going
                // to the even neighbor: 9.75 becomes 10 and 8.5 becomes 8. Load rebuilds the font
                // from this whole number.
                xmlWriter.WriteStartElement("font_username");
                // FontFamily.Name is the value Load later passes back to the Font constructor as
                // the family.
                xmlWriter.WriteElementString("family", font_username.FontFamily.Name);
                xmlWriter.WriteElementString("size", Convert.ToInt32(font_username.Size).ToString());
                xmlWriter.WriteElementString("italic", (font_username.Italic ? "true" : "false"));
                xmlWriter.WriteElementString("bold", (font_username.Bold ? "true" : "false"));
                xmlWriter.WriteEndElement();
                xmlWriter.WriteStartElement("font_timestamp");
                xmlWriter.WriteElementString("family", font_timestamp.FontFamily.Name);
                xmlWriter.WriteElementString("size", Convert.ToInt32(font_timestamp.Size).ToString());
                xmlWriter.WriteElementString("italic", (font_timestamp.Italic ? "true" : "false"));
                xmlWriter.WriteElementString("bold", (font_timestamp.Bold ? "true" : "false"));
                xmlWriter.WriteEndElement();
                xmlWriter.WriteStartElement("font_comment");
                xmlWriter.WriteElementString("family", font_comment.FontFamily.Name);
                xmlWriter.WriteElementString("size", Convert.ToInt32(font_comment.Size).ToString());
                xmlWriter.WriteElementString("italic", (font_comment.Italic ? "true" : "false"));
                xmlWriter.WriteElementString("bold", (font_comment.Bold ? "true" : "false"));
                xmlWriter.WriteEndElement();
                // Written as "R,G,B" to match Load's split on commas; alpha is not written.
                xmlWriter.WriteElementString("fontcolor_normal", string.Format("{0},{1},{2}", fontcolor_normal.R, fontcolor_normal.G, fontcolor_normal.B));
                xmlWriter.WriteElementString("backcolor_normal1", string.Format("{0},{1},{2}", backcolor_normal1.R, backcolor_normal1.G, backcolor_normal1.B));
                xmlWriter.WriteElementString("backcolor_normal2", string.Format("{0},{1},{2}", backcolor_normal2.R, backcolor_normal2.G, backcolor_normal2.B));
                xmlWriter.WriteElementString("fontcolor_selected", string.Format("{0},{1},{2}", fontcolor_selected.R, fontcolor_selected.G, fontcolor_selected.B));
                xmlWriter.WriteElementString("backcolor_selected", string.Format("{0},{1},{2}", backcolor_selected.R, backcolor_selected.G, backcolor_selected.B));
                xmlWriter.WriteElementString("fontcolor_reply", string.Format("{0},{1},{2}", fontcolor_reply.R, fontcolor_reply.G, fontcolor_reply.B));
                xmlWriter.WriteElementString("backcolor_reply", string.Format("{0},{1},{2}", backcolor_reply.R, backcolor_reply.G, backcolor_reply.B));
                xmlWriter.WriteElementString("fontcolor_reply_to", string.Format("{0},{1},{2}", fontcolor_reply_to.R, fontcolor_reply_to.G, fontcolor_reply_to.B));
                xmlWriter.WriteElementString("backcolor_reply_to", string.Format("{0},{1},{2}", backcolor_reply_to.R, backcolor_reply_to.G, backcolor_reply_to.B));
                xmlWriter.WriteElementString("fontcolor_retweet", string.Format("{0},{1},{2}", fontcolor_retweet.R, fontcolor_retweet.G, fontcolor_retweet.B));
                xmlWriter.WriteElementString("backcolor_retweet", string.Format("{0},{1},{2}", backcolor_retweet.R, backcolor_retweet.G, backcolor_retweet.B));
                xmlWriter.WriteElementString("fontcolor_user", string.Format("{0},{1},{2}", fontcolor_user.R, fontcolor_user.G, fontcolor_user.B));
                xmlWriter.WriteElementString("backcolor_user", string.Format("{0},{1},{2}", backcolor_user.R, backcolor_user.G, backcolor_user.B));
                xmlWriter.WriteElementString("enter_update", (enter_update ? "true" : "false"));
                xmlWriter.WriteElementString("enter_reload", (enter_reload ? "true" : "false"));
                xmlWriter.WriteElementString("url_auto_shorten", (url_auto_shorten ? "true" : "false"));
                XmlWriterUtil.WriteElementStringIsNotEmpty(xmlWriter, "footer", footer);
                xmlWriter.WriteElementString("quotemode", quotemode.ToString());
                xmlWriter.WriteElementString("post_focus", (post_focus ? "true" : "false"));
                xmlWriter.WriteElementString("readcheck", (using_noread ? "true" : "false"));
                xmlWriter.WriteElementString("enable_ttp", (enable_ttp ? "true" : "false"));
                xmlWriter.WriteElementString("check_redirect_url", (check_redirect_url ? "true" : "false"));
                xmlWriter.WriteElementString("twitpic_thumb", (twitpic_thumb ? "true" : "false"));
                xmlWriter.WriteElementString("my_status_disp", (my_status_disp ? "true" : "false"));
                xmlWriter.WriteElementString("list_doubleclick", list_doubleclick.ToString());
                xmlWriter.WriteElementString("list_cursor_right", list_cursor_right.ToString());
                xmlWriter.WriteElementString("list_cursor_left", list_cursor_left.ToString());
                // Each notify option writes its own element under the name that Load's matching
                // case expects.
                notify_timeline.Save(xmlWriter, "notify_timeline");
                notify_reply.Save(xmlWriter, "notify_reply");
                notify_archives.Save(xmlWriter, "notify_archives");
                notify_favorites.Save(xmlWriter, "notify_favorites");
                notify_directmessage.Save(xmlWriter, "notify_directmessage");
                notify_search.Save(xmlWriter, "notify_search");
                notify_event.Save(xmlWriter, "notify_event");
                XmlWriterUtil.WriteElementStringIsNotEmpty(xmlWriter, "web_search_lang", web_search_lang);
                XmlWriterUtil.WriteElementStringIsNotEmpty(xmlWriter, "bitly_api_user", bitly_api_user);
                XmlWriterUtil.WriteElementStringIsNotEmpty(xmlWriter, "bitly_api_key", bitly_api_key);
                xmlWriter.WriteElementString("user_stream_enable", (user_stream_enable ? "true" : "false"));
                xmlWriter.WriteElementString("user_stream_interval", (user_stream_interval ? "true" : "false"));
                xmlWriter.WriteElementString("user_stream_get_favorite", (user_stream_get_favorite ? "true" : "false"));
                xmlWriter.WriteElementString("user_stream_get_follow", (user_stream_get_follow ? "true" : "false"));
                xmlWriter.WriteElementString("user_stream_get_listed", (user_stream_get_listed ? "true" : "false"));
                // Written only when set; when the element is absent, Load's Reset supplies false.
                if (jimmy_mode) { xmlWriter.WriteElementString("secret_lightning", (jimmy_mode ? "true" : "false")); }

                xmlWriter.WriteElementString("user_list_sort", user_list_sort.ToString());

                // Closes the options element. WriteEndDocument then finishes the document, and ret
                // becomes true only after that.
                xmlWriter.WriteEndElement();
                xmlWriter.WriteEndDocument();

                ret = true;
            }
            catch (Exception)
            {
            }
            finally
            {
                // Close runs on success and on failure, flushing the writer and releasing the file
                // so that a later Save or Load can open it.
                if (xmlWriter != null) { xmlWriter.Close(); }
            }

            return ret;
        }

        /// <summary>
        /// Protects a secret with the current user's data protection key, as base64. An empty
        /// value stays empty, so it is still left out of the file.
        /// </summary>
        private static string Protect(string _plain)
        {
            if (_plain == "") { return ""; }
            // The UTF-8 bytes are protected under the current user's key with no extra entropy,
            // then base64 encoded so the result is valid element text. Only the same Windows user
            // account can reverse it, so a settings file moved to another account does not give up
            // the secret.
            return Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(_plain), null, DataProtectionScope.CurrentUser));
        }

        /// <summary>
        /// Reverses Protect. A value that a file holds unprotected is returned as it is.
        /// </summary>
        private static string Unprotect(string _stored)
        {
            try
            {
                // Plain text that is not base64 fails in FromBase64String, and base64 that this
                // user did not protect fails in ProtectedData.Unprotect; either way the stored
                // text comes back unchanged. A secret protected under another account therefore
                // loads as its base64 string, and a later Save with auto_connect set protects that
                // string again.
                return Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(_stored), null, DataProtectionScope.CurrentUser));
            }
            catch (Exception)
            {
                return _stored;
            }
        }
    }
}

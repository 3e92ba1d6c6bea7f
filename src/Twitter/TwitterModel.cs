/*
 * Plain data holders for tweets, retweets, direct messages, lists and users, with most fields kept
 * as strings, plus a helper that orders numeric ids held as text. TwitterStatus nests a
 * TwitterUser and a TwitterReTweetInfo, and TwitterDirectMessage and TwitterListInfo nest
 * TwitterUser objects; each nested object is created along with its owner, so a new instance never
 * has those fields null.
 */
using System;

namespace Twitter
{
    public static class TwitterId
    {
        /// <summary>
        /// Parses both ids as 64-bit integers and returns -1, 0 or 1; an id that fails to parse,
        /// such as null or empty, counts as 0, so Compare("", "5") gives -1 and Compare("x", "0")
        /// gives 0. Comparing numbers rather than text keeps "9" below "10".
        /// </summary>
        public static int Compare(string _id1, string _id2)
        {
            Int64 id1, id2;
            Int64.TryParse(_id1, out id1);
            Int64.TryParse(_id2, out id2);

            if (id1 < id2)
                return -1;
            else if (id1 > id2)
                return 1;
            else
                return 0;
        }
        /// <summary>
        /// Same ordering with the first id already numeric, so Compare(5, "12") returns -1.
        /// </summary>
        public static int Compare(long _id1, string _id2)
        {
            Int64 id2;
            Int64.TryParse(_id2, out id2);

            if (_id1 < id2)
                return -1;
            else if (_id1 > id2)
                return 1;
            else
                return 0;
        }
    }
    public class TwitterStatus
    {
        public string id;
        public string text;
        /// <summary>
        /// Twitterのクライアント
        /// </summary>
        public string source;
        public string in_reply_to_status_id;
        public string in_reply_to_user_id;
        public string in_reply_to_screen_name;
        public string retweet_count;
        public string created_at;
        public bool favorited;
        public TwitterUser user_info = new TwitterUser();
        /// <summary>
        /// Always allocated, and its constructor sets id to "", so retweeted_status.id can be read
        /// without a null check.
        /// </summary>
        public TwitterReTweetInfo retweeted_status = new TwitterReTweetInfo();
    }
    public class TwitterReTweetInfo
    {
        public string id;
        public string text;
        /// <summary>
        /// Twitterのクライアント
        /// </summary>
        public string source;
        public string in_reply_to_status_id;
        public string in_reply_to_user_id;
        public string in_reply_to_screen_name;
        public string created_at;
        public bool favorited;
        public TwitterUser user_info;
        public TwitterReTweetInfo()
        {
            id = "";
            user_info = new TwitterUser();
        }
    }
    public class TwitterDirectMessage
    {
        public string id;
        public string text;
        public string sender_id;
        public string recipient_id;
        public string created_at;
        public string sender_screen_name;
        public string recipient_screen_name;
        /// <summary>
        /// Two messages are equal when their id strings match, whatever their other fields hold;
        /// obj is cast straight to TwitterDirectMessage.
        /// </summary>
        public override bool Equals(object obj)
        {
            return id == ((TwitterDirectMessage)obj).id;
        }
        public TwitterUser sender = new TwitterUser();
        public TwitterUser recipient = new TwitterUser();
    };
    public class TwitterListInfo
    {
        public bool following;
        /// <summary>
        /// Numeric-looking fields such as id and member_count start as "0" and text fields as "",
        /// so a fresh list holds no null strings.
        /// </summary>
        public string id = "0";
        public string mode = "public";
        public string name = "";
        public string full_name = "";
        public string description = "";
        public string member_count = "0";
        public string subscriber_count = "0";
        public string url = "";
        public string slug = "";
        public TwitterUser user = new TwitterUser();
    }
    public class TwitterUser
    {
        /// <summary>
        /// Every string field starts as "", so a default user has no null strings.
        /// </summary>
        public string id = "";
        public string name = "";
        public string screen_name = "";
        public string location = "";
        public string description = "";
        public string profile_image_url = "";
        public string url = "";
        public bool is_protected;
        public string followers_count = "";
        public string friends_count = "";
        public string favourites_count = "";
        public string statuses_count = "";
        public string listed_count = "";
        public string time_zone = "";
        /// <summary>
        /// 最新の発言（ユーザー情報に含まれる status）
        /// </summary>
        public string status_id = "";
        public string status_text = "";
        public string status_created_at = "";
    }
}

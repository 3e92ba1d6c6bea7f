/*
 * Checks the Twitter XML parsers, the timeline and direct-message log writers and readers, and the
 * OAuth signing helpers directly, without the form or the stub server. XML fixtures are built
 * inline, read through an XmlTextReader with no resolver, and handed element by element to the
 * parser under test through ParseEach. The log tests write to a temporary file, read it back and
 * delete it. The signature tests compare output with fixed expected strings and, in one case, with
 * an HMAC-SHA1 computed here from the expected base string.
 */
using System;
using System.Collections;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using OAuthTwitter;
using Twitter;
using Xunit;

namespace twitterapitest.Tests
{
    public class LibraryTests
    {
        /// <summary>
        /// User1 fills the protected flag, the follower count and a nested last status, which the
        /// parsers must copy into user_info without mistaking it for a top-level status. User2 is a
        /// minimal unprotected user.
        /// </summary>
        const string User1 = "<user><id>11</id><name>Alice A</name><screen_name>alice</screen_name><protected>true</protected>"
            + "<followers_count>3</followers_count><status><id>900</id><text>last</text></status></user>";
        const string User2 = "<user><id>22</id><name>Bob</name><screen_name>bob</screen_name><protected>false</protected></user>";

        static XmlTextReader Reader(string xml)
        {
            XmlTextReader xtr = new XmlTextReader(new StringReader(xml));
            // With no resolver, no DTD or external entity is fetched, and the fixtures rely only
            // on predefined entities.
            xtr.XmlResolver = null;
            return xtr;
        }

        // API の読み方と同じく、指定の開始タグごとにパーサを呼ぶ
        static ArrayList ParseEach(string xml, string element, Func<XmlTextReader, object> parse)
        {
            ArrayList list = new ArrayList();
            XmlTextReader xtr = Reader(xml);
            while (xtr.Read())
            {
                // Each matching start tag is handed to parse, which must leave the reader past
                // that element's content. Otherwise a nested element with the same name, like the
                // status inside User1, would be parsed again as a separate item.
                if (xtr.NodeType == XmlNodeType.Element && xtr.Name == element)
                {
                    list.Add(parse(xtr));
                }
            }
            return list;
        }

        [Fact]
        public void StatusWithRetweetKeepsItsOwnFields()
        {
            // The first status's text is escaped twice, so "&amp;lt;" reaches the parser as
            // "&lt;". The second status has no retweet and writes favorited as "True".
            string xml = "<statuses type=\"array\"><status><created_at>Wed Nov 03 12:00:00 +0000 2010</created_at><id>100</id>"
                + "<text>RT @bob: a &amp;lt;b&amp;gt;</text><source>web</source><in_reply_to_status_id></in_reply_to_status_id>"
                + "<favorited>true</favorited>" + User1
                + "<retweeted_status><created_at>Tue Nov 02 12:00:00 +0000 2010</created_at><id>50</id><text>a</text>"
                + "<favorited>false</favorited>" + User2 + "</retweeted_status></status>"
                + "<status><id>101</id><text>two</text><favorited>True</favorited>" + User2 + "</status></statuses>";

            ArrayList list = ParseEach(xml, "status", x => TwitterXmlParser.ParseStatusData(x));

            // Two items come back although the XML has three status start tags, because the one
            // inside User1 is consumed as the user's last status.
            Assert.Equal(2, list.Count);
            TwitterStatus s = (TwitterStatus)list[0];
            Assert.Equal("100", s.id);
            // The parser decodes a second time, turning "a &lt;b&gt;" into "a <b>".
            Assert.Equal("RT @bob: a <b>", s.text);
            Assert.Equal("Wed Nov 03 12:00:00 +0000 2010", s.created_at);
            Assert.True(s.favorited);
            Assert.Equal("11", s.user_info.id);
            Assert.Equal("alice", s.user_info.screen_name);
            Assert.True(s.user_info.is_protected);
            Assert.Equal("900", s.user_info.status_id);
            Assert.Equal("last", s.user_info.status_text);
            Assert.Equal("50", s.retweeted_status.id);
            Assert.Equal("bob", s.retweeted_status.user_info.screen_name);
            Assert.False(s.retweeted_status.favorited);
            TwitterStatus s2 = (TwitterStatus)list[1];
            Assert.Equal("101", s2.id);
            // Only lowercase "true" counts as favorited, so "True" gives false.
            Assert.False(s2.favorited);
            // A status without retweeted_status still has a retweeted_status object, with an empty
            // id.
            Assert.Equal("", s2.retweeted_status.id);
        }

        [Fact]
        public void DirectMessageTakesSenderAndRecipientFromTheirBlocks()
        {
            // The sender and recipient blocks reuse User1 and User2 with their tags renamed. The
            // parser fills dm.sender and dm.recipient from those blocks, and the flat id and
            // screen-name fields from the top-level elements.
            string xml = "<direct-messages type=\"array\"><direct_message><id>7</id><sender_id>11</sender_id><text>hi &amp;gt;</text>"
                + "<recipient_id>22</recipient_id><created_at>Wed Nov 03 12:00:00 +0000 2010</created_at>"
                + "<sender_screen_name>alice</sender_screen_name><recipient_screen_name>bob</recipient_screen_name>"
                + User1.Replace("user>", "sender>") + User2.Replace("user>", "recipient>") + "</direct_message></direct-messages>";

            ArrayList list = ParseEach(xml, "direct_message", x => TwitterXmlParser.ParseDirectMessage(x));

            TwitterDirectMessage dm = (TwitterDirectMessage)Assert.Single(list);
            Assert.Equal("7", dm.id);
            // "&amp;gt;" is decoded once by the reader and once by the parser, ending as ">".
            Assert.Equal("hi >", dm.text);
            Assert.Equal("11", dm.sender_id);
            Assert.Equal("bob", dm.recipient_screen_name);
            Assert.Equal("11", dm.sender.id);
            Assert.Equal("Alice A", dm.sender.name);
            Assert.Equal("22", dm.recipient.id);
        }

        [Fact]
        public void IdsPageGivesIdsAndNextCursor()
        {
            long next = -1;
            // ParseIds returns the ids as strings in document order and writes next_cursor into
            // the ref argument as a long, here a 19-digit value beyond the int range.
            ArrayList ids = TwitterXmlParser.ParseIds(Reader(
                "<id_list><ids><id>1</id><id>22</id><id>333</id></ids><next_cursor>1300794057949944903</next_cursor><previous_cursor>0</previous_cursor></id_list>"),
                ref next);
            Assert.Equal(new object[] { "1", "22", "333" }, ids.ToArray());
            Assert.Equal(1300794057949944903L, next);

            next = -1;
            // An empty ids block gives an empty list, and a cursor of 0 is passed through.
            ids = TwitterXmlParser.ParseIds(Reader("<id_list><ids></ids><next_cursor>0</next_cursor></id_list>"), ref next);
            Assert.Empty(ids);
            Assert.Equal(0L, next);
        }

        [Fact]
        public void SearchAtomEntryGivesStatus()
        {
            // The test expects the status id from the part of the tag id after its last colon, so
            // ",2005:12345" gives 12345. The text comes from title, decoded twice, and the time
            // from updated. The avatar comes from the link with rel "image", and the screen name
            // is the author name up to " (". The second entry has only an id, a title and an
            // author.
            string xml = "<feed xmlns=\"http://www.w3.org/2005/Atom\" xmlns:twitter=\"http://api.twitter.com/\">"
                + "<id>tag:search.twitter.com,2005:search/abc</id><title>abc - Twitter Search</title><link type=\"text/html\" href=\"http://search\" rel=\"alternate\"/>"
                + "<entry><id>tag:search.twitter.com,2005:12345</id><link type=\"text/html\" href=\"http://twitter.com/alice/statuses/12345\" rel=\"alternate\"/>"
                + "<title>hello &amp;lt;world&amp;gt;</title><updated>2010-11-03T12:00:00Z</updated>"
                + "<link type=\"image/png\" href=\"http://a0.twimg.com/profile_images/1/alice.png\" rel=\"image\"/>"
                + "<twitter:source>&lt;a href=\"http://x\"&gt;web&lt;/a&gt;</twitter:source>"
                + "<author><name>alice (Alice A)</name><uri>http://twitter.com/alice</uri></author></entry>"
                + "<entry><id>tag:search.twitter.com,2005:12346</id><title>second</title><author><name>bob (Bob)</name></author></entry></feed>";

            ArrayList list = ParseEach(xml, "entry", x => TwitterXmlParser.ParseSearchResultAtom(x));

            Assert.Equal(2, list.Count);
            TwitterStatus s = (TwitterStatus)list[0];
            Assert.Equal("12345", s.id);
            Assert.Equal("hello <world>", s.text);
            Assert.Equal("2010-11-03T12:00:00Z", s.created_at);
            Assert.Equal("http://a0.twimg.com/profile_images/1/alice.png", s.user_info.profile_image_url);
            // source is decoded only once, so its anchor markup stays as text.
            Assert.Equal("<a href=\"http://x\">web</a>", s.source);
            Assert.Equal("alice", s.user_info.screen_name);
            Assert.Equal("12346", ((TwitterStatus)list[1]).id);
            Assert.Equal("bob", ((TwitterStatus)list[1]).user_info.screen_name);
        }

        [Fact]
        public void TimeLineLogRoundTrip()
        {
            // Four statuses are parsed: 100 with a retweet, one with an empty id, 99, and 98.
            ArrayList tl = ParseEach("<statuses><status><id>100</id><text>x &lt; y</text><source>web</source><favorited>true</favorited>" + User1
                + "<retweeted_status><id>50</id><text>orig</text>" + User2 + "</retweeted_status></status>"
                + "<status><id></id><text>blank</text></status>"
                + "<status><id>99</id><text>second</text>" + User2 + "</status>"
                + "<status><id>98</id><text>over the cap</text>" + User2 + "</status></statuses>",
                "status", x => TwitterXmlParser.ParseStatusData(x));
            string path = Path.GetTempFileName();
            try
            {
                // A cap of 3 takes the first three entries: 100, the blank one and 99. The blank
                // one counts toward the cap but is not written, so two come back and 98 is left
                // out.
                Assert.True(TwitterXmlParser.WriteTimeLineLog(path, tl, 3));
                ArrayList back = TwitterXmlParser.LoadTimeLineLog(path);

                // 件数上限は空 id の分も数え、空 id は書かれない
                Assert.Equal(2, back.Count);
                TwitterStatus s = (TwitterStatus)back[0];
                Assert.Equal("100", s.id);
                Assert.Equal("x < y", s.text);
                Assert.True(s.favorited);
                Assert.Equal("alice", s.user_info.screen_name);
                Assert.True(s.user_info.is_protected);
                Assert.Equal("3", s.user_info.followers_count);
                Assert.Equal("50", s.retweeted_status.id);
                Assert.Equal("bob", s.retweeted_status.user_info.screen_name);
                Assert.Equal("99", ((TwitterStatus)back[1]).id);
                // A status written without a retweet reads back with an empty retweet id.
                Assert.Equal("", ((TwitterStatus)back[1]).retweeted_status.id);
            }
            finally
            {
                File.Delete(path);
            }
            // Once the file is deleted, loading the missing path gives an empty list instead of
            // throwing.
            Assert.Empty(TwitterXmlParser.LoadTimeLineLog(path));
        }

        [Fact]
        public void DirectMessageLogRoundTrip()
        {
            TwitterDirectMessage dm = new TwitterDirectMessage();
            dm.id = "7"; dm.text = "a & b"; dm.sender_id = "11"; dm.recipient_id = "22"; dm.created_at = "Wed Nov 03 12:00:00 +0000 2010";
            dm.sender_screen_name = "alice"; dm.recipient_screen_name = "bob";
            dm.sender.id = "11"; dm.sender.screen_name = "alice";
            dm.recipient.id = "22"; dm.recipient.screen_name = "bob";
            TwitterDirectMessage dm2 = new TwitterDirectMessage();
            dm2.id = "8"; dm2.text = "two"; dm2.sender_id = "22"; dm2.recipient_id = "11"; dm2.created_at = "";
            dm2.sender_screen_name = "bob"; dm2.recipient_screen_name = "alice";
            string path = Path.GetTempFileName();
            try
            {
                // The list holds dm twice, and with a cap of 2 only dm and dm2 are written.
                TwitterXmlParser.WriteDirectMessageLog(path, new ArrayList { dm, dm2, dm }, 2);
                ArrayList back = TwitterXmlParser.LoadDirectMessageLog(path);

                Assert.Equal(2, back.Count);
                TwitterDirectMessage r = (TwitterDirectMessage)back[0];
                // r is a new object read from the file, so this equality holds only through the
                // type's own Equals.
                Assert.Equal(dm, r);
                Assert.Equal("a & b", r.text);
                Assert.Equal("11", r.sender_id);
                Assert.Equal("bob", r.recipient_screen_name);
                Assert.Equal("alice", r.sender.screen_name);
                Assert.Equal("22", r.recipient.id);
                Assert.Equal("8", ((TwitterDirectMessage)back[1]).id);
                // dm2 never had a sender set, so its reloaded sender id is empty.
                Assert.Equal("", ((TwitterDirectMessage)back[1]).sender.id);
            }
            finally
            {
                File.Delete(path);
            }
        }

        // OAuth 1.0a 仕様書 付録 A.5 (photos.example.net) の例
        [Fact]
        public void SignatureMatchesPublishedExample()
        {
            oAuthTwitter oauth = new oAuthTwitter();
            string url, param;
            // GenerateSignature takes the URL, the consumer key and secret, the token and token
            // secret, the method, the timestamp and the nonce. It returns the base64 signature and
            // gives back the URL without its query and the sorted, encoded parameter string.
            string sig = oauth.GenerateSignature(new Uri("http://photos.example.net/photos?size=original&file=vacation.jpg"),
                "dpf43f3p2l4k3l03", "kd94hf93k423kf44", "nnpp935s01sl7vtp", "pfkkdhi9sl3r4s00", "GET",
                "1191242096", "kllo9940pd9333jh", "", out url, out param);

            Assert.Equal("tR3+Ty81lMeYAr/Fid0kMTYa/WM=", sig);
            Assert.Equal("http://photos.example.net/photos", url);
            // Query parameters and oauth_ parameters are merged and sorted by name, so file comes
            // before the oauth_ ones and size comes after them.
            Assert.Equal("file=vacation.jpg&oauth_consumer_key=dpf43f3p2l4k3l03&oauth_nonce=kllo9940pd9333jh&oauth_signature_method=HMAC-SHA1"
                + "&oauth_timestamp=1191242096&oauth_token=nnpp935s01sl7vtp&oauth_version=1.0&size=original", param);

            // 既定でないポートは残し、エンコード済みの値はそのまま署名・送信される
            sig = oauth.GenerateSignature(new Uri("http://127.0.0.1:8780/api.twitter.com/1/statuses/update.xml?status=" + oauth.UrlEncode("a+b あ", Encoding.UTF8)),
                "ck", "cs", "tok", "ts", "POST", "1", "n", "", out url, out param);
            // The non-default port 8780 is kept in the normalised URL. The already encoded status
            // value appears unchanged in param rather than being encoded again.
            Assert.Equal("http://127.0.0.1:8780/api.twitter.com/1/statuses/update.xml", url);
            Assert.Equal("oauth_consumer_key=ck&oauth_nonce=n&oauth_signature_method=HMAC-SHA1&oauth_timestamp=1&oauth_token=tok&oauth_version=1.0"
                + "&status=a%2Bb%20%E3%81%82", param);
            // The signature must equal HMAC-SHA1, keyed by consumer secret & token secret, over
            // the method, the encoded URL and the encoded parameter string joined by "&", computed
            // here independently.
            Assert.Equal(Hmac("cs&ts", "POST&http%3A%2F%2F127.0.0.1%3A8780%2Fapi.twitter.com%2F1%2Fstatuses%2Fupdate.xml&" + oauth.UrlEncode(param, Encoding.UTF8)), sig);
        }

        // xAuth: トークンなしの POST、鍵は consumer secret + "&"
        [Fact]
        public void XAuthSignatureHasNoToken()
        {
            oAuthTwitter oauth = new oAuthTwitter();
            string url, param;
            // GenerateSignatureXAuth takes the URL, the consumer key and secret, the timestamp and
            // the nonce. With no token, no oauth_token enters the parameters.
            string sig = oauth.GenerateSignatureXAuth(new Uri("https://api.twitter.com/oauth/access_token?x_auth_username=oauth_test_exec&x_auth_password=twitter-xauth&x_auth_mode=client_auth"),
                "JvyS7DO2qd6NNTsXJ4E7zA", "9z6157pUbOBqtbm0A0q4r29Y2EYzIHlUwbF4Cl9c", "1284565601", "6AN2dKRzxyGhmIXUKSmp1JcB4pckM8rD3frKMTmVAo", "",
                out url, out param);

            Assert.Equal("https://api.twitter.com/oauth/access_token", url);
            // The x_auth_ query parameters sort after the oauth_ ones and are signed together with
            // them.
            Assert.Equal("oauth_consumer_key=JvyS7DO2qd6NNTsXJ4E7zA&oauth_nonce=6AN2dKRzxyGhmIXUKSmp1JcB4pckM8rD3frKMTmVAo&oauth_signature_method=HMAC-SHA1"
                + "&oauth_timestamp=1284565601&oauth_version=1.0&x_auth_mode=client_auth&x_auth_password=twitter-xauth&x_auth_username=oauth_test_exec", param);
            Assert.Equal("1L1oXQmawZAkQ47FHLwcOV+kjwc=", sig);
        }

        [Fact]
        public void UrlEncodeKeepsOnlyUnreservedCharacters()
        {
            oAuthTwitter oauth = new oAuthTwitter();
            // Letters, digits and - _ . ~ are kept, and every other byte becomes %XX with
            // uppercase hex, so space gives %20 and + gives %2B.
            Assert.Equal("a-b_c.d~e%20%2B%26%3D%2A%2F%3A", oauth.UrlEncode("a-b_c.d~e +&=*/:", Encoding.UTF8));
            // Non-ASCII text is encoded byte by byte from UTF-8: three bytes for あ and two for é.
            Assert.Equal("%E3%81%82%C3%A9", oauth.UrlEncode("あé", Encoding.UTF8));
            Assert.Equal("", oauth.UrlEncode("", Encoding.UTF8));
        }

        static string Hmac(string key, string text)
        {
            using (HMACSHA1 h = new HMACSHA1(Encoding.ASCII.GetBytes(key)))
            {
                // The key and the text are taken as ASCII bytes, which is enough because the base
                // string is already percent-encoded.
                return Convert.ToBase64String(h.ComputeHash(Encoding.ASCII.GetBytes(text)));
            }
        }
    }
}

/*
 * Tests the Twitter client classes against an in-process stub server. StubFixture starts one
 * server for the whole TwitterStub collection and points the static api_root at it. Each test logs
 * alice, bob and carol in through xAuth. Asynchronous calls go through Call, which waits for the
 * callback's status code, while synchronous calls return the status directly. The stub's statuses,
 * follows and favorites persist across tests, so each test tags its text with a Guid and looks its
 * own entries up by that text.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using OAuthTwitter;
using Twitter;
using TwitterStub;
using Xunit;

namespace twitterapitest.Tests
{
    /// <summary>
    /// スタブ（Twitter の代役）を 1 つ起動して api_root をそこへ向ける。api_root は static なので、
    /// スタブを使うテストクラスはすべて [Collection("TwitterStub")] に入れる。
    /// </summary>
    public class StubFixture : IDisposable
    {
        public StubServer Server;

        public StubFixture()
        {
            Server = StubServer.Start();
            // Every TwitterAPIAccess built afterwards sends its requests to the stub, because
            // api_root is static.
            oAuthTwitter.api_root = Server.Root;
        }

        /// <summary>
        /// xAuth でログインして、そのトークンの TwitterAPIAccess を返す（失敗なら null）
        /// </summary>
        public static TwitterAPIAccess Login(string user, string password)
        {
            NameValueCollection nvc = new NameValueCollection();
            nvc.Add("x_auth_username", user);
            nvc.Add("x_auth_password", password);
            nvc.Add("x_auth_mode", "client_auth");
            string ret;
            // A refused login yields null, so a test whose constructor login failed stops with a
            // null reference at its first call.
            if (new oAuthTwitter().XAuthWebRequest(nvc, out ret) != 200) return null;
            // The xAuth reply body is form-encoded; ParseQueryString splits out the token and its
            // secret.
            NameValueCollection r = HttpUtility.ParseQueryString(ret);
            return new TwitterAPIAccess(r["oauth_token"], r["oauth_token_secret"]);
        }

        /// <summary>
        /// 非同期呼び出しを行い、コールバックの状態コードを待つ
        /// </summary>
        public int Call(Action<Control, WebPostRequestCallback> call)
        {
            // The callback overwrites this before setting the event, and a timeout fails the
            // assert below, so -100 is never returned.
            int code = -100;
            ManualResetEvent done = new ManualResetEvent(false);
            // The callback ignores the body and state and only records the status code before
            // releasing the wait.
            call(UiThread.Control, (c, body, state) => { code = c; done.Set(); });
            Assert.True(done.WaitOne(20000));
            return code;
        }

        public void Dispose()
        {
            Server.Stop();
        }
    }

    /// <summary>
    /// xUnit creates one StubFixture for all classes in this collection, runs them one after
    /// another, and disposes it after the last one.
    /// </summary>
    [CollectionDefinition("TwitterStub")]
    public class StubCollection : ICollectionFixture<StubFixture> { }

    [Collection("TwitterStub")]
    public class ApiTests
    {
        StubFixture f;
        TwitterAPIAccess alice, bob, carol;

        /// <summary>
        /// xUnit builds a new instance for every test, so all three logins run again before each
        /// test.
        /// </summary>
        public ApiTests(StubFixture fixture)
        {
            f = fixture;
            alice = StubFixture.Login("alice", "alicepass");
            bob = StubFixture.Login("bob", "bobpass");
            carol = StubFixture.Login("carol", "carolpass");
        }

        static TwitterStatus Find(ArrayList list, string text)
        {
            foreach (TwitterStatus s in list) if (s.text == text) return s;
            return null;
        }

        /// <summary>
        /// Returns the id of the caller's newest status, which is the one just posted because tests
        /// never run in parallel (see the assembly attribute in FormTests).
        /// </summary>
        string Post(TwitterAPIAccess ta, string text)
        {
            Assert.Equal(200, f.Call((c, cb) => ta.update(text, c, cb, null)));
            ArrayList l;
            Assert.Equal(200, ta.user_timeline("0", 1, out l));
            return ((TwitterStatus)l[0]).id;
        }

        [Fact]
        public void PostShowsInFollowersHomeTimelineAndReplyInMentions()
        {
            // The ampersand, angle brackets and Japanese must survive encoding and decoding, since
            // Find compares the whole text exactly.
            string text = "日本語 & <b> " + Guid.NewGuid();
            string id = Post(alice, text);
            ArrayList home;
            Assert.Equal(200, bob.friends_timeline(50, out home));
            TwitterStatus s = Find(home, text);
            Assert.NotNull(s);
            Assert.Equal("alice", s.user_info.screen_name);
            Assert.Equal(350, bob.oauth.x_ratelimit_limit);
            // A count of 1 must limit the reply to exactly one status, even though the shared stub
            // holds many.
            Assert.Equal(200, bob.friends_timeline(1, out home));
            Assert.Single(home);

            string reply = "@alice re " + Guid.NewGuid();
            // Passing id makes this a reply, so StubState.Post sets reply_to_user to alice and it
            // counts as a mention of her.
            Assert.Equal(200, f.Call((c, cb) => bob.update(reply, id, c, cb, null)));
            ArrayList mentions = new ArrayList();
            // Both calls append to the same list, so the reply only has to appear in the combined
            // result.
            Assert.Equal(200, alice.mentions(20, ref mentions));
            Assert.Equal(200, alice.retweetes_of_me(20, ref mentions));
            Assert.Equal(id, Find(mentions, reply).in_reply_to_status_id);
        }

        [Fact]
        public void DirectMessageIsReceivedAndDeleted()
        {
            string text = "秘密 + 100% " + Guid.NewGuid();
            // StubState numbers users 1, 2, 3 in file order; these tests treat 1 as alice, 2 as
            // bob and 3 as carol.
            Assert.Equal(200, f.Call((c, cb) => alice.direct_messages_new("2", text, c, cb, null)));
            ArrayList got, sent;
            Assert.Equal(200, bob.direct_messages(20, out got));
            Assert.Equal(200, alice.direct_messages_sent(20, out sent));
            // Index 0 is the newest message, which is this one because nothing else sends direct
            // messages concurrently.
            TwitterDirectMessage dm = (TwitterDirectMessage)got[0];
            Assert.Equal(text, dm.text);
            Assert.Equal("alice", dm.sender.screen_name);
            Assert.Equal(dm.id, ((TwitterDirectMessage)sent[0]).id);

            Assert.Equal(200, f.Call((c, cb) => bob.direct_messages_destroy(dm.id, c, cb, null)));
            Assert.Equal(200, bob.direct_messages(20, out got));
            Assert.DoesNotContain(dm, got.ToArray());
        }

        [Fact]
        public void FavoriteAndUnfavorite()
        {
            string text = "fav " + Guid.NewGuid();
            string id = Post(bob, text);
            ArrayList favs;
            Assert.Equal(200, f.Call((c, cb) => alice.favorites_create(id, c, cb, null)));
            Assert.Equal(200, alice.favorites(out favs));
            Assert.True(Find(favs, text).favorited);
            Assert.Equal(200, f.Call((c, cb) => alice.favorites_destroy(id, c, cb, null)));
            Assert.Equal(200, alice.favorites(out favs));
            Assert.Null(Find(favs, text));
        }

        [Fact]
        public void RetweetShowsForBothSides()
        {
            string text = "rt " + Guid.NewGuid();
            string id = Post(carol, text);
            Assert.Equal(200, f.Call((c, cb) => alice.statuses_retweet(id, c, cb, null)));
            ArrayList mine, ofme = new ArrayList();
            Assert.Equal(200, alice.retweeted_by_me(200, out mine));
            // The newest of alice's retweets is this one, and its retweeted_status carries carol's
            // original id.
            Assert.Equal(id, ((TwitterStatus)mine[0]).retweeted_status.id);
            Assert.Equal(200, carol.retweetes_of_me(20, ref ofme));
            Assert.Equal(text, ((TwitterStatus)ofme[0]).retweeted_status.text);
        }

        [Fact]
        public void FollowUnfollowAndIds()
        {
            ArrayList friends, followers;
            // The follow is made by screen name but undone by id 3, so both forms of address are
            // exercised.
            Assert.Equal(200, bob.friendships_create("carol"));
            Assert.Equal(200, bob.friends_ids("2", out friends));
            Assert.Equal(200, carol.followers_ids("3", out followers));
            Assert.Contains("3", friends.ToArray());
            Assert.Contains("2", followers.ToArray());
            Assert.Equal(200, bob.friendships_destroy("3"));
            Assert.Equal(200, bob.friends_ids("2", out friends));
            Assert.DoesNotContain("3", friends.ToArray());
        }

        [Fact]
        public void UsersLookupAndShow()
        {
            ArrayList users;
            // Ids 0 and an empty string match no user and are dropped, so only alice (1) and carol
            // (3) come back, in request order.
            Assert.Equal(200, alice.users_lookup(new ArrayList { "1", "0", "", "3" }, out users));
            Assert.Equal(new[] { "alice", "carol" }, new[] { ((TwitterUser)users[0]).screen_name, ((TwitterUser)users[1]).screen_name });

            TwitterUser u;
            Assert.Equal(200, alice.user_show("carol", out u));
            Assert.Equal("3", u.id);
            // The value 2 depends on carol's follows in the stub's user data, which the other
            // tests never change.
            Assert.Equal("2", u.friends_count);
            Assert.Equal(404, alice.user_show("nobody", out u));
            // Even on 404 the client fills in a user carrying the requested screen name.
            Assert.Equal("nobody", u.screen_name);
        }

        [Fact]
        public void SearchAndListStatuses()
        {
            // 32 hex digits after w make the word unique, so the search below can find only this
            // status.
            string word = "w" + Guid.NewGuid().ToString("N");
            Post(carol, "#" + word + " 検索");
            ArrayList found;
            // The + stands for an encoded space, so both words must match, as in StubState.Match.
            Assert.Equal(200, alice.search("#" + word + "+検索", "ja", 100, out found, 0));
            TwitterStatus s = (TwitterStatus)Assert.Single(found);
            Assert.Equal("carol", s.user_info.screen_name);
            // created_at must keep Twitter's format, for example Wed Aug 27 13:08:45 +0000 2008.
            Assert.Matches(@"^\w{3} \w{3} \d\d \d\d:\d\d:\d\d \+0000 \d{4}$", s.created_at);
            // The first group matches nobody and the second matches carol, so only one OR branch
            // needs to succeed.
            Assert.Equal(200, alice.search("from:nobody+OR+from:carol", "", 100, out found, 1));
            Assert.Contains(s.id, FindIds(found));

            ArrayList list;
            Assert.Equal(200, bob.lists_statuses(100, "alice", "friends", out list));
            Assert.Contains(s.id, FindIds(list));
            // An unknown list slug gives 404 and leaves the output list empty rather than null.
            Assert.Equal(404, bob.lists_statuses(100, "alice", "none", out list));
            Assert.Empty(list);
        }

        static string[] FindIds(ArrayList list)
        {
            ArrayList ids = new ArrayList();
            foreach (TwitterStatus s in list) ids.Add(s.id);
            // Converts to string[] so Assert.Contains compares the ids as strings.
            return (string[])ids.ToArray(typeof(string));
        }

        [Fact]
        public void WrongPasswordAndBadSignatureAreRefused()
        {
            NameValueCollection nvc = new NameValueCollection();
            nvc.Add("x_auth_username", "alice");
            nvc.Add("x_auth_password", "wrong");
            nvc.Add("x_auth_mode", "client_auth");
            string ret;
            Assert.Equal(401, new oAuthTwitter().XAuthWebRequest(nvc, out ret));
            ArrayList l;
            // The token is genuine but the secret is not, so the request signature cannot verify
            // and the stub refuses it.
            TwitterAPIAccess forged = new TwitterAPIAccess(alice.oauth.Token, "wrong-secret");
            Assert.Equal(401, forged.friends_timeline(20, out l));
            Assert.Empty(l);
            // A token the stub never issued is refused in the same way, even with a valid secret.
            Assert.Equal(401, new TwitterAPIAccess("no-token", alice.oauth.TokenSecret).favorites(out l));
        }
    }
}

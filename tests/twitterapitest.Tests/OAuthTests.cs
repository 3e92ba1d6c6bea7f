using System;
using System.Text;
using OAuthTwitter;
using Xunit;

namespace twitterapitest.Tests
{
    public class OAuthTests
    {
        [Fact]
        public void UrlEncodeKeepsOnlyUnreservedCharacters()
        {
            oAuthTwitter oauth = new oAuthTwitter();
            Assert.Equal("a-b_c.d~e%20%2B%26%3D%2A", oauth.UrlEncode("a-b_c.d~e +&=*", Encoding.UTF8));
            Assert.Equal("%E3%81%82", oauth.UrlEncode("あ", Encoding.UTF8));
        }
    }
}

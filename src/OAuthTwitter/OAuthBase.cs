/*
 * Builds OAuth 1.0a HMAC-SHA1 signatures. GenerateSignature gathers the URL's own query pairs and
 * the oauth_* pairs into one list. Sign then sorts that list, joins it into the normalized
 * parameter string, builds the base string from method, normalized URL and parameters, and hashes
 * it with a key made from the two secrets. UrlEncode escapes both the base string and the key.
 * GenerateTimeStamp and GenerateNonce supply fresh values for each request; the shared random
 * generator is the only state.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;

namespace OAuth
{
    /// <summary>
    /// OAuth 1.0a の署名（HMAC-SHA1）を作る基底クラス
    /// </summary>
    public class OAuthBase
    {
        protected const string OAuthVersion = "1.0";
        protected const string HMACSHA1SignatureType = "HMAC-SHA1";
        protected const string UnreservedChars = "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789-_.~";

        private Random random = new Random();

        /// <summary>
        /// RFC 3986 のパーセントエンコード（予約されていない文字以外を大文字の %XX にする）
        /// </summary>
        public string UrlEncode(string value, Encoding encoding)
        {
            StringBuilder result = new StringBuilder();
            foreach (byte b in encoding.GetBytes(value))
            {
                // The b < 0x80 check keeps the bytes of multi-byte characters out of the lookup,
                // so each byte gets its own escape: 'é' in UTF-8 is C3 A9 and comes out as
                // '%C3%A9'.
                if (b < 0x80 && UnreservedChars.IndexOf((char)b) != -1)
                    result.Append((char)b);
                else
                    result.Append('%' + String.Format("{0:X2}", b));
            }
            return result.ToString();
        }

        public virtual string GenerateTimeStamp()
        {
            // Seconds since the Unix epoch in UTC; Convert.ToInt64 rounds the fractional seconds
            // to the nearest whole number instead of truncating them.
            TimeSpan ts = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0);
            return Convert.ToInt64(ts.TotalSeconds).ToString();
        }

        public virtual string GenerateNonce()
        {
            // Random is not thread-safe, so calls are serialized on it. The upper bound of Next is
            // exclusive, so results run from 123400 to 9999998.
            lock (random)
            {
                return random.Next(123400, 9999999).ToString();
            }
        }

        /// <summary>
        /// 署名を作る。normalizedRequestParameters はそのままクエリか本文として送れる形で返し、
        /// 呼び出し側が "&amp;oauth_signature=" を付け足す。
        /// </summary>
        public string GenerateSignature(Uri url, string consumerKey, string consumerSecret, string token, string tokenSecret, string httpMethod, string timeStamp, string nonce, string verifier, out string normalizedUrl, out string normalizedRequestParameters)
        {
            // Query values enter the signature still percent-encoded, as they appear in the URL.
            List<KeyValuePair<string, string>> parameters = GetQueryParameters(url.Query);
            parameters.Add(new KeyValuePair<string, string>("oauth_version", OAuthVersion));
            parameters.Add(new KeyValuePair<string, string>("oauth_nonce", nonce));
            parameters.Add(new KeyValuePair<string, string>("oauth_timestamp", timeStamp));
            parameters.Add(new KeyValuePair<string, string>("oauth_signature_method", HMACSHA1SignatureType));
            parameters.Add(new KeyValuePair<string, string>("oauth_consumer_key", consumerKey));
            if (!String.IsNullOrEmpty(token))
                parameters.Add(new KeyValuePair<string, string>("oauth_token", token));
            if (!String.IsNullOrEmpty(verifier))
                parameters.Add(new KeyValuePair<string, string>("oauth_verifier", verifier));
            return Sign(url, consumerSecret, tokenSecret, httpMethod, parameters, out normalizedUrl, out normalizedRequestParameters);
        }

        /// <summary>
        /// xAuth 用の署名（POST、トークンなし。x_auth_* はクエリに入れて渡す）
        /// </summary>
        public string GenerateSignatureXAuth(Uri url, string consumerKey, string consumerSecret, string timeStamp, string nonce, string verifier, out string normalizedUrl, out string normalizedRequestParameters)
        {
            return GenerateSignature(url, consumerKey, consumerSecret, null, null, "POST", timeStamp, nonce, verifier, out normalizedUrl, out normalizedRequestParameters);
        }

        private string Sign(Uri url, string consumerSecret, string tokenSecret, string httpMethod, List<KeyValuePair<string, string>> parameters, out string normalizedUrl, out string normalizedRequestParameters)
        {
            // Pairs are ordered by name, then by value for repeated names, both by ordinal
            // comparison, so 'b=2&a=9&a=1' becomes 'a=1&a=9&b=2'.
            parameters.Sort((a, b) => a.Key == b.Key ? String.CompareOrdinal(a.Value, b.Value) : String.CompareOrdinal(a.Key, b.Key));

            normalizedUrl = url.Scheme + "://" + url.Host;
            if (!url.IsDefaultPort)
                normalizedUrl += ":" + url.Port;
            normalizedUrl += url.AbsolutePath;

            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, string> p in parameters)
            {
                if (sb.Length > 0) sb.Append('&');
                sb.Append(p.Key).Append('=').Append(p.Value);
            }
            normalizedRequestParameters = sb.ToString();

            // The joined parameters are encoded once more as a whole, so the '&' and '=' between
            // pairs appear as %26 and %3D in the base string.
            string signatureBase = httpMethod.ToUpper() + "&" + UrlEncode(normalizedUrl, Encoding.UTF8) + "&" + UrlEncode(normalizedRequestParameters, Encoding.UTF8);
            // With no token secret the key still ends in '&'. UrlEncode output is pure ASCII, so
            // the ASCII conversion below loses nothing.
            string key = UrlEncode(consumerSecret, Encoding.UTF8) + "&" + (String.IsNullOrEmpty(tokenSecret) ? "" : UrlEncode(tokenSecret, Encoding.UTF8));
            using (HMACSHA1 hmac = new HMACSHA1(Encoding.ASCII.GetBytes(key)))
            {
                return Convert.ToBase64String(hmac.ComputeHash(Encoding.ASCII.GetBytes(signatureBase)));
            }
        }

        /// <summary>
        /// クエリを名前と値に分ける（値はエンコードされたまま）。oauth_ で始まる名前は除く
        /// </summary>
        private List<KeyValuePair<string, string>> GetQueryParameters(string query)
        {
            List<KeyValuePair<string, string>> result = new List<KeyValuePair<string, string>>();
            if (query.StartsWith("?"))
                query = query.Substring(1);
            foreach (string s in query.Split('&'))
            {
                // Names starting with oauth_ are dropped, so only the oauth pairs added by
                // GenerateSignature are signed. A segment without '=' is kept with an empty value.
                if (s.Length == 0 || s.StartsWith("oauth_"))
                    continue;
                int i = s.IndexOf('=');
                if (i < 0)
                    result.Add(new KeyValuePair<string, string>(s, ""));
                else
                    result.Add(new KeyValuePair<string, string>(s.Substring(0, i), s.Substring(i + 1)));
            }
            return result;
        }
    }
}

/*
 * Signs and sends HTTP requests to Twitter's OAuth endpoints and API, building on the nonce,
 * timestamp, signature and encoding helpers of OAuthBase. Each request path re-encodes the
 * caller's parameters and appends them to the URL so GenerateSignature can see them. It then puts
 * the signed parameter string either in a form body (POST) or back on the query string (GET).
 * Consumer key and secret, Token, TokenSecret and oauth_verifier are instance state read at every
 * signing, so they must be assigned before the calls that need them. The synchronous methods
 * return a status code and pass the body out; WebRequest and WebPostRequest run the same steps on
 * a new thread and deliver status, body and a caller object to a delegate through Control.Invoke.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Collections.Specialized;
using System.Web;
using System.Net;
using System.IO;
using System.Threading;
using OAuth;

namespace OAuthTwitter
{
    /// <summary>
    /// 非同期リクエストの完了通知（HTTPステータス, 応答本文, 呼び出し元の引数）
    /// </summary>
    public delegate void WebPostRequestCallback(int status, string body, object _params);

    /// <summary>
    /// Holds the credentials and rate-limit state for one OAuth identity. Every request method,
    /// including those running on worker threads, reads the same Token and writes the same
    /// rate-limit fields.
    /// </summary>
    public class oAuthTwitter : OAuthBase
    {
        #region コンシューマ情報（固定）
        /// <summary>
        /// Empty means unset. The ConsumerKey getter then substitutes its built-in literal.
        /// </summary>
        private string _consumerKey = "";
        private string _consumerSecret = "";
        /// <summary>
        /// アプリケーションのコンシューマキー
        /// </summary>
        public string ConsumerKey
        {
            get
            {
                // An empty key is replaced by the fixed literal and stored, so assigning an empty
                // string brings the literal back on the next read. Assigning null makes this
                // Length check throw.
                if (_consumerKey.Length == 0)
                {
                    _consumerKey = "YOUR_CONSUMER_KEY";
                }
                return _consumerKey;
            }
            set { _consumerKey = value; }
        }
        /// <summary>
        /// アプリケーションの秘密鍵
        /// </summary>
        public string ConsumerSecret
        {
            get
            {
                // Same rule as ConsumerKey: empty reads as the fixed literal, and null makes the
                // getter throw.
                if (_consumerSecret.Length == 0)
                {
                    _consumerSecret = "YOUR_CONSUMER_SECRET";
                }
                return _consumerSecret;
            }
            set
            {
                _consumerSecret = value;
            }
        }
        #endregion

        #region oauth URL（固定）
        /// <summary>
        /// RequestToken取得用URL
        /// </summary>
        public const string REQUEST_TOKEN = "https://twitter.com/oauth/request_token";
        /// <summary>
        /// ユーザ認証用URL
        /// </summary>
        public const string AUTHORIZE = "https://twitter.com/oauth/authorize";
        /// <summary>
        /// AccessToken取得用URL
        /// </summary>
        public const string ACCESS_TOKEN = "https://twitter.com/oauth/access_token";
        /// <summary>
        /// Used only by XAuthWebRequest. Unlike the three endpoints above, it is on the api host.
        /// </summary>
        public const string ACCESS_TOKEN_XAUTH = "https://api.twitter.com/oauth/access_token";
        #endregion

        #region oauth情報
        /// <summary>
        /// Passed into every signature call, not only the access-token exchange. It stays empty
        /// until the caller assigns it.
        /// </summary>
        public string oauth_verifier = "";
        /// <summary>
        /// Token and TokenSecret start empty and are read each time a request is signed, so an
        /// assignment takes effect on the next request.
        /// </summary>
        private string _token = "";
        /// <summary>
        /// oauthのToken
        /// </summary>
        public string Token
        {
            get
            {
                return _token;
            }
            set
            {
                _token = value;
            }
        }
        private string _tokenSecret = "";
        /// <summary>
        /// oauthの秘密鍵
        /// </summary>
        public string TokenSecret
        {
            get
            {
                return _tokenSecret;
            }
            set
            {
                _tokenSecret = value;
            }
        }
        #endregion

        #region Limit情報
        /// <summary>
        /// レートリミット
        /// </summary>
        public int x_ratelimit_limit = 0;
        /// <summary>
        /// 残りのアクセス可能回数
        /// </summary>
        public int x_ratelimit_remaining = 0;
        /// <summary>
        /// レートリミットのリセットタイミング(1970/1/1 0:00:00からのUnix秒で表現された秒数)
        /// </summary>
        public double x_ratelimit_reset = 0;
        #endregion

        #region 接続先
        /// <summary>
        /// 接続先の差し替え（App.config の appSettings "api_root"）。空なら元の URL のまま
        /// </summary>
        public static string api_root = System.Configuration.ConfigurationManager.AppSettings["api_root"];
        /// <summary>
        /// api_root が設定されていれば https://host/path?query を api_root/host/path?query にする
        /// </summary>
        public static string MapUrl(string _url)
        {
            if (String.IsNullOrEmpty(api_root)) return _url;
            return api_root.TrimEnd('/') + "/" + _url.Substring(_url.IndexOf("://") + 3);
        }
        #endregion

        #region メソッド取得
        /// <summary>
        /// HTTPリクエスト時に使用するメソッドを表します。
        /// </summary>
        public enum Method
        {
            /// <summary>
            /// ToString of these names gives the exact verb string used for req.Method and passed
            /// to the signature.
            /// </summary>
            GET = 0,
            POST = 1
        }
        #endregion

        #region oAuthヘッダ取得
        /// <summary>
        /// oAuthで指定した場合のHeader文字列を返します
        /// </summary>
        /// <param name="_method">HTTP-Method</param>
        /// <param name="_url">リクエスト文字列</param>
        /// <param name="_postdata">ポストデータの対象文字列</param>
        /// <param name="_oauth_str">返却するoauthヘッダー文字列</param>
        /// <returns></returns>
        public HttpWebRequest OAuthGetStream(Method _method, String _url, String _postdata, out String _oauth_str)
        {
            //url encodeをちゃんとやっていないライブラリがあるので、ポストデータパラメータはこっちでやっつけちゃう
            if (_method == Method.POST && _postdata.Length > 0)
            {
                // ParseQueryString already decodes each value; after the extra UrlDecode, the base
                // UrlEncode applies a single layer of UTF-8 encoding. So x y and x%20y are sent
                // alike. A repeated key, as in a=1&a=2, reads back as the comma-joined 1,2 and is
                // sent once.
                NameValueCollection collection = HttpUtility.ParseQueryString(_postdata);
                _postdata = "";
                foreach (String key in collection.AllKeys)
                {
                    if (_postdata.Length > 0) _postdata += "&";
                    collection[key] = HttpUtility.UrlDecode(collection[key]);
                    collection[key] = UrlEncode(collection[key], Encoding.UTF8);
                    _postdata = _postdata + key + "=" + collection[key];
                }
                //GETメソッドへの変換
                if (_url.IndexOf("?") > 0)
                    _url += "&";
                else
                    _url += "?";
                // Putting the parameters on the URL is how they reach GenerateSignature, which
                // receives only the URI and the OAuth values.
                _url += _postdata;
            }

            // Signing uses the mapped URI, so when api_root is set, the signature covers the
            // rewritten address rather than the original one.
            Uri uri = new Uri(MapUrl(_url));
            // A new nonce and timestamp are made for each call, so each built request carries its
            // own pair.
            string nonce = this.GenerateNonce();
            string timeStamp = this.GenerateTimeStamp();

            string normUrl;
            string normParams;

            string sig = GenerateSignature(uri, this.ConsumerKey, this.ConsumerSecret, this.Token, this.TokenSecret, _method.ToString(), timeStamp, nonce, oauth_verifier, out normUrl, out normParams);
            // The signature is escaped with HttpUtility.UrlEncode, not the base UrlEncode used for
            // the parameter values.
            normParams += "&oauth_signature=" + System.Web.HttpUtility.UrlEncode(sig);

            //SucketExceptionになることがあり、再接続したいのでURLをインチキPOSTにする
            if (_method == Method.POST)
            {
                // For POST, the whole signed parameter string becomes the body and the URL is left
                // bare. Emptying normParams makes the GET branch below skip.
                _postdata = normParams;
                normParams = "";
            }
            //GET文字列になっていればUrlをGETにする
            if (normParams.Length > 0)
            {
                // Only GET reaches here: the signed parameters go back on the URL after a question
                // mark.
                normUrl += "?";
                normUrl += normParams;
                normParams = "";
            }

            //戻り値にosuth文字列を返す
            _oauth_str = _postdata;

            //本文作成
            HttpWebRequest req = System.Net.WebRequest.Create(normUrl + normParams) as HttpWebRequest;

            // The request is returned unsent. For POST, the caller must write _oauth_str to the
            // request stream and set ContentType and ContentLength itself. For GET, _oauth_str is
            // just the postdata as passed in.
            req.Method = _method.ToString();
            // Without the Expect: 100-continue handshake, the body goes out with the headers
            // instead of waiting for a go-ahead from the server.
            req.ServicePoint.Expect100Continue = false;
            // 20000 ms is 20 seconds. Running out surfaces as WebExceptionStatus.Timeout, which
            // the request methods map to -1.
            req.Timeout = 20000;

            return req;
        }
        #endregion

        #region リクエスト処理
        /// <summary>
        /// oauthパラメータ付で、HTTP通信する
        /// </summary>
        /// <param name="method">HTTP-Method</param>
        /// <param name="url">HTTP-URL</param>
        /// <param name="postData">HTTP-POSTのパラメータ</param>
        /// <param name="_ret">Http通信のResponse文字列</param>
        /// <returns></returns>
        public Int32 OAuthWebRequest(Method method, String url, String postData, out String _ret)
        {
            // Result: a positive value is the HTTP status. -1 to -5 mean timeout, connect failure,
            // name resolution failure, receive failure and cancel. 0 means any other failure. _ret
            // stays empty unless the status is exactly 200.
            Int32 _statuscode = 0;
            _ret = "";

            //url encodeをちゃんとやっていないライブラリがあるので、ポストデータパラメータはこっちでやっつけちゃう
            if (method == Method.POST && postData.Length > 0)
            {
                // Entered only for POST with non-empty postData. For GET, postData is ignored, so
                // parameters must already be on url.
                NameValueCollection collection = HttpUtility.ParseQueryString(postData);
                postData = "";
                foreach (String key in collection.AllKeys)
                {
                    if (postData.Length > 0) postData += "&";
                    collection[key] = HttpUtility.UrlDecode(collection[key]);
                    collection[key] = UrlEncode(collection[key], Encoding.UTF8); 
                    postData = postData + key + "=" + collection[key];
                }

                //GETメソッドへの変換
                if (url.IndexOf("?") > 0)
                    url += "&";
                else
                    url += "?";
                url += postData;
            }
            // This runs before the try, so a malformed url throws a UriFormatException to the
            // caller instead of becoming status 0.
            Uri uri = new Uri(MapUrl(url));

            string nonce = this.GenerateNonce();
            string timeStamp = this.GenerateTimeStamp();

            string normUrl;
            string normParams;



            // The method name is part of what gets signed, so the signature matches only the verb
            // actually used below.
            string sig = GenerateSignature(uri, this.ConsumerKey, this.ConsumerSecret, this.Token, this.TokenSecret, method.ToString(), timeStamp, nonce, oauth_verifier, out normUrl, out normParams);
            normParams += "&oauth_signature=" + System.Web.HttpUtility.UrlEncode(sig);

            //SucketExceptionになることがあり、再接続したいのでURLをインチキPOSTにする
            if (method == Method.POST)
            {
                // The body takes the signed string, and the URL keeps only the normalized address.
                postData = normParams;
                normParams = "";
            }
            //GET文字列になっていればUrlをGETにする
            if (normParams.Length > 0)
            {
                normUrl += "?";
                normUrl += normParams;
                normParams = "";
            }

            //本文作成
            HttpWebRequest req = System.Net.WebRequest.Create(normUrl + normParams) as HttpWebRequest;

            req.Method = method.ToString();
            req.ServicePoint.Expect100Continue = false;
            // Same 20-second limit as OAuthGetStream.
            req.Timeout = 20000;

            //POSTだった場合はデータ設定
            StreamWriter sw = null;
            try
            {
                if (method == Method.POST)
                {
                    // ASCII is used on the expectation that the body is already percent-encoded.
                    // Encoding.ASCII turns any other character into a question mark.
                    byte[] Byte = System.Text.Encoding.ASCII.GetBytes(postData);
                    req.ContentType = "application/x-www-form-urlencoded";
                    req.ContentLength = Byte.Length;
                    using (System.IO.Stream stream = req.GetRequestStream())
                    {
                        stream.Write(Byte, 0, Byte.Length);
                    }
                }

                // GetResponse throws WebException for 4xx and 5xx replies, so those codes are set
                // in the default branch of the catch, not here.
                HttpWebResponse res = (HttpWebResponse)req.GetResponse();

                _statuscode = (int)res.StatusCode;

                // Only 200 reads headers and body. Any other 2xx or 3xx status is returned with an
                // empty _ret.
                if (_statuscode == 200)
                {
                    try
                    {
                        // A missing header makes Trim throw, and the empty catch skips the
                        // remaining lines, leaving those fields as they were. A present but
                        // non-numeric value makes TryParse store 0. Worker threads from WebRequest
                        // and WebPostRequest write these same fields, so they hold whichever
                        // response finished last.
                        Int32.TryParse(res.Headers["X-RateLimit-Remaining"].Trim(), out x_ratelimit_remaining);
                        Int32.TryParse(res.Headers["X-RateLimit-Limit"].Trim(), out x_ratelimit_limit);
                        Double.TryParse(res.Headers["X-RateLimit-Reset"].Trim(), out x_ratelimit_reset);
                    }
                    catch (Exception _e) { }
                    using (StreamReader reader = new StreamReader(res.GetResponseStream(), System.Text.Encoding.UTF8))
                    {
                        _ret = reader.ReadToEnd();
                        reader.Close();
                    }
                }
                // Closing the response returns the connection for reuse by later requests.
                res.Close();
            }
            catch (WebException _e)
            {
                // Transport failures get fixed negative codes so callers can tell them apart from
                // HTTP statuses.
                switch (_e.Status)
                {
                    case WebExceptionStatus.RequestCanceled:
                        _statuscode = -5;
                        break;
                    case WebExceptionStatus.ReceiveFailure:
                        _statuscode = -4;
                        break;
                    case WebExceptionStatus.NameResolutionFailure:
                        _statuscode = -3;
                        break;
                    case WebExceptionStatus.ConnectFailure:
                        _statuscode = -2;
                        break;
                    case WebExceptionStatus.Timeout:
                        _statuscode = -1;
                        break;
                    default:
                        // ProtocolError and any unlisted status take the HTTP code from the
                        // attached response when there is one, such as 401 for rejected
                        // credentials, and otherwise 0.
                        _statuscode = (_e.Response is HttpWebResponse) ? (int)((HttpWebResponse)_e.Response).StatusCode : 0;
                        break;
                }
                // エラーの応答も閉じて接続を返す
                if (_e.Response != null) _e.Response.Close();
            }
            catch (Exception _e)
            {
                // Other exceptions, such as an IOException while reading the body, give 0, with
                // _ret possibly left empty.
                _statuscode = 0;
            }
            finally
            {
                if (sw != null)
                {
                    sw.Close();
                    sw = null;
                }
            }
            return _statuscode;
        }
        #endregion

        #region http通信処理
        /// <summary>
        /// oauthパラメータ付で、HTTP通信する
        /// </summary>
        /// <param name="method">HTTP-Method</param>
        /// <param name="url">HTTP-URL</param>
        /// <param name="postData">HTTP-POSTのパラメータ(&lt;name&gt;=&lt;value&gt;&lt;name&gt;=&lt;value&gt;...)</param>
        /// <param name="_control">コールバック時の戻り先となるFormのポインタ</param>
        /// <param name="_callback">別スレッドでのレスポンス受信後にコールバックするデリゲート</param>
        /// <param name="_params">コールバックデリゲートに対して投げたいパラメータ（こっちで登録キューとか入れてもいい）</param>
        public void WebRequest(Method method, String url, String postData, Control _control, WebPostRequestCallback _callback, Object _params)
        {
            // The thread uses default settings, so it is a foreground thread and can keep the
            // process running until the request ends or times out. Arguments travel as one object
            // array, and WebRequestThread reads them by index in this order: method, url,
            // postData, control, callback, params.
            Thread _thread = new Thread(new ParameterizedThreadStart(WebRequestThread));
            _thread.Start(new Object[] { method, url, postData, _control, _callback, _params });
        }
        private void WebRequestThread(Object _args)
        {
            // These indices must match the array built in WebRequest.
            Method method = (Method)((Object[])_args)[0];
            String url    = (String)((Object[])_args)[1];
            String postData = (String)((Object[])_args)[2];
            
            Int32 _statuscode = 0;
            String _ret = "";

            //url encodeをちゃんとやっていないライブラリがあるので、ポストデータパラメータはこっちでやっつけちゃう
            if (method == Method.POST && postData.Length > 0)
            {
                // Only for POST with non-empty postData; the re-encoding and URL placement are the
                // same as in OAuthWebRequest.
                NameValueCollection collection = HttpUtility.ParseQueryString(postData);
                postData = "";
                foreach (String key in collection.AllKeys)
                {
                    if (postData.Length > 0) postData += "&";
                    collection[key] = HttpUtility.UrlDecode(collection[key]);
                    collection[key] = UrlEncode(collection[key], Encoding.UTF8);
                    postData = postData + key + "=" + collection[key];
                }
                
                //GETメソッドへの変換
                if (url.IndexOf("?") > 0)
                    url += "&";
                else
                    url += "?";
                url += postData;
            }

            // This runs outside the try below. A malformed url throws here, no callback is made,
            // and the unhandled exception on this thread ends the process by default.
            Uri uri = new Uri(MapUrl(url));
            string nonce = this.GenerateNonce();
            string timeStamp = this.GenerateTimeStamp();

            string normUrl;
            string normParams;

            // Signing reads Token, TokenSecret and oauth_verifier at this moment, so a change made
            // by the UI thread before this point still applies.
            string sig = GenerateSignature(uri, this.ConsumerKey, this.ConsumerSecret, this.Token, this.TokenSecret, method.ToString(), timeStamp, nonce, oauth_verifier, out normUrl, out normParams);
            normParams += "&oauth_signature=" + System.Web.HttpUtility.UrlEncode(sig);

            //SucketExceptionになることがあり、再接続したいのでURLをインチキPOSTにする
            if (method == Method.POST)
            {
                postData = normParams;
                normParams = "";
            }
            //GET文字列になっていればUrlをGETにする
            if (normParams.Length > 0)
            {
                normUrl += "?";
                normUrl += normParams;
                normParams = "";
            }

            //本文作成
            HttpWebRequest req = System.Net.WebRequest.Create(normUrl + normParams) as HttpWebRequest;
            
            // Verb and timeout are set as in the synchronous methods.
            req.Method = method.ToString();
            req.ServicePoint.Expect100Continue = false;
            req.Timeout = 20000;
            

            //POSTだった場合はデータ設定
            StreamWriter sw = null;
            try
            {
                if (method == Method.POST)
                {
                    // Same ASCII body rule as OAuthWebRequest.
                    byte[] Byte = System.Text.Encoding.ASCII.GetBytes(postData);
                    req.ContentType = "application/x-www-form-urlencoded";
                    req.ContentLength = Byte.Length;
                    using (System.IO.Stream stream = req.GetRequestStream())
                    {
                        stream.Write(Byte, 0, Byte.Length);
                    }
                }

                // As in OAuthWebRequest, 4xx and 5xx replies arrive as a WebException and are
                // turned into codes in the catch.
                HttpWebResponse res = (HttpWebResponse)req.GetResponse();

                _statuscode = (int)res.StatusCode;
                
                if (_statuscode == 200)
                {
                    try
                    {
                        // Writes the shared rate-limit fields from this worker thread, while the
                        // UI thread may be reading them.
                        Int32.TryParse(res.Headers["X-RateLimit-Remaining"].Trim(), out x_ratelimit_remaining);
                        Int32.TryParse(res.Headers["X-RateLimit-Limit"].Trim(), out x_ratelimit_limit);
                        Double.TryParse(res.Headers["X-RateLimit-Reset"].Trim(), out x_ratelimit_reset);
                    }
                    catch (Exception _e) { }
                    using (StreamReader reader = new StreamReader(res.GetResponseStream(), System.Text.Encoding.UTF8))
                    {
                        _ret = reader.ReadToEnd();
                        reader.Close();
                    }
                }
                res.Close();
            }
            catch (WebException _e)
            {
                // Same code mapping as OAuthWebRequest, so a callback receives the same status
                // values.
                switch (_e.Status)
                {
                    case WebExceptionStatus.RequestCanceled:
                        _statuscode = -5;
                        break;
                    case WebExceptionStatus.ReceiveFailure:
                        _statuscode = -4;
                        break;
                    case WebExceptionStatus.NameResolutionFailure:
                        _statuscode = -3;
                        break;
                    case WebExceptionStatus.ConnectFailure:
                        _statuscode = -2;
                        break;
                    case WebExceptionStatus.Timeout:
                        _statuscode = -1;
                        break;
                    default:
                        _statuscode = (_e.Response is HttpWebResponse) ? (int)((HttpWebResponse)_e.Response).StatusCode : 0;
                        break;
                }
                // エラーの応答も閉じて接続を返す
                if (_e.Response != null) _e.Response.Close();
            }
            catch (Exception _e)
            {
                _statuscode = 0;
            }
            finally
            {
                if (sw != null)
                {
                    sw.Close();
                    sw = null;
                }
                try
                {
                    // The callback runs from finally, so it follows success and failure alike,
                    // with _ret empty on failure. It runs only when both control and callback were
                    // given. Control.Invoke runs it on the control's UI thread and blocks this
                    // worker until it returns. Any exception is swallowed, including one thrown by
                    // the callback or by a control without a handle.
                    if (((Object[])_args)[3] != null && ((Object[])_args)[4] != null)
                    {
                        ((Control)((Object[])_args)[3]).Invoke((Delegate)((Object[])_args)[4], new Object[] { _statuscode, _ret, ((Object[])_args)[5] });
                    }
                }
                catch (Exception _e)
                {
                }
            }
        }
        #endregion
        

        /// <summary>
        /// oauthパラメータ付で、HTTP通信する
        /// </summary>
        /// <param name="url">HTTP-URL</param>
        /// <param name="_params">HTTP-POSTしたいパラメータのコレクション</param>
        /// <param name="_ret">Http通信のResponse文字列</param>
        public Int32 OAuthPostWebRequest(String url, NameValueCollection _params, out String _ret)
        {
            // Always a POST. Values are encoded with the base UrlEncode without decoding first,
            // and written back into the caller's collection. Passing the same collection again
            // therefore encodes already-encoded values. A null collection throws at the Count
            // check, before any try.
            Int32 _statuscode = 0;
            _ret = "";

            String postData = "";
            //url encodeをちゃんとやっていないライブラリがあるので、ポストデータパラメータはこっちでやっつけちゃう
            if (_params.Count > 0)
            {
                // A repeated key yields its comma-joined values once, as NameValueCollection reads
                // them.
                foreach (String key in _params.AllKeys)
                {
                    if (postData.Length > 0) postData += "&";
                    _params[key] = UrlEncode(_params[key], Encoding.UTF8);
                    postData = postData + key + "=" + _params[key];
                }
                //GETメソッドへの変換
                if (url.IndexOf("?") > 0)
                    url += "&";
                else
                    url += "?";
                // The parameters go on the URL only so they are included in the signature; the
                // request itself is sent to normUrl.
                url += postData;
            }
            Uri uri = new Uri(MapUrl(url));

            string nonce = this.GenerateNonce();
            string timeStamp = this.GenerateTimeStamp();

            string normUrl;
            string normParams;

            // Signed as POST whatever the URL. normParams, with the signature added, becomes the
            // whole form body.
            string sig = GenerateSignature(uri, this.ConsumerKey, this.ConsumerSecret, this.Token, this.TokenSecret, "POST", timeStamp, nonce, oauth_verifier, out normUrl, out normParams);
            normParams += "&oauth_signature=" + System.Web.HttpUtility.UrlEncode(sig);

            //本文作成
            HttpWebRequest req = System.Net.WebRequest.Create(normUrl) as HttpWebRequest;
            req.Method = "POST";
            req.ServicePoint.Expect100Continue = false;
            req.Timeout = 20000;

            //POSTだった場合はデータ設定
            StreamWriter sw = null;
            try
            {
                // The body holds both the caller's parameters and the OAuth ones, because they
                // came back together in normParams.
                byte[] Byte = System.Text.Encoding.ASCII.GetBytes(normParams);
                req.ContentType = "application/x-www-form-urlencoded";
                req.ContentLength = Byte.Length;
                using (System.IO.Stream stream = req.GetRequestStream())
                {
                    stream.Write(Byte, 0, Byte.Length);
                }
                HttpWebResponse res = (HttpWebResponse)req.GetResponse();

                // Status codes follow the same scheme as OAuthWebRequest.
                _statuscode = (int)res.StatusCode;

                if (_statuscode == 200)
                {
                    try
                    {
                        // Same shared rate-limit update as the other methods; a missing header
                        // stops the remaining updates.
                        Int32.TryParse(res.Headers["X-RateLimit-Remaining"].Trim(), out x_ratelimit_remaining);
                        Int32.TryParse(res.Headers["X-RateLimit-Limit"].Trim(), out x_ratelimit_limit);
                        Double.TryParse(res.Headers["X-RateLimit-Reset"].Trim(), out x_ratelimit_reset);
                    }
                    catch (Exception _e) { }

                    using (StreamReader reader = new StreamReader(res.GetResponseStream(), System.Text.Encoding.UTF8))
                    {
                        _ret = reader.ReadToEnd();
                        reader.Close();
                    }
                }
                res.Close();

            }
            catch (WebException _e)
            {
                // 4xx and 5xx statuses come from the default branch; transport failures get -1 to
                // -5.
                switch (_e.Status)
                {
                    case WebExceptionStatus.RequestCanceled:
                        _statuscode = -5;
                        break;
                    case WebExceptionStatus.ReceiveFailure:
                        _statuscode = -4;
                        break;
                    case WebExceptionStatus.NameResolutionFailure:
                        _statuscode = -3;
                        break;
                    case WebExceptionStatus.ConnectFailure:
                        _statuscode = -2;
                        break;
                    case WebExceptionStatus.Timeout:
                        _statuscode = -1;
                        break;
                    default:
                        _statuscode = (_e.Response is HttpWebResponse) ? (int)((HttpWebResponse)_e.Response).StatusCode : 0;
                        break;
                }
                // エラーの応答も閉じて接続を返す
                if (_e.Response != null) _e.Response.Close();
            }
            catch (Exception _e)
            {
                // Any non-web failure gives 0.
                _statuscode = 0;
            }
            finally
            {
                if (sw != null)
                {
                    sw.Close();
                    sw = null;
                }
            }
            return _statuscode;
        }

        /// <summary>
        /// oauthパラメータ付で、HTTP通信する
        /// </summary>
        /// <param name="url">HTTP-URL</param>
        /// <param name="_values">HTTP-POSTしたいパラメータのコレクション</param>
        /// <param name="_control">コールバック時の戻り先となるFormのポインタ</param>
        /// <param name="_callback">別スレッドでのレスポンス受信後にコールバックするデリゲート</param>
        /// <param name="_params">コールバックデリゲートに対して投げたいパラメータ（こっちで登録キューとか入れてもいい）</param>
        public void WebPostRequest(String url, NameValueCollection _values, Control _control, WebPostRequestCallback _callback, Object _params)
        {
            // The array order url, values, control, callback, params must match the indices read
            // in WebPostRequestThread. The collection is read and rewritten on the worker thread,
            // so the caller should leave it alone until the callback arrives.
            Thread _thread = new Thread(new ParameterizedThreadStart(WebPostRequestThread));
            _thread.Start(new Object[] { url, _values, _control, _callback, _params });
        }
        private void WebPostRequestThread(Object _args)
        {
            String url = (String)((Object[])_args)[0];
            // This is the caller's own collection object, so the encoding below changes it in
            // place.
            NameValueCollection _params = (NameValueCollection)((Object[])_args)[1];

            Int32 _statuscode = 0;
            String _ret = "";

            //url encodeをちゃんとやっていないライブラリがあるので、ポストデータパラメータはこっちでやっつけちゃう
            String postData = "";
            // Same encoding and write-back as OAuthPostWebRequest.
            if (_params.Count > 0)
            {
                foreach (String key in _params.AllKeys)
                {
                    if (postData.Length > 0) postData += "&";
                    _params[key] = UrlEncode(_params[key], Encoding.UTF8);
                    postData = postData + key + "=" + _params[key];
                }
                //GETメソッドへの変換
                if (url.IndexOf("?") > 0)
                    url += "&";
                else
                    url += "?";
                url += postData;
            }
            // As in WebRequestThread, a malformed url throws before the try, and no callback
            // follows.
            Uri uri = new Uri(MapUrl(url));

            string nonce = this.GenerateNonce();
            string timeStamp = this.GenerateTimeStamp();

            string normUrl;
            string normParams;

            // Signed as POST; the signed string becomes the body, as in OAuthPostWebRequest.
            string sig = GenerateSignature(uri, this.ConsumerKey, this.ConsumerSecret, this.Token, this.TokenSecret, "POST", timeStamp, nonce, oauth_verifier, out normUrl, out normParams);
            normParams += "&oauth_signature=" + System.Web.HttpUtility.UrlEncode(sig);

            //本文作成
            HttpWebRequest req = System.Net.WebRequest.Create(normUrl) as HttpWebRequest;
            req.Method = "POST";
            req.ServicePoint.Expect100Continue = false;
            req.Timeout = 20000;

            //POSTだった場合はデータ設定
            StreamWriter sw = null;
            try
            {
                // ASCII body, sent with form-urlencoded content type.
                byte[] Byte = System.Text.Encoding.ASCII.GetBytes(normParams);
                req.ContentType = "application/x-www-form-urlencoded";
                req.ContentLength = Byte.Length;
                using (System.IO.Stream stream = req.GetRequestStream())
                {
                    stream.Write(Byte, 0, Byte.Length);
                }
                HttpWebResponse res = (HttpWebResponse)req.GetResponse();

                // Status codes use the same scheme as the synchronous methods.
                _statuscode = (int)res.StatusCode;

                if (_statuscode == 200)
                {
                    try
                    {
                        // Writes the shared rate-limit fields from this worker thread.
                        Int32.TryParse(res.Headers["X-RateLimit-Remaining"].Trim(), out x_ratelimit_remaining);
                        Int32.TryParse(res.Headers["X-RateLimit-Limit"].Trim(), out x_ratelimit_limit);
                        Double.TryParse(res.Headers["X-RateLimit-Reset"].Trim(), out x_ratelimit_reset);
                    }
                    catch (Exception _e) { }

                    using (StreamReader reader = new StreamReader(res.GetResponseStream(), System.Text.Encoding.UTF8))
                    {
                        _ret = reader.ReadToEnd();
                        reader.Close();
                    }
                }
                res.Close();

            }
            catch (WebException _e)
            {                
                // Same mapping of WebExceptionStatus to negative codes.
                switch (_e.Status)
                {
                    case WebExceptionStatus.RequestCanceled:
                        _statuscode = -5;
                        break;
                    case WebExceptionStatus.ReceiveFailure:
                        _statuscode = -4;
                        break;
                    case WebExceptionStatus.NameResolutionFailure:
                        _statuscode = -3;
                        break;
                    case WebExceptionStatus.ConnectFailure:
                        _statuscode = -2;
                        break;
                    case WebExceptionStatus.Timeout:
                        _statuscode = -1;
                        break;
                    default:
                        _statuscode = (_e.Response is HttpWebResponse) ? (int)((HttpWebResponse)_e.Response).StatusCode : 0;
                        break;
                }
                // エラーの応答も閉じて接続を返す
                if (_e.Response != null) _e.Response.Close();
            }
            catch (Exception _e)
            {
                _statuscode = 0;
            }
            finally
            {
                if (sw != null)
                {
                    sw.Close();
                    sw = null;
                }
                // Unlike WebRequestThread, this does not check control and callback for null. A
                // null either one makes this line throw, the empty catch drops it, and no callback
                // is made.
                try
                {
                    ((Control)((Object[])_args)[2]).Invoke((Delegate)((Object[])_args)[3], new Object[] { _statuscode, _ret, ((Object[])_args)[4] });
                }
                catch (Exception _e)
                {
                }
            }
        }

        /// <summary>
        /// xAuthを使用してAccessToken取得処理
        /// </summary>
        /// <param name="_params">HTTP-POSTしたいパラメータのコレクション</param>
        /// <param name="_ret">Http通信のResponse文字列</param>
        public Int32 XAuthWebRequest(NameValueCollection _params, out String _ret)
        {
            // Posts the credentials in _params to ACCESS_TOKEN_XAUTH, signed by
            // GenerateSignatureXAuth, which is not given Token or TokenSecret. Result codes follow
            // OAuthWebRequest, but the rate-limit fields are not updated.
            Int32 _statuscode = 0;
            _ret = "";

            // normParams first collects the encoded parameters for the URL. GenerateSignatureXAuth
            // then overwrites it with the string that becomes the body.
            String normParams = "";
            //url encodeをちゃんとやっていないライブラリがあるので、ポストデータパラメータはこっちでやっつけちゃう
            String url = ACCESS_TOKEN_XAUTH;
            if (_params.Count > 0)
            {
                foreach (String key in _params.AllKeys)
                {
                    if (normParams.Length > 0) normParams += "&";
                    // The encoded value is written back into the caller's collection, as in
                    // OAuthPostWebRequest.
                    _params[key] = UrlEncode(_params[key], Encoding.UTF8);
                    normParams = normParams + key + "=" + _params[key];
                }
                
                //GETメソッドへの変換
                if (url.IndexOf("?") > 0)
                    url += "&";
                else
                    url += "?";
                url += normParams;
            }
            // Built before the try, so a bad URL from api_root throws to the caller.
            Uri uri = new Uri(MapUrl(url));
            string nonce = this.GenerateNonce();
            string timeStamp = this.GenerateTimeStamp();

            string normUrl;

            // Signature generation uses the consumer credentials and oauth_verifier; no token is
            // passed.
            string sig = GenerateSignatureXAuth(uri, this.ConsumerKey, this.ConsumerSecret, timeStamp, nonce, oauth_verifier, out normUrl, out normParams);
            normParams += "&oauth_signature=" + System.Web.HttpUtility.UrlEncode(sig);


            //本文作成
            HttpWebRequest req = System.Net.WebRequest.Create(normUrl) as HttpWebRequest;
            req.Method = "POST";
            req.ServicePoint.Expect100Continue = false;
            req.Timeout = 20000;
            

            //POSTだった場合はデータ設定
            StreamWriter sw = null;
            try
            {
                // The signed string, including the caller's parameters, is sent as an ASCII form
                // body.
                byte[] Byte = System.Text.Encoding.ASCII.GetBytes(normParams);
                req.ContentType = "application/x-www-form-urlencoded";
                req.ContentLength = Byte.Length;
                using (System.IO.Stream stream = req.GetRequestStream())
                {
                    stream.Write(Byte, 0, Byte.Length);
                }
                HttpWebResponse res = (HttpWebResponse)req.GetResponse();

                _statuscode = (int)res.StatusCode;

                // Only a 200 reply is read, and the body is returned as received for the caller to
                // parse.
                if (_statuscode == 200)
                {
                    
                    using (StreamReader reader = new StreamReader(res.GetResponseStream(), System.Text.Encoding.UTF8))
                    {
                        _ret = reader.ReadToEnd();
                        reader.Close();
                    }
                }
                res.Close();

            }
            catch (WebException _e)
            {
                // Same mapping as the other methods. A rejected login arrives as ProtocolError,
                // and its HTTP status is returned.
                switch (_e.Status)
                {
                    case WebExceptionStatus.RequestCanceled:
                        _statuscode = -5;
                        break;
                    case WebExceptionStatus.ReceiveFailure:
                        _statuscode = -4;
                        break;
                    case WebExceptionStatus.NameResolutionFailure:
                        _statuscode = -3;
                        break;
                    case WebExceptionStatus.ConnectFailure:
                        _statuscode = -2;
                        break;
                    case WebExceptionStatus.Timeout:
                        _statuscode = -1;
                        break;
                    default:
                        _statuscode = (_e.Response is HttpWebResponse) ? (int)((HttpWebResponse)_e.Response).StatusCode : 0;
                        break;
                }
                // エラーの応答も閉じて接続を返す
                if (_e.Response != null) _e.Response.Close();
            }
            catch (Exception _e)
            {
                _statuscode = 0;
            }
            finally
            {
                if (sw != null)
                {
                    sw.Close();
                    sw = null;
                }
            }
            // A positive HTTP status, a negative transport code, or 0 for other failures.
            return _statuscode;
        }
    }
}

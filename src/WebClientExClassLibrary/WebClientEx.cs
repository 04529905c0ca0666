/*
 * Extends WebClient so that every HTTP request it creates gets a set timeout and this instance's
 * cookie container. SetCookies fills a new container from a "name=value; name=value" string,
 * replacing any cookies set before.
 */
namespace WebClientExClassLibrary
{
    using System;
    using System.Net;

    public class WebClientEx : WebClient
    {
        //
        // クラス変数領域の宣言
        //
        private System.Net.CookieContainer m_CookieContainer;

        /// <summary>
        /// Request timeout in milliseconds, applied to each HttpWebRequest; the parameterless
        /// constructor uses 60000.
        /// </summary>
        public int TimeOut;

        //
        // コンストラクタ(説明：オブジェクト初期化)
        //
        public WebClientEx(int nTimeOut)
        {
            //
            // クラス変数の初期化
            //
            m_CookieContainer = null;
            TimeOut = nTimeOut;
        }

        //
        // コンストラクタ(説明：オブジェクト初期化)
        //
        public WebClientEx()
            : this(60000)
        {
        }

        //
        // プロパティ名称：Cookieコンテナ
        //
        public CookieContainer CookieContainer
        {
            get { return m_CookieContainer; }
            set { m_CookieContainer = value; }
        }

        //
        // メソッド名称：Cookieを設定
        //
        public void SetCookies(string strCookies, string strDomain)
        {
            //
            // Cookieコンテナの生成
            //
            m_CookieContainer = new CookieContainer();

            //
            // Cookieを設定する
            //
            foreach (string cookie in strCookies.Split(';'))
            {
                if (cookie.IndexOf('=') < 0)
                {
                    continue;
                }

                // The name is the text before the first '=' and the value is everything after it,
                // so an '=' inside a value survives. "sid=a=b; flag" yields cookie sid with value
                // a=b, and "flag" is skipped.
                string cookieName = cookie.Split('=')[0];

                string cookieValue = cookie.Substring(cookieName.Length + 1);

                m_CookieContainer.Add(new Cookie(cookieName.Trim(), cookieValue.Trim(), "/", strDomain));
            }
        }

        //
        // メソッド名称：Webリクエスト取得処理
        //
        protected override WebRequest GetWebRequest(Uri uri)
        {
            //
            // Webリクエストを取得する
            //
            WebRequest webRequest = base.GetWebRequest(uri);

            //
            // Cookieを保持する
            //
            if (webRequest is HttpWebRequest)
            {
                // Requests that are not HttpWebRequest are returned unchanged, and a null
                // container leaves HTTP requests without cookie handling.
                HttpWebRequest httpWebRequest = ((HttpWebRequest)webRequest);

                //
                // Webタイムアウトを設定する
                //
                httpWebRequest.Timeout = TimeOut;

                //
                // Cookieコンテナを設定する
                //
                httpWebRequest.CookieContainer = m_CookieContainer;
            }

            //
            // Webリクエストを返す
            //
            return (webRequest);
        }
    }
}

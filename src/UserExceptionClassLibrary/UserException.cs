using System;
using System.Diagnostics;

/// <summary>
/// アプリケーション独自の例外を扱うクラスライブラリの名前空間です。
/// </summary>
namespace UserExceptionClassLibrary
{
    /// <summary>
    /// アプリケーション独自の例外を扱うクラス
    /// </summary>
    public class UserException : ApplicationException
    {
        /// <summary>
        /// アプリケーション独自の例外コード、オブジェクト、メッセージを受け取り、インスタンスを初期化します。
        /// </summary>
        /// <param name="nCode">例外コード</param>
        /// <param name="obj">メッセージに設定したいオブジェクト</param>
        /// <param name="strMessage">メッセージ</param>
        public UserException(int nCode, object obj, string strMessage)
        {
            // All other constructors chain here. A missing code defaults to 0, and a missing
            // message defaults to string.Empty.
            m_nCode = nCode;
            m_Object = obj;
            m_strMessage = strMessage;
        }

        /// <summary>
        /// アプリケーション独自の例外コード、メッセージを受け取り、インスタンスを初期化します。
        /// </summary>
        /// <param name="nCode">例外コード</param>
        /// <param name="strMessage">メッセージ</param>
        public UserException(int nCode, string strMessage)
            : this(nCode, null, strMessage)
        {

        }

        /// <summary>
        /// アプリケーション独自の例外のオブジェクト、メッセージを受け取り、インスタンスを初期化します。
        /// </summary>
        /// <param name="obj">メッセージに設定したいオブジェクト</param>
        /// <param name="strMessage">メッセージ</param>
        public UserException(object obj, string strMessage)
            : this(0, obj, strMessage)
        {
        }

        /// <summary>
        /// アプリケーション独自の例外のコードとオブジェクトを受け取り、インスタンスを初期化します。
        /// </summary>
        /// <param name="nCode">例外コード</param>
        /// <param name="obj">オブジェクト</param>
        public UserException(int nCode, object obj)
            : this(nCode, obj, string.Empty)
        {
        }

        /// <summary>
        /// アプリケーション独自の例外のコードを受け取り、インスタンスを初期化します。
        /// </summary>
        /// <param name="nCode">例外コード</param>
        public UserException(int nCode)
            : this(nCode, null, string.Empty)
        {
        }

        /// <summary>
        /// アプリケーション独自の例外のオブジェクトを受け取り、インスタンスを初期化します。
        /// </summary>
        /// <param name="obj">オブジェクト</param>
        public UserException(object obj)
            : this(0, obj, string.Empty)
        {
        }

        /// <summary>
        /// 例外コード
        /// </summary>
        public int Code
        {
            get { return m_nCode; }
        }

        /// <summary>
        /// オブジェクト
        /// </summary>
        public object Object
        {
            get { return m_Object; }
        }

        /// <summary>
        /// メッセージ
        /// </summary>
        public override string Message
        {
            // Returns the stored message rather than the base class message, which no constructor
            // passes on.
            get { return m_strMessage; }
        }

        /// <summary>
        /// メソッドが属しているクラスの名前
        /// </summary>
        public string ClassName
        {
            // Frame 1 is the method that reads this property, not where the exception was thrown,
            // so the result depends on the reading site.
            get { return new StackFrame(1).GetMethod().DeclaringType.FullName; }
        }

        /// <summary>
        /// 呼び出し元のメソッドの名前
        /// </summary>
        public string MethodName
        {
            // Like ClassName, this reports the method that reads the property.
            get { return new StackFrame(1).GetMethod().Name; }
        }

        /// <summary>
        /// 例外コードから UserException クラスのインスタンスへの暗黙の型変換を定義します。
        /// </summary>
        /// <param name="nCode">例外コード</param>
        public static implicit operator UserException(int nCode)
        {   
            return new UserException(nCode);
        }

        /// <summary>
        /// メッセージ文字列から UserException クラスのインスタンスへの暗黙の型変換を定義します。
        /// </summary>
        /// <param name="strMessage">メッセージ文字列</param>
        public static implicit operator UserException(string strMessage)
        {
            // A bare message gets code -1, whereas the constructors that take no code use 0.
            return new UserException(-1, strMessage);
        }

        /// <summary>
        /// UserException クラスのインスタンスから例外コードへの暗黙の型変換を定義します。
        /// この演算子は使わない方がいいでしょう。
        /// </summary>
        /// <param name="userException">UserException クラスのインスタンス</param>
        public static implicit operator int(UserException userException)
        {
            // Lets an instance stand wherever an int is expected, keeping only the code.
            return userException.m_nCode;
        }

        /// <summary>
        /// このインスタンスのメッセージを返します。
        /// </summary>
        /// <returns>メッセージ</returns>
        public override string ToString()
        {
            // Returns only the message, without the type name or stack trace that
            // Exception.ToString would include.
            return m_strMessage;
        }

        /// <summary>
        /// 例外コード
        /// </summary>
        protected int m_nCode;

        /// <summary>
        /// オブジェクト
        /// </summary>
        protected object m_Object;

        /// <summary>
        /// メッセージ
        /// </summary>
        protected string m_strMessage;
    }
}

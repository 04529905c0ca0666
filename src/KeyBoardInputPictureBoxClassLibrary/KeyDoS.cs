namespace KeyBoardInputPictureBoxClassLibrary
{
    /// <summary>
    /// ドシャープ
    /// </summary>
    public class KeyDoS : BlackKey
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public KeyDoS()
            : base("ド", "ﾄﾞ", "Do", "レ", "ﾚ", "Re")
        {
        }
    }
}

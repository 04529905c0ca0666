namespace KeyBoardInputPictureBoxClassLibrary
{
    /// <summary>
    /// ド
    /// </summary>
    public class KeyDo : WhiteKey
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public KeyDo()
            : base("ド", "ﾄﾞ", "Do")
        {
        }
    }
}

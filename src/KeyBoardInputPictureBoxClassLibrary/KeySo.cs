namespace KeyBoardInputPictureBoxClassLibrary
{
    /// <summary>
    /// ソ
    /// </summary>
    public class KeySo : WhiteKey
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public KeySo()
            : base("ソ", "ｿ", "So")
        {
        }
    }
}

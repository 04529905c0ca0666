namespace KeyBoardInputPictureBoxClassLibrary
{
    /// <summary>
    /// ミ
    /// </summary>
    public class KeyMi: WhiteKey
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public KeyMi()
            : base("ミ", "ﾐ", "Mi")
        {
        }
    }
}

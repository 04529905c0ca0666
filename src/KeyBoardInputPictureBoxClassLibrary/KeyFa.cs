namespace KeyBoardInputPictureBoxClassLibrary
{
    /// <summary>
    /// ファ
    /// </summary>
    public class KeyFa : WhiteKey
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public KeyFa()
            : base("ファ", "ﾌｧ", "Fa")
        {
        }
    }
}

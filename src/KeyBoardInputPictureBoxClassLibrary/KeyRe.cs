namespace KeyBoardInputPictureBoxClassLibrary
{
    /// <summary>
    /// レ
    /// </summary>
    public class KeyRe : WhiteKey
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public KeyRe()
            : base("レ", "ﾚ", "Re")
        {
        }
    }
}

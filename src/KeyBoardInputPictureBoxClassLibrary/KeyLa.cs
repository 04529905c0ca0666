namespace KeyBoardInputPictureBoxClassLibrary
{
    /// <summary>
    /// ラ
    /// </summary>
    public class KeyLa : WhiteKey
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public KeyLa()
            : base("ラ", "ﾗ", "La")
        {
        }
    }
}

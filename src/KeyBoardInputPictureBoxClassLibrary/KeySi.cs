namespace KeyBoardInputPictureBoxClassLibrary
{
    /// <summary>
    /// シ
    /// </summary>
    public class KeySi : WhiteKey
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public KeySi()
            : base("シ", "ｼ", "Si")
        {
        }
    }
}

namespace KeyBoardInputPictureBoxClassLibrary
{
    /// <summary>
    /// ファシャープ
    /// </summary>
    public class KeyFaS : BlackKey
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public KeyFaS()
            : base("ファ", "ﾌｧ", "Fa", "ソ", "ｿ", "So")
        {
        }
    }
}

namespace KeyBoardInputPictureBoxClassLibrary
{
    /// <summary>
    /// ラシャープ
    /// </summary>
    public class KeyLaS : BlackKey
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public KeyLaS()
            : base("ラ", "ﾗ", "La", "シ", "ｼ", "Si")
        {
        }
    }
}

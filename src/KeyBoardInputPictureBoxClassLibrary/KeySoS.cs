namespace KeyBoardInputPictureBoxClassLibrary
{
    /// <summary>
    /// ソシャープ
    /// </summary>
    public class KeySoS : BlackKey
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public KeySoS()
            : base("ソ", "ｿ", "So", "ラ", "ﾗ", "La")
        {
        }
    }
}

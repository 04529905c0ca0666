namespace KeyBoardInputPictureBoxClassLibrary
{
    /// <summary>
    /// レシャープ
    /// </summary>
    public class KeyReS : BlackKey
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public KeyReS()
            : base("レ", "ﾚ", "Re", "ミ", "ﾐ", "Mi")
        {
        }
    }
}

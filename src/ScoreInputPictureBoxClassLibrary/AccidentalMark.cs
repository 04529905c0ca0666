namespace ScoreInputPictureBoxClassLibrary
{
    /// <summary>
    /// フラット、ナチュラル、シャープで使う記号
    /// </summary>
    public enum AccidentalMark
    {
        /// <summary>
        /// ダブルシャープ
        /// </summary>
        DoubleSharp,
        
        /// <summary>
        /// シャープ
        /// </summary>
        Sharp,
        
        /// <summary>
        /// 嬰記号なしを意味する記号
        /// </summary>
        No,

        /// <summary>
        /// ナチュラル
        /// </summary>
        Natural,

        /// <summary>
        /// フラット
        /// </summary>
        Flat,
        
        /// <summary>
        /// ダブルフラット
        /// </summary>
        DoubleFlat
    }
}

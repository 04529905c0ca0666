namespace ScoreInputPictureBoxClassLibrary
{
    /// <summary>
    /// フラット、ナチュラル、シャープで使う記号のタイプをフォントサイズ込みですべて記す
    /// </summary>
    public enum AccidentalMarkEx
    {
        /// <summary>
        /// ダブルシャープ
        /// </summary>
        DoubleSharp,
        
        /// <summary>
        /// シャープ。半角サイズ。
        /// </summary>
        SharpHalfSize,

        // シャープ。全角サイズ。
        SharpFullSize,

        /// <summary>
        /// シャープ無し。"♯でも、♭でも無い"を意味する記号。
        /// </summary>
        No,

        /// <summary>
        /// ナチュラル
        /// </summary>
        Natural,

        /// <summary>
        /// フラット。半角サイズ。
        /// </summary>
        FlatHalfSize,

        /// <summary>
        /// フラット。全角サイズ。
        /// </summary>
        FlatFullSize,
        
        /// <summary>
        /// ダブルフラット。半角サイズ
        /// </summary>
        DoubleFlatHalfSize,

        /// <summary>
        /// ダブルフラット。全角サイズ
        /// </summary>
        DoubleFlatFullSize,
    }
}

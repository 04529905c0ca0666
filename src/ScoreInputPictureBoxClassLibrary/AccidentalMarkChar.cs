namespace ScoreInputPictureBoxClassLibrary
{
    /// <summary>
    /// 臨時記号 ♯、♭ を半角記号で表現するか、全角記号で表現するか。
    /// </summary>
    public enum AccidentalMarkChar
    {
        /// <summary>
        /// 記号が半角サイズ
        /// </summary>
        HalfSize,

        /// <summary>
        /// 記号が全角サイズ
        /// </summary>
        FullSize
    }
}

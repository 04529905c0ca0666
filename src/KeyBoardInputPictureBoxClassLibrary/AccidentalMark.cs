namespace KeyBoardInputPictureBoxClassLibrary
{
    /// <summary>
    /// 臨時記号の表現方法。
    /// </summary>
    public enum AccidentalMark
    {
        /// <summary>
        /// シャープを半角転記する場合。
        /// </summary>
        SharpHalfSize = 0,

        /// <summary>
        /// シャープを全角転記する場合。
        /// </summary>
        SharpFullSize = 1,

        /// <summary>
        /// フラットを半角転記する場合。
        /// </summary>
        FlatHalfSize = 2,

        /// <summary>
        ///  フラットを全角転記する場合。
        /// </summary>
        FlatFullSize = 3,
    }
}

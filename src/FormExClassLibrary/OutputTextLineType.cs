namespace FormExClassLibrary
{
    /// <summary>
    /// FormEx の出力テキスト・ウイドウの行のタイプ
    /// </summary>
    public enum OutputTextLineType
    {
        /// <summary>
        /// 一般行
        /// </summary>
        Text = 0,

        /// <summary>
        /// 警告行
        /// </summary>
        Warning = 1,

        /// <summary>
        /// エラー行
        /// </summary>
        Error = 2
    }
}

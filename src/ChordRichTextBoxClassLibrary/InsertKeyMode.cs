namespace ChordRichTextBoxClassLibrary
{
    /// <summary>
    /// 文字入力のモード (Insert キーで切り替えます) を表します。
    /// </summary>
    public enum InsertKeyMode
    {
        /// <summary>
        /// 挿入
        /// </summary>
        Insert,

        /// <summary>
        /// 上書き
        /// </summary>
        Overwrite
    }
}

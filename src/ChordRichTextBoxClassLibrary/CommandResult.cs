namespace ChordRichTextBoxClassLibrary
{
    /// <summary>
    /// Equal is 0, so it is the default of an unassigned value.
    /// </summary>
    public enum SetEqualResult
    {
        Equal = 0,
        Param = 1,
        Error = 2,
    }

    /// <summary>
    /// 命令の実行結果
    /// </summary>
    public enum CommandResult
    {
        /// <summary>
        /// 成功
        /// </summary>
        Success = 1,

        /// <summary>
        /// 不明
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// 命令を上手く実行できない場合のエラー
        /// </summary>
        CommandError = -1,

        /// <summary>
        /// テキストのＲＴＦファイルへの出力に失敗
        /// </summary>
        WriteError = -2,

        /// <summary>
        /// restart チャンクが見つからなく、曲途中で出力を続けることができない。
        /// </summary>
        FatalError = -3,
    }

}

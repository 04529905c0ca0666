namespace FormErrorMsgOfExternalToolClassLibrary
{
    /// <summary>
    /// 外部ツールに関連するエラーを表示するフォームをダイアログで表示したときに、
    /// ユーザーが押したボタンの種類
    /// </summary>
    public enum FormErrorMsgOfExternalToolResult
    {
        /// <summary>
        /// ユーザーが"キャンセル"ボタンを押した
        /// </summary>
        Cancel = 0,

        /// <summary>
        /// ユーザーが"外部ツールを設定"ボタンを押した。
        /// </summary>
        SetExternalTool = 1,

        /// <summary>
        /// ユーザーが"MuseScore を使って楽譜で表示する"ボタンを押した。
        /// </summary>
        DispScoreByMuseScore = 2,

        /// <summary>
        /// ユーザーが"MuseScore ダウンロード・ページへ"ボタンを押した。
        /// </summary>
        InstallMuseScore = 3
    }
}

namespace ScoreInputPictureBoxClassLibrary
{
    /// <summary>
    /// 音符の記述方法。
    /// </summary>
    public enum NoteChar
    {
        /// <summary>
        /// "ﾄﾞ"、"ﾚ"、"ﾐ"、"ﾌｧ"、"ｿ"、"ﾗ"、"ｼ"のように、半角カタカナを記述。
        /// </summary>
        HalfSizeKana  = 0,

        /// <summary>
        /// "ド"、"レ"、"ミ"、"ファ"、"ソ"、"ラ"、"シ"のように、全角のカタカナで記述。
        /// </summary>
        FullSizeKana  = 1,

        /// <summary>
        /// alphabetで"C"、"D"、"E"、"F"、"G"、"A"、"B"のように記述。
        /// </summary>
        Alphabet      = 2,
    }
}

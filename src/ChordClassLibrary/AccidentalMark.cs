using System;


namespace ChordClassLibrary
{
    /// <summary>
    /// 臨時記号
    /// </summary>
    public enum AccidentalMark
    {
        /// <summary>
        /// シャープ
        /// </summary>
        Sharp,

        /// <summary>
        /// フラット
        /// </summary>
        Flat,
    }

    /// <summary>
    /// 音符記号がフラットに相当する音符を表示するときの表記法
    /// </summary>
    public enum NotationOfFlat
    {
        /// <summary>
        /// ダブルシャープまたはフラットを使って表記する。
        /// </summary>
        Full,

        /// <summary>
        /// 音符記号をすべて半音上げて表記する。
        /// </summary>
        Half,
    }
}

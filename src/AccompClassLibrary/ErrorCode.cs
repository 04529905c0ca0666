namespace AccompClassLibrary
{
    /// <summary>
    /// 伴奏データ生成の終了コード (AccompChordItem の戻り値：1 正常、0 和音が設定されていない、負値 エラー)
    /// </summary>
    public enum ErrorCode
    {
        /// <summary>
        /// 正常
        /// </summary>
        OK = 1,

        /// <summary>
        /// 和音が設定されていない (NC)。エラーではない
        /// </summary>
        MUSEQE_ERROR_NULL_CHORD = 0,

        /// <summary>
        /// 伴奏データ生成中の想定外の例外
        /// </summary>
        MUSEQE_ERROR_UNEXPECTED_EXCEPTION = -1,
    }
}

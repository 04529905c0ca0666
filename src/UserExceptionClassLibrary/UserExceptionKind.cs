namespace UserExceptionClassLibrary
{
    /// <summary>
    /// UserException の例外コードの種類 (負の値がエラー)
    /// </summary>
    public enum UserExceptionKind
    {
        /// <summary>
        /// 正常
        /// </summary>
        NoError = 1,

        /// <summary>
        /// 引数が null (伴奏では和音が無い NC: AccompChordItem と同じく 0 を返し、エラーにしない)
        /// </summary>
        ArgumentNullError = 0,

        /// <summary>
        /// 伴奏データ生成中の想定外のエラー
        /// </summary>
        UnknownAccompError = -2,
    }
}

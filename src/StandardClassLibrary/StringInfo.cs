namespace StandardClassLibrary
{
    /// <summary>
    /// 文字列に関するユーティリティ
    /// </summary>
    public static class StringInfo
    {
        /// <summary>
        /// 文字列中の最初の "(" と、それに続く最初の ")" の位置を求めます。
        /// </summary>
        /// <param name="strTarget">(I/ )対象の文字列</param>
        /// <param name="nStartIndex">( /O)"(" の位置 (見つからない場合は -1)</param>
        /// <param name="nEndIndex">( /O)")" の位置 (見つからない場合は -1)</param>
        /// <returns>1:見つかった 0:見つからない</returns>
        public static int PickUpParenthesis(string strTarget, out int nStartIndex, out int nEndIndex)
        {
            nStartIndex = strTarget.IndexOf('(');
            nEndIndex = (nStartIndex < 0) ? -1 : strTarget.IndexOf(')', nStartIndex + 1);
            if (nEndIndex < 0)
            {
                nStartIndex = -1;
                return 0;
            }
            return 1;
        }

        /// <summary>
        /// 指定した数の半角スペースからなる文字列を作成します。
        /// </summary>
        /// <param name="nCount">(I/ )スペースの数</param>
        /// <returns>スペースの文字列</returns>
        public static string CreateSpaceString(int nCount)
        {
            return new string(' ', nCount);
        }
    }
}

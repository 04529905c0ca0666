using System;

namespace StandardClassLibrary
{
    /// <summary>
    /// 文字列を数値に変換するユーティリティ
    /// </summary>
    public static class Parse
    {
        /// <summary>
        /// 文字列を Int32 に変換します。
        /// </summary>
        /// <param name="strValue">(I/ )数値の文字列</param>
        /// <returns>変換した値（数値でない場合は 0）</returns>
        public static int Int32Parse(string strValue)
        {
            try
            {
                return Int32.Parse(strValue);
            }
            catch (Exception)
            {
                return 0;
            }
        }
    }
}

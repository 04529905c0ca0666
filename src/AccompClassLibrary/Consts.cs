namespace AccompClassLibrary
{
    /// <summary>
    /// 伴奏で使う音程の定数 (半音の数)
    /// </summary>
    public static class Consts
    {
        /// <summary>
        /// 短３度
        /// </summary>
        public const int MINOR_3RD = 3;
    }
}

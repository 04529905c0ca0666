namespace StandardClassLibrary
{
    /// <summary>
    /// 2 つの値の入れ替え
    /// </summary>
    public static class Swap
    {
        /// <summary>
        /// 2 つの値を入れ替えます。
        /// </summary>
        /// <param name="a">(I/O)値 1</param>
        /// <param name="b">(I/O)値 2</param>
        public static void Exec<T>(ref T a, ref T b)
        {
            // For reference types, only the references are exchanged.
            T work = a;
            a = b;
            b = work;
        }
    }
}

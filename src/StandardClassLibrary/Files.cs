/*
 * Compares two files byte by byte after reading both wholly into memory. It returns false at the
 * first length or byte mismatch.
 */
using System.IO;

namespace StandardClassLibrary
{
    /// <summary>
    /// ファイルに関するユーティリティ
    /// </summary>
    public static class Files
    {
        /// <summary>
        /// 2 つのファイルの内容が同じかどうかを判定します。
        /// </summary>
        /// <param name="strFileName1">(I/ )ファイル名</param>
        /// <param name="strFileName2">(I/ )ファイル名</param>
        /// <returns>true:同じ内容 false:異なる内容</returns>
        public static bool Compare(string strFileName1, string strFileName2)
        {
            // Read errors, such as a missing file, propagate to the caller.
            byte[] bFile1 = File.ReadAllBytes(strFileName1);
            byte[] bFile2 = File.ReadAllBytes(strFileName2);
            // Different lengths settle the answer without a scan. Two empty files compare equal.
            if (bFile1.Length != bFile2.Length) return false;
            for (int i = 0; i < bFile1.Length; i++)
            {
                if (bFile1[i] != bFile2[i]) return false;
            }
            return true;
        }
    }
}

/*
 * Returns the folder of the file of the assembly that contains this class, taken from its
 * Location.
 */
using System.IO;
using System.Reflection;

namespace StandardClassLibrary
{
    /// <summary>
    /// 実行環境に関する情報
    /// </summary>
    public static class EnvironmentInfo
    {
        /// <summary>
        /// アプリケーション ( 実行ファイル ) のあるフォルダ
        /// </summary>
        public static string ApplicationPath
        {
            get
            {
                return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            }
        }
    }
}

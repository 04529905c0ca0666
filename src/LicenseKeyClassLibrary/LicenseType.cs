using System.Security.Cryptography;   

namespace LicenseKeyClassLibrary
{
    /// <summary>
    /// 登録済みのユーザー名とライセンスキーを有効化し、EXバージョンのアプリケーションを実行できるようにするまでの段階
    /// </summary>
    public enum LicenseType
    {
        /// <summary>
        /// ライセンスキーの入力待ち
        /// </summary>
        None,
    
        /// <summary>
        /// FREEバージョンを実行中
        /// </summary>
        Free,

        /// <summary>
        /// PRODUCTバージョンを実行中
        /// </summary>
        Product
    }
}

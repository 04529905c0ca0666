// スタンドイン: 作者のライセンスキー方式 (キーの検証) は入手できないため、Activate(strLicenseKey) は
// どのキーも拒否する。キーは作らない。保存されたキーが無い (または拒否された) 場合はフリー版として動く。
using System;
using System.IO;
using System.Windows.Forms;

namespace LicenseKeyClassLibrary
{
    /// <summary>
    /// ライセンスキー (保存されたキーの読み込み、キーの認証、キーの保存)
    /// </summary>
    public class LicenseKey
    {
        /// <summary>
        /// Starts as None, so IsActivated is false until Activate() has run. IsFreeVersion is true
        /// for both None and Free, and only Product makes IsProductVersion true.
        /// </summary>
        private LicenseType m_LicenseType = LicenseType.None;

        /// <summary>
        /// 保存されたライセンスキーで認証する。キーが無い、または拒否された場合はフリー版。
        /// </summary>
        /// <returns>EX版として認証できた場合 true</returns>
        public bool Activate()
        {
            // Set to Free before the key file is looked at, so after any call to Activate() the
            // instance counts as activated even when no file exists or the stored key is rejected.
            m_LicenseType = LicenseType.Free;

            string strFileName = LicenseKeyFileName;

            if (File.Exists(strFileName))
            {
                // Trim drops surrounding whitespace and line breaks, such as a trailing newline
                // left by a text editor, before the stored text is checked as a key.
                return Activate(File.ReadAllText(strFileName).Trim());
            }

            return false;
        }

        /// <summary>
        /// 入力されたライセンスキーで認証する (スタンドイン: どのキーも拒否する)
        /// </summary>
        /// <param name="strLicenseKey">ライセンスキー</param>
        /// <returns>キーが正しい場合 true</returns>
        public bool Activate(string strLicenseKey)
        {
            return false;
        }

        /// <summary>
        /// 認証済みのライセンスキーを保存する
        /// </summary>
        /// <param name="strLicenseKey">ライセンスキー</param>
        public void SaveLicenseKeyFile(string strLicenseKey)
        {
            // Overwrites any existing key file at the same path that Activate() reads.
            // File.WriteAllText throws if the folder cannot be written, and nothing here catches
            // that.
            File.WriteAllText(LicenseKeyFileName, strLicenseKey);
        }

        private static string LicenseKeyFileName
        {
            get
            {
                // The file sits beside the executable and shares its base name: an executable
                // named App.exe uses App.LicenseKey in the same folder.
                return Path.Combine(Application.StartupPath, Path.GetFileNameWithoutExtension(Application.ExecutablePath) + ".LicenseKey");
            }
        }

        public bool IsActivated
        {
            get { return m_LicenseType != LicenseType.None; }
        }

        public bool IsFreeVersion
        {
            get { return m_LicenseType != LicenseType.Product; }
        }

        public bool IsProductVersion
        {
            get { return m_LicenseType == LicenseType.Product; }
        }
    }
}

/*
 * Registers or removes a per-user FEATURE_BROWSER_EMULATION value named after this executable. The
 * value comes from the installed Internet Explorer major version, read from the machine registry.
 * Both public methods report through an int: 1 on success, 0 when there is nothing to do, and -1
 * on any other error. The 0 case is raised as a UserException, and its Code is returned.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;

namespace StandardClassLibrary
{
    /// <summary>
    /// Internet Explorer に関する情報と設定
    /// ( WebBrowser コントロールがインストール済みの IE のバージョンで表示するように、
    ///   FEATURE_BROWSER_EMULATION にこのアプリケーションを登録 / 削除する )
    /// </summary>
    public static class InternetExplorerInfo
    {
        /// <summary>
        /// The key is opened under HKEY_CURRENT_USER, so the setting affects only the current user.
        /// </summary>
        const string FEATURE_BROWSER_EMULATION_KEY =
            @"Software\Microsoft\Internet Explorer\Main\FeatureControl\FEATURE_BROWSER_EMULATION";

        /// <summary>
        /// インストールされている Internet Explorer のメジャーバージョン ( ない場合は 0 )
        /// </summary>
        private static int MajorVersion
        {
            get
            {
                try
                {
                    using (RegistryKey registryKey =
                        Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Internet Explorer"))
                    {
                        if (registryKey == null)
                        {
                            return 0;
                        }
                        // svcVersion is read first, and Version only when it is absent. For
                        // example, "11.0.9600.19000" gives major version 11.
                        string strVersion = (string)(registryKey.GetValue("svcVersion") ?? registryKey.GetValue("Version"));
                        return (strVersion == null) ? 0 : new Version(strVersion).Major;
                    }
                }
                catch (Exception)
                {
                    // A malformed version string and a failed registry read both end up as 0, the
                    // same value as no IE.
                    return 0;
                }
            }
        }

        private static string MyAppName
        {
            get
            {
                // Only the file name, without its folder, is used as the registry value name.
                return Path.GetFileName(Application.ExecutablePath);
            }
        }

        /// <summary>
        /// このアプリケーションの FEATURE_BROWSER_EMULATION を登録します。
        /// Internet Explorer がない環境では何もしません。
        /// </summary>
        /// <returns>1:登録した 0:IE がない -1:エラー</returns>
        public static int CreateFeatureBrowserEmulationRegOfMyApp()
        {
            int nResult = 1;

            try
            {
                int nMajorVersion = MajorVersion;
                // Versions below 7, including the 0 that means no IE, are reported as 0 and
                // nothing is written.
                if (nMajorVersion < 7)
                {
                    throw new UserExceptionClassLibrary.UserException(0);
                }

                using (RegistryKey registryKey =
                    Registry.CurrentUser.CreateSubKey(FEATURE_BROWSER_EMULATION_KEY))
                {
                    // The value is the major version times 1000, stored as a DWORD. For example,
                    // 11 becomes 11000.
                    registryKey.SetValue(MyAppName, nMajorVersion * 1000, RegistryValueKind.DWord);
                }
            }
            catch (UserExceptionClassLibrary.UserException userException)
            {
                nResult = userException.Code;
            }
            catch (Exception)
            {
                nResult = -1;
            }

            return nResult;
        }

        /// <summary>
        /// このアプリケーションの FEATURE_BROWSER_EMULATION を削除します。
        /// </summary>
        /// <returns>1:削除した 0:登録がない -1:エラー</returns>
        public static int DeleteFeatureBrowserEmulationRegOfMyApp()
        {
            int nResult = 1;

            try
            {
                using (RegistryKey registryKey =
                    Registry.CurrentUser.OpenSubKey(FEATURE_BROWSER_EMULATION_KEY, true))
                {
                    // A missing key and a missing value both count as nothing registered and give
                    // 0.
                    if (registryKey == null || registryKey.GetValue(MyAppName) == null)
                    {
                        throw new UserExceptionClassLibrary.UserException(0);
                    }
                    registryKey.DeleteValue(MyAppName);
                }
            }
            catch (UserExceptionClassLibrary.UserException userException)
            {
                nResult = userException.Code;
            }
            catch (Exception)
            {
                nResult = -1;
            }

            return nResult;
        }
    }
}

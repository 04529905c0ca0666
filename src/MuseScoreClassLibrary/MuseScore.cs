/*
 * Looks for a MuseScore executable under Program Files and launches it with a file argument. The
 * path properties are recomputed on every read: DefaultPaths lists the candidates,
 * DefaultInstalledPath picks the first one that exists, IsDefaultInstalled tests that result, and
 * Start launches whatever was found.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace MuseScoreClassLibrary {
    public class MuseScore {
        // Default directories and paths
        public static string[] DefaultDirectories {
            // On a 64-bit OS the 32-bit Program Files folder is searched, otherwise the normal
            // one.
            get {
                // 32bit or 64bit OS?
                string pfPath = Environment.GetFolderPath(Environment.Is64BitOperatingSystem ? Environment.SpecialFolder.ProgramFilesX86 : Environment.SpecialFolder.ProgramFiles);

                return new string[] { Path.Combine(pfPath, "MuseScore 2"),  Path.Combine(pfPath, "MuseScore") };
            }
        }

        public static string[] DefaultPaths {
            get {
                // 32bit or 64bit OS?
                string pfPath = Environment.GetFolderPath(Environment.Is64BitOperatingSystem ? Environment.SpecialFolder.ProgramFilesX86 : Environment.SpecialFolder.ProgramFiles);

                return new string[] { Path.Combine(pfPath, @"MuseScore 2\bin\MuseScore.exe"), Path.Combine(pfPath, @"MuseScore\bin\mscore.exe") };
            }
        }

        public static string DefaultInstalledPath {
            get {
                string strDefaultPath = string.Empty;

                // Candidates are checked in array order, so the "MuseScore 2" path wins over the
                // plain "MuseScore" one when both exist; if neither exists the result stays empty.
                foreach (string strPath in DefaultPaths) {
                    if (File.Exists(strPath)) {
                        strDefaultPath = strPath;
                        break;
                    }
                }

                return strDefaultPath;
            }
        }

        // Check default installed
        public static bool IsDefaultInstalled {
            get { return DefaultInstalledPath.Length > 0; }
        } 

        // 外部プログラムの起動
        public static Process Start(string strMidiFileName) {
            Process process = null;

            // Any exception from Process.Start is swallowed, so a null result means the launch
            // failed and callers must check for it.
            try {
                // MuseScore起動
                process = Process.Start(DefaultInstalledPath, strMidiFileName);
            }
            catch (Exception) {
                process = null;
            }

            return process;
        }
    }
}

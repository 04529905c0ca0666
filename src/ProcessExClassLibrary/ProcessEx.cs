/*
 * Wraps a started Process together with a file name, so that disposing the wrapper can also delete
 * that file when DeleteFileOnDispose is set. Either Start overload records the name and keeps the
 * new process. The event properties forward to that process, and Kill stops it and waits for it to
 * exit.
 */
namespace ProcessExClassLibrary
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.IO;

    //
    // クラス名称：プロセス拡張クラス
    //
    public class ProcessEx : IDisposable
    {
        //
        // クラス変数領域の宣言
        //
        public Process Process;

        private bool m_fDeleteFileOnDispose;
        /// <summary>
        /// The file Dispose may delete; each Start call overwrites it, so only the last one counts.
        /// </summary>
        private string m_strFileName = string.Empty;

        //
        // コンストラクタ(説明：オブジェクトの初期化)
        //
        public ProcessEx()
        {
            Process = null;
            m_fDeleteFileOnDispose = false;
            m_strFileName = string.Empty;
        }

        //
        // メソッド名称：プロセス開始処理
        //
        public Process Start(ProcessStartInfo processStartInfo)
        {
            m_strFileName = processStartInfo.FileName;

            // Process.Start can return null when no new process is started, and Kill and Dispose
            // then skip the process.
            return (Process = Process.Start(processStartInfo));
        }

        //
        // メソッド名称：プロセス開始処理
        //
        public Process Start(string strFileName, ProcessStartInfo processStartInfo)
        {
            // The recorded name need not be the program being started, so the file deleted on
            // Dispose can differ from the executable.
            m_strFileName = strFileName;

            return (Process = Process.Start(processStartInfo));
        }

        //
        // プロパティ名称：プロセス終了通知有効処理
        //
        public bool EnableRaisingEvents
        {
            // Valid only between Start and Dispose, since Process is null before and after.
            get { return Process.EnableRaisingEvents; }
            set { Process.EnableRaisingEvents = value; }
        }

        //
        // プロパティ名称：Invoker同期オブジェクト
        //
        public ISynchronizeInvoke SynchronizingObject
        {
            get { return Process.SynchronizingObject; }
            set { Process.SynchronizingObject = value; }
        }

        //
        // プロパティ名称：Dispose時のファイル削除有効処理
        //
        public bool DeleteFileOnDispose
        {
            get { return m_fDeleteFileOnDispose; }
            set { m_fDeleteFileOnDispose = value; }
        }

        //
        // メソッド名称：強制終了処理
        //
        public void Kill()
        {
            bool fKilled = false;

            //
            // プロセスを強制終了する
            //
            try
            {
                //
                // プロセスが存在するか判定する
                //
                if (Process != null)
                {
                    //
                    // プロセスの強制終了処理
                    //
                    Process.Kill();
                    // The finally block waits for exit only after a successful Kill; a failing
                    // Kill is swallowed without waiting. The return above still runs finally.
                    fKilled = true;
                }

                //
                // 正常終了する
                //
                return;
            }

            //
            // 例外を捕捉する
            //
            catch (Exception)
            {
                //
                // 処理なし
                //
            }

            //
            // 後処理を実行する
            //
            finally
            {
                //
                // プロセスが存在するか判定する
                //
                if (Process != null && fKilled)
                {
                    //
                    // プロセス終了待機処理
                    //
                    Process.WaitForExit();
                }
            }
        }

        //
        // メソッド名称：解放処理
        //
        public void Dispose()
        {
            //
            // プロセスが存在するか判定する
            //
            if (Process != null)
            {
                //
                // プロセス解放処理
                //
                Process.Dispose();
                // Nulling the field makes a second Dispose skip the process, while the file step
                // runs on every call.
                Process = null;
            }

            //
            // ファイル削除が有効になっているか判定する
            //
            if (m_fDeleteFileOnDispose && string.IsNullOrEmpty(m_strFileName) == false)
            {
                //
                // ファイルを削除する
                //
                File.Delete(m_strFileName);
            }
        }
    }
}

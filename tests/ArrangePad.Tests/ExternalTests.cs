/*
 * Tests license activation, the update check, the missing-score-viewer dialog, downloading and
 * running a score-program installer, handing a generated SMF to a score viewer, and turning a
 * chord-sheet page into the program's text. Modal dialogs are driven by WhenDialogShown, which
 * hooks Application.Idle so a callback runs once the next modal form opens, and Find locates named
 * controls inside those forms. Network tests point WebRequest.DefaultWebProxy at a local Python
 * server whose first output line is its port. Each test restores the proxy, environment variables,
 * current directory and temp folders in a finally block.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AccompClassLibrary;
using ChildFormClassLibrary;
using DeltaTimeComboBoxClassLibrary;
using FormErrorMsgOfExternalToolClassLibrary;
using FormErrorMsgOfUpdateClassLibrary;
using FormExClassLibrary;
using FormInstallMuseScoreClassLibrary;
using JtmClassLibrary;
using LicenseActivationClassLibrary;
using MiddleCComboBoxClassLibrary;
using MidiOutClassLibrary;
using MidiPlayerParentFormClassLibrary;
using MidiPlayExClassLibrary;
using SaveSmfDialogClassLibrary;
using Xunit;

namespace ArrangePad.Tests
{
    // ライセンス、アップデートの確認、外部ツール (楽譜の表示)。MIDI プレイヤーは MIDI デバイス (stubs/winmm) を使う。
    [Collection("MidiDevice")]
    public class ExternalTests
    {
        // 次に開くモーダル ダイアログ (over の上に開くもの) が表示されたら、act を行う
        static void WhenDialogShown(Action<Form> act, Form over = null)
        {
            // The handler is declared before it is assigned so the lambda can refer to itself and
            // unsubscribe.
            EventHandler idle = null;
            idle = (sender, e) =>
            {
                // Takes the last visible modal form other than over, so a nested callback can wait
                // for a dialog opened on top of the one already being handled instead of matching
                // that one again.
                Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible && f != over);
                if (form == null) return;
                // Unsubscribing before act makes the callback run once; act opens or closes
                // dialogs, which raises more Idle events and would otherwise call act again.
                Application.Idle -= idle;
                act(form);
            };
            Application.Idle += idle;
        }

        /// <summary>
        /// Searches all descendants by name; Single throws if none or several match, so a renamed
        /// control fails the test at once.
        /// </summary>
        static T Find<T>(Form form, string strName) where T : Control
        {
            return (T)form.Controls.Find(strName, true).Single();
        }

        // ライセンスキーを入れずに認証すると、認証のウインドウがそう言い、プログラムは無料版のまま
        [Fact]
        public void LicenceActivationWithoutAKeyGetsItsMessageAndTheProgramStaysFree()
        {
            // Filled in by the nested callback; if no message box appears it stays null and the
            // Trim below throws.
            string strMsg = null;
            WhenDialogShown(form =>
            {
                // Registered with the activation form as over, so it fires on the message box that
                // the activate button opens and not on the activation form itself.
                WhenDialogShown(box =>
                {
                    // Reads the box's text through reflection from the non-public instance field
                    // msgbox_text; if that field is absent, GetField returns null and the call
                    // throws.
                    strMsg = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                    box.Close();
                }, form);
                // Activate is clicked first so its message box opens and is closed by the nested
                // callback; cancel then closes the activation form so Activate below can return.
                Find<Button>(form, "m_ButtonActivateLicense").PerformClick();
                Find<Button>(form, "m_CancelButton").PerformClick();
            });
            // Activate blocks in the form's modal loop, where the callbacks above run; after
            // cancel it is expected to return false.
            Assert.False(LicenseActivation.Activate((IWin32Window)null));
            Assert.Equal("ライセンスキーを入力してください。", strMsg.Trim());

            LicenseActivation.Activate(out bool fFreeVersion);
            Assert.True(fFreeVersion);
        }

        // stubs/ のスタンドイン
        static string Stub(string strPath)
        {
            // Walks up parent folders from the base directory until one holds stubs/strPath; if
            // none does, GetDirectoryName eventually yields null and Path.Combine throws.
            string strDir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(strDir, "stubs", strPath))) strDir = Path.GetDirectoryName(strDir);
            return Path.Combine(strDir, "stubs", strPath);
        }

        // 更新サーバーのスタンドイン (stubs/updateserver) が、root のファイルで答える
        static Process StartUpdateServer(string strRoot, out int nPort)
        {
            // Port 0 lets the server pick a free port; output is redirected so the port can be
            // read and the request log on stderr checked later.
            Process process = Process.Start(new ProcessStartInfo("python3",
                "\"" + Stub("updateserver/updateserver.py") + "\" --port 0 --root \"" + strRoot + "\"")
                { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
            // Blocks until the server prints its first line; int.Parse throws unless that line is
            // the port number.
            nPort = int.Parse(process.StandardOutput.ReadLine());
            return process;
        }

        [Theory]
        [InlineData("99.0.0.0", "最新のアップデートが提供されています。( Ver ")]
        [InlineData("0.0.0.0", "最新バージョンを使用しています。( Ver ")]
        [InlineData(null, "アップデートをチェック中にエラーが発生しました。")]
        public void UpdateCheckTellsANewerVersionFromTheServersAnswer(string strWebVersion, string strExpected)
        {
            // A unique folder per run keeps the cases from sharing files.
            string strRoot = Path.Combine(Path.GetTempPath(), "ArrangePadUpdate" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(strRoot, "www.arrangepad.example/publish"));
            File.WriteAllText(Path.Combine(strRoot, "www.arrangepad.example/publish/ArrangePad.application"),
                "<assembly xmlns=\"urn:schemas-microsoft-com:asm.v1\"><dependency><dependentAssembly><assemblyIdentity name=\"" +
                Path.GetFileName(Application.ExecutablePath) + "\" version=\"" + strWebVersion + "\" /></dependentAssembly></dependency></assembly>");
            Process server = null;
            int nPort;
            if (strWebVersion != null)
            {
                server = StartUpdateServer(strRoot, out nPort);
            }
            else
            {
                // Binding port 0 and stopping at once gives a port with no listener, so the proxy
                // connection is refused.
                var listener = new TcpListener(IPAddress.Loopback, 0);      // 誰も待っていないポート
                listener.Start();
                nPort = ((IPEndPoint)listener.LocalEndpoint).Port;
                listener.Stop();
            }
            IWebProxy defaultProxy = WebRequest.DefaultWebProxy;
            try
            {
                // Requests now go to the local server, which answers from strRoot; the host folder
                // under strRoot matches the requested host.
                WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", nPort);
                using (var form = new FormErrorMsgOfUpdate())
                {
                    form.Show();
                    Label label = Find<Label>(form, "m_LabelUpdateInfo");
                    // Pumps messages until the label leaves its checking text, for at most 200 ×
                    // 50 ms = 10 seconds.
                    for (int i = 0; i < 200 && label.Text == "アップデートをチェック中..."; i++)
                    {
                        Application.DoEvents();
                        Thread.Sleep(50);
                    }
                    Assert.StartsWith(strExpected, label.Text);
                    // The error is shown in red, the other answers in the normal control text
                    // color.
                    Assert.Equal(strWebVersion == null ? Color.Red : SystemColors.ControlText, label.ForeColor);
                }
            }
            finally
            {
                WebRequest.DefaultWebProxy = defaultProxy;
                if (server != null) server.Kill();
                Directory.Delete(strRoot, true);
            }
        }

        [Fact]
        public void MissingScoreViewerOffersToSetOneOrInstallMuseScore()
        {
            // Starts true so the assertion fails if the dialog never appears and the callback
            // never runs.
            bool fDispByMuseScoreEnabled = true;
            string strMsg = null;
            WhenDialogShown(form =>
            {
                fDispByMuseScoreEnabled = Find<RadioButton>(form, "m_RadioButtonDispScoreByMuseScore").Enabled;
                strMsg = Find<Label>(form, "m_LabelErrorMsgOfExternalTool").Text;
                // Choosing the set-tool option and pressing OK is what makes ShowDialog return
                // SetExternalTool.
                Find<RadioButton>(form, "m_RadioButtonSetExternalTool").Checked = true;
                Find<Button>(form, "m_OkButton").PerformClick();
            });
            using (var form = new FormErrorMsgOfExternalTool())
            {
                Assert.Equal(FormErrorMsgOfExternalToolResult.SetExternalTool, form.ShowDialog(null, "楽譜を表示するための外部ツールが設定されていません。"));
            }
            Assert.False(fDispByMuseScoreEnabled);
            Assert.Equal("楽譜を表示するための外部ツールが設定されていません。", strMsg);
        }

        // MuseScore のインストーラを TLS でダウンロードして起動する (msiexec は stubs/msiexec、証明書は更新サーバーのスタンドインのもの)
        [Fact]
        public void MuseScoreInstallerDownloadsTheSetupOverTlsAndRunsIt()
        {
            // This one folder holds the certificate trust settings and is also the working
            // directory where the installer's output is checked.
            string strDir = Path.Combine(Path.GetTempPath(), "ArrangePadInstall" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(strDir);
            string strConfigHome = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            string strPath = Environment.GetEnvironmentVariable("PATH");
            string strCurrentDirectory = Environment.CurrentDirectory;
            IWebProxy defaultProxy = WebRequest.DefaultWebProxy;
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", strDir);     // スタンドインの証明書を信頼する設定はここに
            // cert-sync --user records the server's certificate in the user store under
            // XDG_CONFIG_HOME so the TLS download trusts the local server; WaitForExit makes sure
            // this is done before the form downloads.
            Process.Start(new ProcessStartInfo("cert-sync", "--user \"" + Stub("updateserver/cert.pem") + "\"") { UseShellExecute = false, RedirectStandardOutput = true }).WaitForExit();
            Process server = StartUpdateServer(Path.Combine(Path.GetDirectoryName(Stub("updateserver/cert.pem")), "site"), out int nPort);
            try
            {
                WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", nPort);
                // Putting the stub msiexec folder first makes the installer run find it; ':' is
                // the Unix path separator.
                Environment.SetEnvironmentVariable("PATH", Path.GetDirectoryName(Stub("msiexec/msiexec")) + ":" + strPath);
                Environment.CurrentDirectory = strDir;
                using (var form = new FormInstallMuseScore())
                using (var timer = new System.Windows.Forms.Timer { Interval = 30000 })
                {
                    // Closing the form after 30 seconds ends the modal loop, so a stalled download
                    // cannot hang the test.
                    timer.Tick += (sender, e) => form.Close();
                    timer.Start();
                    Assert.Equal(DialogResult.OK, form.ShowDialog(null));
                }
                Assert.True(File.Exists(Path.Combine(strDir, "MuseScore/bin/mscore.exe")));
                // The server is killed before ReadToEnd so stderr reaches its end; a CONNECT line
                // answered 200 shows the download went through the proxy as a tunnel to port 443.
                server.Kill();
                Assert.Contains("\"CONNECT www.downloads.example:443 HTTP/1.1\" 200", server.StandardError.ReadToEnd());
            }
            finally
            {
                WebRequest.DefaultWebProxy = defaultProxy;
                Environment.CurrentDirectory = strCurrentDirectory;
                Environment.SetEnvironmentVariable("PATH", strPath);
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", strConfigHome);
                // The server may already be killed above, so HasExited avoids killing it twice.
                if (!server.HasExited) server.Kill();
                Directory.Delete(strDir, true);
            }
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void ShowScoreHandsTheArrangementToTheScoreViewerOrShowsTheError(bool fViewerExists)
        {
            string strDir = Path.Combine(Path.GetTempPath(), "ArrangePadScore" + Guid.NewGuid().ToString("N"));
            string strLog = Path.Combine(strDir, "scoreviewer.log");
            Directory.CreateDirectory(strDir);
            // The score viewer script writes its arguments to the file named here; the assertions
            // read that file.
            Environment.SetEnvironmentVariable("SCOREVIEWER_LOG", strLog);
            SynchronizationContext savedContext = SynchronizationContext.Current;
            // A Windows Forms context makes completion events from CreateSmf's background work
            // post back to this thread, where DoEvents delivers them; the old context is restored
            // in finally.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            var parent = new FormEx { IsMdiContainer = true };
            var child = new ChildForm();
            var midiPlayEx = new MidiPlayEx();
            var saveSmfDialog = new SaveSmfDialog();
            try
            {
                // 文書のコードトラックから、アレンジ (コードのみ) の一時 SMF を作る
                parent.Show();
                child.Show(parent);
                CreateSmfWorkCompletedEventArgs completed = null;
                parent.MdiChildCreateSmfWorkCompleted += (sender, e) => completed = e;
                // A one-note melody track and a chord track with a C chord of 1920 ticks.
                child.BodyText = "Track1\nDo5 1920\nChordTrack\nC 1920";
                // Expected to return 1; the file names arrive later through
                // MdiChildCreateSmfWorkCompleted.
                Assert.Equal(1, child.CreateSmf(string.Empty, MusicalTime.QuadrupleTime, "コードのみ", new AccompChordItemChordOnly(), TimeBase.Tick480, MiddleC.C4, 0));
                // Waits at most 1000 × 10 ms = 10 seconds; if the work never completes, completed
                // stays null and the Show call below throws.
                for (int i = 0; i < 1000 && completed == null; i++) { Application.DoEvents(); Thread.Sleep(10); }

                using (var player = new MidiPlayerParentForm(ref midiPlayEx, ref saveSmfDialog))
                {
                    // Without a viewer, the path names a file that does not exist in the temp
                    // folder, so the error dialog opens.
                    player.DispScoreTool = fViewerExists ? Stub("scoreviewer/scoreviewer") : Path.Combine(strDir, "mscore");
                    // Empty entries in SmfNames are dropped before they reach the player.
                    player.Show(parent, "曲", completed.SmfNames.Where(f => f.Length > 0).ToArray(), "コードのみ");
                    string strMsg = null;
                    if (!fViewerExists)
                    {
                        WhenDialogShown(form =>
                        {
                            strMsg = Find<Label>(form, "m_LabelErrorMsgOfExternalTool").Text;
                            Find<Button>(form, "m_CancelButton").PerformClick();
                        });
                    }
                    Find<Button>(player, "m_ButtonDispScore").PerformClick();
                    // Only the viewer case waits, for up to 5 seconds, for the log file to appear.
                    for (int i = 0; i < 500 && fViewerExists && !File.Exists(strLog); i++) { Application.DoEvents(); Thread.Sleep(10); }

                    // The log is split on tabs and its second field is skipped, so only the passed
                    // path and the file's leading bytes are compared.
                    if (fViewerExists)
                    {
                        // 楽譜ツールに渡されるのは、一時ファイルの先頭 "tsmf" を除いた SMF
                        Assert.Equal(new[] { Path.Combine(Path.GetTempPath(), "曲(コードのみ)(1).mid"), "MThd" },
                            File.ReadAllText(strLog).TrimEnd('\n').Split('\t').Where((x, i) => i != 1));
                    }
                    else
                    {
                        // The error text is a fixed message, a newline, then the configured tool
                        // path.
                        Assert.Equal("楽譜を表示するための外部ツールが見つかりません。" + Environment.NewLine + Path.Combine(strDir, "mscore"), strMsg);
                        Assert.False(File.Exists(strLog));
                    }
                }
            }
            finally
            {
                midiPlayEx.Dispose();
                child.Reset();
                parent.Close();
                parent.Dispose();
                SynchronizationContext.SetSynchronizationContext(savedContext);
                Environment.SetEnvironmentVariable("SCOREVIEWER_LOG", null);
                Directory.Delete(strDir, true);
            }
        }

        // J-Total Music のコード譜ページ (WebBrowser の文書から読んだ内容)
        class JtmPage : Jtm
        {
            /// <summary>
            /// Fills the protected fields that Jtm reads, as if they came from a page.
            /// </summary>
            public JtmPage(string strBodyText)
            {
                m_strDocumentTitle = "桜の歌（山田太郎）";
                m_strSongTitle = "桜の歌";
                m_strArtistName = "山田太郎";
                m_strBodyText = strBodyText;
            }
        }

        [Fact]
        public void ChordSheetPageBecomesArrangePadText()
        {
            var page = new JtmPage(string.Join("\r\n", "桜の歌", "歌：山田太郎", "Original Key：C", "",
                "C   G   Am   F", "春の 風が ふいて", "Dm7  G7  (N.C.)", "", "", "", "", "", "", "", "", "(C)山田太郎"));
            Assert.True(page.IsChordSheet);
            // Lines are split on '\n' and trimmed of '\r' so the result can be compared whichever
            // line ending GetText uses.
            var strLines = page.GetText(480, true, 120, true, GmProgram.AcousticGrandPiano).Split('\n').Select(l => l.TrimEnd('\r'));
            Assert.Equal(new[] { "//桜の歌", "//Original Key：C", "Tempo = 120 //テンポを BPM = 120 に設定します。", "ChordTrack",
                "Tone = 1 //音色を Acoustic Grand Piano に設定します。", "C 480 G 480 Am 480 F 480 ", "//春の 風が ふいて", "Dm7 480 G7 480 NC 480 " },
                strLines.Where(l => l.Length > 0));
            // A body without the chord-sheet layout is not recognized as one.
            Assert.False(new JtmPage("ほかのページ").IsChordSheet);
        }
    }
}

/*
 * Shows a modal dialog that downloads an installer package into a temporary folder, runs it with
 * msiexec, and closes with OK when the installer process exits. The load handler starts the
 * asynchronous download, and progress events update the status label. The completion handler
 * either launches the installer or, on error or cancel, deletes the downloaded file. ShowDialog
 * starts a timer that slides a red marker along a coral line. Closing the form cancels the
 * download, kills a started installer and stops the timer, and Dispose releases these objects.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Deployment.Application;
using System.Net;
using System.Windows.Forms;
using System.Diagnostics;
using FormExClassLibrary;
using ProcessExClassLibrary;
using UserExceptionClassLibrary;
using Project.Properties;

namespace FormInstallMuseScoreClassLibrary {

    // ---------------------------------------------------------------------------
    // MuseScore のインストールのためのフォームクラス
    // ---------------------------------------------------------------------------
    public class FormInstallMuseScore : FormEx {
        /// <summary>
        /// Created in the load handler and null until then, so the closing handler and Dispose test
        /// it before use.
        /// </summary>
        private WebClient m_WebClient;
        /// <summary>
        /// Set only after a download completes with no error or cancel, so a non-null value means
        /// the installer was started.
        /// </summary>
        private ProcessEx m_Process;
        private Timer m_Timer;
        /// <summary>
        /// Current step of the moving marker, cycling from 0 to 28.
        /// </summary>
        private int m_nShortLineLocationIndex;
        private IContainer components;
        private Label m_LabelLineShort;
        private Label m_LabelLineLong;
        private Label m_LabelInstalling;
        private Button m_CancelButton;
        private PictureBox m_PictureBoxMuseScoreIcon;
        private string m_strMuseScoreSetupLocalDirectory = string.Empty;
        private string m_strMuseScoreSetupLocalPath = string.Empty;

        // コンストラクタ
        public FormInstallMuseScore() {
            InitializeComponent();
            // The timer is created in ShowDialog rather than here, so the marker only moves when
            // the form is shown through that overload.
            m_Timer = null;
            m_strMuseScoreSetupLocalDirectory = string.Empty;
            m_strMuseScoreSetupLocalPath = string.Empty;
            m_nShortLineLocationIndex = 0;
        }

        // ダイアログを開く
        public DialogResult ShowDialog(IWin32Window owner) {
            m_Timer = new Timer();
            // A 25 ms interval gives about 40 marker steps per second.
            m_Timer.Interval = 25;
            m_Timer.Tick += new EventHandler(TimerTick);
            m_Timer.Start();
            return base.ShowDialog(owner);
        }

        // ロード時の処理
        private void FormInstallMuseScore_Load(object sender, EventArgs e) {
            ActiveControl = m_CancelButton;
            m_strMuseScoreSetupLocalDirectory = GetTempPath();
            // The setup file name from resources is appended to the chosen temporary folder.
            m_strMuseScoreSetupLocalPath = Path.Combine(m_strMuseScoreSetupLocalDirectory, Resources.MuseScoreSetupFileName);
            // Removes any file left at the same path by an earlier run; File.Delete does nothing
            // when the file is absent.
            File.Delete(m_strMuseScoreSetupLocalPath);
            m_WebClient = new WebClient();
            m_WebClient.DownloadProgressChanged += new DownloadProgressChangedEventHandler(WebClient_DownloadProgressChanged);
            m_WebClient.DownloadFileCompleted += new AsyncCompletedEventHandler(WebClient_DownloadFileCompleted);
            // Downloads asynchronously so the dialog stays responsive; the progress and completion
            // handlers below then update the form's controls.
            m_WebClient.DownloadFileAsync(
                new Uri("https://www.downloads.example/musescore/" + Resources.MuseScoreSetupFileName),
                m_strMuseScoreSetupLocalPath
            );
        }

        // テンポラリディレクトリを取得
        private string GetTempPath() {
            string strPath = string.Empty;

            // A missing directory or any exception from Path.GetTempPath sends control to the
            // fallback in the catch block.
            try {
                // テンポラリディレクトリを優先的に取得しようと試みる
                if (!Directory.Exists(strPath = Path.GetTempPath())) {
                    throw new UserException(-1);
                }
            } catch (Exception) {
                // テンポラリディレクトリを取得出来なかった場合は、アプリケーションのカレントディレクトリ
                // ( アプリケーションのインストール先ディレクトリ ) を、テンポラリディレクトリとする
                strPath = ApplicationDeployment.IsNetworkDeployed
                    ? ApplicationDeployment.CurrentDeployment.DataDirectory
                    : Application.StartupPath
                ;
            }
            // Returns the temporary path, or else the deployment data directory for a network
            // deployment, or else the executable's folder.
            return strPath;
        }

        // ダウンロードの進捗状況表示の更新
        private void WebClient_DownloadProgressChanged(object sender, System.Net.DownloadProgressChangedEventArgs e) {
            // ProgressPercentage runs from 0 to 100, so at 42 the label ends with "( 42 % )".
            m_LabelInstalling.Text = "MuseScore をダウンロード中... " + string.Format("( {0} % )", e.ProgressPercentage);
        }

        // ダウンロードの完了時の処理
        private void WebClient_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e) {
            // The cancel button sets DialogResult to Cancel, so a download that finishes after the
            // user cancelled goes straight to cleanup and never starts the installer.
            try {
                // ダウンロード処理が既にキャンセルされている場合
                if (DialogResult == DialogResult.Cancel) {
                    throw new UserException(-1);
                }
                // ダウンロードがエラーまたはキャンセルで終了した場合
                if (e.Error != null || e.Cancelled) {
                    // CancelAsync from the closing handler also ends up here, because the event
                    // reports Cancelled as true.
                    throw new UserException(-1);
                }
                // 左下のラベルの表示を更新
                m_LabelInstalling.Text = "MuseScore をインストール中...";
                // キャンセルボタンを無効化
                m_CancelButton.Enabled = false;
                // MuseScore のインストーラ起動準備
                var psi = new ProcessStartInfo();
                psi.FileName = "msiexec";
                // The path is quoted so that a temporary folder containing spaces is passed to /i
                // as one argument.
                psi.Arguments = "/i \"" + m_strMuseScoreSetupLocalPath + "\"";
                // MuseScore のインストーラ起動
                m_Process = new ProcessEx();
                m_Process.Start(m_strMuseScoreSetupLocalPath, psi);
                // MuseScore のインストーラ終了時に発生するイベントを有効化
                m_Process.EnableRaisingEvents = true;
                // Exited is then raised on this form's thread, so Process_Exited can set
                // DialogResult directly.
                m_Process.SynchronizingObject = this;
                m_Process.DeleteFileOnDispose = true;
                // イベント処理関数の登録
                m_Process.Process.Exited += new EventHandler(Process_Exited);
            } catch (Exception) {
                // 後片付け
                File.Delete(m_strMuseScoreSetupLocalPath);
            }
        }

        // MuseScore のインストーラ終了時に発生するイベント処理関数
        private void Process_Exited(object sender, EventArgs e) {
            // ダウンロード処理がキャンセルされていなければ、ダイアログ終了
            if (DialogResult != DialogResult.Cancel) {
                // Assigning a value other than None closes the modal dialog, and ShowDialog
                // returns OK.
                DialogResult = DialogResult.OK;
            }
        }

        // 左下イメージ下線のずずー処理イベント
        private void TimerTick(object sender, EventArgs e) {
            // Positions run from 0 to 28. With the 32 px short label, each step is 8 px, so the
            // offset goes from 0 to 224. Since 224 + 32 = 256, the marker's right edge reaches the
            // end of the long line before wrapping back to the start.
            m_nShortLineLocationIndex = (m_nShortLineLocationIndex + 1) % 29;
            m_LabelLineShort.Left = m_LabelLineLong.Left
                + m_nShortLineLocationIndex * (m_LabelLineShort.Width / 4)
            ;
        }

        // X が押されたときに発生するイベント ( ダイアログを閉じる要求 )
        private void FormInstallMuseScore_FormClosing(object sender, FormClosingEventArgs e) {
            // ダウンロード処理がまだ出来ていない場合は、キャンセル
            if (m_WebClient != null) {
                // The completion handler then sees the cancel and deletes the partial file.
                m_WebClient.CancelAsync();
            }
            // インストールが始まっている場合は、インストールを強制終了
            if (m_Process != null) {
                // Stops the installer if the user closes the dialog while it is running.
                m_Process.Kill();
            }
            // 左下イメージ下線のずずー処理強制終了
            if (m_Timer != null) {
                m_Timer.Stop();
            }
        }

        // フォームのイメージの描画で発生するイベント
        private void FormInstallMuseScore_Paint(object sender, PaintEventArgs e) {
            // MuseScore の 32 ピクセル アイコンを描画
            e.Graphics.DrawIcon(Resources.MuseScore32Icon,
                m_PictureBoxMuseScoreIcon.Left,
                m_PictureBoxMuseScoreIcon.Top
            );
        }

        // リソースの解放
        protected override void Dispose(bool disposing) {
            // Only managed components are released; with disposing false, only the base class
            // cleans up.
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
                if (m_WebClient != null) {
                    m_WebClient.Dispose();
                }
                if (m_Process != null) {
                    m_Process.Dispose();
                }
                if (m_Timer != null) {
                    m_Timer.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        // コントロールの初期化
        private void InitializeComponent() {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormInstallMuseScore));
            m_LabelLineShort = new Label();
            m_LabelLineLong = new Label();
            m_LabelInstalling = new Label();
            m_CancelButton = new Button();
            m_PictureBoxMuseScoreIcon = new PictureBox();
            ((ISupportInitialize)m_PictureBoxMuseScoreIcon).BeginInit();
            SuspendLayout();
            // m_LabelLineShort
            m_LabelLineShort.BackColor = Color.Red;
            m_LabelLineShort.Location = new Point(65, 48);
            m_LabelLineShort.Name = "m_LabelLineShort";
            m_LabelLineShort.Size = new Size(32, 2);
            m_LabelLineShort.TabIndex = 31;
            // m_LabelLineLong
            m_LabelLineLong.BackColor = Color.Coral;
            m_LabelLineLong.Location = new Point(65, 48);
            m_LabelLineLong.Name = "m_LabelLineLong";
            m_LabelLineLong.Size = new Size(256, 2);
            m_LabelLineLong.TabIndex = 30;
            // m_LabelInstalling
            m_LabelInstalling.AutoSize = true;
            m_LabelInstalling.Location = new Point(62, 24);
            m_LabelInstalling.Name = "m_LabelInstalling";
            m_LabelInstalling.Size = new Size(183, 12);
            m_LabelInstalling.TabIndex = 32;
            m_LabelInstalling.Text = "MuseScore をダウンロード中... ( 0 % )";
            // m_CancelButton
            m_CancelButton.DialogResult = DialogResult.Cancel;
            m_CancelButton.Location = new Point(143, 70);
            m_CancelButton.Name = "m_CancelButton";
            m_CancelButton.Size = new Size(100, 22);
            m_CancelButton.TabIndex = 33;
            m_CancelButton.Text = "キャンセル";
            m_CancelButton.UseVisualStyleBackColor = true;
            // m_PictureBoxMuseScoreIcon
            m_PictureBoxMuseScoreIcon.Image = (Image)resources.GetObject("m_PictureBoxMuseScoreIcon.Image");
            m_PictureBoxMuseScoreIcon.Location = new Point(16, 12);
            m_PictureBoxMuseScoreIcon.Name = "m_PictureBoxMuseScoreIcon";
            m_PictureBoxMuseScoreIcon.Size = new Size(32, 32);
            m_PictureBoxMuseScoreIcon.SizeMode = PictureBoxSizeMode.AutoSize;
            m_PictureBoxMuseScoreIcon.TabIndex = 0;
            m_PictureBoxMuseScoreIcon.TabStop = false;
            m_PictureBoxMuseScoreIcon.Visible = false;
            // FormInstallMuseScore
            AcceptButton = m_CancelButton;
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = m_CancelButton;
            ClientSize = new Size(386, 104);
            Controls.Add(m_CancelButton);
            Controls.Add(m_LabelInstalling);
            Controls.Add(m_LabelLineShort);
            Controls.Add(m_LabelLineLong);
            Controls.Add(m_PictureBoxMuseScoreIcon);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormInstallMuseScore";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "無料楽譜作成ソフト MuseScore のインストール";
            FormClosing += new FormClosingEventHandler(FormInstallMuseScore_FormClosing);
            Load += new EventHandler(FormInstallMuseScore_Load);
            Paint += new PaintEventHandler(FormInstallMuseScore_Paint);
            ((ISupportInitialize)m_PictureBoxMuseScoreIcon).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}

/*
 * Hosts a web browser in an MDI child window for browsing a chord-sheet download site and turning
 * the shown page into chord text. Browser events drive the status strip and toolbar: Navigating
 * shows the address and resets the progress bar, ProgressChanged moves it, Navigated sets the
 * title and hides it, and DocumentCompleted updates back and forward. The get button checks the
 * delta time from the toolbar combo box, hands the browser to the site object, and sends the
 * resulting title and text, built with the stored tempo and tone settings, to the parent as a
 * create notification.
 */
using System;
using System.Windows.Forms;

using UserExceptionClassLibrary;
using ChordSheetDownloadSiteClassLibrary;
using MidiOutClassLibrary;

namespace WebBrowserFormClassLibrary
{
    public partial class WebBrowserForm : FormExClassLibrary.FormEx
    {
        /// <summary>
        /// Null until assigned; Navigate(), the top-page button and the get button all dereference
        /// it.
        /// </summary>
        private ChordSheetDownloadSite m_ChordSheetDownloadSite;
        private bool m_fInsertTempoCommand;
        private int m_nInsertTempo;
        private bool m_fInsertToneCommand;
        private GmProgram m_GmProgram;

        public WebBrowserForm(
            bool fInsertTempoCommand, int nInsertTempo,
            bool fInsertToneCommand, GmProgram gmProgram)
        {
            // Designer controls must exist before the lines below touch the status label.
            InitializeComponent();

            // コードシートのダウンロードサイト
            m_ChordSheetDownloadSite = null;

            // ステータスストリップに表示するメッセージをクリアする。
            m_MessageLabelInStatusStrip.Text = string.Empty;

            // コード譜取得時に、テンポコマンドの挿入を行うかどうか
            InsertTempoCommand = fInsertTempoCommand;

            // コード譜取得時に挿入するテンポ
            InsertTempo = nInsertTempo;

            // コード譜取得時に、GM_ON、TONEコマンドの挿入を行うかどうか
            InsertToneCommand = fInsertToneCommand;

            // コード譜取得時に挿入するプログラムを設定する。
            GmProgram = gmProgram;
        }

        /// <summary>
        /// コードシートのダウンロードサイト
        /// </summary>
        public ChordSheetDownloadSite ChordSheetDownloadSite
        {
            set
            {
                m_ChordSheetDownloadSite = value;

                // コード譜のダウンロードサイトのページでなければ、トップページとコード譜の取得はできない。
                m_TopPageToolStripButtonInToolStrip.Enabled = (value != null);
                // Both buttons use the site, so their enabled state follows whether one is
                // assigned.
                m_ToolStripButtonGetChordSheetInToolStrip.Enabled = (value != null);
            }
            get { return m_ChordSheetDownloadSite; }
        }

        /// <summary>
        /// コード譜のタイムベース
        /// </summary>
        public DeltaTimeComboBoxClassLibrary.TimeBase TimeBase
        {
            get
            {
                 return m_DeltaTimeComboBoxInToolStrip.TimeBase;
            }
            set
            {
                m_DeltaTimeComboBoxInToolStrip.TimeBase = value;                
                // The selection is set after TimeBase, so it picks from the list as it stands
                // under the new time base.
                m_DeltaTimeComboBoxInToolStrip.SelectedIndex = 7;                
            }
        }

        /// <summary>
        /// コード譜取得時に、テンポコマンドの挿入を行うかどうか
        /// </summary>
        public bool InsertTempoCommand
        {
            get { return m_fInsertTempoCommand; }
            set { m_fInsertTempoCommand = value; }
        }

        /// <summary>
        /// コード譜取得時に挿入するテンポ
        /// </summary>
        public int InsertTempo
        {
            get { return m_nInsertTempo; }
            set
            {
                // Clamped to 1 through 1024: for example, 2000 is stored as 1024 and 0 or any
                // negative value as 1, so GetText never receives a tempo outside that range.
                if (value > 1024)
                {
                    value = 1024;
                }
                if (value < 1)
                {
                    value = 1;
                }
                m_nInsertTempo = value;
            }
        }

        /// <summary>
        /// コード譜取得時に、プログラムコマンドの挿入を行うかどうか
        /// </summary>
        public bool InsertToneCommand
        {
            get { return m_fInsertToneCommand; }
            set { m_fInsertToneCommand = value; }
        }

        /// <summary>
        /// コード譜取得時に挿入するプログラムを設定する。
        /// </summary>
        public GmProgram GmProgram
        {
            get { return m_GmProgram; }
            set { m_GmProgram = value; }
        }

        /// <summary>
        /// アプリケーション本体のマルチウィンドウの下に表示する
        /// </summary>
        /// <param name="mdiParent">アプリケーション本体</param>
        public void Show(Form mdiParent)
        {
            // MdiParent must be set before Show so the form opens as a child inside the parent
            // window rather than as a top-level one.
            MdiParent = mdiParent;
            Show();
        }

        private void WebBrowserForm_TextChanged(object sender, EventArgs e)
        {
            // Runs whenever Text changes, including when WebBrowser_Navigated copies the page
            // title, so the parent learns of the new caption; any exception from the notification
            // is ignored.
            try
            {
                // 子フォームのタイトルが変更されたことの通知
                base.OnMdiChildCaptionChanged(e);
            }
            catch (Exception ex)
            {
            }
        }

        public void Navigate()
        {
            // Skips the call when the browser already shows the site's address, so a repeat
            // request doesn't reload the page; a null Url means nothing has been loaded yet.
            if ((m_WebBrowser.Url == null) || (!m_WebBrowser.Url.Equals(m_ChordSheetDownloadSite.Url)))
            {
                m_WebBrowser.Navigate(m_ChordSheetDownloadSite.Url);
            }
        }

        public void Navigate(string strUrl)
        {
            // Same check as the parameterless overload, against a caller-given address.
            if ((m_WebBrowser.Url == null) || (!m_WebBrowser.Url.Equals(strUrl)))
            {
                m_WebBrowser.Navigate(strUrl);
            }
        }

        /// <summary>
        /// WebBrowser でページの表示が開始されるタイミング
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WebBrowser_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            // ステータスに表示中のメッセージを表示する。
            m_MessageLabelInStatusStrip.Text = e.Url + " を開いています。";

            // プログレスバーを初期化して、表示する
            m_ProgressBarInStatusStrip.Value = 0;
            // The bar is hidden again in WebBrowser_Navigated.
            m_ProgressBarInStatusStrip.Visible = true;
        }

        /// <summary>
        /// WebBrowser でページの表示が進捗したタイミング
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WebBrowser_ProgressChanged(object sender, WebBrowserProgressChangedEventArgs e)
        {
            try
            {
                // WebBrowserControl からプログレス情報の取得
                m_ProgressBarInStatusStrip.Maximum = (int) e.MaximumProgress;
                // Maximum is set first so Value is checked against the new range; a value the bar
                // rejects throws and is dropped by the empty catch, leaving the previous position.
                m_ProgressBarInStatusStrip.Value = (int) e.CurrentProgress;
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// WebBrowser でドキュメントが表示されたタイミング
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void WebBrowser_Navigated(object sender, WebBrowserNavigatedEventArgs e)
        {
            // ドキュメントのタイトルを、アプリケーションウィンドウのタイトルへ設定
            this.Text = m_WebBrowser.DocumentTitle;

            // ステータスに表示中のメッセージを表示する。
            m_MessageLabelInStatusStrip.Text = m_WebBrowser.Url.ToString();

            // プログレスバーを隠す。
            m_ProgressBarInStatusStrip.Visible = false;
        }

        /// <summary>
        /// Back and forward start disabled in the designer and are only enabled here, once a loaded
        /// page gives the browser history to move through.
        /// </summary>
        void WebBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            m_BackToolStripButtonInToolStrip.Enabled = m_WebBrowser.CanGoBack;
            m_ForwardToolStripButtonInToolStrip.Enabled = m_WebBrowser.CanGoForward;
        }

        private void BackToolStripButtonInToolStrip_Click(object sender, EventArgs e)
        {
            m_WebBrowser.GoBack();
        }

        private void ForwardToolStripButtonInToolStrip_Click(object sender, EventArgs e)
        {
            m_WebBrowser.GoForward();
        }

        private void StopToolStripButtonInToolStrip_Click(object sender, EventArgs e)
        {
            m_WebBrowser.Stop();
        }

        private void RenewToolStripButtonInToolStrip_Click(object sender, EventArgs e)
        {
            m_WebBrowser.Refresh();
        }

        private void TopPageToolStripButtonInToolStrip_Click(object sender, EventArgs e)
        {
            // Always navigates to the site's address, even if the browser is already there, unlike
            // Navigate().
            m_WebBrowser.Navigate(m_ChordSheetDownloadSite.Url);
        }

        private void ToolStripButtonGetChordSheetInToolStrip_Click(object sender, EventArgs eventArgs)
        {
            try
            {
                // An empty delta time is an error with a negative code, while a zero value asks
                // the user and, if declined, throws code 0 to stop without a message.
                if (m_DeltaTimeComboBoxInToolStrip.Text.Length == 0)
                {
                    throw new UserException(-1, "コードのデルタタイムが指定されていません。");
                }
                if (m_DeltaTimeComboBoxInToolStrip.Value == 0)
                {
                    if (!YesNoWarMsg("コードのデルタタイムが 0 に設定されています。コード譜の取得を継続してもよろしいですか？"))
                    {
                        throw new UserException(0);
                    }
                }
                
                // IsChordSheet is read only after GetDocument has been given the browser, so this
                // call order must be kept.
                m_ChordSheetDownloadSite.GetDocument(m_WebBrowser);
                if (!m_ChordSheetDownloadSite.IsChordSheet)
                {
                    throw new UserException(-2, "取得するコード譜のページを表示してから、取得ボタンをクリックしてください。");
                }

                // 子フォームの作成要求のイベントを送信する。
                // これに対して、アプリケーション本体で、WebBrowserForm が Create され
                // Show もされるので、この呼び出し以降は、WebBrowserForm は破棄されているか
                // 表示状態とする。
                base.OnMdiChildNotifyCreate(new FormExClassLibrary.NotifyCreateEventArgs(
                    m_ChordSheetDownloadSite.DocumentTitle,
                    m_ChordSheetDownloadSite.GetText(
                        m_DeltaTimeComboBoxInToolStrip.Value,
                        m_fInsertTempoCommand,
                        m_nInsertTempo,
                        m_fInsertToneCommand,
                        m_GmProgram
                        )));
            }
            catch (UserException ex)
            {
                // Only negative codes show a message; code 0 marks the user's own cancellation
                // above and ends silently.
                if (ex.Code < 0)
                {
                    ErrMsg(ex.Message);
                }
            }
            catch (Exception ex)
            {
                // Any other failure, such as one from GetDocument or GetText, is shown with its
                // message appended after a fixed prefix.
                ErrMsg("コード譜を取得中にエラーが発生しました。" + System.Environment.NewLine + ex.Message);
            }
        }

        private void WebBrowserForm_Resize(object sender, EventArgs e)
        {
            // When maximized the 3D border is dropped, and it is restored for any other window
            // state.
            m_ClientPanel.BorderStyle = WindowState == FormWindowState.Maximized
                ? BorderStyle.None : BorderStyle.Fixed3D;
        }
    }
}

/*
 * Opens web pages in the program's own browser window and handles the help menu. Every link
 * handler passes a fixed address to ShowWebBrowserForm. That method builds a WebBrowserForm from
 * the current option settings and this form's TimeBase, shows it owned by this form, and navigates
 * to the converted address. The J-Total Music links also pass a new Jtm site object, while the
 * 楽器.me and help links pass null. The help handlers record user registration, clear FreeVersion
 * after a successful license activation, and check for updates: ClickOnce installs ask the
 * deployment and can update and restart, and other installs show a dialog whose startup "don't
 * show again" choice is kept in m_fShowFormErrorMsgOfUpdate.
 */
using System;
using System.Windows.Forms;
using UserExceptionClassLibrary;

namespace MainFormClassLibrary
{
    /// <summary>
    /// メインフォーム ( リンク、ヘルプ )
    /// </summary>
    public partial class MainForm
    {
        #region 定数
        // J-Total Music
        const string URL_OF_J_TOTAL_MUSIC = "http://music.j-total.net/";
        /// <summary>
        /// Each sub-page address is the base constant plus a relative path with no leading slash,
        /// so it relies on the base ending in "/"; keep that slash if the base is changed.
        /// </summary>
        const string URL_OF_J_TOTAL_MUSIC_SEARCH_ARTIST = URL_OF_J_TOTAL_MUSIC + "a_search/";
        const string URL_OF_J_TOTAL_MUSIC_NEW = URL_OF_J_TOTAL_MUSIC + "new/";
        const string URL_OF_J_TOTAL_MUSIC_RANKING = URL_OF_J_TOTAL_MUSIC + "rank/";

        // 楽器.me
        const string URL_OF_GAKKI_ME = "https://gakufu.gakki.me/";
        /// <summary>
        /// Built the same way as the J-Total Music addresses: the base ending in "/" plus a
        /// relative path.
        /// </summary>
        const string URL_OF_GAKKI_ME_SEARCH_SONG = URL_OF_GAKKI_ME + "search/";
        const string URL_OF_GAKKI_ME_SEARCH_ARTIST = URL_OF_GAKKI_ME + "artist/";
        const string URL_OF_GAKKI_ME_NEW = URL_OF_GAKKI_ME + "new/";
        const string URL_OF_GAKKI_ME_RANKING = URL_OF_GAKKI_ME + "ranking/";
        const string URL_OF_GAKKI_ME_THEME_SONG = URL_OF_GAKKI_ME + "tieup/";
        const string URL_OF_GAKKI_ME_THE_SONG_WOULD_LIKE_TO_PLAY = URL_OF_GAKKI_ME + "pickup/";
        const string URL_OF_GAKKI_ME_FASCINATING_GENRE = URL_OF_GAKKI_ME + "genre/";
        #endregion 定数

        #region Web ブラウザ
        /// <summary>
        /// Web ブラウザ ウインドウを文書と同じ MDI 子ウインドウとして開き、ページを表示します。
        /// コード譜のダウンロード サイトの場合は、表示したコード譜から文書を作成できます。
        /// </summary>
        private void ShowWebBrowserForm(ChordSheetDownloadSiteClassLibrary.ChordSheetDownloadSite chordSheetDownloadSite,
            string strUrl)
        {
            try
            {
                // The option values are read from m_OptionForm each time a window is opened, so
                // each window uses the settings current at that moment.
                WebBrowserFormClassLibrary.WebBrowserForm webBrowserForm = new WebBrowserFormClassLibrary.WebBrowserForm(
                    m_OptionForm.InsertTempoCommand, m_OptionForm.InsertTempo,
                    m_OptionForm.InsertToneCommand, m_OptionForm.GmProgramAtGetChordSheet);

                // The site object and TimeBase are assigned before Show and Navigate; keep this
                // order so the window has them before it appears or loads any page.
                webBrowserForm.ChordSheetDownloadSite = chordSheetDownloadSite;
                webBrowserForm.TimeBase = TimeBase;
                // Show with an owner opens the window modelessly and returns at once, so the main
                // form stays usable while the page loads.
                webBrowserForm.Show(this);
                // The address goes through UrlConverter.Convert rather than straight to Navigate,
                // so callers pass the plain constant or resource string.
                webBrowserForm.Navigate(UrlConverterClassLibrary.UrlConverter.Convert(strUrl));
            }
            catch (Exception exception)
            {
                // The message shows the address as it was passed in, not the converted one. If
                // Navigate is what throws, the window has already been shown and stays open.
                ErrMsg("ページを表示中にエラーが発生しました。" + "\r\n" + strUrl + "\r\n" + exception.Message);
            }
        }

        private void ShowJTotalMusic(string strUrl)
        {
            // A new Jtm object is created for every window opened, so windows do not share one
            // site object.
            ShowWebBrowserForm(new JtmClassLibrary.Jtm(), strUrl);
        }

        private void ShowGakkiMe(string strUrl)
        {
            // A null site opens the page as a plain web page, with no chord-sheet site attached.
            ShowWebBrowserForm(null, strUrl);
        }
        #endregion Web ブラウザ

        #region リンク ( J-Total Music )
        /// <summary>
        /// The menu item, toolbar button, split button and both "top page" items all open the same
        /// base address. Each sub-page has one handler for the main menu and one for the split
        /// button drop-down, and both use the same constant.
        /// </summary>
        private void ToolStripMenuItemLinkToJTotalMusicInMainMenuStrip_Click(object sender, EventArgs e)
        {
            ShowJTotalMusic(URL_OF_J_TOTAL_MUSIC);
        }

        private void ToolStripButtonLinkToJTotalMusic_Click(object sender, EventArgs e)
        {
            ShowJTotalMusic(URL_OF_J_TOTAL_MUSIC);
        }

        private void ToolStripSplitButtonLinkToJTotalMusic_ButtonClick(object sender, EventArgs e)
        {
            ShowJTotalMusic(URL_OF_J_TOTAL_MUSIC);
        }

        private void ToolStripMenuItemTopPageInToolStripMenuItemLinkToJTotalMusicInMainMenuStrip_Click(object sender, EventArgs e)
        {
            ShowJTotalMusic(URL_OF_J_TOTAL_MUSIC);
        }

        private void ToolStripMenuItemTopPageInToolStripSplitButtonLinkToJTotalMusic_Click(object sender, EventArgs e)
        {
            ShowJTotalMusic(URL_OF_J_TOTAL_MUSIC);
        }

        private void ToolStripMenuItemSearchArtistInToolStripMenuItemLinkToJTotalMusicInMainMenuStrip_Click(object sender, EventArgs e)
        {
            ShowJTotalMusic(URL_OF_J_TOTAL_MUSIC_SEARCH_ARTIST);
        }

        private void ToolStripMenuItemSearchArtistInToolStripSplitButtonLinkToJTotalMusic_Click(object sender, EventArgs e)
        {
            ShowJTotalMusic(URL_OF_J_TOTAL_MUSIC_SEARCH_ARTIST);
        }

        private void NewToolStripMenuItemInToolStripMenuItemLinkToJTotalMusicInMainMenuStrip_Click(object sender, EventArgs e)
        {
            ShowJTotalMusic(URL_OF_J_TOTAL_MUSIC_NEW);
        }

        private void NewToolStripMenuItemInToolStripSplitButtonLinkToJTotalMusic_Click(object sender, EventArgs e)
        {
            ShowJTotalMusic(URL_OF_J_TOTAL_MUSIC_NEW);
        }

        private void RankingToolStripMenuItemInToolStripMenuItemLinkToJTotalMusicInMainMenuStrip_Click(object sender, EventArgs e)
        {
            ShowJTotalMusic(URL_OF_J_TOTAL_MUSIC_RANKING);
        }

        private void RankingToolStripMenuItemInToolStripSplitButtonLinkToJTotalMusic_Click(object sender, EventArgs e)
        {
            ShowJTotalMusic(URL_OF_J_TOTAL_MUSIC_RANKING);
        }
        #endregion リンク ( J-Total Music )

        #region リンク ( 楽器.me )
        /// <summary>
        /// Same layout as the J-Total Music handlers: five controls open the top page, and each
        /// sub-page has a main-menu handler and a split-button handler.
        /// </summary>
        private void ToolStripMenuItemLinkToGakkiMeInMainMenuStrip_Click(object sender, EventArgs e)
        {
            ShowGakkiMe(URL_OF_GAKKI_ME);
        }

        private void ToolStripButtonLinkToGakkiMe_Click(object sender, EventArgs e)
        {
            ShowGakkiMe(URL_OF_GAKKI_ME);
        }

        private void ToolStripSplitButtonLinkToGakkiMe_ButtonClick(object sender, EventArgs e)
        {
            ShowGakkiMe(URL_OF_GAKKI_ME);
        }

        private void ToolStripMenuItemTopPageInToolStripMenuItemLinkToGakkiMeInMainMenuStrip_Click(object sender, EventArgs e)
        {
            ShowGakkiMe(URL_OF_GAKKI_ME);
        }

        private void ToolStripMenuItemTopPageInToolStripSplitButtonLinkToGakkiMe_Click(object sender, EventArgs e)
        {
            ShowGakkiMe(URL_OF_GAKKI_ME);
        }

        private void ToolStripMenuItemSearchSongInToolStripMenuItemLinkToGakkiMeInMainMenuStrip_Click(object sender, EventArgs e)
        {
            ShowGakkiMe(URL_OF_GAKKI_ME_SEARCH_SONG);
        }

        private void ToolStripMenuItemSearchSongInToolStripSplitButtonLinkToGakkiMe_Click(object sender, EventArgs e)
        {
            ShowGakkiMe(URL_OF_GAKKI_ME_SEARCH_SONG);
        }

        private void ToolStripMenuItemSearchArtistInToolStripMenuItemLinkToGakkiMeInMainMenuStrip_Click(object sender, EventArgs e)
        {
            ShowGakkiMe(URL_OF_GAKKI_ME_SEARCH_ARTIST);
        }

        private void ToolStripMenuItemSearchArtistInToolStripSplitButtonLinkToGakkiMe_Click(object sender, EventArgs e)
        {
            ShowGakkiMe(URL_OF_GAKKI_ME_SEARCH_ARTIST);
        }

        private void NewToolStripMenuItemInToolStripMenuItemLinkToGakkiMeInMainMenuStrip_Click(object sender, EventArgs e)
        {
            ShowGakkiMe(URL_OF_GAKKI_ME_NEW);
        }

        private void NewToolStripMenuItemInToolStripSplitButtonLinkToGakkiMe_Click(object sender, EventArgs e)
        {
            ShowGakkiMe(URL_OF_GAKKI_ME_NEW);
        }

        private void RankingToolStripMenuItemInToolStripMenuItemLinkToGakkiMeInMainMenuStrip_Click(object sender, EventArgs e)
        {
            ShowGakkiMe(URL_OF_GAKKI_ME_RANKING);
        }

        private void RankingToolStripMenuItemInToolStripSplitButtonLinkToGakkiMe_Click(object sender, EventArgs e)
        {
            ShowGakkiMe(URL_OF_GAKKI_ME_RANKING);
        }

        private void ToolStripMenuItemThemeSongInToolStripMenuItemLinkToGakkiMeInMainMenuStrip_Click(object sender, EventArgs e)
        {
            ShowGakkiMe(URL_OF_GAKKI_ME_THEME_SONG);
        }

        private void ToolStripMenuItemThemeSongInToolStripSplitButtonLinkToGakkiMe_Click(object sender, EventArgs e)
        {
            ShowGakkiMe(URL_OF_GAKKI_ME_THEME_SONG);
        }

        private void ToolStripMenuItemTheSongWouldLikeToPlayInToolStripMenuItemLinkToGakkiMeInMainMenuStrip_Click(object sender, EventArgs e)
        {
            ShowGakkiMe(URL_OF_GAKKI_ME_THE_SONG_WOULD_LIKE_TO_PLAY);
        }

        private void ToolStripMenuItemTheSongWouldLikeToPlayInToolStripSplitButtonLinkToGakkiMe_Click(object sender, EventArgs e)
        {
            ShowGakkiMe(URL_OF_GAKKI_ME_THE_SONG_WOULD_LIKE_TO_PLAY);
        }

        private void ToolStripMenuItemFascinatingGenreInToolStripMenuItemLinkToGakkiMeInMainMenuStrip_Click(object sender, EventArgs e)
        {
            ShowGakkiMe(URL_OF_GAKKI_ME_FASCINATING_GENRE);
        }

        private void ToolStripMenuItemFascinatingGenreInToolStripSplitButtonLinkToGakkiMe_Click(object sender, EventArgs e)
        {
            ShowGakkiMe(URL_OF_GAKKI_ME_FASCINATING_GENRE);
        }
        #endregion リンク ( 楽器.me )

        #region ヘルプ
        private void MenuItemShowHelpDocumentInMainMenuStrip_Click(object sender, EventArgs e)
        {
            // The help, home page and registration addresses come from the project resources, not
            // from the constants above, and open with no site object.
            ShowWebBrowserForm(null, Project.Properties.Resources.HelpPageUrl);
        }

        private void MenuItemShowHomePageInMainMenuStrip_Click(object sender, EventArgs e)
        {
            ShowWebBrowserForm(null, Project.Properties.Resources.HomePageUrl);
        }

        private void MenuItemUserRegistrationInMainMenuStrip_Click(object sender, EventArgs e)
        {
            ShowWebBrowserForm(null, Project.Properties.Resources.UrlUserRegistration);
            // The flag is set once the registration page has been asked for, not after
            // registration is done. It is set even if the page failed, because ShowWebBrowserForm
            // catches its own errors.
            m_fUserRegistration = true;
        }

        private void MenuItemLicenseActivationInMainMenuStrip_Click(object sender, EventArgs e)
        {
            // EX版のライセンスを認証できた場合だけ、EX版になる
            if (LicenseActivationClassLibrary.LicenseActivation.Activate(this))
            {
                // Only a successful activation changes the version; a failed one leaves
                // FreeVersion as it was, and nothing here sets it back to true.
                FreeVersion = false;
            }
        }

        private void MenuItemUpdateInMainMenuStrip_Click(object sender, EventArgs e)
        {
            // false marks a manual check: the "latest version" notice and the error dialog are
            // always shown, and the "don't show again" flag is not touched.
            CheckForUpdate(false);
        }

        /// <summary>
        /// アップデートを確認します。インストーラー版 ( ClickOnce で配置 ) は、最新のバージョンがあれば FormUpdateCheck で
        /// 確認してアップデートします。そうでない場合は、エラーメッセージのウインドウが Web の配置マニフェストで
        /// 最新のバージョンを調べて表示します ( 起動時は、m_fShowFormErrorMsgOfUpdate の場合だけ「今後表示しない」付きで )。
        /// </summary>
        /// <param name="fStartUp">起動時の確認かどうか</param>
        private void CheckForUpdate(bool fStartUp)
        {
            // The ClickOnce branch returns here, so m_fShowFormErrorMsgOfUpdate never applies to
            // it; at startup that branch just stays silent when no update is available.
            if (System.Deployment.Application.ApplicationDeployment.IsNetworkDeployed)
            {
                CheckForUpdateOfNetworkDeployment(fStartUp);
                return;
            }
            // At startup, a user who chose "don't show again" sees nothing. A manual check skips
            // this test and always shows the dialog.
            if (fStartUp && !m_fShowFormErrorMsgOfUpdate)
            {
                return;
            }
            using (FormErrorMsgOfUpdateClassLibrary.FormErrorMsgOfUpdate formErrorMsgOfUpdate =
                new FormErrorMsgOfUpdateClassLibrary.FormErrorMsgOfUpdate(fStartUp))
            {
                // Reads the field m_fFreeVersion directly, whereas license activation sets the
                // FreeVersion property.
                formErrorMsgOfUpdate.FreeVersion = m_fFreeVersion;
                formErrorMsgOfUpdate.ShowDialog(this);
                if (fStartUp)
                {
                    // Only a startup check stores the checkbox. For example, if the box is ticked,
                    // DontShowThisMsgAgain is true and the flag becomes false, so the next startup
                    // returns early above.
                    m_fShowFormErrorMsgOfUpdate = !formErrorMsgOfUpdate.DontShowThisMsgAgain;
                }
            }
        }

        /// <summary>
        /// ClickOnce で配置された場合のアップデートの確認です。
        /// </summary>
        private void CheckForUpdateOfNetworkDeployment(bool fStartUp)
        {
            try
            {
                System.Deployment.Application.ApplicationDeployment applicationDeployment =
                    System.Deployment.Application.ApplicationDeployment.CurrentDeployment;
                // CheckForDetailedUpdate asks the deployment server and can throw, for instance
                // when offline; the catch below reports that.
                System.Deployment.Application.UpdateCheckInfo updateCheckInfo = applicationDeployment.CheckForDetailedUpdate();
                if (!updateCheckInfo.UpdateAvailable)
                {
                    // "No update" is reported only for a manual check, so startup stays quiet.
                    if (!fStartUp)
                    {
                        InfoMsg("最新バージョンを使用しています。");
                    }
                    return;
                }
                using (FormUpdateCheckClassLibrary.FormUpdateCheck formUpdateCheck = new FormUpdateCheckClassLibrary.FormUpdateCheck())
                {
                    formUpdateCheck.CurrentVersion = applicationDeployment.CurrentVersion;
                    formUpdateCheck.AvailableVersion = updateCheckInfo.AvailableVersion;
                    // Only Yes updates. Update installs the new version and Restart relaunches the
                    // program to run it; any other answer leaves the current version running.
                    if (formUpdateCheck.ShowDialog(this) == DialogResult.Yes)
                    {
                        applicationDeployment.Update();
                        Application.Restart();
                    }
                }
            }
            catch (Exception exception)
            {
                // Covers failures from the version query, the dialog, Update and Restart alike.
                ErrMsg("アップデートをチェック中にエラーが発生しました。" + "\r\n" + exception.Message);
            }
        }

        private void AboutMenuItemInMainMenuStrip_Click(object sender, EventArgs e)
        {
            using (AboutFormClassLibrary.AboutForm aboutForm = new AboutFormClassLibrary.AboutForm())
            {
                // The About dialog is shown modally and disposed by the using block when it
                // closes.
                aboutForm.FreeVersion = m_fFreeVersion;
                aboutForm.ShowDialog(this);
            }
        }
        #endregion ヘルプ
    }
}

/*
 * Hosts eight embedded MIDI players that share one MidiPlayEx, and keeps exactly one of them
 * visible at a time. In arrangement mode, a list view at the top holds up to eight generated
 * arrangement files. Each row is tied to the player at the same index, and selecting a row
 * switches to that player. In play-only mode the list is hidden, and a single file loads into
 * whichever player is visible. Saving the selected arrangement and showing its score both copy the
 * item's temp file, skipping its first six bytes. Closing the window only hides it; Dispose
 * deletes the temp files.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using MidiPlayExClassLibrary;
using MidiPlayerFormClassLibrary;
using SaveSmfDialogClassLibrary;
using UserExceptionClassLibrary;
using FreeVersionExceptionClassLibrary;
using FormExClassLibrary;
using SongListViewClassLibrary;
using FormErrorMsgOfFreeVersionClassLibrary;
using FormErrorMsgOfExternalToolClassLibrary;
using FormInstallMuseScoreClassLibrary;
using MuseScoreClassLibrary;

namespace MidiPlayerParentFormClassLibrary
{
    /// <summary>
    /// MidiPlayerParentFormClass の概要の説明です。
    /// </summary>
    public class MidiPlayerParentForm : FormEx
    {
        #region フィールド

        /// <summary>
        /// One player per arrangement slot. Row i of the list view is bound to m_MidiPlayerForms[i]
        /// because Show adds items in array order. All eight are created in the constructor and
        /// stay non-null until Dispose, which ActiveMidiPlayerForm and FormClosing rely on.
        /// </summary>
        private MidiPlayerForm[] m_MidiPlayerForms = new MidiPlayerForm[8];

        /// <summary>
        /// Dialog supplied by the caller. SaveSmf reads its FileName only after ShowDialog returns
        /// something other than Cancel.
        /// </summary>
        private SaveSmfDialog m_SaveSmfDialog;

        /// <summary>
        /// Starts as true. While it is true, ValidateFreeVersionRequirement limits saving and score
        /// display to three arrange styles.
        /// </summary>
        private bool m_fFreeVersion;
        /// <summary>
        /// Path of the external score tool. When it is empty, DispScore falls back to MuseScore's
        /// default installation.
        /// </summary>
        private string m_strDispScoreTool;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// InitializeComponent must run before the players are created, because
        /// ResizeMidiPlayerForms reads m_AccompListView. Resize can fire inside
        /// InitializeComponent, so the loop there skips players that do not exist yet.
        /// </summary>
        public MidiPlayerParentForm(ref MidiPlayEx midiPlayEx, ref SaveSmfDialog saveSmfDialog)
        {
            // InitializeComponent() 呼び出しの後に、初期化処理を追加します。
            InitializeComponent();
            InitializeMidiPlayerForms(ref midiPlayEx);

            m_SaveSmfDialog = saveSmfDialog;

            m_fFreeVersion = true;
            m_strDispScoreTool = string.Empty;
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// フリーバージョンか否か。
        /// </summary>
        public bool FreeVersion
        {
            get { return m_fFreeVersion; }
            set { m_fFreeVersion = value; }
        }

        /// <summary>
        /// ディスプレイ・スコア生成ツール。
        /// </summary>
        public string DispScoreTool
        {
            get { return m_strDispScoreTool; }
            set { m_strDispScoreTool = value; }
        }

        #endregion

        #region 初期化

        // MidiPlayerForms の初期化
        void InitializeMidiPlayerForms(ref MidiPlayEx midiPlayEx)
        {
            // Each player becomes a child control of this form. The same MidiPlayEx reference is
            // passed to all eight.
            for (int i = 0; i < m_MidiPlayerForms.Length; i++)
                Controls.Add(m_MidiPlayerForms[i] = new MidiPlayerForm(ref midiPlayEx));

            // Only the first player is shown at start, so it is the active player until a list row
            // selects another.
            m_MidiPlayerForms[0].Show();
            m_MidiPlayerForms[0].BringToFront();
        }

        // MidiPlayerForms のリサイズ
        void ResizeMidiPlayerForms()
        {
            // Every player gets the same rectangle, since only the visible one matters and
            // switching players then needs no relayout.
            foreach (MidiPlayerForm midiPlayerForm in m_MidiPlayerForms)
            {
                // Mono はフォントに合わせた拡大 ( InitializeComponent の中 ) でもリサイズを通知する。その時はまだ作られていない
                if (midiPlayerForm == null)
                    continue;

                // In arrangement mode the players fill the area below the list. Example: client
                // 598x490 with the list at Top 12, Height 98 gives Location y=110 and size
                // 598x380.
                if (EnabledAccompComponents)
                {
                    midiPlayerForm.Location = new System.Drawing.Point(0, m_AccompListView.Bottom);
                    midiPlayerForm.Size = new System.Drawing.Size(ClientSize.Width, ClientSize.Height - m_AccompListView.Top - m_AccompListView.Height);
                }
                else
                {
                    // In play-only mode each player covers the whole client area.
                    midiPlayerForm.Location = new System.Drawing.Point(0, 0);
                    midiPlayerForm.Size = ClientSize;
                }
            }
        }

        #endregion

        #region MidiPlayerForm

        // アクティブな MidiPlayerForm
        MidiPlayerForm ActiveMidiPlayerForm
        {
            // Returns the first visible player, or null when none is visible. Callers use it
            // inside try blocks, so a null ends in a swallowed exception.
            get
            {
                MidiPlayerForm form = null;
                foreach (MidiPlayerForm midiPlayerForm in m_MidiPlayerForms)
                    if (midiPlayerForm.Visible)
                    {
                        form = midiPlayerForm;
                        break;
                    }
                return form;
            }

            // Stops and hides every player before showing the given one, so no hidden player keeps
            // playing.
            set
            {
                foreach (MidiPlayerForm midiPlayerForm in m_MidiPlayerForms)
                {
                    midiPlayerForm.Stop();
                    midiPlayerForm.Visible = false;
                }

                value.Visible = true;
            }
        }

        // MidiPlayerForm のアクティブ化
        void ActivateMidiPlayerForm(int nTargetIndex)
        {
            // An out-of-range index throws into the empty catch below. Nothing changes and the
            // current player stays visible.
            try
            {
                if (nTargetIndex < 0)
                    throw new UserException(-1);

                if (nTargetIndex >= m_MidiPlayerForms.Length)
                    throw new UserException(-2);

                // Stops every player, the target included, and leaves only the target visible.
                for (int i = 0; i < m_MidiPlayerForms.Length; i++)
                {
                    m_MidiPlayerForms[i].Stop();
                    m_MidiPlayerForms[i].Visible = (i == nTargetIndex);
                }
            }
            catch (Exception)
            {
            }
        }

        #endregion

        #region フォームの有効化

        /// <summary>
        /// One flag switches the list view, the save button and the score button together. The
        /// getter reads only the list's Enabled, which the setter always keeps in step with the
        /// rest.
        /// </summary>
        public bool EnabledAccompComponents
        {
            set
            {
                m_AccompListView.Enabled = m_AccompListView.Visible = m_SaveButton.Enabled = m_SaveButton.Visible = m_ButtonDispScore.Enabled = m_ButtonDispScore.Visible = value;
            }
            get
            {
                return m_AccompListView.Enabled;
            }
        }

        #endregion

        #region パブリック・メソッド

        // MugenUtaCre からの呼び出し
        // アレンジ作成
        // 1～8 個もの「MIDI ファイル専用プレイヤー」を備えた複合プレイヤー
        public void Show(IWin32Window owner, string strTitle,
                         string[] strTempSmfNames, string strArrangeStyle)
        {
            try
            {
                // A window that is already visible is activated rather than shown again.
                if (Visible)
                {
                    Activate();
                }
                else
                {
                    base.Show(owner);
                }

                // The mode is set before the list is cleared and the players resized, so the
                // layout places the players below the list.
                EnabledAccompComponents = true;

                // Deletes the previous items' temp files while their paths can still be reached,
                // then empties the list.
                ClearAccompListViewAllItems();
                ResizeMidiPlayerForms();

                // 編曲リストに項目を登録
                int nCount = 0;
                // Empty names are skipped without using up a slot, and no more than eight rows are
                // added. Example: names {"a", "", "b"} give rows numbered (1) and (2), bound to
                // players 0 and 1.
                foreach (string strTempSmfName in strTempSmfNames)
                {
                    if (strTempSmfName.Length == 0)
                        continue;

                    if (nCount >= m_MidiPlayerForms.Length)
                        break;

                    // Building the item loads its temp file into the bound player through the
                    // item's constructor.
                    m_AccompListView.Items.Add(new AccompListViewItem(
                        string.Format("{0}({1})({2})", strTitle, strArrangeStyle, nCount + 1),
                        strArrangeStyle,
                        strTempSmfName,
                        m_MidiPlayerForms[nCount]));

                    nCount++;
                }

                // Selecting row 0 raises SelectedIndexChanged, which makes player 0 visible. If no
                // row was added this throws, and the catch below leaves the form as it is.
                m_AccompListView.Items[0].Selected = true;
            }
            catch (Exception)
            {
            }
        }

        // MugenUtaCre からの呼び出し
        // 再生のみ
        // 1個だけの「MIDIファイル専用プレイヤー」
        public void Show(IWin32Window owner, string strSmfName)
        {
            try
            {
                if (Visible)
                {
                    Activate();
                }
                else
                {
                    base.Show(owner);
                }

                // Play-only mode hides the list and both buttons, so the player fills the window.
                EnabledAccompComponents = false;

                ClearAccompListViewAllItems();
                ResizeMidiPlayerForms();

                // Loads into whichever player is currently visible, not necessarily player 0.
                ActiveMidiPlayerForm.OpenSmf(strSmfName);
            }
            catch (Exception)
            {
            }
        }

        // MugenUtaCre からの呼び出し
        public void Show(IWin32Window owner)
        {
            // This overload only shows or activates the window. It changes neither the mode nor
            // the list.
            if (Visible)
            {
                Activate();
            }
            else
            {
                base.Show(owner);
            }
        }

        #endregion

        #region イベント・ハンドラ

        // 初回表示の終わり
        private void MidiPlayerParentForm_Shown(object sender, EventArgs e)
        {
            // Centres the window on its owner, so Owner must already be set, as base.Show(owner)
            // does. Example: owner at (100,100), size 800x600, this window 606x530 gives
            // (197,135).
            Location = new System.Drawing.Point(Owner.Location.X + (Owner.Width - Width) / 2, Owner.Location.Y + (Owner.Height - Height) / 2);
            UpdateAccompListView();
            ResizeMidiPlayerForms();
        }

        // Smf を開く
        void OpenSmf(string strSmfName)
        {
            // With unsaved arrangements the user is asked first. Answering No throws code 0, which
            // the empty catch swallows, so nothing is loaded.
            try
            {
                // 未保存の場合
                if (!IsSmfSaved)
                    // 終了の確認
                    if (!YesNoWarMsg("MIDI ファイルの読み込みを続行すると、現在、MIDI プレイヤーに読み込まれているアレンジデータは、すべて破棄されます。" + Environment.NewLine +
                                     "読み込みを続行しますか？"))

                        throw new UserException(0);

                // Switches to play-only mode before loading. The list items are hidden but not
                // cleared, so their temp files remain.
                EnabledAccompComponents = false;
                ResizeMidiPlayerForms();
                ActiveMidiPlayerForm.OpenSmf(strSmfName);
            }
            catch (Exception)
            {
            }
        }

        // 伴奏リストView の更新
        void UpdateAccompListView()
        {
            // Stretches the single column to the list's client width minus 8 pixels, for example
            // 534 to 526.
            m_AccompTitleColumnHeader.Width = m_AccompListView.ClientSize.Width - 8;
        }

        // 伴奏リストView のリサイズ
        private void AccompListView_Resize(object sender, EventArgs e)
        {
            UpdateAccompListView();
        }

        // Drag and Drop の許可
        private void MidiPlayerParentForm_DragEnter(object sender, DragEventArgs e)
        {
            // Only file drops are accepted. Any other data shows the no-drop cursor.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
                e.Effect = DragDropEffects.All;
            else
                e.Effect = DragDropEffects.None;
        }

        // Drag and Drop で開く
        private void MidiPlayerParentForm_DragDrop(object sender, DragEventArgs e)
        {
            // 暫定の処理 => AccompListView_DragDrop
            OpenSmf(((Array)e.Data.GetData(DataFormats.FileDrop, false)).GetValue(0).ToString());
        }

        // 「伴奏リスト view 」の「項目選択」
        private void AccompListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only the first selected index is used, and MultiSelect is off. When the selection
            // clears, SelectedIndices[0] throws and is swallowed, so the current player stays
            // visible.
            try
            {
                // 選択した項目の伴奏MidiPlayerFormを選択
                ActivateMidiPlayerForm(m_AccompListView.SelectedIndices[0]);
            }
            catch (Exception)
            {
            }
        }

        //「伴奏リスト view 」の「ダブルクリック」
        private void AccompListView_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // Plays the visible player, which the preceding click already switched to the
                // clicked row.
                ActiveMidiPlayerForm.Play();
            }
            catch (Exception)
            {
            }
        }

        // リサイズ
        private void MidiPlayerParentForm_Resize(object sender, EventArgs e)
        {
            ResizeMidiPlayerForms();
        }

        // ポップアップ・メニューの「オープン」
        private void ContextMenuStripOnAccompListView_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // With no selected row this cast or index throws, and both menu items keep their
                // previous text.
                AccompListViewItem accompListViewItem = (AccompListViewItem)m_AccompListView.SelectedItems[0];

                // A saved item shows only the file name of its saved path. An unsaved item shows
                // its list text.
                m_SaveMenuItemInContextMenuStripOnAccompListView.Text
                    = ((accompListViewItem.IsSmfSaved ? Path.GetFileName(accompListViewItem.SmfName) : accompListViewItem.Text) + " を保存(&S)");

                m_MenuItemScoreInputInContextMenuStripOnAccompListView.Text
                    = ((accompListViewItem.IsSmfSaved ? Path.GetFileName(accompListViewItem.SmfName) : accompListViewItem.Text) + " の楽譜を表示(&D)");
            }
            catch (Exception)
            {
            }
        }

        #endregion

        #region 内部メソッド

        // 伴奏リストの全項目を削除
        void ClearAccompListViewAllItems()
        {
            // Temp files are deleted before the items are removed, because Clear discards the only
            // references to their paths.
            foreach (AccompListViewItem accompListViewItem in m_AccompListView.Items)
                accompListViewItem.DeleteTempSmf();

            m_AccompListView.Items.Clear();
        }

        // 未保存の Smf の有無
        public bool IsSmfSaved
        {
            // In play-only mode this is always true, whatever the hidden list holds.
            get
            {
                bool fResult = true;

                // In arrangement mode the first item without a saved path throws a UserException,
                // which ends the loop and turns the result to false.
                try
                {
                    // あり
                    if (EnabledAccompComponents)
                        // 「伴奏リスト」を順次検索
                        foreach (AccompListViewItem accompListViewItem in m_AccompListView.Items)
                            //  以前に保存したSMFデータでない場合
                            if (accompListViewItem.IsSmfSaved == false)
                                throw new UserException(-1);
                }
                catch (UserException)
                {
                    fResult = false;
                }

                return fResult;
            }
        }

        // フリーバージョンに必要な条件
        bool ValidateFreeVersionRequirement(AccompListViewItem accompListViewItem)
        {
            // The full version allows every style. The free version allows only the three styles
            // below, compared as exact strings.
            if (m_fFreeVersion == false)
                return true;

            if (accompListViewItem.ArrangeStyle == "コードのみ")
                return true;

            if (accompListViewItem.ArrangeStyle == "アルペジオ1")
                return true;

            if (accompListViewItem.ArrangeStyle == "アルペジオ2")
                return true;

            return false;
        }

        // Smf の保存
        void SaveSmf()
        {
            FileStream fileStreamInput = null;
            FileStream fileStreamOutput = null;

            BinaryReader binaryReader = null;
            BinaryWriter binaryWriter = null;

            // The order of checks matters: selection first, then the free-version style, then the
            // dialog. A disallowed style therefore never opens the save dialog.
            try
            {
                // 選択アイテムのチェック
                if (m_AccompListView.SelectedItems.Count == 0)
                    throw new UserException(-1, "保存するデータを選択してください。");

                // 保存アイテムを設定
                AccompListViewItem accompListViewItem = (AccompListViewItem)m_AccompListView.SelectedItems[0];

                // Shows the free-version message dialog instead of an error text.
                if (ValidateFreeVersionRequirement(accompListViewItem) == false)
                    throw new FreeVersionException();

                // ダイアログ表示
                if (m_SaveSmfDialog.ShowDialog(this, accompListViewItem) == DialogResult.Cancel)
                    // 操作を中断しました。
                    throw new UserException(0);

                // Copies the temp file byte by byte to the chosen path, starting at offset 6, so
                // the saved file omits the temp file's first six bytes. FileMode.Create overwrites
                // an existing file.
                fileStreamInput = File.OpenRead(accompListViewItem.TempSmfName);
                binaryReader = new BinaryReader(fileStreamInput);
                fileStreamOutput = File.Open(m_SaveSmfDialog.FileName, FileMode.Create);
                binaryWriter = new BinaryWriter(fileStreamOutput);

                binaryReader.BaseStream.Position = 6;

                int nByte;
                while ((nByte = binaryReader.BaseStream.ReadByte()) != -1)
                    binaryWriter.Write((byte)nByte);

                // Set only after the copy finishes. It marks the item as saved, renames the
                // player's title and updates the row text.
                accompListViewItem.SmfName = m_SaveSmfDialog.FileName;
            }
            catch (FreeVersionException)
            {
                // A catch for UserException follows. Code 0 marks cancelling and shows nothing,
                // while negative codes show their message.
                using (FormErrorMsgOfFreeVersion formErrorMsgOfFreeVersion = new FormErrorMsgOfFreeVersion())
                    formErrorMsgOfFreeVersion.ShowDialog(this);
            }
            catch (UserException ex)
            {
                // 「0」という値は、エラーメッセージを表示しない、というように使っている。
                if (ex.Code < 0)
                    ErrMsg(ex.Message);
            }
            catch (Exception ex)
            {
                // I/O and other failures land here. The item stays unsaved because SmfName has not
                // been set.
                ErrMsg("MIDI ファイルを保存中にエラーが発生しました。" + Environment.NewLine + ex.Message);
            }
            finally
            {
                // Runs on every path, including cancel and error. Each reader or writer is closed
                // before its stream, and null checks cover objects never opened.
                if (binaryReader != null)
                {
                    binaryReader.Close();
                    binaryReader = null;
                }

                if (fileStreamInput != null)
                {
                    fileStreamInput.Close();
                    fileStreamInput.Dispose();
                    fileStreamInput = null;
                }

                if (binaryWriter != null)
                {
                    binaryWriter.Close();
                    binaryWriter = null;
                }

                if (fileStreamOutput != null)
                {
                    fileStreamOutput.Close();
                    fileStreamOutput.Dispose();
                    fileStreamOutput = null;
                }
            }
        }

        // 楽譜の表示
        void DispScore()
        {
            // Every failure below ends in one of the three catches, so a score display problem
            // never escapes to the button or menu handler.
            try
            {
                // 選択アイテムのチェック
                if (m_AccompListView.SelectedItems.Count == 0)
                    throw new UserException(-1, "楽譜を表示するデータを選択してください。");

                AccompListViewItem accompListViewItem = (AccompListViewItem)m_AccompListView.SelectedItems[0];

                if (ValidateFreeVersionRequirement(accompListViewItem) == false)
                    throw new FreeVersionException();

                // Writes a fresh copy for the external tool. A negative result means the copy
                // failed, and RecreatedTempSmf is then empty.
                if (accompListViewItem.RecreateTempSmf() < 0)
                    throw new UserException(-1, "楽譜を表示中にエラーが発生しました。");

                // A configured tool path takes priority over MuseScore. The file path is quoted so
                // a title with spaces arrives as one argument.
                if (!string.IsNullOrEmpty(m_strDispScoreTool))
                {
                    if (File.Exists(m_strDispScoreTool))
                    {
                        Process.Start(m_strDispScoreTool, "\"" + accompListViewItem.RecreatedTempSmf + "\"");
                    }
                    else
                    {
                        // The configured tool no longer exists. The dialog offers to open the
                        // options, to use MuseScore directly, or to install it.
                        using (FormErrorMsgOfExternalTool formErrorMsgOfExternalTool = new FormErrorMsgOfExternalTool())
                        {
                            FormErrorMsgOfExternalToolResult formErrorMsgOfExternalToolResult
                                = formErrorMsgOfExternalTool.ShowDialog(this, "楽譜を表示するための外部ツールが見つかりません。" + Environment.NewLine + m_strDispScoreTool);

                            if (formErrorMsgOfExternalToolResult == FormErrorMsgOfExternalToolResult.SetExternalTool)
                                OnChildFormShowOptionForm(new ChildFormShowOptionFormEventArgs(SongListViewForm.Option));
                            else if (formErrorMsgOfExternalToolResult == FormErrorMsgOfExternalToolResult.DispScoreByMuseScore)
                                MuseScore.Start("\"" + accompListViewItem.RecreatedTempSmf + "\"");
                            else if (formErrorMsgOfExternalToolResult == FormErrorMsgOfExternalToolResult.InstallMuseScore)
                                if (YesNoMsg("無料楽譜作成ソフト MuseScore のインストールを開始します。" + Environment.NewLine +
                                             "よろしいですか？"))
                                {
                                    // MuseScore starts only if the install dialog was not
                                    // cancelled.
                                    using (FormInstallMuseScore formInstallMuseScore = new FormInstallMuseScore())
                                        if (formInstallMuseScore.ShowDialog(this) != DialogResult.Cancel)
                                            MuseScore.Start("\"" + accompListViewItem.RecreatedTempSmf + "\"");
                                }
                        }
                    }
                }
                else
                {
                    // No tool is configured, so a default MuseScore installation is used when
                    // present. Otherwise the dialog offers only the options or an install.
                    if (MuseScore.IsDefaultInstalled)
                    {
                        MuseScore.Start("\"" + accompListViewItem.RecreatedTempSmf + "\"");
                    }
                    else
                    {
                        using (FormErrorMsgOfExternalTool formErrorMsgOfExternalTool = new FormErrorMsgOfExternalTool())
                        {
                            FormErrorMsgOfExternalToolResult formErrorMsgOfExternalToolResult
                                = formErrorMsgOfExternalTool.ShowDialog(this, "楽譜を表示するための外部ツールが設定されていません。");

                            if (formErrorMsgOfExternalToolResult == FormErrorMsgOfExternalToolResult.SetExternalTool)
                                OnChildFormShowOptionForm(new ChildFormShowOptionFormEventArgs(SongListViewForm.Option));
                            else if (formErrorMsgOfExternalToolResult == FormErrorMsgOfExternalToolResult.InstallMuseScore)
                                if (YesNoMsg("無料楽譜作成ソフト MuseScore のインストールを開始します。" + Environment.NewLine +
                                             "よろしいですか？"))
                                {
                                    using (FormInstallMuseScore formInstallMuseScore = new FormInstallMuseScore())
                                        if (formInstallMuseScore.ShowDialog(this) != DialogResult.Cancel)
                                            MuseScore.Start("\"" + accompListViewItem.RecreatedTempSmf + "\"");
                                }
                        }
                    }
                }
            }
            catch (FreeVersionException)
            {
                // Same free-version dialog as in SaveSmf.
                using (FormErrorMsgOfFreeVersion formErrorMsgOfFreeVersion = new FormErrorMsgOfFreeVersion())
                    formErrorMsgOfFreeVersion.ShowDialog(this);
            }
            catch (UserException ex)
            {
                // 「0」という値は、エラーメッセージを表示しない、というように使っている。
                if (ex.Code < 0)
                    ErrMsg(ex.Message);
            }
            catch (Exception ex)
            {
                // Errors other than UserException show this heading plus the exception message.
                ErrMsg("楽譜を表示中にエラーが発生しました。" + Environment.NewLine + ex.Message);
            }
        }
        #endregion

        #region メニュー，ツールバーの[モード] によるメソッド

        // パネルの「停止」
        public void Stop()
        {
            try
            {
                // With no visible player this throws, and the empty catch ignores it.
                ActiveMidiPlayerForm.Stop();
            }
            catch (Exception)
            {
            }
        }

        // 伴奏リスト view 」の「ポップアップ・メニュー」での「保存」
        private void SaveMenuItemInContextMenuStripOnAccompListView_Click(object sender, EventArgs e)
        {
            // The menu item and the save button share SaveSmf, so both enforce the same selection
            // and free-version checks.
            SaveSmf();
        }

        // 「保存」ボタン
        private void SaveButton_Click(object sender, EventArgs e)
        {
            SaveSmf();
        }

        // 「伴奏リスト view 」の「ポップアップ・メニュー」での「楽譜を表示」
        private void MenuItemScoreInputInContextMenuStripOnAccompListView_Click(object sender, EventArgs e)
        {
            // The menu item and the score button share DispScore.
            DispScore();
        }

        // 「楽譜表示」ボタン
        private void ButtonDispScore_Click(object sender, EventArgs e)
        {
            DispScore();
        }

        #endregion

        #region オーバー・ライド

        // フォームを閉じる代わりに隠す
        private void MidiPlayerParentForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Every player is stopped before hiding, so no audio keeps playing from a hidden
            // window.
            foreach (MidiPlayerForm midiPlayerForm in m_MidiPlayerForms)
                midiPlayerForm.Stop();

            // Requires a non-null Owner; focus returns to the owner before this form hides.
            Owner.Activate();
            Hide();

            // Only a close by the user is cancelled, so the form and its temp files survive for
            // the next Show. Other close reasons continue into disposal.
            if (e.CloseReason == CloseReason.UserClosing)
                e.Cancel = true;
        }

        /// <summary>
        /// Opens the path held in Tag through OpenSmf, with its unsaved-data prompt, then passes
        /// the message on to the base class.
        /// </summary>
        private void OnWmDragDrop(ref Message msg)
        {
            // 暫定の処理 => AccompListView_DragDrop
            OpenSmf((string)Tag);

            // 基本クラスの呼び出し
            base.WndProc(ref msg);
        }

        // 重要 - 送られてきたメッセージの処理
        // Tag 経由のファイルパス名の取得
        const uint WmDragDrop = 0x8003;
        /// <summary>
        /// Message 0x8003 goes to OnWmDragDrop. Every other message goes straight to the base
        /// handler.
        /// </summary>
        protected override void WndProc(ref Message msg)
        {
            uint uMsg = (uint)msg.Msg;

            switch (uMsg)
            {
                case WmDragDrop:
                    OnWmDragDrop(ref msg); break;
                default:
                    base.WndProc(ref msg); break;
            }
        }

        // アプリケーションの「 終了 」
        protected override void Dispose(bool disposing)
        {
            // The temp files are deleted and the players disposed here, before base.Dispose, while
            // m_AccompListView and the players still exist.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

                // 最後に一時的な MIDI ファイルを削除する
                foreach (AccompListViewItem accompListViewItem in m_AccompListView.Items)
                    accompListViewItem.DeleteTempSmf();

                // Each slot is set to null after disposal, so nothing reaches a disposed player
                // through the array.
                for (int i = 0; i < m_MidiPlayerForms.Length; i++)
                {
                    m_MidiPlayerForms[i].Dispose();
                    m_MidiPlayerForms[i] = null;
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region フォーム デザイナで生成されたコード
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components;


        /// <summary>
        /// One row per arrangement, with row index equal to player index. Starts hidden and
        /// disabled until arrangement mode enables it.
        /// </summary>
        private System.Windows.Forms.ListView m_AccompListView;
        private System.Windows.Forms.ImageList m_ImageListForAccompListView;
        private System.Windows.Forms.ContextMenuStrip m_ContextMenuStripOnAccompListView;
        private System.Windows.Forms.ToolStripMenuItem m_SaveMenuItemInContextMenuStripOnAccompListView;
        private System.Windows.Forms.Button m_SaveButton;
        private System.Windows.Forms.ImageList m_ImageList;
        private System.Windows.Forms.ColumnHeader m_AccompTitleColumnHeader;
        private System.Windows.Forms.Button m_ButtonDispScore;
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemScoreInputInContextMenuStripOnAccompListView;

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MidiPlayerParentForm));
            this.m_AccompListView = new System.Windows.Forms.ListView();
            this.m_AccompTitleColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.m_ContextMenuStripOnAccompListView = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.m_SaveMenuItemInContextMenuStripOnAccompListView = new System.Windows.Forms.ToolStripMenuItem();
            this.m_ImageListForAccompListView = new System.Windows.Forms.ImageList(this.components);
            this.m_SaveButton = new System.Windows.Forms.Button();
            this.m_ImageList = new System.Windows.Forms.ImageList(this.components);
            this.m_ButtonDispScore = new System.Windows.Forms.Button();
            this.m_MenuItemScoreInputInContextMenuStripOnAccompListView = new System.Windows.Forms.ToolStripMenuItem();
            this.m_ContextMenuStripOnAccompListView.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_AccompListView
            // 
            this.m_AccompListView.AllowDrop = true;
            this.m_AccompListView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_AccompListView.BackColor = System.Drawing.SystemColors.Window;
            this.m_AccompListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_AccompTitleColumnHeader});
            this.m_AccompListView.ContextMenuStrip = this.m_ContextMenuStripOnAccompListView;
            this.m_AccompListView.Enabled = false;
            this.m_AccompListView.ForeColor = System.Drawing.Color.DarkOrange;
            this.m_AccompListView.FullRowSelect = true;
            this.m_AccompListView.GridLines = true;
            this.m_AccompListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.m_AccompListView.HideSelection = false;
            this.m_AccompListView.Location = new System.Drawing.Point(12, 12);
            this.m_AccompListView.MultiSelect = false;
            this.m_AccompListView.Name = "m_AccompListView";
            this.m_AccompListView.Size = new System.Drawing.Size(534, 98);
            this.m_AccompListView.SmallImageList = this.m_ImageListForAccompListView;
            this.m_AccompListView.TabIndex = 1;
            this.m_AccompListView.UseCompatibleStateImageBehavior = false;
            this.m_AccompListView.View = System.Windows.Forms.View.Details;
            this.m_AccompListView.Visible = false;
            this.m_AccompListView.SelectedIndexChanged += new System.EventHandler(this.AccompListView_SelectedIndexChanged);
            this.m_AccompListView.DragDrop += new System.Windows.Forms.DragEventHandler(this.MidiPlayerParentForm_DragDrop);
            this.m_AccompListView.DragEnter += new System.Windows.Forms.DragEventHandler(this.MidiPlayerParentForm_DragEnter);
            this.m_AccompListView.DoubleClick += new System.EventHandler(this.AccompListView_DoubleClick);
            this.m_AccompListView.Resize += new System.EventHandler(this.AccompListView_Resize);
            // 
            // m_ContextMenuStripOnAccompListView
            // 
            this.m_ContextMenuStripOnAccompListView.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_SaveMenuItemInContextMenuStripOnAccompListView,
            this.m_MenuItemScoreInputInContextMenuStripOnAccompListView});
            this.m_ContextMenuStripOnAccompListView.Name = "m_ContextMenuStripOnAccompListView";
            this.m_ContextMenuStripOnAccompListView.Size = new System.Drawing.Size(156, 70);
            this.m_ContextMenuStripOnAccompListView.Opening += new System.ComponentModel.CancelEventHandler(this.ContextMenuStripOnAccompListView_Opening);
            // 
            // m_SaveMenuItemInContextMenuStripOnAccompListView
            // 
            this.m_SaveMenuItemInContextMenuStripOnAccompListView.Image = ((System.Drawing.Image)(resources.GetObject("m_SaveMenuItemInContextMenuStripOnAccompListView.Image")));
            this.m_SaveMenuItemInContextMenuStripOnAccompListView.ImageTransparentColor = System.Drawing.Color.Teal;
            this.m_SaveMenuItemInContextMenuStripOnAccompListView.Name = "m_SaveMenuItemInContextMenuStripOnAccompListView";
            this.m_SaveMenuItemInContextMenuStripOnAccompListView.Size = new System.Drawing.Size(155, 22);
            this.m_SaveMenuItemInContextMenuStripOnAccompListView.Text = "保存(&S)";
            this.m_SaveMenuItemInContextMenuStripOnAccompListView.Click += new System.EventHandler(this.SaveMenuItemInContextMenuStripOnAccompListView_Click);
            // 
            // m_ImageListForAccompListView
            // 
            this.m_ImageListForAccompListView.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_ImageListForAccompListView.ImageStream")));
            this.m_ImageListForAccompListView.TransparentColor = System.Drawing.Color.Teal;
            this.m_ImageListForAccompListView.Images.SetKeyName(0, "Smf");
            // 
            // m_SaveButton
            // 
            this.m_SaveButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_SaveButton.Enabled = false;
            this.m_SaveButton.ImageIndex = 0;
            this.m_SaveButton.ImageList = this.m_ImageList;
            this.m_SaveButton.Location = new System.Drawing.Point(552, 12);
            this.m_SaveButton.Name = "m_SaveButton";
            this.m_SaveButton.Size = new System.Drawing.Size(36, 24);
            this.m_SaveButton.TabIndex = 2;
            this.m_SaveButton.UseVisualStyleBackColor = true;
            this.m_SaveButton.Visible = false;
            this.m_SaveButton.Click += new System.EventHandler(this.SaveButton_Click);
            // 
            // m_ImageList
            // 
            this.m_ImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_ImageList.ImageStream")));
            this.m_ImageList.TransparentColor = System.Drawing.Color.Teal;
            this.m_ImageList.Images.SetKeyName(0, "Floppy");
            this.m_ImageList.Images.SetKeyName(1, "Score");
            // 
            // m_ButtonDispScore
            // 
            this.m_ButtonDispScore.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_ButtonDispScore.Enabled = false;
            this.m_ButtonDispScore.ImageIndex = 1;
            this.m_ButtonDispScore.ImageList = this.m_ImageList;
            this.m_ButtonDispScore.Location = new System.Drawing.Point(552, 40);
            this.m_ButtonDispScore.Name = "m_ButtonDispScore";
            this.m_ButtonDispScore.Size = new System.Drawing.Size(36, 24);
            this.m_ButtonDispScore.TabIndex = 3;
            this.m_ButtonDispScore.UseVisualStyleBackColor = true;
            this.m_ButtonDispScore.Visible = false;
            this.m_ButtonDispScore.Click += new System.EventHandler(this.ButtonDispScore_Click);
            // 
            // m_MenuItemScoreInputInContextMenuStripOnAccompListView
            // 
            this.m_MenuItemScoreInputInContextMenuStripOnAccompListView.Image = ((System.Drawing.Image)(resources.GetObject("m_MenuItemScoreInputInContextMenuStripOnAccompListView.Image")));
            this.m_MenuItemScoreInputInContextMenuStripOnAccompListView.Name = "m_MenuItemScoreInputInContextMenuStripOnAccompListView";
            this.m_MenuItemScoreInputInContextMenuStripOnAccompListView.Size = new System.Drawing.Size(155, 22);
            this.m_MenuItemScoreInputInContextMenuStripOnAccompListView.Text = "楽譜を表示(&D)";
            this.m_MenuItemScoreInputInContextMenuStripOnAccompListView.Click += new System.EventHandler(this.MenuItemScoreInputInContextMenuStripOnAccompListView_Click);
            // 
            // MidiPlayerParentForm
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(598, 490);
            this.Controls.Add(this.m_ButtonDispScore);
            this.Controls.Add(this.m_SaveButton);
            this.Controls.Add(this.m_AccompListView);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(606, 426);
            this.Name = "MidiPlayerParentForm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Text = "MIDI プレイヤー";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MidiPlayerParentForm_FormClosing);
            this.Shown += new System.EventHandler(this.MidiPlayerParentForm_Shown);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.MidiPlayerParentForm_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.MidiPlayerParentForm_DragEnter);
            this.Resize += new System.EventHandler(this.MidiPlayerParentForm_Resize);
            this.m_ContextMenuStripOnAccompListView.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }

    /// <summary>
    /// AccompListViewItem の概要の説明です。
    /// </summary>
    public class AccompListViewItem : ListViewItem
    {
        #region フィールド

        /// <summary>
        /// The player that received this item's temp file in the constructor. SmfName later sets
        /// its title.
        /// </summary>
        MidiPlayerForm m_MidiPlayerForm;

        /// <summary>
        /// The style name that ValidateFreeVersionRequirement compares against.
        /// </summary>
        public readonly string ArrangeStyle;

        string m_strTitle = string.Empty;
        /// <summary>
        /// The path this item was saved to. Empty means unsaved, which IsSmfSaved and UpdateText
        /// depend on.
        /// </summary>
        string m_strSmfName = string.Empty;

        /// <summary>
        /// DeleteTempSmf resets it to empty, so a later delete skips it.
        /// </summary>
        public string TempSmfName = string.Empty;   // MUGENUTACRE で作った一時的MIDIファイル名

        /// <summary>
        /// Empty until RecreateTempSmf succeeds, and reset to empty on failure or deletion.
        /// </summary>
        public string RecreatedTempSmf = string.Empty;   // 楽譜表示専用 - MuseScore対策

        #endregion

        #region コンストラクタ

        /// <summary>
        /// Image index 0 is the list's "Smf" image. The player loads the file here, before the item
        /// is added to the list.
        /// </summary>
        public AccompListViewItem(string strTitle, string strArrangeStyle,
                                  string strTempSmfName, MidiPlayerForm midiPlayerForm)
            : base(strTitle, 0)
        {
            // フィールドの初期化
            m_strTitle = strTitle;
            m_strSmfName = string.Empty;
            
            m_MidiPlayerForm = midiPlayerForm;
            // The title is passed along with the file, so the player's title starts as the row
            // title.
            m_MidiPlayerForm.OpenSmf(strTitle, strTempSmfName);

            ArrangeStyle = strArrangeStyle;
            TempSmfName = strTempSmfName;
        }

        #endregion

        #region プロパティ

        public string Title
        {
            get { return m_strTitle; }
            // Setting Title rebuilds the row text, keeping the saved path suffix if there is one.
            set
            {
                m_strTitle = value;
                UpdateText();
            }
        }

        public string SmfName
        {
            get { return m_strSmfName; }
            set
            {
                // One value goes to both the player's title and the field. UpdateText then appends
                // it to the row text.
                m_MidiPlayerForm.Title = m_strSmfName = value;
                UpdateText();
            }
        }

        public bool IsSmfSaved
        {
            // True once any non-empty path has been assigned through SmfName.
            get { return m_strSmfName.Length > 0 ? true : false; }
        }

        #endregion

        #region パブリック・メソッド

        // 楽譜表示用の一時的な Smf ファイルを作り直す
        public int RecreateTempSmf()
        {
            const int SuccessCode = 1;
            const int ErrorCode = -1;

            // 暫定値は正常に設定し、エラーの場合、エラー値に書き換える
            int nResult = SuccessCode;

            // Reset first, so a failure before the copy completes leaves no stale path.
            RecreatedTempSmf = string.Empty;
            FileStream fileStreamInput = null;
            FileStream fileStreamOutput = null;

            BinaryReader binaryReader = null;
            BinaryWriter binaryWriter = null;
            
            try
            {
                // The copy is named after the title with ".mid" and placed in the temp file's
                // folder, so rows with the same title share one file name. FileMode.Create below
                // overwrites an existing file.
                string strRecreatedTempSmf = Path.Combine(Path.GetDirectoryName(TempSmfName), Title + ".mid");

                fileStreamInput = File.OpenRead(TempSmfName);
                binaryReader = new BinaryReader(fileStreamInput);
                fileStreamOutput = File.Open(strRecreatedTempSmf, FileMode.Create);
                binaryWriter = new BinaryWriter(fileStreamOutput);

                // The same six-byte skip that SaveSmf uses.
                binaryReader.BaseStream.Position = 6;

                int nByte;
                while ((nByte = binaryReader.BaseStream.ReadByte()) != -1)
                    binaryWriter.Write((byte)nByte);

                // Assigned only after the whole copy succeeds.
                RecreatedTempSmf = strRecreatedTempSmf;
            }
            catch (Exception)
            {
                // Any failure, such as a missing temp file or a bad path, returns -1.
                RecreatedTempSmf = string.Empty;
                nResult = ErrorCode;
            }
            finally
            {
                // Cleanup order and null checks match SaveSmf.
                if (binaryReader != null)
                {
                    binaryReader.Close();
                    binaryReader = null;
                }

                if (fileStreamInput != null)
                {
                    fileStreamInput.Close();
                    fileStreamInput.Dispose();
                    fileStreamInput = null;
                }

                if (binaryWriter != null)
                {
                    binaryWriter.Close();
                    binaryWriter = null;
                }

                if (fileStreamOutput != null)
                {
                    fileStreamOutput.Close();
                    fileStreamOutput.Dispose();
                    fileStreamOutput = null;
                }
            }

            return nResult;
        }

        // 一時的な Smf ファイルを削除する
        public void DeleteTempSmf()
        {
            // Each path is deleted only when set and then cleared, so calling this twice does
            // nothing the second time.
            if (!string.IsNullOrEmpty(TempSmfName))
            {
                File.Delete(TempSmfName);
                TempSmfName = string.Empty;
            }

            if (!string.IsNullOrEmpty(RecreatedTempSmf))
            {
                File.Delete(RecreatedTempSmf);
                RecreatedTempSmf = string.Empty;
            }
        }
        #endregion

        #region 内部メソッド

        // テキストの更新
        private void UpdateText()
        {
            // The text is the title alone, or "title - path" once saved.
            Text = m_strTitle + (IsSmfSaved == true ? " - " + m_strSmfName : string.Empty);
        }

        #endregion
    }
}

/*
 * Embeddable MIDI player panel. OpenSmf reads a Standard MIDI File through SmfReaderCustomize into
 * the message ListView, a parallel item list and a track list, and CloseSmf resets all of that
 * state. The selected ListView row is the start position: Play replays tone changes and finds the
 * tempo up to that row. A multimedia timer callback then counts down timer periods for each delta
 * time and sends each event through MidiPlayEx, with transpose and per-track mute applied. The
 * callback posts WmTempo and WmPlayingIndex so WndProc updates the labels and the selection on the
 * window's thread. A worker-thread path (PlayWork) and a MIDI-stream path (PlayByMidiStream with
 * MidiStreamProc) sit beside the timer path, but Play starts only the timer path.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Resources;
using System.ComponentModel;
using System.Threading;
using MidiPlayExClassLibrary;
using MidiOutClassLibrary;
using MidiStreamClassLibrary;
using MidiPlayerFormClassLibrary;
using SmfCustomizeClassLibrary;
using SmfClassLibrary;
using UserExceptionClassLibrary;
using MultiMediaTimerClassLibrary;
using FormExClassLibrary;
using User32ApiClassLibrary;

namespace MidiPlayerFormClassLibrary
{
    public partial class MidiPlayerForm : FormEx
    {
        #region フィールド

        /// <summary>
        /// Time base read from the file. It is the divisor that turns delta ticks into milliseconds
        /// in SetTimerPeriodCount and PlayWork, and it is 0 after CloseSmf.
        /// </summary>
        int m_nTimeBase;
        /// <summary>
        /// Total tick count of the file, shown as the right-hand number of the tick label.
        /// </summary>
        ulong m_uTotalTick;
        /// <summary>
        /// Current tempo in microseconds per quarter note; 60000000 / 500000 gives the 120 shown by
        /// UpdateTempoLabelText. UpdateTempo writes it while stopped, and the timer callback writes
        /// it while playing.
        /// </summary>
        uint m_dwTempo;

        /// <summary>
        /// Player object handed in by the host. It supplies both the short-message output
        /// (MidiPlay) and the stream output (MidiStream).
        /// </summary>
        MidiPlayEx m_MidiPlayEx;

        /// <summary>
        /// While the timer runs, this is the index in m_MidiMessageListViewItemList of the next
        /// event TimerProc will send. OnWmPlayingIndex reads it to move the selection.
        /// </summary>
        int m_nMidiMessageListViewItemPlayingIndex;             // 再生処理中のアイテムのインデックス
        /// <summary>
        /// Next row to hand to the stream device. PlayByMidiStream primes it from the selection,
        /// and MidiStreamProc advances it.
        /// </summary>
        int m_nMidiMessageListViewItemPreparedIndex;            // MIDI ストリーム処理中のアイテムのインデックス

        MultiMediaTimer m_MultiMediaTimer;                      // マルチメディアタイマー
        /// <summary>
        /// Timer callbacks left before the event at the playing index is sent. A value of 0 or less
        /// means it goes out on the next callback.
        /// </summary>
        int m_nTimerPeriodCount;                                // マルチメディアタイマーコールバックカウンター

        BackgroundWorker m_PlayWorker;                          // MIDI 出力による再生用のワーカースレッド

        /// <summary>
        /// When PlayWork sees this set, it recomputes tempo and tones from the selection before the
        /// next row, then clears it.
        /// </summary>
        bool m_fPlayingIndexChanged;                            // 演奏インデックスが変更されたフラグ

        /// <summary>
        /// Parallel to m_TrackListView.Items. TrackListView_ItemChecked updates entry i for row i,
        /// and IsMuteTrack reads it by track number without touching the control.
        /// </summary>
        List<TrackItem> m_TrackList;                            // ListView の各トラックのアイテム（ミュート状態の取得を高速化するため）

        /// <summary>
        /// Holds the same items in the same order as m_MidiMessageListView.Items, so a list index
        /// equals a row index. The timer callback and PlayWork read this list instead of the
        /// control.
        /// </summary>
        List<MidiMessageListViewItem> m_MidiMessageListViewItemList;    // ListView の内容をコピーしていくためのリスト

        /// <summary>
        /// TransposeUp and TransposeDown keep the transpose offset within -12..+12 semitones.
        /// </summary>
        const int TransposeMax = 12;                            // 移調の最大値
        const int TransposeMin = -12;                           // 移調の最小値
        /// <summary>
        /// Highest and lowest note-on Data values in the file, gathered in OpenSmf. CloseSmf seeds
        /// them with 0 and 127 so the first note-on replaces both.
        /// </summary>
        int m_nMaxNoteNo;                                       // 再生する曲のノートナンバーの最大値
        int m_nMinNoteNo;                                       // 再生する曲のノートナンバーの最小値
        /// <summary>
        /// Semitone offset added to Data1 of every note-on and note-off sent;
        /// UpdateTransposeLabelText displays it.
        /// </summary>
        int m_nTranspose;                                       // 移調値

        #endregion

        #region 定数

        // ユーザーウィンドウメッセージ
        const uint WmTempo        = 0x8001;
        /// <summary>
        /// WM_APP is 0x8000, so these are WM_APP + 1, + 2 and + 3. TimerProc posts WmTempo and
        /// WmPlayingIndex to this form, and WmDragDrop is posted to the parent window.
        /// </summary>
        const uint WmPlayingIndex = 0x8002;
        const uint WmDragDrop     = 0x8003;

        /// <summary>
        /// Microseconds per quarter note, used when no set-tempo event has been reached; it equals
        /// 120 beats per minute.
        /// </summary>
        const int DefaultTempo = 500000;                        // デフォルトのテンポ

        #endregion
        #region 初期化処理
        #region プロパティ

        /// <summary>
        /// Text of the file-name label. OpenSmf overwrites it with its title argument, and CloseSmf
        /// clears it.
        /// </summary>
        public string Title
        {
            get
            {
                return m_SmfNameLabel.Text;
            }

            set
            {
                m_SmfNameLabel.Text = value;
            }
        }

        #endregion
        #region ウィンド開始処理／終了処理

        /// <summary>
        /// Keeps the host's MidiPlayEx and creates the timer and the worker. It then calls CloseSmf
        /// so every field, label and play button starts in the no-file state.
        /// </summary>
        public MidiPlayerForm(ref MidiPlayEx midiPlayEx)
        {
            InitializeComponent();

            // As a non-top-level form it is placed inside its parent; MidiPlayerForm_DragDrop
            // relies on Parent being set.
            TopLevel = false;   // Form を他のウインドウに表示させたときにコールバックを呼ぶための指定

            // CloseSmf clears these lists at the end of the constructor, so they must exist before
            // that call.
            m_TrackList = new List<TrackItem>();
            m_MidiMessageListViewItemList = new List<MidiMessageListViewItem>();

            #region MidiPlay.cs クラスのオブジェクトの作成

            m_MidiPlayEx = midiPlayEx;

            #endregion
            #region MultiMediaTimer.cs クラスのオブジェクトの作成

            m_MultiMediaTimer = new MultiMediaTimer();

            #endregion
            #region MIDI 出力による再生用のワーカースレッドの設定

            m_PlayWorker = new BackgroundWorker();
            // PlayWork runs on the worker's thread once RunWorkerAsync is called.
            m_PlayWorker.DoWork += new DoWorkEventHandler(PlayWork);
            m_PlayWorker.WorkerSupportsCancellation = true;

            #endregion

            m_fPlayingIndexChanged = false;

            CloseSmf();
        }

        /// <summary>
        /// The handler does nothing; the start state is set in the constructor.
        /// </summary>
        private void MidiPlayerForm_Shown(object sender, EventArgs e)
        {
        }
        #endregion
        #endregion
        #region 標準入出力処理
        #region SMF のオープン／リード処理／クローズ処理
        #region ファイルのオープン

        /// <summary>
        /// SMf のオープン
        /// </summary>
        /// <param name="strSmfName"></param>
        /// <returns></returns>
        public int OpenSmf(string strSmfName)
        {
            // Uses the path itself as the displayed title.
            return OpenSmf(strSmfName, strSmfName);
        }

        /// <summary>
        /// SMf のオープン
        /// </summary>
        /// <param name="strTitle"></param>
        /// <param name="strSmfName"></param>
        /// <returns></returns>
        public int OpenSmf(string strTitle, string strSmfName)
        {
            // Returns 1 on success and -1 on any failure. On failure an error has been shown and
            // the form is left in the CloseSmf state.
            int rc = 1;
            SmfReaderCustomize smfReaderCustomize = null;

            try
            {
                #region ユーザー処理

                // Stops a running timer and silences the device before the lists the callback
                // reads are cleared.
                Pause();

                CloseSmf();     // リストビューの件数をチェックしているので必ず SmfReader クラスの処理より先に行なう

                #endregion

                smfReaderCustomize = new SmfReaderCustomize();

                #region SmfReaderCustomize クラスによるファイルの読み込み処理

                // A negative result from Open becomes a UserException, so the catch below shows
                // the message and resets the form.
                if (smfReaderCustomize.Open(strSmfName) < 0)
                {
                    throw new UserException(-1, strSmfName + " をオープンできません。");
                }

                m_nTimeBase  = smfReaderCustomize.TimeBase;
                m_uTotalTick = smfReaderCustomize.TotalTick;

                m_SmfNameLabel.Text  = strTitle;
                m_TimeBaseLabel.Text = m_nTimeBase.ToString();

                // Each message is validated, counted into the note range, and then added to both
                // the ListView and m_MidiMessageListViewItemList, which keeps their indices
                // aligned.
                foreach (MidiMessageCustomize midiMessageCustomize in smfReaderCustomize.MidiMessages)
                {
                    #region テンポ注釈イベントのバリデーション

                    SetTempoMessageCustomize setTempoMessageCustomize = midiMessageCustomize as SetTempoMessageCustomize;

                    // A set-tempo value of 0 would make the label division fail and every delay 0.
                    // The whole file is rejected instead, and CloseSmf in the catch undoes the
                    // partial load.
                    if (setTempoMessageCustomize != null && setTempoMessageCustomize.Data == 0)
                    {
                        throw new UserException(-2, "テンポが 0 に設定されています。");
                    }

                    #endregion
                    #region 移動音域の最大値／最小値の計算

                    NoteOnMessageCustomize noteOnMessageCustomize = midiMessageCustomize as NoteOnMessageCustomize;

                    if (noteOnMessageCustomize != null)
                    {
                        // Example: note-ons with Data 60, 72 and 48 leave m_nMaxNoteNo at 72 and
                        // m_nMinNoteNo at 48. A file with no note-ons keeps 0 and 127.
                        if ((int)noteOnMessageCustomize.Data > m_nMaxNoteNo)
                        {
                            m_nMaxNoteNo = (int)noteOnMessageCustomize.Data;
                        }

                        if ((int)noteOnMessageCustomize.Data < m_nMinNoteNo)
                        {
                            m_nMinNoteNo = (int)noteOnMessageCustomize.Data;
                        }
                    }

                    #endregion

                    // FindTrackName supplies the track column text for the row.
                    MidiMessageListViewItem item = midiMessageCustomize.CreateMidiMessageListViewItem(smfReaderCustomize.FindTrackName(midiMessageCustomize));

                    m_MidiMessageListView.Items.Add(item);
                    m_MidiMessageListViewItemList.Add(item);
                }

                // Play controls are enabled only when at least one message was read. The first row
                // is selected so Play has a start position.
                bool fEnable = m_MidiMessageListView.Items.Count > 0;

                if (fEnable) {
                    // Selecting the row raises SelectedIndexChanged, which fills the tempo and
                    // tick labels.
                    m_MidiMessageListView.Items[0].Selected = true;
                }

                m_PlayButton.Enabled        = fEnable;
                m_PauseButton.Enabled       = fEnable;
                m_StopButton.Enabled        = fEnable;
                m_ButtonMoveToFirst.Enabled = fEnable;
                m_ButtonMoveToEnd.Enabled   = fEnable;

                // The transpose controls follow the same rule.
                m_NaturalButton.Enabled =
                m_FlatButton.Enabled    =
                m_TransposeLabel.Enabled =
                m_SharpButton.Enabled    = fEnable;

                // Each track gets a checkbox row, plus a TrackItem at the same index in
                // m_TrackList. If ItemChecked fires for a row before its TrackItem is added, the
                // handler's lookup fails and is ignored.
                foreach (TrackName trackName in smfReaderCustomize.TrackNames)
                {
                    TrackListViewItem item = new TrackListViewItem(trackName);

                    m_TrackListView.Items.Add(item);
                    m_TrackList.Add(new TrackItem(item));
                }

                // The all-on and all-off menu items need at least one track.
                fEnable = m_TrackListView.Items.Count > 0;

                m_MenuItemAllTracksOnInTrackListViewContextMenuStrip.Enabled  = fEnable;
                m_MenuItemAllTracksOffInTrackListViewContextMenuStrip.Enabled = fEnable;

                #endregion
            }
            catch (UserException exception)
            {
                #region ユーザー例外時の処理

                // A UserException carries a message that is shown as is. CloseSmf discards
                // whatever was loaded before the failure.
                ErrMsg(exception.Message);

                CloseSmf();

                rc = -1;

                #endregion
            }
            catch (Exception exception)
            {
                #region 例外発生時の処理

                // Any other exception is reported with the file name in front.
                ErrMsg(strSmfName + " を読み込み中にエラーが発生しました。" + Environment.NewLine + exception.Message);

                CloseSmf();

                rc = -1;

                #endregion
            }
            finally
            {
                #region 後処理

                // The reader is closed whether the load succeeded or not.
                if (smfReaderCustomize != null)
                {
                    smfReaderCustomize.Close();
                    smfReaderCustomize = null;
                }

                #endregion
            }

            return rc;
        }
        #endregion
        #region ファイルのクローズ

        /// <summary>
        /// SMF のクローズ
        /// </summary>
        public void CloseSmf()
        {
            #region 変数のクリア／ラベルの初期化

            // Resets every per-file value: the note range goes back to the 0/127 seed, transpose,
            // indices and timer counter to 0, and tempo to DefaultTempo, so the tempo label reads
            // 120.
            m_nTimeBase = 0;
            m_uTotalTick = 0;
            m_nMaxNoteNo = 0;
            m_nMinNoteNo = 127;

            m_nTranspose = 0;
            UpdateTransposeLabelText();

            m_nMidiMessageListViewItemPreparedIndex = 0;

            m_dwTempo = DefaultTempo;

            m_nTimerPeriodCount = 0;

            m_nMidiMessageListViewItemPlayingIndex  = 0;

            m_SmfNameLabel.Text  = string.Empty;
            m_TimeBaseLabel.Text = string.Empty;
            m_TickLabel.Text     = string.Empty;

            UpdateTempoLabelText();
            #endregion
            #region コントロールの初期化

            // Play controls stay disabled until OpenSmf loads at least one message.
            m_PlayButton.Enabled        = false;
            m_PauseButton.Enabled       = false;
            m_StopButton.Enabled        = false;
            m_ButtonMoveToFirst.Enabled = false;
            m_ButtonMoveToEnd.Enabled   = false;

            #endregion
            #region ListView の初期化

            // Both ListViews and their parallel lists are emptied together, so indices stay
            // aligned for the next load.
            m_MidiMessageListView.Items.Clear();
            m_TrackListView.Items.Clear();

            m_TrackList.Clear();
            m_MidiMessageListViewItemList.Clear();

            m_MenuItemAllTracksOnInTrackListViewContextMenuStrip.Enabled = false;
            m_MenuItemAllTracksOffInTrackListViewContextMenuStrip.Enabled = false;

            #endregion
        }
        #endregion
        #endregion
        #region 外部クラスへ表示

        /// <summary>
        /// Brings the panel up, or activates it if it is already visible, and then loads the file.
        /// A failed load therefore still leaves the panel shown.
        /// </summary>
        public void Show(IWin32Window owner, string strSmfName)
        {
            if (Visible) {
                Activate();
            }
            else {
                // Focus starts on the message list, so keyboard selection moves the start
                // position.
                ActiveControl = m_MidiMessageListView;
                base.Show(owner);
            }

            OpenSmf(strSmfName);
        }
        /// <summary>
        /// Shows the panel without loading a file; an already visible panel is only activated.
        /// </summary>
        public void Show(IWin32Window owner)
        {
            if (Visible)
            {
                Activate();
                return;
            }

            ActiveControl = m_MidiMessageListView;
            base.Show(owner);
        }
        #endregion
        #endregion
        #region イベントハンドラ
        /// <summary>
        /// Accepts only drags that carry file paths. The same handler is wired to the form, both
        /// ListViews, the info panel and all its labels, so a drop is allowed anywhere on them.
        /// </summary>
        private void MidiPlayerForm_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.All;
                return;
            }

            e.Effect = DragDropEffects.None;
        }

        private void MidiPlayerForm_DragDrop(object sender, DragEventArgs e)
        {
            // Only the first dropped path is used. It is left in Parent.Tag and the parent is
            // notified with a posted WmDragDrop, so the parent opens the file after the drop
            // returns. This form's WndProc does not handle WmDragDrop.
            Parent.Tag = ((string[])e.Data.GetData(DataFormats.FileDrop, false))[0];

            User32Api.PostMessage(Parent.Handle, WmDragDrop, 0, 0); 
        }

        #region トラックスリストビューのコンテキストメニュー

        /// <summary>
        /// Checking each row raises ItemChecked, which clears Mute in m_TrackList for that track.
        /// </summary>
        private void MenuItemAllTracksOnInTrackListViewContextMenuStrip_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < m_TrackListView.Items.Count; i++) {
                m_TrackListView.Items[i].Checked = true;
            }
        }

        /// <summary>
        /// TrackListView_ItemCheck turns the unchecking of row 0 back into Checked. After this, the
        /// first track stays on and every other track is muted.
        /// </summary>
        private void MenuItemAllTracksOffInTrackListViewContextMenuStrip_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < m_TrackListView.Items.Count; i++) {
                m_TrackListView.Items[i].Checked = false;
            }
        }

        #endregion
        #endregion

        #region ユーザー関数

        #region 演奏処理

        #region 音色／テンポの更新

        private delegate void UpdateToneDelegate();

        /// <summary>
        /// リストビューの先頭から現在選択されている項目までの音色を出力する
        /// </summary>
        private void UpdateTone()
        {
            // Walks from row 0 through the selected row inclusive, so the device gets the programs
            // in force at the start position. The do-while tests Selected after the increment:
            // with row 2 selected it sends rows 0, 1 and 2, then stops. With no selection it runs
            // past the end after sending every row, and the index exception is swallowed. An empty
            // list throws on row 0.
            try
            {
                int i = 0;

                do
                {
                    // Only rows whose message is a ToneChangeMessageCustomize are sent, with
                    // Status, Data1 and Data2 going out as one short message.
                    ToneChangeMessageCustomize toneChangeMessageCustomize = ((MidiMessageListViewItem)m_MidiMessageListView.Items[i]).MidiMessage as ToneChangeMessageCustomize;

                    if (toneChangeMessageCustomize != null)
                    {
                        m_MidiPlayEx.MidiPlay.MidiOutShortMsg(toneChangeMessageCustomize.Status, toneChangeMessageCustomize.Data1, toneChangeMessageCustomize.Data2);
                    }
                }
                while (! m_MidiMessageListView.Items[i++].Selected);
            }
            catch (Exception)
            {
                /* スルー */
            }
        }

        private delegate void UpdateTempoDelegate();

        /// <summary>
        /// 現在選択されているアイテムのテンポを更新する（演奏中以外）
        /// </summary>
        private void UpdateTempo()
        {
            try
            {
                // Starts from DefaultTempo and scans backward from the selected row to row 0; the
                // first set-tempo row found is the one in force. Example: with set-tempo rows at 0
                // and 50 and row 80 selected, the row 50 value is used. With no selection,
                // SelectedIndices[0] throws, which is swallowed and leaves DefaultTempo.
                m_dwTempo = DefaultTempo;

                for (int i = m_MidiMessageListView.SelectedIndices[0]; i >= 0; i--)
                {
                    SetTempoMessageCustomize setTempoMessageCustomize = ((MidiMessageListViewItem)m_MidiMessageListView.Items[i]).MidiMessage as SetTempoMessageCustomize;

                    if (setTempoMessageCustomize != null)
                    {
                        m_dwTempo = setTempoMessageCustomize.Data;
                        break;
                    }
                }
            }
            catch (Exception)
            {
                /* スルー */
            }
        }

        /// <summary>
        /// 演奏インデックスに対するテンポを更新する（演奏中）
        /// </summary>
        private void UpdateTempo(int nIndex)
        {
            try
            {
                // Same backward scan, but from the given index; ButtonMoveToEnd_Click uses it
                // while the timer runs. An index past the end throws and leaves DefaultTempo.
                m_dwTempo = DefaultTempo;

                for (; nIndex >= 0; nIndex--)
                {
                    SetTempoMessageCustomize setTempoMessageCustomize = ((MidiMessageListViewItem)m_MidiMessageListView.Items[nIndex]).MidiMessage as SetTempoMessageCustomize;

                    if (setTempoMessageCustomize != null)
                    {
                        m_dwTempo = setTempoMessageCustomize.Data;
                        break;
                    }
                }
            }
            catch (Exception)
            {
                /* スルー */
            }
        }

        private delegate void UpdateTempoLabelTextDelegate();

        /// <summary>
        /// テンポラベルの文字列を現在のテンポに更新する
        /// </summary>
        private void UpdateTempoLabelText()
        {
            string strTempo = string.Empty;

            try
            {
                // Converts microseconds per quarter note to beats per minute with integer
                // division: 500000 → 120, 400000 → 150, 700000 → 85. A tempo of 0 throws
                // DivideByZeroException, and the label is emptied.
                strTempo = string.Format("{0}", 60000000 / m_dwTempo);
            }
            catch (Exception)
            {
                strTempo = string.Empty;
            }
            finally
            {
                m_TempoLabel.Text = strTempo;
            }
        }

        #endregion

        private void UpdateTickLabelText()
        {
            ulong uTick = 0;

            try
            {
                // Shows the selected row's tick against the total, e.g. "960  /  1920". With no
                // selection, SelectedItems[0] throws and 0 is shown.
                uTick = ((MidiMessageListViewItem)m_MidiMessageListView.SelectedItems[0]).Tick;
            }
            catch (Exception)
            {
                uTick = 0;
            }
            finally
            {
                m_TickLabel.Text = string.Format("{0}  /  {1}", uTick, m_uTotalTick);
            }
        }

        /// <summary>
        /// 先頭のトラックのチェックを外させない
        /// </summary>
        private void TrackListView_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // Forces the new state back to Checked before ItemChecked fires, so the first track
            // can't be muted through its checkbox.
            if (e.Index == 0 && e.NewValue == CheckState.Unchecked) {
                e.NewValue = CheckState.Checked;
            }
        }

        private void TrackListView_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            try
            {
                // Mute is the inverse of the checkbox. The row index matches the TrackItem added
                // alongside the row in OpenSmf, and an index not yet in m_TrackList is ignored.
                m_TrackList[e.Item.Index].Mute = ! e.Item.Checked;
            }
            catch (Exception)
            {
                /* スルー */
            }
        }

        private delegate int SetTimerPeriodCountDelegate(uint dwPeriod);

        private int SetTimerPeriodCount(uint dwPeriod)
        {
            int rc = 1;

            try
            {
                // Number of callbacks to wait before the event at the playing index, computed in
                // integers as (tempo/1000 × delta) / time base / period. Example: tempo 500000,
                // delta 240, time base 480 and period 1 give 500 × 240 / 480 / 1 = 250 callbacks,
                // i.e. 250 ms. A delta of 0 gives 0, so the event goes out on the very next
                // callback. Returns -1 when the computation throws, e.g. for an index outside the
                // list.
                m_nTimerPeriodCount = (int)(((m_dwTempo / 1000) * m_MidiMessageListViewItemList[m_nMidiMessageListViewItemPlayingIndex].DeltaTime) / m_nTimeBase / dwPeriod);
            }
            catch (Exception)
            {
                rc = -1;
            }

            return rc;
        }

        private int SetTimerPeriodCount()
        {
            // Uses the period the timer was started with.
            return SetTimerPeriodCount(m_MultiMediaTimer.Period);
        }

        #region 演奏／一時停止／停止 処理

        /// <summary>
        /// 演奏開始 メソッド
        /// </summary>
        public void Play()
        {
            #region マルチメディアタイマーによる演奏 メソッド

            //////////////////////////////////////////////
            // マルチメディアタイマーを使用する
            //////////////////////////////////////////////

            PlayByMidiOutWithMultiMediaTimer();

            #endregion
        }

        private void PlayButton_Click(object sender, EventArgs eventArgs)
        {
            // The Play button, a double-click on a row and the public Play method all start timer
            // playback from the selected row.
            Play();
        }

        /// <summary>
        /// バックグランドワーカースレッドによって指定のリストビューの指定のアイテム以降を演奏する
        /// </summary>
        private void PlayByMidiOutWithBackGroundWorker()
        {
            // Same start-up steps as the timer path, but playback is handed to PlayWork on the
            // worker thread.
            try
            {
                #region 再生中止状態チェック

                // リストビューにミュート可能な項目が一つもなければそのまま終了
                if (m_MidiMessageListView.Items.Count == 0)
                {
                    // Code 0 leaves silently, because the catch below shows a message only for
                    // negative codes.
                    throw new UserException(0);     // 再生中止
                }

                // マルチメディアタイマー再生中なら終了
                if (m_MultiMediaTimer.IsRunning)
                {
                    throw new UserException(0);     // 再生中止
                }

                #endregion
                #region MIDI 出力デバイスを開く

                if (m_MidiPlayEx.OpenMidiPlay() < 0)
                {
                    throw new UserException(-1, "MIDI 出力デバイスをオープンすることができません。");
                }

                #endregion
                #region 最初に多重演奏される演奏インデックスを設定する

                // 何らかの原因で選択されていないなら最初のアイテムを選択状態にする
                if (m_MidiMessageListView.SelectedIndices == null || m_MidiMessageListView.SelectedIndices.Count == 0)
                {
                    // With no selection, row 0 is selected so SelectedIndices[0] below has a
                    // value.
                    m_MidiMessageListView.Items[0].Selected = true;
                }

                m_nMidiMessageListViewItemPlayingIndex = m_MidiMessageListView.SelectedIndices[0];

                #endregion
                #region テンポ初期化

                m_dwTempo = DefaultTempo;

                #endregion
                #region 音色テンポ更新

                UpdateTone();
                UpdateTempo();

                UpdateTempoLabelText();

                #endregion
                #region ワーカースレッドを開始する

                // RunWorkerAsync throws InvalidOperationException if the worker is already busy,
                // and the general catch reports it.
                m_PlayWorker.RunWorkerAsync();

                m_PlayButton.Checked = true;

                #endregion
            }
            catch (UserException userException)
            {
                if (userException.Code < 0)
                {
                    #region ユーザー例外時の処理

                    ErrMsg(userException.Message);

                    m_MidiPlayEx.MidiStream.Close();        // MIDI 出力デバイスが開かれているときに備えてクローズ処理だけはしておく

                    #endregion
                }
            }
            catch (Exception exception)
            {
                #region 例外発生時の処理

                ErrMsg("再生エラーが発生しました。" + Environment.NewLine + exception.Message);

                m_MidiPlayEx.MidiStream.Close();        // MIDI 出力デバイスが開かれているときに備えてクローズ処理だけはしておく

                #endregion
            }
        }

        /// <summary>
        /// マルチメディアタイマーによって指定のリストビューの指定のアイテム以降を演奏する
        /// </summary>
        private void PlayByMidiOutWithMultiMediaTimer()
        {
            // The device is opened and the timer period fetched before any playback state changes.
            // The playing index, tempo and counter are all set before the timer starts, because
            // the first callback reads them at once.
            try
            {
                #region 再生中止状態チェック

                // リストビューにミュート可能な項目が一つもなければそのまま終了
                if (m_MidiMessageListView.Items.Count == 0)
                {
                    // When there is nothing to play or the timer is already playing, code 0 leaves
                    // without a message.
                    throw new UserException(0);     // 再生中止
                }

                // マルチメディアタイマー再生中なら終了
                if (m_MultiMediaTimer.IsRunning)
                {
                    throw new UserException(0);     // 再生中止
                }

                #endregion
                #region MIDI 出力デバイスを開く

                if (m_MidiPlayEx.OpenMidiPlay() < 0)
                {
                    throw new UserException(-1, "MIDI 出力デバイスをオープンすることができません。");
                }

                #endregion
                #region タイマーパラメタを設定する

                uint dwTimerPeriod;

                // The smallest period the timer supports becomes the callback interval and the
                // divisor in SetTimerPeriodCount.
                if (m_MultiMediaTimer.GetMinimumPeriod(out dwTimerPeriod) < 0)
                {
                    throw new UserException(-2, "再生を開始することができません。");
                }

                #endregion
                #region 最初に多重演奏される演奏インデックスを設定する

                // 何らかの原因で選択されていないなら最初のアイテムを選択状態にする
                if (m_MidiMessageListView.SelectedIndices == null || m_MidiMessageListView.SelectedIndices.Count == 0)
                {
                    m_MidiMessageListView.Items[0].Selected = true;
                }

                // Playback begins at the selected row, whether the user set it or the stop and
                // move-to-first buttons reset it to row 0.
                m_nMidiMessageListViewItemPlayingIndex = m_MidiMessageListView.SelectedIndices[0];

                #endregion
                #region テンポ初期化

                // UpdateTempo below overwrites this if a set-tempo row comes before the selection.
                m_dwTempo = DefaultTempo;

                #endregion
                #region 音色テンポ更新

                // Tone changes before the start row are sent first, so the start row sounds with
                // the right programs. The label then shows the tempo found.
                UpdateTone();
                UpdateTempo();

                UpdateTempoLabelText();

                #endregion
                #region タイマーカウンタ設定

                // The first wait uses the start row's own delta time, so starting mid-song waits
                // that delta before the first event.
                if (SetTimerPeriodCount(dwTimerPeriod) < 0)
                {
                    throw new UserException(-3, "再生を開始することができません。");
                }

                #endregion
                #region マルチメディアタイマーを開始する

                // From here on, TimerProc is called every dwTimerPeriod until one of the Stop
                // calls.
                if (m_MultiMediaTimer.Start(dwTimerPeriod, new MultiMediaTimer.TimerProcDelegate(TimerProc)) < 0)
                {
                    throw new UserException(-4, "再生を開始することができません。");
                }

                // The button shows as checked only once the timer is running.
                m_PlayButton.Checked = true;

                #endregion
            }
            catch (UserException userException)
            {
                if (userException.Code < 0)
                {
                    #region ユーザー例外時の処理

                    ErrMsg(userException.Message);

                    m_MidiPlayEx.MidiStream.Close();        // MIDI 出力デバイスが開かれているときに備えてクローズ処理だけはしておく

                    #endregion
                }
            }
            catch (Exception exception)
            {
                #region 例外発生時の処理

                ErrMsg("再生エラーが発生しました。" + Environment.NewLine + exception.Message);

                m_MidiPlayEx.MidiStream.Close();        // MIDI 出力デバイスが開かれているときに備えてクローズ処理だけはしておく

                #endregion
            }
        }

        /// <summary>
        /// MIDI ストリーム機能を使用して指定のリストビューの指定のアイテム以降を演奏する
        /// </summary>
        private void PlayByMidiStream()
        {
            // Streaming path: the device plays queued buffers itself, and MidiStreamProc refills
            // each buffer as it completes.
            try
            {
                #region 再生中止状態チェック

                // リストビューにミュート可能な項目が一つもなければそのまま終了
                if (m_MidiMessageListView.Items.Count == 0)
                {
                    throw new UserException(0);     // 再生中止
                }

                // すでに MIDI ストリーム再生中なら終了
                if (m_MidiPlayEx.MidiStream.IsPlaying)
                {
                    throw new UserException(0);     // 再生中止
                }

                #endregion
                #region MIDI 出力デバイスを開く

                // MIDI ストリームは MidiOutOpen 関数でオープンする必要があるので開いているままだったら閉じておく
                m_MidiPlayEx.MidiPlay.Close();                               

                // From this point MidiStreamProc receives the buffer-completion callbacks.
                if (m_MidiPlayEx.OpenMidiStream(new MidiStream.MidiStreamProc(MidiStreamProc)) < 0)
                {
                    throw new UserException(-1, "MIDI 出力デバイスをオープンすることができません。");
                }

                #endregion
                #region 演奏の最初のインデックスを設定する

                // 何らかの原因で選択されていないなら最初のアイテムを選択状態にする
                if (m_MidiMessageListView.SelectedIndices == null || m_MidiMessageListView.SelectedIndices.Count == 0)
                {
                    m_MidiMessageListView.Items[0].Selected = true;
                }

                m_nMidiMessageListViewItemPreparedIndex = m_MidiMessageListView.SelectedIndices[0];

                #endregion
                #region ストリームデバイスに初期データをバッファリングする

                // デバイスバッファがすでに満杯のときにストリームデバイスにバッファリングしようとして失敗しないようデバイスバッファ数分だけバッファリングする
                for (int i = 0; i < m_MidiPlayEx.MidiStream.BufferCount; i++)
                {
                    // Queues up to BufferCount rows, one per buffer slot; a list shorter than
                    // BufferCount stops early.
                    if (m_nMidiMessageListViewItemPreparedIndex >= m_MidiMessageListView.Items.Count)
                    {
                        break;
                    }

                    // The buffer's dwUser tag holds the slot number in the top 8 bits and the row
                    // index in the low 24 bits. Example: slot 2 and row 1000 give (2 << 24) | 1000
                    // = 0x020003E8. Row indices above 0xFFFFFF would be cut to 24 bits.
                    int iParam = (i << 24 & ~0x00FFFFFF) | (m_nMidiMessageListViewItemPreparedIndex & 0x00FFFFFF);

                    // The post-increment leaves the prepared index on the next row not yet queued.
                    if (m_MidiPlayEx.MidiStream.StreamOut(i, ((MidiMessageListViewItem)m_MidiMessageListView.Items[m_nMidiMessageListViewItemPreparedIndex++]).MidiEvent, iParam) < 0)
                    {
                        throw new UserException(-2, "再生を開始することができません。");
                    }
                }

                #endregion
                #region MIDI ストリームを リスタートする

                // ここでデバイスに初期バッファリングされた最初のデータによるイベントが再生されます
                if (m_MidiPlayEx.MidiStream.Restart((uint)m_nTimeBase, DefaultTempo) < 0)
                {
                    throw new UserException(-3, "再生を開始することができません。");
                }

                #endregion
            }
            catch (UserException userException)
            {
                if (userException.Code < 0)
                {
                    #region ユーザー例外時の処理

                    ErrMsg(userException.Message);

                    m_MidiPlayEx.MidiStream.Close();        // MIDI 出力デバイスが開かれているときに備えてクローズ処理だけはしておく

                    #endregion
                }
            }
            catch (Exception exception)
            {
                #region 例外発生時の処理

                ErrMsg("再生エラーが発生しました。" + Environment.NewLine + exception.Message);

                m_MidiPlayEx.MidiStream.Close();        // MIDI 出力デバイスが開かれているときに備えてクローズ処理だけはしておく

                #endregion
            }
        }

        #region 一時停止 処理

        /// <summary>
        /// Stops output but keeps the selection and indices. The next Play therefore resumes from
        /// the row last selected during playback.
        /// </summary>
        private void Pause()
        {
            #region マルチメディアタイマーを停止し MIDI デバイスをリセットする

            // マルチメディアタイマーを停止する
            m_PlayWorker.CancelAsync();

            // Stopping the timer first ends the callbacks that would send further notes; Reset
            // then silences what is still sounding.
            m_MultiMediaTimer.Stop();
            m_MidiPlayEx.MidiPlay.Reset();              // 再生インデックスが停止位置なら演奏中の音が止まらないので

            m_PlayButton.Checked = false;

            #endregion
        }

        private void PauseButton_Click(object sender, EventArgs e)
        {
            Pause();
        }
        #endregion
        #region 停止 処理

        private void StopButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Pauses, then moves the selection back to row 0; the SelectedIndexChanged this
                // raises recalculates the tempo from row 0. An empty list throws on Items[0],
                // which is ignored.
                Pause();

                m_MidiMessageListView.Items[0].Selected = true;
                m_MidiMessageListView.EnsureVisible(0); 
            }
            catch (Exception)
            {
                /* スルー */
            }
        }
        #endregion
        #region 曲の最初に移動 処理

        private void ButtonMoveToFirst_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_MultiMediaTimer.IsRunning)
                {
                    // While playing, only the timer state is rewound. Index 0 and counter 0 make
                    // the next callback send row 0 at once, and the tempo stays at DefaultTempo
                    // until a set-tempo row is played again. The selection catches up through
                    // WmPlayingIndex.
                    m_MidiPlayEx.MidiPlay.Reset();

                    m_dwTempo = DefaultTempo;

                    m_nMidiMessageListViewItemPlayingIndex = 0;
                    m_nTimerPeriodCount = 0;
                }
                else
                {
                    // While stopped, moving the selection sets the start position for the next
                    // Play.
                    m_MidiMessageListView.Items[0].Selected = true;
                    m_MidiMessageListView.EnsureVisible(0);
                }
            }
            catch (Exception)
            {
                /* スルー */
            }
        }
        #endregion
        #region 曲の最後に移動 処理

        private void ButtonMoveToEnd_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_MultiMediaTimer.IsRunning)
                {
                    // While playing, the tempo in force at the last row is found first. The index
                    // then goes to the second-to-last row with counter 0, so the next callback
                    // sends that row and the last row follows after its delta, ending playback.
                    m_MidiPlayEx.MidiPlay.Reset();

                    UpdateTempo(m_MidiMessageListView.Items.Count - 1);

                    m_nMidiMessageListViewItemPlayingIndex = m_MidiMessageListView.Items.Count - 2;
                    m_nTimerPeriodCount = 0;
                }
                else
                {
                    // While stopped, the last row becomes the start position.
                    int nIndex = m_MidiMessageListView.Items.Count - 1;

                    m_MidiMessageListView.Items[nIndex].Selected = true;
                    m_MidiMessageListView.EnsureVisible(nIndex);
                }
            }
            catch (Exception)
            {
                /* スルー */
            }
        }
        #endregion
        #endregion
        #region 移調 処理

        private void UpdateTransposeLabelText()
        {
            // Positive values get an explicit plus sign: +3, 0, -5.
            m_TransposeLabel.Text = string.Format("{0}{1}", m_nTranspose > 0 ? "+" : string.Empty, m_nTranspose);
        }

        private void TransposeUp()
        {
            try
            {
                // Two limits apply: the offset must stay within TransposeMax, and the file's
                // highest note-on must stay at or below 127. Example: m_nMaxNoteNo 120 with
                // transpose +7 gives 120 + 7 + 1 = 128, so the step is refused and +7 stays.
                if (m_nTranspose + 1 > TransposeMax)
                {
                    throw new UserException(-1, string.Format("移調は [ {0} ～ +{1} ] の範囲で指定してください。", TransposeMin, TransposeMax));
                }

                if (m_nMaxNoteNo + m_nTranspose + 1 > 127)
                {
                    throw new UserException(-2, "これより上に移調すると MIDI の音域を超えたノートが発生します。");
                }

                // 移調前に発音中の音を止める
                m_MidiPlayEx.MidiPlay.Reset();

                // Sounding notes are cut before the offset changes because each note-off is sent
                // as Data1 + m_nTranspose. After a change it would address a different key and
                // leave the old note on.
                m_nTranspose++;
            }
            catch (UserException userException)
            {
                ErrMsg(userException.Message);
            }
            catch (Exception exception)
            {
                ErrMsg("移調を実行することができません。" + Environment.NewLine + exception.Message);
            }
            finally
            {
                // The label is refreshed in every case, including a refused step.
                UpdateTransposeLabelText();
            }
        }

        private void TransposeDown()
        {
            try
            {
                if (m_nTranspose - 1 < TransposeMin)
                {
                    throw new UserException(-1, string.Format("移調は [ {0} ～ +{1} ] の範囲で指定してください。", TransposeMin, TransposeMax));
                }

                // Mirror of TransposeUp, checking against TransposeMin and note 0. Example:
                // m_nMinNoteNo 3 with transpose -3 gives 3 - 3 - 1 = -1 < 0, so the step is
                // refused.
                if (m_nMinNoteNo + m_nTranspose - 1 < 0)
                {
                    throw new UserException(-2, "これより下に移調すると MIDI の音域を超えたノートが発生します。");
                }

                // 移調前に発音中の音を止める
                m_MidiPlayEx.MidiPlay.Reset();

                m_nTranspose--;
            }
            catch (UserException userException)
            {
                ErrMsg(userException.Message);
            }
            catch (Exception exception)
            {
                ErrMsg("移調を実行することができません。" + Environment.NewLine + exception.Message);
            }
            finally
            {
                UpdateTransposeLabelText();
            }
        }

        private void NaturalButton_Click(object sender, EventArgs e)
        {
            // Reset is needed here for the same note-off reason as in TransposeUp. No range check
            // is needed, because an offset of 0 leaves every note at its file value.
            m_MidiPlayEx.MidiPlay.Reset();

            m_nTranspose = 0;

            UpdateTransposeLabelText();
        }

        private void FlatButton_Click(object sender, EventArgs e)
        {
            TransposeDown();
        }

        private void SharpButton_Click(object sender, EventArgs e)
        {
            TransposeUp();
        }

        #endregion
        #region 演奏処理 関数

        /// <summary>
        /// ワーカースレッド処理による演奏処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="doWorkEventArgs"></param>
        private void PlayWork(object sender, DoWorkEventArgs doWorkEventArgs)
        {
            // Worker-thread playback sleeps for each row's delta in milliseconds, then sends the
            // row. It always walks m_MidiMessageListViewItemList from row 0, whatever the
            // selection is.
            try
            {
                for (int i = 0; i < m_MidiMessageListViewItemList.Count; i++)
                {
                    // When the flag is set, tempo and tones are recomputed from the selection
                    // before the next row.
                    if (m_fPlayingIndexChanged)
                    {
                        UpdateTempo();
                        UpdateTone();

                        m_fPlayingIndexChanged = false;
                    }

                    MidiMessageListViewItem midiMessageListViewItem = m_MidiMessageListViewItemList[i];

                    // A null row is fatal: notes are silenced and the Play button is unchecked
                    // through the Invoke-based helper. The loop then ends in the UserException
                    // catch.
                    if (midiMessageListViewItem == null)
                    {
                        m_MidiPlayEx.MidiPlay.Reset();

                        SetPlayButtonChecked(false);

                        throw new UserException(-1, "再生中にエラーが発生しました、再生を継続することができません。");
                    }

                    // Delay in ms = (tempo/1000 × delta) / time base; tempo 500000, delta 480 and
                    // time base 480 give 500 ms. The wait comes before the mute check, so muted
                    // rows still take up their time and the song keeps its timing.
                    Thread.Sleep((int)(((m_dwTempo / 1000) * midiMessageListViewItem.DeltaTime) / m_nTimeBase));

                    if (IsMuteTrack(midiMessageListViewItem.TrackNo))
                    {
                        continue;
                    }

                    // The low four bits are the channel, so masking them leaves the message kind:
                    // 0x93 → 0x90, a note-on on the fourth channel. Other kinds, such as 0xE0, are
                    // not sent.
                    int nMIDIevent = midiMessageListViewItem.Status & 0xF0;

                    if (nMIDIevent == 0x80 || nMIDIevent == 0x90)           // ノートオフ／ノートオン
                    {
                        // Only Data1, the key, is offset; Data2 is sent unchanged.
                        m_MidiPlayEx.MidiPlay.MidiOutShortMsg(midiMessageListViewItem.Status, (byte)(midiMessageListViewItem.Data1 + m_nTranspose), midiMessageListViewItem.Data2);
                    }
                    else if (nMIDIevent == 0xB0 || nMIDIevent == 0xC0)      // コントロールチェンジ／プログラムチェンジ
                    {
                        m_MidiPlayEx.MidiPlay.MidiOutShortMsg(midiMessageListViewItem.Status, midiMessageListViewItem.Data1, midiMessageListViewItem.Data2);
                    }
                    else if (midiMessageListViewItem.Status == 0xFF)        // メタイベント
                    {
                        // Only set-tempo (0x51) metas are acted on, and they change the delay for
                        // later rows. Like any other event, one on a muted track is skipped.
                        byte bEventType = midiMessageListViewItem.EventType;

                        if (bEventType == 0x51)                             // セットテンポ
                        {
                            m_dwTempo = midiMessageListViewItem.Data;
                        }
                    }
                }
            }
            catch (UserException userException)
            {
                #region ユーザー例外発生時処理

                ErrMsg(userException.Message);

                #endregion
            }
            catch (Exception exeption)
            {
                #region 例外発生時処理

                // Any other failure also silences the device and unchecks Play before reporting.
                m_MidiPlayEx.MidiPlay.Reset();

                SetPlayButtonChecked(false);

                ErrMsg("再生中にエラーが発生しました。" + Environment.NewLine + exeption.Message);

                #endregion
            }
        }

        /// <summary>
        /// マルチメディアタイマーコールバック関数
        /// </summary>
        /// <param name="uId"></param>
        /// <param name="uMsg"></param>
        /// <param name="dwUser"></param>
        /// <param name="dwParam1"></param>
        /// <param name="dwParam2"></param>
        private void TimerProc(uint uId, uint uMsg, uint dwUser, uint dwParam1, uint dwParam2)
        {
            // Timer callback. Most calls only decrement the counter. When it runs out, the row at
            // the playing index is sent unless its track is muted, the index moves on, and the
            // counter is set from the new row's delta. UI updates go through PostMessage, so
            // WndProc applies them on the window's thread.
            try
            {
                // Example with period 1, time base 480, tempo 500000 and rows of delta 0, 0, 240:
                // row 0 goes out on the first callback, row 1 on the second, and row 2 250
                // callbacks after row 1. Zero-delta rows are therefore sent one period apart.
                if (--m_nTimerPeriodCount <= 0)
                {
                    MidiMessageListViewItem midiMessageListViewItem = m_MidiMessageListViewItemList[m_nMidiMessageListViewItemPlayingIndex];

                    // A null row stops the timer, silences the device and ends playback with an
                    // error message.
                    if (midiMessageListViewItem == null)
                    {
                        m_MultiMediaTimer.Stop();

                        m_MidiPlayEx.MidiPlay.Reset();

                        SetPlayButtonChecked(false);

                        throw new UserException(-1, "再生中にエラーが発生しました、再生を継続することができません。");
                    }

                    if (! IsMuteTrack(midiMessageListViewItem.TrackNo))
                    {
                        int nMIDIevent = midiMessageListViewItem.Status & 0xF0;

                        if (nMIDIevent == 0x80 || nMIDIevent == 0x90)           // ノートオフ／ノートオン
                        {
                            m_MidiPlayEx.MidiPlay.MidiOutShortMsg(midiMessageListViewItem.Status, (byte)(midiMessageListViewItem.Data1 + m_nTranspose), midiMessageListViewItem.Data2);
                        }
                        else if (nMIDIevent == 0xB0 || nMIDIevent == 0xC0)      // コントロールチェンジ／プログラムチェンジ
                        {
                            m_MidiPlayEx.MidiPlay.MidiOutShortMsg(midiMessageListViewItem.Status, midiMessageListViewItem.Data1, midiMessageListViewItem.Data2);
                        }
                        else if (midiMessageListViewItem.Status == 0xFF)        // メタイベント
                        {
                            byte bEventType = midiMessageListViewItem.EventType;

                            if (bEventType == 0x51)                             // セットテンポ
                            {
                                m_dwTempo = midiMessageListViewItem.Data;

                                // The new tempo takes effect in the next SetTimerPeriodCount call.
                                // OnWmTempo updates the label later, reading m_dwTempo rather than
                                // the posted value.
                                User32Api.PostMessage(Handle, WmTempo, m_dwTempo, 0);
                            }
                        }
                    }

                    // The index advances first and is then posted. OnWmPlayingIndex selects
                    // whatever the field holds when the message is handled, which may already be a
                    // later row.
                    if (++m_nMidiMessageListViewItemPlayingIndex < m_MidiMessageListViewItemList.Count)
                    {
                        User32Api.PostMessage(Handle, WmPlayingIndex, m_nMidiMessageListViewItemPlayingIndex, 0);

                        if (SetTimerPeriodCount() < 0)
                        {
                            m_MultiMediaTimer.Stop();

                            m_MidiPlayEx.MidiPlay.Reset();

                            SetPlayButtonChecked(false);

                            throw new UserException(-2, "再生中にエラーが発生しました、再生を継続することができません。");
                        }
                    }
                    else
                    {
                        // Past the last row: stop, silence, uncheck Play, and move the selection
                        // back to row 0 through Invoke, so the next Play starts from the top.
                        m_MultiMediaTimer.Stop();

                        m_MidiPlayEx.MidiPlay.Reset();

                        SetPlayButtonChecked(false);

                        MidiMessageListViewMoveToFirst();
                    }
                }
            }
            catch (UserException userException) 
            {
                #region ユーザー例外発生時の処理

                ErrMsg(userException.Message);

                #endregion
            }
            catch (Exception exception)
            {
                #region 例外発生時の処理

                // Any other exception, such as an index outside the list, stops playback the same
                // way before reporting.
                m_MultiMediaTimer.Stop();

                m_MidiPlayEx.MidiPlay.Reset();

                SetPlayButtonChecked(false);

                ErrMsg("再生中にエラーが発生しました。" + Environment.NewLine + exception.Message);

                #endregion
            }
        }

        /// <summary>
        /// MIDI 出力コールバック関数
        /// </summary>
        /// <param name="hMidiIn"></param>
        /// <param name="wMsg"></param>
        /// <param name="dwInstance"></param>
        /// <param name="dwParam1"></param>
        /// <param name="dwParam2"></param>
        private void MidiStreamProc(IntPtr hMidiIn, uint wMsg, uint dwInstance, IntPtr dwParam1, uint dwParam2)
        {
            // Stream callback. Each completed buffer is unprepared, its dwUser tag decoded and the
            // row it carried selected; the same slot is then refilled with the next prepared row
            // until the list ends. Only MidiOutMsg.Done is handled, and other messages fall
            // through the switch.
            try
            {
                switch ((MidiOutMsg)wMsg)
                {
                    // データがストリームデバイスにバッファリングされるとコールバックされる
                    case MidiOutMsg.Done:

                        #region MidiHdr をアンプリップする

                        // ストリームデバイスに与えたバッファリング用構造体をアンプリップする
                        if (m_MidiPlayEx.MidiStream.Unprepare(dwParam1) < 0)
                        {
                            throw new UserException(-1, "再生中にエラーが発生しました、再生を継続することができません。");
                        }

                        #endregion

                        MidiHdr midiHdr = (MidiHdr)Marshal.PtrToStructure(dwParam1, typeof(MidiHdr));

                        // Decodes the tag set in PlayByMidiStream: 0x020003E8 gives slot 2 and row
                        // 1000.
                        int nStreamIndex    = midiHdr.dwUser.ToInt32() >> 24 & 0xFF;
                        int nPlayingIndex = midiHdr.dwUser.ToInt32() & 0x00FFFFFF;

                        #region 演奏中のアイテムを選択状態にする

                        SelectMidiMessageListViewItem(nPlayingIndex);

                        #endregion
                        #region ストリームデバイスにバッファリング開始／終了

                        // Completion of the last row stops the stream, and no refill follows.
                        if (nPlayingIndex == GetMidiMessageListViewItemsCount() - 1)
                        {
                            m_MidiPlayEx.MidiStream.Stop();
                            break;
                        }

                        // デバイスに転送するデータのインデックスを一つ進める
                        // この時点では転送していないので再生しているイベントのものと同じ
                        if (++m_nMidiMessageListViewItemPreparedIndex >= GetMidiMessageListViewItemsCount())
                        {
                            break;
                        }

                        // ストリームデバイスにデータをバッファリングする

                        int iParam = (nStreamIndex << 24 & ~0x00FFFFFF) | (m_nMidiMessageListViewItemPreparedIndex & 0x00FFFFFF);

                        // Gets the row at the prepared index through the Invoke-based helper. The
                        // refill reuses the slot that just completed, tagged with the new row
                        // index.
                        MidiMessageListViewItem midiMessageListViewItem = GetMidiMessageListViewPreparedItem();

                        if (m_MidiPlayEx.MidiStream.StreamOut(nStreamIndex, midiMessageListViewItem.MidiEvent, iParam) < 0)
                        {
                            throw new UserException(-2, "再生中にエラーが発生しました、再生を継続することができません。");
                        }

                        #endregion
                        break;
                }
            }
            catch (UserException userException) 
            {
                #region ユーザー例外発生時の後処理

                // Any failure stops and closes the stream before reporting.
                m_MidiPlayEx.MidiStream.Stop();
                m_MidiPlayEx.MidiStream.Close();

                ErrMsg(userException.Message);

                #endregion
            }
            catch (Exception exception)
            {
                #region 例外発生時の処理

                m_MidiPlayEx.MidiStream.Stop();
                m_MidiPlayEx.MidiStream.Close();

                ErrMsg("再生中にエラーが発生しました。" + Environment.NewLine + exception.Message);

                #endregion
            }
        }
        #region リストビューのスレッドセーフメソッド
        #region 指定の ListView の指定のアイテムを選択状態にして演奏中アイテムを表示する スレッドセーフメソッド

        private delegate void SelectMidiMessageListViewItemDelegate(int nItemIndex);

        /// <summary>
        /// 指定の ListView の指定のアイテムを選択状態にする
        /// </summary>
        /// <param name="nItemIndex"></param>
        private void SelectMidiMessageListViewItem(int nItemIndex)
        {
            // Selects a row and scrolls to it directly, without going through Invoke. An
            // out-of-range index, e.g. after CloseSmf emptied the list, is ignored.
            try
            {
                m_MidiMessageListView.Items[nItemIndex].Selected = true;
                m_MidiMessageListView.EnsureVisible(nItemIndex);
            }
            catch (Exception)
            {
                /* スルー */
            }
        }
        #endregion
        #region 指定の ListView の Items コレクションの指定の件数取得処理 スレッドセーフメソッド

        private delegate int GetMidiMessageListViewItemsCountDelegate();

        /// <summary>
        /// 指定の ListView の Items コレクションの指定の件数を取得する
        /// </summary>
        /// <returns></returns>
        private int GetMidiMessageListViewItemsCount()
        {
            int rc = 0;

            try
            {
                // Pattern shared by the helpers below. Off the window's thread, the method calls
                // itself through Invoke, then throws UserException(-1) only to skip the direct
                // read; the empty catch keeps the value Invoke returned. On the window's thread it
                // reads the control directly and returns 0 on failure.
                if (InvokeRequired)
                {
                    rc = (int)Invoke(new GetMidiMessageListViewItemsCountDelegate(GetMidiMessageListViewItemsCount));
                    throw new UserException(-1);
                }

                rc = m_MidiMessageListView.Items.Count;
            }
            catch (UserException)
            {
                /* スルー */
            }
            catch (Exception)
            {
                rc = 0;
            }

            return rc;
        }
        #endregion
        #region 指定の ListView の指定のアイテムを取得する スレッドセーフメソッド

        private delegate MidiMessageListViewItem GetMidiMessageListViewItemDelegate(int nItemIndex);

        /// <summary>
        /// 指定の ListView の指定のアイテムを返す
        /// </summary>
        /// <param name="nItemIndex"></param>
        /// <returns></returns>
        private MidiMessageListViewItem GetMidiMessageListViewItem(int nItemIndex)
        {
            MidiMessageListViewItem item = null;

            try
            {
                if (InvokeRequired)
                {
                    // Same Invoke pattern; returns null for an index outside the list.
                    item = (MidiMessageListViewItem)Invoke(new GetMidiMessageListViewItemDelegate(GetMidiMessageListViewItem), nItemIndex);
                    throw new UserException(-1);
                }

                item = (MidiMessageListViewItem)m_MidiMessageListView.Items[nItemIndex];
            }
            catch (UserException)
            {
                /* スルー */
            }
            catch (Exception)
            {
                item = null;
            }

            return item;
        }
        #endregion
        #region MidiMessage コレクションにあるアイテムの中から演奏中のアイテムを取得する スレッドセーフメソッド

        private delegate MidiMessageListViewItem GetMidiMessageListViewPlayingItemDelegate();

        /// <summary>
        /// MidiMessage コレクションにあるアイテムの中から演奏中のアイテムを返す
        /// </summary>
        /// <returns></returns>
        private MidiMessageListViewItem GetMidiMessageListViewPlayingItem()
        {
            MidiMessageListViewItem item = null;

            try
            {
                if (InvokeRequired)
                {
                    item = (MidiMessageListViewItem)Invoke(new GetMidiMessageListViewPlayingItemDelegate(GetMidiMessageListViewPlayingItem));
                    throw new UserException(-1);
                }

                // Reads the ListView row at the playing index, the same row TimerProc takes from
                // m_MidiMessageListViewItemList.
                item = (MidiMessageListViewItem)m_MidiMessageListView.Items[m_nMidiMessageListViewItemPlayingIndex];
            }
            catch (UserException)
            {
                /* スルー */
            }
            catch (Exception)
            {
                item = null;
            }

            return item;
        }
        #endregion
        #region MidiMessage コレクションにあるアイテムの中から選択されているアイテムを取得する スレッドセーフメソッド

        private delegate MidiMessageListViewItem GetMidiMessageListViewSelectedItemDelegate();

        /// <summary>
        /// MidiMessage コレクションにあるアイテムの中から選択されているアイテムを返す
        /// </summary>
        /// <returns></returns>
        private MidiMessageListViewItem GetMidiMessageListViewSelectedItem()
        {
            MidiMessageListViewItem item = null;

            try
            {
                if (InvokeRequired)
                {
                    item = (MidiMessageListViewItem)Invoke(new GetMidiMessageListViewSelectedItemDelegate(GetMidiMessageListViewSelectedItem));
                    throw new UserException(-1);
                }

                // Returns null when nothing is selected.
                item = (MidiMessageListViewItem)m_MidiMessageListView.SelectedItems[0];
            }
            catch (UserException)
            {
                /* スルー */
            }
            catch (Exception)
            {
                item = null;
            }

            return item;
        }
        #endregion
        #region MidiMessage コレクションにあるアイテムの中からストリームデバイスに転送するデータのアイテムを取得する スレッドセーフメソッド

        private delegate MidiMessageListViewItem GetMidiMessageListViewPreparedItemDelegate();

        /// <summary>
        /// MidiMessage コレクションにあるアイテムの中からストリームデバイスに転送するデータのアイテムを返す
        /// </summary>
        /// <returns></returns>
        private MidiMessageListViewItem GetMidiMessageListViewPreparedItem()
        {
            MidiMessageListViewItem item = null;

            try
            {
                if (InvokeRequired)
                {
                    item = (MidiMessageListViewItem)Invoke(new GetMidiMessageListViewPreparedItemDelegate(GetMidiMessageListViewPreparedItem));
                    throw new UserException(-1);
                }

                // Returns null when the prepared index has run past the last row.
                item = (MidiMessageListViewItem)m_MidiMessageListView.Items[m_nMidiMessageListViewItemPreparedIndex];
            }
            catch (UserException)
            {
                /* スルー */
            }
            catch (Exception)
            {
                item = null;
            }

            return item;
        }
        #endregion
        #region 指定のトラックのミュート属性を取得する スレッドセーフメソッド

        private delegate bool IsMuteTrackDelegate(int nTrackNo);

        /// <summary>
        /// 指定のトラックのミュート属性を返す
        /// </summary>
        /// <param name="nTrackNo"></param>
        /// <returns></returns>
        private bool IsMuteTrack(int nTrackNo)
        {
            bool fMute = false;

            try
            {
                // Reads m_TrackList by track number without touching the control; this is the
                // lookup the timer and worker threads use. A track number outside the list counts
                // as not muted.
                fMute = m_TrackList[nTrackNo].Mute;
            }
            catch (Exception)
            {
                fMute = false;
            }

            return fMute;
        }
        #endregion
        #region MidiMessage コレクション内のアイテムの先頭を選択状態にして表示する スレッドセーフメソッド

        private delegate void MidiMessageListViewMoveToFirstDelegate();

        /// <summary>
        /// ListView の内容の最初にスクロールして選択状態にする
        /// </summary>
        private void MidiMessageListViewMoveToFirst()
        {
            try
            {
                // Same Invoke pattern as above; an empty list makes Items[0] throw, which is
                // ignored.
                if (InvokeRequired)
                {
                    Invoke(new MidiMessageListViewMoveToFirstDelegate(MidiMessageListViewMoveToFirst));
                    throw new UserException(-1);
                }

                m_MidiMessageListView.Items[0].Selected = true;
                m_MidiMessageListView.EnsureVisible(0);
            }
            catch (UserException)
            {
                /* スルー */
            }
            catch (Exception)
            {
                /* スルー */
            }
        }
        #endregion
        #region MidiMessage コレクション内の次のアイテムを選択状態にして表示する スレッドセーフメソッド

        private delegate int MidiMessageListViewMoveToNextDelegate();

        /// <summary>
        /// MidiMessage コレクション内の次のアイテムを選択状態にして、アイテムのインデックスを返す
        /// </summary>
        /// <returns></returns>
        private int MidiMessageListViewMoveToNext()
        {
            int nIndex = -1;

            try
            {
                if (InvokeRequired)
                {
                    nIndex = (int)Invoke(new MidiMessageListViewMoveToNextDelegate(MidiMessageListViewMoveToNext));
                    throw new UserException(-1);
                }

                // Selects the row after the current selection. Returns -1 when nothing is selected
                // or the selection is already on the last row.
                nIndex = m_MidiMessageListView.SelectedIndices[0] + 1;

                m_MidiMessageListView.Items[nIndex].Selected = true;
                m_MidiMessageListView.EnsureVisible(nIndex);
            }
            catch (UserException)
            {
                /* スルー */
            }
            catch (Exception)
            {
                nIndex = -1;
            }

            return nIndex;
        }
        #endregion
        #endregion
        #region 演奏ボタンのチェックをセット／リセットするスレッドセーフメソッド

        private delegate void SetPlayButtonCheckedDelegate(bool fChecked);

        /// <summary>
        /// 演奏ボタンのチェックをセット／リセットする
        /// </summary>
        private void SetPlayButtonChecked(bool fChecked)
        {
            try
            {
                // Here the general catch takes the thrown UserException, which has the same effect
                // of skipping the direct write after Invoke.
                if (InvokeRequired)
                {
                    Invoke(new SetPlayButtonCheckedDelegate(SetPlayButtonChecked), fChecked);
                    throw new UserException(-1);
                }

                m_PlayButton.Checked = fChecked;
            }
            catch (Exception)
            {
                /* スルー */
            }
        }
        #endregion
        #endregion
        #endregion

        private void MidiMessageListView_MouseDown(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// リストビューの選択インデックスが移動された時に呼ばれるイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MidiMessageListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // While stopped, the tempo follows the selection; while the timer runs, TimerProc owns
            // m_dwTempo and it is left alone. During playback OnWmPlayingIndex moves the
            // selection, so the tick label follows the song. If the selection is momentarily
            // empty, the tick label shows 0, and a stopped player shows DefaultTempo.
            if (! m_MultiMediaTimer.IsRunning) {
                UpdateTempo();
            }

            UpdateTempoLabelText();

            UpdateTickLabelText();
        }

        /// <summary>
        /// ダブルクリック時に演奏を開始する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MidiMessageListView_DoubleClick(object sender, EventArgs e)
        {
            // Play ignores the double-click when the timer is already running.
            Play();
        }

        #region 演奏を停止する メソッド

        /// <summary>
        /// 演奏を停止する
        /// </summary>
        public void Stop()
        {
            // マルチメディアタイマーを停止する
            m_PlayWorker.CancelAsync();

            // Same steps as Pause, but callable from outside the form; FormClosing uses it too.
            m_MultiMediaTimer.Stop();
            m_MidiPlayEx.MidiPlay.Reset();              // 再生インデックスが停止位置なら演奏中の音が止まらないので

            m_PlayButton.Checked = false;
        }

        #endregion

        private void MidiPlayerForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Playback always ends on close. A user close is cancelled, so the form is only hidden
            // and can be shown again with Show; other close reasons let it close.
            Stop();

            Hide();

            if (e.CloseReason == CloseReason.UserClosing) {
                e.Cancel = true;
            }
        }

        #region ユーザーウィンドウメッセージ処理

        /// <summary>
        /// WM_APP + 1 : テンポ変更
        /// </summary>
        /// <param name="msg"></param>
        void OnWmTempo(ref Message msg)
        {
            // Refreshes the tempo label from m_dwTempo on the window's thread.
            UpdateTempoLabelText();

            base.WndProc(ref msg);
        }

        /// <summary>
        /// WM_APP + 2 : 再生インデックス変更
        /// </summary>
        /// <param name="msg"></param>
        void OnWmPlayingIndex(ref Message msg)
        {
            // Selects the current playing index, which may be ahead of the value posted with the
            // message.
            SelectMidiMessageListViewItem(m_nMidiMessageListViewItemPlayingIndex);

            base.WndProc(ref msg);
        }
        #endregion
        #endregion
        #region オーバーライドメソッド

        protected override void WndProc(ref Message msg)
        {
            // Only the two playback messages are handled here, and each handler also passes the
            // message on to base.WndProc.
            switch ((uint)msg.Msg)
            {
                case WmTempo        : OnWmTempo(ref msg);       break;  // WM_APP + 1 : テンポ変更
                case WmPlayingIndex : OnWmPlayingIndex(ref msg); break; // WM_APP + 2 : 演奏インデックス変更
                default             : base.WndProc(ref msg);    break;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Disposes the designer components and the worker; the base class finishes
                // disposal.
                if (components != null) {
                    components.Dispose();
                }

                if (m_PlayWorker != null) {
                    m_PlayWorker.Dispose();
                }
            }

            base.Dispose(disposing);
        }
        #endregion
    }
}

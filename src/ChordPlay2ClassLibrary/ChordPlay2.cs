/*
 * Turns a chord, given as a root, an optional separate bass and nine interval offsets, into marks
 * on a 24-key keyboard. It then either plays those keys through a borrowed MidiPlayEx or,
 * statically, returns them as MIDI note numbers. Play and GetMidiNotes build the keyboard the same
 * way, and ReviseKeyIndex folds every pitch to sit at or above the bass key. Play passes the
 * keyboard in a PlayWorkArgument to a BackgroundWorker, whose PlayWork sends the notes as a block
 * chord or an arpeggio and then resets the output. Stop and Dispose end playback by requesting
 * cancellation.
 */
namespace ChordPlay2ClassLibrary
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Threading;
    using MidiOutClassLibrary;
    using StandardClassLibrary;
    using MidiPlayExClassLibrary;
    using UserExceptionClassLibrary;

    /// <summary>
    /// Carries one chord from Play to the worker thread: any KeyBoard entry above zero marks a key
    /// to sound, and Arpeggio chooses note-by-note playback over a block chord.
    /// </summary>
    public class PlayWorkArgument
    {
        /// <summary>
        /// Index 0 is the lowest key, and PlayWork sounds index i as MIDI note Range * 12 + i, so
        /// the 24 entries span two octaves above the chosen octave.
        /// </summary>
        public int[] KeyBoard;
        public bool Arpeggio;

        public PlayWorkArgument()
        {
            //
            // キーボードを生成する
            //
            KeyBoard = new int[24];

            //
            // アルペジオを初期化する
            //
            Arpeggio = false;

            //
            // キーボードを初期化する
            //
            for (int i = 0; (i < KeyBoard.Length); i ++)
            {
                KeyBoard[i] = 0;
            }
        }
    }

    /// <summary>
    /// Owns the playback worker but not the MidiPlayEx passed in; Dispose releases the worker and
    /// leaves the MIDI object alone.
    /// </summary>
    public class ChordPlay2 : IDisposable
    {
        //
        // クラス変数領域の宣言
        //
        private MidiPlayEx m_MidiPlayEx;
        private GmProgram m_GmProgram;
        private int m_nVelocity;
        /// <summary>
        /// Hold time of a block chord in milliseconds; PlayWork waits in 100 ms slices, so the
        /// effective hold rounds up to the next multiple of 100.
        /// </summary>
        private int m_nMilliSeconds;
        /// <summary>
        /// Pause after each arpeggio note in milliseconds, rounded up to a multiple of 100 in the
        /// same way.
        /// </summary>
        private int m_nMilliSecondsOfEachSoundInArpeggio;
        /// <summary>
        /// Octave offset, read by the worker for every note, so a change made during an arpeggio
        /// shifts the notes still to come.
        /// </summary>
        private int m_nRange;
        /// <summary>
        /// The single worker shared by Play, Stop and Dispose, so only one chord plays at a time.
        /// </summary>
        private BackgroundWorker m_PlayWorker;

        /// <summary>
        /// Starts with grand piano, velocity 127, an 800 ms block chord, 300 ms per arpeggio note
        /// and octave 4, so key 0 sounds as MIDI note 48.
        /// </summary>
        public ChordPlay2(ref MidiPlayEx midiPlayEx)
        {
            //
            // クラス変数の初期化
            //
            m_MidiPlayEx = midiPlayEx;
            m_GmProgram = GmProgram.AcousticGrandPiano;
            m_nVelocity = 127;
            m_nMilliSeconds = 800;
            m_nMilliSecondsOfEachSoundInArpeggio = 300;
            m_nRange = 4;
            m_PlayWorker = new BackgroundWorker();
            m_PlayWorker.WorkerReportsProgress = false;
            // Play, Stop and Dispose call CancelAsync, which throws InvalidOperationException
            // unless this is true.
            m_PlayWorker.WorkerSupportsCancellation = true;
            m_PlayWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(PlayWork);
        }

        //
        // プロパティ名称：GMプログラム
        //
        public GmProgram GmProgram
        {
            get
            {
                return (m_GmProgram);
            }
            set
            {
                m_GmProgram = value;
            }
        }

        //
        // プロパティ名称：音量
        //
        public int Velocity
        {
            get
            {
                return (m_nVelocity);
            }
            set
            {
                // Out-of-range values are clamped rather than rejected: -5 becomes 0 and 200
                // becomes 127, the MIDI velocity range.
                if (value < 0)
                {
                    value = 0;
                }
                if (value > 127)
                {
                    value = 127;
                }
                m_nVelocity = value;
            }
        }

        //
        // プロパティ名称：ミリ秒
        //
        public int MilliSeconds
        {
            get { return m_nMilliSeconds; }
            // A negative duration becomes 0, which makes PlayWork's wait loop run no times.
            set { m_nMilliSeconds = (value >= 0) ? value : 0; }
        }

        //
        // プロパティ名称：アルペジオの各音のミリ秒
        //
        public int MilliSecondsOfEachSoundInArpeggio
        {
            get { return m_nMilliSecondsOfEachSoundInArpeggio; }
            set { m_nMilliSecondsOfEachSoundInArpeggio = (value >= 0) ? value : 0; }
        }

        //
        // プロパティ名称：音域
        //
        public int Range
        {
            get
            {
                return (m_nRange);
            }
            set
            {
                // Clamped to 0..8. At 8 the highest key Play can mark, index 22, sounds as 8 * 12
                // + 22 = 118, still within MIDI's 0..127.
                if (value < 0)
                {
                    value = 0;
                }
                if (value > 8)
                {
                    value = 8;
                }
                m_nRange = value;
            }
        }

        /// <summary>
        /// Revise the value of the specified index.
        /// </summary>
        /// <param name="nIndex">Index</param>
        /// <param name="nMinIndex">Minimum index</param>
        /// <param name="nMaxIndex">Maximum index</param>
        /// <returns>Effective index</returns>
        public static int ReviseKeyIndex(int nIndex, int nMinIndex, int nMaxIndex)
        {
            //
            // 最低インデックスと最高インデックスが逆転しているか判定する
            //
            if (nMinIndex > nMaxIndex)
            {
                // Reversed bounds are swapped and both are clamped to 0..23. The index is then
                // lowered by 12 until it is at most 0 and raised by 12 until it reaches nMinIndex.
                // This gives the lowest value at or above nMinIndex with the same remainder mod
                // 12. Example: 16 with minimum 5 goes 16, 4, -8, then 4, 16, and returns 16
                // because 4 is below 5. The result lies in nMinIndex..nMinIndex+11, so a minimum
                // of at most 11 keeps it inside the 24-key array.
                Swap.Exec(ref nMinIndex, ref nMaxIndex);
            }

            //
            // 最低インデックスが負の値になっているか判定する
            //
            if (nMinIndex < 0)
            {
                //
                // 0をセットする
                //
                nMinIndex = 0;
            }

            //
            // 最低インデックスが23より大きいか判定する
            //
            if (nMinIndex > 23)
            {
                //
                // 23をセットする
                //
                nMinIndex = 23;
            }

            //
            // 最高インデックスが負の値になっているか判定する
            //
            if (nMaxIndex < 0)
            {
                //
                // 0をセットする
                //
                nMaxIndex = 0;
            }

            //
            // 最高インデックスが23より大きいか判定する
            //
            if (nMaxIndex > 23)
            {
                //
                // 23をセットする
                //
                nMaxIndex = 23;
            }

            //
            // インデックスを12で減算する
            //
            while (nIndex > 0)
            {
                //
                // インデックスを12で減算する
                //
                nIndex -= 12;
            }

            //
            // インデックスが最低インデックスより小さいか判定する
            //
            while (nIndex < nMinIndex)
            {
                //
                // インデックスを12で加算する
                //
                nIndex += 12;
            }

            //
            // インデックスを返す
            //
            return (nIndex);
        }

        //
        // メソッド名称：鳴奏処理
        //
        public int Play(int nBase, bool fBase,
            int nRoot, int nSecond, int nThird, int nFourth, int nFifth, int nSixth, int nSeventh, int nNinth, int nEleventh, int nThirteenth,
            bool fArpeggio)
        {
            //
            // 戻り値を生成する
            //
            int nReturn = 1;

            // A missing MidiPlayEx or an OpenMidiPlay result below 0 throws, and the catch turns
            // any failure into -1. The root is folded to 0..11, and the bass is folded likewise or
            // set to the root when fBase is false. The root key is then placed at or above the
            // bass, so bass E (4) under root C (0) puts the root at 12. Each interval is added to
            // the root key and folded to at or above the bass. For C/E with third 4 and fifth 7
            // the marks land on 4, 7 and 12.
            try
            {
                //
                // MIDI鳴奏オブジェクトが設定されているか判定する
                //
                if (m_MidiPlayEx == null)
                {
                    //
                    // 例外処理をスローする
                    //
                    throw new UserException(-1);
                }

                //
                // MIDI鳴奏出力が開いているか判定する
                //
                if (m_MidiPlayEx.OpenMidiPlay() < 0)
                {
                    //
                    // 例外処理をスローする
                    //
                    throw new UserException(-2);
                }

                //
                // 根音を修正する
                //
                nRoot = ReviseKeyIndex(nRoot, 0, 11);

                //
                // ベース音を修正する
                //
                nBase = (fBase) ? ReviseKeyIndex(nBase, 0, 11) : nRoot;

                //
                // 最低インデックスをベースで初期化する
                //
                int nMinIndex = nBase;

                //
                // 最高インデックスを根音で初期化する
                //
                int nMaxIndex = (nRoot >= nBase) ? (nRoot) : (nRoot + 12);

                //
                // 鳴奏処理ワーク引数を生成する
                //
                PlayWorkArgument playWorkArgument = new PlayWorkArgument();

                //
                // ベース音をセットする
                //
                playWorkArgument.KeyBoard[nBase] = 1;

                //
                // 根音を設定する
                //
                playWorkArgument.KeyBoard[nMaxIndex] = 1;

                //
                // 第2音を設定する
                //
                playWorkArgument.KeyBoard[ReviseKeyIndex(nMaxIndex + nSecond, nMinIndex, 23)] = 1;

                //
                // 第3音を設定する
                //
                playWorkArgument.KeyBoard[ReviseKeyIndex(nMaxIndex + nThird, nMinIndex, 23)] = 1;

                //
                // 第4音を設定する
                //
                playWorkArgument.KeyBoard[ReviseKeyIndex(nMaxIndex + nFourth, nMinIndex, 23)] = 1;

                //
                // 第5音を設定する
                //
                playWorkArgument.KeyBoard[ReviseKeyIndex(nMaxIndex + nFifth, nMinIndex, 23)] = 1;

                //
                // 第6音を設定する
                //
                playWorkArgument.KeyBoard[ReviseKeyIndex(nMaxIndex + nSixth, nMinIndex, 23)] = 1;

                //
                // 第7音を設定する
                //
                playWorkArgument.KeyBoard[ReviseKeyIndex(nMaxIndex + nSeventh, nMinIndex, 23)] = 1;

                //
                // 第9音を設定する
                //
                playWorkArgument.KeyBoard[ReviseKeyIndex(nMaxIndex + nNinth, nMinIndex, 23)] = 1;

                //
                // 第11音を設定する
                //
                playWorkArgument.KeyBoard[ReviseKeyIndex(nMaxIndex + nEleventh, nMinIndex, 23)] = 1;

                //
                // 第13音を設定する
                //
                playWorkArgument.KeyBoard[ReviseKeyIndex(nMaxIndex + nThirteenth, nMinIndex, 23)] = 1;

                //
                // アルペジオを設定する
                //
                playWorkArgument.Arpeggio = fArpeggio;

                //
                // 鳴奏処理ワーカーが実行中か判定する
                //
                if (m_PlayWorker.IsBusy)
                {
                    //
                    // 中止要求処理
                    //
                    m_PlayWorker.CancelAsync();
                }
                else
                {
                    //
                    // コードを鳴奏処理ワーカーを実行する
                    //
                    m_PlayWorker.RunWorkerAsync(playWorkArgument);
                }
            }

            catch (Exception)
            {
                // A disposed worker also ends up here, because reading IsBusy on the null field
                // throws.
                nReturn = -1;
            }

            // A 1 does not always mean a chord started: while the worker is busy, Play only
            // requests cancellation of the running chord and drops the new one, so a later call is
            // needed.
            return (nReturn);
        }

        //
        // メソッド名称：MIDIノート取得処理
        //
        public static int GetMidiNotes(out byte[] bMidiNotes,
            int nBase, bool fBase, int nRoot, int nSecond, int nThird, int nFourth, int nFifth, int nSixth, int nSeventh, int nNinth, int nEleventh, int nThirteenth, int nRange)
        {
            //
            // 戻り値を生成する
            //
            int nReturn = 1;

            //
            // 初期化する
            //
            bMidiNotes = null;

            // Builds the keyboard exactly as Play does, then lists each marked key in ascending
            // order as nRange * 12 + index. An offset of 0 re-marks the root key, and repeated
            // marks give one note. For C/E with third 4, fifth 7 and nRange 4 the result is 52, 55
            // and 60. nRange is used as passed, without the Range property's 0..8 clamp. On any
            // exception bMidiNotes stays null and -1 is returned.
            try
            {
                //
                // 根音を修正する
                //
                nRoot = ReviseKeyIndex(nRoot, 0, 11);

                //
                // ベース音を修正する
                //
                nBase = (fBase) ? ReviseKeyIndex(nBase, 0, 11) : nRoot;

                //
                // 最低インデックスをベースで初期化する
                //
                int nMinIndex = nBase;

                //
                // 最高インデックスを根音で初期化する
                //
                int nMaxIndex = (nRoot >= nBase) ? (nRoot) : (nRoot + 12);

                //
                // キーボードを生成する
                //
                int[] iKeyBoard = new int[24];

                //
                // キーボードを初期化する
                //
                for (int iArrayIndex = 0; (iArrayIndex < iKeyBoard.Length); iArrayIndex++)
                {
                    iKeyBoard[iArrayIndex] = 0;
                }

                //
                // ベース音をセットする
                //
                iKeyBoard[nBase] = 1;

                //
                // 根音を設定する
                //
                iKeyBoard[nMaxIndex] = 1;

                //
                // 第2音を設定する
                //
                iKeyBoard[ReviseKeyIndex(nMaxIndex + nSecond, nMinIndex, 23)] = 1;

                //
                // 第3音を設定する
                //
                iKeyBoard[ReviseKeyIndex(nMaxIndex + nThird, nMinIndex, 23)] = 1;

                //
                // 第4音を設定する
                //
                iKeyBoard[ReviseKeyIndex(nMaxIndex + nFourth, nMinIndex, 23)] = 1;

                //
                // 第5音を設定する
                //
                iKeyBoard[ReviseKeyIndex(nMaxIndex + nFifth, nMinIndex, 23)] = 1;

                //
                // 第6音を設定する
                //
                iKeyBoard[ReviseKeyIndex(nMaxIndex + nSixth, nMinIndex, 23)] = 1;

                //
                // 第7音を設定する
                //
                iKeyBoard[ReviseKeyIndex(nMaxIndex + nSeventh, nMinIndex, 23)] = 1;

                //
                // 第9音を設定する
                //
                iKeyBoard[ReviseKeyIndex(nMaxIndex + nNinth, nMinIndex, 23)] = 1;

                //
                // 第11音を設定する
                //
                iKeyBoard[ReviseKeyIndex(nMaxIndex + nEleventh, nMinIndex, 23)] = 1;

                //
                // 第13音を設定する
                //
                iKeyBoard[ReviseKeyIndex(nMaxIndex + nThirteenth, nMinIndex, 23)] = 1;

                //
                // MIDIノート取得する
                //
                List<byte> midiNoteList = new List<byte>();

                //
                // キーボード数分繰り返す
                //
                for (int iArrayIndex = 0; (iArrayIndex < iKeyBoard.Length); iArrayIndex ++)
                {
                    //
                    // キーが有効か判定する
                    //
                    if (iKeyBoard[iArrayIndex] > 0)
                    {
                        //
                        // MIDIノートを追加する
                        //
                        midiNoteList.Add((byte)((nRange * 12) + iArrayIndex));
                    }
                }

                //
                // MIDIノートをセットする
                //
                bMidiNotes = midiNoteList.ToArray();
            }

            catch (Exception)
            {
                nReturn = -1;
            }

            return (nReturn);
        }

        //
        // メソッド名称：鳴奏処理
        //
        private void PlayWork(object sender, DoWorkEventArgs e)
        {
            //
            // 鳴奏処理ワーカーを生成する
            //
            BackgroundWorker playWorker = (BackgroundWorker)sender;

            // Selects m_GmProgram on channel 0, then sends NoteOn for each marked key from low to
            // high at the current velocity. In an arpeggio it pauses after every note; otherwise
            // all notes start together and are held for m_nMilliSeconds. Both waits check for
            // cancellation before each 100 ms sleep, so 800 ms is eight sleeps and 250 ms rounds
            // up to three. A cancel request throws, and the empty catch swallows it. No NoteOff is
            // sent: finally resets the MIDI output on every path and sets e.Cancel for a
            // completion handler.
            try
            {
                //
                // 鳴奏処理ワーク引数を生成する
                //
                PlayWorkArgument playWorkArgument = (PlayWorkArgument)e.Argument;

                //
                // 楽器を変更する
                //
                m_MidiPlayEx.MidiPlay.ProgramChange(0, m_GmProgram);

                //
                // キーボードを繰り返す
                //
                for (int i = 0; (i < 24); i ++)
                {
                    //
                    // キーが有効か判定する
                    //
                    if (playWorkArgument.KeyBoard[i] > 0)
                    {
                        //
                        // コードを鳴奏する
                        //
                        m_MidiPlayEx.MidiPlay.NoteOn(0, (byte)((m_nRange * 12) + i), (byte)(m_nVelocity));

                        //
                        // アルペジオに設定されているか判定する
                        //
                        if (playWorkArgument.Arpeggio)
                        {
                            //
                            // 各音ミリ秒を繰り返す
                            //
                            for (int j = 0; (j < m_nMilliSecondsOfEachSoundInArpeggio); j += 100)
                            {
                                //
                                // 中止判定する
                                //
                                if (playWorker.CancellationPending)
                                {
                                    //
                                    // 例外処理をスローする
                                    //
                                    throw new UserException(-1);
                                }

                                //
                                // 100ミリ秒間待機する
                                //
                                Thread.Sleep(100);
                            }
                        }
                    }
                }

                //
                // アルペジオでないか判定する
                //
                if (playWorkArgument.Arpeggio == false)
                {
                    //
                    // 待機ミリ秒を繰り返す
                    //
                    for (int i = 0; (i < m_nMilliSeconds); i += 100)
                    {
                        //
                        // 中止判定する
                        //
                        if (playWorker.CancellationPending)
                        {
                            //
                            // 例外処理をスローする
                            //
                            throw new UserException(-2);
                        }

                        //
                        // 100ミリ秒間待機する
                        //
                        Thread.Sleep(100);
                    }
                }
            }

            catch (Exception)
            {
                //
                // 処理なし
                //
            }

            finally
            {
                //
                // MIDI鳴奏をリセットする
                //
                m_MidiPlayEx.MidiPlay.Reset();

                //
                // 実行結果を判定する
                //
                e.Cancel = playWorker.CancellationPending;
            }
        }

        //
        // メソッド名称：停止処理
        //
        public void Stop()
        {
            // Exceptions serve as quiet early exits here: a disposed worker, a missing MidiPlayEx
            // or an idle worker all end the method. Busy state is read before CancelAsync, and
            // only a busy worker leads to an immediate MIDI reset. Stop does not wait for the
            // worker, whose own finally block resets the output again when it stops.
            try
            {
                //
                // 鳴奏処理ワーカーが存在するか判定する
                //
                if (m_PlayWorker == null)
                {
                    //
                    // 例外処理をスローする
                    //
                    throw new UserException(00);
                }

                //
                // 鳴奏処理ワーカーが実行中か判定する
                //
                bool fBusy = m_PlayWorker.IsBusy;

                //
                // 中止処理を実行する
                //
                m_PlayWorker.CancelAsync();

                //
                // MIDI鳴奏オブジェクトが設定されているか判定する
                //
                if (m_MidiPlayEx == null)
                {
                    //
                    // 例外処理をスローする
                    //
                    throw new UserException(00);
                }

                //
                // 実行中でなかったか判定する
                //
                if (fBusy == false)
                {
                    //
                    // 例外処理をスローする
                    //
                    throw new UserException(00);
                }

                //
                // MIDI鳴奏をリセットする
                //
                m_MidiPlayEx.MidiPlay.Reset();
            }

            catch (Exception)
            {
                //
                // 処理なし
                //
            }
        }

        //
        // メソッド名称：解放処理
        //
        public void Dispose()
        {
            //
            // 鳴奏処理ワーカーが存在するか判定する
            //
            if (m_PlayWorker != null)
            {
                //
                // 鳴奏処理ワーカーが実行中か判定する
                //
                if (m_PlayWorker.IsBusy)
                {
                    //
                    // 中止処理処理を実行する
                    //
                    m_PlayWorker.CancelAsync();
                }

                //
                // 鳴奏処理ワーカーを解放する
                //
                m_PlayWorker.Dispose();
                // Dispose does not wait for a running PlayWork, which keeps using m_MidiPlayEx
                // until it ends. Once the field is null, Stop returns quietly, Play returns -1,
                // and a second Dispose does nothing.
                m_PlayWorker = null;
            }
        }
    }
}

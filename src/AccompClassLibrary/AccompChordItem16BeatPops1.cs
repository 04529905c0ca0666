namespace AccompClassLibrary
{
    using System;
    using System.Collections.Generic;
    using ChordClassLibrary;
    using FnoiseClassLibrary;
    using UserExceptionClassLibrary;

    /// <summary>
    /// 16ビート伴奏したポピュラーの伴奏データクラス
    /// </summary>
    public class AccompChordItem16BeatPops1 : AccompChordItem
    {
        #region コンストラクタ

        /// <summary>
        /// 伴奏データを生成するコンストラクタ
        /// </summary>
        /// <param name="strChord">１つの伴奏データに使用するコード</param>
        /// <param name="nChannelNo">チャンネル番号（ドラムのときは無視）</param>
        /// <param name="dwDeltaTime">開始タイミング（前の音の開始からの遅れ時間）</param>
        /// <param name="nVelocity">ベロシティ</param>
        /// <param name="lastAccompChordItem">最後に演奏する伴奏コードリストアイテム</param>
        public AccompChordItem16BeatPops1(string strChord, int nChannelNo, uint dwDeltaTime, int nVelocity, AccompChordItem lastAccompChordItem)
            : this(new Chord(strChord), nChannelNo, dwDeltaTime, nVelocity, lastAccompChordItem)
        {
        }

        /// <summary>
        /// 伴奏データを生成するコンストラクタ
        /// </summary>
        /// <param name="chord">１つの伴奏データに使用するコード</param>
        /// <param name="nChannelNo">チャンネル番号（ドラムのときは無視）</param>
        /// <param name="dwDeltaTime">開始タイミング（前の音の開始からの遅れ時間）</param>
        /// <param name="nVelocity">ベロシティ</param>
        /// <param name="lastAccompChordItem">最後に演奏する伴奏コードリストアイテム</param>
        public AccompChordItem16BeatPops1(Chord chord, int nChannelNo, uint dwDeltaTime, int nVelocity, AccompChordItem lastAccompChordItem)
            : base(chord, nChannelNo, dwDeltaTime, nVelocity, lastAccompChordItem)
        {
        }

        /// <summary>
        /// 伴奏データを生成するコンストラクタ
        /// </summary>
        public AccompChordItem16BeatPops1()
            :
            base()
        {
        }

        #endregion

        #region オーバーライドメソッド

        #region CreateAccompChordItem メソッド(AccompChordItem)

        /// <summary>
        /// AccompChordItemオブジェクトの作成
        /// </summary>
        /// <param name="chord">伴奏に使用するコード</param>
        /// <param name="nChannelNo">チャンネル番号（ドラムのときは無視）</param>
        /// <param name="dwDeltaTime">開始タイミング（前の音の開始からの遅れ時間）</param>
        /// <param name="nVelocity">ベロシティ</param>
        /// <param name="lastAccompChordItem">最後に演奏する伴奏コードリストアイテム</param>
        /// <returns>アコンパアイテム</returns>
        public override AccompChordItem CreateAccompChordItem(Chord chord, int nChannelNo, uint dwDeltaTime,
            int nVelocity, AccompChordItem lastAccompChordItem)
        {
            // Factory override so base-class code can create further items of this concrete type;
            // the new item takes only the arguments given and none of this instance's note list or
            // indexes.
            return new AccompChordItem16BeatPops1(chord, nChannelNo, dwDeltaTime, nVelocity, lastAccompChordItem);
        }

        #endregion

        #region CreateAccompMidiNotes メソッド(AccompChordItem)

        /// <summary>
        /// 伴奏パート用MIDIノートリストの作成
        /// </summary>
        /// <param name="chordOrderInfo">コードオーダー情報</param>
        /// <param name="wTimeBase">タイムベース</param>
        /// <param name="accompFnoise">フラクタルノイズオブジェクト</param>
        /// <param name="strErrorMsg">エラーメッセージ格納用変数</param>
        /// <returns>エラー番号</returns>
        protected override int CreateAccompMidiNotes(ChordOrderInfo chordOrderInfo, ushort wTimeBase,
            ref Fnoise accompFnoise, out string strErrorMsg)
        {
            // The selected pattern method assigns this out value again, so the caller receives the
            // pattern's message.
            strErrorMsg = string.Empty;	// エラーメッセージ格納用変数初期化

            // Measure length in ticks: four beats for QuadrupleTime and three otherwise, so
            // wTimeBase 480 gives 1920 or 1440.
            uint dwMeasureTick = (uint)wTimeBase * (m_MusicalTime == AccompClassLibrary.MusicalTime.QuadrupleTime
                ? // 拍子
                    (uint)4 : (uint)3);	// 1小節の長さ（4分の4拍子と4分の3拍子）
            // Tick / dwMeasureTick is the zero-based measure holding the chord start, so adding 1
            // and testing for odd sends measures 0, 2, 4 and so on to Pattern0 and the others to
            // Pattern1. Example with 1920-tick measures: Tick 0 gives 1 and Pattern0, Tick 1920
            // gives 2 and Pattern1, Tick 4000 gives 3 and Pattern0. The choice depends only on
            // where the chord begins, not on how long it lasts.
            if ((int)(chordOrderInfo.Tick / dwMeasureTick + 1) % 2 == 1)
            {
                return this.CreateAccompMidiNotesPattern0(chordOrderInfo, wTimeBase, ref accompFnoise, out strErrorMsg);
            }
            else
            {
                return this.CreateAccompMidiNotesPattern1(chordOrderInfo, wTimeBase, ref accompFnoise, out strErrorMsg);
            }
        }

        /// <summary>
        /// 16分音符ベースの１つ目のタイプの伴奏パート用MIDIノートリストの作成
        /// </summary>
        /// <param name="chordOrderInfo">コードオーダー情報</param>
        /// <param name="wTimeBase">タイムベース</param>
        /// <param name="accompFnoise">フラクタルノイズオブジェクト</param>
        /// <param name="strErrorMsg">エラーメッセージ格納用変数</param>
        /// <returns>エラー番号</returns>
        private int CreateAccompMidiNotesPattern0(ChordOrderInfo chordOrderInfo, ushort wTimeBase,
            ref Fnoise accompFnoise, out string strErrorMsg)
        {
            // 1 is the success result returned when nothing throws; both catch blocks replace it.
            int nRet = 1;                  // エラー番号格納用
            strErrorMsg = string.Empty;	// エラーメッセージ格納用変数初期化

            try
            {
                // コードチェック
                if (m_Chord == null)
                {
                    // Handled by the UserException catch below, where code 0 is not negative, so
                    // the method returns 0 and leaves strErrorMsg empty.
                    throw new UserException(0);	// コードが無効
                }

                // パターンに合わせてMIDIノートリストを作成
                m_AccompMidiNoteList = new List<AccompMidiNote>();
                // 小節内の位置を8分音符単位で計算
                int nLength = wTimeBase * (m_MusicalTime == AccompClassLibrary.MusicalTime.QuadrupleTime
                    ? 4 : 3);
                // Eighth-note slot within the measure at which this chord starts, so the rhythm
                // stays aligned with the bar. Example in 4/4 with wTimeBase 480: Tick 2400 leaves
                // 480 of a 1920-tick measure, and 480 / 240 = 2, so the first slot is the rest of
                // case 2. A wTimeBase below 2 makes this divisor 0, and that exception ends in the
                // general handler with -1.
                int nSeriesNo = (int)(chordOrderInfo.Tick % nLength) / (wTimeBase / 2);
                // サスフォーの存在チェック
                int nOrgSeriesNo = -1;
                // For a sus4 chord, or one that follows a sus4 chord, the first slot is forced to
                // case 0 so a full three-note chord sounds at the chord's start; nOrgSeriesNo
                // keeps the real slot number so case 0 can restore it.
                if (this.IsSus4 || this.IsLastChordSus4)
                {
                    nOrgSeriesNo = nSeriesNo;
                    nSeriesNo = 0;
                }
                // 直前の伴奏からベースの音に最も近い音符を探す
                int nFirstNoteIndex = this.GetLowestNoteIndexInLastAccompChordItem();
                // A negative value means no lowest note was found in the previous item, so the
                // search instead starts one index above m_nBaseNoteIndex.
                if (nFirstNoteIndex >= 0)
                {
                    nFirstNoteIndex = this.GetNearestNoteIndex(nFirstNoteIndex);
                }
                else
                {
                    // ベース発音インデックスの次の0～2番目
                    nFirstNoteIndex = this.GetLowestNoteIndex(m_nBaseNoteIndex + 1, 2);
                }

                // Each upper voice is searched for starting three index steps above the voice
                // beneath it; an index plus LOWEST_ACCOMP_MIDI_NOTE_NO gives the MIDI note number
                // written into each entry.
                int nThirdNoteIndex = this.GetChordNoteIndex(nFirstNoteIndex + 3, 1);
                int nFifthNoteIndex = this.GetChordNoteIndex(nThirdNoteIndex + 3, 1);

                // One iteration per eighth-note slot until m_dwDeltaTime is used up; nSeriesNo
                // moves forward only when a slot completes without an exception.
                for (int nPos = 0; nPos < m_dwDeltaTime; nPos += wTimeBase / 2)
                {
                    // A full eighth for every slot except possibly the last, which gets only the
                    // ticks that remain. Example: m_dwDeltaTime 1000 with wTimeBase 480 gives
                    // slots of 240, 240, 240, 240 and 40, which add back up to 1000.
                    int nOneTimeGateTime = (((int)m_dwDeltaTime - nPos)
                                            >= (wTimeBase / 2)
                                            ? wTimeBase / 2
                                            : (int)m_dwDeltaTime - nPos);
                    // The Count - 1 indexers below throw ArgumentOutOfRangeException when the list
                    // is still empty, which happens when a chord begins on a sustain slot.
                    try
                    {
                        // In 4/4 the slots cycle through cases 0 to 7, one per eighth of the bar;
                        // in 3/4 the cycle wraps at 6, so cases 6 and 7 are reached only in 4/4.
                        switch (nSeriesNo % (m_MusicalTime == AccompClassLibrary.MusicalTime.QuadrupleTime
                            ? 8 : 6))
                        {
                            // A chord is three entries: the first two are built with an extra 0
                            // argument and the last with the three-argument form, and later
                            // sustain slots lengthen the StepTime of only the last entry.
                            case 0:
                                // True Root, Third, Fifth
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nFirstNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nFirstNoteIndex, 0,
                                    nOneTimeGateTime));
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nThirdNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nThirdNoteIndex, 0,
                                    nOneTimeGateTime));
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nFifthNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nFifthNoteIndex, nOneTimeGateTime));
                                // After the forced opening chord, the remembered slot number comes
                                // back and the nSeriesNo++ below moves on from it. Example: a sus4
                                // chord starting at slot 2 plays this chord, resets nSeriesNo to
                                // 2, increments to 3, and the next slot lengthens the chord's last
                                // entry through case 3.
                                if (nOrgSeriesNo >= 0)
                                {
                                    nSeriesNo = nOrgSeriesNo;
                                    nOrgSeriesNo = -1;
                                }
                                break;
                            case 1:
                                // True Root, Third, Free
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nFirstNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nFirstNoteIndex, 0,
                                    nOneTimeGateTime));
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nThirdNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nThirdNoteIndex, 0,
                                    nOneTimeGateTime));
                                // One draw from the Fnoise object per chord; values 3 through 6
                                // pass 1 as the second argument of GetChordNoteIndex and any other
                                // value passes 2, so the top voice can vary between chords.
                                int nRandom = accompFnoise.Next();
                                int nDorminantIndex = this.GetChordNoteIndex(nThirdNoteIndex + 3,
                                    nRandom < 3 || nRandom > 6 ? 2 : 1);
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nDorminantIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nDorminantIndex, nOneTimeGateTime));
                                break;
                            // A rest is an entry with -1 as both index and note number, lasting
                            // this slot's ticks.
                            case 2:
                                // Rest
                                m_AccompMidiNoteList.Add(new AccompMidiNote(-1, -1, nOneTimeGateTime));
                                break;
                            // Lengthens the entry from the previous slot, normally the rest of
                            // case 2, instead of adding one; on an empty list it throws, and the
                            // catch replays this slot as case 0.
                            case 3:
                                // Rest only add gate time & step time
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nOneTimeGateTime;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nOneTimeGateTime;
                                break;
                            // Identical to case 0 except that it never restores nOrgSeriesNo,
                            // since only slot 0 is ever forced.
                            case 4:
                                // True Root, Third, Fifth
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nFirstNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nFirstNoteIndex, 0,
                                    nOneTimeGateTime));
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nThirdNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nThirdNoteIndex, 0,
                                    nOneTimeGateTime));
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nFifthNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nFifthNoteIndex, nOneTimeGateTime));
                                break;
                            // Same as case 1 but with its own draw, so the two chords of a 4/4 bar
                            // can get different top voices.
                            case 5:
                                // True Root, Third, Free
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nFirstNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nFirstNoteIndex, 0,
                                    nOneTimeGateTime));
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nThirdNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nThirdNoteIndex, 0,
                                    nOneTimeGateTime));
                                int nRandom2 = accompFnoise.Next();
                                int nDorminantIndex2 = this.GetChordNoteIndex(nThirdNoteIndex + 3,
                                    nRandom2 < 3 || nRandom2 > 6 ? 2 : 1);
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nDorminantIndex2, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nDorminantIndex2, nOneTimeGateTime));
                                break;
                            // Reached only in 4/4; in 3/4 case 5 is followed by case 0 of the next
                            // cycle.
                            case 6:
                                // Rest
                                m_AccompMidiNoteList.Add(new AccompMidiNote(-1, -1, nOneTimeGateTime));
                                break;
                            case 7:
                                // Rest only add gate time & step time
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nOneTimeGateTime;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nOneTimeGateTime;
                                break;
                        }
                        // Not reached when a case throws, so a failed slot gets no number of its
                        // own.
                        nSeriesNo++;
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        // Cancels the coming nPos increment so that the same time slot runs again,
                        // this time as case 0, with the failing number kept for the restore.
                        // Example: a chord starting at slot 3 finds the list empty, plays a full
                        // chord in that slot, returns to 3 and then continues at slot 4.
                        nPos -= wTimeBase / 2;
                        nOrgSeriesNo = nSeriesNo;
                        nSeriesNo = 0;
                        continue;
                    }
                }
            }
            catch (UserException err)
            {
                // The exception's code becomes the result, but only a negative code also passes
                // its message out.
                if ((nRet = err.Code) < 0)
                {
                    strErrorMsg = err.Message;
                }
            }
            catch (Exception err)
            {
                // 何らかの例外エラー
                nRet = -1;	// エラー番号を -1 にして
                strErrorMsg = "伴奏データを生成中にエラーが発生しました。" + err.Message;	// オリジナルエラーメッセージを作成
                // Also set to -1 on any unexpected exception; m_AccompMidiNoteList keeps whatever
                // entries were added before the failure.
                m_nBaseMidiNoteNo = -1;
            }
            return nRet;
        }

        /// <summary>
        /// 16分音符ベースの２つ目のタイプの伴奏パート用MIDIノートリストの作成
        /// </summary>
        /// <param name="chordOrderInfo">コードオーダー情報</param>
        /// <param name="wTimeBase">タイムベース</param>
        /// <param name="accompFnoise">フラクタルノイズオブジェクト</param>
        /// <param name="strErrorMsg">エラーメッセージ格納用変数</param>
        /// <returns>エラー番号</returns>
        private int CreateAccompMidiNotesPattern1(ChordOrderInfo chordOrderInfo, ushort wTimeBase,
            ref Fnoise accompFnoise, out string strErrorMsg)
        {
            int nRet = 1;                  // エラー番号格納用
            strErrorMsg = string.Empty;	// エラーメッセージ格納用変数初期化

            try
            {
                // コードチェック
                if (m_Chord == null)
                {
                    // As in Pattern0, this makes the method return 0 with an empty message.
                    throw new UserException(0);	// コードが無効
                }

                // パターンに合わせてMIDIノートリストを作成
                m_AccompMidiNoteList = new List<AccompMidiNote>();
                // 小節内の位置を8分音符単位で計算
                int nLength = wTimeBase * (m_MusicalTime == AccompClassLibrary.MusicalTime.QuadrupleTime
                    ? 4 : 3);
                // Same slot-in-measure calculation as Pattern0, so both patterns share the same
                // bar grid.
                int nSeriesNo = (int)(chordOrderInfo.Tick % nLength) / (wTimeBase / 2);
                // サスフォーの存在チェック
                int nOrgSeriesNo = -1;
                // Same sus4 handling as Pattern0: the first slot plays case 0, and case 0 restores
                // the real slot number.
                if (this.IsSus4 || this.IsLastChordSus4)
                {
                    nOrgSeriesNo = nSeriesNo;
                    nSeriesNo = 0;
                }
                // 直前の伴奏からベースの音に最も近い音符を探す
                int nFirstNoteIndex = this.GetLowestNoteIndexInLastAccompChordItem();
                if (nFirstNoteIndex >= 0)
                {
                    nFirstNoteIndex = this.GetNearestNoteIndex(nFirstNoteIndex);
                }
                else
                {
                    // ベース発音インデックスの次の0～2番目
                    nFirstNoteIndex = this.GetLowestNoteIndex(m_nBaseNoteIndex + 1, 2);
                }

                int nThirdNoteIndex = this.GetChordNoteIndex(nFirstNoteIndex + 3, 1);
                int nFifthNoteIndex = this.GetChordNoteIndex(nThirdNoteIndex + 3, 1);

                for (int nPos = 0; nPos < m_dwDeltaTime; nPos += wTimeBase / 2)
                {
                    int nOneTimeGateTime = (((int)m_dwDeltaTime - nPos)
                        >= (wTimeBase / 2)
                        ? wTimeBase / 2
                        : (int)m_dwDeltaTime - nPos);
                    try
                    {
                        switch (nSeriesNo % (m_MusicalTime == AccompClassLibrary.MusicalTime.QuadrupleTime
                            ? 8 : 6))
                        {
                            // Opening chord of the cycle, also used for forced and replayed slots;
                            // the restore below works as in Pattern0.
                            case 0:
                                // True Root, Third, Fifth
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nFirstNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nFirstNoteIndex, 0,
                                    nOneTimeGateTime));
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nThirdNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nThirdNoteIndex, 0,
                                    nOneTimeGateTime));
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nFifthNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nFifthNoteIndex, nOneTimeGateTime));
                                if (nOrgSeriesNo >= 0)
                                {
                                    nSeriesNo = nOrgSeriesNo;
                                    nOrgSeriesNo = -1;
                                }
                                break;
                            // On a full-length slot the chord is pushed a sixteenth late. The
                            // previous chord's three entries gain wTimeBase / 4, and the new chord
                            // is shortened by the same amount, so the slot still totals one
                            // eighth. Example with wTimeBase 480: the earlier chord grows from 240
                            // to 360 ticks and the new one lasts 120.
                            case 1:
                                // True Root, Third, Fifth
                                if (nOneTimeGateTime == (wTimeBase / 2))
                                {
                                    int nAddGateTime = wTimeBase / 4;
                                    // Count - 3 needs three earlier entries; with fewer, the
                                    // indexer throws and the slot is replayed as case 0.
                                    m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 3].GateTime += nAddGateTime;
                                    m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 2].GateTime += nAddGateTime;
                                    m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nAddGateTime;
                                    m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nAddGateTime;
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nFirstNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nFirstNoteIndex, 0,
                                        nOneTimeGateTime - nAddGateTime));
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nThirdNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nThirdNoteIndex, 0,
                                        nOneTimeGateTime - nAddGateTime));
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nFifthNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nFifthNoteIndex,
                                        nOneTimeGateTime - nAddGateTime));
                                }
                                else
                                {
                                    // A partial final slot is not split; a plain chord fills its
                                    // remaining ticks.
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nFirstNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nFirstNoteIndex, 0,
                                        nOneTimeGateTime));
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nThirdNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nThirdNoteIndex, 0,
                                        nOneTimeGateTime));
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nFifthNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nFifthNoteIndex, nOneTimeGateTime));
                                }
                                break;
                            // On a full slot a rest of wTimeBase / 4 comes first, so the chord
                            // starts on the second sixteenth and lasts the rest of the eighth.
                            // With an odd value such as wTimeBase 90 the slot is 45 ticks, the
                            // rest 22 and the chord 23.
                            case 2:
                                // True Root, Third, Fifth
                                if (nOneTimeGateTime == (wTimeBase / 2))
                                {
                                    int nAddGateTime = wTimeBase / 4;
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(-1, -1, nAddGateTime));
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nFirstNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nFirstNoteIndex, 0,
                                        nOneTimeGateTime - nAddGateTime));
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nThirdNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nThirdNoteIndex, 0,
                                        nOneTimeGateTime - nAddGateTime));
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nFifthNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nFifthNoteIndex,
                                        nOneTimeGateTime - nAddGateTime));
                                }
                                else
                                {
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nFirstNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nFirstNoteIndex, 0,
                                        nOneTimeGateTime));
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nThirdNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nThirdNoteIndex, 0,
                                        nOneTimeGateTime));
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nFifthNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nFifthNoteIndex, nOneTimeGateTime));
                                }
                                break;
                            // Sustain: all three entries of the latest chord get longer GateTimes,
                            // and only the last entry's StepTime grows with them, matching how
                            // chords are built.
                            case 3:
                                // Rest only add gate time & step time
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 3].GateTime += nOneTimeGateTime;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 2].GateTime += nOneTimeGateTime;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nOneTimeGateTime;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nOneTimeGateTime;
                                break;
                            case 4:
                                // True Root, Third, Free
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nFirstNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nFirstNoteIndex, 0,
                                    nOneTimeGateTime));
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nThirdNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nThirdNoteIndex, 0,
                                    nOneTimeGateTime));
                                // The thresholds differ from Pattern0: 3 or below and 6 or above
                                // pass 2, so only 4 and 5 pass 1.
                                int nRandom = accompFnoise.Next();
                                int nDorminantIndex = this.GetChordNoteIndex(nThirdNoteIndex + 3,
                                    nRandom <= 3 || nRandom >= 6 ? 2 : 1);
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nDorminantIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nDorminantIndex, nOneTimeGateTime));
                                break;
                            case 5:
                                // Rest only add gate time & step time
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 3].GateTime += nOneTimeGateTime;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 2].GateTime += nOneTimeGateTime;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nOneTimeGateTime;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nOneTimeGateTime;
                                break;
                            // A first draw of 5 or more adds a chord whose top voice uses a second
                            // draw; anything lower sustains the previous chord as case 7 does, so
                            // this slot consumes either one or two noise values.
                            case 6:
                                // True Root, Third, Free or Rest
                                if (accompFnoise.Next() >= 5)
                                {
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nFirstNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nFirstNoteIndex, 0,
                                        nOneTimeGateTime));
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nThirdNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nThirdNoteIndex, 0,
                                        nOneTimeGateTime));
                                    int nRandom2 = accompFnoise.Next();
                                    int nDorminantIndex2 = this.GetChordNoteIndex(nThirdNoteIndex + 3,
                                        nRandom2 <= 3 || nRandom2 >= 6 ? 2 : 1);
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nDorminantIndex2, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nDorminantIndex2,
                                        nOneTimeGateTime));
                                }
                                else
                                {
                                    // Rest only add gate time & step time
                                    m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 3].GateTime
                                        += nOneTimeGateTime;
                                    m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 2].GateTime
                                        += nOneTimeGateTime;
                                    m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime
                                        += nOneTimeGateTime;
                                    m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime
                                        += nOneTimeGateTime;
                                }
                                break;
                            // Sustains the chord through the last eighth of a 4/4 bar; like the
                            // other sustains, it throws on fewer than three entries.
                            case 7:
                                // Rest only add gate time & step time
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 3].GateTime += nOneTimeGateTime;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 2].GateTime += nOneTimeGateTime;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nOneTimeGateTime;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nOneTimeGateTime;
                                break;
                        }
                        nSeriesNo++;
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        // Same replay as in Pattern0: the slot runs again as case 0, and then the
                        // pattern continues after the failing slot number.
                        nPos -= wTimeBase / 2;
                        nOrgSeriesNo = nSeriesNo;
                        nSeriesNo = 0;
                        continue;
                    }
                }
            }
            catch (UserException err)
            {
                // Same result rule as Pattern0: only negative codes carry a message.
                if ((nRet = err.Code) < 0)
                {
                    strErrorMsg = err.Message;
                }
            }
            catch (Exception err)
            {
                // 何らかの例外エラー
                nRet = -1;	// エラー番号を -1 にして
                strErrorMsg = "伴奏データを生成中にエラーが発生しました。" + err.Message;	// オリジナルエラーメッセージを作成
                // Set to -1 together with the error result, as in the other patterns.
                m_nBaseMidiNoteNo = -1;
            }
            return nRet;
        }

        #endregion

        #region CreateBaseMidiNotes メソッド(AccompChordItem)

        /// <summary>
        /// ベース用MIDIノートリストの作成
        /// </summary>
        /// <param name="chordOrderInfo">コードオーダー情報</param>
        /// <param name="wTimeBase">タイムベース</param>
        /// <param name="accompFnoise">フラクタルノイズオブジェクト</param>
        /// <param name="strErrorMsg">エラーメッセージ格納用変数</param>
        /// <returns>エラー番号</returns>
        protected override int CreateBaseMidiNotes(ChordOrderInfo
            chordOrderInfo, ushort wTimeBase, ref Fnoise accompFnoise, out string strErrorMsg)
        {
            strErrorMsg = string.Empty;	// エラーメッセージ格納用変数初期化
            // Every chord takes the alternating bass of Pattern2, whatever its measure or meter;
            // this call reassigns strErrorMsg.
            return this.CreateBaseMidiNotesPattern2(chordOrderInfo, wTimeBase, ref accompFnoise, out strErrorMsg);
        }

        /// <summary>
        /// １つ目のタイプのベース用MIDIノートリストの作成
        /// </summary>
        /// <param name="chordOrderInfo">コードオーダー情報</param>
        /// <param name="wTimeBase">タイムベース</param>
        /// <param name="accompFnoise">フラクタルノイズオブジェクト</param>
        /// <param name="strErrorMsg">エラーメッセージ格納用変数</param>
        /// <returns>エラー番号</returns>
        private int CreateBaseMidiNotesPattern0(ChordOrderInfo
            chordOrderInfo,
            ushort wTimeBase, ref Fnoise accompFnoise, out string strErrorMsg)
        {
            // 1 is returned when no exception occurs.
            int nRet = 1;                  // エラー番号格納用
            strErrorMsg = string.Empty;	// エラーメッセージ格納用変数初期化

            try
            {
                // コードチェック
                if (m_Chord == null)
                {
                    // Handled below and turned into a result of 0 with no message.
                    throw new UserException(0);	// コードが無効
                }

                // パターンに合わせてノートリストを作成
                m_AccompMidiNoteList = new List<AccompMidiNote>();
                // Starts at 0 for every chord, so this rhythm begins at the chord's first tick
                // rather than at its place in the measure.
                int nSeriesNo = 0;
                // 直前の伴奏からベースの音に最も近い音符を探す
                int nFirstNoteIndex = this.GetLowestNoteIndexInLastAccompChordItem();
                int nBaseNoteIndex = -1;
                // GetNearestBaseNoteIndex works from the previous item's lowest note; without one,
                // the stored m_nBaseNoteIndex is used as is.
                if (nFirstNoteIndex >= 0)
                {
                    nBaseNoteIndex = this.GetNearestBaseNoteIndex(nFirstNoteIndex);
                }
                else
                {
                    nBaseNoteIndex = this.m_nBaseNoteIndex;
                }

                // nSeriesNo is advanced in the loop header, so each continue below still moves on
                // to the next slot.
                for (int nPos = 0; nPos < m_dwDeltaTime; nSeriesNo++, nPos += wTimeBase / 2)
                {
                    int nOneTimeGateTime = (((int)m_dwDeltaTime - nPos)
                                            >= (wTimeBase / 2)
                                            ? wTimeBase / 2
                                            : (int)m_dwDeltaTime - nPos);
                    // In 4/4 the eighths run note, note, rest, rest, note, note, rest, rest; in
                    // 3/4 the count wraps at 6, giving note, note, rest, rest, note, note. Each
                    // slot adds its own entry, so nothing is lengthened and no indexer can fail.
                    switch (nSeriesNo % (m_MusicalTime == AccompClassLibrary.MusicalTime.QuadrupleTime
                        ? 8
                        : 6))
                    {
                        case 0:
                        case 1:
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nBaseNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBaseNoteIndex,
                                nOneTimeGateTime));
                            continue;
                        case 2:
                        case 3:
                            m_AccompMidiNoteList.Add(new AccompMidiNote(-1, -1, nOneTimeGateTime));
                            continue;
                        case 4:
                        case 5:
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nBaseNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBaseNoteIndex,
                                nOneTimeGateTime));
                            continue;
                        case 6:
                        case 7:
                            m_AccompMidiNoteList.Add(new AccompMidiNote(-1, -1, nOneTimeGateTime));
                            continue;
                        default:
                            continue;
                    }
                }
            }
            catch (UserException err)
            {
                if ((nRet = err.Code) < 0)
                {
                    strErrorMsg = err.Message;
                }
            }
            catch (Exception err)
            {
                // 何らかの例外エラー
                nRet = -1;	// エラー番号を -1 にして
                strErrorMsg = "伴奏データを生成中にエラーが発生しました。" + err.Message;	// オリジナルエラーメッセージを作成
                m_nBaseMidiNoteNo = -1;
            }
            return nRet;
        }

        /// <summary>
        /// ２つ目のタイプのベース用MIDIノートリストの作成
        /// </summary>
        /// <param name="chordOrderInfo">コードオーダー情報</param>
        /// <param name="wTimeBase">タイムベース</param>
        /// <param name="accompFnoise">フラクタルノイズオブジェクト</param>
        /// <param name="strErrorMsg">エラーメッセージ格納用変数</param>
        /// <returns>エラー番号</returns>
        private int CreateBaseMidiNotesPattern1(ChordOrderInfo
            chordOrderInfo,
            ushort wTimeBase, ref Fnoise accompFnoise, out string strErrorMsg)
        {
            int nRet = 1;                  // エラー番号格納用
            strErrorMsg = string.Empty;	// エラーメッセージ格納用変数初期化

            try
            {
                // コードチェック
                if (m_Chord == null)
                {
                    // Gives a result of 0 with an empty message through the UserException handler.
                    throw new UserException(0);	// コードが無効
                }

                // パターンに合わせてノートリストを作成
                m_AccompMidiNoteList = new List<AccompMidiNote>();
                // 小節内の位置を8分音符単位で計算
                int nLength = wTimeBase * (m_MusicalTime == AccompClassLibrary.MusicalTime.QuadrupleTime
                    ? 4 : 3);
                // Slot within the measure, computed as in the chord patterns, so this bass follows
                // the same bar grid.
                int nSeriesNo = (int)(chordOrderInfo.Tick % nLength) / (wTimeBase / 2);
                // Only the catch below sets this; this pattern does no sus4 forcing.
                int nOrgSeriesNo = -1;
                // 直前の伴奏からベースの音に最も近い音符を探す
                int nFirstNoteIndex = this.GetLowestNoteIndexInLastAccompChordItem();
                int nBaseNoteIndex = -1;
                if (nFirstNoteIndex >= 0)
                {
                    nBaseNoteIndex = this.GetNearestBaseNoteIndex(nFirstNoteIndex);
                }
                else
                {
                    nBaseNoteIndex = this.m_nBaseNoteIndex;
                }
                // The upper voice is 12 index steps above the bass, one octave in MIDI note
                // numbers, passed through RoundBaseNoteIndex.
                int nOctaveBaseNoteIndex = this.RoundBaseNoteIndex(nBaseNoteIndex + 12);

                for (int nPos = 0; nPos < m_dwDeltaTime; nPos += wTimeBase / 2)
                {
                    int nOneTimeGateTime = (((int)m_dwDeltaTime - nPos)
                        >= (wTimeBase / 2)
                        ? (int)wTimeBase / 2
                        : (int)m_dwDeltaTime - nPos);
                    try
                    {
                        switch (nSeriesNo % (m_MusicalTime == AccompClassLibrary.MusicalTime.QuadrupleTime
                            ? 8
                            : 6))
                        {
                            // A bass event is a pair: the bass built with an extra 0 argument and
                            // its octave with the three-argument form; sustain slots lengthen both
                            // GateTimes and only the octave's StepTime.
                            case 0:
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nBaseNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBaseNoteIndex, 0,
                                    nOneTimeGateTime));
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nOctaveBaseNoteIndex,
                                    AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nOctaveBaseNoteIndex, nOneTimeGateTime));
                                if (nOrgSeriesNo >= 0)
                                {
                                    nSeriesNo = nOrgSeriesNo;
                                    nOrgSeriesNo = -1;
                                }
                                break;
                            // Same sixteenth push as chord Pattern1 case 1, applied to a two-entry
                            // pair. With wTimeBase 480 the previous pair grows to 360 ticks and
                            // the new pair lasts 120; with fewer than two entries the indexer
                            // throws and the slot is replayed as case 0.
                            case 1:
                                if (nOneTimeGateTime == (wTimeBase / 2))
                                {
                                    int nAddGateTime = wTimeBase / 4;
                                    m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 2].GateTime += nAddGateTime;
                                    m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nAddGateTime;
                                    m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nAddGateTime;
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nBaseNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBaseNoteIndex, 0,
                                        nOneTimeGateTime - nAddGateTime));
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nOctaveBaseNoteIndex,
                                        AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nOctaveBaseNoteIndex, nOneTimeGateTime - nAddGateTime));
                                }
                                else
                                {
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nBaseNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBaseNoteIndex, 0,
                                        nOneTimeGateTime));
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nOctaveBaseNoteIndex,
                                        AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nOctaveBaseNoteIndex, nOneTimeGateTime));
                                }
                                break;
                            // A full slot starts with a sixteenth rest so the pair falls on the
                            // off sixteenth; a partial slot gets the pair unsplit.
                            case 2:
                                if (nOneTimeGateTime == (wTimeBase / 2))
                                {
                                    int nAddGateTime = wTimeBase / 4;
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(-1, -1, nAddGateTime));
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nBaseNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBaseNoteIndex, 0,
                                        nOneTimeGateTime - nAddGateTime));
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nOctaveBaseNoteIndex,
                                        AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nOctaveBaseNoteIndex, nOneTimeGateTime - nAddGateTime));
                                }
                                else
                                {
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nBaseNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBaseNoteIndex, 0,
                                        nOneTimeGateTime));
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nOctaveBaseNoteIndex,
                                        AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nOctaveBaseNoteIndex, nOneTimeGateTime));
                                }
                                break;
                            // Sustain: the pair from case 2 rings through this slot.
                            case 3:
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 2].GateTime += nOneTimeGateTime;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nOneTimeGateTime;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nOneTimeGateTime;
                                break;
                            case 4:
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nBaseNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBaseNoteIndex, 0,
                                    nOneTimeGateTime));
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nOctaveBaseNoteIndex,
                                    AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nOctaveBaseNoteIndex, nOneTimeGateTime));
                                break;
                            // Cases 5, 6 and 7 all sustain, so in 4/4 the pair from slot 4 rings
                            // to the end of the bar; in 3/4 only case 5 is reached.
                            case 5:
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 2].GateTime += nOneTimeGateTime;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nOneTimeGateTime;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nOneTimeGateTime;
                                break;
                            case 6:
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 2].GateTime += nOneTimeGateTime;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nOneTimeGateTime;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nOneTimeGateTime;
                                break;
                            case 7:
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 2].GateTime += nOneTimeGateTime;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nOneTimeGateTime;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nOneTimeGateTime;
                                break;
                        }
                        nSeriesNo++;
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        // Replays the failing slot as case 0, then the pattern resumes from the
                        // saved number plus one.
                        nPos -= wTimeBase / 2;
                        nOrgSeriesNo = nSeriesNo;
                        nSeriesNo = 0;
                        continue;
                    }
                }
            }
            catch (UserException err)
            {
                if ((nRet = err.Code) < 0)
                {
                    strErrorMsg = err.Message;
                }
            }
            catch (Exception err)
            {
                // 何らかの例外エラー
                nRet = -1;	// エラー番号を -1 にして
                strErrorMsg = "伴奏データを生成中にエラーが発生しました。" + err.Message;	// オリジナルエラーメッセージを作成
                m_nBaseMidiNoteNo = -1;
            }
            return nRet;
        }

        /// <summary>
        /// ３つ目のタイプのベース用MIDIノートリストの作成
        /// </summary>
        /// <param name="chordOrderInfo">コードオーダー情報</param>
        /// <param name="wTimeBase">タイムベース</param>
        /// <param name="accompFnoise">フラクタルノイズオブジェクト</param>
        /// <param name="strErrorMsg">エラーメッセージ格納用変数</param>
        /// <returns>エラー番号</returns>
        private int CreateBaseMidiNotesPattern2(ChordOrderInfo
            chordOrderInfo,
            ushort wTimeBase, ref Fnoise accompFnoise, out string strErrorMsg)
        {
            int nRet = 1;                  // エラー番号格納用
            strErrorMsg = string.Empty;	// エラーメッセージ格納用変数初期化

            try
            {
                // コードチェック
                if (m_Chord == null)
                {
                    // Leads to a result of 0 with no message.
                    throw new UserException(0);	// コードが無効
                }
                // パターンに合わせてノートリストを作成
                m_AccompMidiNoteList = new List<AccompMidiNote>();
                // Counts from 0 for every chord, so the alternation always starts on the bass note
                // at the chord's first tick.
                int nSeriesNo = 0;
                // 直前の伴奏からベースの音に最も近い音符を探す
                int nFirstNoteIndex = this.GetLowestNoteIndexInLastAccompChordItem();
                int nBaseNoteIndex = -1;
                if (nFirstNoteIndex >= 0)
                {
                    nBaseNoteIndex = this.GetNearestBaseNoteIndex(nFirstNoteIndex);
                }
                else
                {
                    nBaseNoteIndex = this.m_nBaseNoteIndex;
                }
                // Octave partner 12 index steps up, passed through RoundBaseNoteIndex as in
                // Pattern1.
                int nOctaveBaseNoteIndex = this.RoundBaseNoteIndex(nBaseNoteIndex + 12);

                for (int nPos = 0; nPos < m_dwDeltaTime; nPos += wTimeBase / 2)
                {
                    int nOneTimeGateTime = (((int)m_dwDeltaTime - nPos)
                        >= (wTimeBase / 2)
                        ? (int)wTimeBase / 2
                        : (int)m_dwDeltaTime - nPos);
                    // Even counts play the bass and odd counts its octave, one entry per eighth
                    // with no sustains. Example: wTimeBase 480 and m_dwDeltaTime 1000 give bass,
                    // octave, bass, octave of 240 ticks each, then a 40-tick bass entry for the
                    // remainder.
                    if ((nSeriesNo % 2) == 0)
                    {
                        m_AccompMidiNoteList.Add(new AccompMidiNote(nBaseNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBaseNoteIndex,
                            nOneTimeGateTime));
                    }
                    else
                    {
                        m_AccompMidiNoteList.Add(new AccompMidiNote(nOctaveBaseNoteIndex,
                            AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nOctaveBaseNoteIndex, nOneTimeGateTime));
                    }
                    nSeriesNo++;
                }
            }
            catch (UserException err)
            {
                if ((nRet = err.Code) < 0)
                {
                    strErrorMsg = err.Message;
                }
            }
            catch (Exception err)
            {
                // 何らかの例外エラー
                nRet = -1;	// エラー番号を -1 にして
                strErrorMsg = "伴奏データを生成中にエラーが発生しました。" + err.Message;	// オリジナルエラーメッセージを作成
                // Set to -1 alongside the error result, as in every pattern in this class.
                m_nBaseMidiNoteNo = -1;
            }
            return nRet;
        }

        #endregion

        #endregion
    }
}

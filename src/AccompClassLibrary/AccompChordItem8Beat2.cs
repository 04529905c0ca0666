/*
 * Builds the MIDI note list for one chord item of an eighth-note accompaniment, either the chord
 * part or the bass part, in slots of wTimeBase/2 ticks stored in m_AccompMidiNoteList.
 * CreateAccompMidiNotes and CreateBaseMidiNotes each pick a pattern method from the measure that
 * chordOrderInfo.Tick falls in, and the chord side also uses one Fnoise draw to choose. Each
 * pattern walks m_dwDeltaTime slot by slot, striking new notes on some slots and lengthening the
 * notes already struck on others. Note choice starts from the lowest note of the previous item
 * when there is one. A slot that must extend notes that do not exist yet is replayed as a strike
 * through an ArgumentOutOfRangeException catch.
 */
using System;
using System.Collections.Generic;

using ChordClassLibrary;
using FnoiseClassLibrary;
using UserExceptionClassLibrary;

namespace AccompClassLibrary
{
    /// <summary>
    /// ８ビート（レベル２）の伴奏和音アイテムクラス。
    /// </summary>
    public class AccompChordItem8Beat2: AccompChordItem
    {
        #region コンストラクタ

        /// <summary>
        /// 指定された演奏データ・チャンネル番号・デルタタイム・ベロシティ・前の伴奏和音アイテムから
        /// だけを持つ伴奏和音情報オブジェクトを初期化するコンストラクタ。
        /// </summary>
        /// <param name="strChord">指定された演奏データ。</param>
        /// <param name="nChannelNo">指定されたチャンネル番号。（0-15）</param>
        /// <param name="dwDeltaTime">指定されたデルタタイム。</param>
        /// <param name="nVelocity">指定されたベロシティ。（0-127）</param>
        /// <param name="lastAccompChordItem">前の伴奏和音アイテム。</param>
        public AccompChordItem8Beat2(string strChord, int nChannelNo, uint dwDeltaTime, int nVelocity, AccompChordItem lastAccompChordItem) :
            this(new Chord(strChord), nChannelNo, dwDeltaTime, nVelocity, lastAccompChordItem)
        {}

        /// <summary>
        /// 指定されたコードデータ・チャンネル番号・デルタタイム・ベロシティ・前の伴奏和音アイテムから
        /// だけを持つ伴奏和音情報オブジェクトを初期化するコンストラクタ。
        /// </summary>
        /// <param name="chord">指定されたコードデータ。</param>
        /// <param name="nChannelNo">指定されたチャンネル番号。（0-15）</param>
        /// <param name="dwDeltaTime">指定されたデルタタイム。</param>
        /// <param name="nVelocity">指定されたベロシティ。（0-127）</param>
        /// <param name="lastAccompChordItem">前の伴奏和音アイテム。</param>
        public AccompChordItem8Beat2(Chord chord, int nChannelNo, uint dwDeltaTime, int nVelocity, AccompChordItem lastAccompChordItem) :
            base(chord, nChannelNo, dwDeltaTime, nVelocity, lastAccompChordItem)
        {}

        /// <summary>
        /// Runs only the base class's parameterless constructor; an instance built this way can
        /// still produce fully initialized items through CreateAccompChordItem.
        /// </summary>
        public AccompChordItem8Beat2()
        {}

        #endregion // コンストラクタ

        #region パブリックメソッド

        /// <summary>
        /// 指定された引数から伴奏和音アイテムオブジェクトを生成して返す。
        /// </summary>
        /// <param name="chord">指定されたコードデータ。</param>
        /// <param name="nChannelNo">指定されたチャンネル番号。（0-15）</param>
        /// <param name="dwDeltaTime">指定されたデルタタイム。</param>
        /// <param name="nVelocity">指定されたベロシティ。（0-127）</param>
        /// <param name="lastAccompChordItem">前の伴奏和音アイテム。</param>
        /// <returns>指定された引数から生成された伴奏和音アイテムオブジェクト。</returns>
        public override AccompChordItem CreateAccompChordItem(Chord chord, int nChannelNo, uint dwDeltaTime, int nVelocity, AccompChordItem lastAccompChordItem)
        {
            // Returning this subclass means items created through the base-typed factory keep the
            // 8-beat level-2 patterns below.
            return new AccompChordItem8Beat2(chord, nChannelNo, dwDeltaTime, nVelocity, lastAccompChordItem);
        }

        #endregion // パブリックメソッド

        #region プロテクトメソッド

        /// <summary>
        /// 伴奏MIDIノートリストの生成を行う。
        /// </summary>
        /// <param name="chordOrderInfo">和音進行クラス。</param>
        /// <param name="wTimeBase">指定された四分音符の分解能ティック数。</param>
        /// <param name="accompFnoise">Fnoiseオブジェクト。</param>
        /// <param name="strErrorMsg">エラーメッセージ。（out）</param>
        /// <returns>正常に生成されたら０、そうでなければ１以上または－１以下を返す。</returns>
        protected override int CreateAccompMidiNotes(ChordOrderInfo chordOrderInfo, ushort wTimeBase, ref Fnoise accompFnoise, out string strErrorMsg)
        {
            // Ticks in one measure: four quarter notes in quadruple time, otherwise three. For
            // example, wTimeBase 480 gives 1920 in 4/4 and 1440 otherwise. A wTimeBase of 0 makes
            // the next division throw, and no try block here catches it.
            int nLength = wTimeBase * (m_MusicalTime == MusicalTime.QuadrupleTime ? 4 : 3);
            // Zero-based measure number of the item's start tick, for example Tick 5760 / 1920 =
            // measure 3.
            uint dwMeasure = chordOrderInfo.Tick / (uint)nLength;
            // A value is drawn on every call, even when the measure test alone settles the choice,
            // so the Fnoise sequence seen by later items advances once per call here.
            int nFnoiseValue = accompFnoise.Next();

            // Pattern1 is used only when the measure is the fourth, eighth and so on (dwMeasure 3,
            // 7, ...) and the draw falls outside 4..7. With wTimeBase 480 in 4/4, Tick 5760 gives
            // measure 3 and (3+1)%4 = 0, so a draw of 2 selects Pattern1 while a draw of 5 selects
            // Pattern0. Tick 1920 gives measure 1 and always selects Pattern0.
            if ((dwMeasure + 1) % 4 != 0 ||
                (nFnoiseValue >= 4 && nFnoiseValue <= 7))
            {
                return this.CreateAccompMidiNotesPattern0(chordOrderInfo, wTimeBase, ref accompFnoise, out strErrorMsg);
            }
            else
            {
                return this.CreateAccompMidiNotesPattern1(chordOrderInfo, wTimeBase, ref accompFnoise, out strErrorMsg);
            }
        }

        /// <summary>
        /// 伴奏MIDIノートリストの生成を行う。
        /// </summary>
        /// <param name="chordOrderInfo">和音進行クラス。</param>
        /// <param name="wTimeBase">指定された四分音符の分解能ティック数。</param>
        /// <param name="accompFnoise">Fnoiseオブジェクト。</param>
        /// <param name="strErrorMsg">エラーメッセージ。（out）</param>
        /// <returns>正常に生成されたら０、そうでなければ１以上または－１以下を返す。</returns>
        private int CreateAccompMidiNotesPattern0(ChordOrderInfo chordOrderInfo, ushort wTimeBase, ref Fnoise accompFnoise, out string strErrorMsg)
        {
            // nRetCode changes only when one of the catch blocks below replaces it.
            int nRetCode = 1;
            strErrorMsg = String.Empty;

            try
            {
                // With no chord the method leaves at once through the UserException handler, and
                // m_AccompMidiNoteList is not replaced.
                if (m_Chord == null)
                    throw new UserException(0);

                //伴奏MIDIノートリストを生成する
                m_AccompMidiNoteList = new List<AccompMidiNote>();

                //チャンネル０固有の変数群
                int nLength = wTimeBase * (m_MusicalTime == MusicalTime.QuadrupleTime ? 4 : 3);
                // Index of the eighth-note slot where the item starts inside its measure. With
                // wTimeBase 480 in 4/4 and Tick 2880, 2880 % 1920 = 960 and 960 / 240 = 4, so the
                // walk begins on the third beat. If wTimeBase is below 2, the divisor is 0 and the
                // DivideByZeroException ends in the general catch with -1.
                int nPosition = (int)(chordOrderInfo.Tick % (uint)nLength) / (wTimeBase / 2);
                // A saved slot index to jump back to after a forced strike at slot 0. A value of
                // -1 means none is pending.
                int nSus4Position = -1;
                int nNoteIndex = -1;

                // For a sus4 chord, or one following a sus4 chord, the first slot is forced to be
                // a strike: the real position is saved and slot 0's code runs first.
                if (this.IsSus4 || this.IsLastChordSus4)
                {
                    nSus4Position = nPosition;
                    nPosition = 0;
                }

                // When the previous item reports a lowest note (a value of 0 or more), the voicing
                // starts from the note nearest to it. Otherwise it is derived from
                // m_nBaseNoteIndex + 1 through GetLowestNoteIndex.
                int nLowestNoteIndex = this.GetLowestNoteIndexInLastAccompChordItem();
                if (nLowestNoteIndex >= 0)
                {
                    nNoteIndex = this.GetNearestNoteIndex(nLowestNoteIndex);
                }
                else
                {
                    nNoteIndex = this.GetLowestNoteIndex(m_nBaseNoteIndex + 1, 2);
                }

                // Slots tile m_dwDeltaTime in eighth-note steps. A delta time of 0 runs no slot
                // and leaves the list empty.
                for (int nTickCount = 0; nTickCount < m_dwDeltaTime; nTickCount += (wTimeBase / 2))
                {
                    // The last slot is cut to what remains. With wTimeBase 480 and m_dwDeltaTime
                    // 1000, slots start at 0, 240, 480, 720 and 960, and the last one gets a step
                    // time of 40.
                    int nStepTime = (int)(m_dwDeltaTime - nTickCount) >= (wTimeBase / 2) ? (wTimeBase / 2) : (int)(m_dwDeltaTime - nTickCount);

                    try
                    {
                        // Quadruple time cycles through positions 0-7 and other meters through
                        // 0-5, so cases 6 and 7 run only in quadruple time. In Pattern0, even
                        // positions strike a chord and odd positions hold it, giving one chord per
                        // beat.
                        switch (nPosition % (m_MusicalTime == MusicalTime.QuadrupleTime ? 8 : 6))
                        {
                            #region ４拍子パターン
                            // The chord is stacked upward from nNoteIndex: each further note is
                            // found by GetChordNoteIndex from three above the note before it. The
                            // first two notes take an extra 0 argument; the hold slots later
                            // lengthen the StepTime of only the third note.
                            case 0:
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nNoteIndex, 0, nStepTime));
                                int nChordNoteIndex = this.GetChordNoteIndex(nNoteIndex + 3, 1);
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nChordNoteIndex, 0, nStepTime));
                                nChordNoteIndex = this.GetChordNoteIndex(nChordNoteIndex + 3, 1);
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nChordNoteIndex, nStepTime));

                                // After a forced strike, the walk resumes at the saved position.
                                // The increment after the switch then moves it one past that slot,
                                // so the forced strike takes the saved slot's place.
                                if (nSus4Position >= 0)
                                {
                                    nPosition = nSus4Position;
                                    nSus4Position = -1;
                                }
                                break;

                            case 1:
                                // Holding needs three notes already in the list. When the item
                                // starts on an odd slot the list is still empty, so Count - 3 is
                                // negative, the indexer throws ArgumentOutOfRangeException before
                                // anything is changed, and the catch below turns the slot into a
                                // strike.
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 3].GateTime += nStepTime;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 2].GateTime += nStepTime;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nStepTime;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nStepTime;
                                break;

                            case 2:
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nNoteIndex, 0, nStepTime));
                                nChordNoteIndex = this.GetChordNoteIndex(nNoteIndex + 3, 1);
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nChordNoteIndex, 0, nStepTime));
                                nChordNoteIndex = this.GetChordNoteIndex(nChordNoteIndex + 3, 1);
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nChordNoteIndex, nStepTime));
                                break;

                            case 3:
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 3].GateTime += nStepTime;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 2].GateTime += nStepTime;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nStepTime;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nStepTime;
                                break;

                            case 4:
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nNoteIndex, 0, nStepTime));
                                nChordNoteIndex = this.GetChordNoteIndex(nNoteIndex + 3, 1);
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nChordNoteIndex, 0, nStepTime));
                                // On the third beat the top note's second argument is 1 or 2,
                                // picked by a fresh Fnoise draw (below 5 gives 1). The shared
                                // Fnoise therefore advances once more per third-beat chord.
                                nChordNoteIndex = this.GetChordNoteIndex(nChordNoteIndex + 3, accompFnoise.Next() < 5 ? 1 : 2);
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nChordNoteIndex, nStepTime));
                                break;

                            case 5:
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 3].GateTime += nStepTime;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 2].GateTime += nStepTime;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nStepTime;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nStepTime;
                                break;

                            case 6:
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nNoteIndex, 0, nStepTime));
                                nChordNoteIndex = this.GetChordNoteIndex(nNoteIndex + 3, 1);
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nChordNoteIndex, 0, nStepTime));
                                nChordNoteIndex = this.GetChordNoteIndex(nChordNoteIndex + 3, 1);
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nChordNoteIndex, nStepTime));
                                break;

                            case 7:
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 3].GateTime += nStepTime;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 2].GateTime += nStepTime;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nStepTime;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nStepTime;
                                break;
                            #endregion
                        }
                        // This runs only when the slot finished without an exception, so a failed
                        // slot does not advance the position.
                        nPosition++;
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        // Undoes the loop's step so the same ticks are processed again. The
                        // current position is saved and the walk resets to 0, so the retry strikes
                        // a chord and then continues from the saved slot. For example, a start at
                        // position 5 is replayed as a strike, and the next slot is position 6.
                        nTickCount -= wTimeBase / 2;
                        nSus4Position = nPosition;
                        nPosition = 0;
                    }
                }
            }
            catch (UserException userEx)
            {
                // The code carried by the UserException becomes the return value, and its message
                // is copied out only when that code is negative.
                if ((nRetCode = userEx.Code) < 0)
                    strErrorMsg = userEx.Message;
            }
            catch (Exception ex)
            {
                // Any other failure returns -1 with the exception text appended to the fixed
                // message, and m_nBaseMidiNoteNo is also set to -1. Notes already added stay in
                // m_AccompMidiNoteList.
                nRetCode = -1;
                strErrorMsg = "伴奏データを生成中にエラーが発生しました。" + ex.Message;
                m_nBaseMidiNoteNo = -1;
            }
            return nRetCode;
        }

        /// <summary>
        /// 伴奏MIDIノートリストの生成を行う。
        /// </summary>
        /// <param name="chordOrderInfo">和音進行クラス。</param>
        /// <param name="wTimeBase">指定された四分音符の分解能ティック数。</param>
        /// <param name="accompFnoise">Fnoiseオブジェクト。</param>
        /// <param name="strErrorMsg">エラーメッセージ。（out）</param>
        /// <returns>正常に生成されたら０、そうでなければ１以上または－１以下を返す。</returns>
        private int CreateAccompMidiNotesPattern1(ChordOrderInfo chordOrderInfo, ushort wTimeBase, ref Fnoise accompFnoise, out string strErrorMsg)
        {
            int nRetCode = 1;
            strErrorMsg = String.Empty;

            try
            {
                if (m_Chord == null)
                    throw new UserException(0);

                //伴奏MIDIノートリストを生成する
                m_AccompMidiNoteList = new List<AccompMidiNote>();

                //チャンネル０固有の変数群
                int nLength = wTimeBase * (m_MusicalTime == MusicalTime.QuadrupleTime ? 4 : 3);
                // Slot position, sus4 deferral and start note are worked out exactly as in
                // Pattern0.
                int nPosition = (int)(chordOrderInfo.Tick % (uint)nLength) / (wTimeBase / 2);
                int nSus4Position = -1;
                int nNoteIndex = -1;

                if (this.IsSus4 || this.IsLastChordSus4)
                {
                    nSus4Position = nPosition;
                    nPosition = 0;
                }

                int nLowestNoteIndex = this.GetLowestNoteIndexInLastAccompChordItem();
                if (nLowestNoteIndex >= 0)
                {
                    nNoteIndex = this.GetNearestNoteIndex(nLowestNoteIndex);
                }
                else
                {
                    nNoteIndex = this.GetLowestNoteIndex(m_nBaseNoteIndex + 1, 2);
                }

                for (int nTickCount = 0; nTickCount < m_dwDeltaTime; nTickCount += (wTimeBase / 2))
                {
                    int nStepTime = (int)(m_dwDeltaTime - nTickCount) >= (wTimeBase / 2) ? (wTimeBase / 2) : (int)(m_dwDeltaTime - nTickCount);

                    try
                    {
                        // Pattern1 adds pushes on top of Pattern0's quarter-note chords. In 4/4 it
                        // plays a chord at 0, a chord a sixteenth late in slot 1, a single chord
                        // tone a sixteenth late in slot 2, the lower note on slot 3, then
                        // quarter-note chords on 4 and 6.
                        switch (nPosition % (m_MusicalTime == MusicalTime.QuadrupleTime ? 8 : 6))
                        {
                            #region ４拍子パターン
                            case 0:
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nNoteIndex, 0, nStepTime));
                                int nChordNoteIndex = this.GetChordNoteIndex(nNoteIndex + 3, 1);
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nChordNoteIndex, 0, nStepTime));
                                nChordNoteIndex = this.GetChordNoteIndex(nChordNoteIndex + 3, 1);
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nChordNoteIndex, nStepTime));

                                if (nSus4Position >= 0)
                                {
                                    nPosition = nSus4Position;
                                    nSus4Position = -1;
                                }
                                break;

                            case 1:
                                // Only a full eighth-note slot is split. With wTimeBase 480 the
                                // previous chord is extended by 120 ticks (wTimeBase / 4), and a
                                // new three-note chord takes the remaining 240 - 120 = 120.
                                if (nStepTime == wTimeBase / 2)
                                {
                                    int nTempStepTime = wTimeBase / 4;
                                    m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 3].GateTime += nTempStepTime;
                                    m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 2].GateTime += nTempStepTime;
                                    m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nTempStepTime;
                                    m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nTempStepTime;
                                    // The new chord uses the same voicing as a slot-0 strike, but
                                    // its timing is shortened to the second half of the slot.
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nNoteIndex, 0, nStepTime - nTempStepTime));
                                    int nTempChordNoteIndex = this.GetChordNoteIndex(nNoteIndex + 3, 1);
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nTempChordNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nTempChordNoteIndex, 0, nStepTime - nTempStepTime));
                                    nTempChordNoteIndex = this.GetChordNoteIndex(nTempChordNoteIndex + 3, 1);
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nTempChordNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nTempChordNoteIndex, nStepTime - nTempStepTime));
                                }
                                else
                                {
                                    // A shortened final slot is not split: a plain chord fills
                                    // whatever ticks remain. This branch reads no earlier notes,
                                    // so it cannot trigger the replay catch.
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nNoteIndex, 0, nStepTime));
                                    int nTempChordNoteIndex = this.GetChordNoteIndex(nNoteIndex + 3, 1);
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nTempChordNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nTempChordNoteIndex, 0, nStepTime));
                                    nTempChordNoteIndex = this.GetChordNoteIndex(nTempChordNoteIndex + 3, 1);
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nTempChordNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nTempChordNoteIndex, nStepTime));
                                }
                                break;

                            case 2:
                                // Same sixteenth split as slot 1, but the late part adds only the
                                // second chord tone, GetChordNoteIndex(nNoteIndex + 3, 1), as a
                                // single note. The extension reads three earlier notes, so
                                // starting an item here with a full slot goes through the replay
                                // catch.
                                if (nStepTime == wTimeBase / 2)
                                {
                                    int nTempStepTime = wTimeBase / 4;
                                    m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 3].GateTime += nTempStepTime;
                                    m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 2].GateTime += nTempStepTime;
                                    m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nTempStepTime;
                                    m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nTempStepTime;
                                    int nTempChordNoteIndex = this.GetChordNoteIndex(nNoteIndex + 3, 1);
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nTempChordNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nTempChordNoteIndex, nStepTime - nTempStepTime));
                                }
                                else
                                {
                                    int nTempChordNoteIndex = this.GetChordNoteIndex(nNoteIndex + 3, 1);
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nTempChordNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nTempChordNoteIndex, nStepTime));
                                }
                                break;

                            case 3:
                                // A lone note at nNoteIndex fills slot 3. It reads no earlier
                                // notes, so an item starting here begins without a chord strike.
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nNoteIndex, nStepTime));
                                break;

                            case 4:
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nNoteIndex, 0, nStepTime));
                                int nChordNoteIndex1 = this.GetChordNoteIndex(nNoteIndex + 3, 1);
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex1, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nChordNoteIndex1, 0, nStepTime));
                                // As in Pattern0, the top note of the third-beat chord depends on
                                // one more Fnoise draw.
                                nChordNoteIndex1 = this.GetChordNoteIndex(nChordNoteIndex1 + 3, accompFnoise.Next() < 5 ? 1 : 2);
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex1, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nChordNoteIndex1, nStepTime));
                                break;

                            case 5:
                                // Holds the slot-4 chord for the second eighth of the beat.
                                // Starting an item here replays the slot as a strike.
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 3].GateTime += nStepTime;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 2].GateTime += nStepTime;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nStepTime;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nStepTime;
                                break;

                            case 6:
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nNoteIndex, 0, nStepTime));
                                int nChordNoteIndex2 = this.GetChordNoteIndex(nNoteIndex + 3, 1);
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex2, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nChordNoteIndex2, 0, nStepTime));
                                nChordNoteIndex2 = this.GetChordNoteIndex(nChordNoteIndex2 + 3, 1);
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex2, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nChordNoteIndex2, nStepTime));
                                break;

                            case 7:
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 3].GateTime += nStepTime;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 2].GateTime += nStepTime;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nStepTime;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nStepTime;
                                break;
                            #endregion
                        }
                        nPosition++;
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        // Same recovery as in Pattern0. Slots 1 and 2 with a full step, and slots
                        // 5 and 7, are the ones that can reach it.
                        nTickCount -= wTimeBase / 2;
                        nSus4Position = nPosition;
                        nPosition = 0;
                    }
                }
            }
            catch (UserException userEx)
            {
                if ((nRetCode = userEx.Code) < 0)
                    strErrorMsg = userEx.Message;
            }
            catch (Exception ex)
            {
                nRetCode = -1;
                strErrorMsg = "伴奏データを生成中にエラーが発生しました。" + ex.Message;
                m_nBaseMidiNoteNo = -1;
            }
            return nRetCode;
        }

        /// <summary>
        /// 伴奏ベースMIDIノートリストの生成を行う。
        /// </summary>
        /// <param name="chordOrderInfo">和音進行クラス。</param>
        /// <param name="wTimeBase">指定された四分音符の分解能ティック数。</param>
        /// <param name="accompFnoise">Fnoiseオブジェクト。</param>
        /// <param name="strErrorMsg">エラーメッセージ。（out）</param>
        /// <returns>正常に生成されたら０、そうでなければ１以上または－１以下を返す。</returns>
        protected override int CreateBaseMidiNotes(ChordOrderInfo chordOrderInfo, ushort wTimeBase, ref Fnoise accompFnoise, out string strErrorMsg)
        {
            // Same measure arithmetic as CreateAccompMidiNotes, but no Fnoise value is drawn, so
            // the bass choice depends only on the measure number.
            int nLength = wTimeBase * (m_MusicalTime == MusicalTime.QuadrupleTime ? 4 : 3);
            uint dwMeasure = chordOrderInfo.Tick / (uint)nLength;

            // Even-numbered measures (0, 2, 4, ...) use Pattern1 and odd ones use Pattern0. With
            // wTimeBase 480 in 4/4, Tick 1920 is measure 1 and uses Pattern0.
            if ((dwMeasure + 1) % 2 != 0)
            {
                return this.CreateBaseMidiNotesPattern1(chordOrderInfo, wTimeBase, ref accompFnoise, out strErrorMsg);
            }
            else
            {
                return this.CreateBaseMidiNotesPattern0(chordOrderInfo, wTimeBase, ref accompFnoise, out strErrorMsg);
            }
        }

        /// <summary>
        /// 伴奏ベースMIDIノートリストの生成を行う。
        /// </summary>
        /// <param name="chordOrderInfo">和音進行クラス。</param>
        /// <param name="wTimeBase">指定された四分音符の分解能ティック数。</param>
        /// <param name="accompFnoise">Fnoiseオブジェクト。</param>
        /// <param name="strErrorMsg">エラーメッセージ。（out）</param>
        /// <returns>正常に生成されたら０、そうでなければ１以上または－１以下を返す。</returns>
        private int CreateBaseMidiNotesPattern0(ChordOrderInfo chordOrderInfo, ushort wTimeBase, ref Fnoise accompFnoise, out string strErrorMsg)
        {
            int nRetCode = 1;
            strErrorMsg = String.Empty;

            try
            {
                // A missing chord returns the UserException code without building or replacing the
                // bass list.
                if (m_Chord == null)
                    throw new UserException(0);

                //伴奏ベースMIDIノートリストを生成する
                m_AccompMidiNoteList = new List<AccompMidiNote>();

                //チャンネル１固有の変数群
                int nLength = wTimeBase * (m_MusicalTime == MusicalTime.QuadrupleTime ? 4 : 3);
                // Unlike the chord patterns, the bass does not check sus4 here. The saved-position
                // variable is set only by the replay catch.
                int nPosition = (int)(chordOrderInfo.Tick % (uint)nLength) / (wTimeBase / 2);
                int nSus4Position = -1;
                int nBaseNoteIndex = -1;

                int nLowestNoteIndex = this.GetLowestNoteIndexInLastAccompChordItem();
                if (nLowestNoteIndex >= 0)
                {
                    // The bass follows the previous item's lowest note through
                    // GetNearestBaseNoteIndex. Without one, it starts from m_nBaseNoteIndex
                    // itself, with no offset.
                    nBaseNoteIndex = this.GetNearestBaseNoteIndex(nLowestNoteIndex);
                }
                else
                {
                    nBaseNoteIndex = m_nBaseNoteIndex;
                }

                // The second bass note is twelve semitones above, passed through
                // RoundBaseNoteIndex. Each strike sounds the pair together.
                int nBaseOctaveNoteIndex = this.RoundBaseNoteIndex(nBaseNoteIndex + 12);

                for (int nTickCount = 0; nTickCount < m_dwDeltaTime; nTickCount += (wTimeBase / 2))
                {
                    int nStepTime = (int)(m_dwDeltaTime - nTickCount) >= (wTimeBase / 2) ? (wTimeBase / 2) : (int)(m_dwDeltaTime - nTickCount);

                    try
                    {
                        // Pattern0 bass rhythm in 4/4: strike on 0 held through 2 (a dotted
                        // quarter), strikes on 3, 4 and 5, a hold on 6, and a strike on 7. In
                        // other meters only positions 0-5 occur.
                        switch (nPosition % (m_MusicalTime == MusicalTime.QuadrupleTime ? 8 : 6))
                        {
                            #region ４拍子パターン
                            // The lower note takes the extra 0 argument and the octave note
                            // carries the step time, so holds lengthen the StepTime of only the
                            // octave note.
                            case 0:
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nBaseNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBaseNoteIndex, 0, nStepTime));
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nBaseOctaveNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBaseOctaveNoteIndex, nStepTime));

                                if (nSus4Position >= 0)
                                {
                                    nPosition = nSus4Position;
                                    nSus4Position = -1;
                                }
                                break;

                            // Holds the pair through slots 1 and 2. This needs two earlier notes;
                            // an item starting on either slot has none, so the replay catch turns
                            // the slot into a strike.
                            case 1:
                            case 2:
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 2].GateTime += nStepTime;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nStepTime;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nStepTime;
                                break;

                            case 3:
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nBaseNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBaseNoteIndex, 0, nStepTime));
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nBaseOctaveNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBaseOctaveNoteIndex, nStepTime));
                                break;

                            // Slots 4 and 5 each restrike the pair, giving two separate eighth
                            // notes.
                            case 4:
                            case 5:
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nBaseNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBaseNoteIndex, 0, nStepTime));
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nBaseOctaveNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBaseOctaveNoteIndex, nStepTime));
                                break;

                            case 6:
                                // Extends the slot-5 pair into a quarter note. Starting an item on
                                // slot 6 goes through the replay catch.
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 2].GateTime += nStepTime;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nStepTime;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nStepTime;
                                break;

                            case 7:
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nBaseNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBaseNoteIndex, 0, nStepTime));
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nBaseOctaveNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBaseOctaveNoteIndex, nStepTime));
                                break;
                            #endregion
                        }
                        nPosition++;
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        // Same replay as the chord patterns: the slot's ticks are redone as a
                        // slot-0 strike, and the walk then resumes one past the saved position.
                        nTickCount -= wTimeBase / 2;
                        nSus4Position = nPosition;
                        nPosition = 0;
                    }
                }
            }
            catch (UserException userEx)
            {
                // As in the chord patterns, only a negative code brings the exception message
                // back.
                if ((nRetCode = userEx.Code) < 0)
                    strErrorMsg = userEx.Message;
            }
            catch (Exception ex)
            {
                // A general failure returns -1 and also sets m_nBaseMidiNoteNo to -1, as in the
                // chord patterns.
                nRetCode = -1;
                strErrorMsg = "伴奏データを生成中にエラーが発生しました。" + ex.Message;
                m_nBaseMidiNoteNo = -1;
            }
            return nRetCode;
        }

        /// <summary>
        /// 伴奏ベースMIDIノートリストの生成を行う。
        /// </summary>
        /// <param name="chordOrderInfo">和音進行クラス。</param>
        /// <param name="wTimeBase">指定された四分音符の分解能ティック数。</param>
        /// <param name="accompFnoise">Fnoiseオブジェクト。</param>
        /// <param name="strErrorMsg">エラーメッセージ。（out）</param>
        /// <returns>正常に生成されたら０、そうでなければ１以上または－１以下を返す。</returns>
        private int CreateBaseMidiNotesPattern1(ChordOrderInfo chordOrderInfo, ushort wTimeBase, ref Fnoise accompFnoise, out string strErrorMsg)
        {
            int nRetCode = 1;
            strErrorMsg = String.Empty;

            try
            {
                if (m_Chord == null)
                    throw new UserException(0);

                //伴奏ベースMIDIノートリストを生成する
                m_AccompMidiNoteList = new List<AccompMidiNote>();

                //チャンネル１固有の変数群
                int nLength = wTimeBase * (m_MusicalTime == MusicalTime.QuadrupleTime ? 4 : 3);
                // The start slot is computed as in Pattern0. The bass note and its octave are
                // chosen the same way below.
                int nPosition = (int)(chordOrderInfo.Tick % (uint)nLength) / (wTimeBase / 2);
                int nSus4Position = -1;
                int nBaseNoteIndex = -1;

                int nLowestNoteIndex = this.GetLowestNoteIndexInLastAccompChordItem();
                if (nLowestNoteIndex >= 0)
                {
                    nBaseNoteIndex = this.GetNearestBaseNoteIndex(nLowestNoteIndex);
                }
                else
                {
                    nBaseNoteIndex = m_nBaseNoteIndex;
                }

                int nBaseOctaveNoteIndex = this.RoundBaseNoteIndex(nBaseNoteIndex + 12);

                for (int nTickCount = 0; nTickCount < m_dwDeltaTime; nTickCount += (wTimeBase / 2))
                {
                    int nStepTime = (int)(m_dwDeltaTime - nTickCount) >= (wTimeBase / 2) ? (wTimeBase / 2) : (int)(m_dwDeltaTime - nTickCount);

                    try
                    {
                        // Pattern1 bass rhythm in 4/4: a dotted quarter from 0 to 2, an eighth on
                        // 3, a quarter on 4-5, and a quarter on 6-7. Triple time ends after slot
                        // 5, holding the slot-4 pair.
                        switch (nPosition % (m_MusicalTime == MusicalTime.QuadrupleTime ? 8 : 6))
                        {
                            #region ４拍子パターン
                            case 0:
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nBaseNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBaseNoteIndex, 0, nStepTime));
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nBaseOctaveNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBaseOctaveNoteIndex, nStepTime));

                                if (nSus4Position >= 0)
                                {
                                    nPosition = nSus4Position;
                                    nSus4Position = -1;
                                }
                                break;

                            case 1:
                            case 2:
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 2].GateTime += nStepTime;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nStepTime;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nStepTime;
                                break;

                            case 3:
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nBaseNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBaseNoteIndex, 0, nStepTime));
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nBaseOctaveNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBaseOctaveNoteIndex, nStepTime));
                                break;

                            case 4:
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nBaseNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBaseNoteIndex, 0, nStepTime));
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nBaseOctaveNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBaseOctaveNoteIndex, nStepTime));
                                break;

                            // Holds the slot-4 pair. An item starting on slot 5 or 7 has no pair
                            // to extend and goes through the replay catch.
                            case 5:
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 2].GateTime += nStepTime;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nStepTime;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nStepTime;
                                break;

                            case 6:
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nBaseNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBaseNoteIndex, 0, nStepTime));
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nBaseOctaveNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBaseOctaveNoteIndex, nStepTime));
                                break;

                            case 7:
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 2].GateTime += nStepTime;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nStepTime;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nStepTime;
                                break;
                            #endregion
                        }
                        nPosition++;
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        // Same replay recovery as the other patterns: the slot's ticks are redone
                        // with a slot-0 strike first.
                        nTickCount -= wTimeBase / 2;
                        nSus4Position = nPosition;
                        nPosition = 0;
                    }
                }
            }
            catch (UserException userEx)
            {
                if ((nRetCode = userEx.Code) < 0)
                    strErrorMsg = userEx.Message;
            }
            catch (Exception ex)
            {
                // A general failure returns -1, adds the exception text to the message and sets
                // m_nBaseMidiNoteNo to -1. Notes added before the failure remain in the list.
                nRetCode = -1;
                strErrorMsg = "伴奏データを生成中にエラーが発生しました。" + ex.Message;
                m_nBaseMidiNoteNo = -1;
            }
            return nRetCode;
        }

        #endregion // プロテクトメソッド
    }
}

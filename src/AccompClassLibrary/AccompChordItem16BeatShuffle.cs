/*
 * Builds the MIDI note lists for one chord item in a swung accompaniment: chord voicings through
 * CreateAccompMidiNotes and a bass line through CreateBaseMidiNotes. Both dispatchers pick a
 * pattern from the measure the item starts in, taken modulo 4, so measures 0 and 2 use pattern 0,
 * measure 1 uses pattern 1 and measure 3 uses pattern 2. Each pattern walks the item's
 * m_dwDeltaTime in half-beat steps of wTimeBase / 2. By the step's slot within the measure, it
 * appends notes or rests to m_AccompMidiNoteList or lengthens the entries already there, and some
 * full steps are split at wTimeBase / 4 for the swing. Every pattern method replaces
 * m_AccompMidiNoteList with a new list and returns 1 on success, or the UserException code or -1
 * on failure.
 */
using System;
using System.Collections.Generic;
using UserExceptionClassLibrary;
using ChordClassLibrary;
using FnoiseClassLibrary;

namespace AccompClassLibrary
{
    /// <summary>
    /// Pattern2 Polinationの裏打ち（8ビート、3ビート、16分裏のシャッフル）の伴奏コードアイテムを表します。
    /// </summary>
    public class AccompChordItem16BeatShuffle : AccompChordItem
    {
        /// <summary>
        /// 指定された文字列、MIDIチャネル、デルタタイム、ベロシティ、直前のコードを使用して
        ///  Pattern2 Polinationの裏打ち（8ビート、3ビート、16分裏のシャッフル）の伴奏コードの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="strChord">コードを表す文字列。</param>
        /// <param name="nChannelNo">MIDIチャネル番号。</param>
        /// <param name="dwDeltaTime">音符のデルタタイム。</param>
        /// <param name="nVelocity">ベロシティー。</param>
        /// <param name="lastAccompChordItem">直前の伴奏コードアイテムへの参照。</param>
        public AccompChordItem16BeatShuffle(string strChord, int nChannelNo, uint dwDeltaTime, int nVelocity, AccompChordItem lastAccompChordItem) : this(new Chord(strChord), nChannelNo, dwDeltaTime, nVelocity, lastAccompChordItem) { }

        /// <summary>
        /// 指定されたコード、MIDIチャネル、デルタタイム、ベロシティ、直前のコードを使用して
        ///  Pattern2 Polinationの裏打ち（8ビート、3ビート、16分裏のシャッフル）の伴奏コードの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="chord">コードを表すインスタンス。</param>
        /// <param name="nChannelNo">MIDIチャネル番号。</param>
        /// <param name="dwDeltaTime">音符のデルタタイム。</param>
        /// <param name="nVelocity">ベロシティー。</param>
        /// <param name="lastAccompChordItem">直前の伴奏コードアイテムへの参照。</param>
        public AccompChordItem16BeatShuffle(Chord chord, int nChannelNo, uint dwDeltaTime, int nVelocity, AccompChordItem lastAccompChordItem) : base(chord, nChannelNo, dwDeltaTime, nVelocity, lastAccompChordItem) { }

        /// <summary>
        /// Pattern2 Polinationの裏打ち（8ビート、3ビート、16分裏のシャッフル）の伴奏コードの新しいインスタンスを初期化します。
        /// </summary>
        public AccompChordItem16BeatShuffle() : base() { }

        /// <summary>
        /// 指定されたコード、MIDIチャネル、デルタタイム、ベロシティ、直前のコードを使用して
        ///  Pattern2 Polinationの裏打ち（8ビート、3ビート、16分裏のシャッフル）の伴奏コードアイテムをインスタンスを作成して返却します。
        /// </summary>
        /// <param name="chord">コードを表すインスタンス。</param>
        /// <param name="nChannelNo">MIDIチャネル番号。</param>
        /// <param name="dwDeltaTime">音符のデルタタイム。</param>
        /// <param name="nVelocity">ベロシティー。</param>
        /// <param name="lastAccompChordItem">直前の伴奏コードアイテムへの参照。</param>
        /// <returns>生成したインスタンスを返却します。</returns>
        public override AccompChordItem CreateAccompChordItem(Chord chord, int nChannelNo, uint dwDeltaTime, int nVelocity, AccompChordItem lastAccompChordItem)
        {
            // Returns an instance of this class, so items created through this factory method get
            // the same three shuffle patterns.
            return new AccompChordItem16BeatShuffle(chord, nChannelNo, dwDeltaTime, nVelocity, lastAccompChordItem);
        }

        /// <summary>
        /// Pattern2 Polinationの裏打ち（8ビート、3ビート、16分裏のシャッフル）の伴奏MIDIノートリストを生成します。
        /// </summary>
        /// <param name="chordOrderInfo">コードの進行情報。</param>
        /// <param name="wTimeBase">音符のタイムベース。</param>
        /// <param name="accompFnoise">伴奏用のゆらぎ</param>
        /// <param name="strErrorMsg">エラー時エラーメッセージ</param>
        /// <returns>処理結果（1:正常終了、0:異常終了、-1:不正なエラーにより失敗）</returns>
        protected override int CreateAccompMidiNotes(ChordOrderInfo chordOrderInfo, ushort wTimeBase, ref Fnoise accompFnoise, out string strErrorMsg)
        {
            // The switch below covers every value of a modulo-4 result, so this -1 is always
            // overwritten by the chosen pattern's result.
            int ret = -1;
            strErrorMsg = string.Empty;
            // Ticks per measure: four beats in quadruple time, otherwise three. For example,
            // wTimeBase 480 gives 1920 in quadruple time and 1440 otherwise.
            int nMeasureLen = wTimeBase * ((m_MusicalTime == MusicalTime.QuadrupleTime)? 4 : 3);
            // Index of the measure the item starts in, taken modulo 4. For example, Tick 5760 with
            // a 1920-tick measure is measure 3 and selects pattern 2. The pattern is fixed by the
            // start tick only, so an item spanning several measures keeps this pattern throughout.
            uint dwPatternNo = (uint)(chordOrderInfo.Tick / nMeasureLen) % 4;
            // Measures 0 and 2 share pattern 0, measure 1 uses pattern 1 and measure 3 uses
            // pattern 2.
            switch (dwPatternNo)
            {
                case 0:
                    ret = this.CreateAccompMidiNotesPattern0(chordOrderInfo, wTimeBase, ref accompFnoise, out strErrorMsg);
                    break;
                case 1:
                    ret = this.CreateAccompMidiNotesPattern1(chordOrderInfo, wTimeBase, ref accompFnoise, out strErrorMsg);
                    break;
                case 2:
                    ret = this.CreateAccompMidiNotesPattern0(chordOrderInfo, wTimeBase, ref accompFnoise, out strErrorMsg);
                    break;
                case 3:
                    ret = this.CreateAccompMidiNotesPattern2(chordOrderInfo, wTimeBase, ref accompFnoise, out strErrorMsg);
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Pattern 0 for chord notes: a triad on the downbeat, swung pairs and triads on later
        /// half-beats, and rests in between. Slots are counted from the item's real position in the
        /// measure, so an item starting mid-measure picks up the pattern where it stands.
        /// </summary>
        private int CreateAccompMidiNotesPattern0(ChordOrderInfo chordOrderInfo, ushort wTimeBase, ref Fnoise accompFnoise, out string strErrorMsg)
        {
            int ret = 1;
            strErrorMsg = string.Empty;
            try
            {
                // A missing chord ends the method through UserException(0). The handler below then
                // returns 0 and leaves the message empty, because it only copies messages for
                // negative codes.
                if (m_Chord == null)
                {
                    throw new UserException(0);
                }

                // A fresh list each call, so notes from any earlier call on this item are dropped
                // from the field.
                m_AccompMidiNoteList = new List<AccompMidiNote>();

                int nMeasureLen = wTimeBase * ((m_MusicalTime == MusicalTime.QuadrupleTime)? 4 : 3);
                // Half-beat slot where the item starts within its measure. With wTimeBase 480 and
                // Tick 2880: 2880 % 1920 = 960, and 960 / 240 = slot 4.
                int nCurTimingIndex = (int)(chordOrderInfo.Tick % nMeasureLen) / (wTimeBase / 2);
                // Holds the slot to resume at after a detour through slot 0. -1 means no detour is
                // pending.
                int nBackTimingIndex = -1;
                int nBaseIndex = -1;

                // sus4の場合の処理
                if ((this.IsSus4) || (this.IsLastChordSus4))
                {
                    // For a sus4 chord, or one following a sus4 chord, the first half-beat is
                    // played as slot 0 (a full triad) wherever the item starts. Slot 0 then
                    // restores this saved slot, and the increment after the switch continues one
                    // slot later.
                    nBackTimingIndex = nCurTimingIndex;
                    nCurTimingIndex = 0;
                }

                // The voicing's lowest note follows the previous item's lowest note when one
                // exists (an index of 0 or more). Otherwise it is derived from m_nBaseNoteIndex.
                int nLowestNoteIndex = this.GetLowestNoteIndexInLastAccompChordItem();
                if (nLowestNoteIndex >= 0)
                {
                    nBaseIndex = this.GetNearestNoteIndex(nLowestNoteIndex);
                }
                else
                {
                    nBaseIndex = this.GetLowestNoteIndex(m_nBaseNoteIndex + 1, 2);
                }

                // The upper voices are found by searching from 3 above the note below each one.
                // All indices here are offsets that are added to LOWEST_ACCOMP_MIDI_NOTE_NO to
                // form the MIDI note number.
                int nChord3rdNote = this.GetChordNoteIndex(nBaseIndex + 3, 1);
                int nChord5thNote = this.GetChordNoteIndex(nChord3rdNote + 3, 1);

                // Each pass covers one half-beat slot. nTime is lowered in the catch below when a
                // slot has to be replayed.
                for (int nTime = 0; nTime < m_dwDeltaTime; nTime += wTimeBase / 2)
                {
                    // Length of this step: a full half-beat, or whatever remains at the end. With
                    // m_dwDeltaTime 1000 and a half-beat of 240, the steps are 240, 240, 240, 240,
                    // then 40.
                    int nDeltaTime = (((int)(m_dwDeltaTime - nTime)) >= (wTimeBase / 2))? (wTimeBase / 2) : ((int)(m_dwDeltaTime - nTime));
                    try
                    {
                        // Eight slots per measure in quadruple time and six otherwise, so slots 6
                        // and 7 are only reached in quadruple time.
                        switch (nCurTimingIndex % ((m_MusicalTime == MusicalTime.QuadrupleTime)? 8 : 6))
                        {
                            // Full triad for the whole step. Notes given a 0 before their length
                            // share their start with the next note, and only the group's last note
                            // moves time on, as the later GateTime and StepTime extensions show.
                            case 0:
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nBaseIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBaseIndex, 0, nDeltaTime));
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nChord3rdNote, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nChord3rdNote, 0, nDeltaTime));
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nChord5thNote, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nChord5thNote, nDeltaTime));
                                // Ends a detour through slot 0 that was started by the sus4 rule
                                // or by the catch below. Returns to the saved slot, which the
                                // increment after the switch then moves one slot on.
                                if (nBackTimingIndex >= 0)
                                {
                                    nCurTimingIndex = nBackTimingIndex;
                                    nBackTimingIndex = -1;
                                }
                                break;
                            case 1:
                                // Swing only on a full half-beat. The previous three-note group is
                                // lengthened by a quarter beat, and the new chord fills what is
                                // left. With wTimeBase 480, the previous group grows from 240 to
                                // 360 and the new chord lasts 120.
                                if (nDeltaTime == wTimeBase / 2)
                                {
                                    int nSwingAdjust = wTimeBase / 4;
                                    // If fewer than three entries exist, for example when the item
                                    // starts on this slot, Count - 3 is negative. The resulting
                                    // ArgumentOutOfRangeException is thrown before anything
                                    // changes and is handled by the catch below.
                                    m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 3].GateTime += nSwingAdjust;
                                    m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 2].GateTime += nSwingAdjust;
                                    m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nSwingAdjust;
                                    m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nSwingAdjust;
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nBaseIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBaseIndex, 0, nDeltaTime - nSwingAdjust));

                                    // The noise value chooses the voicing: 5 or more adds the
                                    // fifth, and below 5 only the lower note and the third sound.
                                    if (accompFnoise.Next() >= 5)
                                    {
                                        m_AccompMidiNoteList.Add(new AccompMidiNote(nChord3rdNote, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nChord3rdNote, 0, nDeltaTime - nSwingAdjust));
                                        m_AccompMidiNoteList.Add(new AccompMidiNote(nChord5thNote, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nChord5thNote, nDeltaTime - nSwingAdjust));
                                    }
                                    else
                                    {
                                        m_AccompMidiNoteList.Add(new AccompMidiNote(nChord3rdNote, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nChord3rdNote, nDeltaTime - nSwingAdjust));
                                    }
                                }
                                else
                                {
                                    // On a short final step there is no swing shift; the chord
                                    // simply takes the remaining time.
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nBaseIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBaseIndex, 0, nDeltaTime));

                                    if (accompFnoise.Next() >= 5)
                                    {
                                        m_AccompMidiNoteList.Add(new AccompMidiNote(nChord3rdNote, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nChord3rdNote, 0, nDeltaTime));
                                        m_AccompMidiNoteList.Add(new AccompMidiNote(nChord5thNote, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nChord5thNote, nDeltaTime));
                                    }
                                    else
                                    {
                                        m_AccompMidiNoteList.Add(new AccompMidiNote(nChord3rdNote, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nChord3rdNote, nDeltaTime));
                                    }
                                }
                                break;
                            case 2:
                                // A rest of the step's length. An index of -1 marks a silent
                                // entry.
                                m_AccompMidiNoteList.Add(new AccompMidiNote(-1, -1, nDeltaTime));
                                break;
                            case 3:
                                // A full step is split into a two-note chord for the first quarter
                                // beat and a triad for the second. A short final step gets only
                                // the two-note chord.
                                if (nDeltaTime == (wTimeBase / 2))
                                {
                                    int nSwingAdjust = wTimeBase / 4;
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nBaseIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBaseIndex, 0, nSwingAdjust));
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nChord3rdNote, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nChord3rdNote, nSwingAdjust));
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nBaseIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBaseIndex, 0, nDeltaTime - nSwingAdjust));
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nChord3rdNote, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nChord3rdNote, 0, nDeltaTime - nSwingAdjust));
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nChord5thNote, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nChord5thNote, nDeltaTime - nSwingAdjust));
                                }
                                else
                                {
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nBaseIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBaseIndex, 0, nDeltaTime));
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nChord3rdNote, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nChord3rdNote, nDeltaTime));
                                }
                                break;

                            case 4:
                                m_AccompMidiNoteList.Add(new AccompMidiNote(-1, -1, nDeltaTime));
                                break;

                            case 5:
                                // When the list holds only one entry, this slot is treated like an
                                // empty list and routed through the slot-0 detour in the catch
                                // instead of being extended. With an empty list, the index below
                                // throws by itself.
                                if (m_AccompMidiNoteList.Count == 1)
                                {
                                    throw new System.ArgumentOutOfRangeException();
                                }
                                // Otherwise it lengthens the last entry, the rest from slot 4, by
                                // this step.
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nDeltaTime;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nDeltaTime;
                                break;

                            case 6:
                                // A full step gives two quarter-beat triads; a short final step
                                // gives one triad over the remaining time.
                                if (nDeltaTime == (wTimeBase / 2))
                                {
                                    int nSwingAdjust = wTimeBase / 4;
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nBaseIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBaseIndex, 0, nSwingAdjust));
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nChord3rdNote, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nChord3rdNote, 0, nSwingAdjust));
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nChord5thNote, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nChord5thNote, nSwingAdjust));
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nBaseIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBaseIndex, 0, nDeltaTime - nSwingAdjust));
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nChord3rdNote, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nChord3rdNote, 0, nDeltaTime - nSwingAdjust));
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nChord5thNote, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nChord5thNote, nDeltaTime - nSwingAdjust));
                                }
                                else
                                {
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nBaseIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBaseIndex, 0, nDeltaTime));
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nChord3rdNote, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nChord3rdNote, 0, nDeltaTime));
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nChord5thNote, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nChord5thNote, nDeltaTime));
                                }
                                break;
                            case 7:
                                // The measure ends on a rest in quadruple time.
                                m_AccompMidiNoteList.Add(new AccompMidiNote(-1, -1, nDeltaTime));
                                break;

                        }
                        // Skipped when a case throws, so the catch sees the slot that failed.
                        ++nCurTimingIndex;
                    }
                    catch (System.ArgumentOutOfRangeException ex)
                    {
                        // A slot that needs entries the list does not yet have is replayed as slot
                        // 0 over the same time span. Afterwards the sequence continues one slot
                        // after the failed one. For example, an item starting on slot 1 plays a
                        // triad there and goes on with slot 2.
                        nTime -= (wTimeBase / 2);   // ループごとにnTimeの加算は行われるため、対策として減算しておく。
                        nBackTimingIndex = nCurTimingIndex;
                        nCurTimingIndex = 0;
                        System.Diagnostics.Debug.Write(ex.Message);
                    }
                }
            }
            catch (UserException ex)
            {
                // UserException carries its own result code. Only negative codes pass their
                // message to the caller.
                ret = ex.Code;
                if (ret < 0)
                {
                    strErrorMsg = ex.Message;
                }
            }
            catch (System.Exception ex)
            {
                // Any other failure returns -1 with a message and sets m_nBaseMidiNoteNo to -1.
                ret = -1;
                strErrorMsg = "伴奏データを生成中にエラーが発生しました。" + ex.Message;
                m_nBaseMidiNoteNo = -1;
            }

            return ret;
        }

        /// <summary>
        /// Pattern 1 for chord notes. It uses the same start-slot, sus4 and slot-0 detour handling
        /// as pattern 0, but places its chords later in the measure and lengthens them by whole
        /// half-beats instead of swing shifts.
        /// </summary>
        private int CreateAccompMidiNotesPattern1(ChordOrderInfo chordOrderInfo, ushort wTimeBase, ref Fnoise accompFnoise, out string strErrorMsg)
        {
            int ret = 1;
            strErrorMsg = string.Empty;
            try
            {
                if (m_Chord == null)
                {
                    throw new UserException(0);
                }

                m_AccompMidiNoteList = new List<AccompMidiNote>();

                int nMeasureLen = wTimeBase * ((m_MusicalTime == MusicalTime.QuadrupleTime)? 4 : 3);
                int nCurTimingIndex = (int)(chordOrderInfo.Tick % nMeasureLen) / (wTimeBase / 2);
                int nBackTimingIndex = -1;
                int nBaseIndex = -1;

                // sus4の場合の処理
                if ((this.IsSus4) || (this.IsLastChordSus4))
                {
                    nBackTimingIndex = nCurTimingIndex;
                    nCurTimingIndex = 0;
                }

                int nLowestNoteIndex = this.GetLowestNoteIndexInLastAccompChordItem();
                if (nLowestNoteIndex >= 0)
                {
                    nBaseIndex = this.GetNearestNoteIndex(nLowestNoteIndex);
                }
                else
                {
                    nBaseIndex = this.GetLowestNoteIndex(m_nBaseNoteIndex + 1, 2);
                }

                int nChord3rdNote = this.GetChordNoteIndex(nBaseIndex + 3, 1);
                int nChord5thNote = this.GetChordNoteIndex(nChord3rdNote + 3, 1);

                for (int nTime = 0; nTime < m_dwDeltaTime; nTime += wTimeBase / 2)
                {
                    int nDeltaTime = (((int)(m_dwDeltaTime - nTime)) >= (wTimeBase / 2))? (wTimeBase / 2) : ((int)(m_dwDeltaTime - nTime));
                    try
                    {
                        switch (nCurTimingIndex % ((m_MusicalTime == MusicalTime.QuadrupleTime)? 8 : 6))
                        {
                            case 0:

                                // Slot 0 sounds a triad only when at most a half-beat of the item
                                // remains. Otherwise it is a rest, so a slot-0 detour in a long
                                // item is silent.
                                if (((int)(m_dwDeltaTime - nTime)) <= wTimeBase / 2)
                                {
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nBaseIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBaseIndex, 0, nDeltaTime));
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nChord3rdNote, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nChord3rdNote, 0, nDeltaTime));
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nChord5thNote, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nChord5thNote, nDeltaTime));
                                }
                                else
                                {
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(-1, -1, nDeltaTime));
                                }
                                // Returns from a sus4 or catch detour to the saved slot. The
                                // increment after the switch moves one slot past it.
                                if (nBackTimingIndex >= 0)
                                {
                                    nCurTimingIndex = nBackTimingIndex;
                                    nBackTimingIndex = -1;
                                }
                                break;
                            case 1:
                                {
                                    // A full triad for the step, with no swing shift in this
                                    // pattern.
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nBaseIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBaseIndex, 0, nDeltaTime));
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nChord3rdNote, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nChord3rdNote, 0, nDeltaTime));
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nChord5thNote, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nChord5thNote, nDeltaTime));
                                }
                                break;
                            case 2:
                                // A full step starts with a quarter-beat rest, and the chord
                                // enters on the off quarter. With wTimeBase 480, that is a
                                // 120-tick rest and then a 120-tick chord. A short final step
                                // plays the chord at once.
                                if (nDeltaTime == wTimeBase / 2)
                                {
                                    int nSwingAdjust = wTimeBase / 4;

                                    m_AccompMidiNoteList.Add(new AccompMidiNote(-1, -1, nSwingAdjust));
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nBaseIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBaseIndex, 0, nDeltaTime - nSwingAdjust));

                                    // Noise of 5 or more adds the fifth; otherwise only the lower
                                    // note and the third sound.
                                    if (accompFnoise.Next() >= 5)
                                    {
                                        m_AccompMidiNoteList.Add(new AccompMidiNote(nChord3rdNote, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nChord3rdNote, 0, nDeltaTime - nSwingAdjust));
                                        m_AccompMidiNoteList.Add(new AccompMidiNote(nChord5thNote, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nChord5thNote, nDeltaTime - nSwingAdjust));
                                    }
                                    else
                                    {
                                        m_AccompMidiNoteList.Add(new AccompMidiNote(nChord3rdNote, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nChord3rdNote, nDeltaTime - nSwingAdjust));
                                    }

                                }
                                else
                                {
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nBaseIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBaseIndex, 0, nDeltaTime));

                                    if (accompFnoise.Next() >= 5)
                                    {
                                        m_AccompMidiNoteList.Add(new AccompMidiNote(nChord3rdNote, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nChord3rdNote, 0, nDeltaTime));
                                        m_AccompMidiNoteList.Add(new AccompMidiNote(nChord5thNote, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nChord5thNote, nDeltaTime));
                                    }
                                    else
                                    {
                                        m_AccompMidiNoteList.Add(new AccompMidiNote(nChord3rdNote, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nChord3rdNote, nDeltaTime));
                                    }
                                }
                                break;
                            case 3:
                                // A rest between the swung chord and the next two-note chord.
                                m_AccompMidiNoteList.Add(new AccompMidiNote(-1, -1, nDeltaTime));
                                break;
                            case 4:
                                // A two-note chord that slot 5 may lengthen.
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nBaseIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBaseIndex, 0, nDeltaTime));
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nChord3rdNote, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nChord3rdNote, nDeltaTime));
                                break;
                            case 5:
                                // Lengthens the two-note chord from slot 4. With fewer than two
                                // entries, the negative index throws and the catch plays slot 0
                                // here instead.
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 2].GateTime += nDeltaTime;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nDeltaTime;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nDeltaTime;
                                break;
                            case 6:
                                // A triad that slot 7 lengthens to a full beat.
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nBaseIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBaseIndex, 0, nDeltaTime));
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nChord3rdNote, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nChord3rdNote, 0, nDeltaTime));
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nChord5thNote, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nChord5thNote, nDeltaTime));
                                break;
                            case 7:
                                // Lengthens all three notes of the slot-6 triad, moving time on
                                // only through the last one. With fewer than three entries, the
                                // catch takes over.
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 3].GateTime += nDeltaTime;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 2].GateTime += nDeltaTime;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nDeltaTime;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nDeltaTime;
                                break;
                        }
                        ++nCurTimingIndex;
                    }
                    catch (System.ArgumentOutOfRangeException ex)
                    {
                        // The same replay-as-slot-0 handling as in pattern 0. In this pattern,
                        // slot 0 is usually a rest, so a failed slot becomes silent.
                        nTime -= (wTimeBase / 2);   // ループごとにnTimeの加算は行われるため、対策として減算しておく。
                        nBackTimingIndex = nCurTimingIndex;
                        nCurTimingIndex = 0;
                        System.Diagnostics.Debug.Write(ex.Message);
                    }
                }
            }
            catch (UserException ex)
            {
                // Negative UserException codes also hand their message to the caller.
                ret = ex.Code;
                if (ret < 0)
                {
                    strErrorMsg = ex.Message;
                }
            }
            catch (System.Exception ex)
            {
                ret = -1;
                strErrorMsg = "伴奏データを生成中にエラーが発生しました。" + ex.Message;
                m_nBaseMidiNoteNo = -1;
            }

            return ret;
        }

        /// <summary>
        /// Pattern 2 for chord notes: two long held chords per measure. A two-note chord on slot 0
        /// is held through slot 3, and a triad on slot 4 is held through slot 7. In triple time,
        /// only slot 5 holds the triad.
        /// </summary>
        private int CreateAccompMidiNotesPattern2(ChordOrderInfo chordOrderInfo, ushort wTimeBase, ref Fnoise accompFnoise, out string strErrorMsg)
        {
            int ret = 1;
            strErrorMsg = string.Empty;
            try
            {
                if (m_Chord == null)
                {
                    throw new UserException(0);
                }

                m_AccompMidiNoteList = new List<AccompMidiNote>();

                int nMeasureLen = wTimeBase * ((m_MusicalTime == MusicalTime.QuadrupleTime)? 4 : 3);
                int nCurTimingIndex = (int)(chordOrderInfo.Tick % nMeasureLen) / (wTimeBase / 2);
                int nBackTimingIndex = -1;
                int nBaseIndex = -1;

                // sus4の場合の処理
                if ((this.IsSus4) || (this.IsLastChordSus4))
                {
                    nBackTimingIndex = nCurTimingIndex;
                    nCurTimingIndex = 0;
                }

                int nLowestNoteIndex = this.GetLowestNoteIndexInLastAccompChordItem();
                if (nLowestNoteIndex >= 0)
                {
                    nBaseIndex = this.GetNearestNoteIndex(nLowestNoteIndex);
                }
                else
                {
                    nBaseIndex = this.GetLowestNoteIndex(m_nBaseNoteIndex + 1, 2);
                }

                int nChord3rdNote = this.GetChordNoteIndex(nBaseIndex + 3, 1);
                int nChord5thNote = this.GetChordNoteIndex(nChord3rdNote + 3, 1);


                for (int nTime = 0; nTime < m_dwDeltaTime; nTime += wTimeBase / 2)
                {
                    int nDeltaTime = (((int)(m_dwDeltaTime - nTime)) >= (wTimeBase / 2))? (wTimeBase / 2) : ((int)(m_dwDeltaTime - nTime));
                    try
                    {
                        switch (nCurTimingIndex % ((m_MusicalTime == MusicalTime.QuadrupleTime)? 8 : 6))
                        {
                            case 0:
                                // A two-note chord. Slots 1 to 3 keep lengthening it.
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nBaseIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBaseIndex, 0, nDeltaTime));
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nChord3rdNote, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nChord3rdNote, nDeltaTime));
                                if (nBackTimingIndex >= 0)
                                {
                                    nCurTimingIndex = nBackTimingIndex;
                                    nBackTimingIndex = -1;
                                }
                                break;
                            case 1:
                            case 2:
                            case 3:
                                // Each slot adds its step to both notes of the last two-note
                                // chord. With wTimeBase 480, a full run of slots 0 to 3 holds it
                                // for 960 ticks. With too few entries, the catch below replays the
                                // slot as slot 0.
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 2].GateTime += nDeltaTime;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nDeltaTime;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nDeltaTime;
                                break;
                            case 4:
                                // A triad that slots 5 to 7 extend.
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nBaseIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBaseIndex, 0, nDeltaTime));
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nChord3rdNote, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nChord3rdNote, 0, nDeltaTime));
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nChord5thNote, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nChord5thNote, nDeltaTime));
                                break;
                            case 5:
                            case 6:
                            case 7:
                                // Lengthens the last three entries, adding time only through the
                                // last one. If the list holds only a two-note chord, the index is
                                // negative and the catch inserts another slot-0 chord.
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 3].GateTime += nDeltaTime;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 2].GateTime += nDeltaTime;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nDeltaTime;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nDeltaTime;
                                break;
                        }
                        ++nCurTimingIndex;
                    }
                    catch (System.ArgumentOutOfRangeException ex)
                    {
                        // The same slot-0 replay as the other patterns.
                        nTime -= (wTimeBase / 2);   // ループごとにnTimeの加算は行われるため、対策として減算しておく。
                        nBackTimingIndex = nCurTimingIndex;
                        nCurTimingIndex = 0;
                        System.Diagnostics.Debug.Write(ex.Message);
                    }
                }
            }
            catch (UserException ex)
            {
                ret = ex.Code;
                if (ret < 0)
                {
                    strErrorMsg = ex.Message;
                }
            }
            catch (System.Exception ex)
            {
                ret = -1;
                strErrorMsg = "伴奏データを生成中にエラーが発生しました。" + ex.Message;
                m_nBaseMidiNoteNo = -1;
            }

            return ret;
        }

        /// <summary>
        /// Pattern2 Polinationの裏打ち（8ビート、3ビート、16分裏のシャッフル）のベースMIDIノートリストを生成します。
        /// </summary>
        /// <param name="chordOrderInfo">コードの進行情報。</param>
        /// <param name="wTimeBase">音符のタイムベース。</param>
        /// <param name="strErrorMsg">エラー時エラーメッセージ</param>
        /// <param name="accompFnoise">伴奏用のゆらぎ</param>
        /// <returns>処理結果（1:正常終了、0:異常終了、-1:不正なエラーにより失敗）</returns>
        protected override int CreateBaseMidiNotes(ChordOrderInfo chordOrderInfo, ushort wTimeBase, ref Fnoise accompFnoise, out string strErrorMsg)
        {
            // Bass notes are dispatched by the same measure-modulo-4 rule as the chord notes. They
            // therefore follow the same pattern choice for a given start tick.
            int ret = -1;
            strErrorMsg = string.Empty;
            int nMeasureLen = wTimeBase * ((m_MusicalTime == MusicalTime.QuadrupleTime)? 4 : 3);
            uint dwPatternNo = (uint)(chordOrderInfo.Tick / nMeasureLen) % 4;
            switch (dwPatternNo)
            {
                case 0:
                    ret = this.CreateBaseMidiNotesPattern0(chordOrderInfo, wTimeBase, ref accompFnoise, out strErrorMsg);
                    break;
                case 1:
                    ret = this.CreateBaseMidiNotesPattern1(chordOrderInfo, wTimeBase, ref accompFnoise, out strErrorMsg);
                    break;
                case 2:
                    ret = this.CreateBaseMidiNotesPattern0(chordOrderInfo, wTimeBase, ref accompFnoise, out strErrorMsg);
                    break;
                case 3:
                    ret = this.CreateBaseMidiNotesPattern2(chordOrderInfo, wTimeBase, ref accompFnoise, out strErrorMsg);
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Pattern 0 bass line. Slots count from 0 at the item's start rather than from its place
        /// in the measure, and there is no sus4 handling or slot-0 detour.
        /// </summary>
        private int CreateBaseMidiNotesPattern0(ChordOrderInfo chordOrderInfo, ushort wTimeBase, ref Fnoise accompFnoise, out string strErrorMsg)
        {
            int ret = 1;
            strErrorMsg = string.Empty;
            try
            {
                if (m_Chord == null)
                {
                    throw new UserException(0);
                }

                // The bass notes are written into the same field as the chord notes. A call here
                // therefore replaces whatever list an earlier call stored there.
                m_AccompMidiNoteList = new List<AccompMidiNote>();

                int nTimeIndex = 0;
                int nCurIndex = -1;
                // The bass starts from the note nearest the previous item's lowest note when there
                // is one. Otherwise it uses m_nBaseNoteIndex.
                int nLowestNoteIndex = this.GetLowestNoteIndexInLastAccompChordItem();
                if (nLowestNoteIndex >= 0)
                {
                    nCurIndex = this.GetNearestBaseNoteIndex(nLowestNoteIndex);
                }
                else
                {
                    nCurIndex = m_nBaseNoteIndex;
                }

                // A second bass note 12 semitones above the first (one octave), passed through
                // RoundBaseNoteIndex.
                int nOctaveIndex = this.RoundBaseNoteIndex(nCurIndex + 12);

                // nTimeIndex starts at 0, so slot 0 always adds a note first. The slots that
                // lengthen the last entry therefore always find one.
                for (int nTime = 0; nTime < m_dwDeltaTime; ++nTimeIndex, nTime += wTimeBase / 2)
                {
                    int nDeltaTime = (((int)(m_dwDeltaTime - nTime)) >= (wTimeBase / 2))? (wTimeBase / 2) : ((int)(m_dwDeltaTime - nTime));
                    switch (nTimeIndex % ((m_MusicalTime == MusicalTime.QuadrupleTime)? 8 : 6))
                    {
                        case 0:
                            // The root for the first half-beat, which slot 1 extends to a full
                            // beat.
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nCurIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nCurIndex, nDeltaTime));
                            break;
                        case 1:
                            // The lengthened note keeps its pitch. With wTimeBase 480, it becomes
                            // 480 ticks long.
                            m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nDeltaTime;
                            m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nDeltaTime;
                            break;
                        case 2:
                            // The octave note on the second beat.
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nOctaveIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nOctaveIndex, nDeltaTime));
                            break;
                        case 3:
                            // A full step gives two quarter-beat octave notes, 120 ticks each when
                            // wTimeBase is 480. A short final step plays the root instead.
                            if (nDeltaTime == wTimeBase / 2)
                            {
                                int nSwingAdjust = wTimeBase / 4;
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nOctaveIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nOctaveIndex, nSwingAdjust));
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nOctaveIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nOctaveIndex, nDeltaTime - nSwingAdjust));
                            }
                            else
                            {
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nCurIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nCurIndex, nDeltaTime));
                            }
                            break;
                        case 4:
                            // A rest on the third beat in quadruple time. In triple time, slot 4
                            // is the second-to-last slot before the count wraps.
                            m_AccompMidiNoteList.Add(new AccompMidiNote(-1, -1, nDeltaTime));
                            break;
                        case 5:
                            // The root again, which slot 6 extends to a full beat.
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nCurIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nCurIndex, nDeltaTime));
                            break;
                        case 6:
                            // Extends the slot-5 note. Reached only in quadruple time.
                            m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nDeltaTime;
                            m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nDeltaTime;
                            break;
                        case 7:
                            // Ends the measure on the root.
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nCurIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nCurIndex, nDeltaTime));
                            break;
                    }
                }
            }
            catch (UserException ex)
            {
                ret = ex.Code;
                if (ret < 0)
                {
                    strErrorMsg = ex.Message;
                }
            }
            catch (System.Exception ex)
            {
                ret = -1;
                strErrorMsg = "伴奏データを生成中にエラーが発生しました。" + ex.Message;
                m_nBaseMidiNoteNo = -1;
            }

            return ret;
        }

        /// <summary>
        /// Pattern 1 bass line. It alternates between the root and the octave note, one half-beat
        /// each, and only slot 1 holds a note longer.
        /// </summary>
        private int CreateBaseMidiNotesPattern1(ChordOrderInfo chordOrderInfo, ushort wTimeBase, ref Fnoise accompFnoise, out string strErrorMsg)
        {
            int ret = 1;
            strErrorMsg = string.Empty;
            try
            {
                if (m_Chord == null)
                {
                    throw new UserException(0);
                }

                m_AccompMidiNoteList = new List<AccompMidiNote>();

                int nTimeIndex = 0;
                int nCurIndex = -1;
                int nLowestNoteIndex = this.GetLowestNoteIndexInLastAccompChordItem();
                if (nLowestNoteIndex >= 0)
                {
                    nCurIndex = this.GetNearestBaseNoteIndex(nLowestNoteIndex);
                }
                else
                {
                    nCurIndex = m_nBaseNoteIndex;
                }

                int nOctaveIndex = this.RoundBaseNoteIndex(nCurIndex + 12);

                for (int nTime = 0; nTime < m_dwDeltaTime; ++nTimeIndex, nTime += wTimeBase / 2)
                {
                    int nDeltaTime = (((int)(m_dwDeltaTime - nTime)) >= (wTimeBase / 2))? (wTimeBase / 2) : ((int)(m_dwDeltaTime - nTime));
                    switch (nTimeIndex % ((m_MusicalTime == MusicalTime.QuadrupleTime)? 8 : 6))
                    {
                        case 0:
                            // In this slot, the note number is formed as nCurIndex + 36. Slot 1
                            // extends the note to a full beat.
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nCurIndex, nCurIndex + 36, nDeltaTime));
                            break;
                        case 1:
                            m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nDeltaTime;
                            m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nDeltaTime;
                            break;
                        case 2:
                            // The root and octave notes alternate from here on, each for one step.
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nCurIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nCurIndex, nDeltaTime));
                            break;
                        case 3:
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nOctaveIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nOctaveIndex, nDeltaTime));
                            break;
                        case 4:
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nCurIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nCurIndex, nDeltaTime));
                            break;
                        case 5:
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nOctaveIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nOctaveIndex, nDeltaTime));
                            break;
                        case 6:
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nOctaveIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nOctaveIndex, nDeltaTime));
                            break;
                        case 7:
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nCurIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nCurIndex, nDeltaTime));
                            break;
                    }
                }
            }
            catch (UserException ex)
            {
                ret = ex.Code;
                if (ret < 0)
                {
                    strErrorMsg = ex.Message;
                }
            }
            catch (System.Exception ex)
            {
                ret = -1;
                strErrorMsg = "伴奏データを生成中にエラーが発生しました。" + ex.Message;
                m_nBaseMidiNoteNo = -1;
            }

            return ret;
        }

        /// <summary>
        /// Pattern 2 bass line. It starts with the root and octave sounding together, and later
        /// holds the octave note for a beat and a half.
        /// </summary>
        private int CreateBaseMidiNotesPattern2(ChordOrderInfo chordOrderInfo, ushort wTimeBase, ref Fnoise accompFnoise, out string strErrorMsg)
        {
            int ret = 1;
            strErrorMsg = string.Empty;
            try
            {
                if (m_Chord == null)
                {
                    throw new UserException(0);
                }

                m_AccompMidiNoteList = new List<AccompMidiNote>();

                int nTimeIndex = 0;
                int nCurIndex = -1;
                int nLowestNoteIndex = this.GetLowestNoteIndexInLastAccompChordItem();
                if (nLowestNoteIndex >= 0)
                {
                    nCurIndex = this.GetNearestBaseNoteIndex(nLowestNoteIndex);
                }
                else
                {
                    nCurIndex = m_nBaseNoteIndex;
                }

                int nOctaveIndex = this.RoundBaseNoteIndex(nCurIndex + 12);

                for (int nTime = 0; nTime < m_dwDeltaTime; ++nTimeIndex, nTime += wTimeBase / 2)
                {
                    int nDeltaTime = (((int)(m_dwDeltaTime - nTime)) >= (wTimeBase / 2))? (wTimeBase / 2) : ((int)(m_dwDeltaTime - nTime));
                    switch (nTimeIndex % ((m_MusicalTime == MusicalTime.QuadrupleTime)? 8 : 6))
                    {
                        case 0:
                            // The root is added with a 0, so it shares its start with the octave
                            // note that follows. Slot 1 lengthens both.
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nCurIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nCurIndex, 0, nDeltaTime));
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nOctaveIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nOctaveIndex, nDeltaTime));
                            break;
                        case 1:
                            // Lengthens both notes of the opening pair, moving time on only
                            // through the octave note.
                            m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 2].GateTime += nDeltaTime;
                            m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nDeltaTime;
                            m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nDeltaTime;
                            break;
                        case 2:
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nCurIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nCurIndex, nDeltaTime));
                            break;
                        case 3:
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nOctaveIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nOctaveIndex, nDeltaTime));
                            break;
                        case 4:
                        case 5:
                            // Slots 4 and 5 keep the slot-3 octave note sounding. With wTimeBase
                            // 480 and quadruple time, it lasts 720 ticks.
                            m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nDeltaTime;
                            m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nDeltaTime;
                            break;
                        case 6:
                            // The octave again, followed by the root in slot 7 to close the
                            // measure.
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nOctaveIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nOctaveIndex, nDeltaTime));
                            break;
                        case 7:
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nCurIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nCurIndex, nDeltaTime));
                            break;
                    }
                }
            }
            catch (UserException ex)
            {
                ret = ex.Code;
                if (ret < 0)
                {
                    strErrorMsg = ex.Message;
                }
            }
            catch (System.Exception ex)
            {
                ret = -1;
                strErrorMsg = "伴奏データを生成中にエラーが発生しました。" + ex.Message;
                m_nBaseMidiNoteNo = -1;
            }

            return ret;
        }


    }
}

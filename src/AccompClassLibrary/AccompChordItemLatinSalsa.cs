/*
 * Builds the salsa accompaniment for one chord span as two parts, a chord-comping part and a bass
 * part, each written as AccompMidiNote entries into the inherited m_AccompMidiNoteList, which
 * every generator replaces with a new list. Each of the two overrides works out the bar number
 * from chordOrderInfo.Tick and hands off to one of three comping methods or one of four bass
 * methods. Each of those methods walks m_dwDeltaTime in half-beat slots and maps each slot to a
 * row of an eight-row or six-row cycle. Per row it adds notes, adds a -1 entry, or lengthens notes
 * it already added. When an earlier note is missing, it catches ArgumentOutOfRangeException and
 * replays row 0 in that slot.
 */
using System;
using System.Collections.Generic;
using UserExceptionClassLibrary;
using ChordClassLibrary;
using FnoiseClassLibrary;

namespace AccompClassLibrary
{
    // ラテン（サルサ）伴奏クラス
    public class AccompChordItemLatinSalsa : AccompChordItem
    {
        #region コンストラクタ

        /// <summary>
        /// Parses strChord into a Chord and forwards every other argument unchanged, so both public
        /// constructors reach the base class the same way.
        /// </summary>
        public AccompChordItemLatinSalsa(string strChord, int nChannelNo, UInt32 dwDeltaTime
            , int nVelocity, AccompChordItem lastAccompChordItem)
            : this(new ChordClassLibrary.Chord(strChord), nChannelNo, dwDeltaTime, nVelocity, lastAccompChordItem)
        {
        }

        /// <summary>
        /// Passes the chord, channel, length in ticks (dwDeltaTime), velocity and the preceding
        /// item to the base class. The note generators below read the stored chord, length and time
        /// signature from the inherited fields.
        /// </summary>
        public AccompChordItemLatinSalsa(ChordClassLibrary.Chord chord, int nChannelNo, UInt32 dwDeltaTime
            , int nVelocity, AccompChordItem lastAccompChordItem)
            : base(chord, nChannelNo, dwDeltaTime, nVelocity, lastAccompChordItem)
        {
        }
        /// <summary>
        /// Leaves setup to the base class's parameterless constructor. If m_Chord is still null
        /// when notes are generated, every generator here returns through its UserException catch
        /// instead of throwing.
        /// </summary>
        public AccompChordItemLatinSalsa()
        {
        }
        #endregion

        /// <summary>
        /// AccompChordItemオブジェクトを作る
        /// </summary>
        /// <param name="chord">指定コード</param>
        /// <param name="nChannelNo">チャンネル番号</param>
        /// <param name="dwDeltaTime">継続時間</param>
        /// <param name="nVelocity">ベロシティー</param>
        /// <param name="lastAccompChordItem">直前のアコンプリッシュリストアイテム</param>
        /// <remarks>継承先のクラスでオーバーライドしてください</remarks>
        public override AccompChordItem CreateAccompChordItem(ChordClassLibrary.Chord chord, int nChannelNo, UInt32 dwDeltaTime
            , int nVelocity, AccompChordItem lastAccompChordItem)
        {
            // The factory returns another salsa item, so any instance of this class, including one
            // from the parameterless constructor, can produce items that use the salsa rhythm
            // methods.
            return new AccompChordItemLatinSalsa(chord, nChannelNo, dwDeltaTime, nVelocity, lastAccompChordItem);
        }

        /// <summary>
        /// 伴奏MIDIノートを作る
        /// </summary>
        /// <param name="chordOrderInfo">ChordOrderInfoオブジェクト</param>
        /// <param name="wTimeBase">タイムベース</param>
        /// <param name="accompFnoise">Fnoiseオブジェクト</param>
        /// <param name="strErrorMsg">エラーメッセージ</param>
        /// <returns>1...正常、1以外...エラー</returns>
        protected override int CreateAccompMidiNotes(ChordOrderInfo chordOrderInfo, UInt16 wTimeBase
            , ref Fnoise accompFnoise, out string strErrorMsg)
        {
            // Ticks in one bar: wTimeBase per beat times four beats for QuadrupleTime, otherwise
            // three. With wTimeBase 480, a four-beat bar is 1920 ticks.
            int nMusicalTime = wTimeBase * (this.m_MusicalTime == MusicalTime.QuadrupleTime ? 4 : 3);
            // Zero-based bar number of the chord's start. For example, Tick 4000 with a 1920-tick
            // bar gives bar 2 by integer division.
            int nBaseColumn = (int)(chordOrderInfo.Tick / nMusicalTime);

            // True when nBaseColumn is odd, because the bar number plus one is then even. Even
            // bars, including bar 0 at Tick 0, fall to Pattern0 in the else branch.
            if ((nBaseColumn + 1) % 2 != 1)
            {
                // Among odd bars, those where the bar number plus one is a multiple of 8 (bars 7,
                // 15, 23 ...) take Pattern2. Bars 1, 3, 5, 9 and so on take Pattern1.
                if ((nBaseColumn + 1) % 8 != 0)
                {
                    // Pattern1 leaves row 0 as a gap unless it is the item's last slot, strikes
                    // the chord on row 1, and uses accompFnoise on rows 2 and 6.
                    return CreateAccompMidiNotesPattern1(chordOrderInfo, wTimeBase
                                               , ref accompFnoise, out strErrorMsg);
                }
                else
                {
                    // Pattern2 holds its notes longest: the chord struck on row 1 lasts through
                    // row 3, and the pair struck on row 4 lasts to the end of the bar.
                    return CreateAccompMidiNotesPattern2(chordOrderInfo, wTimeBase
                                               , ref accompFnoise, out strErrorMsg);
                }
            }
            else
            {
                // Pattern0 is the basic figure: the chord on row 0 is held through row 1, then
                // single notes and pairs alternate with -1 entries.
                return CreateAccompMidiNotesPattern0(chordOrderInfo, wTimeBase
                                           , ref accompFnoise, out strErrorMsg);
            }
        }

        /// <summary>
        /// 伴奏MIDIノートを作る
        /// </summary>
        /// <param name="chordOrderInfo">ChordOrderInfoオブジェクト</param>
        /// <param name="wTimeBase">タイムベース</param>
        /// <param name="accompFnoise">Fnoiseオブジェクト</param>
        /// <param name="strErrorMsg">エラーメッセージ</param>
        /// <returns>1...正常、1以外...エラー</returns>
        private int CreateAccompMidiNotesPattern0(ChordOrderInfo chordOrderInfo, UInt16 wTimeBase
            , ref Fnoise accompFnoise, out string strErrorMsg)
        {
            // The result stays 1 unless one of the outer catch blocks replaces it.
            int nRet = 1;
            strErrorMsg = String.Empty;
            try
            {
                // A missing chord is turned into a return code by the UserException catch below.
                if (this.m_Chord == null)
                    throw new UserException((int)ErrorCode.MUSEQE_ERROR_NULL_CHORD);

                // Notes from any earlier call are discarded. Every Count - n index used below
                // therefore refers only to notes added during this call.
                this.m_AccompMidiNoteList = new List<AccompMidiNote>();
                int nMusicalTime;
                int nBaseRows;
                int nLastLowestNoteIndex;
                int nDefaultHighNoteIndex;
                int nRemains;
                int nIndex;
                // The row to resume from after a row-0 replay. A value of -1 means no replay is
                // pending.
                int nRetryBeginIndex = -1;
                // The number of most recent entries that a hold row lengthens. Case 0 sets it to
                // the size of the chord it adds (3 for sus4, else 2), and it stays 0 until then.
                int nPrevGateCount;

                nPrevGateCount = 0;
                // Holds the bar length in ticks for now. Inside the loop, the same variable is
                // reused for the row within the cycle.
                nMusicalTime = wTimeBase * (this.m_MusicalTime == MusicalTime.QuadrupleTime ? 4 : 3);
                // The starting row is the half-beat offset of Tick within its bar. Example:
                // wTimeBase 480 and Tick 2400 give 2400 % 1920 = 480, and 480 / 240 = row 2. A
                // wTimeBase below 2 makes the divisor zero, and the general catch returns -1.
                nBaseRows = (int)(chordOrderInfo.Tick % nMusicalTime) / (wTimeBase / 2);
                // A sus4 chord, or a chord following one, always opens with the row-0 voicing. The
                // real row is saved here, and case 0 jumps back to it. For example, a start on row
                // 2 plays the three-note chord in the first slot and row 3 in the next.
                if (this.IsSus4 || this.IsLastChordSus4)
                {
                    nRetryBeginIndex = nBaseRows;
                    nBaseRows = 0;
                }

                // Voice leading: when the previous item gives a lowest note index of 0 or more,
                // the lowest comping note is the chord note nearest to it. Otherwise the search
                // starts 12 indices (an octave, since index plus a constant is a MIDI note number)
                // above m_nBaseNoteIndex.
                nLastLowestNoteIndex = GetLowestNoteIndexInLastAccompChordItem();
                if (nLastLowestNoteIndex >= 0)
                {
                    nDefaultHighNoteIndex = GetNearestNoteIndex(nLastLowestNoteIndex);
                }
                else
                {
                    nDefaultHighNoteIndex = GetLowestNoteIndex(this.m_nBaseNoteIndex + 12, 1);
                }
                // Stacks the voicing upward: each further chord note is searched from 3 indices
                // above the previous one. This gives the second, third and fourth notes used by
                // the rows below.
                int nHighNoteIndex2 = GetChordNoteIndex(nDefaultHighNoteIndex + 3, 1);
                int nHighNoteIndex3 = GetChordNoteIndex(nHighNoteIndex2 + 3, 1);
                int nDefaultHighNoteIndex4 = GetChordNoteIndex(nHighNoteIndex3 + 3, 1);

                // One pass per half-beat slot of wTimeBase / 2 ticks across the item's length. A
                // zero length adds no notes and returns 1.
                for (nIndex = 0; nIndex < this.m_dwDeltaTime; nIndex += (wTimeBase / 2))
                {
                    // Slot length is a full half-beat, or the remainder for the final slot. For
                    // example, a length of 1000 with 240-tick slots gives 240, 240, 240, 240 and
                    // 40.
                    nRemains = (this.m_dwDeltaTime - nIndex) >= (wTimeBase / 2) ? (wTimeBase / 2) : (int)(this.m_dwDeltaTime - nIndex);
                    try
                    {
                        // The row within the cycle is taken from 8 half-beat rows for a four-beat
                        // bar or 6 for three. With 6 rows, cases 6 and 7 are never reached.
                        nMusicalTime = nBaseRows % (this.m_MusicalTime == MusicalTime.QuadrupleTime ? 8 : 6);
                        switch (nMusicalTime)
                        {
                            case 0:
                                // Row 0 strikes the chord. The lower notes are built with an extra
                                // 0 argument and the last note without it, and later hold rows
                                // grow the StepTime of only that last entry.
                                this.m_AccompMidiNoteList.Add(new AccompMidiNote(
                                    nDefaultHighNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nDefaultHighNoteIndex, 0, nRemains));
                                // The sus4 voicing is three stacked notes (the default, the second
                                // and the third), so nPrevGateCount becomes 3 for the hold in row
                                // 1.
                                if (this.IsSus4 || this.IsLastChordSus4)
                                {
                                    // 演奏コードがsus4
                                    this.m_AccompMidiNoteList.Add(new AccompMidiNote(
                                    nHighNoteIndex2, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nHighNoteIndex2, 0, nRemains));
                                    this.m_AccompMidiNoteList.Add(new AccompMidiNote(
                                    nHighNoteIndex3, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nHighNoteIndex3, nRemains));
                                    nPrevGateCount = 3;
                                }
                                else
                                {
                                    // 演奏コードがメジャー・マイナー・7等
                                    int nHighNoteIndex = (accompFnoise.Next() >= 5) ? (nDefaultHighNoteIndex + 12) : nDefaultHighNoteIndex4;
                                    // For a non-sus4 chord, the top note is the default note an
                                    // octave up when accompFnoise gives 5 or more. Otherwise it is
                                    // the fourth stacked note, making a two-entry group.
                                    this.m_AccompMidiNoteList.Add(new AccompMidiNote(
                                    nHighNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nHighNoteIndex, nRemains));
                                    nPrevGateCount = 2;
                                }
                                // This ends a row-0 replay by jumping back to the saved row.
                                // Because nBaseRows++ runs after the switch, the next slot plays
                                // the row after the saved one. For example, a saved row 1 means
                                // this slot played row 0 and the next slot plays row 2.
                                if (nRetryBeginIndex >= 0)
                                {
                                    nBaseRows = nRetryBeginIndex;
                                    nRetryBeginIndex = -1;
                                }
                                break;

                            case 1:
                                // Row 1 holds the row-0 chord: each of the last nPrevGateCount
                                // entries gets a longer GateTime, while only the last entry's
                                // StepTime grows.
                                for (int nIndex2 = nPrevGateCount; nIndex2 > 0; nIndex2--)
                                {
                                    this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - nIndex2].GateTime += nRemains;
                                }
                                // If the chord starts on row 1, nothing has been added yet, so
                                // Count - 1 is -1 and the List indexer throws
                                // ArgumentOutOfRangeException. The catch below then plays row 0 in
                                // this slot instead.
                                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 1].StepTime += nRemains;
                                break;

                            case 2:
                                int nHighNoteIndex_x;
                                // Row 2 plays one middle note. For sus4, the choice follows the
                                // chord note type of the default note: Root gives the second
                                // stacked note, Fifth gives the third, and any other type lets
                                // accompFnoise decide.
                                if (this.IsSus4 || this.IsLastChordSus4)
                                {
                                    // 演奏コードがsus4
                                    switch (this.m_ChordNotes[nDefaultHighNoteIndex].ChordNoteType)
                                    {
                                        case ChordNoteType.Root:
                                            nHighNoteIndex_x = nHighNoteIndex2;
                                            break;
                                        case ChordNoteType.Fifth:
                                            nHighNoteIndex_x = nHighNoteIndex3;
                                            break;
                                        default:
                                            nHighNoteIndex_x = (accompFnoise.Next() >= 5) ? nHighNoteIndex3 : nHighNoteIndex2;
                                            break;
                                    }
                                }
                                else
                                {
                                    // 演奏コードがメジャー・マイナー・7
                                    nHighNoteIndex_x = (accompFnoise.Next() >= 5) ? nHighNoteIndex3 : nHighNoteIndex2;
                                }
                                this.m_AccompMidiNoteList.Add(new AccompMidiNote(
                                    nHighNoteIndex_x, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nHighNoteIndex_x, nRemains));
                                break;

                            case 3:
                                // Row 3, like row 7, adds a pair: the default note plus a top
                                // note. For sus4 the condition short-circuits to the octave, so
                                // accompFnoise is not read and its sequence is not advanced.
                                this.m_AccompMidiNoteList.Add(new AccompMidiNote(
                                    nDefaultHighNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nDefaultHighNoteIndex, 0, nRemains));
                                int nHighNoteIndex1_3 = (this.IsSus4 || this.IsLastChordSus4
                                                       || accompFnoise.Next() >= 5) ? (nDefaultHighNoteIndex + 12) : nDefaultHighNoteIndex4;
                                this.m_AccompMidiNoteList.Add(new AccompMidiNote(
                                    nHighNoteIndex1_3, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nHighNoteIndex1_3, nRemains));
                                break;

                            case 4:
                                // Rows 4 and 6 add an entry with -1 for both the index and the
                                // note number, carrying only the slot length.
                                this.m_AccompMidiNoteList.Add(new AccompMidiNote(-1, -1, nRemains));
                                break;

                            case 5:
                                // Row 5 uses one accompFnoise value to choose the third stacked
                                // note (5 or more) or the second.
                                int nHighNoteIndex2_5 = (accompFnoise.Next() >= 5) ? nHighNoteIndex3 : nHighNoteIndex2;
                                this.m_AccompMidiNoteList.Add(new AccompMidiNote(
                                    nHighNoteIndex2_5, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nHighNoteIndex2_5, nRemains));
                                break;

                            case 6:
                                this.m_AccompMidiNoteList.Add(new AccompMidiNote(-1, -1, nRemains));
                                break;

                            case 7:
                                // Same as row 3, but only reached in four-beat bars.
                                this.m_AccompMidiNoteList.Add(new AccompMidiNote(
                                    nDefaultHighNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nDefaultHighNoteIndex, 0, nRemains));
                                int nHighNoteIndex1_7 = (this.IsSus4 || this.IsLastChordSus4
                                                       || accompFnoise.Next() >= 5) ? (nDefaultHighNoteIndex + 12) : nDefaultHighNoteIndex4;
                                this.m_AccompMidiNoteList.Add(new AccompMidiNote(
                                    nHighNoteIndex1_7, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nHighNoteIndex1_7, nRemains));
                                break;
                        }

                        // The row advances only after a slot succeeds. A row that throws skips
                        // this line and is retried by the catch.
                        nBaseRows++;

                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        // Cancels the loop's coming increment so that the same slot is handled
                        // again.
                        nIndex -= (wTimeBase / 2);
                        // Saves the failed row and restarts at row 0. Row 0 here always adds the
                        // chord, so the retried slot succeeds and then resumes from the saved row.
                        nRetryBeginIndex = nBaseRows;
                        nBaseRows = 0;
                        continue;
                    }
                }
            }
            catch (UserException ue)
            {
                // nRet takes the exception's code, and the message is copied only when that code
                // is negative. A non-negative code returns with an empty strErrorMsg.
                if ((nRet = ue.Code) < 0)
                    strErrorMsg = ue.Message;
            }
            catch (Exception e)
            {
                // Any other exception, such as a division by zero or a bad index outside the
                // retry, returns -1.
                nRet = -1;
                // The fixed prefix says an error occurred while generating accompaniment data,
                // followed by the exception's own message.
                strErrorMsg = "伴奏データを生成中にエラーが発生しました。" + e.Message;
                // Marks the base MIDI note number as unset (-1) after a general failure.
                this.m_nBaseMidiNoteNo = -1;
            }
            // On failure the list keeps whatever entries were added before the exception.
            return nRet;
        }

        /// <summary>
        /// 伴奏MIDIノートを作る
        /// </summary>
        /// <param name="chordOrderInfo">ChordOrderInfoオブジェクト</param>
        /// <param name="wTimeBase">タイムベース</param>
        /// <param name="accompFnoise">Fnoiseオブジェクト</param>
        /// <param name="strErrorMsg">エラーメッセージ</param>
        /// <returns>1...正常、1以外...エラー</returns>
        private int CreateAccompMidiNotesPattern1(ChordOrderInfo chordOrderInfo, UInt16 wTimeBase
            , ref Fnoise accompFnoise, out string strErrorMsg)
        {
            // Setup, voicing, slot walk, replay and error mapping match Pattern0; only the row
            // table differs.
            int nRet = 1;
            strErrorMsg = String.Empty;
            try
            {
                if (this.m_Chord == null)
                    throw new UserException((int)ErrorCode.MUSEQE_ERROR_NULL_CHORD);

                this.m_AccompMidiNoteList = new List<AccompMidiNote>();
                int nMusicalTime;
                int nBaseRows;
                int nLastLowestNoteIndex;
                int nDefaultHighNoteIndex;
                int nRemains;
                int nIndex;
                int nRetryBeginIndex = -1;
                int nPrevGateCount;

                nPrevGateCount = 0;
                nMusicalTime = wTimeBase * (this.m_MusicalTime == MusicalTime.QuadrupleTime ? 4 : 3);
                // The start row again comes from the bar position. Example: Tick 2640 with
                // wTimeBase 480 gives 2640 % 1920 = 720, and 720 / 240 = row 3.
                nBaseRows = (int)(chordOrderInfo.Tick % nMusicalTime) / (wTimeBase / 2);
                // Row 0 in this pattern strikes the chord only in the item's final slot. A sus4
                // chord longer than one slot therefore begins with a -1 entry before its saved row
                // resumes.
                if (this.IsSus4 || this.IsLastChordSus4)
                {
                    nRetryBeginIndex = nBaseRows;
                    nBaseRows = 0;
                }

                nLastLowestNoteIndex = GetLowestNoteIndexInLastAccompChordItem();
                if (nLastLowestNoteIndex >= 0)
                {
                    nDefaultHighNoteIndex = GetNearestNoteIndex(nLastLowestNoteIndex);
                }
                else
                {
                    nDefaultHighNoteIndex = GetLowestNoteIndex(this.m_nBaseNoteIndex + 12, 1);
                }
                int nHighNoteIndex2 = GetChordNoteIndex(nDefaultHighNoteIndex + 3, 1);
                int nHighNoteIndex3 = GetChordNoteIndex(nHighNoteIndex2 + 3, 1);
                int nDefaultHighNoteIndex4 = GetChordNoteIndex(nHighNoteIndex3 + 3, 1);

                for (nIndex = 0; nIndex < this.m_dwDeltaTime; nIndex += (wTimeBase / 2))
                {
                    nRemains = (this.m_dwDeltaTime - nIndex) >= (wTimeBase / 2) ? (wTimeBase / 2) : (int)(this.m_dwDeltaTime - nIndex);
                    try
                    {
                        nMusicalTime = nBaseRows % (this.m_MusicalTime == MusicalTime.QuadrupleTime ? 8 : 6);
                        switch (nMusicalTime)
                        {
                            case 0:
                                // Row 0 leaves a gap. The chord is struck only when at most a
                                // half-beat of the item remains; for example, 200 ticks left with
                                // 240-tick slots strikes it. Otherwise a -1 entry fills the slot.
                                if ((this.m_dwDeltaTime - nIndex) <= (wTimeBase / 2))
                                {
                                    this.m_AccompMidiNoteList.Add(new AccompMidiNote(
                                            nDefaultHighNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nDefaultHighNoteIndex, 0, nRemains));
                                    if (this.IsSus4 || this.IsLastChordSus4)
                                    {
                                        // 演奏コードがsus4
                                        this.m_AccompMidiNoteList.Add(new AccompMidiNote(
                                           nHighNoteIndex2, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nHighNoteIndex2, 0, nRemains));
                                        this.m_AccompMidiNoteList.Add(new AccompMidiNote(
                                           nHighNoteIndex3, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nHighNoteIndex3, nRemains));
                                        nPrevGateCount = 3;
                                    }
                                    else
                                    {
                                        // 演奏コードがメジャー・マイナー・7等
                                        int nHighNoteIndex = (accompFnoise.Next() >= 5) ? (nDefaultHighNoteIndex + 12) : nDefaultHighNoteIndex4;
                                        this.m_AccompMidiNoteList.Add(new AccompMidiNote(
                                           nHighNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nHighNoteIndex, nRemains));
                                        nPrevGateCount = 2;
                                    }
                                }
                                else
                                {
                                    this.m_AccompMidiNoteList.Add(new AccompMidiNote(-1, -1, nRemains));
                                }
                                // Resumes from the saved row after a replay. The ++ after the
                                // switch makes the next slot the row after it.
                                if (nRetryBeginIndex >= 0)
                                {
                                    nBaseRows = nRetryBeginIndex;
                                    nRetryBeginIndex = -1;
                                }
                                break;

                            case 1:
                                // Row 1 is the main chord hit. It is voiced like Pattern0's row 0
                                // and sets nPrevGateCount to the group size.
                                this.m_AccompMidiNoteList.Add(new AccompMidiNote(
                                                nDefaultHighNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nDefaultHighNoteIndex, 0, nRemains));
                                if (this.IsSus4 || this.IsLastChordSus4)
                                {
                                    // 演奏コードがsus4
                                    this.m_AccompMidiNoteList.Add(new AccompMidiNote(
                                       nHighNoteIndex2, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nHighNoteIndex2, 0, nRemains));
                                    this.m_AccompMidiNoteList.Add(new AccompMidiNote(
                                       nHighNoteIndex3, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nHighNoteIndex3, nRemains));
                                    nPrevGateCount = 3;
                                }
                                else
                                {
                                    // 演奏コードがメジャー・マイナー・7等
                                    int nHighNoteIndex = (accompFnoise.Next() >= 5) ? (nDefaultHighNoteIndex + 12) : nDefaultHighNoteIndex4;
                                    this.m_AccompMidiNoteList.Add(new AccompMidiNote(
                                       nHighNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nHighNoteIndex, nRemains));
                                    nPrevGateCount = 2;
                                }
                                break;

                            case 2:
                                // Row 2: an accompFnoise value below 5 leaves a gap, and the early
                                // break skips the hold. Otherwise the row-1 chord is held through
                                // this slot.
                                if (accompFnoise.Next() < 5)
                                {
                                    this.m_AccompMidiNoteList.Add(new AccompMidiNote(-1, -1, nRemains));
                                    break;
                                }
                                for (int nIndex2 = nPrevGateCount; nIndex2 > 0; nIndex2--)
                                {
                                    this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - nIndex2].GateTime += nRemains;
                                }
                                // When the chord starts on row 2 and the hold branch is chosen,
                                // the list is empty and this index throws, which leads to a row-0
                                // replay.
                                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 1].StepTime += nRemains;
                                break;

                            case 3:
                                int nHighNoteIndex_x;
                                // Row 3 plays one middle note, chosen by the same sus4
                                // chord-note-type rule as Pattern0's row 2.
                                if (this.IsSus4 || this.IsLastChordSus4)
                                {
                                    // 演奏コードがsus4
                                    switch (this.m_ChordNotes[nDefaultHighNoteIndex].ChordNoteType)
                                    {
                                        case ChordNoteType.Root:
                                            nHighNoteIndex_x = nHighNoteIndex2;
                                            break;
                                        case ChordNoteType.Fifth:
                                            nHighNoteIndex_x = nHighNoteIndex3;
                                            break;
                                        default:
                                            nHighNoteIndex_x = (accompFnoise.Next() >= 5) ? nHighNoteIndex3 : nHighNoteIndex2;
                                            break;
                                    }
                                }
                                else
                                {
                                    // 演奏コードがメジャー・マイナー・7
                                    nHighNoteIndex_x = (accompFnoise.Next() >= 5) ? nHighNoteIndex3 : nHighNoteIndex2;
                                }
                                this.m_AccompMidiNoteList.Add(new AccompMidiNote(
                                   nHighNoteIndex_x, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nHighNoteIndex_x, nRemains));
                                break;

                            case 4:
                                // Row 4 adds the default note plus a top note, which is always the
                                // octave for sus4.
                                this.m_AccompMidiNoteList.Add(new AccompMidiNote(
                                                nDefaultHighNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nDefaultHighNoteIndex, 0, nRemains));
                                int nHighNoteIndex1_4 = (this.IsSus4 || this.IsLastChordSus4
                                                       || accompFnoise.Next() >= 5) ? (nDefaultHighNoteIndex + 12) : nDefaultHighNoteIndex4;
                                this.m_AccompMidiNoteList.Add(new AccompMidiNote(
                                    nHighNoteIndex1_4, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nHighNoteIndex1_4, nRemains));
                                break;

                            case 5:
                                // Row 5 holds the two entries from row 4. If the chord starts on
                                // row 5, the list is empty and Count - 2 is -2, so the replay path
                                // runs.
                                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 2].GateTime += nRemains;
                                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 1].GateTime += nRemains;
                                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 1].StepTime += nRemains;
                                break;

                            case 6:
                                // Row 6 reads accompFnoise twice when the first value is below 5:
                                // once to choose a single note, and once to choose the third or
                                // second stacked note. Otherwise it adds a pair. nPrevGateCount
                                // records 1 or 2 for row 7.
                                if (accompFnoise.Next() < 5)
                                {
                                    int nHighNoteIndex2_6 = accompFnoise.Next() >= 5 ? nHighNoteIndex3 : nHighNoteIndex2;
                                    this.m_AccompMidiNoteList.Add(new AccompMidiNote(
                                        nHighNoteIndex2_6, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nHighNoteIndex2_6, nRemains));
                                    nPrevGateCount = 1;
                                }
                                else
                                {
                                    this.m_AccompMidiNoteList.Add(new AccompMidiNote(
                                           nDefaultHighNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nDefaultHighNoteIndex, 0, nRemains));
                                    int nHighNoteIndex1_6 = (this.IsSus4 || this.IsLastChordSus4
                                                           || accompFnoise.Next() >= 5) ? (nDefaultHighNoteIndex + 12) : nDefaultHighNoteIndex4;
                                    this.m_AccompMidiNoteList.Add(new AccompMidiNote(
                                        nHighNoteIndex1_6, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nHighNoteIndex1_6, nRemains));
                                    nPrevGateCount = 2;
                                }
                                break;

                            case 7:
                                // Row 7 holds whatever row 6 added, either one entry or two. If
                                // the chord starts here with an empty list, the last-entry index
                                // throws and row 0 is replayed.
                                for (int nIndex3 = nPrevGateCount; nIndex3 > 0; nIndex3--)
                                {
                                    this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - nIndex3].GateTime += nRemains;
                                }
                                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 1].StepTime += nRemains;
                                break;
                        }

                        nBaseRows++;

                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        nIndex -= (wTimeBase / 2);
                        nRetryBeginIndex = nBaseRows;
                        nBaseRows = 0;
                        continue;
                    }
                }
            }
            catch (UserException ue)
            {
                if ((nRet = ue.Code) < 0)
                    strErrorMsg = ue.Message;
            }
            catch (Exception e)
            {
                nRet = -1;
                strErrorMsg = "伴奏データを生成中にエラーが発生しました。" + e.Message;
                this.m_nBaseMidiNoteNo = -1;
            }
            return nRet;
        }

        /// <summary>
        /// 伴奏MIDIノートを作る
        /// </summary>
        /// <param name="chordOrderInfo">ChordOrderInfoオブジェクト</param>
        /// <param name="wTimeBase">タイムベース</param>
        /// <param name="accompFnoise">Fnoiseオブジェクト</param>
        /// <param name="strErrorMsg">エラーメッセージ</param>
        /// <returns>1...正常、1以外...エラー</returns>
        private int CreateAccompMidiNotesPattern2(ChordOrderInfo chordOrderInfo, UInt16 wTimeBase
            , ref Fnoise accompFnoise, out string strErrorMsg)
        {
            // A long-held figure for bars 7, 15, 23 ...; setup and error mapping are as in
            // Pattern0.
            int nRet = 1;
            strErrorMsg = String.Empty;
            try
            {
                if (this.m_Chord == null)
                    throw new UserException((int)ErrorCode.MUSEQE_ERROR_NULL_CHORD);

                this.m_AccompMidiNoteList = new List<AccompMidiNote>();
                int nMusicalTime;
                int nBaseRows;
                int nLastLowestNoteIndex;
                int nDefaultHighNoteIndex;
                int nRemains;
                int nIndex;
                int nRetryBeginIndex = -1;
                int nPrevGateCount;

                nPrevGateCount = 0;
                nMusicalTime = wTimeBase * (this.m_MusicalTime == MusicalTime.QuadrupleTime ? 4 : 3);
                // The start row comes from the bar position, so a mid-bar start can land on a hold
                // row. Those rows rely on the replay in the catch below.
                nBaseRows = (int)(chordOrderInfo.Tick % nMusicalTime) / (wTimeBase / 2);
                if (this.IsSus4 || this.IsLastChordSus4)
                {
                    nRetryBeginIndex = nBaseRows;
                    nBaseRows = 0;
                }

                nLastLowestNoteIndex = GetLowestNoteIndexInLastAccompChordItem();
                if (nLastLowestNoteIndex >= 0)
                {
                    nDefaultHighNoteIndex = GetNearestNoteIndex(nLastLowestNoteIndex);
                }
                else
                {
                    nDefaultHighNoteIndex = GetLowestNoteIndex(this.m_nBaseNoteIndex + 12, 1);
                }
                int nHighNoteIndex2 = GetChordNoteIndex(nDefaultHighNoteIndex + 3, 1);
                int nHighNoteIndex3 = GetChordNoteIndex(nHighNoteIndex2 + 3, 1);
                int nDefaultHighNoteIndex4 = GetChordNoteIndex(nHighNoteIndex3 + 3, 1);

                for (nIndex = 0; nIndex < this.m_dwDeltaTime; nIndex += (wTimeBase / 2))
                {
                    nRemains = (this.m_dwDeltaTime - nIndex) >= (wTimeBase / 2) ? (wTimeBase / 2) : (int)(this.m_dwDeltaTime - nIndex);
                    try
                    {
                        nMusicalTime = nBaseRows % (this.m_MusicalTime == MusicalTime.QuadrupleTime ? 8 : 6);
                        switch (nMusicalTime)
                        {
                            case 0:
                                // Row 0 strikes the chord only when this is the final slot, as in
                                // Pattern1; otherwise it adds a -1 entry.
                                if ((this.m_dwDeltaTime - nIndex) <= (wTimeBase / 2))
                                {
                                    this.m_AccompMidiNoteList.Add(new AccompMidiNote(
                                            nDefaultHighNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nDefaultHighNoteIndex, 0, nRemains));
                                    if (this.IsSus4 || this.IsLastChordSus4)
                                    {
                                        // 演奏コードがsus4
                                        this.m_AccompMidiNoteList.Add(new AccompMidiNote(
                                           nHighNoteIndex2, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nHighNoteIndex2, 0, nRemains));
                                        this.m_AccompMidiNoteList.Add(new AccompMidiNote(
                                           nHighNoteIndex3, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nHighNoteIndex3, nRemains));
                                        nPrevGateCount = 3;
                                    }
                                    else
                                    {
                                        // 演奏コードがメジャー・マイナー・7等
                                        int nHighNoteIndex = (accompFnoise.Next() >= 5) ? (nDefaultHighNoteIndex + 12) : nDefaultHighNoteIndex4;
                                        this.m_AccompMidiNoteList.Add(new AccompMidiNote(
                                           nHighNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nHighNoteIndex, nRemains));
                                        nPrevGateCount = 2;
                                    }
                                }
                                else
                                {
                                    this.m_AccompMidiNoteList.Add(new AccompMidiNote(-1, -1, nRemains));
                                }
                                if (nRetryBeginIndex >= 0)
                                {
                                    nBaseRows = nRetryBeginIndex;
                                    nRetryBeginIndex = -1;
                                }
                                break;

                            case 1:
                                // Row 1 adds the chord group. In four-beat time, rows 2 and 3 then
                                // hold it, so it sounds for three half-beats.
                                this.m_AccompMidiNoteList.Add(new AccompMidiNote(
                                                nDefaultHighNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nDefaultHighNoteIndex, 0, nRemains));
                                if (this.IsSus4 || this.IsLastChordSus4)
                                {
                                    // 演奏コードがsus4
                                    this.m_AccompMidiNoteList.Add(new AccompMidiNote(
                                       nHighNoteIndex2, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nHighNoteIndex2, 0, nRemains));
                                    this.m_AccompMidiNoteList.Add(new AccompMidiNote(
                                       nHighNoteIndex3, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nHighNoteIndex3, nRemains));
                                    nPrevGateCount = 3;
                                }
                                else
                                {
                                    // 演奏コードがメジャー・マイナー・7等
                                    int nHighNoteIndex = (accompFnoise.Next() >= 5) ? (nDefaultHighNoteIndex + 12) : nDefaultHighNoteIndex4;
                                    this.m_AccompMidiNoteList.Add(new AccompMidiNote(
                                       nHighNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nHighNoteIndex, nRemains));
                                    nPrevGateCount = 2;
                                }
                                break;

                            case 2:
                            case 3:
                                // Rows 2 and 3 lengthen the last nPrevGateCount entries. If the
                                // chord starts on one of these rows with nothing held, Count - 1
                                // fails and row 0 is replayed.
                                for (int nIndex2 = nPrevGateCount; nIndex2 > 0; nIndex2--)
                                {
                                    this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - nIndex2].GateTime += nRemains;
                                }
                                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 1].StepTime += nRemains;
                                break;

                            case 4:
                                // Row 4 adds the default note with a top note. Rows 5 to 7 then
                                // hold this pair for the rest of the bar.
                                this.m_AccompMidiNoteList.Add(new AccompMidiNote(
                                                nDefaultHighNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nDefaultHighNoteIndex, 0, nRemains));
                                int nHighNoteIndex1_4 = (this.IsSus4 || this.IsLastChordSus4
                                                       || accompFnoise.Next() >= 5) ? (nDefaultHighNoteIndex + 12) : nDefaultHighNoteIndex4;
                                this.m_AccompMidiNoteList.Add(new AccompMidiNote(
                                    nHighNoteIndex1_4, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nHighNoteIndex1_4, nRemains));
                                break;

                            case 5:
                            case 6:
                            case 7:
                                // Always lengthens the last two entries, matching row 4's pair. In
                                // three-beat time, only row 5 reaches this case.
                                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 2].GateTime += nRemains;
                                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 1].GateTime += nRemains;
                                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 1].StepTime += nRemains;
                                break;
                        }

                        nBaseRows++;

                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        // Retries the slot at row 0 and saves the failed row, as in the other
                        // position-based patterns.
                        nIndex -= (wTimeBase / 2);
                        nRetryBeginIndex = nBaseRows;
                        nBaseRows = 0;
                        continue;
                    }
                }
            }
            catch (UserException ue)
            {
                if ((nRet = ue.Code) < 0)
                    strErrorMsg = ue.Message;
            }
            catch (Exception e)
            {
                nRet = -1;
                strErrorMsg = "伴奏データを生成中にエラーが発生しました。" + e.Message;
                this.m_nBaseMidiNoteNo = -1;
            }
            return nRet;
        }

        /// <summary>
        /// ベースMIDIノートを作る
        /// </summary>
        /// <param name="chordOrderInfo">ChordOrderInfoオブジェクト</param>
        /// <param name="wTimeBase">タイムベース</param>
        /// <param name="accompFnoise">Fnoiseオブジェクト</param>
        /// <param name="strErrorMsg">エラーメッセージ</param>
        /// <returns>1...正常、1以外...エラー</returns>
        protected override int CreateBaseMidiNotes(ChordOrderInfo chordOrderInfo, UInt16 wTimeBase
            , ref Fnoise accompFnoise, out string strErrorMsg)
        {
            // Uses the same bar length and bar number as the comping dispatcher, so both parts
            // change figure on the same bars.
            int nMusicalTime = wTimeBase * (this.m_MusicalTime == MusicalTime.QuadrupleTime ? 4 : 3);
            int nBaseColumn = (int)(chordOrderInfo.Tick / nMusicalTime);

            // Odd bars take Pattern1, except bars whose number plus one is a multiple of 8 (bars
            // 7, 15 ...), which take Pattern3.
            if ((nBaseColumn + 1) % 2 != 1)
            {
                if ((nBaseColumn + 1) % 8 != 0)
                {
                    return CreateBaseMidiNotesPattern1(chordOrderInfo, wTimeBase
                                               , ref accompFnoise, out strErrorMsg);
                }
                else
                {
                    return CreateBaseMidiNotesPattern3(chordOrderInfo, wTimeBase
                                               , ref accompFnoise, out strErrorMsg);
                }
            }
            else
            {
                // Even bars take Pattern0, except when the bar number plus one is a multiple of 7.
                // Because that number is odd here, this selects bars 6, 20, 34 and so on, which go
                // to Pattern2.
                if ((nBaseColumn + 1) % 7 != 0)
                {
                    return CreateBaseMidiNotesPattern0(chordOrderInfo, wTimeBase
                                               , ref accompFnoise, out strErrorMsg);
                }
                else
                {
                    return CreateBaseMidiNotesPattern2(chordOrderInfo, wTimeBase
                                               , ref accompFnoise, out strErrorMsg);
                }
            }
        }

        /// <summary>
        /// ベースMIDIノートを作る
        /// </summary>
        /// <param name="chordOrderInfo">ChordOrderInfoオブジェクト</param>
        /// <param name="wTimeBase">タイムベース</param>
        /// <param name="accompFnoise">Fnoiseオブジェクト</param>
        /// <param name="strErrorMsg">エラーメッセージ</param>
        /// <returns>1...正常、1以外...エラー</returns>
        private int CreateBaseMidiNotesPattern0(ChordOrderInfo chordOrderInfo, UInt16 wTimeBase
            , ref Fnoise accompFnoise, out string strErrorMsg)
        {
            // Rows count from 0 at the item's first slot rather than from the bar position. There
            // is no ArgumentOutOfRangeException retry here.
            int nRet = 1;
            strErrorMsg = String.Empty;
            try
            {
                if (this.m_Chord == null)
                    throw new UserException((int)ErrorCode.MUSEQE_ERROR_NULL_CHORD);

                this.m_AccompMidiNoteList = new List<AccompMidiNote>();
                int nMusicalTime;
                int nBaseNoteIndex;
                int nBaseRow;
                int nLastLowestNoteIndex;

                // Row 0 always comes first, so row 1's Count - 2 and Count - 1 always find the
                // pair that row 0 just added.
                nBaseRow = 0;
                // The bass note is the base note index nearest to the previous item's lowest note.
                // When there is no previous note (a negative result), it is m_nBaseNoteIndex.
                nLastLowestNoteIndex = GetLowestNoteIndexInLastAccompChordItem();
                if (nLastLowestNoteIndex >= 0)
                {
                    nBaseNoteIndex = GetNearestBaseNoteIndex(nLastLowestNoteIndex);
                }
                else
                    nBaseNoteIndex = this.m_nBaseNoteIndex;

                // nBaseRow and nIndex advance together in the loop header, so each slot moves
                // exactly one row.
                for (int nIndex = 0; nIndex < this.m_dwDeltaTime; nBaseRow++, nIndex += (wTimeBase / 2))
                {
                    // A full half-beat, or the remainder for the final slot.
                    int nRemains = (this.m_dwDeltaTime - nIndex) >= (wTimeBase / 2) ?
                                                            (wTimeBase / 2) : (int)(this.m_dwDeltaTime - nIndex);
                    nMusicalTime = nBaseRow % (this.m_MusicalTime == MusicalTime.QuadrupleTime ? 8 : 6);
                    switch (nMusicalTime)
                    {
                        case 0:
                            // Row 0 plays the bass note with an upper note 12 indices higher,
                            // after that index is passed through RoundBaseNoteIndex.
                            this.m_AccompMidiNoteList.Add(new AccompMidiNote(
                                nBaseNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBaseNoteIndex, 0, nRemains));
                            int nNoteIndex = RoundBaseNoteIndex(nBaseNoteIndex + 12);
                            this.m_AccompMidiNoteList.Add(new AccompMidiNote(
                                nNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nNoteIndex, nRemains));
                            break;


                        case 1:
                            // Row 1 holds both row-0 notes: GateTime on the two entries, StepTime
                            // on the last.
                            this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 2].GateTime += nRemains;
                            this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 1].GateTime += nRemains;
                            this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 1].StepTime += nRemains;
                            break;

                        case 2:
                            // Row 2 plays one chord note, searched by GetChordNoteIndex from one
                            // index above the bass note with 2 as its second argument, then passed
                            // through RoundBaseNoteIndex.
                            nNoteIndex = RoundBaseNoteIndex(GetChordNoteIndex(nBaseNoteIndex + 1, 2));
                            this.m_AccompMidiNoteList.Add(new AccompMidiNote(
                                nNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nNoteIndex, nRemains));
                            break;

                        case 3:
                            this.m_AccompMidiNoteList.Add(new AccompMidiNote(
                                nBaseNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBaseNoteIndex, 0, nRemains));
                            nNoteIndex = RoundBaseNoteIndex(nBaseNoteIndex + 12);
                            this.m_AccompMidiNoteList.Add(new AccompMidiNote(
                                nNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nNoteIndex, nRemains));
                            break;

                        case 4:
                            // Rows 4 and 6 add -1 entries that only take up the slot.
                            this.m_AccompMidiNoteList.Add(new AccompMidiNote(-1, -1, nRemains));
                            break;

                        case 5:
                            // Row 5: an accompFnoise value below 5 picks the chord note; otherwise
                            // it picks the octave.
                            nNoteIndex = (accompFnoise.Next() < 5) ?
                                RoundBaseNoteIndex(GetChordNoteIndex(nBaseNoteIndex + 1, 2))
                                : RoundBaseNoteIndex(nBaseNoteIndex + 12);
                            this.m_AccompMidiNoteList.Add(new AccompMidiNote(
                                nNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nNoteIndex, nRemains));
                            break;

                        case 6:
                            this.m_AccompMidiNoteList.Add(new AccompMidiNote(-1, -1, nRemains));
                            break;

                        case 7:
                            // Row 7 repeats the row-0 and row-3 pair; it is only reached in
                            // four-beat bars.
                            this.m_AccompMidiNoteList.Add(new AccompMidiNote(
                                nBaseNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBaseNoteIndex, 0, nRemains));
                            nNoteIndex = RoundBaseNoteIndex(nBaseNoteIndex + 12);
                            this.m_AccompMidiNoteList.Add(new AccompMidiNote(
                                nNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nNoteIndex, nRemains));
                            break;
                    }

                }
            }
            catch (UserException ue)
            {
                // A negative UserException code is returned with its message; a non-negative code
                // is returned with an empty message.
                if ((nRet = ue.Code) < 0)
                    strErrorMsg = ue.Message;
            }
            catch (Exception e)
            {
                // Any other failure returns -1, stores the prefixed message and sets
                // m_nBaseMidiNoteNo to -1.
                nRet = -1;
                strErrorMsg = "伴奏データを生成中にエラーが発生しました。" + e.Message;
                this.m_nBaseMidiNoteNo = -1;
            }
            return nRet;
        }

        /// <summary>
        /// ベースMIDIノートを作る
        /// </summary>
        /// <param name="chordOrderInfo">ChordOrderInfoオブジェクト</param>
        /// <param name="wTimeBase">タイムベース</param>
        /// <param name="accompFnoise">Fnoiseオブジェクト</param>
        /// <param name="strErrorMsg">エラーメッセージ</param>
        /// <returns>1...正常、1以外...エラー</returns>
        private int CreateBaseMidiNotesPattern1(ChordOrderInfo chordOrderInfo, UInt16 wTimeBase
            , ref Fnoise accompFnoise, out string strErrorMsg)
        {
            // Rows count from the item's start, as in Pattern0. Row 0 is a gap unless it is the
            // last slot, and rows 2 and 6 depend on accompFnoise.
            int nRet = 1;
            strErrorMsg = String.Empty;
            try
            {
                if (this.m_Chord == null)
                    throw new UserException((int)ErrorCode.MUSEQE_ERROR_NULL_CHORD);

                this.m_AccompMidiNoteList = new List<AccompMidiNote>();

                int nMusicalTime;
                int nBaseNoteIndex;
                int nBaseRow;
                int nGateCount;
                int nLastLowestNoteIndex;

                nBaseRow = 0;
                // nGateCount tells row 7 whether row 6 added one entry or two. It starts at 2 for
                // row 7 slots reached before any row 6.
                nGateCount = 2;
                nLastLowestNoteIndex = GetLowestNoteIndexInLastAccompChordItem();
                if (nLastLowestNoteIndex >= 0)
                {
                    nBaseNoteIndex = GetNearestBaseNoteIndex(nLastLowestNoteIndex);
                }
                else
                    nBaseNoteIndex = this.m_nBaseNoteIndex;

                for (int nIndex = 0; nIndex < this.m_dwDeltaTime; nBaseRow++, nIndex += (wTimeBase / 2))
                {
                    int nRemains = (this.m_dwDeltaTime - nIndex) >= (wTimeBase / 2) ?
                                                                    (wTimeBase / 2) : (int)(this.m_dwDeltaTime - nIndex);
                    nMusicalTime = nBaseRow % (this.m_MusicalTime == MusicalTime.QuadrupleTime ? 8 : 6);
                    switch (nMusicalTime)
                    {
                        case 0:
                            // Row 0 plays the bass and octave pair only when at most a half-beat
                            // of the item remains; otherwise it adds a -1 entry.
                            if ((this.m_dwDeltaTime - nIndex) <= (wTimeBase / 2))
                            {
                                this.m_AccompMidiNoteList.Add(new AccompMidiNote(
                                    nBaseNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBaseNoteIndex, 0, nRemains));
                                int nNoteIndex = RoundBaseNoteIndex(nBaseNoteIndex + 12);
                                this.m_AccompMidiNoteList.Add(new AccompMidiNote(
                                    nNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nNoteIndex, nRemains));
                            }
                            else
                            {
                                this.m_AccompMidiNoteList.Add(new AccompMidiNote(-1, -1, nRemains));
                            }
                            break;

                        case 1:
                            // Row 1 adds the bass note with its rounded octave.
                            this.m_AccompMidiNoteList.Add(new AccompMidiNote(
                                nBaseNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBaseNoteIndex, 0, nRemains));
                            int nNoteIndex1 = RoundBaseNoteIndex(nBaseNoteIndex + 12);
                            this.m_AccompMidiNoteList.Add(new AccompMidiNote(
                                nNoteIndex1, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nNoteIndex1, nRemains));
                            break;

                        case 2:
                            // Row 2: an accompFnoise value below 5 leaves a gap; otherwise the
                            // row-1 pair is held through this slot.
                            if (accompFnoise.Next() < 5)
                            {
                                this.m_AccompMidiNoteList.Add(new AccompMidiNote(-1, -1, nRemains));
                            }
                            else
                            {
                                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 2].GateTime += nRemains;
                                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 1].GateTime += nRemains;
                                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 1].StepTime += nRemains;
                            }
                            break;

                        case 3:
                            // Row 3 plays a single chord note searched from one index above the
                            // bass note.
                            int nNoteIndex2 = RoundBaseNoteIndex(GetChordNoteIndex(nBaseNoteIndex + 1, 2));
                            this.m_AccompMidiNoteList.Add(new AccompMidiNote(
                                nNoteIndex2, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nNoteIndex2, nRemains));
                            break;

                        case 4:
                            // Row 4 adds the bass and octave pair that row 5 holds.
                            this.m_AccompMidiNoteList.Add(new AccompMidiNote(
                                nBaseNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBaseNoteIndex, 0, nRemains));
                            int nNoteIndex3 = RoundBaseNoteIndex(nBaseNoteIndex + 12);
                            this.m_AccompMidiNoteList.Add(new AccompMidiNote(
                                nNoteIndex3, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nNoteIndex3, nRemains));
                            break;

                        case 5:
                            // Row 5 lengthens the last two entries, which are row 4's pair.
                            this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 2].GateTime += nRemains;
                            this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 1].GateTime += nRemains;
                            this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 1].StepTime += nRemains;
                            break;

                        case 6:
                            // Row 6: an accompFnoise value below 5 gives a single chord note and
                            // sets nGateCount to 1; otherwise it gives the bass and octave pair
                            // and sets nGateCount to 2.
                            if (accompFnoise.Next() < 5)
                            {
                                int nNoteIndex1_6 = RoundBaseNoteIndex(GetChordNoteIndex(nBaseNoteIndex + 1, 2));
                                this.m_AccompMidiNoteList.Add(new AccompMidiNote(
                                    nNoteIndex1_6, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nNoteIndex1_6, nRemains));
                                nGateCount = 1;
                            }
                            else
                            {
                                this.m_AccompMidiNoteList.Add(new AccompMidiNote(
                                    nBaseNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBaseNoteIndex, 0, nRemains));
                                int nNoteIndex2_6 = RoundBaseNoteIndex(nBaseNoteIndex + 12);
                                this.m_AccompMidiNoteList.Add(new AccompMidiNote(
                                    nNoteIndex2_6, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nNoteIndex2_6, nRemains));
                                nGateCount = 2;
                            }
                            break;

                        case 7:
                            // The entry before the last is held only when row 6 added a pair. A
                            // single note leaves the earlier entry unchanged.
                            if (nGateCount == 2)
                                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 2].GateTime += nRemains;
                            this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 1].GateTime += nRemains;
                            this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 1].StepTime += nRemains;
                            break;
                    }
                }
            }
            catch (UserException ue)
            {
                // Uses the same error mapping as Pattern0.
                if ((nRet = ue.Code) < 0)
                    strErrorMsg = ue.Message;
            }
            catch (Exception e)
            {
                nRet = -1;
                strErrorMsg = "伴奏データを生成中にエラーが発生しました。" + e.Message;
                this.m_nBaseMidiNoteNo = -1;
            }
            return nRet;
        }

        /// <summary>
        /// ベースMIDIノートを作る
        /// </summary>
        /// <param name="chordOrderInfo">ChordOrderInfoオブジェクト</param>
        /// <param name="wTimeBase">タイムベース</param>
        /// <param name="accompFnoise">Fnoiseオブジェクト</param>
        /// <param name="strErrorMsg">エラーメッセージ</param>
        /// <returns>1...正常、1以外...エラー</returns>
        private int CreateBaseMidiNotesPattern2(ChordOrderInfo chordOrderInfo, UInt16 wTimeBase
            , ref Fnoise accompFnoise, out string strErrorMsg)
        {
            // Long-note bass: row 0 strikes the bass note with a chord note, rows 1 to 6 hold the
            // pair, and row 7 strikes it again.
            int nRet = 1;
            strErrorMsg = String.Empty;
            try
            {
                if (this.m_Chord == null)
                    throw new UserException((int)ErrorCode.MUSEQE_ERROR_NULL_CHORD);

                this.m_AccompMidiNoteList = new List<AccompMidiNote>();

                int nMusicalTime;
                int nBaseNoteIndex;
                int nBaseRow;
                int nLastLowestNoteIndex;
                int nRetryBeginIndex = -1;

                int nMusicalTimebase = wTimeBase * (this.m_MusicalTime == MusicalTime.QuadrupleTime ? 4 : 3);
                // The start row comes from the bar position, unlike Pattern0 and Pattern1. For
                // example, with wTimeBase 480 and Tick 720 in a four-beat bar, the start is row 3.
                nBaseRow = (int)(chordOrderInfo.Tick % nMusicalTimebase) / (wTimeBase / 2);
                nLastLowestNoteIndex = GetLowestNoteIndexInLastAccompChordItem();
                if (nLastLowestNoteIndex >= 0)
                {
                    nBaseNoteIndex = GetNearestBaseNoteIndex(nLastLowestNoteIndex);
                }
                else
                    nBaseNoteIndex = this.m_nBaseNoteIndex;

                for (int nIndex = 0; nIndex < this.m_dwDeltaTime; nIndex += (wTimeBase / 2))
                {
                    int nRemains = (this.m_dwDeltaTime - nIndex) >= (wTimeBase / 2) ?
                                                      (wTimeBase / 2) : (int)(this.m_dwDeltaTime - nIndex);
                    try
                    {
                        nMusicalTime = nBaseRow % (this.m_MusicalTime == MusicalTime.QuadrupleTime ? 8 : 6);

                        switch (nMusicalTime)
                        {
                            case 0:
                                this.m_AccompMidiNoteList.Add(new AccompMidiNote(
                                    nBaseNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBaseNoteIndex, 0, nRemains));
                                // The upper note here is the chord note searched from one index
                                // above the bass note, not the octave.
                                int nNoteIndex = RoundBaseNoteIndex(GetChordNoteIndex(nBaseNoteIndex + 1, 2));
                                this.m_AccompMidiNoteList.Add(new AccompMidiNote(
                                    nNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nNoteIndex, nRemains));
                                // Ends a replay by returning to the saved row; the ++ below moves
                                // on to the row after it.
                                if (nRetryBeginIndex >= 0)
                                {
                                    nBaseRow = nRetryBeginIndex;
                                    nRetryBeginIndex = -1;
                                }
                                break;

                            case 1:
                            case 2:
                            case 3:
                            case 4:
                            case 5:
                            case 6:
                                // Rows 1 to 6 hold the last two entries. Trace for a start on row
                                // 3: the list is empty, so Count - 2 is -2 and throws. The catch
                                // saves row 3 and replays row 0 in this slot, which adds the pair
                                // and jumps back to row 3. The next slot then plays row 4 and
                                // holds that pair.
                                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 2].GateTime += nRemains;
                                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 1].GateTime += nRemains;
                                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 1].StepTime += nRemains;
                                break;

                            case 7:
                                // Row 7 strikes the pair again near the end of a four-beat bar. In
                                // three-beat time rows only reach 5, so the pair from row 0 is
                                // held to the end of the bar.
                                this.m_AccompMidiNoteList.Add(new AccompMidiNote(
                                    nBaseNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBaseNoteIndex, 0, nRemains));
                                int nNoteIndex2 = RoundBaseNoteIndex(GetChordNoteIndex(nBaseNoteIndex + 1, 2));
                                this.m_AccompMidiNoteList.Add(new AccompMidiNote(
                                    nNoteIndex2, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nNoteIndex2, nRemains));
                                break;
                        }
                        // Reached only when the slot's row did not throw.
                        nBaseRow++;

                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        // Repeats the slot, saves the failed row and restarts at row 0, which
                        // always adds a pair in this pattern.
                        nIndex -= (wTimeBase / 2);
                        nRetryBeginIndex = nBaseRow;
                        nBaseRow = 0;
                        continue;
                    }
                }
            }
            catch (UserException ue)
            {
                // Returns the UserException code, with its message only when the code is negative.
                if ((nRet = ue.Code) < 0)
                    strErrorMsg = ue.Message;
            }
            catch (Exception e)
            {
                // Any other exception returns -1 and clears m_nBaseMidiNoteNo to -1.
                nRet = -1;
                strErrorMsg = "伴奏データを生成中にエラーが発生しました。" + e.Message;
                this.m_nBaseMidiNoteNo = -1;
            }
            return nRet;
        }

        /// <summary>
        /// ベースMIDIノートを作る
        /// </summary>
        /// <param name="chordOrderInfo">ChordOrderInfoオブジェクト</param>
        /// <param name="wTimeBase">タイムベース</param>
        /// <param name="accompFnoise">Fnoiseオブジェクト</param>
        /// <param name="strErrorMsg">エラーメッセージ</param>
        /// <returns>1...正常、1以外...エラー</returns>
        private int CreateBaseMidiNotesPattern3(ChordOrderInfo chordOrderInfo, UInt16 wTimeBase
            , ref Fnoise accompFnoise, out string strErrorMsg)
        {
            // Bass for bars 7, 15, 23 ...: bass and chord-note pairs are struck on rows 1 and 4
            // and held by the rows that follow. Rows start from the bar position and use the same
            // replay as Pattern2.
            int nRet = 1;
            strErrorMsg = String.Empty;
            try
            {
                if (this.m_Chord == null)
                    throw new UserException((int)ErrorCode.MUSEQE_ERROR_NULL_CHORD);

                this.m_AccompMidiNoteList = new List<AccompMidiNote>();

                int nMusicalTime;
                int nBaseNoteIndex;
                int nBaseRow;
                int nLastLowestNoteIndex;
                int nRetryBeginIndex = -1;

                int nMusicalTimebase = wTimeBase * (this.m_MusicalTime == MusicalTime.QuadrupleTime ? 4 : 3);
                // Start row as a half-beat offset within the bar. For example, Tick 480 with
                // wTimeBase 480 gives row 2.
                nBaseRow = (int)(chordOrderInfo.Tick % nMusicalTimebase) / (wTimeBase / 2);
                nLastLowestNoteIndex = GetLowestNoteIndexInLastAccompChordItem();
                if (nLastLowestNoteIndex >= 0)
                {
                    nBaseNoteIndex = GetNearestBaseNoteIndex(nLastLowestNoteIndex);
                }
                else
                    nBaseNoteIndex = this.m_nBaseNoteIndex;

                for (int nIndex = 0; nIndex < this.m_dwDeltaTime; nIndex += (wTimeBase / 2))
                {
                    int nRemains = (this.m_dwDeltaTime - nIndex) >= (wTimeBase / 2) ?
                                                      (wTimeBase / 2) : (int)(this.m_dwDeltaTime - nIndex);

                    try
                    {
                        nMusicalTime = nBaseRow % (this.m_MusicalTime == MusicalTime.QuadrupleTime ? 8 : 6);

                        switch (nMusicalTime)
                        {
                            case 0:
                                // Row 0 adds the pair only in the final slot, otherwise a -1
                                // entry. During a replay this matters: a long item starting on row
                                // 2 gets -1 entries in the slots for rows 2 and 3, because row 3
                                // fails again with only one entry, and it first sounds on row 4.
                                if ((this.m_dwDeltaTime - nIndex) <= (wTimeBase / 2))
                                {
                                    this.m_AccompMidiNoteList.Add(new AccompMidiNote(
                                        nBaseNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBaseNoteIndex, 0, nRemains));
                                    int nNoteIndex1 = RoundBaseNoteIndex(GetChordNoteIndex(nBaseNoteIndex + 1, 2));
                                    this.m_AccompMidiNoteList.Add(new AccompMidiNote(
                                        nNoteIndex1, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nNoteIndex1, nRemains));
                                }
                                else
                                {
                                    this.m_AccompMidiNoteList.Add(new AccompMidiNote(-1, -1, nRemains));
                                }
                                if (nRetryBeginIndex >= 0)
                                {
                                    nBaseRow = nRetryBeginIndex;
                                    nRetryBeginIndex = -1;
                                }
                                break;

                            case 1:
                                // Row 1 adds the bass note and the chord note searched from one
                                // index above it.
                                this.m_AccompMidiNoteList.Add(new AccompMidiNote(
                                    nBaseNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBaseNoteIndex, 0, nRemains));
                                int nNoteIndex2 = RoundBaseNoteIndex(GetChordNoteIndex(nBaseNoteIndex + 1, 2));
                                this.m_AccompMidiNoteList.Add(new AccompMidiNote(
                                    nNoteIndex2, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nNoteIndex2, nRemains));
                                break;

                            case 2:
                            case 3:
                                // Rows 2 and 3 hold row 1's pair. With fewer than two entries,
                                // Count - 2 throws and the replay runs.
                                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 2].GateTime += nRemains;
                                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 1].GateTime += nRemains;
                                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 1].StepTime += nRemains;
                                break;

                            case 4:
                                // Row 4 strikes a new pair for the second half of the bar.
                                this.m_AccompMidiNoteList.Add(new AccompMidiNote(
                                    nBaseNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBaseNoteIndex, 0, nRemains));
                                int nNoteIndex4 = RoundBaseNoteIndex(GetChordNoteIndex(nBaseNoteIndex + 1, 2));
                                this.m_AccompMidiNoteList.Add(new AccompMidiNote(
                                    nNoteIndex4, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nNoteIndex4, nRemains));
                                break;

                            case 5:
                            case 6:
                            case 7:
                                // Rows 5 to 7 hold row 4's pair to the end of the bar. In
                                // three-beat time only row 5 is reached.
                                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 2].GateTime += nRemains;
                                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 1].GateTime += nRemains;
                                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 1].StepTime += nRemains;
                                break;
                        }
                        nBaseRow++;

                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        // Retries the same slot at row 0 and remembers the row that failed.
                        nIndex -= (wTimeBase / 2);
                        nRetryBeginIndex = nBaseRow;
                        nBaseRow = 0;
                        continue;
                    }
                }
            }
            catch (UserException ue)
            {
                // The UserException code becomes the result; its message is kept only for negative
                // codes.
                if ((nRet = ue.Code) < 0)
                    strErrorMsg = ue.Message;
            }
            catch (Exception e)
            {
                // Any other exception returns -1 with the prefixed message and sets
                // m_nBaseMidiNoteNo to -1.
                nRet = -1;
                strErrorMsg = "伴奏データを生成中にエラーが発生しました。" + e.Message;
                this.m_nBaseMidiNoteNo = -1;
            }
            return nRet;
        }

    }
}

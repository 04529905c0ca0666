/*
 * Builds the accompaniment for one chord in an eight-beat pattern: an upper part of three-note
 * groups and a bass line, each stored as AccompMidiNote entries in m_AccompMidiNoteList.
 * CreateAccompMidiNotes and CreateBaseMidiNotes work out which bar the chord starts in from
 * chordOrderInfo.Tick. They send odd-numbered bars to a Pattern0 method and even-numbered bars to
 * a Pattern1 method. Each pattern method walks the chord length m_dwDeltaTime in slots of
 * wTimeBase / 2 ticks, and for each slot it appends a note group, appends a rest, or lengthens the
 * group appended last. Pitches come from base-class helpers that start from the lowest note of the
 * previous chord item, and some slots draw from accompFnoise to vary the top note or whether a
 * chord is struck. All four pattern methods return 1 after a full walk, the code of a caught
 * UserException, or -1 with a message for any other exception.
 */
using System;
using System.Collections.Generic;
using ChordClassLibrary;
using FnoiseClassLibrary;
using UserExceptionClassLibrary;

namespace AccompClassLibrary
{
    /// <summary>
    /// 伴奏コード情報アイテムクラス(8ビートアッパー型1)
    /// </summary>
    public class AccompChordItem8Beat1 : AccompChordItem
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="strChord">コード情報の文字列</param>
        /// <param name="nChannelNo">チャンネルNo</param>
        /// <param name="dwDeltaTime">コード長さ</param>
        /// <param name="nVelocity">ベロシティ</param> 
        /// <param name="lastAccompChordItem">一つ前の伴奏コード情報アイテム</param>
        public AccompChordItem8Beat1(string strChord, int nChannelNo, uint dwDeltaTime, int nVelocity, AccompChordItem lastAccompChordItem)
            : this(new Chord(strChord), nChannelNo, dwDeltaTime, nVelocity, lastAccompChordItem)
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="chord">コード情報</param>
        /// <param name="nChannelNo">チャンネルNo</param>
        /// <param name="dwDeltaTime">コード長さ</param>
        /// <param name="nVelocity">ベロシティ</param> 
        /// <param name="lastAccompChordItem">一つ前の伴奏コード情報アイテム</param>
        public AccompChordItem8Beat1(Chord chord, int nChannelNo, uint dwDeltaTime, int nVelocity, AccompChordItem lastAccompChordItem) 
            : base(chord, nChannelNo, dwDeltaTime, nVelocity, lastAccompChordItem)
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AccompChordItem8Beat1()
        {
        }

        /// <summary>
        /// 伴奏コード情報アイテムを作成する
        /// (コンストラクタでCreateAccompMidiNotes()を呼び出して処理するとvirtualメソッドが適用できないので別メソッドにしています)
        /// </summary>
        /// <param name="chord">コード情報</param>
        /// <param name="nChannelNo">チャンネルNo</param> 
        /// <param name="dwDeltaTime">コード長さ</param>
        /// <param name="nVelocity">ベロシティ</param> 
        /// <param name="lastAccompChordItem">一つ前の伴奏コード情報アイテム</param>
        /// <returns>伴奏コード情報アイテム</returns> 
        public override AccompChordItem CreateAccompChordItem(Chord chord, int nChannelNo, uint dwDeltaTime, int nVelocity, AccompChordItem lastAccompChordItem)
        {
            // Returns a new AccompChordItem8Beat1 built through the base constructor, so a caller
            // holding only an AccompChordItem reference still gets items that use this class's
            // note patterns.
            return new AccompChordItem8Beat1(chord, nChannelNo, dwDeltaTime, nVelocity, lastAccompChordItem);
        }

        /// <summary>
        /// 伴奏用のMIDIノート(和音)の一覧を作成する
        /// </summary>
        /// <param name="chordOrderInfo">コード目情報</param>
        /// <param name="wTimeBase">タイムベース</param> 
        /// <param name="accompFnoise">伴奏用乱数</param>
        /// <param name="strErrorMsg">エラーメッセージ(エラー時のみ)</param>
        /// <returns>0以外の場合エラー</returns>
        protected override int CreateAccompMidiNotes(ChordOrderInfo chordOrderInfo, ushort wTimeBase, ref Fnoise accompFnoise, out string strErrorMsg)
        {
            // Bar length in ticks: four beats in quadruple time, otherwise three; with wTimeBase
            // 480 that is 1920 or 1440.
            int nMeasureLen = wTimeBase * ((m_MusicalTime == MusicalTime.QuadrupleTime) ? 4 : 3);

            // 小節内で2,4小節目に当たる場合
            if (((int)(chordOrderInfo.Tick / (uint)nMeasureLen) + 1) % 2 != 1)
            {
                // Tick / nMeasureLen is the zero-based bar index, so adding 1 and testing parity
                // sends the second, fourth and later even bars here. For example Tick 1920 with a
                // 1920-tick bar gives index 1, (1 + 1) % 2 is 0 and Pattern1 runs, while Tick 0
                // gives 1 % 2 = 1 and falls through to Pattern0. Only the start tick is checked,
                // so a chord that crosses a bar line keeps the pattern of its starting bar.
                return CreateAccompMidiNotesPattern1(chordOrderInfo, wTimeBase, ref accompFnoise, out strErrorMsg);
            }

            // 小節内で1,3小節目に当たる場合
            return CreateAccompMidiNotesPattern0(chordOrderInfo, wTimeBase, ref accompFnoise, out strErrorMsg);
        }

        /// <summary>
        /// 伴奏用のMIDIノート(和音)の一覧を作成する(小節内で1,3小節目に当たった場合の処理)
        /// </summary>
        /// <param name="chordOrderInfo">コード目情報</param>
        /// <param name="wTimeBase">タイムベース</param> 
        /// <param name="accompFnoise">伴奏用乱数</param>
        /// <param name="strErrorMsg">エラーメッセージ(エラー時のみ)</param>
        /// <returns>0以外の場合エラー</returns>
        private int CreateAccompMidiNotesPattern0(ChordOrderInfo chordOrderInfo, ushort wTimeBase, ref Fnoise accompFnoise, out string strErrorMsg)
        {
            // Stays 1 when the walk completes; only the catch blocks below replace it.
            int nRetVal = 1;
            // strErrorMsg stays empty unless a catch block below fills it.
            strErrorMsg = string.Empty;

            // Exceptions from the chord check to the end of the walk are turned into a return code
            // by the catches below instead of propagating.
            try
            {
                // A missing chord throws UserException with code 0 before m_AccompMidiNoteList is
                // replaced, so the method returns 0 with an empty message and leaves the earlier
                // list in place.
                if (m_Chord == null)
                {
                    // コードがセットされていない
                    throw new UserException(0);
                }

                // 伴奏用MIDIノートの一覧作成
                m_AccompMidiNoteList = new List<AccompMidiNote>();

                // 小節の長さを確認する
                int nMeasureLen = wTimeBase * ((m_MusicalTime == MusicalTime.QuadrupleTime) ? 4 : 3);

                // 最初の音のインデックス
                int nTopTimeLength = (int)(chordOrderInfo.Tick % (uint)nMeasureLen) / (wTimeBase / 2);

                // nTopTimeLength above is the chord's start offset within its bar in half-beat
                // slots: with wTimeBase 480 and a 1920-tick bar, Tick 2400 gives 480 / 240 = slot
                // 2. A wTimeBase below 2 makes that divisor 0, and the generic catch returns -1.
                // nSus4Index, when 0 or more, holds a real slot position to resume after a forced
                // downbeat; -1 means nothing is parked.
                int nSus4Index = -1;
                int nRootNoteIndex = -1;

                // コードがsus4の場合,前のコードのルートとの関係を判定しない
                if (IsSus4 || IsLastChordSus4)
                {
                    // For a sus4 chord, or one that follows a sus4 chord, the real slot is parked
                    // and the walk starts at slot 0, so the first slot always runs case 0; case 0
                    // then restores the parked position.
                    nSus4Index = nTopTimeLength;
                    nTopTimeLength = 0;
                }

                // 過去の伴奏コードがある場合は直前の音の位置を確認する
                int nLastIndex = GetLowestNoteIndexInLastAccompChordItem();

                // A non-negative index means an earlier chord item supplied a lowest note, and the
                // root is placed relative to it; otherwise the start position is derived from
                // m_nBaseNoteIndex.
                if (nLastIndex >= 0)
                {
                    // 直前の音から近いルートの音を探す
                    nRootNoteIndex = GetNearestNoteIndex(nLastIndex);
                }
                else
                {
                    // 最初のコードの場合はコードの基本形中から一番低い音を求める
                    nRootNoteIndex = GetLowestNoteIndex(m_nBaseNoteIndex + 12 + 1, 2);
                }

                // Walks the chord in slots of wTimeBase / 2 ticks, and nBufLen takes the remainder
                // when less than a full slot is left. With wTimeBase 480 and m_dwDeltaTime 1000
                // the slots are 240, 240, 240, 240 and a final 40.
                for (int nStepTime = 0; nStepTime < m_dwDeltaTime; nStepTime += wTimeBase / 2)
                {
                    // バッファの長さ
                    int nBufLen = (int)(m_dwDeltaTime - nStepTime) >= wTimeBase / 2 ? wTimeBase / 2 : (int)(m_dwDeltaTime - nStepTime);

                    // The inner try lets a hold slot that finds no earlier group fail without
                    // ending the whole walk; the catch below replays that slot.
                    try
                    {
                        // 表拍からの時間を確認する
                        int nTimeToNext = nTopTimeLength % ((m_MusicalTime == MusicalTime.QuadrupleTime) ? 8 : 6);

                        // Position in the repeating cycle: eight slots per bar in quadruple time
                        // and six otherwise, so cases 6 and 7 are reached only in quadruple time.
                        // The quadruple cycle here is chord, hold, rest, chord, hold, hold, chord
                        // or hold, hold.
                        switch (nTimeToNext)
                        {
                            // Strikes a three-note group: the root, then two more chord tones,
                            // each found by GetChordNoteIndex starting three steps above the
                            // previous one. The first two entries use the 0, nBufLen constructor
                            // and the last uses only nBufLen. The hold cases later extend StepTime
                            // only on that last entry.
                            case 0: // (1)
                                // ノートを追加
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nRootNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nRootNoteIndex, 0, nBufLen));

                                // 構成音3の位置を作成する
                                int nChord3Index = GetChordNoteIndex(nRootNoteIndex + 3, 1);

                                // ノートを追加
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nChord3Index, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nChord3Index, 0, nBufLen));

                                // 次のインデックス
                                nChord3Index = GetChordNoteIndex(nChord3Index + 3, 1);

                                // ノートを追加
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nChord3Index, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nChord3Index, nBufLen));

                                // 休符でsus4だった場合のための処理
                                if (nSus4Index >= 0)
                                {
                                    // Returns from the forced downbeat to the parked bar position,
                                    // and the nTopTimeLength++ after the switch moves it one slot
                                    // on. A parked 3 therefore becomes 4, and the next slot runs
                                    // case 4 as it would have without the sus4 detour.
                                    nTopTimeLength = nSus4Index;
                                    nSus4Index = -1;
                                }

                                break;

                            // Holds the group appended last: all three entries gain nBufLen of
                            // gate time and the last also gains step time. With fewer than three
                            // entries, Count - 3 is negative and the indexer throws
                            // ArgumentOutOfRangeException before any entry changes.
                            case 1: // (3)
                                // バッファを足し込む
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 3].GateTime += nBufLen;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 2].GateTime += nBufLen;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nBufLen;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nBufLen;
                                break;

                            // Appends a single entry built from -1, -1 and nBufLen as the rest for
                            // this slot; it counts as one entry in the list.
                            case 2: // (4)
                                // ノートを追加
                                m_AccompMidiNoteList.Add(new AccompMidiNote(-1, -1, nBufLen));
                                break;

                            // Like case 0, except that the second argument GetChordNoteIndex gets
                            // for the top note is 1 when accompFnoise.Next() returns below 5 and 2
                            // otherwise, so the top of this group can differ between chords.
                            case 3: // (x)
                                // ノートを追加
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nRootNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nRootNoteIndex, 0, nBufLen));

                                // 構成音3の位置を作成する
                                int nChord3Index_3 = GetChordNoteIndex(nRootNoteIndex + 3, 1);

                                // ノートを追加
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nChord3Index_3, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nChord3Index_3, 0, nBufLen));

                                // 次のインデックス
                                nChord3Index_3 = GetChordNoteIndex(nChord3Index_3 + 3, (accompFnoise.Next() < 5) ? 1 : 2);

                                // ノートを追加
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nChord3Index_3, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nChord3Index_3, nBufLen));
                                break;

                            // Holds the case 3 group for two slots, with the same three-entry
                            // requirement as case 1.
                            case 4: // (5)
                            case 5: // (6)
                                // バッファを足し込む
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 3].GateTime += nBufLen;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 2].GateTime += nBufLen;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nBufLen;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nBufLen;
                                break;

                            case 6: // (7)
                                // One draw decides this slot. A value from 3 through 7 strikes a
                                // new group, whose top note takes a second draw as in case 3. Any
                                // other value holds the previous group instead.
                                int nRandom = accompFnoise.Next();

                                if (3 <= nRandom && nRandom <= 7)
                                {
                                    // ノートを追加
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nRootNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nRootNoteIndex, 0, nBufLen));

                                    // 構成音3の位置を作成する
                                    int nChord3Index_7 = GetChordNoteIndex(nRootNoteIndex + 3, 1);

                                    // ノートを追加
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nChord3Index_7, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nChord3Index_7, 0, nBufLen));

                                    // 次のインデックス
                                    nChord3Index_7 = GetChordNoteIndex(nChord3Index_7 + 3, (accompFnoise.Next() < 5) ? 1 : 2);

                                    // ノートを追加
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nChord3Index_7, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nChord3Index_7, nBufLen));
                                }
                                else
                                {
                                    // バッファを足し込む
                                    m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 3].GateTime += nBufLen;
                                    m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 2].GateTime += nBufLen;
                                    m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nBufLen;
                                    m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nBufLen;
                                }
                                break;

                            // Holds the group into the last slot of the quadruple-time cycle.
                            case 7: // (8)
                                // バッファを足し込む
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 3].GateTime += nBufLen;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 2].GateTime += nBufLen;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nBufLen;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nBufLen;
                                break;
                        }

                        // Reached only when the slot completed; a failed hold skips this
                        // increment, and the catch resets the position itself.
                        nTopTimeLength++;
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        // 足し込む対象のノートがない場合は先頭のパターンからやり直す
                        nStepTime -= wTimeBase / 2;

                        // Recovery for a hold with nothing to extend. nStepTime was stepped back,
                        // so the loop's increment repeats this same slot. The current position is
                        // parked, so the repeat runs case 0 and strikes a chord before resuming.
                        // Example: a chord starting at slot 1 finds an empty list, is replayed as
                        // case 0, and the next slot continues at position 2 with a rest.
                        nSus4Index = nTopTimeLength;
                        nTopTimeLength = 0;
                    }
                }
            }
            catch (UserException ue)
            {
                // 自分で投げた例外
                if ((nRetVal = ue.Code) < 0)
                {
                    // エラーメッセージがある場合
                    strErrorMsg = ue.Message;
                }
            }
            catch (Exception e)
            {
                // Any other exception, including one from a base helper or from indexing, yields
                // -1 and a message prefixed with fixed text. Entries appended before the failure
                // stay in m_AccompMidiNoteList.
                nRetVal = -1;
                strErrorMsg = "伴奏データを生成中にエラーが発生しました。" + e.Message;

                // m_nBaseMidiNoteNo is also set to -1 on this path.
                m_nBaseMidiNoteNo = -1;
            }

            // Returns 1 after a full walk, or the caught UserException's code: 0 for the missing
            // chord, with strErrorMsg filled only for negative codes. The generic handler returns
            // -1.
            return nRetVal;
        }

        /// <summary>
        /// 伴奏用のMIDIノート(和音)の一覧を作成する(小節内で2,4小節目に当たった場合の処理)
        /// </summary>
        /// <param name="chordOrderInfo">コード目情報</param>
        /// <param name="wTimeBase">タイムベース</param> 
        /// <param name="accompFnoise">伴奏用乱数</param>
        /// <param name="strErrorMsg">エラーメッセージ(エラー時のみ)</param>
        /// <returns>0以外の場合エラー</returns>
        private int CreateAccompMidiNotesPattern1(ChordOrderInfo chordOrderInfo, ushort wTimeBase, ref Fnoise accompFnoise, out string strErrorMsg)
        {
            // Same chord check, sus4 parking, root placement and return scheme as
            // CreateAccompMidiNotesPattern0; only the slot cycle and how the upper notes are
            // chosen differ.
            int nRetVal = 1;
            strErrorMsg = string.Empty;

            try
            {
                if (m_Chord == null)
                {
                    // コードがセットされていない
                    throw new UserException(0);
                }

                // 伴奏用MIDIノートの一覧作成
                m_AccompMidiNoteList = new List<AccompMidiNote>();

                // 小節の長さを確認する
                int nMeasureLen = wTimeBase * ((m_MusicalTime == MusicalTime.QuadrupleTime) ? 4 : 3);

                // 最初の音のインデックス
                int nTopTimeLength = (int)(chordOrderInfo.Tick % (uint)nMeasureLen) / (wTimeBase / 2);

                int nSus4Index = -1;
                int nRootNoteIndex = -1;

                // コードがsus4の場合,前のコードのルートとの関係を判定しない
                if (IsSus4 || IsLastChordSus4)
                {
                    nSus4Index = nTopTimeLength;
                    nTopTimeLength = 0;
                }

                // 過去の伴奏コードがある場合は直前の音の位置を確認する
                int nLastIndex = GetLowestNoteIndexInLastAccompChordItem();

                if (nLastIndex >= 0)
                {
                    // 直前の音から近いルートの音を探す
                    nRootNoteIndex = GetNearestNoteIndex(nLastIndex);
                }
                else
                {
                    // 最初のコードの場合はコードの基本形中から一番低い音を求める
                    nRootNoteIndex = GetLowestNoteIndex(m_nBaseNoteIndex + 12 + 1, 2);
                }

                // 先に実体を作ってしまう
                int nSusNoteIndex = GetChordNoteIndex(nRootNoteIndex + 3, 1);
                // Unlike Pattern0, the middle and top notes are computed once from the root and
                // reused by every group. Cases 4 and 6 are the exception: they recompute the top
                // note with a random draw.
                int nAddNoteIndex = GetChordNoteIndex(nSusNoteIndex + 3, 1);

                for (int nStepTime = 0; nStepTime < m_dwDeltaTime; nStepTime += wTimeBase / 2)
                {
                    // バッファの長さ
                    int nBufLen = (int)(m_dwDeltaTime - nStepTime) >= wTimeBase / 2 ? wTimeBase / 2 : (int)(m_dwDeltaTime - nStepTime);

                    try
                    {
                        // 表拍からの時間を確認する
                        int nTimeToNext = nTopTimeLength % ((m_MusicalTime == MusicalTime.QuadrupleTime) ? 8 : 6);

                        // Quadruple-time cycle here: rest or chord, chord, hold, hold, chord with
                        // varied top, hold, chord with varied top, hold; triple time stops after
                        // slot 5.
                        switch (nTimeToNext)
                        {
                            // The downbeat of an even bar gets a rest unless at most one slot of
                            // the chord remains, in which case the group is struck. Example: with
                            // wTimeBase 480 and 200 ticks left, 200 <= 240 and the chord sounds;
                            // with 1000 left a rest entry is written.
                            case 0: // (1)
                                // 残りの長さが8分音符以下の場合
                                if ((int)(m_dwDeltaTime - nStepTime) <= wTimeBase / 2)
                                {
                                    // ノートを追加
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nRootNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nRootNoteIndex, 0, nBufLen));
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nSusNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nSusNoteIndex, 0, nBufLen));

                                    // ノートを追加
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nAddNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nAddNoteIndex, nBufLen));
                                }
                                else
                                {
                                    // ノートを追加
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(-1, -1, nBufLen));
                                }

                                // 休符でsus4だった場合のための処理
                                if (nSus4Index >= 0)
                                {
                                    // Same restore as in Pattern0, but because a forced case 0
                                    // here usually writes a rest, a sus4 chord spends its first
                                    // slot silent before resuming at its real position.
                                    nTopTimeLength = nSus4Index;
                                    nSus4Index = -1;
                                }

                                break;

                            // Strikes the stored three-note group on the second slot of the bar.
                            case 1: // (2)
                                // ノートを追加
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nRootNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nRootNoteIndex, 0, nBufLen));
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nSusNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nSusNoteIndex, 0, nBufLen));

                                // ノートを追加
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nAddNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nAddNoteIndex, nBufLen));
                                break;

                            // Holds the group for two slots. An empty list, or one holding only a
                            // rest entry, sends control to the recovery in the catch below.
                            case 2: // (3)
                            case 3: // (4)
                                // バッファを足し込む
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 3].GateTime += nBufLen;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 2].GateTime += nBufLen;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nBufLen;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nBufLen;
                                break;

                            // Root and middle note are struck again, but the top note is redrawn.
                            // GetChordNoteIndex starts three steps above the middle note and gets
                            // 1 when accompFnoise.Next() is below 5, otherwise 2.
                            case 4: // (5)
                                // ノートを追加
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nRootNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nRootNoteIndex, 0, nBufLen));
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nSusNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nSusNoteIndex, 0, nBufLen));

                                // 次の音の位置を作成する
                                int nChord3Index_4 = GetChordNoteIndex(nSusNoteIndex + 3, (accompFnoise.Next() < 5) ? 1 : 2);

                                // ノートを追加
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nChord3Index_4, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nChord3Index_4, nBufLen));
                                break;

                            case 5: // (6)
                                // バッファを足し込む
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 3].GateTime += nBufLen;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 2].GateTime += nBufLen;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nBufLen;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nBufLen;
                                break;

                            // Same as case 4 with its own draw, so the two varied groups in a
                            // quadruple-time bar can end on different top notes.
                            case 6: // (7)
                                // ノートを追加
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nRootNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nRootNoteIndex, 0, nBufLen));
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nSusNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nSusNoteIndex, 0, nBufLen));

                                // 次の音の位置を作成する
                                int nChord3Index_6 = GetChordNoteIndex(nSusNoteIndex + 3, (accompFnoise.Next() < 5) ? 1 : 2);

                                // ノートを追加
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nChord3Index_6, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nChord3Index_6, nBufLen));
                                break;

                            // Holds the case 6 group to the end of the quadruple-time cycle.
                            case 7: // (8)
                                // バッファを足し込む
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 3].GateTime += nBufLen;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 2].GateTime += nBufLen;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nBufLen;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nBufLen;
                                break;
                        }

                        nTopTimeLength++;
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        // 足し込む対象のノートがない場合は先頭のパターンからやり直す
                        nStepTime -= wTimeBase / 2;

                        // Same recovery as in Pattern0. Here the replayed case 0 usually appends a
                        // one-entry rest rather than a three-note group, so the following hold can
                        // fail and be replayed again until at least three entries exist or a
                        // striking slot adds a group.
                        nSus4Index = nTopTimeLength;
                        nTopTimeLength = 0;
                    }
                }
            }
            catch (UserException ue)
            {
                // 自分で投げた例外
                if ((nRetVal = ue.Code) < 0)
                {
                    // エラーメッセージがある場合
                    strErrorMsg = ue.Message;
                }
            }
            catch (Exception e)
            {
                nRetVal = -1;
                strErrorMsg = "伴奏データを生成中にエラーが発生しました。" + e.Message;

                m_nBaseMidiNoteNo = -1;
            }

            return nRetVal;
        }

        /// <summary>
        /// ベースMIDIノートの一覧を作成する
        /// </summary>
        /// <param name="chordOrderInfo">コード目情報</param> 
        /// <param name="wTimeBase">タイムベース</param> 
        /// <param name="accompFnoise">アルペジオ用乱数</param>
        /// <param name="strErrorMsg">エラーメッセージ(エラー時のみ)</param>
        /// <returns>0以外の場合エラー</returns>
        protected override int CreateBaseMidiNotes(ChordOrderInfo chordOrderInfo, ushort wTimeBase, ref Fnoise accompFnoise, out string strErrorMsg)
        {
            // Same bar-parity dispatch as CreateAccompMidiNotes, applied to the bass line.
            int nMeasureLen = wTimeBase * ((m_MusicalTime == MusicalTime.QuadrupleTime) ? 4 : 3);

            // 小節内で2,4小節目に当たる場合
            if (((int)(chordOrderInfo.Tick / (uint)nMeasureLen) + 1) % 2 != 1)
            {
                return CreateBaseMidiNotesPattern1(chordOrderInfo, wTimeBase, ref accompFnoise, out strErrorMsg);
            }

            // 小節内で1,3小節目に当たる場合
            return CreateBaseMidiNotesPattern0(chordOrderInfo, wTimeBase, ref accompFnoise, out strErrorMsg);
        }

        /// <summary>
        /// ベースMIDIノートの一覧を作成する(小節内で1,3小節目に当たった場合の処理)
        /// </summary>
        /// <param name="chordOrderInfo">コード目情報</param> 
        /// <param name="wTimeBase">タイムベース</param> 
        /// <param name="accompFnoise">アルペジオ用乱数</param>
        /// <param name="strErrorMsg">エラーメッセージ(エラー時のみ)</param>
        /// <returns>0以外の場合エラー</returns>
        private int CreateBaseMidiNotesPattern0(ChordOrderInfo chordOrderInfo, ushort wTimeBase, ref Fnoise accompFnoise, out string strErrorMsg)
        {
            // Same return scheme as the upper-part methods. The bass entries also go into
            // m_AccompMidiNoteList, so each call replaces whatever list an earlier call left
            // there.
            int nRetVal = 1;
            strErrorMsg = string.Empty;

            try
            {
                if (m_Chord == null)
                {
                    // コードがセットされていない
                    throw new UserException(0);
                }

                // ベースMIDIノートの一覧作成
                m_AccompMidiNoteList = new List<AccompMidiNote>();

                int nBaseNoteIndex = -1;

                // 過去の伴奏コードがある場合は直前の音の位置を確認する
                int nLastIndex = GetLowestNoteIndexInLastAccompChordItem();

                // The bass is placed relative to the previous item's lowest note when there is
                // one; otherwise m_nBaseNoteIndex is used unchanged.
                if (nLastIndex >= 0)
                {
                    // 直前の音から近いベース音を探す
                    nBaseNoteIndex = GetNearestBaseNoteIndex(nLastIndex);
                }
                else
                {
                    nBaseNoteIndex = m_nBaseNoteIndex;
                }
                
                // 1オクターブ上の音の位置を作成する
                int nOctaveNoteIndex = RoundBaseNoteIndex(nBaseNoteIndex + 12);

                // nOctaveNoteIndex above is the bass index plus 12, passed through
                // RoundBaseNoteIndex. Unlike the upper part, nPos starts at 0 for every chord
                // wherever the chord starts in the bar, so the bass cycle is aligned to the
                // chord's own start.
                for (int nStepTime = 0, nPos = 0; nStepTime < m_dwDeltaTime; nPos++, nStepTime += wTimeBase / 2)
                {
                    // バッファの長さ
                    int nBufLen = (int)(m_dwDeltaTime - nStepTime) >= wTimeBase / 2 ? wTimeBase / 2 : (int)(m_dwDeltaTime - nStepTime);

                    // Quadruple-time cycle: bass and octave together, hold, octave alone, bass and
                    // octave together, then four holds. In triple time the cycle has six slots, so
                    // it ends after two of those holds.
                    switch (nPos % ((m_MusicalTime == MusicalTime.QuadrupleTime) ? 8 : 6))
                    {
                        // The bass uses the 0, nBufLen constructor and the octave the nBufLen-only
                        // form. Later holds extend StepTime only on the last entry. Case 0 always
                        // runs first and appends two entries, so every hold finds the entries it
                        // indexes.
                        case 0: // (1)
                            // ノートを追加
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nBaseNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBaseNoteIndex, 0, nBufLen));

                            // ノートを追加
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nOctaveNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nOctaveNoteIndex, nBufLen));
                            break;

                        // Extends gate time on both entries of the pair, and step time on the last
                        // one.
                        case 1: // (3)
                            // バッファを足し込む
                            m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 2].GateTime += nBufLen;
                            m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nBufLen;
                            m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nBufLen;
                            break;

                        // A lone octave entry. Case 3 always follows and appends a new pair, so no
                        // hold ever extends this single entry.
                        case 2: // (4)
                            // ノートを追加
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nOctaveNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nOctaveNoteIndex, nBufLen));
                            break;

                        case 3: // (x)
                            // ノートを追加
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nBaseNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBaseNoteIndex, 0, nBufLen));

                            // ノートを追加
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nOctaveNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nOctaveNoteIndex, nBufLen));
                            break;

                        // Holds the case 3 pair to the end of the cycle: four slots in quadruple
                        // time, two in triple time.
                        case 4: // (5)
                        case 5: // (6)
                        case 6: // (7)
                        case 7: // (8)
                            // バッファを足し込む
                            m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 2].GateTime += nBufLen;
                            m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nBufLen;
                            m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nBufLen;
                            break;
                    }
                }
            }
            catch (UserException ue)
            {
                // 自分で投げた例外
                if ((nRetVal = ue.Code) < 0)
                {
                    // エラーメッセージがある場合
                    strErrorMsg = ue.Message;
                }
            }
            catch (Exception e)
            {
                nRetVal = -1;
                strErrorMsg = "伴奏データを生成中にエラーが発生しました。" + e.Message;

                m_nBaseMidiNoteNo = -1;
            }

            return nRetVal;
        }

        /// <summary>
        /// ベースMIDIノートの一覧を作成する(小節内で2,4小節目に当たった場合の処理)
        /// </summary>
        /// <param name="chordOrderInfo">コード目情報</param> 
        /// <param name="wTimeBase">タイムベース</param> 
        /// <param name="accompFnoise">アルペジオ用乱数</param>
        /// <param name="strErrorMsg">エラーメッセージ(エラー時のみ)</param>
        /// <returns>0以外の場合エラー</returns>
        private int CreateBaseMidiNotesPattern1(ChordOrderInfo chordOrderInfo, ushort wTimeBase, ref Fnoise accompFnoise, out string strErrorMsg)
        {
            // Same setup and return scheme as CreateBaseMidiNotesPattern0, but the even-bar bass
            // is a line of single notes rather than pairs.
            int nRetVal = 1;
            strErrorMsg = string.Empty;

            try
            {
                if (m_Chord == null)
                {
                    // コードがセットされていない
                    throw new UserException(0);
                }

                // ベースMIDIノートの一覧作成
                m_AccompMidiNoteList = new List<AccompMidiNote>();

                int nBaseNoteIndex = -1;

                // 過去の伴奏コードがある場合は直前の音の位置を確認する
                int nLastIndex = GetLowestNoteIndexInLastAccompChordItem();

                if (nLastIndex >= 0)
                {
                    // 直前の音から近いベース音を探す
                    nBaseNoteIndex = GetNearestBaseNoteIndex(nLastIndex);
                }
                else
                {
                    nBaseNoteIndex = m_nBaseNoteIndex;
                }

                // 1オクターブ上の音の位置を作成する
                int nOctaveNoteIndex = RoundBaseNoteIndex(nBaseNoteIndex + 12);

                for (int nStepTime = 0, nPos = 0; nStepTime < m_dwDeltaTime; nPos++, nStepTime += wTimeBase / 2)
                {
                    // バッファの長さ
                    int nBufLen = (int)(m_dwDeltaTime - nStepTime) >= wTimeBase / 2 ? wTimeBase / 2 : (int)(m_dwDeltaTime - nStepTime);

                    // Quadruple-time cycle: bass, octave, hold, bass, octave, hold, hold, hold;
                    // triple time ends after the hold in slot 5. Each note is one entry built with
                    // the nBufLen-only form, and case 0 runs first, so every hold finds an entry.
                    switch (nPos % ((m_MusicalTime == MusicalTime.QuadrupleTime) ? 8 : 6))
                    {
                        case 0: // (1)
                            // ノートを追加
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nBaseNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBaseNoteIndex, nBufLen));
                            break;

                        case 1: // (2)
                            // ノートを追加
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nOctaveNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nOctaveNoteIndex, nBufLen));
                            break;

                        // Lengthens only the most recent single note, the octave from case 1.
                        case 2: // (3)
                            // バッファを足し込む
                            m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nBufLen;
                            m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nBufLen;
                            break;

                        case 3: // (4)
                            // ノートを追加
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nBaseNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBaseNoteIndex, nBufLen));
                            break;

                        case 4: // (5)
                            // ノートを追加
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nOctaveNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nOctaveNoteIndex, nBufLen));
                            break;

                        // Holds the octave from case 4 to the end of the cycle.
                        case 5: // (6)
                        case 6: // (7)
                        case 7: // (8)
                            // バッファを足し込む
                            m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nBufLen;
                            m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nBufLen;
                            break;
                    }
                }
            }
            catch (UserException ue)
            {
                // 自分で投げた例外
                if ((nRetVal = ue.Code) < 0)
                {
                    // エラーメッセージがある場合
                    strErrorMsg = ue.Message;
                }
            }
            catch (Exception e)
            {
                nRetVal = -1;
                strErrorMsg = "伴奏データを生成中にエラーが発生しました。" + e.Message;

                m_nBaseMidiNoteNo = -1;
            }

            return nRetVal;
        }
    }
}

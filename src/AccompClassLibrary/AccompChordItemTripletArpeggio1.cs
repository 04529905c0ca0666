/*
 * Generates one chord's worth of triplet-based arpeggio notes for an accompaniment part and for a
 * bass part, storing each result in m_AccompMidiNoteList. CreateAccompMidiNotes and
 * CreateBaseMidiNotes each hand off to a private Pattern1 method when (Index + 1) % 8 is zero or
 * below, and to Pattern0 otherwise. Every pattern walks the chord's duration one beat (wTimeBase
 * ticks) at a time and picks what to emit from the beat's position in the bar: four positions in
 * quadruple time, three otherwise. Starting pitches are derived from the previous chord item's
 * lowest note when one is found, else from m_nBaseNoteIndex. Errors come back as the returned
 * number plus the out message.
 */
using System;
using System.Collections.Generic;

using ChordClassLibrary;
using FnoiseClassLibrary;
using UserExceptionClassLibrary;

namespace AccompClassLibrary {
    /// <summary>
    /// 3連伴奏パターンクラス１
    /// </summary>
    public class AccompChordItemTripletArpeggio1 : AccompChordItem {

        #region コンストラクタ
        /// <summary>
        /// 初期化を行います。
        /// </summary>
        /// <param name="strChord">和音名</param>
        /// <param name="nChannelNo">チャンネル番号（0オリジン）</param>
        /// <param name="dwDeltaTime">伴奏音を出力する時間（四分音符単位）</param>
        /// <param name="nVelocity">伴奏音のヴェロシティー</param>
        /// <param name="lastAccompChordItem">直前の伴奏和音データ</param>
        public AccompChordItemTripletArpeggio1(string strChord, int nChannelNo, UInt32 dwDeltaTime, int nVelocity, AccompChordItem lastAccompChordItem)
            : this(new Chord(strChord), nChannelNo, dwDeltaTime, nVelocity, lastAccompChordItem) {
        }

        /// <summary>
        /// 初期化を行います。
        /// </summary>
        /// <param name="chord">和音</param>
        /// <param name="nChannelNo">チャンネル番号（0オリジン）</param>
        /// <param name="dwDeltaTime">伴奏音を出力する時間（四分音符単位）</param>
        /// <param name="nVelocity">伴奏音のヴェロシティー</param>
        /// <param name="lastAccompChordItem">直前の伴奏和音データ</param>
        public AccompChordItemTripletArpeggio1(Chord chord, int nChannelNo, UInt32 dwDeltaTime, int nVelocity, AccompChordItem lastAccompChordItem)
            : base(chord, nChannelNo, dwDeltaTime, nVelocity, lastAccompChordItem) {
        }

        /// <summary>
        /// 初期化を行います。
        /// </summary>
        public AccompChordItemTripletArpeggio1() : base() {
        }
        #endregion

        #region メソッド
        //================================================================================
        // 伴奏パターン生成関連メソッド
        //================================================================================
        /// <summary>
        /// 伴奏用アコースティック楽器音を作成するのメソッドをオーバーライドするメソッドです。
        /// </summary>
        /// <param name="chord">和音</param>
        /// <param name="nChannelNo">チャンネル番号（0オリジン）</param>
        /// <param name="dwDeltaTime">伴奏音を出力する時間（四分音符単位）</param>
        /// <param name="nVelocity">伴奏音のヴェロシティー</param>
        /// <param name="lastAccompChordItem">直前の伴奏和音データ</param>
        /// <returns>伴奏用アコースティック楽器音</returns>
        public override AccompChordItem CreateAccompChordItem(Chord chord, int nChannelNo, UInt32 dwDeltaTime, int nVelocity, AccompChordItem lastAccompChordItem) {
            // Builds a fresh instance of this same pattern class from the given arguments; the
            // instance it is called on is not changed.
            return new AccompChordItemTripletArpeggio1(chord, nChannelNo, dwDeltaTime, nVelocity, lastAccompChordItem);
        }
        /// <summary>
        /// 伴奏用ＭＩＤＩノートを生成するメソッドをオーバーライドするメソッドです。
        /// </summary>
        /// <param name="chordOrderInfo">コード進行情報データ</param>
        /// <param name="wTimeBase">四分音符の分解能</param>
        /// <param name="accompFnoise">伴奏用フラクタルノイズ</param>
        /// <param name="strErrorMsg">エラーメッセージ</param>
        /// <returns>エラー番号</returns>
        protected override int CreateAccompMidiNotes(
            ChordOrderInfo chordOrderInfo, UInt16 wTimeBase, ref Fnoise accompFnoise, out string strErrorMsg
        ) {
            strErrorMsg = string.Empty;
            // For non-negative indexes the remainder is zero only when Index + 1 is a multiple of
            // 8: Index 7 gives 8 % 8 = 0 and takes Pattern1, while Index 0 to 6 give 1 to 7 and
            // take Pattern0. A negative Index gives a negative remainder and also takes Pattern1.
            if ((chordOrderInfo.Index + 1) % 8 <= 0) {
                return CreateAccompMidiNotesPattern1(chordOrderInfo, wTimeBase, ref accompFnoise, out strErrorMsg);
            } else {
                return CreateAccompMidiNotesPattern0(chordOrderInfo, wTimeBase, ref accompFnoise, out strErrorMsg);
            }
        }

        /// <summary>
        /// 伴奏用ＭＩＤＩノートを生成するメソッドの実装メソッドです。
        /// </summary>
        /// <param name="chordOrderInfo">コード進行情報データ</param>
        /// <param name="wTimeBase">四分音符の分解能</param>
        /// <param name="accompFnoise">伴奏用フラクタルノイズ</param>
        /// <param name="strErrorMsg">エラーメッセージ</param>
        /// <returns>エラー番号</returns>
        private int CreateAccompMidiNotesPattern0(
            ChordOrderInfo chordOrderInfo, UInt16 wTimeBase, ref Fnoise accompFnoise, out string strErrorMsg
        ) {
            // Stays 1 when generation finishes without an exception; the catch blocks overwrite it
            // with an error code.
            int nReturn = 1;
            strErrorMsg = string.Empty;

            try {
                // 和音が格納されていない場合は、例外を発行します。
                if (m_Chord == null) {
                    throw new UserException(0);
                }

                // 伴奏用ＭＩＤＩノートリストを作成します。
                m_AccompMidiNoteList = new List<AccompMidiNote>();

                // Counts beats from the start of this chord; its remainder in the switch selects
                // the position within the bar, so the first beat always lands on case 0.
                int nChordNoteIndex = 0; // 現在の和音でのＭＩＤＩノート番号インデックス

                // The three tone indexes are assigned in case 0 and reused by the later beats of
                // the same bar; because every bar starts with case 0, they are set before any
                // other case reads them.
                int nChordNoteIndex1 = -1;
                int nChordNoteIndex2 = -1;
                int nChordNoteIndex3 = -1;

                // Steps through the chord one beat at a time; if m_dwDeltaTime is 0 the body never
                // runs, the list stays empty and the method still returns 1.
                for (UInt32 dwTime = 0; dwTime < m_dwDeltaTime; nChordNoteIndex++, dwTime += wTimeBase) {

                    // 伴奏時間取得
                    int nAccompTime = ((m_dwDeltaTime - dwTime) >= wTimeBase) ? wTimeBase : (int)(m_dwDeltaTime - dwTime);

                    // Each beat is wTimeBase ticks except a shorter final one: with m_dwDeltaTime
                    // 1000 and wTimeBase 480 the beats are 480, 480 and 40 ticks, hitting cases 0,
                    // 1 and 2. Quadruple time cycles cases 0 to 3 and any other time cycles 0 to
                    // 2, so case 3 is reached only in quadruple time.
                    switch (nChordNoteIndex % ((m_MusicalTime == MusicalTime.QuadrupleTime) ? 4 : 3)) {
                    case 0:
                        // 正拍モードの伴奏用ＭＩＤＩノートを作成します。
                        int nLowestNoteIndexInLastAccompChordItem = GetLowestNoteIndexInLastAccompChordItem();
                        // A non-negative result from the previous item's lookup anchors the first
                        // tone to it through GetNearestNoteIndex; a negative result means no
                        // usable previous note, and the fallback below is used.
                        if (nLowestNoteIndexInLastAccompChordItem >= 0) {
                            nChordNoteIndex1 = GetNearestNoteIndex(nLowestNoteIndexInLastAccompChordItem);
                        } else {
                            // The fallback search starts 13 above m_nBaseNoteIndex (12 + 1).
                            nChordNoteIndex1 = GetLowestNoteIndex(m_nBaseNoteIndex + 12 + 1, 2);
                        }
                        // Beat one sounds the three tones as one block for the whole beat: the
                        // first two use the four-argument constructor with 0 and the third the
                        // three-argument form, the layout that Pattern1's beat four relies on when
                        // it lengthens the last three entries.
                        m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex1, nChordNoteIndex1 + 36, 0, nAccompTime));
                        // Each further tone is searched from 3 above the one before, so the second
                        // and third indexes are chained from the first.
                        nChordNoteIndex2 = GetChordNoteIndex(nChordNoteIndex1 + 3, 1);
                        m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex2, nChordNoteIndex2 + 36, 0, nAccompTime));
                        nChordNoteIndex3 = GetChordNoteIndex(nChordNoteIndex2 + 3, 1);
                        m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex3, nChordNoteIndex3 + 36, nAccompTime));
                        GetChordNoteIndex(nChordNoteIndex3 + 3, 1);
                        break;
                    case 1:
                        // A full beat is split into three triplet parts; a shortened final beat
                        // gets a single note instead.
                        if(nAccompTime == wTimeBase) {
                            // Integer division leaves the remainder to the last part: a 480-tick
                            // beat gives 160, 160 and 160, a 100-tick beat gives 33, 33 and 34, so
                            // the parts always add up to nAccompTime.
                            int nDeltaTime = nAccompTime / 3;
                            // A (-1, -1) entry fills the first triplet part, so beat two has a gap
                            // before the first and second tones.
                            m_AccompMidiNoteList.Add(new AccompMidiNote(-1, -1, nDeltaTime));
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex1, nChordNoteIndex1 + 36, nDeltaTime));
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex2, nChordNoteIndex2 + 36, nAccompTime - nDeltaTime * 2));
                        } else {
                            // On a shortened beat only the first tone is played.
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex1, nChordNoteIndex1 + 36, nAccompTime));
                        }
                        break;
                    case 2:
                        if(nAccompTime == wTimeBase) {
                            int nDeltaTime = nAccompTime / 3;
                            // Beat three plays third, first and second tones as a full triplet, or
                            // only the third tone on a shortened beat.
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex3, nChordNoteIndex3 + 36, nDeltaTime));
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex1, nChordNoteIndex1 + 36, nDeltaTime));
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex2, nChordNoteIndex2 + 36, nAccompTime - nDeltaTime * 2));
                        } else {
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex3, nChordNoteIndex3 + 36, nAccompTime));
                        }
                        break;
                    case 3:
                        // 裏拍モードの伴奏用ＭＩＤＩノートを作成します。
                        int nRandom = accompFnoise.Next();
                        // One value is drawn from accompFnoise per quadruple-time bar, here only;
                        // values 2 to 7 give the third-first-second triplet (or only the second
                        // tone on a shortened beat), and any other value holds the third tone for
                        // the whole beat.
                        if (nRandom >= 2 && nRandom <= 7) {
                            if (nAccompTime == wTimeBase) {
                                int nDeltaTime = nAccompTime / 3;
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex3, nChordNoteIndex3 + 36, nDeltaTime));
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex1, nChordNoteIndex1 + 36, nDeltaTime));
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex2, nChordNoteIndex2 + 36, nAccompTime - nDeltaTime * 2));
                            } else {
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex2, nChordNoteIndex2 + 36, nAccompTime));
                            }
                        } else {
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex3, nChordNoteIndex3 + 36, nAccompTime));
                        }
                        break;
                    default:
                        break;
                    }

                }
            } catch (UserException ue) {
                // Returns the exception's Code as the result and copies its message only when that
                // code is negative; the null-chord check above uses code 0, so that case leaves
                // the message empty.
                if ((nReturn = ue.Code) < 0) {
                    strErrorMsg = ue.Message;
                }
            } catch (Exception e) {
                // Any other exception becomes error -1 with a prefixed message, and
                // m_nBaseMidiNoteNo is also set to -1.
                nReturn = -1;
                strErrorMsg = "伴奏データを生成中にエラーが発生しました。" + e.Message;
                m_nBaseMidiNoteNo = -1;
            }

            return nReturn;
        }

        /// <summary>
        /// 伴奏用ＭＩＤＩノートを生成するメソッドの実装メソッドです。
        /// </summary>
        /// <param name="chordOrderInfo">コード進行情報データ</param>
        /// <param name="wTimeBase">四分音符の分解能</param>
        /// <param name="accompFnoise">伴奏用フラクタルノイズ</param>
        /// <param name="strErrorMsg">エラーメッセージ</param>
        /// <returns>エラー番号</returns>
        private int CreateAccompMidiNotesPattern1(
            ChordOrderInfo chordOrderInfo, UInt16 wTimeBase, ref Fnoise accompFnoise, out string strErrorMsg
        ) {
            // Same result codes and error handling as Pattern0; only the note layout differs,
            // playing the tones as blocks instead of an arpeggio.
            int nReturn = 1;
            strErrorMsg = string.Empty;

            try {
                // 和音が格納されていない場合は、例外を発行します。
                if (m_Chord == null) {
                    throw new UserException(0);
                }

                // 伴奏用ＭＩＤＩノートリストを作成します。
                m_AccompMidiNoteList = new List<AccompMidiNote>();

                int nChordNoteIndex = 0; // 現在の和音でのＭＩＤＩノート番号インデックス

                int nChordNoteIndex1 = -1;
                int nChordNoteIndex2 = -1;
                int nChordNoteIndex3 = -1;

                for (UInt32 dwTime = 0; dwTime < m_dwDeltaTime; nChordNoteIndex++, dwTime += wTimeBase) {

                    // 伴奏時間取得
                    int nAccompTime = ((m_dwDeltaTime - dwTime) >= wTimeBase) ? wTimeBase : (int)(m_dwDeltaTime - dwTime);

                    switch (nChordNoteIndex % ((m_MusicalTime == MusicalTime.QuadrupleTime) ? 4 : 3)) {
                    case 0:
                        // 正拍モードの伴奏用ＭＩＤＩノートを作成します。
                        int nLowestNoteIndexInLastAccompChordItem = GetLowestNoteIndexInLastAccompChordItem();
                        if (nLowestNoteIndexInLastAccompChordItem >= 0) {
                            nChordNoteIndex1 = GetNearestNoteIndex(nLowestNoteIndexInLastAccompChordItem);
                        } else {
                            nChordNoteIndex1 = GetLowestNoteIndex(m_nBaseNoteIndex + 12 + 1, 2);
                        }
                        // Unlike Pattern0, all three tones are computed before any note is added,
                        // then the block is added in one go.
                        nChordNoteIndex2 = GetChordNoteIndex(nChordNoteIndex1 + 3, 1);
                        nChordNoteIndex3 = GetChordNoteIndex(nChordNoteIndex2 + 3, 1);
                        GetChordNoteIndex(nChordNoteIndex3 + 3, 1);
                        m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex1, nChordNoteIndex1 + 36, 0, nAccompTime));
                        m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex2, nChordNoteIndex2 + 36, 0, nAccompTime));
                        m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex3, nChordNoteIndex3 + 36, nAccompTime));
                        break;
                    case 1:
                        // On a full beat the block sits on the middle triplet part: a rest of
                        // nDeltaTime, the block whose last entry carries nDeltaTime, then a rest
                        // of the remainder; 480 ticks become 160 + 160 + 160.
                        if (nAccompTime == wTimeBase) {
                            int nDeltaTime = nAccompTime / 3;
                            m_AccompMidiNoteList.Add(new AccompMidiNote(-1, -1, nDeltaTime));
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex1, nChordNoteIndex1 + 36, 0, nDeltaTime));
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex2, nChordNoteIndex2 + 36, 0, nDeltaTime));
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex3, nChordNoteIndex3 + 36, nDeltaTime));
                            m_AccompMidiNoteList.Add(new AccompMidiNote(-1, -1, nAccompTime - nDeltaTime * 2));
                        } else {
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex1, nChordNoteIndex1 + 36, 0, nAccompTime));
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex2, nChordNoteIndex2 + 36, 0, nAccompTime));
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex3, nChordNoteIndex3 + 36, nAccompTime));
                        }
                        break;
                    case 2:
                        // Beat three repeats the block for the whole beat.
                        m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex1, nChordNoteIndex1 + 36, 0, nAccompTime));
                        m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex2, nChordNoteIndex2 + 36, 0, nAccompTime));
                        m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex3, nChordNoteIndex3 + 36, nAccompTime));
                        break;
                    // Beat four adds no notes: it lengthens the gate of the three entries from
                    // beat three and the step of the last one, so that block is held across two
                    // beats. At least three entries always exist here, because case 3 only follows
                    // case 2 of the same bar.
                    case 3:
                        // 裏拍モードの伴奏用ＭＩＤＩノートを作成します。
                        m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 3].GateTime += nAccompTime;
                        m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 2].GateTime += nAccompTime;
                        m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nAccompTime;
                        m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nAccompTime;
                        break;
                    default:
                        break;
                    }

                }
            } catch (UserException ue) {
                if ((nReturn = ue.Code) < 0) {
                    strErrorMsg = ue.Message;
                }
            } catch (Exception e) {
                nReturn = -1;
                strErrorMsg = "伴奏データを生成中にエラーが発生しました。" + e.Message;
                m_nBaseMidiNoteNo = -1;
            }

            return nReturn;
        }

        /// <summary>
        /// ベース用ＭＩＤＩノートを生成するメソッドをオーバーライドするメソッドです。
        /// </summary>
        /// <param name="chordOrderInfo">コード進行情報データ</param>
        /// <param name="wTimeBase">四分音符の分解能</param>
        /// <param name="accompFnoise">伴奏用フラクタルノイズ</param>
        /// <param name="strErrorMsg">エラーメッセージ</param>
        /// <returns>エラー番号</returns>
        protected override int CreateBaseMidiNotes(
            ChordOrderInfo chordOrderInfo, UInt16 wTimeBase, ref Fnoise accompFnoise, out string strErrorMsg
        ) {
            strErrorMsg = string.Empty;
            // Uses the same every-eighth-chord rule as CreateAccompMidiNotes, so for the same
            // chordOrderInfo the bass and the accompaniment switch pattern on the same chord.
            if ((chordOrderInfo.Index + 1) % 8 <= 0) {
                return CreateBaseMidiNotesPattern1(chordOrderInfo, wTimeBase, ref accompFnoise, out strErrorMsg);
            } else {
                return CreateBaseMidiNotesPattern0(chordOrderInfo, wTimeBase, ref accompFnoise, out strErrorMsg);
            }
        }

        /// <summary>
        /// ベース用ＭＩＤＩノートを生成するメソッドの実装メソッドです。
        /// </summary>
        /// <param name="chordOrderInfo">コード進行情報データ</param>
        /// <param name="wTimeBase">四分音符の分解能</param>
        /// <param name="accompFnoise">伴奏用フラクタルノイズ</param>
        /// <param name="strErrorMsg">エラーメッセージ</param>
        /// <returns>エラー番号</returns>
        private int CreateBaseMidiNotesPattern0(
            ChordOrderInfo chordOrderInfo, UInt16 wTimeBase, ref Fnoise accompFnoise, out string strErrorMsg
        ) {
            int nReturn = 1;
            strErrorMsg = string.Empty;

            try {
                // 和音が格納されていない場合は、例外を発行します。
                if (m_Chord == null) {
                    throw new UserException(0);
                }

                // 伴奏用ＭＩＤＩノートリストを作成します。
                m_AccompMidiNoteList = new List<AccompMidiNote>();

                int nChordNoteIndex = 0;     // 現在の和音でのＭＩＤＩノート番号インデックス
                int nChordNoteIndex1 = -1;
                // The root is set in case 0 and read by case 1 of the same bar, which always
                // follows it.
                int nBaseNoteIndex = -1;

                for (UInt32 dwTime = 0; dwTime < m_dwDeltaTime; nChordNoteIndex++, dwTime += wTimeBase) {
                    
                    // 伴奏時間取得
                    int nAccompTime = ((m_dwDeltaTime - dwTime) >= wTimeBase) ? wTimeBase : (int)(m_dwDeltaTime - dwTime);

                    switch (nChordNoteIndex % ((m_MusicalTime == MusicalTime.QuadrupleTime) ? 4 : 3)) {
                    case 0:
                        // 正拍モードの伴奏用ＭＩＤＩノートを作成します。

                        // ベース音を算出
                        int nLowestNoteIndexInLastAccompChordItem = GetLowestNoteIndexInLastAccompChordItem();
                        // The root follows the previous item's lowest note through
                        // GetNearestBaseNoteIndex when that lookup is non-negative; otherwise
                        // m_nBaseNoteIndex is used as it is.
                        if (nLowestNoteIndexInLastAccompChordItem >= 0) {
                            nBaseNoteIndex = GetNearestBaseNoteIndex(nLowestNoteIndexInLastAccompChordItem);
                        } else {
                            nBaseNoteIndex = m_nBaseNoteIndex;
                        }

                        // A full first beat is a triplet of the root and then the chord tones
                        // found with arguments 2 and 3 from one above the root; a shortened beat
                        // plays only the root.
                        if (nAccompTime == wTimeBase) {
                            int nDeltaTime = nAccompTime / 3;
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nBaseNoteIndex, nBaseNoteIndex + 36, nDeltaTime));
                            nChordNoteIndex1 = GetChordNoteIndex(nBaseNoteIndex + 1, 2);
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex1, nChordNoteIndex1 + 36, nDeltaTime));
                            nChordNoteIndex1 = GetChordNoteIndex(nBaseNoteIndex + 1, 3);
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex1, nChordNoteIndex1 + 36, nAccompTime - nDeltaTime * 2));
                        } else {
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nBaseNoteIndex, nBaseNoteIndex + 36, nAccompTime));
                        }
                        break;
                    case 1:
                        // Beat two plays one tone searched from 13 above the root, for the whole
                        // beat.
                        nChordNoteIndex1 = GetChordNoteIndex(nBaseNoteIndex + 12 + 1, 1);
                        m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex1, nChordNoteIndex1 + 36, nAccompTime));
                        break;
                    // Beats three and four add nothing and lengthen the last entry's gate and
                    // step, so beat two's tone sounds to the end of the bar; in triple time only
                    // case 2 does this. The list is never empty here because cases 0 and 1 always
                    // add entries first.
                    case 2:
                    case 3:
                        // 裏拍モードの伴奏用ＭＩＤＩノートを作成します。
                        m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nAccompTime;
                        m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nAccompTime;
                        break;
                    default:
                        break;
                    }
                }
            } catch (UserException ue) {
                if ((nReturn = ue.Code) < 0) {
                    strErrorMsg = ue.Message;
                }
            } catch (Exception e) {
                nReturn = -1;
                strErrorMsg = "伴奏データを生成中にエラーが発生しました。" + e.Message;
                m_nBaseMidiNoteNo = -1;
            }

            return nReturn;
        }

        /// <summary>
        /// ベース用ＭＩＤＩノートを生成するメソッドの実装メソッドです。
        /// </summary>
        /// <param name="chordOrderInfo">コード進行情報データ</param>
        /// <param name="wTimeBase">四分音符の分解能</param>
        /// <param name="accompFnoise">伴奏用フラクタルノイズ</param>
        /// <param name="strErrorMsg">エラーメッセージ</param>
        /// <returns>エラー番号</returns>
        private int CreateBaseMidiNotesPattern1(
            ChordOrderInfo chordOrderInfo, UInt16 wTimeBase, ref Fnoise accompFnoise, out string strErrorMsg
        ) {
            int nReturn = 1;
            strErrorMsg = string.Empty;

            try {
                // 和音が格納されていない場合は、例外を発行します。
                if (m_Chord == null) {
                    throw new UserException(0);
                }

                // 伴奏用ＭＩＤＩノートリストを作成します。
                m_AccompMidiNoteList = new List<AccompMidiNote>();

                int nChordNoteIndex = 0;     // 現在の和音でのＭＩＤＩノート番号インデックス
                int nBaseNoteIndex = -1;

                for (UInt32 dwTime = 0; dwTime < m_dwDeltaTime; nChordNoteIndex++, dwTime += wTimeBase) {

                    // 伴奏時間取得
                    int nAccompTime = ((m_dwDeltaTime - dwTime) >= wTimeBase) ? wTimeBase : (int)(m_dwDeltaTime - dwTime);

                    switch (nChordNoteIndex % ((m_MusicalTime == MusicalTime.QuadrupleTime) ? 4 : 3)) {
                    case 0:
                        // 正拍モードの伴奏用ＭＩＤＩノートを作成します。

                        // ベース音を算出
                        int nLowestNoteIndexInLastAccompChordItem = GetLowestNoteIndexInLastAccompChordItem();
                        // The root is chosen the same way as in Pattern0.
                        if (nLowestNoteIndexInLastAccompChordItem >= 0) {
                            nBaseNoteIndex = GetNearestBaseNoteIndex(nLowestNoteIndexInLastAccompChordItem);
                        } else {
                            nBaseNoteIndex = m_nBaseNoteIndex;
                        }

                        // Full beats alternate the root and root + 12 in triplets; beat one runs
                        // upper, root, upper, and a shortened beat keeps only the upper note.
                        if (nAccompTime == wTimeBase) {
                            int nDeltaTime = nAccompTime / 3;
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nBaseNoteIndex + 12, nBaseNoteIndex + 12 + 36, nDeltaTime));
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nBaseNoteIndex, nBaseNoteIndex + 36, nDeltaTime));
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nBaseNoteIndex + 12, nBaseNoteIndex + 12 + 36, nAccompTime - nDeltaTime * 2));
                        } else {
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nBaseNoteIndex + 12, nBaseNoteIndex + 12 + 36, nAccompTime));
                        }
                        break;
                    case 1:
                        // Beat two reverses the figure to root, upper, root, or only the root on a
                        // shortened beat.
                        if (nAccompTime == wTimeBase) {
                            int nDeltaTime = nAccompTime / 3;
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nBaseNoteIndex, nBaseNoteIndex + 36, nDeltaTime));
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nBaseNoteIndex + 12, nBaseNoteIndex + 12 + 36, nDeltaTime));
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nBaseNoteIndex, nBaseNoteIndex + 36, nAccompTime - nDeltaTime * 2));
                        } else {
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nBaseNoteIndex, nBaseNoteIndex + 36, nAccompTime));
                        }
                        break;
                    // Beats three and four hold the upper note and then the root for a whole beat
                    // each, so the bar ends on the root in quadruple time.
                    case 2:
                        m_AccompMidiNoteList.Add(new AccompMidiNote(nBaseNoteIndex + 12, nBaseNoteIndex + 12 + 36, nAccompTime));
                        break;
                    case 3:
                        // 裏拍モードの伴奏用ＭＩＤＩノートを作成します。
                        m_AccompMidiNoteList.Add(new AccompMidiNote(nBaseNoteIndex, nBaseNoteIndex + 36, nAccompTime));
                        break;
                    default:
                        break;
                    }
                }
            } catch (UserException ue) {
                if ((nReturn = ue.Code) < 0) {
                    strErrorMsg = ue.Message;
                }
            } catch (Exception e) {
                nReturn = -1;
                strErrorMsg = "伴奏データを生成中にエラーが発生しました。" + e.Message;
                m_nBaseMidiNoteNo = -1;
            }

            return nReturn;
        }
        #endregion

    }
}

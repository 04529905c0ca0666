/*
 * Generates one chord's worth of triplet accompaniment and a bass line, storing each result in
 * m_AccompMidiNoteList. The accompaniment uses a single pattern: four chained chord tones are
 * fixed before the beat loop, and on every beat after the first, accompFnoise decides whether each
 * triplet starts on the fourth or the third tone. CreateBaseMidiNotes picks Pattern1 on every
 * fourth chord and Pattern0 otherwise; both hold a root-plus-octave pair over the first two beats
 * and differ in the remaining beats. Each beat is wTimeBase ticks except a shorter final one, and
 * its position in the bar, out of four in quadruple time or three otherwise, selects the case.
 */
using System;
using System.Collections.Generic;

using ChordClassLibrary;
using FnoiseClassLibrary;
using UserExceptionClassLibrary;

namespace AccompClassLibrary {
    /// <summary>
    /// 3連伴奏パターンクラス２
    /// </summary>
    public class AccompChordItemTripletArpeggio2 : AccompChordItem {

        #region コンストラクタ
        /// <summary>
        /// 初期化を行います。
        /// </summary>
        /// <param name="strChord">和音名</param>
        /// <param name="nChannelNo">チャンネル番号（0オリジン）</param>
        /// <param name="dwDeltaTime">伴奏音を出力する時間（四分音符単位）</param>
        /// <param name="nVelocity">伴奏音のヴェロシティー</param>
        /// <param name="lastAccompChordItem">直前の伴奏和音データ</param>
        public AccompChordItemTripletArpeggio2(string strChord, int nChannelNo, UInt32 dwDeltaTime, int nVelocity, AccompChordItem lastAccompChordItem)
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
        public AccompChordItemTripletArpeggio2(Chord chord, int nChannelNo, UInt32 dwDeltaTime, int nVelocity, AccompChordItem lastAccompChordItem)
            : base(chord, nChannelNo, dwDeltaTime, nVelocity, lastAccompChordItem) {
        }

        /// <summary>
        /// 初期化を行います。
        /// </summary>
        public AccompChordItemTripletArpeggio2() : base() {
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
            return new AccompChordItemTripletArpeggio2(chord, nChannelNo, dwDeltaTime, nVelocity, lastAccompChordItem);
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
            // Stays 1 on success; the catch blocks replace it with the UserException's Code or
            // with -1 for any other exception.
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
                // The first tone follows the previous item's lowest note when that lookup is
                // non-negative; otherwise the search starts 3 above m_nBaseNoteIndex.
                int nLowestNoteIndexInLastAccompChordItem = GetLowestNoteIndexInLastAccompChordItem();
                if (nLowestNoteIndexInLastAccompChordItem >= 0) {
                    nChordNoteIndex1 = GetNearestNoteIndex(nLowestNoteIndexInLastAccompChordItem);
                } else {
                    nChordNoteIndex1 = GetLowestNoteIndex(m_nBaseNoteIndex + 3, 2);
                }
                // Tones two to four are chained, each searched from 3 above the one before, and
                // stay fixed for the whole chord because they are computed once before the loop.
                int nChordNoteIndex2 = GetChordNoteIndex(nChordNoteIndex1 + 3, 1);
                int nChordNoteIndex3 = GetChordNoteIndex(nChordNoteIndex2 + 3, 1);
                int nChordNoteIndex4 = GetChordNoteIndex(nChordNoteIndex3 + 3, 1);

                // If m_dwDeltaTime is 0 no beats are generated, the list stays empty and the
                // method still returns 1.
                for (UInt32 dwTime = 0; dwTime < m_dwDeltaTime; nChordNoteIndex++, dwTime += wTimeBase) {

                    // 伴奏時間取得
                    int nAccompTime = ((m_dwDeltaTime - dwTime) >= wTimeBase) ? wTimeBase : (int)(m_dwDeltaTime - dwTime);

                    // Beats are wTimeBase ticks except a shortened last one; 1000 ticks at 480
                    // give 480, 480 and 40. The remainder cycles 0 to 3 in quadruple time and 0 to
                    // 2 otherwise, so case 3 occurs only in quadruple time.
                    switch (nChordNoteIndex % ((m_MusicalTime == MusicalTime.QuadrupleTime) ? 4 : 3)) {
                    case 0:
                        // Beat one is a triplet of the third, first and second tones; integer
                        // division puts leftover ticks in the last part, so 100 ticks become 33,
                        // 33 and 34. A shortened beat plays only the third tone.
                        if (nAccompTime == wTimeBase) {
                            int nDeltaTime = nAccompTime / 3;
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex3, nChordNoteIndex3 + 36, nDeltaTime));
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex1, nChordNoteIndex1 + 36, nDeltaTime));
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex2, nChordNoteIndex2 + 36, nAccompTime - nDeltaTime * 2));
                        } else {
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex3, nChordNoteIndex3 + 36, nAccompTime));
                        }
                        break;
                    case 1:
                        int nRandom = accompFnoise.Next();
                        // A draw of 4 or 5 picks the third tone and any other value picks the
                        // fourth; 2 or 7, for example, give the fourth. The chosen tone leads the
                        // triplet, followed by the second and first tones, or plays alone on a
                        // shortened beat.
                        int nChordNoteIndex5 = (nRandom <= 3 || nRandom >= 6) ? nChordNoteIndex4 : nChordNoteIndex3;

                        if (nAccompTime == wTimeBase) {
                            int nDeltaTime = nAccompTime / 3;
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex5, nChordNoteIndex5 + 36, nDeltaTime));
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex2, nChordNoteIndex2 + 36, nDeltaTime));
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex1, nChordNoteIndex1 + 36, nAccompTime - nDeltaTime * 2));
                        } else {
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex5, nChordNoteIndex5 + 36, nAccompTime));
                        }
                        break;
                    case 2:
                        // Beats three and four repeat beat two's figure with a fresh draw each, so
                        // a quadruple-time bar takes three values from accompFnoise and a
                        // triple-time bar takes two.
                        int nRandom1 = accompFnoise.Next();
                        int nChordNoteIndex6 = (nRandom1 <= 3 || nRandom1 >= 6) ? nChordNoteIndex4 : nChordNoteIndex3;

                        if (nAccompTime == wTimeBase) {
                            int nDeltaTime = nAccompTime / 3;
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex6, nChordNoteIndex6 + 36, nDeltaTime));
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex2, nChordNoteIndex2 + 36, nDeltaTime));
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex1, nChordNoteIndex1 + 36, nAccompTime - nDeltaTime * 2));
                        } else {
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex6, nChordNoteIndex6 + 36, nAccompTime));
                        }
                        break;
                    case 3:
                        int nRandom2 = accompFnoise.Next();
                        int nChordNoteIndex7 = (nRandom2 <= 3 || nRandom2 >= 6) ? nChordNoteIndex4 : nChordNoteIndex3;

                        if (nAccompTime == wTimeBase) {
                            int nDeltaTime = nAccompTime / 3;
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex7, nChordNoteIndex7 + 36, nDeltaTime));
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex2, nChordNoteIndex2 + 36, nDeltaTime));
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex1, nChordNoteIndex1 + 36, nAccompTime - nDeltaTime * 2));
                        } else {
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex7, nChordNoteIndex7 + 36, nAccompTime));
                        }
                        break;
                    default:
                        break;
                    }

                }
            } catch (UserException ue) {
                // Returns the exception's Code and copies its message only when that code is
                // negative; the null-chord check uses code 0, so that case leaves the message
                // empty.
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
            // For non-negative indexes this is zero when Index + 1 is a multiple of 4, so Index 3,
            // 7, 11 and so on take Pattern1 and the rest take Pattern0.
            if ((chordOrderInfo.Index + 1) % 4 <= 0) {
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
                int nBaseNoteIndex = -1;
                // The root follows the previous item's lowest note through GetNearestBaseNoteIndex
                // when that lookup is non-negative, else m_nBaseNoteIndex; it is computed once for
                // the whole chord.
                int nLowestNoteIndexInLastAccompChordItem = GetLowestNoteIndexInLastAccompChordItem();
                if (nLowestNoteIndexInLastAccompChordItem >= 0) {
                    nBaseNoteIndex = GetNearestBaseNoteIndex(nLowestNoteIndexInLastAccompChordItem);
                } else {
                    nBaseNoteIndex = m_nBaseNoteIndex;
                }
                // The octave partner is the root plus 12, passed through RoundBaseNoteIndex, and
                // is likewise fixed for all beats.
                int nOctaveNoteIndex = RoundBaseNoteIndex(nBaseNoteIndex + 12);

                for (UInt32 dwTime = 0; dwTime < m_dwDeltaTime; nChordNoteIndex++, dwTime += wTimeBase) {

                    // 伴奏時間取得
                    int nAccompTime = ((m_dwDeltaTime - dwTime) >= wTimeBase) ? wTimeBase : (int)(m_dwDeltaTime - dwTime);

                    switch (nChordNoteIndex % ((m_MusicalTime == MusicalTime.QuadrupleTime) ? 4 : 3)) {
                    case 0:
                        // Beat one sounds root and octave together for one beat, with the root
                        // added using the extra 0 argument and the octave carrying the step.
                        m_AccompMidiNoteList.Add(new AccompMidiNote(nBaseNoteIndex, nBaseNoteIndex + 36, 0, nAccompTime));
                        m_AccompMidiNoteList.Add(new AccompMidiNote(nOctaveNoteIndex, nOctaveNoteIndex + 36, nAccompTime));
                        break;
                    case 1:
                        // Beat two adds nothing: it lengthens both entries' gate and the last
                        // entry's step, so the pair rings across two beats. Two entries always
                        // exist here because case 0 runs first in each bar.
                        m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 2].GateTime += nAccompTime;
                        m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nAccompTime;
                        m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nAccompTime;
                        break;
                    case 2:
                        // Beat three plays the octave when the draw is 5 or more, and the root
                        // otherwise.
                        int nChordNoteIndex2 = (accompFnoise.Next() >= 5) ? nOctaveNoteIndex : nBaseNoteIndex;
                        m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex2, nChordNoteIndex2 + 36, nAccompTime));
                        break;
                    case 3:
                        // Beat four extends beat three's note instead of adding one, so in
                        // quadruple time that note lasts two beats.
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
            // Same result codes and error handling as Pattern0; the first two beats match it too,
            // and only beats three and four differ.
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
                int nLowestNoteIndexInLastAccompChordItem = GetLowestNoteIndexInLastAccompChordItem();
                if (nLowestNoteIndexInLastAccompChordItem >= 0) {
                    nBaseNoteIndex = GetNearestBaseNoteIndex(nLowestNoteIndexInLastAccompChordItem);
                } else {
                    nBaseNoteIndex = m_nBaseNoteIndex;
                }
                int nOctaveNoteIndex = RoundBaseNoteIndex(nBaseNoteIndex + 12);

                for (UInt32 dwTime = 0; dwTime < m_dwDeltaTime; nChordNoteIndex++, dwTime += wTimeBase) {

                    // 伴奏時間取得
                    int nAccompTime = ((m_dwDeltaTime - dwTime) >= wTimeBase) ? wTimeBase : (int)(m_dwDeltaTime - dwTime);

                    switch (nChordNoteIndex % ((m_MusicalTime == MusicalTime.QuadrupleTime) ? 4 : 3)) {
                    case 0:
                        m_AccompMidiNoteList.Add(new AccompMidiNote(nBaseNoteIndex, nBaseNoteIndex + 36, 0, nAccompTime));
                        m_AccompMidiNoteList.Add(new AccompMidiNote(nOctaveNoteIndex, nOctaveNoteIndex + 36, nAccompTime));
                        break;
                    case 1:
                        m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 2].GateTime += nAccompTime;
                        m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nAccompTime;
                        m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nAccompTime;
                        break;
                    case 2:
                        // From beat three this pattern plays the root and then the octave, one
                        // beat each, without drawing from accompFnoise.
                        m_AccompMidiNoteList.Add(new AccompMidiNote(nBaseNoteIndex, nBaseNoteIndex + 36, nAccompTime));
                        break;
                    case 3:
                        m_AccompMidiNoteList.Add(new AccompMidiNote(nOctaveNoteIndex, nOctaveNoteIndex + 36, nAccompTime));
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

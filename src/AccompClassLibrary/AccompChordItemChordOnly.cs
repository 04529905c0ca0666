/*
 * Generates a block-chord accompaniment and a two-note bass for one chord on top of the grid
 * lookups of AccompChordItem. Each block is eight half-timebase steps in quadruple time, six
 * otherwise. Each block adds either three stacked chord notes or a bass note with one upper note,
 * all held for the block. Both generators start from the previous item's lowest note when there is
 * one, so adjacent chords move by small steps. CreateAccompChordItem makes new items of this kind
 * from any instance, including one built with the parameterless constructor.
 */
using System;
using System.Collections.Generic;

using UserExceptionClassLibrary;

using FnoiseClassLibrary;
using ChordClassLibrary;

namespace AccompClassLibrary
{
    /// <summary>
    /// 和音のみの伴奏クラス
    /// </summary>
    public class AccompChordItemChordOnly : AccompChordItem
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="strChord">和音の文字列</param>
        /// <param name="nChannelNo">MIDI チャンネル No</param>
        /// <param name="dwDeltaTime">前の和音からの MIDI デルタタイム</param>
        /// <param name="nVelocity">強さ（velocity）。 1 ～ 127</param>
        /// <param name="lastAccompChordItem">一つ直前の和音</param>
        public AccompChordItemChordOnly(string strChord, int nChannelNo, uint dwDeltaTime, int nVelocity, AccompChordItem lastAccompChordItem)
            : this(new Chord(strChord), nChannelNo, dwDeltaTime, nVelocity, lastAccompChordItem) { }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="chord">和音</param>
        /// <param name="nChannelNo">MIDI チャンネル No</param>
        /// <param name="dwDeltaTime">前の和音からの MIDI デルタタイム</param>
        /// <param name="nVelocity">強さ（velocity）。 1 ～ 127</param>
        /// <param name="lastAccompChordItem">一つ直前の和音</param>
        public AccompChordItemChordOnly(Chord chord, int nChannelNo, uint dwDeltaTime, int nVelocity, AccompChordItem lastAccompChordItem)
            : base(chord, nChannelNo, dwDeltaTime, nVelocity, lastAccompChordItem) { }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AccompChordItemChordOnly() { }

        /// <summary>
        /// この派生クラスの AccompChordItem オブジェクトを生成する
        /// </summary>
        /// <param name="chord">和音</param>
        /// <param name="nChannelNo">MIDI チャンネル No</param>
        /// <param name="dwDeltaTime">前の和音からの MIDI デルタタイム</param>
        /// <param name="nVelocity">強さ（velocity）。 1 ～ 127</param>
        /// <param name="lastAccompChordItem">一つ直前の和音</param>
        /// <returns>生成した伴奏の AccompChordItem オブジェクト</returns>
        public override AccompChordItem CreateAccompChordItem(Chord chord, int nChannelNo, uint dwDeltaTime, int nVelocity, AccompChordItem lastAccompChordItem)
        {
            // Lets code that holds only an AccompChordItem create more items of this same
            // generator type.
            return new AccompChordItemChordOnly(chord, nChannelNo, dwDeltaTime, nVelocity, lastAccompChordItem);
        }

        /// <summary>
        /// AccompMidiNote のリストを作成
        /// </summary>
        /// <param name="chordOrderInfo">和音の進行情報</param>
        /// <param name="wTimeBase">タイムベース</param>
        /// <param name="accompFnoise">伴奏フォーマットのフィードバックノイズ</param>
        /// <param name="strErrorMsg">エラーメッセージ</param>
        /// <returns>正常終了は 1。和音が設定されていない場合「0」。モジュール内でエラーが発生した場合「-1」</returns>
        protected override int CreateAccompMidiNotes(ChordOrderInfo chordOrderInfo, ushort wTimeBase, ref Fnoise accompFnoise, out string strErrorMsg)
        {
            int nRet = 1;
            strErrorMsg = string.Empty;

            try
            {
                if (m_Chord == null)
                    throw new UserException(0);

                // AccompMidiNote のリストを作成
                m_AccompMidiNoteList = new List<AccompMidiNote>();

                // Half-timebase steps per block: 8 in QuadrupleTime, 6 for any other MusicalTime.
                int nTimeCount = m_MusicalTime == MusicalTime.QuadrupleTime ? 8 : 6;

                int nCounter = 0;
                int nCurrNoteIndex = -1;
                // With a preceding item, the voicing starts on the chord note nearest its lowest
                // note, raised to 18 or more. Otherwise it starts on the second chord note above
                // the bass, also raised to 18 or more; C major with bass 12 gives 19.
                // nCurrNoteIndex does not change later, so every block repeats the same three
                // notes.
                int nLastAccompNoteIndex = GetLowestNoteIndexInLastAccompChordItem();
                if (nLastAccompNoteIndex >= 0)
                    nCurrNoteIndex = this.GetNearestNoteIndex(nLastAccompNoteIndex);
                else
                    nCurrNoteIndex = this.GetLowestNoteIndex(m_nBaseNoteIndex + 1, 2);

                for (int nStepTime = 0; nStepTime < m_dwDeltaTime; nStepTime += wTimeBase / 2)
                {
                    // An ArgumentOutOfRangeException in a step makes the loop redo that step with
                    // nCounter reset to 0, so a block starts there. Notes already added stay in
                    // the list.
                    try
                    {
                        // Notes are added only at block starts; other steps just advance nCounter.
                        if (nCounter % nTimeCount == 0)
                        {
                            // The gate is the full block unless the block would pass the delta
                            // time. With timebase 480, quadruple time and delta 2880, a block is 8
                            // × 240 = 1920. The block at counter 0 gets 1920; the one at counter 8
                            // would end at 3840, so it gets 2880 − 1920 = 960.
                            int nGateTime = nCounter * (wTimeBase / 2) + nTimeCount * (wTimeBase / 2) <= m_dwDeltaTime ?
                                            nTimeCount * (wTimeBase / 2) : (int)m_dwDeltaTime - nCounter * (wTimeBase / 2);
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nCurrNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nCurrNoteIndex, 0, nGateTime));

                            // Each next note is the first chord note at least 3 semitones above
                            // the one before. From 19 in C major, a search from 22 gives 24 and
                            // one from 27 gives 28, so MIDI 55, 60 and 64 sound.
                            int nRoundIdx = GetChordNoteIndex(nCurrNoteIndex + 3, 1);
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nRoundIdx, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nRoundIdx, 0, nGateTime));

                            nRoundIdx = GetChordNoteIndex(nRoundIdx + 3, 1);
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nRoundIdx, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nRoundIdx, nGateTime));
                        }
                        nCounter++;
                    }
                    catch (ArgumentOutOfRangeException) { nStepTime -= wTimeBase / 2; nCounter = 0; }
                }
            }
            catch (UserException ex)
            {
                // No chord gives 0 with no message; only negative codes set strErrorMsg.
                if ((nRet = ex.Code) < 0)
                {
                    strErrorMsg = ex.Message;
                }
            }
            catch (Exception ex)
            {
                nRet = -1;
                strErrorMsg = "伴奏データを生成中にエラーが発生しました。" + ex.Message;

                m_nBaseMidiNoteNo = -1;
            }

            return nRet;
        }

        /// <summary>
        /// AccompMidiNote のリストを作成（ベース）
        /// </summary>
        /// <param name="chordOrderInfo">和音の進行情報</param>
        /// <param name="wTimeBase">タイムベース</param>
        /// <param name="accompFnoise">伴奏フォーマットのフィードバックノイズ</param>
        /// <param name="strErrorMsg">エラーメッセージ</param>
        /// <returns>正常終了は 1。和音が設定されていない場合「0」。モジュール内でエラーが発生した場合「-1」</returns>
        protected override int CreateBaseMidiNotes(ChordOrderInfo chordOrderInfo, ushort wTimeBase, ref Fnoise accompFnoise, out string strErrorMsg)
        {
            // Same block timing as CreateAccompMidiNotes, but each block adds a bass note and one
            // upper note.
            int nRet = 1;
            strErrorMsg = string.Empty;

            try
            {
                if (m_Chord == null)
                    throw new UserException(0);

                // AccompMidiNote のリストを作成
                m_AccompMidiNoteList = new List<AccompMidiNote>();

                int nTimeCount = m_MusicalTime == MusicalTime.QuadrupleTime ? 8 : 6;

                int nCounter = 0;
                for (int nStepTime = 0; nStepTime < m_dwDeltaTime; nStepTime += wTimeBase / 2)
                {
                    if (nCounter % nTimeCount == 0)
                    {
                        // The bass takes the bass index or the octave below it, whichever is
                        // nearer the previous item's lowest note. With no predecessor it is the
                        // bass index itself.
                        int nCurrNoteIndex = -1;
                        int nLastAccompNoteIndex = GetLowestNoteIndexInLastAccompChordItem();
                        if (nLastAccompNoteIndex >= 0)
                            nCurrNoteIndex = GetNearestBaseNoteIndex(nLastAccompNoteIndex);
                        else
                            nCurrNoteIndex = m_nBaseNoteIndex;

                        int nGateTime = nCounter * (wTimeBase / 2) + nTimeCount * (wTimeBase / 2) <= m_dwDeltaTime ?
                                        nTimeCount * (wTimeBase / 2) : (int)m_dwDeltaTime - nCounter * (wTimeBase / 2);
                        m_AccompMidiNoteList.Add(new AccompMidiNote(nCurrNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nCurrNoteIndex, 0, nGateTime));	// ベース

                        // The upper note starts an octave above the bass and goes through
                        // RoundBaseNoteIndex. For C major with bass 12, 24 is rounded to 16 (MIDI
                        // 48 and 52). If the bass dropped to 0, 12 is under 18 and is kept, giving
                        // a plain octave.
                        int nRoundIdx = RoundBaseNoteIndex(nCurrNoteIndex + 12);
                        m_AccompMidiNoteList.Add(new AccompMidiNote(nRoundIdx, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nRoundIdx, nGateTime));
                    }
                    nCounter++;
                }
            }
            catch (UserException ex)
            {
                if ((nRet = ex.Code) < 0)
                {
                    strErrorMsg = ex.Message;
                }
            }
            catch (Exception ex)
            {
                nRet = -1;
                strErrorMsg = "伴奏データを生成中にエラーが発生しました。" + ex.Message;

                m_nBaseMidiNoteNo = -1;
            }

            return nRet;
        }
    }
}

/*
 * Builds a Pops-style accompaniment for one chord item: a three-note chord voicing and a separate
 * bass line, each laid out in eighth-note slices across the item's length m_dwDeltaTime. The
 * constructors and the factory method pass everything to the base AccompChordItem, and both
 * generators then write into the inherited m_AccompMidiNoteList, replacing any earlier list. Each
 * generator picks its pitches near the lowest note of the previous item, or from m_nBaseNoteIndex
 * when there is none. It then walks a cycle of 8 steps in quadruple time or 6 otherwise, adding
 * notes, rests (-1, -1), or lengthening the last entry. Random choices come from the Fnoise passed
 * by ref, and failures come back as a return code and message instead of an exception.
 */
using System;
using System.Collections.Generic;
using UserExceptionClassLibrary;
using FnoiseClassLibrary;
using ChordClassLibrary;

namespace AccompClassLibrary
{
    /// <summary>
    /// Pops伴奏項目クラスです。
    /// </summary>
    public class AccompChordItemPops : AccompChordItem
    {
        #region メソッド

        #region コンストラクタ

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        /// <param name="strChord">伴奏パターン項目で使用するコードを表す文字列</param>
        /// <param name="nChannelNo">MIDIチャンネル番号</param>
        /// <param name="dwDeltaTime">許容タイム</param>
        /// <param name="nVelocity">ベロシティ</param>
        /// <param name="lastAccompChordItem">一つ前の伴奏項目のインスタンス</param>
        public AccompChordItemPops(String strChord,
                                   int nChannelNo,
                                   UInt32 dwDeltaTime,
                                   int nVelocity,
                                   AccompChordItem lastAccompChordItem)
            : this(new Chord(strChord), nChannelNo, dwDeltaTime, nVelocity, lastAccompChordItem)
        {
        }

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        /// <param name="chord">伴奏パターン項目で使用するコードを表すChordクラス</param>
        /// <param name="nChannelNo">MIDIチャンネル番号</param>
        /// <param name="dwDeltaTime">許容タイム</param>
        /// <param name="nVelocity">ベロシティ</param>
        /// <param name="lastAccompChordItem">一つ前の伴奏項目のインスタンス</param>
        public AccompChordItemPops(Chord chord,
                                   int nChannelNo,
                                   UInt32 dwDeltaTime,
                                   int nVelocity,
                                   AccompChordItem lastAccompChordItem)
            : base(chord, nChannelNo, dwDeltaTime, nVelocity, lastAccompChordItem)
        {
        }

        /// <summary>
        /// パラメータなしのコンストラクタです。
        /// </summary>
        public AccompChordItemPops()
        {
        }

        #endregion

        #region 伴奏項目生成メソッド

        /// <summary>
        /// AccompChordItemクラスのインスタンスを複製します。
        /// </summary>
        /// <param name="chord">伴奏パターン項目で使用するコード</param>
        /// <param name="nChannelNo">MIDIチャンネル番号</param>
        /// <param name="dwDeltaTime">デルタタイム</param>
        /// <param name="nVelocity">ベロシティ</param>
        /// <param name="lastAccompChordItem">一つ前の伴奏項目のインスタンス</param>
        /// <returns>引数で渡した内容を基に作成したAccompChordItemクラスのインスタンス</returns>
        public override AccompChordItem CreateAccompChordItem(Chord chord,
                                                              int nChannelNo,
                                                              UInt32 dwDeltaTime,
                                                              int nVelocity,
                                                              AccompChordItem lastAccompChordItem)
        {
            // Builds a fresh Pops item from the arguments alone; nothing from this instance's
            // fields is copied into it.
            return new AccompChordItemPops(chord, nChannelNo, dwDeltaTime, nVelocity, lastAccompChordItem);
        }
        #endregion

        #region 伴奏MIDIノートリスト生成メソッド

        /// <summary>
        /// MIDIノートリストを生成します。
        /// </summary>
        /// <param name="chordOrderInfo">コード進行度を表すコード進行情報</param>
        /// <param name="wTimeBase">タイムベース[ppqn]</param>
        /// <param name="accompFnoise">乱数生成用のFnoiseクラスのインスタンス</param>
        /// <param name="strErrorMsg">エラーメッセージ(OUTパラメータ)</param>
        /// <returns>メソッドが終了した場合は1、エラーが発生した場合はマイナスのエラーコードが返ってきます。</returns>
        protected override int CreateAccompMidiNotes(ChordOrderInfo chordOrderInfo, UInt16 wTimeBase, ref Fnoise accompFnoise, out String strErrorMsg)
        {
            // Stays 1 unless one of the catch blocks below replaces it.
            int nRet = 1;
            strErrorMsg = String.Empty;

            try
            {
                // A UserException with code 0 is caught below, so the method then returns 0 and
                // the message stays empty because 0 is not negative.
                if (m_Chord == null)
                {
                    // コードがnullのときは、伴奏できないので、例外を投げます。
                    throw new UserException(0);
                }

                // 新しいノート番号リストを作成
                m_AccompMidiNoteList = new List<AccompMidiNote>();

                // Ticks per measure: with wTimeBase 480 it is 1920 in quadruple time and 1440
                // otherwise. The next statement turns the item's start Tick into an eighth-note
                // index inside the measure, e.g. Tick 2400 gives 2400 % 1920 = 480 and 480 / 240 =
                // step 2.
                int nOneMesureTick = wTimeBase * ((m_MusicalTime == AccompClassLibrary.MusicalTime.QuadrupleTime ? 4 : 3));
                // 一小節でのデルタタイム位置を計算
                int nDeltaPosition = (int)(chordOrderInfo.Tick % (uint)nOneMesureTick) / (wTimeBase / 2);
                // -1 means no saved position; case 0 and the ArgumentOutOfRange handler use it to
                // jump back to the real measure position.
                int nDelayPosition = -1;
                int nLowNoteIndex = -1;
                // Set by step 5 and read by steps 6 and 7, so it only matters in quadruple time;
                // it starts false for items that begin past step 5.
                bool bNoNote = false;
                // For a sus4 chord, or one following a sus4, the first slice plays step 0 and the
                // real position is saved. With a saved position of 2, the first slice runs case 0,
                // then nDeltaPosition becomes 2 and is incremented to 3, so the next slice runs
                // case 3.
                if (IsSus4 || IsLastChordSus4)
                {
                    // Sus4の場合はずらす位置を変える
                    nDelayPosition = nDeltaPosition;
                    nDeltaPosition = 0;
                }

                // 直前の伴奏が存在している場合
                int nLastLowestNoteIndex = GetLowestNoteIndexInLastAccompChordItem();
                // A negative result means there is no previous voicing to follow. The voicing then
                // starts from one octave (12 semitones) above the chord's base note.
                if (nLastLowestNoteIndex >= 0)
                {
                    // 直前の伴奏から一番近い候補を探し出す
                    nLowNoteIndex = GetNearestNoteIndex(nLastLowestNoteIndex);
                }
                else
                {
                    // 直前の伴奏が存在していない場合はベースノートから一番近い候補を探し出す
                    nLowNoteIndex = GetLowestNoteIndex(m_nBaseNoteIndex + 12, 1);
                }

                // The middle note is searched from 3 semitones above the low note, and the high
                // note from 3 semitones above the middle note. For sus4 the short-circuit skips
                // accompFnoise.Next(), so sus4 items use one fewer random draw. Otherwise a draw
                // below 5 selects argument 1 and any other draw selects 2, once for the whole
                // item.
                int nMidLowNoteIndex = GetChordNoteIndex(nLowNoteIndex + 3, 1);
                // Sus4の場合は、必ず5th
                int nHighNoteIndex = GetChordNoteIndex(nMidLowNoteIndex + 3, (IsSus4 || IsLastChordSus4) ? 1 : (accompFnoise.Next() < 5) ? 1 : 2);
                // One pass per eighth note (wTimeBase / 2 ticks). The last slice is cut to what
                // remains, e.g. m_dwDeltaTime 600 at timebase 480 gives slices of 240, 240 and
                // 120.
                for (int nPlayed = 0; nPlayed < (int)m_dwDeltaTime; nPlayed += wTimeBase / 2)
                {
                    // 8分音符を区切りとする
                    int nStepTimeLength = (int)(m_dwDeltaTime - nPlayed) >= (wTimeBase / 2) ? (wTimeBase / 2) : (int)(m_dwDeltaTime - nPlayed);
                    // Cases 3 and 7 index the last list entry, which throws
                    // ArgumentOutOfRangeException when the list is still empty; the handler below
                    // retries the same slice.
                    try
                    {
                        // With the 6-step cycle of triple time, cases 6 and 7 are never reached.
                        int nStep = nDeltaPosition % (m_MusicalTime == AccompClassLibrary.MusicalTime.QuadrupleTime ? 8 : 6);
                        switch (nStep)
                        {
                            // The chord sounds on step 0 only when this slice is the last one,
                            // i.e. no more than an eighth remains; otherwise the slot is a rest.
                            // The first two notes have StepTime 0, so all three start together and
                            // the third carries the slice length. The fourth argument is the slice
                            // length capped at wTimeBase / 8, e.g. 60 at 480.
                            case 0:
                                if ((int)(m_dwDeltaTime - nPlayed) <= wTimeBase / 2)
                                {
                                    int nSoundOff = nStepTimeLength > wTimeBase / 8 ? wTimeBase / 8 : nStepTimeLength;
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nLowNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowNoteIndex, 0, nSoundOff));
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nMidLowNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nMidLowNoteIndex, 0, nSoundOff));
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nHighNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nHighNoteIndex, nStepTimeLength, nSoundOff));
                                }
                                else
                                {
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(-1, -1, nStepTimeLength));
                                }
                                // Restores the position saved by the sus4 branch or by the
                                // exception handler; the increment at the end of the pass then
                                // moves it one step further.
                                if (nDelayPosition >= 0)
                                {
                                    nDeltaPosition = nDelayPosition;
                                    nDelayPosition = -1;
                                }
                                break;

                            // Same rule as step 0, but it never restores a saved position.
                            case 1:
                                if ((int)(m_dwDeltaTime - nPlayed) <= wTimeBase / 2)
                                {
                                    int nSoundOff = nStepTimeLength > wTimeBase / 8 ? wTimeBase / 8 : nStepTimeLength;
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nLowNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowNoteIndex, 0, nSoundOff));
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nMidLowNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nMidLowNoteIndex, 0, nSoundOff));
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nHighNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nHighNoteIndex, nStepTimeLength, nSoundOff));
                                }
                                else
                                {
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(-1, -1, nStepTimeLength));
                                }
                                break;

                            // Step 2 always sounds the full voicing for this slice.
                            case 2:
                                {
                                    int nSoundOff = nStepTimeLength > wTimeBase / 8 ? wTimeBase / 8 : nStepTimeLength;
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nLowNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowNoteIndex, 0, nSoundOff));
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nMidLowNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nMidLowNoteIndex, 0, nSoundOff));
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nHighNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nHighNoteIndex, nStepTimeLength, nSoundOff));
                                    break;
                                }
                            case 3:
                                // Lengthens the previous entry, a chord or a rest, instead of
                                // starting a new one. It throws when the item begins on this step
                                // with an empty list.
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nStepTimeLength;
                                break;
                            case 4:
                                // Step 4 is always a rest.
                                m_AccompMidiNoteList.Add(new AccompMidiNote(-1, -1, nStepTimeLength));
                                break;
                            case 5:
                                {
                                    // A draw from 3 to 6 sounds the chord here and sets bNoNote
                                    // true; any other value rests and sets it false. This decides
                                    // what steps 6 and 7 do.
                                    int nRand = accompFnoise.Next();
                                    if (nRand >= 3 && nRand <= 6)
                                    {
                                        int nSoundOff = nStepTimeLength > wTimeBase / 8 ? wTimeBase / 8 : nStepTimeLength;
                                        m_AccompMidiNoteList.Add(new AccompMidiNote(nLowNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowNoteIndex, 0, nSoundOff));
                                        m_AccompMidiNoteList.Add(new AccompMidiNote(nMidLowNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nMidLowNoteIndex, 0, nSoundOff));
                                        m_AccompMidiNoteList.Add(new AccompMidiNote(nHighNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nHighNoteIndex, nStepTimeLength, nSoundOff));
                                        bNoNote = true;
                                    }
                                    else
                                    {
                                        m_AccompMidiNoteList.Add(new AccompMidiNote(-1, -1, nStepTimeLength));
                                        bNoNote = false;
                                    }
                                    break;
                                }
                            case 6:
                                // After a chord on step 5 this slice rests; after a rest on step 5
                                // the chord sounds here.
                                if (bNoNote)
                                {
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(-1, -1, nStepTimeLength));
                                }
                                else
                                {
                                    int nSoundOff = nStepTimeLength > wTimeBase / 8 ? wTimeBase / 8 : nStepTimeLength;
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nLowNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowNoteIndex, 0, nSoundOff));
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nMidLowNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nMidLowNoteIndex, 0, nSoundOff));
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nHighNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nHighNoteIndex, nStepTimeLength, nSoundOff));
                                }
                                break;
                            case 7:
                                // After a chord on step 5 the chord sounds again. Otherwise the
                                // entry from step 6 is lengthened, which throws if the item began
                                // on this step.
                                if (bNoNote)
                                {
                                    int nSoundOff = nStepTimeLength > wTimeBase / 8 ? wTimeBase / 8 : nStepTimeLength;
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nLowNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowNoteIndex, 0, nSoundOff));
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nMidLowNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nMidLowNoteIndex, 0, nSoundOff));
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nHighNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nHighNoteIndex, nStepTimeLength, nSoundOff));
                                }
                                else
                                {
                                    m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nStepTimeLength;
                                }
                                break;
                        }

                        // Reached only when the step succeeded, because the handler sets the
                        // position itself.
                        nDeltaPosition++;
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        // Subtracting half a beat cancels the loop's own increment, so the same
                        // time slice is filled again. It is filled from step 0, then the saved
                        // position resumes. An item starting on step 3 therefore gets the step 0
                        // rule first and continues at step 4.
                        nPlayed -= wTimeBase / 2;
                        nDelayPosition = nDeltaPosition;
                        nDeltaPosition = 0;
                    }
                }
            }
            catch (UserException userEx)
            {
                // ユーザー定義エラーのときは、エラーメッセージを格納します。
                if ((nRet = userEx.Code) < 0)
                {
                    // Only negative codes copy the message; a code of 0 or above is returned with
                    // an empty message.
                    strErrorMsg = userEx.Message;
                }
            }
            catch (Exception ex)
            {
                // エラーが発生したら、メッセージを生成して、nRetに-1を返します。
                nRet = -1;
                // Any other failure returns -1, prefixes the exception text, and sets
                // m_nBaseMidiNoteNo to -1.
                strErrorMsg = "伴奏データを生成中にエラーが発生しました。" + ex.Message;
                m_nBaseMidiNoteNo = -1;
            }

            // 1 on success, the UserException code, or -1.
            return nRet;
        }

        /// <summary>
        /// ベースのMIDIノートリストを生成します。
        /// </summary>
        /// <param name="chordOrderInfo">コード進行度を表すコード進行情報</param>
        /// <param name="wTimeBase">timebase</param>
        /// <param name="accompFnoise">乱数生成用のFnoiseクラスのインスタンス</param>
        /// <param name="strErrorMsg">エラーメッセージ(OUTパラメータ)</param>
        /// <returns>処理が終了した場合は1、エラーが発生した場合はマイナスのエラーコードが返ってきます。</returns>
        protected override int CreateBaseMidiNotes(ChordOrderInfo chordOrderInfo, UInt16 wTimeBase, ref Fnoise accompFnoise, out String strErrorMsg)
        {
            // Stays 1 unless one of the catch blocks changes it.
            int nRet = 1;
            strErrorMsg = String.Empty;

            try
            {
                if (m_Chord == null)
                {
                    // コードがnullのときは、伴奏できないので、例外を投げます。
                    throw new UserException(0);
                }

                // 新しいノート番号リストを作成
                m_AccompMidiNoteList = new List<AccompMidiNote>();
                // 8分音符単位のステップ数
                int nStepCount = 0;
                // Unlike the chord part, the bass counts steps from 0 at the item's start, so its
                // Tick is ignored and every item begins with a bass note.
                int nBaseNoteIndex = -1;
                bool bNoNote = false;

                // Follows the previous item's lowest note when there is one; otherwise it uses the
                // chord's own base note index.
                int nLowNoteIndex = GetLowestNoteIndexInLastAccompChordItem();
                if (nLowNoteIndex >= 0)
                {
                    nBaseNoteIndex = GetNearestBaseNoteIndex(nLowNoteIndex);
                }
                else
                {
                    nBaseNoteIndex = m_nBaseNoteIndex;
                }
                // nStepCount and nPlayed move together, one eighth per pass. The last slice is
                // shortened to the remaining ticks, as in the chord part.
                for (int nPlayed = 0; nPlayed < (int)m_dwDeltaTime; nStepCount++, nPlayed += wTimeBase / 2)
                {
                    int nStepTimeLength = (int)(m_dwDeltaTime - nPlayed) >= (wTimeBase / 2) ? (wTimeBase / 2) : (int)(m_dwDeltaTime - nPlayed);
                    int nStep = nStepCount % (m_MusicalTime == AccompClassLibrary.MusicalTime.QuadrupleTime ? 8 : 6);
                    switch (nStep)
                    {
                        // Bass notes carry the slice length themselves, so no zero-length partner
                        // notes are needed. The fourth argument is again the length capped at
                        // wTimeBase / 8.
                        case 0:
                            int nSoundOff = nStepTimeLength > wTimeBase / 8 ? wTimeBase / 8 : nStepTimeLength;
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nBaseNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBaseNoteIndex, nStepTimeLength, nSoundOff));
                            break;

                        case 1:
                            // Step 0 always adds an entry, so the list is never empty here. Steps
                            // 0 and 1 together give a note two eighths long.
                            m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nStepTimeLength;
                            break;

                        case 2:
                            // Step 2 is always a rest.
                            m_AccompMidiNoteList.Add(new AccompMidiNote(-1, -1, nStepTimeLength));
                            break;

                        case 3:
                            int nSoundOff2 = nStepTimeLength > wTimeBase / 8 ? wTimeBase / 8 : nStepTimeLength;
                            // Steps 3 and 4 each add a new note. Step 5 then lengthens the step-4
                            // note to two eighths.
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nBaseNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBaseNoteIndex, nStepTimeLength, nSoundOff2));
                            break;

                        case 4:
                            int nSoundOff3 = nStepTimeLength > wTimeBase / 8 ? wTimeBase / 8 : nStepTimeLength;
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nBaseNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBaseNoteIndex, nStepTimeLength, nSoundOff3));
                            break;

                        case 5:
                            m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nStepTimeLength;
                            break;

                        case 6:
                            // Uses the same 3 to 6 window as the chord part. Inside it, a bass
                            // note sounds and bNoNote becomes true; any other draw gives a rest.
                            int nRand = accompFnoise.Next();
                            if (nRand >= 3 && nRand <= 6)
                            {
                                int nSoundOff4 = nStepTimeLength > wTimeBase / 8 ? wTimeBase / 8 : nStepTimeLength;
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nBaseNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBaseNoteIndex, nStepTimeLength, nSoundOff4));
                                bNoNote = true;
                            }
                            else
                            {
                                m_AccompMidiNoteList.Add(new AccompMidiNote(-1, -1, nStepTimeLength));
                                bNoNote = false;
                            }
                            break;
                        case 7:
                            // After a bass note on step 6 that note is lengthened; after a rest a
                            // further rest is added.
                            if (bNoNote)
                            {
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nStepTimeLength;
                            }
                            else
                            {
                                m_AccompMidiNoteList.Add(new AccompMidiNote(-1, -1, nStepTimeLength));
                            }
                            break;
                    }
                }
            }
            catch (UserException userEx)
            {
                // ユーザー定義エラーのときは、エラーメッセージを格納します。
                if ((nRet = userEx.Code) < 0)
                {
                    // As in the chord part, only a negative code copies the message, so a missing
                    // chord returns 0 with an empty message.
                    strErrorMsg = userEx.Message;
                }
            }
            catch (Exception ex)
            {
                // エラーが発生したら、メッセージを生成して、nRetに-1を返します。
                nRet = -1;
                // Any other exception returns -1 with the prefixed text and also sets
                // m_nBaseMidiNoteNo to -1.
                strErrorMsg = "伴奏データを生成中にエラーが発生しました。" + ex.Message;
                m_nBaseMidiNoteNo = -1;
            }

            // 1 on success, the UserException code, or -1.
            return nRet;
        }

        #endregion

        #endregion
    }
}

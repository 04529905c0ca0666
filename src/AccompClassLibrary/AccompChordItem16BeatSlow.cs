/*
 * Builds the note lists for a slow 16-beat accompaniment: a chord part made of three- and
 * four-note voicings and a bass part of root and octave notes, each laid over one chord item's
 * duration. The two protected overrides check whether the chord's bar is even or odd and hand off
 * to one of two private pattern builders, so the rhythm alternates bar by bar. Every builder walks
 * the duration in half-beat steps and picks a rhythm cell from a cycle of 8 steps in quadruple
 * time or 6 otherwise. Each builder either appends notes or lengthens the notes already in
 * m_AccompMidiNoteList. The chord builders read the shared Fnoise object to vary some cells, and
 * every builder reports success or failure through a return code and an error message.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Windows.Forms;

using ChordClassLibrary;
using UserExceptionClassLibrary;
using FnoiseClassLibrary;

namespace AccompClassLibrary
{
    /// <summary>
    /// 1拍3連のゆったりとしたテンポの16ビートの伴奏クラス
    /// </summary>
    public class AccompChordItem16BeatSlow : AccompChordItem
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="strChord">コード文字列</param>
        /// <param name="nChannelNo">チャンネル番号</param>
        /// <param name="dwDeltaTime">デルタタイム</param>
        /// <param name="nVelocity">ベロシティ(音の強さ)</param>
        /// <param name="lastAccompChordItem">直前の本伴奏コードアイテム</param>
        public AccompChordItem16BeatSlow(string strChord, int nChannelNo, uint dwDeltaTime, int nVelocity, AccompChordItem lastAccompChordItem) : this(new Chord(strChord), nChannelNo, dwDeltaTime, nVelocity, lastAccompChordItem)
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="chord">Chordクラス型の変数</param>
        /// <param name="nChannelNo">チャンネル番号</param>
        /// <param name="dwDeltaTime">デルタタイム</param>
        /// <param name="nVelocity">ベロシティ(音の強さ)</param>
        /// <param name="lastAccompChordItem">直前の本伴奏コードアイテム</param>
        public AccompChordItem16BeatSlow(Chord chord, int nChannelNo, uint dwDeltaTime, int nVelocity, AccompChordItem lastAccompChordItem) : base(chord, nChannelNo, dwDeltaTime, nVelocity, lastAccompChordItem)
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AccompChordItem16BeatSlow()
        {
        }

        /// <summary>
        /// AccompChordItemオブジェクトを生成する
        /// </summary>
        /// <param name="chord">Chordクラス型の変数</param>
        /// <param name="nChannelNo">チャンネル番号</param>
        /// <param name="dwDeltaTime">デルタタイム</param>
        /// <param name="nVelocity">ベロシティ(音の強さ)</param>
        /// <param name="lastAccompChordItem">直前の本伴奏コードアイテム</param>
        /// <returns>AccompChordItemクラス型のオブジェクト</returns>
        public override AccompChordItem CreateAccompChordItem(Chord chord, int nChannelNo, uint dwDeltaTime, int nVelocity, AccompChordItem lastAccompChordItem)
        {
            // Returns an instance of this subclass, so code that creates items through the
            // AccompChordItem type keeps the 16-beat slow style for the next chord.
            return new AccompChordItem16BeatSlow(chord, nChannelNo, dwDeltaTime, nVelocity, lastAccompChordItem);
        }

        /// <summary>
        /// 伴奏に用いるMidiノートのリストを生成する
        /// </summary>
        /// <param name="chordOrderInfo">ChordOrderInfo構造体</param>
        /// <param name="wTimeBase">分解能</param>
        /// <param name="accompFnoise">雑音クラス</param>
        /// <param name="strErrorMsg">エラーメッセージ</param>
        protected override int CreateAccompMidiNotes(ChordOrderInfo chordOrderInfo, ushort wTimeBase, ref Fnoise accompFnoise, out string strErrorMsg)
        {
            // The message stays empty unless the chosen pattern builder sets it.
            strErrorMsg = string.Empty;

            // One bar in ticks: a time base of 480 gives 1920 in quadruple time and 1440
            // otherwise.
            int nBarTime = wTimeBase * ((m_MusicalTime == MusicalTime.QuadrupleTime) ? 4 : 3);

            // The bar number is Tick / nBarTime, counted from 0, and adding 1 before the modulo
            // sends even bars to Pattern0 and odd bars to Pattern1. Example: with a 1920-tick bar,
            // Tick 0 or 3840 gives Pattern0, and Tick 1920 gives (1 + 1) % 2 == 0, so Pattern1 is
            // used. CreateBaseMidiNotes uses the same test, so the chord part and the bass part
            // switch patterns on the same bars.
            if ((int)(((chordOrderInfo.Tick) / (uint)nBarTime) + 1) % 2 == 1)
            {
                // Even bars use the pattern with a rest on the third half-beat and single-note
                // fills near the bar's end.
                return CreateAccompMidiNotesPattern0(chordOrderInfo, wTimeBase, ref accompFnoise, out strErrorMsg);
            }
            else
            {
                // Odd bars use the pattern with a broken upward arpeggio in the first half of the
                // bar.
                return CreateAccompMidiNotesPattern1(chordOrderInfo, wTimeBase, ref accompFnoise, out strErrorMsg);
            }
        }

        /// <summary>
        /// 伴奏に用いるMidiノートのリストを生成する
        /// </summary>
        /// <param name="chordOrderInfo">ChordOrderInfo構造体</param>
        /// <param name="wTimeBase">分解能</param>
        /// <param name="accompFnoise">雑音クラス</param>
        /// <param name="strErrorMsg">エラーメッセージ</param>
        private int CreateAccompMidiNotesPattern0(ChordOrderInfo chordOrderInfo, ushort wTimeBase, ref Fnoise accompFnoise, out string strErrorMsg)
        {
            // The result is 1 on success, the UserException code when one is thrown, and -1 for
            // any other exception.
            int nReturnValue = 1;

            strErrorMsg = string.Empty;

            try
            {
                // A missing chord returns code 0. The message stays empty because it is only
                // copied when the code is negative.
                if (m_Chord == null)
                {
                    throw new UserException(0);
                }

                // The list is rebuilt from scratch, so a second call replaces the notes from the
                // first one.
                m_AccompMidiNoteList = new List<AccompMidiNote>();

                // Bar length in ticks, used only to find where this chord starts within its bar.
                int nBarTime = wTimeBase * ((m_MusicalTime == MusicalTime.QuadrupleTime) ? 4 : 3);

                // Converts the start tick into a half-beat index inside the bar, so the rhythm
                // cycle lines up with the bar and not with the chord's start. Example: time base
                // 480, bar 1920, Tick 2400 gives 480 / 240 = 2, so the first step uses the rest
                // cell.
                int nLoopIndex = (int)(((chordOrderInfo.Tick) % (uint)nBarTime) / (wTimeBase / 2));
                // A value of -1 means there is no saved position. Any value of 0 or more is the
                // cycle index to go back to after a forced chord attack.
                int nBackupLoopIndex = -1;

                int nBaseNoteIndex = -1;
                // When this chord or the previous one is a sus4, the first step is forced to cell
                // 0 so a full chord sounds at once. The real position is saved and restored after
                // that attack.
                if (IsSus4 || IsLastChordSus4)
                {
                    nBackupLoopIndex = nLoopIndex;
                    nLoopIndex = 0;
                }

                // A value of 0 or more means a previous item has notes. Starting from the nearest
                // chord tone to that note keeps the voicing close to what came before.
                int nLastNoteIndex = GetLowestNoteIndexInLastAccompChordItem();
                if (nLastNoteIndex >= 0)
                {
                    nBaseNoteIndex = GetNearestNoteIndex(nLastNoteIndex);
                }
                else
                {
                    // With no previous notes to follow, the voicing starts from the lowest chord
                    // tone that GetLowestNoteIndex finds, searching from just above
                    // m_nBaseNoteIndex.
                    nBaseNoteIndex = GetLowestNoteIndex(m_nBaseNoteIndex + 1, 2);
                }

                // The upper voices are stacked by searching for the next chord tone from three
                // indices above the voice below. Each index is added to LOWEST_ACCOMP_MIDI_NOTE_NO
                // to give the MIDI note number.
                int nAccompOrder1 = GetChordNoteIndex(nBaseNoteIndex + 3, 1);
                int nAccompOrder2 = GetChordNoteIndex(nAccompOrder1 + 3, 1);

                // Records which note cell 6 chose, so cell 7 can play the other one. It starts as
                // true, so cell 7 plays nAccompOrder2 last if cell 6 never drew from the noise.
                bool bDynamic0 = true;

                // Each pass covers one half-beat of m_dwDeltaTime. Example: a delta of 1000 with a
                // time base of 480 gives steps at 0, 240, 480, 720 and 960.
                for (int nDelayTime = 0; nDelayTime < m_dwDeltaTime; nDelayTime += (wTimeBase / 2))
                {
                    // The step length is cut to the ticks that remain, so the notes never run past
                    // the chord's duration. In the 1000-tick example, the last step gets 1000 -
                    // 960 = 40 ticks.
                    int nGateTime = (int)(((long)m_dwDeltaTime - nDelayTime) >= (wTimeBase / 2) ? wTimeBase / 2 : (long)m_dwDeltaTime - nDelayTime);

                    try
                    {
                        // The cycle has 8 half-beats in quadruple time and 6 otherwise, so cells 6
                        // and 7 are only reached in quadruple time.
                        switch (nLoopIndex % ((m_MusicalTime == MusicalTime.QuadrupleTime) ? 8 : 6))
                        {
                            // Starts a three-note chord. The first two notes have a step time of
                            // 0, so all three start together, and the third note holds the full
                            // step before the next event.
                            case 0:
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nBaseNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBaseNoteIndex, 0, nGateTime));
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nAccompOrder1, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nAccompOrder1, 0, nGateTime));
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nAccompOrder2, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nAccompOrder2, nGateTime));
                                // After a forced attack from a sus4 chord or a failed lookup, the
                                // saved position comes back. The nLoopIndex++ below then moves on
                                // to the cell after the one that was replaced.
                                if (nBackupLoopIndex >= 0)
                                {
                                    nLoopIndex = nBackupLoopIndex;
                                    nBackupLoopIndex = -1;
                                }
                                break;
                            // Cell 1 re-strikes the chord a quarter-beat into the step when the
                            // step has its full length. Otherwise it only holds the chord.
                            case 1:
                                if (nGateTime == wTimeBase / 2)
                                {
                                    // Example: with a time base of 480, the held chord gains 120
                                    // ticks and a new chord fills the other 120.
                                    int nGateTime0 = wTimeBase / 4;
                                    // The gate is lengthened on all three notes of the last chord.
                                    // The step is lengthened only on the last note, because the
                                    // other two have a step time of 0.
                                    m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 3].GateTime += nGateTime0;
                                    m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 2].GateTime += nGateTime0;
                                    m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nGateTime0;
                                    m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nGateTime0;
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nBaseNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBaseNoteIndex, 0, nGateTime - nGateTime0));
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nAccompOrder1, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nAccompOrder1, 0, nGateTime - nGateTime0));
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nAccompOrder2, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nAccompOrder2, nGateTime - nGateTime0));
                                }
                                else
                                {
                                    // A shortened last step cannot hold a sixteenth-note
                                    // re-strike, so the chord just sounds through the remaining
                                    // ticks.
                                    m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 3].GateTime += nGateTime;
                                    m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 2].GateTime += nGateTime;
                                    m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nGateTime;
                                    m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nGateTime;
                                }
                                break;
                            case 2:
                                // A rest: index -1 and note -1 with no pitch, taking up the whole
                                // step.
                                m_AccompMidiNoteList.Add(new AccompMidiNote(-1, -1, nGateTime));
                                break;
                            case 3:
                                // Strikes the chord again on the fourth half-beat of the cycle.
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nBaseNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBaseNoteIndex, 0, nGateTime));
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nAccompOrder1, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nAccompOrder1, 0, nGateTime));
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nAccompOrder2, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nAccompOrder2, nGateTime));
                                break;
                            case 4:
                            case 5:
                                // Cells 4 and 5 hold the chord from cell 3 through two more
                                // half-beats by lengthening its gates and the step of its last
                                // note.
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 3].GateTime += nGateTime;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 2].GateTime += nGateTime;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nGateTime;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nGateTime;
                                break;
                            // Cell 6 holds the chord for a quarter-beat and then plays one note,
                            // chosen by the noise value when the step has its full length.
                            case 6:
                                if (nGateTime == wTimeBase / 2)
                                {
                                    int nGateTime0 = wTimeBase / 4;
                                    m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 3].GateTime += nGateTime0;
                                    m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 2].GateTime += nGateTime0;
                                    m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nGateTime0;
                                    m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nGateTime0;
                                    int nNoteIndex0 = nBaseNoteIndex;
                                    // A noise value of 5 or more picks the bass chord tone and
                                    // records that choice. A lower value picks the top voice.
                                    if (accompFnoise.Next() >= 5)
                                    {
                                        nNoteIndex0 = nBaseNoteIndex;
                                        bDynamic0 = true;
                                    }
                                    else
                                    {
                                        nNoteIndex0 = nAccompOrder2;
                                        bDynamic0 = false;
                                    }
                                    // This single note takes up the second quarter-beat of the
                                    // step.
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nNoteIndex0, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nNoteIndex0, nGateTime - nGateTime0));
                                }
                                else
                                {
                                    m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 3].GateTime += nGateTime;
                                    m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 2].GateTime += nGateTime;
                                    m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nGateTime;
                                    m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nGateTime;
                                }
                                break;
                            case 7:
                                // Cell 7 splits the step into two quarter-beat notes: the middle
                                // voice, then whichever of the base or top note cell 6 did not
                                // play.
                                if (nGateTime == wTimeBase / 2)
                                {
                                    int nGateTime0 = wTimeBase / 4;
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nAccompOrder1, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nAccompOrder1, nGateTime0));
                                    int nNoteIndex0 = bDynamic0 ? nAccompOrder2 : nBaseNoteIndex;
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nNoteIndex0, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nNoteIndex0, nGateTime - nGateTime0));
                                }
                                else
                                {
                                    // With only a shortened step left, just the middle voice
                                    // sounds.
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nAccompOrder1, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nAccompOrder1, nGateTime));
                                }
                                break;
                        }

                        // The index moves on only after a cell succeeds. When a cell fails, the
                        // catch below chooses the next index instead.
                        nLoopIndex++;
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        // A cell that lengthens earlier notes fails when the list does not yet
                        // hold enough of them, for example when the chord starts on cell 1 or on
                        // cells 4 to 7. Stepping nDelayTime back one step makes the loop redo the
                        // same time slot.
                        nDelayTime = nDelayTime - (wTimeBase / 2);
                        nBackupLoopIndex = nLoopIndex;
                        // The failed cell's position is saved, and the redo runs as cell 0, so a
                        // fresh chord fills the slot before the cycle continues.
                        nLoopIndex = 0;
                    }
                }
            }
            catch (UserException e)
            {
                // A UserException's code becomes the return value. Only negative codes count as
                // errors with a message.
                nReturnValue = e.Code;
                if (nReturnValue < 0)
                {
                    strErrorMsg = e.Message;
                }
            }
            catch (Exception e)
            {
                nReturnValue = -1;
                // Other failures return -1 with a fixed Japanese prefix added before the exception
                // text.
                strErrorMsg = "伴奏データを生成中にエラーが発生しました。" + e.Message;
                // Clears the base MIDI note number after an unexpected failure.
                m_nBaseMidiNoteNo = -1;
            }

            return nReturnValue;
        }

        /// <summary>
        /// 伴奏に用いるMidiノートのリストを生成する
        /// </summary>
        /// <param name="chordOrderInfo">ChordOrderInfo構造体</param>
        /// <param name="wTimeBase">分解能</param>
        /// <param name="accompFnoise">雑音クラス</param>
        /// <param name="strErrorMsg">エラーメッセージ</param>
        private int CreateAccompMidiNotesPattern1(ChordOrderInfo chordOrderInfo, ushort wTimeBase, ref Fnoise accompFnoise, out string strErrorMsg)
        {
            // Same return rules as Pattern0: 1 on success, the UserException code, or -1.
            int nReturnValue = 1;

            strErrorMsg = string.Empty;

            try
            {
                if (m_Chord == null)
                {
                    // A missing chord returns code 0 with an empty message.
                    throw new UserException(0);
                }

                // Replaces any list built by an earlier call.
                m_AccompMidiNoteList = new List<AccompMidiNote>();

                int nBarTime = wTimeBase * ((m_MusicalTime == MusicalTime.QuadrupleTime) ? 4 : 3);

                // Position inside the bar in half-beat steps, so the rhythm cycle lines up with
                // the bar even when the chord starts mid-bar.
                int nLoopIndex = (int)(((chordOrderInfo.Tick) % (uint)nBarTime) / (wTimeBase / 2));
                int nBackupLoopIndex = -1;

                int nBaseNoteIndex = -1;
                // The sus4 handling matches Pattern0: a full chord sounds first, and then the
                // saved position comes back.
                if (IsSus4 || IsLastChordSus4)
                {
                    nBackupLoopIndex = nLoopIndex;
                    nLoopIndex = 0;
                }

                // Voice leading from the previous item's lowest note. When there is none, the same
                // fallback as in Pattern0 is used.
                int nLastNoteIndex = GetLowestNoteIndexInLastAccompChordItem();
                if (nLastNoteIndex >= 0)
                {
                    nBaseNoteIndex = GetNearestNoteIndex(nLastNoteIndex);
                }
                else
                {
                    nBaseNoteIndex = GetLowestNoteIndex(m_nBaseNoteIndex + 1, 2);
                }

                int nAccompOrder1 = GetChordNoteIndex(nBaseNoteIndex + 3, 1);
                int nAccompOrder2 = GetChordNoteIndex(nAccompOrder1 + 3, 1);
                // A fourth voice is stacked above nAccompOrder2 with the same three-index search,
                // for the arpeggio in cell 3.
                int nAccompOrder3 = GetChordNoteIndex(nAccompOrder2 + 3, 1);

                // Half-beat steps across the whole duration, with a shortened last step as in
                // Pattern0.
                for (int nDelayTime = 0; nDelayTime < m_dwDeltaTime; nDelayTime += (wTimeBase / 2))
                {
                    int nGateTime = (int)(((long)m_dwDeltaTime - nDelayTime) >= (wTimeBase / 2) ? wTimeBase / 2 : (long)m_dwDeltaTime - nDelayTime);

                    try
                    {
                        switch (nLoopIndex % ((m_MusicalTime == MusicalTime.QuadrupleTime) ? 8 : 6))
                        {
                            case 0:
                                // Opening three-note chord. The step time of 0 on the first two
                                // notes makes them sound together.
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nBaseNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBaseNoteIndex, 0, nGateTime));
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nAccompOrder1, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nAccompOrder1, 0, nGateTime));
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nAccompOrder2, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nAccompOrder2, nGateTime));
                                // Returns to the saved cycle position after a forced attack.
                                if (nBackupLoopIndex >= 0)
                                {
                                    nLoopIndex = nBackupLoopIndex;
                                    nBackupLoopIndex = -1;
                                }
                                break;
                            case 1:
                                // Full step: the chord is held for a quarter-beat and struck again
                                // for the remaining quarter-beat.
                                if (nGateTime == wTimeBase / 2)
                                {
                                    int nGateTime0 = wTimeBase / 4;
                                    m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 3].GateTime += nGateTime0;
                                    m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 2].GateTime += nGateTime0;
                                    m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nGateTime0;
                                    m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nGateTime0;
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nBaseNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBaseNoteIndex, 0, nGateTime - nGateTime0));
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nAccompOrder1, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nAccompOrder1, 0, nGateTime - nGateTime0));
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nAccompOrder2, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nAccompOrder2, nGateTime - nGateTime0));
                                }
                                else
                                {
                                    // Shortened step: the chord just holds.
                                    m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 3].GateTime += nGateTime;
                                    m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 2].GateTime += nGateTime;
                                    m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nGateTime;
                                    m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nGateTime;
                                }
                                break;
                            // Cell 2 starts the arpeggio with a quarter-beat rest followed by the
                            // middle voice. A shortened step gets only the rest.
                            case 2:
                                if (nGateTime == wTimeBase / 2)
                                {
                                    int nGateTime0 = wTimeBase / 4;
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(-1, -1, nGateTime0));
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nAccompOrder1, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nAccompOrder1, nGateTime - nGateTime0));
                                }
                                else
                                {
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(-1, -1, nGateTime));
                                }
                                break;
                            case 3:
                                // Lengthens only the gate of the last event, the note or rest from
                                // cell 2, so it sounds on under the notes that follow.
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nGateTime;
                                if (nGateTime == wTimeBase / 2)
                                {
                                    int nGateTime0 = wTimeBase / 4;
                                    // The third voice starts a quarter-beat after the previous
                                    // event and its gate lasts the full half-beat. The fourth
                                    // voice then follows and fills the other quarter-beat.
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nAccompOrder2, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nAccompOrder2, nGateTime0, nGateTime));
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nAccompOrder3, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nAccompOrder3, nGateTime - nGateTime0));
                                }
                                else
                                {
                                    // A shortened step gets only the third voice.
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nAccompOrder2, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nAccompOrder2, nGateTime));
                                }
                                break;
                            case 4:
                                // Holds the last three events for another half-beat. If fewer than
                                // three exist, the catch below replaces this cell with a chord
                                // attack.
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 3].GateTime += nGateTime;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 2].GateTime += nGateTime;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nGateTime;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nGateTime;
                                break;
                            case 5:
                                // Cell 5 has the same sixteenth-note chord re-strike as cell 1.
                                if (nGateTime == wTimeBase / 2)
                                {
                                    int nGateTime0 = wTimeBase / 4;
                                    m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 3].GateTime += nGateTime0;
                                    m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 2].GateTime += nGateTime0;
                                    m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nGateTime0;
                                    m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nGateTime0;
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nBaseNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBaseNoteIndex, 0, nGateTime - nGateTime0));
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nAccompOrder1, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nAccompOrder1, 0, nGateTime - nGateTime0));
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nAccompOrder2, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nAccompOrder2, nGateTime - nGateTime0));
                                }
                                else
                                {
                                    m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 3].GateTime += nGateTime;
                                    m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 2].GateTime += nGateTime;
                                    m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nGateTime;
                                    m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nGateTime;
                                }
                                break;
                            case 6:
                                // Holds the re-struck chord.
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 3].GateTime += nGateTime;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 2].GateTime += nGateTime;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nGateTime;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nGateTime;
                                break;
                            case 7:
                                // A noise value of 5 or more adds a two-note attack (bass chord
                                // tone with the middle voice) on the last half-beat. Otherwise the
                                // chord keeps sounding.
                                if (accompFnoise.Next() >= 5)
                                {
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nBaseNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBaseNoteIndex, 0, nGateTime));
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nAccompOrder1, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nAccompOrder1, nGateTime));
                                }
                                else
                                {
                                    m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 3].GateTime += nGateTime;
                                    m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 2].GateTime += nGateTime;
                                    m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nGateTime;
                                    m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nGateTime;
                                }
                                break;
                        }

                        // The index moves on only after a cell succeeds.
                        nLoopIndex++;
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        // A failed cell is redone in the same time slot as a chord attack, with
                        // its position saved, the same recovery as in Pattern0.
                        nDelayTime = nDelayTime - (wTimeBase / 2);
                        nBackupLoopIndex = nLoopIndex;
                        nLoopIndex = 0;
                    }
                }
            }
            catch (UserException e)
            {
                // The error handling matches Pattern0.
                nReturnValue = e.Code;
                if (nReturnValue < 0)
                {
                    strErrorMsg = e.Message;
                }
            }
            catch (Exception e)
            {
                nReturnValue = -1;
                strErrorMsg = "伴奏データを生成中にエラーが発生しました。" + e.Message;
                // Clears the base MIDI note number after an unexpected failure.
                m_nBaseMidiNoteNo = -1;
            }

            return nReturnValue;
        }

        /// <summary>
        /// ベースに用いるMidiノートのリストを生成する
        /// </summary>
        /// <param name="chordOrderInfo">ChordOrderInfo構造体</param>
        /// <param name="wTimeBase">分解能</param>
        /// <param name="accompFnoise">雑音クラス</param>
        /// <param name="strErrorMsg">エラーメッセージ</param>
        protected override int CreateBaseMidiNotes(ChordOrderInfo chordOrderInfo, ushort wTimeBase, ref Fnoise accompFnoise, out string strErrorMsg)
        {
            // The bass pattern is chosen by the same bar test as the chord part.
            strErrorMsg = string.Empty;

            // Bar length in ticks, used only for the even or odd bar test.
            int nBarTime = wTimeBase * ((m_MusicalTime == MusicalTime.QuadrupleTime) ? 4 : 3);

            // Even bars go to Pattern0 and odd bars to Pattern1. Example: Tick 1920 in a 1920-tick
            // bar is bar 1, so Pattern1 is used.
            if ((int)(((chordOrderInfo.Tick) / (uint)nBarTime) + 1) % 2 == 1)
            {
                return CreateBaseMidiNotesPattern0(chordOrderInfo, wTimeBase, ref accompFnoise, out strErrorMsg);
            }
            else
            {
                return CreateBaseMidiNotesPattern1(chordOrderInfo, wTimeBase, ref accompFnoise, out strErrorMsg);
            }
        }

        /// <summary>
        /// ベースに用いるMidiノートのリストを生成する
        /// </summary>
        /// <param name="chordOrderInfo">ChordOrderInfo構造体</param>
        /// <param name="wTimeBase">分解能</param>
        /// <param name="accompFnoise">雑音クラス</param>
        /// <param name="strErrorMsg">エラーメッセージ</param>
        private int CreateBaseMidiNotesPattern0(ChordOrderInfo chordOrderInfo, ushort wTimeBase, ref Fnoise accompFnoise, out string strErrorMsg)
        {
            // 1 on success, the UserException code, or -1 for any other failure.
            int nReturnValue = 1;

            strErrorMsg = string.Empty;

            try
            {
                if (m_Chord == null)
                {
                    // A missing chord returns 0 with an empty message.
                    throw new UserException(0);
                }

                // The bass notes also go into m_AccompMidiNoteList, replacing anything already
                // there.
                m_AccompMidiNoteList = new List<AccompMidiNote>();

                int nOctaveNoteIndex = -1;
                int nBaseNoteIndex = -1;

                int nLastNoteIndex = GetLowestNoteIndexInLastAccompChordItem();
                if (nLastNoteIndex >= 0)
                {
                    // Follows the previous item's lowest note with the nearest bass note. Without
                    // one, m_nBaseNoteIndex is used as is.
                    nBaseNoteIndex = GetNearestBaseNoteIndex(nLastNoteIndex);
                }
                else
                {
                    nBaseNoteIndex = m_nBaseNoteIndex;
                }
                // The second bass note sits 12 indices above the root, passed through
                // RoundBaseNoteIndex.
                nOctaveNoteIndex = RoundBaseNoteIndex(nBaseNoteIndex + 12);

                // Unlike the chord part, the bass cycle always starts at 0. Cell 0 therefore runs
                // first and adds a note before any cell lengthens one, so the list is never empty
                // when indexed.
                int nLoopIndex = 0;
                for (int nDelayTime = 0; nDelayTime < m_dwDeltaTime; nLoopIndex++, nDelayTime += (wTimeBase / 2))
                {
                    // The step length is half a beat, or the ticks that remain if fewer are left.
                    int nGateTime = (int)(((long)m_dwDeltaTime - nDelayTime) >= (wTimeBase / 2) ? wTimeBase / 2 : (long)m_dwDeltaTime - nDelayTime);

                    switch (nLoopIndex % ((m_MusicalTime == MusicalTime.QuadrupleTime) ? 8 : 6))
                    {
                        // On the very first step, the octave note is added with a step time of 0,
                        // so it sounds together with the root. Later passes through cell 0 add
                        // only the root.
                        case 0:
                            if (nLoopIndex == 0)
                            {
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nOctaveNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nOctaveNoteIndex, 0, nGateTime));
                            }
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nBaseNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBaseNoteIndex, nGateTime));
                            break;
                        case 1:
                            // On the very first cycle, the octave note from cell 0 is two entries
                            // back, so its gate is lengthened along with the root's.
                            if (nLoopIndex == 1)
                            {
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 2].GateTime += nGateTime;
                            }
                            m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nGateTime;
                            m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nGateTime;
                            break;
                        case 2:
                            // Cell 2 plays the octave note for one half-beat.
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nOctaveNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nOctaveNoteIndex, nGateTime));
                            break;
                        case 3:
                            // On a full step, the octave note is held for a quarter-beat and the
                            // root fills the other quarter-beat.
                            if (nGateTime == wTimeBase / 2)
                            {
                                int nGateTime0 = wTimeBase / 4;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nGateTime0;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nGateTime0;
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nBaseNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBaseNoteIndex, nGateTime - nGateTime0));
                            }
                            else
                            {
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nGateTime;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nGateTime;
                            }
                            break;
                        case 4:
                            // On a full step, the root from cell 3 is held for a quarter-beat and
                            // struck again for a quarter-beat.
                            if (nGateTime == wTimeBase / 2)
                            {
                                int nGateTime0 = wTimeBase / 4;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nGateTime0;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nGateTime0;
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nBaseNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBaseNoteIndex, nGateTime0));
                            }
                            else
                            {
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nGateTime;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nGateTime;
                            }
                            break;
                        case 5:
                            // Holds the last bass note for this half-beat.
                            m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nGateTime;
                            m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nGateTime;
                            break;
                        case 6:
                            // The octave note sounds again on the seventh half-beat, reached only
                            // in quadruple time.
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nOctaveNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nOctaveNoteIndex, nGateTime));
                            break;
                        case 7:
                            // Holds the octave note to the end of the cycle.
                            m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nGateTime;
                            m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nGateTime;
                            break;
                    }
                }
            }
            catch (UserException e)
            {
                // The error handling matches the chord builders.
                nReturnValue = e.Code;
                if (nReturnValue < 0)
                {
                    strErrorMsg = e.Message;
                }
            }
            catch (Exception e)
            {
                nReturnValue = -1;
                strErrorMsg = "伴奏データを生成中にエラーが発生しました。" + e.Message;
                // Clears the base MIDI note number after an unexpected failure.
                m_nBaseMidiNoteNo = -1;
            }

            return nReturnValue;
        }

        /// <summary>
        /// ベースに用いるMidiノートのリストを生成する
        /// </summary>
        /// <param name="chordOrderInfo">ChordOrderInfo構造体</param>
        /// <param name="wTimeBase">分解能</param>
        /// <param name="accompFnoise">雑音クラス</param>
        /// <param name="strErrorMsg">エラーメッセージ</param>
        private int CreateBaseMidiNotesPattern1(ChordOrderInfo chordOrderInfo, ushort wTimeBase, ref Fnoise accompFnoise, out string strErrorMsg)
        {
            // 1 on success, the UserException code, or -1 for any other failure.
            int nReturnValue = 1;

            strErrorMsg = string.Empty;

            try
            {
                if (m_Chord == null)
                {
                    // A missing chord returns 0 with an empty message.
                    throw new UserException(0);
                }

                // Replaces the list for this item.
                m_AccompMidiNoteList = new List<AccompMidiNote>();

                int nOctaveNoteIndex = -1;
                int nBaseNoteIndex = -1;

                int nLastNoteIndex = GetLowestNoteIndexInLastAccompChordItem();
                if (nLastNoteIndex >= 0)
                {
                    // Same choice of root as in Pattern0: nearest to the previous item's lowest
                    // note, or else m_nBaseNoteIndex.
                    nBaseNoteIndex = GetNearestBaseNoteIndex(nLastNoteIndex);
                }
                else
                {
                    nBaseNoteIndex = m_nBaseNoteIndex;
                }
                // Octave partner for the root, kept in range by RoundBaseNoteIndex.
                nOctaveNoteIndex = RoundBaseNoteIndex(nBaseNoteIndex + 12);

                // The cycle starts at 0, so cell 0's root is always in the list before any cell
                // lengthens a note.
                int nLoopIndex = 0;
                for (int nDelayTime = 0; nDelayTime < m_dwDeltaTime; nLoopIndex++, nDelayTime += (wTimeBase / 2))
                {
                    // The step length is a full half-beat except for a shortened last step.
                    int nGateTime = (int)(((long)m_dwDeltaTime - nDelayTime) >= (wTimeBase / 2) ? wTimeBase / 2 : (long)m_dwDeltaTime - nDelayTime);

                    switch (nLoopIndex % ((m_MusicalTime == MusicalTime.QuadrupleTime) ? 8 : 6))
                    {
                        case 0:
                            // The root alone, without the octave pair that Pattern0 opens with.
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nBaseNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBaseNoteIndex, nGateTime));
                            break;
                        case 1:
                            // Holds the root for a second half-beat.
                            m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nGateTime;
                            m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nGateTime;
                            break;
                        case 2:
                            // The octave note on the third half-beat.
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nOctaveNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nOctaveNoteIndex, nGateTime));
                            break;
                        case 3:
                            // A full step holds the octave note for a quarter-beat and adds the
                            // root for the other quarter-beat.
                            if (nGateTime == wTimeBase / 2)
                            {
                                int nGateTime0 = wTimeBase / 4;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nGateTime0;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nGateTime0;
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nBaseNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBaseNoteIndex, nGateTime - nGateTime0));
                            }
                            else
                            {
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nGateTime;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nGateTime;
                            }
                            break;
                        case 4:
                            // Holds that root through the fifth half-beat.
                            m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nGateTime;
                            m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nGateTime;
                            break;
                        case 5:
                            // The root again on the sixth half-beat, which in a 6-step cycle is
                            // the last cell.
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nBaseNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBaseNoteIndex, nGateTime));
                            break;
                        case 6:
                            // Holds the root, reached only in quadruple time.
                            m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nGateTime;
                            m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nGateTime;
                            break;
                        case 7:
                            // Ends the quadruple-time cycle with the octave note.
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nOctaveNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nOctaveNoteIndex, nGateTime));
                            break;
                    }
                }
            }
            catch (UserException e)
            {
                // A UserException's code becomes the return value, with a message only for
                // negative codes.
                nReturnValue = e.Code;
                if (nReturnValue < 0)
                {
                    strErrorMsg = e.Message;
                }
            }
            catch (Exception e)
            {
                nReturnValue = -1;
                strErrorMsg = "伴奏データを生成中にエラーが発生しました。" + e.Message;
                // Clears the base MIDI note number after an unexpected failure.
                m_nBaseMidiNoteNo = -1;
            }

            return nReturnValue;
        }
    }
}

/*
 * Builds an eight-beat pop accompaniment for one chord. One method fills m_AccompMidiNoteList with
 * chord strikes and the other with a bass line, each stepping through m_dwDeltaTime in slots of
 * half of wTimeBase. Both methods replace m_AccompMidiNoteList with a new list, so whichever runs
 * last decides its contents. The chord pattern takes its starting slot from the chord's tick
 * position in the measure and uses accompFnoise to vary how many notes each strike has. The bass
 * pattern always starts at its first slot and uses no random values. Both return 1 on success, the
 * UserException code on that exception, and -1 with a message on any other exception.
 */
using System;
using System.Collections.Generic;
using ChordClassLibrary;
using FnoiseClassLibrary;
using UserExceptionClassLibrary;

//8ビートノーマルクラス

namespace AccompClassLibrary
{
    /// <summary>
    /// Pattern variant of AccompChordItem. The chord, channel, timing, velocity, previous item and
    /// the note lookups these overrides call are all inherited.
    /// </summary>
    public class AccompChordItem8BeatPops1 : AccompChordItem
    {

        /// <summary>
        /// Parses the chord text with Chord's constructor, then delegates to the Chord overload so
        /// both paths share the base initialisation.
        /// </summary>
        public AccompChordItem8BeatPops1(string strChord, int nChannelNo, uint dwDeltaTime, Int32 nVelocity, AccompChordItem lastAccompChordItem)
            : this(new ChordClassLibrary.Chord(strChord), nChannelNo, dwDeltaTime, nVelocity, lastAccompChordItem)
        {
        }

        public AccompChordItem8BeatPops1(ChordClassLibrary.Chord chord, int nChannelNo, uint dwDeltaTime, Int32 nVelocity, AccompChordItem lastAccompChordItem)
            : base(chord, nChannelNo, dwDeltaTime, nVelocity, lastAccompChordItem)
        {
        }

        /// <summary>
        /// Leaves every field at the base defaults. Such an instance can still serve as a factory,
        /// because CreateAccompChordItem reads none of its own state.
        /// </summary>
        public AccompChordItem8BeatPops1()
        {
        }

        /// <summary>
        /// Factory override that yields another instance of this same pattern, so one prototype can
        /// produce the item for each chord.
        /// </summary>
        public override AccompChordItem CreateAccompChordItem(Chord chord, int nChannelNo, UInt32 dwDeltaTime, int nVelocity, AccompChordItem lastAccompChordItem)
        {
            return new AccompChordItem8BeatPops1(chord, nChannelNo, dwDeltaTime, nVelocity, lastAccompChordItem);
        }

        protected override int CreateAccompMidiNotes(ChordOrderInfo chordOrderInfo, UInt16 wTimeBase, ref Fnoise accompFnoise, out string strErrorMsg)
        {
            // 1 means success. The catch blocks overwrite it with the UserException code or -1.
            int nRet = 1;
            strErrorMsg = string.Empty;

            // Slots are wTimeBase divided by this value. With wTimeBase 480, each slot is 240
            // ticks.
            const int DULATION_QUOTIENT = 2;

            try
            {
                // A missing chord raises code 0, which the handler below returns with an empty
                // message because 0 is not negative.
                if (m_Chord == null)
                {
                    throw new UserException(0);
                }

                // The list is rebuilt on every call. CreateBaseMidiNotes writes the same field.
                m_AccompMidiNoteList = new List<AccompMidiNote>();

                // Ticks per measure: 4 times wTimeBase in quadruple time, otherwise 3 times.
                int nMeasureTime = wTimeBase * (m_MusicalTime == AccompClassLibrary.MusicalTime.QuadrupleTime ? 4 : 3);
                // Slot index within the measure where this chord begins. For example, with
                // wTimeBase 480 in quadruple time and Tick 2400: 2400 % 1920 = 480, and 480 / 240
                // = 2, so the pattern starts at case 2.
                int nTimePerMeasure = (int)(chordOrderInfo.Tick % nMeasureTime) / (wTimeBase / DULATION_QUOTIENT);
                // nRestTime holds a parked slot position, and -1 means none is pending.
                int nRestTime = -1;
                int nNoteIndex = -1;
                // Number of notes in the latest strike, which tells the sustain cases how many
                // trailing notes to lengthen. It starts at 3 to match a case 0 strike.
                int nNoteCount = 3;

                // A sus4 chord, or one following a sus4, is forced to begin with a full strike at
                // case 0. Its real measure position is parked in nRestTime and restored after that
                // strike.
                if (IsSus4 || IsLastChordSus4)
                {
                    nRestTime = nTimePerMeasure;
                    nTimePerMeasure = 0;
                }

                bool blUseChordNote = false;

                // When the previous item has notes, the starting note is chosen relative to its
                // lowest note. Otherwise it is derived from m_nBaseNoteIndex + 1.
                int nLowestNoteIndex = GetLowestNoteIndexInLastAccompChordItem();
                if (nLowestNoteIndex >= 0)
                {
                    nNoteIndex = GetNearestNoteIndex(nLowestNoteIndex);
                }
                else
                {
                    nNoteIndex = GetLowestNoteIndex((m_nBaseNoteIndex + 1), 2);
                }

                // Walks the chord's length in slots, and nDuration clips the final one. For
                // example, m_dwDeltaTime 600 with 240-tick slots gives 240, 240 and 120.
                for (int nTime = 0; nTime < m_dwDeltaTime; nTime += wTimeBase / DULATION_QUOTIENT)
                {
                    int nDuration = (int)(m_dwDeltaTime - nTime) >= (wTimeBase / DULATION_QUOTIENT) ? (wTimeBase / DULATION_QUOTIENT) : (int)(m_dwDeltaTime - nTime);
                    try
                    {                       
                        // In triple time the modulus is 6, so cases 6 and 7 are reached only in
                        // quadruple time.
                        switch (nTimePerMeasure % (m_MusicalTime == AccompClassLibrary.MusicalTime.QuadrupleTime ? 8 : 6))
                        {
                            case 0:
                                // Three-note strike: the lowest note plus two notes built upward
                                // from it by GetChordNoteIndex, each with note number 36 plus its
                                // index. The first two use the four-argument constructor with 0
                                // and the last uses the three-argument form. Later sustain slots
                                // extend StepTime only on the last note.
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nNoteIndex, (36 + nNoteIndex), 0, nDuration));
                                
                                int nIndex = GetChordNoteIndex(nNoteIndex + AccompClassLibrary.Consts.MINOR_3RD, 1);

                                m_AccompMidiNoteList.Add(new AccompMidiNote(nIndex, (36 + nIndex), 0, nDuration));

                                nIndex = GetChordNoteIndex(nIndex + AccompClassLibrary.Consts.MINOR_3RD, 1);

                                m_AccompMidiNoteList.Add(new AccompMidiNote(nIndex, (36 + nIndex), nDuration));
                                // After a forced strike, jump back to the parked position. The
                                // increment below then moves past it, so a chord parked at 2
                                // continues at case 3.
                                if (nRestTime >= 0)
                                {
                                    nTimePerMeasure = nRestTime; ;
                                    nRestTime = -1; ;
                                }
                                break;

                            case 1:
                                // Sustain: lengthen the gate of the three most recent notes and
                                // the step of the last. With fewer than three notes in the list
                                // the index is negative and the indexer throws. The inner catch
                                // turns that into a retry at case 0.
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 3].GateTime += nDuration;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 2].GateTime += nDuration;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nDuration;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nDuration;
                                break;

                            case 2:
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 3].GateTime += nDuration;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 2].GateTime += nDuration;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nDuration;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nDuration;
                                break;

                            case 3:
                                {
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nNoteIndex, (36 + nNoteIndex), 0, nDuration));

                                    // Re-strike whose size depends on the random value. 7 to 9
                                    // gives three notes, with the top one found using argument 2.
                                    // 3 to 6 gives three notes. 0 to 2 gives two notes. nNoteCount
                                    // records the size.
                                    int nRandomNo = accompFnoise.Next();

                                    int nChordNoteIndex;
                                    switch (nRandomNo)
                                    {
                                        case 7:
                                        case 8:
                                        case 9:
                                            nChordNoteIndex = GetChordNoteIndex(nNoteIndex + AccompClassLibrary.Consts.MINOR_3RD, 1);

                                            m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex, (36 + nChordNoteIndex), 0, nDuration));

                                            nChordNoteIndex = GetChordNoteIndex(nChordNoteIndex + AccompClassLibrary.Consts.MINOR_3RD, 2);

                                            m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex, (36 + nChordNoteIndex), nDuration));

                                            nNoteCount = 3;
                                            break;

                                        case 3:
                                        case 4:
                                        case 5:
                                        case 6:
                                            nChordNoteIndex = GetChordNoteIndex(nNoteIndex + AccompClassLibrary.Consts.MINOR_3RD, 1);

                                            m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex, (36 + nChordNoteIndex), 0, nDuration));

                                            nChordNoteIndex = GetChordNoteIndex(nChordNoteIndex + AccompClassLibrary.Consts.MINOR_3RD, 1);

                                            m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex, (36 + nChordNoteIndex), nDuration));

                                            nNoteCount = 3;
                                            break;

                                        case 0:
                                        case 1:
                                        case 2:
                                            nChordNoteIndex = GetChordNoteIndex(nNoteIndex + AccompClassLibrary.Consts.MINOR_3RD, 1);

                                            m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex, (36 + nChordNoteIndex), nDuration));

                                            nNoteCount = 2;
                                            break;
                                    }

                                    break;
                                }

                            case 4:
                                // Sustains the whole latest strike, using nNoteCount so that a
                                // two-note strike lengthens only its two notes.
                                for (int no = nNoteCount; no > 0; no--)
                                {
                                    m_AccompMidiNoteList[m_AccompMidiNoteList.Count - no].GateTime += nDuration;
                                }
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nDuration;
                                break;

                            case 5:
                                int nRandom = accompFnoise.Next();
                                // When chordOrderInfo.IsBegin is set, or the random value is 3 to
                                // 6, the strike is held. Other values add a single lowest note and
                                // set blUseChordNote, which turns slots 6 and 7 into a rising
                                // single-note line.
                                if (chordOrderInfo.IsBegin ||
                                    (nRandom > 2 && nRandom < 7))
                                {
                                    for (int no = nNoteCount; no > 0; no--)
                                    {
                                        m_AccompMidiNoteList[m_AccompMidiNoteList.Count - no].GateTime += nDuration;
                                    }
                                    m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nDuration;
                                    blUseChordNote = false;
                                }
                                else
                                {
                                    //音を追加
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nNoteIndex, (36 + nNoteIndex), nDuration));

                                    blUseChordNote = true;
                                }
                                break;

                            case 6:
                                // After a single note at case 5, add one chord note above the
                                // lowest note. Otherwise re-strike as in case 3, updating
                                // nNoteCount the same way.
                                if (blUseChordNote)
                                {
                                    int nChordNoteIndex = GetChordNoteIndex(nNoteIndex + AccompClassLibrary.Consts.MINOR_3RD, 1);

                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex, (36 + nChordNoteIndex), nDuration));
                                }
                                else
                                {
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nNoteIndex, (36 + nNoteIndex), 0, nDuration));

                                    //ベースノートからコードノートを出すか決める
                                    int nRandomNo = accompFnoise.Next();

                                    int nChordNoteIndex;
                                    switch (nRandomNo)
                                    {
                                        case 7:
                                        case 8:
                                        case 9:
                                            nChordNoteIndex = GetChordNoteIndex(nNoteIndex + AccompClassLibrary.Consts.MINOR_3RD, 1);

                                            m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex, (36 + nChordNoteIndex), 0, nDuration));

                                            nChordNoteIndex = GetChordNoteIndex(nChordNoteIndex + AccompClassLibrary.Consts.MINOR_3RD, 2);

                                            m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex, (36 + nChordNoteIndex), nDuration));

                                            nNoteCount = 3;
                                            break;

                                        case 3:
                                        case 4:
                                        case 5:
                                        case 6:
                                            nChordNoteIndex = GetChordNoteIndex(nNoteIndex + AccompClassLibrary.Consts.MINOR_3RD, 1);

                                            m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex, (36 + nChordNoteIndex), 0, nDuration));

                                            nChordNoteIndex = GetChordNoteIndex(nChordNoteIndex + AccompClassLibrary.Consts.MINOR_3RD, 1);

                                            m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex, (36 + nChordNoteIndex), nDuration));

                                            nNoteCount = 3;
                                            break;

                                        case 0:
                                        case 1:
                                        case 2:
                                            nChordNoteIndex = GetChordNoteIndex(nNoteIndex + AccompClassLibrary.Consts.MINOR_3RD, 1);

                                            m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex, (36 + nChordNoteIndex), nDuration));

                                            nNoteCount = 2;
                                            break;
                                    }
                                }
                                break;

                            case 7:
                                // Continue the line from the last added note. For example: the
                                // lowest note at case 5, a chord note above it at case 6, and here
                                // the next chord note above that one.
                                if (blUseChordNote)
                                {
                                    int nChordIndex = GetChordNoteIndex(m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].NoteIndex +
                                            AccompClassLibrary.Consts.MINOR_3RD, 1);
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nChordIndex, (36 + nChordIndex), nDuration));
                                }
                                else
                                {
                                    // Otherwise sustain the strike made at case 6 or earlier.
                                    for (int no = nNoteCount; no > 0; no--)
                                    {
                                        m_AccompMidiNoteList[m_AccompMidiNoteList.Count - no].GateTime += nDuration;
                                    }
                                    m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nDuration;
                                }
                                break;
                        }
                        // Runs only when the slot finished without an exception, so a failed slot
                        // does not advance the pattern.
                        nTimePerMeasure++;
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        // Undo the loop's coming increment so the same time slot is retried, park
                        // the current position, and restart at case 0 to create the notes the
                        // sustain step needed. For example, a chord starting at case 1 with an
                        // empty list: the retry strikes three notes, restores 1, increments to 2,
                        // and the next slot sustains.
                        nTime -= (wTimeBase / DULATION_QUOTIENT);
                        nRestTime = nTimePerMeasure;
                        nTimePerMeasure = 0;
                    }
                }
            }
            catch (UserException e)
            {
                // Code 0 (missing chord) or a positive code is returned without a message. Only
                // negative codes carry e.Message.
                if ((nRet = e.Code) < 0)
                {
                    strErrorMsg = e.Message;
                }
            }
            catch (Exception e)
            {
                // Any other failure returns -1, prefixes the message, and sets m_nBaseMidiNoteNo
                // to -1.
                nRet = -1;
                strErrorMsg = "伴奏データを生成中にエラーが発生しました。" + e.Message;
                m_nBaseMidiNoteNo = -1;
            }
            return nRet;
        }

        /// <summary>
        /// Bass line. Unlike the chord pattern, it counts slots from 0 regardless of Tick and reads
        /// neither chordOrderInfo nor accompFnoise.
        /// </summary>
        protected override int CreateBaseMidiNotes(ChordOrderInfo chordOrderInfo, UInt16 wTimeBase, ref Fnoise accompFnoise, out string strErrorMsg)
        {
            int nRet = 1;
            strErrorMsg = string.Empty;

            const int DULATION_QUOTIENT = 2;

            try
            {
                if (m_Chord == null)
                {
                    throw new UserException(0);
                }

                m_AccompMidiNoteList = new List<AccompMidiNote>();

                int nStepNo = 0;
                int nBaseNoteIndex = -1;
                // The bass note is chosen relative to the previous item's lowest note when there
                // is one, otherwise it is m_nBaseNoteIndex.
                int nLowestNoteIndex = GetLowestNoteIndexInLastAccompChordItem();
                if (nLowestNoteIndex >= 0)
                {
                    nBaseNoteIndex = GetNearestBaseNoteIndex(nLowestNoteIndex);
                }
                else
                {
                    nBaseNoteIndex = m_nBaseNoteIndex;
                }

                // Upper bass note: one octave (12) above, passed through RoundBaseNoteIndex.
                int nHighBaseNoteIndex = RoundBaseNoteIndex(nBaseNoteIndex + 12);

                // nStepNo and nTime advance together. Slot length and clipping match the chord
                // pattern.
                for (int nTime = 0; nTime < m_dwDeltaTime; nStepNo++, nTime += wTimeBase / DULATION_QUOTIENT)
                {
                    int nDuration = (int)(m_dwDeltaTime - nTime) >= (wTimeBase / DULATION_QUOTIENT) ? (wTimeBase / DULATION_QUOTIENT) : (int)(m_dwDeltaTime - nTime);
                    // Quadruple-time pattern over eight slots: low held for two, low, high held
                    // for two, low, high, low. Triple time uses only slots 0 to 5, so it ends
                    // after the second low note.
                    switch (nStepNo % (m_MusicalTime == AccompClassLibrary.MusicalTime.QuadrupleTime ? 8 : 6))
                    {
                        case 0:
                            // On the very first slot, the upper note is stacked with the low note
                            // using the four-argument form with 0. On later measures only the low
                            // note is added.
                            if (nStepNo == 0)
                            {
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nHighBaseNoteIndex, (36 + nHighBaseNoteIndex), 0, nDuration));
                            }
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nBaseNoteIndex, (36 + nBaseNoteIndex), nDuration));
                            break;

                        case 1:
                            if (nStepNo == 1)
                            {
                                // Only in the first measure is the stacked upper note, second from
                                // the end, lengthened along with the low note.
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 2].GateTime += nDuration;
                            }
                            m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nDuration;
                            m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nDuration;
                            break;

                        case 2:
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nBaseNoteIndex, (36 + nBaseNoteIndex), nDuration));
                            break;

                        case 3:
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nHighBaseNoteIndex, (36 + nHighBaseNoteIndex), nDuration));
                            break;

                        case 4:
                            // Holds the upper note added at case 3. The list is never empty here
                            // because case 3 always runs before case 4 in this loop.
                            m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nDuration;
                            m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nDuration;
                            break;

                        case 5:
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nBaseNoteIndex, (36 + nBaseNoteIndex), nDuration));
                            break;

                        case 6:
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nHighBaseNoteIndex, (36 + nHighBaseNoteIndex), nDuration));
                            break;

                        case 7:
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nBaseNoteIndex, (36 + nBaseNoteIndex), nDuration));
                            break;
                    }
                }
            }
            catch (UserException e)
            {
                // Same result rules as the chord pattern: code 0 or a positive code is returned
                // without a message.
                if ((nRet = e.Code) < 0)
                {
                    strErrorMsg = e.Message;
                }
            }
            catch (Exception e)
            {
                nRet = -1;
                strErrorMsg = "伴奏データを生成中にエラーが発生しました。" + e.Message;
                m_nBaseMidiNoteNo = -1;
            }
            return nRet;
        }
    }
}

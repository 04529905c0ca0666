/*
 * Builds the comping notes and the bass notes for one chord item and writes them as AccompMidiNote
 * entries into m_AccompMidiNoteList. CreateAccompMidiNotes picks one of four comping rhythms from
 * the item's measure number modulo 4. CreateBaseMidiNotes alternates between two bass figures by
 * measure parity. Every pattern method starts a new list, walks the item's length m_dwDeltaTime in
 * half-beat slots of wTimeBase / 2 ticks, and in each slot adds a note stack, adds a rest, or
 * lengthens the entry just added. Pitches start next to the lowest note of the previous item when
 * it reports one, and each method returns 1 when no exception is caught.
 */
using System;
using System.Collections.Generic;
using UserExceptionClassLibrary;
using FnoiseClassLibrary;
using ChordClassLibrary;

namespace AccompClassLibrary
{
    /// <summary>
    /// Chord item whose comping and bass are laid out on a half-beat grid; chord data, timing
    /// fields and note helpers come from AccompChordItem.
    /// </summary>
    public class AccompChordItem4BeatJazz : AccompChordItem
    {
        /// <summary>
        /// Parses strChord into a Chord and delegates to the Chord overload, so both paths share
        /// the same base initialisation.
        /// </summary>
        public AccompChordItem4BeatJazz(string strChord, int nChannelNo, uint dwDeltaTime, int nVelocity, AccompChordItem lastAccompChordItem)
            : this(new Chord(strChord), nChannelNo, dwDeltaTime, nVelocity, lastAccompChordItem)
        {
        }
        public AccompChordItem4BeatJazz(Chord chord, int nChannelNo, uint dwDeltaTime, int nVelocity, AccompChordItem lastAccompChordItem)
            : base (chord, nChannelNo, dwDeltaTime, nVelocity, lastAccompChordItem)
        {
        }
        /// <summary>
        /// An instance built this way can still act as a factory, because CreateAccompChordItem
        /// reads only its arguments and no instance state.
        /// </summary>
        public AccompChordItem4BeatJazz()
            : base ()
        {
        }

        /// <summary>
        /// Factory override: code holding any AccompChordItem of this kind can create more items of
        /// the same kind without naming the type.
        /// </summary>
        public override AccompChordItem CreateAccompChordItem(Chord chord, int nChannelNo, uint dwDeltaTime, int nVelocity, AccompChordItem lastAccompChordItem)
        {
            return new AccompChordItem4BeatJazz(chord, nChannelNo, dwDeltaTime, nVelocity, lastAccompChordItem);
        }

        /// <summary>
        /// A measure is wTimeBase * 4 ticks in quadruple time and wTimeBase * 3 otherwise, and the
        /// measure number modulo 4 picks Pattern0 to Pattern3. For example, with wTimeBase 480 in
        /// quadruple time a measure is 1920 ticks, so Tick 5760 is measure 3 and Pattern3 runs. The
        /// cycle therefore repeats every four measures counted from tick 0.
        /// </summary>
        protected override int CreateAccompMidiNotes(ChordOrderInfo chordOrderInfo, ushort wTimeBase, ref Fnoise accompFnoise, out string strErrorMsg)
        {
            // Stays -1 only when no case matches; the modulo 4 of a non-negative measure number
            // always lands on one of the four cases.
            int nRet = -1;
            strErrorMsg = string.Empty;
            int nMeasureTick = wTimeBase * (m_MusicalTime == MusicalTime.QuadrupleTime ? 4 : 3);
            switch ((int)(chordOrderInfo.Tick / (uint)nMeasureTick) % 4)
            {
                case 0:
                    nRet = this.CreateAccompMidiNotesPattern0(chordOrderInfo, wTimeBase, ref accompFnoise, out strErrorMsg);
                    break;
                case 1:
                    nRet = this.CreateAccompMidiNotesPattern1(chordOrderInfo, wTimeBase, ref accompFnoise, out strErrorMsg);
                    break;
                case 2:
                    nRet = this.CreateAccompMidiNotesPattern2(chordOrderInfo, wTimeBase, ref accompFnoise, out strErrorMsg);
                    break;
                case 3:
                    nRet = this.CreateAccompMidiNotesPattern3(chordOrderInfo, wTimeBase, ref accompFnoise, out strErrorMsg);
                    break;
            }
            return nRet;
        }
        /// <summary>
        /// Rhythm for the first measure of the four-measure cycle. In quadruple time, slots 0 to 7
        /// give: stack, hold, rest, stack, rest, stack, hold, hold. In triple time only slots 0 to
        /// 5 occur. A stack is the lowest note plus the chord notes above it: three notes, or four
        /// when the chord has a seventh.
        /// </summary>
        private int CreateAccompMidiNotesPattern0(ChordOrderInfo chordOrderInfo, ushort wTimeBase, ref Fnoise accompFnoise, out string strErrorMsg)
        {
            // Stays 1 unless one of the catches below replaces it.
            int nRet = 1;
            strErrorMsg = string.Empty;
            try
            {
                // A null chord does not escape the method; the UserException catch turns it into
                // the return code.
                if (m_Chord == null)
                {
                    throw new UserException((int)ErrorCode.MUSEQE_ERROR_NULL_CHORD);
                }

                // The field is replaced rather than appended to, so earlier notes are discarded.
                // The bass methods write the same field, so the list holds the output of whichever
                // method ran last.
                m_AccompMidiNoteList = new List<AccompMidiNote>();

                int nMeasureTick = wTimeBase * (m_MusicalTime == MusicalTime.QuadrupleTime ? 4 : 3);
                // Converts the item's start tick into a half-beat slot within its measure. For
                // example, with wTimeBase 480 and Tick 2640: 2640 % 1920 = 720, and 720 / 240 = 3,
                // so the first slot takes case 3. A wTimeBase below 2 makes the divisor 0, and the
                // resulting DivideByZeroException is handled by the general catch.
                int nPatternPosition = (int)(chordOrderInfo.Tick % (uint)nMeasureTick) / (wTimeBase / 2);

                // nSus4Position holds the slot to resume from after a forced case 0; -1 means no
                // resume is pending.
                int nSus4Position = -1;
                int nLowestNoteIndex = -1;
                // For a sus4 chord, or a chord that follows one, the first slot is forced to case
                // 0 so that a full stack sounds at once. Case 0 then restores the real slot. For
                // example, a start on slot 2 would normally be a rest; here it plays a stack, and
                // the next slot continues at 3.
                if (this.IsSus4 || this.IsLastChordSus4)
                {
                    nSus4Position = nPatternPosition;
                    nPatternPosition = 0;
                }
                // When the previous item reports a lowest note index of 0 or more, this chord's
                // nearest note to it becomes the bottom of the stack, which keeps consecutive
                // items close in pitch.
                int nLowestNoteIndexInLastAccompChordItem = this.GetLowestNoteIndexInLastAccompChordItem();
                if (nLowestNoteIndexInLastAccompChordItem >= 0)
                {
                    nLowestNoteIndex = this.GetNearestNoteIndex(nLowestNoteIndexInLastAccompChordItem);
                }
                else
                {
                    // With no usable previous item, the bottom note comes from GetLowestNoteIndex
                    // starting three indexes above m_nBaseNoteIndex.
                    nLowestNoteIndex = GetLowestNoteIndex(m_nBaseNoteIndex + 3, 1);
                }

                // nPoint is the offset from the item's start, in half-beat steps. With wTimeBase
                // 480 and m_dwDeltaTime 1000, slots begin at 0, 240, 480, 720 and 960. An item of
                // zero length runs no slot and leaves the list empty.
                for (int nPoint = 0; nPoint < m_dwDeltaTime; nPoint += (wTimeBase / 2))
                {
                    // A slot is half a beat, cut short to the ticks that remain; in the example
                    // above the last slot gets 1000 - 960 = 40.
                    int nGateTime = (m_dwDeltaTime - nPoint) >= (wTimeBase / 2) ? (wTimeBase / 2) : (int)(m_dwDeltaTime - nPoint);
                    try
                    {
                        // The slot number wraps each measure: 8 slots in quadruple time and 6 in
                        // triple, so cases 6 and 7 are reached only in quadruple time.
                        switch (nPatternPosition % (m_MusicalTime == MusicalTime.QuadrupleTime ? 8 : 6))
                        {
                            case 0:
                                // The stack is built bottom-up: each further note is the next
                                // chord note searched upward from three indexes above the previous
                                // one. Lower notes get 0 as their third argument and only the top
                                // note gets the slot length, which is why the hold cases grow
                                // StepTime on the last entry alone.
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nLowestNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowestNoteIndex, 0, nGateTime));
                                int nNoteIndex = GetChordNoteIndex(nLowestNoteIndex + 3, 1);
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nNoteIndex, 0, nGateTime));
                                nNoteIndex = GetChordNoteIndex(nNoteIndex + 3, 1);
                                // This third note tops the stack only when m_Chord.Seventh is 0;
                                // otherwise it gets 0, and the seventh added next carries the slot
                                // length.
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nNoteIndex, (m_Chord.Seventh == 0 ? nGateTime : 0), nGateTime));
                                if (m_Chord.Seventh > 0)
                                {
                                    nNoteIndex = GetChordNoteIndex(nNoteIndex + 3, 1);
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nNoteIndex, nGateTime));
                                }
                                // After a forced stack (from sus4 or from the catch), jump back to
                                // the saved slot; the increment after the switch then moves on to
                                // the slot after it.
                                if (nSus4Position >= 0)
                                {
                                    nPatternPosition = nSus4Position;
                                    nSus4Position = -1;
                                }
                                break;
                            case 1:
                                // Hold: lengthens every note of the last stack by one slot (four
                                // entries when the chord has a seventh, three otherwise) and
                                // advances the top note's step. When fewer than three entries
                                // exist, for example when the item starts on this slot, the index
                                // access throws ArgumentOutOfRangeException and the catch takes
                                // over.
                                if ((m_AccompMidiNoteList.Count - 4) >= 0 && m_Chord.Seventh > 0)
                                {
                                    m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 4].GateTime += nGateTime;
                                }
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 3].GateTime += nGateTime;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 2].GateTime += nGateTime;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nGateTime;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nGateTime;
                                break;
                            case 2:
                                // Rest: note index and note number are -1, and only the length is
                                // given.
                                m_AccompMidiNoteList.Add(new AccompMidiNote(-1, -1, nGateTime));
                                break;
                            case 3:
                                // The second stack of the measure, with the same voicing as case 0
                                // but no sus4 resume.
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nLowestNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowestNoteIndex, 0, nGateTime));
                                nNoteIndex = GetChordNoteIndex(nLowestNoteIndex + 3, 1);
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nNoteIndex, 0, nGateTime));
                                nNoteIndex = GetChordNoteIndex(nNoteIndex + 3, 1);
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nNoteIndex, (m_Chord.Seventh == 0 ? nGateTime : 0), nGateTime));
                                if (m_Chord.Seventh > 0)
                                {
                                    nNoteIndex = GetChordNoteIndex(nNoteIndex + 3, 1);
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nNoteIndex, nGateTime));
                                }
                                break;
                            case 4:
                                // A rest separates the slot-3 stack from the slot-5 stack.
                                m_AccompMidiNoteList.Add(new AccompMidiNote(-1, -1, nGateTime));
                                break;
                            case 5:
                                // The last stack of the measure; in quadruple time slots 6 and 7
                                // hold it, so it sounds for three slots.
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nLowestNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowestNoteIndex, 0, nGateTime));
                                nNoteIndex = GetChordNoteIndex(nLowestNoteIndex + 3, 1);
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nNoteIndex, 0, nGateTime));
                                nNoteIndex = GetChordNoteIndex(nNoteIndex + 3, 1);
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nNoteIndex, (m_Chord.Seventh == 0 ? nGateTime : 0), nGateTime));
                                if (m_Chord.Seventh > 0)
                                {
                                    nNoteIndex = GetChordNoteIndex(nNoteIndex + 3, 1);
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nNoteIndex, nGateTime));
                                }
                                break;
                            case 6:
                            case 7:
                                // Same hold as case 1; both slots extend the slot-5 stack.
                                if ((m_AccompMidiNoteList.Count - 4) >= 0 && m_Chord.Seventh > 0)
                                {
                                    m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 4].GateTime += nGateTime;
                                }
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 3].GateTime += nGateTime;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 2].GateTime += nGateTime;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nGateTime;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nGateTime;
                                break;
                        }
                        // Runs only when the case succeeded, so after an exception the catch still
                        // sees the slot that failed.
                        nPatternPosition++;
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        // Recovery for a hold with nothing to hold. nPoint is stepped back so that
                        // the loop increment revisits the same offset. The failed slot is saved as
                        // the resume point, and case 0 plays a fresh stack there. For example, an
                        // item starting on slot 1 gets a stack on slot 1, and slot 2's rest
                        // follows.
                        nPoint -= wTimeBase / 2;
                        nSus4Position = nPatternPosition;
                        nPatternPosition = 0;
                        continue;
                    }
                }
            }
            catch (UserException e)
            {
                // A UserException's code becomes the return value. The message is copied only for
                // negative codes, so a non-negative code returns with strErrorMsg left empty.
                if ((nRet = e.Code) < 0)
                {
                    strErrorMsg = e.Message;
                }
            }
            catch (Exception e)
            {
                // Any other failure returns -1 and a fixed prefix followed by the exception text,
                // and resets m_nBaseMidiNoteNo to -1. Entries added before the failure stay in
                // m_AccompMidiNoteList.
                nRet = -1;
                strErrorMsg = "伴奏データを生成中にエラーが発生しました。" + e.Message;
                m_nBaseMidiNoteNo = -1;
            }
            return nRet;
        }
        /// <summary>
        /// Rhythm for the second measure of the cycle, using triads only even when the chord has a
        /// seventh. In quadruple time the slots give: stack, hold, four rests, a stack, then a
        /// stack led by the chord note below the bottom note. In triple time only the opening
        /// stack, the hold and four rests occur. The sus4 handling, voice leading and recovery work
        /// as in Pattern0.
        /// </summary>
        private int CreateAccompMidiNotesPattern1(ChordOrderInfo chordOrderInfo, ushort wTimeBase, ref Fnoise accompFnoise, out string strErrorMsg)
        {
            int nRet = 1;
            strErrorMsg = string.Empty;
            try
            {
                if (m_Chord == null)
                {
                    throw new UserException((int)ErrorCode.MUSEQE_ERROR_NULL_CHORD);
                }

                m_AccompMidiNoteList = new List<AccompMidiNote>();

                int nMeasureTick = wTimeBase * (m_MusicalTime == MusicalTime.QuadrupleTime ? 4 : 3);
                int nPatternPosition = (int)(chordOrderInfo.Tick % (uint)nMeasureTick) / (wTimeBase / 2);

                int nSus4Position = -1;
                int nLowestNoteIndex = -1;
                if (this.IsSus4 || this.IsLastChordSus4)
                {
                    nSus4Position = nPatternPosition;
                    nPatternPosition = 0;
                }
                int nLowestNoteIndexInLastAccompChordItem = this.GetLowestNoteIndexInLastAccompChordItem();
                if (nLowestNoteIndexInLastAccompChordItem >= 0)
                {
                    nLowestNoteIndex = this.GetNearestNoteIndex(nLowestNoteIndexInLastAccompChordItem);
                }
                else
                {
                    // Same start as Pattern0 when the previous item gives no lowest note: search
                    // from three indexes above m_nBaseNoteIndex.
                    nLowestNoteIndex = GetLowestNoteIndex(m_nBaseNoteIndex + 3, 1);
                }

                for (int nPoint = 0; nPoint < m_dwDeltaTime; nPoint += (wTimeBase / 2))
                {
                    int nGateTime = (m_dwDeltaTime - nPoint) >= (wTimeBase / 2) ? (wTimeBase / 2) : (int)(m_dwDeltaTime - nPoint);
                    try
                    {
                        // Wraps at 8 or 6 slots as in Pattern0.
                        switch (nPatternPosition % (m_MusicalTime == MusicalTime.QuadrupleTime ? 8 : 6))
                        {
                            case 0:
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nLowestNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowestNoteIndex, 0, nGateTime));
                                int nNoteIndex = GetChordNoteIndex(nLowestNoteIndex + 3, 1);
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nNoteIndex, 0, nGateTime));
                                nNoteIndex = GetChordNoteIndex(nNoteIndex + 3, 1);
                                // The third note closes the triad with the three-argument form,
                                // regardless of m_Chord.Seventh.
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nNoteIndex, nGateTime));
                                if (nSus4Position >= 0)
                                {
                                    // Resumes the saved slot after a forced stack, as in Pattern0.
                                    nPatternPosition = nSus4Position;
                                    nSus4Position = -1;
                                }
                                break;
                            case 1:
                                // Always three entries, since this pattern stacks only triads. The
                                // catch handles a list with fewer than three.
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 3].GateTime += nGateTime;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 2].GateTime += nGateTime;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nGateTime;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nGateTime;
                                break;
                            case 2:
                            case 3:
                            case 4:
                            case 5:
                                // The middle of the measure is silent: four one-slot rests.
                                m_AccompMidiNoteList.Add(new AccompMidiNote(-1, -1, nGateTime));
                                break;
                            case 6:
                                // The same triad as slot 0, played again on slot 6.
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nLowestNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowestNoteIndex, 0, nGateTime));
                                nNoteIndex = GetChordNoteIndex(nLowestNoteIndex + 3, 1);
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nNoteIndex, 0, nGateTime));
                                nNoteIndex = GetChordNoteIndex(nNoteIndex + 3, 1);
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nNoteIndex, nGateTime));
                                break;
                            case 7:
                                // The final slot shifts the stack down: it starts from the chord
                                // note searched downward from three indexes below the bottom note,
                                // then adds the bottom note and the next note above it. Only this
                                // lowest entry passes true as its fifth argument.
                                nNoteIndex = GetChordNoteIndex(nLowestNoteIndex - 3, -1);
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nNoteIndex, 0, nGateTime, true));
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nLowestNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowestNoteIndex, 0, nGateTime));
                                nNoteIndex = GetChordNoteIndex(nLowestNoteIndex + 3, 1);
                                // The top of this shifted triad carries the slot length, so the
                                // three notes start together.
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nNoteIndex, nGateTime));
                                break;
                        }
                        // Skipped on an exception, as in Pattern0.
                        nPatternPosition++;
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        // Same recovery as Pattern0: the same offset is retried as a forced case-0
                        // triad, and then the saved slot is resumed.
                        nPoint -= wTimeBase / 2;
                        nSus4Position = nPatternPosition;
                        nPatternPosition = 0;
                        continue;
                    }
                }
            }
            catch (UserException e)
            {
                // Same error handling as Pattern0: a non-negative UserException code returns
                // without a message.
                if ((nRet = e.Code) < 0)
                {
                    strErrorMsg = e.Message;
                }
            }
            catch (Exception e)
            {
                // Returns -1 with the fixed-prefix message and resets m_nBaseMidiNoteNo.
                nRet = -1;
                strErrorMsg = "伴奏データを生成中にエラーが発生しました。" + e.Message;
                m_nBaseMidiNoteNo = -1;
            }
            return nRet;
        }
        /// <summary>
        /// Rhythm for the third measure of the cycle. Slots 3 and 5 get stacks, slot 4 rests, and
        /// slots 6 and 7 hold the slot-5 stack. Slots 0 to 2 rest, unless the item's last slot
        /// falls among them, in which case that slot plays a stack. Every stack uses one fixed
        /// triad voicing, except for slot 5's top note, which depends on accompFnoise.
        /// </summary>
        private int CreateAccompMidiNotesPattern2(ChordOrderInfo chordOrderInfo, ushort wTimeBase, ref Fnoise accompFnoise, out string strErrorMsg)
        {
            int nRet = 1;
            strErrorMsg = string.Empty;
            try
            {
                if (m_Chord == null)
                {
                    throw new UserException((int)ErrorCode.MUSEQE_ERROR_NULL_CHORD);
                }

                m_AccompMidiNoteList = new List<AccompMidiNote>();

                int nMeasureTick = wTimeBase * (m_MusicalTime == MusicalTime.QuadrupleTime ? 4 : 3);
                int nPatternPosition = (int)(chordOrderInfo.Tick % (uint)nMeasureTick) / (wTimeBase / 2);

                int nSus4Position = -1;
                int nLowestNoteIndex = -1;
                if (this.IsSus4 || this.IsLastChordSus4)
                {
                    nSus4Position = nPatternPosition;
                    nPatternPosition = 0;
                }
                int nLowestNoteIndexInLastAccompChordItem = this.GetLowestNoteIndexInLastAccompChordItem();
                if (nLowestNoteIndexInLastAccompChordItem >= 0)
                {
                    nLowestNoteIndex = this.GetNearestNoteIndex(nLowestNoteIndexInLastAccompChordItem);
                }
                else
                {
                    // Unlike the other patterns, the fallback search starts from m_nBaseNoteIndex
                    // + 1 with argument 2.
                    nLowestNoteIndex = GetLowestNoteIndex(m_nBaseNoteIndex + 1, 2);
                }
                // The upper two notes are computed once, before the loop, so every stack in this
                // pattern shares them.
                int nNoteIndex = GetChordNoteIndex(nLowestNoteIndex + 3, 1);
                int nNoteIndex2 = GetChordNoteIndex(nNoteIndex + 3, 1);

                for (int nPoint = 0; nPoint < m_dwDeltaTime; nPoint += (wTimeBase / 2))
                {
                    int nGateTime = (m_dwDeltaTime - nPoint) >= (wTimeBase / 2) ? (wTimeBase / 2) : (int)(m_dwDeltaTime - nPoint);
                    try
                    {
                        switch (nPatternPosition % (m_MusicalTime == MusicalTime.QuadrupleTime ? 8 : 6))
                        {
                            case 0:
                            case 1:
                            case 2:
                                // Plays the stack only when at most half a beat remains, which is
                                // the item's final slot. For example, with wTimeBase 480, an item
                                // of 240 ticks starting on slot 0 plays a stack there. An item of
                                // 960 ticks rests on slots 0 to 2 and plays its first stack on
                                // slot 3.
                                if ((m_dwDeltaTime - nPoint) <= (wTimeBase / 2))
                                {
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nLowestNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowestNoteIndex, 0, nGateTime));
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nNoteIndex, 0, nGateTime));
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nNoteIndex2, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nNoteIndex2, nGateTime));
                                }
                                else
                                {
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(-1, -1, nGateTime));
                                }
                                // Resumes the saved slot even when this slot was a rest, so a
                                // forced start in this pattern may produce silence instead of a
                                // stack.
                                if (nSus4Position >= 0)
                                {
                                    nPatternPosition = nSus4Position;
                                    nSus4Position = -1;
                                }
                                break;
                            case 3:
                                // The regular stack on beat two, with the shared voicing.
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nLowestNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowestNoteIndex, 0, nGateTime));
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nNoteIndex, 0, nGateTime));
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nNoteIndex2, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nNoteIndex2, nGateTime));
                                break;
                            case 4:
                                // A rest between the slot-3 and slot-5 stacks.
                                m_AccompMidiNoteList.Add(new AccompMidiNote(-1, -1, nGateTime));
                                break;
                            case 5:
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nLowestNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowestNoteIndex, 0, nGateTime));
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nNoteIndex, 0, nGateTime));
                                // The top note varies: GetChordNoteIndex gets 1 as its second
                                // argument when accompFnoise.Next() returns less than 5, and 2
                                // otherwise. Only this pattern reads accompFnoise, calling Next
                                // once per slot-5 stack.
                                int nNoteIndex3 = GetChordNoteIndex(nNoteIndex + 3, accompFnoise.Next() < 5 ? 1 : 2);
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nNoteIndex3, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nNoteIndex3, nGateTime));
                                break;
                            case 6:
                            case 7:
                                // Holds the last three entries. When the item starts on slot 6 or
                                // 7, the list has fewer than three, and the catch takes over.
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 3].GateTime += nGateTime;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 2].GateTime += nGateTime;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nGateTime;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nGateTime;
                                break;
                        }
                        nPatternPosition++;
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        // Same recovery as Pattern0, but here case 0 may add only a rest when more
                        // than half a beat remains. The next hold can then fail and retry again,
                        // so the slots that follow can become further forced case-0 slots.
                        nPoint -= wTimeBase / 2;
                        nSus4Position = nPatternPosition;
                        nPatternPosition = 0;
                        continue;
                    }
                }
            }
            catch (UserException e)
            {
                // Non-negative UserException codes pass through without a message.
                if ((nRet = e.Code) < 0)
                {
                    strErrorMsg = e.Message;
                }
            }
            catch (Exception e)
            {
                // The general failure path, as in the other patterns.
                nRet = -1;
                strErrorMsg = "伴奏データを生成中にエラーが発生しました。" + e.Message;
                m_nBaseMidiNoteNo = -1;
            }
            return nRet;
        }
        /// <summary>
        /// Rhythm for the fourth measure of the cycle: stack, hold, rest, stack, and then the
        /// slot-3 stack is held through slot 7 (through slot 5 in triple time). Voicing, sevenths,
        /// sus4 handling and recovery follow Pattern0.
        /// </summary>
        private int CreateAccompMidiNotesPattern3(ChordOrderInfo chordOrderInfo, ushort wTimeBase, ref Fnoise accompFnoise, out string strErrorMsg)
        {
            int nRet = 1;
            strErrorMsg = string.Empty;
            try
            {
                if (m_Chord == null)
                {
                    throw new UserException((int)ErrorCode.MUSEQE_ERROR_NULL_CHORD);
                }

                m_AccompMidiNoteList = new List<AccompMidiNote>();

                int nMeasureTick = wTimeBase * (m_MusicalTime == MusicalTime.QuadrupleTime ? 4 : 3);
                int nPatternPosition = (int)(chordOrderInfo.Tick % (uint)nMeasureTick) / (wTimeBase / 2);

                int nSus4Position = -1;
                int nLowestNoteIndex = -1;
                if (this.IsSus4 || this.IsLastChordSus4)
                {
                    nSus4Position = nPatternPosition;
                    nPatternPosition = 0;
                }
                int nLowestNoteIndexInLastAccompChordItem = this.GetLowestNoteIndexInLastAccompChordItem();
                if (nLowestNoteIndexInLastAccompChordItem >= 0)
                {
                    nLowestNoteIndex = this.GetNearestNoteIndex(nLowestNoteIndexInLastAccompChordItem);
                }
                else
                {
                    // Fallback bottom note as in Pattern0: search from three indexes above
                    // m_nBaseNoteIndex.
                    nLowestNoteIndex = GetLowestNoteIndex(m_nBaseNoteIndex + 3, 1);
                }

                for (int nPoint = 0; nPoint < m_dwDeltaTime; nPoint += (wTimeBase / 2))
                {
                    int nGateTime = (m_dwDeltaTime - nPoint) >= (wTimeBase / 2) ? (wTimeBase / 2) : (int)(m_dwDeltaTime - nPoint);
                    try
                    {
                        switch (nPatternPosition % (m_MusicalTime == MusicalTime.QuadrupleTime ? 8 : 6))
                        {
                            case 0:
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nLowestNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowestNoteIndex, 0, nGateTime));
                                int nNoteIndex = GetChordNoteIndex(nLowestNoteIndex + 3, 1);
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nNoteIndex, 0, nGateTime));
                                nNoteIndex = GetChordNoteIndex(nNoteIndex + 3, 1);
                                // As in Pattern0, this note tops the stack only for a chord
                                // without a seventh.
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nNoteIndex, (m_Chord.Seventh == 0 ? nGateTime : 0), nGateTime));
                                if (m_Chord.Seventh > 0)
                                {
                                    nNoteIndex = GetChordNoteIndex(nNoteIndex + 3, 1);
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nNoteIndex, nGateTime));
                                }
                                if (nSus4Position >= 0)
                                {
                                    nPatternPosition = nSus4Position;
                                    nSus4Position = -1;
                                }
                                break;
                            case 1:
                                if ((m_AccompMidiNoteList.Count - 4) >= 0 && m_Chord.Seventh > 0)
                                {
                                    m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 4].GateTime += nGateTime;
                                }
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 3].GateTime += nGateTime;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 2].GateTime += nGateTime;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nGateTime;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nGateTime;
                                break;
                            case 2:
                                // The only rest in this pattern.
                                m_AccompMidiNoteList.Add(new AccompMidiNote(-1, -1, nGateTime));
                                break;
                            case 3:
                                // The final stack of the measure, which cases 4 to 7 keep
                                // lengthening.
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nLowestNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowestNoteIndex, 0, nGateTime));
                                nNoteIndex = GetChordNoteIndex(nLowestNoteIndex + 3, 1);
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nNoteIndex, 0, nGateTime));
                                nNoteIndex = GetChordNoteIndex(nNoteIndex + 3, 1);
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nNoteIndex, (m_Chord.Seventh == 0 ? nGateTime : 0), nGateTime));
                                if (m_Chord.Seventh > 0)
                                {
                                    nNoteIndex = GetChordNoteIndex(nNoteIndex + 3, 1);
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nNoteIndex, nGateTime));
                                }
                                break;
                            case 4:
                            case 5:
                            case 6:
                            case 7:
                                // Holds over four slots in quadruple time and two in triple. An
                                // item that starts on slot 4 or later has nothing to hold yet, so
                                // the catch forces a stack there first.
                                if ((m_AccompMidiNoteList.Count - 4) >= 0 && m_Chord.Seventh > 0)
                                {
                                    m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 4].GateTime += nGateTime;
                                }
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 3].GateTime += nGateTime;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 2].GateTime += nGateTime;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nGateTime;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nGateTime;
                                break;
                        }
                        // Skipped on an exception, so the retry resumes from the failed slot.
                        nPatternPosition++;
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        // Same retry as Pattern0: the same offset again, forced to case 0.
                        nPoint -= wTimeBase / 2;
                        nSus4Position = nPatternPosition;
                        nPatternPosition = 0;
                        continue;
                    }
                }
            }
            catch (UserException e)
            {
                // A UserException's code is returned; the message is set only for negative codes.
                if ((nRet = e.Code) < 0)
                {
                    strErrorMsg = e.Message;
                }
            }
            catch (Exception e)
            {
                // Returns -1 with the fixed-prefix message and resets m_nBaseMidiNoteNo.
                nRet = -1;
                strErrorMsg = "伴奏データを生成中にエラーが発生しました。" + e.Message;
                m_nBaseMidiNoteNo = -1;
            }
            return nRet;
        }

        /// <summary>
        /// Bass figures alternate by measure. (measure + 1) % 2 is 1 for even measures, which take
        /// Pattern0 (an upper note on beat three), and odd measures take Pattern1 (a lower note).
        /// For example, Tick 5760 with 1920-tick measures is measure 3, and (3 + 1) % 2 = 0 selects
        /// Pattern1.
        /// </summary>
        protected override int CreateBaseMidiNotes(ChordOrderInfo chordOrderInfo, ushort wTimeBase, ref Fnoise accompFnoise, out string strErrorMsg)
        {
            strErrorMsg = string.Empty;
            int nMeasureTick = wTimeBase * (m_MusicalTime == MusicalTime.QuadrupleTime ? 4 : 3);
            return ((int)(chordOrderInfo.Tick / (uint)nMeasureTick + 1) % 2) == 1 ?
                CreateBaseMidiNotesPattern0(chordOrderInfo, wTimeBase, ref accompFnoise, out strErrorMsg) : CreateBaseMidiNotesPattern1(chordOrderInfo, wTimeBase, ref accompFnoise, out strErrorMsg);
        }
        /// <summary>
        /// Bass of one-beat notes: the bass note on slots 0, 2 and 6, and on slot 4 the next chord
        /// note above it. Odd slots lengthen the preceding note. Slots are counted from the item's
        /// start rather than from its place in the measure, and there is no sus4 handling or retry.
        /// In triple time the figure is bass, bass, upper note.
        /// </summary>
        private int CreateBaseMidiNotesPattern0(ChordOrderInfo chordOrderInfo, ushort wTimeBase, ref Fnoise accompFnoise, out string strErrorMsg)
        {
            int nRet = 1;
            strErrorMsg = string.Empty;
            try
            {
                if (m_Chord == null)
                {
                    throw new UserException((int)ErrorCode.MUSEQE_ERROR_NULL_CHORD);
                }

                m_AccompMidiNoteList = new List<AccompMidiNote>();

                // i counts slots from the item's start. Each even slot adds a note before the odd
                // slot extends it, so a hold always has an entry to lengthen.
                int i = 0;
                int nNoteIndex = -1;
                int nLowestNoteIndexInLastAccompChordItem = this.GetLowestNoteIndexInLastAccompChordItem();
                if (nLowestNoteIndexInLastAccompChordItem >= 0)
                {
                    // Follows the previous item: the chord's base note nearest to that item's
                    // lowest note. Otherwise the plain m_nBaseNoteIndex is used.
                    nNoteIndex = this.GetNearestBaseNoteIndex(nLowestNoteIndexInLastAccompChordItem);
                }
                else
                {
                    nNoteIndex = m_nBaseNoteIndex;
                }
                // Same half-beat walk as the comping patterns, with i advanced alongside nPoint.
                for (int nPoint = 0; nPoint < m_dwDeltaTime; i++, nPoint += (wTimeBase / 2))
                {
                    // The last slot is cut to the ticks that remain, as in the comping patterns.
                    int nGateTime = (m_dwDeltaTime - nPoint) >= (wTimeBase / 2) ? (wTimeBase / 2) : (int)(m_dwDeltaTime - nPoint);
                    switch (i % (m_MusicalTime == MusicalTime.QuadrupleTime ? 8 : 6))
                    {
                        case 0:
                            // One-slot note; the three-argument form sets its length to nGateTime.
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nNoteIndex, nGateTime));
                            break;
                        case 1:
                            // Gate and step grow together, so the note lasts a full beat and the
                            // next note starts right after it.
                            m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nGateTime;
                            m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nGateTime;
                            break;
                        case 2:
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nNoteIndex, nGateTime));
                            break;
                        case 3:
                            m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nGateTime;
                            m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nGateTime;
                            break;
                        case 4:
                            // The upper note is the next chord note searched upward from three
                            // indexes above, passed through RoundBaseNoteIndex.
                            int nNoteIndexUp = RoundBaseNoteIndex(GetChordNoteIndex(nNoteIndex + 3, 1));
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nNoteIndexUp, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nNoteIndexUp, nGateTime));
                            break;
                        case 5:
                            m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nGateTime;
                            m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nGateTime;
                            break;
                        case 6:
                            // Returns to the bass note for beat four in quadruple time.
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nNoteIndex, nGateTime));
                            break;
                        case 7:
                            m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nGateTime;
                            m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nGateTime;
                            break;
                    }
                }
            }
            catch (UserException e)
            {
                // A UserException's code becomes the return value, with a message only when the
                // code is negative.
                if ((nRet = e.Code) < 0)
                {
                    strErrorMsg = e.Message;
                }
            }
            catch (Exception e)
            {
                // Any other failure returns -1 with the fixed-prefix message and resets
                // m_nBaseMidiNoteNo.
                nRet = -1;
                strErrorMsg = "伴奏データを生成中にエラーが発生しました。" + e.Message;
                m_nBaseMidiNoteNo = -1;
            }
            return nRet;
        }
        /// <summary>
        /// Same figure as Pattern0, except that slot 4 takes the chord note below the bass note, so
        /// odd measures approach from underneath.
        /// </summary>
        private int CreateBaseMidiNotesPattern1(ChordOrderInfo chordOrderInfo, ushort wTimeBase, ref Fnoise accompFnoise, out string strErrorMsg)
        {
            int nRet = 1;
            strErrorMsg = string.Empty;
            try
            {
                if (m_Chord == null)
                {
                    throw new UserException((int)ErrorCode.MUSEQE_ERROR_NULL_CHORD);
                }

                m_AccompMidiNoteList = new List<AccompMidiNote>();

                int i = 0;
                int nNoteIndex = -1;
                int nLowestNoteIndexInLastAccompChordItem = this.GetLowestNoteIndexInLastAccompChordItem();
                if (nLowestNoteIndexInLastAccompChordItem >= 0)
                {
                    // The same voice leading from the previous item as in Pattern0.
                    nNoteIndex = this.GetNearestBaseNoteIndex(nLowestNoteIndexInLastAccompChordItem);
                }
                else
                {
                    nNoteIndex = m_nBaseNoteIndex;
                }
                // Same walk as Pattern0: i counts slots and nPoint counts ticks.
                for (int nPoint = 0; nPoint < m_dwDeltaTime; i++, nPoint += (wTimeBase / 2))
                {
                    int nGateTime = (m_dwDeltaTime - nPoint) >= (wTimeBase / 2) ? (wTimeBase / 2) : (int)(m_dwDeltaTime - nPoint);
                    switch (i % (m_MusicalTime == MusicalTime.QuadrupleTime ? 8 : 6))
                    {
                        case 0:
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nNoteIndex, nGateTime));
                            break;
                        case 1:
                            m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nGateTime;
                            m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nGateTime;
                            break;
                        case 2:
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nNoteIndex, nGateTime));
                            break;
                        case 3:
                            m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nGateTime;
                            m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nGateTime;
                            break;
                        case 4:
                            // The lower note is the chord note searched downward from three
                            // indexes below, passed through RoundBaseNoteIndex.
                            int nNoteIndexDown = RoundBaseNoteIndex(GetChordNoteIndex(nNoteIndex - 3, -1));
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nNoteIndexDown, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nNoteIndexDown, nGateTime));
                            break;
                        case 5:
                            m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nGateTime;
                            m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nGateTime;
                            break;
                        case 6:
                            // Back to the bass note on beat four, held through slot 7.
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nNoteIndex, nGateTime));
                            break;
                        case 7:
                            m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nGateTime;
                            m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nGateTime;
                            break;
                    }
                }
            }
            catch (UserException e)
            {
                // Same error mapping as the other pattern methods.
                if ((nRet = e.Code) < 0)
                {
                    strErrorMsg = e.Message;
                }
            }
            catch (Exception e)
            {
                // Returns -1 with the fixed-prefix message and resets m_nBaseMidiNoteNo, like
                // every other pattern method.
                nRet = -1;
                strErrorMsg = "伴奏データを生成中にエラーが発生しました。" + e.Message;
                m_nBaseMidiNoteNo = -1;
            }
            return nRet;
        }
    }
}

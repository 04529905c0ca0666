/*
 * Builds the MIDI notes for one chord of a narrow arpeggio backing by filling m_AccompMidiNoteList
 * from the chord, the previous chord item and a shared Fnoise stream. The accompaniment path draws
 * one noise value and then uses either a fixed figure (Pattern0) or a random-walk figure
 * (Pattern1) that CheckSamePattern keeps from repeating itself. The bass path lays one long note
 * at each group start. Every generator rebuilds the list, cuts m_dwDeltaTime into steps of
 * wTimeBase / 2 ticks grouped by 8 (QuadrupleTime) or 6, and opens each group with a base note
 * derived from the previous item's lowest note. The generators report failures through a result
 * code and message.
 */
using System;
using System.Collections.Generic;
using ChordClassLibrary;
using FnoiseClassLibrary;
using UserExceptionClassLibrary;

namespace AccompClassLibrary {
    /// <summary>
    /// Arpeggio variant of AccompChordItem whose constructors only forward to the base class, so
    /// chord setup and the m_ fields used below are prepared there.
    /// </summary>
    public class AccompChordItemNarrowArpeggio : AccompChordItem {
        /// <summary>
        /// Parses the chord text into a Chord and chains to the Chord constructor.
        /// </summary>
        public AccompChordItemNarrowArpeggio(string strChord, int nChannelNo, uint dwDeltaTime, int nVelocity, AccompChordItem lastAccompChordItem)
            : this(new Chord(strChord), nChannelNo, dwDeltaTime, nVelocity, lastAccompChordItem) {
        }
        public AccompChordItemNarrowArpeggio(Chord chord, int nChannelNo, uint dwDeltaTime, int nVelocity, AccompChordItem lastAccompChordItem)
            : base(chord, nChannelNo, dwDeltaTime, nVelocity, lastAccompChordItem) {
        }
        public AccompChordItemNarrowArpeggio()
            : base() {
        }
        /// <summary>
        /// Factory override that returns a new item of this same narrow-arpeggio type built from
        /// the given arguments.
        /// </summary>
        public override AccompChordItem CreateAccompChordItem(Chord chord, int nChannelNo, uint dwDeltaTime, int nVelocity, AccompChordItem lastAccompChordItem) {
            return new AccompChordItemNarrowArpeggio(chord, nChannelNo, dwDeltaTime, nVelocity, lastAccompChordItem);
        }


        /// <summary>
        /// アルペジオバッキング　狭いタイプの伴奏用MIDIノートを生成する
        /// 概要) MIDIノートを伴奏の形式（例「ドシドソシラシ ドシドソシラシ」）に従って生成する．
        /// </summary>
        /// <returns>1=Success, OTHER=Failure(UserException.Code)</returns>
        protected override int CreateAccompMidiNotes(ChordOrderInfo chordOrderInfo, UInt16 wTimeBase, ref Fnoise accompFnoise, out string strErrorMsg) {
            int nResult = 1;
            // The value is drawn even when IsBegin is set, so each chord takes one value from the
            // shared stream before any pattern draws its own.
            int nRandom = accompFnoise.Next();
            // The first chord always gets the fixed figure.
            if (chordOrderInfo.IsBegin) {
                nResult = CreateAccompMidiNotesPattern0(chordOrderInfo, wTimeBase, ref accompFnoise, out strErrorMsg);
            } else {
                // Only draws of 3 to 5 pick the fixed figure; every other value, inside or outside
                // the generator's range, picks the random walk.
                if (nRandom >= 3 && nRandom <= 5) {
                    nResult = CreateAccompMidiNotesPattern0(chordOrderInfo, wTimeBase, ref accompFnoise, out strErrorMsg);
                } else {
                    nResult = CreateAccompMidiNotesPattern1(chordOrderInfo, wTimeBase, ref accompFnoise, out strErrorMsg);
                }
            }
            return nResult;
        }

        /// <summary>
        /// Fixed figure: the group's base note, then chord notes searched from one index above the
        /// base with the second GetChordNoteIndex argument running 1, 2, 1, 3, 1, 2, 1; in 6-step
        /// groups only 1, 2, 1, 3, 1 are reached.
        /// </summary>
        private int CreateAccompMidiNotesPattern0(ChordOrderInfo chordOrderInfo, UInt16 wTimeBase, ref Fnoise accompFnoise, out string strErrorMsg) {
            int nResult = 1;
            strErrorMsg = String.Empty;

            try {
                if (m_Chord == null) {
                    throw new UserException(0);
                }

                // The list is replaced, not appended to, so notes from an earlier call are
                // discarded.
                m_AccompMidiNoteList = new List<AccompMidiNote>();
                int nMidiNoteIndex = 0;
                int nNextBaseIndex = -1;
                // Example: with wTimeBase 480 and m_dwDeltaTime 1000 the loop runs at u = 0, 240,
                // 480, 720 and 960, giving five notes.
                for (int u = 0; u < m_dwDeltaTime; nMidiNoteIndex++, u += wTimeBase / 2) {
                    // Each step lasts wTimeBase / 2 ticks except a final partial one, cut to what
                    // remains: in the example the fifth note gets 1000 - 960 = 40.
                    int nNoteDeltaTime = (m_dwDeltaTime - u >= (wTimeBase / 2)) ? (wTimeBase / 2) : (int)(m_dwDeltaTime - u);
                    // Position inside the group; in quadruple time step 9 is position 1 of the
                    // second group.
                    int nTimeIndex = nMidiNoteIndex % ((m_MusicalTime == MusicalTime.QuadrupleTime) ? 8 : 6);
                    switch (nTimeIndex) {
                        case 0: {
                            // The base is recomputed at every group start: a non-negative lowest
                            // index from the previous item goes through GetNearestBaseNoteIndex,
                            // and a negative one falls back to the chord's own m_nBaseNoteIndex.
                            int nLowestNoteIndex = GetLowestNoteIndexInLastAccompChordItem();
                            if (nLowestNoteIndex >= 0) {
                                nNextBaseIndex = GetNearestBaseNoteIndex(nLowestNoteIndex);
                            } else {
                                nNextBaseIndex = m_nBaseNoteIndex;
                            }
                            // The MIDI note number is LOWEST_ACCOMP_MIDI_NOTE_NO plus the index;
                            // only the base note uses the constructor with the two extra false
                            // flags.
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nNextBaseIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nNextBaseIndex, nNoteDeltaTime, false, false));
                            break;
                        }
                        case 1: {
                            // The remaining positions all search from one index above this group's
                            // base and differ only in the second argument.
                            int nNoteIndex = GetChordNoteIndex(nNextBaseIndex + 1, 1);
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nNoteIndex, nNoteDeltaTime));
                            break;
                        }
                        case 2: {
                            int nNoteIndex = GetChordNoteIndex(nNextBaseIndex + 1, 2);
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nNoteIndex, nNoteDeltaTime));
                            break;
                        }
                        case 3: {
                            int nNoteIndex = GetChordNoteIndex(nNextBaseIndex + 1, 1);
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nNoteIndex, nNoteDeltaTime));
                            break;
                        }
                        case 4: {
                            // Position 4 is the only one that passes 3.
                            int nNoteIndex = GetChordNoteIndex(nNextBaseIndex + 1, 3);
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nNoteIndex, nNoteDeltaTime));
                            break;
                        }
                        case 5: {
                            int nNoteIndex = GetChordNoteIndex(nNextBaseIndex + 1, 1);
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nNoteIndex, nNoteDeltaTime));
                            break;
                        }
                        case 6: {
                            int nNoteIndex = GetChordNoteIndex(nNextBaseIndex + 1, 2);
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nNoteIndex, nNoteDeltaTime));
                            break;
                        }
                        // Reached only in quadruple time.
                        case 7: {
                            int nNoteIndex = GetChordNoteIndex(nNextBaseIndex + 1, 1);
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nNoteIndex, nNoteDeltaTime));
                            break;
                        }
                    }
                }
            } catch (UserException uex) {
                if ((nResult = uex.Code) < 0) {
                    strErrorMsg = uex.Message;
                }
            } catch (Exception ex) {
                nResult = -1;
                strErrorMsg = "伴奏データを生成中にエラーが発生しました。" + ex.Message;
                m_nBaseMidiNoteNo = -1;
            }

            return nResult;
        }

        /// <summary>
        /// Returns -1 at slot 7 when slots 4 and 5 equal slots 6 and 7, or slots 0 to 3 equal slots
        /// 4 to 7; for example [b, x, y, p, q, r, q, r] fails the first test. Any other slot
        /// returns 1 without looking. The tests throw UserException so the catch turns a rejection,
        /// or any exception from the array reads, into -1.
        /// </summary>
        private int CheckSamePattern(ref int[] nNoteIndexAtTimeIndex, int nTimeIndex) {
            int nResult = 1;
            try {
                if (nTimeIndex == 7) {
                    if ((nNoteIndexAtTimeIndex[4] == nNoteIndexAtTimeIndex[6]) && (nNoteIndexAtTimeIndex[5] == nNoteIndexAtTimeIndex[7])) {
                        throw new UserException(-1);
                    }
                    if ((nNoteIndexAtTimeIndex[0] == nNoteIndexAtTimeIndex[4]) && (nNoteIndexAtTimeIndex[1] == nNoteIndexAtTimeIndex[5])
                        && (nNoteIndexAtTimeIndex[2] == nNoteIndexAtTimeIndex[6]) && (nNoteIndexAtTimeIndex[3] == nNoteIndexAtTimeIndex[7])) {
                        throw new UserException(-1);
                    }
                }
            } catch (Exception) {
                nResult = -1;
            }
            return nResult;
        }

        /// <summary>
        /// Opens each group like Pattern0 (base, then search arguments 1 and 2) and fills later
        /// positions by a random walk from the previous note, recording every chosen index so
        /// CheckSamePattern can reject a repetitive figure.
        /// </summary>
        private int CreateAccompMidiNotesPattern1(ChordOrderInfo chordOrderInfo, UInt16 wTimeBase, ref Fnoise accompFnoise, out string strErrorMsg) {
            int nResult = 1;
            // Slots 0 to 7 of the current figure; they persist across groups and are overwritten
            // in place, never cleared.
            int[] n16ThNoteIndexAtTimeIndex = new int[8];
            strErrorMsg = String.Empty;

            try {
                if (m_Chord == null) {
                    throw new UserException(0);
                }

                m_AccompMidiNoteList = new List<AccompMidiNote>();
                int nMidiNoteIndex = 0;
                int nNextBaseIndex = -1;
                for (int u = 0; u < m_dwDeltaTime; nMidiNoteIndex++, u += wTimeBase / 2) {
                    int nNoteDeltaTime = ((m_dwDeltaTime - u >= (wTimeBase / 2)) ? (wTimeBase / 2) : (int)(m_dwDeltaTime - u));
                    int nTimeIndex = nMidiNoteIndex % ((m_MusicalTime == MusicalTime.QuadrupleTime) ? 8 : 6);
                    switch (nTimeIndex) {

                        case 0: {
                            int nLowestNoteIndex = GetLowestNoteIndexInLastAccompChordItem();
                            if (nLowestNoteIndex >= 0) {
                                nNextBaseIndex = GetNearestBaseNoteIndex(nLowestNoteIndex);
                            } else {
                                nNextBaseIndex = m_nBaseNoteIndex;
                            }
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nNextBaseIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nNextBaseIndex, nNoteDeltaTime, false, false));
                            n16ThNoteIndexAtTimeIndex[0] = nNextBaseIndex;
                            break;
                        }
                        case 1: {
                            int nNoteIndex = GetChordNoteIndex(nNextBaseIndex + 1, 1);
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nNoteIndex, nNoteDeltaTime));
                            n16ThNoteIndexAtTimeIndex[1] = nNoteIndex;
                            break;
                        }
                        case 2: {
                            int nNoteIndex = GetChordNoteIndex(nNextBaseIndex + 1, 2);
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nNoteIndex, nNoteDeltaTime));
                            n16ThNoteIndexAtTimeIndex[2] = nNoteIndex;
                            break;
                        }
                        default: {
                            // The slot is the running step count modulo 8, independent of the
                            // group length, so in 6-step groups step 9 (position 3) fills slot 1.
                            int n16ThTimeIndex = nMidiNoteIndex % 8;
                            // Fixed for all retries of this step: the last list entry, which is
                            // the previous step's note or, after a hold, the note that was
                            // lengthened.
                            int nPreNoteIndex = m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].NoteIndex;
                            bool bLoopFlag = true;
                            // Repeats until a move passes CheckSamePattern; draws outside 0 to 9
                            // do nothing and draw again.
                            while (bLoopFlag) {
                                // nTimeIndex is reused for the draw; the switch branch is already
                                // chosen, so this does not move to another case.
                                nTimeIndex = accompFnoise.Next();
                                if (nTimeIndex >= 5 && nTimeIndex <= 9) {
                                    int nNoteIndex = GetChordNoteIndex(nPreNoteIndex + 1, 1);
                                    // A negative index means nothing was found above, so the
                                    // previous note is held: its index fills the slot and, if the
                                    // check passes, the last note's GateTime and StepTime both
                                    // grow by this step's ticks instead of a new note being added.
                                    if (nNoteIndex < 0) {
                                        n16ThNoteIndexAtTimeIndex[n16ThTimeIndex] = m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].NoteIndex;
                                        if (CheckSamePattern(ref n16ThNoteIndexAtTimeIndex, n16ThTimeIndex) > 0) {
                                            m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nNoteDeltaTime;
                                            m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nNoteDeltaTime;
                                            bLoopFlag = false;
                                        }
                                    } else {
                                        // The slot is written before the check so CheckSamePattern
                                        // sees the candidate; a rejected candidate is simply
                                        // overwritten on the next draw.
                                        n16ThNoteIndexAtTimeIndex[n16ThTimeIndex] = nNoteIndex;
                                        if (CheckSamePattern(ref n16ThNoteIndexAtTimeIndex, n16ThTimeIndex) > 0) {
                                            m_AccompMidiNoteList.Add(new AccompMidiNote(nNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nNoteIndex, nNoteDeltaTime));
                                            bLoopFlag = false;
                                        }
                                    }
                                } else if (nTimeIndex >= 0 && nTimeIndex <= 4) {
                                    int nNoteIndex = GetChordNoteIndex(nPreNoteIndex - 1, -1);
                                    // The walk never goes below this group's base; a candidate
                                    // under nNextBaseIndex becomes a hold exactly as in the upward
                                    // branch.
                                    if (nNoteIndex < nNextBaseIndex) {
                                        n16ThNoteIndexAtTimeIndex[n16ThTimeIndex] = m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].NoteIndex;
                                        if (CheckSamePattern(ref n16ThNoteIndexAtTimeIndex, n16ThTimeIndex) > 0) {
                                            m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nNoteDeltaTime;
                                            m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nNoteDeltaTime;
                                            bLoopFlag = false;
                                        }
                                    } else {
                                        n16ThNoteIndexAtTimeIndex[n16ThTimeIndex] = nNoteIndex;
                                        if (CheckSamePattern(ref n16ThNoteIndexAtTimeIndex, n16ThTimeIndex) > 0) {
                                            m_AccompMidiNoteList.Add(new AccompMidiNote(nNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nNoteIndex, nNoteDeltaTime));
                                            bLoopFlag = false;
                                        }
                                    }
                                }
                            }
                            break;
                        }
                    }
                }
            } catch (UserException uex) {
                if ((nResult = uex.Code) < 0) {
                    strErrorMsg = uex.Message;
                }
            } catch (Exception ex) {
                nResult = -1;
                strErrorMsg = "伴奏データを生成中にエラーが発生しました。" + ex.Message;
                m_nBaseMidiNoteNo = -1;
            }

            return nResult;
        }

        /// <summary>
        /// アルペジオバッキング　狭いタイプの低音用MIDIノートを生成する
        /// 概要) MIDIノートを拍子に応じ均等に生成する．
        ///       調は関係なく全てルートとする．
        /// </summary>
        /// <returns>1=Success, OTHER=Failure(UserException.Code)</returns>
        protected override int CreateBaseMidiNotes(ChordOrderInfo chordOrderInfo, UInt16 wTimeBase, ref Fnoise accompFnoise, out string strErrorMsg) {
            int nResult = 1;
            strErrorMsg = String.Empty;

            try {
                if (m_Chord == null) {
                    throw new UserException(0);
                }

                m_AccompMidiNoteList = new List<AccompMidiNote>();
                // Steps per group, used both to place notes and to size them.
                int nMusicalTime = (m_MusicalTime == MusicalTime.QuadrupleTime) ? 8 : 6;
                int nMidiNoteIndex = 0;
                for (int u = 0; u < m_dwDeltaTime; u += wTimeBase / 2) {
                    if (nMidiNoteIndex % nMusicalTime == 0) {
                        // Same base choice as the accompaniment's position 0.
                        int nLowestNoteIndex = GetLowestNoteIndexInLastAccompChordItem();
                        int nNoteIndex;
                        if (nLowestNoteIndex >= 0) {
                            nNoteIndex = GetNearestBaseNoteIndex(nLowestNoteIndex);
                        } else {
                            nNoteIndex = m_nBaseNoteIndex;
                        }
                        // Example: wTimeBase 480, quadruple time, m_dwDeltaTime 2400 visits steps
                        // 0 to 9; step 0 gets 8 * 240 = 1920 because 0 + 1920 <= 2400, and step 8
                        // gets 2400 - 1920 = 480 because 1920 + 1920 > 2400.
                        int nNoteDeltaTime = ((nMidiNoteIndex * (wTimeBase / 2) + nMusicalTime * (wTimeBase / 2)) <= m_dwDeltaTime) ?
                                              (nMusicalTime * (wTimeBase / 2)) : (int)(m_dwDeltaTime - (nMidiNoteIndex * (wTimeBase / 2)));
                        // Unlike the accompaniment's base note, this uses the three-argument
                        // AccompMidiNote constructor.
                        m_AccompMidiNoteList.Add(new AccompMidiNote(nNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nNoteIndex, nNoteDeltaTime));
                    }
                    // Counted on every step, not just on emitted ones, so the modulo test follows
                    // elapsed steps.
                    nMidiNoteIndex++;
                }
            } catch (UserException uex) {
                if ((nResult = uex.Code) < 0) {
                    strErrorMsg = uex.Message;
                }
            } catch (Exception ex) {
                nResult = -1;
                strErrorMsg = "伴奏データを生成中にエラーが発生しました。" + ex.Message;
                m_nBaseMidiNoteNo = -1;
            }

            return nResult;
        }
    }
}

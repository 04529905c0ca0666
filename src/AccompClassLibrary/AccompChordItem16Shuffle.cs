/*
 * Builds the MIDI notes for one chord item in a shuffle style: chord voicings and a bass line laid
 * on a grid of half-beat slots (wTimeBase / 2 ticks) across m_dwDeltaTime ticks.
 * CreateAccompMidiNotes and CreateBaseMidiNotes read the bar number from chordOrderInfo.Tick and
 * pass the call to one pattern method. Each pattern method resets the inherited
 * m_AccompMidiNoteList, picks pitches that follow on from the previous item, and then walks the
 * slots. At each slot it either appends a note group or lengthens the group before it. The pattern
 * methods return 1 on success, the UserException code when there is no chord, and -1 with a
 * message on other failures.
 */
using System;
using System.Collections.Generic;
using ChordClassLibrary;
using UserExceptionClassLibrary;
using FnoiseClassLibrary;

namespace AccompClassLibrary
{
    /// <summary>
    /// Every pattern method here assigns a fresh m_AccompMidiNoteList after its null-chord check. A
    /// call therefore leaves only the notes of the chosen pattern, except when m_Chord is null, in
    /// which case the previous list is left in place.
    /// </summary>
    public class AccompChordItem16Shuffle : AccompChordItem
    {
        /// <summary>
        /// Parses the chord text into a Chord and forwards to the Chord overload. Parse errors are
        /// whatever the Chord constructor raises.
        /// </summary>
        public AccompChordItem16Shuffle(string strChord, int nChannelNo, uint dwDeltaTime, int nVelocity, AccompChordItem lastAccompChordItem)
            : this(new Chord(strChord), nChannelNo, dwDeltaTime, nVelocity, lastAccompChordItem) { }

        /// <summary>
        /// All arguments go to the base constructor unchanged. The shuffle behaviour exists only in
        /// the note-generation overrides below.
        /// </summary>
        public AccompChordItem16Shuffle(Chord chord, int nChannelNo, uint dwDeltaTime, int nVelocity, AccompChordItem lastAccompChordItem)
            : base(chord, nChannelNo, dwDeltaTime, nVelocity, lastAccompChordItem) { }

        public AccompChordItem16Shuffle()
        {
        }

        /// <summary>
        /// Factory override: code that holds only an AccompChordItem can produce another item of
        /// this same type for a new chord. It passes along the preceding item so that the new
        /// item's pitch choices can follow on from it.
        /// </summary>
        public override AccompChordItem CreateAccompChordItem(Chord chord, int nChannelNo, uint dwDeltaTime, int nVelocity, AccompChordItem lastAccompChordItem)
        {
            return new AccompChordItem16Shuffle(chord, nChannelNo, dwDeltaTime, nVelocity, lastAccompChordItem);
        }

        protected override int CreateAccompMidiNotes(ChordOrderInfo chordOrderInfo, ushort wTimeBase, ref Fnoise accompFnoise, out string strErrorMsg)
        {
            strErrorMsg = string.Empty;

            // Bar length in ticks is four beats in quadruple time and three beats otherwise. For
            // example, wTimeBase 480 in quadruple time gives 1920.
            int nBarTick = wTimeBase * (m_MusicalTime == MusicalTime.QuadrupleTime ? 4 : 3);

            // (bar + 1) % 2 != 1 holds exactly for odd bar numbers. Bars 1, 3, 5 use pattern 1,
            // and bars 0, 2, 4 use pattern 0. For example, Tick 2400 with a 1920-tick bar is bar
            // 1, so pattern 1.
            if ((int)(chordOrderInfo.Tick / nBarTick + 1) % 2 != 1) 
            {
                return CreateAccompMidiNotesPattern1(chordOrderInfo, wTimeBase, ref accompFnoise, out strErrorMsg);
            }

            return CreateAccompMidiNotesPattern0(chordOrderInfo, wTimeBase, ref accompFnoise, out strErrorMsg);
        }

        /// <summary>
        /// Even-bar chord pattern with swing: each beat, made of two half-beat slots, is split 3:1
        /// by moving wTimeBase/4 ticks from the second slot into the first. In quadruple time the
        /// eight slots are: triad, triad struck again, a rest then root and third, a rest then the
        /// triad, and four slots holding that triad. Triple time wraps at six, so the final triad
        /// is held for only two slots.
        /// </summary>
        private int CreateAccompMidiNotesPattern0(ChordOrderInfo chordOrderInfo, ushort wTimeBase, ref Fnoise accompFnoise, out string strErrorMsg)
        {
            int nResult = 1;
            strErrorMsg = string.Empty;
            try
            {
                if (m_Chord == null)
                {
                    throw new UserException(0);
                }

                // Assigned after the null check, so a missing chord returns without touching the
                // list built by an earlier call.
                m_AccompMidiNoteList = new List<AccompMidiNote>();

                int nBarTick = wTimeBase * (m_MusicalTime == MusicalTime.QuadrupleTime ? 4 : 3);
                // Position of the item's start inside its bar, in half-beat slots. For example,
                // wTimeBase 480 in quadruple time with Tick 2400 gives offset 480 and slot 2, so
                // an item starting mid-bar joins the pattern at the bar's current slot instead of
                // restarting it.
                int nOffsetTick = (int)(chordOrderInfo.Tick % nBarTick);
                int nIndex = nOffsetTick / (wTimeBase / 2);
                int nNextIndex = -1;
                int nNoteIndex = -1;

                // sus4コードの場合
                #region
                if (IsSus4 || IsLastChordSus4)
                {
                    // When this chord or the previous one is sus4, the real slot is parked in
                    // nNextIndex and the first slot is forced to case 0, so the item opens with a
                    // full triad. Case 0 restores the parked value and the ++nIndex after the
                    // switch moves past it. With a start at slot 2, the first slot sounds the
                    // triad and the next slot continues as slot 3, still in step with the bar.
                    nNextIndex = nIndex;
                    nIndex = 0;
                }
                #endregion

                // 直前のコードの最低音から最も近い位置にある同じ種類の音を含めた和音を作る
                // 直前のコードが存在しない場合は、ベース音から2オクターブ上の和音を作る
                #region
                int nLastAccompChordItemLowestNoteIndex = GetLowestNoteIndexInLastAccompChordItem();
                if (nLastAccompChordItemLowestNoteIndex >= 0)
                {
                    nNoteIndex = GetNearestNoteIndex(nLastAccompChordItemLowestNoteIndex);
                }
                else
                {
                    nNoteIndex = GetLowestNoteIndex(m_nBaseNoteIndex + 1, 2);
                }

                // Chord tones are stacked upward from the chosen bottom note: each search starts 3
                // index steps above the tone below. MIDI note = LOWEST_ACCOMP_MIDI_NOTE_NO +
                // index, so one index step is one semitone.
                int n3rdNoteIndex = GetChordNoteIndex(nNoteIndex + 3, 1);
                int n5thNoteIndex = GetChordNoteIndex(n3rdNoteIndex + 3, 1);
                #endregion

                // MIDIノートを作る
                for (uint dwCurTick = 0; dwCurTick < m_dwDeltaTime; dwCurTick += (uint)wTimeBase / 2)
                {
                    // A full slot gets wTimeBase/2 ticks, and the last slot is cut to the ticks
                    // that remain. For example, m_dwDeltaTime 1000 and wTimeBase 480 give gates of
                    // 240 at ticks 0, 240, 480 and 720, then 40 at 960. A short gate can occur
                    // only on the final iteration, which is what the full-slot tests below rely
                    // on.
                    int nGateTime = m_dwDeltaTime - dwCurTick >= wTimeBase / 2 ? wTimeBase / 2 : (int)(m_dwDeltaTime - dwCurTick);

                    try
                    {
                        // Slots wrap per bar: mod 8 in quadruple time, mod 6 otherwise. In triple
                        // time cases 6 and 7 never run, and only cases 4 and 5 hold.
                        switch (nIndex % (m_MusicalTime == MusicalTime.QuadrupleTime ? 8 : 6))
                        {
                            case 0:
                                // Root and third get 0 as the third argument, while the fifth
                                // carries nGateTime there. The three notes start together, and the
                                // group advances time once through the last entry. The hold cases
                                // below rely on this layout: they lengthen all three gates but add
                                // to the StepTime of the last entry only.
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nNoteIndex, 0, nGateTime));
                                m_AccompMidiNoteList.Add(new AccompMidiNote(n3rdNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + n3rdNoteIndex, 0, nGateTime));
                                m_AccompMidiNoteList.Add(new AccompMidiNote(n5thNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + n5thNoteIndex, nGateTime));
                                // Restores a slot parked by the sus4 branch or by the out-of-range
                                // retry. The ++nIndex that follows moves on to the slot after it.
                                if (nNextIndex >= 0)
                                {
                                    nIndex = nNextIndex;
                                    nNextIndex = -1;
                                }
                                break;
                            case 1:
                                // A full slot takes the swing. The preceding triad, assumed to be
                                // the last three entries, is lengthened by a quarter beat, and the
                                // triad is struck again for what is left. With wTimeBase 480, the
                                // first hit lasts 240 + 120 = 360 ticks and the second 240 − 120 =
                                // 120, which together fill one 480-tick beat.
                                if (nGateTime == wTimeBase / 2)
                                {
                                    int nSwingAdjust = wTimeBase / 4;
                                    m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 3].GateTime += nSwingAdjust;
                                    m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 2].GateTime += nSwingAdjust;
                                    m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nSwingAdjust;
                                    m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nSwingAdjust;

                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nNoteIndex, 0, nGateTime - nSwingAdjust));
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(n3rdNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + n3rdNoteIndex, 0, nGateTime - nSwingAdjust));
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(n5thNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + n5thNoteIndex, nGateTime - nSwingAdjust));
                                }
                                else
                                {
                                    // Short final slot: there is no room for the late hit, so the
                                    // previous triad is held for the remaining ticks.
                                    m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 3].GateTime += nGateTime;
                                    m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 2].GateTime += nGateTime;
                                    m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nGateTime;
                                    m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nGateTime;
                                }
                                break;
                            case 2:
                                if (nGateTime == wTimeBase / 2)
                                {
                                    int nSwingAdjust = wTimeBase / 4;
                                    // A rest of wTimeBase/4 delays the root and third into the
                                    // last quarter of the beat. The rest's step plus the third's
                                    // step add up to one slot, for example 120 + 120 = 240.
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(-1, -1, nSwingAdjust));
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nNoteIndex, 0, nGateTime - nSwingAdjust));
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(n3rdNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + n3rdNoteIndex, nGateTime - nSwingAdjust));
                                }
                                else
                                {
                                    // Short final slot: only a rest is added, because a delayed
                                    // dyad would not fit.
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(-1, -1, nGateTime));
                                }
                                break;
                            case 3:
                                if (nGateTime == wTimeBase / 2)
                                {
                                    int nSwingAdjust = wTimeBase / 4;
                                    // Same delayed placement as case 2 but with the whole triad.
                                    // The hold slots that follow lengthen this group.
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(-1, -1, nSwingAdjust));
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nNoteIndex, 0, nGateTime - nSwingAdjust));
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(n3rdNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + n3rdNoteIndex, 0, nGateTime - nSwingAdjust));
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(n5thNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + n5thNoteIndex, nGateTime - nSwingAdjust));
                                }
                                else
                                {
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(-1, -1, nGateTime));
                                }
                                break;
                            case 4:
                            case 5:
                            case 6:
                            case 7:
                                    // Hold slots lengthen the last three entries, normally the
                                    // triad from case 3. When the item starts on one of these
                                    // slots the list is empty, so Count − 3 is negative and the
                                    // indexer throws ArgumentOutOfRangeException before anything
                                    // is changed. The catch below handles that.
                                    m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 3].GateTime += nGateTime;
                                    m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 2].GateTime += nGateTime;
                                    m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nGateTime;
                                    m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nGateTime;
                                break;
                        }

                        ++nIndex;
                    }
                    catch (System.ArgumentOutOfRangeException)
                    {
                        // Retry for a slot that had no group to extend. Stepping dwCurTick back by
                        // one slot cancels the loop's increment, so the same tick is replayed as
                        // case 0, with the real slot parked in nNextIndex. At tick 0 the uint
                        // subtraction wraps and the increment wraps it back, as long as arithmetic
                        // is unchecked. Case 0 never indexes backwards, so the replay cannot throw
                        // again.
                        dwCurTick -= (uint)wTimeBase / 2;
                        nNextIndex = nIndex;
                        nIndex = 0;
                    }
                }

            }
            catch (UserException ex)
            {
                // The UserException code becomes the result, and a message is passed out only for
                // negative codes. The null-chord throw (code 0) therefore returns 0 with an empty
                // message.
                if ((nResult = ex.Code) < 0)
                {
                    strErrorMsg = ex.Message;
                }
            }
            catch (Exception ex)
            {
                // Any other failure returns −1, puts the exception text after a fixed prefix in
                // strErrorMsg, and sets m_nBaseMidiNoteNo to −1.
                nResult = -1;
                strErrorMsg = "伴奏データを生成中にエラーが発生しました。" + ex.Message;
                m_nBaseMidiNoteNo = -1;
            }

            return nResult;
        }

        /// <summary>
        /// Odd-bar chord pattern, without swing. In quadruple time the slots are: triad, hold,
        /// random two-note voicing, hold, random voicing, hold, triad, hold. Triple time stops
        /// after the second random voicing and its hold. The start slot, sus4 handling, retry and
        /// error returns work as in pattern 0.
        /// </summary>
        private int CreateAccompMidiNotesPattern1(ChordOrderInfo chordOrderInfo, ushort wTimeBase, ref Fnoise accompFnoise, out string strErrorMsg)
        {
            int nResult = 1;
            strErrorMsg = string.Empty;
            try
            {
                if (m_Chord == null)
                {
                    throw new UserException(0);
                }

                m_AccompMidiNoteList = new List<AccompMidiNote>();

                int nBarTick = wTimeBase * (m_MusicalTime == MusicalTime.QuadrupleTime ? 4 : 3);
                int nOffsetTick = (int)(chordOrderInfo.Tick % nBarTick);
                // Same bar-relative start slot as pattern 0: slot = (Tick % bar length) /
                // (wTimeBase / 2).
                int nIndex = nOffsetTick / (wTimeBase / 2);
                int nNextIndex = -1;
                int nNoteIndex = -1;

                // sus4コードの場合
                #region
                if (IsSus4 || IsLastChordSus4)
                {
                    // Sus4 handling identical to pattern 0: the first slot becomes a triad onset,
                    // and counting then resumes from the parked slot.
                    nNextIndex = nIndex;
                    nIndex = 0;
                }
                #endregion

                // 直前のコードの最低音から最も近い位置にある同じ種類の音を含めた和音を作る
                // 直前のコードが存在しない場合は、ベース音から2オクターブ上の和音を作る
                #region
                int nLastAccompChordItemLowestNoteIndex = GetLowestNoteIndexInLastAccompChordItem();
                if (nLastAccompChordItemLowestNoteIndex >= 0)
                {
                    nNoteIndex = GetNearestNoteIndex(nLastAccompChordItemLowestNoteIndex);
                }
                else
                {
                    nNoteIndex = GetLowestNoteIndex(m_nBaseNoteIndex + 1, 2);
                }

                int n3rdNoteIndex = GetChordNoteIndex(nNoteIndex + 3, 1);
                int n5thNoteIndex = GetChordNoteIndex(n3rdNoteIndex + 3, 1);
                // A fourth tone, stacked above the fifth in the same way, is used only by the
                // random voicings in cases 2 and 4.
                int n7thNoteIndex = GetChordNoteIndex(n5thNoteIndex + 3, 1);
                #endregion

                // MIDIノートを作る
                for (uint dwCurTick = 0; dwCurTick < m_dwDeltaTime; dwCurTick += (uint)wTimeBase / 2)
                {
                    int nGateTime = m_dwDeltaTime - dwCurTick >= wTimeBase / 2 ? wTimeBase / 2 : (int)(m_dwDeltaTime - dwCurTick);

                    try
                    {
                        switch (nIndex % (m_MusicalTime == MusicalTime.QuadrupleTime ? 8 : 6))
                        {
                            case 0:
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nNoteIndex, 0, nGateTime));
                                m_AccompMidiNoteList.Add(new AccompMidiNote(n3rdNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + n3rdNoteIndex, 0, nGateTime));
                                m_AccompMidiNoteList.Add(new AccompMidiNote(n5thNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + n5thNoteIndex, nGateTime));
                                if (nNextIndex >= 0)
                                {
                                    nIndex = nNextIndex;
                                    nNextIndex = -1;
                                }
                                break;
                            case 1:
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 3].GateTime += nGateTime;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 2].GateTime += nGateTime;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nGateTime;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nGateTime;
                                break;
                            case 2:
                                // One draw per voicing slot from the generator passed in by ref. A
                                // value of 5 or more gives third plus the fourth stacked tone, and
                                // a lower value gives root plus third. Cases 2 and 4 draw
                                // separately, so the two voicings in a bar can differ.
                                if (accompFnoise.Next() >= 5)
                                {
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(n3rdNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + n3rdNoteIndex, 0, nGateTime));
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(n7thNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + n7thNoteIndex, nGateTime));
                                }
                                else
                                {
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nNoteIndex, 0, nGateTime));
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(n3rdNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + n3rdNoteIndex, nGateTime));
                                }
                                break;
                            case 3:
                                // Holds here cover two entries because cases 2 and 4 add two-note
                                // groups. If the item starts on this slot the list is empty, Count
                                // − 2 throws, and the retry replays the slot as a triad onset.
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 2].GateTime += nGateTime;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nGateTime;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nGateTime;
                                break;
                            case 4:
                                if (accompFnoise.Next() >= 5)
                                {
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(n3rdNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + n3rdNoteIndex, 0, nGateTime));
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(n7thNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + n7thNoteIndex, nGateTime));
                                }
                                else
                                {
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nNoteIndex, 0, nGateTime));
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(n3rdNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + n3rdNoteIndex, nGateTime));
                                }
                                break;
                            case 5:
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 2].GateTime += nGateTime;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nGateTime;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nGateTime;
                                break;
                            case 6:
                                // The triad is struck again on slot 6. Case 7 then holds it with
                                // the three-entry extension, so an item that starts on slot 7
                                // takes the retry path.
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nNoteIndex, 0, nGateTime));
                                m_AccompMidiNoteList.Add(new AccompMidiNote(n3rdNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + n3rdNoteIndex, 0, nGateTime));
                                m_AccompMidiNoteList.Add(new AccompMidiNote(n5thNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + n5thNoteIndex, nGateTime));
                                break;
                            case 7:
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 3].GateTime += nGateTime;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 2].GateTime += nGateTime;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nGateTime;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nGateTime;
                                break;
                        }
                        ++nIndex;
                    }
                    catch (System.ArgumentOutOfRangeException)
                    {
                        // Same retry as pattern 0: the tick is replayed as case 0, and the slot
                        // counter then resumes after the parked slot.
                        dwCurTick -= (uint)wTimeBase / 2;
                        nNextIndex = nIndex;
                        nIndex = 0;
                    }
                }

            }
            catch (UserException ex)
            {
                if ((nResult = ex.Code) < 0)
                {
                    strErrorMsg = ex.Message;
                }
            }
            catch (Exception ex)
            {
                nResult = -1;
                strErrorMsg = "伴奏データを生成中にエラーが発生しました。" + ex.Message;
                m_nBaseMidiNoteNo = -1;
            }

            return nResult;
        }

        /// <summary>
        /// Bass patterns follow a four-bar cycle. Even bars use pattern 0, bars 1, 5, 9 use pattern
        /// 1, and bars 3, 7, 11 use pattern 2. For example, wTimeBase 480 in quadruple time with
        /// Tick 5760 gives bar 3: it is odd and 3 % 4 = 3, so pattern 2.
        /// </summary>
        protected override int CreateBaseMidiNotes(ChordOrderInfo chordOrderInfo, ushort wTimeBase, ref Fnoise accompFnoise, out string strErrorMsg)
        {
            strErrorMsg = string.Empty;

            int nBarTick = wTimeBase * (m_MusicalTime == MusicalTime.QuadrupleTime ? 4 : 3);
            int nBarIndex = (int)(chordOrderInfo.Tick / nBarTick);

            if (nBarIndex % 2 != 0)
            {
                if (nBarIndex % 4 != 1) 
                {
                    return CreateBaseMidiNotesPattern2(chordOrderInfo, wTimeBase, ref accompFnoise, out strErrorMsg);
                }

                return CreateBaseMidiNotesPattern1(chordOrderInfo, wTimeBase, ref accompFnoise, out strErrorMsg);
            }

            return CreateBaseMidiNotesPattern0(chordOrderInfo, wTimeBase, ref accompFnoise, out strErrorMsg);
        }

        /// <summary>
        /// Bass for even bars, aligned to the bar like the chord patterns. In quadruple time the
        /// bass and its upper octave are held from slot 0 through slot 4, then bass, octave and
        /// bass take one slot each. In triple time the opening note is held through slot 4 and slot
        /// 5 plays the bass again. It has no sus4 handling, but it uses the same retry for items
        /// that start on a hold slot.
        /// </summary>
        private int CreateBaseMidiNotesPattern0(ChordOrderInfo chordOrderInfo, ushort wTimeBase, ref Fnoise accompFnoise, out string strErrorMsg)
        {
            int nResult = 1;
            strErrorMsg = string.Empty;
            try
            {
                if (m_Chord == null)
                {
                    throw new UserException(0);
                }

                m_AccompMidiNoteList = new List<AccompMidiNote>();

                int nBarTick = wTimeBase * (m_MusicalTime == MusicalTime.QuadrupleTime ? 4 : 3);
                int nOffsetTick = (int)(chordOrderInfo.Tick % nBarTick);
                int nIndex = nOffsetTick / (wTimeBase / 2);
                int nNextIndex = -1;
                int nBassNoteIndex = -1;

                // 直前のコードからのベース音の移動を調べる
                #region
                int nLastAccompChordItemLowestNoteIndex = GetLowestNoteIndexInLastAccompChordItem();
                if (nLastAccompChordItemLowestNoteIndex >= 0)
                {
                    // The bass pitch is the chord's bass nearest to the previous item's lowest
                    // note, which keeps the line's movement small. Without a previous item the
                    // chord's own bass index is used.
                    nBassNoteIndex = GetNearestBaseNoteIndex(nLastAccompChordItemLowestNoteIndex);
                }
                else
                {
                    nBassNoteIndex = m_nBaseNoteIndex;
                }

                // The upper note is 12 semitones (one octave) above the bass, passed through
                // RoundBaseNoteIndex before use.
                int nHighBassNoteIndex = RoundBaseNoteIndex(nBassNoteIndex + 12);
                #endregion

                // MIDIノートを作る
                for (uint dwCurTick = 0; dwCurTick < m_dwDeltaTime; dwCurTick += (uint)wTimeBase / 2)
                {
                    int nGateTime = m_dwDeltaTime - dwCurTick >= wTimeBase / 2 ? wTimeBase / 2 : (int)(m_dwDeltaTime - dwCurTick);

                    try
                    {
                        switch (nIndex % (m_MusicalTime == MusicalTime.QuadrupleTime ? 8 : 6))
                        {
                            case 0:
                                // nIndex is 0 only on the item's first slot or after a retry;
                                // later bars reach case 0 with 8, 16 and so on. The octave
                                // doubling therefore happens once per item. The upper note is
                                // given 0 as its third argument so it sounds together with the
                                // bass.
                                if(nIndex == 0)
                                {
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nHighBassNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nHighBassNoteIndex, 0, nGateTime));
                                }
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nBassNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBassNoteIndex, nGateTime));
                                if (nNextIndex >= 0)
                                {
                                    nIndex = nNextIndex;
                                    nNextIndex = -1;
                                }
                                break;
                            case 1:
                            case 2:
                            case 3:
                            case 4:
                                // In the first pass of slots 1 to 4 the group before is the
                                // two-note octave onset, so the entry at Count − 2 is held as
                                // well. In later cycles nIndex exceeds 4 and only the single bass
                                // note is held. If the item starts here the list is empty, Count −
                                // 2 throws, and the retry replays the slot as case 0.
                                if(nIndex <= 4)
                                {
                                    m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 2].GateTime += nGateTime;
                                }
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nGateTime;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nGateTime;
                                break;
                            case 5:
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nBassNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBassNoteIndex, nGateTime));
                                break;
                            case 6:
                                // An item that starts on slot 6 has an empty list. A bass note
                                // sharing the onset is then added under the octave, so the item
                                // does not open on the upper note alone.
                                if(m_AccompMidiNoteList.Count == 0)
                                {
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nBassNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBassNoteIndex, 0, nGateTime));
                                }
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nHighBassNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nHighBassNoteIndex, nGateTime));
                                break;
                            case 7:
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nBassNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBassNoteIndex, nGateTime));
                                break;
                        }
                        ++nIndex;
                    }
                    catch (System.ArgumentOutOfRangeException)
                    {
                        // Same retry as the chord patterns: the tick is replayed as case 0 with
                        // the real slot parked.
                        dwCurTick -= (uint)wTimeBase / 2;
                        nNextIndex = nIndex;
                        nIndex = 0;
                    }
                }

            }
            catch (UserException ex)
            {
                if ((nResult = ex.Code) < 0)
                {
                    strErrorMsg = ex.Message;
                }
            }
            catch (Exception ex)
            {
                nResult = -1;
                strErrorMsg = "伴奏データを生成中にエラーが発生しました。" + ex.Message;
                m_nBaseMidiNoteNo = -1;
            }

            return nResult;
        }

        /// <summary>
        /// Bass for bars 1, 5, 9. Counting starts at 0 on the item's own first slot, not at the bar
        /// position, so every item opens with the doubled octave and no retry is needed. In
        /// quadruple time it holds that onset for two slots and then alternates octave and bass on
        /// each slot. In triple time the alternation covers slots 2 to 5.
        /// </summary>
        private int CreateBaseMidiNotesPattern1(ChordOrderInfo chordOrderInfo, ushort wTimeBase, ref Fnoise accompFnoise, out string strErrorMsg)
        {
            int nResult = 1;
            strErrorMsg = string.Empty;
            try
            {
                if (m_Chord == null)
                {
                    throw new UserException(0);
                }

                m_AccompMidiNoteList = new List<AccompMidiNote>();

                int nIndex = 0;
                int nBassNoteIndex = -1;

                // 直前のコードからのベース音の移動を調べる
                #region
                int nLastAccompChordItemLowestNoteIndex = GetLowestNoteIndexInLastAccompChordItem();
                if (nLastAccompChordItemLowestNoteIndex >= 0)
                {
                    nBassNoteIndex = GetNearestBaseNoteIndex(nLastAccompChordItemLowestNoteIndex);
                }
                else
                {
                    nBassNoteIndex = m_nBaseNoteIndex;
                }

                int nHighBassNoteIndex = RoundBaseNoteIndex(nBassNoteIndex + 12);
                #endregion

                // MIDIノートを作る
                for (uint dwCurTick = 0; dwCurTick < m_dwDeltaTime; ++nIndex, dwCurTick += (uint)wTimeBase / 2)
                {
                    int nGateTime = m_dwDeltaTime - dwCurTick >= wTimeBase / 2 ? wTimeBase / 2 : (int)(m_dwDeltaTime - dwCurTick);
                    switch (nIndex % (m_MusicalTime == MusicalTime.QuadrupleTime ? 8 : 6))
                    {
                        case 0:
                            if(nIndex == 0)
                            {
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nHighBassNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nHighBassNoteIndex, 0, nGateTime));
                            }
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nBassNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBassNoteIndex, nGateTime));
                            break;
                        case 1:
                            // Case 1 is reached with nIndex 1, 9, 17 in quadruple time (or 1, 7,
                            // 13 in triple time). The test is therefore true only right after the
                            // doubled onset, the one time a two-note group precedes this slot.
                            if(nIndex <= 3)
                            {
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 2].GateTime += nGateTime;
                            }
                            m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nGateTime;
                            m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nGateTime;                            
                            break;
                        case 2:
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nHighBassNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nHighBassNoteIndex, nGateTime));
                            break;
                        case 3:
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nBassNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBassNoteIndex, nGateTime));
                            break;
                        case 4:
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nHighBassNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nHighBassNoteIndex, nGateTime));
                            break;
                        case 5:
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nBassNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBassNoteIndex, nGateTime));
                            break;
                        case 6:
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nHighBassNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nHighBassNoteIndex, nGateTime));
                            break;
                        case 7:
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nBassNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBassNoteIndex, nGateTime));
                            break;
                    }
                }

            }
            catch (UserException ex)
            {
                if ((nResult = ex.Code) < 0)
                {
                    strErrorMsg = ex.Message;
                }
            }
            catch (Exception ex)
            {
                nResult = -1;
                strErrorMsg = "伴奏データを生成中にエラーが発生しました。" + ex.Message;
                m_nBaseMidiNoteNo = -1;
            }

            return nResult;
        }

        /// <summary>
        /// Bass for bars 3, 7, 11: the same as pattern 1, except that slot 7 in quadruple time may
        /// hold the preceding octave instead of playing the bass. Triple time never reaches slot 7,
        /// so there it plays exactly like pattern 1 and draws nothing from the generator.
        /// </summary>
        private int CreateBaseMidiNotesPattern2(ChordOrderInfo chordOrderInfo, ushort wTimeBase, ref Fnoise accompFnoise, out string strErrorMsg)
        {
            int nResult = 1;
            strErrorMsg = string.Empty;
            try
            {
                if (m_Chord == null)
                {
                    throw new UserException(0);
                }

                m_AccompMidiNoteList = new List<AccompMidiNote>();

                int nIndex = 0;
                int nBassNoteIndex = -1;

                // 直前のコードからのベース音の移動を調べる
                #region
                int nLastAccompChordItemLowestNoteIndex = GetLowestNoteIndexInLastAccompChordItem();
                if (nLastAccompChordItemLowestNoteIndex >= 0)
                {
                    nBassNoteIndex = GetNearestBaseNoteIndex(nLastAccompChordItemLowestNoteIndex);
                }
                else
                {
                    nBassNoteIndex = m_nBaseNoteIndex;
                }

                int nHighBassNoteIndex = RoundBaseNoteIndex(nBassNoteIndex + 12);
                #endregion

                // MIDIノートを作る
                for (uint dwCurTick = 0; dwCurTick < m_dwDeltaTime; ++nIndex, dwCurTick += (uint)wTimeBase / 2)
                {
                    int nGateTime = m_dwDeltaTime - dwCurTick >= wTimeBase / 2 ? wTimeBase / 2 : (int)(m_dwDeltaTime - dwCurTick);

                    switch (nIndex % (m_MusicalTime == MusicalTime.QuadrupleTime ? 8 : 6))
                    {
                        case 0:
                            if(nIndex == 0)
                            {
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nHighBassNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nHighBassNoteIndex, 0, nGateTime));
                            }
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nBassNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBassNoteIndex, nGateTime));
                            break;
                        case 1:
                            // nIndex == 1 picks out the slot right after the doubled onset, for
                            // the same reason as the nIndex <= 3 test in pattern 1.
                            if(nIndex == 1)
                            {
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 2].GateTime += nGateTime;
                            }
                            m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nGateTime;
                            m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nGateTime;                            
                            break;
                        case 2:
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nHighBassNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nHighBassNoteIndex, nGateTime));
                            break;
                        case 3:
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nBassNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBassNoteIndex, nGateTime));
                            break;
                        case 4:
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nHighBassNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nHighBassNoteIndex, nGateTime));
                            break;
                        case 5:
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nBassNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBassNoteIndex, nGateTime));
                            break;
                        case 6:
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nHighBassNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nHighBassNoteIndex, nGateTime));
                            break;
                        case 7:
                            // A draw from 3 to 6 inclusive plays the bass on the bar's last slot.
                            // Any other value lengthens the octave note from slot 6 by this slot,
                            // so no new attack falls there.
                            int nRandom = accompFnoise.Next();
                            if (nRandom >= 3 && nRandom <= 6)
                            {
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nBassNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBassNoteIndex, nGateTime));
                            }
                            else
                            {
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nGateTime;
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nGateTime;
                            }
                            break;
                    }
                }

            }
            catch (UserException ex)
            {
                if ((nResult = ex.Code) < 0)
                {
                    strErrorMsg = ex.Message;
                }
            }
            catch (Exception ex)
            {
                nResult = -1;
                strErrorMsg = "伴奏データを生成中にエラーが発生しました。" + ex.Message;
                m_nBaseMidiNoteNo = -1;
            }

            return nResult;
        }

    }
}

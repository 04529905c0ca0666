/*
 * Builds the MIDI notes for one chord in an enka-style accompaniment: a chord part and a bass
 * part, each cut into half-beat slices of wTimeBase/2 ticks across the chord's m_dwDeltaTime. The
 * chord's start tick is mapped to a half-beat slot within its measure. A switch on that slot
 * (eight per measure in quadruple time, six otherwise) picks what each slice plays, so the
 * patterns stay on the bar even when a chord starts mid-measure. Notes are appended to the shared
 * m_AccompMidiNoteList, which each call replaces. Exceptions are caught and returned as an error
 * code plus a message.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ChordClassLibrary;
using UserExceptionClassLibrary;
using FnoiseClassLibrary;

namespace AccompClassLibrary {
	/// <summary>
	/// Chord-item variant whose two overrides supply the enka patterns; CreateAccompChordItem lets
	/// an instance made with the parameterless constructor produce further items of this same type.
	/// </summary>
	public class AccompChordItemEnka : AccompChordItem {
		/// <summary>
		/// Parses strChord into a Chord and forwards to the Chord-based constructor, so both paths
		/// end in the same base initialisation.
		/// </summary>
		public AccompChordItemEnka(string strChord,
										int nChannelNo, uint dwDeltaTime, int nVelocity,
										AccompChordItem lastAccompChordItem)
			: this(new Chord(strChord), nChannelNo, dwDeltaTime, nVelocity, lastAccompChordItem) {
		}

		public AccompChordItemEnka(Chord chord,
										int nChannelNo, uint dwDeltaTime, int nVelocity,
										AccompChordItem lastAccompChordItem)
			: base(chord, nChannelNo, dwDeltaTime, nVelocity, lastAccompChordItem) {
		}

		/// <summary>
		/// Builds an item through the base parameterless constructor; CreateAccompChordItem can
		/// then be called on it to make items from chord data.
		/// </summary>
		public AccompChordItemEnka()
			: base() {
		}

		/// <summary>
		/// Returns a new enka item built from the given chord data rather than changing this
		/// instance.
		/// </summary>
		public override AccompChordItem CreateAccompChordItem(Chord chord,
																int nChannelNo, uint dwDeltaTime, int nVelocity,
																AccompChordItem lastAccompChordItem) {
			return new AccompChordItemEnka(chord, nChannelNo, dwDeltaTime, nVelocity, lastAccompChordItem);
		}


		/// <summary>
		/// Fills m_AccompMidiNoteList with the chord part and returns ErrorCode.OK, or an error
		/// code with strErrorMsg set. Each half-beat slice reads the slot counter, emits notes for
		/// that slot, then advances the counter. The low, middle and high voices are chosen once
		/// before the loop and reused for every slice. accompFnoise is drawn in slots 2 and 5, and
		/// in slot 7 after a passing figure, to vary the voicing.
		/// </summary>
		protected override int CreateAccompMidiNotes(ChordOrderInfo chordOrderInfo,
						ushort wTimeBase,
						ref Fnoise accompFnoise,
						out string strErrorMsg) {
			int nErrorCode = (int)ErrorCode.OK;
			strErrorMsg = string.Empty;

			try {
				// A missing chord is raised as a UserException so it leaves through the
				// coded-error catch, and m_AccompMidiNoteList keeps whatever it held before this
				// call.
				if (null == m_Chord) {
					throw new UserException((int)ErrorCode.MUSEQE_ERROR_NULL_CHORD);
				}

				m_AccompMidiNoteList = new List<AccompMidiNote>();
				// Ticks per measure: with wTimeBase 480, quadruple time gives 1920 and any other
				// time gives 1440.
				int nMeasure = wTimeBase * (m_MusicalTime == MusicalTime.QuadrupleTime ? 4 : 3);
				int nMeasureTick = (int)(chordOrderInfo.Tick % nMeasure);

				// Half-beat slot where the chord starts. For wTimeBase 480 in quadruple time, a
				// chord at tick 2400 sits 480 ticks into its measure, which is slot 2. A wTimeBase
				// below 2 makes a divisor zero, and the resulting exception is reported by the
				// general catch.
				int nMeasureCount = nMeasureTick / (wTimeBase / 2);
				int nMeasureCount2 = -1;

				int nLowNoteIndex = -1;
				bool bPass = false;
				// For a sus4 chord, or one following a sus4 chord, the real start slot is parked
				// in nMeasureCount2 and the first slice is played as slot 0. Case 0 then restores
				// the parked slot, so a start at slot 2 plays slices as slot 0, 3, 4 and so on.
				if (IsSus4 || IsLastChordSus4) {
					nMeasureCount2 = nMeasureCount;
					nMeasureCount = 0;
				}
				// When the preceding item reports a lowest note (index 0 or above), the voicing is
				// anchored to it through GetNearestNoteIndex. Otherwise the search starts 12
				// semitones, one octave, above m_nBaseNoteIndex.
				int nLowestIndex = GetLowestNoteIndexInLastAccompChordItem();
				if (nLowestIndex >= 0) {
					nLowNoteIndex = GetNearestNoteIndex(nLowestIndex);
				} else {
					nLowNoteIndex = GetLowestNoteIndex(m_nBaseNoteIndex + 12, 1);
				}

				// Each upper voice is looked up starting three semitones above the voice beneath
				// it, giving the three-note stack the switch uses.
				int nLowNextNoteIndex = GetChordNoteIndex(nLowNoteIndex + 3, 1);
				int nLowNextNextNoteIndex = GetChordNoteIndex(nLowNextNoteIndex + 3, 1);

				// Cuts m_dwDeltaTime into half-beat slices, with the last one shortened to the
				// remainder: 600 ticks at wTimeBase 480 give 240, 240 and 120. A zero length runs
				// no slice and leaves the list empty.
				for (int nSec = 0; nSec < m_dwDeltaTime; nSec += wTimeBase / 2) {
					int nNoteLen = ((int)m_dwDeltaTime - nSec >= wTimeBase / 2) ? wTimeBase / 2 : (int)m_dwDeltaTime - nSec;
					try {
						// Slot within the measure runs 0 to 7 in quadruple time and 0 to 5
						// otherwise, so cases 6 and 7 occur only in quadruple time.
						int nMesureTimingIndex = nMeasureCount % (m_MusicalTime == MusicalTime.QuadrupleTime ? 8 : 6);
						switch (nMesureTimingIndex) {
						case 0:
							// Slot 0 sounds only when it is the chord's last slice; otherwise the
							// downbeat is a rest.
							if ((int)m_dwDeltaTime - nSec <= wTimeBase / 2) {
								if (nNoteLen == wTimeBase / 2) {
									// A full slice plays the stack twice as short stabs. With
									// wTimeBase 480, each note is gated 30 ticks, the second stack
									// starts 120 ticks in, and the two steps add up to the
									// 240-tick slice.
									int nMidLen = wTimeBase / 4;
									int nMinLen = wTimeBase / 16;
									m_AccompMidiNoteList.Add(new AccompMidiNote(nLowNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowNoteIndex, 0, nMinLen));
									m_AccompMidiNoteList.Add(new AccompMidiNote(nLowNextNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowNextNoteIndex, 0, nMinLen));
									m_AccompMidiNoteList.Add(new AccompMidiNote(nLowNextNextNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowNextNextNoteIndex, nMidLen, nMinLen));
									m_AccompMidiNoteList.Add(new AccompMidiNote(nLowNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowNoteIndex, 0, nMinLen));
									m_AccompMidiNoteList.Add(new AccompMidiNote(nLowNextNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowNextNoteIndex, 0, nMinLen));
									m_AccompMidiNoteList.Add(new AccompMidiNote(nLowNextNextNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowNextNextNoteIndex, nNoteLen - nMidLen, nMinLen));
								} else {
									// A shortened final slice plays one stack held for the
									// remaining ticks. Only the last note carries the step, so the
									// three notes start together.
									m_AccompMidiNoteList.Add(new AccompMidiNote(nLowNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowNoteIndex, 0, nNoteLen));
									m_AccompMidiNoteList.Add(new AccompMidiNote(nLowNextNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowNextNoteIndex, 0, nNoteLen));
									m_AccompMidiNoteList.Add(new AccompMidiNote(nLowNextNextNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowNextNextNoteIndex, nNoteLen));
								}
							} else {
								m_AccompMidiNoteList.Add(new AccompMidiNote(-1, -1, nNoteLen));
							}
							// Ends the sus4 or retry shift once slot 0 has played; the increment
							// after the switch then moves on to the slot after the parked one.
							if (nMeasureCount2 >= 0) {
								nMeasureCount = nMeasureCount2;
								nMeasureCount2 = -1;
							}
							break;
						case 1:
							if (nNoteLen == wTimeBase / 2) {
								int nMidLen = wTimeBase / 4;
								int nMinLen = wTimeBase / 16;
								m_AccompMidiNoteList.Add(new AccompMidiNote(nLowNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowNoteIndex, 0, nMinLen));
								m_AccompMidiNoteList.Add(new AccompMidiNote(nLowNextNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowNextNoteIndex, 0, nMinLen));
								m_AccompMidiNoteList.Add(new AccompMidiNote(nLowNextNextNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowNextNextNoteIndex, nMidLen, nMinLen));
								m_AccompMidiNoteList.Add(new AccompMidiNote(nLowNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowNoteIndex, 0, nMinLen));
								m_AccompMidiNoteList.Add(new AccompMidiNote(nLowNextNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowNextNoteIndex, 0, nMinLen));
								m_AccompMidiNoteList.Add(new AccompMidiNote(nLowNextNextNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowNextNextNoteIndex, nNoteLen - nMidLen, nMinLen));
							} else {
								m_AccompMidiNoteList.Add(new AccompMidiNote(nLowNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowNoteIndex, 0, nNoteLen));
								m_AccompMidiNoteList.Add(new AccompMidiNote(nLowNextNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowNextNoteIndex, 0, nNoteLen));
								m_AccompMidiNoteList.Add(new AccompMidiNote(nLowNextNextNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowNextNextNoteIndex, nNoteLen));
							}
							break;
						case 2:
							// Gate is capped at an eighth of wTimeBase, or at the slice if that is
							// shorter, giving a short hit whose step still fills the slice.
							int nMinNoteLen = (nNoteLen > wTimeBase / 8) ? wTimeBase / 8 : nNoteLen;
							m_AccompMidiNoteList.Add(new AccompMidiNote(nLowNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowNoteIndex, 0, nMinNoteLen));
							// Next is called on every pass through this slot. The top voice is
							// added when the value is 5 or more, or in a sus4 context whose lowest
							// voice is the chord's fifth; otherwise only two voices sound.
							if ((accompFnoise.Next() >= 5) || ((IsSus4 || IsLastChordSus4) && m_ChordNotes[nLowNoteIndex].ChordNoteType == ChordNoteType.Fifth)) {
								m_AccompMidiNoteList.Add(new AccompMidiNote(nLowNextNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowNextNoteIndex, 0, nMinNoteLen));
								m_AccompMidiNoteList.Add(new AccompMidiNote(nLowNextNextNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowNextNextNoteIndex, nNoteLen, nMinNoteLen));
							} else {
								m_AccompMidiNoteList.Add(new AccompMidiNote(nLowNextNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowNextNoteIndex, nNoteLen, nMinNoteLen));
							}
							break;
						case 3:
							m_AccompMidiNoteList.Add(new AccompMidiNote(nLowNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowNoteIndex, 0, nNoteLen));
							m_AccompMidiNoteList.Add(new AccompMidiNote(nLowNextNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowNextNoteIndex, 0, nNoteLen));
							m_AccompMidiNoteList.Add(new AccompMidiNote(nLowNextNextNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowNextNextNoteIndex, nNoteLen));
							break;
						case 4:
							m_AccompMidiNoteList.Add(new AccompMidiNote(-1, -1, nNoteLen));
							break;
						case 5:
							int nRnd = accompFnoise.Next();
							// A passing figure can replace slot 5 only when all of these hold:
							// quadruple time, a chord longer than two beats,
							// chordOrderInfo.IsBegin false, no sus4 on either side, an upper voice
							// that is the fifth, and a noise value of 3 or less or 6 or more.
							if (m_MusicalTime == MusicalTime.QuadrupleTime &&
								(long)m_dwDeltaTime > wTimeBase * 2 &&
								chordOrderInfo.IsBegin == false &&
								IsSus4 == false &&
								IsLastChordSus4 == false) {
								if (m_ChordNotes[nLowNextNoteIndex].ChordNoteType == ChordNoteType.Fifth ||
									m_ChordNotes[nLowNextNextNoteIndex].ChordNoteType == ChordNoteType.Fifth) {
									if (nRnd <= 3 || nRnd >= 6) {
										if (nNoteLen == wTimeBase / 2) {
											// Splits the slice into three parts: the fifth, one
											// semitone above it, then the fifth again. The last
											// part absorbs any remainder, so 240 ticks become 80,
											// 80 and 80.
											int nNoteLen3 = nNoteLen / 3;
											int nLowIndex = (m_ChordNotes[nLowNextNoteIndex].ChordNoteType == ChordNoteType.Fifth) ? nLowNextNoteIndex : nLowNextNextNoteIndex;
											m_AccompMidiNoteList.Add(new AccompMidiNote(nLowIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowIndex, nNoteLen3, true));
											m_AccompMidiNoteList.Add(new AccompMidiNote(nLowIndex + 1, 36 + nLowIndex + 1, nNoteLen3, true));
											m_AccompMidiNoteList.Add(new AccompMidiNote(nLowIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowIndex, nNoteLen - nNoteLen3 * 2, true));
										} else {
											int nLowIndex2 = (m_ChordNotes[nLowNextNoteIndex].ChordNoteType == ChordNoteType.Fifth) ? nLowNextNoteIndex : nLowNextNextNoteIndex;
											m_AccompMidiNoteList.Add(new AccompMidiNote(nLowIndex2, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowIndex2, nNoteLen, true));
										}
										// bPass carries the choice into the following slots 6 and
										// 7, and the break skips the plain stack below.
										bPass = true;
										break;
									}
								}
							}
							// Without a passing figure, slot 5 plays a short stack and clears
							// bPass so that slots 6 and 7 use their plain forms.
							int nMinNoteLen2 = (nNoteLen > wTimeBase / 8) ? wTimeBase / 8 : nNoteLen;
							m_AccompMidiNoteList.Add(new AccompMidiNote(nLowNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowNoteIndex, 0, nMinNoteLen2));
							m_AccompMidiNoteList.Add(new AccompMidiNote(nLowNextNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowNextNoteIndex, 0, nMinNoteLen2));
							m_AccompMidiNoteList.Add(new AccompMidiNote(nLowNextNextNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowNextNextNoteIndex, nNoteLen, nMinNoteLen2));
							bPass = false;
							break;
						case 6:
							// After a passing figure, slot 6 holds a single voice: the lowest one
							// when the middle voice is the fifth, otherwise the middle one.
							// Without a figure the slot rests. bPass starts false, so a chord
							// entering at slot 6 rests here.
							if (bPass) {
								int nLowIndex3 = (m_ChordNotes[nLowNextNoteIndex].ChordNoteType == ChordNoteType.Fifth) ? nLowNoteIndex : nLowNextNoteIndex;
								m_AccompMidiNoteList.Add(new AccompMidiNote(nLowIndex3, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowIndex3, nNoteLen, true));
							} else {
								m_AccompMidiNoteList.Add(new AccompMidiNote(-1, -1, nNoteLen));
							}
							break;
						case 7:
							if (bPass) {
								int nRnd2 = accompFnoise.Next();
								// Slot 7 ends the figure on the middle voice when that voice is
								// the fifth. Otherwise the noise picks the top voice at 5 or more,
								// or a note below the middle voice: one semitone below when
								// m_Chord.Third is 3, two semitones below otherwise.
								int nLowIndex4 = (m_ChordNotes[nLowNextNoteIndex].ChordNoteType == ChordNoteType.Fifth) ? nLowNextNoteIndex : (nRnd2 >= 5) ? nLowNextNextNoteIndex : nLowNextNoteIndex - ((m_Chord.Third == 3) ? 1 : 2);
								m_AccompMidiNoteList.Add(new AccompMidiNote(nLowIndex4, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowIndex4, nNoteLen, true));
							} else {
								int nMinNoteLen3 = (nNoteLen > wTimeBase / 8) ? wTimeBase / 8 : nNoteLen;
								m_AccompMidiNoteList.Add(new AccompMidiNote(nLowNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowNoteIndex, 0, nMinNoteLen3));
								m_AccompMidiNoteList.Add(new AccompMidiNote(nLowNextNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowNextNoteIndex, 0, nMinNoteLen3));
								m_AccompMidiNoteList.Add(new AccompMidiNote(nLowNextNextNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowNextNextNoteIndex, nNoteLen, nMinNoteLen3));
							}
							break;
						default:
							break;
						}
						// Skipped when an exception leaves the switch, so the catch can replay the
						// same slice.
						nMeasureCount++;
					} catch (ArgumentOutOfRangeException) {
						// An ArgumentOutOfRangeException from a lookup in the switch steps nSec
						// back so the loop header returns to this slice. The slot is parked and
						// the slice is replayed as slot 0.
						nSec -= wTimeBase / 2;
						nMeasureCount2 = nMeasureCount;
						nMeasureCount = 0;
					}
				}
			} catch (UserException e) {
				// Coded errors keep their code, but the message is copied only for negative codes,
				// so a non-negative code returns an empty strErrorMsg.
				if ((nErrorCode = e.Code) < 0) {
					strErrorMsg = e.Message;
				}
			} catch (Exception e) {
				// Any other exception gets the unexpected-exception code and a fixed prefix before
				// the exception text, and m_nBaseMidiNoteNo is reset to -1. Notes added before the
				// failure stay in m_AccompMidiNoteList.
				nErrorCode = (int)ErrorCode.MUSEQE_ERROR_UNEXPECTED_EXCEPTION;
				strErrorMsg = "伴奏データを生成中にエラーが発生しました。" + e.Message;
				m_nBaseMidiNoteNo = -1;
			}

			return nErrorCode;
		}


		/// <summary>
		/// Fills m_AccompMidiNoteList with the bass part using the same slot counter. In quadruple
		/// time, slots 0 and 1 form a note, 2 and 3 a rest, and 4 and 5 and then 6 and 7 each form
		/// a note. Triple time stops after the 4 and 5 note. Odd slots extend the previous entry
		/// rather than adding a new one.
		/// </summary>
		protected override int CreateBaseMidiNotes(ChordOrderInfo chordOrderInfo,
						ushort wTimeBase,
						ref Fnoise accompFnoise,
						out string strErrorMsg) {
			int nErrorCode = (int)ErrorCode.OK;
			strErrorMsg = string.Empty;

			try {
				if (null == m_Chord) {
					throw new UserException((int)ErrorCode.MUSEQE_ERROR_NULL_CHORD);
				}

				m_AccompMidiNoteList = new List<AccompMidiNote>();
				int nMeasure = wTimeBase * (m_MusicalTime == MusicalTime.QuadrupleTime ? 4 : 3);
				int nMeasureTick = (int)(chordOrderInfo.Tick % nMeasure);

				int nMeasureCount = nMeasureTick / (wTimeBase / 2);
				int nMeasureCount2 = -1;

				int nLowNoteIndex = -1;
				int nLowestIndex = GetLowestNoteIndexInLastAccompChordItem();
				// Follows the previous item's lowest note through GetNearestBaseNoteIndex when one
				// is reported; otherwise it starts on m_nBaseNoteIndex with no octave added.
				if (nLowestIndex >= 0) {
					nLowNoteIndex = GetNearestBaseNoteIndex(nLowestIndex);
				} else {
					nLowNoteIndex = m_nBaseNoteIndex;
				}

				for (int nSec = 0; nSec < m_dwDeltaTime; nSec += wTimeBase / 2) {
					int nNoteLen = ((int)m_dwDeltaTime - nSec >= wTimeBase / 2) ? (int)wTimeBase / 2 : (int)(m_dwDeltaTime - nSec);
					try {
						int nMesureTimingIndex = nMeasureCount % (m_MusicalTime == MusicalTime.QuadrupleTime ? 8 : 6);
						switch (nMesureTimingIndex) {
						case 0:
							m_AccompMidiNoteList.Add(new AccompMidiNote(nLowNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowNoteIndex, nNoteLen));
							// Slot 0 also restores a slot parked by the catch below.
							if (nMeasureCount2 >= 0) {
								nMeasureCount = nMeasureCount2;
								nMeasureCount2 = -1;
							}
							break;
						case 1:
							// Lengthens both the gate and the step of the last entry by the slice,
							// turning two half-beat slices into one note or rest.
							m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nNoteLen;
							m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nNoteLen;
							break;
						case 2:
							m_AccompMidiNoteList.Add(new AccompMidiNote(-1, -1, nNoteLen));
							break;
						case 3:
							m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nNoteLen;
							m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nNoteLen;
							break;
						case 4:
							m_AccompMidiNoteList.Add(new AccompMidiNote(nLowNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowNoteIndex, nNoteLen));
							break;
						case 5:
							m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nNoteLen;
							m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nNoteLen;
							break;
						case 6:
							m_AccompMidiNoteList.Add(new AccompMidiNote(nLowNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowNoteIndex, nNoteLen));
							break;
						case 7:
							m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nNoteLen;
							m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nNoteLen;
							break;
						default:
							break;
						}
						nMeasureCount++;
					} catch (ArgumentOutOfRangeException) {
						// A chord entering on an odd slot finds the list empty and throws, so the
						// slice is replayed as slot 0. Starting at slot 1, the first slice becomes
						// a new note and the counter returns to 1, then increments to 2, so the
						// next slice rests as usual.
						nSec -= wTimeBase / 2;
						nMeasureCount2 = nMeasureCount;
						nMeasureCount = 0;
					}
				}
			} catch (UserException e) {
				if ((nErrorCode = e.Code) < 0) {
					strErrorMsg = e.Message;
				}
			} catch (Exception e) {
				nErrorCode = (int)ErrorCode.MUSEQE_ERROR_UNEXPECTED_EXCEPTION;
				strErrorMsg = "伴奏データを生成中にエラーが発生しました。" + e.Message;
				m_nBaseMidiNoteNo = -1;
			}
			return nErrorCode;
		}
	}

}

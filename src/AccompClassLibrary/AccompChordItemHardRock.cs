/*
 * Builds the MIDI notes for one chord in a hard-rock style. The chord part switches between two
 * rhythm patterns depending on the measure the chord starts in, and the bass part plays
 * alternating low and octave-high notes. Both parts cut the chord's m_dwDeltaTime into half-beat
 * slices of wTimeBase/2 ticks and append entries to the shared m_AccompMidiNoteList, which each
 * pattern method replaces. The chord patterns map the start tick to a half-beat slot in the
 * measure so the rhythm stays on the bar. Errors come back as a code plus a message.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ChordClassLibrary;
using UserExceptionClassLibrary;
using FnoiseClassLibrary;

namespace AccompClassLibrary {
	/// <summary>
	/// Chord-item variant supplying hard-rock chord and bass patterns; an instance from the
	/// parameterless constructor can build further items through CreateAccompChordItem.
	/// </summary>
	public class AccompChordItemHardRock : AccompChordItem {
		/// <summary>
		/// Parses strChord into a Chord and forwards to the Chord-based constructor.
		/// </summary>
		public AccompChordItemHardRock(string strChord,
										int nChannelNo, uint dwDeltaTime, int nVelocity,
										AccompChordItem lastAccompChordItem)
			: this(new Chord(strChord), nChannelNo, dwDeltaTime, nVelocity, lastAccompChordItem) {
		}

		public AccompChordItemHardRock(Chord chord,
										int nChannelNo, uint dwDeltaTime, int nVelocity,
										AccompChordItem lastAccompChordItem)
			: base(chord, nChannelNo, dwDeltaTime, nVelocity, lastAccompChordItem) {
		}

		public AccompChordItemHardRock()
			: base() {
		}

		/// <summary>
		/// Returns a new hard-rock item for the given chord data.
		/// </summary>
		public override AccompChordItem CreateAccompChordItem(Chord chord,
																int nChannelNo, uint dwDeltaTime, int nVelocity,
																AccompChordItem lastAccompChordItem) {
			return new AccompChordItemHardRock(chord, nChannelNo, dwDeltaTime, nVelocity, lastAccompChordItem);
		}


		/// <summary>
		/// Picks the chord pattern by the parity of the measure the chord starts in. With wTimeBase
		/// 480 in quadruple time, ticks 0 to 1919 are measure 0 and use pattern 0, while ticks 1920
		/// to 3839 use pattern 1. A chord crossing a bar line keeps the pattern of its starting
		/// measure.
		/// </summary>
		protected override int CreateAccompMidiNotes(ChordOrderInfo chordOrderInfo,
						ushort wTimeBase,
						ref Fnoise accompFnoise,
						out string strErrorMsg) {
			int nErrorCode = (int)ErrorCode.OK;
			int nMeasure = wTimeBase * (m_MusicalTime == MusicalTime.QuadrupleTime ? 4 : 3);

			if (((chordOrderInfo.Tick) / nMeasure) % 2 == 0) {
				nErrorCode = CreateAccompMidiNotesPattern0(chordOrderInfo, wTimeBase, ref accompFnoise, out strErrorMsg);
			} else {
				nErrorCode = CreateAccompMidiNotesPattern1(chordOrderInfo, wTimeBase, ref accompFnoise, out strErrorMsg);
			}
			return nErrorCode;
		}


		/// <summary>
		/// Chord pattern 0 plays a stack on slot 1 and on slots 4 and 5, and rests on slots 2, 3, 6
		/// and 7. Slot 0 sounds only as the chord's last slice. Each stack is gated for its whole
		/// slice. The top voice is added when the noise value is 5 or more, or in a sus4 context
		/// whose lowest voice is the fifth.
		/// </summary>
		private int CreateAccompMidiNotesPattern0(ChordOrderInfo chordOrderInfo,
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
				// In a sus4 context, the real start slot is parked and the first slice plays as
				// slot 0, which then restores it; the catch below uses the same mechanism.
				if (IsSus4 || IsLastChordSus4) {
					nMeasureCount2 = nMeasureCount;
					nMeasureCount = 0;
				}
				int nLowestIndex = GetLowestNoteIndexInLastAccompChordItem();
				if (nLowestIndex >= 0) {
					nLowNoteIndex = GetNearestNoteIndex(nLowestIndex);
				} else {
					nLowNoteIndex = GetLowestNoteIndex(m_nBaseNoteIndex + 12, 1);
				}
				// The middle voice is searched from three semitones above the lowest voice with a
				// second argument of 2, or 1 in a sus4 context. The top voice is searched from
				// three semitones above the middle voice with 1.
				int nLowNextNoteIndex = GetChordNoteIndex(nLowNoteIndex + 3, IsSus4 || IsLastChordSus4 ? 1 : 2);
				int nLowNextNextNoteIndex = GetChordNoteIndex(nLowNextNoteIndex + 3, 1);

				for (int nSec = 0; nSec < m_dwDeltaTime; nSec += wTimeBase / 2) {
					int nNoteLen = ((int)m_dwDeltaTime - nSec >= wTimeBase / 2) ? wTimeBase / 2 : (int)m_dwDeltaTime - nSec;
					try {
						// Eight slots per measure in quadruple time, six otherwise, so slots 6 and
						// 7 are reached only in quadruple time.
						switch (nMeasureCount % (m_MusicalTime == MusicalTime.QuadrupleTime ? 8 : 6)) {
						case 0:
							// A downbeat slice sounds only when it is the chord's last, so a chord
							// starting on the bar opens with a rest.
							if ((int)m_dwDeltaTime - nSec <= wTimeBase / 2) {
								m_AccompMidiNoteList.Add(new AccompMidiNote(nLowNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowNoteIndex, 0, nNoteLen));
								// Next is evaluated before the sus4 test, so the noise stream
								// advances once for every sounding slot.
								if ((accompFnoise.Next() >= 5) || ((IsSus4 || IsLastChordSus4) && m_ChordNotes[nLowNoteIndex].ChordNoteType == ChordNoteType.Fifth)) {
									m_AccompMidiNoteList.Add(new AccompMidiNote(nLowNextNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowNextNoteIndex, 0, nNoteLen));
									m_AccompMidiNoteList.Add(new AccompMidiNote(nLowNextNextNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowNextNextNoteIndex, nNoteLen));
								} else {
									m_AccompMidiNoteList.Add(new AccompMidiNote(nLowNextNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowNextNoteIndex, nNoteLen));
								}
							} else {
								m_AccompMidiNoteList.Add(new AccompMidiNote(-1, -1, nNoteLen));
							}
							// Returns to the parked slot; the increment after the switch moves
							// past it.
							if (nMeasureCount2 >= 0) {
								nMeasureCount = nMeasureCount2;
								nMeasureCount2 = -1;
							}
							break;
						case 1:
							m_AccompMidiNoteList.Add(new AccompMidiNote(nLowNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowNoteIndex, 0, nNoteLen));
							if ((accompFnoise.Next() >= 5) || ((IsSus4 || IsLastChordSus4) && m_ChordNotes[nLowNoteIndex].ChordNoteType == ChordNoteType.Fifth)) {
								m_AccompMidiNoteList.Add(new AccompMidiNote(nLowNextNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowNextNoteIndex, 0, nNoteLen));
								m_AccompMidiNoteList.Add(new AccompMidiNote(nLowNextNextNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowNextNextNoteIndex, nNoteLen));
							} else {
								m_AccompMidiNoteList.Add(new AccompMidiNote(nLowNextNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowNextNoteIndex, nNoteLen));
							}
							break;
						case 2:
						case 3:
							m_AccompMidiNoteList.Add(new AccompMidiNote(-1, -1, nNoteLen));
							break;
						case 4:
							m_AccompMidiNoteList.Add(new AccompMidiNote(nLowNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowNoteIndex, 0, nNoteLen));
							if ((accompFnoise.Next() >= 5) || ((IsSus4 || IsLastChordSus4) && m_ChordNotes[nLowNoteIndex].ChordNoteType == ChordNoteType.Fifth)) {
								m_AccompMidiNoteList.Add(new AccompMidiNote(nLowNextNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowNextNoteIndex, 0, nNoteLen));
								m_AccompMidiNoteList.Add(new AccompMidiNote(nLowNextNextNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowNextNextNoteIndex, nNoteLen));
							} else {
								m_AccompMidiNoteList.Add(new AccompMidiNote(nLowNextNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowNextNoteIndex, nNoteLen));
							}
							break;
						case 5:
							m_AccompMidiNoteList.Add(new AccompMidiNote(nLowNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowNoteIndex, 0, nNoteLen));
							if ((accompFnoise.Next() >= 5) || ((IsSus4 || IsLastChordSus4) && m_ChordNotes[nLowNoteIndex].ChordNoteType == ChordNoteType.Fifth)) {
								m_AccompMidiNoteList.Add(new AccompMidiNote(nLowNextNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowNextNoteIndex, 0, nNoteLen));
								m_AccompMidiNoteList.Add(new AccompMidiNote(nLowNextNextNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowNextNextNoteIndex, nNoteLen));
							} else {
								m_AccompMidiNoteList.Add(new AccompMidiNote(nLowNextNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowNextNoteIndex, nNoteLen));
							}
							break;
						case 6:
						case 7:
							m_AccompMidiNoteList.Add(new AccompMidiNote(-1, -1, nNoteLen));
							break;
						default:
							break;
						}
						nMeasureCount++;
					} catch (ArgumentOutOfRangeException) {
						// An out-of-range lookup in the switch steps nSec back so this slice is
						// revisited, parks the slot, and replays the slice as slot 0.
						nSec -= wTimeBase / 2;
						nMeasureCount2 = nMeasureCount;
						nMeasureCount = 0;
					}
				}
			} catch (UserException e) {
				// Coded errors keep their code, and the message is copied only for negative codes.
				if ((nErrorCode = e.Code) < 0) {
					strErrorMsg = e.Message;
				}
			} catch (Exception e) {
				// Other exceptions get the unexpected-exception code, a fixed prefix plus the
				// exception text, and m_nBaseMidiNoteNo set to -1. Notes already added remain in
				// the list.
				nErrorCode = (int)ErrorCode.MUSEQE_ERROR_UNEXPECTED_EXCEPTION;
				strErrorMsg = "伴奏データを生成中にエラーが発生しました。" + e.Message;
				m_nBaseMidiNoteNo = -1;
			}

			return nErrorCode;
		}


		/// <summary>
		/// Chord pattern 1 starts a stack on slots 0, 3 and 6, and the slots after each one
		/// lengthen it. This gives stacks of 3, 3 and 2 half-beat slices in quadruple time and two
		/// stacks of 3 in triple time. With wTimeBase 480 and a full measure, the stacks last 720,
		/// 720 and 480 ticks.
		/// </summary>
		private int CreateAccompMidiNotesPattern1(ChordOrderInfo chordOrderInfo,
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
				// Size of the most recent stack, 2 or 3, so the extension slots know how many
				// trailing entries belong to it.
				int nNoteCount = 0;
				if (IsSus4 || IsLastChordSus4) {
					nMeasureCount2 = nMeasureCount;
					nMeasureCount = 0;
				}
				int nLowestIndex = GetLowestNoteIndexInLastAccompChordItem();
				if (nLowestIndex >= 0) {
					nLowNoteIndex = GetNearestNoteIndex(nLowestIndex);
				} else {
					nLowNoteIndex = GetLowestNoteIndex(m_nBaseNoteIndex + 12, 1);
				}
				int nLowNextNoteIndex = GetChordNoteIndex(nLowNoteIndex + 3, IsSus4 || IsLastChordSus4 ? 1 : 2);
				int nLowNextNextNoteIndex = GetChordNoteIndex(nLowNextNoteIndex + 3, 1);

				for (int nSec = 0; nSec < m_dwDeltaTime; nSec += wTimeBase / 2) {
					int nNoteLen = ((int)m_dwDeltaTime - nSec >= wTimeBase / 2) ? wTimeBase / 2 : (int)m_dwDeltaTime - nSec;
					try {
						int nMesureTimingIndex = nMeasureCount % (m_MusicalTime == MusicalTime.QuadrupleTime ? 8 : 6);
						switch (nMesureTimingIndex) {
						// Unlike pattern 0, the downbeat here always sounds, whether or not it is
						// the chord's last slice.
						case 0:
							m_AccompMidiNoteList.Add(new AccompMidiNote(nLowNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowNoteIndex, 0, nNoteLen));
							if ((accompFnoise.Next() >= 5) || ((IsSus4 || IsLastChordSus4) && m_ChordNotes[nLowNoteIndex].ChordNoteType == ChordNoteType.Fifth)) {
								m_AccompMidiNoteList.Add(new AccompMidiNote(nLowNextNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowNextNoteIndex, 0, nNoteLen));
								m_AccompMidiNoteList.Add(new AccompMidiNote(nLowNextNextNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowNextNextNoteIndex, nNoteLen));
								nNoteCount = 3;
							} else {
								m_AccompMidiNoteList.Add(new AccompMidiNote(nLowNextNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowNextNoteIndex, nNoteLen));
								nNoteCount = 2;
							}
							if (nMeasureCount2 >= 0) {
								nMeasureCount = nMeasureCount2;
								nMeasureCount2 = -1;
							}
							break;
						case 1:
						case 2:
							// Every note of the last stack gets a longer gate, but only its final
							// entry gets the extra step, because the earlier entries start
							// together at step 0. On an empty list, such as when a chord starts on
							// an extension slot, the step update throws and the catch replays the
							// slice as slot 0.
							for (int i = nNoteCount; i > 0; i--) {
								m_AccompMidiNoteList[m_AccompMidiNoteList.Count - i].GateTime += nNoteLen;
							}
							m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nNoteLen;
							break;
						case 3:
							m_AccompMidiNoteList.Add(new AccompMidiNote(nLowNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowNoteIndex, 0, nNoteLen));
							if ((accompFnoise.Next() >= 5) || ((IsSus4 || IsLastChordSus4) && m_ChordNotes[nLowNoteIndex].ChordNoteType == ChordNoteType.Fifth)) {
								m_AccompMidiNoteList.Add(new AccompMidiNote(nLowNextNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowNextNoteIndex, 0, nNoteLen));
								m_AccompMidiNoteList.Add(new AccompMidiNote(nLowNextNextNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowNextNextNoteIndex, nNoteLen));
								nNoteCount = 3;
							} else {
								m_AccompMidiNoteList.Add(new AccompMidiNote(nLowNextNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowNextNoteIndex, nNoteLen));
								nNoteCount = 2;
							}
							break;
						case 4:
						case 5:
							for (int i = nNoteCount; i > 0; i--) {
								m_AccompMidiNoteList[m_AccompMidiNoteList.Count - i].GateTime += nNoteLen;
							}
							m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nNoteLen;
							break;
						case 6:
							m_AccompMidiNoteList.Add(new AccompMidiNote(nLowNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowNoteIndex, 0, nNoteLen));
							if ((accompFnoise.Next() >= 5) || ((IsSus4 || IsLastChordSus4) && m_ChordNotes[nLowNoteIndex].ChordNoteType == ChordNoteType.Fifth)) {
								m_AccompMidiNoteList.Add(new AccompMidiNote(nLowNextNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowNextNoteIndex, 0, nNoteLen));
								m_AccompMidiNoteList.Add(new AccompMidiNote(nLowNextNextNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowNextNextNoteIndex, nNoteLen));
								nNoteCount = 3;
							} else {
								m_AccompMidiNoteList.Add(new AccompMidiNote(nLowNextNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowNextNoteIndex, nNoteLen));
								nNoteCount = 2;
							}
							break;
						case 7:
							for (int i = nNoteCount; i > 0; i--) {
								m_AccompMidiNoteList[m_AccompMidiNoteList.Count - i].GateTime += nNoteLen;
							}
							m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nNoteLen;
							break;
						default:
							break;
						}
						nMeasureCount++;
					} catch (ArgumentOutOfRangeException) {
						// Steps back so the loop header revisits this slice, then parks the slot
						// and restarts from 0 so a fresh stack plays before the count resumes.
						nSec -= wTimeBase / 2;
						nMeasureCount2 = nMeasureCount;
						nMeasureCount = 0;
					}
				}
			} catch (UserException e) {
				// Coded errors keep their code; a message is returned only for negative codes.
				if ((nErrorCode = e.Code) < 0) {
					strErrorMsg = e.Message;
				}
			} catch (Exception e) {
				// Unexpected exceptions get their own code and a prefixed message, and
				// m_nBaseMidiNoteNo is reset to -1.
				nErrorCode = (int)ErrorCode.MUSEQE_ERROR_UNEXPECTED_EXCEPTION;
				strErrorMsg = "伴奏データを生成中にエラーが発生しました。" + e.Message;
				m_nBaseMidiNoteNo = -1;
			}

			return nErrorCode;
		}


		/// <summary>
		/// The bass part always uses pattern 0.
		/// </summary>
		protected override int CreateBaseMidiNotes(ChordOrderInfo chordOrderInfo,
						ushort wTimeBase,
						ref Fnoise accompFnoise,
						out string strErrorMsg) {
			int nErrorCode = (int)ErrorCode.OK;

			nErrorCode = CreateBaseMidiNotesPattern0(chordOrderInfo, wTimeBase, ref accompFnoise, out strErrorMsg);
			return nErrorCode;
		}


		/// <summary>
		/// Bass pattern 0 plays half-beat notes alternating between the low bass note and the note
		/// an octave above. The alternation ignores the chord's position in the measure, so the
		/// first slice is always the low note.
		/// </summary>
		private int CreateBaseMidiNotesPattern0(ChordOrderInfo chordOrderInfo,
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

				// The counter starts at 0 instead of at the measure slot, so there is no slot
				// mapping and no retry catch; any exception goes to the outer handlers.
				int nMeasureCount = 0;
				int nLowNoteIndex = -1;
				int nLowestIndex = GetLowestNoteIndexInLastAccompChordItem();
				// Follows the previous item's lowest note through GetNearestBaseNoteIndex when one
				// is reported; otherwise it starts on m_nBaseNoteIndex.
				if (nLowestIndex >= 0) {
					nLowNoteIndex = GetNearestBaseNoteIndex(nLowestIndex);
				} else {
					nLowNoteIndex = m_nBaseNoteIndex;
				}

				// The slice position and the counter both advance in the loop header, so 600 ticks
				// at wTimeBase 480 give a low note of 240, a high note of 240 and a low note of
				// 120.
				for (int nSec = 0; nSec < m_dwDeltaTime; nSec += wTimeBase / 2, nMeasureCount++) {
					int nNoteLen = ((int)m_dwDeltaTime - nSec >= wTimeBase / 2) ? wTimeBase / 2 : (int)m_dwDeltaTime - nSec;
					switch (nMeasureCount % 2) {
					case 0:
						m_AccompMidiNoteList.Add(new AccompMidiNote(nLowNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowNoteIndex, nNoteLen));
						break;
					case 1:
						// The upper note is taken 12 semitones up and passed through
						// RoundBaseNoteIndex before use.
						int nHighNoteIndex = RoundBaseNoteIndex(nLowNoteIndex + 12);
						m_AccompMidiNoteList.Add(new AccompMidiNote(nHighNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nHighNoteIndex, nNoteLen));
						break;
					default:
						break;
					}
				}
			} catch (UserException e) {
				// Coded errors keep their code, and the message is set only for negative codes.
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


		/// <summary>
		/// Bass pattern 1 sounds the low note and its upper octave together on slots 0, 3 and 6,
		/// and the slots in between lengthen the pair, matching the 3, 3, 2 rhythm of chord pattern
		/// 1.
		/// </summary>
		private int CreateBaseMidiNotesPattern1(ChordOrderInfo chordOrderInfo,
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
				if (nLowestIndex >= 0) {
					nLowNoteIndex = GetNearestBaseNoteIndex(nLowestIndex);
				} else {
					nLowNoteIndex = m_nBaseNoteIndex;
				}
				// The upper octave is fixed once for the whole chord and reused by every pair.
				int nHighNoteIndex = RoundBaseNoteIndex(nLowNoteIndex + 12);


				for (int nSec = 0; nSec < m_dwDeltaTime; nSec += wTimeBase / 2) {
					int nNoteLen = ((int)m_dwDeltaTime - nSec >= wTimeBase / 2) ? wTimeBase / 2 : (int)m_dwDeltaTime - nSec;
					try {
						int nMesureTimingIndex = nMeasureCount % (m_MusicalTime == MusicalTime.QuadrupleTime ? 8 : 6);
						switch (nMesureTimingIndex) {
						case 0:
							// The low note gets step 0 so it starts with the upper note, which
							// carries the slice step.
							m_AccompMidiNoteList.Add(new AccompMidiNote(nLowNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowNoteIndex, 0, nNoteLen));
							m_AccompMidiNoteList.Add(new AccompMidiNote(nHighNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nHighNoteIndex, nNoteLen));
							if (nMeasureCount2 >= 0) {
								nMeasureCount = nMeasureCount2;
								nMeasureCount2 = -1;
							}
							break;
						case 1:
						case 2:
							// Lengthens the gate of both notes of the last pair and the step of
							// the second note. If the list has fewer than two entries, the index
							// throws and the slice is replayed as slot 0.
							m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 2].GateTime += nNoteLen;
							m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nNoteLen;
							m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nNoteLen;
							break;
						case 3:
							m_AccompMidiNoteList.Add(new AccompMidiNote(nLowNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowNoteIndex, 0, nNoteLen));
							m_AccompMidiNoteList.Add(new AccompMidiNote(nHighNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nHighNoteIndex, nNoteLen));
							break;
						case 4:
						case 5:
							m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 2].GateTime += nNoteLen;
							m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nNoteLen;
							m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nNoteLen;
							break;
						case 6:
							// Slot 6 takes the low note number from m_nBaseMidiNoteNo instead of
							// computing it from nLowNoteIndex.
							m_AccompMidiNoteList.Add(new AccompMidiNote(nLowNoteIndex, m_nBaseMidiNoteNo, 0, nNoteLen));
							m_AccompMidiNoteList.Add(new AccompMidiNote(nHighNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nHighNoteIndex, nNoteLen));
							break;
						case 7:
							m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 2].GateTime += nNoteLen;
							m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nNoteLen;
							m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nNoteLen;
							break;
						default:
							break;
						}
						nMeasureCount++;
					} catch (ArgumentOutOfRangeException) {
						// Revisits this slice as slot 0 and parks the real slot, which case 0
						// restores.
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
				// Unexpected exceptions return their own code and a prefixed message, and
				// m_nBaseMidiNoteNo is reset to -1.
				nErrorCode = (int)ErrorCode.MUSEQE_ERROR_UNEXPECTED_EXCEPTION;
				strErrorMsg = "伴奏データを生成中にエラーが発生しました。" + e.Message;
				m_nBaseMidiNoteNo = -1;
			}
			return nErrorCode;
		}

	}
}

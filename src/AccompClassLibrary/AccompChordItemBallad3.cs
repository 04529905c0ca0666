/*
 * Builds a ballad pattern in which some slots start new notes and others lengthen notes already in
 * m_AccompMidiNoteList. CreateAccompMidiNotes and CreateBaseMidiNotes both take the first
 * half-beat slot's place in the bar from chordOrderInfo.Tick, so chord and bass keep the same bar
 * position. A mode variable set on one slot tells the next off-beat how many notes to lengthen or
 * what to add. When a slot finds too few notes to lengthen, the ArgumentOutOfRangeException makes
 * the loop replay that time as slot 0 and then resume the real position.
 */
using System;

namespace AccompClassLibrary {

	public class AccompChordItemBallad3 : AccompChordItem {

		public AccompChordItemBallad3( string strChord, int nChannelNo, uint dwDeltaTime, int nVelocity, AccompChordItem lastAccompChordItem ) : this( new ChordClassLibrary.Chord( strChord ), nChannelNo, dwDeltaTime, nVelocity, lastAccompChordItem ) {
		}

		public AccompChordItemBallad3( ChordClassLibrary.Chord chord, int nChannelNo, uint dwDeltaTime, int nVelocity, AccompChordItem lastAccompChordItem ) : base( chord, nChannelNo, dwDeltaTime, nVelocity, lastAccompChordItem ) {
		}

		public AccompChordItemBallad3() {
		}

		/// <summary>
		/// Returns a new Ballad3 item built from the given values.
		/// </summary>
		public override AccompChordItem CreateAccompChordItem( ChordClassLibrary.Chord chord, int nChannelNo, uint dwDeltaTime, int nVelocity, AccompChordItem lastAccompChordItem ) {
			return new AccompChordItemBallad3( chord, nChannelNo, dwDeltaTime, nVelocity, lastAccompChordItem );
		}

		/// <summary>
		/// Slot 0 plays a full chord and slot 1 holds it. Slot 2 adds a note or keeps holding, and
		/// slot 3 holds whatever slot 2 left. Slot 4 plays a two-note shape and slot 5 holds it. In
		/// QuadrupleTime, slots 6 and 7 carry drawn variations.
		/// </summary>
		protected override int CreateAccompMidiNotes( ChordOrderInfo chordOrderInfo, ushort wTimeBase, ref FnoiseClassLibrary.Fnoise accompFnoise, out string strErrorMsg ) {
			int nRet = 1;
			strErrorMsg = string.Empty;
			try {
				if( m_Chord == null ) {
					throw new UserExceptionClassLibrary.UserException( 0 );
				}

				m_AccompMidiNoteList = new System.Collections.Generic.List<AccompMidiNote>();

				int nPlayingTime = wTimeBase * ( m_MusicalTime == MusicalTime.QuadrupleTime ? 4 : 3 );
				// Example: wTimeBase 480 in QuadrupleTime and Tick 2880 give 2880 % 1920 / 240 =
				// slot 4.
				int nPlayingCounter = (int)( chordOrderInfo.Tick % (uint)nPlayingTime ) / ( (int)wTimeBase / 2 );
				int nStoredResetCounter = -1;
				int nLowNoteIndex = -1;
				// nPlayingMode is how many notes slot 3 lengthens: 1 after an added note, 3 after
				// a held chord. nEighthNoteMode records what slot 7 does, chosen by slot 6. A
				// value of 0 means that slot has not run yet.
				int nPlayingMode = 0;
				int nEighthNoteMode = 0;

				// A sus4 chord, or one after a sus4, starts at slot 0. Case 0 restores the stored
				// slot just before the increment, so a stored 4 resumes as 5.
				if( IsSus4 || IsLastChordSus4 ) {
					nStoredResetCounter = nPlayingCounter;
					nPlayingCounter = 0;
				}

				int nLowestNoteIndex = this.GetLowestNoteIndexInLastAccompChordItem();
				if( nLowestNoteIndex >= 0 ) {
					nLowNoteIndex = GetNearestNoteIndex( nLowestNoteIndex );
				} else {
					// With no previous note, the start is looked up from the base note index.
					nLowNoteIndex = GetLowestNoteIndex( m_nBaseNoteIndex + 1, 2 );
				}

				for( int i = 0; i < (int)m_dwDeltaTime; i += (int)wTimeBase / 2 ) {
					// A full half-beat, or the remainder on the last step: 1000 ticks at wTimeBase
					// 480 end with 40.
					int nStepTime = (int)m_dwDeltaTime - i >= (int)wTimeBase / 2 ? (int)wTimeBase / 2 : (int)m_dwDeltaTime - i;

					try {
						int nCounter = nPlayingCounter % ( m_MusicalTime == MusicalTime.QuadrupleTime ? 8 : 6 );

						switch( nCounter ) {
							case 0:
								m_AccompMidiNoteList.Add( new AccompMidiNote( nLowNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowNoteIndex, 0, nStepTime ) );
								int nNoteIndex = GetChordNoteIndex( nLowNoteIndex + 3, 1 );
								m_AccompMidiNoteList.Add( new AccompMidiNote( nNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nNoteIndex, 0, nStepTime ) );
								nNoteIndex = GetChordNoteIndex( nNoteIndex + 3, 1 );
								m_AccompMidiNoteList.Add( new AccompMidiNote( nNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nNoteIndex, nStepTime ) );
								if( nStoredResetCounter >= 0 ) {
									nPlayingCounter = nStoredResetCounter;
									nStoredResetCounter = -1;
								}
								break;

							case 1:
								// Holds the three notes of slot 0. Arriving here with fewer than
								// three notes makes Count - 3 negative and triggers the retry.
								m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 3].GateTime += nStepTime;
								m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 2].GateTime += nStepTime;
								m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nStepTime;
								m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nStepTime;
								break;

							case 2:
								int nFnoiseNext = accompFnoise.Next();
								// At the beginning, or on draws 3 to 6, one note is stacked above
								// the newest note. Otherwise the chord is held another slot.
								if( chordOrderInfo.IsBegin == true || ( nFnoiseNext > 2 && nFnoiseNext < 7 ) ) {
									nNoteIndex = GetChordNoteIndex( m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].NoteIndex + 3, 1 );
									m_AccompMidiNoteList.Add( new AccompMidiNote( nNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nNoteIndex, nStepTime ) );
									nPlayingMode = 1;
								} else {
									m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 3].GateTime += nStepTime;
									m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 2].GateTime += nStepTime;
									m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nStepTime;
									m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nStepTime;
									nPlayingMode = 3;
								}
								break;

							case 3:
								// Lengthens the gate of the nPlayingMode newest notes but StepTime
								// only on the last. If the first step lands on slot 3 the list is
								// empty, Count - 1 throws, and the retry plays slot 0 first.
								for( int j = 1; j <= nPlayingMode; j++ ) {
									m_AccompMidiNoteList[m_AccompMidiNoteList.Count - j].GateTime += nStepTime;
								}
								m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nStepTime;
								break;

							case 4:
								m_AccompMidiNoteList.Add( new AccompMidiNote( nLowNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowNoteIndex, 0, nStepTime ) );
								// The middle index is computed only to reach the one above it. So
								// slot 4 sounds just the low note and this upper note, which slot
								// 5 then holds.
								int n5thInversionNoteIndex = GetChordNoteIndex( nLowNoteIndex + 3, 1 );
								n5thInversionNoteIndex = GetChordNoteIndex( n5thInversionNoteIndex + 3, 1 );
								m_AccompMidiNoteList.Add( new AccompMidiNote( n5thInversionNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + n5thInversionNoteIndex, nStepTime ) );
								break;

							case 5:
								m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 2].GateTime += nStepTime;
								m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nStepTime;
								m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nStepTime;
								break;

							case 6:
								// There are three outcomes. At the beginning or on draws 3 to 6,
								// one note goes above either the low note or the newest note,
								// chosen by a second draw below 5. Draws of 2 or less put one note
								// above the low note. Any other draw gives a staggered low pair
								// with the true flag.
								nFnoiseNext = accompFnoise.Next();
								if( chordOrderInfo.IsBegin == true || ( nFnoiseNext > 2 && nFnoiseNext < 7 ) ) {
									nNoteIndex = GetChordNoteIndex( ( accompFnoise.Next() < 5 ? nLowNoteIndex : m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].NoteIndex ) + 3, 1 );
									m_AccompMidiNoteList.Add( new AccompMidiNote( nNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nNoteIndex, nStepTime ) );
									nEighthNoteMode = 1;
								} else if( nFnoiseNext <= 2 ) {
									nNoteIndex = GetChordNoteIndex( nLowNoteIndex + 3, 1 );
									m_AccompMidiNoteList.Add( new AccompMidiNote( nNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nNoteIndex, nStepTime ) );
									nEighthNoteMode = 2;
								} else {
									// The stagger at wTimeBase 480 is 120 ticks for the low note
									// and 120 for the note above. A short last step plays both
									// together.
									if( nStepTime == (int)wTimeBase / 2 ) {
										int nOffset = (int)wTimeBase / 4;
										m_AccompMidiNoteList.Add( new AccompMidiNote( nLowNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowNoteIndex, nOffset, true ) );
										nNoteIndex = GetChordNoteIndex( nLowNoteIndex + 3, 1 );
										m_AccompMidiNoteList.Add( new AccompMidiNote( nNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nNoteIndex, nStepTime - nOffset, true ) );
									} else {
										m_AccompMidiNoteList.Add( new AccompMidiNote( nLowNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowNoteIndex, 0, nStepTime, true ) );
										nNoteIndex = GetChordNoteIndex( nLowNoteIndex + 3, 1 );
										m_AccompMidiNoteList.Add( new AccompMidiNote( nNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nNoteIndex, nStepTime, true ) );
									}
									nEighthNoteMode = 3;
								}
								break;

							case 7:
								// Mode 1 holds the note from slot 6. Modes 2 and 3 add a note
								// looked up with 2, mode 3 with the true flag. Mode 0 occurs when
								// the first step falls on slot 7, and then no note is added for
								// that step.
								switch( nEighthNoteMode ) {
									case 1:
										m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nStepTime;
										m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nStepTime;
										break;

									case 2:
										nNoteIndex = GetChordNoteIndex( nLowNoteIndex + 3, 2 );
										m_AccompMidiNoteList.Add( new AccompMidiNote( nNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nNoteIndex, nStepTime ) );
										break;

									case 3:
										nNoteIndex = GetChordNoteIndex( nLowNoteIndex + 3, 2 );
										m_AccompMidiNoteList.Add( new AccompMidiNote( nNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nNoteIndex, nStepTime, true ) );
										break;
								}
								break;
						}

						++nPlayingCounter;
					} catch( ArgumentOutOfRangeException ) {
						// Steps i back to cancel the loop increment so the same time is replayed
						// from slot 0, and stores the failed slot for case 0 to restore.
						i -= (int)wTimeBase / 2;
						nStoredResetCounter = nPlayingCounter;
						nPlayingCounter = 0;
					}
				}
			} catch( UserExceptionClassLibrary.UserException e ) {
				// nRet takes the exception's code, 0 for a missing chord; only negative codes set
				// the message.
				if( ( nRet = e.Code ) < 0 ) {
					strErrorMsg = e.Message;
				}
			} catch( Exception e ) {
				// Other errors return -1 with a fixed prefix before the exception text and set
				// m_nBaseMidiNoteNo to -1.
				nRet = -1;
				strErrorMsg = "伴奏データを生成中にエラーが発生しました。" + e.Message;
				m_nBaseMidiNoteNo = -1;
			}

			return nRet;
		}

		/// <summary>
		/// The bass follows the bar position from Tick. Slots 0 and 4 strike the bass note,
		/// sometimes with the note 12 above it. Slots 2 and 6 strike the bass note alone. Each odd
		/// slot lengthens what the slot before it struck.
		/// </summary>
		protected override int CreateBaseMidiNotes( ChordOrderInfo chordOrderInfo, ushort wTimeBase, ref FnoiseClassLibrary.Fnoise accompFnoise, out string strErrorMsg ) {
			int nRet = 1;
			strErrorMsg = string.Empty;
			try {
				if( m_Chord == null ) {
					throw new UserExceptionClassLibrary.UserException( 0 );
				}

				m_AccompMidiNoteList = new System.Collections.Generic.List<AccompMidiNote>();

				int nPlayingTime = wTimeBase * ( m_MusicalTime == MusicalTime.QuadrupleTime ? 4 : 3 );
				int nPlayingCounter = (int)( chordOrderInfo.Tick % (uint)nPlayingTime ) / ( (int)wTimeBase / 2 );
				int nStoredResetCounter = -1;
				int nPlayingMode = 0;
				int nBaseMidiNoteNumberIndex = -1;

				int nLowestNoteIndex = this.GetLowestNoteIndexInLastAccompChordItem();
				if( nLowestNoteIndex >= 0 ) {
					nBaseMidiNoteNumberIndex = GetNearestBaseNoteIndex( nLowestNoteIndex );
				} else {
					nBaseMidiNoteNumberIndex = m_nBaseNoteIndex;
				}

				// The upper note is fixed once, through RoundBaseNoteIndex, for the whole item.
				int nRoundIndex = this.RoundBaseNoteIndex( nBaseMidiNoteNumberIndex + 12 );

				for( int i = 0; i < (int)m_dwDeltaTime; i += (int)wTimeBase / 2 ) {
					int nStepTime = (int)m_dwDeltaTime - i >= (int)wTimeBase / 2 ? (int)wTimeBase / 2 : (int)m_dwDeltaTime - i;

					try {
						int nCounter = nPlayingCounter % ( m_MusicalTime == MusicalTime.QuadrupleTime ? 8 : 6 );

						switch( nCounter ) {
							case 0:
							case 4:
								// At the beginning, or on a draw of 5 or more, the pair sounds and
								// nPlayingMode records 2 notes to lengthen; otherwise one note and
								// mode 1. Because || short-circuits, Next is not called when
								// IsBegin is true.
								if( chordOrderInfo.IsBegin == true || accompFnoise.Next() >= 5 ) {
									m_AccompMidiNoteList.Add( new AccompMidiNote( nBaseMidiNoteNumberIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBaseMidiNoteNumberIndex, 0, nStepTime ) );
									m_AccompMidiNoteList.Add( new AccompMidiNote( nRoundIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nRoundIndex, nStepTime ) );
									nPlayingMode = 2;
								} else {
									m_AccompMidiNoteList.Add( new AccompMidiNote( nBaseMidiNoteNumberIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBaseMidiNoteNumberIndex, nStepTime ) );
									nPlayingMode = 1;
								}
								// Only the retry below sets a stored slot here, because this
								// method has no sus4 reset.
								if( nStoredResetCounter >= 0 ) {
									nPlayingCounter = nStoredResetCounter;
									nStoredResetCounter = -1;
								}
								break;

							case 2:
							case 6:
								m_AccompMidiNoteList.Add( new AccompMidiNote( nBaseMidiNoteNumberIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBaseMidiNoteNumberIndex, nStepTime ) );
								nPlayingMode = 1;
								break;

							case 1:
							case 3:
							case 5:
							case 7:
								// If the first step falls on an odd slot the list is empty, Count
								// - 1 throws, and the retry strikes slot 0 before resuming.
								for( int j = 1; j <= nPlayingMode; j++ ) {
									m_AccompMidiNoteList[m_AccompMidiNoteList.Count - j].GateTime += nStepTime;
								}
								m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nStepTime;
								break;
						}

						++nPlayingCounter;
					} catch( ArgumentOutOfRangeException ) {
						// Steps i back so the same time is replayed from slot 0, and keeps the
						// failed slot for slots 0 and 4 to restore.
						i -= (int)wTimeBase / 2;
						nStoredResetCounter = nPlayingCounter;
						nPlayingCounter = 0;
					}
				}
			} catch( UserExceptionClassLibrary.UserException e ) {
				// nRet takes the exception's code; only negative codes set the message.
				if( ( nRet = e.Code ) < 0 ) {
					strErrorMsg = e.Message;
				}
			} catch( Exception e ) {
				// Other errors return -1 with a fixed prefix and set m_nBaseMidiNoteNo to -1.
				nRet = -1;
				strErrorMsg = "伴奏データを生成中にエラーが発生しました。" + e.Message;
				m_nBaseMidiNoteNo = -1;
			}

			return nRet;
		}

	}
}

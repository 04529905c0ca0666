/*
 * Builds a lighter ballad pattern for one chord across m_dwDeltaTime ticks, in half-beat slots
 * placed in the bar from chordOrderInfo.Tick. CreateAccompMidiNotes works from a start index near
 * the previous item's lowest note. On off-beats it plays a single low note; on beats it plays
 * stacks of one or two notes whose shape accompFnoise draws. CreateBaseMidiNotes adds one bass
 * note per bar, counted from the item's start. Each method replaces m_AccompMidiNoteList and
 * returns 1, a UserException code, or -1 with a message.
 */
using System;

namespace AccompClassLibrary {

	public class AccompChordItemBallad2 : AccompChordItem {

		public AccompChordItemBallad2( string strChord, int nChannelNo, uint dwDeltaTime, int nVelocity, AccompChordItem lastAccompChordItem ) : this( new ChordClassLibrary.Chord( strChord ), nChannelNo, dwDeltaTime, nVelocity, lastAccompChordItem ) {
		}

		public AccompChordItemBallad2( ChordClassLibrary.Chord chord, int nChannelNo, uint dwDeltaTime, int nVelocity, AccompChordItem lastAccompChordItem ) : base( chord, nChannelNo, dwDeltaTime, nVelocity, lastAccompChordItem ) {
		}

		public AccompChordItemBallad2() {
		}

		/// <summary>
		/// Returns a new Ballad2 item built from the given values.
		/// </summary>
		public override AccompChordItem CreateAccompChordItem( ChordClassLibrary.Chord chord, int nChannelNo, uint dwDeltaTime, int nVelocity, AccompChordItem lastAccompChordItem ) {
			return new AccompChordItemBallad2( chord, nChannelNo, dwDeltaTime, nVelocity, lastAccompChordItem );
		}

		/// <summary>
		/// Every slot here appends notes and none lengthens notes already in the list. So
		/// ArgumentOutOfRangeException reaches the inner catch only if a called lookup throws it.
		/// </summary>
		protected override int CreateAccompMidiNotes( ChordOrderInfo chordOrderInfo, ushort wTimeBase, ref FnoiseClassLibrary.Fnoise accompFnoise, out string strErrorMsg ) {
			int nRet = 1;
			strErrorMsg = string.Empty;
			try {
				if( m_Chord == null ) {
					throw new UserExceptionClassLibrary.UserException( 0 );
				}

				m_AccompMidiNoteList = new System.Collections.Generic.List<AccompMidiNote>();

				// A bar is 4 or 3 beats and holds 8 or 6 half-beat slots. Example: wTimeBase 480
				// in QuadrupleTime with Tick 960 starts at 960 % 1920 / 240 = slot 4.
				int nPlayingTime = wTimeBase * ( m_MusicalTime == MusicalTime.QuadrupleTime ? 4 : 3 );
				int nResetIndex = m_MusicalTime == MusicalTime.QuadrupleTime ? 8 : 6;
				int nPlayingCounter = (int)( chordOrderInfo.Tick % (uint)nPlayingTime ) / ( (int)wTimeBase / 2 );
				int nStoredResetCounter = -1;
				int nLowNoteIndex = -1;

				// A sus4 chord, or one after a sus4, starts at slot 0, and case 0 later restores
				// the stored slot.
				if( IsSus4 || IsLastChordSus4 ) {
					nStoredResetCounter = nPlayingCounter;
					nPlayingCounter = 0;
				}

				bool IsNextEight = false;
				int nLowestNoteIndex = this.GetLowestNoteIndexInLastAccompChordItem();
				if( nLowestNoteIndex >= 0 ) {
					nLowNoteIndex = GetNearestNoteIndex( nLowestNoteIndex );
				} else {
					// With no previous note, the lookup starts 12 above m_nBaseNoteIndex and
					// passes 1 as its second argument.
					nLowNoteIndex = GetLowestNoteIndex( m_nBaseNoteIndex + 12, 1 );
				}

				for( int i = 0; i < (int)m_dwDeltaTime; i += (int)wTimeBase / 2 ) {
					// A full half-beat, or on the last step whatever is left of the span.
					int nStepTime = (int)m_dwDeltaTime - i >= (int)wTimeBase / 2 ? (int)wTimeBase / 2 : (int)m_dwDeltaTime - i;

					try {
						int nCounter = nPlayingCounter % nResetIndex;
						switch( nCounter ) {
							case 0:
								// Slot 0 plays two notes stacked above nLowNoteIndex, not the low
								// note itself. The first is added with 0 before nStepTime and the
								// second with nStepTime alone, as in every stacked pair here.
								int nNoteIndex = GetChordNoteIndex( nLowNoteIndex + 3, 1 );
								m_AccompMidiNoteList.Add( new AccompMidiNote( nNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nNoteIndex, 0, nStepTime ) );
								nNoteIndex = GetChordNoteIndex( nNoteIndex + 3, 1 );
								m_AccompMidiNoteList.Add( new AccompMidiNote( nNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nNoteIndex, nStepTime ) );
								// Restored before the increment below, so a stored slot 4
								// continues as 5 at the next step.
								if( nStoredResetCounter >= 0 ) {
									nPlayingCounter = nStoredResetCounter;
									nStoredResetCounter = -1;
								}
								break;

							case 1:
							case 3:
							case 5:
							case 7:
								// Off-beats add the low note alone. The exception is when slot 6
								// set IsNextEight: then the note above the low note is added with
								// the extra true flag.
								if( IsNextEight ) {
									int nEighthNoteIndex = GetChordNoteIndex( nLowNoteIndex + 3, 1 );
									m_AccompMidiNoteList.Add( new AccompMidiNote( nEighthNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nEighthNoteIndex, nStepTime, true ) );
									IsNextEight = false;
								} else {
									m_AccompMidiNoteList.Add( new AccompMidiNote( nLowNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowNoteIndex, nStepTime ) );
								}
								break;

							case 2:
							case 4:
							case 6:
								// Slot 6 occurs only in QuadrupleTime, because 6 slots per bar cap
								// the counter at 5.
								if( nCounter == 6 ) {
									// The draw comes before IsBegin is checked, so the generator
									// advances at the chord's beginning too.
									int nFnoiseNext = accompFnoise.Next();
									switch( nFnoiseNext ) {
										case 7:
										case 8:
										case 9:
											int n3rdInversionNoteIndex = GetChordNoteIndex( nLowNoteIndex + 3, 1 );
											// At the beginning only the plain two-note stack is
											// added. This break leaves just the inner switch, and
											// IsNextEight stays as it was.
											if( chordOrderInfo.IsBegin == true ) {
												m_AccompMidiNoteList.Add( new AccompMidiNote( n3rdInversionNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + n3rdInversionNoteIndex, 0, nStepTime ) );
												n3rdInversionNoteIndex = GetChordNoteIndex( n3rdInversionNoteIndex + 3, 1 );
												m_AccompMidiNoteList.Add( new AccompMidiNote( n3rdInversionNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + n3rdInversionNoteIndex, nStepTime ) );
												break;
											}
											// Two more chord notes are stacked over the first,
											// each from the previous index plus 3, and the top one
											// is added before the middle one. On a full half-beat
											// they are staggered by wTimeBase / 4, which is 120 of
											// 240 at wTimeBase 480. A short last step plays them
											// together.
											int n5thInversionNoteIndex = GetChordNoteIndex( n3rdInversionNoteIndex + 3, 1 );
											int nRootNoteIndex = GetChordNoteIndex( n5thInversionNoteIndex + 3, 1 );
											if( nStepTime == (int)wTimeBase / 2 ) {
												int nOffset = (int)wTimeBase / 4;
												m_AccompMidiNoteList.Add( new AccompMidiNote( nRootNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nRootNoteIndex, nOffset, true ) );
												m_AccompMidiNoteList.Add( new AccompMidiNote( n5thInversionNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + n5thInversionNoteIndex, nStepTime - nOffset, true ) );
											} else {
												m_AccompMidiNoteList.Add( new AccompMidiNote( nRootNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nRootNoteIndex, 0, nStepTime, true ) );
												m_AccompMidiNoteList.Add( new AccompMidiNote( n5thInversionNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + n5thInversionNoteIndex, nStepTime, true ) );
											}
											IsNextEight = true;
											break;

										// Draws of 5 or 6 pass 2 instead of 1 for the upper note.
										// Draws of 3 or 4 pass 1, and 0 to 2 add a single note.
										// Any other value adds nothing for this slot.
										case 5:
										case 6:
											int n3rdInversionNoteIndex2 = GetChordNoteIndex( nLowNoteIndex + 3, 1 );
											m_AccompMidiNoteList.Add( new AccompMidiNote( n3rdInversionNoteIndex2, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + n3rdInversionNoteIndex2, 0, nStepTime ) );
											n3rdInversionNoteIndex2 = GetChordNoteIndex( n3rdInversionNoteIndex2 + 3, 2 );
											m_AccompMidiNoteList.Add( new AccompMidiNote( n3rdInversionNoteIndex2, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + n3rdInversionNoteIndex2, nStepTime ) );
											break;

										case 3:
										case 4:
											int n3rdInversionNoteIndex3 = GetChordNoteIndex( nLowNoteIndex + 3, 1 );
											m_AccompMidiNoteList.Add( new AccompMidiNote( n3rdInversionNoteIndex3, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + n3rdInversionNoteIndex3, 0, nStepTime ) );
											n3rdInversionNoteIndex3 = GetChordNoteIndex( n3rdInversionNoteIndex3 + 3, 1 );
											m_AccompMidiNoteList.Add( new AccompMidiNote( n3rdInversionNoteIndex3, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + n3rdInversionNoteIndex3, nStepTime ) );
											break;

										case 0:
										case 1:
										case 2:
											int n3rdInversionNoteIndex4 = GetChordNoteIndex( nLowNoteIndex + 3, 1 );
											m_AccompMidiNoteList.Add( new AccompMidiNote( n3rdInversionNoteIndex4, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + n3rdInversionNoteIndex4, nStepTime ) );
											break;
									}
								} else {
									// Slots 2 and 4 use the same shapes, except that 7 to 9 give
									// the two-note stack looked up with 2 and no off-beat note
									// follows.
									int nFnoiseNext = accompFnoise.Next();
									switch( nFnoiseNext ) {
										case 7:
										case 8:
										case 9:
											int n3rdInversionNoteIndex = GetChordNoteIndex( nLowNoteIndex + 3, 1 );
											m_AccompMidiNoteList.Add( new AccompMidiNote( n3rdInversionNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + n3rdInversionNoteIndex, 0, nStepTime ) );
											n3rdInversionNoteIndex = GetChordNoteIndex( n3rdInversionNoteIndex + 3, 2 );
											m_AccompMidiNoteList.Add( new AccompMidiNote( n3rdInversionNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + n3rdInversionNoteIndex, nStepTime ) );
											break;

										case 3:
										case 4:
										case 5:
										case 6:
											int n3rdInversionNoteIndex2 = GetChordNoteIndex( nLowNoteIndex + 3, 1 );
											m_AccompMidiNoteList.Add( new AccompMidiNote( n3rdInversionNoteIndex2, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + n3rdInversionNoteIndex2, 0, nStepTime ) );
											n3rdInversionNoteIndex2 = GetChordNoteIndex( n3rdInversionNoteIndex2 + 3, 1 );
											m_AccompMidiNoteList.Add( new AccompMidiNote( n3rdInversionNoteIndex2, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + n3rdInversionNoteIndex2, nStepTime ) );
											break;

										case 0:
										case 1:
										case 2:
											int n3rdInversionNoteIndex4 = GetChordNoteIndex( nLowNoteIndex + 3, 1 );
											m_AccompMidiNoteList.Add( new AccompMidiNote( n3rdInversionNoteIndex4, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + n3rdInversionNoteIndex4, nStepTime ) );
											break;
									}
								}
								break;
						}

						++nPlayingCounter;
					} catch( ArgumentOutOfRangeException ) {
						// Steps i back so the same time is replayed from slot 0, and keeps the
						// failed slot so that case 0 can restore it.
						i -= (int)wTimeBase / 2;
						nStoredResetCounter = nPlayingCounter;
						nPlayingCounter = 0;

					}
				}
			} catch( UserExceptionClassLibrary.UserException e ) {
				// Code 0 for a missing chord leaves the message empty; only negative codes carry
				// the exception's message.
				if( ( nRet = e.Code ) < 0 ) {
					strErrorMsg = e.Message;
				}
			} catch( Exception e ) {
				// Other errors return -1 with a fixed prefix plus the exception text and set
				// m_nBaseMidiNoteNo to -1.
				nRet = -1;
				strErrorMsg = "伴奏データを生成中にエラーが発生しました。" + e.Message;
				m_nBaseMidiNoteNo = -1;
			}

			return nRet;
		}

		/// <summary>
		/// Adds one bass note per bar, counted from the item's start rather than from Tick, with no
		/// note 12 above.
		/// </summary>
		protected override int CreateBaseMidiNotes( ChordOrderInfo chordOrderInfo, ushort wTimeBase, ref FnoiseClassLibrary.Fnoise accompFnoise, out string strErrorMsg ) {
			int nRet = 1;
			strErrorMsg = string.Empty;
			try {
				if( m_Chord == null ) {
					throw new UserExceptionClassLibrary.UserException( 0 );
				}

				m_AccompMidiNoteList = new System.Collections.Generic.List<AccompMidiNote>();

				int nCounterMax = ( m_MusicalTime == MusicalTime.QuadrupleTime ? 8 : 6 );
				int nCounter = 0;

				for( int i = 0; i < (int)m_dwDeltaTime; i += (int)wTimeBase / 2 ) {
					if( nCounter % nCounterMax == 0 ) {
						int nLowestNoteIndex = this.GetLowestNoteIndexInLastAccompChordItem();
						int nBaseMidiNoteNumberIndex;
						if( nLowestNoteIndex >= 0 ) {
							nBaseMidiNoteNumberIndex = this.GetNearestBaseNoteIndex( nLowestNoteIndex );
						} else {
							nBaseMidiNoteNumberIndex = m_nBaseNoteIndex;
						}

						// Uses a whole bar or the rest of the span: wTimeBase 480 in QuadrupleTime
						// over 2400 ticks gives 1920, then 480 at counter 8.
						int nStepTime = ( nCounter * ( wTimeBase / 2 ) ) + ( nCounterMax * ( wTimeBase / 2 ) ) <= m_dwDeltaTime ? nCounterMax * ( (int)wTimeBase / 2 ) : (int)m_dwDeltaTime - ( nCounter * ( (int)wTimeBase / 2 ) );
						m_AccompMidiNoteList.Add( new AccompMidiNote( nBaseMidiNoteNumberIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBaseMidiNoteNumberIndex, nStepTime ) );
					}

					++nCounter;
				}
			} catch( UserExceptionClassLibrary.UserException e ) {
				if( ( nRet = e.Code ) < 0 ) {
					strErrorMsg = e.Message;
				}
			} catch( Exception e ) {
				nRet = -1;
				strErrorMsg = "伴奏データを生成中にエラーが発生しました。" + e.Message;
				m_nBaseMidiNoteNo = -1;
			}

			return nRet;
		}

	}

}

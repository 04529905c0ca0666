/*
 * Builds the note lists for one chord span in a 16-beat pops accompaniment: CreateAccompMidiNotes
 * lays out three-note chord voicings, and CreateBaseMidiNotes picks one of two bass figures. Each
 * generator walks m_dwDeltaTime in slots of wTimeBase / 2 and maps each slot to a phase in an
 * 8-slot cycle for QuadrupleTime or a 6-slot cycle otherwise. For each phase it appends notes,
 * appends a rest, or lengthens notes it already appended. The chord generator and bass Pattern1
 * take their starting phase from chordOrderInfo.Tick, and they redo a slot as phase 0 when a phase
 * needs earlier notes that are not yet in the list. Every random choice comes from the
 * accompFnoise passed by ref, so each Next call shifts the draws that follow. Errors come back as
 * the int result and strErrorMsg rather than as exceptions.
 */
using System;
using System.Collections.Generic;
using FnoiseClassLibrary;
using ChordClassLibrary;
using UserExceptionClassLibrary;

namespace AccompClassLibrary
{
    /// <summary>
    /// ポップス２用伴奏コードクラス
    /// </summary>
	public class AccompChordItem16BeatPops2 : AccompChordItem
	{
		/// <summary>
		/// Parses the chord text into a Chord and then runs the Chord-based constructor.
		/// </summary>
		public AccompChordItem16BeatPops2(string strChord, int nChannelNo, uint dwDeltaTime, int nVelocity, AccompChordItem lastAccompChordItem)
			: this(new Chord(strChord), nChannelNo, dwDeltaTime, nVelocity, lastAccompChordItem)
		{
		}

		public AccompChordItem16BeatPops2(Chord chord, int nChannelNo, uint dwDeltaTime, int nVelocity, AccompChordItem lastAccompChordItem)
			: base(chord, nChannelNo, dwDeltaTime, nVelocity, lastAccompChordItem)
		{
		}

		/// <summary>
		/// Leaves all setup to the base parameterless constructor. CreateAccompChordItem uses no
		/// instance state, so it can be called on an item made this way.
		/// </summary>
		public AccompChordItem16BeatPops2()
			: base()
		{
		}
		
        /// <summary>
        /// Returning this type means a caller that holds only the base type still creates items
        /// that use this file's patterns.
        /// </summary>
        public override AccompChordItem CreateAccompChordItem(Chord chord, int nChannelNo, uint dwDeltaTime, int nVelocity, AccompChordItem lastAccompChordItem)
        {
			return new AccompChordItem16BeatPops2(chord, nChannelNo, dwDeltaTime, nVelocity, lastAccompChordItem);
        }
		
        /// <summary>
        /// Returns 1 on success, 0 when no chord is set, and -1 on any other exception; the voicing
        /// is left in m_AccompMidiNoteList.
        /// </summary>
        protected override int CreateAccompMidiNotes(ChordOrderInfo	chordOrderInfo, ushort wTimeBase, ref Fnoise accompFnoise, out string strErrorMsg)
        {
			int nResult = 1;	// 正常終了

			strErrorMsg = String.Empty;

			try
			{
				// UserException(0) is caught below and makes the result 0. Because 0 is not
				// negative, strErrorMsg stays empty.
				if (m_Chord == null)	// 伴奏コードが設定されていなかった場合
				{
					throw new UserException(0);	// エラー：コードが設定されていない
				}
				
				// A fresh list is created on every call, so notes from any earlier call on this
				// item are dropped from the field.
				m_AccompMidiNoteList = new List<AccompMidiNote>();

				// The cycle is one bar in ticks. For example, with wTimeBase 480 in QuadrupleTime
				// the cycle is 480 * 4 = 1920.
				int nRegularPatternCycle = wTimeBase * ((m_MusicalTime == MusicalTime.QuadrupleTime) ? 4 : 3);	// 規則的なパターンの周期
				// The phase is the slot index within the bar. For example, Tick 2400 gives 2400 %
				// 1920 = 480, and 480 / 240 gives phase 2.
				int nPatternPhase = (int)(chordOrderInfo.Tick % (uint)nRegularPatternCycle) / (wTimeBase / 2);	// 規則的なパターンの位相
				int nPatternPhase_Saved = -1;	// 周期の途中でコードを変化させるときに、元のパターンの位相を保存しておく
				int nFirstNoteIndex = -1;	// 最初に鳴らす音のインデックス
				
				// 非和音構成音を含むコードかどうかを判定する
				if (IsSus4 || IsLastChordSus4)	// コードにSus4が含まれる、または前回のコードにSus4が含まれるとき
				{
					// For a Sus4 chord, or one that follows a Sus4 chord, the first slot always
					// plays the case 0 chord; case 0 then puts the saved phase back.
					nPatternPhase_Saved = nPatternPhase;	// 元のパターンの位相を保存しておく
					nPatternPhase = 0;	// 規則的なパターンの第１位相(0,1,2)を適用する
				}

				// 前回の伴奏コード範囲内に最低音が含まれるかどうか調べる
				int nIndex = GetLowestNoteIndexInLastAccompChordItem();
				// A negative index from the lookup means it found nothing, so the lowest note is
				// searched instead, starting one index above m_nBaseNoteIndex and checking three
				// indices.
				if (nIndex >= 0)	// 最低音が含まれる場合
				{
					// 最低音に近い音のインデックスを取得する
					nFirstNoteIndex = GetNearestNoteIndex(nIndex);
				}
				else
				{
					// ベース音のノートインデックスから最低音となるインデックスを取得する
					nFirstNoteIndex = GetLowestNoteIndex((m_nBaseNoteIndex + 1), 3);	// ベース音の次のインデックスから３つの順に調べる
				}
				
				// The last slot may be short. For example, with m_dwDeltaTime 1000 and wTimeBase
				// 480, slots start at 0, 240, 480, 720 and 960, and the last has nTime2 = 40.
				for (int nTime = 0; nTime < (int)m_dwDeltaTime; nTime += (wTimeBase / 2))
				{
					int nTime2 = (((int)m_dwDeltaTime - nTime) >= (wTimeBase / 2)) ? (wTimeBase / 2) : ((int)m_dwDeltaTime - nTime);

					try
					{
						// Outside QuadrupleTime the modulus is 6, so cases 6 and 7 are never
						// reached.
						int nPhase = (nPatternPhase % ((m_MusicalTime == MusicalTime.QuadrupleTime) ? 8 : 6));
						switch (nPhase)
						{
                            // Each note after the first is found by searching up from 3 indices
                            // above the previous note. The first two notes get a 0 argument and
                            // only the third gets the slot time, so the three form one chord.
                            case 0: // (2拍目)1拍目　付点４分音符
								// コード構成音１
								m_AccompMidiNoteList.Add(new AccompMidiNote(nFirstNoteIndex, nFirstNoteIndex + 36, 0, nTime2));
								
								// コード構成音２
								nIndex = GetChordNoteIndex((nFirstNoteIndex + 3), 1);	// ３半音上から１つ目のコード構成音(第１構成音)
								m_AccompMidiNoteList.Add(new AccompMidiNote(nIndex, nIndex + 36, 0, nTime2));

								// コード構成音３
								nIndex = GetChordNoteIndex((nIndex + 3), 1);	// ３半音上から１つ目のコード構成音(第１構成音)
								m_AccompMidiNoteList.Add(new AccompMidiNote(nIndex, nIndex + 36, nTime2));

								// 非和音構成音を含むコードだった場合は元のパターンの位相を適用する
								if (nPatternPhase_Saved >= 0)
								{
									// nPatternPhase++ below turns the saved phase into saved + 1,
									// which lines up with the next slot. For example, if phase 2
									// was saved, slot 2 plays case 0 and slot 3 plays case 3.
									nPatternPhase = nPatternPhase_Saved;	// 周期の途中でコードを変化させるときの元のパターンの位相
									nPatternPhase_Saved = -1;
								}
								break;

							case 1:	// 2.5～3拍(8分×1)
								// Only a full-length slot is split. With wTimeBase 480, the
								// previous chord is held 120 ticks longer and a new chord takes
								// the remaining 240 - 120 = 120 ticks.
								if (nTime2 == (wTimeBase / 2))	// ２拍目(４拍目)
								{
									int nTimeHalfOfBase = wTimeBase / 4;	// 拍の半分の時間

									// 直前の3音の音符のゲートタイムを拍の半分だけ伸ばす
									m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 3].GateTime += nTimeHalfOfBase;	// もう二つ前のAccompMidiNoteの鳴らしている時間を拡張
									// The gate of all three notes grows, but the step of only the
									// last one does, so the new chord starts after the added time.
									// If fewer than three notes exist, the indexer throws and the
									// slot is redone as phase 0.
									m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 2].GateTime += nTimeHalfOfBase;	// 一つ前のAccompMidiNoteの鳴らしている時間を拡張
									m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nTimeHalfOfBase;	// 最後のAccompMidiNoteの鳴らしている時間を拡張
									m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nTimeHalfOfBase;	// 最後のAccompMidiNoteのステップタイム(次に発音が始まるまでの時間)を拡張

									m_AccompMidiNoteList.Add(new AccompMidiNote(nFirstNoteIndex, nFirstNoteIndex + 36, 0, nTime2 - nTimeHalfOfBase));

									// コード構成音２
									nIndex = GetChordNoteIndex((nFirstNoteIndex + 3), 1);	// ３半音上から１つ目のコード構成音(第１構成音)
									m_AccompMidiNoteList.Add(new AccompMidiNote(nIndex, nIndex + 36, 0, nTime2 - nTimeHalfOfBase));

									// コード構成音３
									nIndex = GetChordNoteIndex((nIndex + 3), 1);	// ３半音上から１つ目のコード構成音(第１構成音)
									m_AccompMidiNoteList.Add(new AccompMidiNote(nIndex, nIndex + 36, nTime2 - nTimeHalfOfBase));
								}
								else	// 一般的な2拍目(1拍目の８分裏)
								{
									m_AccompMidiNoteList.Add(new AccompMidiNote(nFirstNoteIndex, nFirstNoteIndex + 36, 0, nTime2));

									// コード構成音２
									nIndex = GetChordNoteIndex((nFirstNoteIndex + 3), 1);	// ３半音上から１つ目のコード構成音(第１構成音)
									m_AccompMidiNoteList.Add(new AccompMidiNote(nIndex, nIndex + 36, 0, nTime2));

									// コード構成音３
									nIndex = GetChordNoteIndex((nIndex + 3), 1);	// ３半音上から１つ目のコード構成音(第１構成音)
									m_AccompMidiNoteList.Add(new AccompMidiNote(nIndex, nIndex + 36, nTime2));
								}
								break;

							case 2:	// 3拍(４分×1)
								// A rest entry, marked by -1 indices, fills the whole slot.
								m_AccompMidiNoteList.Add(new AccompMidiNote(-1, -1, nTime2));	// 休符!
								break;

							case 3:	// 3.5拍目　表裏裏
								{
									// コード構成音１
									m_AccompMidiNoteList.Add(new AccompMidiNote(nFirstNoteIndex, nFirstNoteIndex + 36, 0, nTime2));
									
									// コード構成音２
									nIndex = GetChordNoteIndex((nFirstNoteIndex + 3), 1);	// ３半音上から１つ目のコード構成音(第１構成音)
									m_AccompMidiNoteList.Add(new AccompMidiNote(nIndex, nIndex + 36, 0, nTime2));

									// コード構成音３
									int nRandom = accompFnoise.Next();
									// A draw from 3 to 6 takes the first chord note above, and any
									// other value takes the second. Cases 3, 4 and 6 each take one
									// draw per chord they add.
									nIndex = GetChordNoteIndex((nIndex + 3), ((nRandom >= 3 && nRandom <= 6) ? 1 : 2));	// ３半音上から１つ目、もしくは２つ目のコード構成音(第２構成音)
									m_AccompMidiNoteList.Add(new AccompMidiNote(nIndex, nIndex + 36, nTime2));
								}
								break;

							case 4:	// 4拍目(1拍目の８分裏)
								if (nTime2 == (wTimeBase / 2))	// ４拍目の場合
								{
									int nTimeHalfOfBase = wTimeBase / 4;	// 拍の半分の時間

									// Unlike case 1, this case checks the count. With fewer than
									// three notes it adds a rest of wTimeBase / 4 in place of
									// extending the chord, so the new chord still starts in the
									// second half of the slot.
									if (m_AccompMidiNoteList.Count >= 3)
									{
										// 直前の3音の音符のゲートタイムを拍の半分だけ伸ばす
										m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 3].GateTime += nTimeHalfOfBase;	// もう二つ前のAccompMidiNoteの鳴らしている時間を拡張
										m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 2].GateTime += nTimeHalfOfBase;	// 一つ前のAccompMidiNoteの鳴らしている時間を拡張
										m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nTimeHalfOfBase;	// 最後のAccompMidiNoteの鳴らしている時間を拡張
										m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nTimeHalfOfBase;	// 最後のAccompMidiNoteのステップタイム(次に発音が始まるまでの時間)を拡張
									}
									else
									{
										m_AccompMidiNoteList.Add(new AccompMidiNote(-1, -1, nTimeHalfOfBase));	// 休符!
									}

									m_AccompMidiNoteList.Add(new AccompMidiNote(nFirstNoteIndex, nFirstNoteIndex + 36, 0, nTime2 - nTimeHalfOfBase));

									// コード構成音２
									nIndex = GetChordNoteIndex((nFirstNoteIndex + 3), 1);	// ３半音上から１つ目のコード構成音(第１構成音)
									m_AccompMidiNoteList.Add(new AccompMidiNote(nIndex, nIndex + 36, 0, nTime2 - nTimeHalfOfBase));

									// コード構成音３
									int nRandom = accompFnoise.Next();
									nIndex = GetChordNoteIndex((nIndex + 3), ((nRandom >= 3 && nRandom <= 6) ? 1 : 2));	// ３半音上から１つ目、もしくは２つ目のコード構成音(第２構成音)
									m_AccompMidiNoteList.Add(new AccompMidiNote(nIndex, nIndex + 36, nTime2 - nTimeHalfOfBase));
								}
								else	// 一般的な4拍目
								{
									m_AccompMidiNoteList.Add(new AccompMidiNote(nFirstNoteIndex, nFirstNoteIndex + 36, 0, nTime2));

									// コード構成音２
									nIndex = GetChordNoteIndex((nFirstNoteIndex + 3), 1);	// ３半音上から１つ目のコード構成音(第１構成音)
									m_AccompMidiNoteList.Add(new AccompMidiNote(nIndex, nIndex + 36, 0, nTime2));

									// コード構成音３
									int nRandom = accompFnoise.Next();
									nIndex = GetChordNoteIndex((nIndex + 3), ((nRandom >= 3 && nRandom <= 6) ? 1 : 2));	// ３半音上から１つ目、もしくは２つ目のコード構成音(第２構成音)
									m_AccompMidiNoteList.Add(new AccompMidiNote(nIndex, nIndex + 36, nTime2));
								}
								break;

							case 5:	// 4.5拍目(2拍目の８分裏)
								m_AccompMidiNoteList.Add(new AccompMidiNote(-1, -1, nTime2));	// 休符!
								break;

							case 6:	// 5拍目　表裏裏
								{
									// コード構成音１
									m_AccompMidiNoteList.Add(new AccompMidiNote(nFirstNoteIndex, nFirstNoteIndex + 36, 0, nTime2));
									
									// コード構成音２
									nIndex = GetChordNoteIndex((nFirstNoteIndex + 3), 1);	// ３半音上から１つ目のコード構成音(第１構成音)
									m_AccompMidiNoteList.Add(new AccompMidiNote(nIndex, nIndex + 36, 0, nTime2));

									// コード構成音３
									int nRandom = accompFnoise.Next();
									nIndex = GetChordNoteIndex((nIndex + 3), ((nRandom >= 3 && nRandom <= 6) ? 1 : 2));	// ３半音上から１つ目、もしくは２つ目のコード構成音(第２構成音)
									m_AccompMidiNoteList.Add(new AccompMidiNote(nIndex, nIndex + 36, nTime2));
								}
								break;

							case 7:	// 5.5～6拍(8分×1)
								// 直前の３音の音符のゲートタイムを1小節の終わりまで伸ばす！
								m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 3].GateTime += nTime2;	// もう二つ前のAccompMidiNoteの鳴らしている時間を拡張
								m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 2].GateTime += nTime2;	// 一つ前のAccompMidiNoteの鳴らしている時間を拡張
								m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nTime2;	// 最後のAccompMidiNoteの鳴らしている時間を拡張
								m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nTime2;	// 最後のAccompMidiNoteのステップタイム(次に発音が始まるまでの時間)を拡張
								break;
						}

						// The phase advances only when the slot finished; the catch below resets
						// it to 0 instead.
						nPatternPhase++;
					}
					catch (System.ArgumentOutOfRangeException)	// チャンネルノートリストの追加で時間オーバーした場合
					{
						// 和音の変化か小節線までの書式上の発音時間が足りないので、今回追加しようとしていた構成音をキャンセルして、次の小節で追加する
						nTime -= (wTimeBase / 2);
						// An ArgumentOutOfRangeException from a List indexer, such as Count - 3 on
						// a short list, lands here. Pulling nTime back one slot means the loop
						// step retries the same slot as phase 0, and case 0 later puts the saved
						// phase back.
						nPatternPhase_Saved = nPatternPhase;
						nPatternPhase = 0;
					}
				}
			}
			catch (UserException ue)
			{
				// A code of zero or above is returned with no message. Only a negative code also
				// copies the exception text.
				if ((nResult = ue.Code) < 0)
				{
					strErrorMsg = ue.Message;
				}
			}
			catch (Exception ex)
			{
				// The notes added before the failure stay in m_AccompMidiNoteList. Only
				// m_nBaseMidiNoteNo is set to -1.
				nResult = -1;
				strErrorMsg = "伴奏データを生成中にエラーが発生しました。" + ex.Message;

				// エラーなので伴奏データは無効にする
				m_nBaseMidiNoteNo = -1;
			}

			return nResult;
		}
		
        protected override int CreateBaseMidiNotes(ChordOrderInfo chordOrderInfo, ushort wTimeBase, ref Fnoise accompFnoise, out string strErrorMsg)
        {
			// This takes one draw before the chosen pattern makes any draws of its own. A value
			// from 3 to 7 picks Pattern1, and any other value picks Pattern0.
			int nRandom = accompFnoise.Next();

			if (nRandom >= 3 && nRandom <= 7)	// Pattern 1
			{
				return CreateBaseMidiNotesPattern1(chordOrderInfo, wTimeBase, ref accompFnoise, out strErrorMsg);
			}
			else	// Pattern 0
			{
				return CreateBaseMidiNotesPattern0(chordOrderInfo, wTimeBase, ref accompFnoise, out strErrorMsg);
			}
        }
		
        /// <summary>
        /// Builds a bass figure from the base note and its octave, always starting at phase 0. It
        /// has no retry path, so an indexer exception goes straight to the outer catch and gives
        /// -1.
        /// </summary>
        int CreateBaseMidiNotesPattern0(ChordOrderInfo	chordOrderInfo, ushort wTimeBase, ref Fnoise accompFnoise, out string strErrorMsg)
		{
			int nResult = 1;	// 正常終了

			strErrorMsg = String.Empty;

			try
			{
				if (m_Chord == null)	// 伴奏コードが設定されていなかった場合
				{
					throw new UserException(0);	// エラー：コードが設定されていない
				}
				
				m_AccompMidiNoteList = new List<AccompMidiNote>();

				// chordOrderInfo.Tick is not used here, so the figure always starts from its first
				// phase whatever the chord's position in the bar.
				int nPatternPhase = 0;	// 規則的なパターンの位相
				int nIndex = -1;
				int nNoteIndex = -1;

				// 前回の伴奏コード範囲内に最低音が含まれるかどうか調べる
				nIndex = GetLowestNoteIndexInLastAccompChordItem();
				if (nIndex >= 0)	// 最低音が含まれる場合
				{
					// When no lowest note is found in the last item, the base note itself is used.
					nNoteIndex = GetNearestBaseNoteIndex(nIndex);	// 最低音に近い音のインデックスを取得する
				}
				else
				{
					nNoteIndex = m_nBaseNoteIndex;	// ベース音を使う
				}

				// RoundBaseNoteIndex keeps the raised index from nNoteIndex + 12 in its allowed
				// range.
				int nNoteIndex2 = RoundBaseNoteIndex((nNoteIndex + 12));	// １オクターブ上
				
				for (int nTime = 0; nTime < (int)m_dwDeltaTime; nPatternPhase++, nTime += (wTimeBase / 2))
				{
					int nTime2 = (((int)m_dwDeltaTime - nTime) >= (wTimeBase / 2)) ? (wTimeBase / 2) : ((int)m_dwDeltaTime - nTime);
					int nPhase1 = nPatternPhase % ((m_MusicalTime == MusicalTime.QuadrupleTime) ? 8 : 6);
					switch (nPhase1)
					{
						case 0:	// (2拍目) 1拍目　付点４分音符
							// Only the very first slot adds the octave note alongside the base
							// note. Later cycles, at phase 8 or 16, add the base note alone.
							if (nPatternPhase == 0)
							{
								m_AccompMidiNoteList.Add(new AccompMidiNote(nNoteIndex2, nNoteIndex2 + 36, 0, nTime2));
							}

							// ベース音
							m_AccompMidiNoteList.Add(new AccompMidiNote(nNoteIndex, nNoteIndex + 36, nTime2));
							break;

						case 1:	// 2.5拍目(8分×1)
							// Count - 2 is the octave note that case 0 added on the first pass. In
							// later cycles it belongs to an earlier note, so it is left alone.
							if (nPatternPhase == 1)
							{
								m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 2].GateTime += nTime2;	// 前回のAccompMidiNoteの鳴らしている時間を拡張
							}

							// 直前の２音の音符のゲートタイムを現在のnTime2だけ伸ばす！
							m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nTime2;	// 最後のAccompMidiNoteの鳴らしている時間を拡張
							m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nTime2;	// 最後のAccompMidiNoteのステップタイム(次に発音が始まるまでの時間)を拡張
							break;

						case 2:	// 3拍目(4分×1)
							// ベース音
							m_AccompMidiNoteList.Add(new AccompMidiNote(nNoteIndex, nNoteIndex + 36, nTime2));
							break;

						case 3:	// 3.5拍目(表裏裏)
							// １オクターブ上の音
							m_AccompMidiNoteList.Add(new AccompMidiNote(nNoteIndex2, nNoteIndex2 + 36, nTime2));

							break;
							
						case 4:	// 4拍目(1拍目の８分裏)
							// When the list is empty, a rest of the slot's length keeps the
							// timing.
							if (m_AccompMidiNoteList.Count >= 1)	// 直前に追加した音が存在する場合
							{
								// 直前の音のゲートタイムを現在のnTime2だけ伸ばす！
								m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nTime2;	// 最後のAccompMidiNoteの鳴らしている時間を拡張
								m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nTime2;	// 最後のAccompMidiNoteのステップタイム(次に発音が始まるまでの時間)を拡張
							}
							else	// 存在しない場合
							{
								m_AccompMidiNoteList.Add(new AccompMidiNote(-1, -1, nTime2));	// 休符!
							}
							break;
						
						case 5:	// 4.5拍(2拍目の８分裏)
							// In a full slot the octave note sounds for wTimeBase / 4 and the base
							// note follows for the rest. For example, with wTimeBase 480 that is
							// 120 ticks and then 120 ticks. A short slot sounds both notes
							// together.
							if (nTime2 == (wTimeBase / 2))	// ４拍目の場合
							{
								int nTimeHalfOfBase = wTimeBase / 4;	// 拍の半分の時間

								// １オクターブ上の音
								m_AccompMidiNoteList.Add(new AccompMidiNote(nNoteIndex2, nNoteIndex2 + 36, nTimeHalfOfBase));
	
								// ベース音
								m_AccompMidiNoteList.Add(new AccompMidiNote(nNoteIndex, nNoteIndex + 36, nTime2 - nTimeHalfOfBase));
							}
							else	// 一般的な4拍目
							{
								// １オクターブ上の音
								m_AccompMidiNoteList.Add(new AccompMidiNote(nNoteIndex2, nNoteIndex2 + 36, 0, nTime2));

								// ベース音
								m_AccompMidiNoteList.Add(new AccompMidiNote(nNoteIndex, nNoteIndex + 36, nTime2));
							}
							break;

						case 6:	// 5拍目(表裏裏)
							// 直前の音のゲートタイムを現在のnTime2だけ伸ばす！
							m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nTime2;	// 最後のAccompMidiNoteの鳴らしている時間を拡張
							m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nTime2;	// 最後のAccompMidiNoteのステップタイム(次に発音が始まるまでの時間)を拡張
							break;

						case 7:	// 5.5拍目(8分×1)
							// ベース音
							m_AccompMidiNoteList.Add(new AccompMidiNote(nNoteIndex, nNoteIndex + 36, nTime2));
							break;
					}
				}
			}
			catch (UserException ue)
			{
				if ((nResult = ue.Code) < 0)
				{
					strErrorMsg = ue.Message;
				}
			}
			catch (Exception ex)
			{
				nResult = -1;
				strErrorMsg = "伴奏データを生成中にエラーが発生しました。" + ex.Message;

				// エラーなので伴奏データは無効にする
				m_nBaseMidiNoteNo = -1;
			}

			return nResult;
		}

        /// <summary>
        /// Plays the base note and its octave together on most beats, starting at the chord's phase
        /// in the bar. It uses the same retry-as-phase-0 scheme as the chord generator.
        /// </summary>
        int CreateBaseMidiNotesPattern1(ChordOrderInfo chordOrderInfo, ushort wTimeBase, ref Fnoise accompFnoise, out string strErrorMsg)
        {
			int nResult = 1;	// 正常終了

			strErrorMsg = String.Empty;

			try
			{
				if (m_Chord == null)	// 伴奏コードが設定されていなかった場合
				{
					throw new UserException(0);	// エラー：コードが設定されていない
				}
				
				m_AccompMidiNoteList = new List<AccompMidiNote>();
				
				int nRegularPatternCycle = wTimeBase * ((m_MusicalTime == MusicalTime.QuadrupleTime) ? 4 : 3);	// 規則的なパターンの周期
				// This uses the same slot-in-bar phase as the chord generator. For example, Tick
				// 2400 with wTimeBase 480 in QuadrupleTime gives phase 2.
				int nPatternPhase = (int)(chordOrderInfo.Tick % (uint)nRegularPatternCycle) / (wTimeBase / 2);	// 規則的なパターンの位相
				int nPatternPhase_Saved = -1;	// 周期の途中でコードを変化させるときに、元のパターンの位相を保存しておく
				int nIndex = -1;
				int nNoteIndex = -1;

				// 前回の伴奏コード範囲内に最低音が含まれるかどうか調べる
				nIndex = GetLowestNoteIndexInLastAccompChordItem();
				if (nIndex >= 0)	// 最低音が含まれる場合
				{
					nNoteIndex = GetNearestBaseNoteIndex(nIndex);	// 最低音に近い音のインデックスを取得する
				}
				else
				{
					nNoteIndex = m_nBaseNoteIndex;	// ベース音を使う
				}

				int nNoteIndex2 = RoundBaseNoteIndex((nNoteIndex + 12));	// １オクターブ上
				
				for (int nTime = 0; nTime < (int)m_dwDeltaTime; nTime += (wTimeBase / 2))
				{
					int nTime2 = (((int)m_dwDeltaTime - nTime) >= (wTimeBase / 2)) ? (wTimeBase / 2) : ((int)m_dwDeltaTime - nTime);

					try
					{
						int nPhase = (nPatternPhase % ((m_MusicalTime == MusicalTime.QuadrupleTime) ? 8 : 6));
						switch (nPhase)
						{
							case 0:	// 1拍目
								// ベース音(拍頭)
								m_AccompMidiNoteList.Add(new AccompMidiNote(nNoteIndex, nNoteIndex + 36, 0, nTime2));
								
								// １オクターブ上の音
								m_AccompMidiNoteList.Add(new AccompMidiNote(nNoteIndex2, nNoteIndex2 + 36, nTime2));
								
								// A phase saved by the catch below is put back here. After the
								// increment, the next slot resumes in step with its position in
								// the bar.
								if (nPatternPhase_Saved >= 0)	// 周期の途中でコードを変化させた場合
								{
									nPatternPhase = nPatternPhase_Saved;	// 周期の途中でコードを変化させるときの元のパターンの位相
									nPatternPhase_Saved = -1;
								}
								break;

							case 1:	// 2拍目(2拍目任意タイミング)
								{
									// 直前の音のゲートタイムを現在のnTime2だけ伸ばす！
									m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 2].GateTime += nTime2;		// ベース音のAccompMidiNoteの鳴らしている時間を拡張
									m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nTime2;		// １オクターブ上の音のAccompMidiNoteの鳴らしている時間を拡張
									m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nTime2;		// １オクターブ上の音のAccompMidiNoteのステップタイム(次に発音が始まるまでの時間)を拡張
								}
								break;

							case 2:	// 2.5拍目(8分ウラ)
								// ベース音(拍頭)
								m_AccompMidiNoteList.Add(new AccompMidiNote(nNoteIndex, nNoteIndex + 36, 0, nTime2));
								
								// １オクターブ上の音(拍頭)
								m_AccompMidiNoteList.Add(new AccompMidiNote(nNoteIndex2, nNoteIndex2 + 36, nTime2));
								break;

							case 3:	// 3拍目
								// 直前のベース音の音符のゲートタイムを現在のnTime2だけ伸ばす！
								m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 2].GateTime += nTime2;		// ベース音のAccompMidiNoteの鳴らしている時間を拡張
								m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nTime2;		// １オクターブ上の音のAccompMidiNoteの鳴らしている時間を拡張
								m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nTime2;		// １オクターブ上の音のAccompMidiNoteのステップタイム(次に発音が始まるまでの時間)を拡張
								break;

							case 4:	// 3.5拍目(表裏裏)
								// ベース音(拍頭)
								m_AccompMidiNoteList.Add(new AccompMidiNote(nNoteIndex, nNoteIndex + 36, 0, nTime2));
								
								// １オクターブ上の音(拍頭)
								m_AccompMidiNoteList.Add(new AccompMidiNote(nNoteIndex2, nNoteIndex2 + 36, nTime2));
								break;

							case 5:	// 4拍目(8分ウラ)
								// In a full slot the last pair is held for wTimeBase / 4 more
								// ticks, and a new pair takes the rest. For example, with
								// wTimeBase 480 the pair is held 120 ticks longer and the new pair
								// sounds for 120. This needs a pair already in the list.
								if (nTime2 == (wTimeBase / 2))	// ４拍目の場合
								{
									int nTimeHalfOfBase = wTimeBase / 4;	// 拍の半分の時間

									m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 2].GateTime += nTimeHalfOfBase;	// ベース音のAccompMidiNoteの鳴らしている時間を拡張
									m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nTimeHalfOfBase;	// １オクターブ上の音のAccompMidiNoteの鳴らしている時間を拡張
									m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nTimeHalfOfBase;	// １オクターブ上の音のAccompMidiNoteのステップタイム(次に発音が始まるまでの時間)を拡張

									m_AccompMidiNoteList.Add(new AccompMidiNote(nNoteIndex, nNoteIndex + 36, 0, nTime2 - nTimeHalfOfBase));

									m_AccompMidiNoteList.Add(new AccompMidiNote(nNoteIndex2, nNoteIndex2 + 36, nTime2 - nTimeHalfOfBase));
								}
								else	// 一般的な4拍目
								{
									// ベース音(拍頭)
									m_AccompMidiNoteList.Add(new AccompMidiNote(nNoteIndex, nNoteIndex + 36, 0, nTime2));
								
									// １オクターブ上の音(拍頭)
									m_AccompMidiNoteList.Add(new AccompMidiNote(nNoteIndex2, nNoteIndex2 + 36, nTime2));
								}
								break;

							case 6:	// 4.5拍目
								// 直前のベース音の音符のゲートタイムを現在のnTime2だけ伸ばす！
								m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 2].GateTime += nTime2;		// ベース音のAccompMidiNoteの鳴らしている時間を拡張
								m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nTime2;		// １オクターブ上の音のAccompMidiNoteの鳴らしている時間を拡張
								m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nTime2;		// １オクターブ上の音のAccompMidiNoteのステップタイム(次に発音が始まるまでの時間)を拡張
								break;

							case 7:	// 5拍目(表裏裏)
								// ベース音(拍頭)
								m_AccompMidiNoteList.Add(new AccompMidiNote(nNoteIndex, nNoteIndex + 36, 0, nTime2));
								
								// １オクターブ上の音(拍頭)
								m_AccompMidiNoteList.Add(new AccompMidiNote(nNoteIndex2, nNoteIndex2 + 36, nTime2));
								break;
						}

						nPatternPhase++;
					}
					catch (System.ArgumentOutOfRangeException)	// チャンネルノートリストの追加で時間オーバーした場合
					{
						// 和音の変化か小節線のまでの書式上の発音時間が足りないので、今回追加しようとしていた構成音をキャンセルして、次の小節で追加する
						nTime -= (wTimeBase / 2);
						// The slot is redone as phase 0, which adds a pair. Case 0 then puts this
						// phase back so that later slots keep their places in the bar.
						nPatternPhase_Saved = nPatternPhase;
						nPatternPhase = 0;
					}
				}
			}
			catch (UserException ue)
			{
				// As with the other generators, a missing chord returns 0 with an empty message,
				// and only negative codes copy the message text.
				if ((nResult = ue.Code) < 0)
				{
					strErrorMsg = ue.Message;
				}
			}
			catch (Exception ex)
			{
				nResult = -1;
				strErrorMsg = "伴奏データを生成中にエラーが発生しました。" + ex.Message;

				// エラーなので伴奏データは無効にする
				m_nBaseMidiNoteNo = -1;
			}

			return nResult;
		}
	}
}

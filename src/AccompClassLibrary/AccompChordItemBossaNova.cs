/*
 * Builds the bossa nova accompaniment and bass for one chord item as AccompMidiNote entries in
 * m_AccompMidiNoteList, which each generator replaces with a new list on every call. The item's
 * m_dwDeltaTime is cut into slots of wTimeBase/2 ticks. Each slot's action is chosen by its
 * position modulo 8 in QuadrupleTime, or modulo 6 for any other MusicalTime value. A slot either
 * appends a stacked chord, whose final entry carries the slot length, or lengthens the chord
 * already at the tail of the list by adding to its GateTime and StepTime. CreateAccompMidiNotes
 * switches between two comping figures on alternate bars. Voicing starts from the previous item's
 * lowest note when one is reported, and every failure comes back as an integer code plus
 * strErrorMsg.
 */
using System;
using System.Collections.Generic;

namespace AccompClassLibrary
{
    /// <summary>
    /// ボサノバ・スタイルのAccompChordItemを表します
    /// </summary>
    public class AccompChordItemBossaNova : AccompChordItem
    {
        /// <summary>
        /// Builds a Chord from strChord and defers to the Chord overload, so both constructors
        /// reach the same base initialisation.
        /// </summary>
        public AccompChordItemBossaNova(string strChord, int nChannelNo, uint dwDeltaTime, int nVelocity, AccompChordItem lastAccompChordItem) :
            this(new ChordClassLibrary.Chord(strChord), nChannelNo, dwDeltaTime, nVelocity, lastAccompChordItem)
        {
        }

        public AccompChordItemBossaNova(ChordClassLibrary.Chord chord, int nChannelNo, uint dwDeltaTime, int nVelocity, AccompChordItem lastAccompChordItem) :
            base(chord, nChannelNo, dwDeltaTime, nVelocity, lastAccompChordItem)
        {
        }

        /// <summary>
        /// Leaves all state to the base parameterless constructor; calling CreateAccompChordItem on
        /// such an instance still yields a fully constructed bossa nova item.
        /// </summary>
        public AccompChordItemBossaNova() :
            base()
        {
        }

        /// <summary>
        /// AccompChordItem を生成します
        /// </summary>
        /// <param name="chord"></param>
        /// <param name="nChannelNo"></param>
        /// <param name="dwDeltaTime"></param>
        /// <param name="nVelocity"></param>
        /// <param name="lastAccompChordItem"></param>
        /// <returns></returns>
        public override AccompChordItem CreateAccompChordItem(ChordClassLibrary.Chord chord, int nChannelNo, uint dwDeltaTime, int nVelocity, AccompChordItem lastAccompChordItem)
        {
            // Returns a new item of this same style, so callers holding only the base type keep
            // producing bossa nova items.
            return new AccompChordItemBossaNova(chord, nChannelNo, dwDeltaTime, nVelocity, lastAccompChordItem);
        }

        /// <summary>
        /// 演奏したい伴奏情報をリストに格納します
        /// </summary>
        /// <param name="chordOrderInfo"></param>
        /// <param name="wTimeBase"></param>
        /// <param name="accompFnoise"></param>
        /// <param name="strErrorMsg"></param>
        /// <returns></returns>
        protected override int CreateAccompMidiNotes(ChordOrderInfo chordOrderInfo, ushort wTimeBase, ref  FnoiseClassLibrary.Fnoise accompFnoise, out string strErrorMsg)
        {
            // One bar in ticks: four beats of wTimeBase in QuadrupleTime, otherwise three; e.g.
            // wTimeBase 480 gives 1920 or 1440.
            int nTick = wTimeBase * ((m_MusicalTime == AccompClassLibrary.MusicalTime.QuadrupleTime) ? 4 : 3);
            // Integer bar number of the chord's start tick. Odd bars use Pattern1, and even bars,
            // bar 0 included, use Pattern0, so the two figures alternate bar by bar. E.g. with a
            // 1920-tick bar, Tick 2000 is bar 1 (Pattern1) and Tick 4000 is bar 2 (Pattern0).
            if (((int)(chordOrderInfo.Tick / nTick) % 2) != 0)
            {
                return this.CreateAccompMidiNotesPattern1(chordOrderInfo, wTimeBase, ref accompFnoise, out strErrorMsg); 
            }
            return this.CreateAccompMidiNotesPattern0(chordOrderInfo, wTimeBase, ref accompFnoise, out strErrorMsg); 
        }

        /// <summary>
        /// 演奏したい伴奏情報をリストに格納します
        /// </summary>
        /// <param name="chordOrderInfo"></param>
        /// <param name="wTimeBase"></param>
        /// <param name="accompFnoise"></param>
        /// <param name="strErrorMsg"></param>
        /// <returns></returns>
        private int CreateAccompMidiNotesPattern0(ChordOrderInfo chordOrderInfo, ushort wTimeBase, ref  FnoiseClassLibrary.Fnoise accompFnoise, out string strErrorMsg)
        {
            // Starts as NoError and is changed only by the outer catch blocks, so NoError on
            // return means the whole slot walk finished.
            int nResult = (int)UserExceptionClassLibrary.UserExceptionKind.NoError;
            int nIndex;
            strErrorMsg = string.Empty;

            try
            {
                // Tested before the list is replaced, so a missing chord leaves the previous
                // m_AccompMidiNoteList untouched and returns the ArgumentNullError code through
                // the UserException catch below.
                if (m_Chord == null)
                {
                    throw new UserExceptionClassLibrary.UserException((int)UserExceptionClassLibrary.UserExceptionKind.ArgumentNullError);
                }
                // A fresh list each call means notes from an earlier generation for this item are
                // discarded, not appended to.
                m_AccompMidiNoteList = new List<AccompMidiNote>();

                int nTick = wTimeBase * ((m_MusicalTime == AccompClassLibrary.MusicalTime.QuadrupleTime) ? 4 : 3);
                // Slot index inside the bar where the chord starts, so the figure follows the bar
                // grid rather than the item start. E.g. wTimeBase 480 in 4/4 with Tick 2160: 2160
                // % 1920 = 240, and 240 / 240 = slot 1.
                int nPatternPosition = (int)(chordOrderInfo.Tick % nTick) / (wTimeBase / 2);    // 現在のパターンのどの分音符の位置にいるか
                // -1 means nothing is parked. Otherwise it holds the slot to resume at after one
                // forced slot-0 chord has been written.
                int nSus4Position = -1;
                int nLowestNoteIndex = -1;

                // 演奏する基準８分音符を示すAccompMidiNoteのリスト要素位置(m_nBaseNoteIndex)を求める
                // sus4確定和音や１拍前がsus4和音の場合、現在と直後で引っ掛かりをなくす
                if (this.IsSus4 || this.IsLastChordSus4)
                {
                    // The real slot is parked and the walk forced to slot 0, so the first thing
                    // written is a full chord. Case 0 then restores the parked slot, and the
                    // increment after the switch continues from the slot after it.
                    nSus4Position = nPatternPosition;
                    nPatternPosition = 0;
                }
                // A non-negative result means the preceding item reports a lowest note, and the
                // new chord is voiced from GetNearestNoteIndex of it. Otherwise the search starts
                // twelve indices above m_nBaseNoteIndex with 1 as the second argument.
                int nLowestNoteIndexInLastAccompChordItem = this.GetLowestNoteIndexInLastAccompChordItem();
                if (nLowestNoteIndexInLastAccompChordItem >= 0)
                {
                    nLowestNoteIndex = this.GetNearestNoteIndex(nLowestNoteIndexInLastAccompChordItem);
                }
                else
                {
                    nLowestNoteIndex = this.GetLowestNoteIndex(m_nBaseNoteIndex + 12, 1);
                }
                

                // σ[x:0 to x:m_dwDeltaTime] 演奏時間取得(m_dwDeltaTime) ※但し分音符時間で分割する
                for (int x = 0; x < m_dwDeltaTime; x += wTimeBase / 2)
                {
                    // Slot length, clipped on the last pass. E.g. m_dwDeltaTime 1000 and wTimeBase
                    // 480 visit x = 0, 240, 480, 720 and 960 with lengths 240, 240, 240, 240 and
                    // 40, which sum to exactly 1000.
                    int nLimitDeltaTime = (int)(m_dwDeltaTime - (x)) >= wTimeBase / 2 ? wTimeBase / 2 : (int)(m_dwDeltaTime - (x));   // ループの最終回をループ条件で満たさないケースへの対応

                    // This inner try serves the lengthening slots: when they index a list that
                    // does not yet hold a chord, the ArgumentOutOfRangeException is caught below
                    // and the same ticks are replayed as slot 0.
                    try
                    {
                        // イメージとしては３拍パターン(m_MusicalTime = 1|2)は◇タイムで４パターン、４拍パターン(m_MusicalTime = 4)は◆タイムで４パターンある
                        // 付加属性が7ならさらに２パターン足したものが１ブロックとなる

                        // 演奏時間でループを続ける(nResult > 0: 正常)
                        switch (nPatternPosition % (m_MusicalTime == AccompClassLibrary.MusicalTime.QuadrupleTime ? 8 : 6))
                        {
                            /*gate time: 0.38 + 0.13 + 0.13 */
                           case 0: //１拍目
                            
                                // 演奏する同時和音(ベース基準４分音符,８分音符,８分音符)を登録する(アクセントつき)
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nLowestNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowestNoteIndex, 0, nLimitDeltaTime));
                                // Each upper voice is looked up by GetChordNoteIndex starting
                                // three indices above the voice beneath it, so the chord stacks
                                // upward from nLowestNoteIndex. The index plus
                                // LOWEST_ACCOMP_MIDI_NOTE_NO is passed as the note number.
                                nIndex = this.GetChordNoteIndex(nLowestNoteIndex + 3, 1);
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nIndex, 0, nLimitDeltaTime));
                                nIndex = this.GetChordNoteIndex(nIndex + 3, 1);
                                // Only the top entry of the stack gets a non-zero third argument,
                                // and the lower voices pass 0 so they share one start. With a
                                // seventh this voice passes 0 too, and the added fourth voice
                                // carries the slot length instead.
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nIndex, ((m_Chord.Seventh) == 0 ? nLimitDeltaTime : 0), nLimitDeltaTime));
                                if (m_Chord.Seventh > 0) // 属性7の場合は４分音符追加
                                {
                                    nIndex = this.GetChordNoteIndex(nIndex + 3, 1);
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nIndex, nLimitDeltaTime));
                                }

                                // Ends a sus4 or retry detour by restoring the parked slot. E.g.
                                // with slot 3 parked, slot 0's chord is written now, and the next
                                // pass runs slot 4.
                                if (nSus4Position >= 0)
                                {
                                    nPatternPosition = nSus4Position;
                                    nSus4Position = -1;
                                }
                                break;

                            // Adds no notes; it holds the chord written at slot 0 for one more
                            // slot, which works only while that chord is still the last three
                            // entries of the list, or the last four with a seventh.
                            case 1: //２拍目

                                // 現在の演奏リストに直前の同時和音の演奏時間を足して辿る
                                // ※リストの追加パスが不鮮明な直接的な処理のため
                                // 　リストの並び順が変わったら正しく動かないことに注意
                                if (((m_AccompMidiNoteList.Count - 4) >= 0) && (m_Chord.Seventh > 0))
                                {
                                    // The fourth-from-last entry belongs to the chord only with a
                                    // seventh. The Count - 4 >= 0 test guards only this index; the
                                    // three lines below throw ArgumentOutOfRangeException on a
                                    // list shorter than three, which sends the slot to the retry
                                    // path.
                                    m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 4].GateTime += (nLimitDeltaTime);
                                }
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 3].GateTime += (nLimitDeltaTime);
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 2].GateTime += (nLimitDeltaTime);
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += (nLimitDeltaTime);
                                // Only the top entry advances the timeline, so only its StepTime
                                // grows. E.g. over two 240-tick slots it reaches 480, and each
                                // voice's gate grows from 240 to 480.
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += (nLimitDeltaTime);

                                break;

                            /*gate time: 0.38 + 0.25 */
                           case 2: //３拍目
                            
                                // Slot 2 writes the same stack as slot 0 but without the sus4
                                // restore; slot 3 then holds it exactly as slot 1 holds slot 0's
                                // chord.
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nLowestNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowestNoteIndex, 0, nLimitDeltaTime));
                                nIndex = this.GetChordNoteIndex(nLowestNoteIndex + 3, 1);
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nIndex, 0, nLimitDeltaTime));
                                nIndex = this.GetChordNoteIndex(nIndex + 3, 1);
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nIndex, ((m_Chord.Seventh) == 0 ? nLimitDeltaTime : 0), nLimitDeltaTime));
                                if (m_Chord.Seventh > 0) // 属性7の場合は４分音符追加
                                {
                                    nIndex = this.GetChordNoteIndex(nIndex + 3, 1);
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nIndex, nLimitDeltaTime));
                                }

                                break;

                            /*gate time: 0.38 + 0.13 + 0.13 */
                           case 3: //４拍目

                                // Identical to slot 1, applied to the chord written at slot 2.
                                if (((m_AccompMidiNoteList.Count - 4) >= 0) && (m_Chord.Seventh > 0))
                                {
                                    m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 4].GateTime += (nLimitDeltaTime);
                                }
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 3].GateTime += (nLimitDeltaTime);
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 2].GateTime += (nLimitDeltaTime);
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += (nLimitDeltaTime);
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += (nLimitDeltaTime);

                                break;

                            /*gate time: 88% */
                           case 4: //５拍目
                            
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nLowestNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowestNoteIndex, 0, nLimitDeltaTime));
                                // One draw per slot sets the density. Below 5 the chord stops at
                                // two voices and the second one carries the slot length; 5 or more
                                // adds the third voice, and a fourth with a seventh.
                                int nRandom = accompFnoise.Next();
                                nIndex = this.GetChordNoteIndex(nLowestNoteIndex + 3, 1);
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nIndex, (nRandom < 5 ? nLimitDeltaTime : 0), nLimitDeltaTime));
                                if (nRandom >= 5)  // 3つの音
                                {
                                    nIndex = this.GetChordNoteIndex(nIndex + 3, 1);
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nIndex, ((m_Chord.Seventh) == 0 ? nLimitDeltaTime : 0), nLimitDeltaTime));
                                    
                                    if (m_Chord.Seventh > 0) // 属性7の場合は４分音符追加
                                    {
                                        nIndex = this.GetChordNoteIndex(nIndex + 3, 1);
                                        m_AccompMidiNoteList.Add(new AccompMidiNote(nIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nIndex, nLimitDeltaTime));
                                    }
                                }

                                break;

                            /*gate time: 0.01 + 0.37 + 0.25 */
                           case 5: //６拍目
                            
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nLowestNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowestNoteIndex, 0, nLimitDeltaTime));
                                // Slot 5 strikes a second randomised chord with its own draw
                                // rather than holding slot 4's chord, so consecutive slots 4 and 5
                                // both sound.
                                nRandom = accompFnoise.Next();
                                nIndex = this.GetChordNoteIndex(nLowestNoteIndex + 3, 1);
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nIndex, (nRandom < 5 ? nLimitDeltaTime : 0), nLimitDeltaTime));
                                if (nRandom >= 5)  // 3つの音
                                {
                                    nIndex = this.GetChordNoteIndex(nIndex + 3, 1);
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nIndex, ((m_Chord.Seventh) == 0 ? nLimitDeltaTime : 0), nLimitDeltaTime));
                                    
                                    if (m_Chord.Seventh > 0) // 属性7の場合は４分音符追加
                                    {
                                        nIndex = this.GetChordNoteIndex(nIndex + 3, 1);
                                        m_AccompMidiNoteList.Add(new AccompMidiNote(nIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nIndex, nLimitDeltaTime));
                                    }
                                }

                                break;

                           // Reached only in QuadrupleTime, since other metres wrap at 6; writes a
                           // one-slot silent entry with -1 as the index and note number.
                           case 6: //７拍目

                                // nLimitDeltaTime分の無音
                                m_AccompMidiNoteList.Add(new AccompMidiNote(-1, -1, nLimitDeltaTime));

                                break;

                            /*gate time: 0.38 + 0.13 + 0.13 */
                           case 7: //８拍目

                                // アプローチ和音:Approach Chord
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nLowestNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowestNoteIndex, 0, nLimitDeltaTime)); //(以下同時和音を演奏)
                                // Slot 7, also quadruple-only, strikes the full stack once more on
                                // the last slot of the bar.
                                nIndex = this.GetChordNoteIndex(nLowestNoteIndex + 3, 1);
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nIndex, 0, nLimitDeltaTime));
                                nIndex = this.GetChordNoteIndex(nIndex + 3, 1);
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nIndex, ((m_Chord.Seventh) == 0 ? nLimitDeltaTime : 0), nLimitDeltaTime));
                                if (m_Chord.Seventh > 0) // 属性7の場合は４分音符追加
                                {
                                    nIndex = this.GetChordNoteIndex(nIndex + 3, 1);
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nIndex, nLimitDeltaTime));
                                }
                                break;
                        }
                        // Runs only when the switch completed. After an exception the catch below
                        // resets the position instead, so the failed slot is replayed rather than
                        // skipped.
                        nPatternPosition++;
                    }
                    /*　
                     * ※要するにここでポカをやらかすと、tick数から算出可能な演奏時間とm_dwDeltaTimeの値が同じでない場合があり
                     * その場合、演奏時間の合計がm_dwDeltaTime以下のため、演奏時間が非常に長いノートが出来上がってしまうので
                     * 「演奏するリストを分音符で区切る」調整を使って見かけ上、同じ時間にしているぽ
                     * AccompMidiNoteのパラメータは同じだけど、分割された後ろの分音符は演奏されないので無駄処理ぽ
                     */
                    catch (ArgumentOutOfRangeException)
                    {
                        // Trace: a chord starting at slot 1 with an empty list fails at Count - 3.
                        // x drops one slot, and the for increment restores it, so the same ticks
                        // replay as slot 0 with slot 1 parked; case 0 restores it, and the bar
                        // continues at slot 2.
                        x -= wTimeBase / 2;  // xですでにインクリメントしているのでデクリメントする
                        nSus4Position = nPatternPosition;
                        nPatternPosition = 0;
                    }

                }
            }
            //UserExceptionを補足
            catch (UserExceptionClassLibrary.UserException ex)
            {
                // UserException codes are returned as the result, but the message is copied only
                // for negative codes, so a non-negative code comes back with strErrorMsg empty.
                nResult = ex.Code;
                if (nResult < 0)
                {
                    strErrorMsg = ex.Message;
                }
            }
            //その他の例外を補足
            catch (System.Exception ex)
            {
                // Any other failure returns UnknownAccompError and sets m_nBaseMidiNoteNo to -1;
                // the list keeps whatever was appended before the failure.
                nResult = (int)UserExceptionClassLibrary.UserExceptionKind.UnknownAccompError;
                strErrorMsg = "伴奏データを生成中にエラーが発生しました。" + ex.Message;
                m_nBaseMidiNoteNo = -1;
            }
            return nResult;
        }

        /// <summary>
        /// 演奏したい伴奏情報をリストに格納します
        /// </summary>
        /// <param name="chordOrderInfo"></param>
        /// <param name="wTimeBase"></param>
        /// <param name="accompFnoise"></param>
        /// <param name="strErrorMsg"></param>
        /// <returns></returns>
        private int CreateAccompMidiNotesPattern1(ChordOrderInfo chordOrderInfo, ushort wTimeBase, ref  FnoiseClassLibrary.Fnoise accompFnoise, out string strErrorMsg)
        {
            // Result handling, the null check, the slot index and the sus4 parking all match
            // Pattern0; only the slot table differs.
            int nResult = (int)UserExceptionClassLibrary.UserExceptionKind.NoError;
            int nIndex;
            strErrorMsg = string.Empty;

            try
            {
                if (m_Chord == null)
                {
                    throw new UserExceptionClassLibrary.UserException((int)UserExceptionClassLibrary.UserExceptionKind.ArgumentNullError);
                }
                m_AccompMidiNoteList = new List<AccompMidiNote>();

                int nTick = wTimeBase * ((m_MusicalTime == AccompClassLibrary.MusicalTime.QuadrupleTime) ? 4 : 3);
                int nPatternPosition = (int)(chordOrderInfo.Tick % nTick) / (wTimeBase / 2);    // 現在のパターンのどの分音符の位置にいるか
                int nSus4Position = -1;
                int nLowestNoteIndex = -1;
                // Voice count of the most recent chord. Each chord-writing slot sets it, and slots
                // 2, 3, 5 and 7 read it so they lengthen exactly that many tail entries. While it
                // is 0, those slots change only the last entry's StepTime, and on an empty list
                // that line throws and triggers the slot-0 retry.
                int nSameNoteNum = 0;     // 同時和音演奏数

                // 演奏する基準８分音符を示すAccompMidiNoteのリスト要素位置(m_nBaseNoteIndex)を求める
                // sus4確定和音や１拍前がsus4和音の場合、現在と直後で引っ掛かりをなくす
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
                    nLowestNoteIndex = this.GetLowestNoteIndex(m_nBaseNoteIndex + 12, 1);
                }

                // σ[x:0 to x:m_dwDeltaTime] 演奏時間取得(m_dwDeltaTime) ※但し分音符時間で分割する
                for (int x = 0; x < m_dwDeltaTime; x += wTimeBase / 2)
                {
                    int nLimitDeltaTime = (int)(m_dwDeltaTime - (x)) >= wTimeBase / 2 ? wTimeBase / 2 : (int)(m_dwDeltaTime - (x));   // ループの最終回をループ条件で満たさないケースへの対応

                    try
                    {
                        // イメージとしては３拍パターン(m_MusicalTime = 1|2)は◇タイムで４パターン、４拍パターン(m_MusicalTime = 4)は◆タイムで４パターンある
                        // 付加属性が7ならさらに２パターン足したものが１ブロックとなる

                        // 演奏時間でループを続ける(nResult > 0: 正常)
                        switch (nPatternPosition % (m_MusicalTime == AccompClassLibrary.MusicalTime.QuadrupleTime ? 8 : 6))
                        {
                            /*gate time: 0.88 */
                            case 0: //１拍目
                                // Slot 0 sounds only when at most one slot of this item remains;
                                // otherwise it is a one-slot rest, and slot 1 becomes the first
                                // chord of the bar. E.g. m_dwDeltaTime 1920 at x = 0 leaves 1920 >
                                // 240, giving a rest, while m_dwDeltaTime 240 leaves 240, giving a
                                // chord.
                                if ((int)(m_dwDeltaTime - (x)) <= wTimeBase / 2)
                                {
                                    // 演奏する同時和音(ベース基準４分音符,８分音符,８分音符)を登録する(アクセントつき)
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nLowestNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowestNoteIndex, 0, nLimitDeltaTime));
                                    nIndex = this.GetChordNoteIndex(nLowestNoteIndex + 3, 1);
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nIndex, 0, nLimitDeltaTime));
                                    nIndex = this.GetChordNoteIndex(nIndex + 3, 1);
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nIndex, ((m_Chord.Seventh) == 0 ? nLimitDeltaTime : 0), nLimitDeltaTime));
                                    // Recorded so the following lengthening slots know how many
                                    // tail entries belong to this chord; it becomes 4 below when a
                                    // seventh is added.
                                    nSameNoteNum = 3;
                                    if (m_Chord.Seventh > 0) // 属性7の場合は４分音符追加
                                    {
                                        nIndex = this.GetChordNoteIndex(nIndex + 3, 1);
                                        m_AccompMidiNoteList.Add(new AccompMidiNote(nIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nIndex, nLimitDeltaTime));
                                        nSameNoteNum = 4;
                                    }
                                }
                                else  // 裏拍でnLimitDeltaTime分だけ同時和音より前に無音を実行する
                                {
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(-1, -1, nLimitDeltaTime));
                                }

                                // The sus4 or retry restore runs whether this slot wrote a chord
                                // or a rest.
                                if (nSus4Position >= 0)
                                {
                                    nPatternPosition = nSus4Position;
                                    nSus4Position = -1;
                                }
                                break;

                            /*gate time: 0.88 */
                            case 1: //２拍目
                                // 演奏する同時和音(ベース基準４分音符,８分音符,８分音符)を登録する
                                {
                                    // Slot 1 always writes a full stack, which slots 2 and 3 then
                                    // hold.
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nLowestNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowestNoteIndex, 0, nLimitDeltaTime));
                                    nIndex = this.GetChordNoteIndex(nLowestNoteIndex + 3, 1);
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nIndex, 0, nLimitDeltaTime));
                                    nIndex = this.GetChordNoteIndex(nIndex + 3, 1);
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nIndex, ((m_Chord.Seventh) == 0 ? nLimitDeltaTime : 0), nLimitDeltaTime));
                                    nSameNoteNum = 3;
                                    if (m_Chord.Seventh > 0) // 属性7の場合は４分音符追加
                                    {
                                        nIndex = this.GetChordNoteIndex(nIndex + 3, 1);
                                        m_AccompMidiNoteList.Add(new AccompMidiNote(nIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nIndex, nLimitDeltaTime));
                                        nSameNoteNum = 4;
                                    }
                                }
                                break;

                            /*gate time: 0.13 */
                            case 2: //３拍目
                                // 現在の演奏リストに直前の同時和音の演奏時間を足して辿る
                                // ※リストの追加パスが不鮮明な直接的な処理のため
                                // 　リストの並び順が変わったら正しく動かないことに注意
                                for (int i = 1; i <= nSameNoteNum; i++)
                                {
                                    // Walks back nSameNoteNum entries, lengthening the gate of
                                    // each voice of the last chord; the StepTime below grows only
                                    // on the final entry, which carries the chord's slot length.
                                    m_AccompMidiNoteList[m_AccompMidiNoteList.Count - i].GateTime += (nLimitDeltaTime);
                                }
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += (nLimitDeltaTime);
                                break;

                            case 3: //４拍目
                                for (int i = 1; i <= nSameNoteNum; i++)
                                {
                                    m_AccompMidiNoteList[m_AccompMidiNoteList.Count - i].GateTime += (nLimitDeltaTime);
                                }
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += (nLimitDeltaTime);
                                break;

                            /*gate time: 0.88 */
                            case 4: //５拍目
                                // 演奏する同時和音(ベース基準４分音符,８分音符,８分音符)を登録する
                                {
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nLowestNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowestNoteIndex, 0, nLimitDeltaTime));
                                    // As in Pattern0, a draw below 5 keeps two voices;
                                    // nSameNoteNum records 2, 3 or 4 to match the voices actually
                                    // added, so slot 5 extends neither too few nor too many
                                    // entries.
                                    int nRandom = accompFnoise.Next();
                                    nIndex = this.GetChordNoteIndex(nLowestNoteIndex + 3, 1);
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nIndex, (nRandom < 5 ? nLimitDeltaTime : 0), nLimitDeltaTime));
                                    nSameNoteNum = 2;
                                    if (nRandom >= 5)  // 3つの音
                                    {
                                        nIndex = this.GetChordNoteIndex(nIndex + 3, 1);
                                        m_AccompMidiNoteList.Add(new AccompMidiNote(nIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nIndex, ((m_Chord.Seventh) == 0 ? nLimitDeltaTime : 0), nLimitDeltaTime));
                                        nSameNoteNum = 3;
                                        if (m_Chord.Seventh > 0) // 属性7の場合は４分音符追加
                                        {
                                            nIndex = this.GetChordNoteIndex(nIndex + 3, 1);
                                            m_AccompMidiNoteList.Add(new AccompMidiNote(nIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nIndex, nLimitDeltaTime));
                                            nSameNoteNum = 4;
                                        }
                                    }

                                    break;
                                }

                            /*gate time: 0.13 */
                            case 5: //６拍目                               
                                // 現在の演奏リストに直前の同時和音の演奏時間を足して辿る
                                // ※リストの追加パスが不鮮明な直接的な処理のため
                                // 　リストの並び順が変わったら正しく動かないことに注意
                                for (int i = 1; i <= nSameNoteNum; i++)
                                {
                                    // Slot 5 holds the chord written at slot 4 for one more slot.
                                    m_AccompMidiNoteList[m_AccompMidiNoteList.Count - i].GateTime += (nLimitDeltaTime);
                                }
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += (nLimitDeltaTime);

                                break;

                            /*gate time: 0.88 */
                            case 6: //７拍目
                                // 演奏する同時和音(ベース基準４分音符,８分音符,８分音符)を登録する
                                {
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nLowestNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowestNoteIndex, 0, nLimitDeltaTime));
                                    // Reached only in QuadrupleTime: another randomised chord,
                                    // held by case 7 to the end of the bar.
                                    int nRandom = accompFnoise.Next();
                                    nIndex = this.GetChordNoteIndex(nLowestNoteIndex + 3, 1);
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nIndex, (nRandom < 5 ? nLimitDeltaTime : 0), nLimitDeltaTime));
                                    nSameNoteNum = 2;
                                    if (nRandom >= 5)  // 3つの音
                                    {
                                        nIndex = this.GetChordNoteIndex(nIndex + 3, 1);
                                        m_AccompMidiNoteList.Add(new AccompMidiNote(nIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nIndex, ((m_Chord.Seventh) == 0 ? nLimitDeltaTime : 0), nLimitDeltaTime));
                                        nSameNoteNum = 3;
                                        if (m_Chord.Seventh > 0) // 属性7の場合は４分音符追加
                                        {
                                            nIndex = this.GetChordNoteIndex(nIndex + 3, 1);
                                            m_AccompMidiNoteList.Add(new AccompMidiNote(nIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nIndex, nLimitDeltaTime));
                                            nSameNoteNum = 4;
                                        }
                                    }
                                    break;
                                }

                            /*gate time: 0.13 */
                            case 7: //８拍目
                                // 現在の演奏リストに直前の同時和音の演奏時間を足して辿る
                                // ※リストの追加パスが不鮮明な直接的な処理のため
                                // 　リストの並び順が変わったら正しく動かないことに注意
                                for (int i = 1; i <= nSameNoteNum; i++)
                                {
                                    m_AccompMidiNoteList[m_AccompMidiNoteList.Count - i].GateTime += (nLimitDeltaTime);
                                }
                                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += (nLimitDeltaTime);

                                break;
                        }
                        nPatternPosition++;
                    }
                    /*　
                     * ※要するにここでポカをやらかすと、tick数から算出可能な演奏時間とm_dwDeltaTimeの値が同じでない場合があり
                     * その場合、演奏時間の合計がm_dwDeltaTime以下のため、演奏時間が非常に長いノートが出来上がってしまうので
                     * 「演奏するリストを分音符で区切る」調整を使って見かけ上、同じ時間にしているぽ
                     * AccompMidiNoteのパラメータは同じだけど、分割された後ろの分音符は演奏されないので無駄処理ぽ
                     */
                    catch (ArgumentOutOfRangeException)
                    {
                        // Same replay-as-slot-0 recovery as Pattern0; here it also fires when a
                        // lengthening slot comes first and the StepTime line indexes an empty
                        // list.
                        x -= wTimeBase / 2;  // xですでにインクリメントしているのでデクリメントする
                        nSus4Position = nPatternPosition;
                        nPatternPosition = 0;
                    }

                }
            }
            //UserExceptionを補足
            catch (UserExceptionClassLibrary.UserException ex)
            {
                // Same code and message handling as Pattern0.
                nResult = ex.Code;
                if (nResult < 0)
                {
                    strErrorMsg = ex.Message;
                }
            }
            //その他の例外を補足
            catch (System.Exception ex)
            {
                // As in Pattern0, the partly built list is left in place and m_nBaseMidiNoteNo is
                // set to -1.
                nResult = (int)UserExceptionClassLibrary.UserExceptionKind.UnknownAccompError;
                strErrorMsg = "伴奏データを生成中にエラーが発生しました。" + ex.Message;
                m_nBaseMidiNoteNo = -1;
            }
            return nResult;
        }

        /// <summary>
        /// 演奏したい伴奏情報をリストに格納します
        /// </summary>
        /// <param name="chordOrderInfo"></param>
        /// <param name="wTimeBase"></param>
        /// <param name="accompFnoise"></param>
        /// <param name="strErrorMsg"></param>
        /// <returns></returns>
        protected override int CreateBaseMidiNotes(ChordOrderInfo chordOrderInfo, ushort wTimeBase, ref  FnoiseClassLibrary.Fnoise accompFnoise, out string strErrorMsg)
        {
            int nResult = (int)UserExceptionClassLibrary.UserExceptionKind.NoError;
            int nIndex;
            strErrorMsg = string.Empty;

            try
            {
                if (m_Chord == null)
                {
                    throw new UserExceptionClassLibrary.UserException((int)UserExceptionClassLibrary.UserExceptionKind.ArgumentNullError);
                }
                m_AccompMidiNoteList = new List<AccompMidiNote>();
                // Counts slots from the item's own start. Unlike the accompaniment, the bass
                // pattern never reads chordOrderInfo.Tick, so every item's bass begins at slot 0.
                int cnt = 0;

                // 演奏する基準音を決める
                int nBaseNoteIndex = -1;
                int nLowestNoteIndexInLastAccompChordItem = this.GetLowestNoteIndexInLastAccompChordItem();    // 前の同時和音の最低音

                if (nLowestNoteIndexInLastAccompChordItem >= 0)
                {
                    // 前の同時和音の最低音から近いベースの音を見つけて、演奏する基準音とする
                    nBaseNoteIndex = this.GetNearestBaseNoteIndex(nLowestNoteIndexInLastAccompChordItem);
                }
                else
                {
                    // 判定がつかない場合はベースノートの中から最初の値を採用して、演奏する基準音とする
                    nBaseNoteIndex = m_nBaseNoteIndex;
                }

                // σ[x:0 to x:m_dwDeltaTime] 演奏時間取得(m_dwDeltaTime) ※但し分音符時間で分割する
                for (int x = 0; x < m_dwDeltaTime; cnt++, x += wTimeBase / 2)
                {
                    // Same clipping as the accompaniment: each slot adds its length once, either
                    // in a new entry or onto the last entry, so the bass also spans exactly
                    // m_dwDeltaTime.
                    int nLimitDeltaTime = (int)(m_dwDeltaTime - (x)) >= wTimeBase / 2 ? wTimeBase / 2 : (int)(m_dwDeltaTime - (x));   // ループの最終回をループ条件で満たさないケースへの対応
                    // cnt starts at 0, so case 0 always appends before any case reads Count - 1,
                    // and the list is never empty when a lengthening case runs.
                    switch (cnt % (m_MusicalTime == AccompClassLibrary.MusicalTime.QuadrupleTime ? 8 : 6))
                    {
                        /*gate time: 0.88 */
                        case 0: //１拍目
                            // The root is struck here, and slots 1 and 2 hold it, giving one note
                            // three slots long in both metres.
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nBaseNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBaseNoteIndex, nLimitDeltaTime));
                            break;

                        /*gate time: 0.01 + 0.38 + 0.25 */
                        case 1: //２拍目
                        // Falls through from case 1; both slots lengthen the last entry by one
                        // slot.
                        case 2: //３拍目
                            m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += (nLimitDeltaTime);
                            m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += (nLimitDeltaTime);
                            break;

                        /*gate time: 0.38 + 0.13 + 0.13 */
                        case 3: //４拍目
                            // The note is a chord tone found from three indices above the root,
                            // taken 12 lower and normalised by RoundBaseNoteIndex. Slot 4 passes
                            // the same arguments, so the note is struck twice in a row.
                            nIndex = RoundBaseNoteIndex(this.GetChordNoteIndex(nBaseNoteIndex + 3, 1) - 12);
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nIndex, nLimitDeltaTime));
                            break;

                        /*gate time: 88% */
                        case 4: //５拍目
                            nIndex = RoundBaseNoteIndex(this.GetChordNoteIndex(nBaseNoteIndex + 3, 1) - 12);
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nIndex, nLimitDeltaTime));
                            break;

                        /*gate time: 0.01 + 0.37 + 0.25 */
                        case 5: //６拍目
                        // In triple time the pattern wraps after case 5, so slot 4's note lasts to
                        // the end of the bar. In QuadrupleTime it is held through slots 5 and 6,
                        // and slot 7 returns to the root.
                        case 6: //７拍目
                            m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += (nLimitDeltaTime);
                            m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += (nLimitDeltaTime);
                            break;

                        /*gate time: 0.38 + 0.13 + 0.13 */
                        case 7: //８拍目
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nBaseNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBaseNoteIndex, nLimitDeltaTime));
                            break;
                    }
                }
            }
            //UserExceptionを補足
            catch (UserExceptionClassLibrary.UserException ex)
            {
                // Code and message handling match the accompaniment generators.
                nResult = ex.Code;
                if (nResult < 0)
                {
                    strErrorMsg = ex.Message;
                }
            }
            //その他の例外を補足
            catch (System.Exception ex)
            {
                nResult = (int)UserExceptionClassLibrary.UserExceptionKind.UnknownAccompError;
                strErrorMsg = "伴奏データを生成中にエラーが発生しました。" + ex.Message;
                // On an unexpected failure the partly built bass list is kept and
                // m_nBaseMidiNoteNo is set to -1.
                m_nBaseMidiNoteNo = -1;
            }
            return nResult;
        }
    }
}

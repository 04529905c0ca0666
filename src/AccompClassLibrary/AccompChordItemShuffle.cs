/*
 * Builds the shuffle accompaniment and bass for one chord item in m_AccompMidiNoteList, using the
 * same slot walk as the bossa nova class. The item's delta time is cut into slots of wTimeBase/2
 * ticks, and each slot's action is picked by its position modulo 8 in QuadrupleTime or modulo 6
 * otherwise. Most chord slots append a three-voice stab whose gates are clipped to wTimeBase/8
 * while the top voice still steps the whole slot. Slots 4 and 5 together delay one stab by two
 * thirds of a slot, and random draws choose the top voice unless the current or previous chord is
 * sus4. The bass plays pairs of short root stabs separated by pairs of rests.
 */
using System;
using System.Collections.Generic;

namespace AccompClassLibrary
{
    /// <summary>
    /// シャッフル・スタイルのAccompChordItemを表します
    /// </summary>
    public class AccompChordItemShuffle : AccompChordItem
    {
        /// <summary>
        /// Builds a Chord from strChord and defers to the Chord overload, matching the bossa nova
        /// constructors.
        /// </summary>
        public AccompChordItemShuffle(string strChord, int nChannelNo, uint dwDeltaTime, int nVelocity, AccompChordItem lastAccompChordItem) :
            this(new ChordClassLibrary.Chord(strChord), nChannelNo, dwDeltaTime, nVelocity, lastAccompChordItem)
        {
        }

        public AccompChordItemShuffle(ChordClassLibrary.Chord chord, int nChannelNo, uint dwDeltaTime, int nVelocity, AccompChordItem lastAccompChordItem) :
            base(chord, nChannelNo, dwDeltaTime, nVelocity, lastAccompChordItem)
        {
        }

        public AccompChordItemShuffle() :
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
            // Lets a shuffle instance produce further shuffle items through the base type.
            return new AccompChordItemShuffle(chord, nChannelNo, dwDeltaTime, nVelocity, lastAccompChordItem);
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
                // Slot index in the bar, computed as in the bossa nova generator, so the figure
                // follows the bar grid.
                int nPatternPosition = (int)(chordOrderInfo.Tick % nTick) / (wTimeBase / 2);    // 現在のパターンのどの分音符の位置にいるか
                int nSus4Position = -1;
                int nLowestNoteIndex = -1;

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
                    // Without a usable previous lowest note, the search starts one index above
                    // m_nBaseNoteIndex with 2 as the second argument, unlike the bossa nova's +12
                    // and 1.
                    nLowestNoteIndex = this.GetLowestNoteIndex(m_nBaseNoteIndex + 1, 2);
                }
                

                // σ[x:0 to x:m_dwDeltaTime] 演奏時間取得(m_dwDeltaTime) ※但し分音符時間で分割する
                for (int x = 0; x < m_dwDeltaTime; x += wTimeBase / 2)
                {
                    int nLimitDeltaTime = (int)(m_dwDeltaTime - (x)) >= wTimeBase / 2 ? wTimeBase / 2 : (int)(m_dwDeltaTime - (x));   // ループの最終回をループ条件で満たさないケースへの対応

                    try
                    {
                        // イメージとしては３拍パターン(m_MusicalTime = 1|2)は◇タイムで４パターン、４拍パターン(m_MusicalTime = 4)は◆タイムで４パターンある
                        // ◇タイム＝８分音符長のタイム、◆タイム＝＝８分音符３つ長のタイム(じゃないかも)

                        // 演奏時間でループを続ける(nResult > 0: 正常)
                        switch (nPatternPosition % (m_MusicalTime == AccompClassLibrary.MusicalTime.QuadrupleTime ? 8 : 6))
                        {
                            /*gate time: 20% or 40% :: 16% or 33%s */
                            case 0: //１拍目
                            // Slots 0 and 1 share one rule: a stab only when at most one slot of
                            // this item remains, otherwise a one-slot rest. Both then apply the
                            // sus4 or retry restore.
                            case 1: //２拍目
                                if ((int)(m_dwDeltaTime - (x)) <= wTimeBase / 2)
                                {
                                    // 演奏する同時和音(ベース基準８分音符,８分音符3)を登録する

                                    // gateTimeをnLimitDeltaTimeより少なくし、「３連符における２つめの音」が先行している現象を解消する(本来は解消しない)
                                    int nGateTime = nLimitDeltaTime > (wTimeBase / 8) ? (wTimeBase / 8) : nLimitDeltaTime;

                                    // Gates are clipped while the top voice still steps the full
                                    // slot. E.g. wTimeBase 480 gives 60-tick gates in a 240-tick
                                    // slot, and a 40-tick final slot keeps its gates at 40.
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nLowestNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowestNoteIndex, 0, nGateTime));
                                    nIndex = this.GetChordNoteIndex(nLowestNoteIndex + 3, 1);
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nIndex, 0, nGateTime));
                                    // The third voice is looked up with 1 when the current or
                                    // previous chord is sus4; otherwise a draw below 5 gives 1 and
                                    // any other draw gives 2, so the top voice can change from
                                    // stab to stab.
                                    nIndex = this.GetChordNoteIndex(nIndex + 3, (this.IsSus4 || this.IsLastChordSus4) ? 1 : ((accompFnoise.Next() < 5) ? 1 : 2));    //  sus4は２つめを足さない(同時和音の2つめをギターやピアノがarpeしないので)
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nIndex, nLimitDeltaTime, nGateTime));
                                }
                                else  // 裏拍でnLimitDeltaTime分だけ前の無音を実行する
                                {
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(-1, -1, nLimitDeltaTime));
                                }

                                if (nSus4Position >= 0)
                                {
                                    nPatternPosition = nSus4Position;
                                    nSus4Position = -1;
                                }
                                break;

                            /*gate time: 20% or 40% :: 16% or 33% */
                            case 2: //３拍目
                                {
                                    // gateTimeをnLimitDeltaTimeより少なくし、「３連符における２つめの音」が先行している現象を解消する(本来は解消しない)
                                    int nGateTime = nLimitDeltaTime > (wTimeBase / 8) ? (wTimeBase / 8) : nLimitDeltaTime;

                                    // Slots 2, 3, 6 and 7 write the same clipped stab
                                    // unconditionally, each with a fresh draw for the top voice.
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nLowestNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowestNoteIndex, 0, nGateTime));
                                    nIndex = this.GetChordNoteIndex(nLowestNoteIndex + 3, 1);
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nIndex, 0, nGateTime));
                                    nIndex = this.GetChordNoteIndex(nIndex + 3, (this.IsSus4 || this.IsLastChordSus4) ? 1 : ((accompFnoise.Next() < 5) ? 1 : 2));    //  sus4は２つめを足さない(同時和音の2つめをギターやピアノがarpeしないので)
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nIndex, nLimitDeltaTime, nGateTime));
                                    break;
                                }

                            /*gate time: 20% or 40%  :: 16% or 33%*/
                            case 3: //４拍目
                                {
                                    // gateTimeをnLimitDeltaTimeより少なくし、「３連符における２つめの音」が先行している現象を解消する(本来は解消しない)
                                    int nGateTime = nLimitDeltaTime > (wTimeBase / 8) ? (wTimeBase / 8) : nLimitDeltaTime;

                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nLowestNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowestNoteIndex, 0, nGateTime));
                                    nIndex = this.GetChordNoteIndex(nLowestNoteIndex + 3, 1);
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nIndex, 0, nGateTime));
                                    nIndex = this.GetChordNoteIndex(nIndex + 3, (this.IsSus4 || this.IsLastChordSus4) ? 1 : ((accompFnoise.Next() < 5) ? 1 : 2));    //  sus4は２つめを足さない(同時和音の2つめをギターやピアノがarpeしないので)
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nIndex, nLimitDeltaTime, nGateTime));
                                    break;
                                }

                            /*gate time: 0.47 or 0.58 :: 0.41 or 0.5s */
                            case 4: //５拍目
                                // A full slot is split into thirds. E.g. nLimitDeltaTime 240 gives
                                // nMutedTime 80: a 160-tick rest, then the stab whose top voice
                                // steps 80, so the entries still total 240.
                                if (nLimitDeltaTime == (wTimeBase / 2))
                                {
                                    int nMutedTime = nLimitDeltaTime / 3;  // 鳴らさない分１４分以上の除数分の遅れを出す
                                    int nGateTime = (wTimeBase / 8);

                                    m_AccompMidiNoteList.Add(new AccompMidiNote(-1, -1, nMutedTime * 2));  // 同時和音の鳴らし始めを遅くする
                                    
                                    // 演奏する同時和音(ベース基準８分音符,８分音符3)を登録する
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nLowestNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowestNoteIndex, 0, nGateTime));
                                    nIndex = this.GetChordNoteIndex(nLowestNoteIndex + 3, 1);
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nIndex, 0, nGateTime));
                                    nIndex = this.GetChordNoteIndex(nIndex + 3, (this.IsSus4 || this.IsLastChordSus4) ? 1 : ((accompFnoise.Next() < 5) ? 1 : 2));    //  sus4は２つめを足さない(同時和音の2つめをギターやピアノがarpeしないので)
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nIndex, (nLimitDeltaTime - nMutedTime*2), nGateTime));
                                }
                                else
                                {
                                    // 演奏する同時和音(ベース基準８分音符,８分音符3)を登録する
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nLowestNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowestNoteIndex, 0, nLimitDeltaTime));
                                    // A clipped final slot gets no delay: the chord is written at
                                    // once, with gates of the whole remainder and the
                                    // three-argument form for the top voice.
                                    nIndex = this.GetChordNoteIndex(nLowestNoteIndex + 3, 1);
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nIndex, 0, nLimitDeltaTime));
                                    nIndex = this.GetChordNoteIndex(nIndex + 3, (this.IsSus4 || this.IsLastChordSus4) ? 1 : ((accompFnoise.Next() < 5) ? 1 : 2));    //  sus4は２つめを足さない(同時和音の2つめをギターやピアノがarpeしないので)
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nIndex, nLimitDeltaTime));
                                }
                                break;

                            /*gate time: 0.47 or 0.58 :: 0.41 or 0.5*/
                            case 5: //６拍目
                                // Completes slot 4's delayed stab: one third is added to its step,
                                // and the rest of the slot becomes silence. With 240-tick slots
                                // the stab starts at 160 and steps 160, followed by 160 of rest,
                                // 480 across both slots.
                                if (nLimitDeltaTime == (wTimeBase / 2))
                                {
                                    int nMutedTime = nLimitDeltaTime / 3;  // 鳴らさない分１４分以上の除数分の遅れを出す

                                    // Indexes the last entry, so a chord starting at slot 5 with
                                    // an empty list throws here and replays the slot as slot 0.
                                    m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += (nMutedTime);

                                    m_AccompMidiNoteList.Add(new AccompMidiNote(-1, -1, nLimitDeltaTime - nMutedTime));
                                }
                                else
                                {
                                    // Clipped final slot: the whole remainder is added to the last
                                    // entry's step.
                                    m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += (nLimitDeltaTime);
                                }
                                break;

                            /*gate time: 20% or 40%  :: 16% or 33%*/
                            case 6: //７拍目
                                {
                                    // gateTimeをnLimitDeltaTimeより少なくし、「３連符における２つめの音」が先行している現象を解消する(本来は解消しない)
                                    int nGateTime = nLimitDeltaTime > (wTimeBase / 8) ? (wTimeBase / 8) : nLimitDeltaTime;

                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nLowestNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowestNoteIndex, 0, nGateTime));
                                    nIndex = this.GetChordNoteIndex(nLowestNoteIndex + 3, 1);
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nIndex, 0, nGateTime));
                                    nIndex = this.GetChordNoteIndex(nIndex + 3, (this.IsSus4 || this.IsLastChordSus4) ? 1 : ((accompFnoise.Next() < 5) ? 1 : 2));    //  sus4は２つめを足さない(同時和音の2つめをギターやピアノがarpeしないので)
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nIndex, nLimitDeltaTime, nGateTime));
                                    break;
                                }

                            /*gate time: 20% or 40% :: 16% or 33% */
                            case 7: //８拍目
                                {
                                    // gateTimeをnLimitDeltaTimeより少なくし、「３連符における２つめの音」が先行している現象を解消する(本来は解消しない)
                                    int nGateTime = nLimitDeltaTime > (wTimeBase / 8) ? (wTimeBase / 8) : nLimitDeltaTime;

                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nLowestNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowestNoteIndex, 0, nGateTime));
                                    nIndex = this.GetChordNoteIndex(nLowestNoteIndex + 3, 1);
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nIndex, 0, nGateTime));
                                    nIndex = this.GetChordNoteIndex(nIndex + 3, (this.IsSus4 || this.IsLastChordSus4) ? 1 : ((accompFnoise.Next() < 5) ? 1 : 2));    //  sus4は２つめを足さない(同時和音の2つめをギターやピアノがarpeしないので)
                                    m_AccompMidiNoteList.Add(new AccompMidiNote(nIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nIndex, nLimitDeltaTime, nGateTime));
                                    break;
                                }
                        }
                        // Skipped when the switch throws; the catch then replays the same ticks as
                        // slot 0, with the failed slot parked in nSus4Position.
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
                        // E.g. a chord starting at slot 5 fails in case 5. The same ticks are
                        // replayed as slot 0, the parked 5 is restored, and the walk continues at
                        // slot 6.
                        x -= wTimeBase / 2;  // xですでにインクリメントしているのでデクリメントする
                        nSus4Position = nPatternPosition;
                        nPatternPosition = 0;
                    }

                }
            }
            //UserExceptionを補足
            catch (UserExceptionClassLibrary.UserException ex)
            {
                // Negative UserException codes also return their message; other codes leave
                // strErrorMsg empty.
                nResult = ex.Code;
                if (nResult < 0)
                {
                    strErrorMsg = ex.Message;
                }
            }
            //その他の例外を補足
            catch (System.Exception ex)
            {
                // Any other failure keeps the partial list, returns UnknownAccompError and sets
                // m_nBaseMidiNoteNo to -1.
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
            strErrorMsg = string.Empty;

            try
            {
                if (m_Chord == null)
                {
                    throw new UserExceptionClassLibrary.UserException((int)UserExceptionClassLibrary.UserExceptionKind.ArgumentNullError);
                }
                m_AccompMidiNoteList = new List<AccompMidiNote>();
                // Counts slots from the item's own start, independent of where the chord falls in
                // the bar.
                int cnt = 0;

                // 演奏する基準音を決める
                int nBaseNoteIndex = -1;
                // The root is chosen as in the bossa nova bass: the base note nearest the previous
                // item's lowest note when one exists, otherwise m_nBaseNoteIndex.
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
                    int nLimitDeltaTime = (int)(m_dwDeltaTime - (x)) >= wTimeBase / 2 ? wTimeBase / 2 : (int)(m_dwDeltaTime - (x));   // ループの最終回をループ条件で満たさないケースへの対応

                    // In QuadrupleTime the slots run stab, stab, rest, rest, stab, stab, rest,
                    // rest; other metres wrap after the second pair of stabs. Every case only
                    // appends, so the list is never indexed here.
                    switch (cnt % (m_MusicalTime == AccompClassLibrary.MusicalTime.QuadrupleTime ? 8 : 6))
                    {
                       /* gate time: 20% or 40% :: 16% or 33% in Sus4*/
                        case 0: //１拍目
                        case 1: //２拍目
                            {
                                // gateTimeをnLimitDeltaTimeより少なくし、「３連符における２つめの音」が先行している現象を解消する(本来は解消しない)
                                int nGateTime = nLimitDeltaTime > (wTimeBase / 8) ? (wTimeBase / 8) : nLimitDeltaTime;

                                // Root stab gated at no more than wTimeBase/8 while stepping the
                                // whole slot; e.g. wTimeBase 480 gives a 60-tick gate in a
                                // 240-tick step.
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nBaseNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBaseNoteIndex, nLimitDeltaTime, nGateTime));
                                break;
                            }
                       /*gate time: 0.58 :: 0.5 */
                        case 2: //３拍目
                        case 3: //４拍目
                            m_AccompMidiNoteList.Add(new AccompMidiNote(-1, -1, nLimitDeltaTime));  // 間を開けるためだけの無音をnLimitDeltaTime分取る
                            break;

                       /*gate time: 20% or 40%  :: 16% or 33% in Sus4 */
                        case 4: //５拍目
                        case 5: //６拍目
                            {
                                // gateTimeをnLimitDeltaTimeより少なくし、「３連符における２つめの音」が先行している現象を解消する(本来は解消しない)
                                int nGateTime = nLimitDeltaTime > (wTimeBase / 8) ? (wTimeBase / 8) : nLimitDeltaTime;

                                m_AccompMidiNoteList.Add(new AccompMidiNote(nBaseNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBaseNoteIndex, nLimitDeltaTime, nGateTime));
                                break;
                            }

                        /*gate time: 0.58 :: 0.5 */
                        case 6: //７拍目
                        case 7: //８拍目
                            m_AccompMidiNoteList.Add(new AccompMidiNote(-1, -1, nLimitDeltaTime));  // 間を開けるためだけの無音をnLimitDeltaTime分取る
                            break;
                    }
                }
            }
            //UserExceptionを補足
            catch (UserExceptionClassLibrary.UserException ex)
            {
                // Same code and message handling as the accompaniment generator.
                nResult = ex.Code;
                if (nResult < 0)
                {
                    strErrorMsg = ex.Message;
                }
            }
            //その他の例外を補足
            catch (System.Exception ex)
            {
                // On an unexpected failure the partial bass list is kept and m_nBaseMidiNoteNo is
                // set to -1.
                nResult = (int)UserExceptionClassLibrary.UserExceptionKind.UnknownAccompError;
                strErrorMsg = "伴奏データを生成中にエラーが発生しました。" + ex.Message;
                m_nBaseMidiNoteNo = -1;
            }
            return nResult;
        }
    }
}

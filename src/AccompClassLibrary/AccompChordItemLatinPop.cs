/*
 * Builds the Latin pop accompaniment for one chord as AccompMidiNote entries in
 * m_AccompMidiNoteList, one step at a time over the chord's m_dwDeltaTime. Each step is
 * wTimeBase/2 ticks, an eighth note, since wTimeBase is ticks per quarter note.
 * CreateAccompMidiNotes draws once from the caller's Fnoise generator and hands off to one of
 * three chord patterns, while CreateBaseMidiNotes builds a fixed bass rhythm. The chord patterns
 * start at the chord's eighth position inside the bar and take their voicing from the lowest note
 * of the previous item. A pattern cycles every 8 steps in quadruple time and every 6 otherwise,
 * and each method returns 1, a UserException code, or -1 with a message.
 */
using System;
using System.Collections.Generic;
using UserExceptionClassLibrary;
using ChordClassLibrary;
using FnoiseClassLibrary;

namespace AccompClassLibrary
{
    /// <summary>
    /// ラテンポップの自動伴奏パターン
    /// </summary>

    // ここで定義する基本／伴奏音グループを組み合わせて伴奏パターンを構成する。
    // 基本／伴奏音グループは、拍ごとではなく、
    // 分解能に従って分割したステップごとに記述する。
    // この分解能は、1拍を8等分する（TPQNが480ならばステップは60クロックに相当する）

    // グループ名は表に示す通り。

    //  +----------------------------------------------+
    //  |  1 |  2 |  3 |  4 |  5 |  6 |  7 |  8 | 拍   |
    //+-+----+----+----+----+----+----+----+----+------+
    //|A|    |    |    |    |    | B1 |B2(or3)| B1 B2|
    //+-+----+----+----+----+----+----+----+----+------+
    //|B|    | B1 |    | B2 | B1 | B3 | B1 | B1 | RND1 |
    //+-+----+----+----+----+----+----+----+----+------+
    //|C|    | C2 |    | C3 | C2 | C4 | C2 | C2 | RND2 |
    //+-+----+----+----+----+----+----+----+----+------+
    //R：記載無し：Bグループの音 + Cグループの音
    //RND1：ランダムで、Bグループの音だけ鳴らす、鳴らさない。
    //RND2：ランダムで、Cグループの音だけ鳴らす、鳴らさない。

    //グループB
    //"B1 : 同じ音名のBグループの音"
    //"B2 : Cグループで１オクターブ下の即時関係の音"
    //"B3 : Bグループで１オクターブ下の即時関係の音"

    //グループC 
    //"C2 : Cグループで１オクターブ下の即時関係の音"
    //"C3 : Cグループで１オクターブ下のindex+1関係の音"
    //"C4 : Cグループで１オクターブ下のindex+2関係の音"

    public class AccompChordItemLatinPop : AccompChordItem
    {
        /// <summary>
        /// AccompChordItemLatinPopクラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="strChord">和音名</param>
        /// <param name="nChannelNo">MIDIチャンネル番号</param>
        /// <param name="dwDeltaTime">発音時間</param>
        /// <param name="nVelocity">MIDIベロシティ</param>
        /// <param name="lastAccompChordItem">前の自動伴奏和音情報</param>
        /// <exception cref="FormatException">
        /// strChordで指定した和音の指定の形式が正しくありません。
        /// </exception>
        /// <exception cref="UserException">
        /// バックコーラスパート用の自動伴奏和音情報が無効です。
        /// ベースパート用の自動伴奏和音情報が無効です。  
        /// </exception>
        public AccompChordItemLatinPop(string strChord, int nChannelNo, UInt32 dwDeltaTime, int nVelocity, AccompChordItem lastAccompChordItem)
            : this(new Chord(strChord), nChannelNo, dwDeltaTime, nVelocity, lastAccompChordItem)
        {
        }

        /// <summary>
        /// AccompChordItemLatinPopクラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="chord">和音情報</param>
        /// <param name="nChannelNo">MIDIチャンネル番号</param>
        /// <param name="dwDeltaTime">発音時間</param>
        /// <param name="nVelocity">MIDIベロシティ</param>
        /// <param name="lastAccompChordItem">前和音の自動伴奏和音情報</param>
        /// <exception cref="UserException">
        /// バックコーラスパート用の自動伴奏和音情報が無効です。
        /// ベースパート用の自動伴奏和音情報が無効です。  
        /// </exception>
        public AccompChordItemLatinPop(Chord chord, int nChannelNo, UInt32 dwDeltaTime, int nVelocity, AccompChordItem lastAccompChordItem)
            : base(chord, nChannelNo, dwDeltaTime, nVelocity, lastAccompChordItem)
        {
        }

        /// <summary>
        /// AccompChordItemLatinPopクラスの新しいインスタンスを初期化します。
        /// </summary>
        public AccompChordItemLatinPop() { }

        /// <summary>
        /// バックコーラスパート，ベースパート用の自動伴奏和音情報を作成します。
        /// メソッド内では、自動伴奏和音のインスタンスを作成するため、
        /// ベース用及びバックコーラス用のサブクラスでは、このメソッドを書きかえてください
        /// </summary>
        /// <param name="chord">和音情報</param>
        /// <param name="nChannelNo">MIDIチャンネル番号</param>
        /// <param name="dwDeltaTime">発音時間</param>
        /// <param name="nVelocity">MIDIベロシティ</param>
        /// <param name="lastAccompChordItem">前の自動伴奏和音情報</param>
        /// <returns>新しい自動伴奏和音クラスのインスタンス</returns>
        public override AccompChordItem CreateAccompChordItem(Chord chord, int nChannelNo, UInt32 dwDeltaTime, int nVelocity, AccompChordItem lastAccompChordItem)
        {
            // Override of the base factory, so a caller holding only an AccompChordItem gets a new
            // AccompChordItemLatinPop, and items made from this one keep the Latin pop patterns.
            return new AccompChordItemLatinPop(chord, nChannelNo, dwDeltaTime, nVelocity, lastAccompChordItem);
        }

        /// <summary>
        /// 自動伴奏MIDIノートメッセージリストを作成します。
        /// </summary>
        /// <param name="chordOrderInfo">和音順情報</param>
        /// <param name="wTimeBase">TPQN</param>
        /// <param name="accompFnoise">自動伴奏設定情報</param>
        /// <param name="strErrorMsg">エラーメッセージ</param>
        /// <returns>実行結果／自動伴奏MIDIノートメッセージリスト</returns>
        protected override int CreateAccompMidiNotes(ChordOrderInfo chordOrderInfo, ushort wTimeBase, ref Fnoise accompFnoise, out string strErrorMsg)
        {
            // -1 stays the result if the drawn value matches none of the cases below, and
            // strErrorMsg is then left empty, so the caller sees a failure with no message.
            int nRes = -1;
            strErrorMsg = string.Empty;

            // This single draw chooses the pattern for the whole chord. The pattern methods draw
            // again on their own: the first at each position 5, the second at positions 5 and 7,
            // the third never. The number of draws per chord therefore depends on the pattern
            // chosen.
            switch (accompFnoise.Next())
            {
                // Draws 7 to 9 always use the two-note pattern with a held pair, whatever the
                // chord's position.
                case 7:
                case 8:
                case 9:
                    //AｸﾞﾙｰﾌﾟのパターンA
                    nRes = CreateAccompMidiNotesPattern0(chordOrderInfo, wTimeBase, ref accompFnoise, out strErrorMsg);
                    break;
                // Draws 3 to 6 use the three-note pattern.
                case 3:
                case 4:
                case 5:
                case 6:
                    //Bｸﾞﾙｰﾌﾟのパターン
                    nRes = CreateAccompMidiNotesPattern1(chordOrderInfo, wTimeBase, ref accompFnoise, out strErrorMsg);
                    break;
                case 0:
                case 1:
                case 2:
                    // For draws 0 to 2, a chord flagged IsBegin still gets the first pattern; only
                    // chords without that flag get the third pattern.
                    if (chordOrderInfo.IsBegin)
                    {
                        //小節の頭は、AｸﾞﾙｰﾌﾟのパターンA
                        nRes = CreateAccompMidiNotesPattern0(chordOrderInfo, wTimeBase, ref accompFnoise, out strErrorMsg);
                    }
                    else
                    {
                        //Cｸﾞﾙｰﾌﾟのパターン
                        nRes = CreateAccompMidiNotesPattern2(chordOrderInfo, wTimeBase, ref accompFnoise, out strErrorMsg);
                    }
                    break;
            }
            return nRes;
        }


        #region AｸﾞﾙｰﾌﾟのパターンA
        /// <summary>
        /// バックコーラスパート用の自動伴奏MIDIノートメッセージリストを作成します。
        /// </summary>
        /// <param name="chordOrderInfo">和音順情報</param>
        /// <param name="wTimeBase">TPQN</param>
        /// <param name="accompFnoise">自動伴奏設定情報</param>
        /// <param name="strErrorMsg">エラーメッセージ</param>
        /// <returns>実行結果／自動伴奏MIDIノートメッセージリスト</returns>
        private int CreateAccompMidiNotesPattern0(ChordOrderInfo chordOrderInfo, ushort wTimeBase, ref Fnoise accompFnoise, out string strErrorMsg)
        {
            // 1 is the success result and is changed only by the catch blocks below.
            int nRes = 1;
            strErrorMsg = string.Empty;

            // Both catches sit outside the step loop, so any error other than the
            // ArgumentOutOfRangeException handled per step ends the whole chord and leaves the
            // notes already added in the list.
            try
            {
                // With no chord, the UserException carries code 0, which the handler turns into a
                // return of 0 with no message. The throw comes before the list is replaced, so
                // m_AccompMidiNoteList keeps its earlier contents.
                if (null == m_Chord)
                    throw new UserException(0);

                //コード譜のチェックは省略

                //************************************************************
                //アルペジオ型
                //************************************************************

                //戻り値用のリストを作成
                m_AccompMidiNoteList = new List<AccompMidiNote>();

                //和音の小節内1小節の総ステップ数を求める。
                int nBarSteps = wTimeBase * (this.m_MusicalTime == MusicalTime.QuadrupleTime ? 4 : 3);

                //補正パターンのカウンタ初期化
                int nStepNo = (int)(chordOrderInfo.Tick % nBarSteps) / (wTimeBase / 2);

                // サスペンドコードの場合は前和音をポストスキップする。
                int nPostSkip = -1;
                int nBaseNoteIndex = -1;
                // nStepNo above is the eighth within the bar where the chord starts: at wTimeBase
                // 480 in quadruple time a bar is 1920 ticks, so Tick 2880 gives 960 / 240 = step
                // 4. For a sus4 chord, or one after a sus4 chord, that position is saved in
                // nPostSkip and the count restarts at 0, so the first eighth plays as the bar's
                // opening step.
                if (this.IsSus4 || this.IsLastChordSus4)
                {
                    // The saved position is applied at case 0 or 1 below: nStepNo is set back to
                    // it and then incremented, so a saved 4 makes the second eighth play position
                    // 5.
                    nPostSkip = nStepNo;  //前方スキップ回数
                    nStepNo = 0;          //補正パターンカウンタを０に戻す（小節頭から始める）
                }

                //前和音から、音を引き継ぐ（ただし、６ステップ目からは、いつもの位置）
                int nLastLowestNoteIndex = GetLowestNoteIndexInLastAccompChordItem();
                // A negative result from GetLowestNoteIndexInLastAccompChordItem counts as no
                // previous note to follow. The base index then comes from GetLowestNoteIndex
                // starting 12 semitones, one octave, above m_nBaseNoteIndex.
                if (nLastLowestNoteIndex >= 0)
                {
                    nBaseNoteIndex = GetNearestNoteIndex(nLastLowestNoteIndex);
                }
                else
                {
                    nBaseNoteIndex = GetLowestNoteIndex(this.m_nBaseNoteIndex + 12, 1);
                }
                // The partner note is looked up from three semitones above the base note. For a
                // sus4 chord, or one after a sus4 chord, whose base note is the chord's fifth, the
                // second argument becomes 2 instead of 1. m_ChordNotes is indexed by
                // nBaseNoteIndex here, so that index has to be valid.
                int nChordNoteIndex1 = GetChordNoteIndex(nBaseNoteIndex + 3, (this.IsSus4 || this.IsLastChordSus4) && m_ChordNotes[nBaseNoteIndex].ChordNoteType == ChordNoteType.Fifth ? 2 : 1);

                // i is the tick offset inside the chord; it is declared outside the loop so the
                // per-step catch can step it back.
                int i;
                // Each pass covers one eighth until m_dwDeltaTime is used up; a zero m_dwDeltaTime
                // skips the loop and returns 1 with an empty list.
                for (i = 0; i < this.m_dwDeltaTime; i += (wTimeBase / 2))
                {
                    // The gate is a full eighth except on a shorter last step: with wTimeBase 480
                    // and m_dwDeltaTime 1000, steps start at 0, 240, 480, 720 and 960. The first
                    // four get 240 and the last gets 40.
                    int nGateTime = ((this.m_dwDeltaTime - i) >= (wTimeBase / 2)) ? (wTimeBase / 2) : (int)(this.m_dwDeltaTime - i);
                    // Only ArgumentOutOfRangeException is handled per step. The list reads at
                    // positions 3 and 7 throw it when the chord begins on those positions and the
                    // list does not yet hold enough notes.
                    try
                    {
                        //フレーズ用パターンを、和音の小節内1小節の総ステップ数で繰り返す。）
                        int nPatternCount1 = (this.m_MusicalTime == MusicalTime.QuadrupleTime) ? 8 : 6;
                        int nPatternCount2;
                        // In quadruple time the eight positions are: rest, rest, base plus
                        // partner, hold, rest, base plus a drawn note, rest, hold.
                        switch (nStepNo % nPatternCount1)
                        {
                            case 0:
                            case 1:
                                // The opening positions sound only when they are the chord's final
                                // step, with at most an eighth of time left; otherwise they are
                                // rests. In the 1000-tick example, only the step at 960 can sound
                                // here.
                                if ((this.m_dwDeltaTime - i) <= (wTimeBase / 2))
                                {
                                    // The base note gets 0 as its third argument and the partner
                                    // gets nGateTime, the same pairing that position 3 later
                                    // lengthens.
                                    this.m_AccompMidiNoteList.Add(new AccompMidiNote(nBaseNoteIndex, (AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBaseNoteIndex), 0, nGateTime));
                                    this.m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex1, (AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nChordNoteIndex1), nGateTime));
                                }
                                else
                                    this.m_AccompMidiNoteList.Add(new AccompMidiNote(-1, -1, nGateTime));

                                // A position saved for sus4, or by the catch below, is restored
                                // only at these opening positions. Resetting nPostSkip to -1 makes
                                // the restore happen once.
                                if (nPostSkip >= 0)
                                {
                                    //前方スキップがあれば、ここで有効にする。
                                    nStepNo = nPostSkip;
                                    nPostSkip = -1;
                                }

                                break;
                            case 2:
                                // Position 2 strikes the base and partner notes; position 3 then
                                // lengthens this pair instead of adding notes.
                                this.m_AccompMidiNoteList.Add(new AccompMidiNote(nBaseNoteIndex, (AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBaseNoteIndex), 0, nGateTime));
                                this.m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex1, (AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nChordNoteIndex1), nGateTime));
                                break;
                            case 3:
                                // Position 3 adds its eighth to the GateTime of both notes of the
                                // last pair and to the StepTime of the second, so the pair lasts
                                // 480 ticks, a quarter note. A chord starting here (bar offset 720
                                // at TPQN 480, step 3) has an empty list, so index -2 is out of
                                // range and the catch below takes over.
                                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 2].GateTime += nGateTime;
                                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 1].GateTime += nGateTime;
                                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 1].StepTime += nGateTime;
                                break;
                            case 4:
                                // One eighth of rest, written as an entry with -1 indexes.
                                this.m_AccompMidiNoteList.Add(new AccompMidiNote(-1, -1, nGateTime));
                                break;
                            case 5:
                                // Position 5 strikes the base note, and a fresh draw from
                                // accompFnoise picks the note added with it.
                                this.m_AccompMidiNoteList.Add(new AccompMidiNote(nBaseNoteIndex, (AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBaseNoteIndex), 0, nGateTime));
                                // 1 is kept for any draw outside 0 to 9.
                                nPatternCount2 = 1;
                                nPatternCount1 = accompFnoise.Next();
                                // Draws 0 to 2 and 7 to 9 pick 2, and draws 3 to 6 pick 1. The
                                // result becomes the second argument to GetChordNoteIndex from
                                // three semitones above the base.
                                switch (nPatternCount1)
                                {
                                    case 7:
                                    case 8:
                                    case 9: nPatternCount2 = 2; break;
                                    case 3:
                                    case 4:
                                    case 5:
                                    case 6: nPatternCount2 = 1; break;
                                    case 0:
                                    case 1:
                                    case 2: nPatternCount2 = 2; break;         //第５音
                                }
                                // From here nPatternCount2 holds a note index, not a count.
                                nPatternCount2 = GetChordNoteIndex(nBaseNoteIndex + 3, nPatternCount2);
                                this.m_AccompMidiNoteList.Add(new AccompMidiNote(nPatternCount2, (AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nPatternCount2), nGateTime));
                                break;
                            case 6:
                                // This rest becomes the last list entry, so position 7 lengthens
                                // it rather than a note.
                                this.m_AccompMidiNoteList.Add(new AccompMidiNote(-1, -1, nGateTime));
                                break;
                            case 7:
                                // Position 7 adds its eighth to the last entry's GateTime and
                                // StepTime. When the chord starts at position 7 the list is empty,
                                // index -1 throws, and the catch below handles it.
                                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 1].GateTime += nGateTime;
                                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 1].StepTime += nGateTime;
                                break;
                            default:
                                break;
                        }

                        // The increment is skipped when a step throws, so the catch still sees the
                        // position that failed.
                        nStepNo++;
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        //Remainderデータの条件判断式を決めるときに使う
                        i -= (wTimeBase / 2);
                        // The catch undoes this pass's increment of i, so the same eighth is
                        // played again; it saves the failed position and restarts at 0. A chord
                        // starting at step 3 replays its first eighth as position 0 (a rest unless
                        // it is the last), then jumps back to 3 and increments to 4, continuing
                        // from position 4.
                        nPostSkip = nStepNo;  //前方スキップ回数
                        nStepNo = 0;          //補正パターンカウンタを０に戻す（小節頭から始める）
                    }
                }
            }
            catch (UserException ex)
            {
                // A UserException sets the result to its code, and the message is kept only for
                // negative codes, so the code 0 from a missing chord returns 0 silently.
                if ((nRes = ex.Code) < 0)
                    strErrorMsg = ex.Message;
            }
            catch (Exception ex)
            {
                // Any other exception returns -1 with the message prefixed and sets
                // m_nBaseMidiNoteNo to -1.
                nRes = -1;
                strErrorMsg = "伴奏データを生成中にエラーが発生しました。" + ex.Message;

                this.m_nBaseMidiNoteNo = -1;
            }

            return nRes;
        }
        #endregion

        #region Bグループのパターン
        /// <summary>
        /// バックコーラスパート用の自動伴奏MIDIノートメッセージリストを作成します。
        /// </summary>
        /// <param name="chordOrderInfo">和音順情報</param>
        /// <param name="wTimeBase">TPQN</param>
        /// <param name="accompFnoise">自動伴奏設定情報</param>
        /// <param name="strErrorMsg">エラーメッセージ</param>
        /// <returns>実行結果／自動伴奏MIDIノートメッセージリスト</returns>
        private int CreateAccompMidiNotesPattern1(ChordOrderInfo chordOrderInfo, ushort wTimeBase, ref Fnoise accompFnoise, out string strErrorMsg)
        {
            // 1 is the success result, changed only by the catches at the end.
            int nRes = 1;
            strErrorMsg = string.Empty;

            try
            {
                // As in the first pattern, a missing chord returns 0 with no message and leaves
                // the list unreplaced.
                if (null == m_Chord)
                    throw new UserException(0);

                //コード譜のチェックは省略

                //************************************************************
                //アルペジオ型
                //************************************************************

                //戻り値用のリストを作成
                m_AccompMidiNoteList = new List<AccompMidiNote>();

                //和音の小節内1小節の総ステップ数を求める。
                int nBarSteps = wTimeBase * (this.m_MusicalTime == MusicalTime.QuadrupleTime ? 4 : 3);

                //補正パターンのカウンタ初期化
                int nStepNo = (int)(chordOrderInfo.Tick % nBarSteps) / (wTimeBase / 2);

                // サスペンドコードの場合は後和音をポストスキップする。
                int nPostSkip = -1;
                int nBaseNoteIndex = -1;
                // The start position and sus4 handling work as in the first pattern: nPostSkip
                // holds the bar position and is restored after the first eighth.
                if (this.IsSus4 || this.IsLastChordSus4)
                {
                    nPostSkip = nStepNo;  //前方スキップ回数
                    nStepNo = 0;          //補正パターンカウンタを０に戻す（小節頭から始める）
                }

                //前和音から、最低音奏を引き継ぐ
                //ただし、６ステップ目からは、いつもの位置
                int nLastLowestNoteIndex = GetLowestNoteIndexInLastAccompChordItem();
                // The base index is chosen as in the first pattern, one octave above
                // m_nBaseNoteIndex when there is no previous note to follow.
                if (nLastLowestNoteIndex >= 0)
                {
                    nBaseNoteIndex = GetNearestNoteIndex(nLastLowestNoteIndex);
                }
                else
                {
                    nBaseNoteIndex = GetLowestNoteIndex(this.m_nBaseNoteIndex + 12, 1);
                }
                // Unlike the first pattern, the partner lookup always passes 1 and ignores sus4. A
                // second upper note is then found from three semitones above the first, giving
                // three stacked notes.
                int nChordNoteIndex1 = GetChordNoteIndex(nBaseNoteIndex + 3, 1);
                int nChordNoteIndex2 = GetChordNoteIndex(nChordNoteIndex1 + 3, 1);

                int i;
                // Steps are eighths with the same gate rule as the first pattern, ending shorter
                // on the last step.
                for (i = 0; i < this.m_dwDeltaTime; i += (wTimeBase / 2))
                {
                    int nGateTime = ((this.m_dwDeltaTime - i) >= (wTimeBase / 2)) ? (wTimeBase / 2) : (int)(this.m_dwDeltaTime - i);
                    try
                    {
                        //フレーズ用パターンを、エピグラフのコード１小節のステップ数で繰り返す。
                        int nPatternCount1 = (this.m_MusicalTime == MusicalTime.QuadrupleTime) ? 8 : 6;
                        int nPatternCount2;
                        // In quadruple time: rest, rest, three notes, three notes, rest, base plus
                        // drawn notes, rest, base plus drawn notes. No position here reads earlier
                        // list entries.
                        switch (nStepNo % nPatternCount1)
                        {
                            case 0:
                            case 1:
                                // The opening positions sound the three notes only on the chord's
                                // final eighth and are rests otherwise.
                                if ((this.m_dwDeltaTime - i) <= (wTimeBase / 2))
                                {
                                    this.m_AccompMidiNoteList.Add(new AccompMidiNote(nBaseNoteIndex, (AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBaseNoteIndex), 0, nGateTime));
                                    this.m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex1, (AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nChordNoteIndex1), 0, nGateTime));
                                    this.m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex2, (AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nChordNoteIndex2), nGateTime));
                                }
                                else
                                    this.m_AccompMidiNoteList.Add(new AccompMidiNote(-1, -1, nGateTime));

                                // The saved sus4 or catch position is restored once, exactly as in
                                // the first pattern.
                                if (nPostSkip >= 0)
                                {
                                    //前方スキップがあれば、ここで有効にする。
                                    nStepNo = nPostSkip;
                                    nPostSkip = -1;
                                }

                                break;
                            case 2:
                            case 3:
                                // Positions 2 and 3 each strike the three notes afresh instead of
                                // holding the earlier ones.
                                this.m_AccompMidiNoteList.Add(new AccompMidiNote(nBaseNoteIndex, (AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBaseNoteIndex), 0, nGateTime));
                                this.m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex1, (AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nChordNoteIndex1), 0, nGateTime));
                                this.m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex2, (AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nChordNoteIndex2), nGateTime));
                                break;
                            case 4:
                                this.m_AccompMidiNoteList.Add(new AccompMidiNote(-1, -1, nGateTime));
                                break;
                            case 5:  //Remainderデータ
                                // Position 5 strikes the base note and, from a fresh draw, adds
                                // one of three voicings. A draw outside 0 to 9 leaves the base
                                // note alone.
                                this.m_AccompMidiNoteList.Add(new AccompMidiNote(nBaseNoteIndex, (AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBaseNoteIndex), 0, nGateTime));
                                nPatternCount1 = accompFnoise.Next();
                                switch (nPatternCount1)
                                {
                                    case 7:
                                    case 8:
                                    case 9:
                                        // 3 is the second argument to GetChordNoteIndex from three
                                        // semitones above the base, and the next line replaces it
                                        // with the resulting index.
                                        nPatternCount2 = 3;     //最低音より５
                                        nPatternCount2 = GetChordNoteIndex(nBaseNoteIndex + 3, nPatternCount2);
                                        this.m_AccompMidiNoteList.Add(new AccompMidiNote(nPatternCount2, (AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nPatternCount2), nGateTime));
                                        break;
                                    case 3:
                                    case 4:
                                    case 5:
                                    case 6:
                                        // Draws 3 to 6 add both upper notes, the first with the 0
                                        // third argument, as at the opening positions.
                                        this.m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex1, (AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nChordNoteIndex1), 0, nGateTime));
                                        this.m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex2, (AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nChordNoteIndex2), nGateTime));
                                        break;
                                    case 0:
                                    case 1:
                                    case 2:
                                        // Draws 0 to 2 add only the first upper note.
                                        this.m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex1, (AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nChordNoteIndex1), nGateTime));
                                        break;
                                }
                                break;
                            case 6:
                                this.m_AccompMidiNoteList.Add(new AccompMidiNote(-1, -1, nGateTime));
                                break;
                            case 7:
                                // Position 7 repeats position 5 with its own draw, so the two can
                                // give different voicings within one bar.
                                this.m_AccompMidiNoteList.Add(new AccompMidiNote(nBaseNoteIndex, (AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBaseNoteIndex), 0, nGateTime));
                                nPatternCount1 = accompFnoise.Next();
                                switch (nPatternCount1)
                                {
                                    case 7:
                                    case 8:
                                    case 9:
                                        nPatternCount2 = 3;   //最低音より５
                                        nPatternCount2 = GetChordNoteIndex(nBaseNoteIndex + 3, nPatternCount2);
                                        this.m_AccompMidiNoteList.Add(new AccompMidiNote(nPatternCount2, (AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nPatternCount2), nGateTime));
                                        break;
                                    case 3:
                                    case 4:
                                    case 5:
                                    case 6:
                                        this.m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex1, (AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nChordNoteIndex1), 0, nGateTime));
                                        this.m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex2, (AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nChordNoteIndex2), nGateTime));
                                        break;
                                    case 0:
                                    case 1:
                                    case 2:
                                        this.m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex1, (AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nChordNoteIndex1), nGateTime));
                                        break;
                                }

                                break;
                        }
                        // The increment is skipped when a step throws, leaving the failed position
                        // for the catch.
                        nStepNo++;
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        //Remainderデータの条件判断式を決めるときに使う
                        i -= (wTimeBase / 2);
                        // This is the same recovery as in the first pattern. Because no step here
                        // reads list entries, whether it ever runs depends on what the called
                        // methods throw.
                        nPostSkip = nStepNo;  //前方スキップ回数
                        nStepNo = 0;          //補正パターンカウンタを０に戻す（小節頭から始める）
                    }
                }
            }
            catch (UserException ex)
            {
                // The UserException code becomes the result, and only negative codes keep a
                // message.
                if ((nRes = ex.Code) < 0)
                    strErrorMsg = ex.Message;
            }
            catch (Exception ex)
            {
                // Any other exception returns -1 with the message prefixed and sets
                // m_nBaseMidiNoteNo to -1.
                nRes = -1;
                strErrorMsg = "伴奏データを生成中にエラーが発生しました。" + ex.Message;

                this.m_nBaseMidiNoteNo = -1;
            }

            return nRes;
        }
        #endregion

        #region Cグループのパターン
        /// <summary>
        /// バックコーラスパート用の自動伴奏MIDIノートメッセージリストを作成します。
        /// </summary>
        /// <param name="chordOrderInfo">和音順情報</param>
        /// <param name="wTimeBase">TPQN</param>
        /// <param name="accompFnoise">自動伴奏設定情報</param>
        /// <param name="strErrorMsg">エラーメッセージ</param>
        /// <returns>実行結果／自動伴奏MIDIノートメッセージリスト</returns>
        private int CreateAccompMidiNotesPattern2(ChordOrderInfo chordOrderInfo, ushort wTimeBase, ref Fnoise accompFnoise, out string strErrorMsg)
        {
            // 1 is the success result, changed only by the catches at the end.
            int nRes = 1;
            strErrorMsg = string.Empty;

            try
            {
                // A missing chord returns 0 with no message, before the list is replaced.
                if (null == m_Chord)
                    throw new UserException(0);

                //コード譜のチェックは省略

                //************************************************************
                //アルペジオ型
                //************************************************************

                //戻り値用のリストを作成
                m_AccompMidiNoteList = new List<AccompMidiNote>();

                //和音の小節内1小節の総ステップ数を求める。
                int nBarSteps = wTimeBase * (this.m_MusicalTime == MusicalTime.QuadrupleTime ? 4 : 3);

                //補正パターンのカウンタ初期化
                int nStepNo = (int)(chordOrderInfo.Tick % nBarSteps) / (wTimeBase / 2);

                // サスペンドコードの場合は前和音をポストスキップする。
                int nPostSkip = -1;
                int nBaseNoteIndex = -1;
                // The start position and sus4 restart work exactly as in the other two patterns.
                if (this.IsSus4 || this.IsLastChordSus4)
                {
                    nPostSkip = nStepNo;  //前方スキップ回数
                    nStepNo = 0;          //補正パターンカウンタを０に戻す（小節頭から始める）
                }


                //前和音から、音を引き継ぐ（ただし、６ステップ目からは、いつもの位置）
                int nLastLowestNoteIndex = GetLowestNoteIndexInLastAccompChordItem();
                if (nLastLowestNoteIndex >= 0)
                {
                    // As in the first pattern, the voicing follows the previous item's lowest note
                    // when there is one.
                    nBaseNoteIndex = GetNearestNoteIndex(nLastLowestNoteIndex);
                }
                else
                {
                    nBaseNoteIndex = GetLowestNoteIndex(this.m_nBaseNoteIndex + 12, 1);
                }
                // The partner rule is the same as in the first pattern, including argument 2 when
                // a sus4 chord's base note is the fifth.
                int nChordNoteIndex = GetChordNoteIndex(nBaseNoteIndex + 3, (this.IsSus4 || this.IsLastChordSus4) && m_ChordNotes[nBaseNoteIndex].ChordNoteType == ChordNoteType.Fifth ? 2 : 1);

                int i;
                for (i = 0; i < this.m_dwDeltaTime; i += (wTimeBase / 2))
                {
                    int nGateTime = ((this.m_dwDeltaTime - i) >= (wTimeBase / 2)) ? (wTimeBase / 2) : (int)(this.m_dwDeltaTime - i);
                    try
                    {
                        //フレーズ用パターンを、和音の小節内1小節の総ステップ数で繰り返す。）
                        int nPatternCount2 = (this.m_MusicalTime == MusicalTime.QuadrupleTime) ? 8 : 6;
                        // In quadruple time: rest, rest, pair, hold, base, then single notes from
                        // argument 2 and argument 1, then the base again. No draws from
                        // accompFnoise are made here, and in triple time the cycle stops after
                        // position 5.
                        switch (nStepNo % nPatternCount2)
                        {
                            case 0:
                            case 1:
                                // The pair sounds at the opening positions only on the chord's
                                // final eighth.
                                if ((this.m_dwDeltaTime - i) <= (wTimeBase / 2))
                                {
                                    this.m_AccompMidiNoteList.Add(new AccompMidiNote(nBaseNoteIndex, (AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBaseNoteIndex), 0, nGateTime));
                                    this.m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex, (AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nChordNoteIndex), nGateTime));
                                }
                                else
                                    this.m_AccompMidiNoteList.Add(new AccompMidiNote(-1, -1, nGateTime));

                                if (nPostSkip >= 0)
                                {
                                    //前方スキップがあれば、ここで有効にする。
                                    nStepNo = nPostSkip;
                                    nPostSkip = -1;
                                }

                                break;
                            case 2:
                                this.m_AccompMidiNoteList.Add(new AccompMidiNote(nBaseNoteIndex, (AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBaseNoteIndex), 0, nGateTime));
                                this.m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex, (AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nChordNoteIndex), nGateTime));
                                break;
                            case 3:
                                // Position 3 holds the pair as in the first pattern. A chord
                                // starting here has an empty list, so index -2 throws and the
                                // catch below recovers.
                                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 2].GateTime += nGateTime;
                                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 1].GateTime += nGateTime;
                                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 1].StepTime += nGateTime;
                                break;
                            case 4:
                                // Positions 4 to 7 each add a single note with the three-argument
                                // form, one per eighth.
                                this.m_AccompMidiNoteList.Add(new AccompMidiNote(nBaseNoteIndex, (AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBaseNoteIndex), nGateTime));
                                break;
                            case 5:
                                // Position 5 passes 2 and position 6 passes 1 as the second
                                // argument, both starting three semitones above the base.
                                int nChordIndex1 = GetChordNoteIndex(nBaseNoteIndex + 3, 2);
                                this.m_AccompMidiNoteList.Add(new AccompMidiNote(nChordIndex1, (AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nChordIndex1), nGateTime));
                                break;
                            case 6:
                                int nChordIndex2 = GetChordNoteIndex(nBaseNoteIndex + 3, 1);
                                this.m_AccompMidiNoteList.Add(new AccompMidiNote(nChordIndex2, (AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nChordIndex2), nGateTime));
                                break;
                            case 7:
                                this.m_AccompMidiNoteList.Add(new AccompMidiNote(nBaseNoteIndex, (AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBaseNoteIndex), nGateTime));
                                break;
                        }

                        // The increment is skipped when a step throws, leaving the failed position
                        // for the catch.
                        nStepNo++;
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        //Remainderデータの条件判断式を決めるときに使う
                        i -= (wTimeBase / 2);
                        // On a failed list read, the same eighth is replayed as position 0 and the
                        // pattern then continues from the position after the failed one.
                        nPostSkip = nStepNo;  //前方スキップ回数
                        nStepNo = 0;          //補正パターンカウンタを０に戻す（小節頭から始める）
                    }
                }
            }
            catch (UserException ex)
            {
                // The UserException code becomes the result, and only negative codes keep a
                // message.
                if ((nRes = ex.Code) < 0)
                    strErrorMsg = ex.Message;
            }
            catch (Exception ex)
            {
                // Any other exception returns -1 with the message prefixed and sets
                // m_nBaseMidiNoteNo to -1.
                nRes = -1;
                strErrorMsg = "伴奏データを生成中にエラーが発生しました。" + ex.Message;

                this.m_nBaseMidiNoteNo = -1;
            }

            return nRes;
        }
        #endregion

        #region ベースノートの作成
        /// <summary>
        /// ベースノートのMIDIノートメッセージリストを作成します。
        /// </summary>
        /// <param name="chordOrderInfo">和音順情報</param>
        /// <param name="wTimeBase">TPQN</param>
        /// <param name="accompFnoise">自動伴奏設定情報</param>
        /// <param name="strErrorMsg">エラーメッセージ</param>
        /// <returns>実行結果／自動伴奏MIDIノートメッセージリスト</returns>
        protected override int CreateBaseMidiNotes(ChordOrderInfo chordOrderInfo, ushort wTimeBase, ref Fnoise accompFnoise, out string strErrorMsg)
        {
            // 1 is the success result, changed only by the catches at the end.
            int nRes = 1;
            strErrorMsg = string.Empty;

            try
            {
                // A missing chord returns 0 with no message and leaves the list unreplaced, as in
                // the chord patterns.
                if (null == m_Chord)
                    throw new UserException(0);

                //コード譜のチェックは省略

                //************************************************************
                //アルペジオ型
                //************************************************************

                //戻り値用のリストを作成
                m_AccompMidiNoteList = new List<AccompMidiNote>();

                //ベース音の設定
                int j = 0;
                // The step counter j runs from the chord's start, not from the bar position, so
                // the bass rhythm restarts at every chord and has no sus4 handling.
                int nBaseNoteIndex = -1;
                //前和音から、最低音奏を引き継ぐ
                int nLastLowestNoteIndex = GetLowestNoteIndexInLastAccompChordItem();
                // A previous lowest note leads to GetNearestBaseNoteIndex. Otherwise
                // m_nBaseNoteIndex is used as is, without the octave the chord patterns add.
                if (nLastLowestNoteIndex >= 0)
                {
                    nBaseNoteIndex = GetNearestBaseNoteIndex(nLastLowestNoteIndex);
                }
                else
                {
                    nBaseNoteIndex = this.m_nBaseNoteIndex;
                }

                // i moves by an eighth of ticks and j by one step, together; a zero m_dwDeltaTime
                // gives an empty list and a result of 1.
                for (int i = 0; i < this.m_dwDeltaTime; j++, i += (wTimeBase / 2))
                {
                    int nGateTime = ((this.m_dwDeltaTime - i) >= (wTimeBase / 2)) ? (wTimeBase / 2) : (int)(this.m_dwDeltaTime - i);
                    //フレーズ用パターンを、和音の小節内1小節の総ステップ数で繰り返す。）
                    int nPatternCount2 = (this.m_MusicalTime == MusicalTime.QuadrupleTime) ? 8 : 6;
                    // Quadruple time: base held three eighths (0–2), base again for one (3), a
                    // second note held three eighths (4–6), and the same note for one (7). Triple
                    // time keeps positions 0 to 5, so the second note is held two eighths.
                    switch (j % nPatternCount2)
                    {
                        case 0:
                            // Every chord starts at position 0 and adds a note, so the Count - 1
                            // reads at positions 1, 2, 5 and 6 always find an entry. This method
                            // has no per-step catch.
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nBaseNoteIndex, (AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBaseNoteIndex), nGateTime));
                            break;
                        case 1:
                        case 2:
                            // Adding to both GateTime and StepTime of the same note lengthens it
                            // by one eighth. At TPQN 480, positions 0 to 2 give 720 ticks, a
                            // dotted quarter.
                            this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 1].GateTime += nGateTime;
                            this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 1].StepTime += nGateTime;
                            break;
                        case 3:
                            m_AccompMidiNoteList.Add(new AccompMidiNote(nBaseNoteIndex, (AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBaseNoteIndex), nGateTime));
                            break;
                        case 4:
                            {
                                // The second note is looked up with 2 as the second argument from
                                // one semitone above the base. It is then moved down 12 semitones,
                                // one octave, and passed through RoundBaseNoteIndex.
                                int nRoundIndex = GetChordNoteIndex(nBaseNoteIndex + 1, 2) - 12;
                                nRoundIndex = RoundBaseNoteIndex(nRoundIndex);
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nRoundIndex, (AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nRoundIndex), nGateTime));
                            }
                            break;
                        case 5:
                        case 6:
                            this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 1].GateTime += nGateTime;
                            this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 1].StepTime += nGateTime;
                            break;
                        case 7:
                            {
                                // Position 7 repeats the lookup from position 4, so the last
                                // eighth replays that note.
                                int nRoundIndex = GetChordNoteIndex(nBaseNoteIndex + 1, 2) - 12;
                                nRoundIndex = RoundBaseNoteIndex(nRoundIndex);
                                m_AccompMidiNoteList.Add(new AccompMidiNote(nRoundIndex, (AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nRoundIndex), nGateTime));
                            }
                            break;
                    }
                }
            }
            catch (UserException ex)
            {
                // The UserException code becomes the result, and only negative codes keep a
                // message.
                if ((nRes = ex.Code) < 0)
                    strErrorMsg = ex.Message;
            }
            catch (Exception ex)
            {
                // Any other exception returns -1 with the message prefixed and sets
                // m_nBaseMidiNoteNo to -1.
                nRes = -1;
                strErrorMsg = "伴奏データを生成中にエラーが発生しました。" + ex.Message;

                this.m_nBaseMidiNoteNo = -1;
            }

            return nRes;
        }
        #endregion
    }
}

/*
 * Models one chord of an accompaniment track. It lays the chord's tones out on a 48-slot grid of
 * semitone indexes, where index i sounds as MIDI note 36 + i. It finds voicing and bass positions
 * on that grid and lets a derived class fill a list of AccompMidiNote objects. CreateAccomp or
 * CreateBase first fixes the bass index and MIDI number, then calls the derived generator, then
 * transposes; both fill the same list, so the last call decides what the item holds. Each item
 * keeps a link to the preceding item so generators can start near its lowest note. Write turns the
 * list into NoteOn/NoteOff events through SmfWriter, passing leftover step time on to the next
 * item through a ref value.
 */
using System;
using System.Collections.Generic;

using FnoiseClassLibrary;
using ChordClassLibrary;
using SmfClassLibrary;

using UserExceptionClassLibrary;

namespace AccompClassLibrary
{
    /// <summary>
    /// 和音のベース、伴奏の基底クラス
    /// </summary>
    public abstract class AccompChordItem : AccompItem
    {
        /// <summary>
        /// 最低の伴奏のノートナンバー
        /// </summary>
        public const int LOWEST_ACCOMP_MIDI_NOTE_NO = 36;
        /// <summary>
        /// 最低の伴奏用のノートインデックス
        /// </summary>
        public const int LOWEST_ACCOMP_NOTE_INDEX = 18;

        /// <summary>
        /// 最低のベースのノートインデックス
        /// </summary>
        public const int LOWEST_BASE_NOTE_INDEX = 0;

        /// <summary>
        /// 和音
        /// </summary>
        protected Chord m_Chord;
        /// <summary>
        /// 強さ（velocity）
        /// </summary>
        protected int m_nVelocity;
        /// <summary>
        /// ベースのノートインデックス
        /// </summary>
        protected int m_nBaseNoteIndex;
        /// <summary>
        /// ベースのノートナンバー
        /// </summary>
        protected int m_nBaseMidiNoteNo;
        /// <summary>
        /// 和音のノートのリスト
        /// </summary>
        protected ChordNote[] m_ChordNotes;
        /// <summary>
        /// 伴奏の MIDI ノートのリスト
        /// </summary>
        protected List<AccompMidiNote> m_AccompMidiNoteList;
        /// <summary>
        /// 一つ直前の和音
        /// </summary>
        protected AccompChordItem m_LastAccompChordItem;

        /// <summary>
        /// ベースのノートインデックスを、元の位置から何％離れているところで丸めるか
        /// </summary>
        protected double m_PercentageOfDistanceAfterRoundAtRoundBaseNoteIndex;

        /// <summary>
        /// 拍子
        /// </summary>
        protected MusicalTime m_MusicalTime;

        /// <summary>
        /// 生成方式に従って、AccompMidiNote のリストを生成する抽象メソッド
        /// </summary>
        /// <param name="chordOrderInfo">和音の進行情報</param>
        /// <param name="wTimeBase">タイムベース</param>
        /// <param name="accompFnoise">伴奏フォーマットのフィードバックノイズ</param>
        /// <param name="strErrorMsg">エラーメッセージ</param>
        /// <returns>正常終了は 1。モジュール内でエラーが発生した場合「-1」。エラーは発生しなかったが、生成に手動セットの必要な和音が含まれている場合「1」以外の正値</returns>
        protected abstract int CreateAccompMidiNotes(ChordOrderInfo chordOrderInfo, ushort wTimeBase, ref Fnoise accompFnoise, out string strErrorMsg);

        /// <summary>
        /// 生成方式に従って、ベースの AccompMidiNote のリストを生成する抽象メソッド
        /// </summary>
        /// <param name="chordOrderInfo">和音の進行情報</param>
        /// <param name="wTimeBase">タイムベース</param>
        /// <param name="accompFnoise">伴奏フォーマットのフィードバックノイズ</param>
        /// <param name="strErrorMsg">エラーメッセージ</param>
        /// <returns>正常終了は 1。モジュール内でエラーが発生した場合「-1」。エラーは発生しなかったが、生成に手動セットの必要な和音が含まれている場合「1」以外の正値</returns>
        protected abstract int CreateBaseMidiNotes(ChordOrderInfo chordOrderInfo, ushort wTimeBase, ref Fnoise accompFnoise, out string strErrorMsg);

        /// <summary>
        /// 生成方式に従って、新たな伴奏の AccompChordItem オブジェクトを生成する抽象メソッド
        /// </summary>
        /// <param name="chord">和音</param>
        /// <param name="nChannelNo">MIDI チャンネル No</param>
        /// <param name="dwDeltaTime">前の和音からの MIDI デルタタイム</param>
        /// <param name="nVelocity">強さ（velocity）。 1 ～ 127</param>
        /// <param name="lastAccompChordItem">一つ直前の和音</param>
        /// <returns>生成した伴奏の AccompChordItem オブジェクト</returns>

        public abstract AccompChordItem CreateAccompChordItem(Chord chord, int nChannelNo, uint dwDeltaTime, int nVelocity, AccompChordItem lastAccompChordItem);

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="strChord">和音の文字列</param>
        /// <param name="nChannelNo">MIDI チャンネル No</param>
        /// <param name="dwDeltaTime">前の和音からの MIDI デルタタイム</param>
        /// <param name="nVelocity">強さ（velocity）。 1 ～ 127</param>
        /// <param name="lastAccompChordItem">一つ直前の和音</param>
        public AccompChordItem(string strChord, int nChannelNo, uint dwDeltaTime, int nVelocity, AccompChordItem lastAccompChordItem)
            : this(new Chord(strChord), nChannelNo, dwDeltaTime, nVelocity, lastAccompChordItem) { }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="chord">和音</param>
        /// <param name="nChannelNo">MIDI チャンネル No</param>
        /// <param name="dwDeltaTime">前の和音からの MIDI デルタタイム</param>
        /// <param name="nVelocity">強さ（velocity）。 1 ～ 127</param>
        /// <param name="lastAccompChordItem">一つ直前の和音</param>
        public AccompChordItem(Chord chord, int nChannelNo, uint dwDeltaTime, int nVelocity, AccompChordItem lastAccompChordItem)
            : base(nChannelNo, dwDeltaTime)
        {
            // The chord constructor does not assign m_MusicalTime, so it holds the enum's default
            // until the MusicalTime property is set; the parameterless constructor uses
            // QuadrupleTime.
            m_Chord = chord;
            m_nVelocity = nVelocity;
            // -1 marks the bass as not yet computed. SetBaseMidiNoteNo fills both values, and
            // GetNearestBaseNoteIndex returns -1 while the index is still -1.
            m_nBaseNoteIndex = -1;
            m_nBaseMidiNoteNo = -1;
            m_AccompMidiNoteList = null;
            m_LastAccompChordItem = lastAccompChordItem;

            // Default threshold for RoundBaseNoteIndex when it moves an index below 0. The
            // property clamps later values to 0.0–1.0.
            m_PercentageOfDistanceAfterRoundAtRoundBaseNoteIndex = 0.7;

            InitializeNotes();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AccompChordItem()
            : base(0, 0)
        {
            // No chord is set and InitializeNotes is not run, so m_ChordNotes stays null and the
            // grid lookups return -1. Such an item can still build configured items through
            // CreateAccompChordItem.
            m_Chord = null;
            m_nVelocity = 0;
            m_nBaseNoteIndex = -1;
            m_nBaseMidiNoteNo = -1;
            m_ChordNotes = null;
            m_AccompMidiNoteList = null;
            m_LastAccompChordItem = null;

            m_PercentageOfDistanceAfterRoundAtRoundBaseNoteIndex = 0.7;

            m_MusicalTime = MusicalTime.QuadrupleTime;
        }

        /// <summary>
        /// ノートを初期化
        /// </summary>
        private void InitializeNotes()
        {
            // A null chord throws before the grid is built. Any exception is swallowed, leaving
            // m_ChordNotes as far as it got, which is null in the chord constructor.
            try
            {
                if (m_Chord == null)
                    throw new UserException(-1);

                // Every slot first gets a NullChordNote, so any slot without a chord tone reads as
                // empty. Root, third, fifth or sixth, and seventh are then laid down, each at its
                // pitch class modulo 12 and every 12 slots above it; root 9 with third 4 puts the
                // third at 1, 13, 25 and 37. A later tone overwrites an earlier one in the same
                // slot. A sixth replaces the fifth, and the seventh is added only when Third is
                // below 5, which keeps it out of sus4 chords.
                m_ChordNotes = new ChordNote[48];	// 48 個

                // Null ノートを先に当てはめる
                for (int i = 0; i < m_ChordNotes.Length; m_ChordNotes[i++] = new NullChordNote()) ;

                // ルート
                for (int i = m_Chord.Root; i < m_ChordNotes.Length; i += 12)
                    m_ChordNotes[i] = new ChordNote(ChordNoteType.Root, m_Chord.Root);

                // ３度
                for (int i = (m_Chord.Root + m_Chord.Third) % 12; i < m_ChordNotes.Length; i += 12)
                    m_ChordNotes[i] = new ChordNote(ChordNoteType.Third, m_Chord.Third);
                
                // 5度または6度
                if (m_Chord.Sixth > 0)
                    for (int i = (m_Chord.Root + m_Chord.Sixth) % 12; i < m_ChordNotes.Length; i += 12)
                        m_ChordNotes[i] = new ChordNote(ChordNoteType.Sixth, m_Chord.Sixth);
                else
                    for (int i = (m_Chord.Root + m_Chord.Fifth) % 12; i < m_ChordNotes.Length; i += 12)
                        m_ChordNotes[i] = new ChordNote(ChordNoteType.Fifth, m_Chord.Fifth);

                // ７（セブンス）
                if (m_Chord.Third < 5 && m_Chord.Seventh > 0)
                    for (int i = (m_Chord.Root + m_Chord.Seventh) % 12; i < m_ChordNotes.Length; i += 12)
                        m_ChordNotes[i] = new ChordNote(ChordNoteType.Seventh, m_Chord.Seventh);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// ノートのリスト
        /// </summary>
        public ChordNote[] ChordNotes
        {
            get { return m_ChordNotes; }
        }

        /// <summary>
        /// この和音が sus4 かどうか
        /// </summary>
        public bool IsSus4
        {
            get
            {
                // A third of 5 semitones above the root is what counts as sus4 here.
                return m_Chord != null
                    && m_Chord.Third == 5;
            }
        }

        /// <summary>
        /// 一個前の和音が sus4 かどうか
        /// </summary>
        public bool IsLastChordSus4
        {
            get
            {
                // False when there is no preceding item.
                return m_LastAccompChordItem != null
                    && m_LastAccompChordItem.IsSus4;
            }
        }

        /// <summary>
        /// sus4 の音のノートインデックス
        /// </summary>
        /// <param name="nStartNoteIndex">取得を開始するベースのノートインデックス</param>
        /// <returns>ノートインデックス。エラー時は -1</returns>
        public int GetSus4NoteIndex(int nStartNoteIndex)
        {
            // Walks the series Root + Third, then +12, +24 and so on, and stops at the first value
            // not below nStartNoteIndex. Root 0 and third 5 give 5, 17, 29, 41, so a start of 20
            // returns 29. A start at or past the grid end, a missing chord or a null grid gives
            // -1.
            int nNoteIndex = -1;
            try
            {
                if (nStartNoteIndex >= m_ChordNotes.Length) throw new UserException(-1);
                if (m_Chord == null) throw new UserException(-2);

                for (nNoteIndex = m_Chord.Root + m_Chord.Third;
                     (nNoteIndex < m_ChordNotes.Length && nNoteIndex < nStartNoteIndex);
                     nNoteIndex += 12) ;
            }
            catch (Exception)
            {
                nNoteIndex = -1;
            }

            return nNoteIndex;
        }

        /// <summary>
        /// 拍子
        /// </summary>
        public MusicalTime MusicalTime
        {
            get { return m_MusicalTime; }
            set { m_MusicalTime = value; }
        }

        /// <summary>
        /// ノートインデックスを取得するにさいし、
        /// 元の位置から何％離れているところで丸めるかのプロパティ
        /// </summary>
        public double PercentageOfDistanceAfterRoundAtRoundBaseNoteIndex
        {
            get { return m_PercentageOfDistanceAfterRoundAtRoundBaseNoteIndex; }
            // Values outside 0.0–1.0 are clamped, so 1.5 is stored as 1.0.
            set { m_PercentageOfDistanceAfterRoundAtRoundBaseNoteIndex = value < 0.0 ? 0.0 : value > 1.0 ? 1.0 : value; }
        }

        /// <summary>
        /// ノートインデックスを丸める
        /// </summary>
        /// <param name="nBaseNoteIndex">丸める前のノートインデックス</param>
        /// <returns>丸めた後のノートインデックス</returns>
        public int RoundBaseNoteIndex(int nBaseNoteIndex)
        {
            // Indexes 0 to 17 come back unchanged; only indexes of 18 and above or below 0 are
            // moved. The result is measured against m_nBaseNoteIndex, so SetBaseMidiNoteNo must
            // have run first. For 18 and up, the index walks down chord note by chord note until
            // it drops under 18. For C major with bass 12, 24 steps down to 19 and then to 16.
            if (nBaseNoteIndex >= AccompChordItem.LOWEST_ACCOMP_NOTE_INDEX)
            {
                while ((nBaseNoteIndex = this.GetChordNoteIndex(nBaseNoteIndex - 1, -1)) >= AccompChordItem.LOWEST_ACCOMP_NOTE_INDEX) ;

                // Climbs back up until the note is at least 3 semitones above the bass; 16 − 12 =
                // 4, so 16 stays. If the walk down ran out of chord notes and gave -1, this climbs
                // from the lowest chord note.
                while (nBaseNoteIndex - m_nBaseNoteIndex < 3)
                    nBaseNoteIndex = this.GetChordNoteIndex(nBaseNoteIndex + 1, 1);
            }
            else if (nBaseNoteIndex < 0)
            {
                // A negative index is first replaced by the lowest chord note at 0 or above.
                // GetChordNoteIndex returns -1 for negative starts, so the loop repeats until it
                // searches from 0. nOriginal keeps the input for the distance test.
                int nOriginal;
                for (nOriginal = nBaseNoteIndex;
                     (nBaseNoteIndex = this.GetChordNoteIndex(nBaseNoteIndex + 1, 1)) < 0;
                     ) ;

                // The note is kept as found unless it lies at or above the bass, or its distance
                // from the bass is under the set fraction of the input's distance. With bass 12,
                // input -3 and lowest chord note 0, the ratio is 12 / 15 = 0.8. That is not under
                // 0.7 and 0 is below 12, so 0 is returned.
                if (nBaseNoteIndex >= m_nBaseNoteIndex
                    || Math.Abs(m_nBaseNoteIndex - nBaseNoteIndex) / (double)Math.Abs(m_nBaseNoteIndex - nOriginal) < m_PercentageOfDistanceAfterRoundAtRoundBaseNoteIndex)
                {
                    // Climbs chord notes while below 18 and still nearer the bass than the input
                    // was, then steps back under 18. It moves one chord note up if it lands
                    // exactly on the bass.
                    while (nBaseNoteIndex < AccompChordItem.LOWEST_ACCOMP_NOTE_INDEX
                           && Math.Abs(m_nBaseNoteIndex - nBaseNoteIndex) < Math.Abs(m_nBaseNoteIndex - nOriginal))
                        nBaseNoteIndex = this.GetChordNoteIndex(nBaseNoteIndex + 1, 1);

                    while (nBaseNoteIndex >= AccompChordItem.LOWEST_ACCOMP_NOTE_INDEX)
                        nBaseNoteIndex = this.GetChordNoteIndex(nBaseNoteIndex - 1, -1);

                    if (nBaseNoteIndex == m_nBaseNoteIndex) nBaseNoteIndex = this.GetChordNoteIndex(nBaseNoteIndex + 1, 1);
                }
            }

            return nBaseNoteIndex;
        }

        /// <summary>
        /// 最低音のノートインデックス
        /// </summary>
        /// <returns>最低音のノートインデックス。エラー時は -1</returns>
        public int GetLowestNoteIndex()
        {
            // 999 stands for nothing found, and empty and grace notes are skipped. A null list or
            // a list with no eligible note gives -1, which is also what an item reports after
            // Dispose.
            int nMin = 999;
            try
            {
                if (m_AccompMidiNoteList == null)
                    throw new UserException(-1);

                foreach (AccompMidiNote note in m_AccompMidiNoteList)
                    if (!note.IsEmpty && !note.Grace && note.NoteIndex < nMin)
                        nMin = note.NoteIndex;

                if (nMin == 999)
                    throw new UserException(-2);
            }
            catch (Exception)
            {
                nMin = -1;
            }

            return nMin;
        }

        /// <summary>
        /// 指定したノートインデックスよりシフトした位置にあるノートのノートインデックス
        /// オフセットに対して音が下に外れてしまう場合、もとに戻って伴奏用のコードノートを探す
        /// </summary>
        /// <param name="nStartNoteIndex">取得を開始するベースのノートインデックス</param>
        /// <param name="nOffsetNoteCount">何個前、あるいは後か（0 はインターバル 1 と同じ）</param>
        /// <returns>ノートインデックス。エラー時は -1</returns>
        protected int GetLowestNoteIndex(int nStartNoteIndex, int nOffsetNoteCount)
        {
            // Takes the chord note nOffsetNoteCount positions from nStartNoteIndex, then moves up
            // chord by chord while the result is below 18. In C major from 13 with offset 2, 16 is
            // the first chord note and 19 the second, and 19 already passes. A negative offset or
            // running off the grid gives -1.
            int nNoteIndex = -1;
            try
            {
                if (nOffsetNoteCount < 0) throw new UserException(-1);

                do
                {
                    if ((nNoteIndex = this.GetChordNoteIndex(nStartNoteIndex, nOffsetNoteCount)) < 0)
                        throw new UserException(-2);

                    // Later rounds search from the next slot with offset 1, which is the nearest
                    // chord note above.
                    nStartNoteIndex = nNoteIndex + 1;
                    nOffsetNoteCount = 1;
                } while (nNoteIndex < AccompChordItem.LOWEST_ACCOMP_NOTE_INDEX);
            }
            catch (Exception)
            {
                nNoteIndex = -1;
            }

            return nNoteIndex;
        }

        /// <summary>
        /// 一個前の和音での、もっとも低いノートのノートインデックス
        /// </summary>
        /// <returns>もっとも低いノートのノートインデックス。エラー時は -1</returns>
        public int GetLowestNoteIndexInLastAccompChordItem()
        {
            // -1 when there is no preceding item or it has no usable notes; the generators then
            // pick a fresh start.
            if (m_LastAccompChordItem == null) return -1;
            else return m_LastAccompChordItem.GetLowestNoteIndex();
        }

        /// <summary>
        /// ターゲットとなるノートインデックスにもっとも近い伴奏用のノートインデックス
        /// もっとも近いノートが２つある場合は低い音の方
        /// </summary>
        /// <param name="nTargetNoteIndex">ターゲットとなるノートインデックス</param>
        /// <returns>伴奏用のノートインデックス。エラー時は -1</returns>
        public int GetNearestNoteIndex(int nTargetNoteIndex)
        {
            // Scans all 48 slots for the chord note closest to the target, and the strict < keeps
            // the lower index on a tie. A result below 18 is moved up to the first chord note at
            // or above 18. For C major and target 17, 16 (distance 1) beats 19 (distance 2) and is
            // then raised to 19. A null grid or running off the end gives -1.
            int nNoteIndex = -1;
            int nMin = 999;
            try
            {
                if (m_ChordNotes == null)
                    throw new UserException(-1);

                for (int i = 0; i < m_ChordNotes.Length; i++)
                {
                    if (!m_ChordNotes[i].IsEmpty && Math.Abs(nTargetNoteIndex - i) < nMin)
                    {
                        nNoteIndex = i;
                        nMin = Math.Abs(nTargetNoteIndex - i);
                    }
                }

                if (nNoteIndex < AccompChordItem.LOWEST_ACCOMP_NOTE_INDEX)
                {
                    do nNoteIndex++;
                    while (nNoteIndex < AccompChordItem.LOWEST_ACCOMP_NOTE_INDEX || m_ChordNotes[nNoteIndex].IsEmpty);
                }
            }
            catch (Exception)
            {
                nNoteIndex = -1;
            }

            return nNoteIndex;
        }

        /// <summary>
        /// ターゲットとなるノートインデックスにもっとも近いベースのノートインデックス
        /// もっとも近いノートが２つある場合は高い音の方
        /// </summary>
        /// <param name="nTargetNoteIndex">ターゲットとなるノートインデックス</param>
        /// <returns>ベースのノートインデックス。エラー時は -1</returns>
        public int GetNearestBaseNoteIndex(int nTargetNoteIndex)
        {
            // Only two candidates are tried: the bass index and, when it is at least 12, the same
            // note an octave lower. The lower one wins only when strictly closer, so ties stay on
            // the bass. With bass 12 and target 5, index 0 is 5 away and 12 is 7 away, so 0 is
            // returned.
            int nNoteIndex = -1;
            try
            {
                if (m_nBaseNoteIndex == -1)
                    throw new UserException(-1);

                if (m_nBaseNoteIndex - 12 >= 0)
                {
                    int nOverOctave = Math.Abs(nTargetNoteIndex - (m_nBaseNoteIndex - 12));
                    int nSameOctave = Math.Abs(nTargetNoteIndex - m_nBaseNoteIndex);

                    nNoteIndex = m_nBaseNoteIndex
                               - (nOverOctave < nSameOctave ? 12 : 0);
                }
                else
                {
                    nNoteIndex = m_nBaseNoteIndex;
                }
            }
            catch (Exception) { nNoteIndex = -1; }

            return nNoteIndex;
        }

        /// <summary>
        /// AccompMidiNote のリストを作成
        /// </summary>
        /// <param name="chordOrderInfo">和音の進行情報</param>
        /// <param name="wTimeBase">タイムベース</param>
        /// <param name="nTranspose">移調する半音の数</param>
        /// <param name="accompFnoise">伴奏フォーマットのフィードバックノイズ</param>
        /// <param name="strErrorMsg">エラーメッセージ</param>
        /// <returns>正常終了は 1。ベースの設定でエラーが発生した場合「-1」、伴奏の生成でエラーが発生した場合「-2」。移調後のノートナンバーが MIDI の音域を下に超えた場合は「-3」、上に超えた場合は「-4」</returns>
        public int CreateAccomp(ChordOrderInfo chordOrderInfo, ushort wTimeBase, int nTranspose, ref Fnoise accompFnoise, out string strErrorMsg)
        {
            // The bass comes first because the generators read m_nBaseNoteIndex and
            // m_nBaseMidiNoteNo. A 0 from SetBaseMidiNoteNo (no chord) is not a failure, and any
            // non-negative generator result counts as success.
            if (SetBaseMidiNoteNo(out strErrorMsg) < 0)
                return -1;

            if (CreateAccompMidiNotes(chordOrderInfo, wTimeBase, ref accompFnoise, out strErrorMsg) < 0)
                return -2;

            // Shifts each note whose NoteNo is 0 or more and stops at the first one leaving 0–127,
            // after the notes before it have already been shifted. NoteNo 120 with +10 gives 130
            // and returns -4.
            if (nTranspose != 0)
            {
                for (int i = 0; i < m_AccompMidiNoteList.Count; i++)
                {
                    if (m_AccompMidiNoteList[i].NoteNo >= 0)
                    {
                        m_AccompMidiNoteList[i].NoteNo += nTranspose;
                        if (m_AccompMidiNoteList[i].NoteNo < 0)
                        {
                            strErrorMsg = "これより下に移調すると MIDI の音域を超えたノートが発生します。";
                            return -3;
                        }
                        else if (m_AccompMidiNoteList[i].NoteNo > 127)
                        {
                            strErrorMsg = "これより上に移調すると MIDI の音域を超えたノートが発生します。";
                            return -4;
                        }
                    }
                }
            }

            return 1;
        }

        /// <summary>
        /// ベースの AccompMidiNote のリストを作成
        /// </summary>
        /// <param name="chordOrderInfo">和音の進行情報</param>
        /// <param name="wTimeBase">タイムベース</param>
        /// <param name="nTranspose">移調する半音の数</param>
        /// <param name="accompFnoise">伴奏フォーマットのフィードバックノイズ</param>
        /// <param name="strErrorMsg">エラーメッセージ</param>
        /// <returns>正常終了は 1。ベースの設定でエラーが発生した場合「-1」、ベースの生成でエラーが発生した場合「-2」。移調後のノートナンバーが MIDI の音域を下に超えた場合は「-3」、上に超えた場合は「-4」</returns>
        public int CreateBase(ChordOrderInfo chordOrderInfo, ushort wTimeBase, int nTranspose, ref Fnoise accompFnoise, out string strErrorMsg)
        {
            // Same steps as CreateAccomp, but with the bass generator. Both fill
            // m_AccompMidiNoteList, so whichever runs last on an item decides what Write outputs.
            if (SetBaseMidiNoteNo(out strErrorMsg) < 0)
                return -1;

            if (CreateBaseMidiNotes(chordOrderInfo, wTimeBase, ref accompFnoise, out strErrorMsg) < 0)
                return -2;

            // Same transposition rules and return codes as in CreateAccomp.
            if (nTranspose != 0)
            {
                for (int i = 0; i < m_AccompMidiNoteList.Count; i++)
                {
                    if (m_AccompMidiNoteList[i].NoteNo >= 0)
                    {
                        m_AccompMidiNoteList[i].NoteNo += nTranspose;
                        if (m_AccompMidiNoteList[i].NoteNo < 0)
                        {
                            strErrorMsg = "これより下に移調すると MIDI の音域を超えたノートが発生します。";
                            return -3;
                        }
                        else if (m_AccompMidiNoteList[i].NoteNo > 127)
                        {
                            strErrorMsg = "これより上に移調すると MIDI の音域を超えたノートが発生します。";
                            return -4;
                        }
                    }
                }
            }
            
            return 1;
        }

        /// <summary>
        /// 伴奏用のベースのノートナンバーを設定
        /// </summary>
        /// <param name="strErrorMsg">エラーメッセージ</param>
        /// <returns>1：正常、0：和音が設定されていない場合、-1：エラーが発生</returns>
        private int SetBaseMidiNoteNo(out string strErrorMsg)
        {
            // Uses the chord's separate bass note when IsBase is set, else the root. Indexes 0–2
            // are raised an octave, and the MIDI number is 36 plus the index: root 0 becomes index
            // 12 and MIDI 48, root 5 stays 5 and MIDI 41. With no chord the result is 0, the MIDI
            // number -1 and the message empty.
            int nRet = 1;
            strErrorMsg = string.Empty;

            try
            {
                if (m_Chord == null)
                    throw new UserException(0);

                // ベースを生成
                int nBaseNoteIndex = m_Chord.IsBase ? m_Chord.Base : m_Chord.Root;
                m_nBaseNoteIndex = nBaseNoteIndex + (nBaseNoteIndex <= 2 ? 12 : 0);	// インデックス 2 以下のベースは１オクターブ上にシフトする
                m_nBaseMidiNoteNo = AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO
                                  + m_nBaseNoteIndex;
            }
            catch (UserException ex)
            {
                // Codes of 0 and below clear the MIDI number; only negative codes carry a message.
                if ((nRet = ex.Code) <= 0)
                {
                    m_nBaseMidiNoteNo = -1;

                    if (ex.Code < 0)
                    {
                        strErrorMsg = ex.Message;
                    }
                }
            }
            catch (Exception ex)
            {
                nRet = -1;
                strErrorMsg = "ベースラインを生成中にエラーが発生しました。" + ex.Message;

                m_nBaseMidiNoteNo = -1;
            }

            return nRet;
        }

        /// <summary>
        /// AccompMidiNote のリストを作成
        /// </summary>
        /// <param name="wTimeBase">タイムベース</param>
        /// <param name="strErrorMsg">エラーメッセージ</param>
        /// <returns>1：正常、0：和音が設定されていない場合、-1：エラーが発生</returns>
        private int CreateAccompMidiNotes(ushort wTimeBase, out string strErrorMsg)
        {
            // Steps through the delta time in halves of wTimeBase and adds one note per step, at
            // most five. Step 0 is the bass, step 1 the bass plus Fifth and step 2 the bass an
            // octave up. The fifth note lasts for all the remaining time.
            int nRet = 1;
            strErrorMsg = string.Empty;

            try
            {
                if (m_Chord == null)
                    throw new UserException(0);

                // AccompMidiNote のリストを作成
                m_AccompMidiNoteList = new List<AccompMidiNote>();
                int nIdx = 0;
                for (int nStepTime = 0; nStepTime < m_dwDeltaTime; nStepTime += wTimeBase / 2)
                {
                    AccompMidiNote accompMidiNote = null;
                    // A gate is half a timebase, or whatever delta time is left if that is less.
                    // With timebase 480 and delta 600, steps 0, 240 and 480 get gates 240, 240 and
                    // 120.
                    int nGateTime = (int)m_dwDeltaTime - nStepTime >= (wTimeBase / 2) ? (wTimeBase / 2) : (int)m_dwDeltaTime - nStepTime;

                    switch (nIdx)
                    {
                        case 0: accompMidiNote = new AccompMidiNote(m_nBaseNoteIndex, m_nBaseMidiNoteNo, nGateTime); break;
                        case 1: accompMidiNote = new AccompMidiNote(m_nBaseNoteIndex + m_Chord.Fifth, m_nBaseMidiNoteNo + m_Chord.Fifth, nGateTime); break;
                        case 2: accompMidiNote = new AccompMidiNote(m_nBaseNoteIndex + 12, m_nBaseMidiNoteNo + 12, nGateTime); break;
                        case 3: accompMidiNote = new AccompMidiNote(m_nBaseNoteIndex + 12 + m_Chord.Third, m_nBaseMidiNoteNo + m_Chord.Fifth, nGateTime); break;
                        case 4: accompMidiNote = new AccompMidiNote(m_nBaseNoteIndex + 12 + m_Chord.Fifth, m_nBaseMidiNoteNo + 12 + m_Chord.Third, (int)m_dwDeltaTime - nStepTime); break;
                    }

                    m_AccompMidiNoteList.Add(accompMidiNote);

                    if (++nIdx > 4)
                        break;
                }
            }
            catch (UserException ex)
            {
                // No chord gives 0 with no message.
                if ((nRet = ex.Code) < 0)
                {
                    strErrorMsg = ex.Message;
                }
            }
            catch (Exception ex)
            {
                nRet = -1;
                strErrorMsg = "伴奏データを生成中にエラーが発生しました。" + ex.Message;

                m_nBaseMidiNoteNo = -1;
            }

            return nRet;
        }

        /// <summary>
        /// ベースのノートナンバー
        /// </summary>
        public int BaseMidiNoteNo
        {
            get { return m_nBaseMidiNoteNo; }
        }

        /// <summary>
        /// 指定したノートインデックスよりシフトした位置にあるノートのノートインデックス
        /// </summary>
        /// <param name="nStartNoteIndex">取得を開始するベースのノートインデックス</param>
        /// <param name="nOffsetNoteCount">何個前、あるいは後か（0 はインターバル 1 と同じ）</param>
        /// <returns>ノートインデックス。エラー時は -1</returns>
        protected int GetChordNoteIndex(int nStartNoteIndex, int nOffsetNoteCount)
        {
            // Empty slots are passed without counting, and each chord tone reached uses up one
            // count. Offset 1 returns the chord note at or above the start, -1 the one at or
            // below, and 2 or -2 the next one beyond. For C major without a seventh from 13,
            // offset 1 gives 16, -1 gives 12 and -2 gives 7. Leaving the grid at either end gives
            // -1.
            int nNoteIndex = -1;

            try
            {
                // 0 is treated as 1, so it searches upward.
                if (nOffsetNoteCount == 0)
                    nOffsetNoteCount = 1;

                if (nStartNoteIndex < 0) throw new UserException(-1);
                if (nStartNoteIndex >= m_ChordNotes.Length) throw new UserException(-2);

                if (nOffsetNoteCount > 0)
                {
                    while (m_ChordNotes[nStartNoteIndex].IsEmpty || --nOffsetNoteCount != 0)
                    {
                        if ((nStartNoteIndex += 1) < 0) throw new UserException(-3);
                        if (nStartNoteIndex >= m_ChordNotes.Length) throw new UserException(-4);
                    }
                }
                else
                {
                    while (m_ChordNotes[nStartNoteIndex].IsEmpty || ++nOffsetNoteCount != 0)
                    {
                        if ((nStartNoteIndex -= 1) < 0) throw new UserException(-3);
                        if (nStartNoteIndex >= m_ChordNotes.Length) throw new UserException(-4);
                    }
                }

                nNoteIndex = nStartNoteIndex;
            }
            catch (Exception) { nNoteIndex = -1; }

            return nNoteIndex;
        }

        /// <summary>
        /// 指定したノートインデックスよりシフトした位置にあるノートのノートインデックス
        /// </summary>
        /// <param name="nStartNoteIndex">取得を開始するベースのノートインデックス</param>
        /// <param name="chordNoteType">ターゲットとなる ChordNoteType</param>
        /// <returns>ノートインデックス。エラー時は -1</returns>
        protected int GetChordNoteIndex(int nStartNoteIndex, ChordNoteType chordNoteType)
        {
            // Returns the first slot at or above the start whose ChordNoteType matches, or -1 if
            // the grid ends first.
            int nNoteIndex = -1;

            try
            {
                if (nStartNoteIndex < 0) throw new UserException(-1);
                if (nStartNoteIndex >= m_ChordNotes.Length) throw new UserException(-2);

                while (m_ChordNotes[nStartNoteIndex].ChordNoteType != chordNoteType)
                {
                    if ((nStartNoteIndex += 1) >= m_ChordNotes.Length) throw new UserException(-3);
                }

                nNoteIndex = nStartNoteIndex;
            }
            catch (Exception) { nNoteIndex = -1; }

            return nNoteIndex;
        }

        /// <summary>
        /// 作成した伴奏の内の最後のノートインデックス。
        /// </summary>
        /// <returns>ノートインデックス。エラー時は -1</returns>
        protected int GetLastAccompNoteIndex()
        {
            // NoteIndex of the last note added to the list, or -1 if the list is missing or empty.
            int nNoteIndex = -1;

            try
            {
                if (m_AccompMidiNoteList == null)
                    throw new UserException(-1);

                if (m_AccompMidiNoteList.Count == 0)
                    throw new UserException(-2);

                nNoteIndex = m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].NoteIndex;
            }
            catch (Exception) { nNoteIndex = -1; }

            return nNoteIndex;
        }

        /// <summary>
        /// NoteOff イベントを書き込み、現在再生中のノートのリストから削除する
        /// </summary>
        /// <param name="smfWriter">SmfWriter オブジェクト</param>
        /// <param name="playingAccompMidiNoteList">再生中のノートのリスト</param>
        /// <param name="nGateTimeReduce">書き込みを行うステップタイムから減らすゲートタイム</param>
        /// <param name="strErrorMsg">エラーメッセージ</param>
        /// <returns>このメソッドで減らした分以降のステップタイム。エラーの場合は負値</returns>
        private int WriteNoteOffEvents(SmfWriter smfWriter, ref PlayingAccompMidiNoteList playingAccompMidiNoteList, int nGateTimeReduce, out string strErrorMsg)
        {
            // nGateTimeReduce is the time waited since the last written event. Of the notes
            // ReduceGateTime returns, the first NoteOff comes GateTime + nGateTimeReduce after
            // that event, and each later one at the gap between consecutive GateTime values. The
            // deltas add up to the last note's GateTime + nGateTimeReduce, so the result is minus
            // that GateTime, or nGateTimeReduce itself when nothing stops. Write uses the result
            // as the delta for its next event.
            int nStepTime = nGateTimeReduce;
            strErrorMsg = string.Empty;

            try
            {
                AccompMidiNote[] notes = playingAccompMidiNoteList.ReduceGateTime(nGateTimeReduce);
                for (int i = 0; i < notes.Length; i++)
                {
                    int nStepTimeDelta = i == 0 ? notes[i].GateTime + nGateTimeReduce : notes[i].GateTime - notes[i - 1].GateTime;
                    if (smfWriter.WriteNoteOffEvent((uint)nStepTimeDelta, (byte)m_nChannelNo, (byte)notes[i].NoteNo) < 0)
                        throw new UserException(-1, "ノートオフコマンドを書き込み中にエラーが発生しました。");

                    nStepTime -= nStepTimeDelta;
                }
                playingAccompMidiNoteList.ClearOffNotes();
            }
            catch (UserException ex) { nStepTime = ex.Code; strErrorMsg = ex.Message; }
            catch (Exception ex)
            {
                nStepTime = -1;
                strErrorMsg = "ノートオフコマンドを書き込み中にエラーが発生しました。" + ex.Message;
            }

            return nStepTime;
        }

        /// <summary>
        /// NoteOff イベントを書き込み、現在再生中のノートのリストから削除する
        /// </summary>
        /// <param name="smfWriter">SmfWriter オブジェクト</param>
        /// <param name="playingAccompMidiNoteList">再生中のノートのリスト</param>
        /// <param name="strErrorMsg">エラーメッセージ</param>
        /// <returns>まだ NoteOff されていない分の gatetime の和。エラーの場合は -1</returns>
        private int WriteNoteOffEvents(SmfWriter smfWriter, ref PlayingAccompMidiNoteList playingAccompMidiNoteList, out string strErrorMsg)
        {
            // Stops every playing note in the order PlayingNotes gives. The first comes after its
            // own GateTime and each later one after the gap to the previous GateTime. The returned
            // sum is therefore the last note's GateTime, and the list is emptied afterwards.
            int nGateTimeSum = 0;
            strErrorMsg = string.Empty;

            try
            {
                AccompMidiNote[] notes = playingAccompMidiNoteList.PlayingNotes;
                for (int i = 0; i < notes.Length; i++)
                {
                    int nStepTimeDelta = i == 0 ? notes[i].GateTime : notes[i].GateTime - notes[i - 1].GateTime;
                    if (smfWriter.WriteNoteOffEvent((uint)nStepTimeDelta, (byte)m_nChannelNo, (byte)notes[i].NoteNo) < 0)
                        throw new UserException(-1, "ノートオフコマンドを書き込み中にエラーが発生しました。");

                    nGateTimeSum += nStepTimeDelta;
                }
                playingAccompMidiNoteList.Clear();
            }
            catch (UserException ex) { nGateTimeSum = ex.Code; strErrorMsg = ex.Message; }
            catch (Exception ex)
            {
                nGateTimeSum = -1;
                strErrorMsg = "ノートオフコマンドを書き込み中にエラーが発生しました。" + ex.Message;
            }

            return nGateTimeSum;
        }

        /// <summary>
        /// この AccompItem オブジェクトを SMF に MIDI イベントとして書き込む
        /// </summary>
        /// <param name="smfWriter">SmfWriter オブジェクト</param>
        /// <param name="nStepTime">ステップタイム</param>
        /// <param name="strErrorMsg">エラーメッセージ</param>
        /// <returns>「1」正常終了。「-1」エラーが発生した。</returns>
        public override int Write(SmfWriter smfWriter, ref int nStepTime, out string strErrorMsg)
        {
            // nStepTime comes in as the delta owed before this item's first event and goes out as
            // the delta owed after its last one, so consecutive items chain without gaps. With no
            // chord nothing is written, the whole delta time is added to nStepTime and 1 is
            // returned.
            int nRet = 1;
            strErrorMsg = string.Empty;
            
            try
            {
                if (m_Chord == null)
                {
                    nStepTime += (int)m_dwDeltaTime;
                    throw new UserException(1);
                }

                // Holds notes whose NoteOff is still owed. It is created per call, so no sounding
                // note carries over to the next item.
                PlayingAccompMidiNoteList playingAccompMidiNoteList = new PlayingAccompMidiNoteList();

                // AccompMidiNote のリストを書き込み
                foreach (AccompMidiNote note in m_AccompMidiNoteList)
                {
                    // NoteOff イベントを書き込み、現在再生中のノートのリストから削除する
                    if ((nStepTime = WriteNoteOffEvents(smfWriter, ref playingAccompMidiNoteList, nStepTime, out strErrorMsg)) < 0)
                        throw new UserException(-1, strErrorMsg);

                    // Enabled が true => 鳴らす
                    if (note.Enabled && note.NoteNo > 0)
                    {
                        // NoteOn イベントを書き込む
                        if (smfWriter.WriteNoteOnEvent((uint)nStepTime, (byte)m_nChannelNo, (byte)note.NoteNo, (byte)m_nVelocity) < 0)
                            throw new UserException(-1, "伴奏データの、ノートオンコマンドを書き込み中にエラーが発生しました。");

                        // 現在再生中のノートのリストに追加
                        if (playingAccompMidiNoteList.Add(note) < 0)
                            throw new UserException(-1, "伴奏データを書き込み中にエラーが発生しました。");

                        // After a NoteOn, the delta owed restarts from this note's StepTime.
                        nStepTime = note.StepTime;
                    }
                    else	// Enabled が false => 鳴らさない
                    {
                        // A disabled note or one with NoteNo 0 or below writes nothing. Its
                        // StepTime is added to the delta owed, so the next event lands later.
                        nStepTime += note.StepTime;
                    }
                }

                // すべての NoteOff イベントを書き込み、現在再生中のノートのリストから削除する
                int nGateTimeSum;
                // Stops every note still sounding at the end of the item.
                if ((nGateTimeSum = WriteNoteOffEvents(smfWriter, ref playingAccompMidiNoteList, out strErrorMsg)) < 0)
                    throw new UserException(-1, strErrorMsg);

                // The time spent on those NoteOffs comes off the delta owed, floored at 0; 480
                // owed with a sum of 600 leaves 0.
                nStepTime = nStepTime - nGateTimeSum >= 0 ? nStepTime - nGateTimeSum : 0;
            }
            catch (UserException ex) { nRet = ex.Code; strErrorMsg = ex.Message; }
            catch (Exception ex)
            {
                nRet = -1;
                strErrorMsg = "伴奏データを書き込み中にエラーが発生しました。" + ex.Message;
            }

            return nRet;
        }

        /// <summary>
        /// リソースを解放
        /// </summary>
        public override void Dispose()
        {
            // After this, Write on an item with a chord returns -1 and GetLowestNoteIndex returns
            // -1. A following chord that links to this item then acts as if it had no predecessor.
            if (m_AccompMidiNoteList != null)
            {
                m_AccompMidiNoteList.Clear();
                m_AccompMidiNoteList = null;
            }
        }
    }
}

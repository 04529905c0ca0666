/*
 * Keeps up to 128 sounding notes in a fixed array of reused slots, and a slot is not tied to any
 * note number. Add merges a repeated note into a matching slot or fills the first empty one.
 * ReduceGateTime advances time by cutting every gate time and returns copies of notes that have
 * ended, but it leaves them in place, so ClearOffNotes must run to free their slots. Returned
 * arrays hold clones sorted by gate time.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace AccompClassLibrary {
    //演奏中ノートリスト
    public class PlayingAccompMidiNoteList {

        //データ-----------------------------------------------
        AccompMidiNote[] m_PlayingAccompMidiNotes;      //演奏中ノート

        //コンストラクタ-----------------------------------------
        public PlayingAccompMidiNoteList() {
            // Every slot starts as an empty note, so the loops never meet null.
            m_PlayingAccompMidiNotes = new AccompMidiNote[128];
            for (int i = 0; i < m_PlayingAccompMidiNotes.Length; i++) {
                m_PlayingAccompMidiNotes[i] = new AccompMidiNote();
            }
        }

        //メソッド---------------------------------------------
        private int Find(AccompMidiNote accompMidiNote) {
            int nIndex = -1;
            for (int cnt = 0; cnt < m_PlayingAccompMidiNotes.Length; cnt++) {
                // Matches a sounding note with the same number whose remaining gate does not
                // exceed the new one. Add then lengthens that note instead of sounding it twice.
                if (!m_PlayingAccompMidiNotes[cnt].IsEmpty &&
                    m_PlayingAccompMidiNotes[cnt].NoteNo == accompMidiNote.NoteNo &&
                    m_PlayingAccompMidiNotes[cnt].GateTime <= accompMidiNote.GateTime) {
                    nIndex = cnt;
                    break;
                }
            }
            return nIndex;
        }
        public int Add(AccompMidiNote accompMidiNote) {

            // 同音の発音を検索する
            int nIndex = Find(accompMidiNote);
            if (nIndex >= 0) {

                // 同音の場合はゲートタイムのみ更新する
                m_PlayingAccompMidiNotes[nIndex].GateTime = accompMidiNote.GateTime;

            }
            else {

                // 同音でない場合は、空いている場所を検索する
                for (nIndex = 0; nIndex < m_PlayingAccompMidiNotes.Length; nIndex++) {
                    if (m_PlayingAccompMidiNotes[nIndex].IsEmpty) {
                        m_PlayingAccompMidiNotes[nIndex].Set(accompMidiNote);
                        break;
                    }
                }
            }
            // Returns the slot used, or -1 when nothing matched and all 128 slots were full, in
            // which case the note is dropped.
            return (nIndex >= m_PlayingAccompMidiNotes.Length) ? -1 : nIndex;
        }
        /// <summary>
        /// 演奏中のノート情報から、ゲートタイムを減算し、消音ノートを抽出する
        /// </summary>
        /// <param name="nGateTimeReduce">減算するゲートタイム</param>
        /// <returns>消音ノートの配列</returns>
        public AccompMidiNote[] ReduceGateTime(int nGateTimeReduce) {
            List<AccompMidiNote> cutList = new List<AccompMidiNote>();
            for (int cnt = 0; cnt < m_PlayingAccompMidiNotes.Length; cnt++) {
                if (!m_PlayingAccompMidiNotes[cnt].IsEmpty) {
                    m_PlayingAccompMidiNotes[cnt].GateTime -= nGateTimeReduce;
                    // A note that was already off before this call is reported again unless
                    // ClearOffNotes ran in between.
                    if (m_PlayingAccompMidiNotes[cnt].IsOff) {
                        cutList.Add(m_PlayingAccompMidiNotes[cnt].Clone());
                    }
                }
            }
            // Because of CompareTo, the note with the lowest remaining gate, which ended earliest,
            // comes first.
            cutList.Sort();
            return cutList.ToArray();
        }
        /// <summary>
        /// 演奏中のノート情報
        /// </summary>
        public AccompMidiNote[] PlayingNotes {
            get {
                List<AccompMidiNote> accompMidiNoteList = new List<AccompMidiNote>();
                for (int cnt = 0; cnt < m_PlayingAccompMidiNotes.Length; cnt++) {
                    if (!m_PlayingAccompMidiNotes[cnt].IsEmpty) {
                        accompMidiNoteList.Add(m_PlayingAccompMidiNotes[cnt].Clone());
                    }
                }
                accompMidiNoteList.Sort();
                return accompMidiNoteList.ToArray();
            }
        }
        public void ClearOffNotes() {
            for (int cnt = 0; cnt < m_PlayingAccompMidiNotes.Length; cnt++) {
                m_PlayingAccompMidiNotes[cnt].ClearOffNote();
            }
        }
        public void Clear() {
            for (int cnt = 0; cnt < m_PlayingAccompMidiNotes.Length; cnt++) {
                m_PlayingAccompMidiNotes[cnt].Clear();
            }
        }

        //プロパティ-------------------------------------------
        public int MaxLength {
            get { return m_PlayingAccompMidiNotes.Length; }
        }
    }
}

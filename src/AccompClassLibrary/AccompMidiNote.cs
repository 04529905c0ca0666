/*
 * Mutable note record for track playback, holding a note index, note number, step time, gate time,
 * a grace flag and an enabled flag. A note number below zero marks the record as empty, and a gate
 * time at or below zero marks a present note as finished. Records sort by gate time, and Set and
 * Clear reuse one object instead of replacing it.
 */
using System;

namespace AccompClassLibrary {
    //各トラック演奏時のMIDIノート用クラス
    public class AccompMidiNote : IComparable {
        public int NoteIndex;
        public int NoteNo;
        public int StepTime;
        public int GateTime;
        public bool Grace;
        public bool Enabled;
        public AccompMidiNote(int nNoteIndex, int nNoteNo, int nStepTime, int nGateTime, bool fGrace, bool fEnabled) {
            NoteIndex = nNoteIndex;
            NoteNo = nNoteNo;
            StepTime = nStepTime;
            GateTime = nGateTime;
            Grace = fGrace;
            Enabled = fEnabled;
        }
        public AccompMidiNote(int nNoteIndex, int nNoteNo, int nStepTime, int nGateTime, bool fGrace)
            : this(nNoteIndex, nNoteNo, nStepTime, nGateTime, fGrace, true) {
        }
        /// <summary>
        /// Delta-time overloads copy one value into both step and gate time.
        /// </summary>
        public AccompMidiNote(int nNoteIndex, int nNoteNo, int nDeltaTime, bool fGrace)
            : this(nNoteIndex, nNoteNo, nDeltaTime, nDeltaTime, fGrace, true) {
        }
        public AccompMidiNote(int nNoteIndex, int nNoteNo, int nDeltaTime, bool fGrace, bool fEnabled)
            : this(nNoteIndex, nNoteNo, nDeltaTime, nDeltaTime, fGrace, fEnabled) {
        }
        public AccompMidiNote(int nNoteIndex, int nNoteNo, int nStepTime, int nGateTime)
            : this(nNoteIndex, nNoteNo, nStepTime, nGateTime, false, true) {
        }
        public AccompMidiNote(int nNoteIndex, int nNoteNo, int nDeltaTime)
            : this(nNoteIndex, nNoteNo, nDeltaTime, nDeltaTime, false, true) {
        }
        public AccompMidiNote(AccompMidiNote accompMidiNote)
            : this(accompMidiNote.NoteIndex, accompMidiNote.NoteNo, accompMidiNote.StepTime, accompMidiNote.GateTime, accompMidiNote.Grace, accompMidiNote.Enabled) {
        }
        /// <summary>
        /// All fields are -1, so the default note counts as empty and serves as a free slot.
        /// </summary>
        public AccompMidiNote()
            : this(-1, -1, -1, -1, false, true) {
        }
        public bool IsEmpty {
            get { return NoteNo < 0; }
        }
        public bool IsOff {
            // True only for a present note whose gate time is zero or less, so gate 0 is off, gate
            // 5 is not, and an empty note never is.
            get { return (IsEmpty || GateTime > 0) ? false : true; }
        }
        /// <summary>
        /// Enabled is not copied, so the target keeps its own Enabled value.
        /// </summary>
        public void Set(AccompMidiNote accompMidiNote) {
            NoteIndex = accompMidiNote.NoteIndex;
            NoteNo = accompMidiNote.NoteNo;
            StepTime = accompMidiNote.StepTime;
            GateTime = accompMidiNote.GateTime;
            Grace = accompMidiNote.Grace;
        }
        public void ClearOffNote() {
            if (IsOff) { Clear(); }
        }
        public AccompMidiNote Clone() {
            return new AccompMidiNote(this);
        }
        public int CompareTo(object obj) {
            // Orders by ascending gate time, so the note ending first sorts first; the cast throws
            // if obj is not an AccompMidiNote.
            return GateTime - ((AccompMidiNote)obj).GateTime;
        }
        /// <summary>
        /// Enabled is left unchanged here too.
        /// </summary>
        public void Clear() {
            NoteIndex = -1;
            NoteNo = -1;
            StepTime = -1;
            GateTime = -1;
            Grace = false;
        }
    }
}

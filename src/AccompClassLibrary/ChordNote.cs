/*
 * Immutable pair of a chord-tone type and an integer value. NullChordNote marks "no note" with
 * type Unknown and value -1, and IsEmpty tests the type alone.
 */
namespace AccompClassLibrary {
    /// <summary>
    /// コードの音情報クラス
    /// </summary>
    public class ChordNote {

        //データ--------------------------------------------------
        public readonly ChordNoteType ChordNoteType;            // 音のタイプ
        public readonly int Value;                              // 値

        //コンストラクタ-------------------------------------------
        public ChordNote(ChordNoteType chordNoteType, int nValue) {
            ChordNoteType = chordNoteType;
            Value = nValue;
        }

        //プロパティ----------------------------------------------
        public bool IsEmpty { get { return (ChordNoteType == ChordNoteType.Unknown) ? true : false; } }
    }

    /// <summary>
    /// 空のコードの音情報クラス
    /// </summary>
    public class NullChordNote : ChordNote {
        /// <summary>
        /// IsEmpty holds here because of the Unknown type, not because of the -1 value.
        /// </summary>
        public NullChordNote() : base(ChordNoteType.Unknown, -1) { }
    }
}

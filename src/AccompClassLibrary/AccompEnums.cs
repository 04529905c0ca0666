/*
 * Chord-tone roles, a chord's position in a progression, and the meter, whose members carry
 * LabeledEnum display labels.
 */
using System.Windows.Forms;

using LabeledEnumAttributeClassLibrary;

namespace AccompClassLibrary
{
    public enum ChordNoteType
    {
        Unknown = 0,
        Root = 1,
        Third = 2,
        Fifth = 3,
        Sixth = 4,
        Seventh = 5,
    }

    public enum ChordOrder
    {
        /// <summary>
        /// Accomp gives Begin to chord index 0, even when that chord is also the last one.
        /// </summary>
        Begin = 0,
        Passing = 1,
        End = 2,
    }

    /// <summary>
    /// 伴奏の拍子
    /// </summary>
    public enum MusicalTime
    {
        [LabeledEnum("三拍子")]     TripleTime,
        [LabeledEnum("二拍子/四拍子")] QuadrupleTime,
    };
}

using System;

namespace MidiStreamClassLibrary
{
    /// <summary>
    /// MIDIメタイベントで、dwEventフィールドの最上位バイトに入るフラグ
    /// </summary>
    [Flags]
    public enum MidiEventFlags : uint
    {
        /// <summary>
        /// MIDIイベントの定義がショートMIDIメッセージ
        /// </summary>
        Short = 0,

        /// <summary>
        /// MIDIイベントの定義がロングMIDIメタイベント
        /// </summary>
        Long = 0x80000000,

        /// <summary>
        /// This bit sits in the same top byte as Long, and the two can be OR'd together.
        /// </summary>
        CallBack = 0x40000000,
    }
}

using System;

namespace MidiStreamClassLibrary
{
    /// <summary>
    /// MIDIストリームに流すMIDIイベント構造体
    /// </summary>
    public struct MidiEvent
    {
        /// <summary>
        /// デルタタイムはクォーターノートの 1/24（24phq）、クォーターノートの演奏テンポが 
        /// 120（BPM）、ソングテンポが 140（BPM）なら、デルタタイムは 100・24/25（ミリ秒）。
        /// 注意：クォーターノートの演奏テンポが 120（BPM）を基準に、ソングテンポが 140（BPM）。
        /// このデルタタイムはMIDIプレイヤーの作業域に設定するのみで、MIDIポートにはMIDIメッ
        /// セージ（ショートメッセージまたはメタイベント）しか流さない。
        /// </summary>
        public uint dwDeltaTime;

        /// <summary>
        /// 未使用。常に 0 を設定する。
        /// </summary>
        public uint dwStreamID;

        /// <summary>
        /// byte	: MIDIメッセージのタイプのバイト（MidiEvents構造体）
        /// 3 bytes	: MIDIイベントの定義
        /// </summary>
        public uint dwEvent;
    }

    /// <summary>
    /// MIDIメタイベントのタイプ
    /// </summary>
    [Flags]
    public enum MidiEvents : byte
    {
        /// <summary>
        /// ショートMIDIメッセージ
        /// </summary>
        ShortMsg = 0,

        /// <summary>
        /// テンポ設定
        /// </summary>
        Tempo = 1,

        /// <summary>
        /// 無操作
        /// </summary>
        Nop = 2
    }
}

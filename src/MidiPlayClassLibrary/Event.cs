namespace MidiPlayClassLibrary
{
    /// <summary>
    /// MIDIイベントに関する定義
    /// </summary>
    public static class Event
    {
        /// <summary>
        /// MIDIチャンネル (ステータスバイトの下位4ビットの値)
        /// </summary>
        public enum Channel
        {
            Ch1 = 0, Ch2, Ch3, Ch4, Ch5, Ch6, Ch7, Ch8,
            Ch9, Ch10, Ch11, Ch12, Ch13, Ch14, Ch15, Ch16
        }
    }
}

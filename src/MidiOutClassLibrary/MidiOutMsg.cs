namespace MidiOutClassLibrary
{
    /// <summary>
    /// メッセージの種類
    /// </summary>
    public enum MidiOutMsg
    {
        /// <summary>
        /// MIDI出力ポートのオープン操作
        /// </summary>
        Open = 967,

        /// <summary>
        /// MIDI出力ポートのクローズ操作
        /// </summary>
        Close = 968,

        /// <summary>
        /// MIDIデータの出力完了
        /// </summary>
        Done = 969
    }
}

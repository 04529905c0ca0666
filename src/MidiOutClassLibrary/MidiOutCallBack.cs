namespace MidiOutClassLibrary
{
    /// <summary>
    /// MIDI出力ポートをオープンするとき、コールバック機構をどうするか
    /// </summary>
    public enum MidiOutCallBack
    {
        /// <summary>
        /// コールバック機構なし
        /// </summary>
        Null      = 0,

        /// <summary>
        /// コールバックにウインドウ・ハンドルを使い、OS内部でディスパッチ処理をする。
        /// </summary>
        Window    = 0x00010000,    // dwCallback is a HWND 

        /// <summary>
        /// コールバックにスレッド・ハンドルを使い、OS内部でディスパッチ処理をする。
        /// </summary>
        Thread    = 0x00020000,    // callback is a thread ID	

        /// <summary>
        /// コールバックにコールバック関数を使い、アプリケーションがディスパッチ処理をする。
        /// </summary>
        Function  = 0x00030000,    // callback is a func

        /// <summary>
        /// コールバックにイベント・ハンドルを使う。
        /// </summary>
        Event     = 0x00050000
    }
}

namespace DeltaTimeComboBoxClassLibrary
{
    /// <summary>
    /// タイムベース（４分音符の分解能）
    /// </summary>
    public enum TimeBase
    {
        /// <summary>
        /// Each value is the ticks per quarter note named in the member. All of them fit in the
        /// ushort time base Accomp stores.
        /// </summary>
        Tick24   = 24,         // 24 Tick / 4分音符
        Tick48   = 48,         // 48 Tick / 4分音符
        Tick96   = 96,         // 96 Tick / 4分音符
        Tick120  = 120,        // 120 Tick / 4分音符
        Tick192  = 192,        // 192 Tick / 4分音符
        Tick240  = 240,        // 240 Tick / 4分音符
        Tick384  = 384,        // 384 Tick / 4分音符
        Tick480  = 480,        // 480 Tick / 4分音符
        Tick960  = 960,        // 960 Tick / 4分音符
        Tick1920 = 1920,       // 1920 Tick / 4分音符
    }
}

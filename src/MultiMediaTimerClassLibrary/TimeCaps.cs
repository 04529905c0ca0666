using System.Runtime.InteropServices;

namespace MultiMediaTimerClassLibrary
{
    /// <summary>
    /// Must match the native TIMECAPS layout. Both periods are in milliseconds.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TimeCaps {
        public uint wPeriodMin;     // minimum period supported  
        public uint wPeriodMax;     // maximum period supported  
    }
}

using System;

namespace MultiMediaTimerClassLibrary
{
    [Flags]
    public enum TimerEventFlags : uint
    {
        OneShot           = 0x0000,   // program timer for single event
        Periodic          = 0x0001,   // program for continuous periodic event
        /// <summary>
        /// OneShot and CallBackFunction are both 0, so they are the defaults and cannot be tested
        /// as set bits.
        /// </summary>
        CallBackFunction  = 0x0000,   // callback is function */
        CallBackEventSet  = 0x0010,   // callback is event - use SetEvent */
        CallBackEventPulse= 0x0020    // callback is event - use PulseEvent */
    }
}

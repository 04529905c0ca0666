namespace MidiOutClassLibrary
{
    public static class MmSysErr
    {
        /// <summary>
        /// NoError and Base are both 0, so the first failure code is 1. These are the Windows
        /// MMSYSERR values returned by winmm calls.
        /// </summary>
        public const uint NoError       = 0;
        public const uint Base          = 0;
        public const uint Error         = Base + 1;    // unspecified error
        public const uint BadDeviceId   = Base + 2;    // device id out of range
        public const uint NotEnabled    = Base + 3;    // driver failed enable
        public const uint Allocated     = Base + 4;    // device already allocated
        public const uint InvalHandle   = Base + 5;    // device handle is invalid
        public const uint NoDriver      = Base + 6;    // no device driver present
        public const uint NoMem         = Base + 7;    // memory allocation error
        public const uint NotSupported  = Base + 8;    // function isn't supported
        public const uint BadErrNum     = Base + 9;    // error value out of range
        public const uint InvalFlag     = Base + 10;    // invalid flag passed
        public const uint InvalParam    = Base + 11;    // invalid parameter passed
        public const uint HandleBusy    = Base + 12;    // handle being used simultaneously on another thread (eg callback)
        public const uint InvalidAlias  = Base + 13;    // specified alias not found
        public const uint BadDb         = Base + 14;    // bad registry database
        public const uint KeyNotFound   = Base + 15;    // registry key not found
        public const uint ReadError     = Base + 16;    // registry read error
        public const uint WriteError    = Base + 17;    // registry write error
        public const uint DeleteError   = Base + 18;    // registry delete error
        public const uint ValnotFound   = Base + 19;    // registry value not found
        public const uint NoDriverCb    = Base + 20;    // driver does not call DriverCallback
        public const uint MoreData      = Base + 21;    // more data to be returned
        /// <summary>
        /// This equals MoreData and marks the top of the range. Larger values belong to other
        /// bases, such as MidiErr's 64.
        /// </summary>
        public const uint LastError     = Base + 21;    // last error in range
    }
}

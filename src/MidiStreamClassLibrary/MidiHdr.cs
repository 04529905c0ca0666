using System;
using System.Runtime.InteropServices;

namespace MidiStreamClassLibrary
{
    [Flags]
    public enum MidiHdrFlags
    {
        None = 0,
        /// <summary>
        /// The driver sets this when it has finished with the buffer.
        /// </summary>
        Done          = 1,    // done bit
        Prepared      = 2,    // set if header prepared
        InQueued      = 4,    // reserved for driver
        IsStream      = 8,
    }

    /// <summary>
    /// Field order and sizes must match the native MIDIHDR. The IntPtr fields keep the layout right
    /// in both 32-bit and 64-bit processes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct MidiHdr
    {
        /// <summary>
        /// fixed length
        /// </summary>
        public IntPtr lpData;
        
        /// <summary>
        /// buffer length, length of buffer
        /// </summary>
        public Int32 dwBufferLength;
        
        /// <summary>
        /// used for input only
        /// </summary>
        public Int32 dwBytesRecorded;
        
        /// <summary>
        /// for client's use
        /// </summary>
        public IntPtr dwUser;
        
        /// <summary>
        /// assorted flags (see defines)
        /// </summary>
        public Int32 dwFlags;
        
        /// <summary>
        /// This field and the reserved ones below belong to the driver and must be left untouched.
        /// </summary>
        public IntPtr lpNext;       // reserved for driver
        
        public IntPtr reserved;     // reserved for driver
        
        /// <summary>
        /// Callback offset into buffer
        /// </summary>
        public Int32 dwOffset;
        
        public IntPtr dwReserved;   // Reserved for MMSYSTEM
    }
}

namespace MidiOutClassLibrary
{
    public static class MidiErr
    {
        /// <summary>
        /// These are the Windows MIDI error codes from base 64 upward. The range 64 to 71 lies
        /// above MmSysErr's 0 to 21.
        /// </summary>
        public const uint Base          = 64;
        public const uint UnPrepared    = Base + 0; /* header not prepared          */
        public const uint StillPlaying  = Base + 1; /* still something playing      */
        public const uint NoMap         = Base + 2; /* no MIDI map obtained         */
        public const uint NotReady      = Base + 3; /* hardware is still busy       */
        public const uint NoDevice      = Base + 4; /* port no longer connected     */
        public const uint InvalidSetup  = Base + 5; /* invalid MIDI setup           */
        public const uint BadOpenMode   = Base + 6; /* operation unsupported w/MODE */
        public const uint DontContinue  = Base + 7; /* device lost or error occured */
        /// <summary>
        /// This equals DontContinue and marks the top of the range, not a separate error.
        /// </summary>
        public const uint LastError     = Base + 7; /* last error in range          */
    }
}

namespace MultiMediaTimerClassLibrary
{
    public static class TimerErr
    {
        /// <summary>
        /// NoError is 0 rather than being offset from the base of 96.
        /// </summary>
        public const uint Base       = 96;                // error base
        public const uint NoError    = 0;                 // success
        public const uint NoCanDo    = Base + 1;          // Unable to perform requested function.
        public const uint Struct     = Base + 33;         // error(in DLL) with using structure
    }
}

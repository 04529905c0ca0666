using MidiOutClassLibrary;

namespace MidiStreamClassLibrary
{
    /// <summary>
    /// MIDI ストリームで使う戻り値
    /// </summary>
    public static class ErrorCode
    {
        /// <summary>
        /// winmm の戻り値 (MMSYSERR_XXX, MmSysErr の値)
        /// </summary>
        public enum MmSystemErrorCode : uint
        {
            NoError = MmSysErr.NoError,
        }
    }
}

using System.Runtime.InteropServices;

namespace MidiOutClassLibrary
{
    /// <summary>
    /// MIDI 出力デバイスの能力 (winmm の MIDIOUTCAPS 構造体)
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct MidiOutCaps
    {
        public ushort wMid;             // manufacturer ID
        public ushort wPid;             // product ID
        public uint vDriverVersion;     // version of the driver

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szPname;          // product name (NULL terminated string)

        public ushort wTechnology;      // type of device
        public ushort wVoices;          // # of voices (internal synth only)
        public ushort wNotes;           // max # of notes (internal synth only)
        public ushort wChannelMask;     // channels used (internal synth only)
        public uint dwSupport;          // functionality supported by driver
    }
}

/*
 * Sequential-layout struct and flags used to get or set a MIDI stream property, such as time
 * division or tempo.
 */
using System;
using System.Runtime.InteropServices;

namespace MidiStreamClassLibrary
{
    [StructLayout(LayoutKind.Sequential)]
    public struct MidiProperty
    {
        public uint cbStruct;

        public uint dwProperty;
    }

    [Flags]
    public enum MidiPropertyFlags : uint
    {
        Set     = 0x80000000,
        Get     = 0x40000000,
        TimeDiv = 0x00000001,
        Tempo   = 0x00000002,
    }
}

/*
 * Declares P/Invoke entry points into the Windows multimedia library for listing, opening, sending
 * to, resetting and closing MIDI output devices, plus helpers that pack channel messages into the
 * single 32-bit value midiOutShortMsg takes. Every helper ends in that call: the status byte goes
 * in bits 0–7, the first data byte in bits 8–15 and the second in bits 16–23. The handle passed to
 * the helpers comes from midiOutOpen.
 */
using System;
using System.Runtime.InteropServices;

namespace MidiOutClassLibrary {
    public class MidiOut {
        public delegate void MidiOutProc(IntPtr hMidiOut, uint hWnd, uint dwInstance, uint dwParam1, uint dwParam2);

        [DllImport("Winmm.dll")]
        public static extern uint midiOutGetNumDevs();

        [DllImport("winmm.dll")]
        public static extern uint midiOutGetDevCaps(uint uDeviceId, ref MidiOutCaps lpMidiOutCaps, uint cbMidiOutCaps);

        [DllImport("Winmm.dll")]
        public static extern uint midiOutOpen(out IntPtr lphMidiOut, int nDeviceId, MidiOutProc dwMidiOutProc, uint dwCallBackInstance, MidiOutCallBack dwFlags);

        [DllImport("Winmm.dll")]
        public static extern uint midiOutGetID(IntPtr lphMidiOut, out uint uDeviceId);

        [DllImport("Winmm.dll")]
        public static extern uint midiOutShortMsg(IntPtr hMidiOut, uint dwMsg);

        [DllImport("Winmm.dll")]
        public static extern uint midiOutReset(IntPtr hMidiOut);

        [DllImport("Winmm.dll")]
        public static extern uint midiOutClose(IntPtr hMidiOut);

        // mapper device
        public const int MidiMapper = -1;

        // カスタム関数 midiOutShortMsg 3バイトデータ用
        public static uint midiOutShortMsg(IntPtr hMidiOut, byte bStatus, byte bData1, byte bData2) {
            // Packs the three bytes low to high, e.g. status 0x90, data1 60 (0x3C) and data2 100
            // (0x64) give 0x643C90.
            return midiOutShortMsg(hMidiOut, (uint)(bStatus | bData1 << 8 | bData2 << 16));
        }

        // プログラムチェンジ  GmProgram版
        public static uint ProgramChange(IntPtr hMidiOut, byte bChannel, GmProgram gmProgram) {
            return midiOutShortMsg(hMidiOut, (uint)(0xC0 | bChannel & 0xF | (byte)gmProgram << 8));
        }

        // プログラムチェンジ  byte版
        public static uint ProgramChange(IntPtr hMidiOut, byte bChannel, byte bGmProgram) {
            return midiOutShortMsg(hMidiOut, (uint)(0xC0 | bChannel & 0xF | bGmProgram << 8));
        }

        // ノートON
        public static uint NoteOn(IntPtr hMidiOut, byte bChannel, byte bNoteNo, byte bVelocity) {
            // Channel is masked to 0–15 and note and velocity to 0–127, so channel 1, note 60 and
            // velocity 100 send 0x643C91.
            return midiOutShortMsg(hMidiOut, (uint)(0x90 | bChannel & 0xF | (bNoteNo & 0x7F) << 8 | (bVelocity & 0x7F) << 16));
        }

        // ノートOFF
        public static uint NoteOff(IntPtr hMidiOut, byte bChannel, byte bNoteNo) {
            // Sends a note-on with bits 16–23 left clear, i.e. velocity 0, which MIDI receivers
            // treat as a note off for that note.
            return midiOutShortMsg(hMidiOut, (uint)(0x90 | bChannel & 0xF | (bNoteNo & 0x7F) << 8));
        }

    }
}

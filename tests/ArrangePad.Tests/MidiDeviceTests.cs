using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Threading;
using ChordClassLibrary;
using ChordPlay2ClassLibrary;
using MidiOutClassLibrary;
using MidiPlayClassLibrary;
using MidiPlayExClassLibrary;
using MidiStreamClassLibrary;
using MultiMediaTimerClassLibrary;
using SmfClassLibrary;
using Xunit;

namespace ArrangePad.Tests
{
    // The MIDI device (stubs/winmm) takes one client at a time: tests that use it share this collection.
    [Collection("MidiDevice")]
    public class MidiDeviceTests : IDisposable
    {
        readonly string m_strLog = Path.GetTempFileName();

        public MidiDeviceTests() { Environment.SetEnvironmentVariable("ARRANGEPAD_MIDI_LOG", m_strLog); }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("ARRANGEPAD_MIDI_LOG", null);
            File.Delete(m_strLog);
        }

        string[] Log() => File.ReadAllLines(m_strLog);

        // the log's lines as (ms, text with single spaces), e.g. (12.5, "short 90 3C 64 note on ch 1 key 60 vel 100")
        (double Ms, string Text)[] Entries() =>
            Log().Select(l => Regex.Replace(l.Trim(), " +", " ").Split(new[] { ' ' }, 2)).Select(a => (double.Parse(a[0], CultureInfo.InvariantCulture), a[1])).ToArray();

        void WaitForLog(string strText)
        {
            for (int i = 0; i < 100 && !Log().Any(l => l.Contains(strText)); i++) Thread.Sleep(50);
        }

        [Fact]
        public void MidiPlaySendsProgramChangeAndNotesInOrder()
        {
            using (var midiPlay = new MidiPlay())
            {
                Assert.Equal(1, midiPlay.Open());
                Assert.Equal(1, midiPlay.ProgramChange(0, GmProgram.AcousticGuitarNylon));
                Assert.Equal(1, midiPlay.NoteOn(0, 60, 100));
                Assert.Equal(1, midiPlay.NoteOff(0, 60));
            }
            Assert.Equal(new[] { "open device -1", "short C0 18 program ch 1 24", "short 90 3C 64 note on ch 1 key 60 vel 100",
                                 "short 90 3C 00 note off ch 1 key 60 vel 0", "reset all notes off", "close" },
                         Entries().Select(e => e.Text));
        }

        [Theory]
        [InlineData("Am7", false, new byte[] { 57, 60, 64, 67 })]
        [InlineData("C/E", true, new byte[] { 52, 55, 60 })]      // the bass E, then G and C above it
        public void ChordPlay2PlaysTheChordsNotes(string strChord, bool fArpeggio, byte[] bExpected)
        {
            var midiPlayEx = new MidiPlayEx();
            using (var chordPlay = new ChordPlay2(ref midiPlayEx) { MilliSeconds = 100, MilliSecondsOfEachSoundInArpeggio = 100 })
            {
                var chord = new Chord(strChord);
                Assert.Equal(1, chordPlay.Play(chord.Base, chord.IsBase, chord.Root, chord.Second, chord.Third, chord.Fourth, chord.Fifth,
                                               chord.Sixth, chord.Seventh, chord.Ninth, chord.Eleventh, chord.Thirteenth, fArpeggio));
                WaitForLog("reset");
            }
            midiPlayEx.Dispose();

            var notes = Entries().Where(e => e.Text.Contains("note on")).ToArray();
            Assert.Equal(bExpected, notes.Select(e => byte.Parse(Regex.Match(e.Text, @"key (\d+)").Groups[1].Value)));
            double fGap = notes.Zip(notes.Skip(1), (a, b) => b.Ms - a.Ms).Min();
            Assert.True(fArpeggio ? fGap >= 90 : notes.Last().Ms - notes[0].Ms < 90, $"gap {fGap} ms");
        }

        [Fact]
        public void MidiStreamPlaysBuffersInTimeAndSignalsDone()
        {
            var messages = new MidiMessage[]
            {
                new SetTempoMessage(0, 0, new byte[] { 0x03, 0xD0, 0x90 }, 0),            // 250000 us / quarter
                new NoteOnMessage(0, 0, 0x90, 60, 100, 1),
                new NoteOffMessage(0, 96, 0x80, 60, 0, 2) { DeltaTime = 96 },           // a quarter later: 250 ms
            };
            var done = new List<(int nUnprepare, int nFlags, int nUser)>();
            var allDone = new ManualResetEventSlim();
            var midiPlayEx = new MidiPlayEx();
            MidiStream.MidiStreamProc proc = (h, uMsg, dwInstance, dwParam1, dwParam2) =>
            {
                if ((MidiOutMsg)uMsg != MidiOutMsg.Done) return;
                int nUnprepare = midiPlayEx.MidiStream.Unprepare(dwParam1);
                var midiHdr = (MidiHdr)Marshal.PtrToStructure(dwParam1, typeof(MidiHdr));
                lock (done) { done.Add((nUnprepare, midiHdr.dwFlags & 7, midiHdr.dwUser.ToInt32())); if (done.Count == messages.Length) allDone.Set(); }
            };
            try
            {
                Assert.Equal(1, midiPlayEx.OpenMidiStream(proc));
                for (int i = 0; i < messages.Length; i++)
                {
                    Assert.Equal(1, midiPlayEx.MidiStream.StreamOut(i, messages[i].MidiEvent, 100 + i));
                }
                Assert.Equal(1, midiPlayEx.MidiStream.Restart(96, 500000));
                Assert.True(allDone.Wait(5000));
            }
            finally
            {
                midiPlayEx.Dispose();
            }

            // each buffer came back in order, unprepared, with only MHDR_DONE left
            Assert.Equal(new[] { (1, (int)MidiHdrFlags.Done, 100), (1, (int)MidiHdrFlags.Done, 101), (1, (int)MidiHdrFlags.Done, 102) }, done);
            var events = Entries().Where(e => e.Text.StartsWith("stream tick")).ToArray();
            Assert.Equal(new[] { "stream tick 0 tempo 250000", "stream tick 0 90 3C 64 note on ch 1 key 60 vel 100", "stream tick 96 80 3C 00 note off ch 1 key 60 vel 0" },
                         events.Select(e => e.Text));
            Assert.InRange(events[2].Ms - events[1].Ms, 240, 400);
        }

        [Fact]
        public void DeviceRefusesASecondClientAndPlayWhenClosed()
        {
            var first = new MidiPlay();
            var second = new MidiPlay();
            var midiPlayEx = new MidiPlayEx();
            using (var chordPlay = new ChordPlay2(ref midiPlayEx))
            {
                Assert.Equal(1, first.Open());
                Assert.Equal(0, first.Open());                      // already open: nothing to do
                Assert.Equal(-1, second.Open());                    // the device is held
                Assert.Equal(-2, midiPlayEx.OpenMidiStream((h, m, i, p1, p2) => { }));
                Assert.Equal(-1, chordPlay.Play(0, false, 0, 0, 4, 0, 7, 0, 0, 0, 0, 0, false));
                first.Dispose();

                Assert.Equal(-1, first.NoteOn(0, 60, 100));
                Assert.Equal(-1, midiPlayEx.MidiStream.StreamOut(0, new MidiEvent(), 0));
                Assert.Equal(-1, midiPlayEx.MidiStream.Restart(96, 500000));
            }
            midiPlayEx.Dispose();
            Assert.DoesNotContain(Log(), l => l.Contains("short"));
        }

        [Fact]
        public void MultiMediaTimerCallsBackAtItsPeriodUntilStopped()
        {
            var timer = new MultiMediaTimer();
            var ticks = new List<DateTime>();
            var stopped = new ManualResetEventSlim();
            Assert.Equal(1, timer.GetMinimumPeriod(out uint dwPeriod));

            Assert.Equal(1, timer.Start(20, (uId, uMsg, dwUser, dwParam1, dwParam2) =>
            {
                ticks.Add(DateTime.Now);
                if (ticks.Count == 5) { timer.Stop(); stopped.Set(); }
            }));
            Assert.True(timer.IsRunning);
            Assert.Equal(-1, timer.Start(20, (a, b, c, d, e) => { }));  // already running
            Assert.True(stopped.Wait(5000));
            Thread.Sleep(100);

            Assert.False(timer.IsRunning);
            Assert.Equal(5, ticks.Count);
            Assert.InRange((ticks[4] - ticks[0]).TotalMilliseconds, 70, 200);
        }
    }
}

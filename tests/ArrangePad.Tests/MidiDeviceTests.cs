/*
 * Runs the MIDI output libraries against a device stub and checks what reached the device by
 * reading the stub's log file. Each test instance points the ARRANGEPAD_MIDI_LOG variable at its
 * own temp file. The helpers read that file back either as raw lines or as (milliseconds, text)
 * pairs. PlayChord first counts the lines already in the log, so it inspects only its own output.
 * The tests check the order of messages from MidiPlay, the keys and timing of chords played by
 * ChordPlay2, and the return values of open and send calls on a device that is already open or has
 * been closed.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using ChordClassLibrary;
using ChordPlay2ClassLibrary;
using MidiOutClassLibrary;
using MidiPlayClassLibrary;
using MidiPlayExClassLibrary;
using MidiStreamClassLibrary;
using Xunit;

namespace ArrangePad.Tests
{
    // MIDI デバイス (stubs/winmm) は一度に 1 つのクライアントしか受け付けない: デバイスを使うテストはこのコレクションにまとめる
    [Collection("MidiDevice")]
    public class MidiDeviceTests : IDisposable
    {
        /// <summary>
        /// Path.GetTempFileName creates the empty file at once, so Log can read it before the
        /// device has written anything.
        /// </summary>
        readonly string m_strLog = Path.GetTempFileName();

        public MidiDeviceTests() { Environment.SetEnvironmentVariable("ARRANGEPAD_MIDI_LOG", m_strLog); }

        public void Dispose()
        {
            // The variable is cleared before the file is deleted, so it no longer names a removed
            // path.
            Environment.SetEnvironmentVariable("ARRANGEPAD_MIDI_LOG", null);
            File.Delete(m_strLog);
        }

        /// <summary>
        /// Raw lines, used where only the text matters, such as waiting for "reset" or looking for
        /// "short".
        /// </summary>
        string[] Log() => File.ReadAllLines(m_strLog);

        // ログの行を (ミリ秒, 空白を 1 つにした文) で返す。例: (12.5, "short 90 3C 64 note on ch 1 key 60 vel 100")
        (double Ms, string Text)[] Entries() =>
            Log().Select(l => Regex.Replace(l.Trim(), " +", " ").Split(new[] { ' ' }, 2)).Select(a => (double.Parse(a[0], CultureInfo.InvariantCulture), a[1])).ToArray();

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
            // The log must show exactly one open, the three short messages in the order they were
            // sent, and then the reset and close that disposing the MidiPlay produces. The note
            // off goes out as status 90 with velocity 00, and the nylon guitar program is logged
            // as 24 (hex 18).
            Assert.Equal(new[] { "open device -1", "short C0 18 program ch 1 24", "short 90 3C 64 note on ch 1 key 60 vel 100",
                                 "short 90 3C 00 note off ch 1 key 60 vel 0", "reset all notes off", "close" },
                         Entries().Select(e => e.Text));
        }

        // コードを ChordPlay2 で鳴らし、その間にデバイスに送られたノートオンを返す
        (double Ms, string Text)[] PlayChord(string strChord, bool fArpeggio)
        {
            // Counting the lines first lets this helper run twice in one test and still see only
            // the lines that its own playback added.
            int nLines = Log().Length;
            var midiPlayEx = new MidiPlayEx();
            // The MidiPlayEx is handed over by ref, and it is disposed only after the ChordPlay2
            // has been disposed.
            using (var chordPlay = new ChordPlay2(ref midiPlayEx) { MilliSeconds = 100, MilliSecondsOfEachSoundInArpeggio = 100 })
            {
                var chord = new Chord(strChord);
                Assert.Equal(1, chordPlay.Play(chord.Base, chord.IsBase, chord.Root, chord.Second, chord.Third, chord.Fourth, chord.Fifth,
                                               chord.Sixth, chord.Seventh, chord.Ninth, chord.Eleventh, chord.Thirteenth, fArpeggio));
                // Polls every 50 ms, at most 100 times (about 5 seconds), until a "reset" line
                // appears after the starting point. If none appears, the loop just ends and the
                // assertions run on whatever was logged.
                for (int i = 0; i < 100 && !Log().Skip(nLines).Any(l => l.Contains("reset")); i++) Thread.Sleep(50);
            }
            midiPlayEx.Dispose();
            // Only note-on lines are kept. Note offs are logged with the words "note off", so they
            // drop out.
            return Entries().Skip(nLines).Where(e => e.Text.Contains("note on")).ToArray();
        }

        [Fact]
        public void ChordPlay2PlaysTheChordsNotes()
        {
            var plain = PlayChord("Am7", false);
            var arpeggio = PlayChord("C/E", true);
            // Keys takes the number after "key" on each line. Gaps gives the time between
            // neighbouring notes: for example, times 0, 100 and 200 give gaps of 100 and 100.
            byte[] Keys((double Ms, string Text)[] notes) => notes.Select(e => byte.Parse(Regex.Match(e.Text, @"key (\d+)").Groups[1].Value)).ToArray();
            double[] Gaps((double Ms, string Text)[] notes) => notes.Zip(notes.Skip(1), (a, b) => b.Ms - a.Ms).ToArray();
            // Am7 is voiced upward from A at key 57: A, C, E and G.
            Assert.Equal(new byte[] { 57, 60, 64, 67 }, Keys(plain));
            Assert.Equal(new byte[] { 52, 55, 60 }, Keys(arpeggio));        // ベースの E、その上に G と C
            // 和音は一度に、アルペジオは 1 音ずつ間を置いて鳴らす: 同じ実行の中で測った音の間隔を比べる
            Assert.True(Gaps(arpeggio).Min() > 2 * Gaps(plain).Max(), $"和音 {string.Join(", ", Gaps(plain))} ms、アルペジオ {string.Join(", ", Gaps(arpeggio))} ms");
        }

        // 開いているデバイスをもう一度開いても何もしない (0)。閉じたデバイスやストリームへの送信は -1 で、何も送らない
        [Fact]
        public void DeviceOpenedTwiceStaysAsItIsAndPlayWhenClosedIsRefused()
        {
            var midiPlay = new MidiPlay();
            var midiPlayEx = new MidiPlayEx();
            Assert.Equal(1, midiPlay.Open());
            // A second Open on the open device returns 0, not 1.
            Assert.Equal(0, midiPlay.Open());
            midiPlay.Dispose();

            Assert.Equal(-1, midiPlay.NoteOn(0, 60, 100));
            // The MidiPlayEx stream was never opened, so both stream calls are refused with -1.
            Assert.Equal(-1, midiPlayEx.MidiStream.StreamOut(0, new MidiEvent(), 0));
            Assert.Equal(-1, midiPlayEx.MidiStream.Restart(96, 500000));
            midiPlayEx.Dispose();
            // No line containing "short" may appear: neither the refused NoteOn nor the stream
            // calls reached the device.
            Assert.DoesNotContain(Log(), l => l.Contains("short"));
        }
    }
}

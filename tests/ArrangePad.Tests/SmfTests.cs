/*
 * Checks the standard MIDI file writer and the two readers, SmfReader and SmfReaderCustomize. One
 * test writes a two-track file through SmfWriter and reads it back. The other tests build files by
 * hand, with the Smf helper or an inline header, and feed them to the readers. They check running
 * status, multi-byte delta times, the order of events that share a tick, and the refusal of
 * truncated, non-MIDI or missing files. Every file is created under a random name in the temp
 * directory by TempFile.
 */
using System.IO;
using System.Linq;
using SmfClassLibrary;
using SmfCustomizeClassLibrary;
using Xunit;

namespace ArrangePad.Tests
{
    public class SmfTests
    {
        /// <summary>
        /// The random part keeps the files of different tests and runs apart, and the given name
        /// shows which test made a file.
        /// </summary>
        static string TempFile(string strName) => Path.Combine(Path.GetTempPath(), "arrangepad-" + strName + "-" + Path.GetRandomFileName() + ".mid");

        [Fact]
        public void WrittenSmfReadsBackWithTheSameEvents()
        {
            string strPath = TempFile("roundtrip");
            var writer = new SmfWriter(strPath);
            // Asks for 2 tracks and a timebase of 480, which the reader must report back below.
            Assert.Equal(1, writer.WriteHeaderChunk(1, 2, 480));
            Assert.Equal(1, writer.WriteTrackChunk("Conductor"));
            Assert.Equal(1, writer.WriteSetTempoEvent(0, 500000));
            Assert.Equal(1, writer.WriteEndOfTrackChunkEvent(0));
            Assert.Equal(1, writer.WriteTrackChunk("Piano"));
            // Channel 1 comes back as status 0xC1 on track 1, so the writer's channel numbers are
            // used as the low nibble of the status byte.
            Assert.Equal(1, writer.WriteToneChangeEvent(0, 1, 24));
            Assert.Equal(1, writer.WriteNoteOnEvent(0, 1, 60, 100));
            Assert.Equal(1, writer.WriteNoteOffEvent(480, 1, 60));
            // 20000 exceeds 16383, the largest value two variable-length bytes can hold, so this
            // delta needs three bytes.
            Assert.Equal(1, writer.WriteNoteOnEvent(20000, 1, 64, 90));   // 3バイトの可変長デルタタイム
            Assert.Equal(1, writer.WriteNoteOffEvent(240, 1, 64));
            Assert.Equal(1, writer.WriteEndOfTrackChunkEvent(0));
            writer.Close();

            var reader = new SmfReader();
            Assert.Equal(1, reader.Open(strPath));
            Assert.Equal(480, reader.TimeBase);
            Assert.Equal(2, reader.TrackCount);
            // Tracks are numbered from 0, so the second chunk written, "Piano", is track 1.
            Assert.Equal("Piano", reader.FindTrackName(1));
            var messages = reader.MidiMessages;
            reader.Close();

            var tempo = messages.OfType<SetTempoMessage>().Single();
            Assert.Equal(500000u, tempo.Data);
            var tone = messages.OfType<ToneChangeMessage>().Single();
            Assert.Equal((1, 0xC1, 24), (tone.TrackNo, tone.Status, tone.Data1));
            var notes = messages.Where(m => m is NoteOnMessage || m is NoteOffMessage)
                .Select(m => (m.Tick, m.Status, m.Data1)).ToArray();
            // Ticks are absolute: 0, then 0+480=480, 480+20000=20480 and 20480+240=20720. Note
            // offs keep their own status 0x81 rather than becoming note ons.
            Assert.Equal(new[] { (0ul, (byte)0x91, (byte)60), (480ul, (byte)0x81, (byte)60),
                                 (20480ul, (byte)0x91, (byte)64), (20720ul, (byte)0x81, (byte)64) }, notes);
            // One end-of-track message for each of the two written tracks.
            Assert.Equal(2, messages.OfType<EndOfTrackMessage>().Count());
        }

        /// <summary>
        /// Puts a fixed header and a single track chunk header in front of the given track bytes.
        /// Only the last byte of the chunk length is filled from track.Length, so the track body
        /// must be shorter than 256 bytes.
        /// </summary>
        static byte[] Smf(params byte[] track)
        {
            var header = new byte[] { 0x4d, 0x54, 0x68, 0x64, 0, 0, 0, 6, 0, 0, 0, 1, 0x01, 0xe0,
                                      0x4d, 0x54, 0x72, 0x6b, 0, 0, 0, (byte)track.Length };
            return header.Concat(track).ToArray();
        }

        [Fact]
        public void RunningStatusAndMultiByteDeltaTimesAreRead()
        {
            string strPath = TempFile("running");
            // 90 3C 64 / (running) 83 60 3C 00 / (running) 81 00 40 64 / FF 2F 00
            File.WriteAllBytes(strPath, Smf(0x00, 0x90, 0x3c, 0x64, 0x83, 0x60, 0x3c, 0x00,
                                            0x81, 0x00, 0x40, 0x64, 0x00, 0xff, 0x2f, 0x00));
            // The delta 0x83 0x60 is 3×128+96=480, and 0x81 0x00 is 128, so the third note lands
            // at 480+128=608. The second event has no status byte and reuses 0x90. With velocity 0
            // it is still read as a NoteOnMessageCustomize.
            var reader = new SmfReaderCustomize();
            Assert.Equal(1, reader.Open(strPath));
            var notes = reader.MidiMessages.OfType<NoteOnMessageCustomize>().Select(m => (m.Tick, m.Data1, m.Data2)).ToArray();
            reader.Close();
            Assert.Equal(new[] { (0ul, (byte)0x3c, (byte)0x64), (480ul, (byte)0x3c, (byte)0), (608ul, (byte)0x40, (byte)0x64) }, notes);
        }

        // 同じ tick では、ノートオフがほかのトラックのテンポやノートオンより先: トラック 2 が止める音を、
        // トラック 1 が同じ tick に同じチャンネルで鳴らし直しても、後のノートオンは止められない
        [Fact]
        public void NoteOffsComeFirstAmongTheEventsOfATick()
        {
            string strPath = TempFile("sameTick");
            // All three tracks have an event at tick 480. Track 0 has only a tempo there. Track 1
            // starts a note at 480. Track 2 starts the same note on the same channel at 0 and ends
            // it at 480.
            byte[][] tracks =
            {
                new byte[] { 0x83, 0x60, 0xff, 0x51, 0x03, 0x07, 0xa1, 0x20, 0x00, 0xff, 0x2f, 0x00 },      // 480: テンポ
                new byte[] { 0x83, 0x60, 0x90, 0x3e, 0x64, 0x83, 0x60, 0x80, 0x3e, 0x00, 0x00, 0xff, 0x2f, 0x00 },
                new byte[] { 0x00, 0x90, 0x3e, 0x64, 0x83, 0x60, 0x80, 0x3e, 0x00, 0x00, 0xff, 0x2f, 0x00 },
            };
            // As in Smf, each chunk length must fit in one byte.
            File.WriteAllBytes(strPath, new byte[] { 0x4d, 0x54, 0x68, 0x64, 0, 0, 0, 6, 0, 1, 0, 3, 0x01, 0xe0 }
                .Concat(tracks.SelectMany(t => new byte[] { 0x4d, 0x54, 0x72, 0x6b, 0, 0, 0, (byte)t.Length }.Concat(t))).ToArray());

            var reader = new SmfReader();
            var readerCustomize = new SmfReaderCustomize();     // MIDI プレイヤー
            // Both readers open the same file, so the ordering rule is checked for each of them.
            Assert.Equal((1, 1), (reader.Open(strPath), readerCustomize.Open(strPath)));
            foreach (var messages in new[] { reader.MidiMessages, readerCustomize.MidiMessages })
            {
                // The mask 0xe0 keeps statuses 0x80 to 0x9F, which are the note offs and note ons.
                // The tempo at 480 is therefore left out, and only the order of the notes is
                // compared.
                Assert.Equal(new[] { (2, (byte)0x80), (1, (byte)0x90) },
                    messages.Where(m => m.Tick == 480 && (m.Status & 0xe0) == 0x80).Select(m => (m.TrackNo, m.Status)));
            }
            reader.Close();
            readerCustomize.Close();
        }

        [Fact]
        public void TruncatedOrForeignFilesAreRefused()
        {
            string strPath = TempFile("truncated");
            byte[] bComplete = Smf(0x00, 0x90, 0x3c, 0x64, 0x83, 0x60, 0x80, 0x3c, 0x00, 0x00, 0xff, 0x2f, 0x00);
            // Dropping the last 5 bytes leaves the chunk header claiming more track bytes than the
            // file holds.
            File.WriteAllBytes(strPath, bComplete.Take(bComplete.Length - 5).ToArray());
            Assert.Equal(-1, new SmfReader().Open(strPath));
            File.WriteAllText(strPath, "RIFF this is not a midi file");
            Assert.Equal(-1, new SmfReader().Open(strPath));
            // A path that does not exist also gives -1 rather than an exception.
            Assert.Equal(-1, new SmfReader().Open(strPath + ".missing"));
        }
    }
}

/*
 * xUnit tests that run accompaniment styles end to end. Arrange, which every test calls, builds an
 * Accomp from a space-separated item string. It writes the result to a temporary SMF file, reads
 * it back and returns the note-ons. While doing so it asserts that every event is on the test
 * channel and that every sounding note is also released. The tests then check chord tones, voice
 * leading from the previous chord, measure repetition, silent NC measures, transposition limits,
 * where tone and pedal events land, and seed repeatability.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AccompClassLibrary;
using ChordClassLibrary;
using SmfClassLibrary;
using Xunit;

namespace ArrangePad.Tests
{
    public class AccompTests
    {
        /// <summary>
        /// This value is compared with the low 4 bits of the status byte, so it selects Ch3 in
        /// Event.Channel numbering.
        /// </summary>
        const int Channel = 2;

        // TextMidi.CreateSmf と同じ手順: 選んだスタイル (ArrangeStyleComboBox の項目) から和音ごとに CreateAccompChordItem し、
        // Accomp.CreateAccomp (伴奏トラック) か CreateBase (ベーストラック) で SMF に書いて読み戻す。
        // strItems は空白区切りで 和音名 / NC / T<音色> / P<ペダル値>。1 和音 1 小節。返すのはノートオン (tick, ノート)、
        // controls はノート以外 (tick, ステータスの上位 4 ビット, データ 1)
        static (ulong Tick, int Note)[] Arrange(Type style, string strItems, MusicalTime musicalTime, bool fBase,
            out int nResult, out string strErrorMsg, int nTranspose = 0, int nSeed = 1, int nMeasures = 1)
            => Arrange(style, strItems, musicalTime, fBase, out nResult, out strErrorMsg, out _, nTranspose, nSeed, nMeasures);

        static (ulong Tick, int Note)[] Arrange(Type style, string strItems, MusicalTime musicalTime, bool fBase,
            out int nResult, out string strErrorMsg, out (ulong Tick, int Kind, int Data1)[] controls,
            int nTranspose = 0, int nSeed = 1, int nMeasures = 1)
        {
            // The style type needs a public parameterless constructor; this instance only creates
            // chord items.
            var creator = (AccompChordItem)Activator.CreateInstance(style);
            // The 480 here matches the header division written below, so one measure is 4×480 =
            // 1920 ticks in 4/4 and 3×480 = 1440 ticks in 3/4.
            var accomp = new Accomp(480, nTranspose, nSeed);
            // Each chord lasts nMeasures measures; for example, 3/4 with nMeasures 2 gives 1440×2
            // = 2880 ticks.
            uint dwDelta = (uint)((musicalTime == MusicalTime.QuadrupleTime ? 1920 : 1440) * nMeasures);
            // Items must be separated by single spaces: an empty item from a double space would
            // make strItem[0] throw.
            foreach (string strItem in strItems.Split(' '))
            {
                // Tone and pedal items have delta 0, so they sit where the previous chord ends,
                // which ToneAndPedalBetweenChordsLandOnTheChordBoundary relies on. 64 is the MIDI
                // sustain-pedal controller.
                if (strItem[0] == 'T') accomp.Items.Add(new AccompToneItem(byte.Parse(strItem.Substring(1)), Channel, 0));
                else if (strItem[0] == 'P') accomp.Items.Add(new AccompControlChangeItem(64, byte.Parse(strItem.Substring(1)), Channel, 0));
                else
                {
                    // NC passes a null chord. The previously added chord item is also passed in,
                    // which the nearest-note voicing test depends on.
                    var item = creator.CreateAccompChordItem(strItem == "NC" ? null : new Chord(strItem), Channel, dwDelta, 100,
                        accomp.GetLastAccompChordItem());
                    item.MusicalTime = musicalTime;
                    // Fixed at 0.7 for every chord so that the expected note numbers in the tests
                    // stay constant.
                    item.PercentageOfDistanceAfterRoundAtRoundBaseNoteIndex = 0.7;
                    accomp.Items.Add(item);
                }
            }
            // A random file name keeps parallel test runs from sharing a file; it is deleted once
            // read back.
            string strPath = Path.Combine(Path.GetTempPath(), "arrangepad-accomp-" + Path.GetRandomFileName() + ".mid");
            var writer = new SmfWriter(strPath);
            writer.WriteHeaderChunk(0, 1, 480);
            writer.WriteTrackChunk(fBase ? "Base Track" : "Accomp Track");
            // The result is 1 on success and -1, with a message, when transposition leaves the
            // MIDI range (see the transpose test).
            nResult = fBase ? accomp.CreateBase(writer, out strErrorMsg) : accomp.CreateAccomp(writer, out strErrorMsg);
            writer.WriteEndOfTrackChunkEvent(0);
            writer.Close();
            var reader = new SmfReader();
            Assert.Equal(1, reader.Open(strPath));
            // Keeps channel messages only; status bytes from 0xF0 up (system and meta events) are
            // dropped.
            var events = reader.MidiMessages.Where(m => m.Status < 0xF0).ToList();
            reader.Close();
            File.Delete(strPath);

            Assert.All(events, m => Assert.Equal(Channel, m.Status & 0x0F));
            // A note-on with velocity 0 means note-off in MIDI, so only velocities above 0 count
            // as sounding notes.
            var ons = events.Where(m => (m.Status & 0xF0) == 0x90 && m.Data2 > 0).Select(m => (m.Tick, (int)m.Data1)).ToArray();
            // Each sounding note must be matched by one release, counting both 0x8n and 0x9n with
            // velocity 0.
            Assert.Equal(ons.Length, events.Count(m => (m.Status & 0xF0) == 0x80 || ((m.Status & 0xF0) == 0x90 && m.Data2 == 0)));
            // Masking with 0xE0 turns both 0x8n and 0x9n into 0x80, so every note message is
            // excluded. Kind is the high nibble, such as 0xC for program change and 0xB for
            // control change.
            controls = events.Where(m => (m.Status & 0xE0) != 0x80).Select(m => (m.Tick, m.Status >> 4, (int)m.Data1)).ToArray();
            return ons;
        }

        /// <summary>
        /// Pitch classes (0 = C) of the chords used below; the first entry is the root.
        /// </summary>
        static readonly Dictionary<string, int[]> s_ChordTones = new Dictionary<string, int[]>
        {
            { "C", new[] { 0, 4, 7 } }, { "Am", new[] { 9, 0, 4 } }, { "F", new[] { 5, 9, 0 } }, { "G7", new[] { 7, 11, 2, 5 } },
        };

        [Theory]
        [InlineData(typeof(AccompChordItemChordOnly))]
        [InlineData(typeof(AccompChordItemPops))]
        public void ProgressionGivesTheNotesOfEachChordInItsMeasure(Type style)
        {
            string[] strChords = { "C", "Am", "F", "G7" };
            foreach (bool fBase in new[] { false, true })
            {
                var notes = Arrange(style, string.Join(" ", strChords), MusicalTime.QuadrupleTime, fBase, out int nResult, out string strMsg);
                Assert.Equal(1, nResult);
                for (int i = 0; i < strChords.Length; i++)
                {
                    // The measure index is the tick divided by 1920; for example, tick 2400 falls
                    // in measure 1.
                    var measure = notes.Where(n => n.Tick / 1920 == (ulong)i).ToArray();
                    Assert.NotEmpty(measure);
                    Assert.All(measure, n => Assert.Contains(n.Note % 12, s_ChordTones[strChords[i]]));
                    // The bass starts each measure on the root counted from 36, one octave higher
                    // in the first measure: C gives 36+0+12 = 48, and Am in measure 1 gives 36+9 =
                    // 45.
                    if (fBase)  // ベースは小節の頭で根音
                        Assert.Equal(((ulong)i * 1920, 36 + s_ChordTones[strChords[i]][0] + (i == 0 ? 12 : 0)), measure[0]);
                }
                // No note may start after the fourth measure.
                Assert.True(notes.Last().Tick < 4 * 1920);
            }
            // コードのみ: 4 分の 4 拍子で 1 小節に 1 回、直前の和音にもっとも近い転回形
            if (style == typeof(AccompChordItemChordOnly))
                Assert.Equal(new[] { "0:55,60,64", "1920:57,60,64", "3840:57,60,65", "5760:55,59,62" },
                    Arrange(style, "C Am F G7", MusicalTime.QuadrupleTime, false, out _, out _)
                        .GroupBy(n => n.Tick).Select(g => g.Key + ":" + string.Join(",", g.Select(n => n.Note))));
        }

        // 2 つ目の和音 D は、直前の和音の最低音にもっとも近い D の構成音 (F#, A, D) から積む。
        // 最低音が G(55) の C の後は F#(54)、C(60) の後は D(62)、G(67) の後は F#(66)。Bb(58) の後は A(57)、F(65) の後は F#(66)
        [Theory]
        [InlineData(typeof(AccompChordItemChordOnly), 54, 57)]
        [InlineData(typeof(AccompChordItem8BeatPops1), 54, 57)]
        [InlineData(typeof(AccompChordItemPops), 62, 57)]
        [InlineData(typeof(AccompChordItem8Beat1), 66, 66)]
        [InlineData(typeof(AccompChordItemBlues), 54, 57)]
        [InlineData(typeof(AccompChordItemLatinSalsa), 62, 57)]
        public void NextChordStartsFromTheNoteNearestThePreviousChord(Type style, int nAfterC, int nAfterBb)
        {
            foreach (var (strPrevious, nExpected) in new[] { ("C", nAfterC), ("Bb", nAfterBb) })
            {
                var notes = Arrange(style, strPrevious + " D", MusicalTime.QuadrupleTime, false, out int nResult, out _);
                Assert.Equal(1, nResult);
                // The lowest note of the second measure (from tick 1920) is the first note of D as
                // voiced after the previous chord.
                Assert.Equal(nExpected, notes.Where(n => n.Tick >= 1920).Min(n => n.Note));
            }
        }

        // 2 小節続く和音の伴奏型は 1 小節ごとに繰り返す: 4 分の 4 拍子で 1920、4 分の 3 拍子で 1440 tick
        [Theory]
        [InlineData(typeof(AccompChordItemChordOnly))]
        [InlineData(typeof(AccompChordItemPops))]
        [InlineData(typeof(AccompChordItemBallad1))]
        [InlineData(typeof(AccompChordItemBlues))]
        [InlineData(typeof(AccompChordItem8Beat2))]
        [InlineData(typeof(AccompChordItem4BeatJazz))]
        [InlineData(typeof(AccompChordItemTripletArpeggio1))]
        public void PatternRepeatsEveryMeasureOfTheMusicalTime(Type style)
        {
            foreach (var (musicalTime, nMeasure) in new[] { (MusicalTime.QuadrupleTime, 1920ul), (MusicalTime.TripleTime, 1440ul) })
            foreach (bool fBase in new[] { false, true })
            {
                // With nMeasures 2, a single C item spans two measures.
                var notes = Arrange(style, "C", musicalTime, fBase, out int nResult, out _, nMeasures: 2);
                Assert.Equal(1, nResult);
                var first = notes.Where(n => n.Tick < nMeasure).ToArray();
                Assert.NotEmpty(first);
                // The second measure, shifted back by one measure, must equal the first; a note at
                // 2400 in 4/4 is compared as 480.
                Assert.Equal(first, notes.Where(n => n.Tick >= nMeasure).Select(n => (n.Tick - nMeasure, n.Note)));
            }
        }

        /// <summary>
        /// Every non-abstract subclass in the style assembly is included, so a newly added style is
        /// covered by the NC test automatically.
        /// </summary>
        public static IEnumerable<object[]> Styles() => typeof(AccompChordItem).Assembly.GetTypes()
            .Where(t => t.IsSubclassOf(typeof(AccompChordItem)) && !t.IsAbstract).Select(t => new object[] { t });

        // NC (和音なし) の小節は鳴らさず、エラーにもせず、次の和音はその後から続く
        [Theory]
        [MemberData(nameof(Styles))]
        public void NoChordMeasureIsSilentAndTheNextChordFollows(Type style)
        {
            foreach (bool fBase in new[] { false, true })
            {
                var notes = Arrange(style, "C NC G7", MusicalTime.QuadrupleTime, fBase, out int nResult, out string strMsg);
                // An NC measure must neither fail nor produce a message.
                Assert.Equal((1, ""), (nResult, strMsg));
                Assert.Contains(notes, n => n.Tick < 1920);
                // The middle measure (ticks 1920 to 3839) must stay silent.
                Assert.DoesNotContain(notes, n => n.Tick >= 1920 && n.Tick < 3840);
                Assert.Contains(notes, n => n.Tick >= 3840);
            }
        }

        [Theory]
        [InlineData(2, 1, "")]
        [InlineData(80, -1, "これより上に移調すると MIDI の音域を超えたノートが発生します。")]
        [InlineData(-60, -1, "これより下に移調すると MIDI の音域を超えたノートが発生します。")]
        public void TransposeShiftsEveryNoteOrRefusesToLeaveTheMidiRange(int nTranspose, int nExpected, string strExpected)
        {
            // The untransposed run gives the baseline that the transposed notes are compared with.
            var plain = Arrange(typeof(AccompChordItemChordOnly), "C G7", MusicalTime.QuadrupleTime, false, out _, out _);
            var notes = Arrange(typeof(AccompChordItemChordOnly), "C G7", MusicalTime.QuadrupleTime, false,
                out int nResult, out string strMsg, nTranspose);
            Assert.Equal((nExpected, strExpected), (nResult, strMsg));
            if (nResult == 1)
                Assert.Equal(plain.Select(n => (n.Tick, n.Note + nTranspose)), notes);
        }

        // TONE / ペダルのコマンドは、前の和音の終わりの tick に書かれる。ベーストラックは和音ごとにペダルを踏み直す
        [Fact]
        public void ToneAndPedalBetweenChordsLandOnTheChordBoundary()
        {
            // The only non-note events expected are program 24 at the C/Am boundary and controller
            // 64 at the Am/F boundary.
            var notes = Arrange(typeof(AccompChordItemChordOnly), "C T24 Am P127 F", MusicalTime.QuadrupleTime, false,
                out int nResult, out _, out var controls);
            Assert.Equal(1, nResult);
            Assert.Equal(new[] { (1920ul, 0xC, 24), (3840ul, 0xB, 64) }, controls);
            Assert.Equal(new ulong[] { 0, 1920, 3840 }, notes.Select(n => n.Tick).Distinct());
            // The bass track is expected to have control changes at 0, twice at 1920 and at 3840,
            // which means one per chord start plus more at the boundaries.
            Arrange(typeof(AccompChordItemChordOnly), "C Am", MusicalTime.QuadrupleTime, true, out nResult, out _, out controls);
            Assert.Equal(new ulong[] { 0, 1920, 1920, 3840 }, controls.Where(c => c.Kind == 0xB).Select(c => c.Tick));
        }

        // 4 つの伴奏データは種を変えて作る (TextMidi: nRandomSeed + nArrangeDataIndex): 同じ種なら同じ、違う種なら違う伴奏
        [Fact]
        public void SeedMakesTheArrangementRepeatableAndVaried()
        {
            // The same seed must produce identical notes, while seed 8 must produce a different
            // arrangement.
            var first = Arrange(typeof(AccompChordItemRandB), "C Am F G7", MusicalTime.QuadrupleTime, false, out _, out _, nSeed: 7);
            Assert.Equal(first, Arrange(typeof(AccompChordItemRandB), "C Am F G7", MusicalTime.QuadrupleTime, false, out _, out _, nSeed: 7));
            Assert.NotEqual(first, Arrange(typeof(AccompChordItemRandB), "C Am F G7", MusicalTime.QuadrupleTime, false, out _, out _, nSeed: 8));
        }
    }
}

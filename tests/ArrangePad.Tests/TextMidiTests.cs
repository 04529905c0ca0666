/*
 * Uses a ChildForm text document inside an MDI FormEx. Each test sets the body text and starts
 * CreateSmf, then pumps the WinForms message loop until the parent reports completion. The files
 * produced are read back with SmfReaderCustomize. The Notes helper turns each track's messages
 * into (tick, note, length, velocity) tuples, so the expectations can be written as plain numbers.
 * The tests cover a full arrangement with accompaniment, line-numbered errors for bad commands,
 * how note names, octaves and parameters become notes, chord transposition, and bold formatting of
 * a selection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using AccompClassLibrary;
using ChildFormClassLibrary;
using ChordClassLibrary;
using DeltaTimeComboBoxClassLibrary;
using FormExClassLibrary;
using MiddleCComboBoxClassLibrary;
using SmfClassLibrary;
using SmfCustomizeClassLibrary;
using Xunit;

namespace ArrangePad.Tests
{
    // テキストの文書 (ChordRichTextBox を持つ ChildForm) を、MainForm と同じく MDI の親フォームに置いて使う。
    // 演奏は MIDI デバイス (stubs/winmm) を使うので MidiDevice のテストと同じコレクション。
    [Collection("MidiDevice")]
    public class TextMidiTests : IDisposable
    {
        readonly FormEx m_Parent = new FormEx { IsMdiContainer = true };
        readonly ChildForm m_Child = new ChildForm();
        /// <summary>
        /// Every output line the document reports during a test, in arrival order. The error tests
        /// take the first line of type Error.
        /// </summary>
        readonly List<OutputTextLineEventArgs> m_Output = new List<OutputTextLineEventArgs>();
        /// <summary>
        /// Set by the completion event and cleared before each CreateSmf call, so Pump can tell a
        /// fresh result from an earlier one.
        /// </summary>
        CreateSmfWorkCompletedEventArgs m_Completed;

        /// <summary>
        /// Kept so that Dispose can restore the context the test thread had before the constructor
        /// replaced it.
        /// </summary>
        readonly SynchronizationContext m_SavedContext = SynchronizationContext.Current;

        public TextMidiTests()
        {
            // プログラムの UI スレッド (Application.Run) と同じく、SMF 作成の完了は WinForms のメッセージループで受け取る
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            m_Parent.Show();
            m_Child.Show(m_Parent);
            // The child's output lines and its completion arrive as events on the parent form.
            m_Parent.MdiChildAppendOutputTextLine += (s, e) => m_Output.Add(e);
            m_Parent.MdiChildCreateSmfWorkCompleted += (s, e) => m_Completed = e;
        }

        public void Dispose()
        {
            m_Child.Reset();
            m_Parent.Close();
            m_Parent.Dispose();
            // Restored only after the forms are closed and disposed.
            SynchronizationContext.SetSynchronizationContext(m_SavedContext);
        }

        static void Pump(Func<bool> fDone)
        {
            // Application.DoEvents lets posted callbacks run on this thread. The loop runs up to
            // 1000 rounds of 10 ms, about 10 seconds. On timeout it simply returns, and the
            // caller's assertion fails.
            for (int i = 0; i < 1000 && !fDone(); i++) { Application.DoEvents(); Thread.Sleep(10); }
        }

        // 本文 ("|" は改行) から SMF を作り (名前が空ならアレンジの候補)、作られたファイルを返す
        string[] CreateSmf(string strText, string strSmfName, MiddleC middleC = MiddleC.C4)
        {
            m_Child.BodyText = strText.Replace('|', '\n');
            m_Completed = null;
            // Fixed settings: 4/4 time, the 8ビート1 style with AccompChordItem8Beat1, timebase 480
            // and middle C as C4 (key 60). Only the text, the file name and middle C vary between
            // tests.
            Assert.Equal(1, m_Child.CreateSmf(strSmfName, MusicalTime.QuadrupleTime, "8ビート1", new AccompChordItem8Beat1(),
                                              TimeBase.Tick480, middleC, 0));
            Pump(() => m_Completed != null);
            // If the loop timed out, this fails here instead of throwing a NullReferenceException
            // on the next line.
            Assert.NotNull(m_Completed);
            // SmfNames is null when creation failed, as the error tests expect.
            return m_Completed.SmfNames;
        }

        static MidiMessage[] Read(string strSmfName, out int nTimeBase)
        {
            var reader = new SmfReaderCustomize();
            Assert.Equal(1, reader.Open(strSmfName));
            // The messages are taken before Close and are still used after it.
            var messages = reader.MidiMessages;
            nTimeBase = reader.TimeBase;
            reader.Close();
            return messages;
        }

        // ノートオン (tick, ノート番号, 長さ, ベロシティ) をトラックごとに
        static (ulong Tick, int Note, ulong Length, int Velocity)[] Notes(IEnumerable<MidiMessage> messages)
        {
            var list = messages.ToList();
            // A note on is status 0x9n with velocity above 0. Its length is measured to the first
            // later message on the same note number that is a note off or has velocity 0. For
            // example, "ド5 480" gives an on at 0 and an off at 480, so (0, 72, 480, 96). The
            // channel is not compared, so messages should come from one track at a time. First
            // throws if a note never ends.
            return list.Where(m => (m.Status & 0xF0) == 0x90 && m.Data2 > 0).Select(on => (on.Tick, (int)on.Data1,
                list.First(off => off.Tick > on.Tick && off.Data1 == on.Data1 && ((off.Status & 0xF0) == 0x80 || off.Data2 == 0)).Tick - on.Tick,
                (int)on.Data2)).ToArray();
        }

        [Fact]
        public void TextWithTempoToneMelodyAndChordTrackBecomesArrangementsWithAccompaniment()
        {
            // コードトラックがあると、SMF の名前なしで伴奏の候補 (先頭に "tsmf" の付いた SMF) が作られる
            // (同じ内容になった候補は消され、名前が空になる)
            string[] strFiles = CreateSmf("Tempo = 120|Track1|Tone = 41|ド5 1920 ソ4 1920|ChordTrack|Tone = 5|C 1920 G7 1920", string.Empty)
                .Where(f => f.Length > 0).ToArray();
            // With empty names dropped, between 1 and 4 candidates remain.
            Assert.InRange(strFiles.Length, 1, 4);

            foreach (string strFile in strFiles)
            {
                var messages = Read(strFile, out int nTimeBase);
                File.Delete(strFile);
                Assert.Equal(480, nTimeBase);
                // Tempo 120 is 60,000,000 / 120 = 500000 microseconds per quarter note.
                Assert.Equal(500000u, messages.OfType<SetTempoMessageCustomize>().Single().Data);
                var tracks = messages.GroupBy(m => m.TrackNo).ToDictionary(g => g.Key, g => g.ToArray());
                Assert.Equal(4, tracks.Count);      // コンダクター、Track1、伴奏、ベース

                var melody = tracks[1];
                // Tone = 41 comes out as program 40 on status 0xC1, so Tone values are one higher
                // than program numbers.
                Assert.Equal((0xC1, 40), melody.OfType<ToneChangeMessageCustomize>().Select(m => ((int)m.Status, (int)m.Data1)).Single());
                // With middle C at C4, ド5 is key 72 and ソ4 is key 67. The velocity is 96 when none
                // is given. 1920 ticks is one 4/4 bar at 480 per quarter note.
                Assert.Equal(new[] { (0ul, 72, 1920ul, 96), (1920ul, 67, 1920ul, 96) }, Notes(melody));

                // 伴奏とベースは Tone = 5 の音色で、1 小節目に C、2 小節目に G7 の構成音を鳴らす
                foreach (var track in new[] { tracks[2], tracks[3] })
                {
                    // Tone = 5 becomes program 4, by the same offset of one.
                    Assert.Equal(4, track.OfType<ToneChangeMessageCustomize>().First().Data1);
                    var notes = Notes(track);
                    Assert.Contains(notes, n => n.Tick < 1920);
                    Assert.Contains(notes, n => n.Tick >= 1920);
                    // Each note's pitch class (key mod 12) must belong to C (0, 4, 7) in the first
                    // bar and to G7 (7, 11, 2, 5) in the second.
                    Assert.All(notes, n => Assert.Contains(n.Note % 12, n.Tick < 1920 ? new[] { 0, 4, 7 } : new[] { 7, 11, 2, 5 }));
                }
            }
        }

        [Theory]
        [InlineData("Track1|ド5 480|Tone = 200", 2, "TONE コマンドの値が不正です")]
        [InlineData("Track1|Tempo = 0|ド5 480", 1, "TEMPO コマンドの値が不正です")]
        [InlineData("Track1|ド5 480 GT0", 1, "ゲートタイムの指定が不正です")]
        [InlineData("Track1|ド5 480|Xyz", 2, "コマンドの記述が不正です")]
        public void BadCommandGetsItsErrorWithItsLine(string strText, int nLine, string strError)
        {
            // Path.GetTempFileName already creates the file, so the File.Exists check below shows
            // that a failed creation leaves nothing under that name.
            string strSmf = Path.GetTempFileName();
            Assert.Null(CreateSmf(strText, strSmf));
            Assert.False(File.Exists(strSmf));
            var error = m_Output.First(o => o.OutputTextLineType == OutputTextLineType.Error);
            // LineNumber counts from 0. In "Track1|Tempo = 0|ド5 480" the Tempo command is on the
            // second line and is expected as 1.
            Assert.Equal(nLine, error.LineNumber);
            // Contains rather than Equal, so the message may carry more text around the expected
            // phrase.
            Assert.Contains(strError, error.Text);
        }

        // C の下は B に戻る、分数コードはベースも移調する、コマンド・音符・コメントは変えない、♭ は全角でも書ける
        [Theory]
        [InlineData("C Am7 F G7", -1, AccidentalMark.Sharp, NotationOfFlat.Half, "B G#m7 E F#7")]
        [InlineData("C/E Ddim7", 3, AccidentalMark.Flat, NotationOfFlat.Half, "Eb/G Fdim7")]
        [InlineData("Tempo = 120 ド5 480 C // 歌詞", 2, AccidentalMark.Sharp, NotationOfFlat.Half, "Tempo = 120 ド5 480 D // 歌詞")]
        [InlineData("C Am7", 1, AccidentalMark.Flat, NotationOfFlat.Full, "D♭ B♭m7")]
        public void TransposingTheTextChangesItsChords(string strText, int nTranspose, AccidentalMark accidentalMark,
            NotationOfFlat notationOfFlat, string strExpected)
        {
            m_Child.BodyText = strText;
            m_Child.AccidentalMark = accidentalMark;
            m_Child.NotationOfFlat = notationOfFlat;
            // With -1 and sharps, C becomes B and Am7 becomes G#m7. With +3 and flats, C/E becomes
            // Eb/G, which moves the bass E to G as well.
            m_Child.Transpose(nTranspose);
            Assert.Equal(strExpected, m_Child.BodyText.TrimEnd('\n'));   // Mono の RTF は最後の段落に改行を足す
        }

        // 音符の記述 (Track1 の行) → ノートオン (tick, ノート番号, 長さ, ベロシティ)、タイムベース
        [Theory]
        [InlineData("ド5 480 ﾚ 480 Mi 480", "0:72:480:96 480:74:480:96 960:76:480:96")]                  // 全角カナ、半角カナ、アルファベット
        [InlineData("ド#5 240 レb 240 ミn 240 ファx 240", "0:73:240:96 240:73:240:96 480:76:240:96 720:79:240:96")]
        [InlineData("ソn5 240 ラ 240", "0:79:240:96 240:81:240:96")]                                  // 本位記号の付いたソ
        [InlineData("ラ3 480 ラ4 480 シ 480", "0:57:480:96 480:69:480:96 960:71:480:96")]               // オクターブは次の音符に引き継ぐ
        [InlineData("ソ4 ST480 GT120 Vel100 ソ 480", "0:67:120:100 480:67:480:100")]                   // ステップ、ゲート、ベロシティ
        [InlineData("C60 = C3 ド4 480", "0:72:480:96")]                                                 // 中央のド
        [InlineData("TimeBase = 96 ド5 96 レ 48", "0:72:96:96 96:74:48:96", 96)]
        public void NotesAreReadFromTheirNamesOctavesAndParameters(string strNotes, string strExpected, int nTimeBase = 480)
        {
            string strSmf = Path.GetTempFileName();
            // Naming the file gives exactly that one file and no arrangement candidates.
            Assert.Equal(new[] { strSmf }, CreateSmf("Track1|" + strNotes, strSmf));
            var messages = Read(strSmf, out int nReadTimeBase);
            File.Delete(strSmf);
            Assert.Equal(nTimeBase, nReadTimeBase);
            // Traced rows: ド#5 is 72+1=73, レb is D flat, also 73, ミn is E natural 76, and ファx is F
            // raised two, 77+2=79. "C60 = C3" names key 60 as C3, so ド4 becomes 72. Vel100 carries
            // over to the following ソ.
            Assert.Equal(strExpected, string.Join(" ", Notes(messages).Select(n => $"{n.Tick}:{n.Note}:{n.Length}:{n.Velocity}")));
        }

        // 太字は、行をまたぐ選択範囲でも、その文字だけを変える。すでに太字の選択範囲は変えない (0)
        [Fact]
        public void FormatCommandsChangeOnlyTheSelectedText()
        {
            m_Child.BodyText = "C Am7 F\nDo5 480";
            m_Child.SelectionStart = 4;
            // Indexes 4 to 10 span the line break.
            m_Child.SelectionLength = 7;        // "7 F\nDo5"
            Assert.Equal(1, m_Child.SetSelectionFontBold(true));

            // Selecting one character at a time and reading SelectionFont.Bold gives a
            // per-character map of the formatting.
            var bold = Enumerable.Range(0, m_Child.TextLength).Select(i =>
            {
                m_Child.SelectionStart = i;
                m_Child.SelectionLength = 1;
                return m_Child.SelectionFont.Bold;
            }).ToArray();
            // Only indexes 4 through 10 may be bold. The characters before and after keep their
            // font.
            Assert.Equal(Enumerable.Range(0, m_Child.TextLength).Select(i => i >= 4 && i < 11), bold);
            m_Child.SelectionStart = 4;
            m_Child.SelectionLength = 1;
            // A selection inside the bold range is already bold, so the call reports 0.
            Assert.Equal(0, m_Child.SetSelectionFontBold(true));
        }
    }
}

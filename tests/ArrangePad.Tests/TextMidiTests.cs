using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using AccompClassLibrary;
using ChildFormClassLibrary;
using ChordClassLibrary;
using DeltaTimeComboBoxClassLibrary;
using FormExClassLibrary;
using MiddleCComboBoxClassLibrary;
using MidiPlayExClassLibrary;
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
        readonly List<OutputTextLineEventArgs> m_Output = new List<OutputTextLineEventArgs>();
        readonly List<(int Line, int Column)> m_Selections = new List<(int, int)>();
        CreateSmfWorkCompletedEventArgs m_Completed;

        readonly SynchronizationContext m_SavedContext = SynchronizationContext.Current;

        public TextMidiTests()
        {
            // プログラムの UI スレッド (Application.Run) と同じく、SMF 作成の完了は WinForms のメッセージループで受け取る
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            m_Parent.Show();
            m_Child.Show(m_Parent);
            m_Parent.MdiChildAppendOutputTextLine += (s, e) => m_Output.Add(e);
            m_Parent.MdiChildCreateSmfWorkCompleted += (s, e) => m_Completed = e;
            m_Parent.MdiChildTextSelectionChanged += (s, e) => m_Selections.Add((e.Line, e.Column));
        }

        public void Dispose()
        {
            m_Child.Reset();
            m_Parent.Close();
            m_Parent.Dispose();
            SynchronizationContext.SetSynchronizationContext(m_SavedContext);
        }

        static void Pump(Func<bool> fDone)
        {
            for (int i = 0; i < 1000 && !fDone(); i++) { Application.DoEvents(); Thread.Sleep(10); }
        }

        // 本文 ("|" は改行) から SMF を作り (名前が空ならアレンジの候補)、作られたファイルを返す
        string[] CreateSmf(string strText, string strSmfName, MiddleC middleC = MiddleC.C4)
        {
            m_Child.BodyText = strText.Replace('|', '\n');
            m_Completed = null;
            Assert.Equal(1, m_Child.CreateSmf(strSmfName, MusicalTime.QuadrupleTime, "8ビート1", new AccompChordItem8Beat1(),
                                              TimeBase.Tick480, middleC, 0));
            Pump(() => m_Completed != null);
            Assert.NotNull(m_Completed);
            return m_Completed.SmfNames;
        }

        static MidiMessage[] Read(string strSmfName, out int nTimeBase)
        {
            var reader = new SmfReaderCustomize();
            Assert.Equal(1, reader.Open(strSmfName));
            var messages = reader.MidiMessages;
            nTimeBase = reader.TimeBase;
            reader.Close();
            return messages;
        }

        // ノートオン (tick, ノート番号, 長さ, ベロシティ) をトラックごとに
        static (ulong Tick, int Note, ulong Length, int Velocity)[] Notes(IEnumerable<MidiMessage> messages)
        {
            var list = messages.ToList();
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
            Assert.InRange(strFiles.Length, 1, 4);

            foreach (string strFile in strFiles)
            {
                var messages = Read(strFile, out int nTimeBase);
                File.Delete(strFile);
                Assert.Equal(480, nTimeBase);
                Assert.Equal(500000u, messages.OfType<SetTempoMessageCustomize>().Single().Data);
                var tracks = messages.GroupBy(m => m.TrackNo).ToDictionary(g => g.Key, g => g.ToArray());
                Assert.Equal(4, tracks.Count);      // コンダクター、Track1、伴奏、ベース

                var melody = tracks[1];
                Assert.Equal((0xC1, 40), melody.OfType<ToneChangeMessageCustomize>().Select(m => ((int)m.Status, (int)m.Data1)).Single());
                Assert.Equal(new[] { (0ul, 72, 1920ul, 96), (1920ul, 67, 1920ul, 96) }, Notes(melody));

                // 伴奏とベースは Tone = 5 の音色で、1 小節目に C、2 小節目に G7 の構成音を鳴らす
                foreach (var track in new[] { tracks[2], tracks[3] })
                {
                    Assert.Equal(4, track.OfType<ToneChangeMessageCustomize>().First().Data1);
                    var notes = Notes(track);
                    Assert.Contains(notes, n => n.Tick < 1920);
                    Assert.Contains(notes, n => n.Tick >= 1920);
                    Assert.All(notes, n => Assert.Contains(n.Note % 12, n.Tick < 1920 ? new[] { 0, 4, 7 } : new[] { 7, 11, 2, 5 }));
                }
            }
        }

        [Fact]
        public void PlayedTextSendsItsNotesAndSelectsEachNoteAsItPlays()
        {
            string strLog = Path.GetTempFileName();
            Environment.SetEnvironmentVariable("ARRANGEPAD_MIDI_LOG", strLog);
            var midiPlayEx = new MidiPlayEx();
            try
            {
                m_Child.MidiPlayEx = midiPlayEx;
                m_Child.BodyText = "Track1\nTempo = 240 Tone = 12\nド5 120 レ 120 ミ 240";
                m_Child.SelectionStart = 29;       // 演奏は入力カーソルの位置 (3 行目の先頭) から
                Assert.Equal(1, m_Child.PlayText(TimeBase.Tick480, MiddleC.C4, 0, 4));
                // 最後のタイマー割り込みが選択位置を戻し終えるまで待つ
                Pump(() => !m_Child.IsPlaying && m_Child.SelectionStart == 29);
                for (int i = 0; i < 20; i++) { Application.DoEvents(); Thread.Sleep(10); }
                Assert.False(m_Child.IsPlaying);
                midiPlayEx.Dispose();

                var log = File.ReadAllLines(strLog).Select(l => Regex.Replace(l.Trim(), " +", " ")).ToArray();
                Assert.Contains(log, l => l.EndsWith("program ch 1 11"));
                var notes = log.Where(l => l.Contains(" note ")).Select(l => Regex.Match(l, @"key (\d+) vel (\d+)"))
                               .Select(m => (int.Parse(m.Groups[1].Value), int.Parse(m.Groups[2].Value))).ToArray();
                Assert.Equal(new[] { (72, 96), (72, 0), (74, 96), (74, 0), (76, 96), (76, 0) }, notes);
                // 演奏中の音符が選択される (PostMessage 0x8001 → ChordRichTextBox の WndProc)
                Assert.Equal(new[] { (2, 0), (2, 7), (2, 13) }, m_Selections.Where(s => s.Line == 2).Distinct().Take(3));
            }
            finally
            {
                Environment.SetEnvironmentVariable("ARRANGEPAD_MIDI_LOG", null);
                File.Delete(strLog);
            }
        }

        [Theory]
        [InlineData("Track1|ド5 480|Tone = 200", 2, "TONE コマンドの値が不正です")]
        [InlineData("Track1|Tempo = 0|ド5 480", 1, "TEMPO コマンドの値が不正です")]
        [InlineData("Track1|ド5 480 GT0", 1, "ゲートタイムの指定が不正です")]
        [InlineData("Track1|ド5 480|Xyz", 2, "コマンドの記述が不正です")]
        public void BadCommandGetsItsErrorWithItsLine(string strText, int nLine, string strError)
        {
            string strSmf = Path.GetTempFileName();
            Assert.Null(CreateSmf(strText, strSmf));
            Assert.False(File.Exists(strSmf));
            var error = m_Output.First(o => o.OutputTextLineType == OutputTextLineType.Error);
            Assert.Equal(nLine, error.LineNumber);
            Assert.Contains(strError, error.Text);
        }

        [Theory]
        [InlineData("C Am7 F G7", 2, AccidentalMark.Sharp, NotationOfFlat.Half, "D Bm7 G A7")]
        [InlineData("C Am7 F G7", -1, AccidentalMark.Sharp, NotationOfFlat.Half, "B G#m7 E F#7")]
        [InlineData("C Am7 F G7", 1, AccidentalMark.Flat, NotationOfFlat.Half, "Db Bbm7 Gb Ab7")]
        [InlineData("C/E Ddim7", 3, AccidentalMark.Flat, NotationOfFlat.Half, "Eb/G Fdim7")]
        [InlineData("Tempo = 120 ド5 480 C // 歌詞", 2, AccidentalMark.Sharp, NotationOfFlat.Half, "Tempo = 120 ド5 480 D // 歌詞")]
        [InlineData("C Am7", 1, AccidentalMark.Flat, NotationOfFlat.Full, "D♭ B♭m7")]
        public void TransposingTheTextChangesItsChords(string strText, int nTranspose, AccidentalMark accidentalMark,
            NotationOfFlat notationOfFlat, string strExpected)
        {
            m_Child.BodyText = strText;
            m_Child.AccidentalMark = accidentalMark;
            m_Child.NotationOfFlat = notationOfFlat;
            m_Child.Transpose(nTranspose);
            Assert.Equal(strExpected, m_Child.BodyText.TrimEnd('\n'));   // Mono の RTF は最後の段落に改行を足す
        }

        // 音符の記述 (Track1 の行) → ノートオン (tick, ノート番号, 長さ, ベロシティ)、タイムベース
        [Theory]
        [InlineData("ド5 480 ﾚ 480 Mi 480", "0:72:480:96 480:74:480:96 960:76:480:96")]                  // 全角カナ、半角カナ、アルファベット
        [InlineData("ド#5 240 レb 240 ミn 240 ファx 240", "0:73:240:96 240:73:240:96 480:76:240:96 720:79:240:96")]
        [InlineData("ラ3 480 ラ4 480 シ 480", "0:57:480:96 480:69:480:96 960:71:480:96")]               // オクターブは次の音符に引き継ぐ
        [InlineData("ソ4 ST480 GT120 Vel100 ソ 480", "0:67:120:100 480:67:480:100")]                   // ステップ、ゲート、ベロシティ
        [InlineData("C60 = C3 ド4 480", "0:72:480:96")]                                                 // 中央のド
        [InlineData("TimeBase = 96 ド5 96 レ 48", "0:72:96:96 96:74:48:96", 96)]
        public void NotesAreReadFromTheirNamesOctavesAndParameters(string strNotes, string strExpected, int nTimeBase = 480)
        {
            string strSmf = Path.GetTempFileName();
            Assert.Equal(new[] { strSmf }, CreateSmf("Track1|" + strNotes, strSmf));
            var messages = Read(strSmf, out int nReadTimeBase);
            File.Delete(strSmf);
            Assert.Equal(nTimeBase, nReadTimeBase);
            Assert.Equal(strExpected, string.Join(" ", Notes(messages).Select(n => $"{n.Tick}:{n.Note}:{n.Length}:{n.Velocity}")));
        }

        // 書式のコマンドは、行をまたぐ選択範囲でも、その文字だけを変える (EM_SETCHARFORMAT)
        [Fact]
        public void FormatCommandsChangeOnlyTheSelectedText()
        {
            m_Child.BodyText = "C Am7 F\nDo5 480";
            m_Child.SelectionStart = 4;
            m_Child.SelectionLength = 7;        // "7 F\nDo5"
            Assert.Equal(1, m_Child.SetSelectionFontBold(true));
            Assert.Equal(1, m_Child.SetSelectionFont(20f));
            Assert.Equal(1, m_Child.SetSelectionFont("DejaVu Serif"));

            var fonts = Enumerable.Range(0, m_Child.TextLength).Select(i =>
            {
                m_Child.SelectionStart = i;
                m_Child.SelectionLength = 1;
                return (m_Child.SelectionFont.Bold, m_Child.SelectionFont.SizeInPoints, m_Child.SelectionFont.Name);
            }).ToArray();
            Assert.All(fonts.Where((f, i) => i >= 4 && i < 11), f => Assert.Equal((true, 20f, "DejaVu Serif"), f));
            Assert.All(fonts.Where((f, i) => i < 4 || i >= 11), f => Assert.False(f.Bold || f.SizeInPoints == 20f));
        }

        // 印刷 (EM_FORMATRANGE): 1 ページに入る行までを描き、次のページの先頭の文字位置を返す
        [Fact]
        public void PrintedPagesEndAtALineAndFollowEachOther()
        {
            m_Child.BodyText = string.Join("\n", Enumerable.Range(1, 120).Select(n => "C Am7 F G7 // " + n));
            int nLength = m_Child.TextLength, nStart = 0, nPages = 0;
            using (var bitmap = new System.Drawing.Bitmap(850, 1100))
            using (var g = System.Drawing.Graphics.FromImage(bitmap))
            {
                var e = new System.Drawing.Printing.PrintPageEventArgs(g, new System.Drawing.Rectangle(100, 100, 650, 900),
                    new System.Drawing.Rectangle(0, 0, 850, 1100), new System.Drawing.Printing.PageSettings());
                while (nStart < nLength && nPages < 20)
                {
                    int nMeasured = m_Child.PrintPage(nStart, nLength, e, false);
                    int nNext = m_Child.PrintPage(nStart, nLength, e, true);
                    Assert.Equal(nMeasured, nNext);
                    Assert.True(nNext > nStart && (nNext == nLength || m_Child.BodyText[nNext - 1] == '\n'), $"page {nPages}: {nStart} -> {nNext}");
                    nStart = nNext;
                    nPages++;
                }
            }
            Assert.Equal(nLength, nStart);
            Assert.InRange(nPages, 2, 19);
        }
    }
}

using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using AccompClassLibrary;
using ArrangeStyleComboBoxClassLibrary;
using ComboBoxExClassLibrary;
using ComboBoxGmProgramClassLibrary;
using DeltaTimeComboBoxClassLibrary;
using ItemObjectClassLibrary;
using MiddleCComboBoxClassLibrary;
using MidiOutClassLibrary;
using MidiPlayExClassLibrary;
using MusicalTimeComboBoxClassLibrary;
using NumericTextBoxClassLibrary;
using ScoreInputPictureBoxClassLibrary;
using Xunit;
using KeyBoardInputPictureBox = KeyBoardInputPictureBoxClassLibrary.KeyBoardInputPictureBox;
using KeyAccidentalMark = KeyBoardInputPictureBoxClassLibrary.AccidentalMark;

namespace ArrangePad.Tests
{
    public class ControlTests
    {
        [Theory]
        [InlineData(TimeBase.Tick24)]
        [InlineData(TimeBase.Tick480)]
        [InlineData(TimeBase.Tick1920)]
        public void TimeBaseBoxSelectsTheItemOfItsValueAndBack(TimeBase timeBase)
        {
            var box = new TimeBaseComboBox();
            box.TimeBase = timeBase;
            Assert.Equal(((int)timeBase).ToString(), box.Text);
            Assert.Equal(timeBase, box.TimeBase);
            Assert.Equal((int)timeBase, box.Value);
        }

        [Fact]
        public void DeltaTimeBoxListsLengthsOfItsTimeBaseAndTakesTypedValues()
        {
            var box = new DeltaTimeComboBox();
            box.TimeBase = TimeBase.Tick96;
            Assert.Equal(new[] { 12, 24, 48, 96, 144, 192, 288, 384 }, box.Items.Cast<ItemObject>().Select(item => item.Value));
            Assert.Equal(96, box.Value);
            box.Value = 288;
            Assert.Equal(6, box.SelectedIndex);
            box.Value = 100;                        // 一覧にない値は、そのまま入力される
            Assert.Equal(100, box.Value);
        }

        [Theory]
        [InlineData(MiddleC.C3)]
        [InlineData(MiddleC.C4)]
        public void MiddleCBoxSelectsTheItemOfItsValueAndBack(MiddleC middleC)
        {
            var box = new MiddleCComboBox();
            box.MiddleC = middleC;
            Assert.Equal(middleC.ToString(), box.Text);
            Assert.Equal(middleC, box.MiddleC);
        }

        [Theory]
        [InlineData(0, GmProgram.AcousticGrandPiano, "Acoustic Grand Piano")]
        [InlineData(40, GmProgram.Violin, "Violin")]
        [InlineData(127, GmProgram.Gunshot, "Gunshot")]
        public void GmProgramBoxItemsAreTheirPrograms(int nIndex, GmProgram gmProgram, string strName)
        {
            var box = new ComboBoxGmProgram();
            Assert.Equal(128, box.Items.Count);
            box.SelectedIndex = nIndex;
            Assert.Equal((gmProgram, strName), (box.SelectedGmProgram, box.SelectedGmProgramName));
        }

        [Theory]
        [InlineData(0, MusicalTime.TripleTime)]
        [InlineData(1, MusicalTime.QuadrupleTime)]
        public void MusicalTimeBoxItemsAreTheirTimes(int nIndex, MusicalTime musicalTime)
        {
            var box = new MusicalTimeComboBox();
            box.SelectedIndex = nIndex;
            Assert.Equal(musicalTime, box.MusicalTime);
        }

        [Theory]
        [InlineData(0, typeof(AccompChordItemChordOnly))]
        [InlineData(2, typeof(AccompChordItemWideArpeggio))]
        [InlineData(20, typeof(AccompChordItemLatinSalsa))]
        [InlineData(25, typeof(AccompChordItemEnka))]
        public void ArrangeStyleBoxItemsAreTheirStyles(int nIndex, Type style)
        {
            var box = new ArrangeStyleComboBox();
            Assert.Equal(26, box.Items.Count);
            box.SelectedIndex = nIndex;
            Assert.IsType(style, box.AccompChordItemCreator);
        }

        [Theory]
        [InlineData("12a3", "123", 123)]
        [InlineData("007", "7", 7)]
        [InlineData("x", "", 0)]
        public void NumericTextBoxRefusesWhatIsNotANumber(string strTyped, string strKept, int nValue)
        {
            var box = new NumericTextBox();
            box.Text = strTyped;
            Assert.Equal((strKept, nValue), (box.Text, box.Value));
            box.Value = -5;
            Assert.Equal("0", box.Text);
        }

        [Fact]
        public void FindHistoryKeepsNewestFirstWithoutRepeatsThroughItsFile()
        {
            string strPath = Path.Combine(Path.GetTempPath(), "arrangepad-find-" + Path.GetRandomFileName() + ".xml");
            var box = new ComboBoxEx();
            foreach (string str in new[] { "C", "Am", "F", "C", "" })
            {
                box.AddString(str);
            }
            Assert.Equal(new[] { "C", "F", "Am" }, box.Items.Cast<string>());
            Assert.Equal(1, box.Save(strPath));
            Assert.Equal(0, box.Save(strPath));     // 変更がなければ保存しない

            var loaded = new ComboBoxEx();
            Assert.Equal(1, loaded.Load(strPath));
            Assert.Equal(new[] { "C", "F", "Am" }, loaded.Items.Cast<string>());
            Assert.Equal(-1, loaded.Load(strPath + ".none"));
            File.Delete(strPath);
        }
    }

    // 入力ボックスは MIDI デバイス (stubs/winmm) で音を出す: デバイスを使うテストと同じコレクション
    [Collection("MidiDevice")]
    public class InputBoxTests : IDisposable
    {
        readonly string m_strLog = Path.GetTempFileName();

        public InputBoxTests() { Environment.SetEnvironmentVariable("ARRANGEPAD_MIDI_LOG", m_strLog); }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("ARRANGEPAD_MIDI_LOG", null);
            File.Delete(m_strLog);
        }

        // ボックスを (x, y) でクリックし、デバイスに送られたノートを "on 60", "off 60" の形で返す
        string[] Click(Control box, Action<MidiPlayEx> setMidiPlayEx, int x, int y)
        {
            var midiPlayEx = new MidiPlayEx();
            setMidiPlayEx(midiPlayEx);
            var e = new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);
            foreach (string strName in new[] { "OnMouseDown", "OnMouseUp" })
            {
                typeof(Control).GetMethod(strName, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { e });
            }
            midiPlayEx.Dispose();
            return File.ReadAllLines(m_strLog).Select(l => Regex.Match(l, @"note (on|off) +ch 1 key (\d+) vel (\d+)"))
                       .Where(m => m.Success).Select(m => m.Groups[1].Value + " " + m.Groups[2].Value + (m.Groups[1].Value == "on" ? " " + m.Groups[3].Value : "")).ToArray();
        }

        [Theory]
        [InlineData(239, 100, MiddleC.C4, KeyAccidentalMark.SharpHalfSize, "ド4", 60)]       // 白鍵 15 本目の下半分
        [InlineData(239, 100, MiddleC.C3, KeyAccidentalMark.SharpHalfSize, "ド3", 60)]
        [InlineData(38, 60, MiddleC.C4, KeyAccidentalMark.SharpHalfSize, "ド#2", 37)]       // 最初の黒鍵
        [InlineData(38, 60, MiddleC.C4, KeyAccidentalMark.FlatFullSize, "レ♭2", 37)]
        [InlineData(486, 60, MiddleC.C4, KeyAccidentalMark.SharpHalfSize, "ミ6", 88)]       // 最後の白鍵の上半分
        [InlineData(38, 100, MiddleC.C4, KeyAccidentalMark.SharpHalfSize, "", -1)]          // 白鍵の間
        [InlineData(10, 10, MiddleC.C4, KeyAccidentalMark.SharpHalfSize, "", -1)]           // 鍵盤の外
        public void KeyBoardClickGivesTheKeysNoteAndSoundsIt(int x, int y, MiddleC middleC, KeyAccidentalMark accidentalMark, string strNote, int nKey)
        {
            using (var form = new Form())
            {
                var box = new KeyBoardInputPictureBox { MiddleC = middleC, AccidentalMark = accidentalMark, Velocity = 200 };
                form.Controls.Add(box);
                string[] strNotes = Click(box, m => box.SetMidiPlayEx(ref m), x, y);
                Assert.Equal(strNote, box.Note);
                Assert.Equal(nKey < 0 ? new string[0] : new[] { "on " + nKey + " 127", "off " + nKey }, strNotes);
            }
        }

        [Theory]
        [InlineData(96, MiddleC.C4, AccidentalMarkEx.No, "ド4", 60)]                        // 中央のド (段 13)
        [InlineData(96, MiddleC.C3, AccidentalMarkEx.No, "ド3", 60)]
        [InlineData(101, MiddleC.C4, AccidentalMarkEx.FlatFullSize, "シ♭3", 58)]
        [InlineData(166, MiddleC.C4, AccidentalMarkEx.SharpHalfSize, "ド#2", 37)]           // 一番下の段
        [InlineData(31, MiddleC.C4, AccidentalMarkEx.DoubleSharp, "シx5", 85)]              // 一番上の段
        [InlineData(180, MiddleC.C4, AccidentalMarkEx.No, "", -1)]                          // 譜表の外
        public void ScoreClickGivesTheNoteOfTheLineWithItsAccidental(int y, MiddleC middleC, AccidentalMarkEx accidentalMarkEx, string strNote, int nKey)
        {
            var box = new ScoreInputPictureBox { MiddleC = middleC, AccidentalMarkEx = accidentalMarkEx };
            string[] strNotes = Click(box, m => box.SetMidiPlayEx(ref m), 78, y);
            Assert.Equal(strNote, box.Note);
            Assert.Equal(nKey < 0 ? new string[0] : new[] { "on " + nKey + " 96", "off " + nKey }, strNotes);
        }
    }
}

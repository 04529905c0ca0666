/*
 * Drives single controls directly: the delta-time combo box's item list for a time base, the
 * numeric text box's filtering, and the find-history combo box's ordering and save/load file. It
 * also checks the keyboard and score input boxes, whose simulated mouse events are compared with
 * the note they report and with the note on/off lines in the MIDI log. Each input-box test
 * instance points ARRANGEPAD_MIDI_LOG at its own temp file and clears it in Dispose.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ComboBoxExClassLibrary;
using DeltaTimeComboBoxClassLibrary;
using ItemObjectClassLibrary;
using MiddleCComboBoxClassLibrary;
using MidiPlayExClassLibrary;
using NumericTextBoxClassLibrary;
using ScoreInputPictureBoxClassLibrary;
using Xunit;
using KeyBoardInputPictureBox = KeyBoardInputPictureBoxClassLibrary.KeyBoardInputPictureBox;
using KeyAccidentalMark = KeyBoardInputPictureBoxClassLibrary.AccidentalMark;

namespace ArrangePad.Tests
{
    public class ControlTests
    {
        [Fact]
        public void DeltaTimeBoxListsLengthsOfItsTimeBaseAndTakesTypedValues()
        {
            var box = new DeltaTimeComboBox();
            box.TimeBase = TimeBase.Tick96;
            // With Tick96 the list runs from 12 to 384 ticks and starts at 96; 288 is the seventh
            // item, hence SelectedIndex 6.
            Assert.Equal(new[] { 12, 24, 48, 96, 144, 192, 288, 384 }, box.Items.Cast<ItemObject>().Select(item => item.Value));
            Assert.Equal(96, box.Value);
            box.Value = 288;
            Assert.Equal(6, box.SelectedIndex);
            box.Value = 100;                        // 一覧にない値は、そのまま入力される
            Assert.Equal(100, box.Value);
        }

        [Theory]
        [InlineData("12a3", "123", 123)]
        [InlineData("007", "7", 7)]
        [InlineData("x", "", 0)]
        public void NumericTextBoxRefusesWhatIsNotANumber(string strTyped, string strKept, int nValue)
        {
            var box = new NumericTextBox();
            box.Text = strTyped;
            // Non-digits are dropped and leading zeros vanish: "12a3" keeps "123", "007" keeps
            // "7", and an empty result gives Value 0. A negative Value is shown as "0".
            Assert.Equal((strKept, nValue), (box.Text, box.Value));
            box.Value = -5;
            Assert.Equal("0", box.Text);
        }

        [Fact]
        public void FindHistoryKeepsNewestFirstWithoutRepeatsThroughItsFile()
        {
            string strPath = Path.Combine(Path.GetTempPath(), "arrangepad-find-" + Path.GetRandomFileName() + ".xml");
            var box = new ComboBoxEx();
            // The repeated "C" moves to the front instead of being added twice, and the empty
            // string is not added, so the list reads C, F, Am.
            foreach (string str in new[] { "C", "Am", "F", "C", "" })
            {
                box.AddString(str);
            }
            Assert.Equal(new[] { "C", "F", "Am" }, box.Items.Cast<string>());
            // Save returns 1 when it writes and 0 when nothing changed since the last save. Load
            // returns 1 on success and -1 for a missing file.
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
        /// <summary>
        /// xUnit builds a new instance for each test, so each test writes to and reads its own log
        /// file.
        /// </summary>
        readonly string m_strLog = Path.GetTempFileName();

        public InputBoxTests() { Environment.SetEnvironmentVariable("ARRANGEPAD_MIDI_LOG", m_strLog); }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("ARRANGEPAD_MIDI_LOG", null);
            File.Delete(m_strLog);
        }

        // ボックスを (x, y) でクリックし (yUp があれば、押したまま (x, yUp) まで動かして離し)、
        // デバイスに送られたノートを "on 60", "off 60" の形で返す
        string[] Click(Control box, Action<MidiPlayEx> setMidiPlayEx, int x, int y, int yUp = -1)
        {
            // The MidiPlayEx is handed to the box before the events and disposed before the log is
            // read.
            var midiPlayEx = new MidiPlayEx();
            setMidiPlayEx(midiPlayEx);
            var e = new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);
            // The protected mouse handlers are invoked by reflection in down, move, up order. The
            // move is skipped when yUp is negative; otherwise the move and the following up event
            // both carry yUp with a click count of 0.
            foreach (string strName in new[] { "OnMouseDown", "OnMouseMove", "OnMouseUp" })
            {
                if (strName == "OnMouseMove")
                {
                    if (yUp < 0) continue;
                    e = new MouseEventArgs(MouseButtons.Left, 0, x, yUp, 0);
                }
                typeof(Control).GetMethod(strName, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { e });
            }
            midiPlayEx.Dispose();
            // Only channel-1 note lines are kept. An on line keeps its velocity ("on 60 127"); an
            // off line drops it ("off 60").
            return File.ReadAllLines(m_strLog).Select(l => Regex.Match(l, @"note (on|off) +ch 1 key (\d+) vel (\d+)"))
                       .Where(m => m.Success).Select(m => m.Groups[1].Value + " " + m.Groups[2].Value + (m.Groups[1].Value == "on" ? " " + m.Groups[3].Value : "")).ToArray();
        }

        [Theory]
        [InlineData(239, 100, MiddleC.C3, KeyAccidentalMark.SharpHalfSize, "ド3", 60)]       // 白鍵 15 本目の下半分
        [InlineData(38, 60, MiddleC.C4, KeyAccidentalMark.FlatFullSize, "レ♭2", 37)]        // 最初の黒鍵
        [InlineData(10, 10, MiddleC.C4, KeyAccidentalMark.SharpHalfSize, "", -1)]           // 鍵盤の外
        public void KeyBoardClickGivesTheKeysNoteAndSoundsIt(int x, int y, MiddleC middleC, KeyAccidentalMark accidentalMark, string strNote, int nKey)
        {
            using (var form = new Form())
            {
                // Velocity is set to 200, yet the expected note-on lines carry 127.
                var box = new KeyBoardInputPictureBox { MiddleC = middleC, AccidentalMark = accidentalMark, Velocity = 200 };
                form.Controls.Add(box);
                string[] strNotes = Click(box, m => box.SetMidiPlayEx(ref m), x, y);
                Assert.Equal(strNote, box.Note);
                // A click outside the keys gives an empty Note and no MIDI lines at all.
                Assert.Equal(nKey < 0 ? new string[0] : new[] { "on " + nKey + " 127", "off " + nKey }, strNotes);
            }
        }

        [Theory]
        [InlineData(96, MiddleC.C3, AccidentalMarkEx.No, "ド3", 60)]                        // 中央のド (段 13)
        [InlineData(31, MiddleC.C4, AccidentalMarkEx.DoubleSharp, "シx5", 85)]              // 一番上の段
        [InlineData(180, MiddleC.C4, AccidentalMarkEx.No, "", -1)]                          // 譜表の外
        [InlineData(96, MiddleC.C3, AccidentalMarkEx.No, "ラ3", 60, 71)]                    // ドで押し、ラの段まで動かして離す: 鳴らしたドを止める
        public void ScoreClickGivesTheNoteOfTheLineWithItsAccidental(int y, MiddleC middleC, AccidentalMarkEx accidentalMarkEx, string strNote, int nKey, int yUp = -1)
        {
            var box = new ScoreInputPictureBox { MiddleC = middleC, AccidentalMarkEx = accidentalMarkEx };
            // Every score click is at x 78, so only y chooses the staff row.
            string[] strNotes = Click(box, m => box.SetMidiPlayEx(ref m), 78, y, yUp);
            Assert.Equal(strNote, box.Note);
            // The on/off pair names the key struck at the press, so in the drag case it stays 60
            // while Note follows the row of the release.
            Assert.Equal(nKey < 0 ? new string[0] : new[] { "on " + nKey + " 96", "off " + nKey }, strNotes);
        }
    }
}

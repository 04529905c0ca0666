using System.IO;
using System.Linq;
using ComboBoxExClassLibrary;
using ComboBoxGmProgramClassLibrary;
using DeltaTimeComboBoxClassLibrary;
using ItemObjectClassLibrary;
using MiddleCComboBoxClassLibrary;
using MidiOutClassLibrary;
using NumericTextBoxClassLibrary;
using Xunit;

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
}

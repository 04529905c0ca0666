/*
 * Tests the option, keyboard input, score input and MIDI player windows next to a ChildForm in an
 * MDI FormEx, and drives them through reflection. Field reads private controls and fields, and
 * Mouse calls Control's protected mouse handlers to stand for a click. Reflection is also used to
 * call the player's private SaveSmf. AnswerDialogs answers modal windows from a timer that runs
 * inside their message loop, and records their texts in m_Dialogs for the assertions. Each test
 * gets its own temp directory for the MIDI device log, settings files and saved SMFs, and Dispose
 * deletes it. Notes reads the note-on lines from that log to check what was sounded.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using AccompClassLibrary;
using ChildFormClassLibrary;
using DeltaTimeComboBoxClassLibrary;
using FormErrorMsgOfFreeVersionClassLibrary;
using FormExClassLibrary;
using FormKeyBoardInputClassLibrary;
using FormScoreInputClassLibrary;
using MainFormClassLibrary;
using MiddleCComboBoxClassLibrary;
using MidiPlayerFormClassLibrary;
using MidiPlayerParentFormClassLibrary;
using MidiPlayExClassLibrary;
using OptionFormClassLibrary;
using SaveSmfDialogClassLibrary;
using ScoreInputPictureBoxClassLibrary;
using SmfClassLibrary;
using Xunit;

namespace ArrangePad.Tests
{
    // オプション、鍵盤入力・楽譜入力、MIDI プレイヤーのウインドウ。文書 (ChildForm) は MainForm と同じく MDI の親フォームに置く。
    // 音は MIDI デバイス (stubs/winmm) に送られるので MidiDevice のテストと同じコレクション。
    [Collection("MidiDevice")]
    public class WindowTests : IDisposable
    {
        readonly FormEx m_Parent = new FormEx { IsMdiContainer = true };
        readonly ChildForm m_Child = new ChildForm();
        /// <summary>
        /// The "N" form of a new Guid keeps each test's directory unique. Everything the test
        /// writes goes there, so a single recursive delete clears it.
        /// </summary>
        readonly string m_strDir = Path.Combine(Path.GetTempPath(), "WindowTests" + Guid.NewGuid().ToString("N"));
        readonly string m_strLog;
        readonly SynchronizationContext m_SavedContext = SynchronizationContext.Current;
        /// <summary>
        /// Not readonly because the forms take it by ref. It is disposed first in Dispose.
        /// </summary>
        MidiPlayEx m_MidiPlayEx = new MidiPlayEx();
        /// <summary>
        /// Set by the parent's completion event and cleared by CreateSmf before each run.
        /// </summary>
        CreateSmfWorkCompletedEventArgs m_Completed;
        /// <summary>
        /// The text or kind of each modal window that AnswerDialogs handled, in the order seen.
        /// </summary>
        readonly List<string> m_Dialogs = new List<string>();

        public WindowTests()
        {
            Directory.CreateDirectory(m_strDir);
            m_strLog = Path.Combine(m_strDir, "midi.log");
            // The device stub writes its log to this path, inside the test directory, and Notes
            // reads it from there.
            Environment.SetEnvironmentVariable("ARRANGEPAD_MIDI_LOG", m_strLog);
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            m_Parent.Show();
            m_Child.Show(m_Parent);
            m_Parent.MdiChildCreateSmfWorkCompleted += (s, e) => m_Completed = e;
        }

        public void Dispose()
        {
            m_MidiPlayEx.Dispose();
            m_Child.Reset();
            m_Parent.Close();
            m_Parent.Dispose();
            SynchronizationContext.SetSynchronizationContext(m_SavedContext);
            Environment.SetEnvironmentVariable("ARRANGEPAD_MIDI_LOG", null);
            // Deleted last, because it still holds the log until the variable is cleared.
            Directory.Delete(m_strDir, true);
        }

        static void Pump(Func<bool> fDone, int nMax = 1000)
        {
            // Same pumping as in the text tests, with an adjustable number of 10 ms rounds.
            for (int i = 0; i < nMax && !fDone(); i++) { Application.DoEvents(); Thread.Sleep(10); }
        }

        /// <summary>
        /// Reads a non-public instance field by name. A wrong name makes GetField return null, and
        /// the call then throws.
        /// </summary>
        static T Field<T>(object o, string strName) =>
            (T)o.GetType().GetField(strName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);

        static void Mouse(Control control, int x, int y)
        {
            // One left-button click at (x, y). Move, down and up are sent in that order with the
            // same arguments by invoking Control's protected handlers, so no real mouse input is
            // needed.
            var e = new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);
            foreach (string strName in new[] { "OnMouseMove", "OnMouseDown", "OnMouseUp" })
                typeof(Control).GetMethod(strName, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
        }

        // 出てきたモーダルウインドウに人の代わりに答える: メッセージボックスは文を記録して「はい」、無料版の案内は記録して閉じ、
        // 保存のダイアログは示されたファイル名のまま「Save」を押す
        void AnswerDialogs(Action action)
        {
            // The timer fires on the UI thread every 100 ms, including while action sits in a
            // modal loop. It is disposed when action returns, which stops it.
            using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    // A copy of OpenForms is walked, because closing a form changes the
                    // collection.
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                    {
                        // This window and DialogForm are matched by type name. The box text comes
                        // from its private msgbox_text field.
                        if (form.GetType().Name == "MessageBoxForm")
                        {
                            m_Dialogs.Add(Field<string>(form, "msgbox_text").Trim());     // Mono は文の後に空白を足す
                            // Setting DialogResult ends the box's modal loop with Yes.
                            form.DialogResult = DialogResult.Yes;
                        }
                        else if (form is FormErrorMsgOfFreeVersion)
                        {
                            m_Dialogs.Add("FormErrorMsgOfFreeVersion");
                            form.Close();
                        }
                        else if (form.GetType().Name == "DialogForm")
                        {
                            m_Dialogs.Add(form.Text);
                            // Pressing Save accepts the file name that the dialog proposes.
                            form.Controls.OfType<Button>().First(b => b.Text == "Save").PerformClick();
                        }
                    }
                };
                timer.Start();
                action();
            }
        }

        // 文書の本文 ("|" は改行) から SMF を作る (名前が空ならアレンジの一時ファイル)
        string[] CreateSmf(string strText, string strSmfName, string strArrangeStyle, AccompChordItem accompChordItem)
        {
            m_Child.BodyText = strText.Replace('|', '\n');
            m_Completed = null;
            Assert.Equal(1, m_Child.CreateSmf(strSmfName, MusicalTime.QuadrupleTime, strArrangeStyle, accompChordItem, TimeBase.Tick480, MiddleC.C4, 0));
            Pump(() => m_Completed != null);
            // Empty names are removed here. If Pump timed out, m_Completed is still null and this
            // line throws.
            return m_Completed.SmfNames.Where(f => f.Length > 0).ToArray();
        }

        /// <summary>
        /// A line counts only when it is a note on whose velocity starts with a digit from 1 to 9,
        /// so note offs sent as velocity 0 are skipped. The keys are returned as strings in log
        /// order.
        /// </summary>
        string[] Notes() => File.ReadAllLines(m_strLog).Select(l => Regex.Match(l, @"note on +ch \d+ key (\d+) vel [1-9]")).Where(m => m.Success)
                                .Select(m => m.Groups[1].Value).ToArray();

        [Fact]
        public void OptionChangedAndSavedIsReadBackAtTheNextStart()
        {
            string strOption = Path.Combine(m_strDir, "Option.xml");
            using (var optionForm = new OptionForm())
            {
                Assert.Equal(0, optionForm.SaveOption(strOption));      // 変更がなければ書かない
                Assert.False(File.Exists(strOption));
                optionForm.PlayTime = 1200;
                optionForm.MarkColorOfRootNote = Color.FromArgb(10, 20, 30);
                optionForm.Range = 5;
                optionForm.DispScoreTool = "/opt/score/viewer";
                // After a change, SaveOption writes the file and returns 1.
                Assert.Equal(1, optionForm.SaveOption(strOption));
            }
            using (var optionForm = new OptionForm())
            {
                // A fresh OptionForm gets every changed value back from the file.
                Assert.Equal(1, optionForm.LoadOption(strOption));
                Assert.Equal((1200, Color.FromArgb(10, 20, 30).ToArgb(), 5, "/opt/score/viewer"),
                             (optionForm.PlayTime, optionForm.MarkColorOfRootNote.ToArgb(), optionForm.Range, optionForm.DispScoreTool));

                // ダイアログで変えてキャンセルした設定は、開いた時の値に戻る
                bool fStartMidiPlayer = optionForm.StartMidiPlayerAfterCreateSmf;
                // The timer stops itself on its first tick, so the handler runs once. It changes
                // two settings while the dialog is open and then presses the private Cancel
                // button.
                using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
                {
                    timer.Tick += (s, e) =>
                    {
                        timer.Stop();
                        optionForm.StartMidiPlayerAfterCreateSmf = !fStartMidiPlayer;
                        optionForm.PlayTime = 900;
                        Field<Button>(optionForm, "m_CancelButton").PerformClick();
                    };
                    timer.Start();
                    Assert.Equal(DialogResult.Cancel, optionForm.ShowDialog(m_Parent, 0));
                }
                // Both settings changed in the dialog are back to their values from before it
                // opened.
                Assert.Equal((fStartMidiPlayer, 1200), (optionForm.StartMidiPlayerAfterCreateSmf, optionForm.PlayTime));
            }
        }

        [Theory]
        [InlineData(null)]                                                      // 設定ファイルがない (初回の起動)
        [InlineData("not xml")]
        [InlineData("<Option><SettingsOfMidiOut><PlayTime Value=\"long\" /></SettingsOfMidiOut></Option>")]
        public void MissingOrBadSettingsFileLeavesTheDefaults(string strContent)
        {
            string strOption = Path.Combine(m_strDir, "Option.xml");
            // For null no file is written, so LoadOption sees a missing file.
            if (strContent != null) File.WriteAllText(strOption, strContent);
            using (var optionForm = new OptionForm())
            {
                // A missing file, non-XML content and a PlayTime value that is not a number all
                // give -1.
                Assert.Equal(-1, optionForm.LoadOption(strOption));
                // The defaults remain: play time 800, keyboard image KeyBoardImageH24W6 and device
                // id -1.
                Assert.Equal((800, "KeyBoardImageH24W6", -1), (optionForm.PlayTime, optionForm.SelectedKeyBoardImageName, optionForm.MidiOutDeviceId));
            }
        }

        [Fact]
        public void NotesEnteredInTheKeyBoardAndScoreInputWindowsLandInTheDocumentAndSound()
        {
            m_Child.BodyText = "Track1";
            // Puts the caret after "Track1", so the entered notes go to the end of the text.
            m_Child.SelectionStart = 6;
            using (var keyBoard = new FormKeyBoardInput(ref m_MidiPlayEx))
            using (var score = new FormScoreInput(ref m_MidiPlayEx))
            {
                keyBoard.Show(m_Parent, m_Child, string.Empty);
                Mouse(Field<Control>(keyBoard, "m_KeyBoardInputPictureBox"), 239, 100);    // 白鍵 15 本目 = ド4
                score.Show(m_Parent, m_Child, string.Empty);
                // Full-size flat, so the note is written with the ♭ character.
                score.AccidentalMarkEx = AccidentalMarkEx.FlatFullSize;
                Mouse(Field<Control>(score, "m_ScoreInputPictureBox"), 78, 101);             // 中央のドの 1 段下 = シ♭3
                Mouse(Field<Control>(score, "m_ScoreInputPictureBox"), 78, 180);             // 譜表の外: 何も入れない
                Mouse(Field<Control>(keyBoard, "m_KeyBoardInputPictureBox"), 10, 10);       // 鍵盤の外
            }
            // Each note is written as its name and octave, a step of 480 and Vel96, separated by
            // spaces. The clicks outside the keys and the staff add nothing.
            Assert.Equal("Track1 ド4 480 Vel96 シ♭3 480 Vel96", m_Child.BodyText);     // 文末では後ろに空白を足さない
            // The device heard key 60 (ド4) and then key 58 (シ♭3), in input order.
            Assert.Equal(new[] { "60", "58" }, Notes());
        }

        [Fact]
        public void ScoreInputSettingsAreSavedWhenChangedAndReadBack()
        {
            string strConfig = Path.Combine(m_strDir, "FormScoreInput.xml");
            using (var score = new FormScoreInput(ref m_MidiPlayEx))
            {
                // Nothing has changed yet, so SaveConfig returns 0.
                Assert.Equal(0, score.SaveConfig(strConfig));
                score.AccidentalMarkEx = AccidentalMarkEx.DoubleFlatHalfSize;
                Assert.Equal(1, score.SaveConfig(strConfig));
            }
            using (var score = new FormScoreInput(ref m_MidiPlayEx))
            {
                // A missing file gives -1 and keeps AccidentalMarkEx at No.
                Assert.Equal(-1, score.LoadConfig(Path.Combine(m_strDir, "none.xml")));
                Assert.Equal(AccidentalMarkEx.No, score.AccidentalMarkEx);
                Assert.Equal(1, score.LoadConfig(strConfig));
                Assert.Equal(AccidentalMarkEx.DoubleFlatHalfSize, score.AccidentalMarkEx);
            }
        }

        [Fact]
        public void PlayerListsTheTracksOfAnSmfMadeByTheProgramAndPlaysItsNotes()
        {
            string strSmf = Path.Combine(m_strDir, "song.mid");
            // Tempo 240 and notes of 240, 240 and 480 ticks make a song 960 ticks long, which the
            // tick label shows as "0  /  960" below.
            CreateSmf("Tempo = 240|Track1|Do5 240 Mi5 240 So5 480", strSmf, "コードのみ", new AccompChordItemChordOnly());
            var saveSmfDialog = new SaveSmfDialog();
            using (var player = new MidiPlayerParentForm(ref m_MidiPlayEx, ref saveSmfDialog))
            {
                player.Show(m_Parent, strSmf);
                // The first entry of the private m_MidiPlayerForms array is the form showing this
                // file.
                MidiPlayerForm playerForm = Field<MidiPlayerForm[]>(player, "m_MidiPlayerForms")[0];
                Assert.Equal(new[] { "0 - Conductor Track", "1 - Track1" },
                             Field<ListView>(playerForm, "m_TrackListView").Items.Cast<ListViewItem>().Select(i => i.Text));
                Assert.Equal(9, Field<ListView>(playerForm, "m_MidiMessageListView").Items.Count);   // テンポ、3 音のオン・オフ、トラックの終わり x 2

                playerForm.Play();
                // Waits until all three notes have been heard and the tick label starts with "0 ",
                // that is, until playback has returned to the start.
                Pump(() => Notes().Length == 3 && Field<Label>(playerForm, "m_TickLabel").Text.StartsWith("0 "));
                // テンポとテンポ後の位置 (PostMessage → WndProc) が表示され、最後まで演奏すると先頭に戻る
                Assert.Equal("240", Field<Label>(playerForm, "m_TempoLabel").Text);
                Assert.Equal("0  /  960", Field<Label>(playerForm, "m_TickLabel").Text);
            }
            // Do5, Mi5 and So5 are keys 72, 76 and 79.
            Assert.Equal(new[] { "72", "76", "79" }, Notes());
        }

        [Fact]
        public void ArrangementSavedFromThePlayerIsAValidSmf()
        {
            // With an empty name, CreateSmf returns temporary arrangement files.
            string[] strTempSmfs = CreateSmf("Track1|Do5 1920|ChordTrack|C 1920", string.Empty, "コードのみ", new AccompChordItemChordOnly());
            var saveSmfDialog = new SaveSmfDialog { InitialDirectory = m_strDir };
            using (var player = new MidiPlayerParentForm(ref m_MidiPlayEx, ref saveSmfDialog))
            {
                // Shown with the title 曲, the temp files and the style コードのみ, from which the saved
                // name below is built.
                player.Show(m_Parent, "曲", strTempSmfs, "コードのみ");
                // Freshly created arrangements count as unsaved.
                Assert.False(player.IsSmfSaved);
                // SaveSmf is private and opens the save dialog modally, so it runs inside
                // AnswerDialogs, which presses Save.
                AnswerDialogs(() => player.GetType().GetMethod("SaveSmf", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(player, null));
                Assert.True(player.IsSmfSaved);
            }
            // The name combines the title, the style in parentheses and a number: 曲(コードのみ)(1).mid.
            string strSaved = Path.Combine(m_strDir, "曲(コードのみ)(1).mid");
            // Only the save dialog appeared, with this title, and no message box.
            Assert.Equal(new[] { "MIDI ファイルを保存" }, m_Dialogs);
            var smfReader = new SmfReader();
            Assert.Equal(1, smfReader.Open(strSaved));          // 一時ファイルの先頭 "tsmf" を除いた SMF
            Assert.Equal((4, 480), (smfReader.TrackCount, smfReader.TimeBase));
            smfReader.Close();
            Assert.All(strTempSmfs, f => Assert.False(File.Exists(f)));     // 閉じると一時ファイルは消される
        }

        [Fact]
        public void MidiMenuOnATextWithAChordTrackLinesUpArrangementsInThePlayer()
        {
            // メインウインドウ (設定ファイルは一時フォルダ) の「MIDI ファイルを作成」: コードトラックがあれば保存先は聞かず、
            // ツールバーのアレンジスタイルで作った候補を MIDI プレイヤーに並べる
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", m_strDir);
            MainFormTests.NoUpdateNoticeAtStart(m_strDir);
            // Created with no arguments and as the free version.
            var mainForm = new MainForm { Args = new string[0], FreeVersion = true };
            try
            {
                mainForm.Show();
                mainForm.ActiveChildForm.BodyText = "Track1\nDo5 1920\nChordTrack\nC 1920";
                var player = Field<MidiPlayerParentForm>(mainForm, "m_MidiPlayerParentForm");
                ListView accompListView = Field<ListView>(player, "m_AccompListView");
                AnswerDialogs(() =>
                {
                    Field<ToolStripMenuItem>(mainForm, "m_MenuItemCreateSmfInMainMenuStrip").PerformClick();
                    // Pump runs inside AnswerDialogs, so any dialog raised meanwhile would be
                    // answered and recorded. The empty m_Dialogs below shows that none appeared.
                    Pump(() => accompListView.Items.Count > 0);
                });
                Assert.Empty(m_Dialogs);
                Assert.True(player.Visible);
                // The first candidate is named from the untitled document 無題1, the toolbar style
                // アルペジオ1 and the number 1.
                Assert.StartsWith("無題1(アルペジオ1)(1)", accompListView.Items[0].Text);
            }
            finally
            {
                mainForm.ActiveChildForm.Reset();
                AnswerDialogs(() => mainForm.Close());      // 保存していないアレンジがあるので終了の確認に「はい」
                mainForm.Dispose();
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", null);
            }
        }

        [Fact]
        public void FreeVersionCannotSaveAnArrangementOfAPaidStyle()
        {
            // The player is given the 8ビート1 style here.
            string[] strTempSmfs = CreateSmf("Track1|Do5 1920|ChordTrack|C 1920", string.Empty, "8ビート1", new AccompChordItem8Beat1());
            var saveSmfDialog = new SaveSmfDialog { InitialDirectory = m_strDir };
            using (var player = new MidiPlayerParentForm(ref m_MidiPlayEx, ref saveSmfDialog))
            {
                player.Show(m_Parent, "曲", strTempSmfs, "8ビート1");
                AnswerDialogs(() => player.GetType().GetMethod("SaveSmf", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(player, null));
                // The free version leaves the arrangement unsaved.
                Assert.False(player.IsSmfSaved);
            }
            // The only modal window was the free-version notice; no save dialog came up.
            Assert.Equal(new[] { "FormErrorMsgOfFreeVersion" }, m_Dialogs);
            // No .mid file was written to the test directory.
            Assert.Empty(Directory.GetFiles(m_strDir, "*.mid"));
        }

        [Fact]
        public void FileThatIsNotAnSmfGetsItsMessageAndLeavesThePlayerEmpty()
        {
            string strText = Path.Combine(m_strDir, "song.txt");
            File.WriteAllText(strText, "Track1\nDo5 480\n");
            using (var playerForm = new MidiPlayerForm(ref m_MidiPlayEx))
            {
                int nResult = 0;
                // OpenSmf shows a message box for a file it cannot open, which AnswerDialogs
                // records.
                AnswerDialogs(() => nResult = playerForm.OpenSmf(strText));
                Assert.Equal(-1, nResult);
                // A refused file leaves the track list empty.
                Assert.Empty(Field<ListView>(playerForm, "m_TrackListView").Items);
            }
            // The message is the full path followed by "をオープンできません。".
            Assert.Equal(new[] { strText + " をオープンできません。" }, m_Dialogs);
        }
    }
}

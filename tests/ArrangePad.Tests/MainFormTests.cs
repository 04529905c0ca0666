/*
 * Runs the main window end to end. Each test gets a fresh temp directory used as XDG_CONFIG_HOME,
 * with a config that turns off the start-up update notice, and a shown MainForm. Tests click menu
 * and toolbar items taken from the form's private fields. Modal dialogs opened during a click are
 * answered in order by a WinForms timer, and background work is awaited by pumping messages for up
 * to 30 seconds. Results are read from the document, the MIDI log, the written SMF, or a printed
 * PDF turned into text by gs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ChildFormClassLibrary;
using FileHistoryClassLibrary;
using MainFormClassLibrary;
using Xunit;

namespace ArrangePad.Tests
{
    // メインウインドウ: メニューの項目を PerformClick して、プログラムと同じ組み立ての MainForm を動かす
    public class MainFormTests : IDisposable
    {
        /// <summary>
        /// Per-instance directory holding the config, saved songs, MIDI log and page text; it is
        /// deleted recursively in Dispose.
        /// </summary>
        readonly string m_strDirectory;
        readonly MainForm m_MainForm;

        public MainFormTests()
        {
            // The GUID keeps runs from sharing a directory.
            m_strDirectory = Path.Combine(Path.GetTempPath(), "MainFormTests" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(m_strDirectory);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", m_strDirectory);   // 設定ファイルはここに
            // The notice is turned off before the MainForm is built; without it, a modal notice
            // would appear with no timer running to answer it.
            NoUpdateNoticeAtStart(m_strDirectory);
            // プログラムと同じく、バックグラウンドの処理 ( MIDI ファイルの作成 ) の完了をこのスレッドで受ける
            System.Threading.SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());

            // FreeVersion false gives the EX behaviour, and tests that need the free version
            // switch it later. The new form holds one untitled document, which tests reach through
            // Document.
            m_MainForm = new MainForm() { Args = new string[0], FreeVersion = false };
            m_MainForm.Show();
            // DoEvents lets the messages queued by Show run before a test touches the form.
            Application.DoEvents();
        }

        // 起動時のアップデートの案内を「今後表示しない」にした設定ファイル
        internal static void NoUpdateNoticeAtStart(string strConfigHome)
        {
            Directory.CreateDirectory(Path.Combine(strConfigHome, "ArrangePad"));
            // Only the update-notice setting is written;
            // StartShowsTheUpdateNoticeUntilItIsToldNotTo shows the notice does appear when the
            // setting is absent.
            File.WriteAllText(Path.Combine(strConfigHome, "ArrangePad", "Config.xml"), "<Config><ShowFormErrorMsgOfUpdate Value=\"False\" /></Config>");
        }

        public void Dispose()
        {
            // Children are reset before the main form closes, since several tests leave documents
            // modified.
            foreach (Form form in m_MainForm.MdiChildren)
            {
                (form as ChildForm)?.Reset();
            }
            m_MainForm.Close();
            m_MainForm.Dispose();
            Directory.Delete(m_strDirectory, true);
        }

        ToolStripItem Item(string strName)
        {
            // Items are private MainForm fields looked up by name. A misspelt name makes GetField
            // return null, and the call then throws a NullReferenceException here.
            return (ToolStripItem)typeof(MainForm).GetField(strName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(m_MainForm);
        }

        /// <summary>
        /// The document that is active at the moment of each access; it changes as documents open
        /// and close.
        /// </summary>
        ChildForm Document { get { return m_MainForm.ActiveChildForm; } }

        // click の間に開くモーダル ダイアログを、開いた順に act で操作する ( タイマーはどのメッセージ ループでも動く )
        static List<Form> WithDialogs(Action click, params Action<Form>[] acts)
        {
            var dialogs = new List<Form>();
            using (var timer = new Timer() { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    // Picks the newest visible modal form not yet handled, so each dialog is acted
                    // on once even though the timer keeps ticking while it stays open.
                    Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible && !dialogs.Contains(f));
                    if (form == null) return;
                    dialogs.Add(form);
                    // Dialogs are matched to acts by opening order, and once acts run out the last
                    // act handles every further dialog. Example: with FileDialog then Answer(OK),
                    // the first dialog gets the file name, and the second and any later ones get
                    // OK.
                    acts[Math.Min(dialogs.Count, acts.Length) - 1](form);
                };
                timer.Start();
                // click runs synchronously. Modal loops inside it still dispatch the timer's
                // ticks, and the timer is disposed when click returns.
                click();
            }
            // The handled dialogs are returned so a test can check which types appeared, or that
            // none did.
            return dialogs;
        }

        // Mono のファイル ダイアログにファイル名を入れて、保存 / 開く のボタンを押す
        static Action<Form> FileDialog(string strFileName)
        {
            return form =>
            {
                // All flattens every nesting level of the dialog's controls.
                List<Control> controls = All(form).ToList();
                // Only exact ComboBox instances count, not subclasses, and the second of them
                // takes the file name; this relies on the layout of the Mono file dialog.
                controls.OfType<ComboBox>().Where(c => c.GetType() == typeof(ComboBox)).ElementAt(1).Text = strFileName;
                // The first button captioned Save or Open confirms the dialog, so one helper
                // serves both saving and opening.
                controls.OfType<Button>().First(b => b.Text == "Save" || b.Text == "Open").PerformClick();
            };
        }

        static Action<Form> Answer(DialogResult dialogResult)
        {
            // Setting DialogResult on a modal form closes it with that result.
            return form => form.DialogResult = dialogResult;
        }

        static IEnumerable<Control> All(Control control)
        {
            // Depth-first: each child is yielded before its own descendants.
            foreach (Control child in control.Controls)
            {
                yield return child;
                foreach (Control grandChild in All(child))
                {
                    yield return grandChild;
                }
            }
        }

        static void WaitFor(Func<bool> condition)
        {
            // Messages are pumped between checks so timers and posted completions can run. After
            // 30 seconds the final Assert fails instead of letting the test hang.
            DateTime timeOut = DateTime.Now.AddSeconds(30);
            while (!condition() && DateTime.Now < timeOut)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            Assert.True(condition());
        }

        [Fact]
        public void StartShowsTheUpdateNoticeUntilItIsToldNotTo()
        {
            // A sub-directory with no config, so the first start has nothing that turns the notice
            // off.
            string strConfigHome = Path.Combine(m_strDirectory, "start");
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", strConfigHome);
            // Each start builds a second MainForm, shows it, pumps messages for about 200 ms and
            // closes it, so the notice has to open within that time to be caught.
            Action start = () =>
            {
                using (var mainForm = new MainForm() { Args = new string[0] })
                {
                    mainForm.Show();
                    for (int i = 0; i < 20; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(10); }
                    mainForm.Close();
                }
            };
            // Ticking the box before closing is expected to persist the choice, which the second
            // start then reads and shows nothing.
            var dialogs = WithDialogs(start, notice =>
            {
                ((CheckBox)notice.Controls.Find("m_CheckBoxDontShowThisMsgAgain", true).Single()).Checked = true;
                notice.Close();
            });
            Assert.Equal(new[] { "FormErrorMsgOfUpdate" }, dialogs.Select(f => f.GetType().Name));
            Assert.Empty(WithDialogs(start, notice => notice.Close()));
        }

        // ファイル > 新規作成: ウィザードで空のファイルを選ぶ
        void CreateEmptyDocument()
        {
            WithDialogs(() => Item("m_MenuCreateNewFileItemInMainMenuStrip").PerformClick(), wizard =>
            {
                ((RadioButton)wizard.Controls.Find("m_RadioButtonCreateEmptyFile", true).Single()).Checked = true;
                wizard.DialogResult = DialogResult.OK;
            });
        }

        [Fact]
        public void NewDocumentTypedSavedAsAndOpenedAgain()
        {
            string strFileName = Path.Combine(m_strDirectory, "song.rtf");

            CreateEmptyDocument();
            // The start-up document plus the new one.
            Assert.Equal(2, m_MainForm.MdiChildren.Length);
            Assert.Equal("無題2", Document.Caption);

            Document.SelectedText = "C G Am F";
            Assert.True(Document.Modified);
            // Save As clears Modified and takes the file name as the caption.
            WithDialogs(() => Item("m_SaveAsMenuItemInMainMenuStrip").PerformClick(), FileDialog(strFileName));
            Assert.True(File.Exists(strFileName));
            Assert.Equal(("song.rtf", false), (Document.Caption, Document.Modified));

            // Close All goes through without a prompt because the document was just saved.
            Item("m_MenuItemCloseAllWindowInMainMenuStrip").PerformClick();
            Assert.Empty(m_MainForm.MdiChildren);

            WithDialogs(() => Item("m_OpenMenuItemInMainMenuStrip").PerformClick(), FileDialog(strFileName));
            // Trailing newlines from the RTF round trip are trimmed before the body is compared.
            Assert.Equal(("C G Am F", "song.rtf", strFileName), (Document.BodyText.TrimEnd('\n'), Document.Caption, Document.FileName));
            // The opened file becomes the first entry of the history menu, whose Tag holds the
            // full path; if the item is of another type the comparison gets null and fails.
            Assert.Equal(strFileName, Item("m_MenuItemFilesHistoryInMainMenuStrip") is ToolStripMenuItem history ? history.DropDownItems[0].Tag : null);
        }

        [Fact]
        public void TextFileOpensWithItsLines()
        {
            string strFileName = Path.Combine(m_strDirectory, "song.txt");
            // The .txt file is compared untrimmed, so its newlines must come back exactly as
            // written.
            File.WriteAllText(strFileName, "Tempo = 120\nTrack1\nド4 480 レ 480\n");
            WithDialogs(() => Item("m_OpenMenuItemInMainMenuStrip").PerformClick(), FileDialog(strFileName));
            Assert.Equal(("Tempo = 120\nTrack1\nド4 480 レ 480\n", "song.txt"), (Document.BodyText, Document.Caption));
            Assert.Equal(RichTextBoxStreamType.PlainText, Document.RichTextBoxStreamType);
        }

        // 本文の終わりまでの選択範囲の印刷プレビューは、選択の始まりから始まり、その終わりで止まる。その後の印刷 (印刷ダイアログの OK)
        // は本文の先頭から始め、各ページは前のページの終わりから続き、本文の終わりで最後のページになる。プリンタの代わりの
        // cups-pdf (stubs/printer/setup) が書く PDF は、そのページ数で、本文の最初と最後の行を持つ
        [Fact]
        public void PrintedPagesFollowEachOtherToTheEndOfTheText()
        {
            // 120 numbered lines give several pages; the first and last numbers are what the PDF
            // check looks for.
            Document.BodyText = string.Join("\n", Enumerable.Range(1, 120).Select(n => "C Am7 F G7 // " + n));
            var printDocument = Field<System.Drawing.Printing.PrintDocument>(m_MainForm, "m_PrintDocument");
            var starts = new List<int>();
            // starts records m_nPrintStart once at BeginPrint and once after each page, so
            // neighbouring entries bound one page.
            printDocument.BeginPrint += (sender, e) => starts.Add(Field<int>(m_MainForm, "m_nPrintStart"));
            printDocument.PrintPage += (sender, e) =>
            {
                starts.Add(Field<int>(m_MainForm, "m_nPrintStart"));
                e.HasMorePages &= starts.Count < 20;    // 終わらなければ止める
            };

            // The selection runs from the start of the second line to the end of the text.
            Document.SelectionStart = Document.BodyText.IndexOf('\n') + 1;
            Document.SelectionLength = Document.TextLength - Document.SelectionStart;
            WithDialogs(() => Item("m_MenuItemShowPrintPreviewSelectedRangeInMainMenuStrip").PerformClick(), preview =>
            {
                WaitFor(() => starts.Count > 1);     // プレビューのページは表示のときに一度に作られる
                preview.Close();
            });
            // The preview begins at the selection start, and its last recorded position is the end
            // of the text.
            Assert.Equal((Document.SelectionStart, Document.TextLength), (starts.First(), starts.Last()));
            // More than two entries means at least two pages; fewer than 20 means the cap in
            // PrintPage did not end the run.
            Assert.True(starts.Count > 2 && starts.Count < 20, string.Join(", ", starts));

            // cups-pdf の出力先: パスワード ファイルの利用者のホームの PDF
            string strPdfDirectory = Path.Combine(File.ReadAllLines("/etc/passwd").Select(l => l.Split(':')).First(f => f[0] == Environment.UserName)[5], "PDF");
            Func<string[]> pdfs = () => Directory.Exists(strPdfDirectory) ? Directory.GetFiles(strPdfDirectory, "*.pdf") : new string[0];
            // PDFs that existed before printing are excluded, so only the new output is examined.
            string[] before = pdfs();
            starts.Clear();
            // The print dialog is confirmed through its OK button rather than by setting
            // DialogResult.
            WithDialogs(() => Item("m_PrintMenuItemInMainMenuStrip").PerformClick(), dialog => All(dialog).OfType<Button>().First(b => b.Text == "OK").PerformClick());
            // Printing starts at offset 0 and ignores the selection the preview used.
            Assert.Equal((0, Document.TextLength), (starts.First(), starts.Last()));
            // Each page must start strictly after the previous one.
            Assert.True(starts.Count > 2 && starts.Zip(starts.Skip(1), (a, b) => a < b).All(f => f), string.Join(", ", starts));

            // cups-pdf が書き終えた PDF (最後に %%EOF)
            WaitFor(() => pdfs().Except(before).Any(f => File.ReadAllText(f).TrimEnd().EndsWith("%%EOF")));
            string strPages = Path.Combine(m_strDirectory, "pages");
            Directory.CreateDirectory(strPages);
            // gs's txtwrite device writes one text file per page, named 001.txt, 002.txt and so
            // on.
            using (var gs = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("gs",
                "-q -dNOPAUSE -dBATCH -sDEVICE=txtwrite -sOutputFile=" + strPages + "/%03d.txt " + pdfs().Except(before).Single()) { UseShellExecute = false }))
            {
                gs.WaitForExit();
            }
            // The zero padding makes name order equal page order, and blank lines are dropped so
            // First and Last are real text lines.
            string[][] pages = Directory.GetFiles(strPages).OrderBy(f => f).Select(f => File.ReadAllLines(f).Select(l => l.Trim()).Where(l => l != "").ToArray()).ToArray();
            // starts holds one entry from BeginPrint plus one per page, so the page count is its
            // length minus one.
            Assert.Equal(starts.Count - 1, pages.Length);
            Assert.Equal(("C Am7 F G7 // 1", "C Am7 F G7 // 120"), (pages.First().First(), pages.Last().Last()));
        }

        T Field<T>(object target, string strName)
        {
            // GetField with these flags finds only fields declared on the runtime type, not
            // private fields of its base classes.
            return (T)target.GetType().GetField(strName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }

        [Fact]
        public void FindThenReplaceInTheActiveDocument()
        {
            Document.BodyText = "C G Am F G";
            Document.SelectionStart = 0;

            // Find opens the modeless find form, whose controls are private fields reached by
            // reflection.
            Item("m_FindMenuItemInMainMenuStrip").PerformClick();
            Form findForm = Field<Form>(m_MainForm, "m_FindForm");
            Assert.True(findForm.Visible);
            Field<ComboBox>(findForm, "m_ComboBoxStringToFind").Text = "G";
            Field<Button>(findForm, "m_FindNextButton").PerformClick();
            // With the caret at 0, the first G is at offset 2 with length 1.
            Assert.Equal((2, 1), (Document.SelectionStart, Document.SelectionLength));

            Document.SelectionStart = 0;
            Document.SelectionLength = 0;
            Item("m_ReplaceMenuItemInMainMenuStrip").PerformClick();
            Form replaceForm = Field<Form>(m_MainForm, "m_ReplaceForm");
            // Opening Replace hides the find form.
            Assert.False(findForm.Visible);
            Field<ComboBox>(replaceForm, "m_ComboBoxStringToFind").Text = "G";
            Field<ComboBox>(replaceForm, "m_ComboBoxStringToReplace").Text = "G7";
            Field<Button>(replaceForm, "m_ReplaceButton").PerformClick();
            Field<Button>(replaceForm, "m_ReplaceButton").PerformClick();
            Assert.Equal("C G7 Am F G7", Document.BodyText);
        }

        // すべて置換: 作業用の RichTextBox の Find は Windows と同じく見つけた文字列を選択して先へ進み、
        // 入力カーソルが末尾の改行の後にあっても SelectAll した本文全体を置き換える
        [Fact]
        public void ReplaceAllReplacesEveryMatch()
        {
            Document.BodyText = "C G Am F G\nG7 C G\n";
            // The caret sits after the trailing newline, the case described above.
            Document.SelectionStart = Document.TextLength;
            Item("m_ReplaceMenuItemInMainMenuStrip").PerformClick();
            Form replaceForm = Field<Form>(m_MainForm, "m_ReplaceForm");
            Field<ComboBox>(replaceForm, "m_ComboBoxStringToFind").Text = "G";
            Field<ComboBox>(replaceForm, "m_ComboBoxStringToReplace").Text = "G7";
            // The confirmation message box is closed with OK.
            WithDialogs(() => Field<Button>(replaceForm, "m_ButtonReplaceAll").PerformClick(), Answer(DialogResult.OK));   // 「4 件の項目を置換しました。」
            // Every G is replaced, including the one inside G7, which becomes G77.
            Assert.Equal("C G7 Am F G7\nG77 C G7", Document.BodyText.TrimEnd('\n'));
        }

        [Fact]
        public void UndoTakesBackWhatWasTyped()
        {
            Document.SelectedText = "C G";
            // Typing through SelectedText enables Undo, and one Undo removes the whole insertion.
            Assert.True(Item("m_UndoMenuItemInMainMenuStrip").Enabled);
            Item("m_UndoMenuItemInMainMenuStrip").PerformClick();
            Assert.Equal("", Document.BodyText);
        }

        [Fact]
        public void TransposeUpTwoSemitonesRaisesEveryChord()
        {
            Document.BodyText = "C G Am F";
            // Each chord rises two semitones: C to D, G to A, Am to Bm, F to G.
            Item("m_Sharp2MenuItemInMainMenuStrip").PerformClick();
            Assert.Equal("D A Bm G", Document.BodyText.TrimEnd('\n'));
        }

        [Fact]
        public void RuledLinesAreInsertedAtTheCaret()
        {
            Document.BodyText = "C G";
            Document.SelectionStart = 1;
            // The menu item and the toolbar button each insert at the caret and leave it after the
            // inserted character, so the cross follows the vertical line.
            Item("m_MenuItemRuledVerticalLineInMainMenuStrip").PerformClick();
            Item("m_ButtonRuledCrossLineInFormatToolStrip").PerformClick();
            Assert.Equal("C│┼ G", Document.BodyText);
        }

        // 表示 > 左マージンの境界線: メニューでの切り替えを、ツールバーのボタンと文書の線にそろえる
        [Fact]
        public void MarginLineMenuShowsAndHidesTheLineInTheDocumentAndOnItsButton()
        {
            var button = (ToolStripButton)Item("m_ButtonVisibleLineOfLeftMarginInStandardToolStrip");
            // The line starts visible, so the first click hides it and the second shows it again.
            // Each time, the button's check state and the document follow the menu.
            foreach (bool fVisible in new[] { false, true })
            {
                Item("m_MenuItemVisibleLineOfLeftMarginInMainMenuStrip").PerformClick();
                Assert.Equal((fVisible, fVisible), (button.Checked, Document.VisibleLineOfLeftMargin));
            }
        }

        // テキストの再生は入力カーソルの位置 (そのトラック) から: 再生の前に止める文書に、再生する文書は含めない
        // (ChildForm.Stop は入力カーソルを前回の再生の開始位置、初めは先頭に戻す)。カーソルの前の音符から
        // オクターブを読み、その後の音符 ( パラメータでない単語 ) で読み終える。演奏中の音符は選択される
        // play の間に MIDI デバイス (stubs/winmm) に送られたノートを "key 60 vel 96" の形で返す
        string[] PlayedNotes(Action play)
        {
            // The log lives in the per-test directory, and the variable is cleared in finally so
            // later code writes no log even if play throws.
            string strLog = Path.Combine(m_strDirectory, "midi.log");
            Environment.SetEnvironmentVariable("ARRANGEPAD_MIDI_LOG", strLog);
            try
            {
                play();
            }
            finally
            {
                Environment.SetEnvironmentVariable("ARRANGEPAD_MIDI_LOG", null);
            }
            // Keeps note lines and cuts each one from "key " onward, e.g. "key 62 vel 96";
            // velocity 0 marks a release.
            return File.ReadAllLines(strLog).Where(l => l.Contains(" note ")).Select(l => l.Substring(l.IndexOf("key "))).ToArray();
        }

        // 再生が終わり、最後のタイマー割り込みが選択位置を演奏開始時の位置に戻し終えるまで待つ
        void WaitForPlayEnd(int nSelectionStart)
        {
            WaitFor(() => !Document.IsPlaying && Document.SelectionStart == nSelectionStart);
            // The extra 200 ms of pumping lets the remaining posted messages run before the log is
            // read.
            for (int i = 0; i < 20; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(10); }
        }

        [Fact]
        public void PlayTextPlaysFromTheCaret()
        {
            var selections = new List<(int Line, int Column)>();
            string[] strNotes = PlayedNotes(() =>
            {
                Document.BodyText = "// 曲\nTrack1\nド4 120 レ 120 ミ 120";
                // Offset 19: "// 曲\n" is 5 characters and "Track1\n" is 7, so the third line
                // starts at 12, and "ド4 120 " adds 7 more.
                Document.SelectionStart = 19;       // 3 行目の "レ"
                // Line and column are zero-based: (2, 7) is レ at 12 + 7, and (2, 13) is ミ after "レ
                // 120 ".
                m_MainForm.MdiChildTextSelectionChanged += (sender, e) => selections.Add((e.Line, e.Column));
                WithDialogs(() => Item("m_MenuItemPlayTextInMainMenuStrip").PerformClick(), Answer(DialogResult.OK));
                WaitForPlayEnd(19);
            });
            // ド4 before the caret only sets the octave, so playback begins with レ (62) and ends
            // with ミ (64).
            Assert.Equal(new[] { "key 62 vel 96", "key 62 vel 0", "key 64 vel 96", "key 64 vel 0" }, strNotes);
            // 演奏中の音符が選択される (PostMessage 0x8001 → ChordRichTextBox の WndProc)
            Assert.Equal(new[] { (2, 7), (2, 13) }, selections.Distinct().Take(2));
        }

        // 再生するテキストの TimeBase コマンドは値まで読まれ (エラーにならず)、その後の音符が鳴る
        [Fact]
        public void PlayTextReadsTheTimeBaseCommand()
        {
            List<Form> dialogs = null;
            string[] strNotes = PlayedNotes(() =>
            {
                Document.BodyText = "Track1\nTimeBase = 96 ド4 96 レ 96";
                // Offset 7 is the start of the second line, so playback reads the TimeBase command
                // first.
                Document.SelectionStart = 7;
                // The wait for the end of play sits inside the click, so any error dialog opened
                // during playback is caught and answered.
                dialogs = WithDialogs(() =>
                {
                    Item("m_MenuItemPlayTextInMainMenuStrip").PerformClick();
                    WaitForPlayEnd(7);
                }, Answer(DialogResult.OK));
            });
            // No dialog means reading the command raised no error.
            Assert.Empty(dialogs);
            Assert.Equal(new[] { "key 60 vel 96", "key 60 vel 0", "key 62 vel 96", "key 62 vel 0" }, strNotes);
        }

        [Fact]
        public void MidiMenuCreatesAnSmfOfTheText()
        {
            string strSmfName = Path.Combine(m_strDirectory, "song.mid");

            Document.BodyText = "Track1\nド4 480 レ 480 ミ 960";
            WithDialogs(() =>
            {
                Item("m_MenuItemCreateSmfInMainMenuStrip").PerformClick();
                // Creation runs in the background, and the wait watches for the menu item to
                // become enabled again.
                WaitFor(() => Item("m_MenuItemCreateSmfInMainMenuStrip").Enabled);
            }, FileDialog(strSmfName), Answer(DialogResult.OK));

            var reader = new SmfClassLibrary.SmfReader();
            Assert.Equal(1, reader.Open(strSmfName));
            // Status 0x91 is a note-on on the second MIDI channel; only note-ons with nonzero
            // velocity are kept, each with its tick.
            var melody = reader.MidiMessages.OfType<SmfClassLibrary.NoteOnMessage>()
                .Where(m => m.Status == 0x91 && m.Data2 > 0).Select(m => (m.Tick, m.Data1)).ToArray();
            reader.Close();
            // Durations of 480 and 480 put the notes at ticks 0, 480 and 960.
            Assert.Equal(new[] { (0ul, (byte)60), (480ul, (byte)62), (960ul, (byte)64) }, melody);
        }

        [Fact]
        public void FreeVersionRefusesToSave()
        {
            m_MainForm.FreeVersion = true;
            Document.SelectedText = "C";

            // In the free version Save As shows the error dialog instead of a file dialog, and no
            // RTF is written.
            List<Form> dialogs = WithDialogs(() => Item("m_SaveAsMenuItemInMainMenuStrip").PerformClick(), Answer(DialogResult.OK));
            Assert.Equal("FormErrorMsgOfFreeVersion", dialogs.Single().GetType().Name);
            Assert.Empty(Directory.GetFiles(m_strDirectory, "*.rtf"));
        }

        // 変更された文書を閉じる時: EX版は保存するかを、フリー版は保存せずに閉じるかをたずねる
        [Theory]
        [InlineData(false, "FormConfirmSave", DialogResult.Cancel, DialogResult.No)]
        [InlineData(true, "FormYesNoWarningMsgOfFreeVersion", DialogResult.No, DialogResult.Yes)]
        public void ClosingAChangedDocumentAsks(bool fFreeVersion, string strDialog, DialogResult keep, DialogResult close)
        {
            m_MainForm.FreeVersion = fFreeVersion;
            Document.SelectedText = "C";

            // The first answer keeps the document open: Cancel for the EX confirmation, No for the
            // free-version warning.
            List<Form> dialogs = WithDialogs(() => Item("m_MenuItemCloseAllWindowInMainMenuStrip").PerformClick(), Answer(keep));
            Assert.Equal(strDialog, dialogs.Single().GetType().Name);
            Assert.Single(m_MainForm.MdiChildren);

            // The second answer closes the document without saving.
            WithDialogs(() => Item("m_MenuItemCloseAllWindowInMainMenuStrip").PerformClick(), Answer(close));
            Assert.Empty(m_MainForm.MdiChildren);
            Assert.Empty(Directory.GetFiles(m_strDirectory, "*.rtf"));
        }

        // ウインドウ: 上下に並べて表示は上から下へ、左右に並べて表示は左から右へ重ならずに並べ、重ねて表示は各文書を前の
        // 文書の右下に置く (位置は互いに比べる。新しい文書は重ねて開くので、重ねて表示は最後に)
        [Fact]
        public void WindowMenuCascadesAndTilesTheDocuments()
        {
            CreateEmptyDocument();
            CreateEmptyDocument();
            // layout sorts the children's bounds by the given key; each requires exactly three
            // windows and the relation to hold between every pair of neighbours.
            Func<Func<System.Drawing.Rectangle, int>, System.Drawing.Rectangle[]> layout = order => m_MainForm.MdiChildren.Select(f => f.Bounds).OrderBy(order).ToArray();
            Func<System.Drawing.Rectangle[], Func<System.Drawing.Rectangle, System.Drawing.Rectangle, bool>, bool> each = (bounds, follows) => bounds.Length == 3 && bounds.Zip(bounds.Skip(1), follows).All(f => f);

            Item("m_MenuItemMdiLayoutTileHorizontalInMainMenuStrip").PerformClick();
            // Horizontal tiling stacks the windows top to bottom on a shared left edge.
            Assert.True(each(layout(r => r.Top), (a, b) => a.Bottom <= b.Top && a.Left == b.Left));

            Item("m_MenuItemMdiLayoutTileVerticalInMainMenuStrip").PerformClick();
            // Vertical tiling sets the windows side by side on a shared top edge.
            Assert.True(each(layout(r => r.Left), (a, b) => a.Right <= b.Left && a.Top == b.Top));

            Item("m_MenuItemMidLayoutCascadeInMainMenuStrip").PerformClick();
            Assert.True(each(layout(r => r.Top), (a, b) => a.Top < b.Top && a.Left < b.Left));
        }

        [Fact]
        public void FileHistoryKeepsTheNewestFirstUpToItsLength()
        {
            var menuItem = new ToolStripMenuItem();
            // A FileHistory attached to a bare menu item, with a click handler that does nothing.
            var fileHistory = new FileHistory(menuItem, (sender, e) => { });
            Func<object[]> files = () => menuItem.DropDownItems.Cast<ToolStripItem>().Select(item => item.Tag).ToArray();

            foreach (string strFileName in new[] { "a.rtf", "b.rtf", "c.rtf", "A.RTF" })
            {
                fileHistory.Add(strFileName);
            }
            // A.RTF takes the place of a.rtf instead of adding a fourth entry, so names are
            // compared without regard to case.
            Assert.Equal(new object[] { "A.RTF", "c.rtf", "b.rtf" }, files());

            // Lowering MaxItems trims the oldest entries at once.
            fileHistory.MaxItems = 2;
            Assert.Equal(new object[] { "A.RTF", "c.rtf" }, files());
            fileHistory.Clear();
            // Clear empties the menu and disables it.
            Assert.Equal((0, false), (files().Length, menuItem.Enabled));
        }

        // コード譜のダウンロード サイトでない Web ウインドウ (楽器.me、ヘルプ) でも、ツール バーのどのボタンを押してもプログラムは動き続ける。
        // J-Total Music のウインドウは、トップページとコード譜の取得ができる
        [Fact]
        public void WebWindowsToolBarButtonsCanAllBeClicked()
        {
            Item("m_ToolStripButtonLinkToGakkiMe").PerformClick();
            Item("m_ToolStripButtonLinkToJTotalMusic").PerformClick();
            Form[] webBrowserForms = m_MainForm.MdiChildren.Where(f => f is WebBrowserFormClassLibrary.WebBrowserForm).ToArray();
            // The two link buttons each open one web window.
            Assert.Equal(2, webBrowserForms.Length);

            ToolStrip toolStrip = Field<ToolStrip>(webBrowserForms[0], "m_ToolStrip");
            Assert.Empty(WithDialogs(() =>
            {
                foreach (ToolStripItem item in toolStrip.Items.OfType<ToolStripButton>().Where(b => b.Enabled))   // Mono の PerformClick は Enabled を見ない
                {
                    item.PerformClick();
                }
            }, Answer(DialogResult.OK)));
            // Pressing every enabled button in the first window leaves the second window's chord
            // sheet button enabled.
            Assert.True(Field<ToolStripButton>(webBrowserForms[1], "m_ToolStripButtonGetChordSheetInToolStrip").Enabled);
        }

        // MIDI ファイルの作成を中断すると、メイン ウインドウは作成前の状態に戻り、次の作成でファイルが書かれる
        [Fact]
        public void CancellingTheSmfCreationLetsTheNextOneRun()
        {
            string strSmfName = Path.Combine(m_strDirectory, "song.mid");
            // 3000 note lines make creation long enough for Cancel, clicked straight after, to
            // interrupt it.
            Document.BodyText = "Track1\n" + string.Concat(Enumerable.Repeat("ド4 120 レ 120 ミ 120 ファ 120\n", 3000));
            WithDialogs(() =>
            {
                Item("m_MenuItemCreateSmfInMainMenuStrip").PerformClick();
                Item("m_MenuItemCreateSmfCancelInMainMenuStrip").PerformClick();
                WaitFor(() => Item("m_MenuItemCreateSmfInMainMenuStrip").Enabled);
            }, FileDialog(strSmfName), Answer(DialogResult.OK));
            // After cancelling, the status message is empty, Cancel is disabled and no file
            // exists.
            Assert.Equal(("", false, false), (Field<ToolStripStatusLabel>(m_MainForm, "m_MessageLabelInStatusStrip").Text,
                Item("m_MenuItemCreateSmfCancelInMainMenuStrip").Enabled, File.Exists(strSmfName)));

            Document.BodyText = "Track1\nド4 480";    // 長い SMF は、Mono の ListView ではプレイヤーに並べ終えるまでに何分もかかる

            WithDialogs(() =>
            {
                Item("m_MenuItemCreateSmfInMainMenuStrip").PerformClick();
                WaitFor(() => Item("m_MenuItemCreateSmfInMainMenuStrip").Enabled);
            }, FileDialog(strSmfName), Answer(DialogResult.OK));
            Assert.True(File.Exists(strSmfName));
        }

        // オプションの鍵盤イメージ: 6 種類とも、プレビュー (C7sus4) はページの書く大きさで、根音 C、sus4 の F、7 度の B♭ の鍵に印がある
        [Fact]
        public void KeyBoardImagesHaveTheSizesTheOptionPageStates()
        {
            Form optionForm = Field<Form>(m_MainForm, "m_OptionForm");
            MethodInfo click = optionForm.GetType().GetMethod("PictureBoxKeyBoardBitmap_Click", BindingFlags.NonPublic | BindingFlags.Instance);
            // Each tuple names a bitmap option picture box and the preview width and height
            // expected for it.
            foreach (var (strPictureBox, nWidth, nHeight) in new[] { ("H16W4", 71, 16), ("H16W5", 85, 16), ("H16W6", 99, 16),
                ("H24W4", 71, 24), ("H24W5", 85, 24), ("H24W6", 99, 24) })
            {
                PictureBox pictureBox = Field<PictureBox>(optionForm, "m_PictureBoxKeyBoard" + strPictureBox + "Bitmap");
                // The private click handler is invoked directly, with the picture box as sender.
                click.Invoke(optionForm, new object[] { pictureBox, EventArgs.Empty });
                var keyBoardImage = (KeyBoardImageClassLibrary.KeyBoardImage)pictureBox.Tag;
                var preview = (System.Drawing.Bitmap)Field<PictureBox>(optionForm, "m_PictureBoxPreviewChordOnKeyBoardImage").Image;

                // Example: width 85 gives (85 - 1) / 14 = 6 pixels per white key; 71 gives 5 and
                // 99 gives 7.
                int nPitch = (nWidth - 1) / 14;      // 白鍵の幅と区切りの線
                Assert.Equal((nWidth, nHeight), (preview.Width, preview.Height));
                // Samples near the bottom of the first white key for C and of the fourth white key
                // for F, and, higher up, at the boundary after the sixth white key for B♭.
                Assert.Equal((keyBoardImage.MarkColorOfRootNote.ToArgb(), keyBoardImage.MarkColorOfSus4Note.ToArgb(), keyBoardImage.MarkColorOfSeventhNote.ToArgb()),
                    (preview.GetPixel(1, nHeight - 3).ToArgb(), preview.GetPixel(3 * nPitch + 1, nHeight - 3).ToArgb(),
                        preview.GetPixel(6 * nPitch, nHeight * 5 / 8 - 2).ToArgb()));
            }
        }
    }
}

/*
 * Implements a tabbed modal options dialog covering display lines and fonts, keyboard images, MIDI
 * playback, chord-sheet commands and an external score tool, and reads and writes these settings
 * as an XML option file. The controls themselves hold the settings: each public property gets or
 * sets a control, and PreserveOptions copies all of them into an Option object. The constructor
 * fills every list, sets defaults and snapshots the result as m_StartOption. LoadOption overwrites
 * controls from a file and snapshots again, and SaveOption writes only when a fresh snapshot
 * differs from that baseline. On Load the form snapshots m_PreviousOption, and FormClosing with
 * any result other than OK copies it back, so cancelled edits are undone.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;
using ChordClassLibrary;
using ColorButtonClassLibrary;
using ComboBoxGmProgramClassLibrary;
using DashStyleComboBoxClassLibrary;
using FormInstallMuseScoreClassLibrary;
using FileHistoryClassLibrary;
using ItemObjectClassLibrary;
using KeyBoardImageClassLibrary;
using LinkLabelExClassLibrary;
using ListPictureBoxClassLibrary;
using MidiOutClassLibrary;
using MuseScoreClassLibrary;
using OptionClassLibrary;
using Project.Properties;
using SelectionPictureBoxClassLibrary;
using StandardClassLibrary;
using UserExceptionClassLibrary;

namespace OptionFormClassLibrary
{
    ///////////////////////////////////////////////////////////////////////////////
    // OptionForm クラス                                                         //
    ///////////////////////////////////////////////////////////////////////////////
    public class OptionForm : FormExClassLibrary.FormEx
    {
        // constant
        const int INITIAL_NUM_OF_MAX_FILE_HISTORY = 6;
        /// <summary>
        /// Upper bound given to the history-count spinner by InitializeFileHistory; it replaces the
        /// Maximum of 16 that InitializeComponent sets, because InitializeFileHistory runs later in
        /// the constructor.
        /// </summary>
        const int MAX_NUM_OF_FILE_HISTORY = 32;

        /// <summary>
        /// Default play time in milliseconds. InitializeComboBoxPlayTime turns it into a list
        /// index, so it must be a multiple of 100 between MIN_PLAY_TIME and MAX_PLAY_TIME or the
        /// index would not point at this value.
        /// </summary>
        const int INITIAL_PLAY_TIME = 800;
        /// <summary>
        /// Ends of the play-time list in milliseconds, stepped by 100: 500 through 2000 gives 16
        /// entries.
        /// </summary>
        const  int MIN_PLAY_TIME = 500;
        /// <summary>
        /// The PlayTime setter only matches values on this 100 ms grid; a value such as 850 or 2100
        /// falls back to the first entry, 500.
        /// </summary>
        const  int MAX_PLAY_TIME = 2000;

        /// <summary>
        /// Default arpeggio note length in milliseconds; like INITIAL_PLAY_TIME it must sit on the
        /// 100 ms grid so the index arithmetic lands on a real entry.
        /// </summary>
        const int INITIAL_PLAY_TIME_OF_EACH_SOUND_IN_ARPEGGIO = 300;
        /// <summary>
        /// 100 through 1000 in steps of 100 yields 10 entries, shown as 0.1 to 1.0 seconds.
        /// </summary>
        const int MIN_PLAY_TIME_OF_EACH_SOUND_IN_ARPEGGIO = 100;
        const int MAX_PLAY_TIME_OF_EACH_SOUND_IN_ARPEGGIO = 1000;

        /// <summary>
        /// Written into the velocity trackbar at start. Because 127 differs from the trackbar's
        /// initial value of 0, ValueChanged fires and the value label replaces its designer
        /// placeholder text.
        /// </summary>
        const int INITIAL_VELOCITY = 127;
        /// <summary>
        /// The 0..127 span matches the trackbar's own range (Minimum left at 0, Maximum set to 127
        /// by the designer), which is what the Velocity setter clamps against.
        /// </summary>
        const int MIN_VELOCITY = 0;
        const int MAX_VELOCITY = 127;

        /// <summary>
        /// Bounds for the tempo spinner and for clamping in the InsertTempo setter;
        /// MAX_INSERT_TEMPO also produces the range label text, "( 1 ～ 1024 )".
        /// </summary>
        const int MIN_INSERT_TEMPO = 1;
        const int MAX_INSERT_TEMPO = 1024;

        /// <summary>
        /// Size limits passed to both FontDialogs; InitializeInitilaFont sets them to 8 and 72, and
        /// MinFontSize/MaxFontSize can change them afterwards.
        /// </summary>
        private int m_nMinFontSize;
        private int m_nMaxFontSize;

        /// <summary>
        /// Backing field of InitialFont; assign through the property so the font name and style
        /// labels stay in step with it.
        /// </summary>
        private Font m_InitialFont;

        /// <summary>
        /// Backing field of ChordFont; the property setter also refreshes the chord font labels.
        /// </summary>
        private Font m_ChordFont;

        // アプリケーション内で共通のファイルの履歴、起動時の引数からのファイルをオープンする際に、設定ファイルにアクセスせずに一時的に履歴を残すようにするための措置です。
        private FileHistoryClassLibrary.FileHistory m_FileHistory = null;

        /// <summary>
        /// One rendering object per keyboard-image size. Each is stored as the Tag of its picture
        /// box, and all six must carry the same mark colours, because both the preview and the
        /// saved image name come from whichever box is selected.
        /// </summary>
        KeyBoardImageH16W4 m_KeyBoardImageH16W4;
        KeyBoardImageH16W5 m_KeyBoardImageH16W5;
        KeyBoardImageH16W6 m_KeyBoardImageH16W6;
        KeyBoardImageH24W4 m_KeyBoardImageH24W4;
        KeyBoardImageH24W5 m_KeyBoardImageH24W5;
        KeyBoardImageH24W6 m_KeyBoardImageH24W6;

        // 開始時点でのオプション
        Option m_StartOption;

        // 前回のオプション
        Option m_PreviousOption;

        /// <summary>
        /// Order matters here. InitializeComponent creates every control the later steps touch; the
        /// keyboard images read the designer's button colours and must exist before the preview is
        /// drawn or any MarkColor setter runs; and every combo box needs a selection before
        /// PreserveOptions reads SelectedItem, so the baseline snapshot is taken last.
        /// </summary>
        public OptionForm()
        {
            InitializeComponent();

            InitializeInitilaFont();

            InitializeChordFont();

            // Leaves m_FileHistory null and prepares the history-count spinner; a caller assigns
            // the shared history later through the FileHistory property.
            InitializeFileHistory();

            // Creates the six images and links them to the picture boxes' Tag, which the preview
            // update on the next line reads through the selected box.
            InitializeKeyBoardImage();
            UpdatePictureBoxPreviewChordOnKeyBoardImage();

            // Selecting index 0 raises SelectedIndexChanged, already wired by InitializeComponent,
            // so the flat-notation label and combo start disabled.
            InitializeComboBoxeAccidentalMark();

            InitializeComboBoxeNotationOfFlat();

            // Device enumeration failures are caught inside; at worst the device combo is
            // disabled, and the constructor carries on.
            InitializeComboBoxMidiOutDevice();

            InitializeComboBoxPlayTime();

            InitializeComboBoxPlayTimeOfEachSoundInArpeggio();

            InitializeVelocityTrackBar();

            InitializeRangePictureBox();

            InitializeNumericUpDownInsertTempo();

            // Removes the transpose tab, so the indexes of the later tabs shift down by one, which
            // matters to ShowDialog(owner, nTabIndex).
            InitializeOptionTabControl();

            // 開始時点でのオプションをセットします。
            m_StartOption = new Option();
            // Only created here; it is filled in OptionForm_Load, so it reflects any LoadOption
            // call or property changes made before the dialog is shown.
            m_PreviousOption = new Option();

            // Baseline for OptionChanged; LoadOption replaces it after reading a file.
            PreserveOptions(ref m_StartOption);

            // 楽譜ツールウインドウの「無料楽譜作成ソフト MuseScore の公式サイトを表示」というリンクラベルにリンクするホームページ名を、Project.Properties.Resources クラスから取り出します。
            m_LinkLabelToHomePageOfMuseScore.LinkUrl = Resources.HomePageUrlOfMuseScore;
        }

        /// <summary>
        /// Picks a 9 pt default initial font: the first family when FontInfo reports it installed,
        /// otherwise the second. Assigning through InitialFont also fills the name and style
        /// labels, replacing their designer placeholder text.
        /// </summary>
        private void InitializeInitilaFont()
        {
            // メイリオ、または ＭＳ ゴシックのフォントの初期設定を設定します。
            InitialFont = FontInfo.ContainsInInstalledFont("メイリオ") ? new Font("メイリオ", 9.00F) : new Font("ＭＳ ゴシック", 9.00F);

            // フォントサイズのコンボボックスとフォントダイヤログで使用する変数
            m_nMinFontSize = 8;
            m_nMaxFontSize = 72;
        }

        /// <summary>
        /// Same installed-font test as for the initial font, but 12 pt bold; the ChordFont setter
        /// updates the chord font labels.
        /// </summary>
        private void InitializeChordFont()
        {
            // メイリオ、または ＭＳ ゴシックのフォントの初期設定を設定します。
            ChordFont = FontInfo.ContainsInInstalledFont("メイリオ") ? new Font("メイリオ", 12.00F, FontStyle.Bold) : new Font("ＭＳ ゴシック", 12.00F, FontStyle.Bold);
        }

        /// <summary>
        /// With no shared history object, the clear button reports an error until a caller assigns
        /// FileHistory.
        /// </summary>
        private void InitializeFileHistory()
        {
            // アプリケーション内で共通のファイルの履歴、起動時の引数からのファイルをオープンする際に、設定ファイルにアクセスせずに一時的に履歴を残すようにするための措置です。
            m_FileHistory = null;

            // Minimum and Maximum are set before Value because NumericUpDown rejects a Value
            // outside its current range; the spinner ends at 0..32 showing 6.
            m_NumericUpDownNumOfFileHistory.Minimum = 0;
            m_NumericUpDownNumOfFileHistory.Maximum = MAX_NUM_OF_FILE_HISTORY;
            m_NumericUpDownNumOfFileHistory.Value = INITIAL_NUM_OF_MAX_FILE_HISTORY;
        }

        /// <summary>
        /// Each image is seeded with the colours the designer placed on the six mark-colour
        /// buttons, read through the MarkColorOf* getters; the setters cannot be used yet because
        /// they write into these very objects.
        /// </summary>
        private void InitializeKeyBoardImage()
        {
            // KeyBoardImageH16W4 クラスを、逐次初期化を行ってインスタンスを初期化します。
            m_KeyBoardImageH16W4 = new KeyBoardImageH16W4()
            {
                MarkColorOfRootNote = MarkColorOfRootNote,
                MarkColorOfSus4Note = MarkColorOfSus4Note,
                MarkColorOfSixthNote = MarkColorOfSixthNote,
                MarkColorOfSeventhNote = MarkColorOfSeventhNote,
                MarkColorOfTensionNote = MarkColorOfTensionNote,
                MarkColorOfOtherChordNotes = MarkColorOfOtherChordNotes
            };

            // KeyBoardImageH16W5 クラスを、逐次初期化を行ってインスタンスを初期化します。
            m_KeyBoardImageH16W5 = new KeyBoardImageH16W5()
            {
                MarkColorOfRootNote = MarkColorOfRootNote,
                MarkColorOfSus4Note = MarkColorOfSus4Note,
                MarkColorOfSixthNote = MarkColorOfSixthNote,
                MarkColorOfSeventhNote = MarkColorOfSeventhNote,
                MarkColorOfTensionNote = MarkColorOfTensionNote,
                MarkColorOfOtherChordNotes = MarkColorOfOtherChordNotes
            };

            // KeyBoardImageH16W6 クラスを、逐次初期化を行ってインスタンスを初期化します。
            m_KeyBoardImageH16W6 = new KeyBoardImageH16W6()
            {
                MarkColorOfRootNote = MarkColorOfRootNote,
                MarkColorOfSus4Note = MarkColorOfSus4Note,
                MarkColorOfSixthNote = MarkColorOfSixthNote,
                MarkColorOfSeventhNote = MarkColorOfSeventhNote,
                MarkColorOfTensionNote = MarkColorOfTensionNote,
                MarkColorOfOtherChordNotes = MarkColorOfOtherChordNotes
            };

            // KeyBoardImageH24W4 クラスを、逐次初期化を行ってインスタンスを初期化します。
            m_KeyBoardImageH24W4 = new KeyBoardImageH24W4()
            {
                MarkColorOfRootNote = MarkColorOfRootNote,
                MarkColorOfSus4Note = MarkColorOfSus4Note,
                MarkColorOfSixthNote = MarkColorOfSixthNote,
                MarkColorOfSeventhNote = MarkColorOfSeventhNote,
                MarkColorOfTensionNote = MarkColorOfTensionNote,
                MarkColorOfOtherChordNotes = MarkColorOfOtherChordNotes
            };

            // KeyBoardImageH24W5 クラスを、逐次初期化を行ってインスタンスを初期化します。
            m_KeyBoardImageH24W5 = new KeyBoardImageH24W5()
            {
                MarkColorOfRootNote = MarkColorOfRootNote,
                MarkColorOfSus4Note = MarkColorOfSus4Note,
                MarkColorOfSixthNote = MarkColorOfSixthNote,
                MarkColorOfSeventhNote = MarkColorOfSeventhNote,
                MarkColorOfTensionNote = MarkColorOfTensionNote,
                MarkColorOfOtherChordNotes = MarkColorOfOtherChordNotes
            };

            // KeyBoardImageH24W6 クラスを、逐次初期化を行ってインスタンスを初期化します。
            m_KeyBoardImageH24W6 = new KeyBoardImageH24W6()
            {
                MarkColorOfRootNote = MarkColorOfRootNote,
                MarkColorOfSus4Note = MarkColorOfSus4Note,
                MarkColorOfSixthNote = MarkColorOfSixthNote,
                MarkColorOfSeventhNote = MarkColorOfSeventhNote,
                MarkColorOfTensionNote = MarkColorOfTensionNote,
                MarkColorOfOtherChordNotes = MarkColorOfOtherChordNotes
            };

            // ここまでの記述は、オプションフォームの最初の PictureBox コントロールのタグを初期化したことになります。
            m_PictureBoxKeyBoardH16W4Bitmap.Tag = m_KeyBoardImageH16W4;
            // The Tag link is what SelectedKeyBoardImage and the preview use; each box must hold
            // the image of its own size, or the saved name and the preview would not match the
            // highlighted box.
            m_PictureBoxKeyBoardH16W5Bitmap.Tag = m_KeyBoardImageH16W5;
            m_PictureBoxKeyBoardH16W6Bitmap.Tag = m_KeyBoardImageH16W6;
            m_PictureBoxKeyBoardH24W4Bitmap.Tag = m_KeyBoardImageH24W4;
            m_PictureBoxKeyBoardH24W5Bitmap.Tag = m_KeyBoardImageH24W5;
            m_PictureBoxKeyBoardH24W6Bitmap.Tag = m_KeyBoardImageH24W6;
        }

        /// <summary>
        /// Item tags carry the enum value, which the AccidentalMark getter and SaveOption cast
        /// back. The order fixes Sharp at index 0 and Flat at index 1, as the setter and the
        /// SelectedIndexChanged handler assume.
        /// </summary>
        private void InitializeComboBoxeAccidentalMark()
        {
            m_ComboBoxAccidentalMark.Items.Add(new ItemObject("♯を使用する", AccidentalMark.Sharp));
            m_ComboBoxAccidentalMark.Items.Add(new ItemObject("♭を使用する", AccidentalMark.Flat));

            m_ComboBoxAccidentalMark.SelectedIndex = 0;  // デフォルトは♯
        }

        /// <summary>
        /// Half sits at index 0 and Full at index 1; the NotationOfFlat setter relies on this
        /// order.
        /// </summary>
        private void InitializeComboBoxeNotationOfFlat()
        {
            m_ComboBoxNotationOfFlat.Items.Add(new ItemObject(" b ( 半角のアルファベット 'B' の 小文字 ) を使用する", NotationOfFlat.Half));
            m_ComboBoxNotationOfFlat.Items.Add(new ItemObject("♭( 全角のフラット文字 ) を使用する", NotationOfFlat.Full));

            m_ComboBoxNotationOfFlat.SelectedIndex = 0;  // デフォルトは半角の "b"
        }

        /// <summary>
        /// Lists a default entry valued -1, then one entry per MIDI output device valued with its
        /// device number. With no devices, or when a capability query fails, the exception is
        /// caught and the combo is disabled, keeping the entries already added; the finally block
        /// still selects index 0, the default entry.
        /// </summary>
        private void InitializeComboBoxMidiOutDevice()
        {
            try
            {
                // -1 marks the default device; real devices use 0..n-1, so a device's combo index
                // is its number plus one.
                m_ComboBoxMidiOutDevice.Items.Add(new ItemObject(@"( 既定のデバイスを使用する )", -1));

                // MIDI 出力デバイスの数を取得する
                uint uNumMidiOutDevs = MidiOut.midiOutGetNumDevs();

                // MIDI 出力デバイスがインストールされていなければ、例外をスローします。
                if (uNumMidiOutDevs == 0)
                {
                    // Zero devices is treated like a failure: the catch disables the combo and
                    // only the default entry remains.
                    throw new UserException(-1);
                }
                else
                {
                    // 既定のデバイスは上で登録済みなので、0 から順番に、MIDI 出力デバイスの数だけ登録する
                    for (uint u = 0; u < uNumMidiOutDevs; u++)
                    {
                        MidiOutCaps midiOutCaps = new MidiOutCaps();

                        // A non-zero return from the capability query stops the loop; devices
                        // listed before it stay in the combo, which is then disabled.
                        if (MidiOut.midiOutGetDevCaps(u, ref midiOutCaps, (uint)Marshal.SizeOf(midiOutCaps)) != 0)
                        {
                            throw new UserException(-2);
                        }

                        // Example: two devices give items valued -1, 0 and 1 at indexes 0, 1 and
                        // 2, labelled with the device names reported by the query.
                        m_ComboBoxMidiOutDevice.Items.Add(new ItemObject(midiOutCaps.szPname, (int)u));
                    }
                }
            }
            catch (Exception)
            {
                m_ComboBoxMidiOutDevice.Enabled = false;
            }
            finally
            {
                // Runs even after a failure, so SelectedItem always refers to the default entry
                // when nothing else is chosen.
                m_ComboBoxMidiOutDevice.SelectedIndex = 0;
            }
        }

        private void InitializeComboBoxPlayTime()
        {
            for (int i = MIN_PLAY_TIME; i <= MAX_PLAY_TIME; i += 100)
            {
                // The text shows milliseconds divided by 1000 with one decimal, e.g. 800 gives
                // "0.8 秒"; the item Value keeps the raw milliseconds used by PlayTime and
                // SaveOption.
                m_ComboBoxPlayTime.Items.Add(new ItemObject(String.Format("{0:f1} 秒", ((double)i) / 1000), i));
            }

            // (800 / 100) - (500 / 100) = 3, the fourth entry, which holds 800.
            m_ComboBoxPlayTime.SelectedIndex = (INITIAL_PLAY_TIME / 100) - (MIN_PLAY_TIME / 100);
        }

        private void InitializeComboBoxPlayTimeOfEachSoundInArpeggio()
        {
            for (int i = MIN_PLAY_TIME_OF_EACH_SOUND_IN_ARPEGGIO; i <= MAX_PLAY_TIME_OF_EACH_SOUND_IN_ARPEGGIO; i += 100)
            {
                // Items run from "0.1 秒" to "1.0 秒", ten in all.
                m_ComboBoxPlayTimeOfEachSoundInArpeggio.Items.Add(new ItemObject(String.Format("{0:f1} 秒", ((double)i) / 1000), i));
            }

            // (300 / 100) - (100 / 100) = 2, the entry holding 300.
            m_ComboBoxPlayTimeOfEachSoundInArpeggio.SelectedIndex = (INITIAL_PLAY_TIME_OF_EACH_SOUND_IN_ARPEGGIO / 100) - (MIN_PLAY_TIME_OF_EACH_SOUND_IN_ARPEGGIO / 100);
        }

        private void InitializeVelocityTrackBar()
        {
            // Setting the value here also triggers VelocityTrackBar_ValueChanged, which writes
            // "127" into the velocity label.
            m_VelocityTrackBar.Value = INITIAL_VELOCITY;
        }

        private void InitializeRangePictureBox()
        {
            // Three range images carrying values 3, 4 and 5; Range and SaveOption work with these
            // values, not with list indexes.
            m_RangePictureBox.Items.Add(new ListPictureBoxItem(Resources.KeyBoardRange32Bitmap,  3));
            m_RangePictureBox.Items.Add(new ListPictureBoxItem(Resources.KeyBoardRange48Bitmap,  4));
            m_RangePictureBox.Items.Add(new ListPictureBoxItem(Resources.KeyBoardRange60Bitmap,  5));

            // Index 1 selects the entry whose value is 4.
            m_RangePictureBox.SelectedIndexEx = 1;
        }

        private void InitializeNumericUpDownInsertTempo()
        {
            // The designer already sets 1..1024; assigning from the constants here keeps the
            // spinner and the label text tied to them.
            m_NumericUpDownInsertTempo.Minimum = MIN_INSERT_TEMPO;
            m_NumericUpDownInsertTempo.Maximum = MAX_INSERT_TEMPO;

            m_LabelTempoRange.Text = String.Format(@"( 1 ～ {0} )", MAX_INSERT_TEMPO);
        }

        private void InitializeOptionTabControl()
        {
            // タブページの移調はまだ実装していません。
            m_OptionTabControl.TabPages.Remove(m_TabPageSettingsOfTranspose);
        }

        /// <summary>
        /// パラメータのオプションファイルを読み込んで、フォームの表示を更新します。
        /// </summary>
        /// <param name="strOptionFileName">オプションファイルのファイル名</param>
        /// <returns>成功 => 1、それ以外 => マイナス値</returns>
        public int LoadOption(string strOptionFileName)
        {
            // Walks every node and applies each known element to its control; grouping and unknown
            // elements fall to the default case, so nesting and element order do not matter.
            // Returns 1, or -1 after any exception, in which case elements read before the failure
            // stay applied.
            int nRetCode = 1;
            XmlTextReader reader = null;

            try
            {
                reader = new XmlTextReader(strOptionFileName);
                // With DTD processing prohibited, a DOCTYPE in the file makes Read throw, which
                // ends in the -1 path.
                reader.DtdProcessing = DtdProcessing.Prohibit;

                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.LocalName)
                        {
                            case ("LineOfLeftMargin"):
                                // Attributes are read by position, not by name, so they must
                                // appear as Red, Green, Blue, DashStyle, the order SaveOption
                                // writes. A missing attribute makes MoveToAttribute throw, and a
                                // non-numeric value makes Int32.Parse throw; both end the load
                                // with -1.
                                reader.MoveToAttribute(0);
                                m_ButtonSetLineColorOfLeftMargin.Red = Int32.Parse(reader.Value);
                                reader.MoveToAttribute(1);
                                m_ButtonSetLineColorOfLeftMargin.Green = Int32.Parse(reader.Value);
                                reader.MoveToAttribute(2);
                                m_ButtonSetLineColorOfLeftMargin.Blue = Int32.Parse(reader.Value);
                                reader.MoveToAttribute(3);
                                // The dash style arrives as its name, e.g. "Dot" or "Solid", and
                                // the combo converts it.
                                m_ComboBoxDashStyleOfLeftMargin.DashStyleString = reader.Value;
                                break;
                            case ("LineOfRightMargin"):
                                reader.MoveToAttribute(0);
                                m_ButtonSetLineColorOfRightMargin.Red = Int32.Parse(reader.Value);
                                reader.MoveToAttribute(1);
                                m_ButtonSetLineColorOfRightMargin.Green = Int32.Parse(reader.Value);
                                reader.MoveToAttribute(2);
                                m_ButtonSetLineColorOfRightMargin.Blue = Int32.Parse(reader.Value);
                                reader.MoveToAttribute(3);
                                m_ComboBoxDashStyleOfRightMargin.DashStyleString = reader.Value;
                                break;
                            case ("CenterLine"):
                                reader.MoveToAttribute(0);
                                m_ButtonSetCenterLineColor.Red = Int32.Parse(reader.Value);
                                reader.MoveToAttribute(1);
                                m_ButtonSetCenterLineColor.Green = Int32.Parse(reader.Value);
                                reader.MoveToAttribute(2);
                                m_ButtonSetCenterLineColor.Blue = Int32.Parse(reader.Value);
                                reader.MoveToAttribute(3);
                                m_ComboBoxDashStyleOfCenterLine.DashStyleString = reader.Value;
                                break;
                            case ("LineOfPaperWidth"):
                                reader.MoveToAttribute(0);
                                m_ButtonSetLineColorOfPaperWidth.Red = Int32.Parse(reader.Value);
                                reader.MoveToAttribute(1);
                                m_ButtonSetLineColorOfPaperWidth.Green = Int32.Parse(reader.Value);
                                reader.MoveToAttribute(2);
                                m_ButtonSetLineColorOfPaperWidth.Blue = Int32.Parse(reader.Value);
                                reader.MoveToAttribute(3);
                                m_ComboBoxDashStyleOfPaperWidth.DashStyleString = reader.Value;
                                break;
                            // Whatever the file holds, the background becomes 255, 255, 255; the
                            // MoveToAttribute calls only move the cursor, and their values are
                            // never read.
                            case ("BackColorOfChildForm"):
                                // 子画面の背景色の設定オプションは実装しない方向に決めました。
                                // 白です。
                                reader.MoveToAttribute(0);
                                m_ButtonSetBackColorOfChildForm.Red = 255;
                                reader.MoveToAttribute(1);
                                m_ButtonSetBackColorOfChildForm.Green = 255;
                                reader.MoveToAttribute(2);
                                m_ButtonSetBackColorOfChildForm.Blue = 255;
                                break;
                            case ("InitialFont"):
                                // Seven positional attributes: Name, Size, Bold, Italic, Red,
                                // Green, Blue.
                                reader.MoveToAttribute(0);
                                string strFontName = reader.Value;
                                reader.MoveToAttribute(1);
                                // Size is parsed with the current culture, matching the
                                // current-culture ToString that SaveOption uses.
                                float singleFontSize = float.Parse(reader.Value);
                                reader.MoveToAttribute(2);
                                bool bFontBold = Boolean.Parse(reader.Value);
                                reader.MoveToAttribute(3);
                                bool bFontItalic = Boolean.Parse(reader.Value);
                                reader.MoveToAttribute(4);
                                int nRed = Int32.Parse(reader.Value);
                                reader.MoveToAttribute(5);
                                int nGreen = Int32.Parse(reader.Value);
                                reader.MoveToAttribute(6);
                                int nBlue = Int32.Parse(reader.Value);
                                // Bold and Italic are combined with OR: true and true give
                                // Bold|Italic, while false and false give Regular, since Regular
                                // is zero.
                                InitialFont = new Font(strFontName, singleFontSize, ((bFontBold) ? FontStyle.Bold : FontStyle.Regular) | ((bFontItalic) ? FontStyle.Italic : FontStyle.Regular));
                                // Color.FromArgb throws for channel values outside 0..255, which
                                // also ends the load with -1.
                                InitialFontColor = Color.FromArgb(nRed, nGreen, nBlue);
                                break;
                            case ("KeyBoardImage"):
                                reader.MoveToAttribute(0);
                                // Clears all six boxes and selects the named one; an unrecognised
                                // name selects H24W6.
                                SelectPictureBoxKeyBoardBitmap(reader.Value);
                                break;
                            case ("MarkColorOfRootNote"):
                                reader.MoveToAttribute(0);
                                int nRootNoteRed = Int32.Parse(reader.Value);
                                reader.MoveToAttribute(1);
                                int nRootNoteGreen = Int32.Parse(reader.Value);
                                reader.MoveToAttribute(2);
                                int nRootNoteBlue = Int32.Parse(reader.Value);
                                // Goes through the property so all six keyboard images get the
                                // colour; the preview is redrawn once in the finally block rather
                                // than after every colour.
                                MarkColorOfRootNote = Color.FromArgb(nRootNoteRed, nRootNoteGreen, nRootNoteBlue);
                                break;
                            case ("MarkColorOfSus4Note"):
                                reader.MoveToAttribute(0);
                                int nSus4NoteRed = Int32.Parse(reader.Value);
                                reader.MoveToAttribute(1);
                                int nSus4NoteGreen = Int32.Parse(reader.Value);
                                reader.MoveToAttribute(2);
                                int nSus4NoteBlue = Int32.Parse(reader.Value);
                                MarkColorOfSus4Note = Color.FromArgb(nSus4NoteRed, nSus4NoteGreen, nSus4NoteBlue);
                                break;
                            case ("MarkColorOfSixthNote"):
                                reader.MoveToAttribute(0);
                                int nSixthNoteRed = Int32.Parse(reader.Value);
                                reader.MoveToAttribute(1);
                                int nSixthNoteGreen = Int32.Parse(reader.Value);
                                reader.MoveToAttribute(2);
                                int nSixthNoteBlue = Int32.Parse(reader.Value);
                                MarkColorOfSixthNote = Color.FromArgb(nSixthNoteRed, nSixthNoteGreen, nSixthNoteBlue);
                                break;
                            case ("MarkColorOfSeventhNote"):
                                reader.MoveToAttribute(0);
                                int nSeventhNoteRed = Int32.Parse(reader.Value);
                                reader.MoveToAttribute(1);
                                int nSeventhNoteGreen = Int32.Parse(reader.Value);
                                reader.MoveToAttribute(2);
                                int nSeventhNoteBlue = Int32.Parse(reader.Value);
                                MarkColorOfSeventhNote = Color.FromArgb(nSeventhNoteRed, nSeventhNoteGreen, nSeventhNoteBlue);
                                break;
                            case ("MarkColorOfTensionNote"):
                                reader.MoveToAttribute(0);
                                int nTensionNoteRed = Int32.Parse(reader.Value);
                                reader.MoveToAttribute(1);
                                int nTensionNoteGreen = Int32.Parse(reader.Value);
                                reader.MoveToAttribute(2);
                                int nTensionNoteBlue = Int32.Parse(reader.Value);
                                MarkColorOfTensionNote = Color.FromArgb(nTensionNoteRed, nTensionNoteGreen, nTensionNoteBlue);
                                break;
                            case ("MarkColorOfOtherChordNotes"):
                                reader.MoveToAttribute(0);
                                int nOtherChordNotesRed = Int32.Parse(reader.Value);
                                reader.MoveToAttribute(1);
                                int nOtherChordNotesGreen = Int32.Parse(reader.Value);
                                reader.MoveToAttribute(2);
                                int nOtherChordNotesBlue = Int32.Parse(reader.Value);
                                MarkColorOfOtherChordNotes = Color.FromArgb(nOtherChordNotesRed, nOtherChordNotesGreen, nOtherChordNotesBlue);
                                break;
                            case ("AccidentalMark"):
                                reader.MoveToAttribute(0);
                                // Enum.Parse expects the names SaveOption writes, such as "Sharp"
                                // or "Flat"; an unknown name throws and ends the load with -1.
                                AccidentalMark = (AccidentalMark)Enum.Parse(typeof(AccidentalMark), reader.Value);
                                break;
                            case ("NotationOfFlat"):
                                reader.MoveToAttribute(0);
                                NotationOfFlat = (NotationOfFlat)Enum.Parse(typeof(NotationOfFlat), reader.Value);
                                break;
                            case ("MidiOutDeviceId"):
                                reader.MoveToAttribute(0);
                                // Looked up among the combo item values; an id with no matching
                                // entry selects the default-device entry.
                                MidiOutDeviceId = Int32.Parse(reader.Value);
                                break;
                            case ("StartMidiPlayerAfterCreateSmf"):
                                reader.MoveToAttribute(0);
                                m_CheckBoxStartMidiPlayerAfterCreateSmf.Checked = Boolean.Parse(reader.Value);
                                break;
                            case ("GmProgram"):
                            // Both element names feed the same setting; SaveOption writes only
                            // GmProgramAtSettingsOfMidiOut.
                            case ("GmProgramAtSettingsOfMidiOut"):
                                reader.MoveToAttribute(0);
                                GmProgramAtSettingsOfMidiOut = (GmProgram)Enum.Parse(typeof(GmProgram), reader.Value);
                                break;
                            case ("PlayTime"):
                                reader.MoveToAttribute(0);
                                // Only a value on the 100 ms grid between 500 and 2000 selects its
                                // own entry; any other value selects 500.
                                PlayTime = Int32.Parse(reader.Value);
                                break;
                            case ("PlayTimeOfEachSoundInArpeggio"):
                                reader.MoveToAttribute(0);
                                PlayTimeOfEachSoundInArpeggio = Int32.Parse(reader.Value);
                                break;
                            case ("Velocity"):
                                reader.MoveToAttribute(0);
                                // Out-of-range numbers are clamped by the Velocity setter rather
                                // than rejected, e.g. 300 becomes 127.
                                Velocity = Int32.Parse(reader.Value);
                                break;
                            case ("Range"):
                                reader.MoveToAttribute(0);
                                // Expected to be 3, 4 or 5; any other number selects index 0,
                                // whose value is 3.
                                Range = Int32.Parse(reader.Value);
                                break;
                            case ("InsertTempoCommand"):
                                reader.MoveToAttribute(0);
                                InsertTempoCommand = Boolean.Parse(reader.Value);
                                reader.MoveToAttribute(1);
                                // The InsertTempo setter clamps to 1..1024, so 0 becomes 1 and
                                // 5000 becomes 1024.
                                InsertTempo = Int32.Parse(reader.Value);
                                break;
                            case ("InsertToneCommand"):
                                reader.MoveToAttribute(0);
                                InsertToneCommand = Boolean.Parse(reader.Value);
                                reader.MoveToAttribute(1);
                                // The second attribute of this element is a GmProgram name and
                                // goes to the chord-sheet tab's combo, not to the MIDI tab's.
                                GmProgramAtGetChordSheet = (GmProgram)Enum.Parse(typeof(GmProgram), reader.Value);
                                break;
                            case ("ChordFont"):
                                reader.MoveToAttribute(0);
                                string strChordFontName = reader.Value;
                                reader.MoveToAttribute(1);
                                float singleChordFontSize = float.Parse(reader.Value);
                                reader.MoveToAttribute(2);
                                bool bChordFontBold = Boolean.Parse(reader.Value);
                                reader.MoveToAttribute(3);
                                bool bChordFontItalic = Boolean.Parse(reader.Value);
                                reader.MoveToAttribute(4);
                                int nChordFontRed = Int32.Parse(reader.Value);
                                reader.MoveToAttribute(5);
                                int nChordFontGreen = Int32.Parse(reader.Value);
                                reader.MoveToAttribute(6);
                                int nChordFontBlue = Int32.Parse(reader.Value);

                                // Same style combination as the initial font; the ChordFont setter
                                // refreshes the chord font labels.
                                ChordFont = new Font(strChordFontName, singleChordFontSize, ((bChordFontBold) ? FontStyle.Bold : FontStyle.Regular) | ((bChordFontItalic) ? FontStyle.Italic : FontStyle.Regular));
                                ChordFontColor = Color.FromArgb(nChordFontRed, nChordFontGreen, nChordFontBlue);
                                break;
                            case ("DispScoreTool"):
                                reader.MoveToAttribute(0);
                                // Stored as is in the tool path text box; nothing checks that the
                                // path exists.
                                DispScoreTool = reader.Value;
                                break;
                            default:
                                break;

                        }
                    }

                }
            }
            catch (Exception)
            {
                // Parse errors, missing attributes, I/O errors and DTD rejection all collapse into
                // -1.
                nRetCode = -1;
            }
            finally
            {
                // Runs on success and failure alike: redraws the preview with the image and
                // colours now set, then takes a new baseline, so OptionChanged compares against
                // what was actually loaded, even after a partial load.
                UpdatePictureBoxPreviewChordOnKeyBoardImage();

                PreserveOptions(ref m_StartOption);

                if (reader != null)
                {
                    // Closing releases the file handle whether or not reading finished.
                    reader.Close();
                    reader = null;
                }
            }

            return nRetCode;
        }

        // オプションが変更されたかを判定するプロパティ
        private bool OptionChanged
        {
            // Takes a fresh snapshot of the controls and compares it with m_StartOption using
            // Option's != operator, so the outcome follows how Option defines that comparison.
            get
            {
                Option option = new Option();

                PreserveOptions(ref option);

                return (option != m_StartOption);
            }
        }

        /// <summary>
        /// パラメータのオプションファイルに、フォーム上のオプションを保存します。
        /// </summary>
        /// <param name="strOptionFileName">オプションファイル名</param>
        /// <returns>成功 => 1、それ以外 => マイナス値</returns>
        public int SaveOption(string strOptionFileName)
        {
            // Returns 1 after writing. When nothing differs from the baseline it returns the Code
            // of the UserException raised with 0, and any other failure returns -1. The writer is
            // only created after the change check, so an unchanged form never opens or creates the
            // file.
            int nRetCode = 1;

            // XmlTextWriterクラスのオブジェクトを宣言します。
            XmlTextWriter writer = null;

            try
            {
                // オプションが変更されていなければ、保存は行いません。
                if (!OptionChanged)
                {
                    // Raising here skips every write step and lands in the UserException handler
                    // below.
                    throw new UserException(0);
                }

                // Unicode 符号化形式でファイルを生成する XmlTextWriter オブジェクトを生成します。
                writer = new XmlTextWriter(strOptionFileName, System.Text.Encoding.Unicode);

                // タグの改行位置をわかりやすくする設定です。
                writer.Formatting = Formatting.Indented;
                // インデント (字下げ) の設定です。
                writer.Indentation = 4;

                // XML 宣言を書き込みます。スタンドアロンの設定が必要ですが、true で問題ないと思います。
                writer.WriteStartDocument(true);

                // ルートエレメント最初のタグです。
                writer.WriteStartElement("Option");
                // Elements are grouped by tab, but LoadOption ignores the grouping and matches
                // only leaf names, reading attributes by position; the attribute order written
                // below must stay in step with LoadOption.
                writer.WriteStartElement("GeneralSettings");  // 全般エレメントの開始タグです。
                writer.WriteStartElement("LineOfLeftMargin");
                // Each channel is written as a decimal string from the colour button, e.g. 0, 128,
                // 255 for the default left margin colour.
                writer.WriteAttributeString("Red", m_ButtonSetLineColorOfLeftMargin.Red.ToString());
                writer.WriteAttributeString("Green", m_ButtonSetLineColorOfLeftMargin.Green.ToString());
                writer.WriteAttributeString("Blue", m_ButtonSetLineColorOfLeftMargin.Blue.ToString());
                writer.WriteAttributeString("DashStyle", m_ComboBoxDashStyleOfLeftMargin.DashStyleString);
                writer.WriteEndElement();                     // 左マージンの境界線エレメントの終了タグです。
                writer.WriteStartElement("LineOfRightMargin");
                writer.WriteAttributeString("Red", m_ButtonSetLineColorOfRightMargin.Red.ToString());
                writer.WriteAttributeString("Green", m_ButtonSetLineColorOfRightMargin.Green.ToString());
                writer.WriteAttributeString("Blue", m_ButtonSetLineColorOfRightMargin.Blue.ToString());
                writer.WriteAttributeString("DashStyle", m_ComboBoxDashStyleOfRightMargin.DashStyleString);
                writer.WriteEndElement();                   // 右マージンの境界線エレメントの終了タグです。
                writer.WriteStartElement("CenterLine");
                writer.WriteAttributeString("Red", m_ButtonSetCenterLineColor.Red.ToString());
                writer.WriteAttributeString("Green", m_ButtonSetCenterLineColor.Green.ToString());
                writer.WriteAttributeString("Blue", m_ButtonSetCenterLineColor.Blue.ToString());
                writer.WriteAttributeString("DashStyle", m_ComboBoxDashStyleOfCenterLine.DashStyleString);
                writer.WriteEndElement();                   // センターラインエレメントの終了タグです。
                writer.WriteStartElement("LineOfPaperWidth");
                writer.WriteAttributeString("Red", m_ButtonSetLineColorOfPaperWidth.Red.ToString());
                writer.WriteAttributeString("Green", m_ButtonSetLineColorOfPaperWidth.Green.ToString());
                writer.WriteAttributeString("Blue", m_ButtonSetLineColorOfPaperWidth.Blue.ToString());
                writer.WriteAttributeString("DashStyle", m_ComboBoxDashStyleOfPaperWidth.DashStyleString);
                writer.WriteEndElement();                   // 用紙幅の境界線エレメントの終了タグです。
                // Still written even though LoadOption always forces this colour to white when
                // reading it back.
                writer.WriteStartElement("BackColorOfChildForm");
                writer.WriteAttributeString("Red", m_ButtonSetBackColorOfChildForm.Red.ToString());
                writer.WriteAttributeString("Green", m_ButtonSetBackColorOfChildForm.Green.ToString());
                writer.WriteAttributeString("Blue", m_ButtonSetBackColorOfChildForm.Blue.ToString());
                writer.WriteEndElement();   // 子画面の背景色エレメントの終了タグです。
                writer.WriteStartElement("InitialFont");
                writer.WriteAttributeString("Name", m_InitialFont.Name);
                // Written with the current culture, e.g. "9" or "10.5", and read back with
                // float.Parse under the current culture.
                writer.WriteAttributeString("Size", m_InitialFont.Size.ToString());
                writer.WriteAttributeString("Bold", m_InitialFont.Bold.ToString());
                writer.WriteAttributeString("Italic", m_InitialFont.Italic.ToString());
                // The font colour comes from the colour button, not from the Font object, which
                // has no colour.
                writer.WriteAttributeString("Red", m_ButtonSetInitialFontColor.Red.ToString());
                writer.WriteAttributeString("Green", m_ButtonSetInitialFontColor.Green.ToString());
                writer.WriteAttributeString("Blue", m_ButtonSetInitialFontColor.Blue.ToString());
                writer.WriteEndElement();   // 初期フォントエレメントの終了タグです。
                writer.WriteEndElement();   // 全般エレメントの終了タグです。
                writer.WriteStartElement("SettingsOfKeyBoardImage");    // 鍵盤イメージの設定エレメントの開始タグです。
                writer.WriteStartElement("KeyBoardImage");
                // The runtime type name of the selected image, e.g. "KeyBoardImageH16W5", which is
                // exactly the text SelectPictureBoxKeyBoardBitmap matches on load.
                writer.WriteAttributeString("Name", SelectedKeyBoardImageName);
                writer.WriteEndElement();   // 鍵盤イメージエレメントの終了タグです。
                writer.WriteStartElement("MarkColorOfRootNote");
                writer.WriteAttributeString("Red", m_ButtonSetMarkColorOfRootNote.Red.ToString());
                writer.WriteAttributeString("Green", m_ButtonSetMarkColorOfRootNote.Green.ToString());
                writer.WriteAttributeString("Blue", m_ButtonSetMarkColorOfRootNote.Blue.ToString());
                writer.WriteEndElement();   // ルート鍵盤のマーク色エレメントの終了タグです。
                writer.WriteStartElement("MarkColorOfSus4Note");
                writer.WriteAttributeString("Red", m_ButtonSetMarkColorOfSus4Note.Red.ToString());
                writer.WriteAttributeString("Green", m_ButtonSetMarkColorOfSus4Note.Green.ToString());
                writer.WriteAttributeString("Blue", m_ButtonSetMarkColorOfSus4Note.Blue.ToString());
                writer.WriteEndElement();   // sus4 鍵盤のマーク色エレメントの終了タグです。
                writer.WriteStartElement("MarkColorOfSixthNote");
                writer.WriteAttributeString("Red", m_ButtonSetMarkColorOfSixthNote.Red.ToString());
                writer.WriteAttributeString("Green", m_ButtonSetMarkColorOfSixthNote.Green.ToString());
                writer.WriteAttributeString("Blue", m_ButtonSetMarkColorOfSixthNote.Blue.ToString());
                writer.WriteEndElement();   // 6th 鍵盤のマーク色エレメントの終了タグです。
                writer.WriteStartElement("MarkColorOfSeventhNote");
                writer.WriteAttributeString("Red", m_ButtonSetMarkColorOfSeventhNote.Red.ToString());
                writer.WriteAttributeString("Green", m_ButtonSetMarkColorOfSeventhNote.Green.ToString());
                writer.WriteAttributeString("Blue", m_ButtonSetMarkColorOfSeventhNote.Blue.ToString());
                writer.WriteEndElement();   // 7th 鍵盤のマーク色エレメントの終了タグです。
                writer.WriteStartElement("MarkColorOfTensionNote");
                writer.WriteAttributeString("Red", m_ButtonSetMarkColorOfTensionNote.Red.ToString());
                writer.WriteAttributeString("Green", m_ButtonSetMarkColorOfTensionNote.Green.ToString());
                writer.WriteAttributeString("Blue", m_ButtonSetMarkColorOfTensionNote.Blue.ToString());
                writer.WriteEndElement();   // テンション鍵盤のマーク色エレメントの終了タグです。
                writer.WriteStartElement("MarkColorOfOtherChordNotes");
                writer.WriteAttributeString("Red", m_ButtonSetMarkColorOfOtherChordNotes.Red.ToString());
                writer.WriteAttributeString("Green", m_ButtonSetMarkColorOfOtherChordNotes.Green.ToString());
                writer.WriteAttributeString("Blue", m_ButtonSetMarkColorOfOtherChordNotes.Blue.ToString());
                writer.WriteEndElement();   // その他の鍵盤のマーク色エレメントの終了タグです。
                writer.WriteEndElement();   // 鍵盤イメージの設定エレメントのの終了タグです。
                writer.WriteStartElement("SettingsOfTranspose");    // 移調の設定エレメントの開始タグです。
                writer.WriteStartElement("AccidentalMark");
                // Writes the enum name, e.g. "Sharp", so Enum.Parse in LoadOption can read it
                // back.
                writer.WriteAttributeString("Value", ((AccidentalMark)((ItemObject)m_ComboBoxAccidentalMark.SelectedItem).Tag).ToString());
                writer.WriteEndElement();   // 臨時記号のエレメントの終了タグです。
                writer.WriteStartElement("NotationOfFlat");
                // Writes "Half" or "Full" from the selected item's tag.
                writer.WriteAttributeString("Value", ((NotationOfFlat)((ItemObject)m_ComboBoxNotationOfFlat.SelectedItem).Tag).ToString());
                writer.WriteEndElement();   // フラットの表記のエレメントの終了タグです。
                writer.WriteEndElement();   // 移調の設定エレメントの終了タグです。
                writer.WriteStartElement("SettingsOfMidiOut");  // MIDI 再生の設定エレメントの開始タグです。
                writer.WriteStartElement("MidiOutDeviceId");
                // Writes the item's Value, -1 for the default device, not the combo index, so the
                // choice survives devices being listed in a different position.
                writer.WriteAttributeString("Value", ((ItemObject)m_ComboBoxMidiOutDevice.SelectedItem).Value.ToString());
                writer.WriteEndElement();   // MIDI 出力デバイスエレメントの終了タグです。
                writer.WriteStartElement("StartMidiPlayerAfterCreateSmf");
                writer.WriteAttributeString("Checked", m_CheckBoxStartMidiPlayerAfterCreateSmf.Checked.ToString());
                writer.WriteEndElement();   // MIDI ファイルを作成後、MIDI プレイヤーを起動するエレメントの終了タグです。
                writer.WriteStartElement("GmProgramAtSettingsOfMidiOut");
                // Writes the program name as ToString gives it, for Enum.Parse in LoadOption.
                writer.WriteAttributeString("Value", m_ComboBoxGmProgramInTabPageSettingsOfMidiOut.SelectedGmProgram.ToString());
                writer.WriteEndElement();   // 音色エレメントの終了タグです。
                writer.WriteStartElement("PlayTime");
                // Writes milliseconds, e.g. "800", not the displayed seconds text.
                writer.WriteAttributeString("Value", ((ItemObject)m_ComboBoxPlayTime.SelectedItem).Value.ToString());
                writer.WriteEndElement();   // 再生時間エレメントの終了タグです。
                writer.WriteStartElement("PlayTimeOfEachSoundInArpeggio");
                writer.WriteAttributeString("Value", ((ItemObject)m_ComboBoxPlayTimeOfEachSoundInArpeggio.SelectedItem).Value.ToString());
                writer.WriteEndElement();   // アルペジオの各音の再生時間エレメントの終了タグです。
                writer.WriteStartElement("Velocity");
                // The trackbar value, always within 0..127.
                writer.WriteAttributeString("Value", m_VelocityTrackBar.Value.ToString());
                writer.WriteEndElement();   // ベロシティエレメントの終了タグです。
                writer.WriteStartElement("Range");
                // Writes 3, 4 or 5 from the selected range item, not its index.
                writer.WriteAttributeString("Value", m_RangePictureBox.SelectedItem.Value.ToString());
                writer.WriteEndElement();   // 音域エレメントの終了タグです。
                writer.WriteEndElement();   // MIDI 再生の設定エレメントの終了タグです。
                writer.WriteStartElement("GetChordSheet");  // コード譜の取得エレメントの開始タグです。
                writer.WriteStartElement("InsertTempoCommand");
                writer.WriteAttributeString("Enabled", m_CheckBoxInsertTempoCommand.Checked.ToString());
                // The spinner holds whole numbers, so the decimal prints like "74", which
                // Int32.Parse accepts on load.
                writer.WriteAttributeString("Value", m_NumericUpDownInsertTempo.Value.ToString());
                writer.WriteEndElement();   // テンポのコマンドエレメントの終了タグです。
                writer.WriteStartElement("InsertToneCommand");
                writer.WriteAttributeString("Enabled", m_CheckBoxInsertToneCommand.Checked.ToString());
                // The chord-sheet tab's program, read back into GmProgramAtGetChordSheet.
                writer.WriteAttributeString("Value", m_ComboBoxGmProgramInTabPageGetChordSheet.SelectedGmProgram.ToString());
                writer.WriteEndElement();   // 音色のコマンドエレメントの終了タグです。
                writer.WriteStartElement("ChordFont");
                writer.WriteAttributeString("Name", m_ChordFont.Name);
                writer.WriteAttributeString("Size", m_ChordFont.Size.ToString());
                writer.WriteAttributeString("Bold", m_ChordFont.Bold.ToString());
                writer.WriteAttributeString("Italic", m_ChordFont.Italic.ToString());
                writer.WriteAttributeString("Red", m_ButtonSetChordFontColor.Red.ToString());
                writer.WriteAttributeString("Green", m_ButtonSetChordFontColor.Green.ToString());
                writer.WriteAttributeString("Blue", m_ButtonSetChordFontColor.Blue.ToString());
                writer.WriteEndElement();   // コードのフォントエレメントの終了タグです。
                writer.WriteEndElement();   // コード譜の取得エレメントの終了タグです。
                writer.WriteStartElement("ExternalTool");   // 外部ツールのエレメントの開始タグです。
                writer.WriteStartElement("DispScoreTool");
                // The path as typed; an empty text box gives an empty attribute, which LoadOption
                // restores as empty text.
                writer.WriteAttributeString("Name", m_TextBoxDispScoreTool.Text);
                writer.WriteEndElement();   // 楽譜表示ツールエレメントの終了タグです。
                writer.WriteEndElement();   // 外部ツールのエレメントの終了タグです。
                writer.WriteEndElement();   // 終了のタグです。
                writer.WriteEndDocument();
            }
            catch (UserException eUser)
            {
                // Only the unchanged case raises UserException here, so this returns that
                // exception's code.
                nRetCode = eUser.Code;
            }
            catch (Exception)
            {
                nRetCode = -1;
            }
            finally
            {
                // 使用したライタをクローズして、インスタンスを破棄します。
                if (writer != null)
                {
                    // Closing the writer also flushes the buffered XML to the file and releases
                    // it.
                    writer.Close();
                    writer = null;
                }
            }

            return nRetCode;
        }

        #region "全般プロパティ"

        /// <summary>
        /// The line colour properties are thin wrappers over the colour buttons; setting one
        /// neither redraws anything nor touches the snapshots.
        /// </summary>
        public Color LineColorOfLeftMargin
        {
            get
            {
                return m_ButtonSetLineColorOfLeftMargin.Color;
            }

            set
            {
                m_ButtonSetLineColorOfLeftMargin.Color = value;
            }
        }

        public Color LineColorOfRightMargin
        {
            get
            {
                return m_ButtonSetLineColorOfRightMargin.Color;
            }

            set
            {
                m_ButtonSetLineColorOfRightMargin.Color = value;
            }
        }

        public Color CenterLineColor
        {
            get
            {
                return m_ButtonSetCenterLineColor.Color;
            }

            set
            {
                m_ButtonSetCenterLineColor.Color = value;
            }
        }

        public Color LineColorOfPaperWidth
        {
            get
            {
                return m_ButtonSetLineColorOfPaperWidth.Color;
            }

            set
            {
                m_ButtonSetLineColorOfPaperWidth.Color = value;
            }
        }

        /// <summary>
        /// The backing button is hidden in the designer, yet the value still travels through
        /// PreserveOptions, SaveOption and RestorePreviousOptions.
        /// </summary>
        public Color BackColorOfChildForm
        {
            get
            {
                return m_ButtonSetBackColorOfChildForm.Color;
            }

            set
            {
                m_ButtonSetBackColorOfChildForm.Color = value;
            }
        }

        /// <summary>
        /// Enum form of a dash-style combo; PreserveOptions and RestorePreviousOptions use this
        /// form, while the file uses the string form below.
        /// </summary>
        public DashStyle DashStyleOfLeftMargin
        {
            get
            {
                return m_ComboBoxDashStyleOfLeftMargin.DashStyle;
            }

            set
            {
                m_ComboBoxDashStyleOfLeftMargin.DashStyle = value;
            }
        }

        public DashStyle DashStyleOfRightMargin
        {
            get
            {
                return m_ComboBoxDashStyleOfRightMargin.DashStyle;
            }

            set
            {
                m_ComboBoxDashStyleOfRightMargin.DashStyle = value;
            }
        }

        public DashStyle DashStyleOfCenterLine
        {
            get
            {
                return m_ComboBoxDashStyleOfCenterLine.DashStyle;
            }

            set
            {
                m_ComboBoxDashStyleOfCenterLine.DashStyle = value;
            }
        }

        public DashStyle DashStyleOfPaperWidth
        {
            get
            {
                return m_ComboBoxDashStyleOfPaperWidth.DashStyle;
            }

            set
            {
                m_ComboBoxDashStyleOfPaperWidth.DashStyle = value;
            }
        }

        /// <summary>
        /// String form of the same combo, e.g. "Dot", as written to and read from the option file.
        /// </summary>
        public string DashStyleStringOfLeftMargin
        {
            get
            {
                return m_ComboBoxDashStyleOfLeftMargin.DashStyleString;
            }

            set
            {
                m_ComboBoxDashStyleOfLeftMargin.DashStyleString = value;
            }
        }

        public string DashStyleStringOfRightMargin
        {
            get
            {
                return m_ComboBoxDashStyleOfRightMargin.DashStyleString;
            }

            set
            {
                m_ComboBoxDashStyleOfRightMargin.DashStyleString = value;
            }
        }

        public string DashStyleStringOfCenterLine
        {
            get
            {
                return m_ComboBoxDashStyleOfCenterLine.DashStyleString;
            }

            set
            {
                m_ComboBoxDashStyleOfCenterLine.DashStyleString = value;
            }
        }

        public string DashStyleStringOfPaperWidth
        {
            get
            {
                return m_ComboBoxDashStyleOfPaperWidth.DashStyleString;
            }

            set
            {
                m_ComboBoxDashStyleOfPaperWidth.DashStyleString = value;
            }
        }

        /// <summary>
        /// The only path that should change m_InitialFont, because it also rewrites the labels that
        /// show the font.
        /// </summary>
        public Font InitialFont
        {
            get
            {
                return m_InitialFont;
            }

            set
            {
                m_InitialFont = value;

                // Example: a 9 pt font shows as its name followed by "、9pt".
                m_LabelInitialFontName.Text = String.Format(@"{0}、{1}pt", m_InitialFont.Name, m_InitialFont.Size);

                m_LabelInitialFontStyle.Text = @"";
                m_LabelInitialFontStyle.Text += (m_InitialFont.Bold) ? @"太字" : @"";
                // The separator is added only when both styles are set: bold italic gives "太字、斜体",
                // italic alone "斜体", and regular an empty label.
                m_LabelInitialFontStyle.Text += (m_InitialFont.Italic) ? ((m_InitialFont.Bold) ? @"、" : @"") + "斜体" : @"";
            }
        }

        public Color InitialFontColor
        {
            get
            {
                return m_ButtonSetInitialFontColor.Color;
            }

            set
            {
                // Only the button changes; nothing else in the form uses this colour until it is
                // saved or snapshotted.
                m_ButtonSetInitialFontColor.Color = value;
            }
        }

        /// <summary>
        /// Same label logic as InitialFont, applied to the chord font labels.
        /// </summary>
        public Font ChordFont
        {
            get
            {
                return m_ChordFont;
            }

            set
            {
                m_ChordFont = value;

                m_LabelChordFontName.Text = String.Format(@"{0}、{1}pt", m_ChordFont.Name, m_ChordFont.Size);

                m_LabelChordFontStyle.Text = @"";
                m_LabelChordFontStyle.Text += (m_ChordFont.Bold) ? @"太字" : @"";
                m_LabelChordFontStyle.Text += (m_ChordFont.Italic) ? ((m_ChordFont.Bold) ? @"、" : @"") + "斜体" : @"";
            }
        }

        public Color ChordFontColor
        {
            get
            {
                return m_ButtonSetChordFontColor.Color;
            }

            set
            {
                m_ButtonSetChordFontColor.Color = value;
            }
        }

        // アプリケーション内で共通のファイルの履歴、起動時の引数からのファイルをオープンする際に、設定ファイルにアクセスせずに一時的に履歴を残すようにするための措置です。
        public FileHistoryClassLibrary.FileHistory FileHistory
        {
            get
            {
                return m_FileHistory;
            }

            // Assigning a history copies its MaxItems into the spinner; assigning null leaves the
            // spinner unchanged. NumericUpDown throws if MaxItems lies outside 0..32.
            set
            {
                m_FileHistory = value;

                if (m_FileHistory != null)
                {
                    m_NumericUpDownNumOfFileHistory.Value = m_FileHistory.MaxItems;
                }
            }
        }

        /// <summary>
        /// Read-only view of the spinner. It is not part of PreserveOptions, so changing it alone
        /// does not make OptionChanged true, and SaveOption does not write it.
        /// </summary>
        public int NumOfFileHistory
        {
            get
            {
                return (int)m_NumericUpDownNumOfFileHistory.Value;
            }
        }

        #endregion  // #region "全般プロパティ"

        #region "鍵盤イメージプロパティ"

        /// <summary>
        /// Returns the first selected box in the fixed order H16W4, H16W5, H16W6, H24W4, H24W5,
        /// H24W6, and H24W6 when none is selected, so callers always get a box whose Tag holds an
        /// image.
        /// </summary>
        private SelectionPictureBox SelectedPictureBoxKeyBoardBitmap
        {
            get
            {
                if (m_PictureBoxKeyBoardH16W4Bitmap.Selected)
                {
                    return m_PictureBoxKeyBoardH16W4Bitmap;
                }
                else if (m_PictureBoxKeyBoardH16W5Bitmap.Selected)
                {
                    return m_PictureBoxKeyBoardH16W5Bitmap;
                }
                else if (m_PictureBoxKeyBoardH16W6Bitmap.Selected)
                {
                    return m_PictureBoxKeyBoardH16W6Bitmap;
                }
                else if (m_PictureBoxKeyBoardH24W4Bitmap.Selected)
                {
                    return m_PictureBoxKeyBoardH24W4Bitmap;
                }
                else if (m_PictureBoxKeyBoardH24W5Bitmap.Selected)
                {
                    return m_PictureBoxKeyBoardH24W5Bitmap;
                }
                else
                {
                    return m_PictureBoxKeyBoardH24W6Bitmap;
                }
            }
        }

        /// <summary>
        /// Clears all six first, so exactly one box ends up selected; any name outside the six
        /// cases selects H24W6. It does not redraw the preview, which LoadOption and
        /// RestorePreviousOptions do afterwards.
        /// </summary>
        public void SelectPictureBoxKeyBoardBitmap(string strKeyBoardImgeName)
        {
            SelectionClearAllPictureBoxKeyBoardBitmap();

            // 鍵盤イメージの名前に対応する ビットマップの PictureBox を選択状態にします。
            switch (strKeyBoardImgeName)
            {
                case ("KeyBoardImageH16W4"):
                    m_PictureBoxKeyBoardH16W4Bitmap.Selected = true;
                    break;
                case ("KeyBoardImageH16W5"):
                    m_PictureBoxKeyBoardH16W5Bitmap.Selected = true;
                    break;
                case ("KeyBoardImageH16W6"):
                    m_PictureBoxKeyBoardH16W6Bitmap.Selected = true;
                    break;
                case ("KeyBoardImageH24W4"):
                    m_PictureBoxKeyBoardH24W4Bitmap.Selected = true;
                    break;
                case ("KeyBoardImageH24W5"):
                    m_PictureBoxKeyBoardH24W5Bitmap.Selected = true;
                    break;
                case ("KeyBoardImageH24W6"):
                    m_PictureBoxKeyBoardH24W6Bitmap.Selected = true;
                    break;
                default:
                    m_PictureBoxKeyBoardH24W6Bitmap.Selected = true;
                    break;
            }
        }

        public KeyBoardImage SelectedKeyBoardImage
        {
            get
            {
                // The Tag was set to the matching KeyBoardImage subclass in
                // InitializeKeyBoardImage.
                return (KeyBoardImage)SelectedPictureBoxKeyBoardBitmap.Tag;
            }
        }

        public string SelectedKeyBoardImageName
        {
            get
            {
                // Example: with the 16-pixel, 5-wide box selected this returns
                // "KeyBoardImageH16W5".
                return SelectedKeyBoardImage.GetType().Name;
            }
        }

        public Color MarkColorOfRootNote
        {
            get
            {
                return m_ButtonSetMarkColorOfRootNote.Color;
            }

            // Updates the button and pushes the colour into all six images, so any box selected
            // later draws with it; the preview itself is not redrawn here.
            set
            {
                m_ButtonSetMarkColorOfRootNote.Color = value;

                m_KeyBoardImageH16W4.MarkColorOfRootNote = value;
                m_KeyBoardImageH16W5.MarkColorOfRootNote = value;
                m_KeyBoardImageH16W6.MarkColorOfRootNote = value;
                m_KeyBoardImageH24W4.MarkColorOfRootNote = value;
                m_KeyBoardImageH24W5.MarkColorOfRootNote = value;
                m_KeyBoardImageH24W6.MarkColorOfRootNote = value;
            }
        }

        public Color MarkColorOfSus4Note
        {
            get
            {
                return m_ButtonSetMarkColorOfSus4Note.Color;
            }

            // Same pattern as MarkColorOfRootNote: button first, then all six images, with no
            // redraw.
            set
            {
                m_ButtonSetMarkColorOfSus4Note.Color = value;

                m_KeyBoardImageH16W4.MarkColorOfSus4Note = value;
                m_KeyBoardImageH16W5.MarkColorOfSus4Note = value;
                m_KeyBoardImageH16W6.MarkColorOfSus4Note = value;
                m_KeyBoardImageH24W4.MarkColorOfSus4Note = value;
                m_KeyBoardImageH24W5.MarkColorOfSus4Note = value;
                m_KeyBoardImageH24W6.MarkColorOfSus4Note = value;
            }
        }

        public Color MarkColorOfSixthNote
        {
            get
            {
                return m_ButtonSetMarkColorOfSixthNote.Color;
            }

            set
            {
                m_ButtonSetMarkColorOfSixthNote.Color = value;

                m_KeyBoardImageH16W4.MarkColorOfSixthNote = value;
                m_KeyBoardImageH16W5.MarkColorOfSixthNote = value;
                m_KeyBoardImageH16W6.MarkColorOfSixthNote = value;
                m_KeyBoardImageH24W4.MarkColorOfSixthNote = value;
                m_KeyBoardImageH24W5.MarkColorOfSixthNote = value;
                m_KeyBoardImageH24W6.MarkColorOfSixthNote = value;
            }
        }

        public Color MarkColorOfSeventhNote
        {
            get
            {
                return m_ButtonSetMarkColorOfSeventhNote.Color;
            }

            set
            {
                m_ButtonSetMarkColorOfSeventhNote.Color = value;

                m_KeyBoardImageH16W4.MarkColorOfSeventhNote = value;
                m_KeyBoardImageH16W5.MarkColorOfSeventhNote = value;
                m_KeyBoardImageH16W6.MarkColorOfSeventhNote = value;
                m_KeyBoardImageH24W4.MarkColorOfSeventhNote = value;
                m_KeyBoardImageH24W5.MarkColorOfSeventhNote = value;
                m_KeyBoardImageH24W6.MarkColorOfSeventhNote = value;
            }
        }

        public Color MarkColorOfTensionNote
        {
            get
            {
                return m_ButtonSetMarkColorOfTensionNote.Color;
            }

            set
            {
                m_ButtonSetMarkColorOfTensionNote.Color = value;

                m_KeyBoardImageH16W4.MarkColorOfTensionNote = value;
                m_KeyBoardImageH16W5.MarkColorOfTensionNote = value;
                m_KeyBoardImageH16W6.MarkColorOfTensionNote = value;
                m_KeyBoardImageH24W4.MarkColorOfTensionNote = value;
                m_KeyBoardImageH24W5.MarkColorOfTensionNote = value;
                m_KeyBoardImageH24W6.MarkColorOfTensionNote = value;
            }
        }

        public Color MarkColorOfOtherChordNotes
        {
            get
            {
                return m_ButtonSetMarkColorOfOtherChordNotes.Color;
            }

            set
            {
                m_ButtonSetMarkColorOfOtherChordNotes.Color = value;

                m_KeyBoardImageH16W4.MarkColorOfOtherChordNotes = value;
                m_KeyBoardImageH16W5.MarkColorOfOtherChordNotes = value;
                m_KeyBoardImageH16W6.MarkColorOfOtherChordNotes = value;
                m_KeyBoardImageH24W4.MarkColorOfOtherChordNotes = value;
                m_KeyBoardImageH24W5.MarkColorOfOtherChordNotes = value;
                m_KeyBoardImageH24W6.MarkColorOfOtherChordNotes = value;
            }
        }

        #endregion // #region "鍵盤イメージプロパティ"

        #region "オプションフォーム ダイアログで実行されるメソッド"

        /// <summary>
        /// Copies every setting exposed by the properties into the given Option. This list defines
        /// what OptionChanged compares and what RestorePreviousOptions can put back; a new setting
        /// missing here would be neither detected as a change nor restored on cancel.
        /// </summary>
        private void PreserveOptions(ref Option option)
        {
            option.LineColorOfLeftMargin = LineColorOfLeftMargin;
            option.LineColorOfRightMargin = LineColorOfRightMargin;
            option.CenterLineColor = CenterLineColor;
            option.LineColorOfPaperWidth = LineColorOfPaperWidth;
            option.BackColorOfChildForm = BackColorOfChildForm;
            option.DashStyleOfLeftMargin = DashStyleOfLeftMargin;
            option.DashStyleOfRightMargin = DashStyleOfRightMargin;
            option.DashStyleOfCenterLine = DashStyleOfCenterLine;
            option.DashStyleOfPaperWidth = DashStyleOfPaperWidth;
            option.InitialFont = InitialFont;
            option.InitialFontColor = InitialFontColor;
            // The image is kept by type name, the form SelectPictureBoxKeyBoardBitmap needs to
            // select it again.
            option.KeyBoardImageName = SelectedKeyBoardImageName;
            option.MarkColorOfRootNote = MarkColorOfRootNote;
            option.MarkColorOfSus4Note = MarkColorOfSus4Note;
            option.MarkColorOfSixthNote = MarkColorOfSixthNote;
            option.MarkColorOfSeventhNote = MarkColorOfSeventhNote;
            option.MarkColorOfTensionNote = MarkColorOfTensionNote;
            option.MarkColorOfOtherChordNotes = MarkColorOfOtherChordNotes;
            option.AccidentalMark = AccidentalMark;
            option.NotationOfFlat = NotationOfFlat;
            // Stores the item value (-1 or a device number), not the combo index.
            option.MidiOutDeviceId = MidiOutDeviceId;
            option.StartMidiPlayerAfterCreateSmf = StartMidiPlayerAfterCreateSmf;
            option.GmProgramAtSettingsOfMidiOut = GmProgramAtSettingsOfMidiOut;
            option.PlayTime = PlayTime;
            option.PlayTimeOfEachSoundInArpeggio = PlayTimeOfEachSoundInArpeggio;
            option.Velocity = Velocity;
            option.Range = Range;
            option.InsertTempoCommand = InsertTempoCommand;
            option.InsertTempo = InsertTempo;
            option.InsertToneCommand = InsertToneCommand;
            option.GmProgramAtGetChordSheet = GmProgramAtGetChordSheet;
            option.ChordFont = ChordFont;
            option.ChordFontColor = ChordFontColor;
            option.DispScoreTool = DispScoreTool;
        }

        public DialogResult ShowDialog(IWin32Window owner, int nTabIndex)
        {
            // Because the transpose tab is removed, valid indexes are 0 general, 1 keyboard image,
            // 2 MIDI playback, 3 chord sheet, 4 external tool.
            m_OptionTabControl.SelectedIndex = nTabIndex;

            return base.ShowDialog(owner);
        }

        /// <summary>
        /// This snapshot is what OptionForm_FormClosing restores when the dialog closes without OK.
        /// </summary>
        private void OptionForm_Load(object sender, System.EventArgs e)
        {
            // 前回のオプションをセットします。
            PreserveOptions(ref m_PreviousOption);
        }

        // フォントサイズのプロパティ MinFontSize
        //
        public int MinFontSize
        {
            get
            {
                // Passed as FontDialog.MinSize by both font buttons; 8 unless changed.
                return m_nMinFontSize;
            }

            set
            {
                // 初期化以降に外部から変更ができるように、プロパティの値を書き込みにしました。
                m_nMinFontSize = value;
            }
        }

        // フォントサイズのプロパティ MaxFontSize
        //
        public int MaxFontSize
        {
            get
            {
                // Passed as FontDialog.MaxSize by both font buttons; 72 unless changed.
                return m_nMaxFontSize;
            }

            set
            {
                // 初期化以降に外部から変更ができるように、プロパティの値を書き込みにしました。
                m_nMaxFontSize = value;
            }
        }

        #endregion // #region "オプションフォーム ダイアログで実行されるメソッド"

        #region "オプションフォーム 全般のイベントハンドラ"

        /// <summary>
        /// Opens a FontDialog preset with the current initial font and the size limits; only an OK
        /// result replaces InitialFont, which also refreshes the labels.
        /// </summary>
        private void ButtonChangeInitialFont_Click(object sender, System.EventArgs e)
        {
            using (FontDialog fontDialog = new FontDialog())
            {
                // 使用するフォントを初期フォントに設定する。
                fontDialog.Font = m_InitialFont;

                fontDialog.MinSize = m_nMinFontSize;
                fontDialog.MaxSize = m_nMaxFontSize;

                fontDialog.FontMustExist = true;           // 存在しないフォントやスタイルを指定したときはメッセージで知らせる。
                fontDialog.AllowVerticalFonts = true;      // 縦書きフォントが選択できるように
                fontDialog.ShowColor = true;               // フォントの色を指定できるように
                fontDialog.ShowEffects = false;            // 下線と取り消し線を隠します。
                fontDialog.FixedPitchOnly = false;         // 固定ピッチフォント以外も表示する。
                fontDialog.AllowVectorFonts = true;        // ベクター フォントの選択を許可する。メイリオを表示するにはこの設定が必要。

                if (fontDialog.ShowDialog(this) == DialogResult.OK)
                {
                    // フォント ダイアログで「OK」とクリックされた場合の処理をここに記述し、そうでない場合の処理は何も記述しない。
                    InitialFont = fontDialog.Font;
                }
            }
        }

        /// <summary>
        /// Requires a FileHistory assigned from outside. A null history shows an error; answering
        /// No raises UserException(0), and only codes below zero produce a message, so declining is
        /// silent.
        /// </summary>
        private void ButtonClearFileHistory_Click(object sender, EventArgs eventArgs)
        {
            try
            {
                if (m_FileHistory == null)
                {
                    throw new UserException(-1, @"最近使ったファイルの履歴をクリアできません。");
                }
                
                if (!YesNoMsg("最近使ったファイルの履歴をすべてクリアします。" + System.Environment.NewLine + "よろしいですか？"))
                {
                    throw new UserException(0);
                }

                // Clears the shared history object directly, outside the OK/Cancel snapshot, so
                // cancelling the dialog does not undo this.
                m_FileHistory.Clear();
            }
            catch (UserException eUser)
            {
                if (eUser.Code < 0)
                {
                    ErrMsg(eUser.Message);
                }
            }
            catch (Exception e)
            {
                // Any other failure is shown with the exception text appended after a line break.
                ErrMsg("最近使ったファイルの履歴をクリア中にエラーが発生しました。" + System.Environment.NewLine + e.Message);
            }
        }

        #endregion // #region "オプションフォーム 全般のイベントハンドラ"

        #region "オプションフォーム 鍵盤イメージのイベントハンドラ"

        /// <summary>
        /// 鍵盤イメージビットマップのピクチャーボックスの選択をすべて解除します。
        /// </summary>
        private void SelectionClearAllPictureBoxKeyBoardBitmap()
        {
            // Leaves no box selected; callers select one next, otherwise
            // SelectedPictureBoxKeyBoardBitmap falls back to H24W6.
            m_PictureBoxKeyBoardH16W4Bitmap.Selected = false;
            m_PictureBoxKeyBoardH16W5Bitmap.Selected = false;
            m_PictureBoxKeyBoardH16W6Bitmap.Selected = false;
            m_PictureBoxKeyBoardH24W4Bitmap.Selected = false;
            m_PictureBoxKeyBoardH24W5Bitmap.Selected = false;
            m_PictureBoxKeyBoardH24W6Bitmap.Selected = false;
        }

        /// <summary>
        /// Wired to all six boxes. Clicking the box that is already selected does nothing;
        /// otherwise the selection moves to the clicked box and the preview is redrawn with its
        /// image.
        /// </summary>
        private void PictureBoxKeyBoardBitmap_Click(object sender, System.EventArgs e)
        {
            SelectionPictureBox pictureBox = (SelectionPictureBox)sender;

            if (!pictureBox.Selected)
            {
                SelectionClearAllPictureBoxKeyBoardBitmap();

                pictureBox.Selected = true;

                UpdatePictureBoxPreviewChordOnKeyBoardImage();
            }
        }

        /// <summary>
        /// Copies the button's current colour into all six images and redraws the preview; the
        /// MarkColorOfRootNote setter does the same except for the redraw.
        /// </summary>
        private void ButtonSetMarkColorOfRootNote_Click(object sender, System.EventArgs e)
        {
            m_KeyBoardImageH16W4.MarkColorOfRootNote = m_ButtonSetMarkColorOfRootNote.Color;
            m_KeyBoardImageH16W5.MarkColorOfRootNote = m_ButtonSetMarkColorOfRootNote.Color;
            m_KeyBoardImageH16W6.MarkColorOfRootNote = m_ButtonSetMarkColorOfRootNote.Color;
            m_KeyBoardImageH24W4.MarkColorOfRootNote = m_ButtonSetMarkColorOfRootNote.Color;
            m_KeyBoardImageH24W5.MarkColorOfRootNote = m_ButtonSetMarkColorOfRootNote.Color;
            m_KeyBoardImageH24W6.MarkColorOfRootNote = m_ButtonSetMarkColorOfRootNote.Color;

            UpdatePictureBoxPreviewChordOnKeyBoardImage();
        }

        /// <summary>
        /// Same as the root-note handler, for the sus4 colour.
        /// </summary>
        private void ButtonSetMarkColorOfSus4Note_Click(object sender, System.EventArgs e)
        {
            m_KeyBoardImageH16W4.MarkColorOfSus4Note = m_ButtonSetMarkColorOfSus4Note.Color;
            m_KeyBoardImageH16W5.MarkColorOfSus4Note = m_ButtonSetMarkColorOfSus4Note.Color;
            m_KeyBoardImageH16W6.MarkColorOfSus4Note = m_ButtonSetMarkColorOfSus4Note.Color;
            m_KeyBoardImageH24W4.MarkColorOfSus4Note = m_ButtonSetMarkColorOfSus4Note.Color;
            m_KeyBoardImageH24W5.MarkColorOfSus4Note = m_ButtonSetMarkColorOfSus4Note.Color;
            m_KeyBoardImageH24W6.MarkColorOfSus4Note = m_ButtonSetMarkColorOfSus4Note.Color;

            UpdatePictureBoxPreviewChordOnKeyBoardImage();
        }

        /// <summary>
        /// Same as the root-note handler, for the sixth colour; the button is hidden in the
        /// designer, so this runs only if it is made visible.
        /// </summary>
        private void ButtonSetMarkColorOfSixthNote_Click(object sender, System.EventArgs e)
        {
            m_KeyBoardImageH16W4.MarkColorOfSixthNote = m_ButtonSetMarkColorOfSixthNote.Color;
            m_KeyBoardImageH16W5.MarkColorOfSixthNote = m_ButtonSetMarkColorOfSixthNote.Color;
            m_KeyBoardImageH16W6.MarkColorOfSixthNote = m_ButtonSetMarkColorOfSixthNote.Color;
            m_KeyBoardImageH24W4.MarkColorOfSixthNote = m_ButtonSetMarkColorOfSixthNote.Color;
            m_KeyBoardImageH24W5.MarkColorOfSixthNote = m_ButtonSetMarkColorOfSixthNote.Color;
            m_KeyBoardImageH24W6.MarkColorOfSixthNote = m_ButtonSetMarkColorOfSixthNote.Color;

            UpdatePictureBoxPreviewChordOnKeyBoardImage();
        }

        /// <summary>
        /// Same as the root-note handler, for the seventh colour.
        /// </summary>
        private void ButtonSetMarkColorOfSeventhNote_Click(object sender, System.EventArgs e)
        {
            m_KeyBoardImageH16W4.MarkColorOfSeventhNote = m_ButtonSetMarkColorOfSeventhNote.Color;
            m_KeyBoardImageH16W5.MarkColorOfSeventhNote = m_ButtonSetMarkColorOfSeventhNote.Color;
            m_KeyBoardImageH16W6.MarkColorOfSeventhNote = m_ButtonSetMarkColorOfSeventhNote.Color;
            m_KeyBoardImageH24W4.MarkColorOfSeventhNote = m_ButtonSetMarkColorOfSeventhNote.Color;
            m_KeyBoardImageH24W5.MarkColorOfSeventhNote = m_ButtonSetMarkColorOfSeventhNote.Color;
            m_KeyBoardImageH24W6.MarkColorOfSeventhNote = m_ButtonSetMarkColorOfSeventhNote.Color;

            UpdatePictureBoxPreviewChordOnKeyBoardImage();
        }

        /// <summary>
        /// Same as the root-note handler, for the tension colour; this button is also hidden in the
        /// designer.
        /// </summary>
        private void ButtonSetMarkColorOfTensionNote_Click(object sender, System.EventArgs e)
        {
            m_KeyBoardImageH16W4.MarkColorOfTensionNote = m_ButtonSetMarkColorOfTensionNote.Color;
            m_KeyBoardImageH16W5.MarkColorOfTensionNote = m_ButtonSetMarkColorOfTensionNote.Color;
            m_KeyBoardImageH16W6.MarkColorOfTensionNote = m_ButtonSetMarkColorOfTensionNote.Color;
            m_KeyBoardImageH24W4.MarkColorOfTensionNote = m_ButtonSetMarkColorOfTensionNote.Color;
            m_KeyBoardImageH24W5.MarkColorOfTensionNote = m_ButtonSetMarkColorOfTensionNote.Color;
            m_KeyBoardImageH24W6.MarkColorOfTensionNote = m_ButtonSetMarkColorOfTensionNote.Color;

            UpdatePictureBoxPreviewChordOnKeyBoardImage();
        }

        /// <summary>
        /// Same as the root-note handler, for the colour of the remaining chord notes.
        /// </summary>
        private void ButtonSetMarkColorOfOtherChordNotes_Click(object sender, System.EventArgs e)
        {
            m_KeyBoardImageH16W4.MarkColorOfOtherChordNotes = m_ButtonSetMarkColorOfOtherChordNotes.Color;
            m_KeyBoardImageH16W5.MarkColorOfOtherChordNotes = m_ButtonSetMarkColorOfOtherChordNotes.Color;
            m_KeyBoardImageH16W6.MarkColorOfOtherChordNotes = m_ButtonSetMarkColorOfOtherChordNotes.Color;
            m_KeyBoardImageH24W4.MarkColorOfOtherChordNotes = m_ButtonSetMarkColorOfOtherChordNotes.Color;
            m_KeyBoardImageH24W5.MarkColorOfOtherChordNotes = m_ButtonSetMarkColorOfOtherChordNotes.Color;
            m_KeyBoardImageH24W6.MarkColorOfOtherChordNotes = m_ButtonSetMarkColorOfOtherChordNotes.Color;

            UpdatePictureBoxPreviewChordOnKeyBoardImage();
        }

        /// <summary>
        /// Disposes the old preview bitmap before replacing it, so repeated redraws do not keep old
        /// images alive; the property is cleared in between so the box never holds a disposed
        /// image.
        /// </summary>
        private void UpdatePictureBoxPreviewChordOnKeyBoardImage()
        {
            // 一旦、以前のイメージをすべて解放
            if (m_PictureBoxPreviewChordOnKeyBoardImage.Image != null)
            {
                // オブジェクトに関連するすべてのリソースを解放するには、Dispose メソッドを使用する必要があります。
                m_PictureBoxPreviewChordOnKeyBoardImage.Image.Dispose();
                m_PictureBoxPreviewChordOnKeyBoardImage.Image = null;
            }

            // The selected box's image draws the chord parsed from the sample label's text,
            // "C7sus4" as the designer sets it, using the mark colours it currently holds.
            m_PictureBoxPreviewChordOnKeyBoardImage.Image = ((KeyBoardImage)SelectedPictureBoxKeyBoardBitmap.Tag).Create(new Chord(m_LabelSampleChordPreviewOnKeyBoardImage.Text));
        }

        #endregion // #region "オプションフォーム 鍵盤イメージのイベントハンドラ"

        #region "オプションフォーム 移調のイベントハンドラ"
        /// <summary>
        /// Index 1 is Flat (see InitializeComboBoxeAccidentalMark); only then are the flat notation
        /// label and combo enabled.
        /// </summary>
        private void ComboBoxAccidentalMark_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            ComboBox comboBoxAccidentalMark = (ComboBox)sender;

            // ♭を使用したいなら、フラットの表記の指定は有効にし、そうでなければ無効にします。
            m_LabelNotationOfFlat.Enabled = (comboBoxAccidentalMark.SelectedIndex == 1) ? true : false;

            // ♭を使用したいなら、フラットの表記の指定は有効にし、そうでなければ無効にします。
            m_ComboBoxNotationOfFlat.Enabled = (comboBoxAccidentalMark.SelectedIndex == 1) ? true : false;
        }

        public AccidentalMark AccidentalMark
        {
            get
            {
                // Reads the enum stored in the selected item's Tag, so it never depends on the
                // display text.
                return (AccidentalMark)((ItemObject)m_ComboBoxAccidentalMark.SelectedItem).Tag;
            }
            set
            {
                // Only Sharp and Flat change the selection; any other value keeps the current one.
                switch (value)
                {
                    case (AccidentalMark.Sharp):
                        m_ComboBoxAccidentalMark.SelectedIndex = 0;
                        break;
                    case (AccidentalMark.Flat):
                        m_ComboBoxAccidentalMark.SelectedIndex = 1;
                        break;
                    default:  // (value == AccidentalMark.Natural) の場合、( value == AccidentalMark.NotSpecified ) の場合、フォームでは必ず ♯ か ♭ しか指定できないようにしているので、考えられない。
                        break;
                }
            }
        }

        public NotationOfFlat NotationOfFlat
        {
            get
            {
                // Returns Half or Full from the selected item's Tag.
                return (NotationOfFlat)((ItemObject)m_ComboBoxNotationOfFlat.SelectedItem).Tag;
            }
            set
            {
                // Full maps to index 1 and Half to index 0; other values keep the current
                // selection.
                switch (value)
                {
                    case (NotationOfFlat.Full):
                        m_ComboBoxNotationOfFlat.SelectedIndex = 1;
                        break;
                    case (NotationOfFlat.Half):
                        m_ComboBoxNotationOfFlat.SelectedIndex = 0;
                        break;
                    default:  // (value == NotationOfFlat.NotSpecified) の場合、フォームでは必ず全角 ♭ 文字か半角 'b' の 小文字の ♭ か しか指定できないようにしているので、考えられない。
                        break;
                }
            }
        }

        #endregion // #region "オプションフォーム 移調のイベントハンドラ"

        #region "オプションフォーム MIDI 再生のイベントハンドラ"

        public int MidiOutDeviceId
        {
            get
            {
                return ((ItemObject)m_ComboBoxMidiOutDevice.SelectedItem).Value;
            }
            // Linear search over item values; a missing id selects index 0, the default entry.
            // Example: with devices 0 and 1 listed, value 1 selects index 2, and value 5 selects
            // index 0.
            set
            {
                int nIndex = 0;

                for (int i = 0; i < m_ComboBoxMidiOutDevice.Items.Count; i++)
                {
                    if (((ItemObject)m_ComboBoxMidiOutDevice.Items[i]).Value == value)
                    {
                        nIndex = i;
                        break;
                    }
                }

                m_ComboBoxMidiOutDevice.SelectedIndex = nIndex;
            }
        }

        public bool StartMidiPlayerAfterCreateSmf
        {
            get
            {
                return m_CheckBoxStartMidiPlayerAfterCreateSmf.Checked;
            }
            set
            {
                m_CheckBoxStartMidiPlayerAfterCreateSmf.Checked = value;
            }
        }

        public GmProgram GmProgramAtSettingsOfMidiOut
        {
            get
            {
                return m_ComboBoxGmProgramInTabPageSettingsOfMidiOut.SelectedGmProgram;
            }
            // Searches the combo's ItemObjectGmProgram items for the program; an unknown program
            // selects index 0.
            set
            {
                int nIndex = 0;

                for (int i = 0; i < m_ComboBoxGmProgramInTabPageSettingsOfMidiOut.Items.Count; i++)
                {
                    if (((ItemObjectGmProgram)m_ComboBoxGmProgramInTabPageSettingsOfMidiOut.Items[i]).GmProgram == value)
                    {
                        nIndex = i;
                        break;
                    }
                }

                m_ComboBoxGmProgramInTabPageSettingsOfMidiOut.SelectedIndex = nIndex;
            }
        }

        public int PlayTime
        {
            get
            {
                return ((ItemObject)m_ComboBoxPlayTime.SelectedItem).Value;
            }
            // Matches the millisecond value exactly: 1200 selects "1.2 秒" at index 7, while 1250
            // matches nothing and selects index 0, 500 ms.
            set
            {
                int nIndex = 0;

                for (int i = 0; i < m_ComboBoxPlayTime.Items.Count; i++)
                {
                    if (((ItemObject)m_ComboBoxPlayTime.Items[i]).Value == value)
                    {
                        nIndex = i;
                        break;
                    }
                }

                m_ComboBoxPlayTime.SelectedIndex = nIndex;
            }
        }

        public int PlayTimeOfEachSoundInArpeggio
        {
            get
            {
                return ((ItemObject)m_ComboBoxPlayTimeOfEachSoundInArpeggio.SelectedItem).Value;
            }
            // Same exact match over the 100..1000 ms entries; an unmatched value selects index 0,
            // 100 ms.
            set
            {
                int nIndex = 0;

                for (int i = 0; i < m_ComboBoxPlayTimeOfEachSoundInArpeggio.Items.Count; i++)
                {
                    if (((ItemObject)m_ComboBoxPlayTimeOfEachSoundInArpeggio.Items[i]).Value == value)
                    {
                        nIndex = i;
                        break;
                    }
                }

                m_ComboBoxPlayTimeOfEachSoundInArpeggio.SelectedIndex = nIndex;
            }
        }

        /// <summary>
        /// Keeps the numeric label in step with the trackbar, including changes made through the
        /// Velocity setter and RestorePreviousOptions.
        /// </summary>
        private void VelocityTrackBar_ValueChanged(object sender, System.EventArgs e)
        {
            TrackBar trackBar = (TrackBar)sender;

            m_VelocityLabel.Text = trackBar.Value.ToString();
        }

        public int Velocity
        {
            get
            {
                return m_VelocityTrackBar.Value;
            }
            // Clamps to the trackbar range before assigning, since TrackBar throws for values
            // outside it: 200 becomes 127 and -5 becomes 0.
            set
            {
                if (value > m_VelocityTrackBar.Maximum) value = m_VelocityTrackBar.Maximum;
                if (value < m_VelocityTrackBar.Minimum) value = m_VelocityTrackBar.Minimum;

                m_VelocityTrackBar.Value = value;
            }
        }

        public int Range
        {
            get
            {
                return m_RangePictureBox.SelectedItem.Value;
            }
            // Matches the item value 3, 4 or 5; any other value selects index 0.
            set
            {
                int nIndex = 0;

                for (int i = 0; i < m_RangePictureBox.Items.Count; i++)
                {
                    if (m_RangePictureBox.Items[i].Value == value)
                    {
                        nIndex = i;
                        break;
                    }
                }

                m_RangePictureBox.SelectedIndexEx = nIndex;
            }
        }

        #endregion // #region "オプションフォーム MIDI 再生のイベントハンドラ"

        #region "オプションフォーム コード譜の取得のイベントハンドラ"

        public bool InsertTempoCommand
        {
            get
            {
                return m_CheckBoxInsertTempoCommand.Checked;
            }
            set
            {
                m_CheckBoxInsertTempoCommand.Checked = value;
            }
        }

        public int InsertTempo
        {
            get
            {
                return (Int32)m_NumericUpDownInsertTempo.Value;
            }
            // Clamps before assigning because NumericUpDown rejects out-of-range values: 0 becomes
            // 1, 2000 becomes 1024.
            set
            {
                if (value > MAX_INSERT_TEMPO) value = MAX_INSERT_TEMPO;
                if (value < MIN_INSERT_TEMPO) value = MIN_INSERT_TEMPO;

                m_NumericUpDownInsertTempo.Value = value;
            }
        }

        public bool InsertToneCommand
        {
            get
            {
                return m_CheckBoxInsertToneCommand.Checked;
            }
            set
            {
                m_CheckBoxInsertToneCommand.Checked = value;
            }
        }

        public GmProgram GmProgramAtGetChordSheet
        {
            get
            {
                return m_ComboBoxGmProgramInTabPageGetChordSheet.SelectedGmProgram;
            }
            // Same search as GmProgramAtSettingsOfMidiOut, over the chord-sheet tab's combo; an
            // unknown program selects index 0.
            set
            {
                int nIndex = 0;

                for (int i = 0; i < m_ComboBoxGmProgramInTabPageGetChordSheet.Items.Count; i++)
                {
                    if (((ItemObjectGmProgram)m_ComboBoxGmProgramInTabPageGetChordSheet.Items[i]).GmProgram == value)
                    {
                        nIndex = i;
                        break;
                    }
                }

                m_ComboBoxGmProgramInTabPageGetChordSheet.SelectedIndex = nIndex;
            }
        }

        #endregion // #region "オプションフォーム コード譜の取得のイベントハンドラ"

        #region "オプションフォーム 外部ツールのイベントハンドラ"

        public string DispScoreTool
        {
            get
            {
                return m_TextBoxDispScoreTool.Text;
            }

            set
            {
                // Plain text; nothing checks that the file exists or is an executable.
                m_TextBoxDispScoreTool.Text = value;
            }
        }

        #endregion // #region "オプションフォーム 外部ツールのイベントハンドラ"

        #region "オプションフォーム MIDI 再生のイベントハンドラ"

        private void ButtonMoveRangeLeft_Click(object sender, System.EventArgs e)
        {
            // Steps the range selection one entry to the left through SelectedIndexEx.
            m_RangePictureBox.SelectedIndexEx--;
        }

        private void ButtonMoveRangeRight_Click(object sender, System.EventArgs e)
        {
            // Steps the range selection one entry to the right through SelectedIndexEx.
            m_RangePictureBox.SelectedIndexEx++;
        }

        #endregion // #region "オプションフォーム MIDI 再生のイベントハンドラ"

        #region "オプションフォーム コード譜の取得のイベントハンドラ"

        /// <summary>
        /// Same dialog setup as for the initial font; only an OK result replaces ChordFont and its
        /// labels.
        /// </summary>
        private void ButtonChangeChordFont_Click(object sender, System.EventArgs e)
        {
            using (FontDialog fontDialog = new FontDialog())
            {
                // 使用するフォントをコードのフォントに設定する。
                fontDialog.Font = m_ChordFont;

                fontDialog.MinSize = m_nMinFontSize;
                fontDialog.MaxSize = m_nMaxFontSize;

                fontDialog.FontMustExist = true;           // 存在しないフォントやスタイルを指定したときはメッセージで知らせる。
                fontDialog.AllowVerticalFonts = true;      // 縦書きフォントが選択できるように
                fontDialog.ShowColor = true;               // フォントの色を指定できるように
                fontDialog.ShowEffects = false;            // 下線と取り消し線を隠します。
                fontDialog.FixedPitchOnly = false;         // 固定ピッチフォント以外も表示する。
                fontDialog.AllowVectorFonts = true;        // ベクター フォントの選択を許可する。メイリオを表示するにはこの設定が必要。

                if (fontDialog.ShowDialog(this) == DialogResult.OK)
                {
                    // フォント ダイアログで「OK」とクリックされた場合の処理をここに記述し、そうでない場合の処理は何も記述しない。
                    ChordFont = fontDialog.Font;
                }
            }
        }

        #endregion // #region "オプションフォーム コード譜の取得のイベントハンドラ"

        #region "オプションフォーム 外部ツールのイベントハンドラ"

        /// <summary>
        /// Lets the user pick an existing file, filtered to .exe by default, and copies its full
        /// path into the tool text box; cancelling leaves the text unchanged.
        /// </summary>
        private void ButtonBrowseDispScoreTool_Click(object sender, System.EventArgs e)
        {
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                openFileDialog.Title = "楽譜表示ツールの設定";
                // On a 64-bit OS this opens the 32-bit Program Files folder, otherwise the regular
                // Program Files folder.
                openFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.Is64BitOperatingSystem ? Environment.SpecialFolder.ProgramFilesX86 : Environment.SpecialFolder.ProgramFiles);
                openFileDialog.FileName = string.Empty;
                openFileDialog.Filter = "実行ファイル (*.exe)|*.exe|すべてのファイル (*.*)|*.*";
                openFileDialog.DefaultExt = "exe";
                openFileDialog.FilterIndex = 1;
                openFileDialog.RestoreDirectory = true;     // ダイアログを閉じるまえの現在のディレクトリを保持するかどうか。
                openFileDialog.Multiselect = false;         // 複数のファイルは選択できないようにする。
                openFileDialog.ShowHelp = false;            // ダイアログ ボックスにヘルプ ボタンを表示しない。
                openFileDialog.ShowReadOnly = false;        // 読み取り専用のチェックボックスを表示しない。
                openFileDialog.ReadOnlyChecked = true;      // 読み取り専用のチェックボックスをオンにする。
                openFileDialog.CheckFileExists = true;      // 入力フィールド中のテキストが、存在するファイルを表すかどうかを確認したい場合。
                openFileDialog.CheckPathExists = true;      // ユーザーに対して、存在するパスだけを指定させたい場合。
                openFileDialog.AddExtension = true;         // ファイル名に、拡張子がなければ自動で拡張子を補完するかを設定。
                openFileDialog.ValidateNames = true;        // ファイル名として不正な文字かチェックするかを設定する。

                // ダイアログを表示する
                if (openFileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    // 選択されたファイル名を設定する
                    m_TextBoxDispScoreTool.Text = openFileDialog.FileName;
                }
            }
        }

        /// <summary>
        /// Reports and stops when MuseScore.IsDefaultInstalled is true; otherwise asks for
        /// confirmation, runs the install form modally, and reports completion for any result other
        /// than Cancel.
        /// </summary>
        private void ButtonInstallMuseScore_Click(object sender, System.EventArgs e)
        {
            if (MuseScore.IsDefaultInstalled)
            {
                InfoMsg("無料楽譜作成ソフト MuseScore は、既にインストールされています。");
                return;
            }
            else
            {
                // 楽譜を表示する、無料の MuseScore をインストールするかを、ユーザーに尋ね、「No」の場合はなにもしない。
                if (!YesNoMsg("無料楽譜作成ソフト MuseScore のインストールを開始します。" + System.Environment.NewLine + "よろしいですか？"))
                {
                    // 楽譜を表示する、無料の MuseScore をインストールしない場合は、なにもしない。
                    return;
                }

                using (FormInstallMuseScore formInstallMuseScore = new FormInstallMuseScore())
                {
                    // Anything but Cancel, including OK or Abort, is reported as completed.
                    if (formInstallMuseScore.ShowDialog(this) != DialogResult.Cancel)
                    {
                        InfoMsg("無料楽譜作成ソフト MuseScore のインストールを完了しました。");
                    }
                }
            }
        }

        #endregion // #region "オプションフォーム 外部ツールのイベントハンドラ"

        #region "オプションフォーム OK / Cancel ボタンのイベントハンドール"

        /// <summary>
        /// 開始時点でのオプションまたは、前回のオプションを復元します。
        /// </summary>
        private void RestorePreviousOptions()
        {
            // 左マージンの境界線の色
            LineColorOfLeftMargin = m_PreviousOption.LineColorOfLeftMargin;

            // 右マージンの境界線の色
            LineColorOfRightMargin = m_PreviousOption.LineColorOfRightMargin;

            // センターラインの色
            CenterLineColor = m_PreviousOption.CenterLineColor;

            // 用紙幅の境界線の色
            LineColorOfPaperWidth = m_PreviousOption.LineColorOfPaperWidth;

            // 子画面の背景色
            BackColorOfChildForm = m_PreviousOption.BackColorOfChildForm;

            // 左マージンの境界線の線種
            m_ComboBoxDashStyleOfLeftMargin.DashStyle = m_PreviousOption.DashStyleOfLeftMargin;

            // 右マージンの境界線の線種
            m_ComboBoxDashStyleOfRightMargin.DashStyle = m_PreviousOption.DashStyleOfRightMargin;

            // センターラインの線種
            m_ComboBoxDashStyleOfCenterLine.DashStyle = m_PreviousOption.DashStyleOfCenterLine;

            // 用紙幅の境界線の線種
            m_ComboBoxDashStyleOfPaperWidth.DashStyle = m_PreviousOption.DashStyleOfPaperWidth;

            // 初期フォント
            InitialFont = m_PreviousOption.InitialFont;

            // 初期フォントのカラー
            InitialFontColor = m_PreviousOption.InitialFontColor;

            // 最近使ったファイルの件数は、ファイルの履歴から復元します。
            if (m_FileHistory != null)
            {
                // The history count is not part of Option, so it comes back from the shared
                // history's MaxItems; with no history assigned, the spinner keeps whatever was
                // typed.
                m_NumericUpDownNumOfFileHistory.Value = m_FileHistory.MaxItems;
            }

            // キーボードイメージの選択 ピクチャーボックスをすべて選択解除する
            SelectionClearAllPictureBoxKeyBoardBitmap();

            // 鍵盤イメージのビットマップを選択する
            SelectPictureBoxKeyBoardBitmap(m_PreviousOption.KeyBoardImageName);

            // ルートのマーク色
            MarkColorOfRootNote = m_PreviousOption.MarkColorOfRootNote;

            // sus4 のマーク色
            MarkColorOfSus4Note = m_PreviousOption.MarkColorOfSus4Note;

            // 6th のマーク色
            MarkColorOfSixthNote = m_PreviousOption.MarkColorOfSixthNote;

            // 7th のマーク色
            MarkColorOfSeventhNote = m_PreviousOption.MarkColorOfSeventhNote;

            // テンションのマーク色
            MarkColorOfTensionNote = m_PreviousOption.MarkColorOfTensionNote;

            // その他のマーク色
            MarkColorOfOtherChordNotes = m_PreviousOption.MarkColorOfOtherChordNotes;

            // Drawn once after the image selection and all six colours are back, since none of the
            // setters above redraw the preview.
            UpdatePictureBoxPreviewChordOnKeyBoardImage();

            // 臨時記号の表記
            AccidentalMark = m_PreviousOption.AccidentalMark;

            // フラットの表記
            NotationOfFlat = m_PreviousOption.NotationOfFlat;

            // MIDI 出力デバイス
            MidiOutDeviceId = m_PreviousOption.MidiOutDeviceId;

            // MIDI ファイルを作成後、MIDI プレイヤーを起動する
            StartMidiPlayerAfterCreateSmf = m_PreviousOption.StartMidiPlayerAfterCreateSmf;

            // 音色
            GmProgramAtSettingsOfMidiOut = m_PreviousOption.GmProgramAtSettingsOfMidiOut;

            // 再生時間
            PlayTime = m_PreviousOption.PlayTime;

            // アルペジオの各音の再生時間
            PlayTimeOfEachSoundInArpeggio = m_PreviousOption.PlayTimeOfEachSoundInArpeggio;

            // ベロシティ
            Velocity = m_PreviousOption.Velocity;

            // 音域
            Range = m_PreviousOption.Range;

            // 挿入するコマンド - テンポの挿入可否
            InsertTempoCommand = m_PreviousOption.InsertTempoCommand;

            // 挿入するコマンド - テンポを挿入する値
            InsertTempo = m_PreviousOption.InsertTempo;

            // 挿入するコマンド - 音色の挿入可否
            InsertToneCommand = m_PreviousOption.InsertToneCommand;

            // 挿入するコマンド - 音色
            GmProgramAtGetChordSheet = m_PreviousOption.GmProgramAtGetChordSheet;

            // コードのフォント
            ChordFont = m_PreviousOption.ChordFont;

            // フォントカラー
            ChordFontColor = m_PreviousOption.ChordFontColor;

            // 楽譜の表示ツール
            DispScoreTool = m_PreviousOption.DispScoreTool;
        }

        /// <summary>
        /// Any result other than OK, including the Cancel button and the window's close box,
        /// restores the snapshot taken on Load; OK keeps the edits in the controls for the caller
        /// to read or save.
        /// </summary>
        private void OptionForm_FormClosing(object sender, FormClosingEventArgs formClosingEventArgs)
        {
            // ウィンドウが閉じられる際、フォームのプロパティ DialogResult が OK 以外だったら、 
            // 以下のメソッドは、プロパティ OptionChanged の値に依存せずに必ず実行されます。
            // オプションが変更されていない場合は、保存されてあるオプションを復元するだけです。
            if (this.DialogResult != DialogResult.OK)
            {
                // Puts every control back to the values captured when the dialog was loaded.
                RestorePreviousOptions();
            }
        }

        #endregion // #region "オプションフォーム OK / Cancel ボタンのイベントハンドール"

        #region "オプションフォーム 自動生成部分"

        /// <summary>
        /// Besides the designer container, disposes the six keyboard-image objects the form
        /// created, each only if it exists.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) components.Dispose();
                if (m_KeyBoardImageH16W4 != null) m_KeyBoardImageH16W4.Dispose();
                if (m_KeyBoardImageH16W5 != null) m_KeyBoardImageH16W5.Dispose();
                if (m_KeyBoardImageH16W6 != null) m_KeyBoardImageH16W6.Dispose();
                if (m_KeyBoardImageH24W4 != null) m_KeyBoardImageH24W4.Dispose();
                if (m_KeyBoardImageH24W5 != null) m_KeyBoardImageH24W5.Dispose();
                if (m_KeyBoardImageH24W6 != null) m_KeyBoardImageH24W6.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: builds every control and sets the defaults the other methods rely on,
        /// such as H24W6 selected, the initial button colours, tempo 74 within 1..1024, checked
        /// command boxes and a 0..127 trackbar. It wires the click, change, Load and FormClosing
        /// handlers and makes OK and Cancel the accept and cancel buttons with matching
        /// DialogResult values.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionForm));
            this.m_OkButton = new System.Windows.Forms.Button();
            this.m_CancelButton = new System.Windows.Forms.Button();
            this.m_OptionTabControl = new System.Windows.Forms.TabControl();
            this.m_TabPageGeneralSettings = new System.Windows.Forms.TabPage();
            this.m_GroupBoxFileHistory = new System.Windows.Forms.GroupBox();
            this.m_NumericUpDownNumOfFileHistory = new System.Windows.Forms.NumericUpDown();
            this.m_LabelNumOfFileHistory = new System.Windows.Forms.Label();
            this.m_ButtonClearFileHistory = new System.Windows.Forms.Button();
            this.m_GroupBoxInitialFont = new System.Windows.Forms.GroupBox();
            this.m_PanelInitialFont = new System.Windows.Forms.Panel();
            this.m_LabelInitialFontStyle = new System.Windows.Forms.Label();
            this.m_LabelInitialFontName = new System.Windows.Forms.Label();
            this.m_ButtonSetInitialFontColor = new ColorButtonClassLibrary.ColorButton();
            this.m_LabelInitialFontColor = new System.Windows.Forms.Label();
            this.m_LabelInitialFontTag = new System.Windows.Forms.Label();
            this.m_ButtonChangeInitialFont = new System.Windows.Forms.Button();
            this.m_GroupBoxWindowLayout = new System.Windows.Forms.GroupBox();
            this.m_ComboBoxDashStyleOfPaperWidth = new DashStyleComboBoxClassLibrary.DashStyleComboBox();
            this.m_ComboBoxDashStyleOfCenterLine = new DashStyleComboBoxClassLibrary.DashStyleComboBox();
            this.m_ComboBoxDashStyleOfRightMargin = new DashStyleComboBoxClassLibrary.DashStyleComboBox();
            this.m_ComboBoxDashStyleOfLeftMargin = new DashStyleComboBoxClassLibrary.DashStyleComboBox();
            this.m_ButtonSetBackColorOfChildForm = new ColorButtonClassLibrary.ColorButton();
            this.m_ButtonSetLineColorOfPaperWidth = new ColorButtonClassLibrary.ColorButton();
            this.m_ButtonSetCenterLineColor = new ColorButtonClassLibrary.ColorButton();
            this.m_ButtonSetLineColorOfRightMargin = new ColorButtonClassLibrary.ColorButton();
            this.m_ButtonSetLineColorOfLeftMargin = new ColorButtonClassLibrary.ColorButton();
            this.m_LabelBackColorOfChildForm = new System.Windows.Forms.Label();
            this.m_LabelLineOfPaperWidth = new System.Windows.Forms.Label();
            this.m_LabelCenterLine = new System.Windows.Forms.Label();
            this.m_LabelLineOfRightMargin = new System.Windows.Forms.Label();
            this.m_LabelLineOfLeftMargin = new System.Windows.Forms.Label();
            this.m_TabPageSettingsOfKeyBoardImage = new System.Windows.Forms.TabPage();
            this.m_GroupBoxMarkColorOfChordNotes = new System.Windows.Forms.GroupBox();
            this.m_LabelMarkColorOfOtherChordNotes = new System.Windows.Forms.Label();
            this.m_ButtonSetMarkColorOfOtherChordNotes = new ColorButtonClassLibrary.ColorButton();
            this.m_LabeMarkColorOfTensionNote = new System.Windows.Forms.Label();
            this.m_ButtonSetMarkColorOfTensionNote = new ColorButtonClassLibrary.ColorButton();
            this.m_LabelMarkColorOfSeventhNote = new System.Windows.Forms.Label();
            this.m_ButtonSetMarkColorOfSeventhNote = new ColorButtonClassLibrary.ColorButton();
            this.m_LabelSampleChordPreviewOnKeyBoardImage = new System.Windows.Forms.Label();
            this.m_LabelSampleTag = new System.Windows.Forms.Label();
            this.m_PictureBoxPreviewChordOnKeyBoardImage = new System.Windows.Forms.PictureBox();
            this.m_LabelMarkColorOfSixthNote = new System.Windows.Forms.Label();
            this.m_ButtonSetMarkColorOfSixthNote = new ColorButtonClassLibrary.ColorButton();
            this.m_LabelMarkColorOfSus4Note = new System.Windows.Forms.Label();
            this.m_ButtonSetMarkColorOfSus4Note = new ColorButtonClassLibrary.ColorButton();
            this.m_LabelMarkColorOfRootNote = new System.Windows.Forms.Label();
            this.m_ButtonSetMarkColorOfRootNote = new ColorButtonClassLibrary.ColorButton();
            this.m_GroupBoxKeyBoardImage = new System.Windows.Forms.GroupBox();
            this.m_LabelKeyBoardBitmapSizeW99H24 = new System.Windows.Forms.Label();
            this.m_LabelKeyBoardBitmapSizeW85H24 = new System.Windows.Forms.Label();
            this.m_LabelKeyBoardBitmapSizeW71H24 = new System.Windows.Forms.Label();
            this.m_LabelKeyBoardBitmapSizeW99H16 = new System.Windows.Forms.Label();
            this.m_LabelKeyBoardBitmapSizeW85H16 = new System.Windows.Forms.Label();
            this.m_LabelKeyBoardBitmapSizeW71H16 = new System.Windows.Forms.Label();
            this.m_LabelSelectKeyBoardImage = new System.Windows.Forms.Label();
            this.m_PictureBoxKeyBoardH24W6Bitmap = new SelectionPictureBoxClassLibrary.SelectionPictureBox();
            this.m_PictureBoxKeyBoardH24W5Bitmap = new SelectionPictureBoxClassLibrary.SelectionPictureBox();
            this.m_PictureBoxKeyBoardH24W4Bitmap = new SelectionPictureBoxClassLibrary.SelectionPictureBox();
            this.m_PictureBoxKeyBoardH16W6Bitmap = new SelectionPictureBoxClassLibrary.SelectionPictureBox();
            this.m_PictureBoxKeyBoardH16W5Bitmap = new SelectionPictureBoxClassLibrary.SelectionPictureBox();
            this.m_PictureBoxKeyBoardH16W4Bitmap = new SelectionPictureBoxClassLibrary.SelectionPictureBox();
            this.m_TabPageSettingsOfTranspose = new System.Windows.Forms.TabPage();
            this.m_GroupBoxNotationOfFlat = new System.Windows.Forms.GroupBox();
            this.m_TransposePictureBox = new System.Windows.Forms.PictureBox();
            this.m_LabelSelectAccidentalMark = new System.Windows.Forms.Label();
            this.m_ComboBoxAccidentalMark = new System.Windows.Forms.ComboBox();
            this.m_LabelAccidentalMark = new System.Windows.Forms.Label();
            this.m_LabelNotationOfFlat = new System.Windows.Forms.Label();
            this.m_ComboBoxNotationOfFlat = new System.Windows.Forms.ComboBox();
            this.m_TabPageSettingsOfMidiOut = new System.Windows.Forms.TabPage();
            this.m_CheckBoxStartMidiPlayerAfterCreateSmf = new System.Windows.Forms.CheckBox();
            this.m_GroupBoxPlayChord = new System.Windows.Forms.GroupBox();
            this.m_ButtonMoveRangeRight = new System.Windows.Forms.Button();
            this.m_ButtonMoveRangeLeft = new System.Windows.Forms.Button();
            this.m_ComboBoxPlayTimeOfEachSoundInArpeggio = new System.Windows.Forms.ComboBox();
            this.m_LabelPlayTimeOfEachSoundInArpeggio = new System.Windows.Forms.Label();
            this.m_RangeLabel = new System.Windows.Forms.Label();
            this.m_LabelMiddleC = new System.Windows.Forms.Label();
            this.m_RangePictureBox = new ListPictureBoxClassLibrary.ListPictureBox();
            this.m_VelocityLabel = new System.Windows.Forms.Label();
            this.m_VelocityTagLabel = new System.Windows.Forms.Label();
            this.m_VelocityTrackBar = new System.Windows.Forms.TrackBar();
            this.m_ComboBoxPlayTime = new System.Windows.Forms.ComboBox();
            this.m_LabelPlayTime = new System.Windows.Forms.Label();
            this.m_PlayPictureBox = new System.Windows.Forms.PictureBox();
            this.m_LabelGmProgram = new System.Windows.Forms.Label();
            this.m_ComboBoxGmProgramInTabPageSettingsOfMidiOut = new ComboBoxGmProgramClassLibrary.ComboBoxGmProgram();
            this.m_GroupBoxMidiOutDevice = new System.Windows.Forms.GroupBox();
            this.m_PictureBoxMidiOutDevice = new System.Windows.Forms.PictureBox();
            this.m_LabelMidiOutDevice = new System.Windows.Forms.Label();
            this.m_ComboBoxMidiOutDevice = new System.Windows.Forms.ComboBox();
            this.m_TabPageGetChordSheet = new System.Windows.Forms.TabPage();
            this.m_GroupBoxChordFont = new System.Windows.Forms.GroupBox();
            this.m_LabelChordFont = new System.Windows.Forms.Label();
            this.m_PanelChordFont = new System.Windows.Forms.Panel();
            this.m_LabelChordShowEffects = new System.Windows.Forms.Label();
            this.m_LabelChordFontStyle = new System.Windows.Forms.Label();
            this.m_LabelChordFontName = new System.Windows.Forms.Label();
            this.m_ButtonSetChordFontColor = new ColorButtonClassLibrary.ColorButton();
            this.m_LabelChordFontColorTag = new System.Windows.Forms.Label();
            this.m_LabelChordFontTag = new System.Windows.Forms.Label();
            this.m_ButtonChangeChordFont = new System.Windows.Forms.Button();
            this.m_GroupBoxInsertCommand = new System.Windows.Forms.GroupBox();
            this.m_LabelTempoRange = new System.Windows.Forms.Label();
            this.m_PictureBoxInsertCommand = new System.Windows.Forms.PictureBox();
            this.m_LabelInsertComand = new System.Windows.Forms.Label();
            this.m_CheckBoxInsertToneCommand = new System.Windows.Forms.CheckBox();
            this.m_CheckBoxInsertTempoCommand = new System.Windows.Forms.CheckBox();
            this.m_NumericUpDownInsertTempo = new System.Windows.Forms.NumericUpDown();
            this.m_ComboBoxGmProgramInTabPageGetChordSheet = new ComboBoxGmProgramClassLibrary.ComboBoxGmProgram();
            this.m_TabPageExternalTool = new System.Windows.Forms.TabPage();
            this.m_GroupBoxDispScore = new System.Windows.Forms.GroupBox();
            this.m_LinkLabelToHomePageOfMuseScore = new LinkLabelExClassLibrary.LinkLabelEx();
            this.m_ButtonInstallMuseScore = new System.Windows.Forms.Button();
            this.m_ButtonBrowseDispScoreTool = new System.Windows.Forms.Button();
            this.m_TextBoxDispScoreTool = new System.Windows.Forms.TextBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.m_LabelSetDispScoreTool = new System.Windows.Forms.Label();
            this.m_OptionTabControl.SuspendLayout();
            this.m_TabPageGeneralSettings.SuspendLayout();
            this.m_GroupBoxFileHistory.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_NumericUpDownNumOfFileHistory)).BeginInit();
            this.m_GroupBoxInitialFont.SuspendLayout();
            this.m_PanelInitialFont.SuspendLayout();
            this.m_GroupBoxWindowLayout.SuspendLayout();
            this.m_TabPageSettingsOfKeyBoardImage.SuspendLayout();
            this.m_GroupBoxMarkColorOfChordNotes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_PictureBoxPreviewChordOnKeyBoardImage)).BeginInit();
            this.m_GroupBoxKeyBoardImage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_PictureBoxKeyBoardH24W6Bitmap)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_PictureBoxKeyBoardH24W5Bitmap)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_PictureBoxKeyBoardH24W4Bitmap)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_PictureBoxKeyBoardH16W6Bitmap)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_PictureBoxKeyBoardH16W5Bitmap)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_PictureBoxKeyBoardH16W4Bitmap)).BeginInit();
            this.m_TabPageSettingsOfTranspose.SuspendLayout();
            this.m_GroupBoxNotationOfFlat.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_TransposePictureBox)).BeginInit();
            this.m_TabPageSettingsOfMidiOut.SuspendLayout();
            this.m_GroupBoxPlayChord.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_RangePictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_VelocityTrackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_PlayPictureBox)).BeginInit();
            this.m_GroupBoxMidiOutDevice.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_PictureBoxMidiOutDevice)).BeginInit();
            this.m_TabPageGetChordSheet.SuspendLayout();
            this.m_GroupBoxChordFont.SuspendLayout();
            this.m_PanelChordFont.SuspendLayout();
            this.m_GroupBoxInsertCommand.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_PictureBoxInsertCommand)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_NumericUpDownInsertTempo)).BeginInit();
            this.m_TabPageExternalTool.SuspendLayout();
            this.m_GroupBoxDispScore.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // m_OkButton
            // 
            this.m_OkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_OkButton.Location = new System.Drawing.Point(351, 477);
            this.m_OkButton.Name = "m_OkButton";
            this.m_OkButton.Size = new System.Drawing.Size(100, 22);
            this.m_OkButton.TabIndex = 1;
            this.m_OkButton.Text = "OK";
            this.m_OkButton.UseVisualStyleBackColor = true;
            // 
            // m_CancelButton
            // 
            this.m_CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_CancelButton.Location = new System.Drawing.Point(455, 477);
            this.m_CancelButton.Name = "m_CancelButton";
            this.m_CancelButton.Size = new System.Drawing.Size(100, 22);
            this.m_CancelButton.TabIndex = 2;
            this.m_CancelButton.Text = "キャンセル";
            this.m_CancelButton.UseVisualStyleBackColor = true;
            // 
            // m_OptionTabControl
            // 
            this.m_OptionTabControl.Controls.Add(this.m_TabPageGeneralSettings);
            this.m_OptionTabControl.Controls.Add(this.m_TabPageSettingsOfKeyBoardImage);
            this.m_OptionTabControl.Controls.Add(this.m_TabPageSettingsOfTranspose);
            this.m_OptionTabControl.Controls.Add(this.m_TabPageSettingsOfMidiOut);
            this.m_OptionTabControl.Controls.Add(this.m_TabPageGetChordSheet);
            this.m_OptionTabControl.Controls.Add(this.m_TabPageExternalTool);
            this.m_OptionTabControl.Location = new System.Drawing.Point(12, 10);
            this.m_OptionTabControl.Name = "m_OptionTabControl";
            this.m_OptionTabControl.SelectedIndex = 0;
            this.m_OptionTabControl.Size = new System.Drawing.Size(544, 458);
            this.m_OptionTabControl.TabIndex = 0;
            // 
            // m_TabPageGeneralSettings
            // 
            this.m_TabPageGeneralSettings.Controls.Add(this.m_GroupBoxFileHistory);
            this.m_TabPageGeneralSettings.Controls.Add(this.m_GroupBoxInitialFont);
            this.m_TabPageGeneralSettings.Controls.Add(this.m_GroupBoxWindowLayout);
            this.m_TabPageGeneralSettings.Location = new System.Drawing.Point(4, 22);
            this.m_TabPageGeneralSettings.Name = "m_TabPageGeneralSettings";
            this.m_TabPageGeneralSettings.Padding = new System.Windows.Forms.Padding(3);
            this.m_TabPageGeneralSettings.Size = new System.Drawing.Size(536, 432);
            this.m_TabPageGeneralSettings.TabIndex = 0;
            this.m_TabPageGeneralSettings.Text = "全般";
            this.m_TabPageGeneralSettings.UseVisualStyleBackColor = true;
            // 
            // m_GroupBoxFileHistory
            // 
            this.m_GroupBoxFileHistory.Controls.Add(this.m_NumericUpDownNumOfFileHistory);
            this.m_GroupBoxFileHistory.Controls.Add(this.m_LabelNumOfFileHistory);
            this.m_GroupBoxFileHistory.Controls.Add(this.m_ButtonClearFileHistory);
            this.m_GroupBoxFileHistory.Location = new System.Drawing.Point(12, 294);
            this.m_GroupBoxFileHistory.Name = "m_GroupBoxFileHistory";
            this.m_GroupBoxFileHistory.Size = new System.Drawing.Size(512, 72);
            this.m_GroupBoxFileHistory.TabIndex = 5;
            this.m_GroupBoxFileHistory.TabStop = false;
            this.m_GroupBoxFileHistory.Text = "最近使ったファイル";
            // 
            // m_NumericUpDownNumOfFileHistory
            // 
            this.m_NumericUpDownNumOfFileHistory.Location = new System.Drawing.Point(164, 28);
            this.m_NumericUpDownNumOfFileHistory.Maximum = new decimal(new int[] {
            16,
            0,
            0,
            0});
            this.m_NumericUpDownNumOfFileHistory.Name = "m_NumericUpDownNumOfFileHistory";
            this.m_NumericUpDownNumOfFileHistory.Size = new System.Drawing.Size(80, 19);
            this.m_NumericUpDownNumOfFileHistory.TabIndex = 1;
            // 
            // m_LabelNumOfFileHistory
            // 
            this.m_LabelNumOfFileHistory.Location = new System.Drawing.Point(24, 32);
            this.m_LabelNumOfFileHistory.Name = "m_LabelNumOfFileHistory";
            this.m_LabelNumOfFileHistory.Size = new System.Drawing.Size(136, 12);
            this.m_LabelNumOfFileHistory.TabIndex = 0;
            this.m_LabelNumOfFileHistory.Text = "履歴に残すファイル数(&H)：";
            // 
            // m_ButtonClearFileHistory
            // 
            this.m_ButtonClearFileHistory.Location = new System.Drawing.Point(382, 26);
            this.m_ButtonClearFileHistory.Name = "m_ButtonClearFileHistory";
            this.m_ButtonClearFileHistory.Size = new System.Drawing.Size(100, 22);
            this.m_ButtonClearFileHistory.TabIndex = 2;
            this.m_ButtonClearFileHistory.Text = "クリア";
            this.m_ButtonClearFileHistory.UseVisualStyleBackColor = true;
            this.m_ButtonClearFileHistory.Click += new System.EventHandler(this.ButtonClearFileHistory_Click);
            // 
            // m_GroupBoxInitialFont
            // 
            this.m_GroupBoxInitialFont.Controls.Add(this.m_PanelInitialFont);
            this.m_GroupBoxInitialFont.Controls.Add(this.m_ButtonSetInitialFontColor);
            this.m_GroupBoxInitialFont.Controls.Add(this.m_LabelInitialFontColor);
            this.m_GroupBoxInitialFont.Controls.Add(this.m_LabelInitialFontTag);
            this.m_GroupBoxInitialFont.Controls.Add(this.m_ButtonChangeInitialFont);
            this.m_GroupBoxInitialFont.Location = new System.Drawing.Point(12, 190);
            this.m_GroupBoxInitialFont.Name = "m_GroupBoxInitialFont";
            this.m_GroupBoxInitialFont.Size = new System.Drawing.Size(512, 92);
            this.m_GroupBoxInitialFont.TabIndex = 4;
            this.m_GroupBoxInitialFont.TabStop = false;
            this.m_GroupBoxInitialFont.Text = "初期フォント";
            // 
            // m_PanelInitialFont
            // 
            this.m_PanelInitialFont.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_PanelInitialFont.Controls.Add(this.m_LabelInitialFontStyle);
            this.m_PanelInitialFont.Controls.Add(this.m_LabelInitialFontName);
            this.m_PanelInitialFont.Location = new System.Drawing.Point(242, 20);
            this.m_PanelInitialFont.Name = "m_PanelInitialFont";
            this.m_PanelInitialFont.Size = new System.Drawing.Size(248, 52);
            this.m_PanelInitialFont.TabIndex = 2;
            // 
            // m_LabelInitialFontStyle
            // 
            this.m_LabelInitialFontStyle.AutoEllipsis = true;
            this.m_LabelInitialFontStyle.Location = new System.Drawing.Point(4, 18);
            this.m_LabelInitialFontStyle.Name = "m_LabelInitialFontStyle";
            this.m_LabelInitialFontStyle.Size = new System.Drawing.Size(236, 12);
            this.m_LabelInitialFontStyle.TabIndex = 1;
            this.m_LabelInitialFontStyle.Text = "\"太字、斜体\"";
            // 
            // m_LabelInitialFontName
            // 
            this.m_LabelInitialFontName.AutoEllipsis = true;
            this.m_LabelInitialFontName.Location = new System.Drawing.Point(4, 4);
            this.m_LabelInitialFontName.Name = "m_LabelInitialFontName";
            this.m_LabelInitialFontName.Size = new System.Drawing.Size(236, 12);
            this.m_LabelInitialFontName.TabIndex = 0;
            this.m_LabelInitialFontName.Text = "\"ＭＳ ゴシック、9pt\"";
            // 
            // m_ButtonSetInitialFontColor
            // 
            this.m_ButtonSetInitialFontColor.Blue = 0;
            this.m_ButtonSetInitialFontColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_ButtonSetInitialFontColor.Green = 0;
            this.m_ButtonSetInitialFontColor.Location = new System.Drawing.Point(120, 48);
            this.m_ButtonSetInitialFontColor.Name = "m_ButtonSetInitialFontColor";
            this.m_ButtonSetInitialFontColor.Red = 0;
            this.m_ButtonSetInitialFontColor.Size = new System.Drawing.Size(100, 22);
            this.m_ButtonSetInitialFontColor.TabIndex = 4;
            this.m_ButtonSetInitialFontColor.UseVisualStyleBackColor = true;
            // 
            // m_LabelInitialFontColor
            // 
            this.m_LabelInitialFontColor.Location = new System.Drawing.Point(24, 54);
            this.m_LabelInitialFontColor.Name = "m_LabelInitialFontColor";
            this.m_LabelInitialFontColor.Size = new System.Drawing.Size(92, 12);
            this.m_LabelInitialFontColor.TabIndex = 3;
            this.m_LabelInitialFontColor.Text = "フォントカラー(&N)：";
            // 
            // m_LabelInitialFontTag
            // 
            this.m_LabelInitialFontTag.Location = new System.Drawing.Point(24, 28);
            this.m_LabelInitialFontTag.Name = "m_LabelInitialFontTag";
            this.m_LabelInitialFontTag.Size = new System.Drawing.Size(92, 12);
            this.m_LabelInitialFontTag.TabIndex = 0;
            this.m_LabelInitialFontTag.Text = "フォント(&F)：";
            // 
            // m_ButtonChangeInitialFont
            // 
            this.m_ButtonChangeInitialFont.Location = new System.Drawing.Point(120, 22);
            this.m_ButtonChangeInitialFont.Name = "m_ButtonChangeInitialFont";
            this.m_ButtonChangeInitialFont.Size = new System.Drawing.Size(100, 22);
            this.m_ButtonChangeInitialFont.TabIndex = 1;
            this.m_ButtonChangeInitialFont.Text = "変更";
            this.m_ButtonChangeInitialFont.UseVisualStyleBackColor = true;
            this.m_ButtonChangeInitialFont.Click += new System.EventHandler(this.ButtonChangeInitialFont_Click);
            // 
            // m_GroupBoxWindowLayout
            // 
            this.m_GroupBoxWindowLayout.Controls.Add(this.m_ComboBoxDashStyleOfPaperWidth);
            this.m_GroupBoxWindowLayout.Controls.Add(this.m_ComboBoxDashStyleOfCenterLine);
            this.m_GroupBoxWindowLayout.Controls.Add(this.m_ComboBoxDashStyleOfRightMargin);
            this.m_GroupBoxWindowLayout.Controls.Add(this.m_ComboBoxDashStyleOfLeftMargin);
            this.m_GroupBoxWindowLayout.Controls.Add(this.m_ButtonSetBackColorOfChildForm);
            this.m_GroupBoxWindowLayout.Controls.Add(this.m_ButtonSetLineColorOfPaperWidth);
            this.m_GroupBoxWindowLayout.Controls.Add(this.m_ButtonSetCenterLineColor);
            this.m_GroupBoxWindowLayout.Controls.Add(this.m_ButtonSetLineColorOfRightMargin);
            this.m_GroupBoxWindowLayout.Controls.Add(this.m_ButtonSetLineColorOfLeftMargin);
            this.m_GroupBoxWindowLayout.Controls.Add(this.m_LabelBackColorOfChildForm);
            this.m_GroupBoxWindowLayout.Controls.Add(this.m_LabelLineOfPaperWidth);
            this.m_GroupBoxWindowLayout.Controls.Add(this.m_LabelCenterLine);
            this.m_GroupBoxWindowLayout.Controls.Add(this.m_LabelLineOfRightMargin);
            this.m_GroupBoxWindowLayout.Controls.Add(this.m_LabelLineOfLeftMargin);
            this.m_GroupBoxWindowLayout.Location = new System.Drawing.Point(12, 12);
            this.m_GroupBoxWindowLayout.Name = "m_GroupBoxWindowLayout";
            this.m_GroupBoxWindowLayout.Size = new System.Drawing.Size(512, 166);
            this.m_GroupBoxWindowLayout.TabIndex = 3;
            this.m_GroupBoxWindowLayout.TabStop = false;
            this.m_GroupBoxWindowLayout.Text = "ウインドウレイアウト";
            // 
            // m_ComboBoxDashStyleOfPaperWidth
            // 
            this.m_ComboBoxDashStyleOfPaperWidth.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.m_ComboBoxDashStyleOfPaperWidth.DashStyleString = "Solid";
            this.m_ComboBoxDashStyleOfPaperWidth.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.m_ComboBoxDashStyleOfPaperWidth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_ComboBoxDashStyleOfPaperWidth.FormattingEnabled = true;
            this.m_ComboBoxDashStyleOfPaperWidth.Location = new System.Drawing.Point(294, 100);
            this.m_ComboBoxDashStyleOfPaperWidth.Name = "m_ComboBoxDashStyleOfPaperWidth";
            this.m_ComboBoxDashStyleOfPaperWidth.Size = new System.Drawing.Size(192, 20);
            this.m_ComboBoxDashStyleOfPaperWidth.TabIndex = 11;
            // 
            // m_ComboBoxDashStyleOfCenterLine
            // 
            this.m_ComboBoxDashStyleOfCenterLine.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
            this.m_ComboBoxDashStyleOfCenterLine.DashStyleString = "Dot";
            this.m_ComboBoxDashStyleOfCenterLine.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.m_ComboBoxDashStyleOfCenterLine.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_ComboBoxDashStyleOfCenterLine.FormattingEnabled = true;
            this.m_ComboBoxDashStyleOfCenterLine.Location = new System.Drawing.Point(294, 74);
            this.m_ComboBoxDashStyleOfCenterLine.Name = "m_ComboBoxDashStyleOfCenterLine";
            this.m_ComboBoxDashStyleOfCenterLine.Size = new System.Drawing.Size(192, 20);
            this.m_ComboBoxDashStyleOfCenterLine.TabIndex = 8;
            // 
            // m_ComboBoxDashStyleOfRightMargin
            // 
            this.m_ComboBoxDashStyleOfRightMargin.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
            this.m_ComboBoxDashStyleOfRightMargin.DashStyleString = "Dot";
            this.m_ComboBoxDashStyleOfRightMargin.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.m_ComboBoxDashStyleOfRightMargin.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_ComboBoxDashStyleOfRightMargin.FormattingEnabled = true;
            this.m_ComboBoxDashStyleOfRightMargin.Location = new System.Drawing.Point(294, 48);
            this.m_ComboBoxDashStyleOfRightMargin.Name = "m_ComboBoxDashStyleOfRightMargin";
            this.m_ComboBoxDashStyleOfRightMargin.Size = new System.Drawing.Size(192, 20);
            this.m_ComboBoxDashStyleOfRightMargin.TabIndex = 5;
            // 
            // m_ComboBoxDashStyleOfLeftMargin
            // 
            this.m_ComboBoxDashStyleOfLeftMargin.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
            this.m_ComboBoxDashStyleOfLeftMargin.DashStyleString = "Dot";
            this.m_ComboBoxDashStyleOfLeftMargin.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.m_ComboBoxDashStyleOfLeftMargin.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_ComboBoxDashStyleOfLeftMargin.FormattingEnabled = true;
            this.m_ComboBoxDashStyleOfLeftMargin.Location = new System.Drawing.Point(294, 22);
            this.m_ComboBoxDashStyleOfLeftMargin.Name = "m_ComboBoxDashStyleOfLeftMargin";
            this.m_ComboBoxDashStyleOfLeftMargin.Size = new System.Drawing.Size(192, 20);
            this.m_ComboBoxDashStyleOfLeftMargin.TabIndex = 2;
            // 
            // m_ButtonSetBackColorOfChildForm
            // 
            this.m_ButtonSetBackColorOfChildForm.Blue = 255;
            this.m_ButtonSetBackColorOfChildForm.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.m_ButtonSetBackColorOfChildForm.Green = 255;
            this.m_ButtonSetBackColorOfChildForm.Location = new System.Drawing.Point(166, 126);
            this.m_ButtonSetBackColorOfChildForm.Name = "m_ButtonSetBackColorOfChildForm";
            this.m_ButtonSetBackColorOfChildForm.Red = 255;
            this.m_ButtonSetBackColorOfChildForm.Size = new System.Drawing.Size(100, 22);
            this.m_ButtonSetBackColorOfChildForm.TabIndex = 13;
            this.m_ButtonSetBackColorOfChildForm.UseVisualStyleBackColor = true;
            this.m_ButtonSetBackColorOfChildForm.Visible = false;
            // 
            // m_ButtonSetLineColorOfPaperWidth
            // 
            this.m_ButtonSetLineColorOfPaperWidth.Blue = 0;
            this.m_ButtonSetLineColorOfPaperWidth.Color = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_ButtonSetLineColorOfPaperWidth.Green = 0;
            this.m_ButtonSetLineColorOfPaperWidth.Location = new System.Drawing.Point(166, 100);
            this.m_ButtonSetLineColorOfPaperWidth.Name = "m_ButtonSetLineColorOfPaperWidth";
            this.m_ButtonSetLineColorOfPaperWidth.Red = 139;
            this.m_ButtonSetLineColorOfPaperWidth.Size = new System.Drawing.Size(100, 22);
            this.m_ButtonSetLineColorOfPaperWidth.TabIndex = 10;
            this.m_ButtonSetLineColorOfPaperWidth.UseVisualStyleBackColor = true;
            // 
            // m_ButtonSetCenterLineColor
            // 
            this.m_ButtonSetCenterLineColor.Blue = 211;
            this.m_ButtonSetCenterLineColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(211)))), ((int)(((byte)(211)))), ((int)(((byte)(211)))));
            this.m_ButtonSetCenterLineColor.Green = 211;
            this.m_ButtonSetCenterLineColor.Location = new System.Drawing.Point(166, 74);
            this.m_ButtonSetCenterLineColor.Name = "m_ButtonSetCenterLineColor";
            this.m_ButtonSetCenterLineColor.Red = 211;
            this.m_ButtonSetCenterLineColor.Size = new System.Drawing.Size(100, 22);
            this.m_ButtonSetCenterLineColor.TabIndex = 7;
            this.m_ButtonSetCenterLineColor.UseVisualStyleBackColor = true;
            // 
            // m_ButtonSetLineColorOfRightMargin
            // 
            this.m_ButtonSetLineColorOfRightMargin.Blue = 255;
            this.m_ButtonSetLineColorOfRightMargin.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.m_ButtonSetLineColorOfRightMargin.Green = 128;
            this.m_ButtonSetLineColorOfRightMargin.Location = new System.Drawing.Point(166, 48);
            this.m_ButtonSetLineColorOfRightMargin.Name = "m_ButtonSetLineColorOfRightMargin";
            this.m_ButtonSetLineColorOfRightMargin.Red = 0;
            this.m_ButtonSetLineColorOfRightMargin.Size = new System.Drawing.Size(100, 22);
            this.m_ButtonSetLineColorOfRightMargin.TabIndex = 4;
            this.m_ButtonSetLineColorOfRightMargin.UseVisualStyleBackColor = true;
            // 
            // m_ButtonSetLineColorOfLeftMargin
            // 
            this.m_ButtonSetLineColorOfLeftMargin.Blue = 255;
            this.m_ButtonSetLineColorOfLeftMargin.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.m_ButtonSetLineColorOfLeftMargin.Green = 128;
            this.m_ButtonSetLineColorOfLeftMargin.Location = new System.Drawing.Point(166, 22);
            this.m_ButtonSetLineColorOfLeftMargin.Name = "m_ButtonSetLineColorOfLeftMargin";
            this.m_ButtonSetLineColorOfLeftMargin.Red = 0;
            this.m_ButtonSetLineColorOfLeftMargin.Size = new System.Drawing.Size(100, 22);
            this.m_ButtonSetLineColorOfLeftMargin.TabIndex = 1;
            this.m_ButtonSetLineColorOfLeftMargin.UseVisualStyleBackColor = true;
            // 
            // m_LabelBackColorOfChildForm
            // 
            this.m_LabelBackColorOfChildForm.Location = new System.Drawing.Point(24, 132);
            this.m_LabelBackColorOfChildForm.Name = "m_LabelBackColorOfChildForm";
            this.m_LabelBackColorOfChildForm.Size = new System.Drawing.Size(138, 12);
            this.m_LabelBackColorOfChildForm.TabIndex = 12;
            this.m_LabelBackColorOfChildForm.Text = "背景色(&B)：";
            this.m_LabelBackColorOfChildForm.Visible = false;
            // 
            // m_LabelLineOfPaperWidth
            // 
            this.m_LabelLineOfPaperWidth.Location = new System.Drawing.Point(24, 106);
            this.m_LabelLineOfPaperWidth.Name = "m_LabelLineOfPaperWidth";
            this.m_LabelLineOfPaperWidth.Size = new System.Drawing.Size(138, 12);
            this.m_LabelLineOfPaperWidth.TabIndex = 9;
            this.m_LabelLineOfPaperWidth.Text = "用紙幅の境界線(&W)：";
            // 
            // m_LabelCenterLine
            // 
            this.m_LabelCenterLine.Location = new System.Drawing.Point(24, 80);
            this.m_LabelCenterLine.Name = "m_LabelCenterLine";
            this.m_LabelCenterLine.Size = new System.Drawing.Size(138, 12);
            this.m_LabelCenterLine.TabIndex = 6;
            this.m_LabelCenterLine.Text = "センターライン(&C)：";
            // 
            // m_LabelLineOfRightMargin
            // 
            this.m_LabelLineOfRightMargin.Location = new System.Drawing.Point(24, 54);
            this.m_LabelLineOfRightMargin.Name = "m_LabelLineOfRightMargin";
            this.m_LabelLineOfRightMargin.Size = new System.Drawing.Size(138, 12);
            this.m_LabelLineOfRightMargin.TabIndex = 3;
            this.m_LabelLineOfRightMargin.Text = "右マージンの境界線(&R)：";
            // 
            // m_LabelLineOfLeftMargin
            // 
            this.m_LabelLineOfLeftMargin.Location = new System.Drawing.Point(24, 28);
            this.m_LabelLineOfLeftMargin.Name = "m_LabelLineOfLeftMargin";
            this.m_LabelLineOfLeftMargin.Size = new System.Drawing.Size(138, 12);
            this.m_LabelLineOfLeftMargin.TabIndex = 0;
            this.m_LabelLineOfLeftMargin.Text = "左マージンの境界線(&L)：";
            // 
            // m_TabPageSettingsOfKeyBoardImage
            // 
            this.m_TabPageSettingsOfKeyBoardImage.Controls.Add(this.m_GroupBoxMarkColorOfChordNotes);
            this.m_TabPageSettingsOfKeyBoardImage.Controls.Add(this.m_GroupBoxKeyBoardImage);
            this.m_TabPageSettingsOfKeyBoardImage.Location = new System.Drawing.Point(4, 22);
            this.m_TabPageSettingsOfKeyBoardImage.Name = "m_TabPageSettingsOfKeyBoardImage";
            this.m_TabPageSettingsOfKeyBoardImage.Padding = new System.Windows.Forms.Padding(3);
            this.m_TabPageSettingsOfKeyBoardImage.Size = new System.Drawing.Size(536, 432);
            this.m_TabPageSettingsOfKeyBoardImage.TabIndex = 1;
            this.m_TabPageSettingsOfKeyBoardImage.Text = "鍵盤イメージ";
            this.m_TabPageSettingsOfKeyBoardImage.UseVisualStyleBackColor = true;
            // 
            // m_GroupBoxMarkColorOfChordNotes
            // 
            this.m_GroupBoxMarkColorOfChordNotes.Controls.Add(this.m_LabelMarkColorOfOtherChordNotes);
            this.m_GroupBoxMarkColorOfChordNotes.Controls.Add(this.m_ButtonSetMarkColorOfOtherChordNotes);
            this.m_GroupBoxMarkColorOfChordNotes.Controls.Add(this.m_LabeMarkColorOfTensionNote);
            this.m_GroupBoxMarkColorOfChordNotes.Controls.Add(this.m_ButtonSetMarkColorOfTensionNote);
            this.m_GroupBoxMarkColorOfChordNotes.Controls.Add(this.m_LabelMarkColorOfSeventhNote);
            this.m_GroupBoxMarkColorOfChordNotes.Controls.Add(this.m_ButtonSetMarkColorOfSeventhNote);
            this.m_GroupBoxMarkColorOfChordNotes.Controls.Add(this.m_LabelSampleChordPreviewOnKeyBoardImage);
            this.m_GroupBoxMarkColorOfChordNotes.Controls.Add(this.m_LabelSampleTag);
            this.m_GroupBoxMarkColorOfChordNotes.Controls.Add(this.m_PictureBoxPreviewChordOnKeyBoardImage);
            this.m_GroupBoxMarkColorOfChordNotes.Controls.Add(this.m_LabelMarkColorOfSixthNote);
            this.m_GroupBoxMarkColorOfChordNotes.Controls.Add(this.m_ButtonSetMarkColorOfSixthNote);
            this.m_GroupBoxMarkColorOfChordNotes.Controls.Add(this.m_LabelMarkColorOfSus4Note);
            this.m_GroupBoxMarkColorOfChordNotes.Controls.Add(this.m_ButtonSetMarkColorOfSus4Note);
            this.m_GroupBoxMarkColorOfChordNotes.Controls.Add(this.m_LabelMarkColorOfRootNote);
            this.m_GroupBoxMarkColorOfChordNotes.Controls.Add(this.m_ButtonSetMarkColorOfRootNote);
            this.m_GroupBoxMarkColorOfChordNotes.Location = new System.Drawing.Point(12, 256);
            this.m_GroupBoxMarkColorOfChordNotes.Name = "m_GroupBoxMarkColorOfChordNotes";
            this.m_GroupBoxMarkColorOfChordNotes.Size = new System.Drawing.Size(512, 122);
            this.m_GroupBoxMarkColorOfChordNotes.TabIndex = 1;
            this.m_GroupBoxMarkColorOfChordNotes.TabStop = false;
            this.m_GroupBoxMarkColorOfChordNotes.Text = "コード構成音のマーク色";
            // 
            // m_LabelMarkColorOfOtherChordNotes
            // 
            this.m_LabelMarkColorOfOtherChordNotes.Location = new System.Drawing.Point(176, 58);
            this.m_LabelMarkColorOfOtherChordNotes.Name = "m_LabelMarkColorOfOtherChordNotes";
            this.m_LabelMarkColorOfOtherChordNotes.Size = new System.Drawing.Size(60, 12);
            this.m_LabelMarkColorOfOtherChordNotes.TabIndex = 10;
            this.m_LabelMarkColorOfOtherChordNotes.Text = "その他(&E)：";
            // 
            // m_ButtonSetMarkColorOfOtherChordNotes
            // 
            this.m_ButtonSetMarkColorOfOtherChordNotes.Blue = 0;
            this.m_ButtonSetMarkColorOfOtherChordNotes.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.m_ButtonSetMarkColorOfOtherChordNotes.Green = 128;
            this.m_ButtonSetMarkColorOfOtherChordNotes.Location = new System.Drawing.Point(240, 52);
            this.m_ButtonSetMarkColorOfOtherChordNotes.Name = "m_ButtonSetMarkColorOfOtherChordNotes";
            this.m_ButtonSetMarkColorOfOtherChordNotes.Red = 255;
            this.m_ButtonSetMarkColorOfOtherChordNotes.Size = new System.Drawing.Size(48, 22);
            this.m_ButtonSetMarkColorOfOtherChordNotes.TabIndex = 11;
            this.m_ButtonSetMarkColorOfOtherChordNotes.UseVisualStyleBackColor = true;
            this.m_ButtonSetMarkColorOfOtherChordNotes.Click += new System.EventHandler(this.ButtonSetMarkColorOfOtherChordNotes_Click);
            // 
            // m_LabeMarkColorOfTensionNote
            // 
            this.m_LabeMarkColorOfTensionNote.Location = new System.Drawing.Point(176, 58);
            this.m_LabeMarkColorOfTensionNote.Name = "m_LabeMarkColorOfTensionNote";
            this.m_LabeMarkColorOfTensionNote.Size = new System.Drawing.Size(70, 12);
            this.m_LabeMarkColorOfTensionNote.TabIndex = 8;
            this.m_LabeMarkColorOfTensionNote.Text = "テンション(&T)：";
            this.m_LabeMarkColorOfTensionNote.Visible = false;
            // 
            // m_ButtonSetMarkColorOfTensionNote
            // 
            this.m_ButtonSetMarkColorOfTensionNote.Blue = 255;
            this.m_ButtonSetMarkColorOfTensionNote.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.m_ButtonSetMarkColorOfTensionNote.Green = 128;
            this.m_ButtonSetMarkColorOfTensionNote.Location = new System.Drawing.Point(248, 52);
            this.m_ButtonSetMarkColorOfTensionNote.Name = "m_ButtonSetMarkColorOfTensionNote";
            this.m_ButtonSetMarkColorOfTensionNote.Red = 0;
            this.m_ButtonSetMarkColorOfTensionNote.Size = new System.Drawing.Size(48, 22);
            this.m_ButtonSetMarkColorOfTensionNote.TabIndex = 9;
            this.m_ButtonSetMarkColorOfTensionNote.UseVisualStyleBackColor = true;
            this.m_ButtonSetMarkColorOfTensionNote.Visible = false;
            this.m_ButtonSetMarkColorOfTensionNote.Click += new System.EventHandler(this.ButtonSetMarkColorOfTensionNote_Click);
            // 
            // m_LabelMarkColorOfSeventhNote
            // 
            this.m_LabelMarkColorOfSeventhNote.Location = new System.Drawing.Point(176, 32);
            this.m_LabelMarkColorOfSeventhNote.Name = "m_LabelMarkColorOfSeventhNote";
            this.m_LabelMarkColorOfSeventhNote.Size = new System.Drawing.Size(48, 12);
            this.m_LabelMarkColorOfSeventhNote.TabIndex = 6;
            this.m_LabelMarkColorOfSeventhNote.Text = "7th(&V)：";
            // 
            // m_ButtonSetMarkColorOfSeventhNote
            // 
            this.m_ButtonSetMarkColorOfSeventhNote.Blue = 0;
            this.m_ButtonSetMarkColorOfSeventhNote.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(0)))));
            this.m_ButtonSetMarkColorOfSeventhNote.Green = 255;
            this.m_ButtonSetMarkColorOfSeventhNote.Location = new System.Drawing.Point(240, 26);
            this.m_ButtonSetMarkColorOfSeventhNote.Name = "m_ButtonSetMarkColorOfSeventhNote";
            this.m_ButtonSetMarkColorOfSeventhNote.Red = 0;
            this.m_ButtonSetMarkColorOfSeventhNote.Size = new System.Drawing.Size(48, 22);
            this.m_ButtonSetMarkColorOfSeventhNote.TabIndex = 7;
            this.m_ButtonSetMarkColorOfSeventhNote.UseVisualStyleBackColor = true;
            this.m_ButtonSetMarkColorOfSeventhNote.Click += new System.EventHandler(this.ButtonSetMarkColorOfSeventhNote_Click);
            // 
            // m_LabelSampleChordPreviewOnKeyBoardImage
            // 
            this.m_LabelSampleChordPreviewOnKeyBoardImage.AutoSize = true;
            this.m_LabelSampleChordPreviewOnKeyBoardImage.Location = new System.Drawing.Point(392, 26);
            this.m_LabelSampleChordPreviewOnKeyBoardImage.Name = "m_LabelSampleChordPreviewOnKeyBoardImage";
            this.m_LabelSampleChordPreviewOnKeyBoardImage.Size = new System.Drawing.Size(43, 12);
            this.m_LabelSampleChordPreviewOnKeyBoardImage.TabIndex = 13;
            this.m_LabelSampleChordPreviewOnKeyBoardImage.Text = "C7sus4";
            // 
            // m_LabelSampleTag
            // 
            this.m_LabelSampleTag.AutoSize = true;
            this.m_LabelSampleTag.Location = new System.Drawing.Point(340, 26);
            this.m_LabelSampleTag.Name = "m_LabelSampleTag";
            this.m_LabelSampleTag.Size = new System.Drawing.Size(51, 12);
            this.m_LabelSampleTag.TabIndex = 12;
            this.m_LabelSampleTag.Text = "表示例 ：";
            // 
            // m_PictureBoxPreviewChordOnKeyBoardImage
            // 
            this.m_PictureBoxPreviewChordOnKeyBoardImage.BackColor = System.Drawing.Color.White;
            this.m_PictureBoxPreviewChordOnKeyBoardImage.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_PictureBoxPreviewChordOnKeyBoardImage.Location = new System.Drawing.Point(340, 42);
            this.m_PictureBoxPreviewChordOnKeyBoardImage.Name = "m_PictureBoxPreviewChordOnKeyBoardImage";
            this.m_PictureBoxPreviewChordOnKeyBoardImage.Size = new System.Drawing.Size(136, 54);
            this.m_PictureBoxPreviewChordOnKeyBoardImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.m_PictureBoxPreviewChordOnKeyBoardImage.TabIndex = 6;
            this.m_PictureBoxPreviewChordOnKeyBoardImage.TabStop = false;
            // 
            // m_LabelMarkColorOfSixthNote
            // 
            this.m_LabelMarkColorOfSixthNote.Location = new System.Drawing.Point(40, 84);
            this.m_LabelMarkColorOfSixthNote.Name = "m_LabelMarkColorOfSixthNote";
            this.m_LabelMarkColorOfSixthNote.Size = new System.Drawing.Size(58, 12);
            this.m_LabelMarkColorOfSixthNote.TabIndex = 4;
            this.m_LabelMarkColorOfSixthNote.Text = "6th(&X)：";
            this.m_LabelMarkColorOfSixthNote.Visible = false;
            // 
            // m_ButtonSetMarkColorOfSixthNote
            // 
            this.m_ButtonSetMarkColorOfSixthNote.Blue = 255;
            this.m_ButtonSetMarkColorOfSixthNote.Color = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.m_ButtonSetMarkColorOfSixthNote.Green = 128;
            this.m_ButtonSetMarkColorOfSixthNote.Location = new System.Drawing.Point(100, 78);
            this.m_ButtonSetMarkColorOfSixthNote.Name = "m_ButtonSetMarkColorOfSixthNote";
            this.m_ButtonSetMarkColorOfSixthNote.Red = 128;
            this.m_ButtonSetMarkColorOfSixthNote.Size = new System.Drawing.Size(48, 22);
            this.m_ButtonSetMarkColorOfSixthNote.TabIndex = 5;
            this.m_ButtonSetMarkColorOfSixthNote.UseVisualStyleBackColor = true;
            this.m_ButtonSetMarkColorOfSixthNote.Visible = false;
            this.m_ButtonSetMarkColorOfSixthNote.Click += new System.EventHandler(this.ButtonSetMarkColorOfSixthNote_Click);
            // 
            // m_LabelMarkColorOfSus4Note
            // 
            this.m_LabelMarkColorOfSus4Note.Location = new System.Drawing.Point(40, 58);
            this.m_LabelMarkColorOfSus4Note.Name = "m_LabelMarkColorOfSus4Note";
            this.m_LabelMarkColorOfSus4Note.Size = new System.Drawing.Size(58, 12);
            this.m_LabelMarkColorOfSus4Note.TabIndex = 2;
            this.m_LabelMarkColorOfSus4Note.Text = "sus4(&F)：";
            // 
            // m_ButtonSetMarkColorOfSus4Note
            // 
            this.m_ButtonSetMarkColorOfSus4Note.Blue = 255;
            this.m_ButtonSetMarkColorOfSus4Note.Color = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.m_ButtonSetMarkColorOfSus4Note.Green = 128;
            this.m_ButtonSetMarkColorOfSus4Note.Location = new System.Drawing.Point(100, 52);
            this.m_ButtonSetMarkColorOfSus4Note.Name = "m_ButtonSetMarkColorOfSus4Note";
            this.m_ButtonSetMarkColorOfSus4Note.Red = 128;
            this.m_ButtonSetMarkColorOfSus4Note.Size = new System.Drawing.Size(48, 22);
            this.m_ButtonSetMarkColorOfSus4Note.TabIndex = 3;
            this.m_ButtonSetMarkColorOfSus4Note.UseVisualStyleBackColor = true;
            this.m_ButtonSetMarkColorOfSus4Note.Click += new System.EventHandler(this.ButtonSetMarkColorOfSus4Note_Click);
            // 
            // m_LabelMarkColorOfRootNote
            // 
            this.m_LabelMarkColorOfRootNote.Location = new System.Drawing.Point(40, 32);
            this.m_LabelMarkColorOfRootNote.Name = "m_LabelMarkColorOfRootNote";
            this.m_LabelMarkColorOfRootNote.Size = new System.Drawing.Size(58, 12);
            this.m_LabelMarkColorOfRootNote.TabIndex = 0;
            this.m_LabelMarkColorOfRootNote.Text = "ルート(&R)：";
            // 
            // m_ButtonSetMarkColorOfRootNote
            // 
            this.m_ButtonSetMarkColorOfRootNote.Blue = 0;
            this.m_ButtonSetMarkColorOfRootNote.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_ButtonSetMarkColorOfRootNote.Green = 0;
            this.m_ButtonSetMarkColorOfRootNote.Location = new System.Drawing.Point(100, 26);
            this.m_ButtonSetMarkColorOfRootNote.Name = "m_ButtonSetMarkColorOfRootNote";
            this.m_ButtonSetMarkColorOfRootNote.Red = 255;
            this.m_ButtonSetMarkColorOfRootNote.Size = new System.Drawing.Size(48, 22);
            this.m_ButtonSetMarkColorOfRootNote.TabIndex = 1;
            this.m_ButtonSetMarkColorOfRootNote.UseVisualStyleBackColor = true;
            this.m_ButtonSetMarkColorOfRootNote.Click += new System.EventHandler(this.ButtonSetMarkColorOfRootNote_Click);
            // 
            // m_GroupBoxKeyBoardImage
            // 
            this.m_GroupBoxKeyBoardImage.Controls.Add(this.m_LabelKeyBoardBitmapSizeW99H24);
            this.m_GroupBoxKeyBoardImage.Controls.Add(this.m_LabelKeyBoardBitmapSizeW85H24);
            this.m_GroupBoxKeyBoardImage.Controls.Add(this.m_LabelKeyBoardBitmapSizeW71H24);
            this.m_GroupBoxKeyBoardImage.Controls.Add(this.m_LabelKeyBoardBitmapSizeW99H16);
            this.m_GroupBoxKeyBoardImage.Controls.Add(this.m_LabelKeyBoardBitmapSizeW85H16);
            this.m_GroupBoxKeyBoardImage.Controls.Add(this.m_LabelKeyBoardBitmapSizeW71H16);
            this.m_GroupBoxKeyBoardImage.Controls.Add(this.m_LabelSelectKeyBoardImage);
            this.m_GroupBoxKeyBoardImage.Controls.Add(this.m_PictureBoxKeyBoardH24W6Bitmap);
            this.m_GroupBoxKeyBoardImage.Controls.Add(this.m_PictureBoxKeyBoardH24W5Bitmap);
            this.m_GroupBoxKeyBoardImage.Controls.Add(this.m_PictureBoxKeyBoardH24W4Bitmap);
            this.m_GroupBoxKeyBoardImage.Controls.Add(this.m_PictureBoxKeyBoardH16W6Bitmap);
            this.m_GroupBoxKeyBoardImage.Controls.Add(this.m_PictureBoxKeyBoardH16W5Bitmap);
            this.m_GroupBoxKeyBoardImage.Controls.Add(this.m_PictureBoxKeyBoardH16W4Bitmap);
            this.m_GroupBoxKeyBoardImage.Location = new System.Drawing.Point(12, 12);
            this.m_GroupBoxKeyBoardImage.Name = "m_GroupBoxKeyBoardImage";
            this.m_GroupBoxKeyBoardImage.Size = new System.Drawing.Size(512, 232);
            this.m_GroupBoxKeyBoardImage.TabIndex = 0;
            this.m_GroupBoxKeyBoardImage.TabStop = false;
            this.m_GroupBoxKeyBoardImage.Text = "鍵盤の画像";
            // 
            // m_LabelKeyBoardBitmapSizeW99H24
            // 
            this.m_LabelKeyBoardBitmapSizeW99H24.Location = new System.Drawing.Point(308, 196);
            this.m_LabelKeyBoardBitmapSizeW99H24.Name = "m_LabelKeyBoardBitmapSizeW99H24";
            this.m_LabelKeyBoardBitmapSizeW99H24.Size = new System.Drawing.Size(128, 12);
            this.m_LabelKeyBoardBitmapSizeW99H24.TabIndex = 6;
            this.m_LabelKeyBoardBitmapSizeW99H24.Text = "99×24 ピクセル";
            this.m_LabelKeyBoardBitmapSizeW99H24.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // m_LabelKeyBoardBitmapSizeW85H24
            // 
            this.m_LabelKeyBoardBitmapSizeW85H24.Location = new System.Drawing.Point(172, 196);
            this.m_LabelKeyBoardBitmapSizeW85H24.Name = "m_LabelKeyBoardBitmapSizeW85H24";
            this.m_LabelKeyBoardBitmapSizeW85H24.Size = new System.Drawing.Size(128, 12);
            this.m_LabelKeyBoardBitmapSizeW85H24.TabIndex = 5;
            this.m_LabelKeyBoardBitmapSizeW85H24.Text = "85×24 ピクセル";
            this.m_LabelKeyBoardBitmapSizeW85H24.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // m_LabelKeyBoardBitmapSizeW71H24
            // 
            this.m_LabelKeyBoardBitmapSizeW71H24.Location = new System.Drawing.Point(36, 196);
            this.m_LabelKeyBoardBitmapSizeW71H24.Name = "m_LabelKeyBoardBitmapSizeW71H24";
            this.m_LabelKeyBoardBitmapSizeW71H24.Size = new System.Drawing.Size(128, 12);
            this.m_LabelKeyBoardBitmapSizeW71H24.TabIndex = 4;
            this.m_LabelKeyBoardBitmapSizeW71H24.Text = "71×24 ピクセル";
            this.m_LabelKeyBoardBitmapSizeW71H24.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // m_LabelKeyBoardBitmapSizeW99H16
            // 
            this.m_LabelKeyBoardBitmapSizeW99H16.Location = new System.Drawing.Point(308, 112);
            this.m_LabelKeyBoardBitmapSizeW99H16.Name = "m_LabelKeyBoardBitmapSizeW99H16";
            this.m_LabelKeyBoardBitmapSizeW99H16.Size = new System.Drawing.Size(128, 12);
            this.m_LabelKeyBoardBitmapSizeW99H16.TabIndex = 3;
            this.m_LabelKeyBoardBitmapSizeW99H16.Text = "99×16 ピクセル";
            this.m_LabelKeyBoardBitmapSizeW99H16.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // m_LabelKeyBoardBitmapSizeW85H16
            // 
            this.m_LabelKeyBoardBitmapSizeW85H16.Location = new System.Drawing.Point(172, 112);
            this.m_LabelKeyBoardBitmapSizeW85H16.Name = "m_LabelKeyBoardBitmapSizeW85H16";
            this.m_LabelKeyBoardBitmapSizeW85H16.Size = new System.Drawing.Size(128, 12);
            this.m_LabelKeyBoardBitmapSizeW85H16.TabIndex = 2;
            this.m_LabelKeyBoardBitmapSizeW85H16.Text = "85×16 ピクセル";
            this.m_LabelKeyBoardBitmapSizeW85H16.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // m_LabelKeyBoardBitmapSizeW71H16
            // 
            this.m_LabelKeyBoardBitmapSizeW71H16.Location = new System.Drawing.Point(36, 112);
            this.m_LabelKeyBoardBitmapSizeW71H16.Name = "m_LabelKeyBoardBitmapSizeW71H16";
            this.m_LabelKeyBoardBitmapSizeW71H16.Size = new System.Drawing.Size(128, 12);
            this.m_LabelKeyBoardBitmapSizeW71H16.TabIndex = 1;
            this.m_LabelKeyBoardBitmapSizeW71H16.Text = "71×16 ピクセル";
            this.m_LabelKeyBoardBitmapSizeW71H16.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // m_LabelSelectKeyBoardImage
            // 
            this.m_LabelSelectKeyBoardImage.AutoSize = true;
            this.m_LabelSelectKeyBoardImage.Location = new System.Drawing.Point(36, 28);
            this.m_LabelSelectKeyBoardImage.Name = "m_LabelSelectKeyBoardImage";
            this.m_LabelSelectKeyBoardImage.Size = new System.Drawing.Size(175, 12);
            this.m_LabelSelectKeyBoardImage.TabIndex = 0;
            this.m_LabelSelectKeyBoardImage.Text = "挿入する鍵盤の画像を選択します。";
            // 
            // m_PictureBoxKeyBoardH24W6Bitmap
            // 
            this.m_PictureBoxKeyBoardH24W6Bitmap.BackColor = System.Drawing.Color.White;
            this.m_PictureBoxKeyBoardH24W6Bitmap.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_PictureBoxKeyBoardH24W6Bitmap.Image = ((System.Drawing.Image)(resources.GetObject("m_PictureBoxKeyBoardH24W6Bitmap.Image")));
            this.m_PictureBoxKeyBoardH24W6Bitmap.Location = new System.Drawing.Point(308, 136);
            this.m_PictureBoxKeyBoardH24W6Bitmap.Name = "m_PictureBoxKeyBoardH24W6Bitmap";
            this.m_PictureBoxKeyBoardH24W6Bitmap.Selected = true;
            this.m_PictureBoxKeyBoardH24W6Bitmap.SelectionLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.m_PictureBoxKeyBoardH24W6Bitmap.Size = new System.Drawing.Size(128, 54);
            this.m_PictureBoxKeyBoardH24W6Bitmap.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.m_PictureBoxKeyBoardH24W6Bitmap.TabIndex = 5;
            this.m_PictureBoxKeyBoardH24W6Bitmap.TabStop = false;
            this.m_PictureBoxKeyBoardH24W6Bitmap.Click += new System.EventHandler(this.PictureBoxKeyBoardBitmap_Click);
            // 
            // m_PictureBoxKeyBoardH24W5Bitmap
            // 
            this.m_PictureBoxKeyBoardH24W5Bitmap.BackColor = System.Drawing.Color.White;
            this.m_PictureBoxKeyBoardH24W5Bitmap.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_PictureBoxKeyBoardH24W5Bitmap.Image = ((System.Drawing.Image)(resources.GetObject("m_PictureBoxKeyBoardH24W5Bitmap.Image")));
            this.m_PictureBoxKeyBoardH24W5Bitmap.Location = new System.Drawing.Point(172, 136);
            this.m_PictureBoxKeyBoardH24W5Bitmap.Name = "m_PictureBoxKeyBoardH24W5Bitmap";
            this.m_PictureBoxKeyBoardH24W5Bitmap.Selected = false;
            this.m_PictureBoxKeyBoardH24W5Bitmap.SelectionLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.m_PictureBoxKeyBoardH24W5Bitmap.Size = new System.Drawing.Size(128, 54);
            this.m_PictureBoxKeyBoardH24W5Bitmap.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.m_PictureBoxKeyBoardH24W5Bitmap.TabIndex = 4;
            this.m_PictureBoxKeyBoardH24W5Bitmap.TabStop = false;
            this.m_PictureBoxKeyBoardH24W5Bitmap.Click += new System.EventHandler(this.PictureBoxKeyBoardBitmap_Click);
            // 
            // m_PictureBoxKeyBoardH24W4Bitmap
            // 
            this.m_PictureBoxKeyBoardH24W4Bitmap.BackColor = System.Drawing.Color.White;
            this.m_PictureBoxKeyBoardH24W4Bitmap.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_PictureBoxKeyBoardH24W4Bitmap.Image = ((System.Drawing.Image)(resources.GetObject("m_PictureBoxKeyBoardH24W4Bitmap.Image")));
            this.m_PictureBoxKeyBoardH24W4Bitmap.Location = new System.Drawing.Point(36, 136);
            this.m_PictureBoxKeyBoardH24W4Bitmap.Name = "m_PictureBoxKeyBoardH24W4Bitmap";
            this.m_PictureBoxKeyBoardH24W4Bitmap.Selected = false;
            this.m_PictureBoxKeyBoardH24W4Bitmap.SelectionLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.m_PictureBoxKeyBoardH24W4Bitmap.Size = new System.Drawing.Size(128, 54);
            this.m_PictureBoxKeyBoardH24W4Bitmap.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.m_PictureBoxKeyBoardH24W4Bitmap.TabIndex = 3;
            this.m_PictureBoxKeyBoardH24W4Bitmap.TabStop = false;
            this.m_PictureBoxKeyBoardH24W4Bitmap.Click += new System.EventHandler(this.PictureBoxKeyBoardBitmap_Click);
            // 
            // m_PictureBoxKeyBoardH16W6Bitmap
            // 
            this.m_PictureBoxKeyBoardH16W6Bitmap.BackColor = System.Drawing.Color.White;
            this.m_PictureBoxKeyBoardH16W6Bitmap.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_PictureBoxKeyBoardH16W6Bitmap.Image = ((System.Drawing.Image)(resources.GetObject("m_PictureBoxKeyBoardH16W6Bitmap.Image")));
            this.m_PictureBoxKeyBoardH16W6Bitmap.Location = new System.Drawing.Point(308, 52);
            this.m_PictureBoxKeyBoardH16W6Bitmap.Name = "m_PictureBoxKeyBoardH16W6Bitmap";
            this.m_PictureBoxKeyBoardH16W6Bitmap.Selected = false;
            this.m_PictureBoxKeyBoardH16W6Bitmap.SelectionLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.m_PictureBoxKeyBoardH16W6Bitmap.Size = new System.Drawing.Size(128, 54);
            this.m_PictureBoxKeyBoardH16W6Bitmap.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.m_PictureBoxKeyBoardH16W6Bitmap.TabIndex = 2;
            this.m_PictureBoxKeyBoardH16W6Bitmap.TabStop = false;
            this.m_PictureBoxKeyBoardH16W6Bitmap.Click += new System.EventHandler(this.PictureBoxKeyBoardBitmap_Click);
            // 
            // m_PictureBoxKeyBoardH16W5Bitmap
            // 
            this.m_PictureBoxKeyBoardH16W5Bitmap.BackColor = System.Drawing.Color.White;
            this.m_PictureBoxKeyBoardH16W5Bitmap.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_PictureBoxKeyBoardH16W5Bitmap.Image = ((System.Drawing.Image)(resources.GetObject("m_PictureBoxKeyBoardH16W5Bitmap.Image")));
            this.m_PictureBoxKeyBoardH16W5Bitmap.Location = new System.Drawing.Point(172, 52);
            this.m_PictureBoxKeyBoardH16W5Bitmap.Name = "m_PictureBoxKeyBoardH16W5Bitmap";
            this.m_PictureBoxKeyBoardH16W5Bitmap.Selected = false;
            this.m_PictureBoxKeyBoardH16W5Bitmap.SelectionLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.m_PictureBoxKeyBoardH16W5Bitmap.Size = new System.Drawing.Size(128, 54);
            this.m_PictureBoxKeyBoardH16W5Bitmap.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.m_PictureBoxKeyBoardH16W5Bitmap.TabIndex = 1;
            this.m_PictureBoxKeyBoardH16W5Bitmap.TabStop = false;
            this.m_PictureBoxKeyBoardH16W5Bitmap.Click += new System.EventHandler(this.PictureBoxKeyBoardBitmap_Click);
            // 
            // m_PictureBoxKeyBoardH16W4Bitmap
            // 
            this.m_PictureBoxKeyBoardH16W4Bitmap.BackColor = System.Drawing.Color.White;
            this.m_PictureBoxKeyBoardH16W4Bitmap.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_PictureBoxKeyBoardH16W4Bitmap.Image = ((System.Drawing.Image)(resources.GetObject("m_PictureBoxKeyBoardH16W4Bitmap.Image")));
            this.m_PictureBoxKeyBoardH16W4Bitmap.Location = new System.Drawing.Point(36, 52);
            this.m_PictureBoxKeyBoardH16W4Bitmap.Name = "m_PictureBoxKeyBoardH16W4Bitmap";
            this.m_PictureBoxKeyBoardH16W4Bitmap.Selected = false;
            this.m_PictureBoxKeyBoardH16W4Bitmap.SelectionLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.m_PictureBoxKeyBoardH16W4Bitmap.Size = new System.Drawing.Size(128, 54);
            this.m_PictureBoxKeyBoardH16W4Bitmap.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.m_PictureBoxKeyBoardH16W4Bitmap.TabIndex = 0;
            this.m_PictureBoxKeyBoardH16W4Bitmap.TabStop = false;
            this.m_PictureBoxKeyBoardH16W4Bitmap.Click += new System.EventHandler(this.PictureBoxKeyBoardBitmap_Click);
            // 
            // m_TabPageSettingsOfTranspose
            // 
            this.m_TabPageSettingsOfTranspose.Controls.Add(this.m_GroupBoxNotationOfFlat);
            this.m_TabPageSettingsOfTranspose.Location = new System.Drawing.Point(4, 22);
            this.m_TabPageSettingsOfTranspose.Name = "m_TabPageSettingsOfTranspose";
            this.m_TabPageSettingsOfTranspose.Padding = new System.Windows.Forms.Padding(3);
            this.m_TabPageSettingsOfTranspose.Size = new System.Drawing.Size(536, 432);
            this.m_TabPageSettingsOfTranspose.TabIndex = 2;
            this.m_TabPageSettingsOfTranspose.Text = "移調";
            this.m_TabPageSettingsOfTranspose.UseVisualStyleBackColor = true;
            // 
            // m_GroupBoxNotationOfFlat
            // 
            this.m_GroupBoxNotationOfFlat.Controls.Add(this.m_TransposePictureBox);
            this.m_GroupBoxNotationOfFlat.Controls.Add(this.m_LabelSelectAccidentalMark);
            this.m_GroupBoxNotationOfFlat.Controls.Add(this.m_ComboBoxAccidentalMark);
            this.m_GroupBoxNotationOfFlat.Controls.Add(this.m_LabelAccidentalMark);
            this.m_GroupBoxNotationOfFlat.Controls.Add(this.m_LabelNotationOfFlat);
            this.m_GroupBoxNotationOfFlat.Controls.Add(this.m_ComboBoxNotationOfFlat);
            this.m_GroupBoxNotationOfFlat.Location = new System.Drawing.Point(12, 12);
            this.m_GroupBoxNotationOfFlat.Name = "m_GroupBoxNotationOfFlat";
            this.m_GroupBoxNotationOfFlat.Size = new System.Drawing.Size(512, 190);
            this.m_GroupBoxNotationOfFlat.TabIndex = 0;
            this.m_GroupBoxNotationOfFlat.TabStop = false;
            this.m_GroupBoxNotationOfFlat.Text = "臨時記号の表記";
            // 
            // m_TransposePictureBox
            // 
            this.m_TransposePictureBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_TransposePictureBox.Image = ((System.Drawing.Image)(resources.GetObject("m_TransposePictureBox.Image")));
            this.m_TransposePictureBox.Location = new System.Drawing.Point(24, 26);
            this.m_TransposePictureBox.Name = "m_TransposePictureBox";
            this.m_TransposePictureBox.Size = new System.Drawing.Size(36, 36);
            this.m_TransposePictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.m_TransposePictureBox.TabIndex = 5;
            this.m_TransposePictureBox.TabStop = false;
            // 
            // m_LabelSelectAccidentalMark
            // 
            this.m_LabelSelectAccidentalMark.AutoSize = true;
            this.m_LabelSelectAccidentalMark.Location = new System.Drawing.Point(76, 32);
            this.m_LabelSelectAccidentalMark.Name = "m_LabelSelectAccidentalMark";
            this.m_LabelSelectAccidentalMark.Size = new System.Drawing.Size(262, 12);
            this.m_LabelSelectAccidentalMark.TabIndex = 0;
            this.m_LabelSelectAccidentalMark.Text = "移調の際に使用する、臨時記号の表記を選択します。";
            // 
            // m_ComboBoxAccidentalMark
            // 
            this.m_ComboBoxAccidentalMark.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_ComboBoxAccidentalMark.FormattingEnabled = true;
            this.m_ComboBoxAccidentalMark.Location = new System.Drawing.Point(88, 76);
            this.m_ComboBoxAccidentalMark.Name = "m_ComboBoxAccidentalMark";
            this.m_ComboBoxAccidentalMark.Size = new System.Drawing.Size(372, 20);
            this.m_ComboBoxAccidentalMark.TabIndex = 2;
            this.m_ComboBoxAccidentalMark.SelectedIndexChanged += new System.EventHandler(this.ComboBoxAccidentalMark_SelectedIndexChanged);
            // 
            // m_LabelAccidentalMark
            // 
            this.m_LabelAccidentalMark.AutoSize = true;
            this.m_LabelAccidentalMark.Location = new System.Drawing.Point(86, 60);
            this.m_LabelAccidentalMark.Name = "m_LabelAccidentalMark";
            this.m_LabelAccidentalMark.Size = new System.Drawing.Size(142, 12);
            this.m_LabelAccidentalMark.TabIndex = 1;
            this.m_LabelAccidentalMark.Text = "臨時記号の表記を選択(&A)：";
            // 
            // m_LabelNotationOfFlat
            // 
            this.m_LabelNotationOfFlat.AutoSize = true;
            this.m_LabelNotationOfFlat.Location = new System.Drawing.Point(86, 112);
            this.m_LabelNotationOfFlat.Name = "m_LabelNotationOfFlat";
            this.m_LabelNotationOfFlat.Size = new System.Drawing.Size(200, 12);
            this.m_LabelNotationOfFlat.TabIndex = 3;
            this.m_LabelNotationOfFlat.Text = "フラットの表記に使用する文字を選択(&F)：";
            // 
            // m_ComboBoxNotationOfFlat
            // 
            this.m_ComboBoxNotationOfFlat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_ComboBoxNotationOfFlat.FormattingEnabled = true;
            this.m_ComboBoxNotationOfFlat.Location = new System.Drawing.Point(88, 128);
            this.m_ComboBoxNotationOfFlat.Name = "m_ComboBoxNotationOfFlat";
            this.m_ComboBoxNotationOfFlat.Size = new System.Drawing.Size(372, 20);
            this.m_ComboBoxNotationOfFlat.TabIndex = 4;
            // 
            // m_TabPageSettingsOfMidiOut
            // 
            this.m_TabPageSettingsOfMidiOut.Controls.Add(this.m_CheckBoxStartMidiPlayerAfterCreateSmf);
            this.m_TabPageSettingsOfMidiOut.Controls.Add(this.m_GroupBoxPlayChord);
            this.m_TabPageSettingsOfMidiOut.Controls.Add(this.m_GroupBoxMidiOutDevice);
            this.m_TabPageSettingsOfMidiOut.Location = new System.Drawing.Point(4, 22);
            this.m_TabPageSettingsOfMidiOut.Name = "m_TabPageSettingsOfMidiOut";
            this.m_TabPageSettingsOfMidiOut.Padding = new System.Windows.Forms.Padding(3);
            this.m_TabPageSettingsOfMidiOut.Size = new System.Drawing.Size(536, 432);
            this.m_TabPageSettingsOfMidiOut.TabIndex = 3;
            this.m_TabPageSettingsOfMidiOut.Text = "MIDI 再生";
            this.m_TabPageSettingsOfMidiOut.UseVisualStyleBackColor = true;
            // 
            // m_CheckBoxStartMidiPlayerAfterCreateSmf
            // 
            this.m_CheckBoxStartMidiPlayerAfterCreateSmf.AutoSize = true;
            this.m_CheckBoxStartMidiPlayerAfterCreateSmf.Checked = true;
            this.m_CheckBoxStartMidiPlayerAfterCreateSmf.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_CheckBoxStartMidiPlayerAfterCreateSmf.Location = new System.Drawing.Point(14, 411);
            this.m_CheckBoxStartMidiPlayerAfterCreateSmf.Name = "m_CheckBoxStartMidiPlayerAfterCreateSmf";
            this.m_CheckBoxStartMidiPlayerAfterCreateSmf.Size = new System.Drawing.Size(279, 16);
            this.m_CheckBoxStartMidiPlayerAfterCreateSmf.TabIndex = 1;
            this.m_CheckBoxStartMidiPlayerAfterCreateSmf.Text = "MIDI ファイルを作成後、MIDI プレイヤーを起動する(&P)";
            this.m_CheckBoxStartMidiPlayerAfterCreateSmf.UseVisualStyleBackColor = true;
            // 
            // m_GroupBoxPlayChord
            // 
            this.m_GroupBoxPlayChord.Controls.Add(this.m_ButtonMoveRangeRight);
            this.m_GroupBoxPlayChord.Controls.Add(this.m_ButtonMoveRangeLeft);
            this.m_GroupBoxPlayChord.Controls.Add(this.m_ComboBoxPlayTimeOfEachSoundInArpeggio);
            this.m_GroupBoxPlayChord.Controls.Add(this.m_LabelPlayTimeOfEachSoundInArpeggio);
            this.m_GroupBoxPlayChord.Controls.Add(this.m_RangeLabel);
            this.m_GroupBoxPlayChord.Controls.Add(this.m_LabelMiddleC);
            this.m_GroupBoxPlayChord.Controls.Add(this.m_RangePictureBox);
            this.m_GroupBoxPlayChord.Controls.Add(this.m_VelocityLabel);
            this.m_GroupBoxPlayChord.Controls.Add(this.m_VelocityTagLabel);
            this.m_GroupBoxPlayChord.Controls.Add(this.m_VelocityTrackBar);
            this.m_GroupBoxPlayChord.Controls.Add(this.m_ComboBoxPlayTime);
            this.m_GroupBoxPlayChord.Controls.Add(this.m_LabelPlayTime);
            this.m_GroupBoxPlayChord.Controls.Add(this.m_PlayPictureBox);
            this.m_GroupBoxPlayChord.Controls.Add(this.m_LabelGmProgram);
            this.m_GroupBoxPlayChord.Controls.Add(this.m_ComboBoxGmProgramInTabPageSettingsOfMidiOut);
            this.m_GroupBoxPlayChord.Location = new System.Drawing.Point(12, 112);
            this.m_GroupBoxPlayChord.Name = "m_GroupBoxPlayChord";
            this.m_GroupBoxPlayChord.Size = new System.Drawing.Size(512, 291);
            this.m_GroupBoxPlayChord.TabIndex = 2;
            this.m_GroupBoxPlayChord.TabStop = false;
            this.m_GroupBoxPlayChord.Text = "コード ( 単体 ) の再生";
            // 
            // m_ButtonMoveRangeRight
            // 
            this.m_ButtonMoveRangeRight.Image = ((System.Drawing.Image)(resources.GetObject("m_ButtonMoveRangeRight.Image")));
            this.m_ButtonMoveRangeRight.Location = new System.Drawing.Point(418, 216);
            this.m_ButtonMoveRangeRight.Name = "m_ButtonMoveRangeRight";
            this.m_ButtonMoveRangeRight.Size = new System.Drawing.Size(28, 28);
            this.m_ButtonMoveRangeRight.TabIndex = 12;
            this.m_ButtonMoveRangeRight.UseVisualStyleBackColor = true;
            this.m_ButtonMoveRangeRight.Click += new System.EventHandler(this.ButtonMoveRangeRight_Click);
            // 
            // m_ButtonMoveRangeLeft
            // 
            this.m_ButtonMoveRangeLeft.Image = ((System.Drawing.Image)(resources.GetObject("m_ButtonMoveRangeLeft.Image")));
            this.m_ButtonMoveRangeLeft.Location = new System.Drawing.Point(110, 216);
            this.m_ButtonMoveRangeLeft.Name = "m_ButtonMoveRangeLeft";
            this.m_ButtonMoveRangeLeft.Size = new System.Drawing.Size(28, 28);
            this.m_ButtonMoveRangeLeft.TabIndex = 10;
            this.m_ButtonMoveRangeLeft.UseVisualStyleBackColor = true;
            this.m_ButtonMoveRangeLeft.Click += new System.EventHandler(this.ButtonMoveRangeLeft_Click);
            // 
            // m_ComboBoxPlayTimeOfEachSoundInArpeggio
            // 
            this.m_ComboBoxPlayTimeOfEachSoundInArpeggio.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_ComboBoxPlayTimeOfEachSoundInArpeggio.FormattingEnabled = true;
            this.m_ComboBoxPlayTimeOfEachSoundInArpeggio.Location = new System.Drawing.Point(258, 97);
            this.m_ComboBoxPlayTimeOfEachSoundInArpeggio.Name = "m_ComboBoxPlayTimeOfEachSoundInArpeggio";
            this.m_ComboBoxPlayTimeOfEachSoundInArpeggio.Size = new System.Drawing.Size(92, 20);
            this.m_ComboBoxPlayTimeOfEachSoundInArpeggio.TabIndex = 5;
            // 
            // m_LabelPlayTimeOfEachSoundInArpeggio
            // 
            this.m_LabelPlayTimeOfEachSoundInArpeggio.AutoSize = true;
            this.m_LabelPlayTimeOfEachSoundInArpeggio.Location = new System.Drawing.Point(86, 102);
            this.m_LabelPlayTimeOfEachSoundInArpeggio.Name = "m_LabelPlayTimeOfEachSoundInArpeggio";
            this.m_LabelPlayTimeOfEachSoundInArpeggio.Size = new System.Drawing.Size(167, 12);
            this.m_LabelPlayTimeOfEachSoundInArpeggio.TabIndex = 4;
            this.m_LabelPlayTimeOfEachSoundInArpeggio.Text = "アルペジオの各音の再生時間(&A)：";
            // 
            // m_RangeLabel
            // 
            this.m_RangeLabel.AutoSize = true;
            this.m_RangeLabel.Location = new System.Drawing.Point(86, 178);
            this.m_RangeLabel.Name = "m_RangeLabel";
            this.m_RangeLabel.Size = new System.Drawing.Size(51, 12);
            this.m_RangeLabel.TabIndex = 9;
            this.m_RangeLabel.Text = "音域(&R)：";
            // 
            // m_LabelMiddleC
            // 
            this.m_LabelMiddleC.AutoSize = true;
            this.m_LabelMiddleC.BackColor = System.Drawing.Color.White;
            this.m_LabelMiddleC.ForeColor = System.Drawing.SystemColors.ControlText;
            this.m_LabelMiddleC.Location = new System.Drawing.Point(258, 246);
            this.m_LabelMiddleC.Name = "m_LabelMiddleC";
            this.m_LabelMiddleC.Size = new System.Drawing.Size(48, 12);
            this.m_LabelMiddleC.TabIndex = 11;
            this.m_LabelMiddleC.Text = "中央のド";
            // 
            // m_RangePictureBox
            // 
            this.m_RangePictureBox.BackColor = System.Drawing.Color.White;
            this.m_RangePictureBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_RangePictureBox.Location = new System.Drawing.Point(148, 190);
            this.m_RangePictureBox.Name = "m_RangePictureBox";
            this.m_RangePictureBox.SelectedIndex = -1;
            this.m_RangePictureBox.SelectedIndexEx = -1;
            this.m_RangePictureBox.Size = new System.Drawing.Size(260, 76);
            this.m_RangePictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.m_RangePictureBox.TabIndex = 7;
            this.m_RangePictureBox.TabStop = false;
            // 
            // m_VelocityLabel
            // 
            this.m_VelocityLabel.AutoSize = true;
            this.m_VelocityLabel.Location = new System.Drawing.Point(410, 142);
            this.m_VelocityLabel.Name = "m_VelocityLabel";
            this.m_VelocityLabel.Size = new System.Drawing.Size(23, 12);
            this.m_VelocityLabel.TabIndex = 8;
            this.m_VelocityLabel.Text = "xxx";
            // 
            // m_VelocityTagLabel
            // 
            this.m_VelocityTagLabel.AutoSize = true;
            this.m_VelocityTagLabel.Location = new System.Drawing.Point(86, 142);
            this.m_VelocityTagLabel.Name = "m_VelocityTagLabel";
            this.m_VelocityTagLabel.Size = new System.Drawing.Size(72, 12);
            this.m_VelocityTagLabel.TabIndex = 6;
            this.m_VelocityTagLabel.Text = "ベロシティ(&V)：";
            // 
            // m_VelocityTrackBar
            // 
            this.m_VelocityTrackBar.AutoSize = false;
            this.m_VelocityTrackBar.Location = new System.Drawing.Point(162, 130);
            this.m_VelocityTrackBar.Maximum = 127;
            this.m_VelocityTrackBar.Name = "m_VelocityTrackBar";
            this.m_VelocityTrackBar.Size = new System.Drawing.Size(240, 36);
            this.m_VelocityTrackBar.TabIndex = 7;
            this.m_VelocityTrackBar.TickFrequency = 8;
            this.m_VelocityTrackBar.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.m_VelocityTrackBar.ValueChanged += new System.EventHandler(this.VelocityTrackBar_ValueChanged);
            // 
            // m_ComboBoxPlayTime
            // 
            this.m_ComboBoxPlayTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_ComboBoxPlayTime.FormattingEnabled = true;
            this.m_ComboBoxPlayTime.Location = new System.Drawing.Point(258, 71);
            this.m_ComboBoxPlayTime.Name = "m_ComboBoxPlayTime";
            this.m_ComboBoxPlayTime.Size = new System.Drawing.Size(92, 20);
            this.m_ComboBoxPlayTime.TabIndex = 3;
            // 
            // m_LabelPlayTime
            // 
            this.m_LabelPlayTime.Location = new System.Drawing.Point(86, 76);
            this.m_LabelPlayTime.Name = "m_LabelPlayTime";
            this.m_LabelPlayTime.Size = new System.Drawing.Size(167, 12);
            this.m_LabelPlayTime.TabIndex = 2;
            this.m_LabelPlayTime.Text = "再生時間(&T)：";
            // 
            // m_PlayPictureBox
            // 
            this.m_PlayPictureBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_PlayPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("m_PlayPictureBox.Image")));
            this.m_PlayPictureBox.Location = new System.Drawing.Point(24, 26);
            this.m_PlayPictureBox.Name = "m_PlayPictureBox";
            this.m_PlayPictureBox.Size = new System.Drawing.Size(36, 36);
            this.m_PlayPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.m_PlayPictureBox.TabIndex = 6;
            this.m_PlayPictureBox.TabStop = false;
            // 
            // m_LabelGmProgram
            // 
            this.m_LabelGmProgram.AutoSize = true;
            this.m_LabelGmProgram.Location = new System.Drawing.Point(86, 40);
            this.m_LabelGmProgram.Name = "m_LabelGmProgram";
            this.m_LabelGmProgram.Size = new System.Drawing.Size(51, 12);
            this.m_LabelGmProgram.TabIndex = 0;
            this.m_LabelGmProgram.Text = "音色(&N)：";
            // 
            // m_ComboBoxGmProgramInTabPageSettingsOfMidiOut
            // 
            this.m_ComboBoxGmProgramInTabPageSettingsOfMidiOut.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_ComboBoxGmProgramInTabPageSettingsOfMidiOut.FormattingEnabled = true;
            this.m_ComboBoxGmProgramInTabPageSettingsOfMidiOut.Location = new System.Drawing.Point(142, 35);
            this.m_ComboBoxGmProgramInTabPageSettingsOfMidiOut.Name = "m_ComboBoxGmProgramInTabPageSettingsOfMidiOut";
            this.m_ComboBoxGmProgramInTabPageSettingsOfMidiOut.Size = new System.Drawing.Size(338, 20);
            this.m_ComboBoxGmProgramInTabPageSettingsOfMidiOut.TabIndex = 1;
            // 
            // m_GroupBoxMidiOutDevice
            // 
            this.m_GroupBoxMidiOutDevice.Controls.Add(this.m_PictureBoxMidiOutDevice);
            this.m_GroupBoxMidiOutDevice.Controls.Add(this.m_LabelMidiOutDevice);
            this.m_GroupBoxMidiOutDevice.Controls.Add(this.m_ComboBoxMidiOutDevice);
            this.m_GroupBoxMidiOutDevice.Location = new System.Drawing.Point(12, 12);
            this.m_GroupBoxMidiOutDevice.Name = "m_GroupBoxMidiOutDevice";
            this.m_GroupBoxMidiOutDevice.Size = new System.Drawing.Size(512, 88);
            this.m_GroupBoxMidiOutDevice.TabIndex = 0;
            this.m_GroupBoxMidiOutDevice.TabStop = false;
            this.m_GroupBoxMidiOutDevice.Text = "優先するデバイス";
            // 
            // m_PictureBoxMidiOutDevice
            // 
            this.m_PictureBoxMidiOutDevice.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_PictureBoxMidiOutDevice.Image = ((System.Drawing.Image)(resources.GetObject("m_PictureBoxMidiOutDevice.Image")));
            this.m_PictureBoxMidiOutDevice.Location = new System.Drawing.Point(24, 26);
            this.m_PictureBoxMidiOutDevice.Name = "m_PictureBoxMidiOutDevice";
            this.m_PictureBoxMidiOutDevice.Size = new System.Drawing.Size(36, 36);
            this.m_PictureBoxMidiOutDevice.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.m_PictureBoxMidiOutDevice.TabIndex = 6;
            this.m_PictureBoxMidiOutDevice.TabStop = false;
            // 
            // m_LabelMidiOutDevice
            // 
            this.m_LabelMidiOutDevice.AutoSize = true;
            this.m_LabelMidiOutDevice.Location = new System.Drawing.Point(86, 26);
            this.m_LabelMidiOutDevice.Name = "m_LabelMidiOutDevice";
            this.m_LabelMidiOutDevice.Size = new System.Drawing.Size(163, 12);
            this.m_LabelMidiOutDevice.TabIndex = 0;
            this.m_LabelMidiOutDevice.Text = "使用する MIDI 出力デバイス(&D)：";
            // 
            // m_ComboBoxMidiOutDevice
            // 
            this.m_ComboBoxMidiOutDevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_ComboBoxMidiOutDevice.FormattingEnabled = true;
            this.m_ComboBoxMidiOutDevice.Location = new System.Drawing.Point(88, 42);
            this.m_ComboBoxMidiOutDevice.Name = "m_ComboBoxMidiOutDevice";
            this.m_ComboBoxMidiOutDevice.Size = new System.Drawing.Size(392, 20);
            this.m_ComboBoxMidiOutDevice.TabIndex = 1;
            // 
            // m_TabPageGetChordSheet
            // 
            this.m_TabPageGetChordSheet.Controls.Add(this.m_GroupBoxChordFont);
            this.m_TabPageGetChordSheet.Controls.Add(this.m_GroupBoxInsertCommand);
            this.m_TabPageGetChordSheet.Location = new System.Drawing.Point(4, 22);
            this.m_TabPageGetChordSheet.Name = "m_TabPageGetChordSheet";
            this.m_TabPageGetChordSheet.Padding = new System.Windows.Forms.Padding(3);
            this.m_TabPageGetChordSheet.Size = new System.Drawing.Size(536, 432);
            this.m_TabPageGetChordSheet.TabIndex = 4;
            this.m_TabPageGetChordSheet.Text = "コード譜の取得";
            this.m_TabPageGetChordSheet.UseVisualStyleBackColor = true;
            // 
            // m_GroupBoxChordFont
            // 
            this.m_GroupBoxChordFont.Controls.Add(this.m_LabelChordFont);
            this.m_GroupBoxChordFont.Controls.Add(this.m_PanelChordFont);
            this.m_GroupBoxChordFont.Controls.Add(this.m_ButtonSetChordFontColor);
            this.m_GroupBoxChordFont.Controls.Add(this.m_LabelChordFontColorTag);
            this.m_GroupBoxChordFont.Controls.Add(this.m_LabelChordFontTag);
            this.m_GroupBoxChordFont.Controls.Add(this.m_ButtonChangeChordFont);
            this.m_GroupBoxChordFont.Location = new System.Drawing.Point(12, 158);
            this.m_GroupBoxChordFont.Name = "m_GroupBoxChordFont";
            this.m_GroupBoxChordFont.Size = new System.Drawing.Size(512, 124);
            this.m_GroupBoxChordFont.TabIndex = 1;
            this.m_GroupBoxChordFont.TabStop = false;
            this.m_GroupBoxChordFont.Text = "コードのフォント";
            // 
            // m_LabelChordFont
            // 
            this.m_LabelChordFont.Location = new System.Drawing.Point(24, 28);
            this.m_LabelChordFont.Name = "m_LabelChordFont";
            this.m_LabelChordFont.Size = new System.Drawing.Size(460, 12);
            this.m_LabelChordFont.TabIndex = 0;
            this.m_LabelChordFont.Text = "サイトからコード譜を取得する際の、コードのフォントを指定します。";
            // 
            // m_PanelChordFont
            // 
            this.m_PanelChordFont.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_PanelChordFont.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_PanelChordFont.Controls.Add(this.m_LabelChordShowEffects);
            this.m_PanelChordFont.Controls.Add(this.m_LabelChordFontStyle);
            this.m_PanelChordFont.Controls.Add(this.m_LabelChordFontName);
            this.m_PanelChordFont.Location = new System.Drawing.Point(242, 52);
            this.m_PanelChordFont.Name = "m_PanelChordFont";
            this.m_PanelChordFont.Size = new System.Drawing.Size(248, 52);
            this.m_PanelChordFont.TabIndex = 3;
            // 
            // m_LabelChordShowEffects
            // 
            this.m_LabelChordShowEffects.AutoEllipsis = true;
            this.m_LabelChordShowEffects.Location = new System.Drawing.Point(4, 32);
            this.m_LabelChordShowEffects.Name = "m_LabelChordShowEffects";
            this.m_LabelChordShowEffects.Size = new System.Drawing.Size(236, 12);
            this.m_LabelChordShowEffects.TabIndex = 2;
            this.m_LabelChordShowEffects.Text = "\"取り消し線、下線\"";
            this.m_LabelChordShowEffects.Visible = false;
            // 
            // m_LabelChordFontStyle
            // 
            this.m_LabelChordFontStyle.AutoEllipsis = true;
            this.m_LabelChordFontStyle.Location = new System.Drawing.Point(4, 18);
            this.m_LabelChordFontStyle.Name = "m_LabelChordFontStyle";
            this.m_LabelChordFontStyle.Size = new System.Drawing.Size(236, 12);
            this.m_LabelChordFontStyle.TabIndex = 1;
            this.m_LabelChordFontStyle.Text = "\"太字、斜体\"";
            // 
            // m_LabelChordFontName
            // 
            this.m_LabelChordFontName.AutoEllipsis = true;
            this.m_LabelChordFontName.Location = new System.Drawing.Point(4, 4);
            this.m_LabelChordFontName.Name = "m_LabelChordFontName";
            this.m_LabelChordFontName.Size = new System.Drawing.Size(236, 12);
            this.m_LabelChordFontName.TabIndex = 0;
            this.m_LabelChordFontName.Text = "\"ＭＳ ゴシック、9pt\"";
            // 
            // m_ButtonSetChordFontColor
            // 
            this.m_ButtonSetChordFontColor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_ButtonSetChordFontColor.Blue = 0;
            this.m_ButtonSetChordFontColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_ButtonSetChordFontColor.Green = 0;
            this.m_ButtonSetChordFontColor.Location = new System.Drawing.Point(120, 80);
            this.m_ButtonSetChordFontColor.Name = "m_ButtonSetChordFontColor";
            this.m_ButtonSetChordFontColor.Red = 0;
            this.m_ButtonSetChordFontColor.Size = new System.Drawing.Size(100, 22);
            this.m_ButtonSetChordFontColor.TabIndex = 5;
            this.m_ButtonSetChordFontColor.UseVisualStyleBackColor = true;
            // 
            // m_LabelChordFontColorTag
            // 
            this.m_LabelChordFontColorTag.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_LabelChordFontColorTag.Location = new System.Drawing.Point(24, 86);
            this.m_LabelChordFontColorTag.Name = "m_LabelChordFontColorTag";
            this.m_LabelChordFontColorTag.Size = new System.Drawing.Size(92, 12);
            this.m_LabelChordFontColorTag.TabIndex = 4;
            this.m_LabelChordFontColorTag.Text = "フォントカラー(&N)：";
            // 
            // m_LabelChordFontTag
            // 
            this.m_LabelChordFontTag.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_LabelChordFontTag.Location = new System.Drawing.Point(24, 60);
            this.m_LabelChordFontTag.Name = "m_LabelChordFontTag";
            this.m_LabelChordFontTag.Size = new System.Drawing.Size(92, 12);
            this.m_LabelChordFontTag.TabIndex = 1;
            this.m_LabelChordFontTag.Text = "フォント(&F)：";
            // 
            // m_ButtonChangeChordFont
            // 
            this.m_ButtonChangeChordFont.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_ButtonChangeChordFont.Location = new System.Drawing.Point(120, 54);
            this.m_ButtonChangeChordFont.Name = "m_ButtonChangeChordFont";
            this.m_ButtonChangeChordFont.Size = new System.Drawing.Size(100, 22);
            this.m_ButtonChangeChordFont.TabIndex = 2;
            this.m_ButtonChangeChordFont.Text = "変更";
            this.m_ButtonChangeChordFont.UseVisualStyleBackColor = true;
            this.m_ButtonChangeChordFont.Click += new System.EventHandler(this.ButtonChangeChordFont_Click);
            // 
            // m_GroupBoxInsertCommand
            // 
            this.m_GroupBoxInsertCommand.Controls.Add(this.m_LabelTempoRange);
            this.m_GroupBoxInsertCommand.Controls.Add(this.m_PictureBoxInsertCommand);
            this.m_GroupBoxInsertCommand.Controls.Add(this.m_LabelInsertComand);
            this.m_GroupBoxInsertCommand.Controls.Add(this.m_CheckBoxInsertToneCommand);
            this.m_GroupBoxInsertCommand.Controls.Add(this.m_CheckBoxInsertTempoCommand);
            this.m_GroupBoxInsertCommand.Controls.Add(this.m_NumericUpDownInsertTempo);
            this.m_GroupBoxInsertCommand.Controls.Add(this.m_ComboBoxGmProgramInTabPageGetChordSheet);
            this.m_GroupBoxInsertCommand.Location = new System.Drawing.Point(12, 12);
            this.m_GroupBoxInsertCommand.Name = "m_GroupBoxInsertCommand";
            this.m_GroupBoxInsertCommand.Size = new System.Drawing.Size(512, 134);
            this.m_GroupBoxInsertCommand.TabIndex = 0;
            this.m_GroupBoxInsertCommand.TabStop = false;
            this.m_GroupBoxInsertCommand.Text = "挿入するコマンド";
            // 
            // m_LabelTempoRange
            // 
            this.m_LabelTempoRange.AutoSize = true;
            this.m_LabelTempoRange.Location = new System.Drawing.Point(248, 62);
            this.m_LabelTempoRange.Name = "m_LabelTempoRange";
            this.m_LabelTempoRange.Size = new System.Drawing.Size(71, 12);
            this.m_LabelTempoRange.TabIndex = 3;
            this.m_LabelTempoRange.Text = "( 1 ～ 1024 )";
            // 
            // m_PictureBoxInsertCommand
            // 
            this.m_PictureBoxInsertCommand.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_PictureBoxInsertCommand.Image = ((System.Drawing.Image)(resources.GetObject("m_PictureBoxInsertCommand.Image")));
            this.m_PictureBoxInsertCommand.Location = new System.Drawing.Point(24, 26);
            this.m_PictureBoxInsertCommand.Name = "m_PictureBoxInsertCommand";
            this.m_PictureBoxInsertCommand.Size = new System.Drawing.Size(36, 36);
            this.m_PictureBoxInsertCommand.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.m_PictureBoxInsertCommand.TabIndex = 8;
            this.m_PictureBoxInsertCommand.TabStop = false;
            // 
            // m_LabelInsertComand
            // 
            this.m_LabelInsertComand.AutoSize = true;
            this.m_LabelInsertComand.Location = new System.Drawing.Point(76, 32);
            this.m_LabelInsertComand.Name = "m_LabelInsertComand";
            this.m_LabelInsertComand.Size = new System.Drawing.Size(353, 12);
            this.m_LabelInsertComand.TabIndex = 0;
            this.m_LabelInsertComand.Text = "サイトからコード譜を取得する際に、以下のコマンドを自動的に挿入します。";
            // 
            // m_CheckBoxInsertToneCommand
            // 
            this.m_CheckBoxInsertToneCommand.AutoSize = true;
            this.m_CheckBoxInsertToneCommand.Checked = true;
            this.m_CheckBoxInsertToneCommand.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_CheckBoxInsertToneCommand.Location = new System.Drawing.Point(86, 89);
            this.m_CheckBoxInsertToneCommand.Name = "m_CheckBoxInsertToneCommand";
            this.m_CheckBoxInsertToneCommand.Size = new System.Drawing.Size(70, 16);
            this.m_CheckBoxInsertToneCommand.TabIndex = 4;
            this.m_CheckBoxInsertToneCommand.Text = "音色(&N)：";
            this.m_CheckBoxInsertToneCommand.UseVisualStyleBackColor = true;
            // 
            // m_CheckBoxInsertTempoCommand
            // 
            this.m_CheckBoxInsertTempoCommand.AutoSize = true;
            this.m_CheckBoxInsertTempoCommand.Checked = true;
            this.m_CheckBoxInsertTempoCommand.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_CheckBoxInsertTempoCommand.Location = new System.Drawing.Point(86, 61);
            this.m_CheckBoxInsertTempoCommand.Name = "m_CheckBoxInsertTempoCommand";
            this.m_CheckBoxInsertTempoCommand.Size = new System.Drawing.Size(73, 16);
            this.m_CheckBoxInsertTempoCommand.TabIndex = 1;
            this.m_CheckBoxInsertTempoCommand.Text = "テンポ(&T)：";
            this.m_CheckBoxInsertTempoCommand.UseVisualStyleBackColor = true;
            // 
            // m_NumericUpDownInsertTempo
            // 
            this.m_NumericUpDownInsertTempo.Location = new System.Drawing.Point(160, 58);
            this.m_NumericUpDownInsertTempo.Maximum = new decimal(new int[] {
            1024,
            0,
            0,
            0});
            this.m_NumericUpDownInsertTempo.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_NumericUpDownInsertTempo.Name = "m_NumericUpDownInsertTempo";
            this.m_NumericUpDownInsertTempo.Size = new System.Drawing.Size(80, 19);
            this.m_NumericUpDownInsertTempo.TabIndex = 2;
            this.m_NumericUpDownInsertTempo.Value = new decimal(new int[] {
            74,
            0,
            0,
            0});
            // 
            // m_ComboBoxGmProgramInTabPageGetChordSheet
            // 
            this.m_ComboBoxGmProgramInTabPageGetChordSheet.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_ComboBoxGmProgramInTabPageGetChordSheet.FormattingEnabled = true;
            this.m_ComboBoxGmProgramInTabPageGetChordSheet.Location = new System.Drawing.Point(160, 84);
            this.m_ComboBoxGmProgramInTabPageGetChordSheet.Name = "m_ComboBoxGmProgramInTabPageGetChordSheet";
            this.m_ComboBoxGmProgramInTabPageGetChordSheet.Size = new System.Drawing.Size(328, 20);
            this.m_ComboBoxGmProgramInTabPageGetChordSheet.TabIndex = 5;
            // 
            // m_TabPageExternalTool
            // 
            this.m_TabPageExternalTool.Controls.Add(this.m_GroupBoxDispScore);
            this.m_TabPageExternalTool.Location = new System.Drawing.Point(4, 22);
            this.m_TabPageExternalTool.Name = "m_TabPageExternalTool";
            this.m_TabPageExternalTool.Padding = new System.Windows.Forms.Padding(3);
            this.m_TabPageExternalTool.Size = new System.Drawing.Size(536, 432);
            this.m_TabPageExternalTool.TabIndex = 5;
            this.m_TabPageExternalTool.Text = "外部ツール";
            this.m_TabPageExternalTool.UseVisualStyleBackColor = true;
            // 
            // m_GroupBoxDispScore
            // 
            this.m_GroupBoxDispScore.Controls.Add(this.m_LinkLabelToHomePageOfMuseScore);
            this.m_GroupBoxDispScore.Controls.Add(this.m_ButtonInstallMuseScore);
            this.m_GroupBoxDispScore.Controls.Add(this.m_ButtonBrowseDispScoreTool);
            this.m_GroupBoxDispScore.Controls.Add(this.m_TextBoxDispScoreTool);
            this.m_GroupBoxDispScore.Controls.Add(this.pictureBox1);
            this.m_GroupBoxDispScore.Controls.Add(this.m_LabelSetDispScoreTool);
            this.m_GroupBoxDispScore.Location = new System.Drawing.Point(12, 12);
            this.m_GroupBoxDispScore.Name = "m_GroupBoxDispScore";
            this.m_GroupBoxDispScore.Size = new System.Drawing.Size(512, 158);
            this.m_GroupBoxDispScore.TabIndex = 0;
            this.m_GroupBoxDispScore.TabStop = false;
            this.m_GroupBoxDispScore.Text = "楽譜表示";
            // 
            // m_LinkLabelToHomePageOfMuseScore
            // 
            this.m_LinkLabelToHomePageOfMuseScore.AutoSize = true;
            this.m_LinkLabelToHomePageOfMuseScore.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))));
            this.m_LinkLabelToHomePageOfMuseScore.LinkUrl = "";
            this.m_LinkLabelToHomePageOfMuseScore.Location = new System.Drawing.Point(223, 126);
            this.m_LinkLabelToHomePageOfMuseScore.Name = "m_LinkLabelToHomePageOfMuseScore";
            this.m_LinkLabelToHomePageOfMuseScore.Size = new System.Drawing.Size(260, 12);
            this.m_LinkLabelToHomePageOfMuseScore.TabIndex = 7;
            this.m_LinkLabelToHomePageOfMuseScore.TabStop = true;
            this.m_LinkLabelToHomePageOfMuseScore.Text = "無料楽譜作成ソフト MuseScore の公式サイトを表示";
            // 
            // m_ButtonInstallMuseScore
            // 
            this.m_ButtonInstallMuseScore.Location = new System.Drawing.Point(219, 98);
            this.m_ButtonInstallMuseScore.Name = "m_ButtonInstallMuseScore";
            this.m_ButtonInstallMuseScore.Size = new System.Drawing.Size(266, 23);
            this.m_ButtonInstallMuseScore.TabIndex = 6;
            this.m_ButtonInstallMuseScore.Text = "無料楽譜作成ソフト MuseScore をインストール";
            this.m_ButtonInstallMuseScore.UseVisualStyleBackColor = true;
            this.m_ButtonInstallMuseScore.Click += new System.EventHandler(this.ButtonInstallMuseScore_Click);
            // 
            // m_ButtonBrowseDispScoreTool
            // 
            this.m_ButtonBrowseDispScoreTool.Location = new System.Drawing.Point(410, 58);
            this.m_ButtonBrowseDispScoreTool.Name = "m_ButtonBrowseDispScoreTool";
            this.m_ButtonBrowseDispScoreTool.Size = new System.Drawing.Size(75, 23);
            this.m_ButtonBrowseDispScoreTool.TabIndex = 2;
            this.m_ButtonBrowseDispScoreTool.Text = "参照";
            this.m_ButtonBrowseDispScoreTool.UseVisualStyleBackColor = true;
            this.m_ButtonBrowseDispScoreTool.Click += new System.EventHandler(this.ButtonBrowseDispScoreTool_Click);
            // 
            // m_TextBoxDispScoreTool
            // 
            this.m_TextBoxDispScoreTool.Location = new System.Drawing.Point(86, 60);
            this.m_TextBoxDispScoreTool.Name = "m_TextBoxDispScoreTool";
            this.m_TextBoxDispScoreTool.Size = new System.Drawing.Size(318, 19);
            this.m_TextBoxDispScoreTool.TabIndex = 1;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(24, 26);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(36, 36);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 5;
            this.pictureBox1.TabStop = false;
            // 
            // m_LabelSetDispScoreTool
            // 
            this.m_LabelSetDispScoreTool.AutoSize = true;
            this.m_LabelSetDispScoreTool.Location = new System.Drawing.Point(76, 32);
            this.m_LabelSetDispScoreTool.Name = "m_LabelSetDispScoreTool";
            this.m_LabelSetDispScoreTool.Size = new System.Drawing.Size(315, 12);
            this.m_LabelSetDispScoreTool.TabIndex = 0;
            this.m_LabelSetDispScoreTool.Text = "作成した MIDI ファイルを楽譜表示するためのツールを設定します。";
            // 
            // OptionForm
            // 
            this.AcceptButton = this.m_OkButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_CancelButton;
            this.ClientSize = new System.Drawing.Size(566, 510);
            this.Controls.Add(this.m_CancelButton);
            this.Controls.Add(this.m_OkButton);
            this.Controls.Add(this.m_OptionTabControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OptionForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "オプション";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OptionForm_FormClosing);
            this.Load += new System.EventHandler(this.OptionForm_Load);
            this.m_OptionTabControl.ResumeLayout(false);
            this.m_TabPageGeneralSettings.ResumeLayout(false);
            this.m_GroupBoxFileHistory.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_NumericUpDownNumOfFileHistory)).EndInit();
            this.m_GroupBoxInitialFont.ResumeLayout(false);
            this.m_PanelInitialFont.ResumeLayout(false);
            this.m_GroupBoxWindowLayout.ResumeLayout(false);
            this.m_TabPageSettingsOfKeyBoardImage.ResumeLayout(false);
            this.m_GroupBoxMarkColorOfChordNotes.ResumeLayout(false);
            this.m_GroupBoxMarkColorOfChordNotes.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_PictureBoxPreviewChordOnKeyBoardImage)).EndInit();
            this.m_GroupBoxKeyBoardImage.ResumeLayout(false);
            this.m_GroupBoxKeyBoardImage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_PictureBoxKeyBoardH24W6Bitmap)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_PictureBoxKeyBoardH24W5Bitmap)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_PictureBoxKeyBoardH24W4Bitmap)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_PictureBoxKeyBoardH16W6Bitmap)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_PictureBoxKeyBoardH16W5Bitmap)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_PictureBoxKeyBoardH16W4Bitmap)).EndInit();
            this.m_TabPageSettingsOfTranspose.ResumeLayout(false);
            this.m_GroupBoxNotationOfFlat.ResumeLayout(false);
            this.m_GroupBoxNotationOfFlat.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_TransposePictureBox)).EndInit();
            this.m_TabPageSettingsOfMidiOut.ResumeLayout(false);
            this.m_TabPageSettingsOfMidiOut.PerformLayout();
            this.m_GroupBoxPlayChord.ResumeLayout(false);
            this.m_GroupBoxPlayChord.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_RangePictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_VelocityTrackBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_PlayPictureBox)).EndInit();
            this.m_GroupBoxMidiOutDevice.ResumeLayout(false);
            this.m_GroupBoxMidiOutDevice.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_PictureBoxMidiOutDevice)).EndInit();
            this.m_TabPageGetChordSheet.ResumeLayout(false);
            this.m_GroupBoxChordFont.ResumeLayout(false);
            this.m_PanelChordFont.ResumeLayout(false);
            this.m_GroupBoxInsertCommand.ResumeLayout(false);
            this.m_GroupBoxInsertCommand.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_PictureBoxInsertCommand)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_NumericUpDownInsertTempo)).EndInit();
            this.m_TabPageExternalTool.ResumeLayout(false);
            this.m_GroupBoxDispScore.ResumeLayout(false);
            this.m_GroupBoxDispScore.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion  // #region "オプションフォーム 自動生成部分"

        #region "オプションフォーム 自動生成引数"

        /// <summary>
        /// Designer container, disposed in Dispose when not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Carries DialogResult.OK, the only result that keeps edits when FormClosing runs.
        /// </summary>
        private System.Windows.Forms.Button m_OkButton;
        /// <summary>
        /// Carries DialogResult.Cancel and is the form's CancelButton, so Esc also restores the
        /// previous settings.
        /// </summary>
        private System.Windows.Forms.Button m_CancelButton;
        /// <summary>
        /// The transpose tab is removed from this control at start, so its runtime indexes differ
        /// from the designer order.
        /// </summary>
        private System.Windows.Forms.TabControl m_OptionTabControl;
        private System.Windows.Forms.TabPage m_TabPageGeneralSettings;
        private System.Windows.Forms.TabPage m_TabPageSettingsOfKeyBoardImage;
        private System.Windows.Forms.GroupBox m_GroupBoxFileHistory;
        /// <summary>
        /// Range 0..32 at runtime; its value is not part of the Option snapshot.
        /// </summary>
        private System.Windows.Forms.NumericUpDown m_NumericUpDownNumOfFileHistory;
        private System.Windows.Forms.Label m_LabelNumOfFileHistory;
        private System.Windows.Forms.Button m_ButtonClearFileHistory;
        private System.Windows.Forms.GroupBox m_GroupBoxInitialFont;
        private System.Windows.Forms.Panel m_PanelInitialFont;
        private System.Windows.Forms.Label m_LabelInitialFontStyle;
        private System.Windows.Forms.Label m_LabelInitialFontName;
        private ColorButton m_ButtonSetInitialFontColor;
        private System.Windows.Forms.Label m_LabelInitialFontColor;
        private System.Windows.Forms.Label m_LabelInitialFontTag;
        private System.Windows.Forms.Button m_ButtonChangeInitialFont;
        private System.Windows.Forms.GroupBox m_GroupBoxWindowLayout;
        private DashStyleComboBox m_ComboBoxDashStyleOfPaperWidth;
        private DashStyleComboBox m_ComboBoxDashStyleOfCenterLine;
        private DashStyleComboBox m_ComboBoxDashStyleOfRightMargin;
        private DashStyleComboBox m_ComboBoxDashStyleOfLeftMargin;
        /// <summary>
        /// Hidden in the designer, together with its label.
        /// </summary>
        private ColorButton m_ButtonSetBackColorOfChildForm;
        private ColorButton m_ButtonSetLineColorOfPaperWidth;
        private ColorButton m_ButtonSetCenterLineColor;
        private ColorButton m_ButtonSetLineColorOfRightMargin;
        private ColorButton m_ButtonSetLineColorOfLeftMargin;
        private System.Windows.Forms.Label m_LabelBackColorOfChildForm;
        private System.Windows.Forms.Label m_LabelLineOfPaperWidth;
        private System.Windows.Forms.Label m_LabelCenterLine;
        private System.Windows.Forms.Label m_LabelLineOfRightMargin;
        private System.Windows.Forms.Label m_LabelLineOfLeftMargin;
        private System.Windows.Forms.GroupBox m_GroupBoxMarkColorOfChordNotes;
        private GroupBox m_GroupBoxKeyBoardImage;
        /// <summary>
        /// Selecting this box selects the H16W4 image, whose type name is saved as the keyboard
        /// image.
        /// </summary>
        private SelectionPictureBox m_PictureBoxKeyBoardH16W4Bitmap;
        /// <summary>
        /// Selected by the designer, so this image is the default choice and the fallback for
        /// unknown names.
        /// </summary>
        private SelectionPictureBox m_PictureBoxKeyBoardH24W6Bitmap;
        private SelectionPictureBox m_PictureBoxKeyBoardH24W5Bitmap;
        private SelectionPictureBox m_PictureBoxKeyBoardH24W4Bitmap;
        private SelectionPictureBox m_PictureBoxKeyBoardH16W6Bitmap;
        private SelectionPictureBox m_PictureBoxKeyBoardH16W5Bitmap;
        private Label m_LabelSelectKeyBoardImage;
        private Label m_LabelKeyBoardBitmapSizeW71H16;
        private Label m_LabelKeyBoardBitmapSizeW99H24;
        private Label m_LabelKeyBoardBitmapSizeW85H24;
        private Label m_LabelKeyBoardBitmapSizeW71H24;
        private Label m_LabelKeyBoardBitmapSizeW99H16;
        private Label m_LabelKeyBoardBitmapSizeW85H16;
        private Label m_LabelMarkColorOfRootNote;
        private ColorButton m_ButtonSetMarkColorOfRootNote;
        private Label m_LabelMarkColorOfSixthNote;
        private ColorButton m_ButtonSetMarkColorOfSixthNote;
        private Label m_LabelMarkColorOfSus4Note;
        private ColorButton m_ButtonSetMarkColorOfSus4Note;
        /// <summary>
        /// Removed from the tab control at start, yet its combo boxes keep supplying AccidentalMark
        /// and NotationOfFlat.
        /// </summary>
        private System.Windows.Forms.TabPage m_TabPageSettingsOfTranspose;
        private System.Windows.Forms.GroupBox m_GroupBoxNotationOfFlat;
        private System.Windows.Forms.ComboBox m_ComboBoxNotationOfFlat;
        private System.Windows.Forms.Label m_LabelNotationOfFlat;
        private System.Windows.Forms.ComboBox m_ComboBoxAccidentalMark;
        private System.Windows.Forms.Label m_LabelAccidentalMark;
        private System.Windows.Forms.Label m_LabelSelectAccidentalMark;
        private System.Windows.Forms.PictureBox m_TransposePictureBox;
        /// <summary>
        /// Its Image is created by UpdatePictureBoxPreviewChordOnKeyBoardImage and disposed there
        /// before each replacement.
        /// </summary>
        private System.Windows.Forms.PictureBox m_PictureBoxPreviewChordOnKeyBoardImage;
        private System.Windows.Forms.Label m_LabelSampleTag;
        /// <summary>
        /// Its text is the chord parsed for the preview, "C7sus4" from the designer.
        /// </summary>
        private System.Windows.Forms.Label m_LabelSampleChordPreviewOnKeyBoardImage;
        private System.Windows.Forms.Label m_LabelMarkColorOfOtherChordNotes;
        private ColorButton m_ButtonSetMarkColorOfOtherChordNotes;
        private System.Windows.Forms.Label m_LabeMarkColorOfTensionNote;
        private ColorButton m_ButtonSetMarkColorOfTensionNote;
        private System.Windows.Forms.Label m_LabelMarkColorOfSeventhNote;
        private ColorButton m_ButtonSetMarkColorOfSeventhNote;
        private System.Windows.Forms.TabPage m_TabPageSettingsOfMidiOut;
        private System.Windows.Forms.GroupBox m_GroupBoxMidiOutDevice;
        /// <summary>
        /// Items carry the device value -1 or 0..n-1; disabled when enumeration fails.
        /// </summary>
        private System.Windows.Forms.ComboBox m_ComboBoxMidiOutDevice;
        private System.Windows.Forms.GroupBox m_GroupBoxPlayChord;
        private ComboBoxGmProgram m_ComboBoxGmProgramInTabPageSettingsOfMidiOut;
        private System.Windows.Forms.Label m_LabelGmProgram;
        private System.Windows.Forms.Label m_LabelMidiOutDevice;
        private System.Windows.Forms.PictureBox m_PlayPictureBox;
        private System.Windows.Forms.PictureBox m_PictureBoxMidiOutDevice;
        private System.Windows.Forms.ComboBox m_ComboBoxPlayTime;
        private System.Windows.Forms.Label m_LabelPlayTime;
        /// <summary>
        /// Range 0..127 from the designer; its ValueChanged updates m_VelocityLabel.
        /// </summary>
        private System.Windows.Forms.TrackBar m_VelocityTrackBar;
        private System.Windows.Forms.Label m_VelocityTagLabel;
        /// <summary>
        /// Shows the velocity as a number; its designer text is a placeholder replaced at start.
        /// </summary>
        private System.Windows.Forms.Label m_VelocityLabel;
        /// <summary>
        /// Holds the three range images valued 3, 4 and 5, moved by the left and right buttons.
        /// </summary>
        private ListPictureBox m_RangePictureBox;
        private System.Windows.Forms.Label m_LabelMiddleC;
        private System.Windows.Forms.Label m_RangeLabel;
        private System.Windows.Forms.ComboBox m_ComboBoxPlayTimeOfEachSoundInArpeggio;
        private System.Windows.Forms.Label m_LabelPlayTimeOfEachSoundInArpeggio;
        private System.Windows.Forms.Button m_ButtonMoveRangeLeft;
        private System.Windows.Forms.Button m_ButtonMoveRangeRight;
        private System.Windows.Forms.CheckBox m_CheckBoxStartMidiPlayerAfterCreateSmf;
        private System.Windows.Forms.TabPage m_TabPageGetChordSheet;
        private System.Windows.Forms.GroupBox m_GroupBoxInsertCommand;
        private ComboBoxGmProgram m_ComboBoxGmProgramInTabPageGetChordSheet;
        private System.Windows.Forms.CheckBox m_CheckBoxInsertTempoCommand;
        /// <summary>
        /// Range 1..1024, designer value 74, re-bounded by InitializeNumericUpDownInsertTempo.
        /// </summary>
        private System.Windows.Forms.NumericUpDown m_NumericUpDownInsertTempo;
        private System.Windows.Forms.CheckBox m_CheckBoxInsertToneCommand;
        private System.Windows.Forms.Label m_LabelInsertComand;
        private System.Windows.Forms.PictureBox m_PictureBoxInsertCommand;
        private System.Windows.Forms.Label m_LabelTempoRange;
        private System.Windows.Forms.GroupBox m_GroupBoxChordFont;
        private System.Windows.Forms.Panel m_PanelChordFont;
        private System.Windows.Forms.Label m_LabelChordFontStyle;
        private System.Windows.Forms.Label m_LabelChordFontName;
        private ColorButton m_ButtonSetChordFontColor;
        private System.Windows.Forms.Label m_LabelChordFontColorTag;
        private System.Windows.Forms.Label m_LabelChordFontTag;
        private System.Windows.Forms.Button m_ButtonChangeChordFont;
        private System.Windows.Forms.TabPage m_TabPageExternalTool;
        private System.Windows.Forms.GroupBox m_GroupBoxDispScore;
        /// <summary>
        /// Icon picture on the external-tool tab; no handler is attached to it.
        /// </summary>
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label m_LabelSetDispScoreTool;
        /// <summary>
        /// Holds the score tool path that DispScoreTool reads and the browse button fills.
        /// </summary>
        private System.Windows.Forms.TextBox m_TextBoxDispScoreTool;
        private System.Windows.Forms.Button m_ButtonBrowseDispScoreTool;
        /// <summary>
        /// Its LinkUrl is empty in the designer and set in the constructor from
        /// Resources.HomePageUrlOfMuseScore.
        /// </summary>
        private LinkLabelEx m_LinkLabelToHomePageOfMuseScore;
        private System.Windows.Forms.Button m_ButtonInstallMuseScore;
        private System.Windows.Forms.Label m_LabelChordFont;
        /// <summary>
        /// Hidden in the designer; no method writes its text.
        /// </summary>
        private System.Windows.Forms.Label m_LabelChordShowEffects;

        #endregion  // #region "オプションフォーム 自動生成引数"
    }
}

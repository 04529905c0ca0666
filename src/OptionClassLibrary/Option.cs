/*
 * Holds the application's user settings as public fields, grouped by the settings pages named in
 * their comments, and gives each one a default in the constructor. Value equality runs through
 * operator ==, which Equals calls after a type check, and != negates it. Colors are compared by
 * their R, G and B channels and fonts by name and size, while the remaining fields are compared
 * directly. The first field that differs ends the comparison. GetHashCode combines the hashes of
 * all fields with XOR.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using StandardClassLibrary;
using ChordClassLibrary;
using MidiOutClassLibrary;

namespace OptionClassLibrary {
    /// <summary>
    /// All fields are public and mutable, and this class never checks them for range, only for
    /// equality.
    /// </summary>
    public class Option {
        // '参照'-'色設定'-'基本設定'
        public Color LineColorOfLeftMargin;
        public DashStyle DashStyleOfLeftMargin;
        public Color LineColorOfRightMargin;
        public DashStyle DashStyleOfRightMargin;
        public Color CenterLineColor;
        public DashStyle DashStyleOfCenterLine;
        public Color LineColorOfPaperWidth;
        public DashStyle DashStyleOfPaperWidth;
        public Color BackColorOfChildForm;

        // '参照'-'色設定'-'歌詞'
        public Font InitialFont;
        public Color InitialFontColor;

        // '参照'-'色設定'-'コード表'
        public Font ChordFont;
        public Color ChordFontColor;

        // '参照'-'色設定'-'キーボード'
        public string KeyBoardImageName;
        public Color MarkColorOfRootNote;
        public Color MarkColorOfSus4Note;
        public Color MarkColorOfSixthNote;
        public Color MarkColorOfSeventhNote;
        public Color MarkColorOfTensionNote;
        public Color MarkColorOfOtherChordNotes;

        // '参照'-'色設定'-'音名'
        public AccidentalMark AccidentalMark;
        public NotationOfFlat NotationOfFlat;

        // '参照'-'出力設定'
        public int MidiOutDeviceId;
        public bool StartMidiPlayerAfterCreateSmf;
        public GmProgram GmProgramAtSettingsOfMidiOut;
        public int PlayTime;
        public int PlayTimeOfEachSoundInArpeggio;
        public int Velocity;
        public int Range;
        public bool InsertTempoCommand;
        public int InsertTempo;
        public bool InsertToneCommand;

        // '参照'-'コードシート取得設定'
        public GmProgram GmProgramAtGetChordSheet;

        // インストール情報
        public string DispScoreTool;

        /// <summary>
        /// Sets every field, so no reference-type field starts out null; only the two fonts depend
        /// on the machine, through FontInfo.ContainsInInstalledFont.
        /// </summary>
        public Option() {
            // '参照'-'色設定'-'基本設定'
            LineColorOfLeftMargin = Color.FromArgb(0, 128, 255);
            DashStyleOfLeftMargin = DashStyle.Dot;
            LineColorOfRightMargin = Color.FromArgb(0, 128, 255);
            DashStyleOfRightMargin = DashStyle.Dot;
            CenterLineColor = Color.LightGray;
            DashStyleOfCenterLine = DashStyle.Dot;
            LineColorOfPaperWidth = Color.DarkRed;
            DashStyleOfPaperWidth = DashStyle.Solid;
            BackColorOfChildForm = Color.White;

            // '参照'-'色設定'-'歌詞'
            InitialFont = FontInfo.ContainsInInstalledFont("メイリオ") ? new Font("メイリオ", 9.0f) : new Font("ＭＳ ゴシック", 9.0f);
            InitialFontColor = Color.Black;

            // '参照'-'色設定'-'キーボード'
            KeyBoardImageName = "KeyBoardImageH24W6";
            MarkColorOfRootNote = Color.Red;
            MarkColorOfSus4Note = Color.FromArgb(128, 128, 255);
            MarkColorOfSixthNote = Color.FromArgb(128, 128, 255);
            MarkColorOfSeventhNote = Color.Lime;
            MarkColorOfTensionNote = Color.FromArgb(0, 128, 255);
            MarkColorOfOtherChordNotes = Color.FromArgb(255, 128, 0);

            // '参照'-'色設定'-'音名'
            AccidentalMark = AccidentalMark.Sharp;
            NotationOfFlat = NotationOfFlat.Half;

            // '参照'-'出力設定'
            MidiOutDeviceId = -1;
            // MidiOutDeviceId, just above, defaults to -1, the same value as MidiOut.MidiMapper,
            // which midiOutOpen takes as its device argument.
            StartMidiPlayerAfterCreateSmf = true;
            GmProgramAtSettingsOfMidiOut = GmProgram.AcousticGrandPiano;
            PlayTime = 800;
            PlayTimeOfEachSoundInArpeggio = 300;
            // 127 is the largest value that passes the 0x7F mask in MidiOut.NoteOn unchanged.
            Velocity = 127;
            Range = 4;
            InsertTempoCommand = true;
            InsertTempo = 64;
            InsertToneCommand = true;

            // '参照'-'コードシート取得設定'
            GmProgramAtGetChordSheet = GmProgram.AcousticGrandPiano;

            // '参照'-'色設定'-'コード表'
            ChordFont = FontInfo.ContainsInInstalledFont("メイリオ") ? new Font("メイリオ", 9.0f, FontStyle.Bold) : new Font("ＭＳ ゴシック", 9.0f, FontStyle.Bold); ;
            // Uses the same installed-font check as InitialFont, but in bold; operator == compares
            // only this font's name and size.
            ChordFontColor = Color.Black;

            // Starts empty; unlike KeyBoardImageName, operator == compares it with case-sensitive
            // ordinal string equality.
            DispScoreTool = string.Empty;
        }

        /// <summary>
        /// Unlike operator ==, this rejects null explicitly, and it rejects any object whose
        /// runtime type differs, including a class derived from Option, before any field is
        /// compared.
        /// </summary>
        public override bool Equals(object obj) {
            if (obj == null) {
                return false;
            }

            if (GetType() != obj.GetType()) {
                return false;
            }

            // Both operands are typed Option, so this calls the static operator below rather than
            // comparing references.
            return (this == (Option)obj);
        }

        /// <summary>
        /// XOR of the hashes of all fields, so the result changes whenever any public field is
        /// edited; a null KeyBoardImageName, font or DispScoreTool would throw a
        /// NullReferenceException here.
        /// </summary>
        public override Int32 GetHashCode() {
            return
                this.LineColorOfLeftMargin.GetHashCode() ^
                this.DashStyleOfLeftMargin.GetHashCode() ^
                this.LineColorOfRightMargin.GetHashCode() ^
                this.DashStyleOfRightMargin.GetHashCode() ^
                this.CenterLineColor.GetHashCode() ^
                this.DashStyleOfCenterLine.GetHashCode() ^
                this.LineColorOfPaperWidth.GetHashCode() ^
                this.DashStyleOfPaperWidth.GetHashCode() ^
                this.BackColorOfChildForm.GetHashCode() ^
                this.InitialFont.GetHashCode() ^
                this.InitialFontColor.GetHashCode() ^
                this.KeyBoardImageName.GetHashCode() ^
                this.MarkColorOfRootNote.GetHashCode() ^
                this.MarkColorOfSus4Note.GetHashCode() ^
                this.MarkColorOfSixthNote.GetHashCode() ^
                this.MarkColorOfSeventhNote.GetHashCode() ^
                this.MarkColorOfTensionNote.GetHashCode() ^
                this.MarkColorOfOtherChordNotes.GetHashCode() ^
                this.AccidentalMark.GetHashCode() ^
                this.NotationOfFlat.GetHashCode() ^
                this.MidiOutDeviceId.GetHashCode() ^
                this.StartMidiPlayerAfterCreateSmf.GetHashCode() ^
                this.GmProgramAtSettingsOfMidiOut.GetHashCode() ^
                this.PlayTime.GetHashCode() ^
                this.PlayTimeOfEachSoundInArpeggio.GetHashCode() ^
                this.Velocity.GetHashCode() ^
                this.Range.GetHashCode() ^
                this.InsertTempoCommand.GetHashCode() ^
                this.InsertTempo.GetHashCode() ^
                this.InsertToneCommand.GetHashCode() ^
                this.GmProgramAtGetChordSheet.GetHashCode() ^
                this.ChordFont.GetHashCode() ^
                this.ChordFontColor.GetHashCode() ^
                this.DispScoreTool.GetHashCode();
        }

        /// <summary>
        /// Compares two settings field by field and returns false at the first difference.
        /// </summary>
        public static bool operator ==(Option option1, Option option2) {
            // Two references to the same object, or two nulls, are equal; the object casts keep
            // this test from calling this operator again.
            if ((object)option1 == (object)option2) {
                return true;
            }

            // Exactly one null means unequal; past this point both operands are non-null.
            if ((object)option1 == null || (object)option2 == null) {
                return false;
            }

            // Colors are compared on R, G and B only, so Color.Red and Color.FromArgb(255, 0, 0)
            // match even though Color's own equality tells named and ARGB-built colors apart;
            // alpha is not compared.
            if(option1.LineColorOfLeftMargin.R != option2.LineColorOfLeftMargin.R) {
                return false;
            }
            if(option1.LineColorOfLeftMargin.G != option2.LineColorOfLeftMargin.G) {
                return false;
            }
            if(option1.LineColorOfLeftMargin.B != option2.LineColorOfLeftMargin.B) {
                return false;
            }
            // DashStyle and the other enum and bool fields are compared by value with !=.
            if (option1.DashStyleOfLeftMargin != option2.DashStyleOfLeftMargin) {
                return false;
            }

            if (option1.LineColorOfRightMargin.R != option2.LineColorOfRightMargin.R) {
                return false;
            }
            if(option1.LineColorOfRightMargin.G != option2.LineColorOfRightMargin.G) {
                return false;
            }
            if(option1.LineColorOfRightMargin.B != option2.LineColorOfRightMargin.B) {
                return false;
            }
            if (option1.DashStyleOfRightMargin != option2.DashStyleOfRightMargin) {
                return false;
            }
            if (option1.CenterLineColor.R != option2.CenterLineColor.R) {
                return false;
            }
            if (option1.CenterLineColor.G != option2.CenterLineColor.G) {
                return false;
            }
            if(option1.CenterLineColor.B != option2.CenterLineColor.B) {
                return false;
            }
            if (option1.DashStyleOfCenterLine != option2.DashStyleOfCenterLine) {
                return false;
            }

            if (option1.LineColorOfPaperWidth.R != option2.LineColorOfPaperWidth.R) {
                return false;
            }
            if (option1.LineColorOfPaperWidth.G != option2.LineColorOfPaperWidth.G) {
                return false;
            }
            if (option1.LineColorOfPaperWidth.B != option2.LineColorOfPaperWidth.B) {
                return false;
            }
            if (option1.DashStyleOfPaperWidth != option2.DashStyleOfPaperWidth) {
                return false;
            }
            if (option1.BackColorOfChildForm.R != option2.BackColorOfChildForm.R) {
                return false;
            }
            if (option1.BackColorOfChildForm.G != option2.BackColorOfChildForm.G) {
                return false;
            }
            if (option1.BackColorOfChildForm.B != option2.BackColorOfChildForm.B) {
                return false;
            }

            // option1.InitialFont == option2.InitialFontは成り立たない場合があるので、テキストで比較
            if (!option1.InitialFont.Name.Equals(option2.InitialFont.Name, StringComparison.CurrentCultureIgnoreCase)) {
                return false;
            }
            // Size is compared as an exact float; together with the case-insensitive name, it
            // decides whether two fonts match.
            if (option1.InitialFont.Size != option2.InitialFont.Size) {
                return false;
            }
            // Font colors follow the same R/G/B rule as the line colors.
            if (option1.InitialFontColor.R != option2.InitialFontColor.R) {
                return false;
            }
            if (option1.InitialFontColor.G != option2.InitialFontColor.G) {
                return false;
            }
            if (option1.InitialFontColor.B != option2.InitialFontColor.B) {
                return false;
            }

            // Image names match regardless of case under the current culture, e.g.
            // "keyboardimageh24w6" equals the default.
            if (!option1.KeyBoardImageName.Equals(option2.KeyBoardImageName, StringComparison.CurrentCultureIgnoreCase)) {
                return false;
            }
            if (option1.MarkColorOfRootNote.R != option2.MarkColorOfRootNote.R) {
                return false;
            }
            if (option1.MarkColorOfRootNote.G != option2.MarkColorOfRootNote.G) {
                return false;
            }
            if (option1.MarkColorOfRootNote.B != option2.MarkColorOfRootNote.B) {
                return false;
            }
            if (option1.MarkColorOfSus4Note.R != option2.MarkColorOfSus4Note.R) {
                return false;
            }
            if (option1.MarkColorOfSus4Note.G != option2.MarkColorOfSus4Note.G) {
                return false;
            }
            if(option1.MarkColorOfSus4Note.B != option2.MarkColorOfSus4Note.B) {
                return false;
            }
            if(option1.MarkColorOfSixthNote.R != option2.MarkColorOfSixthNote.R) {
                return false;
            }
            if(option1.MarkColorOfSixthNote.G != option2.MarkColorOfSixthNote.G) {
                return false;
            }
            if(option1.MarkColorOfSixthNote.B != option2.MarkColorOfSixthNote.B) {
                return false;
            }
            if(option1.MarkColorOfSeventhNote.R != option2.MarkColorOfSeventhNote.R) {
                return false;
            }
            if(option1.MarkColorOfSeventhNote.G != option2.MarkColorOfSeventhNote.G) {
                return false;
            }
            if(option1.MarkColorOfSeventhNote.B != option2.MarkColorOfSeventhNote.B) {
                return false;
            }
            if(option1.MarkColorOfTensionNote.R != option2.MarkColorOfTensionNote.R) {
                return false;
            }
            if(option1.MarkColorOfTensionNote.G != option2.MarkColorOfTensionNote.G) {
                return false;
            }
            if(option1.MarkColorOfTensionNote.B != option2.MarkColorOfTensionNote.B) {
                return false;
            }
            if(option1.MarkColorOfOtherChordNotes.R != option2.MarkColorOfOtherChordNotes.R) {
                return false;
            }
            if(option1.MarkColorOfOtherChordNotes.G != option2.MarkColorOfOtherChordNotes.G) {
                return false;
            }
            if(option1.MarkColorOfOtherChordNotes.B != option2.MarkColorOfOtherChordNotes.B) {
                return false;
            }

            if (option1.AccidentalMark != option2.AccidentalMark) {
                return false;
            }
            if(option1.NotationOfFlat != option2.NotationOfFlat) {
                return false;
            }

            // Numeric output settings are compared exactly, so a PlayTime of 800 against 801
            // already makes the settings unequal.
            if(option1.MidiOutDeviceId != option2.MidiOutDeviceId) {
                return false;
            }
            if (option1.StartMidiPlayerAfterCreateSmf != option2.StartMidiPlayerAfterCreateSmf) {
                return false;
            }
            if(option1.GmProgramAtSettingsOfMidiOut != option2.GmProgramAtSettingsOfMidiOut) {
                return false;
            }
            if(option1.PlayTime != option2.PlayTime) {
                return false;
            }
            if(option1.PlayTimeOfEachSoundInArpeggio != option2.PlayTimeOfEachSoundInArpeggio) {
                return false;
            }
            if (option1.Velocity != option2.Velocity) {
                return false;
            }
            if (option1.Range != option2.Range) {
                return false;
            }
            if (option1.InsertTempoCommand != option2.InsertTempoCommand) {
                return false;
            }
            if (option1.InsertTempo != option2.InsertTempo) {
                return false;
            }
            if (option1.InsertToneCommand != option2.InsertToneCommand) {
                return false;
            }

            if (option1.GmProgramAtGetChordSheet != option2.GmProgramAtGetChordSheet) {
                return false;
            }

            // option1.ChordFont == option2.ChordFontは成り立たない場合があるので、テキストで比較
            if (!option1.ChordFont.Name.Equals(option2.ChordFont.Name, StringComparison.CurrentCultureIgnoreCase)) {
                return false;
            }
            // As with InitialFont, ChordFont matches on its case-insensitive name plus exact size;
            // its Bold style plays no part.
            if (option1.ChordFont.Size != option2.ChordFont.Size) {
                return false;
            }
            if (option1.ChordFontColor.R != option2.ChordFontColor.R) {
                return false;
            }
            if (option1.ChordFontColor.G != option2.ChordFontColor.G) {
                return false;
            }
            if (option1.ChordFontColor.B != option2.ChordFontColor.B) {
                return false;
            }

            // String != compares ordinally and treats two nulls as equal, so "Tool" and "tool"
            // differ here.
            if(option1.DispScoreTool != option2.DispScoreTool) {
                return false;
            }

            // Reached only when every field above matched.
            return true;
        }

        /// <summary>
        /// Defined as the exact negation of ==, so null handling is the same.
        /// </summary>
        public static bool operator != (Option option1, Option option2) {
            return !(option1 == option2);
        }
    }
}

/*
 * A picture box showing a staff image that turns the mouse's vertical position into a note. Moving
 * updates a note label and draws a preview glyph, pressing plays the note through a MidiPlayEx on
 * channel 1, and releasing sends a note-off. Each 5-pixel row below Y 29 is one of 28 staff steps:
 * the row gives the scale step and octave, the current NoteBitmap adds the accidental text and
 * semitone shift, and NoteChar and MiddleC choose the label's script and octave numbering.
 * OnMouseMove and OnMouseDown write m_strNote and m_nMidiNoteNo; OnMouseUp and the Note and
 * IsNoteEmpty properties read them. Sound needs SetMidiPlayEx to have been called first.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using Project.Properties;
using UserExceptionClassLibrary;

using MidiPlayExClassLibrary;

namespace ScoreInputPictureBoxClassLibrary
{
    /// <summary>
    /// 楽譜入力用ピクチャボックス クラスライブラリ
    /// </summary>
    public class ScoreInputPictureBox : PictureBox
    {
        /// <summary>
        /// ♯♯付きの音符ビットマップ
        /// </summary>
        private NoteBitmap m_NoteBitmapWithDoubleSharp;
        
        /// <summary>
        /// ♯付きの音符ビットマップ
        /// </summary>
        private NoteBitmap m_NoteBitmapWithSharp;

        /// <summary>
        /// 変化記号なしの音符ビットマップ
        /// </summary>
        private NoteBitmap m_NoteBitmapWithoutAccidentalMark;

        /// <summary>
        /// ♯♭ナチュラルの音符ビットマップ
        /// </summary>
        private NoteBitmap m_NoteBitmapWithNatural;

        /// <summary>
        /// ♭付きの音符ビットマップ
        /// </summary>
        private NoteBitmap m_NoteBitmapWithFlat;

        /// <summary>
        /// ♭♭付きの音符ビットマップ
        /// </summary>
        private NoteBitmap m_NoteBitmapWithDoubleFlat;

        /// <summary>
        /// 現在の音符ビットマップ
        /// </summary>
        private NoteBitmap m_CurrentNoteBitmap;

        /// <summary>
        /// 音名配列の直値[全角カナ]
        /// </summary>
        private string[] m_strNotesFullSizeKana;

        /// <summary>
        /// 音名配列の直値[半角カナ]
        /// </summary>
        private string[] m_strNotesHalfSizeKana;

        /// <summary>
        /// 音名配列の直値[英字]
        /// </summary>
        private string[] m_strNotesAlphabet;

        /// <summary>
        /// フォーカスのある音名
        /// </summary>
        private string m_strNote;

        /// <summary>
        /// 音名に対応した番号配列
        /// </summary>
        private int[] m_nNoteNumbers;

        /// <summary>
        /// MIDIノート番号
        /// </summary>
        private int m_nMidiNoteNo;

        /// <summary>
        /// ベロシティ
        /// </summary>
        private int m_nVelocity;

        /// <summary>
        /// ミドルドの高さ   
        /// </summary>
        private MiddleCComboBoxClassLibrary.MiddleC m_MiddleC;

        /// <summary>
        /// 音名カナ文字の設定
        /// </summary>
        private NoteChar m_NoteChar;

        /// <summary>
        /// MIDI演奏クラス
        /// </summary>
        private MidiPlayEx m_MidiPlayEx;
        
        /// <summary>
        /// 楽譜入力用ピクチャボックス クラスのコンストラクタです
        /// </summary>
        public ScoreInputPictureBox()
        {
            // The glyphs must exist before any handler or property reads m_CurrentNoteBitmap. This
            // call also selects the glyph without an accidental.
            InitializeNoteBitmaps();
            InitializeNotes();
            // AutoSize sizes the control to the staff image, so the client coordinates in the
            // mouse handlers match the image's pixels, which the fixed offsets 29, 5 and 78 are
            // measured against.
            this.SizeMode = PictureBoxSizeMode.AutoSize;
            this.Image = Project.Properties.Resources.ScoreInputBitmap;
            // -1 means no note is stored yet. OnMouseUp rejects negative numbers, so a release
            // before any valid position sends nothing.
            m_nMidiNoteNo = -1;
            // The default velocity of 96 lies inside the 0 to 127 range that the Velocity setter
            // enforces.
            m_nVelocity = 96;
            m_MiddleC = MiddleCComboBoxClassLibrary.MiddleC.C4;
            m_NoteChar = ScoreInputPictureBoxClassLibrary.NoteChar.FullSizeKana;
            // With no player, OnMouseDown still builds the label but plays nothing, and OnMouseUp
            // exits early.
            m_MidiPlayEx = null;
            // An empty note string makes IsNoteEmpty true before the first valid mouse position.
            m_strNote = "";
       }

        /// <summary>
        /// 音符ビットマップの初期化を行う
        /// </summary>
        private void InitializeNoteBitmaps()
        {
            m_NoteBitmapWithDoubleSharp = new NoteBitmapWithDoubleSharp();
            m_NoteBitmapWithSharp = new NoteBitmapWithSharp();
            m_NoteBitmapWithoutAccidentalMark = new NoteBitmapWithoutAccidentalMark();
            m_NoteBitmapWithNatural = new NoteBitmapWithNatural();
            m_NoteBitmapWithFlat = new NoteBitmapWithFlat();
            m_NoteBitmapWithDoubleFlat = new NoteBitmapWithDoubleFlat();
            this.m_CurrentNoteBitmap = m_NoteBitmapWithoutAccidentalMark;
        }

        /// <summary>
        /// 音名関連の初期化を行う<br/>
        /// 全角・半角カナ文字のそれぞれの音名配列
        /// </summary>
        private void InitializeNotes()
        {
            //「全角カナ」文字の音名配列のセット
            m_strNotesFullSizeKana = new string[]
            {
                "ド",  "レ",  "ミ",  "ファ",  "ソ",  "ラ",  "シ"
            };

            // 「半角カナ」文字の音名配列のセット
            m_strNotesHalfSizeKana = new string[]
            { 
                "ﾄﾞ", "ﾚ", "ﾐ", "ﾌｧ", "ｿ", "ﾗ", "ｼ"
            };

            // 「英字」文字の音名配列のセット
            m_strNotesAlphabet = new string[]
            {
                "Do",  "Re",  "Mi",  "Fa",  "So",  "La",  "Si"
            };

            // 音名に対応した番号配列
            m_nNoteNumbers = new int[]
            {
                0,  2,  4,  5,  7,  9,  11
            };
        }

        /// <summary>
        /// マウス移動したときの処理をオーバライドして処理を行う
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            // The variable is declared outside the try so that finally can dispose it whether
            // drawing succeeded or an exception was thrown.
            Graphics gx = null;

            try
            {
                // Refresh repaints the control from its Image first. This erases the glyph drawn
                // on the previous move, because anything drawn through CreateGraphics is not kept
                // by the control.
                this.Refresh();

                // Rows are 5 pixels tall and start at Y 29, so Y 100 gives 71 / 5 = 14. Integer
                // division truncates toward zero, so Y 25 to 28 also give row 0.
                int nIndexOfLine = (e.Y - 29) / 5;

                // Only rows 0 to 27 are valid. Any other row throws, so the catch clears the label
                // and nothing is drawn.
                if (nIndexOfLine < 0 || nIndexOfLine > 27)
                {
                    throw new UserException(-1);
                }

                // Steps are counted upward from the bottom row 27, which gives 0 (Do). Row 20
                // gives 7 % 7 = 0, Do again one octave higher, and row 14 gives 13 % 7 = 6 (Si).
                int nNoteNumber = (27 - nIndexOfLine) % 7;

                // The octave number in the label rises by one every 7 rows and is shifted by the
                // integer value of the MiddleC setting; row 14 gives 1 + (int)m_MiddleC - 2.
                int nOctaveNumber = (27 - nIndexOfLine) / 7 + (int)m_MiddleC - 2;

                StringBuilder noteString = new StringBuilder();

                // Only the three NoteChar values are handled. Any other value leaves the name part
                // of the label empty.
                switch (m_NoteChar)
                {
                    case NoteChar.FullSizeKana:
                        noteString.Append(m_strNotesFullSizeKana[nNoteNumber]);
                        break;

                    case NoteChar.HalfSizeKana:
                        noteString.Append(m_strNotesHalfSizeKana[nNoteNumber]);
                        break;

                    case NoteChar.Alphabet:
                        noteString.Append(m_strNotesAlphabet[nNoteNumber]);
                        break;
                }

                // The accidental text goes between the note name and the octave number.
                noteString.Append(m_CurrentNoteBitmap.AccidentalMarkString);

                noteString.Append(nOctaveNumber);

                m_strNote = noteString.ToString();

                // The number is only updated while no button is held. During a drag it keeps the
                // note that OnMouseDown started, so OnMouseUp turns off the note that is actually
                // sounding.
                if (e.Button == MouseButtons.None)
                {
                    // MiddleC cancels out: (octave + 5 - M) * 12 equals ((27 - row) / 7 + 3) * 12,
                    // so the result depends only on the row and the accidental. Row 14 with no
                    // accidental gives 4 * 12 + 11 = 59, row 27 gives 36 and row 0 gives 83, each
                    // then shifted by -2 to +2.
                    m_nMidiNoteNo = (nOctaveNumber + 5 - (int)m_MiddleC) * 12 + m_nNoteNumbers[nNoteNumber] + m_CurrentNoteBitmap.AccidentalMarkOffset;
                }

                // The vertical target is the row's top plus 3 pixels, so row 14 gives 102. The
                // glyph's CenterY pixel is placed there and its CenterX pixel at x 78.
                int nY = 29 + nIndexOfLine * 5 + 3;

                gx = this.CreateGraphics();

                gx.DrawImage(
                    m_CurrentNoteBitmap.Bitmap,
                    78 - m_CurrentNoteBitmap.CenterX,
                    nY - m_CurrentNoteBitmap.CenterY
                 );
            }
            catch (Exception ex)
            {
                // Any failure, including a row outside 0 to 27, clears the label so that
                // IsNoteEmpty reports true. m_nMidiNoteNo keeps its last value.
                m_strNote = "";
            }
            finally
            {
                if (gx != null)
                {
                    gx.Dispose();
                    gx = null;
                }
               
                // base.OnMouseMove runs in finally, so MouseMove subscribers are raised even for
                // invalid rows, and they read Note and IsNoteEmpty already updated for this
                // position.
                base.OnMouseMove(e);
            }
        }

        /// <summary>
        /// マウスダウンしたときの処理をオーバライドして処理を行う
        /// </summary>
        /// <param name="mouseEventArgs"></param>
        protected override void OnMouseDown(MouseEventArgs mouseEventArgs)
        {
            try
            {
                // The same row, scale-step and octave arithmetic as OnMouseMove is repeated here,
                // so a press computes its note even when no move preceded it at that spot.
                int nIndexOfLine = (mouseEventArgs.Y - 29) / 5;

                if (nIndexOfLine < 0 || nIndexOfLine > 27)
                {
                    throw new UserException(-1);
                }

                int nNoteNumber = (27 - nIndexOfLine) % 7;

                int nOctaveNumber = (27 - nIndexOfLine) / 7 + (int)m_MiddleC - 2;

                StringBuilder noteString = new StringBuilder();

                switch (m_NoteChar)
                {
                    case NoteChar.FullSizeKana:
                        noteString.Append(m_strNotesFullSizeKana[nNoteNumber]);
                        break;

                    case NoteChar.HalfSizeKana:
                        noteString.Append(m_strNotesHalfSizeKana[nNoteNumber]);
                        break;

                    case NoteChar.Alphabet:
                        noteString.Append(m_strNotesAlphabet[nNoteNumber]);
                        break;
                }

                noteString.Append(m_CurrentNoteBitmap.AccidentalMarkString);

                noteString.Append(nOctaveNumber);

                m_strNote = noteString.ToString();

                // Unlike OnMouseMove, the number is always recomputed here. It stays stored for
                // OnMouseUp even when the checks below throw.
                m_nMidiNoteNo = (nOctaveNumber + 5 - (int)m_MiddleC) * 12 + m_nNoteNumbers[nNoteNumber] + m_CurrentNoteBitmap.AccidentalMarkOffset;

                // Negative codes mark an unusable position and clear the label. Code 0 below only
                // means no sound can be made, so the label is kept.
                if (m_nMidiNoteNo < 0)
                {
                    throw new UserException(-2);
                }

                if (m_nMidiNoteNo > 127)
                {
                    throw new UserException(-3);
                }

                if (m_MidiPlayEx == null)
                {
                    throw new UserException(0);
                }

                // OpenMidiPlay is called on every press, and a negative result is treated as a
                // failure to open.
                if (m_MidiPlayEx.OpenMidiPlay() < 0)
                {
                    throw new UserException(0);
                }

                // The program on channel 1 is reset to Acoustic Grand Piano before every note-on.
                m_MidiPlayEx.MidiPlay.ProgramChange((byte)MidiPlayClassLibrary.Event.Channel.Ch1, MidiOutClassLibrary.GmProgram.AcousticGrandPiano);

                // Both byte casts are in range: the note number was checked against 0 to 127
                // above, and the velocity is clamped by the Velocity setter.
                m_MidiPlayEx.MidiPlay.NoteOn(
                    (int)MidiPlayClassLibrary.Event.Channel.Ch1,
                    (byte)m_nMidiNoteNo,
                    (byte)m_nVelocity
                 );
            }
            catch (UserException userException)
            {
                // Code 0 (no player, or open failed) falls through this test and keeps the label.
                if (userException.Code < 0)
                {
                    m_strNote = "";
                }
            }
            catch (Exception exception)
            {
                // Any other exception, for example one thrown by the player calls, also clears the
                // label.
                m_strNote = "";
            }
            finally
            {
                base.OnMouseDown(mouseEventArgs);
            }
        }

        /// <summary>
        /// マウスアップしたときの処理をオーバライドして処理を行う
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            try
            {
                // These codes only exit early. The catch ignores every exception and does not
                // touch the label.
                if (m_MidiPlayEx == null)
                {
                    throw new UserException(-1);
                }

                // A stored -1, or a number outside 0 to 127, produces no note-off.
                if (m_nMidiNoteNo < 0)
                {
                    throw new UserException(-2);
                }

                if (m_nMidiNoteNo > 127)
                {
                    throw new UserException(-3);
                }
                
                // The note-off uses whatever number the last press, or the last move without a
                // button, stored. m_nMidiNoteNo is not reset, so a second release repeats the same
                // note-off.
                m_MidiPlayEx.MidiPlay.NoteOff((int)MidiPlayClassLibrary.Event.Channel.Ch1, (byte)m_nMidiNoteNo );

            }
            catch (Exception exception)
            {
            }
            finally
            {
                // base.OnMouseUp runs in finally, so MouseUp subscribers are raised even when no
                // note-off was sent.
                base.OnMouseUp(e);
            }
        }

        /// <summary>
        /// ミドルドの高さを返す/セットする
        /// </summary>
        public MiddleCComboBoxClassLibrary.MiddleC MiddleC
        {
            get
            {
                return this.m_MiddleC;
            }

            set
            {
                // Only the octave digits of labels built after this change. The MIDI number does
                // not depend on this value.
                this.m_MiddleC = value;
            }
            
        }

        /// <summary>
        /// 音名の表記方法を返す/セットする
        /// </summary>
        public NoteChar NoteChar
        {
            get
            {
                return this.m_NoteChar;
            }

            set
            {
                // The new style takes effect on the next mouse event. m_strNote is not rebuilt
                // here.
                this.m_NoteChar = value;
            }
        }

        /// <summary>
        /// 変化記号を返す/セットする
        /// </summary>
        public AccidentalMark AccidentalMark
        {
            get
            {
                // The getter reads the accidental from whichever glyph is current.
                return this.m_CurrentNoteBitmap.AccidentalMark;
            }

            set
            {
                // Any value other than the five listed, including No, selects the glyph without an
                // accidental.
                switch(value)
                {
                    case AccidentalMark.DoubleSharp:
                        this.m_CurrentNoteBitmap = m_NoteBitmapWithDoubleSharp;
                        break;
                    case AccidentalMark.Sharp:
                        this.m_CurrentNoteBitmap = m_NoteBitmapWithSharp;
                        break;
                    case AccidentalMark.Flat:
                        this.m_CurrentNoteBitmap = m_NoteBitmapWithFlat;
                        break;
                    case AccidentalMark.DoubleFlat:
                        this.m_CurrentNoteBitmap = m_NoteBitmapWithDoubleFlat;
                        break;
                    case AccidentalMark.Natural:
                        this.m_CurrentNoteBitmap = m_NoteBitmapWithNatural;
                        break;
                    default:
                        this.m_CurrentNoteBitmap = m_NoteBitmapWithoutAccidentalMark;
                        break;
                }
            }
        }

        /// <summary>
        /// 変化記号の文字カテゴリを返す/セットする
        /// </summary>
        public AccidentalMarkChar AccidentalMarkChar
        {
            get
            {
                // Only the current glyph is read. The setter keeps all six glyphs equal, so this
                // value stands for all of them.
                return m_CurrentNoteBitmap.AccidentalMarkChar;
            }

            set
            {
                // The style is written to every glyph, not just the current one, so a later change
                // of AccidentalMark keeps the chosen style.
                this.m_NoteBitmapWithDoubleSharp.AccidentalMarkChar = value;
                this.m_NoteBitmapWithSharp.AccidentalMarkChar = value;
                this.m_NoteBitmapWithoutAccidentalMark.AccidentalMarkChar = value;
                this.m_NoteBitmapWithNatural.AccidentalMarkChar = value;
                this.m_NoteBitmapWithFlat.AccidentalMarkChar = value;
                this.m_NoteBitmapWithDoubleFlat.AccidentalMarkChar = value;
            }
        }

        /// <summary>
        /// 拡張された変化記号を返す/セットする
        /// </summary>
        public AccidentalMarkEx AccidentalMarkEx
        {
            get
            {
                AccidentalMarkEx accidentalMarkEx = AccidentalMarkEx.No; 
                
                // Combines the current accidental with its character style. Double sharp and
                // natural each have a single form because their strings do not depend on the
                // style.
                switch(m_CurrentNoteBitmap.AccidentalMark)
                {
                    case AccidentalMark.DoubleSharp:
                        accidentalMarkEx = AccidentalMarkEx.DoubleSharp;
                        break;

                    case AccidentalMark.Sharp:
                        accidentalMarkEx = (m_CurrentNoteBitmap.AccidentalMarkChar == AccidentalMarkChar.HalfSize) ? AccidentalMarkEx.SharpHalfSize : AccidentalMarkEx.SharpFullSize;
                        break;

                    case AccidentalMark.Flat:
                        accidentalMarkEx = (m_CurrentNoteBitmap.AccidentalMarkChar == AccidentalMarkChar.HalfSize) ? AccidentalMarkEx.FlatHalfSize : AccidentalMarkEx.FlatFullSize;
                        break;

                    case AccidentalMark.DoubleFlat:
                        accidentalMarkEx = (m_CurrentNoteBitmap.AccidentalMarkChar == AccidentalMarkChar.HalfSize) ? AccidentalMarkEx.DoubleFlatHalfSize : AccidentalMarkEx.DoubleFlatFullSize;
                        break;

                    case AccidentalMark.Natural:
                        accidentalMarkEx = AccidentalMarkEx.Natural;
                        break;
                    default:
                        accidentalMarkEx = AccidentalMarkEx.No;
                        break;
                }
           
                return accidentalMarkEx;
            }

            set
            {
                // The accidental is selected first and the style applied after; since the style
                // goes to all six glyphs, the order does not matter. DoubleSharp, Natural and the
                // default case leave the style as it was.
                switch(value)
                {
                    case AccidentalMarkEx.DoubleSharp:
                        this.AccidentalMark = AccidentalMark.DoubleSharp;
                        break;

                    case AccidentalMarkEx.SharpHalfSize:
                        this.AccidentalMark = AccidentalMark.Sharp;
                        this.AccidentalMarkChar = AccidentalMarkChar.HalfSize;
                        break;

                    case AccidentalMarkEx.SharpFullSize:
                        this.AccidentalMark = AccidentalMark.Sharp;
                        this.AccidentalMarkChar = AccidentalMarkChar.FullSize;
                        break;

                    case AccidentalMarkEx.FlatHalfSize:
                        this.AccidentalMark = AccidentalMark.Flat;
                        this.AccidentalMarkChar = AccidentalMarkChar.HalfSize;
                        break;

                    case AccidentalMarkEx.FlatFullSize:
                        this.AccidentalMark = AccidentalMark.Flat;
                        this.AccidentalMarkChar = AccidentalMarkChar.FullSize;
                        break;

                    case AccidentalMarkEx.DoubleFlatHalfSize:
                        this.AccidentalMark = AccidentalMark.DoubleFlat;
                        this.AccidentalMarkChar = AccidentalMarkChar.HalfSize;
                        break;

                    case AccidentalMarkEx.DoubleFlatFullSize:
                        this.AccidentalMark = AccidentalMark.DoubleFlat;
                        this.AccidentalMarkChar = AccidentalMarkChar.FullSize;
                        break;

                    case AccidentalMarkEx.Natural:
                        this.AccidentalMark = AccidentalMark.Natural;
                        break;

                    default:
                        this.AccidentalMark = AccidentalMark.No;
                        break;
                }
            }
        }

        /// <summary>
        /// 現在の音符が空状態であればtrue、そうでなければfalseを返す
        /// </summary>
        public bool IsNoteEmpty
        {
            get
            {
                bool result = false;

                // True after construction, and whenever the last mouse event hit an invalid row or
                // failed in some other way.
                if(this.m_strNote.Length == 0)
                {
                    result = true;
                }
                else
                {
                    result = false;
                }
                return result;
            }
        }

        /// <summary>
        /// 現在の音符を返す
        /// </summary>
        public string Note
        {
            get
            {
                return this.m_strNote;
            }
        }

        /// <summary>
        /// ベロシティを返す/セットする
        /// </summary>
        public int Velocity
        {
            set
            {
                // Clamps to the MIDI range, so -5 becomes 0 and 200 becomes 127.
                m_nVelocity = (value < 0) ? 0 : (value > 127) ? 127 : value;
            }

            get
            {
                return m_nVelocity;
            }
        }

        /// <summary>
        /// MIDI演奏クラスをセットする/外部呼出し用
        /// </summary>
        /// <param name="midiPlayEx">MIDI演奏クラスのオブジェクト</param>
        public void SetMidiPlayEx(ref MidiPlayEx midiPlayEx)
        {
            // Only the object reference is stored. The ref parameter is never written, and later
            // reassigning the caller's variable does not change this field.
            m_MidiPlayEx = midiPlayEx;
        }
    }
}

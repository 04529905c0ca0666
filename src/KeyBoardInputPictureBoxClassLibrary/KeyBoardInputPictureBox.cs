/*
 * A PictureBox that shows a keyboard image, turns mouse positions into MIDI note numbers through
 * the white- and black-key bitmap helpers, and keeps a name string for the key last hovered or
 * pressed. Mouse move only updates the name. Mouse down paints the pressed key, updates the name,
 * and sends a program change and note-on through the player given to SetMidiPlayEx. Mouse up
 * repaints the key at the stored press point and sends note-off for the stored note. The MiddleC,
 * NoteChar and AccidentalMark settings are read each time a name is built.
 */
using System;
using System.Windows.Forms;

using MidiOutClassLibrary;
using UserExceptionClassLibrary;
using MiddleCComboBoxClassLibrary;
using MidiPlayExClassLibrary;

namespace KeyBoardInputPictureBoxClassLibrary
{
    /// <summary>
    /// 鍵盤入力ピクチャボックス
    /// </summary>
    public class KeyBoardInputPictureBox : PictureBox
    {
        /// <summary>
        /// 白鍵のビットマップ
        /// </summary>
        private KeyBoardInputBitmapWhiteKey m_KeyBoardInputBitmapWhiteKey;

        /// <summary>
        /// 黒鍵のビットマップ
        /// </summary>
        private KeyBoardInputBitmapBlackKey m_KeyBoardInputBitmapBlackKey;

        /// <summary>
        /// 鍵盤の1つのキー
        /// </summary>
        private Key[] m_Keys;

        /// <summary>
        /// 音名
        /// </summary>
        private string m_strNote;

        /// <summary>
        /// キー押下位置
        /// </summary>
        private System.Drawing.Point m_KeyDownPoint;

        /// <summary>
        /// キー押下位置の鍵盤のMIDIノート番号
        /// </summary>
        private int m_nMidiNoteNo;

        /// <summary>
        /// べロシティ
        /// </summary>
        private int    m_nVelocity;

        /// <summary>
        /// ドの位置
        /// </summary>
        private MiddleCComboBoxClassLibrary.MiddleC m_MiddleC;

        /// <summary>
        /// 文字種
        /// </summary>
        private NoteChar m_NoteChar;

        /// <summary>
        /// 派生記号
        /// </summary>
        private AccidentalMark  m_AccidentalMark;

        /// <summary>
        /// リアルタイムMIDIプレイヤー
        /// </summary>
        private MidiPlayEx m_MidiPlayEx;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public KeyBoardInputPictureBox()
        {
            InitializeKeyBoardBitmap();
            InitializeKeys();
            // AutoSize sizes the control to the image, so mouse coordinates line up with the
            // helper bitmaps' pixel positions.
            SizeMode = PictureBoxSizeMode.AutoSize;
            Image = Project.Properties.Resources.BitmapKeyBoardAllKeysUp;
            // -1 means no pressed key, the same value the helpers use for a miss.
            m_nMidiNoteNo = -1;
            m_nVelocity = 96;
            m_MiddleC = MiddleC.C4;
            m_NoteChar = NoteChar.FullSizeKana;
            m_AccidentalMark = AccidentalMark.SharpHalfSize;
            // The player stays null until SetMidiPlayEx is called. Until then a press still paints
            // and names the key but sends no MIDI.
            m_MidiPlayEx = null;
            m_strNote = string.Empty;
        }

        /// <summary>
        /// 鍵盤ビットマップの初期化
        /// </summary>
        public void InitializeKeyBoardBitmap()
        {
            m_KeyBoardInputBitmapWhiteKey = new KeyBoardInputBitmapWhiteKey();
            m_KeyBoardInputBitmapBlackKey = new KeyBoardInputBitmapBlackKey();
        }

        /// <summary>
        /// 鍵盤の1つのキーの初期化
        /// </summary>
        private void InitializeKeys()
        {
            // The array index is the value (n - 36) % 12 computed in the mouse handlers. Index 0
            // must therefore be the key for note 36, with each next index one note number higher.
            m_Keys = new Key[]
            { 
                new KeyDo(),
                new KeyDoS(),
                new KeyRe(),
                new KeyReS(),
                new KeyMi(),
                new KeyFa(),
                new KeyFaS(),
                new KeySo(),
                new KeySoS(),
                new KeyLa(),
                new KeyLaS(),
                new KeySi()
            };
        }

        /// <summary>
        /// マウス移動コールバック
        /// </summary>
        /// <param name="e"> マウスイベントの引数 </param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            // MIDIノート番号に対応する鍵盤を取得
            int nMidiNoteNo = -1;
            // White is looked up before black. Because a miss leaves the ref value unchanged, a
            // hit on either mask survives, and a black hit overrides a white one.
            m_KeyBoardInputBitmapWhiteKey.GetMidiNoteNo(e.Location, ref nMidiNoteNo);
            m_KeyBoardInputBitmapBlackKey.GetMidiNoteNo(e.Location, ref nMidiNoteNo);
            // 鍵盤の場合
            if (nMidiNoteNo >= 0)
            {
                // Example: note 61 gives (61 - 36) % 12 = 1, the second entry of m_Keys. Every
                // table note is at least 36, so the index is never negative.
                int nPitch = (nMidiNoteNo - 36) % 12;
                // With c = (int)m_MiddleC, the octave is n / 12 - 5 + c. Note 60 gives 5 - 5 + c =
                // c.
                int nOctave = nMidiNoteNo / 12 - (5 - (int)m_MiddleC);
                m_strNote = m_Keys[nPitch].GetName(m_NoteChar, m_AccidentalMark) + nOctave;
            }
            // 鍵盤以外の場合
            else
            {
                m_strNote = string.Empty;
            }
            base.OnMouseMove(e);
        }

        /// <summary>
        /// マウスボタン押下コールバック
        /// </summary>
        /// <param name="mouseEventArgs"> マウスイベントの引数 </param>
        protected override void OnMouseDown(MouseEventArgs mouseEventArgs)
        {
            System.Drawing.Graphics graphics = null;
            try
            {
                m_KeyDownPoint = mouseEventArgs.Location;
                // MIDIノート番号を取得し、指定したキーを押下する
                m_nMidiNoteNo = -1;
                // Drawing goes through CreateGraphics onto the control surface, so the Image
                // property keeps the all-keys-up bitmap.
                graphics = CreateGraphics();
                m_KeyBoardInputBitmapWhiteKey.KeyDown(graphics, mouseEventArgs.Location, ref m_nMidiNoteNo);
                m_KeyBoardInputBitmapBlackKey.KeyDown(graphics, mouseEventArgs.Location, ref m_nMidiNoteNo);
                // MIDIノート番号が、鍵盤内でない場合
                if (m_nMidiNoteNo < 0)
                {
                    // Negative codes mean no usable key, and the catch below clears the name for
                    // them.
                    throw new UserException(-1);
                }
                // MIDIノート番号が、0～127の範囲でない場合
                if (m_nMidiNoteNo > 127)
                {
                    throw new UserException(-2);
                }
                // リアルタイムMIDI演奏（ノートオン）
                int nPitch = (m_nMidiNoteNo - 36) % 12;
                int nOctave = m_nMidiNoteNo / 12 - (5 - (int)m_MiddleC);
                // The name is built before the player checks, so it stays set even when no sound
                // can be sent.
                m_strNote = m_Keys[nPitch].GetName(m_NoteChar, m_AccidentalMark) + nOctave;
                // リアルタイムMIDIプレイヤーのインスタンスがない場合
                if (m_MidiPlayEx == null)
                {
                    // Code 0 is not negative, so the catch keeps the note name while the MIDI
                    // output is skipped.
                    throw new UserException(0);
                }
                // MIDIデバイスが開いていない場合
                if (m_MidiPlayEx.OpenMidiPlay() < 0)
                {
                    throw new UserException(0);
                }
                // Channel 0 is set to the piano program on every press, then note-on sends the
                // stored velocity. The earlier checks and the Velocity setter keep both byte casts
                // within 0 to 127.
                m_MidiPlayEx.MidiPlay.ProgramChange(0, GmProgram.AcousticGrandPiano);
                m_MidiPlayEx.MidiPlay.NoteOn(0, (byte)m_nMidiNoteNo, (byte)m_nVelocity);
            }
            catch (UserException userException)
            {
                if (userException.Code < 0)
                {
                    m_strNote = string.Empty;
                }
            }
            catch (Exception)
            {
                // Any other failure, such as one thrown while opening or sending to the device,
                // also clears the name.
                m_strNote = string.Empty;
            }
            finally
            {
                // メモリ解放
                if (graphics != null)
                {
                    // Runs whether or not an exception occurred, so the Graphics is always
                    // released and the base handler always raises MouseDown.
                    graphics.Dispose();
                    graphics = null;
                }
                base.OnMouseDown(mouseEventArgs);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            System.Drawing.Graphics graphics = null;
            try
            {
                // リアルタイムMIDI演奏（ノートオフ）
                graphics = CreateGraphics();
                // Both helpers get the press point, not e.Location, so the key painted down is the
                // one restored even if the release happens elsewhere.
                m_KeyBoardInputBitmapWhiteKey.KeyUp(graphics, m_KeyDownPoint);
                m_KeyBoardInputBitmapBlackKey.KeyUp(graphics, m_KeyDownPoint);
                // リアルタイムMIDIプレイヤーのインスタンスがない場合
                if (m_MidiPlayEx == null)
                {
                    // Every failure here is swallowed by the empty catch. After a press outside
                    // the keys, m_nMidiNoteNo is -1, so no note-off is sent.
                    throw new UserException(-1);
                }
                // MIDIノート番号が、鍵盤内でない場合
                if (m_nMidiNoteNo < 0)
                {
                    throw new UserException(-2);
                }
                // MIDIノート番号が、0～127の範囲でない場合
                if (m_nMidiNoteNo > 127)
                {
                    throw new UserException(-3);
                }
                m_MidiPlayEx.MidiPlay.NoteOff(0, (byte)m_nMidiNoteNo);
            }
            catch (Exception)
            {
            }
            finally 
            {
                // メモリ解放
                if (graphics != null)
                {
                    graphics.Dispose();
                    graphics = null;
                }
                base.OnMouseUp(e);
            }
        }

        /// <summary>
        /// Read on the next mouse move or press; changing it does not rename the note already held
        /// in Note.
        /// </summary>
        public MiddleC MiddleC
        {
            get
            {
                return m_MiddleC;
            }
            set
            {
                m_MiddleC = value;
            }
        }

        /// <summary>
        /// Selects which entry of each key's name list GetName returns.
        /// </summary>
        public NoteChar NoteChar
        {
            get
            {
                return m_NoteChar;
            }
            set
            {
                m_NoteChar = value;
            }
        }

        public AccidentalMark AccidentalMark
        {
            get
            {
                return m_AccidentalMark;
            }
            set
            {
                m_AccidentalMark = value;
            }
        }

        /// <summary>
        /// 鍵盤内をクリックした場合、鍵盤の名前を表すプロパティ（名前に派生パーツはつかない）
        /// （Falseのとき、鍵盤内をクリックしている、Trueのとき、鍵盤内をクリックしていない）
        /// </summary>
        public bool IsNoteEmpty
        {
            get
            {
                // True before any mouse event and after a move or press that misses every key.
                return m_strNote.Length == 0;
            }
        }

        /// <summary>
        /// 鍵盤内をクリックした場合、鍵盤の名前を表すプロパティ（名前に派生パーツがつく）
        /// </summary>
        public string Note
        {
            get
            {
                return m_strNote;
            }
        }

        /// <summary>
        /// 鍵盤内をクリックした場合に演奏するべロシティを表すプロパティ
        /// </summary>
        public int Velocity
        {
            get
            {
                return m_nVelocity;
            }
            set
            {
                // Clamps to 0 to 127, so 200 becomes 127 and -5 becomes 0.
                m_nVelocity = value < 0 ? 0 : value > 127 ? 127 : value;
            }
        }

        /// <summary>
        /// MIDI外部機器にMIDIメッセージを送るリアルタイムプレイヤーのインスタンスを保存しておく
        /// </summary>
        /// <param name="midiPlayEx"> リアルタイムMIDIプレイヤー </param>
        public void SetMidiPlayEx(ref MidiPlayEx midiPlayEx)
        {
            // Only the reference is stored. OpenMidiPlay is called on it at each mouse down.
            m_MidiPlayEx = midiPlayEx;
        }
    }
}

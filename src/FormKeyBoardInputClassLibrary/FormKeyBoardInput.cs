/*
 * Provides a modeless tool window that turns clicks on a piano-keyboard picture into note text and
 * inserts it into a target child editor form. When the mouse moves over the keyboard control, the
 * window builds a preview in the note label. The preview is the hovered note, then either a delta
 * time or a gate/step time pair, then an optional velocity; a mouse press inserts that preview
 * into the target. The option controls send their settings to the keyboard control and set a
 * shared dirty flag. LoadConfig and SaveConfig clear that flag after reading or writing the same
 * settings as XML. A user close only hides the window, so the same instance can be shown again for
 * another target.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace FormKeyBoardInputClassLibrary
{
    /// <summary>
    /// The window keeps no note data of its own: the keyboard control supplies the hovered note,
    /// and the target form receives the text and handles undo and redo.
    /// </summary>
    public class FormKeyBoardInput : Form
    {
        /// <summary>
        /// Editor that receives inserted notes and undo/redo requests; while null, clicks on the
        /// keyboard and the undo/redo buttons do nothing.
        /// </summary>
        private ChildFormClassLibrary.ChildForm m_TargetChildForm;
        /// <summary>
        /// Dirty flag set by every option handler and cleared only after a successful load or save;
        /// SaveConfig writes nothing while it is false.
        /// </summary>
        private Boolean m_fChanged;

        /// <summary>
        /// Container that owns components such as the image list, released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private KeyBoardInputPictureBoxClassLibrary.KeyBoardInputPictureBox m_KeyBoardInputPictureBox;
        private GroupBox m_GroupBoxNoteChar;
        private RadioButton m_RadioButtonNoteCharAlphabet;
        private RadioButton m_RadioButtonNoteCharHalfSizeKana;
        private RadioButton m_RadioButtonNoteCharFullSizeKana;
        private Label m_NoteLabel;
        private Button m_RedoButton;
        private Button m_UndoButton;
        private GroupBox m_GroupBoxAccidentalMark;
        private RadioButton m_RadioButtonFlatFullSize;
        private RadioButton m_RadioButtonSharpFullSize;
        private RadioButton m_RadioButtonFlatHalfSize;
        private RadioButton m_RadioButtonSharpHalfSize;
        private GroupBox m_GroupBoxNoteParams;
        private Label m_StepTimeLabel;
        private NumericTextBoxClassLibrary.NumericTextBox m_VelocityNumericTextBox;
        private RadioButton m_RadioButtonGateTime;
        private RadioButton m_RadioButtonDeltaTime;
        private ImageList m_ImageList;
        private DeltaTimeComboBoxClassLibrary.DeltaTimeComboBox m_DeltaTimeComboBox;
        private DeltaTimeComboBoxClassLibrary.DeltaTimeComboBox m_GateTimeComboBox;
        private DeltaTimeComboBoxClassLibrary.DeltaTimeComboBox m_StepTimeComboBox;
        private CheckBox m_VelocityCheckBox;

        public FormKeyBoardInput(ref MidiPlayExClassLibrary.MidiPlayEx midiPlayEx)
        {
            this.InitializeComponent();

            // Runs after InitializeComponent so the designer defaults are overwritten. Checking
            // the default radio buttons there fires the handlers that set the dirty flag.
            this.InitializeNoteParam();

            this.m_TargetChildForm = null;
            // Must follow InitializeNoteParam, whose CheckedChanged events have just set the flag;
            // a freshly built window would otherwise count as changed and be saved.
            this.m_fChanged = false;

            this.UpdateCaption();

            this.m_KeyBoardInputPictureBox.SetMidiPlayEx(ref midiPlayEx);
        }

        /// <summary>
        /// Returns 1 when the whole file is read and -1 on any exception, such as a missing file,
        /// bad XML, an unknown enum name or an element without the expected attributes. Settings
        /// applied before a failure stay applied, and the dirty flag is then left as the handlers
        /// set it.
        /// </summary>
        public Int32 LoadConfig(String strConfigFileName)
        {
            Int32 iRet = 1;

            XmlTextReader xtr = null;

            try
            {
                xtr = new XmlTextReader(strConfigFileName);
                // With no resolver, the reader does not fetch external DTDs or entities referenced
                // by the file.
                xtr.XmlResolver = null;

                while (xtr.Read())
                {
                    if (xtr.NodeType == XmlNodeType.Element)
                    {
                        // Elements not named here, such as the root and the NoteParams wrapper,
                        // are passed over, so only the leaf elements are read, wherever they sit
                        // in the tree.
                        switch (xtr.LocalName)
                        {
                            case "NoteChar":
                                // Attributes are read by position, not by name, so they must
                                // appear in the order SaveConfig writes them: Checked first, then
                                // the values.
                                xtr.MoveToAttribute(0);
                                // Goes through the property setter, which checks a radio button;
                                // its CheckedChanged handler passes the choice on to the keyboard
                                // control.
                                this.NoteChar = (KeyBoardInputPictureBoxClassLibrary.NoteChar)Enum.Parse(typeof(KeyBoardInputPictureBoxClassLibrary.NoteChar), xtr.Value);
                                break;

                            case "AccidentalMark":
                                xtr.MoveToAttribute(0);
                                this.AccidentalMark = (KeyBoardInputPictureBoxClassLibrary.AccidentalMark)Enum.Parse(typeof(KeyBoardInputPictureBoxClassLibrary.AccidentalMark), xtr.Value);
                                break;

                            case "DeltaTime":
                                xtr.MoveToAttribute(0);
                                this.m_RadioButtonDeltaTime.Checked = Boolean.Parse(xtr.Value);
                                xtr.MoveToAttribute(1);
                                this.m_DeltaTimeComboBox.Value = Int32.Parse(xtr.Value);
                                break;

                            case "GateTime":
                                xtr.MoveToAttribute(0);
                                this.m_RadioButtonGateTime.Checked = Boolean.Parse(xtr.Value);
                                xtr.MoveToAttribute(1);
                                this.m_GateTimeComboBox.Value = Int32.Parse(xtr.Value);
                                xtr.MoveToAttribute(2);
                                this.m_StepTimeComboBox.Value = Int32.Parse(xtr.Value);
                                break;

                            case "Velocity":
                                xtr.MoveToAttribute(0);
                                this.m_VelocityCheckBox.Checked = Boolean.Parse(xtr.Value);
                                xtr.MoveToAttribute(1);
                                this.m_VelocityNumericTextBox.Value = Int32.Parse(xtr.Value);
                                break;

                        }
                    }
                }

                // Assigning the controls above fires their change handlers, which mark the form
                // dirty; reset here so that settings just loaded are not saved back as if they
                // were edits.
                this.m_fChanged = false;
            }
            catch (Exception e)
            {
                iRet = -1;
            }
            finally
            {
                if (xtr != null) { xtr.Close(); xtr = null; }
            }

            return iRet;
        }


        /// <summary>
        /// Returns 1 after writing, 0 when nothing has changed since the last load or save (no file
        /// is touched), and -1 when writing fails, which leaves the dirty flag set so a later save
        /// retries.
        /// </summary>
        public Int32 SaveConfig(String strConfigFileName)
        {
            Int32 iRet = 1;

            XmlTextWriter xtw = null;

            try
            {
                // The UserException carries code 0, which the catch below returns as the result.
                if (!this.m_fChanged) { throw new UserExceptionClassLibrary.UserException(0); }

                // Writes the file as UTF-16 and creates or overwrites it.
                xtw = new XmlTextWriter(strConfigFileName, Encoding.Unicode);
                xtw.Formatting = Formatting.Indented;
                xtw.Indentation = 4;

                // Passing true marks the XML declaration standalone.
                xtw.WriteStartDocument(true);
                xtw.WriteStartElement("FormKeyBoardInputInfo");

                xtw.WriteStartElement("NoteChar");
                xtw.WriteAttributeString("Value", this.NoteChar.ToString());
                xtw.WriteEndElement();

                xtw.WriteStartElement("AccidentalMark");
                xtw.WriteAttributeString("Value", this.AccidentalMark.ToString());
                xtw.WriteEndElement();

                xtw.WriteStartElement("NoteParams");

                xtw.WriteStartElement("DeltaTime");
                xtw.WriteAttributeString("Checked", this.m_RadioButtonDeltaTime.Checked.ToString());
                xtw.WriteAttributeString("Value", this.m_DeltaTimeComboBox.Value.ToString());
                xtw.WriteEndElement();

                xtw.WriteStartElement("GateTime");
                xtw.WriteAttributeString("Checked", this.m_RadioButtonGateTime.Checked.ToString());
                // The attribute names differ from those of the other elements, but LoadConfig
                // reads by position, so only their order (Checked, gate, step) matters.
                xtw.WriteAttributeString("GateTime", this.m_GateTimeComboBox.Value.ToString());
                xtw.WriteAttributeString("StepTime", this.m_StepTimeComboBox.Value.ToString());
                xtw.WriteEndElement();

                xtw.WriteStartElement("Velocity");
                xtw.WriteAttributeString("Checked", this.m_VelocityCheckBox.Checked.ToString());
                xtw.WriteAttributeString("Value", this.m_VelocityNumericTextBox.Value.ToString());
                xtw.WriteEndElement();

                // The two end-element calls close NoteParams and then the root element, in that
                // order.
                xtw.WriteEndElement();
                xtw.WriteEndElement();
                xtw.WriteEndDocument();

                this.m_fChanged = false;
            }
            catch (UserExceptionClassLibrary.UserException e)
            {
                iRet = e.Code;
            }
            catch (Exception e)
            {
                iRet = -1;
            }
            finally
            {
                if (xtw != null) { xtw.Close(); xtw = null; }
            }

            return iRet;
        }


        /// <summary>
        /// Sets the initial state of the option controls. The note times start at 480 ticks on the
        /// 480 time base and the velocity starts at 96.
        /// </summary>
        public void InitializeNoteParam()
        {
            this.m_DeltaTimeComboBox.TimeBase = DeltaTimeComboBoxClassLibrary.TimeBase.Tick480;
            this.m_GateTimeComboBox.TimeBase = DeltaTimeComboBoxClassLibrary.TimeBase.Tick480;
            this.m_StepTimeComboBox.TimeBase = DeltaTimeComboBoxClassLibrary.TimeBase.Tick480;
            this.m_DeltaTimeComboBox.Value = 480;
            this.m_GateTimeComboBox.Value = 480;
            this.m_StepTimeComboBox.Value = 480;
            this.m_VelocityNumericTextBox.Value = 96;

            // Tags must be set before any button is checked, because the NoteChar and
            // AccidentalMark handlers unbox Tag as the enum, and a null Tag would throw.
            this.m_RadioButtonNoteCharFullSizeKana.Tag = KeyBoardInputPictureBoxClassLibrary.NoteChar.FullSizeKana;
            this.m_RadioButtonNoteCharHalfSizeKana.Tag = KeyBoardInputPictureBoxClassLibrary.NoteChar.HalfSizeKana;
            this.m_RadioButtonNoteCharAlphabet.Tag = KeyBoardInputPictureBoxClassLibrary.NoteChar.Alphabet;
            this.m_RadioButtonSharpHalfSize.Tag = KeyBoardInputPictureBoxClassLibrary.AccidentalMark.SharpHalfSize;
            this.m_RadioButtonSharpFullSize.Tag = KeyBoardInputPictureBoxClassLibrary.AccidentalMark.SharpFullSize;
            this.m_RadioButtonFlatHalfSize.Tag = KeyBoardInputPictureBoxClassLibrary.AccidentalMark.FlatHalfSize;
            this.m_RadioButtonFlatFullSize.Tag = KeyBoardInputPictureBoxClassLibrary.AccidentalMark.FlatFullSize;

            // Each assignment fires a CheckedChanged handler, which enables the delta-time box and
            // sends the note character and accidental mark to the keyboard control.
            this.m_RadioButtonDeltaTime.Checked = true;
            this.m_RadioButtonNoteCharFullSizeKana.Checked = true;
            this.m_RadioButtonSharpHalfSize.Checked = true;
        }

        /// <summary>
        /// If the window is already open, it is only brought to the front, and the target stays the
        /// earlier one. Otherwise the target is set, which also updates the caption, and the window
        /// is shown modeless with the owner that the Shown handler centers it on.
        /// </summary>
        public void Show(IWin32Window owner, ChildFormClassLibrary.ChildForm targetChildForm, String strTarget)
        {
            if (this.Visible)
            {
                this.Activate();
                return;
            }

            this.TargetChildForm = targetChildForm;

            // Puts the keyboard focus on the delta-time box when the window appears.
            this.ActiveControl = this.m_DeltaTimeComboBox;

            this.Show(owner);
        }


        public void UpdateCaption()
        {
            // With a target whose caption is, say, "Song1", the title becomes the base title, then
            // " - Song1".
            this.Text = "鍵盤入力" + (this.m_TargetChildForm != null ? " - " + this.m_TargetChildForm.Caption : String.Empty);
        }




        public ChildFormClassLibrary.ChildForm TargetChildForm
        {
            get { return this.m_TargetChildForm; }
            set
            {
                this.m_TargetChildForm = value;
                this.UpdateCaption();
            }
        }

        /// <summary>
        /// The getter reads only the delta-time box; the setter keeps all three time boxes on the
        /// same time base.
        /// </summary>
        public DeltaTimeComboBoxClassLibrary.TimeBase TimeBase
        {
            get { return this.m_DeltaTimeComboBox.TimeBase; }
            set
            {
                this.m_DeltaTimeComboBox.TimeBase = value;
                this.m_GateTimeComboBox.TimeBase = value;
                this.m_StepTimeComboBox.TimeBase = value;
            }
        }

        public MiddleCComboBoxClassLibrary.MiddleC MiddleC
        {
            get { return this.m_KeyBoardInputPictureBox.MiddleC; }
            set { this.m_KeyBoardInputPictureBox.MiddleC = value; }
        }

        /// <summary>
        /// Private, yet LoadConfig and SaveConfig use it to convert between the radio buttons and
        /// the enum name stored in the file.
        /// </summary>
        private KeyBoardInputPictureBoxClassLibrary.NoteChar NoteChar
        {
            get
            {
                if (this.m_RadioButtonNoteCharFullSizeKana.Checked) return KeyBoardInputPictureBoxClassLibrary.NoteChar.FullSizeKana;
                if (this.m_RadioButtonNoteCharHalfSizeKana.Checked) return KeyBoardInputPictureBoxClassLibrary.NoteChar.HalfSizeKana;
                // Alphabet is the fallback when neither kana button is checked.
                return KeyBoardInputPictureBoxClassLibrary.NoteChar.Alphabet;
            }
            set
            {
                switch (value)
                {
                    case KeyBoardInputPictureBoxClassLibrary.NoteChar.FullSizeKana: this.m_RadioButtonNoteCharFullSizeKana.Checked = true; break;
                    case KeyBoardInputPictureBoxClassLibrary.NoteChar.HalfSizeKana: this.m_RadioButtonNoteCharHalfSizeKana.Checked = true; break;
                    // Any value other than the two kana values selects Alphabet.
                    default: this.m_RadioButtonNoteCharAlphabet.Checked = true; break;
                }
            }
        }

        public KeyBoardInputPictureBoxClassLibrary.AccidentalMark AccidentalMark
        {
            get
            {
                if (this.m_RadioButtonSharpHalfSize.Checked) return KeyBoardInputPictureBoxClassLibrary.AccidentalMark.SharpHalfSize;
                if (this.m_RadioButtonSharpFullSize.Checked) return KeyBoardInputPictureBoxClassLibrary.AccidentalMark.SharpFullSize;
                if (this.m_RadioButtonFlatHalfSize.Checked) return KeyBoardInputPictureBoxClassLibrary.AccidentalMark.FlatHalfSize;
                // Checked in a fixed order, with FlatFullSize as the fallback.
                return KeyBoardInputPictureBoxClassLibrary.AccidentalMark.FlatFullSize;
            }
            set
            {
                switch (value)
                {
                    case KeyBoardInputPictureBoxClassLibrary.AccidentalMark.SharpHalfSize: this.m_RadioButtonSharpHalfSize.Checked = true; break;
                    case KeyBoardInputPictureBoxClassLibrary.AccidentalMark.SharpFullSize: this.m_RadioButtonSharpFullSize.Checked = true; break;
                    case KeyBoardInputPictureBoxClassLibrary.AccidentalMark.FlatHalfSize: this.m_RadioButtonFlatHalfSize.Checked = true; break;
                    // A value outside these four cases leaves the current selection unchanged.
                    case KeyBoardInputPictureBoxClassLibrary.AccidentalMark.FlatFullSize: this.m_RadioButtonFlatFullSize.Checked = true; break;
                }
            }
        }


        /// <summary>
        /// Rebuilds the preview on each move. For example, in delta-time mode with 480 and velocity
        /// 96 it gives the note, then " 480 Vel96". In gate mode with 240 and 480 it gives the
        /// note, then " GT240 ST480 Vel96". When the pointer is over no note, the preview is empty,
        /// and MouseDown then inserts nothing.
        /// </summary>
        private void KeyBoardInputPictureBox_MouseMove(object sender, MouseEventArgs e)
        {
            this.m_NoteLabel.Text =
                this.m_KeyBoardInputPictureBox.IsNoteEmpty == false ?
                    String.Format(
                        "{0} {1}",
                        this.m_KeyBoardInputPictureBox.Note,
                        this.m_RadioButtonDeltaTime.Checked ?
                            this.m_DeltaTimeComboBox.Value.ToString() :
                            String.Format("GT{0} ST{1}", this.m_GateTimeComboBox.Value, this.m_StepTimeComboBox.Value)
                    ) +
                    (this.m_VelocityCheckBox.Checked ?
                        String.Format(" Vel{0}", this.m_VelocityNumericTextBox.Value) :
                        String.Empty
                    )
                    :
                    String.Empty;
        }

        /// <summary>
        /// Inserts the preview built by the last MouseMove rather than querying the keyboard
        /// control again, so nothing is inserted while the label is empty.
        /// </summary>
        private void KeyBoardInputPictureBox_MouseDown(object sender, MouseEventArgs e)
        {
            if (this.m_TargetChildForm != null && this.m_NoteLabel.Text.Length > 0)
            {
                this.m_TargetChildForm.SelectedText =
                    (!this.m_TargetChildForm.IsSplitBeforeSelectionStart ? " " : String.Empty) +       // 音符が分断されない時は、スペースを先頭に加える。
                    this.m_NoteLabel.Text +
                    (!this.m_TargetChildForm.IsSplitAfterSelectionEnd ? " " : String.Empty);           // 音符が分断されない時は、スペースを末尾に加える。
            }
        }

        /// <summary>
        /// Shared by all three note-character buttons. Unchecking a sibling also raises the event,
        /// so only the button that becomes checked is acted on.
        /// </summary>
        private void RadioButtonNoteChar_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton radioButton = (RadioButton)sender;

            if (radioButton.Checked)
            {
                this.m_KeyBoardInputPictureBox.NoteChar = (KeyBoardInputPictureBoxClassLibrary.NoteChar)radioButton.Tag;

                this.m_fChanged = true;
            }
        }

        /// <summary>
        /// Shared by the four accidental-mark buttons; like the note-character handler, it reacts
        /// only to the button being checked.
        /// </summary>
        private void RadioButtonAccidentalMark_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton radioButton = (RadioButton)sender;

            if (radioButton.Checked)
            {
                this.m_KeyBoardInputPictureBox.AccidentalMark = (KeyBoardInputPictureBoxClassLibrary.AccidentalMark)radioButton.Tag;

                this.m_fChanged = true;
            }
        }

        /// <summary>
        /// Runs on both check and uncheck, so the delta-time box is enabled exactly while
        /// delta-time mode is selected.
        /// </summary>
        private void RadioButtonDeltaTime_CheckedChanged(object sender, EventArgs e)
        {
            this.m_DeltaTimeComboBox.Enabled = ((RadioButton)sender).Checked;

            this.m_fChanged = true;
        }

        /// <summary>
        /// Enables the gate and step boxes together, only while gate-time mode is selected.
        /// </summary>
        private void RadioButtonGateTime_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton radioButton = (RadioButton)sender;

            this.m_GateTimeComboBox.Enabled = radioButton.Checked;
            this.m_StepTimeComboBox.Enabled = radioButton.Checked;

            this.m_fChanged = true;
        }

        /// <summary>
        /// Shared by the delta, gate and step time boxes; an edit to any of them only marks the
        /// settings dirty.
        /// </summary>
        private void DeltaTimeComboBox_TextChanged(object sender, EventArgs e)
        {
            this.m_fChanged = true;
        }

        /// <summary>
        /// The velocity box is usable only while the checkbox is ticked, and MouseMove adds the
        /// velocity to the preview only then.
        /// </summary>
        private void VelocityCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this.m_VelocityNumericTextBox.Enabled = ((CheckBox)sender).Checked;

            this.m_fChanged = true;
        }

        private void VelocityNumericTextBox_TextChanged(object sender, EventArgs e)
        {
            NumericTextBoxClassLibrary.NumericTextBox numericTextBox = (NumericTextBoxClassLibrary.NumericTextBox)sender;

            // Caps the value at 127, the largest MIDI velocity; only the upper bound is enforced
            // here.
            if (numericTextBox.Value > 127)
            {
                numericTextBox.Value = 127;
                // 3 is the length of "127", so the caret lands after the clamped text.
                numericTextBox.Select(3, 0);    // 最後に移動。
            }

            this.m_KeyBoardInputPictureBox.Velocity = numericTextBox.Value;

            this.m_fChanged = true;
        }


        /// <summary>
        /// Undo and redo go to the target form; with no target, the buttons do nothing.
        /// </summary>
        private void UndoButton_Click(object sender, EventArgs e)
        {
            if (this.m_TargetChildForm != null) { this.m_TargetChildForm.Undo(); }
        }

        private void RedoButton_Click(object sender, EventArgs e)
        {
            if (this.m_TargetChildForm != null) { this.m_TargetChildForm.Redo(); }
        }


        protected override Boolean ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Escape goes through Close, which the FormClosing handler turns into a hide; the key
            // is still passed to the base class afterwards.
            if (keyData == Keys.Escape) { this.Close(); }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// A user close (title-bar button or Escape) is cancelled after hiding, so the instance and
        /// its settings survive for the next Show. Closes for other reasons, such as application
        /// exit, go ahead.
        /// </summary>
        private void FormKeyBoardnput_FormClosing(Object sender, FormClosingEventArgs e)
        {
            this.Hide();

            if (e.CloseReason == CloseReason.UserClosing) { e.Cancel = true; }
        }

        /// <summary>
        /// Releases the designer container, and with it components such as the image list, before
        /// the base Form cleanup.
        /// </summary>
        protected override void Dispose(Boolean disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout that creates the controls and hooks up every event handler named above.
        /// The times and velocity set here are replaced by InitializeNoteParam.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormKeyBoardInput));
            this.m_GroupBoxNoteChar = new System.Windows.Forms.GroupBox();
            this.m_RadioButtonNoteCharAlphabet = new System.Windows.Forms.RadioButton();
            this.m_RadioButtonNoteCharHalfSizeKana = new System.Windows.Forms.RadioButton();
            this.m_RadioButtonNoteCharFullSizeKana = new System.Windows.Forms.RadioButton();
            this.m_NoteLabel = new System.Windows.Forms.Label();
            this.m_RedoButton = new System.Windows.Forms.Button();
            this.m_ImageList = new System.Windows.Forms.ImageList(this.components);
            this.m_UndoButton = new System.Windows.Forms.Button();
            this.m_GroupBoxAccidentalMark = new System.Windows.Forms.GroupBox();
            this.m_RadioButtonFlatFullSize = new System.Windows.Forms.RadioButton();
            this.m_RadioButtonSharpFullSize = new System.Windows.Forms.RadioButton();
            this.m_RadioButtonFlatHalfSize = new System.Windows.Forms.RadioButton();
            this.m_RadioButtonSharpHalfSize = new System.Windows.Forms.RadioButton();
            this.m_GroupBoxNoteParams = new System.Windows.Forms.GroupBox();
            this.m_VelocityNumericTextBox = new NumericTextBoxClassLibrary.NumericTextBox();
            this.m_VelocityCheckBox = new System.Windows.Forms.CheckBox();
            this.m_StepTimeComboBox = new DeltaTimeComboBoxClassLibrary.DeltaTimeComboBox();
            this.m_GateTimeComboBox = new DeltaTimeComboBoxClassLibrary.DeltaTimeComboBox();
            this.m_DeltaTimeComboBox = new DeltaTimeComboBoxClassLibrary.DeltaTimeComboBox();
            this.m_StepTimeLabel = new System.Windows.Forms.Label();
            this.m_RadioButtonGateTime = new System.Windows.Forms.RadioButton();
            this.m_RadioButtonDeltaTime = new System.Windows.Forms.RadioButton();
            this.m_KeyBoardInputPictureBox = new KeyBoardInputPictureBoxClassLibrary.KeyBoardInputPictureBox();
            this.m_GroupBoxNoteChar.SuspendLayout();
            this.m_GroupBoxAccidentalMark.SuspendLayout();
            this.m_GroupBoxNoteParams.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_KeyBoardInputPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // m_GroupBoxNoteChar
            // 
            this.m_GroupBoxNoteChar.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_GroupBoxNoteChar.Controls.Add(this.m_RadioButtonNoteCharAlphabet);
            this.m_GroupBoxNoteChar.Controls.Add(this.m_RadioButtonNoteCharHalfSizeKana);
            this.m_GroupBoxNoteChar.Controls.Add(this.m_RadioButtonNoteCharFullSizeKana);
            this.m_GroupBoxNoteChar.Location = new System.Drawing.Point(264, 134);
            this.m_GroupBoxNoteChar.Name = "m_GroupBoxNoteChar";
            this.m_GroupBoxNoteChar.Size = new System.Drawing.Size(262, 86);
            this.m_GroupBoxNoteChar.TabIndex = 4;
            this.m_GroupBoxNoteChar.TabStop = false;
            this.m_GroupBoxNoteChar.Text = "ノートの文字";
            // 
            // m_RadioButtonNoteCharAlphabet
            // 
            this.m_RadioButtonNoteCharAlphabet.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_RadioButtonNoteCharAlphabet.AutoSize = true;
            this.m_RadioButtonNoteCharAlphabet.Location = new System.Drawing.Point(16, 59);
            this.m_RadioButtonNoteCharAlphabet.Name = "m_RadioButtonNoteCharAlphabet";
            this.m_RadioButtonNoteCharAlphabet.Size = new System.Drawing.Size(226, 16);
            this.m_RadioButtonNoteCharAlphabet.TabIndex = 2;
            this.m_RadioButtonNoteCharAlphabet.TabStop = true;
            this.m_RadioButtonNoteCharAlphabet.Text = "アルファベット ( Do, Re, Mi, Fa, So, La, Si )";
            this.m_RadioButtonNoteCharAlphabet.UseVisualStyleBackColor = true;
            this.m_RadioButtonNoteCharAlphabet.CheckedChanged += new System.EventHandler(this.RadioButtonNoteChar_CheckedChanged);
            // 
            // m_RadioButtonNoteCharHalfSizeKana
            // 
            this.m_RadioButtonNoteCharHalfSizeKana.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_RadioButtonNoteCharHalfSizeKana.AutoSize = true;
            this.m_RadioButtonNoteCharHalfSizeKana.Location = new System.Drawing.Point(16, 39);
            this.m_RadioButtonNoteCharHalfSizeKana.Name = "m_RadioButtonNoteCharHalfSizeKana";
            this.m_RadioButtonNoteCharHalfSizeKana.Size = new System.Drawing.Size(177, 16);
            this.m_RadioButtonNoteCharHalfSizeKana.TabIndex = 1;
            this.m_RadioButtonNoteCharHalfSizeKana.TabStop = true;
            this.m_RadioButtonNoteCharHalfSizeKana.Text = "半角カナ ( ﾄﾞ, ﾚ, ﾐ, ﾌｧ, ｿ, ﾗ, ｼ )";
            this.m_RadioButtonNoteCharHalfSizeKana.UseVisualStyleBackColor = true;
            this.m_RadioButtonNoteCharHalfSizeKana.CheckedChanged += new System.EventHandler(this.RadioButtonNoteChar_CheckedChanged);
            // 
            // m_RadioButtonNoteCharFullSizeKana
            // 
            this.m_RadioButtonNoteCharFullSizeKana.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_RadioButtonNoteCharFullSizeKana.AutoSize = true;
            this.m_RadioButtonNoteCharFullSizeKana.Location = new System.Drawing.Point(16, 19);
            this.m_RadioButtonNoteCharFullSizeKana.Name = "m_RadioButtonNoteCharFullSizeKana";
            this.m_RadioButtonNoteCharFullSizeKana.Size = new System.Drawing.Size(189, 16);
            this.m_RadioButtonNoteCharFullSizeKana.TabIndex = 0;
            this.m_RadioButtonNoteCharFullSizeKana.TabStop = true;
            this.m_RadioButtonNoteCharFullSizeKana.Text = "全角カナ ( ド, レ, ミ, ファ, ソ, ラ, シ )";
            this.m_RadioButtonNoteCharFullSizeKana.UseVisualStyleBackColor = true;
            this.m_RadioButtonNoteCharFullSizeKana.CheckedChanged += new System.EventHandler(this.RadioButtonNoteChar_CheckedChanged);
            // 
            // m_NoteLabel
            // 
            this.m_NoteLabel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_NoteLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_NoteLabel.Location = new System.Drawing.Point(26, 137);
            this.m_NoteLabel.Name = "m_NoteLabel";
            this.m_NoteLabel.Size = new System.Drawing.Size(152, 19);
            this.m_NoteLabel.TabIndex = 0;
            this.m_NoteLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_RedoButton
            // 
            this.m_RedoButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_RedoButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_RedoButton.ImageKey = "Redo";
            this.m_RedoButton.ImageList = this.m_ImageList;
            this.m_RedoButton.Location = new System.Drawing.Point(104, 161);
            this.m_RedoButton.Name = "m_RedoButton";
            this.m_RedoButton.Size = new System.Drawing.Size(75, 22);
            this.m_RedoButton.TabIndex = 2;
            this.m_RedoButton.Text = "やり直し";
            this.m_RedoButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.m_RedoButton.UseVisualStyleBackColor = true;
            this.m_RedoButton.Click += new System.EventHandler(this.RedoButton_Click);
            // 
            // m_ImageList
            // 
            this.m_ImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_ImageList.ImageStream")));
            this.m_ImageList.TransparentColor = System.Drawing.Color.Teal;
            this.m_ImageList.Images.SetKeyName(0, "Undo");
            this.m_ImageList.Images.SetKeyName(1, "Redo");
            // 
            // m_UndoButton
            // 
            this.m_UndoButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_UndoButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_UndoButton.ImageKey = "Undo";
            this.m_UndoButton.ImageList = this.m_ImageList;
            this.m_UndoButton.Location = new System.Drawing.Point(25, 161);
            this.m_UndoButton.Name = "m_UndoButton";
            this.m_UndoButton.Size = new System.Drawing.Size(75, 22);
            this.m_UndoButton.TabIndex = 1;
            this.m_UndoButton.Text = "元に戻す";
            this.m_UndoButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.m_UndoButton.UseVisualStyleBackColor = true;
            this.m_UndoButton.Click += new System.EventHandler(this.UndoButton_Click);
            // 
            // m_GroupBoxAccidentalMark
            // 
            this.m_GroupBoxAccidentalMark.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_GroupBoxAccidentalMark.Controls.Add(this.m_RadioButtonFlatFullSize);
            this.m_GroupBoxAccidentalMark.Controls.Add(this.m_RadioButtonSharpFullSize);
            this.m_GroupBoxAccidentalMark.Controls.Add(this.m_RadioButtonFlatHalfSize);
            this.m_GroupBoxAccidentalMark.Controls.Add(this.m_RadioButtonSharpHalfSize);
            this.m_GroupBoxAccidentalMark.Location = new System.Drawing.Point(264, 228);
            this.m_GroupBoxAccidentalMark.Name = "m_GroupBoxAccidentalMark";
            this.m_GroupBoxAccidentalMark.Size = new System.Drawing.Size(262, 66);
            this.m_GroupBoxAccidentalMark.TabIndex = 5;
            this.m_GroupBoxAccidentalMark.TabStop = false;
            this.m_GroupBoxAccidentalMark.Text = "臨時記号";
            // 
            // m_RadioButtonFlatFullSize
            // 
            this.m_RadioButtonFlatFullSize.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_RadioButtonFlatFullSize.AutoSize = true;
            this.m_RadioButtonFlatFullSize.Location = new System.Drawing.Point(138, 37);
            this.m_RadioButtonFlatFullSize.Name = "m_RadioButtonFlatFullSize";
            this.m_RadioButtonFlatFullSize.Size = new System.Drawing.Size(106, 16);
            this.m_RadioButtonFlatFullSize.TabIndex = 3;
            this.m_RadioButtonFlatFullSize.TabStop = true;
            this.m_RadioButtonFlatFullSize.Text = "フラット ( 全角♭)";
            this.m_RadioButtonFlatFullSize.UseVisualStyleBackColor = true;
            this.m_RadioButtonFlatFullSize.CheckedChanged += new System.EventHandler(this.RadioButtonAccidentalMark_CheckedChanged);
            // 
            // m_RadioButtonSharpFullSize
            // 
            this.m_RadioButtonSharpFullSize.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_RadioButtonSharpFullSize.AutoSize = true;
            this.m_RadioButtonSharpFullSize.Location = new System.Drawing.Point(138, 17);
            this.m_RadioButtonSharpFullSize.Name = "m_RadioButtonSharpFullSize";
            this.m_RadioButtonSharpFullSize.Size = new System.Drawing.Size(116, 16);
            this.m_RadioButtonSharpFullSize.TabIndex = 1;
            this.m_RadioButtonSharpFullSize.TabStop = true;
            this.m_RadioButtonSharpFullSize.Text = "シャープ ( 全角♯ )";
            this.m_RadioButtonSharpFullSize.UseVisualStyleBackColor = true;
            this.m_RadioButtonSharpFullSize.CheckedChanged += new System.EventHandler(this.RadioButtonAccidentalMark_CheckedChanged);
            // 
            // m_RadioButtonFlatHalfSize
            // 
            this.m_RadioButtonFlatHalfSize.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_RadioButtonFlatHalfSize.AutoSize = true;
            this.m_RadioButtonFlatHalfSize.Location = new System.Drawing.Point(16, 39);
            this.m_RadioButtonFlatHalfSize.Name = "m_RadioButtonFlatHalfSize";
            this.m_RadioButtonFlatHalfSize.Size = new System.Drawing.Size(108, 16);
            this.m_RadioButtonFlatHalfSize.TabIndex = 2;
            this.m_RadioButtonFlatHalfSize.TabStop = true;
            this.m_RadioButtonFlatHalfSize.Text = "フラット ( 半角 b )";
            this.m_RadioButtonFlatHalfSize.UseVisualStyleBackColor = true;
            this.m_RadioButtonFlatHalfSize.CheckedChanged += new System.EventHandler(this.RadioButtonAccidentalMark_CheckedChanged);
            // 
            // m_RadioButtonSharpHalfSize
            // 
            this.m_RadioButtonSharpHalfSize.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_RadioButtonSharpHalfSize.AutoSize = true;
            this.m_RadioButtonSharpHalfSize.Location = new System.Drawing.Point(16, 19);
            this.m_RadioButtonSharpHalfSize.Name = "m_RadioButtonSharpHalfSize";
            this.m_RadioButtonSharpHalfSize.Size = new System.Drawing.Size(114, 16);
            this.m_RadioButtonSharpHalfSize.TabIndex = 0;
            this.m_RadioButtonSharpHalfSize.TabStop = true;
            this.m_RadioButtonSharpHalfSize.Text = "シャープ ( 半角 # )";
            this.m_RadioButtonSharpHalfSize.UseVisualStyleBackColor = true;
            this.m_RadioButtonSharpHalfSize.CheckedChanged += new System.EventHandler(this.RadioButtonAccidentalMark_CheckedChanged);
            // 
            // m_GroupBoxNoteParams
            // 
            this.m_GroupBoxNoteParams.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_GroupBoxNoteParams.Controls.Add(this.m_VelocityNumericTextBox);
            this.m_GroupBoxNoteParams.Controls.Add(this.m_VelocityCheckBox);
            this.m_GroupBoxNoteParams.Controls.Add(this.m_StepTimeComboBox);
            this.m_GroupBoxNoteParams.Controls.Add(this.m_GateTimeComboBox);
            this.m_GroupBoxNoteParams.Controls.Add(this.m_DeltaTimeComboBox);
            this.m_GroupBoxNoteParams.Controls.Add(this.m_StepTimeLabel);
            this.m_GroupBoxNoteParams.Controls.Add(this.m_RadioButtonGateTime);
            this.m_GroupBoxNoteParams.Controls.Add(this.m_RadioButtonDeltaTime);
            this.m_GroupBoxNoteParams.Location = new System.Drawing.Point(12, 205);
            this.m_GroupBoxNoteParams.Name = "m_GroupBoxNoteParams";
            this.m_GroupBoxNoteParams.Size = new System.Drawing.Size(240, 89);
            this.m_GroupBoxNoteParams.TabIndex = 3;
            this.m_GroupBoxNoteParams.TabStop = false;
            this.m_GroupBoxNoteParams.Text = "ノートのパラメータ";
            // 
            // m_VelocityNumericTextBox
            // 
            this.m_VelocityNumericTextBox.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_VelocityNumericTextBox.Location = new System.Drawing.Point(64, 61);
            this.m_VelocityNumericTextBox.Name = "m_VelocityNumericTextBox";
            this.m_VelocityNumericTextBox.Size = new System.Drawing.Size(48, 19);
            this.m_VelocityNumericTextBox.TabIndex = 7;
            this.m_VelocityNumericTextBox.Text = "0";
            this.m_VelocityNumericTextBox.Value = 0;
            this.m_VelocityNumericTextBox.TextChanged += new System.EventHandler(this.VelocityNumericTextBox_TextChanged);
            // 
            // m_VelocityCheckBox
            // 
            this.m_VelocityCheckBox.AutoSize = true;
            this.m_VelocityCheckBox.Checked = true;
            this.m_VelocityCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_VelocityCheckBox.Location = new System.Drawing.Point(16, 64);
            this.m_VelocityCheckBox.Name = "m_VelocityCheckBox";
            this.m_VelocityCheckBox.Size = new System.Drawing.Size(51, 16);
            this.m_VelocityCheckBox.TabIndex = 6;
            this.m_VelocityCheckBox.Text = "Vel ：";
            this.m_VelocityCheckBox.UseVisualStyleBackColor = true;
            this.m_VelocityCheckBox.CheckedChanged += new System.EventHandler(this.VelocityCheckBox_CheckedChanged);
            // 
            // m_StepTimeComboBox
            // 
            this.m_StepTimeComboBox.FormattingEnabled = true;
            this.m_StepTimeComboBox.Location = new System.Drawing.Point(167, 38);
            this.m_StepTimeComboBox.Name = "m_StepTimeComboBox";
            this.m_StepTimeComboBox.Size = new System.Drawing.Size(64, 20);
            this.m_StepTimeComboBox.TabIndex = 5;
            this.m_StepTimeComboBox.TimeBase = DeltaTimeComboBoxClassLibrary.TimeBase.Tick480;
            this.m_StepTimeComboBox.Value = 0;
            this.m_StepTimeComboBox.TextChanged += new System.EventHandler(this.DeltaTimeComboBox_TextChanged);
            // 
            // m_GateTimeComboBox
            // 
            this.m_GateTimeComboBox.FormattingEnabled = true;
            this.m_GateTimeComboBox.Location = new System.Drawing.Point(64, 38);
            this.m_GateTimeComboBox.Name = "m_GateTimeComboBox";
            this.m_GateTimeComboBox.Size = new System.Drawing.Size(64, 20);
            this.m_GateTimeComboBox.TabIndex = 3;
            this.m_GateTimeComboBox.TimeBase = DeltaTimeComboBoxClassLibrary.TimeBase.Tick480;
            this.m_GateTimeComboBox.Value = 0;
            this.m_GateTimeComboBox.TextChanged += new System.EventHandler(this.DeltaTimeComboBox_TextChanged);
            // 
            // m_DeltaTimeComboBox
            // 
            this.m_DeltaTimeComboBox.FormattingEnabled = true;
            this.m_DeltaTimeComboBox.Location = new System.Drawing.Point(64, 16);
            this.m_DeltaTimeComboBox.Name = "m_DeltaTimeComboBox";
            this.m_DeltaTimeComboBox.Size = new System.Drawing.Size(64, 20);
            this.m_DeltaTimeComboBox.TabIndex = 1;
            this.m_DeltaTimeComboBox.TimeBase = DeltaTimeComboBoxClassLibrary.TimeBase.Tick480;
            this.m_DeltaTimeComboBox.Value = 0;
            this.m_DeltaTimeComboBox.TextChanged += new System.EventHandler(this.DeltaTimeComboBox_TextChanged);
            // 
            // m_StepTimeLabel
            // 
            this.m_StepTimeLabel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_StepTimeLabel.AutoSize = true;
            this.m_StepTimeLabel.Location = new System.Drawing.Point(136, 43);
            this.m_StepTimeLabel.Name = "m_StepTimeLabel";
            this.m_StepTimeLabel.Size = new System.Drawing.Size(29, 12);
            this.m_StepTimeLabel.TabIndex = 4;
            this.m_StepTimeLabel.Text = "ST ：";
            // 
            // m_RadioButtonGateTime
            // 
            this.m_RadioButtonGateTime.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_RadioButtonGateTime.AutoSize = true;
            this.m_RadioButtonGateTime.Location = new System.Drawing.Point(16, 41);
            this.m_RadioButtonGateTime.Name = "m_RadioButtonGateTime";
            this.m_RadioButtonGateTime.Size = new System.Drawing.Size(48, 16);
            this.m_RadioButtonGateTime.TabIndex = 2;
            this.m_RadioButtonGateTime.TabStop = true;
            this.m_RadioButtonGateTime.Text = "GT ：";
            this.m_RadioButtonGateTime.UseVisualStyleBackColor = true;
            this.m_RadioButtonGateTime.CheckedChanged += new System.EventHandler(this.RadioButtonGateTime_CheckedChanged);
            // 
            // m_RadioButtonDeltaTime
            // 
            this.m_RadioButtonDeltaTime.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_RadioButtonDeltaTime.AutoSize = true;
            this.m_RadioButtonDeltaTime.Location = new System.Drawing.Point(16, 19);
            this.m_RadioButtonDeltaTime.Name = "m_RadioButtonDeltaTime";
            this.m_RadioButtonDeltaTime.Size = new System.Drawing.Size(48, 16);
            this.m_RadioButtonDeltaTime.TabIndex = 0;
            this.m_RadioButtonDeltaTime.TabStop = true;
            this.m_RadioButtonDeltaTime.Text = "DT ：";
            this.m_RadioButtonDeltaTime.UseVisualStyleBackColor = true;
            this.m_RadioButtonDeltaTime.CheckedChanged += new System.EventHandler(this.RadioButtonDeltaTime_CheckedChanged);
            // 
            // m_KeyBoardInputPictureBox
            // 
            this.m_KeyBoardInputPictureBox.AccidentalMark = KeyBoardInputPictureBoxClassLibrary.AccidentalMark.SharpHalfSize;
            this.m_KeyBoardInputPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("m_KeyBoardInputPictureBox.Image")));
            this.m_KeyBoardInputPictureBox.Location = new System.Drawing.Point(12, 12);
            this.m_KeyBoardInputPictureBox.MiddleC = MiddleCComboBoxClassLibrary.MiddleC.C4;
            this.m_KeyBoardInputPictureBox.Name = "m_KeyBoardInputPictureBox";
            this.m_KeyBoardInputPictureBox.NoteChar = KeyBoardInputPictureBoxClassLibrary.NoteChar.FullSizeKana;
            this.m_KeyBoardInputPictureBox.Size = new System.Drawing.Size(514, 112);
            this.m_KeyBoardInputPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.m_KeyBoardInputPictureBox.TabIndex = 0;
            this.m_KeyBoardInputPictureBox.TabStop = false;
            this.m_KeyBoardInputPictureBox.Velocity = ((byte)(96));
            this.m_KeyBoardInputPictureBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.KeyBoardInputPictureBox_MouseMove);
            this.m_KeyBoardInputPictureBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.KeyBoardInputPictureBox_MouseDown);
            // 
            // FormKeyBoardInput
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(538, 306);
            this.Controls.Add(this.m_GroupBoxNoteParams);
            this.Controls.Add(this.m_GroupBoxAccidentalMark);
            this.Controls.Add(this.m_RedoButton);
            this.Controls.Add(this.m_UndoButton);
            this.Controls.Add(this.m_NoteLabel);
            this.Controls.Add(this.m_GroupBoxNoteChar);
            this.Controls.Add(this.m_KeyBoardInputPictureBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormKeyBoardInput";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "鍵盤入力";
            this.Shown += new System.EventHandler(this.FormKeyBoardInput_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormKeyBoardnput_FormClosing);
            this.m_GroupBoxNoteChar.ResumeLayout(false);
            this.m_GroupBoxNoteChar.PerformLayout();
            this.m_GroupBoxAccidentalMark.ResumeLayout(false);
            this.m_GroupBoxAccidentalMark.PerformLayout();
            this.m_GroupBoxNoteParams.ResumeLayout(false);
            this.m_GroupBoxNoteParams.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_KeyBoardInputPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Centers the window on its owner. For example, an owner at X=100 that is 800 wide, with
        /// this window 554 wide, gives X = 100 + (800 - 554) / 2 = 223. It relies on Owner, which
        /// Show(owner) set.
        /// </summary>
        private void FormKeyBoardInput_Shown(object sender, EventArgs e)
        {
            // メインウィンドウの中央に配置する。
            this.Location = new System.Drawing.Point(this.Owner.Location.X + ((this.Owner.Width - this.Width) / 2), this.Owner.Location.Y + ((this.Owner.Height - this.Height) / 2));
        }

    }
}

/*
 * A tool window turns clicks on a staff image into note text and inserts it into a target child
 * form. Moving the mouse builds a note string in m_NoteLabel from the picture box's current note,
 * then either the delta time or the gate and step times, then the velocity if it is enabled. A
 * mouse press inserts that label text into the target's selection. The option controls push their
 * values into the picture box and set m_fChanged, which SaveConfig checks before it writes the XML
 * settings that LoadConfig reads back. A user close only hides the window, so a later Show call
 * reuses the same instance.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace FormScoreInputClassLibrary
{
    // 楽譜入力ウインドウ ( 五線譜をクリックした音符を、対象の文書に挿入します )
    public class FormScoreInput : Form
    {
        /// <summary>
        /// Null means no document is targeted: clicks insert nothing, Undo/Redo do nothing and the
        /// caption has no suffix.
        /// </summary>
        private ChildFormClassLibrary.ChildForm m_TargetChildForm;
        /// <summary>
        /// Dirty flag, set by every option change handler and cleared only after a successful load
        /// or save; SaveConfig writes nothing while it is false.
        /// </summary>
        private Boolean m_fChanged;

        private System.ComponentModel.IContainer components;
        private ScoreInputPictureBoxClassLibrary.ScoreInputPictureBox m_ScoreInputPictureBox;
        private GroupBox m_GroupBoxNoteChar;
        private RadioButton m_RadioButtonNoteCharAlphabet;
        private RadioButton m_RadioButtonNoteCharHalfSizeKana;
        private RadioButton m_RadioButtonNoteCharFullSizeKana;
        private Label m_NoteLabel;
        private Button m_RedoButton;
        private Button m_UndoButton;
        private GroupBox m_GroupBoxAccidentalMark;
        private RadioButton m_RadioButtonDoubleSharp;
        private RadioButton m_RadioButtonSharpHalfSize;
        private RadioButton m_RadioButtonSharpFullSize;
        private RadioButton m_RadioButtonNo;
        private RadioButton m_RadioButtonNatural;
        private RadioButton m_RadioButtonFlatHalfSize;
        private RadioButton m_RadioButtonFlatFullSize;
        private RadioButton m_RadioButtonDoubleFlatHalfSize;
        private RadioButton m_RadioButtonDoubleFlatFullSize;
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

        public FormScoreInput(ref MidiPlayExClassLibrary.MidiPlayEx midiPlayEx)
        {
            // Must run first, because InitializeNoteParam sets values and Tags on the controls
            // created here.
            this.InitializeComponent();

            this.InitializeNoteParam();

            this.m_TargetChildForm = null;
            // Reset here because the Checked and Value assignments in InitializeNoteParam fire
            // change handlers that set the flag to true.
            this.m_fChanged = false;

            this.UpdateCaption();

            this.m_ScoreInputPictureBox.SetMidiPlayEx(ref midiPlayEx);
        }

        /// <summary>
        /// Returns 1 on success and -1 on any exception, such as a missing file, an unknown enum
        /// name or a non-numeric value. Settings applied before the failure stay applied, and on
        /// failure the dirty flag is not reset.
        /// </summary>
        public Int32 LoadConfig(String strConfigFileName)
        {
            Int32 iRet = 1;

            XmlTextReader xtr = null;

            try
            {
                xtr = new XmlTextReader(strConfigFileName);
                // Keeps the reader from resolving external resources such as a DTD.
                xtr.XmlResolver = null;

                // Only element names are matched; the container elements FormScoreInputInfo and
                // NoteParams fall through the switch and are skipped.
                while (xtr.Read())
                {
                    if (xtr.NodeType == XmlNodeType.Element)
                    {
                        switch (xtr.LocalName)
                        {
                            case "NoteChar":
                                // Attributes are read by position, not by name, so their order in
                                // the file must match what SaveConfig writes.
                                xtr.MoveToAttribute(0);
                                // Enum.Parse throws on a name outside the enum, which ends the
                                // load with -1.
                                this.NoteChar = (ScoreInputPictureBoxClassLibrary.NoteChar)Enum.Parse(typeof(ScoreInputPictureBoxClassLibrary.NoteChar), xtr.Value);
                                break;

                            case "AccidentalMark":
                                xtr.MoveToAttribute(0);
                                this.AccidentalMarkEx = (ScoreInputPictureBoxClassLibrary.AccidentalMarkEx)Enum.Parse(typeof(ScoreInputPictureBoxClassLibrary.AccidentalMarkEx), xtr.Value);
                                break;

                            case "DeltaTime":
                                xtr.MoveToAttribute(0);
                                // Checking one radio button in the note parameter group unchecks
                                // the other, so the later GateTime element can override this
                                // choice.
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

                // Clears the flag that the control setters above raised through their change
                // handlers.
                this.m_fChanged = false;
            }
            catch (Exception)
            {
                iRet = -1;
            }
            finally
            {
                // Closing in finally releases the file on both the success and the failure path.
                if (xtr != null) { xtr.Close(); xtr = null; }
            }

            return iRet;
        }

        /// <summary>
        /// Returns 1 when the file is written, the UserException code when nothing has changed, and
        /// -1 on any other failure. Output is indented UTF-16 XML: a FormScoreInputInfo root
        /// holding NoteChar, AccidentalMark and a NoteParams element that contains DeltaTime,
        /// GateTime and Velocity.
        /// </summary>
        public Int32 SaveConfig(String strConfigFileName)
        {
            Int32 iRet = 1;

            XmlTextWriter xtw = null;

            try
            {
                // Skips the file entirely when no setting changed; the code given here is what the
                // catch below returns.
                if (!this.m_fChanged) { throw new UserExceptionClassLibrary.UserException(0); }

                // Creating the writer on the file name overwrites any existing file.
                xtw = new XmlTextWriter(strConfigFileName, Encoding.Unicode);
                xtw.Formatting = Formatting.Indented;
                xtw.Indentation = 4;

                xtw.WriteStartDocument(true);
                xtw.WriteStartElement("FormScoreInputInfo");

                xtw.WriteStartElement("NoteChar");
                xtw.WriteAttributeString("Value", this.NoteChar.ToString());
                xtw.WriteEndElement();

                xtw.WriteStartElement("AccidentalMark");
                xtw.WriteAttributeString("Value", this.AccidentalMarkEx.ToString());
                xtw.WriteEndElement();

                xtw.WriteStartElement("NoteParams");

                xtw.WriteStartElement("DeltaTime");
                // Checked must stay the first attribute and the value the second, because
                // LoadConfig reads them by index.
                xtw.WriteAttributeString("Checked", this.m_RadioButtonDeltaTime.Checked.ToString());
                xtw.WriteAttributeString("Value", this.m_DeltaTimeComboBox.Value.ToString());
                xtw.WriteEndElement();

                xtw.WriteStartElement("GateTime");
                xtw.WriteAttributeString("Checked", this.m_RadioButtonGateTime.Checked.ToString());
                xtw.WriteAttributeString("GateTime", this.m_GateTimeComboBox.Value.ToString());
                xtw.WriteAttributeString("StepTime", this.m_StepTimeComboBox.Value.ToString());
                xtw.WriteEndElement();

                xtw.WriteStartElement("Velocity");
                xtw.WriteAttributeString("Checked", this.m_VelocityCheckBox.Checked.ToString());
                xtw.WriteAttributeString("Value", this.m_VelocityNumericTextBox.Value.ToString());
                xtw.WriteEndElement();

                // The first call closes NoteParams, the second closes the root element.
                xtw.WriteEndElement();
                xtw.WriteEndElement();
                xtw.WriteEndDocument();

                // Cleared only after the whole document has been written.
                this.m_fChanged = false;
            }
            catch (UserExceptionClassLibrary.UserException e)
            {
                iRet = e.Code;
            }
            catch (Exception)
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
        /// All three times default to 480 in the Tick480 time base, and velocity defaults to 96.
        /// Tags must be assigned before the Checked calls at the end, because the CheckedChanged
        /// handlers and the AccidentalMarkEx setter cast Tag to the enum. Those Checked calls then
        /// fire handlers that push the default NoteChar and accidental into the picture box.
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

            this.m_RadioButtonNoteCharFullSizeKana.Tag = ScoreInputPictureBoxClassLibrary.NoteChar.FullSizeKana;
            this.m_RadioButtonNoteCharHalfSizeKana.Tag = ScoreInputPictureBoxClassLibrary.NoteChar.HalfSizeKana;
            this.m_RadioButtonNoteCharAlphabet.Tag = ScoreInputPictureBoxClassLibrary.NoteChar.Alphabet;
            this.m_RadioButtonDoubleSharp.Tag = ScoreInputPictureBoxClassLibrary.AccidentalMarkEx.DoubleSharp;
            this.m_RadioButtonSharpHalfSize.Tag = ScoreInputPictureBoxClassLibrary.AccidentalMarkEx.SharpHalfSize;
            this.m_RadioButtonSharpFullSize.Tag = ScoreInputPictureBoxClassLibrary.AccidentalMarkEx.SharpFullSize;
            this.m_RadioButtonNo.Tag = ScoreInputPictureBoxClassLibrary.AccidentalMarkEx.No;
            this.m_RadioButtonNatural.Tag = ScoreInputPictureBoxClassLibrary.AccidentalMarkEx.Natural;
            this.m_RadioButtonFlatHalfSize.Tag = ScoreInputPictureBoxClassLibrary.AccidentalMarkEx.FlatHalfSize;
            this.m_RadioButtonFlatFullSize.Tag = ScoreInputPictureBoxClassLibrary.AccidentalMarkEx.FlatFullSize;
            this.m_RadioButtonDoubleFlatHalfSize.Tag = ScoreInputPictureBoxClassLibrary.AccidentalMarkEx.DoubleFlatHalfSize;
            this.m_RadioButtonDoubleFlatFullSize.Tag = ScoreInputPictureBoxClassLibrary.AccidentalMarkEx.DoubleFlatFullSize;

            this.m_RadioButtonDeltaTime.Checked = true;
            this.m_RadioButtonNoteCharFullSizeKana.Checked = true;
            this.m_RadioButtonNo.Checked = true;
        }

        public void Show(IWin32Window owner, ChildFormClassLibrary.ChildForm targetChildForm, String strTarget)
        {
            // When the window is already open, the new target is ignored and the window is only
            // brought to the front.
            if (this.Visible)
            {
                this.Activate();
                return;
            }

            this.TargetChildForm = targetChildForm;

            this.ActiveControl = this.m_DeltaTimeComboBox;

            // The owner must be a Form, because the Shown handler centres the window on Owner.
            this.Show(owner);
        }

        public void UpdateCaption()
        {
            // Example: a target captioned "a.txt" gives "楽譜入力 - a.txt".
            this.Text = "楽譜入力" + (this.m_TargetChildForm != null ? " - " + this.m_TargetChildForm.Caption : String.Empty);
        }

        public ChildFormClassLibrary.ChildForm TargetChildForm
        {
            get { return this.m_TargetChildForm; }
            set
            {
                this.m_TargetChildForm = value;
                // Keeps the caption in step with the target.
                this.UpdateCaption();
            }
        }

        /// <summary>
        /// The getter reads only the delta time combo box; the setter keeps all three combo boxes
        /// on the same time base.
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
            get { return this.m_ScoreInputPictureBox.MiddleC; }
            set { this.m_ScoreInputPictureBox.MiddleC = value; }
        }

        /// <summary>
        /// Derived from the radio buttons, so Alphabet is returned whenever neither kana button is
        /// checked. The setter likewise maps any unlisted value to Alphabet.
        /// </summary>
        private ScoreInputPictureBoxClassLibrary.NoteChar NoteChar
        {
            get
            {
                if (this.m_RadioButtonNoteCharFullSizeKana.Checked) return ScoreInputPictureBoxClassLibrary.NoteChar.FullSizeKana;
                if (this.m_RadioButtonNoteCharHalfSizeKana.Checked) return ScoreInputPictureBoxClassLibrary.NoteChar.HalfSizeKana;
                return ScoreInputPictureBoxClassLibrary.NoteChar.Alphabet;
            }
            set
            {
                switch (value)
                {
                    case ScoreInputPictureBoxClassLibrary.NoteChar.FullSizeKana: this.m_RadioButtonNoteCharFullSizeKana.Checked = true; break;
                    case ScoreInputPictureBoxClassLibrary.NoteChar.HalfSizeKana: this.m_RadioButtonNoteCharHalfSizeKana.Checked = true; break;
                    default: this.m_RadioButtonNoteCharAlphabet.Checked = true; break;
                }
            }
        }

        /// <summary>
        /// The getter reads from the picture box. The setter checks the radio button whose Tag
        /// matches, and that button's CheckedChanged handler pushes the value into the picture box,
        /// so a later get returns it. A value with no matching button changes nothing. Every radio
        /// button in the group must already carry a Tag from InitializeNoteParam.
        /// </summary>
        public ScoreInputPictureBoxClassLibrary.AccidentalMarkEx AccidentalMarkEx
        {
            get { return this.m_ScoreInputPictureBox.AccidentalMarkEx; }
            set
            {
                foreach (Control control in this.m_GroupBoxAccidentalMark.Controls)
                {
                    RadioButton radioButton = control as RadioButton;

                    if (radioButton != null && (ScoreInputPictureBoxClassLibrary.AccidentalMarkEx)radioButton.Tag == value) { radioButton.Checked = true; }
                }
            }
        }

        private void ScoreInputPictureBox_MouseMove(object sender, MouseEventArgs e)
        {
            // The label holds the text that a click will insert, for example "<note> 480 Vel96" in
            // delta mode or "<note> GT480 ST240" with velocity off. It is empty when the picture
            // box reports no note under the pointer.
            this.m_NoteLabel.Text =
                this.m_ScoreInputPictureBox.IsNoteEmpty == false ?
                    String.Format(
                        "{0} {1}",
                        this.m_ScoreInputPictureBox.Note,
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

        private void ScoreInputPictureBox_MouseDown(object sender, MouseEventArgs e)
        {
            // An empty label means no note was under the pointer at the last mouse move, so
            // nothing is inserted.
            if (this.m_TargetChildForm != null && this.m_NoteLabel.Text.Length > 0)
            {
                // Assigning SelectedText replaces the target's current selection with the note
                // text.
                this.m_TargetChildForm.SelectedText =
                    (!this.m_TargetChildForm.IsSplitBeforeSelectionStart ? " " : String.Empty) +       // 音符が分断されない時は、スペースを先頭に加える。
                    this.m_NoteLabel.Text +
                    (!this.m_TargetChildForm.IsSplitAfterSelectionEnd ? " " : String.Empty);           // 音符が分断されない時は、スペースを末尾に加える。
            }
        }

        private void RadioButtonNoteChar_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton radioButton = (RadioButton)sender;

            if (radioButton.Checked)
            {
                this.m_ScoreInputPictureBox.NoteChar = (ScoreInputPictureBoxClassLibrary.NoteChar)radioButton.Tag;

                this.m_fChanged = true;
            }
        }

        private void RadioButtonAccidentalMark_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton radioButton = (RadioButton)sender;

            if (radioButton.Checked)
            {
                this.m_ScoreInputPictureBox.AccidentalMarkEx = (ScoreInputPictureBoxClassLibrary.AccidentalMarkEx)radioButton.Tag;

                this.m_fChanged = true;
            }
        }

        private void RadioButtonDeltaTime_CheckedChanged(object sender, EventArgs e)
        {
            // When the selection switches, both radio buttons raise this event, so the delta combo
            // box and the gate/step combo boxes are enabled and disabled as opposed pairs.
            this.m_DeltaTimeComboBox.Enabled = ((RadioButton)sender).Checked;

            this.m_fChanged = true;
        }

        private void RadioButtonGateTime_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton radioButton = (RadioButton)sender;

            this.m_GateTimeComboBox.Enabled = radioButton.Checked;
            this.m_StepTimeComboBox.Enabled = radioButton.Checked;

            this.m_fChanged = true;
        }

        private void DeltaTimeComboBox_TextChanged(object sender, EventArgs e)
        {
            this.m_fChanged = true;
        }

        private void VelocityCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this.m_VelocityNumericTextBox.Enabled = ((CheckBox)sender).Checked;

            this.m_fChanged = true;
        }

        private void VelocityNumericTextBox_TextChanged(object sender, EventArgs e)
        {
            NumericTextBoxClassLibrary.NumericTextBox numericTextBox = (NumericTextBoxClassLibrary.NumericTextBox)sender;

            // Clamps to 127, the MIDI velocity maximum. Assigning Value raises TextChanged again,
            // and that second pass finds 127, so the recursion stops.
            if (numericTextBox.Value > 127)
            {
                numericTextBox.Value = 127;
                // Puts the caret after the third character, which is the end of "127".
                numericTextBox.Select(3, 0);    // 最後に移動。
            }

            // The picture box gets the velocity even while the velocity check box is unchecked.
            this.m_ScoreInputPictureBox.Velocity = numericTextBox.Value;

            this.m_fChanged = true;
        }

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
            // Escape routes through FormClosing, so it only hides the window; the key is still
            // passed to the base class.
            if (keyData == Keys.Escape) { this.Close(); }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void FormScoreInput_FormClosing(Object sender, FormClosingEventArgs e)
        {
            // Always hides the window, but cancels the close only for a user close. Application
            // exit or owner shutdown still close it for real.
            this.Hide();

            if (e.CloseReason == CloseReason.UserClosing) { e.Cancel = true; }
        }

        /// <summary>
        /// Example: an owner at X 100 and 800 wide, with this window 640 wide, gives X = 100 + (800
        /// - 640) / 2 = 180.
        /// </summary>
        private void FormScoreInput_Shown(object sender, EventArgs e)
        {
            // メインウィンドウの中央に配置する。
            this.Location = new System.Drawing.Point(this.Owner.Location.X + ((this.Owner.Width - this.Width) / 2), this.Owner.Location.Y + ((this.Owner.Height - this.Height) / 2));
        }

        protected override void Dispose(Boolean disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        // 臨時記号のラジオボタンを 1 つ初期化します。
        private void InitializeRadioButtonAccidentalMark(RadioButton radioButton, String strName, String strText, Int32 nIndex)
        {
            radioButton.AutoSize = true;
            // Stacks the buttons 19 pixels apart; index 3 ("なし") lands at Y = 19 + 3 * 19 = 76.
            // The index also becomes the tab order.
            radioButton.Location = new System.Drawing.Point(16, 19 + nIndex * 19);
            radioButton.Name = strName;
            radioButton.TabIndex = nIndex;
            radioButton.TabStop = true;
            radioButton.Text = strText;
            radioButton.UseVisualStyleBackColor = true;
            radioButton.CheckedChanged += new System.EventHandler(this.RadioButtonAccidentalMark_CheckedChanged);
            // Adding the button to this group box is what lets the AccidentalMarkEx setter find
            // it.
            this.m_GroupBoxAccidentalMark.Controls.Add(radioButton);
        }

        /// <summary>
        /// Builds and lays out every control and wires its event handlers. The nine accidental
        /// radio buttons are created through InitializeRadioButtonAccidentalMark. The picture box
        /// starts with FullSizeKana and velocity 96, matching the defaults later set by
        /// InitializeNoteParam.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormScoreInput));
            this.m_GroupBoxNoteChar = new System.Windows.Forms.GroupBox();
            this.m_RadioButtonNoteCharAlphabet = new System.Windows.Forms.RadioButton();
            this.m_RadioButtonNoteCharHalfSizeKana = new System.Windows.Forms.RadioButton();
            this.m_RadioButtonNoteCharFullSizeKana = new System.Windows.Forms.RadioButton();
            this.m_NoteLabel = new System.Windows.Forms.Label();
            this.m_RedoButton = new System.Windows.Forms.Button();
            this.m_ImageList = new System.Windows.Forms.ImageList(this.components);
            this.m_UndoButton = new System.Windows.Forms.Button();
            this.m_GroupBoxAccidentalMark = new System.Windows.Forms.GroupBox();
            this.m_RadioButtonDoubleSharp = new System.Windows.Forms.RadioButton();
            this.m_RadioButtonSharpHalfSize = new System.Windows.Forms.RadioButton();
            this.m_RadioButtonSharpFullSize = new System.Windows.Forms.RadioButton();
            this.m_RadioButtonNo = new System.Windows.Forms.RadioButton();
            this.m_RadioButtonNatural = new System.Windows.Forms.RadioButton();
            this.m_RadioButtonFlatHalfSize = new System.Windows.Forms.RadioButton();
            this.m_RadioButtonFlatFullSize = new System.Windows.Forms.RadioButton();
            this.m_RadioButtonDoubleFlatHalfSize = new System.Windows.Forms.RadioButton();
            this.m_RadioButtonDoubleFlatFullSize = new System.Windows.Forms.RadioButton();
            this.m_GroupBoxNoteParams = new System.Windows.Forms.GroupBox();
            this.m_VelocityNumericTextBox = new NumericTextBoxClassLibrary.NumericTextBox();
            this.m_VelocityCheckBox = new System.Windows.Forms.CheckBox();
            this.m_StepTimeComboBox = new DeltaTimeComboBoxClassLibrary.DeltaTimeComboBox();
            this.m_GateTimeComboBox = new DeltaTimeComboBoxClassLibrary.DeltaTimeComboBox();
            this.m_DeltaTimeComboBox = new DeltaTimeComboBoxClassLibrary.DeltaTimeComboBox();
            this.m_StepTimeLabel = new System.Windows.Forms.Label();
            this.m_RadioButtonGateTime = new System.Windows.Forms.RadioButton();
            this.m_RadioButtonDeltaTime = new System.Windows.Forms.RadioButton();
            this.m_ScoreInputPictureBox = new ScoreInputPictureBoxClassLibrary.ScoreInputPictureBox();
            this.m_GroupBoxNoteChar.SuspendLayout();
            this.m_GroupBoxAccidentalMark.SuspendLayout();
            this.m_GroupBoxNoteParams.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_ScoreInputPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // m_GroupBoxNoteChar
            // 
            this.m_GroupBoxNoteChar.Controls.Add(this.m_RadioButtonNoteCharAlphabet);
            this.m_GroupBoxNoteChar.Controls.Add(this.m_RadioButtonNoteCharHalfSizeKana);
            this.m_GroupBoxNoteChar.Controls.Add(this.m_RadioButtonNoteCharFullSizeKana);
            this.m_GroupBoxNoteChar.Location = new System.Drawing.Point(264, 222);
            this.m_GroupBoxNoteChar.Name = "m_GroupBoxNoteChar";
            this.m_GroupBoxNoteChar.Size = new System.Drawing.Size(262, 86);
            this.m_GroupBoxNoteChar.TabIndex = 4;
            this.m_GroupBoxNoteChar.TabStop = false;
            this.m_GroupBoxNoteChar.Text = "ノートの文字";
            // 
            // m_RadioButtonNoteCharAlphabet
            // 
            this.m_RadioButtonNoteCharAlphabet.AutoSize = true;
            this.m_RadioButtonNoteCharAlphabet.Location = new System.Drawing.Point(16, 59);
            this.m_RadioButtonNoteCharAlphabet.Name = "m_RadioButtonNoteCharAlphabet";
            this.m_RadioButtonNoteCharAlphabet.TabIndex = 2;
            this.m_RadioButtonNoteCharAlphabet.TabStop = true;
            this.m_RadioButtonNoteCharAlphabet.Text = "アルファベット ( Do, Re, Mi, Fa, So, La, Si )";
            this.m_RadioButtonNoteCharAlphabet.UseVisualStyleBackColor = true;
            this.m_RadioButtonNoteCharAlphabet.CheckedChanged += new System.EventHandler(this.RadioButtonNoteChar_CheckedChanged);
            // 
            // m_RadioButtonNoteCharHalfSizeKana
            // 
            this.m_RadioButtonNoteCharHalfSizeKana.AutoSize = true;
            this.m_RadioButtonNoteCharHalfSizeKana.Location = new System.Drawing.Point(16, 39);
            this.m_RadioButtonNoteCharHalfSizeKana.Name = "m_RadioButtonNoteCharHalfSizeKana";
            this.m_RadioButtonNoteCharHalfSizeKana.TabIndex = 1;
            this.m_RadioButtonNoteCharHalfSizeKana.TabStop = true;
            this.m_RadioButtonNoteCharHalfSizeKana.Text = "半角カナ ( ﾄﾞ, ﾚ, ﾐ, ﾌｧ, ｿ, ﾗ, ｼ )";
            this.m_RadioButtonNoteCharHalfSizeKana.UseVisualStyleBackColor = true;
            this.m_RadioButtonNoteCharHalfSizeKana.CheckedChanged += new System.EventHandler(this.RadioButtonNoteChar_CheckedChanged);
            // 
            // m_RadioButtonNoteCharFullSizeKana
            // 
            this.m_RadioButtonNoteCharFullSizeKana.AutoSize = true;
            this.m_RadioButtonNoteCharFullSizeKana.Location = new System.Drawing.Point(16, 19);
            this.m_RadioButtonNoteCharFullSizeKana.Name = "m_RadioButtonNoteCharFullSizeKana";
            this.m_RadioButtonNoteCharFullSizeKana.TabIndex = 0;
            this.m_RadioButtonNoteCharFullSizeKana.TabStop = true;
            this.m_RadioButtonNoteCharFullSizeKana.Text = "全角カナ ( ド, レ, ミ, ファ, ソ, ラ, シ )";
            this.m_RadioButtonNoteCharFullSizeKana.UseVisualStyleBackColor = true;
            this.m_RadioButtonNoteCharFullSizeKana.CheckedChanged += new System.EventHandler(this.RadioButtonNoteChar_CheckedChanged);
            // 
            // m_NoteLabel
            // 
            this.m_NoteLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_NoteLabel.Location = new System.Drawing.Point(26, 225);
            this.m_NoteLabel.Name = "m_NoteLabel";
            this.m_NoteLabel.Size = new System.Drawing.Size(152, 19);
            this.m_NoteLabel.TabIndex = 0;
            this.m_NoteLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_RedoButton
            // 
            this.m_RedoButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_RedoButton.ImageKey = "Redo";
            this.m_RedoButton.ImageList = this.m_ImageList;
            this.m_RedoButton.Location = new System.Drawing.Point(104, 249);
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
            this.m_UndoButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_UndoButton.ImageKey = "Undo";
            this.m_UndoButton.ImageList = this.m_ImageList;
            this.m_UndoButton.Location = new System.Drawing.Point(25, 249);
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
            this.m_GroupBoxAccidentalMark.Location = new System.Drawing.Point(424, 12);
            this.m_GroupBoxAccidentalMark.Name = "m_GroupBoxAccidentalMark";
            this.m_GroupBoxAccidentalMark.Size = new System.Drawing.Size(200, 200);
            this.m_GroupBoxAccidentalMark.TabIndex = 5;
            this.m_GroupBoxAccidentalMark.TabStop = false;
            this.m_GroupBoxAccidentalMark.Text = "臨時記号";
            this.InitializeRadioButtonAccidentalMark(this.m_RadioButtonDoubleSharp, "m_RadioButtonDoubleSharp", "ダブルシャープ ( x )", 0);
            this.InitializeRadioButtonAccidentalMark(this.m_RadioButtonSharpHalfSize, "m_RadioButtonSharpHalfSize", "シャープ ( 半角 # )", 1);
            this.InitializeRadioButtonAccidentalMark(this.m_RadioButtonSharpFullSize, "m_RadioButtonSharpFullSize", "シャープ ( 全角♯ )", 2);
            this.InitializeRadioButtonAccidentalMark(this.m_RadioButtonNo, "m_RadioButtonNo", "なし", 3);
            this.InitializeRadioButtonAccidentalMark(this.m_RadioButtonNatural, "m_RadioButtonNatural", "ナチュラル ( N )", 4);
            this.InitializeRadioButtonAccidentalMark(this.m_RadioButtonFlatHalfSize, "m_RadioButtonFlatHalfSize", "フラット ( 半角 b )", 5);
            this.InitializeRadioButtonAccidentalMark(this.m_RadioButtonFlatFullSize, "m_RadioButtonFlatFullSize", "フラット ( 全角♭)", 6);
            this.InitializeRadioButtonAccidentalMark(this.m_RadioButtonDoubleFlatHalfSize, "m_RadioButtonDoubleFlatHalfSize", "ダブルフラット ( 半角 bb )", 7);
            this.InitializeRadioButtonAccidentalMark(this.m_RadioButtonDoubleFlatFullSize, "m_RadioButtonDoubleFlatFullSize", "ダブルフラット ( 全角♭♭)", 8);
            // 
            // m_GroupBoxNoteParams
            // 
            this.m_GroupBoxNoteParams.Controls.Add(this.m_VelocityNumericTextBox);
            this.m_GroupBoxNoteParams.Controls.Add(this.m_VelocityCheckBox);
            this.m_GroupBoxNoteParams.Controls.Add(this.m_StepTimeComboBox);
            this.m_GroupBoxNoteParams.Controls.Add(this.m_GateTimeComboBox);
            this.m_GroupBoxNoteParams.Controls.Add(this.m_DeltaTimeComboBox);
            this.m_GroupBoxNoteParams.Controls.Add(this.m_StepTimeLabel);
            this.m_GroupBoxNoteParams.Controls.Add(this.m_RadioButtonGateTime);
            this.m_GroupBoxNoteParams.Controls.Add(this.m_RadioButtonDeltaTime);
            this.m_GroupBoxNoteParams.Location = new System.Drawing.Point(12, 280);
            this.m_GroupBoxNoteParams.Name = "m_GroupBoxNoteParams";
            this.m_GroupBoxNoteParams.Size = new System.Drawing.Size(240, 89);
            this.m_GroupBoxNoteParams.TabIndex = 3;
            this.m_GroupBoxNoteParams.TabStop = false;
            this.m_GroupBoxNoteParams.Text = "ノートのパラメータ";
            // 
            // m_VelocityNumericTextBox
            // 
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
            this.m_StepTimeComboBox.TextChanged += new System.EventHandler(this.DeltaTimeComboBox_TextChanged);
            // 
            // m_GateTimeComboBox
            // 
            this.m_GateTimeComboBox.FormattingEnabled = true;
            this.m_GateTimeComboBox.Location = new System.Drawing.Point(64, 38);
            this.m_GateTimeComboBox.Name = "m_GateTimeComboBox";
            this.m_GateTimeComboBox.Size = new System.Drawing.Size(64, 20);
            this.m_GateTimeComboBox.TabIndex = 3;
            this.m_GateTimeComboBox.TextChanged += new System.EventHandler(this.DeltaTimeComboBox_TextChanged);
            // 
            // m_DeltaTimeComboBox
            // 
            this.m_DeltaTimeComboBox.FormattingEnabled = true;
            this.m_DeltaTimeComboBox.Location = new System.Drawing.Point(64, 16);
            this.m_DeltaTimeComboBox.Name = "m_DeltaTimeComboBox";
            this.m_DeltaTimeComboBox.Size = new System.Drawing.Size(64, 20);
            this.m_DeltaTimeComboBox.TabIndex = 1;
            this.m_DeltaTimeComboBox.TextChanged += new System.EventHandler(this.DeltaTimeComboBox_TextChanged);
            // 
            // m_StepTimeLabel
            // 
            this.m_StepTimeLabel.AutoSize = true;
            this.m_StepTimeLabel.Location = new System.Drawing.Point(136, 43);
            this.m_StepTimeLabel.Name = "m_StepTimeLabel";
            this.m_StepTimeLabel.TabIndex = 4;
            this.m_StepTimeLabel.Text = "ST ：";
            // 
            // m_RadioButtonGateTime
            // 
            this.m_RadioButtonGateTime.AutoSize = true;
            this.m_RadioButtonGateTime.Location = new System.Drawing.Point(16, 41);
            this.m_RadioButtonGateTime.Name = "m_RadioButtonGateTime";
            this.m_RadioButtonGateTime.TabIndex = 2;
            this.m_RadioButtonGateTime.TabStop = true;
            this.m_RadioButtonGateTime.Text = "GT ：";
            this.m_RadioButtonGateTime.UseVisualStyleBackColor = true;
            this.m_RadioButtonGateTime.CheckedChanged += new System.EventHandler(this.RadioButtonGateTime_CheckedChanged);
            // 
            // m_RadioButtonDeltaTime
            // 
            this.m_RadioButtonDeltaTime.AutoSize = true;
            this.m_RadioButtonDeltaTime.Location = new System.Drawing.Point(16, 19);
            this.m_RadioButtonDeltaTime.Name = "m_RadioButtonDeltaTime";
            this.m_RadioButtonDeltaTime.TabIndex = 0;
            this.m_RadioButtonDeltaTime.TabStop = true;
            this.m_RadioButtonDeltaTime.Text = "DT ：";
            this.m_RadioButtonDeltaTime.UseVisualStyleBackColor = true;
            this.m_RadioButtonDeltaTime.CheckedChanged += new System.EventHandler(this.RadioButtonDeltaTime_CheckedChanged);
            // 
            // m_ScoreInputPictureBox ( 五線譜のイメージはコンストラクタで設定されます )
            // 
            this.m_ScoreInputPictureBox.Location = new System.Drawing.Point(12, 12);
            this.m_ScoreInputPictureBox.MiddleC = MiddleCComboBoxClassLibrary.MiddleC.C4;
            this.m_ScoreInputPictureBox.Name = "m_ScoreInputPictureBox";
            this.m_ScoreInputPictureBox.NoteChar = ScoreInputPictureBoxClassLibrary.NoteChar.FullSizeKana;
            this.m_ScoreInputPictureBox.TabIndex = 0;
            this.m_ScoreInputPictureBox.TabStop = false;
            this.m_ScoreInputPictureBox.Velocity = 96;
            this.m_ScoreInputPictureBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ScoreInputPictureBox_MouseMove);
            this.m_ScoreInputPictureBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ScoreInputPictureBox_MouseDown);
            // 
            // FormScoreInput
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(636, 381);
            this.Controls.Add(this.m_GroupBoxNoteParams);
            this.Controls.Add(this.m_GroupBoxAccidentalMark);
            this.Controls.Add(this.m_RedoButton);
            this.Controls.Add(this.m_UndoButton);
            this.Controls.Add(this.m_NoteLabel);
            this.Controls.Add(this.m_GroupBoxNoteChar);
            this.Controls.Add(this.m_ScoreInputPictureBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormScoreInput";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "楽譜入力";
            this.Shown += new System.EventHandler(this.FormScoreInput_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormScoreInput_FormClosing);
            this.m_GroupBoxNoteChar.ResumeLayout(false);
            this.m_GroupBoxNoteChar.PerformLayout();
            this.m_GroupBoxAccidentalMark.ResumeLayout(false);
            this.m_GroupBoxAccidentalMark.PerformLayout();
            this.m_GroupBoxNoteParams.ResumeLayout(false);
            this.m_GroupBoxNoteParams.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_ScoreInputPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

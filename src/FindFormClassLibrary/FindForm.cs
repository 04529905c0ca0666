/*
 * Modeless find dialog that searches a target child form. The Find Next button calls FindUpward or
 * FindDownward on that form with the combo text and the match-case and whole-word options. Control
 * enabling and the caption follow whether a target is set, and the TargetChildForm setter
 * refreshes both. A close by the user only hides the form, so one instance and its settings live
 * on. LoadConfig and SaveConfig persist the search strings, their cap and the options as XML;
 * SaveConfig writes only while m_fChanged or the combo's Changed flag is set, and both flags are
 * cleared after a complete load or save.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using UserExceptionClassLibrary;

namespace FindFormClassLibrary {
	/// <summary>
	/// 検索ダイアログ ( 置換ダイアログ ReplaceForm と同じ作り )
	/// </summary>
	public class FindForm : Form {
		public FindForm() {
			InitializeComponent();

			m_TargetChildForm = null;
			m_fChanged = false;
			// InitializeComponent sets the combo's Changed to true, so it is reset here to keep a
			// fresh dialog from counting as modified.
			m_ComboBoxStringToFind.Changed = false;
			UpdateCaption();
			UpdateClientRect();
		}

		public int LoadConfig(string strConfigFileName) {
			int		iErrorCode = 1;		// エラーコード
			XmlTextReader	cXmlTextReader = null;			// XMLテキストリーダーオブジェクト

			try {
				m_ComboBoxStringToFind.Items.Clear();
				cXmlTextReader = new XmlTextReader(strConfigFileName);
				cXmlTextReader.XmlResolver = null;
				while (cXmlTextReader.Read()) {
					if (cXmlTextReader.NodeType == System.Xml.XmlNodeType.Element) {
						switch (cXmlTextReader.LocalName) {
						case "MaxStringsToFind":
							cXmlTextReader.MoveToAttribute(0);
							m_ComboBoxStringToFind.MaxItems = int.Parse(cXmlTextReader.Value);
							break;
						case "StringToFind":
							cXmlTextReader.MoveToAttribute(0);
							m_ComboBoxStringToFind.AddString(cXmlTextReader.Value);
							break;
						case "FindMatchCase":
							cXmlTextReader.MoveToAttribute(0);
							// Setting Checked here fires CheckBox_CheckedChanged and sets
							// m_fChanged, which is why both flags are cleared after the loop.
							m_CheckBoxFindMatchCase.Checked = bool.Parse(cXmlTextReader.Value);
							break;
						case "FindWholeWord":
							cXmlTextReader.MoveToAttribute(0);
							m_CheckBoxFindWholeWord.Checked = bool.Parse(cXmlTextReader.Value);
							break;
						case "FindUpward":
							cXmlTextReader.MoveToAttribute(0);
							m_RadioButtonFindUpward.Checked = bool.Parse(cXmlTextReader.Value);
							// Downward is set explicitly as well, so a stored false restores the
							// downward choice.
							m_RadioButtonFindDownward.Checked = !m_RadioButtonFindUpward.Checked;
							break;
						}
					}
				}
				m_fChanged = false;
				m_ComboBoxStringToFind.Changed = false;

			} catch (Exception) {
				iErrorCode = -1;

			} finally {
				if (cXmlTextReader != null) {
					cXmlTextReader.Close();
					cXmlTextReader = null;
				}
			}

			return iErrorCode;
		}

		public int SaveConfig(string strConfigFileName) {
			int		iErrorCode = 1;		// エラーコード
			XmlTextWriter	cXmlTextWriter = null;			// XMLテキストライターオブジェクト

			try {
				if (!m_fChanged && !m_ComboBoxStringToFind.Changed) {
					throw new UserException(0);
				}
				cXmlTextWriter = new XmlTextWriter(strConfigFileName, Encoding.Unicode);
				cXmlTextWriter.Formatting = Formatting.Indented;
				cXmlTextWriter.Indentation = 4;
				cXmlTextWriter.WriteStartDocument(true); // XML宣言出力
				cXmlTextWriter.WriteStartElement("FindFormInfo");
				cXmlTextWriter.WriteStartElement("MaxStringsToFind");
				cXmlTextWriter.WriteAttributeString("Value", m_ComboBoxStringToFind.MaxItems.ToString());
				cXmlTextWriter.WriteEndElement();
				// StringsToFind only wraps the entries; LoadConfig matches StringToFind elements
				// by name wherever they are.
				cXmlTextWriter.WriteStartElement("StringsToFind");
				// Writes the combo items from the last index to the first; LoadConfig then passes
				// them to AddString in that file order.
				for (int i = m_ComboBoxStringToFind.Items.Count - 1; i >= 0 ; --i) {
					cXmlTextWriter.WriteStartElement("StringToFind");
					cXmlTextWriter.WriteAttributeString("Value", m_ComboBoxStringToFind.Items[i].ToString());
					cXmlTextWriter.WriteEndElement();
				}
				cXmlTextWriter.WriteEndElement();
				cXmlTextWriter.WriteStartElement("FindMatchCase");
				cXmlTextWriter.WriteAttributeString("Value", m_CheckBoxFindMatchCase.Checked.ToString());
				cXmlTextWriter.WriteEndElement();
				cXmlTextWriter.WriteStartElement("FindWholeWord");
				cXmlTextWriter.WriteAttributeString("Value", m_CheckBoxFindWholeWord.Checked.ToString());
				cXmlTextWriter.WriteEndElement();
				cXmlTextWriter.WriteStartElement("FindUpward");
				cXmlTextWriter.WriteAttributeString("Value", m_RadioButtonFindUpward.Checked.ToString());
				cXmlTextWriter.WriteEndElement();
				cXmlTextWriter.WriteEndElement();
				cXmlTextWriter.WriteEndDocument();
				m_fChanged = false;
				m_ComboBoxStringToFind.Changed = false;

			} catch (UserException cUserException) {
				iErrorCode = cUserException.Code;

			} catch (Exception) {
				iErrorCode = -1;

			} finally {
				if (cXmlTextWriter != null) {
					cXmlTextWriter.Close();
					cXmlTextWriter = null;
				}
			}

			return iErrorCode;
		}

		/// <summary>
		/// 検索ダイアログを表示します ( strTarget を検索する文字列にします )。
		/// </summary>
		public void Show(IWin32Window owner, ChildFormClassLibrary.ChildForm targetChildForm, string strTarget) {
			// An already visible dialog is only brought forward and keeps its current target; the
			// target changes only when the dialog is shown anew.
			if (this.Visible) {
				Activate();
			} else {
				TargetChildForm = targetChildForm;
				Show(owner);
			}
			// Either way the search text is replaced with strTarget and selected, so typing
			// overwrites it.
			m_ComboBoxStringToFind.Text = strTarget;
			m_ComboBoxStringToFind.SelectAll();
			ActiveControl = m_ComboBoxStringToFind;
		}

		public void UpdateCaption() {
			Text = "検索" + (m_TargetChildForm != null ? " - " + m_TargetChildForm.Caption : string.Empty);
		}

		public void UpdateClientRect() {
			bool	fFormExists = m_TargetChildForm != null;
			bool	fTextExists = m_ComboBoxStringToFind.Text.Length > 0;

			m_LabelStringToFind.Enabled = fFormExists;
			m_ComboBoxStringToFind.Enabled = fFormExists;
			m_CheckBoxFindWholeWord.Enabled = fFormExists;
			m_CheckBoxFindMatchCase.Enabled = fFormExists;
			m_GroupBoxDirection.Enabled = fFormExists;
			// Find Next also needs non-empty text; ComboBoxStringToFind_TextChanged keeps this
			// rule as the user types.
			m_FindNextButton.Enabled = fFormExists & fTextExists;
		}

		private void FindForm_Shown(object sender, EventArgs e) {
			// Centers the dialog on the owner: an owner at (100, 100) sized 800×600 with a dialog
			// of 520×150 gives (240, 325).
			Location = new Point(Owner.Location.X + (Owner.Width - Width) / 2, Owner.Location.Y + (Owner.Height - Height) / 2);
		}

		public ChildFormClassLibrary.ChildForm TargetChildForm {
			set {
				m_TargetChildForm = value;
				UpdateCaption();
				UpdateClientRect();
			}
			get {
				return m_TargetChildForm;
			}
		}

		private void ComboBoxStringToFind_TextChanged(object sender, EventArgs e) {
			m_FindNextButton.Enabled = m_TargetChildForm != null & ((ComboBox)sender).Text.Length > 0;
		}

		private void ComboBoxStringToFind_KeyDown(object sender, KeyEventArgs e) {
			if (e.Control && e.KeyCode == Keys.A) {
				((ComboBox)sender).SelectAll();
			}
		}

		/// <summary>
		/// Shared by both check boxes and the upward radio button; toggling either radio button
		/// also changes the upward one, so direction changes are caught too.
		/// </summary>
		private void CheckBox_CheckedChanged(object sender, EventArgs e) {
			m_fChanged = true;
		}

		private void FindNextButton_Click(object sender, EventArgs e) {
			if (m_RadioButtonFindUpward.Checked) {
				m_TargetChildForm.FindUpward(
					m_ComboBoxStringToFind.Text,
					m_CheckBoxFindMatchCase.Checked,
					m_CheckBoxFindWholeWord.Checked
				);
			} else {
				m_TargetChildForm.FindDownward(
					m_ComboBoxStringToFind.Text,
					m_CheckBoxFindMatchCase.Checked,
					m_CheckBoxFindWholeWord.Checked
				);
			}
			// AddString is called with no argument after the search, and Activate then returns
			// focus to this dialog.
			m_ComboBoxStringToFind.AddString();
			Activate();
		}

		private void CancelButton_Click(object sender, EventArgs e) {
			Close();
		}

		private void FindForm_FormClosing(object sender, FormClosingEventArgs e) {
			Hide();
			// Only a UserClosing close is cancelled, so the dialog stays hidden for reuse; for any
			// other reason it is hidden and allowed to close.
			if (e.CloseReason == CloseReason.UserClosing) {
				e.Cancel = true;
			}
		}

		/// <summary>
		/// AcceptButton makes Enter trigger Find Next, and CancelButton makes Esc click Cancel,
		/// which hides the dialog through Close and FormClosing.
		/// </summary>
		private void InitializeComponent() {
			this.m_LabelStringToFind = new System.Windows.Forms.Label();
			this.m_ComboBoxStringToFind = new ComboBoxExClassLibrary.ComboBoxEx();
			this.m_CheckBoxFindMatchCase = new System.Windows.Forms.CheckBox();
			this.m_CheckBoxFindWholeWord = new System.Windows.Forms.CheckBox();
			this.m_GroupBoxDirection = new System.Windows.Forms.GroupBox();
			this.m_RadioButtonFindUpward = new System.Windows.Forms.RadioButton();
			this.m_RadioButtonFindDownward = new System.Windows.Forms.RadioButton();
			this.m_FindNextButton = new System.Windows.Forms.Button();
			this.m_CancelButton = new System.Windows.Forms.Button();
			this.m_GroupBoxDirection.SuspendLayout();
			this.SuspendLayout();
			//
			// m_LabelStringToFind
			//
			this.m_LabelStringToFind.AutoSize = true;
			this.m_LabelStringToFind.Location = new System.Drawing.Point(19, 10);
			this.m_LabelStringToFind.Name = "m_LabelStringToFind";
			this.m_LabelStringToFind.TabIndex = 0;
			this.m_LabelStringToFind.Text = "検索する文字列(&F)：";
			//
			// m_ComboBoxStringToFind
			//
			this.m_ComboBoxStringToFind.Changed = true;
			this.m_ComboBoxStringToFind.FormattingEnabled = true;
			this.m_ComboBoxStringToFind.Location = new System.Drawing.Point(20, 26);
			this.m_ComboBoxStringToFind.MaxDropDownItems = 16;
			this.m_ComboBoxStringToFind.MaxItems = 16;
			this.m_ComboBoxStringToFind.Name = "m_ComboBoxStringToFind";
			this.m_ComboBoxStringToFind.Size = new System.Drawing.Size(364, 20);
			this.m_ComboBoxStringToFind.TabIndex = 1;
			this.m_ComboBoxStringToFind.TextChanged += new System.EventHandler(this.ComboBoxStringToFind_TextChanged);
			this.m_ComboBoxStringToFind.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ComboBoxStringToFind_KeyDown);
			//
			// m_CheckBoxFindMatchCase
			//
			this.m_CheckBoxFindMatchCase.AutoSize = true;
			this.m_CheckBoxFindMatchCase.Location = new System.Drawing.Point(26, 62);
			this.m_CheckBoxFindMatchCase.Name = "m_CheckBoxFindMatchCase";
			this.m_CheckBoxFindMatchCase.TabIndex = 2;
			this.m_CheckBoxFindMatchCase.Text = "大文字と小文字を区別する(&C)";
			this.m_CheckBoxFindMatchCase.UseVisualStyleBackColor = true;
			this.m_CheckBoxFindMatchCase.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
			//
			// m_CheckBoxFindWholeWord
			//
			this.m_CheckBoxFindWholeWord.AutoSize = true;
			this.m_CheckBoxFindWholeWord.Location = new System.Drawing.Point(26, 82);
			this.m_CheckBoxFindWholeWord.Name = "m_CheckBoxFindWholeWord";
			this.m_CheckBoxFindWholeWord.TabIndex = 3;
			this.m_CheckBoxFindWholeWord.Text = "単語単位で検索する(&W)";
			this.m_CheckBoxFindWholeWord.UseVisualStyleBackColor = true;
			this.m_CheckBoxFindWholeWord.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
			//
			// m_GroupBoxDirection
			//
			this.m_GroupBoxDirection.Controls.Add(this.m_RadioButtonFindUpward);
			this.m_GroupBoxDirection.Controls.Add(this.m_RadioButtonFindDownward);
			this.m_GroupBoxDirection.Location = new System.Drawing.Point(214, 56);
			this.m_GroupBoxDirection.Name = "m_GroupBoxDirection";
			this.m_GroupBoxDirection.Size = new System.Drawing.Size(170, 48);
			this.m_GroupBoxDirection.TabIndex = 4;
			this.m_GroupBoxDirection.TabStop = false;
			this.m_GroupBoxDirection.Text = "検索する方向";
			//
			// m_RadioButtonFindUpward
			//
			this.m_RadioButtonFindUpward.AutoSize = true;
			this.m_RadioButtonFindUpward.Location = new System.Drawing.Point(12, 20);
			this.m_RadioButtonFindUpward.Name = "m_RadioButtonFindUpward";
			this.m_RadioButtonFindUpward.TabIndex = 0;
			this.m_RadioButtonFindUpward.Text = "上へ(&U)";
			this.m_RadioButtonFindUpward.UseVisualStyleBackColor = true;
			this.m_RadioButtonFindUpward.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
			//
			// m_RadioButtonFindDownward
			//
			this.m_RadioButtonFindDownward.AutoSize = true;
			this.m_RadioButtonFindDownward.Checked = true;
			this.m_RadioButtonFindDownward.Location = new System.Drawing.Point(88, 20);
			this.m_RadioButtonFindDownward.Name = "m_RadioButtonFindDownward";
			this.m_RadioButtonFindDownward.TabIndex = 1;
			this.m_RadioButtonFindDownward.TabStop = true;
			this.m_RadioButtonFindDownward.Text = "下へ(&D)";
			this.m_RadioButtonFindDownward.UseVisualStyleBackColor = true;
			//
			// m_FindNextButton
			//
			this.m_FindNextButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.m_FindNextButton.Location = new System.Drawing.Point(404, 12);
			this.m_FindNextButton.Name = "m_FindNextButton";
			this.m_FindNextButton.Size = new System.Drawing.Size(100, 22);
			this.m_FindNextButton.TabIndex = 5;
			this.m_FindNextButton.Text = "次を検索(&N)";
			this.m_FindNextButton.UseVisualStyleBackColor = true;
			this.m_FindNextButton.Click += new System.EventHandler(this.FindNextButton_Click);
			//
			// m_CancelButton
			//
			this.m_CancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.m_CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_CancelButton.Location = new System.Drawing.Point(404, 38);
			this.m_CancelButton.Name = "m_CancelButton";
			this.m_CancelButton.Size = new System.Drawing.Size(100, 22);
			this.m_CancelButton.TabIndex = 6;
			this.m_CancelButton.Text = "キャンセル";
			this.m_CancelButton.UseVisualStyleBackColor = true;
			this.m_CancelButton.Click += new System.EventHandler(this.CancelButton_Click);
			//
			// FindForm
			//
			this.AcceptButton = this.m_FindNextButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.m_CancelButton;
			this.ClientSize = new System.Drawing.Size(514, 116);
			this.Controls.Add(this.m_LabelStringToFind);
			this.Controls.Add(this.m_ComboBoxStringToFind);
			this.Controls.Add(this.m_CheckBoxFindMatchCase);
			this.Controls.Add(this.m_CheckBoxFindWholeWord);
			this.Controls.Add(this.m_GroupBoxDirection);
			this.Controls.Add(this.m_FindNextButton);
			this.Controls.Add(this.m_CancelButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FindForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "検索 - \"ファイル名\"";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FindForm_FormClosing);
			this.Shown += new System.EventHandler(this.FindForm_Shown);
			this.m_GroupBoxDirection.ResumeLayout(false);
			this.m_GroupBoxDirection.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// Child form searched by Find Next; null disables the input controls.
		/// </summary>
		private ChildFormClassLibrary.ChildForm m_TargetChildForm;
		/// <summary>
		/// Set when an option changes; together with the combo's Changed flag, it decides whether
		/// SaveConfig writes.
		/// </summary>
		private bool m_fChanged;

		private System.Windows.Forms.Label m_LabelStringToFind;
		private ComboBoxExClassLibrary.ComboBoxEx m_ComboBoxStringToFind;
		private System.Windows.Forms.CheckBox m_CheckBoxFindMatchCase;
		private System.Windows.Forms.CheckBox m_CheckBoxFindWholeWord;
		private System.Windows.Forms.GroupBox m_GroupBoxDirection;
		private System.Windows.Forms.RadioButton m_RadioButtonFindUpward;
		private System.Windows.Forms.RadioButton m_RadioButtonFindDownward;
		private System.Windows.Forms.Button m_FindNextButton;
		private System.Windows.Forms.Button m_CancelButton;
	}
}

/*
 * Implements a modeless replace dialog that sends the find text, replacement text and three option
 * flags to a target child form, and keeps a history of entered strings in two ComboBoxEx controls.
 * LoadConfig and SaveConfig store those histories, their item limits and the option flags in an
 * XML file. Three dirty flags (m_fChanged and each combo's Changed) decide whether SaveConfig
 * writes anything, and both methods clear them. Setting TargetChildForm refreshes the caption and
 * control enabling. The replace buttons are enabled only when a target exists and the find text is
 * non-empty. A user close only hides the form, so one instance can be shown again and again.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using UserExceptionClassLibrary;

namespace ReplaceFormClassLibrary {
	/// <summary>
	/// 置換フォーム
	/// </summary>
	public class ReplaceForm : FormExClassLibrary.FormEx {
		public ReplaceForm() {
			InitializeComponent();

			// The designer code sets Changed to true on both combos, so the dirty flags are
			// cleared after InitializeComponent; otherwise the first SaveConfig would always
			// write.
			m_TargetChildForm = null;
			m_fChanged = false;
			m_ComboBoxStringToFind.Changed = false;
			m_ComboBoxStringToReplace.Changed = false;
			UpdateCaption();
			UpdateClientRect();
		}

		/// <summary>
		/// Returns 1 on success and -1 on any exception, for example a missing file, bad XML, an
		/// element without attributes, or a value that int.Parse or bool.Parse rejects. The
		/// histories are cleared first, so a failed load can leave them partly filled.
		/// </summary>
		public int LoadConfig(string strConfigFileName) {
			int		iErrorCode = 1;		// エラーコード
			XmlTextReader	cXmlTextReader = null;			// XMLテキストリーダーオブジェクト

			try {
				m_ComboBoxStringToFind.Items.Clear();
				m_ComboBoxStringToReplace.Items.Clear();
				cXmlTextReader = new XmlTextReader(strConfigFileName);
				// With no resolver the reader does not fetch external resources such as DTDs
				// referenced by the file.
				cXmlTextReader.XmlResolver = null;
				while (cXmlTextReader.Read()) {
					// Only start elements are handled; wrapper elements such as StringsToFind and
					// the root fall through the switch unmatched.
					if (cXmlTextReader.NodeType == System.Xml.XmlNodeType.Element) {
						switch (cXmlTextReader.LocalName) {
						case "MaxStringsToFind":
							// The first attribute is taken as the value whatever its name,
							// matching the single "Value" attribute that SaveConfig writes.
							cXmlTextReader.MoveToAttribute(0);
							m_ComboBoxStringToFind.MaxItems = int.Parse(cXmlTextReader.Value);
							break;
						case "MaxStringsToReplace":
							cXmlTextReader.MoveToAttribute(0);
							m_ComboBoxStringToReplace.MaxItems = int.Parse(cXmlTextReader.Value);
							break;
						case "StringToFind":
							cXmlTextReader.MoveToAttribute(0);
							// SaveConfig writes the history from the last index to the first, and
							// this loop passes the entries to AddString in file order.
							m_ComboBoxStringToFind.AddString(cXmlTextReader.Value);
							break;
						case "StringToReplace":
							cXmlTextReader.MoveToAttribute(0);
							m_ComboBoxStringToReplace.AddString(cXmlTextReader.Value);
							break;
						case "FindMatchCase":
							cXmlTextReader.MoveToAttribute(0);
							// bool.Parse accepts the "True"/"False" text produced by
							// Boolean.ToString in SaveConfig.
							m_CheckBoxFindMatchCase.Checked = bool.Parse(cXmlTextReader.Value);
							break;
						case "FindWholeWord":
							cXmlTextReader.MoveToAttribute(0);
							m_CheckBoxFindWholeWord.Checked = bool.Parse(cXmlTextReader.Value);
							break;
						case "FindInSelection":
							cXmlTextReader.MoveToAttribute(0);
							m_CheckBoxFindInSelection.Checked = bool.Parse(cXmlTextReader.Value);
							break;
						}
					}
				}
				// Setting Checked above fires the CheckedChanged handlers, which set m_fChanged,
				// so the flags are reset only after the whole file is read; a freshly loaded state
				// then counts as unchanged.
				m_fChanged = false;
				m_ComboBoxStringToFind.Changed = false;
				m_ComboBoxStringToReplace.Changed = false;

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

		/// <summary>
		/// Returns 1 when the file was written, -1 on a write error, and the Code of the
		/// UserException thrown here (constructed with 0) when nothing has changed since the last
		/// load or save.
		/// </summary>
		public int SaveConfig(string strConfigFileName) {
			int		iErrorCode = 1;		// エラーコード
			XmlTextWriter	cXmlTextWriter = null;			// XMLテキストライターオブジェクト

			try {
				if (!m_fChanged && !m_ComboBoxStringToFind.Changed && !m_ComboBoxStringToReplace.Changed) {
					throw new UserException(0);
				}
				// Overwrites the file, encoded as UTF-16.
				cXmlTextWriter = new XmlTextWriter(strConfigFileName, Encoding.Unicode);
				cXmlTextWriter.Formatting = Formatting.Indented;
				cXmlTextWriter.Indentation = 4;
				// The true argument writes standalone="yes" in the XML declaration.
				cXmlTextWriter.WriteStartDocument(true); // XML宣言出力
				cXmlTextWriter.WriteStartElement("ReplaceFormInfo");
				cXmlTextWriter.WriteStartElement("MaxStringsToFind");
				cXmlTextWriter.WriteAttributeString("Value", m_ComboBoxStringToFind.MaxItems.ToString());
				cXmlTextWriter.WriteEndElement();
				cXmlTextWriter.WriteStartElement("StringsToFind");
				for (int i = m_ComboBoxStringToFind.Items.Count - 1; i >= 0 ; --i) {
					cXmlTextWriter.WriteStartElement("StringToFind");
					cXmlTextWriter.WriteAttributeString("Value", m_ComboBoxStringToFind.Items[i].ToString());
					cXmlTextWriter.WriteEndElement();
				}
				cXmlTextWriter.WriteEndElement();
				cXmlTextWriter.WriteStartElement("MaxStringsToReplace");
				cXmlTextWriter.WriteAttributeString("Value", m_ComboBoxStringToReplace.MaxItems.ToString());
				cXmlTextWriter.WriteEndElement();
				cXmlTextWriter.WriteStartElement("StringsToReplace");
				for (int i = m_ComboBoxStringToReplace.Items.Count - 1; i >= 0 ; --i) {
					cXmlTextWriter.WriteStartElement("StringToReplace");
					cXmlTextWriter.WriteAttributeString("Value", m_ComboBoxStringToReplace.Items[i].ToString());
					cXmlTextWriter.WriteEndElement();
				}
				cXmlTextWriter.WriteEndElement();
				cXmlTextWriter.WriteStartElement("FindMatchCase");
				cXmlTextWriter.WriteAttributeString("Value", m_CheckBoxFindMatchCase.Checked.ToString());
				cXmlTextWriter.WriteEndElement();
				cXmlTextWriter.WriteStartElement("FindWholeWord");
				cXmlTextWriter.WriteAttributeString("Value", m_CheckBoxFindWholeWord.Checked.ToString());
				cXmlTextWriter.WriteEndElement();
				cXmlTextWriter.WriteStartElement("FindInSelection");
				cXmlTextWriter.WriteAttributeString("Value", m_CheckBoxFindInSelection.Checked.ToString());
				cXmlTextWriter.WriteEndElement();
				cXmlTextWriter.WriteEndElement();
				cXmlTextWriter.WriteEndDocument();
				// The dirty flags are cleared only after every element is written; after a failure
				// they stay set, so a later call tries again.
				m_fChanged = false;
				m_ComboBoxStringToFind.Changed = false;
				m_ComboBoxStringToReplace.Changed = false;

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
		/// 表示
		/// </summary>
		/// <param name="owner">自分が属するウィンドウのインスタンスを保持するオブジェクト</param>
		/// <param name="targetChildForm">置換可能なフォーム</param>
		/// <param name="strTarget">初期値</param>
		public void Show(IWin32Window owner, ChildFormClassLibrary.ChildForm targetChildForm, string strTarget) {
			// If the dialog is already open, it is only brought to the front and the target form
			// is kept; the find text below is replaced in both cases.
			if (this.Visible) {
				Activate();
			} else {
				TargetChildForm = targetChildForm;
				Show(owner);
			}
			// Setting Text raises ComboBoxStringToFind_TextChanged, which updates the replace
			// buttons for the new text.
			m_ComboBoxStringToFind.Text = strTarget;
			m_ComboBoxStringToFind.SelectAll();
			ActiveControl = m_ComboBoxStringToFind;
		}

		/// <summary>
		/// キャプションを更新
		/// </summary>
		public void UpdateCaption() {
			// With no target the caption is just the base title, without the " - " suffix.
			Text = "置換" + (m_TargetChildForm != null ? " - " + m_TargetChildForm.Caption : string.Empty);
		}

		/// <summary>
		/// クライアント矩形を更新
		/// </summary>
		public void UpdateClientRect() {
			// Inputs need only a target form; the two replace buttons also need non-empty find
			// text, so they are never enabled while the other controls are disabled.
			bool	fFormExists = m_TargetChildForm != null;
			bool	fTextExists = m_ComboBoxStringToFind.Text.Length > 0;

			m_LabelStringToFind.Enabled = fFormExists;
			m_ComboBoxStringToFind.Enabled = fFormExists;
			m_LabelStringToReplace.Enabled = fFormExists;
			m_ComboBoxStringToReplace.Enabled = fFormExists;
			m_CheckBoxFindWholeWord.Enabled = fFormExists;
			m_CheckBoxFindMatchCase.Enabled = fFormExists;
			m_CheckBoxFindInSelection.Enabled = fFormExists;
			m_ReplaceButton.Enabled = fFormExists & fTextExists;
			m_ButtonReplaceAll.Enabled = fFormExists & fTextExists;
		}

		/// <summary>
		/// フォームが最初に表示されたときのイベント処理
		/// </summary>
		private void ReplaceForm_Shown(object sender, EventArgs e) {
			// Centers the dialog over its owner. Example: owner at (100, 50) with size 800x600 and
			// dialog size 530x219 gives X = 100 + 270/2 = 235 and Y = 50 + 381/2 = 50 + 190 = 240,
			// using integer division.
			Location = new Point(Owner.Location.X + (Owner.Width - Width) / 2, Owner.Location.Y + (Owner.Height - Height) / 2);
		}

		/// <summary>
		/// 対象子フォーム
		/// </summary>
		public ChildFormClassLibrary.ChildForm TargetChildForm {
			// Every assignment re-runs UpdateCaption and UpdateClientRect, so setting null
			// disables the inputs and both replace buttons.
			set {
				m_TargetChildForm = value;
				UpdateCaption();
				UpdateClientRect();
			}
			get {
				return m_TargetChildForm;
			}
		}

		/// <summary>
		/// 検索する文字列のテキストが変更されたときのイベント処理
		/// </summary>
		private void ComboBoxStringToFind_TextChanged(object sender, EventArgs e) {
			bool	fFormExists = m_TargetChildForm != null;
			bool	fTextExists = ((ComboBox)sender).Text.Length > 0;

			m_ReplaceButton.Enabled = fFormExists & fTextExists;
			m_ButtonReplaceAll.Enabled = fFormExists & fTextExists;
		}

		/// <summary>
		/// 置換後の文字列のテキストが変更されたときのイベント処理
		/// </summary>
		private void ComboBoxStringToReplace_TextChanged(object sender, EventArgs e) {
			// Button state depends only on the find text, so it is read from the find combo, not
			// from the sender.
			bool	fFormExists = m_TargetChildForm != null;
			bool	fTextExists = m_ComboBoxStringToFind.Text.Length > 0;

			m_ReplaceButton.Enabled = fFormExists & fTextExists;
			m_ButtonReplaceAll.Enabled = fFormExists & fTextExists;
		}

		/// <summary>
		/// キーが押されたときのイベント処理
		/// </summary>
		private void ComboBoxStringToFind_KeyDown(object sender, KeyEventArgs e) {
			// Ctrl+A selects all text in the combo's edit box.
			if (e.Control && e.KeyCode == Keys.A) {
				((ComboBox)sender).SelectAll();
			}
		}

		/// <summary>
		/// キーが押されたときのイベント処理
		/// </summary>
		private void ComboBoxStringToReplace_KeyDown(object sender, KeyEventArgs e) {
			if (e.Control && e.KeyCode == Keys.A) {
				((ComboBox)sender).SelectAll();
			}
		}

		/// <summary>
		/// 大文字と小文字を区別するのチェック状態が変更されたときのイベント処理
		/// </summary>
		private void CheckBoxFindMatchCase_CheckedChanged(object sender, EventArgs e) {
			// Marks the options as dirty so that SaveConfig writes them.
			m_fChanged = true;
		}

		/// <summary>
		/// 単語単位のチェック状態が変更されたときのイベント処理
		/// </summary>
		private void CheckBoxFindWholeWord_CheckedChanged(object sender, EventArgs e) {
			m_fChanged = true;
		}

		/// <summary>
		/// 選択範囲のみ対象とするのチェック状態が変更されたときのイベント処理
		/// </summary>
		private void CheckBoxFindInSelection_CheckedChanged(object sender, EventArgs e) {
			m_fChanged = true;
		}

		/// <summary>
		/// 置換ボタンが押されたときの処理
		/// </summary>
		private void ReplaceButton_Click(object sender, EventArgs e) {
			// The button can only be clicked while a target is set, because UpdateClientRect and
			// the TextChanged handlers disable it whenever m_TargetChildForm is null.
			m_TargetChildForm.Replace(
				m_ComboBoxStringToFind.Text,
				m_ComboBoxStringToReplace.Text,
				m_CheckBoxFindMatchCase.Checked,
				m_CheckBoxFindWholeWord.Checked,
				m_CheckBoxFindInSelection.Checked
			);
			// The parameterless AddString is called on both combos only after the replace call
			// returns.
			m_ComboBoxStringToFind.AddString();
			m_ComboBoxStringToReplace.AddString();
			// Gives focus back to the dialog after the child form has handled the replace.
			Activate();
		}

		/// <summary>
		/// すべて置換ボタンが押されたときの処理
		/// </summary>
		private void ButtonReplaceAll_Click(object sender, EventArgs e) {
			m_TargetChildForm.ReplaceAll(
				m_ComboBoxStringToFind.Text,
				m_ComboBoxStringToReplace.Text,
				m_CheckBoxFindMatchCase.Checked,
				m_CheckBoxFindWholeWord.Checked,
				m_CheckBoxFindInSelection.Checked
			);
			m_ComboBoxStringToFind.AddString();
			m_ComboBoxStringToReplace.AddString();
			Activate();
		}

		/// <summary>
		/// キャンセルボタンが押されたときの処理
		/// </summary>
		private void CancelButton_Click(object sender, EventArgs e) {
			// Goes through ReplaceForm_FormClosing, which hides the dialog instead of destroying
			// it.
			Close();
		}

		/// <summary>
		/// フォームが閉じられそうなときのイベント処理
		/// </summary>
		private void ReplaceForm_FormClosing(object sender, FormClosingEventArgs e) {
			// The form is hidden before the reason is checked. Only a user close is cancelled, so
			// the instance survives; other reasons, such as application exit or owner shutdown,
			// let the close go ahead.
			Hide();
			if (e.CloseReason == CloseReason.UserClosing) {
				e.Cancel = true;
			}
		}

		/// <summary>
		/// リソースを解放
		/// </summary>
		protected override void Dispose(bool disposing) {
			// components is disposed only when called from Dispose() and it is non-null; the base
			// class then releases the form itself.
			if (disposing && components != null) { 
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// 画面の外観設定
		/// </summary>
		private void InitializeComponent() {
			this.m_CheckBoxFindWholeWord = new System.Windows.Forms.CheckBox();
			this.m_ButtonReplaceAll = new System.Windows.Forms.Button();
			this.m_ReplaceButton = new System.Windows.Forms.Button();
			this.m_CancelButton = new System.Windows.Forms.Button();
			this.m_CheckBoxFindMatchCase = new System.Windows.Forms.CheckBox();
			this.m_ComboBoxStringToFind = new ComboBoxExClassLibrary.ComboBoxEx();
			this.m_LabelStringToFind = new System.Windows.Forms.Label();
			this.m_ComboBoxStringToReplace = new ComboBoxExClassLibrary.ComboBoxEx();
			this.m_LabelStringToReplace = new System.Windows.Forms.Label();
			this.m_CheckBoxFindInSelection = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// m_CheckBoxFindWholeWord
			// 
			this.m_CheckBoxFindWholeWord.AutoSize = true;
			this.m_CheckBoxFindWholeWord.Location = new System.Drawing.Point(26, 126);
			this.m_CheckBoxFindWholeWord.Name = "m_CheckBoxFindWholeWord";
			this.m_CheckBoxFindWholeWord.Size = new System.Drawing.Size(142, 16);
			this.m_CheckBoxFindWholeWord.TabIndex = 5;
			this.m_CheckBoxFindWholeWord.Text = "単語単位で検索する(&W)";
			this.m_CheckBoxFindWholeWord.UseVisualStyleBackColor = true;
			this.m_CheckBoxFindWholeWord.CheckedChanged += new System.EventHandler(this.CheckBoxFindWholeWord_CheckedChanged);
			// 
			// m_ButtonReplaceAll
			// 
			this.m_ButtonReplaceAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.m_ButtonReplaceAll.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_ButtonReplaceAll.Location = new System.Drawing.Point(404, 38);
			this.m_ButtonReplaceAll.Name = "m_ButtonReplaceAll";
			this.m_ButtonReplaceAll.Size = new System.Drawing.Size(100, 22);
			this.m_ButtonReplaceAll.TabIndex = 8;
			this.m_ButtonReplaceAll.Text = "すべて置換(&A)";
			this.m_ButtonReplaceAll.UseVisualStyleBackColor = true;
			this.m_ButtonReplaceAll.Click += new System.EventHandler(this.ButtonReplaceAll_Click);
			// 
			// m_ReplaceButton
			// 
			this.m_ReplaceButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.m_ReplaceButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_ReplaceButton.Location = new System.Drawing.Point(404, 12);
			this.m_ReplaceButton.Name = "m_ReplaceButton";
			this.m_ReplaceButton.Size = new System.Drawing.Size(100, 22);
			this.m_ReplaceButton.TabIndex = 7;
			this.m_ReplaceButton.Text = "置換(&R)";
			this.m_ReplaceButton.UseVisualStyleBackColor = true;
			this.m_ReplaceButton.Click += new System.EventHandler(this.ReplaceButton_Click);
			// 
			// m_CancelButton
			// 
			this.m_CancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.m_CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_CancelButton.Location = new System.Drawing.Point(404, 64);
			this.m_CancelButton.Name = "m_CancelButton";
			this.m_CancelButton.Size = new System.Drawing.Size(100, 22);
			this.m_CancelButton.TabIndex = 9;
			this.m_CancelButton.Text = "キャンセル";
			this.m_CancelButton.UseVisualStyleBackColor = true;
			this.m_CancelButton.Click += new System.EventHandler(this.CancelButton_Click);
			// 
			// m_CheckBoxFindMatchCase
			// 
			this.m_CheckBoxFindMatchCase.AutoSize = true;
			this.m_CheckBoxFindMatchCase.Location = new System.Drawing.Point(26, 106);
			this.m_CheckBoxFindMatchCase.Name = "m_CheckBoxFindMatchCase";
			this.m_CheckBoxFindMatchCase.Size = new System.Drawing.Size(172, 16);
			this.m_CheckBoxFindMatchCase.TabIndex = 4;
			this.m_CheckBoxFindMatchCase.Text = "大文字と小文字を区別する(&C)";
			this.m_CheckBoxFindMatchCase.UseVisualStyleBackColor = true;
			this.m_CheckBoxFindMatchCase.CheckedChanged += new System.EventHandler(this.CheckBoxFindMatchCase_CheckedChanged);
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
			// m_LabelStringToFind
			// 
			this.m_LabelStringToFind.AutoSize = true;
			this.m_LabelStringToFind.Location = new System.Drawing.Point(19, 10);
			this.m_LabelStringToFind.Name = "m_LabelStringToFind";
			this.m_LabelStringToFind.Size = new System.Drawing.Size(105, 12);
			this.m_LabelStringToFind.TabIndex = 0;
			this.m_LabelStringToFind.Text = "検索する文字列(&F)：";
			// 
			// m_ComboBoxStringToReplace
			// 
			this.m_ComboBoxStringToReplace.Changed = true;
			this.m_ComboBoxStringToReplace.FormattingEnabled = true;
			this.m_ComboBoxStringToReplace.Location = new System.Drawing.Point(20, 74);
			this.m_ComboBoxStringToReplace.MaxDropDownItems = 16;
			this.m_ComboBoxStringToReplace.MaxItems = 16;
			this.m_ComboBoxStringToReplace.Name = "m_ComboBoxStringToReplace";
			this.m_ComboBoxStringToReplace.Size = new System.Drawing.Size(364, 20);
			this.m_ComboBoxStringToReplace.TabIndex = 3;
			this.m_ComboBoxStringToReplace.TextChanged += new System.EventHandler(this.ComboBoxStringToReplace_TextChanged);
			this.m_ComboBoxStringToReplace.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ComboBoxStringToReplace_KeyDown);
			// 
			// m_LabelStringToReplace
			// 
			this.m_LabelStringToReplace.AutoSize = true;
			this.m_LabelStringToReplace.Location = new System.Drawing.Point(19, 58);
			this.m_LabelStringToReplace.Name = "m_LabelStringToReplace";
			this.m_LabelStringToReplace.Size = new System.Drawing.Size(108, 12);
			this.m_LabelStringToReplace.TabIndex = 2;
			this.m_LabelStringToReplace.Text = "置換後の文字列(&P)：";
			// 
			// m_CheckBoxFindInSelection
			// 
			this.m_CheckBoxFindInSelection.AutoSize = true;
			this.m_CheckBoxFindInSelection.Location = new System.Drawing.Point(26, 146);
			this.m_CheckBoxFindInSelection.Name = "m_CheckBoxFindInSelection";
			this.m_CheckBoxFindInSelection.Size = new System.Drawing.Size(151, 16);
			this.m_CheckBoxFindInSelection.TabIndex = 6;
			this.m_CheckBoxFindInSelection.Text = "選択範囲のみ検索する(&S)";
			this.m_CheckBoxFindInSelection.UseVisualStyleBackColor = true;
			this.m_CheckBoxFindInSelection.CheckedChanged += new System.EventHandler(this.CheckBoxFindInSelection_CheckedChanged);
			// 
			// ReplaceForm
			// 
			this.AcceptButton = this.m_ReplaceButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.m_CancelButton;
			this.ClientSize = new System.Drawing.Size(514, 180);
			this.Controls.Add(this.m_CheckBoxFindInSelection);
			this.Controls.Add(this.m_ComboBoxStringToReplace);
			this.Controls.Add(this.m_LabelStringToReplace);
			this.Controls.Add(this.m_CheckBoxFindWholeWord);
			this.Controls.Add(this.m_ButtonReplaceAll);
			this.Controls.Add(this.m_ReplaceButton);
			this.Controls.Add(this.m_CancelButton);
			this.Controls.Add(this.m_CheckBoxFindMatchCase);
			this.Controls.Add(this.m_ComboBoxStringToFind);
			this.Controls.Add(this.m_LabelStringToFind);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ReplaceForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "置換 - \"ファイル名\"";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ReplaceForm_FormClosing);
			this.Shown += new System.EventHandler(this.ReplaceForm_Shown);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		/// <summary>
		/// Null when no form can be edited; UpdateCaption, UpdateClientRect and the button handlers
		/// all depend on it.
		/// </summary>
		private ChildFormClassLibrary.ChildForm	m_TargetChildForm;		// 置換可能な子フォーム
		/// <summary>
		/// Set by any checkbox change and cleared by LoadConfig and SaveConfig; the combos track
		/// their own changes separately.
		/// </summary>
		private bool		m_fChanged;		// チェックボックスの状態

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.CheckBox m_CheckBoxFindWholeWord;
		private System.Windows.Forms.Button m_ButtonReplaceAll;
		private System.Windows.Forms.Button m_ReplaceButton;
		private System.Windows.Forms.Button m_CancelButton;
		private System.Windows.Forms.CheckBox m_CheckBoxFindMatchCase;
		private ComboBoxExClassLibrary.ComboBoxEx m_ComboBoxStringToFind;
		private System.Windows.Forms.Label m_LabelStringToFind;
		private ComboBoxExClassLibrary.ComboBoxEx m_ComboBoxStringToReplace;
		private System.Windows.Forms.Label m_LabelStringToReplace;
		private System.Windows.Forms.CheckBox m_CheckBoxFindInSelection;
	}
}

/*
 * Go-to-line dialog: the caller sets MaxLine and optionally FileName, shows the dialog, and on OK
 * reads LineNumber, already converted to a zero-based index.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace JumpFormClassLibrary
{
	/// <summary>
	/// ジャンプ ダイアログ ( 指定の行へ移動 )
	/// </summary>
	public class JumpForm : Form
	{
		private Label m_LabelLineNumber;
		private NumericUpDown m_NumericUpDownLineNumber;
		private Button m_OkButton;
		private Button m_CancelButton;

		private string m_strFileName;

		public JumpForm()
		{
			InitializeComponent();

			m_strFileName = string.Empty;
			// Goes through the property so the label also shows the allowed range.
			MaxLine = 1;
		}

		#region FileName
		/// <summary>
		/// 対象の文書名 ( キャプションに表示 )
		/// </summary>
		public string FileName
		{
			get
			{
				return m_strFileName;
			}
			set
			{
				m_strFileName = value;
				Text = "ジャンプ" + ((m_strFileName.Length > 0) ? " - " + m_strFileName : string.Empty);
			}
		}
		#endregion FileName

		#region MaxLine
		/// <summary>
		/// 最終行の行番号
		/// </summary>
		public int MaxLine
		{
			get
			{
				return (int)m_NumericUpDownLineNumber.Maximum;
			}
			set
			{
				// At least 1, because the control's minimum is 1; an empty document with MaxLine 0
				// gets the range 1 - 1.
				m_NumericUpDownLineNumber.Maximum = Math.Max(1, value);
				m_LabelLineNumber.Text = string.Format("行番号 ( 1 - {0} )(&L)：", m_NumericUpDownLineNumber.Maximum);
			}
		}
		#endregion MaxLine

		#region LineNumber
		/// <summary>
		/// 移動先の行 ( 0 から始まる行インデックス。入力は 1 から )
		/// </summary>
		public int LineNumber
		{
			get
			{
				// The entry is 1-based, so typing 5 returns 4.
				return (int)m_NumericUpDownLineNumber.Value - 1;
			}
		}
		#endregion LineNumber

		private void JumpForm_Shown(object sender, EventArgs e)
		{
			// Selects the whole number so typing replaces it.
			m_NumericUpDownLineNumber.Select(0, m_NumericUpDownLineNumber.Text.Length);
			ActiveControl = m_NumericUpDownLineNumber;
		}

		private void InitializeComponent()
		{
			this.m_LabelLineNumber = new Label();
			this.m_NumericUpDownLineNumber = new NumericUpDown();
			this.m_OkButton = new Button();
			this.m_CancelButton = new Button();
			((System.ComponentModel.ISupportInitialize)(this.m_NumericUpDownLineNumber)).BeginInit();
			this.SuspendLayout();
			//
			// m_LabelLineNumber
			//
			this.m_LabelLineNumber.AutoSize = true;
			this.m_LabelLineNumber.Location = new Point(12, 16);
			this.m_LabelLineNumber.Name = "m_LabelLineNumber";
			this.m_LabelLineNumber.TabIndex = 0;
			this.m_LabelLineNumber.Text = "行番号(&L)：";
			//
			// m_NumericUpDownLineNumber
			//
			this.m_NumericUpDownLineNumber.Location = new Point(14, 36);
			this.m_NumericUpDownLineNumber.Minimum = 1;
			this.m_NumericUpDownLineNumber.Name = "m_NumericUpDownLineNumber";
			this.m_NumericUpDownLineNumber.Size = new Size(180, 19);
			this.m_NumericUpDownLineNumber.TabIndex = 1;
			this.m_NumericUpDownLineNumber.Value = 1;
			//
			// m_OkButton
			//
			this.m_OkButton.DialogResult = DialogResult.OK;
			this.m_OkButton.Location = new Point(212, 12);
			this.m_OkButton.Name = "m_OkButton";
			this.m_OkButton.Size = new Size(88, 22);
			this.m_OkButton.TabIndex = 2;
			this.m_OkButton.Text = "OK";
			this.m_OkButton.UseVisualStyleBackColor = true;
			//
			// m_CancelButton
			//
			this.m_CancelButton.DialogResult = DialogResult.Cancel;
			this.m_CancelButton.Location = new Point(212, 40);
			this.m_CancelButton.Name = "m_CancelButton";
			this.m_CancelButton.Size = new Size(88, 22);
			this.m_CancelButton.TabIndex = 3;
			this.m_CancelButton.Text = "キャンセル";
			this.m_CancelButton.UseVisualStyleBackColor = true;
			//
			// JumpForm
			//
			this.AcceptButton = this.m_OkButton;
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.m_CancelButton;
			this.ClientSize = new Size(312, 76);
			this.Controls.Add(this.m_LabelLineNumber);
			this.Controls.Add(this.m_NumericUpDownLineNumber);
			this.Controls.Add(this.m_OkButton);
			this.Controls.Add(this.m_CancelButton);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "JumpForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "ジャンプ";
			this.Shown += new EventHandler(this.JumpForm_Shown);
			((System.ComponentModel.ISupportInitialize)(this.m_NumericUpDownLineNumber)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}

/*
 * Save-changes prompt whose buttons each carry a DialogResult of Yes, No or Cancel, so showing it
 * with ShowDialog returns the choice without click handlers. Message replaces the prompt text, and
 * SetConfirmItem sets the document name, which is cut with an ellipsis when too long.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace FormConfirmSaveClassLibrary
{
	/// <summary>
	/// 変更内容を保存するかどうかの確認 ( はい / いいえ / キャンセル )
	/// </summary>
	public class FormConfirmSave : Form
	{
		private PictureBox m_PictureBoxIcon;
		private Label m_LabelMessage;
		private Label m_LabelConfirmItem;
		private Button m_YesButton;
		private Button m_NoButton;
		private Button m_CancelButton;

		public FormConfirmSave()
		{
			InitializeComponent();
		}

		#region Message
		/// <summary>
		/// 確認のメッセージ
		/// </summary>
		public string Message
		{
			get
			{
				return m_LabelMessage.Text;
			}
			set
			{
				m_LabelMessage.Text = value;
			}
		}
		#endregion Message

		#region SetConfirmItem(string strConfirmItem)
		/// <summary>
		/// 保存を確認する文書の名前を設定します。
		/// </summary>
		public void SetConfirmItem(string strConfirmItem)
		{
			m_LabelConfirmItem.Text = strConfirmItem;
		}
		#endregion SetConfirmItem(string strConfirmItem)

		private void InitializeComponent()
		{
			this.m_PictureBoxIcon = new PictureBox();
			this.m_LabelMessage = new Label();
			this.m_LabelConfirmItem = new Label();
			this.m_YesButton = new Button();
			this.m_NoButton = new Button();
			this.m_CancelButton = new Button();
			((System.ComponentModel.ISupportInitialize)(this.m_PictureBoxIcon)).BeginInit();
			this.SuspendLayout();
			//
			// m_PictureBoxIcon
			//
			this.m_PictureBoxIcon.Image = SystemIcons.Question.ToBitmap();
			this.m_PictureBoxIcon.Location = new Point(16, 16);
			this.m_PictureBoxIcon.Name = "m_PictureBoxIcon";
			this.m_PictureBoxIcon.Size = new Size(32, 32);
			this.m_PictureBoxIcon.TabStop = false;
			//
			// m_LabelMessage
			//
			this.m_LabelMessage.AutoSize = true;
			this.m_LabelMessage.Location = new Point(60, 18);
			this.m_LabelMessage.Name = "m_LabelMessage";
			this.m_LabelMessage.TabIndex = 0;
			this.m_LabelMessage.Text = "変更内容を保存しますか？";
			//
			// m_LabelConfirmItem
			//
			this.m_LabelConfirmItem.AutoEllipsis = true;
			this.m_LabelConfirmItem.BorderStyle = BorderStyle.Fixed3D;
			this.m_LabelConfirmItem.Location = new Point(60, 42);
			this.m_LabelConfirmItem.Name = "m_LabelConfirmItem";
			this.m_LabelConfirmItem.Size = new Size(300, 20);
			this.m_LabelConfirmItem.TabIndex = 1;
			this.m_LabelConfirmItem.TextAlign = ContentAlignment.MiddleLeft;
			//
			// m_YesButton
			//
			this.m_YesButton.DialogResult = DialogResult.Yes;
			this.m_YesButton.Location = new Point(96, 78);
			this.m_YesButton.Name = "m_YesButton";
			this.m_YesButton.Size = new Size(84, 22);
			this.m_YesButton.TabIndex = 2;
			this.m_YesButton.Text = "はい(&Y)";
			this.m_YesButton.UseVisualStyleBackColor = true;
			//
			// m_NoButton
			//
			this.m_NoButton.DialogResult = DialogResult.No;
			this.m_NoButton.Location = new Point(186, 78);
			this.m_NoButton.Name = "m_NoButton";
			this.m_NoButton.Size = new Size(84, 22);
			this.m_NoButton.TabIndex = 3;
			this.m_NoButton.Text = "いいえ(&N)";
			this.m_NoButton.UseVisualStyleBackColor = true;
			//
			// m_CancelButton
			//
			this.m_CancelButton.DialogResult = DialogResult.Cancel;
			this.m_CancelButton.Location = new Point(276, 78);
			this.m_CancelButton.Name = "m_CancelButton";
			this.m_CancelButton.Size = new Size(84, 22);
			this.m_CancelButton.TabIndex = 4;
			this.m_CancelButton.Text = "キャンセル";
			this.m_CancelButton.UseVisualStyleBackColor = true;
			//
			// FormConfirmSave
			//
			this.AcceptButton = this.m_YesButton;
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.m_CancelButton;
			this.ClientSize = new Size(376, 114);
			this.Controls.Add(this.m_PictureBoxIcon);
			this.Controls.Add(this.m_LabelMessage);
			this.Controls.Add(this.m_LabelConfirmItem);
			this.Controls.Add(this.m_YesButton);
			this.Controls.Add(this.m_NoButton);
			this.Controls.Add(this.m_CancelButton);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormConfirmSave";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "ArrangePad";
			((System.ComponentModel.ISupportInitialize)(this.m_PictureBoxIcon)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}

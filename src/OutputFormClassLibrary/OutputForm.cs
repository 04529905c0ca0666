/*
 * Tool window that lists output messages, one ListBox row per line. Callers clear it, append lines
 * with a prefix, or add blank rows. When the user closes it, it is only hidden, so the same
 * instance and its contents stay available for the next messages.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using FormExClassLibrary;

namespace OutputFormClassLibrary
{
	/// <summary>
	/// 出力ウインドウ ( MIDI ファイル作成時などのメッセージを表示する )
	/// </summary>
	public class OutputForm : Form
	{
		private ListBox m_OutputListBox;

		public OutputForm()
		{
			InitializeComponent();
		}

		#region ClearText()
		/// <summary>
		/// 出力をすべて消去します。
		/// </summary>
		public void ClearText()
		{
			m_OutputListBox.Items.Clear();
		}
		#endregion ClearText()

		#region AppendTextLine(OutputTextLineType outputTextLineType, int nLineNumber, string strText)
		/// <summary>
		/// 一行を追加します。
		/// </summary>
		/// <param name="outputTextLineType">行のタイプ ( 一般 / 警告 / エラー )</param>
		/// <param name="nLineNumber">文書の 0 から始まる行インデックス ( ない場合は -1 )</param>
		/// <param name="strText">テキスト</param>
		public void AppendTextLine(OutputTextLineType outputTextLineType, int nLineNumber, string strText)
		{
			string strLine = string.Empty;

			switch (outputTextLineType)
			{
				case OutputTextLineType.Warning:
					strLine = "警告 : ";
					break;
				case OutputTextLineType.Error:
					strLine = "エラー : ";
					break;
			}
			// The zero-based index is shown one-based. For example, index 4 appears as "( 5 行 )",
			// and -1 leaves that part out.
			if (nLineNumber >= 0)
			{
				strLine += string.Format("( {0} 行 ) ", nLineNumber + 1);
			}

			m_OutputListBox.Items.Add(strLine + strText);
			// Makes the newest line the top visible row, so the latest message stays in view.
			m_OutputListBox.TopIndex = m_OutputListBox.Items.Count - 1;
		}
		#endregion AppendTextLine(OutputTextLineType outputTextLineType, int nLineNumber, string strText)

		#region AppendNewLine()
		/// <summary>
		/// 空行を追加します。
		/// </summary>
		public void AppendNewLine()
		{
			m_OutputListBox.Items.Add(string.Empty);
		}
		#endregion AppendNewLine()

		private void OutputForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// 閉じるボタンでは隠すだけにする
			if (e.CloseReason == CloseReason.UserClosing)
			{
				Hide();
				// Cancelling the close keeps the form and its list alive after Hide. Other close
				// reasons, such as the application exiting, still close it.
				e.Cancel = true;
			}
		}

		private void InitializeComponent()
		{
			this.m_OutputListBox = new ListBox();
			this.SuspendLayout();
			//
			// m_OutputListBox
			//
			this.m_OutputListBox.Dock = DockStyle.Fill;
			this.m_OutputListBox.HorizontalScrollbar = true;
			this.m_OutputListBox.IntegralHeight = false;
			this.m_OutputListBox.Name = "m_OutputListBox";
			this.m_OutputListBox.TabIndex = 0;
			//
			// OutputForm
			//
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(640, 160);
			this.Controls.Add(this.m_OutputListBox);
			this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
			this.Name = "OutputForm";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.Manual;
			this.Text = "出力";
			this.FormClosing += new FormClosingEventHandler(this.OutputForm_FormClosing);
			this.ResumeLayout(false);
		}
	}
}

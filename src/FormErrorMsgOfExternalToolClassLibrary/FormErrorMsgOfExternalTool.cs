/*
 * Shows a modal dialog that reports a failure of the external score tool and lets the user pick a
 * response. The constructor sets the title and link target. ShowDialog(owner, strErrorMsg) fills
 * in the message, preselects an option from MuseScore.IsDefaultInstalled, runs the modal loop and
 * turns the checked radio button into a FormErrorMsgOfExternalToolResult.
 */
using System.Windows.Forms;
using Project.Properties;
using System;
using MuseScoreClassLibrary;

namespace FormErrorMsgOfExternalToolClassLibrary
{
    /// <summary>
    /// 外部ツールのエラーメッセージを表示するダイアログボックスです。
    /// </summary>
    public partial class FormErrorMsgOfExternalTool : Form
    {
        /// <summary>
        /// FormErrorMsgOfExternalTool クラスのインスタンスを初期化します。
        /// </summary>
        public FormErrorMsgOfExternalTool()
        {
            this.InitializeComponent();
            //--------------------------------------------------
            // タイトルに アプリケーション名 をセットする。
            //--------------------------------------------------
            this.Text = Resources.ErrorMessage + " - " + Application.ProductName;
            m_LinkLabelToHomePageOfMuseScore.LinkUrl = Resources.HomePageUrlOfMuseScore;
        }

        /// <summary>
        /// ダイアログを表示します。
        /// </summary>
        /// <param name="owner">親ウィンドウ。</param>
        /// <param name="strErrorMsg">エラーメッセージ。</param>
        /// <returns>クリックしたボタンの結果を返します。</returns>
        public FormErrorMsgOfExternalToolResult ShowDialog( IWin32Window owner, string strErrorMsg )
        {
            // Starts as Cancel, so an OK close with none of the three radio buttons checked also
            // returns Cancel.
            FormErrorMsgOfExternalToolResult result = FormErrorMsgOfExternalToolResult.Cancel;
            m_LabelErrorMsgOfExternalTool.Text = strErrorMsg;

            // Assignment runs right to left, so Enabled is set and then Checked. If
            // MuseScore.IsDefaultInstalled is true, this option is both checked and enabled and
            // the next line disables the install option. If it is false, the two swap roles.
            m_RadioButtonDispScoreByMuseScore.Checked = m_RadioButtonDispScoreByMuseScore.Enabled = MuseScore.IsDefaultInstalled;

            m_RadioButtonInstallMuseScore.Checked = m_RadioButtonInstallMuseScore.Enabled = !MuseScore.IsDefaultInstalled;

            // Only m_OkButton returns DialogResult.OK. Escape and Enter both close through
            // m_CancelButton, because the designer makes it both AcceptButton and CancelButton, so
            // they end in the else branch.
            if ( ShowDialog( owner ) == DialogResult.OK )
            {
                if ( m_RadioButtonSetExternalTool.Checked == true )
                {
                    result = FormErrorMsgOfExternalToolResult.SetExternalTool;
                }
                else if ( m_RadioButtonDispScoreByMuseScore.Checked == true )
                {
                    result = FormErrorMsgOfExternalToolResult.DispScoreByMuseScore;
                }
                else if ( m_RadioButtonInstallMuseScore.Checked == true )
                {
                    result = FormErrorMsgOfExternalToolResult.InstallMuseScore;
                }
            }
            else
            {
                result = FormErrorMsgOfExternalToolResult.Cancel;
            }
            return result;
        }

        /// <summary>
        /// Form が最初に表示される直前に発生します。
        /// </summary>
        /// <param name="sender">イベントを発生させたオブジェクト。</param>
        /// <param name="e">応答を必要とするイベントのデータを格納しているオブジェクト。</param>
        private void FormErrorMsgOfExternalTool_Load( object sender, EventArgs e )
        {
            // Gives Cancel the initial focus instead of the first control in tab order.
            ActiveControl = m_CancelButton;
        }

        /// <summary>
        /// コントロールを描画します。
        /// </summary>
        /// <param name="sender">イベントを発生させたオブジェクト。</param>
        /// <param name="e">応答を必要とするイベントのデータを格納しているオブジェクト。</param>
        private void FormErrorMsgOfExternalTool_Paint( object sender, PaintEventArgs e )
        {
            // m_WarningIconPictureBox is hidden and only marks a position. The icon is drawn at
            // its top-left corner on every repaint.
            e.Graphics.DrawIcon( Resources.WarningIcon, m_WarningIconPictureBox.Left, m_WarningIconPictureBox.Top );
        }
    }
}

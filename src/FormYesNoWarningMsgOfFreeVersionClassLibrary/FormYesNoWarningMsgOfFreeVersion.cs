/*
 * Warns that the changed file cannot be saved because the EX license is not activated, and asks
 * Yes/No whether to close it. The constructor sets the title from a resource message and the
 * product name, and sets the link URL from resources. Load gives the No button the first focus.
 */
namespace FormYesNoWarningMsgOfFreeVersionClassLibrary
{
    #region 文字列取扱
    using System;
    #endregion

    #region フォーム
    using System.Windows.Forms;
    #endregion

    #region リンクラベル
    using LinkLabelExClassLibrary;
    #endregion

    /// <summary>
    /// 無料バージョンスタートアップ時の確認フォーム
    /// </summary>
    public partial class FormYesNoWarningMsgOfFreeVersion : Form
    {
        /// <summary>
        /// 無料バージョンスタートアップ時の確認フォーム
        /// </summary>
        public FormYesNoWarningMsgOfFreeVersion()
        {
            InitializeComponent();

            // ダイアログにアプリケーション名を設定
            this.Text = Project.Properties.Resources.ErrorMessage + " - " + Application.ProductName;

            // 有料バージョンのホームページを表示
            m_LinkLabelToHomePageOfProductVersion.LinkUrl = Project.Properties.Resources.UrlLicenseKeyForProductVersion;
        }

        /// <summary>
        /// フォームロード時のイベントハンドラ
        /// </summary>
        /// <param name="sender">イベントの発生元</param>
        /// <param name="e">イベントの引数</param>
        private void FormYesNoWarningMsgOfFreeVersion_Load(object sender, EventArgs e)
        {
            // いいえボタンを初期フォーカスに設定
            this.ActiveControl = m_NoButton;
        }

        /// <summary>
        /// The picture box is hidden, so it only marks where the resource warning icon is drawn on
        /// each repaint.
        /// </summary>
        private void FormYesNoWarningMsgOfFreeVersion_Paint(object sender, PaintEventArgs e)
        {
            // ダイアログアイコンを描画
            e.Graphics.DrawIcon(Project.Properties.Resources.WarningIcon, m_WarningIconPictureBox.Left, m_WarningIconPictureBox.Top);
        }
    }
}

/*
 * Shows a Yes/No dialog that offers an update and shows the installed and the offered version side
 * by side. The constructor builds the controls, then replaces the title with the product name and
 * points the history link at a resource URL. The caller sets CurrentVersion and AvailableVersion
 * before showing the form; each setter stores the value and rewrites its label at once, and until
 * then the labels keep their designer text. The Yes and No buttons close the dialog with
 * DialogResult.Yes or No, and Load gives Yes the first focus.
 */
namespace FormUpdateCheckClassLibrary
{
    #region フォーム
    using System.Windows.Forms;
    #endregion

    /// <summary>
    /// アップデート確認フォーム
    /// </summary>
    public partial class FormUpdateCheck : Form
    {
        #region フィールド定義
        /// <summary>
        /// 現在のバージョン
        /// </summary>
        private System.Version m_CurrentVersion;

        /// <summary>
        /// 最新のバージョン
        /// </summary>
        private System.Version m_AvailableVersion;
        #endregion

        #region コンストラクター
        /// <summary>
        /// アップデート確認フォーム
        /// </summary>
        public FormUpdateCheck()
        {
            // Must come first, because the controls used below and in the setters are created here
            // and are null until it runs.
            InitializeComponent();

            // ダイアログにアプリケーション名を設定
            this.Text = Application.ProductName + " のアップデート";

            // 更新履歴ホーム・ページのＵＲＬを設定
            m_LinkLabelToHomePageOfHistory.LinkUrl = Project.Properties.Resources.HistoryPageUrl;
        }

        /// <summary>
        /// フォームロード時のイベントハンドラ
        /// </summary>
        /// <param name="sender">イベントの発生元</param>
        /// <param name="e">イベントの引数</param>
        private void FormUpdateCheck_Load(object sender, System.EventArgs e)
        {
            // はいボタンを初期フォーカスに設定
            this.ActiveControl = m_YesButton;
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// 現在のバージョン
        /// </summary>
        public System.Version CurrentVersion
        {
            get
            {
                return this.m_CurrentVersion;
            }

            set
            {
                // A null value makes the Major access throw; the catch then leaves only the label
                // prefix, while the field still holds null.
                try
                {
                    this.m_CurrentVersion = value;
                    // Unset parts print as -1: new Version(1, 2) shows "Ver 1.2.-1.-1".
                    this.m_LabelCurrentVersion.Text = "現在のバージョン ： " +
                        string.Format("Ver {0}.{1}.{2}.{3}", m_CurrentVersion.Major, m_CurrentVersion.Minor, m_CurrentVersion.Build, m_CurrentVersion.Revision);
                }
                catch (System.Exception)
                {
                    this.m_LabelCurrentVersion.Text = "現在のバージョン ： ";
                }
            }
        }

        /// <summary>
        /// 最新のバージョン
        /// </summary>
        public System.Version AvailableVersion
        {
            get
            {
                return this.m_AvailableVersion;
            }

            set
            {
                // Same null handling as CurrentVersion: the field takes the value first, and a
                // failed format leaves only the prefix.
                try
                {
                    this.m_AvailableVersion = value;
                    this.m_LabelAvailableVersion.Text = "最新のバージョン ： " +
                        string.Format("Ver {0}.{1}.{2}.{3}", m_AvailableVersion.Major, m_AvailableVersion.Minor, m_AvailableVersion.Build, m_AvailableVersion.Revision);
                }
                catch (System.Exception)
                {
                    this.m_LabelAvailableVersion.Text = "最新のバージョン ： ";
                }
            }
        }
        #endregion

        /// <summary>
        /// LinkLabelToHomePageOfHistory_LinkClicked 
        /// </summary>
        /// <param name="sender">イベントの発生元</param>
        /// <param name="e">LinkLabelLinkClickedEventArgs</param>
        private void LinkLabelToHomePageOfHistory_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
        }
    }
}

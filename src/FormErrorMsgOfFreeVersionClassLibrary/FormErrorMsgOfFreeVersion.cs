/*
 * Shows a fixed-size dialog saying a feature needs the EX license, with an OK button and a link to
 * the license page. The constructor builds the controls and then replaces the placeholder title
 * and null link URL with resource values. Load gives focus to OK, and Paint draws the warning
 * icon.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LinkLabelExClassLibrary;
using FormExClassLibrary;
using Project.Properties;

namespace FormErrorMsgOfFreeVersionClassLibrary {

	// ---------------------------------------------------------------------------
	// このプロダクトはフリー版である事を表明するためのフォーム
	// ---------------------------------------------------------------------------
	public class FormErrorMsgOfFreeVersion : Form {
        private IContainer components;
        /// <summary>
        /// Kept invisible, so it only marks where Paint draws the icon.
        /// </summary>
        private PictureBox m_WarningIconPictureBox;
        /// <summary>
        /// Serves as both AcceptButton and CancelButton, so Enter and Esc both close the dialog
        /// with DialogResult.OK.
        /// </summary>
        private Button m_OkButton;
        private Label m_LabelThisProductIsFreeVersion;
        private LinkLabelEx m_LinkLabelToHomePageOfProductVersion;

		// コンストラクタ
        public FormErrorMsgOfFreeVersion() {
            // Must run first because it creates the link label and sets the placeholder title that
            // the next lines overwrite.
            InitializeComponent();
            // タイトル
            Text = Resources.ErrorMessage + " - " + Application.ProductName;
            // 無料版製品のライセンスページへのリンク
            m_LinkLabelToHomePageOfProductVersion.LinkUrl = Resources.UrlLicenseKeyForProductVersion;
        }

        // ロード時の処理
		private void FormErrorMsgOfFreeVersion_Load(object sender, EventArgs e) {
			ActiveControl = m_OkButton;
		}

        // フォームのイメージの描画で発生するイベント
        private void FormErrorMsgOfFreeVersion_Paint(object sender, PaintEventArgs e) {
            // 警告アイコンを描画
            e.Graphics.DrawIcon(Resources.WarningIcon,
                m_WarningIconPictureBox.Left,
                m_WarningIconPictureBox.Top
            );
        }

        // リソースの解放
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // コントロールの初期化
        private void InitializeComponent() {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormErrorMsgOfFreeVersion));
            m_WarningIconPictureBox = new PictureBox();
            m_OkButton = new Button();
            m_LabelThisProductIsFreeVersion = new Label();
            m_LinkLabelToHomePageOfProductVersion = new LinkLabelEx();
            ((ISupportInitialize)m_WarningIconPictureBox).BeginInit();
            SuspendLayout();
            // m_WarningIconPictureBox
            m_WarningIconPictureBox.Image = (Image)resources.GetObject("m_WarningIconPictureBox.Image");
            m_WarningIconPictureBox.Location = new Point(16, 12);
            m_WarningIconPictureBox.Name = "m_WarningIconPictureBox";
            m_WarningIconPictureBox.Size = new Size(32, 32);
            m_WarningIconPictureBox.SizeMode = PictureBoxSizeMode.AutoSize;
            m_WarningIconPictureBox.TabIndex = 0;
            m_WarningIconPictureBox.TabStop = false;
            m_WarningIconPictureBox.Visible = false;
            // m_OkButton
            m_OkButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            m_OkButton.DialogResult = DialogResult.OK;
            m_OkButton.Location = new Point(203, 70);
            m_OkButton.Name = "m_OkButton";
            m_OkButton.Size = new Size(100, 22);
            m_OkButton.TabIndex = 2;
            m_OkButton.Text = "OK";
            m_OkButton.UseVisualStyleBackColor = true;
            // m_LabelThisProductIsFreeVersion
            m_LabelThisProductIsFreeVersion.AutoSize = true;
            m_LabelThisProductIsFreeVersion.Location = new Point(62, 24);
            m_LabelThisProductIsFreeVersion.Name = "m_LabelThisProductIsFreeVersion";
            m_LabelThisProductIsFreeVersion.Size = new Size(304, 12);
            m_LabelThisProductIsFreeVersion.TabIndex = 0;
            m_LabelThisProductIsFreeVersion.Text = "この機能を使用する場合は、EX版ライセンスを認証してください。";
            // m_LinkLabelToHomePageOfProductVersion
            m_LinkLabelToHomePageOfProductVersion.AutoSize = true;
            m_LinkLabelToHomePageOfProductVersion.HoverColor = Color.FromArgb(255, 128, 0);
            m_LinkLabelToHomePageOfProductVersion.LinkUrl = null;
            m_LinkLabelToHomePageOfProductVersion.Location = new Point(294, 40);
            m_LinkLabelToHomePageOfProductVersion.Name = "m_LinkLabelToHomePageOfProductVersion";
            m_LinkLabelToHomePageOfProductVersion.Size = new Size(162, 12);
            m_LinkLabelToHomePageOfProductVersion.TabIndex = 1;
            m_LinkLabelToHomePageOfProductVersion.TabStop = true;
            m_LinkLabelToHomePageOfProductVersion.Text = "EX版については、こちらをクリック！";
            // FormErrorMsgOfFreeVersion
            AcceptButton = m_OkButton;
            CancelButton = m_OkButton;
            ClientSize = new Size(506, 105);
            Controls.Add(m_LinkLabelToHomePageOfProductVersion);
            Controls.Add(m_LabelThisProductIsFreeVersion);
            Controls.Add(m_OkButton);
            Controls.Add(m_WarningIconPictureBox);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormErrorMsgOfFreeVersion";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "エラーメッセージ - \"アプリケーションタイトル\"";
            Load += new EventHandler(FormErrorMsgOfFreeVersion_Load);
            Paint += new PaintEventHandler(FormErrorMsgOfFreeVersion_Paint);
            ((ISupportInitialize)m_WarningIconPictureBox).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}

namespace FormUpdateCheckClassLibrary
{
    #region Windows フォーム デザイナで生成されたコード
    using System;
    using System.Windows.Forms;
    #endregion

    #region リンクラベル
    using LinkLabelExClassLibrary;
    #endregion

    /// <summary>
    /// アップデート確認フォーム
    /// </summary>
    public partial class FormUpdateCheck : System.Windows.Forms.Form
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components;
        private PictureBox m_UpdateIconPictureBox;
        private Button m_NoButton;
        private Button m_YesButton;
        private Label m_LabelDoYouUpdate;
        private Label m_LabelCurrentVersion;
        private Label m_LabelAvailableVersion;
        private LinkLabelEx m_LinkLabelToHomePageOfHistory;
        
        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormUpdateCheck));
            this.m_UpdateIconPictureBox = new System.Windows.Forms.PictureBox();
            this.m_NoButton = new System.Windows.Forms.Button();
            this.m_YesButton = new System.Windows.Forms.Button();
            this.m_LabelDoYouUpdate = new System.Windows.Forms.Label();
            this.m_LabelCurrentVersion = new System.Windows.Forms.Label();
            this.m_LabelAvailableVersion = new System.Windows.Forms.Label();
            this.m_LinkLabelToHomePageOfHistory = new LinkLabelExClassLibrary.LinkLabelEx();
            ((System.ComponentModel.ISupportInitialize)(this.m_UpdateIconPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // m_UpdateIconPictureBox
            // 
            this.m_UpdateIconPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("m_UpdateIconPictureBox.Image")));
            this.m_UpdateIconPictureBox.Location = new System.Drawing.Point(16, 12);
            this.m_UpdateIconPictureBox.Name = "m_UpdateIconPictureBox";
            this.m_UpdateIconPictureBox.Size = new System.Drawing.Size(32, 32);
            this.m_UpdateIconPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.m_UpdateIconPictureBox.TabIndex = 23;
            this.m_UpdateIconPictureBox.TabStop = false;
            // 
            // m_NoButton
            // 
            this.m_NoButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_NoButton.DialogResult = System.Windows.Forms.DialogResult.No;
            this.m_NoButton.Location = new System.Drawing.Point(222, 88);
            this.m_NoButton.Name = "m_NoButton";
            this.m_NoButton.Size = new System.Drawing.Size(100, 22);
            this.m_NoButton.TabIndex = 25;
            this.m_NoButton.Text = "いいえ";
            this.m_NoButton.UseVisualStyleBackColor = true;
            // 
            // m_YesButton
            // 
            this.m_YesButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_YesButton.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.m_YesButton.Location = new System.Drawing.Point(117, 88);
            this.m_YesButton.Name = "m_YesButton";
            this.m_YesButton.Size = new System.Drawing.Size(100, 22);
            this.m_YesButton.TabIndex = 24;
            this.m_YesButton.Text = "はい";
            this.m_YesButton.UseVisualStyleBackColor = true;
            // 
            // m_LabelDoYouUpdate
            // 
            this.m_LabelDoYouUpdate.AutoSize = true;
            this.m_LabelDoYouUpdate.Location = new System.Drawing.Point(62, 24);
            this.m_LabelDoYouUpdate.Name = "m_LabelDoYouUpdate";
            this.m_LabelDoYouUpdate.Size = new System.Drawing.Size(327, 12);
            this.m_LabelDoYouUpdate.TabIndex = 26;
            this.m_LabelDoYouUpdate.Text = "最新のアップデートが提供されています。アップデートを実行しますか？";
            // 
            // m_LabelCurrentVersion
            // 
            this.m_LabelCurrentVersion.AutoSize = true;
            this.m_LabelCurrentVersion.Location = new System.Drawing.Point(76, 44);
            this.m_LabelCurrentVersion.Name = "m_LabelCurrentVersion";
            this.m_LabelCurrentVersion.Size = new System.Drawing.Size(151, 12);
            this.m_LabelCurrentVersion.TabIndex = 27;
            this.m_LabelCurrentVersion.Text = "現在のバージョン ： Ver X.x.x.x";
            // 
            // m_LabelAvailableVersion
            // 
            this.m_LabelAvailableVersion.AutoSize = true;
            this.m_LabelAvailableVersion.Location = new System.Drawing.Point(76, 60);
            this.m_LabelAvailableVersion.Name = "m_LabelAvailableVersion";
            this.m_LabelAvailableVersion.Size = new System.Drawing.Size(151, 12);
            this.m_LabelAvailableVersion.TabIndex = 28;
            this.m_LabelAvailableVersion.Text = "最新のバージョン ： Ver X.x.x.x";
            // 
            // m_LinkLabelToHomePageOfHistory
            // 
            this.m_LinkLabelToHomePageOfHistory.AutoSize = true;
            this.m_LinkLabelToHomePageOfHistory.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.m_LinkLabelToHomePageOfHistory.LinkUrl = null;
            this.m_LinkLabelToHomePageOfHistory.Location = new System.Drawing.Point(304, 40);
            this.m_LinkLabelToHomePageOfHistory.Name = "m_LinkLabelToHomePageOfHistory";
            this.m_LinkLabelToHomePageOfHistory.Size = new System.Drawing.Size(94, 12);
            this.m_LinkLabelToHomePageOfHistory.TabIndex = 29;
            this.m_LinkLabelToHomePageOfHistory.TabStop = true;
            this.m_LinkLabelToHomePageOfHistory.Text = "更新履歴はこちら...";
            this.m_LinkLabelToHomePageOfHistory.Visible = false;
            this.m_LinkLabelToHomePageOfHistory.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkLabelToHomePageOfHistory_LinkClicked);
            // 
            // FormUpdateCheck
            // 
            this.AcceptButton = this.m_NoButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_NoButton;
            this.ClientSize = new System.Drawing.Size(434, 123);
            this.Controls.Add(this.m_LinkLabelToHomePageOfHistory);
            this.Controls.Add(this.m_LabelAvailableVersion);
            this.Controls.Add(this.m_LabelCurrentVersion);
            this.Controls.Add(this.m_LabelDoYouUpdate);
            this.Controls.Add(this.m_NoButton);
            this.Controls.Add(this.m_YesButton);
            this.Controls.Add(this.m_UpdateIconPictureBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormUpdateCheck";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "\"アプリケーション名\"のアップデート";
            this.Load += new System.EventHandler(this.FormUpdateCheck_Load);
            ((System.ComponentModel.ISupportInitialize)(this.m_UpdateIconPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}

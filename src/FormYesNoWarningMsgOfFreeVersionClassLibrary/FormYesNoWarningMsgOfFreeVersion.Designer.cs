namespace FormYesNoWarningMsgOfFreeVersionClassLibrary
{
    #region Windows フォーム デザイナで生成されたコード
    using System;
    using System.Windows.Forms;
    #endregion

    #region リンクラベル
    using LinkLabelExClassLibrary;
    #endregion

    /// <summary>
    /// ダイアログフォーム
    /// </summary>
    public partial class FormYesNoWarningMsgOfFreeVersion : Form
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label m_LabelThisProductIsFreeVersion;
        private System.Windows.Forms.Button m_YesButton;
        private System.Windows.Forms.PictureBox m_WarningIconPictureBox;
        private System.Windows.Forms.Button m_NoButton;
        private System.Windows.Forms.Label label2;
        private LinkLabelEx m_LinkLabelToHomePageOfProductVersion;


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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormYesNoWarningMsgOfFreeVersion));
            this.m_LabelThisProductIsFreeVersion = new System.Windows.Forms.Label();
            this.m_YesButton = new System.Windows.Forms.Button();
            this.m_WarningIconPictureBox = new System.Windows.Forms.PictureBox();
            this.m_NoButton = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.m_LinkLabelToHomePageOfProductVersion = new LinkLabelExClassLibrary.LinkLabelEx();
            ((System.ComponentModel.ISupportInitialize)(this.m_WarningIconPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // m_LabelThisProductIsFreeVersion
            // 
            this.m_LabelThisProductIsFreeVersion.Location = new System.Drawing.Point(62, 24);
            this.m_LabelThisProductIsFreeVersion.Name = "m_LabelThisProductIsFreeVersion";
            this.m_LabelThisProductIsFreeVersion.Size = new System.Drawing.Size(431, 28);
            this.m_LabelThisProductIsFreeVersion.TabIndex = 0;
            this.m_LabelThisProductIsFreeVersion.Text = "ファイルが変更されていますが、本製品は、EX版ライセンスが未認証であるため、ファイルを、保存する" +
                "ことはできません。";
            // 
            // m_YesButton
            // 
            this.m_YesButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_YesButton.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.m_YesButton.Location = new System.Drawing.Point(157, 80);
            this.m_YesButton.Name = "m_YesButton";
            this.m_YesButton.Size = new System.Drawing.Size(100, 22);
            this.m_YesButton.TabIndex = 3;
            this.m_YesButton.Text = "はい";
            this.m_YesButton.UseVisualStyleBackColor = true;
            // 
            // m_WarningIconPictureBox
            // 
            this.m_WarningIconPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("m_WarningIconPictureBox.Image")));
            this.m_WarningIconPictureBox.Location = new System.Drawing.Point(16, 12);
            this.m_WarningIconPictureBox.Name = "m_WarningIconPictureBox";
            this.m_WarningIconPictureBox.Size = new System.Drawing.Size(32, 32);
            this.m_WarningIconPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.m_WarningIconPictureBox.TabIndex = 22;
            this.m_WarningIconPictureBox.TabStop = false;
            this.m_WarningIconPictureBox.Visible = false;
            // 
            // m_NoButton
            // 
            this.m_NoButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_NoButton.DialogResult = System.Windows.Forms.DialogResult.No;
            this.m_NoButton.Location = new System.Drawing.Point(262, 80);
            this.m_NoButton.Name = "m_NoButton";
            this.m_NoButton.Size = new System.Drawing.Size(100, 22);
            this.m_NoButton.TabIndex = 4;
            this.m_NoButton.Text = "いいえ";
            this.m_NoButton.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(63, 52);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(110, 12);
            this.label2.TabIndex = 1;
            this.label2.Text = "ファイルを閉じますか？";
            // 
            // m_LinkLabelToHomePageOfProductVersion
            // 
            this.m_LinkLabelToHomePageOfProductVersion.AutoSize = true;
            this.m_LinkLabelToHomePageOfProductVersion.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.m_LinkLabelToHomePageOfProductVersion.LinkUrl = null;
            this.m_LinkLabelToHomePageOfProductVersion.Location = new System.Drawing.Point(320, 40);
            this.m_LinkLabelToHomePageOfProductVersion.Name = "m_LinkLabelToHomePageOfProductVersion";
            this.m_LinkLabelToHomePageOfProductVersion.Size = new System.Drawing.Size(162, 12);
            this.m_LinkLabelToHomePageOfProductVersion.TabIndex = 2;
            this.m_LinkLabelToHomePageOfProductVersion.TabStop = true;
            this.m_LinkLabelToHomePageOfProductVersion.Text = "EX版については、こちらをクリック！";
            // 
            // FormYesNoWarningMsgOfFreeVersion
            // 
            this.AcceptButton = this.m_NoButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_NoButton;
            this.ClientSize = new System.Drawing.Size(518, 115);
            this.Controls.Add(this.m_LinkLabelToHomePageOfProductVersion);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.m_NoButton);
            this.Controls.Add(this.m_LabelThisProductIsFreeVersion);
            this.Controls.Add(this.m_YesButton);
            this.Controls.Add(this.m_WarningIconPictureBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormYesNoWarningMsgOfFreeVersion";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "エラーメッセージ - \"アプリケーションタイトル\"";
            this.Load += new System.EventHandler(this.FormYesNoWarningMsgOfFreeVersion_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.FormYesNoWarningMsgOfFreeVersion_Paint);
            ((System.ComponentModel.ISupportInitialize)(this.m_WarningIconPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}

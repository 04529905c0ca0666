namespace FormErrorMsgOfExternalToolClassLibrary
{
    partial class FormErrorMsgOfExternalTool
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( FormErrorMsgOfExternalTool ) );
            this.m_WarningIconPictureBox = new System.Windows.Forms.PictureBox();
            this.m_OkButton = new System.Windows.Forms.Button();
            this.m_LabelErrorMsgOfExternalTool = new System.Windows.Forms.Label();
            this.m_RadioButtonSetExternalTool = new System.Windows.Forms.RadioButton();
            this.m_RadioButtonInstallMuseScore = new System.Windows.Forms.RadioButton();
            this.m_CancelButton = new System.Windows.Forms.Button();
            this.m_LinkLabelToHomePageOfMuseScore = new LinkLabelExClassLibrary.LinkLabelEx();
            this.m_RadioButtonDispScoreByMuseScore = new System.Windows.Forms.RadioButton();
            ( (System.ComponentModel.ISupportInitialize)( this.m_WarningIconPictureBox ) ).BeginInit();
            this.SuspendLayout();
            // 
            // m_WarningIconPictureBox
            // 
            this.m_WarningIconPictureBox.Image = ( (System.Drawing.Image)( resources.GetObject( "m_WarningIconPictureBox.Image" ) ) );
            this.m_WarningIconPictureBox.Location = new System.Drawing.Point( 16, 12 );
            this.m_WarningIconPictureBox.Name = "m_WarningIconPictureBox";
            this.m_WarningIconPictureBox.Size = new System.Drawing.Size( 32, 32 );
            this.m_WarningIconPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.m_WarningIconPictureBox.TabIndex = 1;
            this.m_WarningIconPictureBox.TabStop = false;
            this.m_WarningIconPictureBox.Visible = false;
            // 
            // m_OkButton
            // 
            this.m_OkButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_OkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_OkButton.Location = new System.Drawing.Point( 223, 170 );
            this.m_OkButton.Name = "m_OkButton";
            this.m_OkButton.Size = new System.Drawing.Size( 100, 22 );
            this.m_OkButton.TabIndex = 5;
            this.m_OkButton.Text = "OK";
            this.m_OkButton.UseVisualStyleBackColor = true;
            // 
            // m_LabelErrorMsgOfExternalTool
            // 
            this.m_LabelErrorMsgOfExternalTool.Location = new System.Drawing.Point( 62, 24 );
            this.m_LabelErrorMsgOfExternalTool.Name = "m_LabelErrorMsgOfExternalTool";
            this.m_LabelErrorMsgOfExternalTool.Size = new System.Drawing.Size( 546, 24 );
            this.m_LabelErrorMsgOfExternalTool.TabIndex = 0;
            this.m_LabelErrorMsgOfExternalTool.Text = "楽譜を表示するための外部ツールが見つかりません。\r\nC:\\Program Files (x86)\\MuseScore\\bin\\mscore.exe";
            // 
            // m_RadioButtonSetExternalTool
            // 
            this.m_RadioButtonSetExternalTool.AutoSize = true;
            this.m_RadioButtonSetExternalTool.Location = new System.Drawing.Point( 64, 66 );
            this.m_RadioButtonSetExternalTool.Name = "m_RadioButtonSetExternalTool";
            this.m_RadioButtonSetExternalTool.Size = new System.Drawing.Size( 241, 16 );
            this.m_RadioButtonSetExternalTool.TabIndex = 1;
            this.m_RadioButtonSetExternalTool.Text = "楽譜を表示するための外部ツールを設定する。";
            this.m_RadioButtonSetExternalTool.UseVisualStyleBackColor = true;
            // 
            // m_RadioButtonInstallMuseScore
            // 
            this.m_RadioButtonInstallMuseScore.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_RadioButtonInstallMuseScore.AutoSize = true;
            this.m_RadioButtonInstallMuseScore.Checked = true;
            this.m_RadioButtonInstallMuseScore.Location = new System.Drawing.Point( 64, 110 );
            this.m_RadioButtonInstallMuseScore.Name = "m_RadioButtonInstallMuseScore";
            this.m_RadioButtonInstallMuseScore.Size = new System.Drawing.Size( 315, 16 );
            this.m_RadioButtonInstallMuseScore.TabIndex = 3;
            this.m_RadioButtonInstallMuseScore.TabStop = true;
            this.m_RadioButtonInstallMuseScore.Text = "無料楽譜作成ソフト MuseScore をインストールする。( 推奨 )";
            this.m_RadioButtonInstallMuseScore.UseVisualStyleBackColor = true;
            // 
            // m_CancelButton
            // 
            this.m_CancelButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_CancelButton.Location = new System.Drawing.Point( 329, 170 );
            this.m_CancelButton.Name = "m_CancelButton";
            this.m_CancelButton.Size = new System.Drawing.Size( 100, 22 );
            this.m_CancelButton.TabIndex = 6;
            this.m_CancelButton.Text = "キャンセル";
            this.m_CancelButton.UseVisualStyleBackColor = true;
            // 
            // m_LinkLabelToHomePageOfMuseScore
            // 
            this.m_LinkLabelToHomePageOfMuseScore.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_LinkLabelToHomePageOfMuseScore.AutoSize = true;
            this.m_LinkLabelToHomePageOfMuseScore.HoverColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 0 ) ) ) ), ( (int)( ( (byte)( 0 ) ) ) ), ( (int)( ( (byte)( 255 ) ) ) ) );
            this.m_LinkLabelToHomePageOfMuseScore.LinkUrl = "";
            this.m_LinkLabelToHomePageOfMuseScore.Location = new System.Drawing.Point( 79, 132 );
            this.m_LinkLabelToHomePageOfMuseScore.Name = "m_LinkLabelToHomePageOfMuseScore";
            this.m_LinkLabelToHomePageOfMuseScore.Size = new System.Drawing.Size( 260, 12 );
            this.m_LinkLabelToHomePageOfMuseScore.TabIndex = 4;
            this.m_LinkLabelToHomePageOfMuseScore.TabStop = true;
            this.m_LinkLabelToHomePageOfMuseScore.Text = "無料楽譜作成ソフト MuseScore の公式サイトを表示";
            // 
            // m_RadioButtonDispScoreByMuseScore
            // 
            this.m_RadioButtonDispScoreByMuseScore.AutoSize = true;
            this.m_RadioButtonDispScoreByMuseScore.Location = new System.Drawing.Point( 64, 88 );
            this.m_RadioButtonDispScoreByMuseScore.Name = "m_RadioButtonDispScoreByMuseScore";
            this.m_RadioButtonDispScoreByMuseScore.Size = new System.Drawing.Size( 319, 16 );
            this.m_RadioButtonDispScoreByMuseScore.TabIndex = 2;
            this.m_RadioButtonDispScoreByMuseScore.Text = "無料楽譜作成ソフト MuseScore を使用して楽譜を表示する。";
            this.m_RadioButtonDispScoreByMuseScore.UseVisualStyleBackColor = true;
            // 
            // FormErrorMsgOfExternalTool
            // 
            this.AcceptButton = this.m_CancelButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 12F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_CancelButton;
            this.ClientSize = new System.Drawing.Size( 652, 204 );
            this.Controls.Add( this.m_RadioButtonDispScoreByMuseScore );
            this.Controls.Add( this.m_CancelButton );
            this.Controls.Add( this.m_RadioButtonInstallMuseScore );
            this.Controls.Add( this.m_RadioButtonSetExternalTool );
            this.Controls.Add( this.m_LinkLabelToHomePageOfMuseScore );
            this.Controls.Add( this.m_LabelErrorMsgOfExternalTool );
            this.Controls.Add( this.m_OkButton );
            this.Controls.Add( this.m_WarningIconPictureBox );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ( (System.Drawing.Icon)( resources.GetObject( "$this.Icon" ) ) );
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormErrorMsgOfExternalTool";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "エラーメッセージ - \"アプリケーションタイトル\"";
            this.Load += new System.EventHandler( this.FormErrorMsgOfExternalTool_Load );
            this.Paint += new System.Windows.Forms.PaintEventHandler( this.FormErrorMsgOfExternalTool_Paint );
            ( (System.ComponentModel.ISupportInitialize)( this.m_WarningIconPictureBox ) ).EndInit();
            this.ResumeLayout( false );
            this.PerformLayout();
        }

        private System.Windows.Forms.PictureBox m_WarningIconPictureBox;
        private System.Windows.Forms.Button m_OkButton;
        private System.Windows.Forms.Label m_LabelErrorMsgOfExternalTool;
        private LinkLabelExClassLibrary.LinkLabelEx m_LinkLabelToHomePageOfMuseScore;
        private System.Windows.Forms.RadioButton m_RadioButtonSetExternalTool;
        private System.Windows.Forms.RadioButton m_RadioButtonInstallMuseScore;
        private System.Windows.Forms.Button m_CancelButton;
        private System.Windows.Forms.RadioButton m_RadioButtonDispScoreByMuseScore;
    }
}

namespace FormCreateFileWizardClassLibrary
{
    partial class FormCreateFileWizard
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を破棄しない場合は false です。</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容はコードエディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( FormCreateFileWizard ) );
            this.m_RadioButtonCreateEmptyFile = new System.Windows.Forms.RadioButton();
            this.m_RadioButtonCreateTemplateFile = new System.Windows.Forms.RadioButton();
            this.m_OkButton = new System.Windows.Forms.Button();
            this.m_CancelButton = new System.Windows.Forms.Button();
            this.m_GroupBoxSettingsOfTemplateFile = new System.Windows.Forms.GroupBox();
            this.m_LabelRangeOfNumberOfTracks = new System.Windows.Forms.Label();
            this.m_ComboBoxGmProgram = new ComboBoxGmProgramClassLibrary.ComboBoxGmProgram();
            this.m_NumericUpDownInsertTracks = new System.Windows.Forms.NumericUpDown();
            this.m_ComboBoxGmProgramOfChordTrack = new ComboBoxGmProgramClassLibrary.ComboBoxGmProgram();
            this.m_LabelInsertToneCommandInAllAddTracks = new System.Windows.Forms.Label();
            this.m_CheckBoxInsertToneCommandOfChordTrack = new System.Windows.Forms.CheckBox();
            this.m_CheckBoxInsertToneCommand = new System.Windows.Forms.CheckBox();
            this.m_LabelTempoRange = new System.Windows.Forms.Label();
            this.m_CheckBoxInsertTrackCommand = new System.Windows.Forms.CheckBox();
            this.m_CheckBoxInsertTempoCommand = new System.Windows.Forms.CheckBox();
            this.m_CheckBoxInsertChordTrackCommand = new System.Windows.Forms.CheckBox();
            this.m_NumericUpDownInsertTempo = new System.Windows.Forms.NumericUpDown();
            this.m_PictureBoxEmptyFile = new System.Windows.Forms.PictureBox();
            this.m_PictureBoxTemplateFile = new System.Windows.Forms.PictureBox();
            this.m_GroupBoxSettingsOfTemplateFile.SuspendLayout();
            ( ( System.ComponentModel.ISupportInitialize )( this.m_NumericUpDownInsertTracks ) ).BeginInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.m_NumericUpDownInsertTempo ) ).BeginInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.m_PictureBoxEmptyFile ) ).BeginInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.m_PictureBoxTemplateFile ) ).BeginInit();
            this.SuspendLayout();
            // 
            // m_RadioButtonCreateEmptyFile
            // 
            this.m_RadioButtonCreateEmptyFile.AutoSize = true;
            this.m_RadioButtonCreateEmptyFile.Location = new System.Drawing.Point( 46, 16 );
            this.m_RadioButtonCreateEmptyFile.Name = "m_RadioButtonCreateEmptyFile";
            this.m_RadioButtonCreateEmptyFile.Size = new System.Drawing.Size( 146, 16 );
            this.m_RadioButtonCreateEmptyFile.TabIndex = 0;
            this.m_RadioButtonCreateEmptyFile.Text = "空のファイルを作成する(&E)";
            this.m_RadioButtonCreateEmptyFile.UseVisualStyleBackColor = true;
            this.m_RadioButtonCreateEmptyFile.CheckedChanged += new System.EventHandler( this.RadioButtonCreateEmptyFile_CheckedChanged );
            // 
            // m_RadioButtonCreateTemplateFile
            // 
            this.m_RadioButtonCreateTemplateFile.AutoSize = true;
            this.m_RadioButtonCreateTemplateFile.Checked = true;
            this.m_RadioButtonCreateTemplateFile.Location = new System.Drawing.Point( 46, 40 );
            this.m_RadioButtonCreateTemplateFile.Name = "m_RadioButtonCreateTemplateFile";
            this.m_RadioButtonCreateTemplateFile.Size = new System.Drawing.Size( 178, 16 );
            this.m_RadioButtonCreateTemplateFile.TabIndex = 1;
            this.m_RadioButtonCreateTemplateFile.TabStop = true;
            this.m_RadioButtonCreateTemplateFile.Text = "テンプレートファイルを作成する(&P)";
            this.m_RadioButtonCreateTemplateFile.UseVisualStyleBackColor = true;
            this.m_RadioButtonCreateTemplateFile.CheckedChanged += new System.EventHandler( this.RadioButtonCreateTemplateFile_CheckedChanged );
            // 
            // m_OkButton
            // 
            this.m_OkButton.Anchor = ( ( System.Windows.Forms.AnchorStyles )( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.m_OkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_OkButton.Location = new System.Drawing.Point( 357, 255 );
            this.m_OkButton.Name = "m_OkButton";
            this.m_OkButton.Size = new System.Drawing.Size( 112, 22 );
            this.m_OkButton.TabIndex = 3;
            this.m_OkButton.Text = "OK";
            this.m_OkButton.UseVisualStyleBackColor = true;
            // 
            // m_CancelButton
            // 
            this.m_CancelButton.Anchor = ( ( System.Windows.Forms.AnchorStyles )( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.m_CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_CancelButton.Location = new System.Drawing.Point( 473, 255 );
            this.m_CancelButton.Name = "m_CancelButton";
            this.m_CancelButton.Size = new System.Drawing.Size( 112, 22 );
            this.m_CancelButton.TabIndex = 4;
            this.m_CancelButton.Text = "キャンセル";
            this.m_CancelButton.UseVisualStyleBackColor = true;
            // 
            // m_GroupBoxSettingsOfTemplateFile
            // 
            this.m_GroupBoxSettingsOfTemplateFile.Anchor = ( ( System.Windows.Forms.AnchorStyles )( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
                        | System.Windows.Forms.AnchorStyles.Left )
                        | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.m_GroupBoxSettingsOfTemplateFile.Controls.Add( this.m_LabelRangeOfNumberOfTracks );
            this.m_GroupBoxSettingsOfTemplateFile.Controls.Add( this.m_ComboBoxGmProgram );
            this.m_GroupBoxSettingsOfTemplateFile.Controls.Add( this.m_NumericUpDownInsertTracks );
            this.m_GroupBoxSettingsOfTemplateFile.Controls.Add( this.m_ComboBoxGmProgramOfChordTrack );
            this.m_GroupBoxSettingsOfTemplateFile.Controls.Add( this.m_LabelInsertToneCommandInAllAddTracks );
            this.m_GroupBoxSettingsOfTemplateFile.Controls.Add( this.m_CheckBoxInsertToneCommandOfChordTrack );
            this.m_GroupBoxSettingsOfTemplateFile.Controls.Add( this.m_CheckBoxInsertToneCommand );
            this.m_GroupBoxSettingsOfTemplateFile.Controls.Add( this.m_LabelTempoRange );
            this.m_GroupBoxSettingsOfTemplateFile.Controls.Add( this.m_CheckBoxInsertTrackCommand );
            this.m_GroupBoxSettingsOfTemplateFile.Controls.Add( this.m_CheckBoxInsertTempoCommand );
            this.m_GroupBoxSettingsOfTemplateFile.Controls.Add( this.m_CheckBoxInsertChordTrackCommand );
            this.m_GroupBoxSettingsOfTemplateFile.Controls.Add( this.m_NumericUpDownInsertTempo );
            this.m_GroupBoxSettingsOfTemplateFile.Location = new System.Drawing.Point( 18, 68 );
            this.m_GroupBoxSettingsOfTemplateFile.Name = "m_GroupBoxSettingsOfTemplateFile";
            this.m_GroupBoxSettingsOfTemplateFile.Size = new System.Drawing.Size( 566, 176 );
            this.m_GroupBoxSettingsOfTemplateFile.TabIndex = 2;
            this.m_GroupBoxSettingsOfTemplateFile.TabStop = false;
            this.m_GroupBoxSettingsOfTemplateFile.Text = "テンプレートファイルの設定";
            // 
            // m_LabelRangeOfNumberOfTracks
            // 
            this.m_LabelRangeOfNumberOfTracks.AutoSize = true;
            this.m_LabelRangeOfNumberOfTracks.Location = new System.Drawing.Point( 204, 54 );
            this.m_LabelRangeOfNumberOfTracks.Name = "m_LabelRangeOfNumberOfTracks";
            this.m_LabelRangeOfNumberOfTracks.Size = new System.Drawing.Size( 65, 12 );
            this.m_LabelRangeOfNumberOfTracks.TabIndex = 5;
            this.m_LabelRangeOfNumberOfTracks.Text = "( 1 ～ 256 )";
            // 
            // m_ComboBoxGmProgram
            // 
            this.m_ComboBoxGmProgram.FormattingEnabled = true;
            this.m_ComboBoxGmProgram.Location = new System.Drawing.Point( 140, 78 );
            this.m_ComboBoxGmProgram.Name = "m_ComboBoxGmProgram";
            this.m_ComboBoxGmProgram.Size = new System.Drawing.Size( 184, 20 );
            this.m_ComboBoxGmProgram.TabIndex = 7;
            this.m_ComboBoxGmProgram.SelectedIndexChanged += new System.EventHandler( this.ComboBoxGmProgram_SelectedIndexChanged );
            // 
            // m_NumericUpDownInsertTracks
            // 
            this.m_NumericUpDownInsertTracks.Location = new System.Drawing.Point( 116, 50 );
            this.m_NumericUpDownInsertTracks.Maximum = new decimal( new int[] {
            256,
            0,
            0,
            0} );
            this.m_NumericUpDownInsertTracks.Minimum = new decimal( new int[] {
            1,
            0,
            0,
            0} );
            this.m_NumericUpDownInsertTracks.Name = "m_NumericUpDownInsertTracks";
            this.m_NumericUpDownInsertTracks.Size = new System.Drawing.Size( 80, 19 );
            this.m_NumericUpDownInsertTracks.TabIndex = 4;
            this.m_NumericUpDownInsertTracks.Value = new decimal( new int[] {
            1,
            0,
            0,
            0} );
            this.m_NumericUpDownInsertTracks.ValueChanged += new System.EventHandler( this.NumericUpDownInsertTracks_ValueChanged );
            // 
            // m_ComboBoxGmProgramOfChordTrack
            // 
            this.m_ComboBoxGmProgramOfChordTrack.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_ComboBoxGmProgramOfChordTrack.FormattingEnabled = true;
            this.m_ComboBoxGmProgramOfChordTrack.Location = new System.Drawing.Point( 352, 130 );
            this.m_ComboBoxGmProgramOfChordTrack.Name = "m_ComboBoxGmProgramOfChordTrack";
            this.m_ComboBoxGmProgramOfChordTrack.Size = new System.Drawing.Size( 184, 20 );
            this.m_ComboBoxGmProgramOfChordTrack.TabIndex = 11;
            this.m_ComboBoxGmProgramOfChordTrack.SelectedIndexChanged += new System.EventHandler( this.ComboBoxGmProgramOfChordTrack_SelectedIndexChanged );
            // 
            // m_LabelInsertToneCommandInAllAddTracks
            // 
            this.m_LabelInsertToneCommandInAllAddTracks.AutoSize = true;
            this.m_LabelInsertToneCommandInAllAddTracks.Location = new System.Drawing.Point( 24, 102 );
            this.m_LabelInsertToneCommandInAllAddTracks.Name = "m_LabelInsertToneCommandInAllAddTracks";
            this.m_LabelInsertToneCommandInAllAddTracks.Size = new System.Drawing.Size( 311, 12 );
            this.m_LabelInsertToneCommandInAllAddTracks.TabIndex = 8;
            this.m_LabelInsertToneCommandInAllAddTracks.Text = "( ※追加するトラックすべてに、指定の音色コマンドを追加します。)";
            // 
            // m_CheckBoxInsertToneCommandOfChordTrack
            // 
            this.m_CheckBoxInsertToneCommandOfChordTrack.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_CheckBoxInsertToneCommandOfChordTrack.AutoSize = true;
            this.m_CheckBoxInsertToneCommandOfChordTrack.Checked = true;
            this.m_CheckBoxInsertToneCommandOfChordTrack.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_CheckBoxInsertToneCommandOfChordTrack.Location = new System.Drawing.Point( 210, 134 );
            this.m_CheckBoxInsertToneCommandOfChordTrack.Name = "m_CheckBoxInsertToneCommandOfChordTrack";
            this.m_CheckBoxInsertToneCommandOfChordTrack.Size = new System.Drawing.Size( 142, 16 );
            this.m_CheckBoxInsertToneCommandOfChordTrack.TabIndex = 10;
            this.m_CheckBoxInsertToneCommandOfChordTrack.Text = "コードトラックの音色(&O) ：";
            this.m_CheckBoxInsertToneCommandOfChordTrack.UseVisualStyleBackColor = true;
            this.m_CheckBoxInsertToneCommandOfChordTrack.CheckedChanged += new System.EventHandler( this.CheckBoxInsertToneCommandOfChordTrack_CheckedChanged );
            // 
            // m_CheckBoxInsertToneCommand
            // 
            this.m_CheckBoxInsertToneCommand.AutoSize = true;
            this.m_CheckBoxInsertToneCommand.Checked = true;
            this.m_CheckBoxInsertToneCommand.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_CheckBoxInsertToneCommand.Location = new System.Drawing.Point( 24, 82 );
            this.m_CheckBoxInsertToneCommand.Name = "m_CheckBoxInsertToneCommand";
            this.m_CheckBoxInsertToneCommand.Size = new System.Drawing.Size( 115, 16 );
            this.m_CheckBoxInsertToneCommand.TabIndex = 6;
            this.m_CheckBoxInsertToneCommand.Text = "トラックの音色(&N) ：";
            this.m_CheckBoxInsertToneCommand.UseVisualStyleBackColor = true;
            this.m_CheckBoxInsertToneCommand.CheckedChanged += new System.EventHandler( this.CheckBoxInsertToneCommand_CheckedChanged );
            // 
            // m_LabelTempoRange
            // 
            this.m_LabelTempoRange.AutoSize = true;
            this.m_LabelTempoRange.Location = new System.Drawing.Point( 204, 26 );
            this.m_LabelTempoRange.Name = "m_LabelTempoRange";
            this.m_LabelTempoRange.Size = new System.Drawing.Size( 71, 12 );
            this.m_LabelTempoRange.TabIndex = 2;
            this.m_LabelTempoRange.Text = "( 1 ～ 1024 )";
            // 
            // m_CheckBoxInsertTrackCommand
            // 
            this.m_CheckBoxInsertTrackCommand.AutoSize = true;
            this.m_CheckBoxInsertTrackCommand.Checked = true;
            this.m_CheckBoxInsertTrackCommand.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_CheckBoxInsertTrackCommand.Location = new System.Drawing.Point( 24, 54 );
            this.m_CheckBoxInsertTrackCommand.Name = "m_CheckBoxInsertTrackCommand";
            this.m_CheckBoxInsertTrackCommand.Size = new System.Drawing.Size( 93, 16 );
            this.m_CheckBoxInsertTrackCommand.TabIndex = 3;
            this.m_CheckBoxInsertTrackCommand.Text = "トラック数(&R) ：";
            this.m_CheckBoxInsertTrackCommand.UseVisualStyleBackColor = true;
            this.m_CheckBoxInsertTrackCommand.CheckedChanged += new System.EventHandler( this.CheckBoxInsertTrackCommand_CheckedChanged );
            // 
            // m_CheckBoxInsertTempoCommand
            // 
            this.m_CheckBoxInsertTempoCommand.AutoSize = true;
            this.m_CheckBoxInsertTempoCommand.Checked = true;
            this.m_CheckBoxInsertTempoCommand.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_CheckBoxInsertTempoCommand.Location = new System.Drawing.Point( 24, 26 );
            this.m_CheckBoxInsertTempoCommand.Name = "m_CheckBoxInsertTempoCommand";
            this.m_CheckBoxInsertTempoCommand.Size = new System.Drawing.Size( 77, 16 );
            this.m_CheckBoxInsertTempoCommand.TabIndex = 0;
            this.m_CheckBoxInsertTempoCommand.Text = "テンポ(&T) ：";
            this.m_CheckBoxInsertTempoCommand.UseVisualStyleBackColor = true;
            this.m_CheckBoxInsertTempoCommand.CheckedChanged += new System.EventHandler( this.CheckBoxInsertTempoCommand_CheckedChanged );
            // 
            // m_CheckBoxInsertChordTrackCommand
            // 
            this.m_CheckBoxInsertChordTrackCommand.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_CheckBoxInsertChordTrackCommand.AutoSize = true;
            this.m_CheckBoxInsertChordTrackCommand.Checked = true;
            this.m_CheckBoxInsertChordTrackCommand.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_CheckBoxInsertChordTrackCommand.Location = new System.Drawing.Point( 24, 134 );
            this.m_CheckBoxInsertChordTrackCommand.Name = "m_CheckBoxInsertChordTrackCommand";
            this.m_CheckBoxInsertChordTrackCommand.Size = new System.Drawing.Size( 150, 16 );
            this.m_CheckBoxInsertChordTrackCommand.TabIndex = 9;
            this.m_CheckBoxInsertChordTrackCommand.Text = "コードトラックを追加する(&C)";
            this.m_CheckBoxInsertChordTrackCommand.UseVisualStyleBackColor = true;
            this.m_CheckBoxInsertChordTrackCommand.CheckedChanged += new System.EventHandler( this.CheckBoxInsertChordTrackCommand_CheckedChanged );
            // 
            // m_NumericUpDownInsertTempo
            // 
            this.m_NumericUpDownInsertTempo.Location = new System.Drawing.Point( 116, 22 );
            this.m_NumericUpDownInsertTempo.Maximum = new decimal( new int[] {
            1024,
            0,
            0,
            0} );
            this.m_NumericUpDownInsertTempo.Minimum = new decimal( new int[] {
            1,
            0,
            0,
            0} );
            this.m_NumericUpDownInsertTempo.Name = "m_NumericUpDownInsertTempo";
            this.m_NumericUpDownInsertTempo.Size = new System.Drawing.Size( 80, 19 );
            this.m_NumericUpDownInsertTempo.TabIndex = 1;
            this.m_NumericUpDownInsertTempo.Value = new decimal( new int[] {
            74,
            0,
            0,
            0} );
            this.m_NumericUpDownInsertTempo.ValueChanged += new System.EventHandler( this.NumericUpDownInsertTempo_ValueChanged );
            // 
            // m_PictureBoxEmptyFile
            // 
            this.m_PictureBoxEmptyFile.Image = ( ( System.Drawing.Image )( resources.GetObject( "m_PictureBoxEmptyFile.Image" ) ) );
            this.m_PictureBoxEmptyFile.Location = new System.Drawing.Point( 24, 14 );
            this.m_PictureBoxEmptyFile.Name = "m_PictureBoxEmptyFile";
            this.m_PictureBoxEmptyFile.Size = new System.Drawing.Size( 16, 16 );
            this.m_PictureBoxEmptyFile.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.m_PictureBoxEmptyFile.TabIndex = 5;
            this.m_PictureBoxEmptyFile.TabStop = false;
            // 
            // m_PictureBoxTemplateFile
            // 
            this.m_PictureBoxTemplateFile.Image = ( ( System.Drawing.Image )( resources.GetObject( "m_PictureBoxTemplateFile.Image" ) ) );
            this.m_PictureBoxTemplateFile.Location = new System.Drawing.Point( 24, 38 );
            this.m_PictureBoxTemplateFile.Name = "m_PictureBoxTemplateFile";
            this.m_PictureBoxTemplateFile.Size = new System.Drawing.Size( 16, 16 );
            this.m_PictureBoxTemplateFile.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.m_PictureBoxTemplateFile.TabIndex = 6;
            this.m_PictureBoxTemplateFile.TabStop = false;
            // 
            // FormCreateFileWizard
            // 
            this.AcceptButton = this.m_OkButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 12F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_CancelButton;
            this.ClientSize = new System.Drawing.Size( 602, 288 );
            this.Controls.Add( this.m_PictureBoxTemplateFile );
            this.Controls.Add( this.m_PictureBoxEmptyFile );
            this.Controls.Add( this.m_GroupBoxSettingsOfTemplateFile );
            this.Controls.Add( this.m_CancelButton );
            this.Controls.Add( this.m_OkButton );
            this.Controls.Add( this.m_RadioButtonCreateTemplateFile );
            this.Controls.Add( this.m_RadioButtonCreateEmptyFile );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormCreateFileWizard";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "新規作成";
            this.m_GroupBoxSettingsOfTemplateFile.ResumeLayout( false );
            this.m_GroupBoxSettingsOfTemplateFile.PerformLayout();
            ( ( System.ComponentModel.ISupportInitialize )( this.m_NumericUpDownInsertTracks ) ).EndInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.m_NumericUpDownInsertTempo ) ).EndInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.m_PictureBoxEmptyFile ) ).EndInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.m_PictureBoxTemplateFile ) ).EndInit();
            this.ResumeLayout( false );
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.RadioButton m_RadioButtonCreateEmptyFile;
        private System.Windows.Forms.RadioButton m_RadioButtonCreateTemplateFile;
        private System.Windows.Forms.Button m_OkButton;
        private System.Windows.Forms.Button m_CancelButton;
        private System.Windows.Forms.GroupBox m_GroupBoxSettingsOfTemplateFile;
        private System.Windows.Forms.NumericUpDown m_NumericUpDownInsertTracks;
        private System.Windows.Forms.NumericUpDown m_NumericUpDownInsertTempo;
        private ComboBoxGmProgramClassLibrary.ComboBoxGmProgram m_ComboBoxGmProgram;
        private ComboBoxGmProgramClassLibrary.ComboBoxGmProgram m_ComboBoxGmProgramOfChordTrack;
        private System.Windows.Forms.CheckBox m_CheckBoxInsertChordTrackCommand;
        private System.Windows.Forms.PictureBox m_PictureBoxEmptyFile;
        private System.Windows.Forms.PictureBox m_PictureBoxTemplateFile;
        private System.Windows.Forms.Label m_LabelInsertToneCommandInAllAddTracks;
        private System.Windows.Forms.CheckBox m_CheckBoxInsertToneCommandOfChordTrack;
        private System.Windows.Forms.CheckBox m_CheckBoxInsertToneCommand;
        private System.Windows.Forms.Label m_LabelTempoRange;
        private System.Windows.Forms.CheckBox m_CheckBoxInsertTrackCommand;
        private System.Windows.Forms.CheckBox m_CheckBoxInsertTempoCommand;
        private System.Windows.Forms.Label m_LabelRangeOfNumberOfTracks;
    }
}

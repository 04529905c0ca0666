namespace FormErrorMsgWithListBoxClassLibrary
{
    partial class FormErrorMsgWithListBox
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( FormErrorMsgWithListBox ) );
            this.m_WarningIconPictureBox = new System.Windows.Forms.PictureBox();
            this.m_ErrorMsgLabel = new System.Windows.Forms.Label();
            this.m_ErrorItemsListBox = new System.Windows.Forms.ListBox();
            this.m_OkButton = new System.Windows.Forms.Button();
            ( (System.ComponentModel.ISupportInitialize)( this.m_WarningIconPictureBox ) ).BeginInit();
            this.SuspendLayout();
            // 
            // m_WarningIconPictureBox
            // 
            this.m_WarningIconPictureBox.Image = ( (System.Drawing.Image)( resources.GetObject( "m_WarningIconPictureBox.Image" ) ) );
            this.m_WarningIconPictureBox.Location = new System.Drawing.Point( 16, 12 );
            this.m_WarningIconPictureBox.Name = "m_WarningIconPictureBox";
            this.m_WarningIconPictureBox.Size = new System.Drawing.Size( 32, 32 );
            this.m_WarningIconPictureBox.TabIndex = 0;
            this.m_WarningIconPictureBox.TabStop = false;
            this.m_WarningIconPictureBox.Visible = false;
            // 
            // m_ErrorMsgLabel
            // 
            this.m_ErrorMsgLabel.Location = new System.Drawing.Point( 56, 12 );
            this.m_ErrorMsgLabel.Name = "m_ErrorMsgLabel";
            this.m_ErrorMsgLabel.Size = new System.Drawing.Size( 408, 32 );
            this.m_ErrorMsgLabel.TabIndex = 1;
            this.m_ErrorMsgLabel.Text = "\"メッセージを表示します。\"";
            this.m_ErrorMsgLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_ErrorItemsListBox
            // 
            this.m_ErrorItemsListBox.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
                        | System.Windows.Forms.AnchorStyles.Left )
                        | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.m_ErrorItemsListBox.FormattingEnabled = true;
            this.m_ErrorItemsListBox.HorizontalScrollbar = true;
            this.m_ErrorItemsListBox.IntegralHeight = false;
            this.m_ErrorItemsListBox.ItemHeight = 12;
            this.m_ErrorItemsListBox.Location = new System.Drawing.Point( 16, 56 );
            this.m_ErrorItemsListBox.Name = "m_ErrorItemsListBox";
            this.m_ErrorItemsListBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.m_ErrorItemsListBox.Size = new System.Drawing.Size( 448, 164 );
            this.m_ErrorItemsListBox.TabIndex = 2;
            // 
            // m_OkButton
            // 
            this.m_OkButton.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.m_OkButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_OkButton.Location = new System.Drawing.Point( 365, 229 );
            this.m_OkButton.Name = "m_OkButton";
            this.m_OkButton.Size = new System.Drawing.Size( 100, 22 );
            this.m_OkButton.TabIndex = 3;
            this.m_OkButton.Text = "OK";
            this.m_OkButton.UseVisualStyleBackColor = true;
            // 
            // FormErrorMsgWithListBox
            // 
            this.AcceptButton = this.m_OkButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 12F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_OkButton;
            this.ClientSize = new System.Drawing.Size( 480, 257 );
            this.Controls.Add( this.m_OkButton );
            this.Controls.Add( this.m_ErrorItemsListBox );
            this.Controls.Add( this.m_ErrorMsgLabel );
            this.Controls.Add( this.m_WarningIconPictureBox );
            this.Icon = ( (System.Drawing.Icon)( resources.GetObject( "$this.Icon" ) ) );
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size( 460, 240 );
            this.Name = "FormErrorMsgWithListBox";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "エラーメッセージ - \"アプリケーションタイトル\"";
            this.Paint += new System.Windows.Forms.PaintEventHandler( this.FormErrorMsgWithListBox_Paint );
            ( (System.ComponentModel.ISupportInitialize)( this.m_WarningIconPictureBox ) ).EndInit();
            this.ResumeLayout( false );
        }

        private System.Windows.Forms.PictureBox m_WarningIconPictureBox;
        private System.Windows.Forms.Label m_ErrorMsgLabel;
        private System.Windows.Forms.ListBox m_ErrorItemsListBox;
        private System.Windows.Forms.Button m_OkButton;
    }
}

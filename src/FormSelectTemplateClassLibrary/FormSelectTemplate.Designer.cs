namespace FormSelectTemplateClassLibrary
{
    partial class FormSelectTemplate
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <remarks>
        /// マネージド リソースが破棄される場合 true、破棄されない場合は false でなければなりません。
        /// </remarks>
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSelectTemplate));
            this.m_LabelAvailableTemplates = new System.Windows.Forms.Label();
            this.m_TemplateNameLabel = new System.Windows.Forms.Label();
            this.m_PreviewPanel = new System.Windows.Forms.Panel();
            this.m_PreviewRichTextBox = new ChordRichTextBoxClassLibrary.ChordRichTextBox();
            this.m_TemplateListView = new System.Windows.Forms.ListView();
            this.m_ImageList = new System.Windows.Forms.ImageList(this.components);
            this.m_CreateButton = new System.Windows.Forms.Button();
            this.m_DescriptionGroupBox = new System.Windows.Forms.GroupBox();
            this.m_DescriptionLabel = new System.Windows.Forms.Label();
            this.m_PreviewPanel.SuspendLayout();
            this.m_DescriptionGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_LabelAvailableTemplates
            // 
            this.m_LabelAvailableTemplates.AutoSize = true;
            this.m_LabelAvailableTemplates.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.m_LabelAvailableTemplates.Location = new System.Drawing.Point(24, 24);
            this.m_LabelAvailableTemplates.Name = "m_LabelAvailableTemplates";
            this.m_LabelAvailableTemplates.Size = new System.Drawing.Size(140, 18);
            this.m_LabelAvailableTemplates.TabIndex = 2;
            this.m_LabelAvailableTemplates.Text = "使用できるテンプレート";
            // 
            // m_TemplateNameLabel
            // 
            this.m_TemplateNameLabel.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.m_TemplateNameLabel.Location = new System.Drawing.Point(362, 24);
            this.m_TemplateNameLabel.Name = "m_TemplateNameLabel";
            this.m_TemplateNameLabel.Size = new System.Drawing.Size(372, 18);
            this.m_TemplateNameLabel.TabIndex = 3;
            this.m_TemplateNameLabel.Text = "\"テンプレート名\"";
            // 
            // m_PreviewPanel
            // 
            this.m_PreviewPanel.BackColor = System.Drawing.Color.White;
            this.m_PreviewPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_PreviewPanel.Controls.Add(this.m_PreviewRichTextBox);
            this.m_PreviewPanel.Location = new System.Drawing.Point(364, 48);
            this.m_PreviewPanel.Name = "m_PreviewPanel";
            this.m_PreviewPanel.Size = new System.Drawing.Size(370, 446);
            this.m_PreviewPanel.TabIndex = 4;
            // 
            // m_PreviewRichTextBox
            // 
            this.m_PreviewRichTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_PreviewRichTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.m_PreviewRichTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_PreviewRichTextBox.CenterLineColor = System.Drawing.Color.LightGray;
            this.m_PreviewRichTextBox.DashStyleOfCenterLine = System.Drawing.Drawing2D.DashStyle.Dot;
            this.m_PreviewRichTextBox.DashStyleOfLeftMargin = System.Drawing.Drawing2D.DashStyle.Dot;
            this.m_PreviewRichTextBox.DashStyleOfPaperWidth = System.Drawing.Drawing2D.DashStyle.Solid;
            this.m_PreviewRichTextBox.DashStyleOfRightMargin = System.Drawing.Drawing2D.DashStyle.Dot;
            this.m_PreviewRichTextBox.EnabledMouseWheel = true;
            this.m_PreviewRichTextBox.LeftMargin = -1;
            this.m_PreviewRichTextBox.LineColorOfLeftMargin = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.m_PreviewRichTextBox.LineColorOfPaperWidth = System.Drawing.Color.DarkRed;
            this.m_PreviewRichTextBox.LineColorOfRightMargin = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.m_PreviewRichTextBox.Location = new System.Drawing.Point(12, 0);
            this.m_PreviewRichTextBox.MidiPlayEx = null;
            this.m_PreviewRichTextBox.Name = "m_PreviewRichTextBox";
            this.m_PreviewRichTextBox.PaperWidth = -1;
            this.m_PreviewRichTextBox.ReadOnly = true;
            this.m_PreviewRichTextBox.RightMargin = -1;
            this.m_PreviewRichTextBox.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.m_PreviewRichTextBox.Size = new System.Drawing.Size(357, 445);
            this.m_PreviewRichTextBox.TabIndex = 0;
            this.m_PreviewRichTextBox.Text = "";
            this.m_PreviewRichTextBox.VisibleCenterLine = false;
            this.m_PreviewRichTextBox.VisibleLineOfLeftMargin = false;
            this.m_PreviewRichTextBox.VisibleLineOfPaperWidth = false;
            this.m_PreviewRichTextBox.VisibleLineOfRightMargin = false;
            this.m_PreviewRichTextBox.WordWrap = false;
            this.m_PreviewRichTextBox.Zoom = 100;
            // 
            // m_TemplateListView
            // 
            this.m_TemplateListView.FullRowSelect = true;
            this.m_TemplateListView.GridLines = true;
            this.m_TemplateListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.m_TemplateListView.HideSelection = false;
            this.m_TemplateListView.LabelWrap = false;
            this.m_TemplateListView.Location = new System.Drawing.Point(26, 48);
            this.m_TemplateListView.MultiSelect = false;
            this.m_TemplateListView.Name = "m_TemplateListView";
            this.m_TemplateListView.Size = new System.Drawing.Size(312, 256);
            this.m_TemplateListView.SmallImageList = this.m_ImageList;
            this.m_TemplateListView.TabIndex = 5;
            this.m_TemplateListView.UseCompatibleStateImageBehavior = false;
            this.m_TemplateListView.View = System.Windows.Forms.View.List;
            this.m_TemplateListView.SelectedIndexChanged += new System.EventHandler(this.TemplateListView_SelectedIndexChanged);
            this.m_TemplateListView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.TemplateListView_MouseDoubleClick);
            // 
            // m_ImageList
            // 
            this.m_ImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_ImageList.ImageStream")));
            this.m_ImageList.TransparentColor = System.Drawing.Color.Teal;
            this.m_ImageList.Images.SetKeyName(0, "New");
            // 
            // m_CreateButton
            // 
            this.m_CreateButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_CreateButton.Image = ((System.Drawing.Image)(resources.GetObject("m_CreateButton.Image")));
            this.m_CreateButton.Location = new System.Drawing.Point(274, 430);
            this.m_CreateButton.Name = "m_CreateButton";
            this.m_CreateButton.Padding = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.m_CreateButton.Size = new System.Drawing.Size(64, 64);
            this.m_CreateButton.TabIndex = 6;
            this.m_CreateButton.Text = "作成";
            this.m_CreateButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.m_CreateButton.UseVisualStyleBackColor = true;
            // 
            // m_DescriptionGroupBox
            // 
            this.m_DescriptionGroupBox.Controls.Add(this.m_DescriptionLabel);
            this.m_DescriptionGroupBox.Location = new System.Drawing.Point(27, 316);
            this.m_DescriptionGroupBox.Name = "m_DescriptionGroupBox";
            this.m_DescriptionGroupBox.Size = new System.Drawing.Size(311, 100);
            this.m_DescriptionGroupBox.TabIndex = 7;
            this.m_DescriptionGroupBox.TabStop = false;
            // 
            // m_DescriptionLabel
            // 
            this.m_DescriptionLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_DescriptionLabel.Location = new System.Drawing.Point(3, 15);
            this.m_DescriptionLabel.Name = "m_DescriptionLabel";
            this.m_DescriptionLabel.Padding = new System.Windows.Forms.Padding(4);
            this.m_DescriptionLabel.Size = new System.Drawing.Size(305, 82);
            this.m_DescriptionLabel.TabIndex = 0;
            // 
            // FormSelectTemplate
            // 
            this.AcceptButton = this.m_CreateButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(760, 539);
            this.Controls.Add(this.m_DescriptionGroupBox);
            this.Controls.Add(this.m_CreateButton);
            this.Controls.Add(this.m_TemplateListView);
            this.Controls.Add(this.m_PreviewPanel);
            this.Controls.Add(this.m_TemplateNameLabel);
            this.Controls.Add(this.m_LabelAvailableTemplates);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSelectTemplate";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "新規作成";
            this.Load += new System.EventHandler(this.FormSelectTemplate_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.FormSelectTemplate_KeyPress);
            this.m_PreviewPanel.ResumeLayout(false);
            this.m_DescriptionGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label m_LabelAvailableTemplates;
        private System.Windows.Forms.Label m_TemplateNameLabel;
        private System.Windows.Forms.Panel m_PreviewPanel;
        private ChordRichTextBoxClassLibrary.ChordRichTextBox m_PreviewRichTextBox;
        private System.Windows.Forms.ListView m_TemplateListView;
        private System.Windows.Forms.ImageList m_ImageList;
        private System.Windows.Forms.Button m_CreateButton;
        private System.Windows.Forms.GroupBox m_DescriptionGroupBox;
        private System.Windows.Forms.Label m_DescriptionLabel;


    }
}

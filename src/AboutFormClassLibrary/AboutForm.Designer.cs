namespace AboutFormClassLibrary
{
    public class AboutForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;

        public AboutForm()
        {
            InitializeComponent();
            Text = System.Windows.Forms.Application.ProductName + " のバージョン情報";
            m_VersionLabel.Text = "Version " + System.Windows.Forms.Application.ProductVersion;
            m_ExLabel.Text = Project.Properties.Resources.ExVersion;
            m_ExLabel.Left = m_VersionLabel.Right - m_ExLabel.Width;
            m_LinkLabelToHomePage.LinkUrl = Project.Properties.Resources.HomePageUrl;
            m_LinkLabelToHomePageOfProductVersion.LinkUrl = Project.Properties.Resources.UrlLicenseKeyForProductVersion;
        }

        public bool FreeVersion
        {
            get
            {
                return (!m_ExLabel.Visible);
            }
            set 
            {
                m_ExLabel.Visible = !value;
                m_LinkLabelToHomePageOfProductVersion.Visible = value;
            }
        }

        private void CloseLinkLabel_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutForm));
            this.m_BackGroundPanel = new System.Windows.Forms.Panel();
            this.m_LabelCompanyName2 = new System.Windows.Forms.Label();
            this.m_LinkLabelToHomePage = new LinkLabelExClassLibrary.LinkLabelEx();
            this.m_CloseLinkLabel = new LinkLabelExClassLibrary.LinkLabelEx();
            this.m_LinkLabelToHomePageOfProductVersion = new LinkLabelExClassLibrary.LinkLabelEx();
            this.m_LabelCompanyName1 = new System.Windows.Forms.Label();
            this.m_ExLabel = new System.Windows.Forms.Label();
            this.m_VersionLabel = new System.Windows.Forms.Label();
            this.m_CopyrightLabel2 = new System.Windows.Forms.Label();
            this.m_CopyrightLabel1 = new System.Windows.Forms.Label();
            this.m_BackGroundPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_BackGroundPanel
            // 
            this.m_BackGroundPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_BackGroundPanel.BackgroundImage")));
            this.m_BackGroundPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_BackGroundPanel.Controls.Add(this.m_LabelCompanyName2);
            this.m_BackGroundPanel.Controls.Add(this.m_LinkLabelToHomePage);
            this.m_BackGroundPanel.Controls.Add(this.m_CloseLinkLabel);
            this.m_BackGroundPanel.Controls.Add(this.m_LinkLabelToHomePageOfProductVersion);
            this.m_BackGroundPanel.Controls.Add(this.m_LabelCompanyName1);
            this.m_BackGroundPanel.Controls.Add(this.m_ExLabel);
            this.m_BackGroundPanel.Controls.Add(this.m_VersionLabel);
            this.m_BackGroundPanel.Controls.Add(this.m_CopyrightLabel2);
            this.m_BackGroundPanel.Controls.Add(this.m_CopyrightLabel1);
            this.m_BackGroundPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_BackGroundPanel.Location = new System.Drawing.Point(0, 0);
            this.m_BackGroundPanel.Name = "m_BackGroundPanel";
            this.m_BackGroundPanel.Size = new System.Drawing.Size(440, 238);
            this.m_BackGroundPanel.TabIndex = 13;
            // 
            // m_LabelCompanyName2
            // 
            this.m_LabelCompanyName2.AutoSize = true;
            this.m_LabelCompanyName2.BackColor = System.Drawing.Color.Transparent;
            this.m_LabelCompanyName2.Cursor = System.Windows.Forms.Cursors.Default;
            this.m_LabelCompanyName2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_LabelCompanyName2.ForeColor = System.Drawing.Color.Moccasin;
            this.m_LabelCompanyName2.Location = new System.Drawing.Point(63, 204);
            this.m_LabelCompanyName2.Name = "m_LabelCompanyName2";
            this.m_LabelCompanyName2.Size = new System.Drawing.Size(33, 15);
            this.m_LabelCompanyName2.TabIndex = 24;
            this.m_LabelCompanyName2.Text = "Web";
            this.m_LabelCompanyName2.Visible = false;
            // 
            // m_LinkLabelToHomePage
            // 
            this.m_LinkLabelToHomePage.ActiveLinkColor = System.Drawing.Color.Moccasin;
            this.m_LinkLabelToHomePage.BackColor = System.Drawing.Color.Transparent;
            this.m_LinkLabelToHomePage.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_LinkLabelToHomePage.HoverColor = System.Drawing.Color.Moccasin;
            this.m_LinkLabelToHomePage.LinkColor = System.Drawing.Color.Moccasin;
            this.m_LinkLabelToHomePage.LinkUrl = "";
            this.m_LinkLabelToHomePage.Location = new System.Drawing.Point(259, 28);
            this.m_LinkLabelToHomePage.Name = "m_LinkLabelToHomePage";
            this.m_LinkLabelToHomePage.Size = new System.Drawing.Size(160, 15);
            this.m_LinkLabelToHomePage.TabIndex = 23;
            this.m_LinkLabelToHomePage.TabStop = true;
            this.m_LinkLabelToHomePage.Text = "ArrangePad のホームページ";
            this.m_LinkLabelToHomePage.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // m_CloseLinkLabel
            // 
            this.m_CloseLinkLabel.ActiveLinkColor = System.Drawing.Color.Moccasin;
            this.m_CloseLinkLabel.AutoSize = true;
            this.m_CloseLinkLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_CloseLinkLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_CloseLinkLabel.HoverColor = System.Drawing.Color.Moccasin;
            this.m_CloseLinkLabel.LinkColor = System.Drawing.Color.Moccasin;
            this.m_CloseLinkLabel.LinkUrl = null;
            this.m_CloseLinkLabel.Location = new System.Drawing.Point(380, 8);
            this.m_CloseLinkLabel.Name = "m_CloseLinkLabel";
            this.m_CloseLinkLabel.Size = new System.Drawing.Size(38, 15);
            this.m_CloseLinkLabel.TabIndex = 22;
            this.m_CloseLinkLabel.TabStop = true;
            this.m_CloseLinkLabel.Text = "Close";
            this.m_CloseLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.CloseLinkLabel_LinkClicked);
            // 
            // m_LinkLabelToHomePageOfProductVersion
            // 
            this.m_LinkLabelToHomePageOfProductVersion.ActiveLinkColor = System.Drawing.Color.Moccasin;
            this.m_LinkLabelToHomePageOfProductVersion.AutoSize = true;
            this.m_LinkLabelToHomePageOfProductVersion.BackColor = System.Drawing.Color.Transparent;
            this.m_LinkLabelToHomePageOfProductVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_LinkLabelToHomePageOfProductVersion.HoverColor = System.Drawing.Color.Moccasin;
            this.m_LinkLabelToHomePageOfProductVersion.LinkColor = System.Drawing.Color.Moccasin;
            this.m_LinkLabelToHomePageOfProductVersion.LinkUrl = "";
            this.m_LinkLabelToHomePageOfProductVersion.Location = new System.Drawing.Point(8, 12);
            this.m_LinkLabelToHomePageOfProductVersion.Name = "m_LinkLabelToHomePageOfProductVersion";
            this.m_LinkLabelToHomePageOfProductVersion.Size = new System.Drawing.Size(166, 15);
            this.m_LinkLabelToHomePageOfProductVersion.TabIndex = 21;
            this.m_LinkLabelToHomePageOfProductVersion.TabStop = true;
            this.m_LinkLabelToHomePageOfProductVersion.Text = "EX版については、こちらをクリック！";
            // 
            // m_LabelCompanyName1
            // 
            this.m_LabelCompanyName1.AutoSize = true;
            this.m_LabelCompanyName1.BackColor = System.Drawing.Color.Transparent;
            this.m_LabelCompanyName1.Cursor = System.Windows.Forms.Cursors.Default;
            this.m_LabelCompanyName1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_LabelCompanyName1.ForeColor = System.Drawing.Color.Moccasin;
            this.m_LabelCompanyName1.Location = new System.Drawing.Point(12, 204);
            this.m_LabelCompanyName1.Name = "m_LabelCompanyName1";
            this.m_LabelCompanyName1.Size = new System.Drawing.Size(56, 15);
            this.m_LabelCompanyName1.TabIndex = 19;
            this.m_LabelCompanyName1.Text = "Dravetix";
            this.m_LabelCompanyName1.Visible = false;
            // 
            // m_ExLabel
            // 
            this.m_ExLabel.AutoSize = true;
            this.m_ExLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_ExLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_ExLabel.ForeColor = System.Drawing.Color.Moccasin;
            this.m_ExLabel.Location = new System.Drawing.Point(371, 146);
            this.m_ExLabel.Name = "m_ExLabel";
            this.m_ExLabel.Size = new System.Drawing.Size(38, 15);
            this.m_ExLabel.TabIndex = 15;
            this.m_ExLabel.Text = "EX版";
            // 
            // m_VersionLabel
            // 
            this.m_VersionLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_VersionLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_VersionLabel.ForeColor = System.Drawing.Color.Moccasin;
            this.m_VersionLabel.Location = new System.Drawing.Point(243, 130);
            this.m_VersionLabel.Name = "m_VersionLabel";
            this.m_VersionLabel.Size = new System.Drawing.Size(165, 15);
            this.m_VersionLabel.TabIndex = 14;
            this.m_VersionLabel.Text = "Version 3.0.0.0";
            this.m_VersionLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // m_CopyrightLabel2
            // 
            this.m_CopyrightLabel2.BackColor = System.Drawing.Color.Transparent;
            this.m_CopyrightLabel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_CopyrightLabel2.ForeColor = System.Drawing.Color.Moccasin;
            this.m_CopyrightLabel2.Location = new System.Drawing.Point(316, 204);
            this.m_CopyrightLabel2.Name = "m_CopyrightLabel2";
            this.m_CopyrightLabel2.Size = new System.Drawing.Size(108, 15);
            this.m_CopyrightLabel2.TabIndex = 13;
            this.m_CopyrightLabel2.Text = "All rights reserved.";
            // 
            // m_CopyrightLabel1
            // 
            this.m_CopyrightLabel1.BackColor = System.Drawing.Color.Transparent;
            this.m_CopyrightLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_CopyrightLabel1.ForeColor = System.Drawing.Color.Moccasin;
            this.m_CopyrightLabel1.Location = new System.Drawing.Point(225, 190);
            this.m_CopyrightLabel1.Name = "m_CopyrightLabel1";
            this.m_CopyrightLabel1.Size = new System.Drawing.Size(198, 18);
            this.m_CopyrightLabel1.TabIndex = 12;
            this.m_CopyrightLabel1.Text = "Copyright(C) 2011 ～ BrataVik.";
            // 
            // AboutForm
            // 
            this.AcceptButton = this.m_CloseLinkLabel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_CloseLinkLabel;
            this.ClientSize = new System.Drawing.Size(440, 238);
            this.ControlBox = false;
            this.Controls.Add(this.m_BackGroundPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "AboutForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.m_BackGroundPanel.ResumeLayout(false);
            this.m_BackGroundPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        System.Windows.Forms.Panel m_BackGroundPanel;
        System.Windows.Forms.Label m_ExLabel;
        System.Windows.Forms.Label m_VersionLabel;
        System.Windows.Forms.Label m_CopyrightLabel2;
        System.Windows.Forms.Label m_CopyrightLabel1;
        System.Windows.Forms.Label m_LabelCompanyName1;
        LinkLabelExClassLibrary.LinkLabelEx m_LinkLabelToHomePageOfProductVersion;
        LinkLabelExClassLibrary.LinkLabelEx m_CloseLinkLabel;
        LinkLabelExClassLibrary.LinkLabelEx m_LinkLabelToHomePage;
        System.Windows.Forms.Label m_LabelCompanyName2;
    }
}

/*
 * Borderless, topmost startup window centred on screen. It shows the product name, the version,
 * the edition and a starting message.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SplashFormClassLibrary
{
    /// <summary>
    /// 起動時に表示するスプラッシュ ウインドウ ( メインフォームの読み込みが終わると閉じる )
    /// </summary>
    public class SplashForm : Form
    {
        private Label m_ProductNameLabel;
        private Label m_VersionLabel;
        private Label m_EditionLabel;
        private Label m_MessageLabel;

        public SplashForm()
        {
            InitializeComponent();

            m_ProductNameLabel.Text = Application.ProductName;
            m_VersionLabel.Text = "Version " + Application.ProductVersion;
            // Starts as the free edition. Callers set FreeVersion to false to show the EX label.
            FreeVersion = true;
        }

        /// <summary>
        /// フリー版かどうか ( フリー版 / EX版 の表示 )
        /// </summary>
        public bool FreeVersion
        {
            get
            {
                // The edition is not stored anywhere else: the getter compares the label text with
                // the free-edition resource string.
                return m_EditionLabel.Text == Project.Properties.Resources.FreeVersion;
            }
            set
            {
                m_EditionLabel.Text = value ?
                    Project.Properties.Resources.FreeVersion : Project.Properties.Resources.ExVersion;
            }
        }

        private void InitializeComponent()
        {
            this.m_ProductNameLabel = new Label();
            this.m_VersionLabel = new Label();
            this.m_EditionLabel = new Label();
            this.m_MessageLabel = new Label();
            this.SuspendLayout();
            //
            // m_ProductNameLabel
            //
            this.m_ProductNameLabel.BackColor = Color.Transparent;
            this.m_ProductNameLabel.Font = new Font("Arial", 26F, FontStyle.Bold);
            this.m_ProductNameLabel.ForeColor = Color.Moccasin;
            this.m_ProductNameLabel.Location = new Point(24, 48);
            this.m_ProductNameLabel.Name = "m_ProductNameLabel";
            this.m_ProductNameLabel.Size = new Size(392, 48);
            this.m_ProductNameLabel.Text = "ArrangePad";
            //
            // m_VersionLabel
            //
            this.m_VersionLabel.BackColor = Color.Transparent;
            this.m_VersionLabel.Font = new Font("Arial", 9F, FontStyle.Bold);
            this.m_VersionLabel.ForeColor = Color.Moccasin;
            this.m_VersionLabel.Location = new Point(28, 104);
            this.m_VersionLabel.Name = "m_VersionLabel";
            this.m_VersionLabel.Size = new Size(240, 18);
            this.m_VersionLabel.Text = "Version";
            //
            // m_EditionLabel
            //
            this.m_EditionLabel.BackColor = Color.Transparent;
            this.m_EditionLabel.Font = new Font(SystemFonts.DefaultFont.FontFamily, 10F, FontStyle.Bold);
            this.m_EditionLabel.ForeColor = Color.Moccasin;
            this.m_EditionLabel.Location = new Point(276, 102);
            this.m_EditionLabel.Name = "m_EditionLabel";
            this.m_EditionLabel.Size = new Size(140, 20);
            this.m_EditionLabel.TextAlign = ContentAlignment.MiddleRight;
            //
            // m_MessageLabel
            //
            this.m_MessageLabel.BackColor = Color.Transparent;
            this.m_MessageLabel.ForeColor = Color.Moccasin;
            this.m_MessageLabel.Location = new Point(28, 200);
            this.m_MessageLabel.Name = "m_MessageLabel";
            this.m_MessageLabel.Size = new Size(388, 18);
            this.m_MessageLabel.Text = "起動しています...";
            //
            // SplashForm
            //
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(64, 32, 16);
            this.ClientSize = new Size(440, 238);
            this.Controls.Add(this.m_ProductNameLabel);
            this.Controls.Add(this.m_VersionLabel);
            this.Controls.Add(this.m_EditionLabel);
            this.Controls.Add(this.m_MessageLabel);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "SplashForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "SplashForm";
            this.TopMost = true;
            this.ResumeLayout(false);
        }
    }
}

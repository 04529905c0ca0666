using System;
using System.Windows.Forms;

namespace WebBrowserFormClassLibrary
{
    partial class WebBrowserForm
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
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
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WebBrowserForm));
            this.m_ToolStrip = new ToolStrip();
            this.m_BackToolStripButtonInToolStrip = new System.Windows.Forms.ToolStripButton();
            this.m_ForwardToolStripButtonInToolStrip = new System.Windows.Forms.ToolStripButton();
            this.m_StopToolStripButtonInToolStrip = new System.Windows.Forms.ToolStripButton();
            this.m_RenewToolStripButtonInToolStrip = new System.Windows.Forms.ToolStripButton();
            this.m_TopPageToolStripButtonInToolStrip = new System.Windows.Forms.ToolStripButton();
            this.m_ToolStripButtonGetChordSheetInToolStrip = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.m_DeltaTimeLabelInToolStrip = new System.Windows.Forms.ToolStripLabel();
            this.m_DeltaTimeComboBoxInToolStrip = new ToolStripDeltaTimeComboBoxClassLibrary.ToolStripDeltaTimeComboBox();
            this.m_StatusStrip = new System.Windows.Forms.StatusStrip();
            this.m_MessageLabelInStatusStrip = new System.Windows.Forms.ToolStripStatusLabel();
            this.m_ProgressBarInStatusStrip = new System.Windows.Forms.ToolStripProgressBar();
            this.m_ClientPanel = new System.Windows.Forms.Panel();
            this.m_WebBrowser = new System.Windows.Forms.WebBrowser();
            this.m_ToolStrip.SuspendLayout();
            this.m_StatusStrip.SuspendLayout();
            this.m_ClientPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_ToolStrip
            // 
            this.m_ToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.m_ToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_BackToolStripButtonInToolStrip,
            this.m_ForwardToolStripButtonInToolStrip,
            this.m_StopToolStripButtonInToolStrip,
            this.m_RenewToolStripButtonInToolStrip,
            this.m_TopPageToolStripButtonInToolStrip,
            this.m_ToolStripButtonGetChordSheetInToolStrip,
            this.toolStripSeparator1,
            this.m_DeltaTimeLabelInToolStrip,
            this.m_DeltaTimeComboBoxInToolStrip});
            this.m_ToolStrip.Location = new System.Drawing.Point(0, 0);
            this.m_ToolStrip.Name = "m_ToolStrip";
            this.m_ToolStrip.Size = new System.Drawing.Size(408, 25);
            this.m_ToolStrip.TabIndex = 1;
            this.m_ToolStrip.Text = "toolStrip1";
            // 
            // m_BackToolStripButtonInToolStrip
            // 
            this.m_BackToolStripButtonInToolStrip.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_BackToolStripButtonInToolStrip.Enabled = false;
            this.m_BackToolStripButtonInToolStrip.Image = ((System.Drawing.Image)(resources.GetObject("m_BackToolStripButtonInToolStrip.Image")));
            this.m_BackToolStripButtonInToolStrip.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_BackToolStripButtonInToolStrip.Name = "m_BackToolStripButtonInToolStrip";
            this.m_BackToolStripButtonInToolStrip.Size = new System.Drawing.Size(23, 22);
            this.m_BackToolStripButtonInToolStrip.Text = "戻る";
            this.m_BackToolStripButtonInToolStrip.Click += new System.EventHandler(this.BackToolStripButtonInToolStrip_Click);
            // 
            // m_ForwardToolStripButtonInToolStrip
            // 
            this.m_ForwardToolStripButtonInToolStrip.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_ForwardToolStripButtonInToolStrip.Enabled = false;
            this.m_ForwardToolStripButtonInToolStrip.Image = ((System.Drawing.Image)(resources.GetObject("m_ForwardToolStripButtonInToolStrip.Image")));
            this.m_ForwardToolStripButtonInToolStrip.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_ForwardToolStripButtonInToolStrip.Name = "m_ForwardToolStripButtonInToolStrip";
            this.m_ForwardToolStripButtonInToolStrip.Size = new System.Drawing.Size(23, 22);
            this.m_ForwardToolStripButtonInToolStrip.Text = "進む";
            this.m_ForwardToolStripButtonInToolStrip.Click += new System.EventHandler(this.ForwardToolStripButtonInToolStrip_Click);
            // 
            // m_StopToolStripButtonInToolStrip
            // 
            this.m_StopToolStripButtonInToolStrip.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_StopToolStripButtonInToolStrip.Image = ((System.Drawing.Image)(resources.GetObject("m_StopToolStripButtonInToolStrip.Image")));
            this.m_StopToolStripButtonInToolStrip.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_StopToolStripButtonInToolStrip.Name = "m_StopToolStripButtonInToolStrip";
            this.m_StopToolStripButtonInToolStrip.Size = new System.Drawing.Size(23, 22);
            this.m_StopToolStripButtonInToolStrip.Text = "中止";
            this.m_StopToolStripButtonInToolStrip.Click += new System.EventHandler(this.StopToolStripButtonInToolStrip_Click);
            // 
            // m_RenewToolStripButtonInToolStrip
            // 
            this.m_RenewToolStripButtonInToolStrip.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_RenewToolStripButtonInToolStrip.Image = ((System.Drawing.Image)(resources.GetObject("m_RenewToolStripButtonInToolStrip.Image")));
            this.m_RenewToolStripButtonInToolStrip.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_RenewToolStripButtonInToolStrip.Name = "m_RenewToolStripButtonInToolStrip";
            this.m_RenewToolStripButtonInToolStrip.Size = new System.Drawing.Size(23, 22);
            this.m_RenewToolStripButtonInToolStrip.Text = "更新";
            this.m_RenewToolStripButtonInToolStrip.Click += new System.EventHandler(this.RenewToolStripButtonInToolStrip_Click);
            // 
            // m_TopPageToolStripButtonInToolStrip
            // 
            this.m_TopPageToolStripButtonInToolStrip.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_TopPageToolStripButtonInToolStrip.Image = ((System.Drawing.Image)(resources.GetObject("m_TopPageToolStripButtonInToolStrip.Image")));
            this.m_TopPageToolStripButtonInToolStrip.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_TopPageToolStripButtonInToolStrip.Name = "m_TopPageToolStripButtonInToolStrip";
            this.m_TopPageToolStripButtonInToolStrip.Size = new System.Drawing.Size(23, 22);
            this.m_TopPageToolStripButtonInToolStrip.Text = "トップページ";
            this.m_TopPageToolStripButtonInToolStrip.Click += new System.EventHandler(this.TopPageToolStripButtonInToolStrip_Click);
            // 
            // m_ToolStripButtonGetChordSheetInToolStrip
            // 
            this.m_ToolStripButtonGetChordSheetInToolStrip.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_ToolStripButtonGetChordSheetInToolStrip.Image = ((System.Drawing.Image)(resources.GetObject("m_ToolStripButtonGetChordSheetInToolStrip.Image")));
            this.m_ToolStripButtonGetChordSheetInToolStrip.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_ToolStripButtonGetChordSheetInToolStrip.Name = "m_ToolStripButtonGetChordSheetInToolStrip";
            this.m_ToolStripButtonGetChordSheetInToolStrip.Size = new System.Drawing.Size(23, 22);
            this.m_ToolStripButtonGetChordSheetInToolStrip.Text = "コード譜を取得";
            this.m_ToolStripButtonGetChordSheetInToolStrip.Click += new System.EventHandler(this.ToolStripButtonGetChordSheetInToolStrip_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // m_DeltaTimeLabelInToolStrip
            // 
            this.m_DeltaTimeLabelInToolStrip.Name = "m_DeltaTimeLabelInToolStrip";
            this.m_DeltaTimeLabelInToolStrip.Size = new System.Drawing.Size(107, 22);
            this.m_DeltaTimeLabelInToolStrip.Text = "コードのデルタタイム ：";
            // 
            // m_DeltaTimeComboBoxInToolStrip
            // 
            this.m_DeltaTimeComboBoxInToolStrip.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
            this.m_DeltaTimeComboBoxInToolStrip.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.None;
            this.m_DeltaTimeComboBoxInToolStrip.AutoSize = false;
            this.m_DeltaTimeComboBoxInToolStrip.DropDownHeight = 106;
            this.m_DeltaTimeComboBoxInToolStrip.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.m_DeltaTimeComboBoxInToolStrip.DropDownWidth = 72;
            this.m_DeltaTimeComboBoxInToolStrip.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.m_DeltaTimeComboBoxInToolStrip.Name = "m_DeltaTimeComboBoxInToolStrip";
            this.m_DeltaTimeComboBoxInToolStrip.SelectedIndex = 3;
            this.m_DeltaTimeComboBoxInToolStrip.Size = new System.Drawing.Size(72, 22);
            this.m_DeltaTimeComboBoxInToolStrip.Sorted = false;
            this.m_DeltaTimeComboBoxInToolStrip.Text = "1920";
            this.m_DeltaTimeComboBoxInToolStrip.TimeBase = DeltaTimeComboBoxClassLibrary.TimeBase.Tick480;
            this.m_DeltaTimeComboBoxInToolStrip.ToolTipText = "デルタタイム";
            this.m_DeltaTimeComboBoxInToolStrip.Value = 1920;
            // 
            // m_StatusStrip
            // 
            this.m_StatusStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Visible;
            this.m_StatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_MessageLabelInStatusStrip,
            this.m_ProgressBarInStatusStrip});
            this.m_StatusStrip.Location = new System.Drawing.Point(0, 283);
            this.m_StatusStrip.Name = "m_StatusStrip";
            this.m_StatusStrip.Size = new System.Drawing.Size(408, 22);
            this.m_StatusStrip.TabIndex = 2;
            this.m_StatusStrip.Text = "StatusStrip";
            // 
            // m_MessageLabelInStatusStrip
            // 
            this.m_MessageLabelInStatusStrip.Image = ((System.Drawing.Image)(resources.GetObject("m_MessageLabelInStatusStrip.Image")));
            this.m_MessageLabelInStatusStrip.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_MessageLabelInStatusStrip.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.m_MessageLabelInStatusStrip.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_MessageLabelInStatusStrip.Margin = new System.Windows.Forms.Padding(0, 4, 0, 2);
            this.m_MessageLabelInStatusStrip.Name = "m_MessageLabelInStatusStrip";
            this.m_MessageLabelInStatusStrip.Size = new System.Drawing.Size(393, 16);
            this.m_MessageLabelInStatusStrip.Spring = true;
            this.m_MessageLabelInStatusStrip.Text = "\"メッセージ\"";
            this.m_MessageLabelInStatusStrip.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_ProgressBarInStatusStrip
            // 
            this.m_ProgressBarInStatusStrip.ForeColor = System.Drawing.Color.Green;
            this.m_ProgressBarInStatusStrip.Margin = new System.Windows.Forms.Padding(8, 5, 0, 3);
            this.m_ProgressBarInStatusStrip.Name = "m_ProgressBarInStatusStrip";
            this.m_ProgressBarInStatusStrip.Size = new System.Drawing.Size(112, 14);
            this.m_ProgressBarInStatusStrip.Value = 70;
            this.m_ProgressBarInStatusStrip.Visible = false;
            // 
            // m_ClientPanel
            // 
            this.m_ClientPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_ClientPanel.Controls.Add(this.m_WebBrowser);
            this.m_ClientPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_ClientPanel.Location = new System.Drawing.Point(0, 25);
            this.m_ClientPanel.Name = "m_ClientPanel";
            this.m_ClientPanel.Size = new System.Drawing.Size(408, 258);
            this.m_ClientPanel.TabIndex = 3;
            // 
            // m_WebBrowser
            // 
            this.m_WebBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_WebBrowser.Location = new System.Drawing.Point(0, 0);
            this.m_WebBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.m_WebBrowser.Name = "m_WebBrowser";
            this.m_WebBrowser.ScriptErrorsSuppressed = true;
            this.m_WebBrowser.Size = new System.Drawing.Size(404, 254);
            this.m_WebBrowser.TabIndex = 1;
            this.m_WebBrowser.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.WebBrowser_DocumentCompleted);
            this.m_WebBrowser.Navigated += new System.Windows.Forms.WebBrowserNavigatedEventHandler(this.WebBrowser_Navigated);
            this.m_WebBrowser.Navigating += new System.Windows.Forms.WebBrowserNavigatingEventHandler(this.WebBrowser_Navigating);
            this.m_WebBrowser.ProgressChanged += new System.Windows.Forms.WebBrowserProgressChangedEventHandler(this.WebBrowser_ProgressChanged);
            // 
            // WebBrowserForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(408, 305);
            this.Controls.Add(this.m_ClientPanel);
            this.Controls.Add(this.m_StatusStrip);
            this.Controls.Add(this.m_ToolStrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "WebBrowserForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.WindowsDefaultBounds;
            this.Text = "\"ドキュメントタイトル\"";
            this.TextChanged += new System.EventHandler(this.WebBrowserForm_TextChanged);
            this.Resize += new System.EventHandler(this.WebBrowserForm_Resize);
            this.m_ToolStrip.ResumeLayout(false);
            this.m_ToolStrip.PerformLayout();
            this.m_StatusStrip.ResumeLayout(false);
            this.m_StatusStrip.PerformLayout();
            this.m_ClientPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ToolStrip m_ToolStrip;
        private StatusStrip m_StatusStrip;

        /// <summary>
        /// ステータスストリップに表示するメッセージラベル
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel m_MessageLabelInStatusStrip;

        private System.Windows.Forms.ToolStripButton m_BackToolStripButtonInToolStrip;
        private System.Windows.Forms.ToolStripButton m_ForwardToolStripButtonInToolStrip;
        private System.Windows.Forms.ToolStripButton m_StopToolStripButtonInToolStrip;
        private System.Windows.Forms.ToolStripButton m_RenewToolStripButtonInToolStrip;
        private System.Windows.Forms.ToolStripButton m_TopPageToolStripButtonInToolStrip;
        private System.Windows.Forms.ToolStripButton m_ToolStripButtonGetChordSheetInToolStrip;

        /// <summary>
        /// ステータスストリップのプログレスバー
        /// </summary>
        private System.Windows.Forms.ToolStripProgressBar m_ProgressBarInStatusStrip;

        /// <summary>
        /// (WinXPスタイルの)パネル
        /// </summary>
        private System.Windows.Forms.Panel m_ClientPanel;

        /// <summary>
        /// Web ブラウザ
        /// </summary>
        private System.Windows.Forms.WebBrowser m_WebBrowser;

        private ToolStripDeltaTimeComboBoxClassLibrary.ToolStripDeltaTimeComboBox m_DeltaTimeComboBoxInToolStrip;
        private System.Windows.Forms.ToolStripLabel m_DeltaTimeLabelInToolStrip;
        private ToolStripSeparator toolStripSeparator1;
    }
}

/*
 * Modal dialog that confirms an arrange run. The constructor shows the given path's file name in
 * the title and preselects the musical-time and arrange-style combo boxes from the two indices
 * passed in. After the dialog closes, the caller reads the choices back through the two index
 * properties. The arrange button closes with DialogResult.OK and the cancel button with
 * DialogResult.Cancel, and as AcceptButton and CancelButton they also answer Enter and Esc.
 */
using MusicalTimeComboBoxClassLibrary;
using ArrangeStyleComboBoxClassLibrary;

namespace ArrangeFormClassLibrary
{
    /// <summary>
    /// アレンジ入力フォームクラス
    /// </summary>
    public class ArrangeForm : FormExClassLibrary.FormEx
    {
        #region コンポーネント定義
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox m_ArrangeGroupBox;
        private System.Windows.Forms.Button m_ArrangeButton;
        private System.Windows.Forms.Label m_LabelArrangeStyle;
        private System.Windows.Forms.Button m_CancelButton;
        private System.Windows.Forms.Label m_LabelMusicalTime;
        private ArrangeStyleComboBox m_ArrangeStyleComboBox;
        private System.Windows.Forms.PictureBox m_ArrangeIconPictureBox;
        private MusicalTimeComboBox m_MusicalTimeComboBox;
        private System.Windows.Forms.Label m_LabelExecArrange;
        #endregion

        #region 関数
        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="strFileTitle">ファイル名（相対パス）</param>
        public ArrangeForm(string strFileTitle, int nSelectedIndexOfMusicalTimeComboBox, int nSelectedIndexOfArrangeStyleComboBox)
        {
            // Must run first, because it creates the combo boxes that the index properties below
            // read and write.
            this.InitializeComponent();

            // Replaces the designer title, keeping only the last path segment, so "songs\a.txt"
            // becomes "アレンジ - a.txt".
            this.Text = "アレンジ" + " - " + System.IO.Path.GetFileName(strFileTitle);

            // コントロールの初期化 ===============================================================>>
            // 拍子を設定
            this.SelectedIndexOfMusicalTimeComboBox = nSelectedIndexOfMusicalTimeComboBox;
            // アレンジスタイル
            this.SelectedIndexOfArrangeStyleComboBox = nSelectedIndexOfArrangeStyleComboBox;
        }
        #endregion

        /// <summary>
        /// Passes straight through to the combo box, so after the dialog closes it returns the
        /// user's last pick, not the constructor argument.
        /// </summary>
        public int SelectedIndexOfMusicalTimeComboBox
        {
            get { return m_MusicalTimeComboBox.SelectedIndex; }
            set { m_MusicalTimeComboBox.SelectedIndex = value; }
        }

        public int SelectedIndexOfArrangeStyleComboBox
        {
            get { return m_ArrangeStyleComboBox.SelectedIndex; }
            set { m_ArrangeStyleComboBox.SelectedIndex = value; }
        }

        /// <summary>
        /// リソースの後処理を実行 
        /// </summary>
        /// <param name="disposing">
        /// マネージ リソースを解放する場合は true
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナによって生成されたコード
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ArrangeForm));
            this.m_ArrangeButton = new System.Windows.Forms.Button();
            this.m_CancelButton = new System.Windows.Forms.Button();
            this.m_ArrangeGroupBox = new System.Windows.Forms.GroupBox();
            this.m_LabelExecArrange = new System.Windows.Forms.Label();
            this.m_ArrangeIconPictureBox = new System.Windows.Forms.PictureBox();
            this.m_MusicalTimeComboBox = new MusicalTimeComboBoxClassLibrary.MusicalTimeComboBox();
            this.m_LabelMusicalTime = new System.Windows.Forms.Label();
            this.m_ArrangeStyleComboBox = new ArrangeStyleComboBoxClassLibrary.ArrangeStyleComboBox();
            this.m_LabelArrangeStyle = new System.Windows.Forms.Label();
            this.m_ArrangeGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_ArrangeIconPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // m_ArrangeButton
            // 
            this.m_ArrangeButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_ArrangeButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_ArrangeButton.Location = new System.Drawing.Point(247, 181);
            this.m_ArrangeButton.Name = "m_ArrangeButton";
            this.m_ArrangeButton.Size = new System.Drawing.Size(112, 22);
            this.m_ArrangeButton.TabIndex = 1;
            this.m_ArrangeButton.Text = "アレンジを実行";
            this.m_ArrangeButton.UseVisualStyleBackColor = true;
            // 
            // m_CancelButton
            // 
            this.m_CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_CancelButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_CancelButton.Location = new System.Drawing.Point(363, 181);
            this.m_CancelButton.Name = "m_CancelButton";
            this.m_CancelButton.Size = new System.Drawing.Size(100, 22);
            this.m_CancelButton.TabIndex = 2;
            this.m_CancelButton.Text = "キャンセル";
            this.m_CancelButton.UseVisualStyleBackColor = true;
            // 
            // m_ArrangeGroupBox
            // 
            this.m_ArrangeGroupBox.Controls.Add(this.m_LabelExecArrange);
            this.m_ArrangeGroupBox.Controls.Add(this.m_ArrangeIconPictureBox);
            this.m_ArrangeGroupBox.Controls.Add(this.m_MusicalTimeComboBox);
            this.m_ArrangeGroupBox.Controls.Add(this.m_LabelMusicalTime);
            this.m_ArrangeGroupBox.Controls.Add(this.m_ArrangeStyleComboBox);
            this.m_ArrangeGroupBox.Controls.Add(this.m_LabelArrangeStyle);
            this.m_ArrangeGroupBox.Location = new System.Drawing.Point(12, 10);
            this.m_ArrangeGroupBox.Name = "m_ArrangeGroupBox";
            this.m_ArrangeGroupBox.Size = new System.Drawing.Size(450, 160);
            this.m_ArrangeGroupBox.TabIndex = 0;
            this.m_ArrangeGroupBox.TabStop = false;
            this.m_ArrangeGroupBox.Text = "アレンジ";
            // 
            // m_LabelExecArrange
            // 
            this.m_LabelExecArrange.AutoSize = true;
            this.m_LabelExecArrange.Location = new System.Drawing.Point(72, 36);
            this.m_LabelExecArrange.Name = "m_LabelExecArrange";
            this.m_LabelExecArrange.Size = new System.Drawing.Size(179, 12);
            this.m_LabelExecArrange.TabIndex = 0;
            this.m_LabelExecArrange.Text = "以下の設定でアレンジを実行します。";
            // 
            // m_ArrangeIconPictureBox
            // 
            this.m_ArrangeIconPictureBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_ArrangeIconPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("m_ArrangeIconPictureBox.Image")));
            this.m_ArrangeIconPictureBox.Location = new System.Drawing.Point(24, 26);
            this.m_ArrangeIconPictureBox.Name = "m_ArrangeIconPictureBox";
            this.m_ArrangeIconPictureBox.Size = new System.Drawing.Size(36, 36);
            this.m_ArrangeIconPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.m_ArrangeIconPictureBox.TabIndex = 4;
            this.m_ArrangeIconPictureBox.TabStop = false;
            // 
            // m_MusicalTimeComboBox
            // 
            this.m_MusicalTimeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_MusicalTimeComboBox.FormattingEnabled = true;
            this.m_MusicalTimeComboBox.Location = new System.Drawing.Point(184, 66);
            this.m_MusicalTimeComboBox.Name = "m_MusicalTimeComboBox";
            this.m_MusicalTimeComboBox.Size = new System.Drawing.Size(128, 20);
            this.m_MusicalTimeComboBox.TabIndex = 2;
            // 
            // m_LabelMusicalTime
            // 
            this.m_LabelMusicalTime.AutoSize = true;
            this.m_LabelMusicalTime.Location = new System.Drawing.Point(78, 70);
            this.m_LabelMusicalTime.Name = "m_LabelMusicalTime";
            this.m_LabelMusicalTime.Size = new System.Drawing.Size(101, 12);
            this.m_LabelMusicalTime.TabIndex = 1;
            this.m_LabelMusicalTime.Text = "アレンジの拍子(&T) ：";
            // 
            // m_ArrangeStyleComboBox
            // 
            this.m_ArrangeStyleComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_ArrangeStyleComboBox.FormattingEnabled = true;
            this.m_ArrangeStyleComboBox.Location = new System.Drawing.Point(184, 94);
            this.m_ArrangeStyleComboBox.Name = "m_ArrangeStyleComboBox";
            this.m_ArrangeStyleComboBox.Size = new System.Drawing.Size(212, 20);
            this.m_ArrangeStyleComboBox.TabIndex = 4;
            // 
            // m_LabelArrangeStyle
            // 
            this.m_LabelArrangeStyle.AutoSize = true;
            this.m_LabelArrangeStyle.Location = new System.Drawing.Point(78, 98);
            this.m_LabelArrangeStyle.Name = "m_LabelArrangeStyle";
            this.m_LabelArrangeStyle.Size = new System.Drawing.Size(103, 12);
            this.m_LabelArrangeStyle.TabIndex = 3;
            this.m_LabelArrangeStyle.Text = "アレンジスタイル(&S) ：";
            // 
            // ArrangeForm
            // 
            this.AcceptButton = this.m_ArrangeButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_CancelButton;
            this.ClientSize = new System.Drawing.Size(474, 214);
            this.Controls.Add(this.m_CancelButton);
            this.Controls.Add(this.m_ArrangeGroupBox);
            this.Controls.Add(this.m_ArrangeButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ArrangeForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "アレンジ";
            this.m_ArrangeGroupBox.ResumeLayout(false);
            this.m_ArrangeGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_ArrangeIconPictureBox)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}

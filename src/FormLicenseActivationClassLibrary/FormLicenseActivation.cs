/*
 * Shows a modal dialog where the user types a license key, can open a purchase target held in
 * resources, and activates the key through the LicenseKey object supplied by the caller. The
 * caller must set LicenseKey after construction, because the constructor leaves it null and the
 * activate handler calls it directly. On success the key is saved, a confirmation dialog is shown
 * and DialogResult becomes OK. The cancel button closes the dialog through its DialogResult.Cancel
 * setting. Input errors are raised as UserException and passed to ErrMsg, and the dialog stays
 * open for another try.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace FormLicenseActivatioClassLibrary {
	/// <summary>
	/// FormLicenseActivation
	/// </summary>
	public class FormLicenseActivation : FormExClassLibrary.FormEx {
		/// <summary>
		/// m_LicenseKey
		/// </summary>
		private LicenseKeyClassLibrary.LicenseKey m_LicenseKey;
		/// <summary>
		/// components
		/// </summary>
		private IContainer components;

		/// <summary>
		/// m_CancelButton
		/// </summary>
		private Button m_CancelButton;
		/// <summary>
		/// m_ButtonActivateLicense
		/// </summary>
		private Button m_ButtonActivateLicense;
		/// <summary>
		/// m_LabelLicenseKeyForProductVersion
		/// </summary>
		private Label m_LabelLicenseKeyForProductVersion;
		/// <summary>
		/// m_TextBoxLicenseKeyForProductVersion
		/// </summary>
		private TextBox m_TextBoxLicenseKeyForProductVersion;
		/// <summary>
		/// m_PictureBoxIconLicenseActivation
		/// </summary>
		private PictureBox m_PictureBoxIconLicenseActivation;
		/// <summary>
		/// m_SeparatorLabel
		/// </summary>
		private Label m_SeparatorLabel;
		/// <summary>
		/// m_ButtonBuyLicenseKeyForProductVersion
		/// </summary>
		private Button m_ButtonBuyLicenseKeyForProductVersion;
		/// <summary>
		/// m_LabelDescriptionOfLicenseActivateionForProductVersion1
		/// </summary>
		private Label m_LabelDescriptionOfLicenseActivateionForProductVersion1;
		/// <summary>
		/// m_LabelDescriptionOfLicenseActivateionForProductVersion2
		/// </summary>
		private Label m_LabelDescriptionOfLicenseActivateionForProductVersion2;
		/// <summary>
		/// m_LabelDescriptionOfLicenseActivateionForProductVersion3
		/// </summary>
		private Label m_LabelDescriptionOfLicenseActivateionForProductVersion3;

		/// <summary>
		/// FormLicenseActivation
		/// </summary>
		public FormLicenseActivation()
			: base() {
			// InitializeComponent must run first, because it creates the text box that the
			// ActiveControl line then focuses.
			this.InitializeComponent();

			this.m_LicenseKey = null;

			// Puts the caret in the key box when the dialog opens, so the user can type or paste
			// straight away.
			this.ActiveControl = this.m_TextBoxLicenseKeyForProductVersion;
		}

		/// <summary>
		/// LicenseKey
		/// </summary>
		public LicenseKeyClassLibrary.LicenseKey LicenseKey {
			get { return this.m_LicenseKey; }
			set { this.m_LicenseKey = value; }
		}

		/// <summary>
		/// FormLicenseActivation OnLoad
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void FormLicenseActivation_Load(object sender, EventArgs e) {
		}

		#region イベント

		#region EX版ライセンスキーを購入

		/// <summary>
		/// ButtonBuyLicenseKeyForProductVersion Click
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ButtonBuyLicenseKeyForProductVersion_Click(object sender, EventArgs e) {
			// Hands the resource string to Process.Start, which opens it with the system's default
			// handler.
			System.Diagnostics.Process.Start(Project.Properties.Resources.UrlLicenseKeyForProductVersion);
		}

		#endregion //EX版ライセンスキーを購入

		#region ライセンスキーテキストボックス

		/// <summary>
		/// LicenseKeyTextBox KeyDown
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void LicenseKeyTextBox_KeyDown(object sender, KeyEventArgs e) {
			// Ctrl+A selects the whole key, so a pasted key can be replaced in one step.
			if (e.Control == true && e.KeyCode == Keys.A) {
				((TextBox)sender).SelectAll();
			}
		}
		#endregion //ライセンスキーテキストボックス

		#region 認証ボタン

		/// <summary>
		/// ButtonActivateLicense Click
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="eventArgs"></param>
		private void ButtonActivateLicense_Click(object sender, EventArgs eventArgs) {
			FormMsgLicenseActivationClassLibrary.FormMsgLicenseActivation FormMsgLicenseActivation = null;

			try {
				// Empty input stops here with code -1, before Activate is ever called.
				if (this.m_TextBoxLicenseKeyForProductVersion.TextLength == 0) {
					throw new UserExceptionClassLibrary.UserException(-1, "ライセンスキーを入力してください。");
				}

				// Activate is called on the caller-supplied object; a false result becomes code -2
				// and nothing is saved.
				if (this.m_LicenseKey.Activate(this.m_TextBoxLicenseKeyForProductVersion.Text) == false) {
					throw new UserExceptionClassLibrary.UserException(-2, "ライセンスキーが不正です。もう一度お確かめの上、再入力してください。");
				}

				// Saving happens only after Activate succeeds, so a rejected key never reaches the
				// key file.
				this.m_LicenseKey.SaveLicenseKeyFile(this.m_TextBoxLicenseKeyForProductVersion.Text);

				FormMsgLicenseActivation = new FormMsgLicenseActivationClassLibrary.FormMsgLicenseActivation();

				FormMsgLicenseActivation.ShowDialog(this);

				// Setting DialogResult on a form shown with ShowDialog closes it and returns OK to
				// the caller.
				this.DialogResult = DialogResult.OK;
			} catch (UserExceptionClassLibrary.UserException userException) {
				// Only UserException is caught; any other exception from Activate or saving leaves
				// the handler, though the finally block still runs.
				this.ErrMsg(userException.Message);
			} finally {
				// Disposes the confirmation form only if it was created; it is still null when an
				// exception came before its construction.
				if (FormMsgLicenseActivation != null) {
					FormMsgLicenseActivation.Dispose();

					FormMsgLicenseActivation = null;
				}
			}
		}
		#endregion //認証ボタン

		#region キャンセルボタン

		/// <summary>
		/// CancelButton Click
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void CancelButton_Click(object sender, EventArgs e) {
		}
		#endregion //キャンセルボタン

		#region フォームクローズ

		/// <summary>
		/// FormLicenseActivation FormClosing
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void FormLicenseActivation_FormClosing(object sender, FormClosingEventArgs e) {
		}
		#endregion //フォームクローズ
		#endregion //イベント

		#region Disposeメソッド

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースを破棄する場合は true、
		/// 破棄しない場合は false です。</param>
		protected override void Dispose(bool disposing) {
			// Disposes the designer container only when one exists; base.Dispose then releases the
			// form and its controls.
			if (disposing && (this.components != null)) {
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion //Disposeメソッド

		#region コード

		#region InitializeComponent

		/// <summary>
		/// Builds every control. AcceptButton maps Enter to the activate handler, and CancelButton
		/// maps Escape to the cancel button, whose DialogResult.Cancel closes the dialog.
		/// </summary>
		private void InitializeComponent() {
			ComponentResourceManager ComponentResourceManager = new ComponentResourceManager(typeof(FormLicenseActivation));
			this.m_CancelButton = new System.Windows.Forms.Button();
			this.m_ButtonActivateLicense = new System.Windows.Forms.Button();
			this.m_LabelLicenseKeyForProductVersion = new System.Windows.Forms.Label();
			this.m_TextBoxLicenseKeyForProductVersion = new System.Windows.Forms.TextBox();
			this.m_PictureBoxIconLicenseActivation = new System.Windows.Forms.PictureBox();
			this.m_SeparatorLabel = new System.Windows.Forms.Label();
			this.m_ButtonBuyLicenseKeyForProductVersion = new System.Windows.Forms.Button();
			this.m_LabelDescriptionOfLicenseActivateionForProductVersion1 = new System.Windows.Forms.Label();
			this.m_LabelDescriptionOfLicenseActivateionForProductVersion2 = new System.Windows.Forms.Label();
			this.m_LabelDescriptionOfLicenseActivateionForProductVersion3 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.m_PictureBoxIconLicenseActivation)).BeginInit();
			this.SuspendLayout();
			// 
			// m_CancelButton
			// 
			this.m_CancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom)));
			this.m_CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_CancelButton.Location = new System.Drawing.Point(400, 257);
			this.m_CancelButton.Name = "m_CancelButton";
			this.m_CancelButton.Size = new System.Drawing.Size(100, 22);
			this.m_CancelButton.TabIndex = 8;
			this.m_CancelButton.Text = "キャンセル";
			this.m_CancelButton.UseVisualStyleBackColor = true;
			this.m_CancelButton.Click += new System.EventHandler(this.CancelButton_Click);
			// 
			// m_ButtonActivateLicense
			// 
			this.m_ButtonActivateLicense.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom)));
			this.m_ButtonActivateLicense.Location = new System.Drawing.Point(296, 257);
			this.m_ButtonActivateLicense.Name = "m_ButtonActivateLicense";
			this.m_ButtonActivateLicense.Size = new System.Drawing.Size(100, 22);
			this.m_ButtonActivateLicense.TabIndex = 7;
			this.m_ButtonActivateLicense.Text = "認証";
			this.m_ButtonActivateLicense.UseVisualStyleBackColor = true;
			this.m_ButtonActivateLicense.Click += new System.EventHandler(this.ButtonActivateLicense_Click);
			// 
			// m_LabelLicenseKeyForProductVersion
			// 
			this.m_LabelLicenseKeyForProductVersion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom)));
			this.m_LabelLicenseKeyForProductVersion.AutoSize = true;
			this.m_LabelLicenseKeyForProductVersion.Location = new System.Drawing.Point(74, 188);
			this.m_LabelLicenseKeyForProductVersion.Name = "m_LabelLicenseKeyForProductVersion";
			this.m_LabelLicenseKeyForProductVersion.Size = new System.Drawing.Size(106, 12);
			this.m_LabelLicenseKeyForProductVersion.TabIndex = 4;
			this.m_LabelLicenseKeyForProductVersion.Text = "EX版ライセンスキー ：";
			// 
			// m_TextBoxLicenseKeyForProductVersion
			// 
			this.m_TextBoxLicenseKeyForProductVersion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom)));
			this.m_TextBoxLicenseKeyForProductVersion.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.m_TextBoxLicenseKeyForProductVersion.Location = new System.Drawing.Point(76, 204);
			this.m_TextBoxLicenseKeyForProductVersion.Name = "m_TextBoxLicenseKeyForProductVersion";
			this.m_TextBoxLicenseKeyForProductVersion.Size = new System.Drawing.Size(336, 19);
			this.m_TextBoxLicenseKeyForProductVersion.TabIndex = 5;
			this.m_TextBoxLicenseKeyForProductVersion.KeyDown += new System.Windows.Forms.KeyEventHandler(this.LicenseKeyTextBox_KeyDown);
			// 
			// m_PictureBoxIconLicenseActivation
			// 
			this.m_PictureBoxIconLicenseActivation.Image = ((System.Drawing.Image)(ComponentResourceManager.GetObject("m_PictureBoxIconLicenseActivation.Image")));
			this.m_PictureBoxIconLicenseActivation.Location = new System.Drawing.Point(24, 20);
			this.m_PictureBoxIconLicenseActivation.Name = "m_PictureBoxIconLicenseActivation";
			this.m_PictureBoxIconLicenseActivation.Size = new System.Drawing.Size(32, 32);
			this.m_PictureBoxIconLicenseActivation.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.m_PictureBoxIconLicenseActivation.TabIndex = 14;
			this.m_PictureBoxIconLicenseActivation.TabStop = false;
			// 
			// m_SeparatorLabel
			// 
			this.m_SeparatorLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom)));
			this.m_SeparatorLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.m_SeparatorLabel.Location = new System.Drawing.Point(9, 247);
			this.m_SeparatorLabel.Name = "m_SeparatorLabel";
			this.m_SeparatorLabel.Size = new System.Drawing.Size(492, 2);
			this.m_SeparatorLabel.TabIndex = 6;
			// 
			// m_ButtonBuyLicenseKeyForProductVersion
			// 
			this.m_ButtonBuyLicenseKeyForProductVersion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom)));
			this.m_ButtonBuyLicenseKeyForProductVersion.Location = new System.Drawing.Point(76, 92);
			this.m_ButtonBuyLicenseKeyForProductVersion.Name = "m_ButtonBuyLicenseKeyForProductVersion";
			this.m_ButtonBuyLicenseKeyForProductVersion.Size = new System.Drawing.Size(256, 22);
			this.m_ButtonBuyLicenseKeyForProductVersion.TabIndex = 2;
			this.m_ButtonBuyLicenseKeyForProductVersion.Text = "EX版ライセンスキーを購入";
			this.m_ButtonBuyLicenseKeyForProductVersion.UseVisualStyleBackColor = true;
			this.m_ButtonBuyLicenseKeyForProductVersion.Click += new System.EventHandler(this.ButtonBuyLicenseKeyForProductVersion_Click);
			// 
			// m_LabelDescriptionOfLicenseActivateionForProductVersion1
			// 
			this.m_LabelDescriptionOfLicenseActivateionForProductVersion1.Location = new System.Drawing.Point(74, 28);
			this.m_LabelDescriptionOfLicenseActivateionForProductVersion1.Name = "m_LabelDescriptionOfLicenseActivateionForProductVersion1";
			this.m_LabelDescriptionOfLicenseActivateionForProductVersion1.Size = new System.Drawing.Size(346, 28);
			this.m_LabelDescriptionOfLicenseActivateionForProductVersion1.TabIndex = 0;
			this.m_LabelDescriptionOfLicenseActivateionForProductVersion1.Text = "EX版ライセンスキーを入力していただきますと、EX版の、すべての機能が、\r\nご利用いただけます。";
			// 
			// m_LabelDescriptionOfLicenseActivateionForProductVersion2
			// 
			this.m_LabelDescriptionOfLicenseActivateionForProductVersion2.Location = new System.Drawing.Point(74, 76);
			this.m_LabelDescriptionOfLicenseActivateionForProductVersion2.Name = "m_LabelDescriptionOfLicenseActivateionForProductVersion2";
			this.m_LabelDescriptionOfLicenseActivateionForProductVersion2.Size = new System.Drawing.Size(350, 13);
			this.m_LabelDescriptionOfLicenseActivateionForProductVersion2.TabIndex = 1;
			this.m_LabelDescriptionOfLicenseActivateionForProductVersion2.Text = "EX版ライセンスキーは、以下のボタンから、ご購入いただくことができます。";
			// 
			// m_LabelDescriptionOfLicenseActivateionForProductVersion3
			// 
			this.m_LabelDescriptionOfLicenseActivateionForProductVersion3.Location = new System.Drawing.Point(76, 136);
			this.m_LabelDescriptionOfLicenseActivateionForProductVersion3.Name = "m_LabelDescriptionOfLicenseActivateionForProductVersion3";
			this.m_LabelDescriptionOfLicenseActivateionForProductVersion3.Size = new System.Drawing.Size(366, 28);
			this.m_LabelDescriptionOfLicenseActivateionForProductVersion3.TabIndex = 3;
			this.m_LabelDescriptionOfLicenseActivateionForProductVersion3.Text = "ご購入いただいたEXライセンスキーを、以下の入力ボックスに入力し、\r\n[ 認証 ] ボタンをクリックしていただきますと、ライセンスの認証が完了します。";
			// 
			// FormLicenseActivation
			// 
			this.AcceptButton = this.m_ButtonActivateLicense;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.m_CancelButton;
			this.ClientSize = new System.Drawing.Size(510, 288);
			this.Controls.Add(this.m_LabelDescriptionOfLicenseActivateionForProductVersion3);
			this.Controls.Add(this.m_LabelDescriptionOfLicenseActivateionForProductVersion1);
			this.Controls.Add(this.m_LabelDescriptionOfLicenseActivateionForProductVersion2);
			this.Controls.Add(this.m_ButtonBuyLicenseKeyForProductVersion);
			this.Controls.Add(this.m_SeparatorLabel);
			this.Controls.Add(this.m_PictureBoxIconLicenseActivation);
			this.Controls.Add(this.m_TextBoxLicenseKeyForProductVersion);
			this.Controls.Add(this.m_LabelLicenseKeyForProductVersion);
			this.Controls.Add(this.m_CancelButton);
			this.Controls.Add(this.m_ButtonActivateLicense);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(ComponentResourceManager.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormLicenseActivation";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "EX版へアップグレード";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormLicenseActivation_FormClosing);
			this.Load += new System.EventHandler(this.FormLicenseActivation_Load);
			((System.ComponentModel.ISupportInitialize)(this.m_PictureBoxIconLicenseActivation)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion //InitializeComponent
		#endregion //コード
	}
}

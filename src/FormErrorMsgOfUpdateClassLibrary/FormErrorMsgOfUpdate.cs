/*
 * A dialog saying that automatic update is unavailable. It links to the installer page and can
 * show a "don't show again" check box. On load it starts downloading the published application
 * manifest. The completion handler finds the assemblyIdentity element whose name matches this
 * executable, compares its version with the running version and writes the result into a label.
 * The WebClient exists only between Load and completion, and closing the form cancels a pending
 * download.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Net;
using System.Xml;

using FormExClassLibrary;
using UserExceptionClassLibrary;
using Project.Properties;

namespace FormErrorMsgOfUpdateClassLibrary
{
    public class FormErrorMsgOfUpdate : FormEx
    {
        /// <summary>
        /// Non-null only while a download may be pending; the completion handler disposes it and
        /// clears it, and FormClosing and Dispose test it.
        /// </summary>
        private WebClient m_WebClient;
        /// <summary>
        /// Only changes the up-to-date message: when false, the ExVersion resource text is appended
        /// to the version.
        /// </summary>
        private bool m_fFreeVersion;


        public FormErrorMsgOfUpdate( bool fShowCheckBoxDontShowThisMsgAgain )
        {
            InitializeComponent();

            this.Text = Resources.ErrorMessage + " - " + Application.ProductName;

            m_LinkLabelToHomePage.LinkUrl = Resources.InstallPageUlr;

            m_CheckBoxDontShowThisMsgAgain.Visible = fShowCheckBoxDontShowThisMsgAgain;
            // The form is 30 pixels taller when the check box is shown, overriding the designer's
            // size.
            this.ClientSize = ( fShowCheckBoxDontShowThisMsgAgain )? new Size( 530, 198 ) : new Size( 530, 168 );

            m_fFreeVersion = true;
        }

        public FormErrorMsgOfUpdate() : this( false )
        {
        }

        private void FormErrorMsgOfUpdate_Load(object sender, EventArgs e)
        {
            this.ActiveControl = m_OkButton;

            m_WebClient = new WebClient();
            m_WebClient.Encoding = Encoding.GetEncoding( "Shift_JIS" );
            // The handler is attached before the read starts so that no completion can be missed.
            m_WebClient.OpenReadCompleted += WebClientOpenReadCompleted;
            // HomePageUrl is concatenated directly, so it must end with its own path separator.
            m_WebClient.OpenReadAsync( new Uri( Resources.HomePageUrl + "publish/ArrangePad.application" ) );
        }

        public bool FreeVersion
        {
            get
            {
                return m_fFreeVersion;
            }
            set
            {
                m_fFreeVersion = value;
            }
        }

        public bool DontShowThisMsgAgain
        {
            get
            {
                return ( m_CheckBoxDontShowThisMsgAgain.Checked );
            }
        }

        /// <summary>
        /// Safe to call from the download completion thread. Any exception, including one from
        /// Invoke after the form has gone, is swallowed, so a late result cannot crash the
        /// application.
        /// </summary>
        public void SetLabelUpdateInfoText( string strText, Color foreColor )
        {
            try
            {
                if ( InvokeRequired )
                {
                    Invoke( new SetLabelUpdateInfoTextDelegate( SetLabelUpdateInfoText ), new object[]{ strText, foreColor } );
                    // After Invoke has set the label on the UI thread, this throw lands in the
                    // empty catch. That skips the direct assignment below on the wrong thread.
                    throw new UserException(-1);
                }

                m_LabelUpdateInfo.ForeColor = foreColor;
                m_LabelUpdateInfo.Text = strText;
            }
            catch (Exception)
            {
            }
        }
        public void SetLabelUpdateInfoText( string strText )
        {
            SetLabelUpdateInfoText( strText, SystemColors.ControlText );
        }

        /// <summary>
        /// Matches the two-argument overload, which Invoke re-enters on the UI thread.
        /// </summary>
        private delegate void SetLabelUpdateInfoTextDelegate( string strText, Color foreColor );

        private void WebClientOpenReadCompleted(object sender, OpenReadCompletedEventArgs openReadCompletedEventArgs)
        {
            XmlTextReader xmlTextReader = null;
            try
            {
                bool fUpdateinfo = false;

                // Result throws if the download failed or was cancelled, which the general catch
                // below turns into the red error text.
                xmlTextReader = new XmlTextReader( openReadCompletedEventArgs.Result );
                // Keeps the reader from fetching external resources such as a DTD while parsing.
                xmlTextReader.XmlResolver = null;

                while ( xmlTextReader.Read() )
                {
                    if ( ( xmlTextReader.NodeType == XmlNodeType.Element ) && ( xmlTextReader.LocalName == "assemblyIdentity" ) )
                    {
                        xmlTextReader.MoveToAttribute( "name" );

                        // Matched case-insensitively against the executable's file name; the first
                        // match ends the loop.
                        if ( xmlTextReader.Value.Equals( Path.GetFileName( Application.ExecutablePath ), StringComparison.CurrentCultureIgnoreCase ) )
                        {
                            xmlTextReader.MoveToAttribute( "version" );

                            // Either constructor throws on a malformed version string, which lands
                            // in the general catch.
                            Version currentVersion = new Version( Application.ProductVersion );
                            Version webVersion = new Version( xmlTextReader.Value );

                            // Versions compare field by field as numbers, so a web version of
                            // 1.10.0 is newer than a running 1.2.0.
                            if( webVersion.CompareTo( currentVersion ) > 0 )
                            {
                                SetLabelUpdateInfoText( "最新のアップデートが提供されています。( Ver " + Application.ProductVersion + " → Ver " + xmlTextReader.Value + " )" );
                            }
                            else
                            {
                                SetLabelUpdateInfoText( "最新バージョンを使用しています。( Ver " + Application.ProductVersion + ( !m_fFreeVersion ? " " + Resources.ExVersion : string.Empty ) + " )" );
                            }

                            fUpdateinfo = true;
                            break;
                        }

                    }
                }

                // No matching element anywhere in the manifest is reported as its own message, in
                // red.
                if ( fUpdateinfo == false )
                {
                    throw new UserException( -1, "アップデートをチェックできませんでした。" );
                }
            }
            catch ( UserException userException )
            {
                SetLabelUpdateInfoText( userException.Message, Color.Red );
            }
            catch (Exception)
            {
                SetLabelUpdateInfoText( "アップデートをチェック中にエラーが発生しました。", Color.Red );
            }
            finally
            {
                // Clearing m_WebClient here lets FormClosing and Dispose skip a WebClient that is
                // already finished.
                if ( xmlTextReader != null )
                {
                    xmlTextReader.Close();
                    xmlTextReader = null;
                }
                if ( m_WebClient != null )
                {
                    m_WebClient.Dispose();
                    m_WebClient = null;
                }
            }
        }

        private void FormErrorMsgOfUpdate_Paint(object sender, PaintEventArgs e)
        {
            // The picture box is hidden in the designer and only marks where the icon is drawn.
            e.Graphics.DrawIcon( Resources.WarningIcon, m_WarningIconPictureBox.Left, m_WarningIconPictureBox.Top );
        }

        private void FormErrorMsgOfUpdate_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A cancelled download still raises the completion event, whose handler reports an
            // error and disposes the WebClient.
            if ( m_WebClient != null )
            {
                m_WebClient.CancelAsync();
            }
        }


        protected override void Dispose(bool disposing)
        {
            if ( disposing )
            {
                if ( components != null )
                {
                    components.Dispose();
                }
                if ( m_WebClient != null )
                {
                    // Covers a form closed before the download completed.
                    m_WebClient.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region デザイナ生成コード

        private IContainer components;
        private PictureBox m_WarningIconPictureBox;
        private Button m_OkButton;
        private Label m_LabelThisProductIsUpdate;
		private LinkLabelExClassLibrary.LinkLabelEx m_LinkLabelToHomePage;
        /// <summary>
        /// Visibility comes from the constructor; DontShowThisMsgAgain reads its state.
        /// </summary>
        private CheckBox m_CheckBoxDontShowThisMsgAgain;
        /// <summary>
        /// Written only through SetLabelUpdateInfoText, so updates from the download thread reach
        /// the UI thread.
        /// </summary>
        private Label m_LabelUpdateInfo;

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormErrorMsgOfUpdate));
            this.m_WarningIconPictureBox = new System.Windows.Forms.PictureBox();
            this.m_OkButton = new System.Windows.Forms.Button();
            this.m_LabelThisProductIsUpdate = new System.Windows.Forms.Label();
            this.m_CheckBoxDontShowThisMsgAgain = new System.Windows.Forms.CheckBox();
            this.m_LinkLabelToHomePage = new LinkLabelExClassLibrary.LinkLabelEx();
            this.m_LabelUpdateInfo = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.m_WarningIconPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // m_WarningIconPictureBox
            // 
            this.m_WarningIconPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("m_WarningIconPictureBox.Image")));
            this.m_WarningIconPictureBox.Location = new System.Drawing.Point(16, 12);
            this.m_WarningIconPictureBox.Name = "m_WarningIconPictureBox";
            this.m_WarningIconPictureBox.Size = new System.Drawing.Size(32, 32);
            this.m_WarningIconPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.m_WarningIconPictureBox.TabIndex = 0;
            this.m_WarningIconPictureBox.TabStop = false;
            this.m_WarningIconPictureBox.Visible = false;
            // 
            // m_OkButton
            // 
            this.m_OkButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_OkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_OkButton.Location = new System.Drawing.Point(215, 159);
            this.m_OkButton.Name = "m_OkButton";
            this.m_OkButton.Size = new System.Drawing.Size(100, 22);
            this.m_OkButton.TabIndex = 2;
            this.m_OkButton.Text = "OK";
            this.m_OkButton.UseVisualStyleBackColor = true;
            // 
            // m_LabelThisProductIsUpdate
            // 
            this.m_LabelThisProductIsUpdate.Location = new System.Drawing.Point(62, 24);
            this.m_LabelThisProductIsUpdate.Name = "m_LabelThisProductIsUpdate";
            this.m_LabelThisProductIsUpdate.Size = new System.Drawing.Size(442, 40);
            this.m_LabelThisProductIsUpdate.TabIndex = 0;
            this.m_LabelThisProductIsUpdate.Text = "本製品はインストーラー版ではないため、自動アップデート機能を使用することができません。\r\n自動アップデート機能を使用する場合は、以下のサイトより、インストーラー版をダウンロードし、インスト" +
    "ールを行ってください。";
            // 
            // m_CheckBoxDontShowThisMsgAgain
            // 
            this.m_CheckBoxDontShowThisMsgAgain.AutoSize = true;
            this.m_CheckBoxDontShowThisMsgAgain.Location = new System.Drawing.Point(66, 126);
            this.m_CheckBoxDontShowThisMsgAgain.Name = "m_CheckBoxDontShowThisMsgAgain";
            this.m_CheckBoxDontShowThisMsgAgain.Size = new System.Drawing.Size(181, 16);
            this.m_CheckBoxDontShowThisMsgAgain.TabIndex = 3;
            this.m_CheckBoxDontShowThisMsgAgain.Text = "今後、このメッセージを表示しない";
            this.m_CheckBoxDontShowThisMsgAgain.UseVisualStyleBackColor = true;
            // 
            // m_LinkLabelToHomePage
            // 
            this.m_LinkLabelToHomePage.AutoSize = true;
            this.m_LinkLabelToHomePage.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.m_LinkLabelToHomePage.LinkUrl = null;
            this.m_LinkLabelToHomePage.Location = new System.Drawing.Point(252, 62);
            this.m_LinkLabelToHomePage.Name = "m_LinkLabelToHomePage";
            this.m_LinkLabelToHomePage.Size = new System.Drawing.Size(239, 12);
            this.m_LinkLabelToHomePage.TabIndex = 1;
            this.m_LinkLabelToHomePage.TabStop = true;
            this.m_LinkLabelToHomePage.Text = "インストーラー版のダウンロードは、こちらをクリック！";
            // 
            // m_LabelUpdateInfo
            // 
            this.m_LabelUpdateInfo.Location = new System.Drawing.Point(62, 94);
            this.m_LabelUpdateInfo.Name = "m_LabelUpdateInfo";
            this.m_LabelUpdateInfo.Size = new System.Drawing.Size(442, 12);
            this.m_LabelUpdateInfo.TabIndex = 4;
            this.m_LabelUpdateInfo.Text = "アップデートをチェック中...";
            // 
            // FormErrorMsgOfUpdate
            // 
            this.AcceptButton = this.m_OkButton;
            this.CancelButton = this.m_OkButton;
            this.ClientSize = new System.Drawing.Size(530, 194);
            this.Controls.Add(this.m_LabelUpdateInfo);
            this.Controls.Add(this.m_CheckBoxDontShowThisMsgAgain);
            this.Controls.Add(this.m_LinkLabelToHomePage);
            this.Controls.Add(this.m_LabelThisProductIsUpdate);
            this.Controls.Add(this.m_OkButton);
            this.Controls.Add(this.m_WarningIconPictureBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormErrorMsgOfUpdate";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "エラーメッセージ - \"アプリケーションタイトル\"";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormErrorMsgOfUpdate_FormClosing);
            this.Load += new System.EventHandler(this.FormErrorMsgOfUpdate_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.FormErrorMsgOfUpdate_Paint);
            ((System.ComponentModel.ISupportInitialize)(this.m_WarningIconPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}

/*
 * Shows a fixed dialog confirming license activation, titled with the product name, with a
 * resource-supplied link; OK starts focused and, as accept and cancel button, closes it.
 */
using System;
using System.Windows.Forms;

using Project.Properties;

namespace FormMsgLicenseActivationClassLibrary
{
    public partial class FormMsgLicenseActivation : System.Windows.Forms.Form
    {
        public FormMsgLicenseActivation()
        {
            InitializeComponent();

            this.Text = Application.ProductName + " のライセンス認証";
            m_LinkLabelToHomePageOfCompareFreeWithProduct.LinkUrl = Resources.UrlCompareFreeWithProduct;
        }

        private void FormMsgLicenseActivationForProductVersion_Load( object sender, EventArgs e )
        {
            this.ActiveControl = m_OkButton;
        }
    }
}

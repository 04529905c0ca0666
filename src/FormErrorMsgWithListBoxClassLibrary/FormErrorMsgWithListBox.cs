/*
 * Shows a resizable dialog with a message label above a list of error items. Callers set ErrorMsg
 * and SetErrorItems before showing it, and its one button closes it.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Project.Properties;

namespace FormErrorMsgWithListBoxClassLibrary
{
    public partial class FormErrorMsgWithListBox : Form
    {
        public FormErrorMsgWithListBox()
        {
            InitializeComponent();
            this.Text = Resources.ErrorMessage + " - " + Application.ProductName;
            // Clears the placeholder text that the designer put in the label.
            m_ErrorMsgLabel.Text = string.Empty;
        }
        public string ErrorMsg
        {
            set
            {
                m_ErrorMsgLabel.Text = value;
            }
            get
            {
                return m_ErrorMsgLabel.Text;
            }
        }
        public void SetErrorItems( string[] strErrorItems )
        {
            // Appends to any items already in the list, so calling this twice shows both arrays.
            m_ErrorItemsListBox.Items.AddRange( strErrorItems );
        }

        private void FormErrorMsgWithListBox_Paint( object sender, PaintEventArgs e )
        {
            e.Graphics.DrawIcon( Resources.WarningIcon, m_WarningIconPictureBox.Left, m_WarningIconPictureBox.Top );
        }
    }
}

/*
 * Wraps MessageBox.Show so every dialog gets the same text layout and a caption of the form "label
 * - product name", with a fixed button and icon set per method. Each method inserts a tab after
 * every line break and appends one at the end of the text. The Yes/No variants turn the pressed
 * button into a bool, while YesNoCancelMsg returns the raw DialogResult for the caller to branch
 * on.
 */
using System;
using System.Windows.Forms;
using Project.Properties;

namespace MsgBoxClassLibrary {
    public class MsgBox {
        // メッセージボックスの表示
        public static void Show(IWin32Window owner, string strText, string strCaption, MessageBoxIcon messageBoxIcon) {
            // メッセージボックスを表示する
            MessageBox.Show(owner, strText.Replace(Environment.NewLine, Environment.NewLine + "\t") + "\t", strCaption + " - " + Application.ProductName, MessageBoxButtons.OK, messageBoxIcon);
        }

        /// <summary>
        /// strText must not be null, since Replace is called on it before the box is shown; the
        /// same holds for every method here.
        /// </summary>
        public static void InfoMsg(IWin32Window owner, string strText) {
            // メッセージボックスを表示する
            MessageBox.Show(owner, strText.Replace(Environment.NewLine, Environment.NewLine + "\t") + "\t", Resources.Message + " - " + Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        public static void ErrMsg(IWin32Window owner, string strText) {
            // メッセージボックスを表示する
            MessageBox.Show(owner, strText.Replace(Environment.NewLine, Environment.NewLine + "\t") + "\t", Resources.ErrorMessage + " - " + Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Takes its caption label from the error-message resource but shows the exclamation icon
        /// rather than the error icon.
        /// </summary>
        public static void WarMsg(IWin32Window owner, string strText) {
            // メッセージボックスを表示する
            MessageBox.Show(owner, strText.Replace(Environment.NewLine, Environment.NewLine + "\t") + "\t", Resources.ErrorMessage + " - " + Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        public static bool YesNoMsg(IWin32Window owner, string strText) {
            return MessageBox.Show(owner, strText.Replace(Environment.NewLine, Environment.NewLine + "\t") + "\t", Resources.Message + " - " + Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        /// <summary>
        /// Returns true only when Yes is chosen; the caption uses the error-message resource and
        /// the icon is the exclamation mark.
        /// </summary>
        public static bool YesNoWarMsg(IWin32Window owner, string strText) {
            return MessageBox.Show(owner, strText.Replace(Environment.NewLine, Environment.NewLine + "\t") + "\t", Resources.ErrorMessage + " - " + Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes;
        }

        public static DialogResult YesNoCancelMsg(IWin32Window owner, string strText) {
            return MessageBox.Show(owner, strText.Replace(Environment.NewLine, Environment.NewLine + "\t") + "\t", Resources.Message + " - " + Application.ProductName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation);
        }
    }
}

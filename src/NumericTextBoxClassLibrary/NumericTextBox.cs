/*
 * A TextBox that keeps its text to ASCII digits. Pastes of clipboard text that is not all digits
 * are refused both at the Ctrl+V key and at the WM_PASTE message. After any change, the text is
 * cleaned by removing one leading zero or the first non-digit. Setting Text inside OnTextChanged
 * raises OnTextChanged again, so the cleanup repeats recursively until the text is stable, and
 * TextChanged fires once per nested pass.
 */
using StandardClassLibrary;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace NumericTextBoxClassLibrary {
    public class NumericTextBox : TextBox {
        #region 貼り付けイベントをフックするためのID
        private const int WM_PASTE = 0x0302;
        #endregion

        #region 貼り付けのキー
        private const Keys PASTE_KEYS = Keys.V | Keys.Control;
        #endregion

        public NumericTextBox() {
        }

        // テキストボックスの数値プロパティ
        public int Value {
            get {
                return Parse.Int32Parse(this.Text);
            }

            set {
                // Negative numbers are stored as "0", so this setter never puts a minus sign into
                // the box.
                this.Text = value >= 0 ? value.ToString() : "0";
            }
        }

        /// <summary>
        /// Returning true marks the key as handled, so the TextBox never performs that paste; the
        /// mask test also matches Ctrl+V with Shift or Alt held. Clipboard data that is not text is
        /// let through.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keys) {
            // 貼り付けのキーが押された場合
            if ((keys & PASTE_KEYS) == PASTE_KEYS) {
                // データ受取用のデータオブジェクト
                IDataObject data = Clipboard.GetDataObject();

                // データが文字列であるかどうか調べる
                if (data.GetDataPresent(DataFormats.Text) == true) {
                    // 貼り付けるデータが数字以外の場合
                    if (Regex.IsMatch((string)data.GetData(DataFormats.Text), "^\\d+$") == false) {
                        // 貼り付けをキャンセル
                        return true;
                    }
                }
            }

            return base.ProcessCmdKey(ref msg, keys);
        }

        // テキスト変更イベント
        protected override void OnTextChanged(System.EventArgs e) {
            try {
                // テキストの長さが0の場合
                if (this.TextLength == 0) {
                    // Empty text jumps straight to the catch below, so the base event still fires
                    // but no cleanup runs.
                    throw new UserExceptionClassLibrary.UserException(1);
                }

                // 開始位置
                int start = this.SelectionStart;
                // A lone "0" is kept, but "007" loses one zero per pass and ends as "7" through
                // re-entry.
                const int nSelectionLength = 0;       // 選択の長さ

                // 先頭文字が0の場合
                if (this.TextLength > 1 && this.Text[0] == '0') {
                    // テキストの先頭文字を削除
                    this.Text = this.Text.Remove(0, 1);

                    // カーソル位置を1つ戻す
                    this.Select(start - 1 >= 0 ? start - 1 : 0, nSelectionLength);
                }

                // テキストの長さだけ繰り返す
                for(int i = 0; i < this.TextLength; i++) {
                    // 数字以外の文字の場合
                    if (this.Text[i] < '0' || this.Text[i] > '9') {
                        // 文字列の中から数字以外の文字を削除
                        this.Text = this.Text.Remove(i, 1);

                        // カーソル位置を1つ戻す
                        this.Select(start - 1 >= 0 ? start - 1 : 0, nSelectionLength);
                        // Only the first non-digit is removed per pass; the Text assignment
                        // re-enters this method, which removes the next one, so "1a2b" becomes
                        // "12" after two nested passes. This also strips full-width digits, which
                        // the \d in the paste check accepts.
                        break;
                    }
                }
            }
            catch (UserExceptionClassLibrary.UserException) {               // テキストの長さが0の場合
            }

            base.OnTextChanged(e);
        }

        // 数字以外の貼り付けを無効にする
        protected override void WndProc(ref Message msg) {
            // Covers pastes that bypass the key handler, such as the context menu's Paste;
            // returning without calling base.WndProc drops the message.
            if (msg.Msg == WM_PASTE) {
                // データ受取用のデータオブジェクト
                IDataObject data = Clipboard.GetDataObject();

                // データが文字列であるかどうか調べる
                if (data.GetDataPresent(DataFormats.Text) == true) {
                    // 貼り付けるデータが数字以外の場合
                    if (Regex.IsMatch((string)data.GetData(DataFormats.Text), "^\\d+$") == false) {
                        // 貼り付けをキャンセル
                        return;
                    }
                }               
            }

            base.WndProc(ref msg);
        }
    }
}

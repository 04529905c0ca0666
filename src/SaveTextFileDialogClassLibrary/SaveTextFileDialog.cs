/*
 * Keeps one configured save dialog that offers RTF or plain text, and shows it with the document
 * caption as the default name. FilterIndex tells the caller which format was chosen: 1 for RTF and
 * 2 for text. An OK result stores the chosen folder as the next initial folder. Dispose releases
 * the inner dialog, and after that no other member may be used.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace SaveTextFileDialogClassLibrary {
    public class SaveTextFileDialog {
        private SaveFileDialog m_SaveFileDialog = null;

        // コンストラクタ
        public SaveTextFileDialog() {
            // SaveFileDialogクラスのインスタンスを作成
            m_SaveFileDialog = new SaveFileDialog();

            m_SaveFileDialog.Title = "名前を付けて保存";                                         // タイトル
            m_SaveFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);   // 初期フォルダ
            m_SaveFileDialog.FileName = string.Empty;                                            // デフォルトのファイル名
            // The filter has two entries in this order, and FilterIndex values 1 and 2 refer to
            // them.
            m_SaveFileDialog.Filter = "リッチテキスト形式 (RTF) (*.rtf)|*.rtf|テキストファイル (*.txt)|*.txt";
            m_SaveFileDialog.DefaultExt = "rtf";                                                // デフォルト拡張子
            m_SaveFileDialog.FilterIndex = 1;                                                   // デフォルトフィルタ…リッチテキスト形式
            m_SaveFileDialog.RestoreDirectory = true;                                           // ダイアログボックスを閉じる前のカレントディレクトリを復元する
            m_SaveFileDialog.OverwritePrompt = true;                                            // 既存のファイルを上書きする場合は確認する
            m_SaveFileDialog.CheckPathExists = true;                                            // 存在しないパスを指定した場合警告を出す
            m_SaveFileDialog.AddExtension = true;                                               // 拡張子を付加するかどうか
            m_SaveFileDialog.ValidateNames = true;                                              // 無効な名前ではないかどうか
        }

        // プロパティ
        public string InitialDirectory {
            get { return m_SaveFileDialog.InitialDirectory; }
            set { m_SaveFileDialog.InitialDirectory = value; }
        }

        public string FileName {
            get { return m_SaveFileDialog.FileName; }
            set { m_SaveFileDialog.FileName = value; }
        }

        // 1:リッチテキスト形式 2:テキストファイル
        public int FilterIndex {
            // Read it after ShowDialog returns OK to learn the chosen format. Setting it
            // beforehand preselects one.
            get { return m_SaveFileDialog.FilterIndex; }
            set { m_SaveFileDialog.FilterIndex = value; }
        }

        // ダイアログボックスの表示 ( 保存する文書のキャプションをデフォルトのファイル名にする )
        public DialogResult ShowDialog(IWin32Window owner, Form form) {
            // キャプションの末尾の "*" は変更済みの印
            m_SaveFileDialog.FileName = Path.GetFileNameWithoutExtension(form.Text.TrimEnd('*'));

            // ダイアログボックスを表示する
            DialogResult dialogResult = m_SaveFileDialog.ShowDialog(owner);

            // OKボタンがクリックされたとき
            if (dialogResult == DialogResult.OK) {
                // ディレクトリ名の取得
                m_SaveFileDialog.InitialDirectory = Path.GetDirectoryName(m_SaveFileDialog.FileName);
            }

            // The folder is updated only on OK, so after a cancelled dialog the next one opens in
            // the same folder.
            return dialogResult;
        }

        // ファイルを保存するダイアログ表示の後始末をする
        public void Dispose() {
            // Clearing the field makes later Dispose calls do nothing.
            if (m_SaveFileDialog != null) {
                m_SaveFileDialog.Dispose();
                m_SaveFileDialog = null;
            }
        }
    }
}

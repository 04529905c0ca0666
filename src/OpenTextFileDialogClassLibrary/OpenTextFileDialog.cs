/*
 * Wraps one OpenFileDialog set up for opening several RTF or text files, starting in the user's
 * documents folder. ShowDialog clears the previous name before each showing. On OK, it moves
 * InitialDirectory to the folder of the chosen file, so the next showing opens where the user last
 * picked, and FileNames then holds every selected path. The wrapped dialog lives until Dispose is
 * called explicitly.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace OpenTextFileDialogClassLibrary {
    public class OpenTextFileDialog {
        /// <summary>
        /// Created in the constructor and released by Dispose; every member dereferences it, so
        /// none of them may be used after Dispose.
        /// </summary>
        private OpenFileDialog m_OpenFileDialog = null;

        // コンストラクタ
        public OpenTextFileDialog() {
            // OpenFileDialogクラスのインスタンスを作成
            m_OpenFileDialog = new OpenFileDialog();

            m_OpenFileDialog.Title = "ファイルを開く";                                           // タイトル
            m_OpenFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);   // 初期フォルダ
            m_OpenFileDialog.FileName = string.Empty;                                            // デフォルトのファイル名
            // Each description|pattern pair forms one entry, giving three entries with RTF first
            // to match DefaultExt.
            m_OpenFileDialog.Filter = "リッチテキスト形式 (RTF) (*.rtf)|*.rtf|テキストファイル (*.txt)|*.txt|すべてのファイル (*.*)|*.*";
            m_OpenFileDialog.DefaultExt = "rtf";                                                // デフォルト拡張子
            m_OpenFileDialog.FilterIndex = 1;                                                   // デフォルトフィルタ…リッチテキスト形式        
            m_OpenFileDialog.RestoreDirectory = true;                                           // ダイアログボックスを閉じる前のカレントディレクトリを復元する
            m_OpenFileDialog.Multiselect = true;                                                // 複数ファイルを選択する
            m_OpenFileDialog.ShowHelp = false;                                                  // [ヘルプ]とする場合はtrue	
            m_OpenFileDialog.ShowReadOnly = false;                                              // [読み取り専用で開く]とする場合はtrue	
            m_OpenFileDialog.ReadOnlyChecked = true;                                            // [読み取り専用で開く]にチェックを付ける場合はtrue	
            m_OpenFileDialog.CheckFileExists = true;                                            // 存在しないファイル名を指定した場合警告を出す
            m_OpenFileDialog.CheckPathExists = true;                                            // 存在しないパスを指定した場合警告を出す
            m_OpenFileDialog.AddExtension = true;                                               // 拡張子を付加するかどうか
            m_OpenFileDialog.ValidateNames = true;                                              // 無効な名前ではないかどうか

        }

        // プロパティ
        public string InitialDirectory {
            get { return m_OpenFileDialog.InitialDirectory; }
            set { m_OpenFileDialog.InitialDirectory = value; }
        }

        public string FileName {
            get { return m_OpenFileDialog.FileName; }
            set { m_OpenFileDialog.FileName = value; }
        }

        /// <summary>
        /// Meaningful after an OK result; because Multiselect is on, it holds every selected path.
        /// </summary>
        public string[] FileNames {
            get { return m_OpenFileDialog.FileNames; }
        }

        // ダイアログボックスの表示
        public DialogResult ShowDialog(IWin32Window owner) {
            // Clearing FileName stops the last selection from being offered again; with several
            // files chosen, FileName holds the first one, and its folder becomes the next
            // InitialDirectory.
            m_OpenFileDialog.FileName = string.Empty;

            // ダイアログボックスを表示する
            DialogResult dialogResult = m_OpenFileDialog.ShowDialog(owner);

            // OKボタンがクリックされたとき
            if (dialogResult == DialogResult.OK) {
                // ディレクトリ名の取得
                m_OpenFileDialog.InitialDirectory = Path.GetDirectoryName(m_OpenFileDialog.FileName);
            }

            return dialogResult;
        }

        // ファイルを開くダイアログ表示の後始末をする
        public void Dispose() {
            // The null check makes repeated calls harmless.
            if (m_OpenFileDialog != null) {
                m_OpenFileDialog.Dispose();
                m_OpenFileDialog = null;
            }
        }
    }
}

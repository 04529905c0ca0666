/*
 * Keeps one configured save dialog for MIDI files and shows it with a default name taken from a
 * document caption or an arrangement item. After each OK, the chosen folder becomes the next
 * initial folder, so repeated saves start where the last one ended. The owner calls Dispose when
 * done. After that, no other member may be used, because the inner dialog is then null.
 */
using System;
using System.IO;
using System.Windows.Forms;
using MidiPlayerParentFormClassLibrary;

namespace SaveSmfDialogClassLibrary {
    public class SaveSmfDialog {
        private SaveFileDialog m_SaveFileDialog = null;

        // コンストラクタ
        public SaveSmfDialog() {
            // SaveFileDialogクラスのインスタンスを作成
            m_SaveFileDialog = new SaveFileDialog();

            m_SaveFileDialog.Title = "MIDI ファイルを保存";                                      // タイトル
            m_SaveFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);   // 初期フォルダ
            m_SaveFileDialog.FileName = string.Empty;                                            // デフォルトのファイル名
            m_SaveFileDialog.Filter = "MIDI ファイル (*.mid)|*.mid";
            m_SaveFileDialog.DefaultExt = "mid";                                                // デフォルト拡張子
            m_SaveFileDialog.FilterIndex = 1;                                                   // デフォルトフィルタ…MIDI ファイル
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

        // ダイアログボックスの表示 ( MIDI ファイルを作成する文書のキャプションをデフォルトのファイル名にする )
        public DialogResult ShowDialog(IWin32Window owner, Form form) {
            // キャプションの末尾の "*" は変更済みの印
            return ShowDialog(owner, Path.GetFileNameWithoutExtension(form.Text.TrimEnd('*')));
        }

        // ダイアログボックスの表示 ( 保存済みのアレンジデータはそのファイル名、未保存はタイトルをデフォルトのファイル名にする )
        public DialogResult ShowDialog(IWin32Window owner, AccompListViewItem accompListViewItem) {
            // A saved item offers its stored SMF name without the extension, so "song.mid" gives
            // "song". An unsaved item offers its title.
            return ShowDialog(owner, accompListViewItem.IsSmfSaved ? Path.GetFileNameWithoutExtension(accompListViewItem.SmfName) : accompListViewItem.Title);
        }

        /// <summary>
        /// Both public overloads pass a bare name here, so the default name is applied just before
        /// the dialog is shown. For a caption like "Song.txt*", the form overload passes "Song"
        /// after trimming the modified mark and the extension.
        /// </summary>
        private DialogResult ShowDialog(IWin32Window owner, string strFileName) {
            m_SaveFileDialog.FileName = strFileName;

            // ダイアログボックスを表示する
            DialogResult dialogResult = m_SaveFileDialog.ShowDialog(owner);

            // OKボタンがクリックされたとき
            if (dialogResult == DialogResult.OK) {
                // ディレクトリ名の取得
                m_SaveFileDialog.InitialDirectory = Path.GetDirectoryName(m_SaveFileDialog.FileName);
            }

            // The dialog result is returned unchanged. On Cancel, InitialDirectory keeps its
            // previous folder.
            return dialogResult;
        }

        // ファイルを保存するダイアログ表示の後始末をする
        public void Dispose() {
            // The field is cleared after the first call, so later Dispose calls do nothing.
            if (m_SaveFileDialog != null) {
                m_SaveFileDialog.Dispose();
                m_SaveFileDialog = null;
            }
        }
    }
}

using System.Windows.Forms;

namespace StandardClassLibrary
{
    /// <summary>
    /// テキストボックスの入力カーソル位置に関するユーティリティ
    /// </summary>
    public static class TextBoxInfo
    {
        /// <summary>
        /// 選択範囲における最後の文字の位置を取得します。
        /// </summary>
        /// <param name="textBox">(I/ )対象のテキストボックス</param>
        /// <returns>最後の選択文字の位置 (選択文字がない場合は入力カーソル位置 - 1)</returns>
        public static int GetSelectionEnd(TextBoxBase textBox)
        {
            return textBox.SelectionStart + textBox.SelectionLength - 1;
        }

        /// <summary>
        /// 指定した文字位置の、0 から始まる行番号と列番号を求めます。
        /// </summary>
        /// <param name="textBox">(I/ )対象のテキストボックス</param>
        /// <param name="nIndex">(I/ )文字位置</param>
        /// <param name="nLineNo">( /O)行番号</param>
        /// <param name="nColumn">( /O)列番号</param>
        public static void GetCurrentPosition(TextBoxBase textBox, int nIndex, out int nLineNo, out int nColumn)
        {
            nLineNo = textBox.GetLineFromCharIndex(nIndex);
            nColumn = nIndex - textBox.GetFirstCharIndexFromLine(nLineNo);
        }

        /// <summary>
        /// 入力カーソル位置の、0 から始まる行番号と列番号を求めます。
        /// </summary>
        /// <param name="textBox">(I/ )対象のテキストボックス</param>
        /// <param name="nLineNo">( /O)行番号</param>
        /// <param name="nColumn">( /O)列番号</param>
        public static void GetCurrentPosition(TextBoxBase textBox, out int nLineNo, out int nColumn)
        {
            GetCurrentPosition(textBox, textBox.SelectionStart, out nLineNo, out nColumn);
        }
    }
}

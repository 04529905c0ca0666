using System;
using System.Windows.Forms;

namespace FileHistoryClassLibrary
{
    /// <summary>
    /// 日付最新ファイルアイテムをクリックした時に起動するメソッド
    /// </summary>
    public delegate void MenuItemFileUsedRecenlyClickMethod(object sender, EventArgs e);
}

using System.Reflection;
using System.Windows.Forms;

namespace ChordRichTextBoxClassLibrary
{
    /// <summary>
    /// Mono の RichTextBox は、行末の改行を含む選択の SelectionLength を 1 多く返します
    /// (行の文字列に含まれる改行を、Document.SelectionLength が crlf_size でもう一度数えるため)。
    /// 単語を 1 文字ずつ広げて選択する処理が行末で正しく止まるよう、その数え足しを 0 にします。
    /// Windows (.NET Framework) の RichTextBox には該当するフィールドがなく、何もしません。
    /// </summary>
    internal static class MonoRichTextBox
    {
        public static void CountLineEndOnce(RichTextBox richTextBox)
        {
            const BindingFlags Instance = BindingFlags.NonPublic | BindingFlags.Instance;
            FieldInfo documentField = typeof(TextBoxBase).GetField("document", Instance);
            object document = documentField == null ? null : documentField.GetValue(richTextBox);
            FieldInfo crlfSizeField = document == null ? null : document.GetType().GetField("crlf_size", Instance);
            if (crlfSizeField != null) crlfSizeField.SetValue(document, 0);
        }
    }
}

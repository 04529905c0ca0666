/*
 * Combo box with an integer Value. Reading it parses the text. Setting it selects the first item
 * whose ItemObject value matches, or otherwise writes the number as text.
 */
using System.Windows.Forms;

using ItemObjectClassLibrary;
using StandardClassLibrary;

namespace NumericComboBoxClassLibrary
{
    /// <summary>
    /// 数値を選択・入力するコンボボックス
    /// </summary>
    public class NumericComboBox : ComboBox
    {
        public NumericComboBox()
            : base()
        {
        }

        /// <summary>
        /// 数値（プロパティ）
        /// 設定時は、同じ数値のアイテムを選択し、ない場合はテキストに設定する
        /// </summary>
        public int Value
        {
            get
            {
                // Text that does not parse gives 0 through Parse.Int32Parse, so an empty box reads
                // as 0.
                return Parse.Int32Parse(Text);
            }
            set
            {
                for (int nIndex = 0; nIndex < Items.Count; nIndex++)
                {
                    // Every item must be an ItemObject, because any other item type makes this
                    // cast throw.
                    if (((ItemObject)Items[nIndex]).Value == value)
                    {
                        SelectedIndex = nIndex;
                        return;
                    }
                }
                Text = value.ToString();
            }
        }
    }
}

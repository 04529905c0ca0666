/*
 * A drop-down list limited to the MiddleC enum values, one item per value with the value kept in
 * its Tag; the property reads that Tag from the selected item and selects by text.
 */
using System;
using System.Windows.Forms;

using ItemObjectClassLibrary;

namespace MiddleCComboBoxClassLibrary
{
    /// <summary>
    /// 参照システム
    /// </summary>
    public class MiddleCComboBox : ComboBox
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MiddleCComboBox()
            : base()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
            foreach (MiddleC value in System.Enum.GetValues(typeof(MiddleC)))
            {
                Items.Add(new ItemObject(value.ToString(), value));
            }
            // Selects the second value in enum order, so the getter has an item to cast from the
            // start.
            SelectedIndex = 1;
        }

        /// <summary>
        /// ミドルCの参照システム（プロパティ）
        /// </summary>
        public MiddleC MiddleC
        {
            get
            {
                return (MiddleC)((ItemObject)SelectedItem).Tag;
            }
            set
            {
                // Selection works through the text, so it needs an item whose text equals
                // value.ToString().
                Text = value.ToString();
            }
        }
    }
}

/*
 * A fixed drop-down list with one entry per TimeBase member, showing its integer value and keeping
 * the enum member in the item's tag.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using NumericComboBoxClassLibrary;
using ItemObjectClassLibrary;

namespace DeltaTimeComboBoxClassLibrary
{
	/// <summary>
	/// TimeBaseComboBox クラスの概要の説明です。
	/// </summary>
	public class TimeBaseComboBox : NumericComboBox
	{
		public TimeBaseComboBox() : base()
		{
            this.DropDownStyle = ComboBoxStyle.DropDownList;

            foreach ( TimeBase timeBase in Enum.GetValues( typeof( TimeBase ) ) )
            {
                this.Items.Add( new ItemObject( ( (int)timeBase ).ToString(), (int)timeBase, timeBase ) );
            }
            // Index 7 needs at least eight TimeBase members, otherwise this throws.
            this.SelectedIndex = 7; // 1920
        }
        public TimeBase TimeBase
        {
            get
            {
                // Depends on an item being selected; with no selection, SelectedItem is null and
                // the cast fails.
                return ( (TimeBase)((ItemObject)this.SelectedItem).Tag );
            }
            set
            {
                // Selection is made by numeric value through the base class, not by index.
                this.Value = (int)value;
            }
        }
    }
}

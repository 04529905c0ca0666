/*
 * Offers a combo box of two MusicalTime choices that defaults to QuadrupleTime and returns the
 * selected value.
 */
using System.Windows.Forms;
using ItemObjectClassLibrary;
using AccompClassLibrary;

namespace MusicalTimeComboBoxClassLibrary
{
    public class MusicalTimeComboBox: ComboBox
    {
        public MusicalTimeComboBox()
        {
            // DropDownList stops typed text, so a selection can only come from the two items.
            DropDownStyle = ComboBoxStyle.DropDownList;
            Items.Add(new ItemObject("三拍子"    , MusicalTime.TripleTime    ));
            Items.Add(new ItemObject("二拍子/四拍子", MusicalTime.QuadrupleTime));
            SelectedIndex = 1;
        }
        public MusicalTime MusicalTime
        {
            // Unboxes the selected item's Tag. With no selection SelectedItem is null and this
            // throws NullReferenceException.
            get { return (MusicalTime)(((ItemObject)SelectedItem).Tag); }
        }
    }
}

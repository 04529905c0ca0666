/*
 * Hosts an ArrangeStyleComboBox as an item on tool strips and status strips. Each property casts
 * the hosted Control back to ArrangeStyleComboBox and reads or writes the same member on it, so
 * the host keeps no state of its own. The inner box's SelectedIndexChanged is hooked when the host
 * subscribes to its control's events and unhooked when it unsubscribes. Each firing is re-raised
 * as this item's own SelectedIndexChanged.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using ArrangeStyleComboBoxClassLibrary;


namespace ToolStripArrangeStyleComboBoxClassLibrary
{
    /// <summary>
    /// Makes the designer offer this item only on ToolStrip and StatusStrip surfaces.
    /// </summary>
    [ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.ToolStrip | ToolStripItemDesignerAvailability.StatusStrip)]
    public class ToolStripArrangeStyleComboBox:ToolStripControlHost 
    { 
        /// <summary>
        /// The host is built around a new ArrangeStyleComboBox, and every cast of Control below
        /// relies on Control still being that box.
        /// </summary>
        public ToolStripArrangeStyleComboBox():
            base(new ArrangeStyleComboBox())
        {
        }
        public AutoCompleteStringCollection AutoCompleteCustomSource
        {
            get
            {
                return ((ArrangeStyleComboBox)Control).AutoCompleteCustomSource;
            }
            set
            {
                ((ArrangeStyleComboBox)Control).AutoCompleteCustomSource = value;
            }
        }
        public AutoCompleteMode AutoCompleteMode
        {
            get
            {
                return ((ArrangeStyleComboBox)Control).AutoCompleteMode;
            }
            set
            {
                ((ArrangeStyleComboBox)Control).AutoCompleteMode = value;
            }
        }
        public AutoCompleteSource AutoCompleteSource
        {
            get
            {
                return ((ArrangeStyleComboBox)Control).AutoCompleteSource;
            }
            set
            {
                ((ArrangeStyleComboBox)Control).AutoCompleteSource = value;
            }
        }
        public int DropDownHeight
        {
            get
            {
                return ((ArrangeStyleComboBox)Control).DropDownHeight;
            }
            set
            {
                ((ArrangeStyleComboBox)Control).DropDownHeight = value;
            }
        }
        public int DropDownWidth
        {
            get
            {
                return ((ArrangeStyleComboBox)Control).DropDownWidth;
            }
            set
            {
                ((ArrangeStyleComboBox)Control).DropDownWidth = value;
            }
        }
        public ComboBoxStyle DropDownStyle
        {
            get
            {
                return ((ArrangeStyleComboBox)Control).DropDownStyle;
            }
            set
            {
                ((ArrangeStyleComboBox)Control).DropDownStyle = value;
            }
        }
        public FlatStyle FlatStyle
        {
            get
            {
                return ((ArrangeStyleComboBox)Control).FlatStyle;
            }
            set
            {
                ((ArrangeStyleComboBox)Control).FlatStyle = value;
            }
        }
        /// <summary>
        /// Returns the inner box's own collection, so items added through this property appear in
        /// the hosted combo box.
        /// </summary>
        public ComboBox.ObjectCollection Items
         { 
            get
            {
                return ((ArrangeStyleComboBox)Control).Items;
           }
        }
        public int SelectedIndex
        {
            get
            {
                return ((ArrangeStyleComboBox)Control).SelectedIndex;
            }
            set
            {
                ((ArrangeStyleComboBox)Control).SelectedIndex = value;
            }
        }
        /// <summary>
        /// Setting an object that is not in Items leaves the inner ComboBox to decide the result,
        /// as for any ComboBox.
        /// </summary>
        public Object SelectedItem
        {
            get
            {
                return ((ArrangeStyleComboBox)Control).SelectedItem;
            }
            set
            {
                ((ArrangeStyleComboBox)Control).SelectedItem = value;
            }
        }
        public bool Sorted
        {
            get
            {
                return ((ArrangeStyleComboBox)Control).Sorted;
            }
            set
            {
                ((ArrangeStyleComboBox)Control).Sorted = value;
            }
        }
        public AccompClassLibrary.AccompChordItem AccompChordItemCreator
        {
            get
            {
                return ((ArrangeStyleComboBox)Control).AccompChordItemCreator;
            }
        }
        /// <summary>
        /// Raised with this item as sender rather than the inner combo box, so handlers attached to
        /// the tool strip item receive the item.
        /// </summary>
        public event EventHandler SelectedIndexChanged;

        /// <summary>
        /// ToolStripControlHost calls this for the hosted control. The handler added here is what
        /// makes SelectedIndexChanged on this item fire at all.
        /// </summary>
        protected override void OnSubscribeControlEvents(Control control) 
        {
            base.OnSubscribeControlEvents(control);
            ((ComboBox)control).SelectedIndexChanged += new EventHandler(ComboBox_OnSelectedIndexChanged);
        }
        /// <summary>
        /// Removing with a new delegate still detaches the handler, because delegates compare equal
        /// when their target and method match.
        /// </summary>
        protected override void OnUnsubscribeControlEvents(Control control) 
        {
            base.OnUnsubscribeControlEvents(control);
            ((ComboBox)control).SelectedIndexChanged -= new EventHandler(ComboBox_OnSelectedIndexChanged);
        }
        private void ComboBox_OnSelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The null check skips raising when nobody has subscribed. The inner box's EventArgs
            // are passed on unchanged.
            if (this.SelectedIndexChanged != null)
            {
                this.SelectedIndexChanged(this, e);
            }
        }
    }
}

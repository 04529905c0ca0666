/*
 * Hosts a TimeBaseComboBox, taken from the DeltaTimeComboBoxClassLibrary namespace, as a ToolStrip
 * or StatusStrip item. Each property, including Value and TimeBase, casts Control to that combo
 * and passes the get or set through, so the item itself holds no state. The combo's
 * SelectedIndexChanged is hooked in OnSubscribeControlEvents, re-raised from this item, and
 * unhooked in OnUnsubscribeControlEvents when the host releases the control.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using DeltaTimeComboBoxClassLibrary;

namespace ToolStripTimeBaseComboBoxClassLibrary {
  /// <summary>
  /// The designer offers this item only on ToolStrip and StatusStrip.
  /// </summary>
  [ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.ToolStrip | ToolStripItemDesignerAvailability.StatusStrip)]
  public class ToolStripTimeBaseComboBox : ToolStripControlHost {

    /// <summary>
    /// Construct an object.
    /// </summary>
    public ToolStripTimeBaseComboBox()
      : base(new TimeBaseComboBox()) {
      return;
    }

    public new AutoCompleteStringCollection AutoCompleteCustomSource {
      get {
        // The cast holds because Control is the TimeBaseComboBox created in the constructor.
        return ((TimeBaseComboBox)(this.Control)).AutoCompleteCustomSource;
      }
      set {
        ((TimeBaseComboBox)(this.Control)).AutoCompleteCustomSource = value;
      }
    }

    public new AutoCompleteMode AutoCompleteMode {
      get {
        return ((TimeBaseComboBox)(this.Control)).AutoCompleteMode;
      }
      set {
        ((TimeBaseComboBox)(this.Control)).AutoCompleteMode = value;
      }
    }

    public new AutoCompleteSource AutoCompleteSource {
      get {
        return ((TimeBaseComboBox)(this.Control)).AutoCompleteSource;
      }
      set {
        ((TimeBaseComboBox)(this.Control)).AutoCompleteSource = value;
      }
    }

    public new int DropDownHeight {
      get {
        return ((TimeBaseComboBox)(this.Control)).DropDownHeight;
      }
      set {
        ((TimeBaseComboBox)(this.Control)).DropDownHeight = value;
      }
    }

    public new int DropDownWidth {
      get {
        return ((TimeBaseComboBox)(this.Control)).DropDownWidth;
      }
      set {
        ((TimeBaseComboBox)(this.Control)).DropDownWidth = value;
      }
    }

    public new ComboBoxStyle DropDownStyle {
      get {
        return ((TimeBaseComboBox)(this.Control)).DropDownStyle;
      }
      set {
        ((TimeBaseComboBox)(this.Control)).DropDownStyle = value;
      }
    }

    public new FlatStyle FlatStyle {
      get {
        return ((TimeBaseComboBox)(this.Control)).FlatStyle;
      }
      set {
        ((TimeBaseComboBox)(this.Control)).FlatStyle = value;
      }
    }

    public new ComboBox.ObjectCollection Items {
      get {
        // Getter only: callers edit the hosted combo's collection in place rather than replacing
        // it.
        return ((TimeBaseComboBox)(this.Control)).Items;
      }
    }

    public new int SelectedIndex {
      get {
        return ((TimeBaseComboBox)(this.Control)).SelectedIndex;
      }
      // The index is passed through unchecked. Any resulting SelectedIndexChanged from the hosted
      // combo reaches this item's subscribers through the handler below.
      set {
        ((TimeBaseComboBox)(this.Control)).SelectedIndex = value;
      }
    }

    public new object SelectedItem {
      get {
        return ((TimeBaseComboBox)(this.Control)).SelectedItem;
      }
      set {
        ((TimeBaseComboBox)(this.Control)).SelectedItem = value;
      }
    }

    public new bool Sorted {
      get {
        return ((TimeBaseComboBox)(this.Control)).Sorted;
      }
      set {
        ((TimeBaseComboBox)(this.Control)).Sorted = value;
      }
    }

    public int Value {
      get {
        // Value and TimeBase each read the hosted combo on every call; this item keeps no copy of
        // either.
        return ((TimeBaseComboBox)(this.Control)).Value;
      }
      set {
        ((TimeBaseComboBox)(this.Control)).Value = value;
      }
    }

    public TimeBase TimeBase {
      get {
        return ((TimeBaseComboBox)(this.Control)).TimeBase;
      }
      set {
        ((TimeBaseComboBox)(this.Control)).TimeBase = value;
      }
    }

    public event EventHandler SelectedIndexChanged;

    protected override void OnSubscribeControlEvents(Control control) {
      // Keep the base call first so standard events still flow. The ComboBox cast requires the
      // hosted control to derive from ComboBox.
      base.OnSubscribeControlEvents(control);

      // Add the event
      ((ComboBox)control).SelectedIndexChanged += new EventHandler(ComboBox_OnSelectedIndexChanged);
    }

    protected override void OnUnsubscribeControlEvents(Control control) {
      // The fresh delegate matches the subscribed one because both wrap the same method on this
      // instance, so the handler is removed.
      base.OnUnsubscribeControlEvents(control);

      // Remove the event
      ((ComboBox)control).SelectedIndexChanged -= new System.EventHandler(ComboBox_OnSelectedIndexChanged);
    }

    // event handler for the control
    private void ComboBox_OnSelectedIndexChanged(object sender, System.EventArgs e) {
      // Raise an event so that the parent control can handle the SelectedIndexChanged event from the ComboBox.
      if(SelectedIndexChanged != null) {
        // The event is re-raised with this item as sender and the original EventArgs; nothing
        // happens without subscribers.
        SelectedIndexChanged(this, e);
      }
    }
  }
}

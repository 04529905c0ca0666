/*
 * Hosts a DeltaTimeComboBox as a ToolStrip or StatusStrip item. The constructor creates the combo.
 * Each property casts Control back to it and reads or writes the matching property, and the
 * combo's SelectedIndexChanged is re-raised from this item. ToolStripControlHost calls
 * OnSubscribeControlEvents when the control is hosted and OnUnsubscribeControlEvents when it is
 * released, so the forwarding handler is attached only while the combo is hosted.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using DeltaTimeComboBoxClassLibrary;

namespace ToolStripDeltaTimeComboBoxClassLibrary {
  /// <summary>
  /// The designer offers this item for ToolStrip and StatusStrip only, not for menus.
  /// </summary>
  [ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.ToolStrip | ToolStripItemDesignerAvailability.StatusStrip)]
  public class ToolStripDeltaTimeComboBox : ToolStripControlHost {

    /// <summary>
    /// Construct an object.
    /// </summary>
    public ToolStripDeltaTimeComboBox()
      : base(new DeltaTimeComboBox()) {
      return;
    }

    public new AutoCompleteStringCollection AutoCompleteCustomSource {
      get {
        // The cast cannot fail because Control is the DeltaTimeComboBox handed to the base
        // constructor, and this class never replaces it.
        return ((DeltaTimeComboBox)(this.Control)).AutoCompleteCustomSource;
      }
      set {
        ((DeltaTimeComboBox)(this.Control)).AutoCompleteCustomSource = value;
      }
    }

    public new AutoCompleteMode AutoCompleteMode {
      get {
        return ((DeltaTimeComboBox)(this.Control)).AutoCompleteMode;
      }
      set {
        ((DeltaTimeComboBox)(this.Control)).AutoCompleteMode = value;
      }
    }

    public new AutoCompleteSource AutoCompleteSource {
      get {
        return ((DeltaTimeComboBox)(this.Control)).AutoCompleteSource;
      }
      set {
        ((DeltaTimeComboBox)(this.Control)).AutoCompleteSource = value;
      }
    }

    public new int DropDownHeight {
      get {
        return ((DeltaTimeComboBox)(this.Control)).DropDownHeight;
      }
      set {
        ((DeltaTimeComboBox)(this.Control)).DropDownHeight = value;
      }
    }

    public new int DropDownWidth {
      get {
        return ((DeltaTimeComboBox)(this.Control)).DropDownWidth;
      }
      set {
        ((DeltaTimeComboBox)(this.Control)).DropDownWidth = value;
      }
    }

    public new ComboBoxStyle DropDownStyle {
      get {
        return ((DeltaTimeComboBox)(this.Control)).DropDownStyle;
      }
      set {
        ((DeltaTimeComboBox)(this.Control)).DropDownStyle = value;
      }
    }

    public new FlatStyle FlatStyle {
      get {
        return ((DeltaTimeComboBox)(this.Control)).FlatStyle;
      }
      set {
        ((DeltaTimeComboBox)(this.Control)).FlatStyle = value;
      }
    }

    public new ComboBox.ObjectCollection Items {
      get {
        // There is no setter because the hosted combo's own collection is returned; adding or
        // removing entries through it edits the drop-down list in place.
        return ((DeltaTimeComboBox)(this.Control)).Items;
      }
    }

    public new int SelectedIndex {
      get {
        return ((DeltaTimeComboBox)(this.Control)).SelectedIndex;
      }
      // The index is forwarded with no range check here; any index validation, and the resulting
      // SelectedIndexChanged, come from the hosted combo.
      set {
        ((DeltaTimeComboBox)(this.Control)).SelectedIndex = value;
      }
    }

    public new object SelectedItem {
      get {
        return ((DeltaTimeComboBox)(this.Control)).SelectedItem;
      }
      set {
        ((DeltaTimeComboBox)(this.Control)).SelectedItem = value;
      }
    }

    public new bool Sorted {
      get {
        return ((DeltaTimeComboBox)(this.Control)).Sorted;
      }
      set {
        ((DeltaTimeComboBox)(this.Control)).Sorted = value;
      }
    }

    public int Value {
      get {
        return ((DeltaTimeComboBox)(this.Control)).Value;
      }
      set {
        ((DeltaTimeComboBox)(this.Control)).Value = value;
      }
    }

    public TimeBase TimeBase {
      get {
        return ((DeltaTimeComboBox)(this.Control)).TimeBase;
      }
      set {
        ((DeltaTimeComboBox)(this.Control)).TimeBase = value;
      }
    }

    public event EventHandler SelectedIndexChanged;

    protected override void OnSubscribeControlEvents(Control control) {
      // Calling the base first keeps the host's standard event forwarding. The ComboBox cast
      // requires the hosted control to derive from ComboBox, or it throws InvalidCastException.
      base.OnSubscribeControlEvents(control);

      // Add the event
      ((ComboBox)control).SelectedIndexChanged += new EventHandler(ComboBox_OnSelectedIndexChanged);
    }

    protected override void OnUnsubscribeControlEvents(Control control) {
      // A new delegate still removes the earlier one, since delegates are equal when they wrap the
      // same method on the same instance.
      base.OnUnsubscribeControlEvents(control);

      // Remove the event
      ((ComboBox)control).SelectedIndexChanged -= new System.EventHandler(ComboBox_OnSelectedIndexChanged);
    }

    // event handler for the control
    private void ComboBox_OnSelectedIndexChanged(object sender, System.EventArgs e) {
      // Raise an event so that the parent control can handle the SelectedIndexChanged event from the ComboBox.
      if(SelectedIndexChanged != null) {
        // The sender is this item rather than the inner combo, so handlers get the ToolStrip item;
        // the EventArgs pass through unchanged.
        SelectedIndexChanged(this, e);
      }
    }
  }
}

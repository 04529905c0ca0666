/*
 * Hosts a NumericComboBox as a ToolStrip or StatusStrip item, exposing its int Value and the
 * standard combo properties by casting Control and delegating each get or set. No state lives in
 * this class, so every read reflects the hosted combo. When ToolStripControlHost subscribes the
 * control's events, the combo's SelectedIndexChanged is hooked and re-raised with this item as
 * sender; unsubscribing removes the hook.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using NumericComboBoxClassLibrary;

namespace ToolStripNumericComboBoxClassLibrary {
  /// <summary>
  /// Limits designer availability to ToolStrip and StatusStrip.
  /// </summary>
  [ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.ToolStrip | ToolStripItemDesignerAvailability.StatusStrip)]
  public class ToolStripNumericComboBox : ToolStripControlHost {

    /// <summary>
    /// Construct an object.
    /// </summary>
    public ToolStripNumericComboBox()
      : base(new NumericComboBox()) {
      return;
    }

    /// <summary>
    /// Value.
    /// </summary>
    public int Value {
      get {
        // The int is whatever the hosted combo reports; any parsing or range handling happens
        // inside NumericComboBox, not here.
        return ((NumericComboBox)(this.Control)).Value;
      }
      // The assignment is forwarded unchanged, with no check in this class.
      set {
        ((NumericComboBox)(this.Control)).Value = value;
      }
    }

    public new AutoCompleteStringCollection AutoCompleteCustomSource {
      get {
        return ((NumericComboBox)(this.Control)).AutoCompleteCustomSource;
      }
      set {
        ((NumericComboBox)(this.Control)).AutoCompleteCustomSource = value;
      }
    }

    public new AutoCompleteMode AutoCompleteMode {
      get {
        return ((NumericComboBox)(this.Control)).AutoCompleteMode;
      }
      set {
        ((NumericComboBox)(this.Control)).AutoCompleteMode = value;
      }
    }

    public new AutoCompleteSource AutoCompleteSource {
      get {
        return ((NumericComboBox)(this.Control)).AutoCompleteSource;
      }
      set {
        ((NumericComboBox)(this.Control)).AutoCompleteSource = value;
      }
    }

    public new int DropDownHeight {
      get {
        return ((NumericComboBox)(this.Control)).DropDownHeight;
      }
      set {
        ((NumericComboBox)(this.Control)).DropDownHeight = value;
      }
    }

    public new int DropDownWidth {
      get {
        return ((NumericComboBox)(this.Control)).DropDownWidth;
      }
      set {
        ((NumericComboBox)(this.Control)).DropDownWidth = value;
      }
    }

    public new ComboBoxStyle DropDownStyle {
      get {
        return ((NumericComboBox)(this.Control)).DropDownStyle;
      }
      set {
        ((NumericComboBox)(this.Control)).DropDownStyle = value;
      }
    }

    public new FlatStyle FlatStyle {
      get {
        return ((NumericComboBox)(this.Control)).FlatStyle;
      }
      set {
        ((NumericComboBox)(this.Control)).FlatStyle = value;
      }
    }

    public new ComboBox.ObjectCollection Items {
      get {
        // Exposes the hosted combo's own collection; edits through it change the drop-down entries
        // directly.
        return ((NumericComboBox)(this.Control)).Items;
      }
    }

    public new int SelectedIndex {
      get {
        return ((NumericComboBox)(this.Control)).SelectedIndex;
      }
      // There is no range check here; the hosted combo receives the index as given.
      set {
        ((NumericComboBox)(this.Control)).SelectedIndex = value;
      }
    }

    public new object SelectedItem {
      get {
        return ((NumericComboBox)(this.Control)).SelectedItem;
      }
      set {
        ((NumericComboBox)(this.Control)).SelectedItem = value;
      }
    }

    public new bool Sorted {
      get {
        return ((NumericComboBox)(this.Control)).Sorted;
      }
      set {
        ((NumericComboBox)(this.Control)).Sorted = value;
      }
    }

    public event EventHandler SelectedIndexChanged;

    protected override void OnSubscribeControlEvents(Control control) {
      // Keep the base call so other control events are still forwarded. The cast needs the hosted
      // control to be a ComboBox.
      base.OnSubscribeControlEvents(control);

      // Add the event
      ((ComboBox)control).SelectedIndexChanged += new EventHandler(ComboBox_OnSelectedIndexChanged);
    }

    protected override void OnUnsubscribeControlEvents(Control control) {
      // Delegate equality on target and method lets this new delegate remove the one added at
      // subscribe time.
      base.OnUnsubscribeControlEvents(control);

      // Remove the event
      ((ComboBox)control).SelectedIndexChanged -= new System.EventHandler(ComboBox_OnSelectedIndexChanged);
    }

    // event handler for the control
    private void ComboBox_OnSelectedIndexChanged(object sender, System.EventArgs e) {
      // Raise an event so that the parent control can handle the SelectedIndexChanged event from the ComboBox.
      if(SelectedIndexChanged != null) {
        // Handlers attached to this item receive the item as sender; with none attached, nothing
        // is raised.
        SelectedIndexChanged(this, e);
      }
    }
  }
}

/*
 * Puts a MusicalTimeComboBox on a ToolStrip or StatusStrip by hosting it and passing the combo
 * properties straight through with a cast of Control. MusicalTime is exposed with a getter only,
 * so this item offers no way to assign it directly. Selection changes in the combo surface as this
 * item's SelectedIndexChanged, wired in OnSubscribeControlEvents and unwired in
 * OnUnsubscribeControlEvents.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using MusicalTimeComboBoxClassLibrary;
using AccompClassLibrary;

namespace ToolStripMusicalTimeComboBoxClassLibrary {
  /// <summary>
  /// The designer can offer this item on ToolStrip and StatusStrip.
  /// </summary>
  [ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.ToolStrip | ToolStripItemDesignerAvailability.StatusStrip)]
  public class ToolStripMusicalTimeComboBox : ToolStripControlHost {

    /// <summary>
    /// Construct an object.
    /// </summary>
    public ToolStripMusicalTimeComboBox()
      : base(new MusicalTimeComboBox()) {
      return;
    }

    public new AutoCompleteStringCollection AutoCompleteCustomSource {
      get {
        // Every accessor depends on Control still being the MusicalTimeComboBox created in the
        // constructor.
        return ((MusicalTimeComboBox)(this.Control)).AutoCompleteCustomSource;
      }
      set {
        ((MusicalTimeComboBox)(this.Control)).AutoCompleteCustomSource = value;
      }
    }

    public new AutoCompleteMode AutoCompleteMode {
      get {
        return ((MusicalTimeComboBox)(this.Control)).AutoCompleteMode;
      }
      set {
        ((MusicalTimeComboBox)(this.Control)).AutoCompleteMode = value;
      }
    }

    public new AutoCompleteSource AutoCompleteSource {
      get {
        return ((MusicalTimeComboBox)(this.Control)).AutoCompleteSource;
      }
      set {
        ((MusicalTimeComboBox)(this.Control)).AutoCompleteSource = value;
      }
    }

    public new int DropDownHeight {
      get {
        return ((MusicalTimeComboBox)(this.Control)).DropDownHeight;
      }
      set {
        ((MusicalTimeComboBox)(this.Control)).DropDownHeight = value;
      }
    }

    public new int DropDownWidth {
      get {
        return ((MusicalTimeComboBox)(this.Control)).DropDownWidth;
      }
      set {
        ((MusicalTimeComboBox)(this.Control)).DropDownWidth = value;
      }
    }

    public new ComboBoxStyle DropDownStyle {
      get {
        return ((MusicalTimeComboBox)(this.Control)).DropDownStyle;
      }
      set {
        ((MusicalTimeComboBox)(this.Control)).DropDownStyle = value;
      }
    }

    public new FlatStyle FlatStyle {
      get {
        return ((MusicalTimeComboBox)(this.Control)).FlatStyle;
      }
      set {
        ((MusicalTimeComboBox)(this.Control)).FlatStyle = value;
      }
    }

    public new ComboBox.ObjectCollection Items {
      get {
        // There is no setter: the returned collection belongs to the hosted combo and is changed
        // in place.
        return ((MusicalTimeComboBox)(this.Control)).Items;
      }
    }

    public new int SelectedIndex {
      get {
        return ((MusicalTimeComboBox)(this.Control)).SelectedIndex;
      }
      // The value goes to the hosted combo unchecked, so the combo's own handling of the index,
      // and any event it raises, apply here too.
      set {
        ((MusicalTimeComboBox)(this.Control)).SelectedIndex = value;
      }
    }

    public new object SelectedItem {
      get {
        return ((MusicalTimeComboBox)(this.Control)).SelectedItem;
      }
      set {
        ((MusicalTimeComboBox)(this.Control)).SelectedItem = value;
      }
    }

    public new bool Sorted {
      get {
        return ((MusicalTimeComboBox)(this.Control)).Sorted;
      }
      set {
        ((MusicalTimeComboBox)(this.Control)).Sorted = value;
      }
    }

    public MusicalTime MusicalTime {
      get {
        // Reads the hosted combo's value on every call; nothing is cached in this item.
        return ((MusicalTimeComboBox)(this.Control)).MusicalTime;
      }
    }

    public event EventHandler SelectedIndexChanged;

    protected override void OnSubscribeControlEvents(Control control) {
      // The base call comes first, then the extra hook. The ComboBox cast throws if the hosted
      // control does not derive from ComboBox.
      base.OnSubscribeControlEvents(control);

      // Add the event
      ((ComboBox)control).SelectedIndexChanged += new EventHandler(ComboBox_OnSelectedIndexChanged);
    }

    protected override void OnUnsubscribeControlEvents(Control control) {
      // Unhooking with a fresh delegate matches the one added earlier, because both wrap the same
      // method on this instance.
      base.OnUnsubscribeControlEvents(control);

      // Remove the event
      ((ComboBox)control).SelectedIndexChanged -= new System.EventHandler(ComboBox_OnSelectedIndexChanged);
    }

    // event handler for the control
    private void ComboBox_OnSelectedIndexChanged(object sender, System.EventArgs e) {
      // Raise an event so that the parent control can handle the SelectedIndexChanged event from the ComboBox.
      if(SelectedIndexChanged != null) {
        // The item, not the inner combo, is the sender, and the combo's EventArgs are reused.
        SelectedIndexChanged(this, e);
      }
    }
  }
}

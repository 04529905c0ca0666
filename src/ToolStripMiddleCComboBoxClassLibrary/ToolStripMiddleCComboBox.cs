/*
 * Wraps a MiddleCComboBox so it can sit on a ToolStrip or StatusStrip. The properties hold no
 * state of their own: each one casts Control to MiddleCComboBox and delegates the get or set. The
 * combo's SelectedIndexChanged is hooked when ToolStripControlHost subscribes control events and
 * unhooked when it unsubscribes, and each firing is re-raised from this item.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using MiddleCComboBoxClassLibrary;

namespace ToolStripMiddleCComboBoxClassLibrary {
  /// <summary>
  /// Designer availability is limited to ToolStrip and StatusStrip.
  /// </summary>
  [ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.ToolStrip | ToolStripItemDesignerAvailability.StatusStrip)]
  public class ToolStripMiddleCComboBox : ToolStripControlHost {

    /// <summary>
    /// Construct an object.
    /// </summary>
    public ToolStripMiddleCComboBox()
      : base(new MiddleCComboBox()) {
      return;
    }

    public new AutoCompleteStringCollection AutoCompleteCustomSource {
      get {
        // Every accessor relies on Control being the MiddleCComboBox passed to the base
        // constructor; a control of any other type would make the cast throw.
        return ((MiddleCComboBox)(this.Control)).AutoCompleteCustomSource;
      }
      set {
        ((MiddleCComboBox)(this.Control)).AutoCompleteCustomSource = value;
      }
    }

    public new AutoCompleteMode AutoCompleteMode {
      get {
        return ((MiddleCComboBox)(this.Control)).AutoCompleteMode;
      }
      set {
        ((MiddleCComboBox)(this.Control)).AutoCompleteMode = value;
      }
    }

    public new AutoCompleteSource AutoCompleteSource {
      get {
        return ((MiddleCComboBox)(this.Control)).AutoCompleteSource;
      }
      set {
        ((MiddleCComboBox)(this.Control)).AutoCompleteSource = value;
      }
    }

    public new int DropDownHeight {
      get {
        return ((MiddleCComboBox)(this.Control)).DropDownHeight;
      }
      set {
        ((MiddleCComboBox)(this.Control)).DropDownHeight = value;
      }
    }

    public new int DropDownWidth {
      get {
        return ((MiddleCComboBox)(this.Control)).DropDownWidth;
      }
      set {
        ((MiddleCComboBox)(this.Control)).DropDownWidth = value;
      }
    }

    public new ComboBoxStyle DropDownStyle {
      get {
        return ((MiddleCComboBox)(this.Control)).DropDownStyle;
      }
      set {
        ((MiddleCComboBox)(this.Control)).DropDownStyle = value;
      }
    }

    public new FlatStyle FlatStyle {
      get {
        return ((MiddleCComboBox)(this.Control)).FlatStyle;
      }
      set {
        ((MiddleCComboBox)(this.Control)).FlatStyle = value;
      }
    }

    public new ComboBox.ObjectCollection Items {
      get {
        // Returns the live collection of the hosted combo, so edits through it change the list
        // shown in the drop-down.
        return ((MiddleCComboBox)(this.Control)).Items;
      }
    }

    public new int SelectedIndex {
      get {
        return ((MiddleCComboBox)(this.Control)).SelectedIndex;
      }
      set {
        ((MiddleCComboBox)(this.Control)).SelectedIndex = value;
      }
    }

    public new object SelectedItem {
      get {
        return ((MiddleCComboBox)(this.Control)).SelectedItem;
      }
      set {
        ((MiddleCComboBox)(this.Control)).SelectedItem = value;
      }
    }

    public new bool Sorted {
      get {
        return ((MiddleCComboBox)(this.Control)).Sorted;
      }
      set {
        ((MiddleCComboBox)(this.Control)).Sorted = value;
      }
    }

    public MiddleC MiddleC {
      get {
        // MiddleC is stored only in the hosted combo. This getter reads it fresh each time, so the
        // item never holds a stale copy.
        return ((MiddleCComboBox)(this.Control)).MiddleC;
      }
      set {
        ((MiddleCComboBox)(this.Control)).MiddleC = value;
      }
    }

    public event EventHandler SelectedIndexChanged;

    protected override void OnSubscribeControlEvents(Control control) {
      // The base call must stay so the host keeps forwarding common control events. The cast
      // requires the hosted control to derive from ComboBox.
      base.OnSubscribeControlEvents(control);

      // Add the event
      ((ComboBox)control).SelectedIndexChanged += new EventHandler(ComboBox_OnSelectedIndexChanged);
    }

    protected override void OnUnsubscribeControlEvents(Control control) {
      // Removal works with a new delegate because delegate equality compares target and method.
      base.OnUnsubscribeControlEvents(control);

      // Remove the event
      ((ComboBox)control).SelectedIndexChanged -= new System.EventHandler(ComboBox_OnSelectedIndexChanged);
    }

    // event handler for the control
    private void ComboBox_OnSelectedIndexChanged(object sender, System.EventArgs e) {
      // Raise an event so that the parent control can handle the SelectedIndexChanged event from the ComboBox.
      if(SelectedIndexChanged != null) {
        // The event is raised with this item as sender, so subscribers see the ToolStrip item. It
        // is skipped when nothing is subscribed.
        SelectedIndexChanged(this, e);
      }
    }
  }
}

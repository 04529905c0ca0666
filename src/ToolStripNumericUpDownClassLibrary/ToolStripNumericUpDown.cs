/*
 * Hosts a standard NumericUpDown on a ToolStrip or StatusStrip and forwards Value, Minimum and
 * Maximum to it; no events are re-raised.
 */
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace ToolStripNumericUpDownClassLibrary
{
    [ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.ToolStrip | ToolStripItemDesignerAvailability.StatusStrip)]
    public class ToolStripNumericUpDown : ToolStripControlHost
    {

      /// <summary>
      /// Construct an object.
      /// </summary>
      public ToolStripNumericUpDown() 
        : base(new NumericUpDown()) {
        return;
      }

      /// <summary>
      /// Value.
      /// </summary>
      public decimal Value {
        get {
          return ((NumericUpDown)(this.Control)).Value;
        }
        // NumericUpDown rejects a Value outside Minimum..Maximum with ArgumentOutOfRangeException,
        // so set the bounds first. Narrowing the bounds pulls Value inside them: with Value 50,
        // changing Maximum from 100 to 10 gives Value 10.
        set {
          ((NumericUpDown)(this.Control)).Value = value;
        }
      }

      public decimal Minimum {
        get {
          return ((NumericUpDown)(this.Control)).Minimum;
        }
        set {
          ((NumericUpDown)(this.Control)).Minimum = value;
        }
      }

      public decimal Maximum {
        get {
          return ((NumericUpDown)(this.Control)).Maximum;
        }
        set {
          ((NumericUpDown)(this.Control)).Maximum = value;
        }
      }
    }
}

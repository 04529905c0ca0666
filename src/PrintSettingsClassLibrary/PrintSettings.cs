/*
 * Holds a printer selection (printer, paper and paper-source names, orientation and margins) and
 * gives it value equality, so two separately built instances are equal when all of these match.
 */
namespace PrintSettingsClassLibrary
{
    using System.Drawing.Printing;

    public class PrintSettings
    {
        /// <summary>
        /// GetHashCode calls GetHashCode on the three name strings, so they must not be null; the
        /// constructor starts them as empty strings.
        /// </summary>
        public string PrinterName;
        public string PaperName;
        public string SourceName;
        public bool Landscape;
        public Margins Margins;

        public PrintSettings()
        {
            PrinterName = string.Empty;
            PaperName = string.Empty;
            SourceName = string.Empty;
            Landscape = false;
            // Null margins compare equal only to null margins; null against any margins is
            // unequal.
            Margins = null;
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return (false);
            }
            // Requires the exact same runtime type, so a derived instance never equals a plain
            // PrintSettings, even with equal fields.
            if (GetType() != obj.GetType())
            {
                return (false);
            }
            // The casts route this through the overloaded == below instead of a reference
            // comparison.
            if ((PrintSettings) this != (PrintSettings) obj)
            {
                return (false);
            }
            return (true);
        }

        public override int GetHashCode()
        {
            return
                PrinterName.GetHashCode() ^
                PaperName.GetHashCode() ^
                SourceName.GetHashCode() ^
                Landscape.GetHashCode() ^
                (Margins == null ? 0 : Margins.GetHashCode());
        }

        public static bool operator ==(PrintSettings PrintSettings1, PrintSettings PrintSettings2)
        {
            // Casting to object compares references; without the casts this line would call this
            // operator again and recurse.
            if ((object)PrintSettings1 == (object)PrintSettings2)
            {
                return (true);
            }

            if ((object)PrintSettings1 == null || (object)PrintSettings2 == null)
            {
                return (false);
            }

            // Names compare by value and case-sensitively.
            if (PrintSettings1.PrinterName != PrintSettings2.PrinterName)
            {
                return (false);
            }
            if (PrintSettings1.PaperName != PrintSettings2.PaperName)
            {
                return (false);
            }
            if (PrintSettings1.SourceName != PrintSettings2.SourceName)
            {
                return (false);
            }
            if (PrintSettings1.Landscape != PrintSettings2.Landscape)
            {
                return (false);
            }
            if ((object)PrintSettings1.Margins == null || (object)PrintSettings2.Margins == null)
            {
                return ((object)PrintSettings1.Margins == (object)PrintSettings2.Margins);
            }
            // Non-null margins are compared edge by edge on Left, Top, Right and Bottom.
            if (PrintSettings1.Margins.Left != PrintSettings2.Margins.Left)
            {
                return (false);
            }
            if (PrintSettings1.Margins.Top != PrintSettings2.Margins.Top)
            {
                return (false);
            }
            if (PrintSettings1.Margins.Right != PrintSettings2.Margins.Right)
            {
                return (false);
            }
            if (PrintSettings1.Margins.Bottom != PrintSettings2.Margins.Bottom)
            {
                return (false);
            }
            return (true);
        }

        public static bool operator !=(PrintSettings PrintSettings1, PrintSettings PrintSettings2)
        {
            return (!(PrintSettings1 == PrintSettings2));
        }
    }
}

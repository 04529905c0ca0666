/*
 * Member values equal the octave numbers 3 and 4 in their names.
 */
namespace MiddleCComboBoxClassLibrary
{
    public enum MiddleC
    {
        C3 = 3,
        C4 = 4
    }
}

/*
 * Keyboard image kinds, with Unknown as the zero default value.
 */
namespace KeyBoardImageClassLibrary
{
    public enum KeyBoardImageType
    {
        Unknown = 0,
        H16W4 = 1,
        H16W5 = 2,
        H16W6 = 3,
        H24W4 = 4,
        H24W5 = 5,
        H24W6 = 6,
    }
}

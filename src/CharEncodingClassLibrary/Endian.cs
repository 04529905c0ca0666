/*
 * Byte order, with Unknown as the zero default value.
 */
namespace CharEncodingClassLibrary
{
    public enum Endian
    {
        Unknown,
        Big,
        Little,
    }
}

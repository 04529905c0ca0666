/*
 * Named Win32 message numbers, kept as int constants: paint, mouse wheel, IME composition and
 * notification, and the edit-control margin and print-range messages.
 */
namespace User32ApiClassLibrary
{
    /// <summary>
    /// ウィンドウメッセージの値です。
    /// </summary>
    public static class NativeMethodsMsg
    {
        public const int WM_PAINT = 0x000F;
        public const int EM_SETMARGINS = 0x00D3;
        public const int WM_IME_STARTCOMPOSITION = 0x010D;
        public const int WM_IME_ENDCOMPOSITION = 0x010E;
        public const int WM_IME_COMPOSITION = 0x010F;
        public const int WM_MOUSEWHEEL = 0x020A;
        public const int WM_IME_NOTIFY = 0x0282;
        public const int EM_FORMATRANGE = 0x0439;
    }
}

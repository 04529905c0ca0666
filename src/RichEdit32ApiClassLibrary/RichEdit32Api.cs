/*
 * Wraps the Win32 SendMessage for rich edit character-format messages. It passes a CHARFORMAT
 * structure by reference, so the control can read or fill it, and returns the result as an int.
 */
using System;
using System.Runtime.InteropServices;

namespace RichEdit32ApiClassLibrary
{
    /// <summary>
    /// リッチエディットコントロールへのメッセージ送信 API を呼び出すクラスです。
    /// </summary>
    public static class RichEdit32Api
    {
        /// <summary>
        /// 文字書式の情報 (CHARFORMATW) を格納する構造体です。
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct CHARFORMAT
        {
            /// <summary>
            /// The control reads cbSize to tell which CHARFORMAT layout it was given, so it must
            /// equal the marshalled size of this structure.
            /// </summary>
            public int cbSize;
            public uint dwMask;
            public uint dwEffects;
            public int yHeight;
            public int yOffset;
            public int crTextColor;
            public byte bCharSet;
            public byte bPitchAndFamily;
            /// <summary>
            /// The face name is marshalled inline as a fixed buffer of 32 UTF-16 characters,
            /// matching the Unicode layout.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string szFaceName;
        }

        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern IntPtr SendMessage(HandleRef hWnd, uint Msg, IntPtr wParam, ref CHARFORMAT lParam);

        /// <summary>
        /// 文字書式のメッセージ (EM_SETCHARFORMAT など) をリッチエディットコントロールに送ります。
        /// </summary>
        public static int SendMessage(HandleRef hWnd, uint Msg, uint wParam, ref CHARFORMAT lParam)
        {
            return SendMessage(hWnd, Msg, new IntPtr(wParam), ref lParam).ToInt32();
        }
    }
}

/*
 * Typed overloads over the user32 SendMessage and PostMessage. They convert int and uint arguments
 * to IntPtr and the IntPtr result to int. SendMessage waits for the window to handle the message.
 * PostMessage only queues it and reports whether queuing succeeded.
 */
using System;
using System.Runtime.InteropServices;

namespace User32ApiClassLibrary
{
    /// <summary>
    /// user32.dll のメッセージ送信 API を呼び出すクラスです。
    /// </summary>
    public static class User32Api
    {
        [DllImport("user32.dll")]
        public static extern IntPtr SendMessage(IntPtr hWnd, int Msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, int[] lParam);

        [DllImport("user32.dll", EntryPoint = "PostMessage")]
        private static extern bool PostMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// 配列を lParam に渡すメッセージ (EM_SETTABSTOPS など) をウィンドウに送ります。
        /// </summary>
        public static int SendMessage(IntPtr hWnd, uint Msg, int wParam, int[] lParam)
        {
            // This overload serves messages whose lParam must point at an int array.
            return SendMessage(hWnd, Msg, new IntPtr(wParam), lParam).ToInt32();
        }

        /// <summary>
        /// 数値を lParam に渡すメッセージ (EM_SETMARGINS など) をウィンドウに送ります。
        /// </summary>
        public static int SendMessage(IntPtr hWnd, int Msg, int wParam, uint lParam)
        {
            return SendMessage(hWnd, Msg, new IntPtr(wParam), new IntPtr(lParam)).ToInt32();
        }

        /// <summary>
        /// メッセージをウィンドウのメッセージキューに置き、処理を待たずに戻ります。
        /// </summary>
        public static bool PostMessage(IntPtr hWnd, uint Msg, int wParam, int lParam)
        {
            return PostMessage(hWnd, Msg, new IntPtr(wParam), new IntPtr(lParam));
        }

        /// <summary>
        /// メッセージをウィンドウのメッセージキューに置き、処理を待たずに戻ります。
        /// </summary>
        public static bool PostMessage(IntPtr hWnd, uint Msg, uint wParam, int lParam)
        {
            // The uint wParam reaches IntPtr through its long constructor, so signed and unsigned
            // callers share the same native PostMessage.
            return PostMessage(hWnd, Msg, new IntPtr(wParam), new IntPtr(lParam));
        }
    }
}

// User32Stub.dll, the managed part of the user32.dll stand-in (stubs/user32/user32.c hands each call here).
// Mono's WinForms has no user32: a posted message goes into Mono's own message queue (XplatUI.PostMessage),
// so the window's WndProc gets it from the message loop as on Windows; a sent message is delivered at once,
// on the window's thread, and the rich-edit messages are done on Mono's RichTextBox (RichEdit.cs).
using System;
using System.Reflection;
using System.Windows.Forms;

namespace User32Stub
{
    public static class User32
    {
        const BindingFlags Internal = BindingFlags.NonPublic | BindingFlags.Static;
        static readonly Type s_XplatUI = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUI");
        static readonly Type s_Msg = typeof(Control).Assembly.GetType("System.Windows.Forms.Msg");
        static readonly Type[] s_Params = { typeof(IntPtr), s_Msg, typeof(IntPtr), typeof(IntPtr) };
        static readonly MethodInfo s_Post = s_XplatUI.GetMethod("PostMessage", Internal, null, s_Params, null);
        static readonly MethodInfo s_Send = s_XplatUI.GetMethod("SendMessage", Internal, null, s_Params, null);

        public static bool PostMessage(IntPtr hWnd, uint uMsg, IntPtr wParam, IntPtr lParam)
        {
            return (bool)s_Post.Invoke(null, new object[] { hWnd, Enum.ToObject(s_Msg, (int)uMsg), wParam, lParam });
        }

        public static IntPtr SendMessage(IntPtr hWnd, uint uMsg, IntPtr wParam, IntPtr lParam)
        {
            Control control = Control.FromHandle(hWnd);
            Func<IntPtr> deliver = delegate { return Deliver(control, hWnd, uMsg, wParam, lParam); };

            // Windows runs a message sent from another thread on the window's own thread, and waits for it.
            return control != null && control.InvokeRequired ? (IntPtr)control.Invoke(deliver) : deliver();
        }

        static IntPtr Deliver(Control control, IntPtr hWnd, uint uMsg, IntPtr wParam, IntPtr lParam)
        {
            RichTextBox richTextBox = control as RichTextBox;
            if (richTextBox != null)
            {
                switch (uMsg)
                {
                    case RichEdit.EM_SETCHARFORMAT: return RichEdit.SetCharFormat(richTextBox, wParam, lParam);
                    case RichEdit.EM_SETTABSTOPS: return RichEdit.SetTabStops(richTextBox, wParam, lParam);
                    case RichEdit.EM_SETMARGINS: return RichEdit.SetMargins(richTextBox, wParam, lParam);
                    case RichEdit.EM_FORMATRANGE: return RichEdit.FormatRange(richTextBox, wParam, lParam);
                }
            }
            return (IntPtr)s_Send.Invoke(null, new object[] { hWnd, Enum.ToObject(s_Msg, (int)uMsg), wParam, lParam });
        }
    }
}

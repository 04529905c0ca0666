namespace User32ApiClassLibrary
{
    /// <summary>
    /// ウィンドウメッセージのパラメータの値です。
    /// </summary>
    public static class NativeMethodsParam
    {
        /// <summary>
        /// WM_IME_NOTIFY: IME の候補ウィンドウが閉じられます。
        /// </summary>
        public const uint IMN_CLOSECANDIDATE = 0x0004;

        /// <summary>
        /// WM_IME_NOTIFY: IME の候補ウィンドウが開かれます。
        /// </summary>
        public const uint IMN_OPENCANDIDATE = 0x0005;
    }
}

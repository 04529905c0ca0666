namespace KeyBoardImageClassLibrary
{
    /// <summary>
    /// 高さ 24 ピクセル、白鍵の幅 4 ピクセル (区切りの線を含めて 5 ピクセルごと) で、71×24 ピクセルの鍵盤イメージです。
    /// </summary>
    public class KeyBoardImageH24W4 : KeyBoardImage
    {
        public KeyBoardImageH24W4()
            : base(Project.Properties.Resources.KeyBoardH24W4Bitmap, 4, KeyBoardImageType.H24W4)
        {
        }
    }
}

namespace KeyBoardImageClassLibrary
{
    /// <summary>
    /// 高さ 24 ピクセル、白鍵の幅 6 ピクセル (区切りの線を含めて 7 ピクセルごと) で、99×24 ピクセルの鍵盤イメージです。
    /// </summary>
    public class KeyBoardImageH24W6 : KeyBoardImage
    {
        public KeyBoardImageH24W6()
            : base(Project.Properties.Resources.KeyBoardH24W6Bitmap, 6, KeyBoardImageType.H24W6)
        {
        }
    }
}

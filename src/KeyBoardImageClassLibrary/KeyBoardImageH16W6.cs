namespace KeyBoardImageClassLibrary
{
    /// <summary>
    /// 高さ 16 ピクセル、白鍵の幅 6 ピクセル (区切りの線を含めて 7 ピクセルごと) で、99×16 ピクセルの鍵盤イメージです。
    /// </summary>
    public class KeyBoardImageH16W6 : KeyBoardImage
    {
        public KeyBoardImageH16W6()
            : base(Project.Properties.Resources.KeyBoardH16W6Bitmap, 6, KeyBoardImageType.H16W6)
        {
        }
    }
}

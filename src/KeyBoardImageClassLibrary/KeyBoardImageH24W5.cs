namespace KeyBoardImageClassLibrary
{
    /// <summary>
    /// 高さ 24 ピクセル、白鍵の幅 5 ピクセル (区切りの線を含めて 6 ピクセルごと) で、85×24 ピクセルの鍵盤イメージです。
    /// </summary>
    public class KeyBoardImageH24W5 : KeyBoardImage
    {
        public KeyBoardImageH24W5()
            : base(Project.Properties.Resources.KeyBoardH24W5Bitmap, 5, KeyBoardImageType.H24W5)
        {
        }
    }
}

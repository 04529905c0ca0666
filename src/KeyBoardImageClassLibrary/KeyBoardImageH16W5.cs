namespace KeyBoardImageClassLibrary
{
    /// <summary>
    /// 高さ 16 ピクセル、白鍵の幅 5 ピクセル (区切りの線を含めて 6 ピクセルごと) で、85×16 ピクセルの鍵盤イメージです。
    /// </summary>
    public class KeyBoardImageH16W5 : KeyBoardImage
    {
        public KeyBoardImageH16W5()
            : base(Project.Properties.Resources.KeyBoardH16W5Bitmap, 5, KeyBoardImageType.H16W5)
        {
        }
    }
}

namespace KeyBoardImageClassLibrary
{
    /// <summary>
    /// 高さ 16 ピクセル、白鍵の幅 4 ピクセル (区切りの線を含めて 5 ピクセルごと) で、71×16 ピクセルの鍵盤イメージです。
    /// </summary>
    public class KeyBoardImageH16W4 : KeyBoardImage
    {
        public KeyBoardImageH16W4()
            : base(Project.Properties.Resources.KeyBoardH16W4Bitmap, 4, KeyBoardImageType.H16W4)
        {
        }
    }
}

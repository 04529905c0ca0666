namespace KeyBoardImageClassLibrary
{
    /// <summary>
    /// 高さ 16 ピクセル、白鍵の幅 4 ピクセルの鍵盤イメージです。
    /// </summary>
    public class KeyBoardImageH16W4 : KeyBoardImage
    {
        public KeyBoardImageH16W4()
            : base(Project.Properties.Resources.KeyBoardH16W4Bitmap, 4, KeyBoardImageType.H16W4)
        {
        }
    }
}

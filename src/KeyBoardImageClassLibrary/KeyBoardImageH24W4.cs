namespace KeyBoardImageClassLibrary
{
    /// <summary>
    /// 高さ 24 ピクセル、白鍵の幅 4 ピクセルの鍵盤イメージです。
    /// </summary>
    public class KeyBoardImageH24W4 : KeyBoardImage
    {
        public KeyBoardImageH24W4()
            : base(Project.Properties.Resources.KeyBoardH24W4Bitmap, 4, KeyBoardImageType.H24W4)
        {
        }
    }
}

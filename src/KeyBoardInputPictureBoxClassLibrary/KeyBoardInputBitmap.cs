namespace KeyBoardInputPictureBoxClassLibrary
{
    using System.Drawing;

    /// <summary>
    /// キーダウン時の鍵盤のビットマップ
    /// </summary>
    public abstract class KeyBoardInputBitmap
    {
        /// <summary>
        /// すべてのキーが上がっている鍵盤ビットマップ
        /// </summary>
        protected Bitmap m_BitmapKeyBoardAllKeysUp;

        /// <summary>
        /// 白鍵盤のキーが下がっている鍵盤ビットマップ
        /// </summary>
        protected Bitmap m_BitmapKeyBoardKeysDown;

        /// <summary>
        /// 鍵盤領域のマスク
        /// </summary>
        protected Bitmap m_BitmapKeyBoardKeysRgn;

        /// <summary>
        /// 鍵盤位置のMIDIノート番号
        /// </summary>
        protected int[] m_nMidiNoteNoOfKeyBoard;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public KeyBoardInputBitmap()
        {
        }

        /// <summary>
        /// 押下位置の白鍵盤のMIDIノート番号を取得する
        /// </summary>
        /// <param name="point"> 押下位置 </param>
        /// <param name="nMidiNoteNo"> 押下位置が鍵盤外にある場合、-1を設定する。 </param>
        /// <returns> </returns>
        public abstract int GetMidiNoteNo(Point point, ref int nMidiNoteNo);

        /// <summary>
        /// キー押下
        /// </summary>
        /// <param name="graphics"> 配色ブラシ </param>
        /// <param name="point"> マウス座標 </param>
        /// <param name="nMidiNoteNo"> 押下位置が白鍵盤でない場合、-1を設定する。 </param>
        /// <returns></returns>
        public abstract int KeyDown(Graphics graphics, Point point, ref int nMidiNoteNo);

        /// <summary>
        /// キー解除
        /// </summary>
        /// <param name="graphics"> 配色ブラシ </param>
        /// <param name="point"> キー押下時のマウス座標 </param>
        /// <returns></returns>
        public abstract int KeyUp(Graphics graphics, Point point);

        /// <summary>
        /// マウスのX座標が押下鍵盤内かどうかを判定する
        /// </summary>
        /// <param name="point"> マウス座標 </param>
        /// <returns></returns>
        protected bool PointInKeyBoard(Point point)
        {
            // マウス座標がビットマップの範囲外の場合
            if (point.X < 0 || point.Y < 0 ||
                point.X >= m_BitmapKeyBoardKeysRgn.Width || point.Y >= m_BitmapKeyBoardKeysRgn.Height)
            {
                // GetPixel throws for coordinates outside the bitmap, so out-of-range points are
                // rejected first.
                return false;
            }
            // Only pure black mask pixels count as inside a key, and alpha is ignored. The derived
            // constructor must set the mask before any call. The mask must share the layout of the
            // key bitmaps, because the same point indexes all of them.
            Color colorMask = m_BitmapKeyBoardKeysRgn.GetPixel(point.X, point.Y);
            return (colorMask.R == 0 && colorMask.G == 0 && colorMask.B == 0);
        }
    }
}

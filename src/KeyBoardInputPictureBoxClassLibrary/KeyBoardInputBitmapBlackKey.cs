/*
 * Maps mouse points on the keyboard image to black keys and paints them pressed or released. A
 * point counts only where the black-key mask bitmap has a pure black pixel there. Its X position
 * then picks a 15-pixel column starting at x = 33, which indexes the note table. KeyDown copies
 * that column's rectangle from the keys-down bitmap onto the caller's Graphics, and KeyUp copies
 * the same rectangle back from the all-keys-up bitmap.
 */
namespace KeyBoardInputPictureBoxClassLibrary
{
    using System.Drawing;

    using Project.Properties;

    /// <summary>
    /// 黒鍵が下がっているときのビットマップ
    /// </summary>
    public class KeyBoardInputBitmapBlackKey : KeyBoardInputBitmap
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public KeyBoardInputBitmapBlackKey()
        {
            // KeyDown and KeyUp copy the same rectangle from these bitmaps, and the mask is
            // indexed with the raw mouse point, so all three must share one pixel layout.
            m_BitmapKeyBoardAllKeysUp = Resources.BitmapKeyBoardAllKeysUp;
            m_BitmapKeyBoardKeysDown = Resources.BitmapKeyBoardBlackKeysDown;
            m_BitmapKeyBoardKeysRgn = Resources.BitmapKeyBoardBlackKeysRgn;
            // Each entry is one column of the layout. A -1 entry is written into the caller's ref
            // value, so the caller sees no note for that column.
            m_nMidiNoteNoOfKeyBoard = new int[] 
            { 
                37, 39, -1, 42, 44, 46, -1, 
                49, 51, -1, 54, 56, 58, -1,
                61, 63, -1, 66, 68, 70, -1, 
                73, 75, -1, 78, 80, 82, -1,
                85, 87
            };
        }

        /// <summary>
        /// 押下位置の黒鍵盤のMIDIノート番号を取得する
        /// </summary>
        /// <param name="point"> 押下位置 </param>
        /// <param name="nMidiNoteNo"> 押下位置が鍵盤外にある場合、-1を設定する。 </param>
        /// <returns> </returns>
        public override int GetMidiNoteNo(Point point, ref int nMidiNoteNo)
        {
            // マウスのX座標が押下鍵盤内でない場合
            if (PointInKeyBoard(point) == false)
            {
                // Returns without touching nMidiNoteNo, so a value already set by the white-key
                // lookup survives this call.
                return -1;
            }
            // Example: X = 50 gives (50 - 33) / 15 = 1, so entry 1, note 39.
            return (nMidiNoteNo = m_nMidiNoteNoOfKeyBoard[(point.X - 33) / 15]);
        }

        /// <summary>
        /// 黒鍵のキー押下
        /// </summary>
        /// <param name="graphics"> 配色ブラシ </param>
        /// <param name="point"> マウス座標 </param>
        /// <param name="nMidiNoteNo"> 押下位置が黒鍵盤でない場合、-1を設定する。 </param>
        /// <returns></returns>
        public override int KeyDown(Graphics graphics, Point point, ref int nMidiNoteNo)
        {
            // The pressed area is the column's 11-by-42 rectangle at x = 33 + 15 * column, y = 45,
            // copied onto the same spot. For example, X = 50 gives a rectangle covering x 48 to
            // 58.
            int nNoteOn = -1;

            // マウスのX座標が押下鍵盤内でない場合
            if (PointInKeyBoard(point) == false)
            {
                return nNoteOn;
            }

            // 黒鍵の押下座標
            Rectangle rectangleBk = new Rectangle(33 + (point.X - 33) / 15 * 15, 45, 11, 42);

            // 黒鍵のキー押下
            graphics.DrawImage(m_BitmapKeyBoardKeysDown, rectangleBk, rectangleBk, GraphicsUnit.Pixel);

            // 戻り値にMIDIノート番号を設定
            nNoteOn = nMidiNoteNo = m_nMidiNoteNoOfKeyBoard[(point.X - 33) / 15];

            return nNoteOn;
        }

        /// <summary>
        /// 黒鍵のキー解除
        /// </summary>
        /// <param name="graphics"> 配色ブラシ </param>
        /// <param name="point"> キー押下時のマウス座標 </param>
        /// <returns></returns>
        public override int KeyUp(Graphics graphics, Point point)
        {
            // Recomputes the rectangle from the given point, so passing the point used for KeyDown
            // restores exactly the area it painted.
            int nNoteOff = -1;

            // マウスのX座標が押下鍵盤内でない場合
            if (PointInKeyBoard(point) == false)
            {
                return nNoteOff;
            }

            // 黒鍵の押下座標
            Rectangle rectangleBk = new Rectangle(33 + (point.X - 33) / 15 * 15, 45, 11, 42);

            // 鍵盤ビットマップの復元（黒鍵のキー解除）
            graphics.DrawImage(m_BitmapKeyBoardAllKeysUp, rectangleBk, rectangleBk, GraphicsUnit.Pixel);

            // 戻り値にMIDIノート番号を設定
            nNoteOff = m_nMidiNoteNoOfKeyBoard[(point.X - 33) / 15];

            // Returns the column's table entry and, unlike KeyDown, writes no ref value.
            return nNoteOff;
        }
    }
}

/*
 * Maps mouse points on the keyboard image to white keys and paints them pressed or released. A
 * point counts only where the white-key mask bitmap has a pure black pixel there. Its X position
 * then picks a 15-pixel column starting at x = 24, which indexes the note table. KeyDown copies
 * that column's rectangle from the keys-down bitmap onto the caller's Graphics, and KeyUp copies
 * it back from the all-keys-up bitmap.
 */
namespace KeyBoardInputPictureBoxClassLibrary
{
    using System.Drawing;

    using Project.Properties;

    /// <summary>
    /// 白鍵が下がっているときのビットマップ
    /// </summary>
    public class KeyBoardInputBitmapWhiteKey : KeyBoardInputBitmap
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public KeyBoardInputBitmapWhiteKey()
        {
            // KeyDown and KeyUp copy the same rectangle from these bitmaps, and the mask is
            // indexed with the raw mouse point, so all three must share one pixel layout.
            m_BitmapKeyBoardAllKeysUp = Resources.BitmapKeyBoardAllKeysUp;
            m_BitmapKeyBoardKeysDown = Resources.BitmapKeyBoardWhiteKeysDown;
            m_BitmapKeyBoardKeysRgn = Resources.BitmapKeyBoardWhiteKeysRgn;
            // One entry per 15-pixel column. Unlike the black-key table, this one has 31 entries
            // and no -1 gaps.
            m_nMidiNoteNoOfKeyBoard = new int[] 
            { 
                36, 38, 40, 41, 43, 45, 47, 
                48, 50, 52, 53, 55, 57, 59,
                60, 62, 64, 65, 67, 69, 71,
                72, 74, 76, 77, 79, 81, 83,
                84, 86, 88
            };
        }

        /// <summary>
        /// 押下位置の白鍵盤のMIDIノート番号を取得する
        /// </summary>
        /// <param name="point"> 押下位置 </param>
        /// <param name="nMidiNoteNo"> 押下位置が鍵盤外にある場合、-1を設定する。 </param>
        /// <returns> </returns>
        public override int GetMidiNoteNo(Point point, ref int nMidiNoteNo)
        {
            // マウスのX座標が押下鍵盤内でない場合
            if (PointInKeyBoard(point) == false)
            {
                // Leaves nMidiNoteNo untouched on a miss, so the caller's starting value of -1
                // survives unless a key is hit.
                return -1;
            }
            // Example: X = 60 gives (60 - 24) / 15 = 2, so entry 2, note 40.
            return (nMidiNoteNo = m_nMidiNoteNoOfKeyBoard[(point.X - 24) / 15]);
        }

        /// <summary>
        /// 白鍵のキー押下
        /// </summary>
        /// <param name="graphics"> 配色ブラシ </param>
        /// <param name="point"> マウス座標 </param>
        /// <param name="nMidiNoteNo"> 押下位置が白鍵盤でない場合、-1を設定する。 </param>
        /// <returns></returns>
        public override int KeyDown(Graphics graphics, Point point, ref int nMidiNoteNo)
        {
            // The pressed area is the column's 14-by-62 rectangle at x = 24 + 15 * column, y = 45.
            // X = 60 gives a rectangle covering x 54 to 67, copied from the keys-down bitmap onto
            // the same spot.
            int nNoteOn = -1;

            // マウスのX座標が押下鍵盤内でない場合
            if (PointInKeyBoard(point) == false)
            {
                return nNoteOn;
            }

            // 白鍵の押下座標
            Rectangle rectangleWk = new Rectangle(24 + (point.X - 24) / 15 * 15, 45, 14, 62);

            // 白鍵のキー押下
            graphics.DrawImage(m_BitmapKeyBoardKeysDown, rectangleWk, rectangleWk, GraphicsUnit.Pixel);

            // 戻り値にMIDIノート番号を設定
            nNoteOn = nMidiNoteNo = m_nMidiNoteNoOfKeyBoard[(point.X - 24) / 15];

            return nNoteOn;
        }

        /// <summary>
        /// 白鍵のキー解除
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

            // 白鍵の押下座標
            Rectangle rectangleWk = new Rectangle(24 + (point.X - 24) / 15 * 15, 45, 14, 62);

            // 鍵盤ビットマップの復元（白鍵のキー解除）
            graphics.DrawImage(m_BitmapKeyBoardAllKeysUp, rectangleWk, rectangleWk, GraphicsUnit.Pixel);

            // 戻り値にMIDIノート番号を設定
            nNoteOff = m_nMidiNoteNoOfKeyBoard[(point.X - 24) / 15];

            // Returns the column's note and writes no ref value.
            return nNoteOff;
        }
    }
}

/*
 * Draws chord markers onto a copy of a keyboard template bitmap supplied by a subclass.
 * Create(Chord) returns null for non-chords and otherwise passes the intervals to the integer
 * overload. That overload copies the template to a new 24-bit bitmap, calls DrawMark for each note
 * in a fixed order and writes a signature block into the pixel bytes; each result is a new bitmap
 * the caller must dispose. CreateKeyBoardImage maps a stored type number back to a subclass
 * instance, and IsKeyBoardImage looks for the signature in the hex picture data of selected RTF.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using ChordClassLibrary;
using UserExceptionClassLibrary;

namespace KeyBoardImageClassLibrary
{
    /// <summary>
    /// コードの構成音に印を付けた 2 オクターブの鍵盤イメージを作成する基底クラスです。
    /// 鍵盤の高さと白鍵の幅 (H16W4 なら高さ 16、幅 4 ピクセル) は派生クラスが決めます。白鍵は幅と 1 ピクセルの線ごとに並び、
    /// 画像の幅は 14 × (白鍵の幅 + 1) + 1 ピクセル (H16W4 なら 71×16 ピクセル) です。
    /// 作成した画像には、その種類とコードの構成音を "CHORD" に続けて画素のバイト列として埋め込みます。
    /// </summary>
    public abstract class KeyBoardImage : IDisposable
    {
        /// <summary>
        /// Template that every image is copied from; Dispose releases it, after which Create
        /// returns null.
        /// </summary>
        private Bitmap m_KeyBoardBitmap;
        private int m_nWhiteKeyWidth;
        private KeyBoardImageType m_KeyBoardImageType;

        private Color m_MarkColorOfRootNote;
        private Color m_MarkColorOfSus4Note;
        private Color m_MarkColorOfSixthNote;
        private Color m_MarkColorOfSeventhNote;
        private Color m_MarkColorOfTensionNote;
        private Color m_MarkColorOfOtherChordNotes;

        /// <summary>
        /// 鍵盤の画像、白鍵の幅、鍵盤イメージの種類を受け取り、インスタンスを初期化します。
        /// </summary>
        protected KeyBoardImage(Bitmap keyBoardBitmap, int nWhiteKeyWidth, KeyBoardImageType keyBoardImageType)
        {
            m_KeyBoardBitmap = keyBoardBitmap;
            m_nWhiteKeyWidth = nWhiteKeyWidth;
            m_KeyBoardImageType = keyBoardImageType;
            m_MarkColorOfRootNote = Color.Red;
            m_MarkColorOfSus4Note = Color.Orange;
            m_MarkColorOfSixthNote = Color.Green;
            m_MarkColorOfSeventhNote = Color.Blue;
            m_MarkColorOfTensionNote = Color.Purple;
            m_MarkColorOfOtherChordNotes = Color.Gray;
        }

        public Color MarkColorOfRootNote { get { return m_MarkColorOfRootNote; } set { m_MarkColorOfRootNote = value; } }
        public Color MarkColorOfSus4Note { get { return m_MarkColorOfSus4Note; } set { m_MarkColorOfSus4Note = value; } }
        public Color MarkColorOfSixthNote { get { return m_MarkColorOfSixthNote; } set { m_MarkColorOfSixthNote = value; } }
        public Color MarkColorOfSeventhNote { get { return m_MarkColorOfSeventhNote; } set { m_MarkColorOfSeventhNote = value; } }
        public Color MarkColorOfTensionNote { get { return m_MarkColorOfTensionNote; } set { m_MarkColorOfTensionNote = value; } }
        public Color MarkColorOfOtherChordNotes { get { return m_MarkColorOfOtherChordNotes; } set { m_MarkColorOfOtherChordNotes = value; } }

        /// <summary>
        /// コードの鍵盤イメージを作成します。
        /// </summary>
        /// <param name="chord">(I/ )コード</param>
        /// <returns>鍵盤イメージ (コードでない場合は null)</returns>
        public Bitmap Create(Chord chord)
        {
            if (!chord.IsChord) return null;

            return Create(chord.Base, chord.IsBase, chord.Root, chord.Second, chord.Third, chord.Fourth, chord.Fifth,
                chord.Sixth, chord.Seventh, chord.Ninth, chord.Eleventh, chord.Thirteenth);
        }

        /// <summary>
        /// 根音、ベース音と、根音からの半音数で表した構成音 (0 は構成音なし) から鍵盤イメージを作成します。
        /// </summary>
        /// <returns>鍵盤イメージ (失敗した場合は null)</returns>
        public unsafe Bitmap Create(int nBase, bool fBase, int nRoot, int nSecond, int nThird, int nFourth, int nFifth,
            int nSixth, int nSeventh, int nNinth, int nEleventh, int nThirteenth)
        {
            Bitmap keyBoardImage = null;
            BitmapData bitmapData = null;
            bool fSuccess = true;
            try
            {
                // The UserException is caught below like any other failure, so a disposed instance
                // returns null.
                if (m_KeyBoardBitmap == null) throw new UserException(-1);

                // Folds any value into 0–11, negatives included: -1 gives 11 and 14 gives 2.
                nRoot = (nRoot % 12 + 12) % 12;
                nBase = (nBase % 12 + 12) % 12;

                // A fixed 24-bit format gives 3 bytes per pixel, which the signature offset below
                // relies on.
                keyBoardImage = new Bitmap(m_KeyBoardBitmap.Width, m_KeyBoardBitmap.Height, PixelFormat.Format24bppRgb);
                using (Graphics g = Graphics.FromImage(keyBoardImage))
                {
                    g.DrawImage(m_KeyBoardBitmap, 0, 0, m_KeyBoardBitmap.Width, m_KeyBoardBitmap.Height);

                    // ベース音、テンション、7 度、6 度、sus4、その他の構成音、根音の順に描き、重なった場合は後の色になります。
                    if (fBase) DrawMark(g, nBase, m_MarkColorOfOtherChordNotes);
                    // An interval of 0 means the note is absent; sums past 23 are folded by
                    // DrawMark, so root 11 plus a ninth of 14 marks note 13.
                    foreach (int nTension in new int[] { nSecond, nNinth, nEleventh, nThirteenth })
                    {
                        if (nTension != 0) DrawMark(g, nRoot + nTension, m_MarkColorOfTensionNote);
                    }
                    if (nSeventh != 0) DrawMark(g, nRoot + nSeventh, m_MarkColorOfSeventhNote);
                    if (nSixth != 0) DrawMark(g, nRoot + nSixth, m_MarkColorOfSixthNote);
                    if (nFourth != 0) DrawMark(g, nRoot + nFourth, m_MarkColorOfSus4Note);
                    // The third and fifth are drawn unconditionally; the third takes the sus4
                    // color when it equals ChordInfo.m3.SUS4.
                    DrawMark(g, nRoot + nThird, nThird == (int)ChordInfo.m3.SUS4 ? m_MarkColorOfSus4Note : m_MarkColorOfOtherChordNotes);
                    DrawMark(g, nRoot + nFifth, m_MarkColorOfOtherChordNotes);
                    // Drawn last so the root's color wins over any mark on the same key, including
                    // a third or fifth of 0.
                    DrawMark(g, nRoot, m_MarkColorOfRootNote);
                }

                // 種類と構成音を "CHORD" に続けて画素に埋め込む
                byte[] bData = { (byte)'C', (byte)'H', (byte)'O', (byte)'R', (byte)'D', (byte)m_KeyBoardImageType,
                    (byte)(fBase ? 0x10 | nBase : 0), (byte)nRoot, (byte)nSecond, (byte)nThird, (byte)nFourth, (byte)nFifth,
                    (byte)nSixth, (byte)nSeventh, (byte)nNinth, (byte)nEleventh, (byte)nThirteenth };
                // Locked for read-write access so the signature can be written straight into the
                // pixel buffer; the finally block unlocks it.
                bitmapData = keyBoardImage.LockBits(new Rectangle(0, 0, keyBoardImage.Width, keyBoardImage.Height),
                    ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
                byte* ptrPixels = (byte*)(void*)bitmapData.Scan0;
                // Starts 12 bytes, which is four pixels, into the second row from the bottom, and
                // the bytes overwrite those pixels' colors. The base byte 0x10 | nBase marks that
                // a base exists, so base 4 becomes 0x14 and no base stays 0.
                int nPixelIndex = bitmapData.Stride * (bitmapData.Height - 2) + 12;
                for (int i = 0; i < bData.Length; i++) ptrPixels[nPixelIndex + i] = bData[i];
            }
            catch (Exception)
            {
                fSuccess = false;
            }
            finally
            {
                if (keyBoardImage != null)
                {
                    if (bitmapData != null)
                    {
                        // Unlocked before a possible Dispose, since the bits must be released on
                        // both paths.
                        keyBoardImage.UnlockBits(bitmapData);
                        bitmapData = null;
                    }
                    if (!fSuccess)
                    {
                        keyBoardImage.Dispose();
                        keyBoardImage = null;
                    }
                }
            }
            return keyBoardImage;
        }

        /// <summary>
        /// 鍵盤の左端の C から数えた半音数 nNote の鍵に、印を描きます。2 オクターブを越える音は 1 オクターブ下げます。
        /// </summary>
        private void DrawMark(Graphics g, int nNote, Color color)
        {
            while (nNote >= 24) nNote -= 12;

            // 白鍵の番号 (C=0, D=1, ... B=6)。黒鍵はその左の白鍵の番号。
            int[] nWhiteKeyIndex = { 0, 0, 1, 1, 2, 3, 3, 4, 4, 5, 5, 6 };
            // Pitch classes 1, 3, 6, 8 and 10 are the black keys.
            bool fBlackKey = nNote % 12 == 1 || nNote % 12 == 3 || nNote % 12 == 6 || nNote % 12 == 8 || nNote % 12 == 10;
            // Seven white keys per octave: note 15 gives 1 × 7 + 1 = 8, which is white key 8, and
            // the note is black.
            int nWhiteKey = nNote / 12 * 7 + nWhiteKeyIndex[nNote % 12];
            int nSize = m_nWhiteKeyWidth - 1;
            // Each white key takes its width plus a 1-pixel line, and the mark is one pixel
            // narrower than the key.
            int nWhiteKeyPitch = m_nWhiteKeyWidth + 1;

            using (Brush brush = new SolidBrush(color))
            {
                if (fBlackKey)
                {
                    // 黒鍵は白鍵の境目を中心に、鍵盤の高さの 5/8 まで
                    int nBlackKeyHeight = m_KeyBoardBitmap.Height * 5 / 8;
                    // For H16W4 (pitch 5, mark 3), note 15 gives x = 9 × 5 − 1 = 44, and with
                    // black keys 10 pixels tall, y = 10 − 3 − 1 = 6.
                    g.FillRectangle(brush, (nWhiteKey + 1) * nWhiteKeyPitch - nSize / 2, nBlackKeyHeight - nSize - 1, nSize, nSize);
                }
                else
                {
                    // White-key marks sit near the bottom edge: for H16W4, note 0 gives x = 1 and
                    // y = 16 − 3 − 2 = 11.
                    g.FillRectangle(brush, nWhiteKey * nWhiteKeyPitch + 1, m_KeyBoardBitmap.Height - nSize - 2, nSize, nSize);
                }
            }
        }

        /// <summary>
        /// 鍵盤イメージに埋め込まれた種類 (KeyBoardImageType の値) から、その種類の KeyBoardImage を作成します。
        /// </summary>
        /// <param name="nKeyBoardImageType">(I/ )鍵盤イメージの種類</param>
        /// <returns>KeyBoardImage (不明な種類の場合は null)</returns>
        public static KeyBoardImage CreateKeyBoardImage(int nKeyBoardImageType)
        {
            // Unknown numbers return null, so a stored type from an unrecognized image yields no
            // instance.
            switch ((KeyBoardImageType)nKeyBoardImageType)
            {
                case KeyBoardImageType.H16W4: return new KeyBoardImageH16W4();
                case KeyBoardImageType.H16W5: return new KeyBoardImageH16W5();
                case KeyBoardImageType.H16W6: return new KeyBoardImageH16W6();
                case KeyBoardImageType.H24W4: return new KeyBoardImageH24W4();
                case KeyBoardImageType.H24W5: return new KeyBoardImageH24W5();
                case KeyBoardImageType.H24W6: return new KeyBoardImageH24W6();
                default: return null;
            }
        }

        /// <summary>
        /// 選択されたリッチテキスト (画像の 16 進数表記) が鍵盤イメージかどうかを判定します。
        /// </summary>
        public static bool IsKeyBoardImage(string strSelectedRtf)
        {
            // Hex text of the five signature letters, matching how RTF stores picture bytes as hex
            // digits.
            string strKeyWord = string.Format("{0:x}{1:x}{2:x}{3:x}{4:x}", (byte)'C', (byte)'H', (byte)'O', (byte)'R', (byte)'D');
            // Line breaks are removed first because RTF wraps the hex data, which could split the
            // signature across lines.
            return strSelectedRtf.Replace("\r\n", string.Empty).IndexOf(strKeyWord) >= 0;
        }

        public void Dispose()
        {
            // Bitmaps already returned by Create are separate objects and stay valid.
            if (m_KeyBoardBitmap != null)
            {
                m_KeyBoardBitmap.Dispose();
                m_KeyBoardBitmap = null;
            }
        }
    }
}

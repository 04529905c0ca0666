/*
 * Hides a beat marker inside bitmap pixels and finds it again in rich text. Create copies a source
 * bitmap, overwrites five bytes of its pixel data with the ASCII letters BEAT and the beat value,
 * and returns the copy, or null on any failure. IsBeatImage looks for the same four letters,
 * written as hex digits, in a selection's RTF and parses the two hex digits after them back into
 * the beat.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using UserExceptionClassLibrary;

namespace BeatImageClassLibrary
{
    /// <summary>
    /// 拍子画像情報を提供するクラス
    /// </summary>
    public class BeatImage
    {
        /// <summary>
        /// 拍子画像作成関数
        /// </summary>
        /// <param name="beatBitmapResource">拍子描画用ビットマップ画像</param>
        /// <param name="nBeat">拍子</param>
        public static unsafe Bitmap Create(Bitmap beatBitmapResource, int nBeat)
        {
            Bitmap beatBitmap = null;
            BitmapData srcBitmapData = null;
            bool bSuccess = true;
            try
            {
                // 拍子ビットマップ画像を作成
                beatBitmap = (Bitmap)beatBitmapResource.Clone();
                // 拍子ビットマップ画像をロック
                srcBitmapData = beatBitmap.LockBits(new Rectangle(0, 0, beatBitmap.Width, beatBitmap.Height),
                        ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);

                // 拍子ビットマップ画像の修正
                byte* ptrSrcPixelsTop = (byte*)(void*)srcBitmapData.Scan0;
                // This is the fifth pixel (12 bytes at 3 bytes per 24bpp pixel) of the second row
                // from the bottom. For a 10-pixel-wide image with padded Stride 32 and height 20,
                // the offset is 32 * 18 + 12 = 588.
                int nSrcPixelIndex = srcBitmapData.Stride * (srcBitmapData.Height - 2) + 12;
                ptrSrcPixelsTop[nSrcPixelIndex + 0] = (byte)'B';
                ptrSrcPixelsTop[nSrcPixelIndex + 1] = (byte)'E';
                ptrSrcPixelsTop[nSrcPixelIndex + 2] = (byte)'A';
                ptrSrcPixelsTop[nSrcPixelIndex + 3] = (byte)'T';
                // Only the low 8 bits of the beat are kept, so 4 is stored as 0x04.
                ptrSrcPixelsTop[nSrcPixelIndex + 4] = (byte)nBeat;
            }
            catch (Exception)
            {
                bSuccess = false;
            }
            finally
            {
                if (beatBitmap != null)
                {
                    if (srcBitmapData != null)
                    {
                        beatBitmap.UnlockBits(srcBitmapData);
                        srcBitmapData = null;
                    }
                    if (!bSuccess)
                    {
                        beatBitmap.Dispose();
                        beatBitmap = null;
                    }
                }
            }
            return beatBitmap;
        }

        public static bool IsBeatImage(string strSelectedRtf, out int nBeat)
        {
            bool bSuccess = true;
            nBeat = 0;
            try {
                strSelectedRtf = strSelectedRtf.Replace("\r\n", string.Empty);
                // Each letter is at least 0x41, so every byte formats as exactly two hex digits
                // and the marker is eight characters long.
                string beat = string.Format("{0:x}{1:x}{2:x}{3:x}", (byte)'B', (byte)'E', (byte)'A', (byte)'T');
                int nFindPosBeat = strSelectedRtf.IndexOf(beat);
                if (nFindPosBeat < 0) {
                    throw new UserException(-1);
                }
                nFindPosBeat += beat.Length;
                // For "...4245415404..." this yields 4. If fewer than two characters follow, or
                // they are not hex, the exception is caught, nBeat stays 0 and the method returns
                // false.
                nBeat = Convert.ToInt32(strSelectedRtf.Substring(nFindPosBeat, 2), 16);
            }
            catch (Exception)
            {
                bSuccess = false;
            }
            return bSuccess;
        }
    }
}

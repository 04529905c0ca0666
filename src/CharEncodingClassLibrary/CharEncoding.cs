/*
 * Guesses the character encoding of a text file or a byte array. The byte-array overload runs its
 * tests in a fixed order: UTF-32 and UTF-16 byte order marks first, then ISO-2022-JP escape
 * sequences, then pure 7-bit ASCII. Only after those does it score the bytes as UTF-8, Shift_JIS
 * and EUC-JP and pick the strictly highest score. Each scorer counts the bytes that fit its
 * multibyte patterns and returns 0 when it meets a sequence it rejects. The file overload reads
 * the whole file into memory, passes the bytes on, and returns null if anything throws.
 */
using System;
using System.Text;
using System.IO;

namespace CharEncodingClassLibrary
{
    /// <summary>
    /// 文字エンコーディング情報を提供するクラス
    /// </summary>
    public class CharEncoding
    {
        /// <summary>
        /// 文字のエンコーディングを取得する
        /// </summary>
        /// <param name="strFileName">
        /// テキストファイル名
        /// </param>
        /// <returns>
        /// 文字エンコーディング
        /// エラー時は null
        /// </returns>
        public static Encoding GetEncoding(string strFileName)
        {
            Encoding encoding = null;
            FileStream fs = null;
            try
            {
                FileInfo fiTarget = new FileInfo(strFileName);
                // A missing file, denied access or any other failure is caught below and turns
                // into a null result.
                fs = fiTarget.OpenRead();
                byte[] bBytes = new byte[fs.Length];
                fs.Read(bBytes, 0, bBytes.Length);
                encoding = GetEncoding(bBytes);
            }
            catch (Exception)
            {
                encoding = null;
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                    fs = null;
                }
            }
            return encoding;
        }

        /// <summary>
        /// 文字のエンコーディングを取得する
        /// </summary>
        /// <param name="bBytes">
        /// テキストファイルのバイト列
        /// </param>
        /// <returns>
        /// 文字エンコーディング
        /// </returns>
        public static Encoding GetEncoding(byte[] bBytes)
        {
            // Order matters here. The UTF-32 little-endian mark FF FE 00 00 begins with the UTF-16
            // little-endian mark FF FE, so UTF-32 is tested first. JIS comes before ASCII because
            // ISO-2022-JP text is all 7-bit and would otherwise pass as ASCII.
            Endian endian;
            if (IsUtf32(bBytes, out endian))
            {
                if (endian == Endian.Little)
                {
                    // Code pages 12000 and 12001 are UTF-32 little-endian and big-endian.
                    return Encoding.GetEncoding(12000);
                }
                else if (endian == Endian.Big)
                {
                    return Encoding.GetEncoding(12001);
                }
            }
            else if (IsUtf16(bBytes, out endian))
            {
                if (endian == Endian.Little)
                {
                    return Encoding.Unicode;
                }
                else if (endian == Endian.Big)
                {
                    return Encoding.BigEndianUnicode;
                }
            }
            else if (IsJis(bBytes))
            {
                // Code page 50220 is ISO-2022-JP.
                return Encoding.GetEncoding(50220);
            }
            else if (IsAscii(bBytes))
            {
                // Reached for any input with no byte above 0x7F, including an empty array, so an
                // empty file is reported as ASCII.
                return Encoding.ASCII;
            }
            else
            {
                bool bUtf8Bom;
                // For E3 81 82, UTF-8 scores 3 for one three-byte sequence. Shift_JIS scores 2,
                // because E3 81 forms a pair and the final 82 is ignored as the last byte. EUC-JP
                // scores 0, because E3 is followed by 81, outside A1–FE. So UTF-8 wins.
                int nUtf8Score = IsUtf8(bBytes, out bUtf8Bom);
                int nShiftJisScore = IsShiftJis(bBytes);
                int nEucJpScore = IsEucJp(bBytes);
                if (nUtf8Score > 0 || nShiftJisScore > 0 || nEucJpScore > 0)
                {
                    // The winner must beat both other scores strictly, and on a tie for first no
                    // branch matches and the method ends with null. Code page 51932 is EUC-JP and
                    // 932 is Shift_JIS.
                    if (nEucJpScore > nShiftJisScore && nEucJpScore > nUtf8Score)
                    {
                        return Encoding.GetEncoding(51932);
                    }
                    else if (nShiftJisScore > nEucJpScore && nShiftJisScore > nUtf8Score)
                    {
                        return Encoding.GetEncoding(932);
                    }
                    else if (nUtf8Score > nEucJpScore && nUtf8Score > nShiftJisScore)
                    {
                        return Encoding.UTF8;
                    }
                }
                else
                {
                    return null;
                }
            }
            return null;
        }

        /// <summary>
        /// True only for a four-byte UTF-32 byte order mark at offset 0, since the content is not
        /// examined.
        /// </summary>
        public static bool IsUtf32(byte[] bBytes, out Endian endian)
        {
            endian = Endian.Unknown;
            const int BOM_SIZE = 4;
            if (bBytes.Length >= BOM_SIZE)
            {
                if (bBytes[0] == 0xFF && bBytes[1] == 0xFE && bBytes[2] == 0x00 && bBytes[3] == 0x00)
                {
                    endian = Endian.Little;
                    return true;
                }
                if (bBytes[0] == 0x00 && bBytes[1] == 0x00 && bBytes[2] == 0xFE && bBytes[3] == 0xFF)
                {
                    endian = Endian.Big;
                    return true;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// Tests only the two-byte UTF-16 mark at offset 0, and because FF FE also opens the UTF-32
        /// little-endian mark, UTF-32 must be tested before it.
        /// </summary>
        public static bool IsUtf16(byte[] bBytes, out Endian endian)
        {
            endian = Endian.Unknown;
            const int BOM_SIZE = 2;
            if (bBytes.Length >= BOM_SIZE)
            {
                if (bBytes[0] == 0xFF && bBytes[1] == 0xFE)
                {
                    endian = Endian.Little;
                    return true;
                }
                if (bBytes[0] == 0xFE && bBytes[1] == 0xFF)
                {
                    endian = Endian.Big;
                    return true;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// Returns false at the first byte above 0x7F, because ISO-2022-JP is 7-bit, and true at
        /// the first escape sequence found. Plain 7-bit text with no escape returns false.
        /// </summary>
        public static bool IsJis(byte[] bBytes)
        {
            byte b1, b2, b3, b4, b5, b6;
            for (int i = 0; i < bBytes.Length; i++)
            {
                b1 = bBytes[i];
                if (b1 > 0x7F)
                {
                    return false;
                }
                // While at least two bytes follow, it matches ESC ( B and ESC ( J (ASCII or
                // JIS-Roman), ESC ( I (half-width katakana), and ESC $ @ and ESC $ B (JIS X 0208).
                if (i < (bBytes.Length - 2))
                {
                    b2 = bBytes[i + 1];
                    b3 = bBytes[i + 2];
                    if (b1 == 0x1B && b2 == 0x28 && b3 == 0x42)
                    {
                        return true;
                    }
                    if (b1 == 0x1B && b2 == 0x28 && b3 == 0x4A)
                    {
                        return true;
                    }
                    if (b1 == 0x1B && b2 == 0x28 && b3 == 0x49)
                    {
                        return true;
                    }
                    if (b1 == 0x1B && b2 == 0x24 && b3 == 0x40)
                    {
                        return true;
                    }
                    if (b1 == 0x1B && b2 == 0x24 && b3 == 0x42)
                    {
                        return true;
                    }
                }
                else if (i < (bBytes.Length - 3))
                {
                    b2 = bBytes[i + 1];
                    b3 = bBytes[i + 2];
                    b4 = bBytes[i + 3];
                    if (b1 == 0x1B && b2 == 0x24 && b3 == 0x28 && b4 == 0x44)
                    {
                        return true;
                    }
                }
                else if (i < (bBytes.Length - 5))
                {
                    b2 = bBytes[i + 1];
                    b3 = bBytes[i + 2];
                    b4 = bBytes[i + 3];
                    b5 = bBytes[i + 4];
                    b6 = bBytes[i + 5];
                    if (b1 == 0x1B && b2 == 0x26 && b3 == 0x40 && b4 == 0x1B && b5 == 0x24 && b6 == 0x42)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public static bool IsAscii(byte[] bBytes)
        {
            for (int i = 0; i < bBytes.Length; i++)
            {
                if (bBytes[i] > 0x7F)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Counts the bytes that fall in valid pairs, with a lead of 81–9F or E0–FC and a trail of
        /// 40–7E or 80–FC. For 88 9F 41 the pair scores 2 and the ASCII 41 adds nothing, giving 2.
        /// </summary>
        public static int IsShiftJis(byte[] bBytes)
        {
            byte b1, b2;
            int nMultibyteCount = 0;
            for (int i = 0; i < bBytes.Length; i++) {
                b1 = bBytes[i];
                // Bytes A1–DF are single-byte half-width katakana and are skipped without scoring.
                // Any other high byte must start a pair, unless it is the last byte, in which case
                // it is ignored.
                if ((b1 > 0x7F) && (b1 < 0xA1 || b1 > 0xDF))
                {
                    if (i < (bBytes.Length - 1))
                    {
                        b2 = bBytes[i + 1];
                        if (((b1 >= 0x81 && b1 <= 0x9F) || (b1 >= 0xE0 && b1 <= 0xFC)) && ((b2 >= 0x40 && b2 <= 0x7E) || (b2 >= 0x80 && b2 <= 0xFC)))
                        {
                            i++;
                            nMultibyteCount += 2;
                        }
                        else {
                            // A single invalid pair rejects the whole input, so for example 0x80
                            // as a lead byte gives 0.
                            return 0;
                        }
                    }
                }
            }
            return nMultibyteCount;
        }

        /// <summary>
        /// A pair of bytes in A1–FE is a JIS X 0208 character, 8E plus A1–DF is half-width
        /// katakana, and 8F plus two A1–FE bytes is JIS X 0212. ASCII bytes and a high final byte
        /// add nothing.
        /// </summary>
        public static int IsEucJp(byte[] bBytes)
        {
            byte b1, b2, b3;
            int nMultibyteCount = 0;
            for (int i = 0; i < bBytes.Length; i++)
            {
                b1 = bBytes[i];
                if (b1 > 0x7F && i < (bBytes.Length - 1))
                {
                    b2 = bBytes[i + 1];
                    if (b1 >= 0xA1 && b1 <= 0xFE && b2 >= 0xA1 && b2 <= 0xFE)
                    {
                        i++;
                        nMultibyteCount += 2;
                    }
                    else if (b1 == 0x8E && b2 >= 0xA1 && b2 <= 0xDF)
                    {
                        i++;
                        nMultibyteCount += 2;
                    }
                    else if (i < (bBytes.Length - 2))
                    {
                        b3 = bBytes[i + 2];
                        if (b1 == 0x8F && b2 >= 0xA1 && b2 <= 0xFE && b3 >= 0xA1 && b3 <= 0xFE)
                        {
                            i += 2;
                            nMultibyteCount += 3;
                        }
                        else
                        {
                            // A high lead byte that fits none of the three forms rejects the whole
                            // input, and so does one with only a single byte after it that fits
                            // neither two-byte form.
                            return 0;
                        }
                    }
                    else
                    {
                        return 0;
                    }
                }
            }
            return nMultibyteCount;
        }

        /// <summary>
        /// Counts the bytes in two-, three- and four-byte sequences, with leads C0–DF, E0–EF and
        /// F0–F7 and continuation bytes 80–BF. It sets bBom for any EF BB BF it meets, wherever
        /// that sequence appears.
        /// </summary>
        public static int IsUtf8(byte[] bBytes, out bool bBom)
        {
            byte b1, b2, b3, b4;
            int nMultibyteCount = 0;
            bBom = false;
            for (int i = 0; i < bBytes.Length; i++)
            {
                b1 = bBytes[i];
                if ((i < (bBytes.Length - 1)) && (b1 > 0x7F))
                {
                    b2 = bBytes[i + 1];
                    if (b1 >= 0xC0 && b1 <= 0xDF && b2 >= 0x80 && b2 <= 0xBF)
                    {
                        i++;
                        nMultibyteCount += 2;
                    }
                    else if (i < (bBytes.Length - 2))
                    {
                        b3 = bBytes[i + 2];
                        // The byte order mark is also a valid three-byte sequence, so it scores 3
                        // like any other.
                        if (b1 == 0xEF && b2 == 0xBB && b3 == 0xBF)
                        {
                            bBom = true;
                            i += 2;
                            nMultibyteCount += 3;
                        }
                        else if (b1 >= 0xE0 && b1 <= 0xEF && b2 >= 0x80 && b2 <= 0xBF && b3 >= 0x80 && b3 <= 0xBF)
                        {
                            i += 2;
                            nMultibyteCount += 3;
                        }
                        else if (i < (bBytes.Length - 3))
                        {
                            // Four-byte sequences are tried only when at least three bytes follow
                            // the lead. A high byte that fits nothing here adds nothing, and
                            // scanning moves on to the next byte.
                            b4 = bBytes[i + 3];
                            if (b1 >= 0xF0 && b1 <= 0xF7 && b2 >= 0x80 && b2 <= 0xBF && b3 >= 0x80 && b3 <= 0xBF && b4 >= 0x80 && b4 <= 0xBF)
                            {
                                i += 3;
                                nMultibyteCount += 4;
                            }
                        }
                        else
                        {
                            // A high lead byte with exactly one byte after it, when the two do not
                            // form a two-byte sequence, rejects the whole input.
                            return 0;
                        }
                    }
                }
            }
            return nMultibyteCount;
        }
    }
}

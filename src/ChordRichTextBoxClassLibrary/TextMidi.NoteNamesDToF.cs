using System;
using System.Drawing.Text;
using System.Windows.Forms;

namespace ChordRichTextBoxClassLibrary
{
    public partial class TextMidi : IDisposable
    {
        /// <summary>
        /// Determines whether this string is a レb音符.
        /// </summary>
        /// <param name="strParam">This string.</param>
        /// <param name="nNoteIndex">Index of the note.</param>
        /// <param name="nCharIndex">Number of characters of the note.</param>
        /// <returns>true if this string is a レb音符, false if not.</returns>
        private bool IsDbNote(string strParam, out int nNoteIndex, out int nCharIndex)
        {
            // Both outputs are -1 whenever the method returns false.
            nNoteIndex = -1;
            nCharIndex = -1;

            /// <summary>
            /// 他の音符だったらfalseを返す
            /// </summary>
            if (this.IsDbbNote(strParam)) { return false; }

            //レb
            if (strParam.StartsWith("レb") || strParam.StartsWith("レ♭"))
            {
                // nNoteIndex follows one pattern across this file. The natural and its n form
                // share a value. A sharp adds one, an x adds two, a flat subtracts one and a
                // double flat two. D is 2, so D flat is 1, D sharp 3 and Dx 4.
                nNoteIndex = 1;
                // nCharIndex is the number of characters the spelling takes; "レb" and "レ♭" are 2.
                nCharIndex = 2;
                return true;
            }

            //ﾚb
            if (strParam.StartsWith("ﾚb") || strParam.StartsWith("ﾚ♭"))
            {
                nNoteIndex = 1;
                nCharIndex = 2;
                return true;
            }

            //Reb
            if (strParam.StartsWith("Re", StringComparison.CurrentCultureIgnoreCase) && strParam.Length > 2)
            {
                // 'b' is matched in lower case only, even though "Re" itself ignores case: "REb"
                // is a flat but "ReB" is not. The Length > 2 test keeps strParam[2] in range.
                // Convert.ToChar needs a one-character string, which "♭" is.
                if (strParam[2] == 'b' || strParam[2] == Convert.ToChar("♭"))
                {
                    nNoteIndex = 1;
                    // Three characters: "Re" plus the accidental.
                    nCharIndex = 3;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// レ音符かどうか
        /// </summary>
        /// <param name="strParam"></param>
        /// <returns></returns>
        private bool IsDNote(string strParam, bool fStartsWith)
        {
            /// <summary>
            /// 他の音符だったらfalseを返す
            /// </summary>
            if (this.IsDbNote(strParam)) { return false; }
            // Together with the IsDbNote test above, these reject spellings that carry an
            // accidental. They matter only in prefix mode, where "レ#" starts with "レ" and would
            // otherwise count as a plain D. In exact mode only the bare name can pass anyway.
            if (this.IsDsNote(strParam)) { return false; }
            if (this.IsDnNote(strParam)) { return false; }
            if (this.IsDxNote(strParam)) { return false; }

            //レ
            if(fStartsWith ? strParam.StartsWith("レ") : strParam.Equals("レ")) { return true; }

            //ﾚ
            if (fStartsWith ? strParam.StartsWith("ﾚ") : strParam.Equals("ﾚ")) { return true; }

            //Re
            if (fStartsWith ? strParam.StartsWith("Re", StringComparison.CurrentCultureIgnoreCase) : strParam.Equals("Re", StringComparison.CurrentCultureIgnoreCase)) { return true; }

            return false;
        }

        /// <summary>
        /// Prefix-only variant that also reports note value 2 and the characters consumed. It runs
        /// the same accidental exclusions first, so "レ♯" yields false with both outputs -1.
        /// </summary>
        private bool IsDNote(string strParam, out int nNoteIndex, out int nCharIndex)
        {
            nNoteIndex = -1;
            nCharIndex = -1;

            /// <summary>
            /// 他の音符だったらfalseを返す
            /// </summary>
            if (this.IsDbNote(strParam)) { return false; }
            if (this.IsDsNote(strParam)) { return false; }
            if (this.IsDnNote(strParam)) { return false; }
            if (this.IsDxNote(strParam)) { return false; }

            //レ
            if (strParam.StartsWith("レ"))
            {
                // D is 2; each kana spelling is one character.
                nNoteIndex = 2;
                nCharIndex = 1;
                return true;
            }

            //ﾚ
            if (strParam.StartsWith("ﾚ"))
            {
                nNoteIndex = 2;
                nCharIndex = 1;
                return true;
            }

            //Re
            if (strParam.StartsWith("Re", StringComparison.CurrentCultureIgnoreCase))
            {
                nNoteIndex = 2;
                // "Re" takes two characters where the kana takes one.
                nCharIndex = 2;
                return true;
            }

            return false;
        }

        /// <summary>
        /// 行の中で単独のレ音符が最初に出現するインデックスを返します。
        /// </summary>
        /// <param name="strLine">検索する行。</param>
        /// <param name="nStartIndex">開始するインデックス。</param>
        /// <returns>The index of the note, or -1.</returns>
        private int IndexOfDNoteForKey(string strLine, int nStartIndex)
        {
            int nIndex;
            // Any exception from the searches makes the method return -1 instead of throwing. This
            // covers a negative start index, a start beyond the line length, or a null line.
            try
            {
                //----------レ全角----------
                int nFullSizeKanaStart = nStartIndex;
                int nFullSizeKanaIndex;
                while ((nFullSizeKanaIndex = strLine.IndexOf("レ", nFullSizeKanaStart)) >= 0)
                {
                    // A hit counts only when the next character is the end of the line, a space, a
                    // full-width space, a tab or '='. Only the following character is tested, so
                    // the note may end a longer run of text.
                    if (nFullSizeKanaIndex + 1 >= strLine.Length ||
                        strLine[nFullSizeKanaIndex + 1] == ' ' || strLine[nFullSizeKanaIndex + 1] == '　' || strLine[nFullSizeKanaIndex + 1] == '\t' || strLine[nFullSizeKanaIndex + 1] == '=')
                    {
                        break;
                    }
                    // "レ" is one character, so the search resumes just past the rejected hit. A
                    // rejection means a following character exists, so the new start stays inside
                    // the line.
                    nFullSizeKanaStart = nFullSizeKanaIndex + 1;
                }

                //----------レ半角----------
                int nHalfSizeKanaStart = nStartIndex;
                int nHalfSizeKanaIndex;
                while ((nHalfSizeKanaIndex = strLine.IndexOf("ﾚ", nHalfSizeKanaStart)) >= 0)
                {
                    if (nHalfSizeKanaIndex + 1 >= strLine.Length ||
                        strLine[nHalfSizeKanaIndex + 1] == ' ' || strLine[nHalfSizeKanaIndex + 1] == '　' || strLine[nHalfSizeKanaIndex + 1] == '\t' || strLine[nHalfSizeKanaIndex + 1] == '=')
                    {
                        break;
                    }
                    nHalfSizeKanaStart = nHalfSizeKanaIndex + 1;
                }

                //----------Re英字----------
                int nAlphabetStart = nStartIndex;
                int nAlphabetIndex;
                // The match ignores case under the current culture, so "RE" and "re" are found
                // too. The character before the hit is not examined: in "are " the hit at 1 is
                // followed by a space and is accepted.
                while ((nAlphabetIndex = strLine.IndexOf("Re", nAlphabetStart, StringComparison.CurrentCultureIgnoreCase)) >= 0)
                {
                    if (nAlphabetIndex + 2 >= strLine.Length ||
                        strLine[nAlphabetIndex + 2] == ' ' || strLine[nAlphabetIndex + 2] == '　' || strLine[nAlphabetIndex + 2] == '\t' || strLine[nAlphabetIndex + 2] == '=')
                    {
                        break;
                    }
                    // Skips both matched characters. "Re" cannot overlap itself, so no hit is
                    // missed.
                    nAlphabetStart = nAlphabetIndex + 2;
                }

                // Picks the earlier of the two kana hits and treats a negative value as "not
                // found". If both are negative the result is -1. For example, 5 and -1 give 5, and
                // 7 and 4 give 4.
                nIndex = nFullSizeKanaIndex < nHalfSizeKanaIndex ? nFullSizeKanaIndex < 0 ? nHalfSizeKanaIndex : nFullSizeKanaIndex : nHalfSizeKanaIndex < 0 ? nFullSizeKanaIndex : nHalfSizeKanaIndex;
                // The same merge is applied with the "Re" hit. For the line "レ# re=", the "レ" at 0
                // is followed by '#' and rejected. No "ﾚ" exists, and "re" at 3 is followed by
                // '=', so the result is 3.
                nIndex = nIndex < nAlphabetIndex ? nIndex < 0 ? nAlphabetIndex : nIndex : nAlphabetIndex < 0 ? nIndex : nAlphabetIndex;
            }
            catch (Exception)
            {
                nIndex = -1;
            }
            return nIndex;
        }


        /// <summary>
        /// 行の中でレ音符が出現するインデックスを返します。
        /// </summary>
        /// <param name="strLine">検索する行。</param>
        /// <param name="nStartIndex">開始するインデックス。</param>
        /// <returns>The index of the note.</returns>
        private IndexOfNote IndexOfDNote(string strLine, int nStartIndex)
        {
            IndexOfNote indexFullSizeKana = new IndexOfDNoteFullSizeKana(strLine, nStartIndex);
            IndexOfNote indexHalfSizeKana = new IndexOfDNoteHalfSizeKana(strLine, nStartIndex);
            IndexOfNote indexAlphabet = new IndexOfDNoteAlphabet(strLine, nStartIndex);

            // Evaluated as (full - half) - alphabet, using the operator defined on IndexOfNote.
            // All three searches begin at the same nStartIndex.
            return indexFullSizeKana - indexHalfSizeKana - indexAlphabet;
        }

        /// <summary>
        /// Determines whether this string is a レn音符.
        /// </summary>
        /// <param name="strParam">This string.</param>
        /// <returns>true if this string is a レn音符, false if not.</returns>
        private bool IsDnNote(string strParam)
        {
            //レn or レN
            if (strParam.StartsWith("レn") || strParam.StartsWith("レN")) { return true; }

            //ﾚn or ﾚN
            if (strParam.StartsWith("ﾚn") || strParam.StartsWith("ﾚN")) { return true; }

            //Ren or ReN
            if (strParam.StartsWith("Re", StringComparison.CurrentCultureIgnoreCase) && strParam.Length > 2)
            {
                // Both 'n' and 'N' are accepted after a case-insensitive "Re", so "REN" counts as
                // well.
                if (strParam[2] == 'n' || strParam[2] == 'N') { return true; }
            }

            return false;
        }

        /// <summary>
        /// Determines whether this string is a レn音符.
        /// </summary>
        /// <param name="strParam">This string.</param>
        /// <param name="nNoteIndex">Index of the note.</param>
        /// <param name="nCharIndex">Number of characters of the note.</param>
        /// <returns>true if this string is a レn音符, false if not.</returns>
        private bool IsDnNote(string strParam, out int nNoteIndex, out int nCharIndex)
        {
            nNoteIndex = -1;
            nCharIndex = -1;

            //レn or レN
            if (strParam.StartsWith("レn") || strParam.StartsWith("レN"))
            {
                // Same value as plain D; the n form only changes the spelling length.
                nNoteIndex = 2;
                nCharIndex = 2;
                return true;
            }

            //ﾚn or ﾚN
            if (strParam.StartsWith("ﾚn") || strParam.StartsWith("ﾚN"))
            {
                nNoteIndex = 2;
                nCharIndex = 2;
                return true;
            }

            //Ren or ReN
            if (strParam.StartsWith("Re", StringComparison.CurrentCultureIgnoreCase) && strParam.Length > 2)
            {
                if (strParam[2] == 'n' || strParam[2] == 'N')
                {
                    nNoteIndex = 2;
                    // Three characters: "Re" plus n. The value 2 equals plain D.
                    nCharIndex = 3;
                    return true;
                }
            }

            return false;
        }





        /// <summary>
        /// Determines whether this string is a レ♯音符.
        /// </summary>
        /// <param name="strParam">This string.</param>
        /// <returns>true if this string is a レ♯音符, false if not.</returns>
        private bool IsDsNote(string strParam)
        {
            //レ#
            if (strParam.StartsWith("レ#") || strParam.StartsWith("レ♯") || strParam.StartsWith("レ＃")) { return true; }

            //ﾚ#
            if (strParam.StartsWith("ﾚ#") || strParam.StartsWith("ﾚ♯") || strParam.StartsWith("ﾚ＃")) { return true; }

            //Re#
            if (strParam.StartsWith("Re", StringComparison.CurrentCultureIgnoreCase) && strParam.Length > 2)
            {
                // Three sharp signs are accepted: ASCII '#', '♯' and full-width '＃'. Each
                // Convert.ToChar argument is a single character.
                if (strParam[2] == '#' || strParam[2] == Convert.ToChar("♯") || strParam[2] == Convert.ToChar("＃"))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Determines whether this string is a レ♯音符.
        /// </summary>
        /// <param name="strParam">This string.</param>
        /// <param name="nNoteIndex">Index of the note.</param>
        /// <param name="nCharIndex">Number of characters of the note.</param>
        /// <returns>true if this string is a レ♯音符, false if not.</returns>
        private bool IsDsNote(string strParam, out int nNoteIndex, out int nCharIndex)
        {
            nNoteIndex = -1;
            nCharIndex = -1;

            //レ#
            if (strParam.StartsWith("レ#") || strParam.StartsWith("レ♯") || strParam.StartsWith("レ＃"))
            {
                // One above D's 2; kana spellings take two characters.
                nNoteIndex = 3;
                nCharIndex = 2;
                return true;
            }

            //ﾚ#
            if (strParam.StartsWith("ﾚ#") || strParam.StartsWith("ﾚ♯") || strParam.StartsWith("ﾚ＃"))
            {
                nNoteIndex = 3;
                nCharIndex = 2;
                return true;
            }

            //Re#
            if (strParam.StartsWith("Re", StringComparison.CurrentCultureIgnoreCase) && strParam.Length > 2)
            {
                if (strParam[2] == '#' || strParam[2] == Convert.ToChar("♯") || strParam[2] == Convert.ToChar("＃"))
                {
                    nNoteIndex = 3;
                    // "Re" plus the sign is three characters.
                    nCharIndex = 3;
                    return true;
                }
            }

            return false;
        }


        /// <summary>
        /// Determines whether this string is a レx音符.
        /// </summary>
        /// <param name="strParam">This string.</param>
        /// <returns>true if this string is a レx音符, false if not.</returns>
        private bool IsDxNote(string strParam)
        {
            //レx
            if (strParam.StartsWith("レx")) { return true; }

            //ﾚx
            if (strParam.StartsWith("ﾚx")) { return true; }

            //Rex
            if (strParam.StartsWith("Re", StringComparison.CurrentCultureIgnoreCase) && strParam.Length > 2 && strParam[2] == 'x') { return true; }

            return false;
        }

        /// <summary>
        /// Determines whether this string is a レx音符.
        /// </summary>
        /// <param name="strParam">This string.</param>
        /// <param name="nNoteIndex">Index of the note.</param>
        /// <param name="nCharIndex">Number of characters of the note.</param>
        /// <returns>true if this string is a レx音符, false if not.</returns>
        private bool IsDxNote(string strParam, out int nNoteIndex, out int nCharIndex)
        {
            nNoteIndex = -1;
            nCharIndex = -1;

            //レx
            if (strParam.StartsWith("レx"))
            {
                // Two above D's 2.
                nNoteIndex = 4;
                nCharIndex = 2;
                return true;
            }

            //ﾚx
            if (strParam.StartsWith("ﾚx"))
            {
                nNoteIndex = 4;
                nCharIndex = 2;
                return true;
            }

            //Rex
            if (strParam.StartsWith("Re", StringComparison.CurrentCultureIgnoreCase) && strParam.Length > 2 && strParam[2] == 'x')
            {
                // Only lower-case 'x' is accepted, unlike 'n', which may be either case. "ReX" is
                // not a D x here.
                nNoteIndex = 4;
                nCharIndex = 3;
                return true;
            }

            return false;
        }

        
        /// <summary>
        /// Determines whether this string is a ミbb音符.
        /// </summary>
        /// <param name="strParam">This string.</param>
        /// <returns>true if this string is a ミbb音符, false if not.</returns>
        private bool IsEbbNote(string strParam)
        {
            //ミbb or ミb♭ or ミ♭b or ミ♭♭
            if (strParam.StartsWith("ミbb") || strParam.StartsWith("ミb♭") || strParam.StartsWith("ミ♭b") || strParam.StartsWith("ミ♭♭")) { return true; }

            //ﾐbb or ﾐb♭ or ﾐ♭b or ﾐ♭♭
            if (strParam.StartsWith("ﾐbb") || strParam.StartsWith("ﾐb♭") || strParam.StartsWith("ﾐ♭b") || strParam.StartsWith("ﾐ♭♭")) { return true; }

            //Mibb or Mib♭ or Mi♭b or Mi♭♭
            if (strParam.StartsWith("Mi", StringComparison.CurrentCultureIgnoreCase) && strParam.Length > 2)
            {
                // Substring(2) keeps the accidental part, and the length guard makes it non-empty.
                // The flat pairs are compared case-sensitively, so "MIbb" matches but "MiBB" does
                // not.
                string strAccidental = strParam.Substring(2);
                if (strAccidental.StartsWith("bb")) { return true; }
                if (strAccidental.StartsWith("b♭")) { return true; }
                if (strAccidental.StartsWith("♭b")) { return true; }
                if (strAccidental.StartsWith("♭♭")) { return true; }
            }

            return false;
        }

        /// <summary>
        /// Determines whether this string is a ミbb音符.
        /// </summary>
        /// <param name="strParam">This string.</param>
        /// <param name="nNoteIndex">Index of the note.</param>
        /// <param name="nCharIndex">Number of characters of the note.</param>
        /// <returns>true if this string is a ミbb音符, false if not.</returns>
        private bool IsEbbNote(string strParam, out int nNoteIndex, out int nCharIndex)
        {
            nNoteIndex = -1;
            nCharIndex = -1;

            //ミbb or ミb♭ or ミ♭b or ミ♭♭
            if (strParam.StartsWith("ミbb") || strParam.StartsWith("ミb♭") || strParam.StartsWith("ミ♭b") || strParam.StartsWith("ミ♭♭"))
            {
                // Two flats below E's 4 give 2, the same value as plain D. Kana spellings take
                // three characters.
                nNoteIndex = 2;
                nCharIndex = 3;
                return true;

            }

            //ﾐbb or ﾐb♭ or ﾐ♭b or ﾐ♭♭
            if (strParam.StartsWith("ﾐbb") || strParam.StartsWith("ﾐb♭") || strParam.StartsWith("ﾐ♭b") || strParam.StartsWith("ﾐ♭♭"))
            {
                nNoteIndex = 2;
                nCharIndex = 3;
                return true;

            }

            //Mibb or Mib♭ or Mi♭b or Mi♭♭
            if (strParam.StartsWith("Mi", StringComparison.CurrentCultureIgnoreCase) && strParam.Length > 2)
            {
                string strAccidental = strParam.Substring(2);
                if (strAccidental.StartsWith("bb"))
                {
                    nNoteIndex = 2;
                    // "Mi" plus two flat signs is four characters. The same count is returned for
                    // each of the four combinations.
                    nCharIndex = 4;
                    return true;

                }
                if (strAccidental.StartsWith("b♭"))
                {
                    nNoteIndex = 2;
                    nCharIndex = 4;
                    return true;

                }
                if (strAccidental.StartsWith("♭b"))
                {
                    nNoteIndex = 2;
                    nCharIndex = 4;
                    return true;

                }
                if (strAccidental.StartsWith("♭♭"))
                {
                    nNoteIndex = 2;
                    nCharIndex = 4;
                    return true;

                }
            }

            return false;
        }


        /// <summary>
        /// Determines whether this string is a ミb音符.
        /// </summary>
        /// <param name="strParam">This string.</param>
        /// <returns>true if this string is a ミb音符, false if not.</returns>
        private bool IsEbNote(string strParam)
        {
            /// <summary>
            /// 他の音符だったらfalseを返す
            /// </summary>
            if (this.IsEbbNote(strParam)) { return false; }

            //ミb or ミ♭
            if (strParam.StartsWith("ミb") || strParam.StartsWith("ミ♭") || strParam.StartsWith("ﾐb") || strParam.StartsWith("ﾐ♭")) { return true; }

            //Mib
            if (strParam.StartsWith("Mi", StringComparison.CurrentCultureIgnoreCase) && strParam.Length > 2)
            {
                // Lower-case 'b' or '♭' only. Double flats were already turned away by IsEbbNote,
                // since "Mibb" also passes this test.
                if (strParam[2] == 'b' || strParam[2] == Convert.ToChar("♭"))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Determines whether this string is a ミb音符.
        /// </summary>
        /// <param name="strParam">This string.</param>
        /// <returns>true if this string is a ミb音符, false if not.</returns>
        private bool IsEbNote(string strParam, out int nNoteIndex, out int nCharIndex)
        {
            nNoteIndex = -1;
            nCharIndex = -1;

            /// <summary>
            /// 他の音符だったらfalseを返す
            /// </summary>
            if (this.IsEbbNote(strParam)) { return false; }

            //ミb or ミ♭
            if (strParam.StartsWith("ミb") || strParam.StartsWith("ミ♭"))
            {
                // One below E's 4. IsEbbNote is consulted above because "ミbb" also starts with
                // "ミb".
                nNoteIndex = 3;
                nCharIndex = 2;
                return true;
            }

            //ﾐb or ﾐ♭
            if (strParam.StartsWith("ﾐb") || strParam.StartsWith("ﾐ♭"))
            {
                nNoteIndex = 3;
                nCharIndex = 2;
                return true;
            }

            //Mib
            if (strParam.StartsWith("Mi", StringComparison.CurrentCultureIgnoreCase) && strParam.Length > 2)
            {
                if (strParam[2] == 'b' || strParam[2] == Convert.ToChar("♭"))
                {
                    nNoteIndex = 3;
                    // "Mi" plus the flat sign is three characters.
                    nCharIndex = 3;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// E音符かどうか
        /// </summary>
        /// <param name="strParam"></param>
        /// <returns></returns>
        private bool IsENote(string strParam, bool fStartsWith)
        {
            /// <summary>
            /// 他の音符だったらfalseを返す
            /// </summary>
            if (this.IsEbNote(strParam)) { return false; }
            // As with D, these exclusions keep spellings like "ミ#" and "ミx" from passing the
            // prefix test for plain E.
            if (this.IsEsNote(strParam)) { return false; }
            if (this.IsEnNote(strParam)) { return false; }
            if (this.IsExNote(strParam)) { return false; }

            //ミ
            if (fStartsWith ? strParam.StartsWith("ミ") : strParam.Equals("ミ")) { return true; }

            //ﾐ
            if (fStartsWith ? strParam.StartsWith("ﾐ") : strParam.Equals("ﾐ")) { return true; }

            //Mi
            if (fStartsWith ? strParam.StartsWith("Mi", StringComparison.CurrentCultureIgnoreCase) : strParam.Equals("Mi", StringComparison.CurrentCultureIgnoreCase)) { return true; }

            return false;
        }

        /// <summary>
        /// Prefix-only E test. The value is 4, with one character for the kana and two for "Mi".
        /// </summary>
        private bool IsENote(string strParam, out int nNoteIndex, out int nCharIndex)
        {
            nNoteIndex = -1;
            nCharIndex = -1;

            /// <summary>
            /// 他の音符だったらfalseを返す
            /// </summary>
            if (this.IsEbNote(strParam)) { return false; }
            if (this.IsEsNote(strParam)) { return false; }
            if (this.IsEnNote(strParam)) { return false; }
            if (this.IsExNote(strParam)) { return false; }

            //ミ
            if (strParam.StartsWith("ミ"))
            {
                // E is 4; each kana spelling is one character.
                nNoteIndex = 4;
                nCharIndex = 1;
                return true;
            }

            //ﾐ
            if (strParam.StartsWith("ﾐ"))
            {
                nNoteIndex = 4;
                nCharIndex = 1;
                return true;
            }

            //Mi
            if (strParam.StartsWith("Mi", StringComparison.CurrentCultureIgnoreCase))
            {
                // "Mi" is two characters.
                nNoteIndex = 4;
                nCharIndex = 2;
                return true;
            }

            return false;
        }

        /// <summary>
        /// 行の中で単独のミ音符が最初に出現するインデックスを返します。
        /// </summary>
        /// <param name="strLine">検索する行。</param>
        /// <param name="nStartIndex">開始するインデックス。</param>
        /// <returns>The index of the note, or -1.</returns>
        private int IndexOfENoteForKey(string strLine, int nStartIndex)
        {
            int nIndex;
            try
            {
                //----------ミ全角----------
                int nFullSizeKanaStart = nStartIndex;
                int nFullSizeKanaIndex;
                while ((nFullSizeKanaIndex = strLine.IndexOf("ミ", nFullSizeKanaStart)) >= 0)
                {
                    // "ミ" is one character, so the delimiter is looked for at +1. The same
                    // delimiters as for D apply.
                    if (nFullSizeKanaIndex + 1 >= strLine.Length ||
                        strLine[nFullSizeKanaIndex + 1] == ' ' || strLine[nFullSizeKanaIndex + 1] == '　' || strLine[nFullSizeKanaIndex + 1] == '\t' || strLine[nFullSizeKanaIndex + 1] == '=')
                    {
                        break;
                    }
                    nFullSizeKanaStart = nFullSizeKanaIndex + 1;
                }

                //----------ミ半角----------
                int nHalfSizeKanaStart = nStartIndex;
                int nHalfSizeKanaIndex;
                while ((nHalfSizeKanaIndex = strLine.IndexOf("ﾐ", nHalfSizeKanaStart)) >= 0)
                {
                    if (nHalfSizeKanaIndex + 1 >= strLine.Length ||
                        strLine[nHalfSizeKanaIndex + 1] == ' ' || strLine[nHalfSizeKanaIndex + 1] == '　' || strLine[nHalfSizeKanaIndex + 1] == '\t' || strLine[nHalfSizeKanaIndex + 1] == '=')
                    {
                        break;
                    }
                    nHalfSizeKanaStart = nHalfSizeKanaIndex + 1;
                }

                //----------Mi英字----------
                int nAlphabetStart = nStartIndex;
                int nAlphabetIndex;
                while ((nAlphabetIndex = strLine.IndexOf("Mi", nAlphabetStart, StringComparison.CurrentCultureIgnoreCase)) >= 0)
                {
                    if (nAlphabetIndex + 2 >= strLine.Length ||
                        strLine[nAlphabetIndex + 2] == ' ' || strLine[nAlphabetIndex + 2] == '　' || strLine[nAlphabetIndex + 2] == '\t' || strLine[nAlphabetIndex + 2] == '=')
                    {
                        break;
                    }
                    nAlphabetStart = nAlphabetIndex + 2;
                }

                // Same earliest-non-negative merge as for D: the two kana hits first, then the
                // "Mi" hit on the next line.
                nIndex = nFullSizeKanaIndex < nHalfSizeKanaIndex ? nFullSizeKanaIndex < 0 ? nHalfSizeKanaIndex : nFullSizeKanaIndex : nHalfSizeKanaIndex < 0 ? nFullSizeKanaIndex : nHalfSizeKanaIndex;
                nIndex = nIndex < nAlphabetIndex ? nIndex < 0 ? nAlphabetIndex : nIndex : nAlphabetIndex < 0 ? nIndex : nAlphabetIndex;
            }
            catch (Exception)
            {
                nIndex = -1;
            }
            return nIndex;
        }

        /// <summary>
        /// 行の中でミ音符が出現するインデックスを返します。
        /// </summary>
        /// <param name="strLine">検索する行。</param>
        /// <param name="nStartIndex">開始するインデックス。</param>
        /// <returns>The index of the note.</returns>
        private IndexOfNote IndexOfENote(string strLine, int nStartIndex)
        {
            IndexOfNote indexFullSizeKana = new IndexOfENoteFullSizeKana(strLine, nStartIndex);
            IndexOfNote indexHalfSizeKana = new IndexOfENoteHalfSizeKana(strLine, nStartIndex);
            IndexOfNote indexAlphabet = new IndexOfENoteAlphabet(strLine, nStartIndex);

            // Same left-to-right combination as for D, with all three searches starting at
            // nStartIndex.
            return indexFullSizeKana - indexHalfSizeKana - indexAlphabet;
        }

        /// <summary>
        /// Determines whether this string is a ミn音符.
        /// </summary>
        /// <param name="strParam">This string.</param>
        /// <returns>true if this string is a ミn音符, false if not.</returns>
        private bool IsEnNote(string strParam)
        {
            //ミn or ミN
            if (strParam.StartsWith("ミn") || strParam.StartsWith("ミN")) { return true; }

            //ﾐn or ﾐN
            if (strParam.StartsWith("ﾐn") || strParam.StartsWith("ﾐN")) { return true; }

            //Min or MiN
            if (strParam.StartsWith("Mi", StringComparison.CurrentCultureIgnoreCase) && strParam.Length > 2)
            {
                // Any text starting with "Mi" in any case and followed by n or N is treated as E n
                // here, so a word such as "Mine" also returns true.
                if (strParam[2] == 'n' || strParam[2] == 'N') { return true; }
            }

            return false;
        }

        /// <summary>
        /// Determines whether this string is a ミn音符.
        /// </summary>
        /// <param name="strParam">This string.</param>
        /// <param name="nNoteIndex">Index of the note.</param>
        /// <param name="nCharIndex">Number of characters of the note.</param>
        /// <returns>true if this string is a ミn音符, false if not.</returns>
        private bool IsEnNote(string strParam, out int nNoteIndex, out int nCharIndex)
        {
            nNoteIndex = -1;
            nCharIndex = -1;

            //ミn or ミN
            if (strParam.StartsWith("ミn") || strParam.StartsWith("ミN"))
            {
                // Same value as plain E; two characters for the kana forms.
                nNoteIndex = 4;
                nCharIndex = 2;
                return true;
            }

            //ﾐn or ﾐN
            if (strParam.StartsWith("ﾐn") || strParam.StartsWith("ﾐN"))
            {
                nNoteIndex = 4;
                nCharIndex = 2;
                return true;
            }

            //Min or MiN
            if (strParam.StartsWith("Mi", StringComparison.CurrentCultureIgnoreCase) && strParam.Length > 2)
            {
                if (strParam[2] == 'n' || strParam[2] == 'N')
                {
                    nNoteIndex = 4;
                    nCharIndex = 3;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Determines whether this string is a ミ♯音符.
        /// </summary>
        /// <param name="strParam">This string.</param>
        /// <returns>true if this string is a ミ♯音符, false if not.</returns>
        private bool IsEsNote(string strParam)
        {
            //ミ#
            if (strParam.StartsWith("ミ#") || strParam.StartsWith("ミ♯") || strParam.StartsWith("ミ＃")) { return true; }

            //ﾐ#
            if (strParam.StartsWith("ﾐ#") || strParam.StartsWith("ﾐ♯") || strParam.StartsWith("ﾐ＃")) { return true; }

            //Mi#
            if (strParam.StartsWith("Mi", StringComparison.CurrentCultureIgnoreCase) && strParam.Length > 2)
            {
                if (strParam[2] == '#' || strParam[2] == Convert.ToChar("♯") || strParam[2] == Convert.ToChar("＃"))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Determines whether this string is a ミ♯音符.
        /// </summary>
        /// <param name="strParam">This string.</param>
        /// <param name="nNoteIndex">Index of the note.</param>
        /// <param name="nCharIndex">Number of characters of the note.</param>
        /// <returns>true if this string is a ミ♯音符, false if not.</returns>
        private bool IsEsNote(string strParam, out int nNoteIndex, out int nCharIndex)
        {
            nNoteIndex = -1;
            nCharIndex = -1;

            //ミ#
            if (strParam.StartsWith("ミ#") || strParam.StartsWith("ミ♯") || strParam.StartsWith("ミ＃"))
            {
                // One above E's 4, which is the same value as plain F's 5.
                nNoteIndex = 5;
                nCharIndex = 2;
                return true;
            }

            //ﾐ#
            if (strParam.StartsWith("ﾐ#") || strParam.StartsWith("ﾐ♯") || strParam.StartsWith("ﾐ＃"))
            {
                nNoteIndex = 5;
                nCharIndex = 2;
                return true;
            }

            //Mi#
            if (strParam.StartsWith("Mi", StringComparison.CurrentCultureIgnoreCase) && strParam.Length > 2)
            {
                if (strParam[2] == '#' || strParam[2] == Convert.ToChar("♯") || strParam[2] == Convert.ToChar("＃"))
                {
                    nNoteIndex = 5;
                    // "Mi" plus the sign is three characters.
                    nCharIndex = 3;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Determines whether this string is a ミx音符.
        /// </summary>
        /// <param name="strParam">This string.</param>
        /// <returns>true if this string is a ミx音符, false if not.</returns>
        private bool IsExNote(string strParam)
        {
            //ミx
            if (strParam.StartsWith("ミx")) { return true; }

            //ﾐx
            if (strParam.StartsWith("ﾐx")) { return true; }

            //Mix
            if (strParam.StartsWith("Mi", StringComparison.CurrentCultureIgnoreCase) && strParam.Length > 2 && strParam[2] == 'x') { return true; }

            return false;
        }

        /// <summary>
        /// Determines whether this string is a ミx音符.
        /// </summary>
        /// <param name="strParam">This string.</param>
        /// <param name="nNoteIndex">Index of the note.</param>
        /// <param name="nCharIndex">Number of characters of the note.</param>
        /// <returns>true if this string is a ミx音符, false if not.</returns>
        private bool IsExNote(string strParam, out int nNoteIndex, out int nCharIndex)
        {
            nNoteIndex = -1;
            nCharIndex = -1;

            //ミx
            if (strParam.StartsWith("ミx"))
            {
                // Two above E's 4.
                nNoteIndex = 6;
                nCharIndex = 2;
                return true;
            }

            //ﾐx
            if (strParam.StartsWith("ﾐx"))
            {
                nNoteIndex = 6;
                nCharIndex = 2;
                return true;
            }

            //Mix
            if (strParam.StartsWith("Mi", StringComparison.CurrentCultureIgnoreCase) && strParam.Length > 2 && strParam[2] == 'x')
            {
                // Lower-case 'x' only, as for D.
                nNoteIndex = 6;
                nCharIndex = 3;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Determines whether this string is a ファbb音符.
        /// </summary>
        /// <param name="strParam">This string.</param>
        /// <returns>true if this string is a ファbb音符, false if not.</returns>
        private bool IsFbbNote(string strParam)
        {
            //ファbb or ファb♭ or ファ♭b or ファ♭♭
            if (strParam.StartsWith("ファbb") || strParam.StartsWith("ファb♭") || strParam.StartsWith("ファ♭b") || strParam.StartsWith("ファ♭♭")) { return true; }

            //ﾌｧbb or ﾌｧb♭ or ﾌｧ♭b or ﾌｧ♭♭
            if (strParam.StartsWith("ﾌｧbb") || strParam.StartsWith("ﾌｧb♭") || strParam.StartsWith("ﾌｧ♭b") || strParam.StartsWith("ﾌｧ♭♭")) { return true; }

            //Fabb or Fab♭ or Fa♭b or Fa♭♭
            if (strParam.StartsWith("Fa", StringComparison.CurrentCultureIgnoreCase) && strParam.Length > 2)
            {
                string strAccidental = strParam.Substring(2);
                if (strAccidental.StartsWith("bb")) { return true; }
                if (strAccidental.StartsWith("b♭")) { return true; }
                if (strAccidental.StartsWith("♭b")) { return true; }
                if (strAccidental.StartsWith("♭♭")) { return true; }
            }

            return false;
        }

        /// <summary>
        /// Determines whether this string is a ファbb音符.
        /// </summary>
        /// <param name="strParam">This string.</param>
        /// <param name="nNoteIndex">Index of the note.</param>
        /// <param name="nCharIndex">Number of characters of the note.</param>
        /// <returns>true if this string is a ファbb音符, false if not.</returns>
        private bool IsFbbNote(string strParam, out int nNoteIndex, out int nCharIndex)
        {
            nNoteIndex = -1;
            nCharIndex = -1;

            //ファbb or ファb♭ or ファ♭b or ファ♭♭
            if (strParam.StartsWith("ファbb") || strParam.StartsWith("ファb♭") || strParam.StartsWith("ファ♭b") || strParam.StartsWith("ファ♭♭"))
            {
                // Two below F's 5. "ファbb" and "ﾌｧbb" are both four characters, because each kana
                // form of ファ is itself two characters.
                nNoteIndex = 3;
                nCharIndex = 4;
                return true;
            }

            //ﾌｧbb or ﾌｧb♭ or ﾌｧ♭b or ﾌｧ♭♭
            if (strParam.StartsWith("ﾌｧbb") || strParam.StartsWith("ﾌｧb♭") || strParam.StartsWith("ﾌｧ♭b") || strParam.StartsWith("ﾌｧ♭♭"))
            {
                nNoteIndex = 3;
                nCharIndex = 4;
                return true;
            }

            //Fabb or Fab♭ or Fa♭b or Fa♭♭
            if (strParam.StartsWith("Fa", StringComparison.CurrentCultureIgnoreCase) && strParam.Length > 2)
            {
                string strAccidental = strParam.Substring(2);
                if (strAccidental.StartsWith("bb"))
                {
                    nNoteIndex = 3;
                    // Also four for "Fa" plus two flats, so every spelling reports the same count.
                    nCharIndex = 4;
                    return true;
                }
                if (strAccidental.StartsWith("b♭"))
                {
                    nNoteIndex = 3;
                    nCharIndex = 4;
                    return true;
                }
                if (strAccidental.StartsWith("♭b"))
                {
                    nNoteIndex = 3;
                    nCharIndex = 4;
                    return true;
                }
                if (strAccidental.StartsWith("♭♭"))
                {
                    nNoteIndex = 3;
                    nCharIndex = 4;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Determines whether this string is a ファb音符.
        /// </summary>
        /// <param name="strParam">This string.</param>
        /// <returns>true if this string is a ファb音符, false if not.</returns>
        private bool IsFbNote(string strParam)
        {
            /// <summary>
            /// 他の音符だったらfalseを返す
            /// </summary>
            if (this.IsFbbNote(strParam)) { return false; }

            //ファb or ファ♭
            if (strParam.StartsWith("ファb") || strParam.StartsWith("ファ♭") || strParam.StartsWith("ﾌｧb") || strParam.StartsWith("ﾌｧ♭")) { return true; }

            //Fab
            if (strParam.StartsWith("Fa", StringComparison.CurrentCultureIgnoreCase) && strParam.Length > 2)
            {
                // IsFbbNote is asked first above, since "Fabb" also passes this test.
                if (strParam[2] == 'b' || strParam[2] == Convert.ToChar("♭"))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Determines whether this string is a ファb音符.
        /// </summary>
        /// <param name="strParam">This string.</param>
        /// <param name="nNoteIndex">Index of the note.</param>
        /// <param name="nCharIndex">Number of characters of the note.</param>
        /// <returns>true if this string is a ファb音符, false if not.</returns>
        private bool IsFbNote(string strParam, out int nNoteIndex, out int nCharIndex)
        {
            nNoteIndex = -1;
            nCharIndex = -1;

            /// <summary>
            /// 他の音符だったらfalseを返す
            /// </summary>
            if (this.IsFbbNote(strParam)) { return false; }

            //ファb or ファ♭
            if (strParam.StartsWith("ファb") || strParam.StartsWith("ファ♭"))
            {
                // One below F; this equals E's 4. Every spelling here, kana or "Fa", is three
                // characters.
                nNoteIndex = 4;
                nCharIndex = 3;
                return true;
            }

            //ﾌｧb or ﾌｧ♭
            if (strParam.StartsWith("ﾌｧb") || strParam.StartsWith("ﾌｧ♭"))
            {
                nNoteIndex = 4;
                nCharIndex = 3;
                return true;
            }

            //Fab
            if (strParam.StartsWith("Fa", StringComparison.CurrentCultureIgnoreCase) && strParam.Length > 2)
            {
                if (strParam[2] == 'b' || strParam[2] == Convert.ToChar("♭"))
                {
                    nNoteIndex = 4;
                    nCharIndex = 3;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Determines whether this string is a ファ音符.
        /// </summary>
        /// <param name="strParam">This string.</param>
        /// <returns>true if this string is a ファ音符, false if not.</returns>
        private bool IsFNote(string strParam, bool fStartsWith)
        {
            /// <summary>
            /// 他の音符だったらfalseを返す
            /// </summary>
            if (this.IsFbNote(strParam)) { return false; }
            // Same exclusions as for D and E: "ファ#" starts with "ファ" and must not count as plain
            // F.
            if (this.IsFsNote(strParam)) { return false; }
            if (this.IsFnNote(strParam)) { return false; }
            if (this.IsFxNote(strParam)) { return false; }

            //ファ
            if (fStartsWith ? strParam.StartsWith("ファ") : strParam.Equals("ファ")) { return true; }

            //ﾌｧ
            if (fStartsWith ? strParam.StartsWith("ﾌｧ") : strParam.Equals("ﾌｧ")) { return true; }

            //Fa
            if (fStartsWith ? strParam.StartsWith("Fa", StringComparison.CurrentCultureIgnoreCase) : strParam.Equals("Fa", StringComparison.CurrentCultureIgnoreCase)) { return true; }

            return false;
        }


        /// <summary>
        /// Prefix-only F test. The value is 5, and every spelling, kana or Latin, is two
        /// characters.
        /// </summary>
        private bool IsFNote(string strParam, out int nNoteIndex, out int nCharIndex)
        {
            nNoteIndex = -1;
            nCharIndex = -1;

            /// <summary>
            /// 他の音符だったらfalseを返す
            /// </summary>
            if (this.IsFbNote(strParam)) { return false; }
            if (this.IsFsNote(strParam)) { return false; }
            if (this.IsFnNote(strParam)) { return false; }
            if (this.IsFxNote(strParam)) { return false; }

            //ファ
            if (strParam.StartsWith("ファ"))
            {
                // F is 5; two characters.
                nNoteIndex = 5;
                nCharIndex = 2;
                return true;
            }

            //ﾌｧ
            if (strParam.StartsWith("ﾌｧ"))
            {
                nNoteIndex = 5;
                nCharIndex = 2;
                return true;
            }

            //Fa
            if (strParam.StartsWith("Fa", StringComparison.CurrentCultureIgnoreCase))
            {
                nNoteIndex = 5;
                nCharIndex = 2;
                return true;
            }

            return false;
        }

        /// <summary>
        /// 行の中で単独のファ音符が最初に出現するインデックスを返します。
        /// </summary>
        /// <param name="strLine">検索する行。</param>
        /// <param name="nStartIndex">開始するインデックス。</param>
        /// <returns>The index of the note, or -1.</returns>
        private int IndexOfFNoteForKey(string strLine, int nStartIndex)
        {
            int nIndex;
            try
            {
                //----------ファ全角----------
                int nFullSizeKanaStart = nStartIndex;
                int nFullSizeKanaIndex;
                while ((nFullSizeKanaIndex = strLine.IndexOf("ファ", nFullSizeKanaStart)) >= 0)
                {
                    // "ファ" is two characters, so the character tested is at +2. The end of the
                    // line is reached when index + 2 equals the length.
                    if (nFullSizeKanaIndex + 2 >= strLine.Length ||
                        strLine[nFullSizeKanaIndex + 2] == ' ' || strLine[nFullSizeKanaIndex + 2] == '　' || strLine[nFullSizeKanaIndex + 2] == '\t' || strLine[nFullSizeKanaIndex + 2] == '=')
                    {
                        break;
                    }
                    // Resumes after both characters of the rejected "ファ".
                    nFullSizeKanaStart = nFullSizeKanaIndex + 2;
                }

                //----------ファ半角----------
                int nHalfSizeKanaStart = nStartIndex;
                int nHalfSizeKanaIndex;
                while ((nHalfSizeKanaIndex = strLine.IndexOf("ﾌｧ", nHalfSizeKanaStart)) >= 0)
                {
                    // Half-width "ﾌｧ" is also two characters, hence the same +2 offset.
                    if (nHalfSizeKanaIndex + 2 >= strLine.Length ||
                        strLine[nHalfSizeKanaIndex + 2] == ' ' || strLine[nHalfSizeKanaIndex + 2] == '　' || strLine[nHalfSizeKanaIndex + 2] == '\t' || strLine[nHalfSizeKanaIndex + 2] == '=')
                    {
                        break;
                    }
                    nHalfSizeKanaStart = nHalfSizeKanaIndex + 2;
                }

                //----------Fa英字----------
                int nAlphabetStart = nStartIndex;
                int nAlphabetIndex;
                while ((nAlphabetIndex = strLine.IndexOf("Fa", nAlphabetStart, StringComparison.CurrentCultureIgnoreCase)) >= 0)
                {
                    if (nAlphabetIndex + 2 >= strLine.Length ||
                        strLine[nAlphabetIndex + 2] == ' ' || strLine[nAlphabetIndex + 2] == '　' || strLine[nAlphabetIndex + 2] == '\t' || strLine[nAlphabetIndex + 2] == '=')
                    {
                        break;
                    }
                    nAlphabetStart = nAlphabetIndex + 2;
                }

                // Same earliest-non-negative merge as for D: the two kana hits first, then the
                // "Fa" hit on the next line.
                nIndex = nFullSizeKanaIndex < nHalfSizeKanaIndex ? nFullSizeKanaIndex < 0 ? nHalfSizeKanaIndex : nFullSizeKanaIndex : nHalfSizeKanaIndex < 0 ? nFullSizeKanaIndex : nHalfSizeKanaIndex;
                nIndex = nIndex < nAlphabetIndex ? nIndex < 0 ? nAlphabetIndex : nIndex : nAlphabetIndex < 0 ? nIndex : nAlphabetIndex;
            }
            catch (Exception)
            {
                nIndex = -1;
            }
            return nIndex;
        }

        /// <summary>
        /// 行の中でファ音符が出現するインデックスを返します。
        /// </summary>
        /// <param name="strLine">検索する行。</param>
        /// <param name="nStartIndex">開始するインデックス。</param>
        /// <returns>The index of the note.</returns>
        private IndexOfNote IndexOfFNote(string strLine, int nStartIndex)
        {
            IndexOfNote indexFullSizeKana = new IndexOfFNoteFullSizeKana(strLine, nStartIndex);
            IndexOfNote indexHalfSizeKana = new IndexOfFNoteHalfSizeKana(strLine, nStartIndex);
            IndexOfNote indexAlphabet = new IndexOfFNoteAlphabet(strLine, nStartIndex);

            // Same left-to-right combination as for D, with all three searches starting at
            // nStartIndex.
            return indexFullSizeKana - indexHalfSizeKana - indexAlphabet;
        }

        /// <summary>
        /// Determines whether this string is a ファn音符.
        /// </summary>
        /// <param name="strParam">This string.</param>
        /// <returns>true if this string is a ファn音符, false if not.</returns>
        private bool IsFnNote(string strParam)
        {
            //ファn or ファN
            if (strParam.StartsWith("ファn") || strParam.StartsWith("ファN")) { return true; }

            //ﾌｧn or ﾌｧN
            if (strParam.StartsWith("ﾌｧn") || strParam.StartsWith("ﾌｧN")) { return true; }

            //Fan or FaN
            if (strParam.StartsWith("Fa", StringComparison.CurrentCultureIgnoreCase) && strParam.Length > 2)
            {
                // Either case of n is accepted after "Fa".
                if (strParam[2] == 'n' || strParam[2] == 'N') { return true; }
            }

            return false;
        }

        /// <summary>
        /// Determines whether this string is a ファn音符.
        /// </summary>
        /// <param name="strParam">This string.</param>
        /// <param name="nNoteIndex">Index of the note.</param>
        /// <param name="nCharIndex">Number of characters of the note.</param>
        /// <returns>true if this string is a ファn音符, false if not.</returns>
        private bool IsFnNote(string strParam, out int nNoteIndex, out int nCharIndex)
        {
            nNoteIndex = -1;
            nCharIndex = -1;

            //ファn or ファN
            if (strParam.StartsWith("ファn") || strParam.StartsWith("ファN")) {
                // Same value as plain F; three characters for every spelling.
                nNoteIndex = 5;
                nCharIndex = 3;
                return true; 
            }

            //ﾌｧn or ﾌｧN
            if (strParam.StartsWith("ﾌｧn") || strParam.StartsWith("ﾌｧN")) {
                nNoteIndex = 5;
                nCharIndex = 3;
                return true; 
            }

            //Fan or FaN
            if (strParam.StartsWith("Fa", StringComparison.CurrentCultureIgnoreCase) && strParam.Length > 2)
            {
                if (strParam[2] == 'n' || strParam[2] == 'N')
                {
                    nNoteIndex = 5;
                    nCharIndex = 3;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Determines whether this string is a ファ♯音符.
        /// </summary>
        /// <param name="strParam">This string.</param>
        /// <returns>true if this string is a ファ♯音符, false if not.</returns>
        private bool IsFsNote(string strParam)
        {
            //ファ#
            if (strParam.StartsWith("ファ#") || strParam.StartsWith("ファ♯") || strParam.StartsWith("ファ＃")) { return true; }

            //ﾌｧ#
            if (strParam.StartsWith("ﾌｧ#") || strParam.StartsWith("ﾌｧ♯") || strParam.StartsWith("ﾌｧ＃")) { return true; }

            //Fa#
            if (strParam.StartsWith("Fa", StringComparison.CurrentCultureIgnoreCase) && strParam.Length > 2)
            {
                // Accepts the same three sharp signs as D and E.
                if (strParam[2] == '#' || strParam[2] == Convert.ToChar("♯") || strParam[2] == Convert.ToChar("＃"))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Determines whether this string is a ファ♯音符.
        /// </summary>
        /// <param name="strParam">This string.</param>
        /// <param name="nNoteIndex">Index of the note.</param>
        /// <param name="nCharIndex">Number of characters of the note.</param>
        /// <returns>true if this string is a ファ♯音符, false if not.</returns>
        private bool IsFsNote(string strParam, out int nNoteIndex, out int nCharIndex)
        {
            nNoteIndex = -1;
            nCharIndex = -1;

            //ファ#
            if (strParam.StartsWith("ファ#") || strParam.StartsWith("ファ♯") || strParam.StartsWith("ファ＃"))
            {
                // One above F's 5; three characters for every spelling.
                nNoteIndex = 6;
                nCharIndex = 3;
                return true;
            }

            //ﾌｧ#
            if (strParam.StartsWith("ﾌｧ#") || strParam.StartsWith("ﾌｧ♯") || strParam.StartsWith("ﾌｧ＃"))
            {
                nNoteIndex = 6;
                nCharIndex = 3;
                return true;
            }

            //Fa#
            if (strParam.StartsWith("Fa", StringComparison.CurrentCultureIgnoreCase) && strParam.Length > 2)
            {
                if (strParam[2] == '#' || strParam[2] == Convert.ToChar("♯") || strParam[2] == Convert.ToChar("＃"))
                {
                    nNoteIndex = 6;
                    nCharIndex = 3;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Determines whether this string is a ファx音符.
        /// </summary>
        /// <param name="strParam">This string.</param>
        /// <returns>true if this string is a ファx音符, false if not.</returns>
        private bool IsFxNote(string strParam)
        {
            //ファx
            if (strParam.StartsWith("ファx")) { return true; }

            //ﾌｧx
            if (strParam.StartsWith("ﾌｧx")) { return true; }

            //Fax
            if (strParam.StartsWith("Fa", StringComparison.CurrentCultureIgnoreCase) && strParam.Length > 2 && strParam[2] == 'x') { return true; }

            return false;
        }

        /// <summary>
        /// Determines whether this string is a ファx音符.
        /// </summary>
        /// <param name="strParam">This string.</param>
        /// <param name="nNoteIndex">Index of the note.</param>
        /// <param name="nCharIndex">Number of characters of the note.</param>
        /// <returns>true if this string is a ファx音符, false if not.</returns>
        private bool IsFxNote(string strParam, out int nNoteIndex, out int nCharIndex)
        {
            nNoteIndex = -1;
            nCharIndex = -1;

            //ファx
            if (strParam.StartsWith("ファx"))
            {
                // Two above F's 5; three characters.
                nNoteIndex = 7;
                nCharIndex = 3;
                return true;
            }

            //ﾌｧx
            if (strParam.StartsWith("ﾌｧx"))
            {
                nNoteIndex = 7;
                nCharIndex = 3;
                return true;
            }

            //Fax
            if (strParam.StartsWith("Fa", StringComparison.CurrentCultureIgnoreCase) && strParam.Length > 2 && strParam[2] == 'x')
            {
                // Lower-case 'x' only, so "FaX" is not matched here.
                nNoteIndex = 7;
                nCharIndex = 3;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Determines whether this string is a ソbb音符.
        /// </summary>
        /// <param name="strParam">This string.</param>
        /// <returns>true if this string is a ソbb音符, false if not.</returns>
        private bool IsGbbNote(string strParam)
        {
            //ソbb or ソb♭ or ソ♭b or ソ♭♭
            if (strParam.StartsWith("ソbb") || strParam.StartsWith("ソb♭") || strParam.StartsWith("ソ♭b") || strParam.StartsWith("ソ♭♭")) { return true; }

            //ｿbb or ｿb♭ or ｿ♭b or ｿ♭♭
            if (strParam.StartsWith("ｿbb") || strParam.StartsWith("ｿb♭") || strParam.StartsWith("ｿ♭b") || strParam.StartsWith("ｿ♭♭")) { return true; }

            //Sobb or Sob♭ or So♭b or So♭♭
            if (strParam.StartsWith("So", StringComparison.CurrentCultureIgnoreCase) && strParam.Length > 2)
            {
                // Same shape as IsEbbNote: "So" ignores case, while the accidental pair after it
                // is compared case-sensitively.
                string strAccidental = strParam.Substring(2);
                if (strAccidental.StartsWith("bb")) { return true; }
                if (strAccidental.StartsWith("b♭")) { return true; }
                if (strAccidental.StartsWith("♭b")) { return true; }
                if (strAccidental.StartsWith("♭♭")) { return true; }
            }

            return false;
        }
    }
}

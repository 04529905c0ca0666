/*
 * Recognises the solfège names for G, A and B (ソ/ラ/シ in full-width katakana, ｿ/ﾗ/ｼ in half-width
 * katakana, or So/La/Si in Latin letters with case ignored), with an optional accidental, and
 * finds where such names occur in a line of text. Most predicates come in pairs: a plain
 * true/false test, and an overload that also reports a note index and how many characters the name
 * takes up. Tests for the natural name call the accidental tests first, and flat tests call the
 * double-flat test first, so the more specific spelling is always settled before the shorter
 * prefix it contains. The search helpers scan each spelling on its own and return whichever hit
 * comes first.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;

namespace ChordRichTextBoxClassLibrary
{
    public partial class TextMidi : IDisposable
    {
        /// <summary>
        /// Matches a G double flat at the start of strParam, written as two flat marks in any mix
        /// of 'b' and '♭'. On a match, nNoteIndex is 5, two below plain G's 7. nCharIndex is the
        /// length of the name plus its accidental: 3 for the one-character kana forms and 4 for the
        /// two-letter Latin form. strParam must not be null, because the first StartsWith call
        /// would throw.
        /// </summary>
        private bool IsGbbNote(string strParam, out int nNoteIndex, out int nCharIndex)
        {
            nNoteIndex = -1;
            nCharIndex = -1;

            // Each of the four spellings is listed separately because 'b' and '♭' are different
            // characters. StartsWith simply returns false on strings shorter than the pattern, so
            // these kana branches need no length check.
            if (strParam.StartsWith("ソbb") || strParam.StartsWith("ソb♭") || strParam.StartsWith("ソ♭b") || strParam.StartsWith("ソ♭♭"))
            {
                nNoteIndex = 5;
                nCharIndex = 3;
                return (true);
            }
            else if (strParam.StartsWith("ｿbb") || strParam.StartsWith("ｿb♭") || strParam.StartsWith("ｿ♭b") || strParam.StartsWith("ｿ♭♭"))
            {
                nNoteIndex = 5;
                nCharIndex = 3;
                return (true);
            }
            else if (strParam.StartsWith("So", StringComparison.CurrentCultureIgnoreCase) && (strParam.Length > 2))
            {
                // The Length > 2 guard ensures Substring(2) never runs past the end. For "Sob",
                // the rest is "b", which matches none of the two-character pairs below, so the
                // call falls through and returns false.
                string strAccidental = strParam.Substring(2);
                if (strAccidental.StartsWith("bb"))
                {
                    nNoteIndex = 5;
                    // 4 = two letters for "So" plus two accidental characters. For "SO♭b7", the
                    // caller's next character to read is the '7' at index 4.
                    nCharIndex = 4;
                    return (true);
                }
                else if (strAccidental.StartsWith("b♭"))
                {
                    nNoteIndex = 5;
                    nCharIndex = 4;
                    return (true);
                }
                else if (strAccidental.StartsWith("♭b"))
                {
                    nNoteIndex = 5;
                    nCharIndex = 4;
                    return (true);
                }
                else if (strAccidental.StartsWith("♭♭"))
                {
                    nNoteIndex = 5;
                    nCharIndex = 4;
                    return (true);
                }
            }

            // When nothing matches, both out values stay at the -1 set at the top. Callers must
            // check the return value before using them.
            return (false);
        }

        /// <summary>
        /// True when strParam begins with a single G flat in any of the three spellings. The Latin
        /// form accepts only lowercase 'b' or '♭' as the third character, even though "So" itself
        /// is matched without regard to case.
        /// </summary>
        private bool IsGbNote(string strParam)
        {
            // A string such as "ソbb" also begins with "ソb", so it would pass the single-flat tests
            // below. The double-flat check runs first so that such a string returns false here
            // instead of being read as a single flat.
            if (IsGbbNote(strParam))
            {
                return (false);
            }

            if (strParam.StartsWith("ソb")
                || strParam.StartsWith("ソ♭")
                || strParam.StartsWith("ｿb")
                || strParam.StartsWith("ｿ♭")
                )
            {
                return (true);
            }
            else if (strParam.StartsWith("So", StringComparison.CurrentCultureIgnoreCase) && (strParam.Length > 2))
            {
                // Indexing [2] is safe only because of the Length > 2 guard above. Without it, a
                // bare "So" would throw IndexOutOfRangeException.
                if (strParam[2] == 'b' || strParam[2] == '♭')
                {
                    return (true);
                }
            }

            return (false);
        }

        /// <summary>
        /// Same acceptance rules as the plain IsGbNote overload, and it also reports nNoteIndex 6,
        /// one below G. nCharIndex is 2 for kana (name plus flat) and 3 for Latin. When the
        /// double-flat check matches, this returns false with both out values still -1.
        /// </summary>
        private bool IsGbNote(string strParam, out int nNoteIndex, out int nCharIndex)
        {
            nNoteIndex = -1;
            nCharIndex = -1;

            if (IsGbbNote(strParam))
            {
                return (false);
            }

            // The full-width and half-width branches give identical results because each kana is a
            // single char. Only the number of characters the name uses differs between kana and
            // Latin.
            if (strParam.StartsWith("ソb") || strParam.StartsWith("ソ♭"))
            {
                nNoteIndex = 6;
                nCharIndex = 2;
                return (true);
            }
            else if (strParam.StartsWith("ｿb") || strParam.StartsWith("ｿ♭"))
            {
                nNoteIndex = 6;
                nCharIndex = 2;
                return (true);
            }
            else if (strParam.StartsWith("So", StringComparison.CurrentCultureIgnoreCase) && (strParam.Length > 2))
            {
                if (strParam[2] == 'b' || strParam[2] == '♭')
                {
                    nNoteIndex = 6;
                    nCharIndex = 3;
                    return (true);
                }
            }

            return (false);
        }

        /// <summary>
        /// True for a G name with no accidental. Each accidental test runs first, so "ソ#", "ソb",
        /// "ソn" and "ソx" all return false here. fStartsWith chooses a prefix match or an exact
        /// match. For example, "ソ7" is accepted only when fStartsWith is true, and "ソ" is accepted
        /// either way.
        /// </summary>
        private bool IsGNote(string strParam, bool fStartsWith)
        {
            if (IsGbNote(strParam))
            {
                return (false);
            }

            if (IsGsNote(strParam))
            {
                return (false);
            }

            if (IsGnNote(strParam))
            {
                return (false);
            }

            if (IsGxNote(strParam))
            {
                return (false);
            }

            // In exact mode, the string equals the bare name, so the accidental checks above can
            // never have matched. They only change the result in prefix mode.
            if (fStartsWith ? strParam.StartsWith("ソ") : strParam.Equals("ソ"))
            {
                return (true);
            }
            else if (fStartsWith ? strParam.StartsWith("ｿ") : strParam.Equals("ｿ"))
            {
                return (true);
            }
            else if (fStartsWith ? strParam.StartsWith("So", StringComparison.CurrentCultureIgnoreCase) : strParam.Equals("So", StringComparison.CurrentCultureIgnoreCase))
            {
                return (true);
            }

            return (false);
        }

        /// <summary>
        /// Prefix-only form of IsGNote that also reports nNoteIndex 7, the reference value the G
        /// accidentals step from. Any accidental spelling returns false with both outs at -1, so a
        /// caller can try this method alongside the accidental variants without two of them
        /// claiming the same text.
        /// </summary>
        private bool IsGNote(string strParam, out int nNoteIndex, out int nCharIndex)
        {
            nNoteIndex = -1;
            nCharIndex = -1;

            if (IsGbNote(strParam))
            {
                return (false);
            }

            if (IsGsNote(strParam))
            {
                return (false);
            }

            if (IsGnNote(strParam))
            {
                return (false);
            }

            if (IsGxNote(strParam))
            {
                return (false);
            }

            if (strParam.StartsWith("ソ"))
            {
                nNoteIndex = 7;
                nCharIndex = 1;
                return (true);
            }
            else if (strParam.StartsWith("ｿ"))
            {
                nNoteIndex = 7;
                nCharIndex = 1;
                return (true);
            }
            else if (strParam.StartsWith("So", StringComparison.CurrentCultureIgnoreCase))
            {
                // Latin uses two characters for the name itself, so nCharIndex is 2 here against 1
                // for the kana branches.
                nNoteIndex = 7;
                nCharIndex = 2;
                return (true);
            }

            return (false);
        }

        /// <summary>
        /// Returns the earliest index at or after nStartIndex where a G name stands on its own,
        /// meaning it is followed by end of line, a space, an ideographic space (U+3000), a tab or
        /// '='. Hits followed by any other character, such as an accidental, are skipped. The
        /// result is -1 when there is no such hit, or when strLine is null or nStartIndex is out of
        /// range, because IndexOf throws in those cases and the catch below turns that into -1.
        /// </summary>
        private int IndexOfGNoteForKey(string strLine, int nStartIndex)
        {
            int nRetIndex;

            try
            {
                // Each spelling is searched on its own from the same nStartIndex. The three
                // results are merged afterwards, so a later kana hit cannot hide an earlier Latin
                // one.
                int nFullSizeKanaStart = nStartIndex;
                int nFullSizeKanaIndex;
                while ((nFullSizeKanaIndex = strLine.IndexOf("ソ", nFullSizeKanaStart)) >= 0)
                {
                    // The first test stops the next-character read from going past the end, so a
                    // name at the very end of the line counts as standing alone.
                    if (((nFullSizeKanaIndex + 1) >= strLine.Length) || (strLine[nFullSizeKanaIndex + 1] == ' ') || (strLine[nFullSizeKanaIndex + 1] == '\u3000') || (strLine[nFullSizeKanaIndex + 1] == '\t') || (strLine[nFullSizeKanaIndex + 1] == '='))
                    {
                        break;
                    }

                    // Searching resumes one character after the rejected hit. If the loop ends
                    // because IndexOf found nothing, the index variable holds -1 rather than the
                    // last rejected position.
                    nFullSizeKanaStart = (nFullSizeKanaIndex + 1);
                }

                // カタカナ「ソ」(halfsize)の以降の文字
                int nHalfSizeKanaStart = nStartIndex;
                int nHalfSizeKanaIndex;
                while ((nHalfSizeKanaIndex = strLine.IndexOf("ｿ", nHalfSizeKanaStart)) >= 0)
                {
                    if (((nHalfSizeKanaIndex + 1) >= strLine.Length) || (strLine[nHalfSizeKanaIndex + 1] == ' ') || (strLine[nHalfSizeKanaIndex + 1] == '\u3000') || (strLine[nHalfSizeKanaIndex + 1] == '\t') || (strLine[nHalfSizeKanaIndex + 1] == '='))
                    {
                        break;
                    }

                    nHalfSizeKanaStart = (nHalfSizeKanaIndex + 1);
                }

                // For Latin, the character checked is the one two positions after the hit, because
                // the name is two letters long.
                int nAlphabetStart = nStartIndex;
                int nAlphabetIndex;
                while ((nAlphabetIndex = strLine.IndexOf("So", nAlphabetStart, StringComparison.CurrentCultureIgnoreCase)) >= 0)
                {
                    if (((nAlphabetIndex + 2) >= strLine.Length) || (strLine[nAlphabetIndex + 2] == ' ') || (strLine[nAlphabetIndex + 2] == '\u3000') || (strLine[nAlphabetIndex + 2] == '\t') || (strLine[nAlphabetIndex + 2] == '='))
                    {
                        break;
                    }

                    // Skipping two characters moves past the rejected "So". For "SoSo=", the hit
                    // at 0 is followed by 'S' and rejected, and the search resumes at 2, finds
                    // "So" followed by '=', and yields 2.
                    nAlphabetStart = (nAlphabetIndex + 2);
                }

                // Smaller of the two kana indices, treating -1 as "not found". With full = 3 and
                // half = -1: 3 < -1 is false, half is negative, so the result is 3. With both at
                // -1, the result is -1. With 2 and 5, the result is 2.
                nRetIndex = (nFullSizeKanaIndex < nHalfSizeKanaIndex) ? ((nFullSizeKanaIndex < 0) ? nHalfSizeKanaIndex : nFullSizeKanaIndex) : ((nHalfSizeKanaIndex < 0) ? nFullSizeKanaIndex : nHalfSizeKanaIndex);
                // The same minimum rule merges in the Latin index. With nRetIndex = -1 and Latin =
                // 4: -1 < 4, and nRetIndex is negative, so the result is 4.
                nRetIndex = (nRetIndex < nAlphabetIndex) ? ((nRetIndex < 0) ? (nAlphabetIndex) : nRetIndex) : ((nAlphabetIndex < 0) ? nRetIndex : nAlphabetIndex);
            }
            catch (Exception ex)
            {
                // Any failure inside the scan is only written to the debug output, and the method
                // reports "not found" instead of passing the exception on.
                Debug.WriteLine("Error: TestMidi.IndexOfGNoteForKey() msg=" + ex.Message);
                nRetIndex = -1;
            }

            return (nRetIndex);
        }

        /// <summary>
        /// Builds one search result for each spelling (full-width kana, half-width kana, Latin)
        /// from the same line and start index, and combines them with the '-' operator. On these
        /// class types, '-' is a user-defined operator, not arithmetic. It is applied left to
        /// right: full-size with half-size first, then that result with the Latin one.
        /// </summary>
        private IndexOfNote IndexOfGNote(string strLine, int nStartIndex)
        {
            IndexOfGNoteFullSizeKana retFullSizeKana = new IndexOfGNoteFullSizeKana(strLine, nStartIndex);
            IndexOfGNoteHalfSizeKana retHalfSizeKana = new IndexOfGNoteHalfSizeKana(strLine, nStartIndex);
            IndexOfGNoteAlphabet retAlphabet = new IndexOfGNoteAlphabet(strLine, nStartIndex);

            return (retFullSizeKana - retHalfSizeKana - retAlphabet);
        }

        /// <summary>
        /// True when the G name is followed by a natural sign, written as 'n' or 'N' in every
        /// spelling. No other predicate is consulted, because no other G spelling in this class
        /// begins with these characters.
        /// </summary>
        private bool IsGnNote(string strParam)
        {
            if (strParam.StartsWith("ソn") || strParam.StartsWith("ソN"))
            {
                return (true);
            }
            else if (strParam.StartsWith("ｿn") || strParam.StartsWith("ｿN"))
            {
                return (true);
            }
            else if (strParam.StartsWith("So", StringComparison.CurrentCultureIgnoreCase) && (strParam.Length > 2))
            {
                if (strParam[2] == 'n' || strParam[2] == 'N')
                {
                    return (true);
                }
            }

            return (false);
        }

        /// <summary>
        /// A natural gives nNoteIndex 7, the same as plain G. The separate predicate records only
        /// that the sign was written, and nCharIndex counts it: 2 for kana, 3 for Latin.
        /// </summary>
        private bool IsGnNote(string strParam, out int nNoteIndex, out int nCharIndex)
        {
            nNoteIndex = -1;
            nCharIndex = -1;

            if (strParam.StartsWith("ソn") || strParam.StartsWith("ソN"))
            {
                nNoteIndex = 7;
                nCharIndex = 2;
                return (true);
            }
            else if (strParam.StartsWith("ｿn") || strParam.StartsWith("ｿN"))
            {
                nNoteIndex = 7;
                nCharIndex = 2;
                return (true);
            }
            else if (strParam.StartsWith("So", StringComparison.CurrentCultureIgnoreCase) && (strParam.Length > 2))
            {
                if (strParam[2] == 'n' || strParam[2] == 'N')
                {
                    nNoteIndex = 7;
                    nCharIndex = 3;
                    return (true);
                }
            }

            return (false);
        }

        /// <summary>
        /// Three sharp characters are accepted: ASCII '#', the music sign '♯', and the full-width
        /// '＃' used in Japanese text input. All three are treated the same.
        /// </summary>
        private bool IsGsNote(string strParam)
        {
            if (strParam.StartsWith("ソ#") || strParam.StartsWith("ソ♯") || strParam.StartsWith("ソ＃"))
            {
                return (true);
            }
            else if (strParam.StartsWith("ｿ#") || strParam.StartsWith("ｿ♯") || strParam.StartsWith("ｿ＃"))
            {
                return (true);
            }
            else if (strParam.StartsWith("So", StringComparison.CurrentCultureIgnoreCase) && (strParam.Length > 2))
            {
                if (strParam[2] == '#'
                    || strParam[2] == '♯'
                    || strParam[2] == '＃'
                    )
                {
                    return (true);
                }
            }

            return (false);
        }

        /// <summary>
        /// A sharp raises the note index by one, to 8. G sharp and A flat therefore both give 8, so
        /// callers cannot tell those spellings apart from nNoteIndex alone.
        /// </summary>
        private bool IsGsNote(string strParam, out int nNoteIndex, out int nCharIndex)
        {
            nNoteIndex = -1;
            nCharIndex = -1;

            if (strParam.StartsWith("ソ#") || strParam.StartsWith("ソ♯") || strParam.StartsWith("ソ＃"))
            {
                nNoteIndex = 8;
                nCharIndex = 2;
                return (true);
            }
            else if (strParam.StartsWith("ｿ#") || strParam.StartsWith("ｿ♯") || strParam.StartsWith("ｿ＃"))
            {
                nNoteIndex = 8;
                nCharIndex = 2;
                return (true);
            }
            else if (strParam.StartsWith("So", StringComparison.CurrentCultureIgnoreCase) && (strParam.Length > 2))
            {
                if (strParam[2] == '#'
                    || strParam[2] == '♯'
                    || strParam[2] == '＃'
                    )
                {
                    nNoteIndex = 8;
                    nCharIndex = 3;
                    return (true);
                }
            }

            return (false);
        }

        /// <summary>
        /// Double sharp is recognised only with a lowercase 'x'. "SoX" and "ソX" are not matched
        /// here, unlike 'n'/'N' in the natural test.
        /// </summary>
        private bool IsGxNote(string strParam)
        {
            if (strParam.StartsWith("ソx"))
            {
                return (true);
            }
            else if (strParam.StartsWith("ｿx"))
            {
                return (true);
            }
            else if (strParam.StartsWith("So", StringComparison.CurrentCultureIgnoreCase) && (strParam.Length > 2))
            {
                if (strParam[2] == 'x')
                {
                    return (true);
                }
            }

            return (false);
        }

        /// <summary>
        /// A double sharp gives nNoteIndex 9, the same value plain A gets from IsANote. nCharIndex
        /// follows the usual rule: 2 for kana, 3 for Latin.
        /// </summary>
        private bool IsGxNote(string strParam, out int nNoteIndex, out int nCharIndex)
        {
            nNoteIndex = -1;
            nCharIndex = -1;

            if (strParam.StartsWith("ソx"))
            {
                nNoteIndex = 9;
                nCharIndex = 2;
                return (true);
            }
            else if (strParam.StartsWith("ｿx"))
            {
                nNoteIndex = 9;
                nCharIndex = 2;
                return (true);
            }
            else if (strParam.StartsWith("So", StringComparison.CurrentCultureIgnoreCase) && (strParam.Length > 2))
            {
                if (strParam[2] == 'x')
                {
                    nNoteIndex = 9;
                    nCharIndex = 3;
                    return (true);
                }
            }

            return (false);
        }

        /// <summary>
        /// True/false counterpart of the A double-flat test. It accepts the same four two-character
        /// flat combinations after ラ, ﾗ or "La" (case ignored). It is called by IsAbNote, so
        /// single-flat tests never claim a double flat.
        /// </summary>
        private bool IsAbbNote(string strParam)
        {
            if (strParam.StartsWith("ラbb") || strParam.StartsWith("ラb♭") || strParam.StartsWith("ラ♭b") || strParam.StartsWith("ラ♭♭"))
            {
                return (true);
            }
            else if (strParam.StartsWith("ﾗbb") || strParam.StartsWith("ﾗb♭") || strParam.StartsWith("ﾗ♭b") || strParam.StartsWith("ﾗ♭♭"))
            {
                return (true);
            }
            else if (strParam.StartsWith("La", StringComparison.CurrentCultureIgnoreCase) && (strParam.Length > 2))
            {
                // Guarded by Length > 2, so "La" alone never reaches Substring. For "Lab", the
                // remainder "b" matches no pair and the result is false.
                string strAccidental = strParam.Substring(2);
                if (strAccidental.StartsWith("bb"))
                {
                    return (true);
                }
                else if (strAccidental.StartsWith("b♭"))
                {
                    return (true);
                }
                else if (strAccidental.StartsWith("♭b"))
                {
                    return (true);
                }
                else if (strAccidental.StartsWith("♭♭"))
                {
                    return (true);
                }
            }

            return (false);
        }

        /// <summary>
        /// An A double flat gives nNoteIndex 7, equal to plain G. nCharIndex is 3 for kana and 4
        /// for Latin, which includes both flat characters.
        /// </summary>
        private bool IsAbbNote(string strParam, out int nNoteIndex, out int nCharIndex)
        {
            nNoteIndex = -1;
            nCharIndex = -1;

            if (strParam.StartsWith("ラbb") || strParam.StartsWith("ラb♭") || strParam.StartsWith("ラ♭b") || strParam.StartsWith("ラ♭♭"))
            {
                nNoteIndex = 7;
                nCharIndex = 3;
                return (true);
            }
            else if (strParam.StartsWith("ﾗbb") || strParam.StartsWith("ﾗb♭") || strParam.StartsWith("ﾗ♭b") || strParam.StartsWith("ﾗ♭♭"))
            {
                nNoteIndex = 7;
                nCharIndex = 3;
                return (true);
            }
            else if (strParam.StartsWith("La", StringComparison.CurrentCultureIgnoreCase) && (strParam.Length > 2))
            {
                string strAccidental = strParam.Substring(2);
                if (strAccidental.StartsWith("bb"))
                {
                    nNoteIndex = 7;
                    nCharIndex = 4;
                    return (true);
                }
                else if (strAccidental.StartsWith("b♭"))
                {
                    nNoteIndex = 7;
                    nCharIndex = 4;
                    return (true);
                }
                else if (strAccidental.StartsWith("♭b"))
                {
                    nNoteIndex = 7;
                    nCharIndex = 4;
                    return (true);
                }
                else if (strAccidental.StartsWith("♭♭"))
                {
                    nNoteIndex = 7;
                    nCharIndex = 4;
                    return (true);
                }
            }

            return (false);
        }

        /// <summary>
        /// Single A flat, after ruling out the double-flat form first. Without that order, "ラ♭♭"
        /// would be taken as a single flat here.
        /// </summary>
        private bool IsAbNote(string strParam)
        {
            if (IsAbbNote(strParam))
            {
                return (false);
            }

            if (strParam.StartsWith("ラb")
                || strParam.StartsWith("ラ♭")
                || strParam.StartsWith("ﾗb")
                || strParam.StartsWith("ﾗ♭")
                )
            {
                return (true);
            }
            else if (strParam.StartsWith("La", StringComparison.CurrentCultureIgnoreCase) && (strParam.Length > 2))
            {
                // Only the character right after the name is examined. For "Lab7", strParam[2] is
                // 'b', so the result is true.
                if (strParam[2] == 'b' || strParam[2] == '♭')
                {
                    return (true);
                }
            }

            return (false);
        }

        /// <summary>
        /// Reports nNoteIndex 8, one below A's 9, with nCharIndex 2 for kana or 3 for Latin. A
        /// double flat returns false and leaves the out values at -1.
        /// </summary>
        private bool IsAbNote(string strParam, out int nNoteIndex, out int nCharIndex)
        {
            nNoteIndex = -1;
            nCharIndex = -1;

            if (IsAbbNote(strParam))
            {
                return (false);
            }

            if (strParam.StartsWith("ラb") || strParam.StartsWith("ラ♭"))
            {
                nNoteIndex = 8;
                nCharIndex = 2;
                return (true);
            }
            else if (strParam.StartsWith("ﾗb") || strParam.StartsWith("ﾗ♭"))
            {
                nNoteIndex = 8;
                nCharIndex = 2;
                return (true);
            }
            else if (strParam.StartsWith("La", StringComparison.CurrentCultureIgnoreCase) && (strParam.Length > 2))
            {
                if (strParam[2] == 'b' || strParam[2] == '♭')
                {
                    nNoteIndex = 8;
                    nCharIndex = 3;
                    return (true);
                }
            }

            return (false);
        }

        /// <summary>
        /// A with no accidental. It follows the same rules as IsGNote: the flat, sharp, natural and
        /// double-sharp tests veto first, then fStartsWith picks prefix or exact matching against
        /// ラ, ﾗ or "La" (case ignored).
        /// </summary>
        private bool IsANote(string strParam, bool fStartsWith)
        {
            if (IsAbNote(strParam))
            {
                return (false);
            }

            if (IsAsNote(strParam))
            {
                return (false);
            }

            if (IsAnNote(strParam))
            {
                return (false);
            }

            if (IsAxNote(strParam))
            {
                return (false);
            }

            if (fStartsWith ? strParam.StartsWith("ラ") : strParam.Equals("ラ"))
            {
                return (true);
            }
            else if (fStartsWith ? strParam.StartsWith("ﾗ") : strParam.Equals("ﾗ"))
            {
                return (true);
            }
            else if (fStartsWith ? strParam.StartsWith("La", StringComparison.CurrentCultureIgnoreCase) : strParam.Equals("La", StringComparison.CurrentCultureIgnoreCase))
            {
                return (true);
            }

            return (false);
        }

        /// <summary>
        /// Prefix form giving nNoteIndex 9 and nCharIndex 1 for kana or 2 for Latin. "Lab" is
        /// rejected by the flat check before the "La" prefix test could accept it.
        /// </summary>
        private bool IsANote(string strParam, out int nNoteIndex, out int nCharIndex)
        {
            nNoteIndex = -1;
            nCharIndex = -1;

            if (IsAbNote(strParam))
            {
                return (false);
            }

            if (IsAsNote(strParam))
            {
                return (false);
            }

            if (IsAnNote(strParam))
            {
                return (false);
            }

            if (IsAxNote(strParam))
            {
                return (false);
            }

            if (strParam.StartsWith("ラ"))
            {
                nNoteIndex = 9;
                nCharIndex = 1;
                return (true);
            }
            else if (strParam.StartsWith("ﾗ"))
            {
                nNoteIndex = 9;
                nCharIndex = 1;
                return (true);
            }
            else if (strParam.StartsWith("La", StringComparison.CurrentCultureIgnoreCase))
            {
                nNoteIndex = 9;
                nCharIndex = 2;
                return (true);
            }

            return (false);
        }

        /// <summary>
        /// Earliest free-standing A name at or after nStartIndex, found with the same
        /// three-spelling scan and delimiter set as the G search. A hit counts only when followed
        /// by end of line, space, U+3000, tab or '='. Any exception becomes -1.
        /// </summary>
        private int IndexOfANoteForKey(string strLine, int nStartIndex)
        {
            int nRetIndex;

            try
            {
                int nFullSizeKanaStart = nStartIndex;
                int nFullSizeKanaIndex;
                // Example: in "ラ# ラ=" from index 0, the hit at 0 is followed by '#' and skipped.
                // Searching resumes at 1, finds 3, and '=' follows, so the loop stops with 3.
                while ((nFullSizeKanaIndex = strLine.IndexOf("ラ", nFullSizeKanaStart)) >= 0)
                {
                    if (((nFullSizeKanaIndex + 1) >= strLine.Length) || (strLine[nFullSizeKanaIndex + 1] == ' ') || (strLine[nFullSizeKanaIndex + 1] == '\u3000') || (strLine[nFullSizeKanaIndex + 1] == '\t') || (strLine[nFullSizeKanaIndex + 1] == '='))
                    {
                        break;
                    }

                    nFullSizeKanaStart = (nFullSizeKanaIndex + 1);
                }

                // カタカナ「ラ」(halfsize)の以降の文字
                int nHalfSizeKanaStart = nStartIndex;
                int nHalfSizeKanaIndex;
                while ((nHalfSizeKanaIndex = strLine.IndexOf("ﾗ", nHalfSizeKanaStart)) >= 0)
                {
                    if (((nHalfSizeKanaIndex + 1) >= strLine.Length) || (strLine[nHalfSizeKanaIndex + 1] == ' ') || (strLine[nHalfSizeKanaIndex + 1] == '\u3000') || (strLine[nHalfSizeKanaIndex + 1] == '\t') || (strLine[nHalfSizeKanaIndex + 1] == '='))
                    {
                        break;
                    }

                    nHalfSizeKanaStart = (nHalfSizeKanaIndex + 1);
                }

                int nAlphabetStart = nStartIndex;
                int nAlphabetIndex;
                while ((nAlphabetIndex = strLine.IndexOf("La", nAlphabetStart, StringComparison.CurrentCultureIgnoreCase)) >= 0)
                {
                    if (((nAlphabetIndex + 2) >= strLine.Length) || (strLine[nAlphabetIndex + 2] == ' ') || (strLine[nAlphabetIndex + 2] == '\u3000') || (strLine[nAlphabetIndex + 2] == '\t') || (strLine[nAlphabetIndex + 2] == '='))
                    {
                        break;
                    }

                    nAlphabetStart = (nAlphabetIndex + 2);
                }

                // Same minimum-ignoring-negatives merge as in the G search. The kana pair is
                // resolved first, then the Latin index. The line then yields -1 only when all
                // three searches found nothing.
                nRetIndex = (nFullSizeKanaIndex < nHalfSizeKanaIndex) ? ((nFullSizeKanaIndex < 0) ? nHalfSizeKanaIndex : nFullSizeKanaIndex) : ((nHalfSizeKanaIndex < 0) ? nFullSizeKanaIndex : nHalfSizeKanaIndex);
                nRetIndex = (nRetIndex < nAlphabetIndex) ? ((nRetIndex < 0) ? (nAlphabetIndex) : nRetIndex) : ((nAlphabetIndex < 0) ? nRetIndex : nAlphabetIndex);
            }
            catch (Exception ex)
            {
                Debug.WriteLine("Error: TestMidi.IndexOfANoteForKey() msg=" + ex.Message);
                nRetIndex = -1;
            }

            return (nRetIndex);
        }

        /// <summary>
        /// A counterpart of IndexOfGNote. The three spelling-specific results are combined through
        /// the user-defined '-' operator, applied full-size first, then half-size, then Latin.
        /// </summary>
        private IndexOfNote IndexOfANote(string strLine, int nStartIndex)
        {
            IndexOfANoteFullSizeKana retFullSizeKana = new IndexOfANoteFullSizeKana(strLine, nStartIndex);
            IndexOfANoteHalfSizeKana retHalfSizeKana = new IndexOfANoteHalfSizeKana(strLine, nStartIndex);
            IndexOfANoteAlphabet retAlphabet = new IndexOfANoteAlphabet(strLine, nStartIndex);

            return (retFullSizeKana - retHalfSizeKana - retAlphabet);
        }

        /// <summary>
        /// A natural, written with 'n' or 'N' after ラ, ﾗ or "La". Unlike the sharp and flat tests,
        /// both letter cases are allowed.
        /// </summary>
        private bool IsAnNote(string strParam)
        {
            if (strParam.StartsWith("ラn") || strParam.StartsWith("ラN"))
            {
                return (true);
            }
            else if (strParam.StartsWith("ﾗn") || strParam.StartsWith("ﾗN"))
            {
                return (true);
            }
            else if (strParam.StartsWith("La", StringComparison.CurrentCultureIgnoreCase) && (strParam.Length > 2))
            {
                if (strParam[2] == 'n' || strParam[2] == 'N')
                {
                    return (true);
                }
            }

            return (false);
        }

        /// <summary>
        /// nNoteIndex 9 matches plain A, and nCharIndex includes the natural sign: 2 for kana, 3
        /// for Latin.
        /// </summary>
        private bool IsAnNote(string strParam, out int nNoteIndex, out int nCharIndex)
        {
            nNoteIndex = -1;
            nCharIndex = -1;

            if (strParam.StartsWith("ラn") || strParam.StartsWith("ラN"))
            {
                nNoteIndex = 9;
                nCharIndex = 2;
                return (true);
            }
            else if (strParam.StartsWith("ﾗn") || strParam.StartsWith("ﾗN"))
            {
                nNoteIndex = 9;
                nCharIndex = 2;
                return (true);
            }
            else if (strParam.StartsWith("La", StringComparison.CurrentCultureIgnoreCase) && (strParam.Length > 2))
            {
                if (strParam[2] == 'n' || strParam[2] == 'N')
                {
                    nNoteIndex = 9;
                    nCharIndex = 3;
                    return (true);
                }
            }

            return (false);
        }

        /// <summary>
        /// A sharp, accepting '#', '♯' or '＃' directly after the name. For the Latin form, the
        /// Length &gt; 2 guard keeps the [2] index in range.
        /// </summary>
        private bool IsAsNote(string strParam)
        {
            if (strParam.StartsWith("ラ#") || strParam.StartsWith("ラ♯") || strParam.StartsWith("ラ＃"))
            {
                return (true);
            }
            else if (strParam.StartsWith("ﾗ#") || strParam.StartsWith("ﾗ♯") || strParam.StartsWith("ﾗ＃"))
            {
                return (true);
            }
            else if (strParam.StartsWith("La", StringComparison.CurrentCultureIgnoreCase) && (strParam.Length > 2))
            {
                if (strParam[2] == '#'
                    || strParam[2] == '♯'
                    || strParam[2] == '＃'
                    )
                {
                    return (true);
                }
            }

            return (false);
        }

        /// <summary>
        /// An A sharp gives nNoteIndex 10, the same value B flat reports. nCharIndex is 2 for kana
        /// and 3 for Latin.
        /// </summary>
        private bool IsAsNote(string strParam, out int nNoteIndex, out int nCharIndex)
        {
            nNoteIndex = -1;
            nCharIndex = -1;

            if (strParam.StartsWith("ラ#") || strParam.StartsWith("ラ♯") || strParam.StartsWith("ラ＃"))
            {
                nNoteIndex = 10;
                nCharIndex = 2;
                return (true);
            }
            else if (strParam.StartsWith("ﾗ#") || strParam.StartsWith("ﾗ♯") || strParam.StartsWith("ﾗ＃"))
            {
                nNoteIndex = 10;
                nCharIndex = 2;
                return (true);
            }
            else if (strParam.StartsWith("La", StringComparison.CurrentCultureIgnoreCase) && (strParam.Length > 2))
            {
                if (strParam[2] == '#'
                    || strParam[2] == '♯'
                    || strParam[2] == '＃'
                    )
                {
                    nNoteIndex = 10;
                    nCharIndex = 3;
                    return (true);
                }
            }

            return (false);
        }

        /// <summary>
        /// A double sharp, lowercase 'x' only. "LaX" returns false.
        /// </summary>
        private bool IsAxNote(string strParam)
        {
            if (strParam.StartsWith("ラx"))
            {
                return (true);
            }
            else if (strParam.StartsWith("ﾗx"))
            {
                return (true);
            }
            else if (strParam.StartsWith("La", StringComparison.CurrentCultureIgnoreCase) && (strParam.Length > 2))
            {
                if (strParam[2] == 'x')
                {
                    return (true);
                }
            }

            return (false);
        }

        /// <summary>
        /// An A double sharp gives nNoteIndex 11, equal to plain B's value.
        /// </summary>
        private bool IsAxNote(string strParam, out int nNoteIndex, out int nCharIndex)
        {
            nNoteIndex = -1;
            nCharIndex = -1;

            if (strParam.StartsWith("ラx"))
            {
                nNoteIndex = 11;
                nCharIndex = 2;
                return (true);
            }
            else if (strParam.StartsWith("ﾗx"))
            {
                nNoteIndex = 11;
                nCharIndex = 2;
                return (true);
            }
            else if (strParam.StartsWith("La", StringComparison.CurrentCultureIgnoreCase) && (strParam.Length > 2))
            {
                if (strParam[2] == 'x')
                {
                    nNoteIndex = 11;
                    nCharIndex = 3;
                    return (true);
                }
            }

            return (false);
        }

        /// <summary>
        /// B double flat, in any mix of 'b' and '♭' for the two flat signs. The Latin name is "Si",
        /// compared without regard to case. This test must run before the single-flat test, which
        /// calls it.
        /// </summary>
        private bool IsBbbNote(string strParam)
        {
            if (strParam.StartsWith("シbb") || strParam.StartsWith("シb♭") || strParam.StartsWith("シ♭b") || strParam.StartsWith("シ♭♭"))
            {
                return (true);
            }
            else if (strParam.StartsWith("ｼbb") || strParam.StartsWith("ｼb♭") || strParam.StartsWith("ｼ♭b") || strParam.StartsWith("ｼ♭♭"))
            {
                return (true);
            }
            else if (strParam.StartsWith("Si", StringComparison.CurrentCultureIgnoreCase) && (strParam.Length > 2))
            {
                // The remainder after "Si" is compared against the four two-character flat pairs.
                // A single trailing flat, as in "Sib", falls through to false.
                string strAccidental = strParam.Substring(2);
                if (strAccidental.StartsWith("bb"))
                {
                    return (true);
                }
                else if (strAccidental.StartsWith("b♭"))
                {
                    return (true);
                }
                else if (strAccidental.StartsWith("♭b"))
                {
                    return (true);
                }
                else if (strAccidental.StartsWith("♭♭"))
                {
                    return (true);
                }
            }

            return (false);
        }

        /// <summary>
        /// A B double flat gives nNoteIndex 9, the same as plain A. nCharIndex is 3 for kana or 4
        /// for Latin.
        /// </summary>
        private bool IsBbbNote(string strParam, out int nNoteIndex, out int nCharIndex)
        {
            nNoteIndex = -1;
            nCharIndex = -1;

            if (strParam.StartsWith("シbb") || strParam.StartsWith("シb♭") || strParam.StartsWith("シ♭b") || strParam.StartsWith("シ♭♭"))
            {
                nNoteIndex = 9;
                nCharIndex = 3;
                return (true);
            }
            else if (strParam.StartsWith("ｼbb") || strParam.StartsWith("ｼb♭") || strParam.StartsWith("ｼ♭b") || strParam.StartsWith("ｼ♭♭"))
            {
                nNoteIndex = 9;
                nCharIndex = 3;
                return (true);
            }
            else if (strParam.StartsWith("Si", StringComparison.CurrentCultureIgnoreCase) && (strParam.Length > 2))
            {
                string strAccidental = strParam.Substring(2);
                if (strAccidental.StartsWith("bb"))
                {
                    nNoteIndex = 9;
                    nCharIndex = 4;
                    return (true);
                }
                else if (strAccidental.StartsWith("b♭"))
                {
                    nNoteIndex = 9;
                    nCharIndex = 4;
                    return (true);
                }
                else if (strAccidental.StartsWith("♭b"))
                {
                    nNoteIndex = 9;
                    nCharIndex = 4;
                    return (true);
                }
                else if (strAccidental.StartsWith("♭♭"))
                {
                    nNoteIndex = 9;
                    nCharIndex = 4;
                    return (true);
                }
            }

            return (false);
        }

        /// <summary>
        /// Single B flat. The IsBbbNote veto comes first, because every double-flat spelling also
        /// starts with a single-flat prefix.
        /// </summary>
        private bool IsBbNote(string strParam)
        {
            if (IsBbbNote(strParam))
            {
                return (false);
            }

            if (strParam.StartsWith("シb")
                || strParam.StartsWith("シ♭")
                || strParam.StartsWith("ｼb")
                || strParam.StartsWith("ｼ♭")
                )
            {
                return (true);
            }
            else if (strParam.StartsWith("Si", StringComparison.CurrentCultureIgnoreCase) && (strParam.Length > 2))
            {
                if (strParam[2] == 'b' || strParam[2] == '♭')
                {
                    return (true);
                }
            }

            return (false);
        }

        /// <summary>
        /// Reports nNoteIndex 10, one below B's 11, with nCharIndex 2 for kana and 3 for Latin.
        /// </summary>
        private bool IsBbNote(string strParam, out int nNoteIndex, out int nCharIndex)
        {
            nNoteIndex = -1;
            nCharIndex = -1;

            if (IsBbbNote(strParam))
            {
                return (false);
            }

            if (strParam.StartsWith("シb") || strParam.StartsWith("シ♭"))
            {
                nNoteIndex = 10;
                nCharIndex = 2;
                return (true);
            }
            else if (strParam.StartsWith("ｼb") || strParam.StartsWith("ｼ♭"))
            {
                nNoteIndex = 10;
                nCharIndex = 2;
                return (true);
            }
            else if (strParam.StartsWith("Si", StringComparison.CurrentCultureIgnoreCase) && (strParam.Length > 2))
            {
                if (strParam[2] == 'b' || strParam[2] == '♭')
                {
                    nNoteIndex = 10;
                    nCharIndex = 3;
                    return (true);
                }
            }

            return (false);
        }

        /// <summary>
        /// B with no accidental, in prefix or exact mode as chosen by fStartsWith. Any spelling
        /// with a flat, sharp, natural or double sharp returns false, because those tests run
        /// first.
        /// </summary>
        private bool IsBNote(string strParam, bool fStartsWith)
        {
            if (IsBbNote(strParam))
            {
                return (false);
            }

            if (IsBsNote(strParam))
            {
                return (false);
            }

            if (IsBnNote(strParam))
            {
                return (false);
            }

            if (IsBxNote(strParam))
            {
                return (false);
            }

            if (fStartsWith ? strParam.StartsWith("シ") : strParam.Equals("シ"))
            {
                return (true);
            }
            else if (fStartsWith ? strParam.StartsWith("ｼ") : strParam.Equals("ｼ"))
            {
                return (true);
            }
            else if (fStartsWith ? strParam.StartsWith("Si", StringComparison.CurrentCultureIgnoreCase) : strParam.Equals("Si", StringComparison.CurrentCultureIgnoreCase))
            {
                return (true);
            }

            return (false);
        }

        /// <summary>
        /// Prefix form returning nNoteIndex 11, the highest natural-note value in this group.
        /// nCharIndex is 1 for シ or ｼ and 2 for "Si".
        /// </summary>
        private bool IsBNote(string strParam, out int nNoteIndex, out int nCharIndex)
        {
            nNoteIndex = -1;
            nCharIndex = -1;

            if (IsBbNote(strParam))
            {
                return (false);
            }

            if (IsBsNote(strParam))
            {
                return (false);
            }

            if (IsBnNote(strParam))
            {
                return (false);
            }

            if (IsBxNote(strParam))
            {
                return (false);
            }

            if (strParam.StartsWith("シ"))
            {
                nNoteIndex = 11;
                nCharIndex = 1;
                return (true);
            }
            else if (strParam.StartsWith("ｼ"))
            {
                nNoteIndex = 11;
                nCharIndex = 1;
                return (true);
            }
            else if (strParam.StartsWith("Si", StringComparison.CurrentCultureIgnoreCase))
            {
                nNoteIndex = 11;
                nCharIndex = 2;
                return (true);
            }

            return (false);
        }

        /// <summary>
        /// Earliest free-standing B name at or after nStartIndex, using the same scan-and-merge
        /// rule as the G and A searches. An out-of-range start or a null line makes IndexOf throw,
        /// which is reported as -1.
        /// </summary>
        private int IndexOfBNoteForKey(string strLine, int nStartIndex)
        {
            int nRetIndex;

            try
            {
                int nFullSizeKanaStart = nStartIndex;
                int nFullSizeKanaIndex;
                while ((nFullSizeKanaIndex = strLine.IndexOf("シ", nFullSizeKanaStart)) >= 0)
                {
                    if (((nFullSizeKanaIndex + 1) >= strLine.Length) || (strLine[nFullSizeKanaIndex + 1] == ' ') || (strLine[nFullSizeKanaIndex + 1] == '\u3000') || (strLine[nFullSizeKanaIndex + 1] == '\t') || (strLine[nFullSizeKanaIndex + 1] == '='))
                    {
                        break;
                    }

                    nFullSizeKanaStart = (nFullSizeKanaIndex + 1);
                }

                // カタカナ「シ」(halfsize)の以降の文字
                int nHalfSizeKanaStart = nStartIndex;
                int nHalfSizeKanaIndex;
                while ((nHalfSizeKanaIndex = strLine.IndexOf("ｼ", nHalfSizeKanaStart)) >= 0)
                {
                    if (((nHalfSizeKanaIndex + 1) >= strLine.Length) || (strLine[nHalfSizeKanaIndex + 1] == ' ') || (strLine[nHalfSizeKanaIndex + 1] == '\u3000') || (strLine[nHalfSizeKanaIndex + 1] == '\t') || (strLine[nHalfSizeKanaIndex + 1] == '='))
                    {
                        break;
                    }

                    nHalfSizeKanaStart = (nHalfSizeKanaIndex + 1);
                }

                int nAlphabetStart = nStartIndex;
                int nAlphabetIndex;
                // The Latin scan ignores case, so "si", "SI" and "sI" all count. Each rejected hit
                // is skipped by its two-character width.
                while ((nAlphabetIndex = strLine.IndexOf("Si", nAlphabetStart, StringComparison.CurrentCultureIgnoreCase)) >= 0)
                {
                    if (((nAlphabetIndex + 2) >= strLine.Length) || (strLine[nAlphabetIndex + 2] == ' ') || (strLine[nAlphabetIndex + 2] == '\u3000') || (strLine[nAlphabetIndex + 2] == '\t') || (strLine[nAlphabetIndex + 2] == '='))
                    {
                        break;
                    }

                    nAlphabetStart = (nAlphabetIndex + 2);
                }

                // Merge example: full = 5, half = 2. 5 < 2 is false and half is not negative, so
                // the result is 2. A Latin index of -1 then leaves 2 unchanged.
                nRetIndex = (nFullSizeKanaIndex < nHalfSizeKanaIndex) ? ((nFullSizeKanaIndex < 0) ? nHalfSizeKanaIndex : nFullSizeKanaIndex) : ((nHalfSizeKanaIndex < 0) ? nFullSizeKanaIndex : nHalfSizeKanaIndex);
                nRetIndex = (nRetIndex < nAlphabetIndex) ? ((nRetIndex < 0) ? (nAlphabetIndex) : nRetIndex) : ((nAlphabetIndex < 0) ? nRetIndex : nAlphabetIndex);
            }
            catch (Exception ex)
            {
                Debug.WriteLine("Error: TestMidi.IndexOfBNoteForKey() msg=" + ex.Message);
                nRetIndex = -1;
            }

            return (nRetIndex);
        }

        /// <summary>
        /// B counterpart of IndexOfGNote and IndexOfANote. It builds one result per spelling from
        /// the same start index and joins them with the '-' operator defined on those types.
        /// </summary>
        private IndexOfNote IndexOfBNote(string strLine, int nStartIndex)
        {
            IndexOfBNoteFullSizeKana retFullSizeKana = new IndexOfBNoteFullSizeKana(strLine, nStartIndex);
            IndexOfBNoteHalfSizeKana retHalfSizeKana = new IndexOfBNoteHalfSizeKana(strLine, nStartIndex);
            IndexOfBNoteAlphabet retAlphabet = new IndexOfBNoteAlphabet(strLine, nStartIndex);

            return (retFullSizeKana - retHalfSizeKana - retAlphabet);
        }

        /// <summary>
        /// B natural, written with 'n' or 'N'. No veto checks are needed, because no other B
        /// spelling here begins with those characters.
        /// </summary>
        private bool IsBnNote(string strParam)
        {
            if (strParam.StartsWith("シn") || strParam.StartsWith("シN"))
            {
                return (true);
            }
            else if (strParam.StartsWith("ｼn") || strParam.StartsWith("ｼN"))
            {
                return (true);
            }
            else if (strParam.StartsWith("Si", StringComparison.CurrentCultureIgnoreCase) && (strParam.Length > 2))
            {
                if (strParam[2] == 'n' || strParam[2] == 'N')
                {
                    return (true);
                }
            }

            return (false);
        }

        /// <summary>
        /// A B natural gives nNoteIndex 11, the same as plain B, with nCharIndex 2 for kana and 3
        /// for Latin.
        /// </summary>
        private bool IsBnNote(string strParam, out int nNoteIndex, out int nCharIndex)
        {
            nNoteIndex = -1;
            nCharIndex = -1;

            if (strParam.StartsWith("シn") || strParam.StartsWith("シN"))
            {
                nNoteIndex = 11;
                nCharIndex = 2;
                return (true);
            }
            else if (strParam.StartsWith("ｼn") || strParam.StartsWith("ｼN"))
            {
                nNoteIndex = 11;
                nCharIndex = 2;
                return (true);
            }
            else if (strParam.StartsWith("Si", StringComparison.CurrentCultureIgnoreCase) && (strParam.Length > 2))
            {
                if (strParam[2] == 'n' || strParam[2] == 'N')
                {
                    nNoteIndex = 11;
                    nCharIndex = 3;
                    return (true);
                }
            }

            return (false);
        }

        /// <summary>
        /// B sharp, with '#', '♯' or '＃' following シ, ｼ or "Si".
        /// </summary>
        private bool IsBsNote(string strParam)
        {
            if (strParam.StartsWith("シ#") || strParam.StartsWith("シ♯") || strParam.StartsWith("シ＃"))
            {
                return (true);
            }
            else if (strParam.StartsWith("ｼ#") || strParam.StartsWith("ｼ♯") || strParam.StartsWith("ｼ＃"))
            {
                return (true);
            }
            else if (strParam.StartsWith("Si", StringComparison.CurrentCultureIgnoreCase) && (strParam.Length > 2))
            {
                if (strParam[2] == '#'
                    || strParam[2] == '♯'
                    || strParam[2] == '＃'
                    )
                {
                    return (true);
                }
            }

            return (false);
        }

        /// <summary>
        /// A B sharp gives nNoteIndex 12, one above B's 11. This method returns it as 12; it does
        /// not wrap the value back to 0.
        /// </summary>
        private bool IsBsNote(string strParam, out int nNoteIndex, out int nCharIndex)
        {
            nNoteIndex = -1;
            nCharIndex = -1;

            if (strParam.StartsWith("シ#") || strParam.StartsWith("シ♯") || strParam.StartsWith("シ＃"))
            {
                nNoteIndex = 12;
                nCharIndex = 2;
                return (true);
            }
            else if (strParam.StartsWith("ｼ#") || strParam.StartsWith("ｼ♯") || strParam.StartsWith("ｼ＃"))
            {
                nNoteIndex = 12;
                nCharIndex = 2;
                return (true);
            }
            else if (strParam.StartsWith("Si", StringComparison.CurrentCultureIgnoreCase) && (strParam.Length > 2))
            {
                if (strParam[2] == '#'
                    || strParam[2] == '♯'
                    || strParam[2] == '＃'
                    )
                {
                    nNoteIndex = 12;
                    nCharIndex = 3;
                    return (true);
                }
            }

            return (false);
        }

        /// <summary>
        /// B double sharp, recognised only with a lowercase 'x' after the name, as for G and A.
        /// </summary>
        private bool IsBxNote(string strParam)
        {
            if (strParam.StartsWith("シx"))
            {
                return (true);
            }
            else if (strParam.StartsWith("ｼx"))
            {
                return (true);
            }
            else if (strParam.StartsWith("Si", StringComparison.CurrentCultureIgnoreCase) && (strParam.Length > 2))
            {
                if (strParam[2] == 'x')
                {
                    return (true);
                }
            }

            return (false);
        }
    }
}

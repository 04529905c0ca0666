/*
 * Answers two font questions through System.Drawing: whether a family name is among the installed
 * fonts, and which style a family can render that comes closest to a requested one. The name-based
 * GetAvailableFontStyle builds a temporary FontFamily and hands it to the FontFamily overload,
 * which tries a fixed list of candidate styles in order.
 */
using System.Drawing;
using System.Drawing.Text;

namespace StandardClassLibrary
{
    /// <summary>
    /// フォントに関するユーティリティ
    /// </summary>
    public static class FontInfo
    {
        /// <summary>
        /// 指定した名前のフォントがインストールされているかどうかを判定します。
        /// </summary>
        /// <param name="strFamilyName">(I/ )フォントの名前</param>
        /// <returns>true:インストールされている false:されていない</returns>
        public static bool ContainsInInstalledFont(string strFamilyName)
        {
            using (InstalledFontCollection fonts = new InstalledFontCollection())
            {
                // Checks installed families one by one and stops at the first match, so finding
                // the font early ends the scan.
                foreach (FontFamily family in fonts.Families)
                {
                    // string.Equals(string) compares ordinally and case-sensitively, so a name
                    // differing only in case is not found, and a null name never matches.
                    if (family.Name.Equals(strFamilyName)) return true;
                }
            }
            // Reached when the loop finishes without a match, including when no fonts are
            // installed.
            return false;
        }

        /// <summary>
        /// フォントが持っているスタイルのうち、指定したスタイルに最も近いものを求めます。
        /// 太字・斜体を持たないフォントでは、それらを外したスタイルになります (下線・取り消し線はそのまま)。
        /// </summary>
        /// <param name="fontFamily">(I/ )フォントファミリ</param>
        /// <param name="fontStyle">(I/ )指定したスタイル</param>
        /// <returns>使用できるスタイル</returns>
        public static FontStyle GetAvailableFontStyle(FontFamily fontFamily, FontStyle fontStyle)
        {
            // Keeps only the underline and strikeout bits of the request, so every fallback
            // candidate still carries them.
            FontStyle lines = fontStyle & (FontStyle.Underline | FontStyle.Strikeout);
            // Candidates go from closest to furthest: the request itself, then without italic,
            // then without bold, then the line bits alone. Example: for Bold|Italic, if the family
            // reports Bold but not Bold|Italic, the second candidate, Bold, is returned.
            FontStyle[] candidates = { fontStyle, fontStyle & ~FontStyle.Italic, fontStyle & ~FontStyle.Bold,
                                       lines, lines | FontStyle.Bold, lines | FontStyle.Italic, lines | FontStyle.Bold | FontStyle.Italic };
            foreach (FontStyle style in candidates)
            {
                if (fontFamily.IsStyleAvailable(style)) return style;
            }
            // Falls back to the unchanged request when the family reports none of the candidates.
            return fontStyle;
        }

        /// <summary>
        /// フォントが持っているスタイルのうち、指定したスタイルに最も近いものを求めます。
        /// </summary>
        /// <param name="strFamilyName">(I/ )フォントの名前</param>
        /// <param name="fontStyle">(I/ )指定したスタイル</param>
        /// <returns>使用できるスタイル</returns>
        public static FontStyle GetAvailableFontStyle(string strFamilyName, FontStyle fontStyle)
        {
            // The using block disposes the family after the call; the result is a FontStyle value,
            // so nothing refers to the disposed object.
            using (FontFamily fontFamily = new FontFamily(strFamilyName))
            {
                return GetAvailableFontStyle(fontFamily, fontStyle);
            }
        }
    }
}

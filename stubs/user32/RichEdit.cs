// Part of the user32.dll stand-in (User32Stub.dll): what Windows' rich edit control does with the EM_ messages
// that ArrangePad sends, done on Mono's RichTextBox. Mono keeps the text as lines of runs (LineTag: a font and
// a colour); they are reached by reflection, as Mono has no public way to read them without moving the selection.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace User32Stub
{
    /// <summary>
    /// Carries out four rich edit messages on Mono's RichTextBox. It reaches the control's internal
    /// document through cached reflection members, which locate a character's line and run, select
    /// ranges and recalculate the layout. A per-control table keeps the tab stops from
    /// EM_SETTABSTOPS until EM_FORMATRANGE lays out and draws text with them. Unlike Windows, the
    /// tab widths shown on screen never change.
    /// </summary>
    static class RichEdit
    {
        public const uint EM_SETTABSTOPS = 0x00CB, EM_SETMARGINS = 0x00D3, EM_FORMATRANGE = 0x0439, EM_SETCHARFORMAT = 0x0444;
        const long SCF_SELECTION = 0x0001;
        const uint CFM_BOLD = 0x1, CFM_ITALIC = 0x2, CFM_UNDERLINE = 0x4, CFM_STRIKEOUT = 0x8, CFM_FACE = 0x20000000, CFM_SIZE = 0x80000000;
        const long EC_LEFTMARGIN = 1, EC_RIGHTMARGIN = 2, EC_USEFONTINFO = 0xFFFF;

        const BindingFlags Members = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;
        static readonly FieldInfo s_Document = typeof(TextBoxBase).GetField("document", Members);
        static readonly MethodInfo s_CharIndexToLineTag = s_Document.FieldType.GetMethod("CharIndexToLineTag", Members);
        static readonly MethodInfo s_SetSelection = s_Document.FieldType.GetMethod("SetSelection", Members, null,
            new[] { s_CharIndexToLineTag.GetParameters()[1].ParameterType.GetElementType(), typeof(int),
                    s_CharIndexToLineTag.GetParameters()[1].ParameterType.GetElementType(), typeof(int) }, null);
        static readonly MethodInfo s_CalculateDocument = typeof(TextBoxBase).GetMethod("CalculateDocument", Members);
        static readonly FieldInfo s_NativeObject = typeof(Graphics).GetField("nativeObject", Members);

        [DllImport("gdiplus.dll")] static extern int GdipGetDC(IntPtr graphics, out IntPtr hdc);
        [DllImport("gdiplus.dll")] static extern int GdipReleaseDC(IntPtr graphics, IntPtr hdc);

        // EM_SETTABSTOPS で設定されたタブ位置 (ダイアログ単位)
        static readonly ConditionalWeakTable<RichTextBox, int[]> s_TabStops = new ConditionalWeakTable<RichTextBox, int[]>();

        // 文字位置の行、書式、行内の位置
        static object[] Locate(object document, int nIndex)
        {
            object[] args = { nIndex, null, null, 0 };
            s_CharIndexToLineTag.Invoke(document, args);
            return args;
        }

        static object Get(object obj, string strName) { return obj.GetType().GetProperty(strName, Members).GetValue(obj, null); }

        // 文字位置 nIndex から同じ書式の続く文字数と、その書式 (Mono の LineTag)
        static object RunAt(object document, int nIndex, out int nLength)
        {
            object[] at = Locate(document, nIndex);
            object tag = at[2];
            nLength = Math.Max(1, (int)Get(tag, "Start") - 1 + (int)Get(tag, "Length") - (int)at[3]);
            return tag;
        }

        static void Select(object document, int nStart, int nEnd)
        {
            object[] start = Locate(document, nStart), end = Locate(document, nEnd);
            s_SetSelection.Invoke(document, new[] { start[1], start[3], end[1], end[3] });
        }

        // EM_SETCHARFORMAT: dwMask の属性だけを、選択範囲の各文字の書式に設定します。
        public static IntPtr SetCharFormat(RichTextBox richTextBox, IntPtr wParam, IntPtr lParam)
        {
            // Only SCF_SELECTION is carried out. Any other wParam, such as SCF_ALL or SCF_DEFAULT,
            // returns 0 and changes nothing, unlike Windows, which applies those to the whole text
            // or to the default format.
            if ((long)wParam != SCF_SELECTION) return IntPtr.Zero;

            // Only the bold, italic, underline, strikeout, face and size mask bits take effect.
            // Other bits, such as CFM_COLOR, are ignored here, though Windows applies them.
            uint dwMask = (uint)Marshal.ReadInt32(lParam, 4);
            uint dwEffects = (uint)Marshal.ReadInt32(lParam, 8);
            int yHeight = Marshal.ReadInt32(lParam, 12);
            IntPtr pFaceName = new IntPtr(lParam.ToInt64() + 26);
            string strFaceName = Marshal.ReadInt32(lParam) == 60 ? Marshal.PtrToStringAnsi(pFaceName) : Marshal.PtrToStringUni(pFaceName);

            Func<Font, Font> change = delegate (Font font)
            {
                FontStyle style = font.Style;
                uint[] masks = { CFM_BOLD, CFM_ITALIC, CFM_UNDERLINE, CFM_STRIKEOUT };
                FontStyle[] styles = { FontStyle.Bold, FontStyle.Italic, FontStyle.Underline, FontStyle.Strikeout };
                for (int i = 0; i < masks.Length; i++)
                {
                    if ((dwMask & masks[i]) != 0) style = (dwEffects & masks[i]) != 0 ? style | styles[i] : style & ~styles[i];
                }
                return new Font((dwMask & CFM_FACE) != 0 ? strFaceName : font.FontFamily.Name,
                                (dwMask & CFM_SIZE) != 0 ? yHeight / 20f : font.SizeInPoints, style, GraphicsUnit.Point);
            };

            int nStart = richTextBox.SelectionStart, nEnd = nStart + richTextBox.SelectionLength;
            if (nStart == nEnd)
            {
                richTextBox.SelectionFont = change(richTextBox.SelectionFont ?? richTextBox.Font);
                return new IntPtr(1);
            }

            object document = s_Document.GetValue(richTextBox);
            List<KeyValuePair<int, Font>> runs = new List<KeyValuePair<int, Font>>();
            for (int i = nStart, nLength; i < nEnd; i += nLength)
            {
                runs.Add(new KeyValuePair<int, Font>(i, (Font)Get(RunAt(document, i, out nLength), "Font")));
            }
            for (int i = 0; i < runs.Count; i++)
            {
                Select(document, runs[i].Key, i + 1 < runs.Count ? runs[i + 1].Key : nEnd);
                richTextBox.SelectionFont = change(runs[i].Value);
            }
            Select(document, nStart, nEnd);
            return new IntPtr(1);
        }

        // EM_SETTABSTOPS: タブ位置を覚えます (EM_FORMATRANGE の描画で使います)。Mono の画面表示のタブ幅は変えられません。
        public static IntPtr SetTabStops(RichTextBox richTextBox, IntPtr wParam, IntPtr lParam)
        {
            int[] nTabStops = new int[(int)wParam];
            if (nTabStops.Length > 0) Marshal.Copy(lParam, nTabStops, 0, nTabStops.Length);
            s_TabStops.Remove(richTextBox);
            s_TabStops.Add(richTextBox, nTabStops);
            return new IntPtr(1);
        }

        // EM_SETMARGINS: 左右の余白 (ピクセル) を設定します。EC_USEFONTINFO は既定の余白のままとします。
        public static IntPtr SetMargins(RichTextBox richTextBox, IntPtr wParam, IntPtr lParam)
        {
            object document = s_Document.GetValue(richTextBox);
            long nLeft = (long)lParam & 0xFFFF, nRight = ((long)lParam >> 16) & 0xFFFF;
            if (((long)wParam & EC_LEFTMARGIN) != 0 && nLeft != EC_USEFONTINFO)
                document.GetType().GetField("left_margin", Members).SetValue(document, (int)nLeft);
            if (((long)wParam & EC_RIGHTMARGIN) != 0 && nRight != EC_USEFONTINFO)
                document.GetType().GetField("right_margin", Members).SetValue(document, (int)nRight);
            s_CalculateDocument.Invoke(richTextBox, null);
            richTextBox.Invalidate();
            return IntPtr.Zero;
        }

        [StructLayout(LayoutKind.Sequential)]
        struct FORMATRANGE
        {
            public IntPtr hdc, hdcTarget;
            public int nLeft, nTop, nRight, nBottom;                 // rc (twips)
            public int nPageLeft, nPageTop, nPageRight, nPageBottom; // rcPage (twips)
            public int cpMin, cpMax;
        }

        // 1 行に並べる、書式の同じ文字の並び
        class Piece { public string Text; public Font Font; public Color Color; public float X; }

        // EM_FORMATRANGE: 文字範囲を rc (twips) に収まるだけ行に折り返して、wParam が 0 以外ならデバイスコンテキストに描画し、
        // 収まらなかった最初の文字の位置を返します。
        public static IntPtr FormatRange(RichTextBox richTextBox, IntPtr wParam, IntPtr lParam)
        {
            if (lParam == IntPtr.Zero) return IntPtr.Zero;
            // Only hdc, rc and the character range are used; hdcTarget and rcPage are read but
            // play no part. Windows instead lays the text out for the hdcTarget device.
            FORMATRANGE fr = (FORMATRANGE)Marshal.PtrToStructure(lParam, typeof(FORMATRANGE));
            bool fRender = wParam != IntPtr.Zero;

            object document = s_Document.GetValue(richTextBox);
            string strText = richTextBox.Text;
            int cpMax = fr.cpMax < 0 || fr.cpMax > strText.Length ? strText.Length : fr.cpMax;
            int nIndex = Math.Max(0, fr.cpMin);

            // 印刷のページでは、Mono の FromHdc は e.Graphics と同じネイティブの Graphics を返します (HDC はそのポインタ)。
            // HDC を取られている間は使えないので、描画の間だけ HDC を返し、終わったら単位を戻して取り直します。
            // その Graphics は印刷のもので、破棄しません (ファイナライザも走らせません)。
            Graphics g = Graphics.FromHdc(fr.hdc);
            bool fPage = (IntPtr)s_NativeObject.GetValue(g) == fr.hdc;
            if (fPage) GdipReleaseDC(fr.hdc, fr.hdc);
            GraphicsUnit pageUnit = g.PageUnit;
            using (StringFormat format = (StringFormat)StringFormat.GenericTypographic.Clone())
            {
                // libgdiplus は Pixel 以外の単位では文字の位置と大きさを誤るので、ピクセルで並べます。ただし印刷のページ
                // (PostScript) では文字の位置と大きさはポイントでだけ正しいので、ポイント (72 dpi) で並べます。
                float fDpiX = fPage ? 72 : g.DpiX, fDpiY = fPage ? 72 : g.DpiY;
                g.PageUnit = fPage ? GraphicsUnit.Point : GraphicsUnit.Pixel;
                format.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
                float fLeft = fr.nLeft * fDpiX / 1440, fRight = fr.nRight * fDpiX / 1440, fTop = fr.nTop * fDpiY / 1440;
                float fBottom = fr.nBottom * fDpiY / 1440, y = fTop;
                float fTab = TabWidth(richTextBox, g, format);
                int[] nTabStops;
                s_TabStops.TryGetValue(richTextBox, out nTabStops);

                while (nIndex < cpMax)
                {
                    // 1 行分: 単語 (と後ろの空白) ごとに並べ、右端を越える単語の前で折り返す
                    List<Piece> pieces = new List<Piece>();
                    float x = fLeft, fAscent = 0, fHeight = 0;
                    int i = nIndex;
                    while (i < cpMax && strText[i] != '\n')
                    {
                        int nRunLength;
                        object tag = RunAt(document, i, out nRunLength);
                        int nRunEnd = Math.Min(cpMax, i + nRunLength), j = i + 1;
                        if (strText[i] != '\t')
                        {
                            while (j < nRunEnd && strText[j] != '\n' && strText[j] != '\t' && !(strText[j] != ' ' && strText[j - 1] == ' ')) j++;
                        }
                        Piece piece = new Piece { Text = strText.Substring(i, j - i), Font = (Font)Get(tag, "Font"), Color = (Color)Get(tag, "Color"), X = x };
                        float fWidth = piece.Text == "\t" ? NextTab(x - fLeft, fTab, nTabStops) - (x - fLeft)
                                                          : g.MeasureString(piece.Text, piece.Font, PointF.Empty, format).Width;
                        if (x + fWidth > fRight && pieces.Count > 0 && piece.Text[0] != ' ') break;
                        pieces.Add(piece);
                        x += fWidth;
                        fAscent = Math.Max(fAscent, Ascent(piece.Font, g));
                        fHeight = Math.Max(fHeight, piece.Font.GetHeight(g));
                        i = j;
                    }
                    if (pieces.Count == 0)
                    {
                        int nLength;
                        fHeight = ((Font)Get(RunAt(document, Math.Min(i, strText.Length - 1), out nLength), "Font")).GetHeight(g);
                    }
                    if (y + fHeight > fBottom && y > fTop) break;

                    if (fRender)
                    {
                        foreach (Piece piece in pieces)
                        {
                            using (Brush brush = new SolidBrush(piece.Color))
                                g.DrawString(piece.Text.TrimEnd('\t'), piece.Font, brush, piece.X, y + fAscent - Ascent(piece.Font, g), format);
                        }
                    }
                    y += fHeight;
                    nIndex = i < cpMax && strText[i] == '\n' ? i + 1 : i;
                }
            }
            if (fPage)
            {
                IntPtr hdc;
                g.PageUnit = pageUnit;
                GdipGetDC(fr.hdc, out hdc);
                GC.SuppressFinalize(g);
            }
            else g.Dispose();
            return new IntPtr(nIndex);
        }

        static float Ascent(Font font, Graphics g)
        {
            return font.GetHeight(g) * font.FontFamily.GetCellAscent(font.Style) / font.FontFamily.GetLineSpacing(font.Style);
        }

        // ダイアログ単位 (平均文字幅の 1/4) の大きさ (ピクセル)
        static float TabWidth(RichTextBox richTextBox, Graphics g, StringFormat format)
        {
            const string strSample = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz";
            return g.MeasureString(strSample, richTextBox.Font, PointF.Empty, format).Width / strSample.Length / 4;
        }

        // x (行頭から、ピクセル) の次のタブ位置。タブ位置がなければ 32 ダイアログ単位ごと、1 つなら その間隔ごと。
        static float NextTab(float x, float fUnit, int[] nTabStops)
        {
            int nInterval = nTabStops == null || nTabStops.Length == 0 ? 32 : nTabStops[nTabStops.Length == 1 ? 0 : nTabStops.Length - 1];
            if (nTabStops != null && nTabStops.Length > 1)
            {
                foreach (int nStop in nTabStops) if (nStop * fUnit > x + 0.01f) return nStop * fUnit;
                nInterval = nTabStops[nTabStops.Length - 1] - nTabStops[nTabStops.Length - 2];
            }
            return ((int)Math.Floor(x / (nInterval * fUnit) + 0.01f) + 1) * nInterval * fUnit;
        }
    }
}

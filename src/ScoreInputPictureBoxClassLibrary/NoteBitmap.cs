/*
 * Defines one note glyph for each accidental. Each glyph pairs a bitmap with the pixel used to
 * align it, the text the accidental adds to a note label and the semitone shift it adds to a MIDI
 * note number. The abstract base holds the bitmap, the alignment point and a half-size or
 * full-size character choice. Each subclass passes its bitmap resource and alignment X to the base
 * constructor and answers the three abstract properties with fixed values; the sharp, flat and
 * double-flat strings also depend on the character choice. ScoreInputPictureBox keeps one instance
 * of each subclass and switches among them, drawing Bitmap offset by CenterX and CenterY and using
 * AccidentalMarkString and AccidentalMarkOffset when it builds the label and the MIDI number.
 */
using System.Drawing;
using Project.Properties;

namespace ScoreInputPictureBoxClassLibrary
{
    /// <summary>
    /// 音符ビットマップを作成するクラス　抽象クラス
    /// </summary>
    public abstract class NoteBitmap
    {
        /// <summary>
        /// 音符データ
        /// </summary>
        protected Bitmap m_Bitmap;

        /// <summary>
        /// 音符データの中心点座標X値
        /// </summary>
        protected int m_nCenterX;

        /// <summary>
        /// 音符データの中心座標点Y値
        /// </summary>
        protected int m_nCenterY;

        /// <summary>
        /// 変化記号の文字カテゴリ
        /// </summary>
        protected AccidentalMarkChar m_AccidentalMarkChar;

        /// <summary>
        /// 音符ビットマップを作成するクラスのコンストラクタ
        /// </summary>
        /// <param name="bitmap">ビットマップ</param>
        /// <param name="nCenterX">中心点座標X値</param>
        /// <param name="nCenterY">中心点座標Y値</param>
        /// <param name="transparentColor">透過色</param>
        public NoteBitmap(Bitmap bitmap, int nCenterX, int nCenterY, Color transparentColor)
        {
            m_Bitmap = bitmap;
            // MakeTransparent(Color.White) turns every white pixel of the passed bitmap
            // transparent, so only the glyph itself covers the score image when DrawImage paints
            // it. It changes the bitmap object that was passed in.
            m_Bitmap.MakeTransparent(Color.White);
            // CenterX and CenterY name the pixel inside the bitmap that is aligned to the target
            // point. ScoreInputPictureBox draws at (78 - CenterX, rowY - CenterY), so the sharp
            // glyph (CenterX 13) starts at x 65 and the plain glyph (CenterX 19) starts at x 59.
            m_nCenterX = nCenterX;
            m_nCenterY = nCenterY;
            // Every glyph starts in half-size mode, so sharp, flat and double flat yield "#", "b"
            // and "bb" until AccidentalMarkChar is set to another value.
            m_AccidentalMarkChar = AccidentalMarkChar.HalfSize;
        }

        /// <summary>
        /// ビットマップを返す/セットする
        /// </summary>
        public Bitmap Bitmap
        {
            get
            {
                return m_Bitmap;
            }

            // A bitmap assigned here is used as given. Only the constructor applies
            // MakeTransparent to white.
            set
            {
                m_Bitmap = value;
            }
        }

        /// <summary>
        /// 中心点座標X値を返す/セットする
        /// </summary>
        public int CenterX
        {
            get
            {
                return m_nCenterX;
            }

            set
            {
                m_nCenterX = value;
            }
        }

        /// <summary>
        /// 中心点座標Y値を返す/セットする
        /// </summary>
        public int CenterY
        {
            get
            {
                return m_nCenterY;
            }

            set
            {
                m_nCenterY = value;
            }
        }

        /// <summary>
        /// 変化記号の文字カテゴリを返す/セットする
        /// </summary>
        public AccidentalMarkChar AccidentalMarkChar
        {
            get
            {
                return m_AccidentalMarkChar;
            }
            // ScoreInputPictureBox writes the same value to all six glyphs at once, so the chosen
            // style carries over when the current accidental is switched.
            set
            {
                m_AccidentalMarkChar = value;
            }
        }

        /// <summary>
        /// 変化記号を返す
        /// </summary>
        public abstract AccidentalMark AccidentalMark { get; }

        /// <summary>
        /// 変化記号に対応する文字列を返す
        /// </summary>
        public abstract string AccidentalMarkString { get; }

        /// <summary>
        /// 変化記号に対応するオフセット値を返す
        /// </summary>
        public abstract int AccidentalMarkOffset { get; }
    }

    /// <summary>
    /// ♯♯付きの音符ビットマップを作成するクラス
    /// </summary>
    public class NoteBitmapWithDoubleSharp : NoteBitmap
    {
        /// <summary>
        /// ♯♯付きの音符ビットマップを作成するクラスのコンストラクタ
        /// </summary>
        public NoteBitmapWithDoubleSharp() : base(Project.Properties.Resources.NoteBitmapWithDoubleSharp, 17, 19, Color.White) { }

        /// <summary>
        /// 変化記号を返す
        /// </summary>
        public override AccidentalMark AccidentalMark
        {
            get
            {
                return AccidentalMark.DoubleSharp;
            }
        }

        /// <summary>
        /// 変化記号に対応する文字列を返す
        /// </summary>
        public override string AccidentalMarkString
        {
            get
            {
                // The double sharp uses the letter x whatever AccidentalMarkChar holds, so the
                // half-size or full-size choice has no effect on this glyph.
                return "x";
            }
        }

        /// <summary>
        /// 変化記号に対応するオフセットを返す
        /// </summary>
        public override int AccidentalMarkOffset
        {
            get
            {
                // Two semitones are added to the natural note's MIDI number. Do in the lowest
                // staff row gives 36 and becomes 38 with this glyph.
                return 2;
            }
        }
    }

    /// <summary>
    /// ♯付きの音符ビットマップを作成するクラス
    /// </summary>
    public class NoteBitmapWithSharp : NoteBitmap
    {
        /// <summary>
        /// ♯付きの音符ビットマップを作成するクラスのコンストラクタ
        /// </summary>
        public NoteBitmapWithSharp() : base(Project.Properties.Resources.NoteBitmapWithSharp, 13, 19, Color.White) { }

        /// <summary>
        /// 変化記号を返す
        /// </summary>
        public override AccidentalMark AccidentalMark
        {
            get
            {
                return AccidentalMark.Sharp;
            }
        }

        /// <summary>
        /// 変化記号に対応する文字列を返す
        /// </summary>
        public override string AccidentalMarkString
        {
            get
            {
                // HalfSize gives the ASCII "#"; any other AccidentalMarkChar value gives the
                // full-width sharp sign.
                return (this.AccidentalMarkChar == AccidentalMarkChar.HalfSize) ? "#" : "♯";
            }
        }

        /// <summary>
        /// 変化記号に対応するオフセットを返す
        /// </summary>
        public override int AccidentalMarkOffset
        {
            get
            {
                // One semitone up. Si in the middle row gives 59, which becomes 60 with a sharp.
                return 1;
            }
        }
    }

    /// <summary>
    /// 変化記号なしの音符ビットマップを作成するクラス
    /// </summary>
    public class NoteBitmapWithoutAccidentalMark : NoteBitmap
    {
        /// <summary>
        /// 変化記号なしの音符ビットマップを作成するクラスのコンストラクタ
        /// </summary>
        public NoteBitmapWithoutAccidentalMark() : base(Project.Properties.Resources.NoteBitmapWithoutAccidentalMark, 19, 19, Color.White) { }

        /// <summary>
        /// 変化記号を返す
        /// </summary>
        public override AccidentalMark AccidentalMark
        {
            get
            {
                return AccidentalMark.No;
            }
        }

        /// <summary>
        /// 変化記号に対応する文字列を返す
        /// </summary>
        public override string AccidentalMarkString
        {
            get
            {
                // An empty string leaves the label as note name followed directly by the octave
                // number, for example ド and then the octave digits.
                return "";
            }
        }

        /// <summary>
        /// 変化記号に対応するオフセットを返す
        /// </summary>
        public override int AccidentalMarkOffset
        {
            get
            {
                // A zero offset keeps the natural note's MIDI number unchanged.
                return 0;
            }
        }
    }

    /// <summary>
    /// ♯♭ナチュラルの音符ビットマップを作成するクラス
    /// </summary>
    public class NoteBitmapWithNatural : NoteBitmap
    {
        /// <summary>
        /// ♯♭ナチュラルの音符ビットマップを作成するクラスのコンストラクタ
        /// </summary>
        public NoteBitmapWithNatural() : base(Project.Properties.Resources.NoteBitmapWithNatural, 13, 19, Color.White) { }

        /// <summary>
        /// 変化記号を返す
        /// </summary>
        public override AccidentalMark AccidentalMark
        {
            get
            {
                return AccidentalMark.Natural;
            }
        }

        /// <summary>
        /// 変化記号に対応する文字列を返す
        /// </summary>
        public override string AccidentalMarkString
        {
            get
            {
                // "N" regardless of character style, because the branch does not read
                // AccidentalMarkChar.
                return "N";
            }
        }

        /// <summary>
        /// 変化記号に対応するオフセットを返す
        /// </summary>
        public override int AccidentalMarkOffset
        {
            get
            {
                // The natural shifts nothing, so it gives the same MIDI number as no accidental.
                // Only the label text and the drawn glyph differ.
                return 0;
            }
        }
    }

    /// <summary>
    /// ♭付きの音符ビットマップを作成するクラス
    /// </summary>
    public class NoteBitmapWithFlat : NoteBitmap
    {
        /// <summary>
        /// ♭付きの音符ビットマップを作成するクラスのコンストラクタ
        /// </summary>
        public NoteBitmapWithFlat() : base(Project.Properties.Resources.NoteBitmapWithFlat, 13, 19, Color.White) { }

        /// <summary>
        /// 変化記号を返す
        /// </summary>
        public override AccidentalMark AccidentalMark
        {
            get
            {
                return AccidentalMark.Flat;
            }
        }

        /// <summary>
        /// 変化記号に対応する文字列を返す
        /// </summary>
        public override string AccidentalMarkString
        {
            get
            {
                // HalfSize gives the ASCII letter b; any other style gives the flat sign.
                return (this.AccidentalMarkChar == AccidentalMarkChar.HalfSize) ? "b" : "♭";
            }
        }

        /// <summary>
        /// 変化記号に対応するオフセットを返す
        /// </summary>
        public override int AccidentalMarkOffset
        {
            get
            {
                // One semitone down. Do in the lowest row gives 36, which becomes 35 with a flat.
                return -1;
            }
        }
    }

    /// <summary>
    /// ♭♭付きの音符ビットマップを作成するクラス
    /// </summary>
    public class NoteBitmapWithDoubleFlat : NoteBitmap
    {
        /// <summary>
        /// ♭♭付きの音符ビットマップを作成するクラスのコンストラクタ
        /// </summary>
        public NoteBitmapWithDoubleFlat() : base(Project.Properties.Resources.NoteBitmapWithDoubleFlat, 14, 19, Color.White) { }

        /// <summary>
        /// 変化記号を返す
        /// </summary>
        public override AccidentalMark AccidentalMark
        {
            get
            {
                return AccidentalMark.DoubleFlat;
            }
        }

        /// <summary>
        /// 変化記号に対応する文字列を返す
        /// </summary>
        public override string AccidentalMarkString
        {
            get
            {
                // Two characters in either style: "bb" for HalfSize, two flat signs otherwise.
                return (this.AccidentalMarkChar == AccidentalMarkChar.HalfSize) ? "bb" : "♭♭";
            }
        }

        /// <summary>
        /// 変化記号に対応するオフセットを返す
        /// </summary>
        public override int AccidentalMarkOffset
        {
            get
            {
                // Two semitones down. Re in the lowest row gives 38, which becomes 36 with a
                // double flat.
                return -2;
            }
        }
    }
}

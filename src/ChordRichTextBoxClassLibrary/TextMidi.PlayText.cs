/*
 * Models each command or note of a text score as a PlayText object that is filled one token at a
 * time and then played. Commands written with "=" (middle C, time base, tempo, tone, key
 * accidental, channel) share SubstitutionPlayText, which records whether the "=" and the value
 * have arrived; Completed is true only when both have. Every Play override except NoteText's
 * returns the object's step time on success, and returns -1 when the object is incomplete or the
 * MIDI call reports failure. The IndexOfNote family finds a solfege note name (full-width kana,
 * half-width kana or romanized) in a line and measures it together with a following accidental,
 * and its minus operator picks the earlier match. The TextMidi part holds private enums and
 * delegates and releases m_CreateSmfWorker on Dispose.
 */
using System;

namespace ChordRichTextBoxClassLibrary
{
    using System.Windows.Forms;

    using FormExClassLibrary;

    /// <summary>
    /// 文字列 Midi クラス。
    /// </summary>
    public partial class TextMidi : IDisposable
    {
        /// <summary>
        /// Private, so only TextMidi members can use it; Error is the first member and has value 0,
        /// which is also the default of an unassigned field of this enum type.
        /// </summary>
        private enum ParamOfChord
        {
            Error,
            Unknown,
            DeltaTime,
            Velocity,
        }

        /// <summary>
        /// Same layout as ParamOfChord with StepTime and GateTime added; Error is again 0 and
        /// therefore the default value.
        /// </summary>
        private enum ParamOfNote
        {
            Error,
            Unknown,
            StepTime,
            GateTime,
            DeltaTime,
            Velocity,
        }

        /// <summary>
        /// Unknown comes first, so it is the default (value 0); the other two members share their
        /// names with the ChannelNo and ToneNo properties of ChannelPlayText and TonePlayText.
        /// </summary>
        private enum CurrentTrackNoWithCommand
        {
            Unknown,
            ChannelNo,
            ToneNo,
        }

        /// <summary>
        /// Delegate types with no return value for output-side calls: clearing, appending a new
        /// line, appending a line described by OutputTextLineEventArgs, and reporting a
        /// CreateSmfWorkResult.
        /// </summary>
        private delegate void ClearOutputTextDelegate();

        private delegate void AppendOutputNewLineDelegate();

        private delegate void AppendOutputTextLineDelegate(OutputTextLineEventArgs outputTextLineEventArgs);

        private delegate void NotifyCreateSmfWorkCompletedDelegate(CreateSmfWorkResult createSmfWorkResult);

        /// <summary>
        /// Delegate types that return text-box data: the number of lines, a single line by number,
        /// or all lines as an array.
        /// </summary>
        private delegate int GetNumOfTextBoxLinesDelegate();

        private delegate string GetTextBoxLineDelegate(int nLineNumber);

        private delegate string[] GetTextBoxLinesDelegate();

        /// <summary>
        /// Releases the SMF worker. If it is still running, cancellation is requested first; then
        /// it is disposed and the field is cleared, so a repeated Dispose call finds null and does
        /// nothing.
        /// </summary>
        public void Dispose()
        {
            if (this.m_CreateSmfWorker != null)
            {
                if (this.m_CreateSmfWorker.IsBusy)
                {
                    // Only a cancellation request is made; Dispose follows at once, with no wait
                    // for the work to stop.
                    this.m_CreateSmfWorker.CancelAsync();
                }
                this.m_CreateSmfWorker.Dispose();
                // Clearing the field makes the null check above skip everything on a later call.
                this.m_CreateSmfWorker = null;
            }
        }
    }
    /// <summary>
    /// ノートの位置の抽象クラスです。
    /// </summary>
    public abstract class IndexOfNote
    {
        /// <summary>
        /// 指定のノートの位置。
        /// </summary>
        protected int m_nIndex;

        /// <summary>
        /// 指定のノートの長さ。
        /// </summary>
        protected int m_nLengthWithOutOctave;

        /// <summary>
        /// IndexOfNote クラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="strNaturalNote">ノートの音名。</param>
        /// <param name="strLine">検索対象の文字列。</param>
        /// <param name="nStartIndex">検索を開始する文字インデックス。</param>
        public IndexOfNote(string strNaturalNote, string strLine, int nStartIndex)
        {
            // Searches strLine from nStartIndex for the note name and stores the hit in m_nIndex
            // inside the condition. On a hit, the length is the name plus any accidental right
            // after it; on a miss, Index is -1 and the length is 0. Example: for "xドb4" searched
            // from 0, Index is 1 and the name length is 1. GetLengthOfAccidentalMark at index 2
            // sees "b4" and returns 1, so LengthWithOutOctave is 2; the "4" is not counted.
            // String.IndexOf throws when nStartIndex is outside 0..strLine.Length.
            this.m_nLengthWithOutOctave = (this.m_nIndex = strLine.IndexOf(strNaturalNote, nStartIndex)) >= 0 ? strNaturalNote.Length + this.GetLengthOfAccidentalMark(strLine, this.m_nIndex + strNaturalNote.Length) : 0;
        }

        /// <summary>
        /// 臨時記号の文字列の長さを取得します。
        /// </summary>
        /// <param name="strLine">検索対象の文字列。</param>
        /// <param name="nIndex">検索を開始する文字インデックス。</param>
        /// <returns>臨時記号の文字列の長さ。</returns>
        private int GetLengthOfAccidentalMark(string strLine, int nIndex)
        {
            // Stays 0 when no accidental sign starts at nIndex, and when nIndex is at or past the
            // end of the line.
            int v_nResult = 0;
            // Guards Substring; an index equal to Length skips the checks as well, giving 0 for a
            // note name at the very end of the line.
            if (nIndex < strLine.Length)
            {
                // The remainder of the line from nIndex; only its first one or two characters
                // matter to the prefix tests below.
                string v_strText = strLine.Substring(nIndex);
                // Two-character flats are tested before one-character ones; if "b" were tested
                // first, "bb" would match it and give 1. Any pairing of ASCII "b" and "♭" counts
                // as 2, so "レb♭5" yields 2 after the name.
                if (v_strText.StartsWith("bb"))
                { // 半音下げ・半角
                    // Ordinal prefix tests are not used here; StartsWith(string) compares with the
                    // current culture.
                    v_nResult = 2;
                }
                else if (v_strText.StartsWith("b♭"))
                { // 半音下げ・半角＋全角
                    v_nResult = 2;
                }
                else if (v_strText.StartsWith("♭b"))
                { // 半音下げ・全角＋半角
                    v_nResult = 2;
                }
                else if (v_strText.StartsWith("♭♭"))
                { // 半音下げ・全角
                    v_nResult = 2;
                }
                else if (v_strText.StartsWith("b"))
                { // 半音下げ
                    v_nResult = 1;
                }
                else if (v_strText.StartsWith("♭"))
                { // 半音下げ
                    v_nResult = 1;
                }
                else if (v_strText.StartsWith("N", StringComparison.CurrentCultureIgnoreCase))
                { // ナチュラル
                    v_nResult = 1;
                }
                else if (v_strText.StartsWith("#"))
                { // 半音上げ
                    v_nResult = 1;
                }
                else if (v_strText.StartsWith("♯"))
                { // 半音上げ
                    v_nResult = 1;
                }
                else if (v_strText.StartsWith("＃"))
                { // 半音上げ
                    v_nResult = 1;
                }
                else if (v_strText.StartsWith("x", StringComparison.CurrentCultureIgnoreCase))
                { // ダブルシャープ
                    v_nResult = 1;
                }
            }
            // The result is always 0, 1 or 2.
            return v_nResult;
        }

        /// <summary>
        /// ノートの位置。
        /// </summary>
        public int Index
        {
            // -1 when the name does not occur at or after the start index.
            get { return this.m_nIndex; }
        }

        /// <summary>
        /// 音名以外のオクターブ指定の文字列を除いた長さ。
        /// </summary>
        public int LengthWithOutOctave
        {
            // 0 whenever Index is -1; otherwise the name length plus 0 to 2 accidental characters.
            get { return this.m_nLengthWithOutOctave; }
        }

        /// <summary>
        /// 二項演算子 - の実装です。
        /// </summary>
        /// <param name="indexOfNoteA">IndexOfNote クラスのインスタンス。</param>
        /// <param name="indexOfNoteB">IndexOfNote クラスのインスタンス。</param>
        /// <returns>IndexOfNote クラスのインスタンス。</returns>
        public static IndexOfNote operator -(IndexOfNote indexOfNoteA, IndexOfNote indexOfNoteB)
        {
            // Picks the earlier of two found matches, so chaining a - b - c over several note
            // searches yields the earliest hit in the line. If neither operand was found, the
            // result's Index is -1.
            IndexOfNote v_indexOfNote;
            // When both were found, the smaller Index wins; A is kept on a tie because the
            // difference is then 0. Example: A at 5 and B at 3 give 2, so B is returned.
            if (indexOfNoteA.Index >= 0 && indexOfNoteB.Index >= 0)
            {
                v_indexOfNote = indexOfNoteA.Index - indexOfNoteB.Index <= 0 ? indexOfNoteA : indexOfNoteB;
            }
            else if (indexOfNoteA.Index >= 0)
            {
                // Only A was found, so B (Index -1) is ignored.
                v_indexOfNote = indexOfNoteA;
            }
            else
            {
                // B is returned whether or not it was found, so when neither was found the result
                // still has Index -1 and must be checked before use.
                v_indexOfNote = indexOfNoteB;
            }
            return v_indexOfNote;
        }
    }
    /// <summary>
    /// 全角カタカナ “ド” の indexOfNote の情報を取得します。
    /// </summary>
    public class IndexOfCNoteFullSizeKana : IndexOfNote
    {
        /// <summary>
        /// IndexOfCNoteFullSizeKana クラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="strLine">検索対象の文字列。</param>
        /// <param name="nStartIndex">検索を開始する文字インデックス。</param>
        public IndexOfCNoteFullSizeKana(string strLine, int nStartIndex)
            : base("ド", strLine, nStartIndex)
        {

        }
    }
    /// <summary>
    /// 半角カタカナ “ﾄﾞ” の情報を取得します。
    /// </summary>
    public class IndexOfCNoteHalfSizeKana : IndexOfNote
    {
        /// <summary>
        /// IndexOfCNoteHalfSizeKana クラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="strLine">検索対象の文字列。</param>
        /// <param name="nStartIndex">検索を開始する文字インデックス。</param>
        public IndexOfCNoteHalfSizeKana(string strLine, int nStartIndex)
            : base("ﾄﾞ", strLine, nStartIndex)
        {

        }
    }
    /// <summary>
    /// 英語読みの "Do" の情報を取得します。
    /// </summary>
    public class IndexOfCNoteAlphabet : IndexOfNote
    {
        /// <summary>
        /// IndexOfCNoteAlphabet クラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="strLine">検索対象の文字列。</param>
        /// <param name="nStartIndex">検索を開始する文字インデックス。</param>
        public IndexOfCNoteAlphabet(string strLine, int nStartIndex)
            : base("Do", strLine, nStartIndex)
        {

        }
    }
    /// <summary>
    /// 全角カタカナ “レ” の indexOfNote の情報を取得します。
    /// </summary>
    public class IndexOfDNoteFullSizeKana : IndexOfNote
    {
        /// <summary>
        /// IndexOfDNoteFullSizeKana クラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="strLine">検索対象の文字列。</param>
        /// <param name="nStartIndex">検索を開始する文字インデックス。</param>
        public IndexOfDNoteFullSizeKana(string strLine, int nStartIndex)
            : base("レ", strLine, nStartIndex)
        {

        }
    }
    /// <summary>
    /// 半角カタカナ “ﾚ” の indexOfNote の情報を取得します。
    /// </summary>
    public class IndexOfDNoteHalfSizeKana : IndexOfNote
    {
        /// <summary>
        /// IndexOfDNoteHalfSizeKana クラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="strLine">検索対象の文字列。</param>
        /// <param name="nStartIndex">検索を開始する文字インデックス。</param>
        public IndexOfDNoteHalfSizeKana(string strLine, int nStartIndex)
            : base("ﾚ", strLine, nStartIndex)
        {

        }
    }
    /// <summary>
    /// 英語読みの "Re" の indexOfNote の情報を取得します。
    /// </summary>
    public class IndexOfDNoteAlphabet : IndexOfNote
    {
        /// <summary>
        /// IndexOfDNoteAlphabet クラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="strLine">検索対象の文字列。</param>
        /// <param name="nStartIndex">検索を開始する文字インデックス。</param>
        public IndexOfDNoteAlphabet(string strLine, int nStartIndex)
            : base("Re", strLine, nStartIndex)
        {

        }
    }
    /// <summary>
    /// 全角カタカナ “ミ” の indexOfNote の情報を取得します。
    /// </summary>
    public class IndexOfENoteFullSizeKana : IndexOfNote
    {
        /// <summary>
        /// IndexOfENoteFullSizeKana クラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="strLine">検索対象の文字列。</param>
        /// <param name="nStartIndex">検索を開始する文字インデックス。</param>
        public IndexOfENoteFullSizeKana(string strLine, int nStartIndex)
            : base("ミ", strLine, nStartIndex)
        {

        }
    }
    /// <summary>
    /// 半角カタカナ “ﾐ” の indexOfNote の情報を取得します。
    /// </summary>
    public class IndexOfENoteHalfSizeKana : IndexOfNote
    {
        /// <summary>
        /// IndexOfENoteHalfSizeKana クラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="strLine">検索対象の文字列。</param>
        /// <param name="nStartIndex">検索を開始する文字インデックス。</param>
        public IndexOfENoteHalfSizeKana(string strLine, int nStartIndex)
            : base("ﾐ", strLine, nStartIndex)
        {

        }
    }
    /// <summary>
    /// 英語読みの “Mi” の indexOfNote の情報を取得します。
    /// </summary>
    public class IndexOfENoteAlphabet : IndexOfNote
    {
        /// <summary>
        /// IndexOfENoteAlphabet クラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="strLine">検索対象の文字列。</param>
        /// <param name="nStartIndex">検索を開始する文字インデックス。</param>
        public IndexOfENoteAlphabet(string strLine, int nStartIndex)
            : base("Mi", strLine, nStartIndex)
        {

        }
    }
    /// <summary>
    /// 全角カタカナ “ファ” の indexOfNote の情報を取得します。
    /// </summary>
    public class IndexOfFNoteFullSizeKana : IndexOfNote
    {
        /// <summary>
        /// IndexOfFNoteFullSizeKana クラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="strLine">検索対象の文字列。</param>
        /// <param name="nStartIndex">検索を開始する文字インデックス。</param>
        public IndexOfFNoteFullSizeKana(string strLine, int nStartIndex)
            : base("ファ", strLine, nStartIndex)
        {

        }
    }
    /// <summary>
    /// 半角カタカナ “ﾌｧ” の indexOfNote の情報を取得します。
    /// </summary>
    public class IndexOfFNoteHalfSizeKana : IndexOfNote
    {
        /// <summary>
        /// IndexOfFNoteHalfSizeKana クラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="strLine">検索対象の文字列。</param>
        /// <param name="nStartIndex">検索を開始する文字インデックス。</param>
        public IndexOfFNoteHalfSizeKana(string strLine, int nStartIndex)
            : base("ﾌｧ", strLine, nStartIndex)
        {

        }
    }
    /// <summary>
    /// 英語読みの "Fa" の indexOfNote の情報を取得します。
    /// </summary>
    public class IndexOfFNoteAlphabet : IndexOfNote
    {
        /// <summary>
        /// IndexOfFNoteAlphabet クラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="strLine">検索対象の文字列。</param>
        /// <param name="nStartIndex">検索を開始する文字インデックス。</param>
        public IndexOfFNoteAlphabet(string strLine, int nStartIndex)
            : base("Fa", strLine, nStartIndex)
        {

        }
    }
    /// <summary>
    /// 全角カタカナ “ソ” の indexOfNote の情報を取得します。
    /// </summary>
    public class IndexOfGNoteFullSizeKana : IndexOfNote
    {
        /// <summary>
        /// IndexOfGNoteFullSizeKana クラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="strLine">検索対象の文字列。</param>
        /// <param name="nStartIndex">検索を開始する文字インデックス。</param>
        public IndexOfGNoteFullSizeKana(string strLine, int nStartIndex)
            : base("ソ", strLine, nStartIndex)
        {

        }
    }
    /// <summary>
    /// 半角カタカナ “ｿ” の indexOfNote の情報を取得します。
    /// </summary>
    public class IndexOfGNoteHalfSizeKana : IndexOfNote
    {
        /// <summary>
        /// IndexOfGNoteHalfSizeKana クラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="strLine">検索対象の文字列。</param>
        /// <param name="nStartIndex">検索を開始する文字インデックス。</param>
        public IndexOfGNoteHalfSizeKana(string strLine, int nStartIndex)
            : base("ｿ", strLine, nStartIndex)
        {

        }
    }
    /// <summary>
    /// 英語読みの "So" の indexOfNote の情報を取得します。
    /// </summary>
    public class IndexOfGNoteAlphabet : IndexOfNote
    {
        /// <summary>
        /// IndexOfGNoteAlphabet クラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="strLine">検索対象の文字列。</param>
        /// <param name="nStartIndex">検索を開始する文字インデックス。</param>
        public IndexOfGNoteAlphabet(string strLine, int nStartIndex)
            : base("So", strLine, nStartIndex)
        {

        }
    }
    /// <summary>
    /// 全角カタカナ “ラ” の indexOfNote の情報を取得します。
    /// </summary>
    public class IndexOfANoteFullSizeKana : IndexOfNote
    {
        /// <summary>
        /// IndexOfANoteFullSizeKana クラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="strLine">検索対象の文字列。</param>
        /// <param name="nStartIndex">検索を開始する文字インデックス。</param>
        public IndexOfANoteFullSizeKana(string strLine, int nStartIndex)
            : base("ラ", strLine, nStartIndex)
        {

        }
    }
    /// <summary>
    /// 半角カタカナ “ﾗ” の indexOfNote の情報を取得します。
    /// </summary>
    public class IndexOfANoteHalfSizeKana : IndexOfNote
    {
        /// <summary>
        /// IndexOfANoteHalfSizeKana クラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="strLine">検索対象の文字列。</param>
        /// <param name="nStartIndex">検索を開始する文字インデックス。</param>
        public IndexOfANoteHalfSizeKana(string strLine, int nStartIndex)
            : base("ﾗ", strLine, nStartIndex)
        {

        }
    }
    /// <summary>
    /// 英語読みの "La" の indexOfNote の情報を取得します。
    /// </summary>
    public class IndexOfANoteAlphabet : IndexOfNote
    {
        /// <summary>
        /// IndexOfANoteAlphabet クラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="strLine">検索対象の文字列。</param>
        /// <param name="nStartIndex">検索を開始する文字インデックス。</param>
        public IndexOfANoteAlphabet(string strLine, int nStartIndex)
            : base("La", strLine, nStartIndex)
        {

        }
    }
    /// <summary>
    /// 全角カタカナ “シ” の indexOfNote の情報を取得します。
    /// </summary>
    public class IndexOfBNoteFullSizeKana : IndexOfNote
    {
        /// <summary>
        /// IndexOfBNoteFullSizeKana クラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="strLine">検索対象の文字列。</param>
        /// <param name="nStartIndex">検索を開始する文字インデックス。</param>
        public IndexOfBNoteFullSizeKana(string strLine, int nStartIndex)
            : base("シ", strLine, nStartIndex)
        {

        }
    }
    /// <summary>
    /// 半角カタカナ “ｼ” の indexOfNote の情報を取得します。
    /// </summary>
    public class IndexOfBNoteHalfSizeKana : IndexOfNote
    {
        /// <summary>
        /// IndexOfBNoteHalfSizeKana クラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="strLine">検索対象の文字列。</param>
        /// <param name="nStartIndex">検索を開始する文字インデックス。</param>
        public IndexOfBNoteHalfSizeKana(string strLine, int nStartIndex)
            : base("ｼ", strLine, nStartIndex)
        {

        }
    }
    /// <summary>
    /// 英語読みの "Si" の indexOfNote の情報を取得します。
    /// </summary>
    public class IndexOfBNoteAlphabet : IndexOfNote
    {
        /// <summary>
        /// IndexOfBNoteAlphabet クラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="strLine">検索対象の文字列。</param>
        /// <param name="nStartIndex">検索を開始する文字インデックス。</param>
        public IndexOfBNoteAlphabet(string strLine, int nStartIndex)
            : base("Si", strLine, nStartIndex)
        {

        }
    }
    /// <summary>
    /// PlayText クラスの抽象クラスです。
    /// </summary>
    public abstract class PlayText : ICloneable
    {
        /// <summary>
        /// プレイヤーコントロールのウィンドウハンドル。
        /// </summary>
        protected IntPtr m_hWnd;

        /// <summary>
        /// 選択開始文字位置。
        /// </summary>
        protected int m_nSelectionStart;

        /// <summary>
        /// 選択の長さ。
        /// </summary>
        protected int m_nSelectionLength;

        /// <summary>
        /// ステップタイム値。
        /// </summary>
        protected int m_nStepTime;

        /// <summary>
        /// PlayText クラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="hWnd">プレイヤーコントロールのウィンドウハンドル。</param>
        /// <param name="nSelectionStart">選択開始文字位置。</param>
        /// <param name="nSelectionLength">選択の長さ。</param>
        /// <param name="nStepTime">ステップタイム値。</param>
        public PlayText(IntPtr hWnd, int nSelectionStart, int nSelectionLength, int nStepTime)
        {
            // Values are stored as given, with no range checks; negative selection values disable
            // PostSelectTextMessage, and some subclasses pass -1 for that reason.
            this.m_hWnd = hWnd;
            this.m_nSelectionStart = nSelectionStart;
            this.m_nSelectionLength = nSelectionLength;
            // Every Play override that succeeds returns this value, so it is the step time
            // reported after the object has played.
            this.m_nStepTime = nStepTime;
        }

        /// <summary>
        /// PlayText クラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="playText">PlayText クラスのインスタンス。</param>
        public PlayText(PlayText playText)
            : this(playText.hWnd, playText.SelectionStart, playText.SelectionLength, playText.StepTime)
        {

        }

        /// <summary>
        /// プレイヤーコントロールのウィンドウハンドル。
        /// </summary>
        public IntPtr hWnd
        {
            // Fixed at construction, since there is no setter.
            get { return this.m_hWnd; }
        }

        /// <summary>
        /// 選択開始文字位置。
        /// </summary>
        public int SelectionStart
        {
            get { return this.m_nSelectionStart; }
        }

        /// <summary>
        /// 選択の長さ。
        /// </summary>
        public int SelectionLength
        {
            get { return this.m_nSelectionLength; }
        }

        /// <summary>
        /// ステップタイム値。
        /// </summary>
        public int StepTime
        {
            get { return this.m_nStepTime; }
            // The only public setter on PlayText; the window handle and the selection cannot
            // change after construction.
            set { this.m_nStepTime = value; }
        }

        /// <summary>
        /// 選択開始文字位置、選択の長さの Windows メッセージを発行します。
        /// </summary>
        public void PostSelectTextMessage()
        {
            // Both values must be non-negative, so objects built with -1 (EmptyPlayText, NoteText)
            // never post anything.
            if (this.m_nSelectionStart >= 0 && this.m_nSelectionLength >= 0)
            {
                // Posts message 0x8001 to the player control window, with the selection start and
                // length as the two message parameters; the return value is ignored.
                User32ApiClassLibrary.User32Api.PostMessage(this.m_hWnd, 0x8001u, this.m_nSelectionStart, this.m_nSelectionLength);
            }
        }

        /// <summary>
        /// テキストを追加します。
        /// </summary>
        /// <param name="strText">追加対象のテキスト。</param>
        /// <param name="strErrorMsg">エラーメッセージ。</param>
        /// <returns>実行結果。</returns>
        public abstract CommandResult AddText(string strText, out string strErrorMsg);

        /// <summary>
        /// 演奏処理を実行します。
        /// </summary>
        /// <param name="midiPlayEx">MidiPlayEx クラスのインスタンス。</param>
        /// <returns>実行後のステップタイム。</returns>
        public abstract int Play(MidiPlayExClassLibrary.MidiPlayEx midiPlayEx);

        /// <summary>
        /// 演奏可能な状態かどうか。
        /// </summary>
        public abstract bool Completed
        {
            // Subclasses decide when enough text has arrived. SubstitutionPlayText needs both "="
            // and a value, while EmptyPlayText and PedalPlayText are complete from the start.
            get;
        }

        /// <summary>
        /// エラーメッセージを作成します。
        /// </summary>
        /// <returns>エラーメッセージ。</returns>
        public abstract string CreateErrorMessage();

        /// <summary>
        /// 自分自身のコピーを作成します。
        /// </summary>
        /// <returns>コピー。</returns>
        public abstract object Clone();
    }
    /// <summary>
    /// 空の PlayText クラス。
    /// </summary>
    public class EmptyPlayText : PlayText
    {
        /// <summary>
        /// EmptyPlayText クラスのインスタンスを初期化します。
        /// </summary>
        public EmptyPlayText()
            : base(IntPtr.Zero, -1, -1, 0)
        {

        }

        /// <summary>
        /// テキストを追加します。
        /// </summary>
        /// <param name="strText">追加対象のテキスト。</param>
        /// <returns>実行結果。</returns>
        public override CommandResult AddText(string strText, out string strErrorMsg)
        {
            // Takes no tokens: every text gets Unknown and an empty message, and nothing changes.
            strErrorMsg = string.Empty;
            return CommandResult.Unknown;
        }
        /// <summary>
        /// 演奏可能な状態かどうか。
        /// </summary>
        public override bool Completed
        {
            // Always complete, because the object needs no text.
            get { return true; }
        }

        /// <summary>
        /// エラーメッセージを作成します。
        /// </summary>
        /// <returns>エラーメッセージ。</returns>
        public override string CreateErrorMessage()
        {
            // No state can be incomplete, so there is never a message.
            return string.Empty;
        }

        /// <summary>
        /// 演奏処理を実行します。
        /// </summary>
        /// <param name="midiPlayEx">MidiPlayEx クラスのインスタンス。</param>
        /// <returns>実行後のステップタイム。</returns>
        public override int Play(MidiPlayExClassLibrary.MidiPlayEx midiPlayEx)
        {
            // Produces no MIDI output and returns the step time, which the constructor sets to 0.
            return this.m_nStepTime;
        }

        /// <summary>
        /// 自分自身のコピーを作成します。
        /// </summary>
        /// <returns>コピー。</returns>
        public override object Clone()
        {
            // A fresh instance matches the constructor defaults; a step time changed through the
            // setter is not carried over to the copy.
            return new EmptyPlayText();
        }
    }
    /// <summary>
    /// イコールで値を指定するコマンドの PlayText 抽象クラスです。
    /// </summary>
    public abstract class SubstitutionPlayText : PlayText
    {
        /// <summary>
        /// "=" が入力済みなら true。
        /// </summary>
        protected bool m_fEqual;

        /// <summary>
        /// パラメーターが入力済みなら true。
        /// </summary>
        protected bool m_fParam;

        /// <summary>
        /// SubstitutionPlayText クラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="hWnd">プレイヤーコントロールのウィンドウハンドル。</param>
        /// <param name="nSelectionStart">選択開始文字位置。</param>
        /// <param name="nSelectionLength">選択の長さ。</param>
        public SubstitutionPlayText(IntPtr hWnd, int nSelectionStart, int nSelectionLength)
            : base(hWnd, nSelectionStart, nSelectionLength, 0)
        {
            // Starts with neither "=" nor the value seen, so Completed stays false until AddText
            // has taken both. The step time passed to the base is 0.
            this.m_fEqual = false;
            this.m_fParam = false;
        }

        /// <summary>
        /// SubstitutionPlayText クラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="substitutionPlayText">SubstitutionPlayText クラスのインスタンス。</param>
        public SubstitutionPlayText(SubstitutionPlayText substitutionPlayText)
            : base(substitutionPlayText.hWnd, substitutionPlayText.SelectionStart, substitutionPlayText.SelectionLength, substitutionPlayText.StepTime)
        {
            // Copies both flags, so a clone of a half-filled command can keep taking tokens from
            // the same point.
            this.m_fEqual = substitutionPlayText.Equal;
            this.m_fParam = substitutionPlayText.Param;
        }

        /// <summary>
        /// "=" を判定して設定します。
        /// </summary>
        /// <param name="strText">判定対象のテキスト。</param>
        /// <returns>判定結果。</returns>
        protected SetEqualResult SetEqual(string strText)
        {
            // Exact, case-sensitive comparison: only the single token "=" counts, so "==" or "= "
            // is returned as Param.
            if (strText.Equals("="))
            {
                // A second "=" is rejected and leaves the flag set as before.
                if (this.m_fEqual == true)
                {
                    return SetEqualResult.Error;
                }
                else
                {
                    this.m_fEqual = true;
                    return SetEqualResult.Equal;
                }
            }
            else
            {
                // Any other token is reported as a parameter whether or not "=" was seen, so a
                // value that arrives before "=" is still accepted by the subclasses. Completed
                // then waits for the "=" as well.
                return SetEqualResult.Param;
            }
        }

        /// <summary>
        /// "=" が入力済みか。
        /// </summary>
        public bool Equal
        {
            get { return this.m_fEqual; }
        }

        /// <summary>
        /// パラメーターが入力済みか。
        /// </summary>
        public bool Param
        {
            get { return this.m_fParam; }
        }

        /// <summary>
        /// 演奏可能な状態かどうか。
        /// </summary>
        public override bool Completed
        {
            // Both flags are needed; the order in which they were set does not matter.
            get { return this.m_fEqual && this.m_fParam; }
        }

        /// <summary>
        /// エラーメッセージを作成します。
        /// </summary>
        /// <returns>エラーメッセージ。</returns>
        public override string CreateErrorMessage()
        {
            // A complete command gives an empty string; otherwise one general message asking for
            // "=" is returned, whichever part is missing.
            if (this.Completed)
            {
                return string.Empty;
            }
            else
            {
                return "コマンドの値をイコール ( \"=\" ) で指定してください。";
            }
        }
    }
    /// <summary>
    /// 中央のドの値を設定するコマンドの SubstitutionPlayText クラスです。
    /// </summary>
    public class MiddleCPlayText : SubstitutionPlayText
    {
        /// <summary>
        /// 中央のドの値。
        /// </summary>
        private MiddleCComboBoxClassLibrary.MiddleC m_MiddleC;

        /// <summary>
        /// MiddleCPlayText クラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="hWnd">プレイヤーコントロールのウィンドウハンドル。</param>
        /// <param name="nSelectionStart">選択開始文字位置。</param>
        /// <param name="nSelectionLength">選択の長さ。</param>
        public MiddleCPlayText(IntPtr hWnd, int nSelectionStart, int nSelectionLength)
            : base(hWnd, nSelectionStart, nSelectionLength)
        {
            // Default that applies until a valid value is accepted.
            this.m_MiddleC = MiddleCComboBoxClassLibrary.MiddleC.C4;
        }

        /// <summary>
        /// MiddleCPlayText クラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="middleCPlayText">MiddleCPlayText クラスのインスタンス。</param>
        public MiddleCPlayText(MiddleCPlayText middleCPlayText)
            : base(middleCPlayText)
        {
            this.m_MiddleC = middleCPlayText.MiddleC;
        }

        /// <summary>
        /// 中央のドの値。
        /// </summary>
        public MiddleCComboBoxClassLibrary.MiddleC MiddleC
        {
            get { return this.m_MiddleC; }
        }

        /// <summary>
        /// テキストを追加します。
        /// </summary>
        /// <param name="strText">追加対象のテキスト。</param>
        /// <returns>実行結果。</returns>
        public override CommandResult AddText(string strText, out string strErrorMsg)
        {
            // Unknown is returned unchanged when the command is already complete, meaning the
            // token was not used.
            CommandResult v_commandResult = CommandResult.Unknown;
            strErrorMsg = string.Empty;
            if (this.Completed == false)
            {
                // SetEqual may set m_fEqual here, before the parameter branch runs.
                SetEqualResult v_setEqualResult = this.SetEqual(strText);
                if (v_setEqualResult == SetEqualResult.Equal)
                {
                    // The "=" alone counts as success; the command stays incomplete until a value
                    // arrives too.
                    v_commandResult = CommandResult.Success;
                }
                else if (v_setEqualResult == SetEqualResult.Param)
                {
                    // A second value after an accepted one goes to the else branch below and is
                    // reported as an error.
                    if (this.m_fParam == false)
                    {
                        // ToUpper makes the match case-insensitive, so "c3" and "C3" both select
                        // C3. Anything else, such as "C5", falls to default and leaves m_fParam
                        // false, so a later valid value can still be accepted.
                        switch (strText.ToUpper())
                        {
                            case "C3":
                                this.m_MiddleC = MiddleCComboBoxClassLibrary.MiddleC.C3;
                                this.m_fParam = true;
                                v_commandResult = CommandResult.Success;
                                break;
                            case "C4":
                                this.m_MiddleC = MiddleCComboBoxClassLibrary.MiddleC.C4;
                                this.m_fParam = true;
                                v_commandResult = CommandResult.Success;
                                break;
                            default:
                                strErrorMsg = "中央のドの値が不正です。[ C3, C4 ] の、いずれかの値を指定してください。";
                                v_commandResult = CommandResult.CommandError;
                                break;
                        }
                    }
                    else
                    {
                        strErrorMsg = "中央のドの設定コマンドの記述が不正です。";
                        v_commandResult = CommandResult.CommandError;
                    }
                }
                else
                {
                    // Reached only when SetEqual returned Error, that is, on a second "=". Every
                    // error in this method comes back through strErrorMsg; no exception is thrown.
                    strErrorMsg = "中央のドの値をイコール ( \"=\" ) で指定してください。( 例 ：C60=C4 ) ";
                    v_commandResult = CommandResult.CommandError;
                }
            }
            return v_commandResult;
        }

        /// <summary>
        /// 演奏処理を実行します。
        /// </summary>
        /// <param name="midiPlayEx">MidiPlayEx クラスのインスタンス。</param>
        /// <returns>実行後のステップタイム。</returns>
        public override int Play(MidiPlayExClassLibrary.MidiPlayEx midiPlayEx)
        {
            // Sends no MIDI message; returning the step time (0) only confirms that the command
            // was complete.
            if (this.Completed == false)
            {
                return -1;
            }
            return m_nStepTime;
        }

        /// <summary>
        /// 自分自身のコピーを作成します。
        /// </summary>
        /// <returns>コピー。</returns>
        public override object Clone()
        {
            // Uses the copy constructor, which copies both flags and the chosen value.
            return new MiddleCPlayText(this);
        }
    }
    /// <summary>
    /// タイムベースの値を設定するコマンドの SubstitutionPlayText クラスです。
    /// </summary>
    public class TimeBasePlayText : SubstitutionPlayText
    {
        /// <summary>
        /// タイムベースの値。
        /// </summary>
        private int m_nTimeBase;

        /// <summary>
        /// TimeBasePlayText クラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="hWnd">プレイヤーコントロールのウィンドウハンドル。</param>
        /// <param name="nSelectionStart">選択開始文字位置。</param>
        /// <param name="nSelectionLength">選択の長さ。</param>
        public TimeBasePlayText(IntPtr hWnd, int nSelectionStart, int nSelectionLength)
            : base(hWnd, nSelectionStart, nSelectionLength)
        {
            // 480 until a valid time base is parsed.
            this.m_nTimeBase = 480;
        }

        /// <summary>
        /// TimeBasePlayText クラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="timeBasePlayText">TimeBasePlayText クラスのインスタンス。</param>
        public TimeBasePlayText(TimeBasePlayText timeBasePlayText)
            : base(timeBasePlayText)
        {
            this.m_nTimeBase = timeBasePlayText.TimeBase;
        }

        /// <summary>
        /// タイムベースの値。
        /// </summary>
        public int TimeBase
        {
            get { return this.m_nTimeBase; }
        }

        /// <summary>
        /// テキストを追加します。
        /// </summary>
        /// <param name="strText">追加対象のテキスト。</param>
        /// <returns>実行結果。</returns>
        public override CommandResult AddText(string strText, out string strErrorMsg)
        {
            // This method has no try/catch, so a UserException thrown for a bad value leaves the
            // method instead of becoming CommandError. The other two errors come back through
            // strErrorMsg.
            CommandResult v_commandResult = CommandResult.Unknown;
            strErrorMsg = string.Empty;
            if (this.Completed == false)
            {
                SetEqualResult v_setEqualResult = this.SetEqual(strText);
                if (v_setEqualResult == SetEqualResult.Equal)
                {
                    v_commandResult = CommandResult.Success;
                }
                else if (v_setEqualResult == SetEqualResult.Param)
                {
                    if (this.m_fParam == false)
                    {
                        // TryParse writes into m_nTimeBase and its result into m_fParam, so both
                        // fields change before the range checks run. A failed parse stores 0 in
                        // m_nTimeBase.
                        if ((this.m_fParam = int.TryParse(strText, out this.m_nTimeBase)) == false)
                        {
                            // The message quotes both bounds, so it stays correct if TimeBaseMin
                            // or TimeBaseMax change.
                            throw new UserExceptionClassLibrary.UserException(-1, string.Format("タイムベースの値が不正です。[ {0} ～ {1} ] の範囲の値を指定してください。", TextMidi.TimeBaseMin, TextMidi.TimeBaseMax));
                        }
                        // Both bounds are inclusive; a value equal to TimeBaseMin or TimeBaseMax
                        // passes.
                        if (this.m_nTimeBase < TextMidi.TimeBaseMin)
                        {
                            throw new UserExceptionClassLibrary.UserException(-1, string.Format("タイムベースの値が不正です。[ {0} ～ {1} ] の範囲の値を指定してください。", TextMidi.TimeBaseMin, TextMidi.TimeBaseMax));
                        }
                        if (this.m_nTimeBase > TextMidi.TimeBaseMax)
                        {
                            throw new UserExceptionClassLibrary.UserException(-1, string.Format("タイムベースの値が不正です。[ {0} ～ {1} ] の範囲の値を指定してください。", TextMidi.TimeBaseMin, TextMidi.TimeBaseMax));
                        }
                        // Reached only after the parse and both range checks have passed.
                        v_commandResult = CommandResult.Success;
                    }
                    else
                    {
                        // A second value after one was accepted.
                        strErrorMsg = "タイムベースコマンドの記述が不正です。";
                        v_commandResult = CommandResult.CommandError;
                    }
                }
                else
                {
                    // Reached only on a second "=".
                    strErrorMsg = "タイムベースの値をイコール ( \"=\" ) で指定してください。( 例 ：TimeBase=480 ) ";
                    v_commandResult = CommandResult.CommandError;
                }
            }
            return v_commandResult;
        }

        /// <summary>
        /// 演奏処理を実行します。
        /// </summary>
        /// <param name="midiPlayEx">MidiPlayEx クラスのインスタンス。</param>
        /// <returns>実行後のステップタイム。</returns>
        public override int Play(MidiPlayExClassLibrary.MidiPlayEx midiPlayEx)
        {
            // No MIDI output; the completeness check alone decides between -1 and the step time.
            if (this.Completed == false)
            {
                return -1;
            }
            return m_nStepTime;
        }

        /// <summary>
        /// 自分自身のコピーを作成します。
        /// </summary>
        /// <returns>コピー。</returns>
        public override object Clone()
        {
            // The copy keeps the parsed time base and both flags.
            return new TimeBasePlayText(this);
        }
    }
    /// <summary>
    /// テンポの値を設定するコマンドの SubstitutionPlayText クラスです。
    /// </summary>
    public class TempoPlayText : SubstitutionPlayText
    {
        /// <summary>
        /// テンポの値。
        /// </summary>
        private uint m_dwTempo;

        /// <summary>
        /// TempoPlayText クラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="hWnd">プレイヤーコントロールのウィンドウハンドル。</param>
        /// <param name="nSelectionStart">選択開始文字位置。</param>
        /// <param name="nSelectionLength">選択の長さ。</param>
        public TempoPlayText(IntPtr hWnd, int nSelectionStart, int nSelectionLength)
            : base(hWnd, nSelectionStart, nSelectionLength)
        {
            // Tempo is kept in microseconds per quarter note, as in the standard MIDI tempo value:
            // 60,000,000 divided by beats per minute. The default of 80 BPM gives 750,000.
            this.m_dwTempo = 60000000 / 80;
        }

        /// <summary>
        /// TempoPlayText クラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="tempoPlayText">TempoPlayText クラスのインスタンス。</param>
        public TempoPlayText(TempoPlayText tempoPlayText)
            : base(tempoPlayText)
        {
            // Copies the microsecond value, not the BPM that was entered.
            this.m_dwTempo = tempoPlayText.Tempo;
        }

        /// <summary>
        /// テンポの値。
        /// </summary>
        public uint Tempo
        {
            get { return this.m_dwTempo; }
        }

        /// <summary>
        /// テキストを追加します。
        /// </summary>
        /// <param name="strText">追加対象のテキスト。</param>
        /// <returns>実行結果。</returns>
        public override CommandResult AddText(string strText, out string strErrorMsg)
        {
            CommandResult v_commandResult = CommandResult.Unknown;
            strErrorMsg = string.Empty;
            // Every error path throws UserException, and the catch below turns each one into
            // CommandError with its message, so no UserException leaves this method.
            try
            {
                // Once the command is complete, further tokens get Unknown and change nothing.
                if (this.Completed == false)
                {
                    SetEqualResult v_setEqualResult = this.SetEqual(strText);
                    if (v_setEqualResult == SetEqualResult.Equal)
                    {
                        v_commandResult = CommandResult.Success;
                    }
                    else if (v_setEqualResult == SetEqualResult.Param)
                    {
                        if (this.m_fParam == false)
                        {
                            // Parsed into a local, so m_dwTempo changes only after both range
                            // checks pass; m_fParam is still set by the parse itself.
                            int v_nTempo;
                            if ((this.m_fParam = int.TryParse(strText, out v_nTempo)) == false)
                            {
                                throw new UserExceptionClassLibrary.UserException(-1, string.Format("TEMPO コマンドの値が不正です。[ 1 ～ {0} ] の範囲の値を指定してください。", TextMidi.MaxTempo));
                            }
                            // Rejects 0 and negative values, which also keeps the division below
                            // from dividing by zero.
                            if (v_nTempo < 1)
                            {
                                throw new UserExceptionClassLibrary.UserException(-1, string.Format("TEMPO コマンドの値が不正です。[ 1 ～ {0} ] の範囲の値を指定してください。", TextMidi.MaxTempo));
                            }
                            // The upper bound TextMidi.MaxTempo is inclusive.
                            if (v_nTempo > TextMidi.MaxTempo)
                            {
                                throw new UserExceptionClassLibrary.UserException(-1, string.Format("TEMPO コマンドの値が不正です。[ 1 ～ {0} ] の範囲の値を指定してください。", TextMidi.MaxTempo));
                            }
                            // Converts BPM to microseconds per quarter note using integer
                            // division: TEMPO=60 gives 1,000,000, TEMPO=120 gives 500,000, and
                            // TEMPO=7 gives 8,571,428 with the remainder dropped.
                            this.m_dwTempo = (uint)(60000000 / v_nTempo);
                            v_commandResult = CommandResult.Success;
                        }
                        else
                        {
                            // A second value after one was accepted.
                            throw new UserExceptionClassLibrary.UserException(-1, "TEMPO コマンドの記述が不正です。");
                        }
                    }
                    else
                    {
                        // Reached only on a second "=".
                        throw new UserExceptionClassLibrary.UserException(-1, "TEMPO コマンドの値をイコール ( \"=\" ) で指定してください。( 例 ：TEMPO=60 ) ");
                    }
                }
            }
            catch (UserExceptionClassLibrary.UserException ex)
            {
                strErrorMsg = ex.Message;
                v_commandResult = CommandResult.CommandError;
            }
            return v_commandResult;
        }

        /// <summary>
        /// 演奏処理を実行します。
        /// </summary>
        /// <param name="midiPlayEx">MidiPlayEx クラスのインスタンス。</param>
        /// <returns>実行後のステップタイム。</returns>
        public override int Play(MidiPlayExClassLibrary.MidiPlayEx midiPlayEx)
        {
            // The tempo is not sent from here; the method only checks completeness.
            if (this.Completed == false)
            {
                return -1;
            }
            return m_nStepTime;
        }

        /// <summary>
        /// 自分自身のコピーを作成します。
        /// </summary>
        /// <returns>コピー。</returns>
        public override object Clone()
        {
            // The copy keeps the converted microsecond value and both flags.
            return new TempoPlayText(this);
        }
    }
    /// <summary>
    /// トーンの値を設定するコマンドの SubstitutionPlayText クラスです。
    /// </summary>
    public class TonePlayText : SubstitutionPlayText
    {
        /// <summary>
        /// トーンの値。
        /// </summary>
        private int m_nTone;

        /// <summary>
        /// チャンネル番号。
        /// </summary>
        private int m_nChannelNo;

        /// <summary>
        /// TonePlayText クラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="hWnd">プレイヤーコントロールのウィンドウハンドル。</param>
        /// <param name="nSelectionStart">選択開始文字位置。</param>
        /// <param name="nSelectionLength">選択の長さ。</param>
        /// <param name="nChannelNo">チャンネル番号。</param>
        public TonePlayText(IntPtr hWnd, int nSelectionStart, int nSelectionLength, int nChannelNo)
            : base(hWnd, nSelectionStart, nSelectionLength)
        {
            // The tone is stored 0-based once parsed. The channel comes from the constructor, not
            // from text, and is passed on to ProgramChange unchanged.
            this.m_nTone = 0;
            this.m_nChannelNo = nChannelNo;
        }

        /// <summary>
        /// TonePlayText クラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="tonePlayText">TonePlayText クラスのインスタンス。</param>
        public TonePlayText(TonePlayText tonePlayText)
            : base(tonePlayText)
        {
            // The stored values are already 0-based and are copied as they are; no second
            // decrement happens.
            this.m_nTone = tonePlayText.ToneNo;
            this.m_nChannelNo = tonePlayText.ChannelNo;
        }

        /// <summary>
        /// トーンの値。
        /// </summary>
        public int ToneNo
        {
            get { return this.m_nTone; }
        }

        /// <summary>
        /// チャンネル番号。
        /// </summary>
        public int ChannelNo
        {
            get { return this.m_nChannelNo; }
        }

        /// <summary>
        /// テキストを追加します。
        /// </summary>
        /// <param name="strText">追加対象のテキスト。</param>
        /// <returns>実行結果。</returns>
        public override CommandResult AddText(string strText, out string strErrorMsg)
        {
            CommandResult v_commandResult = CommandResult.Unknown;
            strErrorMsg = string.Empty;
            // Each failure below throws UserException, and the catch turns it into CommandError
            // with its message.
            try
            {
                if (this.Completed == false)
                {
                    SetEqualResult v_setEqualResult = this.SetEqual(strText);
                    if (v_setEqualResult == SetEqualResult.Equal)
                    {
                        v_commandResult = CommandResult.Success;
                    }
                    else if (v_setEqualResult == SetEqualResult.Param)
                    {
                        if (this.m_fParam == false)
                        {
                            // Parses directly into m_nTone, and the parse result becomes m_fParam;
                            // the user enters 1 to 128.
                            if ((this.m_fParam = int.TryParse(strText, out m_nTone)) == false)
                            {
                                throw new UserExceptionClassLibrary.UserException(-1, "TONE コマンドの値が不正です。[ 1 ～ 128 ] の範囲の値を指定してください。");
                            }
                            // Values below 1 or above 128 are rejected, so after the decrement the
                            // tone fits a MIDI program number.
                            if (this.m_nTone < 1)
                            {
                                throw new UserExceptionClassLibrary.UserException(-1, "TONE コマンドの値が不正です。[ 1 ～ 128 ] の範囲の値を指定してください。");
                            }
                            if (this.m_nTone > 128)
                            {
                                throw new UserExceptionClassLibrary.UserException(-1, "TONE コマンドの値が不正です。[ 1 ～ 128 ] の範囲の値を指定してください。");
                            }
                            // Shifts to the 0-based MIDI program number: TONE=1 becomes 0 and
                            // TONE=128 becomes 127, which fits the byte cast in Play.
                            this.m_nTone--;
                            v_commandResult = CommandResult.Success;
                        }
                        else
                        {
                            // A second value after one was accepted.
                            throw new UserExceptionClassLibrary.UserException(-1, "TONE コマンドの記述が不正です。");
                        }
                    }
                    else
                    {
                        // Reached only on a second "=".
                        throw new UserExceptionClassLibrary.UserException(-1, "TONE コマンドの値をイコール ( \"=\" ) で指定してください。( 例 ：TONE=1 ) ");
                    }
                }
            }
            catch (UserExceptionClassLibrary.UserException ex)
            {
                strErrorMsg = ex.Message;
                v_commandResult = CommandResult.CommandError;
            }
            return v_commandResult;
        }

        /// <summary>
        /// 演奏処理を実行します。
        /// </summary>
        /// <param name="midiPlayEx">MidiPlayEx クラスのインスタンス。</param>
        /// <returns>実行後のステップタイム。</returns>
        public override int Play(MidiPlayExClassLibrary.MidiPlayEx midiPlayEx)
        {
            // Short-circuit: ProgramChange runs only when the command is complete, and a result of
            // 0 or less is treated as failure and becomes -1. The byte casts use the 0-based
            // channel and tone as stored.
            if (this.Completed == false || 0 >= midiPlayEx.MidiPlay.ProgramChange((byte)this.m_nChannelNo, (byte)this.m_nTone))
            {
                return -1;
            }
            return m_nStepTime;
        }

        /// <summary>
        /// 自分自身のコピーを作成します。
        /// </summary>
        /// <returns>コピー。</returns>
        public override object Clone()
        {
            // The copy keeps the 0-based tone, the channel and both flags.
            return new TonePlayText(this);
        }
    }
    /// <summary>
    /// ペダルを制御するコマンドの PlayText クラスです。
    /// </summary>
    public class PedalPlayText : PlayText
    {
        /// <summary>
        /// true なら ON、false なら OFF。
        /// </summary>
        private bool m_fPedal;

        /// <summary>
        /// チャンネル番号。
        /// </summary>
        private int m_nChannelNo;

        /// <summary>
        /// PedalPlayText クラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="hWnd">プレイヤーコントロールのウィンドウハンドル。</param>
        /// <param name="nSelectionStart">選択開始文字位置。</param>
        /// <param name="nSelectionLength">選択の長さ。</param>
        /// <param name="fPedal">true なら ON、false なら OFF。</param>
        /// <param name="nChannelNo">チャンネル番号。</param>
        public PedalPlayText(IntPtr hWnd, int nSelectionStart, int nSelectionLength, bool fPedal, int nChannelNo)
            : base(hWnd, nSelectionStart, nSelectionLength, 0)
        {
            // Complete at construction: the on/off state and the channel come from the arguments,
            // and AddText never takes text.
            this.m_fPedal = fPedal;
            this.m_nChannelNo = nChannelNo;
        }

        /// <summary>
        /// PedalPlayText クラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="pedalPlayText">PedalPlayText クラスのインスタンス。</param>
        public PedalPlayText(PedalPlayText pedalPlayText)
            : base(pedalPlayText)
        {
            this.m_fPedal = pedalPlayText.Pedal;
            this.m_nChannelNo = pedalPlayText.ChannelNo;
        }

        /// <summary>
        /// true なら ON、false なら OFF。
        /// </summary>
        public bool Pedal
        {
            get { return this.m_fPedal; }
        }

        /// <summary>
        /// チャンネル番号。
        /// </summary>
        public int ChannelNo
        {
            get { return this.m_nChannelNo; }
        }

        /// <summary>
        /// テキストを追加します。
        /// </summary>
        /// <param name="strText">追加対象のテキスト。</param>
        /// <returns>実行結果。</returns>
        public override CommandResult AddText(string strText, out string strErrorMsg)
        {
            // Takes no tokens and always answers Unknown.
            strErrorMsg = string.Empty;
            return CommandResult.Unknown;
        }
        /// <summary>
        /// 演奏可能な状態かどうか。
        /// </summary>
        public override bool Completed
        {
            // Always complete, since the constructor supplies everything Play needs.
            get { return true; }
        }

        /// <summary>
        /// エラーメッセージを作成します。
        /// </summary>
        /// <returns>エラーメッセージ。</returns>
        public override string CreateErrorMessage()
        {
            // No state can be missing, so there is never a message.
            return string.Empty;
        }

        /// <summary>
        /// 演奏処理を実行します。
        /// </summary>
        /// <param name="midiPlayEx">MidiPlayEx クラスのインスタンス。</param>
        /// <returns>実行後のステップタイム。</returns>
        public override int Play(MidiPlayExClassLibrary.MidiPlayEx midiPlayEx)
        {
            // Builds a MIDI Control Change message: status 0xB0 with the channel in the low four
            // bits, controller 64 (sustain pedal), and value 127 for on or 0 for off. Channel 2
            // with the pedal on sends B2 40 7F. The & 0x0F keeps only the low four bits, so
            // channel 16 would become 0. A result of 0 or less counts as failure and gives -1.
            if (midiPlayEx.MidiPlay.MidiOutShortMsg((byte)(0xB0 | ((byte)this.m_nChannelNo & 0x0F)), 64, (byte)(m_fPedal ? 127 : 0)) <= 0)
            {
                return -1;
            }
            return m_nStepTime;
        }

        /// <summary>
        /// 自分自身のコピーを作成します。
        /// </summary>
        /// <returns>コピー。</returns>
        public override object Clone()
        {
            // The copy keeps the pedal state, the channel, the selection and the step time.
            return new PedalPlayText(this);
        }
    }
    /// <summary>
    /// NoteText クラスです。
    /// </summary>
    public class NoteText : PlayText
    {
        /// <summary>
        /// キー設定コマンドの KeyPlayText クラスのインスタンス。
        /// </summary>
        public KeyPlayText KeyPlayText;

        /// <summary>
        /// ノート情報クラスの PlayNoteOnText クラスのインスタンス。
        /// </summary>
        public PlayNoteOnText PlayNoteOnText;

        /// <summary>
        /// NoteText クラスのインスタンスを初期化します。
        /// </summary>
        public NoteText()
            : base(IntPtr.Zero, -1, -1, -1)
        {
            // Starts with neither part set and with -1 for the selection and step time, so
            // PostSelectTextMessage does nothing for the wrapper itself.
            this.KeyPlayText = null;
            this.PlayNoteOnText = null;
        }

        /// <summary>
        /// テキストを追加します。
        /// </summary>
        /// <param name="strText">追加対象のテキスト。</param>
        /// <returns>実行結果。</returns>
        public override CommandResult AddText(string strText, out string strErrorMsg)
        {
            // The wrapper takes no tokens itself and leaves both parts unchanged.
            strErrorMsg = string.Empty;
            return CommandResult.Unknown;
        }

        /// <summary>
        /// 演奏処理を実行します。
        /// </summary>
        /// <param name="midiPlayEx">MidiPlayEx クラスのインスタンス。</param>
        /// <returns>実行後のステップタイム。</returns>
        public override int Play(MidiPlayExClassLibrary.MidiPlayEx midiPlayEx)
        {
            // Always -1; the part that can actually play is reached through the PlayText property
            // or Clone.
            return -1;
        }

        /// <summary>
        /// 演奏可能な状態かどうか。
        /// </summary>
        public override bool Completed
        {
            get
            {
                // True when either part that is present reports complete; false when both are
                // null.
                return ((this.KeyPlayText != null && this.KeyPlayText.Completed) || (this.PlayNoteOnText != null && this.PlayNoteOnText.Completed));
            }
        }

        /// <summary>
        /// エラーメッセージを作成します。
        /// </summary>
        /// <returns>エラーメッセージ。</returns>
        public override string CreateErrorMessage()
        {
            string v_strMsg = string.Empty;
            // The key part is checked first, so when both parts are present and incomplete, only
            // the key's message is returned. The result is empty when neither part is present or
            // no present part is incomplete.
            if (this.KeyPlayText != null && this.KeyPlayText.Completed == false)
            {
                v_strMsg = this.KeyPlayText.CreateErrorMessage();
            }
            else if (this.PlayNoteOnText != null && this.PlayNoteOnText.Completed == false)
            {
                v_strMsg = this.PlayNoteOnText.CreateErrorMessage();
            }
            return v_strMsg;
        }

        /// <summary>
        /// PlayText クラスのインスタンス。
        /// </summary>
        public PlayText PlayText
        {
            get
            {
                PlayText v_playText = null;
                // The key part is chosen once it is complete or has at least seen "=", even if
                // PlayNoteOnText is also set. Otherwise PlayNoteOnText is returned when present,
                // complete or not, and null when neither applies.
                if (this.KeyPlayText != null && (this.KeyPlayText.Completed || this.KeyPlayText.Equal == true))
                {
                    v_playText = this.KeyPlayText;
                }
                else if (this.PlayNoteOnText != null)
                {
                    v_playText = this.PlayNoteOnText;
                }
                else
                {
                    v_playText = null;
                }
                return v_playText;
            }
        }

        /// <summary>
        /// 自分自身のコピーを作成します。
        /// </summary>
        /// <returns>コピー。</returns>
        public override object Clone()
        {
            object v_objClone = null;
            // Makes the same choice as the PlayText property and returns a copy of the chosen part
            // rather than a NoteText. The result is a KeyPlayText, whatever PlayNoteOnText.Clone
            // returns, or null.
            if (this.KeyPlayText != null && (this.KeyPlayText.Completed || this.KeyPlayText.Equal == true))
            {
                v_objClone = this.KeyPlayText.Clone();
            }
            else if (this.PlayNoteOnText != null)
            {
                v_objClone = this.PlayNoteOnText.Clone();
            }
            else
            {
                v_objClone = null;
            }
            return v_objClone;
        }
    }
    /// <summary>
    /// キーを設定するコマンドの SubstitutionPlayText クラスです。
    /// </summary>
    public class KeyPlayText : SubstitutionPlayText
    {
        /// <summary>
        /// キー。
        /// </summary>
        private int m_nKey;

        /// <summary>
        /// 臨時記号。
        /// </summary>
        private int m_nAccidentalMark;

        /// <summary>
        /// KeyPlayText クラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="hWnd">プレイヤーコントロールのウィンドウハンドル。</param>
        /// <param name="nSelectionStart">選択開始文字位置。</param>
        /// <param name="nSelectionLength">選択の長さ。</param>
        /// <param name="nKey">キー。</param>
        public KeyPlayText(IntPtr hWnd, int nSelectionStart, int nSelectionLength, int nKey)
            : base(hWnd, nSelectionStart, nSelectionLength)
        {
            // The key comes from the constructor and is never changed by text; the accidental
            // starts at 0 (natural) and is set by AddText.
            this.m_nKey = nKey;
            this.m_nAccidentalMark = 0;
        }

        /// <summary>
        /// KeyPlayText クラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="keyPlayText">KeyPlayText クラスのインスタンス。</param>
        public KeyPlayText(KeyPlayText keyPlayText)
            : base(keyPlayText)
        {
            this.m_nKey = keyPlayText.Key;
            // The copy keeps the key, the accidental and both flags.
            this.m_nAccidentalMark = keyPlayText.AccidentalMark;
        }

        /// <summary>
        /// キー。
        /// </summary>
        public int Key
        {
            get { return this.m_nKey; }
        }

        /// <summary>
        /// 臨時記号。
        /// </summary>
        public int AccidentalMark
        {
            get { return this.m_nAccidentalMark; }
        }

        /// <summary>
        /// テキストを追加します。
        /// </summary>
        /// <param name="strText">追加対象のテキスト。</param>
        /// <returns>実行結果。</returns>
        public override CommandResult AddText(string strText, out string strErrorMsg)
        {
            CommandResult v_commandResult = CommandResult.Unknown;
            strErrorMsg = string.Empty;
            try
            {
                // Once both "=" and an accidental have been taken, further tokens get Unknown and
                // change nothing.
                if (this.Completed == false)
                {
                    SetEqualResult v_setEqualResult = this.SetEqual(strText);
                    if (v_setEqualResult == SetEqualResult.Equal)
                    {
                        v_commandResult = CommandResult.Success;
                    }
                    else if (v_setEqualResult == SetEqualResult.Param)
                    {
                        if (this.m_fParam == false)
                        {
                            // Accidental values are +1 for any of the three sharp forms, 0 for a
                            // natural and -1 for a flat. The whole token must match, so "##" or
                            // "bb" is rejected.
                            if (strText.Equals("#") || strText.Equals("♯") || strText.Equals("＃"))
                            {
                                this.m_nAccidentalMark = 1;
                            }
                            else if (strText.Equals("N", StringComparison.CurrentCultureIgnoreCase))
                            {
                                this.m_nAccidentalMark = 0;
                            }
                            else if (strText.Equals("b") || strText.Equals("♭"))
                            {
                                this.m_nAccidentalMark = -1;
                            }
                            else
                            {
                                // An unknown accidental leaves m_fParam false, so a valid one can
                                // still follow.
                                throw new UserExceptionClassLibrary.UserException(-1, "指定のノートの臨時記号をイコール ( \"=\" ) で指定してください。( 例 ：ド=# ) ");
                            }
                            // Set only after a valid accidental, unlike the TryParse-based
                            // commands, which set the flag during parsing.
                            this.m_fParam = true;
                            v_commandResult = CommandResult.Success;
                        }
                        else
                        {
                            // The same message serves a repeated value and, below, a second "=".
                            throw new UserExceptionClassLibrary.UserException(-1, "指定のノートの臨時記号をイコール ( \"=\" ) で指定してください。( 例 ：ド=# ) ");
                        }
                    }
                    else
                    {
                        throw new UserExceptionClassLibrary.UserException(-1, "指定のノートの臨時記号をイコール ( \"=\" ) で指定してください。( 例 ：ド=# ) ");
                    }
                }
            }
            catch (UserExceptionClassLibrary.UserException ex)
            {
                strErrorMsg = ex.Message;
                v_commandResult = CommandResult.CommandError;
            }
            return v_commandResult;
        }

        /// <summary>
        /// 演奏処理を実行します。
        /// </summary>
        /// <param name="midiPlayEx">MidiPlayEx クラスのインスタンス。</param>
        /// <returns>実行後のステップタイム。</returns>
        public override int Play(MidiPlayExClassLibrary.MidiPlayEx midiPlayEx)
        {
            // Sends no MIDI; the chosen accidental is read through AccidentalMark.
            if (this.Completed == false)
            {
                return -1;
            }
            return m_nStepTime;
        }

        /// <summary>
        /// 自分自身のコピーを作成します。
        /// </summary>
        /// <returns>コピー。</returns>
        public override object Clone()
        {
            // Copy through the copy constructor, with the key and accidental.
            return new KeyPlayText(this);
        }
    }
    /// <summary>
    /// チャンネルを設定するコマンドクラスです。
    /// </summary>
    public class ChannelPlayText : SubstitutionPlayText
    {
        /// <summary>
        /// チャンネル番号。
        /// </summary>
        private int m_nChannelNo;

        /// <summary>
        /// ChannelPlayText クラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="hWnd">プレイヤーコントロールのウィンドウハンドル。</param>
        /// <param name="nSelectionStart">選択開始文字位置。</param>
        /// <param name="nSelectionLength">選択の長さ。</param>
        public ChannelPlayText(IntPtr hWnd, int nSelectionStart, int nSelectionLength)
            : base(hWnd, nSelectionStart, nSelectionLength)
        {
            // 0-based; stays 0 until a channel value is parsed.
            this.m_nChannelNo = 0;
        }

        /// <summary>
        /// ChannelPlayText クラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="channelPlayText">ChannelPlayText クラスのインスタンス。</param>
        public ChannelPlayText(ChannelPlayText channelPlayText)
            : base(channelPlayText)
        {
            this.m_nChannelNo = channelPlayText.ChannelNo;
        }

        /// <summary>
        /// チャンネル番号。
        /// </summary>
        public int ChannelNo
        {
            get { return this.m_nChannelNo; }
        }

        /// <summary>
        /// テキストを追加します。
        /// </summary>
        /// <param name="strText">追加対象のテキスト。</param>
        /// <returns>実行結果。</returns>
        public override CommandResult AddText(string strText, out string strErrorMsg)
        {
            CommandResult v_commandResult = CommandResult.Unknown;
            strErrorMsg = string.Empty;
            try
            {
                if (this.Completed == false)
                {
                    SetEqualResult v_setEqualResult = this.SetEqual(strText);
                    if (v_setEqualResult == SetEqualResult.Equal)
                    {
                        v_commandResult = CommandResult.Success;
                    }
                    else if (v_setEqualResult == SetEqualResult.Param)
                    {
                        if (this.m_fParam == false)
                        {
                            // TryParse writes into the field, and its result becomes the flag in
                            // the same step; the user value is 1-based.
                            if ((this.m_fParam = int.TryParse(strText, out this.m_nChannelNo)) == false)
                            {
                                throw new UserExceptionClassLibrary.UserException(-1, "チャンネルコマンドの値が不正です。[ 1 ～ 16 ] の範囲の値を指定してください。");
                            }
                            // Accepts 1 to 16 inclusive; each UserException here is caught below
                            // and becomes CommandError.
                            if (this.m_nChannelNo < 1)
                            {
                                throw new UserExceptionClassLibrary.UserException(-1, "チャンネルコマンドの値が不正です。[ 1 ～ 16 ] の範囲の値を指定してください。");
                            }
                            if (this.m_nChannelNo > 16)
                            {
                                throw new UserExceptionClassLibrary.UserException(-1, "チャンネルコマンドの値が不正です。[ 1 ～ 16 ] の範囲の値を指定してください。");
                            }
                            // Converts to the 0-based MIDI channel: Ch=1 becomes 0 and Ch=16
                            // becomes 15.
                            this.m_nChannelNo--;
                            v_commandResult = CommandResult.Success;
                        }
                        else
                        {
                            // A second value after one was accepted.
                            throw new UserExceptionClassLibrary.UserException(-1, "チャンネルコマンドの記述が不正です。");
                        }
                    }
                    else
                    {
                        // Reached only on a second "=".
                        throw new UserExceptionClassLibrary.UserException(-1, "チャンネルコマンドの値をイコール ( \"=\" ) で指定してください。( 例 ：Ch=1 ) ");
                    }
                }
            }
            catch (UserExceptionClassLibrary.UserException ex)
            {
                strErrorMsg = ex.Message;
                v_commandResult = CommandResult.CommandError;
            }
            return v_commandResult;
        }

        /// <summary>
        /// 演奏処理を実行します。
        /// </summary>
        /// <param name="midiPlayEx">MidiPlayEx クラスのインスタンス。</param>
        /// <returns>実行後のステップタイム。</returns>
        public override int Play(MidiPlayExClassLibrary.MidiPlayEx midiPlayEx)
        {
            // No MIDI output; the 0-based channel is read through ChannelNo.
            if (this.Completed == false)
            {
                return -1;
            }
            return m_nStepTime;
        }

        /// <summary>
        /// 自分自身のコピーを作成します。
        /// </summary>
        /// <returns>コピー。</returns>
        public override object Clone()
        {
            // The copy keeps the 0-based channel as stored, with no second decrement.
            return new ChannelPlayText(this);
        }
    }
}

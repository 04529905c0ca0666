using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Drawing.Printing;
using System.Drawing.Drawing2D;
using CharEncodingClassLibrary;
using AccompClassLibrary;
using DeltaTimeComboBoxClassLibrary;
using MiddleCComboBoxClassLibrary;
using MultiMediaTimerClassLibrary;
using RichEdit32ApiClassLibrary;
using User32ApiClassLibrary;
using MidiPlayClassLibrary;
using MidiPlayExClassLibrary;
using KeyBoardImageClassLibrary;
using BeatImageClassLibrary;
using ChordPlay2ClassLibrary;
using ChordClassLibrary;
using FormExClassLibrary;
using StandardClassLibrary;
using UserExceptionClassLibrary;

namespace ChordRichTextBoxClassLibrary
{
    /// <summary>
    /// コードテキストを編集する機能を備えた、リッチテキストボックスクラスです。
    /// </summary>
    public class ChordRichTextBox : RichTextBox
    {
        #region プライベートフィールド

        /// <summary>
        /// Hidden scratch box used for playback parsing, bulk chord and image edits, transposition
        /// and replace-all; each of those starts by overwriting its Rtf, so its contents mean
        /// something only inside one call. The parameterless SelectRightWord and the bool overloads
        /// called with true also work on it.
        /// </summary>
        private RichTextBox m_TempRichTextBox;
        /// <summary>
        /// Holds the message of the last failure from loading, saving, replacing, image insertion
        /// or deletion, chord playback and PlayText; successful calls leave it unchanged, so it can
        /// be stale.
        /// </summary>
        private string m_strLastError;

        /// <summary>
        /// When false, OnMouseWheel drops wheel messages entirely: there is no zoom and no
        /// scrolling, because the base window procedure is not called either.
        /// </summary>
        private bool m_fEnabledMouseWheel;

        #region コンポジッションの状態

        /// <summary>
        /// 入力メソッドエディタ (IME) のコンポジションの状態を表します。
        /// </summary>
        private enum ImeComposition
        {
            /// <summary>
            /// 変換を開始します。
            /// </summary>
            Start,

            /// <summary>
            /// 変換中です。
            /// </summary>
            Composition,

            /// <summary>
            /// 変換を終了します。
            /// </summary>
            End
        }

        /// <summary>
        /// 入力メソッドエディタ (IME) のコンポジションの状態を格納するフィールドです。
        /// </summary>
        private ImeComposition m_ImeComposition;

        #endregion

        #region IME の状態

        /// <summary>
        /// 入力メソッドエディタ (IME) の候補リストの状態を表します。
        /// </summary>
        private enum ImeStatus
        {
            /// <summary>
            /// 候補ウィンドウが開かれました。
            /// </summary>
            OpenCandicate,

            /// <summary>
            /// 候補ウィンドウが閉じられました。
            /// </summary>
            CloseCandicate
        }

        /// <summary>
        /// 入力メソッドエディタ (IME) の候補リストの状態を格納するフィールドです。
        /// </summary>
        private ImeStatus m_ImeStatus;

        #endregion

        ///<summary>
        ///演奏機能を管理するフィールドです。
        ///</summary>
        private TextMidi m_TextMidi;

        /// <summary>
        /// Insert or overwrite state; ChangeInsertKeyMode toggles it and the InsertKeyMode property
        /// reports it, and nothing else in this class reads it.
        /// </summary>
        private InsertKeyMode m_InsertKeyMode;

        /// <summary>
        /// 取り扱うファイルの名前を格納するフィールドです。
        /// </summary>
        private string m_strFileName;

        /// <summary>
        /// Name of the last standard MIDI file produced through CreateSmf; CreateSmfWork_Completed
        /// sets it and resets it to empty when the worker result cannot be read.
        /// </summary>
        private string m_strSmfName;

        /// <summary>
        /// 格納されるテキストのファイル形式を格納するフィールドです。
        /// </summary>
        private RichTextBoxStreamType m_RichTextBoxStreamType;

        /// <summary>
        /// 表示できるフォントの最少ポイント数
        /// </summary>
        public const int FontSizeMin = 1;

        /// <summary>
        /// 表示できるフォントの最大ポイント数
        /// </summary>
        public const int FontSizeMax = 1600;

        ///<summary>
        ///マルチメディアタイマのインスタンスを格納するフィールドです。
        ///</summary>
        private MultiMediaTimer m_MultiMediaTimer;

        ///<summary>
        /// 演奏中のテンポを格納するフィールドです。
        ///</summary>
        private uint m_dwTempo;

        ///<summary>
        ///演奏開始時の選択開始位置と選択文字数を格納するフィールドです。
        ///</summary>
        private int m_nSelectionStartOnPlayStart;
        /// <summary>
        /// Paired with the start field above; both are captured at the top of PlayText, before any
        /// early exit, so Stop and ResetSelectionOnPlayStart can always put the selection back.
        /// </summary>
        private int m_nSelectionLengthOnPlayStart;

        ///<summary>
        ///演奏開始時の選択開始位置を、テンポラリ RichTextBox 上の位置で格納するフィールドです。
        ///</summary>
        private int m_nTempSelectionStartOnPlayStart;

        ///<summary>
        ///マルチメディアタイマのカウントを格納するフィールドです。
        ///</summary>
        private int m_nTimerPeriodCount;

        ///<summary>
        ///MIDI デバイスのインスタンスを格納するフィールドです。
        ///</summary>
        private MidiPlayEx m_MidiPlayEx;

        ///<summary>
        ///演奏する、テキストデータのリストを格納するフィールドです。
        ///</summary>
        private List<PlayText> m_PlayTextList;

        ///<summary>
        ///演奏する、テキストデータのインデックスを格納するフィールドです。
        ///</summary>
        private int m_nPlayTextIndex;

        /// <summary>
        /// 選択文字列を変更する際に受け取るウィンドウメッセージです。
        /// </summary>
        private const int WmSelectText = 0x8001;

        /// <summary>
        /// タブストップを設定するウィンドウメッセージです。
        /// </summary>
        private const uint EM_SETTABSTOPS = 0x00CB;

        /// <summary>
        /// 文字書式を設定するウィンドウメッセージと、その適用範囲および属性のマスクです。
        /// </summary>
        private const uint EM_SETCHARFORMAT = 0x0444;
        /// <summary>
        /// SCF_SELECTION makes EM_SETCHARFORMAT apply to the current selection only, and each CFM_
        /// bit tells the control which CHARFORMAT member to read; attributes whose mask bit is
        /// clear stay as they are on every run of text.
        /// </summary>
        private const uint SCF_SELECTION = 0x0001;
        private const uint CFM_BOLD = 0x00000001;
        private const uint CFM_ITALIC = 0x00000002;
        private const uint CFM_UNDERLINE = 0x00000004;
        /// <summary>
        /// CFM_FACE makes szFaceName valid and CFM_SIZE makes yHeight valid, which is how the
        /// SetSelectionFont overloads for a name or a size change only family or only size.
        /// </summary>
        private const uint CFM_FACE = 0x20000000;
        private const uint CFM_SIZE = 0x80000000;
        /// <summary>
        /// CFE_ bits carry the on or off value for the matching CFM_ bit: with CFM_BOLD in the
        /// mask, dwEffects 0 clears bold and CFE_BOLD sets it.
        /// </summary>
        private const uint CFE_BOLD = 0x00000001;
        private const uint CFE_ITALIC = 0x00000002;
        private const uint CFE_UNDERLINE = 0x00000004;

        #endregion

        /// <summary>
        /// プライベートフィールドを初期化して、オブジェクトのインスタンスを初期化します。
        /// </summary>
        public ChordRichTextBox()
        {
            // The scratch box is created first because InitializeFont sets its LanguageOption and
            // every later bulk operation uses it.
            m_TempRichTextBox = new RichTextBox();
            // Without wrapping, line numbers taken from the scratch box for error messages follow
            // the text's own line breaks rather than the box width.
            m_TempRichTextBox.WordWrap = false;
            m_strLastError = string.Empty;
            m_fEnabledMouseWheel = true;
            // Starts in the idle IME state so OnMouseMove can switch the cursor before any
            // composition message has arrived.
            m_ImeComposition = ImeComposition.End;
            m_ImeStatus = ImeStatus.CloseCandicate;
            // Zero until the first PlayText, so Stop called before any playback moves the caret to
            // the start of the text.
            m_nSelectionStartOnPlayStart = 0;
            m_nSelectionLengthOnPlayStart = 0;

            // The initializers set fields and options; InitializeTextMidi hands this control and
            // the SMF completion handler to TextMidi, and the last two create the timer and the
            // empty play list that PlayText fills.
            InitializeFile();
            InitializeEdit();
            InitializeFont();
            InitializeLayout();
            InitializeZoom();
            InitializeTextMidi();
            InitializeMultiMediaTimer();
            InitializePlayTextList();
        }

        /// <summary>
        /// コントロールの作成時にタブストップを設定します。
        /// </summary>
        protected override void OnCreateControl()
        {
            // One tab stop value of 16 is sent, which the control repeats at that spacing; the
            // handle exists here, and LoadFile sends the same message again before replacing the
            // text.
            User32Api.SendMessage(this.Handle, EM_SETTABSTOPS, 1, new int[1] { 16 });

            base.OnCreateControl();
        }

        #region 単語選択

        /// <summary>
        /// 現入力カーソル位置の単語を選択の単語とします。
        /// </summary>
        public int SelectWord()
        {
            // Selects the whole word around the caret in this control and returns its length, or 0
            // with an empty selection when there is no word. Half-width space, full-width space,
            // tab and newline bound a word. A one-character selection walks left to the boundary,
            // then the selection grows right. For "C Am7 G" with the caret at index 3, the start
            // moves back to the space at 1 and then on to 2, the selection grows to "Am7 " and the
            // trailing space is dropped, giving 3.
            int nResult = 0;

            try
            {
                // An empty box has nothing to select; every early exit here throws code 0, which
                // the catch turns into an empty selection and a result of 0.
                if (this.TextLength == 0) throw new UserException(0);

                this.SelectionLength = 1;
                // At the end of the text a one-character selection cannot be made, so
                // SelectionLength stays 0 and there is no word.
                if (this.SelectionLength == 0) throw new UserException(0);

                // 選択した単語の２バイトの半角スペースは除外する。
                if (this.SelectedText == " ") throw new UserException(0);
                // 選択した単語の２バイトの全角スペースは除外する。
                if (this.SelectedText == "　") throw new UserException(0);
                // 選択した単語の２バイトのタブは除外する。
                if (this.SelectedText == "\t") throw new UserException(0);
                // 選択した単語の改段落コードは除外する。
                if (this.SelectedText == "\n") throw new UserException(0);

                // 現入力カーソル位置を、単語の始端位置へ移動させる。
                while (this.SelectionStart > 0 && this.SelectedText != " " && this.SelectedText != "　" && this.SelectedText != "\t" && this.SelectedText != "\n") this.SelectionStart--;
                // 移動させると２バイトスペースに一致してしまう不具合を解消する。
                this.SelectionStart += (this.SelectedText == " " || this.SelectedText == "　" || this.SelectedText == "\t" || this.SelectedText == "\n" ? 1 : 0);

                // 現入力カーソルが単語の終端位置となるように移動させる。
                while (this.SelectionEnd < this.TextLength - 1 && this.SelectedText[this.SelectionLength - 1] != ' ' && this.SelectedText[this.SelectionLength - 1] != '　' && this.SelectedText[this.SelectionLength - 1] != '\t' && this.SelectedText[this.SelectionLength - 1] != '\n') this.SelectionLength += 1;
                // 移動しすぎているバイトは末尾から除外する。
                this.SelectionLength -= (this.SelectedText[this.SelectionLength - 1] == ' ' || this.SelectedText[this.SelectionLength - 1] == '　' || this.SelectedText[this.SelectionLength - 1] == '\t' || this.SelectedText[this.SelectionLength - 1] == '\n' ? 1 : 0);
                // A word that ends the text keeps its last character, because the growing loop
                // stops at index TextLength - 1 and there is no trailing separator to drop.
                nResult = this.SelectionLength;
            }
            catch (UserException uex)
            {
                // Every throw happens before the left walk, so the caret stays where it was and
                // only the length is cleared.
                this.SelectionLength = uex.Code;
                nResult = uex.Code;
            }

            return nResult;
        }

        /// <summary>
        /// 現入力カーソルの位置の右側にある単語を選択の単語とします。
        /// </summary>
        public int SelectRightWord()
        {
            // Forward-only word scan fixed to the scratch box: from its current SelectionStart,
            // with no walk to the left, it selects the word beginning there. The bulk chord loops
            // call it after moving the scratch caret; a result of 0 means a blank or the end is at
            // the caret, and they then step one character.
            int nResult = 0;

            try
            {
                m_TempRichTextBox.SelectionLength = 1;
                if (m_TempRichTextBox.SelectionLength == 0) throw new UserException(0);

                // 選択した単語の２バイトの半角スペースは除外する。
                if (m_TempRichTextBox.SelectedText == " ") throw new UserException(0);
                // 選択した単語の２バイトの全角スペースは除外する。
                if (m_TempRichTextBox.SelectedText == "　") throw new UserException(0);
                // 選択した単語の２バイトのタブは除外する。
                if (m_TempRichTextBox.SelectedText == "\t") throw new UserException(0);
                // 選択した単語の改段落コードは除外する。
                if (m_TempRichTextBox.SelectedText == "\n") throw new UserException(0);

                // 現入力カーソルが単語の終端位置となるように移動させる。
                while (StandardClassLibrary.TextBoxInfo.GetSelectionEnd(m_TempRichTextBox) < m_TempRichTextBox.TextLength - 1 && m_TempRichTextBox.SelectedText[m_TempRichTextBox.SelectionLength - 1] != ' ' && m_TempRichTextBox.SelectedText[m_TempRichTextBox.SelectionLength - 1] != '　' && m_TempRichTextBox.SelectedText[m_TempRichTextBox.SelectionLength - 1] != '\t' && m_TempRichTextBox.SelectedText[m_TempRichTextBox.SelectionLength - 1] != '\n') m_TempRichTextBox.SelectionLength += 1;
                // 移動しすぎているバイトは末尾から除外する。
                m_TempRichTextBox.SelectionLength -= (m_TempRichTextBox.SelectedText[m_TempRichTextBox.SelectionLength - 1] == ' ' || m_TempRichTextBox.SelectedText[m_TempRichTextBox.SelectionLength - 1] == '　' || m_TempRichTextBox.SelectedText[m_TempRichTextBox.SelectionLength - 1] == '\t' || m_TempRichTextBox.SelectedText[m_TempRichTextBox.SelectionLength - 1] == '\n' ? 1 : 0);
                // The returned length equals the scratch selection, so callers can add it to
                // SelectionStart to reach the character after the word.
                nResult = m_TempRichTextBox.SelectionLength;
            }
            catch (UserException uex)
            {
                // On a blank or at the end the scratch selection is collapsed, leaving the caret
                // on the blank so the caller's one-character step moves past it.
                m_TempRichTextBox.SelectionLength = uex.Code;
                nResult = uex.Code;
            }

            return nResult;
        }

        /// <summary>
        /// 現入力カーソルの位置の右側にある単語を選択の単語とします。
        /// </summary>
        /// <param name="fTempRichTextBox">テンポラリの RichTextBox 上で処理するには true、それ以外には false。</param>
        /// <returns>成功した場合、選択された単語の文字数。それ以外は 0。</returns>
        public int SelectRightWord(bool fTempRichTextBox)
        {
            // Chooses the target box once; the rest is the same forward word scan as the
            // parameterless overload, applied to that box.
            int nResult = 0;

            RichTextBox tempRichTextBox = fTempRichTextBox ? m_TempRichTextBox : this;
            try
            {
                tempRichTextBox.SelectionLength = 1;
                if (tempRichTextBox.SelectionLength == 0) throw new UserException(0);

                // 選択した単語の２バイトの半角スペースは除外する。
                if (tempRichTextBox.SelectedText == " ") throw new UserException(0);
                // 選択した単語の２バイトの全角スペースは除外する。
                if (tempRichTextBox.SelectedText == "　") throw new UserException(0);
                // 選択した単語の２バイトのタブは除外する。
                if (tempRichTextBox.SelectedText == "\t") throw new UserException(0);
                // 選択した単語の改段落コードは除外する。
                if (tempRichTextBox.SelectedText == "\n") throw new UserException(0);

                // 現入力カーソルが単語の終端位置となるように移動させる。
                while (StandardClassLibrary.TextBoxInfo.GetSelectionEnd(tempRichTextBox) < tempRichTextBox.TextLength - 1 && tempRichTextBox.SelectedText[tempRichTextBox.SelectionLength - 1] != ' ' && tempRichTextBox.SelectedText[tempRichTextBox.SelectionLength - 1] != '　' && tempRichTextBox.SelectedText[tempRichTextBox.SelectionLength - 1] != '\t' && tempRichTextBox.SelectedText[tempRichTextBox.SelectionLength - 1] != '\n') tempRichTextBox.SelectionLength += 1;
                // 移動しすぎているバイトは末尾から除外する。
                tempRichTextBox.SelectionLength -= (tempRichTextBox.SelectedText[tempRichTextBox.SelectionLength - 1] == ' ' || tempRichTextBox.SelectedText[tempRichTextBox.SelectionLength - 1] == '　' || tempRichTextBox.SelectedText[tempRichTextBox.SelectionLength - 1] == '\t' || tempRichTextBox.SelectedText[tempRichTextBox.SelectionLength - 1] == '\n' ? 1 : 0);
                nResult = tempRichTextBox.SelectionLength;
            }
            catch (UserException uex)
            {
                tempRichTextBox.SelectionLength = uex.Code;
                nResult = uex.Code;
            }

            return nResult;
        }

        /// <summary>
        /// 現入力カーソルの位置のコメント行を読み飛ばした、右側にある単語を選択の単語とします。
        /// </summary>
        /// <param name="fTempRichTextBox">テンポラリの RichTextBox 上で処理するには true、それ以外には false。</param>
        /// <returns>成功した場合、選択された単語の文字数。それ以外は 0。</returns>
        public int SkipCommentLine(bool fTempRichTextBox)
        {
            // Starts at 1 so that a caret outside any comment, or a comment followed by more text,
            // reports success; 0 is returned only when no character remains to select.
            int nResult = 1;

            RichTextBox tempRichTextBox = fTempRichTextBox ? m_TempRichTextBox : this;
            try
            {
                tempRichTextBox.SelectionLength = 1;
                if (tempRichTextBox.SelectionLength == 0) throw new UserException(0);

                // Scans left from the caret to the start of its line looking for a "//" pair;
                // index 0 is never tested because the loop stops at i > 0. For "C G // intro" with
                // its newline at 12, a caret at 8 finds the pair at 4, the forward count from the
                // caret reaches the newline after 4 steps, and the caret lands on index 12.
                for (int i = tempRichTextBox.SelectionStart; i > 0 && tempRichTextBox.Text[i] != '\n'; i--)
                {
                    // 現在位置から末尾にさかのぼりながら 2 バイトのスラッシュを検索し、
                    // スラッシュ文字が見付かった場合は、ひとつ目のスラッシュの位置から、改段落コードの個数をカウントする。
                    if (i + 1 < tempRichTextBox.TextLength && tempRichTextBox.Text[i] == '/' && tempRichTextBox.Text[i + 1] == '/')
                    {
                        int nCount;
                        // The count starts at the caret, not at the slashes, so the caret moves to
                        // the newline ending the comment or to the end of the text.
                        for (nCount = 2; tempRichTextBox.SelectionStart + nCount < tempRichTextBox.TextLength && tempRichTextBox.Text[tempRichTextBox.SelectionStart + nCount] != '\n'; nCount++) ;
                        tempRichTextBox.SelectionStart += nCount;
                        // The one-character selection is kept while SelectionStart moves; at the
                        // end of the text it becomes empty, and the resulting 0 makes PlayText
                        // stop with nothing to play.
                        if (tempRichTextBox.SelectionLength == 0) throw new UserException(0);
                        break;
                    }
                }
            }
            catch (UserException uex)
            {
                nResult = uex.Code;
            }
            finally
            {
                // Always leaves a bare caret, whether or not a comment was found.
                tempRichTextBox.SelectionLength = 0;
            }

            return nResult;
        }

        /// <summary>
        /// 現入力カーソルの位置の単語の始端に入力カーソルを移動させます。
        /// </summary>
        public int SelectCurrentWordStart(bool fTempRichTextBox)
        {
            // Moves the caret of the chosen box to the first character of the word under it, with
            // the same left walk as SelectWord, and returns the resulting SelectionStart. On an
            // empty box, at the end of the text or on a blank the caret is not moved, though the
            // one-character selection made before the blank test may remain; CreatePlayTextList
            // follows this call with SelectRightWordEx, which sets the length again.
            RichTextBox tempRichTextBox = fTempRichTextBox ? m_TempRichTextBox : this;
            try
            {
                if (tempRichTextBox.TextLength == 0) throw new UserException(0);

                tempRichTextBox.SelectionLength = 1;
                if (tempRichTextBox.SelectionLength == 0) throw new UserException(0);

                // 選択した単語の２バイトの半角スペースは除外する。
                if (tempRichTextBox.SelectedText == " ") throw new UserException(0);
                // 選択した単語の２バイトの全角スペースは除外する。
                if (tempRichTextBox.SelectedText == "　") throw new UserException(0);
                // 選択した単語の２バイトのタブは除外する。
                if (tempRichTextBox.SelectedText == "\t") throw new UserException(0);
                // 選択した単語の改段落コードは除外する。
                if (tempRichTextBox.SelectedText == "\n") throw new UserException(0);

                // 現入力カーソル位置を、単語の始端位置へ移動させる。
                while (tempRichTextBox.SelectionStart > 0 && tempRichTextBox.SelectedText != " " && tempRichTextBox.SelectedText != "　" && tempRichTextBox.SelectedText != "\t" && tempRichTextBox.SelectedText != "\n")
                    tempRichTextBox.SelectionStart -= 1;
                // 移動させると２バイトスペースに一致してしまう不具合を解消する。
                tempRichTextBox.SelectionStart += (tempRichTextBox.SelectedText == " " || tempRichTextBox.SelectedText == "　" || tempRichTextBox.SelectedText == "\t" || tempRichTextBox.SelectedText == "\n" ? 1 : 0);
            }
            catch (UserException)
            {
            }

            return tempRichTextBox.SelectionStart;
        }

        /// <summary>
        /// 現入力カーソルの位置の右側にある単語を選択の単語とします。
        /// </summary>
        /// <param name="fTempRichTextBox">テンポラリの RichTextBox 上で処理するには true、それ以外には false。</param>
        /// <param name="nBlankCount">改段落コードやスペースなどの 単語の左側に属する空白の文字数。</param>
        /// <returns>成功した場合、選択された単語の文字数。それ以外は 0。</returns>
        public int SelectRightWordEx(bool fTempRichTextBox, out int nBlankCount)
        {
            // Tokenizer used by playback: it skips blanks, newlines, lone slashes and whole "//"
            // comments before the word, counting every skipped character in nBlankCount, then
            // selects one token. "=" is a token of its own and also ends the word before it, and a
            // "//" right after a word ends that word, so "T=120 // x" yields "T", "=" and "120" on
            // successive calls. Returns the token length, or 0 with an empty selection when only
            // blanks and comments remain.
            int nResult = 0;

            nBlankCount = 0;
            RichTextBox tempRichTextBox = fTempRichTextBox ? m_TempRichTextBox : this;
            try
            {
                tempRichTextBox.SelectionLength = 1;
                if (tempRichTextBox.SelectionLength == 0) throw new UserException(0);

                // コメント行をスキップする
                while (tempRichTextBox.SelectedText == " " || tempRichTextBox.SelectedText == "　" || tempRichTextBox.SelectedText == "\t" || tempRichTextBox.SelectedText == "\n" || tempRichTextBox.SelectedText == "/")
                {
                    // A "//" pair jumps to the newline that ends the comment; that newline is then
                    // skipped as a blank on the next pass of this loop.
                    if (tempRichTextBox.SelectionStart + 1 < tempRichTextBox.TextLength && tempRichTextBox.Text[tempRichTextBox.SelectionStart] == '/' && tempRichTextBox.Text[tempRichTextBox.SelectionStart + 1] == '/')
                    {
                        int nCount;
                        for (nCount = 2; tempRichTextBox.SelectionStart + nCount < tempRichTextBox.TextLength && tempRichTextBox.Text[tempRichTextBox.SelectionStart + nCount] != '\n'; nCount++) ;
                        tempRichTextBox.SelectionStart += nCount;
                        // Comment characters count as blanks too, so a caller can tell whether the
                        // token sat right at the starting position.
                        nBlankCount += nCount;
                    }
                    else
                    {
                        // 単語の左側に属する空白の文字数を保持する。
                        tempRichTextBox.SelectionStart++;
                        // A single "/" that does not start a comment also reaches this branch, so
                        // it is dropped like a space.
                        nBlankCount++;
                    }
                }

                // Skipping can run into the end of the text, where the selection is empty; code 0
                // then ends the caller's loop.
                if (tempRichTextBox.SelectionLength == 0) throw new UserException(0);

                // When the token starts with "=" the growing loop is bypassed and the
                // one-character selection "=" is kept.
                if (tempRichTextBox.SelectedText != "=")
                {
                    // 現入力カーソルが単語の終端位置となるように移動させる。
                    while (StandardClassLibrary.TextBoxInfo.GetSelectionEnd(tempRichTextBox) < tempRichTextBox.TextLength - 1 && tempRichTextBox.SelectedText[tempRichTextBox.SelectionLength - 1] != ' ' && tempRichTextBox.SelectedText[tempRichTextBox.SelectionLength - 1] != '　' && tempRichTextBox.SelectedText[tempRichTextBox.SelectionLength - 1] != '\t' && tempRichTextBox.SelectedText[tempRichTextBox.SelectionLength - 1] != '\n')
                    {
                        tempRichTextBox.SelectionLength += 1;
                        
                        // "=" は区切り文字のひとつとして扱う処置を追加した。
                        int nNowEndPos = StandardClassLibrary.TextBoxInfo.GetSelectionEnd(tempRichTextBox);
                        // The character checked is the one just added at the end; removing it and
                        // stopping leaves "=" for the next call.
                        if (tempRichTextBox.Text[nNowEndPos] == '=')
                        {
                            tempRichTextBox.SelectionLength -= 1;
                            break;
                        }
  
                        // コメント行を「/」一文字では行頭のみに対処できません。
                        // そこで移動するたびに「//」を検索し、見つかった場合にはそのひとつ前の区切り文字までにします。
                        if (nNowEndPos + 1 < tempRichTextBox.TextLength && tempRichTextBox.Text[nNowEndPos] == '/' && tempRichTextBox.Text[nNowEndPos + 1] == '/')
                        {
                            tempRichTextBox.SelectionLength -= 1;
                            break;
                        }
                    }
               }

                // 移動しすぎているバイトは末尾から除外する。
                tempRichTextBox.SelectionLength -= (tempRichTextBox.SelectedText[tempRichTextBox.SelectionLength - 1] == ' ' || tempRichTextBox.SelectedText[tempRichTextBox.SelectionLength - 1] == '　' || tempRichTextBox.SelectedText[tempRichTextBox.SelectionLength - 1] == '\t' || tempRichTextBox.SelectedText[tempRichTextBox.SelectionLength - 1] == '\n' ? 1 : 0);

                // The trailing-blank trim runs in every case; for an "=" token it changes nothing
                // because "=" is not a blank.
                nResult = tempRichTextBox.SelectionLength;
            }
            catch (UserException uex)
            {
                tempRichTextBox.SelectionLength = uex.Code;
                nResult = uex.Code;
            }

            return nResult;
        }

        /// <summary>
        /// 現在の入力カーソル位置を含む単語を取得する。
        /// </summary>
        /// <param name="nStart">成功した場合にその単語の先頭文字の位置を受け取る変数。</param>
        /// <param name="nLength">成功した場合にその単語の文字数を受け取る変数。</param>
        /// <returns>成功した場合には単語の文字列。それ以外は選択されている文字列。</returns>
        public string GetCurrentWord(out int nStart, out int nLength)
        {
            // Starts from the invalid position -1; every failure ends in the catch, which replaces
            // these values with the current selection.
            nStart = -1;
            nLength = 0;
            string strResult = string.Empty;

            try
            {
                // Each failing check throws its own negative code, but all end in the same
                // fallback returning SelectedText, SelectionStart and SelectionLength. With a
                // selection present (code -2) the caller gets the selection itself; with a bare
                // caret on a blank or at the end of a line it gets an empty string and length 0,
                // which callers test for.
                if (this.TextLength == 0) throw new UserException(-1);
                if (this.SelectionLength > 0) throw new UserException(-2);

                // The scan runs on the caret's line as a string, in column positions, and is
                // turned back into a text index at the end.
                string strCurrentLine = this.Lines[this.CurrentLineNo];

                // 単語検索に利用する変数に、現在の行の番地を格納する。
                nStart = this.CurrentColumn;
                // A caret at the end of its line has no character under it.
                if (nStart >= strCurrentLine.Length) throw new UserException(-3);

                // 現入力カーソル位置が半角スペースであれば、現入力カーソル位置を含む単語は取得できない。
                if (strCurrentLine[nStart] == ' ') throw new UserException(-4);
                // 現入力カーソル位置が全角スペースであれば、現入力カーソル位置を含む単語は取得できない。
                if (strCurrentLine[nStart] == '　') throw new UserException(-5);
                // 現入力カーソル位置がタブであれば、現入力カーソル位置を含む単語は取得できない。
                if (strCurrentLine[nStart] == '\t') throw new UserException(-6);
                // 現入力カーソル位置が改段落コードであれば、現入力カーソル位置を含む単語は取得できない。
                if (strCurrentLine[nStart] == '\n') throw new UserException(-7);

                // 現入力カーソル位置を、単語の始端位置へ移動させる。
                while (nStart > 0 && strCurrentLine[nStart] != ' ' && strCurrentLine[nStart] != '　' && strCurrentLine[nStart] != '\t' && strCurrentLine[nStart] != '\n') nStart -= 1;
                // 移動させると２バイトスペースに一致してしまう不具合を解消する。
                nStart += (strCurrentLine[nStart] == ' ' || strCurrentLine[nStart] == '　' || strCurrentLine[nStart] == '\t' || strCurrentLine[nStart] == '\n' ? 1 : 0);

                // 現入力カーソルが単語の終端位置となるように移動させる。
                nLength = 1;
                while (nStart + nLength - 1 < strCurrentLine.Length - 1 && strCurrentLine[nStart + nLength - 1] != ' ' && strCurrentLine[nStart + nLength - 1] != '　' && strCurrentLine[nStart + nLength - 1] != '\t' && strCurrentLine[nStart + nLength - 1] != '\n') nLength += 1;
                // 移動しすぎているバイトは末尾から除外する。
                nLength -= (strCurrentLine[nStart + nLength - 1] == ' ' || strCurrentLine[nStart + nLength - 1] == '　' || strCurrentLine[nStart + nLength - 1] == '\t' || strCurrentLine[nStart + nLength - 1] == '\n' ? 1 : 0);

                // 引数に与えられた文字列を取得する。
                nStart = this.SelectionStart - (this.CurrentColumn - nStart);
                // The word start moves from column to text index by subtracting the distance
                // between caret column and word column from SelectionStart: a line starting at 20
                // with the caret at column 3 and the word at column 2 gives 23 - 1 = 22. Substring
                // then reads the word without changing the selection.
                strResult = this.Text.Substring(nStart, nLength);
            }
            catch (UserException)
            {
                // The fallback leaves the selection untouched, so the caller receives exactly the
                // range that is already selected.
                strResult = this.SelectedText;
                nStart = this.SelectionStart;
                nLength = this.SelectionLength;
            }

            return strResult;
        }

        /// <summary>
        /// 単語選択に関する処理を追加します。
        /// </summary>
        /// <param name="e">イベント データ。</param>
        protected override void OnGotFocus(EventArgs e)
        {
            //---------------------------------------------------------------------------------------------
            //単語選択機能を失った場合には、単語選択機能の再登録処理を行います。
            //（タブジャンプを行った場合などに、単語選択機能を失うことがあるバグが発生する場合があります）
            //---------------------------------------------------------------------------------------------
            AutoWordSelection = true;
            // Assigning true and then false reapplies the setting on every focus, and the control
            // is left with automatic word selection off, so mouse selections extend by character.
            AutoWordSelection = false;
        }

        #endregion

        #region 入力カーソル位置に関する情報の取得

        /// <summary>
        /// 選択範囲における最後の文字の位置を取得し、Int32 値を返します。 
        /// </summary>
        public int SelectionEnd { get { return this.SelectionStart + this.SelectionLength - 1; } }

        /// <summary>
        /// 行数を取得します。
        /// </summary>
        public int LineCount { get { return (this.Lines.Length == 0 ? 1 : this.Lines.Length); } }

        /// <summary>
        /// 最初の選択文字の 0 から始まる行インデックスを取得します。空文字の場合は 0 となります。
        /// </summary>
        public int CurrentLineNo { get { return this.GetLineFromCharIndex(this.SelectionStart); } }

        /// <summary>
        /// 最初の選択文字の 0 から始まる列インデックスを取得します。
        /// </summary>
        public int CurrentColumn { get { return this.SelectionStart - this.GetFirstCharIndexOfCurrentLine(); } }

        #endregion

        #region テキストの入力・出力

        /// <summary>
        /// メッセージボックスで、エラーメッセージを表示します。
        /// </summary>
        /// <param name="strText">エラーメッセージ</param>
        public void ErrMsg(string strText)
        {
            // Shows strText in an error box owned by this control and never throws. Off the UI
            // thread it calls itself again through Invoke, which waits until the box is closed,
            // and then throws only to skip the direct call below; the catch swallows that and any
            // other failure.
            try
            {
                if (this.InvokeRequired)
                {
                    ErrMsgDelegate msgBoxErrorDelegate = new ErrMsgDelegate(ErrMsg);
                    this.Invoke(msgBoxErrorDelegate, new object[1] { strText });
                    throw new UserException(-1);
                }

                // Every line break gets four spaces before it and four more are added at the end
                // of the text; the caption joins a resource string with the product name.
                MessageBox.Show(this, strText.Replace(Environment.NewLine, StringInfo.CreateSpaceString(4) + Environment.NewLine) + StringInfo.CreateSpaceString(4), Project.Properties.Resources.ErrorMessage + " - " + Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 最後に発生したエラーを返します。
        /// </summary>
        public string LastError { get { return m_strLastError; } }

        /// <summary>
        /// Matches ErrMsg's signature so Invoke can call it again on the UI thread.
        /// </summary>
        private delegate void ErrMsgDelegate(string strText);

        #endregion

        #region ドラッグ&ドロップによる文字移動の許可

        /// <summary>
        /// すでに選択されている範囲の文字列をドラッグし、ドロップ可能な状態にします。
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            try
            {
                // Index of the character nearest the pointer, compared with the current selection
                // below.
                int i = this.GetCharIndexFromPosition(e.Location);

                // ドロップ可能な状態には、以下の条件をすべて満たしている必要がある。
                if (e.Button != MouseButtons.Left) throw new UserException(-1);
                // LeftMargin starts at -1, so until it is set this test never rejects a press;
                // once it is set, presses left of the margin cannot start a drag.
                if (e.X < m_nLeftMargin) throw new UserException(-2);
                if (this.SelectionLength == 0) throw new UserException(-3);
                if (i < this.SelectionStart) throw new UserException(-4);
                // A left press on a character from SelectionStart through SelectionEnd is the only
                // case that turns dragging on.
                if (i > this.SelectionEnd) throw new UserException(-5);

                // Drag-and-drop stays on only until the button is released or a drop completes;
                // OnMouseUp and OnDragDrop clear it, so ordinary presses start a new selection.
                EnableAutoDragDrop = true;
            }
            catch (Exception)
            {
                // The early exits throw UserException, which this general catch also takes; any
                // other error likewise leaves dragging off.
                EnableAutoDragDrop = false;
            }
            finally
            {
                // The base handler runs in every case, after the flag has been set.
                base.OnMouseDown(e);
            }
        }

        /// <summary>
        /// マウスのボタンが解放されたときに発生するイベントです。
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            // マウスのボタンが解放された場合は、ドプロップ可能な状態でなくします。
            EnableAutoDragDrop = false;

            // The flag is cleared before base processing, so MouseUp handlers already see dragging
            // off.
            base.OnMouseUp(e);
        }

        /// <summary>
        /// コントロールがドラッグ アンド ドロップ操作でドラッグ対象のデータを受け入れた場合に発生します。 
        /// </summary>
        protected override void OnDragDrop(DragEventArgs e)
        {
            // Base processing runs first so the drop is carried out while dragging is still on.
            base.OnDragDrop(e);

            // テキストをドロップした場合は、ドロップ可能な状態でなくします。
            EnableAutoDragDrop = false;
        }

        /// <summary>
        /// カーソルを変更します。
        /// </summary>
        /// <param name="e">イベント データ。</param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            try
            {
                // カーソルが変更されるには、以下の条件をすべて満たしている必要がある。
                if (m_ImeComposition != ImeComposition.End) throw new UserException(-1);
                // While an IME composition or candidate list is active, or the control holds mouse
                // capture as during a press-and-drag, the cursor is not switched to the arrow.
                if (m_ImeStatus == ImeStatus.OpenCandicate) throw new UserException(-2);
                if (this.Capture) throw new UserException(-3);
                if (e.X < m_nLeftMargin) throw new UserException(-4);
                if (this.SelectionLength == 0) throw new UserException(-5);

                int i = this.GetCharIndexFromPosition(e.Location);

                if (i < this.SelectionStart) throw new UserException(-6);
                if (i > this.SelectionEnd) throw new UserException(-7);

                // Over a selected character the arrow shows that the selection can be dragged,
                // matching the rule in OnMouseDown.
                this.Cursor = Cursors.Arrow;
            }
            catch (Exception)
            {
                // Every other case falls back to the text I-beam; the check avoids reassigning the
                // cursor on every move.
                if (!(this.Cursor.Equals(Cursors.IBeam)))
                {
                    this.Cursor = Cursors.IBeam;
                }
            }
            finally
            {
                base.OnMouseMove(e);
            }
        }

        /// <summary>
        /// RichTextBox コントロール内のリンクをクリックしたときに発生します。 
        /// </summary>
        protected override void OnLinkClicked(LinkClickedEventArgs e)
        {
            // A link opens only when its text parses as an absolute http, https, ftp or mailto
            // URI; Process.Start hands it to the shell's default handler. The LinkClicked event is
            // raised either way.
            Uri uri;
            if (TryGetLinkUri(e.LinkText, out uri))
            {
                System.Diagnostics.Process.Start(uri.AbsoluteUri);
            }
            base.OnLinkClicked(e);
        }

        /// <summary>
        /// リンク文字列が Web またはメールのアドレスを示す絶対 URI かどうかを判定します。
        /// </summary>
        private static bool TryGetLinkUri(string strLinkText, out Uri uri)
        {
            // Surrounding blanks are trimmed before parsing; null, empty or relative text gives
            // false with uri set to null, so the out value is always assigned.
            if (string.IsNullOrEmpty(strLinkText) || !Uri.TryCreate(strLinkText.Trim(), UriKind.Absolute, out uri))
            {
                uri = null;
                return false;
            }

            // Other schemes, such as file, are rejected even when the URI is well formed.
            return uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps || uri.Scheme == Uri.UriSchemeFtp || uri.Scheme == Uri.UriSchemeMailto;
        }
        #endregion

        #region レイアウト

        ///<summary>
        ///垂直スクロールバーの情報が変更された際に発生するイベントをオーバーライドします。
        ///</summary>
        /// <param name="e">イベントデータ。</param>
        protected override void OnVScroll(EventArgs e)
        {
            // Native scrolling moves already painted pixels, including the guide lines, which
            // belong at fixed x positions; repainting puts them back in place. Nothing is
            // invalidated while all lines are hidden.
            if (m_fVisibleLineOfLeftMargin || m_fVisibleLineOfRightMargin || m_fVisibleLineOfPaperWidth || m_fVisibleCenterLine) this.Invalidate();

            base.OnVScroll(e);
        }

        ///<summary>
        ///水平スクロールバーの情報が変更された際に発生するイベントをオーバーライドします。
        ///</summary>
        ///<param name="e">イベントデータ。</param>
        protected override void OnHScroll(EventArgs e)
        {
            // Same repaint rule as OnVScroll, for horizontal scrolling.
            if (m_fVisibleLineOfLeftMargin || m_fVisibleLineOfRightMargin || m_fVisibleLineOfPaperWidth || m_fVisibleCenterLine) this.Invalidate();

            base.OnHScroll(e);
        }

        #endregion

        #region マウスホイールの使用を規制する

        /// <summary>
        /// マウスホイールでズーム処理を行います。
        /// </summary>
        /// <param name="msg">イベントデータ</param>
        private void OnMouseWheel(ref Message msg)
        {
            try
            {
                // Disabled: the message is not passed to the base procedure either, so the wheel
                // neither zooms nor scrolls.
                if (!m_fEnabledMouseWheel) throw new UserException(-1);
                
                if ((ModifierKeys & Keys.Control) == Keys.Control)
                {
                    // The high word of WParam, shifted as a signed value, is the wheel delta:
                    // positive zooms in by ZoomMin (10), otherwise zoom drops by 10. From 100 one
                    // notch up gives 110; the Zoom setter clamps to ZoomMin..ZoomMax, so 10 minus
                    // 10 stays 10.
                    this.Zoom += msg.WParam.ToInt32() >> 16 > 0 ? ZoomMin : -10;
                }
                else
                {
                    // Without Ctrl the wheel scrolls as usual.
                    base.WndProc(ref msg);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// マウスホイールの機能の有効無効を判定します。
        /// </summary>
        public bool EnabledMouseWheel { set { m_fEnabledMouseWheel = value; } get { return m_fEnabledMouseWheel; } }

        #endregion

        #region ペイント・ウィンドウプロシージャ

        /// <summary>
        /// 指定した RichTextBox 上に縦線を引きます。必要に応じてフォームコントロールへの移行処理も実施します。
        /// </summary>
        /// <param name="msg">フォームコントロールがメッセージを受け取るためのウィンドウメッセージ構造体。</param>
        private void OnPaint(ref Message msg)
        {
            // Lets the base control paint first, then draws the enabled guide lines on top through
            // a Graphics made from the window handle. Each pen and the Graphics are disposed in
            // the finally block, and every exception is swallowed so painting never fails out of
            // WndProc.
            Graphics g = null;
            Pen penForLeftMargin = null;
            Pen penForRightMargin = null;
            Pen penForPaperWidth = null;
            Pen penForCenterLine = null;
            try
            {
                // オーバーライド元クラスが持っているウィンドウプロシージャを起動
                base.WndProc(ref msg);

                // Stored positions are scaled by the zoom percentage and rounded: a left margin of
                // 40 at zoom 150 is drawn at x = 60.
                int nLeftMarginPos = (int)Math.Round(m_nLeftMargin * ((double)m_nZoom / 100));
                int nRightMarginPos = (int)Math.Round(m_nRightMargin * ((double)m_nZoom / 100));
                int nPaperWidthPos = (int)Math.Round(m_nPaperWidth * ((double)m_nZoom / 100));
                // The centre line sits halfway between the margins before scaling, halved with
                // integer division: margins 40 and 501 give 40 + 230 = 270, drawn at 270 when zoom
                // is 100.
                int nCenterLinePos = (int)Math.Round(((double)(m_nLeftMargin + (m_nRightMargin - m_nLeftMargin) / 2) * ((double)m_nZoom / 100)));

                g = Graphics.FromHwnd(this.Handle);

                penForLeftMargin = new Pen(m_LineColorOfLeftMargin);
                penForLeftMargin.DashStyle = m_DashStyleOfLeftMargin;
                penForRightMargin = new Pen(m_LineColorOfRightMargin);
                penForRightMargin.DashStyle = m_DashStyleOfRightMargin;
                penForPaperWidth = new Pen(m_LineColorOfPaperWidth);
                penForPaperWidth.DashStyle = m_DashStyleOfPaperWidth;
                penForCenterLine = new Pen(m_CenterLineColor);
                penForCenterLine.DashStyle = m_DashStyleOfCenterLine;

                // Each line spans the full client height; a line whose flag is off is not drawn,
                // though its pen was still created.
                if (m_fVisibleLineOfLeftMargin) g.DrawLine(penForLeftMargin, nLeftMarginPos, 0, nLeftMarginPos, this.ClientRectangle.Bottom);
                if (m_fVisibleLineOfRightMargin) g.DrawLine(penForRightMargin, nRightMarginPos, 0, nRightMarginPos, this.ClientRectangle.Bottom);
                if (m_fVisibleLineOfPaperWidth) g.DrawLine(penForPaperWidth, nPaperWidthPos, 0, nPaperWidthPos, this.ClientRectangle.Bottom);

                if (m_fVisibleCenterLine) g.DrawLine(penForCenterLine, nCenterLinePos, 0, nCenterLinePos, this.ClientRectangle.Bottom);
            }
            catch (Exception)
            {
            }
            finally
            {
                if (penForLeftMargin != null)
                {
                    penForLeftMargin.Dispose();
                    penForLeftMargin = null;
                }

                if (penForRightMargin != null)
                {
                    penForRightMargin.Dispose();
                    penForRightMargin = null;
                }

                if (penForPaperWidth != null)
                {
                    penForPaperWidth.Dispose();
                    penForPaperWidth = null;
                }

                if (penForCenterLine != null)
                {
                    penForCenterLine.Dispose();
                    penForCenterLine = null;
                }

                if (g != null)
                {
                    g.Dispose();
                    g = null;
                }
            }
        }

        /// <summary>
        /// 入力メソッドキーボードの入力開始に通知させるイベントです。
        /// </summary>
        private void WmImeStartComposition(ref Message msg)
        {
            // IME state is recorded before the base procedure runs; OnMouseMove reads it to leave
            // the cursor alone while text is being composed.
            m_ImeComposition = ImeComposition.Start;
            base.WndProc(ref msg);
        }

        /// <summary>
        /// 入力メソッドキーボードの入力中に通知させるイベントです。
        /// </summary>
        private void WmImeComposition(ref Message msg)
        {
            m_ImeComposition = ImeComposition.Composition;
            base.WndProc(ref msg);
        }

        /// <summary>
        /// 入力メソッドキーボードの入力完了に通知させるイベントです。
        /// </summary>
        private void WmImeEndComposition(ref Message msg)
        {
            // Back to the idle state, which lets OnMouseMove change the cursor again.
            m_ImeComposition = ImeComposition.End;
            base.WndProc(ref msg);
        }

        /// <summary>
        /// IME の候補リストの状態が変更された場合に通知されるイベントです。
        /// </summary>
        /// <param name="msg">イベントデータ。</param>
        private void OnWmImeNotify(ref Message msg)
        {
            // IME の候補リストの状態を受け取る。
            switch (msg.WParam.ToInt32())
            {
                // Only opening and closing of the candidate list change the state; other IME
                // notifications pass through untouched.
                case (int)NativeMethodsParam.IMN_CLOSECANDIDATE:
                    m_ImeStatus = ImeStatus.CloseCandicate;
                    break;

                case (int)NativeMethodsParam.IMN_OPENCANDIDATE:
                    m_ImeStatus = ImeStatus.OpenCandicate;
                    break;

                default:
                    break;
            }

            base.WndProc(ref msg);
        }

        /// <summary>
        /// 選択文字列を変更する場合に通知されるイベントです。
        /// </summary>
        /// <param name="msg">イベントデータ。</param>
        private void OnWmSelectText(ref Message msg)
        {
            // WParam carries the start and LParam the length, so a message with id WmSelectText
            // posted to this window changes the selection on the window's own thread; the base
            // procedure still sees the message afterwards.
            this.Select((int)msg.WParam, (int)msg.LParam);

            base.WndProc(ref msg);
        }

        /// <summary>
        /// Each handler calls the base procedure itself, except OnMouseWheel when it zooms or is
        /// disabled; every other message goes straight to the base class.
        /// </summary>
        protected override void WndProc(ref Message msg)
        {
            switch (msg.Msg)
            {
                case NativeMethodsMsg.WM_MOUSEWHEEL:
                    OnMouseWheel(ref msg);
                    break;

                case NativeMethodsMsg.WM_PAINT:
                    OnPaint(ref msg);
                    break;

                case NativeMethodsMsg.WM_IME_STARTCOMPOSITION:
                    WmImeStartComposition(ref msg);
                    break;

                case NativeMethodsMsg.WM_IME_COMPOSITION:
                    WmImeComposition(ref msg);
                    break;

                case NativeMethodsMsg.WM_IME_ENDCOMPOSITION:
                    WmImeEndComposition(ref msg);
                    break;

                case NativeMethodsMsg.WM_IME_NOTIFY:
                    OnWmImeNotify(ref msg);
                    break;

                case WmSelectText:
                    OnWmSelectText(ref msg);
                    break;

                default:
                    base.WndProc(ref msg);
                    break;
            }
        }

        #endregion

        #region リリース処理

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The scratch box and the TextMidi object are released only on explicit disposal;
                // the base class is disposed in every case.
                if (m_TempRichTextBox != null)
                {
                    m_TempRichTextBox.Dispose();
                    m_TempRichTextBox = null;
                }

                if (m_TextMidi != null)
                {
                    m_TextMidi.Dispose();
                    m_TextMidi = null;
                }
            }

            base.Dispose(disposing);
        }

        #endregion

        #region テキストの演奏

        ///<summary>
        ///演奏機能を初期化します。
        ///</summary>
        private void InitializeTextMidi()
        {
            // TextMidi receives this control and the completion handler, so when SMF creation
            // finishes CreateSmfWork_Completed stores the file name here.
            m_TextMidi = new TextMidi(this, new System.ComponentModel.RunWorkerCompletedEventHandler(CreateSmfWork_Completed));
        }

        /// <summary>
        /// リッチテキストボックスに記述されているコードが、１行だけでも
        /// コードトラックから始まる行をひとつ以上含んでいる場合は true、
        /// それ以外は false を返します。
        /// </summary>
        public bool ContainsChordTrack() { return Tracks.ContainsChordTrack(this.Lines); }

        #region 標準 MIDI ファイルの作成

        /// <summary>
        /// リッチテキストボックスに記述されているテキストを MIDI 形式で演奏出力するとおりに、
        /// 演奏機能の情報を、標準 MIDI ファイル形式で保存します。
        /// すでに標準 MIDI ファイルが存在する場合は上書き保存します。
        /// </summary>
        public int CreateSmf(string strTitle, string strSmfName, MusicalTime musicalTime, string strArrangeStyle, AccompChordItem accompChordItemCreator, TimeBase timeBase, MiddleC middleC, int nTranspose)
        { return m_TextMidi.CreateSmf(strTitle, strSmfName, musicalTime, strArrangeStyle, accompChordItemCreator, timeBase, middleC, nTranspose); }

        /// <summary>
        /// 標準 MIDI ファイル作成処理を中断します。
        /// </summary>
        public void CreateSmfCancel() { m_TextMidi.CreateSmfCancel(); }

        /// <summary>
        /// 標準 MIDI ファイルを作成する処理が終了するまでの間に、
        /// CreateSmfCancel メソッドにより中断受け付けを行い、
        /// 処理が終了した場合に発生するイベントです。
        /// </summary>
        /// <param name="sender">DoWork イベントを発生させた BackgroundWorker オブジェクト。</param>
        /// <param name="e">このイベントのデータを格納しているオブジェクト。</param>
        private void CreateSmfWork_Completed(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            try
            {
                // Reading Result rethrows a worker error and throws after cancellation, and a null
                // or foreign result fails at the cast or member access; each case leaves an empty
                // name, so IsSmfNameEmpty reports no file.
                m_strSmfName = ((CreateSmfWorkResult)(e.Result)).SmfName;
            }
            catch (Exception)
            {
                m_strSmfName = string.Empty;
            }
        }

        #endregion

        #endregion

        #region 編集機能

        private void InitializeEdit()
        {
            // New controls start in insert mode.
            m_InsertKeyMode = InsertKeyMode.Insert;
        }

        /// <summary>
        /// Modified プロパティに対してメソッド引数の値を代入します。
        /// </summary>
        /// <param name="fModified"></param>
        public void Reset(bool fModified)
        {
            // Lets the host mark the text as changed or unchanged without editing it; SaveFile()
            // writes only when Modified is true or the file is missing.
            this.Modified = fModified;
        }

        /// <summary>
        /// Modified プロパティに False を代入します。
        /// </summary>
        public void Reset()
        {
            this.Reset(false);
        }

        /// <summary>
        /// Declared with the same signature as the non-virtual TextBoxBase.Undo, so this version
        /// runs only through a ChordRichTextBox reference. After undoing, a selection covering the
        /// whole text is collapsed, leaving the caret at index 0.
        /// </summary>
        public void Undo()
        {
            base.Undo();
            if (this.SelectionLength == this.TextLength) this.SelectionLength = 0;
        }

        /// <summary>
        /// クリップボードから現在の入力カーソル位置にデータを貼り付けます。
        /// </summary>
        public void Paste()
        {
            Bitmap bmp = null;
            try
            {
                // Like Undo, this Paste stands in for the non-virtual base method only for calls
                // through this type. A file list on the clipboard is pasted as images, one per
                // file; anything else goes to the normal paste.
                IDataObject iData = Clipboard.GetDataObject();

                if (iData.GetDataPresent(DataFormats.FileDrop))
                {
                    // 画像ファイルを複数ドロップした場合・・・
                    string[] strFiles = (string[])iData.GetData(DataFormats.FileDrop);
                    foreach (string file in strFiles)
                    {
                        // PasteImage replaces the clipboard contents with the loaded bitmap, so
                        // after this loop the clipboard holds the last image instead of the file
                        // list; a file that cannot be loaded returns -1 and the loop moves on.
                        PasteImage(file);
                    }
                }
                else
                {
                    // テキストの場合は画像種別に関係なく通常の貼り付け処理を実行する。
                    base.Paste();
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                if (bmp != null)
                {
                    bmp.Dispose();
                    bmp = null;
                }
            }
        }

        /// <summary>
        /// 画像を貼り付ける。
        /// </summary>
        /// <param name="strImageFileName"></param>
        /// <returns></returns>
        public int PasteImage(string strImageFileName)
        {
            int nResult = 1;

            // 下記のようにテンポラリVarとしてパス付ファイル名をオブジェクトに収めておいて参照する書き方でないとクリップボードに送れないので注意。
            Bitmap bmp = null;
            try
            {
                // The file is decoded into a Bitmap, placed on the clipboard and pasted at the
                // caret; a missing file or a format Bitmap cannot read ends in the catch with -1.
                Clipboard.SetImage(bmp = new Bitmap(strImageFileName));
                base.Paste();
            }
            catch (Exception)
            {
                nResult = -1;
            }
            finally
            {
                // The bitmap is disposed after the paste on every path.
                if (bmp != null)
                {
                    bmp.Dispose();
                    bmp = null;
                }
            }

            return nResult;
        }

        /// <summary>
        /// クリップボードから現在の入力カーソル位置にテキストデータのみを貼り付けます。
        /// </summary>
        public void PasteText()
        {
            IDataObject iData = Clipboard.GetDataObject();
            // RTF or plain text on the clipboard is inserted as plain text, so fonts and colours
            // from the source are dropped; other clipboard formats are ignored.
            if (iData.GetDataPresent(DataFormats.Rtf) || iData.GetDataPresent(DataFormats.Text))
            {
                base.Paste(DataFormats.GetFormat(DataFormats.Text));
            }
        }

        #endregion

        #region 検索と置換

        /// <summary>
        /// 入力カーソル位置より先頭方向で指定文字列を検索し、選択の方法を設定して文字列を検索する。
        /// </summary>
        /// <param name="strTarget"></param>
        /// <param name="fFindMatchCase"></param>
        /// <param name="fFindWholeWord"></param>
        /// <returns></returns>
        public int FindUpward(string strTarget, bool fFindMatchCase, bool fFindWholeWord)
        {
            // Returns the index of the match it selects, or -1 when the target is empty, the caret
            // is at 0, nothing matches, or an exception occurs.
            int nStart = -1;

            try
            {
                if (strTarget.Length == 0) throw new UserException(-1);
                if (this.SelectionStart == 0) throw new UserException(-2);

                // Reverse searches toward the start, and NoHighlight keeps Find from changing the
                // selection, so the method selects the hit itself after checking it.
                RichTextBoxFinds richTextBoxFinds = RichTextBoxFinds.Reverse | RichTextBoxFinds.NoHighlight | (fFindMatchCase ? RichTextBoxFinds.MatchCase : 0) | (fFindWholeWord ? RichTextBoxFinds.WholeWord : 0);
                StringComparison stringComparison = fFindMatchCase ? StringComparison.CurrentCulture : StringComparison.CurrentCultureIgnoreCase;

                // Collapsing the selection makes its start the upper bound, so repeated calls move
                // to earlier matches: in "C G C G" with the caret at 6 the first call selects
                // index 4 and the next selects 0.
                this.SelectionLength = 0;

                int nSubStart = this.SelectionStart;
                // Find returns the last occurrence in 0..nSubStart; a hit that fails the exact
                // comparison below lowers the bound to that hit and the search repeats, and -1
                // ends the loop.
                while ((nStart = this.Find(strTarget, 0, nSubStart, richTextBoxFinds)) >= 0)
                {
                    // パフォーマンス向上のため、文字列の比較には string クラスの Equals メソッドを使用します。
                    if (this.Text.Substring(nStart, strTarget.Length).Equals(strTarget, stringComparison))
                    {
                        this.Select(nStart, strTarget.Length);
                        this.ScrollToCaret();
                        this.Select(nStart, strTarget.Length);
                        break;
                    }

                    nSubStart = nStart;
                }
            }
            catch (Exception)
            {
                nStart = -1;
            }

            return nStart;
        }

        /// <summary>
        /// 入力カーソル位置より後方で指定文字列を検索し、選択の方法を設定して文字列を検索します。
        /// </summary>
        /// <param name="strTarget"></param>
        /// <param name="fFindMatchCase"></param>
        /// <param name="fFindWholeWord"></param>
        /// <returns></returns>
        public int FindDownward(string strTarget, bool fFindMatchCase, bool fFindWholeWord)
        {
            // Returns the selected match index or -1, with the same failure cases as FindUpward
            // except that the limit is the end of the text.
            int nStart = -1;

            try
            {
                if (strTarget.Length == 0) throw new UserException(-1);
                // With no selection SelectionEnd is SelectionStart - 1, so this rejects a caret at
                // the very end of the text.
                if (this.SelectionEnd == this.TextLength - 1) throw new UserException(-2);

                RichTextBoxFinds richTextBoxFinds = RichTextBoxFinds.NoHighlight | (fFindMatchCase ? RichTextBoxFinds.MatchCase : 0) | (fFindWholeWord ? RichTextBoxFinds.WholeWord : 0);
                StringComparison stringComparison = fFindMatchCase ? StringComparison.CurrentCulture : StringComparison.CurrentCultureIgnoreCase;

                // 検索開始位置を入力カーソル位置に変更する。
                this.Select(this.SelectionEnd + 1, 0);

                // After the collapse above, SelectionEnd equals the old end, so the search starts
                // right after the old selection and a match selected by the previous call is
                // passed over. In "C G C" with index 0 selected the search starts at 1 and finds
                // 4.
                int nSubStart = this.SelectionEnd + 1;
                while ((nStart = this.Find(strTarget, nSubStart, richTextBoxFinds)) >= 0)
                {
                    // パフォーマンス向上のため、文字列の比較には string クラスの Equals メソッドを使用します。
                    if (this.Text.Substring(nStart, strTarget.Length).Equals(strTarget, stringComparison))
                    {
                        this.Select(nStart, strTarget.Length);
                        this.ScrollToCaret();
                        this.Select(nStart, strTarget.Length);
                        break;
                    }

                    // A rejected hit moves the start past it so the same text is not found again.
                    nSubStart = nStart + strTarget.Length;
                }
            }
            catch (Exception)
            {
                nStart = -1;
            }

            return nStart;
        }

        /// <summary>
        /// 入力カーソル位置より後方で指定文字列を検索し、検索された文字列を置換文字列で置換します。
        /// </summary>
        /// <param name="strBefore"></param>
        /// <param name="strAfter"></param>
        /// <param name="fFindMatchCase"></param>
        /// <param name="fFindWholeWord"></param>
        /// <param name="fFindInSelection"></param>
        /// <returns></returns>
        public int Replace(string strBefore, string strAfter, bool fFindMatchCase, bool fFindWholeWord, bool fFindInSelection)
        {
            // Returns the start of the replaced occurrence or -1. It finds the next occurrence,
            // selects it, then overwrites it and selects the new text, so calling it again
            // continues after the replacement.
            int nStart = -1;

            try
            {
                if (strBefore.Length == 0) throw new UserException(-1);

                RichTextBoxFinds richTextBoxFinds = RichTextBoxFinds.NoHighlight | (fFindMatchCase ? RichTextBoxFinds.MatchCase : 0) | (fFindWholeWord ? RichTextBoxFinds.WholeWord : 0);
                StringComparison stringComparison = fFindMatchCase ? StringComparison.CurrentCulture : StringComparison.CurrentCultureIgnoreCase;

                if (fFindInSelection)
                {
                    if (this.SelectionLength == 0) throw new UserException(-2);

                    // The search stays inside the current selection; the value named nSubLength is
                    // passed as Find's end index, one past the last selected character.
                    int nSubStart = this.SelectionStart;
                    int nSubLength = this.SelectionEnd + 1;
                    while ((nStart = this.Find(strBefore, nSubStart, nSubLength, richTextBoxFinds)) >= 0)
                    {
                        // パフォーマンス向上のため、文字列の比較には string クラスの Equals メソッドを使用します。
                        if (this.Text.Substring(nStart, strBefore.Length).Equals(strBefore, stringComparison))
                        {
                            this.Select(nStart, strBefore.Length);
                            this.ScrollToCaret();
                            break;
                        }

                        nSubStart = nStart + strBefore.Length;
                    }
                    if (nStart < 0) throw new UserException(-3);
                }
                else
                {
                    // Outside-selection mode starts just past the current selection, so the
                    // selected text itself is never the one replaced.
                    int nSubStart = this.SelectionEnd + 1;
                    while ((nStart = this.Find(strBefore, nSubStart, richTextBoxFinds)) >= 0)
                    {
                        // パフォーマンス向上のため、文字列の比較には string クラスの Equals メソッドを使用します。
                        if (this.Text.Substring(nStart, strBefore.Length).Equals(strBefore, stringComparison))
                        {
                            this.Select(nStart, strBefore.Length);
                            this.ScrollToCaret();
                            break;
                        }

                        nSubStart = nStart + strBefore.Length;
                    }
                    if (nStart < 0) throw new UserException(-4);
                }

                // Replacing at index 10 with a seven-character string leaves 10..16 selected, and
                // the next call searches from 17.
                int nSaveSelectionStart = this.SelectionStart;
                this.SelectedText = strAfter;
                this.Select(nSaveSelectionStart, strAfter.Length);
            }
            catch (Exception)
            {
                nStart = -1;
            }

            return nStart;
        }

        /// <summary>
        /// 検索された文字列を置換文字列ですべて置き換えます。
        /// </summary>
        /// <param name="strBefore"></param>
        /// <param name="strAfter"></param>
        /// <param name="fFindMatchCase"></param>
        /// <param name="fFindWholeWord"></param>
        /// <param name="fFindInSelection"></param>
        /// <returns></returns>
        public int ReplaceAll(string strBefore, string strAfter, bool fFindMatchCase, bool fFindWholeWord, bool fFindInSelection)
        {
            // Returns the number of replacements, 0 when none were made or selection mode has
            // nothing selected, and a negative code with LastError set on failure.
            int nRetVal = 0;

            try
            {
                if (strBefore.Length == 0) throw new UserException(-1, "検索文字列が設定されていません。");

                // Unlike the other search methods NoHighlight is not set, so each successful Find
                // selects its match in the scratch box and the loop works directly on that
                // selection.
                RichTextBoxFinds richTextBoxFinds = RichTextBoxFinds.None | (fFindMatchCase ? RichTextBoxFinds.MatchCase : 0) | (fFindWholeWord ? RichTextBoxFinds.WholeWord : 0);
                StringComparison stringComparison = fFindMatchCase ? StringComparison.CurrentCulture : StringComparison.CurrentCultureIgnoreCase;

                if (fFindInSelection)
                {
                    if (this.SelectionLength == 0) throw new UserException(0);

                    // まず、置換対象文字列の一時リッチテキストボックスへのコピー処理を実施する。
                    // 置換対象文字列の末尾が改段落コードでない場合は、末尾の文字列を検索できるよう
                    // 一時コピー文字列の末尾にスペースを追加します。
                    m_TempRichTextBox.Rtf = this.SelectedRtf;
                    // A selection ending in a newline is copied as it is; otherwise a space is
                    // appended to the copy and kept out of the search range by the adjustment of 1
                    // used throughout this branch.
                    bool fEqualsNewLine = this.SelectedText[this.SelectedText.Length - 1].Equals('\n');
                    if (!fEqualsNewLine) m_TempRichTextBox.AppendText(" ");

                    // 検索開始位置を一時コピー文字列の先頭位置に設定する。
                    m_TempRichTextBox.Select(0, 0);

                    // Each search begins just after the current scratch selection, which is the
                    // previous match or its replacement, so replacement text is never searched
                    // again: replacing "A" with "AA" in "A A" makes two replacements and then
                    // stops. The first condition ends the loop once the selection reaches the last
                    // searchable character.
                    while (m_TempRichTextBox.SelectionStart + m_TempRichTextBox.SelectionLength - 1 < m_TempRichTextBox.TextLength - (fEqualsNewLine ? 0 : 1) - 1
                        && m_TempRichTextBox.Find(strBefore, m_TempRichTextBox.SelectionStart + m_TempRichTextBox.SelectionLength, m_TempRichTextBox.TextLength - (fEqualsNewLine ? 0 : 1), richTextBoxFinds) >= 0)
                    {
                        // パフォーマンス向上のため、文字列の比較には string クラスの Equals メソッドを使用します。
                        if (m_TempRichTextBox.SelectedText.Equals(strBefore, stringComparison))
                        {
                            // The replacement is selected so the next Find starts after it; a
                            // rejected hit stays selected and is stepped over the same way.
                            int nSubStart = m_TempRichTextBox.SelectionStart;
                            m_TempRichTextBox.SelectedText = strAfter;
                            m_TempRichTextBox.Select(nSubStart, strAfter.Length);
                            nRetVal++;
                        }
                    }

                    if (nRetVal > 0)
                    {
                        // Length of the edited copy without the appended space: for a "C G"
                        // selection where "G" became "Em", the copy "C Em " gives 4, and the
                        // written-back text is selected with that length.
                        int nTempStrLength = m_TempRichTextBox.TextLength - (fEqualsNewLine ? 0 : 1);
                        if (!fEqualsNewLine) m_TempRichTextBox.Select(0, nTempStrLength);
                        int nSaveSelectionStart = this.SelectionStart;
                        // When the selection ended in a newline the whole scratch RTF replaces it;
                        // otherwise only the scratch text without the extra space does.
                        this.SelectedRtf = (fEqualsNewLine ? m_TempRichTextBox.Rtf : m_TempRichTextBox.SelectedRtf);
                        this.Select(nSaveSelectionStart, nTempStrLength);
                    }
                }
                else
                {
                    // Whole-document mode always appends the space, so the search limit is
                    // TextLength - 1 and the loop test uses TextLength - 2.
                    m_TempRichTextBox.Rtf = this.Rtf;
                    // これは、リッチテキストボックスの SelectedRtf を介して文字列をコピーするときに、
                    // 文字列の最後に " " を挿入しないと、最後の文字列を検索できないバグに対処するための処置です。
                    m_TempRichTextBox.AppendText(" ");

                    // 検索開始位置を一時コピー文字列の先頭位置に設定する。
                    m_TempRichTextBox.Select(0, 0);

                    while (m_TempRichTextBox.SelectionStart + m_TempRichTextBox.SelectionLength - 1 < m_TempRichTextBox.TextLength - 2
                        && m_TempRichTextBox.Find(strBefore, m_TempRichTextBox.SelectionStart + m_TempRichTextBox.SelectionLength, m_TempRichTextBox.TextLength - 1, richTextBoxFinds) >= 0)
                    {
                        // パフォーマンス向上のため、文字列の比較には string クラスの Equals メソッドを使用します。
                        if (m_TempRichTextBox.SelectedText.Equals(strBefore, stringComparison))
                        {
                            int nSubStart = m_TempRichTextBox.SelectionStart;
                            m_TempRichTextBox.SelectedText = strAfter;
                            m_TempRichTextBox.Select(nSubStart, strAfter.Length);
                            nRetVal++;
                        }
                    }

                    if (nRetVal > 0)
                    {
                        // 末尾に追加したスペースを除いた範囲を選択します。
                        m_TempRichTextBox.Select(0, m_TempRichTextBox.TextLength - 1);

                        int nSaveSelectionStart = this.SelectionStart;
                        int nSaveSelectionLength = this.SelectionLength;

                        // The whole text is replaced with the edited copy; the saved selection
                        // start and length are then applied as numbers, so they can cover
                        // different text when replacements before them changed lengths.
                        this.SelectAll();
                        this.SelectedRtf = m_TempRichTextBox.SelectedRtf;
                        this.Select(nSaveSelectionStart, nSaveSelectionLength);

                        this.ScrollToCaret();
                    }
                }
            }
            catch (UserException ex)
            {
                // Only negative codes carry a message; code 0, from an empty selection, is
                // returned without touching LastError.
                if (ex.Code < 0) m_strLastError = ex.Message;
                nRetVal = ex.Code;
            }
            catch (Exception ex)
            {
                m_strLastError = ex.Message;
                nRetVal = -1;
            }

            return nRetVal;
        }

        #endregion

        #region 編集の補助機能
        /// <summary>
        /// 指定行を選択状態にして，スクロールする。
        /// </summary>
        /// <param name="nLineNumber"></param>
        public void SelectLine(int nLineNumber)
        {
            // nLineNumber is zero-based; the selection covers the line's characters without its
            // line break.
            this.Jump(nLineNumber);
            this.SelectionLength = this.Lines[nLineNumber].Length;
        }

        /// <summary>
        /// 指定行にジャンプする。
        /// </summary>
        /// <param name="nLineNumber"></param>
        public void Jump(int nLineNumber)
        {
            // Puts the caret at the first character of the line and scrolls it into view without
            // selecting anything.
            this.Select(this.GetFirstCharIndexFromLine(nLineNumber), 0);
            this.ScrollToCaret();
        }

        /// <summary>
        /// 選択開始位置の直前の文字が改段落コードを含む分割文字かどうかを判定します。
        /// </summary>
        /// <returns>分割文字かどうかの判定結果を返します。</returns>
        /// <remarks>エラー発生時は true を返します。</remarks>
        public bool IsSplitBeforeSelectionStart
        { get { bool fSplit = false; try { fSplit = (this.Text[this.SelectionStart - 1] == ' ' || this.Text[this.SelectionStart - 1] == '　' || this.Text[this.SelectionStart - 1] == '\n' || this.Text[this.SelectionStart - 1] == '\t'); } catch (Exception) { fSplit = true; } return fSplit; } }

        /// <summary>
        /// 選択終了位置の直後の文字が改段落コードを含む分割文字かどうかを判定します。
        /// </summary>
        /// <returns>分割文字かどうかの判定結果を返します。</returns>
        /// <remarks>エラー発生時は true を返します。</remarks>
        public bool IsSplitAfterSelectionEnd
        { get { bool fSplit = false; try { fSplit = (this.Text[this.SelectionEnd + 1] == ' ' || this.Text[this.SelectionEnd + 1] == '　' || this.Text[this.SelectionEnd + 1] == '\n' || this.Text[this.SelectionEnd + 1] == '\t'); } catch (Exception) { fSplit = true; } return fSplit; } }

        /// <summary>
        /// InsertKeyMode プロパティが示す値を、挿入と上書きで切り替えます。
        /// </summary>
        public void ChangeInsertKeyMode() { m_InsertKeyMode = (m_InsertKeyMode == InsertKeyMode.Insert ? InsertKeyMode.Overwrite : InsertKeyMode.Insert); }

        /// <summary>
        /// 現在の Insert モードを取得します。
        /// </summary>
        public InsertKeyMode InsertKeyMode { get { return m_InsertKeyMode; } }

        #endregion

        #region ファイル

        /// <summary>
        /// ファイルに関する情報を初期化します。
        /// </summary>
        private void InitializeFile()
        {
            // No file yet: CanOverwriteSave is false until a load or save sets the name.
            m_strFileName = string.Empty;
            m_strSmfName = string.Empty;
            // SaveFile() reuses this stored type; a successful LoadTextFile switches it to
            // PlainText, so such a document is saved back as plain text.
            m_RichTextBoxStreamType = RichTextBoxStreamType.RichText;
        }

        /// <summary>
        /// 指定した文字列がリッチテキスト形式で始まっているかどうかを判定します。
        /// </summary>
        public static bool IsRtf(string strText) { return strText.StartsWith("{\\rtf"); }

        /// <summary>
        /// 取り扱うファイルの名前を取得します。
        /// </summary>
        public string FileName { get { return m_strFileName; } }

        /// <summary>
        /// 作成した標準 MIDI ファイルの名前を取得します。
        /// </summary>
        public string SmfName { get { return m_strSmfName; } }

        /// <summary>
        /// 標準 MIDI ファイルの名前が空かどうかを取得します。
        /// </summary>
        public bool IsSmfNameEmpty { get { return m_strSmfName.Length == 0; } }

        /// <summary>
        /// リッチテキスト形式のファイルを読み込みます。
        /// </summary>
        /// <param name="strFileName">読み込むファイルの名前。</param>
        /// <returns>成功した場合は 1、それ以外は -1。</returns>
        private int LoadRtfFile(string strFileName)
        {
            int nResult = 1;

            try
            {
                // A missing file fails at once with a message naming it.
                if (!File.Exists(strFileName)) throw new UserException(-1, "ファイル " + strFileName + " が見つかりません。");

                // The file is read as text; assigning it to Rtf throws when it is not valid RTF,
                // and that exception becomes -1 so LoadFile falls back to plain text.
                string strRtf = File.ReadAllText(strFileName);
                if (strRtf.Length == 0) throw new UserException(-2, strFileName + " は、リッチテキスト形式ではありません。");

                this.Rtf = strRtf;
                // Name and format are recorded only after the content was accepted.
                m_strFileName = strFileName;
                m_RichTextBoxStreamType = RichTextBoxStreamType.RichText;
            }
            catch (Exception ex)
            {
                m_strLastError = ex.Message;
                nResult = -1;
            }

            return nResult;
        }

        /// <summary>
        /// テキスト形式のファイルを、文字コードを判別して読み込みます。
        /// </summary>
        /// <param name="strFileName">読み込むファイルの名前。</param>
        /// <returns>成功した場合は 1、それ以外は -1。</returns>
        private int LoadTextFile(string strFileName)
        {
            int nResult = 1;

            try
            {
                if (!File.Exists(strFileName)) throw new UserException(-1, "ファイル " + strFileName + " が見つかりません。");

                // CharEncoding.GetEncoding chooses the encoding for the file; null stops the load
                // with a message and the result -1.
                System.Text.Encoding encoding = CharEncoding.GetEncoding(strFileName);
                if (encoding == null) throw new UserException(-2, "ファイル " + strFileName + " を読み込むことができません。");

                // Assigning Text replaces all content and formatting with the plain file contents.
                this.Text = File.ReadAllText(strFileName, encoding);
                m_strFileName = strFileName;
                m_RichTextBoxStreamType = RichTextBoxStreamType.PlainText;
            }
            catch (Exception ex)
            {
                m_strLastError = ex.Message;
                nResult = -1;
            }

            return nResult;
        }

        /// <summary>
        /// ファイルを読み込みます。リッチテキスト形式で読み込めない場合はテキスト形式で読み込みます。
        /// </summary>
        /// <param name="strFileName">読み込むファイルの名前。</param>
        /// <returns>成功した場合は 1、それ以外は -1。</returns>
        public int LoadFile(string strFileName)
        {
            // The tab stops set in OnCreateControl are sent again before the new content is
            // loaded.
            User32Api.SendMessage(this.Handle, EM_SETTABSTOPS, 1, new int[1] { 16 });

            // The plain-text loader runs only when the RTF loader fails; when both fail, LastError
            // holds the plain-text loader's message.
            if (this.LoadRtfFile(strFileName) <= 0 && this.LoadTextFile(strFileName) <= 0) return -1;

            return 1;
        }

        /// <summary>
        /// 格納されるテキストのファイル形式を取得します。
        /// </summary>
        public RichTextBoxStreamType RichTextBoxStreamType { get { return m_RichTextBoxStreamType; } }

        /// <summary>
        /// 上書き保存が可能かどうかを取得します。
        /// </summary>
        public bool CanOverwriteSave { get { return m_strFileName.Length > 0; } }

        /// <summary>
        /// 現在のファイル名とファイル形式で上書き保存します。
        /// </summary>
        /// <returns>成功した場合は 1、それ以外は -1。</returns>
        public int SaveFile()
        {
            int nResult = 1;

            try
            {
                // Without a stored file name there is nowhere to save.
                if (!this.CanOverwriteSave) throw new UserException(-1);

                // Unmodified text is written only if the file has disappeared; otherwise the call
                // returns 1 without touching the disk. The stored stream type is reused, so a file
                // loaded as plain text is saved as plain text.
                if (this.Modified || !File.Exists(m_strFileName))
                {
                    if (this.SaveFile(m_strFileName, m_RichTextBoxStreamType) < 0) throw new UserException(-2);
                }
            }
            catch (Exception)
            {
                nResult = -1;
            }

            return nResult;
        }

        /// <summary>
        /// リッチテキスト形式でファイルに保存します。
        /// </summary>
        /// <param name="strFileName">保存するファイルの名前。</param>
        /// <returns>成功した場合は 1、それ以外は -1。</returns>
        public int SaveFile(string strFileName)
        {
            int nResult = 1;

            try
            {
                // base.SaveFile with only a path writes RTF, so the stored type becomes RichText
                // after success.
                base.SaveFile(strFileName);
                m_strFileName = strFileName;
                m_RichTextBoxStreamType = RichTextBoxStreamType.RichText;
                this.Modified = false;
            }
            catch (Exception ex)
            {
                m_strLastError = ex.Message;
                nResult = -1;
            }

            return nResult;
        }

        /// <summary>
        /// 指定したファイル形式でファイルに保存します。
        /// </summary>
        /// <param name="strFileName">保存するファイルの名前。</param>
        /// <param name="richTextBoxStreamType">保存するファイルの形式。</param>
        /// <returns>成功した場合は 1、それ以外は -1。</returns>
        public int SaveFile(string strFileName, RichTextBoxStreamType richTextBoxStreamType)
        {
            int nResult = 1;

            try
            {
                // On success the new name and format become the defaults for later SaveFile()
                // calls and Modified is cleared.
                base.SaveFile(strFileName, richTextBoxStreamType);
                m_strFileName = strFileName;
                m_RichTextBoxStreamType = richTextBoxStreamType;
                this.Modified = false;
            }
            catch (Exception ex)
            {
                m_strLastError = ex.Message;
                nResult = -1;
            }

            return nResult;
        }

        /// <summary>
        /// 指定したファイル形式でストリームに保存します。
        /// </summary>
        /// <param name="stream">保存先のストリーム。</param>
        /// <param name="richTextBoxStreamType">保存するファイルの形式。</param>
        /// <returns>成功した場合は 1、それ以外は -1。</returns>
        public int SaveFile(Stream stream, RichTextBoxStreamType richTextBoxStreamType)
        {
            int nResult = 1;

            try
            {
                // Writing to a stream keeps the stored file name but records the format and clears
                // Modified.
                base.SaveFile(stream, richTextBoxStreamType);
                m_RichTextBoxStreamType = richTextBoxStreamType;
                this.Modified = false;
            }
            catch (Exception ex)
            {
                m_strLastError = ex.Message;
                nResult = -1;
            }

            return nResult;
        }

        #endregion

        #region  文字のフォントの設定

        /// <summary>
        /// フォントに関する設定を初期化します。
        /// </summary>
        private void InitializeFont()
        {
            // Both boxes use the same language option so RTF moved between them is treated alike.
            this.LanguageOption = RichTextBoxLanguageOptions.UIFonts;
            m_TempRichTextBox.LanguageOption = RichTextBoxLanguageOptions.UIFonts;
        }

        /// <summary>
        /// 印刷時に書式設定する範囲とデバイスコンテキストを格納するために使用する構造体です。
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct FORMATRANGE
        {
            /// <summary>
            /// Sequential layout in the Win32 FORMATRANGE field order, because PrintPage copies
            /// this struct to unmanaged memory for EM_FORMATRANGE; hdc is the device drawn on and
            /// hdcTarget the device formatted for.
            /// </summary>
            public IntPtr hdc;
            public IntPtr hdcTarget;
            public RECT rc;
            public RECT rcPage;
            public CHARRANGE chrg;
        }

        /// <summary>
        /// 矩形の座標を格納するために使用する構造体です。
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct RECT
        {
            /// <summary>
            /// PrintPage fills these with twips, the unit EM_FORMATRANGE expects for both
            /// rectangles.
            /// </summary>
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }

        /// <summary>
        /// 文字範囲の開始位置と終了位置を格納するために使用する構造体です。
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct CHARRANGE
        {
            /// <summary>
            /// Character range for EM_FORMATRANGE, from cpMin up to cpMax in control character
            /// positions.
            /// </summary>
            public int cpMin;
            public int cpMax;
        }

        /// <summary>
        /// SelectionFont is null when the selection mixes fonts, and these properties then report
        /// Regular.
        /// </summary>
        public FontStyle SelectionFontBoldStyle { get { return (this.SelectionFont != null && this.SelectionFont.Bold) ? FontStyle.Bold : FontStyle.Regular; } }
        public FontStyle SelectionFontItalicStyle { get { return (this.SelectionFont != null && this.SelectionFont.Italic) ? FontStyle.Italic : FontStyle.Regular; } }
        public FontStyle SelectionFontUnderLineStyle { get { return (this.SelectionFont != null && this.SelectionFont.Underline) ? FontStyle.Underline : FontStyle.Regular; } }
        /// <summary>
        /// Regular is zero, so OR-ing the three gives the combined style, for example Bold |
        /// Underline for a bold underlined selection.
        /// </summary>
        public FontStyle SelectionFontStyle { get { return this.SelectionFontBoldStyle | this.SelectionFontItalicStyle | this.SelectionFontUnderLineStyle; } }

        /// <summary>
        /// テキストボックスのフォント情報に対して、選択されたフォント情報のフォントの名前のみを適用します。
        /// </summary>
        /// <param name="strFamilyName">フォントの名前を格納しているメンバです。</param>
        /// <returns>成功した場合は 1 それ以外は -1。ただし、変更後のフォント情報がすでにテキストボックスのフォント情報と一致している場合は 0 となります。</returns>
        public int SetFont(string strFamilyName)
        {
            int nResult = 1;

            try
            {
                // The same family name is already set: code 0 tells the caller nothing changed.
                if (this.Font.Name.Equals(strFamilyName))
                    throw new UserException(0);

                // A new Font keeps size and style; the style goes through
                // FontInfo.GetAvailableFontStyle for the new family, and any exception gives -1.
                this.Font = new Font(strFamilyName, this.Font.Size, FontInfo.GetAvailableFontStyle(strFamilyName, this.Font.Style));
            }
            catch (UserException uex)
            {
                nResult = uex.Code;
            }
            catch (Exception)
            {
                nResult = -1;
            }

            return nResult;
        }

        /// <summary>
        /// テキストボックスのフォント情報に対して、選択されたフォント情報のフォントのサイズのみを適用します。
        /// </summary>
        /// <param name="fontSize">フォントのサイズを格納しているメンバです。</param>
        /// <returns>成功した場合は 1 それ以外は -1。ただし、変更されたフォント情報がすでにテキストボックスのフォント情報と一致している場合は 0 となります。</returns>
        public int SetFont(float fontSize)
        {
            int nResult = 1;

            try
            {
                // Only the size changes here; family and style are carried over.
                if (this.Font.Size == fontSize)
                    throw new UserException(0);

                this.Font = new Font(this.Font.Name, fontSize, FontInfo.GetAvailableFontStyle(this.Font.Name, this.Font.Style));
            }
            catch (UserException uex)
            {
                nResult = uex.Code;
            }
            catch (Exception)
            {
                nResult = -1;
            }

            return nResult;
        }

        /// <summary>
        /// テキストボックスのフォント情報に対して、選択されたフォント情報のスタイル情報のみを適用します。
        /// </summary>
        /// <param name="fontStyle">フォントのスタイルを格納しているメンバです。</param>
        /// <returns>成功した場合は 1 それ以外は -1。ただし、変更されたフォント情報がすでにテキストボックスのフォント情報と一致している場合は 0 となります。</returns>
        public int SetFont(FontStyle fontStyle)
        {
            int nResult = 1;

            try
            {
                // The requested style is compared with the current one as a whole flag set.
                if (this.Font.Style == fontStyle)
                    throw new UserException(0);

                this.Font = new Font(this.Font.Name, this.Font.Size, FontInfo.GetAvailableFontStyle(this.Font.Name, fontStyle));
            }
            catch (UserException uex)
            {
                nResult = uex.Code;
            }
            catch (Exception)
            {
                nResult = -1;
            }

            return nResult;
        }

        /// <summary>
        /// テキストボックスのフォント情報に対して、選択されたフォント情報の書体に関する情報のみを適用します。
        /// </summary>
        /// <param name="strFamilyName">フォントの名前を格納しているメンバです。</param>
        /// <param name="fontSize">フォントのサイズを格納しているメンバです。</param>
        /// <param name="fBold">フォントの太字の状態を示すメンバです。太字の場合は true、それ以外は false。</param>
        /// <param name="fItalic">フォントのイタリック体の状態を示すメンバです。イタリック体の場合は true、それ以外は false。</param>
        /// <param name="fUnderLine">フォントの下線付きの状態を示すメンバです。下線付きの場合は true、それ以外は false。</param>
        /// <returns>成功した場合は 1 それ以外は -1。ただし、変更されたフォント情報がすでにテキストボックスのフォント情報と一致している場合は 0 となります。</returns>
        public int SetFont(string strFamilyName, float fontSize, bool fBold, bool fItalic, bool fUnderLine)
        {
            int nRetVal = 1;

            try
            {
                // 与えられた各メンバの情報が、すでにテキストボックスに割り当てられているフォント情報と一致している場合は、
                // アプリケーションで判定できるよう、エラーコード 0 を投げます。
                if (this.Font != null && this.Font.Name.Equals(strFamilyName) && this.Font.Size == fontSize && this.Font.Bold == fBold && this.Font.Italic == fItalic && this.Font.Underline == fUnderLine)
                    throw new UserException(0);

                // All five values must match the current font for the 0 result; otherwise the font
                // is rebuilt from the three flags, each giving its bit or Regular (0).
                this.Font = new Font(strFamilyName, fontSize, FontInfo.GetAvailableFontStyle(strFamilyName, (fBold ? FontStyle.Bold : FontStyle.Regular) | (fItalic ? FontStyle.Italic : FontStyle.Regular) | (fUnderLine ? FontStyle.Underline : FontStyle.Regular)));
            }
            catch (UserException uex)
            {
                nRetVal = uex.Code;
            }
            catch (Exception)
            {
                nRetVal = -1;
            }

            return nRetVal;
        }

        /// <summary>
        /// テキストボックスのフォント情報に対して、選択されたフォント情報の太字の情報のみを適用します。
        /// </summary>
        /// <param name="fBold">フォントの太字の状態を示すメンバです。太字の場合は true、それ以外は false。</param>
        /// <returns>成功した場合は 1 それ以外は -1。ただし、変更されたフォント情報がすでにテキストボックスのフォント情報と一致している場合は 0 となります。</returns>
        public int SetFontBold(bool fBold)
        {
            int nResult = 1;

            try
            {
                // Only the bold bit of the current style changes: Bold | Italic with fBold false
                // becomes Italic.
                if (this.Font.Bold == fBold)
                    throw new UserException(0);

                FontStyle bitMask = this.Font.Style;
                if (fBold)
                {
                    bitMask |= FontStyle.Bold;
                }
                else
                {
                    bitMask &= ~FontStyle.Bold;
                }

                this.Font = new Font(this.Font.Name, this.Font.Size, FontInfo.GetAvailableFontStyle(this.Font.Name, bitMask));
            }
            catch (UserException uex)
            {
                nResult = uex.Code;
            }
            catch (Exception)
            {
                nResult = -1;
            }

            return nResult;
        }

        /// <summary>
        /// テキストボックスのフォント情報に対して、選択されたフォント情報のイタリック体の情報のみを適用します。
        /// </summary>
        /// <param name="fItalic">フォントのイタリック体の状態を示すメンバです。イタリック体の場合は true、それ以外は false。</param>
        /// <returns>成功した場合は 1 それ以外は -1。ただし、変更されたフォント情報がすでにテキストボックスのフォント情報と一致している場合は 0 となります。</returns>
        public int SetFontItalic(bool fItalic)
        {
            int nRetVal = 1;

            try
            {
                if (this.Font.Italic == fItalic)
                    throw new UserException(0);

                // Same single-bit change as SetFontBold, for italic.
                FontStyle bitMask = this.Font.Style;
                if (fItalic)
                {
                    bitMask |= FontStyle.Italic;
                }
                else
                {
                    bitMask &= ~FontStyle.Italic;
                }

                this.Font = new Font(this.Font.Name, this.Font.Size, FontInfo.GetAvailableFontStyle(this.Font.Name, bitMask));
            }
            catch (UserException uex)
            {
                nRetVal = uex.Code;
            }
            catch (Exception)
            {
                nRetVal = -1;
            }

            return nRetVal;
        }

        /// <summary>
        /// テキストボックスのフォント情報に対して、選択されたフォント情報の下線付きの情報のみを適用します。
        /// </summary>
        /// <param name="fUnderLine">フォントの下線付きの状態を示すメンバです。下線付きの場合は true、それ以外は false。</param>
        /// <returns>成功した場合は 1 それ以外は -1。ただし、変更されたフォント情報がすでにテキストボックスのフォント情報と一致している場合は 0 となります。</returns>
        public int SetFontUnderLine(bool fUnderLine)
        {
            int nRetVal = 1;

            try
            {
                if (this.Font.Underline == fUnderLine)
                    throw new UserException(0);

                // Same single-bit change as SetFontBold, for underline.
                FontStyle bitMask = this.Font.Style;
                if (fUnderLine)
                {
                    bitMask |= FontStyle.Underline;
                }
                else
                {
                    bitMask &= ~FontStyle.Underline;
                }

                this.Font = new Font(this.Font.Name, this.Font.Size, FontInfo.GetAvailableFontStyle(this.Font.Name, bitMask));
            }
            catch (UserException uex)
            {
                nRetVal = uex.Code;
            }
            catch (Exception)
            {
                nRetVal = -1;
            }

            return nRetVal;
        }

        /// <summary>
        /// コピー用一時 RichTextBox コントロールの情報から、フォントの書体、サイズ、属性が同一のテキストの領域を特定します。
        /// </summary>
        /// <param name="nStart">検索の起点文字のインデックスを渡します。</param>
        /// <returns>特定した領域の文字列数。特定できなかった場合は 0 が返されます。</returns>
        private int SelectSameFontTextAtTempRichTextBox(int nStart)
        {

            // Starts at 0 so a start at or past the end of the scratch text reports no run.
            int nRetVal = 0;

            try
            {
                if (nStart >= m_TempRichTextBox.TextLength) throw new UserException(-1);

                int i;
                // Compares the font of each character with the next through one-character
                // selections and stops at the first change; without a change the run reaches the
                // last character. With Arial at 0 and 1 and Courier at 2 and 3, nStart 0 stops at
                // i = 1 and selects two characters.
                for (i = nStart; i + 1 < m_TempRichTextBox.TextLength; i++)
                {
                    m_TempRichTextBox.Select(i, 1);
                    Font font1 = m_TempRichTextBox.SelectionFont;
                    m_TempRichTextBox.Select(i + 1, 1);
                    Font font2 = m_TempRichTextBox.SelectionFont;
                    if (!(font1.Equals(font2))) break;
                }

                // The run stays selected in the scratch box, so the caller can read and set
                // SelectionFont for it directly.
                m_TempRichTextBox.Select(nStart, i - nStart + 1);

                nRetVal = m_TempRichTextBox.SelectionLength;
            }
            catch (UserException)
            {
                // Only the range check is caught here; other exceptions reach the caller's catch.
                nRetVal = 0;
            }

            return nRetVal;
        }

        /// <summary>
        /// 選択されたテキストのフォントを変更します。
        /// 選択されているフォントと同じ場合は変更しません。
        /// </summary>
        /// <param name="font">設定するフォント情報</param>
        public int SetSelectionFont(Font font)
        {
            int retVal = 1;
            try
            {
                // SelectionFont is null for a mixed selection, so the font is always applied then.
                if (this.SelectionFont != null && this.SelectionFont.Equals(font)) throw new UserException(0);
                this.SelectionFont = font;
            }
            catch (UserException uex)
            {
                retVal = uex.Code;
            }
            catch (Exception)
            {
                retVal = -1;
            }

            return retVal;
        }

        /// <summary>
        /// 選択部分の文字列のフォント名を変更する
        /// </summary>
        /// <param name="strFamilyName">選択された文字列に設定されるフォント名</param>
        ///<returns>成功した場合は 1、変更の必要がない場合は 0、それ以外は負の値。</returns>
        public int SetSelectionFont(string strFamilyName)
        {
            int nResult = 1;

            try
            {
                if (this.SelectionFont != null && this.SelectionFont.Name.Equals(strFamilyName)) throw new UserException(0);

                RichEdit32Api.CHARFORMAT cFmt = new RichEdit32Api.CHARFORMAT();
                // cbSize must hold the marshalled size of the struct so the control knows which
                // CHARFORMAT layout it received.
                cFmt.cbSize = Marshal.SizeOf(cFmt);
                // Only the face name is sent, so each run in the selection keeps its own size and
                // style; SendMessage returning 0 means the control refused the format.
                cFmt.dwMask = CFM_FACE;
                cFmt.szFaceName = strFamilyName;

                if (RichEdit32Api.SendMessage(new HandleRef(this, this.Handle), EM_SETCHARFORMAT, SCF_SELECTION, ref cFmt) == 0)
                    throw new UserException(-2);
            }
            catch (UserException uex)
            {
                nResult = uex.Code;
            }
            catch (Exception)
            {
                nResult = -1;
            }

            return nResult;
        }

        /// <summary>
        /// Run-by-run variant: copies the selection into the scratch box, changes the family of
        /// each run that differs while keeping its size and style, and writes the scratch text back
        /// over the selection. Progress goes to the containing form through a FormEx cast, so the
        /// host form must be a FormEx; the finally block clears the progress display.
        /// </summary>
        public int SetSelectionFont_Old(string strFamilyName)
        {
            int nResult = 1;

            try
            {
                int nSaveInputCaretPos = this.SelectionStart;
                int nSaveSelectionLength = this.SelectionLength;
                m_TempRichTextBox.Rtf = this.SelectedRtf;

                // この IF ブロック内の処理は文字列の最後が改行コードの場合に、
                // 例外が発生することがあるための回避処置です。
                if (m_TempRichTextBox.TextLength < this.SelectedText.Length)
                {
                    // If the RTF copy came back shorter than the selected text, the missing tail
                    // is appended as plain text so the lengths line up.
                    m_TempRichTextBox.AppendText(this.SelectedText.Substring(m_TempRichTextBox.TextLength));
                }

                int nChanged = 0;
                int nStart = 0;

                // フォントの変更に時間がかかるため、進捗状況を表示して利用者に情報を提供します。
                ((FormEx)this.FindForm()).OnMdiChildProgressChanged(new ProgressChangedEventArgs(nStart, m_TempRichTextBox.TextLength, "フォントの属性を変更中... " + string.Format("( {0:0.0}% )", (float)((nStart + 1) * 100) / m_TempRichTextBox.TextLength)));

                // 単一の書体、サイズでしか構成されていない文字列の先頭位置と文字数を取得する。
                int nCount;
                // Each pass handles one same-font run from nStart; the loop ends when the run
                // length is 0 at the end of the scratch text. Progress is (nStart + 1) * 100 /
                // length, so 49 of 200 characters shows 25.0%.
                while ((nCount = this.SelectSameFontTextAtTempRichTextBox(nStart)) > 0)
                {
                    // フォントの書体をチェックを行う
                    if (!(m_TempRichTextBox.SelectionFont.Name.Equals(strFamilyName)))
                    {
                        m_TempRichTextBox.SelectionFont = new Font(strFamilyName, m_TempRichTextBox.SelectionFont.Size, FontInfo.GetAvailableFontStyle(strFamilyName, m_TempRichTextBox.SelectionFont.Style));
                        nChanged++;
                    }

                    nStart += nCount;

                    // フォントの属性を変更中・・・を再描画する
                    ((FormEx)this.FindForm()).OnMdiChildProgressChanged(new ProgressChangedEventArgs(nStart, m_TempRichTextBox.TextLength, "フォントの属性を変更中... " + string.Format("( {0:0.0}% )", (float)((nStart + 1) * 100) / m_TempRichTextBox.TextLength)));
                }

                // Nothing differed: the selection is left as it was and 0 is returned.
                if (nChanged == 0) throw new UserException(0);

                // The whole scratch copy replaces the selection, then the saved start and length
                // are selected again.
                m_TempRichTextBox.SelectAll();
                this.SelectedRtf = m_TempRichTextBox.SelectedRtf;
                this.Select(nSaveInputCaretPos, nSaveSelectionLength);
            }
            catch (UserException uex)
            {
                nResult = uex.Code;
            }
            catch (Exception)
            {
                nResult = -1;
            }
            finally
            {
                ((FormEx)this.FindForm()).OnMdiChildProgressChanged(new ProgressChangedEventArgs(0, 0, string.Empty));
            }

            return nResult;
        }

        /// <summary>
        /// 選択部分の文字列のフォントと色を一括変更する
        /// </summary>
        /// <param name="font">変更するフォント情報</param>
        /// <param name="fontColor">変更するフォント色</param>
        ///<returns>成功した場合は 1、変更の必要がない場合は 0、それ以外は -1。</returns>
        public int SetSelectionFont(Font font, Color fontColor)
        {
            // Applies a complete font and a colour through the scratch copy and returns 0 when
            // both already match.
            int retVal = 1;

            try
            {
                int nSaveInputCaretPos = this.SelectionStart;
                int nSaveSelectionLength = this.SelectionLength;
                m_TempRichTextBox.Rtf = this.SelectedRtf;

                // この IF ブロック内の処理は文字列の最後が改行コードの場合に、
                // 例外が発生することがあるための回避処置です。
                if (m_TempRichTextBox.TextLength < this.SelectedText.Length)
                {
                    m_TempRichTextBox.AppendText(this.SelectedText.Substring(m_TempRichTextBox.TextLength));
                }

                // Selecting all of the copy makes SelectionFont and SelectionColor describe the
                // whole selection.
                m_TempRichTextBox.SelectAll();

                bool fChanged = false;

                // フォントのチェックを行う
                if (m_TempRichTextBox.SelectionFont != null && !(m_TempRichTextBox.SelectionFont.Equals(font)))
                {
                    // When the copy mixes fonts SelectionFont is null and this step is skipped, so
                    // only the colour can change in that case.
                    m_TempRichTextBox.SelectionFont = font;
                    fChanged = true;
                }

                // フォントの色をチェックを行う
                if (!(m_TempRichTextBox.SelectionColor.Equals(fontColor)))
                {
                    // Color equality also compares names, so a named colour and the same ARGB
                    // value given unnamed count as different and the colour is applied again.
                    m_TempRichTextBox.SelectionColor = fontColor;
                    fChanged = true;
                }

                if (!(fChanged)) throw new UserException(0);

                // The copy is written back over the selection and the saved range is selected
                // again.
                this.SelectedRtf = m_TempRichTextBox.SelectedRtf;
                this.Select(nSaveInputCaretPos, nSaveSelectionLength);
            }
            catch (UserException uex)
            {
                retVal = uex.Code;
            }
            catch (Exception)
            {
                retVal = -1;
            }

            return retVal;
        }

        /// <summary>
        /// 選択部分の文字列のフォントサイズを変更する
        /// </summary>
        /// <param name="fontSize">選択された文字列に設定されるフォントサイズ</param>
        /// <returns>成功した場合は 1、変更の必要がない場合は 0、それ以外は負の値。</returns>
        public int SetSelectionFont(float fontSize)
        {
            int nResult = 1;

            try
            {
                // Mixed sizes give a null SelectionFont, so the size is always sent then.
                if (this.SelectionFont != null && this.SelectionFont.Size == fontSize) throw new UserException(0);

                RichEdit32Api.CHARFORMAT cFmt = new RichEdit32Api.CHARFORMAT();
                cFmt.cbSize = Marshal.SizeOf(cFmt);
                // Only the size is sent; yHeight is in twips, 20 per point, so 10.5 points becomes
                // 210.
                cFmt.dwMask = CFM_SIZE;

                //ポイント単位をTwip単位に変換
                cFmt.yHeight = (int)(fontSize * 20d);

                if (RichEdit32Api.SendMessage(new HandleRef(this, this.Handle), EM_SETCHARFORMAT, SCF_SELECTION, ref cFmt) == 0)
                    throw new UserException(-2);
            }
            catch (UserException uex)
            {
                nResult = uex.Code;
            }
            catch (Exception)
            {
                nResult = -1;
            }

            return nResult;
        }

        /// <summary>
        /// Run-by-run variant of the size change, with the same copy, progress and write-back steps
        /// as the family variant.
        /// </summary>
        public int SetSelectionFont_Old(float fontSize)
        {
            int nResult = 1;

            try
            {
                int nSaveInputCaretPos = this.SelectionStart;
                int nSaveSelectionLength = this.SelectionLength;
                m_TempRichTextBox.Rtf = this.SelectedRtf;

                // この IF ブロック内の処理は文字列の最後が改行コードの場合に、
                // 例外が発生することがあるための回避処置です。
                if (m_TempRichTextBox.TextLength < this.SelectedText.Length)
                {
                    m_TempRichTextBox.AppendText(this.SelectedText.Substring(m_TempRichTextBox.TextLength));
                }

                int nChanged = 0;
                int nStart = 0;

                // フォントの変更に時間がかかるため、進捗状況を表示して利用者に情報を提供します。
                ((FormEx)this.FindForm()).OnMdiChildProgressChanged(new ProgressChangedEventArgs(nStart, m_TempRichTextBox.TextLength, "フォントの属性を変更中... " + string.Format("( {0:0.0}% )", (float)((nStart + 1) * 100) / m_TempRichTextBox.TextLength)));

                // 単一の書体、サイズでしか構成されていない文字列の先頭位置と文字数を取得する。
                int nCount;
                while ((nCount = this.SelectSameFontTextAtTempRichTextBox(nStart)) > 0)
                {
                    // フォントサイズをチェックを行う
                    if (m_TempRichTextBox.SelectionFont.Size != fontSize)
                    {
                        // Family and style of the run are kept; only the size is replaced.
                        m_TempRichTextBox.SelectionFont = new Font(m_TempRichTextBox.SelectionFont.FontFamily, fontSize, FontInfo.GetAvailableFontStyle(m_TempRichTextBox.SelectionFont.FontFamily, m_TempRichTextBox.SelectionFont.Style));
                        nChanged++;
                    }

                    nStart += nCount;

                    // フォントの属性を変更中・・・を再描画する
                    ((FormEx)this.FindForm()).OnMdiChildProgressChanged(new ProgressChangedEventArgs(nStart, m_TempRichTextBox.TextLength, "フォントの属性を変更中... " + string.Format("( {0:0.0}% )", (float)((nStart + 1) * 100) / m_TempRichTextBox.TextLength)));
                }

                if (nChanged == 0) throw new UserException(0);

                m_TempRichTextBox.SelectAll();
                this.SelectedRtf = m_TempRichTextBox.SelectedRtf;
                this.Select(nSaveInputCaretPos, nSaveSelectionLength);
            }
            catch (UserException uex)
            {
                nResult = uex.Code;
            }
            catch (Exception)
            {
                nResult = -1;
            }
            finally
            {
                ((FormEx)this.FindForm()).OnMdiChildProgressChanged(new ProgressChangedEventArgs(0, 0, string.Empty));
            }

            return nResult;
        }

        /// <summary>
        /// 選択部分の太字処理を設定する
        /// </summary>
        /// <param name="fBold">設定する場合は true、それ以外は false</param>
        /// <returns>成功した場合は 1、変更の必要がない場合は 0、それ以外は -1</returns>
        public int SetSelectionFontBold(bool fBold)
        {
            int retVal = 1;

            try
            {
                if (this.SelectionFont != null && this.SelectionFont.Bold == fBold) throw new UserException(0);

                RichEdit32Api.CHARFORMAT cFmt = new RichEdit32Api.CHARFORMAT();
                cFmt.cbSize = Marshal.SizeOf(cFmt);
                // CFM_BOLD marks only the bold bit as valid and dwEffects carries its value, so
                // other attributes of each run are left alone.
                cFmt.dwMask = CFM_BOLD;
                cFmt.dwEffects = (fBold ? CFE_BOLD : 0);
                if (RichEdit32Api.SendMessage(new HandleRef(this, this.Handle), EM_SETCHARFORMAT, SCF_SELECTION, ref cFmt) == 0)
                    throw new UserException(-1);
            }
            catch (UserException uex)
            {
                retVal = uex.Code;
            }
            catch (Exception)
            {
                retVal = -1;
            }

            return retVal;
        }

        /// <summary>
        /// Run-by-run variant of the bold change, with the same copy, progress and write-back steps
        /// as SetSelectionFont_Old.
        /// </summary>
        public int SetSelectionFontBold_Old(bool fBold)
        {
            int nRetVal = 1;

            try
            {
                int nSaveInputCaretPos = this.SelectionStart;
                int nSaveSelectionLength = this.SelectionLength;
                m_TempRichTextBox.Rtf = this.SelectedRtf;

                // この IF ブロック内の処理は文字列の最後が改行コードの場合に、
                // 例外が発生することがあるための回避処置です。
                if (m_TempRichTextBox.TextLength < this.SelectedText.Length)
                {
                    m_TempRichTextBox.AppendText(this.SelectedText.Substring(m_TempRichTextBox.TextLength));
                }

                int nChanged = 0;
                int nStart = 0;

                // フォントの変更に時間がかかるため、進捗状況を表示して利用者に情報を提供します。
                ((FormEx)this.FindForm()).OnMdiChildProgressChanged(new ProgressChangedEventArgs(nStart, m_TempRichTextBox.TextLength, "フォントの属性を変更中... " + string.Format("( {0:0.0}% )", (float)((nStart + 1) * 100) / m_TempRichTextBox.TextLength)));

                // 単一の書体、サイズでしか構成されていない文字列の先頭位置と文字数を取得する。
                int nCount;
                while ((nCount = this.SelectSameFontTextAtTempRichTextBox(nStart)) > 0)
                {
                    // 太字処理の状態をチェックを行う
                    if (m_TempRichTextBox.SelectionFont.Bold != fBold)
                    {
                        FontStyle bitMask = m_TempRichTextBox.SelectionFont.Style;
                        if (fBold)
                        {
                            bitMask |= FontStyle.Bold;
                        }
                        else
                        {
                            bitMask &= ~FontStyle.Bold;
                        }
                        // new Font(prototype, style) keeps the run's family and size and replaces
                        // only the style, with the bold bit set or cleared as requested.
                        m_TempRichTextBox.SelectionFont = new Font(m_TempRichTextBox.SelectionFont, FontInfo.GetAvailableFontStyle(m_TempRichTextBox.SelectionFont.FontFamily, bitMask));
                        nChanged++;
                    }

                    nStart += nCount;

                    // フォントの属性を変更中・・・を再描画する
                    ((FormEx)this.FindForm()).OnMdiChildProgressChanged(new ProgressChangedEventArgs(nStart, m_TempRichTextBox.TextLength, "フォントの属性を変更中... " + string.Format("( {0:0.0}% )", (float)((nStart + 1) * 100) / m_TempRichTextBox.TextLength)));
                }

                if (nChanged == 0) throw new UserException(0);

                m_TempRichTextBox.SelectAll();
                this.SelectedRtf = m_TempRichTextBox.SelectedRtf;
                this.Select(nSaveInputCaretPos, nSaveSelectionLength);
            }
            catch (UserException uex)
            {
                nRetVal = uex.Code;
            }
            catch (Exception)
            {
                nRetVal = -1;
            }
            finally
            {
                ((FormEx)this.FindForm()).OnMdiChildProgressChanged(new ProgressChangedEventArgs(0, 0, string.Empty));
            }

            return nRetVal;
        }

        /// <summary>
        /// 選択部分のイタリック処理を設定する
        /// </summary>
        /// <param name="fItalic">設定する場合は true、それ以外は false</param>
        /// <returns>成功した場合は 1、変更の必要がない場合は 0、それ以外は -1</returns>
        public int SetSelectionFontItalic(bool fItalic)
        {
            int retVal = 1;

            try
            {
                if (this.SelectionFont != null && this.SelectionFont.Italic == fItalic) throw new UserException(0);

                RichEdit32Api.CHARFORMAT cFmt = new RichEdit32Api.CHARFORMAT();
                cFmt.cbSize = Marshal.SizeOf(cFmt);
                // CFM_ITALIC limits the change to the italic bit, taking its value from dwEffects.
                cFmt.dwMask = CFM_ITALIC;
                cFmt.dwEffects = (fItalic ? CFE_ITALIC : 0);
                if (RichEdit32Api.SendMessage(new HandleRef(this, this.Handle), EM_SETCHARFORMAT, SCF_SELECTION, ref cFmt) == 0)
                    throw new UserException(-1);
            }
            catch (UserException uex)
            {
                retVal = uex.Code;
            }
            catch (Exception)
            {
                retVal = -1;
            }

            return retVal;
        }

        /// <summary>
        /// Run-by-run variant of the italic change; each run whose italic state differs gets a
        /// style with only that bit changed.
        /// </summary>
        public int SetSelectionFontItalic_Old(bool fItalic)
        {
            int nRetVal = 1;

            try
            {
                int nSaveInputCaretPos = this.SelectionStart;
                int nSaveSelectionLength = this.SelectionLength;
                m_TempRichTextBox.Rtf = this.SelectedRtf;

                // この IF ブロック内の処理は文字列の最後が改行コードの場合に、
                // 例外が発生することがあるための回避処置です。
                if (m_TempRichTextBox.TextLength < this.SelectedText.Length)
                {
                    m_TempRichTextBox.AppendText(this.SelectedText.Substring(m_TempRichTextBox.TextLength));
                }

                int nChanged = 0;
                int nStart = 0;

                // フォントの変更に時間がかかるため、進捗状況を表示して利用者に情報を提供します。
                ((FormEx)this.FindForm()).OnMdiChildProgressChanged(new ProgressChangedEventArgs(nStart, m_TempRichTextBox.TextLength, "フォントの属性を変更中... " + string.Format("( {0:0.0}% )", (float)((nStart + 1) * 100) / m_TempRichTextBox.TextLength)));

                // 単一の書体、サイズでしか構成されていない文字列の先頭位置と文字数を取得する。
                int nCount;
                while ((nCount = this.SelectSameFontTextAtTempRichTextBox(nStart)) > 0)
                {
                    // イタリック処理の状態をチェックを行う
                    if (m_TempRichTextBox.SelectionFont.Italic != fItalic)
                    {
                        FontStyle bitMask = m_TempRichTextBox.SelectionFont.Style;
                        if (fItalic)
                        {
                            bitMask |= FontStyle.Italic;
                        }
                        else
                        {
                            bitMask &= ~FontStyle.Italic;
                        }
                        // Family and size of the run are kept; only the italic bit of its style
                        // changes.
                        m_TempRichTextBox.SelectionFont = new Font(m_TempRichTextBox.SelectionFont, FontInfo.GetAvailableFontStyle(m_TempRichTextBox.SelectionFont.FontFamily, bitMask));
                        nChanged++;
                    }

                    nStart += nCount;

                    // フォントの属性を変更中・・・を再描画する
                    ((FormEx)this.FindForm()).OnMdiChildProgressChanged(new ProgressChangedEventArgs(nStart, m_TempRichTextBox.TextLength, "フォントの属性を変更中... " + string.Format("( {0:0.0}% )", (float)((nStart + 1) * 100) / m_TempRichTextBox.TextLength)));
                }

                if (nChanged == 0) throw new UserException(0);

                m_TempRichTextBox.SelectAll();
                this.SelectedRtf = m_TempRichTextBox.SelectedRtf;
                this.Select(nSaveInputCaretPos, nSaveSelectionLength);
            }
            catch (UserException uex)
            {
                nRetVal = uex.Code;
            }
            catch (Exception)
            {
                nRetVal = -1;
            }
            finally
            {
                ((FormEx)this.FindForm()).OnMdiChildProgressChanged(new ProgressChangedEventArgs(0, 0, string.Empty));
            }

            return nRetVal;
        }

        /// <summary>
        /// 選択部分の下線処理を設定する
        /// </summary>
        /// <param name="fUnderLine">設定する場合は true、それ以外は false</param>
        /// <returns>成功した場合は 1、変更の必要がない場合は 0、それ以外は -1</returns>
        public int SetSelectionFontUnderLine(bool fUnderLine)
        {
            int retVal = 1;

            try
            {
                if (this.SelectionFont != null && this.SelectionFont.Underline == fUnderLine) throw new UserException(0);

                RichEdit32Api.CHARFORMAT cFmt = new RichEdit32Api.CHARFORMAT();
                cFmt.cbSize = Marshal.SizeOf(cFmt);
                // CFM_UNDERLINE limits the change to the underline bit, taking its value from
                // dwEffects.
                cFmt.dwMask = CFM_UNDERLINE;
                cFmt.dwEffects = (fUnderLine ? CFE_UNDERLINE : 0);
                if (RichEdit32Api.SendMessage(new HandleRef(this, this.Handle), EM_SETCHARFORMAT, SCF_SELECTION, ref cFmt) == 0)
                    throw new UserException(-1);
            }
            catch (UserException uex)
            {
                retVal = uex.Code;
            }
            catch (Exception)
            {
                retVal = -1;
            }

            return retVal;
        }
	
        /// <summary>
        /// Run-by-run variant of the underline change; each run whose underline state differs gets
        /// a style with only that bit changed.
        /// </summary>
        public int SetSelectionFontUnderLine_Old(bool fUnderLine)
        {
            int nRetVal = 1;

            try
            {
                int nSaveInputCaretPos = this.SelectionStart;
                int nSaveSelectionLength = this.SelectionLength;
                m_TempRichTextBox.Rtf = this.SelectedRtf;

                // この IF ブロック内の処理は文字列の最後が改行コードの場合に、
                // 例外が発生することがあるための回避処置です。
                if (m_TempRichTextBox.TextLength < this.SelectedText.Length)
                {
                    m_TempRichTextBox.AppendText(this.SelectedText.Substring(m_TempRichTextBox.TextLength));
                }

                int nChanged = 0;
                int nStart = 0;

                // フォントの変更に時間がかかるため、進捗状況を表示して利用者に情報を提供します。
                ((FormEx)this.FindForm()).OnMdiChildProgressChanged(new ProgressChangedEventArgs(nStart, m_TempRichTextBox.TextLength, "フォントの属性を変更中... " + string.Format("( {0:0.0}% )", (float)((nStart + 1) * 100) / m_TempRichTextBox.TextLength)));

                // 単一の書体、サイズでしか構成されていない文字列の先頭位置と文字数を取得する。
                int nCount;
                while ((nCount = this.SelectSameFontTextAtTempRichTextBox(nStart)) > 0)
                {
                    // 下線付きの状態をチェックを行う
                    if (m_TempRichTextBox.SelectionFont.Underline != fUnderLine)
                    {
                        FontStyle bitMask = m_TempRichTextBox.SelectionFont.Style;
                        if (fUnderLine)
                        {
                            bitMask |= FontStyle.Underline;
                        }
                        else
                        {
                            bitMask &= ~FontStyle.Underline;
                        }
                        // Family and size of the run are kept; only the underline bit of its style
                        // changes.
                        m_TempRichTextBox.SelectionFont = new Font(m_TempRichTextBox.SelectionFont, FontInfo.GetAvailableFontStyle(m_TempRichTextBox.SelectionFont.FontFamily, bitMask));
                        nChanged++;
                    }

                    nStart += nCount;

                    // フォントの属性を変更中・・・を再描画する
                    ((FormEx)this.FindForm()).OnMdiChildProgressChanged(new ProgressChangedEventArgs(nStart, m_TempRichTextBox.TextLength, "フォントの属性を変更中... " + string.Format("( {0:0.0}% )", (float)((nStart + 1) * 100) / m_TempRichTextBox.TextLength)));
                }

                if (nChanged == 0) throw new UserException(0);

                m_TempRichTextBox.SelectAll();
                this.SelectedRtf = m_TempRichTextBox.SelectedRtf;
                this.Select(nSaveInputCaretPos, nSaveSelectionLength);
            }
            catch (UserException uex)
            {
                nRetVal = uex.Code;
            }
            catch (Exception)
            {
                nRetVal = -1;
            }
            finally
            {
                ((FormEx)this.FindForm()).OnMdiChildProgressChanged(new ProgressChangedEventArgs(0, 0, string.Empty));
            }

            return nRetVal;
        }

        /// <summary>
        /// 選択部分の色を変更する
        /// </summary>
        /// <param name="color">設定する色情報</param>
        /// <returns>成功した場合は 1、変更の必要がない場合は 0、それ以外は -1。</returns>
        public int SetSelectionColor(Color color)
        {
            int retVal = 1;

            try
            {
                // Returns 0 when SelectionColor already equals the requested colour, so nothing is
                // reapplied.
                if (this.SelectionColor.Equals(color)) throw new UserException(0);
                this.SelectionColor = color;
            }
            catch (UserException uex)
            {
                retVal = uex.Code;
            }
            catch (Exception)
            {
                retVal = -1;
            }

            return retVal;
        }

        /// <summary>
        /// テキストボックス内のすべてのコードに対して指定されたフォント情報を適用する
        /// </summary>
        /// <param name="font">設定するフォント情報</param>
        /// <param name="fontColor">設定するフォント色</param>
        public int SetChordFont(Font font, Color fontColor)
        {
            // A selection limits the change to chords inside it; with a bare caret every chord in
            // the document changes.
            int retVal = 0;
            if (this.SelectionLength > 0)
            {
                retVal = this.SetChordFontInSelectedText(font, fontColor);
            }
            else
            {
                retVal = this.SetAllChordsFont(font, fontColor);
            }
            return retVal;
        }

        /// <summary>
        /// 選択された部分内のすべてのコードに対して指定されたフォント情報を適用する
        /// </summary>
        /// <param name="font">設定するフォント情報</param>
        /// <param name="fontColor">設定するフォント色</param>
        public int SetChordFontInSelectedText(Font font, Color fontColor)
        {
            // Counts the chord words that got the font and colour; it stays 0 when there were none
            // and becomes -1 on an unexpected exception.
            int retVal = 0;
            try
            {
                if (this.TextLength == 0) throw new UserException(0);

                ((FormEx)this.FindForm()).OnMdiChildProgressChanged(new ProgressChangedEventArgs(m_TempRichTextBox.SelectionStart, m_TempRichTextBox.TextLength, "選択範囲のコードのフォントを設定しています..."));

                // テンポラリ ChordTextBox コントロールに、選択されたテキストをコピーする。
                m_TempRichTextBox.Rtf = this.SelectedRtf;

                // この処置は、リッチテキストボックスの SelectedRtf を介して文字列をコピーするときに、
                // 文字列の最後に " " を挿入しないと、最後の文字列を検索できないバグに対処するための処置です。
                bool fEqualsNewLine = this.SelectedText[this.SelectedText.Length - 1].Equals('\n');
                // The copy gets a trailing space unless the selection ended in a newline; the same
                // flag later decides how much of the copy is written back.
                if (!(fEqualsNewLine)) m_TempRichTextBox.AppendText(" ");

                // 置換の開始位置をクリアする。
                m_TempRichTextBox.Select(0, 0);

                int nLength;
                // Walks the copy word by word: a word accepted by Chord.Validate, or the literal
                // "NC", gets the font and colour, then the caret steps by the word length, or by
                // one when SelectRightWord found a blank. For "C xx G " this styles "C" and "G"
                // and steps over the spaces and "xx".
                while (m_TempRichTextBox.SelectionStart < m_TempRichTextBox.TextLength)
                {
                    // SelectRightWord without arguments works on the scratch box, which is the box
                    // this loop moves through.
                    nLength = this.SelectRightWord();
                    if (Chord.Validate(m_TempRichTextBox.SelectedText) || m_TempRichTextBox.SelectedText == "NC")
                    {
                        m_TempRichTextBox.SelectionFont = font;
                        m_TempRichTextBox.SelectionColor = fontColor;
                        retVal += 1;
                    }
                    m_TempRichTextBox.SelectionStart += (nLength > 0 ? nLength : 1);
                    m_TempRichTextBox.SelectionLength = 0;
                }

                // No chord found: the document is left untouched.
                if (retVal == 0) throw new UserException(0);

                // Write-back mirrors ReplaceAll: without a trailing newline only the copy minus
                // its extra space replaces the selection, and the new text is selected.
                int nTempStrLength = m_TempRichTextBox.TextLength - (fEqualsNewLine ? 0 : 1);
                if (!(fEqualsNewLine)) m_TempRichTextBox.Select(0, nTempStrLength);
                int nSaveSelectionStart = this.SelectionStart;
                this.SelectedRtf = (fEqualsNewLine ? m_TempRichTextBox.Rtf : m_TempRichTextBox.SelectedRtf);
                this.Select(nSaveSelectionStart, nTempStrLength);
            }
            catch (UserException)
            {
            }
            catch (Exception)
            {
                retVal = -1;
            }
            finally
            {
                ((FormEx)this.FindForm()).OnMdiChildProgressChanged(new ProgressChangedEventArgs(0, 0, string.Empty));
            }

            return retVal;
        }

        /// <summary>
        /// テキストボックス内のすべてのコードに対して指定されたフォント情報を適用する
        /// </summary>
        /// <param name="font">設定するフォント情報</param>
        /// <param name="fontColor">設定するフォント色</param>
        public int SetAllChordsFont(Font font, Color fontColor)
        {
            int retVal = 0;
            try
            {
                if (this.TextLength == 0) throw new UserException(0);

                ((FormEx)this.FindForm()).OnMdiChildProgressChanged(new ProgressChangedEventArgs(m_TempRichTextBox.SelectionStart, m_TempRichTextBox.TextLength, "すべてのコードのフォントを設定しています..."));

                // テンポラリ ChordTextBox コントロールに、テキストをコピーする。
                m_TempRichTextBox.Rtf = this.Rtf;

                // この処置は、リッチテキストボックスの SelectedRtf を介して文字列をコピーするときに、
                // 文字列の最後に " " を挿入しないと、最後の文字列を検索できないバグに対処するための処置です。
                m_TempRichTextBox.AppendText(" ");

                // 置換の開始位置をクリアする。
                m_TempRichTextBox.Select(0, 0);

                int nLength;
                // Same word walk as SetChordFontInSelectedText, over a copy of the whole document.
                while (m_TempRichTextBox.SelectionStart < m_TempRichTextBox.TextLength)
                {
                    nLength = this.SelectRightWord();
                    if (Chord.Validate(m_TempRichTextBox.SelectedText) || m_TempRichTextBox.SelectedText == "NC")
                    {
                        m_TempRichTextBox.SelectionFont = font;
                        m_TempRichTextBox.SelectionColor = fontColor;
                        retVal += 1;
                    }
                    m_TempRichTextBox.SelectionStart += (nLength > 0 ? nLength : 1);
                    m_TempRichTextBox.SelectionLength = 0;
                }

                if (retVal == 0) throw new UserException(0);

                // Everything except the appended space is selected and copied over the whole
                // document; the old selection is then applied by position and scrolled into view.
                m_TempRichTextBox.Select(0, m_TempRichTextBox.TextLength - 1);

                int nSaveSelectionStart = this.SelectionStart;
                int nSaveSelectionLength = this.SelectionLength;

                this.SelectAll();
                this.SelectedRtf = m_TempRichTextBox.SelectedRtf;
                this.Select(nSaveSelectionStart, nSaveSelectionLength);

                this.ScrollToCaret();
            }
            catch (UserException)
            {
            }
            catch (Exception)
            {
                retVal = -1;
            }
            finally
            {
                ((FormEx)this.FindForm()).OnMdiChildProgressChanged(new ProgressChangedEventArgs(0, 0, string.Empty));
            }

            return retVal;
        }

        #endregion

        #region 鍵盤イメージ

        /// <summary>
        /// 鍵盤イメージの挿入機能
        /// </summary>
        public int InsertKeyBoardImageOnCaret(KeyBoardImage keyBoardImage)
        {
            int retVal = 1;

            Bitmap keyBoardBitmap = null;
            try
            {
                int nStart;
                int nLength;
                // GetCurrentWord returns the selection when there is one, so a selected chord
                // works as well as a caret inside it; an empty result means no word.
                string strChord = this.GetCurrentWord(out nStart, out nLength);
                if (nLength == 0) throw new UserException(-1, "鍵盤イメージを挿入するコードの上に、入力カーソルを配置してください。");

                // The caret moves just after the word before the chord is checked, so the image
                // lands right after the chord text; on failure the caret stays there.
                this.SelectionStart = nStart + nLength;
                this.SelectionLength = 0;

                Chord chord = new Chord(strChord);
                if (!chord.IsChord)
                    throw new UserException(-2, "指定の文字列は、コードとして認識できません。" + Environment.NewLine + Environment.NewLine + strChord);

                // keyBoardImage.Create returning null means the chord could not be drawn.
                if ((keyBoardBitmap = keyBoardImage.Create(chord)) == null) throw new UserException(-3, "鍵盤イメージを作成できません。");

                // The bitmap goes through the clipboard, replacing what was there, and is pasted
                // as a Bitmap at the caret.
                Clipboard.SetDataObject(keyBoardBitmap);
                base.Paste(DataFormats.GetFormat(DataFormats.Bitmap));
            }
            catch (Exception ex)
            {
                m_strLastError = ex.Message;
                retVal = -1;
            }
            finally
            {
                if (keyBoardBitmap != null)
                {
                    keyBoardBitmap.Dispose();
                    keyBoardBitmap = null;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Inserts a keyboard image after every chord word in the selection, working on a scratch
        /// copy that is written back only when at least one image was inserted. Returns the number
        /// of images; strErrors stays null unless a chord failed or an exception occurred, and
        /// error positions count lines and columns inside the copied selection.
        /// </summary>
        public int InsertKeyBoardImagesInSelectedText(KeyBoardImage keyBoardImage, out string[] strErrors)
        {
            int nRetVal = 0;
            Bitmap bitmap = null;
            List<string> errorList = new List<string>();
            strErrors = null;

            try
            {
                if (this.TextLength == 0) throw new UserException(0);

                ((FormEx)this.FindForm()).OnMdiChildProgressChanged(new ProgressChangedEventArgs(m_TempRichTextBox.SelectionStart, m_TempRichTextBox.TextLength, "選択範囲のコードの鍵盤イメージを挿入しています..."));

                // テンポラリ ChordTextBox コントロールに、選択されたテキストをコピーする。
                m_TempRichTextBox.Rtf = this.SelectedRtf;

                // この処置は、リッチテキストボックスの SelectedRtf を介して文字列をコピーするときに、
                // 文字列の最後に " " を挿入しないと、最後の文字列を検索できないバグに対処するための処置です。
                bool fEqualsNewLine = this.SelectedText[this.SelectedText.Length - 1].Equals('\n');
                // Same trailing-space rule as SetChordFontInSelectedText, decided by whether the
                // selection ends in a newline.
                if (!(fEqualsNewLine)) m_TempRichTextBox.AppendText(" ");

                // 置換の開始位置をクリアする。
                m_TempRichTextBox.Select(0, 0);

                int nLength;
                while (m_TempRichTextBox.SelectionStart < m_TempRichTextBox.TextLength)
                {
                    nLength = this.SelectRightWord();
                    Chord chord = new Chord(m_TempRichTextBox.SelectedText);
                    // The word's start is kept for the error message, then the caret moves past
                    // the word so any image is pasted right after it.
                    int nSelectionStart = m_TempRichTextBox.SelectionStart;
                    m_TempRichTextBox.SelectionStart += (nLength > 0 ? nLength : 1);
                    m_TempRichTextBox.SelectionLength = 0;
                    // Words that are not chords are skipped without an error.
                    if (!(chord.IsChord)) continue;

                    if ((bitmap = keyBoardImage.Create(chord)) != null)
                    {
                        Clipboard.SetDataObject(bitmap);
                        // Pasting inserts one image character after the word; the next
                        // SelectRightWord call starts after it.
                        m_TempRichTextBox.Paste(DataFormats.GetFormat(DataFormats.Bitmap));
                        bitmap.Dispose();
                        bitmap = null;
                        nRetVal++;
                    }
                    else
                    {
                        int nLineNo, nColumn;
                        TextBoxInfo.GetCurrentPosition(m_TempRichTextBox, nSelectionStart, out nLineNo, out nColumn);
                        // Error positions are 1-based, taken from the scratch box at the word's
                        // start.
                        errorList.Add(string.Format("( {0} 行、{1} 列 ) ： {2} の鍵盤イメージの挿入に失敗しました。", nLineNo + 1, nColumn + 1, chord.ChordString));
                    }
                }

                if (nRetVal == 0) throw new UserException(0);

                int nTempStrLength = m_TempRichTextBox.TextLength - (fEqualsNewLine ? 0 : 1);
                if (!(fEqualsNewLine)) m_TempRichTextBox.Select(0, nTempStrLength);
                int nSaveSelectionStart = this.SelectionStart;
                this.SelectedRtf = (fEqualsNewLine ? m_TempRichTextBox.Rtf : m_TempRichTextBox.SelectedRtf);
                this.Select(nSaveSelectionStart, nTempStrLength);
            }
            catch (UserException)
            {
            }
            catch (Exception ex)
            {
                // An unexpected exception is reported through strErrors, not the return value, and
                // nothing is written back.
                errorList.Add("選択範囲のコードの鍵盤イメージを挿入中にエラーが発生しました。" + ex.Message);
            }
            finally
            {
                if (bitmap != null)
                {
                    bitmap.Dispose();
                    bitmap = null;
                }

                if (errorList.Count > 0) strErrors = errorList.ToArray();

                ((FormEx)this.FindForm()).OnMdiChildProgressChanged(new ProgressChangedEventArgs(0, 0, string.Empty));
            }

            return nRetVal;
        }

        /// <summary>
        /// Same as the selection variant for the whole document; after writing back, the old
        /// selection is applied by position and scrolled into view.
        /// </summary>
        public int InsertKeyBoardImagesOfAllChords(KeyBoardImage keyBoardImage, out string[] strErrors)
        {
            int nRetVal = 0;
            Bitmap bitmap = null;
            List<string> errorList = new List<string>();
            strErrors = null;

            try
            {
                if (this.TextLength == 0) throw new UserException(0);

                ((FormEx)this.FindForm()).OnMdiChildProgressChanged(new ProgressChangedEventArgs(m_TempRichTextBox.SelectionStart, m_TempRichTextBox.TextLength, "すべてのコードの鍵盤イメージを挿入しています..."));

                // テンポラリ ChordTextBox コントロールに、テキストをコピーする。
                m_TempRichTextBox.Rtf = this.Rtf;

                // この処置は、リッチテキストボックスの SelectedRtf を介して文字列をコピーするときに、
                // 文字列の最後に " " を挿入しないと、最後の文字列を検索できないバグに対処するための処置です。
                m_TempRichTextBox.AppendText(" ");

                // 置換の開始位置をクリアする。
                m_TempRichTextBox.Select(0, 0);

                int nLength;
                while (m_TempRichTextBox.SelectionStart < m_TempRichTextBox.TextLength)
                {
                    nLength = this.SelectRightWord();
                    Chord chord = new Chord(m_TempRichTextBox.SelectedText);
                    int nSelectionStart = m_TempRichTextBox.SelectionStart;
                    m_TempRichTextBox.SelectionStart += (nLength > 0 ? nLength : 1);
                    m_TempRichTextBox.SelectionLength = 0;
                    if (!(chord.IsChord)) continue;

                    if ((bitmap = keyBoardImage.Create(chord)) != null)
                    {
                        Clipboard.SetDataObject(bitmap);
                        m_TempRichTextBox.Paste(DataFormats.GetFormat(DataFormats.Bitmap));
                        bitmap.Dispose();
                        bitmap = null;
                        nRetVal++;
                    }
                    else
                    {
                        int nLineNo, nColumn;
                        TextBoxInfo.GetCurrentPosition(m_TempRichTextBox, nSelectionStart, out nLineNo, out nColumn);
                        errorList.Add(string.Format("( {0} 行、{1} 列 ) ： {2} の鍵盤イメージの挿入に失敗しました。", nLineNo + 1, nColumn + 1, chord.ChordString));
                    }
                }

                if (nRetVal == 0) throw new UserException(0);

                // Everything but the appended space is copied over the document.
                m_TempRichTextBox.Select(0, m_TempRichTextBox.TextLength - 1);

                int nSaveSelectionStart = this.SelectionStart;
                int nSaveSelectionLength = this.SelectionLength;

                this.SelectAll();
                this.SelectedRtf = m_TempRichTextBox.SelectedRtf;
                this.Select(nSaveSelectionStart, nSaveSelectionLength);

                this.ScrollToCaret();
            }
            catch (UserException)
            {
            }
            catch (Exception ex)
            {
                errorList.Add("すべてのコードの鍵盤イメージを挿入中にエラーが発生しました。" + ex.Message);
            }
            finally
            {
                if (bitmap != null)
                {
                    bitmap.Dispose();
                    bitmap = null;
                }

                if (errorList.Count > 0) strErrors = errorList.ToArray();

                ((FormEx)this.FindForm()).OnMdiChildProgressChanged(new ProgressChangedEventArgs(0, 0, string.Empty));
            }

            return nRetVal;
        }

        /// <summary>
        /// 選択範囲の鍵盤イメージを削除する
        /// </summary>
        public int DeleteKeyBoardImagesInSelectedText()
        {
            // Starts at 1 and keeps that value when nothing was selected or found, so only -1,
            // with LastError set, signals failure.
            int nRetVal = 1;
            int nDeleteCount = 0;

            try
            {
                if (this.TextLength == 0) throw new UserException(0);
                if (this.SelectedText.Length == 0) throw new UserException(0);

                ((FormEx)this.FindForm()).OnMdiChildProgressChanged(new ProgressChangedEventArgs(m_TempRichTextBox.SelectionStart, m_TempRichTextBox.TextLength, "選択範囲の鍵盤イメージを削除しています..."));

                // テンポラリ ChordTextBox コントロールに、選択されたテキストをコピーする。
                m_TempRichTextBox.Rtf = this.SelectedRtf;

                // この処置は、リッチテキストボックスの SelectedRtf を介して文字列をコピーするときに、
                // 文字列の最後に " " を挿入しないと、最後の文字列を検索できないバグに対処するための処置です。
                bool fEqualsNewLine = this.SelectedText[this.SelectedText.Length - 1].Equals('\n');
                if (!(fEqualsNewLine)) m_TempRichTextBox.AppendText(" ");

                int nTempStrLength;
                int nSaveSelectionStart;

                // Tests every character of the copy; an embedded object that
                // KeyBoardImage.IsKeyBoardImage recognises from its RTF is removed, and i steps
                // back so the character sliding into position i is tested next. With images at 3
                // and 4, deleting the first brings the second to 3, which is checked on the next
                // pass.
                for (int i = 0; i < m_TempRichTextBox.TextLength; i++)
                {
                    m_TempRichTextBox.Select(i, 1);

                    if (m_TempRichTextBox.SelectionType == RichTextBoxSelectionTypes.Object && KeyBoardImage.IsKeyBoardImage(m_TempRichTextBox.SelectedRtf))
                    {
                        m_TempRichTextBox.SelectedRtf = string.Empty;
                        nDeleteCount++;
                        i--;
                    }
                }

                // No images removed: the document is not rewritten.
                if (nDeleteCount == 0) throw new UserException(0);

                // Same write-back as the other selection edits, selecting the shortened text.
                nTempStrLength = m_TempRichTextBox.TextLength - (fEqualsNewLine ? 0 : 1);
                if (!(fEqualsNewLine)) m_TempRichTextBox.Select(0, nTempStrLength);
                nSaveSelectionStart = this.SelectionStart;
                this.SelectedRtf = (fEqualsNewLine ? m_TempRichTextBox.Rtf : m_TempRichTextBox.SelectedRtf);
                this.Select(nSaveSelectionStart, nTempStrLength);
            }
            catch (UserException)
            {
            }
            catch (Exception ex)
            {
                m_strLastError = ex.Message;
                nRetVal = -1;
            }
            finally
            {
                ((FormEx)this.FindForm()).OnMdiChildProgressChanged(new ProgressChangedEventArgs(0, 0, string.Empty));
            }

            return nRetVal;
        }

        /// <summary>
        /// Whole-document form of DeleteKeyBoardImagesInSelectedText, with the same return rule: 1
        /// unless an exception occurs.
        /// </summary>
        public int DeleteAllKeyBoardImages()
        {
            int nRetVal = 1;
            int nDeleteCount = 0;

            try
            {
                if (this.TextLength == 0) throw new UserException(0);

                ((FormEx)this.FindForm()).OnMdiChildProgressChanged(new ProgressChangedEventArgs(m_TempRichTextBox.SelectionStart, m_TempRichTextBox.TextLength, "すべての鍵盤イメージを削除しています..."));

                // テンポラリ ChordTextBox コントロールに、テキストをコピーする。
                m_TempRichTextBox.Rtf = this.Rtf;

                // この処置は、リッチテキストボックスの SelectedRtf を介して文字列をコピーするときに、
                // 文字列の最後に " " を挿入しないと、最後の文字列を検索できないバグに対処するための処置です。
                m_TempRichTextBox.AppendText(" ");

                // Same object scan as the selection variant, with the same step back after each
                // deletion.
                for (int i = 0; i < m_TempRichTextBox.TextLength; i++)
                {
                    m_TempRichTextBox.Select(i, 1);

                    if (m_TempRichTextBox.SelectionType == RichTextBoxSelectionTypes.Object && KeyBoardImage.IsKeyBoardImage(m_TempRichTextBox.SelectedRtf))
                    {
                        m_TempRichTextBox.SelectedRtf = string.Empty;
                        nDeleteCount++;
                        i--;
                    }
                }

                if (nDeleteCount == 0) throw new UserException(0);

                // Everything but the appended space replaces the document, then the old selection
                // is applied by position.
                m_TempRichTextBox.Select(0, m_TempRichTextBox.TextLength - 1);

                int nSaveSelectionStart = this.SelectionStart;
                int nSaveSelectionLength = this.SelectionLength;

                this.SelectAll();
                this.SelectedRtf = m_TempRichTextBox.SelectedRtf;
                this.Select(nSaveSelectionStart, nSaveSelectionLength);

                this.ScrollToCaret();
            }
            catch (UserException)
            {
            }
            catch (Exception ex)
            {
                m_strLastError = ex.Message;
                nRetVal = -1;
            }
            finally
            {
                ((FormEx)this.FindForm()).OnMdiChildProgressChanged(new ProgressChangedEventArgs(0, 0, string.Empty));
            }

            return nRetVal;
        }

        #endregion

        #region ビートイメージ

        public int InsertBeatImage(Bitmap beatBitmapResource, int nBeat)
        {
            int retVal = 1;

            try
            {
                // BeatImage.Create draws the image for nBeat from the given resource bitmap;
                // ConvertBeatImage2DeltaTime later recognises such images with
                // BeatImage.IsBeatImage and reads the beat count back.
                Bitmap beatBitmap = BeatImage.Create(beatBitmapResource, nBeat);
                if (beatBitmap == null) throw new UserException(-1, "罫線を作成できません。");

                // Inserted at the caret through the clipboard, replacing its contents.
                Clipboard.SetDataObject(beatBitmap);
                base.Paste(DataFormats.GetFormat(DataFormats.Bitmap));
            }
            catch (Exception ex)
            {
                m_strLastError = ex.Message;
                retVal = -1;
            }

            return retVal;
        }

        #endregion

        #region 演奏機能

        /// <summary>
        /// マルチメディアタイマーのインスタンスを初期化します。
        /// </summary>
        private void InitializeMultiMediaTimer()
        {
            m_MultiMediaTimer = new MultiMediaTimer();
        }

        /// <summary>
        /// 演奏するテキストデータのリストを初期化します。
        /// </summary>
        private void InitializePlayTextList()
        {
            m_PlayTextList = new List<PlayText>();
        }

        /// <summary>
        /// MIDI デバイスのインスタンスを取得および設定します。
        /// </summary>
        public MidiPlayEx MidiPlayEx { get { return m_MidiPlayEx; } set { m_MidiPlayEx = value; } }

        /// <summary>
        /// Playback counts as running exactly while the multimedia timer runs.
        /// </summary>
        public bool IsPlaying { get { return m_MultiMediaTimer.IsRunning; } }

        /// <summary>
        /// リッチテキストボックスに記述されているテキストを演奏します。
        /// </summary>
        /// <param name="timeBase"></param>
        /// <param name="middleC"></param>
        /// <param name="nTranspose"></param>
        /// <param name="nRange"></param>
        public int PlayText(TimeBase timeBase, MiddleC middleC, int nTranspose, int nRange)
        {
            // Returns 1 when playback starts, 0 when there is nothing to do, and the negative code
            // of the failed step otherwise, with LastError set and editing unlocked.
            int retVal = 1;

            try
            {
                // 選択開始位置と選択文字数を演奏開始時点の状態に保持する。
                m_nSelectionStartOnPlayStart = this.SelectionStart;
                // The selection is saved before the early exits so Stop and the end of playback
                // can always restore it.
                m_nSelectionLengthOnPlayStart = this.SelectionLength;

                if (this.TextLength == 0) throw new UserException(0);
                // A second PlayText while the timer runs does nothing.
                if (m_MultiMediaTimer.IsRunning) throw new UserException(0);
                // SkipCommentLine moves this control's caret out of a trailing comment; 0 means
                // only a comment remained up to the end of the text.
                if (this.SkipCommentLine(false) == 0) throw new UserException(0);

                // テンポラリ ChordTextBox コントロールに演奏用文字列をコピーする。
                m_TempRichTextBox.Rtf = this.Rtf;

                // テンポラリ ChordTextBox コントロールにあるビートイメージをデルタタイム値に置き換えます。
                this.ConvertBeatImage2DeltaTime((int)timeBase);

                // The scratch caret starts at the playback position, already shifted for any beat
                // images converted before it.
                m_TempRichTextBox.SelectionStart = m_nTempSelectionStartOnPlayStart;
                m_TempRichTextBox.SelectionLength = 0;

                // TextMidi's parameters are reset and then set in the order below; each failing
                // step raises its own code with TextMidi's message.
                m_TextMidi.InitializeParams();

                string strErrorMsg;

                // 四分音符の分解能を設定する。
                if (m_TextMidi.SetTimeBase((ushort)timeBase, out strErrorMsg) < 0) throw new UserException(-1, strErrorMsg);

                // ミドルＣの高さを設定する。
                if (m_TextMidi.SetMiddleC(middleC, out strErrorMsg) < 0) throw new UserException(-2, strErrorMsg);
                if (m_TextMidi.SetKey(out strErrorMsg) < 0) throw new UserException(-3, strErrorMsg);

                // The current track comes from TextMidi; a track command at the start position can
                // still switch it inside CreatePlayTextList, where only that method's parameter
                // changes.
                int nCurrentTrackNo;

                // カレントトラック番号を取得する。
                if (m_TextMidi.GetCurrentTrackNo(out nCurrentTrackNo, out strErrorMsg) < 0) throw new UserException(-4, strErrorMsg);

                // テンポを設定する。
                if (m_TextMidi.SetTempo(nCurrentTrackNo, out m_dwTempo, out strErrorMsg) < 0) throw new UserException(-5, strErrorMsg);

                // オクターブとベロシティを設定する。
                if (m_TextMidi.SetOctaveAndVelocity(nCurrentTrackNo, out strErrorMsg) < 0) throw new UserException(-6, strErrorMsg);

                // コードトラック用のベロシティを設定する。
                if (nCurrentTrackNo == Tracks.ChordTrackNo)
                {
                    // Only the chord track gets this extra velocity setting.
                    if (m_TextMidi.SetVelocity(nCurrentTrackNo, out strErrorMsg) < 0)
                        throw new UserException(-7, strErrorMsg);
                }

                // MIDI デバイスのオープン処理を行います。
                if (m_MidiPlayEx.OpenMidiPlay() < 0) throw new UserException(-8, "MIDI 出力デバイスをオープンすることができません。");

                // トーン # を設定する。
                if (m_TextMidi.SetToneNoEx(nCurrentTrackNo, m_MidiPlayEx.MidiPlay, out strErrorMsg) < 0) throw new UserException(-9, strErrorMsg);

                // The play list is built after the device is open and the tones are set;
                // MidiPlayEx must be assigned beforehand, otherwise the null access ends in the
                // general catch with -1.
                if (this.CreatePlayTextList(nCurrentTrackNo, nTranspose, nRange, out strErrorMsg) < 0) throw new UserException(-10, strErrorMsg);

                // まず、マルチメディアタイマの最小分解能を取得する
                uint dwPeriod;
                // The timer runs at its smallest period, which SetTimerPeriodCount uses to turn
                // step times into callback counts.
                if (m_MultiMediaTimer.GetMinimumPeriod(out dwPeriod) < 0) throw new UserException(-11, "再生を開始することができません。");

                // Editing is locked before the timer starts so the text cannot change during
                // playback; every negative result below unlocks it again.
                this.ReadOnly = true;
                // A count of 0 makes the first timer callback play the first item at once.
                m_nTimerPeriodCount = 0;

                // From here on TimerProc is called once per timer period.
                if (m_MultiMediaTimer.Start(dwPeriod, this.TimerProc) < 0) throw new UserException(-12, "再生を開始することができません。");
            }
            catch (UserException uex)
            {
                // Code 0 exits leave LastError and ReadOnly as they were.
                if ((retVal = uex.Code) < 0)
                {
                    m_strLastError = uex.Message;
                    this.ReadOnly = false;
                }
            }
            catch (Exception ex)
            {
                retVal = -1;
                m_strLastError = "再生エラーが発生しました。" + ex.Message;
                this.ReadOnly = false;
            }

            return retVal;
        }

        /// <summary>
        /// テンポラリ RichTextBox にあるビートイメージから拍数を取り出し、
        /// デルタタイム値の文字列に置き換えます。
        /// </summary>
        /// <param name="nTimeBase"></param>
        /// <returns></returns>
        private int ConvertBeatImage2DeltaTime(int nTimeBase)
        {
            // Returns how many beat images were replaced, or -1 on an exception.
            int retVal = 0;
            // Starts from this control's caret; the loop below shifts it for each replacement that
            // lies before it.
            m_nTempSelectionStartOnPlayStart = this.SelectionStart;

            try
            {
                if (m_TempRichTextBox.TextLength == 0) throw new UserException(0);

                // TextLength is read again on each pass because every replacement makes the copy
                // longer.
                for (int i = 0; i < m_TempRichTextBox.TextLength; i++)
                {
                    m_TempRichTextBox.Select(i, 1);

                    int nBeat;
                    if (m_TempRichTextBox.SelectionType == RichTextBoxSelectionTypes.Object && BeatImage.IsBeatImage(m_TempRichTextBox.SelectedRtf, out nBeat))
                    {
                        // 演奏データの構文解析で前後の文字と連結されないよう、
                        // デルタタイム値の前後にスペースを挿入する。
                        string strDeltaTime = string.Format(" {0} ", nTimeBase * nBeat);
                        // One image character becomes the spaced tick count, time base × beats:
                        // with 480 and 4 beats it is " 1920 ", six characters, so everything after
                        // it moves 5 places.
                        m_TempRichTextBox.SelectedText = strDeltaTime;
                        // An image before the start position pushes the start right by the
                        // inserted length minus the one removed character.
                        if (i < m_nTempSelectionStartOnPlayStart) m_nTempSelectionStartOnPlayStart += strDeltaTime.Length - 1;
                        retVal++;
                    }
                }
            }
            catch (Exception)
            {
                retVal = -1;
            }

            return retVal;
        }

        /// <summary>
        /// リッチテキストボックスに記述されている情報をもとに、
        /// 音楽再生機能用のテキストデータのリストを作成します。
        /// </summary>
        /// <param name="nCurrentTrackNo">現在のトラック番号</param>
        /// <param name="nTranspose">トランスポーズ値</param>
        /// <param name="nRange">音域</param>
        /// <param name="strErrorMsg">失敗した場合にエラーメッセージを格納する変数。</param>
        private int CreatePlayTextList(int nCurrentTrackNo, int nTranspose, int nRange, out string strErrorMsg)
        {
            // Returns 1 on success or a negative code with strErrorMsg describing the error and
            // its line and column; on failure this control selects the offending range.
            int retVal = 1;

            strErrorMsg = string.Empty;

            try
            {
                // firstPlayText is passed by reference to every AnalyzePlayText call and is
                // handled after the loop as a possible pending item.
                PlayText firstPlayText = new EmptyPlayText();

                m_PlayTextList.Clear();
                m_nPlayTextIndex = 0;

                // Tracks notes that are still sounding so note-off items can be inserted when
                // their gate time runs out.
                PlayingNoteTextList playingNoteTextList = new PlayingNoteTextList();

                int nBlankCount;

                int nLoopCount = 0;

                // Playback begins at the start of the word under the scratch caret, not in the
                // middle of it.
                this.SelectCurrentWordStart(true);

                // Each pass takes one token; the loop ends when no token remains or the caret
                // reaches the end of the copy.
                while (this.SelectRightWordEx(true, out nBlankCount) > 0 && m_TempRichTextBox.SelectionStart < m_TempRichTextBox.TextLength)
                {
                    nLoopCount++;

                    int nTargetTrackNo;
                    // A negative result is a malformed track command; a positive one names the
                    // track in nTargetTrackNo.
                    int nTrackCommandResult = Tracks.IsTrackCommand(m_TempRichTextBox.SelectedText, out nTargetTrackNo, out strErrorMsg);

                    if (nTrackCommandResult < 0) throw new UserException(-1, strErrorMsg);

                    if (nTrackCommandResult > 0)
                    {
                        if (nTargetTrackNo != nCurrentTrackNo)
                        {
                            // Only the very first token, with no blank or comment before it, may
                            // switch the track; a command for another track anywhere else ends the
                            // list, so playback stops where that track's section begins.
                            if (nLoopCount == 1 && nBlankCount == 0)
                                // 演奏開始位置がトラックコマンドの場合は、そのトラックから演奏する。
                                nCurrentTrackNo = nTargetTrackNo;
                            else
                                break;
                        }
                    }

                    PlayText playTextData;
                    // TextMidi analyses the selected token in the scratch box and returns one play
                    // item, or an EmptyPlayText when the token produced nothing to play yet.
                    if (m_TextMidi.AnalyzePlayText(m_TempRichTextBox, this.Handle, nCurrentTrackNo, nTranspose, nRange, ref firstPlayText, out playTextData, out strErrorMsg) < 0)
                        throw new UserException(-1, strErrorMsg);

                    if (!(playTextData is EmptyPlayText))
                    {
                        if (!(playTextData.Completed))
                        {
                            // The incomplete item's own range is selected so the catch reports and
                            // shows that exact place.
                            m_TempRichTextBox.SelectionStart = playTextData.SelectionStart;
                            m_TempRichTextBox.SelectionLength = playTextData.SelectionLength;
                            throw new UserException(-1, "コマンドの記述が不正です。" + playTextData.CreateErrorMessage());
                        }

                        // テキストデータ格納リストが空ではない場合は、
                        // 直前のテキストデータのタイム値を更新して、ノートオフを格納します。
                        if (m_PlayTextList.Count > 0)
                        {
                            // Before appending, the previous item's step time goes to
                            // ReduceGateTime, which returns the notes whose gate ends within it;
                            // the previous item's step grows by the first such note's gate time
                            // and a note-off item is appended for each returned note.
                            int nStepTime = m_PlayTextList[m_PlayTextList.Count - 1].StepTime;
                            //マイナスの時間値が戻ってきた場合にはこのスコープ以下はスルー
                            //マイナスの戻り値をdwParam2に格納すると、
                            //COMP_DATAが通過されてウィンドウプロシージャが起動されるので不都合がある。
                            PlayNoteOnText[] playNoteOnText = playingNoteTextList.ReduceGateTime(nStepTime);
                            if (playNoteOnText.Length > 0)
                            {
                                m_PlayTextList[m_PlayTextList.Count - 1].StepTime += playNoteOnText[0].GateTime;
                            }

                            for (int i = 0; i < playNoteOnText.Length; i++)
                            {
                                m_PlayTextList.Add(new PlayNoteOffText(playNoteOnText[i]));
                            }
                        }

                        m_PlayTextList.Add(playTextData);

                        // The new item joins the sounding-note list; a negative result means more
                        // notes at once than MaxLength allows.
                        if (playingNoteTextList.Add(playTextData) < 0)
                            throw new UserException(-1, string.Format("同時発音数が多過ぎます。同時に発音可能なノート数は {0} 音です。", playingNoteTextList.MaxLength));
                    }

                    // 演奏するノートテキストデータ数が１０２４を超えた場合は、
                    // 無限ループする不正なスクリプトが実行されたとみなして、一定数で演奏することとし、
                    // 演奏テキストを格納するリスト。
                    if (m_PlayTextList.Count >= 1024) break;
                    //再生リストに格納したら次へ移行する
                    m_TempRichTextBox.SelectionStart += m_TempRichTextBox.SelectionLength;
                }

                // A pending note wrapper is unwrapped to its play item before the final checks.
                if (firstPlayText is NoteText)
                    firstPlayText = ((NoteText)firstPlayText).PlayText;

                // The pending item gets the same validation and note-off scheduling as items in
                // the loop, but only while the list holds fewer than 1024 items.
                if (!(firstPlayText is EmptyPlayText))
                {
                    if (!(firstPlayText.Completed))
                    {
                        m_TempRichTextBox.SelectionStart = firstPlayText.SelectionStart;
                        m_TempRichTextBox.SelectionLength = firstPlayText.SelectionLength;
                        throw new UserException(-1, "コマンドの記述が不正です。" + firstPlayText.CreateErrorMessage());
                    }

                    // 再生リストの数が1024件に達しない場合にのみ処理
                    if (m_PlayTextList.Count < 1024)
                    {
                        int nStepTime;
                        PlayNoteOnText[] playNoteOnText;
                        if (m_PlayTextList.Count > 0)
                        {
                            nStepTime = m_PlayTextList[m_PlayTextList.Count - 1].StepTime;
                            //マイナスの時間値が戻ってきた場合にはこのスコープ以下はスルー
                            //マイナスの戻り値をdwParam2に格納すると、
                            //COMP_DATAが通過されてウィンドウプロシージャが起動されるので不都合がある。
                            playNoteOnText = playingNoteTextList.ReduceGateTime(nStepTime);
                            if (playNoteOnText.Length > 0)
                            {
                                m_PlayTextList[m_PlayTextList.Count - 1].StepTime += playNoteOnText[0].GateTime;
                            }

                            for (int i = 0; i < playNoteOnText.Length; i++)
                            {
                                m_PlayTextList.Add(new PlayNoteOffText(playNoteOnText[i]));
                            }
                        }

                        m_PlayTextList.Add(firstPlayText);

                        if (playingNoteTextList.Add(firstPlayText) < 0)
                            throw new UserException(-1, string.Format("同時発音数が多過ぎます。同時に発音可能なノート数は {0} 音です。", playingNoteTextList.MaxLength));

                        // After the last item every note still sounding is ended: the out step
                        // time goes to the last item and a note-off is appended for each returned
                        // note, so the list ends with all notes off.
                        playNoteOnText = playingNoteTextList.ReduceGateTime(out nStepTime);
                        if (playNoteOnText.Length > 0)
                        {
                            m_PlayTextList[m_PlayTextList.Count - 1].StepTime = nStepTime;
                        }

                        for (int i = 0; i < playNoteOnText.Length; i++)
                        {
                            m_PlayTextList.Add(new PlayNoteOffText(playNoteOnText[i]));
                        }
                    }
                }
            }
            catch (UserException ex)
            {
                retVal = ex.Code;
                // The scratch selection is copied to this control so the user sees where parsing
                // stopped.
                this.SelectionStart = m_TempRichTextBox.SelectionStart;
                this.SelectionLength = m_TempRichTextBox.SelectionLength;
                int nLineNo = m_TempRichTextBox.GetLineFromCharIndex(m_TempRichTextBox.SelectionStart);
                int nColumn = m_TempRichTextBox.SelectionStart - m_TempRichTextBox.GetFirstCharIndexOfCurrentLine();
                string strLine = m_TempRichTextBox.Lines[nLineNo];
                int nPos = strLine.IndexOf("//");
                string strText = nPos >= 0 ? strLine.Remove(nPos) : strLine;
                strText = strText.Trim(new char[] { ' ', '　', '\t' });
                string strCurrentLine = string.Format("{0} 行、{1} 列： \"{2}\"", nLineNo + 1, nColumn + 1, strText);
                strErrorMsg = ex.Message + Environment.NewLine + strCurrentLine;
            }
            catch (Exception ex)
            {
                // Unexpected exceptions get the same position report behind a generic prefix, with
                // code -1.
                retVal = -1;
                this.SelectionStart = m_TempRichTextBox.SelectionStart;
                this.SelectionLength = m_TempRichTextBox.SelectionLength;
                int nLineNo = m_TempRichTextBox.GetLineFromCharIndex(m_TempRichTextBox.SelectionStart);
                int nColumn = m_TempRichTextBox.SelectionStart - m_TempRichTextBox.GetFirstCharIndexOfCurrentLine();
                string strLine = m_TempRichTextBox.Lines[nLineNo];
                int nPos = strLine.IndexOf("//");
                string strText = nPos >= 0 ? strLine.Remove(nPos) : strLine;
                strText = strText.Trim(new char[] { ' ', '　', '\t' });
                string strCurrentLine = string.Format("{0} 行、{1} 列： \"{2}\"", nLineNo + 1, nColumn + 1, strText);
                strErrorMsg = "音楽データを解析中にエラーが発生しました。" + ex.Message + Environment.NewLine + strCurrentLine;
            }

            return retVal;
        }

        /// <summary>
        /// 演奏テキストデータリストから
        /// タイマークラスのカウント数を計算して格納する。
        /// </summary>
        /// <param name="dwPeriod"></param>
        /// <param name="nStepTime"></param>
        private int SetTimerPeriodCount(uint dwPeriod, int nStepTime) { return m_nTimerPeriodCount = (int)((long)(m_dwTempo / 1000) * nStepTime / (long)m_TextMidi.TimeBase / (long)dwPeriod); }

        /// <summary>
        /// 演奏テキストデータリストから
        /// タイマークラスのカウント数を計算して格納するメソッドをオーバーロードしたメソッドです。
        /// </summary>
        /// <param name="nStepTime"></param>
        /// <returns></returns>
        private int SetTimerPeriodCount(int nStepTime) { return this.SetTimerPeriodCount(m_MultiMediaTimer.Period, nStepTime); }

        /// <summary>
        /// 文字列入力モード属性を、引数に指定した値で設定します。
        /// </summary>
        /// <param name="fReadOnly">文字列入力モード属性を設定します。</param>
        public void SetReadOnly(bool fReadOnly)
        {
            // Callable from any thread: when InvokeRequired it calls itself on the UI thread
            // through Invoke and throws only to skip the direct assignment; all exceptions are
            // swallowed.
            try
            {
                // マルチスレッド上で起動した場合は、本処理を同期処理で実行する。
                if (this.InvokeRequired)
                {
                    SetReadOnlyDelegate readOnlyDelegate = new SetReadOnlyDelegate(SetReadOnly);
                    this.Invoke(readOnlyDelegate, new object[1] { fReadOnly });
                    throw new UserException(-1);
                }

                this.ReadOnly = fReadOnly;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Matches SetReadOnly so Invoke can call it on the UI thread.
        /// </summary>
        private delegate void SetReadOnlyDelegate(bool fReadOnly);

        public void ClearSelection()
        {
            try
            {
                if (this.InvokeRequired)
                {
                    // Same marshalling pattern as SetReadOnly, clearing the selection on the UI
                    // thread.
                    this.Invoke(new ClearSelectionDelegate(this.ClearSelection));
                    throw new UserException(-1);
                }

                this.SelectionLength = 0;

            }
            catch (Exception)
            {
            }
        }

        private delegate void ClearSelectionDelegate();

        public void ResetSelectionOnPlayStart()
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new ResetSelectionOnPlayStartDelegate(ResetSelectionOnPlayStart));
                    throw new UserException(-1);
                }

                // Restores the selection saved at the start of PlayText.
                this.SelectionStart = m_nSelectionStartOnPlayStart;
                this.SelectionLength = m_nSelectionLengthOnPlayStart;

            }
            catch (Exception)
            {
            }
        }

        private delegate void ResetSelectionOnPlayStartDelegate();

        /// <summary>
        /// リッチテキストボックスに記述されているテキストをタイマ割込みで演奏します。
        /// </summary>
        /// <param name="uId">タイマーのイベント ID。</param>
        /// <param name="uMsg">Reserve。</param>
        /// <param name="dwUser">ユーザーのコールバックのインスタンスデータ。</param>
        /// <param name="dwParam1">Reserve。</param>
        /// <param name="dwParam2">Reserve。</param>
        private void TimerProc(uint uId, uint uMsg, uint dwUser, uint dwParam1, uint dwParam2)
        {
            // Runs once per timer period. m_nTimerPeriodCount counts the callbacks left before the
            // next item; when it reaches zero the next item plays, or playback ends after the last
            // one. Errors stop the timer, reset the MIDI device, report through ErrMsg and unlock
            // editing.
            try
            {
                if (--m_nTimerPeriodCount <= 0)
                {
                    if (m_nPlayTextIndex >= m_PlayTextList.Count)
                    {
                        // End of list: stop, silence the device with Reset, put back the start
                        // selection and unlock; the last two marshal to the UI thread when needed.
                        m_MultiMediaTimer.Stop();
                        m_MidiPlayEx.MidiPlay.Reset();

                        this.ResetSelectionOnPlayStart();
                        this.SetReadOnly(false);
                    }
                    else
                    {
                        // The item's text range is announced before it sounds, then Play returns
                        // the step time until the next item.
                        m_PlayTextList[m_nPlayTextIndex].PostSelectTextMessage();
                        int nStepTime = m_PlayTextList[m_nPlayTextIndex].Play(m_MidiPlayEx);
                        if (nStepTime >= 0)
                        {
                            if (m_PlayTextList[m_nPlayTextIndex] is TempoPlayText)
                            {
                                // A tempo item updates m_dwTempo before the wait is computed, so
                                // its new tempo already applies to the step that follows it.
                                m_dwTempo = ((TempoPlayText)m_PlayTextList[m_nPlayTextIndex]).Tempo;
                            }
                            // Count = (tempo / 1000) × step / time base / period, in integer
                            // arithmetic: tempo 500000, step 480, time base 480 and period 1 give
                            // 500 callbacks. A step of 0 gives 0, and the next callback,
                            // decrementing to -1, plays the following item at once.
                            this.SetTimerPeriodCount(nStepTime);
                            m_nPlayTextIndex++;
                        }
                        else
                        {
                            throw new UserException(-1, "テキストを再生中にエラーが発生しました。");
                        }
                    }
                }
            }
            catch (UserException ex)
            {
                // The error is shown through ErrMsg, which marshals to the UI thread, after the
                // timer and the device have been stopped.
                m_MultiMediaTimer.Stop();
                m_MidiPlayEx.MidiPlay.Reset();

                this.ErrMsg(ex.Message);
                this.SetReadOnly(false);
            }
            catch (Exception ex)
            {
                m_MultiMediaTimer.Stop();
                m_MidiPlayEx.MidiPlay.Reset();

                this.ErrMsg("テキストを再生中にエラーが発生しました。" + Environment.NewLine + ex.Message);
                this.SetReadOnly(false);
            }
        }

        /// <summary>
        /// 入力カーソルのある単語から 13 和音以下の
        /// コード単音を解析し、ボイシングを決定して再生します。
        /// </summary>
        /// <param name="chordPlay"></param>
        /// <param name="fArpeggio"></param>
        /// <returns></returns>
        public int PlayChord(ChordPlay2 chordPlay, bool fArpeggio)
        {
            // Plays the chord under the caret with chordPlay, or, when a single embedded keyboard
            // image is selected, the chord stored in that image's data. Returns 1, or -1 with
            // LastError set.
            int retVal = 1;

            try
            {
                int nStart;
                int nLength;
                string strChord = this.GetCurrentWord(out nStart, out nLength);
                if (nLength == 0) throw new UserException(-1, "再生するコードの上に、入力カーソルを配置してください。");

                string strSelectedRtf = this.SelectedRtf;
                // Line breaks inside the RTF hex data are removed so the keyword search and the
                // fixed two-digit steps below run over one continuous hex string.
                strSelectedRtf = strSelectedRtf.Replace("\r\n", string.Empty);
                // The keyword is the lowercase hex text of the ASCII codes of C, H, O, R and D, as
                // it appears inside the image data.
                string strKeyWord = string.Format("{0:x}{1:x}{2:x}{3:x}{4:x}", (byte)'C', (byte)'H', (byte)'O', (byte)'R', (byte)'D');
                int nKeyWordPos = strSelectedRtf.IndexOf(strKeyWord);

                // Only a one-character selection whose RTF contains the keyword is read as an
                // image; anything else is parsed as chord text.
                if (this.SelectionLength == 1 && nKeyWordPos >= 0)
                {
                    nKeyWordPos += strKeyWord.Length;

                    // The byte right after the keyword is skipped here (TransposeKeyBoardImage
                    // reads it as the image kind); each later value is two hex digits.
                    nKeyWordPos += 2;
                    byte bFlag = Convert.ToByte(Convert.ToInt32(strSelectedRtf.Substring(nKeyWordPos, 2), 16));

                    // Bit 0x10 of the flag byte says a bass note is present and the low four bits
                    // give it: 0x13 means bass 3, while 0x05 means no bass and nBase -1.
                    bool fBase = (bFlag & (byte)0x10) == (byte)0x10;
                    int nBase = fBase ? (bFlag & (byte)0x0F) : -1;

                    nKeyWordPos += 2;
                    int nRoot = Convert.ToByte(Convert.ToInt32(strSelectedRtf.Substring(nKeyWordPos, 2), 16));

                    nKeyWordPos += 2;
                    int nSecond = Convert.ToByte(Convert.ToInt32(strSelectedRtf.Substring(nKeyWordPos, 2), 16));

                    nKeyWordPos += 2;
                    int nThird = Convert.ToByte(Convert.ToInt32(strSelectedRtf.Substring(nKeyWordPos, 2), 16));

                    nKeyWordPos += 2;
                    int nFourth = Convert.ToByte(Convert.ToInt32(strSelectedRtf.Substring(nKeyWordPos, 2), 16));

                    nKeyWordPos += 2;
                    int nFifth = Convert.ToByte(Convert.ToInt32(strSelectedRtf.Substring(nKeyWordPos, 2), 16));

                    nKeyWordPos += 2;
                    int nSixth = Convert.ToByte(Convert.ToInt32(strSelectedRtf.Substring(nKeyWordPos, 2), 16));

                    nKeyWordPos += 2;
                    int nSeventh = Convert.ToByte(Convert.ToInt32(strSelectedRtf.Substring(nKeyWordPos, 2), 16));

                    nKeyWordPos += 2;
                    int nNinth = Convert.ToByte(Convert.ToInt32(strSelectedRtf.Substring(nKeyWordPos, 2), 16));

                    nKeyWordPos += 2;
                    int nEleventh = Convert.ToByte(Convert.ToInt32(strSelectedRtf.Substring(nKeyWordPos, 2), 16));

                    nKeyWordPos += 2;
                    int nThirteenth = Convert.ToByte(Convert.ToInt32(strSelectedRtf.Substring(nKeyWordPos, 2), 16));

                    if (chordPlay.Play(nBase, fBase, nRoot, nSecond, nThird, nFourth, nFifth, nSixth, nSeventh, nNinth, nEleventh, nThirteenth, fArpeggio) < 0)
                        throw new UserException(-2, "コードを再生することができません。");
                }
                else
                {
                    // Text path: the word is parsed as a Chord and its parts are passed in the
                    // same order as on the image path.
                    Chord chord = new Chord(strChord);
                    if (!chord.IsChord)
                        throw new UserException(-3, "指定の文字列は、コードとして認識できません。" + Environment.NewLine + Environment.NewLine + strChord);

                    if (chordPlay.Play(chord.Base, chord.IsBase, chord.Root, chord.Second, chord.Third, chord.Fourth, chord.Fifth, chord.Sixth, chord.Seventh, chord.Ninth, chord.Eleventh, chord.Thirteenth, fArpeggio) < 0)
                        throw new UserException(-3, "コードを再生することができません。");
                }
            }
            catch (Exception ex)
            {
                m_strLastError = ex.Message;
                retVal = -1;
            }

            return retVal;
        }

        /// <summary>
        /// 演奏処理を途中で停止します。
        /// </summary>
        public void Stop()
        {
            try
            {
                // The running state is read before stopping so the device is reset only when
                // something was playing; the timer is stopped in every case.
                bool fIsRunning = m_MultiMediaTimer.IsRunning;
                m_MultiMediaTimer.Stop();
                // Without a device there is nothing to reset, but the finally block still runs.
                if (m_MidiPlayEx == null) throw new UserException(0);
                if (!fIsRunning) throw new UserException(0); // 演奏が停止している状態で取消ボタンをクリックしても演奏が中止されないことがあるので。
                m_MidiPlayEx.MidiPlay.Reset();
            }
            catch (Exception)
            {
            }
            finally
            {
                // 不正な終了の場合でも解除します。
                this.ReadOnly = false;
                // Whatever happened, editing is unlocked and the selection saved by PlayText is
                // restored; before any playback this is the start of the text.
                this.SelectionStart = m_nSelectionStartOnPlayStart;
                this.SelectionLength = m_nSelectionLengthOnPlayStart;
            }
        }

        #endregion

        #region 印刷

        /// <summary>
        /// テキストボックスの内容を印刷する
        /// </summary>
        /// <param name="charFrom">印刷開始文字位置</param>
        /// <param name="charTo">印刷終了文字位置</param>
        /// <param name="e">印刷用データ</param>
        /// <param name="fRender">デバイスコンテキスト環境に出力する場合は true、それ以外は false。</param>
        /// <returns>印刷された最後の文字の位置 + 1</returns>
        public int PrintPage(int charFrom, int charTo, PrintPageEventArgs e, bool fRender)
        {
            //Printer Width
            RECT margins;
            // PrintPageEventArgs bounds are in hundredths of an inch and EM_FORMATRANGE takes
            // twips, 1440 per inch, so each value is multiplied by anInch, 14.4: a margin of 100
            // (one inch) becomes 1440.
            margins.Top = (int)(e.MarginBounds.Top * anInch);
            margins.Bottom = (int)(e.MarginBounds.Bottom * anInch);
            margins.Left = (int)(e.MarginBounds.Left * anInch);
            margins.Right = (int)(e.MarginBounds.Right * anInch);

            //Printer Height
            RECT pageBounds;
            pageBounds.Top = (int)(e.PageBounds.Top * anInch);
            pageBounds.Bottom = (int)(e.PageBounds.Bottom * anInch);
            pageBounds.Left = (int)(e.PageBounds.Left * anInch);
            pageBounds.Right = (int)(e.PageBounds.Right * anInch);


            // The printer device context is borrowed from the Graphics and is released only after
            // the message below, before the Graphics is used again.
            IntPtr hdc = e.Graphics.GetHdc();

            FORMATRANGE fmtRange;
            // Formats characters charFrom through charTo on the printer device, inside the margin
            // rectangle of the page.
            fmtRange.chrg.cpMax = charTo;
            fmtRange.chrg.cpMin = charFrom;
            fmtRange.hdc = hdc;
            fmtRange.hdcTarget = hdc;
            fmtRange.rc = margins;
            fmtRange.rcPage = pageBounds;


            // wParam 1 draws the page and 0 only measures it, so a caller can count pages without
            // printing.
            IntPtr renderFrom = System.IntPtr.Zero;

            //TRUEならば実際に印刷、FALSEならば印刷テスト
            renderFrom = new IntPtr(fRender ? 1 : 0);

            IntPtr ptrWP = System.IntPtr.Zero;
            int nRes;
            // The struct is copied to unmanaged memory for the message and freed right after it
            // returns.
            ptrWP = Marshal.AllocCoTaskMem(Marshal.SizeOf(fmtRange));
            Marshal.StructureToPtr(fmtRange, ptrWP, false);

            // The result is the index of the first character that did not fit, which can be passed
            // as charFrom for the next page until charTo is reached.
            nRes = User32Api.SendMessage(this.Handle, NativeMethodsMsg.EM_FORMATRANGE, renderFrom, ptrWP).ToInt32();

            Marshal.FreeCoTaskMem(ptrWP);

            e.Graphics.ReleaseHdc(hdc);

            return nRes;
        }
        #endregion

        #region テキストの移調

        /// <summary>
        /// Works on the scratch copy that Transpose prepares: walks it word by word, replaces each
        /// chord that Chord.Transpose accepts with its new text, and adds a line and column message
        /// for each chord it could not transpose. Returns the number of replaced chords.
        /// </summary>
        private int TransposeChords(int nTranspose, AccidentalMark accidentalMark, NotationOfFlat notationOfFlat, ref List<string> errorList)
        {
            int retVal = 0;

            try
            {
                if (this.TextLength == 0) throw new UserException(0);

                ((FormEx)this.FindForm()).OnMdiChildProgressChanged(new ProgressChangedEventArgs(m_TempRichTextBox.SelectionStart, m_TempRichTextBox.TextLength, "コードを移調しています..."));

                // Starts at the beginning of the copy wherever the scratch caret was.
                m_TempRichTextBox.Select(0, 0);
                while (m_TempRichTextBox.SelectionStart < m_TempRichTextBox.TextLength)
                {
                    int nLength = this.SelectRightWord();

                    if (nLength == 0)
                    {
                        // A blank or the end gives length 0: step one character.
                        m_TempRichTextBox.SelectionStart++;
                    }
                    else
                    {
                        Chord chord = new Chord(m_TempRichTextBox.SelectedText);

                        if (!chord.IsChord)
                        {
                            m_TempRichTextBox.SelectionStart += nLength;
                        }
                        else
                        {
                            if (chord.Transpose(nTranspose, accidentalMark, notationOfFlat) > 0)
                            {
                                int nSaveSelectionStart = m_TempRichTextBox.SelectionStart;
                                // The new chord text can be longer or shorter than the old one;
                                // the caret is set past the new text with ChordStringLength, so
                                // the following words are still found.
                                m_TempRichTextBox.SelectedText = chord.ChordString;
                                m_TempRichTextBox.SelectionStart = nSaveSelectionStart + chord.ChordStringLength;
                                retVal += 1;
                            }
                            else
                            {
                                int nLineNo, nColumn;
                                // The position is taken from the scratch caret at the word's start
                                // and shown 1-based.
                                TextBoxInfo.GetCurrentPosition(m_TempRichTextBox, out nLineNo, out nColumn);
                                errorList.Add(string.Format("( {0} 行、{1} 列 ) ： {2} のコードの移調に失敗しました。", nLineNo + 1, nColumn + 1, chord.ChordString));
                                m_TempRichTextBox.SelectionStart += nLength;
                            }
                        }

                        m_TempRichTextBox.SelectionLength = 0;
                    }
                }
            }
            catch (UserException)
            {
            }
            catch (Exception ex)
            {
                errorList.Add("コードの移調処理を実行中にエラーが発生しました。" + ex.Message);
            }
            finally
            {
                ((FormEx)this.FindForm()).OnMdiChildProgressChanged(new ProgressChangedEventArgs(0, 0, string.Empty));
            }

            return retVal;
        }

        /// <summary>
        /// Rebuilds one keyboard image from the data in its RTF, moved by nTranspose. Returns 1
        /// with the new bitmap in transposedKeyBoardImageBmp for the caller to use and dispose, 0
        /// when the RTF has no keyword, and -1 on failure; any bitmap already in the ref argument
        /// is disposed first.
        /// </summary>
        private int TransposeKeyBoardImage(string strSelectedRtf, int nTranspose, KeyBoardImage keyBoardImageForMarkColorInfo, ref Bitmap transposedKeyBoardImageBmp)
        {
            int retVal = 1;
            KeyBoardImage keyBoardImage = null;

            try
            {
                if (transposedKeyBoardImageBmp != null)
                {
                    transposedKeyBoardImageBmp.Dispose();
                    transposedKeyBoardImageBmp = null;
                }

                strSelectedRtf = strSelectedRtf.Replace("\r\n", string.Empty);
                string strKeyWord = string.Format("{0:x}{1:x}{2:x}{3:x}{4:x}", (byte)'C', (byte)'H', (byte)'O', (byte)'R', (byte)'D');
                int nKeyWordPos = strSelectedRtf.IndexOf(strKeyWord);

                if (nKeyWordPos < 0) throw new UserException(0);

                nKeyWordPos += strKeyWord.Length;

                // The first value after the keyword chooses the kind of keyboard image to create;
                // it is the byte PlayChord skips.
                if ((keyBoardImage = KeyBoardImage.CreateKeyBoardImage(Convert.ToInt32(strSelectedRtf.Substring(nKeyWordPos, 2), 16))) == null) throw new UserException(-1);

                // Mark colours come from the caller's template so every rebuilt image uses the
                // same colours.
                keyBoardImage.MarkColorOfRootNote = keyBoardImageForMarkColorInfo.MarkColorOfRootNote;
                keyBoardImage.MarkColorOfSus4Note = keyBoardImageForMarkColorInfo.MarkColorOfSus4Note;
                keyBoardImage.MarkColorOfSixthNote = keyBoardImageForMarkColorInfo.MarkColorOfSixthNote;
                keyBoardImage.MarkColorOfSeventhNote = keyBoardImageForMarkColorInfo.MarkColorOfSeventhNote;
                keyBoardImage.MarkColorOfTensionNote = keyBoardImageForMarkColorInfo.MarkColorOfTensionNote;
                keyBoardImage.MarkColorOfOtherChordNotes = keyBoardImageForMarkColorInfo.MarkColorOfOtherChordNotes;

                nKeyWordPos += 2;

                byte bFlag = Convert.ToByte(Convert.ToInt32(strSelectedRtf.Substring(nKeyWordPos, 2), 16));

                bool fBase = (bFlag & (byte)0x10) == (byte)0x10;
                // Only the bass and root values get nTranspose added, without wrapping; the other
                // values pass to Create unchanged, in the same order PlayChord reads them.
                int nBase = fBase ? (bFlag & (byte)0x0F) + nTranspose : -1;

                nKeyWordPos += 2;

                int nRoot = Convert.ToByte(Convert.ToInt32(strSelectedRtf.Substring(nKeyWordPos, 2), 16)) + nTranspose;

                nKeyWordPos += 2;

                int nSecond = Convert.ToByte(Convert.ToInt32(strSelectedRtf.Substring(nKeyWordPos, 2), 16));

                nKeyWordPos += 2;

                int nThird = Convert.ToByte(Convert.ToInt32(strSelectedRtf.Substring(nKeyWordPos, 2), 16));

                nKeyWordPos += 2;

                int nFourth = Convert.ToByte(Convert.ToInt32(strSelectedRtf.Substring(nKeyWordPos, 2), 16));

                nKeyWordPos += 2;

                int nFifth = Convert.ToByte(Convert.ToInt32(strSelectedRtf.Substring(nKeyWordPos, 2), 16));

                nKeyWordPos += 2;

                int nSixth = Convert.ToByte(Convert.ToInt32(strSelectedRtf.Substring(nKeyWordPos, 2), 16));

                nKeyWordPos += 2;

                int nSeventh = Convert.ToByte(Convert.ToInt32(strSelectedRtf.Substring(nKeyWordPos, 2), 16));

                nKeyWordPos += 2;

                int nNinth = Convert.ToByte(Convert.ToInt32(strSelectedRtf.Substring(nKeyWordPos, 2), 16));

                nKeyWordPos += 2;

                int nEleventh = Convert.ToByte(Convert.ToInt32(strSelectedRtf.Substring(nKeyWordPos, 2), 16));

                nKeyWordPos += 2;

                int nThirteenth = Convert.ToByte(Convert.ToInt32(strSelectedRtf.Substring(nKeyWordPos, 2), 16));

                // keyBoardImage is disposed in the finally block; the bitmap leaves through the
                // ref argument.
                transposedKeyBoardImageBmp = keyBoardImage.Create(nBase, fBase, nRoot, nSecond, nThird, nFourth, nFifth, nSixth, nSeventh, nNinth, nEleventh, nThirteenth);

            }
            catch (UserException ex)
            {
                retVal = ex.Code;
                if (transposedKeyBoardImageBmp != null)
                {
                    transposedKeyBoardImageBmp.Dispose();
                    transposedKeyBoardImageBmp = null;
                }
            }
            catch (Exception)
            {
                retVal = -1;
                if (transposedKeyBoardImageBmp != null)
                {
                    transposedKeyBoardImageBmp.Dispose();
                    transposedKeyBoardImageBmp = null;
                }
            }
            finally
            {
                if (keyBoardImage != null)
                {
                    keyBoardImage.Dispose();
                    keyBoardImage = null;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Scans every character of the prepared scratch copy; each embedded object goes to
        /// TransposeKeyBoardImage, and a returned bitmap is pasted over the still-selected object,
        /// one character replacing one so the index stays valid.
        /// </summary>
        private int TransposeKeyBoardImages(int nTranspose, KeyBoardImage keyBoardImageForMarkColorInfo, ref List<string> errorList)
        {
            int retVal = 0;
            Bitmap bitmap = null;

            try
            {
                if (this.TextLength == 0) throw new UserException(0);

                ((FormEx)this.FindForm()).OnMdiChildProgressChanged(new ProgressChangedEventArgs(m_TempRichTextBox.SelectionStart, m_TempRichTextBox.TextLength, "鍵盤イメージを移調しています..."));

                for (int i = 0; i < m_TempRichTextBox.TextLength; i++)
                {
                    m_TempRichTextBox.Select(i, 1);

                    if (m_TempRichTextBox.SelectionType == RichTextBoxSelectionTypes.Object)
                    {
                        int nStatus = TransposeKeyBoardImage(m_TempRichTextBox.SelectedRtf, nTranspose, keyBoardImageForMarkColorInfo, ref bitmap);

                        if (nStatus > 0)
                        {
                            Clipboard.SetDataObject(bitmap);
                            m_TempRichTextBox.Paste(DataFormats.GetFormat(DataFormats.Bitmap));
                            bitmap.Dispose();
                            bitmap = null;
                            retVal++;
                        }
                        else if (nStatus < 0)
                        {
                            // Objects that are not keyboard images return 0 and are left alone; -1
                            // adds an error with the object's position.
                            int nLineNo, nColumn;
                            TextBoxInfo.GetCurrentPosition(m_TempRichTextBox, out nLineNo, out nColumn);
                            errorList.Add(string.Format("( {0} 行、{1} 列 ) ： 鍵盤イメージの移調に失敗しました。", nLineNo + 1, nColumn + 1));
                        }
                    }
                }
            }
            catch (UserException)
            {
            }
            catch (Exception ex)
            {
                errorList.Add("鍵盤イメージの移調処理を実行中にエラーが発生しました。" + ex.Message);
            }
            finally
            {
                if (bitmap != null)
                {
                    bitmap.Dispose();
                    bitmap = null;
                }

                ((FormEx)this.FindForm()).OnMdiChildProgressChanged(new ProgressChangedEventArgs(0, 0, string.Empty));
            }

            return retVal;
        }

        /// <summary>
        /// すべてのコードを移調します。
        /// </summary>
        /// <param name="nTranspose">移調量</param>
        /// <param name="accidentalMark"></param>
        /// <param name="notationOfFlat"></param>
        /// <param name="keyBoardImageForMarkColorInfo"></param>
        /// <param name="strErrors"></param>
        public void Transpose(int nTranspose, AccidentalMark accidentalMark, NotationOfFlat notationOfFlat, KeyBoardImage keyBoardImageForMarkColorInfo, out string[] strErrors)
        {
            // Moves all chords and keyboard images in the document by nTranspose through one
            // scratch copy and writes it back only if at least one change was made. strErrors
            // stays null unless some chord or image failed.
            strErrors = null;
            List<string> errorList = new List<string>();

            // テンポラリ ChordTextBox コントロールに、テキストをコピーする。
            m_TempRichTextBox.Rtf = this.Rtf;

            // この処置は、リッチテキストボックスの SelectedRtf を介して文字列をコピーするときに、
            // 文字列の最後に " " を挿入しないと、最後の文字列を検索できないバグに対処するための処置です。
            m_TempRichTextBox.AppendText(" ");

            // Chords are transposed before images, on the same copy; + does not short-circuit, so
            // both passes always run.
            if ((0 + this.TransposeChords(nTranspose, accidentalMark, notationOfFlat, ref errorList) +
                this.TransposeKeyBoardImages(nTranspose, keyBoardImageForMarkColorInfo, ref errorList)) > 0)
            {
                // 末尾に追加したスペースを除いた範囲を選択します。
                m_TempRichTextBox.Select(0, m_TempRichTextBox.TextLength - 1);

                int nSaveSelectionStart = this.SelectionStart;
                int nSaveSelectionLength = this.SelectionLength;

                this.SelectAll();
                this.SelectedRtf = m_TempRichTextBox.SelectedRtf;
                // The old selection is applied by position and scrolled into view; it can cover
                // different text when chord lengths changed before it.
                this.Select(nSaveSelectionStart, nSaveSelectionLength);

                this.ScrollToCaret();
            }

            if (errorList.Count > 0) strErrors = errorList.ToArray();
        }

        #endregion

        #region ズーム機能

        private void InitializeZoom()
        {
            // 100 means no scaling; the Zoom setter clamps to ZoomMin..ZoomMax, sets ZoomFactor to
            // zoom / 100 and notifies the containing FormEx, ignoring any exception.
            m_nZoom = 100;
        }

        /// <summary>
        /// 表示できるズームの最小値
        /// </summary>
        public const int ZoomMin = 10;

        /// <summary>
        /// 表示できるズームの最大値
        /// </summary>
        public const int ZoomMax = 1000;

        /// <summary>
        /// ズーム値を格納するフィールドです。
        /// </summary>
        private int m_nZoom;

        /// <summary>
        /// ズームの値を取得もしくは設定するメンバです。
        /// </summary>
        public int Zoom { get { return m_nZoom; } set { try { m_nZoom = value; if (m_nZoom <= ZoomMin) { m_nZoom = ZoomMin; } if (m_nZoom >= ZoomMax) { m_nZoom = ZoomMax; } this.ZoomFactor = (float)(m_nZoom / 100.0); ((FormEx)this.FindForm()).OnMdiChildZoomChanged(new ZoomChangedEventArgs(m_nZoom)); } catch (Exception) { } } }

        #endregion

        #region レイアウト

        /// <summary>
        /// レイアウトの初期設定をします。
        /// </summary>
        private void InitializeLayout()
        {
            // -1 marks a position that has not been set; while the left margin stays -1,
            // OnMouseDown's margin test rejects no press.
            m_nLeftMargin = -1;
            m_nRightMargin = -1;
            m_nPaperWidth = -1;
            m_fVisibleLineOfLeftMargin = false;
            m_fVisibleLineOfRightMargin = false;
            m_fVisibleLineOfPaperWidth = false;
            // Default look: dotted blue margin lines, a solid dark red paper edge and a dotted
            // light gray centre line, all hidden until their flags are set.
            m_LineColorOfLeftMargin = Color.FromArgb(0, 128, 255);
            m_LineColorOfRightMargin = Color.FromArgb(0, 128, 255);
            m_LineColorOfPaperWidth = Color.DarkRed;
            m_CenterLineColor = Color.LightGray;
            m_DashStyleOfLeftMargin = DashStyle.Dot;
            m_DashStyleOfRightMargin = DashStyle.Dot;
            m_DashStyleOfPaperWidth = DashStyle.Solid;
            m_DashStyleOfCenterLine = DashStyle.Dot;
        }
        /// <summary>
        /// 左余白位置を示す整数値を格納するフィールドです。
        /// </summary>
        private int m_nLeftMargin;

        /// <summary>
        /// 左余白位置を示す整数値を取得もしくは設定するメンバです。
        /// </summary>
        public int LeftMargin
        {
            get { return m_nLeftMargin; }
            set
            {
                // The left margin is sent to the control with EM_SETMARGINS and flag 1
                // (EC_LEFTMARGIN), moving where text starts; the same stored value is where
                // OnPaint draws the line, scaled by zoom.
                m_nLeftMargin = value;
                //左マージンの変更
                User32Api.SendMessage(this.Handle, NativeMethodsMsg.EM_SETMARGINS, 1, (uint)m_nLeftMargin);

                // Repaints only when the line is shown; Refresh repaints at once.
                if (m_fVisibleLineOfLeftMargin) this.Refresh();
            }
        }

        /// <summary>
        /// 右余白位置を示す整数値を格納するフィールドです。
        /// </summary>
        private int m_nRightMargin;

        /// <summary>
        /// 右余白位置を示す整数値を取得もしくは設定するメンバです。
        /// </summary>
        public int RightMargin
        {
            get { return m_nRightMargin; }
            set
            {
                // The right margin is not sent to the control; it only places the right line and
                // the centre line.
                m_nRightMargin = value;
                if (m_fVisibleLineOfRightMargin) this.Refresh();
            }
        }

        /// <summary>
        /// 用紙幅を示す整数値を格納するフィールドです。
        /// </summary>
        private int m_nPaperWidth;

        /// <summary>
        /// 用紙幅を示す整数値を取得もしくは設定するメンバです。
        /// </summary>
        public int PaperWidth
        {
            get { return m_nPaperWidth; }
            set
            {
                // The paper width is only drawn and does not change the text layout.
                m_nPaperWidth = value;
                if (m_fVisibleLineOfPaperWidth) this.Refresh();
            }
        }

        /// <summary>
        /// 左余白位置の線の表示状態を示す bool 値を格納するフィールドです。
        /// </summary>
        private bool m_fVisibleLineOfLeftMargin;

        /// <summary>
        /// 左余白位置の線の表示状態を示す bool 値を取得もしくは設定するメンバです。
        /// </summary>
        public bool VisibleLineOfLeftMargin
        {
            get { return m_fVisibleLineOfLeftMargin; }
            // Changing visibility always repaints, even when the value is unchanged.
            set { m_fVisibleLineOfLeftMargin = value; this.Refresh(); }
        }

        /// <summary>
        /// 右余白位置の線の表示状態を示す bool 値を格納するフィールドです。
        /// </summary>
        private bool m_fVisibleLineOfRightMargin;

        /// <summary>
        /// 右余白位置の線の表示状態を示す bool 値を取得もしくは設定するメンバです。
        /// </summary>
        public bool VisibleLineOfRightMargin
        {
            get { return m_fVisibleLineOfRightMargin; }
            set { m_fVisibleLineOfRightMargin = value; this.Refresh(); }
        }

        /// <summary>
        /// 用紙幅位置の線の表示状態を示す bool 値を格納するフィールドです。
        /// </summary>
        private bool m_fVisibleLineOfPaperWidth;

        /// <summary>
        /// 用紙幅位置の線の表示状態を示す bool 値を取得もしくは設定するメンバです。
        /// </summary>
        public bool VisibleLineOfPaperWidth
        {
            get { return m_fVisibleLineOfPaperWidth; }
            set { m_fVisibleLineOfPaperWidth = value; this.Refresh(); }
        }

        /// <summary>
        /// 中央線の表示状態を示す bool 値を格納するフィールドです。
        /// </summary>
        private bool m_fVisibleCenterLine;

        /// <summary>
        /// The centre line is drawn halfway between the left and right margins; changing its
        /// visibility repaints the control.
        /// </summary>
        public bool VisibleCenterLine
        {
            get
            {
                return m_fVisibleCenterLine;
            }
            set
            {
                m_fVisibleCenterLine = value;
                this.Refresh();
            }
        }

        /// <summary>
        /// 左余白位置の線の色を格納するフィールドです。
        /// </summary>
        private Color m_LineColorOfLeftMargin;

        /// <summary>
        /// 左余白位置の線の色を示す Color 値を取得もしくは設定するメンバです。
        /// </summary>
        public Color LineColorOfLeftMargin
        {
            get { return m_LineColorOfLeftMargin; }
            set { m_LineColorOfLeftMargin = value; this.Refresh(); }
        }

        /// <summary>
        /// 右余白位置の線の色を格納するフィールドです。
        /// </summary>
        private Color m_LineColorOfRightMargin;

        /// <summary>
        /// 右余白位置の線の色を示す Color 値を取得もしくは設定するメンバです。
        /// </summary>
        public Color LineColorOfRightMargin
        {
            get { return m_LineColorOfRightMargin; }
            set { m_LineColorOfRightMargin = value; this.Refresh(); }
        }

        /// <summary>
        /// 中央線の色を格納するフィールドです。
        /// </summary>
        private Color m_CenterLineColor;

        /// <summary>
        /// Colour of the centre line; setting it repaints even while the line is hidden.
        /// </summary>
        public Color CenterLineColor
        {
            get
            {
                return m_CenterLineColor;
            }
            set
            {
                m_CenterLineColor = value;
                this.Refresh();
            }
        }

        /// <summary>
        /// 用紙幅の線の色を格納するフィールドです。
        /// </summary>
        private Color m_LineColorOfPaperWidth;

        /// <summary>
        /// 用紙幅の線の色を示す Color 値を取得もしくは設定するメンバです。
        /// </summary>
        public Color LineColorOfPaperWidth
        {
            get { return m_LineColorOfPaperWidth; }
            set { m_LineColorOfPaperWidth = value; this.Refresh(); }
        }

        /// <summary>
        /// 左余白位置の線の種類を格納するフィールドです。
        /// </summary>
        private DashStyle m_DashStyleOfLeftMargin;

        /// <summary>
        /// 左余白位置の線の種類を示す DashStyle 列挙型を取得もしくは設定するメンバです。
        /// </summary>
        public DashStyle DashStyleOfLeftMargin
        {
            get { return m_DashStyleOfLeftMargin; }
            set { m_DashStyleOfLeftMargin = value; this.Refresh(); }
        }

        /// <summary>
        /// 右余白位置の線の種類を格納するフィールドです。
        /// </summary>
        private DashStyle m_DashStyleOfRightMargin;

        /// <summary>
        /// 右余白位置の線の種類を示す DashStyle 列挙型を取得もしくは設定するメンバです。
        /// </summary>
        public DashStyle DashStyleOfRightMargin
        {
            get { return m_DashStyleOfRightMargin; }
            set { m_DashStyleOfRightMargin = value; this.Refresh(); }
        }

        /// <summary>
        /// Dash pattern of the centre line, dotted by default.
        /// </summary>
        private DashStyle m_DashStyleOfCenterLine;

        /// <summary>
        /// Setting the pattern repaints at once, like the other line settings.
        /// </summary>
        public DashStyle DashStyleOfCenterLine
        {
            get
            {
                return m_DashStyleOfCenterLine;
            }
            set
            {
                m_DashStyleOfCenterLine = value;
                this.Refresh();
            }
        }

        /// <summary>
        /// 用紙幅の線の種類を格納するフィールドです。
        /// </summary>
        private DashStyle m_DashStyleOfPaperWidth;

        /// <summary>
        /// 用紙幅の線の種類を示す DashStyle 列挙型を取得もしくは設定するメンバです。
        /// </summary>
        public DashStyle DashStyleOfPaperWidth
        {
            get { return m_DashStyleOfPaperWidth; }
            set { m_DashStyleOfPaperWidth = value; this.Refresh(); }
        }

        /// <summary>
        /// 画面座標を印刷用の単位に変換するために利用します。
        /// </summary>
        private const double anInch = 14.4;

        #endregion
    }
}

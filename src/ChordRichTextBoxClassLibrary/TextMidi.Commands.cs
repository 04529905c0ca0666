/*
 * Parses the text commands of a chord text editor (middle C, time base, tempo, tone, pedal, and
 * key and note text) into private state, SMF events or accompaniment items. Each command comes in
 * up to three forms: a token parser that takes a split string array and a shared ref index, a
 * RichTextBox handler that is fed the selected text one piece at a time and builds PlayText
 * objects, and a public scan of the editor's lines that returns an int code and selects the
 * failing line. Token parsers return Unknown when the token is not their command, so a caller can
 * try the next parser on the same index. CommandError means bad syntax, WriteError means a failed
 * write, and FatalError means any other exception. The parsers share the step time, conductor
 * delta time, channel, velocity, key table, octave offset and time base fields.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Serialization;
using UserExceptionClassLibrary;
using SmfClassLibrary;
using FormExClassLibrary;
using AccompClassLibrary;
using MiddleCComboBoxClassLibrary;

namespace ChordRichTextBoxClassLibrary
{
    public partial class TextMidi : IDisposable
    {
        //================
        // メソッド：プライベート
        //================
        /// <summary>
        /// SMF 作成処理の完了をフォームに通知する
        /// </summary>
        private void NotifyCreateSmfWorkCompleted(CreateSmfWorkResult createSmfWorkResult)
        {
            // Every exception is swallowed by the empty catch, so a failed notification never
            // reaches the thread that reported completion.
            try
            {
                // Off the UI thread, the method calls itself again on the control's thread with
                // the same result and waits for that call to finish, because Control.Invoke is
                // synchronous.
                if (m_ChordRichTextBox.InvokeRequired)
                {
                    NotifyCreateSmfWorkCompletedDelegate notifyCreateSmfWorkCompletedDelegate =
                        new NotifyCreateSmfWorkCompletedDelegate(NotifyCreateSmfWorkCompleted);
                    m_ChordRichTextBox.Invoke(
                        notifyCreateSmfWorkCompletedDelegate,
                        new object[] { createSmfWorkResult });
                    // This throw leaves through the empty catch. The form call below then runs
                    // only inside the marshalled UI-thread call and not a second time on the
                    // worker thread.
                    throw new UserException(-1);
                }

                ((FormEx)m_ChordRichTextBox.FindForm()).OnMdiChildCreateSmfWorkCompleted(
                    createSmfWorkResult == null
                        ? new CreateSmfWorkCompletedEventArgs()
                        : new CreateSmfWorkCompletedEventArgs(
                                            createSmfWorkResult.Title,
                                            createSmfWorkResult.SmfNames,
                                            createSmfWorkResult.ArrangeStyle));

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// コマンドパラメータから Null 文字列をスキップする
        /// </summary>
        private int SkipNullParam(string[] strParams, ref int nParamIndex)
        {
            // The method returns 1 when it stops on a non-empty token and -1 when it runs off the
            // end of the array.
            int nResult = 1;
            
            try
            {
                // Empty entries come from Split when separators repeat. For example, "Tempo  =
                // 120" gives ["Tempo", "", "=", "120"], and starting at index 1 the loop stops at
                // index 2. When the index passes the end, the array access throws, the catch
                // reports -1, and nParamIndex is left at the out-of-range position.
                while (strParams[nParamIndex].Length == 0)
                {
                    nParamIndex++;
                }
            }
            catch (Exception)
            {
                nResult = -1;
            }
            
            return nResult;
        }
        
        /// <summary>
        /// 中央のドの値を、プライベートメンバー変数に設定する。
        /// </summary>
        private void SetMiddleC(MiddleC middleC)
        {
            // The octave offset is 5 minus the enum's integer value, so a MiddleC member one step
            // higher in the enum gives an offset one lower.
            m_nOctaveOffset = 5 - (int)middleC;
        }

        /// <summary>
        /// 中央のドの値を、プライベートメンバー変数に設定する。
        /// </summary>
        private CommandResult SetMiddleC(string[] strParams, ref int nParamIndex, out string strErrorMsg)
        {
            // The result stays Success only when "C60", "=" and a valid value have all been
            // consumed in that order.
            CommandResult commandResult = CommandResult.Success;
            strErrorMsg = String.Empty;
            
            try
            {
                // Running out of tokens, or finding a token other than C60, gives Unknown rather
                // than an error, so the caller can offer the same token to another command parser.
                if (SkipNullParam(strParams, ref nParamIndex) < 0)
                {
                    throw new UserException(CommandResult.Unknown);
                }
                
                // "C60" matches ignoring case under the current culture. The index moves past it
                // only on a match, so an Unknown result leaves the index on the unrecognised
                // token, after any empty entries that were skipped.
                if (!strParams[nParamIndex].Equals("C60", StringComparison.CurrentCultureIgnoreCase))
                {
                    throw new UserException(CommandResult.Unknown);
                }
                else
                {
                    nParamIndex++;
                }
                
                if (SkipNullParam(strParams, ref nParamIndex) < 0)
                {
                    throw new UserException(
                        CommandResult.CommandError,
                        "中央のドの値が記述されていません。");
                }
                
                // "=" must be a token of its own, which the scans below arrange by replacing "="
                // with " = " before splitting. The post-increment moves the index past this token
                // whether or not it matched.
                if (!strParams[nParamIndex++].Equals("="))
                {
                    throw new UserException(
                        CommandResult.CommandError,
                        "中央のドの値をイコール ( \"=\" ) で指定してください。( 例 ：C60=C4 ) ");
                }
                
                // A missing value after "=" is a CommandError, not Unknown, because the keyword
                // has already been recognised.
                if (SkipNullParam(strParams, ref nParamIndex) < 0)
                {
                    throw new UserException(
                        CommandResult.CommandError,
                        "中央のドの値が記述されていません。");
                }
                
                // The value is compared after ToUpper, so "c4" is accepted. Only C3 and C4 are
                // valid, and the index moves past the value so the caller resumes after the whole
                // command.
                switch (strParams[nParamIndex++].ToUpper())
                {
                    case "C3":
                        SetMiddleC(MiddleCComboBoxClassLibrary.MiddleC.C3);
                        break;
                    
                    case "C4":
                        SetMiddleC(MiddleC.C4);
                        break;
                    
                    default:
                        throw new UserException(
                            CommandResult.CommandError,
                            "中央のドの値が不正です。[ C3, C4 ] の、いずれかの値を指定してください。"
                        );
                }
            }
            catch (UserException ex)
            {
                // Each UserException above carries its CommandResult in Object, so Unknown and
                // CommandError both come back through this one catch.
                commandResult = (CommandResult)ex.Object;
                strErrorMsg = ex.Message;
            }
            catch (Exception ex)
            {
                // Any other exception is reported as FatalError, with the exception's message
                // appended to a fixed prefix.
                commandResult = CommandResult.FatalError;
                strErrorMsg =
                    "中央のドの設定コマンドを解析中にエラーが発生しました。"
                        + ex.Message;
            }

            return commandResult;
        }

        /// <summary>
        /// 中央のドの値を、プライベートメンバー変数に設定する。
        /// （文字列置換用）
        /// </summary>
        private CommandResult SetMiddleC(RichTextBox richTextBox, IntPtr hWnd, ref PlayText currentPlayText, ref PlayText previousPlayText, out string strErrorMsg)
        {
            // Unknown is returned when the selected text neither starts a middle C command nor
            // continues one already in progress.
            CommandResult commandResult = CommandResult.Unknown;
            strErrorMsg = String.Empty;
            
            // A selection of "C60" starts a new command. The object in progress is cloned into
            // previousPlayText first, so it stays reachable through the ref parameter after
            // currentPlayText is replaced.
            if (richTextBox.SelectedText.Equals("C60", StringComparison.CurrentCultureIgnoreCase))
            {
                previousPlayText = (PlayText)currentPlayText.Clone();
                // The new object records the window handle and the selection's start and length.
                currentPlayText = new MiddleCPlayText(hWnd, richTextBox.SelectionStart, richTextBox.SelectionLength);
                commandResult = CommandResult.Success;
            }
            else if (currentPlayText is MiddleCPlayText)
            {
                // Later pieces such as "=" and "C4" go to the object in progress, which supplies
                // its own result and error message.
                commandResult = currentPlayText.AddText(richTextBox.SelectedText, out strErrorMsg);
                
                // The octave offset changes only once the object reports Completed, so a partial
                // command such as "C60 =" leaves the earlier middle C in effect.
                if (currentPlayText.Completed)
                {
                    SetMiddleC(((MiddleCPlayText)currentPlayText).MiddleC);
                }
            }

            return commandResult;
        }
        
        //================
        // メソッド（文字列解析用）
        //================
        public int SetMiddleC(
            MiddleC defaultMiddleC,
            out string strErrorMsg)
        {
            // Returns 0 on success, -1 to -4 for the failing check, and -1 for any other
            // exception.
            int nResult = 0;
            strErrorMsg = String.Empty;

            try
            {
                // The default is applied first, so a text with no C60 command, or with C60 only
                // after the caret, keeps it.
                SetMiddleC(defaultMiddleC);
                
                // Only lines up to and including the current line are scanned, and on that line
                // only matches before CurrentColumn count. The result is therefore the last middle
                // C command before that position.
                for (int nLineNo = 0; nLineNo <= m_ChordRichTextBox.CurrentLineNo; nLineNo++)
                {
                    string strLine = m_ChordRichTextBox.Lines[nLineNo];
                    // Everything from "//" onward is dropped, so a C60 inside a comment is
                    // ignored. Trim then removes half-width spaces, full-width spaces and tabs
                    // from both ends.
                    int nCommentIndex = strLine.IndexOf("//");
                    string strRemoveComment = (nCommentIndex >= 0) ? strLine.Remove(nCommentIndex) : strLine;
                    string strNoSpaces = strRemoveComment.Trim(new char[] { ' ', '　', '\t' });
                    int nIndex = 0;
                    while (true)
                    {
                        // Each C60 on the line is found in turn, case-insensitively. A later valid
                        // match overrides an earlier one through SetMiddleC.
                        int nMiddleCIndex = strNoSpaces.IndexOf("C60", nIndex, StringComparison.CurrentCultureIgnoreCase);
                        if (nMiddleCIndex < 0)
                        {
                            break;
                        }

                        // The scan stops at the first match on the current line at or after
                        // CurrentColumn.
                        if ((nLineNo == m_ChordRichTextBox.CurrentLineNo) && (nMiddleCIndex >= m_ChordRichTextBox.CurrentColumn))
                        {
                            break;
                        }
                        
                        // This tokenises from the match to the end of the line, with "=" padded by
                        // spaces. For example, "C60=C4" becomes ["C60", "=", "C4"], and index 1
                        // starts just after the keyword. "C60C4" stays a single token, so index 1
                        // is out of range and gives error -1.
                        string[] strParams = strNoSpaces.Substring(nMiddleCIndex).Replace("=", " = ").Split(new char[] { ' ', '　', '\t' });
                        int nParamIndex = 1;
                        // Error messages show the 1-based line number and the trimmed line with
                        // its comment removed.
                        string strErrLineInfo = String.Format(
                            "{0} 行目： \"{1}\"",
                            nLineNo + 1,
                            strNoSpaces);
                        
                        if (SkipNullParam(strParams, ref nParamIndex) < 0)
                        {
                            // The exception carries the code and the 0-based line number, and the
                            // catch uses that number to select the line in the editor.
                            throw new UserException(-1, nLineNo,
                                "中央のドの値が記述されていません。" + Environment.NewLine +
                                strErrLineInfo);
                        }
                    
                        // Error -2 is raised when the token after C60 is not "=", for example "C60
                        // C4".
                        if (!strParams[nParamIndex++].Equals("="))
                        {
                            throw new UserException(-2, nLineNo,
                                "中央のドの値をイコール ( \"=\" ) で指定してください。( 例 ：C60=C4 ) " + Environment.NewLine +
                                strErrLineInfo);
                        }
                    
                        if (SkipNullParam(strParams, ref nParamIndex) < 0)
                        {
                            throw new UserException(-3, nLineNo,
                                "中央のドの値が記述されていません。" + Environment.NewLine +
                                strErrLineInfo);                        
                        }
                    
                        // The value is compared after ToUpper. Only C3 and C4 are accepted, and
                        // anything else is error -4.
                        switch (strParams[nParamIndex].ToUpper())
                        {
                            case "C3":
                                SetMiddleC(MiddleC.C3);
                                break;
                    
                            case "C4":
                                SetMiddleC(MiddleC.C4);
                                break;
                    
                            default:
                                throw new UserException(-4, nLineNo,
                                    "中央のドの値が不正です。[ C3, C4 ] の、いずれかの値を指定してください。" + Environment.NewLine +
                                    strErrLineInfo);
                        }
                        
                        // The next search starts 3 characters (the length of "C60") after this
                        // match. In "C60=C3 C60=C4" the matches are found at 0 and 7, so C4 wins.
                        nIndex = nMiddleCIndex + 3;
                    }
                }
            }
            catch (UserException ex)
            {
                // Object holds the 0-based line number here, and the failing line is selected
                // before the code and message are returned.
                m_ChordRichTextBox.SelectLine((int)ex.Object);
                nResult = ex.Code;
                strErrorMsg = ex.Message;
            }
            catch (Exception ex)
            {
                // Any other exception yields -1, the same code as a missing value, and does not
                // select a line.
                nResult = -1;
                strErrorMsg = "中央のドの設定コマンドを解析中にエラーが発生しました。" + ex.Message;
            }
            
            return nResult;
        }

        /// <summary>
        /// タイムベースコマンドを解析して、プライベートデータへの保存を行う
        /// （文字置換用）
        /// </summary>
        private CommandResult SetTimeBase(RichTextBox richTextBox, IntPtr hWnd, ref PlayText currentPlayText, ref PlayText previousPlayText, out string strErrorMsg)
        {
            // This follows the same selection protocol as the middle C handler, but it has no
            // Completed step. Nothing here writes to m_wTimeBase; the TimeBasePlayText keeps what
            // it is fed.
            CommandResult commandResult = CommandResult.Unknown;
            strErrorMsg = String.Empty;

            // A selection of "TimeBase" in any case starts a new command, after the object in
            // progress has been cloned into previousPlayText.
            if (richTextBox.SelectedText.Equals("TimeBase", StringComparison.CurrentCultureIgnoreCase))
            {
                previousPlayText = (PlayText)currentPlayText.Clone();
                currentPlayText = new TimeBasePlayText(hWnd, richTextBox.SelectionStart, richTextBox.SelectionLength);
                commandResult = CommandResult.Success;
            }
            else if (currentPlayText is TimeBasePlayText)
            {
                // Later pieces go to the TimeBasePlayText in progress, which supplies the result
                // and error message.
                commandResult = currentPlayText.AddText(richTextBox.SelectedText, out strErrorMsg);
            }

            return commandResult;
        }
        
        /// <summary>
        /// タイムベースコマンドを解析して、プライベートデータへの保存を行う
        /// </summary>
        private CommandResult SetTimeBase(string[] strParams, ref int nParamIndex, out string strErrorMsg)
        {
            // Same token protocol as the middle C parser: Unknown means not this command, and
            // CommandError means a recognised but malformed command.
            CommandResult commandResult = CommandResult.Success;
            strErrorMsg = String.Empty;
            
            try
            {
                if (SkipNullParam(strParams, ref nParamIndex) < 0)
                {
                    throw new UserException(CommandResult.Unknown);
                }
                
                // The keyword matches ignoring case, and the index moves past it only on a match.
                if (!strParams[nParamIndex].Equals("TimeBase", StringComparison.CurrentCultureIgnoreCase))
                {
                    throw new UserException(CommandResult.Unknown);
                }
                else
                {
                    nParamIndex++;
                }
                
                if (SkipNullParam(strParams, ref nParamIndex) < 0)
                {
                    throw new UserException(
                        CommandResult.CommandError,
                        "タイムベースの値が記述されていません。");
                }
                
                // The post-increment moves past this token whether or not it is "=". The example
                // in the message is TimeBase=480.
                if (!strParams[nParamIndex++].Equals("="))
                {
                    throw new UserException(
                        CommandResult.CommandError,
                        "タイムベースの値をイコール ( \"=\" ) で指定してください。( 例 ：TimeBase=480 ) ");
                }
                
                if (SkipNullParam(strParams, ref nParamIndex) < 0)
                {
                    throw new UserException(
                        CommandResult.CommandError,
                        "タイムベースの値が記述されていません。");
                }
                
                int nNum;
                // A non-number, a value below TimeBaseMin and a value above TimeBaseMax all
                // produce the same range message.
                if (!Int32.TryParse(strParams[nParamIndex++], out nNum))
                {
                    throw new UserException(CommandResult.CommandError, String.Format("タイムベースの値が不正です。[ {0} ～ {1} ] の範囲の値を指定してください。", TimeBaseMin, TimeBaseMax));
                }
                
                if (nNum < TimeBaseMin)
                {
                    throw new UserException(CommandResult.CommandError, String.Format("タイムベースの値が不正です。[ {0} ～ {1} ] の範囲の値を指定してください。", TimeBaseMin, TimeBaseMax));
                }
                
                if (nNum > TimeBaseMax)
                {
                    throw new UserException(CommandResult.CommandError, String.Format("タイムベースの値が不正です。[ {0} ～ {1} ] の範囲の値を指定してください。", TimeBaseMin, TimeBaseMax));
                }
                
                // Any time base already stored counts as a duplicate, so m_wTimeBase must be 0
                // before the first TimeBase command of a pass. The public SetTimeBase below resets
                // it.
                if (m_wTimeBase > 0)
                {
                    throw new UserException(
                        CommandResult.CommandError,
                        "タイムベースが重複して指定されています。");
                }
                
                // The value is stored only after passing every check, narrowed to ushort.
                m_wTimeBase = (ushort)nNum;
            }
            catch (UserException ex)
            {
                // The CommandResult comes back from Object, as in the other token parsers.
                commandResult = (CommandResult)ex.Object;
                strErrorMsg = ex.Message;
            }
            catch (Exception ex)
            {
                commandResult = CommandResult.FatalError;
                strErrorMsg =
                    "タイムベースコマンドを解析中にエラーが発生しました。"
                        + ex.Message;
            }
            
            return commandResult;
        }
        
        //================
        // メソッド（文字列解析用）
        //================
        public int SetTimeBase(ushort wDefaultTimeBase, out string strErrorMsg)
        {
            // nResult is also the TryParse target. After a successful scan it holds the last
            // parsed time base, or 0 if the text has no TimeBase command. Errors are -1 to -7, so
            // success is any non-negative result.
            int nResult = 0;
            strErrorMsg = String.Empty;
            
            try
            {
                // Clearing the stored value lets the duplicate check and the missing-command check
                // below work within this scan.
                m_wTimeBase = 0;
                
                // Every line is scanned regardless of the caret, unlike the middle C scan, so a
                // TimeBase command anywhere in the text counts.
                for (int nLineNo = 0; nLineNo < m_ChordRichTextBox.Lines.Length; nLineNo++)
                {
                    string strLine = m_ChordRichTextBox.Lines[nLineNo];
                    int nCommentIndex = strLine.IndexOf("//");
                    string strRemoveComment = (nCommentIndex >= 0) ? strLine.Remove(nCommentIndex) : strLine;
                    // As in the middle C scan, the "//" comment is dropped and half-width spaces,
                    // full-width spaces and tabs are trimmed.
                    string strNoSpaces = strRemoveComment.Trim(new char[] { ' ', '　', '\t' });
                    // Padding "=" turns "TimeBase=480" into ["TimeBase", "=", "480"]. Repeated
                    // separators leave empty entries, which SkipNullParam skips.
                    string[] strParams = strNoSpaces.Replace("=", " = ").Split(new char[] { ' ', '　', '\t' });
                    
                    for (int nParamIndex = 0; nParamIndex < strParams.Length; nParamIndex++)
                    {
                        // A token equal to "TimeBase" in any case starts a command wherever it
                        // appears on the line.
                        if (strParams[nParamIndex].Equals("TimeBase", StringComparison.CurrentCultureIgnoreCase))
                        {
                            // The loop index is advanced past the keyword, and the checks below
                            // keep moving the same loop variable.
                            nParamIndex++;
                            
                            string strErrLineInfo = String.Format(
                                "{0} 行目： \"{1}\"",
                                nLineNo + 1,
                                strNoSpaces);
                            
                            if (SkipNullParam(strParams, ref nParamIndex) < 0)
                            {
                                throw new UserException(-1, nLineNo,
                                    "タイムベースの値が記述されていません。" + Environment.NewLine +
                                    strErrLineInfo);
                            }
                    
                            // Error -2 is raised when the next non-empty token is not "=".
                            if (!strParams[nParamIndex++].Equals("="))
                            {
                                throw new UserException(-2, nLineNo,
                                    "タイムベースの値をイコール ( \"=\" ) で指定してください。( 例 ：TimeBase=480 ) " + Environment.NewLine +
                                    strErrLineInfo);
                            }

                            if (SkipNullParam(strParams, ref nParamIndex) < 0)
                            {
                                throw new UserException(-3, nLineNo,
                                    "タイムベースの値が記述されていません。" + Environment.NewLine +
                                    strErrLineInfo);
                            }

                            // The three value checks share one message, and codes -4, -5 and -6
                            // tell them apart.
                            string strErrorTimeBaseRange = String.Format("タイムベースの値が不正です。[ {0} ～ {1} ] の範囲の値を指定してください。", TimeBaseMin, TimeBaseMax) + Environment.NewLine +
                                                           strErrLineInfo;

                            if (!Int32.TryParse(strParams[nParamIndex], out nResult))
                            {
                                throw new UserException(-4, nLineNo, strErrorTimeBaseRange);
                            }

                            if (nResult < TimeBaseMin)
                            {
                                throw new UserException(-5, nLineNo, strErrorTimeBaseRange);
                            }
                            
                            if (nResult > TimeBaseMax)
                            {
                                throw new UserException(-6, nLineNo, strErrorTimeBaseRange);
                            }
                            
                            // A second TimeBase anywhere in the text is error -7, even when it has
                            // the same value.
                            if (m_wTimeBase > 0)
                            {
                                throw new UserException(-7, nLineNo,
                                    "タイムベースが重複して指定されています。" + Environment.NewLine +
                                    strErrLineInfo);
                            }

                            // After storing, the outer loop's increment steps past the value
                            // token, so scanning resumes with the next token on the line.
                            m_wTimeBase = (ushort)nResult;
                        }
					}
                }
                
                // With no command found the default is used. A default of 0 leaves m_wTimeBase at
                // 0.
                if (m_wTimeBase == 0)
                {
                    m_wTimeBase = wDefaultTimeBase;
                }
            }
            catch (UserException ex)
            {
                // Object holds the 0-based line number, and that line is selected before the
                // negative code and message are returned.
                m_ChordRichTextBox.SelectLine((int)ex.Object);
                nResult = ex.Code;
                strErrorMsg = ex.Message;
            }
            catch (Exception ex)
            {
                // Any other exception gives -1, which is also the code for a missing value.
                nResult = -1;
                strErrorMsg = "タイムベースを解析中にエラーが発生しました。" + ex.Message;
            }
            
            return nResult;
        }

        //================
        // メソッド（テンポ）
        //================
        /// <summary>
        /// テンポコマンドを解析して、Smf バイナリデータにWriteする
        /// </summary>
        /// <param name="smfWriter">SmfWriter インスタンス</param>
        /// <param name="strParams">Key と Value の文字列配列がセット</param>
        /// <param name="nParamIndex">簡易文字列配列のインデックス</param>
        /// <param name="strErrorMsg">エラーメッセージ</param>
        /// <returns>実行結果</returns>
        private CommandResult WriteSetTempoEvent(
            SmfWriter smfWriter, string[] strParams, ref int nParamIndex, out string strErrorMsg)
        {
            // The keyword, "=" and the value follow the same three-step token protocol as the
            // other parsers.
            CommandResult commandResult = CommandResult.Success;
            strErrorMsg = String.Empty;
            
            try
            {
                //--------------------
                // 最初のパラメータ
                //--------------------
                if (SkipNullParam(strParams, ref nParamIndex) < 0)
                {
                    throw new UserException(CommandResult.Unknown);
                }
                
                // A token other than "Tempo" gives Unknown, so the caller can try another command
                // on it.
                if (!strParams[nParamIndex].Equals("Tempo", StringComparison.CurrentCultureIgnoreCase))
                {
                    throw new UserException(CommandResult.Unknown);
                }
                else
                {
                    nParamIndex++;
                }

                //--------------------
                // ２つ目のパラメータ
                //--------------------
                if (SkipNullParam(strParams, ref nParamIndex) < 0)
                {
                    throw new UserException(
                        CommandResult.CommandError,
                        "TEMPO コマンドの値が記述されていません。");
                }
                
                // The example in the message is TEMPO=60.
                if (!strParams[nParamIndex++].Equals("="))
                {
                    throw new UserException(
                        CommandResult.CommandError,
                        "TEMPO コマンドの値をイコール ( \"=\" ) で指定してください。( 例 ：TEMPO=60 ) ");
                }

                //--------------------
                // ３つ目のパラメータ
                //--------------------
                if (SkipNullParam(strParams, ref nParamIndex) < 0)
                {
                    throw new UserException(
                        CommandResult.CommandError,
                        "TEMPO コマンドの値が記述されていません。");
                }
                
                int nTempo;
                // Values from 1 to MaxTempo are accepted. A non-number, 0 or less, and above
                // MaxTempo all produce the same message.
                if (!Int32.TryParse(
                        strParams[nParamIndex++],
                        out nTempo))
                {
                    throw new UserException(
                        CommandResult.CommandError,
                        String.Format(
                            "TEMPO コマンドの値が不正です。[ 1 ～ {0} ] の範囲の値を指定してください。",
                            MaxTempo));
                }
                else if (nTempo < 1)
                {
                    throw new UserException(
                        CommandResult.CommandError,
                        String.Format(
                            "TEMPO コマンドの値が不正です。[ 1 ～ {0} ] の範囲の値を指定してください。",
                            MaxTempo));
                }
                else if (nTempo > MaxTempo)
                {
                    throw new UserException(
                        CommandResult.CommandError,
                        String.Format(
                            "TEMPO コマンドの値が不正です。[ 1 ～ {0} ] の範囲の値を指定してください。",
                            MaxTempo));
                }

                //--------------------
                // ノートイベントを消す
                //--------------------
                int nStepTime = WriteNoteOffEvents(smfWriter, m_StepTime.Value, out strErrorMsg);
                // WriteNoteOffEvents receives the pending step time. A negative return is a write
                // failure, reported as WriteError with its message. Otherwise the returned value
                // becomes the new pending step time.
                if (nStepTime < 0)
                {
                    throw new UserException(
                        CommandResult.WriteError, strErrorMsg);
                }
                
                // The tempo is not written through smfWriter. It is added to
                // m_ConductorCommandList at the current m_uConductorDeltaTime, and the conductor
                // delta is not advanced here.
                m_ConductorCommandList.Add(new TempoCommand(m_uConductorDeltaTime, nTempo));
                
                //--------------------
                // m_StepTime を更新
                //--------------------
                m_StepTime.SetValue(nStepTime);
            }
            catch (UserException ex)
            {
                // The CommandResult comes back from Object, with the message from the exception.
                commandResult = (CommandResult)ex.Object;
                strErrorMsg = ex.Message;
            }
            catch (Exception ex)
            {
                commandResult = CommandResult.FatalError;
                strErrorMsg =
                    "TEMPO コマンドを書き込み中にエラーが発生しました。"
                        + ex.Message;
            }
            
            return commandResult;
        }
        
        /// <summary>
        /// テンポコマンドを解析して、Smf バイナリデータにWriteする
        /// </summary>
        /// <param name="nAccompTrackFileIndex">伴奏トラックファイルのインデックス</param>
        /// <param name="smfWriter">SmfWriter インスタンス</param>
        /// <param name="strParams">Key と Value の文字列配列がセット</param>
        /// <param name="nParamIndex">簡易文字列配列のインデックス</param>
        /// <param name="strErrorMsg">エラーメッセージ</param>
        /// <returns>実行結果</returns>
        private CommandResult WriteSetTempoEvent(
            Int32 nAccompTrackFileIndex,
            SmfWriter smfWriter, string[] strParams, ref int nParamIndex, out string strErrorMsg)
        {
            // This is the same parse as the overload above, with an extra track file index that
            // decides whether the tempo is recorded.
            CommandResult commandResult = CommandResult.Success;
            strErrorMsg = String.Empty;
            
            try
            {
                //--------------------
                // 最初のパラメータ
                //--------------------
                if (SkipNullParam(strParams, ref nParamIndex) < 0)
                {
                    throw new UserException(CommandResult.Unknown);
                }
                
                // A token other than "Tempo" gives Unknown and leaves the index on it.
                if (!strParams[nParamIndex].Equals("Tempo", StringComparison.CurrentCultureIgnoreCase))
                {
                    throw new UserException(CommandResult.Unknown);
                }
                else
                {
                    nParamIndex++;
                }

                //--------------------
                // ２つ目のパラメータ
                //--------------------
                if (SkipNullParam(strParams, ref nParamIndex) < 0)
                {
                    throw new UserException(
                        CommandResult.CommandError,
                        "TEMPO コマンドの値が記述されていません。");
                }
                
                if (!strParams[nParamIndex++].Equals("="))
                {
                    throw new UserException(
                        CommandResult.CommandError,
                        "TEMPO コマンドの値をイコール ( \"=\" ) で指定してください。( 例 ：TEMPO=60 ) ");
                }

                //--------------------
                // ３つ目のパラメータ
                //--------------------
                if (SkipNullParam(strParams, ref nParamIndex) < 0)
                {
                    throw new UserException(
                        CommandResult.CommandError,
                        "TEMPO コマンドの値が記述されていません。");
                }
                
                int nTempo;
                // The accepted range is again 1 to MaxTempo, with one message for all three
                // failures.
                if (!Int32.TryParse(
                        strParams[nParamIndex++],
                        out nTempo))
                {
                    throw new UserException(
                        CommandResult.CommandError,
                        String.Format(
                            "TEMPO コマンドの値が不正です。[ 1 ～ {0} ] の範囲の値を指定してください。",
                            MaxTempo));
                }
                else if (nTempo < 1)
                {
                    throw new UserException(
                        CommandResult.CommandError,
                        String.Format(
                            "TEMPO コマンドの値が不正です。[ 1 ～ {0} ] の範囲の値を指定してください。",
                            MaxTempo));
                }
                else if (nTempo > MaxTempo)
                {
                    throw new UserException(
                        CommandResult.CommandError,
                        String.Format(
                            "TEMPO コマンドの値が不正です。[ 1 ～ {0} ] の範囲の値を指定してください。",
                            MaxTempo));
                }

                //--------------------
                // ノートイベントを消す
                //--------------------
                int nStepTime = WriteNoteOffEvents(smfWriter, m_StepTime.Value, out strErrorMsg);
                // A negative return from WriteNoteOffEvents aborts with WriteError. Otherwise the
                // return replaces the pending step time below.
                if (nStepTime < 0)
                {
                    throw new UserException(
                        CommandResult.WriteError, strErrorMsg);
                }
                
                // Only track file index 0 adds the TempoCommand. Other track files still validate
                // the command and update the step time, but they add nothing more to the shared
                // conductor list.
                if (nAccompTrackFileIndex == 0)
                {
                    m_ConductorCommandList.Add(new TempoCommand(m_uConductorDeltaTime, nTempo));
                }
                
                //--------------------
                // m_StepTime を更新
                //--------------------
                m_StepTime.SetValue(nStepTime);
            }
            catch (UserException ex)
            {
                commandResult = (CommandResult)ex.Object;
                strErrorMsg = ex.Message;
            }
            catch (Exception ex)
            {
                commandResult = CommandResult.FatalError;
                strErrorMsg =
                    "TEMPO コマンドを書き込み中にエラーが発生しました。"
                        + ex.Message;
            }
            
            return commandResult;
        }
        
        //================
        // メソッド（音色）
        //================
        /// <summary>
        /// 音色コマンドを解析して、Smf バイナリデータにWriteする
        /// </summary>
        /// <param name="smfWriter">SmfWriter インスタンス</param>
        /// <param name="strParams">Key と Value の文字列配列がセット</param>
        /// <param name="nParamIndex">簡易文字列配列のインデックス</param>
        /// <param name="strErrorMsg">エラーメッセージ</param>
        /// <returns>実行結果</returns>
        private CommandResult WriteSetToneEvent(
            SmfWriter smfWriter, string[] strParams, ref int nParamIndex, out string strErrorMsg)
        {
            // The keyword "Tone", "=" and a value from 1 to 128 are parsed, any pending notes are
            // handled through WriteNoteOffEvents, and then one tone event is written.
            CommandResult commandResult = CommandResult.Success;
            strErrorMsg = String.Empty;
            
            try
            {
                //--------------------
                // 最初のパラメータ
                //--------------------
                if (SkipNullParam(strParams, ref nParamIndex) < 0)
                {
                    throw new UserException(CommandResult.Unknown);
                }
                
                // A token other than "Tone" gives Unknown.
                if (!strParams[nParamIndex].Equals("Tone", StringComparison.CurrentCultureIgnoreCase))
                {
                    throw new UserException(CommandResult.Unknown);
                }
                else
                {
                    nParamIndex++;
                }

                //--------------------
                // ２つ目のパラメータ
                //--------------------
                if (SkipNullParam(strParams, ref nParamIndex) < 0)
                {
                    throw new UserException(
                        CommandResult.CommandError,
                        "TONE コマンドの値が記述されていません。");
                }
                
                if (!strParams[nParamIndex++].Equals("="))
                {
                    throw new UserException(
                        CommandResult.CommandError,
                        "TONE コマンドの値をイコール ( \"=\" ) で指定してください。( 例 ：TONE=1 ) ");
                }

                //--------------------
                // ３つ目のパラメータ
                //--------------------
                if (SkipNullParam(strParams, ref nParamIndex) < 0)
                {
                    throw new UserException(
                        CommandResult.CommandError,
                        "TONE コマンドの値が記述されていません。");
                }
                
                int nTone;
                // TONE accepts 1 to 128. A non-number, 0 or less, and above 128 all produce the
                // same message.
                if (!Int32.TryParse(
                        strParams[nParamIndex++],
                        out nTone))
                {
                    throw new UserException(
                        CommandResult.CommandError,
                        "TONE コマンドの値が不正です。[ 1 ～ 128 ] の範囲の値を指定してください。");
                }
                else if (nTone < 1)
                {
                    throw new UserException(
                        CommandResult.CommandError,
                        "TONE コマンドの値が不正です。[ 1 ～ 128 ] の範囲の値を指定してください。");
                }
                else if (nTone > 128)
                {
                    throw new UserException(
                        CommandResult.CommandError,
                        "TONE コマンドの値が不正です。[ 1 ～ 128 ] の範囲の値を指定してください。");
                }

                //--------------------
                // ノートイベントを消す
                //--------------------
                int nStepTime = WriteNoteOffEvents(smfWriter, m_StepTime.Value, out strErrorMsg);
                // A negative step time from WriteNoteOffEvents is a write failure, reported as
                // WriteError with its message.
                if (nStepTime < 0)
                {
                    throw new UserException(
                        CommandResult.WriteError, strErrorMsg);
                }
                
                // The value written is nTone - 1, so TONE=1 gives 0 and TONE=128 gives 127, the 0
                // to 127 range of a MIDI program number. The event's delta is the step time
                // returned above, on channel m_nChannelNo cast to byte.
                if (smfWriter.WriteToneChangeEvent(
                         (uint)nStepTime,
                         (byte)m_nChannelNo,
                         (byte)(nTone - 1)) < 0)
                {
                    throw new UserException(
                        CommandResult.WriteError,
                        "TONE コマンドを書き込み中にエラーが発生しました。");
                }
                
                //--------------
                // ステップ時間
                //--------------
                m_uConductorDeltaTime += (uint)m_StepTime.Value;

                // The conductor delta has just been advanced by the pending step time. Clearing
                // the step time makes the next event count its delta from this tone change.
                m_StepTime.Clear();
            }
            catch (UserException ex)
            {
                commandResult = (CommandResult)ex.Object;
                strErrorMsg = ex.Message;
            }
            catch (Exception ex)
            {
                commandResult = CommandResult.FatalError;
                strErrorMsg =
                    "TONE コマンドを書き込み中にエラーが発生しました。"
                        + ex.Message;
            }
            
            return commandResult;
        }
        
        /// <summary>
        /// 音色コマンドを解析して、Accomp に追加する
        /// </summary>
        /// <param name="accomp">Accomp クラスインスタンス</param>
        /// <param name="strParams">Key と Value の文字列配列がセット</param>
        /// <param name="nParamIndex">簡易文字列配列のインデックス</param>
        /// <param name="strErrorMsg">エラーメッセージ</param>
        /// <returns>実行結果</returns>
        private CommandResult WriteSetToneEvent(
            Accomp accomp, string[] strParams, ref int nParamIndex, out string strErrorMsg)
        {
            // This parses exactly like the SMF overload, but it records an accompaniment item and
            // does not call WriteNoteOffEvents.
            CommandResult commandResult = CommandResult.Success;
            strErrorMsg = String.Empty;
            
            try
            {
                //--------------------
                // 最初のパラメータ
                //--------------------
                if (SkipNullParam(strParams, ref nParamIndex) < 0)
                {
                    throw new UserException(CommandResult.Unknown);
                }
                
                if (!strParams[nParamIndex].Equals("Tone", StringComparison.CurrentCultureIgnoreCase))
                {
                    throw new UserException(CommandResult.Unknown);
                }
                else
                {
                    nParamIndex++;
                }

                //--------------------
                // ２つ目のパラメータ
                //--------------------
                if (SkipNullParam(strParams, ref nParamIndex) < 0)
                {
                    throw new UserException(
                        CommandResult.CommandError,
                        "TONE コマンドの値が記述されていません。");
                }
                
                if (!strParams[nParamIndex++].Equals("="))
                {
                    throw new UserException(
                        CommandResult.CommandError,
                        "TONE コマンドの値をイコール ( \"=\" ) で指定してください。( 例 ：TONE=1 ) ");
                }

                //--------------------
                // ３つ目のパラメータ
                //--------------------
                if (SkipNullParam(strParams, ref nParamIndex) < 0)
                {
                    throw new UserException(
                        CommandResult.CommandError,
                        "TONE コマンドの値が記述されていません。");
                }
                
                int nTone;
                if (!Int32.TryParse(
                        strParams[nParamIndex++],
                        out nTone))
                {
                    throw new UserException(
                        CommandResult.CommandError,
                        "TONE コマンドの値が不正です。[ 1 ～ 128 ] の範囲の値を指定してください。");
                }
                else if (nTone < 1)
                {
                    throw new UserException(
                        CommandResult.CommandError,
                        "TONE コマンドの値が不正です。[ 1 ～ 128 ] の範囲の値を指定してください。");
                }
                else if (nTone > 128)
                {
                    throw new UserException(
                        CommandResult.CommandError,
                        "TONE コマンドの値が不正です。[ 1 ～ 128 ] の範囲の値を指定してください。");
                }

                // The queued item holds the program number nTone - 1 (so TONE=1 gives 0), the
                // channel, and the current pending step time as its delta.
                accomp.Items.Add(new AccompToneItem(
                                         (byte)(nTone - 1),
                                         (byte)m_nChannelNo,
                                         (uint)m_StepTime.Value));
                
                //--------------
                // ステップ時間
                //--------------
                m_uConductorDeltaTime += (uint)m_StepTime.Value;

                // As in the SMF path, the conductor delta is advanced by the pending time, which
                // is then cleared.
                m_StepTime.Clear();
            }
            catch (UserException ex)
            {
                commandResult = (CommandResult)ex.Object;
                strErrorMsg = ex.Message;
            }
            catch (Exception ex)
            {
                commandResult = CommandResult.FatalError;
                strErrorMsg =
                    "TONE コマンドを書き込み中にエラーが発生しました。"
                        + ex.Message;
            }
            
            return commandResult;
        }
        
        //================
        // メソッド（ペダル）
        //================
        /// <summary>
        /// ペダルコマンドを解析して、Smf バイナリデータにWriteする
        /// </summary>
        /// <param name="smfWriter">SmfWriter クラスインスタンス</param>
        /// <param name="strParams">Key と Value の文字列配列がセット</param>
        /// <param name="nParamIndex">簡易文字列配列のインデックス</param>
        /// <param name="strErrorMsg">エラーメッセージ</param>
        /// <returns>実行結果</returns>
        private CommandResult WritePedalEvent(
            SmfWriter smfWriter,
            string[] strParams,
            ref int nParamIndex,
            out string strErrorMsg)
        {
            // A pedal command is a single token with no "=".
            CommandResult commandResult = CommandResult.Success;
            strErrorMsg = String.Empty;
            
            try
            {
                //--------------------
                // 最初のパラメータ
                //--------------------
                if (SkipNullParam(strParams, ref nParamIndex) < 0)
                {
                    throw new UserException(CommandResult.Unknown);
                }
                
                int nPedalKeyValue;
                // Only "PedOn" or "PedOff" in any case is accepted. Any other token, including
                // "Pedal" whose suffix is "AL", gives Unknown.
                if (strParams[nParamIndex].StartsWith("Ped", StringComparison.CurrentCultureIgnoreCase))
                {
                	// Substring(3) takes the text after the prefix, which StartsWith has shown to
                	// be present, so this call cannot throw.
                	switch(strParams[nParamIndex].Substring(3).ToUpper())
                	{
                        case "ON":
                        	// Pedal on uses controller value 127 and pedal off uses 0, the usual
                        	// extremes of a MIDI controller.
                        	nPedalKeyValue = 127;
                        	break;
                        	
                        case "OFF":
                        	nPedalKeyValue = 0;
                        	break;
                        	
                        default:
                        	throw new UserException(CommandResult.Unknown);
                	}
                }
                else
                {
                    throw new UserException(CommandResult.Unknown);
                }

                // The index advances only after a pedal token has been recognised.
                nParamIndex++;

                int nStepTime = WriteNoteOffEvents(smfWriter, m_StepTime.Value, out strErrorMsg);
                // A negative result from WriteNoteOffEvents aborts with WriteError. Otherwise its
                // value is the delta of the control change below, which writes controller 64, the
                // MIDI sustain (damper) pedal, with 127 or 0.
                if (nStepTime < 0)
                {
                    throw new UserException(
                        CommandResult.WriteError, strErrorMsg);
                }
                
                // コントロールチェンジ
                if (smfWriter.WriteControlChangeEvent(
                        (uint)nStepTime,
                        (byte)m_nChannelNo,
                        64,
                        (byte)nPedalKeyValue) < 0)
                {
                    throw new UserException(
                        CommandResult.WriteError,
                        "ペダルコマンドを書き込み中にエラーが発生しました。");
                }
                
                //--------------
                // ステップ時間
                //--------------
                m_uConductorDeltaTime += (uint)m_StepTime.Value;

                // After the event, the conductor delta is advanced by the pending step time and
                // the step time is cleared.
                m_StepTime.Clear();
            }
            catch (UserException ex)
            {
                commandResult = (CommandResult)ex.Object;
                strErrorMsg = ex.Message;
            }
            catch (Exception ex)
            {
                commandResult = CommandResult.FatalError;
                strErrorMsg =
                    "ペダルコマンドを書き込み中にエラーが発生しました。"
                        + ex.Message;
            }
            
            return commandResult;
        }

        /// <summary>
        /// ペダルコマンドを解析して、Accomp に追加する
        /// </summary>
        /// <param name="accomp">Accomp クラスインスタンス</param>
        /// <param name="strParams">Key と Value の文字列配列がセット</param>
        /// <param name="nParamIndex">簡易文字列配列のインデックス</param>
        /// <param name="strErrorMsg">エラーメッセージ</param>
        /// <returns>実行結果</returns>
        private CommandResult WritePedalEvent(
            Accomp accomp,
            string[] strParams,
            ref int nParamIndex,
            out string strErrorMsg)
        {
            // This parses exactly like the SMF pedal overload, but it records an accompaniment
            // item and does not call WriteNoteOffEvents.
            CommandResult commandResult = CommandResult.Success;
            strErrorMsg = String.Empty;
            
            try
            {
                //--------------------
                // 最初のパラメータ
                //--------------------
                if (SkipNullParam(strParams, ref nParamIndex) < 0)
                {
                    throw new UserException(CommandResult.Unknown);
                }
                
                int nPedalKeyValue;
                if (strParams[nParamIndex].StartsWith("Ped", StringComparison.CurrentCultureIgnoreCase))
                {
                	switch(strParams[nParamIndex].Substring(3).ToUpper())
                	{
                        case "ON":
                        	nPedalKeyValue = 127;
                        	break;
                        	
                        case "OFF":
                        	nPedalKeyValue = 0;
                        	break;
                        	
                        default:
                        	throw new UserException(CommandResult.Unknown);
                	}
                }
                else
                {
                    throw new UserException(CommandResult.Unknown);
                }

                // The index moves past the single pedal token.
                nParamIndex = nParamIndex + 1;
                // The item records controller 64, the value 127 or 0, the channel, and the pending
                // step time as its delta.
                accomp.Items.Add(new AccompControlChangeItem(
                                    64, (byte)nPedalKeyValue, (byte)m_nChannelNo, (uint)m_StepTime.Value));
                
                //--------------
                // ステップ時間
                //--------------
                m_uConductorDeltaTime += (uint)m_StepTime.Value;

                // As in the SMF path, the step time is added to the conductor delta and then
                // cleared.
                m_StepTime.Clear();
            }
            catch (UserException ex)
            {
                commandResult = (CommandResult)ex.Object;
                strErrorMsg = ex.Message;
            }
            catch (Exception ex)
            {
                commandResult = CommandResult.FatalError;
                strErrorMsg =
                    "ペダルコマンドを書き込み中にエラーが発生しました。"
                        + ex.Message;
            }
            
            return commandResult;
        }

        /// <summary>
        /// キー情報と発音情報を解析して、プライベートデータへの保存を行う
        /// （文字列置換用）
        /// </summary>
        private CommandResult SetKeyAndNote(RichTextBox richTextBox, IntPtr hWnd, int nTranspose, ref PlayText currentPlayText, ref PlayText previousPlayText, out string strErrorMsg)
        {
            // The key and note results are tracked separately and combined into one result at the
            // end.
            CommandResult keyCommandResult = CommandResult.Unknown;
            CommandResult noteCommandResult = CommandResult.Unknown;
            strErrorMsg = String.Empty;

            int nKey;
            // The same selected text is analysed twice, once as a key and once as a note with
            // transposition and a rest flag. A positive result starts a new item, and 0 is treated
            // as continuing the NoteText already in progress.
            int nKeyCheckResult = this.AnalyzeNoteParam(richTextBox.SelectedText, out nKey);
            byte byNote;
            bool fRest;
            int nNoteCheckResult = this.AnalyzeNoteParam(richTextBox.SelectedText, out byNote, nTranspose, out fRest, out strErrorMsg);

            // If either analysis is positive, the current object is cloned into previousPlayText
            // and replaced by a new NoteText. That NoteText gets a key part, a note part, or both,
            // all at the same selection.
            if ((nKeyCheckResult > 0) || (nNoteCheckResult > 0))
            {
                previousPlayText = (PlayText)currentPlayText.Clone();
                currentPlayText = new NoteText();
                if (nKeyCheckResult > 0)
                {
                    ((NoteText)currentPlayText).KeyPlayText = new KeyPlayText(hWnd, richTextBox.SelectionStart, richTextBox.SelectionLength, nKey);
                }
                // A new note part takes the current channel and the velocity carried in
                // m_nVelocity.
                if (nNoteCheckResult > 0)
                {
                    ((NoteText)currentPlayText).PlayNoteOnText = new PlayNoteOnText(hWnd, richTextBox.SelectionStart, richTextBox.SelectionLength, byNote, this.m_nChannelNo, this.m_nVelocity, fRest);
                }

                // Starting a new item counts as Success for both results, whichever part was
                // created.
                keyCommandResult = CommandResult.Success;
                noteCommandResult = CommandResult.Success;
            }
            else if ((nKeyCheckResult == 0) || (nNoteCheckResult == 0))
            {
                // A continuation applies only while the object in progress is a NoteText, and each
                // part is fed only if it was created.
                if (currentPlayText is NoteText)
                {
                    if ((nKeyCheckResult == 0) && (((NoteText)currentPlayText).KeyPlayText != null))
                    {
                        KeyPlayText keyPlayText = ((NoteText)currentPlayText).KeyPlayText;
                        keyCommandResult = keyPlayText.AddText(richTextBox.SelectedText, out strErrorMsg);
                        // The key table is updated only when the key part completes. The entry for
                        // that key is set to its accidental mark.
                        if (keyPlayText.Completed)
                        {
                            m_nKey[keyPlayText.Key] = keyPlayText.AccidentalMark;
                        }
                    }
                    if ((nNoteCheckResult == 0) && (((NoteText)currentPlayText).PlayNoteOnText != null))
                    {
                        PlayNoteOnText playNoteOnText = ((NoteText)currentPlayText).PlayNoteOnText;
                        noteCommandResult = playNoteOnText.AddText(richTextBox.SelectedText, out strErrorMsg);

                        // The velocity is copied back each time text is added, so a velocity given
                        // here is used by the next note part created above.
                        this.m_nVelocity = playNoteOnText.Velocity;
                    }
                }
            }

            // The results combine as follows: Success if either is Success. Otherwise CommandError
            // if either is anything other than Unknown, and Unknown only when both are Unknown.
            // For example, a key CommandError with a note Unknown gives CommandError.
            if ((keyCommandResult != CommandResult.Success) && (noteCommandResult != CommandResult.Success))
            {
                if ((keyCommandResult == CommandResult.CommandError) && (noteCommandResult == CommandResult.CommandError))
                {
                    return CommandResult.CommandError;
                }
                else if ((keyCommandResult != CommandResult.Unknown) || (noteCommandResult != CommandResult.Unknown))
                {
                    return CommandResult.CommandError;
                }
                else
                {
                    // Unknown tells the caller that the text is neither key nor note text.
                    // strErrorMsg holds whatever the last analysis or AddText call wrote.
                    return CommandResult.Unknown;
                }
            }

            return CommandResult.Success;
        }
    }
}

/*
 * Parses chord chart lines into tracks. Each line has its "//" comment cut off and is split into
 * tokens on spaces, full-width spaces and tabs. A Track followed by a number, or ChordTrack
 * (number -1), switches the current track. Every other token belongs to the current track, which
 * starts at 0 and carries over from one line to the next. The constructor builds the sorted list
 * of distinct track numbers that have tokens. GetTrackLines collects, line by line, the tokens of
 * one track. The static IsTrackCommand overloads recognise the same tokens and report the result
 * in different forms for different callers.
 */
using System;
using System.Collections.Generic;
using System.Text;

using UserExceptionClassLibrary;

namespace ChordRichTextBoxClassLibrary
{
    public class Tracks
    {
        public const int ChordTrackNo = -1;     // コード譜トラック番号

        private string[] m_strLines;            // コード譜全体を行単位に分割した行配列( 「//」以降のコメントを含む )
        private int[] m_nTrackNumbers;          // トラック番号配列

        // コンストラクタ
        public Tracks(string[] strLines)
        {
            m_strLines = strLines;

            GetTrackNumbers();
        }

        // （QListView用） m_strLinesの全行を走査して、トラック番号リストを作成する
        private void GetTrackNumbers()
        {
            var calculatedTrackNumbers = new List<int>();

                // Tokens that come before any track command belong to track 0.
                int nTrackNo = 0;

                for (int nLineIndex = 0; nLineIndex < m_strLines.Length; nLineIndex++)
                {
                    string strTrimLine = TrackLine.TrimComment(m_strLines[nLineIndex]);

                    if (strTrimLine.Length == 0)
                    {
                        continue;
                    }

                    string[] strParams = strTrimLine.Split(new char[]{ ' ', '　', '\t' }, StringSplitOptions.RemoveEmptyEntries);

                    foreach(string strParam in strParams)
                    {
                        // A number is recorded only when a non-command token follows it. For
                        // example, a line "Track2" with nothing after it adds nothing, while
                        // "Track2 C Am" adds 2.
                        if (!IsTrackCommand(strParam, ref nTrackNo) && !calculatedTrackNumbers.Contains(nTrackNo))
                        {
                            calculatedTrackNumbers.Add(nTrackNo);
                        }
                    }
                }

                calculatedTrackNumbers.Sort();

            m_nTrackNumbers = calculatedTrackNumbers.ToArray();
        }

        // listBoxOut用
        public static bool IsTrackCommand(string strParam, ref int nTrackNo)
        {
            // Returns true and updates nTrackNo only for Track followed by a number of 0 or more,
            // or for ChordTrack. Tokens such as "Track", "Trackx" or "Track-1" return false and
            // leave nTrackNo unchanged, so callers treat them as ordinary tokens.
            bool fIsTrackCommand = true;
            try
            {
                if (strParam.StartsWith("Track", StringComparison.CurrentCultureIgnoreCase))
                {
                    string strTrackNumber = strParam.Substring("Track".Length);

                    if (!int.TryParse(strTrackNumber, out int calcTrackNo))
                    {
                        throw new UserException(-1);
                    }
                    else if( calcTrackNo < 0 )
                    {
                        throw new UserException(-2);     // トラック番号不正
                    }
                    nTrackNo = calcTrackNo;
                }
                else if (strParam.Equals("ChordTrack", StringComparison.CurrentCultureIgnoreCase))
                {
                    nTrackNo = ChordTrackNo;
                }
                else
                {
                    throw new UserException(-3);        // 解析不能
                }
            }
            catch (Exception)
            {
                fIsTrackCommand = false;	// エラー
            }

            return fIsTrackCommand;
        }

        // ChordTextTempWork用
        public static int IsTrackCommand(string strParam, out string strErrorMsg)
        {
            // Returns 1 for a valid track command. A bad Track number returns the UserException
            // code along with its message. Any other token throws UserException(0), and that
            // exception's Code becomes the result.
            int nRetCode = 1;			// 正常終了
            strErrorMsg = string.Empty;	// エラーメッセージ

            try
            {
                if( strParam.StartsWith( "Track", StringComparison.CurrentCultureIgnoreCase ))
                {
                    string strTrackNumber = strParam.Substring( "Track".Length );

                    if( ! int.TryParse( strTrackNumber, out int nTrackNo ))
                    {
                        throw new UserException( -1, "トラックコマンドの値が不正です。" + string.Format( "[ 0 ～ {0} ] の範囲の値を指定してください。", int.MaxValue ));
                    }
                    else if( nTrackNo < 0 )
                    {
                        throw new UserException( -2, "トラックコマンドの値が不正です。" + string.Format( "[ 0 ～ {0} ] の範囲の値を指定してください。", int.MaxValue ));     // トラック番号不正
                    }
                }
                else if( strParam.Equals( "ChordTrack", StringComparison.CurrentCultureIgnoreCase ))
                {
                }
                else
                {
                    throw new UserException( 0 );
                }
            }
            catch( UserException ex )
            {
                nRetCode = ex.Code;         // エラーコード
                strErrorMsg = ex.Message;	// エラーメッセージ
            }
            catch( Exception ex )
            {
                nRetCode = -1;				// 不明なエラー
                strErrorMsg = "トラックコマンドを解析中にエラーが発生しました。" + ex.Message;
            }

            return nRetCode;
        }

        // tracksFromArrangementText用
        public static int IsTrackCommand(string strParam, out int nTrackNo, out string strErrorMsg)
        {
            int nRetCode    = 1;        // 正常終了
            // Non-track tokens keep the starting value of 1. A failed parse leaves nTrackNo at 0,
            // because int.TryParse writes its out argument even when it fails.
            nTrackNo        = 1;        // トラック番号(1～)
            strErrorMsg     = string.Empty;          // エラーメッセージ

            try
            {
                if (strParam.StartsWith("Track", StringComparison.CurrentCultureIgnoreCase))
                {
                    string strTrackNumber = strParam.Substring("Track".Length);

                    if (!int.TryParse(strTrackNumber, out nTrackNo))
                    {
                        throw new UserException(-1, "トラックコマンドの値が不正です。" + string.Format("[ 0 ～ {0} ] の範囲の値を指定してください。", int.MaxValue));
                    }
                    else if (nTrackNo < 0)
                    {
                        throw new UserException(-2, "トラックコマンドの値が不正です。" + string.Format("[ 0 ～ {0} ] の範囲の値を指定してください。", int.MaxValue));     // トラック番号不正
                    }
                }
                else if (strParam.Equals("ChordTrack", StringComparison.CurrentCultureIgnoreCase))
                {
                    nTrackNo = ChordTrackNo;
                }
                else
                {
                    throw new UserException(0);
                }
            }
            catch (UserException ex)
            {
                nRetCode    = ex.Code;					// エラーコード
                strErrorMsg = ex.Message;		        // エラーメッセージ
            }
            catch (Exception ex)
            {
                nRetCode    = -1;						// 不明なエラー
                strErrorMsg = "トラックコマンドを解析中にエラーが発生しました。" + ex.Message;
            }

            return nRetCode;
        }

        // ChordRichTextBoxExtension.IndexOfTrackCommand用
        public static int IndexOfTrackCommand(string strLine, int nStartIndex, out bool fChordTrack)
        {
            int nIndex;

            try
            {
                fChordTrack = false;
                // Because "ChordTrack" contains "Track" five characters in, a ChordTrack at
                // position p also yields a "Track" match at p+5 unless an earlier Track exists. In
                // that case the ChordTrack index is lower and the else branch reports it with
                // fChordTrack set to true. For example, "C ChordTrack" from 0 gives 2 and true.
                int nTrackIndex = strLine.IndexOf("Track", nStartIndex, StringComparison.CurrentCultureIgnoreCase);
                int nChordTrackIndex = strLine.IndexOf("ChordTrack", nStartIndex, StringComparison.CurrentCultureIgnoreCase);

                if (nTrackIndex < nChordTrackIndex)
                {
                    if (nTrackIndex < 0)
                    {
                        nIndex = nChordTrackIndex;
                        fChordTrack = (nChordTrackIndex >= 0) ? true : false;
                    }
                    else
                    {
                        nIndex = nTrackIndex;
                    }
                }
                else
                {
                    // When neither word is found, both indexes are -1 and this branch returns -1
                    // with fChordTrack false.
                    if (nChordTrackIndex < 0)
                    {
                        nIndex = nTrackIndex;
                    }
                    else
                    {
                        nIndex = nChordTrackIndex;
                        fChordTrack = (nChordTrackIndex >= 0) ? true : false;
                    }
                }
            }
            catch (Exception)
            {
                // A null line or a start index out of range ends up here and returns -1.
                nIndex = -1;
                fChordTrack = false;
            }

            return nIndex;
        }

        // コード譜で使われているトラック番号を返す（QListView用）
        public int[] TrackNumbers
        {
            get { return m_nTrackNumbers; }
        }

        // トラック（コード譜トラック、メロディトラック、カウンタメロディトラックの総称。オブリガートトラックを含む。）の数
        public int Count
        {
            get
            {
                // Counts distinct track numbers, including -1 when the chord track has content.
                return m_nTrackNumbers.Length;
            }
        }

        // コード譜で使われているトラック番号にコードトラック番号があるか
        public bool ContainsChordTrackInTrackNumbers()
        {
            bool fContainsChordTrackInTrackNumbers = false;

            try
            {
                foreach(int nTrackNo in m_nTrackNumbers)
                {
                    if( nTrackNo == ChordTrackNo )
                    {
                        fContainsChordTrackInTrackNumbers = true;
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                e.GetType();
                fContainsChordTrackInTrackNumbers = false;
            }

            return fContainsChordTrackInTrackNumbers;
        }

        // コード譜トラック（全体）があるか
        public bool ContainsChordTrack()
        {
            // Requires both conditions: the chord track number was found when the instance was
            // built, and a fresh scan of the lines finds chord-track content.
            bool	fContainsChordTrack = true;

            try
            {
                // トラック番号一覧にてコード譜トラックがない
                if( ! ContainsChordTrackInTrackNumbers() )
                {
                    throw new UserException(-1);
                }

                // トラックコマンドを制御してコード譜があるか確認する
                if( ! ContainsChordTrack( m_strLines ) )
                {
                    throw new UserException(-2);
                }
            }
            catch (Exception e)
            {
                e.GetType();
                fContainsChordTrack = false;
            }

            return fContainsChordTrack;
        }

        // コード譜の1行でトラックコマンドを制御した場合にコード譜が残る行があるか
        public static bool ContainsChordTrack(string[] strLines)
        {
            bool fContainsChordTrack = false;

            try
            {
                // The current track starts at 0 and carries over between lines, so content is
                // counted only when it follows a ChordTrack command. The scan stops at the first
                // line that has such content.
                int nTrackNo = 0;
                // コード譜全てのトラックコマンドを制御してコード譜がないとき
                for( int nLineIndex = 0; nLineIndex < strLines.Length; nLineIndex++ )
                {
                    string strTrimLine = TrackLine.TrimComment(strLines[nLineIndex]);

                    if (strTrimLine.Length == 0)
                    {
                        continue;
                    }

                    StringBuilder sbSelectLine = new StringBuilder();
                    string[] strParams = strTrimLine.Split(new char[]{ ' ', '　', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                    foreach(string strParam in strParams )
                    {
                        if( ! IsTrackCommand( strParam, ref nTrackNo ) && nTrackNo == ChordTrackNo)
                        {
                            sbSelectLine.Append( strParam + " " );
                        }
                    }

                    if( sbSelectLine.Length > 0 )
                    {
                        fContainsChordTrack = true;
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                e.GetType();
                fContainsChordTrack = false;
            }

            return fContainsChordTrack;
        }
        
        // 指定トラックのトラック行リストを返す（QListView用）
        public TrackLine[] GetTrackLines(int nTargetTrackNo)
        {
            var trackLines = new List<TrackLine>();

                // The current track carries over from line to line, the same way as in
                // GetTrackNumbers.
                int nTrackNo = 0;

                for (int nLineIndex = 0; nLineIndex < m_strLines.Length; nLineIndex++)
                {
                    string strTrimLine = TrackLine.TrimComment(m_strLines[nLineIndex]);

                    if (strTrimLine.Length == 0)
                    {
                        continue;
                    }

                    var sbSelectLine = new StringBuilder();

                    string[] strParams = strTrimLine.Split(new char[]{ ' ', '　', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string strParam in strParams)
                    {
                        if (!IsTrackCommand(strParam, ref nTrackNo) &&
                            nTrackNo == nTargetTrackNo)
                        {
                            sbSelectLine.Append(strParam + " ");
                        }
                    }

                    if (sbSelectLine.Length > 0)
                    {
                        // Keeps the original line index, and joins only that track's tokens with
                        // single spaces, leaving out track commands. For example, with the lines
                        // "Track1 C G" and "Am", target 1 gives (0, "C G") and (1, "Am").
                        trackLines.Add(new TrackLine(nLineIndex, sbSelectLine.ToString().Trim()));
                    }
                }

            return trackLines.ToArray();
        }

        // コード譜トラック行リストを返す（QListView用）
        public TrackLine[] GetChordTrackLines()
        {
            return GetTrackLines( ChordTrackNo );
        }
    }

    // トラック行
    public class TrackLine
    {
        private int m_nLineIndex;
        private string m_strLine;

        public TrackLine(int nLineIndex, string strLine)
        {
            m_nLineIndex = nLineIndex;
            m_strLine = strLine;
        }

        public static string TrimComment(string strLine)
        {
            string strTrimLine;
            // Cuts the line at the first "//" and then trims spaces, full-width spaces and tabs
            // from both ends. For example, " C G // intro" becomes "C G".
            int nCommentStartIndex = strLine.IndexOf("//");

            if( nCommentStartIndex >= 0 )
            {
                strTrimLine = strLine.Remove(nCommentStartIndex);
            }
            else
            {
                strTrimLine = strLine;
            }

            return strTrimLine.Trim( new char[]{ ' ', '　', '\t' } );
        }

        public int LineIndex
        {
            get { return m_nLineIndex; }
        }
        public string Line
        {
            get { return m_strLine; }
        }
    }
}

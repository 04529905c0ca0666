using System;
using System.Windows.Forms;
using System.Collections.Generic;

using UserExceptionClassLibrary;

namespace ChordRichTextBoxClassLibrary
{
	/// <summary>
	/// テキストから MIDI を作成するクラスです。( Make.cs( Make クラスの定義 ) の partial です。 )
	/// </summary>
	public partial class TextMidi : IDisposable
	{
		#region ■ ＭＩＤＩ出力前に必要な解析
		//========================================================================================
		// □ ＭＩＤＩ出力前に必要な解析
		//========================================================================================

		#region ・ SetKey( string[] strParams, ref int nParamIndex, out string strErrorMsg )
		/// <summary>
		/// コマンド（調の臨時記号）を解析します。
		/// </summary>
		/// <param name="strParams">解析するコマンドラインをスペース区切りで格納した string 配列</param>
		/// <param name="nParamIndex">解析開始単語位置のインデックス（スペース区切りした文字列として解釈）</param>
		/// <param name="strErrorMsg">解析中に発生したエラーメッセージ</param>
		/// <returns>CommandResult 列挙型の解析結果</returns>
		private CommandResult SetKey( string[] strParams, ref int nParamIndex, out string strErrorMsg )
		{
			// The result starts as Success and is replaced only in the catch blocks. nIndex is a
			// working copy, so nParamIndex moves only on success or on CommandError.
			CommandResult	commandResult	= CommandResult.Success;
			// Stays empty on success, so callers can rely on an empty message whenever Success is
			// returned.
			strErrorMsg						= string.Empty;

			// Works on a copy so that an Unknown result leaves the caller's position untouched.
			int nIndex	= nParamIndex;

			//------------------------------------------------------------------------------------
			// 変数の初期化
			//------------------------------------------------------------------------------------
			try
			{
				//--------------------------------------------------------------------------------
				// 最初の空白位置の検索
				//--------------------------------------------------------------------------------
				if( SkipNullParam( strParams, ref nIndex ) < 0 )
					throw new UserException( CommandResult.Unknown );

				//--------------------------------------------------------------------------------
				// コマンド行の解析（音階指定の設定）
				//--------------------------------------------------------------------------------
				int nKeyIndex;
				// The word at the current position must be one of the seven note names; it is
				// mapped to m_nKey slots 0 to 6 in the order C, D, E, F, G, A, B. Any other word
				// means the line is not a key command, so Unknown is thrown rather than
				// CommandError.
				if( IsCNote( strParams[nIndex], false ) )
					nKeyIndex	= 0;
				else if( IsDNote( strParams[nIndex], false ) )
					nKeyIndex	= 1;
				else if( IsENote( strParams[nIndex], false ) )
					nKeyIndex	= 2;
				else if( IsFNote( strParams[nIndex], false ) )
					nKeyIndex	= 3;
				else if( IsGNote( strParams[nIndex], false ) )
					nKeyIndex	= 4;
				else if( IsANote( strParams[nIndex], false ) )
					nKeyIndex	= 5;
				else if( IsBNote( strParams[nIndex], false ) )
					nKeyIndex	= 6;
				else
					throw new UserException( CommandResult.Unknown );

				//--------------------------------------------------------------------------------
				// 次の空白位置の検索
				//--------------------------------------------------------------------------------
				++ nIndex;
				// A note name with nothing after it is still treated as "not a key command"
				// (Unknown), not as a malformed one.
				if( SkipNullParam( strParams, ref nIndex ) < 0 )
					throw new UserException( CommandResult.Unknown );

				//--------------------------------------------------------------------------------
				// コマンド行の解析（"="）
				//--------------------------------------------------------------------------------
				if( !strParams[nIndex++].Equals( "=" ) )
					throw new UserException( CommandResult.Unknown );

				//--------------------------------------------------------------------------------
				// 次の空白位置の検索
				//--------------------------------------------------------------------------------
				if( SkipNullParam( strParams, ref nIndex ) < 0 )
					throw new UserException( CommandResult.CommandError, "指定のノートの臨時記号をイコール ( \"=\" ) で指定してください。( 例 ：ド=# ) " );

				//--------------------------------------------------------------------------------
				// コマンド行の解析（音階指定の設定）
				//--------------------------------------------------------------------------------
				string strAccidental	= strParams[nIndex++];
				// Sharp may be written three ways and maps to +1. "N" in any case maps to 0. Only
				// lower-case "b" or "♭" maps to -1, so "B" here is rejected with CommandError. For
				// example, "レ = b" stores -1 in m_nKey[1].
				if(	 strAccidental.Equals( "#" ) || strAccidental.Equals( "♯" ) || strAccidental.Equals( "＃" ) )
					m_nKey[nKeyIndex]	= +1;
				else if( strAccidental.Equals( "N", StringComparison.CurrentCultureIgnoreCase ) )
					m_nKey[nKeyIndex]	=  0;
				else if( strAccidental.Equals( "b" ) || strAccidental.Equals( "♭" ) )
					m_nKey[nKeyIndex]	= -1;
				else
					throw new UserException( CommandResult.CommandError, "指定のノートの臨時記号をイコール ( \"=\" ) で指定してください。( 例 ：ド=# ) " );

				//--------------------------------------------------------------------------------
				// 解析終了単語位置の保存
				//--------------------------------------------------------------------------------
				nParamIndex	= nIndex;
			}
			//------------------------------------------------------------------------------------
			catch( UserException ex )
			{
				// UserException.Object carries the CommandResult. Only for CommandError is
				// nParamIndex moved to where parsing stopped; for Unknown it is left at its entry
				// value.
				if(	 ( commandResult = (CommandResult)ex.Object ) == CommandResult.CommandError )
					nParamIndex	= nIndex;
				// For Unknown this is whatever message the exception was built with, since no text
				// is passed at those throws.
				strErrorMsg		= ex.Message;
			}
			//------------------------------------------------------------------------------------
			catch( Exception ex )
			{
				// Any other exception, such as an index past the end of strParams, is reported as
				// FatalError with a fixed prefix before the runtime message.
				commandResult	= CommandResult.FatalError;
				strErrorMsg		= "調の臨時記号を解析中にエラーが発生しました。" + ex.Message;
			}

			// Success, Unknown, CommandError or FatalError, taken from the branches above.
			return commandResult;
		}
		#endregion

		#region ・ SetKey( out string strErrorMsg )
		/// <summary>
		/// コマンド（調の臨時記号）を解析します。
		/// </summary>
		/// <param name="strErrorMsg">解析中に発生したエラーメッセージ</param>
		/// <returns>エラーコード</returns>
		public int SetKey( out string strErrorMsg )
		{
			// 0 means no key command before the caret was malformed; on error it takes the
			// UserException code (-1 in every throw here) or -1.
			int ret = 0;
			strErrorMsg = string.Empty;

			//------------------------------------------------------------------------------------
			// 変数の初期化
			//------------------------------------------------------------------------------------
			try
			{
				ClearKey();	// 全解析クリア

				//--------------------------------------------------------------------------------
				// カレントトラックからトラック№０まで、解析する
				//--------------------------------------------------------------------------------
				for( int nLineNo = 0; nLineNo <= m_ChordRichTextBox.CurrentLineNo; nLineNo ++ )
				{
					//----------------------------------------------------------------------------
					// 解析対象行
					//----------------------------------------------------------------------------
					string strLine = m_ChordRichTextBox.Lines[nLineNo];

					//----------------------------------------------------------------------------
					// 解析対象行からコメントを削除します。
					//----------------------------------------------------------------------------
					int		nCommentIndex		= strLine.IndexOf( "//" );
					string	strIgnoreCommentText	= ( nCommentIndex >= 0 ? strLine.Remove( nCommentIndex ) : strLine ).Trim( new char[] { ' ', '　', '\t' } );

					//----------------------------------------------------------------------------
					// コマンド行の解析（音階指定の設定）
					//----------------------------------------------------------------------------
					int nKeyIndex;
					//----------------------------------------------------------------
					for( int nIndex = 0; ( nKeyIndex = IndexOfCNoteForKey( strIgnoreCommentText, nIndex ) ) >= 0; nIndex = nKeyIndex + 1 )
					{
						// On the caret line, a note found at or after CurrentColumn ends the
						// search for this letter, so only text before the caret counts; earlier
						// lines are scanned in full.
						if( nLineNo == m_ChordRichTextBox.CurrentLineNo ? nKeyIndex >= m_ChordRichTextBox.CurrentColumn : false )
							break;

						// Pads every "=" with spaces before splitting, so "ド=#" and "ド = #" both
						// yield the words note, "=", accidental. Word 0 is the note itself, so
						// reading starts at word 1. Repeated separators produce empty words, which
						// SkipNullParam steps over; it returns a negative value when no word
						// remains.
						string[] strParams = strIgnoreCommentText.Substring( nKeyIndex ).Replace( "=", " = " ).Split( new char[] { ' ', '　', '\t' } );
						int nParamIndex = 1;
						// The 1-based line number and the stripped line, appended to errors so the
						// user can see which text failed.
						string strErrorPosition = string.Format( "{0} 行目： \"{1}\"", nLineNo + 1, strIgnoreCommentText );
				
						//--------------------------------------------------------------------
						// 最初の空白位置の検索
						//--------------------------------------------------------------------
						if( SkipNullParam( strParams, ref nParamIndex ) < 0 )
						{
							// A note name with nothing after it is an ordinary note, not a key
							// command: it is skipped and the search resumes one character after
							// the match.
							nIndex = nKeyIndex + 1;
							continue;
						}

						//--------------------------------------------------------------------
						// コマンド行の解析（"="）
						//--------------------------------------------------------------------
						if( !strParams[nParamIndex++].Equals( "=" ) )
						{
							// Likewise, a note name not followed by "=" is not a key command and
							// is passed over silently.
							nIndex = nKeyIndex + 1;
							continue;
						}

						//--------------------------------------------------------------------
						// 次の空白位置の検索
						//--------------------------------------------------------------------
						if( SkipNullParam( strParams, ref nParamIndex ) < 0 )
							throw new UserException( -1, nLineNo, "指定のノートの臨時記号をイコール ( \"=\" ) で指定してください。( 例 ：ド=# ) "
																			+ System.Environment.NewLine
																			+ strErrorPosition );

						//--------------------------------------------------------------------
						// コマンド行の解析（音階指定の設定）
						//--------------------------------------------------------------------
						string strAccidental = strParams[nParamIndex];
						// Only a note followed by "=" and a word reaches here. Every later match
						// overwrites m_nKey[0], so the last C setting before the caret wins; an
						// unrecognised accidental throws -1 with the line number but without the
						// position text.
						if(	  strAccidental.Equals( "#" ) || strAccidental.Equals( "♯" ) || strAccidental.Equals( "＃" ) )
							m_nKey[0] =  1;
						else if( strAccidental.Equals( "N", StringComparison.CurrentCultureIgnoreCase ) )
							m_nKey[0] =  0;
						else if( strAccidental.Equals( "b" ) || strAccidental.Equals( "♭" ) )
							m_nKey[0] = -1;
						else
							throw new UserException( -1, nLineNo, "指定のノートの臨時記号をイコール ( \"=\" ) で指定してください。( 例 ：ド=# ) " );

						//--------------------------------------------------------------------
						// 解析終了単語位置の保存
						//--------------------------------------------------------------------
						nIndex = nKeyIndex + 1;
					}
					//----------------------------------------------------------------
					for( int nIndex = 0; ( nKeyIndex = IndexOfDNoteForKey( strIgnoreCommentText, nIndex ) ) >= 0; nIndex = nKeyIndex + 1 )
					{
						// Same procedure as the C loop, using IndexOfDNoteForKey and writing slot
						// 1.
						if( nLineNo == m_ChordRichTextBox.CurrentLineNo ? nKeyIndex >= m_ChordRichTextBox.CurrentColumn : false )
							break;

						// Same word split as for C: word 0 is the D note, and "=" is padded so it
						// always stands alone.
						string[] strParams = strIgnoreCommentText.Substring( nKeyIndex ).Replace( "=", " = " ).Split( new char[] { ' ', '　', '\t' } );
						int nParamIndex = 1;
						// Built for every match even though it is used only when the value after
						// "=" is missing.
						string strErrorPosition = string.Format( "{0} 行目： \"{1}\"", nLineNo + 1, strIgnoreCommentText );
				
						//--------------------------------------------------------------------
						// 最初の空白位置の検索
						//--------------------------------------------------------------------
						if( SkipNullParam( strParams, ref nParamIndex ) < 0 )
						{
							// A D note with no following word is a plain note, so the search moves
							// on.
							nIndex = nKeyIndex + 1;
							continue;
						}

						//--------------------------------------------------------------------
						// コマンド行の解析（"="）
						//--------------------------------------------------------------------
						if( !strParams[nParamIndex++].Equals( "=" ) )
						{
							// A D note not followed by "=" is likewise a plain note.
							nIndex = nKeyIndex + 1;
							continue;
						}

						//--------------------------------------------------------------------
						// 次の空白位置の検索
						//--------------------------------------------------------------------
						if( SkipNullParam( strParams, ref nParamIndex ) < 0 )
							throw new UserException( -1, nLineNo, "指定のノートの臨時記号をイコール ( \"=\" ) で指定してください。( 例 ：ド=# ) "
																			+ System.Environment.NewLine
																			+ strErrorPosition );

						//--------------------------------------------------------------------
						// コマンド行の解析（音階指定の設定）
						//--------------------------------------------------------------------
						string strAccidental = strParams[nParamIndex];
						// The last D setting before the caret wins; values are +1, 0 or -1 as for
						// C.
						if(	  strAccidental.Equals( "#" ) || strAccidental.Equals( "♯" ) || strAccidental.Equals( "＃" ) )
							m_nKey[1] =  1;
						else if( strAccidental.Equals( "N", StringComparison.CurrentCultureIgnoreCase ) )
							m_nKey[1] =  0;
						else if( strAccidental.Equals( "b" ) || strAccidental.Equals( "♭" ) )
							m_nKey[1] = -1;
						else
							throw new UserException( -1, nLineNo, "指定のノートの臨時記号をイコール ( \"=\" ) で指定してください。( 例 ：ド=# ) " );

						//--------------------------------------------------------------------
						// 解析終了単語位置の保存
						//--------------------------------------------------------------------
						nIndex = nKeyIndex + 1;
					}
					//----------------------------------------------------------------
					for( int nIndex = 0; ( nKeyIndex = IndexOfENoteForKey( strIgnoreCommentText, nIndex ) ) >= 0; nIndex = nKeyIndex + 1 )
					{
						// Same procedure for E via IndexOfENoteForKey, writing slot 2; the
						// caret-line cut-off applies the same way.
						if( nLineNo == m_ChordRichTextBox.CurrentLineNo ? nKeyIndex >= m_ChordRichTextBox.CurrentColumn : false )
							break;

						// Same word split as for C, starting at the matched E note.
						string[] strParams = strIgnoreCommentText.Substring( nKeyIndex ).Replace( "=", " = " ).Split( new char[] { ' ', '　', '\t' } );
						int nParamIndex = 1;
						string strErrorPosition = string.Format( "{0} 行目： \"{1}\"", nLineNo + 1, strIgnoreCommentText );
				
						//--------------------------------------------------------------------
						// 最初の空白位置の検索
						//--------------------------------------------------------------------
						if( SkipNullParam( strParams, ref nParamIndex ) < 0 )
						{
							// An E note with nothing after it is skipped, not an error.
							nIndex = nKeyIndex + 1;
							continue;
						}

						//--------------------------------------------------------------------
						// コマンド行の解析（"="）
						//--------------------------------------------------------------------
						if( !strParams[nParamIndex++].Equals( "=" ) )
						{
							// An E note not followed by "=" is skipped, not an error.
							nIndex = nKeyIndex + 1;
							continue;
						}

						//--------------------------------------------------------------------
						// 次の空白位置の検索
						//--------------------------------------------------------------------
						if( SkipNullParam( strParams, ref nParamIndex ) < 0 )
							throw new UserException( -1, nLineNo, "指定のノートの臨時記号をイコール ( \"=\" ) で指定してください。( 例 ：ド=# ) "
																			+ System.Environment.NewLine
																			+ strErrorPosition );

						//--------------------------------------------------------------------
						// コマンド行の解析（音階指定の設定）
						//--------------------------------------------------------------------
						string strAccidental = strParams[nParamIndex];
						// The last E setting before the caret is stored in m_nKey[2].
						if(	  strAccidental.Equals( "#" ) || strAccidental.Equals( "♯" ) || strAccidental.Equals( "＃" ) )
							m_nKey[2] =  1;
						else if( strAccidental.Equals( "N", StringComparison.CurrentCultureIgnoreCase ) )
							m_nKey[2] =  0;
						else if( strAccidental.Equals( "b" ) || strAccidental.Equals( "♭" ) )
							m_nKey[2] = -1;
						else
							throw new UserException( -1, nLineNo, "指定のノートの臨時記号をイコール ( \"=\" ) で指定してください。( 例 ：ド=# ) " );

						//--------------------------------------------------------------------
						// 解析終了単語位置の保存
						//--------------------------------------------------------------------
						nIndex = nKeyIndex + 1;
					}
					//----------------------------------------------------------------
					for( int nIndex = 0; ( nKeyIndex = IndexOfFNoteForKey( strIgnoreCommentText, nIndex ) ) >= 0; nIndex = nKeyIndex + 1 )
					{
						// Same procedure for F via IndexOfFNoteForKey, writing slot 3.
						if( nLineNo == m_ChordRichTextBox.CurrentLineNo ? nKeyIndex >= m_ChordRichTextBox.CurrentColumn : false )
							break;

						// Same word split as for C, starting at the matched F note.
						string[] strParams = strIgnoreCommentText.Substring( nKeyIndex ).Replace( "=", " = " ).Split( new char[] { ' ', '　', '\t' } );
						int nParamIndex = 1;
						string strErrorPosition = string.Format( "{0} 行目： \"{1}\"", nLineNo + 1, strIgnoreCommentText );
				
						//--------------------------------------------------------------------
						// 最初の空白位置の検索
						//--------------------------------------------------------------------
						if( SkipNullParam( strParams, ref nParamIndex ) < 0 )
						{
							// An F note with nothing after it is skipped.
							nIndex = nKeyIndex + 1;
							continue;
						}

						//--------------------------------------------------------------------
						// コマンド行の解析（"="）
						//--------------------------------------------------------------------
						if( !strParams[nParamIndex++].Equals( "=" ) )
						{
							// An F note not followed by "=" is skipped.
							nIndex = nKeyIndex + 1;
							continue;
						}

						//--------------------------------------------------------------------
						// 次の空白位置の検索
						//--------------------------------------------------------------------
						if( SkipNullParam( strParams, ref nParamIndex ) < 0 )
							throw new UserException( -1, nLineNo, "指定のノートの臨時記号をイコール ( \"=\" ) で指定してください。( 例 ：ド=# ) "
																			+ System.Environment.NewLine
																			+ strErrorPosition );

						//--------------------------------------------------------------------
						// コマンド行の解析（音階指定の設定）
						//--------------------------------------------------------------------
						string strAccidental = strParams[nParamIndex];
						// The last F setting before the caret is stored in m_nKey[3].
						if(	  strAccidental.Equals( "#" ) || strAccidental.Equals( "♯" ) || strAccidental.Equals( "＃" ) )
							m_nKey[3] =  1;
						else if( strAccidental.Equals( "N", StringComparison.CurrentCultureIgnoreCase ) )
							m_nKey[3] =  0;
						else if( strAccidental.Equals( "b" ) || strAccidental.Equals( "♭" ) )
							m_nKey[3] = -1;
						else
							throw new UserException( -1, nLineNo, "指定のノートの臨時記号をイコール ( \"=\" ) で指定してください。( 例 ：ド=# ) " );

						//--------------------------------------------------------------------
						// 解析終了単語位置の保存
						//--------------------------------------------------------------------
						nIndex = nKeyIndex + 1;
					}
					//----------------------------------------------------------------
					for( int nIndex = 0; ( nKeyIndex = IndexOfGNoteForKey( strIgnoreCommentText, nIndex ) ) >= 0; nIndex = nKeyIndex + 1 )
					{
						// Same procedure for G via IndexOfGNoteForKey, writing slot 4.
						if( nLineNo == m_ChordRichTextBox.CurrentLineNo ? nKeyIndex >= m_ChordRichTextBox.CurrentColumn : false )
							break;

						// Same word split as for C, starting at the matched G note.
						string[] strParams = strIgnoreCommentText.Substring( nKeyIndex ).Replace( "=", " = " ).Split( new char[] { ' ', '　', '\t' } );
						int nParamIndex = 1;
						string strErrorPosition = string.Format( "{0} 行目： \"{1}\"", nLineNo + 1, strIgnoreCommentText );
				
						//--------------------------------------------------------------------
						// 最初の空白位置の検索
						//--------------------------------------------------------------------
						if( SkipNullParam( strParams, ref nParamIndex ) < 0 )
						{
							// A G note with nothing after it is skipped.
							nIndex = nKeyIndex + 1;
							continue;
						}

						//--------------------------------------------------------------------
						// コマンド行の解析（"="）
						//--------------------------------------------------------------------
						if( !strParams[nParamIndex++].Equals( "=" ) )
						{
							// A G note not followed by "=" is skipped.
							nIndex = nKeyIndex + 1;
							continue;
						}

						//--------------------------------------------------------------------
						// 次の空白位置の検索
						//--------------------------------------------------------------------
						if( SkipNullParam( strParams, ref nParamIndex ) < 0 )
							throw new UserException( -1, nLineNo, "指定のノートの臨時記号をイコール ( \"=\" ) で指定してください。( 例 ：ド=# ) "
																			+ System.Environment.NewLine
																			+ strErrorPosition );

						//--------------------------------------------------------------------
						// コマンド行の解析（音階指定の設定）
						//--------------------------------------------------------------------
						string strAccidental = strParams[nParamIndex];
						// The last G setting before the caret is stored in m_nKey[4].
						if(	  strAccidental.Equals( "#" ) || strAccidental.Equals( "♯" ) || strAccidental.Equals( "＃" ) )
							m_nKey[4] =  1;
						else if( strAccidental.Equals( "N", StringComparison.CurrentCultureIgnoreCase ) )
							m_nKey[4] =  0;
						else if( strAccidental.Equals( "b" ) || strAccidental.Equals( "♭" ) )
							m_nKey[4] = -1;
						else
							throw new UserException( -1, nLineNo, "指定のノートの臨時記号をイコール ( \"=\" ) で指定してください。( 例 ：ド=# ) " );

						//--------------------------------------------------------------------
						// 解析終了単語位置の保存
						//--------------------------------------------------------------------
						nIndex = nKeyIndex + 1;
					}
					//----------------------------------------------------------------
					for( int nIndex = 0; ( nKeyIndex = IndexOfANoteForKey( strIgnoreCommentText, nIndex ) ) >= 0; nIndex = nKeyIndex + 1 )
					{
						// Same procedure for A via IndexOfANoteForKey, writing slot 5.
						if( nLineNo == m_ChordRichTextBox.CurrentLineNo ? nKeyIndex >= m_ChordRichTextBox.CurrentColumn : false )
							break;

						// Same word split as for C, starting at the matched A note.
						string[] strParams = strIgnoreCommentText.Substring( nKeyIndex ).Replace( "=", " = " ).Split( new char[] { ' ', '　', '\t' } );
						int nParamIndex = 1;
						string strErrorPosition = string.Format( "{0} 行目： \"{1}\"", nLineNo + 1, strIgnoreCommentText );
				
						//--------------------------------------------------------------------
						// 最初の空白位置の検索
						//--------------------------------------------------------------------
						if( SkipNullParam( strParams, ref nParamIndex ) < 0 )
						{
							// An A note with nothing after it is skipped.
							nIndex = nKeyIndex + 1;
							continue;
						}

						//--------------------------------------------------------------------
						// コマンド行の解析（"="）
						//--------------------------------------------------------------------
						if( !strParams[nParamIndex++].Equals( "=" ) )
						{
							// An A note not followed by "=" is skipped.
							nIndex = nKeyIndex + 1;
							continue;
						}

						//--------------------------------------------------------------------
						// 次の空白位置の検索
						//--------------------------------------------------------------------
						if( SkipNullParam( strParams, ref nParamIndex ) < 0 )
							throw new UserException( -1, nLineNo, "指定のノートの臨時記号をイコール ( \"=\" ) で指定してください。( 例 ：ド=# ) "
																			+ System.Environment.NewLine
																			+ strErrorPosition );

						//--------------------------------------------------------------------
						// コマンド行の解析（音階指定の設定）
						//--------------------------------------------------------------------
						string strAccidental = strParams[nParamIndex];
						// The last A setting before the caret is stored in m_nKey[5].
						if(	  strAccidental.Equals( "#" ) || strAccidental.Equals( "♯" ) || strAccidental.Equals( "＃" ) )
							m_nKey[5] =  1;
						else if( strAccidental.Equals( "N", StringComparison.CurrentCultureIgnoreCase ) )
							m_nKey[5] =  0;
						else if( strAccidental.Equals( "b" ) || strAccidental.Equals( "♭" ) )
							m_nKey[5] = -1;
						else
							throw new UserException( -1, nLineNo, "指定のノートの臨時記号をイコール ( \"=\" ) で指定してください。( 例 ：ド=# ) " );

						//--------------------------------------------------------------------
						// 解析終了単語位置の保存
						//--------------------------------------------------------------------
						nIndex = nKeyIndex + 1;
					}
					//----------------------------------------------------------------
					for( int nIndex = 0; ( nKeyIndex = IndexOfBNoteForKey( strIgnoreCommentText, nIndex ) ) >= 0; nIndex = nKeyIndex + 1 )
					{
						// Same procedure for B via IndexOfBNoteForKey, writing slot 6.
						if( nLineNo == m_ChordRichTextBox.CurrentLineNo ? nKeyIndex >= m_ChordRichTextBox.CurrentColumn : false )
							break;

						// Same word split as for C, starting at the matched B note.
						string[] strParams = strIgnoreCommentText.Substring( nKeyIndex ).Replace( "=", " = " ).Split( new char[] { ' ', '　', '\t' } );
						int nParamIndex = 1;
						string strErrorPosition = string.Format( "{0} 行目： \"{1}\"", nLineNo + 1, strIgnoreCommentText );
				
						//--------------------------------------------------------------------
						// 最初の空白位置の検索
						//--------------------------------------------------------------------
						if( SkipNullParam( strParams, ref nParamIndex ) < 0 )
						{
							// A B note with nothing after it is skipped.
							nIndex = nKeyIndex + 1;
							continue;
						}

						//--------------------------------------------------------------------
						// コマンド行の解析（"="）
						//--------------------------------------------------------------------
						if( !strParams[nParamIndex++].Equals( "=" ) )
						{
							// A B note not followed by "=" is skipped.
							nIndex = nKeyIndex + 1;
							continue;
						}

						//--------------------------------------------------------------------
						// 次の空白位置の検索
						//--------------------------------------------------------------------
						if( SkipNullParam( strParams, ref nParamIndex ) < 0 )
							throw new UserException( -1, nLineNo, "指定のノートの臨時記号をイコール ( \"=\" ) で指定してください。( 例 ：ド=# ) "
																			+ System.Environment.NewLine
																			+ strErrorPosition );

						//--------------------------------------------------------------------
						// コマンド行の解析（音階指定の設定）
						//--------------------------------------------------------------------
						string strAccidental = strParams[nParamIndex];
						// The last B setting before the caret is stored in m_nKey[6].
						if(	  strAccidental.Equals( "#" ) || strAccidental.Equals( "♯" ) || strAccidental.Equals( "＃" ) )
							m_nKey[6] =  1;
						else if( strAccidental.Equals( "N", StringComparison.CurrentCultureIgnoreCase ) )
							m_nKey[6] =  0;
						else if( strAccidental.Equals( "b" ) || strAccidental.Equals( "♭" ) )
							m_nKey[6] = -1;
						else
							throw new UserException( -1, nLineNo, "指定のノートの臨時記号をイコール ( \"=\" ) で指定してください。( 例 ：ド=# ) " );

						//--------------------------------------------------------------------
						// 解析終了単語位置の保存
						//--------------------------------------------------------------------
						nIndex = nKeyIndex + 1;
					}
				}
			}
			//------------------------------------------------------------------------------------
			catch( UserException ex )
			{
				// Object holds the 0-based line number given at the throw, so the faulty line is
				// selected in the editor. Slots set before the error keep their values.
				m_ChordRichTextBox.SelectLine( (int)ex.Object );
				ret			= ex.Code;
				strErrorMsg	= ex.Message;
			}
			//------------------------------------------------------------------------------------
			catch( Exception ex )
			{
				// Unexpected exceptions also return -1, but no line is selected.
				ret			= -1;
				strErrorMsg	= "調の臨時記号を解析中にエラーが発生しました。" + ex.Message;
			}

			// 0 on success, negative on error.
			return ret;
		}
		#endregion

		#region ・ GetCurrentTrackNo( out int nCurrentTrackNo, out string strErrorMsg )
		/// <summary>
		/// カレントトラック No. を取得します。
		/// </summary>
		/// <param name="nCurrentTrackNo">現在のトラック No.</param>
		/// <param name="strErrorMsg">解析中に発生したエラーメッセージ</param>
		/// <returns>エラーコード</returns>
		public int GetCurrentTrackNo( out int nCurrentTrackNo, out string strErrorMsg )
		{
			// This method returns 1 on success, unlike SetKey and SetChannelNo, which return 0.
			// The track number defaults to 0 when no Track command precedes the caret.
			int ret = 1;
			nCurrentTrackNo		= 0x00;
			strErrorMsg			= string.Empty;

			//------------------------------------------------------------------------------------
			// 変数の初期化
			//------------------------------------------------------------------------------------
			try
			{
				//--------------------------------------------------------------------------------
				// カレントトラックからトラック№０まで、逆に解析し最初に見つかったトラック番号を取得する
				//--------------------------------------------------------------------------------
				for( int nLineNo = m_ChordRichTextBox.CurrentLineNo; nLineNo >= 0; nLineNo -- )
				{
					//----------------------------------------------------------------------------
					// 解析対象行
					//----------------------------------------------------------------------------
					string strLine = m_ChordRichTextBox.Lines[nLineNo];

					//----------------------------------------------------------------------------
					// 解析対象行からコメントを削除します。
					//----------------------------------------------------------------------------
					int		nCommentIndex		= strLine.IndexOf( "//" );
					// Same comment stripping and trimming as in SetKey; the indexes below refer to
					// the stripped text.
					string	strIgnoreCommentText	= ( nCommentIndex >= 0 ? strLine.Remove( nCommentIndex ) : strLine ).Trim( new char[] { ' ', '　', '\t' } );

					//----------------------------------------------------------------------------
					// トラック番号の取得
					//----------------------------------------------------------------------------
					int		nLineStartIndex;
					// Set by Tracks.IndexOfTrackCommand to say whether the match is the
					// chord-track form, which has no number to parse.
					bool	bChordTrack;
					// Marks that this line held a Track command before the caret, so the backward
					// scan can stop at this line.
					bool	bEnd			= false;

					//----------------------------------------------------------------
					for( int nIndex = 0; ( nLineStartIndex = Tracks.IndexOfTrackCommand( strIgnoreCommentText, nIndex, out bChordTrack ) ) >= 0; )
					{
						// On the caret line, commands at or after the caret column are ignored.
						if( nLineNo == m_ChordRichTextBox.CurrentLineNo ? nLineStartIndex >= m_ChordRichTextBox.CurrentColumn : false )
							break;

						// Walks forward to the first half-width space, full-width space or tab,
						// then steps back one place so nLineEndIndex is the last character of the
						// command word.
						int nLineEndIndex = nLineStartIndex;

						for( ; nLineEndIndex < strIgnoreCommentText.Length; nLineEndIndex ++ )
						{
							if( strIgnoreCommentText[nLineEndIndex] == ' ' || strIgnoreCommentText[nLineEndIndex] == '　' || strIgnoreCommentText[nLineEndIndex] == '\t' )
								break;
						}
						// For example, "Track12 C" from 0 stops at 7 and steps back to 6.
						nLineEndIndex --;

						// The chord-track form maps to the fixed Tracks.ChordTrackNo instead of a
						// parsed number.
						if( bChordTrack )
							nCurrentTrackNo = Tracks.ChordTrackNo;
						else
						{
							string strErrorPosition = string.Format( "{0} 行目： \"{1}\"", nLineNo + 1, strIgnoreCommentText );
							// The number follows the five-character "Track" prefix. With "Track12"
							// at 0 and the end at 6, the substring starts at 5 and has length 6 -
							// 0 - 5 + 1 = 2, giving "12".
							int nWord = "Track".Length;
							// An empty or non-numeric suffix, or one beyond Int32 range, fails
							// TryParse and throws -1 with the allowed range in the message.
							if( !int.TryParse( strIgnoreCommentText.Substring( nLineStartIndex + nWord, nLineEndIndex - nLineStartIndex - nWord + 1 ), out nCurrentTrackNo ) )
								throw new UserException( -1, nLineNo, "トラックコマンドの値が不正です。"
																		+ string.Format( "[ 0 ～ {0} ] の範囲の値を指定してください。", Int32.MaxValue )
																		+ System.Environment.NewLine
																		+ strErrorPosition );

							// A parsed negative value such as "Track-3" throws -2.
							if( nCurrentTrackNo < 0 )
								throw new UserException( -2, nLineNo, "トラックコマンドの値が不正です。"
																		+ string.Format( "[ 0 ～ {0} ] の範囲の値を指定してください。", Int32.MaxValue )
																		+ System.Environment.NewLine
																		+ strErrorPosition );
						}

						// Every Track command on this line is still read, so the last one before
						// the caret on the nearest line wins.
						bEnd = true;
						// Resumes the search just past the command word.
						nIndex = nLineEndIndex + 1;
					}

					// Lines are scanned from the caret upward, so the first line that has a
					// command gives the answer and older lines are not read.
					if( bEnd )
						break;
				}
			}
			//------------------------------------------------------------------------------------
			catch( UserException ex )
			{
				// Selects the offending line and returns the exception code (-1 or -2).
				m_ChordRichTextBox.SelectLine( (int)ex.Object );
				ret			= ex.Code;
				strErrorMsg	= ex.Message;
			}
			catch( Exception ex )
			{
				// Any other failure returns -1 with a fixed prefix before the runtime message.
				ret			= -1;
				strErrorMsg	= "トラックコマンドを解析中にエラーが発生しました。" + ex.Message;
			}

			// 1 on success, negative on error.
			return ret;
		}

		/// <summary>
		/// カレントトラック No. を取得します（終了単語位置までの範囲で最後に見つかったトラック №）。
		/// </summary>
		/// <param name="strLine">解析対象行</param>
		/// <param name="nStartIndex">解析開始単語位置</param>
		/// <param name="nEndIndex">解析終了単語位置</param>
		/// <param name="nCurrentTrackNo">現在のトラック No.</param>
		/// <returns>解析終了単語位置の次の位置</returns>
		private int GetCurrentTrackNo( string strLine, int nStartIndex, int nEndIndex, ref int nCurrentTrackNo )
		{
			// Applies every Track command that starts from nStartIndex up to nEndIndex inclusive;
			// a negative nEndIndex means through the end of the line. nCurrentTrackNo keeps its
			// incoming value when none is found, and the last command in range wins.
			try
			{
				//----------------------------------------------------------------------------
				// トラック番号の取得
				//----------------------------------------------------------------------------
				int		nLineStartIndex;
				// Reports whether the match is the chord-track form.
				bool	bChordTrack;
				//----------------------------------------------------------------
				for( ; ( nLineStartIndex = Tracks.IndexOfTrackCommand( strLine, nStartIndex, out bChordTrack ) ) >= 0 && nLineStartIndex <= ( nEndIndex >= 0 ? nEndIndex : strLine.Length - 1 ); )
				{
					// Same word-end search as in the public GetCurrentTrackNo: the end becomes the
					// last character before a separator, or the line's last character.
					int nLineEndIndex = nLineStartIndex;

					for( ; nLineEndIndex < strLine.Length; nLineEndIndex ++ )
					{
						if( strLine[nLineEndIndex] == ' ' || strLine[nLineEndIndex] == '　' || strLine[nLineEndIndex] == '\t' )
							break;
					}
					nLineEndIndex --;

					// The chord-track form yields Tracks.ChordTrackNo.
					if( bChordTrack )
						nCurrentTrackNo = Tracks.ChordTrackNo;
					else
					{
						// Strips the five-character "Track" prefix and parses the remainder, as in
						// the public method.
						int nWord = "Track".Length;

						// A failed TryParse leaves nCurrentTrackNo at 0 before the throw, and the
						// catch below swallows the error. A bad Track word therefore sets the
						// track to 0 and stops the scan for this call.
						if( !int.TryParse( strLine.Substring( nLineStartIndex + nWord, nLineEndIndex - nLineStartIndex - nWord + 1 ), out nCurrentTrackNo ) )
							throw new UserException( -1 );

						// A negative number also stops the scan silently, with the negative value
						// left in nCurrentTrackNo.
						if( nCurrentTrackNo < 0 )
							throw new UserException( -2 );
					}

					// Continues searching after this command word, still bounded by nEndIndex.
					nStartIndex = nLineEndIndex + 1;
				}
			}
			catch( Exception )
			{
			}

			// nEndIndex + 1 is the start of the marker the caller searched for. When the caller
			// passes IndexOf(...) - 1 and the marker is missing, this is -1.
			return nEndIndex + 1;
		}

		/// <summary>
		/// チャンネルコマンドの開始単語位置を取得します。
		/// </summary>
		/// <param name="strLine">解析対象行</param>
		/// <param name="nStartIndex">解析開始単語位置</param>
		/// <returns>チャンネルコマンドの開始単語位置</returns>
		private int IndexOfChannelCommand( string strLine, int nStartIndex )
		{
			// チャンネルコマンドの開始単語位置を取得
			int[] nChannelPosition =
			{
				strLine.IndexOf( "Ch=",		nStartIndex, StringComparison.CurrentCultureIgnoreCase ),
				strLine.IndexOf( "Ch ",		nStartIndex, StringComparison.CurrentCultureIgnoreCase ),
				strLine.IndexOf( "Ch　",	nStartIndex, StringComparison.CurrentCultureIgnoreCase ),
				strLine.IndexOf( "Ch\t",	nStartIndex, StringComparison.CurrentCultureIgnoreCase ),
			};

			// Starts at -1 so the result stays -1 when none of the four forms occurs.
			int nCommandEndPosition = -1;
			//----------------------------------------------------------------
			foreach( int nCommandStartPosition in nChannelPosition )
			{
				// Keeps the smallest non-negative position. For example, positions {-1, 8, -1, 3}
				// give 3.
				if( nCommandStartPosition >= 0 )
					nCommandEndPosition = ( nCommandEndPosition >= 0 ? Math.Min( nCommandEndPosition, nCommandStartPosition ) : nCommandStartPosition );
			}

			// Start of the earliest "Ch" followed by "=", a space, a full-width space or a tab, in
			// any case; -1 if none.
			return nCommandEndPosition;
		}

		/// <summary>
		/// トーンコマンドの開始単語位置を取得します。
		/// </summary>
		/// <param name="strLine">解析対象行</param>
		/// <param name="nStartIndex">解析開始単語位置</param>
		/// <returns>トーンコマンドの開始単語位置</returns>
		private int IndexOfToneCommand( string strLine, int nStartIndex )
		{
			// トーンコマンドの開始単語位置を取得
			return strLine.IndexOf( "Tone", nStartIndex, StringComparison.CurrentCultureIgnoreCase );
		}

		/// <summary>
		/// カレントチャンネルコマンド入力単語位置からトラック（チャンネル・トーン）№を取得します（End まで）。
		/// </summary>
		/// <param name="strLine">解析対象行</param>
		/// <param name="nStartIndex">解析開始単語位置</param>
		/// <param name="nCurrentTrackNo">現在のトラック No.</param>
		/// <param name="currentTrackNoWithCommand">最後に発見したトラック関連コマンドの種別</param>
		private int GetCurrentTrackNoWithChannelAndTone( string strLine, int nStartIndex, ref int nCurrentTrackNo, out TextMidi.CurrentTrackNoWithCommand currentTrackNoWithCommand )
		{
			// -2 makes the method return -1 when neither a channel nor a tone command follows
			// nStartIndex; this value is also returned if an exception hits before the end bound
			// is set.
			int nEndIndex = -2;
			// Stays Unknown when neither command is found.
			currentTrackNoWithCommand = CurrentTrackNoWithCommand.Unknown;

			// Exceptions from the Track parsing below are swallowed, so the result and kind found
			// so far are kept.
			try
			{
				// Earliest channel command form from nStartIndex, or -1.
				int	nChannelCommandPosition = IndexOfChannelCommand( strLine, nStartIndex );
				// Earliest case-insensitive "Tone" from nStartIndex, or -1.
				int	nToneCommandPosition    = IndexOfToneCommand( strLine, nStartIndex );

				// When both are present, whichever comes first ends the Track scan and decides the
				// reported kind. For example, Ch at 10 and Tone at 4 gives an end of 3 and ToneNo.
				if( nChannelCommandPosition >= 0 && nToneCommandPosition >= 0 )
				{
					if( nChannelCommandPosition < nToneCommandPosition )
					{
						// The Track scan stops just before the channel command.
						nEndIndex = nChannelCommandPosition - 1;
						currentTrackNoWithCommand = CurrentTrackNoWithCommand.ChannelNo;
					}
					else
					{
						// The Track scan stops just before the tone command.
						nEndIndex = nToneCommandPosition - 1;
						currentTrackNoWithCommand = CurrentTrackNoWithCommand.ToneNo;
					}
				}
				else if( nChannelCommandPosition >= 0 )
				{
					// Only a channel command follows.
					nEndIndex = nChannelCommandPosition - 1;
					currentTrackNoWithCommand = CurrentTrackNoWithCommand.ChannelNo;
				}
				else if( nToneCommandPosition >= 0 )
				{
					// Only a tone command follows.
					nEndIndex = nToneCommandPosition - 1;
					currentTrackNoWithCommand = CurrentTrackNoWithCommand.ToneNo;
				}
				else
				{
					// With no marker, the Track scan below covers the rest of the line and the
					// method returns -1.
					nEndIndex = -2;
					currentTrackNoWithCommand = CurrentTrackNoWithCommand.Unknown;
				}

				// Same Track scan as the private GetCurrentTrackNo, bounded by the marker chosen
				// above.
				int nLineStartIndex;
				// Reports whether the match is the chord-track form.
				bool bChordTrack;
				//----------------------------------------------------------------------------
				for( ; ( nLineStartIndex = Tracks.IndexOfTrackCommand( strLine, nStartIndex, out bChordTrack ) ) >= 0 && nLineStartIndex <= ( nEndIndex >= 0 ? nEndIndex : strLine.Length - 1 ); )
				{
					// Locates the last character of the Track word, as in the other helpers.
					int nLineEndIndex = nLineStartIndex;

					for( ; nLineEndIndex < strLine.Length; nLineEndIndex ++ )
					{
						if( strLine[nLineEndIndex] == ' ' || strLine[nLineEndIndex] == '　' || strLine[nLineEndIndex] == '\t' )
							break;
					}
					nLineEndIndex --;

					// The chord-track form yields Tracks.ChordTrackNo.
					if( bChordTrack )
						nCurrentTrackNo = Tracks.ChordTrackNo;
					else
					{
						// Parses the digits after the five-character "Track" prefix.
						int nWord = "Track".Length;

						// A failed parse leaves the track at 0 and ends the scan through the
						// swallowed exception.
						if( !int.TryParse( strLine.Substring( nLineStartIndex + nWord, nLineEndIndex - nLineStartIndex - nWord + 1 ), out nCurrentTrackNo ) )
							throw new UserException( -1 );

						// A negative number ends the scan silently.
						if( nCurrentTrackNo < 0 )
							throw new UserException( -2 );
					}

					// Continues after this Track word.
					nStartIndex = nLineEndIndex + 1;
				}
			}
			catch( Exception )
			{
			}

			// Start of the chosen Ch or Tone command, or -1 when neither was found.
			return nEndIndex + 1;
		}

		/// <summary>
		/// カレントトラック番号を取得します（ノート No. 入力単語位置まで）。
		/// </summary>
		/// <param name="strLine">解析対象行</param>
		/// <param name="nStartIndex">解析開始単語位置</param>
		/// <param name="nCurrentTrackNo">現在のトラック No.</param>
		private int GetCurrentTrackNoWithNote( string strLine, int nStartIndex, ref int nCurrentTrackNo, out int nNoteLengthWithOutOctave )
		{
			// -2 gives a return value of -1 if IndexOfNote fails by throwing.
			int nEndIndex = -2;
			// Set by IndexOfNote; stays 0 if that call throws.
			nNoteLengthWithOutOctave = 0;

			// Parse errors in Track commands are swallowed, as in the other helpers.
			try
			{
				// The next note from nStartIndex bounds the Track scan. When IndexOfNote returns
				// -1, nEndIndex becomes -2, so Track commands on the whole rest of the line apply
				// and -1 is returned.
				nEndIndex = IndexOfNote( strLine, nStartIndex, out nNoteLengthWithOutOctave ) - 1;

				// Start of the Track command found on each pass.
				int nLineStartIndex;
				// Reports whether the match is the chord-track form.
				bool bChordTrack;
				//----------------------------------------------------------------------------
				for( ; ( nLineStartIndex = Tracks.IndexOfTrackCommand( strLine, nStartIndex, out bChordTrack ) ) >= 0 && nLineStartIndex <= ( nEndIndex >= 0 ? nEndIndex : strLine.Length - 1 ); )
				{
					// Finds the last character of the Track word, as in the other helpers.
					int nLineEndIndex = nLineStartIndex;

					for( ; nLineEndIndex < strLine.Length; nLineEndIndex ++ )
					{
						if( strLine[nLineEndIndex] == ' ' || strLine[nLineEndIndex] == '　' || strLine[nLineEndIndex] == '\t' )
							break;
					}
					nLineEndIndex --;

					// The chord-track form yields Tracks.ChordTrackNo.
					if( bChordTrack )
						nCurrentTrackNo = Tracks.ChordTrackNo;
					else
					{
						// Parses the digits after the five-character "Track" prefix.
						int nWord = "Track".Length;

						// A failed parse sets the track to 0 and ends the scan.
						if( !int.TryParse( strLine.Substring( nLineStartIndex + nWord, nLineEndIndex - nLineStartIndex - nWord + 1 ), out nCurrentTrackNo ) )
							throw new UserException( -1 );

						// A negative number ends the scan silently.
						if( nCurrentTrackNo < 0 )
							throw new UserException( -2 );
					}

					// Continues after this Track word.
					nStartIndex = nLineEndIndex + 1;
				}
			}
			catch( Exception )
			{
			}

			// Start of the note, or -1 when no note follows.
			return nEndIndex + 1;
		}

		/// <summary>
		/// カレントベロシティコマンド入力単語位置からトラック№を取得します（End まで）。
		/// </summary>
		/// <param name="strLine">解析対象行</param>
		/// <param name="nStartIndex">解析開始単語位置</param>
		/// <param name="nCurrentTrackNo">現在のトラック No.</param>
		private int GetCurrentTrackNoWithVelocity( string strLine, int nStartIndex, ref int nCurrentTrackNo )
		{
			// -2 gives a return value of -1 if the search throws.
			int nEndIndex = -2;

			// Parse errors in Track commands are swallowed, as in the other helpers.
			try
			{
				// The first case-insensitive "Vel" from nStartIndex bounds the scan. When it is
				// absent, the end is -2, every Track command to the end of the line applies, and
				// -1 is returned.
				nEndIndex = strLine.IndexOf( "Vel", nStartIndex, StringComparison.CurrentCultureIgnoreCase ) - 1;

				// Start of the Track command found on each pass.
				int nLineStartIndex;
				// Reports whether the match is the chord-track form.
				bool bChordTrack;
				//----------------------------------------------------------------------------
				for( ; ( nLineStartIndex = Tracks.IndexOfTrackCommand( strLine, nStartIndex, out bChordTrack ) ) >= 0 && nLineStartIndex <= ( nEndIndex >= 0 ? nEndIndex : strLine.Length - 1 ); )
				{
					// Finds the last character of the Track word, as in the other helpers.
					int nLineEndIndex = nLineStartIndex;

					for( ; nLineEndIndex < strLine.Length; nLineEndIndex ++ )
					{
						if( strLine[nLineEndIndex] == ' ' || strLine[nLineEndIndex] == '　' || strLine[nLineEndIndex] == '\t' )
							break;
					}
					nLineEndIndex --;

					// The chord-track form yields Tracks.ChordTrackNo.
					if( bChordTrack )
						nCurrentTrackNo = Tracks.ChordTrackNo;
					else
					{
						// Parses the digits after the five-character "Track" prefix.
						int nWord = "Track".Length;

						// A failed parse sets the track to 0 and ends the scan.
						if( !int.TryParse( strLine.Substring( nLineStartIndex + nWord, nLineEndIndex - nLineStartIndex - nWord + 1 ), out nCurrentTrackNo ) )
							throw new UserException( -1 );

						// A negative number ends the scan silently.
						if( nCurrentTrackNo < 0 )
							throw new UserException( -2 );
					}

					// Continues after this Track word.
					nStartIndex = nLineEndIndex + 1;
				}
			}
			catch( Exception )
			{
			}

			// Start of "Vel", or -1 when none follows.
			return nEndIndex + 1;
		}
		#endregion

		#region ・ SetChannelNo( int nTargetTrackNo, out string strErrorMsg )
		/// <summary>
		/// コマンド（チャンネルコマンド）を解析します（終了単語位置不定ルールを含みます）。
		/// </summary>
		/// <param name="strErrorMsg">解析中に発生したエラーメッセージ</param>
		/// <returns>エラーコード</returns>
		public int SetChannelNo( int nTargetTrackNo, out string strErrorMsg )
		{
			// 0 on success; on error, the UserException code (-1 to -6) or -1.
			int ret = 0;
			strErrorMsg = string.Empty;

			//------------------------------------------------------------------------------------
			// 変数の初期化
			//------------------------------------------------------------------------------------
			try
			{
				//--------------------------------------------------------------------------------
				// チャンネル番号の初期化
				//--------------------------------------------------------------------------------
				m_nChannelNo	= ( nTargetTrackNo >= 0 ? nTargetTrackNo % 0x10 : 0x00 );

				//--------------------------------------------------------------------------------
				// カレントトラックからトラック№０まで、解析する
				//--------------------------------------------------------------------------------
				int nCurrentTrackNo = 0;
				// Before this loop the channel defaults to the target track number modulo 16
				// (track 17 gives 1, a negative track gives 0). nCurrentTrackNo starts at 0 and
				// carries across lines, so a Track command on an earlier line still governs Ch
				// commands on later lines.
				for( int nLineNo = 0; nLineNo <= m_ChordRichTextBox.CurrentLineNo; nLineNo ++ )
				{
					//----------------------------------------------------------------------------
					// 解析対象行
					//----------------------------------------------------------------------------
					string strLine = m_ChordRichTextBox.Lines[nLineNo];

					//----------------------------------------------------------------------------
					// 解析対象行からコメントを削除します。
					//----------------------------------------------------------------------------
					int		nCommentIndex		= strLine.IndexOf( "//" );
					// Same comment stripping and trimming as in SetKey.
					string	strIgnoreCommentText	= ( nCommentIndex >= 0 ? strLine.Remove( nCommentIndex ) : strLine ).Trim( new char[] { ' ', '　', '\t' } );

					//----------------------------------------------------------------------------
					// コマンド行の解析（チャンネルコマンド）
					//----------------------------------------------------------------------------
					int nChannelIndex;
					//----------------------------------------------------------------
					for( int nIndex = 0; ( nChannelIndex = GetCurrentTrackNo( strIgnoreCommentText, nIndex, strIgnoreCommentText.IndexOf( "Ch", nIndex, StringComparison.CurrentCultureIgnoreCase ) - 1, ref nCurrentTrackNo ) ) >= 0; nIndex = nChannelIndex + 2 )
					{
						// nChannelIndex is the start of the next case-insensitive "Ch", returned
						// by the private GetCurrentTrackNo after it applies the Track commands in
						// front of it. The loop ends when no "Ch" remains (-1) and otherwise
						// resumes two characters later, past "Ch". On the caret line, a "Ch" at or
						// after the caret stops the scan.
						if( nLineNo == m_ChordRichTextBox.CurrentLineNo ? nChannelIndex >= m_ChordRichTextBox.CurrentColumn : false )
							break;

						// Only Ch commands made while the target track is current are parsed;
						// those for other tracks are neither checked nor applied.
						if( nCurrentTrackNo == nTargetTrackNo )
						{
							// Pads "=" so "Ch=10" splits into "Ch", "=", "10". Word 0 is "Ch", so
							// reading starts at word 1.
							string[] strParams = strIgnoreCommentText.Substring( nChannelIndex ).Replace( "=", " = " ).Split( new char[] { ' ', '　', '\t' } );
							int nParamIndex = 1;
							// Appended to each error below to show the 1-based line number and
							// stripped line.
							string strErrorPosition = string.Format( "{0} 行目： \"{1}\"", nLineNo + 1, strIgnoreCommentText );
				
							//----------------------------------------------------------------
							// 最初の空白位置の検索
							//----------------------------------------------------------------
							if( SkipNullParam( strParams, ref nParamIndex ) < 0 )
								throw new UserException( -1, nLineNo, "チャンネルコマンドの値が記述されていません。"
																				+ System.Environment.NewLine
																				+ strErrorPosition );

							//----------------------------------------------------------------
							// コマンド行の解析（"="）
							//----------------------------------------------------------------
							if( !strParams[nParamIndex++].Equals( "=" ) )
								throw new UserException( -2, nLineNo, "チャンネルコマンドの値をイコール ( \"=\" ) で指定してください。( 例 ：Ch=1 ) "
																				+ System.Environment.NewLine
																				+ strErrorPosition );

							//----------------------------------------------------------------
							// 次の空白位置の検索
							//----------------------------------------------------------------
							if( SkipNullParam( strParams, ref nParamIndex ) < 0 )
								throw new UserException( -3, nLineNo, "チャンネルコマンドの値が記述されていません。"
																				+ System.Environment.NewLine
																				+ strErrorPosition );

							//----------------------------------------------------------------
							// コマンド行の解析（チャンネルの設定）
							//----------------------------------------------------------------
							int	nChannelNo;
							// A non-numeric value throws -4.
							if( !int.TryParse( strParams[nParamIndex++], out nChannelNo ) )
								throw new UserException( -4, nLineNo, "チャンネルコマンドの値が不正です。[ 1 ～ 16 ] の範囲の値を指定してください。"
																				+ System.Environment.NewLine
																				+ strErrorPosition );

							// 0 or less throws -5.
							if( nChannelNo < 1 )
								throw new UserException( -5, nLineNo, "チャンネルコマンドの値が不正です。[ 1 ～ 16 ] の範囲の値を指定してください。"
																				+ System.Environment.NewLine
																				+ strErrorPosition );

							// Above 16 throws -6.
							if( nChannelNo > 16 )
								throw new UserException( -6, nLineNo, "チャンネルコマンドの値が不正です。[ 1 ～ 16 ] の範囲の値を指定してください。"
																				+ System.Environment.NewLine
																				+ strErrorPosition );

							// Converts the 1-based channel to 0-based; "Ch=10" stores 9. A later
							// matching Ch before the caret overwrites it.
							m_nChannelNo	= nChannelNo - 1;
						}
					}
				}
			}
			//------------------------------------------------------------------------------------
			catch( UserException ex )
			{
				// Selects the offending line and returns its code.
				m_ChordRichTextBox.SelectLine( (int)ex.Object );
				ret			= ex.Code;
				strErrorMsg	= ex.Message;
			}
			//------------------------------------------------------------------------------------
			catch( Exception ex )
			{
				// Unexpected exceptions return -1 with no line selected.
				ret			= -1;
				strErrorMsg	= "チャンネルコマンドを解析中にエラーが発生しました。" + ex.Message;
			}

			return ret;
		}

		/// <summary>
		/// コマンド（チャンネルコマンド）を解析します。
		/// </summary>
		/// <param name="strParams">解析するコマンドラインをスペース区切りで格納した string 配列</param>
		/// <param name="nParamIndex">解析開始単語位置のインデックス（スペース区切りした文字列として解釈）</param>
		/// <param name="strErrorMsg">解析中に発生したエラーメッセージ</param>
		/// <returns>CommandResult 列挙型の解析結果</returns>
		private CommandResult SetChannelNo( string[] strParams, ref int nParamIndex, out string strErrorMsg )
		{
			// Unlike the key overload, nParamIndex is advanced in place, so on failure it stays
			// wherever parsing stopped instead of being restored.
			CommandResult commandResult	= CommandResult.Success;
			strErrorMsg					= string.Empty;

			//------------------------------------------------------------------------------------
			// 変数の初期化
			//------------------------------------------------------------------------------------
			try
			{
				//--------------------------------------------------------------------------------
				// 最初の空白位置の検索
				//--------------------------------------------------------------------------------
				if( SkipNullParam( strParams, ref nParamIndex ) < 0 )
					throw new UserException( CommandResult.Unknown );

				//--------------------------------------------------------------------------------
				// コマンド行の解析（チャンネルコマンド）
				//--------------------------------------------------------------------------------
				if( !strParams[nParamIndex].Equals( "Ch", StringComparison.CurrentCultureIgnoreCase ) )
					throw new UserException( CommandResult.Unknown );

				//--------------------------------------------------------------------------------
				// 次の空白位置の検索
				//--------------------------------------------------------------------------------
				++ nParamIndex;
				// Once "Ch" has been matched, anything missing after it is a CommandError rather
				// than Unknown.
				if( SkipNullParam( strParams, ref nParamIndex ) < 0 )
					throw new UserException( CommandResult.CommandError, "チャンネルコマンドの値が記述されていません。" );

				//--------------------------------------------------------------------------------
				// コマンド行の解析（"="）
				//--------------------------------------------------------------------------------
				if( !strParams[nParamIndex++].Equals( "=" ) )
					throw new UserException( CommandResult.CommandError, "チャンネルコマンドの値をイコール ( \"=\" ) で指定してください。( 例 ：Ch=1 ) " );

				//--------------------------------------------------------------------------------
				// 次の空白位置の検索
				//--------------------------------------------------------------------------------
				if( SkipNullParam( strParams, ref nParamIndex ) < 0 )
					throw new UserException( CommandResult.CommandError, "チャンネルコマンドの値が記述されていません。" );

				//--------------------------------------------------------------------------------
				// コマンド行の解析（チャンネル番号の設定）
				//--------------------------------------------------------------------------------
				int	nParam;
				// The value must parse as an int, and the checks below hold it to 1 through 16.
				if( !int.TryParse( strParams[nParamIndex++], out nParam ) )
					throw new UserException( CommandResult.CommandError, "チャンネルコマンドの値が不正です。[ 1 ～ 16 ] の範囲の値を指定してください。" );

				// Rejects 0 and negative values.
				if( nParam < 1 )
					throw new UserException( CommandResult.CommandError, "チャンネルコマンドの値が不正です。[ 1 ～ 16 ] の範囲の値を指定してください。" );

				// Rejects values above 16.
				if( nParam > 16 )
					throw new UserException( CommandResult.CommandError, "チャンネルコマンドの値が不正です。[ 1 ～ 16 ] の範囲の値を指定してください。" );

				// Stored 0-based, so "Ch = 16" becomes 15.
				m_nChannelNo	= nParam - 1;
			}
			//------------------------------------------------------------------------------------
			catch( UserException ex )
			{
				// The CommandResult travels in UserException.Object.
				commandResult	= (CommandResult)ex.Object;
				strErrorMsg		= ex.Message;
			}
			//------------------------------------------------------------------------------------
			catch( Exception ex )
			{
				// Any other exception, such as reading past the end of strParams, becomes
				// FatalError.
				commandResult	= CommandResult.FatalError;
				strErrorMsg		= "チャンネルコマンドを解析中にエラーが発生しました。" + ex.Message;
			}

			return commandResult;
		}

		/// <summary>
		/// コマンド（チャンネル関連コマンド）を解析します( ロジックを簡略化しました )。
		/// </summary>
		/// <param name="richTextBox">コマンドを入力する RichTextBox</param>
		/// <param name="hWnd">ハンドル</param>
		/// <param name="currentPlayText">最後に入力した再生対象テキスト</param>
		/// <param name="previousPlayText">最後から２番目に入力した再生対象テキスト</param>
		/// <param name="strErrorMsg">解析中に発生したエラーメッセージ</param>
		/// <returns>CommandResult 列挙型の解析結果</returns>
		private CommandResult SetChannelNo( RichTextBox richTextBox, IntPtr hWnd, ref PlayText currentPlayText, ref PlayText previousPlayText, out string strErrorMsg )
		{
			// Stays Unknown when the selection is not "Ch" and no channel text is being collected.
			CommandResult commandResult	= CommandResult.Unknown;
			strErrorMsg					= string.Empty;

			//------------------------------------------------------------------------------------
			// コマンド行の解析（チャンネル番号の設定）
			//------------------------------------------------------------------------------------
			if( richTextBox.SelectedText.Equals( "Ch", StringComparison.CurrentCultureIgnoreCase ) )
			{
				// The outgoing PlayText is cloned into previousPlayText before currentPlayText is
				// replaced.
				previousPlayText	= (PlayText)currentPlayText.Clone();
				// Begins collecting a channel command at the selected "Ch", recording the
				// selection's start and length.
				currentPlayText		= new ChannelPlayText( hWnd, richTextBox.SelectionStart, richTextBox.SelectionLength );
				commandResult		= CommandResult.Success;
			}
			else if( currentPlayText is ChannelPlayText )
			{
				// While a channel command is being collected, each selected word is passed to it,
				// and its result and message are returned.
				commandResult		= currentPlayText.AddText( richTextBox.SelectedText, out strErrorMsg );

				// m_nChannelNo changes only once the ChannelPlayText reports Completed.
				if( currentPlayText.Completed )
					m_nChannelNo	= ( (ChannelPlayText)currentPlayText ).ChannelNo;
			}

			// Success when a new "Ch" starts collection, AddText's result while collecting,
			// otherwise Unknown.
			return commandResult;
		}
		#endregion
		#endregion
	}
}

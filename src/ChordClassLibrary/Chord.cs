/*
 * Parses a chord symbol such as Am7/G into a root, an optional bass and a set of interval codes,
 * and can move the parsed root and bass by semitones. The constructor normalizes the text, then
 * Validate runs a fixed chain of private passes over a working copy. Each pass looks for its own
 * tokens, records a value in the shared fields and cuts the matched text out, so a later pass only
 * sees what the earlier ones left. Parsing succeeds only when nothing is left over; otherwise
 * Clear wipes the fields and IsChord turns false. Transpose rewrites the root and bass spellings
 * from a 0 to 11 pitch index.
 */
using StandardClassLibrary;
using System;
using System.Collections.Generic;
using System.Text;
using UserExceptionClassLibrary;

namespace ChordClassLibrary
{
	/// <summary>
	/// Every public getter reads fields filled by the last Validate or Transpose call; nothing is
	/// recomputed when a property is read.
	/// </summary>
	public class Chord
	{
		/// <summary>
		/// Normalized chord text. Transpose rewrites it, while Validate only reads it into a local
		/// copy.
		/// </summary>
		private string m_strChord;
		/// <summary>
		/// Root spelling exactly as read, for example Db or C♭. An empty value is the failure
		/// marker behind IsChord.
		/// </summary>
		private string m_strRoot;
		/// <summary>
		/// Bass spelling taken after / or on; empty when there is none or when it failed the
		/// checks.
		/// </summary>
		private string m_strBase;
		/// <summary>
		/// Semitone index of the root counted from C, 0 to 11, taken from GetNoteIndex; Transpose
		/// keeps it in range through ReviseKeyIndex.
		/// </summary>
		private int m_nRoot;
		/// <summary>
		/// Semitone index of the bass on the same 0 to 11 scale as m_nRoot.
		/// </summary>
		private int m_nBase;
		/// <summary>
		/// m_nSecond through m_nThirteenth hold ChordInfo enum values cast to int. Clear sets them
		/// to 0. ValidateThird, ValidateFifth and ValidateSixth always write their field, while the
		/// other passes write only when a token matches, so values from an earlier Validate call
		/// remain unless Clear ran first.
		/// </summary>
		private int m_nSecond;
		private int m_nThird;
		private int m_nFourth;
		/// <summary>
		/// Holds ChordInfo.d5.NATURAL moved up or down by one in ValidateFifth, or is set directly
		/// to FLAT or AUGMENTED by the diminished and augmented passes.
		/// </summary>
		private int m_nFifth;
		private int m_nSixth;
		private int m_nSeventh;
		private int m_nNinth;
		private int m_nEleventh;
		private int m_nThirteenth;

		//******************************** 基本程序 ***********************************

		public Chord(string strChord)
		{
			// Clear runs first so that every field starts at 0 before the setter and Validate fill
			// them in; the setter itself does not parse.
			Clear();
			ChordString = strChord;
			// The result is ignored here; callers check IsChord instead.
			Validate();
		}

		/// <summary>
		/// An empty string fails at the root pass, so a default instance has IsChord false until
		/// ChordString is set and Validate is called.
		/// </summary>
		public Chord() : this(string.Empty)
		{
		}

		//※コードプロパティ
		public string ChordString
		{
			set
			{
				try
				{
					// Trims ASCII spaces, ideographic spaces and tabs, then folds the full-width
					// and music sharp signs to # and the full-width b to ♭. ASCII b is kept, and
					// the passes that read flats list both b and ♭.
					m_strChord = value.Trim(new char[] { ' ', '　', '\t' }).Replace("＃", "#").Replace("♯", "#").Replace("ｂ", "♭");
				}
				catch (Exception)
				{
					// A null value makes Trim throw, so the text falls back to empty and the next
					// Validate reports no chord.
					m_strChord = string.Empty;
					return;
				}
			}
			get
			{
				return m_strChord;
			}
		}

		//※コードプロパティ
		public int ChordStringLength
		{
			get
			{
				// The setter always stores a string and the constructor always runs it, so this
				// never reads null. The count is taken after trimming: for "  Am7 " it is 3.
				return m_strChord.Length;
			}
		}

		//※クリア
		public void Clear()
		{
			// m_strChord is left alone, so Clear only forgets the parse result. Validate calls it
			// on any failure, which makes a rejected chord show IsChord false and zeroed
			// intervals.
			m_strRoot = string.Empty;
			m_strBase = string.Empty;
			m_nRoot = m_nBase = m_nSecond = m_nThird = m_nFourth = m_nFifth = m_nSixth = m_nSeventh = m_nNinth = m_nEleventh = m_nThirteenth = 0;
		}

		//※バリデート
		public int Validate()
		{
			// Returns 1 for a parsed chord and -1 otherwise; the UserException codes thrown below
			// never leave this method.
			int nRet = 1;
			try
			{
				// The passes edit this copy through ref, so m_strChord keeps the full text that
				// Transpose later edits.
				string strChord = m_strChord;
				// Runs before the root is cut off, so it searches the whole text, bass included,
				// and removes the first #5, +5, b5, ♭5 or -5 it finds, ignoring case.
				ValidateFifth(ref strChord);
				// ValidateRoot returns the number of characters it consumed; 0 means no valid
				// root.
				if (ValidateRoot(ref strChord) == 0)
				{
					throw new UserException(-1);
				}
				// Must come before the suffix passes, because it truncates everything from the /
				// or on separator onward, so no later pass reads bass letters as chord tokens.
				// Only a negative return fails; the no-bass case throws code 1 inside
				// ValidateBase.
				if (ValidateBase(ref strChord) < 0)
				{
					throw new UserException(-2);
				}
				// From here the order matters, since each pass deletes what it matches. The third
				// is read while the suffix still starts at its first character; sus, dim, φ and +
				// then override it, and the add passes run before the bare 9, 11 and 13 passes so
				// that add9 is not taken as a 9 that brings in a seventh.
				ValidateThird(ref strChord);
				ValidateSixth(ref strChord);
				ValidateSus4(ref strChord);
				ValidateDiminished(ref strChord);
				ValidateHalfDiminished(ref strChord);
				ValidateAugmented(ref strChord);
				ValidateSeventh(ref strChord);
				ValidateAdd2(ref strChord);
				ValidateAdd4(ref strChord);
				ValidateAdd9(ref strChord);
				ValidateAdd11(ref strChord);
				ValidateAdd13(ref strChord);
				ValidateTensionsWithParenthesis(ref strChord);
				ValidateNinth(ref strChord);
				ValidateEleventh(ref strChord);
				ValidateThirteenth(ref strChord);
				// Worked example: Am7/G leaves m7/G after the root, m7 after the bass, 7 after the
				// third pass (minor), and an empty string after the seventh pass (minor seventh),
				// so nRet stays 1 with Root 9 and Base 7.
				if (strChord.Length > 0)
				{
					// Leftover text means part of the suffix matched no pass. For example, Cxyz
					// leaves xyz, so the whole chord is rejected.
					throw new UserException(-3);
				}
			}
			catch (Exception)
			{
				// Failure leaves no partial result visible through the properties, because root
				// and bass are emptied and every interval is zeroed.
				Clear();
				nRet = -1;
			}
			return nRet;
		}

		//※バリデート（staticメソッド）
		public static bool Validate(string strChord)
		{
			// Builds a throwaway instance; the full parse runs inside its constructor.
			Chord chord = new Chord(strChord);
			return chord.IsChord;
		}

		//※コードが正しいか否か
		public bool IsChord
		{
			get
			{
				// Only ValidateRoot stores a non-empty root, and both its failure path and Clear
				// reset it, so this is the single success flag.
				return m_strRoot != string.Empty;
			}
		}

		// 音名から半音単位の距離を求める
		private int GetNoteIndex(string strTargetNote)
		{
			// The row number is the pitch class counted in semitones above C, so enharmonic
			// spellings share a row: B# gives 0, Db and D♭ give 1, Fb gives 4, and Cb gives 11.
			string[][] strNotes =
			{
				new string[]{"B#","C"},
				new string[]{"C#","Db","D♭"},
				new string[]{"D"},
				new string[]{"D#","Eb","E♭"},
				new string[]{"E","Fb","F♭"},
				new string[]{"E#","F"},
				new string[]{"F#","Gb","G♭"},
				new string[]{"G"},
				new string[]{"G#","Ab","A♭"},
				new string[]{"A"},
				new string[]{"A#","Bb","B♭"},
				new string[]{"B","Cb","C♭"},
			};
			// The comparison is exact and case-sensitive, and the table lists each spelling once.
			// When no row matches, the result is -1, but every root or bass spelling that
			// ValidateRoot or ValidateBase accepts appears in the table.
			for (int i = 0; i < strNotes.Length; i++)
			{
				foreach (string s in strNotes[i])
				{
					if (s == strTargetNote)
					{
						return i;
					}
				}
			}
			// 音名の指定が誤っていた場合
			return -1;
		}
		/// <summary>
		/// Reads an uppercase A to G plus an optional #, b or ♭, stores the spelling and its index,
		/// and cuts it from strChord. Returns its length, 1 or 2, or 0 on failure.
		/// </summary>
		private int ValidateRoot(ref string strChord)
		{
			int nCharLength = 0;
			try
			{
				// 変数初期化
				m_strRoot = string.Empty;
				// 文字数が０の場合
				if (strChord == string.Empty)
				{
					throw new UserException(-1);
				}
				// 音名の第１文字が大文字Ａ～Ｇ以外の場合
				if (strChord[0] < 'A' || strChord[0] > 'G')
				{
					throw new UserException(-2);
				}
				StringBuilder strbuilderRoot = new StringBuilder();
				strbuilderRoot.Append(strChord[0]);
				// 文字数が２文字以上の場合
				if (strChord.Length >= 2)
				{
					// 音名の第２文字が#、♭の場合
					if (strChord[1] == '#' || strChord[1] == 'b' || strChord[1] == '♭')
					{
						strbuilderRoot.Append(strChord[1]);
					}
				}
				// 変数代入
				m_nRoot = GetNoteIndex(m_strRoot = strbuilderRoot.ToString());
				// ベース文字数を代入
				nCharLength = strbuilderRoot.Length;
				// strChordの音名部分削除
				strChord = strChord.Remove(0, nCharLength);
			}
			catch (Exception)
			{
				// 変数初期化
				m_strRoot = string.Empty;
				// A zero return makes Validate reject the chord.
				nCharLength = 0;
			}
			return nCharLength;
		}

		//※音名文字列プロパティ
		public string RootString
		{
			get
			{
				return m_strRoot;
			}
		}

		//※音名インデックスプロパティ
		public int Root
		{
			get
			{
				// 0 after Clear, which is also the index of C, so check IsChord before trusting
				// it.
				return m_nRoot;
			}
		}

		/// <summary>
		/// Looks for / first and only then for on, ignoring case, so a slash wins even when on
		/// appears earlier. Returns the start of the separator or -1, and passes back the matched
		/// text so that its length, 1 or 2, can be skipped.
		/// </summary>
		private int FindSlashOrOn(string strChord, out string strSlashOrOn)
		{
			strSlashOrOn = string.Empty;
			int nPos = -1;
			foreach (string s in new string[] { "/", "on" })
			{
				// 文字列検索（大文字と小文字を区別しない）
				nPos = strChord.IndexOf(s, StringComparison.CurrentCultureIgnoreCase);
				// 文字列がみつかった場合
				if (nPos >= 0)
				{
					// Substring keeps the separator as written, such as On or ON; only its length
					// is used.
					strSlashOrOn = strChord.Substring(nPos, s.Length);
					break;
				}
			}
			return nPos;
		}

		/// <summary>
		/// Splits off and checks the bass. Returns 1 on success or the Code of the caught
		/// UserException; Validate rejects only a negative value.
		/// </summary>
		private int ValidateBase(ref string strChord)
		{
			int nRet = 1;
			try
			{
				// 変数初期化
				m_strBase = string.Empty;
				// 文字列検索
				string strSlashOrOn;
				int nPos = FindSlashOrOn(strChord, out strSlashOrOn);
				//ベースコードが指定されていない場合
				if (nPos < 0)
				{
					//コード文字列解析例外「ベース無」
					throw new UserException(1);
				}
				//strChordから「ベースオンコード」の表記方法を抜き取る場合
				m_strBase = strChord.Substring(nPos + strSlashOrOn.Length);
				//コードベースの文字数が0文字または3文字以上の場合
				if (m_strBase.Length == 0 || m_strBase.Length > 2)
				{
					//コード文字列解析例外「再度ベース情報の確認を促す」
					throw new UserException(-1);
				}
				// 音名の第１文字が大文字Ａ～Ｇ以外の場合
				if (m_strBase[0] < 'A' || m_strBase[0] > 'G')
				{
					//コード文字列解析例外「再度ベース情報の確認を促す」
					throw new UserException(-2);
				}
				// 文字数が２文字以上の場合
				if (m_strBase.Length >= 2)
				{
					// 音名の第２文字が#、♭以外の場合
					if (m_strBase[1] != '#' && m_strBase[1] != 'b' && m_strBase[1] != '♭')
					{
						//コード文字列解析例外「再度ベース情報の確認を促す」
						throw new UserException(-3);
					}
				}
				//変数代入
				m_nBase = GetNoteIndex(m_strBase);
				//ここで変更した変数strChordの値はValidateメソッド内のコードで更新を行っている
				strChord = strChord.Remove(nPos);
			}
			catch (UserException ex)
			{
				//変数初期化
				m_strBase = string.Empty;
				//戻り値初期化
				nRet = ex.Code;
			}
			return nRet;
		}

		//※ベースのみかどうかプロパティ
		public bool IsBase
		{
			get
			{
				// True only for a bass that passed every check, since failure paths empty
				// m_strBase.
				return m_strBase != string.Empty;
			}
		}

		//※ベース文字列プロパティ
		public string BaseString
		{
			get
			{
				return m_strBase;
			}
		}

		//※ベースインデックスプロパティ
		public int Base
		{
			get
			{
				// Meaningful only when IsBase is true; after a constructor parse without a bass it
				// stays at the 0 set by Clear.
				return m_nBase;
			}
		}

		/// <summary>
		/// Sets the third from the first character of the suffix. An m (unless the suffix starts
		/// with maj in any case) or a lone - means minor and is consumed; anything else means major
		/// and nothing is consumed. Returns the stored value.
		/// </summary>
		private int ValidateThird(ref string strChord)
		{
			try
			{
				//デフォルトのｍ３を設定
				m_nThird = (int)ChordInfo.m3.MAJOR;
				//文字数が０の場合
				if (strChord.Length == 0)
				{
					// An empty suffix, as in a bare C, lands in the catch and stays major.
					throw new UserException(-1);
				}
				//マイナーを表すコードの場合
				if (strChord[0] == 'm' && !strChord.StartsWith("maj", StringComparison.CurrentCultureIgnoreCase))
				{
					m_nThird = (int)ChordInfo.m3.MINOR;
					strChord = strChord.Remove(0, 1);
				}
				else if (strChord[0] == '-')
				{
					// -5, -9 and -13 are left in place for the fifth, ninth and thirteenth passes.
					// For example, C-9 keeps a major third, and ValidateNinth later turns -9 into
					// a flat ninth.
					if (strChord.Length >= 2 && (strChord[1] == '5' || strChord[1] == '9'))
					{
						//「-5」「-9」は♭5、♭9を指し、m3ではない
						m_nThird = (int)ChordInfo.m3.MAJOR;
					}
					//「-13」は♭13を指し、m3ではない
					else if(strChord.Length >= 3 && strChord.StartsWith("-13"))
					{
						m_nThird = (int)ChordInfo.m3.MAJOR;
					}
					else
					{
						//「-」だけの場合は「m」の意味と同じなので
						m_nThird = (int)ChordInfo.m3.MINOR;
						strChord = strChord.Remove(0, 1);
					}
				}
				else
				{
					m_nThird = (int)ChordInfo.m3.MAJOR;
				}
			}
			catch (UserException)
			{
				//変数初期化
				m_nThird = (int)ChordInfo.m3.MAJOR;
			}
			return m_nThird;
		}

		//※m3文字列プロパティ
		public int Third
		{
			get
			{
				// One of the ChordInfo.m3 values MAJOR, MINOR or SUS4 as set by the passes, or 0
				// after a failed parse.
				return m_nThird;
			}
		}

		/// <summary>
		/// Only the first listed token found is consumed. The sharp forms are tried before the flat
		/// forms, and the stored result is NATURAL plus or minus one.
		/// </summary>
		private int ValidateFifth(ref string strChord)
		{
			//増５、減５の場合
			m_nFifth = (int)ChordInfo.d5.NATURAL;
			int nPos;
			string strFindString = "#5";
			// IndexOf with CurrentCultureIgnoreCase matches anywhere in the string, not only at
			// its start.
			if ((nPos = strChord.IndexOf(strFindString, StringComparison.CurrentCultureIgnoreCase)) >= 0)
			{
				strChord = strChord.Remove(nPos, strFindString.Length);
				// The pre-increment stores and returns NATURAL plus one in a single step.
				return ++m_nFifth;
			}
			strFindString = "+5";
			if ((nPos = strChord.IndexOf(strFindString, StringComparison.CurrentCultureIgnoreCase)) >= 0)
			{
				strChord = strChord.Remove(nPos, strFindString.Length);
				return ++m_nFifth;
			}
			strFindString = "b5";
			if ((nPos = strChord.IndexOf(strFindString, StringComparison.CurrentCultureIgnoreCase)) >= 0)
			{
				strChord = strChord.Remove(nPos, strFindString.Length);
				return --m_nFifth;
			}
			strFindString = "♭5";
			if ((nPos = strChord.IndexOf(strFindString, StringComparison.CurrentCultureIgnoreCase)) >= 0)
			{
				strChord = strChord.Remove(nPos, strFindString.Length);
				return --m_nFifth;
			}
			strFindString = "-5";
			if ((nPos = strChord.IndexOf(strFindString, StringComparison.CurrentCultureIgnoreCase)) >= 0)
			{
				strChord = strChord.Remove(nPos, strFindString.Length);
				return --m_nFifth;
			}
			return m_nFifth;
		}

		//※ｄ５文字列プロパティ
		public int Fifth
		{
			get
			{
				return m_nFifth;
			}
		}

		/// <summary>
		/// Always resets the sixth to NONE first, so the ninth, eleventh and thirteenth passes can
		/// test it. add6 is tried before a bare 6; otherwise "add" would be left behind and fail
		/// the final length check.
		/// </summary>
		private int ValidateSixth(ref string strChord)
		{
			int nPos;
			m_nSixth = (int)ChordInfo.a6.NONE;
			string strFindString = "add6";
			if ((nPos = strChord.IndexOf(strFindString, StringComparison.CurrentCultureIgnoreCase)) >= 0)
			{
				strChord = strChord.Remove(nPos, strFindString.Length);
				return m_nSixth = (int)ChordInfo.a6.ADD6;
			}
			strFindString = "6";
			if ((nPos = strChord.IndexOf(strFindString, StringComparison.CurrentCultureIgnoreCase)) >= 0)
			{
				strChord = strChord.Remove(nPos, strFindString.Length);
				return m_nSixth = (int)ChordInfo.a6.ADD6;
			}
			return m_nSixth;
		}

		//※６文字列プロパティ
		public int Sixth
		{
			get
			{
				return m_nSixth;
			}
		}

		/// <summary>
		/// Overrides the third chosen by ValidateThird. sus4 is tried before sus so that the 4 is
		/// not left over, since no later pass consumes a lone 4.
		/// </summary>
		private bool ValidateSus4(ref string strChord)
		{
			int nPos;
			string strFindString = "sus4";
			if ((nPos = strChord.IndexOf(strFindString, StringComparison.CurrentCultureIgnoreCase)) >= 0)
			{
				strChord = strChord.Remove(nPos, strFindString.Length);
				// Replaces whatever ValidateThird stored, so Cmsus4 ends as SUS4.
				m_nThird = (int)ChordInfo.m3.SUS4;
				return true;
			}
			strFindString = "sus";
			if ((nPos = strChord.IndexOf(strFindString, StringComparison.CurrentCultureIgnoreCase)) >= 0)
			{
				strChord = strChord.Remove(nPos, strFindString.Length);
				m_nThird = (int)ChordInfo.m3.SUS4;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Longest forms are tried first. If dim were tried before dim7, the 7 would remain and
		/// ValidateSeventh would record a minor seventh instead of DROP7. The circle forms ○9, ○7
		/// and ○ get the same values as dim9, dim7 and dim, overriding the third and fifth from
		/// earlier passes.
		/// </summary>
		private bool ValidateDiminished(ref string strChord)
		{
			int nPos;
			string strFindString = "○9";
			if ((nPos = strChord.IndexOf(strFindString, StringComparison.CurrentCultureIgnoreCase)) >= 0)
			{
				strChord = strChord.Remove(nPos, strFindString.Length);
				m_nThird = (int)ChordInfo.m3.MINOR;
				m_nFifth = (int)ChordInfo.d5.FLAT;
				m_nSeventh = (int)ChordInfo.a7.DROP7;
				m_nNinth = (int)ChordInfo.n9.NATURAL;
				return true;
			}
			strFindString = "○7";
			if ((nPos = strChord.IndexOf(strFindString, StringComparison.CurrentCultureIgnoreCase)) >= 0)
			{
				strChord = strChord.Remove(nPos, strFindString.Length);
				m_nThird = (int)ChordInfo.m3.MINOR;
				m_nFifth = (int)ChordInfo.d5.FLAT;
				m_nSeventh = (int)ChordInfo.a7.DROP7;
				return true;
			}
			strFindString = "○";
			if ((nPos = strChord.IndexOf(strFindString, StringComparison.CurrentCultureIgnoreCase)) >= 0)
			{
				strChord = strChord.Remove(nPos, strFindString.Length);
				m_nThird = (int)ChordInfo.m3.MINOR;
				m_nFifth = (int)ChordInfo.d5.FLAT;
				return true;
			}
			strFindString = "dim9";
			if ((nPos = strChord.IndexOf(strFindString, StringComparison.CurrentCultureIgnoreCase)) >= 0)
			{
				strChord = strChord.Remove(nPos, strFindString.Length);
				m_nThird = (int)ChordInfo.m3.MINOR;
				m_nFifth = (int)ChordInfo.d5.FLAT;
				m_nSeventh = (int)ChordInfo.a7.DROP7;
				m_nNinth = (int)ChordInfo.n9.NATURAL;
				return true;
			}
			strFindString = "dim7";
			if ((nPos = strChord.IndexOf(strFindString, StringComparison.CurrentCultureIgnoreCase)) >= 0)
			{
				strChord = strChord.Remove(nPos, strFindString.Length);
				m_nThird = (int)ChordInfo.m3.MINOR;
				m_nFifth = (int)ChordInfo.d5.FLAT;
				m_nSeventh = (int)ChordInfo.a7.DROP7;
				return true;
			}
			strFindString = "dim";
			if ((nPos = strChord.IndexOf(strFindString, StringComparison.CurrentCultureIgnoreCase)) >= 0)
			{
				strChord = strChord.Remove(nPos, strFindString.Length);
				m_nThird = (int)ChordInfo.m3.MINOR;
				m_nFifth = (int)ChordInfo.d5.FLAT;
				return true;
			}
			return false;
		}

		/// <summary>
		/// φ and φ7 give the same result: minor third, flat fifth and minor seventh. φ7 is checked
		/// first so that its 7 is consumed here and not by ValidateSeventh.
		/// </summary>
		private bool ValidateHalfDiminished(ref string strChord)
		{
			int nPos;
			string strFindString = "φ7";
			if ((nPos = strChord.IndexOf(strFindString, StringComparison.CurrentCultureIgnoreCase)) >= 0)
			{
				strChord = strChord.Remove(nPos, strFindString.Length);
				m_nThird = (int)ChordInfo.m3.MINOR;
				m_nFifth = (int)ChordInfo.d5.FLAT;
				m_nSeventh = (int)ChordInfo.a7.MINOR;
				return true;
			}
			strFindString = "φ";
			if ((nPos = strChord.IndexOf(strFindString, StringComparison.CurrentCultureIgnoreCase)) >= 0)
			{
				strChord = strChord.Remove(nPos, strFindString.Length);
				m_nThird = (int)ChordInfo.m3.MINOR;
				m_nFifth = (int)ChordInfo.d5.FLAT;
				m_nSeventh = (int)ChordInfo.a7.MINOR;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Runs two independent checks: a leading + that does not start +5, +9 or +11, and aug
		/// anywhere. Both can fire, and either one sets a major third and an AUGMENTED fifth.
		/// </summary>
		private bool ValidateAugmented(ref string strChord)
		{
			bool bRet = false;
			try
			{
				//文字数が０の場合
				if (strChord.Length == 0)
				{
					// An empty suffix jumps to the catch and returns false without touching any
					// field.
					throw new UserException(-1);
				}
				if (strChord[0] == '+')
				{
					//「+5」「+9」は#5、#9を指し、ここではaugとしない
					if (strChord.Length >= 2 && (strChord[1] == '5' || strChord[1] == '9'))
					{
						bRet = false;
					}
					//「+11」は+11thを指し、+5を意味しない
					else if (strChord.Length >= 3 && strChord.StartsWith("+11"))
					{
						bRet = false;
					}
					else
					{
						// Only the + is removed, so C+7 is augmented and leaves 7 for the seventh
						// pass.
						m_nThird = (int)ChordInfo.m3.MAJOR;
						m_nFifth = (int)ChordInfo.d5.AUGMENTED;
						strChord = strChord.Remove(0, 1);
						bRet = true;
					}
				}
				int nPos;
				string strFindString = "aug";
				if ((nPos = strChord.IndexOf(strFindString, StringComparison.CurrentCultureIgnoreCase)) >= 0)
				{
					m_nThird = (int)ChordInfo.m3.MAJOR;
					m_nFifth = (int)ChordInfo.d5.AUGMENTED;
					strChord = strChord.Remove(nPos, strFindString.Length);
					bRet = true;
				}
			}
			catch (UserException)
			{
				bRet = false;
			}
			return bRet;
		}

		/// <summary>
		/// The major seventh spellings △7, △, M7 and maj7 are tried before a bare 7, which means a
		/// minor seventh; only one match is consumed. Because case is ignored, M7 would also match
		/// m7, but in Cm7 ValidateThird has already taken the m.
		/// </summary>
		private bool ValidateSeventh(ref string strChord)
		{
			int nPos;
			string strFindString = "△7";
			if ((nPos = strChord.IndexOf(strFindString, StringComparison.CurrentCultureIgnoreCase)) >= 0)
			{
				strChord = strChord.Remove(nPos, strFindString.Length);
				m_nSeventh = (int)ChordInfo.a7.MAJOR;
				return true;
			}
			// △ alone, as in C△, also counts as a major seventh.
			strFindString = "△";
			if ((nPos = strChord.IndexOf(strFindString, StringComparison.CurrentCultureIgnoreCase)) >= 0)
			{
				strChord = strChord.Remove(nPos, strFindString.Length);
				m_nSeventh = (int)ChordInfo.a7.MAJOR;
				return true;
			}
			strFindString = "M7";
			if ((nPos = strChord.IndexOf(strFindString, StringComparison.CurrentCultureIgnoreCase)) >= 0)
			{
				strChord = strChord.Remove(nPos, strFindString.Length);
				m_nSeventh = (int)ChordInfo.a7.MAJOR;
				return true;
			}
			strFindString = "maj7";
			if ((nPos = strChord.IndexOf(strFindString, StringComparison.CurrentCultureIgnoreCase)) >= 0)
			{
				strChord = strChord.Remove(nPos, strFindString.Length);
				m_nSeventh = (int)ChordInfo.a7.MAJOR;
				return true;
			}
			strFindString = "7";
			if ((nPos = strChord.IndexOf(strFindString, StringComparison.CurrentCultureIgnoreCase)) >= 0)
			{
				strChord = strChord.Remove(nPos, strFindString.Length);
				m_nSeventh = (int)ChordInfo.a7.MINOR;
				return true;
			}
			return false;
		}

		//※７文字列プロパティ
		public int Seventh
		{
			get
			{
				// 0 after Clear; otherwise the value last set by ValidateSeventh, the diminished
				// or half-diminished pass, or a ninth, eleventh or thirteenth pass.
				return m_nSeventh;
			}
		}

		/// <summary>
		/// Tries plain add2 first, then the sharp (# or +) and flat (b, ♭, -) spellings. Only one
		/// add2 token is read per parse, and the field is left untouched when none is found.
		/// </summary>
		private bool ValidateAdd2(ref string strChord)
		{
			int nPos;
			string strFindString = "add2";
			if ((nPos = strChord.IndexOf(strFindString, StringComparison.CurrentCultureIgnoreCase)) >= 0)
			{
				strChord = strChord.Remove(nPos, strFindString.Length);
				m_nSecond = (int)ChordInfo.a2.NATURAL;
				return true;
			}
			strFindString = "add#2";
			if ((nPos = strChord.IndexOf(strFindString, StringComparison.CurrentCultureIgnoreCase)) >= 0)
			{
				strChord = strChord.Remove(nPos, strFindString.Length);
				m_nSecond = (int)ChordInfo.a2.SHARP;
				return true;
			}
			strFindString = "add+2";
			if ((nPos = strChord.IndexOf(strFindString, StringComparison.CurrentCultureIgnoreCase)) >= 0)
			{
				strChord = strChord.Remove(nPos, strFindString.Length);
				m_nSecond = (int)ChordInfo.a2.SHARP;
				return true;
			}
			strFindString = "addb2";
			if ((nPos = strChord.IndexOf(strFindString, StringComparison.CurrentCultureIgnoreCase)) >= 0)
			{
				strChord = strChord.Remove(nPos, strFindString.Length);
				m_nSecond = (int)ChordInfo.a2.FLAT;
				return true;
			}
			strFindString = "add♭2";
			if ((nPos = strChord.IndexOf(strFindString, StringComparison.CurrentCultureIgnoreCase)) >= 0)
			{
				strChord = strChord.Remove(nPos, strFindString.Length);
				m_nSecond = (int)ChordInfo.a2.FLAT;
				return true;
			}
			strFindString = "add-2";
			if ((nPos = strChord.IndexOf(strFindString, StringComparison.CurrentCultureIgnoreCase)) >= 0)
			{
				strChord = strChord.Remove(nPos, strFindString.Length);
				m_nSecond = (int)ChordInfo.a2.FLAT;
				return true;
			}
			return false;
		}

		//※2文字列プロパティ
		public int Second
		{
			get
			{
				return m_nSecond;
			}
		}

		/// <summary>
		/// Only natural and sharp forms are recognized for the fourth, so text such as addb4 stays
		/// in the string and fails the final length check.
		/// </summary>
		private bool ValidateAdd4(ref string strChord)
		{
			int nPos;
			string strFindString = "add4";
			if ((nPos = strChord.IndexOf(strFindString, StringComparison.CurrentCultureIgnoreCase)) >= 0)
			{
				strChord = strChord.Remove(nPos, strFindString.Length);
				m_nFourth = (int)ChordInfo.a4.NATURAL;
				return true;
			}
			strFindString = "add#4";
			if ((nPos = strChord.IndexOf(strFindString, StringComparison.CurrentCultureIgnoreCase)) >= 0)
			{
				strChord = strChord.Remove(nPos, strFindString.Length);
				m_nFourth = (int)ChordInfo.a4.SHARP;
				return true;
			}
			strFindString = "add+4";
			if ((nPos = strChord.IndexOf(strFindString, StringComparison.CurrentCultureIgnoreCase)) >= 0)
			{
				strChord = strChord.Remove(nPos, strFindString.Length);
				m_nFourth = (int)ChordInfo.a4.SHARP;
				return true;
			}
			return false;
		}

		//※4文字列プロパティ
		public int Fourth
		{
			get
			{
				return m_nFourth;
			}
		}

		/// <summary>
		/// Consumed before ValidateNinth, so Cadd9 gets a ninth without the seventh that the bare 9
		/// rule would add.
		/// </summary>
		private bool ValidateAdd9(ref string strChord)
		{
			int nPos;
			string strFindString = "add9";
			if ((nPos = strChord.IndexOf(strFindString, StringComparison.CurrentCultureIgnoreCase)) >= 0)
			{
				strChord = strChord.Remove(nPos, strFindString.Length);
				m_nNinth = (int)ChordInfo.n9.NATURAL;
				return true;
			}
			strFindString = "add#9";
			if ((nPos = strChord.IndexOf(strFindString, StringComparison.CurrentCultureIgnoreCase)) >= 0)
			{
				strChord = strChord.Remove(nPos, strFindString.Length);
				m_nNinth = (int)ChordInfo.n9.SHARP;
				return true;
			}
			strFindString = "add+9";
			if ((nPos = strChord.IndexOf(strFindString, StringComparison.CurrentCultureIgnoreCase)) >= 0)
			{
				strChord = strChord.Remove(nPos, strFindString.Length);
				m_nNinth = (int)ChordInfo.n9.SHARP;
				return true;
			}
			strFindString = "addb9";
			if ((nPos = strChord.IndexOf(strFindString, StringComparison.CurrentCultureIgnoreCase)) >= 0)
			{
				strChord = strChord.Remove(nPos, strFindString.Length);
				m_nNinth = (int)ChordInfo.n9.FLAT;
				return true;
			}
			strFindString = "add♭9";
			if ((nPos = strChord.IndexOf(strFindString, StringComparison.CurrentCultureIgnoreCase)) >= 0)
			{
				strChord = strChord.Remove(nPos, strFindString.Length);
				m_nNinth = (int)ChordInfo.n9.FLAT;
				return true;
			}
			strFindString = "add-9";
			if ((nPos = strChord.IndexOf(strFindString, StringComparison.CurrentCultureIgnoreCase)) >= 0)
			{
				strChord = strChord.Remove(nPos, strFindString.Length);
				m_nNinth = (int)ChordInfo.n9.FLAT;
				return true;
			}
			return false;
		}

		//※9文字列プロパティ
		public int Ninth
		{
			get
			{
				return m_nNinth;
			}
		}

		/// <summary>
		/// Natural and sharp forms only; runs before ValidateEleventh for the same reason as the
		/// add9 pass.
		/// </summary>
		private bool ValidateAdd11(ref string strChord)
		{
			int nPos;
			string strFindString = "add11";
			if ((nPos = strChord.IndexOf(strFindString, StringComparison.CurrentCultureIgnoreCase)) >= 0)
			{
				strChord = strChord.Remove(nPos, strFindString.Length);
				m_nEleventh = (int)ChordInfo.n11.NATURAL;
				return true;
			}
			strFindString = "add#11";
			if ((nPos = strChord.IndexOf(strFindString, StringComparison.CurrentCultureIgnoreCase)) >= 0)
			{
				strChord = strChord.Remove(nPos, strFindString.Length);
				m_nEleventh = (int)ChordInfo.n11.SHARP;
				return true;
			}
			strFindString = "add+11";
			if ((nPos = strChord.IndexOf(strFindString, StringComparison.CurrentCultureIgnoreCase)) >= 0)
			{
				strChord = strChord.Remove(nPos, strFindString.Length);
				m_nEleventh = (int)ChordInfo.n11.SHARP;
				return true;
			}
			return false;
		}

		//※11文字列プロパティ
		public int Eleventh
		{
			get
			{
				return m_nEleventh;
			}
		}

		/// <summary>
		/// Natural and flat forms only; runs before ValidateThirteenth so that add13 does not
		/// trigger the implied seventh, ninth and eleventh.
		/// </summary>
		private bool ValidateAdd13(ref string strChord)
		{
			int nPos;
			string strFindString = "add13";
			if ((nPos = strChord.IndexOf(strFindString, StringComparison.CurrentCultureIgnoreCase)) >= 0)
			{
				strChord = strChord.Remove(nPos, strFindString.Length);
				m_nThirteenth = (int)ChordInfo.n13.NATURAL;
				return true;
			}
			strFindString = "addb13";
			if ((nPos = strChord.IndexOf(strFindString, StringComparison.CurrentCultureIgnoreCase)) >= 0)
			{
				strChord = strChord.Remove(nPos, strFindString.Length);
				m_nThirteenth = (int)ChordInfo.n13.FLAT;
				return true;
			}
			strFindString = "add♭13";
			if ((nPos = strChord.IndexOf(strFindString, StringComparison.CurrentCultureIgnoreCase)) >= 0)
			{
				strChord = strChord.Remove(nPos, strFindString.Length);
				m_nThirteenth = (int)ChordInfo.n13.FLAT;
				return true;
			}
			strFindString = "add-13";
			if ((nPos = strChord.IndexOf(strFindString, StringComparison.CurrentCultureIgnoreCase)) >= 0)
			{
				strChord = strChord.Remove(nPos, strFindString.Length);
				m_nThirteenth = (int)ChordInfo.n13.FLAT;
				return true;
			}
			return false;
		}

		//※13文字列プロパティ
		public int Thirteenth
		{
			get
			{
				return m_nThirteenth;
			}
		}

		/// <summary>
		/// Handles bracketed lists such as (9,13) and returns how many tokens were applied, or -1
		/// on an unknown token. Validate ignores the value. On an unknown token the group is not
		/// removed, and because no later pass deletes brackets, the final length check rejects the
		/// chord.
		/// </summary>
		private int ValidateTensionsWithParenthesis(ref string strChord)
		{
			int nRet = 0;
			try
			{
				int nStartIndex;
				int nEndIndex;
				// nStartIndex and nEndIndex are used as the positions of the brackets themselves:
				// the contents start one after the first and end one before the second.
				while (StringInfo.PickUpParenthesis(strChord, out nStartIndex, out nEndIndex) > 0)
				{
					// For C7(9,13) the suffix is (9,13) once the 7 is gone, so the indexes are 0
					// and 5, nLength is 6, and the contents are the four characters 9,13.
					int nLength = nEndIndex - nStartIndex + 1;
					// An empty () has length 2 and is removed without setting anything.
					if (nLength > 2)
					{
						//()内の文字列、つまりテンションの文字列
						string strSplits = strChord.Substring(nStartIndex + 1, nLength - 2);
						// Tokens must match exactly, with no trimming and case significant, so (9,
						// 13) reaches the default on the space. A later token for the same degree
						// overwrites an earlier one.
						string[] strSplit = strSplits.Split(new char[] { ',' });
						foreach (var s in strSplit)
						{
							switch (s)
							{
								case "9":
									m_nNinth = (int)ChordInfo.n9.NATURAL;
									nRet++;
									break;
								case "#9":
								case "+9":
									m_nNinth = (int)ChordInfo.n9.SHARP;
									nRet++;
									break;
								case "b9":
								case "♭9":
								case "-9":
									m_nNinth = (int)ChordInfo.n9.FLAT;
									nRet++;
									break;
								case "11":
									m_nEleventh = (int)ChordInfo.n11.NATURAL;
									nRet++;
									break;
								case "#11":
								case "+11":
									m_nEleventh = (int)ChordInfo.n11.SHARP;
									nRet++;
									break;
								case "13":
									m_nThirteenth = (int)ChordInfo.n13.NATURAL;
									nRet++;
									break;
								case "b13":
								case "♭13":
								case "-13":
									m_nThirteenth = (int)ChordInfo.n13.FLAT;
									nRet++;
									break;
								default:
									//サフィックスの指定に誤りある場合→例外へ
									throw new UserException(-1);
							}
						}
					}
					// Removing the group lets the next loop round find the following one; the loop
					// ends when PickUpParenthesis returns 0 or less.
					strChord = strChord.Remove(nStartIndex, nLength);
				}
			}
			catch (UserException)
			{
				// Tokens already applied from the same group before the unknown one keep their
				// values.
				nRet = -1;
			}
			return nRet;
		}

		/// <summary>
		/// Reads one ninth token. Forms led by △, M or maj imply a major seventh and bare forms a
		/// minor one, but the seventh is added only when no sixth was found and m_nSeventh still
		/// equals a7.NONE, so C69 keeps its sixth without a seventh. Compound forms come first so
		/// that M#9 is not consumed as #9 with an M left over, and accidentals come before a bare
		/// 9.
		/// </summary>
		private bool ValidateNinth(ref string strChord)
		{
			int nPos;
			string strFindString = "△#9";
			if ((nPos = strChord.IndexOf(strFindString, StringComparison.CurrentCultureIgnoreCase)) >= 0)
			{
				strChord = strChord.Remove(nPos, strFindString.Length);
				// 6,7行が無指定の場合は自動的に7を付加する
				if (m_nSixth == (int)ChordInfo.a6.NONE && m_nSeventh == (int)ChordInfo.a7.NONE)
				{
					m_nSeventh = (int)ChordInfo.a7.MAJOR;
				}
				m_nNinth = (int)ChordInfo.n9.SHARP;
				return true;
			}
			strFindString = "M#9";
			if ((nPos = strChord.IndexOf(strFindString, StringComparison.CurrentCultureIgnoreCase)) >= 0)
			{
				strChord = strChord.Remove(nPos, strFindString.Length);
				// 6,7行が無指定の場合は自動的に7を付加する
				if (m_nSixth == (int)ChordInfo.a6.NONE && m_nSeventh == (int)ChordInfo.a7.NONE)
				{
					m_nSeventh = (int)ChordInfo.a7.MAJOR;
				}
				m_nNinth = (int)ChordInfo.n9.SHARP;
				return true;
			}
			strFindString = "maj#9";
			if ((nPos = strChord.IndexOf(strFindString, StringComparison.CurrentCultureIgnoreCase)) >= 0)
			{
				strChord = strChord.Remove(nPos, strFindString.Length);
				// 6,7行が無指定の場合は自動的に7を付加する
				if (m_nSixth == (int)ChordInfo.a6.NONE && m_nSeventh == (int)ChordInfo.a7.NONE)
				{
					m_nSeventh = (int)ChordInfo.a7.MAJOR;
				}
				m_nNinth = (int)ChordInfo.n9.SHARP;
				return true;
			}
			strFindString = "△+9";
			if ((nPos = strChord.IndexOf(strFindString, StringComparison.CurrentCultureIgnoreCase)) >= 0)
			{
				strChord = strChord.Remove(nPos, strFindString.Length);
				// 6,7行が無指定の場合は自動的に7を付加する
				if (m_nSixth == (int)ChordInfo.a6.NONE && m_nSeventh == (int)ChordInfo.a7.NONE)
				{
					m_nSeventh = (int)ChordInfo.a7.MAJOR;
				}
				m_nNinth = (int)ChordInfo.n9.SHARP;
				return true;
			}
			strFindString = "M+9";
			if ((nPos = strChord.IndexOf(strFindString, StringComparison.CurrentCultureIgnoreCase)) >= 0)
			{
				strChord = strChord.Remove(nPos, strFindString.Length);
				// 6,7行が無指定の場合は自動的に7を付加する
				if (m_nSixth == (int)ChordInfo.a6.NONE && m_nSeventh == (int)ChordInfo.a7.NONE)
				{
					m_nSeventh = (int)ChordInfo.a7.MAJOR;
				}
				m_nNinth = (int)ChordInfo.n9.SHARP;
				return true;
			}
			strFindString = "maj+9";
			if ((nPos = strChord.IndexOf(strFindString, StringComparison.CurrentCultureIgnoreCase)) >= 0)
			{
				strChord = strChord.Remove(nPos, strFindString.Length);
				// 6,7行が無指定の場合は自動的に7を付加する
				if (m_nSixth == (int)ChordInfo.a6.NONE && m_nSeventh == (int)ChordInfo.a7.NONE)
				{
					m_nSeventh = (int)ChordInfo.a7.MAJOR;
				}
				m_nNinth = (int)ChordInfo.n9.SHARP;
				return true;
			}
			strFindString = "△b9";
			if ((nPos = strChord.IndexOf(strFindString, StringComparison.CurrentCultureIgnoreCase)) >= 0)
			{
				strChord = strChord.Remove(nPos, strFindString.Length);
				// 6,7行が無指定の場合は自動的に7を付加する
				if (m_nSixth == (int)ChordInfo.a6.NONE && m_nSeventh == (int)ChordInfo.a7.NONE)
				{
					m_nSeventh = (int)ChordInfo.a7.MAJOR;
				}
				m_nNinth = (int)ChordInfo.n9.FLAT;
				return true;
			}
			strFindString = "△♭9";
			if ((nPos = strChord.IndexOf(strFindString, StringComparison.CurrentCultureIgnoreCase)) >= 0)
			{
				strChord = strChord.Remove(nPos, strFindString.Length);
				// 6,7行が無指定の場合は自動的に7を付加する
				if (m_nSixth == (int)ChordInfo.a6.NONE && m_nSeventh == (int)ChordInfo.a7.NONE)
				{
					m_nSeventh = (int)ChordInfo.a7.MAJOR;
				}
				m_nNinth = (int)ChordInfo.n9.FLAT;
				return true;
			}
			strFindString = "Mb9";
			if ((nPos = strChord.IndexOf(strFindString, StringComparison.CurrentCultureIgnoreCase)) >= 0)
			{
				strChord = strChord.Remove(nPos, strFindString.Length);
				// 6,7行が無指定の場合は自動的に7を付加する
				if (m_nSixth == (int)ChordInfo.a6.NONE && m_nSeventh == (int)ChordInfo.a7.NONE)
				{
					m_nSeventh = (int)ChordInfo.a7.MAJOR;
				}
				m_nNinth = (int)ChordInfo.n9.FLAT;
				return true;
			}
			strFindString = "M♭9";
			if ((nPos = strChord.IndexOf(strFindString, StringComparison.CurrentCultureIgnoreCase)) >= 0)
			{
				strChord = strChord.Remove(nPos, strFindString.Length);
				// 6,7行が無指定の場合は自動的に7を付加する
				if (m_nSixth == (int)ChordInfo.a6.NONE && m_nSeventh == (int)ChordInfo.a7.NONE)
				{
					m_nSeventh = (int)ChordInfo.a7.MAJOR;
				}
				m_nNinth = (int)ChordInfo.n9.FLAT;
				return true;
			}
			strFindString = "majb9";
			if ((nPos = strChord.IndexOf(strFindString, StringComparison.CurrentCultureIgnoreCase)) >= 0)
			{
				strChord = strChord.Remove(nPos, strFindString.Length);
				// 6,7行が無指定の場合は自動的に7を付加する
				if (m_nSixth == (int)ChordInfo.a6.NONE && m_nSeventh == (int)ChordInfo.a7.NONE)
				{
					m_nSeventh = (int)ChordInfo.a7.MAJOR;
				}
				m_nNinth = (int)ChordInfo.n9.FLAT;
				return true;
			}
			strFindString = "maj♭9";
			if ((nPos = strChord.IndexOf(strFindString, StringComparison.CurrentCultureIgnoreCase)) >= 0)
			{
				strChord = strChord.Remove(nPos, strFindString.Length);
				// 6,7行が無指定の場合は自動的に7を付加する
				if (m_nSixth == (int)ChordInfo.a6.NONE && m_nSeventh == (int)ChordInfo.a7.NONE)
				{
					m_nSeventh = (int)ChordInfo.a7.MAJOR;
				}
				m_nNinth = (int)ChordInfo.n9.FLAT;
				return true;
			}
			strFindString = "△-9";
			if ((nPos = strChord.IndexOf(strFindString, StringComparison.CurrentCultureIgnoreCase)) >= 0)
			{
				strChord = strChord.Remove(nPos, strFindString.Length);
				// 6,7行が無指定の場合は自動的に7を付加する
				if (m_nSixth == (int)ChordInfo.a6.NONE && m_nSeventh == (int)ChordInfo.a7.NONE)
				{
					m_nSeventh = (int)ChordInfo.a7.MAJOR;
				}
				m_nNinth = (int)ChordInfo.n9.FLAT;
				return true;
			}
			strFindString = "M-9";
			if ((nPos = strChord.IndexOf(strFindString, StringComparison.CurrentCultureIgnoreCase)) >= 0)
			{
				strChord = strChord.Remove(nPos, strFindString.Length);
				// 6,7行が無指定の場合は自動的に7を付加する
				if (m_nSixth == (int)ChordInfo.a6.NONE && m_nSeventh == (int)ChordInfo.a7.NONE)
				{
					m_nSeventh = (int)ChordInfo.a7.MAJOR;
				}
				m_nNinth = (int)ChordInfo.n9.FLAT;
				return true;
			}
			strFindString = "maj-9";
			if ((nPos = strChord.IndexOf(strFindString, StringComparison.CurrentCultureIgnoreCase)) >= 0)
			{
				strChord = strChord.Remove(nPos, strFindString.Length);
				// 6,7行が無指定の場合は自動的に7を付加する
				if (m_nSixth == (int)ChordInfo.a6.NONE && m_nSeventh == (int)ChordInfo.a7.NONE)
				{
					m_nSeventh = (int)ChordInfo.a7.MAJOR;
				}
				m_nNinth = (int)ChordInfo.n9.FLAT;
				return true;
			}
			// 上記検索にヒットしなかった場合
			strFindString = "△9";
			// Reached only when no compound sharp or flat form matched; △9, M9 and maj9 give a
			// natural ninth with the major-seventh default.
			if ((nPos = strChord.IndexOf(strFindString, StringComparison.CurrentCultureIgnoreCase)) >= 0)
			{
				strChord = strChord.Remove(nPos, strFindString.Length);
				// 6,7行が無指定の場合は自動的に7を付加する
				if (m_nSixth == (int)ChordInfo.a6.NONE && m_nSeventh == (int)ChordInfo.a7.NONE)
				{
					m_nSeventh = (int)ChordInfo.a7.MAJOR;
				}
				m_nNinth = (int)ChordInfo.n9.NATURAL;
				return true;
			}
			strFindString = "M9";
			if ((nPos = strChord.IndexOf(strFindString, StringComparison.CurrentCultureIgnoreCase)) >= 0)
			{
				strChord = strChord.Remove(nPos, strFindString.Length);
				// 6,7行が無指定の場合は自動的に7を付加する
				if (m_nSixth == (int)ChordInfo.a6.NONE && m_nSeventh == (int)ChordInfo.a7.NONE)
				{
					m_nSeventh = (int)ChordInfo.a7.MAJOR;
				}
				m_nNinth = (int)ChordInfo.n9.NATURAL;
				return true;
			}
			strFindString = "maj9";
			if ((nPos = strChord.IndexOf(strFindString, StringComparison.CurrentCultureIgnoreCase)) >= 0)
			{
				strChord = strChord.Remove(nPos, strFindString.Length);
				// 6,7行が無指定の場合は自動的に7を付加する
				if (m_nSixth == (int)ChordInfo.a6.NONE && m_nSeventh == (int)ChordInfo.a7.NONE)
				{
					m_nSeventh = (int)ChordInfo.a7.MAJOR;
				}
				m_nNinth = (int)ChordInfo.n9.NATURAL;
				return true;
			}
			// From here on the bare spellings apply, whose default seventh is minor.
			strFindString = "#9";
			if ((nPos = strChord.IndexOf(strFindString, StringComparison.CurrentCultureIgnoreCase)) >= 0)
			{
				strChord = strChord.Remove(nPos, strFindString.Length);
				// 6,7行が無指定の場合は自動的に7を付加する
				if (m_nSixth == (int)ChordInfo.a6.NONE && m_nSeventh == (int)ChordInfo.a7.NONE)
				{
					m_nSeventh = (int)ChordInfo.a7.MINOR;
				}
				m_nNinth = (int)ChordInfo.n9.SHARP;
				return true;
			}
			// +9 arrives here because ValidateAugmented declines a leading +9.
			strFindString = "+9";
			if ((nPos = strChord.IndexOf(strFindString, StringComparison.CurrentCultureIgnoreCase)) >= 0)
			{
				strChord = strChord.Remove(nPos, strFindString.Length);
				// 6,7行が無指定の場合は自動的に7を付加する
				if (m_nSixth == (int)ChordInfo.a6.NONE && m_nSeventh == (int)ChordInfo.a7.NONE)
				{
					m_nSeventh = (int)ChordInfo.a7.MINOR;
				}
				m_nNinth = (int)ChordInfo.n9.SHARP;
				return true;
			}
			strFindString = "b9";
			if ((nPos = strChord.IndexOf(strFindString, StringComparison.CurrentCultureIgnoreCase)) >= 0)
			{
				strChord = strChord.Remove(nPos, strFindString.Length);
				// 6,7行が無指定の場合は自動的に7を付加する
				if (m_nSixth == (int)ChordInfo.a6.NONE && m_nSeventh == (int)ChordInfo.a7.NONE)
				{
					m_nSeventh = (int)ChordInfo.a7.MINOR;
				}
				m_nNinth = (int)ChordInfo.n9.FLAT;
				return true;
			}
			strFindString = "♭9";
			if ((nPos = strChord.IndexOf(strFindString, StringComparison.CurrentCultureIgnoreCase)) >= 0)
			{
				strChord = strChord.Remove(nPos, strFindString.Length);
				// 6,7行が無指定の場合は自動的に7を付加する
				if (m_nSixth == (int)ChordInfo.a6.NONE && m_nSeventh == (int)ChordInfo.a7.NONE)
				{
					m_nSeventh = (int)ChordInfo.a7.MINOR;
				}
				m_nNinth = (int)ChordInfo.n9.FLAT;
				return true;
			}
			// -9 arrives here because ValidateThird leaves a leading -9 in place, so C-9 ends with
			// a major third and a flat ninth.
			strFindString = "-9";
			if ((nPos = strChord.IndexOf(strFindString, StringComparison.CurrentCultureIgnoreCase)) >= 0)
			{
				strChord = strChord.Remove(nPos, strFindString.Length);
				// 6,7行が無指定の場合は自動的に7を付加する
				if (m_nSixth == (int)ChordInfo.a6.NONE && m_nSeventh == (int)ChordInfo.a7.NONE)
				{
					m_nSeventh = (int)ChordInfo.a7.MINOR;
				}
				m_nNinth = (int)ChordInfo.n9.FLAT;
				return true;
			}
			strFindString = "9";
			if ((nPos = strChord.IndexOf(strFindString, StringComparison.CurrentCultureIgnoreCase)) >= 0)
			{
				strChord = strChord.Remove(nPos, strFindString.Length);
				// 6,7行が無指定の場合は自動的に7を付加する
				if (m_nSixth == (int)ChordInfo.a6.NONE && m_nSeventh == (int)ChordInfo.a7.NONE)
				{
					m_nSeventh = (int)ChordInfo.a7.MINOR;
				}
				m_nNinth = (int)ChordInfo.n9.NATURAL;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Same scheme as ValidateNinth one degree up. Major-prefixed forms imply a major seventh
		/// and bare forms a minor one under the same sixth and seventh test, and an unset ninth is
		/// filled in as natural. C11 thus gets a minor seventh, natural ninth and natural eleventh
		/// when the seventh and ninth are still NONE.
		/// </summary>
		private bool ValidateEleventh(ref string strChord)
		{
			int nPos;
			string strFindString = "△#11";
			if ((nPos = strChord.IndexOf(strFindString, StringComparison.CurrentCultureIgnoreCase)) >= 0)
			{
				strChord = strChord.Remove(nPos, strFindString.Length);
				// 6,7,9行が無指定の場合は自動的に付加する
				if (m_nSixth == (int)ChordInfo.a6.NONE && m_nSeventh == (int)ChordInfo.a7.NONE)
				{
					m_nSeventh = (int)ChordInfo.a7.MAJOR;
				}
				if (m_nNinth == (int)ChordInfo.n9.NONE)
				{
					m_nNinth = (int)ChordInfo.n9.NATURAL;
				}
				m_nEleventh = (int)ChordInfo.n11.SHARP;
				return true;
			}
			strFindString = "M#11";
			if ((nPos = strChord.IndexOf(strFindString, StringComparison.CurrentCultureIgnoreCase)) >= 0)
			{
				strChord = strChord.Remove(nPos, strFindString.Length);
				// 6,7,9行が無指定の場合は自動的に付加する
				if (m_nSixth == (int)ChordInfo.a6.NONE && m_nSeventh == (int)ChordInfo.a7.NONE)
				{
					m_nSeventh = (int)ChordInfo.a7.MAJOR;
				}
				if (m_nNinth == (int)ChordInfo.n9.NONE)
				{
					m_nNinth = (int)ChordInfo.n9.NATURAL;
				}
				m_nEleventh = (int)ChordInfo.n11.SHARP;
				return true;
			}
			strFindString = "maj#11";
			if ((nPos = strChord.IndexOf(strFindString, StringComparison.CurrentCultureIgnoreCase)) >= 0)
			{
				strChord = strChord.Remove(nPos, strFindString.Length);
				// 6,7,9行が無指定の場合は自動的に付加する
				if (m_nSixth == (int)ChordInfo.a6.NONE && m_nSeventh == (int)ChordInfo.a7.NONE)
				{
					m_nSeventh = (int)ChordInfo.a7.MAJOR;
				}
				if (m_nNinth == (int)ChordInfo.n9.NONE)
				{
					m_nNinth = (int)ChordInfo.n9.NATURAL;
				}
				m_nEleventh = (int)ChordInfo.n11.SHARP;
				return true;
			}
			strFindString = "△+11";
			if ((nPos = strChord.IndexOf(strFindString, StringComparison.CurrentCultureIgnoreCase)) >= 0)
			{
				strChord = strChord.Remove(nPos, strFindString.Length);
				// 6,7,9行が無指定の場合は自動的に付加する
				if (m_nSixth == (int)ChordInfo.a6.NONE && m_nSeventh == (int)ChordInfo.a7.NONE)
				{
					m_nSeventh = (int)ChordInfo.a7.MAJOR;
				}
				if (m_nNinth == (int)ChordInfo.n9.NONE)
				{
					m_nNinth = (int)ChordInfo.n9.NATURAL;
				}
				m_nEleventh = (int)ChordInfo.n11.SHARP;
				return true;
			}
			strFindString = "M+11";
			if ((nPos = strChord.IndexOf(strFindString, StringComparison.CurrentCultureIgnoreCase)) >= 0)
			{
				strChord = strChord.Remove(nPos, strFindString.Length);
				// 6,7,9行が無指定の場合は自動的に付加する
				if (m_nSixth == (int)ChordInfo.a6.NONE && m_nSeventh == (int)ChordInfo.a7.NONE)
				{
					m_nSeventh = (int)ChordInfo.a7.MAJOR;
				}
				if (m_nNinth == (int)ChordInfo.n9.NONE)
				{
					m_nNinth = (int)ChordInfo.n9.NATURAL;
				}
				m_nEleventh = (int)ChordInfo.n11.SHARP;
				return true;
			}
			strFindString = "maj+11";
			if ((nPos = strChord.IndexOf(strFindString, StringComparison.CurrentCultureIgnoreCase)) >= 0)
			{
				strChord = strChord.Remove(nPos, strFindString.Length);
				// 6,7,9行が無指定の場合は自動的に付加する
				if (m_nSixth == (int)ChordInfo.a6.NONE && m_nSeventh == (int)ChordInfo.a7.NONE)
				{
					m_nSeventh = (int)ChordInfo.a7.MAJOR;
				}
				if (m_nNinth == (int)ChordInfo.n9.NONE)
				{
					m_nNinth = (int)ChordInfo.n9.NATURAL;
				}
				m_nEleventh = (int)ChordInfo.n11.SHARP;
				return true;
			}
			strFindString = "△11";
			if ((nPos = strChord.IndexOf(strFindString, StringComparison.CurrentCultureIgnoreCase)) >= 0)
			{
				strChord = strChord.Remove(nPos, strFindString.Length);
				// 6,7,9行が無指定の場合は自動的に付加する
				if (m_nSixth == (int)ChordInfo.a6.NONE && m_nSeventh == (int)ChordInfo.a7.NONE)
				{
					m_nSeventh = (int)ChordInfo.a7.MAJOR;
				}
				if (m_nNinth == (int)ChordInfo.n9.NONE)
				{
					m_nNinth = (int)ChordInfo.n9.NATURAL;
				}
				m_nEleventh = (int)ChordInfo.n11.NATURAL;
				return true;
			}
			strFindString = "M11";
			if ((nPos = strChord.IndexOf(strFindString, StringComparison.CurrentCultureIgnoreCase)) >= 0)
			{
				strChord = strChord.Remove(nPos, strFindString.Length);
				// 6,7,9行が無指定の場合は自動的に付加する
				if (m_nSixth == (int)ChordInfo.a6.NONE && m_nSeventh == (int)ChordInfo.a7.NONE)
				{
					m_nSeventh = (int)ChordInfo.a7.MAJOR;
				}
				if (m_nNinth == (int)ChordInfo.n9.NONE)
				{
					m_nNinth = (int)ChordInfo.n9.NATURAL;
				}
				m_nEleventh = (int)ChordInfo.n11.NATURAL;
				return true;
			}
			strFindString = "maj11";
			if ((nPos = strChord.IndexOf(strFindString, StringComparison.CurrentCultureIgnoreCase)) >= 0)
			{
				strChord = strChord.Remove(nPos, strFindString.Length);
				// 6,7,9行が無指定の場合は自動的に付加する
				if (m_nSixth == (int)ChordInfo.a6.NONE && m_nSeventh == (int)ChordInfo.a7.NONE)
				{
					m_nSeventh = (int)ChordInfo.a7.MAJOR;
				}
				if (m_nNinth == (int)ChordInfo.n9.NONE)
				{
					m_nNinth = (int)ChordInfo.n9.NATURAL;
				}
				m_nEleventh = (int)ChordInfo.n11.NATURAL;
				return true;
			}
			//上記検索にヒットしなかった場合
			strFindString = "#11";
			// Tried before the bare 11 so that #11 is not read as 11 with a # left over.
			if ((nPos = strChord.IndexOf(strFindString, StringComparison.CurrentCultureIgnoreCase)) >= 0)
			{
				strChord = strChord.Remove(nPos, strFindString.Length);
				// 6,7,9行が無指定の場合は自動的に付加する
				if (m_nSixth == (int)ChordInfo.a6.NONE && m_nSeventh == (int)ChordInfo.a7.NONE)
				{
					m_nSeventh = (int)ChordInfo.a7.MINOR;
				}
				if (m_nNinth == (int)ChordInfo.n9.NONE)
				{
					m_nNinth = (int)ChordInfo.n9.NATURAL;
				}
				m_nEleventh = (int)ChordInfo.n11.SHARP;
				return true;
			}
			// +11 arrives here because ValidateAugmented declines a leading +11.
			strFindString = "+11";
			if ((nPos = strChord.IndexOf(strFindString, StringComparison.CurrentCultureIgnoreCase)) >= 0)
			{
				strChord = strChord.Remove(nPos, strFindString.Length);
				// 6,7,9行が無指定の場合は自動的に付加する
				if (m_nSixth == (int)ChordInfo.a6.NONE && m_nSeventh == (int)ChordInfo.a7.NONE)
				{
					m_nSeventh = (int)ChordInfo.a7.MINOR;
				}
				if (m_nNinth == (int)ChordInfo.n9.NONE)
				{
					m_nNinth = (int)ChordInfo.n9.NATURAL;
				}
				m_nEleventh = (int)ChordInfo.n11.SHARP;
				return true;
			}
			strFindString = "11";
			if ((nPos = strChord.IndexOf(strFindString, StringComparison.CurrentCultureIgnoreCase)) >= 0)
			{
				strChord = strChord.Remove(nPos, strFindString.Length);
				// 6,7,9行が無指定の場合は自動的に付加する
				if (m_nSixth == (int)ChordInfo.a6.NONE && m_nSeventh == (int)ChordInfo.a7.NONE)
				{
					m_nSeventh = (int)ChordInfo.a7.MINOR;
				}
				if (m_nNinth == (int)ChordInfo.n9.NONE)
				{
					m_nNinth = (int)ChordInfo.n9.NATURAL;
				}
				m_nEleventh = (int)ChordInfo.n11.NATURAL;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Extends the same scheme to the thirteenth and also fills an unset eleventh as natural.
		/// Flat forms come before natural ones so that b13 is not read as 13 with a b left over,
		/// and the compound forms come before the bare ones for the same reason.
		/// </summary>
		private bool ValidateThirteenth(ref string strChord)
		{
			int nPos;
			string strFindString = "△b13";
			if ((nPos = strChord.IndexOf(strFindString, StringComparison.CurrentCultureIgnoreCase)) >= 0)
			{
				strChord = strChord.Remove(nPos, strFindString.Length);
				// 6,7行9,11行が無指定の場合は自動的に付加する
				if (m_nSixth == (int)ChordInfo.a6.NONE && m_nSeventh == (int)ChordInfo.a7.NONE)
				{
					m_nSeventh = (int)ChordInfo.a7.MAJOR;
				}
				if (m_nNinth == (int)ChordInfo.n9.NONE)
				{
					m_nNinth = (int)ChordInfo.n9.NATURAL;
				}
				if (m_nEleventh == (int)ChordInfo.n11.NONE)
				{
					m_nEleventh = (int)ChordInfo.n11.NATURAL;
				}
				m_nThirteenth = (int)ChordInfo.n13.FLAT;
				return true;
			}
			strFindString = "△♭13";
			if ((nPos = strChord.IndexOf(strFindString, StringComparison.CurrentCultureIgnoreCase)) >= 0)
			{
				strChord = strChord.Remove(nPos, strFindString.Length);
				// 6,7行9,11行が無指定の場合は自動的に付加する
				if (m_nSixth == (int)ChordInfo.a6.NONE && m_nSeventh == (int)ChordInfo.a7.NONE)
				{
					m_nSeventh = (int)ChordInfo.a7.MAJOR;
				}
				if (m_nNinth == (int)ChordInfo.n9.NONE)
				{
					m_nNinth = (int)ChordInfo.n9.NATURAL;
				}
				if (m_nEleventh == (int)ChordInfo.n11.NONE)
				{
					m_nEleventh = (int)ChordInfo.n11.NATURAL;
				}
				m_nThirteenth = (int)ChordInfo.n13.FLAT;
				return true;
			}
			strFindString = "Mb13";
			if ((nPos = strChord.IndexOf(strFindString, StringComparison.CurrentCultureIgnoreCase)) >= 0)
			{
				strChord = strChord.Remove(nPos, strFindString.Length);
				// 6,7行9,11行が無指定の場合は自動的に付加する
				if (m_nSixth == (int)ChordInfo.a6.NONE && m_nSeventh == (int)ChordInfo.a7.NONE)
				{
					m_nSeventh = (int)ChordInfo.a7.MAJOR;
				}
				if (m_nNinth == (int)ChordInfo.n9.NONE)
				{
					m_nNinth = (int)ChordInfo.n9.NATURAL;
				}
				if (m_nEleventh == (int)ChordInfo.n11.NONE)
				{
					m_nEleventh = (int)ChordInfo.n11.NATURAL;
				}
				m_nThirteenth = (int)ChordInfo.n13.FLAT;
				return true;
			}
			strFindString = "M♭13";
			if ((nPos = strChord.IndexOf(strFindString, StringComparison.CurrentCultureIgnoreCase)) >= 0)
			{
				strChord = strChord.Remove(nPos, strFindString.Length);
				// 6,7行9,11行が無指定の場合は自動的に付加する
				if (m_nSixth == (int)ChordInfo.a6.NONE && m_nSeventh == (int)ChordInfo.a7.NONE)
				{
					m_nSeventh = (int)ChordInfo.a7.MAJOR;
				}
				if (m_nNinth == (int)ChordInfo.n9.NONE)
				{
					m_nNinth = (int)ChordInfo.n9.NATURAL;
				}
				if (m_nEleventh == (int)ChordInfo.n11.NONE)
				{
					m_nEleventh = (int)ChordInfo.n11.NATURAL;
				}
				m_nThirteenth = (int)ChordInfo.n13.FLAT;
				return true;
			}
			strFindString = "majb13";
			if ((nPos = strChord.IndexOf(strFindString, StringComparison.CurrentCultureIgnoreCase)) >= 0)
			{
				strChord = strChord.Remove(nPos, strFindString.Length);
				// 6,7行9,11行が無指定の場合は自動的に付加する
				if (m_nSixth == (int)ChordInfo.a6.NONE && m_nSeventh == (int)ChordInfo.a7.NONE)
				{
					m_nSeventh = (int)ChordInfo.a7.MAJOR;
				}
				if (m_nNinth == (int)ChordInfo.n9.NONE)
				{
					m_nNinth = (int)ChordInfo.n9.NATURAL;
				}
				if (m_nEleventh == (int)ChordInfo.n11.NONE)
				{
					m_nEleventh = (int)ChordInfo.n11.NATURAL;
				}
				m_nThirteenth = (int)ChordInfo.n13.FLAT;
				return true;
			}
			strFindString = "maj♭13";
			if ((nPos = strChord.IndexOf(strFindString, StringComparison.CurrentCultureIgnoreCase)) >= 0)
			{
				strChord = strChord.Remove(nPos, strFindString.Length);
				// 6,7行9,11行が無指定の場合は自動的に付加する
				if (m_nSixth == (int)ChordInfo.a6.NONE && m_nSeventh == (int)ChordInfo.a7.NONE)
				{
					m_nSeventh = (int)ChordInfo.a7.MAJOR;
				}
				if (m_nNinth == (int)ChordInfo.n9.NONE)
				{
					m_nNinth = (int)ChordInfo.n9.NATURAL;
				}
				if (m_nEleventh == (int)ChordInfo.n11.NONE)
				{
					m_nEleventh = (int)ChordInfo.n11.NATURAL;
				}
				m_nThirteenth = (int)ChordInfo.n13.FLAT;
				return true;
			}
			strFindString = "△-13";
			if ((nPos = strChord.IndexOf(strFindString, StringComparison.CurrentCultureIgnoreCase)) >= 0)
			{
				strChord = strChord.Remove(nPos, strFindString.Length);
				// 6,7行9,11行が無指定の場合は自動的に付加する
				if (m_nSixth == (int)ChordInfo.a6.NONE && m_nSeventh == (int)ChordInfo.a7.NONE)
				{
					m_nSeventh = (int)ChordInfo.a7.MAJOR;
				}
				if (m_nNinth == (int)ChordInfo.n9.NONE)
				{
					m_nNinth = (int)ChordInfo.n9.NATURAL;
				}
				if (m_nEleventh == (int)ChordInfo.n11.NONE)
				{
					m_nEleventh = (int)ChordInfo.n11.NATURAL;
				}
				m_nThirteenth = (int)ChordInfo.n13.FLAT;
				return true;
			}
			strFindString = "M-13";
			if ((nPos = strChord.IndexOf(strFindString, StringComparison.CurrentCultureIgnoreCase)) >= 0)
			{
				strChord = strChord.Remove(nPos, strFindString.Length);
				// 6,7行9,11行が無指定の場合は自動的に付加する
				if (m_nSixth == (int)ChordInfo.a6.NONE && m_nSeventh == (int)ChordInfo.a7.NONE)
				{
					m_nSeventh = (int)ChordInfo.a7.MAJOR;
				}
				if (m_nNinth == (int)ChordInfo.n9.NONE)
				{
					m_nNinth = (int)ChordInfo.n9.NATURAL;
				}
				if (m_nEleventh == (int)ChordInfo.n11.NONE)
				{
					m_nEleventh = (int)ChordInfo.n11.NATURAL;
				}
				m_nThirteenth = (int)ChordInfo.n13.FLAT;
				return true;
			}
			strFindString = "maj-13";
			if ((nPos = strChord.IndexOf(strFindString, StringComparison.CurrentCultureIgnoreCase)) >= 0)
			{
				strChord = strChord.Remove(nPos, strFindString.Length);
				// 6,7行9,11行が無指定の場合は自動的に付加する
				if (m_nSixth == (int)ChordInfo.a6.NONE && m_nSeventh == (int)ChordInfo.a7.NONE)
				{
					m_nSeventh = (int)ChordInfo.a7.MAJOR;
				}
				if (m_nNinth == (int)ChordInfo.n9.NONE)
				{
					m_nNinth = (int)ChordInfo.n9.NATURAL;
				}
				if (m_nEleventh == (int)ChordInfo.n11.NONE)
				{
					m_nEleventh = (int)ChordInfo.n11.NATURAL;
				}
				m_nThirteenth = (int)ChordInfo.n13.FLAT;
				return true;
			}
			strFindString = "△13";
			if ((nPos = strChord.IndexOf(strFindString, StringComparison.CurrentCultureIgnoreCase)) >= 0)
			{
				strChord = strChord.Remove(nPos, strFindString.Length);
				// 6,7行9,11行が無指定の場合は自動的に付加する
				if (m_nSixth == (int)ChordInfo.a6.NONE && m_nSeventh == (int)ChordInfo.a7.NONE)
				{
					m_nSeventh = (int)ChordInfo.a7.MAJOR;
				}
				if (m_nNinth == (int)ChordInfo.n9.NONE)
				{
					m_nNinth = (int)ChordInfo.n9.NATURAL;
				}
				if (m_nEleventh == (int)ChordInfo.n11.NONE)
				{
					m_nEleventh = (int)ChordInfo.n11.NATURAL;
				}
				m_nThirteenth = (int)ChordInfo.n13.NATURAL;
				return true;
			}
			strFindString = "M13";
			if ((nPos = strChord.IndexOf(strFindString, StringComparison.CurrentCultureIgnoreCase)) >= 0)
			{
				strChord = strChord.Remove(nPos, strFindString.Length);
				// 6,7行9,11行が無指定の場合は自動的に付加する
				if (m_nSixth == (int)ChordInfo.a6.NONE && m_nSeventh == (int)ChordInfo.a7.NONE)
				{
					m_nSeventh = (int)ChordInfo.a7.MAJOR;
				}
				if (m_nNinth == (int)ChordInfo.n9.NONE)
				{
					m_nNinth = (int)ChordInfo.n9.NATURAL;
				}
				if (m_nEleventh == (int)ChordInfo.n11.NONE)
				{
					m_nEleventh = (int)ChordInfo.n11.NATURAL;
				}
				m_nThirteenth = (int)ChordInfo.n13.NATURAL;
				return true;
			}
			strFindString = "maj13";
			if ((nPos = strChord.IndexOf(strFindString, StringComparison.CurrentCultureIgnoreCase)) >= 0)
			{
				strChord = strChord.Remove(nPos, strFindString.Length);
				// 6,7行9,11行が無指定の場合は自動的に付加する
				if (m_nSixth == (int)ChordInfo.a6.NONE && m_nSeventh == (int)ChordInfo.a7.NONE)
				{
					m_nSeventh = (int)ChordInfo.a7.MAJOR;
				}
				if (m_nNinth == (int)ChordInfo.n9.NONE)
				{
					m_nNinth = (int)ChordInfo.n9.NATURAL;
				}
				if (m_nEleventh == (int)ChordInfo.n11.NONE)
				{
					m_nEleventh = (int)ChordInfo.n11.NATURAL;
				}
				m_nThirteenth = (int)ChordInfo.n13.NATURAL;
				return true;
			}
			// Bare spellings from here on, with a minor seventh as the default.
			strFindString = "b13";
			if ((nPos = strChord.IndexOf(strFindString, StringComparison.CurrentCultureIgnoreCase)) >= 0)
			{
				strChord = strChord.Remove(nPos, strFindString.Length);
				// 6,7,9,11行が無指定の場合は自動的に付加する
				if (m_nSixth == (int)ChordInfo.a6.NONE && m_nSeventh == (int)ChordInfo.a7.NONE)
				{
					m_nSeventh = (int)ChordInfo.a7.MINOR;
				}
				if (m_nNinth == (int)ChordInfo.n9.NONE)
				{
					m_nNinth = (int)ChordInfo.n9.NATURAL;
				}
				if (m_nEleventh == (int)ChordInfo.n11.NONE)
				{
					m_nEleventh = (int)ChordInfo.n11.NATURAL;
				}
				m_nThirteenth = (int)ChordInfo.n13.FLAT;
				return true;
			}
			strFindString = "♭13";
			if ((nPos = strChord.IndexOf(strFindString, StringComparison.CurrentCultureIgnoreCase)) >= 0)
			{
				strChord = strChord.Remove(nPos, strFindString.Length);
				// 6,7,9,11行が無指定の場合は自動的に付加する
				if (m_nSixth == (int)ChordInfo.a6.NONE && m_nSeventh == (int)ChordInfo.a7.NONE)
				{
					m_nSeventh = (int)ChordInfo.a7.MINOR;
				}
				if (m_nNinth == (int)ChordInfo.n9.NONE)
				{
					m_nNinth = (int)ChordInfo.n9.NATURAL;
				}
				if (m_nEleventh == (int)ChordInfo.n11.NONE)
				{
					m_nEleventh = (int)ChordInfo.n11.NATURAL;
				}
				m_nThirteenth = (int)ChordInfo.n13.FLAT;
				return true;
			}
			// -13 arrives here because ValidateThird leaves a leading -13 alone.
			strFindString = "-13";
			if ((nPos = strChord.IndexOf(strFindString, StringComparison.CurrentCultureIgnoreCase)) >= 0)
			{
				strChord = strChord.Remove(nPos, strFindString.Length);
				// 6,7,9,11行が無指定の場合は自動的に付加する
				if (m_nSixth == (int)ChordInfo.a6.NONE && m_nSeventh == (int)ChordInfo.a7.NONE)
				{
					m_nSeventh = (int)ChordInfo.a7.MINOR;
				}
				if (m_nNinth == (int)ChordInfo.n9.NONE)
				{
					m_nNinth = (int)ChordInfo.n9.NATURAL;
				}
				if (m_nEleventh == (int)ChordInfo.n11.NONE)
				{
					m_nEleventh = (int)ChordInfo.n11.NATURAL;
				}
				m_nThirteenth = (int)ChordInfo.n13.FLAT;
				return true;
			}
			strFindString = "13";
			if ((nPos = strChord.IndexOf(strFindString, StringComparison.CurrentCultureIgnoreCase)) >= 0)
			{
				strChord = strChord.Remove(nPos, strFindString.Length);
				// 6,7,9,11行が無指定の場合は自動的に付加する
				if (m_nSixth == (int)ChordInfo.a6.NONE && m_nSeventh == (int)ChordInfo.a7.NONE)
				{
					m_nSeventh = (int)ChordInfo.a7.MINOR;
				}
				if (m_nNinth == (int)ChordInfo.n9.NONE)
				{
					m_nNinth = (int)ChordInfo.n9.NATURAL;
				}
				if (m_nEleventh == (int)ChordInfo.n11.NONE)
				{
					m_nEleventh = (int)ChordInfo.n11.NATURAL;
				}
				m_nThirteenth = (int)ChordInfo.n13.NATURAL;
				return true;
			}
			return false;
		}

		//※コードから空の括弧を削除する
		private void RemoveEmptyParentheses(ref string strChord)
		{
			strChord = strChord.Replace("()", string.Empty);
		}

		//※ピッチ調整後に音階をキーの範囲に収める
		private int ReviseKeyIndex(int nIndex)
		{
			// Wraps any int into 0 to 11 by whole octaves: -3 becomes 9, 14 becomes 2, and 24
			// becomes 0.
			for (; nIndex < 0; nIndex += 12)
			{
			}
			for (; nIndex > 11; nIndex -= 12)
			{
			}
			return nIndex;
		}

	/// <summary>
	/// Spells a pitch class. Natural notes have one name; for the five black keys, Sharp picks the
	/// # name, otherwise NotationOfFlat.Full picks the ♭ name and any other value the ASCII b name.
	/// Index 10 thus gives A#, B♭ or Bb. Output never uses spellings such as E#, Fb, B# or Cb, even
	/// if the parsed root did.
	/// </summary>
	private string GetNoteString(int nNoteIndex, AccidentalMark accidentalMark, NotationOfFlat notationOfFlat)
	{
		// Black keys list the sharp, ♭ and ASCII b spellings in that order, which the index chosen
		// below relies on.
		string[][] strNoteArray = new string[12][];
		strNoteArray[0] = new string[1] { "C" };
		strNoteArray[1] = new string[3] { "C#" , "D♭", "Db" } ;
		strNoteArray[2] = new string[1] { "D" };
		strNoteArray[3] = new string[3] { "D#", "E♭", "Eb" } ;
		strNoteArray[4] = new string[1] { "E" };
		strNoteArray[5] = new string[1] { "F" };
		strNoteArray[6] = new string[3] { "F#", "G♭", "Gb" } ;
		strNoteArray[7] = new string[1] { "G" };
		strNoteArray[8] = new string[3] { "G#", "A♭", "Ab" } ;
		strNoteArray[9] = new string[1] { "A" };
		strNoteArray[10] = new string[3] { "A#", "B♭", "Bb" } ;
		strNoteArray[11] = new string[1] { "B" };
		// The index is wrapped first, so callers may pass any offset.
		nNoteIndex = ReviseKeyIndex(nNoteIndex);
		// Length 1 marks a natural note with a single spelling.
		if (strNoteArray[nNoteIndex].Length != 1)
		{
			string[] strNotes = strNoteArray[nNoteIndex];
			int nIndex = 0;
			if (accidentalMark != AccidentalMark.Sharp)
			{
				// Index 1 is the ♭ spelling and index 2 the ASCII b spelling.
				nIndex = 1 + ((notationOfFlat != NotationOfFlat.Full) ? 1 : 0);
			}
			return strNotes[nIndex];
		}
		return strNoteArray[nNoteIndex][0];
	}

		//********************************************************************************

		public int Transpose(int nTranspose, AccidentalMark accidentalMark, NotationOfFlat notationOfFlat)
		{
			// Returns 1, or -1 when there is no parsed chord. Only the root and bass change; the
			// interval fields and the suffix text stay as they were, and Validate is not run
			// again.
			int nRet = 1;
			try
			{
				if (IsChord == false)
				{
					throw new UserException(-1);
				}
				// 音名インデックス変更
				string strRoot = GetNoteString(m_nRoot = ReviseKeyIndex(m_nRoot + nTranspose), accidentalMark, notationOfFlat);
				// コードクラスで対応可能な形式に音名を変換
				StringBuilder sbuilderChord = new StringBuilder(m_strChord);
				// Replacement is confined to the first m_strRoot.Length characters, where the root
				// was read, so the same letters later in the text stay. The bass replacement then
				// covers from the end of the new root to the end, a range taken after this edit
				// because the spelling may change length (C to Db adds one). Example: Am7/G up 2
				// with Sharp gives root index 11, B, and bass index 9, A, so the text becomes
				// Bm7/A.
				sbuilderChord.Replace(m_strRoot, strRoot, 0, m_strRoot.Length);
				// 文字列以外の変数にもコピー
				m_strRoot = strRoot;
				//ベースが存在する場合
				if (IsBase == true)
				{
					// ベース音名インデックス変更
					string strBase = GetNoteString(m_nBase = ReviseKeyIndex(m_nBase + nTranspose), accidentalMark, notationOfFlat);
					// コードクラスで対応可能な形式に音名を変換
					sbuilderChord.Replace(m_strBase, strBase, strRoot.Length, sbuilderChord.Length - strRoot.Length);
					// 文字列以外の変数にもコピー
					m_strBase = strBase;
				}
				// インスタンスのプロパティのメンバ変数へ代入
				m_strChord = sbuilderChord.ToString();
			}
			catch (Exception)
			{
				// Any exception, including the one thrown for an unparsed chord, becomes -1.
				nRet = -1;
			}
			return nRet;
		}
	}
}

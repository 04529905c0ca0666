/*
 * Abstract base for one chord-sheet web site each. Subclasses fill the protected fields (URL, page
 * and document titles, body text and HTML, song title, artist) from a loaded WebBrowser page. They
 * also say whether the page is a chord sheet and turn it into text with delta-time, tempo and tone
 * options. The fields are exposed read-only. Equals matches instances by runtime type plus page
 * title, while the == and != operators match by page title alone.
 */
namespace ChordSheetDownloadSiteClassLibrary
{
	#region Using Directives

	using System;
	using System.Windows.Forms;

	using MidiOutClassLibrary;

	#endregion

	/// <summary>
	/// コード譜インターネットサイトの各サイトクラスのバーチャルベースクラスです
	/// </summary>
	public abstract class ChordSheetDownloadSite
	{
		#region Protected Variables

		/// <summary>
		/// URL
		/// </summary>
		protected string m_strUrl = String.Empty;

		/// <summary>
		/// タイトル
		/// </summary>
		protected string m_strPageTitle = String.Empty;

		/// <summary>
		/// ドキュメント内タイトル
		/// </summary>
		protected string m_strDocumentTitle = String.Empty;

		/// <summary>
		/// 曲のコード譜
		/// </summary>
		protected string m_strBodyText = String.Empty;

		/// <summary>
		/// 曲のコード譜の html
		/// </summary>
		protected string m_strBodyHtml = String.Empty;

		/// <summary>
		/// 曲名
		/// </summary>
		protected string m_strSongTitle = String.Empty;

		/// <summary>
		/// 歌手/演奏者名
		/// </summary>
		protected string m_strArtistName = String.Empty;

		#endregion

		#region Public Functions

		public abstract int GetDocument(WebBrowser webBrowser);

		public abstract bool IsChordSheet { get; }

		public abstract string GetText(int nDeltaTime, bool fInsertTempoCommand, int nInsertTempo, bool fInsertToneCommand, GmProgram gmProgram);

		/// <summary>
		/// True only when obj has exactly the same runtime type and an equal PageTitle, compared by
		/// string value.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj == null)
				return false;

			if (this.GetType() != obj.GetType())
				return false;

			if (this.PageTitle != ((ChordSheetDownloadSite)obj).PageTitle)
				return false;

			return true;
		}

		/// <summary>
		/// Hashes only PageTitle, so instances equal under Equals or == hash alike; a subclass that
		/// sets m_strPageTitle to null makes this throw NullReferenceException.
		/// </summary>
		public override int GetHashCode()
		{
			return this.PageTitle.GetHashCode();
		}

		/// <summary>
		/// The object casts compare references without re-entering this operator, so same instance
		/// or both null gives true and exactly one null gives false; after that only PageTitle
		/// decides, with no type check, so two different subclasses with the same title compare
		/// equal here though Equals returns false.
		/// </summary>
		public static bool operator ==(ChordSheetDownloadSite chordSheetDownloadSite1, ChordSheetDownloadSite chordSheetDownloadSite2)
		{
			if ((object)chordSheetDownloadSite1 == (object)chordSheetDownloadSite2)
				return true;

			if (((object)chordSheetDownloadSite1 == null) || ((object)chordSheetDownloadSite2 == null))
				return false;

			if (chordSheetDownloadSite1.PageTitle == chordSheetDownloadSite2.PageTitle)
				return true;
			else
				return false;
		}

		/// <summary>
		/// Defined as the negation of == so the two operators always agree.
		/// </summary>
		public static bool operator !=(ChordSheetDownloadSite chordSheetDownloadSite1, ChordSheetDownloadSite chordSheetDownloadSite2)
		{
			if (chordSheetDownloadSite1 == chordSheetDownloadSite2)
				return false;
			else
				return true;
		}

		#endregion

		#region Public Properties

		public string Url
		{
			get
			{
				return this.m_strUrl;
			}
		}

		public string PageTitle
		{
			get
			{
				return this.m_strPageTitle;
			}
		}

		public string DocumentTitle
		{
			get
			{
				return this.m_strDocumentTitle;
			}
		}

		public string BodyText
		{
			get
			{
				return this.m_strBodyText;
			}
		}

		public string BodyHtml
		{
			get
			{
				return this.m_strBodyHtml;
			}
		}

		public string SongTitle
		{
			get
			{
				return this.m_strSongTitle;
			}
		}

		public string ArtistName
		{
			get
			{
				return this.m_strArtistName;
			}
		}

		#endregion
	}
}

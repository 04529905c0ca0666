/*
 * Reads a chord-sheet page loaded in a WebBrowser and turns it into a text script with a chord
 * track. GetDocument must run first, because it fills the title, body, song title, artist and
 * heading fields that IsChordSheet and GetText read. GetText walks the body text line by line and
 * writes song data as // comment lines, optional Tempo and Tone commands and a ChordTrack header.
 * It then converts chord lines into chord and delta-time pairs, comments out lyric lines, drops
 * lines matching page-script or notice patterns, and cuts runs of blank lines to two.
 */
using System;
using System.Text;
using System.Windows.Forms;
using ChordSheetDownloadSiteClassLibrary;
using MidiOutClassLibrary;
using ComboBoxGmProgramClassLibrary;

namespace JtmClassLibrary
{
    public class Jtm : ChordSheetDownloadSite
    {
        /// <summary>
        /// Inner text of the page's first H2 and H3 elements, or empty if there are none; GetText
        /// writes them as comment lines.
        /// </summary>
        string m_strSongDataH2;
        string m_strSongDataH3;

        /// <summary>
        /// Sets the inherited site address and page title for this site.
        /// </summary>
        public Jtm()
        {
            m_strUrl = "http://music.j-total.net/";
            m_strPageTitle = "J-Total Music";
        }

        /// <summary>
        /// Returns 1 on success. The order matters: the song title is cut from the cleaned document
        /// title, and the artist name is cut using the song title's length. Any exception,
        /// including a title without the expected bracket, empties the parsed strings and returns
        /// -1.
        /// </summary>
        public override int GetDocument(WebBrowser webBrowser)
        {
            int nReturn = 1;
            try
            {
                m_strDocumentTitle = GetDocumentTitle(webBrowser.DocumentTitle);
                m_strBodyText = Trim(webBrowser.Document.Body.InnerText);
                m_strBodyHtml = Trim(webBrowser.Document.Body.InnerHtml);
                m_strSongTitle = GetSongTitle();
                m_strArtistName = GetArtistName();

                m_strSongDataH2 = GetH2Tag(webBrowser);
                m_strSongDataH3 = GetH3Tag(webBrowser);
            }
            catch (Exception)
            {
                m_strDocumentTitle = string.Empty;
                m_strBodyText = string.Empty;
                m_strBodyHtml = string.Empty;
                m_strSongTitle = string.Empty;
                m_strArtistName = string.Empty;
                nReturn = -1;
            }
            return nReturn;
        }

        /// <summary>
        /// A page counts as a chord sheet only when the body, song title and artist are all
        /// non-empty and the body text contains the artist name.
        /// </summary>
        public override bool IsChordSheet
        {
            get
            {
                if (m_strBodyText.Length == 0) return false;
                if (m_strSongTitle.Length == 0) return false;
                if (m_strArtistName.Length == 0) return false;
                if (!m_strBodyText.Contains(m_strArtistName)) return false;
                return true;
            }
        }

        /// <summary>
        /// Removes two fixed site suffixes and one fixed word from the browser title, then trims
        /// it, so the result has the form song（artist）.
        /// </summary>
        private string GetDocumentTitle(string strWebBrowserDocumentTitle)
        {
            string strReturn = strWebBrowserDocumentTitle;

            strReturn = strReturn.Replace(" / コード譜 / ギター - J-Total Music!", string.Empty);
            strReturn = strReturn.Replace(" / コード譜 / ウクレレ - J-Total Music!", string.Empty);
            strReturn = strReturn.Replace("ウクレレ", string.Empty);
            strReturn = Trim(strReturn);

            return strReturn;
        }

        /// <summary>
        /// Takes everything before the last full-width opening bracket. If there is none,
        /// LastIndexOf gives -1 and Substring throws, which GetDocument catches.
        /// </summary>
        private string GetSongTitle()
        {
            return m_strDocumentTitle.Substring(0, m_strDocumentTitle.LastIndexOf("（"));
        }

        /// <summary>
        /// Skips the song title plus the opening bracket and drops the final character. For
        /// "ABC（XYZ）" (length 8) the song title has length 3, so Substring(4, 8 - 3 - 2 = 3) yields
        /// "XYZ".
        /// </summary>
        private string GetArtistName()
        {
            return m_strDocumentTitle.Substring(m_strSongTitle.Length + 1, m_strDocumentTitle.Length - m_strSongTitle.Length - 2);
        }

        /// <summary>
        /// Indexing [0] throws when the page has no H2; the catch leaves the builder empty, so a
        /// missing heading yields an empty string.
        /// </summary>
        private string GetH2Tag(WebBrowser webBrowser)
        {
            StringBuilder strSongData = new StringBuilder();

            try
            {
                strSongData.Append(webBrowser.Document.Body.GetElementsByTagName("H2")[0].InnerText);
            }
            catch (Exception)
            {
            }

            return strSongData.ToString();
        }

        /// <summary>
        /// Same as GetH2Tag for the first H3 element.
        /// </summary>
        private string GetH3Tag(WebBrowser webBrowser)
        {
            StringBuilder strSongData = new StringBuilder();

            try
            {
                strSongData.Append(webBrowser.Document.Body.GetElementsByTagName("H3")[0].InnerText);
            }
            catch (Exception)
            {
            }

            return strSongData.ToString();
        }

        /// <summary>
        /// Trims half-width spaces, full-width spaces and tabs, since the page text mixes both
        /// kinds of space.
        /// </summary>
        private string Trim(string strText)
        {
            return strText.Trim(new char[] {' ', '　', '\t'});
        }

        /// <summary>
        /// Exceptions serve only as an early exit to false. A line is a chord line when it is
        /// non-empty and at least one word remains after splitting on spaces, slashes and tabs and
        /// stripping the punctuation marks. Every remaining word must either pass Chord.Validate or
        /// contain N.C.
        /// </summary>
        private bool ValidateChordLine(string strChordLine)
        {
            bool fReturn = true;
            try
            {
                if (strChordLine.Length == 0) throw new UserExceptionClassLibrary.UserException(-1);
                string[] strWords = strChordLine.Split(new char[] { ' ', '　', '/', '\t' });
                if (strWords.Length == 0) throw new UserExceptionClassLibrary.UserException(-1);
                int nExists = 0;
                foreach (string strWord in strWords)
                {
                    // Empty words come from adjacent separators, such as a space before a slash,
                    // and are ignored.
                    if (strWord.Length == 0) continue;
                    string strChord = strWord.Trim(new char[] { '.', '→', '!', '…' });
                    if (strChord.Length == 0) continue;
                    if (!ChordClassLibrary.Chord.Validate(strChord)) if (strWord.IndexOf("N.C.", StringComparison.CurrentCultureIgnoreCase) < 0) throw new UserExceptionClassLibrary.UserException(-1);
                    nExists++;
                }
                // A line made only of separators and punctuation gives no counted word and is
                // rejected.
                if (nExists == 0) throw new UserExceptionClassLibrary.UserException(-1);
            }
            catch (UserExceptionClassLibrary.UserException)
            {
                fReturn = false;
            }
            return fReturn;
        }

        /// <summary>
        /// Returns false for lines that look like embedded script, comment markup, ad code or fixed
        /// site notices, so these never reach the output as lyrics.
        /// </summary>
        private bool ValidateLyricLine(string strLyricLine)
        {
            bool fReturn = true;
            try
            {
                if (strLyricLine.Contains("<!--")) throw new UserExceptionClassLibrary.UserException(-1);
                if (strLyricLine.Contains("-->")) throw new UserExceptionClassLibrary.UserException(-1);
                if (strLyricLine.Contains("/*")) throw new UserExceptionClassLibrary.UserException(-1);
                if (strLyricLine.Contains("*/>")) throw new UserExceptionClassLibrary.UserException(-1);
                if (strLyricLine.Contains("//")) throw new UserExceptionClassLibrary.UserException(-1);
                if (strLyricLine.Contains("||")) throw new UserExceptionClassLibrary.UserException(-1);
                if (strLyricLine.Contains("[]")) throw new UserExceptionClassLibrary.UserException(-1);
                if (strLyricLine.Contains("{}")) throw new UserExceptionClassLibrary.UserException(-1);
                if (strLyricLine.Contains("};")) throw new UserExceptionClassLibrary.UserException(-1);
                if (strLyricLine.Contains(");")) throw new UserExceptionClassLibrary.UserException(-1);
                if (strLyricLine.IndexOf("adsbygoogle", StringComparison.CurrentCultureIgnoreCase) >= 0) throw new UserExceptionClassLibrary.UserException(-1);
                if (strLyricLine.IndexOf("function(", StringComparison.CurrentCultureIgnoreCase) >= 0) throw new UserExceptionClassLibrary.UserException(-1);
                if (strLyricLine.IndexOf("cf_amazon_plain", StringComparison.CurrentCultureIgnoreCase) >= 0) throw new UserExceptionClassLibrary.UserException(-1);
                if (strLyricLine.Contains("*現在、移調時はダイヤグラムへのリンクはありません。")) throw new UserExceptionClassLibrary.UserException(-1);
                if (strLyricLine.Contains("ブラウザがIE8以前の場合は、")) throw new UserExceptionClassLibrary.UserException(-1);
            }
            catch (UserExceptionClassLibrary.UserException)
            {
                fReturn = false;
            }
            return fReturn;
        }

        /// <summary>
        /// Applies the same filters as ValidateLyricLine except the cf_amazon_plain check.
        /// </summary>
        private bool IsLyricLine(string strLyricLine)
        {
            bool fReturn = true;
            try
            {
                if (strLyricLine.Contains("<!--")) throw new UserExceptionClassLibrary.UserException(-1);
                if (strLyricLine.Contains("-->")) throw new UserExceptionClassLibrary.UserException(-1);
                if (strLyricLine.Contains("/*")) throw new UserExceptionClassLibrary.UserException(-1);
                if (strLyricLine.Contains("*/>")) throw new UserExceptionClassLibrary.UserException(-1);
                if (strLyricLine.Contains("//")) throw new UserExceptionClassLibrary.UserException(-1);
                if (strLyricLine.Contains("||")) throw new UserExceptionClassLibrary.UserException(-1);
                if (strLyricLine.Contains("[]")) throw new UserExceptionClassLibrary.UserException(-1);
                if (strLyricLine.Contains("{}")) throw new UserExceptionClassLibrary.UserException(-1);
                if (strLyricLine.Contains("};")) throw new UserExceptionClassLibrary.UserException(-1);
                if (strLyricLine.Contains(");")) throw new UserExceptionClassLibrary.UserException(-1);
                if (strLyricLine.IndexOf("adsbygoogle", StringComparison.CurrentCultureIgnoreCase) >= 0) throw new UserExceptionClassLibrary.UserException(-1);
                if (strLyricLine.IndexOf("function(", StringComparison.CurrentCultureIgnoreCase) >= 0) throw new UserExceptionClassLibrary.UserException(-1);
                if (strLyricLine.Contains("*現在、移調時はダイヤグラムへのリンクはありません。")) throw new UserExceptionClassLibrary.UserException(-1);
                if (strLyricLine.Contains("ブラウザがIE8以前の場合は、")) throw new UserExceptionClassLibrary.UserException(-1);
            }
            catch (UserExceptionClassLibrary.UserException)
            {
                fReturn = false;
            }
            return fReturn;
        }

        /// <summary>
        /// Each word accepted by Chord.Validate becomes "chord delta ". With delta 480, a line "C
        /// Am" gives "C 480 Am 480 " if both names pass validation. "(N.C.)" is padded with spaces
        /// so it splits off as its own word and becomes "NC delta".
        /// </summary>
        private string ConvertChordLine(string strLine, int nDeltaTime)
        {
            string[] strWords = strLine.Replace("(N.C.)", " (N.C.) ").Split(new char[] { ' ', '　', '/', '\t' });
            StringBuilder strBuilder = new StringBuilder();
            foreach (string strWord in strWords)
            {
                string strChord = strWord.Trim(new char[] { '.', '→', '!', '…' });
                if (ChordClassLibrary.Chord.Validate(strChord)) strBuilder.Append(string.Format("{0} {1} ", strChord, nDeltaTime));
                else if (strWord.IndexOf("N.C.", StringComparison.CurrentCultureIgnoreCase) >= 0) strBuilder.Append(string.Format("NC {0} ", nDeltaTime));
            }
            return strBuilder.ToString();
        }

        public override string GetText(int nDeltaTime, bool fInsertTempoCommand, int nInsertTempo, bool fInsertToneCommand, GmProgram gmProgram)
        {
            // A TextBox is used only to split the body text into Lines.
            TextBox textBox = new TextBox();
            textBox.Text = m_strBodyText;
            StringBuilder strAll = new StringBuilder();
            strAll.AppendLine();
            strAll.AppendLine("//" + m_strSongTitle);
            strAll.AppendLine();

            int n = 0;
            // Finds the first line that begins with the song title; this marks where the song's
            // own data starts.
            for (; n < textBox.Lines.Length; n++) if (Trim(textBox.Lines[n]).StartsWith(m_strSongTitle)) break;
            if (n < textBox.Lines.Length)
            {
                string strLine = Trim(textBox.Lines[n]);
                // Text after the title on the same line is kept for the credit check below.
                if (strLine.StartsWith(m_strSongTitle) && strLine.Length > m_strSongTitle.Length) strLine = Trim(strLine.Substring(m_strSongTitle.Length));
                StringBuilder strBuilder = new StringBuilder();
           
                if (strLine.Contains("歌：") || strLine.Contains("詞：") || strLine.Contains("曲：")) 
                    strBuilder.Append("//" + Trim(strLine));

                n++;
                while (textBox.Lines[n].Contains("歌：") || textBox.Lines[n].Contains("詞：") || textBox.Lines[n].Contains("曲："))
                {
                    strBuilder.Append("//" + Trim(textBox.Lines[n]));
                    n++;
                }

                // An Original Key line right after the credits is copied as a comment.
                if (textBox.Lines[n].IndexOf("Original Key", StringComparison.CurrentCultureIgnoreCase) >= 0) 
                {
                    strAll.AppendLine("//" + Trim(textBox.Lines[n]));
                    n++;
                }

                if (!string.IsNullOrEmpty(m_strSongDataH2)) strAll.AppendLine("//" + m_strSongDataH2);
                if (!string.IsNullOrEmpty(m_strSongDataH3)) strAll.AppendLine("//" + m_strSongDataH3);
                strAll.AppendLine();
                strAll.AppendLine();

                if (fInsertTempoCommand)
                {
                    strAll.AppendLine();
                    strAll.AppendLine(string.Format("Tempo = {0} //テンポを BPM = {0} に設定します。", nInsertTempo));
                    strAll.AppendLine();
                }
                // Either branch leaves a blank line before ChordTrack; the tempo branch adds one
                // more before the command.
                if (!fInsertTempoCommand) strAll.AppendLine();
                strAll.AppendLine("ChordTrack");
                strAll.AppendLine();
                if (fInsertToneCommand)
                {
                    // Formatting the enum with "D" gives its numeric value, which is also the
                    // combo box index used to look up the display name. The Tone value written is
                    // one higher than that number.
                    int nGmProgramValue = int.Parse(gmProgram.ToString("D"));
                    strAll.AppendLine(string.Format("Tone = {0} //音色を {1} に設定します。", nGmProgramValue + 1, ((ItemObjectGmProgram)new ComboBoxGmProgram().Items[nGmProgramValue]).GmProgramName));
                    strAll.AppendLine();
                }
                while (n < textBox.Lines.Length && !ValidateChordLine(textBox.Lines[n])) n++;
                // Counts consecutive blank or rejected lines. A run of eight is taken as the end
                // of the sheet. The text built so far is then split again and all but its last
                // eight lines are kept, which trims the trailing rejected lines.
                int nNotLyricLinectr = 0;
                for (; n < textBox.Lines.Length; n++)
                {
                    if (Trim(textBox.Lines[n]).Length == 0 || !ValidateLyricLine(textBox.Lines[n])) nNotLyricLinectr++;
                    else nNotLyricLinectr = 0;
                    if (nNotLyricLinectr >= 8)
                    {
                        textBox.Text = strAll.ToString();
                        strAll.Length = 0;
                        n = 0;
                        while (n < textBox.Lines.Length - 8)
                        {
                            strAll.AppendLine(textBox.Lines[n]);
                            n++;
                        }
                        break;
                    }
                    strLine = textBox.Lines[n];
                    // Chord lines are converted, rejected lines become empty, and non-empty lyric
                    // lines are prefixed with //. Blank lines pass through unchanged.
                    if (ValidateChordLine(strLine))
                        strLine = ConvertChordLine(strLine, nDeltaTime);
                    else if (!ValidateLyricLine(strLine))
                        strLine = string.Empty;
                    else if (Trim(strLine).Length > 0)
                        strLine = "//" + strLine;
                    strAll.AppendLine(strLine);
                }
                // Re-splits the output and keeps at most two blank lines in a row; a run of five
                // blank lines becomes two.
                textBox.Text = strAll.ToString();
                strAll.Clear();
                int nEmptyLine = 0;
                foreach (string strTextLine in textBox.Lines)
                {
                    if (Trim(strTextLine).Length == 0)
                    {
                        if (++nEmptyLine <= 2) strAll.AppendLine(strTextLine);
                    }
                    else
                    {
                        nEmptyLine = 0;
                        strAll.AppendLine(strTextLine);
                    }
                }
            }
            else
            {
                // When no line starts with the song title, the body text is appended unchanged
                // after the title header.
                n = 0;
                while(n < textBox.Lines.Length) strAll.AppendLine(textBox.Lines[n++]);
            }         

            return strAll.ToString();
        }
    }
}

/*
 * Prepares paired temporary file paths for accompaniment output, one track file and one plain file
 * per index, with the count held between 1 and 8. Each path normally comes from
 * Path.GetTempFileName, which creates an empty file on disk. If that fails, a named path beside
 * the application or in its ClickOnce data directory is used instead. Delete, DeleteTrackFileNames
 * and Dispose remove the files and blank or null the stored names. Because of that, IsEmpty and
 * the length properties reflect what is still left to use or clean up.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Deployment.Application;

using UserExceptionClassLibrary;

namespace ChordRichTextBoxClassLibrary
{
    public class TempAccompFileList : IDisposable
    {
        private string[] m_strTrackFileNames;   // トラック一時伴奏ファイル名リスト
        private string[] m_strFileNames;        // 一時伴奏ファイル名リスト

        // コンストラクタ
        public TempAccompFileList(int nMaxCount)
        {
            // 生成する一時伴奏ファイル数
            if (nMaxCount <= 0 || nMaxCount > 8)
            {
                // Zero, negative or over-eight requests all become 8, so for example 0 gives 8
                // rather than 1.
                nMaxCount = 8;
            }

            // 伴奏ファイル名
            m_strTrackFileNames    = new string[nMaxCount];
            m_strFileNames = new string[nMaxCount];

            for ( int i = 0; i < nMaxCount; i++ )
            {
                m_strTrackFileNames[i] = CreateTempTrackFileName(i);
                m_strFileNames[i] = CreateTempFileName(i);
            }
        }

        // 一時トラック伴奏ファイル名を作成
        private string CreateTempTrackFileName( int nNo )
        {
            return CreateTempFileName("AccompTrack", nNo);
        }

        // 一時伴奏ファイル名を作成
        private string CreateTempFileName( int nNo )
        {
            return CreateTempFileName("Accomp", nNo);
        }

        private string CreateTempFileName( string strTag, int nNo )
        {
            string strFileName = string.Empty;

            try
            {
                // Path.GetTempFileName creates the file, so the existence check confirms the name
                // is usable.
                strFileName = Path.GetTempFileName();

                if (!File.Exists(strFileName))
                {
                    throw new UserException(-1);
                }
            }
            catch (Exception)
            {
                // The fallback path is only named here and is not created. It is built from the
                // executable name, the tag and the index, for example an executable named App with
                // tag AccompTrack and index 0 gives App.AccompTrack0.tmp.
                strFileName = Path.Combine( 
                                 ( ApplicationDeployment.IsNetworkDeployed ? 
                                     ApplicationDeployment.CurrentDeployment.DataDirectory :
                                     Application.StartupPath ),
                                     Path.GetFileNameWithoutExtension(Application.ExecutablePath) + "." + strTag + nNo.ToString() + ".tmp" );
            }

            return strFileName;
        }

        // { m_strTrackFileNames, m_strFileNames}のどれか一つでも空ならtrue
        public bool IsEmpty
        {
            get
            {
                // Each failed check throws into the catch, which reports true. A list counts as
                // usable if it has at least one non-empty name.
                bool fIsEmpty = false;

                try
                {
                    // トラック一時伴奏ファイル名リスト
                    if (m_strTrackFileNames == null)
                    {
                        throw new UserException(-1);
                    }
                    if (m_strTrackFileNames.Length == 0)
                    {
                        throw new UserException(-2);
                    }
                    // 空でないかどうかチェックする
                    int nCheck = 0;
                    foreach( string strFileName in  m_strTrackFileNames )
                    {
                        // Counts blank entries, and only a list where every entry is blank is
                        // treated as empty.
                        nCheck += (strFileName.Length != 0 ? 0 : 1);
                    }
                    if( nCheck == m_strTrackFileNames.Length )
                    {
                        throw new UserException(-3);
                    }

                    // 一時伴奏ファイル名リスト
                    if (m_strFileNames == null)
                    {
                        throw new UserException(-4);
                    }
                    if (m_strFileNames.Length == 0)
                    {
                        throw new UserException(-5);
                    }
                    // 空でないかどうかチェックする
                    nCheck = 0;
                    foreach( string strFileName in  m_strFileNames )
                    {
                        nCheck += (strFileName.Length != 0 ? 0 : 1);
                    }
                    if( nCheck == m_strFileNames.Length )
                    {
                        throw new UserException(-6);
                    }

                    // リスト同士の要素数はそろっている。
                    if(m_strTrackFileNames.Length != m_strFileNames.Length)
                    {
                        throw new UserException(-7);
                    }
                }
                catch (Exception)
                {
                    fIsEmpty = true;
                }

                return fIsEmpty;
            }
        }

        // １つ以上の一時伴奏ファイル名のリスト
        public string[] TrackFileNames
        {
            get { return m_strTrackFileNames;  }
        }
        public int TrackFileNamesLength
        {
            get
            {
                // Reports 0 once DeleteTrackFileNames or Dispose has set the array to null.
                int nTrackFileNamesLength = 0;

                try
                {
                    nTrackFileNamesLength = m_strTrackFileNames.Length;
                }
                catch (Exception ex)
                {
                    ex.GetType();
                    nTrackFileNamesLength = 0;
                }

                return nTrackFileNamesLength;
            }
        }

        // １つ以上の一時伴奏ファイル名のリスト
        public string[] FileNames
        {
            get { return m_strFileNames;  }
        }
        public int FileNamesLength
        {
            get
            {
                // Reports 0 once Dispose has set the array to null.
                int nFileNamesLength = 0;

                try
                {
                    nFileNamesLength = m_strFileNames.Length;
                }
                catch (Exception ex)
                {
                    ex.GetType();
                    nFileNamesLength = 0;
                }

                return nFileNamesLength;
            }
        }

        // 指定した番号の一時ファイルを削除する。
        public void Delete( int nIndex )
        {
            // Any exception, such as a negative index or a null array, is caught, and the call
            // then ends without deleting anything further.
            try
            {
                if( nIndex < m_strTrackFileNames.Length )
                {
                    if( m_strTrackFileNames[nIndex].Length > 0 )
                    {
                        File.Delete( m_strTrackFileNames[nIndex] );
                        // Blanking the name stops Dispose and the other delete methods from
                        // deleting this path again.
                        m_strTrackFileNames[nIndex] = string.Empty;
                    }

                }

                if( nIndex < m_strFileNames.Length )
                {
                    if( m_strFileNames[nIndex].Length > 0 )
                    {
                        File.Delete( m_strFileNames[nIndex] );
                        m_strFileNames[nIndex] = string.Empty;
                    }
                }
            }
            catch (Exception ex)
            {
                ex.GetType();
            }
        }

        // トラック伴奏ファイル名の一時ファイルを削除する。
        public void DeleteTrackFileNames()
        {
            // 一時伴奏ファイルの削除
            if (m_strTrackFileNames != null)
            {
                // Unlike Delete, this method does not catch exceptions from File.Delete, so they
                // pass to the caller.
                for (int i = 0; i < m_strTrackFileNames.Length; i++)
                {
                    if (m_strTrackFileNames[i].Length > 0)
                    {
                        File.Delete(m_strTrackFileNames[i]);
                        m_strTrackFileNames[i] = string.Empty;
                    }
                }

                // After this, TrackFileNamesLength is 0 and IsEmpty reports true, while the plain
                // file names remain for Dispose.
                m_strTrackFileNames = null;
            }
        }

        // IDisposable インターフェイスの実装
        public void Dispose()
        {
            // トラック伴奏ファイル名の一時ファイルの削除
            if (m_strTrackFileNames != null)
            {
                // Entries already blanked by Delete are skipped.
                for (int i = 0; i < m_strTrackFileNames.Length; i++)
                {
                    if (m_strTrackFileNames[i].Length > 0)
                    {
                        File.Delete(m_strTrackFileNames[i]);
                        m_strTrackFileNames[i] = string.Empty;
                    }
                }

                m_strTrackFileNames = null;
            }

            // 伴奏ファイル名の一時ファイルの削除
            if (m_strFileNames != null)
            {
                for (int i = 0; i < m_strFileNames.Length; i++)
                {
                    if (m_strFileNames[i].Length > 0)
                    {
                        File.Delete(m_strFileNames[i]);
                        m_strFileNames[i] = string.Empty;
                    }
                }

                // Both arrays end up null, so calling Dispose again does nothing.
                m_strFileNames = null;
            }
        }
    }
}

/*
 * Keeps a list of track numbers with their names, with at most one entry per number. Add inserts a
 * new entry or renames an existing one, and always names track 0 "Conductor Track". FindTrackName
 * and the indexer read entries back, returning an empty string or null when nothing matches. Clear
 * empties the list for reuse, while Dispose drops it; afterwards Count reports 0 and Add fails
 * with -1.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SmfClassLibrary
{
    /// <summary>
    /// トラック名を定義するクラス
    /// </summary>
    public class TrackName
    {
        /// <summary>
        /// トラック番号
        /// </summary>
        public int No;

        /// <summary>
        /// トラック名の名称
        /// </summary>
        public string Name;

        /// <summary>
        /// トラック名を定義するクラスのコンストラクタ
        /// </summary>
        /// <param name="nTrackNo">トラック番号</param>
        /// <param name="strTrackName">トラック名の名称</param>
        public TrackName(int nTrackNo, string strTrackName)
        {
            No = nTrackNo;
            Name = strTrackName;
        }
    }

    /// <summary>
    /// トラック名リストを定義するクラス
    /// </summary>
    public class TrackNameList
    {
        /// <summary>
        /// トラック名リスト
        /// </summary>
        private List<TrackName> m_TrackNameList;

        /// <summary>
        /// トラック名リストを定義するクラスのコンストラクタ
        /// </summary>
        public TrackNameList()
        {
            m_TrackNameList = new List<TrackName>();
        }

        /// <summary>
        /// トラック名を追加する
        /// </summary>
        /// <param name="nTrackNo">トラック番号</param>
        /// <param name="strTrackName">トラック名</param>
        /// <returns>1：成功、-1：失敗</returns>
        public int Add(int nTrackNo, string strTrackName)
        {
            int result = 1;

            try
            {
                if (nTrackNo == 0)
                {
                    // Track 0 always gets this name, overriding the argument, including the empty
                    // name passed by Add(int).
                    strTrackName = "Conductor Track";
                }

                // A linear search by track number. A match is renamed rather than duplicated, so
                // Add(2, "Bass") followed by Add(2, "Lead") leaves one entry named Lead.
                int nIndex = m_TrackNameList.FindIndex(delegate(TrackName trackName)
                {
                    return (trackName.No == nTrackNo) ? true : false;
                });

                if (nIndex >= 0)
                {
                    this.m_TrackNameList[nIndex].Name = strTrackName;
                }
                else
                {
                    m_TrackNameList.Add(new TrackName(nTrackNo, strTrackName));
                }
            }
            catch (Exception ex)
            {
                // Any exception, such as the list being null after Dispose, is reported as -1 and
                // leaves the list unchanged.
                result = -1;
            }

            return result;
        }

        /// <summary>
        /// トラック名を追加する[トラック名なし]
        /// </summary>
        /// <param name="nTrackNo">トラック名番号</param>
        /// <returns>1：成功、-1：失敗</returns>
        public int Add(int nTrackNo)
        {
            // Registers the number with an empty name. If the number already exists its name is
            // overwritten with the empty string, except for track 0.
            return Add(nTrackNo, string.Empty);
        }

        /// <summary>
        /// 要素数を返す
        /// </summary>
        public int Count
        {
            get
            {
                if (m_TrackNameList == null)
                    return 0;

                return m_TrackNameList.Count;
            }
        }

        /// <summary>
        /// トラック名配列を返す
        /// </summary>
        /// <returns></returns>
        public TrackName[] ToArray()
        {
            // The array is new, but its elements are the same TrackName objects, so changing a
            // Name through it also changes the list.
            return m_TrackNameList.ToArray();
        }

        /// <summary>
        /// インデックスによるトラック名の取得
        /// </summary>
        public TrackName this[int nIndex]
        {
            get
            {
                // Returns null for an index outside the list, and also after Dispose.
                if (m_TrackNameList == null || nIndex < 0 || nIndex >= m_TrackNameList.Count)
                    return null;

                return m_TrackNameList[nIndex];
            }
        }

        /// <summary>
        /// トラック番号からトラック名を探す
        /// </summary>
        /// <param name="nTrackNo">トラック番号</param>
        /// <returns>トラック名</returns>
        public string FindTrackName(int nTrackNo)
        {
            int nIndex = m_TrackNameList.FindIndex(
                delegate(TrackName trackName) 
                { 
                    return(trackName.No == nTrackNo) ? true : false; 
                }
            );

            // Not found gives an empty string, which cannot be told apart from a track registered
            // with an empty name.
            if (nIndex < 0)
                return string.Empty;

            return m_TrackNameList[nIndex].Name;
        }

        /// <summary>
        /// クリアする
        /// </summary>
        public void Clear()
        {
            if (m_TrackNameList != null)
            {
                m_TrackNameList.Clear();
            }
        }

        /// <summary>
        /// 破棄する
        /// </summary>
        public void Dispose()
        {
            if (m_TrackNameList != null)
            {
                m_TrackNameList.Clear();
                m_TrackNameList = null;
            }
        }
    }
}

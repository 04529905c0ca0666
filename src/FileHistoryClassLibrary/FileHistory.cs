/*
 * Keeps a most-recent-first list of file names, capped at MaxItems, and mirrors it into the
 * drop-down of a given menu item. Add, Remove, Clear and the MaxItems setter each change the list,
 * set the changed flag and rebuild the menu through UpdateMenu, which wires each generated item to
 * the supplied click delegate. LoadConfig replaces the list from an XML file and clears the flag.
 * SaveConfig writes the same layout back only while the flag is set, so a load followed by a save
 * with no edits leaves the file untouched.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using UserExceptionClassLibrary;

namespace FileHistoryClassLibrary
{
    /// <summary>
    /// 最近使ったファイルの履歴 ( [ファイル]-[最近使ったファイル] メニュー )
    /// </summary>
    public class FileHistory
    {
        // 初期の履歴の最大数
        const int INITIAL_MAX_ITEMS = 6;

        // 履歴を表示するメニュー
        private ToolStripMenuItem m_MenuItemFilesHistory;

        // 履歴のアイテムをクリックした時に起動するメソッド
        private MenuItemFileUsedRecenlyClickMethod m_MenuItemFileUsedRecenlyClickMethod;

        // 履歴 ( 先頭が最新 )
        private List<string> m_strFileNames;

        /// <summary>
        /// Cap on the list length; Truncate cuts the list down to it after each Add, load and
        /// setter change.
        /// </summary>
        private int m_nMaxItems;

        /// <summary>
        /// Set by every edit and cleared by a successful load or save; SaveConfig skips writing
        /// while it is false.
        /// </summary>
        private bool m_fChanged;

        public FileHistory(ToolStripMenuItem menuItemFilesHistory,
            MenuItemFileUsedRecenlyClickMethod menuItemFileUsedRecenlyClickMethod)
        {
            m_MenuItemFilesHistory = menuItemFilesHistory;
            m_MenuItemFileUsedRecenlyClickMethod = menuItemFileUsedRecenlyClickMethod;
            m_strFileNames = new List<string>();
            m_nMaxItems = INITIAL_MAX_ITEMS;
            m_fChanged = false;
            // Builds the menu once with the empty list, which leaves the history menu disabled
            // until a file is added or loaded.
            UpdateMenu();
        }

        /// <summary>
        /// 履歴の最大数
        /// </summary>
        public int MaxItems
        {
            get
            {
                return m_nMaxItems;
            }
            set
            {
                if (m_nMaxItems != value)
                {
                    // Negative values become 0, which makes Truncate empty the list and leaves the
                    // menu disabled.
                    m_nMaxItems = Math.Max(0, value);
                    m_fChanged = true;
                    Truncate();
                    UpdateMenu();
                }
            }
        }

        /// <summary>
        /// 履歴の先頭にファイルを追加します。すでにある場合は先頭に移動します。
        /// </summary>
        public void Add(string strFileName)
        {
            // Matching ignores case, so re-adding "C:\A.txt" when "c:\a.txt" is second in the list
            // removes the old entry and puts the new spelling first, with the rest keeping their
            // order.
            int nIndex = IndexOf(strFileName);
            if (nIndex >= 0)
            {
                m_strFileNames.RemoveAt(nIndex);
            }
            m_strFileNames.Insert(0, strFileName);
            // Runs after the insert so the oldest entry is the one dropped: with MaxItems 6 and
            // six entries, adding a seventh name removes the entry at index 6.
            Truncate();
            m_fChanged = true;
            UpdateMenu();
        }

        /// <summary>
        /// 履歴からファイルを削除します ( 開けなくなったファイルなど )。
        /// </summary>
        public void Remove(string strFileName)
        {
            int nIndex = IndexOf(strFileName);
            if (nIndex >= 0)
            {
                m_strFileNames.RemoveAt(nIndex);
                m_fChanged = true;
                UpdateMenu();
            }
        }

        /// <summary>
        /// 履歴をすべてクリアします。
        /// </summary>
        public void Clear()
        {
            m_strFileNames.Clear();
            m_fChanged = true;
            UpdateMenu();
        }

        private int IndexOf(string strFileName)
        {
            return m_strFileNames.FindIndex(delegate(string strItem)
            {
                // Ordinal, case-insensitive comparison; this is the rule Add and Remove use to
                // treat two names as the same file.
                return string.Compare(strItem, strFileName, StringComparison.OrdinalIgnoreCase) == 0;
            });
        }

        private void Truncate()
        {
            if (m_strFileNames.Count > m_nMaxItems)
            {
                m_strFileNames.RemoveRange(m_nMaxItems, m_strFileNames.Count - m_nMaxItems);
            }
        }

        // メニューのアイテムを履歴に合わせて作り直す
        private void UpdateMenu()
        {
            if (m_MenuItemFilesHistory == null)
            {
                return;
            }

            // Rebuilt from scratch each time, so items for removed files never linger and
            // numbering always follows the list order.
            m_MenuItemFilesHistory.DropDownItems.Clear();
            for (int i = 0; i < m_strFileNames.Count; i++)
            {
                ToolStripMenuItem menuItem = new ToolStripMenuItem(
                    string.Format("&{0} {1}", (i + 1) % 10, m_strFileNames[i]));
                // Text carries the numeric prefix, so the bare file name is kept in Tag where a
                // handler can read it from the clicked item.
                menuItem.Tag = m_strFileNames[i];
                if (m_MenuItemFileUsedRecenlyClickMethod != null)
                {
                    menuItem.Click += new EventHandler(m_MenuItemFileUsedRecenlyClickMethod);
                }
                m_MenuItemFilesHistory.DropDownItems.Add(menuItem);
            }
            m_MenuItemFilesHistory.Enabled = m_strFileNames.Count > 0;
        }

        /// <summary>
        /// 履歴を設定ファイルから読み込みます。
        /// </summary>
        public int LoadConfig(string strConfigFileName)
        {
            int nResult = 1;
            XmlTextReader xmlTextReader = null;

            try
            {
                // The old list is dropped before parsing; if parsing fails part-way, the entries
                // read so far stay and the finally block shows them.
                m_strFileNames.Clear();
                xmlTextReader = new XmlTextReader(strConfigFileName);
                xmlTextReader.XmlResolver = null;
                while (xmlTextReader.Read())
                {
                    if (xmlTextReader.NodeType == XmlNodeType.Element)
                    {
                        switch (xmlTextReader.LocalName)
                        {
                            case "MaxItems":
                                // Reads the element's first attribute whatever its name, matching
                                // the single Value attribute that SaveConfig writes.
                                xmlTextReader.MoveToAttribute(0);
                                m_nMaxItems = int.Parse(xmlTextReader.Value);
                                break;
                            case "FileName":
                                xmlTextReader.MoveToAttribute(0);
                                m_strFileNames.Add(xmlTextReader.Value);
                                break;
                        }
                    }
                }
                Truncate();
                // Cleared only after a complete read, so a failed load leaves the flag as it was.
                m_fChanged = false;
            }
            catch (Exception)
            {
                nResult = -1;
            }
            finally
            {
                if (xmlTextReader != null)
                {
                    xmlTextReader.Close();
                    xmlTextReader = null;
                }
                UpdateMenu();
            }

            return nResult;
        }

        /// <summary>
        /// 履歴を設定ファイルに書き込みます ( 変更がない場合は書き込みません )。
        /// </summary>
        public int SaveConfig(string strConfigFileName)
        {
            int nResult = 1;
            XmlTextWriter xmlTextWriter = null;

            try
            {
                // An unchanged history skips the file entirely; the thrown UserException carries
                // the result returned to the caller instead of 1.
                if (!m_fChanged)
                {
                    throw new UserException(0);
                }
                xmlTextWriter = new XmlTextWriter(strConfigFileName, Encoding.Unicode);
                xmlTextWriter.Formatting = Formatting.Indented;
                xmlTextWriter.Indentation = 4;
                xmlTextWriter.WriteStartDocument(true);
                xmlTextWriter.WriteStartElement("FileHistory");
                xmlTextWriter.WriteStartElement("MaxItems");
                xmlTextWriter.WriteAttributeString("Value", m_nMaxItems.ToString());
                xmlTextWriter.WriteEndElement();
                foreach (string strFileName in m_strFileNames)
                {
                    xmlTextWriter.WriteStartElement("FileName");
                    xmlTextWriter.WriteAttributeString("Value", strFileName);
                    xmlTextWriter.WriteEndElement();
                }
                xmlTextWriter.WriteEndElement();
                xmlTextWriter.WriteEndDocument();
                // Reset only after every element is written, so a failed write keeps the flag set
                // and a later save tries again.
                m_fChanged = false;
            }
            catch (UserException userException)
            {
                nResult = userException.Code;
            }
            catch (Exception)
            {
                nResult = -1;
            }
            finally
            {
                if (xmlTextWriter != null)
                {
                    xmlTextWriter.Close();
                    xmlTextWriter = null;
                }
            }

            return nResult;
        }
    }
}

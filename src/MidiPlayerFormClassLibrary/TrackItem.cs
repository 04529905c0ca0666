namespace MidiPlayerFormClassLibrary
{
    using SmfClassLibrary;

    /// <summary>
    /// Mute設定
    /// </summary>
    public class TrackItem
    {
        /// <summary>
        /// トラック名
        /// </summary>
        private TrackName m_TrackName;
        
        /// <summary>
        /// ミュート（Trueのとき再生しない）
        /// </summary>
        public bool Mute;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="trackListViewItem"> トラック設定ダイアログのListViewのアイテム </param>
        public TrackItem(TrackListViewItem trackListViewItem)
        {
            // A new TrackName holds the number and name, so this setting keeps them apart from the
            // list view item.
            m_TrackName = new TrackName(trackListViewItem.No, trackListViewItem.TrackName);
            // A checked row means the track plays, so Mute is its inverse.
            Mute = !trackListViewItem.Checked;
        }

        /// <summary>
        /// トラック名
        /// </summary>
        public string TrackName
        {
            get
            {
                return m_TrackName.Name;
            }
        }

        /// <summary>
        /// トラック番号
        /// </summary>
        public int No
        {
            get
            {
                return m_TrackName.No;
            }
        }
    }
}

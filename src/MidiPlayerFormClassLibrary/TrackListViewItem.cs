/*
 * A checkable list row for one track, titled "number - name" and stored with its TrackName.
 * TrackItem reads No, TrackName and Checked from it, turning an unchecked row into Mute = true.
 */
namespace MidiPlayerFormClassLibrary
{
    using System.Drawing;
    using System.Windows.Forms;

    using SmfClassLibrary;

    /// <summary>
    /// トラック設定ダイアログのListViewのアイテム
    /// </summary>
    public class TrackListViewItem : ListViewItem
    {
        /// <summary>
        /// トラック名
        /// </summary>
        private TrackName m_TrackName;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="trackName"> トラック名 </param>
        public TrackListViewItem(TrackName trackName)
            : base(string.Format("{0} - {1}", trackName.No, trackName.Name), trackName.No == 0 ? 0 : 1)
        {
            m_TrackName = trackName;
            // Rows start checked, which TrackItem turns into Mute = false.
            Checked = true;
            // Even track numbers get white and odd ones light grey, so track 3 is grey. The image
            // index is 0 for track 0 and 1 otherwise.
            BackColor = (trackName.No % 2 == 0 ? Color.White : Color.FromArgb(232, 232, 232));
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

/*
 * Wraps one MidiMessageCustomize as a list row with three columns: the tick, "track number - track
 * name", and the message description. The row text is fixed at construction. Every property reads
 * through to the stored message instead, so the properties follow its current fields rather than
 * the text shown. The fore colour and image index come from the caller unchanged.
 */
namespace MidiPlayerFormClassLibrary
{
    using System.Drawing;
    using System.Windows.Forms;

    using SmfCustomizeClassLibrary;
    using MidiStreamClassLibrary;

    /// <summary>
    /// MidiMessageを入れるためのListViewのアイテム
    /// </summary>
    public class MidiMessageListViewItem : ListViewItem
    {
        /// <summary>
        /// MIDIメッセージ
        /// </summary>
        private MidiMessageCustomize m_MidiMessage;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="strTrackName"> トラック名 </param>
        /// <param name="midiMessage"> MIDIメッセージ </param>
        /// <param name="foreColor"> 文字色 </param>
        /// <param name="nImageIndex"> 画像番号 </param>
        public MidiMessageListViewItem(
            string strTrackName,
            MidiMessageCustomize midiMessage,
            Color foreColor,
            int nImageIndex)
            : base(
                new string[] 
                { 
                    midiMessage.Tick.ToString(), 
                    string.Format("{0} - {1}", midiMessage.TrackNo, strTrackName), 
                    midiMessage.Description } , nImageIndex)
        {
            // Keeping the message lets code working with a selected row reach the full message
            // through MidiMessage without parsing column text.
            m_MidiMessage = midiMessage;
            // Applied as given; this class does not pick colours by message type.
            ForeColor = foreColor;
        }

        /// <summary>
        /// トラック番号
        /// </summary>
        public int TrackNo
        {
            get
            {
                return m_MidiMessage.TrackNo;
            }
        }

        /// <summary>
        /// 前回のイベントからのデルタタイム
        /// </summary>
        public uint DeltaTime
        {
            get
            {
                return m_MidiMessage.DeltaTime;
            }
        }

        /// <summary>
        /// ステータス
        /// </summary>
        public byte Status
        {
            get
            {
                return m_MidiMessage.Status;
            }
        }

        /// <summary>
        /// イベント種類
        /// </summary>
        public byte EventType
        {
            get
            {
                return m_MidiMessage.EventType;
            }
        }

        /// <summary>
        /// 先頭から累積したタイム
        /// </summary>
        public ulong Tick
        {
            get
            {
                // Tick is the value formatted into the first column; DeltaTime is not shown in any
                // column.
                return m_MidiMessage.Tick;
            }
        }

        /// <summary>
        /// データ1
        /// </summary>
        public byte Data1
        {
            get
            {
                return m_MidiMessage.Data1;
            }
        }

        /// <summary>
        /// データ2
        /// </summary>
        public byte Data2
        {
            get
            {
                return m_MidiMessage.Data2;
            }
        }

        /// <summary>
        /// Data1とData2を合成したデータ
        /// </summary>
        public uint Data
        {
            get
            {
                // Data1 and Data2 are also exposed separately; this returns whatever combined
                // value the message itself holds.
                return m_MidiMessage.Data;
            }
        }

        /// <summary>
        /// MIDIイベント
        /// </summary>
        public MidiEvent MidiEvent
        {
            get
            {
                return m_MidiMessage.MidiEvent;
            }
        }

        /// <summary>
        /// MIDIメッセージ
        /// </summary>
        public MidiMessageCustomize MidiMessage
        {
            get
            {
                return m_MidiMessage;
            }
        }
    }
}

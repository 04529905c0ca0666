/*
 * Wraps a MIDI note-off (status 0x80-0x8F) read from a track, keeping its note number and velocity
 * bytes. Description shows the note number. MidiEvent packs the status and note number into a
 * 32-bit event word along with the message's delta time. The list row uses the system window text
 * color, and the comparer places these messages ahead of others at the same tick.
 */
using System.Drawing;

namespace SmfCustomizeClassLibrary
{
    /// <summary>
    /// ノートオフメッセージを示すクラス。
    /// </summary>
    public class NoteOffMessageCustomize : MidiMessageCustomize
    {
        #region コンストラクタ

        /// <summary>
        /// バリエーションを示したパラメーターでの初期化を行った、
        /// NoteOffMessageクラスの新規インスタンスを初期化します。
        /// </summary>
        /// <param name="nTrackNo">(I/ )トラック番号。</param>
        /// <param name="uTick">(I/ )MIDIメッセージが発生する絶対位置。</param>
        /// <param name="bStatus">(I/ )ステータス。</param>
        /// <param name="bNoteNo">(I/ )ノート番号。</param>
        /// <param name="bVelocity">(I/ )ベロシティ。</param>
        /// <param name="nOrder">(I/ )MIDIメッセージの順序番号。</param>
        public NoteOffMessageCustomize(int nTrackNo, ulong uTick, byte bStatus, byte bNoteNo, byte bVelocity, int nOrder)
            : base(nTrackNo, uTick, bStatus, bNoteNo, bVelocity, nOrder)
        {
        }

        /// <summary>
        /// 配列データでの初期化を行った、NoteOffMessageクラスの新規インスタンスを初期化します。
        /// </summary>
        /// <param name="nTrackNo">(I/ )トラック番号。</param>
        /// <param name="uTick">(I/ )MIDIメッセージが発生する絶対位置。</param>
        /// <param name="bStatus">(I/ )ステータス。</param>
        /// <param name="bData">(I/ )データ。</param>
        /// <param name="nOrder">(I/ )MIDIメッセージの順序番号。</param>
        public NoteOffMessageCustomize(int nTrackNo, ulong uTick, byte bStatus, byte[] bData, int nOrder)
            : base(nTrackNo, uTick, bStatus, bData, nOrder)
        {
        }
        #endregion

        #region MidiMessage

        /// <summary>
        /// MIDIメッセージの詳細情報を取得します。
        /// </summary>
        public override string Description
        {
            get
            {
                // Only the first data byte, the note number, is shown; note 60 gives "ノートオフ：60".
                return string.Format("ノートオフ：{0}", m_bData[0]);
            }
        }

        /// <summary>
        /// MIDIメッセージの情報をMidiEventクラスに格納して返します。    
        /// </summary>
        public override MidiStreamClassLibrary.MidiEvent MidiEvent
        {
            get
            {
                // Only the note number is packed, into bits 8-15, so bits 16-23 stay zero.
                uint dwData1 = (uint)(m_bData[0] << 8) & 0x0000FF00;

                uint dwEvent = (uint)(m_bStatus & 0xFF);

                MidiStreamClassLibrary.MidiEvent oMidiEvent = new MidiStreamClassLibrary.MidiEvent();
                oMidiEvent.dwDeltaTime = m_dwDeltaTime;
                oMidiEvent.dwStreamID = 0;
                // Status 0x80 and note 60 (0x3C) give 0x40003C80: 0x40 in the top byte, the note
                // in bits 8-15 and the status in bits 0-7.
                oMidiEvent.dwEvent = 0x40000000 | dwEvent | dwData1;

                return oMidiEvent;
            }
        }

        public override MidiPlayerFormClassLibrary.MidiMessageListViewItem CreateMidiMessageListViewItem(string strTrackName)
        {
            // Among the message classes here, per-type number 1 marks note-off; the color follows
            // the system's window text color.
            return new MidiPlayerFormClassLibrary.MidiMessageListViewItem(strTrackName, this, SystemColors.WindowText, 1);
        }
        #endregion
    }
}

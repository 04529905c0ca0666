/*
 * Represents the end of a track as a message with status 0xFF and meta type 0x2F, which the reader
 * creates when it meets that meta event. It has no payload: its description is fixed text, and its
 * stream event carries only the delta time with a zero event word. Its list row is drawn in RGB
 * (0, 128, 255).
 */
using System.Drawing;

namespace SmfCustomizeClassLibrary
{
    /// <summary>
    /// トラックの終わりを示すクラス
    /// </summary>
    public class EndOfTrackMessageCustomize : MidiMessageCustomize
    {

        #region コンストラクタ

        /// <summary>
        /// バリエーションを示したパラメーターでの初期化を行った、
        /// EndOfTrackMessageCustomizeクラスの新規インスタンスを初期化します。
        /// </summary>
        /// <param name="nTrackNo">(I/ )トラック番号。</param>
        /// <param name="uTick">(I/ )MIDIメッセージが発生する絶対位置。</param>
        /// <param name="nOrder">(I/ )MIDIメッセージの順序番号。</param>
        public EndOfTrackMessageCustomize(int nTrackNo, ulong uTick, int nOrder)
            : base(nTrackNo, uTick, 0xFF, 0x2F, nOrder)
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
                return "End of Track";
            }
        }

        /// <summary>
        /// MIDIメッセージ情報をMidiEventクラスに格納して返します。
        /// </summary>
        public override MidiStreamClassLibrary.MidiEvent MidiEvent
        {
            get
            {
                MidiStreamClassLibrary.MidiEvent oMidiEvent = new MidiStreamClassLibrary.MidiEvent();
                oMidiEvent.dwDeltaTime = m_dwDeltaTime;
                oMidiEvent.dwStreamID = 0;
                // Unlike the channel message classes, no status byte, data bytes or 0x40 top byte
                // are packed, so only dwDeltaTime carries information.
                oMidiEvent.dwEvent = 0x00000000;

                return oMidiEvent;
            }
        }

        public override MidiPlayerFormClassLibrary.MidiMessageListViewItem CreateMidiMessageListViewItem(string strTrackName)
        {
            // Among the message classes here, per-type number 4 marks end of track.
            return new MidiPlayerFormClassLibrary.MidiMessageListViewItem(strTrackName, this, Color.FromArgb(0, 128, 255), 4);
        }
        #endregion
    }
}

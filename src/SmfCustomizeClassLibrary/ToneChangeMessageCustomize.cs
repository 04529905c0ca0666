/*
 * Wraps a MIDI program change (status 0xC0-0xCF), which carries one data byte, the program number.
 * Description shows that number. MidiEvent packs the status and program into a 32-bit event word
 * along with the message's delta time. The list row is drawn in RGB (255, 0, 128).
 */
using System.Drawing;

namespace SmfCustomizeClassLibrary
{
    /// <summary>
    /// プログラムチェンジメッセージを示すクラス。
    /// </summary>
    public class ToneChangeMessageCustomize : MidiMessageCustomize
    {
        #region コンストラクタ

        /// <summary>
        /// パラメーターが存在しない場合の初期化を行った、ToneChangeMessageクラスの新規インスタンスを初期化します。
        /// </summary>
        /// <param name="nTrackNo">(I/ )トラック番号。</param>
        /// <param name="uTick">(I/ )MIDIメッセージが発生する絶対位置。</param>
        /// <param name="bStatus">(I/ )ステータス。</param>
        /// <param name="bToneNo">(I/ )トーン番号。</param>
        /// <param name="nOrder">(I/ )MIDIメッセージの順序番号。</param>
        public ToneChangeMessageCustomize(int nTrackNo, ulong uTick, byte bStatus, byte bToneNo, int nOrder)
            : base(nTrackNo, uTick, bStatus, bToneNo, nOrder)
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
                // m_bData[0] is the single byte the reader took after the status; program 5 gives
                // "Program Change：5".
                return string.Format("Program Change：{0}", m_bData[0]);
            }
        }

        /// <summary>
        /// MIDIメッセージ情報をMidiEventクラスに格納して返します。    
        /// </summary>
        public override MidiStreamClassLibrary.MidiEvent MidiEvent
        {
            get
            {
                uint dwData1 = (uint)(m_bData[0] << 8) & 0x0000FF00;

                uint dwEvent = (uint)(m_bStatus & 0xFF);

                MidiStreamClassLibrary.MidiEvent oMidiEvent = new MidiStreamClassLibrary.MidiEvent();
                oMidiEvent.dwDeltaTime = m_dwDeltaTime;
                oMidiEvent.dwStreamID = 0;
                // Status 0xC0 and program 5 give 0x400005C0: the program sits in bits 8-15 and
                // bits 16-23 stay zero.
                oMidiEvent.dwEvent = 0x40000000 | dwEvent | dwData1;

                return oMidiEvent;
            }
        }

        public override MidiPlayerFormClassLibrary.MidiMessageListViewItem CreateMidiMessageListViewItem(string strTrackName)
        {
            // Among the message classes here, per-type number 2 marks program change.
            return new MidiPlayerFormClassLibrary.MidiMessageListViewItem(strTrackName, this, Color.FromArgb(255, 0, 128), 2);
        }
        #endregion
    }
}

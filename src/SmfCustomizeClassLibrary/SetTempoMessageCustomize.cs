/*
 * Wraps a Set Tempo meta event (status 0xFF, type 0x51), whose three data bytes hold microseconds
 * per quarter note, most significant byte first. Data rebuilds that 24-bit value, and Description
 * converts it to beats per minute. MidiEvent puts the raw value in the low 24 bits of the event
 * word under a top byte of 0x41, where the channel message classes use 0x40. All three members
 * read m_bData[0..2], so they need at least three tempo bytes.
 */
using System.Drawing;

namespace SmfCustomizeClassLibrary
{
    /// <summary>
    /// テンポ設定メッセージを示すクラス。
    /// </summary>
    public class SetTempoMessageCustomize : MidiMessageCustomize
    {

        #region コンストラクタ

        /// <summary>
        /// パラメーターが存在する場合の初期化を行った、SetTempoMessageクラスの新規インスタンスを初期化します。
        /// </summary>
        /// <param name="nTrackNo">(I/ )トラック番号。</param>
        /// <param name="uTick">(I/ )MIDIメッセージが発生する絶対位置。</param>        
        /// <param name="bTempo">(I/ )テンポ値。</param>
        /// <param name="nOrder">(I/ )MIDIメッセージの順序番号。</param>
        public SetTempoMessageCustomize(int nTrackNo, ulong uTick, byte[] bTempo, int nOrder)
            : base(nTrackNo, uTick, 0xFF, 0x51, bTempo, nOrder)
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
                int nData3 = (m_bData[0] << 16) & 0x00FF0000;
                uint dwData2 = (uint)(m_bData[1] << 8) & 0x0000FF00;
                uint dwData1 = (uint)(m_bData[2]) & 0x000000FF;

                uint dwTempInf = (uint)(nData3 & 0x00FF0000) | (dwData2 & 0x0000FF00) | (dwData1 & 0x000000FF);
                // Beats per minute is 60,000,000 divided by microseconds per quarter, using
                // integer division: bytes 07 A1 20 make 500000, which gives 120. A zero value
                // yields 0 instead of dividing by zero.
                uint dwTempo = dwTempInf > 0 ? (60 * 1000000 / dwTempInf) : 0;

                return string.Format("Tempo：{0}", dwTempo);
            }
        }

        /// <summary>
        /// Returns the raw 24-bit microseconds-per-quarter value, not beats per minute; bytes 07 A1
        /// 20 give 500000.
        /// </summary>
        public override uint Data
        {
            get
            {
                int nData3 = (m_bData[0] << 16) & 0x00FF0000;
                uint dwData2 = (uint)(m_bData[1] << 8) & 0x0000FF00;
                uint dwData1 = (uint)(m_bData[2]) & 0x000000FF;

                return (uint)(nData3 & 0x00FF0000) | (dwData2 & 0x0000FF00) | (dwData1 & 0x000000FF);
            }
        }

        /// <summary>
        /// MIDIメッセージの情報をMidiEventクラスに格納して返します。    
        /// </summary>
        public override MidiStreamClassLibrary.MidiEvent MidiEvent
        {
            get
            {
                uint dwData3 = (uint)(m_bData[0] << 16) & 0x00FF0000;
                uint dwData2 = (uint)(m_bData[1] << 8) & 0x0000FF00;
                uint dwData1 = (uint)(m_bData[2]) & 0x000000FF;

                MidiStreamClassLibrary.MidiEvent oMidiEvent = new MidiStreamClassLibrary.MidiEvent();
                oMidiEvent.dwDeltaTime = m_dwDeltaTime;
                oMidiEvent.dwStreamID = 0;
                // Bytes 07 A1 20 give 0x4107A120; no status byte is packed, and the tempo fills
                // bits 0-23.
                oMidiEvent.dwEvent = 0x41000000 | dwData3 | dwData2 | dwData1;

                return oMidiEvent;
            }
        }

        public override MidiPlayerFormClassLibrary.MidiMessageListViewItem CreateMidiMessageListViewItem(string strTrackName)
        {
            // Among the message classes here, per-type number 3 marks tempo.
            return new MidiPlayerFormClassLibrary.MidiMessageListViewItem(strTrackName, this, Color.FromArgb(255, 128, 0), 3);
        }
        #endregion
    }
}

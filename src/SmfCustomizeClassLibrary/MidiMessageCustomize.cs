using SmfClassLibrary;

namespace SmfCustomizeClassLibrary
{
    /// <summary>
    /// MIDIメッセージを示す抽象クラス。
    /// </summary>
    public abstract class MidiMessageCustomize : SmfClassLibrary.MidiMessage
    {

        /// <summary>
        /// MidiMessageListViewItemを作成します。
        /// </summary>
        /// <param name="strTrackName">(I/ )トラック名。</param>
        /// <returns>MidiMessageListViewItemの新規インスタンス。</returns>
        public abstract MidiPlayerFormClassLibrary.MidiMessageListViewItem CreateMidiMessageListViewItem(string strTrackName);

        /// <summary>
        /// データが一つの場合の初期化を行った、MidiMessageクラスの新規インスタンスを初期化します。
        /// </summary>
        /// <param name="nTrackNo">(I/ )トラック番号。</param>
        /// <param name="uTick">(I/ )MIDIメッセージが発生する絶対位置（0から始まる）。</param>
        /// <param name="bStatus">(I/ )MidiMessage[0]に格納されるデータ。</param>
        /// <param name="bData">(I/ )MidiMessage[1]に格納されるデータ。</param>
        /// <param name="nOrder">(I/ )MIDIメッセージの順序番号。</param>
        public MidiMessageCustomize(int nTrackNo, ulong uTick, byte bStatus, byte bData, int nOrder)
            : base(nTrackNo, uTick, bStatus, bData, nOrder)
        {
        }

        /// <summary>
        /// データが二つの場合の初期化を行った、MidiMessageクラスの新規インスタンスを初期化します。
        /// </summary>
        /// <param name="nTrackNo">(I/ )トラック番号。</param>
        /// <param name="uTick">(I/ )MIDIメッセージが発生する絶対位置（0から始まる）。</param>
        /// <param name="bStatus">(I/ )MidiMessage[0]に格納されるデータ。</param>
        /// <param name="bData1">(I/ )MidiMessage[1]に格納されるデータ。</param>
        /// <param name="bData2">(I/ )MidiMessage[2]に格納されるデータ。</param>
        /// <param name="nOrder">(I/ )MIDIメッセージの順序番号。</param>
        public MidiMessageCustomize(int nTrackNo, ulong uTick, byte bStatus, byte bData1, byte bData2, int nOrder)
            : base(nTrackNo, uTick, bStatus, bData1, bData2, nOrder)
        {
        }

        /// <summary>
        /// データが三つ以上の場合の初期化を行った、MidiMessageクラスの新規インスタンスを初期化します。
        /// </summary>
        /// <param name="nTrackNo">(I/ )トラック番号。</param>
        /// <param name="uTick">(I/ )MIDIメッセージが発生する絶対位置（0から始まる）。</param>
        /// <param name="bStatus">(I/ )MidiMessage[0]に格納されるデータ。</param>
        /// <param name="bEventType">(I/ )MidiMessage[1]に格納されるイベント種別。</param>
        /// <param name="bData">(I/ )MidiMessage[2]以降に格納される配列データ。</param>
        /// <param name="nOrder">(I/ )MIDIメッセージの順序番号。</param>
        public MidiMessageCustomize(int nTrackNo, ulong uTick, byte bStatus, byte bEventType, byte[] bData, int nOrder)
            : base(nTrackNo, uTick, bStatus, bEventType, bData, nOrder)
        {
        }

        /// <summary>
        /// 配列データでの初期化を行った、MidiMessageクラスの新規インスタンスを初期化します。
        /// </summary>
        /// <param name="nTrackNo">(I/ )トラック番号。</param>
        /// <param name="uTick">(I/ )MIDIメッセージが発生する絶対位置（0から始まる）。</param>
        /// <param name="bStatus">(I/ )MidiMessage[0]に格納されるデータ。</param>
        /// <param name="bData">(I/ )MidiMessage[1]から始まる配列データ。</param>
        /// <param name="nOrder">(I/ )MIDIメッセージの順序番号。</param>
        public MidiMessageCustomize(int nTrackNo, ulong uTick, byte bStatus, byte[] bData, int nOrder)
            : this(nTrackNo, uTick, bStatus, (byte)0, bData, nOrder)
        {
        }
    }
}

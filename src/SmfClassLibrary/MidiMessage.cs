/*
 * Represents timed MIDI events of a sequence and converts each one to a packed MidiEvent. The
 * abstract base stores track, absolute tick, status, an optional event type, the data bytes and an
 * insertion order. DeltaTime starts at 0 and is only changed through its setter. Each subclass
 * chooses a base constructor that fixes how many data bytes it holds, and packs status and data
 * into dwEvent under a constant top byte, or, for tempo, the 24-bit tempo value.
 * MidiMessageComparer orders messages by tick, then note-offs first, then track, then Order.
 */
using System;
using System.Collections.Generic;

using UserExceptionClassLibrary;

using MidiStreamClassLibrary;

namespace SmfClassLibrary
{
    /// <summary>
    /// MIDIメッセージの抽象クラス
    /// </summary>
    public abstract class MidiMessage
    {
        /// <summary>
        /// トラック番号
        /// </summary>
        protected int m_nTrackNo;

        /// <summary>
        /// ティック値
        /// </summary>
        protected ulong m_uTick;
        
        /// <summary>
        /// デルタタイム値
        /// </summary>
        protected uint m_dwDeltaTime;

        /// <summary>
        /// MIDIステータス
        /// </summary>
        protected byte m_bStatus;
        
        /// <summary>
        /// ファイルメッセージイベントタイプ
        /// </summary>
        protected byte m_bEventType;
        
        /// <summary>
        /// データ
        /// </summary>
        protected byte[] m_bData;

        /// <summary>
        /// 順序
        /// </summary>
        protected int m_nOrder;
        
        /// <summary>
        ///  MIDIメッセージの抽象クラスのコンストラクタ
        /// </summary>
        /// <param name="nTrackNo">トラック番号</param>
        /// <param name="uTick">ティック値</param>
        /// <param name="bStatus">MIDIステータス</param>
        /// <param name="bData">データ</param>
        /// <param name="nOrder">順序</param>
        public MidiMessage(int nTrackNo, ulong uTick, byte bStatus, byte bData, int nOrder)
        {
            m_nTrackNo = nTrackNo;
            m_uTick = uTick;
            // The delta time is not a constructor argument. It starts at 0 here and only changes
            // through the DeltaTime setter.
            m_dwDeltaTime = 0;
            m_bStatus = bStatus;
            m_bEventType = 0;

            // Single-byte form. Data2 returns 0 for these messages because the array has length 1.
            m_bData = new byte[] { bData };

            m_nOrder = nOrder;
        }

        /// <summary>
        ///  MIDIメッセージの抽象クラスのコンストラクタ
        /// </summary>
        /// <param name="nTrackNo">トラック番号</param>
        /// <param name="uTick">ティック値</param>
        /// <param name="bStatus">MIDIステータス</param>
        /// <param name="bData1">データ１</param>
        /// <param name="bData2">データ２</param>
        /// <param name="nOrder">順序</param>
        public MidiMessage(int nTrackNo, ulong uTick, byte bStatus, byte bData1, byte bData2, int nOrder)
        {
            m_nTrackNo = nTrackNo;
            m_uTick = uTick;
            m_dwDeltaTime = 0;
            m_bStatus = bStatus;
            m_bEventType = 0;

            // Two-byte form, used for note-on, note-off and control change, whose MidiEvent and
            // Description read indexes 0 and 1.
            m_bData = new byte[] { bData1, bData2 };

            m_nOrder = nOrder;
        }

        /// <summary>
        ///  MIDIメッセージの抽象クラスのコンストラクタ
        /// </summary>
        /// <param name="nTrackNo">トラック番号</param>
        /// <param name="uTick">ティック値</param>
        /// <param name="bStatus">MIDIステータス</param>
        /// <param name="bEventType">イベントタイプ</param>
        /// <param name="bData">データ</param>
        /// <param name="nOrder">順序</param>
        public MidiMessage(int nTrackNo, ulong uTick, byte bStatus, byte bEventType, byte[] bData, int nOrder)
        {
            m_nTrackNo = nTrackNo;
            m_uTick = uTick;
            m_dwDeltaTime = 0;
            m_bStatus = bStatus;
            m_bEventType = bEventType;
            // The array reference is stored as passed. Subclass Description and MidiEvent index it
            // directly and expect the length their constructors imply.
            m_bData = bData;

            // Order only breaks ties in MidiMessageComparer once tick, note-off precedence and
            // track are equal.
            m_nOrder = nOrder;
        }

        /// <summary>
        /// MIDIメッセージの抽象クラスのコンストラクタ
        /// </summary>
        /// <param name="nTrackNo">トラック番号</param>
        /// <param name="uTick">ティック値</param>
        /// <param name="bStatus">MIDIステータス</param>
        /// <param name="bData">データ</param>
        /// <param name="nOrder">順序</param>
        public MidiMessage(int nTrackNo, ulong uTick, byte bStatus, byte[] bData, int nOrder)
            : this(nTrackNo, uTick, bStatus, 0, bData, nOrder) {}

        /// <summary>
        /// トラック番号を返す
        /// </summary>
        public int TrackNo
        {
            get
            {
                return m_nTrackNo;
            }
        }

        /// <summary>
        /// ティック値を返す
        /// </summary>
        public ulong Tick
        {
            get
            {
                return m_uTick;
            }
        }

        /// <summary>
        /// デルタタイムを返す/セットする 
        /// </summary>
        public uint DeltaTime
        {
            get
            {
                return m_dwDeltaTime;
            }

            set
            {
                m_dwDeltaTime = value;
            }
        }

        /// <summary>
        /// MIDIステータスを返す
        /// </summary>
        public byte Status
        {
            get
            {
                return m_bStatus;
            }
        }

        /// <summary>
        /// ファイルメッセージイベントタイプを返す
        /// </summary>
        public byte EventType
        {
            get
            {
                return m_bEventType;
            }
        }

        /// <summary>
        /// データ１を返す
        /// </summary>
        public byte Data1
        {
            get
            {
                byte result = 0;

                try
                {
                    // A null or empty array yields 0 instead of an exception. The UserException
                    // only routes control to the catch.
                    if (m_bData == null)
                    {
                        throw new UserException(-1);
                    }

                    if (m_bData.Length == 0)
                    {
                        throw new UserException(-2);
                    }

                    result = m_bData[0];
                }
                catch (Exception ex)
                {
                    result = 0;
                }

                return result;
            }
        }

        /// <summary>
        /// データ２を返す
        /// </summary>
        public byte Data2
        {
            get
            {
                byte result = 0;

                try
                {
                    if (m_bData == null)
                    {
                        throw new UserException(-1);
                    }

                    // Two bytes are needed, so single-byte messages such as a program change give
                    // 0.
                    if (m_bData.Length < 2)
                    {
                        throw new UserException(-2);
                    }

                    result = m_bData[1];
                }
                catch (Exception ex)
                {
                    result = 0;
                }

                return result;
            }
        }

        /// <summary>
        /// データを返す
        /// </summary>
        public virtual uint Data
        {
            get
            {
                // By default Data is the first data byte. SetTempoMessage overrides it with the
                // 24-bit tempo value.
                return Data1;
            }
        }

        /// <summary>
        /// 順序を返す
        /// </summary>
        public int Order
        {
            get
            {
                return m_nOrder;
            }
        }

        /// <summary>
        /// メッセージに対する説明文を返す  
        /// </summary>
        public abstract string Description
        {
            get;
        }

        /// <summary>
        /// MIDIイベントを返す 
        /// </summary>
        public abstract MidiEvent MidiEvent
        {
            get;
        }
    }

    /// <summary>
    /// 音色変更を行うためのMIDIメッセージを送信するクラス
    /// </summary>
    public class ToneChangeMessage : MidiMessage
    {
        /// <summary>
        /// 音色変更を行うためのMIDIメッセージを送信するクラスのコンストラクタ
        /// </summary>
        /// <param name="nTrackNo">トラック番号</param>
        /// <param name="uTick">ティック値</param>
        /// <param name="bStatus">MIDIステータス</param>
        /// <param name="bToneNo">音色№</param>
        /// <param name="nOrder">順序</param>
        public ToneChangeMessage(int nTrackNo, ulong uTick, byte bStatus, byte bToneNo, int nOrder)
            : base(nTrackNo, uTick, bStatus, bToneNo, nOrder) { }

        /// <summary>
        /// メッセージに対する説明文を返す  
        /// </summary>
        public override string Description
        {
            get
            {
                // A program change carries one data byte, the program number, which is why only
                // index 0 is read.
                return string.Format("Program Change：{0}", m_bData[0]);
            }
        }

        /// <summary>
        /// MIDIイベントを返す
        /// </summary>
        public override MidiEvent MidiEvent
        {
            get
            {
                // Status goes in bits 0 to 7 and the program number in bits 8 to 15. Status 0xC0
                // with program 5 gives 0x400005C0.
                uint dwData1 = ((uint)(m_bData[0] << 8) & 0x0000FF00);
                uint dwStatus = (uint)m_bStatus & 0x000000FF;

                MidiEvent midiEvent = new MidiEvent
                {
                    dwDeltaTime = this.m_dwDeltaTime,
                    dwStreamID = 0,
                    dwEvent = 0x40000000u | dwStatus | dwData1
                };

                return midiEvent;
            }
        }
    }

    /// <summary>
    /// テンポを変更するためのMIDIメッセージを送信するクラス
    /// </summary>
    public class SetTempoMessage : MidiMessage
    {
        /// <summary>
        /// テンポを変更するためのMIDIメッセージを送信するクラスのコンストラクタ
        /// </summary>
        /// <param name="nTrackNo">トラック番号</param>
        /// <param name="uTick">ティック値</param>
        /// <param name="bTempo">テンポ</param>
        /// <param name="nOrder">順序</param>
        public SetTempoMessage(int nTrackNo, ulong uTick, byte[] bTempo, int nOrder)
            : base(nTrackNo, uTick, 0xFF, 0x51, bTempo, nOrder) { }

        /// <summary>
        /// メッセージに対する説明文を返す  
        /// </summary>
        public override string Description
        {
            get
            {
                // As in the standard SMF Set Tempo meta event (status 0xFF, type 0x51), the three
                // data bytes form a big-endian count of microseconds per quarter note. The bytes
                // 07 A1 20 give 500000.
                int nData3 = (((int)m_bData[0] << 16) & 0x00FF0000);
                uint dwData2 = (((uint)m_bData[1] << 8) & 0x0000FF00);
                uint dwData1 = ((uint)m_bData[2] & 0x000000FF);

                uint dwTempo = (uint)nData3 | dwData2 | dwData1;

                // The zero guard avoids a division by zero. 60000000 / 500000 = 120 beats per
                // minute, with any fraction truncated.
                if (dwTempo > 0)
                {
                    dwTempo = 60000000 / dwTempo;
                }
                else
                {
                    dwTempo = 0;
                }

                return string.Format("Tempo：{0}", dwTempo);
            }
        }

        /// <summary>
        /// データを返す 
        /// </summary>
        public override uint Data
        {
            get
            {
                int nData3 = (((int)m_bData[0] << 16) & 0x00FF0000);
                uint dwData2 = (((uint)m_bData[1] << 8) & 0x0000FF00);
                uint dwData1 = ((uint)m_bData[2] & 0x000000FF);

                // Returns the raw microseconds per quarter note, not the beats-per-minute figure
                // that Description shows.
                return (uint)nData3 | dwData2 | dwData1;
            }
        }

        /// <summary>
        /// MIDIイベントを返す
        /// </summary>
        public override MidiEvent MidiEvent
        {
            get
            {
                // The 24-bit tempo fills bits 0 to 23 under a top byte of 0x41, so 500000 gives
                // 0x4107A120. The status byte is not packed.
                uint dwData3 = (((uint)m_bData[0] << 16) & 0x00FF0000);
                uint dwData2 = (((uint)m_bData[1] << 8) & 0x0000FF00);
                uint dwData1 = ((uint)m_bData[2] & 0x000000FF);

                MidiEvent midiEvent = new MidiEvent
                {
                    dwDeltaTime = this.m_dwDeltaTime,
                    dwStreamID = 0,
                    dwEvent = 0x41000000u | dwData3 | dwData2 | dwData1
                };

                return midiEvent;
            }
        }
    }

    /// <summary>
    /// コントロールチェンジを行うためのMIDIメッセージを送信するクラスです
    /// </summary>
    public class ControlChangeMessage : MidiMessage
    {
        /// <summary>
        /// コントロールチェンジを行うためのMIDIメッセージを送信するクラスのコンストラクタです
        /// </summary>
        /// <param name="nTrackNo">トラック番号</param>
        /// <param name="uTick">ティック値</param>
        /// <param name="bStatus">MIDIステータス</param>
        /// <param name="bControlNo">コントロール番号</param>
        /// <param name="bData">データ</param>
        /// <param name="nOrder">順序</param>
        public ControlChangeMessage(int nTrackNo, ulong uTick, byte bStatus, byte bControlNo, byte bData, int nOrder)
            : base(nTrackNo, uTick, bStatus, bControlNo, bData, nOrder) { }

        /// <summary>
        /// コントロールチェンジを行うためのMIDIメッセージを送信するクラスのコンストラクタです
        /// </summary>
        /// <param name="nTrackNo">トラック番号</param>
        /// <param name="uTick">ティック値</param>
        /// <param name="bStatus">MIDIステータス</param>
        /// <param name="bData">データ</param>
        /// <param name="nOrder">順序</param>
        public ControlChangeMessage(int nTrackNo, ulong uTick, byte bStatus, byte[] bData, int nOrder)
            : base(nTrackNo, uTick, bStatus, bData, nOrder) { }

        /// <summary>
        /// メッセージに対する説明文を返します　 
        /// </summary>
        public override string Description
        {
            get
            {
                // Reads two data bytes, so this needs the two-byte constructor or an array of at
                // least length 2.
                return string.Format("Control Change：{0},{1}", m_bData[0], m_bData[1]);
            }
        }

        /// <summary>
        /// MIDIイベントを返す
        /// </summary>
        public override MidiEvent MidiEvent
        {
            get
            {
                // The controller number goes in bits 8 to 15 and the value in bits 16 to 23.
                // Status 0xB0, controller 7 and value 100 give 0x406407B0.
                uint dwData2 = (((uint)m_bData[1] << 16) & 0x00FF0000);
                uint dwData1 = (((uint)m_bData[0] << 8) & 0x0000FF00);
                uint dwStatus = (uint)m_bStatus & 0x000000FF;

                MidiEvent midiEvent = new MidiEvent
                {
                    dwDeltaTime = this.m_dwDeltaTime,
                    dwStreamID = 0,
                    dwEvent = 0x40000000u | dwStatus | dwData1 | dwData2
                };

                return midiEvent;
            }
        }
    }

    /// <summary>
    ///  ノートオンを行うためのMIDIメッセージを送信するクラス
    /// </summary>
    public class NoteOnMessage : MidiMessage
    {
        /// <summary>
        ///  ノートオンを行うためのMIDIメッセージを送信するクラスのコンストラクタ
        /// </summary>
        /// <param name="nTrackNo">トラック番号</param>
        /// <param name="uTick">ティック値</param>
        /// <param name="bStatus">MIDIステータス</param>
        /// <param name="bNoteNo">ノート番号</param>
        /// <param name="bVelocity">ベロシティ</param>
        /// <param name="nOrder">順序</param>
        public NoteOnMessage(int nTrackNo, ulong uTick, byte bStatus, byte bNoteNo, byte bVelocity, int nOrder)
            : base(nTrackNo, uTick, bStatus, bNoteNo, bVelocity, nOrder) { }

        /// <summary>
        /// ノートオンを行うためのMIDIメッセージを送信するクラスのコンストラクタ
        /// </summary>
        /// <param name="nTrackNo">トラック番号</param>
        /// <param name="uTick">ティック値</param>
        /// <param name="bStatus">MIDIステータス</param>
        /// <param name="bData">データ</param>
        /// <param name="nOrder">順序</param>
        public NoteOnMessage(int nTrackNo, ulong uTick, byte bStatus, byte[] bData, int nOrder)
            : base(nTrackNo, uTick, bStatus, bData, nOrder) { }

        /// <summary>
        /// メッセージに対する説明文を返す　 
        /// </summary>
        public override string Description
        {
            get
            {
                // Shows the note number and the velocity as the raw data bytes.
                return string.Format("ノートオン：{0} / Vel：{1}", m_bData[0], m_bData[1]);
            }
        }

        /// <summary>
        /// MIDIイベントを返す
        /// </summary>
        public override MidiEvent MidiEvent
        {
            get
            {
                // Status goes in bits 0 to 7, the note in bits 8 to 15 and the velocity in bits 16
                // to 23. Status 0x90, note 60 and velocity 100 give 0x40643C90.
                uint dwData2 = (((uint)m_bData[1] << 16) & 0x00FF0000);
                uint dwData1 = (((uint)m_bData[0] << 8) & 0x0000FF00);
                uint dwStatus = (uint)m_bStatus & 0x000000FF;

                MidiEvent midiEvent = new MidiEvent
                {
                    dwDeltaTime = this.m_dwDeltaTime,
                    dwStreamID = 0,
                    dwEvent = 0x40000000u | dwStatus | dwData1 | dwData2
                };

                return midiEvent;
            }
        }
    }

    /// <summary>
    /// ノートオフを行うためのMIDIメッセージを送信するクラス
    /// </summary>
    public class NoteOffMessage : MidiMessage
    {
        /// <summary>
        /// ノートオフを行うためのMIDIメッセージを送信するクラスのコンストラクタ
        /// </summary>
        /// <param name="nTrackNo">トラック番号</param>
        /// <param name="uTick">ティック値</param>
        /// <param name="bStatus">MIDIステータス</param>
        /// <param name="bNoteNo">ノート番号</param>
        /// <param name="bVelocity">ベロシティ</param>
        /// <param name="nOrder">順序</param>
        public NoteOffMessage(int nTrackNo, ulong uTick, byte bStatus, byte bNoteNo, byte bVelocity, int nOrder)
            : base(nTrackNo, uTick, bStatus, bNoteNo, bVelocity, nOrder) { }

        /// <summary>
        ///  ノートオフを行うためのMIDIメッセージを送信するクラスのコンストラクタ
        /// </summary>
        /// <param name="nTrackNo">トラック番号</param>
        /// <param name="uTick">ティック値</param>
        /// <param name="bStatus">MIDIステータス</param>
        /// <param name="bData">データ</param>
        /// <param name="nOrder">順序</param>
        public NoteOffMessage(int nTrackNo, ulong uTick, byte bStatus, byte[] bData, int nOrder)
            : base(nTrackNo, uTick, bStatus, bData, nOrder) { }

        /// <summary>
        /// メッセージに対する説明文を返す  
        /// </summary>
        public override string Description
        {
            get
            {
                // Only the note number is shown, even when a velocity byte was stored.
                return string.Format("ノートオフ：{0}", m_bData[0]);
            }
        }

        /// <summary>
        /// MIDIイベントを返す
        /// </summary>
        public override MidiEvent MidiEvent
        {
            get
            {
                // Only the note number is packed, and bits 16 to 23 stay 0 whatever velocity was
                // stored. Status 0x80 with note 60 gives 0x40003C80.
                uint dwData1 = (((uint)m_bData[0] << 8) & 0x0000FF00);
                uint dwStatus = (uint)m_bStatus & 0x000000FF;

                MidiEvent midiEvent = new MidiEvent
                {
                    dwDeltaTime = this.m_dwDeltaTime,
                    dwStreamID = 0,
                    dwEvent = 0x40000000u | dwStatus | dwData1
                };

                return midiEvent;
            }
        }
    }

    /// <summary>
    /// トラックの終了を行うためのMIDIメッセージを送信するクラス
    /// </summary>
    public class EndOfTrackMessage : MidiMessage
    {
        /// <summary>
        /// トラックの終了を行うためのMIDIメッセージを送信するクラスのコンストラクタ
        /// </summary>
        /// <param name="nTrackNo">トラック番号</param>
        /// <param name="uTick">ティック値</param>
        /// <param name="nOrder">順序</param>
        public EndOfTrackMessage(int nTrackNo, ulong uTick, int nOrder)
            : base(nTrackNo, uTick, 0xFF, 0x2F, nOrder) { }

        /// <summary>
        /// メッセージに対する説明文を返す  
        /// </summary>
        public override string Description
        {
            get
            {
                return "End of Track";
            }
        }

        /// <summary>
        /// MIDIイベントを返す
        /// </summary>
        public override MidiEvent MidiEvent
        {
            get
            {
                // Only the delta time is carried and dwEvent is 0. The constructor call resolves
                // to the single-data-byte base form, so Data1 returns 0x2F and EventType stays 0.
                MidiEvent midiEvent = new MidiEvent
                {
                    dwDeltaTime = this.m_dwDeltaTime,
                    dwStreamID = 0,
                    dwEvent = 0
                };

                return midiEvent;
            }
        }
    }

    /// <summary>
    /// MIDIメッセージを比較するクラス
    /// </summary>
    public class MidiMessageComparer : System.Collections.IComparer
    {
        /// <summary>
        /// MIDIメッセージを比較する
        /// </summary>
        /// <param name="obj1">比較対象のメッセージ１のオブジェクト</param>
        /// <param name="obj2">比較対象のメッセージ２のオブジェクト</param>
        /// <returns></returns>
        public int Compare(object obj1, object obj2)
        {
            // If either argument is not a MidiMessage, or is null, the exception is caught and 0
            // is returned, so such items compare as equal.
            int result = 0;

            try
            {
                MidiMessage midiMessage1 = (MidiMessage)obj1;
                MidiMessage midiMessage2 = (MidiMessage)obj2;

                // The absolute tick decides first; delta times play no part in the ordering.
                if (midiMessage1.Tick < midiMessage2.Tick)
                {
                    result = -1;
                }
                else if (midiMessage1.Tick > midiMessage2.Tick)
                {
                    result = 1;
                }
                else if (
                            (midiMessage1 is NoteOffMessage) && 
                            !(midiMessage2 is NoteOffMessage)
                        )
                {
                    // At the same tick a note-off sorts before any other kind, so a note ending at
                    // a tick is released before a note starting there. An off for note 60 and an
                    // on for note 60 at tick 480 sort with the off first, and the re-struck note
                    // keeps sounding.
                    result = -1;
                }
                else if (
                            (midiMessage2 is NoteOffMessage) && 
                            !(midiMessage1 is NoteOffMessage)
                        )
                {
                    result = 1;
                }
                else if (midiMessage1.TrackNo < midiMessage2.TrackNo)
                {
                    // Only when both or neither are note-offs does the lower track number come
                    // first.
                    result = -1;
                }
                else if (midiMessage1.TrackNo > midiMessage2.TrackNo)
                {
                    result = 1;
                }
                else
                {
                    // When tick, kind and track all match, the smaller Order comes first; only the
                    // sign of the difference matters to a sort.
                    result = midiMessage1.Order - midiMessage2.Order;
                }
            }
            catch (Exception ex)
            {
            }

            return result;
        }
    }
}

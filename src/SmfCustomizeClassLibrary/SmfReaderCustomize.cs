/*
 * Loads a Standard MIDI File into one time-ordered list of playable messages plus a list of track
 * names. Open resets the reader, skips an optional "tsmf" prefix, reads the header, and then reads
 * each track. ReadTrack walks the delta times and keeps the byte count within the chunk length.
 * ReadMidiMessage resolves running status and dispatches on the status byte to the meta, channel,
 * SysEx or system readers, which append the message classes they recognize. The merged list is
 * then sorted and its delta times rebuilt, and each reading method reports failure through its
 * return value rather than by throwing.
 */
using System;
using System.IO;
using System.Collections.Generic;
using SmfClassLibrary;

namespace SmfCustomizeClassLibrary
{
    /// <summary>
    /// The reader's state lives in base fields (m_BinaryReader, m_MidiMessageList, m_TrackNameList,
    /// m_bRunningStatus, m_nTrackCount), and Open recreates it on each call.
    /// </summary>
    public class SmfReaderCustomize : SmfClassLibrary.SmfReader
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SmfReaderCustomize()
        {
        }

        /// <summary>
        /// SMFファイルをオープンします。
        /// </summary>
        /// <param name="strSmfName">(I/ ) SMFファイル名</param>
        /// <returns>
        /// -1 : 異常
        /// 1 : 正常
        /// </returns>
        public int Open(string strSmfName)
        {
            // Any exception in the steps below, including the UserException thrown for a failed
            // header or track, lands in the catch and turns the result into -1.
            int nRet = 1;

            try
            {
                // Close is called before the new stream and lists are created, so state left from
                // an earlier Open is replaced.
                Close();

                // FileShare.ReadWrite allows opening a file that another process still holds open
                // for writing; this reader only reads it.
                m_FileStream = File.Open(strSmfName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                m_BinaryReader = new BinaryReader(m_FileStream);

                m_TrackNameList = new TrackNameList();
                m_MidiMessageList = new List<MidiMessage>();

                m_bRunningStatus = 0;

                // The result is ignored: when the "tsmf" prefix is absent, that method rewinds to
                // position 0, so ReadHeaderChunk sees the file from its start either way.
                ReadTempSmfHeaderChunk();

                if (ReadHeaderChunk() < 0)
                {
                    throw new UserExceptionClassLibrary.UserException(-1);
                }

                // m_nTrackCount comes from the header read above, and tracks are read in file
                // order with numbers starting at 0.
                for (int nTrackNo = 0; nTrackNo < m_nTrackCount; nTrackNo++)
                {
                    if (ReadTrack(nTrackNo) < 0)
                    {
                        throw new UserExceptionClassLibrary.UserException(-2);
                    }
                }

                // The messages of all tracks share one list. The Comparison delegate wraps the
                // comparer's object-based Compare, which orders by tick, then note-off first, then
                // track, then read order.
                m_MidiMessageList.Sort(new Comparison<MidiMessage>(new MidiMessageCustomizeComparer().Compare));

                //The DeltaTime needs to be recalculated, because Sort method that changes the order was done.
                for (int nIndex = 1; nIndex < m_MidiMessageList.Count; nIndex++)
                {
                    // Each delta becomes the tick gap to the previous message in the merged list:
                    // ticks 0, 96, 96 and 192 give deltas 96, 0 and 96 for the second to fourth
                    // messages. The first message's DeltaTime is not touched by this loop.
                    m_MidiMessageList[nIndex].DeltaTime = (uint)(m_MidiMessageList[nIndex].Tick - m_MidiMessageList[nIndex - 1].Tick);
                }

            }
            catch (Exception)
            {
                nRet = -1;
            }

            return nRet;
        }

        /// <summary>
        /// テンポSMFヘッダーチャンクの読み込み
        /// </summary>
        /// <remarks>
        /// テンポSMFファイルであることを示す識別子「tSmf」と共通の情報１(00000000 0000000P)の2バイトを読み込みます。
        /// </remarks>
        /// <returns>
        /// false : 異常（見つからない場合でも何も処理を行いません）
        /// true : 正常
        /// </returns>
        private bool ReadTempSmfHeaderChunk()
        {
            // Returns true only after all four letters match and the two bytes that follow have
            // been read.
            bool bRet = false;

            try
            {
                // Each letter is checked in either case, so "tSmf" and "TSMF" are both accepted. A
                // stream with fewer than four characters makes the indexing throw, which is
                // handled like a mismatch.
                char[] cHeaderType = m_BinaryReader.ReadChars(4);
                if (cHeaderType[0] != 't' && cHeaderType[0] != 'T')
                {
                    throw new UserExceptionClassLibrary.UserException(-1);
                }
                if (cHeaderType[1] != 's' && cHeaderType[1] != 'S')
                {
                    throw new UserExceptionClassLibrary.UserException(-3);
                }
                if (cHeaderType[2] != 'm' && cHeaderType[2] != 'M')
                {
                    throw new UserExceptionClassLibrary.UserException(-2);
                }
                if (cHeaderType[3] != 'f' && cHeaderType[3] != 'F')
                {
                    throw new UserExceptionClassLibrary.UserException(-3);
                }
                // These two bytes are consumed and discarded, leaving the stream at the next
                // chunk.
                byte[] arrayNonCommonInfo = m_BinaryReader.ReadBytes(2);

                bRet = true;
            }
            catch (Exception)
            {
                // Rewinding to 0 undoes the bytes read while probing, so a file without the prefix
                // is parsed from its first byte.
                m_BinaryReader.BaseStream.Position = 0;
            }

            return bRet;
        }

        /// <summary>
        /// トラックチャンクの読み込み
        /// </summary>
        /// <param name="nTrackNo">トラックの番号</param>
        /// <returns>
        /// -1 : 異常
        /// 1 : 正常
        /// </returns>
        protected int ReadTrack(int nTrackNo)
        {
            int nRet = 1;

            try
            {
                uint dwTrackLength;
                // ReadTrackChunk supplies the chunk's declared byte length, which bounds the event
                // loop below.
                if (ReadTrackChunk(out dwTrackLength) < 0)
                {
                    throw new UserExceptionClassLibrary.UserException(-1);
                }

                // The track number is entered in the name list before any event is read; a later
                // 0x03 meta event adds the name through the two-argument Add.
                m_TrackNameList.Add(nTrackNo);

                uint dwReadBytesOfTrack = 0;
                // uTick is the absolute tick within this track, built by summing deltas, so deltas
                // 0, 96, 0 put messages at ticks 0, 96, 96. nOrder numbers the messages this track
                // stores, in file order, for the comparer's final tie-break.
                ulong uTick = 0;
                int nOrder = 0;

                while (dwReadBytesOfTrack < dwTrackLength)
                {
                    uint dwDeltaTime;
                    uint dwReadBytesOfDataLength;
                    if (ReadVariableLengthData(out dwDeltaTime, out dwReadBytesOfDataLength) < 0)
                    {
                        throw new UserExceptionClassLibrary.UserException(-2);
                    }
                    // Byte counts are checked after the delta and again after the message, so an
                    // event that runs past the declared length makes the track return -1. For
                    // example, with a length of 4, a one-byte delta plus note-on 90 3C 40 reach
                    // exactly 4 and end the loop.
                    dwReadBytesOfTrack += dwReadBytesOfDataLength;
                    if (dwReadBytesOfTrack > dwTrackLength)
                    {
                        throw new UserExceptionClassLibrary.UserException(-3);
                    }
                    uTick += dwDeltaTime;

                    uint dwReadBytesOfMidiMessage;
                    if (ReadMidiMessage(nTrackNo, uTick, out dwReadBytesOfMidiMessage, ref nOrder) < 0)
                    {
                        throw new UserExceptionClassLibrary.UserException(-4);
                    }
                    dwReadBytesOfTrack += dwReadBytesOfMidiMessage;
                    if (dwReadBytesOfTrack > dwTrackLength)
                    {
                        throw new UserExceptionClassLibrary.UserException(-5);
                    }
                }
            }
            catch (Exception)
            {
                nRet = -1;
            }

            return nRet;
        }

        /// <summary>
        /// MIDIイベントの読み込み
        /// </summary>
        /// <param name="nTrackNo">(I/ )トラック番号</param>
        /// <param name="uTick">(I/ )MIDIメッセージの位置（0から始まる絶対位置）</param>
        /// <param name="dwReadBytesOfMidiMessage">(/O)処理したデータのバイト数</param>
        /// <param name="nOrder">(I/O)処理順</param>
        /// <returns>
        /// -1 : 異常
        ///  1 : 正常
        /// </returns>
        protected int ReadMidiMessage(int nTrackNo, ulong uTick, out uint dwReadBytesOfMidiMessage, ref int nOrder)
        {
            int nRet = 1;

            dwReadBytesOfMidiMessage = 0;

            try
            {
                if (m_BinaryReader == null)
                {
                    throw new UserExceptionClassLibrary.UserException(-1);
                }

                //ステータスの読み込み
                byte bStatus = m_BinaryReader.ReadByte();
                dwReadBytesOfMidiMessage++;

                //ランニングステータス・チェック
                if ((bStatus & 0x80) != 0x80)
                {
                    // A byte with bit 7 clear is data, not a status. The previous status is
                    // reused, the stream steps back one byte so the data readers get that byte,
                    // and the count drops back to 0. For 90 3C 40 followed by 3C 00, the second
                    // message reuses 0x90.
                    bStatus = m_bRunningStatus;

                    m_BinaryReader.BaseStream.Position--;
                    dwReadBytesOfMidiMessage--;
                }
                // Every status read here, including 0xFF, 0xF0 and 0xF7, becomes the running
                // status for the next message.
                m_bRunningStatus = bStatus;

                switch (bStatus)
                {
                    case 0xF0:
                    case 0xF7:
                        { //システムエクスクルーシブイベント
                            uint dwReadBytes;
                            if (ReadSysExEvent(nTrackNo, uTick, out dwReadBytes, ref nOrder) < 0)
                            {
                                throw new UserExceptionClassLibrary.UserException(-3);
                            }
                            dwReadBytesOfMidiMessage += dwReadBytes;
                        }
                        break;
                    case 0xFF:
                        { //メタイベント
                            uint dwReadBytes;
                            if (ReadMetaEvent(nTrackNo, uTick, out dwReadBytes, ref nOrder) < 0)
                            {
                                throw new UserExceptionClassLibrary.UserException(-2);
                            }
                            dwReadBytesOfMidiMessage += dwReadBytes;
                        }
                        break;
                    default:
                        { //MIDIチャンネルメッセージ／MIDIシステムメッセージ
                            uint dwReadBytes;
                            // The channel reader returns 0 for a high nibble it does not handle,
                            // such as the 0xF0 system statuses, and only then is the system reader
                            // tried. The byte count comes from whichever call succeeded.
                            if (ReadMidiChannelMessage(nTrackNo, uTick, bStatus, out dwReadBytes, ref nOrder) > 0
                                || ReadMidiSystemMessage(nTrackNo, uTick, bStatus, out dwReadBytes, ref nOrder) > 0)
                            {
                                dwReadBytesOfMidiMessage += dwReadBytes;
                            }
                            else
                            {
                                throw new UserExceptionClassLibrary.UserException(-4);
                            }
                        }
                        break;

                }
            }
            catch (Exception)
            {
                // On any failure, Close is called here before -1 reaches ReadTrack and Open.
                Close();
                nRet = -1;
            }

            return nRet;
        }

        /// <summary>
        /// メタイベントの読み込み
        /// </summary>
        /// <param name="nTrackNo">(I/ )トラック番号</param>
        /// <param name="uTick">(I/ )MIDIメッセージの位置（0から始まる絶対位置）</param>
        /// <param name="dwReadBytesOfMetaEvent">(/O)処理したデータのバイト数</param>
        /// <param name="nOrder">(I/O)処理順</param>
        /// <returns>
        /// -1 : 異常
        /// 1 : 正常
        /// </returns>
        protected int ReadMetaEvent(int nTrackNo, ulong uTick, out uint dwReadBytesOfMetaEvent, ref int nOrder)
        {
            int nRet = 1;

            dwReadBytesOfMetaEvent = 0;

            try
            {
                //イベント・タイプの読み込み
                byte bEventType = m_BinaryReader.ReadByte();
                // A meta event is laid out as a type byte, a variable-length data length, and then
                // that many data bytes; each part is added to the count that ReadTrack checks
                // against the chunk length.
                dwReadBytesOfMetaEvent++;

                //データ長の読み込み
                uint dwDataLength;
                uint dwReadBytesOfDataLengthField;
                if (ReadVariableLengthData(out dwDataLength, out dwReadBytesOfDataLengthField) < 0)
                {
                    throw new UserExceptionClassLibrary.UserException(-1);
                }
                dwReadBytesOfMetaEvent += dwReadBytesOfDataLengthField;

                //データの読み込み
                byte[] bData = m_BinaryReader.ReadBytes((int)dwDataLength);
                dwReadBytesOfMetaEvent += dwDataLength;

                // Only track name (0x03), end of track (0x2F) and set tempo (0x51) produce
                // anything. Other meta types are read and dropped, and nOrder advances only when a
                // message is stored.
                switch (bEventType)
                {
                    case 0x03:
                        {
                            // The name bytes are decoded as ASCII, so any byte above 0x7F shows up
                            // as '?'.
                            m_TrackNameList.Add(nTrackNo, System.Text.Encoding.ASCII.GetString(bData));
                        }
                        break;

                    case 0x2F:
                        {
                            m_MidiMessageList.Add(new EndOfTrackMessageCustomize(nTrackNo, uTick, nOrder++));
                        }
                        break;

                    case 0x51:
                        {
                            m_MidiMessageList.Add(new SetTempoMessageCustomize(nTrackNo, uTick, bData, nOrder++));
                        }
                        break;
                }
            }
            catch (Exception)
            {
                Close();
                nRet = -1;
            }

            return nRet;
        }

        /// <summary>
        /// MIDIチャンネルメッセージの読み込み
        /// </summary>
        /// <param name="nTrackNo">(I/ )トラック番号</param>
        /// <param name="uTick">(I/ )MIDIメッセージの位置（0から始まる絶対位置）</param>
        /// <param name="bStatus">(I/ )ステータス</param>
        /// <param name="dwReadBytesOfMidiChannelMessage">(/O)処理したデータのバイト数</param>
        /// <param name="nOrder">(I/O)処理順</param>
        /// <returns>
        /// -1 : 異常
        ///  0 : 未処理
        ///  1 : 正常
        /// </returns>
        protected int ReadMidiChannelMessage(int nTrackNo, ulong uTick, byte bStatus, out uint dwReadBytesOfMidiChannelMessage, ref int nOrder)
        {
            int nRet = 1;

            dwReadBytesOfMidiChannelMessage = 0;

            try
            {
                if (m_BinaryReader == null)
                {
                    throw new UserExceptionClassLibrary.UserException(-1);
                }

                //MIDIチャンネル番号の読み込み＆マスクをして、
                //ステータス部分だけにする
                int nStatusExceptMidiChannelNo = bStatus & 0xF0;

                // Masking off the low nibble, which holds the channel, selects the message kind;
                // 0x93 becomes 0x90.
                switch (nStatusExceptMidiChannelNo)
                {
                    case 0x80: // "ノート・オン/オフ"メッセージにおける"ノート・オフ"
                        {
                            // ReadBytes(2) hands the note number and velocity to the message. The
                            // count excludes the status byte, which ReadMidiMessage counts.
                            m_MidiMessageList.Add(new NoteOffMessageCustomize(nTrackNo, uTick, bStatus, m_BinaryReader.ReadBytes(2), nOrder++));
                            dwReadBytesOfMidiChannelMessage = 2;
                        }
                        break;
                    case 0x90: //"ノート・オン/オフ"メッセージにおける"ノート・オン"
                        {
                            m_MidiMessageList.Add(new NoteOnMessageCustomize(nTrackNo, uTick, bStatus, m_BinaryReader.ReadBytes(2), nOrder++));
                            dwReadBytesOfMidiChannelMessage = 2;
                        }
                        break;
                    case 0xA0:
                    case 0xE0:
                        {
                            // Polyphonic key pressure (0xA0) and pitch bend (0xE0) each carry two
                            // data bytes, which are skipped so the stream stays aligned.
                            m_BinaryReader.ReadBytes(2);
                            dwReadBytesOfMidiChannelMessage = 2;
                        }
                        break;
                    case 0xB0: //コントロールチェンジメッセージ
                        {
                            m_MidiMessageList.Add(new ControlChangeMessageCustomize(nTrackNo, uTick, bStatus, m_BinaryReader.ReadBytes(2), nOrder++));
                            dwReadBytesOfMidiChannelMessage = 2;
                        }
                        break;
                    case 0xC0:
                        {
                            m_MidiMessageList.Add(new ToneChangeMessageCustomize(nTrackNo, uTick, bStatus, m_BinaryReader.ReadByte(), nOrder++));
                            dwReadBytesOfMidiChannelMessage = 1;
                        }
                        break;
                    case 0xD0:
                        {
                            // Channel pressure (0xD0) has one data byte, which is read and
                            // discarded.
                            m_BinaryReader.ReadByte();
                            dwReadBytesOfMidiChannelMessage = 1;
                        }
                        break;

                    default:
                        {
                            // Returning 0 (not handled) rather than -1 lets ReadMidiMessage fall
                            // back to ReadMidiSystemMessage. A running status that is still 0 at a
                            // track start also lands here.
                            nRet = 0;
                        }
                        break;
                }
            }
            catch (Exception)
            {
                Close();
                nRet = -1;
            }

            return nRet;
        }
    }
}

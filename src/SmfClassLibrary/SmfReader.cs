/*
 * Parses a Standard MIDI File into an in-memory list of message objects ordered by the comparer,
 * plus per-track names. Open resets state through Close and opens the file read-only. It then
 * calls ReadHeaderChunk once and ReadTrack once per declared track. Each track walk alternates
 * ReadVariableLengthData for the delta time with ReadMidiMessage, which dispatches to the meta,
 * SysEx, channel or system reader. These readers share m_BinaryReader, the two lists, the running
 * status byte and an order counter passed by ref. Each returns 1 on success and -1 on failure, and
 * most of them close the reader on failure, so one error ends the whole Open.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;

using UserExceptionClassLibrary;


namespace SmfClassLibrary
{
	/// <summary>
	/// 標準MIDIファイル(SMF)読込クラス
	/// </summary>
	public class SmfReader
	{
		//
		// HeaderChunk/TrackChunkサイズ
		//
		private const int HeaderChunkSize = 14;
		/// <summary>
		/// HeaderChunkSize is 14 bytes: the 'MThd' tag, a 4-byte length and six bytes for format,
		/// track count and time base. A track chunk header is the 'MTrk' tag plus a 4-byte length,
		/// which gives 8.
		/// </summary>
		private const int TrackChunkSize = 8;

		/// <summary>
		/// Opened by Open and released by Close. Every reader method returns -1 when m_BinaryReader
		/// is null.
		/// </summary>
		protected FileStream m_FileStream;
		protected BinaryReader m_BinaryReader;

		/// <summary>
		/// Add(nTrackNo) is called for each track as ReadTrack starts it, and Add(nTrackNo, name)
		/// is called for any 03 meta event in that track.
		/// </summary>
		protected TrackNameList m_TrackNameList;
		/// <summary>
		/// Collects the stored messages of all tracks. Open sorts this list and fills in DeltaTime,
		/// and TotalTick reads its last element.
		/// </summary>
		protected List<MidiMessage> m_MidiMessageList;
		
		//
		// HeaderChunk情報
		//
		protected int m_nFormat;		// フォーマット種別
		/// <summary>
		/// m_nTrackCount sets how many times Open calls ReadTrack. All three header fields are -1
		/// after Close.
		/// </summary>
		protected int m_nTrackCount;	// トラック数
		protected int m_nTimeBase;		// 時間単位

		/// <summary>
		/// The last status byte seen, reused when a message begins with a data byte (high bit
		/// clear).
		/// </summary>
		protected byte m_bRunningStatus;


		/// <summary>
		/// デフォルトコンストラクタ
		/// </summary>
		public SmfReader()
		{
			// Close here puts the fields into their reset state: null handles and lists, and -1
			// header values.
			Close();
		}


		/// <summary>
		/// SMF読込
		/// </summary>
		/// <param name="strSmfName">SMFファイル名</param>
		/// <returns>結果</returns>
		public int Open(string strSmfName)
		{
			// Returns 1 or -1. The UserException codes thrown below are all caught here, so the
			// caller only ever sees -1.
			int nResult = 1;

			try
			{
				// Releases any previously opened file, so one instance can be reused for another
				// file.
				Close();

				// FileShare.ReadWrite lets other handles open the same file for reading or writing
				// while this stream holds it.
				m_FileStream = File.Open(strSmfName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
				m_BinaryReader = new BinaryReader(m_FileStream);

				m_TrackNameList = new TrackNameList();

				m_MidiMessageList = new List<MidiMessage>();

				m_bRunningStatus = 0x00;

				if (ReadHeaderChunk() < 0)
				{
					throw new UserException(-1);
				}

				// Tracks are read back to back. A successful ReadTrack consumes exactly its chunk
				// length, so the next call starts at the following 'MTrk' tag.
				for (int i = 0; i < m_nTrackCount; i++)
				{
					if (ReadTrack(i) < 0)
					{
						throw new UserException(-2);
					}
				}

				//
				// ソートする
				//
				m_MidiMessageList.Sort(new Comparison<MidiMessage>(new MidiMessageComparer().Compare));

				//
				// DeltaTimeを求める
				//
				for (int i = 1; i < m_MidiMessageList.Count; i++)
				{
					// After the sort, each message's DeltaTime is its tick minus the previous
					// message's tick across all tracks. For ticks 0, 0 and 480, the second and
					// third messages get 0 and 480. The first message keeps the DeltaTime it was
					// built with.
					m_MidiMessageList[i].DeltaTime
										= (uint)(m_MidiMessageList[i].Tick - m_MidiMessageList[i - 1].Tick);
				}

			}
			catch (Exception)
			{
				nResult = -1;
			}

			return nResult;
		}


		/// <summary>
		/// ヘッダーチャンク読込
		/// </summary>
		/// <returns></returns>
		protected int ReadHeaderChunk()
		{
			int nResult = 1;

			try
			{
				if (m_BinaryReader == null)
				{
					throw new UserException(-1);
				}

				// Each tag letter is checked on its own and throws a distinct code, but every code
				// ends as -1.
				char[] cMThd = m_BinaryReader.ReadChars(4);
				if (cMThd[0] != 'M')
				{
					throw new UserException(-2);
				}
				if (cMThd[1] != 'T')
				{
					throw new UserException(-3);
				}
				if (cMThd[2] != 'h')
				{
					throw new UserException(-4);
				}
				if (cMThd[3] != 'd')
				{
					throw new UserException(-5);
				}

				// (データ長)=6
				byte[] bData = m_BinaryReader.ReadBytes(4);
				// The length is big-endian: bytes 00 00 00 06 assemble to 6, the only header
				// length accepted.
				uint dwChunkDataLength = (uint)(bData[0] << 24 & 0xff000000);
				dwChunkDataLength |= (uint)(bData[1] << 16 & 0x00ff0000);
				dwChunkDataLength |= (uint)(bData[2] << 8 & 0x0000ff00);
				dwChunkDataLength |= (uint)(bData[3] & 0x000000ff);
				if (dwChunkDataLength != 0x00000006)
				{
					throw new UserException(-6);
				}

				// フォーマット
				bData = m_BinaryReader.ReadBytes(2);
				// Each field is a two-byte big-endian value. For example, time base bytes 01 E0
				// give 0x01E0 = 480.
				m_nFormat = (bData[0] << 8 & 0x0000ff00) | (bData[1] & 0x000000ff);

				// トラック数
				bData = m_BinaryReader.ReadBytes(2);
				m_nTrackCount = (bData[0] << 8 & 0x0000ff00) | (bData[1] & 0x000000ff);

				// 時間単位
				bData = m_BinaryReader.ReadBytes(2);
				m_nTimeBase = (bData[0] << 8 & 0x0000ff00) | (bData[1] & 0x000000ff);

			}
			catch (Exception)
			{
				// On failure the file is closed and both lists are nulled, so Open's later steps
				// cannot continue with this reader.
				Close();
				nResult = -1;
			}
			
			return nResult;
		}


		/// <summary>
		/// トラック読込
		/// </summary>
		/// <param name="nTrackNo">トラック№</param>
		/// <returns></returns>
		protected int  ReadTrack(int nTrackNo)
		{
			int nResult = 1;

			try
			{
				uint dwDataLength;
				// ReadTrackChunk reads the 'MTrk' tag and the chunk's data length, and the loop
				// below must consume exactly that many bytes.
				if (ReadTrackChunk(out dwDataLength) < 0)
				{
					throw new UserException(-1);
				}

				// Called before any event is read, so it runs for every track whether or not a
				// name event follows.
				m_TrackNameList.Add(nTrackNo);

				// dwReadBytes counts the bytes consumed inside the chunk. qwTick is the absolute
				// tick within this track and restarts at 0 for each track. nOrder numbers this
				// track's stored messages in file order.
				uint dwReadBytes = 0;
				ulong qwTick = 0;
				int nOrder = 0;
				while (dwReadBytes < dwDataLength)
				{
					//
					// DeltaTicktTime読込
					//
					uint dwDeltaTickTime, dwReadBytesOfDeltaTickTime;
					if (ReadVariableLengthData(out dwDeltaTickTime, out dwReadBytesOfDeltaTickTime) < 0)
					{
						throw new UserException(-2);
					}

					dwReadBytes += dwReadBytesOfDeltaTickTime;
					// The total is checked after each step, so a delta time or message that runs
					// past the chunk length fails the track.
					if (dwReadBytes > dwDataLength)
					{
						throw new UserException(-3);
					}
					// Delta times accumulate: deltas of 0, 96 and 96 give ticks 0, 96 and 192.
					qwTick += dwDeltaTickTime;

					//
					// MidiEvent読込
					//
					if (ReadMidiMessage(nTrackNo, qwTick, out dwReadBytesOfDeltaTickTime, ref nOrder) < 0)
					{
						throw new UserException(-4);
					}

					// The same variable now holds the byte count of the message just read, status
					// byte included.
					dwReadBytes += dwReadBytesOfDeltaTickTime;
					if (dwReadBytes > dwDataLength)
					{
						throw new UserException(-5);
					}
				}
			}
			catch (Exception)
			{
				nResult = -1;
			}
			
			return nResult;
		}


		/// <summary>
		/// トラックチャンク読込
		/// </summary>
		/// <param name="dwDataLength">データ長</param>
		/// <returns>結果</returns>
		protected int ReadTrackChunk(out uint dwDataLength)
		{
			int nResult = 1;

			dwDataLength = 0;

			try
			{
				if (m_BinaryReader == null)
				{
					throw new UserException(-1);
				}

				char[] cMTrk = m_BinaryReader.ReadChars(4);
				if (cMTrk[0] != 'M')
				{
					throw new UserException(-2);
				}
				if (cMTrk[1] != 'T')
				{
					throw new UserException(-3);
				}
				if (cMTrk[2] != 'r')
				{
					throw new UserException(-4);
				}
				if (cMTrk[3] != 'k')
				{
					throw new UserException(-5);
				}

				// Big-endian 32-bit length: for example, 00 00 01 00 gives 256. It is passed back
				// through dwDataLength.
				byte[] bData = m_BinaryReader.ReadBytes(4);
				uint dwChunkDataLength = (uint)(bData[0] << 24 & 0xff000000);
				dwChunkDataLength |= (uint)(bData[1] << 16 & 0x00ff0000);
				dwChunkDataLength |= (uint)(bData[2] << 8 & 0x0000ff00);
				dwChunkDataLength |= (uint)(bData[3] & 0x000000ff);
				dwDataLength = dwChunkDataLength;
			}
			catch (Exception)
			{
				Close();
				nResult = -1;
			}
			
			return nResult;
		}


		/// <summary>
		/// MIDIメッセージ読込
		/// </summary>
		/// <param name="nTrackNo"></param>
		/// <param name="uTick"></param>
		/// <param name="dwReadBytesOfMidiMessage"></param>
		/// <param name="nOrder"></param>
		/// <returns></returns>
		protected int ReadMidiMessage(int nTrackNo, ulong uTick,
										out uint dwReadBytesOfMidiMessage, ref int nOrder)
		{
			int nResult = 1;

			dwReadBytesOfMidiMessage = 0;

			try
			{
				if (m_BinaryReader == null)
				{
					throw new UserException(-1);
				}

				// The status byte is counted here, so the caller's total includes it.
				byte bStatus = m_BinaryReader.ReadByte();
				dwReadBytesOfMidiMessage++;
				// Running status: a byte with the high bit clear is data for a message whose
				// status was omitted. The previous status is reused, the stream steps back one
				// byte so the sub-reader reads that byte as data, and the count is taken back.
				// After 90 3C 64, the bytes 3E 64 are read as a second note-on with status 0x90.
				if ((bStatus & 0x80) != 0x80)
				{
					//
					// ランニング へ対応
					//
					bStatus = m_bRunningStatus;
					m_BinaryReader.BaseStream.Position--;
					dwReadBytesOfMidiMessage--;
				}

				// Updated for every message, meta and SysEx statuses included.
				m_bRunningStatus = bStatus;
				
				uint dwReadBytes;
				// F0 and F7 go to the SysEx reader and FF to the meta reader. Anything else goes
				// first to the channel reader.
				switch (bStatus)
				{
					case 0xf0:
					case 0xf7:
						//
						// SysEx Event
						//
						if (ReadSysExEvent(nTrackNo, uTick,
											out dwReadBytes, ref nOrder) < 0)
						{
							throw new UserException(-3);
						}
						dwReadBytesOfMidiMessage += dwReadBytes;
						break;
						
					case 0xff:
						//
						// Meta Event
						//
						if (ReadMetaEvent(nTrackNo, uTick,
											out dwReadBytes, ref nOrder) < 0)
						{
							throw new UserException(-2);
						}
						dwReadBytesOfMidiMessage += dwReadBytes;
						break;

					default:
						// The || short-circuits, so the system reader runs only when the channel
						// reader does not return a positive result. The channel reader returns 0
						// for statuses in the F0 range. A status neither reader recognises, or a
						// failure in either one, becomes -4.
						if ((ReadMidiChannelMessage(nTrackNo, uTick,
													bStatus, out dwReadBytes, ref nOrder) > 0)
							|| (ReadMidiSystemMessage(nTrackNo, uTick,
													bStatus, out dwReadBytes, ref nOrder)
								> 0))
						{
							dwReadBytesOfMidiMessage += dwReadBytes;
						}
						else
						{
							throw new UserException(-4);
						}
						break;
				}
			}
			catch (Exception)
			{
				Close();
				nResult = -1;
			}
			
			return nResult;
		}

		/// <summary>
		/// 可変長データ読込
		/// </summary>
		protected int ReadVariableLengthData(out uint dwVariableLengthData,
												out uint dwReadBytesOfVariableLengthData)
		{
			int nResult = 1;

			dwVariableLengthData = 0;
			dwReadBytesOfVariableLengthData = 0;

			try
			{
				if (m_BinaryReader == null)
				{
					throw new UserException(-1);
				}

				// Holds the last four bytes read, newest in element 0. Each new byte shifts the
				// older ones up.
				uint[] dwReadByte = new uint[4];

				byte bByte;
				// A byte with the high bit set continues the number, and the first byte with it
				// clear ends it. Reading 0x81 and then 0x48 stops after two bytes.
				do
				{
					bByte = m_BinaryReader.ReadByte();
					dwReadBytesOfVariableLengthData++;
					dwReadByte[3] = dwReadByte[2];
					dwReadByte[2] = dwReadByte[1];
					dwReadByte[1] = dwReadByte[0];
					dwReadByte[0] = (uint)bByte;

				} while ((bByte & 0x80) == 0x80);

				// Each byte contributes seven bits, the oldest highest. For 0x81 0x48 the result
				// is (0x01 << 7) | 0x48 = 200. Only the last four bytes read contribute, so the
				// value is at most 0x0FFFFFFF.
				dwReadByte[3] = ((dwReadByte[3] & 0x0000007f) << 21) & 0x0fe00000;
				dwReadByte[2] = ((dwReadByte[2] & 0x0000007f) << 14) & 0x001fc000;
				dwReadByte[1] = ((dwReadByte[1] & 0x0000007f) << 7)& 0x00003f80;
				dwReadByte[0] = (dwReadByte[0] & 0x0000007f) & 0x0000007f;

				dwVariableLengthData = dwReadByte[3] | dwReadByte[2] | dwReadByte[1] | dwReadByte[0];
			}
			catch (Exception)
			{
				Close();
				nResult = -1;
			}
			
			return nResult;
		}


		/// <summary>
		/// メタイベント読込
		/// </summary>
		/// <param name="nTrackNo"></param>
		/// <param name="uTick"></param>
		/// <param name="dwReadBytesOfMetaEvent"></param>
		/// <param name="nOrder"></param>
		/// <returns></returns>
		protected int ReadMetaEvent(int nTrackNo, ulong uTick,
									out uint dwReadBytesOfMetaEvent, ref int nOrder)
		{
			int nResult = 1;

			dwReadBytesOfMetaEvent = 0;

			try
			{
				// After the FF status, a meta event holds a type byte, a variable-length data
				// length, and then that many data bytes.
				byte bMetaType = m_BinaryReader.ReadByte();

				dwReadBytesOfMetaEvent++;

				uint dwTextLength, dwReadBytesOfDataLengthField;
				if (ReadVariableLengthData(out dwTextLength, out dwReadBytesOfDataLengthField) < 0)
				{
					throw new UserException(-1);
				}
				dwReadBytesOfMetaEvent += dwReadBytesOfDataLengthField;

				// The data is consumed for every type, including ones not kept, so the stream
				// stays aligned with the next delta time.
				byte[] bValue = m_BinaryReader.ReadBytes((int)dwTextLength);
				dwReadBytesOfMetaEvent += dwTextLength;
				// Only track name (03), end of track (2F) and set tempo (51) are kept, and other
				// meta types are skipped.
				switch (bMetaType)
				{
					case 0x03:
						//
						// 03 Sequence/Track Name
						//
						m_TrackNameList.Add(nTrackNo, Encoding.ASCII.GetString(bValue));
						break;

					case 0x2f:
						//
						// 2f End of Track
						//
						m_MidiMessageList.Add(new EndOfTrackMessage(nTrackNo, uTick, nOrder++));
						break;

					case 0x51:
						//
						// 51 Set Tempo
						//
						m_MidiMessageList.Add(new SetTempoMessage(nTrackNo, uTick, bValue, nOrder++));
						break;

					default:
						break;
				}
			}
			catch (Exception)
			{
				Close();
				nResult = -1;
			}
			
			return nResult;
		}


		/// <summary>
		/// SysExイベント読込
		/// </summary>
		/// <param name="nTrackNo"></param>
		/// <param name="uTick"></param>
		/// <param name="dwReadBytesOfSysExEvent"></param>
		/// <param name="nOrder"></param>
		/// <returns></returns>
		protected int ReadSysExEvent(int nTrackNo, ulong uTick,
										out uint dwReadBytesOfSysExEvent, ref int nOrder)
		{
			int nResult = 1;

			dwReadBytesOfSysExEvent = 0;

			try
			{
				uint dwValueLength, dwReadBytesOfDataLengthField;
				if (ReadVariableLengthData(out dwValueLength,
											out dwReadBytesOfDataLengthField) < 0)
				{
					throw new UserException(-1);
				}
				dwReadBytesOfSysExEvent += dwReadBytesOfDataLengthField;
				
				// SysEx data is read and discarded. Only its byte count matters, so SysEx never
				// appears in MidiMessages.
				byte[] bValue = m_BinaryReader.ReadBytes((int)dwValueLength);
				dwReadBytesOfSysExEvent += dwValueLength;
			}
			catch (Exception)
			{
				Close();
				nResult = -1;
			}
			
			return nResult;
		}


		/// <summary>
		/// MIDIチャンネルメッセージ読込
		/// </summary>
		protected int ReadMidiChannelMessage(int nTrackNo, ulong uTick,
												byte bStatus,
												out uint dwReadBytesOfMidiChannelMessage, ref int nOrder)
		{
			int nResult = 1;

			dwReadBytesOfMidiChannelMessage = 0;

			try
			{
				if (m_BinaryReader == null)
				{
					throw new UserException(-1);
				}

				// The switch looks only at the high nibble, and the low nibble is the channel.
				// Counts set here cover data bytes only, because ReadMidiMessage already counted
				// the status.
				int nStatusExceptMidiChannelNo = bStatus & 0xf0;
				switch (nStatusExceptMidiChannelNo)
				{
					case 0x80:
						//
						// 8n NoteOff
						//
						m_MidiMessageList.Add(new NoteOffMessage(nTrackNo, uTick, bStatus,
																	m_BinaryReader.ReadBytes(2),
																	nOrder++));
						dwReadBytesOfMidiChannelMessage = 2;
						break;

					case 0x90:	// 9n NoteOn
						//
						// 9n NoteOn
						//
						m_MidiMessageList.Add(new NoteOnMessage(nTrackNo, uTick, bStatus,
																m_BinaryReader.ReadBytes(2),
																nOrder++));
						dwReadBytesOfMidiChannelMessage = 2;
						break;

					// Polyphonic key pressure, channel pressure and pitch bend are consumed but
					// not stored.
					case 0xa0:
						//
						// an PolyphonicKey Pressure
						//
						m_BinaryReader.ReadBytes(2);
						dwReadBytesOfMidiChannelMessage = 2;
						break;

					case 0xb0:
						//
						// bn ControlChange
						//
						m_MidiMessageList.Add(new ControlChangeMessage(nTrackNo, uTick, bStatus,
																	m_BinaryReader.ReadBytes(2),
																	nOrder++));
						dwReadBytesOfMidiChannelMessage = 2;
						break;

					case 0xc0:
						//
						// cn ToneChange
						//
						m_MidiMessageList.Add(new ToneChangeMessage(nTrackNo, uTick, bStatus,
																	m_BinaryReader.ReadByte(),
																	nOrder++));
						dwReadBytesOfMidiChannelMessage = 1;
						break;

					case 0xd0:
						//
						// dn Channel Pressure
						//
						m_BinaryReader.ReadByte();
						dwReadBytesOfMidiChannelMessage = 1;
						break;

					case 0xe0:
						//
						// en PitchBend
						//
						m_BinaryReader.ReadBytes(2);
						dwReadBytesOfMidiChannelMessage = 2;
						break;

					default:
						// Returning 0 rather than -1 makes ReadMidiMessage try the system-message
						// reader.
						nResult = 0;
						break;
				}
			}
			catch (Exception)
			{
				Close();
				nResult = -1;
			}
			
			return nResult;
		}


		/// <summary>
		/// MIDIシステムメッセージ読込
		/// </summary>
		protected int ReadMidiSystemMessage(int nTrackNo, ulong uTick,
											byte bStatus,
											out uint dwReadBytesOfMidiSystemMessage, ref int nOrder)
		{
			int nResult = 1;

			dwReadBytesOfMidiSystemMessage = 0;

			try
			{
				if (m_BinaryReader == null)
				{
					throw new UserException(-1);
				}

				// Each case consumes its fixed number of data bytes, and no message is stored for
				// any of them.
				switch (bStatus)
				{
					case 0xf1:
					case 0xf3:
						//
						// f1 MIDI Timing Code/Song Select
						//
						// f3 Song Select
						//
						m_BinaryReader.ReadByte();
						dwReadBytesOfMidiSystemMessage = 1;
						break;

					case 0xf2:
						//
						// f2 MIDI Song Position Pointer
						//
						m_BinaryReader.ReadBytes(2);
						dwReadBytesOfMidiSystemMessage = 2;
						break;

					// These statuses carry no data bytes.
					case 0xf6:
					case 0xf8:
					case 0xfa:
					case 0xfb:
					case 0xfc:
					case 0xfe:
						dwReadBytesOfMidiSystemMessage = 0;
						break;

					default:
						// 0 means unrecognised, and ReadMidiMessage turns it into a failure.
						nResult = 0;
						break;
				}
			}
			catch (Exception)
			{
				Close();
				nResult = -1;
			}
			
			return nResult;
		}


		/// <summary>
		/// 時間単位
		/// </summary>
		public int TimeBase
		{
			get
			{
				return m_nTimeBase;
			}
		}


		/// <summary>
		/// トラック数
		/// </summary>
		public int TrackCount
		{
			get
			{
				// Counts entries in the name list, not m_nTrackCount from the header. After Close
				// the list is null, so this and the other list-based members throw
				// NullReferenceException.
				return m_TrackNameList.Count;
			}
		}


		/// <summary>
		/// トラック名リストを返す
		/// </summary>
		public TrackName[] TrackNames
		{
			get
			{
				// ToArray returns a new array, so callers cannot add to or remove from the stored
				// list through it.
				return m_TrackNameList.ToArray();
			}
		}


		/// <summary>
		/// トラック名を返す
		/// </summary>
		/// <param name="nTrackNo"></param>
		/// <returns></returns>
		public string FindTrackName(int nTrackNo)
		{
			return m_TrackNameList.FindTrackName(nTrackNo);
		}


		/// <summary>
		/// トラック名を返す
		/// </summary>
		/// <param name="midiMessge"></param>
		/// <returns></returns>
		public string FindTrackName(MidiMessage midiMessge)
		{
			return m_TrackNameList.FindTrackName(midiMessge.TrackNo);
		}


		/// <summary>
		/// MIDIメッセージ数
		/// </summary>
		public int MidiMessageCount
		{
			get
			{
				return m_MidiMessageList.Count;
			}
		}


		/// <summary>
		/// MIDIメッセージリストを返す
		/// </summary>
		public MidiMessage[] MidiMessages
		{
			get
			{
				// Returns a new array in the order left by Open's sort.
				return m_MidiMessageList.ToArray();
			}
		}
		
		
		/// <summary>
		/// 総時間(Tick)の取得
		/// </summary>
		/// <returns></returns>
		public ulong TotalTick
		{
			// Reads the tick of the last element of the sorted list. With no messages the index is
			// -1 and the indexer throws ArgumentOutOfRangeException.
			get
			{
				//
				// ソートされているものとして、要素数から求める
				//
				return m_MidiMessageList[m_MidiMessageList.Count - 1].Tick;
			}
		}

		/// <summary>
		/// 終了処理
		/// </summary>
		public void Close()
		{
			// The reader is closed before the stream. Each handle is nulled, so calling Close
			// again does nothing further.
			if (m_BinaryReader != null)
			{
				m_BinaryReader.Close();
				m_BinaryReader = null;
			}

			if (m_FileStream != null)
			{
				m_FileStream.Close();
				m_FileStream.Dispose();
				m_FileStream = null;
			}

			if (m_TrackNameList != null)
			{
				m_TrackNameList.Clear();
				m_TrackNameList = null;
			}

			if (m_MidiMessageList != null)
			{
				m_MidiMessageList.Clear();
				m_MidiMessageList = null;
			}

			// -1 marks the header values as not read.
			m_nFormat = -1;
			m_nTrackCount = -1;
			m_nTimeBase = -1;
			m_bRunningStatus = 0x00;
		}
	}
}

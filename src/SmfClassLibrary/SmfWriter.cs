/*
 * Writes a Standard MIDI File in sequence through one BinaryWriter. The caller writes the header
 * with WriteHeaderChunk, then for each track calls a WriteTrackChunk overload, any number of event
 * writers, and finally a WriteEndOfTrackChunkEvent overload. WriteTrackChunk emits the 'MTrk' tag
 * with a zero length placeholder and resets m_nTrackDataLen. Each event writer adds its bytes to
 * that counter, and the end-of-track writer seeks back to patch the placeholder with the final
 * count. The write methods catch their own exceptions and return -1 on failure.
 */
using System;
using System.IO;
using System.Text;

using UserExceptionClassLibrary;

namespace SmfClassLibrary
{
	/// <summary>
	/// 標準MIDIファイル(SMF)出力クラス
	/// </summary>
	public class SmfWriter
	{
		protected FileStream m_FileStream;
		protected BinaryWriter m_BinaryWriter;

		/// <summary>
		/// Bytes written for the current track after its length field, and the value patched into
		/// that field. Bytes written directly through the BinaryWriter property are not counted.
		/// </summary>
		protected int m_nTrackDataLen;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="strSmfName"></param>
		public SmfWriter(string strSmfName)
		{
			// FileMode.Create replaces an existing file. Exceptions from File.Open are not caught
			// here and reach the caller.
			m_FileStream = File.Open(strSmfName, FileMode.Create);
			m_BinaryWriter = new BinaryWriter(m_FileStream);

			m_nTrackDataLen = 0;
		}


		/// <summary>
		/// ヘッダーチャンク出力
		/// </summary>
		/// <param name="wFormat">フォーマット種別</param>
		/// <param name="wNumOfTracks">トラック数</param>
		/// <param name="wTimeBase">時間単位</param>
		/// <returns>結果</returns>
		public int WriteHeaderChunk(UInt16 wFormat, UInt16 wNumOfTracks, UInt16 wTimeBase)
		{
			int nResult = 1;

			try
			{
				if (m_BinaryWriter == null)
				{
					throw new UserException(-1);
				}

				// Only formats 0 and 1 are accepted, which lets the format's high byte be written
				// as a constant 0.
				if (wFormat > 1)
				{
					throw new UserException(-2);
				}

				byte[] bMThd = { 0x4d, 0x54, 0x68, 0x64 };	// 'M'+'T'+'h'+'d'
				m_BinaryWriter.Write(bMThd);

				byte[] bLen = { 0x00, 0x00, 0x00, 0x06};
				m_BinaryWriter.Write(bLen);

				byte[] bFormat = { 0x00, (byte)wFormat };
				m_BinaryWriter.Write(bFormat);

				// Big-endian 16-bit values: 2 tracks become 00 02, and a time base of 480 becomes
				// 01 E0.
				byte[] bTrack = { (byte)(wNumOfTracks >> 8 & 0xff), (byte)(wNumOfTracks & 0xff) };
				m_BinaryWriter.Write(bTrack);

				byte[] bUnit = { (byte)(wTimeBase >> 8 & 0xff), (byte)(wTimeBase & 0xff) };
				m_BinaryWriter.Write(bUnit);
			}
			catch (Exception)
			{
				nResult = -1;
			}

			return nResult;
		}


		/// <summary>
		/// トラックチャンク出力
		/// </summary>
		/// <returns></returns>
		public int WriteTrackChunk()
		{
			int nResult = 1;

			try
			{
				if (m_BinaryWriter == null)
				{
					throw new UserException(-1);
				}

				byte[] bMTrk = {0x4d, 0x54, 0x72, 0x6b};	// 'M'+'T'+'r'+'k'
				m_BinaryWriter.Write(bMTrk);

				// Placeholder length, overwritten by WriteEndOfTrackChunkEvent once the track's
				// size is known.
				byte[] bLen = {0x00, 0x00, 0x00, 0x00};
				m_BinaryWriter.Write(bLen);

				// Resets the counter so only this track's bytes are counted.
				m_nTrackDataLen = 0;
			}
			catch (Exception)
			{
				nResult = -1;
			}
			
			return nResult;
		}


		/// <summary>
		/// トラックチャンク出力
		/// </summary>
		/// <param name="strTrackName">トラック名</param>
		/// <returns></returns>
		public int WriteTrackChunk(string strTrackName)
		{
			int nResult = 1;

			try
			{
				if (m_BinaryWriter == null)
				{
					throw new UserException(-1);
				}

				byte[] bMTrk = {0x4d, 0x54, 0x72, 0x6b};	// 'M'+'T'+'r'+'k'
				m_BinaryWriter.Write(bMTrk);

				byte[] bLen = {0x00, 0x00, 0x00, 0x00};
				m_BinaryWriter.Write(bLen);

				// (文字列長)
				// トラック名
				byte[] bVarTextLength;
				// The length is the string's char count. ASCII encoding gives one byte per char,
				// with chars outside ASCII becoming '?', so the length matches the bytes written.
				// A null name throws here and returns -1 after the tag and placeholder have
				// already been written.
				if (MakeVariableLengthData((uint)strTrackName.Length, out bVarTextLength) < 0)
				{
					throw new UserException(-2);
				}
				byte[] bTrackName = Encoding.ASCII.GetBytes(strTrackName);

				//
				// DeltaTimeの出力
				//

				//
				// Meta Event (Track Name)の出力
				//
				// メタイベント
				// (ステータス)=0xff,(イベント種別)=0x03
				byte[] bMetaEvent = { 0x00, 0xff, 0x03 };
				// The leading 00 is the event's delta time, so the name sits at tick 0. For
				// "Piano" the bytes are 00 FF 03 05 followed by the five name bytes.
				m_BinaryWriter.Write(bMetaEvent);

				m_BinaryWriter.Write(bVarTextLength);
				m_BinaryWriter.Write(bTrackName);

				// Assigned rather than added, because the name event is the first data in the
				// track: "Piano" gives 3 + 1 + 5 = 9.
				m_nTrackDataLen = bMetaEvent.Length + bVarTextLength.Length + bTrackName.Length;
			}
			catch (Exception)
			{
				nResult = -1;
			}
			
			return nResult;
		}


		/// <summary>
		/// 可変長データを生成
		/// </summary>
		/// <param name="dwVariableLengthData">可変長データ</param>
		/// <param name="bVariableLengthData">バイナリ列</param>
		/// <returns>バイナリ列データのバイト数</returns>
		protected int MakeVariableLengthData(uint dwVariableLengthData,
												out byte[] bVariableLengthData)
		{
			// Stays -1 unless one of the branches below succeeds.
			int nByte = -1;		// 戻り値としてもつ

			bVariableLengthData = null;

			try
			{
				// Each range adds one 7-bit group: up to 0x7F takes one byte, 0x3FFF two, 0x1FFFFF
				// three and 0x0FFFFFFF four. Every byte but the last has the high bit set. For
				// 200, 200 >> 7 = 1 gives 0x81, and 200 & 0x7F gives 0x48.
				if (dwVariableLengthData <= 0x7f)
				{
					bVariableLengthData = new byte[1];
					bVariableLengthData[0] = (byte)dwVariableLengthData;
					nByte = bVariableLengthData.Length;
				}
				else if (dwVariableLengthData <= 0x3fff)
				{
					bVariableLengthData = new byte[2];
					bVariableLengthData[0] = (byte)((byte)((dwVariableLengthData >> 7) & 0x7f) | 0x80);
					bVariableLengthData[1] = (byte)(dwVariableLengthData & 0x7f);
					nByte = bVariableLengthData.Length;
				}
				else if (dwVariableLengthData <= 0x1fffff)
				{
					bVariableLengthData = new byte[3];
					bVariableLengthData[0] = (byte)((byte)((dwVariableLengthData >> 14) & 0x7f) | 0x80);
					bVariableLengthData[1] = (byte)((byte)((dwVariableLengthData >> 7) & 0x7f) | 0x80);
					bVariableLengthData[2] = (byte)(dwVariableLengthData & 0x7f);
					nByte = bVariableLengthData.Length;
				}
				else if (dwVariableLengthData <= 0xfffffff)
				{
					bVariableLengthData = new byte[4];
					bVariableLengthData[0] = (byte)((byte)((dwVariableLengthData >> 21) & 0x7f) | 0x80);
					bVariableLengthData[1] = (byte)((byte)((dwVariableLengthData >> 14) & 0x7f) | 0x80);
					bVariableLengthData[2] = (byte)((byte)((dwVariableLengthData >> 7) & 0x7f) | 0x80);
					bVariableLengthData[3] = (byte)(dwVariableLengthData & 0x7f);
					nByte = bVariableLengthData.Length;
				}
				else
				{
					// Values above 0x0FFFFFFF would need more than four bytes. They return -1 and
					// leave the array null.
					throw new UserException(-1);
				}
			}
			catch (Exception)
			{
				nByte = -1;
			}

			return nByte;
		}


		/// <summary>
		/// 可変長データを出力
		/// </summary>
		/// <param name="dwVariableLengthData">可変長データ</param>
		/// <returns>バイナリ列データのバイト数</returns>
		protected int WriteVariableLengthData(uint dwVariableLengthData)
		{
			// Uses the same encoding as MakeVariableLengthData but writes to the stream directly,
			// and returns the number of bytes written.
			int nByte = -1;		// 戻り値としてもつ

			try
			{
				if (m_BinaryWriter == null)
				{
					throw new UserException(-1);
				}

				// Sized for the longest encoding, and only the first nByte bytes are written.
				byte[] bVariableLengthData = new byte[4];			// 4bytesで生成
				if (dwVariableLengthData <= 0x7f)
				{
					m_BinaryWriter.Write((byte)dwVariableLengthData);
					// The chained assignment sets the return value and adds it to the track length
					// in one step.
					m_nTrackDataLen += nByte = sizeof(byte);
				}
				else if (dwVariableLengthData <= 0x3fff)
				{
					bVariableLengthData[0] = (byte)((byte)((dwVariableLengthData >> 7) & 0x7f) | 0x80);
					bVariableLengthData[1] = (byte)(dwVariableLengthData & 0x7f);

					m_BinaryWriter.Write(bVariableLengthData, 0, 2);
					m_nTrackDataLen += nByte = 2 * sizeof(byte);
				}
				else if (dwVariableLengthData <= 0x1fffff)
				{
					bVariableLengthData[0] = (byte)((byte)((dwVariableLengthData >> 14) & 0x7f) | 0x80);
					bVariableLengthData[1] = (byte)((byte)((dwVariableLengthData >> 7) & 0x7f) | 0x80);
					bVariableLengthData[2] = (byte)(dwVariableLengthData & 0x7f);

					m_BinaryWriter.Write(bVariableLengthData, 0, 3);
					m_nTrackDataLen += nByte = 3 * sizeof(byte);
				}
				else if (dwVariableLengthData <= 0xfffffff)
				{
					bVariableLengthData[0] = (byte)((byte)((dwVariableLengthData >> 21) & 0x7f) | 0x80);
					bVariableLengthData[1] = (byte)((byte)((dwVariableLengthData >> 14) & 0x7f) | 0x80);
					bVariableLengthData[2] = (byte)((byte)((dwVariableLengthData >> 7) & 0x7f) | 0x80);
					bVariableLengthData[3] = (byte)(dwVariableLengthData & 0x7f);

					m_BinaryWriter.Write(bVariableLengthData, 0, 4);
					m_nTrackDataLen += nByte = 4 * sizeof(byte);
				}
				else
				{
					throw new UserException(-1);
				}
			}
			catch (Exception)
			{
				nByte = -1;
			}

			return nByte;
		}


		/// <summary>
		/// Delta times are variable-length numbers, so they are counted into m_nTrackDataLen like
		/// any other event byte.
		/// </summary>
		protected int WriteDeltaTime(uint dwDeltaTime)
		{
			return WriteVariableLengthData(dwDeltaTime);
		}


		/// <summary>
		/// チャンネルメッセージ出力
		/// </summary>
		/// <param name="dwDeltaTime">デルタタイム</param>
		/// <param name="bStatus">ステータス</param>
		/// <param name="bData">データ列</param>
		/// <returns>結果</returns>
		public int WriteChannelMsgEvent(uint dwDeltaTime, byte bStatus, byte[] bData)
		{
			int nResult = 1;

			try
			{
				if (m_BinaryWriter == null)
				{
					throw new UserException(-1);
				}

				if (WriteDeltaTime(dwDeltaTime) < 0)
				{
					throw new UserException(-2);
				}

				// Room for a status byte plus up to two data bytes.
				byte[] bWorkData = new byte[3];		// ワーク確保

				bWorkData[0] = bStatus;

				// Only high nibbles A0, B0 and E0 (two data bytes) or D0 (one) are accepted, and
				// bData must hold that many bytes. Any other status returns -1 after the delta
				// time has already been written and counted.
				switch (bStatus & 0xf0)
				{
					case 0xa0:	// an PolyphonicKey Pressure
					case 0xb0:	// bn ControlChange
					case 0xe0:	// en PitchBend
						bWorkData[1] = bData[0];
						bWorkData[2] = bData[1];
						m_BinaryWriter.Write(bWorkData, 0, 3);
						m_nTrackDataLen += 3;
						break;

					case 0xd0:	// dn Channel Pressure
						bWorkData[1] = bData[0];
						m_BinaryWriter.Write(bWorkData, 0, 2);
						m_nTrackDataLen += 2;
						break;

					default:
						throw new UserException(-3);
				}
			}
			catch (Exception)
			{
				nResult = -1;
			}

			return nResult;
		}


		/// <summary>
		/// トーンチェンジイベント出力
		/// </summary>
		/// <param name="dwDeltaTime">デルタタイム</param>
		/// <param name="bChannelNo">チャンネル番号</param>
		/// <param name="bToneNo">音色番号</param>
		/// <returns></returns>
		public int WriteToneChangeEvent(uint dwDeltaTime, byte bChannelNo, byte bToneNo)
		{
			int nResult = 1;

			try
			{
				if (m_BinaryWriter == null)
				{
					throw new UserException(-1);
				}

				if (WriteDeltaTime(dwDeltaTime) < 0)
				{
					throw new UserException(-2);
				}

				byte[] bWorkData = new byte[2];		// 音色番号を見込んでサイズは2バイト

				// The channel is ORed into the low nibble, so values above 15 also change the high
				// nibble. Channel 2 with tone 5 gives C2 05.
				bWorkData[0] = (byte)(0xc0 | bChannelNo);
				bWorkData[1] = bToneNo;
				m_BinaryWriter.Write(bWorkData);
				
				m_nTrackDataLen += bWorkData.Length;
			}
			catch (Exception)
			{
				nResult = -1;
			}
			
			return nResult;
		}

		/// <summary>
		/// コントロールチェンジイベント出力
		/// </summary>
		/// <param name="dwDeltaTime">デルタタイム</param>
		/// <param name="bChannelNo">チャンネル番号</param>
		/// <param name="bControlerNo">コントロール番号</param>
		/// <param name="bData">データ</param>
		/// <returns></returns>
		public int WriteControlChangeEvent(uint dwDeltaTime,
											byte bChannelNo, byte bControlerNo, byte bData)
		{
			int nResult = 1;

			try
			{
				if (m_BinaryWriter == null)
				{
					throw new UserException(-1);
				}

				if (WriteDeltaTime(dwDeltaTime) < 0)
				{
					throw new UserException(-2);
				}

				byte[] bWorkData = new byte[3];

				// Channel 0, controller 7 and value 100 give B0 07 64.
				bWorkData[0] = (byte)(0xb0 | bChannelNo);
				bWorkData[1] = bControlerNo;
				bWorkData[2] = bData;
				m_BinaryWriter.Write(bWorkData);
				
				m_nTrackDataLen += bWorkData.Length;
			}
			catch (Exception)
			{
				nResult = -1;
			}
			
			return nResult;
		}

		/// <summary>
		/// セットテンポイベント出力
		/// </summary>
		/// <param name="dwDeltaTime">デルタタイム</param>
		/// <param name="dwTempo">テンポ値</param>
		/// <returns></returns>
		public int WriteSetTempoEvent(uint dwDeltaTime, uint dwTempo)
		{
			int nResult = 1;

			try
			{
				if (m_BinaryWriter == null)
				{
					throw new UserException(-1);
				}

				if (WriteDeltaTime(dwDeltaTime) < 0)
				{
					throw new UserException(-2);
				}

				byte[] bWorkData = new byte[6];

				// FF 51 03 is the set-tempo meta header with a data length of 3. The tempo follows
				// as a 24-bit big-endian value, so 500000 (0x07A120) gives 07 A1 20, and bits
				// above 24 are dropped.
				bWorkData[0] = 0xff;
				bWorkData[1] = 0x51;
				bWorkData[2] = 0x03;
				bWorkData[3] = (byte)(dwTempo >> 16 & 0xff);
				bWorkData[4] = (byte)(dwTempo >> 8 & 0xff);
				bWorkData[5] = (byte)(dwTempo & 0xff);
				m_BinaryWriter.Write(bWorkData);

				m_nTrackDataLen += bWorkData.Length;
			}
			catch (Exception)
			{
				nResult = -1;
			}

			return nResult;
		}

		/// <summary>
		/// ノートイベント出力
		/// </summary>
		/// <param name="dwDeltaTime">デルタタイム</param>
		/// <param name="bNoteEvent">ノートイベント種別</param>
		/// <param name="bChannelNo">チャンネル番号</param>
		/// <param name="bNoteNo">ノート№</param>
		/// <param name="bVelocity">ベロシティ(10進数表記[001～127])</param>
		/// <returns></returns>
		public int WriteNoteEvent(uint dwDeltaTime,
									byte bNoteEvent, byte bChannelNo,
									byte bNoteNo, byte bVelocity)
		{
			int nResult = 1;

			try
			{
				if (m_BinaryWriter == null)
				{
					throw new UserException(-1);
				}

				if (WriteDeltaTime(dwDeltaTime) < 0)
				{
					throw new UserException(-2);
				}

				byte[] bWorkData = new byte[3];

				// bNoteEvent supplies the high nibble (0x90 on, 0x80 off) and bChannelNo the low
				// nibble, so note-on for channel 1 gives 0x91.
				bWorkData[0] = (byte)(bNoteEvent | bChannelNo);
				bWorkData[1] = bNoteNo;
				bWorkData[2] = bVelocity;
				m_BinaryWriter.Write(bWorkData);
				
				m_nTrackDataLen += bWorkData.Length;
			}
			catch (Exception)
			{
				nResult = -1;
			}
			
			return nResult;
		}

		/// <summary>
		/// ノートオンイベント出力
		/// </summary>
		/// <param name="dwDeltaTime">デルタタイム</param>
		/// <param name="bChannelNo">チャンネル番号</param>
		/// <param name="bNoteNo">ノート番号</param>
		/// <param name="bVelocity">ベロシティ</param>
		/// <returns></returns>
		public int WriteNoteOnEvent(uint dwDeltaTime,
										byte bChannelNo,
										byte bNoteNo, byte bVelocity)
		{
			return WriteNoteEvent(dwDeltaTime, 0x90, bChannelNo, bNoteNo, bVelocity);
		}


		/// <summary>
		/// ノートオフイベント出力
		/// </summary>
		/// <param name="dwDeltaTime">デルタタイム</param>
		/// <param name="bChannelNo">チャンネル番号</param>
		/// <param name="bNoteNo">ノート番号</param>
		/// <returns></returns>
		public int WriteNoteOffEvent(uint dwDeltaTime, byte bChannelNo, byte bNoteNo)
		{
			// Note-off is written with velocity 0.
			return WriteNoteEvent(dwDeltaTime, 0x80, bChannelNo, bNoteNo, 0x00);
		}

		/// <summary>
		/// エンドオブトラックチャンク出力
		/// </summary>
		/// <param name="dwDeltaTime">デルタタイム</param>
		/// <returns></returns>
		public int WriteEndOfTrackChunkEvent(uint dwDeltaTime)
		{
			int nResult = 1;

			try
			{
				if (m_BinaryWriter == null)
				{
					throw new UserException(-1);
				}

				if (WriteDeltaTime(dwDeltaTime) < 0)
				{
					throw new UserException(-2);
				}

				// FF 2F 00 is the end-of-track meta event with zero data length.
				byte[] bWorkData = {0xff, 0x2f, 0x00};
				m_BinaryWriter.Write(bWorkData);

				m_nTrackDataLen += bWorkData.Length;

				// The position is now the end of the track data. Stepping back over the counted
				// data plus the four length bytes lands on the placeholder just after 'MTrk'. A
				// "Piano" name (9), one note-on with delta 0 (4) and this event with delta 0 (4)
				// give 17, so the seek is -21.
				m_BinaryWriter.Seek(-(m_nTrackDataLen + 4), SeekOrigin.Current);

				byte[] bTrackData = new byte[4];
				// The track length is written big-endian, matching how SmfReader assembles it.
				bTrackData[0] = (byte)((m_nTrackDataLen >> 24) & 0x000000ff);
				bTrackData[1] = (byte)((m_nTrackDataLen >> 16) & 0x000000ff);
				bTrackData[2] = (byte)((m_nTrackDataLen >> 8) & 0x000000ff);
				bTrackData[3] = (byte)(m_nTrackDataLen & 0x000000ff);
				m_BinaryWriter.Write(bTrackData);

				// Returning to the end lets the next WriteTrackChunk append after this track.
				m_BinaryWriter.Seek(0, SeekOrigin.End);
			}
			catch (Exception)
			{
				nResult = -1;
			}
			
			return nResult;
		}

		/// <summary>
		/// エンドオブトラックチャンク出力
		/// </summary>
		public int WriteEndOfTrackChunkEvent()
		{
			int nResult = 1;

			try
			{
				if (m_BinaryWriter == null)
				{
					throw new UserException(-1);
				}
				
				// バイナリ列出力
				byte[] bWorkData = { 0x00, 0xff, 0x2f, 0x00 };
				// The first byte is a zero delta time, so this event adds 4 bytes rather than 3.
				m_BinaryWriter.Write(bWorkData);

				m_nTrackDataLen += bWorkData.Length;
				
				m_BinaryWriter.Seek(-(m_nTrackDataLen + 4), SeekOrigin.Current);

				// トラックデータ長属性
				byte[] bTrackData = new byte[4];
				bTrackData[0] = (byte)((m_nTrackDataLen >> 24) & 0x000000ff);
				bTrackData[1] = (byte)((m_nTrackDataLen >> 16) & 0x000000ff);
				bTrackData[2] = (byte)((m_nTrackDataLen >> 8) & 0x000000ff);
				bTrackData[3] = (byte)(m_nTrackDataLen & 0x000000ff);
				m_BinaryWriter.Write(bTrackData);

				// ファイルポインター最後に移動
				m_BinaryWriter.Seek(0, SeekOrigin.End);
			}
			catch (Exception)
			{
				nResult = -1;
			}
			
			return nResult;
		}

		public long SeekTrackBegin()
		{
			// Steps back over the current track's data and its 8-byte MTrk header to the tag, when
			// the position is at the end of that track's data. Returns the new position.
			return m_BinaryWriter.Seek(-m_nTrackDataLen - 8, SeekOrigin.Current);
		}

		
		/// <summary>
		/// BinaryWriter取得
		/// </summary>
		public BinaryWriter BinaryWriter
		{
			get
			{
				// Bytes written through this writer bypass m_nTrackDataLen, so a later length
				// patch will not include them.
				return m_BinaryWriter;
			}
		}


		/// <summary>
		/// 終了処理
		/// </summary>
		public void Close()
		{
			// Both handles are nulled, after which each Write method returns -1 at its null check.
			if (m_BinaryWriter != null)
			{
				m_BinaryWriter.Close();
				m_BinaryWriter = null;
			}

			if (m_FileStream != null)
			{
				m_FileStream.Close();
				m_FileStream.Dispose();
				m_FileStream = null;
			}
		}
	}
}

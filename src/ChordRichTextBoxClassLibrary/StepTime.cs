/*
 * Tracks timing state while notes are generated. StepTime keeps a running step-time total plus the
 * value set before it and the most recent increment. PlayingNoteList holds a fixed pool of 128
 * PlayingNote slots, where a note number below zero marks a free slot. Callers add sounding notes
 * and reduce every gate time by the ticks that have passed. They then read back the notes whose
 * gate reached zero or below, shortest gate first, and call ClearOffNotes to free those slots.
 * ReduceGateTime does not free them itself.
 */
using System;
using System.Collections.Generic;

namespace ChordRichTextBoxClassLibrary
{
	// ステップタイムをカウントする。
	public class StepTime
	{
		private int m_nOldValue;		// 加算前ステップタイム
		private int m_nNewValue;		// 加算後ステップタイム
		private int m_nCurrentValue;	// 加算ステップタイム

		public StepTime()
		{
			Clear();
		}

		// ステップタイムセット時はOldにNewを代入し、Newを上書きする
		public void SetValue( int nValue )
		{
			// Only SetValue moves the total into OldValue, and AddValue leaves OldValue alone. For
			// example, SetValue(480) then AddValue(240) gives Value 720, CurrentValue 240 and
			// OldValue equal to whatever total existed before the SetValue call.
			m_nOldValue = m_nNewValue;
			m_nNewValue = nValue;
			m_nCurrentValue = nValue;
		}

		// ステップタイム加算
		public void AddValue( int nValue )
		{
			m_nNewValue		+= nValue;
			m_nCurrentValue = nValue;
		}

		// ステップタイム取得
		public int Value
		{
			get { return m_nNewValue; }
		}
		// 前回のステップタイム取得
		public int OldValue
		{
			get { return m_nOldValue; }
		}
		// 前回と異なる、現在のステップタイム
		public int CurrentValue
		{
			get { return m_nCurrentValue; }
		}

		public void Clear()
		{
            m_nOldValue		= 0;		
            m_nNewValue		= 0;
            m_nCurrentValue	= 0;		
		}
	}

	// 再生中の音符
	public class PlayingNote : IComparable
	{
		public int NoteNo;		// 音符
		public int ChannelNo;		// チャンネル
		public int GateTime;		// ゲートタイム

		public PlayingNote()
			:this( -1, -1, -1 )
		{
		}

		public PlayingNote( PlayingNote playingNote )
			:this( playingNote.NoteNo, playingNote.ChannelNo, playingNote.GateTime )
		{
		}

		public PlayingNote( int nNoteNo, int nChannelNo, int nGateTime )
		{
			NoteNo = nNoteNo;
			ChannelNo = nChannelNo;
			GateTime = nGateTime;
		}

		// 空き音符か
		public bool IsEmpty
		{
			// Clear sets NoteNo to -1, so any negative note number marks the slot as free.
			get { return NoteNo < 0; }
		}

		// ゲートタイムが0以下の音符か
		public bool IsOff
		{
            // A free slot is never reported as off, even though its GateTime is -1.
            get { return (!IsEmpty && !(GateTime > 0)); }
		}

		// セットする
		public void Set( int nNoteNo, int nChannelNo, int nGateTime )
		{
			NoteNo = nNoteNo;
			ChannelNo = nChannelNo;
			GateTime = nGateTime;
		}

		// ゲートタイムが0以下の場合にクリアする
		public void ClearOffNote()
		{
			if( IsOff )
			{
				Clear();
			}
		}

		// クローン
		public PlayingNote Clone()
		{
			return new PlayingNote( this );
		}

		// Sortに使用する
		public int CompareTo( object obj )
		{
			// ゲートタイムが最も短い（最初に削除される）音符が最も小さい値
			return (GateTime - ((PlayingNote)obj).GateTime);
		}

		// クリアする
		public void Clear()
		{
			NoteNo = -1;
			ChannelNo = -1;
            GateTime = -1;
		}
	}

	// 再生中の音符リスト
	public class PlayingNoteList
	{
		private PlayingNote[] m_PlayingNotes;	// 再生中の音符リスト

		// コンストラクタ
		public PlayingNoteList()
		{
			// Fills all 128 slots with empty notes up front, so every later method can index slots
			// without null checks.
			m_PlayingNotes = new PlayingNote[128];

			for( int i = 0; i < m_PlayingNotes.Length; i++ )
			{
				m_PlayingNotes[i] = new PlayingNote();
			}
		}

		// 指定した音符情報の番号を返す。発見できない場合は-1を返す
		private int Find( int nNoteNo, int nChannelNo, int nGateTime )
		{
			int nIndex = -1;

			for( int i = 0; i < m_PlayingNotes.Length; i++ )
			{
				// Only matches a sounding note with the same note and channel whose gate is not
				// longer than the one requested. If the existing gate is longer, the search fails.
				if( ! m_PlayingNotes[i].IsEmpty &&
					m_PlayingNotes[i].NoteNo == nNoteNo &&
					m_PlayingNotes[i].ChannelNo == nChannelNo &&
					m_PlayingNotes[i].GateTime <= nGateTime )
				{
					nIndex = i;
					break;
				}
			}

			return nIndex;
		}

		// 空き音符に追加（同じ音符が指定され、より長い音長の場合は、音長を変更してその番号を返す）。入りきらない場合は-1を返す
		public int Add( int nNoteNo, int nChannelNo, int nGateTime )
		{
			// When a matching note is found, its gate is replaced with the longer or equal new
			// value. Otherwise the first free slot is used. A same note with a longer gate is not
			// matched, so it ends up taking a second slot.
			int nIndex = Find( nNoteNo, nChannelNo, nGateTime );
			if( nIndex >= 0 )
			{
				m_PlayingNotes[nIndex].GateTime = nGateTime;
			}
			else
			{
				for( nIndex = 0; nIndex < m_PlayingNotes.Length; nIndex++ )
				{
					if( m_PlayingNotes[nIndex].IsEmpty )
					{
						m_PlayingNotes[nIndex].Set( nNoteNo, nChannelNo, nGateTime );
						break;
					}
				}
			}

			// If no slot was free, the loop leaves nIndex at 128, which is reported as -1.
			return (nIndex < m_PlayingNotes.Length) ? nIndex : -1;
		}

		// ゲートタイムを減算する
		public PlayingNote[] ReduceGateTime( int nGateTimeReduce )
		{
			List<PlayingNote> offNotes = new List<PlayingNote>();

			for( int i = 0; i < m_PlayingNotes.Length; i++ )
			{
				if( ! m_PlayingNotes[i].IsEmpty )
				{
					// ゲートタイムを減少させる
					m_PlayingNotes[i].GateTime -= nGateTimeReduce;

					if( m_PlayingNotes[i].IsOff )
					{
						// The returned notes are copies, and the off slots stay filled until
						// ClearOffNotes runs. For example, a gate of 120 reduced by 120 becomes 0
						// and is reported here.
						offNotes.Add( m_PlayingNotes[i].Clone() );
                    }
                }
            }

			// ゲートタイムがゼロ以下になった音符
			offNotes.Sort();

            return offNotes.ToArray();
		}

		// 再生中のノートを配列にして返す
		public PlayingNote[] PlayingNotes
		{
			get
			{
				List<PlayingNote>	notes = new List<PlayingNote>();

				for( int i = 0; i < m_PlayingNotes.Length; i++ )
				{
					if( ! m_PlayingNotes[i].IsEmpty )
					{
						// Copies are returned, so changes made by the caller do not affect the
						// pool.
						notes.Add( m_PlayingNotes[i].Clone() );
					}
				}

				// ゲートタイムが短い順にノートを並ぶようにする
				notes.Sort();

				return notes.ToArray();
			}
		}

		// オフノートをクリアする
		public void ClearOffNotes()
		{
			for( int i = 0; i < m_PlayingNotes.Length; i++ )
			{
                m_PlayingNotes[i].ClearOffNote();
			}
		}

		// クリアする
		public void Clear()
		{
			for( int i = 0; i < m_PlayingNotes.Length; i++ )
			{
				m_PlayingNotes[i].Clear();
			}
		}

		// 最大サイズ
		public int MaxLength
		{
			get { return m_PlayingNotes.Length; }
		}
	}
}

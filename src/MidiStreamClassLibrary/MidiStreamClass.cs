/*
 * Wraps the winmm MIDI stream API for one output device. Open pins the callback delegate, opens
 * the stream handle and allocates eight unmanaged MidiHdr blocks, each paired with one MidiEvent
 * block. StreamOut fills one slot's event and header, prepares it and queues it. Restart then sets
 * time division and tempo and starts playback, and finished headers are released through
 * Unprepare. Stop and Reset clear the playing flag, Close resets and closes the handle and unpins
 * the callback, and Dispose also frees the unmanaged blocks. Most methods return 1 on success and
 * a negative code instead of throwing.
 */
using System;
using System.Runtime.InteropServices;
using UserExceptionClassLibrary;
using MidiOutClassLibrary;

namespace MidiStreamClassLibrary
{
    /// <summary>
    /// midiStreamDll.DLL呼び出しクラス
    /// </summary>
    public class MidiStream : IDisposable
    {
        /// <summary>
        /// Stream handle from midiStreamOpen, where zero means not open. IsOpened reports this, and
        /// StreamOut checks it before touching the buffers.
        /// </summary>
        private nint m_Handle = IntPtr.Zero;
        private int m_nDeviceId;
        /// <summary>
        /// Keeps the callback delegate reachable so the garbage collector cannot collect it while
        /// winmm holds a native pointer to it.
        /// </summary>
        private GCHandle m_hMidiStreamProc;
        /// <summary>
        /// Header blocks indexed by buffer slot. A zero entry means the slot still needs
        /// allocating.
        /// </summary>
        private nint[]? m_HeaderPointers;
        /// <summary>
        /// Event blocks at the same indexes. StreamOut points header slot i at event slot i.
        /// </summary>
        private nint[]? m_EventPointers;
        /// <summary>
        /// Set only after Restart succeeds. Stop and Reset clear it even when their winmm call
        /// fails.
        /// </summary>
        private bool m_fPlaying;

        /// <summary>
        /// MIDIストリーム用DLLコールバック関数デリゲート定義
        /// </summary>
        public delegate void MidiStreamProc(nint hMidiIn, uint uMsg, uint dwInstance, nint dwParam1, uint dwParam2);

        /// <summary>
        /// Win32API midiStreamDLL.DLL API定義
        /// </summary>
        [DllImport("winmm.dll", EntryPoint = "midiStreamOpen")]
        public static extern uint midiStreamOpen(ref nint lphMidiStream, ref int pnDeviceID, int cMidi, MidiStreamProc dwCallback, int dwInstance, MidiOutCallBack fdwOpen);

        [DllImport("winmm.dll", EntryPoint = "midiOutPrepareHeader")]
        public static extern uint midiOutPrepareHeader(nint hMidiOut, nint lpMidiHdr, int cbMidiHdr);

        [DllImport("winmm.dll", EntryPoint = "midiStreamOut")]
        public static extern uint midiStreamOut(nint hMidiStream, nint lpMidiHdr, int cbMidiHdr);

        [DllImport("winmm.dll", EntryPoint = "midiStreamProperty")]
        public static extern uint midiStreamProperty(nint hMidiStream, ref MidiProperty midiProperty, MidiPropertyFlags midiPropertyFlags);

        [DllImport("winmm.dll", EntryPoint = "midiStreamRestart")]
        public static extern uint midiStreamRestart(nint hMidiStream);

        [DllImport("winmm.dll", EntryPoint = "midiOutUnprepareHeader")]
        public static extern uint midiOutUnprepareHeader(nint hMidiOut, nint lpMidiHdr, int cbMidiHdr);

        [DllImport("winmm.dll", EntryPoint = "midiStreamStop")]
        public static extern uint midiStreamStop(nint hMidiStream);

        [DllImport("winmm.dll", EntryPoint = "midiStreamClose")]
        public static extern uint midiStreamClose(nint hMidiStream);

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MidiStream()
        {
            // The callback handle keeps its default value, so IsAllocated stays false until
            // ReAllocMidiStreamProc runs.
            m_Handle = IntPtr.Zero;
            m_nDeviceId = -1;
            m_HeaderPointers = null;
            m_EventPointers = null;
            m_fPlaying = false;
        }

        /// <summary>
        /// デバイスID取得メソッド
        /// </summary>
        /// <returns>デバイスID（未オープン時は“-1”を返す）</returns>
        public int DeviceId
        {
            get
            {
                // Stays -1 until a successful midiStreamOpen, and becomes -1 again after Close.
                return (m_nDeviceId);
            }
        }

        /// <summary>
        /// コールバック関数再割り当てメソッド
        /// </summary>
        /// <param name="midiStreamProc"></param>
        /// <returns>処理結果（"-1" = 失敗）</returns>
        public int ReAllocMidiStreamProc(MidiStreamProc midiStreamProc)
        {
            int nRet = 1;

            try
            {
                // There are three cases. With no handle yet, a new handle is allocated. A handle
                // that already holds an equal delegate is kept. A different delegate frees the old
                // handle first, so at most one delegate is pinned.
                if (m_hMidiStreamProc.IsAllocated == true)
                {
                    if (((MidiStreamProc?)m_hMidiStreamProc.Target) != midiStreamProc)   //異なるコールバックの場合はいったん解放
                    {
                        FreeMidiStreamProc();
                        m_hMidiStreamProc = GCHandle.Alloc(midiStreamProc);
                    }
                }
                else
                {
                    m_hMidiStreamProc = GCHandle.Alloc(midiStreamProc);
                }
            }
            catch (Exception)
            {
                // Open turns this -1 into a UserException(-1) and tears everything down.
                nRet = -1;
            }

            return (nRet);
        }

        /// <summary>
        /// Midi-OUT（ストリーム）オープン
        /// </summary>
        /// <param name="midiStreamProc"></param>
        /// <returns>処理結果（"-1" = 失敗）</returns>
        public int Open(int nDeviceId, MidiStreamProc midiStreamProc)
        {
            int nRet = 1;

            try
            {
                // The delegate is pinned before winmm receives a pointer to it.
                if (ReAllocMidiStreamProc(midiStreamProc) < 0)
                {
                    throw (new UserException(-1));
                }

                // A repeated Open on an open stream skips midiStreamOpen and keeps the old device
                // ID. It only re-pins the callback and fills any empty buffer slots.
                if (m_Handle == IntPtr.Zero)
                {
                    // The device ID goes by reference because the API takes a pointer, and the
                    // value afterwards is what gets stored. Any result other than NoError gives
                    // -2.
                    if (midiStreamOpen(ref m_Handle, ref nDeviceId, 1, midiStreamProc, 0, MidiOutCallBack.Function) != (uint)ErrorCode.MmSystemErrorCode.NoError)
                    {
                        throw (new UserException(-2));
                    }

                    m_nDeviceId = nDeviceId;
                }

                if (m_HeaderPointers == null)
                {
                    // The arrays are created once and survive Dispose, so BufferCount stays 8
                    // after the first Open.
                    m_HeaderPointers = new nint[8];
                }

                if (m_EventPointers == null)
                {
                    m_EventPointers = new nint[8];
                }

                // Only zero slots get allocated, so a repeated Open reuses existing blocks. An
                // Open after Dispose, which zeroes every slot, reallocates all eight.
                for (int i = 0; i < 8; ++i)
                {
                    if (m_HeaderPointers[i] == IntPtr.Zero)
                    {
                        m_HeaderPointers[i] = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(MidiHdr)));
                    }

                    if (m_EventPointers[i] == IntPtr.Zero)
                    {
                        m_EventPointers[i] = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(MidiEvent)));
                    }
                }
            }
            catch (UserException userException)
            {
                // Any failure runs Dispose, so a failed Open leaves the handle zero and the
                // callback unpinned. It returns the UserException code, -1 or -2.
                Dispose();
                nRet = userException.Code;
            }
            catch (Exception)
            {
                Dispose();
                // Other exceptions, such as an OutOfMemoryException from AllocHGlobal, return -1.
                nRet = -1;
            }

            return (nRet);
        }

        /// <summary>
        /// Midi-OUT（ストリーム）オープン（デバイスがひとつでも捕まれていたら失敗）
        /// 備考：MIDIマッパーオープン
        /// </summary>
        /// <param name="midiStreamProc"></param>
        /// <returns>処理結果（"-1" = 失敗）</returns>
        public int Open(MidiStreamProc midiStreamProc)
        {
            return (Open(MidiOut.MidiMapper, midiStreamProc));
        }

        /// <summary>
        /// オープン確認
        /// </summary>
        /// <returns>オープン状態（true：OK, false：NG）</returns>
        public bool IsOpened
        {
            get
            {
                return (m_Handle != IntPtr.Zero);
            }
        }

        /// <summary>
        /// バッファー数取得
        /// </summary>
        /// <returns>処理結果（"-1" = 失敗）</returns>
        public int BufferCount
        {
            get
            {
                // Returns 0 before the first Open and 8 afterwards.
                if (m_HeaderPointers == null)
                {
                    return (0);
                }
                else
                {
                    return (m_HeaderPointers.Length);
                }
            }
        }

        /// <summary>
        /// MIDIストリーム出力
        /// </summary>
        /// <param name="midiEvent">送出データ</param>
        /// <param name="nUser">ユーザー情報</param>
        /// <returns>処理結果（"-1" = 失敗）</returns>
        public int StreamOut(int nBufferIndex, MidiEvent midiEvent, int nUser)
        {
            int nRet = 1;

            try
            {
                // Checked first, so the arrays are never read before Open has created them.
                if (m_Handle == IntPtr.Zero)
                {
                    throw (new UserException(-1));
                }

                // The event is copied into the slot's unmanaged block. An index outside 0 to 7
                // throws, and the method returns -1.
                Marshal.StructureToPtr(midiEvent, m_EventPointers![nBufferIndex], false);
                // The header points at that one event and marks its full size as recorded, so each
                // queued buffer carries exactly one MidiEvent. nUser travels in dwUser.
                Marshal.StructureToPtr(new MidiHdr { lpData = m_EventPointers[nBufferIndex], dwBufferLength = Marshal.SizeOf(typeof(MidiEvent)), dwBytesRecorded = Marshal.SizeOf(typeof(MidiEvent)), dwUser = (nint)nUser },
                                        m_HeaderPointers![nBufferIndex], false);

                // winmm needs a prepared header before midiStreamOut accepts it. It stays prepared
                // until Unprepare is called with the same pointer.
                if (midiOutPrepareHeader(m_Handle, m_HeaderPointers[nBufferIndex], Marshal.SizeOf(typeof(MidiHdr))) != (uint)ErrorCode.MmSystemErrorCode.NoError)
                {
                    throw (new UserException(-2));
                }

                if (midiStreamOut(m_Handle, m_HeaderPointers[nBufferIndex], Marshal.SizeOf(typeof(MidiHdr))) != (uint)ErrorCode.MmSystemErrorCode.NoError)
                {
                    throw (new UserException(-3));
                }
            }
            catch (Exception)
            {
                // The inner codes -2 and -3 are also caught here, so callers only ever see 1 or
                // -1.
                nRet = -1;
            }

            return (nRet);
        }

        /// <summary>
        /// 再生再スタート
        /// </summary>
        /// <param name="dwTimeDiv">タイム・ディビジョン渡しポインター</param>
        /// <param name="dwTempo">テンポ渡しポインター</param>
        /// <returns></returns>
        public int Restart(uint dwTimeDiv, uint dwTempo)
        {
            int nRet = 1;

            try
            {
                // Time division is set before tempo, and both before the restart. For example, 480
                // ticks per quarter note with a tempo of 500000 microseconds per quarter note
                // plays one quarter note every half second.
                MidiProperty midiPropertyTimeDiv = new() { cbStruct = (uint)Marshal.SizeOf(typeof(MidiProperty)), dwProperty = dwTimeDiv };
                if (midiStreamProperty(m_Handle, ref midiPropertyTimeDiv, MidiPropertyFlags.Set | MidiPropertyFlags.TimeDiv) != (uint)ErrorCode.MmSystemErrorCode.NoError)
                {
                    throw (new UserException(-1));
                }

                MidiProperty midiPropertyTempo = new() { cbStruct = (uint)Marshal.SizeOf(typeof(MidiProperty)), dwProperty = dwTempo };
                if (midiStreamProperty(m_Handle, ref midiPropertyTempo, MidiPropertyFlags.Set | MidiPropertyFlags.Tempo) != (uint)ErrorCode.MmSystemErrorCode.NoError)
                {
                    throw (new UserException(-2));
                }

                // Playing is marked only after all three calls succeed. Any failure returns -1 and
                // leaves the flag unchanged.
                if (midiStreamRestart(m_Handle) != (uint)ErrorCode.MmSystemErrorCode.NoError)
                {
                    throw (new UserException(-3));
                }

                m_fPlaying = true;
            }
            catch (Exception)
            {
                nRet = -1;
            }

            return (nRet);
        }

        /// <summary>
        /// MIDIストリーム再生中か！
        /// </summary>
        /// <returns>状態で（true：再生中, false：停止中）</returns>
        public bool IsPlaying { get { return (m_fPlaying); } }

        /// <summary>
        /// MIDIストリームデータをOutデバイスから切り離し
        /// </summary>
        /// <param name="midiHdrPointer">MidiHdrポインター</param>
        /// <returns>処理結果（"-1" = 失敗）</returns>
        public int Unprepare(nint midiHdrPointer)
        {
            int nRet = 1;

            try
            {
                // The pointer should be one of this object's header blocks, such as the one winmm
                // passes back to the callback when a buffer is done.
                if (midiOutUnprepareHeader(m_Handle, midiHdrPointer, Marshal.SizeOf(typeof(MidiHdr))) != (uint)ErrorCode.MmSystemErrorCode.NoError)
                {
                    throw (new UserException(-1));
                }
            }
            catch (Exception)
            {
                nRet = -1;
            }

            return (nRet);
        }

        /// <summary>
        /// MIDI-OUTデバイスをリセット
        /// </summary>
        /// <returns>処理結果（"-1" = 失敗）</returns>
        public int Reset()
        {
            int nRet = 1;

            try
            {
                // The stream handle goes to midiOutReset. When nothing is open the call fails and
                // -1 is returned, but the finally block still clears the flag.
                if (MidiOut.midiOutReset(m_Handle) != (uint)ErrorCode.MmSystemErrorCode.NoError)
                {
                    throw (new UserException(-1));
                }
            }
            catch (Exception)
            {
                nRet = -1;
            }
            finally
            {
                //必要なためここで
                m_fPlaying = false;
            }

            return (nRet);
        }

        /// <summary>
        /// MIDIストリーム出力停止
        /// </summary>
        /// <returns>処理結果（"-1" = 失敗）</returns>
        public int Stop()
        {
            int nRet = 1;

            try
            {
                // The flag is cleared in the finally block even when this call fails, so IsPlaying
                // then reports stopped.
                if (midiStreamStop(m_Handle) != (uint)ErrorCode.MmSystemErrorCode.NoError)
                {
                    throw (new UserException(-1));
                }
            }
            catch (Exception)
            {
                nRet = -1;
            }
            finally
            {
                //必要なためここで
                m_fPlaying = false;
            }

            return (nRet);
        }

        /// <summary>
        /// コールバック関数開放メソッド
        /// </summary>
        private void FreeMidiStreamProc()
        {
            try
            {
                // The check makes a repeated Close, or a free during ReAllocMidiStreamProc, do
                // nothing when nothing is pinned.
                if (m_hMidiStreamProc.IsAllocated == true)
                {
                    m_hMidiStreamProc.Free();
                }
            }
            catch (Exception)
            {   //破棄するもの。正常とする。
            }
        }

        /// <summary>
        /// Midi-OUT（ストリーム）のクローズ
        /// </summary>
        public void Close()
        {
            try
            {
                // Reset runs first so the device is reset and the flag is cleared before the
                // handle closes. Its result is ignored.
                Reset();
                if (m_Handle != IntPtr.Zero)
                {
                    // The result is not checked. The handle and the device ID are cleared either
                    // way, so IsOpened turns false.
                    midiStreamClose(m_Handle);
                    m_Handle = IntPtr.Zero;
                    m_nDeviceId = -1;
                }
                // The callback is unpinned only after the handle has been closed.
                FreeMidiStreamProc();
            }
            catch (Exception)
            {   //破棄するもの。正常とする。
            }
        }

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            // Close runs first, so the stream is reset and closed before the header and event
            // blocks are freed.
            Close();

            if (m_HeaderPointers != null)
            {
                for (int i = 0; i < m_HeaderPointers.Length; ++i)
                {
                    if (m_HeaderPointers[i] != IntPtr.Zero)
                    {
                        //アンマネージドメモリ―開放
                        Marshal.FreeHGlobal(m_HeaderPointers[i]);
                        // Zeroing each freed slot makes a repeated Dispose skip it and lets a
                        // later Open allocate it again.
                        m_HeaderPointers[i] = IntPtr.Zero;
                    }
                }
            }

            if (m_EventPointers != null)
            {
                // Event blocks are freed the same way, walking the same slot indexes as the
                // headers.
                for (int i = 0; i < m_HeaderPointers!.Length; ++i)
                {
                    if (m_EventPointers[i] != IntPtr.Zero)
                    {
                        //アンマネージドメモリ―開放
                        Marshal.FreeHGlobal(m_EventPointers[i]);
                        m_EventPointers[i] = IntPtr.Zero;
                    }
                }
            }
        }
    }
}

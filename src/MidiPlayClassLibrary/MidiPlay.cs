/*
 * Wraps one MIDI output handle driven through MidiOut calls. Open must succeed before any sending
 * method works. Each sender returns 1 on success, the UserException code (-1 when no handle is
 * open, -2 when the MidiOut call reports an error), or -1 for any other exception. Reset, Close
 * and Dispose do nothing without a handle. Close and Dispose clear the handle, so Open can be
 * called again.
 */
using System;

using MidiOutClassLibrary;
using UserExceptionClassLibrary;

namespace MidiPlayClassLibrary
{
	public class MidiPlay : IDisposable
	{
		/// <summary>
		/// Zero means closed; every method tests this before touching the device.
		/// </summary>
		private IntPtr m_hMidiOut = IntPtr.Zero;

		public MidiPlay()
		{
			m_hMidiOut = IntPtr.Zero;
		}

		public Int32 Open(Int32 nDeviceId)
		{
			Int32 nResult = 1;

			try
			{
				// A second Open on an already open instance returns 0 without reopening.
				if (m_hMidiOut != IntPtr.Zero)
				{
					throw new UserException(0);
				}
				// midiOutOpen writes the new handle straight into the field, which makes IsOpened
				// true.
				uint nErr = MidiOut.midiOutOpen(out m_hMidiOut, nDeviceId, null, 0, MidiOutCallBack.Null);
				if (nErr != MmSysErr.NoError)
				{
					throw new UserException(-1);
				}
			}
			catch (UserException userException)
			{
				nResult = userException.Code;
			}
			catch (Exception)
			{
				nResult = -1;
			}
			return nResult;
		}

		public Int32 Open()
		{
			// Opens the device given by MidiOut.MidiMapper rather than a chosen device id.
			return Open(MidiOut.MidiMapper);
		}

		public bool IsOpened
		{
			get
			{
				return m_hMidiOut != IntPtr.Zero;
			}
		}

		public Int32 GetDeviceId(out Int32 nDeviceId)
		{
			Int32 nResult = 1;
			nDeviceId = 0;
			try
			{
				if (m_hMidiOut == IntPtr.Zero)
				{
					throw new UserException(-1);
				}
				uint uiDeviceId;
				uint nErr = MidiOut.midiOutGetID(m_hMidiOut, out uiDeviceId);
				if (nErr != MmSysErr.NoError)
				{
					throw new UserException(-2);
				}
				nDeviceId = (Int32)uiDeviceId;
			}
			catch (Exception)
			{
				nResult = -1;
				nDeviceId = 0;
			}
			return nResult;
		}

		public Int32 MidiOutShortMsg(byte bStatus, byte bData1, byte bData2)
		{
			Int32 nResult = 1;

			try
			{
				if (m_hMidiOut == IntPtr.Zero)
				{
					throw new UserException(-1);
				}
				// The status and both data bytes go to the device as given, unchecked.
				uint nErr = MidiOut.midiOutShortMsg(m_hMidiOut, bStatus, bData1, bData2);
				if (nErr != MmSysErr.NoError)
				{
					throw new UserException(-2);
				}
			}
			catch (UserException userException)
			{
				nResult = userException.Code;
			}
			catch (Exception)
			{
				nResult = -1;
			}
			return nResult;
		}

		public Int32 ProgramChange(byte bChannelNo, GmProgram gmProgram)
		{
			Int32 nResult = 1;

			try
			{
				if (m_hMidiOut == IntPtr.Zero)
				{
					throw new UserException(-1);
				}
				uint nErr = MidiOut.ProgramChange(m_hMidiOut, bChannelNo, gmProgram);
				if (nErr != MmSysErr.NoError)
				{
					throw new UserException(-2);
				}
			}
			catch (UserException userException)
			{
				nResult = userException.Code;
			}
			catch (Exception)
			{
				nResult = -1;
			}
			return nResult;
		}

		/// <summary>
		/// Same as the GmProgram overload, but takes the program number as a raw byte.
		/// </summary>
		public Int32 ProgramChange(byte bChannelNo, byte bGmProgram)
		{
			Int32 nResult = 1;

			try
			{
				if (m_hMidiOut == IntPtr.Zero)
				{
					throw new UserException(-1);
				}
				uint nErr = MidiOut.ProgramChange(m_hMidiOut, bChannelNo, bGmProgram);
				if (nErr != MmSysErr.NoError)
				{
					throw new UserException(-2);
				}
			}
			catch (UserException userException)
			{
				nResult = userException.Code;
			}
			catch (Exception)
			{
				nResult = -1;
			}
			return nResult;
		}

		/// <summary>
		/// Sends a note-on only; the note keeps sounding until NoteOff or Reset is called.
		/// </summary>
		public Int32 NoteOn(byte bChannelNo, byte bMidiNoteNo, byte bVelocity)
		{
			Int32 nResult = 1;

			try
			{
				if (m_hMidiOut == IntPtr.Zero)
				{
					throw new UserException(-1);
				}
				uint nErr = MidiOut.NoteOn(m_hMidiOut, bChannelNo, bMidiNoteNo, bVelocity);
				if (nErr != MmSysErr.NoError)
				{
					throw new UserException(-2);
				}
			}
			catch (UserException userException)
			{
				nResult = userException.Code;
			}
			catch (Exception)
			{
				nResult = -1;
			}
			return nResult;
		}

		public Int32 NoteOff(byte bChannelNo, byte bMidiNoteNo)
		{
			Int32 nResult = 1;

			try
			{
				if (m_hMidiOut == IntPtr.Zero)
				{
					throw new UserException(-1);
				}
				uint nErr = MidiOut.NoteOff(m_hMidiOut, bChannelNo, bMidiNoteNo);
				if (nErr != MmSysErr.NoError)
				{
					throw new UserException(-2);
				}
			}
			catch (UserException userException)
			{
				nResult = userException.Code;
			}
			catch (Exception)
			{
				nResult = -1;
			}
			return nResult;
		}

		/// <summary>
		/// midiOutReset turns off notes on all channels but keeps the handle open.
		/// </summary>
		public void Reset()
		{
			if (m_hMidiOut != IntPtr.Zero)
			{
				MidiOut.midiOutReset(m_hMidiOut);
			}
		}

		public void Close()
		{
			if (m_hMidiOut != IntPtr.Zero)
			{
				MidiOut.midiOutClose(m_hMidiOut);
				m_hMidiOut = IntPtr.Zero;
			}
		}

		#region IDisposable メンバ
		/// <summary>
		/// Unlike Close, this resets the device before closing it; afterwards the instance may be
		/// opened again.
		/// </summary>
		public void Dispose()
		{
			if (m_hMidiOut != IntPtr.Zero)
			{
				MidiOut.midiOutReset(m_hMidiOut);
				MidiOut.midiOutClose(m_hMidiOut);
				m_hMidiOut = IntPtr.Zero;
			}
		}

		#endregion
	}
}

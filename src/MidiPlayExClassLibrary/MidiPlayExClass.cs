/*
 * Combines a MidiPlay for single MIDI-OUT messages and a MidiStream for queued stream output
 * behind one shared device ID. The caller sets DeviceId and then opens either or both. Each Open
 * call reads the ID at that moment and returns the inner class's result unchanged. Close closes
 * both and resets the ID to -1, and Dispose also releases both objects.
 */
using System;
using MidiPlayClassLibrary;
using MidiStreamClassLibrary;

namespace MidiPlayExClassLibrary
{
    /// <summary>
    /// MIDIプレイ＆MIDIストリーム合体専用
    /// </summary>
    public class MidiPlayEx : IDisposable
    {
        private MidiPlay m_MidiPlay;
        private MidiStream m_MidiStream;
        /// <summary>
        /// Read by both Open methods. It is -1 until the caller sets it, and Close and Dispose set
        /// it back to -1.
        /// </summary>
        private int m_nDeviceId;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MidiPlayEx()
        {
            m_MidiPlay = new MidiPlay();
            m_MidiStream = new MidiStream();
            m_nDeviceId = -1;
        }

        /// <summary>
        /// デバイスID
        /// </summary>
        public int DeviceId
        {
            get
            {
                return (m_nDeviceId);
            }

            set
            {
                // Changing the ID affects only later Open calls, not devices that are already
                // open.
                m_nDeviceId = value;
            }
        }

        /// <summary>
        /// MIDI-OUTメッセージ専用MIDIプレイクラス
        /// </summary>
        public MidiPlay MidiPlay
        {
            get
            {
                return (m_MidiPlay);
            }
        }

        /// <summary>
        /// MIDI-OUTストリーム専用MIDIストリームクラス
        /// </summary>
        public MidiStream MidiStream
        {
            get
            {
                return (m_MidiStream);
            }
        }

        /// <summary>
        /// MIDIプレイオープン
        /// </summary>
        /// <returns>処理結果（"-1" = 失敗）</returns>
        public int OpenMidiPlay()
        {
            return (m_MidiPlay.Open(m_nDeviceId));
        }

        /// <summary>
        /// MIDIストリームオープン
        /// </summary>
        /// <returns>処理結果（"-1" = 失敗）</returns>
        public int OpenMidiStream(MidiStream.MidiStreamProc midiStreamProc)
        {
            return (m_MidiStream.Open(m_nDeviceId, midiStreamProc));
        }

        /// <summary>
        /// Midi-OUTのクローズ
        /// </summary>
        public void Close()
        {
            if (m_MidiPlay != null)
            {
                m_MidiPlay.Close();
            }

            if (m_MidiStream != null)
            {
                m_MidiStream.Close();
            }

            // The ID must be set again before reopening. For example, after DeviceId 2 and Close,
            // the next OpenMidiPlay passes -1.
            m_nDeviceId = -1;
        }

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            if (m_MidiPlay != null)
            {
                m_MidiPlay.Dispose();
                // Nulling both fields makes a second Dispose skip them, and Close still works
                // because it checks for null.
                m_MidiPlay = null!;
            }

            if (m_MidiStream != null)
            {
                m_MidiStream.Dispose();
                m_MidiStream = null!;
            }

            m_nDeviceId = -1;
        }
    }
}

/*
 * Models conductor-track events for Standard MIDI File output. Each command holds a tick position
 * and one data value, and sorts by tick so a list of commands can be put in time order before
 * writing. The writer is given the tick of the previous command, so each command writes its delta
 * time rather than its absolute position.
 */
using System;

using SmfClassLibrary;

namespace ChordRichTextBoxClassLibrary
{
    public abstract class ConductorCommand : IComparable
    {
        protected UInt64 m_uTick;
        protected int m_nData;

        abstract public int Write( SmfWriter smfWriter, UInt64 uLastCommandTime );

        public ConductorCommand(UInt64 uTick, int nData)
        {
            m_uTick = uTick;
            m_nData = nData;
        }

        public UInt64 Tick
        {
            get { return m_uTick; }
        }
        public int Data
        {
            get { return m_nData; }
        }

        /// <summary>
        /// Orders commands by ascending tick, and equal ticks compare as 0. A non-ConductorCommand
        /// argument throws InvalidCastException.
        /// </summary>
        public int CompareTo( object obj )
        {
            UInt64 objTick = ((ConductorCommand)obj).m_uTick;

            if( m_uTick > objTick )
            {
                return 1;
            }
            else if( m_uTick < objTick )
            {
                return -1;
            }
            else
            {
                return 0;
            }
        }
    }

    public class TempoCommand : ConductorCommand
    {
        public TempoCommand(uint uTick, int nData)
            : base(uTick, nData)
        {
        }

        // スタンダードMIDIファイル書き込み
        public override int Write( SmfWriter smfWriter, UInt64 uLastCommandTime )
        {
            int nRetCode = 1;

            try
            {
                // The delta is this tick minus the previous command's tick. m_nData is treated as
                // beats per minute and converted to microseconds per quarter note: 120 gives
                // 60000000/120 = 500000. A zero value throws DivideByZeroException, which the
                // catch turns into a -1 result.
                nRetCode = smfWriter.WriteSetTempoEvent( (uint)(m_uTick - uLastCommandTime), (uint)(60000000/m_nData));
            }
            catch (Exception ex)
            {
                ex.ToString();
                nRetCode = -1;
            }

            return nRetCode;
        }
    }
}

/*
 * Accompaniment item holding a control number and data byte for one control change event, with
 * channel and delta time kept by the base item.
 */
using System;

using UserExceptionClassLibrary;

namespace AccompClassLibrary
{
    public class AccompControlChangeItem : AccompItem
    {
        private byte m_bControlNo;
        private byte m_bData;

        public AccompControlChangeItem(byte bControlNo, byte bData, int nChannelNo, uint dwDeltaTime)
            : base(nChannelNo, dwDeltaTime)
        {
            m_bControlNo = bControlNo;
            m_bData = bData;
        }

        public byte ControlNo
        {
            get { return m_bControlNo; }
            set { m_bControlNo = value; }
        }

        public byte Data
        {
            get { return m_bData; }
            set { m_bData = value; }
        }

        public override int Write(SmfClassLibrary.SmfWriter smfWriter, ref int nStepTime, out string strErrorMsg)
        {
            int nRet = 1;
            strErrorMsg = string.Empty;
            try
            {
                // A negative writer result is thrown and caught below, so Write returns -1 and
                // nStepTime keeps its value.
                if (smfWriter.WriteControlChangeEvent((uint)nStepTime, (byte)m_nChannelNo, m_bControlNo, m_bData) < 0)
                {
                    throw new UserException(-1, "伴奏データの、ペダルコマンドを書き込み中にエラーが発生しました。");
                }

                // The accumulated step time has now been spent as this event's delta, so the next
                // written event counts from zero.
                nStepTime = 0;
            }
            catch (Exception exception)
            {
                nRet = -1;
            }
            return nRet;
        }

        public override void Dispose()
        {
        }
    }
}

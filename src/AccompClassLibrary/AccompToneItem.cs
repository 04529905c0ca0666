/*
 * Accompaniment item holding a tone number for one tone change event, written with the same
 * step-time handling as the control change item.
 */
using System;

using UserExceptionClassLibrary;

namespace AccompClassLibrary
{
    public class AccompToneItem : AccompItem
    {
        private byte m_bToneNo;

        public AccompToneItem(byte bToneNo, int nChannelNo, uint dwDeltaTime)
            : base(nChannelNo, dwDeltaTime)
        {
            m_bToneNo = bToneNo;
        }

        public byte ToneNo
        {
            get { return m_bToneNo; }
            set { m_bToneNo = value; }
        }

        public override int Write(SmfClassLibrary.SmfWriter smfWriter, ref int nStepTime, out string strErrorMsg)
        {
            int nRet = 1;
            strErrorMsg = string.Empty;
            try
            {
                // The pending step time becomes the event's delta; a negative result from the
                // writer ends in a return of -1 with nStepTime left as it was.
                if (smfWriter.WriteToneChangeEvent((uint)nStepTime, (byte)m_nChannelNo, m_bToneNo) < 0)
                {
                    throw new UserException(-1, "伴奏データの、TONE コマンドを書き込み中にエラーが発生しました。");
                }

                // Reached only after a successful write.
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

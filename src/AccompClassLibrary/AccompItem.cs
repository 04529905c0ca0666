/*
 * Abstract base for accompaniment items that holds a MIDI channel and a delta time, and leaves
 * writing to an SmfWriter and disposal to subclasses.
 */
using System;
using SmfClassLibrary;

namespace AccompClassLibrary {
    // 抽象クラス
    public abstract class AccompItem : IDisposable {
        protected int m_nChannelNo;
        protected uint m_dwDeltaTime;
        public AccompItem(int nChannelNo, uint dwDeltaTime) {
            ChannelNo = nChannelNo;
            m_dwDeltaTime = dwDeltaTime;
        }
        public uint DeltaTime {
            get { return m_dwDeltaTime; }
            set { m_dwDeltaTime = value; }
        }
        public int ChannelNo {
            get { return m_nChannelNo; }
            // The remainder folds channels into 0–15, so 17 becomes 1, but a negative input stays
            // negative because C# % keeps the sign.
            set { m_nChannelNo = value % 16; }
        }
        public abstract int Write(SmfWriter smfWriter, ref int nStepTime, out string strErrorMsg);
        public abstract void Dispose();
    }
}

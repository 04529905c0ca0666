/*
 * Wraps a winmm periodic timer. Start raises the system timer resolution with timeBeginPeriod,
 * then calls timeSetEvent with both delay and resolution set to the period, so the callback runs
 * once per period on a timer thread. Stop kills that event and calls timeEndPeriod with the saved
 * period, which keeps the two calls paired. m_Lock makes Start and Stop run one at a time, and a
 * nonzero m_uTimerId both marks the timer as running and blocks a second Start. Results come back
 * as ints: 1 for success, negative codes for failure.
 */
using System;
using System.Runtime.InteropServices;
using UserExceptionClassLibrary;

namespace MultiMediaTimerClassLibrary
{
    /// <summary>
    /// マルチメディアタイマー (winmm の timeSetEvent による周期タイマー)
    /// </summary>
    public class MultiMediaTimer
    {
        /// <summary>
        /// タイマーコールバック関数 (周期ごとにタイマーのスレッドから呼ばれる)
        /// </summary>
        public delegate void TimerProcDelegate(uint uId, uint uMsg, uint dwUser, uint dwParam1, uint dwParam2);

        [DllImport("winmm.dll")]
        private static extern uint timeGetDevCaps(ref TimeCaps timeCaps, uint cbTimeCaps);

        [DllImport("winmm.dll")]
        private static extern uint timeBeginPeriod(uint uPeriod);

        [DllImport("winmm.dll")]
        private static extern uint timeEndPeriod(uint uPeriod);

        [DllImport("winmm.dll")]
        private static extern uint timeSetEvent(uint uDelay, uint uResolution, TimerProcDelegate lpTimeProc, uint dwUser, TimerEventFlags fuEvent);

        [DllImport("winmm.dll")]
        private static extern uint timeKillEvent(uint uTimerId);

        private readonly object m_Lock = new object();
        private uint m_uTimerId;                    // 0 : 停止中
        private uint m_dwPeriod;                    // 周期 (ミリ秒)
        private TimerProcDelegate m_TimerProc;      // タイマーが動いている間、GC から守る

        public MultiMediaTimer()
        {
            m_uTimerId = 0;
            m_dwPeriod = 0;
            m_TimerProc = null;
        }

        /// <summary>
        /// タイマーの周期 (ミリ秒)
        /// </summary>
        public uint Period { get { return m_dwPeriod; } }

        /// <summary>
        /// タイマーが動いているか
        /// </summary>
        public bool IsRunning { get { return m_uTimerId != 0; } }

        /// <summary>
        /// タイマーの最小分解能 (ミリ秒) を取得します。
        /// </summary>
        /// <param name="dwPeriod">( /O)最小分解能</param>
        /// <returns>処理結果（"-1" = 失敗）</returns>
        public int GetMinimumPeriod(out uint dwPeriod)
        {
            // 1 means success. A failure returns the UserException code (-1) or -1 for any other
            // exception, and dwPeriod stays 0.
            int nResult = 1;
            dwPeriod = 0;

            try
            {
                TimeCaps timeCaps = new TimeCaps();
                // timeGetDevCaps needs the size of the structure it fills, so Marshal.SizeOf
                // passes the marshalled size of TimeCaps.
                if (timeGetDevCaps(ref timeCaps, (uint)Marshal.SizeOf(timeCaps)) != TimerErr.NoError)
                {
                    throw new UserException(-1);
                }
                dwPeriod = timeCaps.wPeriodMin;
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
        /// 指定の周期でタイマーを開始します。
        /// </summary>
        /// <param name="dwPeriod">(I/ )周期 (ミリ秒)</param>
        /// <param name="timerProc">(I/ )周期ごとに呼ばれるコールバック関数</param>
        /// <returns>処理結果（"-1" = 失敗）</returns>
        public int Start(uint dwPeriod, TimerProcDelegate timerProc)
        {
            int nResult = 1;

            try
            {
                lock (m_Lock)
                {
                    // Failure codes: -1 if already running, -2 if timeBeginPeriod fails, -3 if
                    // timeSetEvent returns 0. Because other exceptions also give -1, a -1 does not
                    // by itself prove the timer was already running.
                    if (m_uTimerId != 0)
                    {
                        throw new UserException(-1);
                    }
                    if (timeBeginPeriod(dwPeriod) != TimerErr.NoError)
                    {
                        throw new UserException(-2);
                    }
                    m_dwPeriod = dwPeriod;
                    m_TimerProc = timerProc;
                    m_uTimerId = timeSetEvent(dwPeriod, dwPeriod, m_TimerProc, 0, TimerEventFlags.Periodic | TimerEventFlags.CallBackFunction);
                    if (m_uTimerId == 0)
                    {
                        // timeEndPeriod undoes the earlier timeBeginPeriod so the calls stay
                        // paired; m_uTimerId is 0 here, so IsRunning stays false.
                        timeEndPeriod(dwPeriod);
                        throw new UserException(-3);
                    }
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
        /// タイマーを停止します (コールバック関数の中からも呼べます)。
        /// </summary>
        public void Stop()
        {
            lock (m_Lock)
            {
                if (m_uTimerId != 0)
                {
                    timeKillEvent(m_uTimerId);
                    // Uses the m_dwPeriod saved by Start, so it matches the value given to
                    // timeBeginPeriod. When the timer is not running, Stop does nothing.
                    timeEndPeriod(m_dwPeriod);
                    // Resetting the id to 0 makes IsRunning false and lets Start run again.
                    m_uTimerId = 0;
                }
            }
        }
    }
}

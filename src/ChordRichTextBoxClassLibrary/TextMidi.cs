/*
 * Owns the state for turning editor text into a standard MIDI file and starts that work on a
 * BackgroundWorker. The constructor wires the worker, sets middle C and the key, and resets the
 * per-run parameters that the note and chord methods read and write. CreateSmf starts a run with a
 * CreateSmfWorkArgument, and CreateSmfCancel only requests cancellation. The remaining helpers
 * read the editor lines and write to the host form's output area; each one marshals itself onto
 * the control's thread when called from the worker, and temp-file helpers name the intermediate
 * track files.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Threading;
using System.IO;
using System.Deployment.Application;

using MiddleCComboBoxClassLibrary;
using DeltaTimeComboBoxClassLibrary;
using AccompClassLibrary;
using FormExClassLibrary;
using UserExceptionClassLibrary;
using ChordRichTextBoxClassLibrary;

namespace ChordRichTextBoxClassLibrary
{
    public partial class TextMidi : IDisposable
    {
        /// <summary>
        /// The editor whose lines are read and whose form receives output; every UI helper below
        /// relies on it being non-null.
        /// </summary>
        private ChordRichTextBox m_ChordRichTextBox = null;

        /// <summary>
        /// The worker is created once in the constructor and reused, so only one run can be in
        /// progress at a time.
        /// </summary>
        private BackgroundWorker m_CreateSmfWorker = null;

        public const MiddleC DefaultMiddleC = MiddleC.C4;
        public const int DefaultChannelNo = 0;
        public const TimeBase DefaultTimeBase = DeltaTimeComboBoxClassLibrary.TimeBase.Tick480;
        public ushort TimeBase { get { return m_wTimeBase; } }
        public const int DefaultVelocity = 96;
        public const int DefaultAccompVelocity = 72;
        public const int DefaultTempo = 750000;
        public const int MaxTempo = 1024;
        public const int TimeBaseMin = 24;
        public const int TimeBaseMax = 1920;
        private ushort m_wTimeBase;
        /// <summary>
        /// The shared step-time state that the Set and Write methods update while parsing.
        /// </summary>
        private StepTime m_StepTime;
        private int m_nChannelNo;
        /// <summary>
        /// Added to the octave digits of a note token, and shown negated in the octave-range error
        /// messages.
        /// </summary>
        private int m_nOctaveOffset; //-2～+2
        /// <summary>
        /// Carried from one note to the next, so a note without an octave digit uses the last one
        /// set.
        /// </summary>
        private int m_nOctave;
        private int m_nGateTime;
        private int m_nVelocity;
        /// <summary>
        /// Per-letter semitone offsets for C through B, added only to plain letter notes in IsNote.
        /// </summary>
        private int[] m_nKey = new int[7] { 0, 0, 0, 0, 0, 0, 0 };
        /// <summary>
        /// Running total of step times from every note, rest and chord written; it is reset by
        /// InitializeParams.
        /// </summary>
        private uint m_uConductorDeltaTime;
        private List<ConductorCommand> m_ConductorCommandList;
        /// <summary>
        /// Notes whose note-off has not been written yet, each with its remaining gate time.
        /// </summary>
        private PlayingNoteList m_PlayingNoteList;

        /// <summary>
        /// The internal completion handler is added before the caller's handler, and a multicast
        /// event runs handlers in the order they were added, so CreateSmfWork_Completed runs first.
        /// </summary>
        public TextMidi(ChordRichTextBox chordRichTextBox, RunWorkerCompletedEventHandler runWorkerCompletedEventHandler) // コンストラクタ引数に RunWorkerCompletedEventHandler 追加
        {
            m_ChordRichTextBox = chordRichTextBox;

            // Thread, WaitCallback ⇒ BackgroundWorker に全面改定。.NET 1.x ⇒ .NET 2.0 の意味もある。

            // .NET 2.0 BackgroundWorker
            m_CreateSmfWorker = new BackgroundWorker();
            m_CreateSmfWorker.WorkerReportsProgress = false;//進捗報告 false（使用しない）
            m_CreateSmfWorker.WorkerSupportsCancellation = true; //非同期操作キャンセル true（使用する）
            m_CreateSmfWorker.DoWork += new DoWorkEventHandler(CreateSmfWork);
            m_CreateSmfWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(CreateSmfWork_Completed);

            // A null handler is skipped, so a caller can construct the object without being told
            // when the run finishes.
            if (runWorkerCompletedEventHandler != null)
            {
                m_CreateSmfWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(runWorkerCompletedEventHandler);
            }

            m_wTimeBase = 0;
            m_StepTime = new StepTime();
            m_ConductorCommandList = new List<ConductorCommand>();
            m_PlayingNoteList = new PlayingNoteList();
            // The middle C and key are set once here. InitializeParams does not touch them, so
            // they survive between runs.
            SetMiddleC(MiddleC.C4);
            ClearKey();
            InitializeParams();
        }
        /// <summary>
        /// Resets the per-run state: octave 5, the default channel, gate 480, the default velocity,
        /// zero conductor time, and empty step-time and playing-note state.
        /// </summary>
        public void InitializeParams()
        {
            m_nOctave = 5;
            m_nChannelNo = DefaultChannelNo;
            m_nGateTime = 480;
            m_nVelocity = DefaultVelocity;
            m_uConductorDeltaTime = 0;

            m_StepTime.Clear();
            m_PlayingNoteList.Clear();
        }
        /// <summary>
        /// With all offsets at 0, IsNote returns plain letter notes unchanged.
        /// </summary>
        private void ClearKey()
        {
            for (int i = 0; i < m_nKey.Length; i++)
            {
                m_nKey[i] = 0;
            }
        }
        /// <summary>
        /// Returns 1 once the run has been queued and -1 if the worker is missing or already busy.
        /// The MIDI result itself arrives through the RunWorkerCompleted handlers, not through this
        /// return value.
        /// </summary>
        public int CreateSmf(
            string strTitle,
            string strSmfName,
            MusicalTime musicalTime,
            string strArrangeStyle,
            AccompChordItem accompChordItemCreator,
            TimeBase timeBase,
            MiddleC middleC,
            int nTranspose)
        {
            int nRet = 1;
            try
            {
                if (m_CreateSmfWorker == null)
                {
                    throw new UserException(-1);
                }
                if (m_CreateSmfWorker.IsBusy)
                {
                    throw new UserException(-2);
                }
                //     スレッドプール スレッド上で BackgroundWorker の計算処理を開始します。
                // 引数:
                //   argument:
                //     実行されている計算の実行条件を表すパラメーター。

                m_CreateSmfWorker.RunWorkerAsync(new CreateSmfWorkArgument(strTitle, strSmfName, musicalTime, strArrangeStyle, accompChordItemCreator, timeBase, middleC, nTranspose));
            }
            catch (Exception /*exception*/ )
            {
                // The throws above only pick this branch: the codes are discarded and all failures
                // look alike to the caller.
                nRet = -1;
            }
            return nRet;
        }
        public void CreateSmfCancel()
        {
            try
            {
                if (m_CreateSmfWorker == null)
                {
                    throw new UserException(-1);
                }
                if (!m_CreateSmfWorker.IsBusy)
                {
                    throw new UserException(-2);
                }
                // Only sets the cancellation request; the running work must check for it. If no
                // run is in progress, the call does nothing.
                m_CreateSmfWorker.CancelAsync();
            }
            catch (Exception /*exception*/ )
            {
            }
        }

        /// <summary>
        /// The output helpers share one pattern. On a non-UI thread they Invoke themselves on the
        /// control's thread and then throw into the empty catch, so the calling thread never
        /// touches the form directly. Any failure, including a host form that is not a FormEx, is
        /// ignored.
        /// </summary>
        private void ClearOutputText()
        {
            try
            {
                if (m_ChordRichTextBox.InvokeRequired)
                {
                    m_ChordRichTextBox.Invoke(new ClearOutputTextDelegate(ClearOutputText));
                    throw new UserException(-1);
                }
                ((FormEx)m_ChordRichTextBox.FindForm()).OnMdiChildClearOutputText(new EventArgs());
            }
            catch (Exception /*exception*/ )
            {
            }
        }
        private void AppendOutputTextLine(OutputTextLineEventArgs outputTextLineEventArgs)
        {
            try
            {
                if (m_ChordRichTextBox.InvokeRequired)
                {
                    AppendOutputTextLineDelegate appendOutputTextLineDelegate = new AppendOutputTextLineDelegate(AppendOutputTextLine);
                    m_ChordRichTextBox.Invoke(appendOutputTextLineDelegate, new object[] { outputTextLineEventArgs });
                    throw new UserException(-1);
                }
                ((FormEx)m_ChordRichTextBox.FindForm()).OnMdiChildAppendOutputTextLine(outputTextLineEventArgs);
            }
            catch (Exception /*exception*/ )
            {
            }
        }
        private void AppendOutputNewLine()
        {
            try
            {
                if (m_ChordRichTextBox.InvokeRequired)
                {
                    m_ChordRichTextBox.Invoke(new AppendOutputNewLineDelegate(AppendOutputNewLine));
                    throw new UserException(-1);
                }
                ((FormEx)m_ChordRichTextBox.FindForm()).OnMdiChildAppendOutputNewLine(new EventArgs());
            }
            catch (Exception /*exception*/ )
            {
            }
        }
        /// <summary>
        /// Returns -1 when the line count cannot be read. When marshaled, the UI thread's count is
        /// kept and the throw only skips the direct read.
        /// </summary>
        private int GetNumOfTextBoxLines()
        {
            int nRet = -1;
            try
            {
                if (m_ChordRichTextBox.InvokeRequired)
                {
                    nRet = (int)m_ChordRichTextBox.Invoke(new GetNumOfTextBoxLinesDelegate(GetNumOfTextBoxLines));
                    throw new UserException(-1);
                }
                nRet = m_ChordRichTextBox.Lines.Length;
            }
            catch (Exception /*exception*/ )
            {
            }
            return nRet;
        }
        /// <summary>
        /// An out-of-range line number throws inside the try and yields an empty string, so the
        /// caller cannot tell an empty line from a missing one.
        /// </summary>
        private string GetTextBoxLine(int nLineNumber)
        {
            string strRet = string.Empty;
            try
            {
                if (m_ChordRichTextBox.InvokeRequired)
                {
                    GetTextBoxLineDelegate getTextBoxLineDelegate = new GetTextBoxLineDelegate(GetTextBoxLine);
                    strRet = (string)m_ChordRichTextBox.Invoke(getTextBoxLineDelegate, new object[] { nLineNumber });
                    throw new UserException(-1);
                }
                // This reads the whole Lines array on each call, so reading line by line repeats
                // that work for every line.
                strRet = m_ChordRichTextBox.Lines[nLineNumber];
            }
            catch (Exception /*exception*/ )
            {
            }
            return strRet;
        }
        /// <summary>
        /// Returns null when the lines cannot be read, so callers must check for null before using
        /// the array.
        /// </summary>
        private string[] GetTextBoxLines()
        {
            string[] strRet = null;
            try
            {
                if (m_ChordRichTextBox.InvokeRequired)
                {
                    strRet = (string[])m_ChordRichTextBox.Invoke(new GetTextBoxLinesDelegate(GetTextBoxLines));
                    throw new UserException(-1);
                }
                strRet = m_ChordRichTextBox.Lines;
            }
            catch (Exception /*exception*/ )
            {
            }
            return strRet;
        }
        /// <summary>
        /// GetTempFileName creates an empty, uniquely named file and returns its path. If that
        /// fails, a fixed name is built in the deployment data directory (for a network-deployed
        /// app) or the startup folder.
        /// </summary>
        private string CreateTempTrackFileName()
        {
            string strRet = string.Empty;
            try
            {
                strRet = System.IO.Path.GetTempFileName();
            }
            catch (Exception /*exception*/ )
            {
                strRet = Path.Combine(ApplicationDeployment.IsNetworkDeployed ? ApplicationDeployment.CurrentDeployment.DataDirectory : Application.StartupPath, Path.GetFileNameWithoutExtension(Application.ExecutablePath) + ".Track.tmp");
                //カレントDIR = ApplicationData + ThisDotexe + ".Track.tmp"
            }
            return strRet;
        }
        /// <summary>
        /// Same as CreateTempTrackFileName, but the fallback name includes nNo, so each
        /// accompaniment track falls back to a different file.
        /// </summary>
        private string CreateTempAccompTrackFileName(int nNo)
        {
            string strRet = string.Empty;
            try
            {
                strRet = System.IO.Path.GetTempFileName();
            }
            catch (Exception /*exception*/ )
            {
                strRet = Path.Combine(ApplicationDeployment.IsNetworkDeployed ? ApplicationDeployment.CurrentDeployment.DataDirectory : Application.StartupPath, Path.GetFileNameWithoutExtension(Application.ExecutablePath) + ".AccompTrack" + nNo.ToString() + ".tmp");
                // カレントDIR = ApplicationData + ThisDotexe + ".AccompTrack[1~9].tmp"
            }
            return strRet;
        }
    }
}

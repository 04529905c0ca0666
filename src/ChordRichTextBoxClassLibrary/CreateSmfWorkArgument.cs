/*
 * Carries values into and out of the work that creates Standard MIDI Files. CreateSmfWorkArgument
 * packs the title, output name, musical time, arrange style, chord item source, time base, middle
 * C setting and transpose amount into one object. Nothing can change those values after
 * construction. CreateSmfWorkResult returns the title, one or more produced file names and the
 * arrange style.
 */
using System;

using AccompClassLibrary;

namespace ChordRichTextBoxClassLibrary
{
    public class CreateSmfWorkArgument
    {
        private string m_strTitle;
        private string m_strSmfName;
        private MusicalTime m_MusicalTime;
        private string m_strArrangeStyle;
        private AccompChordItem m_AccompChordItemCreator;
        private DeltaTimeComboBoxClassLibrary.TimeBase m_TimeBase;
        MiddleCComboBoxClassLibrary.MiddleC m_MiddleC;
        private int m_nTranspose;

        public CreateSmfWorkArgument(string strTitle,
                                        string strSmfName,
                                        MusicalTime musicalTime,
                                        string strArrangeStyle,
                                        AccompChordItem accompChordItemCreator,
                                        DeltaTimeComboBoxClassLibrary.TimeBase timeBase,
                                        MiddleCComboBoxClassLibrary.MiddleC middleC,
                                        int nTranspose)
        {
            m_strTitle      = strTitle;
            m_strSmfName    = strSmfName;
            m_MusicalTime   = musicalTime;
            m_strArrangeStyle = strArrangeStyle;
            m_AccompChordItemCreator = accompChordItemCreator;
            m_TimeBase      = timeBase;
            m_MiddleC       = middleC;
            m_nTranspose    = nTranspose;
        }

        public string Title
        {
            get { return m_strTitle; }
        }
        public string SmfName
        {
            get { return m_strSmfName; }
        }
        public MusicalTime MusicalTime
        {
            get { return m_MusicalTime; }
        }
        /// <summary>
        /// The display text is looked up through LabeledEnumAttribute.GetLabel on every read, using
        /// the stored MusicalTime value.
        /// </summary>
        public string MusicalTimeString
        {
            get
            {
                return LabeledEnumAttributeClassLibrary.LabeledEnumAttribute.GetLabel(m_MusicalTime);
            }
        }
        public string ArrangeStyle
        {
            get { return m_strArrangeStyle; }
        }
        public AccompChordItem AccompChordItemCreator
        {
            get { return m_AccompChordItemCreator; }
        }
        public DeltaTimeComboBoxClassLibrary.TimeBase TimeBase
        {
            get { return m_TimeBase; }
        }
        public MiddleCComboBoxClassLibrary.MiddleC MiddleC
        {
            get { return m_MiddleC; }
        }
        public int Transpose
        {
            get { return m_nTranspose; }
        }
    }

    // ワーカースレッドからの戻り型
    public class CreateSmfWorkResult
    {
        public readonly string  Title;
        /// <summary>
        /// The readonly modifier fixes only the array reference, so callers can still change the
        /// array's elements.
        /// </summary>
        public readonly string[]  SmfNames;
        public readonly string  ArrangeStyle;

        public CreateSmfWorkResult(string strTitle, string[] strSmfNames, string strArrangeStyle)
        {
            Title = strTitle;
            SmfNames = strSmfNames;
            ArrangeStyle = strArrangeStyle;
        }

        /// <summary>
        /// Wraps the single name in a one-element array and leaves ArrangeStyle empty, so SmfName
        /// returns that same name.
        /// </summary>
        public CreateSmfWorkResult(string strTitle, string strSmfName)
            :this(strTitle, new string[] { strSmfName }, string.Empty)
        {
        }

        /// <summary>
        /// Leaves SmfNames null, so SmfName on a default result returns an empty string rather than
        /// throwing.
        /// </summary>
        public CreateSmfWorkResult()
            :this(string.Empty, (string[])null, string.Empty)
        {
        }

        /// <summary>
        /// Returns the first produced file name. A null or empty SmfNames array throws inside the
        /// try, and the catch turns that into an empty string, so callers can test for "" instead
        /// of checking the array.
        /// </summary>
        public string SmfName
        {
            get
            {
                string strSmfName = string.Empty;

                try
                {
                    strSmfName = SmfNames[0];
                }
                catch (Exception ex)
                {
                    ex.GetType();
                    strSmfName = string.Empty;
                }

                return strSmfName;
            }
        }
    }
}

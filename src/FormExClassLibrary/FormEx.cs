/*
 * Extends a Windows Forms form with three services: saving and restoring the window's position,
 * size and state in a small XML file, relaying notifications from child forms to an MDI parent or
 * owner through events declared on that parent, and showing message boxes from any thread.
 * LoadFormConfig should run before SaveFormConfig. It records the starting location, size and
 * state that FormConfigChanged compares against, and SaveFormConfig writes nothing while those are
 * unchanged. OnResize keeps a two-step history of WindowState that OpenIcon uses to undo a
 * minimize. The EventArgs classes at the end carry the data for the relayed child-form events.
 */
using System;
using System.Drawing;
using System.Management;
using System.Windows.Forms;
using System.Xml;
using System.Text;
using UserExceptionClassLibrary;

namespace FormExClassLibrary
{
    /// <summary>
    /// Base form for both parent and child windows: a parent subscribes to the events declared
    /// below, and a child calls the matching On methods to raise those events on its parent.
    /// </summary>
    public class FormEx : Form
    {

        /// <summary>
        /// Baseline restored location recorded at the end of LoadFormConfig; FormConfigChanged
        /// compares against it to decide whether SaveFormConfig has anything to write.
        /// </summary>
        private Point m_StartLocation;
        /// <summary>
        /// Baseline restored size, taken from RestoreBounds when the form was not Normal, so a
        /// maximized window's full-screen size is not what gets compared.
        /// </summary>
        private Size m_StartSize;
        /// <summary>
        /// Baseline WindowState after loading or after the fallback in LoadFormConfig.
        /// </summary>
        private FormWindowState m_StartWindowState;
        protected string[] m_strArgs;
        /// <summary>
        /// WindowState seen at the latest resize; it is copied into m_LastFormWindowState before
        /// being updated, so the pair holds the two most recent states.
        /// </summary>
        private FormWindowState m_CurrentFormWindowState;
        /// <summary>
        /// The state before the latest resize; OpenIcon restores to it, and it starts as Normal.
        /// </summary>
        private FormWindowState m_LastFormWindowState;

        /// <summary>
        /// Only the exact, case-sensitive text "Maximized" gives a maximized window; any other
        /// value, including "Minimized", yields Normal, so a form saved while minimized reopens
        /// normal.
        /// </summary>
        private void SetFormWindowStateValue(string strValue)
        {
            WindowState = strValue.Equals("Maximized") ? FormWindowState.Maximized : FormWindowState.Normal;
        }

        /// <summary>
        /// True when the top-left or top-right corner of the restored bounds lies inside any
        /// screen's working area. RestoreBounds is used so a maximized or minimized form is judged
        /// by its normal rectangle. Right is exclusive, hence Right - 1: a form at X 0 with width
        /// 800 has its last pixel column at 799. A form whose top edge is off every working area
        /// counts as off screen even if its lower part is visible.
        /// </summary>
        protected bool InScreen
        {
            get
            {
                foreach (Screen screen in Screen.AllScreens)
                {
                    if (screen.WorkingArea.Contains(RestoreBounds.Left, RestoreBounds.Top))
                    {
                        return true;
                    }
                    if (screen.WorkingArea.Contains(RestoreBounds.Right - 1, RestoreBounds.Top))
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Reads the XML written by SaveFormConfig and applies it. Returns 1 on success, or -1
        /// after falling back to a maximized window on the primary screen. The fallback handles
        /// every failure: a missing or malformed file, a non-numeric attribute, or a restored
        /// position that InScreen rejects. Elements are matched by local name at any depth, and a
        /// repeated element overwrites the earlier value.
        /// </summary>
        protected int LoadFormConfig(string strFileName)
        {
            int nReturn = 1;

            XmlTextReader xmlTextReader = null;
            try
            {
                // Set before any value is applied, so the Location read from the file is used
                // instead of a default start position.
                StartPosition = FormStartPosition.Manual;
                xmlTextReader = new XmlTextReader(strFileName);
                while (xmlTextReader.Read())
                {
                    if (xmlTextReader.NodeType == XmlNodeType.Element)
                    {
                        switch (xmlTextReader.LocalName)
                        {
                            case "Location":
                                // Attributes are read by position, not by name: the first is taken
                                // as X and the second as Y, matching the order in which
                                // SaveFormConfig writes them.
                                xmlTextReader.MoveToAttribute(0);
                                int x = Int32.Parse(xmlTextReader.Value);
                                xmlTextReader.MoveToAttribute(1);
                                int y = Int32.Parse(xmlTextReader.Value);
                                Location = new Point(x, y);
                                break;
                            case "Size":
                                // Same positional rule: first attribute is width, second is
                                // height.
                                xmlTextReader.MoveToAttribute(0);
                                int width = Int32.Parse(xmlTextReader.Value);
                                xmlTextReader.MoveToAttribute(1);
                                int height = Int32.Parse(xmlTextReader.Value);
                                Size = new Size(width, height);
                                break;
                            case "WindowState":
                                xmlTextReader.MoveToAttribute(0);
                                SetFormWindowStateValue(xmlTextReader.Value);
                                break;
                        }
                    }
                }
                // Checked only after every element has been applied, so the position is judged
                // with the loaded size. The thrown UserException serves only to route control into
                // the fallback below.
                if (!InScreen)
                {
                    throw new UserException(-1);
                }
            }
            catch (Exception)
            {
                // The fallback covers the full primary screen bounds, not its working area, and
                // then switches to CenterScreen and Maximized.
                this.Location = new Point(0, 0);
                this.Size = new Size(Screen.PrimaryScreen.Bounds.Size.Width, Screen.PrimaryScreen.Bounds.Size.Height);
                this.StartPosition = FormStartPosition.CenterScreen;
                this.WindowState = FormWindowState.Maximized;
                nReturn = -1;
            }
            finally
            {
                // Runs on both the success and fallback paths, so the baseline reflects whatever
                // was actually applied. RestoreBounds is used when the form is not Normal, so
                // these values match what SaveFormConfig would write.
                m_StartLocation = WindowState == FormWindowState.Normal ? Location : RestoreBounds.Location;
                m_StartSize = WindowState == FormWindowState.Normal ? Size : RestoreBounds.Size;
                m_StartWindowState = WindowState;

                // The reader is closed even when parsing failed, so the file is not left open.
                if (xmlTextReader != null)
                {
                    xmlTextReader.Close();
                    xmlTextReader = null;
                }
            }
            return nReturn;
        }

        /// <summary>
        /// Compares the values SaveFormConfig would write against the baseline from LoadFormConfig.
        /// If LoadFormConfig was never called, that baseline is an empty point, a zero size and the
        /// Normal state, so almost any form reports a change.
        /// </summary>
        protected bool FormConfigChanged
        {
            get
            {
                if ((WindowState == FormWindowState.Normal ? Location : RestoreBounds.Location) != m_StartLocation)
                {
                    return true;
                }
                if ((WindowState == FormWindowState.Normal ? Size : RestoreBounds.Size) != m_StartSize)
                {
                    return true;
                }
                if (WindowState != m_StartWindowState)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Writes the form's restored position and size and its current state. Returns 1 when
        /// written, the code carried by UserException(0) when nothing changed since loading, and -1
        /// on any other failure. Example: a window maximized from a normal rectangle at (100, 50)
        /// sized 800 by 600 saves X 100, Y 50, Width 800, Height 600 and Value Maximized. Output is
        /// UTF-16, indented by four spaces, with a standalone declaration.
        /// </summary>
        protected int SaveFormConfig(string strFileName)
        {
            int nReturn = 1;

            XmlTextWriter xmlTextWriter = null;
            try
            {
                if (!FormConfigChanged)
                {
                    // Caught below, where the code given here becomes the return value; the file
                    // is not touched.
                    throw new UserException(0);
                }
                // Opening the writer creates or overwrites the file.
                xmlTextWriter = new XmlTextWriter(strFileName, Encoding.Unicode);
                xmlTextWriter.Formatting = Formatting.Indented;
                xmlTextWriter.Indentation = 4;
                xmlTextWriter.WriteStartDocument(true);
                xmlTextWriter.WriteStartElement("Config");

                xmlTextWriter.WriteStartElement("Location");
                // RestoreBounds is used whenever the form is not Normal, so a maximized or
                // minimized window saves its normal rectangle. X must be written before Y because
                // LoadFormConfig reads attributes by position.
                xmlTextWriter.WriteAttributeString("X", (WindowState == FormWindowState.Normal ? Location.X.ToString() : RestoreBounds.Location.X.ToString()));
                xmlTextWriter.WriteAttributeString("Y", (WindowState == FormWindowState.Normal ? Location.Y.ToString() : RestoreBounds.Location.Y.ToString()));
                xmlTextWriter.WriteEndElement();

                xmlTextWriter.WriteStartElement("Size");
                // Same order rule as Location: Width first, then Height.
                xmlTextWriter.WriteAttributeString("Width", (WindowState == FormWindowState.Normal ? Width.ToString() : RestoreBounds.Width.ToString()));
                xmlTextWriter.WriteAttributeString("Height", (WindowState == FormWindowState.Normal ? Height.ToString() : RestoreBounds.Height.ToString()));
                xmlTextWriter.WriteEndElement();

                xmlTextWriter.WriteStartElement("WindowState");
                // The enum name, such as Normal, Maximized or Minimized; only Maximized is
                // restored as such on load.
                xmlTextWriter.WriteAttributeString("Value", WindowState.ToString());
                xmlTextWriter.WriteEndElement();

                xmlTextWriter.WriteEndElement();
                xmlTextWriter.WriteEndDocument();
            }
            catch (UserException exception)
            {
                nReturn = exception.Code;
            }
            catch (Exception)
            {
                nReturn = -1;
            }
            finally
            {
                // Close runs on every path, including after an exception, so the file handle is
                // released.
                if (xmlTextWriter != null)
                {
                    xmlTextWriter.Close();
                    xmlTextWriter = null;
                }
            }
            return nReturn;
        }

        /// <summary>
        /// Updates the state history before the base class raises Resize, so Resize handlers
        /// already see the new value in LastWindowState.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            // Order matters: swapping these two lines would make both fields equal. Example: a
            // maximized form that is then minimized ends with last Maximized and current
            // Minimized.
            m_LastFormWindowState = m_CurrentFormWindowState;
            m_CurrentFormWindowState = WindowState;
            base.OnResize(e);
        }

        /// <summary>
        /// The state before the most recent resize. It equals the current state when a resize did
        /// not change WindowState, such as dragging the border of a normal window.
        /// </summary>
        public FormWindowState LastWindowState
        {
            get
            {
                return m_LastFormWindowState;
            }
        }

        public bool IsIconic
        {
            get
            {
                return WindowState == FormWindowState.Minimized;
            }
        }

        /// <summary>
        /// Restores a minimized form to the state it had before minimizing, such as Maximized,
        /// instead of always Normal; does nothing when the form is not minimized.
        /// </summary>
        public void OpenIcon()
        {
            if (IsIconic)
            {
                WindowState = m_LastFormWindowState;
            }
        }

        #region Constructors

        /// <summary>
        /// Before any resize has happened, OpenIcon restores to Normal.
        /// </summary>
        public FormEx()
        {
            this.m_strArgs = null;

            m_CurrentFormWindowState = this.WindowState;
            m_LastFormWindowState = FormWindowState.Normal;
        }

        #endregion


        #region Properties

        /// <summary>
        /// Stores and returns the array reference as given; no copy is made in either direction.
        /// </summary>
        public string[] Args
        {
            set
            {
                this.m_strArgs = value;
            }
            get
            {
                return this.m_strArgs;
            }
        }

        #endregion


        #region Methods

        /// <summary>
        /// Places the form at the given point, then shifts it so its right and bottom edges stay
        /// within the bounds of the screen holding it, then shifts it again so left and top are not
        /// negative. Example: on a screen 1920 wide, a form 300 wide placed at X 1800 has Right
        /// 2100, so the offset is -180 and X becomes 1620. The left/top step runs last, so a form
        /// larger than the screen keeps its top-left corner visible.
        /// </summary>
        public void SetLocationInScreen(Point location)
        {
            this.Location = location;

            // Read after the first assignment, so the screen is chosen from the requested
            // position. These are full screen bounds, not the working area.
            int nScreenRight = Screen.GetBounds(this).Right;
            int nScreenBottom = Screen.GetBounds(this).Bottom;

            int nOffsetX = this.Right > nScreenRight ? nScreenRight - this.Right : 0;
            int nOffsetY = this.Bottom > nScreenBottom ? nScreenBottom - this.Bottom : 0;

            location.Offset(nOffsetX, nOffsetY);
            this.Location = location;

            // Measured after the first shift, so both corrections accumulate in the same location
            // value. The check is against 0, not against the screen's own left or top edge.
            nOffsetX = this.Left < 0 ? 0 - this.Left : 0;
            nOffsetY = this.Top < 0 ? 0 - this.Top : 0;

            location.Offset(nOffsetX, nOffsetY);
            this.Location = location;
        }

        #endregion


        #region Events

        /// <summary>
        /// A parent form subscribes to these events, and its children raise them through the On
        /// methods below, always passing the child itself as sender.
        /// </summary>
        public delegate void MdiChildEnterEventHandler(object sender, EventArgs e);
        public event MdiChildEnterEventHandler MdiChildEnter;

        public delegate void MdiChildDragEnterEventHandler(object sender, DragEventArgs e);
        public event MdiChildDragEnterEventHandler MdiChildDragEnter;

        public delegate void MdiChildDragDropEventHandler(object sender, DragEventArgs e);
        public event MdiChildDragDropEventHandler MdiChildDragDrop;

        public delegate void MdiChildCaptionChangedEventHandler(object sender, EventArgs e);
        public event MdiChildCaptionChangedEventHandler MdiChildCaptionChanged;

        public delegate void MdiChildTextChangedEventHandler(object sender, EventArgs e);
        public event MdiChildTextChangedEventHandler MdiChildTextChanged;

        public delegate void MdiChildTextSelectionChangedEventHandler(object sender, TextSelectionChangedEventArgs e);
        public event MdiChildTextSelectionChangedEventHandler MdiChildTextSelectionChanged;

        public delegate void MdiChildZoomChangedEventHandler(object sender, ZoomChangedEventArgs e);
        public event MdiChildZoomChangedEventHandler MdiChildZoomChanged;

        public delegate void MdiChildProgressChangedEventHandler(object sender, ProgressChangedEventArgs e);
        public event MdiChildProgressChangedEventHandler MdiChildProgressChanged;

        public delegate void MdiChildNotifyCreateEventHandler(object sender, NotifyCreateEventArgs e);
        public event MdiChildNotifyCreateEventHandler MdiChildNotifyCreate;

        public delegate void MdiChildShowFontDialogEventHandler(object sender, ShowFontDialogEventArgs e);
        public event MdiChildShowFontDialogEventHandler MdiChildShowFontDialog;

        public delegate void MdiChildClearOutputTextEventHandler(object sender, EventArgs e);
        public event MdiChildClearOutputTextEventHandler MdiChildClearOutputText;

        public delegate void MdiChildAppendOutputTextLineEventHandler(object sender, OutputTextLineEventArgs e);
        public event MdiChildAppendOutputTextLineEventHandler MdiChildAppendOutputTextLine;

        public delegate void MdiChildAppendOutputNewLineEventHandler(object sender, EventArgs e);
        public event MdiChildAppendOutputNewLineEventHandler MdiChildAppendOutputNewLine;

        public delegate void MdiChildPlayTextEventHandler(object sender, EventArgs e);
        public event MdiChildPlayTextEventHandler MdiChildPlayText;

        public delegate void MdiChildCreateSmfEventHandler(object sender, EventArgs e);
        public event MdiChildCreateSmfEventHandler MdiChildCreateSmf;

        public delegate void MdiChildCreateSmfWorkCompletedEventHandler(object sender, CreateSmfWorkCompletedEventArgs e);
        public event MdiChildCreateSmfWorkCompletedEventHandler MdiChildCreateSmfWorkCompleted;

        /// <summary>
        /// These two go to the Owner instead of the MdiParent.
        /// </summary>
        public delegate void ChildFormDragDropEventHandler(object sender, DragEventArgs e);
        public event ChildFormDragDropEventHandler ChildFormDragDrop;

        public delegate void ChildFormShowOptionFormEventHandler(object sender, ChildFormShowOptionFormEventArgs e);
        public event ChildFormShowOptionFormEventHandler ChildFormShowOptionForm;

        #endregion


        #region Event-handling methods

        /// <summary>
        /// Raises MdiChildEnter on the MDI parent with this child as sender. Every exception is
        /// swallowed, so the call silently does nothing when there is no MDI parent, the parent is
        /// not a FormEx, or nobody has subscribed, and a handler's exception never reaches the
        /// caller. The other On methods below follow the same pattern.
        /// </summary>
        protected virtual void OnMdiChildEnter(EventArgs e)
        {
            try
            {
                ((FormEx)this.MdiParent).MdiChildEnter(this, e);
            }
            catch (Exception)
            {
            }
        }

        protected virtual void OnMdiChildDragEnter(DragEventArgs e)
        {
            try
            {
                ((FormEx)this.MdiParent).MdiChildDragEnter(this, e);
            }
            catch (Exception)
            {
            }
        }

        protected virtual void OnMdiChildDragDrop(DragEventArgs e)
        {
            try
            {
                ((FormEx)this.MdiParent).MdiChildDragDrop(this, e);
            }
            catch (Exception)
            {
            }
        }

        protected virtual void OnMdiChildCaptionChanged(EventArgs e)
        {
            try
            {
                ((FormEx)this.MdiParent).MdiChildCaptionChanged(this, e);
            }
            catch (Exception)
            {
            }
        }

        protected virtual void OnMdiChildTextChanged(EventArgs e)
        {
            try
            {
                ((FormEx)this.MdiParent).MdiChildTextChanged(this, e);
            }
            catch (Exception)
            {
            }
        }

        protected virtual void OnMdiChildTextSelectionChanged(TextSelectionChangedEventArgs e)
        {
            try
            {
                ((FormEx)this.MdiParent).MdiChildTextSelectionChanged(this, e);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// From here on the On methods are public, so code outside the child form can also raise
        /// these events on the parent.
        /// </summary>
        public virtual void OnMdiChildZoomChanged(ZoomChangedEventArgs e)
        {
            try
            {
                ((FormEx)this.MdiParent).MdiChildZoomChanged(this, e);
            }
            catch (Exception)
            {
            }
        }

        public virtual void OnMdiChildProgressChanged(ProgressChangedEventArgs e)
        {
            try
            {
                ((FormEx)this.MdiParent).MdiChildProgressChanged(this, e);
            }
            catch (Exception)
            {
            }
        }

        public virtual void OnMdiChildNotifyCreate(NotifyCreateEventArgs e)
        {
            try
            {
                ((FormEx)this.MdiParent).MdiChildNotifyCreate(this, e);
            }
            catch (Exception)
            {
            }
        }

        public virtual void OnMdiChildShowFontDialog(ShowFontDialogEventArgs e)
        {
            try
            {
                ((FormEx)this.MdiParent).MdiChildShowFontDialog(this, e);
            }
            catch (Exception)
            {
            }
        }

        public virtual void OnMdiChildClearOutputText(EventArgs e)
        {
            try
            {
                ((FormEx)this.MdiParent).MdiChildClearOutputText(this, e);
            }
            catch (Exception)
            {
            }
        }

        public virtual void OnMdiChildAppendOutputTextLine(OutputTextLineEventArgs e)
        {
            try
            {
                ((FormEx)this.MdiParent).MdiChildAppendOutputTextLine(this, e);
            }
            catch (Exception)
            {
            }
        }

        public virtual void OnMdiChildAppendOutputNewLine(EventArgs e)
        {
            try
            {
                ((FormEx)this.MdiParent).MdiChildAppendOutputNewLine(this, e);
            }
            catch (Exception)
            {
            }
        }

        public virtual void OnMdiChildPlayText(EventArgs e)
        {
            try
            {
                ((FormEx)this.MdiParent).MdiChildPlayText(this, e);
            }
            catch (Exception)
            {
            }
        }

        public virtual void OnMdiChildCreateSmf(EventArgs e)
        {
            try
            {
                ((FormEx)this.MdiParent).MdiChildCreateSmf(this, e);
            }
            catch (Exception)
            {
            }
        }

        public virtual void OnMdiChildCreateSmfWorkCompleted(CreateSmfWorkCompletedEventArgs e)
        {
            try
            {
                ((FormEx)this.MdiParent).MdiChildCreateSmfWorkCompleted(this, e);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Sends the event to the owner form rather than the MDI parent; exceptions are swallowed
        /// in the same way.
        /// </summary>
        protected virtual void OnChildFormDragDrop(DragEventArgs e)
        {
            try
            {
                ((FormEx)this.Owner).ChildFormDragDrop(this, e);
            }
            catch (Exception)
            {
            }
        }

        protected virtual void OnChildFormShowOptionForm(ChildFormShowOptionFormEventArgs e)
        {
            try
            {
                ((FormEx)this.Owner).ChildFormShowOptionForm(this, e);
            }
            catch (Exception)
            {
            }
        }

        #endregion


        #region Auxiliary

        /// <summary>
        /// Has the same signature as MsgBox, so MsgBox can pass itself to Invoke.
        /// </summary>
        private delegate void MsgBoxDelegate(string strText, string strCaption, MessageBoxIcon messageBoxIcon);
        
        /// <summary>
        /// Shows an OK box owned by this form from any thread. Off the UI thread it calls itself
        /// again through Invoke, which blocks until the UI thread has shown the box. The
        /// UserException thrown afterwards only skips the direct call below and is caught at once.
        /// Each newline in the text gets CreateSpaceString(4) padding before it, and the same
        /// padding is added at the end. The caption becomes the given caption plus " - " plus the
        /// product name. All exceptions are ignored, so the caller never sees a failure.
        /// </summary>
        public void MsgBox(string strText, string strCaption, MessageBoxIcon messageBoxIcon)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    MsgBoxDelegate msgBoxDelegate = new MsgBoxDelegate(MsgBox);
                    this.Invoke(msgBoxDelegate, new object[] { strText, strCaption, messageBoxIcon });
                    // Without this, the box would be shown a second time from the worker thread.
                    throw new UserException(-1);
                }
                MessageBox.Show(this, strText.Replace(Environment.NewLine, StandardClassLibrary.StringInfo.CreateSpaceString(4) + Environment.NewLine) + StandardClassLibrary.StringInfo.CreateSpaceString(4), strCaption + " - " + Application.ProductName, MessageBoxButtons.OK, messageBoxIcon);
            }
            catch (Exception)
            {
            }
        }

        private delegate void InfoMsgDelegate(string strText);

        /// <summary>
        /// Same marshalling and padding as MsgBox, with an information icon and the
        /// Resources.Message caption.
        /// </summary>
        public void InfoMsg(string strText)
        {
           try
            {
                if (this.InvokeRequired)
                {
                    InfoMsgDelegate infoMsgDelegate = new InfoMsgDelegate(InfoMsg);
                    this.Invoke(infoMsgDelegate, new object[] { strText });
                    throw new UserException(-1);
                }
                MessageBox.Show(this, strText.Replace(Environment.NewLine, StandardClassLibrary.StringInfo.CreateSpaceString(4) + Environment.NewLine) + StandardClassLibrary.StringInfo.CreateSpaceString(4), Project.Properties.Resources.Message + " - " + Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception)
            {
            }
        }

        private delegate void WarMsgDelegate(string strText);

        /// <summary>
        /// Same as InfoMsg but with a warning icon.
        /// </summary>
        public void WarMsg(string strText)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    WarMsgDelegate warnMsgDelegate = new WarMsgDelegate(WarMsg);
                    this.Invoke(warnMsgDelegate, new object[] { strText });
                    throw new UserException(-1);
                }
                MessageBox.Show(this, strText.Replace(Environment.NewLine, StandardClassLibrary.StringInfo.CreateSpaceString(4) + Environment.NewLine) + StandardClassLibrary.StringInfo.CreateSpaceString(4), Project.Properties.Resources.Message + " - " + Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (Exception)
            {
            }
        }

        private delegate void ErrMsgDelegate(string strText);

        /// <summary>
        /// Same as InfoMsg but with an error icon and the Resources.ErrorMessage caption.
        /// </summary>
        public void ErrMsg(string strText)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    ErrMsgDelegate errMsgDelegate = new ErrMsgDelegate(ErrMsg);
                    this.Invoke(errMsgDelegate, new object[] { strText });
                    throw new UserException(-1);
                }
                MessageBox.Show(this, strText.Replace(Environment.NewLine, StandardClassLibrary.StringInfo.CreateSpaceString(4) + Environment.NewLine) + StandardClassLibrary.StringInfo.CreateSpaceString(4), Project.Properties.Resources.ErrorMessage + " - " + Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception)
            {
            }
        }

        private delegate bool YesNoMsgDelegate(string strText);

        /// <summary>
        /// Returns true for Yes and false for No. The marshalled result is stored before the
        /// UserException is thrown, so a caller on a worker thread gets the UI thread's answer. If
        /// showing the box fails, the initial true is returned.
        /// </summary>
        public bool YesNoMsg(string strText)
        {
            bool bReturn = true;
            try
            {
                if (this.InvokeRequired)
                {
                    YesNoMsgDelegate yesNoMsgDelegate = new YesNoMsgDelegate(YesNoMsg);
                    bReturn = (bool)this.Invoke(yesNoMsgDelegate, new object[] { strText });
                    throw new UserException(-1);
                }
                bReturn = MessageBox.Show(this, strText.Replace(Environment.NewLine, StandardClassLibrary.StringInfo.CreateSpaceString(4) + Environment.NewLine) + StandardClassLibrary.StringInfo.CreateSpaceString(4), Project.Properties.Resources.Message + " - " + Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
            }
            catch (Exception)
            {
            }
            return bReturn;
        }

        private delegate bool YesNoWarMsgDelegate(string strText);

        /// <summary>
        /// Same as YesNoMsg with a warning icon; a failure also returns true.
        /// </summary>
        public bool YesNoWarMsg(string strText)
        {
            bool bReturn = true;
            try
            {
                if (InvokeRequired)
                {
                    YesNoWarMsgDelegate yesNoWarMsgDelegate = new YesNoWarMsgDelegate(YesNoWarMsg);
                    bReturn = (bool)Invoke(yesNoWarMsgDelegate, new object[] { strText });
                    throw new UserException(-1);
                }
                bReturn = MessageBox.Show(this, strText.Replace(Environment.NewLine, StandardClassLibrary.StringInfo.CreateSpaceString(4) + Environment.NewLine) + StandardClassLibrary.StringInfo.CreateSpaceString(4), Project.Properties.Resources.Message + " - " + Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes;
            }
            catch (Exception)
            {
            }
            return bReturn;
        }

        private delegate DialogResult YesNoCancelMsgDelegate(string strText);

        /// <summary>
        /// Returns Yes, No or Cancel as chosen. DialogResult.None is returned when showing fails,
        /// so None means no answer rather than Cancel.
        /// </summary>
        public DialogResult YesNoCancelMsg(string strText)
        {
            DialogResult dialogResult = DialogResult.None;
            try
            {
                if (InvokeRequired)
                {
                    YesNoCancelMsgDelegate yesNoCancelDelegate = new YesNoCancelMsgDelegate(YesNoCancelMsg);
                    dialogResult = (DialogResult)Invoke(yesNoCancelDelegate, new object[] { strText });
                    throw new UserException(-1);
                }
                dialogResult = MessageBox.Show(this, strText.Replace(Environment.NewLine, StandardClassLibrary.StringInfo.CreateSpaceString(4) + Environment.NewLine) + StandardClassLibrary.StringInfo.CreateSpaceString(4), Project.Properties.Resources.Message + " - " + Application.ProductName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            }
            catch (Exception)
            {
            }
            return dialogResult;
        }

        private delegate DialogResult YesNoCancelWarMsgDelegate(string strText);

        /// <summary>
        /// Same as YesNoCancelMsg with a warning icon; a failure also returns None.
        /// </summary>
        public DialogResult YesNoCancelWarMsg(string strText)
        {
            DialogResult dialogResult = DialogResult.None;
            try
            {
                if (InvokeRequired)
                {
                    YesNoCancelWarMsgDelegate yesNoCancelWarMsgDelegate = new YesNoCancelWarMsgDelegate(YesNoCancelWarMsg);
                    dialogResult = (DialogResult)Invoke(yesNoCancelWarMsgDelegate, new object[] { strText });
                    throw new UserException(-1);
                }
                dialogResult = MessageBox.Show(this, strText.Replace(Environment.NewLine, StandardClassLibrary.StringInfo.CreateSpaceString(4) + Environment.NewLine) + StandardClassLibrary.StringInfo.CreateSpaceString(4), Project.Properties.Resources.Message + " - " + Application.ProductName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
            }
            catch (Exception)
            {
            }
            return dialogResult;
        }

        #endregion

    }


    /// <summary>
    /// Carries a line, a column, a font and a font colour for MdiChildTextSelectionChanged; the
    /// font reference is stored as given.
    /// </summary>
    public class TextSelectionChangedEventArgs : EventArgs
    {

        private int m_nLine;
        private int m_nColumn;
        private Font m_Font;
        private Color m_FontColor;


        public TextSelectionChangedEventArgs(int nLine, int nColumn, Font font, Color fontColor)
        {
            m_nLine = nLine;
            m_nColumn = nColumn;
            m_Font = font;
            m_FontColor = fontColor;
        }


        public int Line
        {
            get
            {
                return m_nLine;
            }
        }


        public int Column
        {
            get
            {
                return m_nColumn;
            }
        }

        public Font Font
        {
            get
            {
                return m_Font;
            }
        }

        public Color FontColor
        {
            get
            {
                return m_FontColor;
            }
        }

    }


    /// <summary>
    /// Carries a single zoom value for MdiChildZoomChanged.
    /// </summary>
    public class ZoomChangedEventArgs : EventArgs
    {

        private int m_nZoom;


        public ZoomChangedEventArgs(int nZoom)
        { 
            m_nZoom = nZoom;
        }


        public int Zoom
        {
            get
            {
                return m_nZoom;
            }
        }

    }


    /// <summary>
    /// Carries a progress value, its maximum and a message for MdiChildProgressChanged.
    /// </summary>
    public class ProgressChangedEventArgs : EventArgs
    {

        private int m_nValue;
        private int m_nMax;
        private string m_strMessage;


        public ProgressChangedEventArgs(int nValue, int nMax, string strMessage)
        {
            m_nValue = nValue;
            m_nMax = nMax;
            m_strMessage = strMessage;
        }


        public int Value
        {
            get
            {
                return m_nValue;
            }
        }


        public int Max
        {
            get
            {
                return m_nMax;
            }
        }


        /// <summary>
        /// Value as a percentage of Max: Value 25 with Max 200 gives 2500 / 200 = 12.5. With Max 0,
        /// the float division yields infinity or NaN instead of throwing.
        /// </summary>
        public float Percentage
        {
            get
            {
                return (float)(m_nValue * 100) / (float)m_nMax;
            }
        }


        public string Message
        {
            get
            {
                return m_strMessage;
            }
        }

    }


    /// <summary>
    /// Carries a title and a text for MdiChildNotifyCreate.
    /// </summary>
    public class NotifyCreateEventArgs : EventArgs
    {

        private string m_strTitle;
        private string m_strText;


        public NotifyCreateEventArgs(string strTitle, string strText)
        {
            m_strTitle = strTitle;
            m_strText = strText;
        }


        public string Title
        {
            get{ return m_strTitle; }
        }


        public string Text
        {
            get { return m_strText; }
        }

    }


    /// <summary>
    /// Carries a ChildForm reference for MdiChildShowFontDialog.
    /// </summary>
    public class ShowFontDialogEventArgs : EventArgs
    {

        private ChildFormClassLibrary.ChildForm m_ChildForm;


        public ShowFontDialogEventArgs(ChildFormClassLibrary.ChildForm childForm)
        {
            m_ChildForm = childForm;
        }


        public ChildFormClassLibrary.ChildForm ChildForm
        {
            get
            {
                return m_ChildForm;
            }
        }

    }


    /// <summary>
    /// Carries a line type, a line number and a text for MdiChildAppendOutputTextLine.
    /// </summary>
    public class OutputTextLineEventArgs : EventArgs
    {

        private OutputTextLineType m_OutputTextLineType;
        private int m_nLineNumber;
        private string m_strText;


        public OutputTextLineEventArgs(OutputTextLineType outputTextLineType, int nLineNumber, string strText)
        {
            m_OutputTextLineType = outputTextLineType;
            m_nLineNumber = nLineNumber;
            m_strText = strText;
        }

        /// <summary>
        /// Shortcut for plain text: type OutputTextLineType.Text and line number -1.
        /// </summary>
        public OutputTextLineEventArgs(string strText) : this(OutputTextLineType.Text, -1, strText)
        {
        }

        public OutputTextLineType OutputTextLineType
        {
            get
            {
                return m_OutputTextLineType;
            }
        }

        public int LineNumber
        {
            get
            {
                return m_nLineNumber;
            }
        }

        public string Text
        {
            get
            {
                return m_strText;
            }
        }

    }


    /// <summary>
    /// Carries a title, a list of names and an arrange-style string for
    /// MdiChildCreateSmfWorkCompleted; the array is stored as given.
    /// </summary>
    public class CreateSmfWorkCompletedEventArgs : EventArgs
    {

        private string m_strTitle;
        private string[] m_strSmfNames;
        private string m_strArrangeStyle;


        public CreateSmfWorkCompletedEventArgs(string strTitle, string[] strSmfNames, string strArrangeStyle)
        {
            m_strTitle = strTitle;
            m_strSmfNames = strSmfNames;
            m_strArrangeStyle = strArrangeStyle;
        }


        /// <summary>
        /// Empty title and arrange style with a null SmfNames, so consumers of SmfNames must handle
        /// null.
        /// </summary>
        public CreateSmfWorkCompletedEventArgs()
            : this(string.Empty, null, string.Empty)
        {
        }


        public string Title
        {
            get
            {
                return m_strTitle;
            }
        }


        public string[] SmfNames
        {
            get
            {
                return m_strSmfNames;
            }
        }


        public string ArrangeStyle
        {
            get
            {
                return m_strArrangeStyle;
            }
        }

    }


    /// <summary>
    /// Carries a tab index for ChildFormShowOptionForm, exposed as a public readonly field rather
    /// than a property.
    /// </summary>
    public class ChildFormShowOptionFormEventArgs : EventArgs
    {

        public readonly int TabIndex;


        public ChildFormShowOptionFormEventArgs(int nTabIndex)
        {
            TabIndex = nTabIndex;
        }

    }


}

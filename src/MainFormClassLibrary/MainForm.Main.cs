/*
 * Builds and runs the MDI main window: it creates the shared MIDI player, dialogs and tool windows
 * once, then hands them to the document windows it opens. Startup restores each saved settings
 * file from a per-user folder, applies the options, and opens the command-line files or a blank
 * document; closing reverses this once all documents have agreed to close. Document windows report
 * selection, zoom, progress and MIDI-build events back through handlers here, which refresh the
 * menus, toolbars and status bar. Printing, page setup and the margin guide lines all read one
 * PrintDocument, whose page settings persist between runs. Errors travel as UserException: code 0
 * aborts quietly and a negative code shows its message.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using ChildFormClassLibrary;
using FormExClassLibrary;
using UserExceptionClassLibrary;

namespace MainFormClassLibrary
{
    /// <summary>
    /// メインフォーム ( 構築、設定ファイル、文書の管理、子フォームからの通知、印刷 )
    /// </summary>
    public partial class MainForm
    {
        #region 定数
        // 設定ファイルの名前 ( 設定フォルダに置く )
        const string MAIN_FORM_CONFIG_FILE_NAME = "MainForm.xml";
        const string CONFIG_FILE_NAME = "Config.xml";
        const string OPTION_FILE_NAME = "Option.xml";
        const string FILE_HISTORY_FILE_NAME = "FileHistory.xml";
        const string FIND_FORM_CONFIG_FILE_NAME = "FindForm.xml";
        const string REPLACE_FORM_CONFIG_FILE_NAME = "ReplaceForm.xml";
        const string FORM_CREATE_FILE_WIZARD_CONFIG_FILE_NAME = "FormCreateFileWizard.xml";
        const string FORM_KEYBOARD_INPUT_CONFIG_FILE_NAME = "FormKeyBoardInput.xml";
        const string FORM_SCORE_INPUT_CONFIG_FILE_NAME = "FormScoreInput.xml";
        /// <summary>
        /// ConfigFileName joins each of these names to ConfigDirectory; MainForm_Load reads them
        /// and MainForm_FormClosing writes the same set back.
        /// </summary>
        const string PRINT_SETTINGS_FILE_NAME = "PrintSettings.xml";

        // 新規文書のキャプション
        const string NEW_FILE_CAPTION = "無題";

        // ズームの選択肢 ( % )
        static readonly int[] ZOOM_VALUES = new int[] { 25, 50, 75, 100, 125, 150, 200, 300, 400 };

        // フォントサイズの選択肢
        static readonly float[] FONT_SIZES = new float[] {
            8, 9, 10, 10.5F, 11, 12, 14, 16, 18, 20, 22, 24, 26, 28, 36, 48, 72 };
        #endregion 定数

        #region フィールド
        // フォントの色ボタンの色
        private Color m_FontColor = Color.Red;

        // 書式バーを更新中 ( 選択範囲の書式を表示している間は、書式を設定しない )
        private bool m_fUpdatingFormatToolStrip = false;
        #endregion フィールド

        #region コンストラクタ
        /// <summary>
        /// Order matters here: InitializeComponent must run first because later steps touch
        /// designer controls. m_MidiPlayEx must exist before ChordPlay2 and the input and player
        /// forms receive it by reference, and the save-MIDI dialog must exist before the player
        /// form takes it.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();

            // This default snapshot lasts until LoadConfig replaces it with the state read back
            // from the controls.
            m_StartConfig = new ConfigClassLibrary.Config();
            m_SplashForm = null;
            m_fShowFormErrorMsgOfUpdate = true;

            // MIDI
            m_MidiPlayEx = new MidiPlayExClassLibrary.MidiPlayEx();
            m_ChordPlay2 = new ChordPlay2ClassLibrary.ChordPlay2(ref m_MidiPlayEx);

            // ダイアログ
            m_OpenTextFileDialog = new OpenTextFileDialogClassLibrary.OpenTextFileDialog();
            m_SaveTextFileDialog = new SaveTextFileDialogClassLibrary.SaveTextFileDialog();
            m_SaveSmfDialog = new SaveSmfDialogClassLibrary.SaveSmfDialog();
            m_FormCreateFileWizard = new FormCreateFileWizardClassLibrary.FormCreateFileWizard();
            m_FindForm = new FindFormClassLibrary.FindForm();
            m_ReplaceForm = new ReplaceFormClassLibrary.ReplaceForm();
            m_FormScoreInput = new FormScoreInputClassLibrary.FormScoreInput(ref m_MidiPlayEx);
            m_FormKeyBoardInput = new FormKeyBoardInputClassLibrary.FormKeyBoardInput(ref m_MidiPlayEx);
            m_MidiPlayerParentForm = new MidiPlayerParentFormClassLibrary.MidiPlayerParentForm(
                ref m_MidiPlayEx, ref m_SaveSmfDialog);
            m_OutputForm = new OutputFormClassLibrary.OutputForm();
            m_OptionForm = new OptionFormClassLibrary.OptionForm();

            // 最近使ったファイル
            m_FileHistory = new FileHistoryClassLibrary.FileHistory(
                m_MenuItemFilesHistoryInMainMenuStrip,
                new FileHistoryClassLibrary.MenuItemFileUsedRecenlyClickMethod(MenuItemFileUsedRecenly_Click));
            // Set here so the option form has a history object before MainForm_Load reloads the
            // history and assigns it again.
            m_OptionForm.FileHistory = m_FileHistory;

            // InitializePrint creates m_PrintDocument and reads the screen DPI; LoadPrintSettings
            // and SetPaperLines depend on both later.
            InitializePrint();
            InitializeFormatToolStrip();
            InitializeZoomComboBox();
            InitializeComboBoxAccidentalMark();

            // 子フォームからの通知
            MdiChildEnter += new MdiChildEnterEventHandler(MainForm_MdiChildEnter);
            MdiChildDragEnter += new MdiChildDragEnterEventHandler(MainForm_DragEnter);
            MdiChildDragDrop += new MdiChildDragDropEventHandler(MainForm_DragDrop);
            MdiChildCaptionChanged += new MdiChildCaptionChangedEventHandler(MainForm_MdiChildCaptionChanged);
            MdiChildTextChanged += new MdiChildTextChangedEventHandler(MainForm_MdiChildTextChanged);
            MdiChildTextSelectionChanged += new MdiChildTextSelectionChangedEventHandler(MainForm_MdiChildTextSelectionChanged);
            MdiChildZoomChanged += new MdiChildZoomChangedEventHandler(MainForm_MdiChildZoomChanged);
            MdiChildProgressChanged += new MdiChildProgressChangedEventHandler(MainForm_MdiChildProgressChanged);
            MdiChildNotifyCreate += new MdiChildNotifyCreateEventHandler(MainForm_MdiChildNotifyCreate);
            MdiChildShowFontDialog += new MdiChildShowFontDialogEventHandler(MainForm_MdiChildShowFontDialog);
            MdiChildClearOutputText += new MdiChildClearOutputTextEventHandler(MainForm_MdiChildClearOutputText);
            MdiChildAppendOutputTextLine += new MdiChildAppendOutputTextLineEventHandler(MainForm_MdiChildAppendOutputTextLine);
            MdiChildAppendOutputNewLine += new MdiChildAppendOutputNewLineEventHandler(MainForm_MdiChildAppendOutputNewLine);
            MdiChildPlayText += new MdiChildPlayTextEventHandler(MainForm_MdiChildPlayText);
            MdiChildCreateSmf += new MdiChildCreateSmfEventHandler(MainForm_MdiChildCreateSmf);
            MdiChildCreateSmfWorkCompleted += new MdiChildCreateSmfWorkCompletedEventHandler(MainForm_MdiChildCreateSmfWorkCompleted);
            // Child forms raise these events to hand work to the main window. Drops on a document
            // and drops on the main form both end in MainForm_DragDrop, so dropped files open the
            // same way.
            ChildFormDragDrop += new ChildFormDragDropEventHandler(MainForm_DragDrop);
            ChildFormShowOptionForm += new ChildFormShowOptionFormEventHandler(MainForm_ChildFormShowOptionForm);

            // Assigned through the property rather than the field so the player form and the
            // window title are updated too; it runs last because the setter needs
            // m_MidiPlayerParentForm.
            FreeVersion = true;
        }
        #endregion コンストラクタ

        #region プロパティ
        /// <summary>
        /// フリー版かどうか
        /// </summary>
        public bool FreeVersion
        {
            get
            {
                return m_fFreeVersion;
            }
            set
            {
                // Stores the flag, then pushes it to the MIDI player window and to each open
                // ChildForm; documents created later get it in CreateChildForm.
                m_fFreeVersion = value;
                m_MidiPlayerParentForm.FreeVersion = value;
                foreach (Form form in MdiChildren)
                {
                    if (form is ChildForm)
                    {
                        ((ChildForm)form).FreeVersion = value;
                    }
                }
                // The title is rebuilt on every set, pairing the product name with the free or
                // extended edition label from the resources.
                Text = Application.ProductName + " " +
                    (m_fFreeVersion ? Project.Properties.Resources.FreeVersion : Project.Properties.Resources.ExVersion);
            }
        }

        /// <summary>
        /// 起動時のスプラッシュ ウインドウ ( 読み込みが終わると閉じる )
        /// </summary>
        public SplashFormClassLibrary.SplashForm SplashForm
        {
            get
            {
                return m_SplashForm;
            }
            set
            {
                m_SplashForm = value;
            }
        }

        /// <summary>
        /// アクティブな文書 ( ない場合は null )
        /// </summary>
        public ChildForm ActiveChildForm
        {
            get
            {
                // The as cast yields null both when no child is active and when the active child
                // is another Form type, so callers need only a null check.
                return ActiveMdiChild as ChildForm;
            }
        }

        /// <summary>
        /// 設定ファイルを置くフォルダ
        /// </summary>
        private static string ConfigDirectory
        {
            get
            {
                // Combines the user's roaming application data folder with a fixed subfolder name.
                string strDirectory = Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ArrangePad");
                // CreateDirectory does nothing when the folder exists, so each access can call it
                // and later file writes never meet a missing folder.
                Directory.CreateDirectory(strDirectory);
                return strDirectory;
            }
        }

        /// <summary>
        /// Turns a bare name such as MainForm.xml into a full path inside ConfigDirectory.
        /// </summary>
        private static string ConfigFileName(string strFileName)
        {
            return Path.Combine(ConfigDirectory, strFileName);
        }
        #endregion プロパティ

        #region 初期化
        /// <summary>
        /// Fills the font name list with every installed font family and the size list with
        /// FONT_SIZES, then paints the colour strip on the font colour button.
        /// </summary>
        private void InitializeFormatToolStrip()
        {
            m_FontNameComboBoxInFormatToolStrip.Items.Clear();
            foreach (FontFamily fontFamily in FontFamily.Families)
            {
                m_FontNameComboBoxInFormatToolStrip.Items.Add(fontFamily.Name);
            }

            m_FontSizeComboBoxInFormatToolStrip.Items.Clear();
            foreach (float fontSize in FONT_SIZES)
            {
                // ToString follows the current culture, so 10.5F shows with the local decimal
                // separator.
                m_FontSizeComboBoxInFormatToolStrip.Items.Add(fontSize.ToString());
            }

            UpdateFontColorSplitButton();
        }

        /// <summary>
        /// Lists ZOOM_VALUES with a percent suffix (125 becomes 125%) and starts at 100%;
        /// MainForm_MdiChildZoomChanged writes the same format.
        /// </summary>
        private void InitializeZoomComboBox()
        {
            m_ZoomComboBoxInStandardToolStrip.Items.Clear();
            foreach (int nZoom in ZOOM_VALUES)
            {
                m_ZoomComboBoxInStandardToolStrip.Items.Add(nZoom.ToString() + "%");
            }
            m_ZoomComboBoxInStandardToolStrip.Text = "100%";
        }

        private void InitializeComboBoxAccidentalMark()
        {
            m_ComboBoxAccidentalMarkInStandardToolStrip.Items.Clear();
            // Index 0 is sharp and 1 is flat; ApplyOption relies on this order when it selects the
            // entry that matches the option.
            m_ComboBoxAccidentalMarkInStandardToolStrip.Items.Add("♯");
            m_ComboBoxAccidentalMarkInStandardToolStrip.Items.Add("♭");
            m_ComboBoxAccidentalMarkInStandardToolStrip.SelectedIndex = 0;
        }

        /// <summary>
        /// Builds one PrintDocument shared by the page setup, preview and print dialogs, so a
        /// change made in any of them is seen by the others and by GetPrintSettings.
        /// </summary>
        private void InitializePrint()
        {
            m_PrintDocument = new PrintDocument();
            m_PrintDocument.BeginPrint += new PrintEventHandler(PrintDocument_BeginPrint);
            m_PrintDocument.PrintPage += new PrintPageEventHandler(PrintDocument_PrintPage);

            m_PageSetupDialog = new PageSetupDialog();
            m_PageSetupDialog.Document = m_PrintDocument;

            m_PrintPreviewDialog = new PrintPreviewDialog();
            m_PrintPreviewDialog.Document = m_PrintDocument;
            m_PrintPreviewDialog.Icon = Project.Properties.Resources.PrintPreviewIcon;

            m_PrintDialog = new PrintDialog();
            m_PrintDialog.Document = m_PrintDocument;
            // AllowSelection lets the user choose Selection in the print dialog, which
            // PrintDocument_BeginPrint reads through PrinterSettings.PrintRange.
            m_PrintDialog.AllowSelection = true;
            m_PrintDialog.UseEXDialog = true;

            // Baseline before LoadPrintSettings runs and replaces it.
            m_StartPrintSettings = new PrintSettingsClassLibrary.PrintSettings();

            // The form's DPI is read once here; SetPaperLines uses it to turn hundredths of an
            // inch into pixels.
            using (Graphics graphics = CreateGraphics())
            {
                m_DpiX = graphics.DpiX;
                m_DpiY = graphics.DpiY;
            }
        }
        #endregion 初期化

        #region MainForm_Load / MainForm_FormClosing
        /// <summary>
        /// Settings load before ApplyOption and before any document opens, because new documents
        /// take their options, fonts and paper lines from the state these calls set.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            try
            {
                LoadFormConfig(ConfigFileName(MAIN_FORM_CONFIG_FILE_NAME));
                LoadConfig(ConfigFileName(CONFIG_FILE_NAME));
                m_OptionForm.LoadOption(ConfigFileName(OPTION_FILE_NAME));
                m_FileHistory.LoadConfig(ConfigFileName(FILE_HISTORY_FILE_NAME));
                // Reassigned after the history has reloaded its saved entries.
                m_OptionForm.FileHistory = m_FileHistory;
                m_FindForm.LoadConfig(ConfigFileName(FIND_FORM_CONFIG_FILE_NAME));
                m_ReplaceForm.LoadConfig(ConfigFileName(REPLACE_FORM_CONFIG_FILE_NAME));
                m_FormCreateFileWizard.LoadConfig(ConfigFileName(FORM_CREATE_FILE_WIZARD_CONFIG_FILE_NAME));
                m_FormKeyBoardInput.LoadConfig(ConfigFileName(FORM_KEYBOARD_INPUT_CONFIG_FILE_NAME));
                m_FormScoreInput.LoadConfig(ConfigFileName(FORM_SCORE_INPUT_CONFIG_FILE_NAME));
                // LoadPrintSettings also runs UpdatePaperLines, which fills the paper size and
                // margin fields that SetPaperLines uses for each new document.
                LoadPrintSettings(ConfigFileName(PRINT_SETTINGS_FILE_NAME));

                // Pushes the MIDI, history and notation options read from the option file to the
                // shared objects and toolbars.
                ApplyOption();

                // コマンドラインで指定されたファイルを開く ( ない場合は新規作成 )
                if (m_strArgs != null && m_strArgs.Length > 0)
                {
                    OpenFiles(m_strArgs);
                }
                // Checked after opening rather than as an else, so a blank document also appears
                // when every command-line file failed to open.
                if (MdiChildren.Length == 0)
                {
                    CreateNewFile(string.Empty);
                }

                UpdateMenuItems();
                m_MessageLabelInStatusStrip.Text = string.Empty;
            }
            catch (Exception exception)
            {
                // A single failure ends the rest of startup, so later settings files and the
                // command-line files are skipped.
                ErrMsg("起動時にエラーが発生しました。" + "\r\n" + exception.Message);
            }
            finally
            {
                // The finally block closes the splash window whether or not startup succeeded,
                // then brings the main window forward.
                if (m_SplashForm != null)
                {
                    m_SplashForm.Close();
                    m_SplashForm.Dispose();
                    m_SplashForm = null;
                }
                Activate();
            }
            // 起動時のアップデートの確認 ( メインウインドウが表示されてから )
            BeginInvoke(new Action<bool>(CheckForUpdate), true);
        }

        /// <summary>
        /// Documents close first, each asking about its own unsaved changes. Playback is stopped
        /// and the settings files are written only after all documents have closed and the
        /// unsaved-MIDI check has passed.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // 変更された文書は保存を確認しながら閉じる ( キャンセルされた場合は終了しない )
                if (CloseAllChildForms() < 0)
                {
                    // Code 0 means the user cancelled; the catch below sets e.Cancel without
                    // showing a message.
                    throw new UserException(0);
                }

                // 保存していないアレンジの確認
                if (!m_MidiPlayerParentForm.IsSmfSaved &&
                    !YesNoWarMsg("保存していない MIDI ファイルがあります。終了してもよろしいですか？"))
                {
                    throw new UserException(0);
                }

                // Playback in the documents and in the MIDI player stops before the settings are
                // saved and the form goes away.
                StopAll();
                m_MidiPlayerParentForm.Stop();

                SaveFormConfig(ConfigFileName(MAIN_FORM_CONFIG_FILE_NAME));
                SaveConfig(ConfigFileName(CONFIG_FILE_NAME));
                m_OptionForm.SaveOption(ConfigFileName(OPTION_FILE_NAME));
                m_FileHistory.SaveConfig(ConfigFileName(FILE_HISTORY_FILE_NAME));
                m_FindForm.SaveConfig(ConfigFileName(FIND_FORM_CONFIG_FILE_NAME));
                m_ReplaceForm.SaveConfig(ConfigFileName(REPLACE_FORM_CONFIG_FILE_NAME));
                m_FormCreateFileWizard.SaveConfig(ConfigFileName(FORM_CREATE_FILE_WIZARD_CONFIG_FILE_NAME));
                m_FormKeyBoardInput.SaveConfig(ConfigFileName(FORM_KEYBOARD_INPUT_CONFIG_FILE_NAME));
                m_FormScoreInput.SaveConfig(ConfigFileName(FORM_SCORE_INPUT_CONFIG_FILE_NAME));
                SavePrintSettings(ConfigFileName(PRINT_SETTINGS_FILE_NAME));
            }
            catch (UserException userException)
            {
                // Only negative codes carry a message; every UserException cancels the close.
                if (userException.Code < 0)
                {
                    ErrMsg(userException.Message);
                }
                e.Cancel = true;
            }
            catch (Exception exception)
            {
                // Any other exception reports the error but leaves e.Cancel unset, so the window
                // still closes.
                ErrMsg("終了時にエラーが発生しました。" + "\r\n" + exception.Message);
            }
        }

        /// <summary>
        /// すべての文書を閉じます ( 変更されている文書は保存を確認します )。
        /// </summary>
        /// <returns>1:すべて閉じた -1:閉じなかった文書がある</returns>
        private int CloseAllChildForms()
        {
            // A child that cancels its own close stays in MdiChildren, so the count afterwards
            // shows whether all of them closed; the loop still calls Close on the documents after
            // one that refused.
            foreach (Form form in MdiChildren)
            {
                form.Close();
            }

            // For example, with three documents where the user cancels on the second one's prompt,
            // one remains and the result is -1.
            return (MdiChildren.Length == 0) ? 1 : -1;
        }

        /// <summary>
        /// Besides the designer components, this disposes the MIDI objects, the text dialogs and
        /// the print document created in the constructor and in InitializePrint.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                // ChordPlay2 was built on m_MidiPlayEx, so it is disposed first.
                m_ChordPlay2.Dispose();
                m_MidiPlayEx.Dispose();
                m_OpenTextFileDialog.Dispose();
                m_SaveTextFileDialog.Dispose();
                m_PrintDocument.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion MainForm_Load / MainForm_FormClosing

        #region 設定ファイル ( Config )
        /// <summary>
        /// ツールバー、表示、MIDI の各設定を読み込み、画面に反映します。
        /// </summary>
        private int LoadConfig(string strConfigFileName)
        {
            // Returns 1 when the file was read or is absent and -1 when reading or parsing failed;
            // in either case the settings are then applied to the screen.
            int nResult = 1;
            ConfigClassLibrary.Config config = new ConfigClassLibrary.Config();
            XmlTextReader xmlTextReader = null;

            try
            {
                // With no file, the defaults of a fresh Config are applied.
                if (File.Exists(strConfigFileName))
                {
                    xmlTextReader = new XmlTextReader(strConfigFileName);
                    // A null resolver keeps the reader from fetching external resources, such as a
                    // DTD named in the file.
                    xmlTextReader.XmlResolver = null;
                    while (xmlTextReader.Read())
                    {
                        // Only elements that have a Value attribute count: the root Config element
                        // and any element without the attribute are skipped, and unknown element
                        // names fall through the switch untouched.
                        string strValue = (xmlTextReader.NodeType == XmlNodeType.Element) ? xmlTextReader.GetAttribute("Value") : null;
                        if (strValue == null)
                        {
                            continue;
                        }
                        switch (xmlTextReader.LocalName)
                        {
                            case "InitialDirectoryOfOpenTextFileDialog": config.InitialDirectoryOfOpenTextFileDialog = strValue; break;
                            case "InitialDirectoryOfSaveTextFileDialog": config.InitialDirectoryOfSaveTextFileDialog = strValue; break;
                            case "InitialDirectoryOfSaveSmfDialog": config.InitialDirectoryOfSaveSmfDialog = strValue; break;
                            // bool.Parse accepts True or False in any case, which matches what
                            // WriteConfigValue writes through bool.ToString.
                            case "StandardToolStrip": config.StandardToolStrip = bool.Parse(strValue); break;
                            case "FormatToolStrip": config.FormatToolStrip = bool.Parse(strValue); break;
                            case "StatusStrip": config.StatusStrip = bool.Parse(strValue); break;
                            case "LineOfLeftMargin": config.LineOfLeftMargin = bool.Parse(strValue); break;
                            case "LineOfRightMargin": config.LineOfRightMargin = bool.Parse(strValue); break;
                            case "CenterLine": config.CenterLine = bool.Parse(strValue); break;
                            case "LineOfPaperWidth": config.LineOfPaperWidth = bool.Parse(strValue); break;
                            case "MusicalTimeIndex": config.MusicalTimeIndex = int.Parse(strValue); break;
                            case "ArrangeStyleIndex": config.ArrangeStyleIndex = int.Parse(strValue); break;
                            // Enum values are stored by name, as ToString writes them, and read
                            // back with Enum.Parse; an unknown name throws and sends the whole
                            // load to the catch.
                            case "TimeBase": config.TimeBase = (DeltaTimeComboBoxClassLibrary.TimeBase)Enum.Parse(typeof(DeltaTimeComboBoxClassLibrary.TimeBase), strValue); break;
                            case "MiddleC": config.MiddleC = (MiddleCComboBoxClassLibrary.MiddleC)Enum.Parse(typeof(MiddleCComboBoxClassLibrary.MiddleC), strValue); break;
                            case "ShowFormErrorMsgOfUpdate": config.ShowFormErrorMsgOfUpdate = bool.Parse(strValue); break;
                            case "UserRegistration": config.UserRegistration = bool.Parse(strValue); break;
                        }
                    }
                }
            }
            catch (Exception)
            {
                // One bad value discards every value read so far and falls back to the defaults.
                config = new ConfigClassLibrary.Config();
                nResult = -1;
            }
            finally
            {
                if (xmlTextReader != null)
                {
                    xmlTextReader.Close();
                    xmlTextReader = null;
                }
            }

            // SetConfig runs even after a failure, so the screen shows either the file's values or
            // the defaults.
            SetConfig(config);
            // The snapshot is read back from the controls rather than copied from config, so it
            // holds what the controls actually accepted.
            m_StartConfig = GetConfig();

            return nResult;
        }

        /// <summary>
        /// 設定が起動時から変わっている場合に、設定ファイルに書き込みます。
        /// </summary>
        private int SaveConfig(string strConfigFileName)
        {
            // Returns 0 when nothing was written because the settings match the startup snapshot,
            // 1 after writing, and -1 on a write error.
            int nResult = 1;
            ConfigClassLibrary.Config config = GetConfig();
            XmlTextWriter xmlTextWriter = null;

            try
            {
                // Writing is skipped only when the settings are unchanged and the file already
                // exists, so a first run still creates the file.
                if (config == m_StartConfig && File.Exists(strConfigFileName))
                {
                    throw new UserException(0);
                }

                // The file is written as UTF-16 with four-space indentation;
                // WriteStartDocument(true) adds standalone="yes" to the declaration.
                xmlTextWriter = new XmlTextWriter(strConfigFileName, Encoding.Unicode);
                xmlTextWriter.Formatting = Formatting.Indented;
                xmlTextWriter.Indentation = 4;
                xmlTextWriter.WriteStartDocument(true);
                xmlTextWriter.WriteStartElement("Config");
                WriteConfigValue(xmlTextWriter, "InitialDirectoryOfOpenTextFileDialog", config.InitialDirectoryOfOpenTextFileDialog);
                WriteConfigValue(xmlTextWriter, "InitialDirectoryOfSaveTextFileDialog", config.InitialDirectoryOfSaveTextFileDialog);
                WriteConfigValue(xmlTextWriter, "InitialDirectoryOfSaveSmfDialog", config.InitialDirectoryOfSaveSmfDialog);
                WriteConfigValue(xmlTextWriter, "StandardToolStrip", config.StandardToolStrip);
                WriteConfigValue(xmlTextWriter, "FormatToolStrip", config.FormatToolStrip);
                WriteConfigValue(xmlTextWriter, "StatusStrip", config.StatusStrip);
                WriteConfigValue(xmlTextWriter, "LineOfLeftMargin", config.LineOfLeftMargin);
                WriteConfigValue(xmlTextWriter, "LineOfRightMargin", config.LineOfRightMargin);
                WriteConfigValue(xmlTextWriter, "CenterLine", config.CenterLine);
                WriteConfigValue(xmlTextWriter, "LineOfPaperWidth", config.LineOfPaperWidth);
                WriteConfigValue(xmlTextWriter, "MusicalTimeIndex", config.MusicalTimeIndex);
                WriteConfigValue(xmlTextWriter, "ArrangeStyleIndex", config.ArrangeStyleIndex);
                WriteConfigValue(xmlTextWriter, "TimeBase", config.TimeBase);
                WriteConfigValue(xmlTextWriter, "MiddleC", config.MiddleC);
                WriteConfigValue(xmlTextWriter, "ShowFormErrorMsgOfUpdate", config.ShowFormErrorMsgOfUpdate);
                WriteConfigValue(xmlTextWriter, "UserRegistration", config.UserRegistration);
                xmlTextWriter.WriteEndElement();
                xmlTextWriter.WriteEndDocument();

                // After a successful write, the new values become the baseline for the next
                // comparison.
                m_StartConfig = config;
            }
            catch (UserException userException)
            {
                nResult = userException.Code;
            }
            catch (Exception)
            {
                nResult = -1;
            }
            finally
            {
                if (xmlTextWriter != null)
                {
                    xmlTextWriter.Close();
                    xmlTextWriter = null;
                }
            }

            return nResult;
        }

        /// <summary>
        /// Writes an element named strName with a single Value attribute, the shape LoadConfig and
        /// LoadPrintSettings look for; the value goes through ToString, so enums are written by
        /// name and bools as True or False.
        /// </summary>
        private static void WriteConfigValue(XmlTextWriter xmlTextWriter, string strName, object value)
        {
            xmlTextWriter.WriteStartElement(strName);
            xmlTextWriter.WriteAttributeString("Value", value.ToString());
            xmlTextWriter.WriteEndElement();
        }

        // 画面の状態から設定値を作る
        private ConfigClassLibrary.Config GetConfig()
        {
            // Each field is read from a control that SetConfig writes; where SetConfig updates two
            // controls, this reads the MIDI toolbar combo or the standard toolbar button.
            ConfigClassLibrary.Config config = new ConfigClassLibrary.Config();

            config.InitialDirectoryOfOpenTextFileDialog = m_OpenTextFileDialog.InitialDirectory;
            config.InitialDirectoryOfSaveTextFileDialog = m_SaveTextFileDialog.InitialDirectory;
            config.InitialDirectoryOfSaveSmfDialog = m_SaveSmfDialog.InitialDirectory;
            config.StandardToolStrip = m_MenuItemVisibleToolBarInMainMenuStrip.Checked;
            config.FormatToolStrip = m_MenuItemVisibleFormatBarInMainMenuStrip.Checked;
            config.StatusStrip = m_MenuItemVisibleStatusBarInMainMenuStrip.Checked;
            config.LineOfLeftMargin = m_ButtonVisibleLineOfLeftMarginInStandardToolStrip.Checked;
            config.LineOfRightMargin = m_ButtonVisibleLineOfRightMarginInStandardToolStrip.Checked;
            config.CenterLine = m_ButtonVisibleCenterLineInStandardToolStrip.Checked;
            config.LineOfPaperWidth = m_ButtonVisibleLineOfPaperWidthInStandardToolStrip.Checked;
            // Indexes are stored rather than values, so a saved index keeps its meaning only while
            // the combo box items keep their order.
            config.MusicalTimeIndex = m_MusicalTimeComboBoxInMidiToolStrip.SelectedIndex;
            config.ArrangeStyleIndex = m_ArrangeStyleComboBoxInMidiToolStrip.SelectedIndex;
            config.TimeBase = m_TimeBaseComboBoxInMidiToolStrip.TimeBase;
            config.MiddleC = m_MiddleCComboBoxInMidiToolStrip.MiddleC;
            config.ShowFormErrorMsgOfUpdate = m_fShowFormErrorMsgOfUpdate;
            config.UserRegistration = m_fUserRegistration;

            return config;
        }

        // 設定値を画面に反映する
        private void SetConfig(ConfigClassLibrary.Config config)
        {
            // An empty saved directory leaves the dialog's own initial folder in place.
            if (config.InitialDirectoryOfOpenTextFileDialog.Length > 0)
            {
                m_OpenTextFileDialog.InitialDirectory = config.InitialDirectoryOfOpenTextFileDialog;
            }
            if (config.InitialDirectoryOfSaveTextFileDialog.Length > 0)
            {
                m_SaveTextFileDialog.InitialDirectory = config.InitialDirectoryOfSaveTextFileDialog;
            }
            if (config.InitialDirectoryOfSaveSmfDialog.Length > 0)
            {
                m_SaveSmfDialog.InitialDirectory = config.InitialDirectoryOfSaveSmfDialog;
            }
            // The menu check and the toolbar visibility are set together so the menu matches what
            // is shown.
            m_MenuItemVisibleToolBarInMainMenuStrip.Checked = config.StandardToolStrip;
            m_MenuItemVisibleFormatBarInMainMenuStrip.Checked = config.FormatToolStrip;
            m_MenuItemVisibleStatusBarInMainMenuStrip.Checked = config.StatusStrip;
            m_StandardToolStrip.Visible = config.StandardToolStrip;
            // The MIDI toolbar has no setting of its own; it follows the standard toolbar flag.
            m_MidiToolStrip.Visible = config.StandardToolStrip;
            m_FormatToolStrip.Visible = config.FormatToolStrip;
            m_StatusStrip.Visible = config.StatusStrip;
            m_ButtonVisibleLineOfLeftMarginInStandardToolStrip.Checked = config.LineOfLeftMargin;
            m_MenuItemVisibleLineOfLeftMarginInMainMenuStrip.Checked = config.LineOfLeftMargin;
            m_ButtonVisibleLineOfRightMarginInStandardToolStrip.Checked = config.LineOfRightMargin;
            m_MenuItemVisibleLineOfRightMarginInMainMenuStrip.Checked = config.LineOfRightMargin;
            m_ButtonVisibleCenterLineInStandardToolStrip.Checked = config.CenterLine;
            m_MenuItemVisibleCenterLineInMainMenuStrip.Checked = config.CenterLine;
            m_ButtonVisibleLineOfPaperWidthInStandardToolStrip.Checked = config.LineOfPaperWidth;
            m_MenuItemVisibleLineOfPaperWidthInMainMenuStrip.Checked = config.LineOfPaperWidth;
            m_MusicalTimeComboBoxInMidiToolStrip.SelectedIndex = config.MusicalTimeIndex;
            m_ArrangeStyleComboBoxInMidiToolStrip.SelectedIndex = config.ArrangeStyleIndex;
            // Both toolbars carry a time base combo and a middle C combo, and both get the same
            // value. GetConfig and the TimeBase and MiddleC properties read only the MIDI toolbar
            // ones.
            m_TimeBaseComboBoxInMidiToolStrip.TimeBase = config.TimeBase;
            m_TimeBaseComboBoxInStandardToolStrip.TimeBase = config.TimeBase;
            m_MiddleCComboBoxInMidiToolStrip.MiddleC = config.MiddleC;
            m_MiddleCComboBoxInStandardToolStrip.MiddleC = config.MiddleC;
            m_fShowFormErrorMsgOfUpdate = config.ShowFormErrorMsgOfUpdate;
            m_fUserRegistration = config.UserRegistration;
        }
        #endregion 設定ファイル ( Config )

        #region 印刷設定
        /// <summary>
        /// Returns 1 after applying the file, 0 when the file is missing and nothing is applied,
        /// and -1 on a read or parse error.
        /// </summary>
        private int LoadPrintSettings(string strFileName)
        {
            int nResult = 1;
            PrintSettingsClassLibrary.PrintSettings printSettings = new PrintSettingsClassLibrary.PrintSettings();
            XmlTextReader xmlTextReader = null;

            try
            {
                if (!File.Exists(strFileName))
                {
                    // Code 0 skips the reading, while the finally block still takes the snapshot
                    // and updates the paper lines.
                    throw new UserException(0);
                }
                xmlTextReader = new XmlTextReader(strFileName);
                xmlTextReader.XmlResolver = null;
                while (xmlTextReader.Read())
                {
                    if (xmlTextReader.NodeType != XmlNodeType.Element)
                    {
                        continue;
                    }
                    switch (xmlTextReader.LocalName)
                    {
                        // A missing Value attribute gives null here; only Landscape and Margins
                        // parse their text.
                        case "PrinterName": printSettings.PrinterName = xmlTextReader.GetAttribute("Value"); break;
                        case "PaperName": printSettings.PaperName = xmlTextReader.GetAttribute("Value"); break;
                        case "SourceName": printSettings.SourceName = xmlTextReader.GetAttribute("Value"); break;
                        case "Landscape": printSettings.Landscape = bool.Parse(xmlTextReader.GetAttribute("Value")); break;
                        // Margins are in hundredths of an inch, and the constructor order is left,
                        // right, top, bottom, matching the attributes SavePrintSettings writes.
                        case "Margins":
                            printSettings.Margins = new Margins(
                                int.Parse(xmlTextReader.GetAttribute("Left")), int.Parse(xmlTextReader.GetAttribute("Right")),
                                int.Parse(xmlTextReader.GetAttribute("Top")), int.Parse(xmlTextReader.GetAttribute("Bottom")));
                            break;
                    }
                }
                // Applied only after the whole file has parsed, so an exception before this point
                // leaves the current print settings as they were.
                SetPrintSettings(printSettings);
            }
            catch (UserException userException)
            {
                nResult = userException.Code;
            }
            catch (Exception)
            {
                nResult = -1;
            }
            finally
            {
                if (xmlTextReader != null)
                {
                    xmlTextReader.Close();
                    xmlTextReader = null;
                }
                // Runs for every outcome, so the save at exit compares against what the print
                // document really holds and the documents show matching margin lines.
                m_StartPrintSettings = GetPrintSettings();
                UpdatePaperLines();
            }

            return nResult;
        }

        private int SavePrintSettings(string strFileName)
        {
            // Uses the same return codes as SaveConfig, but skips the write whenever the settings
            // match the startup snapshot, without checking whether the file exists.
            int nResult = 1;
            PrintSettingsClassLibrary.PrintSettings printSettings = GetPrintSettings();
            XmlTextWriter xmlTextWriter = null;

            try
            {
                if (printSettings == m_StartPrintSettings)
                {
                    throw new UserException(0);
                }
                xmlTextWriter = new XmlTextWriter(strFileName, Encoding.Unicode);
                xmlTextWriter.Formatting = Formatting.Indented;
                xmlTextWriter.Indentation = 4;
                xmlTextWriter.WriteStartDocument(true);
                xmlTextWriter.WriteStartElement("PrintSettings");
                WriteConfigValue(xmlTextWriter, "PrinterName", printSettings.PrinterName);
                WriteConfigValue(xmlTextWriter, "PaperName", printSettings.PaperName);
                WriteConfigValue(xmlTextWriter, "SourceName", printSettings.SourceName);
                WriteConfigValue(xmlTextWriter, "Landscape", printSettings.Landscape);
                // Margins are one element with four attributes rather than a Value attribute,
                // which is why LoadPrintSettings handles them in a case of their own.
                xmlTextWriter.WriteStartElement("Margins");
                xmlTextWriter.WriteAttributeString("Left", printSettings.Margins.Left.ToString());
                xmlTextWriter.WriteAttributeString("Right", printSettings.Margins.Right.ToString());
                xmlTextWriter.WriteAttributeString("Top", printSettings.Margins.Top.ToString());
                xmlTextWriter.WriteAttributeString("Bottom", printSettings.Margins.Bottom.ToString());
                xmlTextWriter.WriteEndElement();
                xmlTextWriter.WriteEndElement();
                xmlTextWriter.WriteEndDocument();
                m_StartPrintSettings = printSettings;
            }
            catch (UserException userException)
            {
                nResult = userException.Code;
            }
            catch (Exception)
            {
                nResult = -1;
            }
            finally
            {
                if (xmlTextWriter != null)
                {
                    xmlTextWriter.Close();
                    xmlTextWriter = null;
                }
            }

            return nResult;
        }

        /// <summary>
        /// Copies the printer name, paper, source, orientation and margins from the document's
        /// default page settings. When there is no printer these reads throw, and the remaining
        /// fields keep the values of a new PrintSettings.
        /// </summary>
        private PrintSettingsClassLibrary.PrintSettings GetPrintSettings()
        {
            PrintSettingsClassLibrary.PrintSettings printSettings = new PrintSettingsClassLibrary.PrintSettings();

            try
            {
                PageSettings pageSettings = m_PrintDocument.DefaultPageSettings;

                // A null printer name becomes empty, which SetPrintSettings treats as keeping the
                // default printer.
                printSettings.PrinterName = m_PrintDocument.PrinterSettings.PrinterName ?? string.Empty;
                printSettings.Margins = pageSettings.Margins;
                printSettings.PaperName = pageSettings.PaperSize.PaperName;
                printSettings.SourceName = pageSettings.PaperSource.SourceName;
                printSettings.Landscape = pageSettings.Landscape;
            }
            catch (Exception)
            {
                // プリンタがない場合
            }
            // Ensures Margins is not null on return; 100 on each side is one inch.
            if (printSettings.Margins == null)
            {
                printSettings.Margins = new Margins(100, 100, 100, 100);
            }

            return printSettings;
        }

        /// <summary>
        /// The saved printer is applied first, because the paper sizes and sources that follow are
        /// looked up in that printer's lists.
        /// </summary>
        private void SetPrintSettings(PrintSettingsClassLibrary.PrintSettings printSettings)
        {
            try
            {
                if (printSettings.PrinterName.Length > 0)
                {
                    m_PrintDocument.PrinterSettings.PrinterName = printSettings.PrinterName;
                }
                PageSettings pageSettings = m_PrintDocument.DefaultPageSettings;
                // Paper and source are matched by their names: with no match the current one
                // stays, and with several matches the last one wins.
                foreach (PaperSize paperSize in m_PrintDocument.PrinterSettings.PaperSizes)
                {
                    if (paperSize.PaperName == printSettings.PaperName)
                    {
                        pageSettings.PaperSize = paperSize;
                    }
                }
                foreach (PaperSource paperSource in m_PrintDocument.PrinterSettings.PaperSources)
                {
                    if (paperSource.SourceName == printSettings.SourceName)
                    {
                        pageSettings.PaperSource = paperSource;
                    }
                }
                pageSettings.Landscape = printSettings.Landscape;
                // A null Margins leaves the page margins unchanged.
                if (printSettings.Margins != null)
                {
                    pageSettings.Margins = printSettings.Margins;
                }
            }
            catch (Exception)
            {
                // プリンタがない場合
            }
        }

        /// <summary>
        /// 用紙の幅と余白から、文書に表示する余白の線と用紙幅の境界線の位置 ( ピクセル ) を求めます。
        /// </summary>
        private void UpdatePaperLines()
        {
            // プリンタがない場合は A4 縦、余白 1 インチ ( 1/100 インチ単位 )
            m_PaperSize = new Size(827, 1169);
            // If a read in the try block throws, the values set before it are what the documents
            // get, and m_fPrinterValid becomes false.
            m_nLeftMargin = 100;
            m_nRightMargin = 100;

            try
            {
                // IsValid is the flag that ShowPageSetupDialog, ShowPrintPreview and Print check
                // before opening their dialogs.
                m_fPrinterValid = m_PrintDocument.PrinterSettings.IsValid;

                PageSettings pageSettings = m_PrintDocument.DefaultPageSettings;
                m_nLeftMargin = pageSettings.Margins.Left;
                m_nRightMargin = pageSettings.Margins.Right;
                // The paper size is given upright, so landscape swaps width and height; A4 at 827
                // by 1169 becomes 1169 by 827.
                m_PaperSize = pageSettings.Landscape ?
                    new Size(pageSettings.PaperSize.Height, pageSettings.PaperSize.Width) :
                    new Size(pageSettings.PaperSize.Width, pageSettings.PaperSize.Height);
            }
            catch (Exception)
            {
                m_fPrinterValid = false;
            }

            // Open documents get the new lines at once; new documents get them in CreateChildForm.
            foreach (Form form in MdiChildren)
            {
                if (form is ChildForm)
                {
                    SetPaperLines((ChildForm)form);
                }
            }
        }

        /// <summary>
        /// Converts hundredths of an inch to pixels using the screen DPI. At 96 DPI, A4 portrait
        /// with margins of 100 gives left 100*96/100 = 96, right (827-100)*96/100 = 697.92
        /// truncated to 697, and paper width 827*96/100 = 793.92 truncated to 793.
        /// </summary>
        private void SetPaperLines(ChildForm childForm)
        {
            childForm.LeftMargin = (int)(m_nLeftMargin * m_DpiX / 100.0);
            childForm.RightMargin = (int)((m_PaperSize.Width - m_nRightMargin) * m_DpiX / 100.0);
            childForm.PaperWidth = (int)(m_PaperSize.Width * m_DpiX / 100.0);
        }
        #endregion 印刷設定

        #region 印刷
        /// <summary>
        /// Resets the page counter and fixes the character range to print; it reads
        /// ActiveChildForm, so the document printed is whichever one is active when printing
        /// starts.
        /// </summary>
        private void PrintDocument_BeginPrint(object sender, PrintEventArgs e)
        {
            ChildForm childForm = ActiveChildForm;

            m_nCurrentPage = 0;
            // The selection is used when a preview of selected text was requested or the user
            // chose Selection in the print dialog. ShowPrintPreview and Print both reset
            // PrintRange to AllPages first, so an earlier choice does not linger.
            if (m_PrintPreviewRange == PrintPreviewRange.SelectedText ||
                m_PrintDocument.PrinterSettings.PrintRange == PrintRange.Selection)
            {
                // m_nPrintEnd is exclusive: selecting characters 10 through 14 gives a start of 10
                // and an end of 15.
                m_nPrintStart = childForm.SelectionStart;
                m_nPrintEnd = childForm.SelectionEnd + 1;      // SelectionEnd は選択の最後の文字の位置
            }
            else
            {
                m_nPrintStart = 0;
                // The whole document, from 0 up to TextLength, with the end exclusive as above.
                m_nPrintEnd = childForm.TextLength;
            }
            // The caption becomes the job name shown for the print job.
            m_PrintDocument.DocumentName = childForm.Caption;
        }

        /// <summary>
        /// Each page prints from m_nPrintStart, and the child returns where the next page should
        /// begin; another page follows only while that position is above 0 and below the end. For
        /// example, a range of 0 to 5000 whose first page holds 2100 characters returns 2100, so
        /// the second page starts there.
        /// </summary>
        private void PrintDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            ChildForm childForm = ActiveChildForm;

            m_nCurrentPage++;
            m_nPrintStart = childForm.PrintPage(m_nPrintStart, m_nPrintEnd, e, true);
            e.HasMorePages = (m_nPrintStart > 0 && m_nPrintStart < m_nPrintEnd);
        }

        /// <summary>
        /// ページ設定ダイアログを表示します。
        /// </summary>
        private void ShowPageSetupDialog()
        {
            try
            {
                // Without a valid printer the dialog is not opened and a message is shown instead.
                if (!m_fPrinterValid)
                {
                    throw new UserException(-1, "プリンタがインストールされていません。");
                }
                if (m_PageSetupDialog.ShowDialog(this) == DialogResult.OK)
                {
                    // Only on OK are the paper lines recomputed from the new margins, orientation
                    // and paper.
                    UpdatePaperLines();
                }
            }
            catch (UserException userException)
            {
                ErrMsg(userException.Message);
            }
            catch (Exception exception)
            {
                ErrMsg("ページ設定を表示できません。" + "\r\n" + exception.Message);
            }
        }

        /// <summary>
        /// 印刷プレビューを表示します。
        /// </summary>
        private void ShowPrintPreview(PrintPreviewRange printPreviewRange)
        {
            ChildForm childForm = ActiveChildForm;

            try
            {
                if (childForm == null)
                {
                    throw new UserException(0);
                }
                if (!m_fPrinterValid)
                {
                    throw new UserException(-1, "プリンタがインストールされていません。");
                }
                // A preview of selected text needs a non-empty selection.
                if (printPreviewRange == PrintPreviewRange.SelectedText && childForm.SelectionLength == 0)
                {
                    throw new UserException(-1, "印刷プレビューする範囲を選択してください。");
                }

                // m_PrintPreviewRange is what BeginPrint reads; the finally block restores both
                // fields whatever happens.
                m_fPrintPreview = true;
                m_PrintPreviewRange = printPreviewRange;
                // Resetting PrintRange keeps a Selection choice left over from an earlier print
                // dialog from overriding the preview range.
                m_PrintDocument.PrinterSettings.PrintRange = PrintRange.AllPages;
                m_PrintPreviewDialog.Text = "印刷プレビュー - " + childForm.Caption;
                m_PrintPreviewDialog.ShowDialog(this);
            }
            catch (UserException userException)
            {
                if (userException.Code < 0)
                {
                    ErrMsg(userException.Message);
                }
            }
            catch (Exception exception)
            {
                ErrMsg("印刷プレビューを表示中にエラーが発生しました。" + "\r\n" + exception.Message);
            }
            finally
            {
                m_fPrintPreview = false;
                m_PrintPreviewRange = PrintPreviewRange.All;
            }
        }

        /// <summary>
        /// 印刷ダイアログを表示して、印刷します。
        /// </summary>
        private void Print()
        {
            ChildForm childForm = ActiveChildForm;

            try
            {
                if (childForm == null)
                {
                    throw new UserException(0);
                }
                if (!m_fPrinterValid)
                {
                    throw new UserException(-1, "プリンタがインストールされていません。");
                }
                // Each print starts from all pages; the dialog may change this to Selection, which
                // BeginPrint then follows.
                m_PrintDocument.PrinterSettings.PrintRange = PrintRange.AllPages;
                if (m_PrintDialog.ShowDialog(this) != DialogResult.OK)
                {
                    throw new UserException(0);
                }
                // Print raises BeginPrint once and PrintPage for each page.
                m_PrintDocument.Print();
            }
            catch (UserException userException)
            {
                if (userException.Code < 0)
                {
                    ErrMsg(userException.Message);
                }
            }
            catch (Exception exception)
            {
                ErrMsg("印刷中にエラーが発生しました。" + "\r\n" + exception.Message);
            }
        }
        #endregion 印刷

        #region オプション
        /// <summary>
        /// オプションをすべての文書と MIDI に反映します。
        /// </summary>
        private void ApplyOption()
        {
            // The shared MIDI objects get the output device and chord playback settings first;
            // each ChildForm then gets its display options through the overload below.
            m_MidiPlayEx.DeviceId = m_OptionForm.MidiOutDeviceId;
            m_ChordPlay2.GmProgram = m_OptionForm.GmProgramAtSettingsOfMidiOut;
            m_ChordPlay2.Velocity = m_OptionForm.Velocity;
            m_ChordPlay2.MilliSeconds = m_OptionForm.PlayTime;
            m_ChordPlay2.MilliSecondsOfEachSoundInArpeggio = m_OptionForm.PlayTimeOfEachSoundInArpeggio;
            m_ChordPlay2.Range = m_OptionForm.Range;
            // The history length and the player's score tool flag also follow the options.
            m_FileHistory.MaxItems = m_OptionForm.NumOfFileHistory;
            m_MidiPlayerParentForm.DispScoreTool = m_OptionForm.DispScoreTool;

            // Sharp checks the sharp menu item and selects index 0; any other mark checks flat and
            // selects index 1, the order set in InitializeComboBoxAccidentalMark.
            m_MenuItemSharpNotationInMainMenuStrip.Checked = m_OptionForm.AccidentalMark == ChordClassLibrary.AccidentalMark.Sharp;
            m_MenuItemFlatNotationInMainMenuStrip.Checked = m_OptionForm.AccidentalMark != ChordClassLibrary.AccidentalMark.Sharp;
            m_ComboBoxAccidentalMarkInStandardToolStrip.SelectedIndex =
                (m_OptionForm.AccidentalMark == ChordClassLibrary.AccidentalMark.Sharp) ? 0 : 1;

            foreach (Form form in MdiChildren)
            {
                if (form is ChildForm)
                {
                    ApplyOption((ChildForm)form);
                }
            }
        }

        /// <summary>
        /// オプションを文書に反映します。
        /// </summary>
        private void ApplyOption(ChildForm childForm)
        {
            // Copies the display options onto one document: keyboard image, notation, background,
            // and the colour and dash style of each of the four guide lines. CreateChildForm also
            // calls it for each new document.
            childForm.KeyBoardImage = m_OptionForm.SelectedKeyBoardImage;
            childForm.AccidentalMark = m_OptionForm.AccidentalMark;
            childForm.NotationOfFlat = m_OptionForm.NotationOfFlat;
            childForm.BackColorOfChordRichTextBox = m_OptionForm.BackColorOfChildForm;
            childForm.LineColorOfLeftMargin = m_OptionForm.LineColorOfLeftMargin;
            childForm.LineColorOfRightMargin = m_OptionForm.LineColorOfRightMargin;
            childForm.CenterLineColor = m_OptionForm.CenterLineColor;
            childForm.LineColorOfPaperWidth = m_OptionForm.LineColorOfPaperWidth;
            childForm.DashStyleOfLeftMargin = m_OptionForm.DashStyleOfLeftMargin;
            childForm.DashStyleOfRightMargin = m_OptionForm.DashStyleOfRightMargin;
            childForm.DashStyleOfCenterLine = m_OptionForm.DashStyleOfCenterLine;
            childForm.DashStyleOfPaperWidth = m_OptionForm.DashStyleOfPaperWidth;
        }

        /// <summary>
        /// オプション ウインドウを表示し、OK の場合は反映して保存します。
        /// </summary>
        private void ShowOptionForm(int nTabIndex)
        {
            try
            {
                // nTabIndex chooses the tab shown first, so the caller can open the options at a
                // given page.
                if (m_OptionForm.ShowDialog(this, nTabIndex) != DialogResult.OK)
                {
                    throw new UserException(0);
                }
                // On OK the options are applied to everything open and written to the option file
                // at once, not only at exit.
                ApplyOption();
                m_OptionForm.SaveOption(ConfigFileName(OPTION_FILE_NAME));
            }
            catch (UserException)
            {
            }
            catch (Exception exception)
            {
                ErrMsg("オプションを設定中にエラーが発生しました。" + "\r\n" + exception.Message);
            }
        }

        /// <summary>
        /// A document asks for the options window through this event and names the tab to show.
        /// </summary>
        private void MainForm_ChildFormShowOptionForm(object sender, ChildFormShowOptionFormEventArgs e)
        {
            ShowOptionForm(e.TabIndex);
        }
        #endregion オプション

        #region 文書の作成・読み込み・保存
        /// <summary>
        /// 文書ウインドウを作成して表示します。
        /// </summary>
        private ChildForm CreateChildForm(string strCaption)
        {
            // Each document shares the main window's save dialog, history, MIDI player and chord
            // player, so their state is common to all documents.
            ChildForm childForm = new ChildForm();

            childForm.SaveTextFileDialog = m_SaveTextFileDialog;
            childForm.FileHistory = m_FileHistory;
            childForm.MidiPlayEx = m_MidiPlayEx;
            childForm.ChordPlay2 = m_ChordPlay2;
            childForm.FreeVersion = m_fFreeVersion;
            // An empty caption gets the untitled label plus a counter that is incremented before
            // use, so each untitled document is numbered one above the previous one.
            childForm.Caption = (strCaption.Length > 0) ?
                strCaption : NEW_FILE_CAPTION + (++m_nFileNumber).ToString();
            // Font and colour come from the initial-font options; ApplyOption and SetPaperLines
            // follow so the guide lines are set before the window is shown.
            childForm.Font = m_OptionForm.InitialFont;
            childForm.ForeColor = m_OptionForm.InitialFontColor;
            ApplyOption(childForm);
            SetPaperLines(childForm);
            // Guide line visibility follows the standard toolbar buttons, the same controls that
            // GetConfig saves.
            childForm.VisibleLineOfLeftMargin = m_ButtonVisibleLineOfLeftMarginInStandardToolStrip.Checked;
            childForm.VisibleLineOfRightMargin = m_ButtonVisibleLineOfRightMarginInStandardToolStrip.Checked;
            childForm.VisibleCenterLine = m_ButtonVisibleCenterLineInStandardToolStrip.Checked;
            childForm.VisibleLineOfPaperWidth = m_ButtonVisibleLineOfPaperWidthInStandardToolStrip.Checked;
            // ChildForm_FormClosed clears the tool window targets and refreshes the menus when
            // this document closes.
            childForm.FormClosed += new FormClosedEventHandler(ChildForm_FormClosed);

            childForm.Show(this);

            return childForm;
        }

        /// <summary>
        /// 新規文書を作成します ( strRtf が空でない場合は、その内容で作成します )。
        /// </summary>
        private ChildForm CreateNewFile(string strRtf)
        {
            // Returns null when creation throws; CreateNewFileWithWizard checks for that.
            ChildForm childForm = null;

            try
            {
                childForm = CreateChildForm(string.Empty);
                // An empty strRtf leaves the document blank, which is how MainForm_Load makes its
                // default document.
                if (strRtf.Length > 0)
                {
                    childForm.Rtf = strRtf;
                }
                // ClearUndo and Reset run after the content is set, so whatever they reset covers
                // the starting text.
                childForm.ClearUndo();
                childForm.Reset();
                childForm.Focus();
            }
            catch (Exception exception)
            {
                ErrMsg("新規作成中にエラーが発生しました。" + "\r\n" + exception.Message);
            }

            return childForm;
        }

        /// <summary>
        /// 新規作成のウィザードで文書を作成します。
        /// </summary>
        private void CreateNewFileWithWizard()
        {
            try
            {
                if (m_FormCreateFileWizard.ShowDialog(this) != DialogResult.OK)
                {
                    throw new UserException(0);
                }

                // The wizard's text is taken before the document is created; an empty text leaves
                // a blank new document.
                string strText = m_FormCreateFileWizard.CreateFileText();
                ChildForm childForm = CreateNewFile(string.Empty);
                if (childForm != null && strText.Length > 0)
                {
                    // Setting BodyText changes the content, so ClearUndo and Reset run again
                    // afterwards.
                    childForm.BodyText = strText;
                    childForm.ClearUndo();
                    childForm.Reset();
                }
            }
            catch (UserException)
            {
            }
            catch (Exception exception)
            {
                ErrMsg("新規作成中にエラーが発生しました。" + "\r\n" + exception.Message);
            }
        }

        /// <summary>
        /// ファイルを開きます ( すでに開いている場合は、そのウインドウをアクティブにします )。
        /// </summary>
        private int OpenFile(string strFileName)
        {
            // Returns 1 when the file was opened, 0 when it was already open and its window was
            // activated, and -1 on failure.
            int nResult = 1;
            ChildForm childForm = null;

            try
            {
                // The full path makes relative names from the command line or a drop comparable
                // with the file names of open documents, compared without regard to case.
                strFileName = Path.GetFullPath(strFileName);
                foreach (Form form in MdiChildren)
                {
                    if (form is ChildForm &&
                        string.Compare(((ChildForm)form).FileName, strFileName, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        form.Activate();
                        throw new UserException(0);
                    }
                }

                // 変更されていない新規文書だけがある場合は、それを閉じて置き換える
                ChildForm activeChildForm = ActiveChildForm;
                // Only a lone, active, unmodified, unnamed and empty document is replaced; with
                // two documents open, or with any text typed, the file opens alongside.
                if (MdiChildren.Length == 1 && activeChildForm != null &&
                    !activeChildForm.Modified && activeChildForm.FileName.Length == 0 && activeChildForm.TextLength == 0)
                {
                    activeChildForm.Close();
                }

                // The caption is the file name without its folder.
                childForm = CreateChildForm(Path.GetFileName(strFileName));
                if (childForm.LoadFile(strFileName) < 0)
                {
                    // The child's LastError becomes part of the message, and the catch closes the
                    // half-built window.
                    throw new UserException(-1, strFileName + "\r\n" + childForm.LastError);
                }
                childForm.ClearUndo();
                childForm.Reset();
                childForm.Focus();
            }
            catch (UserException userException)
            {
                if (userException.Code < 0)
                {
                    // The null check covers failures that happen before the window exists.
                    if (childForm != null)
                    {
                        childForm.Close();
                    }
                    ErrMsg("ファイルを開くことができません。" + "\r\n" + userException.Message);
                }
                nResult = userException.Code;
            }
            catch (Exception exception)
            {
                ErrMsg("ファイルを開くことができません。" + "\r\n" + exception.Message);
                nResult = -1;
            }

            return nResult;
        }

        /// <summary>
        /// Each file is opened on its own: OpenFile reports a failure, and the remaining files
        /// still open.
        /// </summary>
        private void OpenFiles(string[] strFileNames)
        {
            foreach (string strFileName in strFileNames)
            {
                OpenFile(strFileName);
            }
        }

        /// <summary>
        /// ファイルを開くダイアログでファイルを開きます。
        /// </summary>
        private void Open()
        {
            // FileNames passes each selected file on to OpenFiles.
            if (m_OpenTextFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                OpenFiles(m_OpenTextFileDialog.FileNames);
            }
        }

        /// <summary>
        /// フリー版の場合は、保存できないことを表示します。
        /// </summary>
        /// <returns>保存できる場合は true</returns>
        private bool ValidateFreeVersionRequirement()
        {
            // In the free edition, every save command stops here after showing the notice.
            if (m_fFreeVersion)
            {
                using (FormErrorMsgOfFreeVersionClassLibrary.FormErrorMsgOfFreeVersion formErrorMsgOfFreeVersion =
                    new FormErrorMsgOfFreeVersionClassLibrary.FormErrorMsgOfFreeVersion())
                {
                    formErrorMsgOfFreeVersion.ShowDialog(this);
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// 上書き保存します ( ファイル名がない場合は名前を付けて保存します )。
        /// </summary>
        private int SaveFile(ChildForm childForm)
        {
            // Returns 0 when there is no document or in the free edition, the result of SaveFileAs
            // when the document cannot be overwritten in place, -1 when saving fails, and 1 on
            // success.
            if (childForm == null || !ValidateFreeVersionRequirement())
            {
                return 0;
            }
            // When the child reports that it cannot be overwritten in place, the user picks a name
            // instead.
            if (!childForm.CanOverwriteSave)
            {
                return SaveFileAs(childForm);
            }
            if (childForm.SaveFile() < 0)
            {
                ErrMsg("ファイルを保存できません。" + "\r\n" + childForm.FileName + "\r\n" + childForm.LastError);
                return -1;
            }
            return 1;
        }

        /// <summary>
        /// 名前を付けて保存します ( テキスト形式の場合は、書式が失われることを確認します )。
        /// </summary>
        private int SaveFileAs(ChildForm childForm)
        {
            if (childForm == null || !ValidateFreeVersionRequirement())
            {
                return 0;
            }

            // Filter 1 is rich text and 2 is plain text; the dialog opens on the document's
            // current format.
            m_SaveTextFileDialog.FilterIndex =
                (childForm.RichTextBoxStreamType == RichTextBoxStreamType.PlainText) ? 2 : 1;
            // The dialog repeats while a filter other than rich text is chosen and the user
            // declines the warning that formatting will be lost. Choosing rich text or accepting
            // the warning ends the loop, and cancelling returns 0.
            do
            {
                if (m_SaveTextFileDialog.ShowDialog(this, childForm) != DialogResult.OK)
                {
                    return 0;
                }
            } while (m_SaveTextFileDialog.FilterIndex != 1 && !YesNoWarMsg(
                m_SaveTextFileDialog.FileName + "\r\n" +
                Project.Properties.Resources.AllFormatInformationIsLost));

            // The chosen filter decides the stream type, so a plain-text save drops the
            // formatting.
            if (childForm.SaveFile(m_SaveTextFileDialog.FileName,
                    (m_SaveTextFileDialog.FilterIndex == 1) ?
                        RichTextBoxStreamType.RichText : RichTextBoxStreamType.PlainText) < 0)
            {
                ErrMsg("ファイルを保存できません。" + "\r\n" + m_SaveTextFileDialog.FileName + "\r\n" + childForm.LastError);
                return -1;
            }
            return 1;
        }

        /// <summary>
        /// すべての文書を保存します。
        /// </summary>
        private void SaveAllFiles()
        {
            if (!ValidateFreeVersionRequirement())
            {
                return;
            }
            // Only documents that are modified or cannot be overwritten in place are saved; each
            // is activated first so that any dialog refers to the visible window.
            foreach (Form form in MdiChildren)
            {
                ChildForm childForm = form as ChildForm;
                if (childForm != null && (childForm.Modified || !childForm.CanOverwriteSave))
                {
                    childForm.Activate();
                    if (SaveFile(childForm) < 0)
                    {
                        // A failed save (-1) stops the loop; a cancelled save as (0) moves on to
                        // the next document.
                        break;
                    }
                }
            }
        }

        private void MenuItemFileUsedRecenly_Click(object sender, EventArgs e)
        {
            // The history menu item holds the file path in its Tag.
            string strFileName = (string)((ToolStripMenuItem)sender).Tag;

            if (!File.Exists(strFileName))
            {
                ErrMsg("ファイル " + strFileName + " が見つかりません。");
                // A missing file is dropped from the history so the menu stops offering it.
                m_FileHistory.Remove(strFileName);
                return;
            }
            OpenFile(strFileName);
        }

        private void ChildForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            ChildForm childForm = (ChildForm)sender;

            // Playback from the closing document stops, and tool windows that pointed at it are
            // cleared so they hold no closed document.
            childForm.Stop();
            if (m_FindForm.TargetChildForm == childForm)
            {
                m_FindForm.TargetChildForm = null;
            }
            if (m_ReplaceForm.TargetChildForm == childForm)
            {
                m_ReplaceForm.TargetChildForm = null;
            }
            if (m_FormKeyBoardInput.TargetChildForm == childForm)
            {
                m_FormKeyBoardInput.TargetChildForm = null;
            }
            if (m_FormScoreInput.TargetChildForm == childForm)
            {
                m_FormScoreInput.TargetChildForm = null;
            }
            // Deferred with BeginInvoke so the menus are rebuilt after the closing window has left
            // MdiChildren and is no longer active.
            BeginInvoke(new MethodInvoker(UpdateMenuItems));
        }
        #endregion 文書の作成・読み込み・保存

        #region 再生・MIDI ファイルの作成
        /// <summary>
        /// TimeBase, MiddleC and Transpose read the MIDI toolbar, so playback and MIDI creation use
        /// what that toolbar shows.
        /// </summary>
        private DeltaTimeComboBoxClassLibrary.TimeBase TimeBase
        {
            get
            {
                return m_TimeBaseComboBoxInMidiToolStrip.TimeBase;
            }
        }

        private MiddleCComboBoxClassLibrary.MiddleC MiddleC
        {
            get
            {
                return m_MiddleCComboBoxInMidiToolStrip.MiddleC;
            }
        }

        private int Transpose
        {
            get
            {
                // The up-down's decimal value is truncated to a whole number.
                return (int)m_TransposeNumericUpDownInMidiToolStrip.Value;
            }
        }

        /// <summary>
        /// テキスト ( 音楽データ、および、コード進行 ) を再生します。
        /// </summary>
        private void PlayText()
        {
            ChildForm childForm = ActiveChildForm;

            if (childForm != null)
            {
                // Every other document stops first, so only this one plays.
                StopAll(childForm);
                childForm.PlayText(TimeBase, MiddleC, Transpose, m_OptionForm.Range);
            }
        }

        /// <summary>
        /// カーソル位置のコードを再生します。
        /// </summary>
        private void PlayChord(bool fArpeggio)
        {
            ChildForm childForm = ActiveChildForm;

            if (childForm != null)
            {
                StopAll(childForm);
                childForm.PlayChord(fArpeggio);
            }
        }

        /// <summary>
        /// すべての文書の再生を停止します ( exceptChildForm を除く。ChildForm.Stop は入力カーソルを前回の再生の開始位置に
        /// 戻すので、これからカーソルの位置から再生する文書には呼びません )。
        /// </summary>
        private void StopAll(ChildForm exceptChildForm = null)
        {
            foreach (Form form in MdiChildren)
            {
                // The comparison is by reference; with the default null, every document is
                // stopped.
                if (form is ChildForm && form != exceptChildForm)
                {
                    ((ChildForm)form).Stop();
                }
            }
        }

        /// <summary>
        /// アクティブな文書のテキストから MIDI ファイルを作成します ( 保存先をたずねます )。
        /// </summary>
        private void CreateSmf()
        {
            ChildForm childForm = ActiveChildForm;

            try
            {
                // Code 0 marks both the no-document case and a cancelled save dialog; neither
                // shows a message.
                if (childForm == null)
                {
                    throw new UserException(0);
                }
                // コードトラックのある文書は、アレンジの候補を作って MIDI プレイヤーに並べる ( 保存はプレイヤーから )
                if (childForm.ContainsChordTrack())
                {
                    // An empty file name makes the child build arrangement candidates; the throw
                    // that follows only skips the save dialog.
                    CreateSmf(childForm, string.Empty);
                    throw new UserException(0);
                }
                if (m_SaveSmfDialog.ShowDialog(this, childForm) != DialogResult.OK)
                {
                    throw new UserException(0);
                }
                CreateSmf(childForm, m_SaveSmfDialog.FileName);
            }
            catch (UserException userException)
            {
                if (userException.Code < 0)
                {
                    ErrMsg(userException.Message);
                }
            }
        }

        /// <summary>
        /// 文書のテキストから MIDI ファイルを作成します ( strSmfName が空の場合は、アレンジの一時ファイルを作成します )。
        /// </summary>
        private int CreateSmf(ChildForm childForm, string strSmfName)
        {
            // All playback, including the MIDI player's, stops before a build starts.
            StopAll();
            m_MidiPlayerParentForm.Stop();

            // The build takes the musical time, the arrangement style's name and its item creator
            // from the MIDI toolbar, plus the time base, middle C and transpose. A negative result
            // is taken to mean that a build is already running.
            if (childForm.CreateSmf(strSmfName,
                    m_MusicalTimeComboBoxInMidiToolStrip.MusicalTime,
                    m_ArrangeStyleComboBoxInMidiToolStrip.SelectedItem.ToString(),
                    m_ArrangeStyleComboBoxInMidiToolStrip.AccompChordItemCreator,
                    TimeBase, MiddleC, Transpose) < 0)
            {
                ErrMsg("MIDI ファイルの作成中です。しばらくお待ちください。");
                return -1;
            }

            // The build buttons stay disabled and the cancel buttons enabled until
            // MainForm_MdiChildCreateSmfWorkCompleted calls SetCreatingSmf(false).
            SetCreatingSmf(true);
            m_MessageLabelInStatusStrip.Text = "MIDI ファイルを作成しています...";
            return 1;
        }

        /// <summary>
        /// アレンジ ウインドウで拍子とスタイルを選び、アレンジを作成します。
        /// </summary>
        private void ShowArrangeForm()
        {
            ChildForm childForm = ActiveChildForm;

            if (childForm == null)
            {
                return;
            }
            // The arrange window starts from the toolbar's current musical time and style; on OK
            // its choices are written back to the toolbar, so the build and later config saves use
            // them.
            using (ArrangeFormClassLibrary.ArrangeForm arrangeForm = new ArrangeFormClassLibrary.ArrangeForm(
                childForm.Caption,
                m_MusicalTimeComboBoxInMidiToolStrip.SelectedIndex,
                m_ArrangeStyleComboBoxInMidiToolStrip.SelectedIndex))
            {
                if (arrangeForm.ShowDialog(this) == DialogResult.OK)
                {
                    m_MusicalTimeComboBoxInMidiToolStrip.SelectedIndex = arrangeForm.SelectedIndexOfMusicalTimeComboBox;
                    m_ArrangeStyleComboBoxInMidiToolStrip.SelectedIndex = arrangeForm.SelectedIndexOfArrangeStyleComboBox;
                    CreateSmf(childForm, string.Empty);
                }
            }
        }

        /// <summary>
        /// Only the active document is asked to cancel.
        /// </summary>
        private void CreateSmfCancel()
        {
            ChildForm childForm = ActiveChildForm;

            if (childForm != null)
            {
                childForm.CreateSmfCancel();
            }
        }

        // MIDI ファイルの作成中は、作成のボタンを無効に、キャンセルのボタンを有効にする
        private void SetCreatingSmf(bool fCreating)
        {
            // The menus and both toolbars are toggled together, so no route is left open to start
            // a second build.
            m_MenuItemCreateSmfInMainMenuStrip.Enabled = !fCreating;
            m_ButtonCreateSmfInStandardToolStrip.Enabled = !fCreating;
            m_ButtonCreateSmfInMidiToolStrip.Enabled = !fCreating;
            m_MenuItemShowArrangeFormInMainMenuStrip.Enabled = !fCreating;
            m_ButtonShowArrangeFormInStandardToolStrip.Enabled = !fCreating;
            m_MenuItemCreateSmfCancelInMainMenuStrip.Enabled = fCreating;
            m_ButtonCreateSmfCancelInStandardToolStrip.Enabled = fCreating;
            m_ButtonCreateSmfCancelInMidiToolStrip.Enabled = fCreating;
        }

        private void MainForm_MdiChildPlayText(object sender, EventArgs e)
        {
            PlayText();
        }

        private void MainForm_MdiChildCreateSmf(object sender, EventArgs e)
        {
            CreateSmf();
        }

        private void MainForm_MdiChildCreateSmfWorkCompleted(object sender, CreateSmfWorkCompletedEventArgs e)
        {
            // The buttons are released before the result is examined, so errors and cancels also
            // re-enable them.
            SetCreatingSmf(false);
            m_MessageLabelInStatusStrip.Text = string.Empty;

            // No file names means an error or a cancel; the output window shows the messages the
            // child appended.
            if (e.SmfNames == null || e.SmfNames.Length == 0)
            {
                // エラーやキャンセルの場合は、出力メッセージを表示する
                ShowOutputForm();
                return;
            }

            // An empty arrangement style means a single file saved under the chosen name, reported
            // from SmfNames[0]; otherwise SmfNames lists the arrangement candidates passed to the
            // player.
            if (e.ArrangeStyle == null || e.ArrangeStyle.Length == 0)
            {
                // 保存先を指定して作成した MIDI ファイル
                m_MessageLabelInStatusStrip.Text = e.SmfNames[0] + " を作成しました。";
                // The player opens with the new file only when that option is set.
                if (m_OptionForm.StartMidiPlayerAfterCreateSmf)
                {
                    m_MidiPlayerParentForm.Show(this, e.SmfNames[0]);
                }
            }
            else
            {
                // アレンジの一時ファイル
                m_MidiPlayerParentForm.Show(this, e.Title, e.SmfNames, e.ArrangeStyle);
            }
        }

        private void ShowMidiPlayerForm()
        {
            m_MidiPlayerParentForm.Show(this);
        }
        #endregion 再生・MIDI ファイルの作成

        #region 出力ウインドウ
        private void ShowOutputForm()
        {
            if (!m_OutputForm.Visible)
            {
                // Placed 32 pixels in from the main window's left edge and 32 above its bottom,
                // and only when hidden, so a window the user has moved stays where it is.
                m_OutputForm.Location = new Point(Left + 32, Bottom - m_OutputForm.Height - 32);
                m_OutputForm.Show(this);
            }
            m_OutputForm.Activate();
        }

        private void MainForm_MdiChildClearOutputText(object sender, EventArgs e)
        {
            m_OutputForm.ClearText();
        }

        private void MainForm_MdiChildAppendOutputTextLine(object sender, OutputTextLineEventArgs e)
        {
            // Each line carries its type and line number through to the output window.
            m_OutputForm.AppendTextLine(e.OutputTextLineType, e.LineNumber, e.Text);
        }

        private void MainForm_MdiChildAppendOutputNewLine(object sender, EventArgs e)
        {
            m_OutputForm.AppendNewLine();
        }
        #endregion 出力ウインドウ

        #region 子フォームからの通知
        private void MainForm_MdiChildEnter(object sender, EventArgs e)
        {
            UpdateMenuItems();
        }

        private void MainForm_MdiChildCaptionChanged(object sender, EventArgs e)
        {
            UpdateWindowsMenuItems();
        }

        private void MainForm_MdiChildTextChanged(object sender, EventArgs e)
        {
            UpdateUndoRedoItems();
        }

        private void MainForm_MdiChildTextSelectionChanged(object sender, TextSelectionChangedEventArgs e)
        {
            m_LineNoLabelInStatusStrip.Text = string.Format("{0} 行", e.Line + 1);
            m_ColumnLabelInStatusStrip.Text = string.Format("{0} 列", e.Column + 1);

            // The flag stays set while the controls are filled, so the format handlers do not push
            // the shown values back into the document; the finally block clears it even when
            // setting a control throws.
            m_fUpdatingFormatToolStrip = true;
            try
            {
                // A null font means the selection mixes formats: the name and size then show
                // blank, and the bold, italic and underline buttons keep their previous state.
                if (e.Font != null)
                {
                    m_FontNameComboBoxInFormatToolStrip.SelectedItem = e.Font.FontFamily.Name;
                    m_FontSizeComboBoxInFormatToolStrip.Text = e.Font.SizeInPoints.ToString();
                    m_BoldButtonInFormatToolStrip.Checked = e.Font.Bold;
                    m_ItalicButtonInFormatToolStrip.Checked = e.Font.Italic;
                    m_UnderLineButtonInFormatToolStrip.Checked = e.Font.Underline;
                }
                else
                {
                    // 選択範囲に複数の書式がある
                    m_FontNameComboBoxInFormatToolStrip.SelectedIndex = -1;
                    m_FontSizeComboBoxInFormatToolStrip.Text = string.Empty;
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                m_fUpdatingFormatToolStrip = false;
            }
            // Undo and redo are refreshed on every selection change as well as on text changes.
            UpdateUndoRedoItems();
        }

        private void MainForm_MdiChildZoomChanged(object sender, ZoomChangedEventArgs e)
        {
            // Same text format as InitializeZoomComboBox.
            m_ZoomComboBoxInStandardToolStrip.Text = e.Zoom.ToString() + "%";
        }

        private void MainForm_MdiChildProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Refresh repaints the status bar at once instead of waiting for the next paint.
            m_MessageLabelInStatusStrip.Text = e.Message;
            m_StatusStrip.Refresh();
        }

        private void MainForm_MdiChildNotifyCreate(object sender, NotifyCreateEventArgs e)
        {
            // ダウンロードしたコード譜から文書を作成する
            ChildForm childForm = CreateChildForm(e.Title);
            // The text is set after the window is created, then the undo history is cleared and
            // Reset(true) is called, unlike the plain Reset used for opened files and blank
            // documents.
            childForm.BodyText = e.Text;
            childForm.ClearUndo();
            childForm.Reset(true);
        }

        private void MainForm_MdiChildShowFontDialog(object sender, ShowFontDialogEventArgs e)
        {
            ShowFontDialog(e.ChildForm);
        }

        /// <summary>
        /// Brings the toolbar and status bar up to date with the newly active document and moves
        /// each visible tool window onto it; hidden tool windows keep their old target.
        /// </summary>
        private void MainForm_MdiChildActivate(object sender, EventArgs e)
        {
            ChildForm childForm = ActiveChildForm;

            if (childForm != null)
            {
                m_ZoomComboBoxInStandardToolStrip.Text = childForm.Zoom.ToString() + "%";
                // The label shows insert or overwrite mode.
                m_LabelInsertKeyModeInStatusStrip.Text =
                    (childForm.InsertKeyMode == InsertKeyMode.Insert) ? "挿入" : "上書き";
                m_LineNoLabelInStatusStrip.Text = string.Format("{0} 行", childForm.CurrentLineNo + 1);
                m_ColumnLabelInStatusStrip.Text = string.Format("{0} 列", childForm.CurrentColumn + 1);
                if (m_FindForm.Visible)
                {
                    m_FindForm.TargetChildForm = childForm;
                }
                if (m_ReplaceForm.Visible)
                {
                    m_ReplaceForm.TargetChildForm = childForm;
                }
                if (m_FormKeyBoardInput.Visible)
                {
                    m_FormKeyBoardInput.TargetChildForm = childForm;
                }
                if (m_FormScoreInput.Visible)
                {
                    m_FormScoreInput.TargetChildForm = childForm;
                }
            }
            UpdateMenuItems();
        }

        private void MainForm_DragEnter(object sender, DragEventArgs e)
        {
            // Only file drops are accepted, as copies; any other data shows the no-drop cursor.
            e.Effect = e.Data.GetDataPresent(DataFormats.FileDrop) ? DragDropEffects.Copy : DragDropEffects.None;
        }

        private void MainForm_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                // The file-drop data is an array of paths, each of which goes through OpenFile.
                OpenFiles((string[])e.Data.GetData(DataFormats.FileDrop));
            }
        }
        #endregion 子フォームからの通知

        #region メニューの更新
        /// <summary>
        /// 文書の有無に合わせて、メニューとツールバーの項目を有効 / 無効にします。
        /// </summary>
        private void UpdateMenuItems()
        {
            // All document-dependent commands share one flag: they are enabled only while a
            // ChildForm is active.
            bool fExists = ActiveChildForm != null;

            foreach (ToolStripItem toolStripItem in new ToolStripItem[] {
                m_SaveMenuItemInMainMenuStrip, m_SaveAsMenuItemInMainMenuStrip, m_MenuItemSaveAllInMainMenuStrip,
                m_SaveButtonInStandardToolStrip, m_ButtonSaveAllInStandardToolStrip,
                m_MenuItemShowPrintPreviewInMainMenuStrip, m_MenuItemShowPrintPreviewSelectedRangeInMainMenuStrip,
                m_PrintMenuItemInMainMenuStrip, m_PrintButtonInStandardToolStrip, m_ButtonShowPrintPreviewInStandardToolStrip,
                m_EditMenuItemInMainMenuStrip, m_TransposeMenuItemInMainMenuStrip, m_FormatMenuItemInMainMenuStrip,
                m_CutButtonInStandardToolStrip, m_CopyButtonInStandardToolStrip, m_PasteButtonInStandardToolStrip })
            {
                toolStripItem.Enabled = fExists;
            }
            // The whole format toolbar follows the same flag.
            m_FormatToolStrip.Enabled = fExists;

            UpdateUndoRedoItems();
            UpdateWindowsMenuItems();
        }

        private void UpdateUndoRedoItems()
        {
            ChildForm childForm = ActiveChildForm;

            // Without an active document, both undo and redo are disabled.
            bool fCanUndo = childForm != null && childForm.CanUndo;
            bool fCanRedo = childForm != null && childForm.CanRedo;

            m_UndoMenuItemInMainMenuStrip.Enabled = fCanUndo;
            m_UndoButtonInStandardToolStrip.Enabled = fCanUndo;
            m_RedoMenuItemInMainMenuStrip.Enabled = fCanRedo;
            m_RedoButtonInStandardToolStrip.Enabled = fCanRedo;
        }

        /// <summary>
        /// [ウインドウ] メニューの、開いている文書の一覧を更新します。
        /// </summary>
        private void UpdateWindowsMenuItems()
        {
            ToolStripItemCollection items = m_WindowsMenuItemInMainMenuStrip.DropDownItems;
            // The window list sits after the second separator; everything after it is removed and
            // rebuilt from MdiChildren, with the active window checked.
            int nIndex = items.IndexOf(m_WindowsMenuSeparator2InMainMenuStrip) + 1;

            while (items.Count > nIndex)
            {
                items.RemoveAt(nIndex);
            }
            foreach (Form form in MdiChildren)
            {
                ToolStripWindowMenuItem toolStripWindowMenuItem =
                    new ToolStripWindowMenuItem(form, new EventHandler(ToolStripWindowMenuItem_Click));
                toolStripWindowMenuItem.Checked = (form == ActiveMdiChild);
                items.Add(toolStripWindowMenuItem);
            }
            // The separator is hidden when no documents are open, so the menu shows no empty
            // divider.
            m_WindowsMenuSeparator2InMainMenuStrip.Visible = MdiChildren.Length > 0;
        }

        private void ToolStripWindowMenuItem_Click(object sender, EventArgs e)
        {
            Form form = ((ToolStripWindowMenuItem)sender).MdiChild;

            // A minimized window is restored before activation, so choosing it from the menu
            // brings it into view.
            if (form.WindowState == FormWindowState.Minimized)
            {
                form.WindowState = FormWindowState.Normal;
            }
            form.Activate();
        }
        #endregion メニューの更新

        #region 書式
        /// <summary>
        /// フォント ダイアログで選択範囲のフォントと色を設定します。
        /// </summary>
        private void ShowFontDialog(ChildForm childForm)
        {
            if (childForm == null)
            {
                return;
            }
            using (FontDialog fontDialog = new FontDialog())
            {
                fontDialog.ShowColor = true;
                // When SelectionFont is null, the document font is used as the starting choice.
                fontDialog.Font = childForm.SelectionFont ?? childForm.Font;
                fontDialog.Color = childForm.SelectionColor;
                // The size limits come from the options.
                fontDialog.MinSize = m_OptionForm.MinFontSize;
                fontDialog.MaxSize = m_OptionForm.MaxFontSize;
                if (fontDialog.ShowDialog(this) == DialogResult.OK)
                {
                    // Font and colour are applied to the selection together.
                    childForm.SetSelectionFont(fontDialog.Font, fontDialog.Color);
                }
            }
        }

        // フォントの色ボタンに、現在の色の帯を描く
        private void UpdateFontColorSplitButton()
        {
            // The current image is copied, so drawing does not alter the original; without an
            // image, a blank 16 by 16 bitmap is used.
            Image image = m_FontColorSplitButtonInFormatToolStrip.Image;
            Bitmap bitmap = (image != null) ? new Bitmap(image) : new Bitmap(16, 16);

            using (Graphics graphics = Graphics.FromImage(bitmap))
            using (SolidBrush solidBrush = new SolidBrush(m_FontColor))
            {
                // The bottom four pixel rows take the colour (rows 12 to 15 on a 16-pixel image),
                // so repeated calls paint over the same rows.
                graphics.FillRectangle(solidBrush, 0, bitmap.Height - 4, bitmap.Width, 4);
            }
            m_FontColorSplitButtonInFormatToolStrip.Image = bitmap;
        }
        #endregion 書式
    }
}

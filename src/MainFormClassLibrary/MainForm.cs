/*
 * Declares the state of MainForm, a partial FormEx subclass. It holds the startup configuration,
 * the license, registration and update-message flags, and a file counter. It also holds instances
 * of the application's dialogs and tool windows, two MIDI playback objects and the file history.
 * Then come the designer-created menus, toolbars, context menu and status bar. Last is the
 * printing state: page range and current page, preview range, DPI, margins, paper size and printer
 * validity.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace MainFormClassLibrary {
    public partial class MainForm : FormExClassLibrary.FormEx {

        #region Instance Variables

        // スタート時のコンフィギュレーション
        private ConfigClassLibrary.Config m_StartConfig;

        // SplashFormクラスのインスタンス
        private SplashFormClassLibrary.SplashForm m_SplashForm;

        // フリー版かどうかのフラグ
        private bool m_fFreeVersion = true;

        // バージョンアップチェックの時、エラーメッセージをメインフォームに
        // 表示するかどうかのフラグ
        private bool m_fShowFormErrorMsgOfUpdate;

        // ユーザ登録をしたかどうかのフラグ
        private bool m_fUserRegistration = false;

        // ファイルナンバー
        private int m_nFileNumber = 0;

        #region Dialog Class Instance Variables

        // OpenTextFileDialogクラスのインスタンス
        private OpenTextFileDialogClassLibrary.OpenTextFileDialog m_OpenTextFileDialog;

        // SaveTextFileDialogクラスのインスタンス
        private SaveTextFileDialogClassLibrary.SaveTextFileDialog m_SaveTextFileDialog;

        // SaveSmfDialogクラスのインスタンス
        private SaveSmfDialogClassLibrary.SaveSmfDialog m_SaveSmfDialog;

        // FormCreateFileWizardクラスのインスタンス
        private FormCreateFileWizardClassLibrary.FormCreateFileWizard
            m_FormCreateFileWizard;

        // FindFormクラスのインスタンス
        private FindFormClassLibrary.FindForm m_FindForm;

        // ReplaceFormクラスのインスタンス
        private ReplaceFormClassLibrary.ReplaceForm m_ReplaceForm;

        // FormScoreInputクラスのインスタンス
        private FormScoreInputClassLibrary.FormScoreInput m_FormScoreInput;

        // FormKeyBoardInputクラスのインスタンス
        private FormKeyBoardInputClassLibrary.FormKeyBoardInput
            m_FormKeyBoardInput;

        // MidiPlayerParentFormクラスのインスタンス
        private MidiPlayerParentFormClassLibrary.MidiPlayerParentForm
            m_MidiPlayerParentForm;

        // OutputFormクラスのインスタンス
        private OutputFormClassLibrary.OutputForm m_OutputForm;

        // OptionFormクラスのインスタンス
        private OptionFormClassLibrary.OptionForm m_OptionForm;

        #endregion // Dialog Class Instance Variables

        #region Midi Variables

        // MidiPlayExクラスのインスタンス
        private MidiPlayExClassLibrary.MidiPlayEx m_MidiPlayEx;

        // ChordPlay2クラスのインスタンス
        private ChordPlay2ClassLibrary.ChordPlay2 m_ChordPlay2;

        #endregion // Midi Variables

        // FileHistoryクラスのインスタンス
        private FileHistoryClassLibrary.FileHistory m_FileHistory;

        #region Designer

        /// <summary>
        /// The component container is the only designer field given an initializer, and that
        /// initializer is null. Every other control field is a reference type without one, so it is
        /// null until assigned, and using it earlier throws NullReferenceException.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Suffixes such as InMainMenuStrip, InStandardToolStrip, InFormatToolStrip,
        /// InMidiToolStrip and InStatusStrip are only a naming convention. Where an item is shown,
        /// and in what order, depends on the Items or DropDownItems collection it is added to, not
        /// on these declarations.
        /// </summary>
        private System.Windows.Forms.MenuStrip m_MainMenuStrip;
        /// <summary>
        /// Top-level menus are plain ToolStripMenuItem fields. File, Edit, Transpose and Help are
        /// declared here; Format, Windows, View, Tool, Link and Midi appear further down among the
        /// leaf items.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem m_FileMenuItemInMainMenuStrip;
        private System.Windows.Forms.StatusStrip m_StatusStrip;
        /// <summary>
        /// The status strip has four ToolStripStatusLabel fields in all: this message label and,
        /// further down, the line number, column and insert-key-mode labels.
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel m_MessageLabelInStatusStrip;
        /// <summary>
        /// Many standard-toolbar buttons mirror a main-menu item with a matching name, such as the
        /// open, save, cut, copy, paste, undo, redo and print pairs. Each is a separate control
        /// with its own Enabled, Checked and Visible state. A state change made on one is not seen
        /// on its twin unless it is set there too.
        /// </summary>
        private System.Windows.Forms.ToolStrip m_StandardToolStrip;
        private System.Windows.Forms.ToolStripMenuItem m_EditMenuItemInMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_TransposeMenuItemInMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_HelpMenuItemInMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_MenuCreateNewFileItemInMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_OpenMenuItemInMainMenuStrip;
        private System.Windows.Forms.ToolStripSeparator m_FileMenuSeparator1InMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_SaveAsMenuItemInMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_SaveMenuItemInMainMenuStrip;
        private System.Windows.Forms.ToolStripSeparator m_FileMenuSeparator2InMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_ExitMenuItemInMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_UndoMenuItemInMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_RedoMenuItemInMainMenuStrip;
        private System.Windows.Forms.ToolStripSeparator m_EditMenuSeparator1InMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_CutMenuItemInMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_CopyMenuItemInMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_PasteMenuItemInMainMenuStrip;
        /// <summary>
        /// Sharp and flat each come in three numbered variants, Sharp1 to Sharp3 and Flat1 to
        /// Flat3, both as main-menu items and as standard-toolbar buttons. The text box context
        /// menu instead has one unnumbered sharp item and one unnumbered flat item.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem m_Sharp1MenuItemInMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_Flat1MenuItemInMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemShowHelpDocumentInMainMenuStrip;
        private System.Windows.Forms.ToolStripSeparator m_HelpMenuSeparator2InMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_AboutMenuItemInMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_FormatMenuItemInMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemShowFontDialogInMainMenuStrip;
        private System.Windows.Forms.ToolStripButton m_ButtonCreateNewFileInStandardToolStrip;
        private System.Windows.Forms.ToolStripButton m_OpenButtonInStandardToolStrip;
        private System.Windows.Forms.ToolStripButton m_SaveButtonInStandardToolStrip;
        /// <summary>
        /// Toolbar separators are numbered per strip, but the numbers do not follow declaration
        /// order here (1, 4, 3, 2, 6, 5, 7, 10 and so on). Find a separator by its name, not by its
        /// place among these fields.
        /// </summary>
        private System.Windows.Forms.ToolStripSeparator m_Separator1InStandardToolStrip;
        private System.Windows.Forms.ToolStripButton m_PasteButtonInStandardToolStrip;
        private System.Windows.Forms.ToolStripButton m_UndoButtonInStandardToolStrip;
        private System.Windows.Forms.ToolStripButton m_RedoButtonInStandardToolStrip;
        private System.Windows.Forms.ToolStripSeparator m_Separator4InStandardToolStrip;
        private System.Windows.Forms.ToolStripButton m_PrintButtonInStandardToolStrip;
        /// <summary>
        /// Print preview has this toolbar button and two main-menu items, one for the whole
        /// document and one for a selected range. Those match the All and SelectedText members of
        /// PrintPreviewRange below.
        /// </summary>
        private System.Windows.Forms.ToolStripButton m_ButtonShowPrintPreviewInStandardToolStrip;
        private System.Windows.Forms.ToolStripSeparator m_Separator3InStandardToolStrip;
        private System.Windows.Forms.ToolStripButton m_Sharp1ButtonInStandardToolStrip;
        private System.Windows.Forms.ToolStripButton m_Flat1ButtonInStandardToolStrip;
        private System.Windows.Forms.ToolStripComboBox m_ComboBoxAccidentalMarkInStandardToolStrip;
        /// <summary>
        /// The format toolbar's fields are the font name and size combo boxes, bold, italic and
        /// underline buttons, a ruled-line caption label, the ruled-line buttons and the font color
        /// split button.
        /// </summary>
        private System.Windows.Forms.ToolStrip m_FormatToolStrip;
        private System.Windows.Forms.ToolStripComboBox m_FontNameComboBoxInFormatToolStrip;
        private System.Windows.Forms.ToolStripComboBox m_FontSizeComboBoxInFormatToolStrip;
        private System.Windows.Forms.ToolStripButton m_BoldButtonInFormatToolStrip;
        private System.Windows.Forms.ToolStripButton m_ItalicButtonInFormatToolStrip;
        private System.Windows.Forms.ToolStripButton m_UnderLineButtonInFormatToolStrip;
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemPageSettingInMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemShowPrintPreviewInMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_PrintMenuItemInMainMenuStrip;
        private System.Windows.Forms.ToolStripSeparator m_FileMenuSeparator3InMainMenuStrip;
        private System.Windows.Forms.ToolStripSeparator m_Separator2InStandardToolStrip;
        private System.Windows.Forms.ToolStripButton m_CutButtonInStandardToolStrip;
        private System.Windows.Forms.ToolStripButton m_CopyButtonInStandardToolStrip;
        private System.Windows.Forms.ToolStripSeparator m_Separator1InFormatToolStrip;
        /// <summary>
        /// Ruled-line commands come in two matching sets of nine, as format-toolbar buttons and as
        /// main-menu items: left end, horizontal, cross, right end, vertical, and one to four
        /// beats.
        /// </summary>
        private System.Windows.Forms.ToolStripButton m_ButtonRuledLineLeftEndInFormatToolStrip;
        private System.Windows.Forms.ToolStripButton m_ButtonRuledHorizontalLineInFormatToolStrip;
        private System.Windows.Forms.ToolStripButton m_ButtonRuledCrossLineInFormatToolStrip;
        private System.Windows.Forms.ToolStripButton m_ButtonRuledLineRightEndInFormatToolStrip;
        private System.Windows.Forms.ToolStripLabel m_LabelRuledLineInFormatToolStrip;
        private System.Windows.Forms.ToolStripSeparator m_EditMenuSeparator2InMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemRuledLeftEndLineInMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemRuledHorizontalLineInMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemRuledCrossLineInMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemRuledRightEndLineInMainMenuStrip;
        private System.Windows.Forms.ToolStripSeparator m_HelpMenuSeparator1InMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemShowHomePageInMainMenuStrip;
        /// <summary>
        /// A ToolStripSplitButton raises ButtonClick for its main face and opens DropDownItems from
        /// its arrow, so the font color control has two separate click paths.
        /// </summary>
        private System.Windows.Forms.ToolStripSplitButton m_FontColorSplitButtonInFormatToolStrip;
        private System.Windows.Forms.ToolStripSeparator m_Separator6InStandardToolStrip;
        /// <summary>
        /// The chord text box context menu has its own cut, copy, paste, sharp and flat items and
        /// one separator. They are distinct from the main-menu items for the same commands, because
        /// a ToolStripItem can belong to only one owner at a time.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip m_ContextMenuStripOnChordRichTextBox;
        private System.Windows.Forms.ToolStripMenuItem m_CutMenuItemInContextMenuStripOnChordRichTextBox;
        private System.Windows.Forms.ToolStripMenuItem m_CopyMenuItemInContextMenuStripOnChordRichTextBox;
        private System.Windows.Forms.ToolStripMenuItem m_PasteMenuItemInContextMenuStripOnChordRichTextBox;
        private System.Windows.Forms.ToolStripSeparator m_Separator1InContextMenuStripOnChordRichTextBox;
        private System.Windows.Forms.ToolStripMenuItem m_SharpMenuItemInContextMenuStripOnChordRichTextBox;
        private System.Windows.Forms.ToolStripMenuItem m_FlatMenuItemInContextMenuStripOnChordRichTextBox;
        private System.Windows.Forms.ToolStripStatusLabel m_LineNoLabelInStatusStrip;
        private System.Windows.Forms.ToolStripStatusLabel m_ColumnLabelInStatusStrip;
        private System.Windows.Forms.ToolStripMenuItem m_WindowsMenuItemInMainMenuStrip;
        /// <summary>
        /// The cascade, tile horizontal, tile vertical and arrange icons item names match the four
        /// MdiLayout values Cascade, TileHorizontal, TileVertical and ArrangeIcons.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemMidLayoutCascadeInMainMenuStrip;
        private System.Windows.Forms.ToolStripSeparator m_WindowsMenuSeparator1InMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemMdiLayoutTileHorizontalInMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemMdiLayoutTileVerticalInMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemCloseAllWindowInMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemMdiLayoutArrangeIconsInMainMenuStrip;
        private System.Windows.Forms.ToolStripSeparator m_WindowsMenuSeparator2InMainMenuStrip;
        /// <summary>
        /// Find, replace and jump exist only as main-menu items; no toolbar button with a matching
        /// name is declared.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem m_FindMenuItemInMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_ReplaceMenuItemInMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_JumpMenuItemInMainMenuStrip;
        private System.Windows.Forms.ToolStripSeparator m_EditMenuSeparator3InMainMenuStrip;
        private System.Windows.Forms.ToolStripStatusLabel m_LabelInsertKeyModeInStatusStrip;
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemUpdateInMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemLicenseActivationInMainMenuStrip;
        private System.Windows.Forms.ToolStripSeparator m_HelpMenuSeparator3InMainMenuStrip;
        /// <summary>
        /// Save all has both a menu item and a standard-toolbar button, alongside the single-file
        /// save pair declared above.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemSaveAllInMainMenuStrip;
        private System.Windows.Forms.ToolStripButton m_ButtonSaveAllInStandardToolStrip;
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemFilesHistoryInMainMenuStrip;
        private System.Windows.Forms.ToolStripSeparator m_FileMenuSeparator4InMainMenuStrip;
        /// <summary>
        /// Zoom is picked from a plain ToolStripComboBox on the standard toolbar and has no
        /// main-menu counterpart.
        /// </summary>
        private System.Windows.Forms.ToolStripComboBox m_ZoomComboBoxInStandardToolStrip;
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemPasteTextInMainMenuStrip;
        /// <summary>
        /// The View menu's item names cover the toolbar, format bar and status bar, plus four guide
        /// lines: left margin, right margin, center line and paper width. Each guide-line item has
        /// a standard-toolbar button twin declared just below it.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem m_ViewMenuItemInMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemVisibleToolBarInMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemVisibleFormatBarInMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemVisibleStatusBarInMainMenuStrip;
        private System.Windows.Forms.ToolStripSeparator m_ViewMenuSeparator1InMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemVisibleLineOfLeftMarginInMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemVisibleLineOfRightMarginInMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemVisibleCenterLineInMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemVisibleLineOfPaperWidthInMainMenuStrip;
        private System.Windows.Forms.ToolStripButton m_ButtonVisibleLineOfLeftMarginInStandardToolStrip;
        private System.Windows.Forms.ToolStripButton m_ButtonVisibleLineOfRightMarginInStandardToolStrip;
        private System.Windows.Forms.ToolStripButton m_ButtonVisibleCenterLineInStandardToolStrip;
        private System.Windows.Forms.ToolStripButton m_ButtonVisibleLineOfPaperWidthInStandardToolStrip;
        private System.Windows.Forms.ToolStripSeparator m_Separator5InStandardToolStrip;
        private System.Windows.Forms.ToolStripMenuItem m_ToolMenuItemInMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_OptionMenuItemInMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemSelectAllInMainMenuStrip;
        private System.Windows.Forms.ToolStripSeparator m_EditMenuSeparator4InMainMenuStrip;
        private System.Windows.Forms.ToolStripSeparator m_TransposeMenuSeparator1InMainMenuStrip;
        /// <summary>
        /// Sharp and flat notation are two separate ToolStripMenuItem fields. ToolStripMenuItem
        /// does not group items on its own, so any either-or behaviour depends on how their Checked
        /// states are set.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemSharpNotationInMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemFlatNotationInMainMenuStrip;
        private System.Windows.Forms.ToolStripButton m_ButtonRuledVerticalLineInFormatToolStrip;
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemRuledVerticalLineInMainMenuStrip;
        /// <summary>
        /// Keyboard-image commands are: insert one, insert images for all chords, delete all, and,
        /// further down, delete those in the selected text. Only inserting a single image also has
        /// a toolbar button.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemInsertKeyBoardImageInMainMenuStrip;
        private System.Windows.Forms.ToolStripButton m_ButtonInsertKeyBoardImageInStandardToolStrip;
        private System.Windows.Forms.ToolStripSeparator m_Separator7InStandardToolStrip;
        private System.Windows.Forms.ToolStripSeparator m_EditMenuSeparator5InMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemInsertKeyBoardImagesOfAllChordsInMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemDeleteAllKeyBoardImagesInMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_Sharp2MenuItemInMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_Flat2MenuItemInMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_Flat3MenuItemInMainMenuStrip;
        private System.Windows.Forms.ToolStripButton m_Flat3ButtonInStandardToolStrip;
        private System.Windows.Forms.ToolStripButton m_Flat2ButtonInStandardToolStrip;
        private System.Windows.Forms.ToolStripButton m_Sharp2ButtonInStandardToolStrip;
        private System.Windows.Forms.ToolStripButton m_Sharp3ButtonInStandardToolStrip;
        /// <summary>
        /// Chord playback, arpeggio playback, stop and text playback each exist three times: as a
        /// main-menu item, a standard-toolbar button and a MIDI-toolbar button. Pedal on and off,
        /// score input, keyboard input, SMF creation and its cancel follow the same pattern.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemPlayChordInMainMenuStrip;
        private System.Windows.Forms.ToolStripSeparator m_ToolMenuSeparator1InMainMenuStrip;
        private System.Windows.Forms.ToolStripButton m_ButtonPlayChordInStandardToolStrip;
        private System.Windows.Forms.ToolStripSeparator m_Separator10InStandardToolStrip;
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemPlayChordByArpeggioInMainMenuStrip;
        private System.Windows.Forms.ToolStripButton m_ButtonPlayChordByArpeggioInStandardToolStrip;
        private System.Windows.Forms.ToolStripButton m_StopButtonInStandardToolStrip;
        private System.Windows.Forms.ToolStripMenuItem m_StopMenuItemInMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemDeleteKeyBoardImagesInSelectedTextInMainMenuStrip;
        /// <summary>
        /// A plain ToolStripButton for a link target. A ToolStripSplitButton whose name ends with
        /// the same target is declared further down, and the two are independent controls.
        /// </summary>
        private System.Windows.Forms.ToolStripButton m_ToolStripButtonLinkToJTotalMusic;
        private System.Windows.Forms.ToolStripMenuItem m_LinkMenuItemInMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_ToolStripMenuItemLinkToJTotalMusicInMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemSetChordFontInMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemShowPrintPreviewSelectedRangeInMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_MidiMenuItemInMainMenuStrip;
        /// <summary>
        /// The arrange form can be opened from a main-menu item and a standard-toolbar button.
        /// Arrange style and musical time, by contrast, have combo boxes only on the MIDI toolbar.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemShowArrangeFormInMainMenuStrip;
        private System.Windows.Forms.ToolStripButton m_ButtonShowArrangeFormInStandardToolStrip;
        private System.Windows.Forms.ToolStripSeparator m_Separator11InStandardToolStrip;
        private System.Windows.Forms.ToolStripButton m_ButtonCreateSmfInStandardToolStrip;
        private System.Windows.Forms.ToolStripButton m_ButtonCreateSmfCancelInStandardToolStrip;
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemCreateSmfInMainMenuStrip;
        private System.Windows.Forms.ToolStripSeparator m_MidiMenuSeparator1InMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemCreateSmfCancelInMainMenuStrip;
        /// <summary>
        /// ToolStripNumericUpDown and the time base, middle C, arrange style and musical time combo
        /// boxes are the program's own types, not System.Windows.Forms types. Transpose, time base
        /// and middle C each have one control on the standard toolbar and a second on the MIDI
        /// toolbar. These are separate instances, so their values agree only if something copies
        /// one to the other.
        /// </summary>
        private ToolStripNumericUpDownClassLibrary.ToolStripNumericUpDown m_TransposeNumericUpDownInStandardToolStrip;
        private System.Windows.Forms.ToolStripLabel m_TransposeLabelInStandardToolStrip;
        private System.Windows.Forms.ToolStripSeparator m_Separator12InStandardToolStrip;
        private System.Windows.Forms.ToolStripButton m_ButtonShowFormScoreInputInStandardToolStrip;
        private System.Windows.Forms.ToolStripButton m_ButtonShowFormKeyBoardInputInStandardToolStrip;
        private System.Windows.Forms.ToolStripSeparator m_Separator8InStandardToolStrip;
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemShowFormScoreInputInMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemShowFormKeyBoardInputInMainMenuStrip;
        private System.Windows.Forms.ToolStripSeparator m_ToolMenuSeparator2InMainMenuStrip;
        private System.Windows.Forms.ToolStripLabel m_TimeBaseLabelInStandardToolStrip;
        private System.Windows.Forms.ToolStripLabel m_MiddleCLabelInStandardToolStrip;
        private System.Windows.Forms.ToolStripSeparator m_Separator13InStandardToolStrip;
        private System.Windows.Forms.ToolStripSeparator m_Separator14InStandardToolStrip;
        private System.Windows.Forms.ToolStripSeparator m_Separator15InStandardToolStrip;
        private ToolStripTimeBaseComboBoxClassLibrary.ToolStripTimeBaseComboBox m_TimeBaseComboBoxInStandardToolStrip;
        private ToolStripMiddleCComboBoxClassLibrary.ToolStripMiddleCComboBox m_MiddleCComboBoxInStandardToolStrip;
        private System.Windows.Forms.ToolStripSeparator m_ViewMenuSeparator2InMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemShowOutputFormInMainMenuStrip;
        /// <summary>
        /// Two player-form menu items, numbered 1 and 2, are declared, and the standard and MIDI
        /// toolbars each have one matching button. The only player-form instance field is
        /// m_MidiPlayerParentForm above.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemShowMidiPlayerForm2InMainMenuStrip;
        private System.Windows.Forms.ToolStripSeparator m_ToolMenuSeparator3InMainMenuStrip;
        private System.Windows.Forms.ToolStripSeparator m_MidiMenuSeparator2InMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemShowMidiPlayerForm1InMainMenuStrip;
        private System.Windows.Forms.ToolStripButton m_ButtonShowMidiPlayerFormInStandardToolStrip;
        private System.Windows.Forms.ToolStripSeparator m_Separator9InStandardToolStrip;
        private System.Windows.Forms.ToolStripMenuItem m_Sharp3MenuItemInMainMenuStrip;
        private System.Windows.Forms.ToolStripButton m_ButtonInsertPedalOnCommandInStandardToolStrip;
        private System.Windows.Forms.ToolStripButton m_ButtonInsertPedalOffCommandInStandardToolStrip;
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemInsertPedalOnCommandInMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemInsertPedalOffCommandInMainMenuStrip;
        private System.Windows.Forms.ToolStripButton m_ButtonPlayTextInStandardToolStrip;
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemPlayTextInMainMenuStrip;
        /// <summary>
        /// The MIDI toolbar repeats the playback, input, pedal, SMF and player-form buttons of the
        /// standard toolbar. It adds the arrange-style and musical-time combo boxes, which appear
        /// on no other strip.
        /// </summary>
        private System.Windows.Forms.ToolStrip m_MidiToolStrip;
        private System.Windows.Forms.ToolStripButton m_ButtonPlayTextInMidiToolStrip;
        private System.Windows.Forms.ToolStripButton m_ButtonPlayChordInMidiToolStrip;
        private System.Windows.Forms.ToolStripButton m_ButtonPlayChordByArpeggioInMidiToolStrip;
        private System.Windows.Forms.ToolStripButton m_StopButtonInMidiToolStrip;
        private System.Windows.Forms.ToolStripSeparator m_Separator1InMidiToolStrip;
        private System.Windows.Forms.ToolStripButton m_ButtonShowFormScoreInputInMidiToolStrip;
        private System.Windows.Forms.ToolStripButton m_ButtonShowFormKeyBoardInputInMidiToolStrip;
        private System.Windows.Forms.ToolStripButton m_ButtonInsertPedalOnCommandInMidiToolStrip;
        private System.Windows.Forms.ToolStripButton m_ButtonInsertPedalOffCommandInMidiToolStrip;
        private System.Windows.Forms.ToolStripSeparator m_Separator2InMidiToolStrip;
        private System.Windows.Forms.ToolStripButton m_ButtonCreateSmfInMidiToolStrip;
        private System.Windows.Forms.ToolStripButton m_ButtonCreateSmfCancelInMidiToolStrip;
        private System.Windows.Forms.ToolStripSeparator m_Separator3InMidiToolStrip;
        private System.Windows.Forms.ToolStripButton m_ButtonShowMidiPlayerFormInMidiToolStrip;
        private System.Windows.Forms.ToolStripSeparator m_Separator4InMidiToolStrip;
        private System.Windows.Forms.ToolStripLabel m_TimeBaseLabelInMidiToolStrip;
        private System.Windows.Forms.ToolStripSeparator m_Separator5InMidiToolStrip;
        private System.Windows.Forms.ToolStripLabel m_MiddleCLabelInMidiToolStrip;
        private System.Windows.Forms.ToolStripSeparator m_Separator6InMidiToolStrip;
        private ToolStripTimeBaseComboBoxClassLibrary.ToolStripTimeBaseComboBox m_TimeBaseComboBoxInMidiToolStrip;
        private ToolStripMiddleCComboBoxClassLibrary.ToolStripMiddleCComboBox m_MiddleCComboBoxInMidiToolStrip;
        private System.Windows.Forms.ToolStripLabel m_TransposeLabelInMidiToolStrip;
        private ToolStripNumericUpDownClassLibrary.ToolStripNumericUpDown m_TransposeNumericUpDownInMidiToolStrip;
        private System.Windows.Forms.ToolStripLabel m_ArrangeStyleLabelInMidiToolStrip;
        private ToolStripArrangeStyleComboBoxClassLibrary.ToolStripArrangeStyleComboBox m_ArrangeStyleComboBoxInMidiToolStrip;
        private System.Windows.Forms.ToolStripLabel m_MusicalTimeLabelInMidiToolStrip;
        private ToolStripMusicalTimeComboBoxClassLibrary.ToolStripMusicalTimeComboBox m_MusicalTimeComboBoxInMidiToolStrip;
        private System.Windows.Forms.ToolStripMenuItem m_ToolStripMenuItemLinkToGakkiMeInMainMenuStrip;
        private System.Windows.Forms.ToolStripButton m_ToolStripButtonLinkToGakkiMe;
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemExternalToolInMainMenuStrip;
        private System.Windows.Forms.ToolStripSeparator m_ToolMenuSeparator4InMainMenuStrip;
        /// <summary>
        /// The two link split buttons parallel the two link submenus of the main menu. Each split
        /// button carries its own copies of the page items declared below.
        /// </summary>
        private System.Windows.Forms.ToolStripSplitButton m_ToolStripSplitButtonLinkToJTotalMusic;
        private System.Windows.Forms.ToolStripSplitButton m_ToolStripSplitButtonLinkToGakkiMe;
        /// <summary>
        /// Each link target has one set of page items under its main-menu entry and a second set
        /// under its split button: four per set for the first target and eight per set for the
        /// second. The sets cannot be shared, because a ToolStripItem belongs to only one owner at
        /// a time.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem m_ToolStripMenuItemTopPageInToolStripMenuItemLinkToJTotalMusicInMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_ToolStripMenuItemSearchArtistInToolStripMenuItemLinkToJTotalMusicInMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_NewToolStripMenuItemInToolStripMenuItemLinkToJTotalMusicInMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_RankingToolStripMenuItemInToolStripMenuItemLinkToJTotalMusicInMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_ToolStripMenuItemTopPageInToolStripMenuItemLinkToGakkiMeInMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_ToolStripMenuItemSearchSongInToolStripMenuItemLinkToGakkiMeInMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_ToolStripMenuItemSearchArtistInToolStripMenuItemLinkToGakkiMeInMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_NewToolStripMenuItemInToolStripMenuItemLinkToGakkiMeInMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_RankingToolStripMenuItemInToolStripMenuItemLinkToGakkiMeInMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_ToolStripMenuItemThemeSongInToolStripMenuItemLinkToGakkiMeInMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_ToolStripMenuItemTheSongWouldLikeToPlayInToolStripMenuItemLinkToGakkiMeInMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_ToolStripMenuItemFascinatingGenreInToolStripMenuItemLinkToGakkiMeInMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_ToolStripMenuItemTopPageInToolStripSplitButtonLinkToJTotalMusic;
        private System.Windows.Forms.ToolStripMenuItem m_ToolStripMenuItemSearchArtistInToolStripSplitButtonLinkToJTotalMusic;
        private System.Windows.Forms.ToolStripMenuItem m_NewToolStripMenuItemInToolStripSplitButtonLinkToJTotalMusic;
        private System.Windows.Forms.ToolStripMenuItem m_RankingToolStripMenuItemInToolStripSplitButtonLinkToJTotalMusic;
        private System.Windows.Forms.ToolStripMenuItem m_ToolStripMenuItemTopPageInToolStripSplitButtonLinkToGakkiMe;
        private System.Windows.Forms.ToolStripMenuItem m_ToolStripMenuItemSearchSongInToolStripSplitButtonLinkToGakkiMe;
        private System.Windows.Forms.ToolStripMenuItem m_ToolStripMenuItemSearchArtistInToolStripSplitButtonLinkToGakkiMe;
        private System.Windows.Forms.ToolStripMenuItem m_NewToolStripMenuItemInToolStripSplitButtonLinkToGakkiMe;
        private System.Windows.Forms.ToolStripMenuItem m_RankingToolStripMenuItemInToolStripSplitButtonLinkToGakkiMe;
        private System.Windows.Forms.ToolStripMenuItem m_ToolStripMenuItemThemeSongInToolStripSplitButtonLinkToGakkiMe;
        private System.Windows.Forms.ToolStripMenuItem m_ToolStripMenuItemTheSongWouldLikeToPlayInToolStripSplitButtonLinkToGakkiMe;
        private System.Windows.Forms.ToolStripMenuItem m_ToolStripMenuItemFascinatingGenreInToolStripSplitButtonLinkToGakkiMe;
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemUserRegistrationInMainMenuStrip;
        /// <summary>
        /// These one-to-four-beat buttons, with their menu twins declared just below, complete the
        /// nine-member ruled-line sets.
        /// </summary>
        private System.Windows.Forms.ToolStripButton m_ButtonRuledLine1BeatInFormatToolStrip;
        private System.Windows.Forms.ToolStripButton m_ButtonRuledLine2BeatsInFormatToolStrip;
        private System.Windows.Forms.ToolStripButton m_ButtonRuledLine3BeatsInFormatToolStrip;
        private System.Windows.Forms.ToolStripButton m_ButtonRuledLine4BeatsInFormatToolStrip;
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemRuledLine1BeatInMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemRuledLine2BeatsInMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemRuledLine3BeatsInMainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemRuledLine4BeatsInMainMenuStrip;
        #endregion // Designer

        #region Print Variables

        // 印刷開始
        private int m_nPrintStart;

        // 印刷終了
        private int m_nPrintEnd;

        // 現在のページ
        private int m_nCurrentPage;

        // 印刷プレビューかどうかのフラグ
        private bool m_fPrintPreview = false;

        /// <summary>
        /// Chooses what a print preview covers; the m_PrintPreviewRange field starts at All.
        /// </summary>
        private enum PrintPreviewRange {
            /// <summary>
            /// The whole document.
            /// </summary>
            All,
            /// <summary>
            /// Only the current text selection.
            /// </summary>
            SelectedText
        }

        // 印刷プレビューの範囲
        private PrintPreviewRange
            m_PrintPreviewRange = PrintPreviewRange.All;

        // PrintDocumentクラスのインスタンス
        private PrintDocument m_PrintDocument;

        // PageSetupDialogクラスのインスタンス
        private PageSetupDialog m_PageSetupDialog;

        // PrintPreviDialogクラスのインスタンス
        private PrintPreviewDialog m_PrintPreviewDialog;

        // PrintDialogクラスのインスタンス
        private PrintDialog m_PrintDialog;

        // スタート時の印刷設定
        private PrintSettingsClassLibrary.PrintSettings m_StartPrintSettings;

        // X軸方向のDPI
        private double m_DpiX;

        // Y軸方向のDPI
        private double m_DpiY;

        // 左の余白
        private int m_nLeftMargin;

        // 右の余白
        private int m_nRightMargin;

        // 紙サイズ
        private Size m_PaperSize;

        // プリンタが有効かどうかのフラグ
        bool m_fPrinterValid;

        #endregion // Print Variables

        #endregion // Instance Variables
    }
}

#region USING DIRECTIVES
using System;
using System.Drawing;
using System.Windows.Forms;
#endregion USING DIRECTIVES

namespace MainFormClassLibrary
{
    /// <summary>
    /// Jメロ作成支援アプリケーションのメインフォーム
    /// </summary>
    public partial class MainForm :
        // フォームEXクラスライブラリ ベースフォーム クラス
        FormExClassLibrary.FormEx
    {
        #region InitializeComponent メソッド

        /// <summary>
        /// コンポーネント初期化
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.m_ContextMenuStripOnChordRichTextBox = new ContextMenuStrip(this.components);
            this.m_CutMenuItemInContextMenuStripOnChordRichTextBox = new ToolStripMenuItem();
            this.m_CopyMenuItemInContextMenuStripOnChordRichTextBox = new ToolStripMenuItem();
            this.m_PasteMenuItemInContextMenuStripOnChordRichTextBox = new ToolStripMenuItem();
            this.m_Separator1InContextMenuStripOnChordRichTextBox = new ToolStripSeparator();
            this.m_SharpMenuItemInContextMenuStripOnChordRichTextBox = new ToolStripMenuItem();
            this.m_FlatMenuItemInContextMenuStripOnChordRichTextBox = new ToolStripMenuItem();
            this.m_FormatToolStrip = new ToolStrip();
            this.m_FontNameComboBoxInFormatToolStrip = new ToolStripComboBox();
            this.m_FontSizeComboBoxInFormatToolStrip = new ToolStripComboBox();
            this.m_BoldButtonInFormatToolStrip = new ToolStripButton();
            this.m_ItalicButtonInFormatToolStrip = new ToolStripButton();
            this.m_UnderLineButtonInFormatToolStrip = new ToolStripButton();
            this.m_FontColorSplitButtonInFormatToolStrip = new ToolStripSplitButton();
            this.m_Separator1InFormatToolStrip = new ToolStripSeparator();
            this.m_LabelRuledLineInFormatToolStrip = new ToolStripLabel();
            this.m_ButtonRuledVerticalLineInFormatToolStrip = new ToolStripButton();
            this.m_ButtonRuledLineLeftEndInFormatToolStrip = new ToolStripButton();
            this.m_ButtonRuledHorizontalLineInFormatToolStrip = new ToolStripButton();
            this.m_ButtonRuledCrossLineInFormatToolStrip = new ToolStripButton();
            this.m_ButtonRuledLineRightEndInFormatToolStrip = new ToolStripButton();
            this.m_ButtonRuledLine1BeatInFormatToolStrip = new ToolStripButton();
            this.m_ButtonRuledLine2BeatsInFormatToolStrip = new ToolStripButton();
            this.m_ButtonRuledLine3BeatsInFormatToolStrip = new ToolStripButton();
            this.m_ButtonRuledLine4BeatsInFormatToolStrip = new ToolStripButton();
            this.m_StatusStrip = new StatusStrip();
            this.m_MessageLabelInStatusStrip = new ToolStripStatusLabel();
            this.m_LineNoLabelInStatusStrip = new ToolStripStatusLabel();
            this.m_ColumnLabelInStatusStrip = new ToolStripStatusLabel();
            this.m_LabelInsertKeyModeInStatusStrip = new ToolStripStatusLabel();
            this.m_MidiToolStrip = new ToolStrip();
            this.m_ButtonPlayTextInMidiToolStrip = new ToolStripButton();
            this.m_ButtonPlayChordInMidiToolStrip = new ToolStripButton();
            this.m_ButtonPlayChordByArpeggioInMidiToolStrip = new ToolStripButton();
            this.m_StopButtonInMidiToolStrip = new ToolStripButton();
            this.m_Separator1InMidiToolStrip = new ToolStripSeparator();
            this.m_ButtonShowFormScoreInputInMidiToolStrip = new ToolStripButton();
            this.m_ButtonShowFormKeyBoardInputInMidiToolStrip = new ToolStripButton();
            this.m_ButtonInsertPedalOnCommandInMidiToolStrip = new ToolStripButton();
            this.m_ButtonInsertPedalOffCommandInMidiToolStrip = new ToolStripButton();
            this.m_Separator2InMidiToolStrip = new ToolStripSeparator();
            this.m_MusicalTimeLabelInMidiToolStrip = new ToolStripLabel();
            this.m_MusicalTimeComboBoxInMidiToolStrip = new ToolStripMusicalTimeComboBoxClassLibrary.ToolStripMusicalTimeComboBox();
            this.m_ArrangeStyleLabelInMidiToolStrip = new ToolStripLabel();
            this.m_ArrangeStyleComboBoxInMidiToolStrip = new ToolStripArrangeStyleComboBoxClassLibrary.ToolStripArrangeStyleComboBox();
            this.m_ButtonCreateSmfInMidiToolStrip = new ToolStripButton();
            this.m_ButtonCreateSmfCancelInMidiToolStrip = new ToolStripButton();
            this.m_Separator3InMidiToolStrip = new ToolStripSeparator();
            this.m_ButtonShowMidiPlayerFormInMidiToolStrip = new ToolStripButton();
            this.m_Separator4InMidiToolStrip = new ToolStripSeparator();
            this.m_TimeBaseLabelInMidiToolStrip = new ToolStripLabel();
            this.m_TimeBaseComboBoxInMidiToolStrip = new ToolStripTimeBaseComboBoxClassLibrary.ToolStripTimeBaseComboBox();
            this.m_Separator5InMidiToolStrip = new ToolStripSeparator();
            this.m_MiddleCLabelInMidiToolStrip = new ToolStripLabel();
            this.m_MiddleCComboBoxInMidiToolStrip = new ToolStripMiddleCComboBoxClassLibrary.ToolStripMiddleCComboBox();
            this.m_Separator6InMidiToolStrip = new ToolStripSeparator();
            this.m_TransposeLabelInMidiToolStrip = new ToolStripLabel();
            this.m_TransposeNumericUpDownInMidiToolStrip = new ToolStripNumericUpDownClassLibrary.ToolStripNumericUpDown();
            this.m_StandardToolStrip = new ToolStrip();
            this.m_ButtonCreateNewFileInStandardToolStrip = new ToolStripButton();
            this.m_OpenButtonInStandardToolStrip = new ToolStripButton();
            this.m_SaveButtonInStandardToolStrip = new ToolStripButton();
            this.m_ButtonSaveAllInStandardToolStrip = new ToolStripButton();
            this.m_Separator1InStandardToolStrip = new ToolStripSeparator();
            this.m_PrintButtonInStandardToolStrip = new ToolStripButton();
            this.m_ButtonShowPrintPreviewInStandardToolStrip = new ToolStripButton();
            this.m_Separator2InStandardToolStrip = new ToolStripSeparator();
            this.m_CutButtonInStandardToolStrip = new ToolStripButton();
            this.m_CopyButtonInStandardToolStrip = new ToolStripButton();
            this.m_PasteButtonInStandardToolStrip = new ToolStripButton();
            this.m_Separator3InStandardToolStrip = new ToolStripSeparator();
            this.m_UndoButtonInStandardToolStrip = new ToolStripButton();
            this.m_RedoButtonInStandardToolStrip = new ToolStripButton();
            this.m_Separator4InStandardToolStrip = new ToolStripSeparator();
            this.m_ButtonVisibleLineOfLeftMarginInStandardToolStrip = new ToolStripButton();
            this.m_ButtonVisibleLineOfRightMarginInStandardToolStrip = new ToolStripButton();
            this.m_ButtonVisibleCenterLineInStandardToolStrip = new ToolStripButton();
            this.m_ButtonVisibleLineOfPaperWidthInStandardToolStrip = new ToolStripButton();
            this.m_Separator5InStandardToolStrip = new ToolStripSeparator();
            this.m_ButtonPlayTextInStandardToolStrip = new ToolStripButton();
            this.m_ButtonPlayChordInStandardToolStrip = new ToolStripButton();
            this.m_ButtonPlayChordByArpeggioInStandardToolStrip = new ToolStripButton();
            this.m_StopButtonInStandardToolStrip = new ToolStripButton();
            this.m_Separator6InStandardToolStrip = new ToolStripSeparator();
            this.m_ButtonInsertKeyBoardImageInStandardToolStrip = new ToolStripButton();
            this.m_Separator7InStandardToolStrip = new ToolStripSeparator();
            this.m_ButtonShowFormScoreInputInStandardToolStrip = new ToolStripButton();
            this.m_ButtonShowFormKeyBoardInputInStandardToolStrip = new ToolStripButton();
            this.m_ButtonInsertPedalOnCommandInStandardToolStrip = new ToolStripButton();
            this.m_ButtonInsertPedalOffCommandInStandardToolStrip = new ToolStripButton();
            this.m_Separator8InStandardToolStrip = new ToolStripSeparator();
            this.m_ButtonCreateSmfInStandardToolStrip = new ToolStripButton();
            this.m_ButtonCreateSmfCancelInStandardToolStrip = new ToolStripButton();
            this.m_ButtonShowArrangeFormInStandardToolStrip = new ToolStripButton();
            this.m_Separator9InStandardToolStrip = new ToolStripSeparator();
            this.m_ButtonShowMidiPlayerFormInStandardToolStrip = new ToolStripButton();
            this.m_Separator10InStandardToolStrip = new ToolStripSeparator();
            this.m_Flat3ButtonInStandardToolStrip = new ToolStripButton();
            this.m_Flat2ButtonInStandardToolStrip = new ToolStripButton();
            this.m_Flat1ButtonInStandardToolStrip = new ToolStripButton();
            this.m_Sharp1ButtonInStandardToolStrip = new ToolStripButton();
            this.m_Sharp2ButtonInStandardToolStrip = new ToolStripButton();
            this.m_Sharp3ButtonInStandardToolStrip = new ToolStripButton();
            this.m_ComboBoxAccidentalMarkInStandardToolStrip = new ToolStripComboBox();
            this.m_Separator11InStandardToolStrip = new ToolStripSeparator();
            this.m_TimeBaseLabelInStandardToolStrip = new ToolStripLabel();
            this.m_TimeBaseComboBoxInStandardToolStrip = new ToolStripTimeBaseComboBoxClassLibrary.ToolStripTimeBaseComboBox();
            this.m_Separator12InStandardToolStrip = new ToolStripSeparator();
            this.m_MiddleCLabelInStandardToolStrip = new ToolStripLabel();
            this.m_MiddleCComboBoxInStandardToolStrip = new ToolStripMiddleCComboBoxClassLibrary.ToolStripMiddleCComboBox();
            this.m_Separator13InStandardToolStrip = new ToolStripSeparator();
            this.m_TransposeLabelInStandardToolStrip = new ToolStripLabel();
            this.m_TransposeNumericUpDownInStandardToolStrip = new ToolStripNumericUpDownClassLibrary.ToolStripNumericUpDown();
            this.m_Separator14InStandardToolStrip = new ToolStripSeparator();
            this.m_ZoomComboBoxInStandardToolStrip = new ToolStripComboBox();
            this.m_Separator15InStandardToolStrip = new ToolStripSeparator();
            this.m_ToolStripButtonLinkToJTotalMusic = new ToolStripButton();
            this.m_ToolStripSplitButtonLinkToJTotalMusic = new ToolStripSplitButton();
            this.m_ToolStripMenuItemTopPageInToolStripSplitButtonLinkToJTotalMusic = new ToolStripMenuItem();
            this.m_ToolStripMenuItemSearchArtistInToolStripSplitButtonLinkToJTotalMusic = new ToolStripMenuItem();
            this.m_NewToolStripMenuItemInToolStripSplitButtonLinkToJTotalMusic = new ToolStripMenuItem();
            this.m_RankingToolStripMenuItemInToolStripSplitButtonLinkToJTotalMusic = new ToolStripMenuItem();
            this.m_ToolStripButtonLinkToGakkiMe = new ToolStripButton();
            this.m_ToolStripSplitButtonLinkToGakkiMe = new ToolStripSplitButton();
            this.m_ToolStripMenuItemTopPageInToolStripSplitButtonLinkToGakkiMe = new ToolStripMenuItem();
            this.m_ToolStripMenuItemSearchSongInToolStripSplitButtonLinkToGakkiMe = new ToolStripMenuItem();
            this.m_ToolStripMenuItemSearchArtistInToolStripSplitButtonLinkToGakkiMe = new ToolStripMenuItem();
            this.m_NewToolStripMenuItemInToolStripSplitButtonLinkToGakkiMe = new ToolStripMenuItem();
            this.m_RankingToolStripMenuItemInToolStripSplitButtonLinkToGakkiMe = new ToolStripMenuItem();
            this.m_ToolStripMenuItemThemeSongInToolStripSplitButtonLinkToGakkiMe = new ToolStripMenuItem();
            this.m_ToolStripMenuItemTheSongWouldLikeToPlayInToolStripSplitButtonLinkToGakkiMe = new ToolStripMenuItem();
            this.m_ToolStripMenuItemFascinatingGenreInToolStripSplitButtonLinkToGakkiMe = new ToolStripMenuItem();
            this.m_MainMenuStrip = new MenuStrip();
            this.m_FileMenuItemInMainMenuStrip = new ToolStripMenuItem();
            this.m_MenuCreateNewFileItemInMainMenuStrip = new ToolStripMenuItem();
            this.m_OpenMenuItemInMainMenuStrip = new ToolStripMenuItem();
            this.m_FileMenuSeparator1InMainMenuStrip = new ToolStripSeparator();
            this.m_SaveMenuItemInMainMenuStrip = new ToolStripMenuItem();
            this.m_SaveAsMenuItemInMainMenuStrip = new ToolStripMenuItem();
            this.m_MenuItemSaveAllInMainMenuStrip = new ToolStripMenuItem();
            this.m_FileMenuSeparator2InMainMenuStrip = new ToolStripSeparator();
            this.m_MenuItemPageSettingInMainMenuStrip = new ToolStripMenuItem();
            this.m_MenuItemShowPrintPreviewInMainMenuStrip = new ToolStripMenuItem();
            this.m_MenuItemShowPrintPreviewSelectedRangeInMainMenuStrip = new ToolStripMenuItem();
            this.m_PrintMenuItemInMainMenuStrip = new ToolStripMenuItem();
            this.m_FileMenuSeparator3InMainMenuStrip = new ToolStripSeparator();
            this.m_MenuItemFilesHistoryInMainMenuStrip = new ToolStripMenuItem();
            this.m_FileMenuSeparator4InMainMenuStrip = new ToolStripSeparator();
            this.m_ExitMenuItemInMainMenuStrip = new ToolStripMenuItem();
            this.m_EditMenuItemInMainMenuStrip = new ToolStripMenuItem();
            this.m_UndoMenuItemInMainMenuStrip = new ToolStripMenuItem();
            this.m_RedoMenuItemInMainMenuStrip = new ToolStripMenuItem();
            this.m_EditMenuSeparator1InMainMenuStrip = new ToolStripSeparator();
            this.m_CutMenuItemInMainMenuStrip = new ToolStripMenuItem();
            this.m_CopyMenuItemInMainMenuStrip = new ToolStripMenuItem();
            this.m_PasteMenuItemInMainMenuStrip = new ToolStripMenuItem();
            this.m_MenuItemPasteTextInMainMenuStrip = new ToolStripMenuItem();
            this.m_EditMenuSeparator2InMainMenuStrip = new ToolStripSeparator();
            this.m_MenuItemSelectAllInMainMenuStrip = new ToolStripMenuItem();
            this.m_EditMenuSeparator3InMainMenuStrip = new ToolStripSeparator();
            this.m_JumpMenuItemInMainMenuStrip = new ToolStripMenuItem();
            this.m_FindMenuItemInMainMenuStrip = new ToolStripMenuItem();
            this.m_ReplaceMenuItemInMainMenuStrip = new ToolStripMenuItem();
            this.m_EditMenuSeparator4InMainMenuStrip = new ToolStripSeparator();
            this.m_MenuItemRuledVerticalLineInMainMenuStrip = new ToolStripMenuItem();
            this.m_MenuItemRuledLeftEndLineInMainMenuStrip = new ToolStripMenuItem();
            this.m_MenuItemRuledHorizontalLineInMainMenuStrip = new ToolStripMenuItem();
            this.m_MenuItemRuledCrossLineInMainMenuStrip = new ToolStripMenuItem();
            this.m_MenuItemRuledRightEndLineInMainMenuStrip = new ToolStripMenuItem();
            this.m_MenuItemRuledLine1BeatInMainMenuStrip = new ToolStripMenuItem();
            this.m_MenuItemRuledLine2BeatsInMainMenuStrip = new ToolStripMenuItem();
            this.m_MenuItemRuledLine3BeatsInMainMenuStrip = new ToolStripMenuItem();
            this.m_MenuItemRuledLine4BeatsInMainMenuStrip = new ToolStripMenuItem();
            this.m_EditMenuSeparator5InMainMenuStrip = new ToolStripSeparator();
            this.m_MenuItemInsertKeyBoardImageInMainMenuStrip = new ToolStripMenuItem();
            this.m_MenuItemInsertKeyBoardImagesOfAllChordsInMainMenuStrip = new ToolStripMenuItem();
            this.m_MenuItemDeleteKeyBoardImagesInSelectedTextInMainMenuStrip = new ToolStripMenuItem();
            this.m_MenuItemDeleteAllKeyBoardImagesInMainMenuStrip = new ToolStripMenuItem();
            this.m_ViewMenuItemInMainMenuStrip = new ToolStripMenuItem();
            this.m_MenuItemVisibleToolBarInMainMenuStrip = new ToolStripMenuItem();
            this.m_MenuItemVisibleFormatBarInMainMenuStrip = new ToolStripMenuItem();
            this.m_MenuItemVisibleStatusBarInMainMenuStrip = new ToolStripMenuItem();
            this.m_ViewMenuSeparator1InMainMenuStrip = new ToolStripSeparator();
            this.m_MenuItemVisibleLineOfLeftMarginInMainMenuStrip = new ToolStripMenuItem();
            this.m_MenuItemVisibleLineOfRightMarginInMainMenuStrip = new ToolStripMenuItem();
            this.m_MenuItemVisibleCenterLineInMainMenuStrip = new ToolStripMenuItem();
            this.m_MenuItemVisibleLineOfPaperWidthInMainMenuStrip = new ToolStripMenuItem();
            this.m_ViewMenuSeparator2InMainMenuStrip = new ToolStripSeparator();
            this.m_MenuItemShowOutputFormInMainMenuStrip = new ToolStripMenuItem();
            this.m_MidiMenuItemInMainMenuStrip = new ToolStripMenuItem();
            this.m_MenuItemCreateSmfInMainMenuStrip = new ToolStripMenuItem();
            this.m_MenuItemCreateSmfCancelInMainMenuStrip = new ToolStripMenuItem();
            this.m_MidiMenuSeparator1InMainMenuStrip = new ToolStripSeparator();
            this.m_MenuItemShowArrangeFormInMainMenuStrip = new ToolStripMenuItem();
            this.m_MidiMenuSeparator2InMainMenuStrip = new ToolStripSeparator();
            this.m_MenuItemShowMidiPlayerForm1InMainMenuStrip = new ToolStripMenuItem();
            this.m_TransposeMenuItemInMainMenuStrip = new ToolStripMenuItem();
            this.m_Sharp3MenuItemInMainMenuStrip = new ToolStripMenuItem();
            this.m_Sharp2MenuItemInMainMenuStrip = new ToolStripMenuItem();
            this.m_Sharp1MenuItemInMainMenuStrip = new ToolStripMenuItem();
            this.m_Flat1MenuItemInMainMenuStrip = new ToolStripMenuItem();
            this.m_Flat2MenuItemInMainMenuStrip = new ToolStripMenuItem();
            this.m_Flat3MenuItemInMainMenuStrip = new ToolStripMenuItem();
            this.m_TransposeMenuSeparator1InMainMenuStrip = new ToolStripSeparator();
            this.m_MenuItemSharpNotationInMainMenuStrip = new ToolStripMenuItem();
            this.m_MenuItemFlatNotationInMainMenuStrip = new ToolStripMenuItem();
            this.m_FormatMenuItemInMainMenuStrip = new ToolStripMenuItem();
            this.m_MenuItemShowFontDialogInMainMenuStrip = new ToolStripMenuItem();
            this.m_MenuItemSetChordFontInMainMenuStrip = new ToolStripMenuItem();
            this.m_ToolMenuItemInMainMenuStrip = new ToolStripMenuItem();
            this.m_MenuItemPlayTextInMainMenuStrip = new ToolStripMenuItem();
            this.m_MenuItemPlayChordInMainMenuStrip = new ToolStripMenuItem();
            this.m_MenuItemPlayChordByArpeggioInMainMenuStrip = new ToolStripMenuItem();
            this.m_StopMenuItemInMainMenuStrip = new ToolStripMenuItem();
            this.m_ToolMenuSeparator1InMainMenuStrip = new ToolStripSeparator();
            this.m_MenuItemShowFormScoreInputInMainMenuStrip = new ToolStripMenuItem();
            this.m_MenuItemShowFormKeyBoardInputInMainMenuStrip = new ToolStripMenuItem();
            this.m_MenuItemInsertPedalOnCommandInMainMenuStrip = new ToolStripMenuItem();
            this.m_MenuItemInsertPedalOffCommandInMainMenuStrip = new ToolStripMenuItem();
            this.m_ToolMenuSeparator2InMainMenuStrip = new ToolStripSeparator();
            this.m_MenuItemShowMidiPlayerForm2InMainMenuStrip = new ToolStripMenuItem();
            this.m_ToolMenuSeparator3InMainMenuStrip = new ToolStripSeparator();
            this.m_MenuItemExternalToolInMainMenuStrip = new ToolStripMenuItem();
            this.m_ToolMenuSeparator4InMainMenuStrip = new ToolStripSeparator();
            this.m_OptionMenuItemInMainMenuStrip = new ToolStripMenuItem();
            this.m_WindowsMenuItemInMainMenuStrip = new ToolStripMenuItem();
            this.m_MenuItemMidLayoutCascadeInMainMenuStrip = new ToolStripMenuItem();
            this.m_MenuItemMdiLayoutTileHorizontalInMainMenuStrip = new ToolStripMenuItem();
            this.m_MenuItemMdiLayoutTileVerticalInMainMenuStrip = new ToolStripMenuItem();
            this.m_MenuItemCloseAllWindowInMainMenuStrip = new ToolStripMenuItem();
            this.m_WindowsMenuSeparator1InMainMenuStrip = new ToolStripSeparator();
            this.m_MenuItemMdiLayoutArrangeIconsInMainMenuStrip = new ToolStripMenuItem();
            this.m_WindowsMenuSeparator2InMainMenuStrip = new ToolStripSeparator();
            this.m_LinkMenuItemInMainMenuStrip = new ToolStripMenuItem();
            this.m_ToolStripMenuItemLinkToJTotalMusicInMainMenuStrip = new ToolStripMenuItem();
            this.m_ToolStripMenuItemTopPageInToolStripMenuItemLinkToJTotalMusicInMainMenuStrip = new ToolStripMenuItem();
            this.m_ToolStripMenuItemSearchArtistInToolStripMenuItemLinkToJTotalMusicInMainMenuStrip = new ToolStripMenuItem();
            this.m_NewToolStripMenuItemInToolStripMenuItemLinkToJTotalMusicInMainMenuStrip = new ToolStripMenuItem();
            this.m_RankingToolStripMenuItemInToolStripMenuItemLinkToJTotalMusicInMainMenuStrip = new ToolStripMenuItem();
            this.m_ToolStripMenuItemLinkToGakkiMeInMainMenuStrip = new ToolStripMenuItem();
            this.m_ToolStripMenuItemTopPageInToolStripMenuItemLinkToGakkiMeInMainMenuStrip = new ToolStripMenuItem();
            this.m_ToolStripMenuItemSearchSongInToolStripMenuItemLinkToGakkiMeInMainMenuStrip = new ToolStripMenuItem();
            this.m_ToolStripMenuItemSearchArtistInToolStripMenuItemLinkToGakkiMeInMainMenuStrip = new ToolStripMenuItem();
            this.m_NewToolStripMenuItemInToolStripMenuItemLinkToGakkiMeInMainMenuStrip = new ToolStripMenuItem();
            this.m_RankingToolStripMenuItemInToolStripMenuItemLinkToGakkiMeInMainMenuStrip = new ToolStripMenuItem();
            this.m_ToolStripMenuItemThemeSongInToolStripMenuItemLinkToGakkiMeInMainMenuStrip = new ToolStripMenuItem();
            this.m_ToolStripMenuItemTheSongWouldLikeToPlayInToolStripMenuItemLinkToGakkiMeInMainMenuStrip = new ToolStripMenuItem();
            this.m_ToolStripMenuItemFascinatingGenreInToolStripMenuItemLinkToGakkiMeInMainMenuStrip = new ToolStripMenuItem();
            this.m_HelpMenuItemInMainMenuStrip = new ToolStripMenuItem();
            this.m_MenuItemShowHelpDocumentInMainMenuStrip = new ToolStripMenuItem();
            this.m_HelpMenuSeparator1InMainMenuStrip = new ToolStripSeparator();
            this.m_MenuItemUserRegistrationInMainMenuStrip = new ToolStripMenuItem();
            this.m_MenuItemLicenseActivationInMainMenuStrip = new ToolStripMenuItem();
            this.m_HelpMenuSeparator2InMainMenuStrip = new ToolStripSeparator();
            this.m_MenuItemUpdateInMainMenuStrip = new ToolStripMenuItem();
            this.m_MenuItemShowHomePageInMainMenuStrip = new ToolStripMenuItem();
            this.m_HelpMenuSeparator3InMainMenuStrip = new ToolStripSeparator();
            this.m_AboutMenuItemInMainMenuStrip = new ToolStripMenuItem();
            this.m_ContextMenuStripOnChordRichTextBox.SuspendLayout();
            this.m_FormatToolStrip.SuspendLayout();
            this.m_StatusStrip.SuspendLayout();
            this.m_MidiToolStrip.SuspendLayout();
            this.m_StandardToolStrip.SuspendLayout();
            this.m_MainMenuStrip.SuspendLayout();
            this.SuspendLayout();
            //
            // m_ContextMenuStripOnChordRichTextBox
            //
            this.m_ContextMenuStripOnChordRichTextBox.Items.AddRange(new ToolStripItem[] {
                this.m_CutMenuItemInContextMenuStripOnChordRichTextBox,
                this.m_CopyMenuItemInContextMenuStripOnChordRichTextBox,
                this.m_PasteMenuItemInContextMenuStripOnChordRichTextBox,
                this.m_Separator1InContextMenuStripOnChordRichTextBox,
                this.m_SharpMenuItemInContextMenuStripOnChordRichTextBox,
                this.m_FlatMenuItemInContextMenuStripOnChordRichTextBox});
            this.m_ContextMenuStripOnChordRichTextBox.Name = "m_ContextMenuStripOnChordRichTextBox";
            this.m_ContextMenuStripOnChordRichTextBox.Size = new Size(143, 120);
            //
            // m_CutMenuItemInContextMenuStripOnChordRichTextBox
            //
            this.m_CutMenuItemInContextMenuStripOnChordRichTextBox.Image = ((Image)(resources.GetObject("m_CutMenuItemInContextMenuStripOnChordRichTextBox.Image")));
            this.m_CutMenuItemInContextMenuStripOnChordRichTextBox.ImageTransparentColor = Color.Teal;
            this.m_CutMenuItemInContextMenuStripOnChordRichTextBox.Name = "m_CutMenuItemInContextMenuStripOnChordRichTextBox";
            this.m_CutMenuItemInContextMenuStripOnChordRichTextBox.Size = new Size(142, 22);
            this.m_CutMenuItemInContextMenuStripOnChordRichTextBox.Text = "切り取り(&T)";
            //
            // m_CopyMenuItemInContextMenuStripOnChordRichTextBox
            //
            this.m_CopyMenuItemInContextMenuStripOnChordRichTextBox.Image = ((Image)(resources.GetObject("m_CopyMenuItemInContextMenuStripOnChordRichTextBox.Image")));
            this.m_CopyMenuItemInContextMenuStripOnChordRichTextBox.ImageTransparentColor = Color.Teal;
            this.m_CopyMenuItemInContextMenuStripOnChordRichTextBox.Name = "m_CopyMenuItemInContextMenuStripOnChordRichTextBox";
            this.m_CopyMenuItemInContextMenuStripOnChordRichTextBox.Size = new Size(142, 22);
            this.m_CopyMenuItemInContextMenuStripOnChordRichTextBox.Text = "コピー(&Y)";
            //
            // m_PasteMenuItemInContextMenuStripOnChordRichTextBox
            //
            this.m_PasteMenuItemInContextMenuStripOnChordRichTextBox.Image = ((Image)(resources.GetObject("m_PasteMenuItemInContextMenuStripOnChordRichTextBox.Image")));
            this.m_PasteMenuItemInContextMenuStripOnChordRichTextBox.ImageTransparentColor = Color.Teal;
            this.m_PasteMenuItemInContextMenuStripOnChordRichTextBox.Name = "m_PasteMenuItemInContextMenuStripOnChordRichTextBox";
            this.m_PasteMenuItemInContextMenuStripOnChordRichTextBox.Size = new Size(142, 22);
            this.m_PasteMenuItemInContextMenuStripOnChordRichTextBox.Text = "貼り付け(&P)";
            //
            // m_Separator1InContextMenuStripOnChordRichTextBox
            //
            this.m_Separator1InContextMenuStripOnChordRichTextBox.Name = "m_Separator1InContextMenuStripOnChordRichTextBox";
            this.m_Separator1InContextMenuStripOnChordRichTextBox.Size = new Size(139, 6);
            //
            // m_SharpMenuItemInContextMenuStripOnChordRichTextBox
            //
            this.m_SharpMenuItemInContextMenuStripOnChordRichTextBox.Image = ((Image)(resources.GetObject("m_SharpMenuItemInContextMenuStripOnChordRichTextBox.Image")));
            this.m_SharpMenuItemInContextMenuStripOnChordRichTextBox.ImageTransparentColor = Color.Teal;
            this.m_SharpMenuItemInContextMenuStripOnChordRichTextBox.Name = "m_SharpMenuItemInContextMenuStripOnChordRichTextBox";
            this.m_SharpMenuItemInContextMenuStripOnChordRichTextBox.Size = new Size(142, 22);
            this.m_SharpMenuItemInContextMenuStripOnChordRichTextBox.Text = "半音上げる(&S)";
            //
            // m_FlatMenuItemInContextMenuStripOnChordRichTextBox
            //
            this.m_FlatMenuItemInContextMenuStripOnChordRichTextBox.Image = ((Image)(resources.GetObject("m_FlatMenuItemInContextMenuStripOnChordRichTextBox.Image")));
            this.m_FlatMenuItemInContextMenuStripOnChordRichTextBox.ImageTransparentColor = Color.Teal;
            this.m_FlatMenuItemInContextMenuStripOnChordRichTextBox.Name = "m_FlatMenuItemInContextMenuStripOnChordRichTextBox";
            this.m_FlatMenuItemInContextMenuStripOnChordRichTextBox.Size = new Size(142, 22);
            this.m_FlatMenuItemInContextMenuStripOnChordRichTextBox.Text = "半音下げる(&F)";
            //
            // m_FormatToolStrip
            //
            this.m_FormatToolStrip.GripStyle = ToolStripGripStyle.Hidden;
            this.m_FormatToolStrip.Items.AddRange(new ToolStripItem[] {
                this.m_FontNameComboBoxInFormatToolStrip,
                this.m_FontSizeComboBoxInFormatToolStrip,
                this.m_BoldButtonInFormatToolStrip,
                this.m_ItalicButtonInFormatToolStrip,
                this.m_UnderLineButtonInFormatToolStrip,
                this.m_FontColorSplitButtonInFormatToolStrip,
                this.m_Separator1InFormatToolStrip,
                this.m_LabelRuledLineInFormatToolStrip,
                this.m_ButtonRuledVerticalLineInFormatToolStrip,
                this.m_ButtonRuledLineLeftEndInFormatToolStrip,
                this.m_ButtonRuledHorizontalLineInFormatToolStrip,
                this.m_ButtonRuledCrossLineInFormatToolStrip,
                this.m_ButtonRuledLineRightEndInFormatToolStrip,
                this.m_ButtonRuledLine1BeatInFormatToolStrip,
                this.m_ButtonRuledLine2BeatsInFormatToolStrip,
                this.m_ButtonRuledLine3BeatsInFormatToolStrip,
                this.m_ButtonRuledLine4BeatsInFormatToolStrip});
            this.m_FormatToolStrip.Location = new Point(0, 75);
            this.m_FormatToolStrip.Name = "m_FormatToolStrip";
            this.m_FormatToolStrip.Size = new Size(1847, 25);
            this.m_FormatToolStrip.TabIndex = 3;
            this.m_FormatToolStrip.Text = "FormatToolStrip";
            //
            // m_FontNameComboBoxInFormatToolStrip
            //
            this.m_FontNameComboBoxInFormatToolStrip.DropDownStyle = ComboBoxStyle.DropDownList;
            this.m_FontNameComboBoxInFormatToolStrip.DropDownWidth = 384;
            this.m_FontNameComboBoxInFormatToolStrip.MaxDropDownItems = 32;
            this.m_FontNameComboBoxInFormatToolStrip.Name = "m_FontNameComboBoxInFormatToolStrip";
            this.m_FontNameComboBoxInFormatToolStrip.Size = new Size(320, 25);
            this.m_FontNameComboBoxInFormatToolStrip.SelectedIndexChanged += new EventHandler(this.FontNameComboBoxInFormatToolStrip_SelectedIndexChanged);
            //
            // m_FontSizeComboBoxInFormatToolStrip
            //
            this.m_FontSizeComboBoxInFormatToolStrip.MaxDropDownItems = 24;
            this.m_FontSizeComboBoxInFormatToolStrip.Name = "m_FontSizeComboBoxInFormatToolStrip";
            this.m_FontSizeComboBoxInFormatToolStrip.Size = new Size(75, 25);
            this.m_FontSizeComboBoxInFormatToolStrip.SelectedIndexChanged += new EventHandler(this.FontSizeComboBoxInFormatToolStrip_SelectedIndexChanged);
            this.m_FontSizeComboBoxInFormatToolStrip.KeyDown += new KeyEventHandler(this.FontSizeComboBoxInFormatToolStrip_KeyDown);
            //
            // m_BoldButtonInFormatToolStrip
            //
            this.m_BoldButtonInFormatToolStrip.CheckOnClick = true;
            this.m_BoldButtonInFormatToolStrip.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.m_BoldButtonInFormatToolStrip.Image = ((Image)(resources.GetObject("m_BoldButtonInFormatToolStrip.Image")));
            this.m_BoldButtonInFormatToolStrip.ImageTransparentColor = Color.Teal;
            this.m_BoldButtonInFormatToolStrip.Name = "m_BoldButtonInFormatToolStrip";
            this.m_BoldButtonInFormatToolStrip.Size = new Size(23, 22);
            this.m_BoldButtonInFormatToolStrip.Text = "太字";
            this.m_BoldButtonInFormatToolStrip.ToolTipText = "太字";
            this.m_BoldButtonInFormatToolStrip.Click += new EventHandler(this.BoldButtonInFormatToolStrip_Click);
            //
            // m_ItalicButtonInFormatToolStrip
            //
            this.m_ItalicButtonInFormatToolStrip.CheckOnClick = true;
            this.m_ItalicButtonInFormatToolStrip.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.m_ItalicButtonInFormatToolStrip.Image = ((Image)(resources.GetObject("m_ItalicButtonInFormatToolStrip.Image")));
            this.m_ItalicButtonInFormatToolStrip.ImageTransparentColor = Color.Teal;
            this.m_ItalicButtonInFormatToolStrip.Name = "m_ItalicButtonInFormatToolStrip";
            this.m_ItalicButtonInFormatToolStrip.Size = new Size(23, 22);
            this.m_ItalicButtonInFormatToolStrip.Text = "斜体";
            this.m_ItalicButtonInFormatToolStrip.ToolTipText = "斜体";
            this.m_ItalicButtonInFormatToolStrip.Click += new EventHandler(this.ItalicButtonInFormatToolStrip_Click);
            //
            // m_UnderLineButtonInFormatToolStrip
            //
            this.m_UnderLineButtonInFormatToolStrip.CheckOnClick = true;
            this.m_UnderLineButtonInFormatToolStrip.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.m_UnderLineButtonInFormatToolStrip.Image = ((Image)(resources.GetObject("m_UnderLineButtonInFormatToolStrip.Image")));
            this.m_UnderLineButtonInFormatToolStrip.ImageTransparentColor = Color.Teal;
            this.m_UnderLineButtonInFormatToolStrip.Name = "m_UnderLineButtonInFormatToolStrip";
            this.m_UnderLineButtonInFormatToolStrip.Size = new Size(23, 22);
            this.m_UnderLineButtonInFormatToolStrip.Text = "下線";
            this.m_UnderLineButtonInFormatToolStrip.ToolTipText = "下線";
            this.m_UnderLineButtonInFormatToolStrip.Click += new EventHandler(this.UnderLineButtonInFormatToolStrip_Click);
            //
            // m_FontColorSplitButtonInFormatToolStrip
            //
            this.m_FontColorSplitButtonInFormatToolStrip.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.m_FontColorSplitButtonInFormatToolStrip.Image = ((Image)(resources.GetObject("m_FontColorSplitButtonInFormatToolStrip.Image")));
            this.m_FontColorSplitButtonInFormatToolStrip.ImageTransparentColor = Color.Teal;
            this.m_FontColorSplitButtonInFormatToolStrip.Name = "m_FontColorSplitButtonInFormatToolStrip";
            this.m_FontColorSplitButtonInFormatToolStrip.Size = new Size(32, 22);
            this.m_FontColorSplitButtonInFormatToolStrip.Text = "フォントの色";
            this.m_FontColorSplitButtonInFormatToolStrip.ButtonClick += new EventHandler(this.FontColorSplitButtonInFormatToolStrip_ButtonClick);
            this.m_FontColorSplitButtonInFormatToolStrip.DropDownOpening += new EventHandler(this.FontColorSplitButtonInFormatToolStrip_DropDownOpening);
            //
            // m_Separator1InFormatToolStrip
            //
            this.m_Separator1InFormatToolStrip.Margin = new Padding(4, 0, 4, 0);
            this.m_Separator1InFormatToolStrip.Name = "m_Separator1InFormatToolStrip";
            this.m_Separator1InFormatToolStrip.Size = new Size(6, 25);
            this.m_Separator1InFormatToolStrip.Visible = false;
            //
            // m_LabelRuledLineInFormatToolStrip
            //
            this.m_LabelRuledLineInFormatToolStrip.Name = "m_LabelRuledLineInFormatToolStrip";
            this.m_LabelRuledLineInFormatToolStrip.Size = new Size(31, 22);
            this.m_LabelRuledLineInFormatToolStrip.Text = "罫線";
            this.m_LabelRuledLineInFormatToolStrip.Visible = false;
            //
            // m_ButtonRuledVerticalLineInFormatToolStrip
            //
            this.m_ButtonRuledVerticalLineInFormatToolStrip.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.m_ButtonRuledVerticalLineInFormatToolStrip.Image = ((Image)(resources.GetObject("m_ButtonRuledVerticalLineInFormatToolStrip.Image")));
            this.m_ButtonRuledVerticalLineInFormatToolStrip.ImageTransparentColor = Color.Magenta;
            this.m_ButtonRuledVerticalLineInFormatToolStrip.Name = "m_ButtonRuledVerticalLineInFormatToolStrip";
            this.m_ButtonRuledVerticalLineInFormatToolStrip.Size = new Size(23, 22);
            this.m_ButtonRuledVerticalLineInFormatToolStrip.Text = "│";
            this.m_ButtonRuledVerticalLineInFormatToolStrip.ToolTipText = "罫線 │";
            this.m_ButtonRuledVerticalLineInFormatToolStrip.Visible = false;
            this.m_ButtonRuledVerticalLineInFormatToolStrip.Click += new EventHandler(this.ButtonRuledVerticalLineInFormatToolStrip_Click);
            //
            // m_ButtonRuledLineLeftEndInFormatToolStrip
            //
            this.m_ButtonRuledLineLeftEndInFormatToolStrip.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.m_ButtonRuledLineLeftEndInFormatToolStrip.Image = ((Image)(resources.GetObject("m_ButtonRuledLineLeftEndInFormatToolStrip.Image")));
            this.m_ButtonRuledLineLeftEndInFormatToolStrip.ImageTransparentColor = Color.Magenta;
            this.m_ButtonRuledLineLeftEndInFormatToolStrip.Margin = new Padding(-2, 1, 0, 2);
            this.m_ButtonRuledLineLeftEndInFormatToolStrip.Name = "m_ButtonRuledLineLeftEndInFormatToolStrip";
            this.m_ButtonRuledLineLeftEndInFormatToolStrip.Size = new Size(23, 22);
            this.m_ButtonRuledLineLeftEndInFormatToolStrip.Text = "├";
            this.m_ButtonRuledLineLeftEndInFormatToolStrip.ToolTipText = "罫線 ├";
            this.m_ButtonRuledLineLeftEndInFormatToolStrip.Visible = false;
            this.m_ButtonRuledLineLeftEndInFormatToolStrip.Click += new EventHandler(this.ButtonRuledLineLeftEndInFormatToolStrip_Click);
            //
            // m_ButtonRuledHorizontalLineInFormatToolStrip
            //
            this.m_ButtonRuledHorizontalLineInFormatToolStrip.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.m_ButtonRuledHorizontalLineInFormatToolStrip.Image = ((Image)(resources.GetObject("m_ButtonRuledHorizontalLineInFormatToolStrip.Image")));
            this.m_ButtonRuledHorizontalLineInFormatToolStrip.ImageTransparentColor = Color.Magenta;
            this.m_ButtonRuledHorizontalLineInFormatToolStrip.Name = "m_ButtonRuledHorizontalLineInFormatToolStrip";
            this.m_ButtonRuledHorizontalLineInFormatToolStrip.Size = new Size(23, 22);
            this.m_ButtonRuledHorizontalLineInFormatToolStrip.Text = "─";
            this.m_ButtonRuledHorizontalLineInFormatToolStrip.ToolTipText = "罫線 ─";
            this.m_ButtonRuledHorizontalLineInFormatToolStrip.Visible = false;
            this.m_ButtonRuledHorizontalLineInFormatToolStrip.Click += new EventHandler(this.ButtonRuledHorizontalLineInFormatToolStrip_Click);
            //
            // m_ButtonRuledCrossLineInFormatToolStrip
            //
            this.m_ButtonRuledCrossLineInFormatToolStrip.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.m_ButtonRuledCrossLineInFormatToolStrip.Image = ((Image)(resources.GetObject("m_ButtonRuledCrossLineInFormatToolStrip.Image")));
            this.m_ButtonRuledCrossLineInFormatToolStrip.ImageTransparentColor = Color.Magenta;
            this.m_ButtonRuledCrossLineInFormatToolStrip.Name = "m_ButtonRuledCrossLineInFormatToolStrip";
            this.m_ButtonRuledCrossLineInFormatToolStrip.Size = new Size(23, 22);
            this.m_ButtonRuledCrossLineInFormatToolStrip.Text = "┼";
            this.m_ButtonRuledCrossLineInFormatToolStrip.ToolTipText = "罫線 ┼";
            this.m_ButtonRuledCrossLineInFormatToolStrip.Visible = false;
            this.m_ButtonRuledCrossLineInFormatToolStrip.Click += new EventHandler(this.ButtonRuledCrossLineInFormatToolStrip_Click);
            //
            // m_ButtonRuledLineRightEndInFormatToolStrip
            //
            this.m_ButtonRuledLineRightEndInFormatToolStrip.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.m_ButtonRuledLineRightEndInFormatToolStrip.Image = ((Image)(resources.GetObject("m_ButtonRuledLineRightEndInFormatToolStrip.Image")));
            this.m_ButtonRuledLineRightEndInFormatToolStrip.ImageTransparentColor = Color.Magenta;
            this.m_ButtonRuledLineRightEndInFormatToolStrip.Name = "m_ButtonRuledLineRightEndInFormatToolStrip";
            this.m_ButtonRuledLineRightEndInFormatToolStrip.Size = new Size(23, 22);
            this.m_ButtonRuledLineRightEndInFormatToolStrip.Text = "┤";
            this.m_ButtonRuledLineRightEndInFormatToolStrip.ToolTipText = "罫線 ┤";
            this.m_ButtonRuledLineRightEndInFormatToolStrip.Visible = false;
            this.m_ButtonRuledLineRightEndInFormatToolStrip.Click += new EventHandler(this.ButtonRuledLineRightEndInFormatToolStrip_Click);
            //
            // m_ButtonRuledLine1BeatInFormatToolStrip
            //
            this.m_ButtonRuledLine1BeatInFormatToolStrip.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.m_ButtonRuledLine1BeatInFormatToolStrip.Image = ((Image)(resources.GetObject("m_ButtonRuledLine1BeatInFormatToolStrip.Image")));
            this.m_ButtonRuledLine1BeatInFormatToolStrip.ImageTransparentColor = Color.Magenta;
            this.m_ButtonRuledLine1BeatInFormatToolStrip.Name = "m_ButtonRuledLine1BeatInFormatToolStrip";
            this.m_ButtonRuledLine1BeatInFormatToolStrip.Size = new Size(76, 22);
            this.m_ButtonRuledLine1BeatInFormatToolStrip.Text = "罫線 ( 一拍 )";
            this.m_ButtonRuledLine1BeatInFormatToolStrip.Visible = false;
            this.m_ButtonRuledLine1BeatInFormatToolStrip.Click += new EventHandler(this.ButtonRuledLine1BeatInFormatToolStrip_Click);
            //
            // m_ButtonRuledLine2BeatsInFormatToolStrip
            //
            this.m_ButtonRuledLine2BeatsInFormatToolStrip.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.m_ButtonRuledLine2BeatsInFormatToolStrip.Image = ((Image)(resources.GetObject("m_ButtonRuledLine2BeatsInFormatToolStrip.Image")));
            this.m_ButtonRuledLine2BeatsInFormatToolStrip.ImageTransparentColor = Color.Magenta;
            this.m_ButtonRuledLine2BeatsInFormatToolStrip.Name = "m_ButtonRuledLine2BeatsInFormatToolStrip";
            this.m_ButtonRuledLine2BeatsInFormatToolStrip.Size = new Size(76, 22);
            this.m_ButtonRuledLine2BeatsInFormatToolStrip.Text = "罫線 ( 二拍 )";
            this.m_ButtonRuledLine2BeatsInFormatToolStrip.Visible = false;
            this.m_ButtonRuledLine2BeatsInFormatToolStrip.Click += new EventHandler(this.ButtonRuledLine2BeatsInFormatToolStrip_Click);
            //
            // m_ButtonRuledLine3BeatsInFormatToolStrip
            //
            this.m_ButtonRuledLine3BeatsInFormatToolStrip.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.m_ButtonRuledLine3BeatsInFormatToolStrip.Image = ((Image)(resources.GetObject("m_ButtonRuledLine3BeatsInFormatToolStrip.Image")));
            this.m_ButtonRuledLine3BeatsInFormatToolStrip.ImageTransparentColor = Color.Magenta;
            this.m_ButtonRuledLine3BeatsInFormatToolStrip.Name = "m_ButtonRuledLine3BeatsInFormatToolStrip";
            this.m_ButtonRuledLine3BeatsInFormatToolStrip.Size = new Size(76, 22);
            this.m_ButtonRuledLine3BeatsInFormatToolStrip.Text = "罫線 ( 三拍 )";
            this.m_ButtonRuledLine3BeatsInFormatToolStrip.Visible = false;
            this.m_ButtonRuledLine3BeatsInFormatToolStrip.Click += new EventHandler(this.ButtonRuledLine3BeatsInFormatToolStrip_Click);
            //
            // m_ButtonRuledLine4BeatsInFormatToolStrip
            //
            this.m_ButtonRuledLine4BeatsInFormatToolStrip.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.m_ButtonRuledLine4BeatsInFormatToolStrip.Image = ((Image)(resources.GetObject("m_ButtonRuledLine4BeatsInFormatToolStrip.Image")));
            this.m_ButtonRuledLine4BeatsInFormatToolStrip.ImageTransparentColor = Color.Magenta;
            this.m_ButtonRuledLine4BeatsInFormatToolStrip.Name = "m_ButtonRuledLine4BeatsInFormatToolStrip";
            this.m_ButtonRuledLine4BeatsInFormatToolStrip.Size = new Size(76, 22);
            this.m_ButtonRuledLine4BeatsInFormatToolStrip.Text = "罫線 ( 四拍 )";
            this.m_ButtonRuledLine4BeatsInFormatToolStrip.Visible = false;
            this.m_ButtonRuledLine4BeatsInFormatToolStrip.Click += new EventHandler(this.ButtonRuledLine4BeatsInFormatToolStrip_Click);
            //
            // m_StatusStrip
            //
            this.m_StatusStrip.Items.AddRange(new ToolStripItem[] {
                this.m_MessageLabelInStatusStrip,
                this.m_LineNoLabelInStatusStrip,
                this.m_ColumnLabelInStatusStrip,
                this.m_LabelInsertKeyModeInStatusStrip});
            this.m_StatusStrip.Location = new Point(0, 475);
            this.m_StatusStrip.Name = "m_StatusStrip";
            this.m_StatusStrip.Size = new Size(1847, 24);
            this.m_StatusStrip.TabIndex = 4;
            this.m_StatusStrip.Text = "StatusStrip";
            //
            // m_MessageLabelInStatusStrip
            //
            this.m_MessageLabelInStatusStrip.Margin = new Padding(0, 4, 16, 2);
            this.m_MessageLabelInStatusStrip.Name = "m_MessageLabelInStatusStrip";
            this.m_MessageLabelInStatusStrip.Size = new Size(1608, 18);
            this.m_MessageLabelInStatusStrip.Spring = true;
            this.m_MessageLabelInStatusStrip.Text = "\"メッセージ\"";
            this.m_MessageLabelInStatusStrip.TextAlign = ContentAlignment.MiddleLeft;
            //
            // m_LineNoLabelInStatusStrip
            //
            this.m_LineNoLabelInStatusStrip.AutoSize = false;
            this.m_LineNoLabelInStatusStrip.Margin = new Padding(0, 4, 0, 2);
            this.m_LineNoLabelInStatusStrip.Name = "m_LineNoLabelInStatusStrip";
            this.m_LineNoLabelInStatusStrip.Size = new Size(72, 18);
            this.m_LineNoLabelInStatusStrip.Text = "x 行";
            this.m_LineNoLabelInStatusStrip.TextAlign = ContentAlignment.MiddleLeft;
            //
            // m_ColumnLabelInStatusStrip
            //
            this.m_ColumnLabelInStatusStrip.AutoSize = false;
            this.m_ColumnLabelInStatusStrip.Margin = new Padding(0, 4, 0, 2);
            this.m_ColumnLabelInStatusStrip.Name = "m_ColumnLabelInStatusStrip";
            this.m_ColumnLabelInStatusStrip.Size = new Size(72, 18);
            this.m_ColumnLabelInStatusStrip.Text = "x 列";
            this.m_ColumnLabelInStatusStrip.TextAlign = ContentAlignment.MiddleLeft;
            //
            // m_LabelInsertKeyModeInStatusStrip
            //
            this.m_LabelInsertKeyModeInStatusStrip.AutoSize = false;
            this.m_LabelInsertKeyModeInStatusStrip.Margin = new Padding(0, 4, 0, 2);
            this.m_LabelInsertKeyModeInStatusStrip.Name = "m_LabelInsertKeyModeInStatusStrip";
            this.m_LabelInsertKeyModeInStatusStrip.Size = new Size(64, 18);
            this.m_LabelInsertKeyModeInStatusStrip.Text = "挿入";
            //
            // m_MidiToolStrip
            //
            this.m_MidiToolStrip.GripStyle = ToolStripGripStyle.Hidden;
            this.m_MidiToolStrip.Items.AddRange(new ToolStripItem[] {
                this.m_ButtonPlayTextInMidiToolStrip,
                this.m_ButtonPlayChordInMidiToolStrip,
                this.m_ButtonPlayChordByArpeggioInMidiToolStrip,
                this.m_StopButtonInMidiToolStrip,
                this.m_Separator1InMidiToolStrip,
                this.m_ButtonShowFormScoreInputInMidiToolStrip,
                this.m_ButtonShowFormKeyBoardInputInMidiToolStrip,
                this.m_ButtonInsertPedalOnCommandInMidiToolStrip,
                this.m_ButtonInsertPedalOffCommandInMidiToolStrip,
                this.m_Separator2InMidiToolStrip,
                this.m_MusicalTimeLabelInMidiToolStrip,
                this.m_MusicalTimeComboBoxInMidiToolStrip,
                this.m_ArrangeStyleLabelInMidiToolStrip,
                this.m_ArrangeStyleComboBoxInMidiToolStrip,
                this.m_ButtonCreateSmfInMidiToolStrip,
                this.m_ButtonCreateSmfCancelInMidiToolStrip,
                this.m_Separator3InMidiToolStrip,
                this.m_ButtonShowMidiPlayerFormInMidiToolStrip,
                this.m_Separator4InMidiToolStrip,
                this.m_TimeBaseLabelInMidiToolStrip,
                this.m_TimeBaseComboBoxInMidiToolStrip,
                this.m_Separator5InMidiToolStrip,
                this.m_MiddleCLabelInMidiToolStrip,
                this.m_MiddleCComboBoxInMidiToolStrip,
                this.m_Separator6InMidiToolStrip,
                this.m_TransposeLabelInMidiToolStrip,
                this.m_TransposeNumericUpDownInMidiToolStrip});
            this.m_MidiToolStrip.Location = new Point(0, 49);
            this.m_MidiToolStrip.Name = "m_MidiToolStrip";
            this.m_MidiToolStrip.Size = new Size(1847, 26);
            this.m_MidiToolStrip.TabIndex = 2;
            this.m_MidiToolStrip.Text = "toolStrip1";
            //
            // m_ButtonPlayTextInMidiToolStrip
            //
            this.m_ButtonPlayTextInMidiToolStrip.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.m_ButtonPlayTextInMidiToolStrip.Image = ((Image)(resources.GetObject("m_ButtonPlayTextInMidiToolStrip.Image")));
            this.m_ButtonPlayTextInMidiToolStrip.ImageTransparentColor = Color.Teal;
            this.m_ButtonPlayTextInMidiToolStrip.Name = "m_ButtonPlayTextInMidiToolStrip";
            this.m_ButtonPlayTextInMidiToolStrip.Size = new Size(23, 23);
            this.m_ButtonPlayTextInMidiToolStrip.Text = "テキスト ( 音楽データ、および、コード進行 ) を再生 ( Ctrl+T )";
            this.m_ButtonPlayTextInMidiToolStrip.Click += new EventHandler(this.ButtonPlayTextInStandardToolStrip_Click);
            //
            // m_ButtonPlayChordInMidiToolStrip
            //
            this.m_ButtonPlayChordInMidiToolStrip.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.m_ButtonPlayChordInMidiToolStrip.Image = ((Image)(resources.GetObject("m_ButtonPlayChordInMidiToolStrip.Image")));
            this.m_ButtonPlayChordInMidiToolStrip.ImageTransparentColor = Color.Teal;
            this.m_ButtonPlayChordInMidiToolStrip.Name = "m_ButtonPlayChordInMidiToolStrip";
            this.m_ButtonPlayChordInMidiToolStrip.Size = new Size(23, 23);
            this.m_ButtonPlayChordInMidiToolStrip.Tag = "0";
            this.m_ButtonPlayChordInMidiToolStrip.Text = "コード ( 単体 ) を再生 ( Ctrl+Q )";
            this.m_ButtonPlayChordInMidiToolStrip.Click += new EventHandler(this.ButtonPlayChordInStandardToolStrip_Click);
            //
            // m_ButtonPlayChordByArpeggioInMidiToolStrip
            //
            this.m_ButtonPlayChordByArpeggioInMidiToolStrip.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.m_ButtonPlayChordByArpeggioInMidiToolStrip.Image = ((Image)(resources.GetObject("m_ButtonPlayChordByArpeggioInMidiToolStrip.Image")));
            this.m_ButtonPlayChordByArpeggioInMidiToolStrip.ImageTransparentColor = Color.Teal;
            this.m_ButtonPlayChordByArpeggioInMidiToolStrip.Name = "m_ButtonPlayChordByArpeggioInMidiToolStrip";
            this.m_ButtonPlayChordByArpeggioInMidiToolStrip.Size = new Size(23, 23);
            this.m_ButtonPlayChordByArpeggioInMidiToolStrip.Tag = "-1";
            this.m_ButtonPlayChordByArpeggioInMidiToolStrip.Text = "コード ( 単体 ) を再生 ( アルペジオ ) ( Ctrl+Shift+Q )";
            this.m_ButtonPlayChordByArpeggioInMidiToolStrip.Click += new EventHandler(this.ButtonPlayChordByArpeggioInStandardToolStrip_Click);
            //
            // m_StopButtonInMidiToolStrip
            //
            this.m_StopButtonInMidiToolStrip.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.m_StopButtonInMidiToolStrip.Image = ((Image)(resources.GetObject("m_StopButtonInMidiToolStrip.Image")));
            this.m_StopButtonInMidiToolStrip.ImageTransparentColor = Color.Teal;
            this.m_StopButtonInMidiToolStrip.Name = "m_StopButtonInMidiToolStrip";
            this.m_StopButtonInMidiToolStrip.Size = new Size(23, 23);
            this.m_StopButtonInMidiToolStrip.Text = "停止 ( Ctrl+E )";
            this.m_StopButtonInMidiToolStrip.Click += new EventHandler(this.StopButtonInStandardToolStrip_Click);
            //
            // m_Separator1InMidiToolStrip
            //
            this.m_Separator1InMidiToolStrip.Name = "m_Separator1InMidiToolStrip";
            this.m_Separator1InMidiToolStrip.Size = new Size(6, 26);
            //
            // m_ButtonShowFormScoreInputInMidiToolStrip
            //
            this.m_ButtonShowFormScoreInputInMidiToolStrip.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.m_ButtonShowFormScoreInputInMidiToolStrip.Image = ((Image)(resources.GetObject("m_ButtonShowFormScoreInputInMidiToolStrip.Image")));
            this.m_ButtonShowFormScoreInputInMidiToolStrip.ImageTransparentColor = Color.Magenta;
            this.m_ButtonShowFormScoreInputInMidiToolStrip.Name = "m_ButtonShowFormScoreInputInMidiToolStrip";
            this.m_ButtonShowFormScoreInputInMidiToolStrip.Size = new Size(23, 23);
            this.m_ButtonShowFormScoreInputInMidiToolStrip.Text = "五線譜入力";
            this.m_ButtonShowFormScoreInputInMidiToolStrip.Click += new EventHandler(this.ButtonShowFormScoreInputInStandardToolStrip_Click);
            //
            // m_ButtonShowFormKeyBoardInputInMidiToolStrip
            //
            this.m_ButtonShowFormKeyBoardInputInMidiToolStrip.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.m_ButtonShowFormKeyBoardInputInMidiToolStrip.Image = ((Image)(resources.GetObject("m_ButtonShowFormKeyBoardInputInMidiToolStrip.Image")));
            this.m_ButtonShowFormKeyBoardInputInMidiToolStrip.ImageTransparentColor = Color.Teal;
            this.m_ButtonShowFormKeyBoardInputInMidiToolStrip.Name = "m_ButtonShowFormKeyBoardInputInMidiToolStrip";
            this.m_ButtonShowFormKeyBoardInputInMidiToolStrip.Size = new Size(23, 23);
            this.m_ButtonShowFormKeyBoardInputInMidiToolStrip.Text = "鍵盤入力";
            this.m_ButtonShowFormKeyBoardInputInMidiToolStrip.Click += new EventHandler(this.ButtonShowFormKeyBoardInputInStandardToolStrip_Click);
            //
            // m_ButtonInsertPedalOnCommandInMidiToolStrip
            //
            this.m_ButtonInsertPedalOnCommandInMidiToolStrip.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.m_ButtonInsertPedalOnCommandInMidiToolStrip.Image = ((Image)(resources.GetObject("m_ButtonInsertPedalOnCommandInMidiToolStrip.Image")));
            this.m_ButtonInsertPedalOnCommandInMidiToolStrip.ImageTransparentColor = Color.Teal;
            this.m_ButtonInsertPedalOnCommandInMidiToolStrip.Name = "m_ButtonInsertPedalOnCommandInMidiToolStrip";
            this.m_ButtonInsertPedalOnCommandInMidiToolStrip.Size = new Size(23, 23);
            this.m_ButtonInsertPedalOnCommandInMidiToolStrip.Text = "ペダル・オン ( PedOn ) コマンドを挿入";
            this.m_ButtonInsertPedalOnCommandInMidiToolStrip.Click += new EventHandler(this.ButtonInsertPedalOnCommandInStandardToolStrip_Click);
            //
            // m_ButtonInsertPedalOffCommandInMidiToolStrip
            //
            this.m_ButtonInsertPedalOffCommandInMidiToolStrip.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.m_ButtonInsertPedalOffCommandInMidiToolStrip.Image = ((Image)(resources.GetObject("m_ButtonInsertPedalOffCommandInMidiToolStrip.Image")));
            this.m_ButtonInsertPedalOffCommandInMidiToolStrip.ImageTransparentColor = Color.Teal;
            this.m_ButtonInsertPedalOffCommandInMidiToolStrip.Name = "m_ButtonInsertPedalOffCommandInMidiToolStrip";
            this.m_ButtonInsertPedalOffCommandInMidiToolStrip.Size = new Size(23, 23);
            this.m_ButtonInsertPedalOffCommandInMidiToolStrip.Text = "ペダル・オフ ( PedOff ) コマンドを挿入";
            this.m_ButtonInsertPedalOffCommandInMidiToolStrip.Click += new EventHandler(this.ButtonInsertPedalOffCommandInStandardToolStrip_Click);
            //
            // m_Separator2InMidiToolStrip
            //
            this.m_Separator2InMidiToolStrip.Margin = new Padding(0, 0, 4, 0);
            this.m_Separator2InMidiToolStrip.Name = "m_Separator2InMidiToolStrip";
            this.m_Separator2InMidiToolStrip.Size = new Size(6, 26);
            //
            // m_MusicalTimeLabelInMidiToolStrip
            //
            this.m_MusicalTimeLabelInMidiToolStrip.Name = "m_MusicalTimeLabelInMidiToolStrip";
            this.m_MusicalTimeLabelInMidiToolStrip.Size = new Size(93, 23);
            this.m_MusicalTimeLabelInMidiToolStrip.Text = "アレンジの拍子 ：";
            //
            // m_MusicalTimeComboBoxInMidiToolStrip
            //
            this.m_MusicalTimeComboBoxInMidiToolStrip.AutoCompleteMode = AutoCompleteMode.None;
            this.m_MusicalTimeComboBoxInMidiToolStrip.AutoCompleteSource = AutoCompleteSource.None;
            this.m_MusicalTimeComboBoxInMidiToolStrip.DropDownHeight = 106;
            this.m_MusicalTimeComboBoxInMidiToolStrip.DropDownStyle = ComboBoxStyle.DropDownList;
            this.m_MusicalTimeComboBoxInMidiToolStrip.DropDownWidth = 80;
            this.m_MusicalTimeComboBoxInMidiToolStrip.FlatStyle = FlatStyle.Standard;
            this.m_MusicalTimeComboBoxInMidiToolStrip.Margin = new Padding(0, 1, 4, 2);
            this.m_MusicalTimeComboBoxInMidiToolStrip.Name = "m_MusicalTimeComboBoxInMidiToolStrip";
            this.m_MusicalTimeComboBoxInMidiToolStrip.SelectedIndex = 1;
            this.m_MusicalTimeComboBoxInMidiToolStrip.Size = new Size(112, 23);
            this.m_MusicalTimeComboBoxInMidiToolStrip.Sorted = false;
            this.m_MusicalTimeComboBoxInMidiToolStrip.Text = "二拍子/四拍子";
            //
            // m_ArrangeStyleLabelInMidiToolStrip
            //
            this.m_ArrangeStyleLabelInMidiToolStrip.Margin = new Padding(2, 1, 0, 2);
            this.m_ArrangeStyleLabelInMidiToolStrip.Name = "m_ArrangeStyleLabelInMidiToolStrip";
            this.m_ArrangeStyleLabelInMidiToolStrip.Size = new Size(95, 23);
            this.m_ArrangeStyleLabelInMidiToolStrip.Text = "アレンジスタイル ：";
            this.m_ArrangeStyleLabelInMidiToolStrip.ToolTipText = "アレンジスタイル";
            //
            // m_ArrangeStyleComboBoxInMidiToolStrip
            //
            this.m_ArrangeStyleComboBoxInMidiToolStrip.AutoCompleteMode = AutoCompleteMode.None;
            this.m_ArrangeStyleComboBoxInMidiToolStrip.AutoCompleteSource = AutoCompleteSource.None;
            this.m_ArrangeStyleComboBoxInMidiToolStrip.DropDownHeight = 256;
            this.m_ArrangeStyleComboBoxInMidiToolStrip.DropDownStyle = ComboBoxStyle.DropDownList;
            this.m_ArrangeStyleComboBoxInMidiToolStrip.DropDownWidth = 121;
            this.m_ArrangeStyleComboBoxInMidiToolStrip.FlatStyle = FlatStyle.Standard;
            this.m_ArrangeStyleComboBoxInMidiToolStrip.Margin = new Padding(0, 1, 4, 2);
            this.m_ArrangeStyleComboBoxInMidiToolStrip.Name = "m_ArrangeStyleComboBoxInMidiToolStrip";
            this.m_ArrangeStyleComboBoxInMidiToolStrip.SelectedIndex = 1;
            this.m_ArrangeStyleComboBoxInMidiToolStrip.Size = new Size(128, 23);
            this.m_ArrangeStyleComboBoxInMidiToolStrip.Sorted = false;
            this.m_ArrangeStyleComboBoxInMidiToolStrip.Text = "アルペジオ1";
            //
            // m_ButtonCreateSmfInMidiToolStrip
            //
            this.m_ButtonCreateSmfInMidiToolStrip.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.m_ButtonCreateSmfInMidiToolStrip.Image = ((Image)(resources.GetObject("m_ButtonCreateSmfInMidiToolStrip.Image")));
            this.m_ButtonCreateSmfInMidiToolStrip.ImageTransparentColor = Color.Teal;
            this.m_ButtonCreateSmfInMidiToolStrip.Name = "m_ButtonCreateSmfInMidiToolStrip";
            this.m_ButtonCreateSmfInMidiToolStrip.Size = new Size(23, 23);
            this.m_ButtonCreateSmfInMidiToolStrip.Text = "MIDI ファイルを作成";
            this.m_ButtonCreateSmfInMidiToolStrip.Click += new EventHandler(this.ButtonCreateSmfInStandardToolStrip_Click);
            //
            // m_ButtonCreateSmfCancelInMidiToolStrip
            //
            this.m_ButtonCreateSmfCancelInMidiToolStrip.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.m_ButtonCreateSmfCancelInMidiToolStrip.Enabled = false;
            this.m_ButtonCreateSmfCancelInMidiToolStrip.Image = ((Image)(resources.GetObject("m_ButtonCreateSmfCancelInMidiToolStrip.Image")));
            this.m_ButtonCreateSmfCancelInMidiToolStrip.ImageTransparentColor = Color.Teal;
            this.m_ButtonCreateSmfCancelInMidiToolStrip.Name = "m_ButtonCreateSmfCancelInMidiToolStrip";
            this.m_ButtonCreateSmfCancelInMidiToolStrip.Size = new Size(23, 23);
            this.m_ButtonCreateSmfCancelInMidiToolStrip.Text = "MIDI ファイルの作成をキャンセル";
            this.m_ButtonCreateSmfCancelInMidiToolStrip.Click += new EventHandler(this.ButtonCreateSmfCancelInStandardToolStrip_Click);
            //
            // m_Separator3InMidiToolStrip
            //
            this.m_Separator3InMidiToolStrip.Margin = new Padding(0, 0, 3, 0);
            this.m_Separator3InMidiToolStrip.Name = "m_Separator3InMidiToolStrip";
            this.m_Separator3InMidiToolStrip.Size = new Size(6, 26);
            //
            // m_ButtonShowMidiPlayerFormInMidiToolStrip
            //
            this.m_ButtonShowMidiPlayerFormInMidiToolStrip.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.m_ButtonShowMidiPlayerFormInMidiToolStrip.Image = ((Image)(resources.GetObject("m_ButtonShowMidiPlayerFormInMidiToolStrip.Image")));
            this.m_ButtonShowMidiPlayerFormInMidiToolStrip.ImageTransparentColor = Color.Teal;
            this.m_ButtonShowMidiPlayerFormInMidiToolStrip.Name = "m_ButtonShowMidiPlayerFormInMidiToolStrip";
            this.m_ButtonShowMidiPlayerFormInMidiToolStrip.Size = new Size(23, 23);
            this.m_ButtonShowMidiPlayerFormInMidiToolStrip.Text = "MIDI プレイヤー";
            this.m_ButtonShowMidiPlayerFormInMidiToolStrip.Click += new EventHandler(this.ButtonShowMidiPlayerFormInStandardToolStrip_Click);
            //
            // m_Separator4InMidiToolStrip
            //
            this.m_Separator4InMidiToolStrip.Margin = new Padding(0, 0, 2, 0);
            this.m_Separator4InMidiToolStrip.Name = "m_Separator4InMidiToolStrip";
            this.m_Separator4InMidiToolStrip.Size = new Size(6, 26);
            //
            // m_TimeBaseLabelInMidiToolStrip
            //
            this.m_TimeBaseLabelInMidiToolStrip.Margin = new Padding(2, 1, 0, 2);
            this.m_TimeBaseLabelInMidiToolStrip.Name = "m_TimeBaseLabelInMidiToolStrip";
            this.m_TimeBaseLabelInMidiToolStrip.Size = new Size(75, 23);
            this.m_TimeBaseLabelInMidiToolStrip.Text = "タイムベース ：";
            this.m_TimeBaseLabelInMidiToolStrip.ToolTipText = "タイムベース";
            //
            // m_TimeBaseComboBoxInMidiToolStrip
            //
            this.m_TimeBaseComboBoxInMidiToolStrip.AutoCompleteMode = AutoCompleteMode.None;
            this.m_TimeBaseComboBoxInMidiToolStrip.AutoCompleteSource = AutoCompleteSource.None;
            this.m_TimeBaseComboBoxInMidiToolStrip.AutoSize = false;
            this.m_TimeBaseComboBoxInMidiToolStrip.DropDownHeight = 106;
            this.m_TimeBaseComboBoxInMidiToolStrip.DropDownStyle = ComboBoxStyle.DropDownList;
            this.m_TimeBaseComboBoxInMidiToolStrip.DropDownWidth = 72;
            this.m_TimeBaseComboBoxInMidiToolStrip.FlatStyle = FlatStyle.Standard;
            this.m_TimeBaseComboBoxInMidiToolStrip.Name = "m_TimeBaseComboBoxInMidiToolStrip";
            this.m_TimeBaseComboBoxInMidiToolStrip.SelectedIndex = 7;
            this.m_TimeBaseComboBoxInMidiToolStrip.Size = new Size(72, 22);
            this.m_TimeBaseComboBoxInMidiToolStrip.Sorted = false;
            this.m_TimeBaseComboBoxInMidiToolStrip.Text = "480";
            this.m_TimeBaseComboBoxInMidiToolStrip.TimeBase = DeltaTimeComboBoxClassLibrary.TimeBase.Tick480;
            this.m_TimeBaseComboBoxInMidiToolStrip.ToolTipText = "タイムベース";
            this.m_TimeBaseComboBoxInMidiToolStrip.Value = 480;
            this.m_TimeBaseComboBoxInMidiToolStrip.SelectedIndexChanged += new EventHandler(this.TimeBaseComboBoxInStandardToolStrip_SelectedIndexChanged);
            //
            // m_Separator5InMidiToolStrip
            //
            this.m_Separator5InMidiToolStrip.Margin = new Padding(4, 0, 2, 0);
            this.m_Separator5InMidiToolStrip.Name = "m_Separator5InMidiToolStrip";
            this.m_Separator5InMidiToolStrip.Size = new Size(6, 26);
            //
            // m_MiddleCLabelInMidiToolStrip
            //
            this.m_MiddleCLabelInMidiToolStrip.Margin = new Padding(2, 1, 0, 2);
            this.m_MiddleCLabelInMidiToolStrip.Name = "m_MiddleCLabelInMidiToolStrip";
            this.m_MiddleCLabelInMidiToolStrip.Size = new Size(64, 23);
            this.m_MiddleCLabelInMidiToolStrip.Text = "中央のド ：";
            this.m_MiddleCLabelInMidiToolStrip.ToolTipText = "中央のド";
            //
            // m_MiddleCComboBoxInMidiToolStrip
            //
            this.m_MiddleCComboBoxInMidiToolStrip.AutoCompleteMode = AutoCompleteMode.None;
            this.m_MiddleCComboBoxInMidiToolStrip.AutoCompleteSource = AutoCompleteSource.None;
            this.m_MiddleCComboBoxInMidiToolStrip.DropDownHeight = 106;
            this.m_MiddleCComboBoxInMidiToolStrip.DropDownStyle = ComboBoxStyle.DropDownList;
            this.m_MiddleCComboBoxInMidiToolStrip.DropDownWidth = 48;
            this.m_MiddleCComboBoxInMidiToolStrip.FlatStyle = FlatStyle.Standard;
            this.m_MiddleCComboBoxInMidiToolStrip.MiddleC = MiddleCComboBoxClassLibrary.MiddleC.C4;
            this.m_MiddleCComboBoxInMidiToolStrip.Name = "m_MiddleCComboBoxInMidiToolStrip";
            this.m_MiddleCComboBoxInMidiToolStrip.SelectedIndex = 1;
            this.m_MiddleCComboBoxInMidiToolStrip.Size = new Size(48, 23);
            this.m_MiddleCComboBoxInMidiToolStrip.Sorted = false;
            this.m_MiddleCComboBoxInMidiToolStrip.Text = "C4";
            this.m_MiddleCComboBoxInMidiToolStrip.ToolTipText = "中央のド";
            this.m_MiddleCComboBoxInMidiToolStrip.SelectedIndexChanged += new EventHandler(this.MiddleCComboBoxInStandardToolStrip_SelectedIndexChanged);
            //
            // m_Separator6InMidiToolStrip
            //
            this.m_Separator6InMidiToolStrip.Margin = new Padding(4, 0, 2, 0);
            this.m_Separator6InMidiToolStrip.Name = "m_Separator6InMidiToolStrip";
            this.m_Separator6InMidiToolStrip.Size = new Size(6, 26);
            //
            // m_TransposeLabelInMidiToolStrip
            //
            this.m_TransposeLabelInMidiToolStrip.Margin = new Padding(2, 1, 0, 2);
            this.m_TransposeLabelInMidiToolStrip.Name = "m_TransposeLabelInMidiToolStrip";
            this.m_TransposeLabelInMidiToolStrip.Size = new Size(78, 23);
            this.m_TransposeLabelInMidiToolStrip.Text = "移調(半音) ：";
            this.m_TransposeLabelInMidiToolStrip.ToolTipText = "移調(半音)";
            //
            // m_TransposeNumericUpDownInMidiToolStrip
            //
            this.m_TransposeNumericUpDownInMidiToolStrip.AutoSize = false;
            this.m_TransposeNumericUpDownInMidiToolStrip.Maximum = new decimal(new int[] { 12, 0, 0, 0 });
            this.m_TransposeNumericUpDownInMidiToolStrip.Minimum = new decimal(new int[] { 12, 0, 0, -2147483648 });
            this.m_TransposeNumericUpDownInMidiToolStrip.Name = "m_TransposeNumericUpDownInMidiToolStrip";
            this.m_TransposeNumericUpDownInMidiToolStrip.Size = new Size(46, 22);
            this.m_TransposeNumericUpDownInMidiToolStrip.Text = "0";
            this.m_TransposeNumericUpDownInMidiToolStrip.ToolTipText = "移調(半音)";
            this.m_TransposeNumericUpDownInMidiToolStrip.Value = new decimal(new int[] { 0, 0, 0, 0 });
            //
            // m_StandardToolStrip
            //
            this.m_StandardToolStrip.GripStyle = ToolStripGripStyle.Hidden;
            this.m_StandardToolStrip.Items.AddRange(new ToolStripItem[] {
                this.m_ButtonCreateNewFileInStandardToolStrip,
                this.m_OpenButtonInStandardToolStrip,
                this.m_SaveButtonInStandardToolStrip,
                this.m_ButtonSaveAllInStandardToolStrip,
                this.m_Separator1InStandardToolStrip,
                this.m_PrintButtonInStandardToolStrip,
                this.m_ButtonShowPrintPreviewInStandardToolStrip,
                this.m_Separator2InStandardToolStrip,
                this.m_CutButtonInStandardToolStrip,
                this.m_CopyButtonInStandardToolStrip,
                this.m_PasteButtonInStandardToolStrip,
                this.m_Separator3InStandardToolStrip,
                this.m_UndoButtonInStandardToolStrip,
                this.m_RedoButtonInStandardToolStrip,
                this.m_Separator4InStandardToolStrip,
                this.m_ButtonVisibleLineOfLeftMarginInStandardToolStrip,
                this.m_ButtonVisibleLineOfRightMarginInStandardToolStrip,
                this.m_ButtonVisibleCenterLineInStandardToolStrip,
                this.m_ButtonVisibleLineOfPaperWidthInStandardToolStrip,
                this.m_Separator5InStandardToolStrip,
                this.m_ButtonPlayTextInStandardToolStrip,
                this.m_ButtonPlayChordInStandardToolStrip,
                this.m_ButtonPlayChordByArpeggioInStandardToolStrip,
                this.m_StopButtonInStandardToolStrip,
                this.m_Separator6InStandardToolStrip,
                this.m_ButtonInsertKeyBoardImageInStandardToolStrip,
                this.m_Separator7InStandardToolStrip,
                this.m_ButtonShowFormScoreInputInStandardToolStrip,
                this.m_ButtonShowFormKeyBoardInputInStandardToolStrip,
                this.m_ButtonInsertPedalOnCommandInStandardToolStrip,
                this.m_ButtonInsertPedalOffCommandInStandardToolStrip,
                this.m_Separator8InStandardToolStrip,
                this.m_ButtonCreateSmfInStandardToolStrip,
                this.m_ButtonCreateSmfCancelInStandardToolStrip,
                this.m_ButtonShowArrangeFormInStandardToolStrip,
                this.m_Separator9InStandardToolStrip,
                this.m_ButtonShowMidiPlayerFormInStandardToolStrip,
                this.m_Separator10InStandardToolStrip,
                this.m_Flat3ButtonInStandardToolStrip,
                this.m_Flat2ButtonInStandardToolStrip,
                this.m_Flat1ButtonInStandardToolStrip,
                this.m_Sharp1ButtonInStandardToolStrip,
                this.m_Sharp2ButtonInStandardToolStrip,
                this.m_Sharp3ButtonInStandardToolStrip,
                this.m_ComboBoxAccidentalMarkInStandardToolStrip,
                this.m_Separator11InStandardToolStrip,
                this.m_TimeBaseLabelInStandardToolStrip,
                this.m_TimeBaseComboBoxInStandardToolStrip,
                this.m_Separator12InStandardToolStrip,
                this.m_MiddleCLabelInStandardToolStrip,
                this.m_MiddleCComboBoxInStandardToolStrip,
                this.m_Separator13InStandardToolStrip,
                this.m_TransposeLabelInStandardToolStrip,
                this.m_TransposeNumericUpDownInStandardToolStrip,
                this.m_Separator14InStandardToolStrip,
                this.m_ZoomComboBoxInStandardToolStrip,
                this.m_Separator15InStandardToolStrip,
                this.m_ToolStripButtonLinkToJTotalMusic,
                this.m_ToolStripSplitButtonLinkToJTotalMusic,
                this.m_ToolStripButtonLinkToGakkiMe,
                this.m_ToolStripSplitButtonLinkToGakkiMe});
            this.m_StandardToolStrip.Location = new Point(0, 24);
            this.m_StandardToolStrip.Name = "m_StandardToolStrip";
            this.m_StandardToolStrip.Size = new Size(1847, 25);
            this.m_StandardToolStrip.TabIndex = 1;
            this.m_StandardToolStrip.Text = "StandardToolStrip";
            //
            // m_ButtonCreateNewFileInStandardToolStrip
            //
            this.m_ButtonCreateNewFileInStandardToolStrip.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.m_ButtonCreateNewFileInStandardToolStrip.Image = ((Image)(resources.GetObject("m_ButtonCreateNewFileInStandardToolStrip.Image")));
            this.m_ButtonCreateNewFileInStandardToolStrip.ImageTransparentColor = Color.Teal;
            this.m_ButtonCreateNewFileInStandardToolStrip.Name = "m_ButtonCreateNewFileInStandardToolStrip";
            this.m_ButtonCreateNewFileInStandardToolStrip.Size = new Size(23, 22);
            this.m_ButtonCreateNewFileInStandardToolStrip.Text = "新規作成 ( Ctrl+N )";
            this.m_ButtonCreateNewFileInStandardToolStrip.Click += new EventHandler(this.ButtonCreateNewFileInStandardToolStrip_Click);
            //
            // m_OpenButtonInStandardToolStrip
            //
            this.m_OpenButtonInStandardToolStrip.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.m_OpenButtonInStandardToolStrip.Image = ((Image)(resources.GetObject("m_OpenButtonInStandardToolStrip.Image")));
            this.m_OpenButtonInStandardToolStrip.ImageTransparentColor = Color.Teal;
            this.m_OpenButtonInStandardToolStrip.Name = "m_OpenButtonInStandardToolStrip";
            this.m_OpenButtonInStandardToolStrip.Size = new Size(23, 22);
            this.m_OpenButtonInStandardToolStrip.Text = "開く ( Ctrl+O )";
            this.m_OpenButtonInStandardToolStrip.Click += new EventHandler(this.OpenButtonInStandardToolStrip_Click);
            //
            // m_SaveButtonInStandardToolStrip
            //
            this.m_SaveButtonInStandardToolStrip.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.m_SaveButtonInStandardToolStrip.Image = ((Image)(resources.GetObject("m_SaveButtonInStandardToolStrip.Image")));
            this.m_SaveButtonInStandardToolStrip.ImageTransparentColor = Color.Teal;
            this.m_SaveButtonInStandardToolStrip.Name = "m_SaveButtonInStandardToolStrip";
            this.m_SaveButtonInStandardToolStrip.Size = new Size(23, 22);
            this.m_SaveButtonInStandardToolStrip.Text = "上書き保存 ( Ctrl+S )";
            this.m_SaveButtonInStandardToolStrip.Click += new EventHandler(this.SaveButtonInStandardToolStrip_Click);
            //
            // m_ButtonSaveAllInStandardToolStrip
            //
            this.m_ButtonSaveAllInStandardToolStrip.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.m_ButtonSaveAllInStandardToolStrip.Image = ((Image)(resources.GetObject("m_ButtonSaveAllInStandardToolStrip.Image")));
            this.m_ButtonSaveAllInStandardToolStrip.ImageTransparentColor = Color.Teal;
            this.m_ButtonSaveAllInStandardToolStrip.Name = "m_ButtonSaveAllInStandardToolStrip";
            this.m_ButtonSaveAllInStandardToolStrip.Size = new Size(23, 22);
            this.m_ButtonSaveAllInStandardToolStrip.Text = "すべてを保存 ( Ctrl+Shift+S )";
            this.m_ButtonSaveAllInStandardToolStrip.ToolTipText = "すべてを保存 ( Ctrl+Shift+S )";
            this.m_ButtonSaveAllInStandardToolStrip.Click += new EventHandler(this.ButtonSaveAllInStandardToolStrip_Click);
            //
            // m_Separator1InStandardToolStrip
            //
            this.m_Separator1InStandardToolStrip.Name = "m_Separator1InStandardToolStrip";
            this.m_Separator1InStandardToolStrip.Size = new Size(6, 25);
            //
            // m_PrintButtonInStandardToolStrip
            //
            this.m_PrintButtonInStandardToolStrip.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.m_PrintButtonInStandardToolStrip.Image = ((Image)(resources.GetObject("m_PrintButtonInStandardToolStrip.Image")));
            this.m_PrintButtonInStandardToolStrip.ImageTransparentColor = Color.Teal;
            this.m_PrintButtonInStandardToolStrip.Name = "m_PrintButtonInStandardToolStrip";
            this.m_PrintButtonInStandardToolStrip.Size = new Size(23, 22);
            this.m_PrintButtonInStandardToolStrip.Text = "印刷 ( Ctrl+P )";
            this.m_PrintButtonInStandardToolStrip.Click += new EventHandler(this.PrintButtonInStandardToolStrip_Click);
            //
            // m_ButtonShowPrintPreviewInStandardToolStrip
            //
            this.m_ButtonShowPrintPreviewInStandardToolStrip.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.m_ButtonShowPrintPreviewInStandardToolStrip.Image = ((Image)(resources.GetObject("m_ButtonShowPrintPreviewInStandardToolStrip.Image")));
            this.m_ButtonShowPrintPreviewInStandardToolStrip.ImageTransparentColor = Color.Teal;
            this.m_ButtonShowPrintPreviewInStandardToolStrip.Name = "m_ButtonShowPrintPreviewInStandardToolStrip";
            this.m_ButtonShowPrintPreviewInStandardToolStrip.Size = new Size(23, 22);
            this.m_ButtonShowPrintPreviewInStandardToolStrip.Text = "印刷プレビュー";
            this.m_ButtonShowPrintPreviewInStandardToolStrip.Click += new EventHandler(this.ButtonShowPrintPreviewInStandardToolStrip_Click);
            //
            // m_Separator2InStandardToolStrip
            //
            this.m_Separator2InStandardToolStrip.Name = "m_Separator2InStandardToolStrip";
            this.m_Separator2InStandardToolStrip.Size = new Size(6, 25);
            //
            // m_CutButtonInStandardToolStrip
            //
            this.m_CutButtonInStandardToolStrip.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.m_CutButtonInStandardToolStrip.Image = ((Image)(resources.GetObject("m_CutButtonInStandardToolStrip.Image")));
            this.m_CutButtonInStandardToolStrip.ImageTransparentColor = Color.Teal;
            this.m_CutButtonInStandardToolStrip.Name = "m_CutButtonInStandardToolStrip";
            this.m_CutButtonInStandardToolStrip.Size = new Size(23, 22);
            this.m_CutButtonInStandardToolStrip.Text = "切り取り ( Ctrl+X )";
            this.m_CutButtonInStandardToolStrip.Click += new EventHandler(this.CutButtonInStandardToolStrip_Click);
            //
            // m_CopyButtonInStandardToolStrip
            //
            this.m_CopyButtonInStandardToolStrip.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.m_CopyButtonInStandardToolStrip.Image = ((Image)(resources.GetObject("m_CopyButtonInStandardToolStrip.Image")));
            this.m_CopyButtonInStandardToolStrip.ImageTransparentColor = Color.Teal;
            this.m_CopyButtonInStandardToolStrip.Name = "m_CopyButtonInStandardToolStrip";
            this.m_CopyButtonInStandardToolStrip.Size = new Size(23, 22);
            this.m_CopyButtonInStandardToolStrip.Text = "コピー ( Ctrl+C )";
            this.m_CopyButtonInStandardToolStrip.Click += new EventHandler(this.CopyButtonInStandardToolStrip_Click);
            //
            // m_PasteButtonInStandardToolStrip
            //
            this.m_PasteButtonInStandardToolStrip.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.m_PasteButtonInStandardToolStrip.Image = ((Image)(resources.GetObject("m_PasteButtonInStandardToolStrip.Image")));
            this.m_PasteButtonInStandardToolStrip.ImageTransparentColor = Color.Teal;
            this.m_PasteButtonInStandardToolStrip.Name = "m_PasteButtonInStandardToolStrip";
            this.m_PasteButtonInStandardToolStrip.Size = new Size(23, 22);
            this.m_PasteButtonInStandardToolStrip.Text = "貼り付け ( Ctrl+V )";
            this.m_PasteButtonInStandardToolStrip.Click += new EventHandler(this.PasteButtonInStandardToolStrip_Click);
            //
            // m_Separator3InStandardToolStrip
            //
            this.m_Separator3InStandardToolStrip.Name = "m_Separator3InStandardToolStrip";
            this.m_Separator3InStandardToolStrip.Size = new Size(6, 25);
            //
            // m_UndoButtonInStandardToolStrip
            //
            this.m_UndoButtonInStandardToolStrip.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.m_UndoButtonInStandardToolStrip.Image = ((Image)(resources.GetObject("m_UndoButtonInStandardToolStrip.Image")));
            this.m_UndoButtonInStandardToolStrip.ImageTransparentColor = Color.Teal;
            this.m_UndoButtonInStandardToolStrip.Name = "m_UndoButtonInStandardToolStrip";
            this.m_UndoButtonInStandardToolStrip.Size = new Size(23, 22);
            this.m_UndoButtonInStandardToolStrip.Text = "元に戻す ( Ctrl+Z )";
            this.m_UndoButtonInStandardToolStrip.Click += new EventHandler(this.UndoButtonInStandardToolStrip_Click);
            //
            // m_RedoButtonInStandardToolStrip
            //
            this.m_RedoButtonInStandardToolStrip.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.m_RedoButtonInStandardToolStrip.Image = ((Image)(resources.GetObject("m_RedoButtonInStandardToolStrip.Image")));
            this.m_RedoButtonInStandardToolStrip.ImageTransparentColor = Color.Teal;
            this.m_RedoButtonInStandardToolStrip.Name = "m_RedoButtonInStandardToolStrip";
            this.m_RedoButtonInStandardToolStrip.Size = new Size(23, 22);
            this.m_RedoButtonInStandardToolStrip.Text = "やり直し ( Ctrl+Y )";
            this.m_RedoButtonInStandardToolStrip.Click += new EventHandler(this.RedoButtonInStandardToolStrip_Click);
            //
            // m_Separator4InStandardToolStrip
            //
            this.m_Separator4InStandardToolStrip.Name = "m_Separator4InStandardToolStrip";
            this.m_Separator4InStandardToolStrip.Size = new Size(6, 25);
            //
            // m_ButtonVisibleLineOfLeftMarginInStandardToolStrip
            //
            this.m_ButtonVisibleLineOfLeftMarginInStandardToolStrip.Checked = true;
            this.m_ButtonVisibleLineOfLeftMarginInStandardToolStrip.CheckOnClick = true;
            this.m_ButtonVisibleLineOfLeftMarginInStandardToolStrip.CheckState = CheckState.Checked;
            this.m_ButtonVisibleLineOfLeftMarginInStandardToolStrip.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.m_ButtonVisibleLineOfLeftMarginInStandardToolStrip.Image = ((Image)(resources.GetObject("m_ButtonVisibleLineOfLeftMarginInStandardToolStrip.Image")));
            this.m_ButtonVisibleLineOfLeftMarginInStandardToolStrip.ImageTransparentColor = Color.Teal;
            this.m_ButtonVisibleLineOfLeftMarginInStandardToolStrip.Name = "m_ButtonVisibleLineOfLeftMarginInStandardToolStrip";
            this.m_ButtonVisibleLineOfLeftMarginInStandardToolStrip.Size = new Size(23, 22);
            this.m_ButtonVisibleLineOfLeftMarginInStandardToolStrip.Text = "左マージンの境界線";
            this.m_ButtonVisibleLineOfLeftMarginInStandardToolStrip.Click += new EventHandler(this.ButtonVisibleLineOfLeftMarginInStandardToolStrip_Click);
            //
            // m_ButtonVisibleLineOfRightMarginInStandardToolStrip
            //
            this.m_ButtonVisibleLineOfRightMarginInStandardToolStrip.Checked = true;
            this.m_ButtonVisibleLineOfRightMarginInStandardToolStrip.CheckOnClick = true;
            this.m_ButtonVisibleLineOfRightMarginInStandardToolStrip.CheckState = CheckState.Checked;
            this.m_ButtonVisibleLineOfRightMarginInStandardToolStrip.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.m_ButtonVisibleLineOfRightMarginInStandardToolStrip.Image = ((Image)(resources.GetObject("m_ButtonVisibleLineOfRightMarginInStandardToolStrip.Image")));
            this.m_ButtonVisibleLineOfRightMarginInStandardToolStrip.ImageTransparentColor = Color.Teal;
            this.m_ButtonVisibleLineOfRightMarginInStandardToolStrip.Name = "m_ButtonVisibleLineOfRightMarginInStandardToolStrip";
            this.m_ButtonVisibleLineOfRightMarginInStandardToolStrip.Size = new Size(23, 22);
            this.m_ButtonVisibleLineOfRightMarginInStandardToolStrip.Text = "右マージンの境界線";
            this.m_ButtonVisibleLineOfRightMarginInStandardToolStrip.Click += new EventHandler(this.ButtonVisibleLineOfRightMarginInStandardToolStrip_Click);
            //
            // m_ButtonVisibleCenterLineInStandardToolStrip
            //
            this.m_ButtonVisibleCenterLineInStandardToolStrip.Checked = true;
            this.m_ButtonVisibleCenterLineInStandardToolStrip.CheckOnClick = true;
            this.m_ButtonVisibleCenterLineInStandardToolStrip.CheckState = CheckState.Checked;
            this.m_ButtonVisibleCenterLineInStandardToolStrip.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.m_ButtonVisibleCenterLineInStandardToolStrip.Image = ((Image)(resources.GetObject("m_ButtonVisibleCenterLineInStandardToolStrip.Image")));
            this.m_ButtonVisibleCenterLineInStandardToolStrip.ImageTransparentColor = Color.Teal;
            this.m_ButtonVisibleCenterLineInStandardToolStrip.Name = "m_ButtonVisibleCenterLineInStandardToolStrip";
            this.m_ButtonVisibleCenterLineInStandardToolStrip.Size = new Size(23, 22);
            this.m_ButtonVisibleCenterLineInStandardToolStrip.Text = "センターライン";
            this.m_ButtonVisibleCenterLineInStandardToolStrip.Click += new EventHandler(this.ButtonVisibleCenterLineInStandardToolStrip_Click);
            //
            // m_ButtonVisibleLineOfPaperWidthInStandardToolStrip
            //
            this.m_ButtonVisibleLineOfPaperWidthInStandardToolStrip.Checked = true;
            this.m_ButtonVisibleLineOfPaperWidthInStandardToolStrip.CheckOnClick = true;
            this.m_ButtonVisibleLineOfPaperWidthInStandardToolStrip.CheckState = CheckState.Checked;
            this.m_ButtonVisibleLineOfPaperWidthInStandardToolStrip.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.m_ButtonVisibleLineOfPaperWidthInStandardToolStrip.Image = ((Image)(resources.GetObject("m_ButtonVisibleLineOfPaperWidthInStandardToolStrip.Image")));
            this.m_ButtonVisibleLineOfPaperWidthInStandardToolStrip.ImageTransparentColor = Color.Teal;
            this.m_ButtonVisibleLineOfPaperWidthInStandardToolStrip.Name = "m_ButtonVisibleLineOfPaperWidthInStandardToolStrip";
            this.m_ButtonVisibleLineOfPaperWidthInStandardToolStrip.Size = new Size(23, 22);
            this.m_ButtonVisibleLineOfPaperWidthInStandardToolStrip.Text = "用紙幅の境界線";
            this.m_ButtonVisibleLineOfPaperWidthInStandardToolStrip.Click += new EventHandler(this.ButtonVisibleLineOfPaperWidthInStandardToolStrip_Click);
            //
            // m_Separator5InStandardToolStrip
            //
            this.m_Separator5InStandardToolStrip.Name = "m_Separator5InStandardToolStrip";
            this.m_Separator5InStandardToolStrip.Size = new Size(6, 26);
            this.m_Separator5InStandardToolStrip.Visible = false;
            //
            // m_ButtonPlayTextInStandardToolStrip
            //
            this.m_ButtonPlayTextInStandardToolStrip.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.m_ButtonPlayTextInStandardToolStrip.Image = ((Image)(resources.GetObject("m_ButtonPlayTextInStandardToolStrip.Image")));
            this.m_ButtonPlayTextInStandardToolStrip.ImageTransparentColor = Color.Teal;
            this.m_ButtonPlayTextInStandardToolStrip.Name = "m_ButtonPlayTextInStandardToolStrip";
            this.m_ButtonPlayTextInStandardToolStrip.Size = new Size(23, 23);
            this.m_ButtonPlayTextInStandardToolStrip.Text = "テキストを再生 ( Ctrl+T )";
            this.m_ButtonPlayTextInStandardToolStrip.Visible = false;
            this.m_ButtonPlayTextInStandardToolStrip.Click += new EventHandler(this.ButtonPlayTextInStandardToolStrip_Click);
            //
            // m_ButtonPlayChordInStandardToolStrip
            //
            this.m_ButtonPlayChordInStandardToolStrip.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.m_ButtonPlayChordInStandardToolStrip.Image = ((Image)(resources.GetObject("m_ButtonPlayChordInStandardToolStrip.Image")));
            this.m_ButtonPlayChordInStandardToolStrip.ImageTransparentColor = Color.Teal;
            this.m_ButtonPlayChordInStandardToolStrip.Name = "m_ButtonPlayChordInStandardToolStrip";
            this.m_ButtonPlayChordInStandardToolStrip.Size = new Size(23, 23);
            this.m_ButtonPlayChordInStandardToolStrip.Tag = "0";
            this.m_ButtonPlayChordInStandardToolStrip.Text = "コードを再生 ( Ctrl+Q )";
            this.m_ButtonPlayChordInStandardToolStrip.Visible = false;
            this.m_ButtonPlayChordInStandardToolStrip.Click += new EventHandler(this.ButtonPlayChordInStandardToolStrip_Click);
            //
            // m_ButtonPlayChordByArpeggioInStandardToolStrip
            //
            this.m_ButtonPlayChordByArpeggioInStandardToolStrip.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.m_ButtonPlayChordByArpeggioInStandardToolStrip.Image = ((Image)(resources.GetObject("m_ButtonPlayChordByArpeggioInStandardToolStrip.Image")));
            this.m_ButtonPlayChordByArpeggioInStandardToolStrip.ImageTransparentColor = Color.Teal;
            this.m_ButtonPlayChordByArpeggioInStandardToolStrip.Name = "m_ButtonPlayChordByArpeggioInStandardToolStrip";
            this.m_ButtonPlayChordByArpeggioInStandardToolStrip.Size = new Size(23, 23);
            this.m_ButtonPlayChordByArpeggioInStandardToolStrip.Tag = "-1";
            this.m_ButtonPlayChordByArpeggioInStandardToolStrip.Text = "コードを再生 ( アルペジオ ) ( Ctrl+Shift+Q )";
            this.m_ButtonPlayChordByArpeggioInStandardToolStrip.ToolTipText = "コードを再生 ( アルペジオ ) ( Ctrl+Shift+Q )";
            this.m_ButtonPlayChordByArpeggioInStandardToolStrip.Visible = false;
            this.m_ButtonPlayChordByArpeggioInStandardToolStrip.Click += new EventHandler(this.ButtonPlayChordByArpeggioInStandardToolStrip_Click);
            //
            // m_StopButtonInStandardToolStrip
            //
            this.m_StopButtonInStandardToolStrip.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.m_StopButtonInStandardToolStrip.Image = ((Image)(resources.GetObject("m_StopButtonInStandardToolStrip.Image")));
            this.m_StopButtonInStandardToolStrip.ImageTransparentColor = Color.Teal;
            this.m_StopButtonInStandardToolStrip.Name = "m_StopButtonInStandardToolStrip";
            this.m_StopButtonInStandardToolStrip.Size = new Size(23, 23);
            this.m_StopButtonInStandardToolStrip.Text = "停止";
            this.m_StopButtonInStandardToolStrip.Visible = false;
            this.m_StopButtonInStandardToolStrip.Click += new EventHandler(this.StopButtonInStandardToolStrip_Click);
            //
            // m_Separator6InStandardToolStrip
            //
            this.m_Separator6InStandardToolStrip.Name = "m_Separator6InStandardToolStrip";
            this.m_Separator6InStandardToolStrip.Size = new Size(6, 26);
            this.m_Separator6InStandardToolStrip.Visible = false;
            //
            // m_ButtonInsertKeyBoardImageInStandardToolStrip
            //
            this.m_ButtonInsertKeyBoardImageInStandardToolStrip.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.m_ButtonInsertKeyBoardImageInStandardToolStrip.Image = ((Image)(resources.GetObject("m_ButtonInsertKeyBoardImageInStandardToolStrip.Image")));
            this.m_ButtonInsertKeyBoardImageInStandardToolStrip.ImageTransparentColor = Color.Teal;
            this.m_ButtonInsertKeyBoardImageInStandardToolStrip.Name = "m_ButtonInsertKeyBoardImageInStandardToolStrip";
            this.m_ButtonInsertKeyBoardImageInStandardToolStrip.Size = new Size(23, 23);
            this.m_ButtonInsertKeyBoardImageInStandardToolStrip.Text = "鍵盤イメージを挿入 ( Ctrl+W )";
            this.m_ButtonInsertKeyBoardImageInStandardToolStrip.ToolTipText = "鍵盤イメージを挿入 ( Ctrl+W )";
            this.m_ButtonInsertKeyBoardImageInStandardToolStrip.Visible = false;
            this.m_ButtonInsertKeyBoardImageInStandardToolStrip.Click += new EventHandler(this.ButtonInsertKeyBoardImageInStandardToolStrip_Click);
            //
            // m_Separator7InStandardToolStrip
            //
            this.m_Separator7InStandardToolStrip.Name = "m_Separator7InStandardToolStrip";
            this.m_Separator7InStandardToolStrip.Size = new Size(6, 26);
            this.m_Separator7InStandardToolStrip.Visible = false;
            //
            // m_ButtonShowFormScoreInputInStandardToolStrip
            //
            this.m_ButtonShowFormScoreInputInStandardToolStrip.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.m_ButtonShowFormScoreInputInStandardToolStrip.Image = ((Image)(resources.GetObject("m_ButtonShowFormScoreInputInStandardToolStrip.Image")));
            this.m_ButtonShowFormScoreInputInStandardToolStrip.ImageTransparentColor = Color.Magenta;
            this.m_ButtonShowFormScoreInputInStandardToolStrip.Name = "m_ButtonShowFormScoreInputInStandardToolStrip";
            this.m_ButtonShowFormScoreInputInStandardToolStrip.Size = new Size(23, 23);
            this.m_ButtonShowFormScoreInputInStandardToolStrip.Text = "五線譜入力";
            this.m_ButtonShowFormScoreInputInStandardToolStrip.Visible = false;
            this.m_ButtonShowFormScoreInputInStandardToolStrip.Click += new EventHandler(this.ButtonShowFormScoreInputInStandardToolStrip_Click);
            //
            // m_ButtonShowFormKeyBoardInputInStandardToolStrip
            //
            this.m_ButtonShowFormKeyBoardInputInStandardToolStrip.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.m_ButtonShowFormKeyBoardInputInStandardToolStrip.Image = ((Image)(resources.GetObject("m_ButtonShowFormKeyBoardInputInStandardToolStrip.Image")));
            this.m_ButtonShowFormKeyBoardInputInStandardToolStrip.ImageTransparentColor = Color.Teal;
            this.m_ButtonShowFormKeyBoardInputInStandardToolStrip.Name = "m_ButtonShowFormKeyBoardInputInStandardToolStrip";
            this.m_ButtonShowFormKeyBoardInputInStandardToolStrip.Size = new Size(23, 23);
            this.m_ButtonShowFormKeyBoardInputInStandardToolStrip.Text = "鍵盤入力";
            this.m_ButtonShowFormKeyBoardInputInStandardToolStrip.Visible = false;
            this.m_ButtonShowFormKeyBoardInputInStandardToolStrip.Click += new EventHandler(this.ButtonShowFormKeyBoardInputInStandardToolStrip_Click);
            //
            // m_ButtonInsertPedalOnCommandInStandardToolStrip
            //
            this.m_ButtonInsertPedalOnCommandInStandardToolStrip.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.m_ButtonInsertPedalOnCommandInStandardToolStrip.Image = ((Image)(resources.GetObject("m_ButtonInsertPedalOnCommandInStandardToolStrip.Image")));
            this.m_ButtonInsertPedalOnCommandInStandardToolStrip.ImageTransparentColor = Color.Teal;
            this.m_ButtonInsertPedalOnCommandInStandardToolStrip.Name = "m_ButtonInsertPedalOnCommandInStandardToolStrip";
            this.m_ButtonInsertPedalOnCommandInStandardToolStrip.Size = new Size(23, 23);
            this.m_ButtonInsertPedalOnCommandInStandardToolStrip.Text = "ペダル・オン ( PedOn ) コマンドを挿入";
            this.m_ButtonInsertPedalOnCommandInStandardToolStrip.Visible = false;
            this.m_ButtonInsertPedalOnCommandInStandardToolStrip.Click += new EventHandler(this.ButtonInsertPedalOnCommandInStandardToolStrip_Click);
            //
            // m_ButtonInsertPedalOffCommandInStandardToolStrip
            //
            this.m_ButtonInsertPedalOffCommandInStandardToolStrip.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.m_ButtonInsertPedalOffCommandInStandardToolStrip.Image = ((Image)(resources.GetObject("m_ButtonInsertPedalOffCommandInStandardToolStrip.Image")));
            this.m_ButtonInsertPedalOffCommandInStandardToolStrip.ImageTransparentColor = Color.Teal;
            this.m_ButtonInsertPedalOffCommandInStandardToolStrip.Name = "m_ButtonInsertPedalOffCommandInStandardToolStrip";
            this.m_ButtonInsertPedalOffCommandInStandardToolStrip.Size = new Size(23, 23);
            this.m_ButtonInsertPedalOffCommandInStandardToolStrip.Text = "ペダル・オフ ( PedOff ) コマンドを挿入";
            this.m_ButtonInsertPedalOffCommandInStandardToolStrip.Visible = false;
            this.m_ButtonInsertPedalOffCommandInStandardToolStrip.Click += new EventHandler(this.ButtonInsertPedalOffCommandInStandardToolStrip_Click);
            //
            // m_Separator8InStandardToolStrip
            //
            this.m_Separator8InStandardToolStrip.Name = "m_Separator8InStandardToolStrip";
            this.m_Separator8InStandardToolStrip.Size = new Size(6, 26);
            this.m_Separator8InStandardToolStrip.Visible = false;
            //
            // m_ButtonCreateSmfInStandardToolStrip
            //
            this.m_ButtonCreateSmfInStandardToolStrip.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.m_ButtonCreateSmfInStandardToolStrip.Image = ((Image)(resources.GetObject("m_ButtonCreateSmfInStandardToolStrip.Image")));
            this.m_ButtonCreateSmfInStandardToolStrip.ImageTransparentColor = Color.Teal;
            this.m_ButtonCreateSmfInStandardToolStrip.Name = "m_ButtonCreateSmfInStandardToolStrip";
            this.m_ButtonCreateSmfInStandardToolStrip.Size = new Size(23, 23);
            this.m_ButtonCreateSmfInStandardToolStrip.Text = "MIDI ファイルを作成";
            this.m_ButtonCreateSmfInStandardToolStrip.Visible = false;
            this.m_ButtonCreateSmfInStandardToolStrip.Click += new EventHandler(this.ButtonCreateSmfInStandardToolStrip_Click);
            //
            // m_ButtonCreateSmfCancelInStandardToolStrip
            //
            this.m_ButtonCreateSmfCancelInStandardToolStrip.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.m_ButtonCreateSmfCancelInStandardToolStrip.Enabled = false;
            this.m_ButtonCreateSmfCancelInStandardToolStrip.Image = ((Image)(resources.GetObject("m_ButtonCreateSmfCancelInStandardToolStrip.Image")));
            this.m_ButtonCreateSmfCancelInStandardToolStrip.ImageTransparentColor = Color.Teal;
            this.m_ButtonCreateSmfCancelInStandardToolStrip.Name = "m_ButtonCreateSmfCancelInStandardToolStrip";
            this.m_ButtonCreateSmfCancelInStandardToolStrip.Size = new Size(23, 23);
            this.m_ButtonCreateSmfCancelInStandardToolStrip.Text = "MIDI ファイルの作成をキャンセル";
            this.m_ButtonCreateSmfCancelInStandardToolStrip.Visible = false;
            this.m_ButtonCreateSmfCancelInStandardToolStrip.Click += new EventHandler(this.ButtonCreateSmfCancelInStandardToolStrip_Click);
            //
            // m_ButtonShowArrangeFormInStandardToolStrip
            //
            this.m_ButtonShowArrangeFormInStandardToolStrip.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.m_ButtonShowArrangeFormInStandardToolStrip.Image = ((Image)(resources.GetObject("m_ButtonShowArrangeFormInStandardToolStrip.Image")));
            this.m_ButtonShowArrangeFormInStandardToolStrip.ImageTransparentColor = Color.Magenta;
            this.m_ButtonShowArrangeFormInStandardToolStrip.Name = "m_ButtonShowArrangeFormInStandardToolStrip";
            this.m_ButtonShowArrangeFormInStandardToolStrip.Size = new Size(23, 23);
            this.m_ButtonShowArrangeFormInStandardToolStrip.Text = "アレンジ";
            this.m_ButtonShowArrangeFormInStandardToolStrip.Visible = false;
            this.m_ButtonShowArrangeFormInStandardToolStrip.Click += new EventHandler(this.ButtonShowArrangeFormInStandardToolStrip_Click);
            //
            // m_Separator9InStandardToolStrip
            //
            this.m_Separator9InStandardToolStrip.Margin = new Padding(0, 0, 3, 0);
            this.m_Separator9InStandardToolStrip.Name = "m_Separator9InStandardToolStrip";
            this.m_Separator9InStandardToolStrip.Size = new Size(6, 26);
            this.m_Separator9InStandardToolStrip.Visible = false;
            //
            // m_ButtonShowMidiPlayerFormInStandardToolStrip
            //
            this.m_ButtonShowMidiPlayerFormInStandardToolStrip.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.m_ButtonShowMidiPlayerFormInStandardToolStrip.Image = ((Image)(resources.GetObject("m_ButtonShowMidiPlayerFormInStandardToolStrip.Image")));
            this.m_ButtonShowMidiPlayerFormInStandardToolStrip.ImageTransparentColor = Color.Teal;
            this.m_ButtonShowMidiPlayerFormInStandardToolStrip.Name = "m_ButtonShowMidiPlayerFormInStandardToolStrip";
            this.m_ButtonShowMidiPlayerFormInStandardToolStrip.Size = new Size(23, 23);
            this.m_ButtonShowMidiPlayerFormInStandardToolStrip.Text = "MIDI プレイヤー";
            this.m_ButtonShowMidiPlayerFormInStandardToolStrip.Visible = false;
            this.m_ButtonShowMidiPlayerFormInStandardToolStrip.Click += new EventHandler(this.ButtonShowMidiPlayerFormInStandardToolStrip_Click);
            //
            // m_Separator10InStandardToolStrip
            //
            this.m_Separator10InStandardToolStrip.Name = "m_Separator10InStandardToolStrip";
            this.m_Separator10InStandardToolStrip.Size = new Size(6, 26);
            this.m_Separator10InStandardToolStrip.Visible = false;
            //
            // m_Flat3ButtonInStandardToolStrip
            //
            this.m_Flat3ButtonInStandardToolStrip.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.m_Flat3ButtonInStandardToolStrip.Image = ((Image)(resources.GetObject("m_Flat3ButtonInStandardToolStrip.Image")));
            this.m_Flat3ButtonInStandardToolStrip.ImageTransparentColor = Color.Teal;
            this.m_Flat3ButtonInStandardToolStrip.Name = "m_Flat3ButtonInStandardToolStrip";
            this.m_Flat3ButtonInStandardToolStrip.Size = new Size(23, 23);
            this.m_Flat3ButtonInStandardToolStrip.Tag = "-3";
            this.m_Flat3ButtonInStandardToolStrip.Text = "半音(×3)下げる";
            this.m_Flat3ButtonInStandardToolStrip.Visible = false;
            this.m_Flat3ButtonInStandardToolStrip.Click += new EventHandler(this.TransposeButtonInStandardToolStrip_Click);
            //
            // m_Flat2ButtonInStandardToolStrip
            //
            this.m_Flat2ButtonInStandardToolStrip.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.m_Flat2ButtonInStandardToolStrip.Image = ((Image)(resources.GetObject("m_Flat2ButtonInStandardToolStrip.Image")));
            this.m_Flat2ButtonInStandardToolStrip.ImageTransparentColor = Color.Teal;
            this.m_Flat2ButtonInStandardToolStrip.Name = "m_Flat2ButtonInStandardToolStrip";
            this.m_Flat2ButtonInStandardToolStrip.Size = new Size(23, 23);
            this.m_Flat2ButtonInStandardToolStrip.Tag = "-2";
            this.m_Flat2ButtonInStandardToolStrip.Text = "半音(×2)下げる";
            this.m_Flat2ButtonInStandardToolStrip.Visible = false;
            this.m_Flat2ButtonInStandardToolStrip.Click += new EventHandler(this.TransposeButtonInStandardToolStrip_Click);
            //
            // m_Flat1ButtonInStandardToolStrip
            //
            this.m_Flat1ButtonInStandardToolStrip.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.m_Flat1ButtonInStandardToolStrip.Image = ((Image)(resources.GetObject("m_Flat1ButtonInStandardToolStrip.Image")));
            this.m_Flat1ButtonInStandardToolStrip.ImageTransparentColor = Color.Teal;
            this.m_Flat1ButtonInStandardToolStrip.Name = "m_Flat1ButtonInStandardToolStrip";
            this.m_Flat1ButtonInStandardToolStrip.Size = new Size(23, 23);
            this.m_Flat1ButtonInStandardToolStrip.Tag = "-1";
            this.m_Flat1ButtonInStandardToolStrip.Text = "半音下げる";
            this.m_Flat1ButtonInStandardToolStrip.Visible = false;
            this.m_Flat1ButtonInStandardToolStrip.Click += new EventHandler(this.TransposeButtonInStandardToolStrip_Click);
            //
            // m_Sharp1ButtonInStandardToolStrip
            //
            this.m_Sharp1ButtonInStandardToolStrip.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.m_Sharp1ButtonInStandardToolStrip.Image = ((Image)(resources.GetObject("m_Sharp1ButtonInStandardToolStrip.Image")));
            this.m_Sharp1ButtonInStandardToolStrip.ImageTransparentColor = Color.Teal;
            this.m_Sharp1ButtonInStandardToolStrip.Name = "m_Sharp1ButtonInStandardToolStrip";
            this.m_Sharp1ButtonInStandardToolStrip.Size = new Size(23, 23);
            this.m_Sharp1ButtonInStandardToolStrip.Tag = "1";
            this.m_Sharp1ButtonInStandardToolStrip.Text = "半音上げる";
            this.m_Sharp1ButtonInStandardToolStrip.Visible = false;
            this.m_Sharp1ButtonInStandardToolStrip.Click += new EventHandler(this.TransposeButtonInStandardToolStrip_Click);
            //
            // m_Sharp2ButtonInStandardToolStrip
            //
            this.m_Sharp2ButtonInStandardToolStrip.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.m_Sharp2ButtonInStandardToolStrip.Image = ((Image)(resources.GetObject("m_Sharp2ButtonInStandardToolStrip.Image")));
            this.m_Sharp2ButtonInStandardToolStrip.ImageTransparentColor = Color.Teal;
            this.m_Sharp2ButtonInStandardToolStrip.Name = "m_Sharp2ButtonInStandardToolStrip";
            this.m_Sharp2ButtonInStandardToolStrip.Size = new Size(23, 23);
            this.m_Sharp2ButtonInStandardToolStrip.Tag = "2";
            this.m_Sharp2ButtonInStandardToolStrip.Text = "半音(×2)上げる";
            this.m_Sharp2ButtonInStandardToolStrip.Visible = false;
            this.m_Sharp2ButtonInStandardToolStrip.Click += new EventHandler(this.TransposeButtonInStandardToolStrip_Click);
            //
            // m_Sharp3ButtonInStandardToolStrip
            //
            this.m_Sharp3ButtonInStandardToolStrip.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.m_Sharp3ButtonInStandardToolStrip.Image = ((Image)(resources.GetObject("m_Sharp3ButtonInStandardToolStrip.Image")));
            this.m_Sharp3ButtonInStandardToolStrip.ImageTransparentColor = Color.Teal;
            this.m_Sharp3ButtonInStandardToolStrip.Name = "m_Sharp3ButtonInStandardToolStrip";
            this.m_Sharp3ButtonInStandardToolStrip.Size = new Size(23, 23);
            this.m_Sharp3ButtonInStandardToolStrip.Tag = "3";
            this.m_Sharp3ButtonInStandardToolStrip.Text = "半音(×3)上げる";
            this.m_Sharp3ButtonInStandardToolStrip.Visible = false;
            this.m_Sharp3ButtonInStandardToolStrip.Click += new EventHandler(this.TransposeButtonInStandardToolStrip_Click);
            //
            // m_ComboBoxAccidentalMarkInStandardToolStrip
            //
            this.m_ComboBoxAccidentalMarkInStandardToolStrip.DropDownStyle = ComboBoxStyle.DropDownList;
            this.m_ComboBoxAccidentalMarkInStandardToolStrip.Name = "m_ComboBoxAccidentalMarkInStandardToolStrip";
            this.m_ComboBoxAccidentalMarkInStandardToolStrip.Size = new Size(108, 26);
            this.m_ComboBoxAccidentalMarkInStandardToolStrip.ToolTipText = "臨時記号の表記";
            this.m_ComboBoxAccidentalMarkInStandardToolStrip.Visible = false;
            this.m_ComboBoxAccidentalMarkInStandardToolStrip.SelectedIndexChanged += new EventHandler(this.ComboBoxAccidentalMarkInStandardToolStrip_SelectedIndexChanged);
            //
            // m_Separator11InStandardToolStrip
            //
            this.m_Separator11InStandardToolStrip.Margin = new Padding(0, 0, 2, 0);
            this.m_Separator11InStandardToolStrip.Name = "m_Separator11InStandardToolStrip";
            this.m_Separator11InStandardToolStrip.Size = new Size(6, 26);
            this.m_Separator11InStandardToolStrip.Visible = false;
            //
            // m_TimeBaseLabelInStandardToolStrip
            //
            this.m_TimeBaseLabelInStandardToolStrip.Margin = new Padding(2, 1, 0, 2);
            this.m_TimeBaseLabelInStandardToolStrip.Name = "m_TimeBaseLabelInStandardToolStrip";
            this.m_TimeBaseLabelInStandardToolStrip.Size = new Size(75, 23);
            this.m_TimeBaseLabelInStandardToolStrip.Text = "タイムベース ：";
            this.m_TimeBaseLabelInStandardToolStrip.ToolTipText = "タイムベース";
            this.m_TimeBaseLabelInStandardToolStrip.Visible = false;
            //
            // m_TimeBaseComboBoxInStandardToolStrip
            //
            this.m_TimeBaseComboBoxInStandardToolStrip.AutoCompleteMode = AutoCompleteMode.None;
            this.m_TimeBaseComboBoxInStandardToolStrip.AutoCompleteSource = AutoCompleteSource.None;
            this.m_TimeBaseComboBoxInStandardToolStrip.AutoSize = false;
            this.m_TimeBaseComboBoxInStandardToolStrip.DropDownHeight = 106;
            this.m_TimeBaseComboBoxInStandardToolStrip.DropDownStyle = ComboBoxStyle.DropDownList;
            this.m_TimeBaseComboBoxInStandardToolStrip.DropDownWidth = 72;
            this.m_TimeBaseComboBoxInStandardToolStrip.FlatStyle = FlatStyle.Standard;
            this.m_TimeBaseComboBoxInStandardToolStrip.Name = "m_TimeBaseComboBoxInStandardToolStrip";
            this.m_TimeBaseComboBoxInStandardToolStrip.SelectedIndex = 7;
            this.m_TimeBaseComboBoxInStandardToolStrip.Size = new Size(72, 22);
            this.m_TimeBaseComboBoxInStandardToolStrip.Sorted = false;
            this.m_TimeBaseComboBoxInStandardToolStrip.Text = "480";
            this.m_TimeBaseComboBoxInStandardToolStrip.TimeBase = DeltaTimeComboBoxClassLibrary.TimeBase.Tick480;
            this.m_TimeBaseComboBoxInStandardToolStrip.ToolTipText = "タイムベース";
            this.m_TimeBaseComboBoxInStandardToolStrip.Value = 480;
            this.m_TimeBaseComboBoxInStandardToolStrip.Visible = false;
            this.m_TimeBaseComboBoxInStandardToolStrip.SelectedIndexChanged += new EventHandler(this.TimeBaseComboBoxInStandardToolStrip_SelectedIndexChanged);
            //
            // m_Separator12InStandardToolStrip
            //
            this.m_Separator12InStandardToolStrip.Margin = new Padding(4, 0, 2, 0);
            this.m_Separator12InStandardToolStrip.Name = "m_Separator12InStandardToolStrip";
            this.m_Separator12InStandardToolStrip.Size = new Size(6, 26);
            this.m_Separator12InStandardToolStrip.Visible = false;
            //
            // m_MiddleCLabelInStandardToolStrip
            //
            this.m_MiddleCLabelInStandardToolStrip.Margin = new Padding(2, 1, 0, 2);
            this.m_MiddleCLabelInStandardToolStrip.Name = "m_MiddleCLabelInStandardToolStrip";
            this.m_MiddleCLabelInStandardToolStrip.Size = new Size(64, 23);
            this.m_MiddleCLabelInStandardToolStrip.Text = "中央のド ：";
            this.m_MiddleCLabelInStandardToolStrip.ToolTipText = "中央のド";
            this.m_MiddleCLabelInStandardToolStrip.Visible = false;
            //
            // m_MiddleCComboBoxInStandardToolStrip
            //
            this.m_MiddleCComboBoxInStandardToolStrip.AutoCompleteMode = AutoCompleteMode.None;
            this.m_MiddleCComboBoxInStandardToolStrip.AutoCompleteSource = AutoCompleteSource.None;
            this.m_MiddleCComboBoxInStandardToolStrip.DropDownHeight = 106;
            this.m_MiddleCComboBoxInStandardToolStrip.DropDownStyle = ComboBoxStyle.DropDownList;
            this.m_MiddleCComboBoxInStandardToolStrip.DropDownWidth = 48;
            this.m_MiddleCComboBoxInStandardToolStrip.FlatStyle = FlatStyle.Standard;
            this.m_MiddleCComboBoxInStandardToolStrip.MiddleC = MiddleCComboBoxClassLibrary.MiddleC.C4;
            this.m_MiddleCComboBoxInStandardToolStrip.Name = "m_MiddleCComboBoxInStandardToolStrip";
            this.m_MiddleCComboBoxInStandardToolStrip.SelectedIndex = 1;
            this.m_MiddleCComboBoxInStandardToolStrip.Size = new Size(48, 23);
            this.m_MiddleCComboBoxInStandardToolStrip.Sorted = false;
            this.m_MiddleCComboBoxInStandardToolStrip.Text = "C4";
            this.m_MiddleCComboBoxInStandardToolStrip.ToolTipText = "中央のド";
            this.m_MiddleCComboBoxInStandardToolStrip.Visible = false;
            this.m_MiddleCComboBoxInStandardToolStrip.SelectedIndexChanged += new EventHandler(this.MiddleCComboBoxInStandardToolStrip_SelectedIndexChanged);
            //
            // m_Separator13InStandardToolStrip
            //
            this.m_Separator13InStandardToolStrip.Margin = new Padding(4, 0, 2, 0);
            this.m_Separator13InStandardToolStrip.Name = "m_Separator13InStandardToolStrip";
            this.m_Separator13InStandardToolStrip.Size = new Size(6, 25);
            this.m_Separator13InStandardToolStrip.Visible = false;
            //
            // m_TransposeLabelInStandardToolStrip
            //
            this.m_TransposeLabelInStandardToolStrip.Margin = new Padding(2, 1, 0, 2);
            this.m_TransposeLabelInStandardToolStrip.Name = "m_TransposeLabelInStandardToolStrip";
            this.m_TransposeLabelInStandardToolStrip.Size = new Size(78, 22);
            this.m_TransposeLabelInStandardToolStrip.Text = "移調(半音) ：";
            this.m_TransposeLabelInStandardToolStrip.ToolTipText = "移調(半音)";
            this.m_TransposeLabelInStandardToolStrip.Visible = false;
            //
            // m_TransposeNumericUpDownInStandardToolStrip
            //
            this.m_TransposeNumericUpDownInStandardToolStrip.AutoSize = false;
            this.m_TransposeNumericUpDownInStandardToolStrip.Maximum = new decimal(new int[] { 12, 0, 0, 0 });
            this.m_TransposeNumericUpDownInStandardToolStrip.Minimum = new decimal(new int[] { 12, 0, 0, -2147483648 });
            this.m_TransposeNumericUpDownInStandardToolStrip.Name = "m_TransposeNumericUpDownInStandardToolStrip";
            this.m_TransposeNumericUpDownInStandardToolStrip.Size = new Size(46, 19);
            this.m_TransposeNumericUpDownInStandardToolStrip.Text = "0";
            this.m_TransposeNumericUpDownInStandardToolStrip.ToolTipText = "移調(半音)";
            this.m_TransposeNumericUpDownInStandardToolStrip.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.m_TransposeNumericUpDownInStandardToolStrip.Visible = false;
            //
            // m_Separator14InStandardToolStrip
            //
            this.m_Separator14InStandardToolStrip.Margin = new Padding(0, 0, 4, 0);
            this.m_Separator14InStandardToolStrip.Name = "m_Separator14InStandardToolStrip";
            this.m_Separator14InStandardToolStrip.Size = new Size(6, 25);
            //
            // m_ZoomComboBoxInStandardToolStrip
            //
            this.m_ZoomComboBoxInStandardToolStrip.Margin = new Padding(2, 0, 1, 0);
            this.m_ZoomComboBoxInStandardToolStrip.MaxDropDownItems = 16;
            this.m_ZoomComboBoxInStandardToolStrip.Name = "m_ZoomComboBoxInStandardToolStrip";
            this.m_ZoomComboBoxInStandardToolStrip.Size = new Size(75, 25);
            this.m_ZoomComboBoxInStandardToolStrip.ToolTipText = "ズーム";
            this.m_ZoomComboBoxInStandardToolStrip.SelectedIndexChanged += new EventHandler(this.ZoomComboBoxInStandardToolStrip_SelectedIndexChanged);
            this.m_ZoomComboBoxInStandardToolStrip.KeyDown += new KeyEventHandler(this.ZoomComboBoxInStandardToolStrip_KeyDown);
            //
            // m_Separator15InStandardToolStrip
            //
            this.m_Separator15InStandardToolStrip.Margin = new Padding(4, 0, 3, 0);
            this.m_Separator15InStandardToolStrip.Name = "m_Separator15InStandardToolStrip";
            this.m_Separator15InStandardToolStrip.Size = new Size(6, 25);
            //
            // m_ToolStripButtonLinkToJTotalMusic
            //
            this.m_ToolStripButtonLinkToJTotalMusic.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.m_ToolStripButtonLinkToJTotalMusic.Image = ((Image)(resources.GetObject("m_ToolStripButtonLinkToJTotalMusic.Image")));
            this.m_ToolStripButtonLinkToJTotalMusic.ImageTransparentColor = Color.Magenta;
            this.m_ToolStripButtonLinkToJTotalMusic.Name = "m_ToolStripButtonLinkToJTotalMusic";
            this.m_ToolStripButtonLinkToJTotalMusic.Size = new Size(23, 22);
            this.m_ToolStripButtonLinkToJTotalMusic.Text = "J-Total Music";
            this.m_ToolStripButtonLinkToJTotalMusic.Visible = false;
            this.m_ToolStripButtonLinkToJTotalMusic.Click += new EventHandler(this.ToolStripButtonLinkToJTotalMusic_Click);
            //
            // m_ToolStripSplitButtonLinkToJTotalMusic
            //
            this.m_ToolStripSplitButtonLinkToJTotalMusic.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.m_ToolStripSplitButtonLinkToJTotalMusic.DropDownItems.AddRange(new ToolStripItem[] {
                this.m_ToolStripMenuItemTopPageInToolStripSplitButtonLinkToJTotalMusic,
                this.m_ToolStripMenuItemSearchArtistInToolStripSplitButtonLinkToJTotalMusic,
                this.m_NewToolStripMenuItemInToolStripSplitButtonLinkToJTotalMusic,
                this.m_RankingToolStripMenuItemInToolStripSplitButtonLinkToJTotalMusic});
            this.m_ToolStripSplitButtonLinkToJTotalMusic.Image = ((Image)(resources.GetObject("m_ToolStripSplitButtonLinkToJTotalMusic.Image")));
            this.m_ToolStripSplitButtonLinkToJTotalMusic.ImageTransparentColor = Color.Magenta;
            this.m_ToolStripSplitButtonLinkToJTotalMusic.Name = "m_ToolStripSplitButtonLinkToJTotalMusic";
            this.m_ToolStripSplitButtonLinkToJTotalMusic.Size = new Size(32, 22);
            this.m_ToolStripSplitButtonLinkToJTotalMusic.Text = "J-Total Music";
            this.m_ToolStripSplitButtonLinkToJTotalMusic.ToolTipText = "J-Total Music";
            this.m_ToolStripSplitButtonLinkToJTotalMusic.ButtonClick += new EventHandler(this.ToolStripSplitButtonLinkToJTotalMusic_ButtonClick);
            //
            // m_ToolStripMenuItemTopPageInToolStripSplitButtonLinkToJTotalMusic
            //
            this.m_ToolStripMenuItemTopPageInToolStripSplitButtonLinkToJTotalMusic.Name = "m_ToolStripMenuItemTopPageInToolStripSplitButtonLinkToJTotalMusic";
            this.m_ToolStripMenuItemTopPageInToolStripSplitButtonLinkToJTotalMusic.Size = new Size(181, 22);
            this.m_ToolStripMenuItemTopPageInToolStripSplitButtonLinkToJTotalMusic.Text = "トップページ(&T)";
            this.m_ToolStripMenuItemTopPageInToolStripSplitButtonLinkToJTotalMusic.Click += new EventHandler(this.ToolStripMenuItemTopPageInToolStripSplitButtonLinkToJTotalMusic_Click);
            //
            // m_ToolStripMenuItemSearchArtistInToolStripSplitButtonLinkToJTotalMusic
            //
            this.m_ToolStripMenuItemSearchArtistInToolStripSplitButtonLinkToJTotalMusic.Name = "m_ToolStripMenuItemSearchArtistInToolStripSplitButtonLinkToJTotalMusic";
            this.m_ToolStripMenuItemSearchArtistInToolStripSplitButtonLinkToJTotalMusic.Size = new Size(181, 22);
            this.m_ToolStripMenuItemSearchArtistInToolStripSplitButtonLinkToJTotalMusic.Text = "アーティスト別検索(&A)";
            this.m_ToolStripMenuItemSearchArtistInToolStripSplitButtonLinkToJTotalMusic.Click += new EventHandler(this.ToolStripMenuItemSearchArtistInToolStripSplitButtonLinkToJTotalMusic_Click);
            //
            // m_NewToolStripMenuItemInToolStripSplitButtonLinkToJTotalMusic
            //
            this.m_NewToolStripMenuItemInToolStripSplitButtonLinkToJTotalMusic.Name = "m_NewToolStripMenuItemInToolStripSplitButtonLinkToJTotalMusic";
            this.m_NewToolStripMenuItemInToolStripSplitButtonLinkToJTotalMusic.Size = new Size(181, 22);
            this.m_NewToolStripMenuItemInToolStripSplitButtonLinkToJTotalMusic.Text = "新着楽曲(&N)";
            this.m_NewToolStripMenuItemInToolStripSplitButtonLinkToJTotalMusic.Click += new EventHandler(this.NewToolStripMenuItemInToolStripSplitButtonLinkToJTotalMusic_Click);
            //
            // m_RankingToolStripMenuItemInToolStripSplitButtonLinkToJTotalMusic
            //
            this.m_RankingToolStripMenuItemInToolStripSplitButtonLinkToJTotalMusic.Name = "m_RankingToolStripMenuItemInToolStripSplitButtonLinkToJTotalMusic";
            this.m_RankingToolStripMenuItemInToolStripSplitButtonLinkToJTotalMusic.Size = new Size(181, 22);
            this.m_RankingToolStripMenuItemInToolStripSplitButtonLinkToJTotalMusic.Text = "人気楽曲ランキング(&R)";
            this.m_RankingToolStripMenuItemInToolStripSplitButtonLinkToJTotalMusic.Click += new EventHandler(this.RankingToolStripMenuItemInToolStripSplitButtonLinkToJTotalMusic_Click);
            //
            // m_ToolStripButtonLinkToGakkiMe
            //
            this.m_ToolStripButtonLinkToGakkiMe.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.m_ToolStripButtonLinkToGakkiMe.Image = ((Image)(resources.GetObject("m_ToolStripButtonLinkToGakkiMe.Image")));
            this.m_ToolStripButtonLinkToGakkiMe.ImageTransparentColor = Color.Magenta;
            this.m_ToolStripButtonLinkToGakkiMe.Name = "m_ToolStripButtonLinkToGakkiMe";
            this.m_ToolStripButtonLinkToGakkiMe.Size = new Size(23, 22);
            this.m_ToolStripButtonLinkToGakkiMe.Text = "楽器.me";
            this.m_ToolStripButtonLinkToGakkiMe.Visible = false;
            this.m_ToolStripButtonLinkToGakkiMe.Click += new EventHandler(this.ToolStripButtonLinkToGakkiMe_Click);
            //
            // m_ToolStripSplitButtonLinkToGakkiMe
            //
            this.m_ToolStripSplitButtonLinkToGakkiMe.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.m_ToolStripSplitButtonLinkToGakkiMe.DropDownItems.AddRange(new ToolStripItem[] {
                this.m_ToolStripMenuItemTopPageInToolStripSplitButtonLinkToGakkiMe,
                this.m_ToolStripMenuItemSearchSongInToolStripSplitButtonLinkToGakkiMe,
                this.m_ToolStripMenuItemSearchArtistInToolStripSplitButtonLinkToGakkiMe,
                this.m_NewToolStripMenuItemInToolStripSplitButtonLinkToGakkiMe,
                this.m_RankingToolStripMenuItemInToolStripSplitButtonLinkToGakkiMe,
                this.m_ToolStripMenuItemThemeSongInToolStripSplitButtonLinkToGakkiMe,
                this.m_ToolStripMenuItemTheSongWouldLikeToPlayInToolStripSplitButtonLinkToGakkiMe,
                this.m_ToolStripMenuItemFascinatingGenreInToolStripSplitButtonLinkToGakkiMe});
            this.m_ToolStripSplitButtonLinkToGakkiMe.Image = ((Image)(resources.GetObject("m_ToolStripSplitButtonLinkToGakkiMe.Image")));
            this.m_ToolStripSplitButtonLinkToGakkiMe.ImageTransparentColor = Color.Magenta;
            this.m_ToolStripSplitButtonLinkToGakkiMe.Name = "m_ToolStripSplitButtonLinkToGakkiMe";
            this.m_ToolStripSplitButtonLinkToGakkiMe.Size = new Size(32, 22);
            this.m_ToolStripSplitButtonLinkToGakkiMe.Text = "楽器.me";
            this.m_ToolStripSplitButtonLinkToGakkiMe.ButtonClick += new EventHandler(this.ToolStripSplitButtonLinkToGakkiMe_ButtonClick);
            //
            // m_ToolStripMenuItemTopPageInToolStripSplitButtonLinkToGakkiMe
            //
            this.m_ToolStripMenuItemTopPageInToolStripSplitButtonLinkToGakkiMe.Name = "m_ToolStripMenuItemTopPageInToolStripSplitButtonLinkToGakkiMe";
            this.m_ToolStripMenuItemTopPageInToolStripSplitButtonLinkToGakkiMe.Size = new Size(191, 22);
            this.m_ToolStripMenuItemTopPageInToolStripSplitButtonLinkToGakkiMe.Text = "トップページ(&T)";
            this.m_ToolStripMenuItemTopPageInToolStripSplitButtonLinkToGakkiMe.Click += new EventHandler(this.ToolStripMenuItemTopPageInToolStripSplitButtonLinkToGakkiMe_Click);
            //
            // m_ToolStripMenuItemSearchSongInToolStripSplitButtonLinkToGakkiMe
            //
            this.m_ToolStripMenuItemSearchSongInToolStripSplitButtonLinkToGakkiMe.Name = "m_ToolStripMenuItemSearchSongInToolStripSplitButtonLinkToGakkiMe";
            this.m_ToolStripMenuItemSearchSongInToolStripSplitButtonLinkToGakkiMe.Size = new Size(191, 22);
            this.m_ToolStripMenuItemSearchSongInToolStripSplitButtonLinkToGakkiMe.Text = "楽曲検索(&S)";
            this.m_ToolStripMenuItemSearchSongInToolStripSplitButtonLinkToGakkiMe.Click += new EventHandler(this.ToolStripMenuItemSearchSongInToolStripSplitButtonLinkToGakkiMe_Click);
            //
            // m_ToolStripMenuItemSearchArtistInToolStripSplitButtonLinkToGakkiMe
            //
            this.m_ToolStripMenuItemSearchArtistInToolStripSplitButtonLinkToGakkiMe.Name = "m_ToolStripMenuItemSearchArtistInToolStripSplitButtonLinkToGakkiMe";
            this.m_ToolStripMenuItemSearchArtistInToolStripSplitButtonLinkToGakkiMe.Size = new Size(191, 22);
            this.m_ToolStripMenuItemSearchArtistInToolStripSplitButtonLinkToGakkiMe.Text = "アーティスト検索(&A)";
            this.m_ToolStripMenuItemSearchArtistInToolStripSplitButtonLinkToGakkiMe.Click += new EventHandler(this.ToolStripMenuItemSearchArtistInToolStripSplitButtonLinkToGakkiMe_Click);
            //
            // m_NewToolStripMenuItemInToolStripSplitButtonLinkToGakkiMe
            //
            this.m_NewToolStripMenuItemInToolStripSplitButtonLinkToGakkiMe.Name = "m_NewToolStripMenuItemInToolStripSplitButtonLinkToGakkiMe";
            this.m_NewToolStripMenuItemInToolStripSplitButtonLinkToGakkiMe.Size = new Size(191, 22);
            this.m_NewToolStripMenuItemInToolStripSplitButtonLinkToGakkiMe.Text = "新着・更新情報(&N)";
            this.m_NewToolStripMenuItemInToolStripSplitButtonLinkToGakkiMe.Click += new EventHandler(this.NewToolStripMenuItemInToolStripSplitButtonLinkToGakkiMe_Click);
            //
            // m_RankingToolStripMenuItemInToolStripSplitButtonLinkToGakkiMe
            //
            this.m_RankingToolStripMenuItemInToolStripSplitButtonLinkToGakkiMe.Name = "m_RankingToolStripMenuItemInToolStripSplitButtonLinkToGakkiMe";
            this.m_RankingToolStripMenuItemInToolStripSplitButtonLinkToGakkiMe.Size = new Size(191, 22);
            this.m_RankingToolStripMenuItemInToolStripSplitButtonLinkToGakkiMe.Text = "ランキング(&R)";
            this.m_RankingToolStripMenuItemInToolStripSplitButtonLinkToGakkiMe.Click += new EventHandler(this.RankingToolStripMenuItemInToolStripSplitButtonLinkToGakkiMe_Click);
            //
            // m_ToolStripMenuItemThemeSongInToolStripSplitButtonLinkToGakkiMe
            //
            this.m_ToolStripMenuItemThemeSongInToolStripSplitButtonLinkToGakkiMe.Name = "m_ToolStripMenuItemThemeSongInToolStripSplitButtonLinkToGakkiMe";
            this.m_ToolStripMenuItemThemeSongInToolStripSplitButtonLinkToGakkiMe.Size = new Size(191, 22);
            this.m_ToolStripMenuItemThemeSongInToolStripSplitButtonLinkToGakkiMe.Text = "主題歌・タイアップ曲(&M)";
            this.m_ToolStripMenuItemThemeSongInToolStripSplitButtonLinkToGakkiMe.Click += new EventHandler(this.ToolStripMenuItemThemeSongInToolStripSplitButtonLinkToGakkiMe_Click);
            //
            // m_ToolStripMenuItemTheSongWouldLikeToPlayInToolStripSplitButtonLinkToGakkiMe
            //
            this.m_ToolStripMenuItemTheSongWouldLikeToPlayInToolStripSplitButtonLinkToGakkiMe.Name = "m_ToolStripMenuItemTheSongWouldLikeToPlayInToolStripSplitButtonLinkToGakkiMe";
            this.m_ToolStripMenuItemTheSongWouldLikeToPlayInToolStripSplitButtonLinkToGakkiMe.Size = new Size(191, 22);
            this.m_ToolStripMenuItemTheSongWouldLikeToPlayInToolStripSplitButtonLinkToGakkiMe.Text = "今弾きたい曲(&P)";
            this.m_ToolStripMenuItemTheSongWouldLikeToPlayInToolStripSplitButtonLinkToGakkiMe.Click += new EventHandler(this.ToolStripMenuItemTheSongWouldLikeToPlayInToolStripSplitButtonLinkToGakkiMe_Click);
            //
            // m_ToolStripMenuItemFascinatingGenreInToolStripSplitButtonLinkToGakkiMe
            //
            this.m_ToolStripMenuItemFascinatingGenreInToolStripSplitButtonLinkToGakkiMe.Name = "m_ToolStripMenuItemFascinatingGenreInToolStripSplitButtonLinkToGakkiMe";
            this.m_ToolStripMenuItemFascinatingGenreInToolStripSplitButtonLinkToGakkiMe.Size = new Size(191, 22);
            this.m_ToolStripMenuItemFascinatingGenreInToolStripSplitButtonLinkToGakkiMe.Text = "おもしろジャンル(&F)";
            this.m_ToolStripMenuItemFascinatingGenreInToolStripSplitButtonLinkToGakkiMe.Click += new EventHandler(this.ToolStripMenuItemFascinatingGenreInToolStripSplitButtonLinkToGakkiMe_Click);
            //
            // m_MainMenuStrip
            //
            this.m_MainMenuStrip.Items.AddRange(new ToolStripItem[] {
                this.m_FileMenuItemInMainMenuStrip,
                this.m_EditMenuItemInMainMenuStrip,
                this.m_ViewMenuItemInMainMenuStrip,
                this.m_MidiMenuItemInMainMenuStrip,
                this.m_TransposeMenuItemInMainMenuStrip,
                this.m_FormatMenuItemInMainMenuStrip,
                this.m_ToolMenuItemInMainMenuStrip,
                this.m_WindowsMenuItemInMainMenuStrip,
                this.m_LinkMenuItemInMainMenuStrip,
                this.m_HelpMenuItemInMainMenuStrip});
            this.m_MainMenuStrip.Location = new Point(0, 0);
            this.m_MainMenuStrip.Name = "m_MainMenuStrip";
            this.m_MainMenuStrip.Size = new Size(1847, 24);
            this.m_MainMenuStrip.TabIndex = 0;
            this.m_MainMenuStrip.Text = "MainMenuStrip";
            //
            // m_FileMenuItemInMainMenuStrip
            //
            this.m_FileMenuItemInMainMenuStrip.DropDownItems.AddRange(new ToolStripItem[] {
                this.m_MenuCreateNewFileItemInMainMenuStrip,
                this.m_OpenMenuItemInMainMenuStrip,
                this.m_FileMenuSeparator1InMainMenuStrip,
                this.m_SaveMenuItemInMainMenuStrip,
                this.m_SaveAsMenuItemInMainMenuStrip,
                this.m_MenuItemSaveAllInMainMenuStrip,
                this.m_FileMenuSeparator2InMainMenuStrip,
                this.m_MenuItemPageSettingInMainMenuStrip,
                this.m_MenuItemShowPrintPreviewInMainMenuStrip,
                this.m_MenuItemShowPrintPreviewSelectedRangeInMainMenuStrip,
                this.m_PrintMenuItemInMainMenuStrip,
                this.m_FileMenuSeparator3InMainMenuStrip,
                this.m_MenuItemFilesHistoryInMainMenuStrip,
                this.m_FileMenuSeparator4InMainMenuStrip,
                this.m_ExitMenuItemInMainMenuStrip});
            this.m_FileMenuItemInMainMenuStrip.Name = "m_FileMenuItemInMainMenuStrip";
            this.m_FileMenuItemInMainMenuStrip.Size = new Size(66, 20);
            this.m_FileMenuItemInMainMenuStrip.Text = "ファイル(&F)";
            //
            // m_MenuCreateNewFileItemInMainMenuStrip
            //
            this.m_MenuCreateNewFileItemInMainMenuStrip.Image = ((Image)(resources.GetObject("m_MenuCreateNewFileItemInMainMenuStrip.Image")));
            this.m_MenuCreateNewFileItemInMainMenuStrip.ImageTransparentColor = Color.Teal;
            this.m_MenuCreateNewFileItemInMainMenuStrip.Name = "m_MenuCreateNewFileItemInMainMenuStrip";
            this.m_MenuCreateNewFileItemInMainMenuStrip.ShortcutKeys = Keys.Control | Keys.N;
            this.m_MenuCreateNewFileItemInMainMenuStrip.Size = new Size(220, 22);
            this.m_MenuCreateNewFileItemInMainMenuStrip.Text = "新規作成(&N)";
            this.m_MenuCreateNewFileItemInMainMenuStrip.Click += new EventHandler(this.MenuCreateNewFileItemInMainMenuStrip_Click);
            //
            // m_OpenMenuItemInMainMenuStrip
            //
            this.m_OpenMenuItemInMainMenuStrip.Image = ((Image)(resources.GetObject("m_OpenMenuItemInMainMenuStrip.Image")));
            this.m_OpenMenuItemInMainMenuStrip.ImageTransparentColor = Color.Teal;
            this.m_OpenMenuItemInMainMenuStrip.Name = "m_OpenMenuItemInMainMenuStrip";
            this.m_OpenMenuItemInMainMenuStrip.ShortcutKeys = Keys.Control | Keys.O;
            this.m_OpenMenuItemInMainMenuStrip.Size = new Size(220, 22);
            this.m_OpenMenuItemInMainMenuStrip.Text = "開く(&O)";
            this.m_OpenMenuItemInMainMenuStrip.Click += new EventHandler(this.OpenMenuItemInMainMenuStrip_Click);
            //
            // m_FileMenuSeparator1InMainMenuStrip
            //
            this.m_FileMenuSeparator1InMainMenuStrip.Name = "m_FileMenuSeparator1InMainMenuStrip";
            this.m_FileMenuSeparator1InMainMenuStrip.Size = new Size(217, 6);
            //
            // m_SaveMenuItemInMainMenuStrip
            //
            this.m_SaveMenuItemInMainMenuStrip.Image = ((Image)(resources.GetObject("m_SaveMenuItemInMainMenuStrip.Image")));
            this.m_SaveMenuItemInMainMenuStrip.ImageTransparentColor = Color.Teal;
            this.m_SaveMenuItemInMainMenuStrip.Name = "m_SaveMenuItemInMainMenuStrip";
            this.m_SaveMenuItemInMainMenuStrip.ShortcutKeys = Keys.Control | Keys.S;
            this.m_SaveMenuItemInMainMenuStrip.Size = new Size(220, 22);
            this.m_SaveMenuItemInMainMenuStrip.Text = "上書き保存(&S)";
            this.m_SaveMenuItemInMainMenuStrip.Click += new EventHandler(this.SaveMenuItemInMainMenuStrip_Click);
            //
            // m_SaveAsMenuItemInMainMenuStrip
            //
            this.m_SaveAsMenuItemInMainMenuStrip.Name = "m_SaveAsMenuItemInMainMenuStrip";
            this.m_SaveAsMenuItemInMainMenuStrip.Size = new Size(220, 22);
            this.m_SaveAsMenuItemInMainMenuStrip.Text = "名前を付けて保存(&A)";
            this.m_SaveAsMenuItemInMainMenuStrip.Click += new EventHandler(this.SaveAsMenuItemInMainMenuStrip_Click);
            //
            // m_MenuItemSaveAllInMainMenuStrip
            //
            this.m_MenuItemSaveAllInMainMenuStrip.Image = ((Image)(resources.GetObject("m_MenuItemSaveAllInMainMenuStrip.Image")));
            this.m_MenuItemSaveAllInMainMenuStrip.ImageTransparentColor = Color.Teal;
            this.m_MenuItemSaveAllInMainMenuStrip.Name = "m_MenuItemSaveAllInMainMenuStrip";
            this.m_MenuItemSaveAllInMainMenuStrip.ShortcutKeys = Keys.Control | Keys.Shift | Keys.S;
            this.m_MenuItemSaveAllInMainMenuStrip.Size = new Size(220, 22);
            this.m_MenuItemSaveAllInMainMenuStrip.Text = "すべてを保存(&L)";
            this.m_MenuItemSaveAllInMainMenuStrip.Click += new EventHandler(this.MenuItemSaveAllInMainMenuStrip_Click);
            //
            // m_FileMenuSeparator2InMainMenuStrip
            //
            this.m_FileMenuSeparator2InMainMenuStrip.Name = "m_FileMenuSeparator2InMainMenuStrip";
            this.m_FileMenuSeparator2InMainMenuStrip.Size = new Size(217, 6);
            //
            // m_MenuItemPageSettingInMainMenuStrip
            //
            this.m_MenuItemPageSettingInMainMenuStrip.Image = ((Image)(resources.GetObject("m_MenuItemPageSettingInMainMenuStrip.Image")));
            this.m_MenuItemPageSettingInMainMenuStrip.ImageTransparentColor = Color.Teal;
            this.m_MenuItemPageSettingInMainMenuStrip.Name = "m_MenuItemPageSettingInMainMenuStrip";
            this.m_MenuItemPageSettingInMainMenuStrip.Size = new Size(220, 22);
            this.m_MenuItemPageSettingInMainMenuStrip.Text = "ページ設定(&U)";
            this.m_MenuItemPageSettingInMainMenuStrip.Click += new EventHandler(this.MenuItemPageSettingInMainMenuStrip_Click);
            //
            // m_MenuItemShowPrintPreviewInMainMenuStrip
            //
            this.m_MenuItemShowPrintPreviewInMainMenuStrip.Image = ((Image)(resources.GetObject("m_MenuItemShowPrintPreviewInMainMenuStrip.Image")));
            this.m_MenuItemShowPrintPreviewInMainMenuStrip.ImageTransparentColor = Color.Teal;
            this.m_MenuItemShowPrintPreviewInMainMenuStrip.Name = "m_MenuItemShowPrintPreviewInMainMenuStrip";
            this.m_MenuItemShowPrintPreviewInMainMenuStrip.Size = new Size(220, 22);
            this.m_MenuItemShowPrintPreviewInMainMenuStrip.Text = "印刷プレビュー(&V)";
            this.m_MenuItemShowPrintPreviewInMainMenuStrip.Click += new EventHandler(this.MenuItemShowPrintPreviewInMainMenuStrip_Click);
            //
            // m_MenuItemShowPrintPreviewSelectedRangeInMainMenuStrip
            //
            this.m_MenuItemShowPrintPreviewSelectedRangeInMainMenuStrip.Name = "m_MenuItemShowPrintPreviewSelectedRangeInMainMenuStrip";
            this.m_MenuItemShowPrintPreviewSelectedRangeInMainMenuStrip.Size = new Size(220, 22);
            this.m_MenuItemShowPrintPreviewSelectedRangeInMainMenuStrip.Text = "選択範囲を印刷プレビュー(&L)";
            this.m_MenuItemShowPrintPreviewSelectedRangeInMainMenuStrip.Click += new EventHandler(this.MenuItemShowPrintPreviewSelectedRangeInMainMenuStrip_Click);
            //
            // m_PrintMenuItemInMainMenuStrip
            //
            this.m_PrintMenuItemInMainMenuStrip.Image = ((Image)(resources.GetObject("m_PrintMenuItemInMainMenuStrip.Image")));
            this.m_PrintMenuItemInMainMenuStrip.ImageTransparentColor = Color.Teal;
            this.m_PrintMenuItemInMainMenuStrip.Name = "m_PrintMenuItemInMainMenuStrip";
            this.m_PrintMenuItemInMainMenuStrip.ShortcutKeys = Keys.Control | Keys.P;
            this.m_PrintMenuItemInMainMenuStrip.Size = new Size(220, 22);
            this.m_PrintMenuItemInMainMenuStrip.Text = "印刷(&P)";
            this.m_PrintMenuItemInMainMenuStrip.Click += new EventHandler(this.PrintMenuItemInMainMenuStrip_Click);
            //
            // m_FileMenuSeparator3InMainMenuStrip
            //
            this.m_FileMenuSeparator3InMainMenuStrip.Name = "m_FileMenuSeparator3InMainMenuStrip";
            this.m_FileMenuSeparator3InMainMenuStrip.Size = new Size(217, 6);
            //
            // m_MenuItemFilesHistoryInMainMenuStrip
            //
            this.m_MenuItemFilesHistoryInMainMenuStrip.Name = "m_MenuItemFilesHistoryInMainMenuStrip";
            this.m_MenuItemFilesHistoryInMainMenuStrip.Size = new Size(220, 22);
            this.m_MenuItemFilesHistoryInMainMenuStrip.Text = "最近使ったファイル(&F)";
            //
            // m_FileMenuSeparator4InMainMenuStrip
            //
            this.m_FileMenuSeparator4InMainMenuStrip.Name = "m_FileMenuSeparator4InMainMenuStrip";
            this.m_FileMenuSeparator4InMainMenuStrip.Size = new Size(217, 6);
            //
            // m_ExitMenuItemInMainMenuStrip
            //
            this.m_ExitMenuItemInMainMenuStrip.Name = "m_ExitMenuItemInMainMenuStrip";
            this.m_ExitMenuItemInMainMenuStrip.Size = new Size(220, 22);
            this.m_ExitMenuItemInMainMenuStrip.Text = "終了(&X)";
            this.m_ExitMenuItemInMainMenuStrip.Click += new EventHandler(this.ExitMenuItemInMainMenuStrip_Click);
            //
            // m_EditMenuItemInMainMenuStrip
            //
            this.m_EditMenuItemInMainMenuStrip.DropDownItems.AddRange(new ToolStripItem[] {
                this.m_UndoMenuItemInMainMenuStrip,
                this.m_RedoMenuItemInMainMenuStrip,
                this.m_EditMenuSeparator1InMainMenuStrip,
                this.m_CutMenuItemInMainMenuStrip,
                this.m_CopyMenuItemInMainMenuStrip,
                this.m_PasteMenuItemInMainMenuStrip,
                this.m_MenuItemPasteTextInMainMenuStrip,
                this.m_EditMenuSeparator2InMainMenuStrip,
                this.m_MenuItemSelectAllInMainMenuStrip,
                this.m_EditMenuSeparator3InMainMenuStrip,
                this.m_JumpMenuItemInMainMenuStrip,
                this.m_FindMenuItemInMainMenuStrip,
                this.m_ReplaceMenuItemInMainMenuStrip,
                this.m_EditMenuSeparator4InMainMenuStrip,
                this.m_MenuItemRuledVerticalLineInMainMenuStrip,
                this.m_MenuItemRuledLeftEndLineInMainMenuStrip,
                this.m_MenuItemRuledHorizontalLineInMainMenuStrip,
                this.m_MenuItemRuledCrossLineInMainMenuStrip,
                this.m_MenuItemRuledRightEndLineInMainMenuStrip,
                this.m_MenuItemRuledLine1BeatInMainMenuStrip,
                this.m_MenuItemRuledLine2BeatsInMainMenuStrip,
                this.m_MenuItemRuledLine3BeatsInMainMenuStrip,
                this.m_MenuItemRuledLine4BeatsInMainMenuStrip,
                this.m_EditMenuSeparator5InMainMenuStrip,
                this.m_MenuItemInsertKeyBoardImageInMainMenuStrip,
                this.m_MenuItemInsertKeyBoardImagesOfAllChordsInMainMenuStrip,
                this.m_MenuItemDeleteKeyBoardImagesInSelectedTextInMainMenuStrip,
                this.m_MenuItemDeleteAllKeyBoardImagesInMainMenuStrip});
            this.m_EditMenuItemInMainMenuStrip.Name = "m_EditMenuItemInMainMenuStrip";
            this.m_EditMenuItemInMainMenuStrip.Size = new Size(57, 20);
            this.m_EditMenuItemInMainMenuStrip.Text = "編集(&E)";
            //
            // m_UndoMenuItemInMainMenuStrip
            //
            this.m_UndoMenuItemInMainMenuStrip.Image = ((Image)(resources.GetObject("m_UndoMenuItemInMainMenuStrip.Image")));
            this.m_UndoMenuItemInMainMenuStrip.ImageTransparentColor = Color.Teal;
            this.m_UndoMenuItemInMainMenuStrip.Name = "m_UndoMenuItemInMainMenuStrip";
            this.m_UndoMenuItemInMainMenuStrip.ShortcutKeyDisplayString = "";
            this.m_UndoMenuItemInMainMenuStrip.ShortcutKeys = Keys.Control | Keys.Z;
            this.m_UndoMenuItemInMainMenuStrip.Size = new Size(327, 22);
            this.m_UndoMenuItemInMainMenuStrip.Text = "元に戻す(&U)";
            this.m_UndoMenuItemInMainMenuStrip.Click += new EventHandler(this.UndoMenuItemInMainMenuStrip_Click);
            //
            // m_RedoMenuItemInMainMenuStrip
            //
            this.m_RedoMenuItemInMainMenuStrip.Image = ((Image)(resources.GetObject("m_RedoMenuItemInMainMenuStrip.Image")));
            this.m_RedoMenuItemInMainMenuStrip.ImageTransparentColor = Color.Teal;
            this.m_RedoMenuItemInMainMenuStrip.Name = "m_RedoMenuItemInMainMenuStrip";
            this.m_RedoMenuItemInMainMenuStrip.ShortcutKeyDisplayString = "";
            this.m_RedoMenuItemInMainMenuStrip.ShortcutKeys = Keys.Control | Keys.Y;
            this.m_RedoMenuItemInMainMenuStrip.Size = new Size(327, 22);
            this.m_RedoMenuItemInMainMenuStrip.Text = "やり直し(&R)";
            this.m_RedoMenuItemInMainMenuStrip.Click += new EventHandler(this.RedoMenuItemInMainMenuStrip_Click);
            //
            // m_EditMenuSeparator1InMainMenuStrip
            //
            this.m_EditMenuSeparator1InMainMenuStrip.Name = "m_EditMenuSeparator1InMainMenuStrip";
            this.m_EditMenuSeparator1InMainMenuStrip.Size = new Size(324, 6);
            //
            // m_CutMenuItemInMainMenuStrip
            //
            this.m_CutMenuItemInMainMenuStrip.Image = ((Image)(resources.GetObject("m_CutMenuItemInMainMenuStrip.Image")));
            this.m_CutMenuItemInMainMenuStrip.ImageTransparentColor = Color.Teal;
            this.m_CutMenuItemInMainMenuStrip.Name = "m_CutMenuItemInMainMenuStrip";
            this.m_CutMenuItemInMainMenuStrip.ShortcutKeyDisplayString = "";
            this.m_CutMenuItemInMainMenuStrip.ShortcutKeys = Keys.Control | Keys.X;
            this.m_CutMenuItemInMainMenuStrip.Size = new Size(327, 22);
            this.m_CutMenuItemInMainMenuStrip.Text = "切り取り(&T)";
            this.m_CutMenuItemInMainMenuStrip.Click += new EventHandler(this.CutMenuItemInMainMenuStrip_Click);
            //
            // m_CopyMenuItemInMainMenuStrip
            //
            this.m_CopyMenuItemInMainMenuStrip.Image = ((Image)(resources.GetObject("m_CopyMenuItemInMainMenuStrip.Image")));
            this.m_CopyMenuItemInMainMenuStrip.ImageTransparentColor = Color.Teal;
            this.m_CopyMenuItemInMainMenuStrip.Name = "m_CopyMenuItemInMainMenuStrip";
            this.m_CopyMenuItemInMainMenuStrip.ShortcutKeyDisplayString = "";
            this.m_CopyMenuItemInMainMenuStrip.ShortcutKeys = Keys.Control | Keys.C;
            this.m_CopyMenuItemInMainMenuStrip.Size = new Size(327, 22);
            this.m_CopyMenuItemInMainMenuStrip.Text = "コピー(&C)";
            this.m_CopyMenuItemInMainMenuStrip.Click += new EventHandler(this.CopyMenuItemInMainMenuStrip_Click);
            //
            // m_PasteMenuItemInMainMenuStrip
            //
            this.m_PasteMenuItemInMainMenuStrip.Image = ((Image)(resources.GetObject("m_PasteMenuItemInMainMenuStrip.Image")));
            this.m_PasteMenuItemInMainMenuStrip.ImageTransparentColor = Color.Teal;
            this.m_PasteMenuItemInMainMenuStrip.Name = "m_PasteMenuItemInMainMenuStrip";
            this.m_PasteMenuItemInMainMenuStrip.ShortcutKeyDisplayString = "";
            this.m_PasteMenuItemInMainMenuStrip.ShortcutKeys = Keys.Control | Keys.V;
            this.m_PasteMenuItemInMainMenuStrip.Size = new Size(327, 22);
            this.m_PasteMenuItemInMainMenuStrip.Text = "貼り付け(&P)";
            this.m_PasteMenuItemInMainMenuStrip.Click += new EventHandler(this.PasteMenuItemInMainMenuStrip_Click);
            //
            // m_MenuItemPasteTextInMainMenuStrip
            //
            this.m_MenuItemPasteTextInMainMenuStrip.Name = "m_MenuItemPasteTextInMainMenuStrip";
            this.m_MenuItemPasteTextInMainMenuStrip.ShortcutKeyDisplayString = "";
            this.m_MenuItemPasteTextInMainMenuStrip.ShortcutKeys = Keys.Control | Keys.Shift | Keys.V;
            this.m_MenuItemPasteTextInMainMenuStrip.Size = new Size(327, 22);
            this.m_MenuItemPasteTextInMainMenuStrip.Text = "テキストのみ貼り付け(&X)";
            this.m_MenuItemPasteTextInMainMenuStrip.Click += new EventHandler(this.MenuItemPasteTextInMainMenuStrip_Click);
            //
            // m_EditMenuSeparator2InMainMenuStrip
            //
            this.m_EditMenuSeparator2InMainMenuStrip.Name = "m_EditMenuSeparator2InMainMenuStrip";
            this.m_EditMenuSeparator2InMainMenuStrip.Size = new Size(324, 6);
            //
            // m_MenuItemSelectAllInMainMenuStrip
            //
            this.m_MenuItemSelectAllInMainMenuStrip.Name = "m_MenuItemSelectAllInMainMenuStrip";
            this.m_MenuItemSelectAllInMainMenuStrip.ShortcutKeyDisplayString = "";
            this.m_MenuItemSelectAllInMainMenuStrip.ShortcutKeys = Keys.Control | Keys.A;
            this.m_MenuItemSelectAllInMainMenuStrip.Size = new Size(327, 22);
            this.m_MenuItemSelectAllInMainMenuStrip.Text = "すべてを選択(&A)";
            this.m_MenuItemSelectAllInMainMenuStrip.Click += new EventHandler(this.MenuItemSelectAllInMainMenuStrip_Click);
            //
            // m_EditMenuSeparator3InMainMenuStrip
            //
            this.m_EditMenuSeparator3InMainMenuStrip.Name = "m_EditMenuSeparator3InMainMenuStrip";
            this.m_EditMenuSeparator3InMainMenuStrip.Size = new Size(324, 6);
            //
            // m_JumpMenuItemInMainMenuStrip
            //
            this.m_JumpMenuItemInMainMenuStrip.Name = "m_JumpMenuItemInMainMenuStrip";
            this.m_JumpMenuItemInMainMenuStrip.ShortcutKeyDisplayString = "";
            this.m_JumpMenuItemInMainMenuStrip.ShortcutKeys = Keys.Control | Keys.G;
            this.m_JumpMenuItemInMainMenuStrip.Size = new Size(327, 22);
            this.m_JumpMenuItemInMainMenuStrip.Text = "ジャンプ(&J)";
            this.m_JumpMenuItemInMainMenuStrip.Click += new EventHandler(this.JumpMenuItemInMainMenuStrip_Click);
            //
            // m_FindMenuItemInMainMenuStrip
            //
            this.m_FindMenuItemInMainMenuStrip.Image = ((Image)(resources.GetObject("m_FindMenuItemInMainMenuStrip.Image")));
            this.m_FindMenuItemInMainMenuStrip.ImageTransparentColor = Color.Teal;
            this.m_FindMenuItemInMainMenuStrip.Name = "m_FindMenuItemInMainMenuStrip";
            this.m_FindMenuItemInMainMenuStrip.ShortcutKeyDisplayString = "";
            this.m_FindMenuItemInMainMenuStrip.ShortcutKeys = Keys.Control | Keys.F;
            this.m_FindMenuItemInMainMenuStrip.Size = new Size(327, 22);
            this.m_FindMenuItemInMainMenuStrip.Text = "検索(&F)";
            this.m_FindMenuItemInMainMenuStrip.Click += new EventHandler(this.FindMenuItemInMainMenuStrip_Click);
            //
            // m_ReplaceMenuItemInMainMenuStrip
            //
            this.m_ReplaceMenuItemInMainMenuStrip.Name = "m_ReplaceMenuItemInMainMenuStrip";
            this.m_ReplaceMenuItemInMainMenuStrip.ShortcutKeyDisplayString = "";
            this.m_ReplaceMenuItemInMainMenuStrip.ShortcutKeys = Keys.Control | Keys.R;
            this.m_ReplaceMenuItemInMainMenuStrip.Size = new Size(327, 22);
            this.m_ReplaceMenuItemInMainMenuStrip.Text = "置換(&H)";
            this.m_ReplaceMenuItemInMainMenuStrip.Click += new EventHandler(this.ReplaceMenuItemInMainMenuStrip_Click);
            //
            // m_EditMenuSeparator4InMainMenuStrip
            //
            this.m_EditMenuSeparator4InMainMenuStrip.Name = "m_EditMenuSeparator4InMainMenuStrip";
            this.m_EditMenuSeparator4InMainMenuStrip.Size = new Size(324, 6);
            //
            // m_MenuItemRuledVerticalLineInMainMenuStrip
            //
            this.m_MenuItemRuledVerticalLineInMainMenuStrip.Name = "m_MenuItemRuledVerticalLineInMainMenuStrip";
            this.m_MenuItemRuledVerticalLineInMainMenuStrip.Size = new Size(327, 22);
            this.m_MenuItemRuledVerticalLineInMainMenuStrip.Text = "罫線 │";
            this.m_MenuItemRuledVerticalLineInMainMenuStrip.Visible = false;
            this.m_MenuItemRuledVerticalLineInMainMenuStrip.Click += new EventHandler(this.MenuItemRuledVerticalLineInMainMenuStrip_Click);
            //
            // m_MenuItemRuledLeftEndLineInMainMenuStrip
            //
            this.m_MenuItemRuledLeftEndLineInMainMenuStrip.Name = "m_MenuItemRuledLeftEndLineInMainMenuStrip";
            this.m_MenuItemRuledLeftEndLineInMainMenuStrip.Size = new Size(327, 22);
            this.m_MenuItemRuledLeftEndLineInMainMenuStrip.Text = "罫線 ├";
            this.m_MenuItemRuledLeftEndLineInMainMenuStrip.Visible = false;
            this.m_MenuItemRuledLeftEndLineInMainMenuStrip.Click += new EventHandler(this.MenuItemRuledLeftEndLineInMainMenuStrip_Click);
            //
            // m_MenuItemRuledHorizontalLineInMainMenuStrip
            //
            this.m_MenuItemRuledHorizontalLineInMainMenuStrip.Name = "m_MenuItemRuledHorizontalLineInMainMenuStrip";
            this.m_MenuItemRuledHorizontalLineInMainMenuStrip.Size = new Size(327, 22);
            this.m_MenuItemRuledHorizontalLineInMainMenuStrip.Text = "罫線 ─";
            this.m_MenuItemRuledHorizontalLineInMainMenuStrip.Visible = false;
            this.m_MenuItemRuledHorizontalLineInMainMenuStrip.Click += new EventHandler(this.MenuItemRuledHorizontalLineInMainMenuStrip_Click);
            //
            // m_MenuItemRuledCrossLineInMainMenuStrip
            //
            this.m_MenuItemRuledCrossLineInMainMenuStrip.Name = "m_MenuItemRuledCrossLineInMainMenuStrip";
            this.m_MenuItemRuledCrossLineInMainMenuStrip.Size = new Size(327, 22);
            this.m_MenuItemRuledCrossLineInMainMenuStrip.Text = "罫線 ┼";
            this.m_MenuItemRuledCrossLineInMainMenuStrip.Visible = false;
            this.m_MenuItemRuledCrossLineInMainMenuStrip.Click += new EventHandler(this.MenuItemRuledCrossLineInMainMenuStrip_Click);
            //
            // m_MenuItemRuledRightEndLineInMainMenuStrip
            //
            this.m_MenuItemRuledRightEndLineInMainMenuStrip.Name = "m_MenuItemRuledRightEndLineInMainMenuStrip";
            this.m_MenuItemRuledRightEndLineInMainMenuStrip.Size = new Size(327, 22);
            this.m_MenuItemRuledRightEndLineInMainMenuStrip.Text = "罫線 ┤";
            this.m_MenuItemRuledRightEndLineInMainMenuStrip.Visible = false;
            this.m_MenuItemRuledRightEndLineInMainMenuStrip.Click += new EventHandler(this.MenuItemRuledRightEndLineInMainMenuStrip_Click);
            //
            // m_MenuItemRuledLine1BeatInMainMenuStrip
            //
            this.m_MenuItemRuledLine1BeatInMainMenuStrip.Name = "m_MenuItemRuledLine1BeatInMainMenuStrip";
            this.m_MenuItemRuledLine1BeatInMainMenuStrip.Size = new Size(327, 22);
            this.m_MenuItemRuledLine1BeatInMainMenuStrip.Text = "罫線 ( 一拍 )";
            this.m_MenuItemRuledLine1BeatInMainMenuStrip.Visible = false;
            this.m_MenuItemRuledLine1BeatInMainMenuStrip.Click += new EventHandler(this.MenuItemRuledLine1BeatInMainMenuStrip_Click);
            //
            // m_MenuItemRuledLine2BeatsInMainMenuStrip
            //
            this.m_MenuItemRuledLine2BeatsInMainMenuStrip.Name = "m_MenuItemRuledLine2BeatsInMainMenuStrip";
            this.m_MenuItemRuledLine2BeatsInMainMenuStrip.Size = new Size(327, 22);
            this.m_MenuItemRuledLine2BeatsInMainMenuStrip.Text = "罫線 ( 二拍 )";
            this.m_MenuItemRuledLine2BeatsInMainMenuStrip.Visible = false;
            this.m_MenuItemRuledLine2BeatsInMainMenuStrip.Click += new EventHandler(this.MenuItemRuledLine2BeatsInMainMenuStrip_Click);
            //
            // m_MenuItemRuledLine3BeatsInMainMenuStrip
            //
            this.m_MenuItemRuledLine3BeatsInMainMenuStrip.Name = "m_MenuItemRuledLine3BeatsInMainMenuStrip";
            this.m_MenuItemRuledLine3BeatsInMainMenuStrip.Size = new Size(327, 22);
            this.m_MenuItemRuledLine3BeatsInMainMenuStrip.Text = "罫線 ( 三拍 )";
            this.m_MenuItemRuledLine3BeatsInMainMenuStrip.Visible = false;
            this.m_MenuItemRuledLine3BeatsInMainMenuStrip.Click += new EventHandler(this.MenuItemRuledLine3BeatsInMainMenuStrip_Click);
            //
            // m_MenuItemRuledLine4BeatsInMainMenuStrip
            //
            this.m_MenuItemRuledLine4BeatsInMainMenuStrip.Name = "m_MenuItemRuledLine4BeatsInMainMenuStrip";
            this.m_MenuItemRuledLine4BeatsInMainMenuStrip.Size = new Size(327, 22);
            this.m_MenuItemRuledLine4BeatsInMainMenuStrip.Text = "罫線 ( 四拍 )";
            this.m_MenuItemRuledLine4BeatsInMainMenuStrip.Visible = false;
            this.m_MenuItemRuledLine4BeatsInMainMenuStrip.Click += new EventHandler(this.MenuItemRuledLine4BeatsInMainMenuStrip_Click);
            //
            // m_EditMenuSeparator5InMainMenuStrip
            //
            this.m_EditMenuSeparator5InMainMenuStrip.Name = "m_EditMenuSeparator5InMainMenuStrip";
            this.m_EditMenuSeparator5InMainMenuStrip.Size = new Size(324, 6);
            this.m_EditMenuSeparator5InMainMenuStrip.Visible = false;
            //
            // m_MenuItemInsertKeyBoardImageInMainMenuStrip
            //
            this.m_MenuItemInsertKeyBoardImageInMainMenuStrip.Image = ((Image)(resources.GetObject("m_MenuItemInsertKeyBoardImageInMainMenuStrip.Image")));
            this.m_MenuItemInsertKeyBoardImageInMainMenuStrip.ImageTransparentColor = Color.Teal;
            this.m_MenuItemInsertKeyBoardImageInMainMenuStrip.Name = "m_MenuItemInsertKeyBoardImageInMainMenuStrip";
            this.m_MenuItemInsertKeyBoardImageInMainMenuStrip.ShortcutKeys = Keys.Control | Keys.W;
            this.m_MenuItemInsertKeyBoardImageInMainMenuStrip.Size = new Size(327, 22);
            this.m_MenuItemInsertKeyBoardImageInMainMenuStrip.Text = "鍵盤イメージを挿入(&K)";
            this.m_MenuItemInsertKeyBoardImageInMainMenuStrip.Click += new EventHandler(this.MenuItemInsertKeyBoardImageInMainMenuStrip_Click);
            //
            // m_MenuItemInsertKeyBoardImagesOfAllChordsInMainMenuStrip
            //
            this.m_MenuItemInsertKeyBoardImagesOfAllChordsInMainMenuStrip.Name = "m_MenuItemInsertKeyBoardImagesOfAllChordsInMainMenuStrip";
            this.m_MenuItemInsertKeyBoardImagesOfAllChordsInMainMenuStrip.ShortcutKeys = Keys.Control | Keys.Shift | Keys.W;
            this.m_MenuItemInsertKeyBoardImagesOfAllChordsInMainMenuStrip.Size = new Size(327, 22);
            this.m_MenuItemInsertKeyBoardImagesOfAllChordsInMainMenuStrip.Text = "すべてのコードの鍵盤イメージを挿入(&L)";
            this.m_MenuItemInsertKeyBoardImagesOfAllChordsInMainMenuStrip.Click += new EventHandler(this.MenuItemInsertKeyBoardImagesOfAllChordsInMainMenuStrip_Click);
            //
            // m_MenuItemDeleteKeyBoardImagesInSelectedTextInMainMenuStrip
            //
            this.m_MenuItemDeleteKeyBoardImagesInSelectedTextInMainMenuStrip.Image = ((Image)(resources.GetObject("m_MenuItemDeleteKeyBoardImagesInSelectedTextInMainMenuStrip.Image")));
            this.m_MenuItemDeleteKeyBoardImagesInSelectedTextInMainMenuStrip.ImageTransparentColor = Color.Teal;
            this.m_MenuItemDeleteKeyBoardImagesInSelectedTextInMainMenuStrip.Name = "m_MenuItemDeleteKeyBoardImagesInSelectedTextInMainMenuStrip";
            this.m_MenuItemDeleteKeyBoardImagesInSelectedTextInMainMenuStrip.ShortcutKeys = Keys.Control | Keys.D;
            this.m_MenuItemDeleteKeyBoardImagesInSelectedTextInMainMenuStrip.Size = new Size(327, 22);
            this.m_MenuItemDeleteKeyBoardImagesInSelectedTextInMainMenuStrip.Text = "鍵盤イメージを削除(&D)";
            this.m_MenuItemDeleteKeyBoardImagesInSelectedTextInMainMenuStrip.Click += new EventHandler(this.MenuItemDeleteKeyBoardImagesInSelectedTextInMainMenuStrip_Click);
            //
            // m_MenuItemDeleteAllKeyBoardImagesInMainMenuStrip
            //
            this.m_MenuItemDeleteAllKeyBoardImagesInMainMenuStrip.ImageTransparentColor = Color.Teal;
            this.m_MenuItemDeleteAllKeyBoardImagesInMainMenuStrip.Name = "m_MenuItemDeleteAllKeyBoardImagesInMainMenuStrip";
            this.m_MenuItemDeleteAllKeyBoardImagesInMainMenuStrip.ShortcutKeys = Keys.Control | Keys.Shift | Keys.D;
            this.m_MenuItemDeleteAllKeyBoardImagesInMainMenuStrip.Size = new Size(327, 22);
            this.m_MenuItemDeleteAllKeyBoardImagesInMainMenuStrip.Text = "すべての鍵盤イメージを削除(&E)";
            this.m_MenuItemDeleteAllKeyBoardImagesInMainMenuStrip.Click += new EventHandler(this.MenuItemDeleteAllKeyBoardImagesInMainMenuStrip_Click);
            //
            // m_ViewMenuItemInMainMenuStrip
            //
            this.m_ViewMenuItemInMainMenuStrip.DropDownItems.AddRange(new ToolStripItem[] {
                this.m_MenuItemVisibleToolBarInMainMenuStrip,
                this.m_MenuItemVisibleFormatBarInMainMenuStrip,
                this.m_MenuItemVisibleStatusBarInMainMenuStrip,
                this.m_ViewMenuSeparator1InMainMenuStrip,
                this.m_MenuItemVisibleLineOfLeftMarginInMainMenuStrip,
                this.m_MenuItemVisibleLineOfRightMarginInMainMenuStrip,
                this.m_MenuItemVisibleCenterLineInMainMenuStrip,
                this.m_MenuItemVisibleLineOfPaperWidthInMainMenuStrip,
                this.m_ViewMenuSeparator2InMainMenuStrip,
                this.m_MenuItemShowOutputFormInMainMenuStrip});
            this.m_ViewMenuItemInMainMenuStrip.Name = "m_ViewMenuItemInMainMenuStrip";
            this.m_ViewMenuItemInMainMenuStrip.Size = new Size(58, 20);
            this.m_ViewMenuItemInMainMenuStrip.Text = "表示(&V)";
            //
            // m_MenuItemVisibleToolBarInMainMenuStrip
            //
            this.m_MenuItemVisibleToolBarInMainMenuStrip.Checked = true;
            this.m_MenuItemVisibleToolBarInMainMenuStrip.CheckOnClick = true;
            this.m_MenuItemVisibleToolBarInMainMenuStrip.CheckState = CheckState.Checked;
            this.m_MenuItemVisibleToolBarInMainMenuStrip.Name = "m_MenuItemVisibleToolBarInMainMenuStrip";
            this.m_MenuItemVisibleToolBarInMainMenuStrip.Size = new Size(183, 22);
            this.m_MenuItemVisibleToolBarInMainMenuStrip.Text = "ツールバー(&T)";
            this.m_MenuItemVisibleToolBarInMainMenuStrip.CheckedChanged += new EventHandler(this.MenuItemVisibleToolBarInMainMenuStrip_CheckedChanged);
            //
            // m_MenuItemVisibleFormatBarInMainMenuStrip
            //
            this.m_MenuItemVisibleFormatBarInMainMenuStrip.Checked = true;
            this.m_MenuItemVisibleFormatBarInMainMenuStrip.CheckOnClick = true;
            this.m_MenuItemVisibleFormatBarInMainMenuStrip.CheckState = CheckState.Checked;
            this.m_MenuItemVisibleFormatBarInMainMenuStrip.Name = "m_MenuItemVisibleFormatBarInMainMenuStrip";
            this.m_MenuItemVisibleFormatBarInMainMenuStrip.Size = new Size(183, 22);
            this.m_MenuItemVisibleFormatBarInMainMenuStrip.Text = "書式バー(&F)";
            this.m_MenuItemVisibleFormatBarInMainMenuStrip.CheckedChanged += new EventHandler(this.MenuItemVisibleFormatBarInMainMenuStrip_CheckedChanged);
            //
            // m_MenuItemVisibleStatusBarInMainMenuStrip
            //
            this.m_MenuItemVisibleStatusBarInMainMenuStrip.Checked = true;
            this.m_MenuItemVisibleStatusBarInMainMenuStrip.CheckOnClick = true;
            this.m_MenuItemVisibleStatusBarInMainMenuStrip.CheckState = CheckState.Checked;
            this.m_MenuItemVisibleStatusBarInMainMenuStrip.Name = "m_MenuItemVisibleStatusBarInMainMenuStrip";
            this.m_MenuItemVisibleStatusBarInMainMenuStrip.Size = new Size(183, 22);
            this.m_MenuItemVisibleStatusBarInMainMenuStrip.Text = "ステータスバー(&S)";
            this.m_MenuItemVisibleStatusBarInMainMenuStrip.CheckedChanged += new EventHandler(this.MenuItemVisibleStatusBarInMainMenuStrip_CheckedChanged);
            //
            // m_ViewMenuSeparator1InMainMenuStrip
            //
            this.m_ViewMenuSeparator1InMainMenuStrip.Name = "m_ViewMenuSeparator1InMainMenuStrip";
            this.m_ViewMenuSeparator1InMainMenuStrip.Size = new Size(180, 6);
            //
            // m_MenuItemVisibleLineOfLeftMarginInMainMenuStrip
            //
            this.m_MenuItemVisibleLineOfLeftMarginInMainMenuStrip.Checked = true;
            this.m_MenuItemVisibleLineOfLeftMarginInMainMenuStrip.CheckOnClick = true;
            this.m_MenuItemVisibleLineOfLeftMarginInMainMenuStrip.CheckState = CheckState.Checked;
            this.m_MenuItemVisibleLineOfLeftMarginInMainMenuStrip.Image = ((Image)(resources.GetObject("m_MenuItemVisibleLineOfLeftMarginInMainMenuStrip.Image")));
            this.m_MenuItemVisibleLineOfLeftMarginInMainMenuStrip.ImageTransparentColor = Color.Teal;
            this.m_MenuItemVisibleLineOfLeftMarginInMainMenuStrip.Name = "m_MenuItemVisibleLineOfLeftMarginInMainMenuStrip";
            this.m_MenuItemVisibleLineOfLeftMarginInMainMenuStrip.Size = new Size(183, 22);
            this.m_MenuItemVisibleLineOfLeftMarginInMainMenuStrip.Text = "左マージンの境界線(&L)";
            this.m_MenuItemVisibleLineOfLeftMarginInMainMenuStrip.Click += new EventHandler(this.MenuItemVisibleLineOfLeftMarginInMainMenuStrip_Click);
            //
            // m_MenuItemVisibleLineOfRightMarginInMainMenuStrip
            //
            this.m_MenuItemVisibleLineOfRightMarginInMainMenuStrip.Checked = true;
            this.m_MenuItemVisibleLineOfRightMarginInMainMenuStrip.CheckOnClick = true;
            this.m_MenuItemVisibleLineOfRightMarginInMainMenuStrip.CheckState = CheckState.Checked;
            this.m_MenuItemVisibleLineOfRightMarginInMainMenuStrip.Image = ((Image)(resources.GetObject("m_MenuItemVisibleLineOfRightMarginInMainMenuStrip.Image")));
            this.m_MenuItemVisibleLineOfRightMarginInMainMenuStrip.ImageTransparentColor = Color.Teal;
            this.m_MenuItemVisibleLineOfRightMarginInMainMenuStrip.Name = "m_MenuItemVisibleLineOfRightMarginInMainMenuStrip";
            this.m_MenuItemVisibleLineOfRightMarginInMainMenuStrip.Size = new Size(183, 22);
            this.m_MenuItemVisibleLineOfRightMarginInMainMenuStrip.Text = "右マージンの境界線(&R)";
            this.m_MenuItemVisibleLineOfRightMarginInMainMenuStrip.Click += new EventHandler(this.MenuItemVisibleLineOfRightMarginInMainMenuStrip_Click);
            //
            // m_MenuItemVisibleCenterLineInMainMenuStrip
            //
            this.m_MenuItemVisibleCenterLineInMainMenuStrip.Checked = true;
            this.m_MenuItemVisibleCenterLineInMainMenuStrip.CheckOnClick = true;
            this.m_MenuItemVisibleCenterLineInMainMenuStrip.CheckState = CheckState.Checked;
            this.m_MenuItemVisibleCenterLineInMainMenuStrip.Image = ((Image)(resources.GetObject("m_MenuItemVisibleCenterLineInMainMenuStrip.Image")));
            this.m_MenuItemVisibleCenterLineInMainMenuStrip.ImageTransparentColor = Color.Teal;
            this.m_MenuItemVisibleCenterLineInMainMenuStrip.Name = "m_MenuItemVisibleCenterLineInMainMenuStrip";
            this.m_MenuItemVisibleCenterLineInMainMenuStrip.Size = new Size(183, 22);
            this.m_MenuItemVisibleCenterLineInMainMenuStrip.Text = "センターライン(&C)";
            this.m_MenuItemVisibleCenterLineInMainMenuStrip.Click += new EventHandler(this.MenuItemVisibleCenterLineInMainMenuStrip_Click);
            //
            // m_MenuItemVisibleLineOfPaperWidthInMainMenuStrip
            //
            this.m_MenuItemVisibleLineOfPaperWidthInMainMenuStrip.Checked = true;
            this.m_MenuItemVisibleLineOfPaperWidthInMainMenuStrip.CheckOnClick = true;
            this.m_MenuItemVisibleLineOfPaperWidthInMainMenuStrip.CheckState = CheckState.Checked;
            this.m_MenuItemVisibleLineOfPaperWidthInMainMenuStrip.Image = ((Image)(resources.GetObject("m_MenuItemVisibleLineOfPaperWidthInMainMenuStrip.Image")));
            this.m_MenuItemVisibleLineOfPaperWidthInMainMenuStrip.ImageTransparentColor = Color.Teal;
            this.m_MenuItemVisibleLineOfPaperWidthInMainMenuStrip.Name = "m_MenuItemVisibleLineOfPaperWidthInMainMenuStrip";
            this.m_MenuItemVisibleLineOfPaperWidthInMainMenuStrip.Size = new Size(183, 22);
            this.m_MenuItemVisibleLineOfPaperWidthInMainMenuStrip.Text = "用紙幅の境界線(&W)";
            this.m_MenuItemVisibleLineOfPaperWidthInMainMenuStrip.Click += new EventHandler(this.MenuItemVisibleLineOfPaperWidthInMainMenuStrip_Click);
            //
            // m_ViewMenuSeparator2InMainMenuStrip
            //
            this.m_ViewMenuSeparator2InMainMenuStrip.Name = "m_ViewMenuSeparator2InMainMenuStrip";
            this.m_ViewMenuSeparator2InMainMenuStrip.Size = new Size(180, 6);
            //
            // m_MenuItemShowOutputFormInMainMenuStrip
            //
            this.m_MenuItemShowOutputFormInMainMenuStrip.Image = ((Image)(resources.GetObject("m_MenuItemShowOutputFormInMainMenuStrip.Image")));
            this.m_MenuItemShowOutputFormInMainMenuStrip.ImageTransparentColor = Color.Teal;
            this.m_MenuItemShowOutputFormInMainMenuStrip.Name = "m_MenuItemShowOutputFormInMainMenuStrip";
            this.m_MenuItemShowOutputFormInMainMenuStrip.Size = new Size(183, 22);
            this.m_MenuItemShowOutputFormInMainMenuStrip.Text = "出力メッセージ(&O)";
            this.m_MenuItemShowOutputFormInMainMenuStrip.Click += new EventHandler(this.MenuItemShowOutputFormInMainMenuStrip_Click);
            //
            // m_MidiMenuItemInMainMenuStrip
            //
            this.m_MidiMenuItemInMainMenuStrip.DropDownItems.AddRange(new ToolStripItem[] {
                this.m_MenuItemCreateSmfInMainMenuStrip,
                this.m_MenuItemCreateSmfCancelInMainMenuStrip,
                this.m_MidiMenuSeparator1InMainMenuStrip,
                this.m_MenuItemShowArrangeFormInMainMenuStrip,
                this.m_MidiMenuSeparator2InMainMenuStrip,
                this.m_MenuItemShowMidiPlayerForm1InMainMenuStrip});
            this.m_MidiMenuItemInMainMenuStrip.Name = "m_MidiMenuItemInMainMenuStrip";
            this.m_MidiMenuItemInMainMenuStrip.Size = new Size(63, 20);
            this.m_MidiMenuItemInMainMenuStrip.Text = "MIDI(&M)";
            //
            // m_MenuItemCreateSmfInMainMenuStrip
            //
            this.m_MenuItemCreateSmfInMainMenuStrip.Image = ((Image)(resources.GetObject("m_MenuItemCreateSmfInMainMenuStrip.Image")));
            this.m_MenuItemCreateSmfInMainMenuStrip.ImageTransparentColor = Color.Teal;
            this.m_MenuItemCreateSmfInMainMenuStrip.Name = "m_MenuItemCreateSmfInMainMenuStrip";
            this.m_MenuItemCreateSmfInMainMenuStrip.Size = new Size(239, 22);
            this.m_MenuItemCreateSmfInMainMenuStrip.Text = "MIDI ファイルを作成(&M)";
            this.m_MenuItemCreateSmfInMainMenuStrip.Click += new EventHandler(this.MenuItemCreateSmfInMainMenuStrip_Click);
            //
            // m_MenuItemCreateSmfCancelInMainMenuStrip
            //
            this.m_MenuItemCreateSmfCancelInMainMenuStrip.Enabled = false;
            this.m_MenuItemCreateSmfCancelInMainMenuStrip.Image = ((Image)(resources.GetObject("m_MenuItemCreateSmfCancelInMainMenuStrip.Image")));
            this.m_MenuItemCreateSmfCancelInMainMenuStrip.ImageTransparentColor = Color.Teal;
            this.m_MenuItemCreateSmfCancelInMainMenuStrip.Name = "m_MenuItemCreateSmfCancelInMainMenuStrip";
            this.m_MenuItemCreateSmfCancelInMainMenuStrip.Size = new Size(239, 22);
            this.m_MenuItemCreateSmfCancelInMainMenuStrip.Text = "MIDI ファイルの作成をキャンセル(&C)";
            this.m_MenuItemCreateSmfCancelInMainMenuStrip.Click += new EventHandler(this.MenuItemCreateSmfCancelInMainMenuStrip_Click);
            //
            // m_MidiMenuSeparator1InMainMenuStrip
            //
            this.m_MidiMenuSeparator1InMainMenuStrip.Name = "m_MidiMenuSeparator1InMainMenuStrip";
            this.m_MidiMenuSeparator1InMainMenuStrip.Size = new Size(236, 6);
            //
            // m_MenuItemShowArrangeFormInMainMenuStrip
            //
            this.m_MenuItemShowArrangeFormInMainMenuStrip.Image = ((Image)(resources.GetObject("m_MenuItemShowArrangeFormInMainMenuStrip.Image")));
            this.m_MenuItemShowArrangeFormInMainMenuStrip.Name = "m_MenuItemShowArrangeFormInMainMenuStrip";
            this.m_MenuItemShowArrangeFormInMainMenuStrip.Size = new Size(239, 22);
            this.m_MenuItemShowArrangeFormInMainMenuStrip.Text = "アレンジ(&A)";
            this.m_MenuItemShowArrangeFormInMainMenuStrip.Visible = false;
            this.m_MenuItemShowArrangeFormInMainMenuStrip.Click += new EventHandler(this.MenuItemShowArrangeFormInMainMenuStrip_Click);
            //
            // m_MidiMenuSeparator2InMainMenuStrip
            //
            this.m_MidiMenuSeparator2InMainMenuStrip.Name = "m_MidiMenuSeparator2InMainMenuStrip";
            this.m_MidiMenuSeparator2InMainMenuStrip.Size = new Size(236, 6);
            this.m_MidiMenuSeparator2InMainMenuStrip.Visible = false;
            //
            // m_MenuItemShowMidiPlayerForm1InMainMenuStrip
            //
            this.m_MenuItemShowMidiPlayerForm1InMainMenuStrip.Image = ((Image)(resources.GetObject("m_MenuItemShowMidiPlayerForm1InMainMenuStrip.Image")));
            this.m_MenuItemShowMidiPlayerForm1InMainMenuStrip.ImageTransparentColor = Color.Teal;
            this.m_MenuItemShowMidiPlayerForm1InMainMenuStrip.Name = "m_MenuItemShowMidiPlayerForm1InMainMenuStrip";
            this.m_MenuItemShowMidiPlayerForm1InMainMenuStrip.Size = new Size(239, 22);
            this.m_MenuItemShowMidiPlayerForm1InMainMenuStrip.Text = "MIDI プレイヤー(&P)";
            this.m_MenuItemShowMidiPlayerForm1InMainMenuStrip.Click += new EventHandler(this.MenuItemShowMidiPlayerFormInMainMenuStrip_Click);
            //
            // m_TransposeMenuItemInMainMenuStrip
            //
            this.m_TransposeMenuItemInMainMenuStrip.DropDownItems.AddRange(new ToolStripItem[] {
                this.m_Sharp3MenuItemInMainMenuStrip,
                this.m_Sharp2MenuItemInMainMenuStrip,
                this.m_Sharp1MenuItemInMainMenuStrip,
                this.m_Flat1MenuItemInMainMenuStrip,
                this.m_Flat2MenuItemInMainMenuStrip,
                this.m_Flat3MenuItemInMainMenuStrip,
                this.m_TransposeMenuSeparator1InMainMenuStrip,
                this.m_MenuItemSharpNotationInMainMenuStrip,
                this.m_MenuItemFlatNotationInMainMenuStrip});
            this.m_TransposeMenuItemInMainMenuStrip.Name = "m_TransposeMenuItemInMainMenuStrip";
            this.m_TransposeMenuItemInMainMenuStrip.Size = new Size(57, 20);
            this.m_TransposeMenuItemInMainMenuStrip.Text = "移調(&T)";
            this.m_TransposeMenuItemInMainMenuStrip.Visible = false;
            //
            // m_Sharp3MenuItemInMainMenuStrip
            //
            this.m_Sharp3MenuItemInMainMenuStrip.Image = ((Image)(resources.GetObject("m_Sharp3MenuItemInMainMenuStrip.Image")));
            this.m_Sharp3MenuItemInMainMenuStrip.ImageTransparentColor = Color.Teal;
            this.m_Sharp3MenuItemInMainMenuStrip.Name = "m_Sharp3MenuItemInMainMenuStrip";
            this.m_Sharp3MenuItemInMainMenuStrip.Size = new Size(155, 22);
            this.m_Sharp3MenuItemInMainMenuStrip.Tag = "3";
            this.m_Sharp3MenuItemInMainMenuStrip.Text = "半音(×3)上げる";
            this.m_Sharp3MenuItemInMainMenuStrip.Click += new EventHandler(this.TransposeMenuItemInMainMenuStrip_Click);
            //
            // m_Sharp2MenuItemInMainMenuStrip
            //
            this.m_Sharp2MenuItemInMainMenuStrip.Image = ((Image)(resources.GetObject("m_Sharp2MenuItemInMainMenuStrip.Image")));
            this.m_Sharp2MenuItemInMainMenuStrip.ImageTransparentColor = Color.Teal;
            this.m_Sharp2MenuItemInMainMenuStrip.Name = "m_Sharp2MenuItemInMainMenuStrip";
            this.m_Sharp2MenuItemInMainMenuStrip.Size = new Size(155, 22);
            this.m_Sharp2MenuItemInMainMenuStrip.Tag = "2";
            this.m_Sharp2MenuItemInMainMenuStrip.Text = "半音(×2)上げる";
            this.m_Sharp2MenuItemInMainMenuStrip.Click += new EventHandler(this.TransposeMenuItemInMainMenuStrip_Click);
            //
            // m_Sharp1MenuItemInMainMenuStrip
            //
            this.m_Sharp1MenuItemInMainMenuStrip.Image = ((Image)(resources.GetObject("m_Sharp1MenuItemInMainMenuStrip.Image")));
            this.m_Sharp1MenuItemInMainMenuStrip.ImageTransparentColor = Color.Teal;
            this.m_Sharp1MenuItemInMainMenuStrip.Name = "m_Sharp1MenuItemInMainMenuStrip";
            this.m_Sharp1MenuItemInMainMenuStrip.Size = new Size(155, 22);
            this.m_Sharp1MenuItemInMainMenuStrip.Tag = "1";
            this.m_Sharp1MenuItemInMainMenuStrip.Text = "半音上げる(&S)";
            this.m_Sharp1MenuItemInMainMenuStrip.Click += new EventHandler(this.TransposeMenuItemInMainMenuStrip_Click);
            //
            // m_Flat1MenuItemInMainMenuStrip
            //
            this.m_Flat1MenuItemInMainMenuStrip.Image = ((Image)(resources.GetObject("m_Flat1MenuItemInMainMenuStrip.Image")));
            this.m_Flat1MenuItemInMainMenuStrip.ImageTransparentColor = Color.Teal;
            this.m_Flat1MenuItemInMainMenuStrip.Name = "m_Flat1MenuItemInMainMenuStrip";
            this.m_Flat1MenuItemInMainMenuStrip.Size = new Size(155, 22);
            this.m_Flat1MenuItemInMainMenuStrip.Tag = "-1";
            this.m_Flat1MenuItemInMainMenuStrip.Text = "半音下げる(&F)";
            this.m_Flat1MenuItemInMainMenuStrip.Click += new EventHandler(this.TransposeMenuItemInMainMenuStrip_Click);
            //
            // m_Flat2MenuItemInMainMenuStrip
            //
            this.m_Flat2MenuItemInMainMenuStrip.Image = ((Image)(resources.GetObject("m_Flat2MenuItemInMainMenuStrip.Image")));
            this.m_Flat2MenuItemInMainMenuStrip.ImageTransparentColor = Color.Teal;
            this.m_Flat2MenuItemInMainMenuStrip.Name = "m_Flat2MenuItemInMainMenuStrip";
            this.m_Flat2MenuItemInMainMenuStrip.Size = new Size(155, 22);
            this.m_Flat2MenuItemInMainMenuStrip.Tag = "-2";
            this.m_Flat2MenuItemInMainMenuStrip.Text = "半音(×2)下げる";
            this.m_Flat2MenuItemInMainMenuStrip.Click += new EventHandler(this.TransposeMenuItemInMainMenuStrip_Click);
            //
            // m_Flat3MenuItemInMainMenuStrip
            //
            this.m_Flat3MenuItemInMainMenuStrip.Image = ((Image)(resources.GetObject("m_Flat3MenuItemInMainMenuStrip.Image")));
            this.m_Flat3MenuItemInMainMenuStrip.ImageTransparentColor = Color.Teal;
            this.m_Flat3MenuItemInMainMenuStrip.Name = "m_Flat3MenuItemInMainMenuStrip";
            this.m_Flat3MenuItemInMainMenuStrip.Size = new Size(155, 22);
            this.m_Flat3MenuItemInMainMenuStrip.Tag = "-3";
            this.m_Flat3MenuItemInMainMenuStrip.Text = "半音(×3)下げる";
            this.m_Flat3MenuItemInMainMenuStrip.Click += new EventHandler(this.TransposeMenuItemInMainMenuStrip_Click);
            //
            // m_TransposeMenuSeparator1InMainMenuStrip
            //
            this.m_TransposeMenuSeparator1InMainMenuStrip.Name = "m_TransposeMenuSeparator1InMainMenuStrip";
            this.m_TransposeMenuSeparator1InMainMenuStrip.Size = new Size(152, 6);
            //
            // m_MenuItemSharpNotationInMainMenuStrip
            //
            this.m_MenuItemSharpNotationInMainMenuStrip.Name = "m_MenuItemSharpNotationInMainMenuStrip";
            this.m_MenuItemSharpNotationInMainMenuStrip.Size = new Size(155, 22);
            this.m_MenuItemSharpNotationInMainMenuStrip.Text = "♯を使用する(&H)";
            this.m_MenuItemSharpNotationInMainMenuStrip.Click += new EventHandler(this.MenuItemSharpNotationInMainMenuStrip_Click);
            //
            // m_MenuItemFlatNotationInMainMenuStrip
            //
            this.m_MenuItemFlatNotationInMainMenuStrip.Name = "m_MenuItemFlatNotationInMainMenuStrip";
            this.m_MenuItemFlatNotationInMainMenuStrip.Size = new Size(155, 22);
            this.m_MenuItemFlatNotationInMainMenuStrip.Text = "♭を使用する(&L)";
            this.m_MenuItemFlatNotationInMainMenuStrip.Click += new EventHandler(this.MenuItemFlatNotationInMainMenuStrip_Click);
            //
            // m_FormatMenuItemInMainMenuStrip
            //
            this.m_FormatMenuItemInMainMenuStrip.DropDownItems.AddRange(new ToolStripItem[] {
                this.m_MenuItemShowFontDialogInMainMenuStrip,
                this.m_MenuItemSetChordFontInMainMenuStrip});
            this.m_FormatMenuItemInMainMenuStrip.Name = "m_FormatMenuItemInMainMenuStrip";
            this.m_FormatMenuItemInMainMenuStrip.Size = new Size(60, 20);
            this.m_FormatMenuItemInMainMenuStrip.Text = "書式(&O)";
            //
            // m_MenuItemShowFontDialogInMainMenuStrip
            //
            this.m_MenuItemShowFontDialogInMainMenuStrip.Image = ((Image)(resources.GetObject("m_MenuItemShowFontDialogInMainMenuStrip.Image")));
            this.m_MenuItemShowFontDialogInMainMenuStrip.ImageTransparentColor = Color.Magenta;
            this.m_MenuItemShowFontDialogInMainMenuStrip.Name = "m_MenuItemShowFontDialogInMainMenuStrip";
            this.m_MenuItemShowFontDialogInMainMenuStrip.Size = new Size(156, 22);
            this.m_MenuItemShowFontDialogInMainMenuStrip.Text = "フォント(&F)";
            this.m_MenuItemShowFontDialogInMainMenuStrip.Click += new EventHandler(this.MenuItemShowFontDialogInMainMenuStrip_Click);
            //
            // m_MenuItemSetChordFontInMainMenuStrip
            //
            this.m_MenuItemSetChordFontInMainMenuStrip.Name = "m_MenuItemSetChordFontInMainMenuStrip";
            this.m_MenuItemSetChordFontInMainMenuStrip.Size = new Size(156, 22);
            this.m_MenuItemSetChordFontInMainMenuStrip.Text = "コードのフォント(&C)";
            this.m_MenuItemSetChordFontInMainMenuStrip.Click += new EventHandler(this.MenuItemSetChordFontInMainMenuStrip_Click);
            //
            // m_ToolMenuItemInMainMenuStrip
            //
            this.m_ToolMenuItemInMainMenuStrip.DropDownItems.AddRange(new ToolStripItem[] {
                this.m_MenuItemPlayTextInMainMenuStrip,
                this.m_MenuItemPlayChordInMainMenuStrip,
                this.m_MenuItemPlayChordByArpeggioInMainMenuStrip,
                this.m_StopMenuItemInMainMenuStrip,
                this.m_ToolMenuSeparator1InMainMenuStrip,
                this.m_MenuItemShowFormScoreInputInMainMenuStrip,
                this.m_MenuItemShowFormKeyBoardInputInMainMenuStrip,
                this.m_MenuItemInsertPedalOnCommandInMainMenuStrip,
                this.m_MenuItemInsertPedalOffCommandInMainMenuStrip,
                this.m_ToolMenuSeparator2InMainMenuStrip,
                this.m_MenuItemShowMidiPlayerForm2InMainMenuStrip,
                this.m_ToolMenuSeparator3InMainMenuStrip,
                this.m_MenuItemExternalToolInMainMenuStrip,
                this.m_ToolMenuSeparator4InMainMenuStrip,
                this.m_OptionMenuItemInMainMenuStrip});
            this.m_ToolMenuItemInMainMenuStrip.Name = "m_ToolMenuItemInMainMenuStrip";
            this.m_ToolMenuItemInMainMenuStrip.Size = new Size(60, 20);
            this.m_ToolMenuItemInMainMenuStrip.Text = "ツール(&T)";
            //
            // m_MenuItemPlayTextInMainMenuStrip
            //
            this.m_MenuItemPlayTextInMainMenuStrip.Image = ((Image)(resources.GetObject("m_MenuItemPlayTextInMainMenuStrip.Image")));
            this.m_MenuItemPlayTextInMainMenuStrip.ImageTransparentColor = Color.Teal;
            this.m_MenuItemPlayTextInMainMenuStrip.Name = "m_MenuItemPlayTextInMainMenuStrip";
            this.m_MenuItemPlayTextInMainMenuStrip.ShortcutKeys = Keys.Control | Keys.T;
            this.m_MenuItemPlayTextInMainMenuStrip.Size = new Size(358, 22);
            this.m_MenuItemPlayTextInMainMenuStrip.Text = "テキスト ( 音楽データ、および、コード進行 ) を再生(&T)";
            this.m_MenuItemPlayTextInMainMenuStrip.Click += new EventHandler(this.MenuItemPlayTextInMainMenuStrip_Click);
            //
            // m_MenuItemPlayChordInMainMenuStrip
            //
            this.m_MenuItemPlayChordInMainMenuStrip.Image = ((Image)(resources.GetObject("m_MenuItemPlayChordInMainMenuStrip.Image")));
            this.m_MenuItemPlayChordInMainMenuStrip.ImageTransparentColor = Color.Teal;
            this.m_MenuItemPlayChordInMainMenuStrip.Name = "m_MenuItemPlayChordInMainMenuStrip";
            this.m_MenuItemPlayChordInMainMenuStrip.ShortcutKeys = Keys.Control | Keys.Q;
            this.m_MenuItemPlayChordInMainMenuStrip.Size = new Size(358, 22);
            this.m_MenuItemPlayChordInMainMenuStrip.Tag = "0";
            this.m_MenuItemPlayChordInMainMenuStrip.Text = "コード ( 単体 ) を再生(&Q)";
            this.m_MenuItemPlayChordInMainMenuStrip.Click += new EventHandler(this.MenuItemPlayChordInMainMenuStrip_Click);
            //
            // m_MenuItemPlayChordByArpeggioInMainMenuStrip
            //
            this.m_MenuItemPlayChordByArpeggioInMainMenuStrip.Image = ((Image)(resources.GetObject("m_MenuItemPlayChordByArpeggioInMainMenuStrip.Image")));
            this.m_MenuItemPlayChordByArpeggioInMainMenuStrip.ImageTransparentColor = Color.Teal;
            this.m_MenuItemPlayChordByArpeggioInMainMenuStrip.Name = "m_MenuItemPlayChordByArpeggioInMainMenuStrip";
            this.m_MenuItemPlayChordByArpeggioInMainMenuStrip.ShortcutKeys = Keys.Control | Keys.Shift | Keys.Q;
            this.m_MenuItemPlayChordByArpeggioInMainMenuStrip.Size = new Size(358, 22);
            this.m_MenuItemPlayChordByArpeggioInMainMenuStrip.Tag = "-1";
            this.m_MenuItemPlayChordByArpeggioInMainMenuStrip.Text = "コード ( 単体 ) を再生 ( アルペジオ )";
            this.m_MenuItemPlayChordByArpeggioInMainMenuStrip.Click += new EventHandler(this.MenuItemPlayChordByArpeggioInMainMenuStrip_Click);
            //
            // m_StopMenuItemInMainMenuStrip
            //
            this.m_StopMenuItemInMainMenuStrip.Image = ((Image)(resources.GetObject("m_StopMenuItemInMainMenuStrip.Image")));
            this.m_StopMenuItemInMainMenuStrip.ImageTransparentColor = Color.Teal;
            this.m_StopMenuItemInMainMenuStrip.Name = "m_StopMenuItemInMainMenuStrip";
            this.m_StopMenuItemInMainMenuStrip.ShortcutKeys = Keys.Control | Keys.E;
            this.m_StopMenuItemInMainMenuStrip.Size = new Size(358, 22);
            this.m_StopMenuItemInMainMenuStrip.Text = "停止(&S)";
            this.m_StopMenuItemInMainMenuStrip.Click += new EventHandler(this.StopMenuItemInMainMenuStrip_Click);
            //
            // m_ToolMenuSeparator1InMainMenuStrip
            //
            this.m_ToolMenuSeparator1InMainMenuStrip.Name = "m_ToolMenuSeparator1InMainMenuStrip";
            this.m_ToolMenuSeparator1InMainMenuStrip.Size = new Size(355, 6);
            //
            // m_MenuItemShowFormScoreInputInMainMenuStrip
            //
            this.m_MenuItemShowFormScoreInputInMainMenuStrip.Image = ((Image)(resources.GetObject("m_MenuItemShowFormScoreInputInMainMenuStrip.Image")));
            this.m_MenuItemShowFormScoreInputInMainMenuStrip.Name = "m_MenuItemShowFormScoreInputInMainMenuStrip";
            this.m_MenuItemShowFormScoreInputInMainMenuStrip.Size = new Size(358, 22);
            this.m_MenuItemShowFormScoreInputInMainMenuStrip.Text = "五線譜入力(&C)";
            this.m_MenuItemShowFormScoreInputInMainMenuStrip.Click += new EventHandler(this.MenuItemShowFormScoreInputInMainMenuStrip_Click);
            //
            // m_MenuItemShowFormKeyBoardInputInMainMenuStrip
            //
            this.m_MenuItemShowFormKeyBoardInputInMainMenuStrip.Image = ((Image)(resources.GetObject("m_MenuItemShowFormKeyBoardInputInMainMenuStrip.Image")));
            this.m_MenuItemShowFormKeyBoardInputInMainMenuStrip.ImageTransparentColor = Color.Teal;
            this.m_MenuItemShowFormKeyBoardInputInMainMenuStrip.Name = "m_MenuItemShowFormKeyBoardInputInMainMenuStrip";
            this.m_MenuItemShowFormKeyBoardInputInMainMenuStrip.Size = new Size(358, 22);
            this.m_MenuItemShowFormKeyBoardInputInMainMenuStrip.Text = "鍵盤入力(&K)";
            this.m_MenuItemShowFormKeyBoardInputInMainMenuStrip.Click += new EventHandler(this.MenuItemShowFormKeyBoardInputInMainMenuStrip_Click);
            //
            // m_MenuItemInsertPedalOnCommandInMainMenuStrip
            //
            this.m_MenuItemInsertPedalOnCommandInMainMenuStrip.Image = ((Image)(resources.GetObject("m_MenuItemInsertPedalOnCommandInMainMenuStrip.Image")));
            this.m_MenuItemInsertPedalOnCommandInMainMenuStrip.ImageTransparentColor = Color.Teal;
            this.m_MenuItemInsertPedalOnCommandInMainMenuStrip.Name = "m_MenuItemInsertPedalOnCommandInMainMenuStrip";
            this.m_MenuItemInsertPedalOnCommandInMainMenuStrip.Size = new Size(358, 22);
            this.m_MenuItemInsertPedalOnCommandInMainMenuStrip.Text = "ペダル・オン ( PedOn ) コマンドを挿入";
            this.m_MenuItemInsertPedalOnCommandInMainMenuStrip.Click += new EventHandler(this.MenuItemInsertPedalOnCommandInMainMenuStrip_Click);
            //
            // m_MenuItemInsertPedalOffCommandInMainMenuStrip
            //
            this.m_MenuItemInsertPedalOffCommandInMainMenuStrip.Image = ((Image)(resources.GetObject("m_MenuItemInsertPedalOffCommandInMainMenuStrip.Image")));
            this.m_MenuItemInsertPedalOffCommandInMainMenuStrip.ImageTransparentColor = Color.Teal;
            this.m_MenuItemInsertPedalOffCommandInMainMenuStrip.Name = "m_MenuItemInsertPedalOffCommandInMainMenuStrip";
            this.m_MenuItemInsertPedalOffCommandInMainMenuStrip.Size = new Size(358, 22);
            this.m_MenuItemInsertPedalOffCommandInMainMenuStrip.Text = "ペダル・オフ ( PedOff ) コマンドを挿入";
            this.m_MenuItemInsertPedalOffCommandInMainMenuStrip.Click += new EventHandler(this.MenuItemInsertPedalOffCommandInMainMenuStrip_Click);
            //
            // m_ToolMenuSeparator2InMainMenuStrip
            //
            this.m_ToolMenuSeparator2InMainMenuStrip.Name = "m_ToolMenuSeparator2InMainMenuStrip";
            this.m_ToolMenuSeparator2InMainMenuStrip.Size = new Size(355, 6);
            //
            // m_MenuItemShowMidiPlayerForm2InMainMenuStrip
            //
            this.m_MenuItemShowMidiPlayerForm2InMainMenuStrip.Image = ((Image)(resources.GetObject("m_MenuItemShowMidiPlayerForm2InMainMenuStrip.Image")));
            this.m_MenuItemShowMidiPlayerForm2InMainMenuStrip.ImageTransparentColor = Color.Teal;
            this.m_MenuItemShowMidiPlayerForm2InMainMenuStrip.Name = "m_MenuItemShowMidiPlayerForm2InMainMenuStrip";
            this.m_MenuItemShowMidiPlayerForm2InMainMenuStrip.Size = new Size(358, 22);
            this.m_MenuItemShowMidiPlayerForm2InMainMenuStrip.Text = "MIDI プレイヤー(&P)";
            this.m_MenuItemShowMidiPlayerForm2InMainMenuStrip.Click += new EventHandler(this.MenuItemShowMidiPlayerFormInMainMenuStrip_Click);
            //
            // m_ToolMenuSeparator3InMainMenuStrip
            //
            this.m_ToolMenuSeparator3InMainMenuStrip.Name = "m_ToolMenuSeparator3InMainMenuStrip";
            this.m_ToolMenuSeparator3InMainMenuStrip.Size = new Size(355, 6);
            //
            // m_MenuItemExternalToolInMainMenuStrip
            //
            this.m_MenuItemExternalToolInMainMenuStrip.Name = "m_MenuItemExternalToolInMainMenuStrip";
            this.m_MenuItemExternalToolInMainMenuStrip.Size = new Size(358, 22);
            this.m_MenuItemExternalToolInMainMenuStrip.Text = "外部ツール(&E)";
            this.m_MenuItemExternalToolInMainMenuStrip.Click += new EventHandler(this.MenuItemExternalToolInMainMenuStrip_Click);
            //
            // m_ToolMenuSeparator4InMainMenuStrip
            //
            this.m_ToolMenuSeparator4InMainMenuStrip.Name = "m_ToolMenuSeparator4InMainMenuStrip";
            this.m_ToolMenuSeparator4InMainMenuStrip.Size = new Size(355, 6);
            //
            // m_OptionMenuItemInMainMenuStrip
            //
            this.m_OptionMenuItemInMainMenuStrip.Name = "m_OptionMenuItemInMainMenuStrip";
            this.m_OptionMenuItemInMainMenuStrip.Size = new Size(358, 22);
            this.m_OptionMenuItemInMainMenuStrip.Text = "オプション(&O)";
            this.m_OptionMenuItemInMainMenuStrip.Click += new EventHandler(this.OptionMenuItemInMainMenuStrip_Click);
            //
            // m_WindowsMenuItemInMainMenuStrip
            //
            this.m_WindowsMenuItemInMainMenuStrip.DropDownItems.AddRange(new ToolStripItem[] {
                this.m_MenuItemMidLayoutCascadeInMainMenuStrip,
                this.m_MenuItemMdiLayoutTileHorizontalInMainMenuStrip,
                this.m_MenuItemMdiLayoutTileVerticalInMainMenuStrip,
                this.m_MenuItemCloseAllWindowInMainMenuStrip,
                this.m_WindowsMenuSeparator1InMainMenuStrip,
                this.m_MenuItemMdiLayoutArrangeIconsInMainMenuStrip,
                this.m_WindowsMenuSeparator2InMainMenuStrip});
            this.m_WindowsMenuItemInMainMenuStrip.Name = "m_WindowsMenuItemInMainMenuStrip";
            this.m_WindowsMenuItemInMainMenuStrip.Size = new Size(82, 20);
            this.m_WindowsMenuItemInMainMenuStrip.Text = "ウインドウ(&W)";
            //
            // m_MenuItemMidLayoutCascadeInMainMenuStrip
            //
            this.m_MenuItemMidLayoutCascadeInMainMenuStrip.Image = ((Image)(resources.GetObject("m_MenuItemMidLayoutCascadeInMainMenuStrip.Image")));
            this.m_MenuItemMidLayoutCascadeInMainMenuStrip.ImageTransparentColor = Color.Teal;
            this.m_MenuItemMidLayoutCascadeInMainMenuStrip.Name = "m_MenuItemMidLayoutCascadeInMainMenuStrip";
            this.m_MenuItemMidLayoutCascadeInMainMenuStrip.Size = new Size(209, 22);
            this.m_MenuItemMidLayoutCascadeInMainMenuStrip.Text = "重ねて表示(&C)";
            this.m_MenuItemMidLayoutCascadeInMainMenuStrip.Click += new EventHandler(this.MenuItemMidLayoutCascadeInMainMenuStrip_Click);
            //
            // m_MenuItemMdiLayoutTileHorizontalInMainMenuStrip
            //
            this.m_MenuItemMdiLayoutTileHorizontalInMainMenuStrip.Image = ((Image)(resources.GetObject("m_MenuItemMdiLayoutTileHorizontalInMainMenuStrip.Image")));
            this.m_MenuItemMdiLayoutTileHorizontalInMainMenuStrip.ImageTransparentColor = Color.Teal;
            this.m_MenuItemMdiLayoutTileHorizontalInMainMenuStrip.Name = "m_MenuItemMdiLayoutTileHorizontalInMainMenuStrip";
            this.m_MenuItemMdiLayoutTileHorizontalInMainMenuStrip.Size = new Size(209, 22);
            this.m_MenuItemMdiLayoutTileHorizontalInMainMenuStrip.Text = "上下に並べて表示(&Z)";
            this.m_MenuItemMdiLayoutTileHorizontalInMainMenuStrip.Click += new EventHandler(this.MenuItemMdiLayoutTileHorizontalInMainMenuStrip_Click);
            //
            // m_MenuItemMdiLayoutTileVerticalInMainMenuStrip
            //
            this.m_MenuItemMdiLayoutTileVerticalInMainMenuStrip.Image = ((Image)(resources.GetObject("m_MenuItemMdiLayoutTileVerticalInMainMenuStrip.Image")));
            this.m_MenuItemMdiLayoutTileVerticalInMainMenuStrip.ImageTransparentColor = Color.Teal;
            this.m_MenuItemMdiLayoutTileVerticalInMainMenuStrip.Name = "m_MenuItemMdiLayoutTileVerticalInMainMenuStrip";
            this.m_MenuItemMdiLayoutTileVerticalInMainMenuStrip.Size = new Size(209, 22);
            this.m_MenuItemMdiLayoutTileVerticalInMainMenuStrip.Text = "左右に並べて表示(&V)";
            this.m_MenuItemMdiLayoutTileVerticalInMainMenuStrip.Click += new EventHandler(this.MenuItemMdiLayoutTileVerticalInMainMenuStrip_Click);
            //
            // m_MenuItemCloseAllWindowInMainMenuStrip
            //
            this.m_MenuItemCloseAllWindowInMainMenuStrip.Name = "m_MenuItemCloseAllWindowInMainMenuStrip";
            this.m_MenuItemCloseAllWindowInMainMenuStrip.Size = new Size(209, 22);
            this.m_MenuItemCloseAllWindowInMainMenuStrip.Text = "すべてのウインドウを閉じる(&L)";
            this.m_MenuItemCloseAllWindowInMainMenuStrip.Click += new EventHandler(this.MenuItemCloseAllWindowInMainMenuStrip_Click);
            //
            // m_WindowsMenuSeparator1InMainMenuStrip
            //
            this.m_WindowsMenuSeparator1InMainMenuStrip.Name = "m_WindowsMenuSeparator1InMainMenuStrip";
            this.m_WindowsMenuSeparator1InMainMenuStrip.Size = new Size(206, 6);
            //
            // m_MenuItemMdiLayoutArrangeIconsInMainMenuStrip
            //
            this.m_MenuItemMdiLayoutArrangeIconsInMainMenuStrip.Name = "m_MenuItemMdiLayoutArrangeIconsInMainMenuStrip";
            this.m_MenuItemMdiLayoutArrangeIconsInMainMenuStrip.Size = new Size(209, 22);
            this.m_MenuItemMdiLayoutArrangeIconsInMainMenuStrip.Text = "アイコンの整列(&I)";
            this.m_MenuItemMdiLayoutArrangeIconsInMainMenuStrip.Click += new EventHandler(this.MenuItemMdiLayoutArrangeIconsInMainMenuStrip_Click);
            //
            // m_WindowsMenuSeparator2InMainMenuStrip
            //
            this.m_WindowsMenuSeparator2InMainMenuStrip.Name = "m_WindowsMenuSeparator2InMainMenuStrip";
            this.m_WindowsMenuSeparator2InMainMenuStrip.Size = new Size(206, 6);
            //
            // m_LinkMenuItemInMainMenuStrip
            //
            this.m_LinkMenuItemInMainMenuStrip.DropDownItems.AddRange(new ToolStripItem[] {
                this.m_ToolStripMenuItemLinkToJTotalMusicInMainMenuStrip,
                this.m_ToolStripMenuItemLinkToGakkiMeInMainMenuStrip});
            this.m_LinkMenuItemInMainMenuStrip.Name = "m_LinkMenuItemInMainMenuStrip";
            this.m_LinkMenuItemInMainMenuStrip.Size = new Size(59, 20);
            this.m_LinkMenuItemInMainMenuStrip.Text = "リンク(&L)";
            //
            // m_ToolStripMenuItemLinkToJTotalMusicInMainMenuStrip
            //
            this.m_ToolStripMenuItemLinkToJTotalMusicInMainMenuStrip.DropDownItems.AddRange(new ToolStripItem[] {
                this.m_ToolStripMenuItemTopPageInToolStripMenuItemLinkToJTotalMusicInMainMenuStrip,
                this.m_ToolStripMenuItemSearchArtistInToolStripMenuItemLinkToJTotalMusicInMainMenuStrip,
                this.m_NewToolStripMenuItemInToolStripMenuItemLinkToJTotalMusicInMainMenuStrip,
                this.m_RankingToolStripMenuItemInToolStripMenuItemLinkToJTotalMusicInMainMenuStrip});
            this.m_ToolStripMenuItemLinkToJTotalMusicInMainMenuStrip.Image = ((Image)(resources.GetObject("m_ToolStripMenuItemLinkToJTotalMusicInMainMenuStrip.Image")));
            this.m_ToolStripMenuItemLinkToJTotalMusicInMainMenuStrip.Name = "m_ToolStripMenuItemLinkToJTotalMusicInMainMenuStrip";
            this.m_ToolStripMenuItemLinkToJTotalMusicInMainMenuStrip.Size = new Size(142, 22);
            this.m_ToolStripMenuItemLinkToJTotalMusicInMainMenuStrip.Text = "J-Total Music";
            this.m_ToolStripMenuItemLinkToJTotalMusicInMainMenuStrip.Click += new EventHandler(this.ToolStripMenuItemLinkToJTotalMusicInMainMenuStrip_Click);
            //
            // m_ToolStripMenuItemTopPageInToolStripMenuItemLinkToJTotalMusicInMainMenuStrip
            //
            this.m_ToolStripMenuItemTopPageInToolStripMenuItemLinkToJTotalMusicInMainMenuStrip.Name = "m_ToolStripMenuItemTopPageInToolStripMenuItemLinkToJTotalMusicInMainMenuStrip";
            this.m_ToolStripMenuItemTopPageInToolStripMenuItemLinkToJTotalMusicInMainMenuStrip.Size = new Size(181, 22);
            this.m_ToolStripMenuItemTopPageInToolStripMenuItemLinkToJTotalMusicInMainMenuStrip.Text = "トップページ(&T)";
            this.m_ToolStripMenuItemTopPageInToolStripMenuItemLinkToJTotalMusicInMainMenuStrip.Click += new EventHandler(this.ToolStripMenuItemTopPageInToolStripMenuItemLinkToJTotalMusicInMainMenuStrip_Click);
            //
            // m_ToolStripMenuItemSearchArtistInToolStripMenuItemLinkToJTotalMusicInMainMenuStrip
            //
            this.m_ToolStripMenuItemSearchArtistInToolStripMenuItemLinkToJTotalMusicInMainMenuStrip.Name = "m_ToolStripMenuItemSearchArtistInToolStripMenuItemLinkToJTotalMusicInMainMenuStrip";
            this.m_ToolStripMenuItemSearchArtistInToolStripMenuItemLinkToJTotalMusicInMainMenuStrip.Size = new Size(181, 22);
            this.m_ToolStripMenuItemSearchArtistInToolStripMenuItemLinkToJTotalMusicInMainMenuStrip.Text = "アーティスト別検索(&A)";
            this.m_ToolStripMenuItemSearchArtistInToolStripMenuItemLinkToJTotalMusicInMainMenuStrip.Click += new EventHandler(this.ToolStripMenuItemSearchArtistInToolStripMenuItemLinkToJTotalMusicInMainMenuStrip_Click);
            //
            // m_NewToolStripMenuItemInToolStripMenuItemLinkToJTotalMusicInMainMenuStrip
            //
            this.m_NewToolStripMenuItemInToolStripMenuItemLinkToJTotalMusicInMainMenuStrip.Name = "m_NewToolStripMenuItemInToolStripMenuItemLinkToJTotalMusicInMainMenuStrip";
            this.m_NewToolStripMenuItemInToolStripMenuItemLinkToJTotalMusicInMainMenuStrip.Size = new Size(181, 22);
            this.m_NewToolStripMenuItemInToolStripMenuItemLinkToJTotalMusicInMainMenuStrip.Text = "新着楽曲(&N)";
            this.m_NewToolStripMenuItemInToolStripMenuItemLinkToJTotalMusicInMainMenuStrip.Click += new EventHandler(this.NewToolStripMenuItemInToolStripMenuItemLinkToJTotalMusicInMainMenuStrip_Click);
            //
            // m_RankingToolStripMenuItemInToolStripMenuItemLinkToJTotalMusicInMainMenuStrip
            //
            this.m_RankingToolStripMenuItemInToolStripMenuItemLinkToJTotalMusicInMainMenuStrip.Name = "m_RankingToolStripMenuItemInToolStripMenuItemLinkToJTotalMusicInMainMenuStrip";
            this.m_RankingToolStripMenuItemInToolStripMenuItemLinkToJTotalMusicInMainMenuStrip.Size = new Size(181, 22);
            this.m_RankingToolStripMenuItemInToolStripMenuItemLinkToJTotalMusicInMainMenuStrip.Text = "人気楽曲ランキング(&R)";
            this.m_RankingToolStripMenuItemInToolStripMenuItemLinkToJTotalMusicInMainMenuStrip.Click += new EventHandler(this.RankingToolStripMenuItemInToolStripMenuItemLinkToJTotalMusicInMainMenuStrip_Click);
            //
            // m_ToolStripMenuItemLinkToGakkiMeInMainMenuStrip
            //
            this.m_ToolStripMenuItemLinkToGakkiMeInMainMenuStrip.DropDownItems.AddRange(new ToolStripItem[] {
                this.m_ToolStripMenuItemTopPageInToolStripMenuItemLinkToGakkiMeInMainMenuStrip,
                this.m_ToolStripMenuItemSearchSongInToolStripMenuItemLinkToGakkiMeInMainMenuStrip,
                this.m_ToolStripMenuItemSearchArtistInToolStripMenuItemLinkToGakkiMeInMainMenuStrip,
                this.m_NewToolStripMenuItemInToolStripMenuItemLinkToGakkiMeInMainMenuStrip,
                this.m_RankingToolStripMenuItemInToolStripMenuItemLinkToGakkiMeInMainMenuStrip,
                this.m_ToolStripMenuItemThemeSongInToolStripMenuItemLinkToGakkiMeInMainMenuStrip,
                this.m_ToolStripMenuItemTheSongWouldLikeToPlayInToolStripMenuItemLinkToGakkiMeInMainMenuStrip,
                this.m_ToolStripMenuItemFascinatingGenreInToolStripMenuItemLinkToGakkiMeInMainMenuStrip});
            this.m_ToolStripMenuItemLinkToGakkiMeInMainMenuStrip.Image = ((Image)(resources.GetObject("m_ToolStripMenuItemLinkToGakkiMeInMainMenuStrip.Image")));
            this.m_ToolStripMenuItemLinkToGakkiMeInMainMenuStrip.Name = "m_ToolStripMenuItemLinkToGakkiMeInMainMenuStrip";
            this.m_ToolStripMenuItemLinkToGakkiMeInMainMenuStrip.Size = new Size(142, 22);
            this.m_ToolStripMenuItemLinkToGakkiMeInMainMenuStrip.Text = "楽器.me";
            this.m_ToolStripMenuItemLinkToGakkiMeInMainMenuStrip.ToolTipText = "楽器.me";
            this.m_ToolStripMenuItemLinkToGakkiMeInMainMenuStrip.Click += new EventHandler(this.ToolStripMenuItemLinkToGakkiMeInMainMenuStrip_Click);
            //
            // m_ToolStripMenuItemTopPageInToolStripMenuItemLinkToGakkiMeInMainMenuStrip
            //
            this.m_ToolStripMenuItemTopPageInToolStripMenuItemLinkToGakkiMeInMainMenuStrip.Name = "m_ToolStripMenuItemTopPageInToolStripMenuItemLinkToGakkiMeInMainMenuStrip";
            this.m_ToolStripMenuItemTopPageInToolStripMenuItemLinkToGakkiMeInMainMenuStrip.Size = new Size(191, 22);
            this.m_ToolStripMenuItemTopPageInToolStripMenuItemLinkToGakkiMeInMainMenuStrip.Text = "トップページ(&T)";
            this.m_ToolStripMenuItemTopPageInToolStripMenuItemLinkToGakkiMeInMainMenuStrip.Click += new EventHandler(this.ToolStripMenuItemTopPageInToolStripMenuItemLinkToGakkiMeInMainMenuStrip_Click);
            //
            // m_ToolStripMenuItemSearchSongInToolStripMenuItemLinkToGakkiMeInMainMenuStrip
            //
            this.m_ToolStripMenuItemSearchSongInToolStripMenuItemLinkToGakkiMeInMainMenuStrip.Name = "m_ToolStripMenuItemSearchSongInToolStripMenuItemLinkToGakkiMeInMainMenuStrip";
            this.m_ToolStripMenuItemSearchSongInToolStripMenuItemLinkToGakkiMeInMainMenuStrip.Size = new Size(191, 22);
            this.m_ToolStripMenuItemSearchSongInToolStripMenuItemLinkToGakkiMeInMainMenuStrip.Text = "楽曲検索(&S)";
            this.m_ToolStripMenuItemSearchSongInToolStripMenuItemLinkToGakkiMeInMainMenuStrip.Click += new EventHandler(this.ToolStripMenuItemSearchSongInToolStripMenuItemLinkToGakkiMeInMainMenuStrip_Click);
            //
            // m_ToolStripMenuItemSearchArtistInToolStripMenuItemLinkToGakkiMeInMainMenuStrip
            //
            this.m_ToolStripMenuItemSearchArtistInToolStripMenuItemLinkToGakkiMeInMainMenuStrip.Name = "m_ToolStripMenuItemSearchArtistInToolStripMenuItemLinkToGakkiMeInMainMenuStrip";
            this.m_ToolStripMenuItemSearchArtistInToolStripMenuItemLinkToGakkiMeInMainMenuStrip.Size = new Size(191, 22);
            this.m_ToolStripMenuItemSearchArtistInToolStripMenuItemLinkToGakkiMeInMainMenuStrip.Text = "アーティスト検索(&A)";
            this.m_ToolStripMenuItemSearchArtistInToolStripMenuItemLinkToGakkiMeInMainMenuStrip.Click += new EventHandler(this.ToolStripMenuItemSearchArtistInToolStripMenuItemLinkToGakkiMeInMainMenuStrip_Click);
            //
            // m_NewToolStripMenuItemInToolStripMenuItemLinkToGakkiMeInMainMenuStrip
            //
            this.m_NewToolStripMenuItemInToolStripMenuItemLinkToGakkiMeInMainMenuStrip.Name = "m_NewToolStripMenuItemInToolStripMenuItemLinkToGakkiMeInMainMenuStrip";
            this.m_NewToolStripMenuItemInToolStripMenuItemLinkToGakkiMeInMainMenuStrip.Size = new Size(191, 22);
            this.m_NewToolStripMenuItemInToolStripMenuItemLinkToGakkiMeInMainMenuStrip.Text = "新着・更新情報(&N)";
            this.m_NewToolStripMenuItemInToolStripMenuItemLinkToGakkiMeInMainMenuStrip.Click += new EventHandler(this.NewToolStripMenuItemInToolStripMenuItemLinkToGakkiMeInMainMenuStrip_Click);
            //
            // m_RankingToolStripMenuItemInToolStripMenuItemLinkToGakkiMeInMainMenuStrip
            //
            this.m_RankingToolStripMenuItemInToolStripMenuItemLinkToGakkiMeInMainMenuStrip.Name = "m_RankingToolStripMenuItemInToolStripMenuItemLinkToGakkiMeInMainMenuStrip";
            this.m_RankingToolStripMenuItemInToolStripMenuItemLinkToGakkiMeInMainMenuStrip.Size = new Size(191, 22);
            this.m_RankingToolStripMenuItemInToolStripMenuItemLinkToGakkiMeInMainMenuStrip.Text = "ランキング(&R)";
            this.m_RankingToolStripMenuItemInToolStripMenuItemLinkToGakkiMeInMainMenuStrip.Click += new EventHandler(this.RankingToolStripMenuItemInToolStripMenuItemLinkToGakkiMeInMainMenuStrip_Click);
            //
            // m_ToolStripMenuItemThemeSongInToolStripMenuItemLinkToGakkiMeInMainMenuStrip
            //
            this.m_ToolStripMenuItemThemeSongInToolStripMenuItemLinkToGakkiMeInMainMenuStrip.Name = "m_ToolStripMenuItemThemeSongInToolStripMenuItemLinkToGakkiMeInMainMenuStrip";
            this.m_ToolStripMenuItemThemeSongInToolStripMenuItemLinkToGakkiMeInMainMenuStrip.Size = new Size(191, 22);
            this.m_ToolStripMenuItemThemeSongInToolStripMenuItemLinkToGakkiMeInMainMenuStrip.Text = "主題歌・タイアップ曲(&M)";
            this.m_ToolStripMenuItemThemeSongInToolStripMenuItemLinkToGakkiMeInMainMenuStrip.Click += new EventHandler(this.ToolStripMenuItemThemeSongInToolStripMenuItemLinkToGakkiMeInMainMenuStrip_Click);
            //
            // m_ToolStripMenuItemTheSongWouldLikeToPlayInToolStripMenuItemLinkToGakkiMeInMainMenuStrip
            //
            this.m_ToolStripMenuItemTheSongWouldLikeToPlayInToolStripMenuItemLinkToGakkiMeInMainMenuStrip.Name = "m_ToolStripMenuItemTheSongWouldLikeToPlayInToolStripMenuItemLinkToGakkiMeInMainMenuStrip";
            this.m_ToolStripMenuItemTheSongWouldLikeToPlayInToolStripMenuItemLinkToGakkiMeInMainMenuStrip.Size = new Size(191, 22);
            this.m_ToolStripMenuItemTheSongWouldLikeToPlayInToolStripMenuItemLinkToGakkiMeInMainMenuStrip.Text = "今弾きたい曲(&P)";
            this.m_ToolStripMenuItemTheSongWouldLikeToPlayInToolStripMenuItemLinkToGakkiMeInMainMenuStrip.Click += new EventHandler(this.ToolStripMenuItemTheSongWouldLikeToPlayInToolStripMenuItemLinkToGakkiMeInMainMenuStrip_Click);
            //
            // m_ToolStripMenuItemFascinatingGenreInToolStripMenuItemLinkToGakkiMeInMainMenuStrip
            //
            this.m_ToolStripMenuItemFascinatingGenreInToolStripMenuItemLinkToGakkiMeInMainMenuStrip.Name = "m_ToolStripMenuItemFascinatingGenreInToolStripMenuItemLinkToGakkiMeInMainMenuStrip";
            this.m_ToolStripMenuItemFascinatingGenreInToolStripMenuItemLinkToGakkiMeInMainMenuStrip.Size = new Size(191, 22);
            this.m_ToolStripMenuItemFascinatingGenreInToolStripMenuItemLinkToGakkiMeInMainMenuStrip.Text = "おもしろジャンル(&F)";
            this.m_ToolStripMenuItemFascinatingGenreInToolStripMenuItemLinkToGakkiMeInMainMenuStrip.Click += new EventHandler(this.ToolStripMenuItemFascinatingGenreInToolStripMenuItemLinkToGakkiMeInMainMenuStrip_Click);
            //
            // m_HelpMenuItemInMainMenuStrip
            //
            this.m_HelpMenuItemInMainMenuStrip.DropDownItems.AddRange(new ToolStripItem[] {
                this.m_MenuItemShowHelpDocumentInMainMenuStrip,
                this.m_HelpMenuSeparator1InMainMenuStrip,
                this.m_MenuItemUserRegistrationInMainMenuStrip,
                this.m_MenuItemLicenseActivationInMainMenuStrip,
                this.m_HelpMenuSeparator2InMainMenuStrip,
                this.m_MenuItemUpdateInMainMenuStrip,
                this.m_MenuItemShowHomePageInMainMenuStrip,
                this.m_HelpMenuSeparator3InMainMenuStrip,
                this.m_AboutMenuItemInMainMenuStrip});
            this.m_HelpMenuItemInMainMenuStrip.Name = "m_HelpMenuItemInMainMenuStrip";
            this.m_HelpMenuItemInMainMenuStrip.Size = new Size(65, 20);
            this.m_HelpMenuItemInMainMenuStrip.Text = "ヘルプ(&H)";
            //
            // m_MenuItemShowHelpDocumentInMainMenuStrip
            //
            this.m_MenuItemShowHelpDocumentInMainMenuStrip.Image = ((Image)(resources.GetObject("m_MenuItemShowHelpDocumentInMainMenuStrip.Image")));
            this.m_MenuItemShowHelpDocumentInMainMenuStrip.ImageTransparentColor = Color.Teal;
            this.m_MenuItemShowHelpDocumentInMainMenuStrip.Name = "m_MenuItemShowHelpDocumentInMainMenuStrip";
            this.m_MenuItemShowHelpDocumentInMainMenuStrip.ShortcutKeys = Keys.F1;
            this.m_MenuItemShowHelpDocumentInMainMenuStrip.Size = new Size(182, 22);
            this.m_MenuItemShowHelpDocumentInMainMenuStrip.Text = "ヘルプ(&H)";
            this.m_MenuItemShowHelpDocumentInMainMenuStrip.Click += new EventHandler(this.MenuItemShowHelpDocumentInMainMenuStrip_Click);
            //
            // m_HelpMenuSeparator1InMainMenuStrip
            //
            this.m_HelpMenuSeparator1InMainMenuStrip.Name = "m_HelpMenuSeparator1InMainMenuStrip";
            this.m_HelpMenuSeparator1InMainMenuStrip.Size = new Size(179, 6);
            //
            // m_MenuItemUserRegistrationInMainMenuStrip
            //
            this.m_MenuItemUserRegistrationInMainMenuStrip.Image = ((Image)(resources.GetObject("m_MenuItemUserRegistrationInMainMenuStrip.Image")));
            this.m_MenuItemUserRegistrationInMainMenuStrip.Name = "m_MenuItemUserRegistrationInMainMenuStrip";
            this.m_MenuItemUserRegistrationInMainMenuStrip.Size = new Size(182, 22);
            this.m_MenuItemUserRegistrationInMainMenuStrip.Text = "ユーザー登録(&R)";
            this.m_MenuItemUserRegistrationInMainMenuStrip.Click += new EventHandler(this.MenuItemUserRegistrationInMainMenuStrip_Click);
            //
            // m_MenuItemLicenseActivationInMainMenuStrip
            //
            this.m_MenuItemLicenseActivationInMainMenuStrip.Image = ((Image)(resources.GetObject("m_MenuItemLicenseActivationInMainMenuStrip.Image")));
            this.m_MenuItemLicenseActivationInMainMenuStrip.ImageTransparentColor = Color.Teal;
            this.m_MenuItemLicenseActivationInMainMenuStrip.Name = "m_MenuItemLicenseActivationInMainMenuStrip";
            this.m_MenuItemLicenseActivationInMainMenuStrip.Size = new Size(182, 22);
            this.m_MenuItemLicenseActivationInMainMenuStrip.Text = "EX版へアップグレード(&L)";
            this.m_MenuItemLicenseActivationInMainMenuStrip.Click += new EventHandler(this.MenuItemLicenseActivationInMainMenuStrip_Click);
            //
            // m_HelpMenuSeparator2InMainMenuStrip
            //
            this.m_HelpMenuSeparator2InMainMenuStrip.Name = "m_HelpMenuSeparator2InMainMenuStrip";
            this.m_HelpMenuSeparator2InMainMenuStrip.Size = new Size(179, 6);
            //
            // m_MenuItemUpdateInMainMenuStrip
            //
            this.m_MenuItemUpdateInMainMenuStrip.Image = ((Image)(resources.GetObject("m_MenuItemUpdateInMainMenuStrip.Image")));
            this.m_MenuItemUpdateInMainMenuStrip.ImageTransparentColor = Color.Magenta;
            this.m_MenuItemUpdateInMainMenuStrip.Name = "m_MenuItemUpdateInMainMenuStrip";
            this.m_MenuItemUpdateInMainMenuStrip.Size = new Size(182, 22);
            this.m_MenuItemUpdateInMainMenuStrip.Text = "アップデート(&U)";
            this.m_MenuItemUpdateInMainMenuStrip.Click += new EventHandler(this.MenuItemUpdateInMainMenuStrip_Click);
            //
            // m_MenuItemShowHomePageInMainMenuStrip
            //
            this.m_MenuItemShowHomePageInMainMenuStrip.Image = ((Image)(resources.GetObject("m_MenuItemShowHomePageInMainMenuStrip.Image")));
            this.m_MenuItemShowHomePageInMainMenuStrip.ImageTransparentColor = Color.Magenta;
            this.m_MenuItemShowHomePageInMainMenuStrip.Name = "m_MenuItemShowHomePageInMainMenuStrip";
            this.m_MenuItemShowHomePageInMainMenuStrip.Size = new Size(182, 22);
            this.m_MenuItemShowHomePageInMainMenuStrip.Text = "ホームページ(&P)";
            this.m_MenuItemShowHomePageInMainMenuStrip.Click += new EventHandler(this.MenuItemShowHomePageInMainMenuStrip_Click);
            //
            // m_HelpMenuSeparator3InMainMenuStrip
            //
            this.m_HelpMenuSeparator3InMainMenuStrip.Name = "m_HelpMenuSeparator3InMainMenuStrip";
            this.m_HelpMenuSeparator3InMainMenuStrip.Size = new Size(179, 6);
            //
            // m_AboutMenuItemInMainMenuStrip
            //
            this.m_AboutMenuItemInMainMenuStrip.Image = ((Image)(resources.GetObject("m_AboutMenuItemInMainMenuStrip.Image")));
            this.m_AboutMenuItemInMainMenuStrip.ImageTransparentColor = Color.Magenta;
            this.m_AboutMenuItemInMainMenuStrip.Name = "m_AboutMenuItemInMainMenuStrip";
            this.m_AboutMenuItemInMainMenuStrip.Size = new Size(182, 22);
            this.m_AboutMenuItemInMainMenuStrip.Text = "バージョン情報(&A)";
            this.m_AboutMenuItemInMainMenuStrip.Click += new EventHandler(this.AboutMenuItemInMainMenuStrip_Click);
            //
            // MainForm
            //
            this.AllowDrop = true;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackgroundImage = ((Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = new Size(1847, 499);
            this.Controls.Add(this.m_FormatToolStrip);
            this.Controls.Add(this.m_StatusStrip);
            this.Controls.Add(this.m_MidiToolStrip);
            this.Controls.Add(this.m_StandardToolStrip);
            this.Controls.Add(this.m_MainMenuStrip);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.KeyPreview = true;
            this.MainMenuStrip = this.m_MainMenuStrip;
            this.Name = "MainForm";
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "\"アプリケーションタイトル\"";
            this.FormClosing += new FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new EventHandler(this.MainForm_Load);
            this.MdiChildActivate += new EventHandler(this.MainForm_MdiChildActivate);
            this.DragDrop += new DragEventHandler(this.MainForm_DragDrop);
            this.DragEnter += new DragEventHandler(this.MainForm_DragEnter);
            this.KeyDown += new KeyEventHandler(this.MainForm_KeyDown);
            this.m_ContextMenuStripOnChordRichTextBox.ResumeLayout(false);
            this.m_FormatToolStrip.ResumeLayout(false);
            this.m_FormatToolStrip.PerformLayout();
            this.m_StatusStrip.ResumeLayout(false);
            this.m_StatusStrip.PerformLayout();
            this.m_MidiToolStrip.ResumeLayout(false);
            this.m_MidiToolStrip.PerformLayout();
            this.m_StandardToolStrip.ResumeLayout(false);
            this.m_StandardToolStrip.PerformLayout();
            this.m_MainMenuStrip.ResumeLayout(false);
            this.m_MainMenuStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion InitializeComponent メソッド
    }
}

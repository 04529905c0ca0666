/*
 * Routes menu, standard-toolbar and format-toolbar events of the MDI main window to shared private
 * methods, so a menu item and its matching button run the same code. Most commands act on
 * ActiveChildForm, and the edit, view, insert and format commands do nothing when no child
 * document is active. Line-visibility options and the accidental mark are instead pushed to every
 * ChildForm in MdiChildren, and the menu check state and the toolbar control are kept equal. The
 * time-base and middle-C boxes of the standard and MIDI toolbars are kept in step and copied to
 * the keyboard input window. The find and replace windows are handled so that showing one hides
 * the other.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ChildFormClassLibrary;

namespace MainFormClassLibrary
{
    /// <summary>
    /// メインフォーム ( メニュー、ツールバー、書式バーのイベント処理 )
    /// メニューの項目とツールバーのボタンは、同じ処理を呼び出します。
    /// </summary>
    public partial class MainForm
    {
        #region ファイル
        /// <summary>
        /// The menu item and the standard toolbar button both start the same wizard-based new-file
        /// flow.
        /// </summary>
        private void MenuCreateNewFileItemInMainMenuStrip_Click(object sender, EventArgs e)
        {
            CreateNewFileWithWizard();
        }

        private void ButtonCreateNewFileInStandardToolStrip_Click(object sender, EventArgs e)
        {
            CreateNewFileWithWizard();
        }

        private void OpenMenuItemInMainMenuStrip_Click(object sender, EventArgs e)
        {
            Open();
        }

        private void OpenButtonInStandardToolStrip_Click(object sender, EventArgs e)
        {
            Open();
        }

        private void SaveMenuItemInMainMenuStrip_Click(object sender, EventArgs e)
        {
            // Passes ActiveChildForm as it is, without the null check that the edit handlers below
            // make before they call into the child form.
            SaveFile(ActiveChildForm);
        }

        private void SaveButtonInStandardToolStrip_Click(object sender, EventArgs e)
        {
            SaveFile(ActiveChildForm);
        }

        private void SaveAsMenuItemInMainMenuStrip_Click(object sender, EventArgs e)
        {
            // Save As has only a menu entry here and shares the same argument as Save.
            SaveFileAs(ActiveChildForm);
        }

        private void MenuItemSaveAllInMainMenuStrip_Click(object sender, EventArgs e)
        {
            SaveAllFiles();
        }

        private void ButtonSaveAllInStandardToolStrip_Click(object sender, EventArgs e)
        {
            SaveAllFiles();
        }

        private void MenuItemPageSettingInMainMenuStrip_Click(object sender, EventArgs e)
        {
            ShowPageSetupDialog();
        }

        private void MenuItemShowPrintPreviewInMainMenuStrip_Click(object sender, EventArgs e)
        {
            // The menu item and the toolbar button preview with PrintPreviewRange.All. The
            // separate menu item below passes SelectedText instead.
            ShowPrintPreview(PrintPreviewRange.All);
        }

        private void ButtonShowPrintPreviewInStandardToolStrip_Click(object sender, EventArgs e)
        {
            ShowPrintPreview(PrintPreviewRange.All);
        }

        private void MenuItemShowPrintPreviewSelectedRangeInMainMenuStrip_Click(object sender, EventArgs e)
        {
            ShowPrintPreview(PrintPreviewRange.SelectedText);
        }

        private void PrintMenuItemInMainMenuStrip_Click(object sender, EventArgs e)
        {
            Print();
        }

        private void PrintButtonInStandardToolStrip_Click(object sender, EventArgs e)
        {
            Print();
        }

        private void ExitMenuItemInMainMenuStrip_Click(object sender, EventArgs e)
        {
            // Closing the main form runs the normal WinForms closing sequence, so exiting from the
            // menu goes through the same path as closing the window.
            Close();
        }
        #endregion ファイル

        #region 編集
        private void UndoMenuItemInMainMenuStrip_Click(object sender, EventArgs e)
        {
            Undo();
        }

        private void UndoButtonInStandardToolStrip_Click(object sender, EventArgs e)
        {
            Undo();
        }

        /// <summary>
        /// UpdateUndoRedoItems runs after the child form's Undo, so the undo/redo items reflect the
        /// history after the step has been taken, not before it.
        /// </summary>
        private void Undo()
        {
            if (ActiveChildForm != null)
            {
                ActiveChildForm.Undo();
                UpdateUndoRedoItems();
            }
        }

        private void RedoMenuItemInMainMenuStrip_Click(object sender, EventArgs e)
        {
            Redo();
        }

        private void RedoButtonInStandardToolStrip_Click(object sender, EventArgs e)
        {
            Redo();
        }

        /// <summary>
        /// Mirrors Undo: the child form steps forward first, and only then are the undo/redo items
        /// refreshed to match the new history position.
        /// </summary>
        private void Redo()
        {
            if (ActiveChildForm != null)
            {
                ActiveChildForm.Redo();
                UpdateUndoRedoItems();
            }
        }

        private void CutMenuItemInMainMenuStrip_Click(object sender, EventArgs e)
        {
            Cut();
        }

        private void CutButtonInStandardToolStrip_Click(object sender, EventArgs e)
        {
            Cut();
        }

        /// <summary>
        /// Unlike Undo and Redo, Cut does not refresh the undo/redo items here.
        /// </summary>
        private void Cut()
        {
            if (ActiveChildForm != null)
            {
                ActiveChildForm.Cut();
            }
        }

        private void CopyMenuItemInMainMenuStrip_Click(object sender, EventArgs e)
        {
            Copy();
        }

        private void CopyButtonInStandardToolStrip_Click(object sender, EventArgs e)
        {
            Copy();
        }

        private void Copy()
        {
            if (ActiveChildForm != null)
            {
                ActiveChildForm.Copy();
            }
        }

        private void PasteMenuItemInMainMenuStrip_Click(object sender, EventArgs e)
        {
            Paste();
        }

        private void PasteButtonInStandardToolStrip_Click(object sender, EventArgs e)
        {
            Paste();
        }

        private void Paste()
        {
            if (ActiveChildForm != null)
            {
                ActiveChildForm.Paste();
            }
        }

        /// <summary>
        /// PasteText has only a menu entry and is a separate command from Paste, which the toolbar
        /// button also reaches.
        /// </summary>
        private void MenuItemPasteTextInMainMenuStrip_Click(object sender, EventArgs e)
        {
            if (ActiveChildForm != null)
            {
                ActiveChildForm.PasteText();
            }
        }

        private void MenuItemSelectAllInMainMenuStrip_Click(object sender, EventArgs e)
        {
            if (ActiveChildForm != null)
            {
                ActiveChildForm.SelectAll();
            }
        }

        /// <summary>
        /// Jump is handed entirely to the active child form. Nothing is shown when no document is
        /// open.
        /// </summary>
        private void JumpMenuItemInMainMenuStrip_Click(object sender, EventArgs e)
        {
            if (ActiveChildForm != null)
            {
                ActiveChildForm.Jump();
            }
        }

        private void FindMenuItemInMainMenuStrip_Click(object sender, EventArgs e)
        {
            // The active child is read once, so the null check and both calls below use the same
            // document even if activation changes in between.
            ChildForm childForm = ActiveChildForm;

            if (childForm != null)
            {
                // Hiding the replace window first keeps the find and replace windows from being
                // shown together. The current selection is handed over so the window opens with
                // it.
                m_ReplaceForm.Hide();
                m_FindForm.Show(this, childForm, childForm.SelectedText);
            }
        }

        private void ReplaceMenuItemInMainMenuStrip_Click(object sender, EventArgs e)
        {
            ChildForm childForm = ActiveChildForm;

            if (childForm != null)
            {
                // The reverse of the find handler: the find window is hidden before the replace
                // window is shown for the same child form and selection.
                m_FindForm.Hide();
                m_ReplaceForm.Show(this, childForm, childForm.SelectedText);
            }
        }

        /// <summary>
        /// 罫線の文字を挿入します。
        /// </summary>
        private void InsertRuledLine(string strRuledLine)
        {
            // Assigning to the child form's SelectedText puts the box-drawing character in the
            // place of the current selection.
            if (ActiveChildForm != null)
            {
                ActiveChildForm.SelectedText = strRuledLine;
            }
        }

        private void MenuItemRuledVerticalLineInMainMenuStrip_Click(object sender, EventArgs e)
        {
            // Each ruled-line character has a main-menu item and a format-toolbar button that pass
            // the same character, so both stay in agreement.
            InsertRuledLine("│");
        }

        private void ButtonRuledVerticalLineInFormatToolStrip_Click(object sender, EventArgs e)
        {
            InsertRuledLine("│");
        }

        private void MenuItemRuledLeftEndLineInMainMenuStrip_Click(object sender, EventArgs e)
        {
            InsertRuledLine("├");
        }

        private void ButtonRuledLineLeftEndInFormatToolStrip_Click(object sender, EventArgs e)
        {
            InsertRuledLine("├");
        }

        private void MenuItemRuledHorizontalLineInMainMenuStrip_Click(object sender, EventArgs e)
        {
            InsertRuledLine("─");
        }

        private void ButtonRuledHorizontalLineInFormatToolStrip_Click(object sender, EventArgs e)
        {
            InsertRuledLine("─");
        }

        private void MenuItemRuledCrossLineInMainMenuStrip_Click(object sender, EventArgs e)
        {
            InsertRuledLine("┼");
        }

        private void ButtonRuledCrossLineInFormatToolStrip_Click(object sender, EventArgs e)
        {
            InsertRuledLine("┼");
        }

        private void MenuItemRuledRightEndLineInMainMenuStrip_Click(object sender, EventArgs e)
        {
            InsertRuledLine("┤");
        }

        private void ButtonRuledLineRightEndInFormatToolStrip_Click(object sender, EventArgs e)
        {
            InsertRuledLine("┤");
        }

        /// <summary>
        /// 拍の罫線のイメージを挿入します。
        /// </summary>
        private void InsertBeatImage(Bitmap beatImageResource, int nBeat)
        {
            // The beat count travels with the bitmap, so the child form gets both the picture and
            // the number it stands for.
            if (ActiveChildForm != null)
            {
                ActiveChildForm.InsertBeatImage(beatImageResource, nBeat);
            }
        }

        private void MenuItemRuledLine1BeatInMainMenuStrip_Click(object sender, EventArgs e)
        {
            // Pairs the one-beat bitmap with 1. The handlers below pair the two-, three- and
            // four-beat bitmaps with 2, 3 and 4 in the same way.
            InsertBeatImage(Project.Properties.Resources.OneBeatBitmap, 1);
        }

        private void ButtonRuledLine1BeatInFormatToolStrip_Click(object sender, EventArgs e)
        {
            InsertBeatImage(Project.Properties.Resources.OneBeatBitmap, 1);
        }

        private void MenuItemRuledLine2BeatsInMainMenuStrip_Click(object sender, EventArgs e)
        {
            InsertBeatImage(Project.Properties.Resources.TwoBeatsBitmap, 2);
        }

        private void ButtonRuledLine2BeatsInFormatToolStrip_Click(object sender, EventArgs e)
        {
            InsertBeatImage(Project.Properties.Resources.TwoBeatsBitmap, 2);
        }

        private void MenuItemRuledLine3BeatsInMainMenuStrip_Click(object sender, EventArgs e)
        {
            InsertBeatImage(Project.Properties.Resources.ThreeBeatsBitmap, 3);
        }

        private void ButtonRuledLine3BeatsInFormatToolStrip_Click(object sender, EventArgs e)
        {
            InsertBeatImage(Project.Properties.Resources.ThreeBeatsBitmap, 3);
        }

        private void MenuItemRuledLine4BeatsInMainMenuStrip_Click(object sender, EventArgs e)
        {
            InsertBeatImage(Project.Properties.Resources.FourBeatsBitmap, 4);
        }

        private void ButtonRuledLine4BeatsInFormatToolStrip_Click(object sender, EventArgs e)
        {
            InsertBeatImage(Project.Properties.Resources.FourBeatsBitmap, 4);
        }

        private void MenuItemInsertKeyBoardImageInMainMenuStrip_Click(object sender, EventArgs e)
        {
            InsertKeyBoardImage();
        }

        private void ButtonInsertKeyBoardImageInStandardToolStrip_Click(object sender, EventArgs e)
        {
            InsertKeyBoardImage();
        }

        /// <summary>
        /// Shared by the menu item and the standard toolbar button, with the same null guard as the
        /// other insert commands.
        /// </summary>
        private void InsertKeyBoardImage()
        {
            if (ActiveChildForm != null)
            {
                ActiveChildForm.InsertKeyBoardImage();
            }
        }

        /// <summary>
        /// Inserting images for all chords, and both delete commands below, have only menu entries
        /// and go straight to the active child form.
        /// </summary>
        private void MenuItemInsertKeyBoardImagesOfAllChordsInMainMenuStrip_Click(object sender, EventArgs e)
        {
            if (ActiveChildForm != null)
            {
                ActiveChildForm.InsertKeyBoardImagesOfAllChords();
            }
        }

        private void MenuItemDeleteKeyBoardImagesInSelectedTextInMainMenuStrip_Click(object sender, EventArgs e)
        {
            if (ActiveChildForm != null)
            {
                ActiveChildForm.DeleteKeyBoardImagesInSelectedText();
            }
        }

        private void MenuItemDeleteAllKeyBoardImagesInMainMenuStrip_Click(object sender, EventArgs e)
        {
            if (ActiveChildForm != null)
            {
                ActiveChildForm.DeleteAllKeyBoardImages();
            }
        }
        #endregion 編集

        #region 表示
        private void MenuItemVisibleToolBarInMainMenuStrip_CheckedChanged(object sender, EventArgs e)
        {
            // One menu check controls two strips: both the standard and the MIDI toolbars are
            // shown or hidden together.
            m_StandardToolStrip.Visible = m_MenuItemVisibleToolBarInMainMenuStrip.Checked;
            m_MidiToolStrip.Visible = m_MenuItemVisibleToolBarInMainMenuStrip.Checked;
        }

        private void MenuItemVisibleFormatBarInMainMenuStrip_CheckedChanged(object sender, EventArgs e)
        {
            // The format bar and the status bar below each have their own menu check, mapped
            // directly to Visible.
            m_FormatToolStrip.Visible = m_MenuItemVisibleFormatBarInMainMenuStrip.Checked;
        }

        private void MenuItemVisibleStatusBarInMainMenuStrip_CheckedChanged(object sender, EventArgs e)
        {
            m_StatusStrip.Visible = m_MenuItemVisibleStatusBarInMainMenuStrip.Checked;
        }

        /// <summary>
        /// 余白、中央、用紙幅の線の表示 / 非表示を、メニュー、ボタン、すべての文書にそろえます。
        /// </summary>
        private void SetVisibleLine(ToolStripMenuItem menuItem, ToolStripButton button, bool fVisible, Action<ChildForm, bool> setVisible)
        {
            // Writing both Checked values brings the control that was not clicked to the same
            // state as the one that was. Each open ChildForm then receives the value through
            // setVisible.
            menuItem.Checked = fVisible;
            button.Checked = fVisible;
            foreach (Form form in MdiChildren)
            {
                // MdiChildren can hold forms of other types, and only ChildForm instances carry
                // the line-visibility properties.
                if (form is ChildForm)
                {
                    setVisible((ChildForm)form, fVisible);
                }
            }
        }

        private void SetVisibleLineOfLeftMargin(bool fVisible)
        {
            // The lambda picks which property is written. Clicking the left-margin button with
            // Checked true checks the menu item and sets VisibleLineOfLeftMargin = true on every
            // open ChildForm.
            SetVisibleLine(m_MenuItemVisibleLineOfLeftMarginInMainMenuStrip, m_ButtonVisibleLineOfLeftMarginInStandardToolStrip, fVisible, (childForm, f) => childForm.VisibleLineOfLeftMargin = f);
        }

        private void MenuItemVisibleLineOfLeftMarginInMainMenuStrip_Click(object sender, EventArgs e)
        {
            // The clicked control's own Checked state is the source value. SetVisibleLine then
            // copies it to the matching toolbar button.
            SetVisibleLineOfLeftMargin(m_MenuItemVisibleLineOfLeftMarginInMainMenuStrip.Checked);
        }

        private void ButtonVisibleLineOfLeftMarginInStandardToolStrip_Click(object sender, EventArgs e)
        {
            SetVisibleLineOfLeftMargin(m_ButtonVisibleLineOfLeftMarginInStandardToolStrip.Checked);
        }

        private void SetVisibleLineOfRightMargin(bool fVisible)
        {
            // Same pattern as the left margin, writing VisibleLineOfRightMargin. The center-line
            // and paper-width helpers below differ only in the controls and the property they
            // pass.
            SetVisibleLine(m_MenuItemVisibleLineOfRightMarginInMainMenuStrip, m_ButtonVisibleLineOfRightMarginInStandardToolStrip, fVisible, (childForm, f) => childForm.VisibleLineOfRightMargin = f);
        }

        private void MenuItemVisibleLineOfRightMarginInMainMenuStrip_Click(object sender, EventArgs e)
        {
            SetVisibleLineOfRightMargin(m_MenuItemVisibleLineOfRightMarginInMainMenuStrip.Checked);
        }

        private void ButtonVisibleLineOfRightMarginInStandardToolStrip_Click(object sender, EventArgs e)
        {
            SetVisibleLineOfRightMargin(m_ButtonVisibleLineOfRightMarginInStandardToolStrip.Checked);
        }

        private void SetVisibleCenterLine(bool fVisible)
        {
            SetVisibleLine(m_MenuItemVisibleCenterLineInMainMenuStrip, m_ButtonVisibleCenterLineInStandardToolStrip, fVisible, (childForm, f) => childForm.VisibleCenterLine = f);
        }

        private void MenuItemVisibleCenterLineInMainMenuStrip_Click(object sender, EventArgs e)
        {
            SetVisibleCenterLine(m_MenuItemVisibleCenterLineInMainMenuStrip.Checked);
        }

        private void ButtonVisibleCenterLineInStandardToolStrip_Click(object sender, EventArgs e)
        {
            SetVisibleCenterLine(m_ButtonVisibleCenterLineInStandardToolStrip.Checked);
        }

        private void SetVisibleLineOfPaperWidth(bool fVisible)
        {
            SetVisibleLine(m_MenuItemVisibleLineOfPaperWidthInMainMenuStrip, m_ButtonVisibleLineOfPaperWidthInStandardToolStrip, fVisible, (childForm, f) => childForm.VisibleLineOfPaperWidth = f);
        }

        private void MenuItemVisibleLineOfPaperWidthInMainMenuStrip_Click(object sender, EventArgs e)
        {
            SetVisibleLineOfPaperWidth(m_MenuItemVisibleLineOfPaperWidthInMainMenuStrip.Checked);
        }

        private void ButtonVisibleLineOfPaperWidthInStandardToolStrip_Click(object sender, EventArgs e)
        {
            SetVisibleLineOfPaperWidth(m_ButtonVisibleLineOfPaperWidthInStandardToolStrip.Checked);
        }

        private void MenuItemShowOutputFormInMainMenuStrip_Click(object sender, EventArgs e)
        {
            // The output window is shown through ShowOutputForm and needs no active document here.
            ShowOutputForm();
        }

        private void ZoomComboBoxInStandardToolStrip_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Choosing a preset applies it at once. Typed text is applied only when Enter is
            // pressed, through the KeyDown handler below.
            SetZoom();
        }

        private void ZoomComboBoxInStandardToolStrip_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                SetZoom();
                // Marking the Enter key handled stops it from being processed further after the
                // zoom has been applied.
                e.Handled = true;
            }
        }

        /// <summary>
        /// ズームのボックスの値 ( % ) を、アクティブな文書に設定します。
        /// </summary>
        private void SetZoom()
        {
            int nZoom;

            // "%" and surrounding spaces are removed before parsing, so "150%" and " 150 " both
            // give 150. Text that is not an int, such as "abc", leaves the zoom unchanged and
            // shows no message. The parsed number is passed to Zoom as it is.
            if (ActiveChildForm != null &&
                int.TryParse(m_ZoomComboBoxInStandardToolStrip.Text.Replace("%", string.Empty).Trim(), out nZoom))
            {
                ActiveChildForm.Zoom = nZoom;
            }
        }
        #endregion 表示

        #region MIDI
        private void MenuItemCreateSmfInMainMenuStrip_Click(object sender, EventArgs e)
        {
            // The menu item and the toolbar button share CreateSmf. The cancel pair below shares
            // CreateSmfCancel.
            CreateSmf();
        }

        private void ButtonCreateSmfInStandardToolStrip_Click(object sender, EventArgs e)
        {
            CreateSmf();
        }

        private void MenuItemCreateSmfCancelInMainMenuStrip_Click(object sender, EventArgs e)
        {
            CreateSmfCancel();
        }

        private void ButtonCreateSmfCancelInStandardToolStrip_Click(object sender, EventArgs e)
        {
            CreateSmfCancel();
        }

        private void MenuItemShowArrangeFormInMainMenuStrip_Click(object sender, EventArgs e)
        {
            ShowArrangeForm();
        }

        private void ButtonShowArrangeFormInStandardToolStrip_Click(object sender, EventArgs e)
        {
            ShowArrangeForm();
        }

        private void MenuItemShowMidiPlayerFormInMainMenuStrip_Click(object sender, EventArgs e)
        {
            // The MIDI player window, like the arrange window above, is opened without checking
            // for an active document.
            ShowMidiPlayerForm();
        }

        private void ButtonShowMidiPlayerFormInStandardToolStrip_Click(object sender, EventArgs e)
        {
            ShowMidiPlayerForm();
        }

        // タイムベースのボックスは、標準ツールバーと MIDI ツールバーで同じ値にする
        private void TimeBaseComboBoxInStandardToolStrip_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The value is read from the sender, so the handler works for whichever toolbar box
            // raised the event.
            DeltaTimeComboBoxClassLibrary.TimeBase timeBase =
                ((ToolStripTimeBaseComboBoxClassLibrary.ToolStripTimeBaseComboBox)sender).TimeBase;

            // A box is written only when it differs. If setting a box raises this handler again,
            // both boxes already hold the value, so the second pass changes nothing and the calls
            // stop.
            if (m_TimeBaseComboBoxInStandardToolStrip.TimeBase != timeBase)
            {
                m_TimeBaseComboBoxInStandardToolStrip.TimeBase = timeBase;
            }
            if (m_TimeBaseComboBoxInMidiToolStrip.TimeBase != timeBase)
            {
                m_TimeBaseComboBoxInMidiToolStrip.TimeBase = timeBase;
            }
            // The keyboard input window is updated as well, so notes entered there use the time
            // base now shown on the toolbars.
            m_FormKeyBoardInput.TimeBase = timeBase;
        }

        // 中央のドのボックスは、標準ツールバーと MIDI ツールバーで同じ値にする
        private void MiddleCComboBoxInStandardToolStrip_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same scheme as the time base: the sender's middle-C value is copied to whichever
            // toolbar box differs, which stops repeated events once both agree.
            MiddleCComboBoxClassLibrary.MiddleC middleC =
                ((ToolStripMiddleCComboBoxClassLibrary.ToolStripMiddleCComboBox)sender).MiddleC;

            if (m_MiddleCComboBoxInStandardToolStrip.MiddleC != middleC)
            {
                m_MiddleCComboBoxInStandardToolStrip.MiddleC = middleC;
            }
            if (m_MiddleCComboBoxInMidiToolStrip.MiddleC != middleC)
            {
                m_MiddleCComboBoxInMidiToolStrip.MiddleC = middleC;
            }
            // Keeps the keyboard input window's note numbering in line with the middle-C setting
            // shown on the toolbars.
            m_FormKeyBoardInput.MiddleC = middleC;
        }
        #endregion MIDI

        #region 移調
        private void TransposeMenuItemInMainMenuStrip_Click(object sender, EventArgs e)
        {
            // The item's Tag holds the semitone count as text: Tag "-1" lowers by one semitone,
            // and "2" raises by a whole tone. A Tag that is not a numeric string makes the cast or
            // int.Parse throw.
            TransposeText(int.Parse((string)((ToolStripItem)sender).Tag));
        }

        private void TransposeButtonInStandardToolStrip_Click(object sender, EventArgs e)
        {
            TransposeText(int.Parse((string)((ToolStripItem)sender).Tag));
        }

        /// <summary>
        /// アクティブな文書のコードを移調します ( 半音単位 )。
        /// </summary>
        private void TransposeText(int nTranspose)
        {
            if (ActiveChildForm != null)
            {
                // Only the active document is transposed. The other open documents keep their
                // chords.
                ActiveChildForm.Transpose(nTranspose);
            }
        }

        private void MenuItemSharpNotationInMainMenuStrip_Click(object sender, EventArgs e)
        {
            SetAccidentalMark(ChordClassLibrary.AccidentalMark.Sharp);
        }

        private void MenuItemFlatNotationInMainMenuStrip_Click(object sender, EventArgs e)
        {
            SetAccidentalMark(ChordClassLibrary.AccidentalMark.Flat);
        }

        private void ComboBoxAccidentalMarkInStandardToolStrip_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 means Sharp, and any other index means Flat. SetAccidentalMark writes the
            // index back in the same way.
            SetAccidentalMark((m_ComboBoxAccidentalMarkInStandardToolStrip.SelectedIndex == 0) ?
                ChordClassLibrary.AccidentalMark.Sharp : ChordClassLibrary.AccidentalMark.Flat);
        }

        /// <summary>
        /// 移調の時に使う臨時記号 ( ♯ / ♭ ) を設定します。
        /// </summary>
        private void SetAccidentalMark(ChordClassLibrary.AccidentalMark accidentalMark)
        {
            // Both menu items are set from one flag, so exactly one of Sharp or Flat is checked.
            bool fSharp = accidentalMark == ChordClassLibrary.AccidentalMark.Sharp;

            m_MenuItemSharpNotationInMainMenuStrip.Checked = fSharp;
            m_MenuItemFlatNotationInMainMenuStrip.Checked = !fSharp;
            // Setting SelectedIndex raises SelectedIndexChanged, which calls this method again.
            // The check makes that nested call find the box already right, so it returns without
            // another write.
            if (m_ComboBoxAccidentalMarkInStandardToolStrip.SelectedIndex != (fSharp ? 0 : 1))
            {
                m_ComboBoxAccidentalMarkInStandardToolStrip.SelectedIndex = fSharp ? 0 : 1;
            }
            // Every open ChildForm gets the mark, not only the active one, so later transpositions
            // in any document use the chosen notation.
            foreach (Form form in MdiChildren)
            {
                if (form is ChildForm)
                {
                    ((ChildForm)form).AccidentalMark = accidentalMark;
                }
            }
        }
        #endregion 移調

        #region 書式
        private void MenuItemShowFontDialogInMainMenuStrip_Click(object sender, EventArgs e)
        {
            // ActiveChildForm is passed without a null check, as with the save commands.
            ShowFontDialog(ActiveChildForm);
        }

        private void MenuItemSetChordFontInMainMenuStrip_Click(object sender, EventArgs e)
        {
            if (ActiveChildForm != null)
            {
                // Applies the chord font and color stored in the option window to the active
                // document.
                ActiveChildForm.SetChordFont(m_OptionForm.ChordFont, m_OptionForm.ChordFontColor);
            }
        }

        private void FontNameComboBoxInFormatToolStrip_SelectedIndexChanged(object sender, EventArgs e)
        {
            // m_fUpdatingFormatToolStrip is set while the toolbar is being filled from the
            // selection, so those programmatic changes are not written back into the text.
            // SelectedIndex >= 0 skips text that matches no list item.
            if (!m_fUpdatingFormatToolStrip && ActiveChildForm != null &&
                m_FontNameComboBoxInFormatToolStrip.SelectedIndex >= 0)
            {
                ActiveChildForm.SetSelectionFont((string)m_FontNameComboBoxInFormatToolStrip.SelectedItem);
                // Focus returns keyboard input to the document after the font has been picked from
                // the toolbar.
                ActiveChildForm.Focus();
            }
        }

        private void FontSizeComboBoxInFormatToolStrip_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The same update guard as the font name applies. The Enter path below is not guarded,
            // because it only runs on a key the user pressed.
            if (!m_fUpdatingFormatToolStrip)
            {
                SetSelectionFontSize();
            }
        }

        private void FontSizeComboBoxInFormatToolStrip_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                SetSelectionFontSize();
                e.Handled = true;
            }
        }

        /// <summary>
        /// フォントサイズのボックスの値を、選択範囲に設定します。
        /// </summary>
        private void SetSelectionFontSize()
        {
            float fontSize;

            if (ActiveChildForm == null)
            {
                return;
            }
            // With a range of 8 to 72, "10.5" sets 10.5, while "100" or "abc" shows the message
            // and leaves the font unchanged. The text is parsed with the current culture.
            if (!float.TryParse(m_FontSizeComboBoxInFormatToolStrip.Text, out fontSize) ||
                fontSize < m_OptionForm.MinFontSize || fontSize > m_OptionForm.MaxFontSize)
            {
                // The message names the allowed range, built from the option window's minimum and
                // maximum font sizes.
                ErrMsg(string.Format("{0} から {1} までの数値を入力してください。",
                    m_OptionForm.MinFontSize, m_OptionForm.MaxFontSize));
                return;
            }
            ActiveChildForm.SetSelectionFont(fontSize);
            ActiveChildForm.Focus();
        }

        private void BoldButtonInFormatToolStrip_Click(object sender, EventArgs e)
        {
            if (ActiveChildForm != null)
            {
                // Passes the button's Checked state as the on/off value for bold. The italic and
                // underline buttons below follow the same pattern.
                ActiveChildForm.SetSelectionFontBold(m_BoldButtonInFormatToolStrip.Checked);
            }
        }

        private void ItalicButtonInFormatToolStrip_Click(object sender, EventArgs e)
        {
            if (ActiveChildForm != null)
            {
                ActiveChildForm.SetSelectionFontItalic(m_ItalicButtonInFormatToolStrip.Checked);
            }
        }

        private void UnderLineButtonInFormatToolStrip_Click(object sender, EventArgs e)
        {
            if (ActiveChildForm != null)
            {
                ActiveChildForm.SetSelectionFontUnderLine(m_UnderLineButtonInFormatToolStrip.Checked);
            }
        }

        // ボタン : 今の色を選択範囲に設定する
        private void FontColorSplitButtonInFormatToolStrip_ButtonClick(object sender, EventArgs e)
        {
            // Applies the color already stored in m_FontColor without opening a dialog. This
            // handler also finishes the drop-down path below.
            if (ActiveChildForm != null)
            {
                ActiveChildForm.SetSelectionColor(m_FontColor);
            }
        }

        // ドロップダウン : 色を選び、選択範囲に設定する
        private void FontColorSplitButtonInFormatToolStrip_DropDownOpening(object sender, EventArgs e)
        {
            // Opening the drop-down shows a color dialog that starts at the current color, and the
            // using block disposes it afterwards. Cancel leaves both the stored color and the text
            // unchanged.
            using (ColorDialog colorDialog = new ColorDialog())
            {
                colorDialog.Color = m_FontColor;
                if (colorDialog.ShowDialog(this) == DialogResult.OK)
                {
                    // On OK the new color is stored, the button's display is refreshed, and the
                    // color is applied to the selection by reusing the ButtonClick handler.
                    m_FontColor = colorDialog.Color;
                    UpdateFontColorSplitButton();
                    FontColorSplitButtonInFormatToolStrip_ButtonClick(sender, e);
                }
            }
        }
        #endregion 書式

        #region ツール
        private void MenuItemPlayTextInMainMenuStrip_Click(object sender, EventArgs e)
        {
            PlayText();
        }

        private void ButtonPlayTextInStandardToolStrip_Click(object sender, EventArgs e)
        {
            PlayText();
        }

        private void MenuItemPlayChordInMainMenuStrip_Click(object sender, EventArgs e)
        {
            // false plays the chord's notes together. The arpeggio handlers below pass true to the
            // same method.
            PlayChord(false);
        }

        private void ButtonPlayChordInStandardToolStrip_Click(object sender, EventArgs e)
        {
            PlayChord(false);
        }

        private void MenuItemPlayChordByArpeggioInMainMenuStrip_Click(object sender, EventArgs e)
        {
            PlayChord(true);
        }

        private void ButtonPlayChordByArpeggioInStandardToolStrip_Click(object sender, EventArgs e)
        {
            PlayChord(true);
        }

        private void StopMenuItemInMainMenuStrip_Click(object sender, EventArgs e)
        {
            // The menu item and the button share StopAll.
            StopAll();
        }

        private void StopButtonInStandardToolStrip_Click(object sender, EventArgs e)
        {
            StopAll();
        }

        private void MenuItemShowFormScoreInputInMainMenuStrip_Click(object sender, EventArgs e)
        {
            ShowFormScoreInput();
        }

        private void ButtonShowFormScoreInputInStandardToolStrip_Click(object sender, EventArgs e)
        {
            ShowFormScoreInput();
        }

        /// <summary>
        /// 五線譜入力ウインドウを、アクティブな文書に入力するように表示します。
        /// </summary>
        private void ShowFormScoreInput()
        {
            ChildForm childForm = ActiveChildForm;

            if (childForm != null)
            {
                // TimeBase and MiddleC are copied in before every Show, so the window uses the
                // current toolbar values even if they changed while it was hidden.
                m_FormScoreInput.TimeBase = TimeBase;
                m_FormScoreInput.MiddleC = MiddleC;
                m_FormScoreInput.Show(this, childForm, childForm.SelectedText);
            }
        }

        private void MenuItemShowFormKeyBoardInputInMainMenuStrip_Click(object sender, EventArgs e)
        {
            ShowFormKeyBoardInput();
        }

        private void ButtonShowFormKeyBoardInputInStandardToolStrip_Click(object sender, EventArgs e)
        {
            ShowFormKeyBoardInput();
        }

        /// <summary>
        /// 鍵盤入力ウインドウを、アクティブな文書に入力するように表示します。
        /// </summary>
        private void ShowFormKeyBoardInput()
        {
            ChildForm childForm = ActiveChildForm;

            if (childForm != null)
            {
                // Same as the score input window: the current toolbar settings are copied in, then
                // the window is shown for the active document and its selection.
                m_FormKeyBoardInput.TimeBase = TimeBase;
                m_FormKeyBoardInput.MiddleC = MiddleC;
                m_FormKeyBoardInput.Show(this, childForm, childForm.SelectedText);
            }
        }

        /// <summary>
        /// ペダルのコマンドを挿入します ( 前後の単語とつながらないように空白を入れます )。
        /// </summary>
        private void InsertPedalCommand(string strCommand)
        {
            ChildForm childForm = ActiveChildForm;

            if (childForm != null)
            {
                // A space is added only on a side that is not already split. With the caret
                // between "C" and "G" and no spaces, " PedOn " is inserted, giving "C PedOn G".
                // Between existing spaces, just "PedOn" is inserted.
                childForm.SelectedText = ((!childForm.IsSplitBeforeSelectionStart) ? " " : string.Empty) +
                    strCommand + ((!childForm.IsSplitAfterSelectionEnd) ? " " : string.Empty);
            }
        }

        private void MenuItemInsertPedalOnCommandInMainMenuStrip_Click(object sender, EventArgs e)
        {
            // The on and off commands each have a menu item and a toolbar button that pass the
            // same command text.
            InsertPedalCommand("PedOn");
        }

        private void ButtonInsertPedalOnCommandInStandardToolStrip_Click(object sender, EventArgs e)
        {
            InsertPedalCommand("PedOn");
        }

        private void MenuItemInsertPedalOffCommandInMainMenuStrip_Click(object sender, EventArgs e)
        {
            InsertPedalCommand("PedOff");
        }

        private void ButtonInsertPedalOffCommandInStandardToolStrip_Click(object sender, EventArgs e)
        {
            InsertPedalCommand("PedOff");
        }

        private void MenuItemExternalToolInMainMenuStrip_Click(object sender, EventArgs e)
        {
            // Opens the option window on the page that SongListViewForm.Option selects. The
            // options menu item below opens it at page 0.
            ShowOptionForm(SongListViewClassLibrary.SongListViewForm.Option);
        }

        private void OptionMenuItemInMainMenuStrip_Click(object sender, EventArgs e)
        {
            ShowOptionForm(0);
        }
        #endregion ツール

        #region ウインドウ
        private void MenuItemMidLayoutCascadeInMainMenuStrip_Click(object sender, EventArgs e)
        {
            // LayoutMdi arranges the MDI child windows. The three handlers below use the same call
            // with the horizontal tile, vertical tile and arrange-icons layouts.
            LayoutMdi(MdiLayout.Cascade);
        }

        private void MenuItemMdiLayoutTileHorizontalInMainMenuStrip_Click(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.TileHorizontal);
        }

        private void MenuItemMdiLayoutTileVerticalInMainMenuStrip_Click(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.TileVertical);
        }

        private void MenuItemMdiLayoutArrangeIconsInMainMenuStrip_Click(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.ArrangeIcons);
        }

        private void MenuItemCloseAllWindowInMainMenuStrip_Click(object sender, EventArgs e)
        {
            // Closing all windows goes through CloseAllChildForms rather than closing each child
            // form directly here.
            CloseAllChildForms();
        }
        #endregion ウインドウ

        #region キー操作
        private void MainForm_KeyDown(object sender, KeyEventArgs e)
        {
            ChildForm childForm = ActiveChildForm;

            // Insert キーで挿入 / 上書きを切り替える
            if (e.KeyCode == Keys.Insert && e.Modifiers == Keys.None && childForm != null)
            {
                // Only Insert with no modifier keys toggles the mode. Shift+Insert and other
                // combinations are left alone, and nothing happens without an active document.
                childForm.ChangeInsertKeyMode();
                // The status label is set from the child form's mode after the toggle, showing 挿入
                // for insert and 上書き for overwrite.
                m_LabelInsertKeyModeInStatusStrip.Text =
                    (childForm.InsertKeyMode == InsertKeyMode.Insert) ? "挿入" : "上書き";
            }
        }
        #endregion キー操作
    }
}

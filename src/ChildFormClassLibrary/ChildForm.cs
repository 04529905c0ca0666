/*
 * An MDI child window that wraps one chord-aware rich text box and exposes its editing,
 * formatting, file, playback, keyboard-image and transposition features to the parent, mostly by
 * forwarding each call straight to that box. Most operation methods catch exceptions, copy the
 * message into the last-error field, usually show a dialog, and return 1 for success or -1 for
 * failure instead of throwing. Focus, text, selection, drag-and-drop and some context-menu events
 * from the box are passed up through the base form's OnMdiChild notifiers when the parent must
 * act. The constructor leaves the shared helpers (file history, save dialog, keyboard image, chord
 * player) null, so the parent must assign them through properties afterwards. The window title
 * tracks the box's modified flag with a trailing asterisk, and closing runs a save or discard
 * prompt that can cancel the close.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.ComponentModel;

namespace ChildFormClassLibrary
{
	/// <summary>
	/// ChildForm の概要の説明です。
	/// </summary>
	public class ChildForm : FormExClassLibrary.FormEx
	{
		#region フィールド
		//------------
		// フィールド
		//------------
		private string m_strCaption         = string.Empty;
		/// <summary>
		/// Message of the most recent caught failure, exposed through LastError. Apart from
		/// construction it is written only in catch blocks and never cleared on success, so it is
		/// meaningful only right after a method has returned -1.
		/// </summary>
		private string m_strLastError       = string.Empty;

		/// <summary>
		/// Save dialog supplied by the parent. It is used only when closing a modified document
		/// that cannot be overwritten in place, and it is null until the SaveTextFileDialog
		/// property is set.
		/// </summary>
		private SaveTextFileDialogClassLibrary.SaveTextFileDialog m_SaveTextFileDialog;
		/// <summary>
		/// Recent-file list supplied by the parent. LoadFile and the named SaveFile add the path to
		/// it after the box operation succeeds, so it must be assigned before either is called.
		/// </summary>
		private FileHistoryClassLibrary.FileHistory               m_FileHistory;
		/// <summary>
		/// Keyboard-image helper supplied by the parent and handed to each keyboard-image insertion
		/// method and to Transpose; the delete methods do not use it.
		/// </summary>
		private KeyBoardImageClassLibrary.KeyBoardImage           m_KeyBoardImage;
		/// <summary>
		/// Chord player supplied by the parent; PlayChord passes it to the box, and Stop halts it
		/// after the box's own playback.
		/// </summary>
		private ChordPlay2ClassLibrary.ChordPlay2                 m_ChordPlay2;
		/// <summary>
		/// Accidental and flat-notation settings that Transpose passes to the box; the constructor
		/// defaults them to Sharp and Half.
		/// </summary>
		private ChordClassLibrary.AccidentalMark                  m_AccidentalMark;
		private ChordClassLibrary.NotationOfFlat                  m_NotationOfFlat;

		/// <summary>
		/// Set by WndProc when a restore system command arrives, and consumed by the next Resize,
		/// which clears it and nudges the form width.
		/// </summary>
		private bool m_fRestore;
		/// <summary>
		/// Chooses which prompt FormClosing shows for a modified document: the free-version discard
		/// warning when true, the save confirmation when false. The constructor sets it to true.
		/// </summary>
		private bool m_fFreeVersion;

		/// <summary>
		/// Context menu of the text box. It is created on the components container, so Dispose
		/// frees it together with the other components.
		/// </summary>
		private ContextMenuStrip m_ContextMenuStripOnChordRichTextBox;
		private ToolStripMenuItem m_CutMenuItemInContextMenuStripOnChordRichTextBox;
		private ToolStripMenuItem m_CopyMenuItemInContextMenuStripOnChordRichTextBox;
		private ToolStripMenuItem m_PasteMenuItemInContextMenuStripOnChordRichTextBox;
		private ToolStripSeparator m_Separator1InContextMenuStripOnChordRichTextBox;
		/// <summary>
		/// The sharp and flat items all share one click handler, which reads the semitone offset
		/// from each item's Tag (for example "3" on Sharp3 and "-2" on Flat2).
		/// </summary>
		private ToolStripMenuItem m_Sharp1MenuItemInContextMenuStripOnChordRichTextBox;
		private ToolStripMenuItem m_Flat1MenuItemInContextMenuStripOnChordRichTextBox;
		private ToolStripMenuItem m_MenuItemPasteTextInContextMenuStripOnChordRichTextBox;
		/// <summary>
		/// Panel hosting the docked text box; Resize removes its border when the form is maximized
		/// and gives it a 3D border otherwise.
		/// </summary>
		private Panel m_ClientPanel;
		/// <summary>
		/// The editor that almost every text, file, formatting and playback member of this form
		/// delegates to. It is created in InitializeComponent, so nothing but the null-guarded Font
		/// getter may touch it before that call.
		/// </summary>
		private ChordRichTextBoxClassLibrary.ChordRichTextBox m_ChordRichTextBox;
		private ToolStripMenuItem m_MenuItemInsertKeyBoardImageInContextMenuStripOnChordRichTextBox;
		private ToolStripSeparator m_Separator2InContextMenuStripOnChordRichTextBox;
		private ToolStripMenuItem m_MenuItemSelectAllInContextMenuStripOnChordRichTextBox;
		private ToolStripSeparator m_Separator3InContextMenuStripOnChordRichTextBox;
		private ToolStripMenuItem m_UndoMenuItemInContextMenuStripOnChordRichTextBox;
		private ToolStripMenuItem m_RedoMenuItemInContextMenuStripOnChordRichTextBox;
		private ToolStripSeparator m_Separator5InContextMenuStripOnChordRichTextBox;
		private ToolStripMenuItem m_JumpMenuItemInContextMenuStripOnChordRichTextBox;
		private ToolStripSeparator m_Separator6InContextMenuStripOnChordRichTextBox;
		private ToolStripMenuItem m_MenuItemInsertKeyBoardImagesOfAllChordsInContextMenuStripOnChordRichTextBox;
		private ToolStripMenuItem m_MenuItemDeleteAllKeyBoardImagesInContextMenuStripOnChordRichTextBox;
		private ToolStripMenuItem m_Sharp3MenuItemInContextMenuStripOnChordRichTextBox;
		private ToolStripMenuItem m_Sharp2MenuItemInContextMenuStripOnChordRichTextBox;
		private ToolStripMenuItem m_Flat2MenuItemInContextMenuStripOnChordRichTextBox;
		private ToolStripMenuItem m_Flat3MenuItemInContextMenuStripOnChordRichTextBox;
		private ToolStripMenuItem m_MenuItemPlayChordInContextMenuStripOnChordRichTextBox;
		private ToolStripSeparator m_Separator7InContextMenuStripOnChordRichTextBox;
		private ToolStripMenuItem m_MenuItemPlayChordByArpeggioInContextMenuStripOnChordRichTextBox;
		private ToolStripMenuItem m_MenuItemStopInContextMenuStripOnChordRichTextBox;
		private ToolStripMenuItem m_MenuItemDeleteKeyBoardImagesInSelectedTextInContextMenuStripOnChordRichTextBox;
		private ToolStripMenuItem m_MenuItemShowFontDialogInContextMenuStripOnChordRichTextBox;
		private ToolStripSeparator m_Separator4InContextMenuStripOnChordRichTextBox;
		private ToolStripMenuItem m_MenuItemInsertPedalOnCommandInContextMenuStripOnChordRichTextBox;
		private ToolStripMenuItem m_MenuItemInsertPedalOffCommandInContextMenuStripOnChordRichTextBox;
		private ToolStripSeparator m_Separator8InContextMenuStripOnChordRichTextBox;
		private ToolStripMenuItem m_MenuItemPlayInContextMenuStripOnChordRichTextBox;
		private ToolStripMenuItem m_MenuItemCreateSmfInContextMenuStripOnChordRichTextBox;
		private ToolStripSeparator m_Separator9InContextMenuStripOnChordRichTextBox;
		private ToolStripMenuItem m_MenuItemInsertRuledLine1BeatInContextMenuStripOnChordRichTextBox;
		private ToolStripMenuItem m_MenuItemInsertRuledLine2BeatsInContextMenuStripOnChordRichTextBox;
		private ToolStripMenuItem m_MenuItemInsertRuledLine3BeatsInContextMenuStripOnChordRichTextBox;
		private ToolStripMenuItem m_MenuItemInsertRuledLine4BeatsInContextMenuStripOnChordRichTextBox;
		private ToolStripSeparator m_Separator10InContextMenuStripOnChordRichTextBox;
		private ToolStripMenuItem m_DebugMenuItemInContextMenuStripOnChordRichTextBox;

		/// <summary>
		/// Designer container that owns the context menu; Dispose releases it when disposing is
		/// true.
		/// </summary>
		private IContainer components = null;
		#endregion フィールド

		#region InsertBeatImage(Bitmap beatImageResource, int nBeat)
		/// <summary>
		/// Inserts a ruled-line bitmap for the given beat count through the box. A negative box
		/// result is turned into an exception carrying the box's LastError, so that case and any
		/// other exception end in the same catch: the message is stored, an error dialog is shown,
		/// and -1 is returned; otherwise the result is 1.
		/// </summary>
		public int InsertBeatImage(Bitmap beatImageResource, int nBeat)
		{
			int nResult = 1;
			
			try
			{
				if (m_ChordRichTextBox.InsertBeatImage(beatImageResource, nBeat) < 0)
				{
					throw new UserExceptionClassLibrary.UserException
						(-1, m_ChordRichTextBox.LastError);
				}
			}
			catch (Exception exception)
			{
				m_strLastError = exception.Message;

				ErrMsg("罫線を挿入中にエラーが発生しました。" + "\r\n" + exception.Message);
				nResult = -1;
			}

			return nResult;
		}
		#endregion InsertBeatImage(Bitmap beatImageResource, int nBeat)

		#region InitializeChordRichTextBox()
		/// <summary>
		/// Turns on drops for the text box and routes its drag events to the same handlers that
		/// InitializeComponent wires to the form itself, so dropping on either the box or the form
		/// follows one path. It must run after InitializeComponent because it dereferences the box.
		/// </summary>
		private void InitializeChordRichTextBox()
		{
			m_ChordRichTextBox.AllowDrop = true;
			m_ChordRichTextBox.DragEnter +=
				new DragEventHandler(this.ChordRichTextBox_DragEnter);
			m_ChordRichTextBox.DragDrop +=
				new DragEventHandler(this.ChordRichTextBox_DragDrop);
		}
		#endregion InitializeChordRichTextBox()

		#region イベント処理
		#region ChordRichTextBox_Enter(object sender, EventArgs e)
		/// <summary>
		/// Tells the parent that this child became active when its text box gets focus. Any
		/// exception from the parent's handlers is swallowed here and does not leave the focus
		/// event.
		/// </summary>
		private void ChordRichTextBox_Enter(object sender, EventArgs e)
		{
			try
			{
				OnMdiChildEnter(e);
			}
			catch (Exception)
			{}
		}
		#endregion ChordRichTextBox_Enter(object sender, EventArgs e)

		#region ValidateDragDataFormat(DragEventArgs e)
		/// <summary>
		/// Returns true exactly when GetDragDataFormat would return something other than Unknown.
		/// Both methods test the same six formats, so a format added to one must be added to the
		/// other.
		/// </summary>
		private bool ValidateDragDataFormat(DragEventArgs e)
		{
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				return true;
			}
			if (e.Data.GetDataPresent(DataFormats.Html))
			{
				return true;
			}
			if (e.Data.GetDataPresent(DataFormats.OemText))
			{
				return true;
			}
			if (e.Data.GetDataPresent(DataFormats.Rtf))
			{
				return true;
			}
			if (e.Data.GetDataPresent(DataFormats.Text))
			{
				return true;
			}
			if (e.Data.GetDataPresent(DataFormats.UnicodeText))
			{
				return true;
			}

			return false;
		}
		#endregion ValidateDragDataFormat(DragEventArgs e)

		#region enum DragDataFormats
		/// <summary>
		/// Result type of GetDragDataFormat. Unknown means none of the tested formats is present,
		/// and a drop of such data is forwarded to the parent.
		/// </summary>
		enum DragDataFormats
		{
			Unknown, FileDrop, Html, OemText, Rtf, Text, UnicodeText
		}
		#endregion enum DragDataFormats

		#region GetDragDataFormat(DragEventArgs e)
		/// <summary>
		/// Picks the first present format in a fixed priority: FileDrop, Html, OemText, Rtf, Text,
		/// UnicodeText. This order decides what is inserted when a drag offers several formats; for
		/// instance, data offering both OemText and Rtf is reported as OemText and inserted without
		/// formatting.
		/// </summary>
		private DragDataFormats GetDragDataFormat(DragEventArgs e)
		{
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				return DragDataFormats.FileDrop;
			}
			if (e.Data.GetDataPresent(DataFormats.Html))
			{
				return DragDataFormats.Html;
			}
			if (e.Data.GetDataPresent(DataFormats.OemText))
			{
				return DragDataFormats.OemText;
			}
			if (e.Data.GetDataPresent(DataFormats.Rtf))
			{
				return DragDataFormats.Rtf;
			}
			if (e.Data.GetDataPresent(DataFormats.Text))
			{
				return DragDataFormats.Text;
			}
			if (e.Data.GetDataPresent(DataFormats.UnicodeText))
			{
				return DragDataFormats.UnicodeText;
			}

			return DragDataFormats.Unknown;
		}
		#endregion GetDragDataFormat(DragEventArgs e)

		#region ChordRichTextBox_DragEnter(object sender, DragEventArgs e)
		/// <summary>
		/// Accepts the drag with every effect when the data has one of the supported formats;
		/// otherwise the parent decides the effect through OnMdiChildDragEnter. A file drop is
		/// accepted here but is handed to the parent on drop. The handler serves both the form and
		/// the box and ignores sender.
		/// </summary>
		private void ChordRichTextBox_DragEnter(object sender, DragEventArgs e)
		{
			try
			{
				if (ValidateDragDataFormat(e))
				{
					e.Effect = DragDropEffects.All;
				}
				else
				{
					OnMdiChildDragEnter(e);
				}
			}
			catch (Exception)
			{}
		}
		#endregion ChordRichTextBox_DragEnter(object sender, DragEventArgs e)

		#region ChordRichTextBox_DragDrop(object sender, DragEventArgs e)
		/// <summary>
		/// Inserts dropped text at the box's selection, and passes file drops and unrecognised data
		/// to the parent. Every exception, including a failed string cast of the dropped data, is
		/// swallowed.
		/// </summary>
		private void ChordRichTextBox_DragDrop(object sender, DragEventArgs e)
		{
			try
			{
				// When the box's own automatic drag-and-drop is on, the drop is left to the box:
				// the thrown code 1 is caught by the general catch, and this handler does nothing.
				if (m_ChordRichTextBox.EnableAutoDragDrop)
				{
					throw new UserExceptionClassLibrary.UserException(1);
				}

				switch (GetDragDataFormat(e))
				{
					case DragDataFormats.FileDrop:
						OnMdiChildDragDrop(e);
						break;

					// The HTML data is read as a string and inserted as plain text, so its markup
					// appears literally in the box.
					case DragDataFormats.Html:
						m_ChordRichTextBox.SelectedText =
							(string)e.Data.GetData(DataFormats.Html, false);
						break;

					case DragDataFormats.OemText:
						m_ChordRichTextBox.SelectedText =
							(string)e.Data.GetData(DataFormats.OemText, false);
						break;

					// Only the RTF case keeps formatting, because it assigns SelectedRtf instead
					// of SelectedText.
					case DragDataFormats.Rtf:
						m_ChordRichTextBox.SelectedRtf =
							(string)e.Data.GetData(DataFormats.Rtf, false);
						break;

					case DragDataFormats.Text:
						m_ChordRichTextBox.SelectedText =
							(string)e.Data.GetData(DataFormats.Text, false);
						break;

					case DragDataFormats.UnicodeText:
						m_ChordRichTextBox.SelectedText =
							(string)e.Data.GetData(DataFormats.UnicodeText, false);
						break;

					default:
						// Data in none of the tested formats is forwarded to the parent, the same
						// way as a file drop.
						OnMdiChildDragDrop(e);
						break;
				}
			}
			catch (Exception)
			{}
		}
		#endregion ChordRichTextBox_DragDrop(object sender, DragEventArgs e)
		#endregion イベント処理

		#region Reset()
		public void Reset()
		{
			m_ChordRichTextBox.Reset();
		}
		#endregion Reset()

		#region Reset(bool fModified)
		public void Reset(bool fModified)
		{
			m_ChordRichTextBox.Reset(fModified);
		}
		#endregion Reset(bool fModified)

		#region プロパティ
		//--------------
		// プロパティ
		//--------------
		#region Rtf
		public string Rtf
		{
			get
			{
				return m_ChordRichTextBox.Rtf;
			}
			set
			{
				m_ChordRichTextBox.Rtf = value;
			}
		}
		#endregion Rtf

		#region BodyText
		public string BodyText
		{
			get
			{
				return m_ChordRichTextBox.Text;
			}
			set
			{
				m_ChordRichTextBox.Text = value;
			}
		}
		#endregion BodyText

		#region TextLength
		public int TextLength
		{
			get
			{
				return m_ChordRichTextBox.TextLength;
			}
		}
		#endregion TextLength

		#region SelectionStart
		public int SelectionStart
		{
			get
			{
				return m_ChordRichTextBox.SelectionStart;
			}
			set
			{
				m_ChordRichTextBox.SelectionStart = value;
			}
		}
		#endregion SelectionStart

		#region SelectionEnd
		public int SelectionEnd
		{
			get
			{
				return m_ChordRichTextBox.SelectionEnd;
			}
		}
		#endregion SelectionEnd

		#region SelectionLength
		public int SelectionLength
		{
			get
			{
				return m_ChordRichTextBox.SelectionLength;
			}
			set
			{
				m_ChordRichTextBox.SelectionLength = value;
			}
		}
		#endregion SelectionLength

		#region SelectedText
		public string SelectedText
		{
			get
			{
				return m_ChordRichTextBox.SelectedText;
			}
			set
			{
				m_ChordRichTextBox.SelectedText = value;
			}
		}
		#endregion SelectedText

		#region SelectedRtf
		public string SelectedRtf
		{
			get
			{
				return m_ChordRichTextBox.SelectedRtf;
			}
			set
			{
				m_ChordRichTextBox.SelectedRtf = value;
			}
		}
		#endregion SelectedRtf

		#region IsSplitBeforeSelectionStart
		/// <summary>
		/// The pedal-command menu handlers read this property and IsSplitAfterSelectionEnd to
		/// decide whether to pad the inserted word with spaces.
		/// </summary>
		public bool IsSplitBeforeSelectionStart
		{
			get
			{
				return m_ChordRichTextBox.IsSplitBeforeSelectionStart;
			}
		}
		#endregion IsSplitBeforeSelectionStart

		#region IsSplitAfterSelectionEnd
		public bool IsSplitAfterSelectionEnd
		{
			get
			{
				return m_ChordRichTextBox.IsSplitAfterSelectionEnd;
			}
		}
		#endregion IsSplitAfterSelectionEnd

		#region LineCount
		public int LineCount
		{
			get
			{
				return m_ChordRichTextBox.LineCount;
			}
		}
		#endregion LineCount

		#region CurrentLineNo
		/// <summary>
		/// The same line and column values are sent to the parent on each selection change.
		/// </summary>
		public int CurrentLineNo
		{
			get
			{
				return m_ChordRichTextBox.CurrentLineNo;
			}
		}
		#endregion CurrentLineNo

		#region CurrentColumn
		public int CurrentColumn
		{
			get
			{
				return m_ChordRichTextBox.CurrentColumn;
			}
		}
		#endregion CurrentColumn

		#region ChangeInsertKeyMode()
		public void ChangeInsertKeyMode()
		{
			m_ChordRichTextBox.ChangeInsertKeyMode();
		}
		#endregion ChangeInsertKeyMode()

		#region InsertKeyMode
		public InsertKeyMode InsertKeyMode
		{
			get
			{
				return m_ChordRichTextBox.InsertKeyMode;
			}
		}
		#endregion InsertKeyMode

		#region ChordRichTextBox_SelectionChanged(object sender, EventArgs e)
		/// <summary>
		/// Sends the caret line, column, selection font and selection colour to the parent each
		/// time the selection moves. The font can be null when the selection mixes fonts, as
		/// RichTextBox reports it that way.
		/// </summary>
		private void ChordRichTextBox_SelectionChanged(object sender, EventArgs e)
		{
			try
			{
				OnMdiChildTextSelectionChanged(new FormExClassLibrary.TextSelectionChangedEventArgs(
					m_ChordRichTextBox.CurrentLineNo, m_ChordRichTextBox.CurrentColumn,
					m_ChordRichTextBox.SelectionFont, m_ChordRichTextBox.SelectionColor));
			}
			catch (Exception)
			{}
		}
		#endregion ChordRichTextBox_SelectionChanged(object sender, EventArgs e)

		#region ChordRichTextBox_ModifiedChanged(object sender, EventArgs e)
		/// <summary>
		/// Keeps the title's trailing asterisk in step with the box's modified flag.
		/// </summary>
		private void ChordRichTextBox_ModifiedChanged(object sender, EventArgs e)
		{
			UpdateCaption();
		}
		#endregion ChordRichTextBox_ModifiedChanged(object sender, EventArgs e)

		#region ChordRichTextBox_TextChanged(object sender, EventArgs e)
		/// <summary>
		/// Notifies the parent of each text change; exceptions from the parent are swallowed.
		/// </summary>
		private void ChordRichTextBox_TextChanged(object sender, EventArgs e)
		{
			try
			{
				OnMdiChildTextChanged(e);
			}
			catch (Exception)
			{}
		}
		#endregion ChordRichTextBox_TextChanged(object sender, EventArgs e)

		#region Zoom
		public int Zoom
		{
			get
			{
				// The designer starts the zoom at 100; the value is passed through unchanged.
				return m_ChordRichTextBox.Zoom;
			}
			set
			{
				m_ChordRichTextBox.Zoom = value;
			}
		}
		#endregion Zoom

		#region ClearUndo()
		public void ClearUndo()
		{
			m_ChordRichTextBox.ClearUndo();
		}
		#endregion ClearUndo()

		#region CanUndo
		public bool CanUndo
		{
			get
			{
				return m_ChordRichTextBox.CanUndo;
			}
		}
		#endregion CanUndo

		#region Undo()
		/// <summary>
		/// Undo, Redo, Cut, Copy, Paste and PasteText share one shape: the box call runs in a try
		/// block, and any exception is stored in the last-error field and shown after an
		/// operation-specific prefix. The method returns 1 on success or -1 on failure.
		/// </summary>
		public int Undo()
		{
			int nResult = 1;

			try
			{
				m_ChordRichTextBox.Undo();
			}
			catch (Exception exception)
			{
				m_strLastError = exception.Message;

				ErrMsg("Undo 処理を実行中にエラーが発生しました。" + "\r\n" + exception.Message);
				nResult = -1;
			}

			return nResult;
		}
		#endregion Undo()

		#region UndoActionName
		public string UndoActionName
		{
			get
			{
				return m_ChordRichTextBox.UndoActionName;
			}
		}
		#endregion UndoActionName

		#region CanRedo
		public bool CanRedo
		{
			get
			{
				return m_ChordRichTextBox.CanRedo;
			}
		}
		#endregion CanRedo

		#region Redo()
		public int Redo()
		{
			int nResult = 1;

			try
			{
				m_ChordRichTextBox.Redo();
			}
			catch (Exception exception)
			{
				m_strLastError = exception.Message;

				ErrMsg("Redo 処理を実行中にエラーが発生しました。" + "\r\n" + exception.Message);
				nResult = -1;
			}

			return nResult;
		}
		#endregion Redo()

		#region RedoActionName
		public string RedoActionName
		{
			get
			{
				return m_ChordRichTextBox.RedoActionName;
			}
		}
		#endregion RedoActionName

		#region Cut()
		public int Cut()
		{
			int nResult = 1;
			
			try
			{
				m_ChordRichTextBox.Cut();
			}
			catch (Exception exception)
			{
				m_strLastError = exception.Message;

				ErrMsg("切り取り処理を実行中にエラーが発生しました。" + "\r\n" + exception.Message);
				nResult = -1;
			}

			return nResult;
		}
		#endregion Cut()

		#region Copy()
		public int Copy()
		{
			int nResult = 1;
			
			try
			{
				m_ChordRichTextBox.Copy();
			}
			catch (Exception exception)
			{
				m_strLastError = exception.Message;

				ErrMsg("コピー処理を実行中にエラーが発生しました。" + "\r\n" + exception.Message);
				nResult = -1;
			}

			return nResult;
		}
		#endregion Copy()

		#region Paste()
		public int Paste()
		{
			int nResult = 1;
			
			try
			{
				m_ChordRichTextBox.Paste();
			}
			catch (Exception exception)
			{
				m_strLastError = exception.Message;

				ErrMsg("貼り付け処理を実行中にエラーが発生しました。" + "\r\n" + exception.Message);
				nResult = -1;
			}

			return nResult;
		}
		#endregion Paste()

		#region PasteText()
		/// <summary>
		/// Calls the box's text-only paste; its error dialog uses the same prefix as Paste.
		/// </summary>
		public int PasteText()
		{
			int nResult = 1;
			
			try
			{
				m_ChordRichTextBox.PasteText();
			}
			catch (Exception exception)
			{
				m_strLastError = exception.Message;

				ErrMsg("貼り付け処理を実行中にエラーが発生しました。" + "\r\n" + exception.Message);
				nResult = -1;
			}

			return nResult;
		}
		#endregion PasteText()

		#region SelectAll()
		public void SelectAll()
		{
			m_ChordRichTextBox.SelectAll();
		}
		#endregion SelectAll()

		#region SelectLine(int nLineNumber)
		public void SelectLine(int nLineNumber)
		{
			m_ChordRichTextBox.SelectLine(nLineNumber);
		}
		#endregion SelectLine(int nLineNumber)

		#region Jump()
		/// <summary>
		/// ジャンプ ダイアログの表示
		/// </summary>
		public void Jump()
		{
			// The dialog receives the caption as its file name and the current line count as its
			// upper bound. Only an OK result moves the caret, through Jump(int), and the using
			// block disposes the dialog whichever button closes it.
			using (JumpFormClassLibrary.JumpForm jumpForm =
					   new JumpFormClassLibrary.JumpForm())
			{
                jumpForm.FileName = Caption;
                jumpForm.MaxLine = LineCount;

                if (jumpForm.ShowDialog(this) == DialogResult.OK)
				{
					Jump(jumpForm.LineNumber);
				}
			}
		}
		#endregion Jump()

		#region Jump(int nLineNumber)
		/// <summary>
		/// Forwards the line number to the box without any range check of its own.
		/// </summary>
		public void Jump(int nLineNumber)
		{
			m_ChordRichTextBox.Jump(nLineNumber);
		}
		#endregion Jump(int nLineNumber)

		#region FindUpward(string strTarget, bool fFindMatchCase, bool fFindWholeWord)
		/// <summary>
		/// Searches backwards through the box. It returns 0 with no message for an empty target, -1
		/// with a warning when the box reports no further match, -1 with an error dialog for any
		/// other exception, and otherwise the non-negative value from the box. A null target fails
		/// at the Length check and takes the error path.
		/// </summary>
		public int FindUpward(string strTarget, bool fFindMatchCase, bool fFindWholeWord)
		{
			int nResult = -1;

			try
			{
				if (strTarget.Length == 0)
				{
					throw new UserExceptionClassLibrary.UserException(0);
				}

				// The assignment inside the condition keeps the box's result, so on success that
				// value is returned unchanged; a box result of 42, for example, makes the method
				// return 42.
				if ((nResult = m_ChordRichTextBox.FindUpward(strTarget,
					fFindMatchCase, fFindWholeWord)) < 0)
				{
					throw new UserExceptionClassLibrary.UserException(-1, "検索が終了しました。");
				}
			}
			catch (UserExceptionClassLibrary.UserException userException)
			{
				// Only negative codes show the warning, so code 0 from the empty-target check
				// returns quietly.
				if (userException.Code < 0)
				{
					WarMsg(userException.Message);
				}
				nResult = userException.Code;
			}
			catch (Exception exception)
			{
				m_strLastError = exception.Message;

				ErrMsg("検索処理を実行中にエラーが発生しました。" + "\r\n" + exception.Message);
				nResult = -1;
			}

			return nResult;
		}
		#endregion FindUpward(string strTarget, bool fFindMatchCase, bool fFindWholeWord)

		#region FindDownward(string strTarget, bool fFindMatchCase, bool fFindWholeWord)
		/// <summary>
		/// Same contract and return codes as FindUpward, but searching forwards.
		/// </summary>
		public int FindDownward(string strTarget, bool fFindMatchCase, bool fFindWholeWord)
		{
			int nResult = -1;

			try
			{
				if (strTarget.Length == 0)
				{
					throw new UserExceptionClassLibrary.UserException(0);
				}

				if ((nResult = m_ChordRichTextBox.FindDownward(strTarget,
					fFindMatchCase, fFindWholeWord)) < 0)
				{
					throw new UserExceptionClassLibrary.UserException(-1, "検索が終了しました。");
				}
			}
			catch (UserExceptionClassLibrary.UserException userException)
			{
				if (userException.Code < 0)
				{
					WarMsg(userException.Message);
				}
				nResult = userException.Code;
			}
			catch (Exception exception)
			{
				m_strLastError = exception.Message;

				ErrMsg("検索処理を実行中にエラーが発生しました。" + "\r\n" + exception.Message);
				nResult = -1;
			}

			return nResult;
		}
		#endregion FindDownward(string strTarget, bool fFindMatchCase, bool fFindWholeWord)

		#region Replace(string strBefore, string strAfter, bool fFindMatchCase, bool fFindWholeWord, bool fFindInSelection)
		/// <summary>
		/// Replaces the next match, optionally only inside the selection, with the same return
		/// codes as FindUpward. An empty replacement string is allowed because only strBefore is
		/// checked.
		/// </summary>
		public int Replace(string strBefore, string strAfter,
			bool fFindMatchCase, bool fFindWholeWord, bool fFindInSelection)
		{
			int nResult = -1;

			try
			{
				if (strBefore.Length == 0)
				{
					throw new UserExceptionClassLibrary.UserException(0);
				}

				if ((nResult = m_ChordRichTextBox.Replace(strBefore, strAfter,
					fFindMatchCase, fFindWholeWord, fFindInSelection)) < 0)
				{
					throw new UserExceptionClassLibrary.UserException(-1, "置換が終了しました。");
				}
			}
			catch (UserExceptionClassLibrary.UserException userException)
			{
				if (userException.Code < 0)
				{
					WarMsg(userException.Message);
				}
				nResult = userException.Code;
			}
			catch (Exception exception)
			{
				m_strLastError = exception.Message;

				ErrMsg("置換処理を実行中にエラーが発生しました。" + "\r\n" + exception.Message);
				nResult = -1;
			}

			return nResult;
		}
		#endregion Replace(string strBefore, string strAfter, bool fFindMatchCase, bool fFindWholeWord, bool fFindInSelection)

		#region ReplaceAll(string strBefore, string strAfter, bool fFindMatchCase, bool fFindWholeWord, bool fFindInSelection)
		/// <summary>
		/// Replaces every match and reports the count in an information message. Unlike Replace, a
		/// negative box result warns with the box's LastError instead of a fixed text.
		/// </summary>
		public int ReplaceAll(string strBefore, string strAfter,
			bool fFindMatchCase, bool fFindWholeWord, bool fFindInSelection)
		{
			int nResult = -1;

			try
			{
				if (strBefore.Length == 0)
				{
					throw new UserExceptionClassLibrary.UserException(0);
				}

				if ((nResult = m_ChordRichTextBox.ReplaceAll(strBefore, strAfter,
					fFindMatchCase, fFindWholeWord, fFindInSelection)) < 0)
				{
					throw new UserExceptionClassLibrary.UserException(-1, m_ChordRichTextBox.LastError);
				}

				// A positive count is reported with its number, so three replacements give a
				// message containing 3. A count of 0 shows the not-found message instead and still
				// returns 0.
				InfoMsg(nResult > 0 ?
					string.Format("{0} 件の項目を置換しました。", nResult) :
					"指定の文字列は、見つかりませんでした。"
					);
				}
				catch (UserExceptionClassLibrary.UserException userException)
				{
					if (userException.Code < 0)
					{
						WarMsg(userException.Message);
					}
					nResult = userException.Code;
				}
				catch (Exception exception)
				{
					m_strLastError = exception.Message;

					ErrMsg("置換処理を実行中にエラーが発生しました。" + "\r\n" + exception.Message);
					nResult = -1;
				}

			return nResult;
		}
		#endregion ReplaceAll(string strBefore, string strAfter, bool fFindMatchCase, bool fFindWholeWord, bool fFindInSelection)

		#region FileName
		public string FileName
		{
			get
			{
				return m_ChordRichTextBox.FileName;
			}
		}
		#endregion FileName

		#region SmfName
        public string SmfName
        {
            get
            {
                return m_ChordRichTextBox.SmfName;
            }
        }
        #endregion SmfName

        #region IsSmfNameEmpty
        public bool IsSmfNameEmpty
        {
            get
            {
                return m_ChordRichTextBox.IsSmfNameEmpty;
            }
        }
        #endregion IsSmfNameEmpty

        #region LoadFile(string strFileName)
		/// <summary>
		/// Loads a file into the box without showing any dialog, so callers read LastError after a
		/// -1. On success the caption becomes the bare file name (dir/song.txt gives song.txt, plus
		/// an asterisk if the box reports modified), and the full path is added to the file
		/// history.
		/// </summary>
		public int LoadFile(string strFileName)
		{
			int nResult = 1;

			try
			{
				if (m_ChordRichTextBox.LoadFile(strFileName) < 0)
				{
					throw new UserExceptionClassLibrary.UserException(-1, m_ChordRichTextBox.LastError);
				}

				UpdateCaption(Path.GetFileName(strFileName));
				m_FileHistory.Add(strFileName);
			}
			catch (Exception exception)
			{
				m_strLastError = exception.Message;
				nResult = -1;
			}

			return nResult;
		}
		#endregion LoadFile(string strFileName)

		#region RichTextBoxStreamType
		public RichTextBoxStreamType RichTextBoxStreamType
		{
			get
			{
				return m_ChordRichTextBox.RichTextBoxStreamType;
			}
		}
		#endregion RichTextBoxStreamType

		#region CanOverwriteSave
		/// <summary>
		/// FormClosing uses this to choose between saving in place and asking for a file name.
		/// </summary>
		public bool CanOverwriteSave
		{
			get
			{
				return m_ChordRichTextBox.CanOverwriteSave;
			}
		}
		#endregion CanOverwriteSave

		#region SaveFile()
		/// <summary>
		/// Saves to the box's current file. Unlike the named overload, it leaves the caption and
		/// the history unchanged, and it shows no dialog on failure.
		/// </summary>
		public int SaveFile()
		{
			int nResult = 1;

			try
			{
				if (m_ChordRichTextBox.SaveFile() < 0)
				{
					throw new UserExceptionClassLibrary.UserException(-1, m_ChordRichTextBox.LastError);
				}
			}
			catch (Exception exception)
			{
				m_strLastError = exception.Message;
				nResult = -1;
			}

			return nResult;
		}
		#endregion SaveFile()

		#region SaveFile(string strFileName, RichTextBoxStreamType richTextBoxStreamType)
		/// <summary>
		/// Saves under a new name and format. On success the caption switches to the new file name
		/// and the path joins the history, the same as in LoadFile.
		/// </summary>
		public int SaveFile(string strFileName, RichTextBoxStreamType richTextBoxStreamType)
		{
			int nResult = 1;

			try
			{
				if (m_ChordRichTextBox.SaveFile(strFileName, richTextBoxStreamType) < 0)
				{
					throw new UserExceptionClassLibrary.UserException(-1, m_ChordRichTextBox.LastError);
				}

				UpdateCaption(Path.GetFileName(strFileName));
				m_FileHistory.Add(strFileName);
			}
			catch (Exception exception)
			{
				m_strLastError = exception.Message;
				nResult = -1;
			}

			return nResult;
		}
		#endregion SaveFile(string strFileName, RichTextBoxStreamType richTextBoxStreamType)

		#region ChordRichTextBox
		//--------------------
		// ChordRichTextBox
		//--------------------
		#region SelectionFontBoldStyle
		public FontStyle SelectionFontBoldStyle
		{
			get
			{
				// SelectionFont is null when the selection spans several fonts. That case, like a
				// non-bold font, yields Regular, so the result is always either Regular or Bold.
				return (m_ChordRichTextBox.SelectionFont == null || !m_ChordRichTextBox.SelectionFont.Bold) ?
					FontStyle.Regular : FontStyle.Bold;
			}
		}
		#endregion SelectionFontBoldStyle

		#region SelectionFontItalicStyle
		public FontStyle SelectionFontItalicStyle
		{
			get
			{
				// The same null rule applies as for bold: the result is either Regular or Italic.
				return (m_ChordRichTextBox.SelectionFont == null || !m_ChordRichTextBox.SelectionFont.Italic) ?
					FontStyle.Regular : FontStyle.Italic;
			}
		}
		#endregion SelectionFontItalicStyle

		#region SelectionFontUnderLineStyle
		public FontStyle SelectionFontUnderLineStyle
		{
			get
			{
				// The same null rule applies: the result is either Regular or Underline.
				return (m_ChordRichTextBox.SelectionFont == null || !m_ChordRichTextBox.SelectionFont.Underline) ?
					FontStyle.Regular : FontStyle.Underline;
			}
		}
		#endregion SelectionFontUnderLineStyle

		#region SelectionFontStyle
		public FontStyle SelectionFontStyle
		{
			get
			{
				// Unlike the three properties above, this ORs the box's own three style properties
				// together. If the box reports Bold and Underline, for example, the result is Bold
				// | Underline.
				return m_ChordRichTextBox.SelectionFontBoldStyle |
					m_ChordRichTextBox.SelectionFontItalicStyle |
					m_ChordRichTextBox.SelectionFontUnderLineStyle;
			}
		}
		#endregion SelectionFontStyle

		#region Font
		public override Font Font
		{
			get
			{
				// Mono の Form のコンストラクタは、m_ChordRichTextBox を作る前に Font を読みます。
				return m_ChordRichTextBox == null ? base.Font : m_ChordRichTextBox.Font;
			}
			set
			{
				m_ChordRichTextBox.Font = value;
			}
		}
		#endregion Font

		#region ForeColor
		public override Color ForeColor
		{
			get
			{
				return m_ChordRichTextBox.ForeColor;
			}
			set
			{
				m_ChordRichTextBox.ForeColor = value;
			}
		}
		#endregion ForeColor

		#region SelectionFont
		public Font SelectionFont
		{
			get
			{
				return m_ChordRichTextBox.SelectionFont;
			}
			set
			{
				m_ChordRichTextBox.SelectionFont = value;
			}
		}
		#endregion SelectionFont

		#region SelectionColor
		public Color SelectionColor
		{
			get
			{
				return m_ChordRichTextBox.SelectionColor;
			}
			set
			{
				m_ChordRichTextBox.SelectionColor = value;
			}
		}
		#endregion SelectionColor

		#region SetFont(string strFamilyName)
		/// <summary>
		/// The SetFont, SetFontBold/Italic/UnderLine, SetSelectionFont and SetSelectionColor
		/// methods forward their arguments unchanged and return the box's status code. They catch
		/// nothing and show no dialog, so exceptions from the box reach the caller.
		/// </summary>
		public int SetFont(string strFamilyName)
		{
			return m_ChordRichTextBox.SetFont(strFamilyName);
		}
		#endregion SetFont(string strFamilyName)

		#region SetFont(float fontSize)
		public int SetFont(float fontSize)
		{
			return m_ChordRichTextBox.SetFont(fontSize);
		}
		#endregion SetFont(float fontSize)

		#region SetFont(FontStyle fontStyle)
		public int SetFont(FontStyle fontStyle)
		{
			return m_ChordRichTextBox.SetFont(fontStyle);
		}
		#endregion SetFont(FontStyle fontStyle)

		#region SetFont(string strFamilyName, float fontSize, bool fBold, bool fItalic, bool fUnderLine)
		public int SetFont(string strFamilyName, float fontSize,
			bool fBold, bool fItalic, bool fUnderLine)
		{
			return m_ChordRichTextBox.SetFont(strFamilyName, fontSize, fBold, fItalic, fUnderLine);
		}
		#endregion SetFont(string strFamilyName, float fontSize, bool fBold, bool fItalic, bool fUnderLine)

		#region SetFontBold(bool fBold)
		public int SetFontBold(bool fBold)
		{
			return m_ChordRichTextBox.SetFontBold(fBold);
		}
		#endregion SetFontBold(bool fBold)

		#region SetFontItalic(bool fItalic)
		public int SetFontItalic(bool fItalic)
		{
			return m_ChordRichTextBox.SetFontItalic(fItalic);
		}
		#endregion SetFontItalic(bool fItalic)

		#region SetFontUnderLine(bool fUnderLine)
		public int SetFontUnderLine(bool fUnderLine)
		{
			return m_ChordRichTextBox.SetFontUnderLine(fUnderLine);
		}
		#endregion SetFontUnderLine(bool fUnderLine)

		#region SetSelectionFont(Font font)
		public int SetSelectionFont(Font font)
		{
			return m_ChordRichTextBox.SetSelectionFont(font);
		}
		#endregion SetSelectionFont(Font font)

		#region SetSelectionFont(string strFamilyName)
		public int SetSelectionFont(string strFamilyName)
		{
			return m_ChordRichTextBox.SetSelectionFont(strFamilyName);
		}
		#endregion SetSelectionFont(string strFamilyName)

		#region SetSelectionFont(Font font, Color fontColor)
		public int SetSelectionFont(Font font, Color fontColor)
		{
			return m_ChordRichTextBox.SetSelectionFont(font, fontColor);
		}
		#endregion SetSelectionFont(Font font, Color fontColor)

		#region SetSelectionFont(float fontSize)
		public int SetSelectionFont(float fontSize)
		{
			return m_ChordRichTextBox.SetSelectionFont(fontSize);
		}
		#endregion SetSelectionFont(float fontSize)

		#region SetSelectionFontBold(bool fBold)
		public int SetSelectionFontBold(bool fBold)
		{
			return m_ChordRichTextBox.SetSelectionFontBold(fBold);
		}
		#endregion SetSelectionFontBold(bool fBold)

		#region SetSelectionFontItalic(bool fItalic)
		public int SetSelectionFontItalic(bool fItalic)
		{
			return m_ChordRichTextBox.SetSelectionFontItalic(fItalic);
		}
		#endregion SetSelectionFontItalic(bool fItalic)

		#region SetSelectionFontUnderLine(bool fUnderLine)
		public int SetSelectionFontUnderLine(bool fUnderLine)
		{
			return m_ChordRichTextBox.SetSelectionFontUnderLine(fUnderLine);
		}
		#endregion SetSelectionFontUnderLine(bool fUnderLine)

		#region SetSelectionColor(Color color)
		public int SetSelectionColor(Color color)
		{
			return m_ChordRichTextBox.SetSelectionColor(color);
		}
		#endregion SetSelectionColor(Color color)

		#region SetChordFont(Font font, Color fontColor)
		/// <summary>
		/// Shows the wait cursor while the box applies the chord font, restores the previous cursor
		/// afterwards, and returns the box's status code as it is.
		/// </summary>
		public int SetChordFont(Font font, Color fontColor)
		{
			Cursor cursorOld = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;

			int nResult = m_ChordRichTextBox.SetChordFont(font, fontColor);

			Cursor.Current = cursorOld;
			return nResult;
		}
		#endregion SetChordFont(Font font, Color fontColor)

		#region InsertKeyBoardImageOnCaret()
		/// <summary>
		/// Inserts one keyboard image at the caret using the shared keyboard-image helper. A
		/// negative box result becomes an error dialog and a return value of -1.
		/// </summary>
		public int InsertKeyBoardImageOnCaret()
		{
			int nResult = 1;
			
			try
			{
				if (m_ChordRichTextBox.InsertKeyBoardImageOnCaret(m_KeyBoardImage) < 0)
				{
					throw new UserExceptionClassLibrary.UserException(-1, m_ChordRichTextBox.LastError);
				}
			}
			catch (Exception exception)
			{
				m_strLastError = exception.Message;

				ErrMsg("鍵盤イメージの挿入処理を実行中にエラーが発生しました。" + "\r\n"+ exception.Message);
				nResult = -1;
			}

			return nResult;
		}
		#endregion InsertKeyBoardImageOnCaret()

		#region InsertKeyBoardImage()
		public void InsertKeyBoardImage()
		{
            // With a non-empty selection the selected-text routine is used; otherwise the caret
            // routine is used. The return values of both calls are discarded.
            if (m_ChordRichTextBox.SelectionLength > 0)
			{
                InsertKeyBoardImagesInSelectedText();
			}
			else
			{
                InsertKeyBoardImageOnCaret();
			}
		}
		#endregion InsertKeyBoardImage()

		#region InsertKeyBoardImagesInSelectedText()
		/// <summary>
		/// Returns the chord count reported by the box. The box reports per-chord problems through
		/// an out array, and when that array is non-null the messages are listed in an error dialog
		/// before the count is returned.
		/// </summary>
		public int InsertKeyBoardImagesInSelectedText()
		{
			int nCountChord = 0;
			Cursor cursorOld = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;

			string[] strErrorMsgArray;
			nCountChord = m_ChordRichTextBox.InsertKeyBoardImagesInSelectedText(
				m_KeyBoardImage, out strErrorMsgArray);

			if (strErrorMsgArray != null)
			{
                using (FormErrorMsgWithListBoxClassLibrary.FormErrorMsgWithListBox
						   formErrorMsgWithListBox =
						   new FormErrorMsgWithListBoxClassLibrary.FormErrorMsgWithListBox())
                {
					formErrorMsgWithListBox.ErrorMsg =
						"選択範囲のコードの鍵盤イメージを挿入中に、以下のエラーが発生しました。";
                    formErrorMsgWithListBox.SetErrorItems(strErrorMsgArray);
					formErrorMsgWithListBox.ShowDialog(this);
                }
			}

			Cursor.Current = cursorOld;
			return nCountChord;
		}
		#endregion InsertKeyBoardImagesInSelectedText()

		#region InsertKeyBoardImagesOfAllChords()
		/// <summary>
		/// Same flow as the selected-text version, applied to every chord in the document and with
		/// its own dialog heading.
		/// </summary>
		public int InsertKeyBoardImagesOfAllChords()
		{
			int nCountChord = 0;
			Cursor cursorOld = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;

			string[] strErrorMsgArray;
			nCountChord = m_ChordRichTextBox.InsertKeyBoardImagesOfAllChords(
				m_KeyBoardImage, out strErrorMsgArray);

			if (strErrorMsgArray != null)
			{
                using (FormErrorMsgWithListBoxClassLibrary.FormErrorMsgWithListBox
						   formErrorMsgWithListBox =
						   new FormErrorMsgWithListBoxClassLibrary.FormErrorMsgWithListBox())
                {
					formErrorMsgWithListBox.ErrorMsg =
						"すべてのコードの鍵盤イメージを挿入中に、以下のエラーが発生しました。";
                    formErrorMsgWithListBox.SetErrorItems(strErrorMsgArray);
					formErrorMsgWithListBox.ShowDialog(this);
                }
			}

			Cursor.Current = cursorOld;
			return nCountChord;
		}
		#endregion InsertKeyBoardImagesOfAllChords()

		#region DeleteKeyBoardImagesInSelectedText()
		/// <summary>
		/// Restores the previous cursor in the finally block, so the wait cursor is cleared after
		/// both success and failure.
		/// </summary>
		public int DeleteKeyBoardImagesInSelectedText()
		{
			int nResult = 1;
			Cursor cursorOld = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;

			try
			{
				if (m_ChordRichTextBox.DeleteKeyBoardImagesInSelectedText() < 0)
				{
					throw new UserExceptionClassLibrary.UserException(-1, m_ChordRichTextBox.LastError);
				}
			}
			catch (Exception exception)
			{
				m_strLastError = exception.Message;

				ErrMsg("鍵盤イメージの削除処理を実行中にエラーが発生しました。" + "\r\n"+ exception.Message);
				nResult = -1;
			}
			finally
			{
				Cursor.Current = cursorOld;
			}

			return nResult;
		}
		#endregion DeleteKeyBoardImagesInSelectedText()

		#region DeleteAllKeyBoardImages()
		/// <summary>
		/// Same pattern as deleting within the selection, applied to the whole document and with
		/// its own error prefix.
		/// </summary>
		public int DeleteAllKeyBoardImages()
		{
			int nResult = 1;
			Cursor cursorOld = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;

			try
			{
				if (m_ChordRichTextBox.DeleteAllKeyBoardImages() < 0)
				{
					throw new UserExceptionClassLibrary.UserException(-1, m_ChordRichTextBox.LastError);
				}
			}
			catch (Exception exception)
			{
				m_strLastError = exception.Message;

				ErrMsg("すべての鍵盤イメージの削除処理を実行中にエラーが発生しました。" + "\r\n" +exception.Message);
				nResult = -1;
			}
			finally
			{
				Cursor.Current = cursorOld;
			}

			return nResult;
		}
		#endregion DeleteAllKeyBoardImages()

		#region BackColorOfChordRichTextBox
		public Color BackColorOfChordRichTextBox
		{
			get
			{
				return m_ChordRichTextBox.BackColor;
			}
			set
			{
				m_ChordRichTextBox.BackColor = value;
			}
		}
		#endregion BackColorOfChordRichTextBox

		#region VisibleLineOfLeftMargin
		/// <summary>
		/// These visibility, position, colour and dash-style properties all pass straight to the
		/// box. InitializeComponent starts the four visibility flags as false and LeftMargin,
		/// RightMargin and PaperWidth at -1.
		/// </summary>
		public bool VisibleLineOfLeftMargin
		{
			get
			{
				return m_ChordRichTextBox.VisibleLineOfLeftMargin;
			}
			set
			{
				m_ChordRichTextBox.VisibleLineOfLeftMargin = value;
			}
		}
		#endregion VisibleLineOfLeftMargin

		#region VisibleLineOfRightMargin
		public bool VisibleLineOfRightMargin
		{
			get
			{
				return m_ChordRichTextBox.VisibleLineOfRightMargin;
			}
			set
			{
				m_ChordRichTextBox.VisibleLineOfRightMargin = value;
			}
		}
		#endregion VisibleLineOfRightMargin

		#region VisibleLineOfPaperWidth
		public bool VisibleLineOfPaperWidth
		{
			get
			{
				return m_ChordRichTextBox.VisibleLineOfPaperWidth;
			}
			set
			{
				m_ChordRichTextBox.VisibleLineOfPaperWidth = value;
			}
		}
		#endregion VisibleLineOfPaperWidth

		#region VisibleCenterLine
		public bool VisibleCenterLine
		{
			get
			{
				return m_ChordRichTextBox.VisibleCenterLine;
			}
			set
			{
				m_ChordRichTextBox.VisibleCenterLine = value;
			}
		}
		#endregion VisibleCenterLine

		#region LeftMargin
		public int LeftMargin
		{
			get
			{
				return m_ChordRichTextBox.LeftMargin;
			}
			set
			{
				m_ChordRichTextBox.LeftMargin = value;
			}
		}
		#endregion LeftMargin

		#region RightMargin
		public int RightMargin
		{
			get
			{
				return m_ChordRichTextBox.RightMargin;
			}
			set
			{
				m_ChordRichTextBox.RightMargin = value;
			}
		}
		#endregion RightMargin

		#region PaperWidth
		public int PaperWidth
		{
			get
			{
				return m_ChordRichTextBox.PaperWidth;
			}
			set
			{
				m_ChordRichTextBox.PaperWidth = value;
			}
		}
		#endregion PaperWidth

		#region LineColorOfLeftMargin
		public Color LineColorOfLeftMargin
		{
			get
			{
				return m_ChordRichTextBox.LineColorOfLeftMargin;
			}
			set
			{
				m_ChordRichTextBox.LineColorOfLeftMargin = value;
			}
		}
		#endregion LineColorOfLeftMargin

		#region LineColorOfRightMargin
		public Color LineColorOfRightMargin
		{
			get
			{
				return m_ChordRichTextBox.LineColorOfRightMargin;
			}
			set
			{
				m_ChordRichTextBox.LineColorOfRightMargin = value;
			}
		}
		#endregion LineColorOfRightMargin

		#region CenterLineColor
		public Color CenterLineColor
		{
			get
			{
				return m_ChordRichTextBox.CenterLineColor;
			}
			set
			{
				m_ChordRichTextBox.CenterLineColor = value;
			}
		}
		#endregion CenterLineColor

		#region LineColorOfPaperWidth
		public Color LineColorOfPaperWidth
		{
			get
			{
				return m_ChordRichTextBox.LineColorOfPaperWidth;
			}
			set
			{
				m_ChordRichTextBox.LineColorOfPaperWidth = value;
			}
		}
		#endregion LineColorOfPaperWidth

		#region DashStyleOfLeftMargin
		public DashStyle DashStyleOfLeftMargin
		{
			get
			{
				return m_ChordRichTextBox.DashStyleOfLeftMargin;
			}
			set
			{
				m_ChordRichTextBox.DashStyleOfLeftMargin = value;
			}
		}
		#endregion DashStyleOfLeftMargin

		#region DashStyleOfRightMargin
		public DashStyle DashStyleOfRightMargin
		{
			get
			{
				return m_ChordRichTextBox.DashStyleOfRightMargin;
			}
			set
			{
				m_ChordRichTextBox.DashStyleOfRightMargin = value;
			}
		}
		#endregion DashStyleOfRightMargin

		#region DashStyleOfCenterLine
		public DashStyle DashStyleOfCenterLine
		{
			get
			{
				return m_ChordRichTextBox.DashStyleOfCenterLine;
			}
			set
			{
				m_ChordRichTextBox.DashStyleOfCenterLine = value;
			}
		}
		#endregion DashStyleOfCenterLine

		#region DashStyleOfPaperWidth
		public DashStyle DashStyleOfPaperWidth
		{
			get
			{
				return m_ChordRichTextBox.DashStyleOfPaperWidth;
			}
			set
			{
				m_ChordRichTextBox.DashStyleOfPaperWidth = value;
			}
		}
		#endregion DashStyleOfPaperWidth

		#region IsPlaying
		public bool IsPlaying
		{
			get
			{
				return m_ChordRichTextBox.IsPlaying;
			}
		}
		#endregion IsPlaying

		#region PlayText(...)
		/// <summary>
		/// Plays the document through the box using the time base, middle C, transposition and
		/// range chosen by the caller. A box failure becomes a UserException whose message is shown
		/// bare, while any other exception is shown after a general playback-error prefix; both
		/// cases return -1.
		/// </summary>
		public int PlayText(
			DeltaTimeComboBoxClassLibrary.TimeBase timeBase,
			MiddleCComboBoxClassLibrary.MiddleC middleC,
			int nTranspose, int nRange)
		{
			int nResult = 1;
			
			try
			{
				if (m_ChordRichTextBox.PlayText(timeBase, middleC, nTranspose, nRange) < 0)
				{
					throw new UserExceptionClassLibrary.UserException(-1,
						m_ChordRichTextBox.LastError);
				}
			}
			catch (UserExceptionClassLibrary.UserException userException)
			{
				m_strLastError = userException.Message;

				ErrMsg(userException.Message);
				nResult = -1;
			}
			catch (Exception exception)
			{
				m_strLastError = exception.Message;

				ErrMsg("テキストを再生中にエラーが発生しました。" + "\r\n"+ exception.Message);
				nResult = -1;
			}

			return nResult;
		}
		#endregion PlayText(...)

		#region PlayChord(bool fArpeggio)
		/// <summary>
		/// Plays a chord through the shared chord player, passing fArpeggio through, and reports
		/// errors the same way as PlayText.
		/// </summary>
		public int PlayChord(bool fArpeggio)
		{
			int nResult = 1;

			try
			{
				if (m_ChordRichTextBox.PlayChord(m_ChordPlay2, fArpeggio) < 0)
				{
					throw new UserExceptionClassLibrary.UserException(-1,
						m_ChordRichTextBox.LastError);
				}
			}
			catch (UserExceptionClassLibrary.UserException userException)
			{
				m_strLastError = userException.Message;

				ErrMsg(userException.Message);
				nResult = -1;
			}
			catch (Exception exception)
			{
				m_strLastError = exception.Message;

				ErrMsg("コードを再生中にエラーが発生しました。" + "\r\n"+ exception.Message);
				nResult = -1;
			}

			return nResult;
		}
		#endregion PlayChord(bool fArpeggio)

		#region Stop()
		/// <summary>
		/// Stops the box's playback first and then the chord player. Both calls share one try
		/// block, so an exception from the first call skips the second, and nothing is reported.
		/// </summary>
		public void Stop()
		{
			try
			{
				m_ChordRichTextBox.Stop();
				m_ChordPlay2.Stop();
			}
			catch (Exception)
			{}
		}
		#endregion Stop()

		#region PrintPage(int charFrom, int charTo, PrintPageEventArgs e, bool fRender)
		public int PrintPage(int charFrom, int charTo, PrintPageEventArgs e, bool fRender)
		{
			return m_ChordRichTextBox.PrintPage(charFrom, charTo, e, fRender);
		}
		#endregion PrintPage(int charFrom, int charTo, PrintPageEventArgs e, bool fRender)

		#region ContainsChordTrack()
		public bool ContainsChordTrack()
		{
			return m_ChordRichTextBox.ContainsChordTrack();
		}
		#endregion ContainsChordTrack()

		#region CreateSmf(string strSmfName, AccompClassLibrary.MusicalTime musicalTime, string strArrangeStyle, ...)
		public int CreateSmf(string strSmfName,
			AccompClassLibrary.MusicalTime musicalTime, string strArrangeStyle,
			AccompClassLibrary.AccompChordItem accompChordItemCreator,
			DeltaTimeComboBoxClassLibrary.TimeBase timeBase,
			MiddleCComboBoxClassLibrary.MiddleC middleC,
			int nTranspose)
		{
			// The current caption is sent to the box ahead of the caller's arguments. The box's
			// result is returned without any error handling or dialog here.
			return m_ChordRichTextBox.CreateSmf(
				m_strCaption, strSmfName,
				musicalTime, strArrangeStyle, accompChordItemCreator,
				timeBase, middleC, nTranspose
				);
		}
		#endregion CreateSmf(string strSmfName, AccompClassLibrary.MusicalTime musicalTime, string strArrangeStyle, ...)

		#region CreateSmfCancel()
		public void CreateSmfCancel()
		{
			m_ChordRichTextBox.CreateSmfCancel();
		}
		#endregion CreateSmfCancel()

		#region Transpose(int nTranspose)
		/// <summary>
		/// Shifts the chords by nTranspose semitones (the context-menu items pass values from -3 to
		/// 3) using this form's accidental mark, flat notation and keyboard-image helper. The box
		/// returns problems as an out array, which is listed in a dialog; the method itself returns
		/// nothing.
		/// </summary>
		public void Transpose(int nTranspose)
		{
			Cursor cursorOld = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;

			string[] strErrorMsgArray;
			m_ChordRichTextBox.Transpose(nTranspose, m_AccidentalMark, m_NotationOfFlat,
				m_KeyBoardImage, out strErrorMsgArray);

			if (strErrorMsgArray != null)
			{
				using (FormErrorMsgWithListBoxClassLibrary.FormErrorMsgWithListBox
					formErrorMsgWithListBox =
					new FormErrorMsgWithListBoxClassLibrary.FormErrorMsgWithListBox())
				{
					formErrorMsgWithListBox.ErrorMsg =
						"移調処理を実行中に、以下のエラーが発生しました。";
					formErrorMsgWithListBox.SetErrorItems(strErrorMsgArray);
					formErrorMsgWithListBox.ShowDialog(this);
				}
			}

			Cursor.Current = cursorOld;
		}
		#endregion Transpose(int nTranspose)
		#endregion ChordRichTextBox
		#endregion プロパティ

		#region コンストラクタ

		#region ChildForm()
		/// <summary>
		/// InitializeComponent must come first because it creates the text box that
		/// InitializeChordRichTextBox uses. The helper references start null and must be supplied
		/// by the parent before the features that use them. FreeVersion starts true, so closing a
		/// modified document shows the free-version warning until the parent sets it to false.
		/// </summary>
		public ChildForm()
		{
			//
			// Windows フォーム デザイナで必要です。
			//
			InitializeComponent();

			m_strCaption         = string.Empty;
			m_strLastError       = string.Empty;

			InitializeChordRichTextBox();

			m_SaveTextFileDialog = null;
			m_FileHistory        = null;
			m_KeyBoardImage      = null;
			m_ChordPlay2         = null;
			m_AccidentalMark     = ChordClassLibrary.AccidentalMark.Sharp;
			m_NotationOfFlat     = ChordClassLibrary.NotationOfFlat.Half;

			m_fRestore           = false;
			m_fFreeVersion       = true;
		}
		#endregion ChildForm()

		#endregion コンストラクタ

		#region Show(Form mdiParent)
		public void Show(Form mdiParent)
		{
			// Setting MdiParent before Show makes the window open inside the parent's client area
			// instead of as a top-level form.
			MdiParent = mdiParent;
			base.Show();
		}
		#endregion Show(Form mdiParent)

		#region Caption
		/// <summary>
		/// キャプションを取得/設定する
		/// </summary>
		public string Caption
		{
			get
			{
				return m_strCaption;
			}
			// Setting the caption goes through UpdateCaption, so the window title gains the
			// modified asterisk; the getter returns the bare caption without it.
			set
			{
				UpdateCaption(value);
			}
		}
		#endregion Caption

		#region UpdateCaption
		/// <summary>
		/// 文書キャプションを更新する
		/// </summary>
		/// <param name="strCaption">キャプション</param>
		private void UpdateCaption(string strCaption)
		{
			// The field is stored before the title is rebuilt, because UpdateCaption() reads it.
			m_strCaption = strCaption;
			UpdateCaption();
		}

		private void UpdateCaption()
		{
			// For example, the caption song.txt with unsaved changes gives the title song.txt*,
			// and once the box reports unmodified the title goes back to song.txt.
			string strText = m_strCaption + ((m_ChordRichTextBox.Modified) ?
				"*" : string.Empty);

			// テキストが変更されている場合のみ更新
			if (!this.Text.Equals(strText))
			{
				// Assigning Text raises the form's TextChanged event, which notifies the parent,
				// so skipping an identical title avoids a redundant caption notification.
				this.Text = strText;
			}
		}

		/// <summary>
		/// Relays each title change, including the asterisk appearing and disappearing, to the
		/// parent; exceptions from the parent are swallowed.
		/// </summary>
		private void ChildForm_TextChanged(object sender, EventArgs e)
		{
			try
			{
				OnMdiChildCaptionChanged(e);
			}
			catch (Exception)
			{}
		}
		#endregion UpdateCaption

		#region FreeVersion
		/// <summary>
		/// フリー版かどうか
		/// </summary>
		public bool FreeVersion
		{
			get
			{
				// Read only by FormClosing to choose which close prompt to show.
				return m_fFreeVersion;
			}
			set
			{
				m_fFreeVersion = value;
			}
		}
		#endregion FreeVersion

		#region SaveTextFileDialog
		/// <summary>
		/// ファイル保存ダイアログ
		/// </summary>
		public SaveTextFileDialogClassLibrary.SaveTextFileDialog SaveTextFileDialog
		{
			get
			{
				return m_SaveTextFileDialog;
			}
			set
			{
				m_SaveTextFileDialog = value;
			}
		}
		#endregion SaveTextFileDialog

		#region FileHistory
		/// <summary>
		/// ファイル履歴
		/// </summary>
		public FileHistoryClassLibrary.FileHistory FileHistory
		{
			get
			{
				return m_FileHistory;
			}
			set
			{
				m_FileHistory = value;
			}
		}
		#endregion FileHistory

		#region KeyBoardImage
		/// <summary>
		/// 鍵盤イメージ
		/// </summary>
		public KeyBoardImageClassLibrary.KeyBoardImage KeyBoardImage
		{
			get
			{
				return m_KeyBoardImage;
			}
			set
			{
				m_KeyBoardImage = value;
			}
		}
		#endregion KeyBoardImage

		#region MidiPlayEx
		/// <summary>
		/// MIDI ファイルの再生
		/// </summary>
		public MidiPlayExClassLibrary.MidiPlayEx MidiPlayEx
		{
			get
			{
				// Unlike the other helpers, the MIDI player is stored on the box instead of in a
				// field here; the designer starts it as null.
				return m_ChordRichTextBox.MidiPlayEx;
			}
			set
			{
				m_ChordRichTextBox.MidiPlayEx = value;
			}
		}
		#endregion MidiPlayEx

		#region ChordPlay2
		/// <summary>
		/// コードの再生
		/// </summary>
		public ChordPlay2ClassLibrary.ChordPlay2 ChordPlay2
		{
			get
			{
				return m_ChordPlay2;
			}
			set
			{
				m_ChordPlay2 = value;
			}
		}
		#endregion ChordPlay2

		#region AccidentalMark
		/// <summary>
		/// 変化記号
		/// </summary>
		public ChordClassLibrary.AccidentalMark AccidentalMark
		{
			get
			{
				return m_AccidentalMark;
			}
			set
			{
				m_AccidentalMark = value;
			}
		}
		#endregion AccidentalMark

		#region NotationOfFlat
		/// <summary>
		/// フラットの表記
		/// </summary>
		public ChordClassLibrary.NotationOfFlat NotationOfFlat
		{
			get
			{
				return m_NotationOfFlat;
			}
			set
			{
				m_NotationOfFlat = value;
			}
		}
		#endregion NotationOfFlat

		#region Modified
		/// <summary>
		/// 変更されているか
		/// </summary>
		public bool Modified
		{
			get
			{
				// Read-only here. The flag is owned by the box, and it drives both the title
				// asterisk and the close prompts.
				return m_ChordRichTextBox.Modified;
			}
		}
		#endregion Modified

		#region Focus()
		/// <summary>
		/// 入力フォーカスを取得する
		/// </summary>
		/// <returns></returns>
		public new bool Focus()
		{
			// Because this is declared with new, only calls made through a ChildForm reference are
			// redirected to the text box; a call through a Form or Control reference still focuses
			// the form itself.
			return m_ChordRichTextBox.Focus();
		}
		#endregion Focus()

		#region ChildForm_Resize(object sender, EventArgs e)
		private void ChildForm_Resize(object sender, EventArgs e)
		{
			// Runs once after a restore flagged by WndProc. The flag is cleared before the width
			// changes because each change raises Resize again and re-enters this handler; with the
			// flag already false, those nested calls skip this block.
			if (m_fRestore)
			{
				m_fRestore = false;
				this.Width -= 1;
				this.Width += 1;
			}

			// The box is shrunk and regrown by one pixel on every resize, so it receives size
			// changes of its own each time the form's size changes.
			m_ChordRichTextBox.Height -= 1;
			m_ChordRichTextBox.Height += 1;

			// The panel has no border when the form is maximized and a 3D border in any other
			// window state.
			m_ClientPanel.BorderStyle = (WindowState == FormWindowState.Maximized) ?
				BorderStyle.None : BorderStyle.Fixed3D;
		}
		#endregion ChildForm_Resize(object sender, EventArgs e)

		#region LastError
		public string LastError
		{
			get
			{
				return m_strLastError;
			}
		}
		#endregion LastError

		#region ChildForm_FormClosing(object sender, FormClosingEventArgs formClosingEventArgs)
		/// <summary>
		/// Prompts only when the document is modified and the user is closing this window; any
		/// other close reason, such as the MDI parent closing, skips both prompts. Each path that
		/// must keep the window open throws a UserException, and every failure ends with Cancel
		/// set, which keeps the window open.
		/// </summary>
		private void ChildForm_FormClosing(
			object sender, FormClosingEventArgs formClosingEventArgs)
		{
			FormYesNoWarningMsgOfFreeVersionClassLibrary.FormYesNoWarningMsgOfFreeVersion
				formYesNoWarningMsgOfFreeVersion = null;
			FormConfirmSaveClassLibrary.FormConfirmSave formConfirmSave = null;

			try
			{
				// Free version: the warning asks whether to close without saving, and any answer
				// other than Yes cancels the close silently with code 0.
				if (m_fFreeVersion && Modified && formClosingEventArgs.CloseReason == CloseReason.UserClosing)
				{
					// フリー版は保存できないので、保存せずに閉じるかどうかを確認する
					formYesNoWarningMsgOfFreeVersion =
						new FormYesNoWarningMsgOfFreeVersionClassLibrary.FormYesNoWarningMsgOfFreeVersion();
					// The dialog is centred on the screen instead of on the parent when the parent
					// window is minimized; the save confirmation below uses the same rule.
					formYesNoWarningMsgOfFreeVersion.StartPosition = (MdiParent.WindowState == FormWindowState.Minimized) ?
						FormStartPosition.CenterScreen : FormStartPosition.CenterParent;
					if (formYesNoWarningMsgOfFreeVersion.ShowDialog(this) != DialogResult.Yes)
					{
						throw new UserExceptionClassLibrary.UserException(0);
					}
				}
				else if (Modified && formClosingEventArgs.CloseReason == CloseReason.UserClosing)
				{
					formConfirmSave = new FormConfirmSaveClassLibrary.FormConfirmSave();

					formConfirmSave.Message       = Project.Properties.Resources.DoYouSave;
					formConfirmSave.StartPosition = (MdiParent.WindowState == FormWindowState.Minimized) ?
						FormStartPosition.CenterScreen : FormStartPosition.CenterParent;
					// The save confirmation names this window's caption as the item to be saved.
					formConfirmSave.SetConfirmItem(Caption);

					switch (formConfirmSave.ShowDialog(this))
					{
						case DialogResult.Yes:
							// Yes saves in place when the box allows overwriting and otherwise
							// asks for a file name.
							if (CanOverwriteSave)
							{
								if (SaveFile() < 0)
								{
									throw new UserExceptionClassLibrary.UserException(-1, LastError);
								}
							}
							else
							{
								// The save dialog repeats until the user either picks the first
								// filter (rich text) or confirms the warning that formatting will
								// be lost. For example, choosing filter 2 and answering No reopens
								// the dialog, while answering Yes leaves the loop. Cancelling the
								// dialog at any point cancels the close silently with code 1.
								do
								{
									if (m_SaveTextFileDialog.ShowDialog(this, this) != DialogResult.OK)
									{
										throw new UserExceptionClassLibrary.UserException(1);
									}
								} while (m_SaveTextFileDialog.FilterIndex != 1 && !YesNoWarMsg(
									m_SaveTextFileDialog.FileName + "\r\n" +
									Project.Properties.Resources.AllFormatInformationIsLost));

								// Filter 1 maps to RichText and any other filter to PlainText. A
								// successful named save also updates the caption and the history.
								if (SaveFile(m_SaveTextFileDialog.FileName,
										(m_SaveTextFileDialog.FilterIndex == 1) ?
											RichTextBoxStreamType.RichText : RichTextBoxStreamType.PlainText
										) < 0)
								{
									throw new UserExceptionClassLibrary.UserException(-1, LastError);
								}
							}
							break;

						// No lets the window close without saving.
						case DialogResult.No:
							break;

						case DialogResult.Cancel:
							throw new UserExceptionClassLibrary.UserException(0);
					}
				}
			}
			catch (UserExceptionClassLibrary.UserException userException)
			{
				// Codes 0 and 1 are user cancellations and show nothing; negative codes carry a
				// failure message, which is shown before the close is cancelled.
				if (userException.Code < 0)
				{
					ErrMsg(userException.Message);
				}
				formClosingEventArgs.Cancel = true;
			}
			catch (Exception exception)
			{
				ErrMsg("ウインドウを閉じる際にエラーが発生しました。" + "\r\n" + exception.Message);
				formClosingEventArgs.Cancel = true;
			}
			finally
			{
				// Both dialogs are disposed here whether the close goes ahead, is cancelled or
				// fails.
				if (formYesNoWarningMsgOfFreeVersion != null)
				{
					formYesNoWarningMsgOfFreeVersion.Dispose();
					formYesNoWarningMsgOfFreeVersion = null;
				}
				if (formConfirmSave != null)
				{
					formConfirmSave.Dispose();
					formConfirmSave = null;
				}
			}
		}
		#endregion ChildForm_FormClosing(object sender, FormClosingEventArgs formClosingEventArgs)

		#region WndProc(ref Message msg)
		/// <summary>
		/// Watches for a system-menu restore so that the next Resize can apply its width nudge.
		/// Messages that do not match leave through thrown codes that are caught and ignored, and
		/// base.WndProc runs in the finally block, so every message still gets default processing.
		/// </summary>
		protected override void WndProc(ref Message msg)
		{
			try
			{
				if (!msg.Msg.Equals(0x0112))
				{ //WM_SYSCOMMAND
					throw new UserExceptionClassLibrary.UserException(-1);
				}
				// Windows uses the low four bits of the system-command parameter internally, so
				// they are masked off before the comparison with the restore command.
				if ((msg.WParam.ToInt32() & 0xfff0) != 0xF120)
				{ //SC_RESTORE
					throw new UserExceptionClassLibrary.UserException(-2);
				}

				// The flag is set before base.WndProc performs the restore, so the Resize raised
				// during that processing already sees it.
				m_fRestore = true;
			}
			catch (UserExceptionClassLibrary.UserException)
			{}
			finally
			{
				base.WndProc(ref msg);
			}
		}
		#endregion WndProc(ref Message msg)

		#region Dispose(bool disposing)
		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The components, including the context menu, are released only when disposing is
			// true, following the standard Dispose pattern.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion Dispose(bool disposing)

		#region InitializeComponent()
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChildForm));
			this.m_ContextMenuStripOnChordRichTextBox = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.m_UndoMenuItemInContextMenuStripOnChordRichTextBox = new System.Windows.Forms.ToolStripMenuItem();
			this.m_RedoMenuItemInContextMenuStripOnChordRichTextBox = new System.Windows.Forms.ToolStripMenuItem();
			this.m_Separator1InContextMenuStripOnChordRichTextBox = new System.Windows.Forms.ToolStripSeparator();
			this.m_CutMenuItemInContextMenuStripOnChordRichTextBox = new System.Windows.Forms.ToolStripMenuItem();
			this.m_CopyMenuItemInContextMenuStripOnChordRichTextBox = new System.Windows.Forms.ToolStripMenuItem();
			this.m_PasteMenuItemInContextMenuStripOnChordRichTextBox = new System.Windows.Forms.ToolStripMenuItem();
			this.m_MenuItemPasteTextInContextMenuStripOnChordRichTextBox = new System.Windows.Forms.ToolStripMenuItem();
			this.m_Separator2InContextMenuStripOnChordRichTextBox = new System.Windows.Forms.ToolStripSeparator();
			this.m_MenuItemSelectAllInContextMenuStripOnChordRichTextBox = new System.Windows.Forms.ToolStripMenuItem();
			this.m_Separator3InContextMenuStripOnChordRichTextBox = new System.Windows.Forms.ToolStripSeparator();
			this.m_MenuItemShowFontDialogInContextMenuStripOnChordRichTextBox = new System.Windows.Forms.ToolStripMenuItem();
			this.m_Separator4InContextMenuStripOnChordRichTextBox = new System.Windows.Forms.ToolStripSeparator();
			this.m_JumpMenuItemInContextMenuStripOnChordRichTextBox = new System.Windows.Forms.ToolStripMenuItem();
			this.m_Separator5InContextMenuStripOnChordRichTextBox = new System.Windows.Forms.ToolStripSeparator();
			this.m_MenuItemInsertRuledLine1BeatInContextMenuStripOnChordRichTextBox = new System.Windows.Forms.ToolStripMenuItem();
			this.m_MenuItemInsertRuledLine2BeatsInContextMenuStripOnChordRichTextBox = new System.Windows.Forms.ToolStripMenuItem();
			this.m_MenuItemInsertRuledLine3BeatsInContextMenuStripOnChordRichTextBox = new System.Windows.Forms.ToolStripMenuItem();
			this.m_MenuItemInsertRuledLine4BeatsInContextMenuStripOnChordRichTextBox = new System.Windows.Forms.ToolStripMenuItem();
			this.m_Separator7InContextMenuStripOnChordRichTextBox = new System.Windows.Forms.ToolStripSeparator();
			this.m_MenuItemInsertPedalOnCommandInContextMenuStripOnChordRichTextBox = new System.Windows.Forms.ToolStripMenuItem();
			this.m_MenuItemInsertPedalOffCommandInContextMenuStripOnChordRichTextBox = new System.Windows.Forms.ToolStripMenuItem();
			this.m_Separator6InContextMenuStripOnChordRichTextBox = new System.Windows.Forms.ToolStripSeparator();
			this.m_MenuItemPlayInContextMenuStripOnChordRichTextBox = new System.Windows.Forms.ToolStripMenuItem();
			this.m_MenuItemPlayChordInContextMenuStripOnChordRichTextBox = new System.Windows.Forms.ToolStripMenuItem();
			this.m_MenuItemPlayChordByArpeggioInContextMenuStripOnChordRichTextBox = new System.Windows.Forms.ToolStripMenuItem();
			this.m_MenuItemStopInContextMenuStripOnChordRichTextBox = new System.Windows.Forms.ToolStripMenuItem();
			this.m_Separator8InContextMenuStripOnChordRichTextBox = new System.Windows.Forms.ToolStripSeparator();
			this.m_MenuItemInsertKeyBoardImageInContextMenuStripOnChordRichTextBox = new System.Windows.Forms.ToolStripMenuItem();
			this.m_MenuItemInsertKeyBoardImagesOfAllChordsInContextMenuStripOnChordRichTextBox = new System.Windows.Forms.ToolStripMenuItem();
			this.m_MenuItemDeleteKeyBoardImagesInSelectedTextInContextMenuStripOnChordRichTextBox = new System.Windows.Forms.ToolStripMenuItem();
			this.m_MenuItemDeleteAllKeyBoardImagesInContextMenuStripOnChordRichTextBox = new System.Windows.Forms.ToolStripMenuItem();
			this.m_Separator9InContextMenuStripOnChordRichTextBox = new System.Windows.Forms.ToolStripSeparator();
			this.m_Sharp3MenuItemInContextMenuStripOnChordRichTextBox = new System.Windows.Forms.ToolStripMenuItem();
			this.m_Sharp2MenuItemInContextMenuStripOnChordRichTextBox = new System.Windows.Forms.ToolStripMenuItem();
			this.m_Sharp1MenuItemInContextMenuStripOnChordRichTextBox = new System.Windows.Forms.ToolStripMenuItem();
			this.m_Flat1MenuItemInContextMenuStripOnChordRichTextBox = new System.Windows.Forms.ToolStripMenuItem();
			this.m_Flat2MenuItemInContextMenuStripOnChordRichTextBox = new System.Windows.Forms.ToolStripMenuItem();
			this.m_Flat3MenuItemInContextMenuStripOnChordRichTextBox = new System.Windows.Forms.ToolStripMenuItem();
			this.m_Separator10InContextMenuStripOnChordRichTextBox = new System.Windows.Forms.ToolStripSeparator();
			this.m_MenuItemCreateSmfInContextMenuStripOnChordRichTextBox = new System.Windows.Forms.ToolStripMenuItem();
			this.m_DebugMenuItemInContextMenuStripOnChordRichTextBox = new System.Windows.Forms.ToolStripMenuItem();
			this.m_ClientPanel = new System.Windows.Forms.Panel();
			this.m_ChordRichTextBox = new ChordRichTextBoxClassLibrary.ChordRichTextBox();
			this.m_ContextMenuStripOnChordRichTextBox.SuspendLayout();
			this.m_ClientPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_ContextMenuStripOnChordRichTextBox
			// 
			this.m_ContextMenuStripOnChordRichTextBox.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_UndoMenuItemInContextMenuStripOnChordRichTextBox,
            this.m_RedoMenuItemInContextMenuStripOnChordRichTextBox,
            this.m_Separator1InContextMenuStripOnChordRichTextBox,
            this.m_CutMenuItemInContextMenuStripOnChordRichTextBox,
            this.m_CopyMenuItemInContextMenuStripOnChordRichTextBox,
            this.m_PasteMenuItemInContextMenuStripOnChordRichTextBox,
            this.m_MenuItemPasteTextInContextMenuStripOnChordRichTextBox,
            this.m_Separator2InContextMenuStripOnChordRichTextBox,
            this.m_MenuItemSelectAllInContextMenuStripOnChordRichTextBox,
            this.m_Separator3InContextMenuStripOnChordRichTextBox,
            this.m_MenuItemShowFontDialogInContextMenuStripOnChordRichTextBox,
            this.m_Separator4InContextMenuStripOnChordRichTextBox,
            this.m_JumpMenuItemInContextMenuStripOnChordRichTextBox,
            this.m_Separator5InContextMenuStripOnChordRichTextBox,
            this.m_MenuItemInsertRuledLine1BeatInContextMenuStripOnChordRichTextBox,
            this.m_MenuItemInsertRuledLine2BeatsInContextMenuStripOnChordRichTextBox,
            this.m_MenuItemInsertRuledLine3BeatsInContextMenuStripOnChordRichTextBox,
            this.m_MenuItemInsertRuledLine4BeatsInContextMenuStripOnChordRichTextBox,
            this.m_Separator7InContextMenuStripOnChordRichTextBox,
            this.m_MenuItemInsertPedalOnCommandInContextMenuStripOnChordRichTextBox,
            this.m_MenuItemInsertPedalOffCommandInContextMenuStripOnChordRichTextBox,
            this.m_Separator6InContextMenuStripOnChordRichTextBox,
            this.m_MenuItemPlayInContextMenuStripOnChordRichTextBox,
            this.m_MenuItemPlayChordInContextMenuStripOnChordRichTextBox,
            this.m_MenuItemPlayChordByArpeggioInContextMenuStripOnChordRichTextBox,
            this.m_MenuItemStopInContextMenuStripOnChordRichTextBox,
            this.m_Separator8InContextMenuStripOnChordRichTextBox,
            this.m_MenuItemInsertKeyBoardImageInContextMenuStripOnChordRichTextBox,
            this.m_MenuItemInsertKeyBoardImagesOfAllChordsInContextMenuStripOnChordRichTextBox,
            this.m_MenuItemDeleteKeyBoardImagesInSelectedTextInContextMenuStripOnChordRichTextBox,
            this.m_MenuItemDeleteAllKeyBoardImagesInContextMenuStripOnChordRichTextBox,
            this.m_Separator9InContextMenuStripOnChordRichTextBox,
            this.m_Sharp3MenuItemInContextMenuStripOnChordRichTextBox,
            this.m_Sharp2MenuItemInContextMenuStripOnChordRichTextBox,
            this.m_Sharp1MenuItemInContextMenuStripOnChordRichTextBox,
            this.m_Flat1MenuItemInContextMenuStripOnChordRichTextBox,
            this.m_Flat2MenuItemInContextMenuStripOnChordRichTextBox,
            this.m_Flat3MenuItemInContextMenuStripOnChordRichTextBox,
            this.m_Separator10InContextMenuStripOnChordRichTextBox,
            this.m_MenuItemCreateSmfInContextMenuStripOnChordRichTextBox,
            this.m_DebugMenuItemInContextMenuStripOnChordRichTextBox});
			this.m_ContextMenuStripOnChordRichTextBox.Name = "m_ContextMenuStripOnChordRichTextBox";
			this.m_ContextMenuStripOnChordRichTextBox.Size = new System.Drawing.Size(360, 768);
			this.m_ContextMenuStripOnChordRichTextBox.Opening += new System.ComponentModel.CancelEventHandler(this.ContextMenuStripOnChordRichTextBox_Opening);
			// 
			// m_UndoMenuItemInContextMenuStripOnChordRichTextBox
			// 
			this.m_UndoMenuItemInContextMenuStripOnChordRichTextBox.Image = ((System.Drawing.Image)(resources.GetObject("m_UndoMenuItemInContextMenuStripOnChordRichTextBox.Image")));
			this.m_UndoMenuItemInContextMenuStripOnChordRichTextBox.ImageTransparentColor = System.Drawing.Color.Teal;
			this.m_UndoMenuItemInContextMenuStripOnChordRichTextBox.Name = "m_UndoMenuItemInContextMenuStripOnChordRichTextBox";
			this.m_UndoMenuItemInContextMenuStripOnChordRichTextBox.ShortcutKeyDisplayString = "Ctrl+Z";
			this.m_UndoMenuItemInContextMenuStripOnChordRichTextBox.Size = new System.Drawing.Size(359, 22);
			this.m_UndoMenuItemInContextMenuStripOnChordRichTextBox.Text = "元に戻す(&U)";
			this.m_UndoMenuItemInContextMenuStripOnChordRichTextBox.Click += new System.EventHandler(this.UndoMenuItemInContextMenuStripOnChordRichTextBox_Click);
			// 
			// m_RedoMenuItemInContextMenuStripOnChordRichTextBox
			// 
			this.m_RedoMenuItemInContextMenuStripOnChordRichTextBox.Image = ((System.Drawing.Image)(resources.GetObject("m_RedoMenuItemInContextMenuStripOnChordRichTextBox.Image")));
			this.m_RedoMenuItemInContextMenuStripOnChordRichTextBox.ImageTransparentColor = System.Drawing.Color.Teal;
			this.m_RedoMenuItemInContextMenuStripOnChordRichTextBox.Name = "m_RedoMenuItemInContextMenuStripOnChordRichTextBox";
			this.m_RedoMenuItemInContextMenuStripOnChordRichTextBox.ShortcutKeyDisplayString = "Ctrl+Y";
			this.m_RedoMenuItemInContextMenuStripOnChordRichTextBox.Size = new System.Drawing.Size(359, 22);
			this.m_RedoMenuItemInContextMenuStripOnChordRichTextBox.Text = "やり直し(&R)";
			this.m_RedoMenuItemInContextMenuStripOnChordRichTextBox.Click += new System.EventHandler(this.RedoMenuItemInContextMenuStripOnChordRichTextBox_Click);
			// 
			// m_Separator1InContextMenuStripOnChordRichTextBox
			// 
			this.m_Separator1InContextMenuStripOnChordRichTextBox.Name = "m_Separator1InContextMenuStripOnChordRichTextBox";
			this.m_Separator1InContextMenuStripOnChordRichTextBox.Size = new System.Drawing.Size(356, 6);
			// 
			// m_CutMenuItemInContextMenuStripOnChordRichTextBox
			// 
			this.m_CutMenuItemInContextMenuStripOnChordRichTextBox.Image = ((System.Drawing.Image)(resources.GetObject("m_CutMenuItemInContextMenuStripOnChordRichTextBox.Image")));
			this.m_CutMenuItemInContextMenuStripOnChordRichTextBox.ImageTransparentColor = System.Drawing.Color.Teal;
			this.m_CutMenuItemInContextMenuStripOnChordRichTextBox.Name = "m_CutMenuItemInContextMenuStripOnChordRichTextBox";
			this.m_CutMenuItemInContextMenuStripOnChordRichTextBox.ShortcutKeyDisplayString = "Ctrl+X";
			this.m_CutMenuItemInContextMenuStripOnChordRichTextBox.Size = new System.Drawing.Size(359, 22);
			this.m_CutMenuItemInContextMenuStripOnChordRichTextBox.Text = "切り取り(&T)";
			this.m_CutMenuItemInContextMenuStripOnChordRichTextBox.Click += new System.EventHandler(this.CutMenuItemInContextMenuStripOnChordRichTextBox_Click);
			// 
			// m_CopyMenuItemInContextMenuStripOnChordRichTextBox
			// 
			this.m_CopyMenuItemInContextMenuStripOnChordRichTextBox.Image = ((System.Drawing.Image)(resources.GetObject("m_CopyMenuItemInContextMenuStripOnChordRichTextBox.Image")));
			this.m_CopyMenuItemInContextMenuStripOnChordRichTextBox.ImageTransparentColor = System.Drawing.Color.Teal;
			this.m_CopyMenuItemInContextMenuStripOnChordRichTextBox.Name = "m_CopyMenuItemInContextMenuStripOnChordRichTextBox";
			this.m_CopyMenuItemInContextMenuStripOnChordRichTextBox.ShortcutKeyDisplayString = "Ctrl+C";
			this.m_CopyMenuItemInContextMenuStripOnChordRichTextBox.Size = new System.Drawing.Size(359, 22);
			this.m_CopyMenuItemInContextMenuStripOnChordRichTextBox.Text = "コピー(&C)";
			this.m_CopyMenuItemInContextMenuStripOnChordRichTextBox.Click += new System.EventHandler(this.CopyMenuItemInContextMenuStripOnChordRichTextBox_Click);
			// 
			// m_PasteMenuItemInContextMenuStripOnChordRichTextBox
			// 
			this.m_PasteMenuItemInContextMenuStripOnChordRichTextBox.Image = ((System.Drawing.Image)(resources.GetObject("m_PasteMenuItemInContextMenuStripOnChordRichTextBox.Image")));
			this.m_PasteMenuItemInContextMenuStripOnChordRichTextBox.ImageTransparentColor = System.Drawing.Color.Teal;
			this.m_PasteMenuItemInContextMenuStripOnChordRichTextBox.Name = "m_PasteMenuItemInContextMenuStripOnChordRichTextBox";
			this.m_PasteMenuItemInContextMenuStripOnChordRichTextBox.ShortcutKeyDisplayString = "Ctrl+V";
			this.m_PasteMenuItemInContextMenuStripOnChordRichTextBox.Size = new System.Drawing.Size(359, 22);
			this.m_PasteMenuItemInContextMenuStripOnChordRichTextBox.Text = "貼り付け(&P)";
			this.m_PasteMenuItemInContextMenuStripOnChordRichTextBox.Click += new System.EventHandler(this.PasteMenuItemInContextMenuStripOnChordRichTextBox_Click);
			// 
			// m_MenuItemPasteTextInContextMenuStripOnChordRichTextBox
			// 
			this.m_MenuItemPasteTextInContextMenuStripOnChordRichTextBox.Name = "m_MenuItemPasteTextInContextMenuStripOnChordRichTextBox";
			this.m_MenuItemPasteTextInContextMenuStripOnChordRichTextBox.ShortcutKeyDisplayString = "Ctrl+Shift+V";
			this.m_MenuItemPasteTextInContextMenuStripOnChordRichTextBox.Size = new System.Drawing.Size(359, 22);
			this.m_MenuItemPasteTextInContextMenuStripOnChordRichTextBox.Text = "テキストのみ貼り付け(&X)";
			this.m_MenuItemPasteTextInContextMenuStripOnChordRichTextBox.Click += new System.EventHandler(this.MenuItemPasteTextInContextMenuStripOnChordRichTextBox_Click);
			// 
			// m_Separator2InContextMenuStripOnChordRichTextBox
			// 
			this.m_Separator2InContextMenuStripOnChordRichTextBox.Name = "m_Separator2InContextMenuStripOnChordRichTextBox";
			this.m_Separator2InContextMenuStripOnChordRichTextBox.Size = new System.Drawing.Size(356, 6);
			// 
			// m_MenuItemSelectAllInContextMenuStripOnChordRichTextBox
			// 
			this.m_MenuItemSelectAllInContextMenuStripOnChordRichTextBox.Name = "m_MenuItemSelectAllInContextMenuStripOnChordRichTextBox";
			this.m_MenuItemSelectAllInContextMenuStripOnChordRichTextBox.ShortcutKeyDisplayString = "Ctrl+A";
			this.m_MenuItemSelectAllInContextMenuStripOnChordRichTextBox.Size = new System.Drawing.Size(359, 22);
			this.m_MenuItemSelectAllInContextMenuStripOnChordRichTextBox.Text = "すべてを選択(&A)";
			this.m_MenuItemSelectAllInContextMenuStripOnChordRichTextBox.Click += new System.EventHandler(this.MenuItemSelectAllInContextMenuStripOnChordRichTextBox_Click);
			// 
			// m_Separator3InContextMenuStripOnChordRichTextBox
			// 
			this.m_Separator3InContextMenuStripOnChordRichTextBox.Name = "m_Separator3InContextMenuStripOnChordRichTextBox";
			this.m_Separator3InContextMenuStripOnChordRichTextBox.Size = new System.Drawing.Size(356, 6);
			// 
			// m_MenuItemShowFontDialogInContextMenuStripOnChordRichTextBox
			// 
			this.m_MenuItemShowFontDialogInContextMenuStripOnChordRichTextBox.Image = ((System.Drawing.Image)(resources.GetObject("m_MenuItemShowFontDialogInContextMenuStripOnChordRichTextBox.Image")));
			this.m_MenuItemShowFontDialogInContextMenuStripOnChordRichTextBox.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.m_MenuItemShowFontDialogInContextMenuStripOnChordRichTextBox.Name = "m_MenuItemShowFontDialogInContextMenuStripOnChordRichTextBox";
			this.m_MenuItemShowFontDialogInContextMenuStripOnChordRichTextBox.Size = new System.Drawing.Size(359, 22);
			this.m_MenuItemShowFontDialogInContextMenuStripOnChordRichTextBox.Text = "フォント(&F)";
			this.m_MenuItemShowFontDialogInContextMenuStripOnChordRichTextBox.Click += new System.EventHandler(this.MenuItemShowFontDialogInContextMenuStripOnChordRichTextBox_Click);
			// 
			// m_Separator4InContextMenuStripOnChordRichTextBox
			// 
			this.m_Separator4InContextMenuStripOnChordRichTextBox.Name = "m_Separator4InContextMenuStripOnChordRichTextBox";
			this.m_Separator4InContextMenuStripOnChordRichTextBox.Size = new System.Drawing.Size(356, 6);
			// 
			// m_JumpMenuItemInContextMenuStripOnChordRichTextBox
			// 
			this.m_JumpMenuItemInContextMenuStripOnChordRichTextBox.Name = "m_JumpMenuItemInContextMenuStripOnChordRichTextBox";
			this.m_JumpMenuItemInContextMenuStripOnChordRichTextBox.ShortcutKeyDisplayString = "Ctrl+G";
			this.m_JumpMenuItemInContextMenuStripOnChordRichTextBox.Size = new System.Drawing.Size(359, 22);
			this.m_JumpMenuItemInContextMenuStripOnChordRichTextBox.Text = "ジャンプ(&J)";
			this.m_JumpMenuItemInContextMenuStripOnChordRichTextBox.Click += new System.EventHandler(this.JumpMenuItemInContextMenuStripOnChordRichTextBox_Click);
			// 
			// m_Separator5InContextMenuStripOnChordRichTextBox
			// 
			this.m_Separator5InContextMenuStripOnChordRichTextBox.Name = "m_Separator5InContextMenuStripOnChordRichTextBox";
			this.m_Separator5InContextMenuStripOnChordRichTextBox.Size = new System.Drawing.Size(356, 6);
			// 
			// m_MenuItemInsertRuledLine1BeatInContextMenuStripOnChordRichTextBox
			// 
			this.m_MenuItemInsertRuledLine1BeatInContextMenuStripOnChordRichTextBox.Name = "m_MenuItemInsertRuledLine1BeatInContextMenuStripOnChordRichTextBox";
			this.m_MenuItemInsertRuledLine1BeatInContextMenuStripOnChordRichTextBox.Size = new System.Drawing.Size(359, 22);
			this.m_MenuItemInsertRuledLine1BeatInContextMenuStripOnChordRichTextBox.Text = "罫線 ( 一拍 )";
			this.m_MenuItemInsertRuledLine1BeatInContextMenuStripOnChordRichTextBox.Visible = false;
			this.m_MenuItemInsertRuledLine1BeatInContextMenuStripOnChordRichTextBox.Click += new System.EventHandler(this.MenuItemInsertRuledLine1BeatInContextMenuStripOnChordRichTextBox_Click);
			// 
			// m_MenuItemInsertRuledLine2BeatsInContextMenuStripOnChordRichTextBox
			// 
			this.m_MenuItemInsertRuledLine2BeatsInContextMenuStripOnChordRichTextBox.Name = "m_MenuItemInsertRuledLine2BeatsInContextMenuStripOnChordRichTextBox";
			this.m_MenuItemInsertRuledLine2BeatsInContextMenuStripOnChordRichTextBox.Size = new System.Drawing.Size(359, 22);
			this.m_MenuItemInsertRuledLine2BeatsInContextMenuStripOnChordRichTextBox.Text = "罫線 ( 二拍 )";
			this.m_MenuItemInsertRuledLine2BeatsInContextMenuStripOnChordRichTextBox.Visible = false;
			this.m_MenuItemInsertRuledLine2BeatsInContextMenuStripOnChordRichTextBox.Click += new System.EventHandler(this.MenuItemInsertRuledLine2BeatsInContextMenuStripOnChordRichTextBox_Click);
			// 
			// m_MenuItemInsertRuledLine3BeatsInContextMenuStripOnChordRichTextBox
			// 
			this.m_MenuItemInsertRuledLine3BeatsInContextMenuStripOnChordRichTextBox.Name = "m_MenuItemInsertRuledLine3BeatsInContextMenuStripOnChordRichTextBox";
			this.m_MenuItemInsertRuledLine3BeatsInContextMenuStripOnChordRichTextBox.Size = new System.Drawing.Size(359, 22);
			this.m_MenuItemInsertRuledLine3BeatsInContextMenuStripOnChordRichTextBox.Text = "罫線 ( 三拍 )";
			this.m_MenuItemInsertRuledLine3BeatsInContextMenuStripOnChordRichTextBox.Visible = false;
			this.m_MenuItemInsertRuledLine3BeatsInContextMenuStripOnChordRichTextBox.Click += new System.EventHandler(this.MenuItemInsertRuledLine3BeatsInContextMenuStripOnChordRichTextBox_Click);
			// 
			// m_MenuItemInsertRuledLine4BeatsInContextMenuStripOnChordRichTextBox
			// 
			this.m_MenuItemInsertRuledLine4BeatsInContextMenuStripOnChordRichTextBox.Name = "m_MenuItemInsertRuledLine4BeatsInContextMenuStripOnChordRichTextBox";
			this.m_MenuItemInsertRuledLine4BeatsInContextMenuStripOnChordRichTextBox.Size = new System.Drawing.Size(359, 22);
			this.m_MenuItemInsertRuledLine4BeatsInContextMenuStripOnChordRichTextBox.Text = "罫線 ( 四拍 )";
			this.m_MenuItemInsertRuledLine4BeatsInContextMenuStripOnChordRichTextBox.Visible = false;
			this.m_MenuItemInsertRuledLine4BeatsInContextMenuStripOnChordRichTextBox.Click += new System.EventHandler(this.MenuItemInsertRuledLine4BeatsInContextMenuStripOnChordRichTextBox_Click);
			// 
			// m_Separator7InContextMenuStripOnChordRichTextBox
			// 
			this.m_Separator7InContextMenuStripOnChordRichTextBox.Name = "m_Separator7InContextMenuStripOnChordRichTextBox";
			this.m_Separator7InContextMenuStripOnChordRichTextBox.Size = new System.Drawing.Size(356, 6);
			this.m_Separator7InContextMenuStripOnChordRichTextBox.Visible = false;
			// 
			// m_MenuItemInsertPedalOnCommandInContextMenuStripOnChordRichTextBox
			// 
			this.m_MenuItemInsertPedalOnCommandInContextMenuStripOnChordRichTextBox.Image = ((System.Drawing.Image)(resources.GetObject("m_MenuItemInsertPedalOnCommandInContextMenuStripOnChordRichTextBox.Image")));
			this.m_MenuItemInsertPedalOnCommandInContextMenuStripOnChordRichTextBox.ImageTransparentColor = System.Drawing.Color.Teal;
			this.m_MenuItemInsertPedalOnCommandInContextMenuStripOnChordRichTextBox.Name = "m_MenuItemInsertPedalOnCommandInContextMenuStripOnChordRichTextBox";
			this.m_MenuItemInsertPedalOnCommandInContextMenuStripOnChordRichTextBox.Size = new System.Drawing.Size(359, 22);
			this.m_MenuItemInsertPedalOnCommandInContextMenuStripOnChordRichTextBox.Text = "ペダル・オン ( PedOn ) コマンドを挿入";
			this.m_MenuItemInsertPedalOnCommandInContextMenuStripOnChordRichTextBox.Click += new System.EventHandler(this.MenuItemInsertPedalOnCommandInContextMenuStripOnChordRichTextBox_Click);
			// 
			// m_MenuItemInsertPedalOffCommandInContextMenuStripOnChordRichTextBox
			// 
			this.m_MenuItemInsertPedalOffCommandInContextMenuStripOnChordRichTextBox.Image = ((System.Drawing.Image)(resources.GetObject("m_MenuItemInsertPedalOffCommandInContextMenuStripOnChordRichTextBox.Image")));
			this.m_MenuItemInsertPedalOffCommandInContextMenuStripOnChordRichTextBox.ImageTransparentColor = System.Drawing.Color.Teal;
			this.m_MenuItemInsertPedalOffCommandInContextMenuStripOnChordRichTextBox.Name = "m_MenuItemInsertPedalOffCommandInContextMenuStripOnChordRichTextBox";
			this.m_MenuItemInsertPedalOffCommandInContextMenuStripOnChordRichTextBox.Size = new System.Drawing.Size(359, 22);
			this.m_MenuItemInsertPedalOffCommandInContextMenuStripOnChordRichTextBox.Text = "ペダル・オフ ( PedOff ) コマンドを挿入";
			this.m_MenuItemInsertPedalOffCommandInContextMenuStripOnChordRichTextBox.Click += new System.EventHandler(this.MenuItemInsertPedalOffCommandInContextMenuStripOnChordRichTextBox_Click);
			// 
			// m_Separator6InContextMenuStripOnChordRichTextBox
			// 
			this.m_Separator6InContextMenuStripOnChordRichTextBox.Name = "m_Separator6InContextMenuStripOnChordRichTextBox";
			this.m_Separator6InContextMenuStripOnChordRichTextBox.Size = new System.Drawing.Size(356, 6);
			// 
			// m_MenuItemPlayInContextMenuStripOnChordRichTextBox
			// 
			this.m_MenuItemPlayInContextMenuStripOnChordRichTextBox.Image = ((System.Drawing.Image)(resources.GetObject("m_MenuItemPlayInContextMenuStripOnChordRichTextBox.Image")));
			this.m_MenuItemPlayInContextMenuStripOnChordRichTextBox.ImageTransparentColor = System.Drawing.Color.Teal;
			this.m_MenuItemPlayInContextMenuStripOnChordRichTextBox.Name = "m_MenuItemPlayInContextMenuStripOnChordRichTextBox";
			this.m_MenuItemPlayInContextMenuStripOnChordRichTextBox.ShortcutKeyDisplayString = "Ctrl+T";
			this.m_MenuItemPlayInContextMenuStripOnChordRichTextBox.Size = new System.Drawing.Size(359, 22);
			this.m_MenuItemPlayInContextMenuStripOnChordRichTextBox.Text = "テキスト ( 音楽データ、および、コード進行 ) を再生(&V)";
			this.m_MenuItemPlayInContextMenuStripOnChordRichTextBox.Click += new System.EventHandler(this.MenuItemPlayInContextMenuStripOnChordRichTextBox_Click);
			// 
			// m_MenuItemPlayChordInContextMenuStripOnChordRichTextBox
			// 
			this.m_MenuItemPlayChordInContextMenuStripOnChordRichTextBox.Image = ((System.Drawing.Image)(resources.GetObject("m_MenuItemPlayChordInContextMenuStripOnChordRichTextBox.Image")));
			this.m_MenuItemPlayChordInContextMenuStripOnChordRichTextBox.ImageTransparentColor = System.Drawing.Color.Teal;
			this.m_MenuItemPlayChordInContextMenuStripOnChordRichTextBox.Name = "m_MenuItemPlayChordInContextMenuStripOnChordRichTextBox";
			this.m_MenuItemPlayChordInContextMenuStripOnChordRichTextBox.ShortcutKeyDisplayString = "Ctrl+Q";
			this.m_MenuItemPlayChordInContextMenuStripOnChordRichTextBox.Size = new System.Drawing.Size(359, 22);
			this.m_MenuItemPlayChordInContextMenuStripOnChordRichTextBox.Tag = "0";
			this.m_MenuItemPlayChordInContextMenuStripOnChordRichTextBox.Text = "コード ( 単体 ) を再生(&Q)";
			this.m_MenuItemPlayChordInContextMenuStripOnChordRichTextBox.Click += new System.EventHandler(this.MenuItemPlayChordInContextMenuStripOnChordRichTextBox_Click);
			// 
			// m_MenuItemPlayChordByArpeggioInContextMenuStripOnChordRichTextBox
			// 
			this.m_MenuItemPlayChordByArpeggioInContextMenuStripOnChordRichTextBox.Image = ((System.Drawing.Image)(resources.GetObject("m_MenuItemPlayChordByArpeggioInContextMenuStripOnChordRichTextBox.Image")));
			this.m_MenuItemPlayChordByArpeggioInContextMenuStripOnChordRichTextBox.ImageTransparentColor = System.Drawing.Color.Teal;
			this.m_MenuItemPlayChordByArpeggioInContextMenuStripOnChordRichTextBox.Name = "m_MenuItemPlayChordByArpeggioInContextMenuStripOnChordRichTextBox";
			this.m_MenuItemPlayChordByArpeggioInContextMenuStripOnChordRichTextBox.ShortcutKeyDisplayString = "Ctrl+Shift+Q";
			this.m_MenuItemPlayChordByArpeggioInContextMenuStripOnChordRichTextBox.Size = new System.Drawing.Size(359, 22);
			this.m_MenuItemPlayChordByArpeggioInContextMenuStripOnChordRichTextBox.Tag = "-1";
			this.m_MenuItemPlayChordByArpeggioInContextMenuStripOnChordRichTextBox.Text = "コード ( 単体 ) を再生 ( アルペジオ )";
			this.m_MenuItemPlayChordByArpeggioInContextMenuStripOnChordRichTextBox.Click += new System.EventHandler(this.MenuItemPlayChordByArpeggioInContextMenuStripOnChordRichTextBox_Click);
			// 
			// m_MenuItemStopInContextMenuStripOnChordRichTextBox
			// 
			this.m_MenuItemStopInContextMenuStripOnChordRichTextBox.Image = ((System.Drawing.Image)(resources.GetObject("m_MenuItemStopInContextMenuStripOnChordRichTextBox.Image")));
			this.m_MenuItemStopInContextMenuStripOnChordRichTextBox.ImageTransparentColor = System.Drawing.Color.Teal;
			this.m_MenuItemStopInContextMenuStripOnChordRichTextBox.Name = "m_MenuItemStopInContextMenuStripOnChordRichTextBox";
			this.m_MenuItemStopInContextMenuStripOnChordRichTextBox.ShortcutKeyDisplayString = "Ctrl+E";
			this.m_MenuItemStopInContextMenuStripOnChordRichTextBox.Size = new System.Drawing.Size(359, 22);
			this.m_MenuItemStopInContextMenuStripOnChordRichTextBox.Text = "停止(&S)";
			this.m_MenuItemStopInContextMenuStripOnChordRichTextBox.Click += new System.EventHandler(this.MenuItemStopInContextMenuStripOnChordRichTextBox_Click);
			// 
			// m_Separator8InContextMenuStripOnChordRichTextBox
			// 
			this.m_Separator8InContextMenuStripOnChordRichTextBox.Name = "m_Separator8InContextMenuStripOnChordRichTextBox";
			this.m_Separator8InContextMenuStripOnChordRichTextBox.Size = new System.Drawing.Size(356, 6);
			// 
			// m_MenuItemInsertKeyBoardImageInContextMenuStripOnChordRichTextBox
			// 
			this.m_MenuItemInsertKeyBoardImageInContextMenuStripOnChordRichTextBox.Image = ((System.Drawing.Image)(resources.GetObject("m_MenuItemInsertKeyBoardImageInContextMenuStripOnChordRichTextBox.Image")));
			this.m_MenuItemInsertKeyBoardImageInContextMenuStripOnChordRichTextBox.ImageTransparentColor = System.Drawing.Color.Teal;
			this.m_MenuItemInsertKeyBoardImageInContextMenuStripOnChordRichTextBox.Name = "m_MenuItemInsertKeyBoardImageInContextMenuStripOnChordRichTextBox";
			this.m_MenuItemInsertKeyBoardImageInContextMenuStripOnChordRichTextBox.ShortcutKeyDisplayString = "Ctrl+W";
			this.m_MenuItemInsertKeyBoardImageInContextMenuStripOnChordRichTextBox.Size = new System.Drawing.Size(359, 22);
			this.m_MenuItemInsertKeyBoardImageInContextMenuStripOnChordRichTextBox.Text = "鍵盤イメージを挿入(&K)";
			this.m_MenuItemInsertKeyBoardImageInContextMenuStripOnChordRichTextBox.Click += new System.EventHandler(this.MenuItemInsertKeyBoardImageInContextMenuStripOnChordRichTextBox_Click);
			// 
			// m_MenuItemInsertKeyBoardImagesOfAllChordsInContextMenuStripOnChordRichTextBox
			// 
			this.m_MenuItemInsertKeyBoardImagesOfAllChordsInContextMenuStripOnChordRichTextBox.Name = "m_MenuItemInsertKeyBoardImagesOfAllChordsInContextMenuStripOnChordRichTextBox";
			this.m_MenuItemInsertKeyBoardImagesOfAllChordsInContextMenuStripOnChordRichTextBox.ShortcutKeyDisplayString = "Ctrl+Shift+W";
			this.m_MenuItemInsertKeyBoardImagesOfAllChordsInContextMenuStripOnChordRichTextBox.Size = new System.Drawing.Size(359, 22);
			this.m_MenuItemInsertKeyBoardImagesOfAllChordsInContextMenuStripOnChordRichTextBox.Text = "すべてのコードの鍵盤イメージを挿入(&L)";
			this.m_MenuItemInsertKeyBoardImagesOfAllChordsInContextMenuStripOnChordRichTextBox.Click += new System.EventHandler(this.MenuItemInsertKeyBoardImagesOfAllChordsInContextMenuStripOnChordRichTextBox_Click);
			// 
			// m_MenuItemDeleteKeyBoardImagesInSelectedTextInContextMenuStripOnChordRichTextBox
			// 
			this.m_MenuItemDeleteKeyBoardImagesInSelectedTextInContextMenuStripOnChordRichTextBox.Image = ((System.Drawing.Image)(resources.GetObject("m_MenuItemDeleteKeyBoardImagesInSelectedTextInContextMenuStripOnChordRichTextBox.Image")));
			this.m_MenuItemDeleteKeyBoardImagesInSelectedTextInContextMenuStripOnChordRichTextBox.ImageTransparentColor = System.Drawing.Color.Teal;
			this.m_MenuItemDeleteKeyBoardImagesInSelectedTextInContextMenuStripOnChordRichTextBox.Name = "m_MenuItemDeleteKeyBoardImagesInSelectedTextInContextMenuStripOnChordRichTextBox";
			this.m_MenuItemDeleteKeyBoardImagesInSelectedTextInContextMenuStripOnChordRichTextBox.ShortcutKeyDisplayString = "Ctrl+D";
			this.m_MenuItemDeleteKeyBoardImagesInSelectedTextInContextMenuStripOnChordRichTextBox.Size = new System.Drawing.Size(359, 22);
			this.m_MenuItemDeleteKeyBoardImagesInSelectedTextInContextMenuStripOnChordRichTextBox.Text = "鍵盤イメージを削除(&E)";
			this.m_MenuItemDeleteKeyBoardImagesInSelectedTextInContextMenuStripOnChordRichTextBox.Click += new System.EventHandler(this.MenuItemDeleteKeyBoardImagesInSelectedTextInContextMenuStripOnChordRichTextBox_Click);
			// 
			// m_MenuItemDeleteAllKeyBoardImagesInContextMenuStripOnChordRichTextBox
			// 
			this.m_MenuItemDeleteAllKeyBoardImagesInContextMenuStripOnChordRichTextBox.ImageTransparentColor = System.Drawing.Color.Teal;
			this.m_MenuItemDeleteAllKeyBoardImagesInContextMenuStripOnChordRichTextBox.Name = "m_MenuItemDeleteAllKeyBoardImagesInContextMenuStripOnChordRichTextBox";
			this.m_MenuItemDeleteAllKeyBoardImagesInContextMenuStripOnChordRichTextBox.ShortcutKeyDisplayString = "Ctrl+Shift+D";
			this.m_MenuItemDeleteAllKeyBoardImagesInContextMenuStripOnChordRichTextBox.Size = new System.Drawing.Size(359, 22);
			this.m_MenuItemDeleteAllKeyBoardImagesInContextMenuStripOnChordRichTextBox.Text = "すべての鍵盤イメージを削除(&D)";
			this.m_MenuItemDeleteAllKeyBoardImagesInContextMenuStripOnChordRichTextBox.Click += new System.EventHandler(this.MenuItemDeleteAllKeyBoardImagesInContextMenuStripOnChordRichTextBox_Click);
			// 
			// m_Separator9InContextMenuStripOnChordRichTextBox
			// 
			this.m_Separator9InContextMenuStripOnChordRichTextBox.Name = "m_Separator9InContextMenuStripOnChordRichTextBox";
			this.m_Separator9InContextMenuStripOnChordRichTextBox.Size = new System.Drawing.Size(356, 6);
			this.m_Separator9InContextMenuStripOnChordRichTextBox.Visible = false;
			// 
			// m_Sharp3MenuItemInContextMenuStripOnChordRichTextBox
			// 
			this.m_Sharp3MenuItemInContextMenuStripOnChordRichTextBox.Image = ((System.Drawing.Image)(resources.GetObject("m_Sharp3MenuItemInContextMenuStripOnChordRichTextBox.Image")));
			this.m_Sharp3MenuItemInContextMenuStripOnChordRichTextBox.ImageTransparentColor = System.Drawing.Color.Teal;
			this.m_Sharp3MenuItemInContextMenuStripOnChordRichTextBox.Name = "m_Sharp3MenuItemInContextMenuStripOnChordRichTextBox";
			this.m_Sharp3MenuItemInContextMenuStripOnChordRichTextBox.Size = new System.Drawing.Size(359, 22);
			this.m_Sharp3MenuItemInContextMenuStripOnChordRichTextBox.Tag = "3";
			this.m_Sharp3MenuItemInContextMenuStripOnChordRichTextBox.Text = "半音(×3)上げる";
			this.m_Sharp3MenuItemInContextMenuStripOnChordRichTextBox.Visible = false;
			this.m_Sharp3MenuItemInContextMenuStripOnChordRichTextBox.Click += new System.EventHandler(this.TransposeMenuItemInContextMenuStripOnChordRichTextBox_Click);
			// 
			// m_Sharp2MenuItemInContextMenuStripOnChordRichTextBox
			// 
			this.m_Sharp2MenuItemInContextMenuStripOnChordRichTextBox.Image = ((System.Drawing.Image)(resources.GetObject("m_Sharp2MenuItemInContextMenuStripOnChordRichTextBox.Image")));
			this.m_Sharp2MenuItemInContextMenuStripOnChordRichTextBox.ImageTransparentColor = System.Drawing.Color.Teal;
			this.m_Sharp2MenuItemInContextMenuStripOnChordRichTextBox.Name = "m_Sharp2MenuItemInContextMenuStripOnChordRichTextBox";
			this.m_Sharp2MenuItemInContextMenuStripOnChordRichTextBox.Size = new System.Drawing.Size(359, 22);
			this.m_Sharp2MenuItemInContextMenuStripOnChordRichTextBox.Tag = "2";
			this.m_Sharp2MenuItemInContextMenuStripOnChordRichTextBox.Text = "半音(×2)上げる";
			this.m_Sharp2MenuItemInContextMenuStripOnChordRichTextBox.Visible = false;
			this.m_Sharp2MenuItemInContextMenuStripOnChordRichTextBox.Click += new System.EventHandler(this.TransposeMenuItemInContextMenuStripOnChordRichTextBox_Click);
			// 
			// m_Sharp1MenuItemInContextMenuStripOnChordRichTextBox
			// 
			this.m_Sharp1MenuItemInContextMenuStripOnChordRichTextBox.Image = ((System.Drawing.Image)(resources.GetObject("m_Sharp1MenuItemInContextMenuStripOnChordRichTextBox.Image")));
			this.m_Sharp1MenuItemInContextMenuStripOnChordRichTextBox.ImageTransparentColor = System.Drawing.Color.Teal;
			this.m_Sharp1MenuItemInContextMenuStripOnChordRichTextBox.Name = "m_Sharp1MenuItemInContextMenuStripOnChordRichTextBox";
			this.m_Sharp1MenuItemInContextMenuStripOnChordRichTextBox.Size = new System.Drawing.Size(359, 22);
			this.m_Sharp1MenuItemInContextMenuStripOnChordRichTextBox.Tag = "1";
			this.m_Sharp1MenuItemInContextMenuStripOnChordRichTextBox.Text = "半音上げる(&S)";
			this.m_Sharp1MenuItemInContextMenuStripOnChordRichTextBox.Visible = false;
			this.m_Sharp1MenuItemInContextMenuStripOnChordRichTextBox.Click += new System.EventHandler(this.TransposeMenuItemInContextMenuStripOnChordRichTextBox_Click);
			// 
			// m_Flat1MenuItemInContextMenuStripOnChordRichTextBox
			// 
			this.m_Flat1MenuItemInContextMenuStripOnChordRichTextBox.Image = ((System.Drawing.Image)(resources.GetObject("m_Flat1MenuItemInContextMenuStripOnChordRichTextBox.Image")));
			this.m_Flat1MenuItemInContextMenuStripOnChordRichTextBox.ImageTransparentColor = System.Drawing.Color.Teal;
			this.m_Flat1MenuItemInContextMenuStripOnChordRichTextBox.Name = "m_Flat1MenuItemInContextMenuStripOnChordRichTextBox";
			this.m_Flat1MenuItemInContextMenuStripOnChordRichTextBox.Size = new System.Drawing.Size(359, 22);
			this.m_Flat1MenuItemInContextMenuStripOnChordRichTextBox.Tag = "-1";
			this.m_Flat1MenuItemInContextMenuStripOnChordRichTextBox.Text = "半音下げる(&F)";
			this.m_Flat1MenuItemInContextMenuStripOnChordRichTextBox.Visible = false;
			this.m_Flat1MenuItemInContextMenuStripOnChordRichTextBox.Click += new System.EventHandler(this.TransposeMenuItemInContextMenuStripOnChordRichTextBox_Click);
			// 
			// m_Flat2MenuItemInContextMenuStripOnChordRichTextBox
			// 
			this.m_Flat2MenuItemInContextMenuStripOnChordRichTextBox.Image = ((System.Drawing.Image)(resources.GetObject("m_Flat2MenuItemInContextMenuStripOnChordRichTextBox.Image")));
			this.m_Flat2MenuItemInContextMenuStripOnChordRichTextBox.ImageTransparentColor = System.Drawing.Color.Teal;
			this.m_Flat2MenuItemInContextMenuStripOnChordRichTextBox.Name = "m_Flat2MenuItemInContextMenuStripOnChordRichTextBox";
			this.m_Flat2MenuItemInContextMenuStripOnChordRichTextBox.Size = new System.Drawing.Size(359, 22);
			this.m_Flat2MenuItemInContextMenuStripOnChordRichTextBox.Tag = "-2";
			this.m_Flat2MenuItemInContextMenuStripOnChordRichTextBox.Text = "半音(×2)下げる";
			this.m_Flat2MenuItemInContextMenuStripOnChordRichTextBox.Visible = false;
			this.m_Flat2MenuItemInContextMenuStripOnChordRichTextBox.Click += new System.EventHandler(this.TransposeMenuItemInContextMenuStripOnChordRichTextBox_Click);
			// 
			// m_Flat3MenuItemInContextMenuStripOnChordRichTextBox
			// 
			this.m_Flat3MenuItemInContextMenuStripOnChordRichTextBox.Image = ((System.Drawing.Image)(resources.GetObject("m_Flat3MenuItemInContextMenuStripOnChordRichTextBox.Image")));
			this.m_Flat3MenuItemInContextMenuStripOnChordRichTextBox.ImageTransparentColor = System.Drawing.Color.Teal;
			this.m_Flat3MenuItemInContextMenuStripOnChordRichTextBox.Name = "m_Flat3MenuItemInContextMenuStripOnChordRichTextBox";
			this.m_Flat3MenuItemInContextMenuStripOnChordRichTextBox.Size = new System.Drawing.Size(359, 22);
			this.m_Flat3MenuItemInContextMenuStripOnChordRichTextBox.Tag = "-3";
			this.m_Flat3MenuItemInContextMenuStripOnChordRichTextBox.Text = "半音(×3)下げる";
			this.m_Flat3MenuItemInContextMenuStripOnChordRichTextBox.Visible = false;
			this.m_Flat3MenuItemInContextMenuStripOnChordRichTextBox.Click += new System.EventHandler(this.TransposeMenuItemInContextMenuStripOnChordRichTextBox_Click);
			// 
			// m_Separator10InContextMenuStripOnChordRichTextBox
			// 
			this.m_Separator10InContextMenuStripOnChordRichTextBox.Name = "m_Separator10InContextMenuStripOnChordRichTextBox";
			this.m_Separator10InContextMenuStripOnChordRichTextBox.Size = new System.Drawing.Size(356, 6);
			// 
			// m_MenuItemCreateSmfInContextMenuStripOnChordRichTextBox
			// 
			this.m_MenuItemCreateSmfInContextMenuStripOnChordRichTextBox.Image = ((System.Drawing.Image)(resources.GetObject("m_MenuItemCreateSmfInContextMenuStripOnChordRichTextBox.Image")));
			this.m_MenuItemCreateSmfInContextMenuStripOnChordRichTextBox.ImageTransparentColor = System.Drawing.Color.Teal;
			this.m_MenuItemCreateSmfInContextMenuStripOnChordRichTextBox.Name = "m_MenuItemCreateSmfInContextMenuStripOnChordRichTextBox";
			this.m_MenuItemCreateSmfInContextMenuStripOnChordRichTextBox.Size = new System.Drawing.Size(359, 22);
			this.m_MenuItemCreateSmfInContextMenuStripOnChordRichTextBox.Text = "MIDI ファイルを作成(&M)";
			this.m_MenuItemCreateSmfInContextMenuStripOnChordRichTextBox.Click += new System.EventHandler(this.MenuItemCreateSmfInContextMenuStripOnChordRichTextBox_Click);
			// 
			// m_DebugMenuItemInContextMenuStripOnChordRichTextBox
			// 
			this.m_DebugMenuItemInContextMenuStripOnChordRichTextBox.Name = "m_DebugMenuItemInContextMenuStripOnChordRichTextBox";
			this.m_DebugMenuItemInContextMenuStripOnChordRichTextBox.Size = new System.Drawing.Size(359, 22);
			this.m_DebugMenuItemInContextMenuStripOnChordRichTextBox.Text = "デバッグ";
			this.m_DebugMenuItemInContextMenuStripOnChordRichTextBox.Visible = false;
			this.m_DebugMenuItemInContextMenuStripOnChordRichTextBox.Click += new System.EventHandler(this.DebugMenuItemInContextMenuStripOnChordRichTextBox_Click);
			// 
			// m_ClientPanel
			// 
			this.m_ClientPanel.Controls.Add(this.m_ChordRichTextBox);
			this.m_ClientPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_ClientPanel.Location = new System.Drawing.Point(0, 0);
			this.m_ClientPanel.Name = "m_ClientPanel";
			this.m_ClientPanel.Size = new System.Drawing.Size(408, 305);
			this.m_ClientPanel.TabIndex = 16;
			// 
			// m_ChordRichTextBox
			// 
			this.m_ChordRichTextBox.AcceptsTab = true;
			this.m_ChordRichTextBox.BackColor = System.Drawing.Color.White;
			this.m_ChordRichTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_ChordRichTextBox.CenterLineColor = System.Drawing.Color.LightGray;
			this.m_ChordRichTextBox.ContextMenuStrip = this.m_ContextMenuStripOnChordRichTextBox;
			this.m_ChordRichTextBox.DashStyleOfCenterLine = System.Drawing.Drawing2D.DashStyle.Dot;
			this.m_ChordRichTextBox.DashStyleOfLeftMargin = System.Drawing.Drawing2D.DashStyle.Dot;
			this.m_ChordRichTextBox.DashStyleOfPaperWidth = System.Drawing.Drawing2D.DashStyle.Solid;
			this.m_ChordRichTextBox.DashStyleOfRightMargin = System.Drawing.Drawing2D.DashStyle.Dot;
			this.m_ChordRichTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_ChordRichTextBox.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.m_ChordRichTextBox.HideSelection = false;
			this.m_ChordRichTextBox.LeftMargin = -1;
			this.m_ChordRichTextBox.LineColorOfLeftMargin = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
			this.m_ChordRichTextBox.LineColorOfPaperWidth = System.Drawing.Color.DarkRed;
			this.m_ChordRichTextBox.LineColorOfRightMargin = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
			this.m_ChordRichTextBox.Location = new System.Drawing.Point(0, 0);
			this.m_ChordRichTextBox.MidiPlayEx = null;
			this.m_ChordRichTextBox.Name = "m_ChordRichTextBox";
			this.m_ChordRichTextBox.PaperWidth = -1;
			this.m_ChordRichTextBox.RightMargin = -1;
			this.m_ChordRichTextBox.Size = new System.Drawing.Size(408, 305);
			this.m_ChordRichTextBox.TabIndex = 16;
			this.m_ChordRichTextBox.Text = "";
			this.m_ChordRichTextBox.VisibleCenterLine = false;
			this.m_ChordRichTextBox.VisibleLineOfLeftMargin = false;
			this.m_ChordRichTextBox.VisibleLineOfPaperWidth = false;
			this.m_ChordRichTextBox.VisibleLineOfRightMargin = false;
			this.m_ChordRichTextBox.WordWrap = false;
			this.m_ChordRichTextBox.Zoom = 100;
			this.m_ChordRichTextBox.SelectionChanged += new System.EventHandler(this.ChordRichTextBox_SelectionChanged);
			this.m_ChordRichTextBox.ModifiedChanged += new System.EventHandler(this.ChordRichTextBox_ModifiedChanged);
			this.m_ChordRichTextBox.TextChanged += new System.EventHandler(this.ChordRichTextBox_TextChanged);
			this.m_ChordRichTextBox.Enter += new System.EventHandler(this.ChordRichTextBox_Enter);
			// 
			// ChildForm
			// 
			this.AllowDrop = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(408, 305);
			this.Controls.Add(this.m_ClientPanel);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "ChildForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.WindowsDefaultBounds;
			this.Text = "ChildForm";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ChildForm_FormClosing);
			this.TextChanged += new System.EventHandler(this.ChildForm_TextChanged);
			this.DragDrop += new System.Windows.Forms.DragEventHandler(this.ChordRichTextBox_DragDrop);
			this.DragEnter += new System.Windows.Forms.DragEventHandler(this.ChordRichTextBox_DragEnter);
			this.Resize += new System.EventHandler(this.ChildForm_Resize);
			this.m_ContextMenuStripOnChordRichTextBox.ResumeLayout(false);
			this.m_ClientPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion InitializeComponent()

		#region イベント
		#region ContextMenuStripOnChordRichTextBox_Opening(object sender, CancelEventArgs e)
		private void ContextMenuStripOnChordRichTextBox_Opening(object sender, CancelEventArgs e)
		{
			// Undo and Redo are enabled from the box's current state each time the menu opens, so
			// the items match the state at that moment.
			m_UndoMenuItemInContextMenuStripOnChordRichTextBox.Enabled = CanUndo;
			m_RedoMenuItemInContextMenuStripOnChordRichTextBox.Enabled = CanRedo;
		}
		#endregion ContextMenuStripOnChordRichTextBox_Opening(object sender, CancelEventArgs e)

		#region UndoMenuItemInContextMenuStripOnChordRichTextBox_Click(object sender, EventArgs e)
		private void UndoMenuItemInContextMenuStripOnChordRichTextBox_Click(object sender,
			EventArgs e)
		{
			Undo();
		}
		#endregion UndoMenuItemInContextMenuStripOnChordRichTextBox_Click(object sender, EventArgs e)

		#region RedoMenuItemInContextMenuStripOnChordRichTextBox_Click(object sender, EventArgs e)
		private void RedoMenuItemInContextMenuStripOnChordRichTextBox_Click(object sender,
			EventArgs e)
		{
			Redo();
		}
		#endregion RedoMenuItemInContextMenuStripOnChordRichTextBox_Click(object sender, EventArgs e)


		#region CutMenuItemInContextMenuStripOnChordRichTextBox_Click(object sender, EventArgs eventArgs)
		private void CutMenuItemInContextMenuStripOnChordRichTextBox_Click(object sender,
			EventArgs eventArgs)
		{
			Cut();
		}
		#endregion CutMenuItemInContextMenuStripOnChordRichTextBox_Click(object sender, EventArgs eventArgs)

		#region CopyMenuItemInContextMenuStripOnChordRichTextBox_Click(object sender, EventArgs eventArgs)
		private void CopyMenuItemInContextMenuStripOnChordRichTextBox_Click(object sender,
			EventArgs eventArgs)
		{
			Copy();
		}
		#endregion CopyMenuItemInContextMenuStripOnChordRichTextBox_Click(object sender, EventArgs eventArgs)

		#region PasteMenuItemInContextMenuStripOnChordRichTextBox_Click(object sender, EventArgs eventArgs)
		private void PasteMenuItemInContextMenuStripOnChordRichTextBox_Click(object sender,
			EventArgs e)
		{
			Paste();
		}
		#endregion PasteMenuItemInContextMenuStripOnChordRichTextBox_Click(object sender, EventArgs eventArgs)

		#region MenuItemPasteTextInContextMenuStripOnChordRichTextBox_Click(object sender, EventArgs e)
		private void MenuItemPasteTextInContextMenuStripOnChordRichTextBox_Click(object sender,
			EventArgs e)
		{
			PasteText();
		}
		#endregion MenuItemPasteTextInContextMenuStripOnChordRichTextBox_Click(object sender, EventArgs e)

		#region MenuItemSelectAllInContextMenuStripOnChordRichTextBox_Click(object sender, EventArgs e)
		private void MenuItemSelectAllInContextMenuStripOnChordRichTextBox_Click(object sender,
			EventArgs e)
		{
			SelectAll();
		}
		#endregion MenuItemSelectAllInContextMenuStripOnChordRichTextBox_Click(object sender, EventArgs e)

		#region MenuItemShowFontDialogInContextMenuStripOnChordRichTextBox_Click(object sender, EventArgs e)
		private void MenuItemShowFontDialogInContextMenuStripOnChordRichTextBox_Click(
			object sender, EventArgs e)
		{
			try
			{
				// This form is passed in the event args so the parent knows which child asked for
				// the font dialog; exceptions from the parent are swallowed.
				OnMdiChildShowFontDialog(new FormExClassLibrary.ShowFontDialogEventArgs(this));
			}
			catch (Exception)
			{}
		}
		#endregion MenuItemShowFontDialogInContextMenuStripOnChordRichTextBox_Click(object sender, EventArgs e)

		#region JumpMenuItemInContextMenuStripOnChordRichTextBox_Click(object sender, EventArgs e)
		private void JumpMenuItemInContextMenuStripOnChordRichTextBox_Click(object sender,
			EventArgs e)
		{
			Jump();
		}
		#endregion JumpMenuItemInContextMenuStripOnChordRichTextBox_Click(object sender, EventArgs e)


		#region MenuItemInsertRuledLine1BeatInContextMenuStripOnChordRichTextBox_Click(object sender, EventArgs e)
		private void MenuItemInsertRuledLine1BeatInContextMenuStripOnChordRichTextBox_Click(
			object sender, EventArgs e)
		{
			// Each ruled-line item inserts its own bitmap with the matching beat count, from 1 to
			// 4, through InsertBeatImage.
			InsertBeatImage(Project.Properties.Resources.OneBeatBitmap, 1);
		}
		#endregion MenuItemInsertRuledLine1BeatInContextMenuStripOnChordRichTextBox_Click(object sender, EventArgs e)

		#region MenuItemInsertRuledLine2BeatsInContextMenuStripOnChordRichTextBox_Click(object sender, EventArgs e)
		private void MenuItemInsertRuledLine2BeatsInContextMenuStripOnChordRichTextBox_Click(
			object sender, EventArgs e)
		{
			InsertBeatImage(Project.Properties.Resources.TwoBeatsBitmap, 2);
		}
		#endregion MenuItemInsertRuledLine2BeatsInContextMenuStripOnChordRichTextBox_Click(object sender, EventArgs e)

		#region MenuItemInsertRuledLine3BeatsInContextMenuStripOnChordRichTextBox_Click(object sender, EventArgs e)
		private void MenuItemInsertRuledLine3BeatsInContextMenuStripOnChordRichTextBox_Click(
			object sender, EventArgs e)
		{
			InsertBeatImage(Project.Properties.Resources.ThreeBeatsBitmap, 3);
		}
		#endregion MenuItemInsertRuledLine3BeatsInContextMenuStripOnChordRichTextBox_Click(object sender, EventArgs e)

		#region MenuItemInsertRuledLine4BeatsInContextMenuStripOnChordRichTextBox_Click(object sender, EventArgs e)
		private void MenuItemInsertRuledLine4BeatsInContextMenuStripOnChordRichTextBox_Click(
			object sender, EventArgs e)
		{
			InsertBeatImage(Project.Properties.Resources.FourBeatsBitmap, 4);
		}
		#endregion MenuItemInsertRuledLine4BeatsInContextMenuStripOnChordRichTextBox_Click(object sender, EventArgs e)


		#region MenuItemInsertPedalOnCommandInContextMenuStripOnChordRichTextBox_Click(object sender, EventArgs e)
		private void MenuItemInsertPedalOnCommandInContextMenuStripOnChordRichTextBox_Click(
			object sender, EventArgs e)
		{
			// Adds a space before the command when IsSplitBeforeSelectionStart is false and a
			// space after it when IsSplitAfterSelectionEnd is false, replacing any selected text.
			// For example, with both false the inserted text is " PedOn ", and with both true it
			// is just PedOn.
			SelectedText = ((!IsSplitBeforeSelectionStart) ? " " : string.Empty) +
				"PedOn" + ((!IsSplitAfterSelectionEnd) ? " " : string.Empty);
		}
		#endregion MenuItemInsertPedalOnCommandInContextMenuStripOnChordRichTextBox_Click(object sender, EventArgs e)

		#region MenuItemInsertPedalOffCommandInContextMenuStripOnChordRichTextBox_Click(object sender, EventArgs e)
		private void MenuItemInsertPedalOffCommandInContextMenuStripOnChordRichTextBox_Click(
			object sender, EventArgs e)
		{
			// Uses the same padding rule as the PedOn handler, for the PedOff command.
			SelectedText = ((!IsSplitBeforeSelectionStart) ? " " : string.Empty) +
				"PedOff" + ((!IsSplitAfterSelectionEnd) ? " " : string.Empty);
		}
		#endregion MenuItemInsertPedalOffCommandInContextMenuStripOnChordRichTextBox_Click(object sender, EventArgs e)


		#region MenuItemPlayInContextMenuStripOnChordRichTextBox_Click(object sender, EventArgs e)
		private void MenuItemPlayInContextMenuStripOnChordRichTextBox_Click(object sender,
			EventArgs e)
		{
			// PlayText needs a time base, middle C, transposition and range that this form does
			// not store, so the request goes to the parent instead of calling PlayText here.
			OnMdiChildPlayText(new EventArgs());
		}
		#endregion MenuItemPlayInContextMenuStripOnChordRichTextBox_Click(object sender, EventArgs e)

		#region MenuItemPlayChordInContextMenuStripOnChordRichTextBox_Click(object sender, EventArgs e)
		private void MenuItemPlayChordInContextMenuStripOnChordRichTextBox_Click(object sender,
			EventArgs e)
		{
			// The plain and arpeggio play items differ only in the flag they pass to PlayChord.
			PlayChord(false);
		}
		#endregion MenuItemPlayChordInContextMenuStripOnChordRichTextBox_Click(object sender, EventArgs e)

		#region MenuItemPlayChordByArpeggioInContextMenuStripOnChordRichTextBox_Click(object sender, EventArgs e)
		private void MenuItemPlayChordByArpeggioInContextMenuStripOnChordRichTextBox_Click(
			object sender, EventArgs e)
		{
			PlayChord(true);
		}
		#endregion MenuItemPlayChordByArpeggioInContextMenuStripOnChordRichTextBox_Click(object sender, EventArgs e)

		#region MenuItemStopInContextMenuStripOnChordRichTextBox_Click(object sender, EventArgs e)
		private void MenuItemStopInContextMenuStripOnChordRichTextBox_Click(object sender,
			EventArgs e)
		{
			Stop();
		}
		#endregion MenuItemStopInContextMenuStripOnChordRichTextBox_Click(object sender, EventArgs e)


		#region MenuItemInsertKeyBoardImageInContextMenuStripOnChordRichTextBox_Click(object sender, EventArgs e)
		private void MenuItemInsertKeyBoardImageInContextMenuStripOnChordRichTextBox_Click
			(object sender, EventArgs e)
		{
			// InsertKeyBoardImage decides whether the images go in at the caret or for the
			// selection.
			InsertKeyBoardImage();
		}
		#endregion MenuItemInsertKeyBoardImageInContextMenuStripOnChordRichTextBox_Click(object sender, EventArgs e)

		#region MenuItemInsertKeyBoardImagesOfAllChordsInContextMenuStripOnChordRichTextBox_Click(object sender, EventArgs e)
		private void MenuItemInsertKeyBoardImagesOfAllChordsInContextMenuStripOnChordRichTextBox_Click
			(object sender, EventArgs e)
		{
			InsertKeyBoardImagesOfAllChords();
		}
		#endregion MenuItemInsertKeyBoardImagesOfAllChordsInContextMenuStripOnChordRichTextBox_Click(object sender, EventArgs e)

		#region MenuItemDeleteKeyBoardImagesInSelectedTextInContextMenuStripOnChordRichTextBox_Click(object sender, EventArgs e)
		private void MenuItemDeleteKeyBoardImagesInSelectedTextInContextMenuStripOnChordRichTextBox_Click
			(object sender, EventArgs e)
		{
			DeleteKeyBoardImagesInSelectedText();
		}
		#endregion MenuItemDeleteKeyBoardImagesInSelectedTextInContextMenuStripOnChordRichTextBox_Click(object sender, EventArgs e)

		#region MenuItemDeleteAllKeyBoardImagesInContextMenuStripOnChordRichTextBox_Click(object sender, EventArgs e)
		private void MenuItemDeleteAllKeyBoardImagesInContextMenuStripOnChordRichTextBox_Click
			(object sender, EventArgs e)
		{
			DeleteAllKeyBoardImages();
		}
		#endregion MenuItemDeleteAllKeyBoardImagesInContextMenuStripOnChordRichTextBox_Click(object sender, EventArgs e)


		#region TransposeMenuItemInContextMenuStripOnChordRichTextBox_Click(object sender, EventArgs e)
		private void TransposeMenuItemInContextMenuStripOnChordRichTextBox_Click(object sender,
			EventArgs e)
		{
			// The offset comes from the clicked item's Tag string; for example, the Flat2 item's
			// "-2" gives Transpose(-2). Only the six sharp and flat items use this handler, and
			// each one carries an integer Tag, so int.Parse succeeds.
			Transpose(int.Parse((string)(((ToolStripMenuItem)sender).Tag)));
		}
		#endregion TransposeMenuItemInContextMenuStripOnChordRichTextBox_Click(object sender, EventArgs e)

		#region MenuItemCreateSmfInContextMenuStripOnChordRichTextBox_Click(object sender, EventArgs e)
		private void MenuItemCreateSmfInContextMenuStripOnChordRichTextBox_Click(object sender,
			EventArgs e)
		{
			// CreateSmf needs musical time, an arrangement style and other arguments that this
			// form does not hold, so the parent is asked to run it.
			OnMdiChildCreateSmf(new EventArgs());
		}
		#endregion MenuItemCreateSmfInContextMenuStripOnChordRichTextBox_Click(object sender, EventArgs e)

		#region DebugMenuItemInContextMenuStripOnChordRichTextBox_Click(object sender, EventArgs e)
		private void DebugMenuItemInContextMenuStripOnChordRichTextBox_Click(object sender,
			EventArgs e)
		{
		}
		#endregion DebugMenuItemInContextMenuStripOnChordRichTextBox_Click(object sender, EventArgs e)
		#endregion イベント
	}
}

using System;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using BitmapButtonClassLibrary;
using MidiPlayerFormClassLibrary;

namespace MidiPlayerFormClassLibrary
{
    partial class MidiPlayerForm
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Forms デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MidiPlayerForm));
            this.m_MidiMessageListView = new System.Windows.Forms.ListView();
            this.m_TickColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.m_TrackColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.m_MidiMessageColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.m_ImageListForMidiMessageListView = new System.Windows.Forms.ImageList(this.components);
            this.m_SmfInfoPanel = new System.Windows.Forms.Panel();
            this.m_TempoLabel = new System.Windows.Forms.Label();
            this.m_TempoTagLabel = new System.Windows.Forms.Label();
            this.m_TickLabel = new System.Windows.Forms.Label();
            this.m_TickTagLabel = new System.Windows.Forms.Label();
            this.m_TimeBaseLabel = new System.Windows.Forms.Label();
            this.m_TimeBaseTagLabel = new System.Windows.Forms.Label();
            this.m_SmfNameLabel = new System.Windows.Forms.Label();
            this.m_SmfNameTagLabel = new System.Windows.Forms.Label();
            this.m_TrackListView = new System.Windows.Forms.ListView();
            this.m_TrackNameColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.m_TrackListViewContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.m_MenuItemAllTracksOnInTrackListViewContextMenuStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.m_MenuItemAllTracksOffInTrackListViewContextMenuStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.m_ImageListForTrackListView = new System.Windows.Forms.ImageList(this.components);
            this.m_PlayControlGroupBox = new System.Windows.Forms.GroupBox();
            this.m_ButtonMoveToEnd = new BitmapButtonClassLibrary.BitmapButton();
            this.m_ButtonMoveToFirst = new BitmapButtonClassLibrary.BitmapButton();
            this.m_StopButton = new BitmapButtonClassLibrary.BitmapButton();
            this.m_PauseButton = new BitmapButtonClassLibrary.BitmapButton();
            this.m_PlayButton = new BitmapButtonClassLibrary.BitmapButton();
            this.m_TransposeGroupBox = new System.Windows.Forms.GroupBox();
            this.m_NaturalButton = new BitmapButtonClassLibrary.BitmapButton();
            this.m_TransposeLabel = new System.Windows.Forms.Label();
            this.m_SharpButton = new BitmapButtonClassLibrary.BitmapButton();
            this.m_FlatButton = new BitmapButtonClassLibrary.BitmapButton();
            this.m_SmfInfoPanel.SuspendLayout();
            this.m_TrackListViewContextMenuStrip.SuspendLayout();
            this.m_PlayControlGroupBox.SuspendLayout();
            this.m_TransposeGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_MidiMessageListView
            // 
            this.m_MidiMessageListView.AllowDrop = true;
            this.m_MidiMessageListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_MidiMessageListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_TickColumnHeader,
            this.m_TrackColumnHeader,
            this.m_MidiMessageColumnHeader});
            this.m_MidiMessageListView.FullRowSelect = true;
            this.m_MidiMessageListView.GridLines = true;
            this.m_MidiMessageListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.m_MidiMessageListView.HideSelection = false;
            this.m_MidiMessageListView.LabelWrap = false;
            this.m_MidiMessageListView.Location = new System.Drawing.Point(12, 174);
            this.m_MidiMessageListView.MultiSelect = false;
            this.m_MidiMessageListView.Name = "m_MidiMessageListView";
            this.m_MidiMessageListView.Size = new System.Drawing.Size(376, 240);
            this.m_MidiMessageListView.SmallImageList = this.m_ImageListForMidiMessageListView;
            this.m_MidiMessageListView.TabIndex = 3;
            this.m_MidiMessageListView.UseCompatibleStateImageBehavior = false;
            this.m_MidiMessageListView.View = System.Windows.Forms.View.Details;
            this.m_MidiMessageListView.SelectedIndexChanged += new System.EventHandler(this.MidiMessageListView_SelectedIndexChanged);
            this.m_MidiMessageListView.DoubleClick += new System.EventHandler(this.MidiMessageListView_DoubleClick);
            this.m_MidiMessageListView.DragDrop += new System.Windows.Forms.DragEventHandler(this.MidiPlayerForm_DragDrop);
            this.m_MidiMessageListView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MidiMessageListView_MouseDown);
            this.m_MidiMessageListView.DragEnter += new System.Windows.Forms.DragEventHandler(this.MidiPlayerForm_DragEnter);
            // 
            // m_TickColumnHeader
            // 
            this.m_TickColumnHeader.Text = "Tick";
            this.m_TickColumnHeader.Width = 80;
            // 
            // m_TrackColumnHeader
            // 
            this.m_TrackColumnHeader.Text = "トラック";
            this.m_TrackColumnHeader.Width = 120;
            // 
            // m_MidiMessageColumnHeader
            // 
            this.m_MidiMessageColumnHeader.Text = "イベント";
            this.m_MidiMessageColumnHeader.Width = 164;
            // 
            // m_ImageListForMidiMessageListView
            // 
            this.m_ImageListForMidiMessageListView.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_ImageListForMidiMessageListView.ImageStream")));
            this.m_ImageListForMidiMessageListView.TransparentColor = System.Drawing.Color.Teal;
            this.m_ImageListForMidiMessageListView.Images.SetKeyName(0, "BlueNotes");
            this.m_ImageListForMidiMessageListView.Images.SetKeyName(1, "RedNotes");
            this.m_ImageListForMidiMessageListView.Images.SetKeyName(2, "ColorNotes");
            this.m_ImageListForMidiMessageListView.Images.SetKeyName(3, "Metronome");
            this.m_ImageListForMidiMessageListView.Images.SetKeyName(4, "DoubleBar");
            this.m_ImageListForMidiMessageListView.Images.SetKeyName(5, "Equalizer");
            // 
            // m_SmfInfoPanel
            // 
            this.m_SmfInfoPanel.AllowDrop = true;
            this.m_SmfInfoPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_SmfInfoPanel.BackColor = System.Drawing.Color.Black;
            this.m_SmfInfoPanel.Controls.Add(this.m_TempoLabel);
            this.m_SmfInfoPanel.Controls.Add(this.m_TempoTagLabel);
            this.m_SmfInfoPanel.Controls.Add(this.m_TickLabel);
            this.m_SmfInfoPanel.Controls.Add(this.m_TickTagLabel);
            this.m_SmfInfoPanel.Controls.Add(this.m_TimeBaseLabel);
            this.m_SmfInfoPanel.Controls.Add(this.m_TimeBaseTagLabel);
            this.m_SmfInfoPanel.Controls.Add(this.m_SmfNameLabel);
            this.m_SmfInfoPanel.Controls.Add(this.m_SmfNameTagLabel);
            this.m_SmfInfoPanel.Location = new System.Drawing.Point(12, 12);
            this.m_SmfInfoPanel.Name = "m_SmfInfoPanel";
            this.m_SmfInfoPanel.Size = new System.Drawing.Size(582, 98);
            this.m_SmfInfoPanel.TabIndex = 0;
            this.m_SmfInfoPanel.DragDrop += new System.Windows.Forms.DragEventHandler(this.MidiPlayerForm_DragDrop);
            this.m_SmfInfoPanel.DragEnter += new System.Windows.Forms.DragEventHandler(this.MidiPlayerForm_DragEnter);
            // 
            // m_TempoLabel
            // 
            this.m_TempoLabel.AllowDrop = true;
            this.m_TempoLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_TempoLabel.BackColor = System.Drawing.Color.Black;
            this.m_TempoLabel.ForeColor = System.Drawing.Color.DarkOrange;
            this.m_TempoLabel.Location = new System.Drawing.Point(59, 54);
            this.m_TempoLabel.Name = "m_TempoLabel";
            this.m_TempoLabel.Size = new System.Drawing.Size(507, 12);
            this.m_TempoLabel.TabIndex = 5;
            this.m_TempoLabel.DragDrop += new System.Windows.Forms.DragEventHandler(this.MidiPlayerForm_DragDrop);
            this.m_TempoLabel.DragEnter += new System.Windows.Forms.DragEventHandler(this.MidiPlayerForm_DragEnter);
            // 
            // m_TempoTagLabel
            // 
            this.m_TempoTagLabel.AllowDrop = true;
            this.m_TempoTagLabel.AutoSize = true;
            this.m_TempoTagLabel.BackColor = System.Drawing.Color.Black;
            this.m_TempoTagLabel.ForeColor = System.Drawing.Color.DarkOrange;
            this.m_TempoTagLabel.Location = new System.Drawing.Point(16, 54);
            this.m_TempoTagLabel.Name = "m_TempoTagLabel";
            this.m_TempoTagLabel.Size = new System.Drawing.Size(43, 12);
            this.m_TempoTagLabel.TabIndex = 4;
            this.m_TempoTagLabel.Text = "テンポ ：";
            this.m_TempoTagLabel.DragDrop += new System.Windows.Forms.DragEventHandler(this.MidiPlayerForm_DragDrop);
            this.m_TempoTagLabel.DragEnter += new System.Windows.Forms.DragEventHandler(this.MidiPlayerForm_DragEnter);
            // 
            // m_TickLabel
            // 
            this.m_TickLabel.AllowDrop = true;
            this.m_TickLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_TickLabel.BackColor = System.Drawing.Color.Black;
            this.m_TickLabel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_TickLabel.ForeColor = System.Drawing.Color.DarkOrange;
            this.m_TickLabel.Location = new System.Drawing.Point(54, 70);
            this.m_TickLabel.Name = "m_TickLabel";
            this.m_TickLabel.Size = new System.Drawing.Size(512, 16);
            this.m_TickLabel.TabIndex = 7;
            this.m_TickLabel.Text = "\"1920  /  1920\"";
            this.m_TickLabel.DragDrop += new System.Windows.Forms.DragEventHandler(this.MidiPlayerForm_DragDrop);
            this.m_TickLabel.DragEnter += new System.Windows.Forms.DragEventHandler(this.MidiPlayerForm_DragEnter);
            // 
            // m_TickTagLabel
            // 
            this.m_TickTagLabel.AllowDrop = true;
            this.m_TickTagLabel.AutoSize = true;
            this.m_TickTagLabel.BackColor = System.Drawing.Color.Black;
            this.m_TickTagLabel.ForeColor = System.Drawing.Color.DarkOrange;
            this.m_TickTagLabel.Location = new System.Drawing.Point(17, 74);
            this.m_TickTagLabel.Name = "m_TickTagLabel";
            this.m_TickTagLabel.Size = new System.Drawing.Size(37, 12);
            this.m_TickTagLabel.TabIndex = 6;
            this.m_TickTagLabel.Text = "Tick ：";
            this.m_TickTagLabel.DragDrop += new System.Windows.Forms.DragEventHandler(this.MidiPlayerForm_DragDrop);
            this.m_TickTagLabel.DragEnter += new System.Windows.Forms.DragEventHandler(this.MidiPlayerForm_DragEnter);
            // 
            // m_TimeBaseLabel
            // 
            this.m_TimeBaseLabel.AllowDrop = true;
            this.m_TimeBaseLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_TimeBaseLabel.BackColor = System.Drawing.Color.Black;
            this.m_TimeBaseLabel.ForeColor = System.Drawing.Color.DarkOrange;
            this.m_TimeBaseLabel.Location = new System.Drawing.Point(87, 34);
            this.m_TimeBaseLabel.Name = "m_TimeBaseLabel";
            this.m_TimeBaseLabel.Size = new System.Drawing.Size(479, 12);
            this.m_TimeBaseLabel.TabIndex = 3;
            this.m_TimeBaseLabel.DragDrop += new System.Windows.Forms.DragEventHandler(this.MidiPlayerForm_DragDrop);
            this.m_TimeBaseLabel.DragEnter += new System.Windows.Forms.DragEventHandler(this.MidiPlayerForm_DragEnter);
            // 
            // m_TimeBaseTagLabel
            // 
            this.m_TimeBaseTagLabel.AllowDrop = true;
            this.m_TimeBaseTagLabel.AutoSize = true;
            this.m_TimeBaseTagLabel.BackColor = System.Drawing.Color.Black;
            this.m_TimeBaseTagLabel.ForeColor = System.Drawing.Color.DarkOrange;
            this.m_TimeBaseTagLabel.Location = new System.Drawing.Point(16, 34);
            this.m_TimeBaseTagLabel.Name = "m_TimeBaseTagLabel";
            this.m_TimeBaseTagLabel.Size = new System.Drawing.Size(71, 12);
            this.m_TimeBaseTagLabel.TabIndex = 2;
            this.m_TimeBaseTagLabel.Text = "タイムベース ：";
            this.m_TimeBaseTagLabel.DragDrop += new System.Windows.Forms.DragEventHandler(this.MidiPlayerForm_DragDrop);
            this.m_TimeBaseTagLabel.DragEnter += new System.Windows.Forms.DragEventHandler(this.MidiPlayerForm_DragEnter);
            // 
            // m_SmfNameLabel
            // 
            this.m_SmfNameLabel.AllowDrop = true;
            this.m_SmfNameLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_SmfNameLabel.BackColor = System.Drawing.Color.Black;
            this.m_SmfNameLabel.ForeColor = System.Drawing.Color.DarkOrange;
            this.m_SmfNameLabel.Location = new System.Drawing.Point(77, 14);
            this.m_SmfNameLabel.Name = "m_SmfNameLabel";
            this.m_SmfNameLabel.Size = new System.Drawing.Size(489, 12);
            this.m_SmfNameLabel.TabIndex = 1;
            this.m_SmfNameLabel.UseMnemonic = false;
            this.m_SmfNameLabel.DragDrop += new System.Windows.Forms.DragEventHandler(this.MidiPlayerForm_DragDrop);
            this.m_SmfNameLabel.DragEnter += new System.Windows.Forms.DragEventHandler(this.MidiPlayerForm_DragEnter);
            // 
            // m_SmfNameTagLabel
            // 
            this.m_SmfNameTagLabel.AllowDrop = true;
            this.m_SmfNameTagLabel.AutoSize = true;
            this.m_SmfNameTagLabel.BackColor = System.Drawing.Color.Black;
            this.m_SmfNameTagLabel.ForeColor = System.Drawing.Color.DarkOrange;
            this.m_SmfNameTagLabel.Location = new System.Drawing.Point(16, 14);
            this.m_SmfNameTagLabel.Name = "m_SmfNameTagLabel";
            this.m_SmfNameTagLabel.Size = new System.Drawing.Size(61, 12);
            this.m_SmfNameTagLabel.TabIndex = 0;
            this.m_SmfNameTagLabel.Text = "ファイル名 ：";
            this.m_SmfNameTagLabel.DragDrop += new System.Windows.Forms.DragEventHandler(this.MidiPlayerForm_DragDrop);
            this.m_SmfNameTagLabel.DragEnter += new System.Windows.Forms.DragEventHandler(this.MidiPlayerForm_DragEnter);
            // 
            // m_TrackListView
            // 
            this.m_TrackListView.AllowDrop = true;
            this.m_TrackListView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_TrackListView.CheckBoxes = true;
            this.m_TrackListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_TrackNameColumnHeader});
            this.m_TrackListView.ContextMenuStrip = this.m_TrackListViewContextMenuStrip;
            this.m_TrackListView.FullRowSelect = true;
            this.m_TrackListView.GridLines = true;
            this.m_TrackListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.m_TrackListView.HideSelection = false;
            this.m_TrackListView.LabelWrap = false;
            this.m_TrackListView.Location = new System.Drawing.Point(400, 174);
            this.m_TrackListView.MultiSelect = false;
            this.m_TrackListView.Name = "m_TrackListView";
            this.m_TrackListView.Size = new System.Drawing.Size(194, 240);
            this.m_TrackListView.SmallImageList = this.m_ImageListForTrackListView;
            this.m_TrackListView.TabIndex = 4;
            this.m_TrackListView.UseCompatibleStateImageBehavior = false;
            this.m_TrackListView.View = System.Windows.Forms.View.Details;
            this.m_TrackListView.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.TrackListView_ItemChecked);
            this.m_TrackListView.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.TrackListView_ItemCheck);
            this.m_TrackListView.DragDrop += new System.Windows.Forms.DragEventHandler(this.MidiPlayerForm_DragDrop);
            this.m_TrackListView.DragEnter += new System.Windows.Forms.DragEventHandler(this.MidiPlayerForm_DragEnter);
            // 
            // m_TrackNameColumnHeader
            // 
            this.m_TrackNameColumnHeader.Text = "トラック";
            this.m_TrackNameColumnHeader.Width = 190;
            // 
            // m_TrackListViewContextMenuStrip
            // 
            this.m_TrackListViewContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_MenuItemAllTracksOnInTrackListViewContextMenuStrip,
            this.m_MenuItemAllTracksOffInTrackListViewContextMenuStrip});
            this.m_TrackListViewContextMenuStrip.Name = "m_TrackListViewContextMenuStrip";
            this.m_TrackListViewContextMenuStrip.Size = new System.Drawing.Size(168, 48);
            // 
            // m_MenuItemAllTracksOnInTrackListViewContextMenuStrip
            // 
            this.m_MenuItemAllTracksOnInTrackListViewContextMenuStrip.Name = "m_MenuItemAllTracksOnInTrackListViewContextMenuStrip";
            this.m_MenuItemAllTracksOnInTrackListViewContextMenuStrip.Size = new System.Drawing.Size(167, 22);
            this.m_MenuItemAllTracksOnInTrackListViewContextMenuStrip.Text = "すべてのトラックをオン";
            this.m_MenuItemAllTracksOnInTrackListViewContextMenuStrip.Click += new System.EventHandler(this.MenuItemAllTracksOnInTrackListViewContextMenuStrip_Click);
            // 
            // m_MenuItemAllTracksOffInTrackListViewContextMenuStrip
            // 
            this.m_MenuItemAllTracksOffInTrackListViewContextMenuStrip.Name = "m_MenuItemAllTracksOffInTrackListViewContextMenuStrip";
            this.m_MenuItemAllTracksOffInTrackListViewContextMenuStrip.Size = new System.Drawing.Size(167, 22);
            this.m_MenuItemAllTracksOffInTrackListViewContextMenuStrip.Text = "すべてのトラックをオフ";
            this.m_MenuItemAllTracksOffInTrackListViewContextMenuStrip.Click += new System.EventHandler(this.MenuItemAllTracksOffInTrackListViewContextMenuStrip_Click);
            // 
            // m_ImageListForTrackListView
            // 
            this.m_ImageListForTrackListView.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_ImageListForTrackListView.ImageStream")));
            this.m_ImageListForTrackListView.TransparentColor = System.Drawing.Color.Teal;
            this.m_ImageListForTrackListView.Images.SetKeyName(0, "OrangePlay");
            this.m_ImageListForTrackListView.Images.SetKeyName(1, "BluePlay");
            // 
            // m_PlayControlGroupBox
            // 
            this.m_PlayControlGroupBox.Controls.Add(this.m_ButtonMoveToEnd);
            this.m_PlayControlGroupBox.Controls.Add(this.m_ButtonMoveToFirst);
            this.m_PlayControlGroupBox.Controls.Add(this.m_StopButton);
            this.m_PlayControlGroupBox.Controls.Add(this.m_PauseButton);
            this.m_PlayControlGroupBox.Controls.Add(this.m_PlayButton);
            this.m_PlayControlGroupBox.Location = new System.Drawing.Point(12, 116);
            this.m_PlayControlGroupBox.Name = "m_PlayControlGroupBox";
            this.m_PlayControlGroupBox.Size = new System.Drawing.Size(304, 46);
            this.m_PlayControlGroupBox.TabIndex = 1;
            this.m_PlayControlGroupBox.TabStop = false;
            // 
            // m_ButtonMoveToEnd
            // 
            this.m_ButtonMoveToEnd.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_ButtonMoveToEnd.BackgroundImage")));
            this.m_ButtonMoveToEnd.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.m_ButtonMoveToEnd.Checked = false;
            this.m_ButtonMoveToEnd.Enabled = false;
            this.m_ButtonMoveToEnd.ImageChecked = ((System.Drawing.Image)(resources.GetObject("m_ButtonMoveToEnd.ImageChecked")));
            this.m_ButtonMoveToEnd.ImageDisabled = ((System.Drawing.Image)(resources.GetObject("m_ButtonMoveToEnd.ImageDisabled")));
            this.m_ButtonMoveToEnd.ImageDown = ((System.Drawing.Image)(resources.GetObject("m_ButtonMoveToEnd.ImageDown")));
            this.m_ButtonMoveToEnd.ImageHover = ((System.Drawing.Image)(resources.GetObject("m_ButtonMoveToEnd.ImageHover")));
            this.m_ButtonMoveToEnd.ImageUp = ((System.Drawing.Image)(resources.GetObject("m_ButtonMoveToEnd.ImageUp")));
            this.m_ButtonMoveToEnd.Location = new System.Drawing.Point(248, 14);
            this.m_ButtonMoveToEnd.Name = "m_ButtonMoveToEnd";
            this.m_ButtonMoveToEnd.Size = new System.Drawing.Size(48, 24);
            this.m_ButtonMoveToEnd.TabIndex = 4;
            this.m_ButtonMoveToEnd.Text = "曲の最後へ移動";
            this.m_ButtonMoveToEnd.Click += new System.EventHandler(this.ButtonMoveToEnd_Click);
            // 
            // m_ButtonMoveToFirst
            // 
            this.m_ButtonMoveToFirst.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_ButtonMoveToFirst.BackgroundImage")));
            this.m_ButtonMoveToFirst.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.m_ButtonMoveToFirst.Checked = false;
            this.m_ButtonMoveToFirst.Enabled = false;
            this.m_ButtonMoveToFirst.ImageChecked = ((System.Drawing.Image)(resources.GetObject("m_ButtonMoveToFirst.ImageChecked")));
            this.m_ButtonMoveToFirst.ImageDisabled = ((System.Drawing.Image)(resources.GetObject("m_ButtonMoveToFirst.ImageDisabled")));
            this.m_ButtonMoveToFirst.ImageDown = ((System.Drawing.Image)(resources.GetObject("m_ButtonMoveToFirst.ImageDown")));
            this.m_ButtonMoveToFirst.ImageHover = ((System.Drawing.Image)(resources.GetObject("m_ButtonMoveToFirst.ImageHover")));
            this.m_ButtonMoveToFirst.ImageUp = ((System.Drawing.Image)(resources.GetObject("m_ButtonMoveToFirst.ImageUp")));
            this.m_ButtonMoveToFirst.Location = new System.Drawing.Point(200, 14);
            this.m_ButtonMoveToFirst.Name = "m_ButtonMoveToFirst";
            this.m_ButtonMoveToFirst.Size = new System.Drawing.Size(48, 24);
            this.m_ButtonMoveToFirst.TabIndex = 3;
            this.m_ButtonMoveToFirst.Text = "曲の先頭へ移動";
            this.m_ButtonMoveToFirst.Click += new System.EventHandler(this.ButtonMoveToFirst_Click);
            // 
            // m_StopButton
            // 
            this.m_StopButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_StopButton.BackgroundImage")));
            this.m_StopButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.m_StopButton.Checked = false;
            this.m_StopButton.Enabled = false;
            this.m_StopButton.ImageChecked = ((System.Drawing.Image)(resources.GetObject("m_StopButton.ImageChecked")));
            this.m_StopButton.ImageDisabled = ((System.Drawing.Image)(resources.GetObject("m_StopButton.ImageDisabled")));
            this.m_StopButton.ImageDown = ((System.Drawing.Image)(resources.GetObject("m_StopButton.ImageDown")));
            this.m_StopButton.ImageHover = ((System.Drawing.Image)(resources.GetObject("m_StopButton.ImageHover")));
            this.m_StopButton.ImageUp = ((System.Drawing.Image)(resources.GetObject("m_StopButton.ImageUp")));
            this.m_StopButton.Location = new System.Drawing.Point(152, 14);
            this.m_StopButton.Name = "m_StopButton";
            this.m_StopButton.Size = new System.Drawing.Size(48, 24);
            this.m_StopButton.TabIndex = 2;
            this.m_StopButton.Text = "停止";
            this.m_StopButton.Click += new System.EventHandler(this.StopButton_Click);
            // 
            // m_PauseButton
            // 
            this.m_PauseButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_PauseButton.BackgroundImage")));
            this.m_PauseButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.m_PauseButton.Checked = false;
            this.m_PauseButton.Enabled = false;
            this.m_PauseButton.ImageChecked = ((System.Drawing.Image)(resources.GetObject("m_PauseButton.ImageChecked")));
            this.m_PauseButton.ImageDisabled = ((System.Drawing.Image)(resources.GetObject("m_PauseButton.ImageDisabled")));
            this.m_PauseButton.ImageDown = ((System.Drawing.Image)(resources.GetObject("m_PauseButton.ImageDown")));
            this.m_PauseButton.ImageHover = ((System.Drawing.Image)(resources.GetObject("m_PauseButton.ImageHover")));
            this.m_PauseButton.ImageUp = ((System.Drawing.Image)(resources.GetObject("m_PauseButton.ImageUp")));
            this.m_PauseButton.Location = new System.Drawing.Point(104, 14);
            this.m_PauseButton.Name = "m_PauseButton";
            this.m_PauseButton.Size = new System.Drawing.Size(48, 24);
            this.m_PauseButton.TabIndex = 1;
            this.m_PauseButton.Text = "一時停止";
            this.m_PauseButton.Click += new System.EventHandler(this.PauseButton_Click);
            // 
            // m_PlayButton
            // 
            this.m_PlayButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_PlayButton.BackgroundImage")));
            this.m_PlayButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.m_PlayButton.Checked = false;
            this.m_PlayButton.Enabled = false;
            this.m_PlayButton.ImageChecked = ((System.Drawing.Image)(resources.GetObject("m_PlayButton.ImageChecked")));
            this.m_PlayButton.ImageDisabled = ((System.Drawing.Image)(resources.GetObject("m_PlayButton.ImageDisabled")));
            this.m_PlayButton.ImageDown = ((System.Drawing.Image)(resources.GetObject("m_PlayButton.ImageDown")));
            this.m_PlayButton.ImageHover = ((System.Drawing.Image)(resources.GetObject("m_PlayButton.ImageHover")));
            this.m_PlayButton.ImageUp = ((System.Drawing.Image)(resources.GetObject("m_PlayButton.ImageUp")));
            this.m_PlayButton.Location = new System.Drawing.Point(8, 14);
            this.m_PlayButton.Name = "m_PlayButton";
            this.m_PlayButton.Size = new System.Drawing.Size(96, 24);
            this.m_PlayButton.TabIndex = 0;
            this.m_PlayButton.Text = "再生";
            this.m_PlayButton.Click += new System.EventHandler(this.PlayButton_Click);
            // 
            // m_TransposeGroupBox
            // 
            this.m_TransposeGroupBox.Controls.Add(this.m_NaturalButton);
            this.m_TransposeGroupBox.Controls.Add(this.m_TransposeLabel);
            this.m_TransposeGroupBox.Controls.Add(this.m_SharpButton);
            this.m_TransposeGroupBox.Controls.Add(this.m_FlatButton);
            this.m_TransposeGroupBox.Location = new System.Drawing.Point(324, 116);
            this.m_TransposeGroupBox.Name = "m_TransposeGroupBox";
            this.m_TransposeGroupBox.Size = new System.Drawing.Size(227, 46);
            this.m_TransposeGroupBox.TabIndex = 2;
            this.m_TransposeGroupBox.TabStop = false;
            // 
            // m_NaturalButton
            // 
            this.m_NaturalButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_NaturalButton.BackgroundImage")));
            this.m_NaturalButton.Checked = false;
            this.m_NaturalButton.Enabled = false;
            this.m_NaturalButton.ImageChecked = ((System.Drawing.Image)(resources.GetObject("m_NaturalButton.ImageChecked")));
            this.m_NaturalButton.ImageDisabled = ((System.Drawing.Image)(resources.GetObject("m_NaturalButton.ImageDisabled")));
            this.m_NaturalButton.ImageDown = ((System.Drawing.Image)(resources.GetObject("m_NaturalButton.ImageDown")));
            this.m_NaturalButton.ImageHover = ((System.Drawing.Image)(resources.GetObject("m_NaturalButton.ImageHover")));
            this.m_NaturalButton.ImageUp = ((System.Drawing.Image)(resources.GetObject("m_NaturalButton.ImageUp")));
            this.m_NaturalButton.Location = new System.Drawing.Point(8, 14);
            this.m_NaturalButton.Name = "m_NaturalButton";
            this.m_NaturalButton.Size = new System.Drawing.Size(48, 24);
            this.m_NaturalButton.TabIndex = 0;
            this.m_NaturalButton.Text = "半音下げる";
            this.m_NaturalButton.Click += new System.EventHandler(this.NaturalButton_Click);
            // 
            // m_TransposeLabel
            // 
            this.m_TransposeLabel.BackColor = System.Drawing.Color.Black;
            this.m_TransposeLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_TransposeLabel.Enabled = false;
            this.m_TransposeLabel.ForeColor = System.Drawing.Color.DarkOrange;
            this.m_TransposeLabel.Location = new System.Drawing.Point(117, 16);
            this.m_TransposeLabel.Name = "m_TransposeLabel";
            this.m_TransposeLabel.Size = new System.Drawing.Size(48, 22);
            this.m_TransposeLabel.TabIndex = 2;
            this.m_TransposeLabel.Text = "0";
            this.m_TransposeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_SharpButton
            // 
            this.m_SharpButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_SharpButton.BackgroundImage")));
            this.m_SharpButton.Checked = false;
            this.m_SharpButton.Enabled = false;
            this.m_SharpButton.ImageChecked = ((System.Drawing.Image)(resources.GetObject("m_SharpButton.ImageChecked")));
            this.m_SharpButton.ImageDisabled = ((System.Drawing.Image)(resources.GetObject("m_SharpButton.ImageDisabled")));
            this.m_SharpButton.ImageDown = ((System.Drawing.Image)(resources.GetObject("m_SharpButton.ImageDown")));
            this.m_SharpButton.ImageHover = ((System.Drawing.Image)(resources.GetObject("m_SharpButton.ImageHover")));
            this.m_SharpButton.ImageUp = ((System.Drawing.Image)(resources.GetObject("m_SharpButton.ImageUp")));
            this.m_SharpButton.Location = new System.Drawing.Point(171, 14);
            this.m_SharpButton.Name = "m_SharpButton";
            this.m_SharpButton.Size = new System.Drawing.Size(48, 24);
            this.m_SharpButton.TabIndex = 3;
            this.m_SharpButton.Text = "半音上げる";
            this.m_SharpButton.Click += new System.EventHandler(this.SharpButton_Click);
            // 
            // m_FlatButton
            // 
            this.m_FlatButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_FlatButton.BackgroundImage")));
            this.m_FlatButton.Checked = false;
            this.m_FlatButton.Enabled = false;
            this.m_FlatButton.ImageChecked = ((System.Drawing.Image)(resources.GetObject("m_FlatButton.ImageChecked")));
            this.m_FlatButton.ImageDisabled = ((System.Drawing.Image)(resources.GetObject("m_FlatButton.ImageDisabled")));
            this.m_FlatButton.ImageDown = ((System.Drawing.Image)(resources.GetObject("m_FlatButton.ImageDown")));
            this.m_FlatButton.ImageHover = ((System.Drawing.Image)(resources.GetObject("m_FlatButton.ImageHover")));
            this.m_FlatButton.ImageUp = ((System.Drawing.Image)(resources.GetObject("m_FlatButton.ImageUp")));
            this.m_FlatButton.Location = new System.Drawing.Point(63, 14);
            this.m_FlatButton.Name = "m_FlatButton";
            this.m_FlatButton.Size = new System.Drawing.Size(48, 24);
            this.m_FlatButton.TabIndex = 1;
            this.m_FlatButton.Text = "半音下げる";
            this.m_FlatButton.Click += new System.EventHandler(this.FlatButton_Click);
            // 
            // MidiPlayerForm
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(606, 426);
            this.Controls.Add(this.m_TransposeGroupBox);
            this.Controls.Add(this.m_PlayControlGroupBox);
            this.Controls.Add(this.m_TrackListView);
            this.Controls.Add(this.m_SmfInfoPanel);
            this.Controls.Add(this.m_MidiMessageListView);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MidiPlayerForm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Text = "MIDI プレイヤー";
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.MidiPlayerForm_DragDrop);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MidiPlayerForm_FormClosing);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.MidiPlayerForm_DragEnter);
            this.Shown += new System.EventHandler(this.MidiPlayerForm_Shown);
            this.m_SmfInfoPanel.ResumeLayout(false);
            this.m_SmfInfoPanel.PerformLayout();
            this.m_TrackListViewContextMenuStrip.ResumeLayout(false);
            this.m_PlayControlGroupBox.ResumeLayout(false);
            this.m_TransposeGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListView m_MidiMessageListView;
        private System.Windows.Forms.Panel m_SmfInfoPanel;
        private System.Windows.Forms.Label m_SmfNameLabel;
        private System.Windows.Forms.Label m_SmfNameTagLabel;
        private System.Windows.Forms.Label m_TickLabel;
        private System.Windows.Forms.Label m_TickTagLabel;
        private System.Windows.Forms.Label m_TimeBaseLabel;
        private System.Windows.Forms.Label m_TimeBaseTagLabel;
        private System.Windows.Forms.ListView m_TrackListView;
        private System.Windows.Forms.GroupBox m_PlayControlGroupBox;
        private BitmapButton m_PlayButton;
        private BitmapButton m_ButtonMoveToEnd;
        private BitmapButton m_ButtonMoveToFirst;
        private BitmapButton m_StopButton;
        private BitmapButton m_PauseButton;
        private System.Windows.Forms.ColumnHeader m_TickColumnHeader;
        private System.Windows.Forms.ColumnHeader m_TrackColumnHeader;
        private System.Windows.Forms.ColumnHeader m_MidiMessageColumnHeader;
        private System.Windows.Forms.ColumnHeader m_TrackNameColumnHeader;
        private System.Windows.Forms.ImageList m_ImageListForTrackListView;
        private System.Windows.Forms.Label m_TempoLabel;
        private System.Windows.Forms.Label m_TempoTagLabel;
        private System.Windows.Forms.ContextMenuStrip m_TrackListViewContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemAllTracksOnInTrackListViewContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_MenuItemAllTracksOffInTrackListViewContextMenuStrip;
        private System.Windows.Forms.ImageList m_ImageListForMidiMessageListView;
        private System.Windows.Forms.GroupBox m_TransposeGroupBox;
        private BitmapButton m_FlatButton;
        private BitmapButton m_SharpButton;
        private System.Windows.Forms.Label m_TransposeLabel;
        private BitmapButton m_NaturalButton;
    }
}

/*
 * Lets the user pick one of eight fixed document templates and preview it before a new document is
 * created. The constructor fills the list with template files from the application folder, selects
 * the third entry and loads its preview. Each later selection reloads the read-only preview box,
 * the name label and the description. Callers show the form as a dialog and, on OK from the Create
 * button, Enter or a double-click, read SelectedTempleteRtf, which returns whatever the preview
 * last loaded.
 */
using System;
using System.Windows.Forms;
using System.IO;

using StandardClassLibrary;

namespace FormSelectTemplateClassLibrary
{
    /// <summary>
    /// List entry carrying a template's file path, display name and description; the name is also
    /// the item's visible text through the base constructor.
    /// </summary>
    public class TempleteListViewItem : ListViewItem
    {
        public readonly string TempleteFileName;
        public readonly string TempleteName;
        public readonly string Description;

        public TempleteListViewItem( string strTempleteFileName, string strTempleteName, string strDescription )
            : base( strTempleteName )
        {
            TempleteFileName = strTempleteFileName;
            TempleteName = strTempleteName;
            Description = strDescription;
            // Matches the key given to the image list's first image, so the entry shows that icon
            // in the small-icon list.
            this.ImageKey = "New";
        }
    }

    public partial class FormSelectTemplate : System.Windows.Forms.Form
    {
        public FormSelectTemplate()
        {
            InitializeComponent();

            InitializeTempleteListView();

            m_PreviewRichTextBox.EnabledMouseWheel = false;
        }

        private void InitializeTempleteListView()
        {
            // Paths are absolute under the application folder; a missing file only shows up later,
            // as a preview that fails to load.
            m_TemplateListView.Items.Add( new TempleteListViewItem( Path.Combine( EnvironmentInfo.ApplicationPath, "BlankSheet.tpl" ), "空白のシート", "空白のシートです。" ) );
            m_TemplateListView.Items.Add( new TempleteListViewItem( Path.Combine( EnvironmentInfo.ApplicationPath, "ChordSheet2MeasursPerStep.tpl" ), "コード譜 ( １段あたり２小節 )", "罫線を使用したコード譜のテンプレートです。１段あたり２小節のコード譜です。コード進行のサンプルも記述しています。" ) );
            m_TemplateListView.Items.Add( new TempleteListViewItem( Path.Combine( EnvironmentInfo.ApplicationPath, "ChordSheet4MeasursPerStep.tpl" ), "コード譜 ( １段あたり４小節 )", "罫線を使用したコード譜のテンプレートです。１段あたり４小節のコード譜です。コード進行のサンプルも記述しています。" ) );
            m_TemplateListView.Items.Add( new TempleteListViewItem( Path.Combine( EnvironmentInfo.ApplicationPath, "LyricsWithChords.tpl" ), "コード進行付き歌詞カード", "歌詞にコード進行を記入したテキストテンプレートです。サンプルとして 『 大きな古時計 』 の歌詞とコード進行を記述しています。" ) );
            m_TemplateListView.Items.Add( new TempleteListViewItem( Path.Combine( EnvironmentInfo.ApplicationPath, "1TrackWithChordTrack.tpl" ), "１トラック + コードトラック", "１トラック ( Track1 ) と、コードトラック ( ChordTrack ) を記述したテキストテンプレートです。サンプルとして 『 大きな古時計 』 のメロディとコード進行を記述しています。トラックの追加と削除は自由に行うことができます。" ) );
            m_TemplateListView.Items.Add( new TempleteListViewItem( Path.Combine( EnvironmentInfo.ApplicationPath, "2TracksWithChordTrack.tpl" ), "２トラック + コードトラック", "２トラック ( Track1 ～ Track2 ) と、コードトラック ( ChordTrack ) を記述したテキストテンプレートです。サンプルとして 『 大きな古時計 』 のメロディとコード進行を記述しています。トラックの追加と削除は自由に行うことができます。" ) );
            m_TemplateListView.Items.Add( new TempleteListViewItem( Path.Combine( EnvironmentInfo.ApplicationPath, "3TracksWithChordTrack.tpl" ), "３トラック + コードトラック", "３トラック ( Track1 ～ Track3 ) と、コードトラック ( ChordTrack ) を記述したテキストテンプレートです。サンプルとして 『 大きな古時計 』 のメロディとコード進行を記述しています。トラックの追加と削除は自由に行うことができます。" ) );
            m_TemplateListView.Items.Add( new TempleteListViewItem( Path.Combine( EnvironmentInfo.ApplicationPath, "4TracksWithChordTrack.tpl" ), "４トラック + コードトラック", "４トラック ( Track1 ～ Track4 ) と、コードトラック ( ChordTrack ) を記述したテキストテンプレートです。サンプルとして 『 大きな古時計 』 のメロディとコード進行を記述しています。トラックの追加と削除は自由に行うことができます。" ) );

            // Index 2 is the four-measures-per-row chord sheet; the explicit preview call below
            // makes sure the form opens with its content loaded.
            m_TemplateListView.Items[2].Selected = true;

            PreviewTemplete( (TempleteListViewItem)m_TemplateListView.Items[2] );
        }

        private void FormSelectTemplate_Load( object sender, EventArgs e )
        {

        }

        private void PreviewTemplete( TempleteListViewItem templeteListViewItem )
        {
            try
            {
                m_TemplateNameLabel.Text = templeteListViewItem.TempleteName;
                // If loading throws, the catch leaves the name label already updated while the
                // preview text and description keep the previous template's content.
                m_PreviewRichTextBox.LoadFile( templeteListViewItem.TempleteFileName, RichTextBoxStreamType.RichText );
                // Setting 1.0 first makes the 0.5 assignment a real change, so the half-size zoom
                // is applied again to the freshly loaded text.
                m_PreviewRichTextBox.ZoomFactor = 1.0F;
                m_PreviewRichTextBox.ZoomFactor = 0.5F;
                m_DescriptionLabel.Text = templeteListViewItem.Description;
            }
            catch (Exception)
            {
            }
        }

        private void TemplateListView_SelectedIndexChanged( object sender, EventArgs e )
        {
            try
            {
                // ListView also raises this event when the old item is deselected; with nothing
                // selected, index 0 throws and the catch keeps the current preview.
                PreviewTemplete( (TempleteListViewItem)m_TemplateListView.SelectedItems[0] );
            }
            catch (Exception)
            {
            }
        }

        public string SelectedTempleteRtf
        {
            get
            {
                // Returns whatever the preview box currently holds, so after a failed load the
                // caller gets the previously shown template.
                return m_PreviewRichTextBox.Rtf;
            }
        }

        private void FormSelectTemplate_KeyPress( object sender, KeyPressEventArgs e )
        {
            // Reaches the form first because KeyPreview is on; closing a modal dialog this way
            // returns Cancel rather than OK.
            if ( e.KeyChar == 27 ) // Esc
            {
                this.Close();
            }
        }

        private void TemplateListView_MouseDoubleClick( object sender, MouseEventArgs e )
        {
            try
            {
                // Setting DialogResult ends the modal dialog with OK, the same result as the
                // Create button; with no selection a double-click does nothing.
                if ( m_TemplateListView.SelectedItems.Count > 0 )
                {
                    this.DialogResult = DialogResult.OK;
                }
            }
            catch (Exception)
            {
            }
        }
    }
}

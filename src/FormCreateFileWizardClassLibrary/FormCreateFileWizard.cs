/*
 * Keeps the file-creation wizard's controls in step with an XML settings file and tracks whether
 * the user has changed anything. Every event handler here sets m_fChanged to true, and the
 * checkbox and template radio handlers also enable or disable the controls that depend on them.
 * LoadConfig assigns controls from the XML, which fires those same handlers, and then clears the
 * flag. SaveConfig writes only while the flag is set and clears it afterwards. Both return 1 on
 * success and -1 on failure, and LoadConfig reads attributes by the positions SaveConfig writes
 * them in, so the two must change together.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.Text;

namespace FormCreateFileWizardClassLibrary
{
    public partial class FormCreateFileWizard : Form
    {
        #region フィールド
        /// <summary>
        /// This is the dirty flag shared by every handler below. The constructor, a successful
        /// LoadConfig and a successful SaveConfig clear it. SaveConfig checks it first and writes
        /// nothing while it is false, so a dialog opened and closed without edits leaves the
        /// settings file as it was.
        /// </summary>
        private bool m_fChanged;
        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public FormCreateFileWizard()
        {
            // InitializeComponent has to run first, because it creates every control that the two
            // initializers and the handlers touch; calling them earlier would dereference null
            // fields.
            InitializeComponent();

            // NumericUpDown を初期化します。
            InitializeNumericUpDownInsertTempo();
            // Both initializers only reassign limits and a label, and the designer's starting
            // values (tempo 74, one track) already lie within 1..1024 and 1..256, so nothing is
            // clamped. The flag is then cleared so that a freshly built form counts as unchanged.
            InitializeNumericUpDownInsertTracks();

            // 変更されていることを表す値を初期化します。
            m_fChanged = false;
        }

        #endregion

        #region パブリック メソッド

        /// <summary>
        /// 設定ファイル( XML ファイル )を読み込みます。
        /// </summary>
        /// <param name="strConfigFileName">読み込む設定ファイルの名称です。</param>
        /// <returns>成功の場合は 1 を、失敗の場合は -1 を返します。</returns>
        public int LoadConfig( string strConfigFileName )
        {
            // 処理の詳細を記述する前に、終了コードに失敗を表す値を格納しておきます
            // ( 最初に失敗を格納しておくことにより、未実装コードや、調査中の不具合などの
            //   要因によって、確実に失敗を返すようになります )。
            int hr = -1;

            // Declared outside the try so the finally block can close it. It stays null when the
            // constructor throws, for example on a missing file, and then nothing is closed.
            XmlTextReader reader = null;

            // Any exception in this block lands in the catch and yields -1: failing to open the
            // file, malformed XML, bool.Parse or int.Parse on a bad string, a missing attribute
            // index, or a value a control rejects. Controls assigned before the failure keep their
            // new values, and because their handlers set m_fChanged, the flag stays true in that
            // case. Only a completed loop clears it, since the assignments themselves fire the
            // change handlers.
            try
            {
                // XML ファイルを開きます。
                reader = new XmlTextReader( strConfigFileName );

                // 外部リソースを解決しないようにします。
                reader.XmlResolver = null;

                // Read() : 次のノードを読み取ります。
                while( reader.Read() == true )
                {
                    // NodeType : 現在のノードのタイプを取得します。
                    if( reader.NodeType == XmlNodeType.Element )
                    {
                        // LocalName : ノードのローカル名を取得します。
                        switch( reader.LocalName )
                        {
                            // Elements are matched by local name wherever they appear. The wrapper
                            // elements FormCreateFileWizardInfo, FileTypeInfo and TempleteFileInfo
                            // written by SaveConfig match no case and are passed over, as is any
                            // unknown element. Each case reads attributes by position rather than
                            // by name.
                            case "RadioButtonCreateEmptyFile":

                                // 属性インデックス 0 の属性に移動します。
                                reader.MoveToAttribute( 0 );

                                // Value : 属性値を取得します。
                                m_RadioButtonCreateEmptyFile.Checked = bool.Parse( reader.Value );
                                break;
                            // Assigning Checked raises CheckedChanged only when the state actually
                            // changes. For this button that handler also enables or disables the
                            // whole template settings group, so the group box follows the loaded
                            // value.
                            case "RadioButtonCreateTemplateFile":

                                // 属性インデックス 0 の属性に移動します。
                                reader.MoveToAttribute( 0 );

                                // Value : 属性値を取得します。
                                m_RadioButtonCreateTemplateFile.Checked = bool.Parse( reader.Value );
                                break;
                            // Index 0 is the Checked attribute and index 1 the Value attribute, in
                            // the order SaveConfig writes them. A tempo outside the 1..1024 range
                            // set in the constructor makes the NumericUpDown throw, so
                            // Value="2000" ends the load with -1; a decimal string such as "74.5"
                            // fails int.Parse the same way.
                            case "InsertTempo":

                                // 属性インデックス 0 の属性に移動します。
                                reader.MoveToAttribute( 0 );

                                // Value : 属性値を取得します。
                                m_CheckBoxInsertTempoCommand.Checked = bool.Parse( reader.Value );

                                // 属性インデックス 1 の属性に移動します。
                                reader.MoveToAttribute( 1 );

                                // Value : 属性値を取得します。
                                m_NumericUpDownInsertTempo.Value = int.Parse( reader.Value );
                                break;
                            // Same layout as InsertTempo. The track count must lie in 1..256, so
                            // Value="0" or Value="300" makes the load fail with -1.
                            case "InsertTrack":

                                // 属性インデックス 0 の属性に移動します。
                                reader.MoveToAttribute( 0 );

                                // Value : 属性値を取得します。
                                m_CheckBoxInsertTrackCommand.Checked = bool.Parse( reader.Value );

                                // 属性インデックス 1 の属性に移動します。
                                reader.MoveToAttribute( 1 );

                                // Value : 属性値を取得します。
                                m_NumericUpDownInsertTracks.Value = int.Parse( reader.Value );
                                break;
                            // Index 1 holds the SelectedIndex that was saved. A stored -1 reloads
                            // as no selection, while an index beyond the item count throws and the
                            // load returns -1.
                            case "InsertTone":

                                // 属性インデックス 0 の属性に移動します。
                                reader.MoveToAttribute( 0 );

                                // Value : 属性値を取得します。
                                m_CheckBoxInsertToneCommand.Checked = bool.Parse( reader.Value );

                                // 属性インデックス 1 の属性に移動します。
                                reader.MoveToAttribute( 1 );

                                // Value : 属性値を取得します。
                                m_ComboBoxGmProgram.SelectedIndex = int.Parse( reader.Value );
                                break;
                            // This element carries three attributes read by position: Checked at
                            // 0, InsertTone at 1 and ToneIndex at 2.
                            case "InsertChordTrack":

                                // 属性インデックス 0 の属性に移動します。
                                reader.MoveToAttribute( 0 );

                                // Value : 属性値を取得します。
                                m_CheckBoxInsertChordTrackCommand.Checked = bool.Parse( reader.Value );

                                // 属性インデックス 1 の属性に移動します。
                                reader.MoveToAttribute( 1 );

                                // Value : 属性値を取得します。
                                m_CheckBoxInsertToneCommandOfChordTrack.Checked = bool.Parse( reader.Value );

                                // 属性インデックス 2 の属性に移動します。
                                reader.MoveToAttribute( 2 );

                                // Value : 属性値を取得します。
                                m_ComboBoxGmProgramOfChordTrack.SelectedIndex = int.Parse( reader.Value );
                                break;
                        }
                    }
                }

                // 変更されていることを表す値を解除します。
                m_fChanged = false;

                // 終了コードに成功を格納します。
                hr = 1;
            }
            catch( System.Exception )
            {
                // 終了コードに失敗を格納します。
                hr = -1;
            }
            finally
            {
                // XMLファイルを閉じます。
                if( reader != null )
                {
                    // Close() : XMLファイルを閉じます。
                    reader.Close();
                    reader = null;
                }
            }

            // 関数の処理を終了します。
            return hr;
        }

        /// <summary>
        /// 設定ファイル( XML ファイル )を保存します。
        /// </summary>
        /// <param name="strConfigFileName">保存する設定ファイルの名称です。</param>
        /// <returns>成功の場合は 1 を、失敗の場合は -1 を返します。</returns>
        public int SaveConfig( string strConfigFileName )
        {
            // 処理の詳細を記述する前に、終了コードに失敗を表す値を格納しておきます
            // ( 最初に失敗を格納しておくことにより、未実装コードや、調査中の不具合などの
            //   要因によって、確実に失敗を返すようになります )。
            int hr = -1;

            // Declared outside the try so the finally block can close it. It is still null when
            // the unchanged check throws, so in that case no file is created or opened.
            XmlTextWriter writer = null;

            // Two catch blocks split the outcomes. The UserException raised for an unchanged
            // dialog passes its own code back to the caller, while any other failure, such as a
            // path that cannot be written, returns -1.
            try
            {
                //----------------------------------------------------------------
                // 変更されていない場合は UserException 例外を発生します。
                //----------------------------------------------------------------
                if( m_fChanged == false )
                {
                    // Thrown before the writer exists, so an unchanged dialog never rewrites the
                    // file on disk.
                    throw new UserExceptionClassLibrary.UserException( 0 );
                }

                // XmlTextWriter : XML データストリームまたはファイルに XML を書き込みます。
                // strConfigFileName : 保存先の設定ファイルの名称です。
                // Encoding.Unicode  : UTF-16 でエンコードされた、リトルエンディアン形式の
                //                     Unicode( BOM 付き )表現を取得します。
                writer = new XmlTextWriter( strConfigFileName, Encoding.Unicode );

                // Formatting : XMLテキストの書式設定を取得または設定します。
                writer.Formatting = Formatting.Indented;

                // Indentation : 1 レベルのインデントを作成するために書き込むインデント数を
                //               取得または設定します。
                writer.Indentation = 4;

                // 現在の XML ドキュメントの書き込みを開始し、XML 宣言を書き込みます。
                writer.WriteStartDocument( true );

                // 開始タグを書き込みます。
                writer.WriteStartElement( "FormCreateFileWizardInfo" );

                // 開始タグを書き込みます。
                writer.WriteStartElement( "FileTypeInfo" );

                // 開始タグを書き込みます。
                writer.WriteStartElement( "RadioButtonCreateEmptyFile" );

                // WriteAttributeString : 属性を書き込みます。
                writer.WriteAttributeString( "Checked", m_RadioButtonCreateEmptyFile.Checked.ToString() );

                // 終了タグを書き込みます。
                writer.WriteEndElement();

                // 開始タグを書き込みます。
                writer.WriteStartElement( "RadioButtonCreateTemplateFile" );

                // WriteAttributeString : 属性を書き込みます。
                writer.WriteAttributeString( "Checked", m_RadioButtonCreateTemplateFile.Checked.ToString() );

                // 終了タグを書き込みます。
                writer.WriteEndElement();

                // 終了タグを書き込みます。
                writer.WriteEndElement();

                // 開始タグを書き込みます。
                writer.WriteStartElement( "TempleteFileInfo" );

                // 開始タグを書き込みます。
                writer.WriteStartElement( "InsertTempo" );

                // WriteAttributeString : 属性を書き込みます。
                writer.WriteAttributeString( "Checked", m_CheckBoxInsertTempoCommand.Checked.ToString() );
                // Written with decimal.ToString(). For whole-number values such as 74 the text is
                // "74", which LoadConfig reads back with int.Parse from attribute index 1.
                writer.WriteAttributeString( "Value", m_NumericUpDownInsertTempo.Value.ToString() );

                // 終了タグを書き込みます。
                writer.WriteEndElement();

                // 開始タグを書き込みます。
                writer.WriteStartElement( "InsertTrack" );

                // WriteAttributeString : 属性を書き込みます。
                writer.WriteAttributeString( "Checked", m_CheckBoxInsertTrackCommand.Checked.ToString() );
                // Stored at attribute index 1 to match LoadConfig; a count of 3 is written as
                // Value="3".
                writer.WriteAttributeString( "Value", m_NumericUpDownInsertTracks.Value.ToString() );

                // 終了タグを書き込みます。
                writer.WriteEndElement();

                // 開始タグを書き込みます。
                writer.WriteStartElement( "InsertTone" );

                // WriteAttributeString : 属性を書き込みます。
                writer.WriteAttributeString( "Checked", m_CheckBoxInsertToneCommand.Checked.ToString() );
                // SelectedIndex is -1 when nothing is selected, and that value is written as it
                // is.
                writer.WriteAttributeString( "Index", m_ComboBoxGmProgram.SelectedIndex.ToString() );

                // 終了タグを書き込みます。
                writer.WriteEndElement();

                // 開始タグを書き込みます。
                writer.WriteStartElement( "InsertChordTrack" );

                // WriteAttributeString : 属性を書き込みます。
                writer.WriteAttributeString( "Checked", m_CheckBoxInsertChordTrackCommand.Checked.ToString() );
                // The attribute order here fixes the indices LoadConfig uses: Checked at 0,
                // InsertTone at 1 and ToneIndex at 2. The attribute names themselves are never
                // read back.
                writer.WriteAttributeString( "InsertTone", m_CheckBoxInsertToneCommandOfChordTrack.Checked.ToString() );
                writer.WriteAttributeString( "ToneIndex", m_ComboBoxGmProgramOfChordTrack.SelectedIndex.ToString() );

                // 終了タグを書き込みます。
                writer.WriteEndElement();

                // 終了タグを書き込みます。
                writer.WriteEndElement();

                // 終了タグを書き込みます。
                writer.WriteEndElement();

                // 現在の XML ドキュメントの書き込みを終了します。
                // ( 指定したドキュメントにおいて、開いているすべての要素、属性、コメント、または
                //   CDATA セクションが閉じます )。
                writer.WriteEndDocument();

                // 変更されていることを表す値を解除します。
                m_fChanged = false;

                // 終了コードに成功を格納します。
                hr = 1;
            }
            catch( UserExceptionClassLibrary.UserException e )
            {
                // The result is whatever Code the exception carries, in place of the 1 and -1 used
                // elsewhere, and m_fChanged stays false.
                hr = e.Code;
            }
            catch( System.Exception )
            {
                // 終了コードに失敗を格納します。
                hr = -1;
            }
            finally
            {
                // XMLファイルを閉じます。
                if( writer != null )
                {
                    // Close() : XMLファイルを閉じます。
                    writer.Close();
                    // Close runs on success and failure alike, flushing what was written and
                    // releasing the file.
                    writer = null;
                }
            }

            // 関数の処理を終了します。
            return hr;
        }

        #endregion

        #region プライベート メソッド

        /// <summary>
        /// NumericUpDown を初期化します。
        /// </summary>
        private void InitializeNumericUpDownInsertTempo()
        {
            // テンポの最小値、最大値を初期化します。
            m_NumericUpDownInsertTempo.Minimum = 1;
            // These limits repeat the designer's Minimum and Maximum, and the range label is
            // formatted from the same two literals. A new limit must therefore be changed in both
            // places, and LoadConfig fails on any saved tempo outside them.
            m_NumericUpDownInsertTempo.Maximum = 1024;

            // テンポの範囲を初期化します。
            m_LabelTempoRange.Text = String.Format( "( {0} ～ {1} )", 1, 1024 );
        }

        /// <summary>
        /// NumericUpDown を初期化します。
        /// </summary>
        private void InitializeNumericUpDownInsertTracks()
        {
            // トラック数の最小値、最大値を初期化します。
            m_NumericUpDownInsertTracks.Minimum = 1;
            // The label text here is a fixed string rather than built from the limits, so changing
            // Maximum means editing the literal too. LoadConfig accepts only counts in 1..256, and
            // CreateFileText emits one track block per count.
            m_NumericUpDownInsertTracks.Maximum = 256;

            // トラック数の範囲を初期化します。
            m_LabelRangeOfNumberOfTracks.Text = "( 1 ～ 256 )";
        }

        #endregion

        #region イベント

        /// <summary>
        /// m_RadioButtonCreateEmptyFile の CheckedChanged イベントを処理します。
        /// </summary>
        /// <param name="sender">イベントを発生させたオブジェクトです。</param>
        /// <param name="e">イベントのデータです。</param>
        private void RadioButtonCreateEmptyFile_CheckedChanged( object sender, EventArgs e )
        {
            // 変更されていることを表す値を格納します。
            m_fChanged = true;
        }

        /// <summary>
        /// m_RadioButtonCreateTemplateFile の CheckedChanged イベントを処理します。
        /// </summary>
        /// <param name="sender">イベントを発生させたオブジェクトです。</param>
        /// <param name="e">イベントのデータです。</param>
        private void RadioButtonCreateTemplateFile_CheckedChanged( object sender, EventArgs e )
        {
            // m_GroupBoxSettingsOfTemplateFile の使用可、使用不可を、sender ( m_RadioButtonCreateTemplateFile ) の状態と同じにします。
            m_GroupBoxSettingsOfTemplateFile.Enabled = ( ( RadioButton )sender ).Checked;

            // 変更されていることを表す値を格納します。
            m_fChanged = true;
        }

        /// <summary>
        /// m_CheckBoxInsertTempoCommand の CheckedChanged イベントを処理します。
        /// </summary>
        /// <param name="sender">イベントを発生させたオブジェクトです。</param>
        /// <param name="e">イベントのデータです。</param>
        private void CheckBoxInsertTempoCommand_CheckedChanged( object sender, EventArgs e )
        {
            // m_NumericUpDownInsertTempo の使用可、使用不可を、sender ( m_CheckBoxInsertTempoCommand ) の状態と同じにします。
            m_NumericUpDownInsertTempo.Enabled = m_LabelTempoRange.Enabled = ( ( CheckBox )sender ).Checked;

            // 変更されていることを表す値を格納します。
            m_fChanged = true;
        }

        /// <summary>
        /// m_NumericUpDownInsertTempo の ValueChanged イベントを処理します。
        /// </summary>
        /// <param name="sender">イベントを発生させたオブジェクトです。</param>
        /// <param name="e">イベントのデータです。</param>
        private void NumericUpDownInsertTempo_ValueChanged( object sender, EventArgs e )
        {
            // 変更されていることを表す値を格納します。
            m_fChanged = true;
        }

        /// <summary>
        /// m_CheckBoxInsertTrackCommand の CheckedChanged イベントを処理します。
        /// </summary>
        /// <param name="sender">イベントを発生させたオブジェクトです。</param>
        /// <param name="e">イベントのデータです。</param>
        private void CheckBoxInsertTrackCommand_CheckedChanged( object sender, EventArgs e )
        {
            // m_NumericUpDownInsertTracks、m_LabelRangeOfNumberOfTracks
            // の使用可、使用不可を、sender ( m_CheckBoxInsertTrackCommand ) の状態と同じにします。
            m_NumericUpDownInsertTracks.Enabled = m_LabelRangeOfNumberOfTracks.Enabled = ( ( CheckBox )sender ).Checked;

            // m_CheckBoxInsertToneCommand、m_ComboBoxGmProgram、m_LabelInsertToneCommandInAllAddTracks
            // の使用可、使用不可を、sender ( m_CheckBoxInsertTrackCommand ) の状態と同じにします。
            m_CheckBoxInsertToneCommand.Enabled = m_ComboBoxGmProgram.Enabled = m_LabelInsertToneCommandInAllAddTracks.Enabled = ( ( CheckBox )sender ).Checked;

            // 変更されていることを表す値を格納します。
            m_fChanged = true;
        }

        /// <summary>
        /// m_NumericUpDownInsertTracks の ValueChanged イベントを処理します。
        /// </summary>
        /// <param name="sender">イベントを発生させたオブジェクトです。</param>
        /// <param name="e">イベントのデータです。</param>
        private void NumericUpDownInsertTracks_ValueChanged( object sender, EventArgs e )
        {
            // 変更されていることを表す値を格納します。
            m_fChanged = true;
        }

        /// <summary>
        /// m_CheckBoxInsertToneCommand の CheckedChanged イベントを処理します。
        /// </summary>
        /// <param name="sender">イベントを発生させたオブジェクトです。</param>
        /// <param name="e">イベントのデータです。</param>
        private void CheckBoxInsertToneCommand_CheckedChanged( object sender, EventArgs e )
        {
            // m_ComboBoxGmProgram、m_LabelInsertToneCommandInAllAddTracks
            // の使用可、使用不可を、sender ( m_CheckBoxInsertToneCommand ) の状態と同じにします。
            m_ComboBoxGmProgram.Enabled = m_LabelInsertToneCommandInAllAddTracks.Enabled = ( ( CheckBox )sender ).Checked;

            // 変更されていることを表す値を格納します。
            m_fChanged = true;
        }

        /// <summary>
        /// m_ComboBoxGmProgram の SelectedIndexChanged イベントを処理します。
        /// </summary>
        /// <param name="sender">イベントを発生させたオブジェクトです。</param>
        /// <param name="e">イベントのデータです。</param>
        private void ComboBoxGmProgram_SelectedIndexChanged( object sender, EventArgs e )
        {
            // 変更されていることを表す値を格納します。
            m_fChanged = true;
        }

        /// <summary>
        /// m_CheckBoxInsertChordTrackCommand の CheckedChanged イベントを処理します。
        /// </summary>
        /// <param name="sender">イベントを発生させたオブジェクトです。</param>
        /// <param name="e">イベントのデータです。</param>
        private void CheckBoxInsertChordTrackCommand_CheckedChanged( object sender, EventArgs e )
        {
            // m_CheckBoxInsertToneCommandOfChordTrack、m_ComboBoxGmProgramOfChordTrack
            // の使用可、使用不可を、sender ( m_CheckBoxInsertChordTrackCommand ) の状態と同じにします。
            m_CheckBoxInsertToneCommandOfChordTrack.Enabled = m_ComboBoxGmProgramOfChordTrack.Enabled = ( ( CheckBox )sender ).Checked;

            // 変更されていることを表す値を格納します。
            m_fChanged = true;
        }

        /// <summary>
        /// m_CheckBoxInsertToneCommandOfChordTrack の CheckedChanged イベントを処理します。
        /// </summary>
        /// <param name="sender">イベントを発生させたオブジェクトです。</param>
        /// <param name="e">イベントのデータです。</param>
        private void CheckBoxInsertToneCommandOfChordTrack_CheckedChanged( object sender, EventArgs e )
        {
            // m_ComboBoxGmProgramOfChordTrack の使用可、使用不可を sender ( m_CheckBoxInsertToneCommandOfChordTrack ) の状態と同じにします。
            m_ComboBoxGmProgramOfChordTrack.Enabled = ( ( CheckBox )sender ).Checked;

            // 変更されていることを表す値を格納します。
            m_fChanged = true;
        }

        /// <summary>
        /// m_ComboBoxGmProgramOfChordTrack の SelectedIndexChanged イベントを処理します。
        /// </summary>
        /// <param name="sender">イベントを発生させたオブジェクトです。</param>
        /// <param name="e">イベントのデータです。</param>
        private void ComboBoxGmProgramOfChordTrack_SelectedIndexChanged( object sender, EventArgs e )
        {
            // 変更されていることを表す値を格納します。
            m_fChanged = true;
        }

        #endregion
    }
}

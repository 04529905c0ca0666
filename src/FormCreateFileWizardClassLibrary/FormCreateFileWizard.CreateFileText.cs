/*
 * Turns the wizard's current control states into the text of a new file. When the template radio
 * button is checked, it appends a title comment, an optional Tempo line, one block per requested
 * track (each with an optional Tone line and a commented example melody) and an optional
 * ChordTrack block, then returns the joined string. When the template option is off, the builder
 * stays empty and an empty string comes back. Controls are only read here, so m_fChanged and the
 * saved settings are left as they were. Each Tone line gets its instrument name by looking up a
 * GmProgram value in a freshly built ComboBoxGmProgram.
 */
using System;
using System.Windows.Forms;
using System.Text;

namespace FormCreateFileWizardClassLibrary
{
    public partial class FormCreateFileWizard : Form
    {
        #region パブリック メソッド

        /// <summary>
        /// テンプレートファイルの内容となる文字列を作成します。
        /// </summary>
        /// <returns>テンプレートファイルの内容となる文字列です。</returns>
        public string CreateFileText()
        {
            // StringBuilder : 変更可能な文字列クラスです。
            StringBuilder builder = new StringBuilder();

            //--------------------------------------------------------------------
            // テンプレートファイルを作成しない場合は、空の文字列を返します。
            //--------------------------------------------------------------------
            if( m_RadioButtonCreateTemplateFile.Checked == true )
            {
                // タイトルの整形を追加します。
                builder.AppendLine();
                builder.AppendLine();
                // The title comment has two blank lines before it and four after, which separates
                // it from whatever block follows.
                builder.AppendLine( "//タイトル" );
                builder.AppendLine();
                builder.AppendLine();
                builder.AppendLine();
                builder.AppendLine();

                //--------------------------------------------------------------------
                // テンポのコマンドの追加が不要な場合は、
                // テンポのコマンド部分を整形した文字列の追加をスキップします。
                //--------------------------------------------------------------------
                if( m_CheckBoxInsertTempoCommand.Checked == true )
                {
                    // テンポを m_NumericUpDownInsertTempo.Value の BPM に設定する
                    // コマンドを含む整形を追加します。
                    builder.AppendLine( String.Format( "Tempo = {0} //テンポを BPM = {0} に設定します。", m_NumericUpDownInsertTempo.Value ) );
                    // NumericUpDown.Value is a decimal and fills both placeholders, so the default
                    // of 74 gives "Tempo = 74" followed by a comment that repeats 74. The tempo
                    // control's range is 1 to 1024.
                    builder.AppendLine();
                    // The guidance is emitted as lines starting with //, so the generated file
                    // carries it without adding any commands.
                    builder.AppendLine( "//テキスト ( 音楽データ、および、コード進行 ) 再生時のテンポを設定する場合は、" );
                    builder.AppendLine( "//再生するテキストのトラック内に Tempo コマンドを記述してください。" );
                    // Four blank lines close the tempo block, matching the spacing after each
                    // track block.
                    builder.AppendLine();
                    builder.AppendLine();
                    builder.AppendLine();
                    builder.AppendLine();
                }

                //--------------------------------------------------------------------
                // トラックのコマンドの追加が不要な場合は、
                // トラックのコマンド部分を整形した文字列の追加をスキップします。
                //--------------------------------------------------------------------
                if( m_CheckBoxInsertTrackCommand.Checked == true )
                {
                    // m_NumericUpDownInsertTracks.Value 個のトラックを追加する場合は、
                    // 追加数分のトラックのコマンドを含む整形を追加します。
                    for( int i = 0; i < m_NumericUpDownInsertTracks.Value; i++ )
                    {
                        // トラックを区切る帯の文字列を追加します。
                        builder.AppendLine( "//--------------------------------------------------------------------------------" );

                        // トラック名を追加します。
                        builder.AppendLine( String.Format( "//トラック{0}", i + 1 ) );
                        // The loop compares an int with the decimal Value, and track names count
                        // from one: a Value of 3 produces Track1, Track2 and Track3. The tone
                        // check sits inside this loop, so with the track checkbox off no track
                        // Tone line is written, whatever the tone checkbox says.
                        builder.AppendLine( String.Format( "Track{0}", i + 1 ) );
                        builder.AppendLine();

                        //--------------------------------------------------------------------
                        // 音色のコマンドの追加が不要な場合は、
                        // 音色のコマンド部分を整形した文字列の追加をスキップします。
                        //--------------------------------------------------------------------
                        if( m_CheckBoxInsertToneCommand.Checked == true )
                        {
                            // m_ComboBoxGmProgram.SelectedItem で選択した
                            // GM プログラムの音色設定用文字列を取得します。
                            MidiOutClassLibrary.GmProgram eGmprogram = m_ComboBoxGmProgram.SelectedGmProgram;
                            // A new ComboBoxGmProgram is built here only as a lookup table for the
                            // instrument name; the combo box on the form supplies just the
                            // selected enum value.
                            ComboBoxGmProgramClassLibrary.ComboBoxGmProgram combobox = new ComboBoxGmProgramClassLibrary.ComboBoxGmProgram();
                            // ToString("D") renders the enum as its integer, and int.Parse turns
                            // that back into a number used as an Items position, so an enum value
                            // of 0 selects Items[0].
                            ComboBoxGmProgramClassLibrary.ItemObjectGmProgram itemobjectGmProgram = ( ComboBoxGmProgramClassLibrary.ItemObjectGmProgram )combobox.Items[ int.Parse( eGmprogram.ToString( "D" ) ) ];

                            // 音色を itemobjectGmProgram.GmProgramName に設定する
                            // コマンドを含む整形を追加します。
                            builder.AppendLine( String.Format( "Tone = {0} //音色を {1} に設定します。", int.Parse( eGmprogram.ToString( "D" ) ) + 1, itemobjectGmProgram.GmProgramName ) );
                            // The Tone number is the enum's integer plus one: enum value 0 is
                            // written as "Tone = 1", and enum value 24 as "Tone = 25".
                            builder.AppendLine();
                        }

                        // 音楽データ記述用のコメントを追加します。
                        builder.AppendLine( "//ここにメロディなどの音楽データを入力します。" );
                        // The example melody is written only as comment lines, so each generated
                        // track starts with no notes until the user adds them.
                        builder.AppendLine( "//例)『 大きな古時計 』" );
                        builder.AppendLine( "//ド5 480 シ4 240 ド5 240 レ 480 ド 240 レ 240 ミ 240 ミ 240 ファ 240 ミ 240 ラ4 480 レ5 240 レ 240" );
                        builder.AppendLine( "//ド 480 ド 240 ド 240 シ4 480 ラ 240 シ 240 ド5 1440 ソ4 240 ソ 240" );
                        builder.AppendLine( "//ド5 480 シ4 240 ド5 240 レ 480 ド 240 レ 240 ミ 240 ミ 240 ファ 240 ミ 240 ラ4 480 レ5 240 レ 240" );
                        builder.AppendLine( "//ド 480 ド 240 ド 240 シ4 480 ラ 240 シ 240 ド5 1920" );
                        // Four blank lines end every track block, so consecutive tracks and the
                        // chord track stay visibly apart.
                        builder.AppendLine();
                        builder.AppendLine();
                        builder.AppendLine();
                        builder.AppendLine();
                    }
                }

                //--------------------------------------------------------------------
                // コードトラックのコマンドの追加が不要な場合は、
                // コードトラックのコマンド部分を整形した文字列の追加をスキップします。
                //--------------------------------------------------------------------
                if( m_CheckBoxInsertChordTrackCommand.Checked == true )
                {
                    // トラックを区切る帯の文字列を追加します。
                    builder.AppendLine( "//--------------------------------------------------------------------------------" );

                    // トラック名を追加します。
                    builder.AppendLine( "//コードトラック" );
                    // Exactly one ChordTrack block is emitted, independent of the track count, and
                    // it appears even when the regular track checkbox is off.
                    builder.AppendLine( "ChordTrack" );
                    builder.AppendLine();

                    //--------------------------------------------------------------------
                    // 音色のコマンドの追加が不要な場合は、
                    // 音色のコマンド部分を整形した文字列の追加をスキップします。
                    //--------------------------------------------------------------------
                    if( m_CheckBoxInsertToneCommandOfChordTrack.Checked == true )
                    {
                        // m_ComboBoxGmProgramOfChordTrack.SelectedItem で選択した
                        // GM プログラムの音色設定用文字列を取得します。
                        MidiOutClassLibrary.GmProgram eGmprogramOfChordTrack = m_ComboBoxGmProgramOfChordTrack.SelectedGmProgram;
                        // This is the same lookup as in the track loop, driven by the chord
                        // track's own combo box, so the chord track can use a different instrument
                        // from the regular tracks.
                        ComboBoxGmProgramClassLibrary.ComboBoxGmProgram comboboxGmProgram = new ComboBoxGmProgramClassLibrary.ComboBoxGmProgram();
                        ComboBoxGmProgramClassLibrary.ItemObjectGmProgram itemobjectGmProgramOfChordTrack = ( ComboBoxGmProgramClassLibrary.ItemObjectGmProgram )comboboxGmProgram.Items[ int.Parse( eGmprogramOfChordTrack.ToString( "D" ) ) ];

                        // 音色を itemobjectGmProgramOfChordTrack.GmProgramName に設定する
                        // コマンドを含む整形を追加します。
                        builder.AppendLine( String.Format( "Tone = {0} //音色を {1} に設定します。", int.Parse( eGmprogramOfChordTrack.ToString( "D" ) ) + 1, itemobjectGmProgramOfChordTrack.GmProgramName ) );
                        builder.AppendLine();
                    }

                    // コード進行記述用のコメントを追加します。
                    builder.AppendLine( "//ここにコード進行を入力します。" );
                    // The example chord progression is likewise written as comments only.
                    builder.AppendLine( "//例)『 大きな古時計 』" );
                    builder.AppendLine( "//C 960 G 960 Am7 960 F 960" );
                    builder.AppendLine( "//C 960 G 960 C 1920" );
                    builder.AppendLine( "//C 960 G 960 Am7 960 F 960" );
                    // No blank lines follow this block, so with the chord track on, the returned
                    // text ends right after this example line's newline.
                    builder.AppendLine( "//C 960 G 960 C 1920" );
                }
            }

            // 関数の処理を終了します。
            return builder.ToString();
        }
        #endregion
    }
}

/*
 * Runs on a BackgroundWorker thread and turns the text box contents into Standard MIDI data.
 * CreateSmfWork parses each non-chord track word by word through a fixed chain of command handlers
 * and writes those tracks into one temporary track file. It then builds accompaniment and bass
 * chunks from the chord track into per-variant temporary files, using Accomp objects and
 * regenerating duplicate variants. Finally it writes either one named SMF, or one "tsmf" file per
 * variant, each with a header and a sorted conductor track in front of the temporary data. The
 * result goes into DoWorkEventArgs.Result, and CreateSmfWork_Completed passes it on.
 * AnalyzePlayText applies a similar handler chain to the current selection for playback.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

using AccompClassLibrary;
using FormExClassLibrary;
using SmfClassLibrary;
using StandardClassLibrary;
using UserExceptionClassLibrary;

namespace ChordRichTextBoxClassLibrary
{
    /// <summary>
    /// TextMidi クラス
    /// Standard MIDI File のトラックの記述が行われた、
    /// テキストボックスの中の文字列を解析して
    /// Standard MIDI File の作成を行う。
    /// また、文字列選択記述部分の解析を行う
    /// </summary>
    public partial class TextMidi : IDisposable
    {
        #region 非公開メソッド

        /// <summary>
        /// CreateSmf メソッドの実質的な処理
        /// </summary>
        private void CreateSmfWork(object sender, DoWorkEventArgs doWorkEventArgs)
        {
            // Started before any work, so the elapsed time printed in the finally block covers
            // failed and cancelled runs as well.
            Stopwatch stopwatch = new Stopwatch();

            // 経過時間測定開始
            stopwatch.Start();

            // These casts and the temporary file name are set up before the try block, so a
            // failure here goes to the BackgroundWorker and is not written to the output text.
            CreateSmfWorkArgument createSmfArg
                = (CreateSmfWorkArgument)doWorkEventArgs.Argument;
            BackgroundWorker backgroundWorker
                = (BackgroundWorker)sender;

            // トラックデータを書き込むテンポラリファイル名
            string strTempTrackFileName = CreateTempTrackFileName();

            // 伴奏データの一時ファイルリスト
            TempAccompFileList tempAccompFileList = null;

            // SmfWriter
            SmfWriter smfWriter = null;
            // Writes the final output files and is kept apart from smfWriter, so the finally block
            // can close whichever writer is still open when an exception is thrown.
            SmfWriter smfWriter2 = null;

            // 文字列の単語への分解
            string[] strParams;

            // トラックデータの総数
            int nTotalDataCount = 0;
            // 伴奏データの総数
            int nTotalAccompDataCount = 0;
            // エラー数
            int nErrorCount = 0;
            // 警告数
            int nWarningCount = 0;
            // データのないトラックの数
            int nTotalEmptyTrackCount = 0;

            // 1 トラック当りのデータ数
            int nTotalTrackDataCount;
            // Receives the error text from every handler call and is overwritten on each call, so
            // it is read only right after the call that set it.
            string strErrorMsg;
            // Holds each handler's verdict in turn; a value that matches no case in a switch means
            // the current word was not that handler's command.
            CommandResult commandResult;
            // Reused first for each numbered track and later for the chord track lines.
            TrackLine[] trackLines;

            // Every error path ends up in one of the catch blocks below, so the finally block
            // always prints the summary, closes writers and removes temporary files.
            try
            {
                // The output panel is cleared first so that only this run's messages are shown.
                ClearOutputText();
                AppendOutputNewLine();
                // When no SMF name is given the run makes arrangement files, and a generic label
                // stands in for the file name in this message and the later ones.
                AppendOutputTextLine(new OutputTextLineEventArgs(
                    (0 < createSmfArg.SmfName.Length ? createSmfArg.SmfName + " " : "アレンジデータ")
                        + "の作成を開始します。"));
                AppendOutputNewLine();
                // Positive values get an explicit plus sign, and negative values carry their own
                // minus: 2 prints "+2", -3 prints "-3" and 0 prints "0".
                AppendOutputTextLine(new OutputTextLineEventArgs(
                    "移調の指定は " + (0 < createSmfArg.Transpose ? "+" : string.Empty)
                        + createSmfArg.Transpose + " です。"));
                AppendOutputNewLine();

                // 初期化
                // MIDI データ作成における初期化
                m_wTimeBase = 0;
                // 音名コードネーム構造体 初期化
                SetMiddleC(createSmfArg.MiddleC);
                // These instance fields are shared with the command handlers and keep their values
                // between runs, so they are reset before any track is parsed; m_wTimeBase stays 0
                // unless the text sets a time base.
                ClearKey();

                // The conductor command list is filled during parsing of all tracks and
                // accompaniment variants, and is written out once, in sorted order, when the
                // output files are assembled.
                m_ConductorCommandList.Clear();

                // テキストボックスの各行をトラックごとに分類する
                Tracks tracks = new Tracks(GetTextBoxLines());

                // トラックデータを一時ファイルに書き込む
                smfWriter = new SmfWriter(strTempTrackFileName);

                // トラックチャンクの数だけ処理を反復
                foreach (int nTrackIndex in tracks.TrackNumbers)
                {
                    // The chord track is skipped here and handled in the accompaniment stage after
                    // all ordinary tracks have been written.
                    if (nTrackIndex != Tracks.ChordTrackNo)
                    {
                        // 対象トラック番号が記述されている文字列の配列を取得する
                        trackLines = tracks.GetTrackLines(nTrackIndex);

                        // A track number with no lines gets no track chunk at all.
                        if (trackLines.Length > 0)
                        {
                            // The chunk is labelled with its index, so track 3 becomes "Track3"; a
                            // negative return means the writer failed.
                            if (smfWriter.WriteTrackChunk("Track" + nTrackIndex.ToString()) < 0)
                            {
                                // Errors at the track level point at the track's first line,
                                // because they are not tied to any single word.
                                throw new UserException(-1, new OutputTextLineEventArgs(
                                    OutputTextLineType.Error, trackLines[0].LineIndex,
                                    "トラックチャンク ( トラック" + nTrackIndex + " )"
                                        + " の書き込み開始時にエラーが発生しました。" + "\""
                                            + trackLines[0].Line + "\""));
                            }

                            // 初期化
                            InitializeParams();
                            // Each track starts on a MIDI channel taken from its number modulo 16,
                            // so track 3 uses channel 3, track 16 uses channel 0 and track 17 uses
                            // channel 1.
                            m_nChannelNo = nTrackIndex % 16;

                            // Counts only tone, pedal and note events that succeed; tempo, middle
                            // C, time base, key and channel commands do not count, so a track
                            // holding only those is treated as empty.
                            nTotalTrackDataCount = 0;

                            // トラックレコードすべて処理
                            foreach (TrackLine trackLine in trackLines)
                            {
                                // Padding "=" with spaces makes it a word of its own, so "A=B"
                                // splits into "A", "=", "B". The separators are ASCII space,
                                // full-width space and tab, and empty entries are kept, so "A  B"
                                // gives "A", "", "B".
                                strParams = trackLine.Line.Replace("=", " = ").Split(new char[] { ' ', '　', '\t' });

                                // 記述されている単語をすべて処理するまで反復 ( インデックスは各コマンドで進める )
                                for (int arrayIndex = 0; arrayIndex < strParams.Length; )
                                {
                                    // 中止？ チェック
                                    if (backgroundWorker.CancellationPending)
                                    {
                                        // Cancellation is checked before every word; throwing
                                        // routes through the catch and finally blocks, so
                                        // temporary files are removed and Cancel is set.
                                        throw new UserException(-1, new OutputTextLineEventArgs(
                                                (0 < createSmfArg.SmfName.Length ? createSmfArg.SmfName + " " : "アレンジデータ")
                                                + "の作成を中断しました。"));
                                    }

                                    // アレンジデータのミドルCに割り当てる
                                    // 音名コードネーム構造体を変更するコマンドを実行する
                                    commandResult = SetMiddleC(strParams, ref arrayIndex, out strErrorMsg);
                                    // The handlers are tried in a fixed order, and the first one
                                    // that claims the word at arrayIndex wins. The for statement
                                    // has no increment, so progress along the line depends on each
                                    // handler moving arrayIndex.
                                    switch (commandResult)
                                    {
                                        case CommandResult.Success:
                                            // Restarts the word loop at the index the handler
                                            // left, so the next word is tried from the first
                                            // handler again.
                                            continue;
                                        case CommandResult.CommandError:
                                            // A command error is reported with the whole source
                                            // line and counted, and parsing goes on with the next
                                            // word, so one run can report many errors.
                                            AppendOutputTextLine(new OutputTextLineEventArgs(
                                                OutputTextLineType.Error, trackLine.LineIndex,
                                                strErrorMsg + "\"" + trackLine.Line + "\""));
                                            // Errors are counted across all tracks and
                                            // accompaniment variants; the total both ends output
                                            // early (more than 128) and decides whether any file
                                            // is written.
                                            nErrorCount++;
                                            continue;
                                        // Fatal and write errors cannot be recovered and stop the
                                        // whole run through the UserException catch below.
                                        case CommandResult.FatalError:
                                        case CommandResult.WriteError:
                                            throw new UserException(-1, new OutputTextLineEventArgs(
                                                OutputTextLineType.Error, trackLine.LineIndex,
                                                strErrorMsg + "\"" + trackLine.Line + "\""));
                                    }

                                    // 時間単位 ( = TimeBase ) を設定するコマンドを実行する
                                    commandResult = SetTimeBase(strParams, ref arrayIndex, out strErrorMsg);
                                    // Tried before any writing handler, so a time base word is
                                    // consumed here and never reaches the note handler.
                                    switch (commandResult)
                                    {
                                        case CommandResult.Success:
                                            continue;
                                        case CommandResult.CommandError:
                                            AppendOutputTextLine(new OutputTextLineEventArgs(
                                                OutputTextLineType.Error, trackLine.LineIndex,
                                                strErrorMsg + "\"" + trackLine.Line + "\""));
                                            nErrorCount++;
                                            continue;
                                        case CommandResult.FatalError:
                                        case CommandResult.WriteError:
                                            throw new UserException(-1, new OutputTextLineEventArgs(
                                                OutputTextLineType.Error, trackLine.LineIndex,
                                                strErrorMsg + "\"" + trackLine.Line + "\""));
                                    }

                                    // Standard MIDI Format のデータを一時ファイルに出力する

                                    // 速度記号が含まれるコマンドを実行するメソッドを実行する
                                    commandResult = WriteSetTempoEvent(smfWriter, strParams, ref arrayIndex, out strErrorMsg);
                                    // Tempo commands take the track writer, but a success does not
                                    // add to the track's data count.
                                    switch (commandResult)
                                    {
                                        case CommandResult.Success:
                                            continue;
                                        case CommandResult.CommandError:
                                            AppendOutputTextLine(new OutputTextLineEventArgs(
                                                OutputTextLineType.Error, trackLine.LineIndex,
                                                strErrorMsg + "\"" + trackLine.Line + "\""));
                                            nErrorCount++;
                                            continue;
                                        case CommandResult.FatalError:
                                        case CommandResult.WriteError:
                                            throw new UserException(-1, new OutputTextLineEventArgs(
                                                OutputTextLineType.Error, trackLine.LineIndex,
                                                strErrorMsg + "\"" + trackLine.Line + "\""));
                                    }

                                    // 音色を切り替えるコマンドを実行する
                                    commandResult = WriteSetToneEvent(smfWriter, strParams, ref arrayIndex, out strErrorMsg);
                                    // A tone change counts as track data, so a track that only
                                    // switches tone is still written.
                                    switch (commandResult)
                                    {
                                        case CommandResult.Success:
                                            nTotalTrackDataCount++;
                                            continue;
                                        case CommandResult.CommandError:
                                            AppendOutputTextLine(new OutputTextLineEventArgs(
                                                OutputTextLineType.Error, trackLine.LineIndex,
                                                strErrorMsg + "\"" + trackLine.Line + "\""));
                                            nErrorCount++;
                                            continue;
                                        case CommandResult.FatalError:
                                        case CommandResult.WriteError:
                                            throw new UserException(-1, new OutputTextLineEventArgs(
                                                OutputTextLineType.Error, trackLine.LineIndex,
                                                strErrorMsg + "\"" + trackLine.Line + "\""));
                                    }

                                    // ペダルコマンドを実行する
                                    commandResult = WritePedalEvent(smfWriter, strParams, ref arrayIndex, out strErrorMsg);
                                    // A successful pedal command counts as track data in the same
                                    // way as a tone change.
                                    switch (commandResult)
                                    {
                                        case CommandResult.Success:
                                            nTotalTrackDataCount++;
                                            continue;
                                        case CommandResult.CommandError:
                                            AppendOutputTextLine(new OutputTextLineEventArgs(
                                                OutputTextLineType.Error, trackLine.LineIndex,
                                                strErrorMsg + "\"" + trackLine.Line + "\""));
                                            nErrorCount++;
                                            continue;
                                        case CommandResult.FatalError:
                                        case CommandResult.WriteError:
                                            throw new UserException(-1, new OutputTextLineEventArgs(
                                                OutputTextLineType.Error, trackLine.LineIndex,
                                                strErrorMsg + "\"" + trackLine.Line + "\""));
                                    }

                                    // 音名コードネーム構造体の音名のオクターブ情報を
                                    // 新しいオクターブ情報で更新するコマンド [ = ] を実行する
                                    commandResult = SetKey(strParams, ref arrayIndex, out strErrorMsg);
                                    // Handles the "=" words produced by the padding above; success
                                    // does not count as data.
                                    switch (commandResult)
                                    {
                                        case CommandResult.Success:
                                            continue;
                                        case CommandResult.CommandError:
                                            AppendOutputTextLine(new OutputTextLineEventArgs(
                                                OutputTextLineType.Error, trackLine.LineIndex,
                                                strErrorMsg + "\"" + trackLine.Line + "\""));
                                            nErrorCount++;
                                            continue;
                                        case CommandResult.FatalError:
                                        case CommandResult.WriteError:
                                            throw new UserException(-1, new OutputTextLineEventArgs(
                                                OutputTextLineType.Error, trackLine.LineIndex,
                                                strErrorMsg + "\"" + trackLine.Line + "\""));
                                    }

                                    // チャンネルの指定を切り替えるコマンドを実行する
                                    commandResult = SetChannelNo(strParams, ref arrayIndex, out strErrorMsg);
                                    // A channel command does not count as data.
                                    switch (commandResult)
                                    {
                                        case CommandResult.Success:
                                            continue;
                                        case CommandResult.CommandError:
                                            AppendOutputTextLine(new OutputTextLineEventArgs(
                                                OutputTextLineType.Error, trackLine.LineIndex,
                                                strErrorMsg + "\"" + trackLine.Line + "\""));
                                            nErrorCount++;
                                            continue;
                                        case CommandResult.FatalError:
                                        case CommandResult.WriteError:
                                            throw new UserException(-1, new OutputTextLineEventArgs(
                                                OutputTextLineType.Error, trackLine.LineIndex,
                                                strErrorMsg + "\"" + trackLine.Line + "\""));
                                    }

                                    // MIDI ノートオンイベントの生成を行う
                                    commandResult
                                        = WriteNoteOnEvent(smfWriter, strParams, ref arrayIndex, createSmfArg.Transpose, out strErrorMsg);
                                    // Notes are tried last and are the only handler given the
                                    // transpose amount; each written note adds to the track's data
                                    // count.
                                    switch (commandResult)
                                    {
                                        case CommandResult.Success:
                                            nTotalTrackDataCount++;
                                            continue;
                                        case CommandResult.CommandError:
                                            AppendOutputTextLine(new OutputTextLineEventArgs(
                                                OutputTextLineType.Error, trackLine.LineIndex,
                                                strErrorMsg + "\"" + trackLine.Line + "\""));
                                            nErrorCount++;
                                            continue;
                                        case CommandResult.FatalError:
                                        case CommandResult.WriteError:
                                            throw new UserException(-1, new OutputTextLineEventArgs(
                                                OutputTextLineType.Error, trackLine.LineIndex,
                                                strErrorMsg + "\"" + trackLine.Line + "\""));
                                    }

                                    // 想定外のコマンド記述の処理
                                    if (Tracks.IsTrackCommand(strParams[arrayIndex], out strErrorMsg) < 0)
                                    {
                                        // IsTrackCommand returned a negative result, so only this
                                        // word is skipped, and the rest of the line is still
                                        // parsed.
                                        arrayIndex++;
                                        nErrorCount++;
                                        // The text IsTrackCommand set in strErrorMsg is reported
                                        // together with the whole line.
                                        AppendOutputTextLine(new OutputTextLineEventArgs(
                                            OutputTextLineType.Error, trackLine.LineIndex,
                                            strErrorMsg + "\"" + trackLine.Line + "\""));
                                    }
                                    else
                                    {
                                        // A zero or positive result from IsTrackCommand is still
                                        // an error here, because no handler above accepted the
                                        // word.
                                        nErrorCount++;
                                        AppendOutputTextLine(new OutputTextLineEventArgs(
                                            OutputTextLineType.Error, trackLine.LineIndex,
                                                "コマンドの記述が不正です。" + "\"" + trackLine.Line + "\""));
                                        // Leaves the word loop, so the remaining words of this
                                        // line are dropped and parsing resumes with the next line.
                                        break;
                                    }
                                }

                                // Checked once per line, so the limit can be passed within a line:
                                // the run stops at the end of the line that brings the total to
                                // 129 or more.
                                if (nErrorCount > 128)
                                {
                                    throw new UserException(
                                        -1, new OutputTextLineEventArgs("エラーが多数発生したため、処理を中断しました。"));
                                }
                            }

                            // トラックチャンクの終端情報を書き込む
                            if (WriteEndOfTrackChunkEvent(smfWriter, out strErrorMsg) < 0)
                            {
                                // A failure to end the chunk stops the run, since the temporary
                                // file would otherwise hold an unterminated chunk.
                                throw new UserException(-1, new OutputTextLineEventArgs(strErrorMsg));
                            }

                            if (nTotalTrackDataCount == 0)
                            {
                                // 記述されているデータがないトラックチャンクは出力せず、
                                // 空のトラックとして数える
                                smfWriter.SeekTrackBegin();
                                // Empty tracks are counted so that the track count in each header
                                // can be reduced by the same number.
                                nTotalEmptyTrackCount++;
                            }

                            // The total decides later whether any output exists and whether the
                            // temporary track bytes are copied into a variant file.
                            nTotalDataCount += nTotalTrackDataCount;
                        }
                    }
                }

                // 生成したデータがすべて更新された状態で SMF を読み出すために閉じる
                smfWriter.Close();
                // The temporary track file is read back whole later, so it has to be closed first;
                // setting the writer to null keeps the finally block from closing it again.
                smfWriter = null;

                // Created even when there is no chord track, because the output stage and the
                // finally block read this list.
                tempAccompFileList = new TempAccompFileList(4);

                // 伴奏データ生成
                if (tracks.ContainsChordTrack())
                {
                    // Accompaniment is generated only when the ordinary tracks parsed with no
                    // errors; otherwise the run stops here.
                    if (nErrorCount > 0)
                    {
                        throw new UserException(-1, new OutputTextLineEventArgs(Environment.NewLine + "処理を中止しました。"));
                    }

                    // These lines report the meter and style that every accompaniment variant will
                    // use.
                    AppendOutputTextLine(new OutputTextLineEventArgs("伴奏データを生成します。"));
                    AppendOutputTextLine(new OutputTextLineEventArgs("アレンジスの拍子は 「 " + createSmfArg.MusicalTimeString + " 」 です。"));
                    AppendOutputTextLine(new OutputTextLineEventArgs("アレンジスタイルは 「 " + createSmfArg.ArrangeStyle + " 」 です。"));
                    AppendOutputNewLine();

                    // Only lines of the chord track are taken from here on.
                    trackLines = tracks.GetChordTrackLines();

                    // 伴奏が記述された行が空白行でない場合、SMF データを出力する
                    if (trackLines.Length > 0)
                    {
                        // 伴奏データごとの乱数の種の基準値
                        int nRandomSeed = Environment.TickCount;
                        // 重複した伴奏データの再作成回数
                        int nExtraArrangeDataCount = 0;
                        // This value is replaced on every pass of the loop below before it is
                        // used.
                        double dPercentageOfDistanceAtRoundBaseNoteIndex = 0.7;

                        // 伴奏テンポラリーファイル数ループ
                        for (int nArrangeDataIndex = 0; nArrangeDataIndex < tempAccompFileList.TrackFileNamesLength; nArrangeDataIndex++)
                        {
                            // Each variant writes to its own temporary track file, chosen by its
                            // index in the list.
                            smfWriter = new SmfWriter(tempAccompFileList.TrackFileNames[nArrangeDataIndex]);

                            // トラックチャンクを書き込む
                            if (smfWriter.WriteTrackChunk("Accomp Track") < 0)
                            {
                                // Errors at the chunk level point at the first chord track line.
                                throw new UserException(-1,
                                    new OutputTextLineEventArgs(OutputTextLineType.Error, trackLines[0].LineIndex,
                                        "伴奏トラックチャンクの書き込み開始時にエラーが発生しました。" + "\""
                                            + trackLines[0].Line + "\""));
                            }

                            // 各配列を初期化
                            InitializeParams();
                            // Each variant starts on channel 0 at the default accompaniment
                            // velocity, whatever the ordinary tracks left behind.
                            m_nChannelNo = 0;
                            m_nVelocity = DefaultAccompVelocity;

                            // Accomp.cs の Accomp クラスのインスタンスを作成
                            Accomp accomp = new Accomp(
                                (0 < m_wTimeBase) ? m_wTimeBase : (ushort)createSmfArg.TimeBase, createSmfArg.Transpose, nRandomSeed + nArrangeDataIndex
                            );

                            // 伴奏データごとに強弱の上限比率を切り替える
                            dPercentageOfDistanceAtRoundBaseNoteIndex = (nArrangeDataIndex % 2 == 0) ? 0.7 : 0.6;

                            // コードトラック レコード 記述文字列配列要素数ループ
                            int nAccompDataCount = 0;
                            // The chord lines are parsed again for every variant, so errors in
                            // them are reported once per variant, with the variant number as a
                            // prefix.
                            foreach (TrackLine trackLine in trackLines)
                            {
                                // Split the same way as the ordinary track lines, with "=" padded
                                // and empty entries kept.
                                strParams = trackLine.Line.Replace("=", " = ").Split(new char[] { ' ', '　', '\t' });

                                // 記述されている単語をすべて処理するまで反復 ( インデックスは各コマンドで進める )
                                for (int arrayIndex = 0; arrayIndex < strParams.Length; )
                                {
                                    // 中止？ チェック
                                    if (backgroundWorker.CancellationPending)
                                    {
                                        // Cancellation is checked before every word of every
                                        // variant pass.
                                        throw new UserException(-1, new OutputTextLineEventArgs(
                                            (0 < createSmfArg.SmfName.Length ? createSmfArg.SmfName + " " : "アレンジデータ")
                                                + "の作成を中断しました。"));
                                    }

                                    // 速度記号が含まれるコマンドを実行するメソッドを実行する
                                    commandResult = WriteSetTempoEvent(nArrangeDataIndex,
                                        smfWriter, strParams, ref arrayIndex, out strErrorMsg);
                                    // This overload also gets the variant index; a tempo success
                                    // does not count as accompaniment data.
                                    switch (commandResult)
                                    {
                                        case CommandResult.Success:
                                            continue;
                                        case CommandResult.CommandError:
                                            AppendOutputTextLine(new OutputTextLineEventArgs(
                                                OutputTextLineType.Error, trackLine.LineIndex,
                                                "アレンジデータ(" + (nArrangeDataIndex + 1) + ") "
                                                    + strErrorMsg + "\"" + trackLine.Line + "\""));
                                            nErrorCount++;
                                            continue;
                                        case CommandResult.FatalError:
                                        case CommandResult.WriteError:
                                            throw new UserException(-1,
                                                new OutputTextLineEventArgs(
                                                    OutputTextLineType.Error, trackLine.LineIndex,
                                                    strErrorMsg + "\"" + trackLine.Line + "\""));
                                    }

                                    // 音色を切り替えるコマンドを実行する
                                    commandResult = WriteSetToneEvent(accomp, strParams, ref arrayIndex, out strErrorMsg);
                                    // Tone and pedal commands are given to the Accomp object
                                    // instead of the writer, and each success counts as
                                    // accompaniment data.
                                    switch (commandResult)
                                    {
                                        case CommandResult.Success:
                                            nAccompDataCount++;
                                            continue;
                                        case CommandResult.CommandError:
                                            AppendOutputTextLine(new OutputTextLineEventArgs(
                                                OutputTextLineType.Error, trackLine.LineIndex,
                                                "アレンジデータ(" + (nArrangeDataIndex + 1) + ") "
                                                    + strErrorMsg + "\"" + trackLine.Line + "\""));
                                            nErrorCount++;
                                            continue;
                                        case CommandResult.FatalError:
                                        case CommandResult.WriteError:
                                            throw new UserException(-1,
                                                new OutputTextLineEventArgs(
                                                    OutputTextLineType.Error, trackLine.LineIndex,
                                                    strErrorMsg + "\"" + trackLine.Line + "\""));
                                    }

                                    // ペダルコマンドを実行する
                                    commandResult = WritePedalEvent(accomp, strParams, ref arrayIndex, out strErrorMsg);
                                    switch (commandResult)
                                    {
                                        case CommandResult.Success:
                                            nAccompDataCount++;
                                            continue;
                                        case CommandResult.CommandError:
                                            AppendOutputTextLine(new OutputTextLineEventArgs(
                                                OutputTextLineType.Error, trackLine.LineIndex,
                                                "アレンジデータ(" + (nArrangeDataIndex + 1) + ") "
                                                    + strErrorMsg + "\"" + trackLine.Line + "\""));
                                            nErrorCount++;
                                            continue;
                                        case CommandResult.FatalError:
                                        case CommandResult.WriteError:
                                            throw new UserException(-1,
                                                new OutputTextLineEventArgs(
                                                    OutputTextLineType.Error, trackLine.LineIndex,
                                                    strErrorMsg + "\"" + trackLine.Line + "\""));
                                    }

                                    // チャンネルの指定を切り替えるコマンドを実行する
                                    commandResult = SetChannelNo(strParams, ref arrayIndex, out strErrorMsg);
                                    // Channel changes work as on ordinary tracks and do not count
                                    // as data.
                                    switch (commandResult)
                                    {
                                        case CommandResult.Success:
                                            continue;
                                        case CommandResult.CommandError:
                                            AppendOutputTextLine(new OutputTextLineEventArgs(
                                                OutputTextLineType.Error, trackLine.LineIndex,
                                                "アレンジデータ(" + (nArrangeDataIndex + 1) + ") "
                                                    + strErrorMsg + "\"" + trackLine.Line + "\""));
                                            nErrorCount++;
                                            continue;
                                        case CommandResult.FatalError:
                                        case CommandResult.WriteError:
                                            throw new UserException(-1,
                                                new OutputTextLineEventArgs(
                                                    OutputTextLineType.Error, trackLine.LineIndex,
                                                    strErrorMsg + "\"" + trackLine.Line + "\""));
                                    }

                                    // コード進行を伴奏データに追加する
                                    commandResult = WriteChordEvent(accomp, createSmfArg.AccompChordItemCreator,
                                        strParams, ref arrayIndex,
                                            createSmfArg.MusicalTime, dPercentageOfDistanceAtRoundBaseNoteIndex, out strErrorMsg);
                                    // Chords go to the Accomp object together with the chord item
                                    // creator, the meter and this variant's strength ratio, so
                                    // even-numbered variants use 0.7 and odd-numbered ones use
                                    // 0.6.
                                    switch (commandResult)
                                    {
                                        case CommandResult.Success:
                                            nAccompDataCount++;
                                            continue;
                                        case CommandResult.CommandError:
                                            AppendOutputTextLine(new OutputTextLineEventArgs(
                                                OutputTextLineType.Error, trackLine.LineIndex,
                                                "アレンジデータ(" + (nArrangeDataIndex + 1) + ") "
                                                    + strErrorMsg + "\"" + trackLine.Line + "\""));
                                            nErrorCount++;
                                            continue;
                                        case CommandResult.FatalError:
                                        case CommandResult.WriteError:
                                            throw new UserException(-1,
                                                new OutputTextLineEventArgs(
                                                    OutputTextLineType.Error, trackLine.LineIndex,
                                                    strErrorMsg + "\"" + trackLine.Line + "\""));
                                    }

                                    // 想定外のコマンド記述の処理
                                    if (Tracks.IsTrackCommand(strParams[arrayIndex], out strErrorMsg) < 0)
                                    {
                                        // The unknown word is skipped, as on ordinary tracks.
                                        arrayIndex++;
                                        nErrorCount++;
                                        AppendOutputTextLine(new OutputTextLineEventArgs(
                                            OutputTextLineType.Error, trackLine.LineIndex,
                                                "アレンジデータ(" + (nArrangeDataIndex + 1) + ") "
                                                + strErrorMsg + "\"" + trackLine.Line + "\""));
                                    }
                                    else
                                    {
                                        // The message lists the only commands a chord track
                                        // accepts, and the rest of the line is dropped.
                                        nErrorCount++;
                                        AppendOutputTextLine(new OutputTextLineEventArgs(
                                            OutputTextLineType.Error, trackLine.LineIndex,
                                                "アレンジデータ(" + (nArrangeDataIndex + 1) + ") "
                                                + "コマンドの記述が不正です。ChordTrack には、"
                                                + "コード進行の他、TONE コマンド、TEMPO コマンド、"
                                                + "チャンネルコマンド、ペダルコマンド、"
                                                + "のみ記述できます。" + "\"" + trackLine.Line + "\""));
                                        break;
                                    }
                                }

                                // The same error limit applies here, and the count includes errors
                                // from all earlier variants.
                                if (nErrorCount > 128)
                                {
                                    throw new UserException(-1,
                                        new OutputTextLineEventArgs("エラーが多数発生したため、処理を中断しました。"));
                                }
                            }

                            // 伴奏データ作成
                            if (accomp.CreateAccomp(smfWriter, out strErrorMsg) < 0)
                            {
                                // The accompaniment chunk's events are written only after every
                                // chord line has been parsed, from what the Accomp object has
                                // collected.
                                throw new UserException(-1, new OutputTextLineEventArgs(strErrorMsg));
                            }

                            // 伴奏トラックチャンクの終端情報を書き込む
                            if (WriteEndOfTrackChunkEvent(smfWriter, out strErrorMsg) < 0)
                            {
                                throw new UserException(-1, new OutputTextLineEventArgs(strErrorMsg));
                            }

                            // ベーストラックチャンクを書き込む
                            if (smfWriter.WriteTrackChunk("Base Track") < 0)
                            {
                                // Each variant file holds two chunks in sequence: the
                                // accompaniment chunk, then this bass chunk, both built from the
                                // same Accomp object.
                                throw new UserException(-1,
                                    new OutputTextLineEventArgs(OutputTextLineType.Error, trackLines[0].LineIndex,
                                        "ベーストラックチャンクの書き込み開始時にエラーが発生しました。" + "\""
                                            + trackLines[0].Line + "\""));
                            }

                            // ベーストラック作成
                            if (accomp.CreateBase(smfWriter, out strErrorMsg) < 0)
                            {
                                throw new UserException(-1, new OutputTextLineEventArgs(strErrorMsg));
                            }

                            // トラックチャンク 終端情報を書き込む
                            if (WriteEndOfTrackChunkEvent(smfWriter, out strErrorMsg) < 0)
                            {
                                throw new UserException(-1, new OutputTextLineEventArgs(strErrorMsg));
                            }

                            // The Accomp object is disposed before the file is compared, and a new
                            // one is built for every pass, including a repeated pass.
                            accomp.Dispose();
                            accomp = null;

                            // The variant file is closed before the comparison below, which reads
                            // it back.
                            smfWriter.Close();
                            smfWriter = null;

                            // A variant with no accompaniment data is removed from the list;
                            // removed entries are skipped when later files are compared and when
                            // output is written.
                            if (nAccompDataCount == 0)
                            {
                                tempAccompFileList.Delete(nArrangeDataIndex);
                            }
                            else
                            {
                                // 伴奏データが既に作成したものと重複している場合は、
                                // 5 回まで作り直し、それを超えたら削除する
                                if (CompareTempAccompFiles(tempAccompFileList, nArrangeDataIndex))
                                {
                                    // A variant identical to an earlier one is built again:
                                    // decrementing the index makes the for loop return to the same
                                    // index. The retry counter is shared by all variants, so at
                                    // most five retries happen before a duplicate is dropped.
                                    if (++nExtraArrangeDataCount <= 5)
                                    {
                                        nArrangeDataIndex -= 1;
                                    }
                                    else
                                    {
                                        // On the sixth duplicate the counter goes to 6, the
                                        // variant is deleted and the counter starts again from 0
                                        // for later variants.
                                        nExtraArrangeDataCount = 0;
                                        tempAccompFileList.Delete(nArrangeDataIndex);
                                    }
                                }
                                else
                                {
                                    // Only unique variants add to the total, which decides later
                                    // whether accompaniment bytes are copied into output files.
                                    nTotalAccompDataCount += nAccompDataCount;
                                }
                            }
                        }
                    }
                }

                // The run fails when nothing at all was produced: no conductor commands, no track
                // data and no accompaniment data.
                if (m_ConductorCommandList.Count == 0 && nTotalDataCount == 0 && nTotalAccompDataCount == 0)
                {
                    throw new UserException(-1, new OutputTextLineEventArgs("出力されたトラックデータはありません。"));
                }

                // Output files are written only when no error was counted; otherwise the finally
                // block removes any named output.
                if (nErrorCount == 0)
                {
                    // A named SMF gets only the conductor track and the temporary track file; the
                    // accompaniment variant files are not copied in this branch.
                    if (createSmfArg.SmfName.Length > 0)
                    {
                        smfWriter2 = new SmfWriter(createSmfArg.SmfName);

                        // The time base set in the text wins over the argument value whenever it
                        // is nonzero, here and in each header below.
                        AppendOutputTextLine(new OutputTextLineEventArgs("タイムベースは "
                            + ((0 < m_wTimeBase) ? m_wTimeBase : (ushort)createSmfArg.TimeBase)
                            + " です。"));
                        AppendOutputNewLine();

                        // ヘッダチャンクを書き込む
                        if (smfWriter2.WriteHeaderChunk(1,
                            (ushort)(tracks.Count + 1 - nTotalEmptyTrackCount),
                            ((0 < m_wTimeBase) ? m_wTimeBase : (ushort)createSmfArg.TimeBase)) < 0)
                        {
                            // The header declares format 1 and tracks.Count + 1 -
                            // nTotalEmptyTrackCount tracks, so with 3 tracks and 1 empty one it
                            // declares 3.
                            throw new UserException(-1,
                                new OutputTextLineEventArgs("ヘッダチャンクを書き込み中にエラーが発生しました。"));
                        }

                        // The conductor track chunk goes first, ahead of the copied track chunks.
                        if (smfWriter2.WriteTrackChunk() < 0)
                        {
                            throw new UserException(-1,
                                new OutputTextLineEventArgs(
                                    "コンダクタートラックのトラックチャンクを書き込み中にエラーが発生しました。"));
                        }

                        // Sorted so that the delta times computed from consecutive ticks are never
                        // taken against a later command.
                        m_ConductorCommandList.Sort();

                        for (int index = 0; index < m_ConductorCommandList.Count; index++)
                        {
                            // Each command gets the tick of the one before it, with 0 for the
                            // first, so ticks 0, 480 and 960 are passed 0, 0 and 480.
                            if (m_ConductorCommandList[index].Write(smfWriter2,
                                                            ((index > 0) ? m_ConductorCommandList[index - 1].Tick : 0))
                                                                < 0)
                            {
                                throw new UserException(-1,
                                    new OutputTextLineEventArgs("コンダクタートラックを書き込み中にエラーが発生しました。"));
                            }
                        }

                        // Ends the conductor chunk before the raw track bytes are appended behind
                        // it.
                        if (smfWriter2.WriteEndOfTrackChunkEvent() < 0)
                        {
                            throw new UserException(-1,
                                new OutputTextLineEventArgs("トラックの終端情報を書き込み中にエラーが発生しました。"));
                        }

                        // コンダクタートラックに引き続き、各トラックのトラックチャンクを書き込む
                        smfWriter2.BinaryWriter.Write(File.ReadAllBytes(strTempTrackFileName));
                    }
                    else if (!tempAccompFileList.IsEmpty)
                    {
                        // With no SMF name, one output file is written for each accompaniment
                        // variant that is still in the list.
                        AppendOutputTextLine(new OutputTextLineEventArgs("タイムベースは "
                            + ((0 < m_wTimeBase) ? m_wTimeBase : (ushort)createSmfArg.TimeBase)
                            + " です。"));
                        AppendOutputNewLine();

                        for (int nFileIndex = 0; nFileIndex < tempAccompFileList.FileNamesLength; nFileIndex++)
                        {
                            // Entries deleted as empty or duplicate have empty names and are
                            // skipped.
                            if (tempAccompFileList.FileNames[nFileIndex].Length > 0)
                            {
                                // Each variant file starts with the "tsmf" marker and two zero
                                // bytes, and the SMF header follows them.
                                smfWriter2 = new SmfWriter(tempAccompFileList.FileNames[nFileIndex]);

                                // "tsmf" を出力する
                                smfWriter2.BinaryWriter.Write(new char[] { 't', 's', 'm', 'f' });

                                // 2 バイトの余白を出力する
                                smfWriter2.BinaryWriter.Write(new byte[] { 0, 0 });

                                // ヘッダチャンクを書き込む
                                if (smfWriter2.WriteHeaderChunk(1,
                                    (ushort)(tracks.Count + 2 - nTotalEmptyTrackCount),
                                    ((0 < m_wTimeBase) ? m_wTimeBase : (ushort)createSmfArg.TimeBase)) < 0)
                                {
                                    // The header declares tracks.Count + 2 - nTotalEmptyTrackCount
                                    // tracks, one more than in the named SMF branch.
                                    throw new UserException(-1,
                                        new OutputTextLineEventArgs("ヘッダチャンクを書き込み中にエラーが発生しました。"));
                                }

                                if (smfWriter2.WriteTrackChunk() < 0)
                                {
                                    throw new UserException(-1,
                                        new OutputTextLineEventArgs(
                                            "コンダクタートラックのトラックチャンクを書き込み中にエラーが発生しました。"));
                                }

                                // The list is sorted again for each file, and then written with
                                // the same tick pairing as above.
                                m_ConductorCommandList.Sort();

                                for (int index = 0; index < m_ConductorCommandList.Count; index++)
                                {
                                    if (m_ConductorCommandList[index].Write(smfWriter2,
                                                                    ((index > 0) ? m_ConductorCommandList[index - 1].Tick : 0))
                                                                        < 0)
                                    {
                                        throw new UserException(-1,
                                            new OutputTextLineEventArgs("コンダクタートラックを書き込み中にエラーが発生しました。"));
                                    }
                                }

                                if (smfWriter2.WriteEndOfTrackChunkEvent() < 0)
                                {
                                    throw new UserException(-1,
                                        new OutputTextLineEventArgs("トラックの終端情報を書き込み中にエラーが発生しました。"));
                                }

                                // コンダクタートラックに引き続き、各トラックのトラックチャンクを書き込む
                                if (nTotalDataCount > 0)
                                {
                                    // The ordinary tracks are copied only when at least one
                                    // produced data.
                                    smfWriter2.BinaryWriter.Write(File.ReadAllBytes(strTempTrackFileName));
                                }

                                // 伴奏トラックのトラックチャンクを書き込む
                                if (nTotalAccompDataCount > 0)
                                {
                                    // The accompaniment and bass chunks of the matching variant
                                    // are copied from its temporary track file, picked by the same
                                    // index.
                                    smfWriter2.BinaryWriter.Write(File.ReadAllBytes(tempAccompFileList.TrackFileNames[nFileIndex]));
                                }

                                // Each file is closed within its loop pass, so the finally block
                                // only deals with a writer left open by an exception.
                                smfWriter2.Close();
                                smfWriter2 = null;
                            }
                        }
                    }
                    else
                    {
                        // Reached when there is no output name and no accompaniment variant is
                        // left.
                        throw new UserException(-1,
                            new OutputTextLineEventArgs("記述されているコードトラックから、伴奏データを生成することができません。"));
                    }
                }
            }
            catch (UserException ex)
            {
                // The exception's payload is a prepared output line, which may carry an error type
                // and line index and is shown as it is.
                nErrorCount++;
                AppendOutputTextLine(((OutputTextLineEventArgs)ex.Object));
            }
            catch (Exception ex)
            {
                // Any other exception is counted and reported with its message, so the worker
                // never fails out of this method.
                nErrorCount++;
                AppendOutputTextLine(new OutputTextLineEventArgs(
                    (0 < createSmfArg.SmfName.Length ? createSmfArg.SmfName + " " : "アレンジデータ")
                        + "を作成中にエラーが発生しました。" + ex.Message));
            }
            finally
            {
                // 経過時間測定終了
                stopwatch.Stop();

                // The success line appears only when no error was counted, including cancellation,
                // which is counted as an error.
                if (nErrorCount == 0)
                {
                    AppendOutputTextLine(new OutputTextLineEventArgs(
                        (0 < createSmfArg.SmfName.Length ? createSmfArg.SmfName + " " : "アレンジデータ")
                            + "の作成を正常に終了しました。"));
                }

                AppendOutputNewLine();
                // The success figure is 1 only when the error count is 0, and 0 otherwise.
                AppendOutputTextLine(new OutputTextLineEventArgs(
                    "-------- " + "正常終了： " + ((0 == nErrorCount) ? 1 : 0) + "、"
                        + "エラー： " + nErrorCount + "、" + "警告： " + nWarningCount + " --------"));
                AppendOutputTextLine(new OutputTextLineEventArgs("所要時間： " + stopwatch.Elapsed));

                // Covers an exception thrown while a track or variant writer was open.
                if (smfWriter != null)
                {
                    smfWriter.Close();
                    smfWriter = null;
                }

                // Covers an exception thrown while an output file was being written.
                if (smfWriter2 != null)
                {
                    smfWriter2.Close();
                    smfWriter2 = null;
                }

                if (strTempTrackFileName.Length > 0)
                {
                    // The temporary track file is removed whether the run succeeded or failed,
                    // since its bytes have already been copied into the output.
                    File.Delete(strTempTrackFileName);
                }

                // Setting Cancel tells the completion handler not to read Result for a cancelled
                // run.
                doWorkEventArgs.Cancel = backgroundWorker.CancellationPending;

                // On failure, a partly written named SMF is deleted, and the accompaniment list is
                // disposed along with its files.
                if (nErrorCount > 0)
                {
                    if (createSmfArg.SmfName.Length > 0)
                    {
                        // Runs only when an output name was given.
                        File.Delete(createSmfArg.SmfName);
                    }

                    if (tempAccompFileList != null)
                    {
                        // Null when the run failed before the list was created.
                        tempAccompFileList.Dispose();
                    }

                    // A failed run still sets an empty result object, so the completion handler
                    // gets a result it can read.
                    doWorkEventArgs.Result = new CreateSmfWorkResult();
                }
                else
                {
                    // A zero error count means the try block ran to its end, past the creation of
                    // the list, so it is not null here. Only the variant track files are removed;
                    // the output file names stay for the result.
                    tempAccompFileList.DeleteTrackFileNames();

                    // A named run returns the title and SMF name; otherwise it returns the title,
                    // the variant file names (which may include empty entries) and the arrangement
                    // style.
                    doWorkEventArgs.Result = (createSmfArg.SmfName.Length > 0)
                                                ? new CreateSmfWorkResult(createSmfArg.Title, createSmfArg.SmfName)
                                                    : new CreateSmfWorkResult(createSmfArg.Title, tempAccompFileList.FileNames,
                                                        createSmfArg.ArrangeStyle);
                }


            }
        }

        /// <summary>
        /// 対象の伴奏テンポラリーファイルが、それより前のいずれかの
        /// 伴奏テンポラリーファイルと同じ内容であるか調べる
        /// </summary>
        /// <param name="tempAccompFileList">伴奏データの一時ファイルリスト</param>
        /// <param name="nTargetAccompTrackFileIndex">対象の伴奏テンポラリーファイルのインデックス</param>
        /// <returns>同じ内容のファイルがあれば true</returns>
        private bool CompareTempAccompFiles(TempAccompFileList tempAccompFileList, int nTargetAccompTrackFileIndex)
        {
            // The default is false, which is returned when no earlier file matches or when the
            // target index is 0.
            bool ret = false;

            // A UserException is used as an early exit from the loop on the first match.
            try
            {
                // Only files before the target are compared, so each variant is checked against
                // the ones already kept.
                for (int i = 0; i < nTargetAccompTrackFileIndex; i++)
                {
                    // Entries deleted earlier have empty names and are not compared.
                    if (tempAccompFileList.TrackFileNames[i].Length > 0)
                    {
                        // A true result from Files.Compare for the target file and an earlier file
                        // counts as a duplicate.
                        if (Files.Compare(
                            tempAccompFileList.TrackFileNames[nTargetAccompTrackFileIndex],
                                tempAccompFileList.TrackFileNames[i]))
                        {
                            // The exception carries no payload and never leaves this method,
                            // because the catch below turns it into true.
                            throw new UserException(-1);
                        }
                    }
                }
            }
            catch (UserException)
            {
                // Only the early exit on a match reaches here, so true means a duplicate was
                // found.
                ret = true;
            }

            return ret;
        }

        #endregion

        #region 公開メソッド

        /// <summary>
        /// リッチテキストボックスで選択されている文字列を解析して、
        /// 再生用データを作成する
        /// </summary>
        /// <param name="richTextBox">解析対象のリッチテキストボックス</param>
        /// <returns>コマンドを処理した場合は 1、エラーの場合は -1、処理対象がない場合は 0</returns>
        public int AnalyzePlayText(RichTextBox richTextBox, IntPtr hWnd, int nCurrentTrackNo, int nTranspose,
                                int nRange, ref PlayText currentPlayText, out PlayText previousPlayText,
                                    out string strErrorMsg)
        {
            // previous 初期化
            previousPlayText = new EmptyPlayText();

            // Each handler returns its result here; a result outside the cases below falls through
            // to the next handler.
            CommandResult commandResult;
            // Holds the result of IsTrackCommand: positive, negative or zero.
            int check;                                          // 判定値

            // Middle C and time base commands are tried only outside the chord track.
            if (nCurrentTrackNo != Tracks.ChordTrackNo)
            {
                // The first handler that returns Success claims the selection and returns 1;
                // FatalError or CommandError returns -1 with strErrorMsg set.
                commandResult = SetMiddleC(richTextBox, hWnd, ref currentPlayText, ref previousPlayText, out strErrorMsg);
                switch (commandResult)
                {
                    case CommandResult.Success:
                        return 1;
                    case CommandResult.FatalError:
                    case CommandResult.CommandError:
                        return -1;
                }

                // Tried after the middle C command, in the same order as in CreateSmfWork.
                commandResult = SetTimeBase(richTextBox, hWnd, ref currentPlayText, ref previousPlayText, out strErrorMsg);
                switch (commandResult)
                {
                    case CommandResult.Success:
                        return 1;
                    case CommandResult.FatalError:
                    case CommandResult.CommandError:
                        return -1;
                }
            }

            // Tempo, tone, pedal and channel commands are tried on every track, the chord track
            // included.
            commandResult = SetTempo(richTextBox, hWnd, ref currentPlayText, ref previousPlayText, out strErrorMsg);
            switch (commandResult)
            {
                case CommandResult.Success:
                    return 1;
                case CommandResult.FatalError:
                case CommandResult.CommandError:
                    return -1;
            }

            commandResult = SetToneNo(richTextBox, hWnd, ref currentPlayText, ref previousPlayText, out strErrorMsg);
            switch (commandResult)
            {
                case CommandResult.Success:
                    return 1;
                case CommandResult.FatalError:
                case CommandResult.CommandError:
                    return -1;
            }

            commandResult = SetPedal(richTextBox, hWnd, ref currentPlayText, ref previousPlayText, out strErrorMsg);
            switch (commandResult)
            {
                case CommandResult.Success:
                    return 1;
                case CommandResult.FatalError:
                case CommandResult.CommandError:
                    return -1;
            }

            commandResult = SetChannelNo(richTextBox, hWnd, ref currentPlayText, ref previousPlayText, out strErrorMsg);
            switch (commandResult)
            {
                case CommandResult.Success:
                    return 1;
                case CommandResult.FatalError:
                case CommandResult.CommandError:
                    return -1;
            }

            // ChordTrack の場合、記述の解析は、private void SetChord () で実行
            if (nCurrentTrackNo == Tracks.ChordTrackNo)
            {
                // On the chord track the selection is read as a chord, with the transpose and
                // range values.
                commandResult = SetChord(richTextBox, hWnd, nTranspose, nRange, ref currentPlayText, ref previousPlayText, out strErrorMsg);
                switch (commandResult)
                {
                    case CommandResult.Success:
                        return 1;
                    case CommandResult.FatalError:
                    case CommandResult.CommandError:
                        return -1;
                }
            }
            else
            {
                // On other tracks the key and note handler is tried last, with only the transpose
                // value.
                commandResult = SetKeyAndNote(richTextBox, hWnd, nTranspose, ref currentPlayText, ref previousPlayText, out strErrorMsg);
                switch (commandResult)
                {
                    case CommandResult.Success:
                        return 1;
                    case CommandResult.FatalError:
                    case CommandResult.CommandError:
                        return -1;
                }
            }

            // When no handler claimed the selection, IsTrackCommand decides: positive returns 1,
            // negative returns -1 with its message, and zero goes on.
            check = Tracks.IsTrackCommand(richTextBox.SelectedText, out strErrorMsg);
            if (check > 0)
            {
                return 1;
            }
            else if (check < 0)
            {
                return -1;
            }

            // If the current play text is still empty, the selection held nothing to play, so 0 is
            // returned.
            if (currentPlayText is EmptyPlayText)
            {
                return 0;
            }

            // Anything else is an unknown command; on the chord track the message also lists the
            // commands that track accepts.
            strErrorMsg = "コマンドの記述が不正です。"
                + ((nCurrentTrackNo == Tracks.ChordTrackNo)
                            ? "ChordTrack には、コード進行の他、TONE コマンド、TEMPO コマンド、"
                                + "チャンネルコマンド、ペダルコマンド、のみ記述できます。"
                                    : string.Empty);

            return -1;
        }
        /// <summary>
        /// Runs when the worker finishes and passes either the run's result or null to the
        /// listeners.
        /// </summary>
        private void CreateSmfWork_Completed(object sender, RunWorkerCompletedEventArgs e)
        {
            // RunWorkerCompletedEventArgs.Result throws when the run was cancelled, so Result is
            // read only when Cancelled is false; "as" gives null for a result of another type.
            CreateSmfWorkResult createSmfResult = e.Cancelled ? null : e.Result as CreateSmfWorkResult;

            // A null argument means no result is available, as for a cancelled run.
            NotifyCreateSmfWorkCompleted(createSmfResult);
        }
        #endregion
    }
}

using System;
using System.Collections.Generic;
using System.Linq;

using MidiPlayExClassLibrary;

namespace ChordRichTextBoxClassLibrary
{
    /// <summary>
    /// NoteOn再生テキスト
    /// </summary>
    public class PlayNoteOnText : PlayText, IComparable
    {
        /// <summary>
        /// ノート No.
        /// </summary>
        private byte m_bNoteNo;

        /// <summary>
        /// チャンネル No.
        /// </summary>
        private int m_nChannelNo;

        /// <summary>
        /// 休符フラグ
        /// </summary>
        private bool m_fRest;

        /// <summary>
        /// デルタタイム指定フラグ
        /// 
        /// デルタタイムを取得、指定済みならば、true
        /// </summary>
        private bool m_fDeltaTimeAlready;

        /// <summary>
        /// ステップタイム指定済みフラグ
        /// 
        /// ステップタイムを取得済みならば、true
        /// </summary>
        private bool m_fStepTimeAlready;

        /// <summary>
        /// ゲートタイム
        /// </summary>
        private int m_nGateTime;

        /// <summary>
        /// ゲートタイム指定済みフラグ
        /// 
        /// ゲートタイム取得済みならば、true
        /// </summary>
        private bool m_fGateTimeAlready;

        /// <summary>
        /// ベロシティ
        /// </summary>
        private int m_nVelocity;

        /// <summary>
        /// ベロシティ指定済みフラグ
        /// 
        /// ベロシティを取得済みならば、true
        /// </summary>
        private bool m_fVelocityAlready;

        /// <summary>
        /// コンストラクター
        /// </summary>
        /// <param name="hWnd">この PlayingText インスタンスを所有するリッチテキストボックスのウィンドウハンドル</param>
        /// <param name="nSelectionStart">この PlayingText の最初の文字の位置</param>
        /// <param name="nSelectionLength">この PlayingText の文字列長</param>
        /// <param name="bNoteNo">ノート No.</param>
        /// <param name="nChannelNo">チャンネル No.</param>
        /// <param name="nVelocity">ベロシティ</param>
        /// <param name="fRest">休符フラグ</param>
        public PlayNoteOnText(IntPtr hWnd, int nSelectionStart, int nSelectionLength, byte bNoteNo, int nChannelNo, int nVelocity, bool fRest) : base(hWnd, nSelectionStart, nSelectionLength, -1)
        {
            // ノート No.、チャンネル No.、休符フラグ
            m_bNoteNo = bNoteNo;
            m_nChannelNo = nChannelNo;
            m_fRest = fRest;

            // デルタタイム指定フラグ
            m_fDeltaTimeAlready = false;

            // ステップタイムを未取得
            m_fStepTimeAlready = false;

            // ゲートタイム、および、ゲートタイム指定済みフラグを初期化
            m_nGateTime = -1;
            // A gate time of -1 marks the note as both incomplete and empty. Empty is also how
            // PlayingNoteTextList recognises a free slot. The base step time starts at -1 too, so
            // Completed stays false until both values are set.
            m_fGateTimeAlready = false;

            // ベロシティ、ベロシティ指定済みフラグを設定
            m_nVelocity = nVelocity;
            // The velocity passed in is only a default. The flag stays false, so a single Vel
            // token in AddText may still replace it once.
            m_fVelocityAlready = false;
        }

        /// <summary>
        /// 既定のコンストラクター
        /// </summary>
        public PlayNoteOnText() : this(IntPtr.Zero, -1, -1, 0, -1, TextMidi.DefaultVelocity, false)
        {
        }

        /// <summary>
        /// コピー コンストラクター
        /// </summary>
        /// <param name="playNoteOnText">コピー元の PlayNoteOnText オブジェクト</param>
        public PlayNoteOnText(PlayNoteOnText playNoteOnText) : this(playNoteOnText.hWnd, playNoteOnText.SelectionStart, playNoteOnText.SelectionLength, playNoteOnText.NoteNo, playNoteOnText.ChannelNo, playNoteOnText.Velocity, playNoteOnText.Rest) {
            // ステップタイム、ゲートタイム、ベロシティ指定済みフラグを設定
            m_nStepTime = playNoteOnText.StepTime;
            // Besides the constructor arguments, only the step time, gate time and velocity flag
            // are carried over. The gate, step and delta flags are not, so a copy accepts GT, ST
            // or a delta time again.
            m_nGateTime = playNoteOnText.GateTime;
            m_fVelocityAlready = playNoteOnText.VelocityAlready;
        }

        /// <summary>
        /// ノート No.
        /// </summary>
        public byte NoteNo
        {
            get
            {
                // ノート No. を返す
                return m_bNoteNo;
            }
        }

        /// <summary>
        /// チャンネル No.
        /// </summary>
        public int ChannelNo
        {
            get
            {
                // チャンネル No. を返す
                return m_nChannelNo;
            }
        }

        /// <summary>
        /// 休符フラグ
        /// </summary>
        public bool Rest
        {
            get
            {
                // 休符フラグを返す
                return m_fRest;
            }
        }

        /// <summary>
        /// デルタタイムを取得、指定済みならば、true
        /// </summary>
        public bool DeltaTimeAlready
        {
            get
            {
                // デルタタイム指定フラグを返す
                return m_fDeltaTimeAlready;
            }
        }

        /// <summary>
        /// ステップタイムを取得済みならば、true
        /// </summary>
        public bool StepTimeAlready
        {
            get
            {
                // ステップタイム指定済みフラグを返す
                return m_fStepTimeAlready;
            }
        }

        /// <summary>
        /// ゲートタイム
        /// </summary>
        public int GateTime
        {
            get
            {
                // ゲートタイムを返す
                return m_nGateTime;
            }

            // Setting the gate time here does not set the gate-time flag. This is how gate times
            // that did not come from AddText are assigned.
            set
            {
                m_nGateTime = value;
            }
        }

        /// <summary>
        /// ゲートタイム取得済みならば、true
        /// </summary>
        public bool GateTimeAlready
        {
            get
            {
                // ゲートタイム指定済みフラグを返す
                return m_fGateTimeAlready;
            }
        }

        /// <summary>
        /// NoteOn再生テキストのゲートタイムを減らす
        /// </summary>
        /// <param name="nGateTimeReduce">各 NoteOn再生テキストから減らすゲートタイム</param>
        /// <returns>ゲートタイムを減らした後の、このNoteOn再生テキストのゲートタイム</returns>
        public int ReduceGateTime(int nGateTimeReduce)
        {
            // A gate time of 0 or less means the note has already run out, so it is returned
            // unchanged and never pushed further below zero. A positive gate time can still go
            // negative here, for example 120 reduced by 480 gives -360. PlayingNoteTextList uses
            // that overshoot to space the NoteOffs.
            if(m_nGateTime <= 0)
            {
                // 既に完了してる場合は、何もしない
                return m_nGateTime;
            }

            // ゲートタイムを減らす
            return (m_nGateTime -= nGateTimeReduce);
        }

        /// <summary>
        /// ベロシティ
        /// </summary>
        public int Velocity
        {
            get
            {
                // ベロシティを返す
                return m_nVelocity;
            }
        }

        /// <summary>
        /// ベロシティを取得済みならば、true
        /// </summary>
        public bool VelocityAlready
        {
            get
            {
                // ベロシティ指定済みフラグを返す
                return m_fVelocityAlready;
            }
        }

        /// <summary>
        /// ノートに続く指定 ( ゲートタイム、ステップタイム、ベロシティ、デルタタイム ) の文字列を解析して設定する ( エラー時は、出力引数 strErrorMsg にエラー メッセージを返す )
        /// </summary>
        /// <param name="strText">追加するテキスト</param>
        /// <param name="strErrorMsg">エラー メッセージを返却する文字列変数</param>
        /// <returns>終了コード</returns>
        public override CommandResult AddText(string strText, out string strErrorMsg)
        {
            // この関数が最終的に返す値
            CommandResult commandResult = CommandResult.Unknown;

            // エラー メッセージを初期化
            strErrorMsg = String.Empty;

            // One call handles one token. Prefixes are matched case-insensitively in the order GT,
            // ST, Vel, and anything else is read as a bare delta time. Any exception other than
            // UserException, such as the one from a null strText, becomes CommandError with a
            // generic message instead of escaping.
            try
            {
                // "GT" ( ゲートタイム ) で始まっている場合
                if(strText.StartsWith("GT", StringComparison.CurrentCultureIgnoreCase))
                {
                    // 休符の場合
                    if(m_fRest)
                    {
                        // Error codes restart at -1 in each branch, so the same code stands for
                        // different problems and only the message tells them apart. The Vel branch
                        // below has no rest check, so a rest accepts a velocity.
                        throw new UserExceptionClassLibrary.UserException(-1, "休符に対してゲートタイムを指定することはできません。休符に対しては、デルタタイムのみ指定可能です。( 例 ：休 480 ) ");
                    }

                    // ゲートタイム
                    int nGateTime = 0;

                    // 数値に変換できない場合
                    if(!Int32.TryParse(strText.Substring("GT".Length), out nGateTime))
                    {
                        // Int32.TryParse with its default styles also accepts surrounding white
                        // space and a leading sign. So "GT 480" is read as 480, and "GT-5" parses
                        // and then fails the range check.
                        throw new UserExceptionClassLibrary.UserException(-2, "ゲートタイムの指定が不正です。[ 1 ～ 268435455 ] の範囲の値を指定してください。");
                    }

                    // 0 以下の値の場合
                    if(nGateTime <= 0)
                    {
                        // A gate time must be at least 1, because a gate of 0 would leave the note
                        // both empty and incomplete.
                        throw new UserExceptionClassLibrary.UserException(-3, "ゲートタイムの指定が不正です。[ 1 ～ 268435455 ] の範囲の値を指定してください。");
                    }

                    // 268435455 より大きい値の場合
                    if(268435455 < nGateTime)
                    {
                        throw new UserExceptionClassLibrary.UserException(-4, "ゲートタイムの指定が不正です。[ 1 ～ 268435455 ] の範囲の値を指定してください。");
                    }

                    // 二重に、ゲートタイムが指定されている場合
                    if(m_fGateTimeAlready)
                    {
                        // The range is checked before the duplicate test, so a repeated GT with a
                        // bad value reports the range error.
                        throw new UserExceptionClassLibrary.UserException(-5, "ゲートタイムが重複して指定されています。");
                    }

                    // デルタタイムが指定済みの場合
                    if(m_fDeltaTimeAlready)
                    {
                        // GT and a delta time exclude each other in both directions. The delta
                        // branch checks the reverse order.
                        throw new UserExceptionClassLibrary.UserException(-6, "デルタタイムとゲートタイムが重複して指定されています。デルタタイムとゲートタイムを同時に指定することはできません。");
                    }

                    // ゲートタイムを取得
                    m_nGateTime = nGateTime;

                    // ゲートタイム取得済みフラグを立てる
                    m_fGateTimeAlready = true;

                    // 成功
                    commandResult = CommandResult.Success;
                }

                // "ST" ( ステップタイム ) で始まっている場合
                else if(strText.StartsWith("ST", StringComparison.CurrentCultureIgnoreCase))
                {
                    // 休符の場合
                    if(m_fRest)
                    {
                        throw new UserExceptionClassLibrary.UserException(-1, "休符に対してステップタイムを指定することはできません。休符に対しては、デルタタイムのみ指定可能です。( 例 ：休 480 ) ");
                    }

                    // ステップタイム
                    int nStepTime = 0;

                    // 数値に変換できない場合
                    if(!Int32.TryParse(strText.Substring("ST".Length), out nStepTime))
                    {
                        throw new UserExceptionClassLibrary.UserException(-2, "ステップタイムの指定が不正です。[ 0 ～ 268435455 ] の範囲の値を指定してください。");
                    }

                    // 0 未満の値の場合
                    if(nStepTime < 0)
                    {
                        // Unlike GT, ST accepts 0, and Completed counts a step time of 0 as set.
                        throw new UserExceptionClassLibrary.UserException(-3, "ステップタイムの指定が不正です。[ 0 ～ 268435455 ] の範囲の値を指定してください。");
                    }

                    // 268435455 より大きい値の場合
                    if(268435455 < nStepTime)
                    {
                        throw new UserExceptionClassLibrary.UserException(-4, "ステップタイムの指定が不正です。[ 0 ～ 268435455 ] の範囲の値を指定してください。");
                    }

                    // 二重に、ステップタイムが指定されている場合
                    if(m_fStepTimeAlready)
                    {
                        throw new UserExceptionClassLibrary.UserException(-5, "ステップタイムが重複して指定されています。");
                    }

                    // デルタタイムが指定済みの場合
                    if(m_fDeltaTimeAlready)
                    {
                        throw new UserExceptionClassLibrary.UserException(-6, "デルタタイムとステップタイムが重複して指定されています。デルタタイムとステップタイムを同時に指定することはできません。");
                    }

                    // ステップタイムを取得
                    m_nStepTime = nStepTime;

                    // ステップタイム取得済みフラグを立てる
                    m_fStepTimeAlready = true;

                    // 成功
                    commandResult = CommandResult.Success;
                }

                // "Vel" ( ベロシティ ) で始まっている場合
                else if(strText.StartsWith("Vel", StringComparison.CurrentCultureIgnoreCase))
                {
                    // ベロシティ
                    int nVelocity = 0;

                    // 数値に変換できない場合
                    if(!Int32.TryParse(strText.Substring("Vel".Length), out nVelocity))
                    {
                        // Velocity is limited to 0 to 127, so the byte cast in Play passes it
                        // through unchanged.
                        throw new UserExceptionClassLibrary.UserException(-1, "ベロシティの指定が不正です。[ 0 ～ 127 ] の範囲の値を指定してください。");
                    }

                    // 0 未満の値の場合
                    if(nVelocity < 0)
                    {
                        throw new UserExceptionClassLibrary.UserException(-2, "ベロシティの指定が不正です。[ 0 ～ 127 ] の範囲の値を指定してください。");
                    }

                    // 127 より大きい値の場合
                    if(127 < nVelocity)
                    {
                        throw new UserExceptionClassLibrary.UserException(-3, "ベロシティの指定が不正です。[ 0 ～ 127 ] の範囲の値を指定してください。");
                    }

                    // 二重に、ベロシティが指定されている場合
                    if(m_fVelocityAlready)
                    {
                        throw new UserExceptionClassLibrary.UserException(-4, "ベロシティが重複して指定されています。");
                    }

                    // ベロシティを取得
                    m_nVelocity = nVelocity;

                    // ベロシティ取得済みフラグを立てる
                    m_fVelocityAlready = true;

                    // 成功
                    commandResult = CommandResult.Success;
                }

                // それ以外 ( デルタタイム ) の場合
                else
                {
                    // デルタタイム
                    int nDeltaTime = 0;

                    // 数値に変換できない場合
                    if(!Int32.TryParse(strText, out nDeltaTime))
                    {
                        // A token with no known prefix must be a plain number. Text with any other
                        // prefix fails here with the delta-time message.
                        throw new UserExceptionClassLibrary.UserException(-1, "デルタタイムの指定が不正です。[ 1 ～ 268435455 ] の範囲の値を指定してください。");
                    }

                    // 0 以下の値の場合
                    if(nDeltaTime <= 0)
                    {
                        throw new UserExceptionClassLibrary.UserException(-2, "デルタタイムの指定が不正です。[ 1 ～ 268435455 ] の範囲の値を指定してください。");
                    }

                    // 268435455 より大きい値の場合
                    if(268435455 < nDeltaTime)
                    {
                        throw new UserExceptionClassLibrary.UserException(-3, "デルタタイムの指定が不正です。[ 1 ～ 268435455 ] の範囲の値を指定してください。");
                    }

                    // 二重に、デルタタイムが指定されている場合
                    if(m_fDeltaTimeAlready)
                    {
                        throw new UserExceptionClassLibrary.UserException(-4, "デルタタイムが重複して指定されています。");
                    }

                    // ゲートタイムが指定済みの場合
                    if(m_fGateTimeAlready)
                    {
                        throw new UserExceptionClassLibrary.UserException(-5, "ゲートタイムとデルタタイムが重複して指定されています。ゲートタイムとデルタタイムを同時に指定することはできません。");
                    }

                    // ステップタイムが指定済みの場合
                    if(m_fStepTimeAlready)
                    {
                        throw new UserExceptionClassLibrary.UserException(-6, "ステップタイムとデルタタイムが重複して指定されています。ステップタイムとデルタタイムを同時に指定することはできません。");
                    }

                    // ゲートタイムとステップタイムに、同じデルタタイムを設定
                    m_nGateTime = nDeltaTime;
                    // A delta time sets gate and step to the same value, for example "480" gives a
                    // gate of 480 and a step of 480. The delta flag then blocks GT and ST, and
                    // their flags block a delta, so the two ways of timing a note never mix on one
                    // note.
                    m_nStepTime = nDeltaTime;

                    // デルタタイム取得済みフラグを立てる
                    m_fDeltaTimeAlready = true;

                    // 成功
                    commandResult = CommandResult.Success;
                }
            }
            // UserException 例外の場合
            catch(UserExceptionClassLibrary.UserException uex)
            {
                // ユーザー例外のエラー メッセージを返す
                strErrorMsg = uex.Message;

                // エラーを返す
                commandResult = CommandResult.CommandError;
            }
            // 例外の場合
            catch(Exception ex)
            {
                // 汎用エラー メッセージを返す
                strErrorMsg = "ノートコマンドを解析中にエラーが発生しました。" + ex.Message;

                // エラーを返す
                commandResult = CommandResult.CommandError;
            }

            // 終了
            return(commandResult);
        }

        /// <summary>
        /// 指定された MidiPlayEx クラスオブジェクトで、このノートを発音する
        /// </summary>
        /// <param name="midiPlayEx">MIDI デバイスへの出力を管理する MidiPlayEx クラスのインスタンス</param>
        /// <returns>
        /// ステップタイム
        /// 未完了、または、発音に失敗した場合は、-1 を返す
        /// </returns>
        public override int Play(MidiPlayEx midiPlayEx)
        {
            // ゲートタイム、ステップタイムが揃っていない場合
            if(!Completed)
            {
                // Nothing is sent until both gate and step are set. The -1 here is the same value
                // returned for a failed NoteOn.
                return(-1);
            }

            // 休符の場合
            if(m_fRest)
            {
                // A rest sends no MIDI message but still returns its step time, so playback timing
                // advances.
                return(m_nStepTime);
            }

            // MidiPlayEx クラスのインスタンスの NoteOn メソッドを呼び出し、発音させる
            if(midiPlayEx.MidiPlay.NoteOn((byte)m_nChannelNo, m_bNoteNo, (byte)m_nVelocity) < 0)
            {
                // 発音に失敗した場合
                return(-1);
            }

            // ステップタイムを返す
            return(m_nStepTime);
        }

        /// <summary>
        /// ゲートタイムが 1 以上、かつ、ステップタイムが 0 以上ならば、true
        /// </summary>
        public override bool Completed
        {
            get
            {
                // A step time of 0 counts as set, but a gate time of 0 does not.
                return(0 < m_nGateTime && 0 <= m_nStepTime);
            }
        }

        /// <summary>
        /// メソッド Completed でfalseが返された理由を示すエラー メッセージ 文字列を返す
        /// </summary>
        /// <returns>
        /// Completed == true の場合は、String.Empty を返す 
        /// </returns>
        public override string CreateErrorMessage()
        {
            string strErrorMessage = String.Empty;

            // ゲートタイムが設定されておらず、ステップタイムも設定されていない場合
            if(m_nGateTime < 0 && m_nStepTime < 0)
            {
                strErrorMessage = "ゲートタイム、および、ステップタイムが設定されていません。";
            }

            // ゲートタイムが設定されていない場合
            else if(m_nGateTime < 0)
            {
                strErrorMessage = "ゲートタイムが設定されていません。";
            }

            // ステップタイムが設定されていない場合
            else if(m_nStepTime < 0)
            {
                strErrorMessage = "ステップタイムが設定されていません。";
            }

            // エラー メッセージの文字列を返す
            return(strErrorMessage);
        }

        /// <summary>
        /// イベントなしを表しているかどうかを示す値を返す
        /// </summary>
        public bool IsEmpty
        {
            // Both an unset gate time of -1 and one used up by ReduceGateTime, at 0 or below,
            // count as empty. This is what frees a slot in PlayingNoteTextList.
            get
            {
                // ゲートタイムが 0 以下の場合は、イベントなし
                return(m_nGateTime < 1);
            }
        }

        /// <summary>
        /// この PlayNoteOnText のフィールド変数に、初期値を設定する
        /// </summary>
        public void Clear()
        {
            // この PlayingText インスタンスの最初の指定文字 へのインデックスを -1 に再初期化する
            m_nSelectionStart = -1;

            // この PlayingText インスタンスの文字列長を -1 に再初期化する
            m_nSelectionLength = -1;

            // この PlayingText インスタンスのノート No. を再初期化する
            m_bNoteNo = 0;

            // この PlayingText インスタンスのチャンネル No. を再初期化する
            m_nChannelNo = -1;

            // この PlayingText インスタンスの休符フラグ を再初期化する
            m_fRest = false;

            // この PlayingText インスタンスのデルタタイム取得済みフラグ を再初期化する
            m_fDeltaTimeAlready = false;

            // この PlayingText インスタンスのゲートタイム を再初期化する
            m_nGateTime = -1;

            // この PlayingText インスタンスのゲートタイム取得済みフラグ を再初期化する
            m_fGateTimeAlready = false;

            // この PlayingText インスタンスのステップタイム を再初期化する
            m_nStepTime = -1;

            // この PlayingText インスタンスのステップタイム取得済みフラグ を再初期化する
            m_fStepTimeAlready = false;

            // この PlayingText インスタンスのベロシティを再初期化する
            m_nVelocity = TextMidi.DefaultVelocity;

            // この PlayingText インスタンスのベロシティ取得済みフラグを再初期化する
            m_fVelocityAlready = false;
        }

        #region メソッド　CompareTo	- 実装必須メソッド

        /// <summary>
        /// ゲートタイムを比較して、現在のインスタンスと別の PlayNoteOnText の並べ替え順序を返す
        /// </summary>
        /// <param name="obj">比較対象のオブジェクト</param>
        /// <returns>値の相対的な大きさ</returns>
        public int CompareTo(object obj)
        {
            // obj を PlayNoteOnText にキャスト
            PlayNoteOnText playNoteOnText = (PlayNoteOnText)obj;

            // 値の相対的な大きさを返す
            return(this.GateTime - playNoteOnText.GateTime);
        }
        #endregion

        /// <summary>
        /// 指定された PlayNoteOnText のフィールド変数データを、
        /// この PlayNoteOnText のフィールド変数にコピーする
        /// </summary>
        /// <param name="sourcePlayNoteOnText">フィールド変数データのコピー元となる PlayNoteOnText</param>
        public void CopyFrom(PlayNoteOnText sourcePlayNoteOnText)
        {
            // この PlayingText インスタンスの最初の指定文字 へのインデックスをコピーする
            m_nSelectionStart = sourcePlayNoteOnText.SelectionStart;

            // この PlayingText インスタンスの文字列長をコピーする
            m_nSelectionLength = sourcePlayNoteOnText.SelectionLength;

            // この PlayingText インスタンスのノート No. をコピーする
            m_bNoteNo = sourcePlayNoteOnText.NoteNo;

            // この PlayingText インスタンスのチャンネル No. をコピーする
            m_nChannelNo = sourcePlayNoteOnText.ChannelNo;

            // この PlayingText インスタンスの休符フラグ をコピーする
            m_fRest = sourcePlayNoteOnText.Rest;

            // この PlayingText インスタンスのデルタタイム取得済みフラグ をコピーする
            m_fDeltaTimeAlready = sourcePlayNoteOnText.DeltaTimeAlready;

            // この PlayingText インスタンスのゲートタイム をコピーする
            m_nGateTime = sourcePlayNoteOnText.GateTime;

            // この PlayingText インスタンスのゲートタイム取得済みフラグ をコピーする
            m_fGateTimeAlready = sourcePlayNoteOnText.GateTimeAlready;

            // この PlayingText インスタンスのステップタイム をコピーする
            m_nStepTime = sourcePlayNoteOnText.StepTime;

            // この PlayingText インスタンスのステップタイム取得済みフラグ をコピーする
            m_fStepTimeAlready = sourcePlayNoteOnText.StepTimeAlready;

            // この PlayingText インスタンスのベロシティをコピーする
            m_nVelocity = sourcePlayNoteOnText.Velocity;

            // この PlayingText インスタンスのベロシティ取得済みフラグをコピーする
            m_fVelocityAlready = sourcePlayNoteOnText.VelocityAlready;
        }

        /// <summary>
        /// 現在のインスタンスのコピーである新しいオブジェクトを作成する
        /// </summary>
        public override Object Clone()
        {
            // 新しい 設定済み PlayNoteOnText クラスを作成し返す
            return(new PlayNoteOnText(this));
        }
    }

    /// <summary>
    /// NoteOff再生テキスト
    /// </summary>
    public class PlayNoteOffText : PlayText
    {
        /// <summary>
        /// ノート No.
        /// </summary>
        private byte m_bNoteNo;

        /// <summary>
        /// チャンネル No.
        /// </summary>
        private int m_nChannelNo;

        /// <summary>
        /// 休符フラグ
        /// </summary>
        private bool m_fRest;

        /// <summary>
        /// コンストラクター
        /// </summary>
        /// <param name="hWnd">この PlayingText インスタンスを所有するリッチテキストボックスのウィンドウハンドル</param>
        /// <param name="nSelectionStart">この PlayingText の最初の文字の位置</param>
        /// <param name="nSelectionLength">この PlayingText の文字列長</param>
        /// <param name="bNoteNo">ノート No.</param>
        /// <param name="nChannelNo">チャンネル No.</param>
        /// <param name="nStepTime">ステップタイム</param>
        /// <param name="fRest">休符フラグ</param>
        public PlayNoteOffText(IntPtr hWnd, int nSelectionStart, int nSelectionLength, byte bNoteNo, int nChannelNo, int nStepTime, bool fRest) : base(hWnd, nSelectionStart, nSelectionLength, nStepTime)
        {
            // ノート No.、チャンネル No.、休符フラグを取得
            m_bNoteNo = bNoteNo;
            // The step time is given directly here, unlike a NoteOn text, and Completed is always
            // true, so a NoteOff is playable as soon as it is built. Building one from another
            // text drops the selection range to -1.
            m_nChannelNo = nChannelNo;
            m_fRest = fRest;
        }

        /// <summary>
        /// コンストラクター
        /// </summary>
        /// <param name="playNoteOnText">NoteOn再生テキスト</param>
        public PlayNoteOffText(PlayNoteOnText playNoteOnText) : this(playNoteOnText.hWnd, -1, -1, playNoteOnText.NoteNo, playNoteOnText.ChannelNo, playNoteOnText.StepTime, playNoteOnText.Rest)
        {
        }

        /// <summary>
        /// コピー コンストラクター
        /// </summary>
        /// <param name="playNoteOffText">コピー元の PlayNoteOffText オブジェクト</param>
        public PlayNoteOffText(PlayNoteOffText playNoteOffText) : this(playNoteOffText.hWnd, -1, -1, playNoteOffText.NoteNo, playNoteOffText.ChannelNo, playNoteOffText.StepTime, playNoteOffText.Rest)
        {
        }

        /// <summary>
        /// ノート No.
        /// </summary>
        public byte NoteNo
        {
            get
            {
                // ノート No. を返す
                return(m_bNoteNo);
            }
        }

        /// <summary>
        /// チャンネル No.
        /// </summary>
        public int ChannelNo
        {
            get
            {
                // チャンネル No. を返す
                return(m_nChannelNo);
            }
        }

        /// <summary>
        /// 休符フラグ
        /// </summary>
        public bool Rest
        {
            get
            {
                // 休符フラグを返す
                return(m_fRest);
            }
        }

        /// <summary>
        /// NoteOff再生テキストには追加の指定がないため、何もしない
        /// </summary>
        /// <param name="strText">追加するテキスト</param>
        /// <param name="strErrorMsg">エラー メッセージを返却する文字列変数</param>
        /// <returns>終了コード</returns>
        public override CommandResult AddText(string strText, out string strErrorMsg)
        {
            // エラー メッセージを初期化
            strErrorMsg = String.Empty;

            // このメソッドが最終的に返す値
            return(CommandResult.Unknown);
        }

        /// <summary>
        /// 指定された MidiPlayEx クラスオブジェクトで、このノートを消音する
        /// </summary>
        /// <param name="midiPlayEx">MIDI デバイスへの出力を管理する MidiPlayEx クラスのインスタンス</param>
        /// <returns>
        /// ステップタイム
        /// 消音に失敗した場合は、-1 を返す
        /// </returns>
        public override int Play(MidiPlayEx midiPlayEx)
        {
            // 休符でない場合
            if(!m_fRest)
            {
                // MidiPlayEx クラスのインスタンスの NoteOff メソッドを呼び出し、消音させる
                if(midiPlayEx.MidiPlay.NoteOff((byte)m_nChannelNo, m_bNoteNo) <= 0)
                {
                    // 消音に失敗した場合
                    return(-1);
                }
            }

            // ステップタイムを返す
            return(m_nStepTime);
        }

        /// <summary>
        /// 常に、true を返す
        /// </summary>
        public override bool Completed
        {
            get
            {
                // 常に true を返す
                return(true);
            }
        }

        /// <summary>
        /// メソッド Completed でfalseが返された理由を示すエラー メッセージ 文字列を返す
        /// </summary>
        /// <returns>
        /// Completed == true の場合は、String.Empty を返す 
        /// </returns>
        public override string CreateErrorMessage()
        {
            string strErrorMessage = String.Empty;

            // Completed は常に true なので、空文字列を返す
            return(strErrorMessage);
        }

        /// <summary>
        /// 現在のインスタンスのコピーである新しいオブジェクトを作成する
        /// </summary>
        public override Object Clone()
        {
            // 新しい 設定済み PlayNoteOffText クラスを作成し返す
            return(new PlayNoteOffText(this));
        }
    }

    /// <summary>
    /// コード再生テキスト
    /// </summary>
    public class ChordPlayText : PlayText, IComparable
    {
        /// <summary>
        /// ノート No.
        /// </summary>
        private byte[] m_bNotes;

        /// <summary>
        /// チャンネル No.
        /// </summary>
        private int m_nChannelNo;

        /// <summary>
        /// ゲートタイム
        /// </summary>
        private int m_nGateTime;

        /// <summary>
        /// ベロシティ
        /// </summary>
        private int m_nVelocity;

        /// <summary>
        /// ベロシティ指定済みフラグ
        /// 
        /// ベロシティを取得済みならば、true
        /// </summary>
        private bool m_fVelocityAlready;

        /// <summary>
        /// コンストラクター
        /// </summary>
        /// <param name="hWnd">この PlayingText インスタンスを所有するリッチテキストボックスのウィンドウハンドル</param>
        /// <param name="nSelectionStart">この PlayingText の最初の文字の位置</param>
        /// <param name="nSelectionLength">この PlayingText の文字列長</param>
        /// <param name="bNotes">ノート No. の配列</param>
        /// <param name="nChannelNo">チャンネル No.</param>
        /// <param name="nVelocity">ベロシティ</param>
        public ChordPlayText(IntPtr hWnd, int nSelectionStart, int nSelectionLength, byte[] bNotes, int nChannelNo, int nVelocity) : base(hWnd, nSelectionStart, nSelectionLength, -1)
        {
            // ノート No. の配列、チャンネル No. を取得
            m_bNotes = bNotes;
            // The note array is stored by reference. The copy constructor, CopyFrom and the Notes
            // getter all share it with the source, so changing an element affects every copy.
            m_nChannelNo = nChannelNo;

            // デルタタイムは未取得のため、ゲートタイムを -1 で初期化する
            m_nGateTime = -1;

            // ベロシティ、ベロシティ指定済みフラグを設定
            m_nVelocity = nVelocity;
            // As with single notes, the velocity passed in is a default that one Vel token may
            // replace.
            m_fVelocityAlready = false;
        }

        /// <summary>
        /// 既定のコンストラクター
        /// </summary>
        public ChordPlayText() : this(IntPtr.Zero, -1, -1, null, -1, TextMidi.DefaultVelocity)
        {
        }

        /// <summary>
        /// コピー コンストラクター
        /// </summary>
        /// <param name="chordPlayText">コピー元の ChordPlayText オブジェクト</param>
        public ChordPlayText(ChordPlayText chordPlayText) : this(chordPlayText.hWnd, chordPlayText.SelectionStart, chordPlayText.SelectionLength, chordPlayText.Notes, chordPlayText.ChannelNo, chordPlayText.Velocity) {
            // ステップタイム、ゲートタイム、ベロシティ取得済みフラグを取得
            m_nStepTime = chordPlayText.StepTime;
            // Only the step time, gate time and velocity flag are copied beyond the constructor
            // arguments, and the note array stays shared.
            m_nGateTime = chordPlayText.GateTime;
            m_fVelocityAlready = chordPlayText.VelocityAlready;
        }

        /// <summary>
        /// ノート No. の配列
        /// </summary>
        public byte[] Notes
        {
            get
            {
                // ノート No.の配列を返す
                return(m_bNotes);
            }
        }

        /// <summary>
        /// チャンネル No.
        /// </summary>
        public int ChannelNo
        {
            get
            {
                // チャンネル No. を返す
                return(m_nChannelNo);
            }
        }

        /// <summary>
        /// ゲートタイム
        /// </summary>
        public int GateTime
        {
            get
            {
                // ゲートタイムを返す
                return(m_nGateTime);
            }

            set
            {
                m_nGateTime = value;
            }
        }

        /// <summary>
        /// コードのゲートタイムを減らす
        /// </summary>
        /// <param name="nGateTimeReduce">各 コードのゲートタイムから減らすゲートタイム</param>
        /// <returns>ゲートタイムを減らした後の、このコードのゲートタイム</returns>
        public int ReduceGateTime(int nGateTimeReduce)
        {
            // Same rule as in PlayNoteOnText: an ended chord is left as it is, and a positive gate
            // may overshoot below zero.
            if(m_nGateTime <= 0)
            {
                // 既に完了してる場合は、何もしない
                return(m_nGateTime);
            }

            // ゲートタイムを減らす
            return(m_nGateTime -= nGateTimeReduce);
        }

        /// <summary>
        /// ベロシティ
        /// </summary>
        public int Velocity
        {
            get
            {
                // ベロシティを返す
                return(m_nVelocity);
            }
        }

        /// <summary>
        /// ベロシティを取得済みならば、true
        /// </summary>
        public bool VelocityAlready
        {
            get
            {
                // ベロシティ指定済みフラグを返す
                return(m_fVelocityAlready);
            }
        }

        /// <summary>
        /// コードに続く指定 ( ベロシティ、デルタタイム ) の文字列を解析して設定する ( エラー時は、出力引数 strErrorMsg にエラー メッセージを返す )
        /// </summary>
        /// <param name="strText">追加するテキスト</param>
        /// <param name="strErrorMsg">エラー メッセージを返却する文字列変数</param>
        /// <returns>終了コード</returns>
        public override CommandResult AddText(string strText, out string strErrorMsg)
        {
            // この関数が最終的に返す値
            CommandResult commandResult = CommandResult.Unknown;

            // エラー メッセージを初期化
            strErrorMsg = String.Empty;

            // Chords accept only Vel and a delta time. GT and ST are rejected outright with code
            // -1.
            try
            {
                // "GT" ( ゲートタイム ) で始まっている場合
                if(strText.StartsWith("GT", StringComparison.CurrentCultureIgnoreCase))
                {
                    // コードの場合
                    throw new UserExceptionClassLibrary.UserException(-1, "コードに対してゲートタイムを指定することはできません。コードに対しては、デルタタイムのみ指定可能です。( 例 ：C 480 ) ");
                }

                // "ST" ( ステップタイム ) で始まっている場合
                else if(strText.StartsWith("ST", StringComparison.CurrentCultureIgnoreCase))
                {
                    // コードの場合
                    throw new UserExceptionClassLibrary.UserException(-1, "コードに対してステップタイムを指定することはできません。コードに対しては、デルタタイムのみ指定可能です。( 例 ：C 480 ) ");
                }

                // "Vel" ( ベロシティ ) で始まっている場合
                else if(strText.StartsWith("Vel", StringComparison.CurrentCultureIgnoreCase))
                {
                    // ベロシティ
                    int nVelocity = 0;

                    // 数値に変換できない場合
                    if(!Int32.TryParse(strText.Substring("Vel".Length), out nVelocity))
                    {
                        throw new UserExceptionClassLibrary.UserException(-1, "ベロシティの指定が不正です。[ 0 ～ 127 ] の範囲の値を指定してください。");
                    }

                    // 0 未満の値の場合
                    if(nVelocity < 0)
                    {
                        throw new UserExceptionClassLibrary.UserException(-2, "ベロシティの指定が不正です。[ 0 ～ 127 ] の範囲の値を指定してください。");
                    }

                    // 127 より大きい値の場合
                    if(127 < nVelocity)
                    {
                        throw new UserExceptionClassLibrary.UserException(-3, "ベロシティの指定が不正です。[ 0 ～ 127 ] の範囲の値を指定してください。");
                    }

                    // 二重に、ベロシティが指定されている場合
                    if(m_fVelocityAlready)
                    {
                        throw new UserExceptionClassLibrary.UserException(-4, "ベロシティが重複して指定されています。");
                    }

                    // ベロシティを取得
                    m_nVelocity = nVelocity;

                    // ベロシティ取得済みフラグを立てる
                    m_fVelocityAlready = true;

                    // 成功
                    commandResult = CommandResult.Success;
                }

                // それ以外 ( デルタタイム ) の場合
                else
                {
                    // デルタタイム
                    int nDeltaTime = 0;

                    // 数値に変換できない場合
                    if(!Int32.TryParse(strText, out nDeltaTime))
                    {
                        throw new UserExceptionClassLibrary.UserException(-1, "デルタタイムの指定が不正です。[ 1 ～ 268435455 ] の範囲の値を指定してください。");
                    }

                    // 0 以下の値の場合
                    if(nDeltaTime <= 0)
                    {
                        throw new UserExceptionClassLibrary.UserException(-2, "デルタタイムの指定が不正です。[ 1 ～ 268435455 ] の範囲の値を指定してください。");
                    }

                    // 268435455 より大きい値の場合
                    if(268435455 < nDeltaTime)
                    {
                        throw new UserExceptionClassLibrary.UserException(-3, "デルタタイムの指定が不正です。[ 1 ～ 268435455 ] の範囲の値を指定してください。");
                    }

                    // 二重に、デルタタイムが指定されている場合
                    if(m_nGateTime > 0 || m_nStepTime >= 0)
                    {
                        // Chords keep no delta flag, so a repeat is detected from the values. A
                        // positive gate, or a step of 0 or more, means timing is already present,
                        // including timing brought in by copying.
                        throw new UserExceptionClassLibrary.UserException(-4, "デルタタイムが重複して指定されています。");
                    }

                    // ゲートタイムとステップタイムに、同じデルタタイムを設定
                    m_nGateTime = nDeltaTime;
                    m_nStepTime = nDeltaTime;

                    // 成功
                    commandResult = CommandResult.Success;
                }
            }
            // UserException 例外の場合
            catch(UserExceptionClassLibrary.UserException uex)
            {
                // ユーザー例外のエラー メッセージを返す
                strErrorMsg = uex.Message;

                // エラーを返す
                commandResult = CommandResult.CommandError;
            }
            // 例外の場合
            catch(Exception ex)
            {
                // 汎用エラー メッセージを返す
                strErrorMsg = "ノートコマンドを解析中にエラーが発生しました。" + ex.Message;

                // エラーを返す
                commandResult = CommandResult.CommandError;
            }

            // 終了
            return(commandResult);
        }

        /// <summary>
        /// PlayNoteOn再生テキストの配列
        /// </summary>
        public PlayNoteOnText[] PlayNoteOnTexts
        {
            get
            {
                // Stays null when the chord has no note array. Every note gets the chord's gate
                // time, but only the last gets the chord's step time and the others get 0. Played
                // in order, the notes therefore start together and the chord's step follows once.
                // Example: three notes with a step of 480 get steps of 0, 0 and 480. The new texts
                // have none of the AddText flags set.
                PlayNoteOnText[] playNoteOnTexts = null;

                // ノート No. 配列がnull以外の場合
                if(m_bNotes != null)
                {
                    // PlayNoteOn再生テキストの配列を作成
                    playNoteOnTexts = new PlayNoteOnText[m_bNotes.Length];

                    // ノート No. の分だけ繰り返す
                    for(int i = 0; i < m_bNotes.Length; i++)
                    {
                        // PlayNoteOn再生テキストを設定
                        playNoteOnTexts[i] = new PlayNoteOnText(m_hWnd, m_nSelectionStart, m_nSelectionLength, m_bNotes[i], m_nChannelNo, m_nVelocity, false);

                        // ゲートタイムを設定
                        playNoteOnTexts[i].GateTime = m_nGateTime;

                            // ステップタイムを設定 ( 最後のノートのみ、コードのステップタイム )
                            playNoteOnTexts[i].StepTime = (i == m_bNotes.Length - 1) ? m_nStepTime : 0;
                    }
                }

                // PlayNoteOn再生テキストの配列を返す
                return(playNoteOnTexts);
            }
        }

        /// <summary>
        /// 指定された MidiPlayEx クラスオブジェクトで、このコードの各ノートを発音する
        /// </summary>
        /// <param name="midiPlayEx">MIDI デバイスへの出力を管理する MidiPlayEx クラスのインスタンス</param>
        /// <returns>
        /// ステップタイム
        /// 未完了、または、発音に失敗した場合は、-1 を返す
        /// </returns>
        public override int Play(MidiPlayEx midiPlayEx)
        {
            // ゲートタイム、ステップタイムが揃っていない場合
            if(!Completed)
            {
                // As with a single note, nothing is sent until gate and step are set. If a NoteOn
                // fails partway, -1 is returned after the earlier notes of the chord have already
                // been sent.
                return(-1);
            }

            // ノート No. の配列が null 以外の場合
            if(m_bNotes != null)
            {
                // ノート No. の配列の数だけ繰り返す
                foreach(byte bNoteNo in m_bNotes)
                {
                    // MidiPlayEx クラスのインスタンスの NoteOn メソッドを呼び出し、発音させる
                    if(midiPlayEx.MidiPlay.NoteOn((byte)m_nChannelNo, bNoteNo, (byte)m_nVelocity) < 0)
                    {
                        // 発音に失敗した場合
                        return(-1);
                    }
                }
            }

            // ステップタイムを返す
            return(m_nStepTime);
        }

        /// <summary>
        /// ゲートタイムが 1 以上、かつ、ステップタイムが 0 以上ならば、true
        /// </summary>
        public override bool Completed
        {
            get
            {
                return(0 < m_nGateTime && 0 <= m_nStepTime);
            }
        }

        /// <summary>
        /// メソッド Completed でfalseが返された理由を示すエラー メッセージ 文字列を返す
        /// </summary>
        /// <returns>
        /// Completed == true の場合は、String.Empty を返す 
        /// </returns>
        public override string CreateErrorMessage()
        {
            string strErrorMessage = String.Empty;

            // ゲートタイムが設定されておらず、ステップタイムも設定されていない場合
            if(m_nGateTime < 0 && m_nStepTime < 0)
            {
                strErrorMessage = "ゲートタイム、および、ステップタイムが設定されていません。";
            }

            // ゲートタイムが設定されていない場合
            else if(m_nGateTime < 0)
            {
                strErrorMessage = "ゲートタイムが設定されていません。";
            }

            // ステップタイムが設定されていない場合
            else if(m_nStepTime < 0)
            {
                strErrorMessage = "ステップタイムが設定されていません。";
            }

            // エラー メッセージの文字列を返す
            return(strErrorMessage);
        }

        /// <summary>
        /// イベントなしを表しているかどうかを示す値を返す
        /// </summary>
        public bool IsEmpty
        {
            // Same emptiness rule as PlayNoteOnText: any gate time below 1 counts as no event.
            get
            {
                // ゲートタイムが 0 以下の場合は、イベントなし
                return(m_nGateTime < 1);
            }
        }

        /// <summary>
        /// この ChordPlayText のフィールド変数に、初期値を設定する
        /// </summary>
        public void Clear()
        {
            // この PlayingText インスタンスの最初の指定文字 へのインデックスを -1 に再初期化する
            m_nSelectionStart = -1;

            // この PlayingText インスタンスの文字列長を -1 に再初期化する
            m_nSelectionLength = -1;

            // この PlayingText インスタンスのノート No. の配列を再初期化する
            m_bNotes = null;

            // この PlayingText インスタンスのチャンネル No. を再初期化する
            m_nChannelNo = -1;

            // この PlayingText インスタンスのゲートタイム を再初期化する
            m_nGateTime = -1;

            // この PlayingText インスタンスのステップタイム を再初期化する
            m_nStepTime = -1;

            // この PlayingText インスタンスのベロシティを再初期化する
            m_nVelocity = TextMidi.DefaultVelocity;

            // この PlayingText インスタンスのベロシティ取得済みフラグを再初期化する
            m_fVelocityAlready = false;
        }

        #region メソッド　CompareTo	- 実装必須メソッド

        /// <summary>
        /// ゲートタイムを比較して、現在のインスタンスと別のコードの並べ替え順序を返す
        /// </summary>
        /// <param name="obj">比較対象のオブジェクト</param>
        /// <returns>値の相対的な大きさ</returns>
        public int CompareTo(object obj)
        {
            // obj を ChordPlayText にキャスト
            ChordPlayText chordPlayText = (ChordPlayText)obj;

            // 値の相対的な大きさを返す
            return(this.GateTime - chordPlayText.GateTime);
        }
        #endregion

        /// <summary>
        /// 指定された ChordPlayText のフィールド変数データを、
        /// この ChordPlayText のフィールド変数にコピーする
        /// </summary>
        /// <param name="sourceChordPlayText">フィールド変数データのコピー元となる ChordPlayText</param>
        public void CopyFrom(ChordPlayText sourceChordPlayText)
        {
            // この PlayingText インスタンスの最初の指定文字 へのインデックスをコピーする
            m_nSelectionStart = sourceChordPlayText.SelectionStart;

            // この PlayingText インスタンスの文字列長をコピーする
            m_nSelectionLength = sourceChordPlayText.SelectionLength;

            // この PlayingText インスタンスのノート No. の配列をコピーする
            m_bNotes = sourceChordPlayText.Notes;

            // この PlayingText インスタンスのチャンネル No. をコピーする
            m_nChannelNo = sourceChordPlayText.ChannelNo;

            // この PlayingText インスタンスのゲートタイム をコピーする
            m_nGateTime = sourceChordPlayText.GateTime;

            // この PlayingText インスタンスのステップタイム をコピーする
            m_nStepTime = sourceChordPlayText.StepTime;

            // この PlayingText インスタンスのベロシティをコピーする
            m_nVelocity = sourceChordPlayText.Velocity;

            // この PlayingText インスタンスのベロシティ取得済みフラグをコピーする
            m_fVelocityAlready = sourceChordPlayText.VelocityAlready;
        }

        /// <summary>
        /// 現在のインスタンスのコピーである新しいオブジェクトを作成する
        /// </summary>
        public override Object Clone()
        {
            // 新しい 設定済み ChordPlayText クラスを作成し返す
            return(new ChordPlayText(this));
        }
    }

    /// <summary>
    /// 再生中の各 PlayNoteOnText ( NoteOn再生テキスト ) の配列を管理するクラスを定義する
    /// </summary>
    public class PlayingNoteTextList
    {
        /// <summary>
        /// NoteOn再生テキストの配列
        /// </summary>
        private PlayNoteOnText[] m_PlayNoteOnTexts;

        /// <summary>
        /// 再生中の各 PlayNoteOnText ( NoteOn再生テキスト ) の配列を管理するクラスのコンストラクター
        /// </summary>
        public PlayingNoteTextList() {
            // NoteOn再生テキストの配列を作成し初期化する
            m_PlayNoteOnTexts = new PlayNoteOnText[128];
            // All 128 slots are filled with default instances whose gate time is -1. Each slot
            // therefore starts out empty, and Find, Add and ReduceGateTime can read any slot
            // without a null check. The array is never replaced, so the capacity stays fixed and
            // MaxLength reports it.
            for(int i = 0; i < m_PlayNoteOnTexts.Length; i++) {
                m_PlayNoteOnTexts[i] = new PlayNoteOnText();
            }
        }

        /// <summary>
        /// NoteOn再生テキストの配列から、指定された NoteOn再生テキストを検索する
        /// </summary>
        /// <param name="playNoteOnText">検索する NoteOn再生テキスト</param>
        /// <returns>指定された NoteOn再生テキストのインデックス ( 見付からない場合は、-1 )</returns>
        private int Find(PlayNoteOnText playNoteOnText) {
            // 戻り値
            int i = -1;

            // NoteOn再生テキストの配列の数だけ繰り返す
            for(int j = 0; j < m_PlayNoteOnTexts.Length; j++) {
                // NoteOn再生テキストが空ではなく、なおかつ、
                // ノート No. と、チャンネル No. が一致する場合
                if(!m_PlayNoteOnTexts[j].IsEmpty && m_PlayNoteOnTexts[j].NoteNo == playNoteOnText.NoteNo && m_PlayNoteOnTexts[j].ChannelNo == playNoteOnText.ChannelNo && m_PlayNoteOnTexts[j].GateTime <= playNoteOnText.GateTime) {
                    // 戻り値にインデックスを設定
                    i = j;
                    // The first matching slot wins. A slot matches only when its remaining gate
                    // time is no longer than the new note's. Re-striking a note with a longer gate
                    // therefore extends the existing slot, and when that happens Add replaces only
                    // its gate time, keeping the slot's velocity and step time. A shorter gate
                    // fails to match and takes a second slot for the same note and channel.
                    break;
                }
            }

            // インデックスを返す
            return(i);
        }

        /// <summary>
        /// NoteOn再生テキストの配列に、指定された NoteOn再生テキストを追加する
        /// </summary>
        /// <param name="playText">追加する NoteOn再生テキストを含む PlayText</param>
        /// <returns>登録したインデックス ( 追加の失敗時は、-1、対象外の場合は、0 )</returns>
        public int Add(PlayText playText) {
            // Only single notes and chords are stored. Any other PlayText is left out and reported
            // as 0.
            if(playText is PlayNoteOnText){
                // NoteOn再生テキストの配列に、指定された NoteOn再生テキストを追加
                return(Add((PlayNoteOnText)playText));
            }
            else if(playText is ChordPlayText){
                // NoteOn再生テキストの配列に、指定されたコードを追加
                return(Add((ChordPlayText)playText));
            }

            return(0);
        }

        /// <summary>
        /// NoteOn再生テキストの配列に、指定された NoteOn再生テキストを追加する
        /// </summary>
        /// <param name="playNoteOnText">追加する NoteOn再生テキスト</param>
        /// <returns>登録したインデックス ( 追加の失敗時は、-1 )</returns>
        public int Add(PlayNoteOnText playNoteOnText) {
            // NoteOn再生テキストの配列から、指定された NoteOn再生テキストを検索
            int i = Find(playNoteOnText);

            // 見付かった場合
            if(i >= 0) {
                // ゲートタイムを更新
                m_PlayNoteOnTexts[i].GateTime = playNoteOnText.GateTime;
            }

            // 見付からなかった場合
            else {
                // Reached only when Find returned -1, so the scan restarts from 0. If every slot
                // is in use, the loop ends with i equal to the array length and -1 is returned
                // below.
                i = 0;

                // NoteOn再生テキストの配列の数だけ繰り返す
                for(; i < m_PlayNoteOnTexts.Length; i++) {
                    // NoteOn再生テキストが空の場合
                    if(m_PlayNoteOnTexts[i].IsEmpty) {
                        // 指定された NoteOn再生テキストをコピー
                        m_PlayNoteOnTexts[i].CopyFrom(playNoteOnText);

                        // The first empty slot is reused. Its own instance is overwritten through
                        // CopyFrom, so the caller's object is never stored in the list.
                        break;
                    }
                }
            }

            // NoteOn再生テキストの配列を超えた場合
            if(i >= m_PlayNoteOnTexts.Length) {

                // 登録できる空きがこれ以上ない
                return(-1);
            }

            // 登録したインデックスを返す
            return(i);
        }

        /// <summary>
        /// NoteOn再生テキストの配列に、指定されたコードの PlayNoteOnText の配列を追加する
        /// </summary>
        /// <param name="chordPlayText">追加するコード</param>
        /// <returns>最後に登録したインデックス ( 追加の失敗時は、-1 )</returns>
        public int Add(ChordPlayText chordPlayText) {
            // 登録したインデックス
            int i = 0;

            // NoteOn再生テキストの配列を取得
            PlayNoteOnText[] playNoteOnTexts = chordPlayText.PlayNoteOnTexts;
            // A chord with no note array adds nothing and returns 0.
            if(playNoteOnTexts != null) {
                // NoteOn再生テキストの配列の数だけ繰り返す
                foreach(PlayNoteOnText playNoteOnText in playNoteOnTexts) {
                    // NoteOn再生テキストを追加し、失敗した場合は中断
                    if((i = Add(playNoteOnText)) < 0) {
                        // Stops at the first note that finds no free slot and returns -1. Notes of
                        // the chord added before it stay in the list.
                        break;
                    }
                }
            }

            // 登録したインデックスを返す
            return(i);
        }

        /// <summary>
        /// NoteOn再生テキストの配列の各 NoteOn再生テキストの
        /// ゲートタイムを減らす
        /// </summary>
        /// <param name="nGateTimeReduce">各 NoteOn再生テキストから減らすゲートタイム</param>
        /// <returns>ゲートタイムが 0 以下になった NoteOn再生テキストの配列</returns>
        public PlayNoteOnText[] ReduceGateTime(int nGateTimeReduce) {
            // 戻り値用のリスト
            List<PlayNoteOnText> playNoteOnTextList = new List<PlayNoteOnText>();

            // NoteOn再生テキストの配列の数だけ繰り返す
            for(int i = 0; i < m_PlayNoteOnTexts.Length; i++) {
                // 空ではない場合
                if(!m_PlayNoteOnTexts[i].IsEmpty) {
                    // ゲートタイムを減算し、0 以下になった場合は、NoteOff を生成する対象として、その複製をリストに記録しておく
                    if(m_PlayNoteOnTexts[i].ReduceGateTime(nGateTimeReduce) <= 0) {
                        // The clone is taken after the reduction, so it keeps a gate time that may
                        // now be negative. For example, a gate of 120 reduced by 480 becomes -360.
                        // The slot itself now reads as empty and the next Add may overwrite it, so
                        // from here on only the clone holds this note's data. After the loop the
                        // clones are sorted by gate time, smallest first, so the note that ran out
                        // earliest comes first. Each clone then gets, as its step time, the gap to
                        // the next clone, and the last one gets the magnitude of its own gate.
                        // Example: gates -240, 0 and 0 get step times 240, 0 and 0. The step times
                        // always add up to the magnitude of the smallest gate, which is the time
                        // from the earliest NoteOff to the end of the reduced span.
                        playNoteOnTextList.Add((PlayNoteOnText)m_PlayNoteOnTexts[i].Clone());
                    }
                }
            }

            // ゲートタイムが小さい順に、メソッド CompareTo()を使用して、ソートを実行する
            playNoteOnTextList.Sort();

            // 各 NoteOn再生テキストに、NoteOff 用のステップタイムを設定する
            for(int i = playNoteOnTextList.Count - 1; i >= 0; i--)
            {
                // 一番最後の NoteOn再生テキストの場合
                if(i == playNoteOnTextList.Count - 1)
                {
                    // NoteOFF のステップタイムに、ゲートタイムの絶対値をセット
                    playNoteOnTextList[i].StepTime = Math.Abs(playNoteOnTextList[i].GateTime);
                }

                // 一番最後より前の NoteOn再生テキストの場合
                else
                {
                    // NoteOFF のステップタイムに、次の NoteOn再生テキストとのゲートタイムの差分をセットする
                    playNoteOnTextList[i].StepTime = playNoteOnTextList[i + 1].GateTime - playNoteOnTextList[i].GateTime;
                }
            }

            // リストを配列に変換して返す
            return(playNoteOnTextList.ToArray());
        }

        /// <summary>
        /// NoteOn再生テキストの配列の各 NoteOn再生テキストの
        /// ゲートタイムを、最長のゲートタイム分減らす
        /// </summary>
        /// <param name="nGateTimeReduce">減らしたゲートタイム ( 最長のゲートタイム )</param>
        /// <returns>ゲートタイムが 0 以下になった NoteOn再生テキストの配列</returns>
        public PlayNoteOnText[] ReduceGateTime(out int nGateTimeReduce) {
            // Starting from 0 means that when no slot is sounding, nothing is reduced and an empty
            // array comes back. Reducing by the largest remaining gate time drives every sounding
            // slot to 0 or below, so every one of them is returned. Example: gates 480 and 120
            // give a reduction of 480, leaving 0 and -360, and the returned texts get step times
            // 360 and 0 in that order.
            nGateTimeReduce = 0;

            // NoteOn再生テキストの配列の数だけ繰り返す
            for(int i = 0; i < m_PlayNoteOnTexts.Length; i++) {
                // 一番長い時間のゲートタイムを検索
                if(!m_PlayNoteOnTexts[i].IsEmpty && m_PlayNoteOnTexts[i].GateTime > nGateTimeReduce) {
                    // 一番長い時間のゲートタイム
                    nGateTimeReduce = m_PlayNoteOnTexts[i].GateTime;
                }
            }

            // 各 NoteOn再生テキストのゲートタイムを減らしてから返す
            return(ReduceGateTime(nGateTimeReduce));
        }

        /// <summary>
        /// NoteOn再生テキストの配列の長さ
        /// </summary>
        public int MaxLength
        {
            // Always the size set in the constructor, because the array is never replaced.
            get
            {
                // NoteOn再生テキストの配列の長さを返す
                return(m_PlayNoteOnTexts.Length);
            }
        }
    }
}

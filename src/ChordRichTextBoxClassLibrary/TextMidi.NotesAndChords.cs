/*
 * Converts note, rest and chord tokens from the editor text into MIDI data. Note and rest tokens
 * become note-on and note-off events in an SmfWriter, and chord tokens become accompaniment items.
 * Each note token goes through IsRest or IsNote, then an octave suffix and the formula that gives
 * the note number. Trailing tokens go through SetParamOfNote or SetParamOfChord, which fill the
 * shared fields m_nGateTime, m_StepTime and m_nVelocity. Notes still sounding are kept in
 * m_PlayingNoteList until a later note's step time or the end of the track writes their note-offs.
 * Every write adds the current step time to m_uConductorDeltaTime.
 */
using System;
using System.Windows.Forms;

using SmfClassLibrary;

using ChordPlay2ClassLibrary;
using ChordClassLibrary;

using AccompClassLibrary;

using UserExceptionClassLibrary;

namespace ChordRichTextBoxClassLibrary
{
    public partial class TextMidi : System.IDisposable
    {
        // シｘであれば、true を返す。
        private bool IsBxNote(string strParam, out int nNoteIndex, out int nCharIndex)
        {
            nNoteIndex = -1;
            nCharIndex = -1;
            // The full-width and half-width katakana forms use two characters before the octave,
            // and the case-insensitive "Si" form uses three, so nCharIndex is where the octave
            // digits start. Index 13 lies past the 0–11 range, and the note-number formula turns
            // that into the next octave: (13+12)%12 is 1, and (25/12)-1 adds one octave.
            if (strParam.StartsWith("シx"))
            {
                nNoteIndex = 13;
                nCharIndex = 2;
                return true;
            }
            if (strParam.StartsWith("ｼx"))
            {
                nNoteIndex = 13;
                nCharIndex = 2;
                return true;
            }
            if (strParam.StartsWith("Si", StringComparison.CurrentCultureIgnoreCase)
                && strParam.Length > 2 && strParam[2] == 'x')
            {
                nNoteIndex = 13;
                nCharIndex = 3;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Tries the name forms in a fixed order, from double-flat through double-sharp, for each
        /// letter. It stops at the first match, so the order decides the result when one token
        /// could match more than one form. Each failed probe overwrites the out values, so only the
        /// matching probe's values are returned. On no match it returns false with both values set
        /// to -1 by the last probe.
        /// </summary>
        private bool IsNote(string strParam, out int nNoteIndex, out int nCharIndex)
        {
            nNoteIndex = -1;
            nCharIndex = -1;

            if (IsCbbNote(strParam, out nNoteIndex, out nCharIndex)) return true;
            if (IsCbNote(strParam, out nNoteIndex, out nCharIndex)) return true;
            if (IsCNote(strParam, out nNoteIndex, out nCharIndex))
            {
                // Only the plain letter form picks up the per-letter offset from m_nKey (index 0
                // for C through 6 for B). Forms with an explicit flat, natural or sharp return
                // their index unchanged.
                nNoteIndex = nNoteIndex + m_nKey[0];
                return true;
            }
            if (IsCnNote(strParam, out nNoteIndex, out nCharIndex)) return true;
            if (IsCsNote(strParam, out nNoteIndex, out nCharIndex)) return true;
            if (IsCxNote(strParam, out nNoteIndex, out nCharIndex)) return true;

            if (IsDbbNote(strParam, out nNoteIndex, out nCharIndex)) return true;
            if (IsDbNote(strParam, out nNoteIndex, out nCharIndex)) return true;
            if (IsDNote(strParam, out nNoteIndex, out nCharIndex))
            {
                nNoteIndex = nNoteIndex + m_nKey[1];
                return true;
            }
            if (IsDnNote(strParam, out nNoteIndex, out nCharIndex)) return true;
            if (IsDsNote(strParam, out nNoteIndex, out nCharIndex)) return true;
            if (IsDxNote(strParam, out nNoteIndex, out nCharIndex)) return true;

            if (IsEbbNote(strParam, out nNoteIndex, out nCharIndex)) return true;
            if (IsEbNote(strParam, out nNoteIndex, out nCharIndex)) return true;
            if (IsENote(strParam, out nNoteIndex, out nCharIndex))
            {
                nNoteIndex = nNoteIndex + m_nKey[2];
                return true;
            }
            if (IsEnNote(strParam, out nNoteIndex, out nCharIndex)) return true;
            if (IsEsNote(strParam, out nNoteIndex, out nCharIndex)) return true;
            if (IsExNote(strParam, out nNoteIndex, out nCharIndex)) return true;

            if (IsFbbNote(strParam, out nNoteIndex, out nCharIndex)) return true;
            if (IsFbNote(strParam, out nNoteIndex, out nCharIndex)) return true;
            if (IsFNote(strParam, out nNoteIndex, out nCharIndex))
            {
                nNoteIndex = nNoteIndex + m_nKey[3];
                return true;
            }
            if (IsFnNote(strParam, out nNoteIndex, out nCharIndex)) return true;
            if (IsFsNote(strParam, out nNoteIndex, out nCharIndex)) return true;
            if (IsFxNote(strParam, out nNoteIndex, out nCharIndex)) return true;

            if (IsGbbNote(strParam, out nNoteIndex, out nCharIndex)) return true;
            if (IsGbNote(strParam, out nNoteIndex, out nCharIndex)) return true;
            if (IsGNote(strParam, out nNoteIndex, out nCharIndex))
            {
                nNoteIndex = nNoteIndex + m_nKey[4];
                return true;
            }
            if (IsGnNote(strParam, out nNoteIndex, out nCharIndex)) return true;
            if (IsGsNote(strParam, out nNoteIndex, out nCharIndex)) return true;
            if (IsGxNote(strParam, out nNoteIndex, out nCharIndex)) return true;

            if (IsAbbNote(strParam, out nNoteIndex, out nCharIndex)) return true;
            if (IsAbNote(strParam, out nNoteIndex, out nCharIndex)) return true;
            if (IsANote(strParam, out nNoteIndex, out nCharIndex))
            {
                nNoteIndex = nNoteIndex + m_nKey[5];
                return true;
            }
            if (IsAnNote(strParam, out nNoteIndex, out nCharIndex)) return true;
            if (IsAsNote(strParam, out nNoteIndex, out nCharIndex)) return true;
            if (IsAxNote(strParam, out nNoteIndex, out nCharIndex)) return true;

            if (IsBbbNote(strParam, out nNoteIndex, out nCharIndex)) return true;
            if (IsBbNote(strParam, out nNoteIndex, out nCharIndex)) return true;
            if (IsBNote(strParam, out nNoteIndex, out nCharIndex))
            {
                nNoteIndex = nNoteIndex + m_nKey[6];
                return true;
            }
            if (IsBnNote(strParam, out nNoteIndex, out nCharIndex)) return true;
            if (IsBsNote(strParam, out nNoteIndex, out nCharIndex)) return true;
            if (IsBxNote(strParam, out nNoteIndex, out nCharIndex)) return true;

            return false;
        }

        // 休であれば、true を返す。
        private bool IsRest(string strParam, out int nCharIndex)
        {
            // Only an exact match counts: "休" alone, or "Rest" in any case. A token with anything
            // after it, such as "休4", is not a rest, so nCharIndex always equals the token's
            // length.
            nCharIndex = -1;
            if (strParam == "休")
            {
                nCharIndex = 1;
                return true;
            }
            // nCharIndex is set to the token length, so the octave-suffix check in the callers
            // never applies to a rest.
            if (strParam.Equals("Rest", StringComparison.CurrentCultureIgnoreCase))
            {
                nCharIndex = 4;
                return true;
            }
            return false;
        }

        // Index of Note
        private int IndexOfNote(string strLine, int nStartIndex, out int nNoteLengthWithOutOctave)
        {
            // Looks up the position of every letter separately from nStartIndex, then folds the
            // seven results together with the IndexOfNote type's subtraction operator. The Index
            // and LengthWithOutOctave of the folded value are what is returned.
            nNoteLengthWithOutOctave = 0;
            IndexOfNote iCNote = IndexOfCNote(strLine, nStartIndex);
            IndexOfNote iDNote = IndexOfDNote(strLine, nStartIndex);
            IndexOfNote iENote = IndexOfENote(strLine, nStartIndex);
            IndexOfNote iFNote = IndexOfFNote(strLine, nStartIndex);
            IndexOfNote iGNote = IndexOfGNote(strLine, nStartIndex);
            IndexOfNote iANote = IndexOfANote(strLine, nStartIndex);
            IndexOfNote iBNote = IndexOfBNote(strLine, nStartIndex);

            // The fold starts from C and goes through to B, so this order decides which lookup
            // takes part at each step of the operator.
            IndexOfNote iNote = iCNote - iDNote;
            iNote -= iENote;
            iNote -= iFNote;
            iNote -= iGNote;
            iNote -= iANote;
            iNote -= iBNote;
            nNoteLengthWithOutOctave = iNote.LengthWithOutOctave;
            return iNote.Index;
        }

        // GateTime を取得する。
        //    1 ～ 268435455 の範囲の値を、GateTime に設定する。
        //    GateTime の取得に成功すれば 1 を返す。
        //    ゲートタイムの指定が無ければ 0 を返す。
        private int SetGateTime(string strParam, out string strErrorMsg)
        {
            // Returns 0 when the token lacks the "GT" prefix, 1 after storing a valid value, and
            // -1 with a message on any error. For example "GT240" stores 240 and returns 1, while
            // "GT" alone or "GT0" returns -1.
            int nResult = 0;
            strErrorMsg = string.Empty;
            try
            {
                if (strParam.StartsWith("GT", StringComparison.CurrentCultureIgnoreCase))
                {
                    int nGateTime;
                    // Any UserException thrown here is caught below and replaced by one general
                    // message. Its code never reaches the caller, only the -1 result.
                    if (!int.TryParse(strParam.Substring("GT".Length), out nGateTime))
                    {
                        // 整数に変換できない。
                        throw new UserException(-1);
                    }
                    if (nGateTime < 1)
                    {
                        // 値が 1 よりも小さい。
                        throw new UserException(-2);
                    }
                    if (nGateTime > 268435455) // 0x0FFFFFFF
                    {
                        // 値が 268435455 よりも大きい。
                        // 268435455 は、MIDI データに書いても MIDI 再生ソフトで再生した時に音が欠けて聞こえない最大値。
                        throw new UserException(-3);
                    }
                    // Stored straight into the shared field, so the value stays in effect for
                    // later notes until something overwrites it.
                    m_nGateTime = nGateTime;
                    nResult = 1;
                }
            }
            catch (Exception)
            {
                // All failures, including bad parsing and out-of-range values, share this one
                // message.
                strErrorMsg = "ゲートタイムの指定が不正です。[ 1 ～ 268435455 ] の範囲の値を指定してください。";
                nResult = -1;
            }
            return nResult;
        }

        // StepTime を取得する。
        //    0 ～ 268435455 の範囲の値を、StepTime に設定する。
        //    StepTime の取得に成功すれば 1 を返す。
        //    ステップタイムの指定が無ければ 0 を返す。
        private int SetStepTime(string strParam, out string strErrorMsg)
        {
            // Works like SetGateTime, but 0 is allowed here. "ST0" is accepted and stored with
            // SetValue, so a note can share its start time with the next event.
            int nResult = 0;
            strErrorMsg = string.Empty;
            try
            {
                if (strParam.StartsWith("ST", StringComparison.CurrentCultureIgnoreCase))
                {
                    int nStepTime;
                    if (!int.TryParse(strParam.Substring("ST".Length), out nStepTime))
                    {
                        // 整数に変換できない。
                        throw new UserException(-1);
                    }
                    if (nStepTime < 0)
                    {
                        // 値が 0 よりも小さい。
                        throw new UserException(-2);
                    }
                    if (nStepTime > 268435455) // 0x0FFFFFFF
                    {
                        // 値が 268435455 よりも大きい。
                        // 268435455 は、MIDI データに書いても MIDI 再生ソフトで再生した時に音が欠けて聞こえない最大値。
                        throw new UserException(-3);
                    }
                    // m_StepTime keeps more than one value (Value, CurrentValue and OldValue are
                    // read elsewhere). SetValue replaces the step, while SetDeltaTime uses
                    // AddValue for rests.
                    m_StepTime.SetValue(nStepTime);
                    nResult = 1;
                }
            }
            catch (Exception)
            {
                strErrorMsg = "ステップタイムの指定が不正です。[ 0 ～ 268435455 ] の範囲の値を指定してください。";
                nResult = -1;
            }
            return nResult;
        }

        // DeltaTime を取得する。
        //    1 ～ 268435455 の範囲の値を、DeltaTime に設定する。
        //    DeltaTime の取得に成功すれば 1 を返す。
        //    デルタタイムの指定が無ければ 0 を返す。
        private int SetDeltaTime(string strParam, bool fRest, out string strErrorMsg)
        {
            // A delta time is a bare integer with no prefix. A token that does not parse as an
            // int, such as "Vel96", returns 0 so the caller can try the next kind of parameter. A
            // sign is accepted by TryParse, so "-5" parses and is then rejected by the lower
            // bound.
            int nResult = 0;
            strErrorMsg = string.Empty;
            try
            {
                int nDeltaTime;
                if (int.TryParse(strParam, out nDeltaTime))
                {
                    // 整数に変換できた。
                    if (nDeltaTime < 1)
                    {
                        // 値が 1 よりも小さい。
                        throw new UserException(-1);
                    }
                    if (nDeltaTime > 268435455) // 0x0FFFFFFF
                    {
                        // 値が 268435455 よりも大きい。
                        // 268435455 は、MIDI データに書いても MIDI 再生ソフトで再生した時に音が欠けて聞こえない最大値。
                        throw new UserException(-2);
                    }
                    // For a rest the value is added to the current step, so the silence extends
                    // the time before the next event; "休 480" adds 480. For a note or chord, the
                    // step and gate are both set to the same value, so the note sounds for its
                    // full length.
                    if (fRest)
                    {
                        m_StepTime.AddValue(nDeltaTime);
                    }
                    else
                    {
                        m_StepTime.SetValue(nDeltaTime);
                        m_nGateTime = nDeltaTime;
                    }
                    // m_uConductorDeltaTime は、ここでは処理していない。
                    nResult = 1;
                }
            }
            catch (Exception)
            {
                strErrorMsg = "デルタタイムの指定が不正です。[ 1 ～ 268435455 ] の範囲の値を指定してください。";
                nResult = -1;
            }
            return nResult;
        }

        // Velocity を取得する。
        //    0 ～ 127 の範囲の値を、Velocity に設定する。
        //    Velocity の取得に成功すれば 1 を返す。
        //    ベロシティの指定が無ければ 0 を返す。
        private int SetVelocity(string strParam, out string strErrorMsg)
        {
            // Same pattern as SetGateTime with the "Vel" prefix and the MIDI data range 0–127:
            // "Vel96" stores 96 and returns 1, and "Vel128" returns -1.
            int nResult = 0;
            strErrorMsg = string.Empty;
            try
            {
                if (strParam.StartsWith("Vel", StringComparison.CurrentCultureIgnoreCase))
                {
                    int nVelocity;
                    if (!int.TryParse(strParam.Substring("Vel".Length), out nVelocity))
                    {
                        // 整数に変換できない。
                        throw new UserException(-1);
                    }
                    if (nVelocity < 0)
                    {
                        // 値が 0 より小さい。
                        throw new UserException(-2);
                    }
                    if (nVelocity > 127)
                    {
                        // 値が 127 より大きい。
                        throw new UserException(-3);
                    }
                    m_nVelocity = nVelocity;
                    nResult = 1;
                }
            }
            catch (Exception)
            {
                strErrorMsg = "ベロシティの指定が不正です。[ 0 ～ 127 ] の範囲の値を指定してください。";
                nResult = -1;
            }
            return nResult;
        }

        /// <summary>
        /// Classifies one trailing token of a note. Probes run in the order gate, step, delta,
        /// velocity, and the first probe that claims the token wins. The ref flags are owned by the
        /// caller and keep their values across calls for one note, so a second token of the same
        /// kind is rejected. It returns Unknown when no probe claims the token, which ends the
        /// caller's parameter loop, and Error with strErrorMsg set when it fails.
        /// </summary>
        private ParamOfNote SetParamOfNote(
            string strParam, bool fRest,
            ref bool fGateTimeAlready, ref bool fStepTimeAlready, ref bool fDeltaTimeAlready, ref bool fVelocityAlready,
            out string strErrorMsg)
        {
            ParamOfNote retParamOfNote = ParamOfNote.Unknown;
            strErrorMsg = string.Empty;
            try
            {
                string strMessage;
                // Each Set method stores its value into the shared field before the duplicate
                // check runs, so the field already holds the new value when the duplicate error is
                // reported.
                int nRet = SetGateTime(strParam, out strMessage);
                if (nRet > 0)
                {
                    // GateTime を取得できた。
                    if (fGateTimeAlready)
                    {
                        // ゲートタイムが重複して指定されている。
                        throw new UserException(-1, "ゲートタイムが重複して指定されています。");
                    }
                    fGateTimeAlready = true;
                    return ParamOfNote.GateTime;
                }
                else if (nRet < 0)
                {
                    // GateTime の設定でエラーが発生した。
                    throw new UserException(-2, strMessage);
                }

                nRet = SetStepTime(strParam, out strMessage);
                if (nRet > 0)
                {
                    // StepTime を取得できた。
                    if (fStepTimeAlready)
                    {
                        // ステップタイムが重複して指定されている。
                        throw new UserException(-3, "ステップタイムが重複して指定されています。");
                    }
                    fStepTimeAlready = true;
                    return ParamOfNote.StepTime;
                }
                else if (nRet < 0)
                {
                    // StepTime の設定でエラーが発生した。
                    throw new UserException(-4, strMessage);
                }

                // fRest is passed on so that a delta after a rest adds to the step time instead of
                // replacing the step and gate.
                nRet = SetDeltaTime(strParam, fRest, out strMessage);
                if (nRet > 0)
                {
                    // DeltaTime を取得できた。
                    if (fDeltaTimeAlready)
                    {
                        // デルタタイムが重複して指定されている。
                        throw new UserException(-5, "デルタタイムが重複して指定されています。");
                    }
                    fDeltaTimeAlready = true;
                    return ParamOfNote.DeltaTime;
                }
                else if (nRet < 0)
                {
                    // DeltaTime の設定でエラーが発生した。
                    throw new UserException(-6, strMessage);
                }

                nRet = SetVelocity(strParam, out strMessage);
                if (nRet > 0)
                {
                    // Velocity を取得できた。
                    if (fVelocityAlready)
                    {
                        // ベロシティが重複して指定されている。
                        throw new UserException(-7, "ベロシティが重複して指定されています。");
                    }
                    fVelocityAlready = true;
                    return ParamOfNote.Velocity;
                }
                else if (nRet < 0)
                {
                    // Velocity の設定でエラーが発生した。
                    throw new UserException(-8, strMessage);
                }
            }
            catch (UserException ue)
            {
                retParamOfNote = ParamOfNote.Error;
                strErrorMsg = ue.Message;
            }
            catch (Exception e)
            {
                retParamOfNote = ParamOfNote.Error;
                strErrorMsg = "ノートコマンドを解析中にエラーが発生しました。" + e.Message;
            }
            // Reached only when no probe matched (Unknown) or an exception turned the result into
            // Error. Successful matches return from inside the try.
            return retParamOfNote;
        }

        /// <summary>
        /// Maps a plain letter note to 0 for C through 6 for B, the same order used to index m_nKey
        /// in IsNote. It returns 1 on a match and 0 otherwise, with nKey left at -1.
        /// </summary>
        private int AnalyzeNoteParam(string strPlayText, out int nKey)
        {
            int nResult = 0;
            nKey = -1;

            // strPlayText は、ド、レ、ミ、ファ、ソ、ラ、シ の 
            // いずれかであれば、合格です。
            if (IsCNote(strPlayText, false))
            {
                nKey = 0;
                nResult = 1;
            }
            else if (IsDNote(strPlayText, false))
            {
                nKey = 1;
                nResult = 1;
            }
            else if (IsENote(strPlayText, false))
            {
                nKey = 2;
                nResult = 1;
            }
            else if (IsFNote(strPlayText, false))
            {
                nKey = 3;
                nResult = 1;
            }
            else if (IsGNote(strPlayText, false))
            {
                nKey = 4;
                nResult = 1;
            }
            else if (IsANote(strPlayText, false))
            {
                nKey = 5;
                nResult = 1;
            }
            else if (IsBNote(strPlayText, false))
            {
                nKey = 6;
                nResult = 1;
            }
            return nResult;
        }

        // ノートを解析する。
        //    戻り値は、正常には 1 を返す。
        //    戻り値が 0 の場合は、処理すべきノートではなかったことを表す。
        //    戻り値が 0 未満の場合は、ノートの解析でエラーが発生した。
        public int AnalyzeNoteParam(string strPlayText, out byte bNoteNo, int nTranspose, out bool fRest, out string strErrorMsg)
        {
            // Handles a single token with no trailing parameters. On success it returns 1 with
            // either fRest set or bNoteNo filled; it returns 0 with an empty message when the
            // token is neither a rest nor a note, and the UserException code (-1) on error.
            int nResult = 0;
            bNoteNo = 0;
            fRest = false;
            strErrorMsg = string.Empty;
            try
            {
                int nNoteIndex, nCharIndex;
                if (IsRest(strPlayText, out nCharIndex))
                {
                    fRest = true;
                    nResult = 1;
                }
                else if (IsNote(strPlayText, out nNoteIndex, out nCharIndex))
                {
                    // 音が指定された。
                    if (strPlayText.Length > nCharIndex)
                    {
                        // オクターブが指定された。
                        int nOctave;
                        // Anything after the note name must parse as a whole integer, so a token
                        // like "ド4a" fails here. With no suffix at all, the octave stays as the
                        // last note left it.
                        if (!int.TryParse(strPlayText.Substring(nCharIndex), out nOctave))
                        {
                            throw new UserException(-1, "オクターブの指定が不正です。"
                                + string.Format("[ ド{0} ～ ソ{1} ] の範囲の値を指定してください。", -m_nOctaveOffset, 10 - m_nOctaveOffset));
                        }
                        // m_nOctave is shared state: it is updated here before the range check, so
                        // a later note without an octave digit reuses this octave even if the
                        // current note is rejected. Example with offset 1: suffix "4" gives
                        // m_nOctave 5.
                        m_nOctave = nOctave + m_nOctaveOffset;
                    }

                    // 12 は、１オクターブの音数。
                    // nTranspose は、トランスポーズ分の値。
                    int nNote = (nNoteIndex + 12) % 12 + 12 * (m_nOctave + (((nNoteIndex + 12) / 12) - 1)) + nTranspose;

                    // Example of the formula above: index 13 from IsBxNote, m_nOctave 5 and
                    // transpose 0 gives 25%12=1 plus 12*(5+((25/12)-1)) = 12*6, so nNote is 73. An
                    // index of -1 gives 11 + 12*(m_nOctave-1), which is one octave down. A
                    // transpose can push the value outside 0–127, and that is caught here.
                    if (nNote < 0 || nNote > 127)
                    {
                        // MIDI の音域を超えた音が指定されている。
                        throw new UserException(-1, "MIDI の音域を超えたノートが指定されています。"
                            + string.Format("[ ド{0} ～ ソ{1} ] の範囲の値を指定してください。", -m_nOctaveOffset, 10 - m_nOctaveOffset));
                    }

                    bNoteNo = (byte)nNote;
                    nResult = 1;
                }
            }
            catch (UserException ue)
            {
                // The thrown code is passed on unchanged, so every error in this overload returns
                // -1.
                nResult = ue.Code;
                strErrorMsg = ue.Message;
            }
            catch (Exception e)
            {
                nResult = -1;
                strErrorMsg = "ノートコマンドを解析中にエラーが発生しました。" + e.Message;
            }
            return nResult;
        }

        // ノートを解析して、解析結果を返す。
        //    解析結果は、bNoteNo, strErrorMsg のいずれかに代入して、正常には 1 を返す。
        //    strErrorMsg の値がなく、 0 を返したら、そのノートの解析は失敗。
        //    strErrorMsg の値があり、 0 を返したら、書式が正しくないので、そのノートの解析は失敗。
        //    strErrorMsg の値があり、 -1 を返したら、ノートの解析でプログラム上のエラーが発生したので、そのノートの解析は失敗。
        private int AnalyzeNoteParam(
            string[] strParams, ref int nParamIndex,
            out byte bNoteNo, int nTranspose, out bool fRest, out string strErrorMsg)
        {
            // Parses a note or rest at strParams[nParamIndex] plus its trailing parameters, and
            // moves nParamIndex past everything it consumed. A return of 0 means "not a note
            // here"; it comes from running out of tokens or from a token that is neither a rest
            // nor a note. Valid forms are a note with a delta, a note with both gate and step, or
            // a rest with a delta. A velocity may be added to any of them.
            int nResult = 1;
            bNoteNo = 0;
            fRest = false;
            strErrorMsg = string.Empty;
            try
            {
                int nNoteIndex, nCharIndex;
                // SkipNullParam moves nParamIndex past empty tokens from repeated separators. A
                // negative result here is reported as code 0, the same as a token that is not a
                // note.
                if (SkipNullParam(strParams, ref nParamIndex) < 0)
                {
                    // 空白が多過ぎる。
                    throw new UserException(0);
                }
                // The rest is only flagged here; how long it lasts comes entirely from the delta
                // parameter that must follow.
                if (IsRest(strParams[nParamIndex], out nCharIndex))
                {
                    fRest = true;
                }
                else if (IsNote(strParams[nParamIndex], out nNoteIndex, out nCharIndex))
                {
                    // 音が指定された。
                    if (strParams[nParamIndex].Length > nCharIndex)
                    {
                        // オクターブが指定された。
                        int nOctave;
                        if (!int.TryParse(strParams[nParamIndex].Substring(nCharIndex), out nOctave))
                        {
                            // The index is moved past the bad token before the throw, so a caller
                            // that resumes from nParamIndex does not read it again.
                            nParamIndex++;
                            throw new UserException(-1, "オクターブの指定が不正です。"
                                + string.Format("[ ド{0} ～ ソ{1} ] の範囲の値を指定してください。", -m_nOctaveOffset, 10 - m_nOctaveOffset));
                        }
                        m_nOctave = nOctave + m_nOctaveOffset;
                    }

                    // 12 は、１オクターブの音数。
                    // nTranspose は、トランスポーズ分の値。
                    int nNote = (nNoteIndex + 12) % 12 + 12 * (m_nOctave + (((nNoteIndex + 12) / 12) - 1)) + nTranspose;
                    if (nNote < 0 || nNote > 127)
                    {
                        // MIDI の音域を超えた音が指定されている。
                        nParamIndex++;
                        throw new UserException(-1, "MIDI の音域を超えたノートが指定されています。"
                            + string.Format("[ ド{0} ～ ソ{1} ] の範囲の値を指定してください。", -m_nOctaveOffset, 10 - m_nOctaveOffset));
                    }
                    // The cast is lossless because the check above limits nNote to 0–127.
                    bNoteNo = (byte)nNote;
                }
                else
                {
                    // strParams[nParamIndex] は、ド、レ、ミ、ファ、ソ、ラ、シ 以外。
                    throw new UserException(0);
                }

                // パラメータの解析
                bool fGateTime = false; ;
                // These flags are local to one note and passed by ref into SetParamOfNote, which
                // catches repeated parameters of the same kind within this note.
                bool fStepTime = false;
                bool fDeltaTime = false;
                bool fVelocity = false;

                // The do-while always advances before reading, so the note token itself is never
                // read as a parameter. When the loop ends on Unknown, nParamIndex is left on the
                // token that was not claimed, so the caller can handle it as the next command.
                ParamOfNote paramOfNote;
                do
                {
                    nParamIndex++;
                    if (SkipNullParam(strParams, ref nParamIndex) < 0)
                    {
                        break;
                    }
                    // Each call may already have changed m_nGateTime, m_StepTime or m_nVelocity.
                    // Those changes stay in place even when a later token or one of the checks
                    // below fails.
                    paramOfNote = SetParamOfNote(strParams[nParamIndex], fRest, ref fGateTime, ref fStepTime, ref fDeltaTime, ref fVelocity, out strErrorMsg);
                    if (paramOfNote == ParamOfNote.Error)
                    {
                        throw new UserException(-1, strErrorMsg);
                    }
                } while (paramOfNote != ParamOfNote.Unknown);

                // A length is required: without a gate or a delta, nothing would set how long the
                // note sounds.
                if (!fGateTime && !fDeltaTime)
                {
                    throw new UserException(-1, "ゲートタイム、または、デルタタイムの指定がありません。");
                }
                // The delta alone sets both gate and step, so giving a gate or step as well would
                // be contradictory.
                if (fDeltaTime && fGateTime)
                {
                    // デルタタイムが指定されて、なおかつ、ゲートタイムも指定されていると、エラー。
                    // デルタタイムとゲートタイムを同時に指定することはできません。
                    throw new UserException(-1, "デルタタイムとゲートタイムが重複して指定されています。デルタタイムとゲートタイムを同時に指定することはできません。");
                }
                if (fDeltaTime && fStepTime)
                {
                    // デルタタイムが指定されて、なおかつ、ステップタイムも指定されていると、エラー。
                    // デルタタイムとステップタイムを同時に指定することはできません。
                    throw new UserException(-1, "デルタタイムとステップタイムが重複して指定されています。デルタタイムとステップタイムを同時に指定することはできません。");
                }
                // A rest has no sound to gate; its only length is the delta added to the step
                // time.
                if (fRest && fGateTime)
                {
                    // 休符であると、ゲートタイムを指定することはできない、エラー。
                    // 休符に対してゲートタイムを指定することはできません。休符に対しては、デルタタイムのみ指定可能です。( 例 ：休 480 ) 
                    throw new UserException(-1, "休符に対してゲートタイムを指定することはできません。休符に対しては、デルタタイムのみ指定可能です。( 例 ：休 480 ) ");
                }
                if (fRest && fStepTime)
                {
                    // 休符であると、ステップタイムを指定することはできない、エラー。
                    // 休符に対してステップタイムを指定することはできません。休符に対しては、デルタタイムのみ指定可能です。( 例 ：休 480 ) 
                    throw new UserException(-1, "休符に対してステップタイムを指定することはできません。休符に対しては、デルタタイムのみ指定可能です。( 例 ：休 480 ) ");
                }
                // Gate and step go together, so "ド4 GT240 ST480" is valid, and either one alone is
                // rejected.
                if (fGateTime && !fStepTime)
                {
                    // ゲートタイムが指定されていて、ステップタイムが指定されていない、エラー。
                    throw new UserException(-1, "ステップタイムが指定されていません。ゲートタイムとステップタイムは、必ずセットで指定する必要があります。");
                }
                if (!fGateTime && fStepTime)
                {
                    // ゲートタイムが指定されていなくて、ステップタイムが指定されている、エラー。
                    throw new UserException(-1, "ゲートタイムが指定されていません。ゲートタイムとステップタイムは、必ずセットで指定する必要があります。");
                }
            }
            catch (UserException ue)
            {
                // Every check above throws with code -1, and the format failures throw 0, which
                // the caller reads as "not a note".
                nResult = ue.Code;
                strErrorMsg = ue.Message;
            }
            catch (Exception e)
            {
                nResult = -1;
                strErrorMsg = "ノートコマンドを解析中にエラーが発生しました。" + e.Message;
            }
            return nResult;
        }

        // ノートを書き込む。
        private CommandResult WriteNoteOnEvent(
            SmfWriter smfWriter, string[] strParams, ref int nParamIndex,
            int nTranspose, out string strErrorMsg)
        {
            // Parses the note and writes it. Before the note-on, any playing notes whose gate ends
            // within the previous step (m_StepTime.OldValue) are turned off. What is left of that
            // step becomes the note-on's delta time, and the new note is added to
            // m_PlayingNoteList with the current gate time. A rest writes no event, but its step
            // still moves the conductor time forward.
            CommandResult result = CommandResult.Success;
            strErrorMsg = string.Empty;
            try
            {
                int nResult;
                byte bNoteNo;
                bool fRest;
                nResult = AnalyzeNoteParam(strParams, ref nParamIndex, out bNoteNo, nTranspose, out fRest, out strErrorMsg);
                // A 0 from parsing becomes CommandResult.Unknown with no message, so the caller
                // can try another kind of command on the same token.
                if (nResult == 0)
                {
                    throw new UserException(CommandResult.Unknown);
                }
                if (nResult < 0)
                {
                    throw new UserException(CommandResult.CommandError, strErrorMsg);
                }

                // The CommandResult is carried in the exception's Object and cast back in the
                // catch below.
                if (!fRest)
                {
                    // NoteOff イベントを済ませます。
                    int nStepTimeParSurplus = WriteNoteOffEvents(smfWriter, m_StepTime.OldValue, out strErrorMsg);
                    // A negative value is an error code. Otherwise it is the part of the previous
                    // step not used up by note-off deltas, so the note-on lands exactly one step
                    // after the previous event.
                    if (nStepTimeParSurplus < 0)
                    {
                        throw new UserException(CommandResult.WriteError, strErrorMsg);
                    }

                    // NoteOn イベントを書き込む。
                    if (smfWriter.WriteNoteOnEvent((uint)nStepTimeParSurplus, (byte)m_nChannelNo, bNoteNo, (byte)m_nVelocity) < 0)
                    {
                        throw new UserException(CommandResult.WriteError, "ノートオンコマンドを書き込み中にエラーが発生しました。");
                    }
                    // A negative result from Add is reported as too many simultaneous notes, with
                    // the limit taken from MaxLength. The note-on has already been written at that
                    // point.
                    if (m_PlayingNoteList.Add(bNoteNo, m_nChannelNo, m_nGateTime) < 0)
                    {
                        throw new UserException(CommandResult.CommandError,
                            string.Format("同時発音数が多過ぎます。同時に発音可能なノート数は {0} 音です。", m_PlayingNoteList.MaxLength));
                    }
                }
                // This runs for notes and rests alike, so the conductor time tracks every step
                // even when no MIDI event was written.
                m_uConductorDeltaTime += (uint)m_StepTime.CurrentValue;
            }
            catch (UserException ue)
            {
                // Every UserException thrown in this method carries a CommandResult, so the cast
                // holds.
                result = (CommandResult)ue.Object;
                strErrorMsg = ue.Message;
            }
            catch (Exception e)
            {
                result = CommandResult.FatalError;
                strErrorMsg = "ノートオンコマンドを書き込み中にエラーが発生しました。" + e.Message;
            }
            return result;
        }

        /// <summary>
        /// Chords accept only a delta and a velocity. Any token that claims the GT or ST prefix is
        /// rejected, even a malformed one, because the check is != 0 rather than &gt; 0. The delta
        /// is parsed as a non-rest, so it sets both the step and the gate time.
        /// </summary>
        private ParamOfChord SetParamOfChord(string strParam, ref bool fDeltaTimeAlready, ref bool fVelocityAlready, out string strErrorMsg)
        {
            ParamOfChord retParamOfChord = ParamOfChord.Unknown;
            strErrorMsg = string.Empty;
            try
            {
                string strMessage;
                int nRet = SetGateTime(strParam, out strMessage);
                if (nRet != 0)
                {
                    // コードに対して、ゲートタイムを指定することはできません。
                    throw new UserException(-1, "コードに対してゲートタイムを指定することはできません。コードに対しては、デルタタイムのみ指定可能です。( 例 ：C 480 ) ");
                }

                nRet = SetStepTime(strParam, out strMessage);
                if (nRet != 0)
                {
                    // コードに対して、ステップタイムを指定することはできません。
                    throw new UserException(-2, "コードに対してステップタイムを指定することはできません。コードに対しては、デルタタイムのみ指定可能です。( 例 ：C 480 ) ");
                }

                // SetGateTime and SetStepTime were already called on this token, so a well-formed
                // GT or ST value is stored before the rejection is thrown.
                nRet = SetDeltaTime(strParam, false, out strMessage);
                if (nRet > 0)
                {
                    // DeltaTime を取得できた。
                    if (fDeltaTimeAlready)
                    {
                        // デルタタイムが重複して指定されている。
                        throw new UserException(-3, "デルタタイムが重複して指定されています。");
                    }
                    fDeltaTimeAlready = true;
                    return ParamOfChord.DeltaTime;
                }
                else if (nRet < 0)
                {
                    // DeltaTime の設定でエラーが発生した。
                    throw new UserException(-4, strMessage);
                }

                nRet = SetVelocity(strParam, out strMessage);
                if (nRet > 0)
                {
                    // Velocity を取得できた。
                    if (fVelocityAlready)
                    {
                        // ベロシティが重複して指定されている。
                        throw new UserException(-5, "ベロシティが重複して指定されています。");
                    }
                    fVelocityAlready = true;
                    return ParamOfChord.Velocity;
                }
                else if (nRet < 0)
                {
                    // Velocity の設定でエラーが発生した。
                    throw new UserException(-6, strMessage);
                }
            }
            catch (UserException ue)
            {
                retParamOfChord = ParamOfChord.Error;
                strErrorMsg = ue.Message;
            }
            catch (Exception e)
            {
                retParamOfChord = ParamOfChord.Error;
                strErrorMsg = "コードコマンドを解析中にエラーが発生しました。" + e.Message;
            }
            return retParamOfChord;
        }

        // コードを解析して、解析結果を返す。
        //    解析結果は、chord, strErrorMsg のいずれかに代入して、正常には 1 を返す。
        //    strErrorMsg の値がなく、 0 を返したら、そのコードの解析は失敗。
        //    strErrorMsg の値があり、 0 を返したら、書式が正しくないので、そのコードの解析は失敗。
        //    strErrorMsg の値があり、 -1 を返したら、ノートの解析でプログラム上のエラーが発生したので、そのコードの解析は失敗。
        private int AnalyzeChordParam(string[] strParams, ref int nParamIndex, out Chord chord, out string strErrorMsg)
        {
            // Same return convention as the note array overload. "NC" gives a null chord, and any
            // other token must build a Chord whose IsChord is true, otherwise the result is 0.
            // After the chord, the same do-while parameter loop runs and leaves nParamIndex on the
            // first token it does not claim. A delta is required.
            int nResult = 1;
            chord = null;
            strErrorMsg = string.Empty;
            try
            {
                // コードを解析する。
                if (SkipNullParam(strParams, ref nParamIndex) < 0)
                {
                    // 空白が多過ぎる。
                    throw new UserException(0);
                }
                // A null chord stands for "no chord" and is passed on to CreateAccompChordItem as
                // null.
                if (strParams[nParamIndex].Equals("NC", StringComparison.CurrentCultureIgnoreCase))
                {
                    // NC ( NoChord )
                    chord = null;
                }
                else
                {
                    // コードを解析する。
                    chord = new Chord(strParams[nParamIndex]);
                    if (!chord.IsChord)
                    {
                        // コードとしては解析できませんでした。
                        throw new UserException(0);
                    }
                }

                bool fDeltaTime = false;
                bool fVelocity = false;
                ParamOfChord paramOfChord;
                do
                {
                    nParamIndex++;
                    if (SkipNullParam(strParams, ref nParamIndex) < 0)
                    {
                        break;
                    }
                    paramOfChord = SetParamOfChord(strParams[nParamIndex], ref fDeltaTime, ref fVelocity, out strErrorMsg);
                    if (paramOfChord == ParamOfChord.Error)
                    {
                        throw new UserException(-1, strErrorMsg);
                    }
                } while (paramOfChord != ParamOfChord.Unknown);

                // Without a delta no step is set for this chord, so the accompaniment and
                // conductor timing would not advance.
                if (!fDeltaTime)
                {
                    // デルタタイムが指定されていない。
                    throw new UserException(-1, "デルタタイムの指定がありません。");
                }
            }
            catch (UserException ue)
            {
                nResult = ue.Code;
                strErrorMsg = ue.Message;
            }
            catch (Exception e)
            {
                nResult = -1;
                strErrorMsg = "コードコマンドを解析中にエラーが発生しました。" + e.Message;
            }
            return nResult;
        }

        // コードを解析して、解析結果を返す。
        //    解析結果は、chord に代入して、正常には 1 を返す。
        //    コードとして解析できなければ 0 を返す。
        private int AnalyzeChordParam(string strPlayText, out Chord chord)
        {
            // Checks only the chord symbol and reads no parameters. It returns 1 with a null chord
            // for "NC", 1 with the parsed chord, or 0 when the text is not a chord (the Chord
            // object is still returned in that case).
            int nResult = 1;
            chord = null;
            // strPlayText は、NC、または、C D E F G A B などで始まっていれば、合格
            if (strPlayText.Equals("NC", StringComparison.CurrentCultureIgnoreCase))
            {
                // NC ( NoChord )
            }
            else
            {
                // コードを解析する。
                chord = new Chord(strPlayText);
                // IsChord is what decides: building the Chord itself does not signal failure here.
                if (!chord.IsChord)
                {
                    // コードとしては解析できませんでした。
                    nResult = 0;
                }
            }
            return nResult;
        }

        // コードをセットする。
        private CommandResult SetChord(RichTextBox richTextBox, IntPtr hWnd, int nTranspose, int nRange,
            ref PlayText currentPlayText, ref PlayText previousPlayText, out string strErrorMsg)
        {
            // Builds the playback object for the text currently selected in the editor. A chord
            // symbol replaces currentPlayText with a new ChordPlayText after saving a copy of it
            // in previousPlayText. Text that is not a chord is appended to an existing
            // ChordPlayText. Anything else leaves both objects as they were and returns Unknown.
            CommandResult result = CommandResult.Unknown;
            strErrorMsg = string.Empty;
            try
            {
                Chord chord;

                int nResult = AnalyzeChordParam(richTextBox.SelectedText, out chord);
                if (nResult > 0)
                {
                    // コード
                    #region コード

                    // 現在の PlayText の一時保存
                    previousPlayText = (PlayText)currentPlayText.Clone();

                    // It stays null for "NC", so the ChordPlayText is created with no MIDI notes.
                    byte[] bMidiNotes = null;

                    if (chord != null)
                    {
                        // nRange is passed straight to GetMidiNotes together with every chord
                        // tone. A negative return aborts the whole selection, and the caught
                        // exception is reported as CommandError.
                        if (ChordPlay2.GetMidiNotes(out bMidiNotes, chord.Base, chord.IsBase, chord.Root,
                                                                  chord.Second, chord.Third, chord.Fourth, chord.Fifth,
                                                                  chord.Sixth, chord.Seventh, chord.Ninth, chord.Eleventh,
                                                                  chord.Thirteenth, nRange) < 0)
                        {
                            throw new UserException(-1, "コードの MIDI データの生成に失敗しました。");
                        }
                    }
                    // コードの再生データを作る。
                    currentPlayText = new ChordPlayText(
                        hWnd,
                        richTextBox.SelectionStart, richTextBox.SelectionLength,
                        bMidiNotes, m_nChannelNo, m_nVelocity);
                    #endregion
                    // The ChordPlayText records the selection start and length, tying playback to
                    // that span of the editor text.
                    result = CommandResult.Success;
                }
                else if (nResult == 0 && currentPlayText is ChordPlayText)
                {
                    // コード進行などのコードの続き
                    ChordPlayText chordPlayText = (ChordPlayText)currentPlayText;
                    // The velocity is read back from the ChordPlayText after AddText, so a
                    // velocity given in the added text carries over to the shared velocity for
                    // later commands.
                    result = chordPlayText.AddText(richTextBox.SelectedText, out strErrorMsg);
                    m_nVelocity = chordPlayText.Velocity;
                }
            }
            catch (Exception e)
            {
                strErrorMsg = e.Message;
                result = CommandResult.CommandError;
            }
            return result;
        }

        // コードを書き込む。
        private CommandResult WriteChordEvent(
            Accomp accomp, AccompChordItem accompChordItemCreator, string[] strParams, ref int nParamIndex,
            MusicalTime musicalTime, double percentageOfUpdateDistanceAtRoundBaseNoteIndex,
            out string strErrorMsg)
        {
            // Parses a chord with its parameters and appends one accompaniment item to
            // accomp.Items. The item is built from the chord, the channel, m_StepTime.Value and
            // the current velocity, with the last item already in the list as the previous one. It
            // then adds the step to the conductor time. Items are appended in call order, so the
            // calls must follow the order of the text.
            CommandResult result = CommandResult.Success;
            strErrorMsg = string.Empty;
            try
            {
                Chord chord;
                // Parsing updates m_StepTime and m_nVelocity before the item is created, so the
                // item uses this chord's delta and velocity.
                int nResult = AnalyzeChordParam(strParams, ref nParamIndex, out chord, out strErrorMsg);
                if (nResult == 0)
                {
                    throw new UserException(CommandResult.Unknown);
                }
                if (nResult < 0)
                {
                    throw new UserException(CommandResult.CommandError, strErrorMsg);
                }

                // 伴奏用ＭＩＤＩデータを書き込む。
                AccompChordItem accompChordItem = accompChordItemCreator.CreateAccompChordItem(
                    chord, (byte)m_nChannelNo, (uint)m_StepTime.Value, m_nVelocity, accomp.GetLastAccompChordItem());

                // 小節番号、および、拍番号をセットする。
                accompChordItem.MusicalTime = musicalTime;
                // The bar/beat position and the percentage are set after creation and before the
                // item goes into the list. The musicalTime reference passed in is assigned as is.
                accompChordItem.PercentageOfDistanceAfterRoundAtRoundBaseNoteIndex = percentageOfUpdateDistanceAtRoundBaseNoteIndex;

                // 伴奏用ＭＩＤＩデータを挿入する。
                accomp.Items.Add(accompChordItem);

                // 指揮者用ＭＩＤＩデータのイベントを処理する。
                // これは、曲の進行度を作るために利用するので、ＭＩＤＩ演奏オンリー設定の時も処理する。キャンセルしない。
                m_uConductorDeltaTime += (uint)m_StepTime.CurrentValue;
            }
            catch (UserException ue)
            {
                // Every UserException thrown in this method carries a CommandResult in Object.
                result = (CommandResult)ue.Object;
                strErrorMsg = ue.Message;
            }
            catch (Exception e)
            {
                result = CommandResult.FatalError;
                strErrorMsg = "コードコマンドを書き込み中にエラーが発生しました。" + e.Message;
            }
            return result;
        }

        // 演奏中のノートの消音コマンドを書き込む。
        private int WriteNoteOffEvents(SmfWriter smfWriter, int nGateTimeReduce, out string strErrorMsg)
        {
            // Turns off the notes that ReduceGateTime returns for a step of nGateTimeReduce. The
            // first note's delta is its GateTime plus the step, and each later delta is the
            // difference from the note before it. For example, a step of 480 with returned gate
            // times -240 and -120 writes deltas 240 and 120 and returns 120. The returned
            // remainder becomes the delta of the next event.
            int retDeltaTimeRest = nGateTimeReduce;
            strErrorMsg = string.Empty;
            try
            {
                // ReduceGateTime works on the shared list, and the deltas below are only valid if
                // the returned notes are ordered by GateTime.
                PlayingNote[] listPlayingNotes = m_PlayingNoteList.ReduceGateTime(nGateTimeReduce);

                int nDeltaTime;
                for (int i = 0; i < listPlayingNotes.Length; i++)
                {
                    nDeltaTime = (i == 0)
                        ? listPlayingNotes[i].GateTime + nGateTimeReduce
                        : listPlayingNotes[i].GateTime - listPlayingNotes[i - 1].GateTime;
                    if (smfWriter.WriteNoteOffEvent((uint)nDeltaTime,
                        (byte)listPlayingNotes[i].ChannelNo, (byte)listPlayingNotes[i].NoteNo) < 0)
                    {
                        throw new UserException(-1, "ノートオフコマンドを書き込み中にエラーが発生しました。");
                    }
                    // The caller reads a negative value as an error code. The running remainder is
                    // replaced by ue.Code only when a write fails.
                    retDeltaTimeRest -= nDeltaTime;
                }
                // Clears only the notes that were just turned off. Notes still sounding stay in
                // the list for later steps.
                m_PlayingNoteList.ClearOffNotes();
            }
            catch (UserException ue)
            {
                retDeltaTimeRest = ue.Code;
                strErrorMsg = ue.Message;
            }
            catch (Exception e)
            {
                retDeltaTimeRest = -1;
                strErrorMsg = "ノートオフコマンドを書き込み中にエラーが発生しました。" + e.Message;
            }
            return retDeltaTimeRest;
        }

        // 演奏中の全てのノートの消音コマンドを書き込む。
        private int WriteNoteOffEvents(SmfWriter smfWriter, out string strErrorMsg)
        {
            // Turns off every note still playing, with deltas chained the same way as in the other
            // overload, and returns the sum of the deltas. For example, gate times 240 and 480
            // write deltas 240 and 240 and return 480. The whole list is cleared afterwards.
            int retDeltaTime_Sum = 0;
            strErrorMsg = string.Empty;
            try
            {
                PlayingNote[] listPlayingNotes = m_PlayingNoteList.PlayingNotes;

                int nDeltaTime;
                for (int i = 0; i < listPlayingNotes.Length; i++)
                {
                    nDeltaTime = (i == 0) ? listPlayingNotes[i].GateTime : listPlayingNotes[i].GateTime - listPlayingNotes[i - 1].GateTime;
                    if (smfWriter.WriteNoteOffEvent((uint)nDeltaTime,
                        (byte)listPlayingNotes[i].ChannelNo, (byte)listPlayingNotes[i].NoteNo) < 0)
                    {
                        throw new UserException(-1, "ノートオフコマンドを書き込み中にエラーが発生しました。");
                    }
                    retDeltaTime_Sum += nDeltaTime;
                }
                // Clearing everything here leaves no note open, which the end of the track
                // requires.
                m_PlayingNoteList.Clear();
            }
            catch (UserException ue)
            {
                retDeltaTime_Sum = ue.Code;
                strErrorMsg = ue.Message;
            }
            catch (Exception e)
            {
                retDeltaTime_Sum = -1;
                strErrorMsg = "ノートオフコマンドを書き込み中にエラーが発生しました。" + e.Message;
            }
            return retDeltaTime_Sum;
        }

        // トラックの終端情報を書き込む。
        private int WriteEndOfTrackChunkEvent(SmfWriter smfWriter, out string strErrorMsg)
        {
            // Must be the last write on the track: it turns off every playing note and then writes
            // the end-of-track event.
            int nResult = 1;
            try
            {
                // 演奏中の全てのノートにノートオフイベントを書き込む。
                int nDeltaTimeTotal = WriteNoteOffEvents(smfWriter, out strErrorMsg);
                if (nDeltaTimeTotal < 0)
                {
                    // エラー
                    throw new UserException(-1, strErrorMsg);
                }

                // The end-of-track delta is whatever part of the current step the note-offs did
                // not use. For example, a step of 960 and note-offs totalling 480 give 480; a
                // negative remainder is written as 0.
                nDeltaTimeTotal = m_StepTime.Value - nDeltaTimeTotal;
                if (smfWriter.WriteEndOfTrackChunkEvent((nDeltaTimeTotal > 0) ? (uint)nDeltaTimeTotal : 0) < 0)
                {
                    throw new UserException(-1, "トラックの終端情報を書き込み中にエラーが発生しました。");
                }
            }
            catch (UserException ue)
            {
                nResult = ue.Code;
                strErrorMsg = ue.Message;
            }
            catch (Exception e)
            {
                nResult = -1;
                strErrorMsg = "トラックの終端情報を書き込み中にエラーが発生しました。" + e.Message;
            }
            return nResult;
        }
    }
}

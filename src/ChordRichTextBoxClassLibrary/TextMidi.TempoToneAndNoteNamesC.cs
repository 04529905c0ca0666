/*
 * Reads the script in m_ChordRichTextBox from its first line up to the caret and applies the
 * settings that a given track has reached there. TEMPO yields a microseconds-per-beat value. TONE
 * and channel commands drive MidiPlay.ProgramChange and m_nChannelNo, and note commands set
 * m_nOctave and per-note parameters. Each scanner strips '//' comments, walks its matches from
 * left to right and validates 'NAME = value'. On failure it selects the bad line and returns a
 * negative code with a message. Token handlers replace the current PlayText when a command word is
 * selected, and predicates recognise Do and Re spellings with accidentals, giving a semitone
 * offset and the characters consumed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using MidiPlayClassLibrary;

namespace ChordRichTextBoxClassLibrary
{
  public partial class TextMidi : IDisposable
  {
    /// <summary>
    /// Returns 0 and the tempo in effect for nTargetTrackNo at the caret, or a negative code with
    /// strErrorMsg. Every matching TEMPO before the caret overwrites dwTempo, so the last one wins;
    /// if there is none, the default stays. Codes -1 and -3 mean a missing value, -2 a missing '=',
    /// -4 a non-number, and -5 and -6 a value outside 1..MaxTempo. Any other exception gives -1.
    /// </summary>
    public int SetTempo(//
      int nTargetTrackNo,//
      out uint dwTempo,//
      out string strErrorMsg)
    {
      int nRetCode = 0;
      // 60000000 / 80 = 750000 microseconds per beat, kept when no TEMPO for the track is reached
      // before the caret.
      dwTempo = 60000000/80;//---+++ 80 BPM を指定
      strErrorMsg = String.Empty;

      try {
        int nTrackNo = 0;
        // Lines are scanned through the caret line inclusive. nTrackNo is declared outside the
        // loop, so whatever track number GetCurrentTrackNo leaves in it carries over to later
        // lines.
        for(int j = 0; j <= m_ChordRichTextBox.CurrentLineNo; j++)
        {
          string line = m_ChordRichTextBox.Lines[j];
          int nIndex = line.IndexOf("//");
          // Text from '//' onward is dropped, then ASCII space, ideographic space (U+3000) and tab
          // are trimmed from both ends; for example '  Tempo=90 // slow' becomes 'Tempo=90'.
          string strLine = (nIndex >= 0 ? line.Remove(nIndex) : line).Trim(new char[]{' ', '\u3000', '\t'});

          int nStartIndex = 0;
          // The third argument is one less than the index of the next 'Tempo' (any case) from
          // nStartIndex, or -2 when none is left. On the caret line a match counts only if it
          // starts before CurrentColumn, so commands after the caret are ignored.
          while((nIndex = this.GetCurrentTrackNo(strLine, nStartIndex,
            strLine.IndexOf("Tempo", nStartIndex, StringComparison.CurrentCultureIgnoreCase) - 1, ref nTrackNo)) >= 0
            && (j != m_ChordRichTextBox.CurrentLineNo || nIndex < m_ChordRichTextBox.CurrentColumn))
          {
            // Only matches in nTargetTrackNo are parsed; TEMPO commands of other tracks are passed
            // over unchecked.
            if(nTrackNo == nTargetTrackNo)
            {
              // Padding '=' with spaces makes 'Tempo=120', 'Tempo =120' and 'Tempo = 120' split
              // alike. Entry 0 is taken to be the command word, and repeated separators leave
              // empty entries: 'Tempo = 120' gives ['Tempo','','=','','120'], and SkipNullParam
              // steps over the blanks.
              string[] strParams = strLine.Substring(nIndex).Replace("=", " = ")
                .Split(new char[]{' ', '\u3000', '\t'});
              int nNumeral;

              int nParamIndex = 1;
              // A 1-based line number and the stripped line, appended to every error message so
              // the user can find the command.
              string strPosLine = string.Format("{0} 行目： \"{1}\"",//
                (j + 1), strLine);

              // A negative result from SkipNullParam is treated as nothing following the command
              // word, for example a bare 'Tempo'.
              if(SkipNullParam(strParams, ref nParamIndex) < 0)
              {
                throw new UserExceptionClassLibrary.UserException(-1, j, //
                  "TEMPO コマンドの値が記述されていません。" + Environment.NewLine + strPosLine);
              }
              else
              {
                // The first non-blank token must be exactly '='. A value written without it, such
                // as 'Tempo 120', fails with -2.
                if(!strParams[nParamIndex++].Equals("="))
                {
                  throw new UserExceptionClassLibrary.UserException(-2, j, //
                    "TEMPO コマンドの値をイコール ( \"=\" ) で指定してください。( 例 ：TEMPO=60 ) " //
                    + Environment.NewLine + strPosLine);
                }
                else
                {
                  if(SkipNullParam(strParams, ref nParamIndex) < 0)
                  {
                    throw new UserExceptionClassLibrary.UserException(-3, j, //
                      "TEMPO コマンドの値が記述されていません。" + Environment.NewLine + strPosLine);
                  }
                  else
                  {
                    // TryParse rejects decimals, and also text joined to the number such as
                    // '120bpm', because only blanks separate tokens.
                    if(!Int32.TryParse(strParams[nParamIndex++], out nNumeral))
                    {
                      throw new UserExceptionClassLibrary.UserException(-4, j, //
                        string.Format("TEMPO コマンドの値が不正です。[ 1 ～ {0} ] の範囲の値を指定してください。", MaxTempo) //
                        + Environment.NewLine + strPosLine); 
                    }
                    else
                    {
                      if(nNumeral < 1)
                      {
                        throw new UserExceptionClassLibrary.UserException(-5, j, //
                          string.Format("TEMPO コマンドの値が不正です。[ 1 ～ {0} ] の範囲の値を指定してください。", MaxTempo) //
                          + Environment.NewLine + strPosLine);
                      }
                      else if(nNumeral > MaxTempo)
                      {
                        throw new UserExceptionClassLibrary.UserException(-6, j, //
                          string.Format("TEMPO コマンドの値が不正です。[ 1 ～ {0} ] の範囲の値を指定してください。", MaxTempo) //
                          + Environment.NewLine + strPosLine);
                      }
                      else
                      {															
                        // Integer division into microseconds per beat: TEMPO=120 gives 500000, and
                        // TEMPO=90 gives 666666 after truncation.
                        dwTempo = (uint)(60000000/nNumeral);
                      }
                    }
                  }
                }
              }
            }

            // Five is the length of 'Tempo'; resuming past it keeps the same match from being
            // found again.
            nStartIndex = nIndex + 5;
          }
        }
      }
      catch(UserExceptionClassLibrary.UserException e)
      {
        // e.Object carries the zero-based line index j supplied at the throw, so the offending
        // line is highlighted before the code and message are returned.
        this.m_ChordRichTextBox.SelectLine((int)e.Object);
        nRetCode = e.Code;
        strErrorMsg = e.Message;
      }
      catch(Exception e)
      {
        // Anything other than a UserException is reported as -1 with the exception's own message
        // appended.
        nRetCode = -1;
        strErrorMsg = "TEMPO コマンドを解析中にエラーが発生しました。" + e.Message;
      }

      return nRetCode;
    }

    /// <summary>
    /// Token handler in which the selected text is one token of the script. A 'Tempo' token (any
    /// case) starts a new TempoPlayText at the selection's start and length and returns Success.
    /// Later tokens go to that object's AddText while it stays current, and AddText's result is
    /// returned. Any other token leaves both references untouched and returns Unknown.
    /// </summary>
    private CommandResult SetTempo(RichTextBox richTextBox, nint hWnd,
      ref PlayText currentPlayText, ref PlayText previousPlayText, out string strErrorMsg)
    {
      CommandResult commandResult = CommandResult.Unknown;

      strErrorMsg = String.Empty;

      if(richTextBox.SelectedText.Equals("Tempo", StringComparison.CurrentCultureIgnoreCase))
      {
        // The clone must be taken before currentPlayText is replaced. Both are ref parameters, so
        // without it the caller would no longer hold the previous entry.
        previousPlayText = (PlayText)currentPlayText.Clone();
        currentPlayText = new TempoPlayText(hWnd, richTextBox.SelectionStart, richTextBox.SelectionLength);
        commandResult = CommandResult.Success;
      }
      else if(currentPlayText is TempoPlayText)
      {
        commandResult = currentPlayText.AddText(richTextBox.SelectedText, out strErrorMsg);
      }
      return commandResult;
    }

    /// <summary>
    /// Same scheme as the tempo handler, applied to 'Tone'. The new TonePlayText takes m_nChannelNo
    /// as it is at this moment, so a channel change must already be applied when the Tone token is
    /// handled.
    /// </summary>
    private CommandResult SetToneNo(RichTextBox richTextBox, nint hWnd,
      ref PlayText currentPlayText, ref PlayText previousPlayText, out string strErrorMsg)
    {
      CommandResult commandResult = CommandResult.Unknown;
      
      strErrorMsg = String.Empty;
      
      if(richTextBox.SelectedText.Equals("Tone", StringComparison.CurrentCultureIgnoreCase))
      {
        previousPlayText = (PlayText)currentPlayText.Clone();
        currentPlayText = new TonePlayText(hWnd, richTextBox.SelectionStart, richTextBox.SelectionLength, this.m_nChannelNo);
        commandResult = CommandResult.Success;
      }
      else if(currentPlayText is TonePlayText)
      {
        commandResult = currentPlayText.AddText(richTextBox.SelectedText, out strErrorMsg);
      }
      return commandResult;
    }

    /// <summary>
    /// Sends a program change for every TONE of nTargetTrackNo found before the caret, in text
    /// order, so the instrument left on the channel is the last one. Values in other tracks are not
    /// checked. Return codes follow the tempo scanner, with a range of 1..128.
    /// </summary>
    public int SetToneNo(//
      int nTargetTrackNo,//
      MidiPlay midiPlay,//
      out string strErrorMsg)
    {
      int nRetCode = 0;
      strErrorMsg = String.Empty;

      try {
        int nTrackNo = 0;
        for(int j = 0; j <= m_ChordRichTextBox.CurrentLineNo; j++)
        {
          string line = m_ChordRichTextBox.Lines[j];
          int nIndex = line.IndexOf("//");
          string strLine = (nIndex >= 0 ? line.Remove(nIndex) : line)
            .Trim(new char[]{' ', '\u3000', '\t'});

          int nStartIndex = 0;
          // The end argument is one less than the index of the next 'Tone' (any case). On the
          // caret line, a match at or after CurrentColumn ends the scan.
          while((nIndex = this.GetCurrentTrackNo(strLine, nStartIndex,
            strLine.IndexOf("Tone", nStartIndex, StringComparison.CurrentCultureIgnoreCase) - 1, ref nTrackNo)) >= 0
            && (j != m_ChordRichTextBox.CurrentLineNo || nIndex < m_ChordRichTextBox.CurrentColumn))
          {
            if(nTrackNo == nTargetTrackNo)
            {
              // Same '=' padding and split as the tempo scanner; entry 0 is taken as the command
              // word.
              string[] strParams = strLine.Substring(nIndex).Replace("=", " = ")
                .Split(new char[]{' ', '\u3000', '\t'});
              int nNumeral;

              int nParamIndex = 1;
              string strPosLine = string.Format("{0} 行目： \"{1}\"",//
                (j + 1), strLine);
              
              if(SkipNullParam(strParams, ref nParamIndex) < 0)
              {
                throw new UserExceptionClassLibrary.UserException(-1, j, //
                  "TONE コマンドの値が記述されていません。" + Environment.NewLine + strPosLine);
              }
              else
              {
                if(!strParams[nParamIndex++].Equals("="))
                {
                  throw new UserExceptionClassLibrary.UserException(-2, j, //
                    "TONE コマンドの値をイコール ( \"=\" ) で指定してください。( 例 ：TONE=1 ) " //
                    + Environment.NewLine + strPosLine);
                }
                else
                {
                  if(SkipNullParam(strParams, ref nParamIndex) < 0)
                  {
                    throw new UserExceptionClassLibrary.UserException(-3, j, //
                      "TONE コマンドの値が記述されていません。" + Environment.NewLine + strPosLine);
                  }
                  else
                  {
                    if(!Int32.TryParse(strParams[nParamIndex++], out nNumeral))
                    {
                      throw new UserExceptionClassLibrary.UserException(-4, j, //
                          "TONE コマンドの値が不正です。[ 1 ～ 128 ] の範囲の値を指定してください。" //
                          + Environment.NewLine + strPosLine); 
                    }
                    else
                    {
                      if(nNumeral < 1)
                      {
                        throw new UserExceptionClassLibrary.UserException(-5, j, //
                          "TONE コマンドの値が不正です。[ 1 ～ 128 ] の範囲の値を指定してください。" //
                          + Environment.NewLine + strPosLine);
                      }
                      else if(nNumeral > 128)
                      {
                        throw new UserExceptionClassLibrary.UserException(-6, j, //
                          "TONE コマンドの値が不正です。[ 1 ～ 128 ] の範囲の値を指定してください。" //
                          + Environment.NewLine + strPosLine);
                      }
                      else
                      {                        
                        // Script numbers 1..128 map to MIDI program numbers 0..127, so TONE=1
                        // sends program 0. The channel byte is m_nChannelNo, as last set by a
                        // channel command.
                        midiPlay.ProgramChange((byte)this.m_nChannelNo, (byte)(nNumeral - 1));
                      }
                    }
                  }
                }
              }
            }

            // Four is the length of 'Tone'.
            nStartIndex = nIndex + 4;
          }
        }
      }
      catch(UserExceptionClassLibrary.UserException e)
      {
        this.m_ChordRichTextBox.SelectLine((int)e.Object);
        nRetCode = e.Code;
        strErrorMsg = e.Message;
      }
      catch(Exception e)
      {
        nRetCode = -1;
        strErrorMsg = "TONE コマンドを解析中にエラーが発生しました。" + e.Message;
      }

      return nRetCode;
    }

    /// <summary>
    /// Like SetToneNo, but GetCurrentTrackNoWithChannelAndTone also reports whether each match is a
    /// channel or a tone command, and both kinds are handled in text order. Values are
    /// range-checked for every track, so a bad value in another track also fails. Only
    /// nTargetTrackNo's commands change m_nChannelNo or send program changes, and because the tone
    /// branch reads m_nChannelNo, 'Ch=2 Tone=5' sends program 4 on channel index 1.
    /// </summary>
    public int SetToneNoEx(//
      int nTargetTrackNo,//
      MidiPlay midiPlay,//
      out string strErrorMsg)
    {
      int nRetCode = 0;
      strErrorMsg = String.Empty;

      try {
        int nTrackNo = 0;
        for(int j = 0; j <= m_ChordRichTextBox.CurrentLineNo; j++)
        {
          string line = m_ChordRichTextBox.Lines[j];
          int nIndex = line.IndexOf("//");
          string strLine = (nIndex >= 0 ? line.Remove(nIndex) : line)
            .Trim(new char[]{' ', '\u3000', '\t'});

          int nStartIndex = 0;
          // Reset for each line; holds the length of the last command handled and is used to step
          // nStartIndex past it.
          int nCommandLength = 0;
          CurrentTrackNoWithCommand paramType;
          while((nIndex = this.GetCurrentTrackNoWithChannelAndTone(strLine, nStartIndex, ref nTrackNo, out paramType)) >= 0
            && (j != m_ChordRichTextBox.CurrentLineNo || nIndex < m_ChordRichTextBox.CurrentColumn))
          {
            // Same '=' padding and split as the other scanners; entry 0 is taken as the command
            // word for both kinds.
            string[] strParams = strLine.Substring(nIndex).Replace("=", " = ")
              .Split(new char[]{' ', '\u3000', '\t'});

            int nNumeral;
              
            int nParamIndex = 1;
            string strPosLine = string.Format("{0} 行目： \"{1}\"",//
              (j + 1), strLine);
              
            switch(paramType)
            {
              case CurrentTrackNoWithCommand.ChannelNo:
                if(SkipNullParam(strParams, ref nParamIndex) < 0)
                {
                  throw new UserExceptionClassLibrary.UserException(-1, j, //
                    "チャンネルコマンドの値が記述されていません。" + Environment.NewLine + strPosLine);
                }
                else
                {
                  if(!strParams[nParamIndex++].Equals("="))
                  {
                    throw new UserExceptionClassLibrary.UserException(-2, j, //
                      "チャンネルコマンドの値をイコール ( \"=\" ) で指定してください。( 例 ：Ch=1 ) " //
                      + Environment.NewLine + strPosLine);
                  }
                  else
                  {
                    if(SkipNullParam(strParams, ref nParamIndex) < 0)
                    {
                      throw new UserExceptionClassLibrary.UserException(-3, j, //
                        "チャンネルコマンドの値が記述されていません。" + Environment.NewLine + strPosLine);
                    }
                    else
                    {
                      if(!Int32.TryParse(strParams[nParamIndex++], out nNumeral))
                      {
                        throw new UserExceptionClassLibrary.UserException(-4, j, //
                            "チャンネルコマンドの値が不正です。[ 1 ～ 16 ] の範囲の値を指定してください。" //
                            + Environment.NewLine + strPosLine); 
                      }
                      else
                      {
                        if(nNumeral < 1)
                        {
                          throw new UserExceptionClassLibrary.UserException(-5, j, //
                            "チャンネルコマンドの値が不正です。[ 1 ～ 16 ] の範囲の値を指定してください。" //
                            + Environment.NewLine + strPosLine);
                        }
                        else if(nNumeral > 16)
                        {
                          throw new UserExceptionClassLibrary.UserException(-6, j, //
                            "チャンネルコマンドの値が不正です。[ 1 ～ 16 ] の範囲の値を指定してください。" //
                            + Environment.NewLine + strPosLine);
                        }
                        else
                        {
                          // This check comes after validation, so a bad channel value in any track
                          // fails even though only the target track's channel is stored.
                          if(nTrackNo == nTargetTrackNo)
                          {
                            // Script channels 1..16 become 0..15, the range a MIDI channel byte
                            // takes; Ch=10 stores 9.
                            this.m_nChannelNo = nNumeral - 1;
                          }

                          // Two is the length of 'Ch', used to resume the search past this
                          // command.
                          nCommandLength = 2;
                        }
                      }
                    }
                  }
                }
                break;
              case CurrentTrackNoWithCommand.ToneNo:
                if(SkipNullParam(strParams, ref nParamIndex) < 0)
                {
                  throw new UserExceptionClassLibrary.UserException(-1, j, //
                    "TONE コマンドの値が記述されていません。" + Environment.NewLine + strPosLine);
                }
                else
                {
                  if(!strParams[nParamIndex++].Equals("="))
                  {
                    throw new UserExceptionClassLibrary.UserException(-2, j, //
                      "TONE コマンドの値をイコール ( \"=\" ) で指定してください。( 例 ：TONE=1 ) " //
                      + Environment.NewLine + strPosLine);
                  }
                  else
                  {
                    if(SkipNullParam(strParams, ref nParamIndex) < 0)
                    {
                      throw new UserExceptionClassLibrary.UserException(-3, j, //
                        "TONE コマンドの値が記述されていません。" + Environment.NewLine + strPosLine);
                    }
                    else
                    {
                      if(!Int32.TryParse(strParams[nParamIndex++], out nNumeral))
                      {
                        throw new UserExceptionClassLibrary.UserException(-4, j, //
                            "TONE コマンドの値が不正です。[ 1 ～ 128 ] の範囲の値を指定してください。" //
                            + Environment.NewLine + strPosLine); 
                      }
                      else
                      {
                        if(nNumeral < 1)
                        {
                          throw new UserExceptionClassLibrary.UserException(-5, j, //
                            "TONE コマンドの値が不正です。[ 1 ～ 128 ] の範囲の値を指定してください。" //
                            + Environment.NewLine + strPosLine);
                        }
                        else if(nNumeral > 128)
                        {
                          throw new UserExceptionClassLibrary.UserException(-6, j, //
                            "TONE コマンドの値が不正です。[ 1 ～ 128 ] の範囲の値を指定してください。" //
                            + Environment.NewLine + strPosLine);
                        }
                        else
                        {
                          if(nTrackNo == nTargetTrackNo)
                          {
                            // Uses whatever m_nChannelNo holds now, which an earlier channel
                            // command on this line or a previous one may have just set.
                            midiPlay.ProgramChange((byte)this.m_nChannelNo, (byte)(nNumeral - 1));
                          }

                          // Four, the length of 'Tone'.
                          nCommandLength = 4;
                        }
                      }
                    }
                  }
                }
                break;
            }

            // Moves past the command just parsed, using the length set by the branch taken above.
            nStartIndex = nIndex + nCommandLength;
          }
        }
      }
      catch(UserExceptionClassLibrary.UserException e)
      {
        this.m_ChordRichTextBox.SelectLine((int)e.Object);
        nRetCode = e.Code;
        strErrorMsg = e.Message;
      }
      catch(Exception e)
      {
        nRetCode = -1;
        strErrorMsg = "TONE コマンドを解析中にエラーが発生しました。" + e.Message;
      }

      return nRetCode;
    }

    /// <summary>
    /// For each note of nTargetTrackNo before the caret, reads an octave number right after the
    /// note name, then hands the note's further tokens to SetParamOfNote. m_nOctave and whatever
    /// SetParamOfNote records therefore reflect the last matching note reached. Returns 0, or -1
    /// with SetParamOfNote's message for a bad token, or -1 for any other exception.
    /// </summary>
    public int SetOctaveAndVelocity(//
      int nTargetTrackNo,//
      out string strErrorMsg)
      {
        int nRetCode = 0;
        strErrorMsg = String.Empty;

        try {
          int nTrackNo = 0;
          for(int j = 0; j <= m_ChordRichTextBox.CurrentLineNo; j++)
          {
            string line = m_ChordRichTextBox.Lines[j];
            int nIndex = line.IndexOf("//");
            string strLine = (nIndex >= 0 ? line.Remove(nIndex) : line)
              .Trim(new char[]{' ', '\u3000', '\t'});

            int nStartIndex = 0;
            // GetCurrentTrackNoWithNote returns the match index and, through nParamLength, the
            // length of the matched note text; the octave is read right after that text.
            int nParamLength = -1;

            while((nIndex = GetCurrentTrackNoWithNote(strLine, nStartIndex, ref nTrackNo, out nParamLength)) >= 0
              && (j != m_ChordRichTextBox.CurrentLineNo || nIndex < m_ChordRichTextBox.CurrentColumn))
            {
              // Notes of other tracks are not parsed, so their octave or parameter errors are not
              // reported here.
              if(nTrackNo == nTargetTrackNo)
              {
                // Splitting from just past the note name puts any octave digits at [0]. If a name
                // of length 2 is matched in 'Do4 x', the substring is '4 x' and [0] is '4'.
                string[] strParams = strLine.Substring(nIndex + nParamLength)
                  .Split(new char[]{' ', '\u3000', '\t'});
                int nOctave;
                // The octave changes only when [0] is a whole number; a name with no number keeps
                // the previous m_nOctave. m_nOctaveOffset is added, so 4 with an offset of 1
                // stores 5.
                if(int.TryParse(strParams[0], out nOctave))
                {
                  this.m_nOctave = nOctave + this.m_nOctaveOffset;
                }

                ParamOfNote paramOfNote;
                // These flags start false for every matching note and are passed by reference
                // across all of its tokens, so SetParamOfNote sees what earlier tokens of the same
                // note already set.
                bool fGateTime = false, fStepTime = false, fDeltaTime = false;
                bool fVelocity = false;

                // The pre-increment inside the loop makes [2] the first token examined.
                int nParamIndex = 1;

                do {
                  ++nParamIndex;
                  // The loop ends when SkipNullParam reports a negative result or when
                  // SetParamOfNote returns Unknown. An Error result aborts the whole scan with its
                  // message.
                  if(SkipNullParam(strParams, ref nParamIndex) < 0)
                  {
                    break;
                  }
                  else
                  {
                    paramOfNote = this.SetParamOfNote(strParams[nParamIndex], false,
                      ref fGateTime, ref fStepTime, ref fDeltaTime, ref fVelocity,
                      out strErrorMsg);
                    
                    if(paramOfNote == ParamOfNote.Error)
                    {
                      throw new UserExceptionClassLibrary.UserException(-1, j, strErrorMsg);
                    }
                  }
                } while (paramOfNote != ParamOfNote.Unknown);
              }

              // Resume just past the note name so the next note on the line is searched for from
              // there.
              nStartIndex = nIndex + nParamLength;
            }
          }
        }
        catch(UserExceptionClassLibrary.UserException e)
        {
          this.m_ChordRichTextBox.SelectLine((int)e.Object);
          nRetCode = e.Code;
          strErrorMsg = e.Message;
        }
        catch(Exception e)
        {
          nRetCode = -1;
          strErrorMsg = "再生開始時のオクターブを解析中にエラーが発生しました。" + e.Message;
        }

        return nRetCode;
      }

      /// <summary>
      /// Applies every velocity command of nTargetTrackNo before the caret, in order, by passing
      /// each one to the string overload of SetVelocity. A negative result from that overload
      /// becomes code -1 with its message.
      /// </summary>
      public int SetVelocity(//
        int nTargetTrackNo,//
        out string strErrorMsg)
      {
        int nRetCode = 0;
        strErrorMsg = String.Empty;

        try
        {
          int nTrackNo = 0;
          for(int j = 0; j <= m_ChordRichTextBox.CurrentLineNo; j++)
          {
            string line = m_ChordRichTextBox.Lines[j];
            int nIndex = line.IndexOf("//");
            string strLine = (nIndex >= 0 ? line.Remove(nIndex) : line)
              .Trim(new char[]{' ', '\u3000', '\t'});

            int nStartIndex = 0;
            while((nIndex = GetCurrentTrackNoWithVelocity(strLine, nStartIndex,
              ref nTrackNo)) >= 0
              && (j != m_ChordRichTextBox.CurrentLineNo || nIndex < m_ChordRichTextBox.CurrentColumn))
            {
              if(nTrackNo == nTargetTrackNo)
              {
                // Only [0] is passed, meaning the first blank-delimited token from the match,
                // command and value together. No '=' padding is done here, unlike in the TEMPO and
                // TONE scanners.
                string[] strParams = strLine.Substring(nIndex).Split(new char[]{' ', '\u3000', '\t'});
                if(this.SetVelocity(strParams[0], out strErrorMsg) < 0)
                {
                  throw new UserExceptionClassLibrary.UserException(-1, strErrorMsg);
                }
              }

              // Steps three characters past the match to look for the next velocity command on the
              // line.
              nStartIndex = nIndex + 3;
            }
          }
        }
        catch(UserExceptionClassLibrary.UserException e)
        {
          this.m_ChordRichTextBox.SelectLine((int)e.Object);
          nRetCode = e.Code;
          strErrorMsg = e.Message;
        }
        catch(Exception e)
        {
          nRetCode = -1;
          strErrorMsg = "コードトラックのベロシティを解析中にエラーが発生しました。" + e.Message;
        }

        return nRetCode;
      }

      /// <summary>
      /// 'PEDON' and 'PEDOFF' start a PedalPlayText with true and false respectively and the
      /// current m_nChannelNo, cloning the old PlayText first as the other handlers do. Unlike the
      /// tempo and tone handlers, no other token is forwarded to an existing PedalPlayText; such
      /// tokens return Unknown.
      /// </summary>
      private CommandResult SetPedal(RichTextBox richTextBox, nint hWnd, 
      ref PlayText currentPlayText, ref PlayText previousPlayText, out string strErrorMsg)
      {
        CommandResult commandResult = CommandResult.Unknown;
        
        strErrorMsg = String.Empty;
        // ToUpper makes the match case-insensitive, so 'pedon', 'PedOn' and 'PEDON' all start a
        // pedal-on entry.
        switch(richTextBox.SelectedText.ToUpper()) {

          case "PEDON":
            {
              previousPlayText = (PlayText)currentPlayText.Clone();
              currentPlayText = new PedalPlayText(hWnd, richTextBox.SelectionStart,
                richTextBox.SelectionLength, true, m_nChannelNo);
              commandResult = CommandResult.Success;
            }
            break;
          
          case "PEDOFF":
            {
              previousPlayText = (PlayText)currentPlayText.Clone();
              currentPlayText = new PedalPlayText(hWnd, richTextBox.SelectionStart,
                richTextBox.SelectionLength, false, m_nChannelNo);
              commandResult = CommandResult.Success;
            }
            break;
        }

        return commandResult;
      }

      /// <summary>
      /// 指定された文字列がドbb([Do]に置換)で始まっているか調べます。
      /// </summary>
      /// <param name="strParam"></param>
      /// <returns></returns>
      private bool IsCbbNote(string strParam)
      {
        // A double flat is any two of ASCII 'b' and '♭' after full-width ド or after half-width ﾄﾞ,
        // which is two characters (base kana plus voiced mark).
        if(strParam.StartsWith("ドbb") || strParam.StartsWith("ドb♭")
          || strParam.StartsWith("ド♭b") || strParam.StartsWith("ド♭♭"))
        {
          return true;
        }
        else if(strParam.StartsWith("ﾄﾞbb") || strParam.StartsWith("ﾄﾞb♭")
          || strParam.StartsWith("ﾄﾞ♭b") || strParam.StartsWith("ﾄﾞ♭♭"))
        {
          return true;
        }
        else if(strParam.StartsWith("Do", StringComparison.CurrentCultureIgnoreCase)
          && strParam.Length > 2)
        {
          // Substring(2) is the text after 'Do'; a single remaining character never matches the
          // two-character tests.
          string strAccidental = strParam.Substring(2);
          if(strAccidental.StartsWith("bb")) { return true; }
          else if(strAccidental.StartsWith("b♭")) { return true; }
          else if(strAccidental.StartsWith("♭b")) { return true; }
          else if(strAccidental.StartsWith("♭♭")) { return true; }
        }

        return false;
      }

      /// <summary>
      /// 指定された文字列がドbb([Do]に置換)で始まっているか調べます。
      /// </summary>
      /// <param name="strParam"></param>
      /// <param name="nNoteIndex"></param>
      /// <param name="nCharIndex"></param>
      /// <returns></returns>
      private bool IsCbbNote(string strParam, out int nNoteIndex, out int nCharIndex)
      {
        // nCharIndex is the count of characters the name plus accidental occupy: ド+2 gives 3, and
        // ﾄﾞ+2 or Do+2 give 4. nNoteIndex values across these helpers form one scale: Cbb -2, Cb
        // -1, C and Cn 0, C# 1, Cx 2, Dbb 0. Both stay -1 when nothing matches.
        nNoteIndex = -1;
        nCharIndex = -1;

        if(strParam.StartsWith("ドbb") || strParam.StartsWith("ドb♭")
          || strParam.StartsWith("ド♭b") || strParam.StartsWith("ド♭♭"))
        {
          nNoteIndex = -2;
          nCharIndex = 3;
          return true;
        }
        else if(strParam.StartsWith("ﾄﾞbb") || strParam.StartsWith("ﾄﾞb♭")
          || strParam.StartsWith("ﾄﾞ♭b") || strParam.StartsWith("ﾄﾞ♭♭"))
        {
          nNoteIndex = -2;
          nCharIndex = 4;
          return true;
        }
        else if(strParam.StartsWith("Do", StringComparison.CurrentCultureIgnoreCase)
          && strParam.Length > 2)
        {
          string strAccidental = strParam.Substring(2);
          if(strAccidental.StartsWith("bb"))
          {
            nNoteIndex = -2;
            nCharIndex = 4;
            return true;
          }
          else if(strAccidental.StartsWith("b♭"))
          {
            nNoteIndex = -2;
            nCharIndex = 4;
            return true;
          }
          else if(strAccidental.StartsWith("♭b"))
          {
            nNoteIndex = -2;
            nCharIndex = 4;
            return true;
          }
          else if(strAccidental.StartsWith("♭♭"))
          {
            nNoteIndex = -2;
            nCharIndex = 4;
            return true;
          }
        }

        return false;
      }

      /// <summary>
      /// 指定された文字列がドb([Do]に置換)で始まっているか調べます。
      /// </summary>
      /// <param name="strParam"></param>
      /// <returns></returns>
      private bool IsCbNote(string strParam)
      {
        // Checked first because every double-flat spelling also starts with a single-flat prefix,
        // and 'ドbb' must not be reported as Cb.
        if(this.IsCbbNote(strParam)) { return false;}

        if(strParam.StartsWith("ドb"))
        {
          return true;
        }
        else if(strParam.StartsWith("ド♭"))
        {
          return true;
        }
        else if(strParam.StartsWith("ﾄﾞb"))
        {
          return true;
        }
        else if(strParam.StartsWith("ﾄﾞ♭"))
        {
          return true;
        }
        else if(strParam.StartsWith("Do", StringComparison.CurrentCultureIgnoreCase)
          && strParam.Length > 2)
        {
          // After 'Do', only a lowercase 'b' or U+266D counts as a flat.
          if(strParam[2] == 'b' || strParam[2] == 9837)//9837 は半角の♭
          {
            return true;
          }
        }

        return false;
      }

      /// <summary>
      /// 指定された文字列がドb([Do]に置換)で始まっているか調べます。
      /// </summary>
      /// <param name="strParam"></param>
      /// <param name="nNoteIndex"></param>
      /// <param name="nCharIndex"></param>
      /// <returns></returns>
      private bool IsCbNote(string strParam, out int nNoteIndex, out int nCharIndex)
      {
        nNoteIndex = -1;
        nCharIndex = -1;

        // As in the plain overload, a double flat returns false with both outputs left at -1,
        // leaving it to IsCbbNote. nCharIndex is the name length plus one: 2 for ド, 3 for ﾄﾞ or
        // Do.
        if(this.IsCbbNote(strParam)) { return false;}

        if(strParam.StartsWith("ドb"))
        {
          nNoteIndex = -1;
          nCharIndex = 2;
          return true;
        }
        else if(strParam.StartsWith("ド♭"))
        {
          nNoteIndex = -1;
          nCharIndex = 2;
          return true;
        }
        else if(strParam.StartsWith("ﾄﾞb"))
        {
          nNoteIndex = -1;
          nCharIndex = 3;
          return true;
        }
        else if(strParam.StartsWith("ﾄﾞ♭"))
        {
          nNoteIndex = -1;
          nCharIndex = 3;
          return true;
        }
        else if(strParam.StartsWith("Do", StringComparison.CurrentCultureIgnoreCase)
          && strParam.Length > 2)
        {
          if(strParam[2] == 'b' || strParam[2] == 9837)//9837 は半角の♭
          {
            nNoteIndex = -1;
            nCharIndex = 3;
            return true;
          }
        }

        return false;
      }

      /// <summary>
      /// 指定された文字列がド([Do]に置換)で始まっているか調べます。
      /// </summary>
      /// <param name="strParam"></param>
      /// <param name="fStartsWith"></param>
      /// <returns></returns>
      private bool IsCNote(string strParam, bool fStartsWith)
      {
        // The single-flat, sharp, natural and double-sharp spellings are ruled out first, leaving
        // a bare C. With fStartsWith false the whole string must be exactly ド, ﾄﾞ or 'Do' (any
        // case); 'Do4' passes only with fStartsWith true.
        if(this.IsCbNote(strParam)) { return false;}

        if(this.IsCsNote(strParam)) { return false;}
        if(this.IsCnNote(strParam)) { return false;}
        if(this.IsCxNote(strParam)) { return false;}

        if(fStartsWith ? strParam.StartsWith("ド") : strParam.Equals("ド"))
        {
          return true;
        }
        else if(fStartsWith ? strParam.StartsWith("ﾄﾞ") : strParam.Equals("ﾄﾞ"))
        {
          return true;
        }
        else if(fStartsWith ? strParam.StartsWith("Do", StringComparison.CurrentCultureIgnoreCase)
          : strParam.Equals("Do", StringComparison.CurrentCultureIgnoreCase))
        {
          return true;
        }

        return false;
      }

      /// <summary>
      /// 指定された文字列がド([Do]に置換)で始まっているか調べます。
      /// </summary>
      /// <param name="strParam"></param>
      /// <param name="nNoteIndex"></param>
      /// <param name="nCharIndex"></param>
      /// <returns></returns>
      private bool IsCNote(string strParam, out int nNoteIndex, out int nCharIndex)
      {
        nNoteIndex = -1;
        nCharIndex = -1;

        if(this.IsCbNote(strParam)) { return false;}

        if(this.IsCsNote(strParam)) { return false;}
        if(this.IsCnNote(strParam)) { return false;}
        if(this.IsCxNote(strParam)) { return false;}

        // Always a prefix test. nNoteIndex is 0, and nCharIndex is 1 for ド or 2 for ﾄﾞ or Do, so a
        // caller can read what follows the name, such as the '4' in 'Do4' at index 2.
        if(strParam.StartsWith("ド"))
        {
          nNoteIndex = 0;
          nCharIndex = 1;
          return true;
        }
        else if(strParam.StartsWith("ﾄﾞ"))
        {
          nNoteIndex = 0;
          nCharIndex = 2;
          return true;
        }
        else if(strParam.StartsWith("Do", StringComparison.CurrentCultureIgnoreCase))
        {
          nNoteIndex = 0;
          nCharIndex = 2;
          return true;
        }

        return false;
      }

      /// <summary>
      /// キー指定用の [ド], [ﾄﾞ], [Do] を検索して、一番最初に見つかった検出位置を返します。
      /// </summary>
      /// <param name="strLine"></param>
      /// <param name="nStartIndex"></param>
      /// <returns></returns>
      private int IndexOfCNoteForKey(string strLine, int nStartIndex)
      {
        try
        {
          // Each spelling is searched separately for its first occurrence that either ends the
          // line or is followed by space (32), ideographic space (12288), tab (9) or '=' (61).
          // Occurrences followed by anything else, such as the 'b' in 'Dob', are skipped. When a
          // search runs out, its index is left at -1.
          int nFullSizeKanaStart = nStartIndex;
          int nFullSizeKanaIndex;
          while((nFullSizeKanaIndex = strLine.IndexOf("ド", nFullSizeKanaStart)) >= 0)
          {
            if((nFullSizeKanaIndex + 1) >= strLine.Length
              || strLine[nFullSizeKanaIndex + 1] == 32 || strLine[nFullSizeKanaIndex + 1] == 12288 || strLine[nFullSizeKanaIndex + 1] == 9
              || strLine[nFullSizeKanaIndex + 1] == 61)
            {
              break;
            }
            // Restart one character on, since ド is a single character.
            nFullSizeKanaStart = (nFullSizeKanaIndex + 1);
          }        

          int nHalfSizeKanaStart = nStartIndex;
          int nHalfSizeKanaIndex;
          while((nHalfSizeKanaIndex = strLine.IndexOf("ﾄﾞ", nHalfSizeKanaStart)) >= 0)
          {
            if((nHalfSizeKanaIndex + 2) >= strLine.Length
              || strLine[nHalfSizeKanaIndex + 2] == 32 || strLine[nHalfSizeKanaIndex + 2] == 12288 || strLine[nHalfSizeKanaIndex + 2] == 9
              || strLine[nHalfSizeKanaIndex + 2] == 61)
            {
              break;
            }
            // ﾄﾞ occupies two characters, so both the follower check and the restart use +2.
            nHalfSizeKanaStart = (nHalfSizeKanaIndex + 2);
          }
          
          int nAlphabetStart = nStartIndex;
          int nAlphabetIndex;
          // 'Do' is matched in any case under the current culture, so 'DO' and 'do' also qualify;
          // in 'Dob Do=' the first hit is skipped and 4 is found.
          while((nAlphabetIndex = strLine.IndexOf("Do", nAlphabetStart, StringComparison.CurrentCultureIgnoreCase)) >= 0)
          {
            if((nAlphabetIndex + 2) >= strLine.Length
              || strLine[nAlphabetIndex + 2] == 32 || strLine[nAlphabetIndex + 2] == 12288 || strLine[nAlphabetIndex + 2] == 9
              || strLine[nAlphabetIndex + 2] == 61)
            {
              break;
            }
            nAlphabetStart = (nAlphabetIndex + 2);
          }

          // Picks the smaller non-negative index of the first two, or -1 if both are -1; 5 and -1
          // give 5. The next line does the same with the 'Do' result, so 5 and 3 give 3.
          int nRetIndex = nFullSizeKanaIndex < nHalfSizeKanaIndex ? (nFullSizeKanaIndex < 0 ? nHalfSizeKanaIndex : nFullSizeKanaIndex) : (nHalfSizeKanaIndex < 0 ? nFullSizeKanaIndex : nHalfSizeKanaIndex);
          return nRetIndex < nAlphabetIndex ? (nRetIndex < 0 ? nAlphabetIndex : nRetIndex) : (nAlphabetIndex < 0 ? nRetIndex : nAlphabetIndex);
        }
        catch(Exception)
        {
          // Errors such as nStartIndex beyond the line length, which makes String.IndexOf throw,
          // are reported as not found.
          return -1;
        }
      }

      private IndexOfNote IndexOfCNote(string strLine, int nStartIndex)
      {
          // One search per spelling, combined with the '-' operator these types define, evaluated
          // left to right as (full-width - half-width) - alphabet; that operator decides which
          // result is returned.
          IndexOfCNoteFullSizeKana indexFullSizeKana = new IndexOfCNoteFullSizeKana(strLine, nStartIndex);
          IndexOfCNoteHalfSizeKana indexHalfSizeKana = new IndexOfCNoteHalfSizeKana(strLine, nStartIndex);
          IndexOfCNoteAlphabet indexAlphabet = new IndexOfCNoteAlphabet(strLine, nStartIndex);

          return indexFullSizeKana - indexHalfSizeKana - indexAlphabet;
      }

      /// <summary>
      /// 指定された文字列がド([Do]に置換)、ちょんちょんで始まっているか調べます。
      /// </summary>
      /// <param name="strParam"></param>
      /// <returns></returns>
      private bool IsCnNote(string strParam)
      {
        // A natural sign is written 'n' or 'N' after any of the three spellings.
        if(strParam.StartsWith("ドn")
          || strParam.StartsWith("ドN"))
        {
          return true;
        }
        else if(strParam.StartsWith("ﾄﾞn")
          || strParam.StartsWith("ﾄﾞN"))
        {
          return true;
        }
        else if(strParam.StartsWith("Do", StringComparison.CurrentCultureIgnoreCase)
          && strParam.Length > 2)
        {
          if(strParam[2] == 'n' || strParam[2] == 'N')
          {
            return true;
          }
        }

        return false;
      }

      /// <summary>
      /// 指定された文字列がド([Do]に置換)、ちょんちょんで始まっているか調べます。
      /// </summary>
      /// <param name="strParam"></param>
      /// <param name="nNoteIndex"></param>
      /// <param name="nCharIndex"></param>
      /// <returns></returns>
      private bool IsCnNote(string strParam, out int nNoteIndex, out int nCharIndex)
      {
        nNoteIndex = -1;
        nCharIndex = -1;

        // nNoteIndex is 0 because natural C is the same pitch as C. nCharIndex is the name length
        // plus one: 2 for ド, 3 for ﾄﾞ or Do.
        if(strParam.StartsWith("ドn"))
        {
          nNoteIndex = 0;
          nCharIndex = 2;
          return true;
        }
        else if(strParam.StartsWith("ドN"))
        {
          nNoteIndex = 0;
          nCharIndex = 2;
          return true;
        }
        else if(strParam.StartsWith("ﾄﾞn"))
        {
          nNoteIndex = 0;
          nCharIndex = 3;
          return true;
        }
        else if(strParam.StartsWith("ﾄﾞN"))
        {
          nNoteIndex = 0;
          nCharIndex = 3;
          return true;
        }
        else if(strParam.StartsWith("Do", StringComparison.CurrentCultureIgnoreCase)
          && strParam.Length > 2)
        {
          if(strParam[2] == 'n' || strParam[2] == 'N')
          {
            nNoteIndex = 0;
            nCharIndex = 3;
            return true;
          }
        }

        return false;
      }

      /// <summary>
      /// 指定された文字列がド#([Do]に置換)で始まっているか調べます。
      /// </summary>
      /// <param name="strParam"></param>
      /// <returns></returns>
      private bool IsCsNote(string strParam)
      {
        // Accepts ASCII '#', the music sharp '♯' and the full-width '＃' after each spelling.
        if(strParam.StartsWith("ド#")
          || strParam.StartsWith("ド♯")
          || strParam.StartsWith("ド＃"))
        {
          return true;
        }
        else if(strParam.StartsWith("ﾄﾞ#")
          || strParam.StartsWith("ﾄﾞ♯")
          || strParam.StartsWith("ﾄﾞ＃"))
        {
          return true;
        }
        else if(strParam.StartsWith("Do", StringComparison.CurrentCultureIgnoreCase)
          && strParam.Length > 2)
        {
          if(strParam[2] == '#' || strParam[2] == '♯'
            || strParam[2] == '＃')
          {
            return true;
          }
        }

        return false;
      }
      /// <summary>
      /// 指定された文字列がド#([Do]に置換)で始まっているか調べます。
      /// </summary>
      /// <param name="strParam"></param>
      /// <param name="nNoteIndex"></param>
      /// <param name="nCharIndex"></param>
      /// <returns></returns>
      private bool IsCsNote(string strParam, out int nNoteIndex, out int nCharIndex)
      {
        nNoteIndex = -1;
        nCharIndex = -1;

        // nNoteIndex is 1, one step above C on the shared scale. nCharIndex is 2 after ド, 3 after
        // ﾄﾞ or Do.
        if(strParam.StartsWith("ド#"))
        {
          nNoteIndex = 1;
          nCharIndex = 2;
          return true;
        }
        else if(strParam.StartsWith("ド♯"))
        {
          nNoteIndex = 1;
          nCharIndex = 2;
          return true;
        }
        else if(strParam.StartsWith("ド＃"))
        {
          nNoteIndex = 1;
          nCharIndex = 2;
          return true;
        }
        else if(strParam.StartsWith("ﾄﾞ#"))
        {
          nNoteIndex = 1;
          nCharIndex = 3;
          return true;
        }
        else if(strParam.StartsWith("ﾄﾞ♯"))
        {
          nNoteIndex = 1;
          nCharIndex = 3;
          return true;
        }
        else if(strParam.StartsWith("ﾄﾞ＃"))
        {
          nNoteIndex = 1;
          nCharIndex = 3;
          return true;
        }
        else if(strParam.StartsWith("Do", StringComparison.CurrentCultureIgnoreCase)
          && strParam.Length > 2)
        {
          if(strParam[2] == '#' || strParam[2] == '♯'
            || strParam[2] == '＃')
          {
            nNoteIndex = 1;
            nCharIndex = 3;
            return true;
          }
        }

        return false;
      }

      /// <summary>
      /// 指定された文字列がドx([Do]に置換)で始まっているか調べます。
      /// </summary>
      /// <param name="strParam"></param>
      /// <returns></returns>
      private bool IsCxNote(string strParam)
      {
        // The double sharp is only a lowercase 'x', so 'DoX' is not matched.
        if(strParam.StartsWith("ドx"))
        {
          return true;
        }
        else if(strParam.StartsWith("ﾄﾞx"))
        {
          return true;
        }
        else if(strParam.StartsWith("Do", StringComparison.CurrentCultureIgnoreCase)
          && strParam.Length > 2 && strParam[2] == 'x')
        {
          return true;
        }

        return false;
      }

      /// <summary>
      /// 指定された文字列がドx([Do]に置換)で始まっているか調べます。
      /// </summary>
      /// <param name="strParam"></param>
      /// <param name="nNoteIndex"></param>
      /// <param name="nCharIndex"></param>
      /// <returns></returns>
      private bool IsCxNote(string strParam, out int nNoteIndex, out int nCharIndex)
      {
        nNoteIndex = -1;
        nCharIndex = -1;

        if(strParam.StartsWith("ドx"))
        {
          // nNoteIndex is 2, the highest value among the C spellings. nCharIndex is 2 for ド and 3
          // for ﾄﾞ or Do.
          nNoteIndex = 2;
          nCharIndex = 2;
          return true;
        }
        else if(strParam.StartsWith("ﾄﾞx"))
        {
          nNoteIndex = 2;
          nCharIndex = 3;
          return true;
        }
        else if(strParam.StartsWith("Do", StringComparison.CurrentCultureIgnoreCase)
          && strParam.Length > 2 && strParam[2] == 'x')
        {
          nNoteIndex = 2;
          nCharIndex = 3;
          return true;
        }

        return false;
      }

      /// <summary>
      /// 指定された文字列がレbb([Re]に置換)で始まっているか調べます。
      /// </summary>
      /// <param name="strParam"></param>
      /// <returns></returns>
      private bool IsDbbNote(string strParam)
      {
        // The same double-flat rules as for C, using レ, half-width ﾚ (one character, no voiced
        // mark) and 'Re'.
        if(strParam.StartsWith("レbb") || strParam.StartsWith("レb♭")
          || strParam.StartsWith("レ♭b") || strParam.StartsWith("レ♭♭"))
        {
          return true;
        }
        else if(strParam.StartsWith("ﾚbb") || strParam.StartsWith("ﾚb♭")
          || strParam.StartsWith("ﾚ♭b") || strParam.StartsWith("ﾚ♭♭"))
        {
          return true;
        }
        else if(strParam.StartsWith("Re", StringComparison.CurrentCultureIgnoreCase)
          && strParam.Length > 2)
        {
          string strAccidental = strParam.Substring(2);
          if(strAccidental.StartsWith("bb")) { return true; }
          else if(strAccidental.StartsWith("b♭")) { return true; }
          else if(strAccidental.StartsWith("♭b")) { return true; }
          else if(strAccidental.StartsWith("♭♭")) { return true; }
        }

        return false;
      }

      /// <summary>
      /// 指定された文字列がレbb([Re]に置換)で始まっているか調べます。
      /// </summary>
      /// <param name="strParam"></param>
      /// <param name="nNoteIndex"></param>
      /// <param name="nCharIndex"></param>
      /// <returns></returns>
      private bool IsDbbNote(string strParam, out int nNoteIndex, out int nCharIndex)
      {
        nNoteIndex = -1;
        nCharIndex = -1;

        if(strParam.StartsWith("レbb") || strParam.StartsWith("レb♭")
          || strParam.StartsWith("レ♭b") || strParam.StartsWith("レ♭♭"))
        {
          // nNoteIndex 0 puts Dbb on the same value as C. nCharIndex is 3 for レ or ﾚ plus two
          // signs, and 4 for 'Re' plus two.
          nNoteIndex = 0;
          nCharIndex = 3;
          return true;
        }
        else if(strParam.StartsWith("ﾚbb") || strParam.StartsWith("ﾚb♭")
          || strParam.StartsWith("ﾚ♭b") || strParam.StartsWith("ﾚ♭♭"))
        {
          nNoteIndex = 0;
          nCharIndex = 3;
          return true;
        }
        else if(strParam.StartsWith("Re", StringComparison.CurrentCultureIgnoreCase)
          && strParam.Length > 2)
        {
          string strAccidental = strParam.Substring(2);
          if(strAccidental.StartsWith("bb"))
          {
            nNoteIndex = 0;
            nCharIndex = 4;
            return true;
          }
          else if(strAccidental.StartsWith("b♭"))
          {
            nNoteIndex = 0;
            nCharIndex = 4;
            return true;
          }
          else if(strAccidental.StartsWith("♭b"))
          {
            nNoteIndex = 0;
            nCharIndex = 4;
            return true;
          }
          else if(strAccidental.StartsWith("♭♭"))
          {
            nNoteIndex = 0;
            nCharIndex = 4;
            return true;
          }
        }

        return false;
      }

      /// <summary>
      /// 指定された文字列がレb([Re]に置換)で始まっているか調べます。
      /// </summary>
      /// <param name="strParam"></param>
      /// <returns></returns>
      private bool IsDbNote(string strParam)
      {
        // The double flat is excluded first, since 'レbb' also starts with 'レb'.
        if(this.IsDbbNote(strParam)) { return false;}
            
        if(strParam.StartsWith("レb"))
        {
          return true;
        }
        else if(strParam.StartsWith("レ♭"))
        {
          return true;
        }
        else if(strParam.StartsWith("ﾚb"))
        {
          return true;
        }
        else if(strParam.StartsWith("ﾚ♭"))
        {
          return true;
        }
        else if(strParam.StartsWith("Re", StringComparison.CurrentCultureIgnoreCase)
          && strParam.Length > 2)
        {
          // After 'Re', only a lowercase 'b' or U+266D counts as a flat.
          if(strParam[2] == 'b' || strParam[2] == 9837)//9837 は半角の♭
          {
            return true;
          }
        }

        return false;
      }
    };
}

/*
 * Generates one chord's accompaniment as a list of AccompMidiNote entries. It cuts the chord's
 * delta time into eighth-note slots of wTimeBase / 2 ticks and maps each slot to notes, rests or
 * length extensions by a fixed per-measure rhythm. CreateAccompMidiNotes picks one of two
 * chord-voicing rhythms by the parity of the chord's order index. CreateBaseMidiNotes picks one of
 * three bass rhythms by the parity of the measure the chord starts in and, on odd measures, by an
 * Fnoise draw. Every builder replaces m_AccompMidiNoteList, takes its pitches from the previous
 * item's lowest note when one exists, and returns 1, a UserException code, or -1 with a message.
 */
using System;
using System.Collections.Generic;

using FnoiseClassLibrary;
using ChordClassLibrary;
using UserExceptionClassLibrary;

namespace AccompClassLibrary
{
  /// <summary>
  /// Chord item variant that supplies its own voicing and bass rhythms through the overrides below.
  /// The state it reads (m_Chord, m_MusicalTime, m_dwDeltaTime, m_nBaseNoteIndex) and the list it
  /// fills are inherited from AccompChordItem.
  /// </summary>
  public class AccompChordItemRandB : AccompChordItem
  {
    #region コンストラクタ
    /// <summary>
    /// Builds a Chord from the text and chains to the Chord overload. The previous item goes to the
    /// base constructor, and the note choices below ask the base class for that item's lowest note.
    /// </summary>
    public AccompChordItemRandB(string strChord, int nChannelNo, uint dwDeltaTime, int nVelocity,
                                AccompChordItem lastAccompChordItem)
      : this(new Chord(strChord), nChannelNo, dwDeltaTime, nVelocity, lastAccompChordItem)
    {
    }

    public AccompChordItemRandB(Chord chord, int nChannelNo, uint dwDeltaTime, int nVelocity,
                                AccompChordItem lastAccompChordItem)
      : base(chord, nChannelNo, dwDeltaTime, nVelocity, lastAccompChordItem)
    {
    }

    public AccompChordItemRandB()
      : base()
    {
    }
    #endregion コンストラクタ

    #region AccompChordItemからの継承

    /// <summary>
    /// Factory override, so code holding only an AccompChordItem can create a new item of this same
    /// rhythm class.
    /// </summary>
    public override AccompChordItem CreateAccompChordItem(Chord chord, int nChannelNo, uint dwDeltaTime,
                                                          int nVelocity, AccompChordItem lastAccompChordItem)
    {
      return new AccompChordItemRandB(chord, nChannelNo, dwDeltaTime, nVelocity, lastAccompChordItem);
    }

    protected override int CreateAccompMidiNotes(ChordOrderInfo chordOrderInfo, ushort wTimeBase,
                                                 ref Fnoise accompFnoise, out string strErrorMsg)
    {
      // Alternates the two voicing rhythms by chord order. An even Index uses Pattern0 and an odd
      // one uses Pattern1, so indexes 0, 1, 2 give Pattern0, Pattern1, Pattern0.
      if ((chordOrderInfo.Index % 2) == 0)
        return CreateAccompMidiNotesPattern0(chordOrderInfo, wTimeBase, ref accompFnoise, out strErrorMsg);
      else
        return CreateAccompMidiNotesPattern1(chordOrderInfo, wTimeBase, ref accompFnoise, out strErrorMsg);
    }

    /// <summary>
    /// Quadruple-time rhythm in eighth slots: slots 0 and 1 rest, slot 2 sounds a chord held
    /// through slot 3, slot 4 sounds a full chord or rests by Fnoise, slots 5 and 7 sound full
    /// chords, and slot 6 rests. Triple time wraps at 6, so only slots 0 to 5 occur. Returns 1 on
    /// success, the UserException code when m_Chord is null, or -1 with strErrorMsg set on any
    /// other failure.
    /// </summary>
    private int CreateAccompMidiNotesPattern0(ChordOrderInfo chordOrderInfo, ushort wTimeBase,
                                              ref Fnoise accompFnoise, out string strErrorMsg)
    {
      int nResult = 1;
      strErrorMsg = String.Empty;

      #region 正常処理
      try
      {
        // Raises UserException(0). The handler below returns its Code and copies the message only
        // when that code is negative.
        if (m_Chord == null)
          throw new UserException(0);

        // The list is rebuilt on every call, so calling again discards the notes built earlier.
        m_AccompMidiNoteList = new List<AccompMidiNote>();
        
        // Ticks per measure, with wTimeBase as ticks per quarter: 4 quarters in quadruple time,
        // otherwise 3. For example, wTimeBase 480 gives 1920 or 1440.
        int nMeasureTick = wTimeBase * ((int)m_MusicalTime == (int)MusicalTime.QuadrupleTime ? 4 : 3);
        // Eighth slot where the chord starts inside its measure, which keeps the rhythm locked to
        // the bar. With wTimeBase 480 in quadruple time, Tick 2400 gives 2400 % 1920 = 480, and
        // 480 / 240 = slot 2.
        int nTimeIndex = (int)(chordOrderInfo.Tick % (uint)nMeasureTick) / (wTimeBase / 2);

        // Slot to resume after a forced slot-0 step; -1 means none is pending.
        int nBreakTimeIndex = -1;
        int nSusNoteIndex = -1;
        // Number of just-added notes that the next odd slot lengthens: 3 after a full chord, 2
        // after the two-note form, and 0 before either.
        int nChangeSusGateTimeCount = 0;

        #region sus4
        // A sus4 chord, or one following a sus4 chord, first plays slot 0's treatment. The real
        // starting slot is parked in nBreakTimeIndex, and case 0 restores it.
        if (this.IsSus4 == true || this.IsLastChordSus4 == true)
        {
          nBreakTimeIndex = nTimeIndex;
          nTimeIndex = 0;
        }
        #endregion sus4

        // When the previous item reports a lowest note (non-negative), the lowest voice is the
        // chord tone GetNearestNoteIndex picks for it. Otherwise the search starts one step above
        // m_nBaseNoteIndex.
        int nLowestNoteIndexInLastAccompChordItem = this.GetLowestNoteIndexInLastAccompChordItem();
        if (nLowestNoteIndexInLastAccompChordItem >= 0)
          nSusNoteIndex = this.GetNearestNoteIndex(nLowestNoteIndexInLastAccompChordItem);
        else
          nSusNoteIndex = this.GetLowestNoteIndex(m_nBaseNoteIndex + 1, +2);

        // The upper voices are stacked by asking GetChordNoteIndex for a chord tone starting three
        // steps above the voice beneath. Indexes are offsets from LOWEST_ACCOMP_MIDI_NOTE_NO, so a
        // step is one MIDI note number. All chord hits below reuse these three pitches.
        int nPlayNoteIndex1 = this.GetChordNoteIndex(nSusNoteIndex + 3, +1);
        int nPlayNoteIndex2 = this.GetChordNoteIndex(nPlayNoteIndex1 + 3, +1);
        
        // wDeltaTimeIndex is the tick offset into this item. The catch below can step it back, so
        // that one offset is processed twice.
        for (uint wDeltaTimeIndex = 0; wDeltaTimeIndex < m_dwDeltaTime; wDeltaTimeIndex += (uint)(wTimeBase / 2))
        {
          int nDeltaTime;
          // Each slot is an eighth, except a shorter final remainder. For example, m_dwDeltaTime
          // 1000 with wTimeBase 480 gives four 240-tick slots and one of 40.
          if ((m_dwDeltaTime - wDeltaTimeIndex) >= (wTimeBase / 2))
            nDeltaTime = (wTimeBase / 2);
          else
            nDeltaTime = (int)(m_dwDeltaTime - wDeltaTimeIndex);

          try
          {
            // Position in the bar's rhythm: 8 eighths in quadruple time and 6 in triple, so cases
            // 6 and 7 occur only in quadruple time.
            int nPatternIndex = nTimeIndex % ((int)m_MusicalTime == (int)MusicalTime.QuadrupleTime ? 8 : 6);
            switch (nPatternIndex)
            {
              // These slots rest, except when this is the item's last slot (an eighth or less
              // left), where a chord sounds instead. For example, m_dwDeltaTime 960 at wTimeBase
              // 480 makes the slot at offset 720 the last one.
              case 0:          // 0:0分の頭の音
              case 1:          // 0:4分二つ目の付点8分
                if ((m_dwDeltaTime - wDeltaTimeIndex) <= (wTimeBase / 2))
                {
                  // The two notes given the extra 0 and the final note without it make one chord.
                  // Extension slots add GateTime to each of these notes but StepTime only to the
                  // final one, which carries the chord's advance.
                  m_AccompMidiNoteList.Add(new AccompMidiNote(nSusNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nSusNoteIndex, 0, nDeltaTime));
                  m_AccompMidiNoteList.Add(new AccompMidiNote(nPlayNoteIndex1, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nPlayNoteIndex1, 0, nDeltaTime));
                  m_AccompMidiNoteList.Add(new AccompMidiNote(nPlayNoteIndex2, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nPlayNoteIndex2, nDeltaTime));
                }
                else
                {
                  // (-1, -1) is the rest form: it fills nDeltaTime with no note.
                  m_AccompMidiNoteList.Add(new AccompMidiNote(-1, -1, nDeltaTime));
                }

                // Ends a forced slot-0 step by restoring the parked slot. The increment below then
                // moves past it; for example, parked slot 2 continues at slot 3.
                if (nBreakTimeIndex >= 0)
                {
                  nTimeIndex = nBreakTimeIndex;
                  nBreakTimeIndex = -1;
                }
                break;
              case 2:          // 0:8分三つ目の付点8分
                // Sus4 contexts always take the full chord. Otherwise Fnoise chooses between three
                // notes and the two lower voices, and nChangeSusGateTimeCount records which, so
                // that slot 3 lengthens exactly those notes.
                if (this.IsSus4 == true || this.IsLastChordSus4 == true || accompFnoise.Next() >= 5)
                {
                  m_AccompMidiNoteList.Add(new AccompMidiNote(nSusNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nSusNoteIndex, 0, nDeltaTime));
                  m_AccompMidiNoteList.Add(new AccompMidiNote(nPlayNoteIndex1, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nPlayNoteIndex1, 0, nDeltaTime));
                  m_AccompMidiNoteList.Add(new AccompMidiNote(nPlayNoteIndex2, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nPlayNoteIndex2, nDeltaTime));

                  nChangeSusGateTimeCount = 3;
                }
                else
                {
                  m_AccompMidiNoteList.Add(new AccompMidiNote(nSusNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nSusNoteIndex, 0, nDeltaTime));
                  m_AccompMidiNoteList.Add(new AccompMidiNote(nPlayNoteIndex1, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nPlayNoteIndex1, nDeltaTime));

                  nChangeSusGateTimeCount = 2;
                }
                break;
              case 3:
                // Turns slot 2's notes into a quarter. Each of the last nChangeSusGateTimeCount
                // notes gains this slot's gate, and the last note alone gains step time. If the
                // item starts here, the list is empty and Count - 1 is -1, which throws
                // ArgumentOutOfRangeException into the catch below.
                for (int nIndex = nChangeSusGateTimeCount; nIndex > 0; nIndex--)
                {
                  m_AccompMidiNoteList[m_AccompMidiNoteList.Count - nIndex].GateTime += nDeltaTime;
                }
                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nDeltaTime;
                break;
              case 4:          // 1:4分の休符
                // Fnoise chooses between a full chord and a rest on this slot, drawing from the
                // Fnoise the caller passed in.
                if (accompFnoise.Next() >= 5)
                {
                  m_AccompMidiNoteList.Add(new AccompMidiNote(nSusNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nSusNoteIndex, 0, nDeltaTime));
                  m_AccompMidiNoteList.Add(new AccompMidiNote(nPlayNoteIndex1, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nPlayNoteIndex1, 0, nDeltaTime));
                  m_AccompMidiNoteList.Add(new AccompMidiNote(nPlayNoteIndex2, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nPlayNoteIndex2, nDeltaTime));
                }
                else
                  m_AccompMidiNoteList.Add(new AccompMidiNote(-1, -1, nDeltaTime));
                break;
              case 5:          // 1:8分を3:8分に変更(最後の8分)
                m_AccompMidiNoteList.Add(new AccompMidiNote(nSusNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nSusNoteIndex, 0, nDeltaTime));
                m_AccompMidiNoteList.Add(new AccompMidiNote(nPlayNoteIndex1, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nPlayNoteIndex1, 0, nDeltaTime));
                m_AccompMidiNoteList.Add(new AccompMidiNote(nPlayNoteIndex2, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nPlayNoteIndex2, nDeltaTime));
                break;
              case 6:          // 2: 4分の休符
                // Slot 6 always rests.
                m_AccompMidiNoteList.Add(new AccompMidiNote(-1, -1, nDeltaTime));
                break;
              // Slot 7 always sounds the full chord, ending the quadruple-time bar.
              case 7:          // 3:4分に変更
                m_AccompMidiNoteList.Add(new AccompMidiNote(nSusNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nSusNoteIndex, 0, nDeltaTime));
                m_AccompMidiNoteList.Add(new AccompMidiNote(nPlayNoteIndex1, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nPlayNoteIndex1, 0, nDeltaTime));
                m_AccompMidiNoteList.Add(new AccompMidiNote(nPlayNoteIndex2, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nPlayNoteIndex2, nDeltaTime));
                break;
            }

            // This runs only when the slot succeeded; a thrown slot skips it, so the catch parks
            // the unadvanced index.
            nTimeIndex++;
          }
          catch (System.ArgumentOutOfRangeException)
          {// sus4対策 指定した小節内にdelta_timeを収めて終了させるため
            wDeltaTimeIndex -= (uint)(wTimeBase / 2);// 次ループに同じnDeltaTimeで処理したいのでサイズ調整
            // Parks the slot that threw, and nTimeIndex 0 makes the redone offset run as case 0,
            // which restores the parked slot. For example, an item starting at slot 3 gets case
            // 0's rest or chord at that offset, then goes on at slot 4.
            nBreakTimeIndex = nTimeIndex;
            nTimeIndex = 0;
          }
        }// Loop wDeltaTimeIndex
      }
      catch (UserException userException)
      {
        // A UserException code passes through as the result; code 0 leaves strErrorMsg empty.
        nResult = userException.Code;
        if (nResult < 0)
          strErrorMsg = userException.Message;
      }
      catch (Exception exception)
      {
        // Any other failure returns -1 with the prefixed message and also resets m_nBaseMidiNoteNo
        // to -1.
        nResult = -1;
        strErrorMsg = "伴奏データを生成中にエラーが発生しました。" + exception.Message;
        m_nBaseMidiNoteNo = -1;
      }
      #endregion 正常処理

      return nResult;
    }

    /// <summary>
    /// Quadruple-time rhythm: slot 0 rests unless it is the last slot, and slot 1 sounds a full
    /// chord. Slots 2 and 3 rest. Slots 4 and 6 each sound a chord that is held through slots 5 and
    /// 7; it is full in sus4 contexts, otherwise full or two-note by Fnoise. Setup, slot cutting,
    /// sus4 parking and result codes match Pattern0; triple time uses slots 0 to 5.
    /// </summary>
    private int CreateAccompMidiNotesPattern1(ChordOrderInfo chordOrderInfo, ushort wTimeBase,
                                              ref Fnoise accompFnoise, out string strErrorMsg)
    {
      int nResult = 1;
      strErrorMsg = String.Empty;

      #region 正常処理
      try
      {
        if (m_Chord == null)
          throw new UserException(0);

        m_AccompMidiNoteList = new List<AccompMidiNote>();
        
        int nMeasureTick = wTimeBase * ((int)m_MusicalTime == (int)MusicalTime.QuadrupleTime ? 4 : 3);
        // Same start-slot rule as Pattern0. In triple time with wTimeBase 480, Tick 1680 gives
        // 1680 % 1440 = 240, which is slot 1.
        int nTimeIndex = (int)(chordOrderInfo.Tick % (uint)nMeasureTick) / (wTimeBase / 2);

        int nBreakTimeIndex = -1;
        int nSusNoteIndex = -1;
        int nChangeSusGateTimeCount = 0;

        #region sus4
        if (this.IsSus4 == true || this.IsLastChordSus4 == true)
        {
          nBreakTimeIndex = nTimeIndex;
          nTimeIndex = 0;
        }
        #endregion sus4

        int nLowestNoteIndexInLastAccompChordItem = this.GetLowestNoteIndexInLastAccompChordItem();
        if (nLowestNoteIndexInLastAccompChordItem >= 0)
          nSusNoteIndex = this.GetNearestNoteIndex(nLowestNoteIndexInLastAccompChordItem);
        else
          nSusNoteIndex = this.GetLowestNoteIndex(m_nBaseNoteIndex + 1, +2);

        int nPlayNoteIndex1 = this.GetChordNoteIndex(nSusNoteIndex + 3, +1);
        int nPlayNoteIndex2 = this.GetChordNoteIndex(nPlayNoteIndex1 + 3, +1);
        
        for (uint wDeltaTimeIndex = 0; wDeltaTimeIndex < m_dwDeltaTime; wDeltaTimeIndex += (uint)(wTimeBase / 2))
        {
          int nDeltaTime;
          if ((m_dwDeltaTime - wDeltaTimeIndex) >= (wTimeBase / 2))
            nDeltaTime = (wTimeBase / 2);
          else
            nDeltaTime = (int)(m_dwDeltaTime - wDeltaTimeIndex);

          try
          {
            int nPatternIndex = nTimeIndex % ((int)m_MusicalTime == (int)MusicalTime.QuadrupleTime ? 8 : 6);
            switch (nPatternIndex)
            {
              // Only slot 0 carries the last-slot chord and the parked-slot restore here, unlike
              // Pattern0, which applies them on slots 0 and 1.
              case 0:          // 0:最初の8分の休符
                if ((m_dwDeltaTime - wDeltaTimeIndex) <= (wTimeBase / 2))
                {
                  m_AccompMidiNoteList.Add(new AccompMidiNote(nSusNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nSusNoteIndex, 0, nDeltaTime));
                  m_AccompMidiNoteList.Add(new AccompMidiNote(nPlayNoteIndex1, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nPlayNoteIndex1, 0, nDeltaTime));
                  m_AccompMidiNoteList.Add(new AccompMidiNote(nPlayNoteIndex2, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nPlayNoteIndex2, nDeltaTime));
                }
                else
                {
                  m_AccompMidiNoteList.Add(new AccompMidiNote(-1, -1, nDeltaTime));
                }

                if (nBreakTimeIndex >= 0)
                {
                  nTimeIndex = nBreakTimeIndex;
                  nBreakTimeIndex = -1;
                }
                break;
              case 1:          // 4分
                m_AccompMidiNoteList.Add(new AccompMidiNote(nSusNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nSusNoteIndex, 0, nDeltaTime));
                m_AccompMidiNoteList.Add(new AccompMidiNote(nPlayNoteIndex1, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nPlayNoteIndex1, 0, nDeltaTime));
                m_AccompMidiNoteList.Add(new AccompMidiNote(nPlayNoteIndex2, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nPlayNoteIndex2, nDeltaTime));
                break;
              case 2:          // 1:付点4分
                m_AccompMidiNoteList.Add(new AccompMidiNote(-1, -1, nDeltaTime));
                break;
              case 3:          // 3:8分の休符
                m_AccompMidiNoteList.Add(new AccompMidiNote(-1, -1, nDeltaTime));
                break;
              case 4:          // 3:8分の頭の音
                // Slots 4 and 6 each choose their chord size independently. Each sets the count
                // that the following odd slot extends.
                if (this.IsSus4 == true || this.IsLastChordSus4 == true || accompFnoise.Next() >= 5)
                {
                  m_AccompMidiNoteList.Add(new AccompMidiNote(nSusNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nSusNoteIndex, 0, nDeltaTime));
                  m_AccompMidiNoteList.Add(new AccompMidiNote(nPlayNoteIndex1, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nPlayNoteIndex1, 0, nDeltaTime));
                  m_AccompMidiNoteList.Add(new AccompMidiNote(nPlayNoteIndex2, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nPlayNoteIndex2, nDeltaTime));

                  nChangeSusGateTimeCount = 3;
                }
                else
                {
                  m_AccompMidiNoteList.Add(new AccompMidiNote(nSusNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nSusNoteIndex, 0, nDeltaTime));
                  m_AccompMidiNoteList.Add(new AccompMidiNote(nPlayNoteIndex1, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nPlayNoteIndex1, nDeltaTime));

                  nChangeSusGateTimeCount = 2;
                }
                break;
              case 5:
                // Extends slot 4's chord. An item that starts at slot 5 has an empty list and
                // takes the catch path.
                for (int nIndex = nChangeSusGateTimeCount; nIndex > 0; nIndex--)
                {
                  m_AccompMidiNoteList[m_AccompMidiNoteList.Count - nIndex].GateTime += nDeltaTime;
                }
                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nDeltaTime;
                break;
              case 6:          // 5:8分の付点8分の三つの音
                if (this.IsSus4 == true || this.IsLastChordSus4 == true || accompFnoise.Next() >= 5)
                {
                  m_AccompMidiNoteList.Add(new AccompMidiNote(nSusNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nSusNoteIndex, 0, nDeltaTime));
                  m_AccompMidiNoteList.Add(new AccompMidiNote(nPlayNoteIndex1, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nPlayNoteIndex1, 0, nDeltaTime));
                  m_AccompMidiNoteList.Add(new AccompMidiNote(nPlayNoteIndex2, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nPlayNoteIndex2, nDeltaTime));

                  nChangeSusGateTimeCount = 3;
                }
                else
                {
                  m_AccompMidiNoteList.Add(new AccompMidiNote(nSusNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nSusNoteIndex, 0, nDeltaTime));
                  m_AccompMidiNoteList.Add(new AccompMidiNote(nPlayNoteIndex1, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nPlayNoteIndex1, nDeltaTime));

                  nChangeSusGateTimeCount = 2;
                }
                break;
              case 7:
                // Extends slot 6's chord. An item starting at slot 7 also reaches this with an
                // empty list and is redone as slot 0.
                for (int nIndex = nChangeSusGateTimeCount; nIndex > 0; nIndex--)
                {
                  m_AccompMidiNoteList[m_AccompMidiNoteList.Count - nIndex].GateTime += nDeltaTime;
                }
                m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nDeltaTime;
                break;
            }

            nTimeIndex++;
          }
          catch (System.ArgumentOutOfRangeException)
          {// sus4対策 指定した小節内にdelta_timeを収めて終了させるため
            wDeltaTimeIndex -= (uint)(wTimeBase / 2);// 次ループに同じnDeltaTimeで処理したいのでサイズ調整
            // As in Pattern0, the unadvanced slot is parked for case 0 to restore on the repeated
            // offset.
            nBreakTimeIndex = nTimeIndex;
            nTimeIndex = 0;
          }
        }// Loop wDeltaTimeIndex
      }
      catch (UserException userException)
      {
        nResult = userException.Code;
        if (nResult < 0)
          strErrorMsg = userException.Message;
      }
      catch (Exception exception)
      {
        // Same failure result as the other builders: -1, the prefixed message, and
        // m_nBaseMidiNoteNo reset.
        nResult = -1;
        strErrorMsg = "伴奏データを生成中にエラーが発生しました。" + exception.Message;
        m_nBaseMidiNoteNo = -1;
      }
      #endregion 正常処理

      return nResult;
    }

    /// <summary>
    /// Chooses the bass rhythm by measure. The measure number is Tick / nMeasureTick; for example,
    /// Tick 1920 at wTimeBase 480 in quadruple time is measure 1. Even measures use Pattern0. Odd
    /// measures draw from Fnoise and take Pattern2 when Next() is below 5, otherwise Pattern1.
    /// </summary>
    protected override int CreateBaseMidiNotes(ChordOrderInfo chordOrderInfo, ushort wTimeBase,
                                               ref Fnoise accompFnoise, out string strErrorMsg)
    {
      int nMeasureTick = wTimeBase * ((int)m_MusicalTime == (int)MusicalTime.QuadrupleTime ? 4 : 3);
      if ((chordOrderInfo.Tick / (uint)nMeasureTick) % 2 == 0)
        return CreateBaseMidiNotesPattern0(chordOrderInfo, wTimeBase, ref accompFnoise, out strErrorMsg);
      else
      {
        if (accompFnoise.Next() < 5)
          return CreateBaseMidiNotesPattern2(chordOrderInfo, wTimeBase, ref accompFnoise, out strErrorMsg);
        else
          return CreateBaseMidiNotesPattern1(chordOrderInfo, wTimeBase, ref accompFnoise, out strErrorMsg);
      }
    }

    /// <summary>
    /// Quadruple-time bass: the bass note held a quarter (slots 0-1), the bass plus the upper note
    /// held a quarter (slots 2-3), that pair or a rest by Fnoise (slot 4), the pair (slot 5), a
    /// rest (slot 6), and a lone bass (slot 7). Triple time stops after slot 5. It always starts at
    /// slot 0 whatever the tick, and it does not read chordOrderInfo.
    /// </summary>
    private int CreateBaseMidiNotesPattern0(ChordOrderInfo chordOrderInfo, ushort wTimeBase,
                                            ref Fnoise accompFnoise, out string strErrorMsg)
    {
      int nResult = 1;
      strErrorMsg = String.Empty;

      #region 正常処理
      try
      {
        if (m_Chord == null)
          throw new UserException(0);

        m_AccompMidiNoteList = new List<AccompMidiNote>();

        // Starting at slot 0 means each extension slot follows the slot that added its notes, so
        // the Count - 1 and Count - 2 indexes stay in range.
        int nTimeIndex = 0;
        int nBassNoteIndex = -1;
        int nPlayNoteIndex = -1;

        // The bass is the base note nearest the previous item's lowest note, or the chord's own
        // m_nBaseNoteIndex when that item reports none.
        int nLowestNoteIndexInLastAccompChordItem = this.GetLowestNoteIndexInLastAccompChordItem();
        if (nLowestNoteIndexInLastAccompChordItem >= 0)
          nBassNoteIndex = this.GetNearestBaseNoteIndex(nLowestNoteIndexInLastAccompChordItem);
        else
          nBassNoteIndex = m_nBaseNoteIndex;

        // The upper bass voice is twelve MIDI note numbers (an octave) above the bass, passed
        // through RoundBaseNoteIndex.
        nPlayNoteIndex = this.RoundBaseNoteIndex(nBassNoteIndex + 12);
        
        // nTimeIndex advances in the loop header, since these patterns never redo a slot.
        for (uint wDeltaTimeIndex = 0
             ; wDeltaTimeIndex < m_dwDeltaTime
             ; nTimeIndex++, wDeltaTimeIndex += (uint)(wTimeBase / 2))
        {
          int nDeltaTime;
          if ((m_dwDeltaTime - wDeltaTimeIndex) >= (wTimeBase / 2))
            nDeltaTime = (wTimeBase / 2);
          else
            nDeltaTime = (int)(m_dwDeltaTime - wDeltaTimeIndex);

          switch (nTimeIndex % ((int)m_MusicalTime == (int)MusicalTime.QuadrupleTime ? 8 : 6))
          {
            case 0:          // 0:最初の8分
              // A single note without the extra 0, so it carries its own advance. Slot 1 lengthens
              // it.
              m_AccompMidiNoteList.Add(new AccompMidiNote(nBassNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBassNoteIndex, nDeltaTime));
              break;
            case 1:          // 付点4分（合わせて）
              // Adds slot 1's ticks to both the gate and the step: at wTimeBase 480 the note
              // becomes 240 + 240 = 480 ticks, a quarter.
              m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nDeltaTime;
              m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nDeltaTime;
              break;
            case 2:          // 1:4分
              m_AccompMidiNoteList.Add(new AccompMidiNote(nBassNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBassNoteIndex, 0, nDeltaTime));
              m_AccompMidiNoteList.Add(new AccompMidiNote(nPlayNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nPlayNoteIndex, nDeltaTime));
              break;
            case 3:          // 1:付点4分（合わせて）
              // Lengthens both notes of the pair by this slot's gate. StepTime goes only on the
              // last note, which carries the pair's advance.
              m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 2].GateTime += nDeltaTime;
              m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nDeltaTime;
              m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nDeltaTime;
              break;
            case 4:          // 2: 3:
              // Fnoise chooses between the pair and a rest on slot 4.
              if (accompFnoise.Next() >= 5)
              {
                m_AccompMidiNoteList.Add(new AccompMidiNote(nBassNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBassNoteIndex, 0, nDeltaTime));
                m_AccompMidiNoteList.Add(new AccompMidiNote(nPlayNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nPlayNoteIndex, nDeltaTime));
              }
              else
                m_AccompMidiNoteList.Add(new AccompMidiNote(-1, -1, nDeltaTime));
              break;
            case 5:
              m_AccompMidiNoteList.Add(new AccompMidiNote(nBassNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBassNoteIndex, 0, nDeltaTime));
              m_AccompMidiNoteList.Add(new AccompMidiNote(nPlayNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nPlayNoteIndex, nDeltaTime));
              break;
            case 6:          // 4: 5:
              m_AccompMidiNoteList.Add(new AccompMidiNote(-1, -1, nDeltaTime));
              break;
            // The triple-time cycle restarts after slot 5, so slots 6 and 7 occur only in
            // quadruple time.
            case 7:
              m_AccompMidiNoteList.Add(new AccompMidiNote(nBassNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBassNoteIndex, nDeltaTime));
              break;
          }
        }// Loop wDeltaTimeIndex
      }
      catch (UserException userException)
      {
        // A UserException code passes through; code 0 leaves strErrorMsg empty.
        nResult = userException.Code;
        if (nResult < 0)
          strErrorMsg = userException.Message;
      }
      catch (Exception exception)
      {
        nResult = -1;
        strErrorMsg = "伴奏データを生成中にエラーが発生しました。" + exception.Message;
        m_nBaseMidiNoteNo = -1;
      }
      #endregion 正常処理

      return nResult;
    }

    /// <summary>
    /// Bass line of single eighth notes: bass, two rests, bass, upper note, bass, upper note, bass
    /// in quadruple time, and the first six in triple time. The choice of bass and upper note and
    /// the result codes match CreateBaseMidiNotesPattern0.
    /// </summary>
    private int CreateBaseMidiNotesPattern1(ChordOrderInfo chordOrderInfo, ushort wTimeBase,
                                            ref Fnoise accompFnoise, out string strErrorMsg)
    {
      int nResult = 1;
      strErrorMsg = String.Empty;

      #region 正常処理
      try
      {
        if (m_Chord == null)
          throw new UserException(0);

        m_AccompMidiNoteList = new List<AccompMidiNote>();

        int nTimeIndex = 0;
        int nBassNoteIndex = -1;
        int nPlayNoteIndex = -1;

        int nLowestNoteIndexInLastAccompChordItem = this.GetLowestNoteIndexInLastAccompChordItem();
        if (nLowestNoteIndexInLastAccompChordItem >= 0)
          nBassNoteIndex = this.GetNearestBaseNoteIndex(nLowestNoteIndexInLastAccompChordItem);
        else
          nBassNoteIndex = m_nBaseNoteIndex;

        nPlayNoteIndex = this.RoundBaseNoteIndex(nBassNoteIndex + 12);
        
        for (uint wDeltaTimeIndex = 0
             ; wDeltaTimeIndex < m_dwDeltaTime
             ; nTimeIndex++, wDeltaTimeIndex += (uint)(wTimeBase / 2))
        {
          int nDeltaTime;
          if ((m_dwDeltaTime - wDeltaTimeIndex) >= (wTimeBase / 2))
            nDeltaTime = (wTimeBase / 2);
          else
            nDeltaTime = (int)(m_dwDeltaTime - wDeltaTimeIndex);

          // Every case adds one entry and none extends an earlier one, so the list index is never
          // at risk here.
          switch (nTimeIndex % ((int)m_MusicalTime == (int)MusicalTime.QuadrupleTime ? 8 : 6))
          {
            case 0:          // 0:最初の8分
              m_AccompMidiNoteList.Add(new AccompMidiNote(nBassNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBassNoteIndex, nDeltaTime));
              break;
            case 1:          // 1:付点4分始6分
              m_AccompMidiNoteList.Add(new AccompMidiNote(-1, -1, nDeltaTime));
              break;
            case 2:          // 2:付点4分終6分
              m_AccompMidiNoteList.Add(new AccompMidiNote(-1, -1, nDeltaTime));
              break;
            case 3:          // 3:8分
              m_AccompMidiNoteList.Add(new AccompMidiNote(nBassNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBassNoteIndex, nDeltaTime));
              break;
            case 4:          // 4:
              m_AccompMidiNoteList.Add(new AccompMidiNote(nPlayNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nPlayNoteIndex, nDeltaTime));
              break;
            case 5:
              m_AccompMidiNoteList.Add(new AccompMidiNote(nBassNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBassNoteIndex, nDeltaTime));
              break;
            // Slots 4 and 6 alternate the upper note against the bass on slots 3, 5 and 7.
            case 6:          // 5:8分
              m_AccompMidiNoteList.Add(new AccompMidiNote(nPlayNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nPlayNoteIndex, nDeltaTime));
              break;
            case 7:
              m_AccompMidiNoteList.Add(new AccompMidiNote(nBassNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBassNoteIndex, nDeltaTime));
              break;
          }
        }// Loop wDeltaTimeIndex
      }
      catch (UserException userException)
      {
        // Same result handling as the other builders.
        nResult = userException.Code;
        if (nResult < 0)
          strErrorMsg = userException.Message;
      }
      catch (Exception exception)
      {
        nResult = -1;
        strErrorMsg = "伴奏データを生成中にエラーが発生しました。" + exception.Message;
        m_nBaseMidiNoteNo = -1;
      }
      #endregion 正常処理

      return nResult;
    }

    /// <summary>
    /// Quadruple-time bass: a bass eighth, two rests, another bass eighth, then the bass-plus-upper
    /// pair twice, each held a quarter (slots 4-5 and 6-7). Triple time ends after the first held
    /// pair. Its setup and result codes match CreateBaseMidiNotesPattern0.
    /// </summary>
    private int CreateBaseMidiNotesPattern2(ChordOrderInfo chordOrderInfo, ushort wTimeBase,
                                            ref Fnoise accompFnoise, out string strErrorMsg)
    {
      int nResult = 1;
      strErrorMsg = String.Empty;

      #region 正常処理
      try
      {
        if (m_Chord == null)
          throw new UserException(0);

        m_AccompMidiNoteList = new List<AccompMidiNote>();

        int nTimeIndex = 0;
        int nBassNoteIndex = -1;
        int nPlayNoteIndex = -1;

        int nLowestNoteIndexInLastAccompChordItem = this.GetLowestNoteIndexInLastAccompChordItem();
        if (nLowestNoteIndexInLastAccompChordItem >= 0)
          nBassNoteIndex = this.GetNearestBaseNoteIndex(nLowestNoteIndexInLastAccompChordItem);
        else
          nBassNoteIndex = m_nBaseNoteIndex;

        nPlayNoteIndex = this.RoundBaseNoteIndex(nBassNoteIndex + 12);
        
        for (uint wDeltaTimeIndex = 0
             ; wDeltaTimeIndex < m_dwDeltaTime
             ; nTimeIndex++, wDeltaTimeIndex += (uint)(wTimeBase / 2))
        {
          int nDeltaTime;
          if ((m_dwDeltaTime - wDeltaTimeIndex) >= (wTimeBase / 2))
            nDeltaTime = (wTimeBase / 2);
          else
            nDeltaTime = (int)(m_dwDeltaTime - wDeltaTimeIndex);

          switch (nTimeIndex % ((int)m_MusicalTime == (int)MusicalTime.QuadrupleTime ? 8 : 6))
          {
            case 0:          // 0:最初の8分
              m_AccompMidiNoteList.Add(new AccompMidiNote(nBassNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBassNoteIndex, nDeltaTime));
              break;
            case 1:          // 1:4分
              m_AccompMidiNoteList.Add(new AccompMidiNote(-1, -1, nDeltaTime));
              break;
            case 2:          // 2:4分
              m_AccompMidiNoteList.Add(new AccompMidiNote(-1, -1, nDeltaTime));
              break;
            case 3:          // 3:4分
              m_AccompMidiNoteList.Add(new AccompMidiNote(nBassNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBassNoteIndex, nDeltaTime));
              break;
            case 4:          // 3分の2
              // The pair starts here with the extra 0 on the bass, so the upper note carries the
              // advance that slot 5 extends.
              m_AccompMidiNoteList.Add(new AccompMidiNote(nBassNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBassNoteIndex, 0, nDeltaTime));
              m_AccompMidiNoteList.Add(new AccompMidiNote(nPlayNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nPlayNoteIndex, nDeltaTime));
              break;
            case 5:          // 3分残り分（合わせて）
              // Grows both notes of slot 4's pair to a quarter; only the last note gains StepTime.
              // For example, at wTimeBase 480 each gate goes from 240 to 480.
              m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 2].GateTime += nDeltaTime;
              m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nDeltaTime;
              m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nDeltaTime;
              break;
            case 6:          // 4: 7:
              m_AccompMidiNoteList.Add(new AccompMidiNote(nBassNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nBassNoteIndex, 0, nDeltaTime));
              m_AccompMidiNoteList.Add(new AccompMidiNote(nPlayNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nPlayNoteIndex, nDeltaTime));
              break;
            case 7:
              // Same extension for slot 6's pair, closing the quadruple-time bar.
              m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 2].GateTime += nDeltaTime;
              m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].GateTime += nDeltaTime;
              m_AccompMidiNoteList[m_AccompMidiNoteList.Count - 1].StepTime += nDeltaTime;
              break;
          }
        }// Loop wDeltaTimeIndex
      }
      catch (UserException userException)
      {
        nResult = userException.Code;
        if (nResult < 0)
          strErrorMsg = userException.Message;
      }
      catch (Exception exception)
      {
        // Any other failure returns -1 with the prefixed message and resets m_nBaseMidiNoteNo to
        // -1.
        nResult = -1;
        strErrorMsg = "伴奏データを生成中にエラーが発生しました。" + exception.Message;
        m_nBaseMidiNoteNo = -1;
      }
      #endregion 正常処理

      return nResult;
    }
    #endregion AccompChordItemからの継承
  }
}

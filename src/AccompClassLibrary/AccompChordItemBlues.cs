/*
 * Builds the blues accompaniment and bass note lists for one chord item as AccompMidiNote entries
 * in m_AccompMidiNoteList. CreateAccompMidiNotes and CreateBaseMidiNotes each draw one value from
 * the Fnoise object they are handed and pass control to one of five private pattern builders.
 * Every builder walks the item's delta time in half-timebase slots. It gives each slot a role from
 * a beat counter that cycles through 8 slots in quadruple time and 6 otherwise, and for each role
 * it either appends new entries or lengthens the newest ones. Pitches follow the previous item's
 * lowest note when one exists. Each builder returns 1, the UserException code, or -1 with a
 * message.
 */
using System;
using System.Collections.Generic;
using ChordClassLibrary;
using UserExceptionClassLibrary;

namespace AccompClassLibrary {
  /// <summary>
  /// ブルース用の伴奏用コードアイテムを表すクラスです。
  /// </summary>
  /// <note>
  /// IAccompChordを実装しています。
  /// </note>
  public class AccompChordItemBlues : AccompChordItem {
    /// <summary>
    /// AccompChordItemBluesクラスを初期化します。
    /// </summary>
    /// <param name="strChord">コード名(コードシンボル)。例：Cm7 など。</param>
    /// <param name="nChannelNo">チャンネルNo。</param>
    /// <param name="dwDeltaTime">有音：音符の長さを表すデルタタイム。無音：無音時間を表すデルタタイム(単位timebase)。</param>
    /// <param name="nVelocity">有音：音量、無音：ダミー。</param>
    /// <param name="lastAccompChordItem">１つ前のAccompChordItem(伴奏用コードアイテム)。指定しない場合はnullを指定。</param>
    /// <exception cref="UserException">コード名が無効の場合。nChannelNoが無効の場合。nVelocityが無効の場合。</exception>
    /// <exception cref="ArgumentNullException">stringにnullを指定した場合。</exception>
    public AccompChordItemBlues(string strChord, int nChannelNo, uint dwDeltaTime, int nVelocity, AccompChordItem lastAccompChordItem) : this(new Chord(strChord), nChannelNo, dwDeltaTime, nVelocity, lastAccompChordItem) {
    }

    /// <summary>
    /// AccompChordItemBluesクラスを初期化します。
    /// </summary>
    /// <param name="chord">コード。nullの場合は無音。</param>
    /// <param name="nChannelNo">チャンネルNo。</param>
    /// <param name="dwDeltaTime">有音：音符の長さを表すデルタタイム。無音：無音時間を表すデルタタイム(単位timebase)。</param>
    /// <param name="nVelocity">有音：音量、無音：ダミー。</param>
    /// <param name="lastAccompChordItem">１つ前のAccompChordItem(伴奏用コードアイテム)。指定しない場合はnullを指定。</param>
    /// <exception cref="UserException">nChannelNoが無効の場合。nVelocityが無効の場合。</exception>
    /// <exception cref="ArgumentNullException">nullが渡された場合。</exception>
    public AccompChordItemBlues(Chord chord, int nChannelNo, uint dwDeltaTime, int nVelocity, AccompChordItem lastAccompChordItem) : base(chord, nChannelNo, dwDeltaTime, nVelocity, lastAccompChordItem) {
    }

    /// <summary>
    /// AccompChordItemBluesクラスの新しいインスタンスを初期化します。
    /// </summary>
    /// <note>
    /// デフォルトコンストラクタは、ストリーミング用に用意されています。
    /// </note>
    public AccompChordItemBlues() {
    }

    /// <summary>
    /// 伴奏用コードアイテム(AccompChordItemBluesクラスのインスタンス）を作成します。
    /// </summary>
    /// <param name="chord">コード。nullの場合は無音。</param>
    /// <param name="nChannelNo">チャンネルNo。</param>
    /// <param name="dwDeltaTime">有音：音符の長さを表すデルタタイム。無音：無音時間を表すデルタタイム(単位timebase)。</param>
    /// <param name="nVelocity">有音：音量、無音：ダミー。</param>
    /// <param name="lastAccompChordItem">１つ前のAccompChordItem(伴奏用コードアイテム)。指定しない場合はnullを指定。</param>
    /// <returns>伴奏用コードアイテム(AccompChordItemBluesクラスのインスタンス)。</returns>
    /// <note>
    /// メソッドはIAccompChordを実装しています。
    /// </note>
    public override AccompChordItem CreateAccompChordItem(Chord chord, int nChannelNo, uint dwDeltaTime, int nVelocity, AccompChordItem lastAccompChordItem) {
      // Overrides the factory so that code holding only the AccompChordItem type still creates
      // items of this subclass, passing every argument through unchanged.
      return new AccompChordItemBlues(chord, nChannelNo, dwDeltaTime, nVelocity, lastAccompChordItem);
    }

    /// <summary>
    ///  指定したオーバートーン１Fのゆらぎを用いて、各ノートのメロディアスなスタッカートの伴奏データの生成し、
    /// noteOn/noteOffをAccompMidiNote構造体に格納したリストAccompMidiNoteList（AccompMidiNote構造体のリスト）
    /// プロパティにセットをする。
    /// </summary>
    /// <param name="chordOrderInfo">伴奏用コードを演奏する順序とタイミングを表すChordOrderInfo構造体。</param>
    /// <param name="wTimeBase">タイムベース。</param>
    /// <param name="accompFnoise">Fノイズを生成するためのクラス。</param>
    /// <param name="strErrorMsg">エラー発生時のメッセージ用。</param>
    /// <returns>成功時：１以上の値、失敗時：１未満の値。
    ///     1:成功
    ///     1以下:処理エラー
    /// </returns>
    /// <note>継承したメソッドをオーバーライドしています。</note>
    protected override int CreateAccompMidiNotes(ChordOrderInfo chordOrderInfo, ushort wTimeBase, ref FnoiseClassLibrary.Fnoise accompFnoise, out string strErrorMsg) {
      // The out parameter is assigned before the switch because a value outside 0 to 9 matches no
      // case, calls no builder, and must still leave a defined message; in that case the method
      // returns -1 with an empty string.
      strErrorMsg = string.Empty;
      int nRet = -1;

      // A single draw chooses the pattern, with each builder owning two adjacent values: 0 and 1
      // select pattern 2, 2 and 3 pattern 1, 4 and 5 pattern 0, 6 and 7 pattern 4, and 8 and 9
      // pattern 3. Every call consumes exactly one value from accompFnoise here.
      switch (accompFnoise.Next()) {
        case 0:
          nRet = CreateAccompMidiNotesPattern2(chordOrderInfo, wTimeBase, ref accompFnoise, out strErrorMsg);
          break;

        case 1:
          nRet = CreateAccompMidiNotesPattern2(chordOrderInfo, wTimeBase, ref accompFnoise, out strErrorMsg);
          break;

        case 2:
          nRet = CreateAccompMidiNotesPattern1(chordOrderInfo, wTimeBase, ref accompFnoise, out strErrorMsg);
          break;

        case 3:
          nRet = CreateAccompMidiNotesPattern1(chordOrderInfo, wTimeBase, ref accompFnoise, out strErrorMsg);
          break;

        case 4:
          nRet = CreateAccompMidiNotesPattern0(chordOrderInfo, wTimeBase, ref accompFnoise, out strErrorMsg);
          break;

        case 5:
          nRet = CreateAccompMidiNotesPattern0(chordOrderInfo, wTimeBase, ref accompFnoise, out strErrorMsg);
          break;

        case 6:
          nRet = CreateAccompMidiNotesPattern4(chordOrderInfo, wTimeBase, ref accompFnoise, out strErrorMsg);
          break;

        case 7:
          nRet = CreateAccompMidiNotesPattern4(chordOrderInfo, wTimeBase, ref accompFnoise, out strErrorMsg);
          break;

        case 8:
          nRet = CreateAccompMidiNotesPattern3(chordOrderInfo, wTimeBase, ref accompFnoise, out strErrorMsg);
          break;

        case 9:
          nRet = CreateAccompMidiNotesPattern3(chordOrderInfo, wTimeBase, ref accompFnoise, out strErrorMsg);
          break;
      }

      // nRet carries the chosen builder's result unchanged: 1 on success, the UserException code
      // when the chord is missing, or -1 after any other exception.
      return nRet;
    }

    /// <summary>
    ///  指定したオーバートーン１Fのゆらぎを用いて、メロディアスなスタッカートの伴奏データ（パターン０）の生成し、
    /// noteOn/noteOffを目iAccompMidiNote構造体に格納し、リストAccompMidiNoteList（AccompMidiNote構造体のリスト）の
    /// プロパティにセットをする。（ドミナントマイナーリズムパターン.ドキュメント参照）
    /// </summary>
    /// <param name="chordOrderInfo">伴奏用コードを演奏する順序とタイミングを表すChordOrderInfo構造体。</param>
    /// <param name="wTimeBase">タイムベース。</param>
    /// <param name="accompFnoise">Fノイズを生成するためのクラス。</param>
    /// <param name="strErrorMsg">エラー発生時のメッセージ用。</param>
    /// <returns>成功時：１以上の値、失敗時：１未満の値。
    ///     1   :成功
    ///     1以下:処理エラー
    /// </returns>
    /// <note>製作者さんのドキュメント参照。</note>
    private int CreateAccompMidiNotesPattern0(ChordOrderInfo chordOrderInfo, ushort wTimeBase, ref FnoiseClassLibrary.Fnoise accompFnoise, out string strErrorMsg) {
      // Plays a two-note figure of the low note and one chord note. In quadruple time the pair
      // sounds on slots 0, 2 and 4 and is held through slots 1 and 3. Slot 5 adds the low note
      // alone, which is held through slots 6 and 7. In triple time the cycle stops after slot 5,
      // so the measure ends on the lone low note for one slot.
      int nRet = 1;
      strErrorMsg = string.Empty;

      try {

        // A null chord throws before the list is replaced, so the item keeps whatever note list it
        // already had, and the catch below turns the exception code into the return value.
        if (this.m_Chord == null) {
          throw new UserException(0);
        }

        // A fresh list is created on every call, so notes from any earlier pattern call on this
        // item are dropped before the new figure is built.
        this.m_AccompMidiNoteList = new List<AccompMidiNote>();

        // 自分の小節の１６/８分音符単位でのカウント数を算出
        int nBeatSum = wTimeBase * ((this.m_MusicalTime == MusicalTime.QuadrupleTime) ? 4 : 3);
        // This is the position inside the measure, counted in half-beat slots. Worked example:
        // wTimeBase 480 in quadruple time gives nBeatSum 1920 and slots of 240 ticks; a Tick of
        // 2400 is 480 ticks into its measure, so nBeat starts at 2 and the first slot plays the
        // slot-2 role. A wTimeBase below 2 makes the slot size 0, and the integer division throws,
        // which the general catch reports as -1.
        int nBeat = (int)(chordOrderInfo.Tick % nBeatSum)/(wTimeBase / 2);
        // -1 means no beat is parked; a value of 0 or more is the beat to resume after a forced
        // slot-0 onset.
        int nBeatSave = -1;

        int nLowNoteIndex = -1;
        int nChordNoteIndex1 = -1;
        // For a sus4 chord, or one that follows a sus4 chord, the first slot is forced into the
        // slot-0 role and the real beat is parked. Case 0 restores it, and the nBeat++ after the
        // switch then moves on. Example: with a real starting beat of 3, the first slot plays as
        // slot 0 and the second slot plays slot 4.
        if (this.IsSus4 || this.IsLastChordSus4) {
          nBeatSave = nBeat;
          nBeat = 0;
        }

        // 一個前のAccompChordItemで演奏した音程の内、一番低い音程を取得
        int nLast = this.GetLowestNoteIndexInLastAccompChordItem();
        // A negative result means there is no previous pitch to follow. The low note is then
        // searched from this chord, starting 13 steps above m_nBaseNoteIndex; indices are added to
        // LOWEST_ACCOMP_MIDI_NOTE_NO to form MIDI note numbers, so each step is a semitone.
        if (nLast >= 0) {
          nLowNoteIndex = this.GetNearestNoteIndex(nLast);
        }
        else {
          nLowNoteIndex = this.GetLowestNoteIndex(this.m_nBaseNoteIndex + 12 + 1, 1);
        }

        // m_ChordNotes is indexed by the low note index, so that index must be valid there. The
        // count handed to GetChordNoteIndex becomes 2 only when a sus4 context meets a low note
        // typed Fifth, and is 1 otherwise. The search for the second note starts 3 steps above the
        // low note.
        int nOffsetNoteCount = ((this.IsSus4 || this.IsLastChordSus4) && this.m_ChordNotes[nLowNoteIndex].ChordNoteType == ChordNoteType.Fifth) ? 2 : 1;
        nChordNoteIndex1 = this.GetChordNoteIndex(nLowNoteIndex+3, nOffsetNoteCount);

        // Each pass covers one half-timebase slot. After a retry in the catch below, i can briefly
        // go negative so that the loop increment lands back on the same slot.
        for (int i=0; i<this.m_dwDeltaTime; i+=(wTimeBase/2)) {
          // The gate is a full slot except for a shorter final remainder. Example: a delta time of
          // 600 with wTimeBase 480 gives slots at i = 0, 240 and 480, with gates of 240, 240 and
          // 120, and the durations add back up to 600.
          int nGateTime = ((int)(this.m_dwDeltaTime - i) >= wTimeBase / 2) ? (wTimeBase / 2) : ((int)(this.m_dwDeltaTime - i));
          try {
            // The cycle is 8 slots in quadruple time and 6 otherwise, so cases 6 and 7 are
            // reachable only in quadruple time.
            switch (nBeat % ((this.m_MusicalTime == MusicalTime.QuadrupleTime) ? 8 : 6)) {

              case 0:
                // Within a group, the leading notes are built with an extra 0 argument ahead of
                // the gate time, while the group's last note gets only the gate time. The last
                // note is also the only entry whose StepTime grows in later held slots, so the
                // group's advance in time is carried by its final entry.
                this.m_AccompMidiNoteList.Add(new AccompMidiNote(nLowNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowNoteIndex, 0, nGateTime));
                this.m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex1, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nChordNoteIndex1, nGateTime));
                // Only the first slot 0 after a park restores the saved beat. Later passes through
                // case 0 find nBeatSave at -1 and leave nBeat as it is.
                if (nBeatSave >= 0) {
                  nBeat = nBeatSave;
                  nBeatSave = -1;
                }

                break;

              case 1:
                // Slot 1 adds no new notes. It adds the slot length to the gate of both notes of
                // the pair and to the step time of the last one, stretching the pair across two
                // slots. If the item starts on this slot, the list is empty and index Count - 2
                // throws, which the inner catch turns into a retry.
                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 2].GateTime += nGateTime;
                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 1].GateTime += nGateTime;
                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 1].StepTime += nGateTime;
                break;

              case 2:
                // Slot 2 starts a fresh pair rather than continuing the one from slot 0, so the
                // quadruple-time measure has three separate pair onsets before the lone low note.
                this.m_AccompMidiNoteList.Add(new AccompMidiNote(nLowNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowNoteIndex, 0, nGateTime));
                this.m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex1, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nChordNoteIndex1, nGateTime));
                break;

              case 3:
                // This lengthens the pair from slot 2 exactly as slot 1 did for slot 0.
                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 2].GateTime += nGateTime;
                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 1].GateTime += nGateTime;
                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 1].StepTime += nGateTime;
                break;

              case 4:
                // The third pair onset, at slot 4, is not held: slot 5 starts a new entry straight
                // after it, so this pair lasts a single slot.
                this.m_AccompMidiNoteList.Add(new AccompMidiNote(nLowNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowNoteIndex, 0, nGateTime));
                this.m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex1, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nChordNoteIndex1, nGateTime));
                break;

              case 5:
                // Unlike the other onsets, slot 5 adds the low note alone as a one-entry group, so
                // slots 6 and 7 lengthen only that single entry.
                this.m_AccompMidiNoteList.Add(new AccompMidiNote(nLowNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowNoteIndex, nGateTime));
                break;

              case 6:
              case 7:
                // These two slots hold the lone low note to the end of the quadruple-time measure;
                // triple time wraps back to slot 0 before reaching them.
                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 1].GateTime += nGateTime;
                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 1].StepTime += nGateTime;
                break;
            }

            // nBeat advances only after the switch completes. A slot that throws skips this line
            // so that the catch can reset the counter.
            nBeat++;
          }
          catch (ArgumentOutOfRangeException) {
            // A lengthening slot throws when the list has too few entries. Its first access uses
            // the deepest index, so nothing has been changed when it fails. The slot is then
            // retried: i steps back so the loop increment returns to the same slot, the current
            // beat is parked, and nBeat becomes 0. Example: an item starting on beat 1 replays its
            // first slot as a slot-0 onset, and its second slot plays beat 2.
            i -= wTimeBase / 2;
            nBeatSave = nBeat;
            nBeat = 0;
          }
        }
      }
      catch (UserException ex) {
        // The exception code becomes the return value, and the message is copied only when that
        // code is negative. A non-negative code, such as the one thrown for a null chord, comes
        // back with an empty message.
        if ((nRet = ex.Code) < 0) {
          strErrorMsg = ex.Message;
        }
      }
      catch (Exception ex) {
        // Any exception other than UserException, and other than the ArgumentOutOfRangeException
        // handled inside the loop, ends generation with -1. It also prefixes the message and sets
        // m_nBaseMidiNoteNo to -1.
        nRet = -1;
        strErrorMsg = "伴奏データを生成中にエラーが発生しました。" + ex.Message;
        this.m_nBaseMidiNoteNo = -1;
      }

      return nRet;
    }

    /// <summary>
    ///  指定したオーバートーン１Fのゆらぎを用いて、メロディアスなスタッカートの伴奏データ（パターン１）の生成し、
    /// noteOn/noteOffを目iAccompMidiNote構造体に格納し、リストAccompMidiNoteList（AccompMidiNote構造体のリスト）の
    /// プロパティにセットをする。（ドミナントマイナーリズムパターン.ドキュメント参照）
    /// </summary>
    /// <param name="chordOrderInfo">伴奏用コードを演奏する順序とタイミングを表すChordOrderInfo構造体。</param>
    /// <param name="wTimeBase">タイムベース。</param>
    /// <param name="accompFnoise">Fノイズを生成するためのクラス。</param>
    /// <param name="strErrorMsg">エラー発生時のメッセージ用。</param>
    /// <returns>成功時：１以上の値、失敗時：１未満の値。
    ///     1   :成功
    ///     1以下:処理エラー
    /// </returns>
    /// <note>製作者さんのドキュメント参照。</note>
    private int CreateAccompMidiNotesPattern1(ChordOrderInfo chordOrderInfo, ushort wTimeBase, ref FnoiseClassLibrary.Fnoise accompFnoise, out string strErrorMsg) {
      // Plays three-note groups of the low note and two chord notes. In quadruple time: slot 0
      // sounds the group only on the item's last slot and otherwise rests; slot 1 sounds the
      // group; slot 2 rests and slot 3 extends that rest; slot 4 sounds the group and slot 5 holds
      // it; slot 6 rests; slot 7 sounds the group again.
      int nRet = 1;
      strErrorMsg = string.Empty;

      try {

        if (this.m_Chord == null) {
          throw new UserException(0);
        }

        this.m_AccompMidiNoteList = new List<AccompMidiNote>();

        // 自分の小節の１６/８分音符単位でのカウント数を算出
        int nBeatSum = wTimeBase * ((this.m_MusicalTime == MusicalTime.QuadrupleTime) ? 4 : 3);
        int nBeat = (int)(chordOrderInfo.Tick % nBeatSum)/(wTimeBase / 2);
        int nBeatSave = -1;

        int nLowNoteIndex = -1;
        int nChordNoteIndex1 = -1;
        int nChordNoteIndex2 = -1;
        if (this.IsSus4 || this.IsLastChordSus4) {
          nBeatSave = nBeat;
          nBeat = 0;
        }

        // 一個前のAccompChordItemで演奏した音程の内、一番低い音程を取得
        int nLast = this.GetLowestNoteIndexInLastAccompChordItem();
        if (nLast >= 0) {
          nLowNoteIndex = this.GetNearestNoteIndex(nLast);
        }
        else {
          // Without a previous pitch, the low note search here starts 3 steps above
          // m_nBaseNoteIndex with a count of 2, where pattern 0 starts 13 steps up with a count of
          // 1.
          nLowNoteIndex = this.GetLowestNoteIndex(this.m_nBaseNoteIndex + 3, 2);    // 3 = 短3度
        }
        // The chord notes are chained: the first search starts 3 steps above the low note and the
        // second starts 3 steps above the first result. Both use a count of 1, so unlike patterns
        // 0 and 2 this pattern does not change for sus4 fifths.
        nChordNoteIndex1 = this.GetChordNoteIndex(nLowNoteIndex + 3, 1);
        nChordNoteIndex2 = this.GetChordNoteIndex(nChordNoteIndex1 + 3, 1);

        for (int i=0; i<this.m_dwDeltaTime; i+=(wTimeBase/2)) {
          // Same slot sizing as pattern 0: a full half timebase, or the shorter remainder on the
          // final slot.
          int nGateTime = ((int)(this.m_dwDeltaTime - i) >= wTimeBase / 2) ? (wTimeBase / 2) : ((int)(this.m_dwDeltaTime - i));
          try {
            switch (nBeat % ((this.m_MusicalTime == MusicalTime.QuadrupleTime) ? 8 : 6)) {

              case 0:
                // The condition holds only when at most one slot length remains, that is, on the
                // item's last slot. A slot 0 reached earlier, including one forced for sus4 or by
                // a retry, adds a single rest entry with index and note -1 instead.
                if ((int)(this.m_dwDeltaTime - i) <= wTimeBase / 2) {
                  this.m_AccompMidiNoteList.Add(new AccompMidiNote(nLowNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowNoteIndex, 0, nGateTime));
                  this.m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex1, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nChordNoteIndex1, 0, nGateTime));
                  this.m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex2, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nChordNoteIndex2, nGateTime));
                }
                else {
                  this.m_AccompMidiNoteList.Add(new AccompMidiNote(-1, -1, nGateTime));
                }
                // Restoring the parked beat here means a retry at the start of a long item begins
                // with one slot of rest before the real pattern position resumes.
                if (nBeatSave >= 0) {
                  nBeat = nBeatSave;
                  nBeatSave = -1;
                }

                break;

              case 1:
                // Slot 1 sounds the full group for one slot; slot 2 then adds a rest rather than
                // holding it.
                this.m_AccompMidiNoteList.Add(new AccompMidiNote(nLowNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowNoteIndex, 0, nGateTime));
                this.m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex1, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nChordNoteIndex1, 0, nGateTime));
                this.m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex2, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nChordNoteIndex2, nGateTime));

                break;

              case 2:
                // Rest entries use -1 for both the index and the note number, and they carry only
                // the gate time as their single duration argument.
                this.m_AccompMidiNoteList.Add(new AccompMidiNote(-1, -1, nGateTime));
                break;

              case 3:
                // Slot 3 lengthens the newest entry, which in an unbroken run is the rest added at
                // slot 2, so the gap spans two slots. An item that starts here has an empty list
                // and goes through the retry path.
                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 1].GateTime += nGateTime;
                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 1].StepTime += nGateTime;
                break;

              case 4:
                // Slot 4 sounds the group that slot 5 will hold.
                this.m_AccompMidiNoteList.Add(new AccompMidiNote(nLowNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowNoteIndex, 0, nGateTime));
                this.m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex1, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nChordNoteIndex1, 0, nGateTime));
                this.m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex2, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nChordNoteIndex2, nGateTime));
                break;

              case 5:
                // Slot 5 stretches all three notes of the slot-4 group. The first access, at Count
                // - 3, is the one that throws when fewer than three entries exist.
                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 3].GateTime += nGateTime;
                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 2].GateTime += nGateTime;
                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 1].GateTime += nGateTime;
                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 1].StepTime += nGateTime;
                break;

              case 6:
                // Slot 6 is a one-slot rest before the final onset of the measure.
                this.m_AccompMidiNoteList.Add(new AccompMidiNote(-1, -1, nGateTime));
                break;

              case 7:
                // This onset happens only in quadruple time; triple time wraps to slot 0 after
                // slot 5.
                this.m_AccompMidiNoteList.Add(new AccompMidiNote(nLowNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowNoteIndex, 0, nGateTime));
                this.m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex1, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nChordNoteIndex1, 0, nGateTime));
                this.m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex2, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nChordNoteIndex2, nGateTime));
                break;
            }

            nBeat++;
          }
          catch (ArgumentOutOfRangeException) {
            // Same retry as in pattern 0. Because slot 0 here adds a rest unless it is the item's
            // last slot, a retried first slot becomes silence.
            i -= wTimeBase / 2;
            nBeatSave = nBeat;
            nBeat = 0;
          }
        }
      }
      catch (UserException ex) {
        // Only a negative code fills strErrorMsg; any other code returns with the empty message
        // set at entry.
        if ((nRet = ex.Code) < 0) {
          strErrorMsg = ex.Message;
        }
      }
      catch (Exception ex) {
        // Other exceptions, including the divide by zero for a wTimeBase below 2, end here with -1
        // and reset m_nBaseMidiNoteNo to -1.
        nRet = -1;
        strErrorMsg = "伴奏データを生成中にエラーが発生しました。" + ex.Message;
        this.m_nBaseMidiNoteNo = -1;
      }

      return nRet;
    }

    /// <summary>
    ///  指定したオーバートーン１Fのゆらぎを用いて、メロディアスなスタッカートの伴奏データ（パターン２）の生成し、
    /// noteOn/noteOffを目iAccompMidiNote構造体に格納し、リストAccompMidiNoteList（AccompMidiNote構造体のリスト）の
    /// プロパティにセットをする。（ドミナントマイナーリズムパターン.ドキュメント参照）
    /// </summary>
    /// <param name="chordOrderInfo">伴奏用コードを演奏する順序とタイミングを表すChordOrderInfo構造体。</param>
    /// <param name="wTimeBase">タイムベース。</param>
    /// <param name="accompFnoise">Fノイズを生成するためのクラス。</param>
    /// <param name="strErrorMsg">エラー発生時のメッセージ用。</param>
    /// <returns>成功時：１以上の値、失敗時：１未満の値。
    ///     1   :成功
    ///     1以下:処理エラー
    /// </returns>
    /// <note>製作者さんのドキュメント参照。</note>
    private int CreateAccompMidiNotesPattern2(ChordOrderInfo chordOrderInfo, ushort wTimeBase, ref FnoiseClassLibrary.Fnoise accompFnoise, out string strErrorMsg) {
      // Plays pairs of the low note and one chord note. Slot 0 sounds the pair only on the item's
      // last slot and otherwise rests. Slot 1 sounds the pair and slots 2 and 3 hold it. Slot 4
      // sounds it again, and slots 5 to 7 hold it to the end of the quadruple-time measure.
      int nRet = 1;
      strErrorMsg = string.Empty;

      try {

        if (this.m_Chord == null) {
          throw new UserException(0);
        }

        this.m_AccompMidiNoteList = new List<AccompMidiNote>();

        // 自分の小節の１６/８分音符単位でのカウント数を算出
        int nBeatSum = wTimeBase * ((this.m_MusicalTime == MusicalTime.QuadrupleTime) ? 4 : 3);
        int nBeat = (int)(chordOrderInfo.Tick % nBeatSum)/(wTimeBase / 2);
        int nBeatSave = -1;

        int nLowNoteIndex = -1;
        int nChordNoteIndex = -1;
        if (this.IsSus4 || this.IsLastChordSus4) {
          nBeatSave = nBeat;
          nBeat = 0;
        }

        // 一個前のAccompChordItemで演奏した音程の内、一番低い音程を取得
        int nLast = this.GetLowestNoteIndexInLastAccompChordItem();
        if (nLast >= 0) {
          nLowNoteIndex = this.GetNearestNoteIndex(nLast);
        }
        else {
          // Same fallback as patterns 1, 3 and 4: the search starts 3 steps above m_nBaseNoteIndex
          // with a count of 2.
          nLowNoteIndex = this.GetLowestNoteIndex(this.m_nBaseNoteIndex + 3, 2);    // 3 = 短3度
        }

        // Same sus4 rule as pattern 0: the count for the chord-note search rises to 2 only when
        // the low note is typed Fifth in a sus4 context.
        int nOffsetNoteCount = ((this.IsSus4 || this.IsLastChordSus4) && this.m_ChordNotes[nLowNoteIndex].ChordNoteType == ChordNoteType.Fifth) ? 2 : 1;
        nChordNoteIndex = this.GetChordNoteIndex(nLowNoteIndex+3, nOffsetNoteCount);

        for (int i=0; i<this.m_dwDeltaTime; i+=(wTimeBase/2)) {
          int nGateTime = ((int)(this.m_dwDeltaTime - i) >= wTimeBase / 2) ? (wTimeBase / 2) : ((int)(this.m_dwDeltaTime - i));
          try {
            switch (nBeat % ((this.m_MusicalTime == MusicalTime.QuadrupleTime) ? 8 : 6)) {

              case 0:
                // Worked example: with wTimeBase 480 and a delta time of 600, the remaining time
                // at i = 0, 240 and 480 is 600, 360 and 120. Only the last is within 240, so only
                // a slot 0 falling on the item's final slot sounds the pair.
                if ((int)(this.m_dwDeltaTime - i) <= wTimeBase / 2) {
                  this.m_AccompMidiNoteList.Add(new AccompMidiNote(nLowNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowNoteIndex, 0, nGateTime));
                  this.m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nChordNoteIndex, nGateTime));
                }
                else {
                  this.m_AccompMidiNoteList.Add(new AccompMidiNote(-1, -1, nGateTime));
                }
                if (nBeatSave >= 0) {
                  nBeat = nBeatSave;
                  nBeatSave = -1;
                }

                break;

              case 1:
                // Slot 1 is the main onset; in an unbroken measure it starts the pair that slots 2
                // and 3 hold.
                this.m_AccompMidiNoteList.Add(new AccompMidiNote(nLowNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowNoteIndex, 0, nGateTime));
                this.m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nChordNoteIndex, nGateTime));
                break;

              case 2:
                // Slot 2 stretches both notes of the slot-1 pair. If the item starts here, the
                // empty list throws, and the retry turns this slot into a slot-0 rest, or a final
                // pair when it is the last slot.
                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 2].GateTime += nGateTime;
                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 1].GateTime += nGateTime;
                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 1].StepTime += nGateTime;
                break;

              case 3:
                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 2].GateTime += nGateTime;
                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 1].GateTime += nGateTime;
                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 1].StepTime += nGateTime;
                break;

              case 4:
                // Slot 4 starts the second pair of the measure; in triple time it is held only
                // through slot 5.
                this.m_AccompMidiNoteList.Add(new AccompMidiNote(nLowNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowNoteIndex, 0, nGateTime));
                this.m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nChordNoteIndex, nGateTime));
                break;

              case 5:
              case 6:
              case 7:
                // In triple time only slot 5 of these three is reached, so the pair from slot 4 is
                // held for one extra slot instead of three.
                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 2].GateTime += nGateTime;
                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 1].GateTime += nGateTime;
                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 1].StepTime += nGateTime;
                break;
            }

            nBeat++;
          }
          catch (ArgumentOutOfRangeException) {
            // The retry replays the slot as slot 0 and resumes the parked beat after it, as in the
            // other builders.
            i -= wTimeBase / 2;
            nBeatSave = nBeat;
            nBeat = 0;
          }
        }
      }
      catch (UserException ex) {
        // Returns the exception code; the message is copied only for negative codes.
        if ((nRet = ex.Code) < 0) {
          strErrorMsg = ex.Message;
        }
      }
      catch (Exception ex) {
        // Any other exception returns -1 with a prefixed message and clears m_nBaseMidiNoteNo to
        // -1.
        nRet = -1;
        strErrorMsg = "伴奏データを生成中にエラーが発生しました。" + ex.Message;
        this.m_nBaseMidiNoteNo = -1;
      }

      return nRet;
    }

    /// <summary>
    ///  指定したオーバートーン１Fのゆらぎを用いて、メロディアスなスタッカートの伴奏データ（パターン３）の生成し、
    /// noteOn/noteOffを目iAccompMidiNote構造体に格納し、リストAccompMidiNoteList（AccompMidiNote構造体のリスト）の
    /// プロパティにセットをする。（ドミナントマイナーリズムパターン.ドキュメント参照）
    /// </summary>
    /// <param name="chordOrderInfo">伴奏用コードを演奏する順序とタイミングを表すChordOrderInfo構造体。</param>
    /// <param name="wTimeBase">タイムベース。</param>
    /// <param name="accompFnoise">Fノイズを生成するためのクラス。</param>
    /// <param name="strErrorMsg">エラー発生時のメッセージ用。</param>
    /// <returns>成功時：１以上の値、失敗時：１未満の値。
    ///     1   :成功
    ///     1以下:処理エラー
    /// </returns>
    /// <note>製作者さんのドキュメント参照。</note>
    private int CreateAccompMidiNotesPattern3(ChordOrderInfo chordOrderInfo, ushort wTimeBase, ref FnoiseClassLibrary.Fnoise accompFnoise, out string strErrorMsg) {
      // Plays three-note groups, then a lighter pair. Slot 0 sounds the group only on the item's
      // last slot and otherwise rests. Slot 1 sounds the group and slots 2 and 3 hold it. Slot 4
      // rests. Slot 5 sounds the low note with the upper chord note, and slots 6 and 7 hold that
      // pair.
      int nRet = 1;
      strErrorMsg = string.Empty;

      try {

        if (this.m_Chord == null) {
          throw new UserException(0);
        }

        this.m_AccompMidiNoteList = new List<AccompMidiNote>();

        // 自分の小節の１６/８分音符単位でのカウント数を算出
        int nBeatSum = wTimeBase * ((this.m_MusicalTime == MusicalTime.QuadrupleTime) ? 4 : 3);
        int nBeat = (int)(chordOrderInfo.Tick % nBeatSum)/(wTimeBase / 2);
        int nBeatSave = -1;

        int nLowNoteIndex = -1;
        int nChordNoteIndex1 = -1;
        int nChordNoteIndex2 = -1;
        if (this.IsSus4 || this.IsLastChordSus4) {
          nBeatSave = nBeat;
          nBeat = 0;
        }

        // 一個前のAccompChordItemで演奏した音程の内、一番低い音程を取得
        int nLast = this.GetLowestNoteIndexInLastAccompChordItem();
        if (nLast >= 0) {
          nLowNoteIndex = this.GetNearestNoteIndex(nLast);
        }
        else {
          nLowNoteIndex = this.GetLowestNoteIndex(this.m_nBaseNoteIndex + 3, 2);    // 3 = 短3度
        }
        // The two chord-note searches are chained exactly as in pattern 1, 3 steps above the
        // previous result with a count of 1.
        nChordNoteIndex1 = this.GetChordNoteIndex(nLowNoteIndex + 3, 1);
        nChordNoteIndex2 = this.GetChordNoteIndex(nChordNoteIndex1 + 3, 1);

        for (int i=0; i<this.m_dwDeltaTime; i+=(wTimeBase/2)) {
          int nGateTime = ((int)(this.m_dwDeltaTime - i) >= wTimeBase / 2) ? (wTimeBase / 2) : ((int)(this.m_dwDeltaTime - i));
          try {
            switch (nBeat % ((this.m_MusicalTime == MusicalTime.QuadrupleTime) ? 8 : 6)) {

              case 0:
                // Only the item's final slot sounds here; an earlier slot 0 adds a rest entry.
                if ((int)(this.m_dwDeltaTime - i) <= wTimeBase / 2) {
                  this.m_AccompMidiNoteList.Add(new AccompMidiNote(nLowNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowNoteIndex, 0, nGateTime));

                  this.m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex1, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nChordNoteIndex1, 0, nGateTime));
                  this.m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex2, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nChordNoteIndex2, nGateTime));
                }
                else {
                  this.m_AccompMidiNoteList.Add(new AccompMidiNote(-1, -1, nGateTime));
                }
                if (nBeatSave >= 0) {
                  nBeat = nBeatSave;
                  nBeatSave = -1;
                }

                break;

              case 1:
                // Slot 1 sounds the full group that slots 2 and 3 then hold as a single block.
                this.m_AccompMidiNoteList.Add(new AccompMidiNote(nLowNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowNoteIndex, 0, nGateTime));

                this.m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex1, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nChordNoteIndex1, 0, nGateTime));
                this.m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex2, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nChordNoteIndex2, nGateTime));

                break;

              case 2:
              case 3:
            
                // Both held slots stretch the three entries of the slot-1 group. The Count - 3
                // access throws first when the list is short, which is how an item starting on
                // slot 2 or 3 reaches the retry.
                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 3].GateTime += nGateTime;
                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 2].GateTime += nGateTime;
                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 1].GateTime += nGateTime;  
                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 1].StepTime += nGateTime;
                break;

              case 4:
                // Slot 4 adds one rest entry, and nothing lengthens it, so it lasts exactly one
                // slot.
                this.m_AccompMidiNoteList.Add(new AccompMidiNote(-1, -1, nGateTime));
                break;

              case 5:
                this.m_AccompMidiNoteList.Add(new AccompMidiNote(nLowNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowNoteIndex, 0, nGateTime));

                // Slot 5 pairs the low note with nChordNoteIndex2 and leaves out nChordNoteIndex1.
                // In triple time it is the final slot of the cycle and is not held.
                this.m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex2, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nChordNoteIndex2, nGateTime));
                break;

              case 6:
              case 7:
                // Slots 6 and 7 lengthen two entries, matching the pair from slot 5. An item that
                // starts here throws on the empty list and retries.
                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 2].GateTime += nGateTime;
                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 1].GateTime += nGateTime;
                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 1].StepTime += nGateTime;
                break;
            }

            nBeat++;
          }
          catch (ArgumentOutOfRangeException) {
            // The retry parks the beat, plays this slot as slot 0, and continues from the parked
            // beat plus one.
            i -= wTimeBase / 2;
            nBeatSave = nBeat;
            nBeat = 0;
          }
        }
      }
      catch (UserException ex) {
        // The exception code is returned; negative codes also carry their message.
        if ((nRet = ex.Code) < 0) {
          strErrorMsg = ex.Message;
        }
      }
      catch (Exception ex) {
        // Other failures return -1, set the prefixed message and reset m_nBaseMidiNoteNo to -1.
        nRet = -1;
        strErrorMsg = "伴奏データを生成中にエラーが発生しました。" + ex.Message;
        this.m_nBaseMidiNoteNo = -1;
      }

      return nRet;
    }

    /// <summary>
    ///  指定したオーバートーン１Fのゆらぎを用いて、メロディアスなスタッカートの伴奏データ（パターン４）の生成し、
    /// noteOn/noteOffを目iAccompMidiNote構造体に格納し、リストAccompMidiNoteList（AccompMidiNote構造体のリスト）の
    /// プロパティにセットをする。（ドミナントマイナーリズムパターン.ドキュメント参照）
    /// </summary>
    /// <param name="chordOrderInfo">伴奏用コードを演奏する順序とタイミングを表すChordOrderInfo構造体。</param>
    /// <param name="wTimeBase">タイムベース。</param>
    /// <param name="accompFnoise">Fノイズを生成するためのクラス。</param>
    /// <param name="strErrorMsg">エラー発生時のメッセージ用。</param>
    /// <returns>成功時：１以上の値、失敗時：１未満の値。
    ///     1   :成功
    ///     1以下:処理エラー
    /// </returns>
    /// <note>製作者さんのドキュメント参照。</note>
    private int CreateAccompMidiNotesPattern4(ChordOrderInfo chordOrderInfo, ushort wTimeBase, ref FnoiseClassLibrary.Fnoise accompFnoise, out string strErrorMsg) {
      // Plays pairs, then full groups. Slot 0 sounds a pair only on the item's last slot and
      // otherwise rests. Slot 1 sounds the pair and slots 2 and 3 hold it. Slot 4 sounds the
      // three-note group and slot 5 holds it. Slot 6 sounds the group again and slot 7 holds it.
      int nRet = 1;
      strErrorMsg = string.Empty;

      try {

        if (this.m_Chord == null) {
          throw new UserException(0);
        }

        this.m_AccompMidiNoteList = new List<AccompMidiNote>();

        // 自分の小節の１６/８分音符単位でのカウント数を算出
        int nBeatSum = wTimeBase * ((this.m_MusicalTime == MusicalTime.QuadrupleTime) ? 4 : 3);
        int nBeat = (int)(chordOrderInfo.Tick % nBeatSum)/(wTimeBase / 2);
        int nBeatSave = -1;

        int nLowNoteIndex = -1;
        int nChordNoteIndex1 = -1;
        int nChordNoteIndex2 = -1;
        if (this.IsSus4 || this.IsLastChordSus4) {
          nBeatSave = nBeat;
          nBeat = 0;
        }

        // 一個前のAccompChordItemで演奏した音程の内、一番低い音程を取得
        int nLast = this.GetLowestNoteIndexInLastAccompChordItem();
        if (nLast >= 0) {
          nLowNoteIndex = this.GetNearestNoteIndex(nLast);
        }
        else {
          nLowNoteIndex = this.GetLowestNoteIndex(this.m_nBaseNoteIndex + 3, 2);    // 3 = 短3度
        }
        // Same chained search as patterns 1 and 3. The sus4 variation in this pattern comes later,
        // in the choice of the pair's upper note.
        nChordNoteIndex1 = this.GetChordNoteIndex(nLowNoteIndex + 3, 1);
        nChordNoteIndex2 = this.GetChordNoteIndex(nChordNoteIndex1 + 3, 1);

        for (int i=0; i<this.m_dwDeltaTime; i+=(wTimeBase/2)) {
          int nGateTime = ((int)(this.m_dwDeltaTime - i) >= wTimeBase / 2) ? (wTimeBase / 2) : ((int)(this.m_dwDeltaTime - i));
          try {
            switch (nBeat % ((this.m_MusicalTime == MusicalTime.QuadrupleTime) ? 8 : 6)) {

              case 0:
                if ((int)(this.m_dwDeltaTime - i) <= wTimeBase / 2) {
                  this.m_AccompMidiNoteList.Add(new AccompMidiNote(nLowNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowNoteIndex, 0, nGateTime));

                  // In a sus4 context whose low note is typed Root or Third, the partner is the
                  // first chord note; otherwise it is the second. Case 1 repeats the same choice.
                  int nPairNoteIndex2 = ((this.IsSus4 || this.IsLastChordSus4) && (this.m_ChordNotes[nLowNoteIndex].ChordNoteType == ChordNoteType.Root || this.m_ChordNotes[nLowNoteIndex].ChordNoteType == ChordNoteType.Third)) ? nChordNoteIndex1 : nChordNoteIndex2;
                  this.m_AccompMidiNoteList.Add(new AccompMidiNote(nPairNoteIndex2, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nPairNoteIndex2, nGateTime));
                }
                else {
                  this.m_AccompMidiNoteList.Add(new AccompMidiNote(-1, -1, nGateTime));
                }
                if (nBeatSave >= 0) {
                  nBeat = nBeatSave;
                  nBeatSave = -1;
                }

                break;

              case 1:
                this.m_AccompMidiNoteList.Add(new AccompMidiNote(nLowNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowNoteIndex, 0, nGateTime));

                // This variable belongs to the whole switch block, which encloses the if block of
                // case 0, so the name nPairNoteIndex could not also be declared there.
                int nPairNoteIndex = ((this.IsSus4 || this.IsLastChordSus4) && (this.m_ChordNotes[nLowNoteIndex].ChordNoteType == ChordNoteType.Root || this.m_ChordNotes[nLowNoteIndex].ChordNoteType == ChordNoteType.Third)) ? nChordNoteIndex1 : nChordNoteIndex2;
                this.m_AccompMidiNoteList.Add(new AccompMidiNote(nPairNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nPairNoteIndex, nGateTime));
                break;

              case 2:
              case 3:
                // Slots 2 and 3 stretch the two entries of the slot-1 pair. An item that starts on
                // either slot throws on the empty list and retries.
                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 2].GateTime += nGateTime;
                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 1].GateTime += nGateTime;
                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 1].StepTime += nGateTime;
                break;

              case 4:
                this.m_AccompMidiNoteList.Add(new AccompMidiNote(nLowNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowNoteIndex, 0, nGateTime));
                // Slot 4 moves from the pair to the full three-note group regardless of sus4, so
                // the sus4 partner choice affects only slots 0 and 1.
                this.m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex1, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nChordNoteIndex1, 0, nGateTime));
                this.m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex2, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nChordNoteIndex2, nGateTime));
                break;

              case 5:
                // Slot 5 holds all three notes of the slot-4 group; Count - 3 is read first, so a
                // short list throws before any entry changes.
                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 3].GateTime += nGateTime;
                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 2].GateTime += nGateTime;
                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 1].GateTime += nGateTime;
                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 1].StepTime += nGateTime;
                break;

              case 6:
                // Slot 6 starts a fresh group rather than extending slot 4's. In triple time slots
                // 6 and 7 are never reached, so the measure ends with the slot-4 group held
                // through slot 5.
                this.m_AccompMidiNoteList.Add(new AccompMidiNote(nLowNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowNoteIndex, 0, nGateTime));
                this.m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex1, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nChordNoteIndex1, 0, nGateTime));
                this.m_AccompMidiNoteList.Add(new AccompMidiNote(nChordNoteIndex2, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nChordNoteIndex2, nGateTime));
                break;

              case 7:
                // Slot 7 holds the slot-6 group to the end of the quadruple-time measure.
                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 3].GateTime += nGateTime;
                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 2].GateTime += nGateTime;
                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 1].GateTime += nGateTime;
                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 1].StepTime += nGateTime;

                break;
            }

            nBeat++;
          }
          catch (ArgumentOutOfRangeException) {
            // The retry works as in the other builders, so a retried first slot becomes a rest
            // unless it is the item's last.
            i -= wTimeBase / 2;
            nBeatSave = nBeat;
            nBeat = 0;
          }
        }
      }
      catch (UserException ex) {
        // The exception code becomes the result; the message is set only for negative codes.
        if ((nRet = ex.Code) < 0) {
          strErrorMsg = ex.Message;
        }
      }
      catch (Exception ex) {
        // Any other exception yields -1 and resets m_nBaseMidiNoteNo to -1.
        nRet = -1;
        strErrorMsg = "伴奏データを生成中にエラーが発生しました。" + ex.Message;
        this.m_nBaseMidiNoteNo = -1;
      }

      return nRet;
    }

    /// <summary>
    /// 指定したオーバートーン１Fのゆらぎを用いて、ベースの伴奏データの生成し、noteOn、noteOffのデータを
    /// AccompMidiNode構造体に格納し、AccompMidiNode構造体のリストをプロパティにセットをする。
    /// </summary>
    /// <param name="chordOrderInfo">伴奏用コードを演奏する順序とタイミングを表すChordOrderInfo構造体。</param>
    /// <param name="wTimeBase">タイムベース。</param>
    /// <param name="accompFnoise">Fノイズを生成するためのクラス。</param>
    /// <param name="strErrorMsg">エラー発生時のメッセージ用。</param>
    /// <returns>成功時：１以上の値、失敗時：１未満の値。
    ///     1   :成功
    ///     1以下:処理エラー
    /// </returns>
    /// <note>
    /// 継承したメソッドをオーバーライドしています。
    /// </note>
    protected override int CreateBaseMidiNotes(ChordOrderInfo chordOrderInfo, ushort wTimeBase, ref FnoiseClassLibrary.Fnoise accompFnoise, out string strErrorMsg) {
      // The message is initialised first because values outside 0 to 9 reach no builder and return
      // -1 with an empty message.
      strErrorMsg = string.Empty;
      int nRet = -1;

      // One draw selects the bass pattern, with two values per builder: 0 and 1 select pattern 0,
      // 2 and 3 pattern 3, 4 and 5 pattern 1, 6 and 7 pattern 4, and 8 and 9 pattern 2.
      switch (accompFnoise.Next()) {
        case 0:
          nRet = CreateBaseMidiNotesPattern0(chordOrderInfo, wTimeBase, ref accompFnoise, out strErrorMsg);
          break;

        case 1:
          nRet = CreateBaseMidiNotesPattern0(chordOrderInfo, wTimeBase, ref accompFnoise, out strErrorMsg);
          break;

        case 2:
          nRet = CreateBaseMidiNotesPattern3(chordOrderInfo, wTimeBase, ref accompFnoise, out strErrorMsg);
          break;

        case 3:
          nRet = CreateBaseMidiNotesPattern3(chordOrderInfo, wTimeBase, ref accompFnoise, out strErrorMsg);
          break;

        case 4:
          nRet = CreateBaseMidiNotesPattern1(chordOrderInfo, wTimeBase, ref accompFnoise, out strErrorMsg);
          break;

        case 5:
          nRet = CreateBaseMidiNotesPattern1(chordOrderInfo, wTimeBase, ref accompFnoise, out strErrorMsg);
          break;

        case 6:
          nRet = CreateBaseMidiNotesPattern4(chordOrderInfo, wTimeBase, ref accompFnoise, out strErrorMsg);
          break;

        case 7:
          nRet = CreateBaseMidiNotesPattern4(chordOrderInfo, wTimeBase, ref accompFnoise, out strErrorMsg);
          break;

        case 8:
          nRet = CreateBaseMidiNotesPattern2(chordOrderInfo, wTimeBase, ref accompFnoise, out strErrorMsg);
          break;

        case 9:
          nRet = CreateBaseMidiNotesPattern2(chordOrderInfo, wTimeBase, ref accompFnoise, out strErrorMsg);
          break;
      }

      // The chosen builder's status is passed back unchanged.
      return nRet;
    }

    /// <summary>
    ///  指定したオーバートーン１Fのゆらぎを用いて、ベースの伴奏データ（パターン０）の生成し、
    /// noteOn/noteOffを目iAccompMidiNote構造体に格納し、リストAccompMidiNoteList（AccompMidiNote構造体のリスト）の
    /// プロパティにセットをする。（ドミナントマイナーリズムパターン.ドキュメント参照）
    /// </summary>
    /// <param name="chordOrderInfo">伴奏用コードを演奏する順序とタイミングを表すChordOrderInfo構造体。</param>
    /// <param name="wTimeBase">タイムベース。</param>
    /// <param name="accompFnoise">Fノイズを生成するためのクラス。</param>
    /// <param name="strErrorMsg">エラー発生時のメッセージ用。</param>
    /// <returns>成功時：１以上の値、失敗時：１未満の値。
    ///     1   :成功
    ///     1以下:処理エラー
    /// </returns>
    /// <note>製作者さんのドキュメント参照。</note>
    private int CreateBaseMidiNotesPattern0(ChordOrderInfo chordOrderInfo, ushort wTimeBase, ref FnoiseClassLibrary.Fnoise accompFnoise, out string strErrorMsg) {
      // Sounds the bass note and the note an octave above together on slot 0, then holds both
      // through every other slot of the cycle. An unbroken item therefore gets one held pair per
      // measure, and a new pair starts only when the cycle returns to slot 0.
      int nRet = 1;
      strErrorMsg = string.Empty;

      try {

        if (this.m_Chord == null) {
          throw new UserException(0);
        }

        this.m_AccompMidiNoteList = new List<AccompMidiNote>();

        // 自分の小節の１６/８分音符単位でのカウント数を算出
        int nBeatSum = wTimeBase * ((this.m_MusicalTime == MusicalTime.QuadrupleTime) ? 4 : 3);
        // Same measure position as in the chord builders. For example, a Tick halfway through a
        // quadruple-time measure gives slot 4.
        int nBeat = (int)(chordOrderInfo.Tick % nBeatSum)/(wTimeBase / 2);
        int nBeatSave = -1;

        int nLowNoteIndex = -1;

        // 一個前のAccompChordItemで演奏した音程の内、一番低い音程を取得
        int nLast = this.GetLowestNoteIndexInLastAccompChordItem();
        // With a previous pitch, the bass note comes from GetNearestBaseNoteIndex instead of the
        // chord builders' GetNearestNoteIndex. Without one, m_nBaseNoteIndex is used directly,
        // with no search.
        if (nLast >= 0) {
          nLowNoteIndex = this.GetNearestBaseNoteIndex(nLast);
        }
        else {
            nLowNoteIndex = this.m_nBaseNoteIndex;
        }
        // The upper note starts 12 steps, one octave, above the bass note and is passed through
        // RoundBaseNoteIndex before use.
        int nNextIndex = RoundBaseNoteIndex(nLowNoteIndex + 12);

        for (int i=0; i<this.m_dwDeltaTime; i+=(wTimeBase/2)) {
          int nGateTime = ((int)(this.m_dwDeltaTime - i) >= wTimeBase / 2) ? (wTimeBase / 2) : ((int)(this.m_dwDeltaTime - i));
          try {
            switch (nBeat % ((this.m_MusicalTime == MusicalTime.QuadrupleTime) ? 8 : 6)) {

              case 0:
                // The bass note is built with the extra 0 argument and the octave carries the
                // group's timing, matching the two-note groups of the chord builders.
                this.m_AccompMidiNoteList.Add(new AccompMidiNote(nLowNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowNoteIndex, 0, nGateTime));
                this.m_AccompMidiNoteList.Add(new AccompMidiNote(nNextIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nNextIndex, nGateTime));
                if (nBeatSave >= 0) {
                  nBeat = nBeatSave;
                  nBeatSave = -1;
                }

                break;

              case 1:
                // Every slot after 0 stretches the pair. An item that starts mid-measure has an
                // empty list here, so the retry places the pair at the item's first slot and then
                // resumes the parked beat.
                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 2].GateTime += nGateTime;
                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 1].GateTime += nGateTime;
                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 1].StepTime += nGateTime;
                break;

              case 2:
                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 2].GateTime += nGateTime;
                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 1].GateTime += nGateTime;
                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 1].StepTime += nGateTime;
                break;

              case 3:
                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 2].GateTime += nGateTime;
                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 1].GateTime += nGateTime;
                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 1].StepTime += nGateTime;
                break;

              case 4:
                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 2].GateTime += nGateTime;
                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 1].GateTime += nGateTime;
                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 1].StepTime += nGateTime;
                break;

              case 5:
                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 2].GateTime += nGateTime;
                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 1].GateTime += nGateTime;
                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 1].StepTime += nGateTime;
                break;

              case 6:
                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 2].GateTime += nGateTime;
                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 1].GateTime += nGateTime;
                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 1].StepTime += nGateTime;
                break;

              case 7:
                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 2].GateTime += nGateTime;
                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 1].GateTime += nGateTime;
                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 1].StepTime += nGateTime;
                break;
            }

            nBeat++;
          }
          catch (ArgumentOutOfRangeException) {
            // Retrying replays the slot as slot 0, so a bass item always begins with the octave
            // pair even when it starts mid-measure.
            i -= wTimeBase / 2;
            nBeatSave = nBeat;
            nBeat = 0;
          }
        }
      }
      catch (UserException ex) {
        // Returns the exception code and copies the message only for a negative code.
        if ((nRet = ex.Code) < 0) {
          strErrorMsg = ex.Message;
        }
      }
      catch (Exception ex) {
        // Other failures return -1 with the prefixed message and set m_nBaseMidiNoteNo to -1.
        nRet = -1;
        strErrorMsg = "伴奏データを生成中にエラーが発生しました。" + ex.Message;
        this.m_nBaseMidiNoteNo = -1;
      }

      return nRet;
    }

    /// <summary>
    ///  指定したオーバートーン１Fのゆらぎを用いて、ベースの伴奏データ（パターン１）の生成し、
    /// noteOn/noteOffを目iAccompMidiNote構造体に格納し、リストAccompMidiNoteList（AccompMidiNote構造体のリスト）の
    /// プロパティにセットをする。（ドミナントマイナーリズムパターン.ドキュメント参照）
    /// </summary>
    /// <param name="chordOrderInfo">伴奏用コードを演奏する順序とタイミングを表すChordOrderInfo構造体。</param>
    /// <param name="wTimeBase">タイムベース。</param>
    /// <param name="accompFnoise">Fノイズを生成するためのクラス。</param>
    /// <param name="strErrorMsg">エラー発生時のメッセージ用。</param>
    /// <returns>成功時：１以上の値、失敗時：１未満の値。
    ///     1   :成功
    ///     1以下:処理エラー
    /// </returns>
    /// <note>製作者さんのドキュメント参照。</note>
    private int CreateBaseMidiNotesPattern1(ChordOrderInfo chordOrderInfo, ushort wTimeBase, ref FnoiseClassLibrary.Fnoise accompFnoise, out string strErrorMsg) {
      // Unlike the other builders, this one starts the cycle at 0 whatever the Tick, so its figure
      // is aligned to the item's start rather than the measure, and it has no sus4 or retry
      // handling. Single notes alternate: slots 0 and 1 bass then octave, slot 2 rest, slots 3 and
      // 4 bass then octave, slot 5 holds the octave, and slots 6 and 7 bass then octave.
      int nRet = 1;
      strErrorMsg = string.Empty;

      try {

        if (this.m_Chord == null) {
          throw new UserException(0);
        }

        this.m_AccompMidiNoteList = new List<AccompMidiNote>();
        // Starting at 0 guarantees that slot 0 adds an entry before any slot that lengthens one.
        int nBeat = 0;

        int nLowNoteIndex = -1;
        // 一個前のAccompChordItemで演奏した音程の内、一番低い音程を取得
        int nLast = this.GetLowestNoteIndexInLastAccompChordItem();
        if (nLast >= 0) {
          nLowNoteIndex = this.GetNearestBaseNoteIndex(nLast);
        }
        else {
          nLowNoteIndex = this.m_nBaseNoteIndex;
        }

        // The octave is derived exactly as in bass pattern 0.
        int nNextIndex = RoundBaseNoteIndex(nLowNoteIndex + 12);

        // nBeat advances in the loop header together with i, so every slot moves the cycle on by
        // one.
        for (int i=0; i<this.m_dwDeltaTime; nBeat++, i+=(wTimeBase/2)) {
          int nGateTime = ((int)(this.m_dwDeltaTime - i) >= wTimeBase / 2) ? (wTimeBase / 2) : ((int)(this.m_dwDeltaTime - i));
            switch (nBeat % ((this.m_MusicalTime == MusicalTime.QuadrupleTime) ? 8 : 6)) {

              case 0:
              // Each bass entry is a single note built with the gate time alone, so each onset
              // forms its own group.
              this.m_AccompMidiNoteList.Add(new AccompMidiNote(nLowNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowNoteIndex, nGateTime));
                break;

              case 1:
              this.m_AccompMidiNoteList.Add(new AccompMidiNote(nNextIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nNextIndex, nGateTime));
                break;

              case 2:
              // Slot 2 is a one-slot rest entry with index and note -1.
              this.m_AccompMidiNoteList.Add(new AccompMidiNote(-1, -1, nGateTime));
                break;

              case 3:
              this.m_AccompMidiNoteList.Add(new AccompMidiNote(nLowNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowNoteIndex, nGateTime));
                break;

              case 4:
              this.m_AccompMidiNoteList.Add(new AccompMidiNote(nNextIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nNextIndex, nGateTime));
                break;

              case 5:
                // Slot 5 lengthens the octave from slot 4. Because the cycle starts at 0, slots 0
                // to 4 have already added entries, so the list cannot be empty here. In triple
                // time this is the last slot of the cycle.
                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 1].GateTime += nGateTime;
                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 1].StepTime += nGateTime;
                break;

              case 6:
              this.m_AccompMidiNoteList.Add(new AccompMidiNote(nLowNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowNoteIndex, nGateTime));
                break;

              case 7:
              // Slot 7 ends the quadruple-time measure on the octave, and the next measure
              // restarts on the bass note.
              this.m_AccompMidiNoteList.Add(new AccompMidiNote(nNextIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nNextIndex, nGateTime));
                break;
            }

          }
      }
      catch (UserException ex) {
        // The exception code becomes the result; a negative code also sets the message.
        if ((nRet = ex.Code) < 0) {
          strErrorMsg = ex.Message;
        }
      }
      catch (Exception ex) {
        // Any exception from the slot loop, including an index error, reaches this handler,
        // because this builder has no inner catch; it returns -1 and resets m_nBaseMidiNoteNo.
        nRet = -1;
        strErrorMsg = "伴奏データを生成中にエラーが発生しました。" + ex.Message;
        this.m_nBaseMidiNoteNo = -1;
      }

      return nRet;
    }

    /// <summary>
    ///  指定したオーバートーン１Fのゆらぎを用いて、ベースの伴奏データ（パターン２）の生成し、
    /// noteOn/noteOffを目iAccompMidiNote構造体に格納し、リストAccompMidiNoteList（AccompMidiNote構造体のリスト）の
    /// プロパティにセットをする。（ドミナントマイナーリズムパターン.ドキュメント参照）
    /// </summary>
    /// <param name="chordOrderInfo">伴奏用コードを演奏する順序とタイミングを表すChordOrderInfo構造体。</param>
    /// <param name="wTimeBase">タイムベース。</param>
    /// <param name="accompFnoise">Fノイズを生成するためのクラス。</param>
    /// <param name="strErrorMsg">エラー発生時のメッセージ用。</param>
    /// <returns>成功時：１以上の値、失敗時：１未満の値。
    ///     1   :成功
    ///     1以下:処理エラー
    /// </returns>
    /// <note>製作者さんのドキュメント参照。</note>
    private int CreateBaseMidiNotesPattern2(ChordOrderInfo chordOrderInfo, ushort wTimeBase, ref FnoiseClassLibrary.Fnoise accompFnoise, out string strErrorMsg) {
      // Also starts at beat 0 regardless of Tick. Slot 0 sounds the bass note, slot 1 the octave
      // and slot 2 holds it; slot 3 sounds the bass note again and slot 4 the octave, which slots
      // 5 to 7 hold. In triple time the cycle ends with the octave held only through slot 5.
      int nRet = 1;
      strErrorMsg = string.Empty;

      try {

        if (this.m_Chord == null) {
          throw new UserException(0);
        }

        this.m_AccompMidiNoteList = new List<AccompMidiNote>();
        int nBeat = 0;

        int nLowNoteIndex = -1;
        // 一個前のAccompChordItemで演奏した音程の内、一番低い音程を取得
        int nLast = this.GetLowestNoteIndexInLastAccompChordItem();
        if (nLast >= 0) {
          nLowNoteIndex = this.GetNearestBaseNoteIndex(nLast);
        }
        else {
          nLowNoteIndex = this.m_nBaseNoteIndex;
        }
        // The upper note is the same rounded octave used by bass patterns 0 and 1.
        int nNextIndex = RoundBaseNoteIndex(nLowNoteIndex + 12);

        for (int i=0; i<this.m_dwDeltaTime; nBeat++, i+=(wTimeBase/2)) {
          int nGateTime = ((int)(this.m_dwDeltaTime - i) >= wTimeBase / 2) ? (wTimeBase / 2) : ((int)(this.m_dwDeltaTime - i));
            switch (nBeat % ((this.m_MusicalTime == MusicalTime.QuadrupleTime) ? 8 : 6)) {

              case 0:
              this.m_AccompMidiNoteList.Add(new AccompMidiNote(nLowNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowNoteIndex, nGateTime));
                break;

              case 1:
                this.m_AccompMidiNoteList.Add(new AccompMidiNote(nNextIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nNextIndex, nGateTime));
                break;

              case 2:
                // Slots 0 and 1 have already added entries, so the newest entry here is the octave
                // from slot 1.
                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 1].GateTime += nGateTime;
                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 1].StepTime += nGateTime;
                break;

              case 3:
                this.m_AccompMidiNoteList.Add(new AccompMidiNote(nLowNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowNoteIndex, nGateTime));
                break;

              case 4:
                this.m_AccompMidiNoteList.Add(new AccompMidiNote(nNextIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nNextIndex, nGateTime));
                break;

              case 5:
                // Slots 5, 6 and 7 all lengthen the same octave entry from slot 4, letting it ring
                // to the end of the measure.
                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 1].GateTime += nGateTime;
                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 1].StepTime += nGateTime;
                break;

              case 6:
                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 1].GateTime += nGateTime;
                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 1].StepTime += nGateTime;
                break;

              case 7:
                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 1].GateTime += nGateTime;
                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 1].StepTime += nGateTime;
                break;
            }

          }
      }
      catch (UserException ex) {
        // Returns the exception code; the message is copied only for negative codes.
        if ((nRet = ex.Code) < 0) {
          strErrorMsg = ex.Message;
        }
      }
      catch (Exception ex) {
        // Other exceptions end generation with -1 and reset m_nBaseMidiNoteNo to -1.
        nRet = -1;
        strErrorMsg = "伴奏データを生成中にエラーが発生しました。" + ex.Message;
        this.m_nBaseMidiNoteNo = -1;
      }

      return nRet;
    }

    /// <summary>
    ///  指定したオーバートーン１Fのゆらぎを用いて、ベースの伴奏データ（パターン３）の生成し、
    /// noteOn/noteOffを目iAccompMidiNote構造体に格納し、リストAccompMidiNoteList（AccompMidiNote構造体のリスト）の
    /// プロパティにセットをする。（ドミナントマイナーリズムパターン.ドキュメント参照）
    /// </summary>
    /// <param name="chordOrderInfo">伴奏用コードを演奏する順序とタイミングを表すChordOrderInfo構造体。</param>
    /// <param name="wTimeBase">タイムベース。</param>
    /// <param name="accompFnoise">Fノイズを生成するためのクラス。</param>
    /// <param name="strErrorMsg">エラー発生時のメッセージ用。</param>
    /// <returns>成功時：１以上の値、失敗時：１未満の値。
    ///     1   :成功
    ///     1以下:処理エラー
    /// </returns>
    /// <note>製作者さんのドキュメント参照。</note>
    private int CreateBaseMidiNotesPattern3(ChordOrderInfo chordOrderInfo, ushort wTimeBase, ref FnoiseClassLibrary.Fnoise accompFnoise, out string strErrorMsg) {
      // Plays the bass note alone, with no octave, following the measure position. Slot 0 sounds
      // it and holds it through slots 1 and 2. Slots 3 and 4 each start a new note, and slot 4's
      // note is held through 5 and 6. Slot 7 starts one more note.
      int nRet = 1;
      strErrorMsg = string.Empty;

      try {

        if (this.m_Chord == null) {
          throw new UserException(0);
        }

        this.m_AccompMidiNoteList = new List<AccompMidiNote>();

        // 自分の小節の１６/８分音符単位でのカウント数を算出
        int nBeatSum = wTimeBase * ((this.m_MusicalTime == MusicalTime.QuadrupleTime) ? 4 : 3);
        int nBeat = (int)(chordOrderInfo.Tick % nBeatSum)/(wTimeBase / 2);
        // There is no sus4 parking in the bass builders, so nBeatSave becomes non-negative only
        // through the retry below.
        int nBeatSave = -1;

        int nLowNoteIndex = -1;

        // 一個前のAccompChordItemで演奏した音程の内、一番低い音程を取得
        int nLast = this.GetLowestNoteIndexInLastAccompChordItem();
        if (nLast >= 0) {
          nLowNoteIndex = this.GetNearestBaseNoteIndex(nLast);
        }
        else {
          nLowNoteIndex = this.m_nBaseNoteIndex;
        }

        for (int i=0; i<this.m_dwDeltaTime; i+=(wTimeBase/2)) {
          int nGateTime = ((int)(this.m_dwDeltaTime - i) >= wTimeBase / 2) ? (wTimeBase / 2) : ((int)(this.m_dwDeltaTime - i));
          try {
            switch (nBeat % ((this.m_MusicalTime == MusicalTime.QuadrupleTime) ? 8 : 6)) {

              case 0:
                // Reached through a retry, this onset also restores the parked beat so the figure
                // continues from the measure position.
                this.m_AccompMidiNoteList.Add(new AccompMidiNote(nLowNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowNoteIndex, nGateTime));
                if (nBeatSave >= 0) {
                  nBeat = nBeatSave;
                  nBeatSave = -1;
                }

                break;

              case 1:
                // An item starting on slot 1, 2, 5 or 6 finds the list empty here, and the retry
                // moves the first onset to this item's first slot.
                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 1].GateTime += nGateTime;
                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 1].StepTime += nGateTime;

                break;

              case 2:
                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 1].GateTime += nGateTime;
                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 1].StepTime += nGateTime;
                break;

              case 3:
                // Slots 3 and 4 each start their own note, giving two one-slot attacks before slot
                // 4's note is held on.
                this.m_AccompMidiNoteList.Add(new AccompMidiNote(nLowNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowNoteIndex, nGateTime));
                break;

              case 4:
                this.m_AccompMidiNoteList.Add(new AccompMidiNote(nLowNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowNoteIndex, nGateTime));
                break;

              case 5:
                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 1].GateTime += nGateTime;
                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 1].StepTime += nGateTime;
                break;

              case 6:
                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 1].GateTime += nGateTime;
                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 1].StepTime += nGateTime;

                break;

              case 7:
                // Slot 7 adds a note that lasts one slot before the cycle returns to slot 0.
                this.m_AccompMidiNoteList.Add(new AccompMidiNote(nLowNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowNoteIndex, nGateTime));
                break;
            }

            nBeat++;
          }
          catch (ArgumentOutOfRangeException) {
            // Retrying replays the slot as slot 0 and resumes the parked beat plus one.
            i -= wTimeBase / 2;
            nBeatSave = nBeat;
            nBeat = 0;
          }
        }
      }
      catch (UserException ex) {
        // The exception code is returned; a negative code also sets the message.
        if ((nRet = ex.Code) < 0) {
          strErrorMsg = ex.Message;
        }
      }
      catch (Exception ex) {
        // Any other exception returns -1 with the prefixed message and sets m_nBaseMidiNoteNo to
        // -1.
        nRet = -1;
        strErrorMsg = "伴奏データを生成中にエラーが発生しました。" + ex.Message;
        this.m_nBaseMidiNoteNo = -1;
      }

      return nRet;
    }

    /// <summary>
    ///  指定したオーバートーン１Fのゆらぎを用いて、ベースの伴奏データ（パターン４）の生成し、
    /// noteOn/noteOffを目iAccompMidiNote構造体に格納し、リストAccompMidiNoteList（AccompMidiNote構造体のリスト）の
    /// プロパティにセットをする。（ドミナントマイナーリズムパターン.ドキュメント参照）
    /// </summary>
    /// <param name="chordOrderInfo">伴奏用コードを演奏する順序とタイミングを表すChordOrderInfo構造体。</param>
    /// <param name="wTimeBase">タイムベース。</param>
    /// <param name="accompFnoise">Fノイズを生成するためのクラス。</param>
    /// <param name="strErrorMsg">エラー発生時のメッセージ用。</param>
    /// <returns>成功時：１以上の値、失敗時：１未満の値。
    ///     1   :成功
    ///     1以下:処理エラー
    /// </returns>
    /// <note>製作者さんのドキュメント参照。</note>
    private int CreateBaseMidiNotesPattern4(ChordOrderInfo chordOrderInfo, ushort wTimeBase, ref FnoiseClassLibrary.Fnoise accompFnoise, out string strErrorMsg) {
      // Plays the bass note alone, following the measure position. Slot 0 sounds it and slots 1
      // and 2 hold it. Slot 3 is a one-slot onset. Slot 4 sounds it and slot 5 holds it. Slot 6
      // sounds it and slot 7 holds it. It matches pattern 3 through slot 5 and differs only in the
      // last two slots.
      int nRet = 1;
      strErrorMsg = string.Empty;

      try {

        if (this.m_Chord == null) {
          throw new UserException(0);
        }
        this.m_AccompMidiNoteList = new List<AccompMidiNote>();

        // 自分の小節の１６/８分音符単位でのカウント数を算出
        int nBeatSum = wTimeBase * ((this.m_MusicalTime == MusicalTime.QuadrupleTime) ? 4 : 3);
        int nBeat = (int)(chordOrderInfo.Tick % nBeatSum)/(wTimeBase / 2);
        int nBeatSave = -1;

        int nLowNoteIndex = -1;

        // 一個前のAccompChordItemで演奏した音程の内、一番低い音程を取得
        int nLast = this.GetLowestNoteIndexInLastAccompChordItem();
        if (nLast >= 0) {
          nLowNoteIndex = this.GetNearestBaseNoteIndex(nLast);
        }
        else {
          // Without a previous pitch, the chord's base index is used as the bass note with no
          // search.
          nLowNoteIndex = this.m_nBaseNoteIndex;
        }

        for (int i=0; i<this.m_dwDeltaTime; i+=(wTimeBase/2)) {
          int nGateTime = ((int)(this.m_dwDeltaTime - i) >= wTimeBase / 2) ? (wTimeBase / 2) : ((int)(this.m_dwDeltaTime - i));
          try {
            switch (nBeat % ((this.m_MusicalTime == MusicalTime.QuadrupleTime) ? 8 : 6)) {

              case 0:
                this.m_AccompMidiNoteList.Add(new AccompMidiNote(nLowNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowNoteIndex, nGateTime));
                if (nBeatSave >= 0) {
                  nBeat = nBeatSave;
                  nBeatSave = -1;
                }

                break;

              case 1:
                // Slots 1 and 2 hold the slot-0 note; an item starting on either of them reaches
                // the retry path through the empty list.
                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 1].GateTime += nGateTime;
                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 1].StepTime += nGateTime;

                break;

              case 2:
                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 1].GateTime += nGateTime;
                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 1].StepTime += nGateTime;
                break;

              case 3:
                this.m_AccompMidiNoteList.Add(new AccompMidiNote(nLowNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowNoteIndex, nGateTime));
                break;

              case 4:
                // Slot 4 starts the note that slot 5 holds.
                this.m_AccompMidiNoteList.Add(new AccompMidiNote(nLowNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowNoteIndex, nGateTime));
                break;

              case 5:
                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 1].GateTime += nGateTime;
                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 1].StepTime += nGateTime;
                break;

              case 6:
                // Slot 6 starts a note that slot 7 holds; in triple time slot 6 is never reached,
                // so the cycle ends on the held slot 5.
                this.m_AccompMidiNoteList.Add(new AccompMidiNote(nLowNoteIndex, AccompChordItem.LOWEST_ACCOMP_MIDI_NOTE_NO + nLowNoteIndex, nGateTime));

                break;

              case 7:
                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 1].GateTime += nGateTime;
                this.m_AccompMidiNoteList[this.m_AccompMidiNoteList.Count - 1].StepTime += nGateTime;

                break;
            }

            nBeat++;
          }
          catch (ArgumentOutOfRangeException) {
            // The same retry as in the other builders: i steps back, the beat is parked, and slot
            // 0 plays first.
            i -= wTimeBase / 2;
            nBeatSave = nBeat;
            nBeat = 0;
          }
        }
      }
      catch (UserException ex) {
        // Returns the exception code and copies the message only when that code is negative.
        if ((nRet = ex.Code) < 0) {
          strErrorMsg = ex.Message;
        }
      }
      catch (Exception ex) {
        // Other exceptions return -1, set the prefixed message and reset m_nBaseMidiNoteNo to -1.
        nRet = -1;
        strErrorMsg = "伴奏データを生成中にエラーが発生しました。" + ex.Message;
        this.m_nBaseMidiNoteNo = -1;
      }

      return nRet;
    }
  }
}

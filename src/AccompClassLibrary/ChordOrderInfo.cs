/*
 * Immutable record that places a chord at an unsigned tick and gives it an index and a position in
 * the progression: begin, passing or end. One boolean property per position lets callers branch
 * without comparing enum values.
 */
using System;

namespace AccompClassLibrary {
    /// <summary>
    /// コード順序情報
    /// </summary>
    public class ChordOrderInfo {

        //データ---------------------------------------------
        public readonly uint Tick;                  //(1)TICK値
        public readonly int Index;                  //(2)インデックス
        public readonly ChordOrder ChordOrder;      //(3)開始、途中、終止のいずれか

        //コンストラクタ-------------------------------------
        public ChordOrderInfo(uint uTick, int nIndex, ChordOrder chordOrder) {
            // Being unsigned, Tick cannot hold a negative position.
            Tick = uTick;
            Index = nIndex;
            ChordOrder = chordOrder;
        }

        //プロパティ-----------------------------------------
        public bool IsBegin { get { return ChordOrder == ChordOrder.Begin; } }
        public bool IsPassing { get { return ChordOrder == ChordOrder.Passing; } }
        public bool IsEnd { get { return ChordOrder == ChordOrder.End; } }
    }
}

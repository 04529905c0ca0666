/*
 * Holds an ordered list of accompaniment items and writes them as SMF track data through an
 * SmfWriter. CreateAccomp and CreateBase each make two passes. The first pass generates every
 * chord item in list order, giving it its start tick, its chord index and its Begin/Passing/End
 * position, and all chord items share one Fnoise instance. The second pass writes every item,
 * chord or not, through the writer. CreateBase also brackets each item with controller 64 on and
 * off events. Both methods turn failures into a -1 return code and a message instead of throwing.
 */
using System;
using System.Collections.Generic;
using SmfClassLibrary;
using FnoiseClassLibrary;
using UserExceptionClassLibrary;

namespace AccompClassLibrary {
    /// <summary>
    /// 伴奏クラス[IDisposable]
    /// </summary>
    public class Accomp : IDisposable {

        //データ------------------------------------------------
        private ushort m_wTimeBase;                             //(1)タイムベース
        private int m_nTranspose;                               //(2)移調
        /// <summary>
        /// One instance is shared by every chord item and by both Create methods, and it is never
        /// reset. It is passed by ref, so a callee may replace it for later chords.
        /// </summary>
        private Fnoise m_AccompFnoise;                          //(3)伴奏ローカルのファジー生成クラス
        private List<AccompItem> m_AccompItemList;              //(4)伴奏アイテムリスト

        //コンストラクタ------------------------------------------
        public Accomp(ushort wTimeBase, int nTranspose, int nSeed) {
            m_wTimeBase = wTimeBase;
            m_nTranspose = nTranspose;
            m_AccompFnoise = new Fnoise(3, 4, nSeed);
            m_AccompItemList = new List<AccompItem>();
        }

        //プロパティ--------------------------------------------
        /// <summary>
        /// タイムベース
        /// </summary>
        public ushort TimeBase {
            get { return m_wTimeBase; }
            set { m_wTimeBase = value; }
        }
        /// <summary>
        /// 移調
        /// </summary>
        public int Transpose {
            get { return m_nTranspose; }
            set { m_nTranspose = value; }
        }
        /// <summary>
        /// 伴奏アイテム・リスト
        /// </summary>
        public List<AccompItem> Items {
            get { return m_AccompItemList; }
        }
        /// <summary>
        /// 最後の伴奏コード
        /// </summary>
        /// <returns>伴奏コード</returns>
        public AccompChordItem GetLastAccompChordItem() {
            // Scans from the end and stops at the first chord item found, so [chord A, other,
            // chord B, other] gives B. It returns null for an empty list or when there are no
            // chord items.
            AccompChordItem accompChordItem = null;
            for (int cnt = m_AccompItemList.Count - 1; cnt >= 0; cnt--) {
                if ((accompChordItem = m_AccompItemList[cnt] as AccompChordItem) != null) { break; }
            }
            return accompChordItem;
        }
        /// <summary>
        /// 伴奏コードの数
        /// </summary>
        public int AccompChordItemsCount {
            get {
                int nCount = 0;
                foreach (AccompItem accompItem in m_AccompItemList) {
                    // Only AccompChordItem entries count, and an empty list gives 0. This count
                    // drives the End decision in both Create methods.
                    nCount += (accompItem is AccompChordItem) ? 1 : 0;
                }
                return nCount;
            }
        }

        //メソッド----------------------------------------------
        /// <summary>
        /// 伴奏データを生成する
        /// </summary>
        /// <param name="smfWriter">SMFライター</param>
        /// <param name="strErrorMsg">エラー時のメッセージ</param>
        /// <returns>終了コード(-1:エラー、1:正常終了)</returns>
        public int CreateAccomp(SmfWriter smfWriter, out string strErrorMsg) {
            int nReturnCode = 1;
            int nChordIndex = 0;
            // Start tick of the current chord. It advances only by chord items' DeltaTime, so
            // non-chord items never shift later chords.
            uint dwTick = 0;
            strErrorMsg = string.Empty;

            try {

                // 各伴奏アイテムのラストチェック用にコード数を保存する
                int nChordIndexLast = AccompChordItemsCount;

                // 各伴奏アイテムから該当する情報を取得する
                foreach (AccompItem accompItem in m_AccompItemList) {

                    // コードだった場合は生成する
                    AccompChordItem accompChordItem = accompItem as AccompChordItem;
                    // Position example with three chords: index 0 is Begin, 1 is Passing and 2 is
                    // End. With a single chord, index 0 is Begin, because that test comes before
                    // the End test.
                    if (accompChordItem != null) {

                        // パターンに従って伴奏を生成する
                        if (accompChordItem.CreateAccomp(new ChordOrderInfo(dwTick,
                            nChordIndex,
                            (nChordIndex == 0 ?
                                ChordOrder.Begin :
                                (nChordIndex == nChordIndexLast - 1 ?
                                    ChordOrder.End :
                                    ChordOrder.Passing))),
                            m_wTimeBase,
                            m_nTranspose,
                            ref m_AccompFnoise,
                            out strErrorMsg) < 0) {
                                // A generation failure aborts before the write pass, so nothing
                                // from this call reaches the writer.
                                throw new UserException(-1, strErrorMsg);
                        }

                        // 各データを次伴奏用に更新する
                        nChordIndex++;
                        // With DeltaTime 480 for each chord, the chords start at ticks 0, 480 and
                        // 960.
                        dwTick += accompChordItem.DeltaTime;
                    }
                }

                // 伴奏トラックを生成する
                int nStepTime = 0;
                // nStepTime is passed by ref through every item and is never reset here, so delta
                // time left by one item carries into the next item's first event.
                foreach (AccompItem accompItem in m_AccompItemList) {
                    // If a write fails midway, items written before it stay in the writer.
                    if (accompItem.Write(smfWriter, ref nStepTime, out strErrorMsg) < 0) {
                        throw new UserException(-1, strErrorMsg);
                    }
                }

            }
            catch (UserException e) {
                // Both throws in this method use code -1, so the result is -1 or 1.
                nReturnCode = e.Code;
                strErrorMsg = e.Message;
            }
            catch (Exception e) {
                // Any other exception is also reported as -1, with its message appended to the
                // generic text.
                nReturnCode = -1;
                strErrorMsg = "伴奏データを生成中にエラーが発生しました。" + e.Message;
            }

            return nReturnCode;
        }
        /// <summary>
        /// ベースデータを生成する
        /// </summary>
        /// <param name="smfWriter">SMFライター</param>
        /// <param name="strErrorMsg">エラー時のメッセージ</param>
        /// <returns>終了コード(-1:エラー、1:正常終了)</returns>
        public int CreateBase(SmfWriter smfWriter, out string strErrorMsg) {
            int nReturnCode = 1;
            int nChordIndex = 0;
            uint dwTick = 0;
            strErrorMsg = string.Empty;

            try {

                // 各伴奏アイテムのラストチェック用にコード数を保存する
                int nChordIndexLast = AccompChordItemsCount;

                // 各伴奏アイテムから該当する情報を取得する
                foreach (AccompItem accompItem in m_AccompItemList) {

                    // コードだった場合は生成する
                    AccompChordItem accompChordItem = accompItem as AccompChordItem;
                    if (accompChordItem != null) {

                        // パターンに従って伴奏を生成する
                        if (accompChordItem.CreateBase(new ChordOrderInfo(dwTick,
                            nChordIndex,
                            (nChordIndex == 0 ?
                                ChordOrder.Begin :
                                (nChordIndex == nChordIndexLast - 1 ?
                                    ChordOrder.End :
                                    ChordOrder.Passing))),
                            m_wTimeBase,
                            m_nTranspose,
                            ref m_AccompFnoise,
                            out strErrorMsg) < 0) {
                            throw new UserException(-1, strErrorMsg);
                        }

                        // 各データを次伴奏用に更新する
                        nChordIndex++;
                        dwTick += accompChordItem.DeltaTime;
                    }
                }

                // 伴奏トラックを生成する
                int nStepTime = 0;
                foreach (AccompItem accompItem in m_AccompItemList) {
                    // Controller 64 value 127 is sent at delta 0 on the item's channel before its
                    // events, and the matching value 0 follows after them.
                    smfWriter.WriteControlChangeEvent(0, (byte)accompItem.ChannelNo, 64, 127);
                    if (accompItem.Write(smfWriter, ref nStepTime, out strErrorMsg) < 0) {
                        throw new UserException(-1, strErrorMsg);
                    }
                    // The off event takes the delta the item left pending, and the reset keeps
                    // that delta from being counted again for the next item.
                    smfWriter.WriteControlChangeEvent((uint)nStepTime, (byte)accompItem.ChannelNo, 64, 0);
                    nStepTime = 0;
                }

            }
            catch (UserException e) {
                nReturnCode = e.Code;
                strErrorMsg = e.Message;
            }
            catch (Exception e) {
                nReturnCode = -1;
                strErrorMsg = "伴奏データを生成中にエラーが発生しました。" + e.Message;
            }

            return nReturnCode;
        }
        /// <summary>
        /// 伴奏データを解放する
        /// </summary>
        public void Dispose() {
            // The null guard makes a repeated Dispose a no-op. After disposal, Items returns null.
            if (m_AccompItemList != null) {
                foreach (AccompItem item in m_AccompItemList) {
                    item.Dispose();
                }
                m_AccompItemList.Clear();
                m_AccompItemList = null;
            }
        }
    }
}

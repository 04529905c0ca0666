namespace KeyBoardInputPictureBoxClassLibrary
{
    /// <summary>
    /// 黒鍵
    /// </summary>
    public abstract class BlackKey : Key
	{
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="strFullSizeKana0"> 全角カナ </param>
        /// <param name="strHalfSizeKana0"> 半角カナ </param>
        /// <param name="strAlphabet0"> アルファベット </param>
        /// <param name="strFullSizeKana1"> 全角カナ（日本語表記として、間違っている派生パーツの方が記号の左にある） </param>
        /// <param name="strHalfSizeKana1"> 半角カナ（日本語表記として、間違っている派生パーツの方が記号の左にある） </param>
        /// <param name="strAlphabet1"> アルファベット（日本語表記として、間違っている派生パーツの方が記号の左にある） </param>
		public BlackKey(
            string strFullSizeKana0,
            string strHalfSizeKana0,
            string strAlphabet0,
            string strFullSizeKana1,
            string strHalfSizeKana1,
            string strAlphabet1)
            : base(strFullSizeKana0, strHalfSizeKana0, strAlphabet0, strFullSizeKana1, strHalfSizeKana1, strAlphabet1)
		{
		}

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="strFullSizeKana"> 全角カナ </param>
        /// <param name="strHalfSizeKana"> 半角カナ </param>
        /// <param name="strAlphabet"> アルファベット </param>
        public BlackKey(string strFullSizeKana, string strHalfSizeKana, string strAlphabet)
            : base(strFullSizeKana, strHalfSizeKana, strAlphabet, string.Empty, string.Empty, string.Empty)
        {
        }

        /// <summary>
        /// 音名
        /// </summary>
        /// <param name="noteChar"> 文字種 </param>
        /// <param name="accidentalMark"> 派生記号 </param>
        /// <returns></returns>
        public override string GetName(NoteChar noteChar, AccidentalMark accidentalMark)
        {
            // The names form two groups, one entry per NoteChar value. accidentalMark / 2 picks
            // group 0 for marks 0 and 1 and group 1 for marks 2 and 3, so the six names fit only
            // if NoteChar has three values. With three values, noteChar 2 and mark 3 give 3 * 1 +
            // 2 = 5: the last alphabet name followed by "♭".
            return m_strNames[System.Enum.GetValues(typeof(NoteChar)).Length * ((int)accidentalMark / 2) + (int)noteChar] + 
                m_strAccidentalMark[(int)accidentalMark];
        }
    }
}

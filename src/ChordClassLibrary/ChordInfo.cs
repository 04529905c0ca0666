namespace ChordClassLibrary
{
    /// <summary>
    /// コードの構成音の表。値は根音からの半音数です (0 は構成音なし)。
    /// </summary>
    public static class ChordInfo
    {
        /// <summary>
        /// 第3音 (sus4 の場合は第4音)
        /// </summary>
        public enum m3 { MINOR = 3, MAJOR = 4, SUS4 = 5 }

        /// <summary>
        /// 第5音
        /// </summary>
        public enum d5 { FLAT = 6, NATURAL = 7, AUGMENTED = 8 }

        /// <summary>
        /// 第6音
        /// </summary>
        public enum a6 { NONE = 0, ADD6 = 9 }

        /// <summary>
        /// 第7音 (DROP7 は減7度)
        /// </summary>
        public enum a7 { NONE = 0, DROP7 = 9, MINOR = 10, MAJOR = 11 }

        /// <summary>
        /// 付加2度音 (add2)
        /// </summary>
        public enum a2 { FLAT = 1, NATURAL = 2, SHARP = 3 }

        /// <summary>
        /// 付加4度音 (add4)
        /// </summary>
        public enum a4 { NATURAL = 5, SHARP = 6 }

        /// <summary>
        /// 第9音
        /// </summary>
        public enum n9 { NONE = 0, FLAT = 13, NATURAL = 14, SHARP = 15 }

        /// <summary>
        /// 第11音
        /// </summary>
        public enum n11 { NONE = 0, NATURAL = 17, SHARP = 18 }

        /// <summary>
        /// 第13音
        /// </summary>
        public enum n13 { FLAT = 20, NATURAL = 21 }
    }
}

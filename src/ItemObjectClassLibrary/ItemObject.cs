/*
 * A combo box item pairing display text with an int value and an arbitrary tag; ToString returns
 * the text, which is what a ComboBox shows for the item.
 */
namespace ItemObjectClassLibrary
{
    /// <summary>
    /// コンボボックスのアイテム（表示する文字列、数値、タグ）
    /// </summary>
    public class ItemObject
    {
        /// <summary>
        /// 表示する文字列
        /// </summary>
        protected string m_strText;

        /// <summary>
        /// アイテムの数値
        /// </summary>
        protected int m_nValue;

        /// <summary>
        /// アイテムに結び付けるオブジェクト
        /// </summary>
        protected object m_Tag;

        /// <summary>
        /// All three fields are set only here, and the properties expose them read-only.
        /// </summary>
        public ItemObject(string strText, int nValue, object tag)
        {
            m_strText = strText;
            m_nValue = nValue;
            m_Tag = tag;
        }

        /// <summary>
        /// Tag is null for items built this way.
        /// </summary>
        public ItemObject(string strText, int nValue)
            : this(strText, nValue, null)
        {
        }

        /// <summary>
        /// Value is 0 for items built this way.
        /// </summary>
        public ItemObject(string strText, object tag)
            : this(strText, 0, tag)
        {
        }

        /// <summary>
        /// タグの名前を表示する文字列にする
        /// </summary>
        public ItemObject(object tag)
            : this(tag.ToString(), 0, tag)
        {
        }

        public string Text
        {
            get { return m_strText; }
        }

        public int Value
        {
            get { return m_nValue; }
        }

        public object Tag
        {
            get { return m_Tag; }
        }

        /// <summary>
        /// コンボボックスに表示する文字列
        /// </summary>
        public override string ToString()
        {
            return m_strText;
        }
    }
}

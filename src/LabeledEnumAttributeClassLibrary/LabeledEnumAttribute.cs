/*
 * Attaches a text label to an enum member and reads it back by reflection from that member's
 * field.
 */
using System;
using System.Reflection;

namespace LabeledEnumAttributeClassLibrary
{

    /// <summary>
    /// 列挙型のメンバーに文字列を付与する属性です。
    /// </summary>
    [AttributeUsage(AttributeTargets.Field,
        AllowMultiple = false,
        Inherited = false)]
    public class LabeledEnumAttribute : Attribute
    {
        private string m_strLabel;

        public LabeledEnumAttribute(string strLabel)
        {
            m_strLabel = strLabel;
        }

        public static string GetLabel(Enum value)
        {
            Type type = value.GetType();
            string name = Enum.GetName(type, value);

            FieldInfo fieldInfo = type.GetField(name);
            LabeledEnumAttribute[] attributes =
                (LabeledEnumAttribute[])
                fieldInfo.GetCustomAttributes(typeof(LabeledEnumAttribute),
                false);
            // Throws if value is not a defined member, because GetName returns null and GetField
            // then fails. Indexing element 0 throws if the member lacks the attribute.
            return attributes[0].m_strLabel;
        }
    }
}

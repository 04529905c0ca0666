using System;
using System.ComponentModel;
using System.Windows.Forms;
using NumericComboBoxClassLibrary;
using ItemObjectClassLibrary;

namespace DeltaTimeComboBoxClassLibrary
{
    public enum TimeBase
    {
        [Description("8")]
        Tick8 = 8,
        [Description("16")]
        Tick16 = 16,
        [Description("32")]
        Tick32 = 32,
        [Description("96")]
        Tick96 = 96,
        [Description("240")]
        Tick240 = 240,
        [Description("480")]
        Tick480 = 480,
        [Description("960")]
        Tick960 = 960,
        [Description("1920")]
        Tick1920 = 1920,
    }

	/// <summary>
	/// TimeBaseComboBox クラスの概要の説明です。
	/// </summary>
	public class TimeBaseComboBox : NumericComboBox
	{
		public TimeBaseComboBox() : base()
		{
            this.DropDownStyle = ComboBoxStyle.DropDownList;

            foreach ( TimeBase timeBase in Enum.GetValues( typeof( TimeBase ) ) )
            {
                this.Items.Add( new ItemObject( ( (int)timeBase ).ToString(), (int)timeBase, timeBase ) );
            }
            this.SelectedIndex = 7; // 1920
        }
        public TimeBase TimeBase
        {
            get
            {
                return ( (TimeBase)((ItemObject)this.SelectedItem).Tag );
            }
            set
            {
                this.Value = (int)value;
            }
        }
    }
}

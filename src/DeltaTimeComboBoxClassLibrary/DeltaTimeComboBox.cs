/*
 * Two drop-down lists of whole-number values used as time settings. DeltaTimeComboBox fills itself
 * with eight step lengths derived from the chosen TimeBase, and changing TimeBase rebuilds the
 * list. TimeBaseComboBox lists every TimeBase value and reads back the selected one.
 */
using System.Collections.Generic;

using NumericComboBoxClassLibrary;
using ItemObjectClassLibrary;

namespace DeltaTimeComboBoxClassLibrary
{
	/// <summary>
	/// DeltaTimeComboBox クラスの概要の説明です。
	/// </summary>
	public class DeltaTimeComboBox : NumericComboBox
	{
        /// <summary>
        /// Backing value for TimeBase; it is set only through the setter, which also rebuilds the
        /// list.
        /// </summary>
        protected TimeBase m_TimeBase;

		public DeltaTimeComboBox() : base()
		{
            this.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.TimeBase = TimeBase.Tick480;
        }

        public TimeBase TimeBase
        {
            set
            {
                // Clearing first means each assignment replaces the list rather than appending
                // another eight entries.
                this.Items.Clear();

                m_TimeBase = value;

                int _120 = (int)m_TimeBase * 4;
                int _90 = (int)m_TimeBase * 3;
                int _60 = (int)m_TimeBase * 2;
                // Division happens before multiplication, so an odd base rounds down first: 481
                // gives 240 * 3 = 720.
                int _3_4 = (int)m_TimeBase / 2 * 3;
                int _1_2 = (int)m_TimeBase;
                int _1_4 = (int)m_TimeBase / 2;
                int _1_8 = (int)m_TimeBase / 4;
                int _1_16 = (int)m_TimeBase / 8;

                // For a base value of 480 the entries are 60, 120, 240, 480, 720, 960, 1440, 1920,
                // in ascending order.
                this.Items.AddRange( new ItemObject[] {
                    new ItemObject( _1_16.ToString(), _1_16 ),
                    new ItemObject( _1_8.ToString(), _1_8 ),
                    new ItemObject( _1_4.ToString(), _1_4 ),
                    new ItemObject( _1_2.ToString(), _1_2 ),
                
                    new ItemObject( _3_4.ToString(), _3_4 ),
                    new ItemObject( _60.ToString(), _60 ),
                    new ItemObject( _90.ToString(), _90 ),
                    new ItemObject( _120.ToString(), _120 )
                } );

                // Index 3 is the entry equal to the base value itself, so a new base always starts
                // selected on that value.
                this.SelectedIndex = 3; // _1_2
            }
            get
            {
                return ( m_TimeBase );
            }
        }
    }
}

/*
 * Shows in a PictureBox the bitmap of the item at a chosen index in a list. Setting SelectedIndex
 * copies that item's Picture into Image. An out-of-range index clears the image and resets the
 * index to -1. SelectedIndexEx clamps its value into range first, and SelectedItem returns null
 * instead of throwing when no valid item is selected.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;


namespace ListPictureBoxClassLibrary
{
    /// <summary>
    /// An entry in the list: a bitmap, an int value and a free Tag. The parameterless constructor
    /// gives a null picture and the value 0.
    /// </summary>
    public class ListPictureBoxItem
    {
        public Bitmap Picture;
        public int Value;
        public Object Tag;

        public ListPictureBoxItem(Bitmap picture, int nValue)
        {
            Picture = picture;
            Value = nValue;
            Tag = null;
        }

        public ListPictureBoxItem()
            : this(null, 0)
        {
        }
    }

    public class ListPictureBox : PictureBox
    {
        public List<ListPictureBoxItem> Items;

        private int m_nSelectedIndex;

        public ListPictureBox()
        {
            Items = new List<ListPictureBoxItem>();
            // The field starts at 0, so assigning -1 runs the setter: Items[-1] throws, and the
            // catch sets Image to null and the index to -1.
            SelectedIndex = -1;
        }


        public int SelectedIndex
        {
            get
            {
                return m_nSelectedIndex;
            }
            set
            {
                try
                {
                    // Assigning the current index again does nothing, so Image is not refreshed
                    // even if that item's Picture has changed.
                    if (value != m_nSelectedIndex)
                    {
                        Image = Items[value].Picture;
                        // Image is assigned before the index, so a failed lookup never leaves the
                        // index updated.
                        m_nSelectedIndex = value;
                    }
                }
                catch (Exception)
                {
                    Image = null;
                    m_nSelectedIndex = -1;
                }
            }
        }

        public int SelectedIndexEx
        {
            get
            {
                return m_nSelectedIndex;
            }
            set
            {
                // Example: with 3 items, 5 becomes 2 and -4 becomes 0. With an empty list every
                // value becomes -1, which clears the image.
                if (value < 0)
                    value = 0;
                if (value >= Items.Count)
                    value = Items.Count - 1;

                SelectedIndex = value;
            }
        }

        public ListPictureBoxItem SelectedItem
        {
            get
            {
                ListPictureBoxItem item = null;

                try
                {
                    // Reads the stored index, so -1, or an index that went stale after Items
                    // shrank, yields null through the catch.
                    item = Items[m_nSelectedIndex];
                }
                catch (Exception)
                {
                    item = null;
                }

                return item;
            }
        }
    }
}

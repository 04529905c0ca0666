/*
 * Picture box that draws a frame in a chosen color over its image while it is selected. Changing
 * either property invalidates the control, so OnPaint redraws with the new state.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SelectionPictureBoxClassLibrary
{
    /// <summary>
    /// 選択状態を枠線で表示するピクチャボックス
    /// </summary>
    public class SelectionPictureBox : PictureBox
    {
        /// <summary>
        /// 選択状態
        /// </summary>
        private bool m_fSelected;

        /// <summary>
        /// 選択枠線の色
        /// </summary>
        private Color m_SelectionLineColor;

        public SelectionPictureBox()
        {
            m_fSelected = false;
            // Defaults to the system highlight color until a caller sets another.
            m_SelectionLineColor = SystemColors.Highlight;
        }

        public bool Selected
        {
            get
            {
                return m_fSelected;
            }
            set
            {
                m_fSelected = value;
                Invalidate();
            }
        }

        public Color SelectionLineColor
        {
            get
            {
                return m_SelectionLineColor;
            }
            set
            {
                m_SelectionLineColor = value;
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // 選択されている場合、枠線を描く
            if (m_fSelected)
            {
                using (Pen pen = new Pen(m_SelectionLineColor, 2))
                {
                    // A 2-pixel pen is centred on its path, so starting at (1,1) and subtracting 2
                    // from the size keeps the stroke inside the control. In a 100×50 box, the
                    // frame runs from 1 to 99 and from 1 to 49.
                    e.Graphics.DrawRectangle(pen, 1, 1, ClientSize.Width - 2, ClientSize.Height - 2);
                }
            }
        }
    }
}

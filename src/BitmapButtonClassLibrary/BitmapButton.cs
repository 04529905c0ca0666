/*
 * Shows a control whose look comes from swapping its BackgroundImage among up, down, hover,
 * disabled and checked images as its enabled, checked, mouse, key and focus state changes, and
 * draws a dotted focus rectangle over it. The setters for the up, disabled and checked images and
 * for Checked call UpdateBackGroundImage, so the resting image changes at once. The down and hover
 * images are only stored, and they appear on the next press or hover. Each mouse and key handler
 * sets the image first and then calls RedrawFocus, which repaints and draws the rectangle on top.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using UserExceptionClassLibrary;

namespace BitmapButtonClassLibrary
{
    public class BitmapButton: Control
    {
        private Image m_ImageUp      ;
        private Image m_ImageDown    ;
        private Image m_ImageHover   ;
        private Image m_ImageDisabled;
        private Image m_ImageChecked ;
        /// <summary>
        /// Makes the checked image replace the up image wherever a resting image is chosen.
        /// </summary>
        private bool  m_fChecked     ;

        public BitmapButton()
        {
            m_ImageUp       = null;
            m_ImageDown     = null;
            m_ImageHover    = null;
            m_ImageDisabled = null;
            m_ImageChecked  = null;
            m_fChecked      = false;
        }
        /// <summary>
        /// Picks the resting image, and disabled wins over checked: Enabled false with Checked true
        /// shows m_ImageDisabled, enabled and checked shows m_ImageChecked, and enabled and
        /// unchecked shows m_ImageUp. A null choice leaves the control with no background image.
        /// </summary>
        private void UpdateBackGroundImage()
        {
            BackgroundImage =
                Enabled?(m_fChecked?m_ImageChecked:m_ImageUp):m_ImageDisabled;
        }
        public Image ImageUp 
        { 
            get
            {
                return m_ImageUp;
            }
            set
            {
                m_ImageUp = value;
                UpdateBackGroundImage();
            }
        
        }
        public Image ImageDown 
        { 
            get
            {
                return m_ImageDown;
            }
            set
            {
                m_ImageDown = value;
            }
        
        }
        public Image ImageHover 
        { 
            get
            {
                return m_ImageHover;
            }
            set
            {
                m_ImageHover = value;
            }
        
        }
        public Image ImageDisabled 
        { 
            get
            {
                return m_ImageDisabled;
            }
            set
            {
                m_ImageDisabled = value;
                UpdateBackGroundImage();
            }
        }
        public Image ImageChecked 
        { 
            get
            {
                return m_ImageChecked;
            }
            set
            {
                m_ImageChecked = value;
                UpdateBackGroundImage();
            }
        
        }
        public bool Checked
        {
            get
            {
                return m_fChecked;
            }
            set
            {
                m_fChecked = value;
                UpdateBackGroundImage();
            }
        }
        /// <summary>
        /// Repaints, then draws a dotted black rectangle inset from the edges. For an 80 by 24
        /// control it starts at (1,1) with size 77 by 21. Without focus, the thrown UserException
        /// jumps to the empty catch before Refresh, so nothing is repainted or drawn. Every
        /// exception in the try is swallowed, and finally disposes whichever of the pen and the
        /// Graphics was created.
        /// </summary>
        private void RedrawFocus()
        {
            Graphics    g  = null;
            Pen         p  = null;

            try
            {
                if( Focused == false )
                {
                    throw
                        new UserException(0);
                }

                // Refresh must come first: the rectangle is drawn through CreateGraphics outside
                // OnPaint, so the repaint erases the previous rectangle. Any later repaint erases
                // the new one too.
                Refresh();

                p = new Pen(Color.Black);
                
                p.DashStyle = DashStyle.Dot;

                g = CreateGraphics();

                g.DrawRectangle(p,1,1,Width - 3,Height - 3);
            }
            catch( Exception )
            {
            }
            finally
            {
                if( p != null )
                {
                    p.Dispose();
                    p = null;
                }
                if( g != null )
                {
                    g.Dispose();
                    g = null;
                }
            }
        }
        protected override void OnGotFocus(EventArgs e)
        {
            RedrawFocus();
            
            base.OnGotFocus(e);
        }
        protected override void OnLostFocus(EventArgs e)
        {
            // Repaints without calling RedrawFocus, which leaves the dotted rectangle off.
            Refresh();
            
            base.OnLostFocus(e);
        }
        protected override void OnClick(EventArgs e)
        {
            BackgroundImage = m_ImageDown;
            RedrawFocus();
            
            base.OnClick(e);
        }
        /// <summary>
        /// Shared by mouse-up and key-up. It keeps the hover image while Capture is true, and
        /// otherwise returns to the checked or up image.
        /// </summary>
        private void OnMouseUp()
        {
            BackgroundImage = Capture? m_ImageHover:
                m_fChecked?m_ImageChecked:m_ImageUp;
            RedrawFocus();
        }
        protected override void OnMouseUp(MouseEventArgs e)
        {
            OnMouseUp();
            
            base.OnMouseUp(e);
        }
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Takes focus before RedrawFocus, so the Focused check passes and the rectangle shows
            // on press.
            Focus();
            BackgroundImage = m_ImageDown;
            RedrawFocus();
            
            base.OnMouseDown(e);
        }
        protected override void OnMouseHover(EventArgs e)
        {
            BackgroundImage = m_ImageHover;
            RedrawFocus();
            
            base.OnMouseHover(e);
        }
        protected override void OnMouseLeave(EventArgs e)
        {
            BackgroundImage = m_fChecked?m_ImageChecked:m_ImageUp;
            
            RedrawFocus();
            base.OnMouseLeave(e);
        }
        protected override void OnEnabledChanged(EventArgs e)
        {
            UpdateBackGroundImage();
            
            base.OnEnabledChanged(e);
        }
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if( e.KeyCode == Keys.Enter )
            {
                // Enter goes through OnClick, so the down image shows and Click handlers run just
                // as they do for a mouse click.
                OnClick(new EventArgs());
            }
            
            base.OnKeyDown(e);
        }
        protected override void OnKeyUp(KeyEventArgs e)
        {
            // A release of any key, not only Enter, restores the hover, checked or up image.
            OnMouseUp();
            
            base.OnKeyUp(e);
        }
    }
}

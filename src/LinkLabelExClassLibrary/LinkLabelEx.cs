/*
 * Extends LinkLabel so that clicking the link, or pressing Return while it has focus, starts
 * LinkUrl through Process.Start and ignores any failure from that call.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;


namespace LinkLabelExClassLibrary
{
	public class LinkLabelEx : LinkLabel
    {
        protected Color  m_HoverColor;
        protected Color  m_LinkColorBackUp;
        protected string m_strLinkUrl;


        public LinkLabelEx()
        {
            // HoverColor starts as the current LinkColor, and LinkUrl starts empty, so OpenUrl
            // does nothing until a URL is assigned.
            m_HoverColor = LinkColor;
            m_strLinkUrl = string.Empty;
        }


        public Color HoverColor
        {
            get
            {
                return m_HoverColor;
            }
            set
            {
                m_HoverColor = value;
            }
        }

        public string LinkUrl
        {
            get
            {
                return m_strLinkUrl;
            }
            set
            {
                m_strLinkUrl = value;
            }
        }


        protected override void OnMouseHover(EventArgs e)
		{
		}

		protected override void OnMouseLeave(EventArgs e)
		{
		}

        public void OpenUrl()
        {
            try
            {
                // An empty URL is skipped, and a null one throws on Length, which the catch
                // absorbs, so in both cases nothing opens.
                if (m_strLinkUrl.Length > 0)
                {
                    Process.Start(m_strLinkUrl);
                }
            }
            catch (Exception)
            {
            }
        }


        protected override void OnLinkClicked(LinkLabelLinkClickedEventArgs e)
        {
            // The URL is started before base.OnLinkClicked raises LinkClicked, so subscribers run
            // after the launch attempt.
            OpenUrl();
            base.OnLinkClicked(e);
        }


        protected override void OnPreviewKeyDown(PreviewKeyDownEventArgs e)
        {
            // Return is handled in PreviewKeyDown, and the base handler still runs for every key.
            if (e.KeyCode == Keys.Return)
            {
                OpenUrl();
            }
            base.OnPreviewKeyDown(e);
        }

    }
}

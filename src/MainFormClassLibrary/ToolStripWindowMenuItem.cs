/*
 * A menu item that holds the form passed to it, copies that form's Text as its caption once at
 * construction, and subscribes the given click handler.
 */
using System;
using System.Windows.Forms;


namespace MainFormClassLibrary 
{
    public class ToolStripWindowMenuItem : ToolStripMenuItem
    {
        public Form MdiChild = null;

        public ToolStripWindowMenuItem(Form mdiChild, EventHandler clickEventHandler)
        {
            this.MdiChild = mdiChild;
            // Text is copied once, so later changes to the form's Text do not update the item, and
            // a null form throws here.
            this.Text     = mdiChild.Text;

            this.Click += clickEventHandler;
        }
    }
}

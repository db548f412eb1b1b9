using System;
using System.Drawing;
using System.Windows.Forms;

namespace SELDAZO.EAAddin.IntegrationArchitect.Plugin.Presenter
{
    /// <summary>
    /// Hosts a NavigationControl in a tool strip and raises its Next and Prev.
    /// </summary>
    public class ToolStripNavigationControl : ToolStripControlHost
    {
        public event EventHandler Next;
        public event EventHandler Prev;

        public ToolStripNavigationControl()
            : base(new NavigationControl())
        {
            NavigationControl navigation = (NavigationControl)Control;
            navigation.Next += new EventHandler(navigation_Next);
            navigation.Prev += new EventHandler(navigation_Prev);
        }

        /// <summary>
        /// The size given by the designer, not that of the hosted control's (empty) layout.
        /// </summary>
        public override Size GetPreferredSize(Size constrainingSize)
        {
            return Size;
        }

        private void navigation_Next(object sender, EventArgs e)
        {
            if (!object.Equals(Next, null))
            {
                Next(this, e);
            }
        }

        private void navigation_Prev(object sender, EventArgs e)
        {
            if (!object.Equals(Prev, null))
            {
                Prev(this, e);
            }
        }
    }
}

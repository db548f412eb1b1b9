using System;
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

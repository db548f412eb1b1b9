using System.Runtime.InteropServices;
using SELDAZO.EAAddin.IntegratorInterface;

namespace SELDAZO.EAAddin.IntegrationArchitect.Plugin.Presenter
{
    /// <summary>
    /// The Presenter tab as the platform sees it.
    /// </summary>
    [ComVisible(true)]
    public interface IPresenterTab
    {
        /// <summary>
        /// Gets or sets the title of the dockable window.
        /// </summary>
        string Title { get; set; }

        /// <summary>
        /// Called by the platform to initialize the tab.
        /// </summary>
        void Init(IIntegrationArchitectPluginHost host);
    }
}

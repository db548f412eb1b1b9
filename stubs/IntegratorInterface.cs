// Stand-in for the add-in platform's contract (SELDAZO.EAAddin.IntegratorInterface): only what
// PresenterTab.Init takes. The platform itself is not rebuilt; a host such as example/ implements it.
using System;
using EA;

namespace SELDAZO.EAAddin.IntegratorInterface
{
    /// <summary>
    /// Handles an event of the repository.
    /// </summary>
    public delegate void RepositoryEventHandler(object sender, RepositoryEventArgs e);

    /// <summary>
    /// The repository an event is about.
    /// </summary>
    public class RepositoryEventArgs : EventArgs
    {
        private readonly Repository repository;
        public Repository Repository
        {
            get { return this.repository; }
        }

        public RepositoryEventArgs(Repository repository)
        {
            this.repository = repository;
        }
    }

    /// <summary>
    /// The platform hosting a plug-in: it hands over the open repository and tells when it closes.
    /// </summary>
    public interface IIntegrationArchitectPluginHost
    {
        Repository Repository { get; }
        event RepositoryEventHandler FileClose;
    }
}

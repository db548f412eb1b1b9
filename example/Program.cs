// The host's part, as EA and its add-in platform would do it: opens the model named on the
// command line in the stand-in Repository, docks the Presenter tab and runs EA's main window.
using System;
using System.Windows.Forms;
using EA;
using SELDAZO.EAAddin.IntegrationArchitect.Plugin.Presenter;
using SELDAZO.EAAddin.IntegratorInterface;

namespace Example
{
    class Host : IIntegrationArchitectPluginHost
    {
        public Repository Repository { get; private set; }
        public event RepositoryEventHandler FileClose;

        public Host(Repository repository)
        {
            Repository = repository;
            repository.Window.FormClosing += (sender, e) => FileClose?.Invoke(this, new RepositoryEventArgs(repository));
        }

        [STAThread]
        static void Main(string[] args)
        {
            Repository repository = new Repository();
            repository.OpenFile(args.Length > 0 ? args[0] : "model.xml");
            PresenterTab.CreateDockableWindow(repository, "Presenter").Init(new Host(repository));
            Application.Run(repository.Window);
        }
    }
}

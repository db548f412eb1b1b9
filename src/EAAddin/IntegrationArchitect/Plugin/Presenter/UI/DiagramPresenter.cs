using System.Linq;
using EA;
using SELDAZO.AMUSE.Simulation.Visualization.Style;

namespace SELDAZO.EAAddin.IntegrationArchitect.Plugin.Presenter.UI
{
    /// <summary>
    /// Binds a diagram to the remote control that locates its window by the diagram name.
    /// </summary>
    class DiagramPresenter
    {
        private readonly DiagramRC remoteControl;
        public DiagramRC RemoteControl
        {
            get { return this.remoteControl; }
        }

        private DiagramStyles styles = null;

        public DiagramStyles Styles
        {
            get { return this.styles; }
            set { this.styles = value; }
        }

        /// <summary>
        /// Constructor to create the Diagram Presenter from a diagram
        /// </summary>
        /// <param name="diagram">Diagram for applying the view</param>
        public DiagramPresenter(Diagram diagram)
        {
            // The window is matched by title, so if two open windows share this name the last one
            // found is used.
            this.remoteControl = new DiagramRC(diagram.Name);
        }
    }
}

namespace SELDAZO.AMUSE.Simulation.Visualization.Style {
    using System.Collections.Generic;
    using System.Linq;
    using EA;
    /// <summary>
    /// Determines and holds all diagram items that are styled.
    /// </summary>
    public class StyleSupervisor {
        #region Private Properties
        /// <summary>
        /// Keyed by diagram GUID; each diagram has at most one entry.
        /// </summary>
        Dictionary<string, DiagramStyles> diagramStyles = new Dictionary<string, DiagramStyles>();
        private Repository repository;
        private Diagram activeDiagram;
        #endregion
        #region Public Properties
        /// <summary>
        /// The EA repository
        /// </summary>
        public Repository Repository {
            get { return repository; }
        }
        /// <summary>
        /// The active EA diagram
        /// </summary>
        public Diagram ActiveDiagram {
            get { return activeDiagram; }
            set { activeDiagram = value; }
        }
        #endregion
        #region Public Procedures
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="repository">The EA repository</param>
        public StyleSupervisor(Repository repository) {
            this.repository = repository;
        }
        /// <summary>
        /// Determines the diagram items of the diagaram
        /// </summary>
        /// <param name="diagram">The EA diagram</param>
        public void AddDiagram(Diagram diagram) {
            // Adding a diagram that is already known replaces its entry, so the captured originals
            // become the diagram's current look.
            if (!diagramStyles.ContainsKey(diagram.DiagramGUID)) {
                diagramStyles.Add(diagram.DiagramGUID, new DiagramStyles(diagram));
            } else {
                diagramStyles[diagram.DiagramGUID] = new DiagramStyles(diagram);
            }
            // The last added diagram becomes the one GetElement and GetConnector search.
            activeDiagram = diagram;
        }
        /// <summary>
        /// Removes all diagram items from the diagram. E.g. because the diagram has been closed
        /// </summary>
        /// <param name="diagram">The EA diagram</param>
        public void RemoveDiagram(Diagram diagram) {
            if (diagramStyles.ContainsKey(diagram.DiagramGUID)) {
                // Removing also drops the originals, so a later ResetAll cannot restore this
                // diagram.
                diagramStyles.Remove(diagram.DiagramGUID);
            }
        }
        /// <summary>
        /// Gets a style object of a diagram object
        /// </summary>
        /// <param name="elementId">The diagram object (element) id</param>
        /// <returns>Diagram element style object</returns>
        public DiagramObjectStyle GetElement(int elementId) {
            // Requires AddDiagram or ActiveDiagram to have been set first; a null active diagram
            // throws here.
            if (diagramStyles.ContainsKey(activeDiagram.DiagramGUID)) {
                DiagramStyles diagramStyle = diagramStyles[activeDiagram.DiagramGUID];
                if (diagramStyle.DiagramObjectStyles.ContainsKey(elementId)) {
                    return diagramStyle.DiagramObjectStyles[elementId];
                }
            }
            // Null when the active diagram is unknown or does not contain the element.
            return null;
        }
        /// <summary>
        /// Gets a style object of a diagram link
        /// </summary>
        /// <param name="connectorId">The diagram link (connector) id</param>
        /// <returns>Diagram connector style object</returns>
        public DiagramLinkStyle GetConnector(int connectorId) {
            if (diagramStyles.ContainsKey(activeDiagram.DiagramGUID)) {
                DiagramStyles diagramStyle = diagramStyles[activeDiagram.DiagramGUID];
                if (diagramStyle.DiagramLinkStyles.ContainsKey(connectorId)) {
                    return diagramStyle.DiagramLinkStyles[connectorId];
                }
            }
            return null;
        }
        /// <summary>
        /// Resets the style of all diagram items back to their original one
        /// </summary>
        public void ResetAll() {
            // Every tracked diagram is restored, but only the active one is reloaded below.
            foreach (KeyValuePair<string, DiagramStyles> diagramStyle in diagramStyles) {
                foreach ( KeyValuePair<int, DiagramObjectStyle> diagramObject in diagramStyle.Value.DiagramObjectStyles){
                    diagramObject.Value.ApplyOriginalStyle(repository);
                }
                foreach (KeyValuePair<int, DiagramLinkStyle> diagramLink in diagramStyle.Value.DiagramLinkStyles) {
                    diagramLink.Value.ApplyOriginalStyle(repository);
                }
            }
            // Throws if no diagram has been made active.
            repository.ReloadDiagram(activeDiagram.DiagramID);
        }
        #endregion
    }

}

namespace SELDAZO.AMUSE.Simulation.Visualization.Style {
	using System.Collections.Generic;
	using EA;
	using SELDAZO.EAAddin.IntegrationArchitect.Plugin.Presenter.Data;
	/// <summary>
	/// Class that holds all the diagram object and link styles of a diagram
	/// </summary>
	public class DiagramStyles {

		/// <summary>
		/// Keyed by element id, so an element shown more than once on the diagram keeps only the
		/// style of its first diagram object.
		/// </summary>
		private Dictionary<int, DiagramObjectStyle> diagramObjects = new Dictionary<int, DiagramObjectStyle>();
		/// <summary>
		/// Keyed by connector id; a connector appearing twice keeps only the first link's style.
		/// </summary>
		private Dictionary<int, DiagramLinkStyle> diagramLinks = new Dictionary<int, DiagramLinkStyle>();

		private Diagram diagram;
		/// <summary>
		/// All DiagramObjectStyles of this diagram
		/// </summary>
		public Dictionary<int, DiagramObjectStyle> DiagramObjectStyles {
			get { return diagramObjects; }
			set { diagramObjects = value; }
		}
		/// <summary>
		/// All DiagramLinkStyles of this diagram
		/// </summary>
		public Dictionary<int, DiagramLinkStyle> DiagramLinkStyles {
			get { return diagramLinks; }
			set { diagramLinks = value; }
		}
		/// <summary>
		/// The EA diagram itself
		/// </summary>
		public Diagram Diagram {
			get { return diagram; }
			set { diagram = value; }
		}
		/// <summary>
		/// Contructor
		/// </summary>
		/// <param name="diagram">The EA diagram</param>
		public DiagramStyles(Diagram diagram) {
			this.diagram = diagram;
			// The original styles are captured here, once, and ResetAll later restores exactly
			// these.
			foreach (DiagramObject diagramObject in diagram.DiagramObjects) {
				// Duplicate ids are skipped rather than overwritten, so the first occurrence wins.
				if (!diagramObjects.ContainsKey(diagramObject.ElementID)) {
					diagramObjects.Add(diagramObject.ElementID, new DiagramObjectStyle(diagramObject));
				}
			}
			foreach (DiagramLink diagramLink in diagram.DiagramLinks) {
				if (!diagramLinks.ContainsKey(diagramLink.ConnectorID)) {
					diagramLinks.Add(diagramLink.ConnectorID, new DiagramLinkStyle(diagramLink));
				}
			}
		}
		/// <summary>
		/// Rereads the diagram state
		/// </summary>
		public void ReReadDiagram(Repository repository) {
			// The diagram is fetched again from the repository so the loop below sees its current
			// objects and links rather than the ones read at construction.
			diagram = repository.GetDiagramByID(diagram.DiagramID);
			foreach (DiagramObject diagramObject in diagram.DiagramObjects) {
				// Items added to the diagram after construction are not picked up; only ids
				// already known are refreshed.
				if (DiagramObjectStyles.ContainsKey(diagramObject.ElementID)) {
					DiagramObjectStyles[diagramObject.ElementID].Refresh(diagramObject);
				}
			}
			foreach (DiagramLink diagramLink in diagram.DiagramLinks) {
				// New connectors are ignored for the same reason as new elements above.
				if (DiagramLinkStyles.ContainsKey(diagramLink.ConnectorID)) {
					DiagramLinkStyles[diagramLink.ConnectorID].Refresh(diagramLink);
				}
			}
		}
		/// <summary>
		/// Resets the style of all diagram items back to their original one
		/// </summary>
		/// <param name="repository">The EA repository</param>
		public void ResetAll(Repository repository, bool reload) {
			foreach (KeyValuePair<int, DiagramObjectStyle> diagramObject in DiagramObjectStyles) {
				diagramObject.Value.ApplyOriginalStyle(repository);
			}
			foreach (KeyValuePair<int, DiagramLinkStyle> diagramLink in DiagramLinkStyles) {
				diagramLink.Value.ApplyOriginalStyle(repository);
			}
			// Reloading is optional so a caller resetting several diagrams can reload once at the
			// end.
			if (reload) {
				repository.ReloadDiagram(diagram.DiagramID);
			}
		}
		/// <summary>
		/// Gets a list of ElementStyle data objects of all DiagramObjectStyles that have changed
		/// </summary>
		/// <returns>List of ElementStyle data objects</returns>
		public List<ElementStyle> GetChangedElementStyles() {
			List<ElementStyle> elementStyles = new List<ElementStyle>();
			ElementStyle elementStyle;
			foreach (KeyValuePair<int, DiagramObjectStyle> diagramStyle in DiagramObjectStyles) {
				// Only items whose current colours or width differ from the captured originals are
				// reported.
				if (diagramStyle.Value.HasChanged()) {
					elementStyle = new ElementStyle();
					elementStyle.ElementId = diagramStyle.Key;
					// An unspecified colour (stored as -1) is left at the ElementStyle default
					// instead of being converted.
					if (diagramStyle.Value.BackgroundColorSpecified) { elementStyle.BackgroundColor = diagramStyle.Value.BackgroundColor; }
					if (diagramStyle.Value.BorderColorSpecified) { elementStyle.BorderColor = diagramStyle.Value.BorderColor; }
					if (diagramStyle.Value.FontColorSpecified) { elementStyle.FontColor = diagramStyle.Value.FontColor; }
					// The width is always copied, even when it is -1 because the style string had
					// no width.
					elementStyle.BorderWidth = diagramStyle.Value.BorderWidth;
					elementStyles.Add(elementStyle);
				}
			}
			return elementStyles;
		}
		/// <summary>
		/// Gets a list of ConnectorStyle data objects of all DiagramLinkStyles that have changed
		/// </summary>
		/// <returns>List of ConnectorStyle data objects</returns>
		public List<ConnectorStyle> GetChangedConnectorStyles() {
			List<ConnectorStyle> connectorStyles = new List<ConnectorStyle>();
			ConnectorStyle connectorStyle;
			foreach (KeyValuePair<int, DiagramLinkStyle> diagramStyle in DiagramLinkStyles) {
				if (diagramStyle.Value.HasChanged()) {
					connectorStyle = new ConnectorStyle();
					connectorStyle.ConnectorId = diagramStyle.Key;
					// As for elements, an unspecified line colour stays at the ConnectorStyle
					// default.
					if (diagramStyle.Value.LineColorSpecified) { connectorStyle.LineColor = diagramStyle.Value.LineColor; }
					connectorStyle.LineWidth = diagramStyle.Value.LineWidth;
					connectorStyles.Add(connectorStyle);
				}
			}
			return connectorStyles;
		}
		/// <summary>
		/// Shows the styles of a list of ElementStyle data objects and a list of ConnectorStyle data objects
		/// </summary>
		/// <param name="repository">EA Repository</param>
		/// <param name="elementStyles">List of ElementStyle data objects</param>
		/// <param name="connectorStyles">List of ConnectorStyle data objects</param>
		public void ShowDiagramStyles(Repository repository, List<ElementStyle> elementStyles, List<ConnectorStyle> connectorStyles) {
			DiagramLinkStyle diagramLinkStyle;
			foreach (ConnectorStyle connectorStyle in connectorStyles) {
				// Styles for connectors not on this diagram are silently ignored.
				if (DiagramLinkStyles.ContainsKey(connectorStyle.ConnectorId)) {
					diagramLinkStyle = DiagramLinkStyles[connectorStyle.ConnectorId];
					diagramLinkStyle.LineColor = connectorStyle.LineColor;
					diagramLinkStyle.LineWidth = connectorStyle.LineWidth;
					// Refresh writes the new style string and updates the link before the
					// repository is told of the change.
					diagramLinkStyle.Refresh();
					diagramLinkStyle.ApplyStyle(repository);
				}
			}
			DiagramObjectStyle diagramObjectStyle;
			foreach (ElementStyle elementStyle in elementStyles) {
				// Elements not on this diagram are silently ignored.
				if (DiagramObjectStyles.ContainsKey(elementStyle.ElementId)) {
					diagramObjectStyle = DiagramObjectStyles[elementStyle.ElementId];
					diagramObjectStyle.BackgroundColor = elementStyle.BackgroundColor;
					diagramObjectStyle.BorderColor = elementStyle.BorderColor;
					diagramObjectStyle.BorderWidth = elementStyle.BorderWidth;
					diagramObjectStyle.FontColor = elementStyle.FontColor;
					// All four values must be set before Refresh, since it formats them into one
					// style string.
					diagramObjectStyle.Refresh();
					diagramObjectStyle.ApplyStyle(repository);
				}
			}
			// The diagram is reloaded once, after every item has been updated.
			repository.ReloadDiagram(diagram.DiagramID);
		}
		
	}

}

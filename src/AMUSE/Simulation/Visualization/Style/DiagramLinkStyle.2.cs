namespace SELDAZO.AMUSE.Simulation.Visualization.Style {
	using System;
	using EA;
	using System.Drawing;
	using SELDAZO.EAAddin.IntegrationArchitect.Plugin.Presenter.Data;
	/// <summary>
	/// Diagram link (connector in EA) style holder
	/// </summary>
	public class DiagramLinkStyle {
		#region Private Properties
		/// <summary>
		/// -1 marks a value not found in the style string.
		/// </summary>
		int lineColor = -1;
		int lineWidth = -1;

		int origLineColor = -1;
		int origLineWidth = -1;

		private DiagramLink diagramLink;
		/// <summary>
		/// Stays empty when the link has no style, and restoring then writes an empty style.
		/// </summary>
		private string originalStyle = string.Empty;
		private string templateStyle = string.Empty;
		#endregion
		#region Public Properties
		/// <summary>
		/// Indicates whether the line color was specified
		/// </summary>
		public bool LineColorSpecified {
			get {
				return (lineColor > -1);
			}
		}
		/// <summary>
		/// Line color
		/// </summary>
		public Color LineColor {
			get { return StyleUtil.IntToColor(lineColor); }
			set { lineColor = StyleUtil.ColorToInt(value); }
		}
		/// <summary>
		/// Line width
		/// </summary>
		public int LineWidth {
			get { return lineWidth; }
			set { lineWidth = value; }
		}
		/// <summary>
		/// Style string of the original style of the diagram link
		/// </summary>
		public string OriginalStyle {
			get { return originalStyle; }
		}
		/// <summary>
		/// The diagram link (connector object in EA)
		/// </summary>
		public DiagramLink DiagramLink {
			get { return diagramLink; }
		}
		/// <summary>
		/// Original line color of the diagram link
		/// </summary>
		public Color OriginalLineColor {
			get { return StyleUtil.IntToColor(origLineColor); }
		}
		/// <summary>
		/// Original line width of the diagram link
		/// </summary>
		public int OriginalLineWidth {
			get { return origLineWidth; }
		}
		#endregion
		#region Public Procedures
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="diagramLink">Diagram link (connector object in EA)</param>
		public DiagramLinkStyle(DiagramLink diagramLink) {
			if (!object.Equals(diagramLink.Style, null)) {
				this.originalStyle = diagramLink.Style.ToString();
				this.templateStyle = diagramLink.Style.ToString();
			}
			this.diagramLink = diagramLink;
			// Placeholder order must match ToString: line colour, then line width.
			origLineColor = lineColor = StyleUtil.ReadStyle(ref templateStyle, StylePartShort.LCol.ToString(), "{0}");
			origLineWidth = LineWidth = StyleUtil.ReadStyle(ref templateStyle, StylePartShort.LWth.ToString(), "{1}");
		}
		/// <summary>
		/// Refreshes the diagram link to a new diagram link (object)
		/// </summary>
		/// <param name="diagramLink">Diagram link object (connector)</param>
		public void Refresh(DiagramLink diagramLink) {
			this.diagramLink = diagramLink;
			// Reads into a local copy so the stored template is kept.
			string style = diagramLink.Style.ToString();

			lineColor = StyleUtil.ReadStyle(ref style, StylePartShort.LCol.ToString(), "{0}");
			LineWidth = StyleUtil.ReadStyle(ref style, StylePartShort.LWth.ToString(), "{1}");
		}
		/// <summary>
		/// Indicates whether this DiagramLinkStyle has any changes
		/// </summary>
		/// <returns></returns>
		public bool HasChanged() {
			// Compared against the values captured at construction.
			return (origLineColor != lineColor ||
					origLineWidth != LineWidth);
		}
		/// <summary>
		/// Refreshes the diagram link
		/// </summary>
		public void Refresh() {
			DiagramLink.Style = ToString();
			DiagramLink.Update();
		}
		/// <summary>
		/// Applies the state of the diagram link
		/// </summary>
		/// <param name="repository">The EA repository</param>
		public void ApplyStyle(Repository repository) {
			// Any exception from the repository notification is swallowed, so restoring or showing
			// other items continues.
			try {
				repository.AdviseConnectorChange(DiagramLink.ConnectorID);
			}
			catch { }
		}
		/// <summary>
		/// string representing the style of this diagram link
		/// </summary>
		/// <returns></returns>
		public override string ToString() {
			// Argument order must match placeholders {0} and {1}.
			return string.Format(templateStyle, lineColor, lineWidth);
		}
		/// <summary>
		/// Restores the original diagram link state 
		/// </summary>
		/// <param name="repository">The EA repository</param>
		public void ApplyOriginalStyle(Repository repository) {
			// Restores the exact text captured at construction.
			diagramLink.Style = originalStyle;
			diagramLink.Update();
			ApplyStyle(repository);
		}
		#endregion
	}
}

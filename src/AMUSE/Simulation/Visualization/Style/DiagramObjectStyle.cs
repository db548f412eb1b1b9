namespace SELDAZO.AMUSE.Simulation.Visualization.Style {
	using System;
	using System.Drawing;
	using EA;
	using SELDAZO.EAAddin.IntegrationArchitect.Plugin.Presenter.Data;
	using System.Xml.Serialization;
	/// <summary>
	/// Holds the style for a diagram object (diagram element)
	/// </summary>
	public class DiagramObjectStyle {
		#region Private Properties
		/// <summary>
		/// -1 marks a value that was not found in the style string.
		/// </summary>
		int backgroundCl = -1;
		int borderCl = -1;
		int fontCl = -1;
		int borderWidth = -1;

		int origBackgroundCl = -1;
		int origBorderCl = -1;
		int origFontCl = -1;
		int origBorderWidth = -1;

		private DiagramObject diagramObject;
		/// <summary>
		/// Stays empty when the diagram object has no style, and restoring then writes an empty
		/// style.
		/// </summary>
		private string originalStyle = string.Empty;
		private string templateStyle = string.Empty;
		#endregion
		#region Public Properties
		/// <summary>
		/// Boolean indicating whether the background color was specified
		/// </summary>
		public bool BackgroundColorSpecified {
			get {
				// Zero counts as specified; only negative values mean missing.
				return (backgroundCl > -1);
			}
		}
		/// <summary>
		/// Background color
		/// </summary>
		public Color BackgroundColor {
			get { return StyleUtil.IntToColor(backgroundCl); }
			set { backgroundCl = StyleUtil.ColorToInt(value); }
		}
		/// <summary>
		/// Boolean indicating whether the border color was specified
		/// </summary>
		public bool BorderColorSpecified {
			get {
				return (borderCl > -1);
			}
		}
		/// <summary>
		/// border color
		/// </summary>
		public Color BorderColor {
			get { return StyleUtil.IntToColor(borderCl); }
			set { borderCl = StyleUtil.ColorToInt(value); }
		}
		/// <summary>
		/// Boolean indicating whether the font color was specified
		/// </summary>
		public bool FontColorSpecified {
			get {
				return (fontCl > -1);
			}
		}
		/// <summary>
		/// Font color
		/// </summary>
		public Color FontColor {
			get { return StyleUtil.IntToColor(fontCl); }
			set { fontCl = StyleUtil.ColorToInt(value); }
		}
		/// <summary>
		/// Width of the border
		/// </summary>
		public int BorderWidth {
			get { return borderWidth; }
			set { borderWidth = value; }
		}
		/// <summary>
		/// Style string of the original diagram element style
		/// </summary>
		public string OriginalStyle {
			get { return originalStyle; }
		}
		/// <summary>
		/// The diagram element
		/// </summary>
		public DiagramObject DiagramObject {
			get { return diagramObject; }
		}

		/// <summary>
		/// Original background color
		/// </summary>
		public Color OriginalBackgroundColor {
			get { return StyleUtil.IntToColor(origBackgroundCl); }
		}
		/// <summary>
		/// Original border color
		/// </summary>
		public Color OriginalBorderColor {
			get { return StyleUtil.IntToColor(origBorderCl); }
		}
		/// <summary>
		/// Original font color
		/// </summary>
		public Color OriginalFontColor {
			get { return StyleUtil.IntToColor(origFontCl); }
		}
		/// <summary>
		/// Original width of the border
		/// </summary>
		public int OriginalBorderWidth {
			get { return origBorderWidth; }
		}
		#endregion
		#region Public procedures
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="diagramObject">Diagram element of which the style is represented by this object</param>
		public DiagramObjectStyle(DiagramObject diagramObject) {
			// Both copies start from the same text; ReadStyle then turns templateStyle into a
			// format string, while originalStyle stays untouched for restoring.
			if (!object.Equals(diagramObject.Style, null)) {
				this.originalStyle = diagramObject.Style.ToString();
				this.templateStyle = diagramObject.Style.ToString();
			}
			this.diagramObject = diagramObject;
			// The placeholder index here must match the argument order in ToString: background,
			// font, border, width.
			origBackgroundCl = backgroundCl = StyleUtil.ReadStyle(ref templateStyle, StylePartShort.BCol.ToString(), "{0}");
			origFontCl = fontCl = StyleUtil.ReadStyle(ref templateStyle, StylePartShort.BFol.ToString(), "{1}");
			origBorderCl = borderCl = StyleUtil.ReadStyle(ref templateStyle, StylePartShort.LCol.ToString(), "{2}");
			origBorderWidth = BorderWidth = StyleUtil.ReadStyle(ref templateStyle, StylePartShort.LWth.ToString(), "{3}");
		}
		/// <summary>
		/// Refreshes a diagram element to a new diagram element
		/// </summary>
		/// <param name="diagramObject">The diagram element</param>
		public void Refresh(DiagramObject diagramObject) {
			this.diagramObject = diagramObject;
			// Reads into a local copy, so the template built in the constructor is kept.
			string style = diagramObject.Style.ToString();

			backgroundCl = StyleUtil.ReadStyle(ref style, StylePartShort.BCol.ToString(), "{0}");
			fontCl = StyleUtil.ReadStyle(ref style, StylePartShort.BFol.ToString(), "{1}");
			borderCl = StyleUtil.ReadStyle(ref style, StylePartShort.LCol.ToString(), "{2}");
			BorderWidth = StyleUtil.ReadStyle(ref style, StylePartShort.LWth.ToString(), "{3}");
		}
		/// <summary>
		/// Indicated whether this diagram element style has been changed
		/// </summary>
		/// <returns></returns>
		public bool HasChanged() {
			// Compares against the values captured at construction, not against the last refresh.
			return (origBackgroundCl != backgroundCl ||
					origFontCl != fontCl ||
					origBorderCl != borderCl ||
					origBorderWidth != BorderWidth);
		}
		/// <summary>
		/// Refreshs the diagram element
		/// </summary>
		public void Refresh() {
			// Writes the template filled with the current values back to the diagram object and
			// saves it.
			DiagramObject.Style = ToString();
			DiagramObject.Update();
		}
		/// <summary>
		/// Applies the style of the diagram element state
		/// </summary>
		/// <param name="repository">The EA repository</param>
		public void ApplyStyle(Repository repository) {
			// Tells the repository the element changed so open views redraw it.
			repository.AdviseElementChange(DiagramObject.ElementID);
		}
		/// <summary>
		/// Returns a string representing the style of this diagram element
		/// </summary>
		/// <returns>The style string of the diagram element</returns>
		public override string ToString() {
			// Argument order must match placeholders {0} to {3} set in the constructor.
			return string.Format(templateStyle, backgroundCl, fontCl, borderCl, borderWidth);
		}
		/// <summary>
		/// Restores the orgkinal diagram element state
		/// </summary>
		/// <param name="repository">The EA repository</param>
		public void ApplyOriginalStyle(Repository repository) {
			// Writes back the exact text captured at construction, undoing any template changes.
			diagramObject.Style = originalStyle;
			diagramObject.Update();
			ApplyStyle(repository);
		}
		#endregion
	}
}

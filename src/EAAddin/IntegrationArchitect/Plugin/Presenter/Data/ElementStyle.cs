namespace SELDAZO.EAAddin.IntegrationArchitect.Plugin.Presenter.Data {
	using System.Xml.Serialization;
	using System.Drawing;
	/// <summary>
	/// Data object containig diagram element style information
	/// </summary>
	public class ElementStyle {
		#region Private Properties
		/// <summary>
		/// Plain data object for element styles; the Color properties are ignored by XML
		/// serialisation and travel as HTML strings instead.
		/// </summary>
		int elementID;
		Color backgroundColor;
		Color borderColor;
		Color fontColor;
		int borderWidth;
		#endregion
		#region Public Properties
		/// <summary>
		/// Id of the diagram element EA object (EA.DiagramObject.ElementID)
		/// </summary>
		public int ElementId {
			get { return elementID; }
			set { elementID = value; }
		}
		/// <summary>
		/// Background color as string
		/// </summary>
		public string BackgroundCl {
			get {
				// Serialised form of BackgroundColor, converted with ColorTranslator.
				return ColorTranslator.ToHtml(backgroundColor);
			}
			set {
				backgroundColor = ColorTranslator.FromHtml(value);
			}
		}
		/// <summary>
		/// Background color
		/// </summary>
		[XmlIgnore]
		public Color BackgroundColor {
			get { return backgroundColor; }
			set { backgroundColor = value; }
		}
		/// <summary>
		/// Border color
		/// </summary>
		[XmlIgnore]
		public Color BorderColor {
			get { return borderColor; }
			set { borderColor = value; }
		}
		/// <summary>
		/// Border color as string
		/// </summary>
		public string BorderCl {
			get {
				// Serialised form of BorderColor.
				return ColorTranslator.ToHtml(borderColor);
			}
			set {
				borderColor = ColorTranslator.FromHtml(value);
			}
		}
		/// <summary>
		/// Font color
		/// </summary>
		[XmlIgnore]
		public Color FontColor {
			get { return fontColor; }
			set { fontColor = value; }
		}
		/// <summary>
		/// Font color as string
		/// </summary>
		public string FontCl {
			get {
				// Serialised form of FontColor.
				return ColorTranslator.ToHtml(fontColor);
			}
			set {
				fontColor = ColorTranslator.FromHtml(value);
			}
		}
		/// <summary>
		/// Border width
		/// </summary>
		public int BorderWidth {
			// Copied unchanged, so -1 can arrive when the source style had no width.
			get { return borderWidth; }
			set { borderWidth = value; }
		}
		#endregion
	}
}

namespace SELDAZO.EAAddin.IntegrationArchitect.Plugin.Presenter.Data {
	using System.Xml.Serialization;
	using System.Drawing;
	/// <summary>
	/// Data object containig diagram link style information
	/// </summary>
	public class ConnectorStyle {
		#region Private Properties
		/// <summary>
		/// Plain data object for connector styles; LineColor travels in XML as the HTML string
		/// LineCl.
		/// </summary>
		int connectorID;
		Color lineColor;
		int lineWidth;
		#endregion

		#region Public Properties
		/// <summary>
		/// The Id of the diagram link (EA.DiagramLink.ConnectorID)
		/// </summary>
		public int ConnectorId {
			get { return connectorID; }
			set { connectorID = value; }
		}
		/// <summary>
		/// Line color
		/// </summary>
		[XmlIgnore]
		public Color LineColor {
			get { return lineColor; }
			set { lineColor = value; }
		}
		/// <summary>
		/// Line color as string
		/// </summary>
		public string LineCl {
			get {
				// Serialised form of LineColor, converted with ColorTranslator.
				return ColorTranslator.ToHtml(lineColor);
			}
			set {
				lineColor = ColorTranslator.FromHtml(value);
			}
		}
		/// <summary>
		/// Line width
		/// </summary>
		public int LineWidth {
			get { return lineWidth; }
			set { lineWidth = value; }
		}
		#endregion
	}
}

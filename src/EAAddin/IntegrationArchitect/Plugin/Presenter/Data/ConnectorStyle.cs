using System.Drawing;
using System.Xml.Serialization;

namespace SELDAZO.EAAddin.IntegrationArchitect.Plugin.Presenter.Data
{
    /// <summary>
    /// Data object containig diagram link style information.
    /// Colour and width for a connector id. LineCl exposes the colour as HTML text, and a width of
    /// -1 means unset.
    /// </summary>
    public class ConnectorStyle
    {
        private int connectorID;

        private Color lineColor = new Color();
        /// <summary>
        /// Line color
        /// </summary>
        [XmlIgnore]
	    public Color LineColor
	    {
		    get { return lineColor;}
		    set { lineColor = value;}
	    }

        /// <summary>
        /// Line color as string
        /// </summary>
        public string LineCl
        {
            get 
            {
                // Serialised form of LineColor, converted with ColorTranslator.
                return ColorTranslator.ToHtml(this.lineColor); 
            }
            set 
            {
                // A malformed HTML colour string makes ColorTranslator throw.
                this.lineColor = ColorTranslator.FromHtml(value); 
            }
        }

        private int lineWidth = -1;
        /// <summary>
        /// Line width
        /// </summary>
        public int LineWidth
        {
            get { return this.lineWidth; }
            set { this.lineWidth = value; }
        }

        /// <summary>
        /// The Id of the diagram link (EA.DiagramLink.ConnectorID)
        /// </summary>
        public int ConnectorId
        {
            get { return this.connectorID; }
            set { this.connectorID = value; }
        }

        public ConnectorStyle()
        {
        }
    }
}

using System.Drawing;

namespace SELDAZO.EAAddin.IntegrationArchitect.Plugin.Presenter.Data
{
    /// <summary>
    /// Colour and width for a connector id. LineCl exposes the colour as HTML text, and a width of
    /// -1 means unset.
    /// </summary>
    public class ConnectorStyle
    {
        private int connectorID;

        private Color lineColor = new Color();
	    public Color LineColor
	    {
		    get { return lineColor;}
		    set { lineColor = value;}
	    }

        public string LineCl
        {
            get 
            {
                return ColorTranslator.ToHtml(this.lineColor); 
            }
            set 
            {
                // A malformed HTML colour string makes ColorTranslator throw.
                this.lineColor = ColorTranslator.FromHtml(value); 
            }
        }

        private int lineWidth = -1;
        public int LineWidth
        {
            get { return this.lineWidth; }
            set { this.lineWidth = value; }
        }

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

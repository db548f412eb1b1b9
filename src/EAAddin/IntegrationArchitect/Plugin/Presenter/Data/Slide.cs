using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Xml.Serialization;

namespace SELDAZO.EAAddin.IntegrationArchitect.Plugin.Presenter.Data
{
    /// <summary>
    /// One recorded view of a diagram: the changed styles, the scale, the scroll position and a
    /// thumbnail. Pic travels in XML as the bytes of PicData.
    /// </summary>
    public class Slide
    {
        private int diagramID;
        /// <summary>
        /// The Id of the diagram (EA.Diagram.DiagramID); 0 for an empty slide
        /// </summary>
        public int DiagramId
        {
            get { return this.diagramID; }
            set { this.diagramID = value; }
        }

        private List<ElementStyle> elementStyles = new List<ElementStyle>();
        /// <summary>
        /// The changed diagram element styles
        /// </summary>
        public List<ElementStyle> ElementStyles
        {
            get { return this.elementStyles; }
            set { this.elementStyles = value; }
        }

        private List<ConnectorStyle> connectorStyles = new List<ConnectorStyle>();
        /// <summary>
        /// The changed diagram link styles
        /// </summary>
        public List<ConnectorStyle> ConnectorStyles
        {
            get { return this.connectorStyles; }
            set { this.connectorStyles = value; }
        }

        private int scale = 100;
        /// <summary>
        /// Scale of the diagram in percent
        /// </summary>
        public int Scale
        {
            get { return this.scale; }
            set { this.scale = value; }
        }

        private ScreenPosition position = new ScreenPosition();
        /// <summary>
        /// Scroll position of the diagram
        /// </summary>
        public ScreenPosition Position
        {
            get { return this.position; }
            set { this.position = value; }
        }

        private Image pic = null;
        /// <summary>
        /// Thumbnail of the diagram
        /// </summary>
        [XmlIgnore]
        public Image Pic
        {
            get { return this.pic; }
            set { this.pic = value; }
        }

        /// <summary>
        /// Thumbnail as bytes
        /// </summary>
        public byte[] PicData
        {
            get
            {
                if (object.Equals(this.pic, null))
                {
                    return null;
                }
                using (MemoryStream stream = new MemoryStream())
                {
                    this.pic.Save(stream, ImageFormat.Jpeg);
                    return stream.ToArray();
                }
            }
            set
            {
                // The image keeps reading its stream, so the stream is not disposed.
                this.pic = object.Equals(value, null) ? null : Image.FromStream(new MemoryStream(value));
            }
        }
    }
}

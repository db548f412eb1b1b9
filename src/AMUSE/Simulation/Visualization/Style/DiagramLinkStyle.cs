using System;
using EA;
using System.Drawing;

namespace SELDAZO.AMUSE.Simulation.Visualization.Style
{
    /// <summary>
    /// Diagram link (connector in EA) style holder.
    /// Wraps one diagram link style. The colour and width are parsed out and replaced by {0} and
    /// {1}, so ToString can rebuild the style with new values.
    /// </summary>
    public class DiagramLinkStyle
    {
        private DiagramLink diagramLink;

        /// <summary>
        /// -1 marks a value not found in the style string.
        /// </summary>
        private int lineColor = -1;
        private int lineWidth = -1;

        private readonly int origlineColor = -1;
        private readonly int origlineWidth = -1;

        /// <summary>
        /// Indicates whether the line color was specified
        /// </summary>
        public bool LineColorSpecified
        {
            get
            {
                // -1 means the style had no Color entry.
                return this.lineColor > -1;
            }
        }

        /// <summary>
        /// Stays empty when the link has no style, and restoring then writes an empty style.
        /// </summary>
        private readonly string originalStyle = string.Empty;
        private readonly string templateStyle = string.Empty;

        /// <summary>
        /// Style string of the original style of the diagram link
        /// </summary>
        public string OriginalStyle
        {
            get { return this.originalStyle; }
        }

        /// <summary>
        /// The diagram link (connector object in EA)
        /// </summary>
        public DiagramLink DiagramLink
        {
            get { return this.diagramLink; }
        }


        /// <summary>
        /// Original line color of the diagram link
        /// </summary>
        public Color OriginalLineColor
        {
            get
            {
                return StyleUtil.IntToColor(origlineColor);
            }
        }

        /// <summary>
        /// Original line width of the diagram link
        /// </summary>
        public int OriginalLineWidth
        {
            get
            {
                return origlineWidth;
            }
        }

        /// <summary>
        /// Line color
        /// </summary>
        public Color LineColor
        {
            get { return StyleUtil.IntToColor(this.lineColor); }
            set { this.lineColor = StyleUtil.ColorToInt(value); }
        }

        /// <summary>
        /// Line width
        /// </summary>
        public int LineWidth
        {
            get { return this.lineWidth; }
            set { this.lineWidth = value; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="diagramLink">Diagram link (connector object in EA)</param>
        public DiagramLinkStyle(DiagramLink diagramLink)
        {
            if (!object.Equals(diagramLink.Style, null))
            {
                this.originalStyle = diagramLink.Style;
                this.templateStyle = diagramLink.Style;
            }
            this.diagramLink = diagramLink;

            // Each read cuts the value out of templateStyle, so the order of the placeholders must
            // match the string.Format arguments in ToString.
            this.origlineColor = this.lineColor = StyleUtil.ReadStyle(ref this.templateStyle, "Color", "{0}");
            this.origlineWidth = this.LineWidth = StyleUtil.ReadStyle(ref this.templateStyle, "LWidth", "{1}");
        }


        /// <summary>
        /// Refreshes the diagram link to a new diagram link (object)
        /// </summary>
        /// <param name="diagramLink">Diagram link object (connector)</param>
        public void Refresh(DiagramLink diagramLink)
        {
            this.diagramLink = diagramLink;

            // A local copy is parsed here so that the stored template keeps the placeholders from
            // the constructor.
            string tempTemplateStyle = this.diagramLink.Style;

            this.lineColor = StyleUtil.ReadStyle(ref tempTemplateStyle, "Color", "{0}");
            this.LineWidth = StyleUtil.ReadStyle(ref tempTemplateStyle, "LWidth", "{1}");
        }

        /// <summary>
        /// Indicates whether this DiagramLinkStyle has any changes
        /// </summary>
        /// <returns></returns>
        public bool HasChanged()
        {
            // Compares the current values against those parsed at construction; a
            // Refresh(DiagramLink) can change the result.
            return this.origlineColor != this.lineColor || this.origlineWidth != this.LineWidth;
        }

        /// <summary>
        /// Refreshes the diagram link
        /// </summary>
        public void Refresh()
        {
            this.DiagramLink.Style = this.ToString();
            this.DiagramLink.Update();
        }

        /// <summary>
        /// Applies the state of the diagram link
        /// </summary>
        /// <param name="repository">The EA repository</param>
        public void ApplyStyle(Repository repository)
        {
            // Any exception from the repository notification is swallowed, so restoring or showing
            // other items continues.
            try {
                repository.AdviseConnectorChange(this.diagramLink.ConnectorID);
            }
            catch { }
        }

        /// <summary>
        /// string representing the style of this diagram link
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return string.Format(templateStyle, this.lineColor, this.LineWidth);
        }


        /// <summary>
        /// Restores the original diagram link state 
        /// </summary>
        /// <param name="repository">The EA repository</param>
        public void ApplyOriginalStyle(Repository repository)
        {
            this.DiagramLink.Style = this.originalStyle;
            this.DiagramLink.Update();
            ApplyStyle(repository);
        }
    }
}

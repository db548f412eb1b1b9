using System;
using EA;
using SELDAZO.AMUSE.Util;
using System.Drawing;

namespace SELDAZO.AMUSE.Simulation.Visualization.Style
{
    /// <summary>
    /// Wraps one diagram link style. The colour and width are parsed out and replaced by {0} and
    /// {1}, so ToString can rebuild the style with new values.
    /// </summary>
    public class DiagramLinkStyle
    {
        private DiagramLink diagramLink;

        private int lineColor = -1;
        private int lineWidth = -1;

        private readonly int origlineColor = -1;
        private readonly int origlineWidth = -1;

        public bool LineColorSpecified
        {
            get
            {
                // -1 means the style had no Color entry.
                return this.lineColor > -1;
            }
        }

        private readonly string originalStyle = string.Empty;
        private readonly string templateStyle = string.Empty;

        public string OriginalStyle
        {
            get { return this.originalStyle; }
        }

        public DiagramLink DiagramLink
        {
            get { return this.diagramLink; }
        }


        public Color OriginalLineColor
        {
            get
            {
                return StyleUtil.IntToColor(origlineColor);
            }
        }

        public int OriginalLineWidth
        {
            get
            {
                return origlineWidth;
            }
        }

        public Color LineColor
        {
            get { return StyleUtil.IntToColor(this.lineColor); }
            set { this.lineColor = StyleUtil.ColorToInt(value); }
        }

        public int LineWidth
        {
            get { return this.lineWidth; }
            set { this.lineWidth = value; }
        }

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


        public void Refresh(DiagramLink DiagramLink)
        {
            this.diagramLink = DiagramLink;

            // A local copy is parsed here so that the stored template keeps the placeholders from
            // the constructor.
            string tempTemplateStyle = this.diagramLink.Style;

            this.lineColor = StyleUtil.ReadStyle(ref tempTemplateStyle, "Color", "{0}");
            this.LineWidth = StyleUtil.ReadStyle(ref tempTemplateStyle, "LWidth", "{1}");
        }

        public bool HasChanged()
        {
            // Compares the current values against those parsed at construction; a
            // Refresh(DiagramLink) can change the result.
            return this.origlineColor != this.lineColor || this.origlineWidth != this.LineWidth;
        }

        public void Refresh()
        {
            this.DiagramLink.Style = this.ToString();
            this.DiagramLink.Update();
        }

        public void ApplyStyle(Repository repository)
        {
            repository.AdviseConnectorChange(this.diagramLink.ConnectorID);
        }

        public override string ToString()
        {
            return string.Format(templateStyle, this.lineColor, this.LineWidth);
        }


        public void ApplyOriginalStyle(Repository repository)
        {
            this.DiagramLink.Style = this.originalStyle;
            this.DiagramLink.Update();
            ApplyStyle(repository);
        }
    }
}

// Plain stand-in for EA's automation interface (namespace EA): diagrams, their objects and links,
// with only the members this code calls. Objects are read from the stand-in Repository as copies of
// its stored rows; Update() stores a copy's values back, as in EA.
using System.Collections.Generic;
using System.Drawing;

namespace EA
{
    public enum GetTabStateType
    {
        gtr_NotFound = 0,
        gtr_FoundNotOpenTop = 1,
        gtr_FoundOpenTop = 2
    }

    public class Diagram
    {
        internal Diagram stored;
        public int DiagramID { get; internal set; }
        public string DiagramGUID { get; internal set; }
        public string Name { get; set; }
        public int Scale { get; set; }
        /// <summary>
        /// These are plain lists in this stub, unlike EA, whose DiagramObjects and DiagramLinks are
        /// EA.Collection objects.
        /// </summary>
        public List<DiagramObject> DiagramObjects { get; } = new List<DiagramObject>();
        public List<DiagramLink> DiagramLinks { get; } = new List<DiagramLink>();

        public bool Update()
        {
            this.stored.Name = this.Name;
            this.stored.Scale = this.Scale;
            return true;
        }

        internal Diagram Copy()
        {
            Diagram copy = new Diagram { stored = this, DiagramID = DiagramID, DiagramGUID = DiagramGUID, Name = Name, Scale = Scale };
            foreach (DiagramObject item in DiagramObjects)
            {
                copy.DiagramObjects.Add(new DiagramObject { stored = item, ElementID = item.ElementID, Style = item.Style, Bounds = item.Bounds });
            }
            foreach (DiagramLink item in DiagramLinks)
            {
                copy.DiagramLinks.Add(new DiagramLink { stored = item, ConnectorID = item.ConnectorID, Style = item.Style, SourceID = item.SourceID, TargetID = item.TargetID });
            }
            return copy;
        }
    }

    public class DiagramObject
    {
        internal DiagramObject stored;
        internal Rectangle Bounds;
        public int ElementID { get; internal set; }
        public string Style { get; set; }

        public bool Update()
        {
            this.stored.Style = this.Style;
            return true;
        }
    }

    public class DiagramLink
    {
        internal DiagramLink stored;
        internal int SourceID;
        internal int TargetID;
        public int ConnectorID { get; internal set; }
        public string Style { get; set; }

        public bool Update()
        {
            this.stored.Style = this.Style;
            return true;
        }
    }
}

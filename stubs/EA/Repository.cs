// Plain stand-in for EA's Repository: it reads its model from a plain XML file, keeps the stored
// diagrams, and shows them in its own main window (MainWindow.cs). Only the members this code calls.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;

namespace EA
{
    public class Repository
    {
        private readonly Dictionary<int, Diagram> diagrams = new Dictionary<int, Diagram>();
        private MainWindow window;

        static Repository()
        {
            User32.Connect();
        }

        public string ProjectGUID { get; private set; }

        /// <summary>
        /// EA's main window, for the host to run
        /// </summary>
        public Form Window
        {
            get { return this.window; }
        }

        /// <summary>
        /// Opens a model file: &lt;model guid&gt; holding &lt;diagram id guid name scale&gt;, each with
        /// &lt;object element style left top right bottom&gt; and &lt;link connector style source target&gt;
        /// </summary>
        public bool OpenFile(string path)
        {
            XmlDocument document = new XmlDocument();
            document.Load(path);
            ProjectGUID = document.DocumentElement.GetAttribute("guid");
            foreach (XmlElement node in document.DocumentElement.SelectNodes("diagram"))
            {
                Diagram diagram = new Diagram { DiagramID = Number(node, "id"), DiagramGUID = node.GetAttribute("guid"), Name = node.GetAttribute("name"), Scale = Number(node, "scale") };
                foreach (XmlElement item in node.SelectNodes("object"))
                {
                    diagram.DiagramObjects.Add(new DiagramObject { ElementID = Number(item, "element"), Style = item.GetAttribute("style"), Bounds = Rectangle.FromLTRB(Number(item, "left"), Number(item, "top"), Number(item, "right"), Number(item, "bottom")) });
                }
                foreach (XmlElement item in node.SelectNodes("link"))
                {
                    diagram.DiagramLinks.Add(new DiagramLink { ConnectorID = Number(item, "connector"), Style = item.GetAttribute("style"), SourceID = Number(item, "source"), TargetID = Number(item, "target") });
                }
                this.diagrams.Add(diagram.DiagramID, diagram);
            }
            this.window = new MainWindow(this, this.diagrams.Keys);
            return true;
        }

        private static int Number(XmlElement node, string name)
        {
            return int.Parse(node.GetAttribute(name));
        }

        public Diagram GetDiagramByID(int diagramID)
        {
            Diagram diagram;
            return this.diagrams.TryGetValue(diagramID, out diagram) ? diagram.Copy() : null;
        }

        /// <summary>
        /// The diagram on the selected page of the main window
        /// </summary>
        public Diagram GetCurrentDiagram()
        {
            DiagramView view = this.window.CurrentView;
            return object.Equals(view, null) ? null : GetDiagramByID(view.Diagram.DiagramID);
        }

        public void OpenDiagram(int diagramID)
        {
            this.window.Open(diagramID);
        }

        /// <summary>
        /// Stores the edits made in the diagram's view
        /// </summary>
        public void SaveDiagram(int diagramID)
        {
            Diagram diagram = this.window.View(diagramID).Diagram;
            diagram.DiagramObjects.ForEach(item => item.Update());
            diagram.DiagramLinks.ForEach(item => item.Update());
        }

        /// <summary>
        /// Shows the stored diagram in its view, dropping the edits not saved
        /// </summary>
        public void ReloadDiagram(int diagramID)
        {
            this.window.View(diagramID).Diagram = GetDiagramByID(diagramID);
        }

        public void AdviseElementChange(int elementID)
        {
            foreach (DiagramView view in this.window.Views)
            {
                view.Diagram.DiagramObjects.Where(item => item.ElementID == elementID).ToList().ForEach(item => item.Style = item.stored.Style);
                view.Invalidate();
            }
        }

        public void AdviseConnectorChange(int connectorID)
        {
            foreach (DiagramView view in this.window.Views)
            {
                view.Diagram.DiagramLinks.Where(item => item.ConnectorID == connectorID).ToList().ForEach(item => item.Style = item.stored.Style);
                view.Invalidate();
            }
        }

        /// <summary>
        /// Creates the control whose class carries the ProgId and docks it under the diagrams
        /// </summary>
        /// <returns>The control, or null when no loaded class carries the ProgId</returns>
        public object AddWindow(string title, string progId)
        {
            return Add(title, progId, false);
        }

        /// <summary>
        /// Creates the control whose class carries the ProgId and opens it as a tab in the main view,
        /// beside the diagram pages
        /// </summary>
        /// <returns>The control, or null when no loaded class carries the ProgId</returns>
        public object AddTab(string title, string progId)
        {
            return Add(title, progId, true);
        }

        private object Add(string title, string progId, bool tab)
        {
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies().Where(item => !item.IsDynamic))
            {
                try
                {
                    foreach (Type type in assembly.GetExportedTypes())
                    {
                        ProgIdAttribute attribute = (ProgIdAttribute)Attribute.GetCustomAttribute(type, typeof(ProgIdAttribute));
                        if (!object.Equals(attribute, null) && attribute.Value.Equals(progId))
                        {
                            Control control = (Control)Activator.CreateInstance(type);
                            this.window.AddWindow(title, control, tab);
                            return control;
                        }
                    }
                }
                catch (Exception ex) when (ex is NotSupportedException || ex is ReflectionTypeLoadException || ex is System.IO.FileNotFoundException)
                {
                }
            }
            return null;
        }

        /// <summary>
        /// State of the tab in the main view (a diagram page or an added tab) with that title
        /// </summary>
        public int IsTabOpen(string title)
        {
            TabPage page = this.window.Tab(title);
            if (object.Equals(page, null))
            {
                return (int)GetTabStateType.gtr_NotFound;
            }
            return (int)(((TabControl)page.Parent).SelectedTab == page ? GetTabStateType.gtr_FoundOpenTop : GetTabStateType.gtr_FoundNotOpenTop);
        }

        public bool ActivateTab(string title)
        {
            TabPage page = this.window.Tab(title);
            ((TabControl)page.Parent).SelectedTab = page;
            return true;
        }
    }
}

// Plain stand-in for EA's main window (not a rebuild): a page per diagram, each with a scrollable
// view that draws the diagram's objects and links in their style's colours and widths, at the
// diagram's scale; added windows are docked under the pages, added tabs sit beside them.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace EA
{
    class MainWindow : Form
    {
        private readonly TabControl diagramPages = new TabControl { Dock = DockStyle.Fill };
        private readonly TabControl windowPages = new TabControl { Dock = DockStyle.Bottom, Height = 300 };

        public MainWindow(Repository repository, IEnumerable<int> diagramIDs)
        {
            Text = "Enterprise Architect (stand-in)";
            Size = new Size(1000, 760);
            StartPosition = FormStartPosition.CenterScreen;
            Controls.Add(this.diagramPages);
            Controls.Add(this.windowPages);
            // EA's main window exists before add-ins dock their windows in it.
            CreateHandle();
            this.windowPages.Handle.ToString();
            foreach (int diagramID in diagramIDs)
            {
                DiagramView view = new DiagramView(repository.GetDiagramByID(diagramID));
                TabPage page = new TabPage(view.Diagram.Name);
                page.Controls.Add(view);
                this.diagramPages.TabPages.Add(page);
            }
        }

        public IEnumerable<DiagramView> Views
        {
            get { return this.diagramPages.TabPages.Cast<TabPage>().SelectMany(page => page.Controls.OfType<DiagramView>()); }
        }

        public DiagramView CurrentView
        {
            get { return object.Equals(this.diagramPages.SelectedTab, null) ? null : this.diagramPages.SelectedTab.Controls[0] as DiagramView; }
        }

        public DiagramView View(int diagramID)
        {
            return Views.First(view => view.Diagram.DiagramID == diagramID);
        }

        public void Open(int diagramID)
        {
            this.diagramPages.SelectedTab = (TabPage)View(diagramID).Parent;
        }

        public void AddWindow(string title, Control control, bool tab)
        {
            TabPage page = new TabPage(title);
            (tab ? this.diagramPages : this.windowPages).TabPages.Add(page);
            control.Dock = DockStyle.Fill;
            page.Controls.Add(control);
            // EA creates the control's window at once.
            control.Handle.ToString();
        }

        public TabPage Tab(string title)
        {
            return this.diagramPages.TabPages.Cast<TabPage>().FirstOrDefault(page => page.Text.Equals(title));
        }
    }

    /// <summary>
    /// The view of one diagram; a click on an object or link lets the user pick its colour, an edit
    /// that stays in the view until the repository saves the diagram
    /// </summary>
    class DiagramView : Panel
    {
        public const int LineStep = 20;
        private Diagram diagram;

        public DiagramView(Diagram diagram)
        {
            AutoScroll = true;
            Dock = DockStyle.Fill;
            BackColor = Color.White;
            DoubleBuffered = true;
            Diagram = diagram;
        }

        public Diagram Diagram
        {
            get { return this.diagram; }
            set
            {
                this.diagram = value;
                Text = value.Name;
                AutoScrollMinSize = new Size(2000 * value.Scale / 100, 1500 * value.Scale / 100);
                Invalidate();
            }
        }

        public void ScrollLine(bool vertical, int direction)
        {
            Point position = new Point(-AutoScrollPosition.X, -AutoScrollPosition.Y);
            position.Offset(vertical ? 0 : direction * LineStep, vertical ? direction * LineStep : 0);
            AutoScrollPosition = position;
            Invalidate();
        }

        private static int Value(string style, string key)
        {
            Match match = Regex.Match(style ?? string.Empty, "(?:^|;)" + key + "=(-?\\d+)");
            return match.Success ? int.Parse(match.Groups[1].Value) : -1;
        }

        private static Color ColorOf(string style, string key, Color unspecified)
        {
            int value = Value(style, key);
            return value < 0 ? unspecified : ColorTranslator.FromWin32(value);
        }

        private static Point Center(Rectangle bounds)
        {
            return new Point(bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2);
        }

        private Point[] Ends(DiagramLink link)
        {
            return new[] { link.SourceID, link.TargetID }.Select(id => Center(this.diagram.DiagramObjects.First(item => item.ElementID == id).Bounds)).ToArray();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.TranslateTransform(AutoScrollPosition.X, AutoScrollPosition.Y);
            e.Graphics.ScaleTransform(this.diagram.Scale / 100f, this.diagram.Scale / 100f);
            foreach (DiagramLink link in this.diagram.DiagramLinks)
            {
                Point[] ends = Ends(link);
                using (Pen pen = new Pen(ColorOf(link.Style, "Color", Color.Black), Math.Max(1, Value(link.Style, "LWidth"))))
                {
                    e.Graphics.DrawLine(pen, ends[0], ends[1]);
                }
            }
            foreach (DiagramObject item in this.diagram.DiagramObjects)
            {
                using (Brush fill = new SolidBrush(ColorOf(item.Style, "BCol", Color.LightYellow)))
                using (Pen pen = new Pen(ColorOf(item.Style, "LCol", Color.Black), Math.Max(1, Value(item.Style, "LWth"))))
                using (Brush font = new SolidBrush(ColorOf(item.Style, "BFol", Color.Black)))
                {
                    e.Graphics.FillRectangle(fill, item.Bounds);
                    e.Graphics.DrawRectangle(pen, item.Bounds);
                    // Each object is labelled with its element id here, unlike EA, which draws the
                    // element's name.
                    e.Graphics.DrawString("Element " + item.ElementID, Font, font, item.Bounds.Location + new Size(6, 6));
                }
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            PointF point = new PointF((e.X - AutoScrollPosition.X) * 100f / this.diagram.Scale, (e.Y - AutoScrollPosition.Y) * 100f / this.diagram.Scale);
            DiagramObject item = this.diagram.DiagramObjects.LastOrDefault(candidate => candidate.Bounds.Contains(Point.Round(point)));
            if (!object.Equals(item, null))
            {
                // A single click opens a colour dialog here, unlike EA, where a click only selects
                // the object or link.
                item.Style = Pick(item.Style, "BCol");
                return;
            }
            foreach (DiagramLink link in this.diagram.DiagramLinks)
            {
                using (GraphicsPath path = new GraphicsPath())
                using (Pen pen = new Pen(Color.Black, 8))
                {
                    path.AddLine(Ends(link)[0], Ends(link)[1]);
                    if (path.IsOutlineVisible(point, pen))
                    {
                        link.Style = Pick(link.Style, "Color");
                        return;
                    }
                }
            }
        }

        private string Pick(string style, string key)
        {
            using (ColorDialog dialog = new ColorDialog())
            {
                dialog.Color = ColorOf(style, key, Color.White);
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return style;
                }
                Invalidate();
                string value = key + "=" + ColorTranslator.ToWin32(dialog.Color);
                Regex part = new Regex("(?<=^|;)" + key + "=-?\\d+");
                return part.IsMatch(style) ? part.Replace(style, value) : style + value + ";";
            }
        }
    }
}
